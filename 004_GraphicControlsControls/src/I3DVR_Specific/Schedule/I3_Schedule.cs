/*
 * Holds the recording schedule's types: rotation kinds, the selected-time action, setup actions,
 * one day's named intervals, and a single interval's span and record type, with their handlers.
 */
namespace GraphicControls.Controls.PELBETRO_Specific.Schedule {
	using System.Collections;
	using System.Windows.Forms;

	using Resources;
	using CSEnvironment;
	using CPPWrapper;

	#region Enums

	public enum RECORD_ROTATION_TYPE : int {
		NONE = 0,
		YEARLY,
		MONTHLY,
		COUNT,
	}

	public enum SCHEDULE_ACTION : int {
		NONE = 0,
		SELECTED_TIME_CHANGED,
		COUNT,
	}

	internal enum SCHEDULE_SETUP_ACTION : int {
		NONE = 0,
		SET_SCHEDULE,
		GET_SCHEDULE,
		CLEAN_SCHEDULES,
		RESET_CONTROLS,
		COUNT,
	}

	#endregion

	#region Structures

	/// <summary>
	/// A default struct leaves Intervals null, so the ArrayList must be created before anything is
	/// added to it.
	/// </summary>
	public struct DayScheduleIntervals {
		public string Name;
		public int Time;
		public RECORD_ROTATION_TYPE RotationType;
		public ArrayList Intervals;
	}

	public struct ScheduleTimeInterval {
		public int Begin;
		public int End;
		public int RecordType;
	}

	#endregion

	#region Delegates

	public delegate void ThreadScheduleEventDelegate( object sender, ThreadScheduleEventArgs e );
	internal delegate ArrayList ThreadScheduleSetupEventDelegate( object sender, ThreadScheduleSetupEventArgs e );

	#endregion
}
