using System;
using System.Globalization;
using GraphicControls.Win32;

namespace GraphicControls.Controls.Misc
{
	#region Interfaces
	/// <summary>
	/// Implemented by controls that show times in a recorder's time zone. Set TimeZone, then call
	/// ApplyCurrentTimeZone to redisplay.
	/// </summary>
	public interface TimeZoneInterface
	{
		TimeZoneExtended TimeZone { get; set; }

		void ApplyCurrentTimeZone();
	}
	#endregion

	/// <summary>
	/// A time zone that is either this computer's zone (default constructor) or a zone described by
	/// a Win32 TIME_ZONE_INFORMATION, such as a recorder's zone or the zone stored in a backup clip.
	/// Times are converted with that zone's own bias and daylight-saving rules, not the computer's.
	/// </summary>
	public class TimeZoneExtended : TimeZone
	{
		#region Fields
		/// <summary>The computer's zone; null when the zone comes from a TIME_ZONE_INFORMATION.</summary>
		private TimeZone local;
		private TIME_ZONE_INFORMATION info;
		#endregion

		#region Constructors
		/// <summary>This computer's time zone.</summary>
		public TimeZoneExtended()
		{
			local = TimeZone.CurrentTimeZone;
		}

		private TimeZoneExtended(TIME_ZONE_INFORMATION _info)
		{
			info = _info;
		}

		/// <summary>The zone described by the structure.</summary>
		public static TimeZoneExtended GetTimeZoneExtendedFromStruct(TIME_ZONE_INFORMATION _info)
		{
			return new TimeZoneExtended(_info);
		}
		#endregion

		#region TimeZone members
		public override string StandardName
		{
			get { return (local != null) ? local.StandardName : (info.StandardName ?? ""); }
		}

		public override string DaylightName
		{
			get { return (local != null) ? local.DaylightName : (info.DaylightName ?? ""); }
		}

		/// <summary>
		/// Start and end (local time) of daylight saving in the year; both equal, with a zero delta,
		/// when the zone has none.
		/// </summary>
		public override DaylightTime GetDaylightChanges(int year)
		{
			if (local != null)
				return local.GetDaylightChanges(year);
			if (info.DaylightDate.wMonth == 0 || info.StandardDate.wMonth == 0)
				return new DaylightTime(DateTime.MinValue, DateTime.MinValue, TimeSpan.Zero);
			DateTime start = TransitionDate(info.DaylightDate, year);
			DateTime end = TransitionDate(info.StandardDate, year);
			return new DaylightTime(start, end, TimeSpan.FromMinutes(info.StandardBias - info.DaylightBias));
		}

		/// <summary>Offset from UTC of the given local time.</summary>
		public override TimeSpan GetUtcOffset(DateTime time)
		{
			if (local != null)
				return local.GetUtcOffset(time);
			int bias = info.Bias + (IsDaylightSavingTime(time) ? info.DaylightBias : info.StandardBias);
			return TimeSpan.FromMinutes(-bias);
		}

		public override bool IsDaylightSavingTime(DateTime time)
		{
			if (local != null)
				return local.IsDaylightSavingTime(time);
			return TimeZone.IsDaylightSavingTime(time, GetDaylightChanges(time.Year));
		}

		public override DateTime ToLocalTime(DateTime time)
		{
			bool isDaylightSavingTime = false;
			return ToLocalTimeWithDLTime(time, ref isDaylightSavingTime);
		}
		#endregion

		#region Conversions
		/// <summary>
		/// UTC to local time of this zone, daylight saving included.
		/// </summary>
		public DateTime ToLocalTimeWithDLTime(DateTime utcTime)
		{
			bool isDaylightSavingTime = false;
			return ToLocalTimeWithDLTime(utcTime, ref isDaylightSavingTime);
		}

		/// <summary>
		/// UTC to local time of this zone; isDaylightSavingTime tells whether the result is daylight
		/// time. In the repeated hour at the end of daylight saving the two UTC instants give the
		/// same local time, the first with isDaylightSavingTime true.
		/// </summary>
		public DateTime ToLocalTimeWithDLTime(DateTime utcTime, ref bool isDaylightSavingTime)
		{
			DateTime utc = DateTime.SpecifyKind(utcTime, DateTimeKind.Unspecified);
			TimeSpan standardOffset = StandardOffset(utc);
			DateTime standard = utc + standardOffset;
			DaylightTime changes = GetDaylightChanges(standard.Year);
			isDaylightSavingTime = false;
			if (changes.Delta != TimeSpan.Zero)
			{
				// The transitions are local times: start in standard time, end in daylight time.
				DateTime startUtc = changes.Start - standardOffset;
				DateTime endUtc = changes.End - standardOffset - changes.Delta;
				isDaylightSavingTime = (startUtc < endUtc)
					? (utc >= startUtc && utc < endUtc)
					: (utc >= startUtc || utc < endUtc);
			}
			return isDaylightSavingTime ? standard + changes.Delta : standard;
		}

		/// <summary>
		/// Local time of this zone to UTC, with the caller choosing daylight or standard time (for
		/// the hour that occurs twice).
		/// </summary>
		public DateTime ToUniversalTime(DateTime localTime, bool isDaylightSavingTime)
		{
			DateTime time = DateTime.SpecifyKind(localTime, DateTimeKind.Unspecified);
			DateTime utc = time - StandardOffset(time);
			if (isDaylightSavingTime)
				utc -= GetDaylightChanges(time.Year).Delta;
			return utc;
		}

		public override DateTime ToUniversalTime(DateTime time)
		{
			return ToUniversalTime(time, IsDaylightSavingTime(time));
		}

		/// <summary>Offset from UTC outside daylight saving.</summary>
		private TimeSpan StandardOffset(DateTime time)
		{
			if (local != null)
			{
				TimeSpan offset = local.GetUtcOffset(time);
				if (local.IsDaylightSavingTime(time))
					offset -= local.GetDaylightChanges(time.Year).Delta;
				return offset;
			}
			return TimeSpan.FromMinutes(-(info.Bias + info.StandardBias));
		}

		/// <summary>
		/// Date of a TIME_ZONE_INFORMATION transition in the year: an absolute date when wYear is
		/// set, else the wDay-th (5 = last) wDayOfWeek of wMonth, at wHour:wMinute.
		/// </summary>
		private static DateTime TransitionDate(SYSTEMTIME st, int year)
		{
			if (st.wYear != 0)
				return new DateTime(year, st.wMonth, st.wDay, st.wHour, st.wMinute, st.wSecond);
			DateTime first = new DateTime(year, st.wMonth, 1, st.wHour, st.wMinute, st.wSecond);
			int offset = (st.wDayOfWeek - (int)first.DayOfWeek + 7) % 7;
			DateTime date = first.AddDays(offset + 7 * (st.wDay - 1));
			while (date.Month != st.wMonth)
				date = date.AddDays(-7);
			return date;
		}
		#endregion
	}
}
