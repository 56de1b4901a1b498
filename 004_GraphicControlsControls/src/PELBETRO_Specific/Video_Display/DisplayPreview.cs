/*
 * Shows the live preview of one video channel inside a WinForms control, either by writing raw
 * frames into DirectDraw surfaces shown as a hardware overlay or by converting them into a 24-bit
 * RGB bitmap drawn with GDI+. Frames arrive through BltMT, which marshals to the UI thread, or
 * through Blt directly. Blt drops frames for other channels and raises FrameResolutionChanged when
 * the frame size or resolution changes, then takes the path chosen by BltMethod. In overlay mode
 * the surfaces must be prepared first: setting VideoStandard runs InitDirectDraw, and
 * OverlayRestore creates the overlay, because Blt returns false while no overlay surface exists.
 * Ordinary painting goes through DrawDisplay, which composes the background, subclass drawing and
 * label position into an offscreen bitmap and copies it to the window in one step.
 */
namespace GraphicControls.Controls.PELBETRO_Specific.Video_Display
{
    using System;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.Windows.Forms;
    using System.ComponentModel;
    using DirectDrawWrapper;
    using GraphicControls.Utils;
    using GraphicControls.Controls.PELBETRO_Specific.Parent;


    //+---------------------------------------------------------------------------
    //	Video Display Drawing
    //+---------------------------------------------------------------------------
    [ToolboxItem(false)]    // Do not allow the user to add this control in VS (NO DESIGN VIEW)
    public class DisplayPreview : ParentUserControl
    {
        // User Defined Types
        private DDVariables ddVars;             // DirectDrawWrapper Utility Variables
        /// <summary>
        /// The wrapper holds the DirectDraw surfaces (primary, offscreen, overlay) that every
        /// overlay-mode method works on. ddVars, above it, holds the rectangles and locked-surface
        /// descriptors those calls share, such as OffscreenRect set by InitDirectDraw, OverlayRect
        /// set by OverlayCreate and PrimaryRect set by Blt and OverlayUpdate.
        /// </summary>
        private DirectDrawWrapper.DDWrapper ddWrapper;            // DirectDrawWrapper Object

        // RGB OverlayOrBlt Rendering
        private bool canUseBltOverlayResample = false;             // Can the target machine use the OverlayOrBlt with resample

        // Remove flickering
        private Bitmap offscreenBitmap;
        /// <summary>
        /// Back buffer for GDI+ drawing: DrawDisplay renders into offscreenGrfx and then copies
        /// offscreenBitmap to the window. OnResize replaces both to match the client size.
        /// DrawDisplay and BltOffscreenBitmap do nothing once Dispose has set offscreenGrfx to
        /// null.
        /// </summary>
        private Graphics offscreenGrfx;

        // Deactivate Update 
        private bool canUseBltAsync = false;             // Can the target machine use the async blt
        /// <summary>
        /// Rectangle passed to UpdateOverlayToPrimary as the overlay source. Rectangle.Empty means
        /// no overlay has been shown since the last hide or destroy, and OverlayUpdate returns
        /// false in that state; Blt sets a new value on every overlay frame.
        /// </summary>
        private Rectangle overlaySrcRect = Rectangle.Empty;    // Source Rectangle (LTRB)

        // On/Off Video Rendering Overlay
        private bool useOverlayResample = true;
        /// <summary>
        /// When false, Blt rejects every frame, DrawBackground paints BackgroundImage or BackColor
        /// instead of the video area, and DrawText leaves the label where it already is.
        /// </summary>
        private bool enableDisplay = true;

        // Active Channel number
        protected int activeChannel = 0;

        // Channel Name
        protected string channelName = "Channel #";

        // Drawing variables
        protected SolidBrush drawBrush = new SolidBrush(Color.DarkBlue);
        protected Pen drawPen = new Pen(Color.DarkBlue);

        // Text Margin
        protected Point textMargin = new Point(10, 10);

        private bool viewTrackerInforOnly = false;
        /// <summary>
        /// Bound to SetDisplayPreview in the constructor; BltMT invokes it on the UI thread when a
        /// frame arrives from another thread.
        /// </summary>
        private ThreadDisplayEventDelegate SetDisplayPreviewDelegate;

        protected Image backgroundImage;
        /// <summary>
        /// Starts as INVALID, so InitDirectDraw cannot allocate an offscreen plane until a valid
        /// standard is assigned through VideoStandard.
        /// </summary>
        protected CSEnvironment.ANALOG_VIDEO_INPUT_STANDARD videoStandard = CSEnvironment.ANALOG_VIDEO_INPUT_STANDARD.INVALID;
        /// <summary>
        /// Set only by the VideoStandard setter; OverlayRestore needs a ratio that matches the
        /// standard before it creates any overlay.
        /// </summary>
        protected DISPLAY_RATIO displayRatio;
        protected CSEnvironment.RAW_VIDEO_DATA_FOURCC colorConversion = CSEnvironment.RAW_VIDEO_DATA_FOURCC.YUV422_YUY2;

        /// <summary>
        /// Starts as UNKNOWN, and Blt rejects UNKNOWN frames, so the first accepted frame always
        /// counts as a change and raises FrameResolutionChanged.
        /// </summary>
        protected CSEnvironment.VIDEO_DATA_RESOLUTION lastBlittedFrameResolution = CSEnvironment.VIDEO_DATA_RESOLUTION.UNKNOWN;
        /// <summary>
        /// Frame size from the last accepted Blt call, taken before any clamping to 1280x960, and
        /// compared with each new frame to detect a size change.
        /// </summary>
        protected Size prevBlitVideoSize = new Size(0, 0);

