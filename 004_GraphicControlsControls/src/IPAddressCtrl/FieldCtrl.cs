using System.Windows.Forms;

namespace GraphicControls.Controls.IPAddressCtrl
{
	#region DELEGATES
	/// <summary>
	/// This is raised by a field so that focus moves to the next field.
	/// </summary>
	internal delegate void CedeFocusHandler(FieldCtrl bc);
	#endregion
}
