/*
 * Resizes an image stored as packed 3-byte pixels into a newly allocated array, using
 * nearest-neighbour, bilinear or bicubic sampling. Each Apply call maps every destination pixel
 * back to a fractional source position through per-axis scale factors, then reads and weights the
 * nearby source pixels. The result replaces the Buffer array on every call. The property setters
 * clamp sizes to 1..5000, but the constructors store sizes as given.
 */
using System;
using System.Drawing.Imaging;

namespace GraphicControls.Controls.PELBETRO_Specific.Video_Display.ImageProcessing.Filters
{
	//
	// class: Resize
	//		Implements image resizing functionality
	//
	public class Resize : IFilter
	{
        #region Instance variables

        /// <summary>
        /// Zero means Apply uses the source dimension. Only the constructors can leave this at
        /// zero, because the setter clamps to at least 1.
        /// </summary>
        private int newWidth = 0;
        private int newHeight = 0;

		private InterpolationMethod method = InterpolationMethod.Bilinear;
        /// <summary>
        /// Replaced by a new array on each Apply, so a caller holding the previous Buffer keeps the
        /// old result.
        /// </summary>
        private byte[] result_buffer;

        #endregion

		#region Constructors

		public Resize()
		{
		}

		public Resize(int newWidth, int newHeight)
		{
			this.newWidth = newWidth;
			this.newHeight = newHeight;
		}

		public Resize(int newWidth, int newHeight, InterpolationMethod method)
		{
			this.newWidth = newWidth;
			this.newHeight = newHeight;
			this.method = method;
		}
		#endregion

        #region Public methods

        public int NewWidth
		{
			get { return newWidth; }
			// For example, 0 becomes 1 and 8000 becomes 5000.
			set { newWidth = Math.Max(1, Math.Min(5000, value)); }
		}

        public byte[] Buffer
        {
            get { return result_buffer; }
        }

		public int NewHeight
		{
			get { return newHeight; }
			set { newHeight = Math.Max(1, Math.Min(5000, value)); }
		}

		public InterpolationMethod Method
		{
			get { return method; }
			set { method = value; }
		}

		/// <summary>
		/// Reads width × height pixels of 3 bytes from the buffer (left untouched) and writes the
		/// resized image, NewWidth × NewHeight pixels of 3 bytes, into Buffer. A size still zero
		/// takes the source's.
		/// </summary>
		public unsafe void Apply( byte* RGBbuffer, int width, int height )
		{
			int dw = ( newWidth == 0 ) ? width : newWidth;
			int dh = ( newHeight == 0 ) ? height : newHeight;
			result_buffer = new byte[dw * dh * 3];
			// Destination-to-source scale: a 640-pixel source resized to 320 gives 2.0, so
			// destination x 10 samples source x 20.
			double xFactor = (double) width / dw;
			double yFactor = (double) height / dh;
			// Rows are assumed to be packed with no padding, width * 3 bytes each.
			int stride = width * 3;

			fixed ( byte* dst = result_buffer )
			{
				byte* pd = dst;
				for ( int y = 0; y < dh; y++ )
				{
					for ( int x = 0; x < dw; x++, pd += 3 )
					{
						switch ( method )
						{
							case InterpolationMethod.NearestNeighbor:
							{
								// Truncation takes the pixel at or above-left of the mapped point.
								// Since x < dw, x * xFactor < width, so the index stays in range.
								byte* ps = RGBbuffer + (int)( y * yFactor ) * stride + (int)( x * xFactor ) * 3;
								pd[0] = ps[0]; pd[1] = ps[1]; pd[2] = ps[2];
								break;
							}
							case InterpolationMethod.Bilinear:
							{
								double ox = x * xFactor;
								double oy = y * yFactor;
								int ox1 = (int) ox;
								int oy1 = (int) oy;
								// On the last column or row the right or lower neighbour would be
								// outside the image, so the same pixel is used twice.
								int ox2 = ( ox1 == width - 1 ) ? ox1 : ox1 + 1;
								int oy2 = ( oy1 == height - 1 ) ? oy1 : oy1 + 1;
								// For example, ox = 20.25 gives dx1 = 0.25 and dx2 = 0.75, so
								// column 20 weighs 0.75 and column 21 weighs 0.25.
								double dx1 = ox - ox1, dx2 = 1.0 - dx1;
								double dy1 = oy - oy1, dy2 = 1.0 - dy1;
								byte* p1 = RGBbuffer + oy1 * stride;
								byte* p2 = RGBbuffer + oy2 * stride;
								for ( int c = 0; c < 3; c++ )
								{
									// The four weights sum to 1, so the blend stays within 0..255
									// and the cast truncates the fraction.
									pd[c] = (byte)(
										dy2 * ( dx2 * p1[ox1 * 3 + c] + dx1 * p1[ox2 * 3 + c] ) +
										dy1 * ( dx2 * p2[ox1 * 3 + c] + dx1 * p2[ox2 * 3 + c] ) );
								}
								break;
							}
							default:
							{
								// Bicubic: 4 x 4 neighbours weighted by Interpolation.BiCubicKernel.
								double ox = x * xFactor - 0.5;
								double oy = y * yFactor - 0.5;
								// Floor rather than a cast, so a negative offset near the left or
								// top edge such as -0.5 goes to -1 instead of 0.
								int ox1 = (int) Math.Floor( ox );
								int oy1 = (int) Math.Floor( oy );
								double dx = ox - ox1;
								double dy = oy - oy1;
								double r = 0, g = 0, b = 0;
								// n and m run from -1 to 2, covering four rows and four columns
								// around (ox1, oy1). Indices outside the image are clamped to the
								// nearest edge row or column.
								for ( int n = -1; n < 3; n++ )
								{
									float k1 = Interpolation.BiCubicKernel( (float)( dy - n ) );
									int sy = Math.Max( 0, Math.Min( height - 1, oy1 + n ) );
									for ( int m = -1; m < 3; m++ )
									{
										float k2 = k1 * Interpolation.BiCubicKernel( (float)( m - dx ) );
										int sx = Math.Max( 0, Math.Min( width - 1, ox1 + m ) );
										byte* ps = RGBbuffer + sy * stride + sx * 3;
										b += k2 * ps[0];
										g += k2 * ps[1];
										r += k2 * ps[2];
									}
								}
								// The weighted sum is clamped into 0..255 before the cast so that
								// values outside the byte range do not wrap.
								pd[0] = (byte) Math.Max( 0, Math.Min( 255, b ) );
								pd[1] = (byte) Math.Max( 0, Math.Min( 255, g ) );
								pd[2] = (byte) Math.Max( 0, Math.Min( 255, r ) );
								break;
							}
						}
					}
				}
			}
		}

		#endregion
	}
}
