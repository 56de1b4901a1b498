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

namespace GraphicControls.Controls.PELBETRO_Specific.Motion_Setup
{
	/// <summary>
	/// Setup page with a video preview of the selected channel. The recorder's settings are
	/// shown with LoadSettings; the main window reads them back for Save.
	/// </summary>
	public class MotionSetup : PreviewSetupPage<DisplayPreviewMotion>
	{
		#region Start/End

		public MotionSetup()
			: base("motionSetup")
		{
		}

		#endregion

		#region Motion areas

		/// <summary>
		/// Keys 0-63: the channel's ArrayList of MotionParams; key 64: the ExtraMotionInfo shared
		/// by all channels. The table is the preview's own, so Save may take entries out of it.
		/// </summary>
		public Hashtable MotionRectsSetting
		{
			get { return this.display.GetTrackerHashtable(); }
		}

		/// <summary>
		/// Takes the controls (outputs) the hardware page has enabled.
		/// </summary>
		public void RequestFillMotionControlOutput(ArrayList _vctEnabledControl)
		{
			this.display.UpdateAllChannelControls(_vctEnabledControl);
		}

		/// <summary>
		/// Another recorder became active: its areas are not known until loaded.
		/// </summary>
		public void SwitchServer()
		{
			this.display.ClearTrackerHashtable();
			this.LastLoadedOrSavedSettings = null;
		}

		#endregion

		#region Load

		/// <summary>
		/// Shows the recorder's motion areas in the preview and keeps them as the baseline.
		/// </summary>
		public void LoadSettings(CSAllMotion_Setting _settings)
		{
			Hashtable table = new Hashtable();
			foreach (CSMotion_Setting channel in _settings.allchannel_motionsetting)
			{
				ArrayList zones = new ArrayList();
				for (int i = 0; i < channel.motionCnt && i < channel.pRects.Length; i++)
				{
					CSMotion_Rect rect = channel.pRects[i];
					MotionParams zone = new MotionParams();
					zone.id						= rect.id;
					zone.xPercent				= rect.xPercent;
					zone.yPercent				= rect.yPercent;
					zone.wPercent				= rect.wPercent;
					zone.hPercent				= rect.hPercent;
					zone.s						= rect.s;
					zone.cm						= rect.cm;
					zone.nUseAlarm				= rect.nUseAlarm;
					zone.nAlarmStartHour		= rect.nAlarmStartHour;
					zone.nAlarmStartMinute		= rect.nAlarmStartMinute;
					zone.nAlarmEndHour			= rect.nAlarmEndHour;
					zone.nAlarmEndMinute		= rect.nAlarmEndMinute;
					zone.nUseControl			= rect.nUseControl;
					zone.nControlNumber			= rect.nControlNumber;
					zone.nControlHour			= rect.nControlHour;
					zone.nControlMinute			= rect.nControlMinute;
					zone.nControlSecond			= rect.nControlSecond;
					zone.nUseFullScreen			= rect.nUseFullScreen;
					zone.nFullScreenChannelNo	= rect.nFullScreenChannelNo;
					zone.dwellTime				= rect.dwellTime;
					zones.Add(zone);
				}
				table[channel.channelId] = zones;
			}
			ExtraMotionInfo extraInfo = new ExtraMotionInfo();
			extraInfo.nRotateDwellTime	= _settings.nRotateDwellTime;
			extraInfo.isGreen			= _settings.isGreen;
			extraInfo.isDisplayMotion	= _settings.isDisplayMotion;
			table[64] = extraInfo;
			this.display.SetupTrackerHashtable(table);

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
