/*
 * Declares one time change action, with NONE as 0 and COUNT as 2, and its thread delegate.
 */
using System.ComponentModel.Design;
using System.Windows.Forms;

namespace GraphicControls.Controls.Misc
{
	#region Enumerations
	public enum TIME_CHANGE_ACTION { NONE = 0, TIME_CHANGED, COUNT };
	#endregion

	#region Events and delegates
	public delegate void TimeChangeHandlerEventDelegate( object sender, TimeChangeHandlerEventArgs e );
	#endregion
}
