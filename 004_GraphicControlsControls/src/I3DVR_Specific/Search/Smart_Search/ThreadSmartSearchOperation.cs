using CPPWrapper;

namespace GraphicControls.Controls.PELBETRO_Specific.Search.Smart_Search
{
	#region Delegates, Enumerations
	internal delegate void ThreadSmartSearchEventDelegate( object sender, SetSmartSearchEventArgs e );
	#endregion


	#region Events & Event Delegates
	public delegate void ImageClickHandler( object sender, CurrentImageEventArg e );
	public delegate void SmartSearchChangedEventHandler( object sender, SmartSearchChangedEventArgs e );
	#endregion


	#region Enumerations

	public enum SMART_SEARCH_STATE				{ NONE = 0, STARTED, PAUSED, STOPPED, FINISHED, SMART_SEARCH_NONE = STOPPED, OFF = STOPPED };

	/// <summary>
	/// These are actions raised from the search side for the smart search control. NONE = 0 is the
	/// default value of an unset field.
	/// </summary>
	public enum SET_SMART_SEARCH_ACTION	{ NONE = 0,	SET_SEARCH_STATE,	SET_SEARCH_PROCESS,	ADD_RESULT,	SET_CAN_SELECT_RESULT,	RESPONSE_START_SMART_SEARCH,	SHOW_EXCEED_RESULT_ITEMS };

	/// <summary>
	/// These are requests coming from the control toward the search. They are separate from
	/// SET_SMART_SEARCH_ACTION, whose values overlap.
	/// </summary>
	public enum SMART_SEARCH_CHANGE_ACTION {
		NONE = 0, START, PAUSE, RESUME, STOP, VIEW_RESULT,
		// Read by the main window: the result list is wanted, or the search ends and playback resumes.
		GET_RESULT, STOP_TO_PLAY,
		// Names the main window uses for the same actions.
		SMART_SEARCH_STOP = STOP, STOP_SMART_SEARCH = STOP, STOP_SMART_SEARCH_FORM = STOP, FINISH = STOP,
		SNAPSHOT = VIEW_RESULT
	};
	#endregion


}
