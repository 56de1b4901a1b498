using System;
using System.Drawing;
using System.Drawing.Imaging;

namespace GraphicControls.Controls.PELBETRO_Specific.Video_Display.ImageProcessing
{
	/// <summary>
	/// Image handling routines
	/// </summary>
	public class Image
	{
		/// <summary>
		/// Check if specified bitmap is a grayscale image
		/// </summary>
		public static bool IsGrayscale( Bitmap bmp )
		{
			bool ret = false;

			// check pixel format
			if ( bmp.PixelFormat == PixelFormat.Format8bppIndexed )
			{
					ret = true;
					// check palette
					ColorPalette cp = bmp.Palette;
					Color c;

					// Grayscale means an 8bpp indexed image whose palette entry i is exactly
					// (i,i,i). Any other pixel format returns false.
					for ( int i = 0; i < 256; i++ ) 
					{
						c = cp.Entries[i];
						if ( ( c.R != i ) || ( c.G != i ) || ( c.B != i ) )
						{
							ret = false;
							break;
						}
					}
				
			}

			return ret;
		}

		/// <summary>
		/// Create new image
		/// </summary>
		public static Bitmap CreateGrayscaleImage( int width, int height )
		{
			// create new image
			Bitmap bmp = new Bitmap( width, height, PixelFormat.Format8bppIndexed );

			// set palette to grayscale
			SetGrayscalePalette( bmp );

			// return new image
			return bmp;
		}


		/// <summary>
		/// Set pallete of the image to grayscale
		/// </summary>
		public static void SetGrayscalePalette( Bitmap srcImg )
		{
			// check pixel format
			if ( srcImg.PixelFormat != PixelFormat.Format8bppIndexed )
				throw new ArgumentException( );

			// The Palette getter returns a copy, so the edited palette must be assigned back to
			// take effect.
			ColorPalette cp = srcImg.Palette;

			// init palette
			for ( int i = 0; i < 256; i++ )
			{
				cp.Entries[i] = Color.FromArgb( i, i, i );
			}
			// set palette back
			srcImg.Palette = cp;
		}

		/// <summary>
		/// Clone an image
		/// </summary>
		public static Bitmap Clone( Bitmap src, PixelFormat format )
		{
		    // The redraw path uses Graphics.FromImage, which throws for indexed target formats.
		    if ( src.PixelFormat == format )
		        return Clone( src );

            int w = src.Width;
            int h = src.Height;

            // create new image
            Bitmap dst = new Bitmap( w, h, format );

            Graphics g = Graphics.FromImage( dst );
            g.DrawImage( src, 0, 0, w, h );
            g.Dispose( );

            return dst;
		}

		/// <summary>
		/// Clone an image
		/// </summary>
		public static Bitmap Clone( Bitmap src )
		{
			// Both bitmaps share size and format, so their strides match and h * Stride bytes
			// cover every row.
			int w = src.Width;
			int h = src.Height;

			// lock source bitmap data
			BitmapData srcData = src.LockBits( new Rectangle( 0, 0, w, h ),
				ImageLockMode.ReadWrite, src.PixelFormat );

			// create new image
			Bitmap dst = new Bitmap( w, h, src.PixelFormat );

			// lock destination bitmap data
			BitmapData dstData = dst.LockBits( new Rectangle( 0, 0, w, h ),
				ImageLockMode.ReadWrite, dst.PixelFormat );

			// copy memory
			Win32.memcpy( dstData.Scan0, srcData.Scan0, h * srcData.Stride );

			dst.UnlockBits( dstData );
			src.UnlockBits( srcData );

			// A new indexed Bitmap gets a default palette, so the source palette is copied over
			// after the pixel bytes.
			if (	( src.PixelFormat == PixelFormat.Format1bppIndexed ) ||
					( src.PixelFormat == PixelFormat.Format4bppIndexed ) ||
					( src.PixelFormat == PixelFormat.Format8bppIndexed ) ||
					( src.PixelFormat == PixelFormat.Indexed ) )
			{
				// copy palette
				ColorPalette srcPalette	= src.Palette;
				ColorPalette dstPalette	= dst.Palette;
				int n = srcPalette.Entries.Length;

				for ( int i = 0; i < n; i++ )
				{
					dstPalette.Entries[i] = srcPalette.Entries[i];
				}
				dst.Palette = dstPalette;
			}
			return dst;
		}

		/// <summary>
		/// Format an image.
		/// Image gets converted into 24 bpp image if it has different pixel format
		/// </summary>
		public static void FormatImage( ref Bitmap src )
		{
			// 8bpp grayscale images are kept as they are. Other formats are redrawn as 24bpp.
			if ( src.PixelFormat != PixelFormat.Format24bppRgb &&
				 IsGrayscale(src) == false )
			{
				Bitmap temp = src;
				src = Clone( temp, PixelFormat.Format24bppRgb );
				// The original bitmap is disposed and the caller's reference now points to the
				// converted copy.
				temp.Dispose( );
			}
		}
	}
}
