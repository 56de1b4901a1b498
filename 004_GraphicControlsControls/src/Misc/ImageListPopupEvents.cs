/*
 * Declares the handler delegate for image list popup events.
 */
namespace GraphicControls.Controls.Misc
{
	#region Events and delegates
	public delegate void ImageListPopupEventHandler( object sender, ImageListPopupEventArgs e );
	#endregion
}
