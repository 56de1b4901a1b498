/*
 * Carries the arguments of a time-search change: the action, the day shown, begin and end times,
 * and start and end positions in minutes from the start of that day. It also holds a channel and
 * flags. The full constructors read the time zone's daylight changes for the current year and
 * store the offset in seconds. They derive a tick step from the day's interval count, adjusted
 * when a daylight switch falls on that day. The UTC-second properties convert local times through
 * the time zone and measure them from the environment's UTC start date.
 */
using System;
using System.Globalization;

namespace GraphicControls.Controls.PELBETRO_Specific.Search.Time_Search
{
public class
  InstantSearchChangedEventArgs:EventArgs, 
  GraphicControls.Controls.Misc.TimeZoneInterface	
{
	public 
	InstantSearchChangedEventArgs():base()
	{
		// Only the action is set; times stay at UTC_START_DATE, the channel at -1, and the time
		// zone is a fresh TimeZoneExtended.
		action = TIME_SEARCH_ACTION.INSTANT_SEARCH_EXPORTED_BACKUP_SESSION;
	}

	public 
	InstantSearchChangedEventArgs( 
								  TIME_SEARCH_ACTION _action,
								  GraphicControls.Controls.Misc.TimeZoneExtended _timeZone,
								  int _startPosition,
								  int _endPosition,
								  DateTime _currentDate,
								  DateTime _beginTime,
								  DateTime _endTime,
								  int _channel,
								  bool _isRecordedData
								  ):base()
	{
		action = _action;
		startPosition = _startPosition;
		endPosition = _endPosition;

		currentDate = _currentDate;
		beginTime = _beginTime;
		// Stored one second earlier, so an end passed as a boundary such as 13:00:00 is kept as
		// 12:59:59.
		endTime = _endTime.AddSeconds(-1);
		timeZone = _timeZone;

		dlTime = timeZone.GetDaylightChanges(currentDate.Year);
		dlDeltaSeconds = (int)dlTime.Delta.TotalSeconds;

		int numberOfIntervals = TimeSearch.s_NumberOfTimeIntervals;
		// On the day daylight saving starts the count shrinks, and on the day it ends it grows;
		// for example, 1440 intervals with a 3600-second delta give 1380 or 1500.
		if(dlDeltaSeconds != 0)
		{
			if(currentDate.Date == dlTime.Start.Date)
			{
				numberOfIntervals -= dlDeltaSeconds / 60;
			}
			else if(currentDate.Date == dlTime.End.Date)
			{
				numberOfIntervals += dlDeltaSeconds / 60;
			}
		}

		// The interval count is split into hours and minutes, e.g. 1380 gives 23 h 0 min, so t_inc
		// is one minute in ticks for any positive count; a count of 0 would divide by zero.
		TimeSpan m_value = new TimeSpan(
				(int)(numberOfIntervals / 60),
				(int)(numberOfIntervals - (int)(numberOfIntervals / 60) * 60),
				0
				);

		t_inc = m_value.Ticks / numberOfIntervals;
		channel = _channel;

		isRecordedData = _isRecordedData;
	}

	public 
	InstantSearchChangedEventArgs( 
								  TIME_SEARCH_ACTION _action,
								  GraphicControls.Controls.Misc.TimeZoneExtended _timeZone,
								  int _startPosition,
								  int _endPosition,
								  DateTime _currentDate,
								  DateTime _beginTime,
								  DateTime _endTime,
								  int _channel,
								  bool _isRecordedData,
								  bool _isClickingButton
								  ):base()
	{
		action = _action;
		startPosition = _startPosition;
		endPosition = _endPosition;

		currentDate = _currentDate;
		beginTime = _beginTime;
		// Same computation as the constructor above, plus the button-click flag.
		endTime = _endTime.AddSeconds(-1);
		timeZone = _timeZone;

		dlTime = timeZone.GetDaylightChanges(currentDate.Year);
		dlDeltaSeconds = (int)dlTime.Delta.TotalSeconds;

		int numberOfIntervals = TimeSearch.s_NumberOfTimeIntervals;
		if(dlDeltaSeconds != 0)
		{
			if(currentDate.Date == dlTime.Start.Date)
			{
				numberOfIntervals -= dlDeltaSeconds / 60;
			}
			else if(currentDate.Date == dlTime.End.Date)
			{
				numberOfIntervals += dlDeltaSeconds / 60;
			}
		}

		TimeSpan m_value = new TimeSpan(
				(int)(numberOfIntervals / 60),
				(int)(numberOfIntervals - (int)(numberOfIntervals / 60) * 60),
				0
				);

		t_inc = m_value.Ticks / numberOfIntervals;
		channel = _channel;

		isRecordedData = _isRecordedData;
		isClickingButton = _isClickingButton;
	}

	public TIME_SEARCH_ACTION Action
	{
		get{return action;}
	}

	public bool IsRecordedData
	{
		get{return isRecordedData;}
	}

	public DateTime CurrentDate
	{
		get{return currentDate;}
	}
	
	public int DayLightDeltaInSeconds
	{
		get{return dlDeltaSeconds; }
	}

	public DateTime EndTime
	{
		get{return endTime;}
	}

	/// <summary>
	/// Seconds from UTC_START_DATE to endTime after conversion to universal time by timeZone.
	/// </summary>
	public double EndTimeInUTCSeconds
	{
		get{return timeZone.ToUniversalTime(endTime).Subtract(CSEnvironment.ENV_CONSTS.UTC_START_DATE).TotalSeconds;}
	}

	public DateTime BeginTime
	{
		get{return beginTime;}
	}

	public double BeginTimeInUTCSeconds
	{
		get{return timeZone.ToUniversalTime(beginTime).Subtract(CSEnvironment.ENV_CONSTS.UTC_START_DATE).TotalSeconds;}
	}

	public int Channel
	{
		get{ return channel;}
	}

	public int Position
	{
		get{ return startPosition;}
	}

	public double PositionInUTCSeconds
	{
		get
		{
			return StartPositionInUTCSeconds;
		}
	}

	public double StartPositionInUTCSeconds
	{
		get
		{
			// currentDate is converted to UTC and startPosition is added as minutes; e.g. position
			// 90 adds 5400 seconds.
			return timeZone.ToUniversalTime(currentDate).Subtract(CSEnvironment.ENV_CONSTS.UTC_START_DATE).TotalSeconds + startPosition * 60;
		}
	}

	public double EndPositionInUTCSeconds
	{
		get
		{
			return timeZone.ToUniversalTime(currentDate).Subtract(CSEnvironment.ENV_CONSTS.UTC_START_DATE).TotalSeconds + endPosition * 60;
		}
	}

	[System.ComponentModel.Browsable(false)]
	public GraphicControls.Controls.Misc.TimeZoneExtended TimeZone
	{
		get 
		{ 
			return timeZone; 
		}
		set 
		{ 
			// Ignores null and a zone with the same standard name; otherwise it refreshes the
			// daylight fields, but t_inc from the constructor is left unchanged.
			if(value == null || timeZone.StandardName == value.StandardName)
				return;

			timeZone = value; 
			ApplyCurrentTimeZone();
		}
	}

	public bool IsClickingButton
	{
		get{return isClickingButton;}
	}

	/// <summary>
	/// Refreshes only the daylight change and delta for currentDate's year.
	/// </summary>
	public void ApplyCurrentTimeZone()
	{
		dlTime = timeZone.GetDaylightChanges(currentDate.Year);
		dlDeltaSeconds = (int)dlTime.Delta.TotalSeconds;
	}
		
	private TIME_SEARCH_ACTION action;
	private DateTime currentDate = CSEnvironment.ENV_CONSTS.UTC_START_DATE;
	private DateTime beginTime = CSEnvironment.ENV_CONSTS.UTC_START_DATE;
	private DateTime endTime = CSEnvironment.ENV_CONSTS.UTC_START_DATE;
	private GraphicControls.Controls.Misc.TimeZoneExtended timeZone = new GraphicControls.Controls.Misc.TimeZoneExtended();
	private int startPosition;
	private int endPosition;
	private int channel = -1;
	private bool isRecordedData;
	private long t_inc;
	private DaylightTime dlTime;
	private int dlDeltaSeconds;
	private bool isClickingButton;
}
}
