/*
 * Applies a square integer kernel to a packed 3-bytes-per-pixel buffer in place. Each output pixel
 * is the weighted sum of its in-bounds neighbours divided by the sum of the weights used, then
 * clamped to 0..255.
 */
using System;

using System.Security;

namespace GraphicControls.Controls.PELBETRO_Specific.Video_Display.ImageProcessing.Filters
{
	public class Correlation : IFilter_Convolution
	{
		protected int size;
		public Correlation()
		{
		}
      
		public unsafe void Apply( byte * RGBbuffer, int width, int height,int[,] fiter)        
		{
			int[,] filterout=fiter;
			int s=filterout.GetLength(0);
			if (s != filterout.GetLength(1))
			{
				throw new ArgumentException();
			}
			// The kernel side must be odd and between 3 and 25 so that it has a centre; 4 or 27
			// throw.
			if( s < 3 || s>25 || s % 2 == 0 )
			{
				throw new ArgumentException();
			}

			size=s;
			int i, j, i1, y1, x, y, r, g, b, m;
			int k;
			int halfSize = size >> 1;
			int N = width * height * 3;
			byte[] src = new byte [N + 64];
			byte[] dst = new byte [N + 64];

			fixed (byte* _src = &src[0])
			{fixed (byte* _dst = &dst[0])
			 {
				 Win32.memcpy (_src, RGBbuffer, N);

				 byte* ps = _src;
				 byte* pd = _dst;

				 int stride = 3 * width;
				 
				 Win32.memcpy (ps, RGBbuffer, N);

				 byte* psrc;

				 for( y = 0; y < height; y++ )
				 {
					 for( x = 0; x < width; x++ )
					 {
						 b = g = r = m = 0;

						 for( i = 0; i < size; ++i )	
						 {
							 j = i - halfSize;
							 y1 = y + j ;

							 if (y1 < 0) continue;
							 // Rows only increase from here, so once one falls below the image,
							 // the rest do too.
							 if (y1 >= height) break;

							 for( j = 0; j < size; ++j )	
							 {
								 i1 = j - halfSize;
								 y1 = x + i1 ;

								 if (y1 < 0 || y1 >= width) continue;
							
								 k = filterout[i , j ];
								 psrc = ps + (stride * (i - halfSize)) + 3 * (j - halfSize);

								 m += k;
								 r += k * *(psrc + 2);
								 g += k * *(psrc + 1);
								 b += k * *(psrc);
							 }
						 }

						 // With an all-ones 3x3 kernel, a corner pixel gets m = 4 and averages its
						 // four in-bounds neighbours; a zero sum leaves the totals undivided.
						 if (m != 0)
						 {
							 r /= m;
							 g /= m;
							 b /= m;
						 }

						 *(pd + 2) =  (byte)((r <= 255) ? ((r < 0) ? 0 : (byte)(r)) : 255); 
						 *(pd + 1) =  (byte)((g <= 255) ? ((g < 0) ? 0 : (byte)(g)) : 255); 
						 *(pd + 0) =  (byte)((b <= 255) ? ((b < 0) ? 0 : (byte)(b)) : 255); 
            
						 ps += 3;
						 pd += 3;
					 }
				 }

				 Win32.memcpy (RGBbuffer, _dst, N);
			 }
			}
		}

	}
}
