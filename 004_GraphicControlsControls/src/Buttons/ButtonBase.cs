using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using GraphicControls.Utils;

namespace GraphicControls.Controls.Buttons
{
	#region Enumerations, delegates
	/// <summary>
	/// Look of an image button: one image per state.
	/// </summary>
	public enum BUTTON_STATE { NORMAL = 0, OVER, PRESSED, DISABLED };

	/// <summary>
	/// Echo of a button state change, so that a paired button can mirror it.
	/// </summary>
	public delegate void ButtonStateChangedHandler( object sender, BUTTON_STATE state );
	#endregion

	/// <summary>
	/// Image button: shows NormalImage, OverImage, PressedImage or DisabledImage by state, can
	/// make the colour at TransparentPoint transparent and then take clicks only on the opaque
	/// part, and can draw a text over the image. The mouse handlers are virtual so that derived
	/// buttons decide the state changes.
	/// </summary>
	[ToolboxItem(false)]
	public class ButtonBase : System.Windows.Forms.Button
	{
		#region Fields
		protected BUTTON_STATE buttonState = BUTTON_STATE.NORMAL;

		protected Image normalImage;
		protected Image overImage;
		protected Image pressedImage;
		protected Image disabledImage;
		protected bool normalImageSet;
		protected bool overImageSet;
		protected bool pressedImageSet;
		protected bool disabledImageSet;

		protected bool transparencyEnabled;
		protected Point transparentPoint = new Point(1, 1);
		protected bool useAlphaChannel;
		protected bool allowToggleWhenEnableFalse;
		protected bool dragAndDrop;

		protected bool enableText;
		protected string displayButtonText = "";
		protected Color displayTextColor = Color.WhiteSmoke;
		protected short sizeOfFont = 15;
		protected StringAlignment textAlignment = StringAlignment.Center;

		/// <summary>
		/// Opaque part of the normal image when transparency is on; null means the whole control.
		/// </summary>
		private Region clickRegion;
		#endregion

		#region Events
		[Category("Echo")]
		[Description("Notifies subscribers that the button state has been changed, typically another button")]
		public event ButtonStateChangedHandler GraphicButtonStateEcho;
		#endregion

		#region Constructor
		public ButtonBase()
		{
			SetStyle(ControlStyles.SupportsTransparentBackColor, true);
			FlatStyle = FlatStyle.Flat;
			FlatAppearance.BorderSize = 0;
			FlatAppearance.MouseDownBackColor = Color.Transparent;
			FlatAppearance.MouseOverBackColor = Color.Transparent;
			BackColor = Color.Transparent;

			MouseLeave += new EventHandler(OnMouseLeave);
			MouseEnter += new EventHandler(OnMouseEnter);
			MouseDown += new MouseEventHandler(OnMouseDown);
			MouseUp += new MouseEventHandler(OnMouseUp);
			MouseMove += new MouseEventHandler(OnMouseMove);
			EnabledChanged += new EventHandler(OnEnabledChanged);
		}
		#endregion

		#region Properties
		[Category("Appearance"), Description("Image displayed in the normal state")]
		public Image NormalImage
		{
			get { return normalImage; }
			set
			{
				normalImage = PrepareImage(value);
				normalImageSet = (normalImage != null);
				UpdateClickRegion();
				if (buttonState == BUTTON_STATE.NORMAL || (buttonState == BUTTON_STATE.DISABLED && !disabledImageSet))
				{
					Image = normalImage;
				}
				Invalidate();
			}
		}

		[Category("Appearance"), Description("Image displayed when the cursor is over the button")]
		public Image OverImage
		{
			get { return overImage; }
			set
			{
				overImage = PrepareImage(value);
				overImageSet = (overImage != null);
			}
		}

		[Category("Appearance"), Description("Image displayed when the user presses the button")]
		public Image PressedImage
		{
			get { return pressedImage; }
			set
			{
				pressedImage = PrepareImage(value);
				pressedImageSet = (pressedImage != null);
			}
		}

		[Category("Appearance"), Description("Image displayed when the button is disabled")]
		public Image DisabledImage
		{
			get { return disabledImage; }
			set
			{
				disabledImage = PrepareImage(value);
				disabledImageSet = (disabledImage != null);
				if (!Enabled && disabledImageSet)
				{
					buttonState = BUTTON_STATE.DISABLED;
					Image = disabledImage;
					Invalidate();
				}
			}
		}

		/// <summary>
		/// When true, the colour of the pixel at TransparentPoint is made transparent in every image
		/// set afterwards, and clicks count only on the remaining part of the normal image.
		/// </summary>
		[Category("Appearance")]
		public bool TransparencyEnabled
		{
			get { return transparencyEnabled; }
			set { transparencyEnabled = value; UpdateClickRegion(); }
		}

		[Category("Appearance")]
		public Point TransparentPoint
		{
			get { return transparentPoint; }
			set { transparentPoint = value; UpdateClickRegion(); }
		}

		/// <summary>
		/// When true the images keep their own alpha channel; otherwise they are drawn opaque.
		/// </summary>
		[Category("Appearance")]
		public bool UseAlphaChannel
		{
			get { return useAlphaChannel; }
			set { useAlphaChannel = value; }
		}

		/// <summary>
		/// Lets toggle buttons change state, and raise their events, while disabled.
		/// </summary>
		[Category("Behavior")]
		public bool AllowToggleWhenEnableFalse
		{
			get { return allowToggleWhenEnableFalse; }
			set { allowToggleWhenEnableFalse = value; }
		}

		[Category("Behavior")]
		public bool DragAndDrop
		{
			get { return dragAndDrop; }
			set { dragAndDrop = value; AllowDrop = value; }
		}

