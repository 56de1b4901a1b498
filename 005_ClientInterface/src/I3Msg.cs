using GraphicControls.Controls.PELBETRO_Specific.Main_Form;

namespace clientinterface
{
	/// <summary>
	/// The interface's own message numbers, which it raises as MAIN_FORM_ACTIONs through
	/// SetMainForm; each has the value of the action that handles it.
	/// </summary>
	internal enum I3Msg : int
	{
		/// <summary>
		/// Setup mode asked for with no recorder connected: the offline setup dialog.
		/// </summary>
		_MSG__ON_SETUP_DIALOG = (int)MAIN_FORM_ACTION.SHOW_NO_CONNECTION_OFFLINE_SETUP,
	}
}
