/*
 * Holds the codes for the year, month and day log tree and the actions that fill it and the day's
 * list.
 */
namespace GraphicControls.Controls.PELBETRO_Specific.Log_View {
	using System.Windows.Forms;

	using Resources;
	using CPPWrapper;
	using CSEnvironment;

	/// <summary>
	/// Levels run 1 to 3 from year down to day, and COUNT is 4, one past DAY.
	/// </summary>
	public enum LOG_NODE_TYPE : int {
		VOID = 0,
		YEAR,
		MONTH,
		DAY,
		COUNT,
	}

	public enum LOG_VIEW_ACTION : int {
		NONE = 0,
		ADD_LOG_TREE_NODES,
		CLEAR_LOG_TREE,
		LOG_TREE_BEGIN_UPDATE,
		LOG_TREE_END_UPDATE,

		ADD_DAY_LOG_LIST_ITEMS,
		CLEAR_DAY_LOG_LIST,
		SELECT_DAY_LOG,

		DAY_SELECTION_CHANGED,

		COUNT,
	}

	#region Event delegates
	public delegate void ThreadLogViewEventDelegate( object sender, ThreadLogViewEventArgs e );
	#endregion
}
