/*
 * Puts a timeline (TimeSearchInstant) beside a channel label and backward, stop and forward
 * buttons, and turns timeline events and button clicks into DisplayInstantSearchChangedEventArgs
 * raised through one event. Each of those args carries an action, a snapshot of State and the
 * timeline's own InstantSearchChangedEventArgs, either passed through or built from the timeline's
 * current values. Key-ups from the control and its children are relayed through a second event.
 * Dragging the channel label with the left mouse button moves the whole control, clamped inside
 * LimitedArea. OnResize caps the size and recomputes every child's bounds from the client height
 * and width.
 */
namespace GraphicControls.Controls.PELBETRO_Specific.Video_Display
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using Resources;
    using GraphicControls.Controls.PELBETRO_Specific.Search.Time_Search;
    using GraphicControls.Controls.PELBETRO_Specific.Globalization_Interface;
    using GraphicControls.Controls.PELBETRO_Specific.Parent;
    using System.Globalization;

    /// <summary>
    /// Hidden from the designer toolbox; it is meant to be created in code and placed on a parent
    /// that sets LimitedArea.
    /// </summary>
    [ToolboxItem(false)]
    public class DisplayTimeSearchInstant : ParentUserControl, GlobalizationInterface
    {
        /// <summary>
        /// The delegate for the method is implemented by any class 
        /// that wants to receive notifications regarding search date changes
        /// </summary>
        public event DisplayInstantSearchChangedEventHandler OnDisplayInstantSearchChangedEventHandler = null;

        /// <summary>
        /// Raised when a key is released on this control or one of its children
        /// </summary>
        public event DisplayInstantSearchKeyEventHandler OnDisplayInstantSearchKeyEventHandler = null;

        /// <summary>
        /// Only stored and copied into outgoing event args; nothing in this control reads it to
        /// change behaviour.
        /// </summary>
        private DISPLAY_INSTANT_SEARCH_STATE state;

        /// <summary>
        /// Channel id handed to the timeline and read back from it when a button click builds its
        /// event args.
        /// </summary>
        private int channel;
		/// <summary>
		/// Zero-based number that drives only the label text, separately from channel.
		/// </summary>
		private int channelNummber;
        /// <summary>
        /// Share of the client width given to the timeline in OnResize; the label takes 15% and the
        /// three buttons split what is left.
        /// </summary>
        private float timeSearchWidthPercentage = 60;

        private TimeSearchInstant timeSearchInstant;
        private System.Windows.Forms.Button buttonPlayFW;
        private System.Windows.Forms.Button buttonPlayBW;
        private System.Windows.Forms.Button buttonStop;

        private System.Windows.Forms.Label labelChannel;

        private System.ComponentModel.Container components = null;

		private CultureInfo cultureInfo = CultureInfo.InvariantCulture;
		private readonly System.Reflection.Assembly resourceAssembly = ResourcesInterface.Assembly;
        
        /// <summary>
        /// Offset between the cursor's screen position and the control's Left/Top, captured on
        /// mouse-down so the control keeps that offset while it is dragged.
        /// </summary>
        private Point dragPoint = new Point(0,0); 
        /// <summary>
        /// True between a left mouse-down and the next mouse-up on the label; MouseMove drags only
        /// while it is set.
        /// </summary>
        private bool bLeftMouse;
        /// <summary>
        /// Bounds, in the parent's coordinates, that dragging keeps the control inside.
        /// </summary>
        private Rectangle szLimitedArea = new Rectangle(0, 0, 0, 0);

        #region Constructors and Destructors

        public DisplayTimeSearchInstant()
        {
            InitializeComponent();


            // Replaces the designer's plain text on the three buttons with single glyphs given by
            // character code.
            buttonPlayFW.Text = Convert.ToString((char)(int)9658);
            buttonPlayBW.Text = Convert.ToString((char)(int)9668);

            buttonStop.Text = Convert.ToString((char)(int)9632);
            
            buttonPlayFW.BackColor = System.Drawing.Color.Silver;
            buttonPlayBW.BackColor = System.Drawing.Color.Silver;
            buttonStop.BackColor = System.Drawing.Color.Silver;


			this.timeSearchInstant.BackColor = System.Drawing.Color.FromArgb(225, 225, 225);

			this.BackColor = Resources.RESOURCES.COLOR_CONSTANTS.WINDOW_BACKGROUND_COLOR;

            timeSearchWidthPercentage = 60;
        }
        #endregion

		#region Properties
		/// <summary>
		/// Gets or sets the current cultureinfo.
		/// </summary>
		[Browsable(false)]
		public System.Globalization.CultureInfo CurrentUICulture
		{
			get { return this.cultureInfo; }
			set
			{
				// Case-sensitive name comparison; an identical culture returns before anything is
				// pushed down, and a null value throws here on value.Name.
				if (string.Compare(this.cultureInfo.Name, value.Name, false, CultureInfo.InvariantCulture) == 0)
					return;
				this.cultureInfo = value;
                // The timeline gets the new culture before ApplyCurrentUICulture runs.
                this.timeSearchInstant.CurrentUICulture = value;
				ApplyCurrentUICulture();
			}
		}

        public DISPLAY_INSTANT_SEARCH_STATE State
        {
            get
            {
                return state;
            }
            set
            {
                if (state != value)
                {
                    state = value;
                }
            }
        }
        public int Channel
        {
            get { return channel; }
            set
            {
                channel = value;
                this.timeSearchInstant.Channel = this.Channel;
            }
        }

		public int ChannelNummber
		{
			get { return channelNummber; }
            set
            {
                channelNummber = value;
				// Displays the number one-based, so 0 shows "1".
				this.labelChannel.Text = (channelNummber+1).ToString();
            }
		}

        public TimeSearchInstant TimeSearchInstant
        {
            get { return timeSearchInstant; }
        }

        public Size MaxSize
        {
            get
            {
                // Upper bound that OnResize enforces on Width and Height.
                return new Size(320, 40);
            }
        }
        public Rectangle LimitedArea
        {
            get
            {
                return szLimitedArea;
            }
            set
            {
                szLimitedArea = value;
            }
        }

        public string TimeFormat
        {
            get { return timeSearchInstant.TimeFormat; }
            set { timeSearchInstant.TimeFormat = value; }
        }
        #endregion 

        #region GlobalizationInterface methods
		public void ApplyCurrentUICulture()
		{
		}
		#endregion
        #region Methods

        #region Event Handlers
        protected override void OnPaintBackground(PaintEventArgs pevent)
        {
            base.OnPaintBackground(pevent);

            // Draws the raised border first; the fill below is inset 2 pixels on every side so it
            // does not paint over the border.
            ControlPaint.DrawBorder3D(pevent.Graphics, ClientRectangle, Border3DStyle.RaisedInner, Border3DSide.All);

            Rectangle bounds = new Rectangle(ClientRectangle.X + 2, ClientRectangle.Y + 2, ClientRectangle.Width - 4, ClientRectangle.Height - 4);
            using (SolidBrush brush = new SolidBrush(BackColor))
            {
                pevent.Graphics.FillRectangle(brush, bounds);
            }
        }
         
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            // Each clamp sets Width or Height and returns, since that change raises Resize again
            // and the layout runs in the re-entered call. Example: 320x60 becomes 320x40, and in
            // the second call 320/40 = 8 passes every check.
            if (this.Width > MaxSize.Width)
            {
                this.Width = MaxSize.Width;
                return;
            }
            if (this.Height > MaxSize.Height)
            {
                this.Height = MaxSize.Height;
                return;
            }
            // Keeps the width at least six times the height using integer division. Example:
            // 200x40 gives 5, so the height becomes 33; in the re-entered call 200/33 = 6 and
            // layout proceeds.
            if (this.Height > 0 && this.Width / this.Height < 6)
            {
                this.Height = this.Width / 6;
                return;
            }
            this.SuspendLayout();
            // Children get about two thirds of the client height, centered vertically. Example:
            // height 33 gives ceil(21.78) = 22, and the border is (33-22)/2 = 5.
            int displayChannelHeight = (int)Math.Ceiling(this.ClientRectangle.Height * 0.66);

            int border = (this.ClientRectangle.Height - displayChannelHeight ) / 2;

            int leftPoint = border;
       
            //DisplayChannel
            this.labelChannel.Left = leftPoint;
            this.labelChannel.Top = border;
            this.labelChannel.Height = displayChannelHeight;
            // 15% of the width minus a border on each side. Example: width 200 gives 30 - 10 = 20,
            // which selects the 9.75 pt font below.
            this.labelChannel.Width =  (int)(this.ClientRectangle.Width / 100f * 15f) - leftPoint * 2;
			if (this.labelChannel.Width > 25)
				this.labelChannel.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			else if (this.labelChannel.Width > 18)
                this.labelChannel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			else
                this.labelChannel.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelChannel.TextAlign = ContentAlignment.MiddleCenter;

            
            //TimeSearch
            timeSearchInstant.Top = border;
            // The timeline starts right where the label ends, with no gap.
            timeSearchInstant.Left = leftPoint + this.labelChannel.Width;
            timeSearchInstant.Height = displayChannelHeight;
            timeSearchInstant.Width = (int)(this.ClientRectangle.Width / 100f * timeSearchWidthPercentage);

            this.buttonPlayBW.Height = this.buttonPlayFW.Height = this.buttonStop.Height = displayChannelHeight;
            // The remaining width is split evenly into three, and the division may drop up to two
            // pixels. Example: (200 - 120 - 20 - 10) / 3 = 16.
            int widthPlayButtons = (this.ClientRectangle.Width - timeSearchInstant.Width - labelChannel.Width - leftPoint * 2) / 3;
            this.buttonPlayBW.Width = widthPlayButtons;
            // Buttons are laid out left to right as backward, stop, forward, each starting at the
            // previous one's Right.
            this.buttonPlayBW.Location = new System.Drawing.Point(timeSearchInstant.Right, border);
            
            this.buttonStop.Width = widthPlayButtons;
            this.buttonStop.Location = new System.Drawing.Point(this.buttonPlayBW.Right, border);

            this.buttonPlayFW.Width = widthPlayButtons;
            this.buttonPlayFW.Location = new System.Drawing.Point(this.buttonStop.Right, border); 
            this.ResumeLayout();
            this.Invalidate(false);
        }

        #endregion
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Managed children are released only on an explicit Dispose, not from a finalizer.
            if ( disposing )
            {
                if ( components != null )
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

#region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.timeSearchInstant = new GraphicControls.Controls.PELBETRO_Specific.Search.Time_Search.TimeSearchInstant();
            this.buttonPlayFW = new System.Windows.Forms.Button();
            this.buttonPlayBW = new System.Windows.Forms.Button();
            this.buttonStop = new System.Windows.Forms.Button();
            this.labelChannel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // timeSearchInstant
            // 
            this.timeSearchInstant.Channel = 0;
            this.timeSearchInstant.ColumnSeparatorColor = System.Drawing.Color.FromArgb(((int)(((byte)(125)))), ((int)(((byte)(211)))), ((int)(((byte)(211)))), ((int)(((byte)(211)))));
            this.timeSearchInstant.ColumnWithTimeSeparatorColor = System.Drawing.Color.FromArgb(((int)(((byte)(125)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.timeSearchInstant.CurrentUICulture = new System.Globalization.CultureInfo("en");
            this.timeSearchInstant.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F);
            this.timeSearchInstant.FooterPercentage = 0;
            this.timeSearchInstant.GridBackColor = System.Drawing.Color.White;
            this.timeSearchInstant.HeaderPercentage = 40;
            this.timeSearchInstant.LeftMarginPercentage = 4;
            this.timeSearchInstant.Location = new System.Drawing.Point(63, 8);
            this.timeSearchInstant.Name = "timeSearchInstant";
            this.timeSearchInstant.RowPenColor = System.Drawing.Color.FromArgb(((int)(((byte)(125)))), ((int)(((byte)(211)))), ((int)(((byte)(211)))), ((int)(((byte)(211)))));
            this.timeSearchInstant.Size = new System.Drawing.Size(248, 32);
            this.timeSearchInstant.TabIndex = 0;
            this.timeSearchInstant.KeyUp += new System.Windows.Forms.KeyEventHandler(this.DisplayTimeSearchInstant_KeyUp);
            this.timeSearchInstant.InstantSearchChangedHandler += new GraphicControls.Controls.PELBETRO_Specific.Search.Time_Search.InstantSearchChangedEventHandler(this.timeSearchInstant_OnInstantSearchChangedHandler);
            // 
            // buttonPlayFW
            // 
            this.buttonPlayFW.BackColor = System.Drawing.SystemColors.Control;
            this.buttonPlayFW.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.buttonPlayFW.ForeColor = System.Drawing.Color.White;
            this.buttonPlayFW.Location = new System.Drawing.Point(376, 8);
            this.buttonPlayFW.Name = "buttonPlayFW";
            this.buttonPlayFW.Size = new System.Drawing.Size(32, 32);
            this.buttonPlayFW.TabIndex = 1;
            this.buttonPlayFW.TabStop = false;
            this.buttonPlayFW.Text = ">";
            this.buttonPlayFW.Click += new System.EventHandler(this.buttonPlayFW_Click);
            this.buttonPlayFW.KeyUp += new System.Windows.Forms.KeyEventHandler(this.DisplayTimeSearchInstant_KeyUp);
            // 
            // buttonPlayBW
            // 
            this.buttonPlayBW.BackColor = System.Drawing.SystemColors.Control;
            this.buttonPlayBW.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.buttonPlayBW.ForeColor = System.Drawing.Color.White;
            this.buttonPlayBW.Location = new System.Drawing.Point(312, 8);
            this.buttonPlayBW.Name = "buttonPlayBW";
            this.buttonPlayBW.Size = new System.Drawing.Size(32, 32);
            this.buttonPlayBW.TabIndex = 2;
            this.buttonPlayBW.TabStop = false;
            this.buttonPlayBW.Text = "<";
            this.buttonPlayBW.Click += new System.EventHandler(this.buttonPlayBW_Click);
            this.buttonPlayBW.KeyUp += new System.Windows.Forms.KeyEventHandler(this.DisplayTimeSearchInstant_KeyUp);
            // 
            // buttonStop
            // 
            this.buttonStop.BackColor = System.Drawing.SystemColors.Control;
            this.buttonStop.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.buttonStop.ForeColor = System.Drawing.Color.White;
            this.buttonStop.Location = new System.Drawing.Point(296, 8);
            this.buttonStop.Name = "buttonStop";
            this.buttonStop.Size = new System.Drawing.Size(32, 32);
            this.buttonStop.TabIndex = 3;
            this.buttonStop.TabStop = false;
            this.buttonStop.Text = "|";
            this.buttonStop.Click += new System.EventHandler(this.buttonStop_Click);
            this.buttonStop.KeyUp += new System.Windows.Forms.KeyEventHandler(this.DisplayTimeSearchInstant_KeyUp);
            // 
            // labelChannel
            // 
            this.labelChannel.Cursor = System.Windows.Forms.Cursors.NoMove2D;
            this.labelChannel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelChannel.ForeColor = System.Drawing.Color.White;
            this.labelChannel.Location = new System.Drawing.Point(8, 8);
            this.labelChannel.Name = "labelChannel";
            this.labelChannel.Size = new System.Drawing.Size(70, 22);
            this.labelChannel.TabIndex = 4;
            this.labelChannel.Text = "Channel";
            this.labelChannel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelChannel.MouseUp += new System.Windows.Forms.MouseEventHandler(this.labelChannel_MouseUp);
            this.labelChannel.MouseMove += new System.Windows.Forms.MouseEventHandler(this.labelChannel_MouseMove);
            this.labelChannel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.labelChannel_MouseDown);
            // 
            // DisplayTimeSearchInstant
            // 
            this.Controls.Add(this.timeSearchInstant);
            this.Controls.Add(this.buttonStop);
            this.Controls.Add(this.buttonPlayBW);
            this.Controls.Add(this.buttonPlayFW);
            this.Controls.Add(this.labelChannel);
            this.ForeColor = System.Drawing.SystemColors.ControlText;
            this.Name = "DisplayTimeSearchInstant";
            this.Size = new System.Drawing.Size(416, 48);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.DisplayTimeSearchInstant_KeyUp);
            this.ResumeLayout(false);

        }
#endregion

        #region Handle Child Controls Events
        /// <summary>
        /// Outgoing events pass te through unchanged, so subscribers see the timeline's own data.
        /// </summary>
        private void timeSearchInstant_OnInstantSearchChangedHandler(object Sender, InstantSearchChangedEventArgs te)   
        {
            // Only export, tracker moves, the last recorded minute and play requests are
            // forwarded; other timeline actions are ignored here.
            switch (te.Action)
            {
                    case TIME_SEARCH_ACTION.EXPORT_SELECTION:
                        if (OnDisplayInstantSearchChangedEventHandler != null)
                        {
                            OnDisplayInstantSearchChangedEventHandler(this, new DisplayInstantSearchChangedEventArgs(DISPLAY_INSTANT_SEARCH_ACTION.EXPORT_SELECTION, State, te));
                        }
                        break;
                case TIME_SEARCH_ACTION.TRACKER_POSITION_CHANGED:
                        if (OnDisplayInstantSearchChangedEventHandler != null)
                        {
                            OnDisplayInstantSearchChangedEventHandler(this, new DisplayInstantSearchChangedEventArgs(DISPLAY_INSTANT_SEARCH_ACTION.TRACKER_POSITION_CHANGED, State, te));
                        }
                        break;
                case TIME_SEARCH_ACTION.SET_TRACKER_TO_LAST_RECORDED_MINUTE:
                        // The last recorded minute found: playback moves there.
                        if (OnDisplayInstantSearchChangedEventHandler != null)
                        {
                            // This timeline action is renamed to UPDATE_HIGHER_FRAMERATE_TIME for
                            // subscribers.
                            OnDisplayInstantSearchChangedEventHandler(this, new DisplayInstantSearchChangedEventArgs(DISPLAY_INSTANT_SEARCH_ACTION.UPDATE_HIGHER_FRAMERATE_TIME, State, te));
                        }
                        break;
                case TIME_SEARCH_ACTION.REQUEST_PLAYING_FORWARD:
                        // Play requests from the timeline reuse the click handlers with this as
                        // sender, which sets the last constructor argument there to false.
                        buttonPlayFW_Click(this, EventArgs.Empty);
                        break;
                case TIME_SEARCH_ACTION.REQUEST_PLAYING_BACKWARD:
                        buttonPlayBW_Click(this, EventArgs.Empty);
                        break;
            }
        }

        /// <summary>
        /// Builds new timeline args from the timeline's current time zone, tracker position, date
        /// and channel. The range runs from CurrentDate to 86399 seconds later, one second short of
        /// a full day. The last argument is false when the call comes from the timeline handler
        /// (sender is this) and true for a real button click.
        /// </summary>
        private void buttonPlayFW_Click(object sender, EventArgs e)
        {
            if (OnDisplayInstantSearchChangedEventHandler != null)
            {
                OnDisplayInstantSearchChangedEventHandler(
                    this, 
                    new DisplayInstantSearchChangedEventArgs(
                        DISPLAY_INSTANT_SEARCH_ACTION.PLAY_FW, 
                        State,
                        new InstantSearchChangedEventArgs(
                                    TIME_SEARCH_ACTION.TRACKER_POSITION_CHANGED,
                                    timeSearchInstant.TimeZone,
                                    timeSearchInstant.PlaybackTrackerPosition,
                                    0,
                                    timeSearchInstant.CurrentDate,
                                    timeSearchInstant.CurrentDate,
                                    timeSearchInstant.CurrentDate.AddSeconds(86399),
                                    timeSearchInstant.Channel,
                                    timeSearchInstant.IsRecordedData(),
                                    sender == this ? false : true
                                    )
                        )
                    );
            }
        }
        /// <summary>
        /// Same payload as the forward handler, but with the PLAY_BW action.
        /// </summary>
        private void buttonPlayBW_Click(object sender, EventArgs e)
        {
            if (OnDisplayInstantSearchChangedEventHandler != null)
            {
                OnDisplayInstantSearchChangedEventHandler(
                    this, 
                    new DisplayInstantSearchChangedEventArgs(
                        DISPLAY_INSTANT_SEARCH_ACTION.PLAY_BW, 
                        State,
                        new InstantSearchChangedEventArgs(
                        TIME_SEARCH_ACTION.TRACKER_POSITION_CHANGED,
                        timeSearchInstant.TimeZone,
                        timeSearchInstant.PlaybackTrackerPosition,
                        0,
                        timeSearchInstant.CurrentDate,
                        timeSearchInstant.CurrentDate,
                        timeSearchInstant.CurrentDate.AddSeconds(86399),
                        timeSearchInstant.Channel,
                        timeSearchInstant.IsRecordedData(),
                        sender == this ? false : true
                        )
                    )
                );
            }
        }
        /// <summary>
        /// Same payload as the play handlers except that the constructor is called without the
        /// sender flag, so a stop always comes from the button.
        /// </summary>
        private void buttonStop_Click(object sender, EventArgs e)
        {
            if (OnDisplayInstantSearchChangedEventHandler != null)
            {
                OnDisplayInstantSearchChangedEventHandler(this, new DisplayInstantSearchChangedEventArgs(DISPLAY_INSTANT_SEARCH_ACTION.STOP, State, new InstantSearchChangedEventArgs(
                        TIME_SEARCH_ACTION.TRACKER_POSITION_CHANGED,
                        timeSearchInstant.TimeZone,
                        timeSearchInstant.PlaybackTrackerPosition,
                        0,
                        timeSearchInstant.CurrentDate,
                        timeSearchInstant.CurrentDate,
                        timeSearchInstant.CurrentDate.AddSeconds(86399),
                        timeSearchInstant.Channel,
                        timeSearchInstant.IsRecordedData()
                        )
                    ));
            }
        }


        /// <summary>
        /// Only the left button starts a drag. The offset uses screen cursor coordinates minus
        /// parent-relative Left/Top, and MouseMove subtracts it the same way, so the control
        /// follows the cursor.
        /// </summary>
        private void labelChannel_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                bLeftMouse = true;

                dragPoint.X = Control.MousePosition.X - this.Left;
                dragPoint.Y = Control.MousePosition.Y - this.Top;
            }
        }

        /// <summary>
        /// Runs on every label mouse move, but changes Location only while bLeftMouse is set.
        /// </summary>
        private void labelChannel_MouseMove(object sender, MouseEventArgs e)
        {
            if (bLeftMouse)
            {
                Point newLocation = new Point(Control.MousePosition.X - dragPoint.X, Control.MousePosition.Y - dragPoint.Y);
                
                // Each axis is clamped separately with a 2-pixel margin. Example: area
                // (0,0,800,600), width 320 and a proposed X of 500 gives 500 + 320 > 800, so X
                // becomes 800 - 320 - 2 = 478.
                if (newLocation.X < szLimitedArea.X)
                {
                    newLocation.X = szLimitedArea.X + 2;
                }
                else if (newLocation.X + this.Width > szLimitedArea.X + szLimitedArea.Width)
                {
                    newLocation.X = szLimitedArea.X + szLimitedArea.Width - this.Width - 2;
                }

                if (newLocation.Y < szLimitedArea.Y)
                {
                    newLocation.Y = szLimitedArea.Y + 2;
                }
                else if (newLocation.Y + this.Height > szLimitedArea.Y + szLimitedArea.Height)
                {
                    newLocation.Y = szLimitedArea.Y + szLimitedArea.Height - this.Height - 2;
                }

                this.Location = newLocation;
            }
        }
        /// <summary>
        /// Clears the drag on any button release, not only the left one.
        /// </summary>
        private void labelChannel_MouseUp(object sender, MouseEventArgs e)
        {
            bLeftMouse = false;
        }


        /// <summary>
        /// Relays the original sender, so subscribers can tell whether the key came from the
        /// timeline, a button or the control itself.
        /// </summary>
        private void DisplayTimeSearchInstant_KeyUp(object sender, KeyEventArgs e)
        {
            if (OnDisplayInstantSearchKeyEventHandler != null)
                OnDisplayInstantSearchKeyEventHandler(sender, e);
        }
        #endregion

        #endregion
    }
    #region Event classes
    /// This event is raised by DisplayInstantSearchChange
    public class DisplayInstantSearchChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Set once in the constructor and exposed only through getters, so each instance stays
        /// fixed after it is raised.
        /// </summary>
        private DISPLAY_INSTANT_SEARCH_ACTION action;
        private DISPLAY_INSTANT_SEARCH_STATE state;
        /// <summary>
        /// The timeline args: either those the timeline raised or args built by a button handler
        /// from the timeline's current values.
        /// </summary>
        private InstantSearchChangedEventArgs instantSearchTracker;

        public DisplayInstantSearchChangedEventArgs(DISPLAY_INSTANT_SEARCH_ACTION _action, DISPLAY_INSTANT_SEARCH_STATE _state, InstantSearchChangedEventArgs _instantSearchTracker)
        {
            action = _action;
            state = _state;
            instantSearchTracker = _instantSearchTracker;
        }
        public DISPLAY_INSTANT_SEARCH_ACTION Action
        {
            get
            {
                return action;
            }
        }
        public DISPLAY_INSTANT_SEARCH_STATE State
        {
            get
            {
                return state;
            }
        }
        public InstantSearchChangedEventArgs InstantSearchTracker
        {
            get
            {
                return instantSearchTracker;
            }
        }
    }
    #endregion
}
