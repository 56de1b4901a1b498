namespace GraphicControls.Controls.PELBETRO_Specific.Schedule
{
	using System;
	using System.Collections;
	using System.Globalization;

	/// <summary>
	/// Day schedules of one channel. Names are kept unique by a case-sensitive comparison in the
	/// invariant culture.
	/// </summary>
	public class ChannelAllDaysRecordSchedule
	{
		public ChannelAllDaysRecordSchedule():this(null)
		{}
		public ChannelAllDaysRecordSchedule(DayRecordSchedule[] _drsArr)
		{
			if (_drsArr == null) return;
			foreach(DayRecordSchedule drs in _drsArr)
				this.Add(drs);
		}
		~ChannelAllDaysRecordSchedule()
		{
			schedule.Clear();
		}
		// Adds a day record schedule.
		public bool Add(DayRecordSchedule _drs)
		{
			// If the name already exists, the existing entry is kept and false is returned.
			for (int i = 0; i < schedule.Count; ++i)												// Unique name
				if(String.Compare(((DayRecordSchedule)schedule[i]).Name, _drs.Name, false, CultureInfo.InvariantCulture) == 0)
					return false;																	// Same name found
			schedule.Add((DayRecordSchedule)_drs);
			return true;
		}
		// Removes a day record schedule.
		public void Remove(DayRecordSchedule _drs)
		{
			// Matches by Equals and removes only the first occurrence; nothing happens if the
			// schedule is absent.
			this.schedule.Remove(_drs);															// Remove selected reference
			GC.Collect(); GC.WaitForPendingFinalizers();										// Collect old connection with parent unit
		}
		// Replaces a day record schedule.
		public void Replace(DayRecordSchedule _drsOld, DayRecordSchedule _drsNew)
		{
			// Replaces every occurrence by reference. Unlike Add, this does not check that the new
			// name is unique; Rename does not check either.
			for (int i = 0; i < this.schedule.Count; ++i)
				if(((DayRecordSchedule)schedule[i]) == _drsOld)										// Same handle found
					schedule[i] = (DayRecordSchedule)_drsNew;
		}
        // Renames a day record schedule.
		public void Rename(int _index, String _newName, DateTime _newDate, RECORD_ROTATION_TYPE _recordRotationType)
		{
			((DayRecordSchedule)schedule[_index]).Name = _newName;						// Change name
            ((DayRecordSchedule)schedule[_index]).Date = _newDate;						// Change date
            ((DayRecordSchedule)schedule[_index]).RecordRotationType = _recordRotationType;
		}
		// Gets the ArrayList with DayRecordSchedules.
		public ArrayList DRSArray()
		{
			// Returns the internal list itself, so changes to it change this schedule.
			return this.schedule;
		}
		// Gets a day record schedule from the ArrayList by its name or null if not found.
		public DayRecordSchedule DRS(String _name)
		{
			for (int i = 0; i < this.schedule.Count; ++i)											// Unique name
				if(String.Compare(((DayRecordSchedule)this.schedule[i]).Name, _name, false, CultureInfo.InvariantCulture) == 0)
					return (DayRecordSchedule)this.schedule[i];									// Same name found
			return null;																			// No schedule found
		}
		// Gets a day record schedule from the ArrayList by its index.
		public DayRecordSchedule DRS(int _index)
		{
			return (DayRecordSchedule)this.schedule[_index];
		}
		// Clears the schedule array for the channel.
		public void Clear()
		{
			this.schedule.Clear();
		}
		// Gets the number of schedules.
		public int Count()
		{
			return this.schedule.Count;
		}
		// Sets multiple work schedules for all day record schedules in the current ChannelAllDaysRecordSchedule.
		public void SetAllDayRecordSchedule(ArrayList _adrs)
		{
			// Pairs by index: _adrs[i] goes to the i-th day. _adrs must not hold more entries than
			// this list.
			for (int i = 0; i < _adrs.Count; ++i)
				((DayRecordSchedule)this.schedule[i]).SetScheduleIntervalType((DayScheduleIntervals)_adrs[i]);
		}
		// Gets all day record schedules in the current ChannelAllDaysRecordSchedule.
		public ArrayList GetAllDayRecordSchedule()
		{
			// Keeps list order, so the result can be passed back to SetAllDayRecordSchedule.
			ArrayList adrs = new ArrayList(this.schedule.Count);
			for (int i = 0; i < this.schedule.Count; ++i)
				adrs.Add(((DayRecordSchedule)this.schedule[i]).GetScheduleIntervalType());
			return adrs;
		}

		private ArrayList schedule = new ArrayList(0);
	}
}
