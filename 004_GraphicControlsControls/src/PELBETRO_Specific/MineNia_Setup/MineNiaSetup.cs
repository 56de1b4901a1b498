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

namespace GraphicControls.Controls.PELBETRO_Specific.MineNia_Setup
{
	/// <summary>
	/// Setup page with a video preview of the selected channel. The recorder's settings are
	/// shown with LoadSettings; the main window reads them back for Save.
	/// </summary>
	public class MineNiaSetup : PreviewSetupPage<DisplayVisionCount>
	{
		#region Start/End

		public MineNiaSetup()
			: base("mineNiaSetup")
		{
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
		/// Channels the VSC page has taken; this page may not enable them.
		/// </summary>
		private ulong reservedChannelsMask;
		private int customizeSupportedChannels;
		private bool onServerSide = true;
		private ArrayList vctEnabledControl = new ArrayList();

		public Hashtable SetSOLBENEXCommonHashtableSetting
		{
			get { return this.commonSettings; }
			set { this.commonSettings = (value == null) ? new Hashtable() : value; }
		}

		public Hashtable SetSOLBENEXTrackerHashtableSetting
		{
			get { return this.trackerSettings; }
			set { this.trackerSettings = (value == null) ? new Hashtable() : value; }
		}

		/// <summary>
		/// The channels the VSC page has enabled, as last reported to this page.
		/// </summary>
		public ulong EnabledVSCChannelsMask
		{
			get { return this.reservedChannelsMask; }
		}

		/// <summary>
		/// The channels this page has enabled are reserved on the VSC page.
		/// </summary>
		public void RequestDisableVSCReservedChannels(ulong _channelsMask)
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
		public void RequestFillVLControlOutput(ArrayList _vctEnabledControl)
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
		/// A remote client may look at the settings but not change them.
		/// </summary>
		public void DisableFieldsOnRemote()
		{
			this.comboBoxChannel.Enabled = true;
			this.display.Enabled = false;
		}

		#endregion

		#region Load

		/// <summary>
		/// Takes each channel's common options from the recorder's settings and keeps them as the
		/// baseline. The trackers are drawn again on the preview.
		/// </summary>
		public void LoadSettings(CSAllSOLBENEX_ChannelSettings _settings)
		{
			this.commonSettings = new Hashtable();
			this.trackerSettings = new Hashtable();
			for (int i = 0; i < _settings.pAllSettings.Length; i++)
			{
				CSVLG_ChannelSetting channel = _settings.pAllSettings[i];
				ChannelSOLBENEXSetup setup = new ChannelSOLBENEXSetup();
				setup.bEnable			= channel.bEnable;
				setup.nVideoSourceIndex	= channel.nVideoSourceIndex;
				setup.bHideDetectionBox	= channel.bHideDetectionBox;
				setup.nControlOut		= channel.nControlOut;
				setup.nMinObjectSize	= channel.nMinObjectSize;
				setup.envType			= channel.envType;
				this.commonSettings[i] = setup;
			}
			this.LastLoadedOrSavedSettings = _settings;
			this.HasChanged = false;
		}

		#endregion
	}
}
