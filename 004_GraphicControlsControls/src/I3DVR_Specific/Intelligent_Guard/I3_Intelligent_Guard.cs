/*
 * Names the motion-detect setup actions and the delegates through which the guard setup passes
 * channel events and asks for Hashtable data.
 */
namespace GraphicControls.Controls.PELBETRO_Specific.Intelligent_Guard {
	using System.Collections;
	using System.Windows.Forms;
	using CSEnvironment;
	using CPPWrapper;

	/// <summary>
	/// Values 0 to 3 match MOTION_SETUP_ACTION in Motion_Setup; SHOW_DIALOG (4) has no counterpart
	/// there.
	/// </summary>
	public enum MOTIONDETECT_SETUP_ACTION : int {
		ADD_SERVER = 0,
		SET_MOTIONDETECT_RECTS,
		GET_MOTIONDETECT_RECTS,
		CLEAR_MOTIONDETECT_RECTS,

		SHOW_DIALOG,
	}

	#region Event delegates

	public delegate void ChannelEventHandler( object sender, ChannelEventArgs e );

	internal delegate Hashtable ThreadIntelliGuardAlarmEventDelegate( object sender, ThreadIntelliGuardAlarmEventArgs e );
	internal delegate Hashtable ThreadIntelliGuardEventDelegate( object sender, ThreadIntelliGuardEventArgs e );
	#endregion

}
