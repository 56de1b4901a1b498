/*
 * Supporting types for the time-search control: event arguments, a popup menu, tooltip drawing
 * settings and the grid objects behind the search matrix. TimeSearchChangedEventArgs turns minute
 * positions within a day into seconds since ENV_CONSTS.UTC_START_DATE, using the time zone held in
 * TimeSearch's static field. TimeSearchPopup is a borderless, self-painted form that lists
 * TimeSearchPopupItem entries, highlights the row under the pointer and raises Picked on mouse-up.
 * Channel (a row), TimeSlotSearch (a column) and TopLeftCellSearch (the whole grid) keep no
 * selection of their own: they read and write the Selected flag of cells in the owner's
 * cellMatrix, and the row and corner objects also update the owner's ButtonAudioEnabledMask.
 * PlaybackTracker and BookMark hold marker positions together with the brushes used to draw them.
 */
using System;
using System.Threading;
using System.Runtime.InteropServices;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using System.Reflection;
using System.Resources;

using CSEnvironment;
using Resources;
using GraphicControls;
using GraphicControls.Controls.Buttons;
using GraphicControls.Controls.PELBETRO_Specific.Parent;
using GraphicControls.Controls.PELBETRO_Specific.Video_Display;
using GraphicControls.Utils;
using static GraphicControls.Utils.DrawHelper;
using GraphicControls.Controls.Misc;

namespace GraphicControls.Controls.PELBETRO_Specific.Search.Time_Search
{
    #region class TimeSearchChangedEventArgs
    /// <summary>
    /// Time Search Changed EventArgs
    /// </summary>
    public class TimeSearchChangedEventArgs : EventArgs
    {
        #region Private Memembers

        private TIME_SEARCH_ACTION action;
        private DateTime currentDate = ENV_CONSTS.UTC_START_DATE;
        /// <summary>
        /// startPosition and endPosition are minute offsets from the start of currentDate. The
        /// UTC-second properties multiply them by 60 and add the result to the converted date.
        /// </summary>
        private int startPosition;
        private int endPosition;
        /// <summary>
        /// -1 means the event is not tied to a single channel; the five-argument constructor passes
        /// this value.
        /// </summary>
        private int individualChannelIndex = -1;
        private ulong channelsWithDataMask;

        /// <summary>
        /// Ticks per time interval, computed at the end of the constructor from the interval count
        /// for this date.
        /// </summary>
        private long t_inc;
        private TimeZoneExtended timeZone;
                 
        // Current timeZone daylight chnages information.
        private DaylightTime dlTime;

        // Current dl delta in seconds.
        private int dlDeltaSeconds;

        /// <summary>
        /// Stays false unless SetClearBackFromDumpFormFlag is called; neither constructor sets it.
        /// </summary>
        private bool clearBackFromDumpFormFlag;

        #endregion Private Memembers

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the TimeSearchChanged EventArgs
        /// </summary>
        public TimeSearchChangedEventArgs(TIME_SEARCH_ACTION _action, int _startPosition, int _endPosition, 
            DateTime _currentDate, ulong _channelsWithDataMask) : 
            this(_action, _startPosition, _endPosition, _currentDate, _channelsWithDataMask, -1)
        {
        }

        /// <summary>
        /// Initializes a new instance of the TimeSearchChanged EventArgs
        /// </summary>
        public TimeSearchChangedEventArgs(TIME_SEARCH_ACTION _action, int _startPosition, int _endPosition, 
            DateTime _currentDate, ulong _channelsWithDataMask, int _individualChannelIndex)
        {
            // Both constructors end here; the shorter one forwards -1 as the individual channel
            // index.
            action = _action;
            startPosition = _startPosition;
            endPosition = _endPosition;
            currentDate = _currentDate;
            channelsWithDataMask = _channelsWithDataMask;
            individualChannelIndex = _individualChannelIndex;

            // The zone is copied from the static TimeSearch.timeZone at construction, so later
            // changes to that static do not reach this instance. Assigning TimeZone afterwards
            // changes the UTC conversions, but dlTime and dlDeltaSeconds keep the values computed
            // here.
            timeZone = TimeSearch.timeZone;
            // Daylight transitions are looked up for the year of currentDate, so the start and end
            // dates compared below belong to that year.
            dlTime = timeZone.GetDaylightChanges(currentDate.Year);
            dlDeltaSeconds = (int)dlTime.Delta.TotalSeconds;

            // If current date lies in Daylignt time, set current number of intervals based on time.
            int nti = TimeSearch.s_NumberOfTimeIntervals;
            // A zero delta means the zone has no daylight shift that year, and the interval count
            // stays at the normal value.
            if (dlDeltaSeconds != 0)
            {
                // On the day daylight time begins, the day is shorter by the delta. For example,
                // with 1440 intervals and a 3600-second delta, nti becomes 1440 - 3600/60 = 1380.
                if (currentDate.Date == dlTime.Start.Date)
                {
                    nti = TimeSearch.s_NumberOfTimeIntervals - dlDeltaSeconds / 60;
                }
                else if (currentDate.Date == dlTime.End.Date)
                {
                    // On the day daylight time ends, the day is longer by the delta. With the same
                    // numbers, nti becomes 1440 + 60 = 1500.
                    nti = TimeSearch.s_NumberOfTimeIntervals + dlDeltaSeconds / 60;
                }
            }

            // The TimeSpan is nti/60 hours plus nti%60 minutes, which is exactly nti minutes.
            // Dividing its ticks by nti therefore gives one minute, 600,000,000 ticks, for any
            // positive nti. For example, 1380 gives 23h0m = 828,000,000,000 ticks, and
            // 828,000,000,000 / 1380 = 600,000,000. An nti of zero would throw
            // DivideByZeroException.
            t_inc = new TimeSpan(nti / 60, nti - (nti / 60) * 60, 0).Ticks / nti;
        }

        #endregion Constructor

        #region Public Properties

        /// <summary>
        /// Gets the IsFromDumpForm flag
        /// </summary>
        public bool ClearBackFromDumpFormFlag
        {
            get
            {
                return clearBackFromDumpFormFlag;
            }
        }