        /// <summary>
        /// Chooses the rendering path in Blt. OVERLAY, and any value not listed there, writes into
        /// DirectDraw surfaces; RGB_REGULAR and RGB_MMX convert into videoDataRGB and draw with
        /// GDI+.
        /// </summary>
        protected BLT_METHOD bltMethod = BLT_METHOD.OVERLAY;

        // RGB render variables
        private Bitmap videoDataRGB = null;
        /// <summary>
        /// Holds the channel index only while the RGB path of Blt calls DrawDisplay, and -1 at all
        /// other times. DrawBackground draws videoDataRGB only while it is not -1, so ordinary
        /// paints fill the video area with overlayColor instead.
        /// </summary>
        private int videoDataRGBChannelIndex = -1;

        // DirectDraw variables
        protected Color overlayColor = OVERLAY_BG_COLOR.MEMCPY_COLOR;
        /// <summary>
        /// overlayColor, above, is packed to an RGB value and passed as the color key in
        /// InitDirectDraw, fills the video area in GDI+ painting and is the label background set in
        /// the constructor.
        /// </summary>
        protected Color textColor = Color.Red;
        /// <summary>
        /// The channel name is shown by a child Label rather than painted text; DrawText only
        /// measures and moves it, and OnLayout keeps it on top of other children.
        /// </summary>
        protected Label labelText = new Label();

        /// <summary>
        /// Enables user painting with redraw on resize and all painting done in WM_PAINT, creates
        /// the DirectDraw helpers and a back buffer sized to the control, and adds the channel
        /// label. No surface is created here; that waits for VideoStandard and OverlayRestore.
        /// </summary>
        public DisplayPreview()
        {
            // Update control when it's resizing
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint, true);

            SetDisplayPreviewDelegate = new ThreadDisplayEventDelegate(this.SetDisplayPreview);

            // User Defined Types
            ddVars = new DDVariables();
            ddWrapper = new DirectDrawWrapper.DDWrapper();

            // Remove flickering
            offscreenBitmap = new Bitmap(this.Width, this.Height);
            offscreenGrfx = Graphics.FromImage(offscreenBitmap);

            // Set default control properties
            this.BackgroundColor = Color.Black;

            SuspendLayout();

            // 
            // labelText
            // 
            this.labelText.Location = new System.Drawing.Point(0, 0);
            this.labelText.Name = "labelText";
            // The label shows a 1-based number: with the default channelName and activeChannel 0
            // it reads "Channel #1".
            this.labelText.Text = channelName + ((int)(activeChannel + 1)).ToString();
            this.labelText.BackColor = this.overlayColor;
            this.labelText.ForeColor = this.textColor;
            this.labelText.AutoSize = true;
            this.Controls.Add(labelText);

            ResumeLayout(false);
        }

        //+---------------------------------------------------------------------------
        //	Video Display Drawing Properties
        //+---------------------------------------------------------------------------
        #region Settings

        // Sets the standart for rendering
        [Category("Video Settings"),
        Description("Video Blitting Method")]
        public BLT_METHOD BltMethod
        {
            get
            {
                return this.bltMethod;
            }
            set
            {
                // Changing the method frees the RGB bitmap, so the next RGB frame allocates one at
                // its own size, and notifies FrameResolutionChanged listeners, marshalled with
                // Invoke when called off the UI thread. No DirectDraw surface is created or
                // destroyed here.
                if (bltMethod != value)
                {
                    this.bltMethod = value;

                    if (this.videoDataRGB != null)
                    {
                        this.videoDataRGB.Dispose();
                        this.videoDataRGB = null;
                    }

                    // Notify parent about the rendering change
                    if (this.InvokeRequired)
                    {
                        if (frameResolutionChangedHandler != null)
                        {
                            this.Invoke(frameResolutionChangedHandler, new object[] { this, EventArgs.Empty });
                        }
                    }
                    else
                    {
                        if (frameResolutionChangedHandler != null)
                        {
                            frameResolutionChangedHandler(this, EventArgs.Empty);
                        }
                    }
                }
            }
        }

        // Video Standard
        [Category("Video Settings"),
        Description("Video Signal Standart")]
        public CSEnvironment.ANALOG_VIDEO_INPUT_STANDARD VideoStandard
        {
            get
            {
                return this.videoStandard;
            }
            set
            {
                // The same value, INVALID and UNKNOWN are ignored. NTSC gets the 3:2 ratio and PAL
                // the 5:4 one; any other valid standard keeps the previous ratio.
                if ((this.videoStandard != value) && (value != CSEnvironment.ANALOG_VIDEO_INPUT_STANDARD.INVALID) && (value != CSEnvironment.ANALOG_VIDEO_INPUT_STANDARD.UNKNOWN))
                {
                    this.videoStandard = value;
                    switch (this.videoStandard)
                    {
                        case CSEnvironment.ANALOG_VIDEO_INPUT_STANDARD.NTSC525_60:
                            this.displayRatio = DISPLAY_RATIO.THREE_2_TWO;
                            break;

                        case CSEnvironment.ANALOG_VIDEO_INPUT_STANDARD.PAL625_50_25:
                            this.displayRatio = DISPLAY_RATIO.FIVE_2_FOUR;
                            break;
                    }

                    // Rebuilds the DirectDraw state and offscreen plane for the new standard,
                    // which happens only in OVERLAY mode; the overlay surface itself is created
                    // only by OverlayRestore.
                    InitDirectDraw();
                }
            }
        }

        // Enable display
        public bool EnableDisplay
        {
            get
            {
                return this.enableDisplay;
            }
            set
            {
                // OverlayClean clears or repaints the video area at once, and Invalidate(true)
                // also repaints the child label.
                if (this.enableDisplay != value)
                {
                    this.enableDisplay = value;
                    OverlayClean();
                    this.Invalidate(true);

                    return;
                }
            }
        }

