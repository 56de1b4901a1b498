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
using GraphicControls.Controls.PELBETRO_Specific.Video_Display;
using GraphicControls.Controls.PELBETRO_Specific.PTZ;

#endregion using

namespace GraphicControls.Controls.PELBETRO_Specific.IntelliZone_Setup
{
	/// <summary>
	/// Setup page. The recorder's settings (the CPPWrapper settings object) are shown with
	/// LoadSettings; the main window reads the controls back for Save.
	/// </summary>
	public class IntelliZoneSetup : PreviewSetupPage<DisplayIntelliZone>
	{
		#region Events

		/// <summary>
		/// Raised when the page moves a PTZ camera (to a preset of a zone) and when it starts
		/// driving one.
		/// </summary>
		public event PTZOperationChangedEventHandler OnPTZOperationChangedHandler;
		public event PTZOperationChangedEventHandler OnStartPTZHandler;

		#endregion

		#region Channel options

		private ChannelIZSetup[] channelIZSetupArray = new ChannelIZSetup[NUMBER_OF_CHANNELS];
		private System.Windows.Forms.CheckBox checkBoxEnable;
		private System.Windows.Forms.NumericUpDown numericSensitivity;
		private bool ptzLoadedReady;
		private int currentIZPtzChannel = -1;
		private string clockTimeFormat = string.Empty;

		/// <summary>
		/// Set while a channel's options are shown, so showing them is not taken for an edit.
		/// </summary>
		private bool showing;

		/// <summary>
		/// The options of every channel, with what the user set for the channel shown.
		/// </summary>
		public ChannelIZSetup[] ChannelIZSetupArray
		{
			get { return this.channelIZSetupArray; }
		}

		/// <summary>
		/// Keys: channel; values: the channel's zones (IntelliZoneParams).
		/// </summary>
		public Hashtable SetIZHashTableSetting
		{
			get { return this.display.GetTrackerHashtable(); }
		}

		/// <summary>
		/// Set once the PTZ camera's presets are known, so zones can be tied to them.
		/// </summary>
		public bool PTZLoadedReady
		{
			get { return this.ptzLoadedReady; }
			set { this.ptzLoadedReady = value; }
		}

		/// <summary>
		/// The channel whose PTZ camera the page drives, or -1.
		/// </summary>
		public void SetCurrentIZPtzChannel(int _channel)
		{
			this.currentIZPtzChannel = _channel;
		}

		/// <summary>
		/// The PTZ camera was released: the page may drive it again from its start position.
		/// </summary>
		public void SetPTZInitValue(CSPTZ_CommonMsg _message)
		{
			this.currentIZPtzChannel = -1;
			this.ptzLoadedReady = false;
		}

		/// <summary>
		/// The presets of every camera, for tying zones to presets.
		/// </summary>
		public void SetVctPresetHolderAllCam(ArrayList _vctPresetHolderAllCam, bool _refresh)
		{
			this.display.UpdateAllChannelPresets(_vctPresetHolderAllCam);
			if (_refresh)
				this.display.Invalidate();
		}

		public void RequestFillIZControlOutput(ArrayList _vctEnabledControl)
		{
			this.display.UpdateAllChannelControls(_vctEnabledControl);
		}

		public void SetClockDisplayFormat(string _timeFormat)
		{
			this.clockTimeFormat = _timeFormat;
		}

		public void SwitchServer()
		{
			for (int i = 0; i < NUMBER_OF_CHANNELS; i++)
				this.channelIZSetupArray[i] = new ChannelIZSetup();
			this.LastLoadedOrSavedSettings = null;
		}

		protected override void ChannelShown(int _channel)
		{
			this.showing = true;
			this.checkBoxEnable.Checked = this.channelIZSetupArray[_channel].bEnable;
			this.numericSensitivity.Value = Math.Max(this.numericSensitivity.Minimum, Math.Min(this.numericSensitivity.Maximum, this.channelIZSetupArray[_channel].nSensitivity));
			this.showing = false;
		}

		private void channelOptions_Changed(object sender, EventArgs e)
		{
			int channel = this.comboBoxChannel.SelectedIndex;
			if (this.showing || channel < 0)
				return;
			this.channelIZSetupArray[channel].bEnable = this.checkBoxEnable.Checked;
			this.channelIZSetupArray[channel].nSensitivity = (int)this.numericSensitivity.Value;
		}

		#endregion

		#region Start/End

		public IntelliZoneSetup()
			: base("intelliZoneSetup")
		{
			InitializeComponent();
			for (int i = 0; i < NUMBER_OF_CHANNELS; i++)
				this.channelIZSetupArray[i] = new ChannelIZSetup();
			HookChangedEvents(this.checkBoxEnable, this.numericSensitivity);
		}

		private void InitializeComponent()
		{
			this.SuspendLayout();
			this.checkBoxEnable = new System.Windows.Forms.CheckBox();
			this.checkBoxEnable.Name = "checkBoxEnable";
			this.checkBoxEnable.Location = new Point(496, 36);
			this.checkBoxEnable.Size = new Size(200, 20);
			this.checkBoxEnable.CheckedChanged += new EventHandler(channelOptions_Changed);

			this.numericSensitivity = new System.Windows.Forms.NumericUpDown();
			this.numericSensitivity.Name = "numericSensitivity";
			this.numericSensitivity.Location = new Point(496, 64);
			this.numericSensitivity.Size = new Size(80, 20);
			this.numericSensitivity.Maximum = 100;
			this.numericSensitivity.ValueChanged += new EventHandler(channelOptions_Changed);

			this.Controls.Add(this.checkBoxEnable);
			this.Controls.Add(this.numericSensitivity);
			this.ResumeLayout(false);
		}

		#endregion

		#region Load

		/// <summary>
		/// Shows the recorder's per-channel Intelli-Zone options and keeps them as the baseline.
		/// </summary>
		public void LoadSettings(CSAllIZ_ChannelSetting _settings)
		{
			for (int i = 0; i < NUMBER_OF_CHANNELS && i < _settings.pAllSettings.Length; i++)
			{
				CSIZ_ChannelSetting channel = _settings.pAllSettings[i];
				ChannelIZSetup setup = new ChannelIZSetup();
				setup.bEnable				= channel.bEnable;
				setup.nFirstPresetPosition	= channel.nFirstPresetPosition;
				setup.sImageSize			= new Size(channel.sImageSize.cx, channel.sImageSize.cy);
				setup.nSensitivity			= channel.nSensitivity;
				setup.nFleshTime			= channel.nFleshTime;
				setup.bAdjustAllCamera		= channel.bAdjustAllCamera;
				setup.b24Hour				= channel.b24Hour;
				setup.nDwellTimeMovePreset	= channel.nDwellTimeMovePreset;
				setup.ATS.nHours	= channel.ATS.nHour;
				setup.ATS.nMinutes	= channel.ATS.nMinute;
				setup.ATS.nSeconds	= channel.ATS.nSecond;
				setup.ATE.nHours	= channel.ATE.nHour;
				setup.ATE.nMinutes	= channel.ATE.nMinute;
				setup.ATE.nSeconds	= channel.ATE.nSecond;
				this.channelIZSetupArray[i] = setup;
			}
			if (this.comboBoxChannel.SelectedIndex >= 0)
				ChannelShown(this.comboBoxChannel.SelectedIndex);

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
