#region using

using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

using CSEnvironment;
using CPPWrapper;
using GraphicControls.Controls.PELBETRO_Specific.Parent;
using GraphicControls.Controls.PELBETRO_Specific.Setup_Page_Interface;
using GraphicControls.Controls.PELBETRO_Specific.Globalization_Interface;
using GraphicControls.Controls.Misc;

#endregion using

namespace GraphicControls.Controls.PELBETRO_Specific.Hardware_Setup
{
	/// <summary>
	/// Setup page. The recorder's settings (the CPPWrapper settings object) are shown with
	/// LoadSettings; the main window reads the controls back for Save.
	/// </summary>
	public class HardwareSetup : SetupPage
	{
		#region Events

		public delegate void SubWindowCreatedDelegate(object sender, string strTitle);

		/// <summary>
		/// Raised when the page opens a dialog, so the main window can manage it.
		/// </summary>
		public event SubWindowCreatedDelegate OnSubWindowCreated;

		#endregion

		#region Fields

		/// <summary>
		/// The recorder keeps 64 channel records, used or not.
		/// </summary>
		private const int NUMBER_OF_CHANNELS = 64;

		private ChannelHWSetup[] channels = new ChannelHWSetup[NUMBER_OF_CHANNELS];
		private SensorHWSetup[] sensors = new SensorHWSetup[0];
		private ControlHWSetup[] controls = new ControlHWSetup[0];
		private ExtMonitorHWSetup extMonitor = new ExtMonitorHWSetup(false, 0, 0, false);
		private AlarmPresetHWSetup alarmPreset = new AlarmPresetHWSetup(0, new int[0]);

		/// <summary>
		/// Per channel: the PTZ models offered, the one chosen, and whether the IP camera brings
		/// its own audio.
		/// </summary>
		private ArrayList[] ptzLists = new ArrayList[NUMBER_OF_CHANNELS];
		private string[] selectedPTZNames = new string[NUMBER_OF_CHANNELS];
		private bool[] audioIPInputs = new bool[NUMBER_OF_CHANNELS];

		/// <summary>
		/// Enabled flag per sensor, handed to the system page after a save.
		/// </summary>
		private bool[] sensorsEnabled = new bool[0];

		/// <summary>
		/// Controls and sensors the other setup pages use (UsedControl, UsedSensor).
		/// </summary>
		private ArrayList vctUsedControl = new ArrayList();
		private ArrayList vctUsedSensor = new ArrayList();

		private IOCARD_MODEL ioCardType = IOCARD_MODEL.NONE;
		private int maxSenConSupport;
		private int numberOfSupportedChannels = NUMBER_OF_CHANNELS;
		private int numberOfAnalogVideoInputs;
		private int numberOfAudioInputs;
		private string clockTimeFormat = string.Empty;

		private System.Windows.Forms.DataGridView dataGridViewChannels;

		#endregion

		#region Start/End

		public HardwareSetup()
		{
			InitializeComponent();
			for (int i = 0; i < NUMBER_OF_CHANNELS; i++)
			{
				this.channels[i] = new ChannelHWSetup(i, false, string.Empty, 0, 0, 0, 0, 0, 0, 0, false, 0, 0, 0);
				this.ptzLists[i] = new ArrayList();
				this.selectedPTZNames[i] = string.Empty;
				this.dataGridViewChannels.Rows.Add(false, string.Empty);
			}
			this.lastSettings = new SetupPageLastSettings(this);
			this.lastSettings.HookParentControlsChangedEvent();
		}

		private void InitializeComponent()
		{
			this.SuspendLayout();
			this.dataGridViewChannels = new System.Windows.Forms.DataGridView();
			this.dataGridViewChannels.Name = "dataGridViewChannels";
			this.dataGridViewChannels.AllowUserToAddRows = false;
			this.dataGridViewChannels.AllowUserToDeleteRows = false;
			this.dataGridViewChannels.RowHeadersVisible = false;
			this.dataGridViewChannels.Location = new Point(8, 8);
			this.dataGridViewChannels.Size = new Size(480, 540);
			DataGridViewCheckBoxColumn columnEnabled = new DataGridViewCheckBoxColumn();
			columnEnabled.Name = "columnEnabled";
			DataGridViewTextBoxColumn columnName = new DataGridViewTextBoxColumn();
			columnName.Name = "columnName";
			columnName.MaxInputLength = 63;
			this.dataGridViewChannels.Columns.Add(columnEnabled);
			this.dataGridViewChannels.Columns.Add(columnName);

			this.Controls.Add(this.dataGridViewChannels);
			this.Name = "hardwareSetup";
			this.Size = new Size(824, 560);
			this.ResumeLayout(false);
		}

