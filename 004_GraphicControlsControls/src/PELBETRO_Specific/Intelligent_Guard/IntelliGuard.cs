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
	public class IntelliGuard : PreviewSetupPage<DisplayIntelliGuard>
	{
		#region Start/End

		public IntelliGuard()
			: base("intelliGuard")
		{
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
			this.display.SetupTrackerHashtable(table);

			this.LastLoadedOrSavedSettings = _settings;
			this.HasChanged = false;
		}

		#endregion
	}
}
