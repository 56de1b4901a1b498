using GraphicControls.Controls.PELBETRO_Specific.Video_Display.ImageProcessing;
using GraphicControls.Controls.PELBETRO_Specific.Video_Display.ImageProcessing.Filters;
using Xunit;

namespace Tests
{
	public class DisplayTests
	{
		/// <summary>3 bytes a pixel, all channels of a pixel equal; returns channel 0 of each pixel.</summary>
		private static unsafe byte[] Run(byte[] grey, int w, int h, System.Action<System.IntPtr> apply)
		{
			byte[] rgb = new byte[w * h * 3];
			for (int i = 0; i < grey.Length; i++)
				rgb[3 * i] = rgb[3 * i + 1] = rgb[3 * i + 2] = grey[i];
			fixed (byte* p = rgb)
				apply((System.IntPtr)p);
			byte[] r = new byte[w * h];
			for (int i = 0; i < r.Length; i++)
				r[i] = rgb[3 * i];
			return r;
		}

		[Fact]
		public unsafe void ImageFiltersChangeAKnownPixelAsNamed()
		{
			byte[] spike = { 0, 0, 0, 0, 90, 0, 0, 0, 0 };

			// brighter by 0.2 of full scale, clamped at white
			Assert.Equal(new byte[] { 151, 255 }, Run(new byte[] { 100, 250 }, 2, 1,
				p => new BrightnessCorrection { AdjustValue = 0.2f }.Apply((byte*)p, 2, 1)));
			// contrast x2 around mid-grey
			Assert.Equal(new byte[] { 72, 255, 0 }, Run(new byte[] { 100, 200, 20 }, 3, 1,
				p => new ContrastCorrection { Factor = 2 }.Apply((byte*)p, 3, 1)));
			// gamma 2 lightens the mid-tones, keeps black and white
			Assert.Equal(new byte[] { 0, 128, 255 }, Run(new byte[] { 0, 64, 255 }, 3, 1,
				p => new GammaCorrection { Gamma = 2 }.Apply((byte*)p, 3, 1)));
			// mean of the 3x3 neighbourhood; a corner averages its 4 pixels
			byte[] mean = Run(spike, 3, 3, p => new Mean().Apply((byte*)p, 3, 3, 1));
			Assert.Equal(10, mean[4]);
			Assert.Equal(22, mean[0]);
			// smoothing (plus kernel 1,3,1) lowers the spike, sharpening raises it
			Assert.Equal(38, Run(spike, 3, 3, p => new Mooth().Apply((byte*)p, 3, 3, 1))[4]);
			Assert.Equal(255, Run(spike, 3, 3, p => new Sharpen().Apply((byte*)p, 3, 3, 3))[4]);
			// a quarter turn counter-clockwise takes the right-middle pixel to the top-middle
			byte[] rot = Run(new byte[] { 0, 0, 0, 0, 0, 200, 0, 0, 0 }, 3, 3,
				p => new Rotate { Angle = 90, KeepSize = true }.Apply((byte*)p, 3, 3));
			Assert.Equal(new byte[] { 0, 200, 0, 0, 0, 0, 0, 0, 0 }, rot);
			// deskew shifts the top row right and the bottom row left, the middle row stays
			byte[] skew = Run(new byte[] { 1, 2, 3, 4, 5, 6, 7, 8, 9 }, 3, 3,
				p => new Deskew { Angle = 45 }.Apply((byte*)p, 3, 3));
			Assert.Equal(new byte[] { 0, 1, 2, 4, 5, 6, 8, 9, 0 }, skew);
			// resize doubles the width into Buffer, the source stays as it was
			Resize resize = new Resize(4, 1, InterpolationMethod.NearestNeighbor);
			Assert.Equal(new byte[] { 10, 20 }, Run(new byte[] { 10, 20 }, 2, 1, p => resize.Apply((byte*)p, 2, 1)));
			Assert.Equal(new byte[] { 10, 10, 10, 10, 10, 10, 20, 20, 20, 20, 20, 20 }, resize.Buffer);
		}
	}
}
