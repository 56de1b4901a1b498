/*
 * Declares only the delegate for date change events, which takes DateChangedEventArgs.
 */
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Resources;


namespace GraphicControls.Controls.Misc
{
	#region Delegates , Events , Constants and Enumerations
	public delegate void DateChangedEventHandler( object Sender , DateChangedEventArgs e );
	#endregion
}
