/*
 * Shows a borderless, 65% opaque copy of a dragged E-map item's image that follows the mouse and
 * reports where it was dropped. The full constructor stores the item, the grab offset, the
 * starting screen point, the source control and the E-map client area in screen coordinates, then
 * starts dragging and asks for mouse capture. While dragging, mouse moves reposition the window;
 * mouse up hides it, releases capture and raises OnEMapItemDroppedEvent once with the final drop
 * point, so handlers must be attached before the button is released.
 */
using System;

using System.Drawing;
using System.Windows.Forms;

using GraphicControls.Controls;
using GraphicControls.Controls.Buttons;
using GraphicControls.Controls.PELBETRO_Specific.E_Map;
using GraphicControls.Controls.PELBETRO_Specific.Parent;

using GraphicControls.Controls.PELBETRO_Specific.Dump_Form;
using GraphicControls.Win32;

namespace GraphicControls.Controls.PELBETRO_Specific.E_Map
{
    internal class DragNDropEMapItemForm : ParentForm
    {
		#region Attributes

		
		private EMapItem item;
		
		/// <summary> 
        /// EventHandler associated with the EMapItemDroppedEventHandler delegate
		/// </summary> 
		public event EMapItemDroppedEventHandler OnEMapItemDroppedEvent;
		
		private Point center = new Point(0,0);
		
		// Used for moving.
		private bool dragging;
		/// <summary>
		/// Distance from the form's top-left corner to the grab point; it keeps the cursor over the
		/// same spot of the image while moving.
		/// </summary>
		private Point offset;

		// Appearance.
		private int frameWidth = 1;
		private Color frameColor = SystemColors.WindowFrame;
		private Color hilightColor = Color.Brown;
		private Color selectionColor = Color.LightYellow;
		
		// Used for movement.
		private Control sourceControl;
		private Point sourcePoint = new Point(0,0);
		/// <summary>
		/// Screen bounds of the E-map; a drop outside them sends the item back to sourcePoint.
		/// </summary>
		private Rectangle globalEMapRectangle;

		/// <summary>
		/// Win32 SetCapture returns the window that held capture before; that handle is kept here.
		/// </summary>
		private IntPtr previousSetCaptureHandle = IntPtr.Zero;


		#endregion Attributes
		
		
		#region Constructor

		public DragNDropEMapItemForm() : base() 
		{
			// Flag to tell the framework to use the OnPaint and OnPaintBackground methods.
			this.SetStyle(ControlStyles.UserPaint |
				ControlStyles.ResizeRedraw | 
				ControlStyles.SupportsTransparentBackColor | 
				ControlStyles.AllPaintingInWmPaint | 
				ControlStyles.DoubleBuffer, true);
			
			ShowInTaskbar = false;
			this.FormBorderStyle = FormBorderStyle.None;
			this.Visible = false;
			// Starts with no size; the full constructor sizes the form to the image and OnResize
			// keeps it there.
			Size = System.Drawing.Size.Empty;
			Opacity = 0.65;
		}		
		
		
		public DragNDropEMapItemForm(Point _offset, Point _sourcePoint, Image _image, EMapItem _eMapItem, Control _sourceControl, Rectangle _globalEMapRectangle) : this()
		{
			this.SuspendLayout();
			
			item = _eMapItem;
			
			this.BackgroundImage = _image;
			this.Size = _image.Size;
			
			offset = _offset;
			
			sourceControl = _sourceControl;
			
			sourcePoint = _sourcePoint;
			
			globalEMapRectangle = _globalEMapRectangle;
			
			this.ResumeLayout(false);
			
			// Marks the drag as active before the form is shown; OnVisibleChanged later sets
			// Capture from this flag.
			dragging = true;
			
			previousSetCaptureHandle = User32.SetCapture((int)this.Handle);
			
		}
		
		#endregion Constructor
		
		#region Properties

        public int FrameWidth
        {
            get
            {
                return frameWidth;
            }
            set
            {
                // Negative widths are ignored, yet the form still repaints.
                if (0 <= value)
                    frameWidth = value;

                Refresh();
            }
        }


        public Color FrameColor
        {
            get
            {
                return frameColor;
            }
            set
            {
                frameColor = value;
                Refresh();
            }
        }
        
        
        public Color HilightColor
        {
            get
            {
                return hilightColor;
            }
            set
            {
                hilightColor = value;
                Refresh();
            }
        }

        
        public Color SelectionColor
        {
            get
            {
                return selectionColor;
            }
            set
            {
                selectionColor = value;
                Refresh();
            }
        }
		#endregion Properties


		#region Event handlers
		

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            
            if (!this.Visible)
                return;

            // Example: mouse at (500,300) with offset (12,8) puts the form at (488,292).
            DesktopLocation = new Point(Control.MousePosition.X - offset.X, Control.MousePosition.Y - offset.Y);
            // The mouse is captured once the window is up (the constructor's SetCapture comes
            // while it is hidden, and under Mono that Windows call changes nothing).
            BeginInvoke((MethodInvoker)delegate { Capture = dragging; });
            
        }

		#endregion Event handlers


		#region Mouse activity/events

        protected override void OnMouseMove(MouseEventArgs e)
        {
            if (dragging)
            {
                // Same placement as in OnVisibleChanged, tracking the cursor for as long as
                // dragging is set.
                DesktopLocation = new Point(Control.MousePosition.X - offset.X, Control.MousePosition.Y - offset.Y);
            }
        }

        // Stop dragging and report where the item was dropped.
        protected override void OnMouseUp(MouseEventArgs e)
        {
            // Hidden and released before notifying, so handlers run after the floating copy is
            // gone and mouse input is free again.
            this.Visible = false;
			
			dragging = false;
            
			User32.ReleaseCapture();
			Capture = false;
			
			Point point = new Point(0,0);
			
			// e is relative to this form, so it is turned into screen coordinates to compare with
			// globalEMapRectangle; a drop outside the map falls back to the point where the drag
			// began.
			if (globalEMapRectangle.Contains(this.PointToScreen(new Point(e.X, e.Y))))
			{           
				point = this.PointToScreen(new Point(e.X, e.Y));
			}
			else
			{ 
				point = sourcePoint;
			}
			
			// The event carries the item, the drop point, a copy of the offset, the starting point
			// and the source control.
			if (OnEMapItemDroppedEvent != null)
				OnEMapItemDroppedEvent(this, new DragNDropEMapItem(this.item, point, new Point(offset.X,offset.Y), sourcePoint, sourceControl));
			
        }		

        // Hide the form when it loses focus.
        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus(e);
            
            // Losing focus only hides the form; no drop event is raised and dragging stays set.
            this.Visible = false;
        }

		#endregion Mouse activity/events


		#region Painting

        /// <summary>
        /// Left empty because OnPaint covers the whole client area with the image, so nothing is
        /// erased first.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
        }


        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.DrawImage(this.BackgroundImage, this.ClientRectangle);
        }
		

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            
            // Any resize is undone, so the form always matches its image size.
            if (null != this.BackgroundImage && Size != this.BackgroundImage.Size)
               Size = this.BackgroundImage.Size;
        }
		#endregion Painting

    }
}
