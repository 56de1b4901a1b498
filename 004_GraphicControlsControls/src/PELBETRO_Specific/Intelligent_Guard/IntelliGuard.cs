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

#endregion using

namespace GraphicControls.Controls.PELBETRO_Specific.Intelligent_Guard
{
	/// <summary>
	/// Setup page with a video preview of the selected channel. The recorder's settings are
	/// shown with LoadSettings; the main window reads them back for Save.
	/// </summary>
	public class IntelliGuard : ParentUserControl, SetupPageInterface, GlobalizationInterface
	{
		#region Setup page interface

		/// <summary>
		/// The settings last loaded or saved; HasChanged is measured against them.
		/// </summary>
		private SetupPageLastSettings lastSettings;

		public object LastLoadedOrSavedSettings
		{
			get { return this.lastSettings.LastLoadedOrSavedSettings; }
			set { this.lastSettings.LastLoadedOrSavedSettings = value; }
		}

		public bool HasChanged
		{
			get { return this.lastSettings.HasChanged; }
			set { this.lastSettings.HasChanged = value; }
		}

		#endregion

		#region CommonGlobalization Variables

		private CultureInfo cultureInfo = CultureInfo.InvariantCulture;

		public CultureInfo CurrentUICulture
		{
			get { return this.cultureInfo; }
			set
			{
				if (!Equals(this.cultureInfo, value))
				{
					this.cultureInfo = value;
					ApplyCurrentUICulture();
				}
			}
		}

		public void ApplyCurrentUICulture()
		{
		}

		#endregion

		#region Events

		public delegate void SubWindowCreatedDelegate(object sender, string strTitle);

		/// <summary>
		/// Raised when the page opens a dialog, so the main window can manage it.
		/// </summary>
		public event SubWindowCreatedDelegate OnSubWindowCreated;

		#endregion

		#region Preview

		/// <summary>
		/// The page's video preview; the engine's frames reach it through BltMT.
		/// </summary>
		private DisplayIntelliGuard display;
		private System.Windows.Forms.ComboBox comboBoxChannel;

		public DisplayIntelliGuard Display
		{
			get { return this.display; }
		}

		/// <summary>
		/// Raised when the previewed channel changes, so the recorder sends that channel at the
		/// preview's frame rate.
		/// </summary>
		public event CommunicationFrameRateChangedHandler OnCommunicationFrameRateChangedHandler;

		private ANALOG_VIDEO_INPUT_STANDARD videoStandard = ANALOG_VIDEO_INPUT_STANDARD.VIDEOINPUTSTANDARD_NTSC;

		public ANALOG_VIDEO_INPUT_STANDARD VideoStandard
		{
			get { return this.videoStandard; }
			set { this.videoStandard = value; }
		}

		/// <summary>
		/// Number of channels offered in the channel list.
		/// </summary>
		private const int NUMBER_OF_CHANNELS = 64;

		private void comboBoxChannel_SelectedIndexChanged(object sender, EventArgs e)
		{
			int channel = this.comboBoxChannel.SelectedIndex;
			if (channel < 0)
				return;
			this.display.ActiveChannel = channel;
			if (OnCommunicationFrameRateChangedHandler != null)
				OnCommunicationFrameRateChangedHandler(this, new CommunicationFrameRateChangedArgs(string.Empty, channel));
		}

		#endregion

		#region Start/End

		public IntelliGuard()
		{
			InitializeComponent();
			this.lastSettings = new SetupPageLastSettings(this);
			this.lastSettings.HookParentControlsChangedEvent();
		}

		private void InitializeComponent()
		{
			this.SuspendLayout();
			this.display = new DisplayIntelliGuard();
			this.display.Name = "display";
			this.display.Location = new Point(8, 36);
			this.display.Size = new Size(480, 360);

			this.comboBoxChannel = new System.Windows.Forms.ComboBox();
			this.comboBoxChannel.Name = "comboBoxChannel";
			this.comboBoxChannel.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboBoxChannel.Location = new Point(8, 8);
			this.comboBoxChannel.Size = new Size(160, 20);
			for (int i = 0; i < NUMBER_OF_CHANNELS; i++)
				this.comboBoxChannel.Items.Add((i + 1).ToString());
			this.comboBoxChannel.SelectedIndexChanged += new EventHandler(comboBoxChannel_SelectedIndexChanged);

			this.Controls.Add(this.display);
			this.Controls.Add(this.comboBoxChannel);
			this.Name = "intelliGuard";
			this.Size = new Size(824, 560);
			this.ResumeLayout(false);
		}

		#endregion

		#region Intelli-Guard zones

		private System.Windows.Forms.TextBox textBoxWaveFile;
		private System.Windows.Forms.CheckBox checkBoxShowDetectionBox;
		private string timeFormat = string.Empty;