		[Category("Appearance")]
		public bool EnableText
		{
			get { return enableText; }
			set { enableText = value; Invalidate(); }
		}

		[Category("Appearance")]
		public string DisplayButtonText
		{
			get { return displayButtonText; }
			set { displayButtonText = (value == null) ? "" : value; Invalidate(); }
		}

		[Category("Appearance")]
		public Color DisplayTextColor
		{
			get { return displayTextColor; }
			set { displayTextColor = value; Invalidate(); }
		}

		[Category("Appearance")]
		public short SizeOfFont
		{
			get { return sizeOfFont; }
			set { sizeOfFont = value; Invalidate(); }
		}

		[Category("Appearance")]
		public StringAlignment TextAlignment
		{
			get { return textAlignment; }
			set { textAlignment = value; Invalidate(); }
		}

		/// <summary>
		/// True when clicks are limited to the opaque part of the normal image.
		/// </summary>
		[Browsable(false)]
		public bool ClickRegionEnabled
		{
			get { return clickRegion != null; }
		}

		[Browsable(false)]
		public BUTTON_STATE ButtonState
		{
			get { return buttonState; }
		}
		#endregion

		#region Click region
		/// <summary>
		/// True when the point (client coordinates) lies on the button: inside the opaque part of
		/// the normal image when a click region is in use, else inside the client area.
		/// </summary>
		public bool IsPointInClickRegion(Point point)
		{
			if (clickRegion != null)
			{
				return clickRegion.IsVisible(point);
			}
			return ClientRectangle.Contains(point);
		}

		private void UpdateClickRegion()
		{
			if (clickRegion != null)
			{
				clickRegion.Dispose();
				clickRegion = null;
			}
			Bitmap bitmap = normalImage as Bitmap;
			if (transparencyEnabled && bitmap != null &&
				transparentPoint.X >= 0 && transparentPoint.X < bitmap.Width &&
				transparentPoint.Y >= 0 && transparentPoint.Y < bitmap.Height)
			{
				clickRegion = ResourceHelper.BitmapToRegion(bitmap, bitmap.GetPixel(transparentPoint.X, transparentPoint.Y), TransparencyMode.ColorKeyTransparent);
			}
		}

		/// <summary>
		/// Makes the key colour transparent in a copy of the image when transparency is on.
		/// </summary>
		private Image PrepareImage(Image image)
		{
			Bitmap bitmap = image as Bitmap;
			if (!transparencyEnabled || bitmap == null ||
				transparentPoint.X < 0 || transparentPoint.X >= bitmap.Width ||
				transparentPoint.Y < 0 || transparentPoint.Y >= bitmap.Height)
			{
				return image;
			}
			Bitmap copy = new Bitmap(bitmap);
			copy.MakeTransparent(copy.GetPixel(transparentPoint.X, transparentPoint.Y));
			return copy;
		}
		#endregion

		#region Echo
		protected void NotifyButtonStateEcho(object sender, BUTTON_STATE state)
		{
			if (GraphicButtonStateEcho != null)
				GraphicButtonStateEcho(this, state);
		}

		/// <summary>
		/// Takes the state and image of the paired button without echoing it back.
		/// </summary>
		protected void OnGraphicButtonStateEchoHandler(object sender, BUTTON_STATE state)
		{
			if (buttonState == state)
				return;
			buttonState = state;
			switch (state)
			{
				case BUTTON_STATE.NORMAL:	Image = normalImage; break;
				case BUTTON_STATE.OVER:		if (overImageSet) Image = overImage; break;
				case BUTTON_STATE.PRESSED:	if (pressedImageSet) Image = pressedImage; break;
				case BUTTON_STATE.DISABLED:	if (disabledImageSet) Image = disabledImage; break;
			}
			Invalidate(false);
		}

		protected void OnGraphicButtonEnabledChangedEchoHandler(object sender, EventArgs e)
		{
			Control control = sender as Control;
			if (control != null && Enabled != control.Enabled)
				Enabled = control.Enabled;
		}
		#endregion

		#region Mouse and state handlers
		protected virtual void OnMouseLeave(object sender, EventArgs e)
		{
		}

		protected virtual void OnMouseEnter(object sender, EventArgs e)
		{
		}

		protected virtual void OnMouseDown(object sender, MouseEventArgs e)
		{
		}

		protected virtual void OnMouseUp(object sender, MouseEventArgs e)
		{
		}

		protected virtual void OnMouseMove(object sender, MouseEventArgs e)
		{
		}

		protected virtual void OnEnabledChanged(object sender, EventArgs e)
		{
		}
		#endregion

		#region Painting
		protected override void OnPaint(PaintEventArgs e)
		{
			Image image = Image;
			if (image == null)
			{
				base.OnPaint(e);
				return;
			}
			// A transparent back colour shows the parent through the button.
			base.OnPaintBackground(e);
			if (useAlphaChannel || transparencyEnabled)
			{
				e.Graphics.DrawImage(image, new Rectangle(0, 0, image.Width, image.Height));
			}
			else
			{
				e.Graphics.DrawImageUnscaled(image, 0, 0);
			}
			if (enableText && displayButtonText.Length > 0)
			{
				using (Font font = new Font(Font.FontFamily, sizeOfFont, Font.Style, GraphicsUnit.Pixel))
				using (SolidBrush brush = new SolidBrush(Enabled ? displayTextColor : SystemColors.GrayText))
				using (StringFormat format = new StringFormat())
				{
					format.Alignment = textAlignment;
					format.LineAlignment = StringAlignment.Center;
					e.Graphics.DrawString(displayButtonText, font, brush, ClientRectangle, format);
				}
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && clickRegion != null)
			{
				clickRegion.Dispose();
				clickRegion = null;
			}
			base.Dispose(disposing);
		}
		#endregion
	}
}
