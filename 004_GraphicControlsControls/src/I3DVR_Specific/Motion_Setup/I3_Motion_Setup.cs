/*
 * Holds the motion setup actions, the handler for setup changes and the thread call that returns a
 * Hashtable.
 */
namespace GraphicControls.Controls.PELBETRO_Specific.Motion_Setup {
	using System.Collections;
	using System.Windows.Forms;
	using CSEnvironment;
	using CPPWrapper;

	/// <summary>
	/// Uses the same 0 to 3 numbering as MOTIONDETECT_SETUP_ACTION.
	/// </summary>
	public enum MOTION_SETUP_ACTION : int {
		ADD_SERVER = 0,
		SET_MOTION_RECTS,
		GET_MOTION_RECTS,
		CLEAR_MOTION_RECTS,
	}

	#region Event delegates

	public delegate void MotionSetupChangedEventHandler( object Sender, MotionSetupChangedEventArgs e );

	internal delegate Hashtable ThreadMotionSetupEventDelegate( object sender, ThreadMotionSetupEventArgs e );
	
	#endregion
}