		#endregion

		#region Channels

		/// <summary>
		/// The channel's record, with what the user set in the grid.
		/// </summary>
		public ChannelHWSetup GetChannel(int _channel)
		{
			ChannelHWSetup channel = this.channels[_channel];
			DataGridViewRow row = this.dataGridViewChannels.Rows[_channel];
			channel.Enabled = (row.Cells[0].Value is bool) && (bool)row.Cells[0].Value;
			channel.Name = (row.Cells[1].Value == null) ? string.Empty : row.Cells[1].Value.ToString();
			return channel;
		}

		public void SetChannel(int _channel, ChannelHWSetup _setup)
		{
			this.channels[_channel] = _setup;
			DataGridViewRow row = this.dataGridViewChannels.Rows[_channel];
			row.Cells[0].Value = _setup.Enabled;
			row.Cells[1].Value = _setup.Name;
		}

		/// <summary>
		/// The video input of every channel.
		/// </summary>
		public int[] GetHWChannels()
		{
			int[] inputs = new int[NUMBER_OF_CHANNELS];
			for (int i = 0; i < inputs.Length; i++)
				inputs[i] = this.channels[i].VideoSourceIndex;
			return inputs;
		}

		/// <summary>
		/// The video source an IP camera gives the channel.
		/// </summary>
		public int GetVideoSourceIndex(int _channel, GraphicControls.Controls.PELBETRO_Specific.IP_Camera_Setup.IpCameraTreeListNode _ipCamera)
		{
			return _ipCamera.VideoSourceIndex;
		}

		/// <summary>
		/// Channels beyond what the recorder supports cannot be enabled.
		/// </summary>
		public void ValidateEnabledChannel()
		{
			for (int i = this.numberOfSupportedChannels; i < NUMBER_OF_CHANNELS; i++)
				this.dataGridViewChannels.Rows[i].Cells[0].Value = false;
		}

		public void SetAPFunctionSupport(int _channel, bool _apFunction, int _dwellTime)
		{
			this.channels[_channel].apFunction = _apFunction;
			this.channels[_channel].dwellTime = _dwellTime;
		}

		public void SetAudioIPInput(int _channel, bool _hasAudio)
		{
			this.audioIPInputs[_channel] = _hasAudio;
		}

		public bool GetAudioIPInput(int _channel)
		{
			return this.audioIPInputs[_channel];
		}

		#endregion

		#region PTZ lists

		public void ClearPTZListByChannel(int _channel)
		{
			this.ptzLists[_channel].Clear();
		}

		/// <summary>
		/// Puts a PTZ model at position _index of the channel's list.
		/// </summary>
		public void AddPTZListItem(int _channel, int _index, string _name)
		{
			if (_index < this.ptzLists[_channel].Count)
				this.ptzLists[_channel][_index] = _name;
			else
				this.ptzLists[_channel].Add(_name);
		}

		/// <summary>
		/// Chooses a PTZ model by name; a name the list does not hold chooses none.
		/// </summary>
		public void SetSelectedPTZName(int _channel, string _name)
		{
			int index = this.ptzLists[_channel].IndexOf(_name);
			this.selectedPTZNames[_channel] = (index < 0) ? string.Empty : _name;
			this.channels[_channel].PtzTypeIndex = (index < 0) ? 0 : index;
		}

		public string GetSelectedPTZName(int _channel)
		{
			return this.selectedPTZNames[_channel];
		}

		/// <summary>
		/// The chosen PTZ model's position in each channel's list.
		/// </summary>
		public int[] GetPTZIndices()
		{
			int[] indices = new int[NUMBER_OF_CHANNELS];
			for (int i = 0; i < indices.Length; i++)
				indices[i] = this.channels[i].PtzTypeIndex;
			return indices;
		}

		#endregion

		#region Sensors, controls, external monitor, alarm preset

		public int NumberOfSensors
		{
			get { return this.sensors.Length; }
		}

		public int NumberOfControls
		{
			get { return this.controls.Length; }
		}

		/// <summary>
		/// Enabled flag per sensor.
		/// </summary>
		public bool[] Sensors
		{
			get { return this.sensorsEnabled; }
		}

		public SensorHWSetup GetSensor(int _sensor)
		{
			return this.sensors[_sensor];
		}

		public ControlHWSetup GetControl(int _control)
		{
			return this.controls[_control];
		}

		public ExtMonitorHWSetup GetExtMonitor()
		{
			return this.extMonitor;
		}

