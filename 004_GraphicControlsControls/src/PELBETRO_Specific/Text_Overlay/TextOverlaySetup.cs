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

namespace GraphicControls.Controls.PELBETRO_Specific.Text_Overlay
{
	/// <summary>
	/// Setup page with a video preview of the selected channel. The recorder's settings are
	/// shown with LoadSettings; the main window reads them back for Save.
	/// </summary>
	public class TextOverlaySetup : ParentUserControl, SetupPageInterface, GlobalizationInterface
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
		private DisplayPreview display;
		private System.Windows.Forms.ComboBox comboBoxChannel;

		public DisplayPreview Display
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

		public TextOverlaySetup()
		{
			InitializeComponent();
			this.lastSettings = new SetupPageLastSettings(this);
			this.lastSettings.HookParentControlsChangedEvent();
		}

		private void InitializeComponent()
		{
			this.SuspendLayout();
			this.display = new DisplayPreview();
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
			this.Name = "textOverlaySetup";
			this.Size = new Size(824, 560);
			this.ResumeLayout(false);
		}

		#endregion

		#region Text overlay

		private System.Windows.Forms.CheckBox checkBoxDataCollector;

		/// <summary>
		/// One TextOverlayParam per channel.
		/// </summary>
		private ArrayList textOverlaySetting = new ArrayList();

		/// <summary>
		/// Channels reserved by the vision-count page; their overlay cannot be set here.
		/// </summary>
		private ulong reservedChannelsMask;
		private int numberOfChannels = NUMBER_OF_CHANNELS;
		private int numberOfPACChannels;

		public ArrayList TextOverlaySetting
		{
			get { return this.textOverlaySetting; }
		}

		public bool EnableDataCollector
		{
			get { return DataCollectorCheck().Checked; }
			set { DataCollectorCheck().Checked = value; }
		}

		/// <summary>
		/// Offers the data collector choice.
		/// </summary>
		public void VisibleDataCollector()
		{
			DataCollectorCheck().Visible = true;
		}

		public void RequestDisableVSCReservedChannels(ulong _channelsMask)
		{
			this.reservedChannelsMask = _channelsMask;
		}

		public void SetSupportedChannels(int _numberOfChannels)
		{
			this.numberOfChannels = _numberOfChannels;
		}

		/// <summary>
		/// Number of point-of-sale (PAC) text channels the recorder's licence allows.
		/// </summary>
		public void SetNumPACChannelFromSPK(int _numberOfPACChannels)
		{
			this.numberOfPACChannels = _numberOfPACChannels;
		}

		public void SwitchServer()
		{
			this.textOverlaySetting = new ArrayList();
			this.LastLoadedOrSavedSettings = null;
		}

		private System.Windows.Forms.CheckBox DataCollectorCheck()
		{
			if (this.checkBoxDataCollector == null)
			{
				this.checkBoxDataCollector = new System.Windows.Forms.CheckBox();
				this.checkBoxDataCollector.Name = "checkBoxDataCollector";
				this.checkBoxDataCollector.Location = new Point(496, 36);
				this.checkBoxDataCollector.Size = new Size(200, 20);
				this.checkBoxDataCollector.Visible = false;
				this.Controls.Add(this.checkBoxDataCollector);
			}
			return this.checkBoxDataCollector;
		}

		#endregion

		#region Load

		/// <summary>
		/// Takes the recorder's text overlay settings, one TextOverlayParam per channel, and keeps
		/// them as the baseline.
		/// </summary>
		public void LoadSettings(CSAllTextOverlay_Setting _settings)
		{
			ArrayList channels = new ArrayList(_settings.allchannel_tosetting.Length);
			foreach (CSTextOverlayInfo info in _settings.allchannel_tosetting)
			{
				GraphicControls.Controls.PELBETRO_Specific.Text_Overlay.TextOverlayParam param = new GraphicControls.Controls.PELBETRO_Specific.Text_Overlay.TextOverlayParam();
				for (int i = 0; i < 2; i++)
				{
					param.hsPercent[i]		= info.hsPercent[i];
					param.vsPercent[i]		= info.vsPercent[i];
					param.widthPercent[i]	= info.widthPercent[i];
					param.heightPercent[i]	= info.heightPercent[i];
				}
				param.sd			= info.sd;
				param.tdt			= info.tdt;
				param.toLive		= info.toLive;
				param.todFunction	= info.todFunction;
				param.nBrightness	= info.nBrightness;
				param.nshowColor	= info.nshowColor;
				param.child			= info.chid;
				channels.Add(param);
			}
			this.textOverlaySetting = channels;
			this.EnableDataCollector = _settings.enableDataCollector;

			this.LastLoadedOrSavedSettings = _settings;
			this.HasChanged = false;
		}

		#endregion
	}
}
