/*
 * Shows one channel's weekly and dated recording schedule as a grid, with days as rows and
 * one-minute intervals as columns, and lets the user select, zoom and inspect it with the mouse.
 * The data for every channel lives in recordSchedule. Only the active channel is copied into
 * cellMatrix: SaveSchedules writes the grid back and LoadSchedules reads it in, so any code that
 * rebuilds the grid through TotalDaysNumber and SetLimits must save first and load afterwards.
 * Mouse handlers hit-test through GetTimeFrameObject, then act on whole zoom-sized groups through
 * SelectMerged and HilightMerged. Selection changes are debounced by a timer before
 * ScheduleChanged fires. Draw paints from cellMatrix, using bounds laid out by SetDimentions.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

using GraphicControls.Controls.PELBETRO_Specific.Search.Time_Search;
using GraphicControls.Controls.PELBETRO_Specific.Globalization_Interface;
using GraphicControls.Controls.PELBETRO_Specific.Parent;
using GraphicControls.Controls.Buttons;
using GraphicControls.Controls.Misc;
using GraphicControls.Utils;
using GraphicControls.Win32;
using CSEnvironment;

namespace GraphicControls.Controls.PELBETRO_Specific.Schedule
{
    /// <summary>
    /// Each cell in cellMatrix holds a record-type bitmask and a selected flag. The day row headers
    /// are Day objects, the header strip above the grid is made of TimeSlotSchedule objects, and
    /// the corner at the top left is a TopLeftCellSchedule; all four derive from TimeFrameObject.
    /// Rows 0 to 6 are the weekdays, starting with Sunday, and rows from 7 on are extra dated days.
    /// </summary>
    public class Schedule : ParentUserControl, GlobalizationInterface, GraphicControls.Controls.Misc.TimeZoneInterface
    {
#region Members

        /// <summary>
        /// Starts as the invariant culture. The CurrentUICulture setter compares culture names and
        /// reloads resources only when the name changes.
        /// </summary>
        private System.Globalization.CultureInfo cultureInfo = CultureInfo.InvariantCulture;
        private readonly Assembly resourceAssembly = Resources.ResourcesInterface.Assembly;
        private readonly string graphicResourceSharedFileName = "Resources.Resources.Main_Panel.Setup_Mode.SetupMode";
        private readonly string stringResourceFileName = "Resources.Resources.Main_Panel.Setup_Mode.Schedule_Setup.ScheduleSetup";

        /// <summary>
        /// One day in ticks. Dividing it by numTimeIntervals gives the length of one interval:
        /// 864,000,000,000 / 1440 = 600,000,000 ticks, which is 60 seconds, so each column is one
        /// minute.
        /// </summary>
        internal static TimeSpan c_ts = new TimeSpan(1, 0, 0, 0);
        /// <summary>
        /// The logical number of days
        /// </summary>
        public static int s_NumDays = 7;
        /// <summary>
        /// The maximum number of logical time intervals in the 24 hour time period
        /// </summary>
        public static int s_NumTimeIntervals = 1440;
        /// <summary>
        /// Debounce delay in milliseconds. Each timer tick adds 100 ms, so ScheduleChanged fires on
        /// the fifth tick after the last SelectMerged call.
        /// </summary>
        private static int scrollTimeout = 500;
        /// <summary>
        /// Milliseconds counted since the last SelectMerged call. SelectMerged resets it to zero
        /// and the tick handler adds to it.
        /// </summary>
        int selectMergedTimerCnt;
        /// <summary>
        /// Static, so every Schedule instance shares one zone. Setting TimeZone on any instance
        /// replaces it for all of them.
        /// </summary>
        internal static GraphicControls.Controls.Misc.TimeZoneExtended timeZone = new TimeZoneExtended();

        private string strRecordTypeContinuous = string.Empty;
        private string strRecordTypeMotion = string.Empty;
        private string strRecordTypeSensor = string.Empty;
        private string strSelectAll = string.Empty;
        private string strDeselectAll = string.Empty;
        private string strPopupZoomIn = "Zoom In";
        private string strPopupZoomOut = "Zoom Out";
        /// <summary>
        /// Weekday names, indexed 0 for Sunday through 6 for Saturday. DrawDays uses them for the
        /// first seven rows.
        /// </summary>
        private string[] strDOW = new string[7];

        /// <summary>
        /// The four layout fields are percentages rather than pixels. The LeftMargin, RightMargin,
        /// Header and Footer properties convert them against the current Width or Height.
        /// </summary>
        private int m_LeftMargin = 20;
        private int m_RightMargin = 4;
        private int m_Header = 10;
        private int m_Footer = 10;
        /// <summary>
        /// Copied from the static value when the instance is created. The NumTimeIntervals setter
        /// changes both.
        /// </summary>
        private int numTimeIntervals = s_NumTimeIntervals;
        private Timer timerSelectMergedCheck = new Timer();
        /// <summary>
        /// Set by SelectMerged and cleared by the tick handler once the event has fired. While it
        /// is false, ticks do nothing.
        /// </summary>
        bool riseSelectMergedEvent;
        // The color of components
        private SolidBrush backBrush = new SolidBrush(SystemColors.Control);
        private SolidBrush gridBackBrush = new SolidBrush(Color.White);
        private SolidBrush specialDayBrushNoRotation = new SolidBrush(Resources.RESOURCES.COLOR_CONSTANTS.RECORD_ROTATION_NONE);
        private SolidBrush specialDayBrushYearlyRotation = new SolidBrush(Resources.RESOURCES.COLOR_CONSTANTS.RECORD_ROTATION_YEARLY);
        private SolidBrush specialDayBrushMonthlyRotation = new SolidBrush(Resources.RESOURCES.COLOR_CONSTANTS.RECORD_ROTATION_MONTHLY);
        private SolidBrush hotTrackBrush = new SolidBrush(Color.FromArgb(125, Color.Red));
        private SolidBrush selectedBrush = new SolidBrush(Color.FromArgb(125, Color.SkyBlue));
        private SolidBrush foreBrush = new SolidBrush(SystemColors.ControlText);
        private SolidBrush m_sbForeHiColor = new SolidBrush(SystemColors.HighlightText);
        private SolidBrush continuousBrush = new SolidBrush(Resources.RESOURCES.COLOR_CONSTANTS.CONTINUOUS_RECORDING_COLOR);
        private SolidBrush sensorBrush = new SolidBrush(Resources.RESOURCES.COLOR_CONSTANTS.SENSOR_RECORDING_COLOR);
        private SolidBrush motionBrush = new SolidBrush(Resources.RESOURCES.COLOR_CONSTANTS.MOTION_RECORDING_COLOR);
        private SolidBrush sensorMotionBrush = new SolidBrush(Resources.RESOURCES.COLOR_CONSTANTS.SENSOR_MOTION_RECORDING_COLOR);
        private SolidBrush prealarmBrush = new SolidBrush(Resources.RESOURCES.COLOR_CONSTANTS.PREALARM_RECORDING_COLOR);
        private Pen columnWithTimePen = new Pen(Color.Gray, 1);
        private Pen columnPen = new Pen(Color.LightGray, 1);
        private Pen rowPen = new Pen(Color.LightGray, 1);
        private ButtonToggle buttonSelectAll;
        private Container components = null;
        private TimeSearchPopup popup = new TimeSearchPopup();
        /// <summary>
        /// Indexed [day row, interval]. It has totalDaysNumber rows and numTimeIntervals columns
        /// and is rebuilt by SetLimits.
        /// </summary>
        internal GraphicControls.Controls.PELBETRO_Specific.Search.Time_Search.Cell[,] cellMatrix = null;
        /// <summary>
        /// Number of day rows that fit the grid height. Rows beyond it are reached through
        /// dayScrollBar and FirstDisplayDay.
        /// </summary>
        private int displayDaysNumber = 15;
        private Day[] Days = null;
        private TimeSlotSchedule[] timeSlotSchedule = null;
        private TopLeftCellSchedule topLeft;
        private System.Drawing.RectangleF rectGrid;
        private float x_grid_inc;
        private float y_grid_inc;
        private Timer hoverTimerStart = new Timer();
        private Timer hoverTimerStop = new Timer();
        private TimeToolTip ttInfo;
        private TimeToolTip timeHint;
        private MouseEventArgs lastMouseHover = null;
        private TimeFrameObject tfoLastHighlighted;
        private TimeFrameObject tfoLastSelected;
        private int totalDaysNumber;
        private int FirstDisplayDay;
        /// <summary>
        /// Holds the saved schedule of every channel. ChannelSchedule[i] lists the
        /// DayRecordSchedule rows of channel i, in the same order as the grid rows.
        /// </summary>
        private AllChannelsRecordSchedule recordSchedule = new AllChannelsRecordSchedule(64);
        private int activeChannel;
        /// <summary>
        /// Set during bulk changes to the schedules. While it is true, hit-testing returns null,
        /// SelectMerged and HilightMerged do nothing, Draw paints nothing, and the time scroll bar
        /// is not laid out.
        /// </summary>
        private bool busy;
        private System.Windows.Forms.Cursor oldCursor;
        private System.Windows.Forms.Cursor zoomCursor = System.Windows.Forms.Cursors.SizeAll;
        private System.Windows.Forms.VScrollBar dayScrollBar;
        private System.Windows.Forms.HScrollBar timeScrollBar;
        /// <summary>
        /// Indexed by the integer value of ZOOM_RATIO. Each entry gives the visible span
        /// (TotalUnits), the current scroll offset (StartInterval) and the merge width used for
        /// selection.
        /// </summary>
        private ZOOM_ATTR[] zoomAttr = new ZOOM_ATTR[3];
        private ZOOM_RATIO currentZoom;
        private System.DateTime currentDate = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 0, 0, 0);
        /// <summary>
        /// Backing delegate for ScheduleChanged. RiseScheduleChangedEvent invokes it.
        /// </summary>
        private ThreadScheduleEventDelegate fz;
        /// <summary>
        /// Handle of the window that had keyboard focus before the pointer entered. OnMouseLeave
        /// gives focus back to it.
        /// </summary>
        private IntPtr oldHwnd = IntPtr.Zero;
        /// <summary>
        /// Object hit on the previous mouse move. OnMouseMove returns at once when the pointer is
        /// still over the same object.
        /// </summary>
        TimeFrameObject tfoPreviousMouseOver;
        private string strDateFormat = string.Empty;
        private string strTimeFormat = string.Empty;

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Schedule));
            this.buttonSelectAll = new GraphicControls.Controls.Buttons.ButtonToggle();
            this.SuspendLayout();
            //
            // buttonSelectAll
            // 
            this.buttonSelectAll.AllowInactive = true;
            this.buttonSelectAll.AllowToggleWhenEnableFalse = false;
            this.buttonSelectAll.BackColor = System.Drawing.Color.Black;
            this.buttonSelectAll.DisplayButtonText = "";
            this.buttonSelectAll.DisplayTextColor = System.Drawing.Color.WhiteSmoke;
            this.buttonSelectAll.DragAndDrop = false;
            this.buttonSelectAll.EnableClick = true;
            this.buttonSelectAll.EnableText = false;
            this.buttonSelectAll.EnableToggle = true;
            this.buttonSelectAll.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.buttonSelectAll.ForeColor = System.Drawing.SystemColors.ControlText;
            this.buttonSelectAll.Location = new System.Drawing.Point(8, 40);
            this.buttonSelectAll.Name = "buttonSelectAll";
            this.buttonSelectAll.NormalImage = ((System.Drawing.Image)(resources.GetObject("buttonSelectAll.NormalImage")));
            this.buttonSelectAll.NotifyOnInactive = true;
            this.buttonSelectAll.Size = new System.Drawing.Size(121, 25);
            this.buttonSelectAll.SizeOfFont = 15;
            this.buttonSelectAll.TabIndex = 47;
            this.buttonSelectAll.TextAlignment = System.Drawing.StringAlignment.Center;
            this.buttonSelectAll.TransparencyEnabled = false;
            this.buttonSelectAll.TransparentPoint = new System.Drawing.Point(1, 1);
            this.buttonSelectAll.UseAlphaChannel = false;
            this.buttonSelectAll.Click += new System.EventHandler(this.buttonSelectAll_Click);
            // 
            // Schedule
            // 
            this.Controls.Add(this.buttonSelectAll);
            this.Name = "Schedule";
            this.ResumeLayout(false);
        }

        /// <summary>
        /// The add and remove accessors are marked Synchronized, so they lock on the instance while
        /// changing fz.
        /// </summary>
        public event ThreadScheduleEventDelegate ScheduleChanged
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                fz += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                fz -= value;
            }
        }
#endregion

#region Init

        /// <summary>
        /// The order of the steps matters. InitializeComponent must create buttonSelectAll before
        /// ApplyCurrentUICulture sets its images. SetLimits must run before topLeft is created.
        /// zoomAttr must be filled before timeScrollBar.Maximum divides by IntervalsToMerge. Both
        /// scroll bars must exist before SetDimentions lays them out.
        /// </summary>
        public Schedule()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

            this.SetStyle(ControlStyles.DoubleBuffer | ControlStyles.UserPaint |
                ControlStyles.AllPaintingInWmPaint | ControlStyles.ResizeRedraw, true);
            timerSelectMergedCheck.Tick += new EventHandler(timerSelectMergedCheck_OnTick);
            timerSelectMergedCheck.Interval = 100;
            timerSelectMergedCheck.Stop();
            hoverTimerStart.Stop();
            hoverTimerStart.Interval = 500;
            hoverTimerStop.Stop();
            hoverTimerStop.Interval = 4000;
            hoverTimerStart.Tick += new EventHandler(OnHoverTimerStart);
            hoverTimerStop.Tick += new EventHandler(OnHoverTimerStop);
            popup.Picked += new EventHandler(popup_Picked);

            // The day names and texts are read once here: CurrentUICulture reads them again only
            // when a culture of another name is set, and the window starts with the invariant one.
            ApplyCurrentUICulture();
            // totalDaysNumber is still zero here, so the grid gets no day rows, only the time-slot
            // objects. Rows appear once TotalDaysNumber is set, for example through ActiveChannel
            // or AddDaySchedule.
            SetLimits();
            topLeft = new TopLeftCellSchedule(this, totalDaysNumber, numTimeIntervals, new RectangleF(0f, 0f, 0f, 0f));

            // The Durations are written by literal index while the other fields use the enum
            // values. The two agree only while X1, X3 and X15 are 0, 1 and 2 in that order.
            zoomAttr[0].Duration = new TimeSpan(24, 0, 0);
            zoomAttr[1].Duration = new TimeSpan(8, 0, 0);
            zoomAttr[2].Duration = new TimeSpan(1, 36, 0);

            // Each level shows 96 columns. Merge widths are 1440/96 = 15, 480/96 = 5 and 96/96 = 1
            // minutes. These match the zoom ratios, because 1440/3 = 480 and 1440/15 = 96 minutes
            // fill the same grid width.
            int dayZoom = (int)ZOOM_RATIO.X1;
            int halfDayZoom = (int)ZOOM_RATIO.X3;
            int oneHourZoom = (int)ZOOM_RATIO.X15;

            zoomAttr[dayZoom].NumberOfIntervals = 96;
            zoomAttr[dayZoom].StartInterval = 0;
            zoomAttr[dayZoom].IntervalUnit = TIME_UNIT.MIN;
            zoomAttr[dayZoom].TotalUnits = (int)zoomAttr[dayZoom].Duration.TotalMinutes;
            // Integer division. With 24 hours this gives 1440 / 96 = 15 one-minute cells per
            // merged column. SelectMerged and HilightMerged act on groups of this size.
            zoomAttr[dayZoom].IntervalsToMerge = (int)zoomAttr[dayZoom].Duration.TotalMinutes / zoomAttr[dayZoom].NumberOfIntervals;

            zoomAttr[halfDayZoom].NumberOfIntervals = 96;
            zoomAttr[halfDayZoom].StartInterval = 0;
            zoomAttr[halfDayZoom].IntervalUnit = TIME_UNIT.MIN;
            zoomAttr[halfDayZoom].TotalUnits = (int)zoomAttr[halfDayZoom].Duration.TotalMinutes;
            zoomAttr[halfDayZoom].IntervalsToMerge = (int)zoomAttr[halfDayZoom].Duration.TotalMinutes / zoomAttr[halfDayZoom].NumberOfIntervals;

            zoomAttr[oneHourZoom].NumberOfIntervals = 96;
            zoomAttr[oneHourZoom].StartInterval = 0;
            zoomAttr[oneHourZoom].IntervalUnit = TIME_UNIT.MIN;
            zoomAttr[oneHourZoom].TotalUnits = (int)zoomAttr[oneHourZoom].Duration.TotalMinutes;
            zoomAttr[oneHourZoom].IntervalsToMerge = (int)zoomAttr[oneHourZoom].Duration.TotalMinutes / zoomAttr[oneHourZoom].NumberOfIntervals;

            // Time labels and dark grid lines fall every TotalUnits/8 intervals: every 180 minutes
            // at X1, 60 at X3 and 12 at X15.
            zoomAttr[dayZoom].NumberOfTimeDisplays = 8;
            zoomAttr[halfDayZoom].NumberOfTimeDisplays = 8;
            zoomAttr[oneHourZoom].NumberOfTimeDisplays = 8;

            currentZoom = ZOOM_RATIO.X1;

            dayScrollBar = new VScrollBar();
            dayScrollBar.Visible = false;
            // Scroll range in rows. For example, 20 days with 15 shown gives a Maximum of 5.
            // LargeChange is 1, so Value can reach Maximum.
            dayScrollBar.Maximum = totalDaysNumber > displayDaysNumber ? totalDaysNumber - displayDaysNumber : 0;
            dayScrollBar.Name = "dayScrollBar";
            dayScrollBar.Size = new System.Drawing.Size(16, 144);
            dayScrollBar.LargeChange = 1;
            dayScrollBar.Value = 0;

            timeScrollBar = new HScrollBar();
            timeScrollBar.Visible = false;
            // Scroll range in merged columns: 1440/15 − 96 = 0 at X1, 1440/5 − 96 = 192 at X3, and
            // 1440/1 − 96 = 1344 at X15.
            timeScrollBar.Maximum = numTimeIntervals / zoomAttr[(int)currentZoom].IntervalsToMerge - zoomAttr[(int)currentZoom].NumberOfIntervals;
            timeScrollBar.Name = "timeScrollBar";
            timeScrollBar.Size = new System.Drawing.Size(80, 16);
            timeScrollBar.LargeChange = 1;
            timeScrollBar.Value = 0;

            this.dayScrollBar.ValueChanged += new System.EventHandler(this.dayScrollBar_ValueChanged);
            this.timeScrollBar.ValueChanged += new System.EventHandler(this.timeScrollBar_ValueChanged);

            dayScrollBar.Visible = totalDaysNumber > displayDaysNumber ? true : false;
            timeScrollBar.Visible = currentZoom == ZOOM_RATIO.X1 ? false : true;

            this.Controls.Add(dayScrollBar);
            this.Controls.Add(timeScrollBar);


            SetDimentions();
        }
#endregion

#region Handlers

        /// <summary>
        /// Ignores clicks on disabled items. The item's position is the interval index that was
        /// under the right click, and Zoom centres the new view on it.
        /// </summary>
        private void popup_Picked(object Sender, EventArgs e)
        {
            if (popup.SelectedItem == null || ! popup.SelectedItem.isEnable)
            {
                return;
            }
            popup.Visible = false;

            switch (popup.SelectedItem.action)
            {
                case TIME_SEARCH_ACTION.NONE:
                    return;
                case TIME_SEARCH_ACTION.ZOOM_IN:
                    Zoom(popup.SelectedItem.position, true);
                    break;
                case TIME_SEARCH_ACTION.ZOOM_OUT:
                    Zoom(popup.SelectedItem.position, false);
                    break;
                default:
                    return;
            }
            this.Invalidate(false);
        }

        /// <summary>
        /// Because SelectMerged keeps resetting the counter, a drag that selects many groups raises
        /// only one ScheduleChanged, 500 ms after the last change.
        /// </summary>
        private void timerSelectMergedCheck_OnTick(Object sender, EventArgs e)
        {
            if (!riseSelectMergedEvent)
            {
                return;
            }
            selectMergedTimerCnt += timerSelectMergedCheck.Interval;
            if (selectMergedTimerCnt >= scrollTimeout) // scroolling delay
            {
                riseSelectMergedEvent = false;
                selectMergedTimerCnt = 0;
                timerSelectMergedCheck.Stop();
                RiseScheduleChangedEvent();
            }
        }

        /// <summary>
        /// Runs 4 seconds after the tooltip appeared. It removes the tooltip if the last hover
        /// point is inside the grid.
        /// </summary>
        private void OnHoverTimerStop(object sender, EventArgs e)
        {
            if (this.rectGrid.Contains(lastMouseHover.X, lastMouseHover.Y))
            {
                ClearToolTopState();
                this.Invalidate(true);
            }
        }

        /// <summary>
        /// Runs 500 ms after the pointer came to rest in the grid. Each move that changes the hit
        /// object restarts this timer. The handler swaps to the stop timer so the tooltip stays for
        /// a limited time.
        /// </summary>
        private void OnHoverTimerStart(object sender, EventArgs e)
        {
            if (lastMouseHover == null)
                return;
            if (this.rectGrid.Contains(lastMouseHover.X, lastMouseHover.Y))
            {
                hoverTimerStart.Stop();
                hoverTimerStop.Start();
                ttInfo = new TimeToolTip();
                ttInfo.Text = GetToolTipText(lastMouseHover);
                this.Invalidate(true);
            }
        }

        /// <summary>
        /// The Value is the first visible row. Bounds must be recomputed before the repaint,
        /// because cell rectangles are assigned only to visible rows.
        /// </summary>
        private void dayScrollBar_ValueChanged(object sender, EventArgs e)
        {
            FirstDisplayDay = dayScrollBar.Value;

            SetDimentions();

            this.Refresh();
        }

        /// <summary>
        /// Converts merged columns to intervals. For example, at X3 a Value of 10 becomes
        /// StartInterval 50, so the view starts at 00:50.
        /// </summary>
        private void timeScrollBar_ValueChanged(object sender, EventArgs e)
        {
            zoomAttr[(int)currentZoom].StartInterval = timeScrollBar.Value * zoomAttr[(int)currentZoom].IntervalsToMerge;

            SetDimentions();

            this.Refresh();
        }

        /// <summary>
        /// Applies the opposite of the button's Active state to the corner object through
        /// SelectMerged, which also starts the debounce. The corner then becomes the last selected
        /// object, so a drag that follows extends nothing until a cell, slot or day is clicked.
        /// </summary>
        private void buttonSelectAll_Click(object sender, EventArgs e)
        {
            SelectMerged(topLeft, !buttonSelectAll.Active);
            tfoLastSelected = topLeft;
            this.Invalidate();
        }

        /// <summary>
        /// Recomputes grid metrics and every bound for the new size before repainting, because
        /// ResizeRedraw alone would paint with stale rectangles.
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            SetDimentions();

            this.Refresh();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Draw(e.Graphics);
        }

        /// <summary>
        /// Key down and key up both re-evaluate the cursor, so pressing or releasing Ctrl over the
        /// grid shows or removes the zoom cursor at once.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            ChangeZoomCursor();
        }

        protected override void OnKeyUp(KeyEventArgs e)
        {
            ChangeZoomCursor();
        }


        /// <summary>
        /// Takes keyboard focus when the pointer enters, so Ctrl key events and wheel messages
        /// reach this control. The window that had focus is remembered. This step is skipped while
        /// the popup is open, so the popup keeps focus.
        /// </summary>
        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            if (popup.Visible)
            {
                return;
            }
            oldHwnd = User32.GetFocus();
            this.Focus();
        }


        /// <summary>
        /// Gives focus back to the remembered window and clears any hover highlight. Clearing
        /// tfoPreviousMouseOver makes the next move re-hit-test even over the same object.
        /// </summary>
        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            if (popup.Visible)
            {
                return;
            }
            if (oldHwnd != IntPtr.Zero)
            {
                User32.SetFocus(oldHwnd);
            }
            if (tfoLastHighlighted != null)
            {
                HilightMerged(tfoLastHighlighted, false);
                tfoPreviousMouseOver = null;
                this.Invalidate(true);
            }
        }


        /// <summary>
        /// Handles three cases: a left click while the popup is open only closes the popup; a right
        /// click opens a zoom menu; and any other press toggles selection, or just repaints when it
        /// is not the left button. Clicks on the corner are ignored here, because the select-all
        /// button drives it.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            TimeFrameObject tfo = null;
            TimeSearchPopupItem popupItem = null;
            int position;

            // close opened popup menu
            if (e.Button == MouseButtons.Left && popup.Visible)
            {
                popup.Visible = false;
                this.Invalidate(false);
                return;
            }

            // open popup menu
            if (e.Button == MouseButtons.Right)
            {
                popup.Clear();
                tfo = GetTimeFrameObject(e);
                if (tfo == null)
                {
                    return;
                }
                if (tfo is Cell || tfo is GraphicControls.Controls.PELBETRO_Specific.Search.Time_Search.TimeSlotSearch)
                {
                    // The position is the interval index: a cell's Y, or a time slot's Column.
                    // Zoom centres on it.
                    position = tfo is Cell ? ((Cell)tfo).Y : ((GraphicControls.Controls.PELBETRO_Specific.Search.Time_Search.TimeSlotSearch)tfo).Column;

                    popupItem = new TimeSearchPopupItem(TIME_SEARCH_ACTION.ZOOM_IN, strPopupZoomIn, position);
                    popup.Add(popupItem);
                    popupItem = new TimeSearchPopupItem(TIME_SEARCH_ACTION.ZOOM_OUT, strPopupZoomOut, position);
                    popup.Add(popupItem);
                    // At the outer zoom levels, the menu item that would go past the limit stays
                    // in the list but is disabled. popup_Picked ignores disabled items.
                    if (currentZoom == ZOOM_RATIO.X1)
                    {
                        popup.SetEnableItem(popup.GetIndexItemByAction((int)TIME_SEARCH_ACTION.ZOOM_OUT), false);
                    }
                    else if (currentZoom == ZOOM_RATIO.X15)
                    {
                        popup.SetEnableItem(popup.GetIndexItemByAction((int)TIME_SEARCH_ACTION.ZOOM_IN), false);
                    }
                    if (popup.Count > 0)
                    {
                        popup.Visible = true;
                        popup.Center = this.PointToScreen(new Point(e.X, e.Y));
                        popup.Activate();
                    }
                }
                return;
            }

            // select time(Left mouse button)
            tfo = GetTimeFrameObject(e);
            
            if (tfo != null)
            {
                if (tfo is TopLeftCellSchedule)
                {
                    return;
                }

                if (e.Button == MouseButtons.Left)
                {
                    // Toggles the whole merged group under the pointer. The clicked object becomes
                    // the anchor whose Selected state a following drag copies.
                    SelectMerged(tfo, !tfo.Selected);
                    tfoLastSelected = tfo;
                }
                this.Invalidate(true);
            }
        }


        /// <summary>
        /// One wheel notch has a Delta of 120. With 3 scroll lines, wheeling down gives nScroll =
        /// +3. Example: 20 days, 15 shown, first row 3: 3 + 3 + 15 = 21 &gt; 20, so the first row
        /// clamps to 5. Setting dayScrollBar.Value also runs its ValueChanged handler whenever the
        /// value differs.
        /// </summary>
        protected override void OnMouseWheel(MouseEventArgs e)
        {
            int nScroll = -(e.Delta * SystemInformation.MouseWheelScrollLines / 120);

            if (totalDaysNumber > displayDaysNumber)
            {
                if ((nScroll + FirstDisplayDay + displayDaysNumber) > totalDaysNumber)
                {
                    FirstDisplayDay = totalDaysNumber - displayDaysNumber;
                }
                else if ((nScroll + FirstDisplayDay) < 0)
                {
                    FirstDisplayDay = 0;
                }
                else
                {
                    FirstDisplayDay += nScroll;
                }
            }
            dayScrollBar.Value = FirstDisplayDay;

            SetDimentions();

            // The rows have moved under a still pointer, so the move handler runs again to
            // re-hit-test and update the highlight and hints.
            OnMouseMove(e);
        }


        /// <summary>
        /// Does nothing while the pointer stays on the same object. This also keeps the hover timer
        /// from restarting within one cell. Otherwise it extends a left-button drag from the
        /// anchor, moves the highlight, and rebuilds the hover tooltip and the time hint.
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            TimeFrameObject tfo = GetTimeFrameObject(e);
            if (tfoPreviousMouseOver == tfo)
                return;
            tfoPreviousMouseOver = tfo;
            Cell cellL;
            Cell cellN;
            TimeSlotSchedule slotLast;
            TimeSlotSchedule slotNew;
            Day dayLast;
            Day dayNew;

            // change cursor
            ChangeZoomCursor();

            if (e.Button == MouseButtons.Left)
            {
                if (tfo is Cell)
                {
                    cellN = (Cell)tfo;
                    if (tfoLastSelected is Cell)
                    {
                        cellL = (Cell)tfoLastSelected;
                        if (cellL != cellN)
                        {
                            // Selects the rectangle spanned by the anchor cell and the current
                            // cell, giving each cell the anchor's Selected state.
                            SelectCellBlock(cellL, cellN);
                        }
                    }
                }
                else if (tfo is TimeSlotSchedule)
                {
                    slotNew = (TimeSlotSchedule)tfo;
                    if (tfoLastSelected is TimeSlotSchedule)
                    {
                        slotLast = (TimeSlotSchedule)tfoLastSelected;
                        if (slotLast != slotNew)
                        {
                            // Dragging forward covers the anchor through the new slot, both ends
                            // included. Dragging backward stops just before the anchor, which
                            // already has that state. The anchor itself is not moved during the
                            // drag.
                            if (slotNew.Column > slotLast.Column)
                            {
                                for (int i = slotLast.Column; i <= slotNew.Column; i++)
                                {
                                    SelectMerged(timeSlotSchedule[i], slotLast.Selected);
                                }
                            }
                            else if (slotNew.Column < slotLast.Column)
                            {
                                for (int i = slotNew.Column; i < slotLast.Column; i++)
                                {
                                    SelectMerged(timeSlotSchedule[i], slotLast.Selected);
                                }
                            }
                        }
                    }
                }
                else if (tfo is Day)
                {
                    dayNew = (Day)tfo;
                    if (tfoLastSelected is Day)
                    {
                        dayLast = (Day)tfoLastSelected;
                        if (dayLast != dayNew)
                        {
                            // Uses the same range rule as time slots, applied to day rows.
                            if (dayNew.Row > dayLast.Row)
                            {
                                for (int i = dayLast.Row; i <= dayNew.Row; i++)
                                {
                                    SelectMerged(Days[i], dayLast.Selected);
                                }
                            }
                            else if (dayNew.Row < dayLast.Row)
                            {
                                for (int i = dayNew.Row; i < dayLast.Row; i++)
                                {
                                    SelectMerged(Days[i], dayLast.Selected);
                                }
                            }
                        }
                    }
                }
            }

            // Clears the previous highlight before setting the new one, because each works on a
            // whole merged group.
            if (tfoLastHighlighted != null)
            {
                HilightMerged(tfoLastHighlighted, false);
            }
            if (tfo != null)
            {
                HilightMerged(tfo, true);
                tfoLastHighlighted = tfo;
            }

            // Restarts the 500 ms hover timer from this point. ClearToolTopState drops any tooltip
            // already showing.
            if (e.Button == MouseButtons.None && rectGrid.Contains(e.X, e.Y))
            {
                ClearToolTopState();
                lastMouseHover = e;
                hoverTimerStart.Start();
            }

            if (e.Button == MouseButtons.None)
            {
                // The time hint follows the pointer over the grid and over the header strip.
                // Anywhere else it is cleared.
                if (rectGrid.Contains(e.X, e.Y) || GetTimeFrameObject(e) is TimeSlotSchedule)
                {
                    timeHint = new TimeToolTip();
                    timeHint.Text = GetHintText(e);
                }
                else
                {
                    timeHint = null;
                }
            }
            this.Invalidate(true);
        }
#endregion

        /// <summary>
        /// The body is empty, so a new TimeZone leads to no reload or redraw here.
        /// </summary>
        public void ApplyCurrentTimeZone()
        {
        }

        /// <summary>
        /// Loads the select-all button's four state images and all popup, button and weekday texts
        /// for CurrentUICulture from the shared resource assembly. The weekday keys go into strDOW
        /// from Sunday to Saturday, matching grid rows 0 to 6.
        /// </summary>
        public void ApplyCurrentUICulture()
        {
            buttonSelectAll.NormalImage = ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceSharedFileName, "select_all1.png", CurrentUICulture);
            buttonSelectAll.OverImage = ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceSharedFileName, "select_all2.png", CurrentUICulture);
            buttonSelectAll.PressedImage = ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceSharedFileName, "select_all3.png", CurrentUICulture);
            buttonSelectAll.DisabledImage = ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceSharedFileName, "select_all4.png", CurrentUICulture);

            strPopupZoomIn = ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strPopupZoomIn", CurrentUICulture);
            strPopupZoomOut = ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strPopupZoomOut", CurrentUICulture);

            strSelectAll = ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "selectAll", CurrentUICulture);
            strDeselectAll = ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "deSelectAll", CurrentUICulture);

            strDOW[0] = ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "daySunday", CurrentUICulture);
            strDOW[1] = ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "dayMonday", CurrentUICulture);
            strDOW[2] = ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "dayTuesday", CurrentUICulture);
            strDOW[3] = ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "dayWednesday", CurrentUICulture);
            strDOW[4] = ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "dayThursday", CurrentUICulture);
            strDOW[5] = ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "dayFriday", CurrentUICulture);
            strDOW[6] = ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "daySaturday", CurrentUICulture);
        }

        /// <summary>
        /// cellMatrix holds only one channel. The setter therefore saves the outgoing channel
        /// first, rebuilds the grid to the new channel's row count (which discards the cells), and
        /// then loads the new channel. Values outside the channel array are ignored.
        /// </summary>
        public int ActiveChannel
        {
            get
            {
                return activeChannel;
            }
            set
            {
                if (value >= 0 && value < recordSchedule.ChannelSchedule.Length)
                {
                    SaveSchedules(activeChannel);
                    activeChannel = value;
                    TotalDaysNumber = recordSchedule.ChannelSchedule[value].Count();
                    LoadSchedules(activeChannel);
                    this.Invalidate(false);
                }
            }
        }

        /// <summary>
        /// Overwrites the record type of every selected cell, without OR-ing it in. The change
        /// stays in cellMatrix until the next SaveSchedules writes it to the channel.
        /// </summary>
        public void SetSelectedRecordTypeMask(int _recordTypeMask)
        {
            for (int i = 0; i < totalDaysNumber; i++)
            {
                for (int j = 0; j < cellMatrix.GetLength(1); j++)
                {
                    if (cellMatrix[i, j].Selected == true)
                    {
                        cellMatrix[i, j].RecordType = _recordTypeMask;
                    }
                }
            }
            this.Invalidate(false);
        }

        /// <summary>
        /// Bit n of the mask selects channel n. For example, 0x6 picks channels 1 and 2. The active
        /// channel is skipped. Each target is cleared and given new rows with the active channel's
        /// names, dates and rotations, and SaveSchedules then writes the current grid, with its
        /// record types and selection, into those rows.
        /// </summary>
        public void CopyScheduleToChannels(UInt64 _channelsMask)
        {
            busy = true;
            for (int _channel = 0; _channel < recordSchedule.ChannelSchedule.Length; _channel++)
            {
                if (_channel != ActiveChannel && (((UInt64)1 << _channel) & _channelsMask) != 0)
                {
                    recordSchedule.ChannelSchedule[_channel].Clear();

                    for (int i = 0; i < totalDaysNumber; i++)
                    {
                        recordSchedule.ChannelSchedule[_channel].Add(new DayRecordSchedule(
                            recordSchedule.ChannelSchedule[ActiveChannel].DRS(i).Name,
                            recordSchedule.ChannelSchedule[ActiveChannel].DRS(i).Date,
                            recordSchedule.ChannelSchedule[ActiveChannel].DRS(i).RecordRotationType,
                            TimeZone));
                    }
                    SaveSchedules(_channel);
                }
            }
            busy = false;
        }

        /// <summary>
        /// Empties every channel, then sets TotalDaysNumber to zero, which rebuilds the grid with
        /// no rows.
        /// </summary>
        public void CleanRecordSchedules()
        {
            busy = true;
            for (int _channel = 0; _channel < recordSchedule.ChannelSchedule.Length; _channel++)
            {
                recordSchedule.ChannelSchedule[_channel].Clear();
            }
            TotalDaysNumber = 0;
            busy = false;
        }

        /// <summary>
        /// _rs holds one ArrayList of DayScheduleIntervals per channel. For each entry, a row is
        /// added by name through AddDaySchedule. SetAllDayRecordSchedule then fills in the
        /// intervals. Finally the active channel is loaded. busy suppresses drawing and hit-testing
        /// while the grid is rebuilt again and again.
        /// </summary>
        public void SetRecordSchedule(System.Collections.ArrayList _rs)
        {
            busy = true;
            for (int _channel = 0; _channel < _rs.Count; _channel++)
            {
                for (int _i = 0; _i < ((System.Collections.ArrayList)_rs[_channel]).Count; _i++)
                {
                    DayScheduleIntervals _dsi = (DayScheduleIntervals)((System.Collections.ArrayList)_rs[_channel])[_i];
                    AddDaySchedule(_channel, new DayRecordSchedule(_dsi.Name, TimeZone), false);
                }
                recordSchedule.ChannelSchedule[_channel].SetAllDayRecordSchedule((System.Collections.ArrayList)_rs[_channel]);
            }
            TotalDaysNumber = recordSchedule.ChannelSchedule[ActiveChannel].Count();
            LoadSchedules(ActiveChannel);
            busy = false;

            SetDimentions();
            this.Refresh();
        }

        /// <summary>
        /// Saves the grid first so edits reach the active channel. Because this happens before
        /// UnSelect, the saved data keeps the selection flags present at the call, and only the
        /// grid is cleared. The result holds one entry per channel, in channel order.
        /// </summary>
        public System.Collections.ArrayList GetRecordSchedule()
        {
            SaveSchedules(ActiveChannel);
            UnSelect();
            System.Collections.ArrayList rs = new System.Collections.ArrayList(recordSchedule.ChannelSchedule.Length);

            for (int i = 0; i < recordSchedule.ChannelSchedule.Length; i++)
            {
                rs.Add(recordSchedule.ChannelSchedule[i].GetAllDayRecordSchedule());
            }
            return rs;
        }

        /// <summary>
        /// Writes the grid rows into the channel's day rows. This assumes the grid has at least as
        /// many rows as the channel and each Minutes array has numTimeIntervals entries. Callers
        /// make sure of this by keeping totalDaysNumber equal to the channel's count.
        /// </summary>
        private void SaveSchedules(Int32 _channel)
        {
            for (int i = 0; i < recordSchedule.ChannelSchedule[_channel].Count(); i++)
            {
                for (int j = 0; j < numTimeIntervals; j++)
                {
                    recordSchedule.ChannelSchedule[_channel].DRS(i).Minutes[j].RecordType = cellMatrix[i, j].RecordType;
                    recordSchedule.ChannelSchedule[_channel].DRS(i).Minutes[j].Selected = cellMatrix[i, j].Selected;
                }
            }
        }

        /// <summary>
        /// Clears every selection through the corner object and makes it the anchor, so the button
        /// and the grid agree afterwards.
        /// </summary>
        public void UnSelect()
        {
            buttonSelectAll.Active = false;
            SelectMerged(topLeft, buttonSelectAll.Active);
            tfoLastSelected = topLeft;
            this.Invalidate();
        }

        /// <summary>
        /// Copies the channel into the grid and counts selected cells. The button is active only
        /// when every cell is selected; with zero rows both counts are 0, so it becomes active.
        /// ScheduleChanged fires at once here, without the debounce.
        /// </summary>
        private void LoadSchedules(Int32 _channel) // displays schedule from _channel
        {
            int nSelected = 0;
            for (int i = 0; i < recordSchedule.ChannelSchedule[_channel].Count(); i++)
            {

                for (int j = 0; j < numTimeIntervals; j++)
                {
                    cellMatrix[i, j].RecordType = recordSchedule.ChannelSchedule[_channel].DRS(i).Minutes[j].RecordType;
                    cellMatrix[i, j].Selected = recordSchedule.ChannelSchedule[_channel].DRS(i).Minutes[j].Selected;

                    if (cellMatrix[i, j].Selected)
                    {
                        nSelected++;
                    }
                }

            }
            int nAllCells = cellMatrix.GetLength(0) * cellMatrix.GetLength(1);

            buttonSelectAll.Active = nSelected == nAllCells ? true : false;
            RiseScheduleChangedEvent();
        }

        /// <summary>
        /// Returns false for a channel out of range or when the channel's Add refuses the row. The
        /// grid is saved first because setting TotalDaysNumber discards it. Afterwards the grid
        /// shows _channel, even when that is not ActiveChannel.
        /// </summary>
        public bool AddDaySchedule(Int32 _channel, DayRecordSchedule _drs, bool _refresh)
        {
            if (_channel < 0 || _channel >= recordSchedule.ChannelSchedule.Length)
            {
                return false;
            }
            SaveSchedules(_channel);

            if (!recordSchedule.ChannelSchedule[_channel].Add(_drs))
            {
                return false;
            }

            TotalDaysNumber = recordSchedule.ChannelSchedule[_channel].Count();
            LoadSchedules(_channel);

            if (_refresh)
            {
                this.Refresh();
            }
            return true;

        }

        /// <summary>
        /// Changes only the channel data. Callers must reset TotalDaysNumber and reload the grid
        /// afterwards.
        /// </summary>
        private void RemoveDaySchedule(Int32 _channel, DayRecordSchedule _drs)
        {
            if (_channel < 0 || _channel >= recordSchedule.ChannelSchedule.Length)
            {
                return;
            }
            recordSchedule.ChannelSchedule[_channel].Remove(_drs);
        }

        /// <summary>
        /// True when any selected row is an extra dated day (row 7 or later). Weekday rows never
        /// count.
        /// </summary>
        public bool HasCustomSchedule()
        {
            for (int i = totalDaysNumber - 1; i >= 0; i--)
            {
                if (Days[i].Selected)
                {
                    if (i >= 7)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Walks from the last row down, so removing row i leaves the indexes of the lower rows
        /// unchanged. Weekday rows are never removed. Edits are saved first and then reloaded into
        /// the smaller grid. Returns whether anything was removed.
        /// </summary>
        internal bool RemoveSelectedDaySchedule()
        {
            bool bFlag = false;
            SaveSchedules(ActiveChannel);
            for (int i = totalDaysNumber - 1; i >= 0; i--)
            {
                if (Days[i].Selected)
                {
                    if (i >= 7)
                    {
                        RemoveDaySchedule(ActiveChannel, recordSchedule.ChannelSchedule[ActiveChannel].DRS(i));
                        bFlag = true;
                    }
                }
            }
            TotalDaysNumber = recordSchedule.ChannelSchedule[ActiveChannel].Count();
            LoadSchedules(ActiveChannel);
            this.Refresh();
            return bFlag;
        }

        /// <summary>
        /// Checks only the dated rows from 7 on for a row with the same date and rotation type. A
        /// channel with seven or fewer rows gives false.
        /// </summary>
        public bool IsExist(Int32 nChannel, DateTime DRS_time, RECORD_ROTATION_TYPE _type)
        {
            if (recordSchedule.ChannelSchedule[nChannel].Count() <= 7)
            {
                return false;
            }

            for (int i = 7; i < recordSchedule.ChannelSchedule[nChannel].Count(); i++)
            {
                DayRecordSchedule _drs = recordSchedule.ChannelSchedule[nChannel].DRS(i);
                if (DRS_time == _drs.Date && _drs.RecordRotationType == _type)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Returns -1 when a dated row has the same name (a case-sensitive invariant-culture
        /// comparison), 1 when a row has the same date and rotation, and 0 otherwise. Rows are
        /// checked in order and the first match wins, so an earlier date match returns 1 even if a
        /// later row has the same name.
        /// </summary>
        public int IsDayScheduleExist(Int32 nChannel, DayRecordSchedule _drs)
        {
            for (int i = 7; i < recordSchedule.ChannelSchedule[nChannel].Count(); i++)
            {
                DayRecordSchedule _buffDrs = recordSchedule.ChannelSchedule[nChannel].DRS(i);
                if (String.Compare(_buffDrs.Name, _drs.Name, false, CultureInfo.InvariantCulture) == 0)
                {
                    return -1;
                }
                else
                {
                    if (_drs.Date == _buffDrs.Date && _buffDrs.RecordRotationType == _drs.RecordRotationType)
                    {
                        return 1;
                    }
                }
            }
            return 0;
        }

        /// <summary>
        /// Drops the tooltip and the hover point and stops both hover timers. The next rest in the
        /// grid starts the cycle again.
        /// </summary>
        private void ClearToolTopState()
        {
            lastMouseHover = null;
            ttInfo = null;
            hoverTimerStop.Stop();
            hoverTimerStart.Stop();
        }

        /// <summary>
        /// Finds the run of the hovered cell's record type within its row. The end index is
        /// exclusive and the begin index is stepped back past the first differing cell and then
        /// forward once. Example: type 1 on intervals 60–119, hover at 90, gives "01:00 - 02:00
        /// (C)". A run reaching the last interval ends at one full day, which prints as 00:00 in a
        /// time-only format.
        /// </summary>
        private string GetToolTipText(MouseEventArgs e)
        {
            if (e == null)
            {
                return "";
            }
            string strRetVal = string.Empty;
            if (rectGrid.Contains(e.X, e.Y))
            {
                Cell c = (Cell)GetTimeFrameObject(e);
                if (c == null)
                {
                    return "";
                }
                if (c.RecordType != 0)
                {
                    int type = c.RecordType;
                    int iEndPos = c.Y;
                    int iBeginPosition = c.Y;
                    for (iEndPos = c.Y; iEndPos < numTimeIntervals; iEndPos++)
                    {
                        if (cellMatrix[c.X, iEndPos].RecordType != type)
                        {
                            break;
                        }
                    }

                    for (iBeginPosition = c.Y; iBeginPosition >= 0; iBeginPosition--)
                    {
                        if (cellMatrix[c.X, iBeginPosition].RecordType != type)
                        {
                            break;
                        }
                    }
                    iBeginPosition++;
                    Int64 intervalIncrement = c_ts.Ticks / ((Int64)numTimeIntervals);
                    DateTime dt = new DateTime(((Int64)iBeginPosition) * intervalIncrement);
                    DateTime dt2 = new DateTime(((Int64)iEndPos) * intervalIncrement);
                    string sTime = dt.ToString(TimeFormat);
                    string eTime = dt2.ToString(TimeFormat);
                    string s = "";
                    // Bits 1, 2, 4 and 8 each add one letter tag, so a mask of 6 gives " (S) (M)".
                    if ((type & 1) != 0)
                    {
                        s += " (C)";
                    }
                    if ((type & 2) != 0)
                    {
                        s += " (S)";
                    }
                    if ((type & 4) != 0)
                    {
                        s += " (M)";
                    }
                    if ((type & 8) != 0)
                    {
                        s += " (P)";
                    }
                    strRetVal = sTime + " - " + eTime + s;
                }
            }
            return strRetVal;
        }

        /// <summary>
        /// Shows the start time of the interval under the pointer. A time slot's index is found by
        /// searching the slot array; if it is not found, the hint stays at the current time.
        /// </summary>
        private string GetHintText(MouseEventArgs e)
        {
            string strRetVal = string.Empty;
            TimeFrameObject tfo = GetTimeFrameObject(e);
            if (!(tfo is Cell) && !(tfo is TimeSlotSchedule))
            {
                return strRetVal;
            }
            DateTime dt = DateTime.Now;
            Int64 intevalIncrement = Schedule.c_ts.Ticks / ((Int64)numTimeIntervals);
            if (tfo is Cell)
            {
                dt = new DateTime(((Cell)tfo).Y * intevalIncrement);
            }
            else if (tfo is TimeSlotSchedule)
            {
                for (int i = 0; i < numTimeIntervals; i++)
                {
                    if (timeSlotSchedule[i] == tfo)
                    {
                        dt = new DateTime(i * intevalIncrement);
                    }
                }
            }
            strRetVal = dt.ToString(TimeFormat);
            return strRetVal;
        }

        /// <summary>
        /// Steps one level in or out and returns at the ends. It clears the old highlight while the
        /// old merge width is still in effect. The view is centred on _position and clamped: at X3,
        /// position 1300 gives 1300 − 240 = 1060, and since 1060 + 480 &gt; 1440 it becomes 960, so
        /// the scroll value is 960 / 5 = 192.
        /// </summary>
        private void Zoom(int _position, bool zoomIn)
        {
            if (zoomIn && ((int)currentZoom + 1 >= (int)ZOOM_RATIO.COUNT))
            {
                return;
            }
            if (!zoomIn && ((int)currentZoom - 1 < (int)ZOOM_RATIO.X1))
            {
                return;
            }
            
            HilightMerged(tfoLastHighlighted, false);

            if (zoomIn)
            {
                currentZoom = (ZOOM_RATIO)((int)currentZoom + 1);
            }
            else
            {
                currentZoom = (ZOOM_RATIO)((int)currentZoom - 1);
            }

            zoomAttr[(int)currentZoom].StartInterval = (_position - zoomAttr[(int)currentZoom].TotalUnits / 2) < 0 ? 0 : (_position - zoomAttr[(int)currentZoom].TotalUnits / 2);
            if (zoomAttr[(int)currentZoom].StartInterval + zoomAttr[(int)currentZoom].TotalUnits > numTimeIntervals)
            {
                zoomAttr[(int)currentZoom].StartInterval = numTimeIntervals - zoomAttr[(int)currentZoom].TotalUnits;
            }
            // When zooming in the range grows, so Maximum is set before Value. When zooming out it
            // shrinks, so Value is lowered first. Either way Value never exceeds Maximum. When
            // Value actually changes, its handler rewrites StartInterval as a multiple of the
            // merge width.
            if (zoomIn)
            {
                timeScrollBar.Maximum = numTimeIntervals / zoomAttr[(int)currentZoom].IntervalsToMerge - zoomAttr[(int)currentZoom].NumberOfIntervals;
                timeScrollBar.Value = zoomAttr[(int)currentZoom].StartInterval / zoomAttr[(int)currentZoom].IntervalsToMerge;
            }
            else
            {
                timeScrollBar.Value = zoomAttr[(int)currentZoom].StartInterval / (zoomAttr[(int)currentZoom].IntervalsToMerge);
                timeScrollBar.Maximum = numTimeIntervals / zoomAttr[(int)currentZoom].IntervalsToMerge - zoomAttr[(int)currentZoom].NumberOfIntervals;
            }
            timeScrollBar.Visible = currentZoom == ZOOM_RATIO.X1 ? false : true;

            SetDimentions();

            this.Refresh();
        }


        /// <summary>
        /// Shows the SizeAll cursor only while Ctrl alone is held over the grid or the header
        /// strip. The original cursor is saved once and restored as soon as that is no longer true.
        /// </summary>
        private void ChangeZoomCursor()
        {
            Point pntMouse = this.PointToClient(new Point(Control.MousePosition.X, Control.MousePosition.Y));
            MouseEventArgs args = new MouseEventArgs(MouseButtons.None, 0, pntMouse.X, pntMouse.Y, 0);
            if (rectGrid.Contains(args.X, args.Y) || GetTimeFrameObject(args) is TimeSlotSchedule)
            {
                if (Control.ModifierKeys == Keys.Control)
                {
                    if (oldCursor == null)
                    {
                        oldCursor = this.Cursor;
                    }
                    this.Cursor = zoomCursor;
                    return;
                }
            }
            if (oldCursor != null)
            {
                this.Cursor = oldCursor;
                oldCursor = null;
            }
        }


        /// <summary>
        /// Width factor of one interval relative to X1. At X15, one minute is 15 times wider than
        /// in the full-day view.
        /// </summary>
        private int GetZoomRatio()
        {
            int retVal = 1;
            switch (currentZoom)
            {
                case ZOOM_RATIO.X1:
                    retVal = 1;
                    break;
                case ZOOM_RATIO.X3:
                    retVal = 3;
                    break;
                case ZOOM_RATIO.X15:
                    retVal = 15;
                    break;
            }
            return retVal;
        }

        /// <summary>
        /// x_grid_inc is the width of one interval at X1. Example: a grid 480 px wide gives 1/3 px,
        /// and at X15 one interval is 5 px. A reduceheightperc of 0.5 keeps the middle half of the
        /// row height.
        /// </summary>
        private RectangleF ZoomBounds(RectangleF bounds, int position, float reduceheightperc)
        {
            bounds.X = rectGrid.X + (position - zoomAttr[(int)currentZoom].StartInterval) * x_grid_inc * (float)GetZoomRatio();
            bounds.Width = rectGrid.X + (position + 1 - zoomAttr[(int)currentZoom].StartInterval) * x_grid_inc * (float)GetZoomRatio() - (rectGrid.X + (position - zoomAttr[(int)currentZoom].StartInterval) * x_grid_inc * (float)GetZoomRatio());
            bounds.Y = bounds.Y + bounds.Height * reduceheightperc / 2;
            bounds.Height = bounds.Height - bounds.Height * reduceheightperc;

            return bounds;
        }

        /// <summary>
        /// Range form with an exclusive _endPos. The width is the distance between the two zoomed
        /// edges.
        /// </summary>
        private RectangleF ZoomBounds(RectangleF bounds, int _startPos, int _endPos, float reduceheightperc)
        {
            bounds.X = rectGrid.X + (_startPos - zoomAttr[(int)currentZoom].StartInterval) * x_grid_inc * (float)GetZoomRatio();
            bounds.Width = rectGrid.X + (_endPos - zoomAttr[(int)currentZoom].StartInterval) * x_grid_inc * (float)GetZoomRatio() - bounds.X;
            bounds.Y = bounds.Y + bounds.Height * reduceheightperc / 2;
            bounds.Height = bounds.Height - bounds.Height * reduceheightperc;

            return bounds;
        }

        /// <summary>
        /// Reallocates the grid, the time slots and the day headers with fresh objects. All record
        /// types and selections are lost, so callers must reload a channel afterwards.
        /// </summary>
        private void SetLimits()
        {
            Days = new Day[totalDaysNumber];
            timeSlotSchedule = new TimeSlotSchedule[numTimeIntervals];

            cellMatrix = new GraphicControls.Controls.PELBETRO_Specific.Search.Time_Search.Cell[totalDaysNumber, numTimeIntervals];
            for (int i = 0; i < totalDaysNumber; i++)
            {
                for (int j = 0; j < numTimeIntervals; j++)
                {
                    cellMatrix[i, j] = new Cell(i, j);
                }
            }
            for (int i = 0; i < numTimeIntervals; i++)
            {
                timeSlotSchedule[i] = new TimeSlotSchedule(this, totalDaysNumber, i);
            }
            for (int i = 0; i < totalDaysNumber; i++)
            {
                Days[i] = new Day(this, i);
            }
        }


        /// <summary>
        /// Keeps the control at least at its 620×480 default size. One interval's width and one
        /// row's height are computed at X1, and zoom is applied only when drawing. With fewer days
        /// than displayDaysNumber the grid shrinks: at height 480, 7 days of 15 give rows of 25.6
        /// px, so the grid loses 8 × 25.6 = 204 px.
        /// </summary>
        private void SetDimentions()
        {
            if (this.Width < DefaultSize.Width)
            {
                this.Width = DefaultSize.Width;
            }

            if (this.Height < DefaultSize.Height)
            {
                this.Height = DefaultSize.Height;
            }

            x_grid_inc = (float)(this.Width - (LeftMargin + RightMargin)) / (float)numTimeIntervals;
            y_grid_inc = (float)(this.Height - (Footer + Header)) / (float)(displayDaysNumber);

            float diff = totalDaysNumber < displayDaysNumber ? (float)(displayDaysNumber - totalDaysNumber) * y_grid_inc : 0;

            rectGrid = new RectangleF(LeftMargin, Header, this.Width - (LeftMargin + RightMargin), this.Height - (Footer + Header) - (int)diff);
            topLeft.Bounds = new RectangleF(0f, 0f, rectGrid.X, rectGrid.Y);
            topLeft.NumberOfRows = totalDaysNumber;

            buttonSelectAll.Location = new Point(3, (int)rectGrid.Y - 25);


            // Only visible rows, from FirstDisplayDay on, get cell bounds. Hidden rows keep
            // whatever bounds they had before.
            for (int i = 0; i < (totalDaysNumber > displayDaysNumber ? displayDaysNumber : totalDaysNumber); i++)
            {
                for (int j = 0; j < numTimeIntervals; j++)
                {
                    cellMatrix[i + FirstDisplayDay, j].Bounds = new RectangleF(rectGrid.X + j * x_grid_inc, rectGrid.Y + i * y_grid_inc, x_grid_inc, y_grid_inc);
                }
            }

            for (float i = 0; i < numTimeIntervals; i++)
            {
                timeSlotSchedule[(int)i].Bounds = new RectangleF(rectGrid.X + i * x_grid_inc, 0, x_grid_inc, Header);
            }

            for (float i = 0; i < (totalDaysNumber > displayDaysNumber ? displayDaysNumber : totalDaysNumber); i++)
            {
                Days[(int)i].Bounds = new RectangleF(0, rectGrid.Y + i * y_grid_inc, LeftMargin, y_grid_inc);
            }

            // While the day column scrolls, the visible day headers are moved right by 16 px to
            // make room for the 16 px scroll bar, which runs from row 0's top to the bottom of the
            // last visible row.
            if (Days.Length > displayDaysNumber)
            {
                for (float i = 0; i < displayDaysNumber; i++)
                {
                    Days[(int)i + FirstDisplayDay].Bounds = new RectangleF(16, rectGrid.Y + i * y_grid_inc, LeftMargin - 16, y_grid_inc);
                }
                dayScrollBar.Location = new Point(0, (int)Days[0].Bounds.Y);
                dayScrollBar.Size = new Size(16, (int)(Days[displayDaysNumber - 1 + FirstDisplayDay].Bounds.Y + Days[displayDaysNumber - 1 + FirstDisplayDay].Bounds.Height - Days[0].Bounds.Y));
            }

            // Sets the scroll range again because the zoom may have changed. When the bar is
            // hidden or a bulk update is running, it is given zero size instead.
            if (timeScrollBar.Visible && !busy)
            {
                timeScrollBar.Location = new Point((int)rectGrid.X, (int)(rectGrid.Y + rectGrid.Height));
                timeScrollBar.Size = new Size((int)rectGrid.Width, 16);
                timeScrollBar.Maximum = numTimeIntervals / zoomAttr[(int)currentZoom].IntervalsToMerge - zoomAttr[(int)currentZoom].NumberOfIntervals;
            }
            else
            {
                timeScrollBar.Size = new Size(0, 0);
            }

        }

        /// <summary>
        /// ORs the record types of all selected cells, so selecting cells of types 1 and 4 reports
        /// 5. With nothing selected, it reports a mask of 0 and false.
        /// </summary>
        private void RiseScheduleChangedEvent()
        {
            int recordTypeMask = 0;
            bool hasSelected = false;

            for (int i = 0; i < cellMatrix.GetLength(0); i++)
            {
                for (int j = 0; j < cellMatrix.GetLength(1); j++)
                {
                    if (cellMatrix[i, j].Selected == true)
                    {
                        recordTypeMask |= cellMatrix[i, j].RecordType;
                        hasSelected = true;
                    }
                }
            }
            if (fz != null)
            {
                fz(this, new ThreadScheduleEventArgs(SCHEDULE_ACTION.SELECTED_TIME_CHANGED, recordTypeMask, hasSelected));
            }
        }

        /// <summary>
        /// Checks the grid first, then the header strip above it, then the day column, then the
        /// corner. Cell column example: at X3 with a 480 px grid, 30 px into the grid is 30 ÷ (1/3)
        /// = 90, divided by 3 = 30, plus StartInterval. The computed row and column are written
        /// into the cell. An index outside the arrays near an edge is caught, and null is returned.
        /// </summary>
        private TimeFrameObject GetTimeFrameObject(MouseEventArgs e)
        {
            TimeFrameObject ret = null;
            if (busy)
            {
                return ret;
            }
            try
            {
                if (rectGrid.Contains(e.X, e.Y))
                {
                    ret = cellMatrix[(int)((float)(e.Y - Header) / y_grid_inc) + FirstDisplayDay, (int)(((float)e.X - LeftMargin) / x_grid_inc) / GetZoomRatio() + zoomAttr[(int)currentZoom].StartInterval];
                    ((Cell)ret).X = (int)((float)(e.Y - Header) / y_grid_inc) + FirstDisplayDay;
                    ((Cell)ret).Y = (int)(((float)e.X - LeftMargin) / x_grid_inc) / GetZoomRatio() + zoomAttr[(int)currentZoom].StartInterval;
                }
                else if (e.X > rectGrid.X && e.X < rectGrid.X + rectGrid.Width && e.Y < rectGrid.Y)
                {
                    ret = timeSlotSchedule[(int)(((float)e.X - LeftMargin) / x_grid_inc) / GetZoomRatio() + zoomAttr[(int)currentZoom].StartInterval];
                }
                else if (e.X < rectGrid.X && e.X > 0 && e.Y < rectGrid.Y + rectGrid.Height && e.Y > rectGrid.Y)
                {
                    ret = Days[(int)(((float)e.Y - Header) / y_grid_inc) + FirstDisplayDay];
                }
                else if (e.X < rectGrid.X && e.X > dayScrollBar.Width && e.Y < rectGrid.Y + rectGrid.Height && e.Y > rectGrid.Y)
                {
                    ret = Days[(int)(((float)e.Y - Header) / y_grid_inc) + FirstDisplayDay];
                }
                else if (topLeft.Contains(e.X, e.Y))
                {
                    ret = topLeft;
                }
            }
            catch
            {
            }
            return ret;
        }

        /// <summary>
        /// Groups start at multiples of the merge width. At X1, cell 37 highlights 30–44. Cells in
        /// rows past the channel's row count are skipped. Day headers and the corner are set
        /// directly.
        /// </summary>
        private void HilightMerged(TimeFrameObject tfo, bool highlighted)
        {
            if (busy)
            {
                return;
            }
            int intervals = zoomAttr[(int)currentZoom].IntervalsToMerge;
            if (tfo is Cell)
            {
                Cell c = (Cell)tfo;
                Int32 _rowCount = recordSchedule.ChannelSchedule[ActiveChannel].Count();
                if (c.X >= _rowCount)
                {
                    return;
                }
                for (int i = c.Y / intervals * intervals; i < (c.Y / intervals + 1) * intervals; i++)
                {
                    cellMatrix[c.X, i].Highlighted = highlighted;
                }
            }
            else if (tfo is TimeSlotSchedule)
            {
                for (int i = 0; i < numTimeIntervals; i++)
                {
                    if (timeSlotSchedule[i] == tfo)
                    {
                        for (int j = i / intervals * intervals; j < (i / intervals + 1) * intervals; j++)
                        {
                            timeSlotSchedule[j].Highlighted = highlighted;
                        }
                        return;
                    }
                }
            }
            else
            {
                tfo.Highlighted = highlighted;
            }
        }

        /// <summary>
        /// Uses the same grouping as HilightMerged. Every call restarts the debounce, so
        /// ScheduleChanged follows only after the selection has stayed unchanged for 500 ms.
        /// </summary>
        private void SelectMerged(TimeFrameObject tfo, bool selected)
        {
            if (busy)
            {
                return;
            }
            int intervals = zoomAttr[(int)currentZoom].IntervalsToMerge;
            if (tfo is Cell)
            {
                Cell c = (Cell)tfo;
                for (int i = c.Y / intervals * intervals; i < (c.Y / intervals + 1) * intervals; i++)
                {
                    cellMatrix[c.X, i].Selected = selected;
                }
            }
            else if (tfo is TimeSlotSchedule)
            {
                for (int i = 0; i < numTimeIntervals; i++)
                {
                    if (timeSlotSchedule[i] == tfo)
                    {
                        for (int j = i / intervals * intervals; j < (i / intervals + 1) * intervals; j++)
                        {
                            timeSlotSchedule[j].Selected = selected;
                        }
                        break;
                    }
                }
            }
            else
            {
                tfo.Selected = selected;
            }

            timerSelectMergedCheck.Start();
            riseSelectMergedEvent = true;
            selectMergedTimerCnt = 0;
        }

        /// <summary>
        /// Covers the inclusive rectangle between the two cells in whichever direction the drag
        /// went. Each cell goes through SelectMerged, so the block widens to whole merge groups at
        /// the current zoom.
        /// </summary>
        private void SelectCellBlock(Cell cellLast, Cell cellNew)
        {
            if (cellNew.X < cellLast.X)
            {
                if (cellNew.Y < cellLast.Y)
                {
                    for (int i = cellNew.X; i <= cellLast.X; i++)
                    {
                        for (int j = cellNew.Y; j <= cellLast.Y; j++)
                        {
                            SelectMerged(cellMatrix[i, j], cellLast.Selected);
                        }
                    }
                }
                else
                {
                    for (int i = cellNew.X; i <= cellLast.X; i++)
                    {
                        for (int j = cellLast.Y; j <= cellNew.Y; j++)
                        {
                            SelectMerged(cellMatrix[i, j], cellLast.Selected);
                        }
                    }
                }
            }
            else
            {
                if (cellNew.Y < cellLast.Y)
                {
                    for (int i = cellLast.X; i <= cellNew.X; i++)
                    {
                        for (int j = cellNew.Y; j <= cellLast.Y; j++)
                        {
                            SelectMerged(cellMatrix[i, j], cellLast.Selected);
                        }
                    }
                }
                else
                {
                    for (int i = cellLast.X; i <= cellNew.X; i++)
                    {
                        for (int j = cellLast.Y; j <= cellNew.Y; j++)
                        {
                            SelectMerged(cellMatrix[i, j], cellLast.Selected);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Looks only at the first rows, as many as are visible, starting at row 0 and not at
        /// FirstDisplayDay, for a non-zero record type at _pos.
        /// </summary>
        public bool IsRecordedData(Int32 _pos)
        {
            for (int i = 0; i < (totalDaysNumber > displayDaysNumber ? displayDaysNumber : totalDaysNumber); i++)
            {
                if (cellMatrix[i, _pos].RecordType != 0)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Clears the record type of every grid row. Selections are kept, and nothing reaches the
        /// channel data until the next save.
        /// </summary>
        public void SetAllDayRecordIntervalEntervalNone()
        {
            for (int i = 0; i < totalDaysNumber; i++)
            {
                SetDayRecordIntervalEntervalNone(i);
            }
        }

        /// <summary>
        /// _channel is used as the cellMatrix row index.
        /// </summary>
        public void SetDayRecordIntervalEntervalNone(Int32 _channel)
        {
            for (int j = 0; j < numTimeIntervals; j++)
            {
                cellMatrix[_channel, j].RecordType = 0;
            }
        }

        /// <summary>
        /// _begin and _end are seconds from ENV_CONSTS.UTC_START_DATE. They are converted with the
        /// machine's local zone rather than the TimeZone property and turned into minutes of the
        /// day. Example: 08:30 to 09:00 ORs the type into intervals 510–540 inclusive. A span that
        /// crosses midnight (start after end) is rejected.
        /// </summary>
        public void SetDayRecordIntervalType(Int32 _channel, int _begin, int _end, int _rectype)
        {
            if (_channel < 0 || _channel > recordSchedule.ChannelSchedule.Length)
            {
                return;
            }
            DateTime startDate = CSEnvironment.ENV_CONSTS.UTC_START_DATE;
            DateTime dt = startDate.AddSeconds(_begin);
            DateTime end = startDate.AddSeconds(_end);

            dt = dt.ToLocalTime();
            end = end.ToLocalTime();

            long startPos = dt.Hour * 60 + dt.Minute;
            long endPos = end.Hour * 60 + end.Minute;

            if (startPos < 0 || startPos >= numTimeIntervals || startPos > endPos)
            {
                return;
            }
            if (endPos < 0 || endPos >= numTimeIntervals)
            {
                return;
            }
            for (int j = Convert.ToInt32(startPos); j <= Convert.ToInt32(endPos); j++)
            {
                cellMatrix[_channel, j].RecordType |= _rectype;
            }

            this.Invalidate(true);
        }

        /// <summary>
        /// Paints background, grid and records first, then switches on anti-aliasing for the text
        /// and highlights drawn over them. Tooltips come last so they sit on top. Scroll bar
        /// visibility is brought up to date on every paint.
        /// </summary>
        void Draw(Graphics g)
        {
            if (busy)
            {
                return;
            }
            g.FillRectangle(backBrush, 0, 0, this.Width, this.Height);
            g.FillRectangle(gridBackBrush, rectGrid);

            DrawGrid(g);

            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;

            DrawTopLeft(g);
            DrawDays(g);
            DrawTimeDaySlots(g);
            DrawTimes(g);
            DrawToolTip(g);
            DrawTimeHint(g);
            dayScrollBar.Visible = totalDaysNumber > displayDaysNumber ? true : false;
            timeScrollBar.Visible = currentZoom == ZOOM_RATIO.X1 ? false : true;
        }

        /// <summary>
        /// Placed 20 px to the right of the pointer. It flips to the left when it would pass the
        /// right edge (allowing 12 px), and moves down by its height when the pointer is above the
        /// control. The local font is used only for measuring.
        /// </summary>
        private void DrawTimeHint(Graphics g)
        {
            if (timeHint == null)
            {
                return;
            }

            if (timeHint.Text == "")
            {
                return;
            }
            Point pntMouse = this.PointToClient(new Point(Control.MousePosition.X, Control.MousePosition.Y));
            Font f = new System.Drawing.Font(System.Windows.Forms.Control.DefaultFont.FontFamily, 8.0f);
            SizeF size = g.MeasureString(timeHint.Text, f);
            RectangleF r = new RectangleF(pntMouse.X + 20, pntMouse.Y, size.Width, size.Height + 1);
            if (r.Y < 0 && (r.X + r.Width + 12) > this.Width)
            {
                r.Y = pntMouse.Y + 2 + size.Height;
                r.X = r.X - (r.Width + 30);
            }
            else if (r.Y > 0 && (r.X + r.Width + 12) > this.Width)
            {
                r.X = r.X - (r.Width + 30);
            }
            else if (r.Y < 0 && (r.X + r.Width + 12) < this.Width)
            {
                r.Y = pntMouse.Y + 2 + size.Height;
                r.X += 12;
            }

            g.FillRectangle(timeHint.BackBrush, r);
            g.DrawRectangle(timeHint.BorderPen, Rectangle.Round(r));
            g.DrawString(timeHint.Text, timeHint.Font, timeHint.TextBrush, r.X, r.Y);
        }

        /// <summary>
        /// Placed just above the hover point. It drops to the hover point's height when it would go
        /// above the top edge, and flips left when it would pass the right edge.
        /// </summary>
        private void DrawToolTip(Graphics g)
        {
            if (ttInfo != null && lastMouseHover != null)
            {
                Font f = new Font(Control.DefaultFont.FontFamily, 8.0f);
                SizeF size = g.MeasureString(ttInfo.Text, f);
                RectangleF r = new RectangleF(lastMouseHover.X + 1, lastMouseHover.Y - (2 + size.Height), size.Width, size.Height + 1);
                if (r.Y < 0 && (r.X + r.Width + 12) > this.Width)
                {
                    r.Y = lastMouseHover.Y;
                    r.X = r.X - (r.Width + 3);
                }
                else if (r.Y > 0 && (r.X + r.Width + 12) > this.Width)
                {
                    r.X = r.X - (r.Width + 3);
                }
                else if (r.Y < 0 && (r.X + r.Width + 12) < this.Width)
                {
                    r.Y = lastMouseHover.Y;
                    r.X += 12;
                }
                g.FillRectangle(ttInfo.BackBrush, r);
                g.DrawRectangle(ttInfo.BorderPen, Rectangle.Round(r));
                g.DrawString(ttInfo.Text, ttInfo.Font, ttInfo.TextBrush, r.X, r.Y);
            }
        }

        private void DrawTopLeft(Graphics g)
        {
        }

        /// <summary>
        /// Vertical lines fall every TotalUnits/NumberOfIntervals intervals and use the darker pen
        /// every TotalUnits/NumberOfTimeDisplays intervals. At X1 that is every 15 minutes, with a
        /// darker line every 3 hours. Each line runs from the top of the header strip down to the
        /// last drawn row.
        /// </summary>
        private void DrawGrid(Graphics g)
        {
            int index;
            for (index = zoomAttr[(int)currentZoom].StartInterval; index <= zoomAttr[(int)currentZoom].TotalUnits + zoomAttr[(int)currentZoom].StartInterval; index++)
            {
                if (index % (zoomAttr[(int)currentZoom].TotalUnits / zoomAttr[(int)currentZoom].NumberOfIntervals) == 0)
                {
                    if (index % (zoomAttr[(int)currentZoom].TotalUnits / zoomAttr[(int)currentZoom].NumberOfTimeDisplays) == 0)
                    {
                        g.DrawLine(this.ColumnWithTimePen, rectGrid.X + index * x_grid_inc * GetZoomRatio() - zoomAttr[(int)currentZoom].StartInterval * x_grid_inc * GetZoomRatio(), 0, rectGrid.X + index * x_grid_inc * GetZoomRatio() - zoomAttr[(int)currentZoom].StartInterval * x_grid_inc * GetZoomRatio(), rectGrid.Y + y_grid_inc * (totalDaysNumber > displayDaysNumber ? displayDaysNumber : totalDaysNumber));
                    }
                    else
                    {
                        g.DrawLine(this.ColumnPen, rectGrid.X + index * x_grid_inc * GetZoomRatio() - zoomAttr[(int)currentZoom].StartInterval * x_grid_inc * GetZoomRatio(), 0, rectGrid.X + index * x_grid_inc * GetZoomRatio() - zoomAttr[(int)currentZoom].StartInterval * x_grid_inc * GetZoomRatio(), rectGrid.Y + y_grid_inc * (totalDaysNumber > displayDaysNumber ? displayDaysNumber : totalDaysNumber));
                    }
                }
            }
            // For each visible row there are two passes. The first draws runs of equal non-zero
            // record type as half-height bars. The second draws selected runs at full height, plus
            // hover highlights cell by cell.
            for (int j = FirstDisplayDay; j < FirstDisplayDay + (totalDaysNumber > displayDaysNumber ? displayDaysNumber : totalDaysNumber); j++)
            {
                RectangleF selectedRect = new RectangleF(0, 0, 0, 0);
                bool startRecord = false;
                int recordStart = 0;
                int recordEnd = 0;
                bool lastInterval = false;
                for (int i = zoomAttr[(int)currentZoom].StartInterval; i < zoomAttr[(int)currentZoom].TotalUnits + zoomAttr[(int)currentZoom].StartInterval; i++)
                {
                    if (!startRecord)
                    {
                        if (cellMatrix[j, i].RecordType != 0)
                        {
                            selectedRect = cellMatrix[j, i].Bounds;
                            recordStart = i;
                            // A run that starts on the last visible interval sets lastInterval and
                            // repeats the same index, so the end branch closes it with recordEnd
                            // one past it.
                            if (!startRecord && (i + 1) == zoomAttr[(int)currentZoom].TotalUnits + zoomAttr[(int)currentZoom].StartInterval)
                            {
                                lastInterval = true;
                                i--;
                            }
                            startRecord = true;
                        }
                    }
                    else if (cellMatrix[j, i].RecordType != cellMatrix[j, i - 1].RecordType || (i + 1) == zoomAttr[(int)currentZoom].TotalUnits + zoomAttr[(int)currentZoom].StartInterval)
                    {
                        if (((i + 1) == zoomAttr[(int)currentZoom].TotalUnits + zoomAttr[(int)currentZoom].StartInterval && cellMatrix[j, i].RecordType == cellMatrix[j, i - 1].RecordType) || lastInterval)
                        {
                            recordEnd = i + 1;
                        }
                        else
                        {
                            recordEnd = i;
                        }
                        RectangleF temp = ZoomBounds(selectedRect, recordStart, recordEnd, 0.5f);
                        Rectangle rect = Rectangle.Round(temp);
                        Pen activityPen = null;
                        SolidBrush activityBrush = null;

                        // Only types 1, 2, 4 and 6 have a colour; other runs are not drawn.
                        switch (cellMatrix[j, recordStart].RecordType)
                        {
                            case 1:
                                activityPen = new Pen(this.continuousBrush, 1);
                                activityBrush = this.continuousBrush;
                                break;
                            case 2:
                                activityPen = new Pen(this.sensorBrush, 1);
                                activityBrush = this.sensorBrush;
                                break;
                            case 4:
                                activityPen = new Pen(this.motionBrush, 1);
                                activityBrush = this.motionBrush;
                                break;
                            case 6:
                                activityPen = new Pen(this.sensorMotionBrush, 1);
                                activityBrush = this.sensorMotionBrush;
                                break;
                        }
                        // A run narrower than one pixel would vanish as a rounded rectangle, so it
                        // is drawn as a one-pixel vertical line instead.
                        if (activityBrush != null && temp.Width < 1)
                        {
                            g.DrawLine(activityPen, rect.X, rect.Y, rect.X, rect.Y + rect.Height - 1);
                        }
                        else if (activityBrush != null)
                        {
                            g.FillRectangle(activityBrush, rect);
                        }
                        if (activityPen != null)
                        {
                            activityPen.Dispose();
                        }
                        startRecord = false;
                        if (!lastInterval)
                        {
                            i--;
                        }
                    }
                }
                for (int i = zoomAttr[(int)currentZoom].StartInterval; i < zoomAttr[(int)currentZoom].TotalUnits + zoomAttr[(int)currentZoom].StartInterval; i++)
                {
                    if (!startRecord)
                    {
                        if (cellMatrix[j, i].Selected)
                        {
                            selectedRect = cellMatrix[j, i].Bounds;
                            recordStart = i;
                            if (!startRecord && (i + 1) == zoomAttr[(int)currentZoom].TotalUnits + zoomAttr[(int)currentZoom].StartInterval)
                            {
                                g.FillRectangle(selectedBrush, ZoomBounds(selectedRect, recordStart, recordStart + 1, 0));

                                startRecord = false;
                            }
                            else
                            {

                                startRecord = true;
                            }
                        }
                    }
                    else if (!cellMatrix[j, i].Selected || (i + 1) == zoomAttr[(int)currentZoom].TotalUnits + zoomAttr[(int)currentZoom].StartInterval)
                    {
                        if ((i + 1) == zoomAttr[(int)currentZoom].TotalUnits + zoomAttr[(int)currentZoom].StartInterval && cellMatrix[j, i].Selected)
                        {
                            recordEnd = i + 1;
                        }
                        else
                        {
                            recordEnd = i;
                        }
                        g.FillRectangle(selectedBrush, ZoomBounds(selectedRect, recordStart, recordEnd, 0));

                        startRecord = false;
                    }
                    if (cellMatrix[j, i].Highlighted)
                    {
                        g.FillRectangle(this.hotTrackBrush, this.ZoomBounds(cellMatrix[j, i].Bounds, i, 0));
                    }
                }
            }
            // Draws one more horizontal line than the number of drawn rows, from the left edge
            // across the day column and the grid.
            int k = 0;
            while ((float)k <= (totalDaysNumber > displayDaysNumber ? displayDaysNumber : totalDaysNumber))
            {
                g.DrawLine(this.rowPen, 0, rectGrid.Y + (float)k * y_grid_inc, rectGrid.X + rectGrid.Width, rectGrid.Y + (float)k * y_grid_inc);
                k++;
            }
        }

        /// <summary>
        /// Rows 0–6 show weekday names. Dated rows show their own name, a second line with the
        /// date, and a rotation tag over a colour that depends on the rotation type. The "m" format
        /// gives the month and day, and DateFormat gives the full date.
        /// </summary>
        private void DrawDays(Graphics g)
        {
            Font font = null;
            for (int i = FirstDisplayDay; i < FirstDisplayDay + (totalDaysNumber > displayDaysNumber ? displayDaysNumber : totalDaysNumber); i++)
            {
                Day day = this.Days[i];
                DayRecordSchedule drs = recordSchedule.ChannelSchedule[ActiveChannel].DRS(i);
                if (drs != null)
                {
                    string dayName = i < strDOW.Length ? strDOW[i] : drs.Name;
                    if (i >= strDOW.Length)
                    {
                        switch (drs.RecordRotationType)
                        {
                            case RECORD_ROTATION_TYPE.MONTHLY:
                                g.FillRectangle(this.specialDayBrushMonthlyRotation, day.Bounds);
                                dayName += "\n Day " + drs.Date.Date.Day.ToString();
                                dayName += " [R.M.]";
                                break;
                            case RECORD_ROTATION_TYPE.YEARLY:
                                g.FillRectangle(this.specialDayBrushYearlyRotation, day.Bounds);
                                dayName += "\n" + drs.Date.Date.ToString("m");
                                dayName += " [R.Y.]";
                                break;
                            case RECORD_ROTATION_TYPE.NONE:
                                g.FillRectangle(this.specialDayBrushNoRotation, day.Bounds);
                                dayName += "\n" + drs.Date.Date.ToString(DateFormat);
                                break;
                        }
                    }
                    SizeF fontSize = g.MeasureString(dayName, this.Font);
                    font = this.Font;
                    SizeF availableSize = g.MeasureString(dayName, font);
                    StringFormat format = new StringFormat();
                    format.Alignment = StringAlignment.Center;
                    format.LineAlignment = StringAlignment.Center;
                    if (day.Highlighted)
                    {
                        g.FillRectangle(this.hotTrackBrush, day.Bounds);
                        g.DrawString(dayName, font, this.m_sbForeHiColor, day.Bounds, format);
                    }
                    else
                    {
                        g.DrawString(dayName, font, this.foreBrush, day.Bounds, format);
                    }
                }
            }
        }

        /// <summary>
        /// Labels are centred on the dark grid lines. A background box is filled under each one to
        /// hide the lines. The last label shows "24:00", because one full day of ticks would print
        /// as 00:00. At X1 the labels run 00:00, 03:00 … 24:00.
        /// </summary>
        private void DrawTimes(Graphics g)
        {
            Font font = new Font(Control.DefaultFont.FontFamily, Control.DefaultFont.Size);
            DateTime dt;
            Int64 intervalIncrement = Schedule.c_ts.Ticks / ((Int64)numTimeIntervals);
            for (int i = zoomAttr[(int)currentZoom].StartInterval; i <= zoomAttr[(int)currentZoom].TotalUnits + zoomAttr[(int)currentZoom].StartInterval; i++)
            {

                if ((i) % (zoomAttr[(int)currentZoom].TotalUnits / (zoomAttr[(int)currentZoom].NumberOfTimeDisplays)) == 0)
                {
                    dt = new DateTime(((Int64)i) * intervalIncrement);
                    string s = (i == numTimeIntervals) ? "24:00" : dt.ToString("HH:mm");
                    SizeF size = g.MeasureString(s, System.Windows.Forms.Control.DefaultFont);
                    RectangleF r = new RectangleF(rectGrid.X + i * x_grid_inc * (float)GetZoomRatio() - zoomAttr[(int)currentZoom].StartInterval * x_grid_inc * (float)GetZoomRatio() - size.Width / 2, 0, size.Width, size.Height + 1);
                    g.FillRectangle(this.backBrush, r);
                    g.DrawString(s, System.Windows.Forms.Control.DefaultFont, this.foreBrush, rectGrid.X + i * x_grid_inc * (float)GetZoomRatio() - zoomAttr[(int)currentZoom].StartInterval * x_grid_inc * (float)GetZoomRatio() - size.Width / 2, 1);
                }
            }
        }

        /// <summary>
        /// Fills the highlighted header slots in the visible span at the current zoom width.
        /// </summary>
        private void DrawTimeDaySlots(Graphics g)
        {
            for (int j = zoomAttr[(int)currentZoom].StartInterval; j < zoomAttr[(int)currentZoom].TotalUnits + zoomAttr[(int)currentZoom].StartInterval; j++)
            {
                if (timeSlotSchedule[j].Highlighted)
                {
                    g.FillRectangle(this.hotTrackBrush, this.ZoomBounds(timeSlotSchedule[j].Bounds, j, 0));
                }
            }
        }

#region Properties

        /// <summary>
        /// Gets/Sets the Culture Info.
        /// </summary>
        [Browsable(false)]
        public CultureInfo CurrentUICulture
        {
            get
            {
                return cultureInfo;
            }

            set
            {
                if (String.Compare(cultureInfo.Name, value.Name, false, CultureInfo.InvariantCulture) == 0)
                {
                    return;
                }
                cultureInfo = value;
                this.ApplyCurrentUICulture();
            }
        }

        public DateTime CurrentDate
        {
            get
            {
                return currentDate;
            }
            set
            {
                currentDate = new DateTime(value.Year, value.Month, value.Day, 0, 0, 0);
            }
        }


        /// <summary>
        /// Negative values are ignored. Any accepted value, even an unchanged one, rebuilds the
        /// grid through SetLimits and so discards its cells. Callers save beforehand and load
        /// afterwards.
        /// </summary>
        public Int32 TotalDaysNumber
        {
            get
            {
                return totalDaysNumber;
            }
            set
            {
                if (value >= 0)
                {
                    totalDaysNumber = value;
                    dayScrollBar.Maximum = totalDaysNumber > displayDaysNumber ? totalDaysNumber - displayDaysNumber : 0;
                    dayScrollBar.Visible = totalDaysNumber > displayDaysNumber ? true : false;

                    SetLimits();
                    SetDimentions();
                    this.Invalidate(false);
                }
            }
        }

        public Int32 DisplayDaysNumber
        {
            get
            {
                return displayDaysNumber;
            }
            // Re-assigning TotalDaysNumber its own value reruns the scroll range, the rebuild and
            // the layout for the new row count. The grid's cell data is discarded as well.
            set
            {
                if (value > 0)
                {
                    displayDaysNumber = value;
                    this.TotalDaysNumber = totalDaysNumber;
                    this.Refresh();
                }
            }
        }

        public Color ColumnWithTimeSeparatorColor
        {
            get
            {
                return (columnWithTimePen.Color);
            }

            set
            {
                columnWithTimePen.Color = value;
                this.Refresh();
            }
        }

        public Color ColumnSeparatorColor
        {
            get
            {
                return (columnPen.Color);
            }

            set
            {
                columnPen.Color = value;
                this.Refresh();
            }
        }

        public Color RowPenColor
        {
            get
            {
                return (rowPen.Color);
            }

            set
            {
                rowPen.Color = value;
                this.Refresh();
            }
        }

        [Browsable(false)]
        public Pen ColumnWithTimePen
        {
            get
            {
                return (columnWithTimePen);
            }

            set
            {
                columnWithTimePen = value;
                this.Refresh();
            }
        }


        [Browsable(false)]
        public Pen ColumnPen
        {
            get
            {
                return (columnPen);
            }

            set
            {
                columnPen = value;
                this.Refresh();
            }
        }


        [Browsable(false)]
        public Pen RowPen
        {
            get
            {
                return (rowPen);
            }

            set
            {
                rowPen = value;
                this.Refresh();
            }
        }


        protected override Size DefaultSize
        {
            get
            {
                return (new Size(620, 480));
            }
        }


        /// <summary>
        /// For each day row, lists [start, end) TimeSpans of runs of consecutive selected
        /// intervals. For example, intervals 0–59 and 120–179 give 00:00–01:00 and 02:00–03:00. A
        /// run reaching the last interval ends at one full day.
        /// </summary>
        public TimeSpan[][][] TimeFrames
        {
            get
            {
                ArrayList resultTimes = new ArrayList();
                long intervalLength = Schedule.c_ts.Ticks / ((Int64)numTimeIntervals);
                TimeSpan ts = new TimeSpan(intervalLength);
                for (int i = 0; i < totalDaysNumber; i++)
                {
                    ArrayList times = new ArrayList();
                    TimeSpan[] ts2 = null;
                    bool start = false;
                    for (int j = 0; j < numTimeIntervals; j++)
                    {
                        if (cellMatrix[i, j].Selected)
                        {
                            if (!start)
                            {
                                ts2 = new TimeSpan[2];
                                ts2[0] = new TimeSpan(((Int64)j) * intervalLength);
                                start = true;
                            }
                        }
                        else
                        {
                            if (start)
                            {
                                ts2[1] = new TimeSpan(((Int64)j) * intervalLength);
                                times.Add(ts2);
                            }
                            start = false;
                        }
                    }
                    if (start)
                    {
                        ts2[1] = new TimeSpan(((Int64)numTimeIntervals) * intervalLength);
                        times.Add(ts2);
                    }

                    resultTimes.Add(times);
                }
                TimeSpan[][][] times2 = new TimeSpan[resultTimes.Count][][];

                for (int i = 0; i < resultTimes.Count; i++)
                {
                    ArrayList _time = (ArrayList)resultTimes[i];

                    times2[i] = new TimeSpan[_time.Count][];
                    _time.CopyTo(times2[i]);
                }
                return times2;
            }
        }


        public String DateFormat
        {
            get
            {
                return this.strDateFormat;
            }
            set
            {
                strDateFormat = value;
            }
        }
        public String TimeFormat
        {
            get
            {
                return this.strTimeFormat;
            }
            set
            {
                strTimeFormat = value;
            }
        }
        [Description("The logical number of time intervals in the 24 hour time period"), DefaultValue(1440)]
        public int NumTimeIntervals
        {
            get
            {
                return numTimeIntervals;
            }
            set
            {
                // Also writes the static value, so instances created later start with it.
                // SetLimits clears the grid, and widths and bounds are recomputed only by the next
                // SetDimentions.
                numTimeIntervals = value;
                s_NumTimeIntervals = numTimeIntervals;
                SetLimits();
                this.Refresh();
            }
        }

        public Color SelectedColor
        {
            get
            {
                return (selectedBrush.Color);
            }

            set
            {
                // Keeps the current alpha and replaces only the RGB. SelectedColorAlpha below does
                // the reverse.
                selectedBrush = new SolidBrush(Color.FromArgb(SelectedColorAlpha, value));
                this.Refresh();
            }
        }

        public byte SelectedColorAlpha
        {
            get
            {
                return selectedBrush.Color.A;
            }
            set
            {
                selectedBrush = new SolidBrush(Color.FromArgb((int)value, selectedBrush.Color));
                this.Refresh();
            }
        }

        public Color HotTrackColor
        {
            get
            {
                return (hotTrackBrush.Color);
            }

            set
            {
                // Keeps the current alpha, as SelectedColor does. The brush fills hovered cells,
                // slots and day headers.
                hotTrackBrush = new SolidBrush(Color.FromArgb(HotTrackColorAlpha, value));
                this.Refresh();
            }
        }

        public byte HotTrackColorAlpha
        {
            get
            {
                return hotTrackBrush.Color.A;
            }
            set
            {
                hotTrackBrush = new SolidBrush(Color.FromArgb((int)value, hotTrackBrush.Color));
                this.Refresh();
            }
        }

        public Color GridBackColor
        {
            get
            {
                return (gridBackBrush.Color);
            }

            set
            {
                gridBackBrush = new SolidBrush(value);
                this.Refresh();
            }
        }

        public override Color BackColor
        {
            get
            {
                return (backBrush.Color);
            }

            set
            {
                backBrush = new SolidBrush(value);
                this.Refresh();
            }
        }

        public override Color ForeColor
        {
            get
            {
                return (foreBrush.Color);
            }

            set
            {
                foreBrush = new SolidBrush(value);
                this.Refresh();
            }
        }


        public Color ForeHiColor
        {
            get
            {
                return (this.m_sbForeHiColor.Color);
            }

            set
            {
                this.m_sbForeHiColor = new SolidBrush(value);
                this.Refresh();
            }
        }


        /// <summary>
        /// Converts the percentage to pixels. At height 480, the default 10 gives 48 px. Changing a
        /// percentage takes effect at the next SetDimentions call, which happens on resize.
        /// </summary>
        private float Header
        {
            get
            {
                return ((float)this.Height * ((float)this.m_Header / 100.0f));
            }
        }
        [Category("Percentages"), Description("Specifies the vertical percentage of space used for the Time Slots above the rectGrid."), DefaultValue(10)]
        public int HeaderPercentage
        {
            get
            {
                return (this.m_Header);
            }

            set
            {
                this.m_Header = value;
            }
        }


        private float Footer
        {
            get
            {
                return ((float)this.Height * ((float)this.m_Footer / 100.0f));
            }
        }
        [Category("Percentages"), Description("Specifies the vertical percentage of space used for the rectGrid."), DefaultValue(10)]
        public int FooterPercentage
        {
            get
            {
                return (this.m_Footer);
            }

            set
            {
                this.m_Footer = value;
            }
        }


        private float LeftMargin
        {
            get
            {
                return ((float)this.Width * ((float)this.m_LeftMargin / 100.0f));
            }
        }
        [Category("Percentages"), Description("Specifies the horizontal percentage of space used for the displays of days."), DefaultValue(20)]
        public int LeftMarginPercentage
        {
            get
            {
                return (this.m_LeftMargin);
            }

            set
            {
                this.m_LeftMargin = value;
            }
        }


        private float RightMargin
        {
            get
            {
                return ((float)this.Width * ((float)this.m_RightMargin / 100.0f));
            }
        }
        [Category("Percentages"), Description("Specifies the horizontal percentage of space used for the space next to the right of the rectGrid."), DefaultValue(4)]
        public int RightMarginPercentage
        {
            get
            {
                return (this.m_RightMargin);
            }

            set
            {
                this.m_RightMargin = value;
            }
        }
        [Browsable(false)]
        public TimeZoneExtended TimeZone
        {
            get
            {
                return (timeZone);
            }

            set
            {
                // Null, or a zone with the same StandardName, is ignored. Since the field is
                // static, the new zone applies to every instance.
                if (value == null || timeZone.StandardName == value.StandardName)
                {
                    return;
                }
                timeZone = value;
                this.ApplyCurrentTimeZone();
            }
        }
#endregion

    }
}