        /// <summary>
        /// Sets the _clearBackFromDumpFormFlag
        /// </summary>
        internal void SetClearBackFromDumpFormFlag(bool _clearBackFromDumpFormFlag)
        {
            // Internal setter for the flag; external code can only read it through
            // ClearBackFromDumpFormFlag.
            clearBackFromDumpFormFlag = _clearBackFromDumpFormFlag;
        }

        
        /// <summary>
        /// Gets the action type
        /// </summary>
        public TIME_SEARCH_ACTION Action
        {
            get
            {
                return action;
            }
        }

        /// <summary>
        /// Current Date
        /// </summary>
        public DateTime CurrentDate
        {
            get
            {
                return currentDate;
            }
        }

        /// <summary>
        /// Gets the position
        /// </summary>
        public int Position
        {
            get
            {
                // Position is an alias for StartPosition, just as PositionInUTCSeconds is an alias
                // for StartPositionInUTCSeconds.
                return startPosition;
            }
        }

        /// <summary>
        /// Gets the position
        /// </summary>
        public int StartPosition
        {
            get
            {
                return startPosition;
            }
        }

        /// <summary>
        /// Gets the position
        /// </summary>
        public int EndPosition
        {
            get
            {
                return endPosition;
            }
        }

        /// <summary>
        /// Gets the channelsWithDataMask
        /// </summary>
        public ulong ChannelsWithDataMask
        {
            get
            {
                return channelsWithDataMask;
            }
        }

        /// <summary>
        /// Gets the indivdualchannelIndex
        /// </summary>
        public int IndividualChannelIndex
        {
            get
            {
                return individualChannelIndex;
            }
        }

        /// <summary>
        /// Position in UTC Seconds
        /// </summary>
        public double PositionInUTCSeconds
        {
            get
            {
                return StartPositionInUTCSeconds;
            }
        }

        /// <summary>
        /// Gets the DayLight delat in seconds.
        /// </summary>
        public int DayLightDeltaInSeconds
        {
            get
            {
                // Taken from the constructor's zone for the year of currentDate; it is 0 when that
                // year has no daylight shift.
                return dlDeltaSeconds;
            }
        }

        /// <summary>
        /// StartPosition In UTCSeconds
        /// </summary>
        public double StartPositionInUTCSeconds
        {
            get
            {
                // currentDate is converted to UTC with the current timeZone field, then measured
                // in seconds from ENV_CONSTS.UTC_START_DATE, and the minute offset is added. For
                // example, a startPosition of 90 adds 5400 seconds.
                double tmp = timeZone.ToUniversalTime(currentDate).Subtract(ENV_CONSTS.UTC_START_DATE).TotalSeconds +
                    startPosition * 60;
                return tmp;
            }
        }

        /// <summary>
        /// EnPosition In UTCSeconds
        /// </summary>
        public double EndPositionInUTCSeconds
        {
            get
            {
                // Same conversion as the start value, but with endPosition. A range of 90 to 120
                // minutes therefore spans 1800 seconds.
                return timeZone.ToUniversalTime(currentDate).Subtract(ENV_CONSTS.UTC_START_DATE).TotalSeconds +
                    endPosition * 60;
            }
        }

        /// <summary>
        /// Gets or Sets the time zone.
        /// </summary>
        public TimeZoneExtended TimeZone
        {
            get
            {
                return timeZone;
            }
            set
            {
                // Replacing the zone affects only the two UTC-second properties read after this
                // point.
                timeZone = value;
            }
        }

        #endregion Public Properties
    }
    #endregion class TimeSearchChangedEventArgs

    #region class ThreadSetChannelNameEventArgs
    /// <summary>
    /// ReadDVMInfo Method Thread SetName method EventArgs.
    /// </summary>
    internal class ThreadSetChannelNameEventArgs : EventArgs
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the ThreadSetChannelNameEventArgs
        /// </summary>
        public ThreadSetChannelNameEventArgs() : 
            this(-1, string.Empty)
        {
        }

        #endregion Constructor

        /// <summary>
        /// -1 and an empty name are the defaults that the parameterless constructor also passes
        /// explicitly.
        /// </summary>
        internal int channelIndex = -1;
        internal string channelName = string.Empty;

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the ThreadSetChannelNameEventArgs
        /// </summary>
        /// <param name="_chanelIndex"></param>
        public ThreadSetChannelNameEventArgs(int _chanelIndex, string _channelName)
        {
            channelIndex = _chanelIndex;
            channelName = _channelName;
        }

