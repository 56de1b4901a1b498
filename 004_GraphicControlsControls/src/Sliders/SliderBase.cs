using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using GraphicControls.Utils;

namespace GraphicControls.Controls.Sliders
{
    /// <summary>
    /// Summary description for Slider.
    /// This is a base class for graphic sliders.
    /// </summary>
	[ToolboxItem(false)]
	public class SliderBase : GraphicControls.Controls.PELBETRO_Specific.Parent.ParentControl
	{
		/// <summary>
		/// Holds the tracker image cut into frames by AddStrip. Each frame has the size stored in
		/// trackerImageSize.
		/// </summary>
		protected ImageList trackerImageList = new ImageList();
		protected System.Drawing.Size trackerImageSize = new System.Drawing.Size(1, 1);
        protected Image trackerImage;//set with Designer
        protected Image normalImage;//image displayed when the slider is enabled
        protected Image disabledImage;//image displayed when the slider is disabled
        protected int max = 10;
        protected int _value;
        protected int previousValue;
		/// <summary>Minimum value</summary>
		protected int min;
        protected bool transEnabled = true;
        protected Point transPoint = new Point(1, 1);
		protected bool trackerTransEnabled = true;
		protected Point trackerTransPoint = new Point(1, 1);
        protected int trackerPos;
        protected Rectangle trackerRect = Rectangle.Empty;
		protected int offset;
        protected DrawState drawState;
		public event EventHandler ValueChanged;
		
