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
	public class TextOverlaySetup : PreviewSetupPage<DisplayPreview>
	{
		#region Start/End

		public TextOverlaySetup()
			: base("textOverlaySetup")
		{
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
