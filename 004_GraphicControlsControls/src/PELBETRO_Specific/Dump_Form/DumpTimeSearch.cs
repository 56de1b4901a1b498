/*
 * Lets the user pick a playback point for one channel within a begin-to-end time range, and sends
 * stop, play-forward and play-backward commands, reporting both through the
 * OnDumpTimeSearchChangedEventHandler event. The trackbar runs from 0 to 600, and each value maps
 * linearly to a DateTime between beginDate and endDate, which is kept in playbackTrackerPosition.
 * Init must set the range before the channel, because setting Channel recomputes the position from
 * the trackbar and raises a tracker event. While the user scrolls, a 50 ms timer raises one
 * tracker event once the thumb has stayed still for 100 ms, and releasing the key or mouse raises
 * another at once. While a key or mouse button is held on the trackbar, updates through
 * PlaybackTrackerPositionInUTCSeconds are ignored.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using GraphicControls.Controls.Misc;
using GraphicControls.Controls.PELBETRO_Specific.Parent;
using GraphicControls.Utils;
using GraphicControls.Controls.Buttons;
using CSEnvironment;
using Resources;

namespace GraphicControls.Controls.PELBETRO_Specific.Dump_Form
{
    /// <summary>
    /// Hidden from the toolbox; the nested Designer keeps the two runtime position properties out
    /// of the designer's property list.
    /// </summary>
    [ToolboxItem(false)]
    [Designer(typeof(DumpTimeSearch.Designer))]
    public class DumpTimeSearch : ParentUserControl
    {
        /// <summary>
        /// Backing delegate for the event, invoked directly; both raising methods return early
        /// while it is null.
        /// </summary>
        private DumpTimeSearchChangedEventHandler onDumpTimeSearchChangedEventHandler;
        public event DumpTimeSearchChangedEventHandler OnDumpTimeSearchChangedEventHandler
        {
            // Synchronized accessors lock on the instance, so concurrent subscribe and unsubscribe
            // calls cannot lose a handler from the combined delegate.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add { onDumpTimeSearchChangedEventHandler += value; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove { onDumpTimeSearchChangedEventHandler -= value; }
        }

        /// <summary>
        /// Set by button clicks and the State setter and copied into every raised event; the
        /// Channel setter checks it to decide whether to send a stop first.
        /// </summary>
        private DUMP_TIME_SEARCH_STATE state = DUMP_TIME_SEARCH_STATE.STOPPED;
        /// <summary>
        /// -1 means no channel; the Channel setter accepts only 0 to 64, and
        /// ResetTrackerToDefaultValue writes -1 back directly.
        /// </summary>
        private int channel = -1;
        // current tracker position
        private DateTime playbackTrackerPosition = ENV_CONSTS.UTC_START_DATE;
        // start date
        private DateTime beginDate = ENV_CONSTS.UTC_START_DATE;
        // end date
        private DateTime endDate = ENV_CONSTS.UTC_START_DATE;

        /// <summary>
        /// Quiet time in ms the thumb must stay still after a scroll before a tracker event is
        /// raised; with the 50 ms timer interval this is two ticks.
        /// </summary>
        private static int draggingHoverTimeout = 100;
        /// <summary>
        /// Static, so assigning TimeZone on any instance changes it for every DumpTimeSearch.
        /// </summary>
        internal static TimeZoneExtended timeZone = new TimeZoneExtended();	// "local" time zone shared by all objects

        private System.Windows.Forms.Timer timerDraggingCheck = new System.Windows.Forms.Timer();
        /// <summary>
        /// riseDraggingHoverEvent marks a pending delayed event, and draggingHoverTimeCnt adds up
        /// the ms since the last scroll; StartMeasureTime and StopMeasureTime reset both.
        /// </summary>
        private bool riseDraggingHoverEvent;
        private int draggingHoverTimeCnt;

        /// <summary>
        /// True from a key or mouse press on the trackbar until release or mouse leave; while set,
        /// the UTC-seconds setter ignores outside updates, so they cannot move the thumb while the
        /// user holds it.
        /// </summary>
        private bool keyOrMousePressed = false;

        private GraphicControls.Controls.Buttons.Button buttonStop;
        private GraphicControls.Controls.Buttons.Button buttonPlayBW;
        private GraphicControls.Controls.Buttons.Button buttonPlayFW;
        private System.Windows.Forms.TrackBar trackBarTimeSearch;
        private System.Windows.Forms.Label labelPercent;
        private System.ComponentModel.Container components = null;

        public DumpTimeSearch()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
            // create a timer  tick every 50 ms
            // use to detect when tracker dragging settles
            timerDraggingCheck.Stop();
            // Each tick adds this interval to draggingHoverTimeCnt, so the count measures elapsed
            // time in steps of 50 ms.
            timerDraggingCheck.Interval = 50;	// in ms
            timerDraggingCheck.Tick += new EventHandler(timerDraggingCheck_OnTick);
            // The label overlaps the right end of the trackbar (the trackbar spans x 96 to 346 and
            // the label starts at 338), so it is raised to stay visible.
            labelPercent.BringToFront();
            playbackTrackerPosition = beginDate;
            // Images loaded from the resources assembly replace the NormalImage set by
            // InitializeComponent; each button gets normal, over, pressed and disabled images.
            buttonStop.NormalImage = ResourceHelper.LoadBitmap(ResourcesInterface.Assembly, "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Playback.stop1.jpg");
            buttonStop.OverImage = ResourceHelper.LoadBitmap(ResourcesInterface.Assembly, "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Playback.stop2.jpg");
            buttonStop.PressedImage = ResourceHelper.LoadBitmap(ResourcesInterface.Assembly, "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Playback.stop3.jpg");
            buttonStop.DisabledImage = ResourceHelper.LoadBitmap(ResourcesInterface.Assembly, "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Playback.stop4.jpg");

            buttonPlayFW.NormalImage = ResourceHelper.LoadBitmap(ResourcesInterface.Assembly, "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Playback.forward1.jpg");
            buttonPlayFW.OverImage = ResourceHelper.LoadBitmap(ResourcesInterface.Assembly, "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Playback.forward2.jpg");
            buttonPlayFW.PressedImage = ResourceHelper.LoadBitmap(ResourcesInterface.Assembly, "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Playback.forward3.jpg");
            buttonPlayFW.DisabledImage = ResourceHelper.LoadBitmap(ResourcesInterface.Assembly, "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Playback.forward4.jpg");

            buttonPlayBW.NormalImage = ResourceHelper.LoadBitmap(ResourcesInterface.Assembly, "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Playback.back1.jpg");
            buttonPlayBW.OverImage = ResourceHelper.LoadBitmap(ResourcesInterface.Assembly, "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Playback.back2.jpg");
            buttonPlayBW.PressedImage = ResourceHelper.LoadBitmap(ResourcesInterface.Assembly, "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Playback.back3.jpg");
            buttonPlayBW.DisabledImage = ResourceHelper.LoadBitmap(ResourcesInterface.Assembly, "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Playback.back4.jpg");
        }

        /// <summary>
        /// Sets the channel and the time range to search in
        /// </summary>
        /// <param name="_channel"></param>
        /// <param name="_beginDate"></param>
        /// <param name="_endDate"></param>	
        public void Init(int _channel, DateTime _beginDate, DateTime _endDate)
        {
            // The range must be stored before Channel is set, because the Channel setter maps the
            // current trackbar value onto this range and raises a tracker event with the result.
            beginDate = _beginDate;
            endDate = _endDate;
            Channel = _channel;
        }

        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(DumpTimeSearch));
            this.trackBarTimeSearch = new System.Windows.Forms.TrackBar();
            this.buttonStop = new GraphicControls.Controls.Buttons.Button();
            this.buttonPlayBW = new GraphicControls.Controls.Buttons.Button();
            this.buttonPlayFW = new GraphicControls.Controls.Buttons.Button();
            this.labelPercent = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarTimeSearch)).BeginInit();
            this.SuspendLayout();
            // 
            // trackBarTimeSearch
            // 
            this.trackBarTimeSearch.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
            this.trackBarTimeSearch.Location = new System.Drawing.Point(96, 0);
            this.trackBarTimeSearch.Maximum = 600;
            this.trackBarTimeSearch.Name = "trackBarTimeSearch";
            this.trackBarTimeSearch.Size = new System.Drawing.Size(250, 45);
            this.trackBarTimeSearch.TabIndex = 118;
            this.trackBarTimeSearch.TickFrequency = 30;
            this.trackBarTimeSearch.KeyUp += new System.Windows.Forms.KeyEventHandler(this.trackBarTimeSearch_KeyUp);
            this.trackBarTimeSearch.KeyDown += new System.Windows.Forms.KeyEventHandler(this.trackBarTimeSearch_KeyDown);
            this.trackBarTimeSearch.MouseUp += new System.Windows.Forms.MouseEventHandler(this.trackBarTimeSearch_MouseUp);
            this.trackBarTimeSearch.MouseLeave += new System.EventHandler(this.trackBarTimeSearch_MouseLeave);
            this.trackBarTimeSearch.MouseDown += new System.Windows.Forms.MouseEventHandler(this.trackBarTimeSearch_MouseDown);
            this.trackBarTimeSearch.Scroll += new System.EventHandler(this.trackBarTimeSearch_Scroll);
            this.trackBarTimeSearch.ValueChanged += new System.EventHandler(this.trackBarTimeSearch_ValueChange);
            // 
            // buttonStop
            // 
            this.buttonStop.AllowToggleWhenEnableFalse = false;
            this.buttonStop.BackColor = System.Drawing.SystemColors.Control;
            this.buttonStop.DisplayButtonText = "";
            this.buttonStop.DisplayTextColor = System.Drawing.Color.WhiteSmoke;
            this.buttonStop.DragAndDrop = false;
            this.buttonStop.EnableText = false;
            this.buttonStop.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
            this.buttonStop.ForeColor = System.Drawing.SystemColors.ControlText;
            this.buttonStop.Location = new System.Drawing.Point(33, 0);
            this.buttonStop.Name = "buttonStop";
            this.buttonStop.NormalImage = ((System.Drawing.Image)(resources.GetObject("buttonStop.NormalImage")));
            this.buttonStop.Size = new System.Drawing.Size(33, 33);
            this.buttonStop.SizeOfFont = 15;
            this.buttonStop.TabIndex = 117;
            this.buttonStop.TabStop = false;
            this.buttonStop.TextAlignment = System.Drawing.StringAlignment.Center;
            this.buttonStop.TransparencyEnabled = false;
            this.buttonStop.TransparentPoint = new System.Drawing.Point(1, 1);
            this.buttonStop.UseAlphaChannel = false;
            this.buttonStop.Click += new System.EventHandler(this.buttonsPlayback_Click);
            // 
            // buttonPlayBW
            // 
            this.buttonPlayBW.AllowToggleWhenEnableFalse = false;
            this.buttonPlayBW.BackColor = System.Drawing.SystemColors.Control;
            this.buttonPlayBW.DisplayButtonText = "";
            this.buttonPlayBW.DisplayTextColor = System.Drawing.Color.WhiteSmoke;
            this.buttonPlayBW.DragAndDrop = false;
            this.buttonPlayBW.EnableText = false;
            this.buttonPlayBW.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
            this.buttonPlayBW.ForeColor = System.Drawing.SystemColors.ControlText;
            this.buttonPlayBW.Location = new System.Drawing.Point(0, 0);
            this.buttonPlayBW.Name = "buttonPlayBW";
            this.buttonPlayBW.NormalImage = ((System.Drawing.Image)(resources.GetObject("buttonPlayBW.NormalImage")));
            this.buttonPlayBW.Size = new System.Drawing.Size(33, 33);
            this.buttonPlayBW.SizeOfFont = 15;
            this.buttonPlayBW.TabIndex = 116;
            this.buttonPlayBW.TabStop = false;
            this.buttonPlayBW.TextAlignment = System.Drawing.StringAlignment.Center;
            this.buttonPlayBW.TransparencyEnabled = false;
            this.buttonPlayBW.TransparentPoint = new System.Drawing.Point(1, 1);
            this.buttonPlayBW.UseAlphaChannel = false;
            this.buttonPlayBW.Click += new System.EventHandler(this.buttonsPlayback_Click);
            // 
            // buttonPlayFW
            // 
            this.buttonPlayFW.AllowToggleWhenEnableFalse = false;
            this.buttonPlayFW.BackColor = System.Drawing.SystemColors.Control;
            this.buttonPlayFW.DisplayButtonText = "";
            this.buttonPlayFW.DisplayTextColor = System.Drawing.Color.WhiteSmoke;
            this.buttonPlayFW.DragAndDrop = false;
            this.buttonPlayFW.EnableText = false;
            this.buttonPlayFW.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
            this.buttonPlayFW.ForeColor = System.Drawing.SystemColors.ControlText;
            this.buttonPlayFW.Location = new System.Drawing.Point(66, 0);
            this.buttonPlayFW.Name = "buttonPlayFW";
            this.buttonPlayFW.NormalImage = ((System.Drawing.Image)(resources.GetObject("buttonPlayFW.NormalImage")));
            this.buttonPlayFW.Size = new System.Drawing.Size(33, 33);
            this.buttonPlayFW.SizeOfFont = 15;
            this.buttonPlayFW.TabIndex = 115;
            this.buttonPlayFW.TabStop = false;
            this.buttonPlayFW.TextAlignment = System.Drawing.StringAlignment.Center;
            this.buttonPlayFW.TransparencyEnabled = false;
            this.buttonPlayFW.TransparentPoint = new System.Drawing.Point(1, 1);
            this.buttonPlayFW.UseAlphaChannel = false;
            this.buttonPlayFW.Click += new System.EventHandler(this.buttonsPlayback_Click);
            // 
            // labelPercent
            // 
            this.labelPercent.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelPercent.Location = new System.Drawing.Point(338, 6);
            this.labelPercent.Name = "labelPercent";
            this.labelPercent.Size = new System.Drawing.Size(37, 16);
            this.labelPercent.TabIndex = 119;
            this.labelPercent.Text = "100%";
            this.labelPercent.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // DumpTimeSearch
            // 
            this.BackColor = System.Drawing.Color.Silver;
            this.Controls.Add(this.buttonStop);
            this.Controls.Add(this.buttonPlayBW);
            this.Controls.Add(this.buttonPlayFW);
            this.Controls.Add(this.trackBarTimeSearch);
            this.Controls.Add(this.labelPercent);
            this.Name = "DumpTimeSearch";
            this.Size = new System.Drawing.Size(373, 32);
            ((System.ComponentModel.ISupportInitialize)(this.trackBarTimeSearch)).EndInit();
            this.ResumeLayout(false);

        }


        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Removes the two position properties from the properties the designer exposes, so the
        /// designer neither shows nor serializes them.
        /// </summary>
        internal class Designer : System.Windows.Forms.Design.ControlDesigner
        {
            protected override void PostFilterProperties(IDictionary properties)
            {
                properties.Remove("PlaybackTrackerPosition");
                properties.Remove("PlaybackTrackerPositionInUTCSeconds");
                base.PostFilterProperties(properties);
            }

        }


        public int Channel
        {
            get { return channel; }
            set
            {
                // Values outside 0..64 are silently ignored, leaving channel, position and state
                // unchanged.
                if (value < 0 || value > 64) return;
                double totalSeconds = endDate.Subtract(beginDate).TotalSeconds;
                // Maps the trackbar value to a time: with a one-hour range (3600 s) and Maximum
                // 600, each step is 6 s, so value 300 gives beginDate + 1800 s.
                playbackTrackerPosition = beginDate.AddSeconds(trackBarTimeSearch.Value * (totalSeconds / trackBarTimeSearch.Maximum));
                if (state != DUMP_TIME_SEARCH_STATE.STOPPED)
                {
                    // Playback is stopped first by simulating a Stop click; that stop event
                    // carries the old channel, because channel is assigned only afterwards.
                    buttonsPlayback_Click(buttonStop, EventArgs.Empty);
                }
                channel = value;
                // A tracker event then reports the new channel at the recomputed position.
                GenerateOnTrackerChangedEvent();
            }
        }

        public DUMP_TIME_SEARCH_STATE State
        {
            get { return state; }
            set
            {
                if (state != value)
                {
                    state = value;
                }
            }
        }

        /// <summary>
        /// Gives code in the same assembly the trackbar itself; setting its Value directly goes
        /// through trackBarTimeSearch_ValueChange and updates the position.
        /// </summary>
        internal TrackBar PositionTracker
        {
            get { return trackBarTimeSearch; }
        }

        public DateTime PlaybackTrackerPosition
        {
            get
            {
                return playbackTrackerPosition;
            }
            set
            {
                // Times outside the begin-to-end range are ignored.
                if (value > endDate || value < beginDate) return;
                double totalSeconds;
                System.TimeSpan interval = endDate.Subtract(beginDate);
                totalSeconds = interval.TotalSeconds;
                // An unchanged value returns before the trackbar is touched.
                if (playbackTrackerPosition == value) return;
                playbackTrackerPosition = value;
                // The fraction of the range is scaled to 0..600 and truncated: 100 s into a 3600 s
                // range gives 16.67, so 16. If the trackbar value changes, its ValueChanged
                // handler overwrites the stored position with the time of that step, here
                // beginDate + 96 s.
                trackBarTimeSearch.Value = (int)((value.Subtract(beginDate).TotalSeconds / totalSeconds) * trackBarTimeSearch.Maximum);
            }
        }

        public double PlaybackTrackerPositionInUTCSeconds
        {
            get
            {
                // Converts the local position to UTC and counts the seconds since
                // ENV_CONSTS.UTC_START_DATE.
                return PlaybackTrackerPosition.ToUniversalTime().Subtract(ENV_CONSTS.UTC_START_DATE).TotalSeconds;
            }
            set
            {
                // Ignored while a key or mouse button is held on the trackbar, so outside position
                // updates do not fight the user's drag.
                if (keyOrMousePressed) return;
                // The seconds are added to the UTC start date and passed through
                // TimeZone.ToLocalTimeWithDLTime, then the PlaybackTrackerPosition setter applies
                // its range check.
                PlaybackTrackerPosition = TimeZone.ToLocalTimeWithDLTime(ENV_CONSTS.UTC_START_DATE.AddSeconds(value));
            }
        }

        /// <summary>
        /// Time zone for all objects + one means for defining start/end bounds.
        /// </summary>
        public TimeZoneExtended TimeZone
        {
            get { return timeZone; }
            // Replaces the static zone shared by all instances.
            set { timeZone = value; }
        }
        #region ButtonPlayback

        private void buttonsPlayback_Click(object sender, EventArgs e)
        {
            // With no subscriber nothing is sent, and the state stays unchanged.
            if (onDumpTimeSearchChangedEventHandler == null || sender == null) return;
            DUMP_TIME_SEARCH_ACTION action = DUMP_TIME_SEARCH_ACTION.NONE;
            double totalSeconds = endDate.Subtract(beginDate).TotalSeconds;
            // The position is recomputed from the trackbar step, not read from
            // playbackTrackerPosition, to test the range limits below.
            DateTime position = beginDate.AddSeconds(trackBarTimeSearch.Value * (totalSeconds / trackBarTimeSearch.Maximum));
            // it's playback bar click
            if (sender == buttonStop)
            {
                action = DUMP_TIME_SEARCH_ACTION.STOP;
                state = DUMP_TIME_SEARCH_STATE.STOPPED;
            }
            else if (sender == buttonPlayFW)
            {
                // Forward play is refused at or past the end, and backward play at or before the
                // start; in both cases neither the state changes nor an event is raised.
                if (position >= endDate) return;

                action = DUMP_TIME_SEARCH_ACTION.PLAY_FW;
                state = DUMP_TIME_SEARCH_STATE.PLAYING_FW;
            }
            else if (sender == buttonPlayBW)
            {
                if (position <= beginDate) return;
                action = DUMP_TIME_SEARCH_ACTION.PLAY_BW;
                state = DUMP_TIME_SEARCH_STATE.PLAYING_BW;
            }
            // The event carries the stored PlaybackTrackerPosition, not the position computed
            // above; a sender other than the three buttons sends action NONE with the state
            // unchanged.
            DumpTimeSearchChangedEventArgs e1 = new DumpTimeSearchChangedEventArgs(action, state, channel, PlaybackTrackerPosition, beginDate, endDate);
            onDumpTimeSearchChangedEventHandler(this, e1);
        }
        #endregion

        private void timerDraggingCheck_OnTick(object sender, EventArgs e)
        {
            // No event pending, so the tick does nothing.
            if (!riseDraggingHoverEvent) return;
            draggingHoverTimeCnt += timerDraggingCheck.Interval;
            // Once 100 ms of ticks have passed since the last scroll, the timer stops itself and
            // raises a single tracker event.
            if (draggingHoverTimeCnt >= DumpTimeSearch.draggingHoverTimeout)
            {
                riseDraggingHoverEvent = false;
                draggingHoverTimeCnt = 0;
                timerDraggingCheck.Stop();
                GenerateOnTrackerChangedEvent();
            }
        }

        #region TimeLine

        private void trackBarTimeSearch_ValueChange(object sender, EventArgs e)
        {
            double totalSeconds = endDate.Subtract(beginDate).TotalSeconds;
            // Re-derives the position from the new trackbar value and skips the write when it
            // already matches; this runs both for user moves and for code that sets Value.
            if (playbackTrackerPosition == beginDate.AddSeconds(trackBarTimeSearch.Value * (totalSeconds / trackBarTimeSearch.Maximum))) return;
            playbackTrackerPosition = beginDate.AddSeconds(trackBarTimeSearch.Value * (totalSeconds / trackBarTimeSearch.Maximum));
        }

        private void trackBarTimeSearch_Scroll(object sender, EventArgs e)
        {
            double totalSeconds = endDate.Subtract(beginDate).TotalSeconds;
            // Same mapping as the ValueChanged handler, but a real change also restarts the
            // quiet-time count, so the delayed event fires only after scrolling pauses.
            if (playbackTrackerPosition == beginDate.AddSeconds(trackBarTimeSearch.Value * (totalSeconds / trackBarTimeSearch.Maximum))) return;
            playbackTrackerPosition = beginDate.AddSeconds(trackBarTimeSearch.Value * (totalSeconds / trackBarTimeSearch.Maximum));
            this.StartMeasureTime();
        }

        private void trackBarTimeSearch_MouseDown(object sender, MouseEventArgs e)
        {
            keyOrMousePressed = true;
        }

        private void trackBarTimeSearch_MouseUp(object sender, MouseEventArgs e)
        {
            // Release cancels any pending delayed event and reports the final position at once, so
            // a quick release does not raise a second, delayed event.
            this.StopMeasureTime();
            GenerateOnTrackerChangedEvent();
            keyOrMousePressed = false;
        }

        private void trackBarTimeSearch_KeyDown(object sender, KeyEventArgs e)
        {
            keyOrMousePressed = true;
        }

        private void trackBarTimeSearch_KeyUp(object sender, KeyEventArgs e)
        {
            this.StopMeasureTime();
            GenerateOnTrackerChangedEvent();
            keyOrMousePressed = false;
        }


        /// <summary>
        /// Leaving the trackbar cancels the pending delayed event without raising one, and clears
        /// the pressed flag.
        /// </summary>
        private void trackBarTimeSearch_MouseLeave(object sender, EventArgs e)
        {
            this.StopMeasureTime();
            keyOrMousePressed = false;
        }

        /// <summary>
        /// Public, so callers can force a TRACKER_POSITION report; it carries the current state,
        /// channel, position and range, and also writes a trace line.
        /// </summary>
        public void GenerateOnTrackerChangedEvent()
        {
            if (onDumpTimeSearchChangedEventHandler == null) return;
            DumpTimeSearchChangedEventArgs e = new DumpTimeSearchChangedEventArgs(DUMP_TIME_SEARCH_ACTION.TRACKER_POSITION, state, channel, PlaybackTrackerPosition, beginDate, endDate);
            onDumpTimeSearchChangedEventHandler(this, e);
            System.Diagnostics.Trace.WriteLine("GenerateOnTrackerChangedEvent");
        }


        private void StartMeasureTime()
        {
            timerDraggingCheck.Start();
            riseDraggingHoverEvent = true;
            draggingHoverTimeCnt = 0;
        }

        private void StopMeasureTime()
        {
            riseDraggingHoverEvent = false;
            draggingHoverTimeCnt = 0;
            timerDraggingCheck.Stop();
        }
        #endregion

        /// <summary>
        /// channel is written directly, bypassing the setter, so no stop or tracker event is
        /// raised; setting Value to 0 moves the position to beginDate through ValueChanged, but
        /// only when the value actually changes.
        /// </summary>
        internal void ResetTrackerToDefaultValue()
        {
            channel = -1;
            trackBarTimeSearch.Value = 0;
        }
    }
}