        /// <summary>
        /// Creates a new instance of <see cref="SliderBase"/> that represents a slider who's width and 
        /// orientation must be set in the 
        /// BackgroundImage property. Transparency is disabled because it is not used, its value 
        /// is having no 
        /// effect on the appearance of the control. 
        /// </summary>
        public SliderBase()
		{
			// With Opaque and AllPaintingInWmPaint set, the control fills its whole area in
			// OnPaint, which is why OnPaintBackground stays empty.
			SetStyle(ControlStyles.UserPaint | ControlStyles.Opaque | ControlStyles.ResizeRedraw
				| ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
			
            // This overrides the true field initializer, so InitTrans builds the color-key region
            // only after TransparencyEnabled is set to true.
            transEnabled = false;
            transPoint = new Point(1, 1);
            // The control listens to its own EnabledChanged to swap BackgroundImage between the
            // normal and disabled images.
            EnabledChanged += new EventHandler(OnEnabledChanged);
		}
		
        /// <summary>
        /// Creates a new instance of <see cref="SliderBase"/> that represents a slider background image using the 
        /// specified image. Transparency is disabled. 
        /// </summary>
        /// <param name="backgroundImage">image used for slider's background</param>
        /// <param name="trackerImage"></param>
        public SliderBase(Bitmap backgroundImage, Bitmap trackerImage)
		{
			SetStyle(ControlStyles.UserPaint | ControlStyles.Opaque | ControlStyles.ResizeRedraw
				| ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
			// The BackgroundImage setter calls the virtual ResizeSkinnedSlider, so a derived
			// override runs here before the derived constructor body has run.
			this.BackgroundImage = backgroundImage;
			this.TrackerImage = trackerImage;
			
			transEnabled = false;
			transPoint = new Point(1, 1);
            EnabledChanged += new EventHandler(OnEnabledChanged);
		}
					
		protected override void OnPaint(PaintEventArgs pe)
		{
			base.OnPaint (pe);
			
			Graphics g = pe.Graphics;
			g.SmoothingMode = SmoothingMode.AntiAlias;
			
            // Order matters: the tracker is painted over the background.
            DrawBackground(g);
            DrawTracker(g);
		}
		
		protected override void OnPaintBackground(PaintEventArgs e)
		{
            //It is recommended to leave the OnPaintBackground empty (http://msdn2.microsoft.com/en-us/library/system.windows.forms.control.onpaint(VS.80).aspx)
		}
		
		protected override void OnHandleCreated(EventArgs e)
		{
			base.OnHandleCreated (e);
			
			// Minimum and Maximum clamp _value without moving the tracker, so the position is
			// recomputed once the handle exists.
			trackerPos = GetPosition(_value);
			
			// Builds the region and resizes the control to the background image. This happens only
			// on handle creation, so later changes to TransparencyEnabled or TransparentPoint take
			// effect only with a new handle.
			InitTrans();
		}
		
		protected override void OnMouseEnter(EventArgs e)
		{
			base.OnMouseEnter (e);
			
            // MousePosition is in screen coordinates, while trackerRect is in client coordinates.
            Point actualPoint = MousePosition;
            actualPoint = PointToClient(actualPoint);

            // trackerRect stays empty until a derived class sets it, and only then can the Hot
            // state be reached.
            if (trackerRect.Contains(actualPoint))
            {
                drawState = DrawState.Hot;
                Invalidate();
            }
		}
		
		protected override void OnMouseLeave(EventArgs e)
		{
			base.OnMouseLeave (e);
            drawState = DrawState.Normal;
            Invalidate();
		}		
		
        protected void OnEnabledChanged(object sender, EventArgs e)
        {
            Enabled = Enabled;
            // If there is no image for the new state, the current background image stays.
            if (!Enabled)
            {
                drawState = DrawState.Disabled;
                if (disabledImage != null)
                {
                    BackgroundImage = disabledImage;
                }
            }
            else
            {
                drawState = DrawState.Normal;
                if (normalImage != null)
                {
                    BackgroundImage = normalImage;
                }
            }
            Invalidate();
        }
		
		protected override void Dispose(bool disposing)
		{
			// The slider owns the images given to TrackerImage, NormalImage and DisabledImage and
			// disposes them here, so they must not be shared with other controls.
			if (disposing){
				if (trackerImage != null)
				{
					trackerImage.Dispose();
				}

				if (trackerImageList.Images.Empty == false)
				{
					trackerImageList.Images.Clear();
					trackerImageList.Dispose();
				}
                if (normalImage != null)
                {
                    normalImage.Dispose();
                }
                if (disabledImage != null)
                {
                    disabledImage.Dispose();
                }
			}
			base.Dispose(disposing);
		}

        #region Drawing
        protected virtual void DrawBackground(Graphics g)
        {
            Rectangle clientArea = ClientRectangle;
            if (BackgroundImage != null)
            {
                // The image is drawn at its own size, not stretched; InitTrans sizes the control
                // to match it.
                g.DrawImage(BackgroundImage, clientArea.Left, clientArea.Top, BackgroundImage.Width, BackgroundImage.Height);
            }
        }
        protected virtual void DrawTracker(Graphics g)
		{
		}
        #endregion

        #region Movment
        /// <summary>
        /// Hooks for derived sliders: GetValue maps a pixel position to a value and GetPosition
        /// does the reverse. The base returns 0.
        /// </summary>
        protected virtual int GetValue(int position)
		{
			return 0;
		}

		protected virtual int GetPosition (int _value)
		{
			return 0;
		}
		#endregion
		
        #region Skinning
        protected virtual void ResizeSkinnedSlider()
        {
        }
        #endregion

        #region Properties
		/// <summary>
		/// The size of the each tracker image.
		/// </summary>
		/// <value>The width of TrackerImageSize has to be allways 
		/// 1/n of the width of the TrackerImage</value>
		[Category("Appearance")]
		[Description("Size of tracker image")]
		public System.Drawing.Size TrackerImageSize 
		{
			get 
			{
				return trackerImageSize;
			}
			set 
			{
				// Ignored until a tracker image exists. Only the height is checked against the
				// image. The width is expected to divide the strip width; for example, a 60-pixel
				// strip with width 20 yields three frames.
				if (trackerImage == null) {
					return;
				}

				// If the new size is less than the old
				// keep the new, otherwise revert to the
				// old
				if (value.Height <= this.trackerImage.Size.Height)
				{
					if (value.Height <= this.trackerImage.Size.Height)
					{
						trackerImageSize = value;
						this.trackerImageList.ImageSize = value;
					}			
				}
				
				this.Invalidate();
			}
		}

		/// <summary>
		/// The image which represent the tracker.
		/// </summary>
		/// <value>The width of TrackerImageSize has to be allways 
		/// 1/n of the width of the TrackerImage</value>
		[Category("Appearance")]
		[Description("Tracker images file")]
		[DefaultValue(null)]
		public Image TrackerImage 
		{
			get
			{
				return trackerImage;
			}
			set
			{
				// Dispose of original tracker image
				if (trackerImage != null) {
					// Assigning an image hands it over to the slider, and the previous one is
					// disposed.
					trackerImage.Dispose();
				}
				
				// Set the image the user selected
				trackerImage = value;
				
				if (this.trackerImage != null)
				{
					trackerImageList.Images.Clear();
					// Sizing the list to the whole image before AddStrip makes the strip a single
					// frame, since AddStrip needs the strip width to be a multiple of the frame
					// width. ImageList rejects sides over 256 pixels.
					this.TrackerImageSize = this.trackerImage.Size;
					this.trackerImageList.ColorDepth = ColorDepth.Depth24Bit;
					trackerImageList.Images.AddStrip(trackerImage);
					this.Invalidate();
				}
			}
		}

		/// <summary>
		/// The lookup reference for the background.
		/// </summary>
		[Category("Appearance")]
		[Description("Point that defines the transparent color for the background image")]
		public System.Drawing.Point TransparentPoint
		{
			get 
			{
				return this.transPoint;
			}
			set 
			{
				// Ignored while there is no background image, so BackgroundImage must be assigned
				// before this point. Points beyond the image keep the old value.
				if(this.BackgroundImage==null){
					return;
				}
				if(this.BackgroundImage.Size.Width>= value.X){
					if(this.BackgroundImage.Size.Height>= value.Y){
						this.transPoint = value;
					}
				}
			}
		}

		/// <summary>
		/// The lookup reference for the tracker.
		/// </summary>
		[Category("Appearance")]
		[Description("Point that defines the transparent color for the tracker images")]
		public System.Drawing.Point TrackerTransparentPoint 
		{
			get 
			{
				return this.trackerTransPoint;
			}
			set 
			{
				if(this.trackerImage==null){
					return;
				}
				if(this.TrackerImage.Size.Width>= value.X){
					if(this.TrackerImage.Size.Height>= value.Y){
						this.trackerTransPoint = value;

						// TrackerTransparencyEnabled is read only here, so changing it takes
						// effect only when this point is next assigned.
						if (trackerImage != null && trackerTransEnabled == true)
						{
							trackerImageList.TransparentColor = ((Bitmap)this.trackerImage).GetPixel(this.trackerTransPoint.X, this.trackerTransPoint.Y);
						}
						else
						{
							// Without tracker transparency, a fixed color is used as the image
							// list's transparent color.
							trackerImageList.TransparentColor = Color.Azure;
						}
					}
				}
			}
		}
		
		[Category("Appearance")]
		[DefaultValue(false)]
		[Description("Enables/disables transparent color for the background image")]
        public bool TransparencyEnabled
		{
			get 
			{
				return this.transEnabled;
			}
			set 
			{
                // Read only by InitTrans, when the handle is created.
                this.transEnabled = value;
			}
		}
		
		[Category("Appearance")]
		[DefaultValue(true)]
		[Description("Enables/disables transparent color for the tracker images")]
		public bool TrackerTransparencyEnabled
		{
			get 
			{
				return this.trackerTransEnabled;
			}
			set 
			{
				this.trackerTransEnabled = value;
			}
		}
		
		public int Value
		{
			get
			{
                return _value;
			}
			set
			{
                // previousValue is overwritten on every assignment, so after assigning the current
                // value again PreviousValue equals Value.
                previousValue = _value;

				// Clamped to [min, max]: with min 0 and max 10, assigning 15 stores 10.
				if (value > this.max)
				{
					_value = this.max;
				}
				else if (value < this.min)
				{
					_value = this.min;
				}
				else
				{
					_value = value;
				}

				// The tracker move, repaint and ValueChanged happen only when the stored value
				// actually changes.
				if (previousValue != _value)
				{
					trackerPos = GetPosition(_value);
					Invalidate();
					FireValueChanged();
				}
			}
		}
		
		public int PreviousValue
		{
			get
			{
				return previousValue;
			}
		}
		
		public int Minimum
		{
			get
			{
				return min;
			}
			set
			{
				// Keeps min below max: with max 10, assigning 10 or more stores 9. Clamping _value
				// here raises no ValueChanged and does not move the tracker.
				if (value >= max)
				{
					min = max-1;
				}
				else
				{
					min = value;
				}
				if(_value < min)
				{
					_value = min;
				}
			}
		}
		
		public int Maximum
		{
			get
			{
				return max;
			}
			set
			{
				// Keeps max above min: with min 0, assigning 0 stores 1. As with Minimum, clamping
				// raises no ValueChanged.
				if (value <= min)
				{
					max = min+1;
				}
				else
				{
					max = value;
				}
				if(_value > max)
				{
					_value = max;
				}
			}
		}

        /// <summary>
        /// The image used to display the slider when it's enabled.
        /// </summary>
        [Category("Appearance")]
        [Description("Image displayed when the slider is enabled or other images are not set")]
        public Image NormalImage
        {
            set
            {
                // NormalImage is mandatory. The old image is disposed, and the new one is shown at
                // once unless the disabled image is being shown.
                if (value == null)
                {
                    throw new ArgumentException("Mandatory image property 'NormalImage' for GraphicButton can not be null");
                }
                if (normalImage != null)
                {
                    normalImage.Dispose();
                }
                normalImage = value;

                if (drawState != DrawState.Disabled || disabledImage == null)
                {
                    BackgroundImage = normalImage;
                }
            }
            get
            {
                return normalImage;
            }
        }

        /// <summary>
        /// The image used to display the slider when it's disabled.
        /// </summary>
        [Category("Appearance")]
        [DefaultValue(null)]
        [Description("Image displayed when the slider is disabled")]
        public Image DisabledImage
        {
            set
            {
                // The old image is disposed even when null is assigned.
                if (disabledImage != null)
                {
                    disabledImage.Dispose();
                }
                if (value != null)
                {
                    disabledImage = value;
                    if (drawState == DrawState.Disabled)
                    {
                        BackgroundImage = disabledImage;
                    }
                }
                else
                {
                    disabledImage = null;
                    if (drawState == DrawState.Disabled)
                    {
                        BackgroundImage = normalImage;
                    }
                }
            }
            get
            {
                return disabledImage;
            }
        }

        /// <summary>
        /// By convention all images assigned to the BackgroundImage must have an alpha value of 255. 
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new Image BackgroundImage
        {
            set
            {
                // Every assignment, including those from the state images, lets a derived slider
                // resize its layout.
                base.BackgroundImage = value;
                ResizeSkinnedSlider();
            }
            get
            {
                return base.BackgroundImage;
            }
        }
		#endregion
		
		protected void InitTrans()
		{
            // Skipped in the designer, where DesignMode is true.
            if (DesignMode == false && BackgroundImage != null)
			{
                if (transEnabled == true)
				{
					//Generate the mask
                    Bitmap MaskImage = new Bitmap(BackgroundImage);
                    // The color key is the background pixel at transPoint. The copy is disposed
                    // once the region is built.
                    Color maskColor = MaskImage.GetPixel(transPoint.X, transPoint.Y);

                    this.Region = ResourceHelper.BitmapToRegion(MaskImage, maskColor, TransparencyMode.ColorKeyTransparent);
                    MaskImage.Dispose();
				}
				else
				{
					//Make a region using only the bounding
					//rect of the BackgroundImage
					GraphicsUnit pixel = GraphicsUnit.Pixel;
                    // Without transparency, the region is the image's bounding rectangle.
                    this.Region = new Region(BackgroundImage.GetBounds(ref pixel));
				}

				//Resize the control to the BackgroundImage
                this.Width = BackgroundImage.Width;
                this.Height = BackgroundImage.Height;
			}
		}
		
		private void FireValueChanged()
		{
			if (ValueChanged != null)
			{
				ValueChanged (this, EventArgs.Empty);
			}
		}
	}
}
