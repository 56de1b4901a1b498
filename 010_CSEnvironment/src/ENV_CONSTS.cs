using System;
using System.Drawing;

namespace CSEnvironment
{
	/// <summary>
	/// Constants shared by the client's controls and forms.
	/// </summary>
	public static class ENV_CONSTS
	{
		/// <summary>
		/// Base of every frame, record and log time the recorders send: a time is a count of
		/// seconds since this moment (UTC), so UTC_START_DATE.AddSeconds(t) is the time as UTC.
		/// </summary>
		public static readonly DateTime UTC_START_DATE = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

		/// <summary>Colour of a tracker (motion area, ruler) that is not selected.</summary>
		public static readonly Color TRACKER_NORMAL_COLOR = Color.Yellow;
		/// <summary>Colour of the tracker being edited.</summary>
		public static readonly Color TRACKER_ACTIVE_COLOR = Color.Red;
		/// <summary>Colour of a tracker's resize handles.</summary>
		public static readonly Color TRACKER_HANDLE_COLOR = Color.White;

		/// <summary>Month names, January first, as the log tree shows them.</summary>
		public static readonly string[] MONTH_NAME = new string[]
		{
			"January", "February", "March", "April", "May", "June",
			"July", "August", "September", "October", "November", "December"
		};
	}
}
