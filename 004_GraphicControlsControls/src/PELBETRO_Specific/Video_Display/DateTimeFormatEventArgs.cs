using System;

namespace GraphicControls.Controls.PELBETRO_Specific.Video_Display
{
	/// <summary>
	/// Carries the date and time format strings for the display; either may be empty.
	/// </summary>
	public class DateTimeFormatEventArgs : EventArgs
	{
		private string dateFormat = string.Empty;
		private string timeFormat = string.Empty;

		public DateTimeFormatEventArgs(string _dateFormat, string _timeFormat)
		{
			dateFormat = _dateFormat;
			timeFormat = _timeFormat;
		}

		public string DateFormat
		{
			get { return dateFormat; }
		}
		public string TimeFormat
		{
			get { return timeFormat; }
		}
	}
}
