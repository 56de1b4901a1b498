using System;
using System.Windows.Forms;
using CPPWrapper;
using GraphicControls.Controls.PELBETRO_Specific.MineNia_Setup;

namespace GraphicControls.Controls.PELBETRO_Specific.VisionCount_Setup
{
	#region EVENTS AND DELEGATES

	public delegate void QTimeCheckChangedEventHandler(object sender, System.EventArgs e);
	public delegate void ThreadDriveThruStatisticEventDelegate(object sender, ThreadStatisticDriveThruEventArgs e);
	public delegate GeneralQTimeInfor ThreadStatisticEventDelegate(object sender, ThreadStatisticEventArgs e);
	public delegate TrackingViewItem ThreadTrackingViewItemEventDelegate(object sender, ThreadTrackingViewItemEventArgs e);
	#endregion


	#region ENUMERATIONS
	/// <summary>
	/// These are the same members, in the same order, as MineNia_Setup.SOLBENEX_OPERATION, so the two
	/// can be cast between.
	/// </summary>
	public enum VSC_OPERATION { GET_TRACKER_HASHTEABLE, SET_TRACKER_HASHTEABLE, GET_COMMON_HASHTABLE, SET_COMMON_HASHTABLE}
	#endregion
}
