/*
 * Draws one day of recordings as a grid of channel rows by minute columns. Mouse clicks and popup
 * choices become tracker moves, selections, zoom changes and TimeSearchChanged events. The host
 * calls UpdateTimeSearch to size the grid, SetScreenAttributes to name and enable rows, and
 * SetChannelRecordIntervals to fill cells from UTC-second intervals. Those seconds are turned into
 * columns counted from CurrentDate's midnight in the shared TimeZone. Painting reads the cell
 * matrix, the visible span of the zoom level and the first row from the scroll bar. Trackers,
 * bookmarks and the marked span are all kept as column positions, and calls from other threads are
 * posted back through BeginInvoke.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

using CSEnvironment;
using CPPWrapper;
using GraphicControls.Controls.Buttons;
using GraphicControls.Controls.Misc;
using GraphicControls.Controls.PELBETRO_Specific.Parent;
using GraphicControls.Controls.PELBETRO_Specific.Globalization_Interface;

namespace GraphicControls.Controls.PELBETRO_Specific.Search.Time_Search
{
    /// <summary>
    /// The search timeline: one row per channel, one column per minute of CurrentDate
    /// (s_NumberOfTimeIntervals columns), shown at one of the ZOOM_RATIO levels. A global tracker
    /// marks the playback minute of all channels; with GlobalTracker off, each channel row has its
    /// own tracker. Positions are minutes from the start of CurrentDate in TimeZone; the
    /// ...InUTCSeconds members give the same point as seconds since ENV_CONSTS.UTC_START_DATE.
    /// </summary>
    [ToolboxItem(false)]
    public class TimeSearch : ParentUserControl, GlobalizationInterface
    {
        #region Static Members

        /// <summary>
        /// Number of one-minute intervals in a day, the columns of the grid.
        /// </summary>
        internal static int s_NumberOfTimeIntervals = COMPONENT_CONSTUNTS.c_NumTimeIntervals;

        /// <summary>
        /// "Local" time zone shared by the timeline and its event arguments.
        /// </summary>
        internal static TimeZoneExtended timeZone = new TimeZoneExtended();

        /// <summary>
        /// The global tracker's position (in minutes) after a reset: the start of the day.
        /// </summary>
        public static int PlaybackTrackerGlobalPositionDefault = 0;

        /// <summary>
        /// Sets the size of every per-channel array below; these arrays are allocated once and
        /// outlive UpdateTimeSearch. Channel masks are ulong, one bit per row, which also fits 64.
        /// </summary>
        private const int c_MaxChannels = 64;

        /// <summary>
        /// Individual tracker positions after a reset: one per channel, each at the start of the day.
        /// </summary>
        public static int[] PlaybackTrackerIndividualAllPositionsDefault
        {
            // Returns a new zeroed array on each call, so a caller may change it without affecting
            // later resets.
            get { return new int[c_MaxChannels]; }
        }

        #endregion Static Members

        #region Events

        /// <summary>
        /// Raised synchronously on whichever thread calls RaiseTimeSearchChanged; with no
        /// subscriber, nothing happens.
        /// </summary>
        public event TimeSearchChangedEventHandler TimeSearchChanged;

        #endregion Events

        #region Private Members

        private CultureInfo currentUICulture = CultureInfo.CurrentUICulture;

        // Grid
        internal Cell[,] cellMatrix;
        /// <summary>
        /// Rebuilt by UpdateTimeSearch with numberOfChannels entries; per-row names and views also
        /// live in the 64-entry arrays below, so they survive a rebuild.
        /// </summary>
        private Channel[] channels;
        private TimeSlotSearch[] timeSlots;
        private TopLeftCellSearch topLeftCell;
        /// <summary>
        /// Clamped to 0..c_MaxChannels by UpdateTimeSearch; it bounds every row loop and every mask
        /// built from rows.
        /// </summary>
        private int numberOfChannels = 0;
        /// <summary>
        /// Rows drawn at once; any rows beyond it are reached with rowScrollBar.
        /// </summary>
        private int displayChannelsNumber = 8;
        // Scrolls the rows when there are more than displayChannelsNumber; its value is the first row drawn.
        private VScrollBar rowScrollBar = new VScrollBar();
        /// <summary>
        /// Indexed by screen number and filled by SetScreenAttributes. channelEnabled is reset for
        /// the current rows on every rebuild; names and views are kept.
        /// </summary>
        private string[] channelNames = new string[c_MaxChannels];
        private bool[] channelEnabled = new bool[c_MaxChannels];
        private int[] channelViews = new int[c_MaxChannels];

        // Zoom
        private ZOOM_ATTR[] zoomAttr = new ZOOM_ATTR[(int)ZOOM_RATIO.COUNT];
        /// <summary>
        /// Index into zoomAttr; ChangeZoom keeps it within X1..COUNT-1.
        /// </summary>
        private ZOOM_RATIO zoomRatio = ZOOM_RATIO.X1;

        // Trackers
        private PlaybackTracker globalPlaybackTracker = new PlaybackTracker(PlaybackTrackerGlobalPositionDefault);
        /// <summary>
        /// One tracker per possible channel, all created in the constructor, so any index below
        /// c_MaxChannels is valid even beyond numberOfChannels.
        /// </summary>
        private PlaybackTracker[] individualPlaybackTrackers = new PlaybackTracker[c_MaxChannels];
        /// <summary>
        /// Chooses which trackers a grid click moves and which trackers are drawn.
        /// </summary>
        private bool globalTracker = true;

        // Bookmarks
        private ArrayList bookMarks = new ArrayList();
        private bool enableBookmark = true;
        private bool reActiveBookmark = false;

        // Selection (mark start / mark end)
        private int markStart = -1;
        /// <summary>
        /// -1 means unset. DoAction keeps markEnd either -1 or no earlier than markStart, and a
        /// change of date clears both.
        /// </summary>
        private int markEnd = -1;
        private bool canSelectChannels = true;

        // Data
        private DateTime currentDate = DateTime.Today;
        private RECORD_TYPE recordTypeFilter = RECORD_TYPE.ALL;
        /// <summary>
        /// Only stored here; SetChannelRecordIntervals clears it when data arrive.
        /// </summary>
        private bool isWaitingForUpdateTI = false;

        // Panorama
        private bool usedPanorama = false;
        private int panoramaChannel = 0;

        // Audio
        internal ulong ButtonAudioEnabledMask = 0;
        /// <summary>
        /// One bit per row. UpdateAudioFeatureAfterChangeScreenAttributes clears the bits of rows
        /// without audio.
        /// </summary>
        private ulong selectedAudioChannelsMask = 0;
        private bool buttonAudioEnabled = true;
        private int audioPlayingChannel = -1;

        // Appearance
        private string timeFormat = string.Empty;
        private Color columnSeparatorColor = Color.LightGray;
        private Color columnWithTimeSeparatorColor = Color.Gray;
        private Color foreHiColor = Color.DarkBlue;
        private Color gridBackColor = Color.White;
        private Color rowPenColor = Color.LightGray;
        private Color hotTrackColor = Color.FromArgb(125, 255, 0, 0);
        private Color selectedColor = Color.FromArgb(125, 135, 206, 235);
        private int channelLabelWidth = 90;
        private int headerHeight = 18;

        // Popup
        private TimeSearchPopup popup;
        /// <summary>
        /// Minute under the last right-click; used when a picked item carries no position of its
        /// own.
        /// </summary>
        private int popupPosition = -1;

        #endregion Private Members

        #region Constructors

        public TimeSearch()
        {
            this.SetStyle(ControlStyles.UserPaint |
                ControlStyles.ResizeRedraw |
                ControlStyles.AllPaintingInWmPaint |
                ControlStyles.DoubleBuffer, true);

            // Must run before UpdateTimeSearch, whose Invalidate leads to OnPaint reading the zoom
            // span.
            InitZoomAttributes();
            for (int i = 0; i < c_MaxChannels; i++)
            {
                // All 64 trackers exist from the start, whatever the row count; channelViews
                // starts as the identity mapping.
                individualPlaybackTrackers[i] = new PlaybackTracker(PlaybackTrackerGlobalPositionDefault);
                channelNames[i] = "Channel " + (i + 1).ToString();
                channelViews[i] = i;
            }
            rowScrollBar.Dock = DockStyle.Right;
            // Painting takes the first row from the scroll bar's Value, so a redraw is all a
            // scroll needs.
            rowScrollBar.Scroll += delegate { Invalidate(); };
            Controls.Add(rowScrollBar);
            // Builds the first grid with as many rows as are drawn at once, that is eight.
            UpdateTimeSearch(displayChannelsNumber);
        }

        /// <summary>
        /// X1 shows the whole day, X3 a third of it (8 h), X15 a fifteenth (96 min).
        /// </summary>
        private void InitZoomAttributes()
        {
            // For each level, the divider shrinks the visible span and displays sets how many time
            // marks OnPaint spreads over it. With a 1440-minute day the spans are 1440, 480 and 96
            // minutes, and the mark step (span / displays) is 60, 30 and 6 minutes.
            int[] divider = { 1, 3, 15 };
            TIME_UNIT[] unit = { TIME_UNIT.HOUR, TIME_UNIT.MIN, TIME_UNIT.MIN };
            int[] displays = { 24, 16, 16 };
            // The three arrays have three entries each, so ZOOM_RATIO.COUNT must not exceed three.
            for (int i = 0; i < (int)ZOOM_RATIO.COUNT; i++)
            {
                // Written through the array element: Zoom hands out copies, so changes to a local
                // ZOOM_ATTR never reach this table.
                zoomAttr[i].NumberOfIntervals = COMPONENT_CONSTUNTS.c_NumTimeIntervals / divider[i];
                zoomAttr[i].Duration = TimeSpan.FromMinutes(zoomAttr[i].NumberOfIntervals);
                zoomAttr[i].TotalUnits = zoomAttr[i].NumberOfIntervals;
                // Every level starts at the beginning of the day; SetStartInterval moves it later.
                zoomAttr[i].StartInterval = 0;
                zoomAttr[i].IntervalUnit = unit[i];
                zoomAttr[i].NumberOfTimeDisplays = displays[i];
                zoomAttr[i].IntervalsToMerge = 1;
            }
        }

        #endregion Constructors

        #region GlobalizationInterface

        public CultureInfo CurrentUICulture
        {
            get { return currentUICulture; }
            set
            {
                currentUICulture = value;
                ApplyCurrentUICulture();
            }
        }

        public void ApplyCurrentUICulture()
        {
            // The culture is read only while painting the time marks, so a redraw is enough to
            // apply it.
            Invalidate();
        }

        #endregion GlobalizationInterface

        #region Grid

        /// <summary>
        /// Number of time intervals (columns) of the day.
        /// </summary>
        internal int NumberOfTimeIntervals
        {
            get { return s_NumberOfTimeIntervals; }
        }

        /// <summary>
        /// Number of channel rows.
        /// </summary>
        public int NumberOfChannels
        {
            get { return numberOfChannels; }
        }

        /// <summary>
        /// Number of rows drawn at a time.
        /// </summary>
        public int DisplayChannelsNumber
        {
            get { return displayChannelsNumber; }
            set
            {
                // Zero or a negative value is ignored and the previous count stays.
                if (value <= 0)
                    return;
                displayChannelsNumber = value;
                // The scroll bar's visibility and range depend on how many rows fit.
                LayRowScrollBar();
                Invalidate();
            }
        }

        /// <summary>
        /// Rebuilds the grid for _numberOfChannels rows; record data and selection are cleared,
        /// tracker positions are kept.
        /// </summary>
        public void UpdateTimeSearch(int _numberOfChannels)
        {
            // Clamped to 0..64; for example, 70 gives 64 rows.
            if (_numberOfChannels < 0)
                _numberOfChannels = 0;
            if (_numberOfChannels > c_MaxChannels)
                _numberOfChannels = c_MaxChannels;
            numberOfChannels = _numberOfChannels;

            // New cells for every row, so the old record data are dropped with the old matrix.
            cellMatrix = new Cell[numberOfChannels, s_NumberOfTimeIntervals];
            for (int row = 0; row < numberOfChannels; row++)
                for (int col = 0; col < s_NumberOfTimeIntervals; col++)
                    cellMatrix[row, col] = new Cell(col, row);

            channels = new Channel[numberOfChannels];
            for (int row = 0; row < numberOfChannels; row++)
            {
                // Every rebuilt row starts disabled, so SetScreenAttributes must be called after
                // this to enable rows. Names come from channelNames, which the rebuild keeps.
                channelEnabled[row] = false;
                channels[row] = new Channel(this, row);
                channels[row].ChannelName = channelNames[row];
            }

            timeSlots = new TimeSlotSearch[s_NumberOfTimeIntervals];
            for (int col = 0; col < s_NumberOfTimeIntervals; col++)
                timeSlots[col] = new TimeSlotSearch(this, numberOfChannels, col);

            topLeftCell = new TopLeftCellSearch(this, numberOfChannels, s_NumberOfTimeIntervals);
            // Audio button bits are reset along with the rows.
            ButtonAudioEnabledMask = 0;
            LayRowScrollBar();
            Invalidate();
        }

        /// <summary>
        /// Shows the scroll bar only when there are more rows than are drawn at a time, each row
        /// within its reach.
        /// </summary>
        private void LayRowScrollBar()
        {
            // Example: 16 rows with 8 drawn shows the bar with Maximum 15 and LargeChange 8. The
            // user can then scroll Value from 0 to 8, so rows 8..15 can form the visible page.
            int shown = Math.Max(1, displayChannelsNumber);
            rowScrollBar.Visible = numberOfChannels > shown;
            // Maximum is set before Value, so the clamped Value below is always in range.
            rowScrollBar.Maximum = Math.Max(0, numberOfChannels - 1);
            rowScrollBar.LargeChange = shown;
            // Limits the first drawn row so the last page stays full. With 5 rows and 8 drawn the
            // bound is negative, and Value becomes 0.
            rowScrollBar.Value = Math.Max(0, Math.Min(rowScrollBar.Value, numberOfChannels - shown));
        }

        /// <summary>
        /// Names the row of screen _screenNumber and marks whether it may be used.
        /// </summary>
        public void SetScreenAttributes(int _screenNumber, bool _enable, int _viewNumber)
        {
            // The default name is 1-based on the view number: view 3 gives "Channel 4".
            SetScreenAttributes(_screenNumber, _enable, _viewNumber, "Channel " + (_viewNumber + 1).ToString());
        }

        public void SetScreenAttributes(int _screenNumber, bool _enable, int _viewNumber, string _channelName)
        {
            // Screens outside 0..63 are ignored. A screen beyond the current rows still stores its
            // name and view for a later rebuild.
            if (_screenNumber < 0 || _screenNumber >= c_MaxChannels)
                return;
            channelEnabled[_screenNumber] = _enable;
            channelViews[_screenNumber] = _viewNumber;
            channelNames[_screenNumber] = _channelName;
            if (channels != null && _screenNumber < channels.Length)
                channels[_screenNumber].ChannelName = _channelName;
            // A disabled row also loses its selection, so it drops out of SelectedChannelsMask.
            if (!_enable && channels != null && _screenNumber < channels.Length)
                channels[_screenNumber].Selected = false;
        }

        /// <summary>
        /// Enables the audio button of each enabled row that has audio data, disables the others.
        /// </summary>
        public void UpdateAudioFeatureAfterChangeScreenAttributes()
        {
            for (int row = 0; row < numberOfChannels; row++)
            {
                // A disabled row counts as having no audio, even if its cells hold audio.
                bool hasAudio = channelEnabled[row] && channels[row].HasDataWithType((int)RECORD_TYPE.AUDIO);
                channels[row].HasAudioData = hasAudio;
                // Only clears bits: a row that gains audio is not selected for audio here.
                if (!hasAudio)
                    selectedAudioChannelsMask &= ~((ulong)1 << row);
            }
            Invalidate();
        }

        #endregion Grid

        #region Record data

        /// <summary>
        /// Fills the rows from the recorder's time intervals of CurrentDate: begin and end are UTC
        /// seconds, type is a RECORD_TYPE. Intervals outside the day are clipped.
        /// </summary>
        public void SetChannelRecordIntervals(CSAllDayInterval _intervals)
        {
            // Channels whose bit is clear in channel_mask, or whose entry is null, keep their
            // current cells.
            if (_intervals == null || _intervals.di == null)
                return;
            // Read once per call, because DayStartInUTCSeconds converts the time zone on every
            // access.
            double dayStart = DayStartInUTCSeconds;
            for (int ch = 0; ch < _intervals.di.Length && ch < numberOfChannels; ch++)
            {
                if ((_intervals.channel_mask & ((ulong)1 << ch)) == 0 || _intervals.di[ch] == null)
                    continue;
                // Cleared before filling, so an update replaces the channel's data rather than
                // adding to it. A null ti list leaves the row empty.
                SetChannelRecordIntervalNone(ch);
                if (_intervals.di[ch].ti == null)
                    continue;
                foreach (CSTimeInterval ti in _intervals.di[ch].ti)
                {
                    // A partial minute counts as a whole column: begin 90 s and end 150 s after
                    // midnight give floor(1.5) = 1 and ceiling(2.5) = 3, which marks columns 1 and
                    // 2.
                    int begin = (int)Math.Floor((ti.begin - dayStart) / 60);
                    int end = (int)Math.Ceiling((ti.end - dayStart) / 60);
                    // Clipped to the day. An interval that ends before midnight, or starts after
                    // the last column, gives an empty loop.
                    if (begin < 0)
                        begin = 0;
                    if (end > s_NumberOfTimeIntervals)
                        end = s_NumberOfTimeIntervals;
                    for (int col = begin; col < end; col++)
                        cellMatrix[ch, col].RecordType |= ti.type & (int)RECORD_TYPE.ALL;
                }
            }
            // Audio buttons are then refreshed from the new data. The host gets UPDATE_VIEW with
            // the global tracker as both ends and the mask of rows that have any data.
            isWaitingForUpdateTI = false;
            UpdateAudioFeatureAfterChangeScreenAttributes();
            RaiseTimeSearchChanged(new TimeSearchChangedEventArgs(TIME_SEARCH_ACTION.TIME_SEARCH_ACTION_UPDATE_VIEW,
                globalPlaybackTracker.Position, globalPlaybackTracker.Position, currentDate, IsRecordedData()));
        }

        private void SetChannelRecordIntervalNone(int _channel)
        {
            // Sets every column of the row to EMPTY; this does not trigger a redraw.
            for (int col = 0; col < s_NumberOfTimeIntervals; col++)
                cellMatrix[_channel, col].RecordType = (int)RECORD_TYPE.EMPTY;
        }

        /// <summary>
        /// Clears the record data of every row.
        /// </summary>
        public void SetAllChannelRecordIntervalNone()
        {
            for (int row = 0; row < numberOfChannels; row++)
                SetChannelRecordIntervalNone(row);
            Invalidate();
        }

        /// <summary>
        /// Mask of the channels that have any recorded data on CurrentDate.
        /// </summary>
        public ulong IsRecordedData()
        {
            // Counts every row, selected or not.
            return SelectedChannelsMaskWithDataType((int)RECORD_TYPE.ALL, false);
        }

        /// <summary>
        /// Mask of the selected channels that have data of one of the types in _recordType.
        /// </summary>
        public ulong SelectedChannelsMaskWithDataType(int _recordType)
        {
            return SelectedChannelsMaskWithDataType(_recordType, true);
        }

        private ulong SelectedChannelsMaskWithDataType(int _recordType, bool _selectedOnly)
        {
            // Bit n stands for row n; rows at or beyond numberOfChannels never set a bit.
            ulong mask = 0;
            for (int row = 0; row < numberOfChannels; row++)
            {
                if (_selectedOnly && !channels[row].Selected)
                    continue;
                if (channels[row].HasDataWithType(_recordType))
                    mask |= (ulong)1 << row;
            }
            return mask;
        }

        /// <summary>
        /// Set while a refresh of the record intervals is awaited from the recorder.
        /// </summary>
        public bool IsWaitingForUpdateTI
        {
            get { return isWaitingForUpdateTI; }
            set { isWaitingForUpdateTI = value; }
        }

        /// <summary>
        /// Event types shown in the grid (the index search's band); continuous recording is
        /// always shown.
        /// </summary>
        public RECORD_TYPE RecordTypeFilter
        {
            get { return recordTypeFilter; }
            set
            {
                // OnPaint ORs CONTINUOUS into this filter, so the filter only hides event bits.
                recordTypeFilter = value;
                Invalidate();
            }
        }

        #endregion Record data

        #region Selection

        /// <summary>
        /// A bit per channel row whose whole day is selected.
        /// </summary>
        public ulong SelectedChannelsMask
        {
            get
            {
                // Bit n stands for row n; nothing is set above numberOfChannels.
                ulong mask = 0;
                for (int row = 0; row < numberOfChannels; row++)
                    if (channels[row].Selected)
                        mask |= (ulong)1 << row;
                return mask;
            }
            set
            {
                // Bits for rows that don't exist are ignored. Unlike mouse clicks, this setter is
                // not blocked by SetCanSelectChannels.
                for (int row = 0; row < numberOfChannels; row++)
                    channels[row].Selected = (value & ((ulong)1 << row)) != 0;
                Invalidate();
            }
        }

        /// <summary>
        /// A bit per enabled channel row.
        /// </summary>
        public ulong SearchVisibleChannelsMask
        {
            get
            {
                // Built from the enabled flags, not from the selection.
                ulong mask = 0;
                for (int row = 0; row < numberOfChannels; row++)
                    if (channelEnabled[row])
                        mask |= (ulong)1 << row;
                return mask;
            }
        }

        /// <summary>
        /// Whether clicks on the channel names change the selection.
        /// </summary>
        public void SetCanSelectChannels(bool _canSelect)
        {
            // Checked only in OnMouseDown.
            canSelectChannels = _canSelect;
        }

        #endregion Selection

        #region Date and time zone

        public DateTime CurrentDate
        {
            get { return currentDate; }
            set
            {
                // Only the date counts; a different time on the same day keeps the data, marks and
                // bookmarks as they are.
                if (currentDate == value.Date)
                    return;
                currentDate = value.Date;
                // On a new day, record data and the marked span are cleared and bookmark columns
                // are recomputed against the new midnight. Trackers keep their minute positions.
                SetAllChannelRecordIntervalNone();
                markStart = markEnd = -1;
                UpdateBookMarkPositions();
            }
        }

        public TimeZoneExtended TimeZone
        {
            get { return timeZone; }
            set
            {
                // The field is static, so this changes the zone for every TimeSearch instance.
                // Bookmark columns are recomputed; cells filled earlier stay as they were.
                timeZone = value;
                UpdateBookMarkPositions();
                Invalidate();
            }
        }

        /// <summary>
        /// Format of the times drawn above the grid; empty draws "HH:mm".
        /// </summary>
        public string TimeFormat
        {
            get { return timeFormat; }
            set
            {
                // Null is stored as empty.
                timeFormat = value == null ? string.Empty : value;
                Invalidate();
            }
        }

        /// <summary>
        /// The start of CurrentDate in TimeZone, as seconds since UTC_START_DATE.
        /// </summary>
        private double DayStartInUTCSeconds
        {
            // Midnight of CurrentDate is taken as a time in TimeZone, converted to UTC and
            // measured in seconds from UTC_START_DATE.
            get { return timeZone.ToUniversalTime(currentDate).Subtract(ENV_CONSTS.UTC_START_DATE).TotalSeconds; }
        }

        private double PositionToUTCSeconds(int _position)
        {
            // Example: column 90 is DayStart + 5400 s.
            return DayStartInUTCSeconds + _position * 60;
        }

        private int UTCSecondsToPosition(double _utcSeconds)
        {
            // Floors, then clamps: DayStart + 5459 s gives 90. Times on other days are pinned to
            // column 0 or to the last column.
            int position = (int)Math.Floor((_utcSeconds - DayStartInUTCSeconds) / 60);
            if (position < 0)
                position = 0;
            if (position >= s_NumberOfTimeIntervals)
                position = s_NumberOfTimeIntervals - 1;
            return position;
        }

        #endregion Date and time zone

        #region Trackers

        /// <summary>
        /// True: one tracker for all channels. False: one tracker per channel row.
        /// </summary>
        public bool GlobalTracker
        {
            get { return globalTracker; }
            set
            {
                // An unchanged value does nothing; no event is raised in either case.
                if (globalTracker == value)
                    return;
                globalTracker = value;
                Invalidate();
            }
        }

        /// <summary>
        /// The global tracker, in minutes from the start of CurrentDate.
        /// </summary>
        public int PlaybackTrackerGlobalPosition
        {
            get { return globalPlaybackTracker.Position; }
            set
            {
                // Out-of-range values are ignored rather than clamped. A valid value scrolls the
                // zoomed span when the position is outside it.
                if (value < 0 || value >= s_NumberOfTimeIntervals)
                    return;
                globalPlaybackTracker.Position = value;
                KeepInView(value);
                Invalidate();
            }
        }

        /// <summary>
        /// Setting it from another thread (the engine's frame callback) moves the tracker on the
        /// control's thread.
        /// </summary>
        public double PlaybackTrackerGlobalPositionInUTCSeconds
        {
            get { return PositionToUTCSeconds(globalPlaybackTracker.Position); }
            set
            {
                // Off the control's thread, the request is queued with tracker -1 (the global
                // tracker), and the setter returns before the tracker moves.
                if (InvokeRequired)
                {
                    BeginInvoke(new ThreadTimeSearchEventDelegate(SetTimeSearch), new object[] { this,
                        new ThreadTimeSearchEventArgs(TIME_SEARCH_ACTION.SET_POSITION, -1, value) });
                    return;
                }
                // Converted with clamping, so any UTC time lands within the day.
                PlaybackTrackerGlobalPosition = UTCSecondsToPosition(value);
            }
        }

        /// <summary>
        /// Carries out a request made on another thread.
        /// </summary>
        private void SetTimeSearch(object sender, ThreadTimeSearchEventArgs e)
        {
            // Only SET_POSITION is handled. A tracker of -1 means the global tracker; any other
            // value is a channel. This runs on the control's thread, so the setters it calls apply
            // directly.
            if (e.action != TIME_SEARCH_ACTION.SET_POSITION)
                return;
            if (e.tracker < 0)
                PlaybackTrackerGlobalPositionInUTCSeconds = e.positionInUTCSeconds;
            else
                SetPlaybackTrackerIndividualPositionInUTCSeconds(e.tracker, e.positionInUTCSeconds);
        }

        public double GetPlaybackTrackerIndividualPositionInUTCSeconds(int _channel)
        {
            // Channels outside 0..63 fall back to the global tracker.
            if (_channel < 0 || _channel >= c_MaxChannels)
                return PlaybackTrackerGlobalPositionInUTCSeconds;
            return PositionToUTCSeconds(individualPlaybackTrackers[_channel].Position);
        }

        public void SetPlaybackTrackerIndividualPositionInUTCSeconds(int _channel, double _utcSeconds)
        {
            if (_channel < 0 || _channel >= c_MaxChannels)
                return;
            if (InvokeRequired)
            {
                BeginInvoke(new ThreadTimeSearchEventDelegate(SetTimeSearch), new object[] { this,
                    new ThreadTimeSearchEventArgs(TIME_SEARCH_ACTION.SET_POSITION, _channel, _utcSeconds) });
                return;
            }
            // Unlike the global tracker, an individual tracker does not scroll the zoomed span.
            individualPlaybackTrackers[_channel].Position = UTCSecondsToPosition(_utcSeconds);
            Invalidate();
        }

        public int[] GetPlaybackTrackerIndividualAllPositions()
        {
            // Returns a copy of all 64 positions, whatever the row count.
            int[] positions = new int[c_MaxChannels];
            for (int i = 0; i < c_MaxChannels; i++)
                positions[i] = individualPlaybackTrackers[i].Position;
            return positions;
        }

        public void SetPlaybackTrackerIndividualAllPositions(int[] _positions)
        {
            if (_positions == null)
                return;
            // A shorter array sets only its first entries; the values are stored without range
            // checks.
            for (int i = 0; i < c_MaxChannels && i < _positions.Length; i++)
                individualPlaybackTrackers[i].Position = _positions[i];
            Invalidate();
        }

        /// <summary>
        /// Reports the global tracker's position (TRACKER_POSITION_CHANGED) for the selected
        /// channels with data.
        /// </summary>
        public void GenerateOnTrackerChangedEvent()
        {
            // Reports only channels that are both selected and have data.
            RaiseTimeSearchChanged(new TimeSearchChangedEventArgs(TIME_SEARCH_ACTION.TRACKER_POSITION_CHANGED,
                globalPlaybackTracker.Position, globalPlaybackTracker.Position, currentDate,
                SelectedChannelsMask & IsRecordedData()));
        }

        /// <summary>
        /// Reports the tracker of one channel row.
        /// </summary>
        public void GenerateOnTrackerChangedEvent(int _channel)
        {
            if (_channel < 0 || _channel >= c_MaxChannels)
                return;
            // In global mode, the row's event carries the global position; the mask holds only
            // this row's bit.
            int position = globalTracker ? globalPlaybackTracker.Position : individualPlaybackTrackers[_channel].Position;
            RaiseTimeSearchChanged(new TimeSearchChangedEventArgs(TIME_SEARCH_ACTION.TRACKER_POSITION_CHANGED,
                position, position, currentDate, (ulong)1 << _channel, _channel));
        }

        /// <summary>
        /// Puts trackers, selection, zoom and data back to their start values.
        /// </summary>
        public void ResetDefaultState()
        {
            // Set directly, so the span is not scrolled; zoom goes back to X1, whose span is
            // always the whole day.
            globalPlaybackTracker.Position = PlaybackTrackerGlobalPositionDefault;
            SetPlaybackTrackerIndividualAllPositions(PlaybackTrackerIndividualAllPositionsDefault);
            SelectedChannelsMask = 0;
            selectedAudioChannelsMask = 0;
            markStart = markEnd = -1;
            // Only the level changes; the other levels keep their start intervals.
            zoomRatio = ZOOM_RATIO.X1;
            // Runs last, so its Invalidate repaints after all the resets. Bookmarks, row enable
            // flags and the tracker mode are left unchanged.
            SetAllChannelRecordIntervalNone();
        }

        #endregion Trackers

        #region Zoom

        private ZOOM_ATTR Zoom
        {
            // Returns a copy, so writing to its fields does not change zoomAttr.
            get { return zoomAttr[(int)zoomRatio]; }
        }

        /// <summary>
        /// Goes one zoom level in (ZOOM_IN) or out (ZOOM_OUT) and centres the visible span on
        /// _position, keeping it inside the day.
        /// </summary>
        private void ChangeZoom(ZOOM_RATIO _ratio, int _position)
        {
            // Stepping past either end is ignored: zooming out from X1, or in from the last level,
            // leaves the view unchanged.
            if (_ratio < ZOOM_RATIO.X1 || _ratio >= ZOOM_RATIO.COUNT)
                return;
            zoomRatio = _ratio;
            // Centres the span. At X3 (480 minutes) centred on minute 600, the start is 360 and
            // the view shows 360..839. Centred on minute 10, the start of -230 is clamped to 0.
            int start = _position - zoomAttr[(int)zoomRatio].NumberOfIntervals / 2;
            SetStartInterval(start);
            Invalidate();
        }

        private void SetStartInterval(int _start)
        {
            // The last start that still fits the span inside the day: 1440 - 480 = 960 at X3, and
            // 0 at X1.
            int max = s_NumberOfTimeIntervals - zoomAttr[(int)zoomRatio].NumberOfIntervals;
            if (_start > max)
                _start = max;
            if (_start < 0)
                _start = 0;
            zoomAttr[(int)zoomRatio].StartInterval = _start;
        }

        /// <summary>
        /// Moves the visible span so that _position shows.
        /// </summary>
        private void KeepInView(int _position)
        {
            ZOOM_ATTR z = Zoom;
            // Scrolls only when the position is outside the span, and then centres it.
            if (_position < z.StartInterval || _position >= z.StartInterval + z.NumberOfIntervals)
                SetStartInterval(_position - z.NumberOfIntervals / 2);
        }

        /// <summary>
        /// Zooms in to the last level, centred on _position (minutes).
        /// </summary>
        public void ZoomInToMax(int _position)
        {
            // COUNT - 1 is the closest zoom level.
            ChangeZoom(ZOOM_RATIO.COUNT - 1, _position);
        }

        #endregion Zoom

        #region Geometry

        /// <summary>
        /// The strip at the top that the parent's controls starting at the time line's top edge
        /// (the search panel's playback buttons and speed slider) lie over: the time marks and
        /// the rows begin below it.
        /// </summary>
        private int TopBand
        {
            get
            {
                // Recomputed on every paint and hit test from sibling controls, in the parent's
                // coordinates. Visible siblings that overlap this control and whose top is within
                // c_Header of its top push the band down to their bottom edge. For example, a
                // sibling 30 px tall at the same top gives a 30 px band.
                int band = 0;
                if (Parent != null)
                    foreach (Control c in Parent.Controls)
                        if (c != this && c.Visible && c.Bounds.IntersectsWith(Bounds) && c.Top <= Top + COMPONENT_CONSTUNTS.c_Header)
                            band = Math.Max(band, c.Bottom - Top);
                return band;
            }
        }

        private Rectangle GridRectangle
        {
            get
            {
                // The time marks are drawn in the headerHeight strip between the band and the
                // grid.
                int top = TopBand + headerHeight;
                // The width leaves out the labels, the right margin and the scroll bar when it
                // shows, using the same condition as LayRowScrollBar. Both sizes stay at least 1,
                // so PositionFromX never divides by zero.
                return new Rectangle(channelLabelWidth, top,
                    Math.Max(1, ClientSize.Width - channelLabelWidth - COMPONENT_CONSTUNTS.c_RightMargin - (numberOfChannels > displayChannelsNumber ? rowScrollBar.Width : 0)),
                    Math.Max(1, ClientSize.Height - top - COMPONENT_CONSTUNTS.c_Footer));
            }
        }

        private float RowHeight
        {
            get
            {
                // Rows fill the grid height: 400 px with 8 drawn but only 5 channels gives 80 px
                // rows.
                int rows = Math.Max(1, Math.Min(displayChannelsNumber, Math.Max(1, numberOfChannels)));
                return (float)GridRectangle.Height / rows;
            }
        }

        /// <summary>
        /// The minute under x, or -1 left of the grid.
        /// </summary>
        private int PositionFromX(int _x)
        {
            Rectangle grid = GridRectangle;
            if (_x < grid.Left)
                return -1;
            ZOOM_ATTR z = Zoom;
            // Scales the pixel offset to columns in 64-bit arithmetic. With the grid at x = 90 and
            // 720 px wide at X1 (1440), x = 450 gives 360 × 1440 / 720 = 720, which is noon.
            int position = z.StartInterval + (int)((long)(_x - grid.Left) * z.NumberOfIntervals / grid.Width);
            // Clamps x beyond the grid's right edge to the last visible column.
            if (position >= z.StartInterval + z.NumberOfIntervals)
                position = z.StartInterval + z.NumberOfIntervals - 1;
            return position;
        }

        private float XFromPosition(int _position)
        {
            Rectangle grid = GridRectangle;
            ZOOM_ATTR z = Zoom;
            // Returns the left edge of the column; positions outside the span map outside the
            // grid.
            return grid.Left + (float)(_position - z.StartInterval) * grid.Width / z.NumberOfIntervals;
        }

        /// <summary>
        /// The channel row under y, or -1 above the grid or below the last row.
        /// </summary>
        private int RowFromY(int _y)
        {
            Rectangle grid = GridRectangle;
            if (_y < grid.Top)
                return -1;
            // Adds the scroll offset: with Value 8, the third drawn row is row 10.
            int row = (int)((_y - grid.Top) / RowHeight);
            return row < displayChannelsNumber && rowScrollBar.Value + row < numberOfChannels ? rowScrollBar.Value + row : -1;
        }

        #endregion Geometry

        #region Mouse

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            int position = PositionFromX(e.X);
            int row = RowFromY(e.Y);

            if (e.Button == MouseButtons.Right)
            {
                // The right button opens the popup at the clicked minute, or at the global tracker
                // when the click is on the labels.
                ShowPopup(position < 0 ? globalPlaybackTracker.Position : position);
                return;
            }
            if (e.Button != MouseButtons.Left)
                return;

            if (position < 0)
            {
                // Channel names: toggle the row; the top-left corner toggles all rows.
                if (!canSelectChannels)
                    return;
                if (row >= 0)
                    channels[row].Selected = !channels[row].Selected;
                else if (e.Y < GridRectangle.Top)
                    topLeftCell.Selected = !topLeftCell.Selected;
                Invalidate();
                return;
            }

            // Clicks in the header or below the rows always move the global tracker, even when
            // individual trackers are on.
            if (globalTracker || row < 0)
            {
                // Set directly without KeepInView, since the clicked minute is already in view.
                globalPlaybackTracker.Position = position;
                Invalidate();
                GenerateOnTrackerChangedEvent();
            }
            else
            {
                individualPlaybackTrackers[row].Position = position;
                Invalidate();
                GenerateOnTrackerChangedEvent(row);
            }
        }

        #endregion Mouse

        #region Popup

        private void ShowPopup(int _position)
        {
            popupPosition = _position;
            // Created once and reused. Items are rebuilt on each show, so their positions and
            // enabled states are current.
            if (popup == null)
            {
                popup = new TimeSearchPopup();
                popup.Picked += new EventHandler(popup_Picked);
            }
            popup.Clear();
            popup.Add(new TimeSearchPopupItem(TIME_SEARCH_ACTION.ZOOM_IN, "Zoom In", _position));
            popup.Add(new TimeSearchPopupItem(TIME_SEARCH_ACTION.ZOOM_OUT, "Zoom Out", _position));
            popup.Add(new TimeSearchPopupItem(TIME_SEARCH_ACTION.BOOKMARK, "Bookmark", _position));
            popup.Add(new TimeSearchPopupItem(TIME_SEARCH_ACTION.MARK_START, "Mark Start", _position));
            popup.Add(new TimeSearchPopupItem(TIME_SEARCH_ACTION.MARK_END, "Mark End", _position));
            popup.Add(new TimeSearchPopupItem(TIME_SEARCH_ACTION.CLEAR_SELECTION, "Clear Selection", _position));
            popup.Add(new TimeSearchPopupItem(TIME_SEARCH_ACTION.EXPORT_SELECTION, "Export Selection", _position));
            popup.SetEnableItem(popup.GetIndexItemByAction((int)TIME_SEARCH_ACTION.ZOOM_IN), zoomRatio < ZOOM_RATIO.COUNT - 1);
            popup.SetEnableItem(popup.GetIndexItemByAction((int)TIME_SEARCH_ACTION.ZOOM_OUT), zoomRatio > ZOOM_RATIO.X1);
            // Bookmarking needs the global tracker.
            popup.SetEnableItem(popup.GetIndexItemByAction((int)TIME_SEARCH_ACTION.BOOKMARK), enableBookmark && globalTracker);
            // Export needs both marks set, with markEnd no earlier than markStart.
            popup.SetEnableItem(popup.GetIndexItemByAction((int)TIME_SEARCH_ACTION.EXPORT_SELECTION), markStart >= 0 && markEnd >= markStart);
            popup.Center = Control.MousePosition;
            popup.Show();
        }

        private void popup_Picked(object sender, EventArgs e)
        {
            TimeSearchPopupItem item = popup.SelectedItem;
            popup.Visible = false;
            if (item == null || !item.isEnable)
                return;
            // Disabled items do nothing; an item with a negative position takes the right-clicked
            // minute.
            DoAction(item.action, item.position < 0 ? popupPosition : item.position);
        }

        /// <summary>
        /// Carries out a popup action at _position (minutes).
        /// </summary>
        private void DoAction(TIME_SEARCH_ACTION _action, int _position)
        {
            switch (_action)
            {
                case TIME_SEARCH_ACTION.ZOOM_IN:
                    // ChangeZoom ignores levels past either end.
                    ChangeZoom(zoomRatio + 1, _position);
                    break;
                case TIME_SEARCH_ACTION.ZOOM_OUT:
                    ChangeZoom(zoomRatio - 1, _position);
                    break;
                case TIME_SEARCH_ACTION.BOOKMARK:
                    RaiseTimeSearchChanged(new TimeSearchChangedEventArgs(TIME_SEARCH_ACTION.BOOKMARK,
                        _position, _position, currentDate, SelectedChannelsMask));
                    break;
                case TIME_SEARCH_ACTION.MARK_START:
                    markStart = _position;
                    // A start after the existing end clears the end.
                    if (markEnd < markStart)
                        markEnd = -1;
                    Invalidate();
                    break;
                case TIME_SEARCH_ACTION.MARK_END:
                    markEnd = _position;
                    // With no start, or a start after the end, the span shrinks to one minute: a
                    // start of 100 followed by an end of 80 gives 80..80.
                    if (markStart < 0 || markStart > markEnd)
                        markStart = markEnd;
                    Invalidate();
                    break;
                case TIME_SEARCH_ACTION.CLEAR_SELECTION:
                    markStart = markEnd = -1;
                    Invalidate();
                    break;
                case TIME_SEARCH_ACTION.EXPORT_SELECTION:
                    RaiseTimeSearchChanged(new TimeSearchChangedEventArgs(TIME_SEARCH_ACTION.EXPORT_SELECTION,
                        markStart, markEnd + 1, currentDate, SelectedChannelsMask & IsRecordedData()));
                    break;
            }
        }

        #endregion Popup

        #region Bookmarks

        public bool EnableBookmark
        {
            get { return enableBookmark; }
            set { enableBookmark = value; }
        }

        /// <summary>
        /// Set when a bookmark of another date must be activated once that date's data arrive.
        /// </summary>
        public bool ReActiveBookmark
        {
            get { return reActiveBookmark; }
            set { reActiveBookmark = value; }
        }

        private BookMark FindBookMark(BookMarkListViewItem _item)
        {
            // A bookmark is identified by its UTC time and channel mask together; the description
            // does not count.
            foreach (BookMark bm in bookMarks)
                if (bm.DateTimeUTC == _item.DateTimeUTC && bm.ChannelMask == _item.ChannelMask)
                    return bm;
            return null;
        }

        public void AddBookMark(BookMarkListViewItem _item)
        {
            // Null items and duplicates are ignored.
            if (_item == null || FindBookMark(_item) != null)
                return;
            // The column is computed against the current date and zone, and pinned to the first or
            // last column when the bookmark falls on another day.
            bookMarks.Add(new BookMark(_item.DateTimeUTC, _item.ChannelMask, _item.Description,
                UTCSecondsToPosition(_item.DateTimeInUTCSeconds), 2));
            Invalidate();
        }

        public void RemoveBookMark(BookMarkListViewItem _item)
        {
            if (_item == null)
                return;
            BookMark bm = FindBookMark(_item);
            if (bm != null)
                bookMarks.Remove(bm);
            // Redraws whether or not a bookmark was found.
            Invalidate();
        }

        public void RemoveBookMarkAll()
        {
            bookMarks.Clear();
            Invalidate();
        }

        public void UpdateBookMark(BookMarkListViewItem _item)
        {
            if (_item == null)
                return;
            BookMark bm = FindBookMark(_item);
            if (bm != null)
                bm.Description = _item.Description;
            Invalidate();
        }

        private void UpdateBookMarkPositions()
        {
            // Recomputed from each stored UTC time, with no redraw of its own; the callers
            // invalidate.
            foreach (BookMark bm in bookMarks)
                bm.Position = UTCSecondsToPosition(bm.DateTimeUTC.Subtract(ENV_CONSTS.UTC_START_DATE).TotalSeconds);
        }

        /// <summary>
        /// Moves the global tracker to the bookmark, selects its channels and reports the position.
        /// </summary>
        public void ActivateBookMark(BookMarkListViewItem _item)
        {
            if (_item == null)
                return;
            // Clears the pending flag before moving the tracker.
            reActiveBookmark = false;
            SelectedChannelsMask = _item.ChannelMask;
            // Goes through the UTC setter, so off the control's thread the move is queued.
            PlaybackTrackerGlobalPositionInUTCSeconds = _item.DateTimeInUTCSeconds;
            GenerateOnTrackerChangedEvent();
        }

        /// <summary>
        /// Asks the host to open the bookmark form for the tracker's position.
        /// </summary>
        public void GenerateBookMarkInfo()
        {
            // Uses whichever channels are selected, with or without data.
            RaiseTimeSearchChanged(new TimeSearchChangedEventArgs(TIME_SEARCH_ACTION.BOOKMARK,
                globalPlaybackTracker.Position, globalPlaybackTracker.Position, currentDate, SelectedChannelsMask));
        }

        #endregion Bookmarks

        #region Panorama and audio

        public bool UsedPanorama
        {
            get { return usedPanorama; }
            set { usedPanorama = value; }
        }

        public int PanoramaChannel
        {
            get { return panoramaChannel; }
            set { panoramaChannel = value; }
        }

        public ulong SelectedAudioChannelsMask
        {
            get { return selectedAudioChannelsMask; }
            set
            {
                selectedAudioChannelsMask = value;
                Invalidate();
            }
        }

        public bool ButtonAudioEnabled
        {
            get { return buttonAudioEnabled; }
            set { buttonAudioEnabled = value; }
        }

        public int AudioPlayingChannel
        {
            get { return audioPlayingChannel; }
            set { audioPlayingChannel = value; }
        }

        /// <summary>
        /// The first channel whose audio is selected, or -1.
        /// </summary>
        public int AudioSelect
        {
            get
            {
                // The lowest set bit wins: mask 0b1100 gives 2.
                for (int ch = 0; ch < c_MaxChannels; ch++)
                    if ((selectedAudioChannelsMask & ((ulong)1 << ch)) != 0)
                        return ch;
                return -1;
            }
        }

        #endregion Panorama and audio

        #region Appearance

        public Color ColumnSeparatorColor { get { return columnSeparatorColor; } set { columnSeparatorColor = value; Invalidate(); } }
        public Color ColumnWithTimeSeparatorColor { get { return columnWithTimeSeparatorColor; } set { columnWithTimeSeparatorColor = value; Invalidate(); } }
        public Color ForeHiColor { get { return foreHiColor; } set { foreHiColor = value; Invalidate(); } }
        public Color GridBackColor { get { return gridBackColor; } set { gridBackColor = value; Invalidate(); } }
        public Color RowPenColor { get { return rowPenColor; } set { rowPenColor = value; Invalidate(); } }

        public Color HotTrackColor
        {
            get { return hotTrackColor; }
            // Keeps the current alpha; any alpha in value is replaced. With alpha 125, setting
            // Green gives (125, 0, 128, 0).
            set { hotTrackColor = Color.FromArgb(HotTrackColorAlpha, value); Invalidate(); }
        }

        public byte HotTrackColorAlpha
        {
            get { return hotTrackColor.A; }
            // Changes the alpha only; the RGB part is kept.
            set { hotTrackColor = Color.FromArgb(value, hotTrackColor); Invalidate(); }
        }

        public Color SelectedColor
        {
            get { return selectedColor; }
            set { selectedColor = Color.FromArgb(SelectedColorAlpha, value); Invalidate(); }
        }

        public byte SelectedColorAlpha
        {
            get { return selectedColor.A; }
            set { selectedColor = Color.FromArgb(value, selectedColor); Invalidate(); }
        }

        #endregion Appearance

        #region Painting

        private static Color RecordColor(int _recordType)
        {
            // Priority when bits combine: sensor first, then motion, then pre-alarm. Any other
            // non-empty type is drawn blue.
            if ((_recordType & (int)RECORD_TYPE.SENSOR) != 0)
                return Color.Red;
            if ((_recordType & (int)RECORD_TYPE.MOTION) != 0)
                return Color.Orange;
            if ((_recordType & (int)RECORD_TYPE.PREALARM) != 0)
                return Color.Yellow;
            return Color.SteelBlue;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics gr = e.Graphics;
            Rectangle grid = GridRectangle;
            ZOOM_ATTR z = Zoom;
            float rowHeight = RowHeight;
            // The number of rows actually drawn; with no channels, the row loops don't run.
            int rows = Math.Min(numberOfChannels, Math.Max(1, displayChannelsNumber));

            using (SolidBrush back = new SolidBrush(gridBackColor))
                gr.FillRectangle(back, grid);

            // Record data: runs of equal type per row are drawn as one block.
            int shown = (int)recordTypeFilter | (int)RECORD_TYPE.CONTINUOUS;
            // Rows start at the scroll bar's Value.
            for (int row = rowScrollBar.Value; row < rowScrollBar.Value + rows; row++)
            {
                float top = grid.Top + (row - rowScrollBar.Value) * rowHeight;
                int col = z.StartInterval;
                int last = z.StartInterval + z.NumberOfIntervals;
                while (col < last)
                {
                    // Masked with the filter, so a cell holding only hidden events counts as EMPTY
                    // and joins the neighbouring empty cells.
                    int type = cellMatrix[row, col].RecordType & shown;
                    int run = col + 1;
                    // Extends the run while the filtered type stays the same. For example, columns
                    // 10..14 that are all CONTINUOUS make one block from XFromPosition(10) to
                    // XFromPosition(15).
                    while (run < last && (cellMatrix[row, run].RecordType & shown) == type)
                        run++;
                    if (type != (int)RECORD_TYPE.EMPTY)
                        using (SolidBrush b = new SolidBrush(RecordColor(type)))
                            gr.FillRectangle(b, XFromPosition(col), top + 2, XFromPosition(run) - XFromPosition(col), rowHeight - 4);
                    col = run;
                }
                // Selected rows get a tint over their label only.
                if (channels[row].Selected)
                    using (SolidBrush b = new SolidBrush(selectedColor))
                        gr.FillRectangle(b, 0, top, channelLabelWidth, rowHeight);
                // The names of disabled rows are drawn grey.
                using (SolidBrush b = new SolidBrush(channelEnabled[row] ? ForeColor : Color.Gray))
                    gr.DrawString(channels[row].ChannelName, Font, b, 2, top + 2);
                using (Pen p = new Pen(rowPenColor))
                    gr.DrawLine(p, 0, top + rowHeight, grid.Right, top + rowHeight);
            }

            // Time marks above the grid.
            int step = Math.Max(1, z.NumberOfIntervals / z.NumberOfTimeDisplays);
            using (Pen sep = new Pen(columnWithTimeSeparatorColor))
            using (SolidBrush text = new SolidBrush(foreHiColor))
            {
                // A mark whose text would run into the one before it keeps its line only.
                float free = 0;
                // The inclusive bound also draws a line at the span's right edge. At X1 the step
                // is 1440 / 24 = 60, so there is a mark every hour.
                for (int pos = z.StartInterval; pos <= z.StartInterval + z.NumberOfIntervals; pos += step)
                {
                    float x = XFromPosition(pos);
                    gr.DrawLine(sep, x, grid.Top - 4, x, grid.Bottom);
                    // Each label is midnight of CurrentDate plus the column's minutes, formatted
                    // in the control's culture.
                    string mark = currentDate.AddMinutes(pos).ToString(timeFormat.Length > 0 ? timeFormat : "HH:mm", currentUICulture);
                    if (x < free)
                        continue;
                    gr.DrawString(mark, Font, text, x, grid.Top - headerHeight);
                    free = x + gr.MeasureString(mark, Font).Width;
                }
            }

            // Marked span.
            if (markStart >= 0)
                using (SolidBrush b = new SolidBrush(hotTrackColor))
                    gr.FillRectangle(b, XFromPosition(markStart), grid.Top,
                        XFromPosition((markEnd >= markStart ? markEnd : markStart) + 1) - XFromPosition(markStart), grid.Height);

            // Bookmarks.
            foreach (BookMark bm in bookMarks)
            {
                // Each bookmark is a bar of its own width centred on its column, drawn over the
                // record data and the marked span.
                float x = XFromPosition(bm.Position);
                gr.FillRectangle(bm.InnerBrush, x - bm.Width / 2f, grid.Top, bm.Width, grid.Height);
            }

            // Trackers.
            if (globalTracker)
            {
                // Drawn last so it sits on top, starting at the left edge of its column.
                gr.FillRectangle(globalPlaybackTracker.TrackerBrush, XFromPosition(globalPlaybackTracker.Position),
                    grid.Top, globalPlaybackTracker.TrackerWidth, grid.Height);
            }
            else
            {
                // Each drawn row shows the tracker with its own row index, limited to the row's
                // height.
                for (int row = rowScrollBar.Value; row < rowScrollBar.Value + rows; row++)
                    gr.FillRectangle(individualPlaybackTrackers[row].TrackerBrush, XFromPosition(individualPlaybackTrackers[row].Position),
                        grid.Top + (row - rowScrollBar.Value) * rowHeight, individualPlaybackTrackers[row].TrackerWidth, rowHeight);
            }
        }

        #endregion Painting

        #region Events raising

        private void RaiseTimeSearchChanged(TimeSearchChangedEventArgs e)
        {
            // Handlers run on the calling thread before this method returns.
            if (TimeSearchChanged != null)
                TimeSearchChanged(this, e);
        }

        #endregion Events raising

        protected override void Dispose(bool disposing)
        {
            // The popup exists only if it has been shown at least once.
            if (disposing && popup != null)
                popup.Dispose();
            base.Dispose(disposing);
        }
    }
}
