/*
 * Two filter contracts that change an RGB buffer in place through a pointer, so callers need an
 * unsafe context.
 */
namespace GraphicControls.Controls.PELBETRO_Specific.Video_Display.ImageProcessing.Filters
{
	#region Interfaces
	public interface IFilter
	{
		unsafe void Apply( byte* RGBbuffer, int width, int height );
	}

	public interface IFilter_Convolution
	{
		unsafe void Apply( byte* RGBbuffer, int width, int height, int[,] filter );
	}
	#endregion
}
