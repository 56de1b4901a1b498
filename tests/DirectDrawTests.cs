/*
 * Drives the DirectDraw wrapper on a real display. A YUY2 frame is written into a locked surface,
 * copied to the overlay, shown on the primary surface and read back as RGB, and it is also
 * converted straight into a bitmap. Other tests check overlay colour keying against windows and a
 * modal dialog, and check that surfaces lost on a display mode change refuse locks until
 * RestoreAllSurfaces. Every wrapper follows one order: InitDirectDraw, create the surfaces, lock,
 * write, unlock, blit or update the overlay, then Dispose.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using DirectDrawWrapper;
using Xunit;

namespace Tests
{
	public class DirectDrawTests
	{
		/// <summary>
		/// The FOURCC passed when the surfaces are created, so they hold packed YUY2 data.
		/// </summary>
		private const uint YUY2 = 0x32595559;

		// 4x2 YUY2 frame: row 0 red, red, blue, blue; row 1 white, white, black, black.
		private static readonly byte[] frame = {
			81, 90, 81, 240,   41, 240, 41, 110,
			235, 128, 235, 128,   16, 128, 16, 128 };
		/// <summary>
		/// Expected colour of each frame pixel in row-major order, four to a row.
		/// </summary>
		private static readonly Color[] colours = {
			Color.Red, Color.Red, Color.Blue, Color.Blue,
			Color.White, Color.White, Color.Black, Color.Black };

		/// <summary>
		/// Allows two units of difference per channel, because the YUV to RGB conversion rounds.
		/// </summary>
		private static void AssertColour(Color expected, Color actual)
		{
			Assert.True(Math.Abs(expected.R - actual.R) <= 2 && Math.Abs(expected.G - actual.G) <= 2 && Math.Abs(expected.B - actual.B) <= 2,
				expected + " expected, got " + actual);
		}

		[Fact]
		public unsafe void Yuy2FrameWrittenToASurfaceReachesTheScreenAndABitmapAsRgb()
		{
			DDWrapper dd = new DDWrapper();
			Assert.True(dd.InitDirectDraw(new UserControl(), 0xFF00FF));
			Assert.True(dd.OffscreenRestore(4, 2, YUY2));
			Assert.True(dd.OverlayCreate(4, 2, YUY2));

			Rectangle frameRect = new Rectangle(0, 0, 4, 2);
			SurfaceDescriptor sd = new SurfaceDescriptor();
			Assert.True(dd.LockSurface(SURFACE_TYPE.OFFSCREEN, frameRect, sd));
			for (int i = 0; i < frame.Length; i++)
				sd.lpSurface[(i / 8) * sd.lPitch + i % 8] = frame[i];
			Assert.True(dd.UnlockSurface(SURFACE_TYPE.OFFSCREEN, frameRect));

			// offscreen -> overlay, then the overlay shown twice its size on the screen
			Assert.True(dd.BltSurface(SURFACE_TYPE.OVERLAY, frameRect, SURFACE_TYPE.OFFSCREEN, frameRect, true));
			Rectangle onScreen = new Rectangle(10, 10, 8, 4);
			// The 4x2 overlay is stretched to 8x4 on screen, so each source pixel becomes a 2x2
			// block.
			Assert.True(dd.UpdateOverlayToPrimary(frameRect, onScreen, false));

			Assert.True(dd.LockSurface(SURFACE_TYPE.PRIMARY, onScreen, sd));
			// The locked primary region is read as 32-bit pixels over rows lPitch apart; screen
			// pixel (5, 3) maps to source pixel (2, 1), colour index 1*4+2 = 6, black.
			using (Bitmap screen = new Bitmap(8, 4, sd.lPitch, PixelFormat.Format32bppRgb, (IntPtr)sd.lpSurface))
				for (int y = 0; y < 4; y++)
					for (int x = 0; x < 8; x++)
						AssertColour(colours[(y / 2) * 4 + x / 2], screen.GetPixel(x, y));
			Assert.True(dd.UnlockSurface(SURFACE_TYPE.PRIMARY, onScreen));
			// Dispose comes before the bitmap check, which uses only the static converter.
			dd.Dispose();

			// the RGB path converts the same frame straight into a bitmap
			using (Bitmap bmp = new Bitmap(4, 2, PixelFormat.Format24bppRgb))
			{
				BitmapData data = bmp.LockBits(frameRect, ImageLockMode.WriteOnly, bmp.PixelFormat);
				fixed (byte* src = frame)
					Assert.True(DDWrapper.ConvertYUY2toRGB(data.Scan0.ToPointer(), src, 4, 2, data.Stride, true));
				bmp.UnlockBits(data);
				for (int i = 0; i < colours.Length; i++)
					AssertColour(colours[i], bmp.GetPixel(i % 4, i / 4));
			}
		}

		[Fact]
		public void OverlayShowsOnlyWhereTheWindowPaintsTheColourKey()
		{
			using (Form form = new Form { StartPosition = FormStartPosition.Manual, Location = new Point(0, 0), FormBorderStyle = FormBorderStyle.None, ClientSize = new Size(80, 40) })
			{
				// The left half painted in the colour key (COLORREF 0x010101), the right half blue.
				UserControl control = new UserControl { Dock = DockStyle.Fill };
				// Paint clears to blue and then fills x 0..39 with the key colour.
				control.Paint += (s, e) => { e.Graphics.Clear(Color.Blue); e.Graphics.FillRectangle(new SolidBrush(Color.FromArgb(1, 1, 1)), 0, 0, 40, 40); };
				// A child window on the blue half, painted in the colour key too.
				Panel child = new Panel { Location = new Point(60, 10), Size = new Size(15, 20), BackColor = Color.FromArgb(1, 1, 1) };
				control.Controls.Add(child);
				form.Controls.Add(control);
				form.Show();
				// The form is shown and repainted before the overlay is placed, so the key colour
				// is already on screen where the pixels are read.
				control.Refresh();
				child.Refresh();

				DDWrapper dd = ShowRedOverlay(control);
				// The red overlay over the key, the child's too, the window's blue beside them.
				AssertColour(Color.Red, ScreenPixel(control, 20, 20));
				AssertColour(Color.Blue, ScreenPixel(control, 50, 20));
				AssertColour(Color.Red, ScreenPixel(control, 67, 20));
				dd.Dispose();
			}
		}

		[Fact]
		public void OverlayStaysShownUnderAModalDialog()
		{
			using (Form form = new Form { StartPosition = FormStartPosition.Manual, Location = new Point(0, 0), FormBorderStyle = FormBorderStyle.None, ClientSize = new Size(40, 40) })
			using (Form dialog = new Form { StartPosition = FormStartPosition.Manual, Location = new Point(100, 0), FormBorderStyle = FormBorderStyle.None, ClientSize = new Size(40, 40), ShowInTaskbar = false })
			{
				UserControl control = new UserControl { Dock = DockStyle.Fill, BackColor = Color.FromArgb(1, 1, 1) };
				form.Controls.Add(control);
				form.Show();
				control.Refresh();
				DDWrapper dd = ShowRedOverlay(control);

				// The dialog disables the window, which paints its key again; the overlay is seen
				// over it while the dialog is open.
				Color seen = Color.Empty;
				// BeginInvoke defers the read until the dialog's message loop runs, so the pixel
				// is taken while the dialog is open; closing it then lets ShowDialog return.
				dialog.Shown += (s, e) => dialog.BeginInvoke((MethodInvoker)delegate { seen = ScreenPixel(control, 20, 20); dialog.Close(); });
				dialog.ShowDialog(form);
				AssertColour(Color.Red, seen);
				dd.Dispose();
			}
		}

		/// <summary>A red 4x2 frame on an overlay keyed to 0x010101, shown over all of _control.</summary>
		private static unsafe DDWrapper ShowRedOverlay(UserControl _control)
		{
			DDWrapper dd = new DDWrapper();
			Assert.True(dd.InitDirectDraw(_control, 0x010101));
			Assert.True(dd.OffscreenRestore(4, 2, YUY2));
			Assert.True(dd.OverlayCreate(4, 2, YUY2));
			Rectangle frameRect = new Rectangle(0, 0, 4, 2);
			SurfaceDescriptor sd = new SurfaceDescriptor();
			Assert.True(dd.LockSurface(SURFACE_TYPE.OVERLAY, frameRect, sd));
			for (int i = 0; i < frame.Length; i++)
				sd.lpSurface[(i / 8) * sd.lPitch + i % 8] = frame[i % 4];
			Assert.True(dd.UnlockSurface(SURFACE_TYPE.OVERLAY, frameRect));
			// The overlay's destination is the control's client area in screen coordinates.
			Assert.True(dd.UpdateOverlayToPrimary(frameRect, _control.RectangleToScreen(_control.ClientRectangle), false));
			return dd;
		}

		/// <summary>
		/// Copies one screen pixel at a point relative to the control, so the result is what is
		/// actually displayed, overlay included.
		/// </summary>
		private static Color ScreenPixel(Control _control, int _x, int _y)
		{
			using (Bitmap screen = new Bitmap(1, 1))
			{
				using (Graphics g = Graphics.FromImage(screen))
					g.CopyFromScreen(_control.PointToScreen(new Point(_x, _y)), Point.Empty, screen.Size);
				return screen.GetPixel(0, 0);
			}
		}

		[Fact]
		public void LostSurfaceIsReportedRefusedAndRestored()
		{
			DDWrapper dd = new DDWrapper();
			Assert.True(dd.InitDirectDraw(new UserControl(), 0xFF00FF));
			Assert.True(dd.OverlayCreate(4, 2, YUY2));
			Rectangle rect = new Rectangle(0, 0, 4, 2);
			SurfaceDescriptor sd = new SurfaceDescriptor();
			Assert.False(dd.IsSurfaceLost(SURFACE_TYPE.OVERLAY));

			// Simulates a display mode change, after which both the overlay and the primary
			// surface report lost.
			DirectX.DDraw.DisplayModeChanged();
			Assert.True(dd.IsSurfaceLost(SURFACE_TYPE.OVERLAY));
			Assert.True(dd.IsSurfaceLost(SURFACE_TYPE.SURFACE_TYPE_PRIMARY));
			// While a surface is lost, locking and overlay updates return false.
			Assert.False(dd.LockSurface(SURFACE_TYPE.OVERLAY, rect, sd));
			Assert.False(dd.UpdateOverlayToPrimary(rect, rect, false));

			// RestoreAllSurfaces brings every surface back, and the same calls then succeed.
			Assert.True(dd.RestoreAllSurfaces());
			Assert.False(dd.IsSurfaceLost(SURFACE_TYPE.OVERLAY));
			Assert.True(dd.LockSurface(SURFACE_TYPE.OVERLAY, rect, sd));
			Assert.True(dd.UnlockSurface(SURFACE_TYPE.OVERLAY, rect));
			Assert.True(dd.UpdateOverlayToPrimary(rect, rect, false));
			dd.Dispose();
		}
	}
}
