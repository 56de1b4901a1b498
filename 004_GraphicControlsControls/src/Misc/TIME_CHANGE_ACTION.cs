using System.ComponentModel.Design;
using System.Windows.Forms;

namespace GraphicControls.Controls.Misc
{
	#region Enumerations
	public enum TIME_CHANGE_ACTION { NONE = 0, TIME_CHANGED, COUNT };
	#endregion
}
