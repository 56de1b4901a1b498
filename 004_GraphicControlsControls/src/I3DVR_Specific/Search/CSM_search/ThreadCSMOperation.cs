using System.Timers;

using CPPWrapper;

namespace GraphicControls.Controls.PELBETRO_Specific.Search.CSM_search
{
	#region Delegates, Enumerations
	internal delegate void ThreadCSMEventDelegate( object sender, ThreadCSMEventArgs e );
	internal delegate void ThreadCSMResultEventDelegate( object sender, ThreadCSMResultEventArgs e );
	#endregion


	#region Events & Event Delegates
	public delegate void SelectedCSMResultChangedEventHandler( object Sender, SelectedCSMResultChangedEventArgs e );
	#endregion


	#region Enumerations
	/// <summary>
	/// Both values are set explicitly, so a value stored or passed elsewhere as 0 or 1 keeps its
	/// meaning if members are reordered. A search by sensor or motion spans the channels of the
	/// views (BY_VIEW) and draws their union (MODE_UNION): those are its other spellings.
	/// </summary>
	public enum SEARCH_MODE {BY_CHANNEL = 0, BY_SENSOR_MOTION = 1, BY_VIEW = BY_SENSOR_MOTION, MODE_UNION = BY_SENSOR_MOTION, CHANNEL = BY_CHANNEL};

	/// <summary>
	/// The recorder message of the index search, sent as CS_MSG: the sensor and motion list of the
	/// chosen channels.
	/// </summary>
	public enum MSG {CS_MSG_SENSOR_LIST = (int)CS_MSG.CS_SEARCH_SENSOR_LIST_BY_CHANNEL};
	#endregion
}
