using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace GraphicControls.Utils
{
	/// <summary>
	/// Drawing helpers shared by the controls.
	/// </summary>
	public class DrawHelper
	{
		/// <summary>
		/// Off-screen buffer for a paint event: draw on Graphics, then Flush copies the buffer to
		/// the screen in one step, so the control does not flicker. Empty is true when there is
		/// nothing to paint (the clip rectangle has no area).
		/// </summary>
		public class Canvas
		{
			private PaintEventArgs paintEventArgs;
			private Bitmap bitmap;
			private Graphics graphics;

			public Canvas(PaintEventArgs e)
			{
				paintEventArgs = e;
				Rectangle clip = e.ClipRectangle;
				if (clip.Width <= 0 || clip.Height <= 0)
					return;
				bitmap = new Bitmap(clip.Right, clip.Bottom, PixelFormat.Format32bppArgb);
				graphics = Graphics.FromImage(bitmap);
			}

			public bool Empty
			{
				get { return bitmap == null; }
			}

			public Graphics Graphics
			{
				get { return graphics; }
			}

			/// <summary>
			/// Copies the clipped part of the buffer to the control and frees the buffer.
			/// </summary>
			public void Flush()
			{
				if (bitmap == null)
					return;
				Rectangle clip = paintEventArgs.ClipRectangle;
				paintEventArgs.Graphics.DrawImage(bitmap, clip, clip, GraphicsUnit.Pixel);
				graphics.Dispose();
				bitmap.Dispose();
				graphics = null;
				bitmap = null;
			}
		}

		/// <summary>
		/// A rectangle of the given size centred in rect.
		/// </summary>
		public static RectangleF CenterRectangle(RectangleF rect, SizeF size)
		{
			return new RectangleF(rect.X + (rect.Width - size.Width) / 2, rect.Y + (rect.Height - size.Height) / 2, size.Width, size.Height);
		}

		/// <summary>
		/// True when the rectangle (screen coordinates) lies wholly on one screen.
		/// </summary>
		public static bool IsRectangleWithinScreen(Rectangle rect)
		{
			foreach (Screen screen in Screen.AllScreens)
			{
				if (screen.Bounds.Contains(rect))
					return true;
			}
			return false;
		}

		/// <summary>
		/// Draws the frame of a drag rectangle, width pixels thick, in the inverted-looking hatch
		/// used while dragging.
		/// </summary>
		public static void DrawDragRectangle(Graphics g, Rectangle rect, int width)
		{
			using (HatchBrush brush = new HatchBrush(HatchStyle.Percent50, Color.White, Color.Black))
			using (Pen pen = new Pen(brush, width))
			{
				pen.Alignment = PenAlignment.Inset;
				g.DrawRectangle(pen, rect);
			}
		}

		/// <summary>
		/// A copy of the image turned by angle degrees about its centre, same size.
		/// </summary>
		public static Image RotateImage(Image image, float angle)
		{
			Bitmap rotated = new Bitmap(image.Width, image.Height, PixelFormat.Format32bppArgb);
			using (Graphics g = Graphics.FromImage(rotated))
			{
				g.InterpolationMode = InterpolationMode.HighQualityBicubic;
				g.TranslateTransform(image.Width / 2f, image.Height / 2f);
				g.RotateTransform(angle);
				g.TranslateTransform(-image.Width / 2f, -image.Height / 2f);
				g.DrawImage(image, new Rectangle(0, 0, image.Width, image.Height));
			}
			return rotated;
		}

		/// <summary>
		/// A two-colour copy of the image: pixels brighter than threshold (0..1) become light, the
		/// others dark; transparent pixels stay transparent.
		/// </summary>
		public static Bitmap BitmapTo2Colored(Image image, float threshold, Color light, Color dark)
		{
			Bitmap source = new Bitmap(image);
			Bitmap result = new Bitmap(source.Width, source.Height, PixelFormat.Format32bppArgb);
			for (int y = 0; y < source.Height; y++)
			{
				for (int x = 0; x < source.Width; x++)
				{
					Color c = source.GetPixel(x, y);
					if (c.A == 0)
						result.SetPixel(x, y, Color.Transparent);
					else
						result.SetPixel(x, y, c.GetBrightness() > threshold ? light : dark);
				}
			}
			source.Dispose();
			return result;
		}
	}
}
