/*
 * Provides a child control that marks a rectangle over its parent, which the user can move by
 * dragging or resize with eight handles shown while the pointer is over it. Mouse down records the
 * starting bounds and screen position. Mouse move sets the bounds from the deltas against that
 * start. Mouse up restores capture and calls CheckLocationAndSize, which trims the area or
 * disposes it against sourceRectToClip. When painting, the control shows the part of a shared
 * static bitmap that lies under it, scaled from parent coordinates and optionally remapped through
 * zoomInfo. The Relative properties rescale the bounds from the parent client area into
 * relativeAreaSize.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using GraphicControls.Win32;

namespace GraphicControls.Controls.PELBETRO_Specific.Video_Display
{
	public class SelectionArea : Parent.ParentUserControl
	{
		protected bool isFocused = false;
		protected bool dragging = false;
		/// <summary>
		/// Screen position of the mouse at button-down. Deltas during a move or resize are measured
		/// from it.
		/// </summary>
		protected Point dragPoint = Point.Empty;
		/// <summary>
		/// Coordinate space that RelativeLocation and RelativeSize scale into.
		/// </summary>
		protected Size relativeAreaSize = Size.Empty;
		/// <summary>
		/// When true, an area partly outside sourceRectToClip is trimmed to the overlap. When false
		/// it is left as it is.
		/// </summary>
		protected bool clipOverlappedSides = false;

		/// <summary>
		/// Bounds at button-down. All move and resize maths starts from this rather than from the
		/// current bounds, so errors do not build up across mouse moves.
		/// </summary>
		private Rectangle rectBeforeResize = Rectangle.Empty;
		/// <summary>
		/// With 6 x 6 handles the minimum side used throughout is 6 * 3 + 2 = 20 pixels.
		/// </summary>
		private Size resizeHandleSize = new Size(6, 6);
		/// <summary>
		/// Client-coordinate handles in this order: top-left, top-middle, top-right, middle-left,
		/// middle-right, bottom-left, bottom-middle, bottom-right.
		/// </summary>
		private Rectangle[] resizeHandleRects = new Rectangle[8];
		/// <summary>
		/// -1 when no handle is being dragged. Otherwise it holds the index into resizeHandleRects.
		/// </summary>
		private int resizeDirection = -1;
		private Color resizeHandleColor = Color.Red;
        /// <summary>
        /// Region in parent coordinates that the area must stay within, and that the background
        /// image is mapped onto in OnPaint.
        /// </summary>
        internal Rectangle sourceRectToClip;
        /// <summary>
        /// Static, so every area paints from the same image.
        /// </summary>
        private static Bitmap refToBackgroundImage = null;
        private static Size backgroundImageSize = new Size();
        /// <summary>
        /// Capture handle returned at button-down, put back at button-up.
        /// </summary>
        private IntPtr previousSetCaptureHandle = IntPtr.Zero;
		private System.ComponentModel.Container components;

        #region Constructor

        /// <summary>
        /// When set with ZoomOverlay on, OnPaint remaps the background source rectangle.
        /// </summary>
        internal DIGITAL_ZOOM_INFO zoomInfo;

		public SelectionArea(Control	_parent		,
							Point		_location	,
							Size		_initialSize,
							Size		_relativeSize,
							Color		_foreColor	,
							Color		_backColor	,
							Color		_resizeHandleColor,
							bool		_clipOverlappedSides,
                            Rectangle size)
		{
			// Double-buffered user painting with repaint on resize.
			SetStyle(ControlStyles.ResizeRedraw			|
					ControlStyles.AllPaintingInWmPaint	|
					ControlStyles.UserPaint				|
					ControlStyles.DoubleBuffer			, true);

			InitializeComponent();

            // because we are a childwindow, we need to set this explicitly
            this.Parent = _parent;

			this.Location = _location;
            // Trims the initial size so the area does not extend past the parent. For example,
            // parent width 400, X 350 and width 100 give width 50.
            if (_initialSize.Width + Location.X > _parent.Width)
            {
                _initialSize.Width = _parent.Width - Location.X;
            }
            if (_initialSize.Height + Location.Y > _parent.Height)
            {
                _initialSize.Height = _parent.Height - Location.Y;
            }
            // If this changes the size, OnSizeChanged enforces the 20-pixel minimum and sets up
            // the handle rectangles.
            this.Size = _initialSize;

			this.BackColor = _backColor;
			this.ForeColor = _foreColor;
			this.resizeHandleColor = _resizeHandleColor;
			this.clipOverlappedSides = _clipOverlappedSides;
			this.relativeAreaSize = _relativeSize;
            this.sourceRectToClip = size;

			// May detach and dispose this control at once. The collection's Add checks Parent for
			// that reason.
			CheckLocationAndSize();

			// If focus is taken, OnGotFocus brings the area in front of its siblings.
			Focus();
		}


        #endregion

		#region Properties

		public static Bitmap RefToBackgroundImage
		{
			get { return refToBackgroundImage; }
			// Also caches the image size for OnPaint's scale factors. Setting null keeps the old
			// size, but OnPaint checks the reference first.
			set 
            {
                refToBackgroundImage = value;
                if (refToBackgroundImage != null)
                {
                    backgroundImageSize = refToBackgroundImage.Size;
                }
			}
		}

		public Rectangle RelativeRectangle
		{
			get { return new Rectangle(RelativeLocation, RelativeSize); }
		}

		public Point RelativeLocation
		{
			// For example, relativeAreaSize width 1000, parent client width 500 and Left 100 give
			// X 200. Floor drops any fraction.
			get { return new Point((int)Math.Floor(relativeAreaSize.Width / (float)Parent.ClientRectangle.Width * Left), (int)Math.Floor(relativeAreaSize.Height / (float)Parent.ClientRectangle.Height * Top)); }
		}

		public Size RelativeSize
		{
			get { return new Size((int)Math.Floor(relativeAreaSize.Width / (float)Parent.ClientRectangle.Width * Width), (int)Math.Floor(relativeAreaSize.Height / (float)Parent.ClientRectangle.Height * Height)); }
		}

		#endregion

        #region Public methods

        /// <summary>
        /// Scales position and size by the ratio of the new size to the stored one, then stores the
        /// new size, keeping its X and Y. For example, an old width of 400 and a new width of 800
        /// give factor 2, so X 50 becomes 100.
        /// </summary>
        internal void UpdateLocationAndSizeWhenParentSizeChanged(Size _newSize)
        {
            double divHeight = ((double)_newSize.Height) / sourceRectToClip.Height;
            double divWidth = ((double)_newSize.Width) / sourceRectToClip.Width;

            sourceRectToClip.Width = _newSize.Width;
            sourceRectToClip.Height = _newSize.Height;

            this.Location = new Point((int)(divWidth * Location.X), (int)(divHeight * Location.Y));
            this.Size = new Size((int)(Width * divWidth), (int)(Height * divHeight));

        }

		protected void CheckLocationAndSize()
		{
            Rectangle sourceRect = Rectangle.FromLTRB(sourceRectToClip.Left, sourceRectToClip.Top, sourceRectToClip.Right, sourceRectToClip.Bottom);

            // An area fully inside is kept unless it has zero width or height.
            if (sourceRect.Contains(this.Bounds))
            {
                if (this.Width == 0 || this.Height == 0)
                {
                    Parent = null;
                    Dispose();
                }
                return;
            }

            // Partial overlap: when clipping is on, the area shrinks to the overlap. It is
            // disposed instead if the overlap is under 20 pixels on either side, which is the
            // minimum size.
            if (this.Bounds.IntersectsWith(sourceRect))
            {
                if (clipOverlappedSides == false)
                {
                    return;
                }
                else
                {
                    Rectangle intersection = Rectangle.Intersect(this.Bounds, sourceRect);

                    if (intersection.Width < 20 || intersection.Height < 20)
                    {
                        Parent = null;
                        Dispose();
                        return;
                    }

                    this.Bounds = intersection;
                }
            }
            else
            {
                // No overlap at all: the area is detached and disposed, and the Disposed event
                // lets the collection drop it.
                Parent = null;
                Dispose();
            }
        }


		#endregion

		#region Private methods

		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}

		/// <summary>
		/// Recomputes handle rectangles from the current size. OnSizeChanged calls it only once
		/// both sides reach the minimum.
		/// </summary>
		private void SetResizeHandles()
		{
			int w, h;
			w = this.Size.Width;
			h = this.Size.Height;

			resizeHandleRects[0] = new Rectangle(0, 0, resizeHandleSize.Width, resizeHandleSize.Height);
			resizeHandleRects[1] = new Rectangle((w - resizeHandleSize.Width) / 2, 0, resizeHandleSize.Width, resizeHandleSize.Height);
			resizeHandleRects[2] = new Rectangle(w - resizeHandleSize.Width, 0, resizeHandleSize.Width, resizeHandleSize.Height);
			resizeHandleRects[3] = new Rectangle(0, (h - resizeHandleSize.Height) / 2, resizeHandleSize.Width, resizeHandleSize.Height);
			resizeHandleRects[4] = new Rectangle(w - resizeHandleSize.Width, (h - resizeHandleSize.Height) / 2, resizeHandleSize.Width, resizeHandleSize.Height);
			resizeHandleRects[5] = new Rectangle(0, h - resizeHandleSize.Height, resizeHandleSize.Width, resizeHandleSize.Height);
			resizeHandleRects[6] = new Rectangle((w - resizeHandleSize.Width) / 2, h - resizeHandleSize.Height, resizeHandleSize.Width, resizeHandleSize.Height);
			resizeHandleRects[7] = new Rectangle(w - resizeHandleSize.Width, h - resizeHandleSize.Height, resizeHandleSize.Width, resizeHandleSize.Height);
		}

		private void DrawResizeHandles(Graphics _g)
		{
			SolidBrush brush = new SolidBrush(resizeHandleColor);

			foreach (Rectangle rectangle in resizeHandleRects)
			{
				_g.FillRectangle(brush, rectangle);
			}

			brush.Dispose();
		}

		#endregion

		#region EventHandlers

		protected override void OnGotFocus(EventArgs e)
		{
			base.OnGotFocus (e);

			BringToFront();
		}

		protected override void OnMouseEnter(EventArgs e)
		{
			isFocused = true;
			Refresh();

			base.OnMouseEnter (e);
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			isFocused = false;
			Refresh();

			base.OnMouseLeave (e);
		}

		protected override void OnSizeChanged(EventArgs e)
		{
			// Setting Width raises OnSizeChanged again, and that nested call places the handles.
			// The return skips the base call for the undersized step.
			if (this.Width < resizeHandleSize.Width * 3 + 2)
			{
                this.Width = resizeHandleSize.Width * 3 + 2;
				return;
			}
			else if (this.Height < resizeHandleSize.Height * 3 + 2)
			{
                this.Height = resizeHandleSize.Height * 3 + 2;
                return;
			}

            if (this.Width >= resizeHandleSize.Width * 3 + 2 && this.Height >= resizeHandleSize.Height * 3 + 2)
            {

                // Keeps the area inside the parent's client area by shifting it rather than
                // shrinking it.
                if (this.Right > this.Parent.ClientRectangle.Width)
                {
                    this.Left = this.Left - (this.Right - this.Parent.ClientRectangle.Width);
                }
                if (this.Bottom > this.Parent.ClientRectangle.Height)
                {
                    this.Top = this.Top - (this.Bottom - this.Parent.ClientRectangle.Height);
                }
                SetResizeHandles();
            }
            

			base.OnSizeChanged (e);
		}

		/// <summary>
		/// Left empty because OnPaint clears the whole client area itself.
		/// </summary>
		protected override void OnPaintBackground(PaintEventArgs pevent)
		{
        }

        protected override void OnPaint(PaintEventArgs e)
		{

            e.Graphics.Clear(BackColor);

            if (refToBackgroundImage != null)
            {
                // Scale from parent coordinates to image pixels. For example, an image 1280 wide
                // over a source width of 640 gives 2.0, so Left 100 with source X 0 reads from
                // image x 200.
                float divWidth = ((float)backgroundImageSize.Width / sourceRectToClip.Width);
                float divHeight = ((float)backgroundImageSize.Height / sourceRectToClip.Height);

                int xPosition = (int)((Left - sourceRectToClip.X) * divWidth);
                int yPosition = (int)((Top - sourceRectToClip.Y) * divHeight);
                int width = (int)(Width * divWidth);
                int height = (int)(Height * divHeight);

                // The region is rescaled by ZoomRect over OldSourceRect and shifted by the
                // difference of their origins.
                if (zoomInfo != null && zoomInfo.ZoomOverlay)
                {
                    divWidth = (float)zoomInfo.ZoomRect.Width / zoomInfo.OldSourceRect.Width;
                    divHeight = (float)zoomInfo.ZoomRect.Height / zoomInfo.OldSourceRect.Height;

                    int xDiff = zoomInfo.ZoomRect.X - zoomInfo.OldSourceRect.X;
                    int yDiff = zoomInfo.ZoomRect.Y - zoomInfo.OldSourceRect.Y;

                    xPosition = (int)((xPosition * divWidth) + xDiff);
                    yPosition = (int)((yPosition * divHeight) + yDiff);
                    width = (int)(width * divWidth);
                    height = (int)(height * divHeight);
                }

                // Stretches the computed image region to fill the whole control.
                e.Graphics.DrawImage(refToBackgroundImage, new Rectangle(0,0,this.Width,this.Height), new Rectangle(xPosition,yPosition,width,height), GraphicsUnit.Pixel);
            }

            Pen pen = new Pen(ForeColor, 2);

			e.Graphics.DrawRectangle(pen, this.ClientRectangle);

			pen.Dispose();

			// Handles are drawn only while the pointer is inside, as tracked by OnMouseEnter and
			// OnMouseLeave.
			if (isFocused)
			{
				DrawResizeHandles(e.Graphics);
			}
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			if (Enabled == false){ return; }

			// Only single left clicks start a move or resize. Double clicks do neither.
			if (e.Button == MouseButtons.Left && e.Clicks == 1)
			{
                // Capture keeps mouse moves arriving when the pointer leaves the control during a
                // drag. The previous holder is saved so it can be restored.
                previousSetCaptureHandle = User32.SetCapture(Handle.ToInt32());
                                
				// Uses screen coordinates because the control itself moves while dragging, which
				// would shift client coordinates.
				dragPoint = new Point(MousePosition.X, MousePosition.Y);
				rectBeforeResize = this.Bounds;

				Point pptClient = PointToClient(dragPoint);
				for (int i = 0; i < resizeHandleRects.Length; i++)
				{
					if (resizeHandleRects[i].Contains(pptClient))
					{
						resizeDirection = i;

						switch (i)
						{
							case 0: Cursor = Cursors.SizeNWSE; break;
							case 1: Cursor = Cursors.SizeNS;   break;
							case 2: Cursor = Cursors.SizeNESW; break;
							case 3: Cursor = Cursors.SizeWE;   break;
							case 4: Cursor = Cursors.SizeWE;   break;
							case 5: Cursor = Cursors.SizeNESW; break;
							case 6: Cursor = Cursors.SizeNS;   break;
							case 7: Cursor = Cursors.SizeNWSE; break;
						}

						break;
					}
				}

				// A press outside every handle starts a move.
				if (resizeDirection == -1)
				{
					dragging = true;
					Cursor = Cursors.SizeAll;
				}
			}

			base.OnMouseDown (e);
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			if (Enabled == false){ return; }

			base.OnMouseMove (e);

			// The cursor is updated on every mouse move, even with no button pressed.
			bool overHandle = false;
			Point pptClient = new Point(e.X, e.Y);
			for (int i = 0; i < resizeHandleRects.Length; i++)
			{
				if (resizeHandleRects[i].Contains(pptClient))
				{
					switch (i)
					{
						case 0: Cursor = Cursors.SizeNWSE; break;
						case 1: Cursor = Cursors.SizeNS;   break;
						case 2: Cursor = Cursors.SizeNESW; break;
						case 3: Cursor = Cursors.SizeWE;   break;
						case 4: Cursor = Cursors.SizeWE;   break;
						case 5: Cursor = Cursors.SizeNESW; break;
						case 6: Cursor = Cursors.SizeNS;   break;
						case 7: Cursor = Cursors.SizeNWSE; break;
					}

					overHandle = true;

					break;
				}
			}

			if (overHandle == false)
			{
				Cursor = Cursors.SizeAll;
			}

			if (dragging)
			{
				int dx = MousePosition.X - dragPoint.X;
				int dy = MousePosition.Y - dragPoint.Y;

				// The new position is the start position plus the mouse delta.
				Left = rectBeforeResize.Left + dx;
				Top  = rectBeforeResize.Top  + dy;
			}
			else if (resizeDirection >= 0)
			{
				int dx = MousePosition.X - dragPoint.X;
				int dy = MousePosition.Y - dragPoint.Y;

				switch (resizeDirection)
				{
					// Left and top handles keep the opposite edge fixed. Below the minimum, the
					// side is pinned at 20 and the near edge sits 20 pixels from the far edge. For
					// example, Left 100, Width 50 and dx 40 give Width 20 and Left 130.
					case 0: 
						if (rectBeforeResize.Width - dx >= (resizeHandleSize.Width * 3 + 2))
						{
							Width = rectBeforeResize.Width - dx;
							Left = rectBeforeResize.Left + dx;
						}
						else
						{
							Width = resizeHandleSize.Width * 3 + 2;
							Left = rectBeforeResize.Right - (resizeHandleSize.Width * 3 + 2);
						}

                        if (rectBeforeResize.Height - dy >= (resizeHandleSize.Height * 3 + 2))
                        {
                            Height = rectBeforeResize.Height - dy;
                            Top = rectBeforeResize.Top + dy;
                        }
                        else
                        {
                            Height = resizeHandleSize.Height * 3 + 2;
                            Top = rectBeforeResize.Bottom - (resizeHandleSize.Height * 3 + 2);
                        }
						break;

					case 1: 
						if (rectBeforeResize.Height - dy >= (resizeHandleSize.Height * 3 + 2))
						{
							Height	= rectBeforeResize.Height - dy;
							Top		= rectBeforeResize.Top + dy;
						}
						else
						{
                            Height = resizeHandleSize.Height * 3 + 2;
                            Top = rectBeforeResize.Bottom - (resizeHandleSize.Height * 3 + 2);
                        }
						break;

					case 2: 
						if (rectBeforeResize.Height - dy >= (resizeHandleSize.Height * 3 + 2))
						{
							Height	= rectBeforeResize.Height - dy;
							Top		= rectBeforeResize.Top + dy;
						}
						else
						{
                            Height = resizeHandleSize.Height * 3 + 2;
                            Top = rectBeforeResize.Bottom - (resizeHandleSize.Height * 3 + 2);
                        }

						// Right and bottom handles change only the size, and Left or Top stays
						// put.
						if (rectBeforeResize.Width + dx >= (resizeHandleSize.Width * 3 + 2))
						{
							Width	= rectBeforeResize.Width + dx;
						}
						else
						{
                            Width = resizeHandleSize.Width * 3 + 2;
						}
						break;

					case 3: 
						if (rectBeforeResize.Width - dx >= (resizeHandleSize.Width * 3 + 2))
						{
							Width = rectBeforeResize.Width - dx;
							Left = rectBeforeResize.Left + dx;
						}
						else
						{
                            Width = resizeHandleSize.Width * 3 + 2;
                            Left = rectBeforeResize.Right - (resizeHandleSize.Width * 3 + 2);
						}
						break;

					case 4:
						if (rectBeforeResize.Width + dx >= (resizeHandleSize.Width * 3 + 2))
						{
							Width = rectBeforeResize.Width + dx;
						}
						else
						{
                            Width = resizeHandleSize.Width * 3 + 2;
						}
						break;

					case 5: 
						if (rectBeforeResize.Width - dx >= (resizeHandleSize.Width * 3 + 2))
						{
							Width = rectBeforeResize.Width - dx;
							Left = rectBeforeResize.Left + dx;
						}
						else
						{
                            Width = resizeHandleSize.Width * 3 + 2;
                            Left = rectBeforeResize.Right - (resizeHandleSize.Width * 3 + 2);
						}

						if (rectBeforeResize.Height + dy >= (resizeHandleSize.Height * 3 + 2))
						{
							Height = rectBeforeResize.Height + dy;
						}
						else
						{
                            Height = resizeHandleSize.Height * 3 + 2;
						}
						break;

					case 6: 
						if (rectBeforeResize.Height + dy >= (resizeHandleSize.Height * 3 + 2))
						{
							Height = rectBeforeResize.Height + dy;
						}
						else
						{
                            Height = resizeHandleSize.Height * 3 + 2;
						}
						break;

					case 7:
						if (rectBeforeResize.Width + dx >= (resizeHandleSize.Width * 3 + 2))
						{
							Width = rectBeforeResize.Width + dx;
						}
						else
						{
                            Width = resizeHandleSize.Width * 3 + 2;
						}

                        if (rectBeforeResize.Height + dy >= (resizeHandleSize.Height * 3 + 2))
                        {
                            Height = rectBeforeResize.Height + dy;
                        }
                        else
                        {
                            Height = resizeHandleSize.Height * 3 + 2;
                        }
                        break;
				}

				// Repaints at once so the background region follows the new bounds.
				Refresh();
			}
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			if (Enabled == false){ return; }

            // Hands capture back to its previous holder, or releases it if there was none.
            if (previousSetCaptureHandle != IntPtr.Zero)
            {
                User32.SetCapture(previousSetCaptureHandle.ToInt32());
            }
            else
            {
                User32.ReleaseCapture();
            }

			dragPoint = Point.Empty;
			rectBeforeResize = Rectangle.Empty;

			// Only one of these can be active, since OnMouseDown sets dragging only when no handle
			// was hit.
			if (resizeDirection != -1)
			{
				resizeDirection = -1;
				Cursor = Cursors.Default;
			}
			else if (dragging)
			{
				dragging = false;
				Cursor = Cursors.Default;
			}

			// After every release the area is trimmed to sourceRectToClip or disposed.
			CheckLocationAndSize();

			base.OnMouseUp (e);
		}

		#endregion

		#region Destructor

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null)) 
			{
				components.Dispose();
			}

			base.Dispose (disposing);
		}

        #endregion
    }
}
