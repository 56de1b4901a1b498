/*
 * Holds internal codes for filling and clearing the CSM search's channel, sensor, motion and
 * result lists, and the public handler for a checked change.
 */
namespace GraphicControls.Controls.PELBETRO_Specific.Search.CSM_search {
	using System.Windows.Forms;
	using CSEnvironment;
	using CPPWrapper;

	internal enum CSM_ACTION : int {
		NONE = 0,
		ADD_CHANNELS,
		ADD_SENSORS,
		ADD_MOTIONS,
		ADD_SENSORS_TO_SERVER,
		ADD_MOTIONS_TO_SERVER,
		CLEAR_CHANNELS,
		CLEAR_SENSORS_MOTIONS,
		CLEAR_ALL,
		ENABLED,
		COUNT,
	}

	internal enum CSM_RESULT_ACTION : int {
		NONE = 0,
		ADD_ITEMS,
		FINISH_ADD_ITEMS,
		CLEAR_ALL_ITEMS,
		DISABLE,
		COUNT,
	}
	#region delegates

	public delegate void CSMCheckedEventHandler( object Sender, CSMCheckedEventArgs e );
	#endregion

}
