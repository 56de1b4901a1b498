using GraphicControls.Controls.PELBETRO_Specific.Video_Display.ImageProcessing;
using GraphicControls.Controls.PELBETRO_Specific.Video_Display.ImageProcessing.Filters;
using System.Drawing;
using System.Windows.Forms;
using CSEnvironment;
using GraphicControls.Controls.PELBETRO_Specific.Video_Display;
using GraphicControls.Controls.PELBETRO_Specific.Video_Display.MineNia;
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

		[Fact]
		public void DirectThroughLineKeepsItsScreenSize()
		{
			// the screen size that handle drags are clamped to: the default from the two-point constructor too
			Assert.Equal(new Size(432, 288), new DirectThroughLine(new Point(10, 10), new Point(50, 10)).ScreenSize);
			// and a clone keeps the size it was set to
			DirectThroughLine line = new DirectThroughLine();
			line.ScreenSize = new Size(720, 480);
			Assert.Equal(new Size(720, 480), line.Clone().ScreenSize);
		}
	}

	/// <summary>The display with a way to paint it into a bitmap and to turn the mouse wheel.</summary>
	internal class PaintedDisplay : Display
	{
		public Bitmap Paint()
		{
			Bitmap b = new Bitmap(Width, Height);
			using (Graphics g = Graphics.FromImage(b))
			{
				g.Clear(Color.Blue);
				OnPaint(new PaintEventArgs(g, new Rectangle(0, 0, Width, Height)));
			}
			return b;
		}

		public void Wheel(int x, int y, int delta)
		{
			OnMouseWheel(new MouseEventArgs(MouseButtons.None, 0, x, y, delta));
		}

		/// <summary>A 4-view search display drawing by GDI, in a form away from the pointer.</summary>
		public static PaintedDisplay Open(Form form)
		{
			form.StartPosition = FormStartPosition.Manual;
			form.Location = Point.Empty;
			form.FormBorderStyle = FormBorderStyle.None;
			form.ClientSize = new Size(300, 220);
			PaintedDisplay d = new PaintedDisplay();
			d.Size = form.ClientSize;
			form.Controls.Add(d);
			form.Show();
			d.OnServerSide = false;
			d.BltMethod = BLT_METHOD.RGB_REGULAR;
			d.Init(null, WORK_MODE.SEARCH, ANALOG_VIDEO_INPUT_STANDARD.NTSC, RAW_VIDEO_DATA_FOURCC.RVD_YUV422_YUYV, DISPLAY_RATIO.NONE);
			d.SearchState = SEARCH_STATE.SEARCH_NONE;
			d.DisplayLayout = DISPLAY_LAYOUT.CHANNELS_4;
			for (int i = 0; i < 4; i++)
			{
				d.SetChannelParams(i, "C" + i, "", VIDEO_DATA_RESOLUTION.DEFAULT_RESOLUTION, false, false, true, true, false, false, false);
				d.Views[i].IsViewable = true;
			}
			return d;
		}

		/// <summary>Sends a red 320x240 YUY2 frame (Y 81, U 90, V 240) for the channel.</summary>
		public unsafe void SendRedFrame(int channel)
		{
			byte[] frame = new byte[320 * 240 * 2];
			for (int i = 0; i < frame.Length; i += 4)
			{
				frame[i] = frame[i + 2] = 81;
				frame[i + 1] = 90;
				frame[i + 3] = 240;
			}
			fixed (byte* p = frame)
				BltMT(channel, p, new Size(320, 240), VIDEO_DATA_RESOLUTION.LIVE_320x240, RAW_VIDEO_DATA_FOURCC.RVD_YUV422_YUYV, true, 0, 0, false, 1);
		}

		public bool IsRedAtCentreOf(Bitmap b, int view)
		{
			Rectangle r = Screens[Views[view].ScreenNumber].BackgroundRect;
			Color c = b.GetPixel(r.X + r.Width / 2, r.Y + r.Height / 2);
			return c.R > 200 && c.G < 60 && c.B < 60;
		}
	}

	public class DisplayFrameTests
	{
		[Fact]
		public void FrameLandsInItsChannelsViewAndFollowsALayoutChange()
		{
			using (Form form = new Form())
			{
				PaintedDisplay d = PaintedDisplay.Open(form);
				d.SendRedFrame(1);
				Bitmap b = d.Paint();
				Assert.Equal(new[] { false, true, false, false }, new[] { d.IsRedAtCentreOf(b, 0), d.IsRedAtCentreOf(b, 1), d.IsRedAtCentreOf(b, 2), d.IsRedAtCentreOf(b, 3) });
				Assert.Equal(new Rectangle(150, 0, 150, 110), d.Screens[d.Views[1].ScreenNumber].BackgroundRect);

				d.DisplayLayout = DISPLAY_LAYOUT.CHANNELS_9;
				Assert.Equal(new Rectangle(100, 0, 100, 73), d.Screens[d.Views[1].ScreenNumber].BackgroundRect);
				d.SendRedFrame(1);
				b = d.Paint();
				Assert.True(d.IsRedAtCentreOf(b, 1));
				Assert.False(d.IsRedAtCentreOf(b, 0));
			}
		}

		/// <summary>
		/// The second of two channel groups of a DotNetMagic tree dropped on screen 0: its
		/// channels 2 and 3 come to screens 0 and 1, not the first group's.
		/// </summary>
		[Fact]
		public void ADroppedChannelGroupPlacesItsOwnChannels()
		{
			using (Form form = new Form())
			using (Crownwood.DotNetMagic.Controls.TreeControl tree = new Crownwood.DotNetMagic.Controls.TreeControl())
			{
				PaintedDisplay d = PaintedDisplay.Open(form);
				Crownwood.DotNetMagic.Controls.Node root = new Crownwood.DotNetMagic.Controls.Node("Root");
				tree.Nodes.Add(root);
				Crownwood.DotNetMagic.Controls.Node[] groups = new Crownwood.DotNetMagic.Controls.Node[2];
				for (int g = 0; g < 2; g++)
				{
					groups[g] = new Crownwood.DotNetMagic.Controls.Node("Group " + g);
					groups[g].Tag = new GraphicControls.Controls.PELBETRO_Specific.OutlookTitlebar.TagEx(GraphicControls.Controls.PELBETRO_Specific.OutlookTitlebar.NODE_DESCRIPTION.CHANNEL_GROUP, 0);
					root.Nodes.Add(groups[g]);
					for (int ch = 2 * g; ch < 2 * g + 2; ch++)
					{
						Crownwood.DotNetMagic.Controls.Node channel = new Crownwood.DotNetMagic.Controls.Node("C" + ch);
						channel.Tag = new GraphicControls.Controls.PELBETRO_Specific.OutlookTitlebar.TagEx(GraphicControls.Controls.PELBETRO_Specific.OutlookTitlebar.NODE_DESCRIPTION.CHANNEL_NODE, ch);
						groups[g].Nodes.Add(channel);
					}
				}
				Rectangle r = d.Screens[0].BackgroundRect;
				Point at = d.PointToScreen(new Point(r.X + r.Width / 2, r.Y + r.Height / 2));
				d.DoDragDropTreeNode(d, new DragEventArgs(new DataObject(groups[1]), 0, at.X, at.Y, DragDropEffects.All, DragDropEffects.All));
				Assert.Equal(new[] { 0, 1 }, new[] { d.Views[2].ScreenNumber, d.Views[3].ScreenNumber });
			}
		}

		[Fact]
		public void FrameLandsAfterTheDisplayWasSqueezedToNoHeight()
		{
			using (Form form = new Form())
			{
				PaintedDisplay d = PaintedDisplay.Open(form);
				d.Size = new Size(300, 0);
				d.Size = form.ClientSize;
				d.SendRedFrame(1);
				Assert.True(d.IsRedAtCentreOf(d.Paint(), 1));
			}
		}

		[Fact]
		public void DigitalZoomStaysInsideTheFrame()
		{
			using (Form form = new Form())
			{
				PaintedDisplay d = PaintedDisplay.Open(form);
				d.SendRedFrame(0);
				d.Views[0].ZoomInfo.ZoomOverlayEnabled = true;
				d.SwitchFullScreen(d.Views[0].ScreenNumber);
				Rectangle frame = new Rectangle(0, 0, 320, 240);
				for (int i = 0; i < 40; i++)
					d.Wheel(295, 215, 120);
				Rectangle zoomed = d.GetZoomRect();
				Assert.True(zoomed.Width < frame.Width && frame.Contains(zoomed));
				for (int i = 0; i < 80; i++)
					d.Wheel(5, 5, -120);
				Assert.Equal(frame, d.GetZoomRect());
			}
		}

		/// <summary>
		/// A 1280x720 channel full screen on a display twice as wide as high: the source is fitted
		/// to 1440x720 and capped to 1280 wide, its height kept, not raised to 960.
		/// </summary>
		[Fact]
		public unsafe void FullScreenSourceWiderThanTheCapKeepsItsHeight()
		{
			using (Form form = new Form())
			{
				PaintedDisplay d = PaintedDisplay.Open(form);
				form.ClientSize = d.Size = new Size(600, 300);
				byte[] frame = new byte[1280 * 720 * 2];
				fixed (byte* p = frame)
					d.BltMT(0, p, new Size(1280, 720), VIDEO_DATA_RESOLUTION.LIVE_720P, RAW_VIDEO_DATA_FOURCC.RVD_YUV422_YUYV, true, 0, 0, false, 1);
				d.SwitchFullScreen(d.Views[0].ScreenNumber);
				object dd = typeof(Display).GetField("ddVars", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(d);
				Assert.Equal(new Size(1280, 720), ((Rectangle)dd.GetType().GetField("SourceRect").GetValue(dd)).Size);
			}
		}
	}
}
