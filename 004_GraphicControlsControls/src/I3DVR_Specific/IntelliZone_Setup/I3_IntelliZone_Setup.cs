/*
 * Lists the IntelliZone setup's field codes, its table operations and the motion-tracking
 * operations. It also declares the handlers for channel changes and for thread calls, three of
 * which return a Hashtable or a tracking setting to the caller.
 */
namespace GraphicControls.Controls.PELBETRO_Specific.IntelliZone_Setup {
	using System.Collections;
	using System.Windows.Forms;
	using CSEnvironment;
	using CPPWrapper;

	public enum IZ_ACTION : int {
		ENABLE_INTELLIZONE = 0,
		CURRENT_CHANNEL,
		START_POSITION,

		DZ_AREA_NAME,
		DZ_GOTO_PRESET,
		DZ_PERCENT_CHANGE,
		DZ_BLOCK_COUNT,
		DZ_DWELL_TIME,
		DZ_CONTROL_OUTPUT,

		ASSOCIATED_CHANNEL,
		ASSOCIATED_PRESET,

		ACTIVETIME_START,
		ACTIVETIME_END,

		ADJUSTVALUE_SENSITIVITY,
		ADJUSTVALUT_REFRESH,
	}

	public enum IZ_OPERATION : int {
		GET_TRACKER_HASHTEABLE = 0,
		SET_TRACKER_HASHTEABLE,
	}

	/// <summary>
	/// Operations for Motion Tracking
	/// </summary>
	public enum MT_OPERATON : int {
		GET_MOTION_TRACKING_LIST = 0,
		SET_MOTION_TRACKING_LIST
	}

	#region Event delegates

	public delegate void ChannelChangedEventHandler( object sender, ChannelChangedEventArgs e );
	/// <summary>
	/// This ChannelEventHandler takes an array of ChannelIZSetup, while the one in
	/// Intelligent_Guard takes ChannelEventArgs, so code that imports both namespaces must qualify
	/// the name.
	/// </summary>
	public delegate void ChannelEventHandler( object sender, ChannelIZSetup[] e );

	internal delegate Hashtable ThreadIZBlockEventDelegate( object sender, ThreadIZBlockEventArgs e );
	public delegate Hashtable ThreadIZEventDelegate( object sender, ThreadIZEventArgs e );
	internal delegate void ThreadIZReadyFlagDelegate( object sender, ThreadIZReadyFlagEventArgs e );

	public delegate MotionTrackingSetting ThreadMotionTrackingEventDelegate( object sender, ThreadMotionTrackingEventArgs e );

	#endregion
}
