/*
 * Holds the action codes for the login and remote password forms and the login form's thread
 * handler.
 */
namespace GraphicControls.Controls.PELBETRO_Specific.Login_Form {
	using System.Windows.Forms;

	using CSEnvironment;
	using CPPWrapper;

	#region Enums

	public enum LOGIN_FORM_ACTION : int {
		NONE = 0,
		SHOW,
		SHOW_DIALOG,
		HIDE,
		ACTIVATE,
		LOGIN,
		WRONG_LOGIN,
		CLOSE,
		COUNT,
	}

	/// <summary>
	/// Shares NONE through ACTIVATE (0 to 4) with LOGIN_FORM_ACTION; the codes differ from 5 on,
	/// and COUNT is 8 in both.
	/// </summary>
	internal enum REMOTEPASSWORD_FORM_ACTION : int {
		NONE = 0,
		SHOW,
		SHOW_DIALOG,
		HIDE,
		ACTIVATE,
		SAVE_PASSWORD,
		CHECK_PASSWORD,
		CLOSE,
		COUNT,
	}

	#endregion

	#region Event delegates

	public delegate void ThreadLoginFormEventDelegate( object sender, ThreadLoginFormEventArgs e );

	#endregion
}
