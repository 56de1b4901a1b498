/*
 * Paints a progress bar from a float position kept inside an integer range, with optional bitmaps,
 * gradients, borders and centred text. Every property setter goes through Changed, which repaints
 * and then raises PropertyChanged. Minimum, Maximum and the value setters also clamp the position
 * again so it never leaves the range. OnPaint works out the filled rectangle from Fraction and
 * hands it to PaintFill. PaintFill uses the foreground bitmap, the gradient, a light-to-dark shade
 * or a solid colour, in that order of priority.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using GraphicControls.Controls.PELBETRO_Specific.Parent;

namespace GraphicControls.Controls.Misc
{
	/// <summary>
	/// Owner-drawn progress bar. The filled part is ValuePrecise between Minimum and Maximum,
	/// drawn in ForegroundColor, ForegroundBitmap, or a start/middle/end gradient when gradient
	/// colours are set; with Smooth false it is drawn in blocks of Step pixels. ShowProgressText
	/// writes ProgressText, or the percentage when ProgressText is empty, in the middle. Each
	/// property change raises PropertyChanged with the property that changed.
	/// </summary>
	[ToolboxItem(true)]
	public class ProgressBar : ParentControl
	{
		#region Fields
		private Color backgroundColor = SystemColors.Control;
		private Color foregroundColor = SystemColors.Highlight;
		private Color borderColor = SystemColors.ControlDark;
		private Border3DStyle border3D = Border3DStyle.Flat;
		private bool enable3DBorder;
		/// <summary>
		/// Stored as a float so that fractional progress can be set through ValuePrecise; Value
		/// rounds it.
		/// </summary>
		private float value;
		private int step = 10;
		private int minimum;
		private int maximum = 100;
		private bool smooth = true;
		private bool smoothGradientStep;
		private bool showProgressText;
		private string progressText = "";
		private Image backgroundBitmap;
		private Image foregroundBitmap;
		private Color progressTextHiglightColor = Color.Empty;
		private Color progressTextColor = Color.Empty;
		/// <summary>
		/// Color.Empty means unset; PaintFill uses the gradient only when both the start and end
		/// colours are set.
		/// </summary>
		private Color gradientStartColor = Color.Empty;
		private Color gradientMiddleColor = Color.Empty;
		private Color gradientEndColor = Color.Empty;
		private int waitingGradientSize = 30;
		private int waitingSpeed = 25;
		private int waitingStep = 5;
		private Orientation orientation = Orientation.Horizontal;
		#endregion

		public event ProgressBarPropertyChangedHandler PropertyChanged;

		#region Constructors
		public ProgressBar()
		{
			SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor, true);
		}

		/// <summary>A bar filled with a gradient from start through middle to end.</summary>
		public ProgressBar(Color _gradientStartColor, Color _gradientMiddleColor, Color _gradientEndColor) : this()
		{
			gradientStartColor = _gradientStartColor;
			gradientMiddleColor = _gradientMiddleColor;
			gradientEndColor = _gradientEndColor;
		}
		#endregion

		#region Properties
		public Color BackgroundColor			{ get { return backgroundColor; }			set { backgroundColor = value; Changed(ProgressBarProperty.BackgroundColor); } }
		public Color ForegroundColor			{ get { return foregroundColor; }			set { foregroundColor = value; Changed(ProgressBarProperty.ForegroundColor); } }
		public Color BorderColor				{ get { return borderColor; }				set { borderColor = value; Changed(ProgressBarProperty.BorderColor); } }
		public Border3DStyle Border3D			{ get { return border3D; }					set { border3D = value; Changed(ProgressBarProperty.Border3D); } }
		public bool Enable3DBorder				{ get { return enable3DBorder; }			set { enable3DBorder = value; Changed(ProgressBarProperty.Enable3DBorder); } }
		public int Step							{ get { return step; }						set { step = value; Changed(ProgressBarProperty.Step); } }
		public bool Smooth						{ get { return smooth; }					set { smooth = value; Changed(ProgressBarProperty.Smooth); } }
		public bool SmoothGradientStep			{ get { return smoothGradientStep; }		set { smoothGradientStep = value; Changed(ProgressBarProperty.Smooth); } }
		public bool ShowProgressText			{ get { return showProgressText; }			set { showProgressText = value; Changed(ProgressBarProperty.ShowProgressText); } }
		public string ProgressText				{ get { return progressText; }				set { progressText = (value == null) ? "" : value; Changed(ProgressBarProperty.ProgressText); } }
		public Image BackgroundBitmap			{ get { return backgroundBitmap; }			set { backgroundBitmap = value; Changed(ProgressBarProperty.BackgroundBitmap); } }
		public Image ForegroundBitmap			{ get { return foregroundBitmap; }			set { foregroundBitmap = value; Changed(ProgressBarProperty.ForegroundBitmap); } }
		public Color ProgressTextHiglightColor	{ get { return progressTextHiglightColor; }	set { progressTextHiglightColor = value; Changed(ProgressBarProperty.ProgressTextHiglightColor); } }
		public Color ProgressTextColor			{ get { return progressTextColor; }			set { progressTextColor = value; Changed(ProgressBarProperty.ProgressTextColor); } }
		public Color GradientStartColor			{ get { return gradientStartColor; }		set { gradientStartColor = value; Changed(ProgressBarProperty.GradientStartColor); } }
		public Color GradientMiddleColor		{ get { return gradientMiddleColor; }		set { gradientMiddleColor = value; Changed(ProgressBarProperty.GradientMiddleColor); } }
		public Color GradientEndColor			{ get { return gradientEndColor; }			set { gradientEndColor = value; Changed(ProgressBarProperty.GradientEndColor); } }
		public int WaitingGradientSize			{ get { return waitingGradientSize; }		set { waitingGradientSize = value; Changed(ProgressBarProperty.WaitingGradientSize); } }
		public int WaitingSpeed					{ get { return waitingSpeed; }				set { waitingSpeed = value; Changed(ProgressBarProperty.WaitingSpeed); } }
		public int WaitingStep					{ get { return waitingStep; }				set { waitingStep = value; Changed(ProgressBarProperty.WaitingStep); } }
		public Orientation Orientation			{ get { return orientation; }				set { orientation = value; Changed(ProgressBarProperty.Orientation); } }

		/// <summary>Lower end of the range; Value is raised to it if below.</summary>
		public int Minimum
		{
			get { return minimum; }
			set
			{
				minimum = value;
				// Keeps minimum <= maximum: with range 0..100 and value 50, setting Minimum to 120
				// moves Maximum to 120 and the value up to 120.
				if (maximum < minimum) maximum = minimum;
				this.value = Clamp(this.value);
				Changed(ProgressBarProperty.Minimun);
			}
		}

		/// <summary>Upper end of the range; Value is lowered to it if above.</summary>
		public int Maximum
		{
			get { return maximum; }
			set
			{
				maximum = value;
				// Lowering Maximum below Minimum drags Minimum down with it; the value is then
				// clamped to the new range.
				if (minimum > maximum) minimum = maximum;
				this.value = Clamp(this.value);
				Changed(ProgressBarProperty.Maximun);
			}
		}

		/// <summary>Position, kept between Minimum and Maximum.</summary>
		public int Value
		{
			// Math.Round rounds halves to the even neighbour, so 2.5 reads as 2 and 3.5 reads as
			// 4.
			get { return (int)Math.Round(value); }
			set { ValuePrecise = value; }
		}

		/// <summary>Position as a fraction-friendly value, kept between Minimum and Maximum.</summary>
		public float ValuePrecise
		{
			get { return value; }
			set
			{
				this.value = Clamp(value);
				Changed(ProgressBarProperty.Value);
			}
		}

		/// <summary>Part of the range reached, 0 to 1.</summary>
		[Browsable(false)]
		public float Fraction
		{
			// An empty range gives 0 instead of dividing by zero. Example: range 0..200 at 50
			// gives 0.25.
			get { return (maximum == minimum) ? 0f : (value - minimum) / (maximum - minimum); }
		}
		#endregion

		private float Clamp(float v)
		{
			if (v < minimum) return minimum;
			if (v > maximum) return maximum;
			return v;
		}

		private void Changed(ProgressBarProperty property)
		{
			// Invalidate only queues a repaint; listeners are then notified synchronously.
			Invalidate();
			if (PropertyChanged != null)
				PropertyChanged(this, property);
		}

		#region Painting
		protected override void OnPaint(PaintEventArgs e)
		{
			Graphics g = e.Graphics;
			Rectangle rect = ClientRectangle;
			if (rect.Width <= 0 || rect.Height <= 0)
				return;

			// A background bitmap is stretched over the whole client area and replaces
			// BackgroundColor.
			if (backgroundBitmap != null)
				g.DrawImage(backgroundBitmap, rect);
			else
				using (SolidBrush brush = new SolidBrush(backgroundColor))
					g.FillRectangle(brush, rect);

			// The fill sits one pixel inside the outer edge on every side.
			Rectangle inner = Rectangle.Inflate(rect, -1, -1);
			Rectangle fill = inner;
			if (orientation == Orientation.Horizontal)
			{
				// Example: inner width 198 at Fraction 0.25 gives 49 pixels. With Smooth off and
				// Step 10 this drops to 40, so the bar grows in whole steps.
				fill.Width = (int)(inner.Width * Fraction);
				if (!smooth && step > 0)
					fill.Width -= fill.Width % step;
			}
			else
			{
				fill.Height = (int)(inner.Height * Fraction);
				if (!smooth && step > 0)
					fill.Height -= fill.Height % step;
				// Vertical bars fill from the bottom up.
				fill.Y = inner.Bottom - fill.Height;
			}
			if (fill.Width > 0 && fill.Height > 0)
				PaintFill(g, inner, fill);

			// The 3D border takes priority; otherwise a one-pixel border is drawn unless
			// BorderColor is Transparent or Empty.
			if (enable3DBorder)
				ControlPaint.DrawBorder3D(g, rect, border3D);
			else if (borderColor != Color.Transparent && borderColor != Color.Empty)
				using (Pen pen = new Pen(borderColor))
					g.DrawRectangle(pen, rect.X, rect.Y, rect.Width - 1, rect.Height - 1);

			if (showProgressText)
			{
				// An empty ProgressText shows the rounded percentage; for example, Fraction 0.256
				// shows "26%".
				string text = (progressText.Length > 0) ? progressText : ((int)Math.Round(Fraction * 100)).ToString() + "%";
				// Color.Empty falls back to the control's ForeColor.
				Color color = (progressTextColor != Color.Empty) ? progressTextColor : ForeColor;
				using (SolidBrush brush = new SolidBrush(color))
				using (StringFormat format = new StringFormat())
				{
					format.Alignment = StringAlignment.Center;
					format.LineAlignment = StringAlignment.Center;
					g.DrawString(text, Font, brush, rect, format);
				}
			}
		}

		private void PaintFill(Graphics g, Rectangle inner, Rectangle fill)
		{
			if (foregroundBitmap != null)
			{
				// The source rectangle is cut to the same share of the bitmap as the fill has of
				// the bar, so the image is uncovered rather than squeezed. For example, a
				// 200-pixel bitmap with 49 of 198 pixels filled uses its left 49 pixels. Math.Max
				// avoids dividing by zero.
				g.DrawImage(foregroundBitmap, fill, new Rectangle(0, 0, foregroundBitmap.Width * fill.Width / Math.Max(inner.Width, 1), foregroundBitmap.Height), GraphicsUnit.Pixel);
				return;
			}
			if (gradientStartColor != Color.Empty && gradientEndColor != Color.Empty)
			{
				// The gradient spans the whole bar, so the colour shows how far it is filled.
				LinearGradientMode mode = (orientation == Orientation.Horizontal) ? LinearGradientMode.Horizontal : LinearGradientMode.Vertical;
				using (LinearGradientBrush brush = new LinearGradientBrush(inner, gradientStartColor, gradientEndColor, mode))
				{
					if (gradientMiddleColor != Color.Empty)
					{
						// With a middle colour, the blend passes through it at the halfway point
						// of the bar.
						ColorBlend blend = new ColorBlend(3);
						blend.Colors = new Color[] { gradientStartColor, gradientMiddleColor, gradientEndColor };
						blend.Positions = new float[] { 0f, 0.5f, 1f };
						brush.InterpolationColors = blend;
					}
					g.FillRectangle(brush, fill);
				}
				return;
			}
			if (smoothGradientStep)
			{
				// Shaded fill: a vertical gradient from a lighter tint of ForegroundColor at the
				// top to ForegroundColor at the bottom.
				using (LinearGradientBrush brush = new LinearGradientBrush(inner, ControlPaint.Light(foregroundColor), foregroundColor, LinearGradientMode.Vertical))
					g.FillRectangle(brush, fill);
				return;
			}
			using (SolidBrush brush = new SolidBrush(foregroundColor))
				g.FillRectangle(brush, fill);
		}
		#endregion
	}
}
