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
using GraphicControls.Controls.PELBETRO_Specific.Video_Display.VisionCount;

#endregion using

namespace GraphicControls.Controls.PELBETRO_Specific.VisionCount_Setup
{
	/// <summary>
	/// Setup page with a video preview of the selected channel. The recorder's settings are
	/// shown with LoadSettings; the main window reads them back for Save.
	/// </summary>
	public class VisionCountSetup : SetupPage
	{
		#region Preview

		/// <summary>
		/// The page's video preview; the engine's frames reach it through BltMT.
		/// </summary>
		private DisplayVisionCount display;
		private System.Windows.Forms.ComboBox comboBoxChannel;

		public DisplayVisionCount Display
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

		public VisionCountSetup()
		{
			InitializeComponent();
			this.lastSettings = new SetupPageLastSettings(this);
			this.lastSettings.HookParentControlsChangedEvent();
		}

		private void InitializeComponent()
		{
			this.SuspendLayout();
			this.display = new DisplayVisionCount();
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
			this.Name = "visionCountSetup";
			this.Size = new Size(824, 560);
			this.ResumeLayout(false);
		}

		#endregion

		#region Channel settings

		/// <summary>
		/// Keys: channel; values: the channel's common settings.
		/// </summary>
		private Hashtable commonSettings = new Hashtable();

		/// <summary>
		/// Keys: channel; values: the channel's trackers.
		/// </summary>
		private Hashtable trackerSettings = new Hashtable();

		/// <summary>
		/// Channels the SOLBENEX page has taken; this page may not enable them.
		/// </summary>
		private ulong reservedChannelsMask;
		private int customizeSupportedChannels;
		private bool onServerSide = true;
		private ArrayList vctEnabledControl = new ArrayList();

		public Hashtable SetVSCCommonHashtableSetting
		{
			get { return this.commonSettings; }
			set { this.commonSettings = (value == null) ? new Hashtable() : value; }
		}

		public Hashtable SetVSCTrackerHashtableSetting
		{
			get { return this.trackerSettings; }
			set { this.trackerSettings = (value == null) ? new Hashtable() : value; }
		}

		/// <summary>
		/// The channels the SOLBENEX page has enabled, as last reported to this page.
		/// </summary>
		public ulong EnabledSOLBENEXChannelsMask
		{
			get { return this.reservedChannelsMask; }
		}

		/// <summary>
		/// The channels this page has enabled are reserved on the SOLBENEX page.
		/// </summary>
		public void RequestDisableSOLBENEXReservedChannels(ulong _channelsMask)
		{
			this.reservedChannelsMask = _channelsMask;
		}

		/// <summary>
		/// Number of channels the recorder's licence allows for this function.
		/// </summary>
		public int CustomizeSupportedChannels
		{
			get { return this.customizeSupportedChannels; }
			set { this.customizeSupportedChannels = value; }
		}

		/// <summary>
		/// False when the page runs in a client that is not on the recorder itself.
		/// </summary>
		public bool OnServerSide
		{
			get { return this.onServerSide; }
			set { this.onServerSide = value; }
		}

		/// <summary>
		/// Takes the controls (outputs) the hardware page has enabled.
		/// </summary>
		public void RequestFillVSCControlOutput(ArrayList _vctEnabledControl)
		{
			this.vctEnabledControl = new ArrayList(_vctEnabledControl);
		}

		public void SwitchServer()
		{
			this.commonSettings = new Hashtable();
			this.trackerSettings = new Hashtable();
			this.display.ClearAll();
			this.LastLoadedOrSavedSettings = null;
		}

		/// <summary>
		/// How the preview draws the frames.
		/// </summary>
		public BLT_METHOD BltMethod
		{
			get { return this.display.BltMethod; }
			set { this.display.BltMethod = value; }
		}

		#endregion

		#region Load

		/// <summary>
		/// Takes each channel's common options from the recorder's settings and keeps them as the
		/// baseline. The trackers are drawn again on the preview.
		/// </summary>
		public void LoadSettings(CSAllVSC_ChannelSettings _settings)
		{
			this.commonSettings = new Hashtable();
			this.trackerSettings = new Hashtable();
			for (int i = 0; i < _settings.pAllSettings.Length; i++)
			{
				CSVSC_ChannelSetting channel = _settings.pAllSettings[i];
				ChannelVSCSetup setup = new ChannelVSCSetup();
				setup.bEnable			= channel.bEnable;
				setup.nVideoSourceIndex	= channel.nVideoSourceIndex;
				setup.functionType		= (VSC_FUNCTION_TYPE)channel.functionType;
				setup.envType			= channel.envType;
				setup.nControlOut		= channel.nControlOut;
				setup.beginTime.nHours		= channel.beginTime.nHour;
				setup.beginTime.nMinutes	= channel.beginTime.nMinute;
				setup.beginTime.nSeconds	= channel.beginTime.nSecond;
				setup.endTime.nHours		= channel.endTime.nHour;
				setup.endTime.nMinutes		= channel.endTime.nMinute;
				setup.endTime.nSeconds		= channel.endTime.nSecond;
				this.commonSettings[i] = setup;
			}
			this.LastLoadedOrSavedSettings = _settings;
			this.HasChanged = false;
		}

		#endregion
	}
}