		public AlarmPresetHWSetup GetAlarmPreset()
		{
			return this.alarmPreset;
		}

		public IOCARD_MODEL IOCardType
		{
			get { return this.ioCardType; }
			set { this.ioCardType = value; }
		}

		/// <summary>
		/// How many sensors and controls the I/O card has.
		/// </summary>
		public int MaxSenConSupport
		{
			get { return this.maxSenConSupport; }
			set { this.maxSenConSupport = value; }
		}

		/// <summary>
		/// A sensor may only record enabled channels and drive enabled controls.
		/// </summary>
		public void ValidateSensorControlAssociation()
		{
			ulong channelMask = 0;
			for (int i = 0; i < NUMBER_OF_CHANNELS; i++)
			{
				if (GetChannel(i).Enabled)
					channelMask |= 1UL << i;
			}
			ulong controlMask = 0;
			for (int i = 0; i < this.controls.Length && i < 64; i++)
			{
				if (this.controls[i].Enabled)
					controlMask |= 1UL << i;
			}
			foreach (SensorHWSetup sensor in this.sensors)
			{
				sensor.ChannelMask &= channelMask;
				sensor.ControlMask &= controlMask;
			}
		}

		/// <summary>
		/// Indexes of the enabled controls.
		/// </summary>
		public ArrayList GetVctEnabledControl()
		{
			ArrayList enabled = new ArrayList();
			for (int i = 0; i < this.controls.Length; i++)
			{
				if (this.controls[i].Enabled)
					enabled.Add(i);
			}
			return enabled;
		}

		/// <summary>
		/// Indexes of the enabled sensors.
		/// </summary>
		public ArrayList GetVctEnabledSensor()
		{
			ArrayList enabled = new ArrayList();
			for (int i = 0; i < this.sensors.Length; i++)
			{
				if (this.sensors[i].Enabled)
					enabled.Add(i);
			}
			return enabled;
		}

		/// <summary>
		/// Replaces what the page _setupPage uses with _vctUsedControl.
		/// </summary>
		public void AddToVctUsedControl(ArrayList _vctUsedControl, UsedControl.SETUP_PAGE _setupPage)
		{
			for (int i = this.vctUsedControl.Count - 1; i >= 0; i--)
			{
				if (((UsedControl)this.vctUsedControl[i]).SetupPage == _setupPage)
					this.vctUsedControl.RemoveAt(i);
			}
			this.vctUsedControl.AddRange(_vctUsedControl);
		}

		public void AddToVctUsedSensor(ArrayList _vctUsedSensor, UsedSensor.SETUP_PAGE _setupPage)
		{
			for (int i = this.vctUsedSensor.Count - 1; i >= 0; i--)
			{
				if (((UsedSensor)this.vctUsedSensor[i]).SetupPage == _setupPage)
					this.vctUsedSensor.RemoveAt(i);
			}
			this.vctUsedSensor.AddRange(_vctUsedSensor);
		}

		/// <summary>
		/// Forgets the uses of controls that are no longer enabled.
		/// </summary>
		public void RefreshVctUsedControl()
		{
			for (int i = this.vctUsedControl.Count - 1; i >= 0; i--)
			{
				int control = ((UsedControl)this.vctUsedControl[i]).Control;
				if (control < 0 || control >= this.controls.Length || !this.controls[control].Enabled)
					this.vctUsedControl.RemoveAt(i);
			}
		}

		/// <summary>
		/// Forgets the uses of sensors that are no longer enabled.
		/// </summary>
		public void RefreshVctUsedSensor()
		{
			for (int i = this.vctUsedSensor.Count - 1; i >= 0; i--)
			{
				int sensor = ((UsedSensor)this.vctUsedSensor[i]).Sensor;
				if (sensor < 0 || sensor >= this.sensors.Length || !this.sensors[sensor].Enabled)
					this.vctUsedSensor.RemoveAt(i);
			}
		}

		#endregion

		#region Recorder

		/// <summary>
		/// Sizes the page for the recorder: its channel count and its sensor (and control) count.
		/// </summary>
		public void UpdateHardwareSetup(int _numberOfChannels, int _numberOfSensors)
		{
			this.numberOfSupportedChannels = Math.Min(_numberOfChannels, NUMBER_OF_CHANNELS);
			SensorHWSetup[] newSensors = new SensorHWSetup[_numberOfSensors];
			ControlHWSetup[] newControls = new ControlHWSetup[_numberOfSensors];
			bool[] newEnabled = new bool[_numberOfSensors];
			for (int i = 0; i < _numberOfSensors; i++)
			{
				newSensors[i] = (i < this.sensors.Length) ? this.sensors[i] : new SensorHWSetup(i, false, string.Empty, false, false, 0, 0, 0, 0);
				newControls[i] = (i < this.controls.Length) ? this.controls[i] : new ControlHWSetup(i, false, string.Empty, 0, 0, 0);
				newEnabled[i] = newSensors[i].Enabled;
			}
			this.sensors = newSensors;
			this.controls = newControls;
			this.sensorsEnabled = newEnabled;
			ValidateEnabledChannel();
		}

