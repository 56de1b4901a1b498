using System;
using System.Drawing;

namespace GraphicControls.Controls.PELBETRO_Specific.IntelliZone_Setup
{
	/// <summary>
	/// A time of day of the Intelli-Zone active period.
	/// </summary>
	public class IZActiveTime
	{
		public int nHours;
		public int nMinutes;
		public int nSeconds;
	}

	/// <summary>
	/// One channel's Intelli-Zone options: whether it is on, where the camera starts, how
	/// sensitive detection is, and the period it is active in (ATS to ATE, or all day with
	/// b24Hour).
	/// </summary>
	public class ChannelIZSetup
	{
		public bool bEnable;
		public int nFirstPresetPosition;
		public Size sImageSize;
		public int nSensitivity;
		public int nFleshTime;
		public bool bAdjustAllCamera;
		public bool b24Hour;
		public int nDwellTimeMovePreset;
		public IZActiveTime ATS = new IZActiveTime();
		public IZActiveTime ATE = new IZActiveTime();
	}

	/// <summary>
	/// Read-only after construction: the channel number has no setter.
	/// </summary>
	public class ChannelChangedEventArgs : EventArgs
	{
		private int alarmChan;

		public ChannelChangedEventArgs(int _alarmchan)
		{
			alarmChan = _alarmchan;
		}

		public int AlarmChan
		{
			get { return alarmChan; }
		}
	}
}