		/// <summary>
		/// Keys: channel; values: the channel's ArrayList of IntelliGuardParams.
		/// </summary>
		public Hashtable IntelliGuardRectsSetting
		{
			get { return this.display.GetTrackerHashtable(); }
		}

		/// <summary>
		/// Clock format used for the active-time fields.
		/// </summary>
		public string TimeFormat
		{
			get { return this.timeFormat; }
			set { this.timeFormat = (value == null) ? string.Empty : value; }
		}

		public void RequestFillIGControlOutput(ArrayList _vctEnabledControl)
		{
			this.display.UpdateAllChannelControls(_vctEnabledControl);
		}

		/// <summary>
		/// The alarm sound file lives on the recorder; a remote client may not change it.
		/// </summary>
		public void SetReadOnlyWaveFile()
		{
			WaveFileBox().ReadOnly = true;
		}

		/// <summary>
		/// Offers the choice to show the detection box.
		/// </summary>
		public void VisibleDetectionBox()
		{
			DetectionBoxCheck().Visible = true;
		}

		/// <summary>
		/// Shows or hides the zones in the preview after a save, as the detection-box choice says.
		/// </summary>
		public void ShowHideObject()
		{
			this.display.Visible = !DetectionBoxCheck().Visible || DetectionBoxCheck().Checked;
		}

		public void SwitchServer()
		{
			this.display.ClearAll();
			this.LastLoadedOrSavedSettings = null;
		}

		private System.Windows.Forms.TextBox WaveFileBox()
		{
			if (this.textBoxWaveFile == null)
			{
				this.textBoxWaveFile = new System.Windows.Forms.TextBox();
				this.textBoxWaveFile.Name = "textBoxWaveFile";
				this.textBoxWaveFile.Location = new Point(496, 36);
				this.textBoxWaveFile.Size = new Size(200, 20);
				this.Controls.Add(this.textBoxWaveFile);
			}
			return this.textBoxWaveFile;
		}

		private System.Windows.Forms.CheckBox DetectionBoxCheck()
		{
			if (this.checkBoxShowDetectionBox == null)
			{
				this.checkBoxShowDetectionBox = new System.Windows.Forms.CheckBox();
				this.checkBoxShowDetectionBox.Name = "checkBoxShowDetectionBox";
				this.checkBoxShowDetectionBox.Location = new Point(496, 64);
				this.checkBoxShowDetectionBox.Size = new Size(200, 20);
				this.checkBoxShowDetectionBox.Visible = false;
				this.checkBoxShowDetectionBox.Checked = true;
				this.Controls.Add(this.checkBoxShowDetectionBox);
			}
			return this.checkBoxShowDetectionBox;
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

		#region Load

		/// <summary>
		/// Shows the recorder's Intelli-Guard zones in the preview and keeps them as the baseline.
		/// The page shows sensitivity the other way round from the recorder (100 - value).
		/// </summary>
		public void LoadSettings(CSAllIntelliGuard_Setting _settings)
		{
			Hashtable table = new Hashtable();
			foreach (CSIntelliGuard_Setting channel in _settings.allchannel_motionsetting)
			{
				ArrayList zones = new ArrayList();
				for (int i = 0; i < channel.motionCnt && i < channel.pRects.Length; i++)
				{
					CSIntelliGuard_Rect rect = channel.pRects[i];
					IntelliGuardParams zone = new IntelliGuardParams();
					zone.spanalarm			= channel.spanalarm;
					zone.id					= rect.id;
					zone.xPercent			= rect.xPercent;
					zone.yPercent			= rect.yPercent;
					zone.wPercent			= rect.wPercent;
					zone.hPercent			= rect.hPercent;
					zone.s					= rect.s;
					zone.cm					= rect.channelMask;
					zone.sendemail			= rect.sendemail;
					zone.audiodial			= rect.audiodial;
					zone.updatebackground	= rect.updatebackground;
					zone.detectionsize		= rect.detectionsize;
					zone.detectionsense		= 100 - rect.detectionsense;
					zone.soundduration		= rect.soundduration;
					zone.freshtime			= rect.freshtime;
					zone.activeTime			= rect.activeTime;
					zone.nUseControl		= rect.nUseControl;
					zone.nControlNumber		= rect.nControlNumber;
					zone.nControlHour		= rect.nControlHour;
					zone.nControlMinute		= rect.nControlMinute;
					zone.nControlSecond		= rect.nControlSecond;
					zone.areaname			= StringUtils.CopySbyteArrayToString(rect.areaname);
					zone.wavefile			= StringUtils.CopySbyteArrayToString(rect.wavefile);
					zones.Add(zone);
				}
				table[channel.channelId] = zones;
			}
			this.display.SetupAlarmHashtable(table);

			this.LastLoadedOrSavedSettings = _settings;
			this.HasChanged = false;
		}

		#endregion
	}
}
