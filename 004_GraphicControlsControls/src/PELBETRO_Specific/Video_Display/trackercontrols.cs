/*
 * A resizable, draggable rectangle control, drawn over a video area, that also shows a motion
 * alarm highlight. Mouse down picks a mode: one of eight handle squares resizes the control, any
 * other point moves it. Mouse move then changes Left, Top, Width and Height, and mouse up reports
 * the final index, location and size through TrackerEvent. Handle squares are recomputed in
 * SetRects whenever the size changes and are drawn only while the pointer is over the control.
 * Assigning MotionDetectBlockAlarmSetting calls DrawAlarmRect through a delegate, which stores one
 * alarm block and repaints. Draw shows that block once and then clears the flag. The other
 * properties store the tracker settings without validation.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Drawing;
using GraphicControls.Controls.PELBETRO_Specific.Parent;
using GraphicControls.Controls;

namespace GraphicControls.Controls.PELBETRO_Specific.Video_Display
{
    public class trackercontrols : GraphicControls.Controls.PELBETRO_Specific.Parent.ParentUserControl
    {
        /// <summary>
        /// Starting value for sensitive and motion_sensitivity, also exposed through
        /// DefaultSensitivity.
        /// </summary>
        private const int DEFAULT_SENSITIVITY = 50;

        /// <summary>
        /// Side length in pixels of each square resize handle.
        /// </summary>
        private const int DEFAULT_HANDLE_WIDTH = 5;
        /// <summary>
        /// Created only by the trackercontrols(int) constructor; with the parameterless constructor
        /// alone it stays null and the MotionDetectBlockAlarmSetting setter does nothing.
        /// </summary>
        private ThreadMotionDetectBlockAlarmEventDelegate SetMotionDetectBlockAlarmDelegate;
        /// <summary>
        /// Set by DrawAlarmRect and cleared by Draw after one paint, so the highlight appears only
        /// in the next repaint.
        /// </summary>
        private bool bAlarm;
        /// <summary>
        /// Set by GetSreenSize and used by TL2DW and TL2DH as the target size for scaling.
        /// </summary>
        private int ScreenWidth;
        private int ScreenHeight;
        /// <summary>
        /// Alarm rectangle in client coordinates, built by DrawAlarmRect from the block's left,
        /// top, right and bottom values.
        /// </summary>
        private Rectangle AlarmBlock = new Rectangle(0, 0, 0, 0);
        /// <summary>
        /// Client position where the alarm value text is drawn.
        /// </summary>
        private Point AlarmPoint = new Point(0, 0);
        private string AlarmString = "";
        /// <summary>
        /// Screen position of the mouse at the last left press; mouse up resets it to (0, 0).
        /// </summary>
        private Point draggingpoint = new Point(0, 0);
        private bool draggingstate;
        /// <summary>
        /// Bounds in parent coordinates captured at mouse down; moving adds the total mouse offset
        /// to this snapshot.
        /// </summary>
        private Rectangle m_rect;
        /// <summary>
        /// Tracks pointer hover (set on mouse enter, cleared on leave), not keyboard focus; it
        /// decides whether handles are drawn.
        /// </summary>
        private bool isFocused;
        private bool bTextOverlay;
        /// <summary>
        /// Screen position at the last resize step; resizing applies the difference from this point
        /// and then updates it.
        /// </summary>
        private int m_nLastX;
        private int m_nLastY;
        
        /// <summary>
        /// Values 0 to 7 are indexes into m_rects and name the handle being pulled.
        /// </summary>
        private int sizeDir = -1;                    //	-1: dragging
        private int sensitive = DEFAULT_SENSITIVITY;
        private int sendEmail;
        private int audioDial;
        private int updateBackground;
        private int detectionSense;
        private int soundDuration;
        private int detectionSize;
        private int freshTime;
        private string areaName = "";
        private string waveFile = "";
        private ulong chanmask;
        private int activeTime;

        private Color m_color;
        private Color m_bkcolor;
        private Color m_handleColor;
        private int m_width;
        private int m_handleWidth;
        /// <summary>
        /// Eight handle squares in client coordinates, recalculated by SetRects.
        /// </summary>
        private Rectangle[] m_rects;
        /// <summary>
        /// Tracker index, exposed as ID and passed in TrackerEvent and CurrentTrackerEvent.
        /// </summary>
        private int m_index;
        /// <summary>
        /// Field initializer, so every instance starts with 30.
        /// </summary>
        private int m_spanalarm = 30;

        /// <summary>
        /// These settings are public fields and are also reached through the MOTION_ properties;
        /// both paths use the same storage.
        /// </summary>
        public int motion_sensitivity = DEFAULT_SENSITIVITY;
        public int motion_use_alarm;
        public int motion_alarm_start_hour;
        public int motion_alarm_start_minute;
        public int motion_alarm_end_hour;
        public int motion_alarm_end_minute;
        public int motion_use_control;
        public int motion_control_number;
        public int motion_control_hour;
        public int motion_control_minute;
        public int motion_control_second;
        public int motion_use_full_screen;
        public int motion_full_screen_channel_no;
        public int motion_full_screen_dwell_time;

        /// <summary>
        /// Raised on every mouse up, with index, location and size, whether or not anything moved.
        /// </summary>
        public event TrackerEventHandler TrackerEvent;
        /// <summary>
        /// Raised when the control gains focus, with its index.
        /// </summary>
        public event CurrentTrackerEventHandler CurrentTrackerEvent;
        /// <summary>
        /// When true, mouse down starts neither a move nor a resize.
        /// </summary>
        private bool viewTrackerInfoOnly;

        public static int DefaultSensitivity
        {
            get
            {
                return DEFAULT_SENSITIVITY;
            }
        }
        public int SENSE
        {
            get
            {
                return this.sensitive;
            }
            set
            {
                this.sensitive = value;
            }
        }
        public int SENDEMAIL
        {
            get
            {
                return this.sendEmail;
            }
            set
            {
                this.sendEmail = value;
            }
        }
        public int ACTIVETIME
        {
            get
            {
                return this.activeTime;
            }
            set
            {
                this.activeTime = value;
            }
        }
        public int AUDIODIAL
        {
            get
            {
                return this.audioDial;
            }
            set
            {
                this.audioDial = value;
            }
        }
        public int UPDATEBACKGROUND
        {
            get
            {
                return this.updateBackground;
            }
            set
            {
                this.updateBackground = value;
            }
        }
        public int DETECTIONSENSE
        {
            get
            {
                return this.detectionSense;
            }
            set
            {
                this.detectionSense = value;
            }
        }
        public int SOUNDDURATION
        {
            get
            {
                return this.soundDuration;
            }
            set
            {
                this.soundDuration = value;
            }
        }
        public int DETECTIONSIZE
        {
            get
            {
                return this.detectionSize;
            }
            set
            {
                this.detectionSize = value;
            }
        }
        public int FRESHTIME
        {
            get
            {
                return this.freshTime;
            }
            set
            {
                this.freshTime = value;
            }
        }
        public string AREANAME
        {
            get
            {
                return this.areaName;
            }
            set
            {
                this.areaName = value;
            }
        }
        public string WAVEFILE
        {
            get
            {
                return this.waveFile;
            }
            set
            {
                this.waveFile = value;
            }
        }
        public ulong CHANMASK
        {
            get
            {
                return this.chanmask;
            }
            set
            {
                this.chanmask = value;
            }
        }
        /// <summary>
        /// Backed by m_index, the same value reported in the tracker events.
        /// </summary>
        public int ID
        {
            get
            {
                return this.m_index;
            }
            set
            {
                this.m_index = value;
            }
        }
        public int SPANALARM
        {
            get
            {
                return this.m_spanalarm;
            }
            set
            {
                this.m_spanalarm = value;
            }
        }
        /// <summary>
        /// Negative values are ignored and the previous width is kept. The value sets the border
        /// offsets in Draw, not the pen thickness.
        /// </summary>
        public int width
        {
            get
            {
                return this.m_width;
            }
            set
            {
                if (value >= 0)
                    this.m_width = value;
            }
        }
        /// <summary>
        /// Each appearance setter repaints at once so the change is visible immediately.
        /// </summary>
        public Color color
        {
            get
            {
                return this.m_color;
            }
            set
            {
                this.m_color = value;
                this.Refresh();
            }
        }
        public Color bkcolor
        {
            get
            {
                return this.m_bkcolor;
            }
            set
            {
                this.m_bkcolor = value;
                this.Refresh();
            }
        }
        /// <summary>
        /// Repaints but does not call SetRects, so the handle squares keep their old size until the
        /// control's size next changes.
        /// </summary>
        public int handlewidth
        {
            get
            {
                return this.m_handleWidth;
            }
            set
            {
                this.m_handleWidth = value;
                this.Refresh();
            }
        }
        public Color handlecolor
        {
            get
            {
                return this.m_handleColor;
            }
            set
            {
                this.m_handleColor = value;
                this.Refresh();
            }
        }
        /// <summary>
        /// Computed from Location and Size, so it is in the parent's coordinates and reflects any
        /// move or resize done so far.
        /// </summary>
        public Rectangle Rect
        {
            get
            {
                return new Rectangle(this.Location, this.Size);
            }
        }
        public int MOTION_SENSITIVITY
        {
            get
            {
                return this.motion_sensitivity;
            }
            set
            {
                this.motion_sensitivity = value;
            }
        }
        public int MOTION_USE_ALARM
        {
            get
            {
                return this.motion_use_alarm;
            }
            set
            {
                this.motion_use_alarm = value;
            }
        }
        public int MOTION_ALARM_START_HOUR
        {
            get
            {
                return this.motion_alarm_start_hour;
            }
            set
            {
                this.motion_alarm_start_hour = value;
            }
        }
        public int MOTION_ALARM_START_MINUTE
        {
            get
            {
                return this.motion_alarm_start_minute;
            }
            set
            {
                this.motion_alarm_start_minute = value;
            }
        }
        public int MOTION_ALARM_END_HOUR
        {
            get
            {
                return this.motion_alarm_end_hour;
            }
            set
            {
                this.motion_alarm_end_hour = value;
            }
        }
        public int MOTION_ALARM_END_MINUTE
        {
            get
            {
                return this.motion_alarm_end_minute;
            }
            set
            {
                this.motion_alarm_end_minute = value;
            }
        }
        public int MOTION_USE_CONTROL
        {
            get
            {
                return this.motion_use_control;
            }
            set
            {
                this.motion_use_control = value;
            }
        }
        public int MOTION_CONTROL_NUMBER
        {
            get
            {
                return this.motion_control_number;
            }
            set
            {
                this.motion_control_number = value;
            }
        }
        public int MOTION_CONTROL_HOUR
        {
            get
            {
                return this.motion_control_hour;
            }
            set
            {
                this.motion_control_hour = value;
            }
        }
        public int MOTION_CONTROL_MINUTE
        {
            get
            {
                return this.motion_control_minute;
            }
            set
            {
                this.motion_control_minute = value;
            }
        }
        public int MOTION_CONTROL_SECOND
        {
            get
            {
                return this.motion_control_second;
            }
            set
            {
                this.motion_control_second = value;
            }
        }
        public int MOTION_USE_FULL_SCREEN
        {
            get
            {
                return this.motion_use_full_screen;
            }
            set
            {
                this.motion_use_full_screen = value;
            }
        }
        public int MOTION_FULL_SCREEN_CHANNEL_NO
        {
            get
            {
                return this.motion_full_screen_channel_no;
            }
            set
            {
                this.motion_full_screen_channel_no = value;
            }
        }
        public int MOTION_FULL_SCREEN_DWELL_TIME
        {
            get
            {
                return this.motion_full_screen_dwell_time;
            }
            set
            {
                this.motion_full_screen_dwell_time = value;
            }
        }

        /// <summary>
        /// Internal, so only code in the same assembly can switch the control into display-only
        /// mode.
        /// </summary>
        internal bool ViewTrackerInfoOnly
        {
            get
            {
                return this.viewTrackerInfoOnly;
            }
            set
            {
                this.viewTrackerInfoOnly = value;
            }
        }
        #region Initialization 
        public trackercontrols(int idx)
            : this()
        {
            // this() has already run, so the color set here replaces the active color chosen
            // there.
            this.m_index = idx;
            this.bAlarm = false;
            this.m_color = CSEnvironment.ENV_CONSTS.TRACKER_NORMAL_COLOR;
            // Without this line the alarm setter has no delegate to call.
            this.SetMotionDetectBlockAlarmDelegate
                    = new ThreadMotionDetectBlockAlarmEventDelegate(this.SetMotionDetectBlockAlarm);
        }

        //Summary:
        //  trackercontrols
        public trackercontrols()
        {
            // Sets the 200x200 starting size; SetRects runs below again, once m_handleWidth holds
            // its real value.
            InitializeComponent();
            this.bTextOverlay = true;
            this.draggingstate = false;
            // The indexed constructor later replaces this with the normal color.
            this.m_color = CSEnvironment.ENV_CONSTS.TRACKER_ACTIVE_COLOR;
            this.m_bkcolor = Color.Green;
            this.m_width = 1;
            this.m_handleWidth = DEFAULT_HANDLE_WIDTH;
            this.m_handleColor = CSEnvironment.ENV_CONSTS.TRACKER_HANDLE_COLOR;
            // Handles must exist before the first mouse or paint event, since those read m_rects
            // by index.
            this.SetRects();
        }

        //Summary:
        //  Set the rects account to Border Width and Handle Size
        private void SetRects()
        {
            // Layout by index: 0 top-left, 1 top-middle, 2 top-right, 3 middle-left, 4
            // middle-right, 5 bottom-left, 6 bottom-middle, 7 bottom-right. For 200x200 with
            // 5-pixel handles, middle squares start at (200-5)/2 = 97 and right or bottom squares
            // at 195.
            this.m_rects = new Rectangle[8];
            int cw = this.Size.Width;
            int ch = this.Size.Height;
            this.m_rects[0] = new Rectangle(
                0, 0, m_handleWidth, m_handleWidth);
            this.m_rects[1] = new Rectangle(
                (cw - m_handleWidth) / 2, 0, m_handleWidth, m_handleWidth);
            this.m_rects[2] = new Rectangle(
                cw - m_handleWidth, 0, m_handleWidth, m_handleWidth);
            this.m_rects[3] = new Rectangle(
                0, (ch - m_handleWidth) / 2, m_handleWidth, m_handleWidth);
            this.m_rects[4] = new Rectangle(
                cw - m_handleWidth, (ch - m_handleWidth) / 2, m_handleWidth, m_handleWidth);
            this.m_rects[5] = new Rectangle(
                0, ch - m_handleWidth, m_handleWidth, m_handleWidth);
            this.m_rects[6] = new Rectangle(
                (cw - m_handleWidth) / 2, ch - m_handleWidth, m_handleWidth, m_handleWidth);
            this.m_rects[7] = new Rectangle(
                cw - m_handleWidth, ch - m_handleWidth, m_handleWidth, m_handleWidth);
        }
        #endregion // Initialization 

        #region Drawing and Animation

        //Summary:
            //  Draw
        private void DrawHandle(Graphics _g)
        {
            // POST:
            //  Draw handles using "m_handleColor"

            Brush brush = new SolidBrush(this.m_handleColor);
            // The brush is one solid color; all eight squares are filled in m_rects order.
            _g.FillRectangle(brush, m_rects[0]);
            _g.FillRectangle(brush, m_rects[1]);
            _g.FillRectangle(brush, m_rects[2]);
            _g.FillRectangle(brush, m_rects[3]);
            _g.FillRectangle(brush, m_rects[4]);
            _g.FillRectangle(brush, m_rects[5]);
            _g.FillRectangle(brush, m_rects[6]);
            _g.FillRectangle(brush, m_rects[7]);
        }

        //  Clear
        //  Redraw contents
        private void Draw(Graphics _g)
        {
            // Clears the whole surface first, which is why OnPaintBackground can be left empty.
            _g.Clear(m_bkcolor);
            // Offsets keep the one-pixel pen inside the client area. With m_width 1, w1 = 0 and w2
            // = 1, so the outline is drawn at (0,0) with size Width-1 by Height-1; with m_width 3,
            // w1 = 1 and w2 = 2.
            int w1 = m_width / 2;
            int w2 = (m_width + 1) / 2;
            using (Pen pen = new Pen(this.m_color))
            {
                _g.DrawRectangle(pen, w1, w1, this.Width - w2, this.Height - w2);
            }

            //drawing the motion alarm max energy (v2.0.0.9)
            if (bAlarm)
            {
                // Only the block stored by the last DrawAlarmRect is drawn, in yellow, with its
                // value text in black at AlarmPoint.
                using (Pen pen = new Pen(Color.Yellow))
                {
                    _g.DrawRectangle(pen, AlarmBlock);
                }

                using (Font font = new Font(this.Font.FontFamily, 8.0f))
                {
                    SizeF temp = _g.MeasureString(AlarmString, font);
                    _g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
                    using (Brush brush = new SolidBrush(Color.Black))
                    {
                        _g.DrawString(AlarmString,
                               font, brush, (float)AlarmPoint.X, (float)AlarmPoint.Y);
                    }
                }

                // Clearing here means any later repaint, such as the Refresh on mouse enter, drops
                // the alarm highlight.
                bAlarm = false;
            }

            // Handles are drawn last so they stay on top of the border and alarm box.
            if (this.isFocused)
            {
                this.DrawHandle(_g);
            }
        }
        #endregion // Drawing and Animation

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.Name = "trackercontrols";
            this.Size = new Size(200, 200);
        }
        #endregion

        //Summary:
        //  Motion detect block alarm
        private ArrayList SetMotionDetectBlockAlarm(object sender, ThreadMotionDetectBlockAlarmEventArgs e)
        {
            // Draws from the incoming list and returns null, so this handler hands no list back.
            DrawAlarmRect(e.mBlockAlarm);
            return null;
        }

        private void DrawAlarmRect(ArrayList AllBlockAlarmInfo)
        {
            // Each entry overwrites the same three fields, so only the last entry is shown. An
            // empty list leaves the earlier values and bAlarm unchanged but still requests a
            // repaint.
            for (int i = 0; i < AllBlockAlarmInfo.Count; i++)
            {
                MotionDetectBlockAlarmParams bAlarmsParam = (MotionDetectBlockAlarmParams)AllBlockAlarmInfo[i];
                // Width and height are right minus left and bottom minus top; for example left 10,
                // right 40 gives width 30.
                AlarmBlock = new Rectangle(bAlarmsParam.bleft,
                                bAlarmsParam.btop, (bAlarmsParam.bright - bAlarmsParam.bleft),
                                (bAlarmsParam.bbottom - bAlarmsParam.btop));
                AlarmPoint = new System.Drawing.Point(bAlarmsParam.bpx, bAlarmsParam.bpy);
                AlarmString = bAlarmsParam.mbvalue.ToString(); ;
                bAlarm = true;
            }
            // Queues a repaint of this control only (false excludes child controls); Draw then
            // shows the alarm and clears bAlarm.
            this.Invalidate(false);
        }

        private int TL2DW(int w)
        {
            // Scales a width from a 640-wide base to ScreenWidth, rounding up; with ScreenWidth
            // 1280, w = 100 gives 200, and w = 3 with ScreenWidth 700 gives 3.28, rounded up to 4.
            return (int)Math.Ceiling((float)w * (float)ScreenWidth / 640.0f);
        }


        private int TL2DH(int h)
        {
            // Same scaling for heights against a 480 base; with ScreenHeight 720, h = 100 gives
            // 150.
            return (int)Math.Ceiling((float)h * (float)ScreenHeight / 480.0f);
        }

        //v2.0.0.9
        public void GetSreenSize(int _sWidht, int _sHeight)
        {
            // Only stores the sizes; nothing is rescaled until TL2DW or TL2DH is called.
            ScreenWidth = _sWidht;
            ScreenHeight = _sHeight;
        }

        public ArrayList MotionDetectBlockAlarmSetting
        {
            set
            {
                // Routed through the delegate to DrawAlarmRect, which uses the list immediately
                // and does not keep it.
                if (SetMotionDetectBlockAlarmDelegate != null)
                {
                    SetMotionDetectBlockAlarmDelegate.Invoke(this, new ThreadMotionDetectBlockAlarmEventArgs(value));
                }
            }
        }

        #region Events
        //Summary:
        //  On Mouse Down
        // Override Upper Method
        protected override void OnMouseDown(MouseEventArgs e)
        {
            // In display-only mode no mode is chosen, but base handling still runs and mouse up
            // still raises TrackerEvent.
            if (!this.viewTrackerInfoOnly)
            {
                // Only a single left click starts a move or resize; double clicks and other
                // buttons are ignored here.
                if (e.Clicks == 1 && e.Button == System.Windows.Forms.MouseButtons.Left)
                {
                    int sx, sy;
                    sx = MousePosition.X;
                    sy = MousePosition.Y;
                    //m_nLastX, m_nLastY need to equal with sx, sy.
                    m_nLastX = MousePosition.X;
                    m_nLastY = MousePosition.Y;
                    this.draggingpoint = new System.Drawing.Point(sx, sy);
                    // Snapshot of the current bounds; move mode adds the mouse offset to this
                    // rather than to the live Left and Top.
                    this.m_rect = new Rectangle(this.Location, this.Size);
                    Point mousept = new Point(sx, sy);
                    // MousePosition is in screen coordinates while m_rects are in client
                    // coordinates, so the point is converted before hit testing.
                    mousept = this.PointToClient(mousept);

                    // Handles are tested in index order and the first hit wins, which matters when
                    // the control is small enough for squares to overlap.
                    if (m_rects[0].Contains(mousept))
                        sizeDir = 0;
                    else if (m_rects[1].Contains(mousept))
                        sizeDir = 1;
                    else if (m_rects[2].Contains(mousept))
                        sizeDir = 2;
                    else if (m_rects[3].Contains(mousept))
                        sizeDir = 3;
                    else if (m_rects[4].Contains(mousept))
                        sizeDir = 4;
                    else if (m_rects[5].Contains(mousept))
                        sizeDir = 5;
                    else if (m_rects[6].Contains(mousept))
                        sizeDir = 6;
                    else if (m_rects[7].Contains(mousept))
                        sizeDir = 7;
                    else
                    {
                        // Any point outside the handles starts a move.
                        this.Cursor = Cursors.SizeAll;
                        this.draggingstate = true;
                        sizeDir = -1;
                    }
                }
            }
            base.OnMouseDown(e);
        }

        //Summary:
        //  On Mouse Up
        protected override void OnMouseUp(MouseEventArgs e)
        {
            // Ends both move and resize; OnMouseMove returns to updating the hover cursor.
            this.draggingstate = false;
            this.sizeDir = -1;
            this.draggingpoint = new System.Drawing.Point(0, 0);
            this.Cursor = Cursors.Arrow;
            if (TrackerEvent != null)
            {
                // Reports the bounds in parent coordinates so the owner can store the tracker's
                // final placement.
                TrackerEvent(this, new TrackerEventArgs(this.m_index, this.Location, this.Size));
            }

            base.OnMouseUp(e);
        }
        //Summary:
        //  On Paint
        protected override void OnPaint(PaintEventArgs e)
        {
            // All painting goes through Draw, which clears, outlines, shows any pending alarm and
            // adds handles on hover.
            Draw(e.Graphics);
        }

        //Summary:
        //      On Mouse Move
        //  Check Out 
        //  Dragging flag
        protected override void OnMouseMove(MouseEventArgs e)
        {
            // Move mode: position comes from the total offset since the press, so small steps do
            // not build up rounding error.
            if (draggingstate)
            {
                int dx, dy;
                // For example, a press at screen (300, 200) and a pointer now at (310, 195) gives
                // dx = 10, dy = -5, placing the control 10 right and 5 up from where it started.
                dx = MousePosition.X - this.draggingpoint.X;
                dy = MousePosition.Y - this.draggingpoint.Y;
                this.Left = this.m_rect.Left + dx;
                this.Top = this.m_rect.Top + dy;
            }
            else
            {
                // Resize mode, with sizeDir naming the handle being pulled.
                if (this.sizeDir >= 0)
                {
                    int sx, sy;
                    int x1, y1, x2, y2;
                    // Resize works from the step since the last move, unlike move mode, because
                    // the edges below are read from the live bounds.
                    sx = MousePosition.X - m_nLastX;
                    sy = MousePosition.Y - m_nLastY;
                    // Moves with no change in position are skipped, so no bounds update or repaint
                    // happens.
                    if (sx != 0 || sy != 0)
                    {
                        m_nLastX = MousePosition.X;
                        m_nLastY = MousePosition.Y;
                        int temp = 0;
                        // Edges in parent coordinates: x1,y1 top-left and x2,y2 bottom-right.
                        x1 = this.Left;
                        y1 = this.Top;
                        x2 = this.Left + this.Width;
                        y2 = this.Top + this.Height;

                        // Each case moves only the edges its handle owns. If a moved edge reaches
                        // or passes the opposite edge, sizeDir switches to the mirrored handle so
                        // later steps keep pulling the same physical edge after the swap below.
                        switch (this.sizeDir)
                        {
                            case 0:
                                x1 += sx;
                                y1 += sy;
                                // For example, with x1 = 100, x2 = 150 and sx = 60, x1 becomes 160
                                // and passes x2, so handle 0 becomes handle 2 (or 7 if the top
                                // also passed the bottom).
                                if (x1 >= x2)
                                {
                                    if (y1 >= y2)
                                        this.sizeDir = 7;
                                    else
                                        this.sizeDir = 2;
                                }
                                else
                                {
                                    if (y1 >= y2)
                                        this.sizeDir = 5;
                                }
                                break;
                            case 1:
                                {
                                    y1 += sy;
                                    // Top-middle handle moves only the top edge; crossing the
                                    // bottom turns it into the bottom-middle handle.
                                    if (y1 >= y2)
                                        this.sizeDir = 6;
                                }
                                break;
                            case 2:
                                {
                                    x2 += sx;
                                    y1 += sy;
                                    if (x1 >= x2)
                                    {
                                        if (y1 >= y2)
                                            this.sizeDir = 5;
                                        else
                                            this.sizeDir = 0;
                                    }
                                    else
                                    {
                                        if (y1 >= y2)
                                            this.sizeDir = 7;
                                    }
                                }
                                break;
                            case 3:
                                {
                                    // Left-middle handle: with Left 100 and Width 50, sx = 60
                                    // makes x1 = 160 ≥ 150, so sizeDir becomes 4 and the swap
                                    // gives Left 150, Width 10.
                                    x1 += sx;
                                    if (x1 >= x2)
                                        this.sizeDir = 4;
                                }
                                break;
                            case 4:
                                {
                                    x2 += sx;
                                    if (x1 >= x2)
                                        this.sizeDir = 3;
                                }
                                break;
                            case 5:
                                {
                                    x1 += sx;
                                    y2 += sy;
                                    if (x1 >= x2)
                                    {
                                        if (y1 >= y2)
                                            this.sizeDir = 2;
                                        else
                                            this.sizeDir = 7;
                                    }
                                    else
                                    {
                                        if (y1 >= y2)
                                            this.sizeDir = 0;
                                    }
                                }
                                break;
                            case 6:
                                {
                                    y2 += sy;
                                    if (y1 >= y2)
                                        this.sizeDir = 1;
                                }
                                break;
                            case 7:
                                {
                                    x2 += sx;
                                    y2 += sy;
                                    if (x1 >= x2)
                                    {
                                        if (y1 >= y2)
                                            this.sizeDir = 0;
                                        else
                                            this.sizeDir = 5;
                                    }
                                    else
                                    {
                                        if (y1 >= y2)
                                            this.sizeDir = 2;
                                    }
                                }
                                break;
                            default:
                                break;
                        }
                        // Swapping keeps x1 ≤ x2 and y1 ≤ y2 so Width and Height never go
                        // negative; equal edges give a size of 0.
                        if (x1 >= x2) 
                        { 
                            temp = x1; 
                            x1 = x2; 
                            x2 = temp; 
                        }
                        if (y1 >= y2) 
                        { 
                            temp = y1; 
                            y1 = y2; 
                            y2 = temp; 
                        }
                        // Position is set before size so the new rectangle starts from the
                        // corrected top-left corner.
                        this.Left = x1;
                        this.Top = y1;
                        this.Width = x2 - x1;
                        this.Height = y2 - y1;
                        // Refresh repaints at once; OnSizeChanged has already rebuilt the handle
                        // squares for the new size.
                        this.Refresh();
                    }
                }
                else
                {
                    // When we drag the handle,
                    // We need to check the intersection.
                    int dx, dy;
                    // After mouse up draggingpoint is (0, 0), so dx and dy equal the screen mouse
                    // position and the conversion below gives the pointer's client position.
                    dx = MousePosition.X - this.draggingpoint.X;
                    dy = MousePosition.Y - this.draggingpoint.Y;
                    Point mousept = new Point(dx, dy);
                    mousept = this.PointToClient(mousept);

                    // The cursor shape follows the handle's direction: diagonal for corners,
                    // vertical for top and bottom middles, horizontal for the side middles.
                    if (m_rects[0].Contains(mousept))
                        this.Cursor = Cursors.SizeNWSE;
                    else if (m_rects[1].Contains(mousept))
                        this.Cursor = Cursors.SizeNS;
                    else if (m_rects[2].Contains(mousept))
                        this.Cursor = Cursors.SizeNESW;
                    else if (m_rects[3].Contains(mousept))
                        this.Cursor = Cursors.SizeWE;
                    else if (m_rects[4].Contains(mousept))
                        this.Cursor = Cursors.SizeWE;
                    else if (m_rects[5].Contains(mousept))
                        this.Cursor = Cursors.SizeNESW;
                    else if (m_rects[6].Contains(mousept))
                        this.Cursor = Cursors.SizeNS;
                    else if (m_rects[7].Contains(mousept))
                        this.Cursor = Cursors.SizeNWSE;
                    else
                        this.Cursor = Cursors.Arrow;

                }
            }
        }
        //Summary:
        //  On Size
        //  Re calculate Rect
        protected override void OnSizeChanged(EventArgs e)
        {
            // Handles must follow every size change, including those made during resize and by the
            // initial size setting.
            this.SetRects();
            base.OnSizeChanged(e);
        }
        //Summary:
        //  On Got Focus
        //  Set bringtofront
        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            // Brings the tracker above its sibling controls before owners are told it is now
            // current.
            this.BringToFront();
            if (CurrentTrackerEvent != null)
            {
                CurrentTrackerEvent(this, new CurrentTrackerEventArgs(this.m_index));
            }
        }

        /// <summary>
        /// Left empty because Draw clears the whole surface with m_bkcolor itself.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs pevent)
        {
        }

        //Summary:
        //  On Lost Focus
        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus(e);
        }

        //Summary:
        //  On Mouse Enter
        protected override void OnMouseEnter(EventArgs e)
        {
            // Hovering shows the handles; Refresh repaints now so they appear without waiting.
            this.isFocused = true;
            this.Refresh();
            base.OnMouseEnter(e);
        }
        //Summary:
        //  On Mouse Leave
        protected override void OnMouseLeave(EventArgs e)
        {
            // Leaving hides the handles, and this repaint also drops any alarm highlight already
            // shown.
            this.isFocused = false;
            this.Refresh();
            base.OnMouseLeave(e);
        }
        #endregion
    }
}
