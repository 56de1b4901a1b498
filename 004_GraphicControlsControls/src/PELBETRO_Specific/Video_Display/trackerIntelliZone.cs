/*
 * Implements a movable, resizable rectangle control for marking a zone over a video display,
 * together with a windowless class that carries the same zone settings. The user moves the control
 * by dragging its body, or resizes it with eight handle squares laid out by SetRects. Mouse-up
 * reports the index, location and size through TrackerEvent, and gaining focus reports the index
 * through CurrentTrackerEvent. Block alarm lists pushed through IntelliZoneBlockAlarmSetting are
 * stored by DrawAlarmRect, painted once by Draw, and erased about a second later by a Win32 timer
 * whose WM_TIMER message reaches WndProc.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace GraphicControls.Controls.PELBETRO_Specific.Video_Display
{
    using System.Collections;
    using GraphicControls.Controls.PELBETRO_Specific.IntelliZone_Setup;
    using GraphicControls.Controls.PELBETRO_Specific.Parent;
    
    public class trackerIntelliZone : ParentUserControl
    {
		// timer event
		[DllImport("user32")] 
		private static extern int SetTimer(IntPtr hwnd, int nIDEvent, int uElapse, TimerProc TimerCSC);
		[DllImport("user32")]
		private static extern int KillTimer(IntPtr hwnd, int nIDEvent );
		public const int WM_TIMER = 0x0113;
		/// <summary>
		/// The same id is passed to SetTimer and KillTimer and is compared in WndProc, so every use
		/// of the timer must stay on this value.
		/// </summary>
		private const int WM_TIMER_INVALIDATE_AREA	= 1800 + 90;
		/// <summary>
		/// Win32 SetTimer takes milliseconds, so an alarm marking stays on screen for about one
		/// second after the paint that drew it.
		/// </summary>
		private const int TIMER_INTERVAL			= 1000;

        private const int DEFAULT_SENSITIVITY = 50;

        public event TrackerEventHandler TrackerEvent;
        public event CurrentTrackerEventHandler CurrentTrackerEvent;

        /// <summary>
        /// Only the trackerIntelliZone(int) constructor creates this delegate. After the
        /// parameterless constructor it stays null, and setting IntelliZoneBlockAlarmSetting has no
        /// effect.
        /// </summary>
        ThreadIntelliZoneBlockAlarmEventDelegate SetIntelliZoneBlockAlarmDelegate;

        /// <summary>
        /// These three fields hold only the most recent block from the last alarm list. Draw reads
        /// them while bAlarm is true.
        /// </summary>
        Rectangle AlarmBlock = new Rectangle(0, 0, 0, 0);
        Point AlarmPoint = new Point(0, 0);
        string AlarmString = "";
        
        public ChannelIZTrackerSetup channelIZTrackerSetup;
        
        
        /// <summary>
        /// DrawAlarmRect sets this flag, and Draw clears it after one paint, so each alarm list is
        /// drawn once unless it is pushed again.
        /// </summary>
        bool bAlarm;
        /// <summary>
        /// TL2DW and TL2DH scale by these values; they stay 0 until SetSreenSize is called, and
        /// until then both helpers return 0.
        /// </summary>
        int ScreenWidth;
        int ScreenHeight;
        
        /// <summary>
        /// True from a mouse-down outside every handle until mouse-up; while it is set, OnMouseMove
        /// moves the whole control.
        /// </summary>
        bool draggingstate;
        /// <summary>
        /// Screen position of the mouse at mouse-down. OnMouseUp resets it to (0, 0).
        /// </summary>
        Point draggingpoint = new Point(0, 0);
        /// <summary>
        /// Bounds at mouse-down, in parent coordinates; drag offsets are added to this fixed base.
        /// </summary>
        Rectangle m_rect;
        /// <summary>
        /// Set by mouse enter and cleared by mouse leave. It tracks hovering, not keyboard focus,
        /// and decides whether Draw paints the handles.
        /// </summary>
        bool isFocused;
        /// <summary>
        /// -1 means no resize is in progress. Values 0 to 7 index m_rects: 0 top-left, 1
        /// top-middle, 2 top-right, 3 middle-left, 4 middle-right, 5 bottom-left, 6 bottom-middle,
        /// 7 bottom-right.
        /// </summary>
        int sizeDir = -1;
        
        int sensitive = DEFAULT_SENSITIVITY;
        ulong chanmask;
        
        int m_width;
        Color m_color = Color.Empty;
        Color m_bkcolor = Color.Empty;

        int m_handleWidth;
        Color m_handleColor = Color.Empty;
        /// <summary>
        /// Handle squares in client coordinates, rebuilt by SetRects whenever the size changes.
        /// </summary>
        Rectangle[] m_rects;
        int m_index;
        /// <summary>
        /// Screen position at the previous resize step; resizing applies the movement since this
        /// point, not since mouse-down.
        /// </summary>
        int m_nLastX, m_nLastY;

        int m_spanalarm = 30;
        
        //3.1 Added attributes..
        bool viewTrackerInfoOnly;
        string intelliPresetName;
        int percentOfChanges;
        int goToPresetID;
        int dwellTime;
        int priority;
        int controlOutput;
        int relativeCameraID;
        int relativePresetID;
        
        internal bool ViewTrackerInfoOnly
        {
            get { return viewTrackerInfoOnly;   }
            set { viewTrackerInfoOnly = value;  }
        }

        public static int DefaultSensitivity { get { return DEFAULT_SENSITIVITY; } }

        public int SENSE
        {
            get { return sensitive; }
            set { sensitive = value; }
        }

        public UInt64 CHANMASK
        {
            get { return chanmask; }
            set { chanmask = value; }
        }

        public int ID
        {
            get { return m_index; }
            set { m_index = value; }
        }

        public int SPANALARM
        {
            get { return m_spanalarm; }
            set { m_spanalarm = value; }
        }

        public int width
        {
            get {   return m_width; }
            set
            {
                // Negative values are ignored. Unlike the colour setters, this setter does not
                // repaint.
                if( value >= 0 )
                    m_width = value;
            }
        }

        public Color color
        {
            get { return m_color; }
            set
            {
                m_color = value;
                Refresh();
            }
        }

        public Color bkcolor
        {
            get { return m_bkcolor; }
            set
            {
                m_bkcolor = value;
                Refresh();
            }
        }

        public int handlewidth
        {
            get { return m_handleWidth; }
            set
            {
                // Repaints at once, but m_rects keeps the old handle size until the next size
                // change calls SetRects.
                m_handleWidth = value;
                Refresh();
            }
        }

        public Color handlecolor
        {
            get { return m_handleColor; }
            set
            {
                m_handleColor = value;
                Refresh();
            }
        }

        public Rectangle Rect
        {
            get
            {
                // Built from the current Location, so it is in the parent's coordinates, not
                // client coordinates.
                return new Rectangle( Location, Size );
            }
        }

        //3.1 Added for Intelli Zone tracker
        public string IntelliPresetName
        {
            get { return intelliPresetName; }
            set { intelliPresetName = value; }
        }

        public int PercentOfChanges
        {
            get { return percentOfChanges; }
            set { percentOfChanges = value; }
        }

        public int GoToPresetID
        {
            get { return goToPresetID; }
            set { goToPresetID = value; }
        }

        public int DwellTime
        {
            get { return dwellTime; }
            set { dwellTime = value; }
        }

        public int Priority
        {
            get { return priority; }
            set { priority = value; }
        }

        public int ControlOutput
        {
            get { return controlOutput; }
            set { controlOutput = value; }
        }

        public int RelativeCameraID
        {
            get { return relativeCameraID; }
            set { relativeCameraID = value; }
        }

        public int RelativePresetID
        {
            get { return relativePresetID; }
            set { relativePresetID = value; }
        }

        public ChannelIZTrackerSetup SetchannelIZTrackerSetup
        {
            get { return channelIZTrackerSetup; }
            set { channelIZTrackerSetup = value; }
        }

        //This function is accessed for blocks alarms display...        
        public ArrayList IntelliZoneBlockAlarmSetting
        {
            set
            {
                if (SetIntelliZoneBlockAlarmDelegate != null)
                {
                    // The delegate is invoked synchronously, so the alarm state is stored and the
                    // invalidate is queued before this setter returns.
                    SetIntelliZoneBlockAlarmDelegate(this, new ThreadIntelliZoneBlockAlarmEventArgs(value));
                }
            }
        }
        
        /// <summary>
        /// this() runs first, so the active colour it sets is replaced here by the normal colour.
        /// </summary>
        public trackerIntelliZone( int idx ) : this()
        {
            //3.1 : APR-2008: 
            //Added to create dynamic IntelliZone tracker.
            m_index = idx;
            bAlarm = false;
            m_color = CSEnvironment.ENV_CONSTS.TRACKER_NORMAL_COLOR;
            SetIntelliZoneBlockAlarmDelegate = new ThreadIntelliZoneBlockAlarmEventDelegate(SetIntelliZoneBlockAlarm);
            channelIZTrackerSetup = new ChannelIZTrackerSetup();
        }

        public trackerIntelliZone()
        {
            InitializeComponent();
            draggingstate = false;
            m_color = CSEnvironment.ENV_CONSTS.TRACKER_ACTIVE_COLOR;
            m_bkcolor = Color.Green;
            m_width = 1;
            m_handleWidth = 5;
            m_handleColor = CSEnvironment.ENV_CONSTS.TRACKER_HANDLE_COLOR;
            // Lays out the handles for the 200 by 200 size set in InitializeComponent.
            SetRects();
        }

        void SetRects()
        {
            // Positions for a 200 by 200 control with handle width 5: the middle handles start at
            // (200 - 5) / 2 = 97, and the far handles at 195. If the control is smaller than two
            // handle widths, the squares overlap.
            m_rects = new Rectangle[8];
            int cx, cy;            
            Size tTmpSize    =   this.Size;
            cx = tTmpSize.Width;
            cy = this.Size.Height;

            m_rects[0] = new Rectangle(0, 0, m_handleWidth, m_handleWidth);
            m_rects[1] = new Rectangle((cx - m_handleWidth) / 2, 0, m_handleWidth, m_handleWidth);
            m_rects[2] = new Rectangle(cx - m_handleWidth, 0, m_handleWidth, m_handleWidth);
            m_rects[3] = new Rectangle(0, (cy - m_handleWidth) / 2, m_handleWidth, m_handleWidth);
            m_rects[4] = new Rectangle(cx - m_handleWidth, (cy - m_handleWidth) / 2, m_handleWidth, m_handleWidth);
            m_rects[5] = new Rectangle(0, cy - m_handleWidth, m_handleWidth, m_handleWidth);
            m_rects[6] = new Rectangle((cx - m_handleWidth) / 2, cy - m_handleWidth, m_handleWidth, m_handleWidth);
            m_rects[7] = new Rectangle(cx - m_handleWidth, cy - m_handleWidth, m_handleWidth, m_handleWidth);
        }

        void DrawHandle(Graphics _g)
        {
            Brush brush = new SolidBrush( m_handleColor );
            _g.FillRectangle( brush, m_rects[0] );
            _g.FillRectangle( brush, m_rects[1] );
            _g.FillRectangle( brush, m_rects[2] );
            _g.FillRectangle( brush, m_rects[3] );
            _g.FillRectangle( brush, m_rects[4] );
            _g.FillRectangle( brush, m_rects[5] );
            _g.FillRectangle( brush, m_rects[6] );
            _g.FillRectangle( brush, m_rects[7] );            
        }

        /// <summary>
        /// Draws the tracker.
        /// </summary>
        /// <param name="g"></param>
        void Draw(Graphics g)
        {            
            // OnPaintBackground does nothing, so this Clear is the only erase. It also wipes any
            // alarm marking left from an earlier paint.
            g.Clear(m_bkcolor);
            // These offsets keep the outline inside the client area. With width 1 they are 0 and
            // 1, so the outline is drawn at (0, 0) with size Width - 1 by Height - 1 and its right
            // and bottom edges stay visible.
            int nYMinus = m_width / 2;
            int nYPlus = (m_width + 1) / 2;            
            
            using (Pen p = new Pen(m_color))
            {
                //Draws the rectangle inside the Tracker with 
                // the specified color---used to identify which camera it belongs to.
                g.DrawRectangle(p, nYMinus, nYMinus,Width - nYPlus, Height - nYPlus);
            }


            // Added the Preset name coding
            using (Font fontPresetName = new Font(this.Font.FontFamily, 8))
            {
                StringFormat oStringFormat = new StringFormat();
                oStringFormat.Alignment = StringAlignment.Center;
                // The name is centred horizontally and starts at half the client height, so it
                // sits in the lower half of the zone.
                RectangleF oRectangle = new RectangleF(
                    this.ClientRectangle.Left,
                    this.ClientRectangle.Top + ( this.ClientRectangle.Height / 2),
                    this.ClientRectangle.Width + 4,                
                    this.ClientRectangle.Height );
                using (Brush brushPresetName = new SolidBrush(Color.Black))
                {
                    g.DrawString(IntelliPresetName, fontPresetName, brushPresetName,
                                oRectangle, oStringFormat);
                }
            }
            // End the Preset name coding

            if (bAlarm)
            {
                //Draws the Tracker Alarm markings----yellow squares.
                using (Pen pen = new Pen(Color.Yellow))
                {                    
                    g.DrawRectangle(pen, AlarmBlock);                    
                }                

                using (Font fontTmp = new Font(this.Font.FontFamily, 8))
                {
                    float realyHeight = g.MeasureString(AlarmString, fontTmp).Height;
                    g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit; 

                    //Draws the alarm value text.
                    using (Brush brush = new SolidBrush(Color.Black))
                    {
                        g.DrawString(AlarmString, fontTmp, brush,AlarmPoint.X, AlarmPoint.Y );
                    }
                }
                // Clearing the flag means the next paint leaves out the marking; the timer below
                // forces that next paint.
                bAlarm = false;

                // Killing the timer before setting it restarts the one-second count, so repeated
                // alarms keep one timer and the marking lasts a second after the latest one. A
                // null callback makes Windows post WM_TIMER to this window, and WndProc handles
                // it.
                KillTimer( this.Handle, WM_TIMER_INVALIDATE_AREA);
                SetTimer(this.Handle, WM_TIMER_INVALIDATE_AREA, TIMER_INTERVAL, null);
            }

            if (isFocused)
            {
                // Draw the 8 squares to higlight the mouse over Tracker rectangle
                DrawHandle(g);                
            }
        }

        void InitializeComponent()
        {	
            Name = "trackerIntelliZone";

            Size = new Size(200, 200);			
        }

        ArrayList SetIntelliZoneBlockAlarm(object sender, ThreadIntelliZoneBlockAlarmEventArgs e)
        {
            // The returned value is not used by the property setter that invokes this delegate.
            DrawAlarmRect(e.mBlockAlarm);

            return null;
        }

        void DrawAlarmRect( ArrayList AllBlockAlarmInfo )
        {            
            // Each entry overwrites the alarm fields, so only the last block in the list is drawn.
            // An empty list leaves bAlarm unchanged but still invalidates. For example, left 10,
            // top 20, right 40, bottom 50 gives Rectangle(10, 20, 30, 30).
            for (int iLoop = 0; iLoop < AllBlockAlarmInfo.Count; iLoop++)
            {
                IntelliZoneBlockAlarmParams obj = (IntelliZoneBlockAlarmParams) AllBlockAlarmInfo[iLoop];                
                AlarmBlock = new Rectangle(
                        obj.left,
                        obj.top,
                        obj.right - obj.left,
                        obj.bottom - obj.top);
                AlarmPoint = new Point(obj.px, obj.py);
                AlarmString = obj.mvalue.ToString();
                bAlarm = true;
            }            
            // Queues a repaint of this control without its children; Draw then paints the stored
            // block.
            Invalidate( false );           
        }
                
        #region TW1 Related ..
        int TL2DW( int w )
        {
            // Scales from a 640-wide reference to ScreenWidth and rounds up. For example, w = 100
            // with ScreenWidth 432 gives 67.5, which becomes 68.
            return (int)Math.Ceiling( (float)(w * ScreenWidth) / 640 );
        }
		
        int TL2DH( int h )
        {
            // Same scaling from a 480-high reference. For example, h = 100 with ScreenHeight 288
            // gives exactly 60.
            return (int)Math.Ceiling( (float)(h * ScreenHeight) / 480 );
        }
        public void SetSreenSize( int _sWidht, int _sHeight )
        {
            ScreenWidth    =    _sWidht;
            ScreenHeight   =	_sHeight;
        }
        #endregion

        protected override void WndProc(ref  System.Windows.Forms.Message m)
        {

			try
			{
				switch(m.Msg)
				{
					// timer event
					case WM_TIMER:
					{
						// For WM_TIMER, WParam carries the timer id given to SetTimer.
						int timerID = (int)m.WParam;
						if( timerID == WM_TIMER_INVALIDATE_AREA )
						{	
							// Killing the timer on its first tick makes it one-shot; the following
							// full invalidate repaints without the alarm marking.
							KillTimer( this.Handle, timerID);							
							// clear up redundant data
							this.Invalidate( ClientRectangle, false );
						}

						// WM_TIMER messages with other ids are not passed to base.WndProc either.
						break;
					}
					default:
					{
						// Every other message goes to the normal control handling.
						base.WndProc (ref m);
						break;
					}
				}
			}
			catch( Exception exp )
			{
				// Any exception thrown while handling a message is caught here and goes no
				// further.
				Type tmpStr = exp.GetType();
			}
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
			// Only a single left click starts a move or resize, and only when the tracker is not
			// view-only; double clicks and other buttons fall through to the base handler.
			if( !viewTrackerInfoOnly && ( e.Clicks == 1 ) && ( e.Button == MouseButtons.Left ) )
			{
				int x, y;
				
				// Screen coordinates are used instead of e.X and e.Y because the control moves
				// under the mouse, which would shift client-relative positions.
				x = Control.MousePosition.X;
				y = Control.MousePosition.Y;

				m_nLastX = Control.MousePosition.X;
				m_nLastY = Control.MousePosition.Y;
                                
				draggingpoint = new Point(x, y);
				m_rect = new Rectangle(Location, Size);
				Point pt = new Point(x, y);
				// Handles are tested in index order and the first hit wins, which matters when the
				// squares overlap on a small control.
				pt = PointToClient(pt);
                
				if (m_rects[0].Contains(pt))
				{
					sizeDir = 0;
				}
				else if (m_rects[1].Contains(pt))
				{
					sizeDir = 1;
				}
				else if (m_rects[2].Contains(pt))
				{
					sizeDir = 2;
				}
				else if (m_rects[3].Contains(pt))
				{
					sizeDir = 3;
				}
				else if (m_rects[4].Contains(pt))
				{
					sizeDir = 4;
				}
				else if (m_rects[5].Contains(pt))
				{
					sizeDir = 5;
				}
				else if (m_rects[6].Contains(pt))
				{
					sizeDir = 6;
				}
				else if (m_rects[7].Contains(pt))
				{
					sizeDir = 7;
				}
				else
				{
					// A press outside every handle starts a whole-control move.
					Cursor = Cursors.SizeAll;
					draggingstate = true;
                    sizeDir = -1;
				}
			}
            base.OnMouseDown(e);
        }

		/// <summary>
		///      Mouse up fires a tracker event.
		/// </summary>
		/// <param name="e"></param>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            // Mouse-up always resets the move and resize state and raises TrackerEvent, even when
            // nothing moved.
            draggingstate = false;
            sizeDir = -1;
            draggingpoint = new Point(0, 0);
            Cursor = Cursors.Arrow;
            if (TrackerEvent != null)
            {
                // Location is in parent coordinates, the same values that Rect returns.
                TrackerEvent(this, new TrackerEventArgs(m_index, this.Location, this.Size));
            }
            base.OnMouseUp(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Draw(e.Graphics);
        }

        /// <summary>
        /// Left empty so the background is not erased before Draw clears it.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs pevent)
        {
            // override ondrawbackground
        }

		/// <summary>
		///  This method allow us to drag the tracker around the VIdeodisplay panel.
		/// </summary>
		/// <param name="e"></param>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            
            if (draggingstate)
            {
                int nX = 0;
                int nY = 0;

                // The offset is measured from the mouse-down point and added to the saved bounds,
                // so errors do not build up over many moves. For example, a press at (300, 200)
                // with m_rect.Left 50 and the mouse now at (310, 195) gives Left 60 and Top
                // m_rect.Top - 5.
                nX = Control.MousePosition.X - draggingpoint.X;
                nY = Control.MousePosition.Y - draggingpoint.Y;
                
                Left    = m_rect.Left   +   nX;
                Top     = m_rect.Top    +   nY;
                
                return;                
            }

            if( sizeDir >= 0 )
            {
				int deltax = 0, deltay = 0;
                // Movement since the previous resize step, in screen pixels.
                deltax = Control.MousePosition.X - m_nLastX;
                deltay = Control.MousePosition.Y - m_nLastY;

				// A move with no position change falls through with nothing done.
				if( ( deltax != 0 ) || ( deltay != 0 ) )
				{
					// do nothing without pos change
					m_nLastX   =   Control.MousePosition.X;
					m_nLastY   =   Control.MousePosition.Y;

					int i;
					int left, top, right, bottom;

					// Edges are taken in parent coordinates from the current bounds.
					left   = Left;
					top    = Top;
					right  = Left + Width;
					bottom = Top + Height;
				
					switch (sizeDir)
					{
						// When a dragged edge passes the opposite edge, sizeDir switches to the
						// mirrored handle so further movement resizes from the other side, and the
						// edges are swapped below. Crossing both axes from a corner selects the
						// diagonal corner.
						case 0:
							left += deltax;
							top += deltay;
							if (left >= right)
							{
								if (top >= bottom)
								{
									sizeDir = 7;
								}
								else
								{
									sizeDir = 2;
								}
							}
							else if (top >= bottom)
							{
								sizeDir = 5;
							}
							break;

						case 1:
							top += deltay;
							if (top >= bottom)
							{
								sizeDir = 6;
							}
							break;

						case 2:
							right += deltax;
							top += deltay;
							if (left >= right)
							{
								if (top >= bottom)
								{
									sizeDir = 5;
								}
								else
								{
									sizeDir = 0;
								}
							}
							else if (top >= bottom)
							{
								sizeDir = 7;
							}
							break;

						case 3:
							// For example, with left 100 and right 150, deltax +60 makes left 160;
							// sizeDir becomes 4, and the swap gives left 150, right 160 and width
							// 10.
							left += deltax;
							if (left >= right)
							{
								sizeDir = 4;
							}
							break;

						case 4:
							right += deltax;
							if (left >= right)
							{
								sizeDir = 3;
							}
							break;

						case 5:
							left += deltax;
							bottom += deltay;
							if (left >= right)
							{
								if (top >= bottom)
								{
									sizeDir = 2;
								}
								else
								{
									sizeDir = 7;
								}
							}
							else if (top >= bottom)
							{
								sizeDir = 0;
							}
							break;

						case 6:
							bottom += deltay;
							if (top >= bottom)
							{
								sizeDir = 1;
							}
							break;

						case 7:
							right += deltax;
							bottom += deltay;
							if (left >= right)
							{
								if (top >= bottom)
								{
									sizeDir = 0;
								}
								else
								{
									sizeDir = 5;
								}
							}
							else if (top >= bottom)
							{
								sizeDir = 2;
							}
							break;
					}
					// Swapping keeps the width and height from going negative. Equal edges give a
					// width or height of 0.
					if (left >= right)
					{
						i = left;
						left = right;
						right = i;
					}
					if (top >= bottom)
					{
						i = top;
						top = bottom;
						bottom = i;
					}

					// Setting Width and Height fires OnSizeChanged, which rebuilds the handle
					// squares before Refresh repaints.
					Left = left;
					Top = top;
					Width = right - left;
					Height = bottom - top;

					Refresh();
					return;
				}
            }
            else
            {
                // This branch handles hovering with no move or resize in progress, and it only
                // sets the cursor. In that state draggingpoint is (0, 0), from construction or the
                // last mouse-up, so the subtraction leaves the screen position.
                int nX = Control.MousePosition.X - draggingpoint.X;
                int nY = Control.MousePosition.Y - draggingpoint.Y;

                Point pt = new Point(nX, nY);
                pt = PointToClient(pt);

                if (m_rects[0].Contains(pt))
                {
                    // Cursors match the handle's axis: diagonal for corners, vertical for top and
                    // bottom middle, horizontal for the side middles.
                    Cursor = Cursors.SizeNWSE;
                    return;
                }
                else if (m_rects[1].Contains(pt))
                {
                    Cursor = Cursors.SizeNS;
                    return;
                }
                else if (m_rects[2].Contains(pt))
                {
                    Cursor = Cursors.SizeNESW;
                    return;
                }
                else if (m_rects[3].Contains(pt))
                {
                    Cursor = Cursors.SizeWE;
                    return;
                }
                else if (m_rects[4].Contains(pt))
                {
                    Cursor = Cursors.SizeWE;
                    return;
                }
                else if (m_rects[5].Contains(pt))
                {
                    Cursor = Cursors.SizeNESW;
                    return;
                }
                else if (m_rects[6].Contains(pt))
                {
                    Cursor = Cursors.SizeNS;
                    return;
                }
                else if (m_rects[7].Contains(pt))
                {
                    Cursor = Cursors.SizeNWSE;
                    return;
                }
                // Over the body of the control, the arrow cursor is restored.
                Cursor = Cursors.Arrow;
            }
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            // Handles are rebuilt from the new size before base handlers run, so any later paint
            // uses the current layout.
            this.SetRects();
            base.OnSizeChanged(e);
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            // Bringing the control to the front keeps the selected tracker above overlapping ones
            // before its index is reported.
            BringToFront();
            if (CurrentTrackerEvent != null)
            {
                CurrentTrackerEvent(this, new CurrentTrackerEventArgs(m_index));
            }
        }

        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus(e);
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            // Refresh shows or hides the handles at once, without waiting for a queued paint.
            isFocused = true;
            Refresh();
            base.OnMouseEnter(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            isFocused = false;
            Refresh();
            base.OnMouseLeave(e);
        }
    }

    /// <summary>
    /// Holds the same zone settings as trackerIntelliZone without a window, plus a stored
    /// rectangle. Setting IntelliZoneBlockAlarmSetting stores the list and raises the Alarm flag;
    /// callers read the list back through the getter and clear the flag through Alarm.
    /// </summary>
    public class TrackerControlIZ
    {
        private const int DEFAULT_SENSITIVITY = 50;

        ThreadIntelliZoneBlockAlarmEventDelegate SetIntelliZoneBlockAlarmDelegate;
        Rectangle m_rect = new Rectangle(0, 0, 0, 0);
        /// <summary>
        /// Starts as an empty list, so the getter is not null before any alarm is set.
        /// </summary>
        ArrayList m_alarmBlockArray = new ArrayList();
        
        int sensitive = DEFAULT_SENSITIVITY;
        ulong chanmask;
        
        int m_id;
        int m_spanalarm = 30;
        bool bAlarm;
        
        private string intelliPresetName;
        private int percentOfChanges ;
        private int goToPresetID;
        private int dwellTime;
        private int priority;
        private int controlOutput;
        private int relativeCameraID;
        private int relativePresetID;
        public ChannelIZTrackerSetup channelIZTrackerSetup;

		// timer event
		[DllImport("user32")] 
		private static extern int SetTimer(IntPtr hwnd, int nIDEvent, int uElapse, TimerProc TimerCSC);
		[DllImport("user32")]
		private static extern int KillTimer(IntPtr hwnd, int nIDEvent );
		public const int WM_TIMER = 0x0113;
		private const int WM_TIMER_INVALIDATE_AREA	= 1800 + 90;
		private const int TIMER_INTERVAL			= 1000;

        public TrackerControlIZ(int _id)
        {
            //3.1 : APR-2008: 
            //Added to create dynamic IntelliZone tracker.
            m_id = _id;
            bAlarm = false;
            SetIntelliZoneBlockAlarmDelegate = new ThreadIntelliZoneBlockAlarmEventDelegate(SetIntelliZoneBlockAlarm);
            channelIZTrackerSetup = new ChannelIZTrackerSetup();        
        }

        /// <summary>
        /// Leaves the id at 0 and the rectangle empty; like the other constructors, it still
        /// creates the alarm delegate and the setup object.
        /// </summary>
        public TrackerControlIZ()
        {
            bAlarm = false;
            SetIntelliZoneBlockAlarmDelegate = new ThreadIntelliZoneBlockAlarmEventDelegate(SetIntelliZoneBlockAlarm);
            channelIZTrackerSetup = new ChannelIZTrackerSetup();
        }

        public TrackerControlIZ( int _id, Rectangle _rect )
        {
            bAlarm = false;
            m_id = _id;
            m_rect = _rect;
            SetIntelliZoneBlockAlarmDelegate = new ThreadIntelliZoneBlockAlarmEventDelegate(SetIntelliZoneBlockAlarm);
            channelIZTrackerSetup = new ChannelIZTrackerSetup();
        }

        public static int DefaultSensitivity { get { return DEFAULT_SENSITIVITY; } }

        public int SENSE
        {
            get { return sensitive; }
            set { sensitive = value;    }
        }

        public UInt64 CHANMASK
        {
            get { return chanmask;      }
            set { chanmask = value;     }
        }

        public int ID
        {
            get { return m_id;      }
            set { m_id = value;     }
        }

        public int SPANALARM
        {
            get { return m_spanalarm;   }
            set { m_spanalarm = value;  }
        }

        public Rectangle Rect
        {
            get { return m_rect;    }
            set { m_rect = value;   }
        }

        public string IntelliPresetName
        {
            get { return intelliPresetName; }
            set { intelliPresetName = value; }
        }

        public int PercentOfChanges
        {
            get { return this.percentOfChanges; }
            set { this.percentOfChanges = value; }
        }

        public int GoToPresetID
        {
            get { return goToPresetID; }
            set { goToPresetID = value; }
        }

        public int DwellTime
        {
            get { return dwellTime; }
            set { dwellTime = value; }
        }

        public int Priority
        {
            get { return priority; }
            set { priority = value; }
        }

        public int ControlOutput
        {
            get { return controlOutput; }
            set { controlOutput = value; }
        }

        public int RelativeCameraID
        {
            get { return relativeCameraID; }
            set { relativeCameraID = value; }
        }

        public int RelativePresetID
        {
            get { return relativePresetID; }
            set { relativePresetID = value; }
        }

        /// <summary>
        /// Once an alarm list has been stored, this setter is the only way to clear the flag.
        /// </summary>
        public bool Alarm
        {
            get { return bAlarm; }
            set { bAlarm = value; }
        }

        public ChannelIZTrackerSetup SetchannelIZTrackerSetup
        {
            get { return channelIZTrackerSetup; }
            set { channelIZTrackerSetup = value; }
        }

        //This function is accessed for blocks alarms display...
        public ArrayList IntelliZoneBlockAlarmSetting
        {
            get { return m_alarmBlockArray; }
            set
            {
                if (SetIntelliZoneBlockAlarmDelegate != null)
                {
                    SetIntelliZoneBlockAlarmDelegate(this, new ThreadIntelliZoneBlockAlarmEventArgs(value));
                }
            }
        }

        ArrayList SetIntelliZoneBlockAlarm(object sender, ThreadIntelliZoneBlockAlarmEventArgs e)
        {
            // The flag is raised even for an empty list, so Alarm only shows that a list was
            // pushed, not that it holds blocks.
            m_alarmBlockArray = e.mBlockAlarm;
            bAlarm = true;
            return m_alarmBlockArray;
        }
    }

}
