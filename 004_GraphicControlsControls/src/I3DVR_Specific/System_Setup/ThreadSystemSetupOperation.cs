/*
 * Declares the system setup delegate and the action codes that its handler switches on.
 */
using System.Windows.Forms;
using CPPWrapper;
using GraphicControls.Controls.PELBETRO_Specific.VisionCount_Setup;

namespace GraphicControls.Controls.PELBETRO_Specific.System_Setup
{
	#region Delegates, Enumerations
	public delegate void ThreadSystemSetupEventDelegate( object sender, ThreadSystemSetupEventArgs e );
	#endregion


	#region ENUMERATIONS
	public enum SYSTEM_SETUP_ACTION {	NONE = 0, SET_RESTART, SET_LANGUAGE, SET_WATERMARK, SET_PTZ_WATCHDOG, SET_JKC,
		ADD_PORT, CLEAR_ALL_PORTS, SET_VIDEOLOSSALARM, SET_CLOCKFORMAT, SET_TIME_SYNC, EXPORT_SETTING, IMPORT_SETTING, GET_SYSTEM_TIME,
		SET_SYSTEM_TIME, SET_SYSTEM_TIME_RESPONSE, SHOW_MESSAGE_BOX, SHOW_DIALOG, SET_IO_PORT, COUNT,
		/// <summary>
		/// SYNCHRONIZE_CLOCK comes after COUNT (19), so it is 20, and a loop or array bounded by
		/// COUNT leaves it out.
		/// </summary>
		SYNCHRONIZE_CLOCK,
		SET_TIME = SET_SYSTEM_TIME, END_SET_TIME = SET_SYSTEM_TIME_RESPONSE};
	#endregion
}