        // Channel Name
        public virtual string ChannelName
        {
            get
            {
                return this.channelName;
            }
            set
            {
                // Any string is accepted; with null the label shows just the 1-based channel
                // number, as string concatenation treats null as empty.
                this.channelName = value;
                this.labelText.Text = this.channelName + ((int)(activeChannel + 1)).ToString();
            }
        }

        // TextMargin
        public Point TextMargin
        {
            get
            {
                return this.textMargin;
            }
            set
            {
                // Invalidate(false) repaints this control only; the repaint runs DrawText, which
                // moves the label by the new margin.
                if (this.textMargin != value)
                {
                    this.textMargin = value;
                    this.Invalidate(false);
                }

                return;
            }
        }

        // Color conversion format
        [Category("Video Settings"),
        Description("Video Data Format"),
        DefaultValue(CSEnvironment.RAW_VIDEO_DATA_FOURCC.YUV422_YUY2)]
        public CSEnvironment.RAW_VIDEO_DATA_FOURCC ColorConversion
        {
            get
            {
                return this.colorConversion;
            }
        }

        #endregion

        //+---------------------------------------------------------------------------
        // Overlay Properties
        //+---------------------------------------------------------------------------
        #region Overlay Properties

        // Active Channesl number
        [Category("Appearance"),
        Description("Channel number to display"),
        DefaultValue(0)]
        public virtual int ActiveChannel
        {
            get
            {
                return this.activeChannel;
            }
            set
            {
                // Values outside 0..63 are ignored without error, matching the 64-channel checks
                // in Blt and BltMT. A change clears the video area so the previous channel's
                // picture does not stay visible until a frame of the new channel arrives.
                if ((this.activeChannel != value) && (value >= 0) && (value < 64))
                {
                    this.activeChannel = value;
                    labelText.Text = this.channelName + ((int)(activeChannel + 1)).ToString();
                    OverlayClean();
                    this.Invalidate(false);
                }
            }
        }

        // Text color
        [Category("Appearance"),
        Description("Text color")]
        public Color TextColor
        {
            get
            {
                return this.textColor;
            }
        }

        // Background image
        [Category("Appearance"),
        Description("Background image"),
        DefaultValue(null)]
        public override Image BackgroundImage
        {
            get
            {
                return this.backgroundImage;
            }
            set
            {
                // Stored in this control's own field rather than the base property. DrawBackground
                // shows it only while the display is disabled, and Dispose disposes it, so the
                // control takes ownership of the assigned image.
                this.backgroundImage = value;
                this.Refresh();
            }
        }

        // Overlay color
        [Category("Appearance"),
        Description("Overlay color"),
        Browsable(false)]
        public Color OverlayColor
        {
            get
            {
                return this.overlayColor;
            }
            set
            {
                if (this.overlayColor != value)
                {
                    this.overlayColor = value;
                    this.Invalidate(false);
                }

                return;
            }
        }

        // Background color
        [Category("Appearance"),
        Description("Background color")]
        public Color BackgroundColor
        {
            get
            {
                return base.BackColor;
            }
            set
            {
                // Writes the base BackColor that the hidden BackColor property also exposes;
                // Refresh repaints at once instead of waiting for the next paint.
                base.BackColor = value;
                this.Refresh();
            }
        }

        // Source video data size
        public CSEnvironment.VIDEO_DATA_RESOLUTION LastBlittedFrameResolution
        {
            get
            {
                return this.lastBlittedFrameResolution;
            }
        }
        public Size PrevBlitVideoSize
        {
            get
            {
                return this.prevBlitVideoSize;
            }
        }
        /// <summary>
        /// Returns the same size as PrevBlitVideoSize, the pixel size last accepted by Blt before
        /// any clamping.
        /// </summary>
        public Size LastBlittedFrameResolutionInPixels
        {
            get
            {
                return this.prevBlitVideoSize;
            }
        }
        /// <summary>
        /// Stored flag for code in the same assembly; only its own accessors touch it in this
        /// control.
        /// </summary>
        internal virtual bool ViewTrackkerInfoOnly
        {
            get
            {
                return this.viewTrackerInforOnly;
            }
            set
            {
                this.viewTrackerInforOnly = value;
            }
        }