		public void SetNumberOfAnalogVideoInput(int _number)
		{
			this.numberOfAnalogVideoInputs = _number;
		}

		public void SetNumberOfAudioInputFromSPK(int _number)
		{
			this.numberOfAudioInputs = _number;
		}

		/// <summary>
		/// The audio card's input count; a channel cannot use an input beyond it.
		/// </summary>
		public void SetupAudioCardInfo(int _maxAudioInput)
		{
			this.numberOfAudioInputs = _maxAudioInput;
			for (int i = 0; i < NUMBER_OF_CHANNELS; i++)
			{
				if (this.channels[i].AudioSourceIndex > _maxAudioInput)
					this.channels[i].AudioSourceIndex = 0;
			}
		}

		/// <summary>
		/// Another recorder became active: what the other pages used belongs to the old one.
		/// </summary>
		public void NotifyActiveServerChanged()
		{
			this.vctUsedControl.Clear();
			this.vctUsedSensor.Clear();
		}

		public void SetClockDisplayFormat(string _timeFormat)
		{
			this.clockTimeFormat = _timeFormat;
		}

		#endregion

		#region Load

		/// <summary>
		/// Shows the recorder's hardware settings and keeps them as the baseline.
		/// </summary>
		public void LoadSettings(CSHardwareSetup _settings)
		{
			for (int i = 0; i < _settings.ch_setup.Length && i < NUMBER_OF_CHANNELS; i++)
			{
				CSChannelSetup ch = _settings.ch_setup[i];
				SetChannel(i, new ChannelHWSetup(ch.ch_id, ch.ch_enable, StringUtils.CopySbyteArrayToString(ch.ch_name),
					ch.video_source_index, ch.audio_source_index, ch.video_codec_index, ch.audio_codec_index,
					ch.video_compress_quality, ch.audio_compress_quality, ch.ptz_type_index, ch.apFunction,
					ch.dwellTime, ch.nCameraID, ch.audio_quality));
			}
			this.sensors = new SensorHWSetup[_settings.sen_setup.Length];
			this.sensorsEnabled = new bool[_settings.sen_setup.Length];
			for (int i = 0; i < this.sensors.Length; i++)
			{
				CSSensorSetup sen = _settings.sen_setup[i];
				this.sensors[i] = new SensorHWSetup(sen.sen_id, sen.sen_enable, StringUtils.CopySbyteArrayToString(sen.sen_name),
					sen.normal_open, sen.alarm, (uint)sen.pre_record_time, (uint)sen.post_record_time, sen.channel_mask, sen.control_mask);
				this.sensorsEnabled[i] = sen.sen_enable;
			}
			this.controls = new ControlHWSetup[_settings.con_setup.Length];
			for (int i = 0; i < this.controls.Length; i++)
			{
				CSControlSetup con = _settings.con_setup[i];
				this.controls[i] = new ControlHWSetup(con.con_id, con.con_enable, StringUtils.CopySbyteArrayToString(con.con_name),
					(uint)con.begin_time, (uint)con.end_time, (uint)con.work_seconds);
			}
			this.extMonitor = new ExtMonitorHWSetup(_settings.em_setup.em_enable, (uint)_settings.em_setup.interval,
				_settings.em_setup.camera_mask, _settings.em_setup.followMainScreen);
			this.alarmPreset = new AlarmPresetHWSetup(_settings.ap_setup.workingTime, (int[])_settings.ap_setup.alarmPreset.Clone());

			this.LastLoadedOrSavedSettings = _settings;
			this.HasChanged = false;
		}

		#endregion

		/// <summary>
		/// Records which product variant the connected recorder is.
		/// </summary>
		public void SetServerTypeInfo(bool _isRealDataCaptureVersion, bool _isLiteVersion, bool _isULVersion)
		{
			this.isRealDataCaptureVersion = _isRealDataCaptureVersion;
			this.isLiteVersion = _isLiteVersion;
			this.isULVersion = _isULVersion;
		}
	}
}
