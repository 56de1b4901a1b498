/*
 * Three resampling methods. NearestNeighbor is 0, the default.
 */
namespace GraphicControls.Controls.PELBETRO_Specific.Video_Display.ImageProcessing
{
	#region ENUMERATIONS
	public enum InterpolationMethod	{ NearestNeighbor = 0, Bilinear, Bicubic };
	#endregion
}
