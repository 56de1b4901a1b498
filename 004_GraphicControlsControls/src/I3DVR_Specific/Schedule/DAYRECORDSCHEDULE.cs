namespace GraphicControls.Controls.PELBETRO_Specific.Schedule
{
	using System;
	using System.Collections;
	using GraphicControls.Controls.PELBETRO_Specific.Search.Time_Search;
	using GraphicControls.Controls.Misc;

	/// <summary>
	/// One day's grid of Schedule.s_NumTimeIntervals cells. Record type 0 means no interval, and
	/// any other value is turned into intervals.
	/// </summary>
	public class DayRecordSchedule
	{
		public DayRecordSchedule(String _name, TimeZoneExtended _timezone)
            : this(_name, CSEnvironment.ENV_CONSTS.UTC_START_DATE, RECORD_ROTATION_TYPE.NONE, _timezone)
        { }
		public DayRecordSchedule(String _name, DateTime _date, RECORD_ROTATION_TYPE _recordRotationType, 
                                 TimeZoneExtended _timezone)
		{
			name = _name; date = _date; this.recordRotationType = _recordRotationType;
		    timeZone = _timezone;
			minutes = new Cell[Schedule.s_NumTimeIntervals];
			for(int i = 0; i < Schedule.s_NumTimeIntervals; ++ i)
				minutes[i] = new Cell(0, i);
		}
		
		// Gets or sets the name of the daily schedule.
		public String Name
		{
			get {return name;}
			set {name = value;}
		}
		// Gets or sets the date of the daily schedule.
		public DateTime Date
		{
			get {return date;}
			set {date = value;}
		}
        public RECORD_ROTATION_TYPE RecordRotationType
        {
            get { return recordRotationType; }
            set { recordRotationType = value; }
        }
		
		// Gets an array of cells for the daily schedule.
		internal Cell[] Minutes
		{
			get {return minutes;}
		}
		// Gets or sets timestamp of the daily schedule.
		public double DateInUtcSeconds
		{
			// Converts the local Date to seconds since UTC_START_DATE through timeZone; the setter
			// does the reverse.
			get {return timeZone.ToUniversalTime(Date).Subtract(CSEnvironment.ENV_CONSTS.UTC_START_DATE).TotalSeconds;}
			set {date = timeZone.ToLocalTime(CSEnvironment.ENV_CONSTS.UTC_START_DATE.AddSeconds(value));}
		}
		
		// Sets work schedule using the minutes of a specified time interval.
		public void SetScheduleIntervalType(ScheduleTimeInterval _sti)
		{
			// Only the hour and minute of these offsets are used, so any day part is dropped. For
			// example, Begin 3723 s is 01:02, which is cell 62.
			DateTime begin = CSEnvironment.ENV_CONSTS.UTC_START_DATE.AddSeconds(_sti.Begin);
			DateTime end = CSEnvironment.ENV_CONSTS.UTC_START_DATE.AddSeconds(_sti.End);
			
			int iB = begin.Hour * 60 + begin.Minute;
			int iE = end.Hour * 60 + end.Minute;
			if(iB < 0 || iB >= Schedule.s_NumTimeIntervals) return;
			if (iE < 0 || iE > Schedule.s_NumTimeIntervals) return;
			// The end cell is inclusive. Cells outside the interval keep their current record
			// type.
			for (int i = iB; i <= (iE < Schedule.s_NumTimeIntervals ? iE : Schedule.s_NumTimeIntervals); ++ i)
				minutes[i].RecordType = _sti.RecordType;
		}
		// Sets multiple work schedules using the minuts of specified time intervals.
		public void SetScheduleIntervalType(DayScheduleIntervals _schArr)
		{
			this.name = _schArr.Name;
			// Name, time and rotation are replaced, but cells are not cleared first, so the
			// intervals are laid over the existing types.
			this.DateInUtcSeconds = _schArr.Time;
		    this.recordRotationType = _schArr.RotationType;
			// Now set multiple record types
			if (_schArr.Intervals == null) return;
			for (int i = 0; i < _schArr.Intervals.Count; ++ i)
				SetScheduleIntervalType((ScheduleTimeInterval)_schArr.Intervals[i]);
		}
		// Gets multiple work schedules using the minuts of specified time intervals.
		public DayScheduleIntervals GetScheduleIntervalType()
		{
			// Ticks covered by one cell. If c_ts spans one day and there are 1440 cells, this is
			// one minute.
			long ticks = Schedule.c_ts.Ticks / Schedule.s_NumTimeIntervals;
			ArrayList intervals = new ArrayList(0);
			ScheduleTimeInterval s = new ScheduleTimeInterval();
			bool pending = false;										// Transfer to next iteration flag
			// Each run of neighbouring cells with the same nonzero type becomes one interval.
			// Begin is the run's first second, and End is one second before the cell where the
			// type changes. For example, cells 60..119 of type 2 followed by type 0 give Begin
			// 3600 and End 7199.
			for (int i = 0; i < Schedule.s_NumTimeIntervals; ++ i)
			{
				if(pending == false)									// No pending matching records
				{
					if (minutes[i].RecordType != 0)						// Match found
					{
						s = new ScheduleTimeInterval();
						DateTime timestamp = new DateTime(i * ticks);
						s.Begin = timestamp.Hour * 3600 + timestamp.Minute * 60 + timestamp.Second;
						s.RecordType = minutes[i].RecordType;
						if (i + 1 == Schedule.s_NumTimeIntervals)		// Last interval
						{
							// A run that begins on the last cell covers only that minute.
							s.End = s.Begin + 59; intervals.Add(s);
							pending = false;
						}
						else
							pending = true;
					}
				}
				else if(minutes[i].RecordType != minutes[i-1].RecordType || i + 1 == Schedule.s_NumTimeIntervals)
				{
					DateTime timestamp = new DateTime(i * ticks);
					s.End = timestamp.Hour * 3600 + timestamp.Minute * 60 - 1;
					if(i + 1 == Schedule.s_NumTimeIntervals && minutes[i].RecordType == minutes[i-1].RecordType)
						s.End += 60;								// Add last minute
					intervals.Add(s);
					pending = false;
					if (i + 1 < Schedule.s_NumTimeIntervals)
						--i;
				}
			}
			
            return new DayScheduleIntervals()
            {
                Name = name,
                Time = (int)DateInUtcSeconds,
                RotationType = this.recordRotationType,
				Intervals = intervals
            };
		}

        private string name = String.Empty;
        private DateTime date = CSEnvironment.ENV_CONSTS.UTC_START_DATE;
		private Cell[] minutes;
        private RECORD_ROTATION_TYPE recordRotationType;
        private TimeZoneExtended timeZone;
	}
}
