/*
 * Three menu bar styles, numbered implicitly: Plain 0, Gradient 1, ConvexConcave 2.
 */
using System.Drawing.Text;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using Microsoft.Win32;

namespace GraphicControls.Controls.MenuEX
{
	#region Enumeration
	public enum MenuBarStyle
	{
		Plain,
		Gradient,
		ConvexConcave,
	}
	#endregion
}
