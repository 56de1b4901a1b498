/*
 * Shows one channel's recordings as a one-hour strip ending at InstantTime, with a playback
 * tracker and a right-click export span. Recorded intervals arrive in UTC seconds through
 * SetRecordIntervalType and are turned into one cell per minute of CurrentDate, using
 * DayStartInUTCSeconds as the reference point. OnPaint and the mouse handlers share FirstPosition
 * and GridRectangle to map between minutes and pixels. Every user action reaches subscribers
 * through Raise as an InstantSearchChangedEventArgs. Changing the day clears all cells, so set
 * InstantTime or CurrentDate before loading intervals.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

using CSEnvironment;
using GraphicControls.Controls.Misc;
using GraphicControls.Controls.PELBETRO_Specific.Parent;
using GraphicControls.Controls.PELBETRO_Specific.Globalization_Interface;

namespace GraphicControls.Controls.PELBETRO_Specific.Search.Time_Search
{
    /// <summary>
    /// The small timeline of a live view's instant search: one channel, the hour (c_InstantSpan
    /// minutes) that ends at InstantTime. Positions are minutes from the start of CurrentDate, as
    /// in TimeSearch. A click moves the tracker; a right click marks the export span, a second
    /// right click exports it.
    /// </summary>
    [ToolboxItem(false)]
    public class TimeSearchInstant : ParentUserControl, GlobalizationInterface
    {
        #region Static Members

        /// <summary>
        /// Tracker position after a reset: none (-1).
        /// </summary>
        public static int PlaybackTrackerPositionDefault = -1;

        /// <summary>
        /// Number of one-minute columns in the window; PositionFromX and XFromPosition divide the
        /// grid width by it.
        /// </summary>
        private const int c_InstantSpan = 60;

        #endregion Static Members

        #region Events

        /// <summary>
        /// Raised only through Raise, for tracker moves, export spans and the jump to the last
        /// recorded minute.
        /// </summary>
        public event InstantSearchChangedEventHandler InstantSearchChangedHandler;

        #endregion Events

        #region Private Members

        /// <summary>
        /// Index is the minute since midnight of CurrentDate; the array is sized by
        /// COMPONENT_CONSTUNTS.c_NumTimeIntervals.
        /// </summary>
        internal Cell[] cellMatrix = new Cell[COMPONENT_CONSTUNTS.c_NumTimeIntervals];
        /// <summary>
        /// Parallel to cellMatrix: the same index refers to the same minute.
        /// </summary>
        private TimeSlotSearchInstant[] timeSlots = new TimeSlotSearchInstant[COMPONENT_CONSTUNTS.c_NumTimeIntervals];
        private CultureInfo currentUICulture = CultureInfo.CurrentUICulture;
        /// <summary>
        /// Converts CurrentDate's local midnight to UTC in DayStartInUTCSeconds; the TimeZone
        /// setter ignores null, so this field is never null.
        /// </summary>
        private TimeZoneExtended timeZone = new TimeZoneExtended();
        private DateTime currentDate = DateTime.Today;
        private DateTime instantTime = DateTime.Now;
        private int channel = 0;
        private PlaybackTracker tracker = new PlaybackTracker(PlaybackTrackerPositionDefault);
        private bool canExportBackupSession = true;
        private bool requestToLastRecordedMinute = false;
        /// <summary>
        /// -1 while no export span is being marked; otherwise the minute of the first right click.
        /// </summary>
        private int markStart = -1;
        /// <summary>
        /// Empty means OnPaint labels the marks with "HH:mm".
        /// </summary>
        private string timeFormat = string.Empty;

        private Color columnSeparatorColor = Color.LightGray;
        private Color columnWithTimeSeparatorColor = Color.Gray;
        private Color gridBackColor = Color.White;
        private Color rowPenColor = Color.LightGray;
        /// <summary>
        /// These percentages of ClientSize feed GridRectangle, and the left margin is taken from
        /// both sides.
        /// </summary>
        private int footerPercentage = 0;
        private int headerPercentage = 40;
        private int leftMarginPercentage = 4;

        #endregion Private Members

        #region Constructors

        public TimeSearchInstant()
        {
            // ResizeRedraw is needed because all geometry is proportional to ClientSize.
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw |
                ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
            for (int i = 0; i < cellMatrix.Length; i++)
            {
                cellMatrix[i] = new Cell(i, 0);
                timeSlots[i] = new TimeSlotSearchInstant(this, i);
            }
        }

        #endregion Constructors

        #region GlobalizationInterface

        public CultureInfo CurrentUICulture
        {
            get { return currentUICulture; }
            // Repaints so the time labels are formatted with the new culture.
            set { currentUICulture = value; ApplyCurrentUICulture(); }
        }

        public void ApplyCurrentUICulture()
        {
            Invalidate();
        }

        #endregion GlobalizationInterface

        #region Public Properties

        public int Channel
        {
            get { return channel; }
            set { channel = value; }
        }

        public DateTime CurrentDate
        {
            get { return currentDate; }
            set
            {
                // Only the date part is compared, so a time change within the same day keeps the
                // loaded data and any mark in progress.
                if (currentDate == value.Date)
                    return;
                currentDate = value.Date;
                ClearAllRecordIntervals(true);
            }
        }

        /// <summary>
        /// The end of the span shown; the span covers the c_InstantSpan minutes before it.
        /// </summary>
        public DateTime InstantTime
        {
            get { return instantTime; }
            set
            {
                // Also sets CurrentDate, so an instant that crosses midnight (23:59 to 00:00)
                // clears every recorded interval.
                instantTime = value;
                CurrentDate = value.Date;
                Invalidate();
            }
        }

        [Browsable(false)]
        public TimeZoneExtended TimeZone
        {
            get { return timeZone; }
            set { if (value != null) timeZone = value; }
        }

        public string TimeFormat
        {
            get { return timeFormat; }
            // Null is stored as empty, so OnPaint can always read Length.
            set { timeFormat = value == null ? string.Empty : value; Invalidate(); }
        }

        public bool CanExportBackupSession
        {
            get { return canExportBackupSession; }
            set { canExportBackupSession = value; }
        }

        /// <summary>
        /// Set when playback must start at the last recorded minute rather than at the tracker.
        /// </summary>
        public bool RequestToLastRecordedMinute
        {
            get { return requestToLastRecordedMinute; }
            set { requestToLastRecordedMinute = value; }
        }

        public int PlaybackTrackerPosition
        {
            get { return tracker.Position; }
            set
            {
                // Values at or past the array length are ignored, but negative values are
                // accepted, such as the -1 that means no tracker.
                if (value >= cellMatrix.Length)
                    return;
                tracker.Position = value;
                Invalidate();
            }
        }

        public double PlaybackTrackerPositionInUTCSeconds
        {
            // Example: tracker at minute 90 gives day start plus 5400 seconds.
            get { return DayStartInUTCSeconds + tracker.Position * 60; }
            set
            {
                // Floor maps any second inside a minute to that minute: day start + 5459 gives 90.
                // Earlier times clamp to 0, and times past the day are dropped by
                // PlaybackTrackerPosition's bound check.
                int position = (int)Math.Floor((value - DayStartInUTCSeconds) / 60);
                PlaybackTrackerPosition = Math.Max(0, position);
            }
        }

        /// <summary>
        /// True when any minute of the day holds recorded data.
        /// </summary>
        public bool HasSomeData
        {
            get
            {
                foreach (Cell cell in cellMatrix)
                    if (cell.RecordType != (int)RECORD_TYPE.EMPTY)
                        return true;
                return false;
            }
        }

        public Color ColumnSeparatorColor { get { return columnSeparatorColor; } set { columnSeparatorColor = value; } }
        public Color ColumnWithTimeSeparatorColor { get { return columnWithTimeSeparatorColor; } set { columnWithTimeSeparatorColor = value; } }
        public Color GridBackColor { get { return gridBackColor; } set { gridBackColor = value; } }
        public Color RowPenColor { get { return rowPenColor; } set { rowPenColor = value; } }
        public int FooterPercentage { get { return footerPercentage; } set { footerPercentage = value; } }
        public int HeaderPercentage { get { return headerPercentage; } set { headerPercentage = value; } }
        public int LeftMarginPercentage { get { return leftMarginPercentage; } set { leftMarginPercentage = value; } }

        #endregion Public Properties

        #region Record data

        private double DayStartInUTCSeconds
        {
            // Seconds from ENV_CONSTS.UTC_START_DATE to the UTC instant of CurrentDate's local
            // midnight; this is the reference for every UTC-seconds value in the class.
            get { return timeZone.ToUniversalTime(currentDate).Subtract(ENV_CONSTS.UTC_START_DATE).TotalSeconds; }
        }

        /// <summary>
        /// Whether the tracker's minute holds recorded data.
        /// </summary>
        public bool IsRecordedData()
        {
            // The position check short-circuits, so the -1 tracker never indexes the array.
            return tracker.Position >= 0 && cellMatrix[tracker.Position].RecordType != (int)RECORD_TYPE.EMPTY;
        }

        /// <summary>
        /// Marks the minutes from _begin to _end (UTC seconds) with _recordType.
        /// </summary>
        public void SetRecordIntervalType(int _begin, int _end, int _recordType, bool _refresh)
        {
            double dayStart = DayStartInUTCSeconds;
            // Begin is floored and end is ceiled, so a partly covered minute is still marked. With
            // day start 0, the interval 90..150 marks cells 1 and 2. An interval outside the day
            // leaves end ≤ begin, and nothing changes.
            int begin = Math.Max(0, (int)Math.Floor((_begin - dayStart) / 60));
            int end = Math.Min(cellMatrix.Length, (int)Math.Ceiling((_end - dayStart) / 60));
            for (int i = begin; i < end; i++)
                cellMatrix[i].RecordType = _recordType & (int)RECORD_TYPE.ALL;
            if (_refresh)
                Invalidate();
            // Asked once: the tracker goes to the last recorded minute, where playback starts.
            if (requestToLastRecordedMinute && HasSomeData)
            {
                // HasSomeData guarantees FindLastIndex finds a cell, so the position is never -1
                // here.
                tracker.Position = Array.FindLastIndex(cellMatrix, c => c.RecordType != (int)RECORD_TYPE.EMPTY);
                Raise(TIME_SEARCH_ACTION.SET_TRACKER_TO_LAST_RECORDED_MINUTE, tracker.Position, tracker.Position + 1);
                // The flag is cleared only after a load that found data; a load without data
                // leaves it set for the next call.
                requestToLastRecordedMinute = false;
            }
        }

        public void ClearAllRecordIntervals(bool _refresh)
        {
            foreach (Cell cell in cellMatrix)
            {
                // Selection is cleared along with the type, and markStart is reset too, so the
                // next right click starts a new span.
                cell.RecordType = (int)RECORD_TYPE.EMPTY;
                cell.Selected = false;
            }
            markStart = -1;
            if (_refresh)
                Invalidate();
        }

        #endregion Record data

        #region Geometry and mouse

        private int FirstPosition
        {
            get
            {
                // Truncated minute of the day of InstantTime. 10:30:45 gives 630, so the window is
                // 571..630. At 00:20 it clamps to 0..59, which runs past the instant.
                int last = (int)instantTime.TimeOfDay.TotalMinutes;
                return Math.Max(0, last - c_InstantSpan + 1);
            }
        }

        private Rectangle GridRectangle
        {
            get
            {
                int left = ClientSize.Width * leftMarginPercentage / 100;
                int top = ClientSize.Height * headerPercentage / 100;
                int bottom = ClientSize.Height - ClientSize.Height * footerPercentage / 100;
                // Width and height are at least 1, so PositionFromX never divides by zero when the
                // control collapses. Example: a 500×50 client area with 4/40/0 percent gives left
                // 20, top 20, width 460, height 30.
                return new Rectangle(left, top, Math.Max(1, ClientSize.Width - 2 * left), Math.Max(1, bottom - top));
            }
        }

        private int PositionFromX(int _x)
        {
            Rectangle grid = GridRectangle;
            // Integer division picks one of the 60 columns. With grid left 20, width 460 and
            // FirstPosition 571, x=250 gives 230*60/460=30, so minute 601. The clamp sends clicks
            // in the margins to the first or last minute.
            int position = FirstPosition + (_x - grid.Left) * c_InstantSpan / grid.Width;
            return Math.Max(FirstPosition, Math.Min(FirstPosition + c_InstantSpan - 1, position));
        }

        private float XFromPosition(int _position)
        {
            Rectangle grid = GridRectangle;
            // Float result, so columns can have fractional widths; calling it with position+1
            // gives a column's right edge.
            return grid.Left + (float)(_position - FirstPosition) * grid.Width / c_InstantSpan;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            int position = PositionFromX(e.X);
            // Other buttons do nothing, and right clicks do nothing while CanExportBackupSession
            // is false.
            if (e.Button == MouseButtons.Left)
            {
                tracker.Position = position;
                Invalidate();
                GenerateOnTrackerChangedEvent();
            }
            else if (e.Button == MouseButtons.Right && canExportBackupSession)
            {
                // The first right click only records the start; the second one closes the span.
                if (markStart < 0)
                {
                    markStart = position;
                    timeSlots[position].Selected = true;
                    Invalidate();
                    return;
                }
                // The span includes both clicked minutes in either order, and end is exclusive.
                // Marks at 600 then 590 give 590..601, which is 11 minutes.
                int start = Math.Min(markStart, position);
                int end = Math.Max(markStart, position) + 1;
                for (int i = start; i < end; i++)
                    timeSlots[i].Selected = false;
                markStart = -1;
                Invalidate();
                Raise(TIME_SEARCH_ACTION.EXPORT_SELECTION, start, end);
            }
        }

        public void GenerateOnTrackerChangedEvent()
        {
            // Start and end are both the tracker minute.
            Raise(TIME_SEARCH_ACTION.TRACKER_POSITION_CHANGED, tracker.Position, tracker.Position);
        }

        private void Raise(TIME_SEARCH_ACTION _action, int _start, int _end)
        {
            // With no subscribers, no event args are built.
            if (InstantSearchChangedHandler == null)
                return;
            // Offsets become local times by adding minutes to CurrentDate's midnight: 590 gives
            // 09:50. IsRecordedData describes the tracker's minute, not the span.
            InstantSearchChangedHandler(this, new InstantSearchChangedEventArgs(_action, timeZone, _start, _end,
                currentDate, currentDate.AddMinutes(_start), currentDate.AddMinutes(_end), channel, IsRecordedData()));
        }

        #endregion Geometry and mouse

        #region Painting

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics gr = e.Graphics;
            Rectangle grid = GridRectangle;
            using (SolidBrush back = new SolidBrush(gridBackColor))
                gr.FillRectangle(back, grid);
            // Only minutes inside the window and inside the array are drawn; a cell that is
            // neither recorded nor selected shows the background.
            for (int pos = FirstPosition; pos < FirstPosition + c_InstantSpan && pos < cellMatrix.Length; pos++)
            {
                Cell cell = cellMatrix[pos];
                if (cell.RecordType == (int)RECORD_TYPE.EMPTY && !cell.Selected)
                    continue;
                Color c = cell.Selected ? Color.SkyBlue : Color.SteelBlue;
                using (SolidBrush b = new SolidBrush(c))
                    gr.FillRectangle(b, XFromPosition(pos), grid.Top, XFromPosition(pos + 1) - XFromPosition(pos), grid.Height);
            }
            using (Pen p = new Pen(columnWithTimeSeparatorColor))
            using (SolidBrush text = new SolidBrush(ForeColor))
            {
                // A mark whose text would run into the one before it, or out of the control, keeps
                // its line only.
                float free = 0;
                // Marks every 15 minutes, including both ends of the window, so five lines. The
                // last one is one minute past the instant.
                for (int pos = FirstPosition; pos <= FirstPosition + c_InstantSpan; pos += 15)
                {
                    gr.DrawLine(p, XFromPosition(pos), grid.Top, XFromPosition(pos), grid.Bottom);
                    string mark = currentDate.AddMinutes(pos).ToString(timeFormat.Length > 0 ? timeFormat : "HH:mm", currentUICulture);
                    if (XFromPosition(pos) < free || XFromPosition(pos) + gr.MeasureString(mark, Font).Width > ClientSize.Width)
                        continue;
                    // Labels are drawn at y 0, in the header band above the grid.
                    gr.DrawString(mark, Font, text, XFromPosition(pos), 0);
                    free = XFromPosition(pos) + gr.MeasureString(mark, Font).Width;
                }
            }
            // The border is drawn after the cells and marks, so it stays on top of them.
            using (Pen p = new Pen(rowPenColor))
                gr.DrawRectangle(p, grid);
            // The tracker is drawn last so it sits above everything else. A position before the
            // window, including -1, is not drawn.
            if (tracker.Position >= FirstPosition)
                gr.FillRectangle(tracker.TrackerBrush, XFromPosition(tracker.Position), grid.Top, tracker.TrackerWidth, grid.Height);
        }

        #endregion Painting
    }
}
