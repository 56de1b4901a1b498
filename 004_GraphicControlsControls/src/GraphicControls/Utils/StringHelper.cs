/*
 * Measures the drawn width of a string more tightly than MeasureString alone by drawing it into a
 * 32-by-1 pixel strip and scanning for the marker it appends; the height still comes from
 * MeasureString.
 */
using System.Drawing;

namespace GraphicControls.Utils
{
	public class StringHelper
	{
		private StringHelper()
		{
		}

		public static SizeF MeasureDisplayString(Graphics graphics, string text, Font font)
		{
			Bitmap bitmap = new Bitmap(32, 1, graphics);

			SizeF stringSize = graphics.MeasureString(text, font);
			Graphics bitmapGraphics = Graphics.FromImage(bitmap);

			int textSize = (int)stringSize.Width;
			if( bitmapGraphics != null )
			{
				bitmapGraphics.Clear(Color.White);
				// The text ends near the right edge of the strip with a "|" after it, and the y
				// offset puts the single pixel row through the middle of the line.
				bitmapGraphics.DrawString(text + "|", font, Brushes.Black, 32 - textSize, -font.Height / 2); 
				for(int i = 31; i >= 0; i--)
				{
					// Each scanned column takes one pixel off the width. Example: MeasureString
					// gives 50.7, so the width starts at 50; the bar found at column 28 after
					// checking columns 31, 30, 29 and 28 leaves 46. If no pixel has a zero red
					// value, all 32 columns are subtracted.
					textSize--;
					if( bitmap.GetPixel(i,0).R == (byte)0x00 )
					{
						break;
					}
				}
			}
			bitmapGraphics.Dispose();

			return new SizeF(textSize, stringSize.Height);
		}

		public static int MeasureDisplayStringWidth(Graphics graphics, string text, Font font)
		{
			return (int)MeasureDisplayString(graphics, text, font).Width;
		}
	}
}
