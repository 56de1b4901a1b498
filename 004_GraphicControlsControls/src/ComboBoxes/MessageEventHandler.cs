using System.Windows.Forms;

namespace GraphicControls.Controls.ComboBoxes
{
	#region Delegates
	/// <summary>
	/// Lets a combo box pass a window message to its open popup. Returns true when the message was
	/// taken and the combo box must not process it itself.
	/// </summary>
	public delegate bool MessageEventHandler( object sender, ref Message m );
	#endregion
}
