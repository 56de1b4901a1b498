/*
 * Declares the sensor activation delegate and action codes. SET_WAITTIME is 0, so it is the
 * default value.
 */
using System.Windows.Forms;
using CPPWrapper;

namespace GraphicControls.Controls.PELBETRO_Specific.System_Setup
{
	#region Delegates, Enumerations
	internal delegate void ThreadActivateSensorEventDelegate( object sender, ThreadActivateSensorEventArgs e );
	#endregion


	#region ENUMERATIONS
	internal enum ACTIVATESENSOR_ACTION {	SET_WAITTIME, SET_ACTIVATESENSOR, SHOW, CLOSE};
	#endregion
}