        #endregion Constructor
    }
    #endregion ThreadSetChannelNameEventArgs

    #region class TimeSearchEventArgs
    /// <summary>
    /// Time Search EventArgs
    /// </summary>
    internal class ThreadTimeSearchEventArgs : EventArgs
    {
        #region Internal and Private Memembers

        internal TIME_SEARCH_ACTION action;
        /// <summary>
        /// -1 marks "no tracker value". It is kept by the constructors that take only an action or
        /// a position.
        /// </summary>
        internal int tracker = -1;
        internal double positionInUTCSeconds;
        /// <summary>
        /// Only the constructor that takes a DISPLAY_INSTANT_SEARCH_STATE sets this field; the
        /// other constructors leave it at the enum's default.
        /// </summary>
        internal DISPLAY_INSTANT_SEARCH_STATE currentState;

        #endregion Internal and Private Memembers

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the TimeSearchEventArgs
        /// </summary>
        /// <param name="_action"></param>
        public ThreadTimeSearchEventArgs(TIME_SEARCH_ACTION _action) : 
            this(_action, -1, 0)
        {
        }

        /// <summary>
        /// Initializes a new instance of the TimeSearchEventArgs
        /// </summary>
        /// <param name="_action"></param>
        /// <param name="_tracker"></param>
        public ThreadTimeSearchEventArgs(TIME_SEARCH_ACTION _action, int _tracker) : 
            this(_action, _tracker, 0)
        {
        }

        /// <summary>
        /// Initializes a new instance of the TimeSearchEventArgs
        /// </summary>
        /// <param name="_action"></param>
        /// <param name="_positionInUTCSeconds"></param>
        public ThreadTimeSearchEventArgs(TIME_SEARCH_ACTION _action, double _positionInUTCSeconds) : 
            this(_action, -1, _positionInUTCSeconds)
        {
        }

        /// <summary>
        /// Initializes a new instance of the TimeSearchEventArgs
        /// </summary>
        /// <param name="_action"></param>
        /// <param name="_tracker"></param>
        /// <param name="_positionInUTCSeconds"></param>
        public ThreadTimeSearchEventArgs(TIME_SEARCH_ACTION _action, int _tracker, double _positionInUTCSeconds)
        {
            action = _action;
            tracker = _tracker;
            positionInUTCSeconds = _positionInUTCSeconds;
        }

        /// <summary>
        /// Initializes a new instance of the TimeSearchEventArgs
        /// </summary>
        /// <param name="_action"></param>
        /// <param name="_currentState"></param>
        public ThreadTimeSearchEventArgs(TIME_SEARCH_ACTION _action, DISPLAY_INSTANT_SEARCH_STATE _currentState)
        {
            // This constructor does not chain, so tracker keeps its -1 initializer and
            // positionInUTCSeconds stays 0.
            action = _action;
            currentState = _currentState;
        }

        #endregion Constructor
    }
    #endregion class TimeSearchEventArgs

    #region class TimeSearchPopupItem
    /// <summary>
    /// Time Search Popup Item
    /// </summary>
    internal class TimeSearchPopupItem
    {
        #region Private Memembers

        internal TIME_SEARCH_ACTION action;
        internal string description = string.Empty;
        /// <summary>
        /// -1 is what the two-argument constructor passes when no position applies.
        /// </summary>
        internal int position = -1;
        /// <summary>
        /// Read by TimeSearchPopup.OnPaint to choose the disabled colour, and changed through
        /// SetEnableItem.
        /// </summary>
        internal bool isEnable = true;

        #endregion Private Memembers

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the TimeSearchPopupItem
        /// </summary>
        /// <param name="_action"></param>
        /// <param name="_description"></param>
        public TimeSearchPopupItem(TIME_SEARCH_ACTION _action, string _description) : 
            this(_action, _description, -1)
        {
        }

        /// <summary>
        /// Initializes a new instance of the TimeSearchPopupItem
        /// </summary>
        /// <param name="_action"></param>
        /// <param name="_description"></param>
        /// <param name="_position"></param>
        public TimeSearchPopupItem(TIME_SEARCH_ACTION _action, string _description, int _position)
        {
            action = _action;
            description = _description;
            position = _position;
            isEnable = true;
        }

        #endregion Constructors
    }
    #endregion class TimeSearchPopupItem

    #region Class TimeSearchPopup
    /// <summary>
    /// Time Search Popup
    /// </summary>
    [ToolboxItem(false)]
    internal class TimeSearchPopup : ParentForm
    {
        #region Events

        /// Picked event
        public event System.EventHandler Picked;
        
        #endregion Events
        
        #region Private Members

        // Items
        private ArrayList list = new ArrayList();
        // Bounding rectangle
        private Point center = Point.Empty;
        // Selected item
        private TimeSearchPopupItem selectedItem;

        //Apperians
        // Frame width
        private int frameWidth = 1;
        // Frame color
        private Color frameColor = SystemColors.WindowFrame;
        // Selection color
        private Color hilightColor = Color.Brown;
        // Foreground color during selection
        private Color selectionColor = Color.LightYellow;
        // Foreground color during disable
        private Color disableColor = Color.Gray;

        #endregion Private Members
        
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the TimeSearchPopup
        /// </summary>
        internal TimeSearchPopup()
        {
            // Set the style
            this.SetStyle(ControlStyles.UserPaint |
                ControlStyles.ResizeRedraw |
                ControlStyles.SupportsTransparentBackColor |
                ControlStyles.AllPaintingInWmPaint |
                ControlStyles.DoubleBuffer, true);
            // The popup has no taskbar entry and no border. Every pixel comes from OnPaint,
            // because OnPaintBackground does nothing.
            this.ShowInTaskbar = false;
            // The font is set before Locate runs because Locate measures item text with it. With
            // the list still empty, this first Locate gives a client size of 0 by 2.
            this.FormBorderStyle = FormBorderStyle.None;
            // Set the font
            this.Font = new System.Drawing.Font(
                    "Tahoma", 8.25F);
            // Locate
            this.Locate();
        }
        #endregion Constructors

        #region Public Properties

        /// <summary>
        /// Selected item
        /// </summary>
        internal TimeSearchPopupItem SelectedItem
        {
            // Null until the pointer rests on a row; Clear, OnMouseLeave and a Hit that misses
            // every row reset it to null.
            get { return this.selectedItem; }
        }
        /// <summary>
        /// Number of items
        /// </summary>
        internal int Count
        {
            get { return this.list.Count; }
        }

        /// <summary>
        /// Frame width
        /// </summary>
        internal int FrameWidth
        {
            get { return this.frameWidth; }
            set
            {
                // Negative widths and unchanged values are ignored; otherwise the form repaints
                // without invalidating child controls.
                if (value < 0 ||
                    this.frameWidth == value)
                    return;
                this.frameWidth = value;
                this.Invalidate(false);
            }
        }
        /// <summary>
        /// Frame color
        /// </summary>
        internal Color FrameColor
        {
            get { return this.frameColor; }
            set
            {
                if (this.frameColor == value)
                    return;
                this.frameColor = value;
                this.Invalidate(false);
            }
        }
        /// <summary>
        /// Selection color
        /// </summary>
        internal Color HilightColor
        {
            get { return this.hilightColor; }
            set
            {
                if (this.hilightColor == value)
                    return;
                this.hilightColor = value;
                this.Invalidate(false);
            }
        }
        /// <summary>
        /// Selection color
        /// </summary>
        internal Color SelectionColor
        {
            get { return this.selectionColor; }
            set
            {
                if (this.selectionColor == value)
                    return;
                this.selectionColor = value;
                this.Invalidate(false);
            }
        }

        /// <summary>
        /// Disable color
        /// </summary>
        internal Color DisableColor
        {
            get { return this.disableColor; }
            set
            {
                // The comparison reads through the property, which returns the same field, so
                // unchanged colours are skipped as in the other setters.
                if (this.DisableColor == value)
                    return;
                this.disableColor = value;
                this.Invalidate(false);
            }
        }

        /// <summary>
        /// Boundig rectangle
        /// </summary>
        internal Point Center
        {
            get { return this.center; }
            set
            {
                // Setting Center reruns Locate, which may move the stored point further when the
                // popup would run past the screen.
                if (this.center == value)
                    return;
                this.center = value;
                this.Locate();
            }
        }
        #endregion Public Properties

        #region Internal and Private Methods

        /// <summary>
        /// Add an item
        /// </summary>
        /// <param name="_item"></param>
        internal void Add(TimeSearchPopupItem _item)
        {
            // Every Add re-measures all items and repositions the form, so the size always fits
            // the current list.
            this.list.Add(_item);
            this.Locate();
        }

        /// <summary>
        /// Clear all items
        /// </summary>
        internal void Clear()
        {
            // The selection is dropped before the list is emptied, so SelectedItem never refers to
            // an item that is no longer shown.
            this.selectedItem = null;
            this.list.Clear();
            this.Locate();
        }

        /// <summary>
        /// Locate the form
        /// </summary>
        private void Locate()
        {
            // Client size is derived from the widest and tallest measured description across all
            // items.
            Size sz = Size.Empty;
            using(Graphics gr = this.CreateGraphics())
                foreach(TimeSearchPopupItem item in this.list)
                {
                    SizeF s = gr.MeasureString(item.description, this.Font);
                    Size i = new Size((int)s.Width, (int)s.Height);
                    if(sz.Width < i.Width)
                        sz.Width = i.Width;
                    if(sz.Height < i.Height)
                        sz.Height = i.Height;
                }
            // Width gets 50% padding. Each row is the tallest text plus 2 pixels, and 2 more
            // pixels are added overall. For example, 3 items with 13-pixel text give (13 + 2) * 3
            // + 2 = 47.
            sz.Width = (int)(sz.Width * 1.5);
            sz.Height = (sz.Height + 2) * list.Count + 2;
            this.ClientSize = sz;

            // Only the primary screen's working area is checked. Its Width and Height are compared
            // with the popup's far edge, and on overflow the stored center moves left or up by the
            // popup size. For example, X 1850 with width 120 on a 1920-wide area becomes 1730.
            Screen scr = Screen.PrimaryScreen;
            Rectangle sr = scr.WorkingArea;
            if (center.X + sz.Width > sr.Width)
                center.X -= sz.Width;
            if (center.Y + sz.Height > sr.Height)
                center.Y -= sz.Height;

            // The form's top-left corner is placed at Center, after any shift above. Because the
            // shift writes the backing field, the Center getter then returns the shifted point.
            this.DesktopLocation = new Point(
                Center.X,
                Center.Y);
            // Update forces the invalidated area to repaint immediately instead of waiting for the
            // message loop.
            Invalidate();
            Update();
        }

        /// <summary>
        /// Hit test for mouse
        /// </summary>
        private void Hit()
        {
            // An empty list would make the row-height division below divide by zero.
            if(this.list.Count == 0)
                return;
            // Rows start at y = 1 and use the same height and step as OnPaint, so the hit areas
            // match the drawn rows.
            Rectangle rec = new Rectangle(0, 1, ClientSize.Width, (ClientSize.Height - 2) / this.list.Count);
            // The selection is cleared first, so a pointer that lies outside every row leaves no
            // item selected. If several rows matched, the last one would win.
            selectedItem = null;
            for(int i = 0; i < this.list.Count; i++)
            {
                // The current screen cursor position is converted to client coordinates; the
                // event's own coordinates are not used.
                if(rec.Contains(PointToClient(Control.MousePosition)))
                    selectedItem = list[i] as TimeSearchPopupItem;
                rec.Y += ClientSize.Height / this.list.Count;
            }
            Invalidate();
            Update();
        }

        /// <summary>
        /// Set the enable / disable state of an item
        /// </summary>
        /// <param name="index"></param>
        /// <param name="enable"></param>
        public void SetEnableItem(int index, bool enable)
        {
            // Out-of-range indexes are ignored. No repaint is requested, so the new colour appears
            // on the next paint.
            if (index < 0 || index >= list.Count)
                return;

            (list[index] as TimeSearchPopupItem).isEnable = enable;
        }

        /// <summary>
        /// Get the enable property of the item
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public bool GetEnableItem(int index)
        {
            // Out-of-range indexes report the item as disabled.
            if (index < 0 || index >= list.Count)
                return false;

            return (list[index] as TimeSearchPopupItem).isEnable;
        }

        /// <summary>
        /// Compares each item's action as an integer and returns the first matching index, or -1
        /// when no item carries that action.
        /// </summary>
        public int GetIndexItemByAction(int action)
        {
            for (int i=0;i<list.Count;i++)
            {
                if ((int)(list[i] as TimeSearchPopupItem).action == action)
                    return i;
            }

            return -1;
        }

        #endregion Internal and Private Methods

        #region Overridden

        /// <summary>
        /// When mouse down
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseDown(System.Windows.Forms.MouseEventArgs e)
        {
            // Pressing the mouse selects the row under the pointer, the same way hovering does.
            this.Hit();
        }
        /// <summary>
        /// When mouse up
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseUp(System.Windows.Forms.MouseEventArgs e)
        {
            // Picked fires on every mouse-up, even when SelectedItem is null or the item is
            // disabled. Subscribers need to check SelectedItem and the item's isEnable themselves.
            if (Picked != null)
                Picked(this, EventArgs.Empty);
        }

        /// <summary>
        /// When lose focus
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLostFocus(System.EventArgs e)
        {
            // Losing focus only hides the form. The instance and its items stay alive, so they can
            // be shown again.
            this.Visible = false;
            base.OnLostFocus(e);
        }

        /// <summary>
        /// When mouse leave
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseLeave(System.EventArgs e)
        {
            // Removes the highlight when the pointer leaves the popup; Invalidate(false) repaints
            // it without the selected row.
            selectedItem = null;
            Invalidate(false);
        }

        /// <summary>
        /// When mouse move
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseMove(System.Windows.Forms.MouseEventArgs e)
        {
            // Hit is rerun on every move, so the highlight follows the pointer.
            Hit();
        }
        /// <summary>
        /// Paint background
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPaintBackground(System.Windows.Forms.PaintEventArgs e)
        {
        }
        /// <summary>
        /// When painting
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
        {
            // With no items there is nothing to draw, and the row height would divide by zero.
            if(this.list.Count == 0)
                return;

            // All drawing goes through the Canvas built from the paint arguments. An Empty canvas
            // stops painting, and drawing ends with canvas.Flush().
            Canvas canvas = new Canvas(e);
            if (canvas.Empty)
                return;

            Graphics gr = canvas.Graphics;

            // Bounding rectangle
            Rectangle rec = new Rectangle(this.ClientRectangle.Location, this.ClientRectangle.Size);
            // DrawRectangle covers Width + 1 by Height + 1 pixels, so shrinking the rectangle by
            // one keeps the frame inside the client area.
            rec.Width -= 1;
            rec.Height -= 1;
            // Draw background
            using(SolidBrush brush =
                      new SolidBrush(BackColor))
                gr.FillRectangle(brush, rec);

            // Draw frame
            using(Pen pen = new Pen(this.FrameColor, this.FrameWidth))
                gr.DrawRectangle(pen, rec);

            // Item format
            StringFormat fmt = new StringFormat();
            // Each item's text is centred both horizontally and vertically in its row.
            fmt.Alignment = StringAlignment.Center;
            fmt.LineAlignment = StringAlignment.Center;

            // Item locator
            Rectangle r = new Rectangle(0, 1, ClientSize.Width, (ClientSize.Height - 2) / list.Count);
            for(int i = 0; i < list.Count; i++)
            {
                // Item text
                string txt = (list[i] as TimeSearchPopupItem).description;
                // Item foreground
                Color color = this.ForeColor;
                // Draw back ground for selected item
                if(selectedItem == list[i] as TimeSearchPopupItem)
                {
                    // The selected row gets the highlight background, and its text switches to
                    // SelectionColor.
                    using(SolidBrush sb = new SolidBrush(this.HilightColor))
                        gr.FillRectangle(sb, r);
                    color = SelectionColor;
                }

                // This check comes after the selection branch, so a disabled item keeps the
                // highlight background but is drawn in DisableColor.
                if (!(list[i] as TimeSearchPopupItem).isEnable)
                    color = DisableColor;

                // Draw the item
                using (SolidBrush sb = new SolidBrush(color))
                    gr.DrawString(txt, Font, sb, r, fmt);

                // The step of ClientSize.Height / count is the same one Hit uses, so the painted
                // rows and the hit areas stay aligned.
                r.Y += ClientSize.Height / list.Count;
            }
            canvas.Flush();

        }

        #endregion Overridden
    }
    #endregion Class TimeSearchPopup

    #region Class TimeToolTip
    /// <summary>
    /// Plain holder of the tooltip text and its drawing objects: an 8-point font in the default
    /// control family, Info background and text brushes, and a 1-pixel black border pen.
    /// </summary>
    internal class TimeToolTip
    {
        public string Text;
        public Font Font = new Font(
            Control.DefaultFont.FontFamily, 8);
        public SolidBrush BackBrush = new SolidBrush(
            SystemColors.Info);
        public SolidBrush TextBrush = new SolidBrush(
            SystemColors.InfoText);
        public Pen BorderPen = new Pen(
            new SolidBrush(Color.Black), 1);
    }
    #endregion // Class TimeToolTip

    #region Class Channel
    /// <summary>
    /// Represents a channel
    /// </summary>
    internal class Channel : TimeFrameObject
    {
        #region Internal and Private Members

        // row of the channel
        private int row = -1;
         // name of the channel
        private string channelName = string.Empty;
        // flag whether the channel has audio data
        private bool hasAudioData = false;

        // audio select button (AudioOn)
        private ButtonToggleMulti buttonSelectAudio = new ButtonToggleMulti();
        
        /// <summary>
        /// The group of toggle buttons linked to the audio button through AddPanelButtons; it is
        /// replaced by InitToggleButtons.
        /// </summary>
        private ButtonToggleMulti[] toggleButtons = null;

        /// <summary>
        /// The owner whose cellMatrix and ButtonAudioEnabledMask this row reads and writes.
        /// </summary>
        private TimeSearch timeSearch = null;

        #endregion // Private Members

        #region Constructors
        /// <summary>
        /// Initializes a new instance of Channel
        /// </summary>
        public Channel(TimeSearch _timeSearch, int _row):
            this(_timeSearch, _row, RectangleF.Empty)
        {
        }

        /// <summary>
        /// Initializes a new instance of Channel
        /// </summary>
        /// <param name="_row"></param>
        /// <param name="_rec"></param>
        public Channel(TimeSearch _timeSearch, int _row, RectangleF _rec):
            base(_rec)
        {
            timeSearch = _timeSearch;
            // The row index selects this channel's cells in cellMatrix and its bit in
            // ButtonAudioEnabledMask.
            row = _row;
            // ButtonAudio
            buttonSelectAudio.AllowInactive = true;
            buttonSelectAudio.BackColor = System.Drawing.Color.Transparent;
            buttonSelectAudio.DragAndDrop = false;
            buttonSelectAudio.ForeColor = System.Drawing.Color.Transparent;
            buttonSelectAudio.Location = new System.Drawing.Point(0, 0);
            buttonSelectAudio.Name = "buttonSelectAudio";
            buttonSelectAudio.NotifyOnInactive = false;
            buttonSelectAudio.Size = new System.Drawing.Size(35, 37);
            buttonSelectAudio.TabIndex = 0;
            buttonSelectAudio.Tag = "0";
            buttonSelectAudio.TransparencyEnabled = false;
            buttonSelectAudio.TransparentPoint = new System.Drawing.Point(1, 1);
            buttonSelectAudio.UseAlphaChannel = false;
            // The button is created hidden at a fixed 35x37 size. Some other code has to make it
            // visible, and the Bounds setter only moves it.
            buttonSelectAudio.Visible = false;
            {
                // The four button states load their bitmaps from embedded resource names in
                // ResourcesInterface.Assembly.
                buttonSelectAudio.NormalImage = ResourceHelper.LoadBitmap(
                    ResourcesInterface.Assembly,
                    "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Time_Search.audio1.png");
                buttonSelectAudio.OverImage = ResourceHelper.LoadBitmap(
                    ResourcesInterface.Assembly,
                    "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Time_Search.audio2.png");
                buttonSelectAudio.PressedImage = ResourceHelper.LoadBitmap(
                    ResourcesInterface.Assembly,
                    "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Time_Search.audio3.png");
                buttonSelectAudio.DisabledImage = ResourceHelper.LoadBitmap(
                    ResourcesInterface.Assembly,
                    "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Time_Search.audio4.png");
            }
        }


        /// <summary>
        /// Removes any previously linked group before adding the new one, so repeated calls do not
        /// pile up links. The first call only adds.
        /// </summary>
        internal void InitToggleButtons(ButtonToggleMulti[] _buttons)
        {
            if (toggleButtons != null)
                buttonSelectAudio.RemovePanelButtons(toggleButtons);

            toggleButtons = _buttons;
            buttonSelectAudio.AddPanelButtons(_buttons);
        }

        #endregion // Constructors

        #region Public Properties
        internal ButtonToggleMulti ButtonAudioSelect
        {
            get { return buttonSelectAudio; }
        }

        /// <summary>
        /// Data availability flag
        /// </summary>
        internal bool HasAudioData
        {
            get { return hasAudioData; }
            set
            {
                if (hasAudioData == value)
                    return;
                hasAudioData = value;
            }
        }

        /// <summary>
        /// Row
        /// </summary>
        internal int Row
        {
            get { return row; }
        }
        /// <summary>
        /// Physical coordinates
        /// </summary>
        internal override System.Drawing.RectangleF Bounds
        {
            get
            {
                return base.Bounds;
            }
            set
            {
                // An unchanged rectangle skips the button repositioning below.
                if (base.Bounds == value)
                    return;
                base.Bounds = value;

                // Centres the audio button vertically in the row. For example, Top 10 and Height
                // 40 with a 37-pixel button give floor(10 + 20 - 18.5) = 11.
                Int32 offsetTop = (Int32)Math.Floor((value.Top + (value.Height / 2d)) -
                    (buttonSelectAudio.Height) / 2d);

                // Right-aligns the button 19 pixels in from the row's right edge. For example,
                // Right 500 with width 35 gives X = 500 - 3 - 35 - 16 = 446.
                this.buttonSelectAudio.Location = new System.Drawing.Point((Int32)(value.Right - 3 - (buttonSelectAudio.Width) - 16), offsetTop);
            }
        }

        #endregion // Public Properties

        #region Internal and Private Methods
        /// <summary>
        /// Returns true as soon as any cell in this row has a RecordType sharing at least one bit
        /// with recType, and false if no cell does. recType can be a mask of several bits.
        /// </summary>
        internal bool HasDataWithType(int recType)
        {
            for (int col = 0; col < timeSearch.NumberOfTimeIntervals; col++)
            {
                if ((timeSearch.cellMatrix[Row, col].RecordType & recType) != 0)
                    return true;
            }

            return false;
        }
        #endregion // Internal and Private Methods
        
        #region Internal and Private Properties
        
        internal override bool Selected
        {
            get
            {
                // if all cells in the row are selected, return true
                Int32 c = 0;
                // The row counts as selected only if every cell in it is. With zero intervals the
                // count is 0 and the getter returns true.
                for (Int32 i = 0; i < timeSearch.NumberOfTimeIntervals; i++)
                    if (timeSearch.cellMatrix[Row, i].Selected)
                        ++c;
                return c == timeSearch.NumberOfTimeIntervals;
            }
            set
            {
                // all cells in the row get new state
                for (Int32 i = 0; i < timeSearch.NumberOfTimeIntervals; i++)
                    timeSearch.cellMatrix[Row, i].Selected = value;

                // Selecting the row sets this row's bit in the owner's audio-enabled mask, and
                // deselecting clears it. A ulong shift uses only the low 6 bits of the count, so
                // rows beyond 63 would reuse lower bits.
                if (value == true)
                    timeSearch.ButtonAudioEnabledMask |= (ulong)1 << this.Row;
                else
                    timeSearch.ButtonAudioEnabledMask &= ~((ulong)1 << this.Row);
            }
        }

        internal string ChannelName
        {
            get { return channelName; }
            set { channelName = value; }
        }

        #endregion Internal and Private Properties
    }
    #endregion // Class Channel

    // Class TimeSlotSearch
    internal class TimeSlotSearch : TimeFrameObject
    {
        #region Public Memebers

        /// <summary>
        /// Column index into the second dimension of cellMatrix.
        /// </summary>
        public short Column = 0;

        #endregion Public Memebers

        #region Private Memebers

        private short numRows = 0;
        private TimeSearch timeSearch;

        #endregion Private Memebers
        
        #region Constructors
        /// <summary>
        /// Time Slot for Search
        /// </summary>
        public TimeSlotSearch(TimeSearch _timeSearch, int _numRows, int _col) : 
            this(_timeSearch, _numRows, _col, RectangleF.Empty)
        {
        }

        /// <summary>
        /// Time Slot for Search
        /// </summary>
        /// <param name="_rec"></param>
        public TimeSlotSearch(TimeSearch _timeSearch, int _numRows, int _col, RectangleF _rec) : 
            base(_rec)
        {
            timeSearch = _timeSearch;
            Column = (short)_col;
            // Goes through the property, so a negative count is ignored and numRows stays 0.
            NumberOfRows = (short)_numRows;
        }
        #endregion // Constructors
        #region Public Properties
        public int NumberOfRows
        {
            get { return numRows; }
            set
            {
                // Negative values are ignored. Accepted values are stored as short.
                if (value >= 0)
                    numRows = (short)value;
            }
        }
        #endregion Public Properties

        #region Internal and Private Properties
        internal override bool Selected
        {
            get
            {
                // if all rows in the column are selected, return true
                Int32 r = 0;
                // Uses this object's own NumberOfRows, not a count read from TimeSearch. With zero
                // rows the column reports itself as selected.
                for(Int32 i = 0; i < NumberOfRows; i++)
                    if(timeSearch.cellMatrix[i, Column].Selected)
                        ++r;
                return r == NumberOfRows;
            }
            // Unlike Channel, changing the column selection does not touch ButtonAudioEnabledMask.
            set
            {
                // all rows in the column get new state
                for (Int32 i = 0; i < NumberOfRows; i++)
                    timeSearch.cellMatrix[i, Column].Selected = value;
            }
        }

        #endregion Internal and Private Properties
    }

    // Class Cell
    internal class Cell : TimeFrameObject
    {
        #region Constructors

        // Constructors
        /// <summary>
        /// Search Cell
        /// </summary>
        internal Cell(int x, int y) : this(RectangleF.Empty, (short)x, (short)y)
        {
        }

        /// <summary>
        /// Internal Cell
        /// </summary>
        /// <param name="_rec"></param>'
        internal Cell(RectangleF rec, int x, int y) : this(rec, (short)x, (short)y)
        {
        }

        #endregion // Constructors
        #region Public Members

        /// <summary>
        /// Coordinates are stored as short. The int constructors and the X and Y setters cast to
        /// short, which truncates values outside the 16-bit range in the default unchecked context.
        /// </summary>
        protected short x = 0;
        protected short y = 0;

        #endregion Public Members

        #region Constructors

        /// <summary>
        /// Search Cell
        /// </summary>
        public Cell(short x, short y) : this(RectangleF.Empty, x, y)
        {
        }

        /// <summary>
        /// Search Cell
        /// </summary>
        /// <param name="_rec"></param>'
        internal Cell(RectangleF rec, short x, short y) : base(rec)
        {
            this.x = x;
            this.y = y;
        }

        #endregion // Constructors

        #region Public Properties

        #region TypedProperties
        // TypedProperties
        internal int X
        {
            get { return x; }
            set { x = (short)value; }
        }
        internal int Y
        {
            get { return y; }
            set { y = (short)value; }
        }

        #endregion // TypedProperties

        #endregion Public Properties

        public override string ToString()
        {
            // Formats as braces around the two values, for example {3, 7}.
            return "{" + x + ", " + y + "}";
        }
    }

    #region Class TopLeftSearch
    /// <summary>
    /// TopLeftCellSearch
    /// </summary>
    internal class TopLeftCellSearch : TimeFrameObject
    {
        // Attributes
        private int numRows = 0;
        /// <summary>
        /// Dimensions of the grid this corner object covers, set through the non-negative property
        /// setters in the constructor.
        /// </summary>
        private int numCols = 0;
        private TimeSearch timeSearch;

        #region Constructors
        /// <summary>
        /// TopLeft
        /// </summary>
        public TopLeftCellSearch(TimeSearch _timeSearch, int _numRows, int _numCols) : 
            this(_timeSearch, _numRows, _numCols, RectangleF.Empty)
        {
        }

        /// <summary>
        /// TopLeft
        /// </summary>
        /// <param name="_rec"></param>
        public TopLeftCellSearch(TimeSearch _timeSearch, int _numRows, int _numCols, RectangleF _rec) : 
            base(_rec)
        {
            timeSearch = _timeSearch;
            NumberOfRows = _numRows;
            NumberOfColumns = _numCols;
        }
        #endregion // Constructors
        #region Public Properties
        public int NumberOfRows
        {
            get { return numRows; }
            set
            {
                // Negative values are ignored, so the dimension keeps its previous value.
                if (value >= 0)
                    numRows = value;
            }
        }

        public int NumberOfColumns
        {
            get { return numCols; }
            set
            {
                if (value >= 0)
                    numCols = value;
            }
        }
        #endregion Public Properties
        #region Internal and Private Properties
        internal override bool Selected
        {
            // Returns false at the first unselected cell. An empty grid, with zero rows or
            // columns, reports true.
            get
            {
                // if all cells are selected, return true
                for(Int32 row = 0; row < NumberOfRows; row++)
                    for(Int32 col = 0; col < NumberOfColumns; col++)
                        if(!timeSearch.cellMatrix[row, col].Selected)
                            return false;
                return true;
            }
            set
            {
                // set to all cells
                for (Int32 row = 0; row < NumberOfRows; row++)
                {
                    for (Int32 col = 0; col < NumberOfColumns; col++)
                        timeSearch.cellMatrix[row, col].Selected = value;

                    // Selecting sets the bit of every covered row. Deselecting assigns 0 on each
                    // row pass, which clears the whole mask, including bits of rows beyond
                    // NumberOfRows. With zero rows the mask is left unchanged.
                    if (value == true)
                        timeSearch.ButtonAudioEnabledMask |= (ulong)1 << row;
                    else
                        timeSearch.ButtonAudioEnabledMask = 0; // should clear all ButtonSelectAudio
                }
            }
        }
        #endregion Internal and Private Properties
    }
    #endregion // Class TopLeftSearch

    #region Class PlaybackTracker
    /// <summary>
    /// Tracks the playback position
    /// </summary>
    internal class PlaybackTracker : TimeFrameObject
    {
        #region Private Members
        // Position
        private Int32 position = 0;
        // Ollder position
        private Int32 positionOld = 0;
        // Tracker
        private SolidBrush trackerBrush = new SolidBrush(
        Color.FromArgb(125, Color.OrangeRed));
        // Tracker width
        private Int32 trackerWidth = 3;
        #endregion // Private Members
        
        #region Constructors
        /// <summary>
        /// Tracker
        /// </summary>
        public PlaybackTracker(int _position) : this(_position, RectangleF.Empty)
        {
        }

        /// <summary>
        /// Tracker
        /// </summary>
        public PlaybackTracker(int _position, RectangleF rec) : base(rec)
        {
            // PositionOld starts equal to the initial position.
            position = _position;
            positionOld = position;
        }
        #endregion // Constructors
        
        #region Public Properties
        /// <summary>
        /// Gets/sets the position
        /// </summary>
        public int Position
        {
            get { return position; }
            set
            {
                // Assigning the current value does not overwrite PositionOld, so PositionOld
                // always holds the last different position. For example, 10 then 25 gives
                // PositionOld 10, and assigning 25 again keeps it at 10.
                if (position == value)
                    return;

                positionOld = position;
                position = value;
            }
        }
        /// <summary>
        /// Gets the older position
        /// </summary>
        public int PositionOld
        {
            get { return positionOld; }
        }

        /// <summary>
        /// Tracker brush
        /// </summary>
        public SolidBrush TrackerBrush
        {
            get { return trackerBrush; }
        }

        /// <summary>
        /// Tracker color
        /// </summary>
        public Color TrackerColor
        {
            get { return trackerBrush.Color; }
            // Builds a new brush with the new RGB but keeps the current alpha, which defaults to
            // 125.
            set { trackerBrush = new SolidBrush(Color.FromArgb(TrackerColorAlpha, value)); }
        }
        
        /// <summary>
        /// Color alpha
        /// </summary>
        public byte TrackerColorAlpha
        {
            get { return trackerBrush.Color.A; }
            // Builds a new brush with the new alpha but keeps the current RGB.
            set { trackerBrush = new SolidBrush(Color.FromArgb(value, trackerBrush.Color)); }
        }

        /// <summary>
        /// Width
        /// </summary>
        public int TrackerWidth
        {
            get { return trackerWidth; }
            // The width is stored without any range check.
            set { trackerWidth = value; }
        }
        #endregion // Public Properties
    }
    #endregion // Class PlaybackTracker

    #region Class BookMark
    /// <summary>
    /// A bookmark on the timeline: UTC time, channel mask, description and minute position, plus
    /// the brushes used to draw its marker.
    /// </summary>
    internal class BookMark : TimeFrameObject
    {
        #region Private Members

        // Date/Time (UTC)
        private DateTime dateTimeUTC = ENV_CONSTS.UTC_START_DATE;
        // Channel mask
        private ulong channelMask;
        // Description
        private string description;
        // Horisontal position (in minutes)
        private int position;
        // Marker width
        private int width = 5;
         
        // BookMark brush
        private SolidBrush innerBrush = new SolidBrush(
            Color.FromArgb(125, Color.DarkGreen));
        // BookMark border brush
        private SolidBrush borderBrush = new SolidBrush(
            Color.FromArgb(125, Color.Black));

        // Border width
        private int borderWidth = 2;

        #endregion // Private Members

        #region Constructor
        /// <summary>
        /// BookMark
        /// </summary>
        public BookMark(DateTime _dateTimeUTC,  ulong _channelMask, string _description, int _position, int _borderWidth) : 
            this( _dateTimeUTC,  _channelMask,  _description, _position,  _borderWidth, RectangleF.Empty)
        {
        }

        /// <summary>
        /// BookMark
        /// </summary>
        /// <param name="rec"></param>
        public BookMark(DateTime _dateTimeUTC, ulong _channelMask, string _description, int _position, int _borderWidth, RectangleF _rec) : 
            base(_rec)
        {
            dateTimeUTC = _dateTimeUTC;
            channelMask = _channelMask;
            description = _description;
            position = _position;
            // The border width can only be set here; BorderWidth has no setter. The marker width
            // stays fixed at 5.
            borderWidth = _borderWidth;
        }
        #endregion // Constructors

        #region Public Properties
        /// <summary>
        /// Position
        /// </summary>
        public DateTime DateTimeUTC
        {
            get { return dateTimeUTC; }
        }

        /// <summary>
        /// Position
        /// </summary>
        public ulong ChannelMask
        {
            get { return channelMask; }
        }
        
        /// <summary>
        /// Description
        /// </summary>
        public string Description
        {
            get { return description; }
            set { description = value; }
        }
        
        /// <summary>
        /// Position
        /// </summary>
        public int Position
        {
            get { return position; }
            set
            {
                // Assigning an unchanged value does nothing.
                if (position == value)
                    return;

                position = value;
            }
        }
        
        /// <summary>
        /// Border width
        /// </summary>
        public int BorderWidth
        {
            get { return borderWidth; }
        }

        /// <summary>
        /// Margermarker width
        /// </summary>
        public int Width
        {
            get { return width; }
        }

        /// <summary>
        /// BookMark brush
        /// </summary>
        internal SolidBrush InnerBrush
        {
            get { return innerBrush; }
        }

        /// <summary>
        /// Inner color
        /// </summary>
        public Color InnerColor
        {
            get { return innerBrush.Color; }
            // Replaces the inner brush with the new RGB while keeping its alpha, which defaults to
            // 125.
            set { innerBrush = new SolidBrush(Color.FromArgb(InnerColorAlpha, value)); }
        }

        /// <summary>
        /// Color alpha
        /// </summary>
        public byte InnerColorAlpha
        {
            get { return innerBrush.Color.A; }
            // Replaces the inner brush with the new alpha while keeping its RGB.
            set { innerBrush = new SolidBrush(Color.FromArgb(value, innerBrush.Color)); }
        }

        /// <summary>
        /// BookMark border brush
        /// </summary>
        internal SolidBrush BorderBrush
        {
            get { return borderBrush; }
        }

        /// <summary>
        /// Border color
        /// </summary>
        public Color BorderColor
        {
            get { return borderBrush.Color; }
            // Replaces the border brush with the new RGB while keeping its alpha.
            set { borderBrush = new SolidBrush(Color.FromArgb(BorderColorAlpha, value)); }
        }

        /// <summary>
        /// Color alpha
        /// </summary>
        public byte BorderColorAlpha
        {
            get { return borderBrush.Color.A; }
            // Replaces the border brush with the new alpha while keeping its RGB.
            set { borderBrush = new SolidBrush(Color.FromArgb(value, borderBrush.Color)); }
        }
        #endregion // Public Properties
    }
    #endregion // Class BookMark

}