        // Hidden back color
        [Browsable(false),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new Color BackColor
        {
            get
            {
                return base.BackColor;
            }
            set
            {
                base.BackColor = value;
            }
        }

        #endregion

        #region Private Methods

        //+---------------------------------------------------------------------------
        //
        //	Member:		InitDirectDraw
        //
        //	Synopsis:	Check DirectX version and set the overlay color key
        //
        //	Arguments:	None
        //
        //	Returns:	Bool
        //
        //----------------------------------------------------------------------------
        // Init DirectDraw
        private bool InitDirectDraw()
        {
            // Exit if DirectDraw is not active
            if (this.bltMethod != BLT_METHOD.OVERLAY)
                return false;
            // DirectDraw is used only in OVERLAY mode. The wrapper is initialised with
            // overlayColor packed by ColorHelper.RGB as the color key, then the capability check
            // decides whether Blt writes through the offscreen surface with a stretching blit or
            // writes straight into the overlay.
            if (!this.ddWrapper.InitDirectDraw(this, (uint)ColorHelper.RGB(overlayColor.R, overlayColor.G, overlayColor.B)))
                return false;
            // Check hardware capabilites
            this.canUseBltOverlayResample = this.ddWrapper.CheckOverlaySupport(4);
            // Both supported standards allocate the same 1280x960 offscreen plane, the size Blt
            // clamps larger frames to, and OffscreenRect records it for the later lock and unlock
            // calls. Any other standard, or a failed allocation, returns false.
            switch (this.videoStandard)
            {
                case CSEnvironment.ANALOG_VIDEO_INPUT_STANDARD.NTSC525_60:
                    // NTSC offscreen uses the maximal 1280x960 plane
                    if (this.ddWrapper.OffscreenRestore(1280, 960, (uint)this.colorConversion))
                    {
                        this.ddVars.OffscreenRect = new Rectangle(0, 0, 1280, 960);

                        return true;
                    }
                    break;
                case CSEnvironment.ANALOG_VIDEO_INPUT_STANDARD.PAL625_50_25:
                    // PAL offscreen uses the maximal 1280x960 plane
                    if (this.ddWrapper.OffscreenRestore(1280, 960, (uint)this.colorConversion))
                    {
                        this.ddVars.OffscreenRect = new Rectangle(0, 0, 1280, 960);

                        return true;
                    }
                    break;
                case CSEnvironment.ANALOG_VIDEO_INPUT_STANDARD.INVALID:
                    break;
            }

            return false;
        }

        private unsafe void SetDisplayPreview(object sender, ThreadDisplayEventArgs e)
        {
            // Runs on the UI thread through SetDisplayPreviewDelegate; only RAW_VIDEO actions are
            // acted on and any other action is ignored.
            DISPLAY_ACTION action = e.action;
            switch (action)
            {
                case DISPLAY_ACTION.RAW_VIDEO: this.Blt(e.channelNumber, e.videoBuffer, e.videoDataSize, e.resolution, e.format);
                    break;
            }
            return;
        }

        public unsafe void BltMT(int _channelIndex, byte* _videoData, Size _videoDataSize, CSEnvironment.VIDEO_DATA_RESOLUTION _resolution, CSEnvironment.RAW_VIDEO_DATA_FOURCC _format)
        {
            // Frames for channels outside 0..63 are dropped. From another thread the call goes
            // through Invoke, which blocks until Blt finishes on the UI thread, so the caller's
            // buffer is read before BltMT returns. If the window handle does not exist yet the
            // frame is dropped, and Blt's result is never reported back.
            if (_channelIndex >= 0 && _channelIndex < 64)
            {
                if (this.InvokeRequired)
                {
                    if (this.IsHandleCreated && SetDisplayPreviewDelegate != null)
                        this.Invoke(SetDisplayPreviewDelegate, new object[] { this, new ThreadDisplayEventArgs(DISPLAY_ACTION.RAW_VIDEO, _channelIndex, _videoData, _videoDataSize, _resolution, _format) });
                }
                else
                    this.Blt(_channelIndex, _videoData, _videoDataSize, _resolution, _format);
            }
        }
        // non-optimized version of memory blit - goes to safe mode
        public unsafe bool DumpPreviewBlt(int _channelIndex, byte* _videoData, Size _videoDataSize, CSEnvironment.VIDEO_DATA_RESOLUTION _resolution, CSEnvironment.RAW_VIDEO_DATA_FOURCC _format)
        {
            // Passes ActiveChannel instead of _channelIndex, so the frame passes Blt's channel
            // check whatever channel it came from. Only an exception yields false; a frame Blt
            // rejected still returns true.
            try
            {
                this.BltMT(this.ActiveChannel, _videoData, _videoDataSize, _resolution, _format);
            }
            catch
            {
                return false;
            }
            return true;
        }
        // optimized version
        public unsafe bool Blt(int _channelIndex, byte* _videoData, Size _videoDataSize, CSEnvironment.VIDEO_DATA_RESOLUTION _resolution, CSEnvironment.RAW_VIDEO_DATA_FOURCC _format)
        {
            // Every rejection below returns false before any state changes, so a skipped frame
            // never updates the stored size or raises FrameResolutionChanged.
            if (_channelIndex < 0 || _channelIndex >= 64)
                return false;
            // Check pointer
            if (_videoData == null)
                return false;

            // Check display state
            if (!enableDisplay)
                return false;

            // Skip non active channel
            if (_channelIndex != ActiveChannel)
                return false;

            // Rejecting these here also keeps them out of lastBlittedFrameResolution and out of
            // the change check below.
            if ((_resolution == CSEnvironment.VIDEO_DATA_RESOLUTION.UNKNOWN) || (_resolution == CSEnvironment.VIDEO_DATA_RESOLUTION.SAME_AS_PRIMARY))
                return false;

            // Render if video data size is changed
            if ((lastBlittedFrameResolution != _resolution) || (prevBlitVideoSize != _videoDataSize))
            {
                // Store variables for next check
                this.prevBlitVideoSize = _videoDataSize;
                // Both values are stored before listeners run, so a handler reading
                // LastBlittedFrameResolution or PrevBlitVideoSize already sees the new frame. From
                // a worker thread the handler runs synchronously on the UI thread through Invoke.
                this.lastBlittedFrameResolution = _resolution;
                // Call parent for resolution change notify
                if (this.InvokeRequired)
                {
                    if (frameResolutionChangedHandler != null)
                    {
                        this.Invoke(frameResolutionChangedHandler, new object[] { this, EventArgs.Empty });
                    }
                }
                else
                {
                    if (frameResolutionChangedHandler != null)
                    {
                        frameResolutionChangedHandler(this, EventArgs.Empty);
                    }
                }
            }

            // videoSize may be clamped below in overlay mode; the RGB path uses it unchanged.
            Size videoSize = _videoDataSize;
            switch (this.bltMethod)
            {
                // default shares the OVERLAY case, so an unlisted BltMethod value still renders
                // through DirectDraw.
                default:
                case BLT_METHOD.OVERLAY:
                    {
                        // Is data resolution above standard maximal resolution?
                        bool resolutionExceeded = false;
                        int oldWidth = 0, oldHeight = 0;
                        // Frames larger than the 1280x960 surfaces are fitted into them: for a
                        // 1920x1080 frame videoSize becomes 1280x960, and CopyMegaPixelToMaxScreen
                        // reads source rows of 1920 << 1 = 3840 bytes, two bytes per pixel.
                        if ((_videoDataSize.Width > 1280) || (_videoDataSize.Height > 960))
                        {
                            resolutionExceeded = true;
                            oldWidth = _videoDataSize.Width;
                            oldHeight = _videoDataSize.Height;

                            videoSize.Width = 1280;
                            videoSize.Height = 960;
                        }

                        // No overlay surface means OverlayRestore has not yet succeeded, so the
                        // frame is dropped.
                        if (!this.ddWrapper.IsSurfaceCreated(DirectDrawWrapper.SURFACE_TYPE.OVERLAY))
                            return false;

                        // Restore all if needed!
                        if (this.ddWrapper.IsSurfaceLost(DirectDrawWrapper.SURFACE_TYPE.PRIMARY))
                        {
                            // DirectDraw surfaces are lost together with the primary surface, so
                            // all of them are restored and the overlay cleared before any write.
                            this.ddWrapper.RestoreAllSurfaces();
                            this.OverlayClean();
                        }

                        try
                        {
                            // Get primary rectangle value
                            ddVars.PrimaryRect = this.RectangleToScreen(this.ClientRectangle);

                            // Bcs SetWindowPos RESIZE overlay must be Moved if control will resize and video frame - no!
                            this.overlaySrcRect = Rectangle.FromLTRB(0, 0, videoSize.Width, videoSize.Height);

                            // Source preview rectangle
                            Rectangle primaryRect = this.overlaySrcRect;
                            Rectangle srcRect = this.overlaySrcRect;

                            // BltCalcRect gets the full frame rectangle as both source and
                            // destination and adjusts srcRect and primaryRect in place for
                            // stretching by the video standard. The resulting primaryRect is used
                            // on the overlay surface, in surface coordinates rather than screen
                            // coordinates.
                            DisplayAux.BltCalcRect(
                                CALLENOR.STRETCH,
                                this.overlaySrcRect,
                                ref srcRect,
                                primaryRect,
                                ref primaryRect,
                                _channelIndex < 64,
                                this.videoStandard,
                                true,
                                true);

                            // Blt overlay with resize
                            if (this.canUseBltOverlayResample)
                            {
                                // [1] Lock offscreen surface
                                if (!this.ddWrapper.LockSurface(DirectDrawWrapper.SURFACE_TYPE.OFFSCREEN, ddVars.OffscreenRect, ddVars.offscreenSD))
                                    return false;

                                // [2] Copy video data into offscreen surface
                                if (resolutionExceeded)
                                    Display.CopyMegaPixelToMaxScreen(
                                        ddVars.offscreenSD.lpSurface,
                                        _videoData,
                                        Rectangle.FromLTRB(0, 0, videoSize.Width, videoSize.Height),
                                        Rectangle.FromLTRB(0, 0, oldWidth, oldHeight),
                                        ddVars.offscreenSD.lPitch,
                                        oldWidth << 1 // source width * 2bpp
                                        );
                                else
                                    Display.CopyOne2One(ddVars.offscreenSD.lpSurface, _videoData, this.colorConversion, _format, videoSize, ddVars.offscreenSD.lPitch);

                                // [3] Unlock offscreen suraface
                                if (!this.ddWrapper.UnlockSurface(DirectDrawWrapper.SURFACE_TYPE.OFFSCREEN, this.ddVars.OffscreenRect))
                                    return false;

                                // [4] Blt the offscreen to overlay position
                                if (!this.ddWrapper.BltSurface(DirectDrawWrapper.SURFACE_TYPE.OVERLAY, primaryRect, DirectDrawWrapper.SURFACE_TYPE.OFFSCREEN, srcRect, false))
                                    return false;
                                // In the resampling path the stretched destination becomes the
                                // overlay source for UpdateOverlayToPrimary; the direct path keeps
                                // the full frame rectangle set above.
                                this.overlaySrcRect = primaryRect;
                            }
                            else
                            {
                                // [1] Lock the overlay surface
                                if (!this.ddWrapper.LockSurface(DirectDrawWrapper.SURFACE_TYPE.OVERLAY, primaryRect, ddVars.overlaySD))
                                    return false;

                                // [2] Copy video data into overlay surface
                                if (resolutionExceeded)
                                    Display.CopyMegaPixelToMaxScreen(
                                        ddVars.overlaySD.lpSurface,
                                        _videoData,
                                        Rectangle.FromLTRB(0, 0, videoSize.Width, videoSize.Height),
                                        Rectangle.FromLTRB(0, 0, oldWidth, oldHeight),
                                        ddVars.overlaySD.lPitch,
                                        oldWidth << 1 // source width * 2bpp
                                        );
                                else
                                    Display.CopyOne2One(ddVars.overlaySD.lpSurface, _videoData, this.colorConversion, _format, videoSize, ddVars.overlaySD.lPitch);

                                // [3] Unlock the overlay surface
                                // lock area is not symmetric with Rectangle returned from BltCalcRect
                                // I don't know why but BltLibAux::BltCalcRect bottom field is wrong
                                if (!this.ddWrapper.UnlockSurface(DirectDrawWrapper.SURFACE_TYPE.OVERLAY, primaryRect))
                                    return false;
                            }

                            // [4] Update overlay surface; what the page draws over the video (DrawMisc:
                            // areas, rulers) is drawn again in front of it, where a hardware overlay
                            // leaves the window's drawing in view.
                            if (!this.ddWrapper.UpdateOverlayToPrimary(this.overlaySrcRect, this.ddVars.PrimaryRect, false))
                                return false;
                            // Drawn straight onto the window rather than through the back buffer;
                            // neither the background nor the label is redrawn here.
                            using (Graphics g = this.CreateGraphics())
                                DrawMisc(g, this.ClientRectangle);
                            return true;
                        }
                        catch
                        {
                            // Any exception raised while locking, copying or updating reports the
                            // frame as not drawn.
                            return false;
                        }
                    } // OVERLAY option
                case BLT_METHOD.RGB_REGULAR:
                case BLT_METHOD.RGB_MMX:
                    {
                        // The 24-bit bitmap is reused while the frame size stays the same and
                        // reallocated when it changes; the BltMethod setter frees it when the
                        // method changes.
                        if (this.videoDataRGB == null)
                            this.videoDataRGB = new Bitmap(videoSize.Width, videoSize.Height, PixelFormat.Format24bppRgb);
                        else if ((this.videoDataRGB.Width != videoSize.Width) || (this.videoDataRGB.Height != videoSize.Height))
                        {
                            this.videoDataRGB.Dispose();
                            this.videoDataRGB = new Bitmap(videoSize.Width, videoSize.Height, PixelFormat.Format24bppRgb);
                        }
                        BitmapData data = this.videoDataRGB.LockBits(new Rectangle(0, 0, this.videoDataRGB.Width, this.videoDataRGB.Height),
                                       ImageLockMode.ReadWrite, this.videoDataRGB.PixelFormat);
                        // RGB_REGULAR converts in managed code through DisplayImageFilter, RGB_MMX
                        // through the wrapper's converter; both treat the input as YUY2 whatever
                        // _format says.
                        if (this.bltMethod == BLT_METHOD.RGB_REGULAR)
                        {
                            DisplayImageFilter.YUV422_to_RGB24(_videoData, (byte*)data.Scan0.ToPointer(), videoSize.Width, videoSize.Height);
                        }
                        else
                        {
                            // When the wrapper conversion fails, the bitmap is unlocked and the
                            // method returns true without drawing that frame.
                            if (!DDWrapper.ConvertYUY2toRGB(data.Scan0.ToPointer(), _videoData, videoSize.Width, videoSize.Height, 0, true))
                            {
                                this.videoDataRGB.UnlockBits(data);
                                return true;
                            }
                        }
                        this.videoDataRGB.UnlockBits(data);
                        this.videoDataRGBChannelIndex = _channelIndex;

                        // Uses the normal back-buffer path; with videoDataRGBChannelIndex set,
                        // DrawBackground stretches the converted bitmap into the client area
                        // instead of filling it with overlayColor.
                        using (Graphics g = this.CreateGraphics())
                            DrawDisplay(g, this.ClientRectangle);

                        this.videoDataRGBChannelIndex = -1;
                        return true;
                    }
            }
        }

        //+---------------------------------------------------------------------------
        //
        //	Member:		UpdateOverlayToPrimaryScreen
        //
        //	Synopsis:	Update overlay surface to the primary screen
        //
        //	Arguments:	None
        //
        //	Returns:	None
        //
        //----------------------------------------------------------------------------
        public void UpdateOverlayToPrimaryScreen()
        {
            // Re-update overlay
            this.OverlayUpdate(true);
        }

        #region Overlay Control

        //+---------------------------------------------------------------------------
        //
        //	Member:		OverlayCreate
        //
        //	Synopsis:	Create overlay surface
        //
        //	Arguments:
        //				int -	width
        //				int -	height
        //				int -	fourcc value
        //
        //	Returns:	Bool
        //
        //----------------------------------------------------------------------------
        private bool OverlayCreate(int _width, int _height, CSEnvironment.RAW_VIDEO_DATA_FOURCC _fourcc)
        {
            // On success it records OverlayRect, the area OverlayClean clears, and clears the new
            // surface at once.
            bool isOK = false;

            if (this.ddWrapper.OverlayCreate(_width, _height, (uint)_fourcc))
            {
                this.ddVars.OverlayRect = new Rectangle(0, 0, _width, _height);
                this.OverlayClean();
                isOK = true;
            }

            return isOK;
        }

        // Hide the overlay
        public bool OverlayHide()
        {
            // Clearing overlaySrcRect makes OverlayUpdate return false until the next overlay Blt
            // sets it again.
            if (this.bltMethod != BLT_METHOD.OVERLAY)
                return false;
            // Clear rect
            this.overlaySrcRect = Rectangle.Empty;
            return this.ddWrapper.OverlayHide();
        }

        // Destroy Overlay
        public void OverlayDestroy()
        {
            if (this.bltMethod != BLT_METHOD.OVERLAY)
                return;
            // Does nothing unless BltMethod is OVERLAY, including when Dispose calls it.
            this.ddWrapper.OverlayDestroy();
            // Clear rect
            this.overlaySrcRect = Rectangle.Empty;
        }

        // Restore overlay surface
        public bool OverlayRestore()
        {
            // Needs a valid standard and its matching ratio, both set through VideoStandard. Every
            // accepted pair creates a 1280x960 overlay in the colorConversion format; any other
            // pair returns false without creating one.
            if (this.bltMethod != BLT_METHOD.OVERLAY)
                return false;

            // Check overlay support
            if (!this.ddWrapper.CheckOverlaySupport(3))
                return false;

            bool isOK = false;

            switch (this.videoStandard)
            {
                case CSEnvironment.ANALOG_VIDEO_INPUT_STANDARD.NTSC525_60:
                    switch (this.displayRatio)
                    {
                        case DISPLAY_RATIO.THREE_2_TWO:
                            isOK = this.OverlayCreate(1280, 960, this.colorConversion);
                            break;
                        case DISPLAY_RATIO.FOUR_2_THREE:
                            isOK = this.OverlayCreate(1280, 960, this.colorConversion);
                            break;
                    }
                    break;
                case CSEnvironment.ANALOG_VIDEO_INPUT_STANDARD.PAL625_50_25:
                    switch (this.displayRatio)
                    {
                        case DISPLAY_RATIO.FIVE_2_FOUR:
                            isOK = this.OverlayCreate(1280, 960, this.colorConversion);
                            break;
                    }
                    break;
            }

            return isOK;
        }

        // Clean overlay
        public void OverlayClean()
        {
            // Outside overlay mode, cleaning means redrawing through DrawDisplay, which fills with
            // overlayColor because videoDataRGBChannelIndex is -1 outside Blt.
            if (this.bltMethod != BLT_METHOD.OVERLAY)
            {
                using (Graphics g = this.CreateGraphics())
                    DrawDisplay(g, this.ClientRectangle);
                return;
            }
            // Restore all if needed
            if (this.ddWrapper.IsSurfaceLost(DirectDrawWrapper.SURFACE_TYPE.PRIMARY))
                this.ddWrapper.RestoreAllSurfaces();
            // Clears the whole overlay surface and shows it again at the last screen rectangle
            // recorded by Blt or OverlayUpdate.
            this.ddWrapper.OverlayClean(this.ddVars.OverlayRect, this.ddVars.OverlayRect);
            this.ddWrapper.UpdateOverlayToPrimary(overlaySrcRect, this.ddVars.PrimaryRect, false);
        }

        //+---------------------------------------------------------------------------
        //
        //	Member:		OverlayUpdate
        //
        //	Synopsis:	Update Overlay Surface
        //
        //	Arguments:	Bool	- Get the primary rectangle
        //
        //	Returns:	Bool
        //
        //----------------------------------------------------------------------------
        private bool OverlayUpdate(bool _getPrimaryRect)
        {
            // Only checks state and, when asked, refreshes the stored screen rectangle from the
            // control's current position; it does not move the overlay itself. False means overlay
            // mode is off, nothing has been shown, no overlay exists, the designer is running or
            // the primary surface is lost.
            if (this.bltMethod != BLT_METHOD.OVERLAY)
                return false;

            // Check Overlay State
            if (this.overlaySrcRect == Rectangle.Empty)
                return false;

            // Check surface state
            if (!this.ddWrapper.IsSurfaceCreated(DirectDrawWrapper.SURFACE_TYPE.OVERLAY) || this.DesignMode)
                return false;

            // Skip if the primary surface is lost
            if (this.ddWrapper.IsSurfaceLost(DirectDrawWrapper.SURFACE_TYPE.PRIMARY))
                return false;

            // Get Primary Rectangle
            if (_getPrimaryRect)
                this.ddVars.PrimaryRect = this.RectangleToScreen(this.ClientRectangle);

            return true;
        }
        #endregion
        #region Draw Display

        //+---------------------------------------------------------------------------
        //
        //	Member:		BltOffscreenBitmap
        //
        //	Synopsis:	Blt offscreen surface to control
        //
        //	Arguments:	Graphics	-	Graphics buffer
        //
        //	Returns:	None
        //
        //----------------------------------------------------------------------------	
        private void BltOffscreenBitmap(Graphics _g)
        {
            // With a null Graphics a temporary one is created for the window. The copy is
            // unscaled, so the buffer must match the client size, which OnResize keeps true.
            if (this.offscreenGrfx == null)
                return;
            if (_g == null)
            {
                using (Graphics g = this.CreateGraphics())
                    g.DrawImageUnscaled(offscreenBitmap, 0, 0);
            }
            else
            {
                _g.DrawImageUnscaled(offscreenBitmap, 0, 0);
            }
        }

        //+---------------------------------------------------------------------------
        //
        //	Member:		DrawBackground
        //
        //	Synopsis:	Draw background bitmap or color
        //
        //	Arguments:	Graphics	-	Graphic buffer
        //
        //	Returns:	None
        //
        //----------------------------------------------------------------------------	
        private void DrawBackground(Graphics g)
        {
            // Paint with background color
            if (enableDisplay)
            {
                // There are three outcomes. During an RGB Blt the converted frame is stretched
                // into the client area using BltCalcRect's rectangles. Otherwise an enabled
                // display is filled with overlayColor, the color given to InitDirectDraw as the
                // color key, and a disabled one shows BackgroundImage or BackColor.
                if (this.videoDataRGBChannelIndex != -1)
                {
                    Rectangle primaryRect = this.ClientRectangle;
                    Rectangle srcRect = Rectangle.FromLTRB(0, 0, this.videoDataRGB.Width, this.videoDataRGB.Height);
                    DisplayAux.BltCalcRect(
                        CALLENOR.STRETCH,
                        srcRect,
                        ref srcRect,
                        primaryRect,
                        ref primaryRect,
                        this.videoDataRGBChannelIndex < 64,
                        this.VideoStandard,
                        true,
                        false);
                    g.DrawImage(this.videoDataRGB, primaryRect, srcRect, GraphicsUnit.Pixel);
                }
                else
                {
                    using (SolidBrush brush = new SolidBrush(this.overlayColor))
                        g.FillRectangle(brush, this.ClientRectangle);
                }
            }
            else
            {
                if (this.BackgroundImage != null)
                    g.DrawImage(this.BackgroundImage, this.ClientRectangle);
                else
                    using (SolidBrush brush = new SolidBrush(BackColor))
                        g.FillRectangle(brush, this.ClientRectangle);
            }

            return;
        }

        //+---------------------------------------------------------------------------
        //
        //	Member:		DrawText
        //
        //	Synopsis:	Place the channelName + activeChannel label on the given corner
        //
        //	Arguments:	Graphics	-	Graphic buffer
        //
        //	Returns:	None
        //
        //----------------------------------------------------------------------------	
        private void DrawText(Graphics g, DRAW_CONNER _conner)
        {
            // Show text only in the preview
            if (!enableDisplay)
                return;

            // Show text in the requested coordinates
            int x = 0;
            // No text is painted here: g only measures the label string, and the label is moved
            // and sized to the chosen corner. For BOTTOM_LEFT in a 240-pixel-high client with a
            // 13.2-pixel text height and the default 10-pixel margin, x = 10 and y = 240 - 14 - 10
            // = 216.
            int y = 0;

            // Measure the string
            SizeF strSize = g.MeasureString(labelText.Text, labelText.Font);

            StringFormat format = new StringFormat();

            // Set string alignments
            switch (_conner)
            {
                case DRAW_CONNER.TOP_LEFT:
                    x = this.ClientRectangle.Left + textMargin.X;
                    y = this.ClientRectangle.Top + this.textMargin.Y;
                    format.Alignment = StringAlignment.Near;
                    break;
                case DRAW_CONNER.TOP_RIGHT:
                    x = this.ClientRectangle.Right - textMargin.X;
                    y = this.ClientRectangle.Top + this.textMargin.Y;
                    format.Alignment = StringAlignment.Far;
                    break;
                case DRAW_CONNER.BOTTOM_LEFT:
                    x = this.ClientRectangle.Left + textMargin.X;
                    y = this.ClientRectangle.Bottom - (int)Math.Ceiling((double)strSize.Height) - this.textMargin.Y;
                    format.Alignment = StringAlignment.Near;
                    break;
                case DRAW_CONNER.BOTTOM_RIGHT:
                    x = this.ClientRectangle.Right - textMargin.X;
                    y = this.ClientRectangle.Bottom - (int)Math.Ceiling((double)strSize.Height) - this.textMargin.Y;
                    format.Alignment = StringAlignment.Far;
                    break;
            }
            drawBrush.Color = TextColor;

            labelText.Location = new Point(x, y);
            // Both sizes are rounded up so the label is never smaller than the measured text; a
            // width of 57.3 becomes 58.
            labelText.Size = new Size((int)Math.Ceiling((double)strSize.Width), (int)Math.Ceiling((double)strSize.Height));

            return;
        }

        // Draw misc
        protected virtual void DrawMisc(Graphics g, Rectangle clipRect) { }

        #endregion

        // Draw hooker
        private void DrawDisplay(Graphics g, Rectangle clipRect)
        {
            // Check graphics objects
            if (offscreenGrfx == null)
                return;
            // Draw background
            DrawBackground(offscreenGrfx);

            // The order matters: background first, then subclass drawing on top of it, then label
            // placement, and only then the single copy to the window, so the screen never shows a
            // half-drawn frame.
            DrawMisc(offscreenGrfx, clipRect);

            // Draw text
            DrawText(offscreenGrfx, DRAW_CONNER.BOTTOM_LEFT);

            // Blt
            BltOffscreenBitmap(g);
        }

        // Need Left Margin
        public bool IsNoNeedLeftMargin()
        {
            return true;
        }
        #endregion

        #region Protected Methods
        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            // The label stays enabled when the control is disabled, so the channel name is not
            // drawn greyed out.
            this.labelText.Enabled = true;
            return;
        }

