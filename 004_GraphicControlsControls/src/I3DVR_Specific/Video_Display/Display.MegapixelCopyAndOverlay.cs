/*
 * Converts YUV422 video frames between sizes with raw pointer loops, and manages the DirectDraw
 * overlay surface the frames are shown on. Every copy routine takes a destination and source
 * pointer, two rectangles and two row pitches, and walks the rows with the same pattern: start
 * offsets, then a per-row step of pitch minus the bytes already consumed. CopyMegaPixelToMaxScreen
 * picks a routine from the exact source size, and these routines build on Combine2YUVGroup,
 * Combine3YUVGroup and CHOP. The overlay methods move work onto the UI thread through
 * SetDisplayDelegate when needed, and share ddWrapper, ddVars, bltMethod and the timers with the
 * rest of the partial class.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using GraphicControls.Controls.PELBETRO_Specific.Parent;
using GraphicControls.Controls.PELBETRO_Specific.Globalization_Interface;
using GraphicControls.Controls.PELBETRO_Specific.Video_Display;

using CSEnvironment;
using DirectDrawWrapper;
using System.Windows.Forms.Design;
using System.ComponentModel.Design;

using System.Runtime.InteropServices;
using System.Drawing.Imaging;
using Resources;

namespace GraphicControls.Controls.PELBETRO_Specific.Video_Display
{
	/// <summary>
	/// Displays images
	/// </summary>
	public partial class Display : ParentUserControl, GlobalizationInterface
	{
		/// <summary>
		/// This method copies the current image of a video data packet into the buffer at double width and double height
		/// _dest is the place to store the image
		/// _src shows where the current image is, _destRect is a rectangle in the buffer where fill the image
		/// _srcRect specifies the source rectangle from the current image
		/// _destPitch is the bytes between two rows in the destination (_dest)
		/// _srcPitch is the bytes between two rows in the source (_src)
		/// </summary>
		internal unsafe static void Copy2DoubleSize(byte* _dest, byte* _src, Rectangle _destRect, Rectangle _srcRect, int _destPitch, int _srcPitch)
		{
			// Each pixel takes 2 bytes in YUV422, so Left is doubled to get a byte offset; the
			// source Top is not applied, so _src must already point at the first source row.
			byte* __src = _src + (_srcRect.Left << 1); // 0
			// The destination row wraps at half of screenSize.Height: if that height were 960, a
			// Top of 600 would start at row 600 % 480 = 120.
			byte* __dest= _dest + (_destRect.Top % (screenSize.Height/2)) * _destPitch; // 4

			int destHeight = _destRect.Height;// 5
			int destWidth = _destRect.Width; // 6
			int destPitch = _destPitch; // 7
			int srcHeight = _srcRect.Height; // 8
			int srcWidth = _srcRect.Width; // 9
			int srcPitch = _srcPitch; // 10

			// Bytes per row actually walked (2 per pixel); these are subtracted from the pitch so
			// each row step lands at the start of the next row, whatever padding the pitch holds.
			int residualOfSrc = (_srcRect.Width << 1); //11
			int residualOfDest = (_destRect.Width << 1); // 12

			// In YUV422, in order to show 2 pixels, 4 bytes are enough: a00=Y0, a01=U0, a10=Y1, a11=V0.
			// The Y bytes are interpolated horizontally and vertically, the U and V bytes are repeated.
			byte n_a00, n_a01, n_a10, n_a11, n_a20, n_a21, n_a30, n_a31, n_a40;
			byte n_b00, n_b10, n_b20, n_b30, n_b40;
			byte n_h0, n_h1, n_h2, n_h3, n_h4, n_v0, n_v1, n_v2, n_v3, n_c0, n_c1, n_c2, n_c3;

			// Each pass of the inner loop reads 4 source pixels (8 bytes) and writes 8 pixels on
			// each of two destination rows, so the destination is filled as a 2x2 enlargement.
			for(int y = 0; y < srcHeight; y++)
			{
				for(int x = 0; x < srcWidth; x+=4)
				{
					// Y values sit at the even offsets 0, 2, 4, 6 and chroma at the odd offsets 1,
					// 3, 5, 7.
					n_a00 = *(__src+0);
					n_a01 = *(__src+1);
					n_a10 = *(__src+2);
					n_a11 = *(__src+3);
					n_a20 = *(__src+4);
					n_a21 = *(__src+5);
					n_a30 = *(__src+6);
					n_a31 = *(__src+7);

					/* for residue */
					n_a40 = *(__src + 6 + ((x+4 >= srcWidth)?0:2)); // the last Y of a row is used again, to avoid reading past the last 4 columns of data

					// Y values of the row below; on the last source row the same row is read, so
					// each vertical average equals the pixel itself.
					n_b00 = *(__src+ ((y+1 >= srcHeight)?0:srcPitch)); 
					n_b10 = *(__src + 2 + ((y+1 >= srcHeight)?0:srcPitch));
					n_b20 = *(__src + 4 + ((y+1 >= srcHeight)?0:srcPitch));
					n_b30 = *(__src + 6 + ((y+1 >= srcHeight)?0:srcPitch));
					n_b40 = *(__src + 6 + ((x+4 >= srcWidth)?0:2) + ((y+1 >= srcHeight)?0:srcPitch));

					// Horizontal averages fill the new pixels between two source pixels on the
					// first output row.
					n_h0 = (byte)((n_a00+n_a10) >> 1);
					n_h1 = (byte)((n_a10+n_a20) >> 1);
					n_h2 = (byte)((n_a20+n_a30) >> 1);
					n_h3 = (byte)((n_a30+n_a40) >> 1);

					// Vertical averages become the Y values of the second output row, halfway
					// towards the source row below.
					n_v0 = (byte)((n_a00+n_b00) >> 1);
					n_v1 = (byte)((n_a10+n_b10) >> 1);
					n_v2 = (byte)((n_a20+n_b20) >> 1);
					n_v3 = (byte)((n_a30+n_b30) >> 1);
					n_h4 = (byte)((n_b30+n_b40) >> 1);

					// n_c0 to n_c2 average two vertical averages, i.e. four source Y values; n_c3
					// instead mixes n_v3 with n_h4, the horizontal average of the row below.
					n_c0 = (byte)((n_v0+n_v1) >> 1);
					n_c1 = (byte)((n_v1+n_v2) >> 1);
					n_c2 = (byte)((n_v2+n_v3) >> 1);
					n_c3 = (byte)((n_v3+n_h4) >> 1);

					*__dest = n_a00;
					*(__dest+1) = n_a01;
					*(__dest+2) = n_h0;
					*(__dest+3) = n_a11;

                    *(__dest + destPitch) = n_v0;
                    *(__dest + 1 + destPitch) = n_a01;
                    *(__dest + 2 + destPitch) = n_c0;
                    *(__dest + 3 + destPitch) = n_a11;


                    *(__dest + 4) = n_a10;
                    *(__dest + 5) = n_a01;
                    *(__dest + 6) = n_h1;
                    *(__dest + 7) = n_a11;

                    *(__dest + 4 + destPitch) = n_v1;
                    *(__dest + 5 + destPitch) = n_a01;
                    *(__dest + 6 + destPitch) = n_c1;
                    *(__dest + 7 + destPitch) = n_a11;

                    *(__dest + 8) = n_a20;
                    *(__dest + 9) = n_a21;
                    *(__dest + 10)= n_h2;
                    *(__dest + 11)= n_a31;

                    *(__dest + 8 + destPitch) = n_v2;
                    *(__dest + 9 + destPitch) = n_a21;
                    *(__dest + 10+ destPitch) = n_c2;
                    *(__dest + 11+ destPitch) = n_a31;

                    *(__dest + 12) = n_a30;
                    *(__dest + 13) = n_a21;
                    *(__dest + 14) = n_h3;
                    *(__dest + 15) = n_a31;

                    *(__dest + 12 + destPitch) = n_v3;
                    *(__dest + 13 + destPitch) = n_a21;
                    *(__dest + 14 + destPitch) = n_c3;
                    *(__dest + 15 + destPitch) = n_a31;

					// 8 output pixels of 2 bytes each are 16 bytes, against 8 source bytes.
					__dest += 16;
					__src += 8;
				}
				// With a source width of 352 and a destination width of 704, the loop moves 704
				// source bytes and 1408 destination bytes per row, so these steps return to the
				// row start and then go down one source row and two destination rows.
				__src = __src + (srcPitch - residualOfSrc);
				__dest = __dest + ((destPitch<<1) - residualOfDest);
			}
		}

		/// <summary>
		/// their definitions should be seen in the declaration of Copy2DoubleSize
		/// </summary>
		/// <param name="_dest"></param>
		/// <param name="_src"></param>
		/// <param name="_destRect"></param>
		/// <param name="_srcRect"></param>
		/// <param name="_destPitch"></param>
		/// <param name="_srcPitch"></param>
		internal unsafe static void Copy2DoubleHeight(byte* _dest, byte* _src, Rectangle _destRect, Rectangle _srcRect, int _destPitch, int _srcPitch)
		{
			// Same start offsets as Copy2DoubleSize: the source starts at Left*2 bytes and the
			// destination row wraps at half the screen height.
			byte* __src = _src + (_srcRect.Left << 1);
            byte* __dest = _dest + ((_destRect.Top % (screenSize.Height / 2)) * _destPitch);
            int destHeight = _destRect.Height; // 5
			int destWidth = _destRect.Width; // 6
			int destPitch = _destPitch; // 7
			int srcHeight = _srcRect.Height; // 8
			int srcWidth = _srcRect.Width; // 9
			int srcPitch = _srcPitch; // 10

			// The destination moves as many bytes per row as the source, so the destination width
			// must equal the source width for this step to return to the row start.
			int residualOfSrc = (_srcRect.Width << 1); // 11
			int residualOfDest = (_destRect.Width << 1); // 12

			byte n_a00, n_a01, n_a10, n_a11, n_a20, n_a21, n_a30, n_a31; 
			byte n_b00, n_b20, n_b01, n_b21, n_c00, n_c20, n_c01, n_c21;

			for(int y = 0; y < srcHeight; y++)
			{
				for(int x = 0; x < srcWidth; x+=4)
				{
					// Here the odd indices hold chroma too (n_a10, n_a30, n_a11, n_a31), but the
					// even offsets 0, 2, 4, 6 are still the Y values.
					n_a00 = *(__src+0);
					n_a10 = *(__src+1);
					n_a20 = *(__src+2);
					n_a30 = *(__src+3);
					n_a01 = *(__src+4);
					n_a11 = *(__src+5);
					n_a21 = *(__src+6);
					n_a31 = *(__src+7);

					// On the last source row the same row is read, so the interpolated row repeats
					// it.
					n_b00 = *(__src + ((y+1 >= srcHeight)?0:srcPitch)); 
					n_b20 = *(__src + 2 + ((y+1 >= srcHeight)?0:srcPitch));
					n_b01 = *(__src + 4 + ((y+1 >= srcHeight)?0:srcPitch));
					n_b21 = *(__src + 6 + ((y+1 >= srcHeight)?0:srcPitch));

					// The + binds before >>, so this is the average of the two Y values; it stays
					// within 0..255 and CHOP leaves it unchanged.
					n_c00 = CHOP(n_a00+n_b00>>1); 
					n_c20 = CHOP(n_a20+n_b20>>1); 
					n_c01 = CHOP(n_a01+n_b01>>1); 
					n_c21 = CHOP(n_a21+n_b21>>1);

					*__dest = n_a00;
					*(__dest+1) = n_a10;
					*(__dest+2) = n_a20;
					*(__dest+3) = n_a30;

					*(__dest+destPitch) = n_c00;
					*(__dest+1+destPitch) = n_a10;
					*(__dest+2+destPitch) = n_c20;
					*(__dest+3+destPitch) = n_a30;

					*(__dest+4) = n_a01;
					*(__dest+5) = n_a11;
					*(__dest+6) = n_a21;
					*(__dest+7) = n_a31;

					*(__dest+4+destPitch) = n_c01;
					*(__dest+5+destPitch) = n_a11;
					*(__dest+6+destPitch) = n_c21;
					*(__dest+7+destPitch) = n_a31;

					// Width is kept 1:1: the first output row copies the 8 bytes as they are, and
					// the second row holds averaged Y with the chroma repeated.
					__dest += 8;
					__src += 8;
				}
				__src = __src + (srcPitch - residualOfSrc);
				// Moves two destination rows down for every source row, doubling the height.
				__dest = __dest+((destPitch<<1) - residualOfDest);
			}
		}

        /// <summary>
        /// Picks a downscaler by the exact source size; any other size, including width 2560 with a
        /// height other than 1600 or 1920, writes nothing. The sizes are distinct, so at most one
        /// branch runs.
        /// </summary>
        internal unsafe static void CopyMegaPixelToMaxScreen(byte* _dest, byte* _src, Rectangle _destRect, Rectangle _srcRect, int _destPitch, int _srcPitch)
        {
			// 1M+3 1280x1024
			if (_srcRect.Width == 1280 && _srcRect.Height == 1024)
				Copy1M3ToMaxScreen(_dest, _src, _destRect, _srcRect, _destPitch , _srcPitch); 

			// 2M+ 1600x1200
			if (_srcRect.Width == 1600 && _srcRect.Height == 1200)
				Copy2MToMaxScreen(_dest, _src, _destRect, _srcRect, _destPitch , _srcPitch);

			// 2M+3 1920x1200
			if (_srcRect.Width == 1920 && _srcRect.Height == 1200)
				Copy2M3ToMaxScreen(_dest, _src, _destRect, _srcRect, _destPitch , _srcPitch);

			// 3M 2048x1536
			if (_srcRect.Width == 2048 && _srcRect.Height == 1536)
				Copy3MToMaxScreen(_dest, _src, _destRect, _srcRect, _destPitch , _srcPitch);
			
			// 4M+1 2560x1600
			if (_srcRect.Width == 2560)
			{
				if(_srcRect.Height == 1600)
					Copy4M1ToMaxScreen(_dest, _src, _destRect, _srcRect, _destPitch , _srcPitch);
				else if(_srcRect.Height == 1920)
					Copy4M9ToMaxScreen(_dest, _src, _destRect, _srcRect, _destPitch , _srcPitch);
			}
        }

		/// <summary>
		/// Shrinks 1024 source rows vertically and copies each kept row byte for byte.
		/// </summary>
		internal unsafe static void Copy1M3ToMaxScreen(byte* _dest, byte* _src, Rectangle _destRect, Rectangle _srcRect, int _destPitch, int _srcPitch)
		{
			// source 1280x1024
			
			byte* __src = _src + (_srcRect.Left << 1);
            byte* __dest = _dest + ((_destRect.Top % (screenSize.Height / 2)) * _destPitch);
            int destHeight = _destRect.Height; // 5

			int destPitch = _destPitch;// 7
			int srcPitch = _srcPitch; // 10

			int yExtra = 15; // one source row is skipped after every 15 rows
			int k;
			for(k = 0; k < destHeight; k++)
			{
				// One source row is dropped before each dest row 15, 30, 45 and so on, so 16
				// source rows give 15 dest rows: 1024 * 15 / 16 = 960, and 960 dest rows consume
				// 960 + 63 = 1023 source rows.
				if(k != 0 && k%yExtra == 0)
					__src = __src + srcPitch;

				// A full destPitch of bytes is copied from the source row, so the visible width is
				// not rescaled here.
				CSEnvironment.Win32.memcpy(__dest, __src, destPitch);

				__src = __src + srcPitch;
				__dest = __dest + destPitch;
			}
		}

		/// <summary>
		/// Scales 1600x1200 down to 1280 by 960: 5 source rows give 4 dest rows (1200 * 4 / 5 =
		/// 960), and 10 source pixels give 8 dest pixels.
		/// </summary>
		internal unsafe static void Copy2MToMaxScreen(byte* _dest, byte* _src, Rectangle _destRect, Rectangle _srcRect, int _destPitch, int _srcPitch)
		{
			// source 1600x1200
			
			byte* __src = _src + (_srcRect.Left << 1);
            byte* __dest = _dest + ((_destRect.Top % (screenSize.Height / 2)) * _destPitch);
            int destHeight = _destRect.Height; // 5
			int destWidth = _destRect.Width; // 6

			int destPitch = _destPitch; // 7
			int srcPitch = _srcPitch; // 10
			int residualOfSrc = (_srcRect.Width << 1);
			int residualOfDest = (_destRect.Width << 1);

			int yExtra = 4; // one source row is skipped after every 4 rows

			int x, y;
			for(y = 0; y < destHeight; y++)
			{
				if(y != 0 && y%yExtra == 0)
					__src = __src + srcPitch;

				for(x = 0; x < destWidth; x+=8)
				{
					// Group 0 is copied, groups 1 to 3 (source bytes 4..15) are merged into two
					// groups by Combine3YUVGroup, and group 4 is copied; 5 groups of 2 pixels
					// become 4.
					CSEnvironment.Win32.memcpy(__dest, __src, 4); 
					Combine3YUVGroup(__dest, __src, 4, 4);
					CSEnvironment.Win32.memcpy(__dest+12, __src+16, 4);

					// For 1280 dest pixels this is 160 passes: 2560 dest bytes and 3200 source
					// bytes, which equal the residuals of 1280*2 and 1600*2.
					__dest += 16; // 16 == 4*4
					__src += 20; // 20 == 4*5
				}
				__src = __src + srcPitch - residualOfSrc;
				__dest = __dest + destPitch - residualOfDest;
			}
		}

		/// <summary>
		/// Scales 1920x1200 down to 1280 by 960: 5 source rows give 4 dest rows, and 6 source
		/// pixels (3 groups) give 4 dest pixels (2 groups).
		/// </summary>
		internal unsafe static void Copy2M3ToMaxScreen(byte* _dest, byte* _src, Rectangle _destRect, Rectangle _srcRect, int _destPitch, int _srcPitch)
		{
			byte* __src = _src + (_srcRect.Left << 1);
            byte* __dest = _dest + ((_destRect.Top % (screenSize.Height / 2)) * _destPitch);
            int destHeight = _destRect.Height; // 5
			int destWidth = _destRect.Width; // 6

			int destPitch = _destPitch; // 7
			int srcPitch = _srcPitch; // 10
			int residualOfSrc = (_srcRect.Width << 1);
			int residualOfDest = (_destRect.Width << 1);

			int yExtra = 4; // one source row is skipped after every 4 rows

			int x, y;
			for(y = 0; y < destHeight; y++)
			{
				if(y != 0 && y%yExtra == 0)
					__src = __src + srcPitch;

				// The first group is copied unchanged and the next two groups are averaged into
				// one by Combine2YUVGroup.
				for(x = 0; x < destWidth; x+=4)
				{
					CSEnvironment.Win32.memcpy(__dest, __src, 4); 
					Combine2YUVGroup(__dest, __src, 4, 4);

					__dest += 8; // 8 == 4*2
					__src += 12; // 12 == 4*3
				}
				__src = __src + srcPitch - residualOfSrc;
				__dest = __dest + destPitch - residualOfDest;
			}
		}

		/// <summary>
		/// Scales 2048 source pixels down to 1280 per row (16 into 10); vertically an extra source
		/// row is taken when y % 8 is 2, 5 or 7, so 8 dest rows use 11 source rows.
		/// </summary>
		internal unsafe static void Copy3MToMaxScreen(byte* _dest, byte* _src, Rectangle _destRect, Rectangle _srcRect, int _destPitch, int _srcPitch)
		{
			byte* __src = _src + (_srcRect.Left << 1);
            byte* __dest = _dest + ((_destRect.Top % (screenSize.Height / 2)) * _destPitch);
            int destHeight = _destRect.Height; // 5
			int destWidth = _destRect.Width; // 6

			int destPitch = _destPitch; // 7
			int srcPitch = _srcPitch; // 10
			int residualOfSrc = (_srcRect.Width << 1);
			int residualOfDest = (_destRect.Width << 1);
			

			int yExtra = 8; // for 2048x1536, three source rows are skipped per 8 rows

			int x, y;
			for(y = 0; y < destHeight; y++)
			{
				if(y%yExtra == 2 || y%yExtra == 5 || y%yExtra == yExtra-1)
					__src = __src + srcPitch;

				for(x = 0; x < destWidth; x+=10)
				{
					// Source group 0 is copied, groups 1 to 6 are merged pairwise into dest groups
					// 1 to 3, and group 7 is copied: 8 groups in, 5 out.
					CSEnvironment.Win32.memcpy(__dest, __src, 4);
					Combine2YUVGroup(__dest, __src, 4, 4);
					Combine2YUVGroup(__dest, __src, 8, 12);
					Combine2YUVGroup(__dest, __src, 12, 20);
					CSEnvironment.Win32.memcpy(__dest+16, __src+28, 4);

					__dest += 20; // 20 == 4*5
					__src += 32; // 32 == 4*8
				}
				__src = __src + srcPitch - residualOfSrc;
				__dest = __dest + destPitch - residualOfDest;
			}
		}

		/// <summary>
		/// Halves 2560 source pixels to 1280 per row; an extra source row is taken when y % 5 is 2
		/// or 4, so 5 dest rows use 7 source rows, and 960 dest rows use 1344 of the 1600.
		/// </summary>
		internal unsafe static void Copy4M1ToMaxScreen(byte* _dest, byte* _src, Rectangle _destRect, Rectangle _srcRect, int _destPitch, int _srcPitch)
		{
			byte* __src = _src + (_srcRect.Left << 1);
            byte* __dest = _dest + ((_destRect.Top % (screenSize.Height / 2)) * _destPitch);
            int destHeight = _destRect.Height; // 5
			int destWidth = _destRect.Width; // 6

			int destPitch = _destPitch; // 7
			int srcPitch = _srcPitch; // 10
			int residualOfSrc = (_srcRect.Width << 1);
			int residualOfDest = (_destRect.Width << 1);
			
			int yExtra = 5; // for 2560x1600, two source rows are skipped per 5 rows

			int x, y;
			for(y = 0; y < destHeight; y++)
			{
				if(y%yExtra == 2 || y%yExtra == 4)
					__src = __src + srcPitch;

				for(x = 0; x < destWidth; x+=2)
				{
					// Every 4 source pixels (8 bytes) are averaged into 2 dest pixels (4 bytes).
					Combine2YUVGroup(__dest, __src, 0, 0);

					__dest += 4;
					__src += 8;
				}
				__src = __src + srcPitch - residualOfSrc;
				__dest = __dest + destPitch - residualOfDest;
			}
		}

		internal unsafe static void Copy4M9ToMaxScreen(byte* _dest, byte* _src, Rectangle _destRect, Rectangle _srcRect, int _destPitch, int _srcPitch)
		{
			Copy2HalfSize(_dest, _src, _destRect, _srcRect, _destPitch, _srcPitch);
		}

		/// <summary>
		/// Shrinks by ntimes in both directions: each 2 dest pixels sample 2*ntimes source pixels,
		/// and each dest row skips ntimes source rows. For the steps to meet, the source width must
		/// be ntimes times the dest width.
		/// </summary>
		internal unsafe static void Copy2NthSize(byte* _dest, byte* _src, Rectangle _destRect, Rectangle _srcRect, int _destPitch, int _srcPitch, int ntimes)
		{
			byte* __src = _src + (_srcRect.Left << 1); // 0
            byte* __dest = _dest + ((_destRect.Top % (screenSize.Height / 2)) * _destPitch);
            int destHeight = _destRect.Height; // 5
			int destWidth = _destRect.Width; // 6
			int destPitch = _destPitch; // 7
			int srcPitch = _srcPitch; // 10

			int residualOfSrc = (_srcRect.Width << 1); //11
			int residualOfDest = (_destRect.Width << 1); // 12
			
			int i;
			// With ntimes 4: incX is 16 bytes (8 pixels), halfHeight reaches 2 rows down, and each
			// value is the average of the current row and that lower row.
			int incX = ntimes*4;
			int incY = srcPitch * ntimes - residualOfSrc;
			int halfHeight = srcPitch * (ntimes >> 1);
			for(int y = 0; y < destHeight; y++)
			{
				for(int x = 0; x < destWidth; x+=2)
				{				
					i = 0;
					*(__dest+i) = (byte)((*(__src+i) + *(__src+i+halfHeight)) >> 1);
					i = 1;
					*(__dest+i) = (byte)((*(__src+i) + *(__src+i+halfHeight)) >> 1);
					i = 2;
					*(__dest+i) = (byte)((*(__src+i+10) + *(__src+i+10+halfHeight)) >> 1);
					i = 3;
					*(__dest+i) = (byte)((*(__src+i) + *(__src+i+halfHeight)) >> 1);
					__dest += 4;
					__src += incX;
				}
				// incY removes the bytes already walked (srcWidth*2) from ntimes pitches, landing
				// on the start of the row ntimes below.
				__src = __src + incY;
				__dest = __dest + destPitch - residualOfDest;
			}
		}

		/// <summary>
		/// Averages 4 source pixels (8 bytes at _srcIndex) into 2 output pixels (4 bytes at
		/// _destIndex): Y0 from Y at offsets 0 and 2, Y1 from offsets 4 and 6, and each chroma byte
		/// from the matching bytes of the two source groups.
		/// </summary>
		internal unsafe static void Combine2YUVGroup(byte* _dest, byte* _src, int _destIndex, int _srcIndex)
		{
			byte* __src = _src + _srcIndex;
			byte* __dest = _dest + _destIndex;
			byte n_a00, n_a01, n_a10, n_a11, n_a20, n_a21, n_a30, n_a31;
			n_a00 = *(__src+0);
			n_a01 = *(__src+1);
			n_a10 = *(__src+2);
			n_a11 = *(__src+3);
			n_a20 = *(__src+4);
			n_a21 = *(__src+5);
			n_a30 = *(__src+6);
			n_a31 = *(__src+7);

			*(__dest) = CHOP(((int)n_a00 + (int)n_a10) >> 1);
			*(__dest+1) = CHOP(((int)n_a01 + (int)n_a21) >> 1);
			*(__dest+2) = CHOP(((int)n_a20 + (int)n_a30) >> 1);
			*(__dest+3) = CHOP(((int)n_a11 + (int)n_a31) >> 1);
		}

		/// <summary>
		/// Merges 6 source pixels (12 bytes) into 4 output pixels (8 bytes): the outer Y values at
		/// offsets 0 and 10 are kept, the middle ones are averages of neighbouring Y pairs, and
		/// each chroma byte averages the same chroma of two groups.
		/// </summary>
		internal unsafe static void Combine3YUVGroup(byte* _dest, byte* _src, int _destIndex, int _srcIndex)
		{
			byte* __src = _src + _srcIndex;
			byte* __dest = _dest + _destIndex;
			byte n_a00, n_a01, n_a10, n_a11, n_a20, n_a21, n_a30, n_a31, n_a40, n_a41, n_a50, n_a51;
			
			n_a00 = *(__src+0);
			n_a01 = *(__src+1);
			n_a10 = *(__src+2);
			n_a11 = *(__src+3);
			n_a20 = *(__src+ 4);
			n_a21 = *(__src+ 5);
			n_a30 = *(__src+ 6);
			n_a31 = *(__src+ 7);
			n_a40 = *(__src+ 8);
			n_a41 = *(__src+ 9);
			n_a50 = *(__src+10);
			n_a51 = *(__src+11);

			*(__dest) = n_a00;
			*(__dest+1) = CHOP(((int)n_a01 + (int)n_a21) >> 1);
			*(__dest+2) = CHOP(((int)n_a10 + (int)n_a20) >> 1);
			*(__dest+3) = CHOP(((int)n_a11 + (int)n_a31) >> 1);

			*(__dest+4) = CHOP(((int)n_a30 + (int)n_a40) >> 1);
			*(__dest+5) = CHOP(((int)n_a21 + (int)n_a41) >> 1);
			*(__dest+6) = n_a50;
			*(__dest+7) = CHOP(((int)n_a31 + (int)n_a51) >> 1);
		}

		/// <summary>
		/// Clamps to the byte range, e.g. -5 gives 0 and 300 gives 255.
		/// </summary>
		internal static byte CHOP(int x) { return 	(byte)((x<0)?0:((x>255)?255:x));}

		/// <summary>
		/// This function restores the overlay surface object. 
		/// Do not think that the object is not equal to the surface. 
		/// If this function is called after this object has been released, an
		/// extraneous new surface and its new rectangle is required.
		/// </summary>
		/// <returns>true if successful</returns>
		public bool OverlayRestore()
		{
			// Off the UI thread the call is passed to SetDisplayDelegate through Invoke and true
			// is returned whatever that call achieves, also when no handle exists and nothing was
			// invoked.
			if(this.InvokeRequired)
			{
				if( this.IsHandleCreated && SetDisplayDelegate != null)
				{
					ThreadDisplayEventDelegate me = SetDisplayDelegate;
					this.Invoke(me, new object[] {this, new ThreadDisplayEventArgs(DISPLAY_ACTION.OVERLAY_RESTORE, null)} );
				}
				return true;
			}
		
			// The overlay path needs the card to pass the wrapper's overlay check before any
			// surface is created.
			if(bltMethod == BLT_METHOD.OVERLAY && !ddWrapper.CheckOverlaySupport(3))
				return false;

			bool ret = false;
			// OverlayCreate returns false when an overlay already exists, so a restore only builds
			// a new surface after OverlayDestroy.
			switch(overlayBltMode)
			{
			// In MEMCPY mode the surface is 1280x960, the size the MaxScreen copies produce; any
			// standard, system and ratio combination not listed leaves ret false.
			case OVERLAY_BLT_MODE.MEMCPY:
				switch(videoStandard)
				{
				case ANALOG_VIDEO_INPUT_STANDARD.PAL:
					switch(dvrSystem)
					{
					case DVR_SYSTEM.DVR_SINGLE:
						switch(displayRatio)
						{
						case DISPLAY_RATIO.THREE_2_TWO:
							ret = OverlayCreate(1280, 960, colorConversion);
							break;
						case DISPLAY_RATIO.FOUR_2_THREE:
							ret = OverlayCreate(1280, 960, colorConversion);
							break;
						}
						break;
					case DVR_SYSTEM.DVR_MULTI:
						switch(displayRatio)
						{
						case DISPLAY_RATIO.THREE_2_TWO:
							ret = OverlayCreate(1280, 960, colorConversion);
							break;
						case DISPLAY_RATIO.FOUR_2_THREE:
							ret = OverlayCreate(1280, 960, colorConversion);
							break;
						}
						break;
					}
					break;
				case ANALOG_VIDEO_INPUT_STANDARD.NTSC:
					switch(dvrSystem)
					{
					case DVR_SYSTEM.DVR_SINGLE:
						// NTSC creates a surface only for the FIVE_2_FOUR ratio.
						if(displayRatio == DISPLAY_RATIO.FIVE_2_FOUR)
							ret = OverlayCreate(1280, 960, colorConversion);
						break;
					case DVR_SYSTEM.DVR_MULTI:
						if(displayRatio == DISPLAY_RATIO.FIVE_2_FOUR)
							ret = OverlayCreate(1280, 960, colorConversion);
						break;
					}
					break;
				}
				// After a new surface its rectangles, placement and pointers are recomputed in
				// this order; OverlayUpdate(true) is called here in the middle.
				if(ret)
				{
					CalcAllRects(this.ClientRectangle);
					OverlayUpdate(true);
					CalcAllPointers();
				}
				else
				{
					CalcAllRects(this.ClientRectangle);
				}

				break;
			// DMA mode uses the size stored in overlayDMABltSize and creates nothing while either
			// side is zero or negative; rectangles are not recomputed on this path.
			case OVERLAY_BLT_MODE.DMA:
				if(overlayDMABltSize.Width > 0 && overlayDMABltSize.Height > 0)
					ret = OverlayCreate(overlayDMABltSize.Width, overlayDMABltSize.Height, colorConversion);

				break;
			}

			// In IMAGE mode the invalidate timer is restarted whether or not the surface was
			// created.
			if(WorkMode == WORK_MODE.IMAGE)
			{
				if(!timerInvalidate.Enabled)
					timerInvalidate.Start();
			}

			return ret;
		}

		/// <summary>
		/// This method updates the overlay surface so that it moves to the drawing board. 
		/// Re-adjustions is made in any case, excpet when _getPrimaryWindowRect is true.
		/// _getPrimaryWindowRect specify whether re-calculate the rectangle of the monitor. 
		/// If the same monitor is requested, re-calculation may be ignored.
		/// </summary>
		/// <param name="_getPrimaryWindowRect"></param>
		private void		OverlayUpdate(bool _getPrimaryWindowRect)
		{
			// Only the overlay method has a surface to move; every other method returns at once.
			if(bltMethod != BLT_METHOD.OVERLAY)
				return;

			// Off the UI thread the request is forwarded through Invoke with OVERLAY_UPDATE and
			// the flag, and this call does nothing further.
			if(this.InvokeRequired)
			{
				if( this.IsHandleCreated && SetDisplayDelegate != null )
				{
					ThreadDisplayEventDelegate me = SetDisplayDelegate;
					this.Invoke(me, new object[] {this, new ThreadDisplayEventArgs(DISPLAY_ACTION.OVERLAY_UPDATE, _getPrimaryWindowRect)} );
				}
				return;
			}
			
			// Without an overlay, or in the designer, there is nothing to place; with
			// bATIx1000VGACard set the periodic update timer is stopped too.
			if(!ddWrapper.IsSurfaceCreated(SURFACE_TYPE.OVERLAY) || this.DesignMode)
			{
				if(bltMethod == BLT_METHOD.OVERLAY && bATIx1000VGACard)
					timerOverlayUpdate.Stop();

				return;
			}

			// Reached only with an overlay present, so this rebuilds when the primary or offscreen
			// surface is missing. All three are destroyed and restored in order, and a failed
			// restore skips the ones after it.
			if(!ddWrapper.IsSurfaceCreated(SURFACE_TYPE.OVERLAY) 
				|| !ddWrapper.IsSurfaceCreated(SURFACE_TYPE.PRIMARY)
				|| !ddWrapper.IsSurfaceCreated(SURFACE_TYPE.OFFSCREEN))
			{
				OverlayDestroy();
				PrimaryDestroy();
				OffscreenDestroy();
				if(!PrimaryRestore() || !OffscreenRestore() || !OverlayRestore())
				{
					if(bltMethod == BLT_METHOD.OVERLAY && bATIx1000VGACard)
						timerOverlayUpdate.Stop();

					return;
				}
			}

			// A lost primary or offscreen surface is rebuilt alone, leaving the overlay in place.
			if(ddWrapper.IsSurfaceLost(SURFACE_TYPE.PRIMARY))
			{
				PrimaryDestroy();
				if(!PrimaryRestore())
				{
					if(bltMethod == BLT_METHOD.OVERLAY && bATIx1000VGACard)
						timerOverlayUpdate.Stop();

					return;
				}
			}

			if(ddWrapper.IsSurfaceLost(SURFACE_TYPE.OFFSCREEN))
			{
				OffscreenDestroy();
				if(!OffscreenRestore())
				{
					if(bltMethod == BLT_METHOD.OVERLAY && bATIx1000VGACard)
						timerOverlayUpdate.Stop();

					return;
				}
			}


			// Without mainForm there is no window state to check, so the overlay is not moved and
			// overlayNeedsUpdate keeps its value.
			if(mainForm == null) 
			{
				if(bltMethod == BLT_METHOD.OVERLAY && bATIx1000VGACard)
					timerOverlayUpdate.Stop();

			}
			else
			{
				// A minimized form hides the overlay and clears the pending flag instead of moving
				// it.
				if(mainForm.WindowState == FormWindowState.Minimized)
				{
					OverlayHide();
					overlayNeedsUpdate = false;
					return;
				}
				if(_getPrimaryWindowRect)
					ResizeSearchScreen();

				// Clips the target to the primary screen: a negative origin moves to 0, and
				// overhang past the right or bottom is cut from the size. E.g. Right 1300 on a
				// 1280-wide screen reduces Width by 20.
				if(ddVars.PrimaryRect.X < 0)			ddVars.PrimaryRect.X = 0;
				if(ddVars.PrimaryRect.Y < 0)			ddVars.PrimaryRect.Y = 0;
				if(ddVars.PrimaryRect.Right > primaryScreenSize.Width)	ddVars.PrimaryRect.Width  -= ddVars.PrimaryRect.Right  - primaryScreenSize.Width;
				if(ddVars.PrimaryRect.Bottom > primaryScreenSize.Height)ddVars.PrimaryRect.Height -= ddVars.PrimaryRect.Bottom - primaryScreenSize.Height;

				// The colour key is updated with the overlay only in DMA mode and only when
				// bATIx1000VGACard is false.
				ddWrapper.UpdateOverlayToPrimary(
					ddVars.SourceRect, // overlay Rectangle
					ddVars.PrimaryRect, // primary Rectangle
					(overlayBltMode == OVERLAY_BLT_MODE.DMA && !bATIx1000VGACard) // update colorkey during the overlay update 
					);
				overlayNeedsUpdate = false;
			}
		}

		/// <summary>
		/// Hides the overlay from the visible area
		/// </summary>
		/// <returns>true if successful</returns>
		public bool OverlayHide()
		{
			// Returns false for any method other than the overlay, without calling the wrapper.
			if(bltMethod != BLT_METHOD.OVERLAY)
				return false;

			return ddWrapper.OverlayHide();
		}

		/// <summary>
		/// Destroys the overlay object and its surface
		/// </summary>
		public unsafe void OverlayDestroy()
		{
			// Timers are stopped first so nothing tries to draw to or move the surface while it is
			// released.
			if(bltMethod == BLT_METHOD.OVERLAY && bATIx1000VGACard)
				timerOverlayUpdate.Stop();

			if(WorkMode == WORK_MODE.IMAGE)
			{
				if(timerInvalidate.Enabled)
					timerInvalidate.Stop();
			}

			// Clears the stored surface pointer and pitch so ddVars no longer describes the
			// released surface.
			ddVars.overlaySD.lpSurface = null;
			ddVars.overlaySD.lPitch = 0;			
			ddWrapper.OverlayDestroy();
		}

		/// <summary>
		/// Create an overlay surface with suitable architecture to _width and _height
		/// </summary>
		/// <param name="_width">the wanted surface width</param>
		/// <param name="_height">the wanted surface height</param>
		/// <param name="_fourcc">Four Character Code for the encoding format</param>
		/// <returns>true if successful</returns>
		private bool OverlayCreate(int _width, int _height, RAW_VIDEO_DATA_FOURCC _fourcc)
		{
			// OverlayRect is set even when the method returns false because a surface already
			// exists.
			ddVars.OverlayRect = new Rectangle(0,0,_width,_height);
			if(ddWrapper.IsSurfaceCreated(SURFACE_TYPE.OVERLAY))
				return false;

			bool ret = false;
			if(ddWrapper.OverlayCreate(_width, _height, (uint)_fourcc))
			{
				// A newly created surface is cleaned before it is reported as created.
				OverlayClean();
				ret = true;
			}
			// On the flagged card the overlay is repositioned by timerOverlayUpdate, which
			// OverlayDestroy and OverlayUpdate stop again.
			if(ret && bltMethod == BLT_METHOD.OVERLAY && bATIx1000VGACard)
				timerOverlayUpdate.Start();
					
			return ret;
		}

		/// <summary>
		/// Cleans the overlay surface surrounding the specified _rect
		/// Useful when the surface is not entirely used for being shown.
		/// </summary>
		/// <param name="_rect"></param>
		private void OverlayClean(ref Rectangle _rect)
		{
			// Does nothing outside the overlay method or for an empty or negative rectangle.
			if(bltMethod != BLT_METHOD.OVERLAY || (_rect.Width <= 0 || _rect.Height <= 0))
				return;

			// A lost overlay is restored with all surfaces, then its pointers and placement are
			// recomputed before cleaning.
			if(ddWrapper.IsSurfaceLost(SURFACE_TYPE.OVERLAY))
			{
				ddWrapper.RestoreAllSurfaces();
				CalcAllPointers();
				OverlayUpdate(true);
			}

			// The wrapper clears the part of OverlayRect lying around _rect.
			ddWrapper.OverlayClean(ddVars.OverlayRect, _rect);
		}

		/// <summary>
		/// Copy RGB data. The destination array is always be re-instantiated, and the data is copied.
		/// </summary>
		/// <param name="_destRGB"></param>
		/// <param name="_srcRGB"></param>
		private unsafe void CopyDataRGB(Bitmap[] _destRGB, Bitmap[] _srcRGB)
		{
			// lockBitsSync makes this copy exclusive with other users of the same mutex, since
			// both bitmaps are locked here.
			lockBitsSync.WaitOne(); // -> Start critical section!!
			// Indexes _destRGB with the source length, so the destination array must be at least
			// as long; a null source slot leaves the destination slot null.
			for(int i = 0; i<_srcRGB.Length; i++)
			{
				if(_destRGB[i] != null)
				{
					_destRGB[i].Dispose();
					_destRGB[i] = null;
				}
				if(_srcRGB[i] != null)
				{
					int iWidth	= _srcRGB[i].Width;
					int iHeight	= _srcRGB[i].Height;
					PixelFormat pxFormat = _srcRGB[i].PixelFormat;
					
					// The destination is rebuilt with the source size and pixel format, so an
					// older bitmap of a different size is never reused.
					_destRGB[i] = new Bitmap(iWidth, iHeight, pxFormat);

					BitmapData BitmapDData	= _destRGB[i].LockBits (
						new Rectangle(0, 0, iWidth, iHeight),
						ImageLockMode.ReadWrite,
						pxFormat
						);

					BitmapData BitmapSData	= _srcRGB[i].LockBits (
						new Rectangle(0, 0, iWidth, iHeight),
						ImageLockMode.ReadWrite,
						pxFormat
						);

					IntPtr pintptrTemp = BitmapDData.Scan0;
					// Copies Width * Height * 3 bytes from Scan0, e.g. 921,600 bytes for a 640x480
					// bitmap.
					CSEnvironment.Win32.memcpy(pintptrTemp.ToPointer(), (void*)BitmapSData.Scan0, iWidth * iHeight * 3);
				
					_srcRGB[i].UnlockBits (BitmapSData);
					_destRGB[i].UnlockBits (BitmapDData);
				}
			}
			lockBitsSync.ReleaseMutex(); // -> End critical section!!
		}

		/// <summary>
		/// Genrate overlay from the back-up surface
		/// </summary>
		public void GenerateOverlayFromBackup()
		{
			// Without an overlay the saved RGB bitmaps are copied back into videoDataRGB and the
			// control is repainted; the backup is kept.
			if(bltMethod != BLT_METHOD.OVERLAY)
			{
				CopyDataRGB(videoDataRGB, backupDataRGB);
				this.Invalidate();
				return;
			}

			// The backup is copied onto the overlay and then released, so each
			// BackupCurrentOverlay serves one restore.
			ddWrapper.BltSurface(
				SURFACE_TYPE.OVERLAY, ddVars.OverlayRect, // destination, subRectangle
				SURFACE_TYPE.BACKUP, ddVars.OverlayRect, // source, subRectangle
				false // just blt
				);

			// release back-up surface
			ddWrapper.BackupSurfaceDestroy();
		
			// Shows the restored image right away with the same placement and colour-key rule as
			// OverlayUpdate.
			ddWrapper.UpdateOverlayToPrimary(
				ddVars.SourceRect, // overlay Rectangle
				ddVars.PrimaryRect, // primary Rectangle
				(overlayBltMode == OVERLAY_BLT_MODE.DMA && !bATIx1000VGACard) // update colorkey during the overlay update 
				);
		}
		
		/// <summary>
		/// Create a surface from the current overlay surface
		/// </summary>
		public void BackupCurrentOverlay()
		{
			// Without an overlay the current RGB bitmaps are copied into backupDataRGB.
			if(bltMethod != BLT_METHOD.OVERLAY)
			{
				CopyDataRGB(backupDataRGB, videoDataRGB);
				return;
			}


			// Any earlier backup is released first, so only one backup surface exists at a time.
			ddWrapper.BackupSurfaceDestroy();
			// The backup takes the overlay size and the colorConversion format; if creating it
			// fails, no backup is made and nothing is reported.
			if(!ddWrapper.BackupSurfaceCreate(ddVars.OverlayRect.Width, ddVars.OverlayRect.Height, (uint)colorConversion))
				return;

			ddWrapper.BltSurface(
				SURFACE_TYPE.BACKUP, ddVars.OverlayRect, // destination, subRectangle
				SURFACE_TYPE.OVERLAY, ddVars.OverlayRect, // source, subRectangle
				false // just blt
				);
		}

		/// <summary>
		/// Destroys the origional data from image processing
		/// </summary>
		public void ImageProcessingClean()
		{
			// Runs only when an original buffer exists; both YUV buffers are dropped and both
			// frame indexes are set to -1.
			if(origionalYUVbuffer != null)
			{
				origionalYUVbuffer =  null;
				yUVbuffer = null;
				begin_positionForFrame = indexForFrame = -1;
			}
		}
	}
}
