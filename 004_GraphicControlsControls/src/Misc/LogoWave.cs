using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace GraphicControls.Controls.Misc
{
	/// <summary>
	/// Shows LakeImage with its reflection below it, the reflection rippling like water. The ripple
	/// is NumFrames precomputed frames: each row of the reflection is shifted sideways by a sine
	/// wave of WaveHeight (percent of the maximum shift), RippleGranularity (rows per wave) and
	/// Damping (how fast the shift shrinks away from the image). Start runs the animation.
	/// </summary>
	[ToolboxItem(true)]
	public class LogoWave : Control
	{
		private Image lakeImage;
		private int damping = 1;
		private int numFrames = 24;
		private double rippleGranularity = 30;
		private double waveHeight = 100;
		private bool start;
		private Bitmap[] frames;
		private int frame;
		private Timer timer = new Timer();

		public LogoWave()
		{
			SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
			timer.Interval = 60;
			timer.Tick += new EventHandler(OnTick);
		}

		public Image LakeImage			{ get { return lakeImage; }			set { lakeImage = value; frames = null; Invalidate(); } }
		public int Damping				{ get { return damping; }			set { damping = Math.Max(1, value); frames = null; } }
		public int NumFrames			{ get { return numFrames; }			set { numFrames = Math.Max(1, value); frames = null; } }
		public double RippleGranularity	{ get { return rippleGranularity; }	set { rippleGranularity = value; frames = null; } }
		public double WaveHeight		{ get { return waveHeight; }		set { waveHeight = value; frames = null; } }

		public bool Start
		{
			get { return start; }
			set
			{
				start = value;
				timer.Enabled = value && lakeImage != null;
			}
		}

		private void OnTick(object sender, EventArgs e)
		{
			frame = (frame + 1) % numFrames;
			Invalidate();
		}

		/// <summary>Reflection frames of the image, shifted row by row.</summary>
		private void BuildFrames()
		{
			Bitmap source = new Bitmap(lakeImage);
			int w = source.Width, h = Math.Max(1, Height - source.Height);
			frames = new Bitmap[numFrames];
			double maxShift = 4.0 * waveHeight / 100.0;
			for (int f = 0; f < numFrames; f++)
			{
				Bitmap reflection = new Bitmap(w, h, PixelFormat.Format32bppArgb);
				using (Graphics g = Graphics.FromImage(reflection))
				{
					for (int y = 0; y < h; y++)
					{
						int sy = source.Height - 1 - (int)((long)y * source.Height / h);
						double depth = (double)y / h;
						double shift = maxShift * (0.3 + depth) / damping *
							Math.Sin(2 * Math.PI * (y / Math.Max(1.0, rippleGranularity) - (double)f / numFrames));
						g.DrawImage(source, new Rectangle((int)Math.Round(shift), y, w, 1), new Rectangle(0, sy, w, 1), GraphicsUnit.Pixel);
					}
				}
				frames[f] = reflection;
			}
			source.Dispose();
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			e.Graphics.Clear(BackColor);
			if (lakeImage == null)
				return;
			e.Graphics.DrawImage(lakeImage, 0, 0, lakeImage.Width, lakeImage.Height);
			if (Height <= lakeImage.Height)
				return;
			if (frames == null)
				BuildFrames();
			e.Graphics.DrawImage(frames[frame % frames.Length], 0, lakeImage.Height);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				timer.Dispose();
				if (frames != null)
					foreach (Bitmap b in frames)
						b.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
