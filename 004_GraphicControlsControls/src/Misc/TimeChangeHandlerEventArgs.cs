using System;

using CSEnvironment;

namespace GraphicControls.Controls.Misc
{
	/// <summary>
	/// Event data of the TimeChangeHandler Changed event
	/// </summary>
	public class TimeChangeHandlerEventArgs : System.EventArgs
	{
		#region CLASS MEMBERS
		private TIME_CHANGE_ACTION action;
		private bool isNowDLSavingTime;
		private bool dayLightChange;
		private int dayLightDeltaInSeconds;
		/// <summary>
		/// Both dates default to ENV_CONSTS.UTC_START_DATE, which is also the zero point of the
		/// second counts below.
		/// </summary>
		private DateTime dayLightStart = ENV_CONSTS.UTC_START_DATE;
		private DateTime dayLightEnd = ENV_CONSTS.UTC_START_DATE;
		#endregion
		public TimeChangeHandlerEventArgs(TIME_CHANGE_ACTION _action, bool _isNowDLSavingTime, bool _dayLightChange, Int32 _dayLightDeltaInSeconds, DateTime _dayLightStart, DateTime _dayLightEnd)
		{
			this.action = _action;
			this.isNowDLSavingTime = _isNowDLSavingTime;
			this.dayLightChange = _dayLightChange;
			this.dayLightDeltaInSeconds = _dayLightDeltaInSeconds;
			this.dayLightStart = _dayLightStart;
			this.dayLightEnd = _dayLightEnd;
		}

		#region CLASS PROPERTIES
		/// <value>
		/// The property Action returns the TimeChangeHandler action
		/// </value>
		public TIME_CHANGE_ACTION Action 
		{ 
			get { return action; }
		}

		/// <value>
		/// The property IsNowDLSavingTime returns the IsNowDLSavingTime value
		/// </value>
		public bool IsNowDLSavingTime 
		{ 
			get { return isNowDLSavingTime; }
		}

		/// <value>
		/// The property DayLightChange returns the DayLightChange value
		/// </value>
		public bool DayLightChange 
		{ 
			get { return dayLightChange; }
		}

		/// <value>
		/// The property DaylightDeltaInSeconds returns the detected delta value for possible time changes
		/// </value>
		public Int32 DayLightDeltaInSeconds 
		{ 
			get { return dayLightDeltaInSeconds; }
		}
		
		/// <value>
		/// The property DayLightStartInUtcSeconds returns the changed start time in utc seconds
		/// </value>
		public Double DayLightStartInUtcSeconds 
		{ 
			// DaylightTime dates are local, so they are converted to UTC before the offset from
			// ENV_CONSTS.UTC_START_DATE is taken.
			get { return dayLightStart.ToUniversalTime().Subtract(ENV_CONSTS.UTC_START_DATE).TotalSeconds; }
		}	
		
		/// <value>
		/// The property DayLightEndInUtcSeconds returns the changed end time in utc seconds
		/// </value>
		public Double DayLightEndInUtcSeconds 
		{ 
			get { return dayLightEnd.ToUniversalTime().Subtract(ENV_CONSTS.UTC_START_DATE).TotalSeconds; }
		}
		#endregion
	}
}
