/*
 * Declares the delegates and action codes for camera, sensor and control buttons, including a
 * delegate that takes an array of setup arguments in one call.
 */
using System.Windows.Forms;
using CSEnvironment;
using CPPWrapper;

namespace GraphicControls.Controls.Misc
{
	#region Delegates, Enumerations
	public delegate void CSCOperationChangedEventHandler( object Sender, CSCOperationChangedEventArgs e );
	public delegate void ThreadCSCEventDelegate ( object sender, ThreadCSCEventArgs e );
	public delegate void ThreadCSCControlSetupEventDelegate( object sender, ThreadCSCControlSetupEventArgs[] e );
	#endregion


	#region ENUMERATIONS
	/// <summary>
	/// NONE is last, at 5, so default(CSC_ACTION) is CAMERA_BTN, not NONE.
	/// </summary>
	public enum CSC_ACTION  { CAMERA_BTN = 0, SENSOR_BTN, CONTROL_BTN, CONTROL_OUT_FROM_OTHERTHREAD, ALL_BTN, NONE };
	public enum CSC_OPERATION { VISIBLE = 0  };
	#endregion
}
