/*
 * Numbers the four input fields of the e-mail setup; each has a second FOCUS_CONTROL_ spelling
 * with the same value.
 */
using System.Windows.Forms;
using System.Resources;

using CSEnvironment;

namespace GraphicControls.Controls.PELBETRO_Specific.EMail_Setup {
	#region Enums

	public enum FOCUS_CONTROL : int {
		FOCUS_TOEMAIL = 0,
		FOCUS_FROMEMAIL,
		FOCUS_IP,
		FOCUS_PORT,

		FOCUS_CONTROL_TO_EMAIL = FOCUS_TOEMAIL,
		FOCUS_CONTROL_FROM_EMAIL = FOCUS_FROMEMAIL,
		FOCUS_CONTROL_IP = FOCUS_IP,
		FOCUS_CONTROL_PORT = FOCUS_PORT,
	}

	#endregion


}