        // OnResize
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);

            // The back buffer is rebuilt at the new client size because BltOffscreenBitmap copies
            // it unscaled. Math.Max keeps it at least 1x1, since Bitmap rejects a zero width or
            // height when the control collapses.
            this.offscreenBitmap.Dispose();
            this.offscreenGrfx.Dispose();
            GC.Collect();

            this.offscreenBitmap = new Bitmap(Math.Max(1, this.ClientRectangle.Width), Math.Max(1, this.ClientRectangle.Height));
            this.offscreenGrfx = System.Drawing.Graphics.FromImage(offscreenBitmap);
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            // Keeps the label above any other child control so the channel name stays visible.
            this.labelText.BringToFront();
            return;
        }

        // OnPaint
        protected override void OnPaint(PaintEventArgs pe)
        {
            // pe.ClipRectangle reaches only DrawMisc; the whole client area is still composed and
            // copied.
            DrawDisplay(pe.Graphics, pe.ClipRectangle);
        }

        // Overrided OnPaintBackground
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            // Do Nothing. DirectDraw worked bad when we allowed to paint background onto overlay
        }

        // Dispose
        protected override void Dispose(bool disposing)
        {
            // Releases the brush, pen, assigned background image and back buffer, then the overlay
            // when in overlay mode, before the base class disposes the child label.
            if (disposing)
            {
                // Disposing user types
                if (this.drawBrush != null)
                {
                    this.drawBrush.Dispose();
                    this.drawBrush = null;
                }

                if (this.drawPen != null)
                {
                    this.drawPen.Dispose();
                    this.drawPen = null;
                }

                if (this.backgroundImage != null)
                {
                    this.backgroundImage.Dispose();
                    this.backgroundImage = null;
                }

                // Disposing parent types
                if (this.offscreenGrfx != null)
                {
                    this.offscreenGrfx.Dispose();
                    this.offscreenGrfx = null;
                }
                if (this.offscreenBitmap != null)
                {
                    this.offscreenBitmap.Dispose();
                    this.offscreenBitmap = null;
                }
                this.OverlayDestroy();
            }
            base.Dispose(disposing);
        }

        //Event block
        private EventHandler frameResolutionChangedHandler;
        /// <summary>
        /// Add and remove are synchronized on the control instance, so subscriptions from different
        /// threads do not lose handlers. The event is raised from Blt on a frame size or resolution
        /// change and from the BltMethod setter.
        /// </summary>
        public event EventHandler FrameResolutionChanged
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                frameResolutionChangedHandler += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                frameResolutionChangedHandler -= value;
            }
        }
        #endregion   
    }
}
