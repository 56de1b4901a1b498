/*
 * Draws a month grid by hand and lets the user pick one date, marking "recorded" dates that arrive
 * as second offsets from the environment's UTC start date. A child month/year picker chooses the
 * shown month, and Locate turns that month plus the client size and font heights into 42 cells
 * (six weeks of seven days, starting on a Sunday). OnPaint and the mouse hit test both call
 * Locate, so drawing and clicking use the same cell rectangles. Setting Value stores the date
 * part, moves the picker only when the date is outside the visible grid, raises
 * OnDateChangedHandler and repaints at once. Recorded dates are added or cleared through
 * SetCalendar, marshalled onto the UI thread when needed, and two buttons jump to the earliest or
 * latest recorded date. The canChangeDate flag blocks clicks, button jumps and the automatic move
 * to the first recorded day.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Collections;
using System.Drawing.Drawing2D;
using System.Resources;
using System.Reflection;

using System.Globalization;

using GraphicControls.Utils;
using static GraphicControls.Utils.DrawHelper;
using GraphicControls.Controls.PELBETRO_Specific.Parent;
using System.Xml.Serialization;

// to serialize data
using CSEnvironment;


using GraphicControls.Controls.PELBETRO_Specific.Globalization_Interface;


namespace GraphicControls.Controls.Misc
{
	/// <summary>
	/// Summary description for Calendar.
	/// </summary>
	[ToolboxItem(true), Designer(typeof(Designer))]
	public class Calendar :
		ParentControl, GlobalizationInterface, TimeZoneInterface
	{
		/// <summary>
		/// Designer that removes TimeZone and UserControlTooltip from the design-time property
		/// grid, so they can only be set in code.
		/// </summary>
		internal class Designer:ControlDesigner
		{
			protected override void PostFilterProperties(IDictionary properties)
			{
				properties.Remove("TimeZone");
				properties.Remove("UserControlTooltip");
				base.PostFilterProperties (properties);
			}
		}

        #region Private Members
        #region Ivars
        // Globalization
        private string[] arrStringDays;
        /// <summary>
        /// Localized abbreviations of the weekdays, Sunday first, in the same order as the keys in
        /// arrStringDays; OnPaint draws one per column.
        /// </summary>
        private string[] strGlobalizedDays;
        private ToolTip toolTip;

        /// <summary>
        /// cssRectangle is an alias with the same value as Rect, so either name selects rectangular
        /// highlight and outline.
        /// </summary>
        public enum SELECTION_SHAPE { Rect, Elipse, cssRectangle = Rect };

        [NonSerializedAttribute]
        private CultureInfo cultureInfo = CultureInfo.InvariantCulture;
        [NonSerializedAttribute]
        private readonly Assembly resourceAssembly = Resources.ResourcesInterface.Assembly;
        [NonSerializedAttribute]
        private readonly string stringResourceFileName = "Resources.Resources.Main_Panel.Search_Mode.SearchMode";

        internal delegate void ThreadCalendarEventDelegate(
            object sender, ThreadCalendarEventArgs e);
        /// <summary>
        /// Assigned as the last step of the constructor; until then cross-thread calls to
        /// AddRecordedDateList and CleanRecordedDates are dropped rather than invoked.
        /// </summary>
        private ThreadCalendarEventDelegate SetCalendarDelegate = null;

        /// <summary>
        /// Only CLEAR_ALL_RECORDED_DATE and ADD_RECORDED_DATE have cases in SetCalendar; any other
        /// value passes through its switch with no effect.
        /// </summary>
        internal enum CALENDAR_ACTION
        {
            NONE = 0,			// None
            CLEAR_ALL_RECORDED_DATE,			// All recorded dates are cleared
            ADD_RECORDED_DATE,			// Recorded dates are added
            COUNT
        }

        /// <summary>
        /// Carries one request to SetCalendar; dateList is only read for ADD_RECORDED_DATE and
        /// holds second offsets from the UTC start date.
        /// </summary>
        internal class ThreadCalendarEventArgs : EventArgs
        {
            internal CALENDAR_ACTION action;
            internal ArrayList dateList;

            /// <summary>
            /// Leaves dateList null, which suits the clear action since it never reads the list.
            /// </summary>
            public ThreadCalendarEventArgs(CALENDAR_ACTION _action) :
                this(_action, null)
            {
            }

            public ThreadCalendarEventArgs(CALENDAR_ACTION _action, ArrayList _dateList)
            {
                action = _action;
                dateList = _dateList;
            }

        }

        private SizeF dateSize;
        private SizeF dayNameSize;
        /// <summary>
        /// Always holds a date with no time of day once set through Value; the constructor sets it
        /// to today.
        /// </summary>
        private DateTime value = DateTime.MinValue;
        /// <summary>
        /// Child control whose Value is the first day of the shown month; Locate builds the grid
        /// from it and its font sets the height of the header area.
        /// </summary>
        private MonthYearPicker MonthYear = new MonthYearPicker();

        /// <summary>
        /// Local DateTime values, time of day kept, appended by SetCalendar; every comparison
        /// against it uses .Date, and duplicates are allowed.
        /// </summary>
        private ArrayList recordedDatesArray = new ArrayList();


        private string strButtonFirstRecordedDayTooltip = string.Empty;
        private string strButtonLastRecordedDayTooltip = string.Empty;

        private Color activeDateColor = Color.Blue;
        private Color inactiveDateColor = Color.LightBlue;
        private Color hilightDateColor = Color.Yellow;
        private Color recordedDateColor = Color.Red;
        private Color hilightContourColor = Color.Red;
        private Color highlightBGColor = Color.Aquamarine;
        private Color dayNameColor = Color.Green;
        private Font dayNameFont = new Font("Tahoma", 8.25f);
        private Font dateFont = new Font("Tahoma", 8.25f);

        private bool inactiveJump = true;
        private int widthMargin = 10;
        private int heightMargin = 10;
        private Pen separatorPen = new Pen(Color.Black, 2f);
        private bool drawSeparators = true;
        private SELECTION_SHAPE selectionShape = SELECTION_SHAPE.Elipse;

        #region TIMEZONE_OBJECTS
        [NonSerializedAttribute]
        private TimeZoneExtended timeZone = new TimeZoneExtended();
        #endregion /TIMEZONE_OBJECTS
        #endregion /Ivars

        GraphicControls.Controls.Buttons.Button buttonFirstRecordedDay = new GraphicControls.Controls.Buttons.Button();
        GraphicControls.Controls.Buttons.Button buttonLastRecordedDay = new GraphicControls.Controls.Buttons.Button();

        public event DateChangedEventHandler OnDateChangedHandler;
        #endregion /Private Members

        #region Public Members
        /// <summary>
        /// Builds the day-name keys before ApplyCurrentUICulture, which reads them, then adds the
        /// picker and the two jump buttons and brings the buttons in front of the picker they
        /// overlap.
        /// </summary>
        public Calendar()
        {
            arrStringDays = new string[] {
            "daySundayAbbr","dayMondayAbbr","dayTuesdayAbbr","dayWednesdayAbbr","dayThursdayAbbr","dayFridayAbbr","daySaturdayAbbr"
            };
            ApplyCurrentUICulture();

            // UserPaint with AllPaintingInWmPaint and DoubleBuffer moves all drawing into OnPaint;
            // OnPaintBackground is overridden empty to match, so OnPaint also fills the
            // background.
            SetStyle(ControlStyles.UserPaint |
                     ControlStyles.ResizeRedraw |
                     ControlStyles.SupportsTransparentBackColor |
                     ControlStyles.AllPaintingInWmPaint |
                     ControlStyles.DoubleBuffer, true);

            ClientSize = new Size(150, 162);
            BackColor = Color.White;
            ForeColor = Color.Red;

            // Attached after ClientSize is set, so the initial size does not position the buttons;
            // later size changes do.
            this.SizeChanged += new
                System.EventHandler(this.Calendar_SizeChanged);

            MonthYear.Location = new Point(3, 3);
            MonthYear.Changed += new EventHandler(MonthYearChangedHandler);

            this.Controls.Add(MonthYear);


            // LOAD THE FIRST RECORDED DAY BUTTON
            buttonFirstRecordedDay.Location = new System.Drawing.Point(3, 3);

            buttonFirstRecordedDay.NormalImage =
                ResourceHelper.LoadBitmap(
                Resources.ResourcesInterface.Assembly,
                @"Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Calendar.FirstRecordedDay1.png");
            buttonFirstRecordedDay.OverImage =
                ResourceHelper.LoadBitmap(
                Resources.ResourcesInterface.Assembly,
                @"Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Calendar.FirstRecordedDay2.png");
            buttonFirstRecordedDay.PressedImage =
                ResourceHelper.LoadBitmap(
                Resources.ResourcesInterface.Assembly,
                @"Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Calendar.FirstRecordedDay3.png");
            buttonFirstRecordedDay.DisabledImage =
                ResourceHelper.LoadBitmap(
                Resources.ResourcesInterface.Assembly,
                @"Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Calendar.FirstRecordedDay4.png");

            buttonFirstRecordedDay.Visible = true;

            buttonFirstRecordedDay.Click +=
                new EventHandler(FirstLastRecordedDay_Click);


            // Provisional position from the starting width; Calendar_SizeChanged replaces it on
            // each later resize.
            buttonLastRecordedDay.Location =
                new System.Drawing.Point(
                Width - widthMargin - buttonLastRecordedDay.Width,
                buttonLastRecordedDay.Height
                );

            buttonLastRecordedDay.NormalImage =
                ResourceHelper.LoadBitmap(
                Resources.ResourcesInterface.Assembly,
                @"Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Calendar.LastRecordedDay1.png");
            buttonLastRecordedDay.OverImage =
                ResourceHelper.LoadBitmap(
                Resources.ResourcesInterface.Assembly,
                @"Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Calendar.LastRecordedDay2.png");
            buttonLastRecordedDay.PressedImage =
                ResourceHelper.LoadBitmap(
                Resources.ResourcesInterface.Assembly,
                @"Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Calendar.LastRecordedDay3.png");
            buttonLastRecordedDay.DisabledImage =
                ResourceHelper.LoadBitmap(
                Resources.ResourcesInterface.Assembly,
                @"Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Calendar.LastRecordedDay4.png");

            buttonLastRecordedDay.Visible = true;

            buttonLastRecordedDay.Click +=
                new EventHandler(FirstLastRecordedDay_Click);

            this.Controls.Add(buttonFirstRecordedDay);
            this.Controls.Add(buttonLastRecordedDay);

            buttonFirstRecordedDay.BringToFront();
            buttonLastRecordedDay.BringToFront();

            // Value is set before SetCalendarDelegate exists. The setter raises
            // OnDateChangedHandler and repaints, so nothing it reaches may depend on that field.
            Value = DateTime.Today;
            // Assigned last, so only calls made after construction can marshal through it.
            SetCalendarDelegate =
new ThreadCalendarEventDelegate(SetCalendar);
        }
        #endregion /Public Members
        #region Public Properties
        /// <summary>
        /// The tooltip of the control that contains the calendar
        /// </summary>
        [Browsable(false)]
        public ToolTip UserControlTooltip
        {
            get { return toolTip; }
            set
            {
                // Passes the same tooltip to the picker and assigns the jump-button texts, which
                // SetToolTipForChildsControls skips while the tooltip is null.
                toolTip = value;
                this.MonthYear.UserControlTooltip = this.toolTip;
                SetToolTipForChildsControls();
            }
        }


        #region "TIMEZONE_OBJECTS"
        [Browsable(false)]
        public TimeZoneExtended TimeZone
        {
            get
            {
                return timeZone;
            }
            set
            {
                // A null zone is ignored, and so is a zone with the same StandardName as the
                // current one, even if it is a different object.
                if (
                    value == null
                    ||
                    ((TimeZoneExtended)this.timeZone).StandardName == value.StandardName
                    )
                    return;

                this.timeZone = value;
                ApplyCurrentTimeZone();
            }
        }
        #endregion /TIMEZONE_OBJECTS


        [Browsable(false)]
        public CultureInfo CurrentUICulture
        {
            get
            {
                return cultureInfo;
            }
            set
            {
                // Names are compared case-sensitively; setting a culture with the current name
                // returns without reloading any strings.
                string OldValue = cultureInfo.Name;
                string NewValue = value.Name;

                if (String.Compare(OldValue, NewValue, false, CultureInfo.InvariantCulture) == 0)
                {
                    return;
                }

                cultureInfo = value;
                // The picker gets the culture before the strings here are reloaded, so both parts
                // switch on the same assignment.
                this.MonthYear.CurrentUICulture = value;

                ApplyCurrentUICulture();
            }
        }

        /// <summary>
        /// Marging left and right.
        /// </summary>
        public int WidthMargin
        {
            get { return widthMargin; }
            set
            {
                // Zero, negative or unchanged values leave the margin as is, yet the control is
                // still invalidated.
                if ((value > 0) && (widthMargin != value))
                {
                    widthMargin = value;
                }
                Invalidate(false);
            }
        }

        /// <summary>
        /// Marging top and bottom.
        /// </summary>
        public int HeightMargin
        {
            get
            {
                return heightMargin;
            }
            set
            {
                // Same rule as WidthMargin: only positive new values are stored, and a repaint is
                // queued either way.
                if ((value > 0) && (heightMargin != value))
                {
                    heightMargin = value;
                }
                Invalidate(false);
            }
        }


        /// <summary>
        /// If inactive date is selected, jump to that month.
        /// </summary>
        public bool InactiveJump
        {
            get
            {
                return inactiveJump;
            }
            set
            {
                inactiveJump = value;
            }
        }

        /// <summary>
        /// Shape of the selection type.
        /// </summary>
        public SELECTION_SHAPE SelectionShape
        {
            get { return selectionShape; }
            set
            {
                if (selectionShape == value)
                    return;

                selectionShape = value;

                Invalidate(false);
            }
        }

        /// <summary>
        /// The current value (selected date) of the calendar.
        /// </summary>
        public DateTime Value
        {
            get
            {
                return value;
            }
            set
            {
                if (value < DateTime.MinValue || value > DateTime.MaxValue)
                {
                    return;
                }

                // The time of day is dropped here, so Value, the event argument and the
                // highlighted cell all use midnight of the date.
                this.value = value.Date;

                // Checks the 42 visible cells, padding days included, so picking a date in the
                // grey border keeps the shown month. The comparison uses the argument with its
                // time; cells hold midnight, so a value carrying a time of day always moves the
                // picker to the first of its own month.
                bool mustChangeMonth = true;
                foreach (Entry entry in this.Locate())
                {
                    if (entry.Value == value)
                    {
                        mustChangeMonth = false;
                    }
                }

                // Example: showing March and setting 15 May gives no matching cell, so the picker
                // moves to 1 May before the grid is repainted.
                if (mustChangeMonth)
                {
                    MonthYear.Value = new DateTime(value.Year, value.Month, 1);
                }

                {
                    // Raised on every set, even when the date did not change.
                    DateChangedEventArgs e = new DateChangedEventArgs(Value);
                    // Raise an event.
                    if (OnDateChangedHandler != null) OnDateChangedHandler(this, e);

                    // Update after Invalidate paints synchronously, so the new selection is
                    // visible before the setter returns.
                    this.Invalidate();
                    this.Update();
                }

            }
        }

        /// <summary>
        /// Return the selected date converted to UTC, as a number of seconds since the environment's UTC start date
        /// </summary>
        public double ValueInUtcSeconds
        {
            get
            {
                // Treats the selected midnight as time in timeZone, converts it to UTC and returns
                // the offset in seconds from the environment's UTC start date.
                return timeZone.ToUniversalTime(Value).Subtract(
                    CSEnvironment.ENV_CONSTS.UTC_START_DATE).TotalSeconds;
            }
        }

        /// <summary>
        /// Return the day after the selected date converted to UTC, as a number of seconds since the environment's UTC start date
        /// </summary>
        public double ValueOfNextDayInUtcSeconds
        {
            get
            {
                // Same conversion for the next midnight, so this value and ValueInUtcSeconds
                // bracket the selected local day.
                return timeZone.ToUniversalTime(Value.AddDays(1.0)).Subtract(
                    CSEnvironment.ENV_CONSTS.UTC_START_DATE).TotalSeconds;
            }
        }

        public override System.Drawing.Image BackgroundImage
        {
            set
            {
                // Only a non-null image resizes the control to the image size; clearing the image
                // keeps the current bounds.
                base.BackgroundImage = value;

                if (value != null)
                {
                    ResizeSkinnedCalendar();
                    Refresh();
                }
            }
            get
            {
                return base.BackgroundImage;
            }
        }

        /// <summary>
        /// The color used to draw the contour of the day of the month that correspond to today.
        /// </summary>
        public Color HilightContourColor
        {
            get
            {
                return hilightContourColor;
            }
            set
            {
                hilightContourColor = value;
                Refresh();
            }
        }

        /// <summary>
        /// The color used to draw the number of days belonging to the current month.
        /// </summary>
        public Color ActiveDateColor
        {
            get
            {
                return activeDateColor;
            }
            set
            {
                activeDateColor = value;
                Refresh();
            }
        }

        /// <summary>
        /// The color used to draw the number of days belonging to the previous and next months.
        /// </summary>
        public Color InactiveDateColor
        {
            get
            {
                return inactiveDateColor;
            }
            set
            {
                inactiveDateColor = value;
                Refresh();
            }
        }

        /// <summary>
        /// The color used to draw the number of the selected days.
        /// </summary>
        public Color HilightDateColor
        {
            get
            {
                return hilightDateColor;
            }
            set
            {
                hilightDateColor = value;
                Refresh();
            }
        }

        /// <summary>
        /// The color used to draw the number of the recorded days.
        /// </summary>
        public Color RecordedDateColor
        {
            get
            {
                return recordedDateColor;
            }
            set
            {
                recordedDateColor = value;
                Refresh();
            }
        }

        /// <summary>
        /// The color used to draw the name of the days of the weeks.
        /// </summary>
        public Color DayNameColor
        {
            get
            {
                return dayNameColor;
            }
            set
            {
                dayNameColor = value;
                Refresh();
            }
        }

        /// <summary>
        /// The color used to draw the background of the selected day.
        /// </summary>
        public Color HighlightBGColor
        {
            get
            {
                return highlightBGColor;
            }
            set
            {
                highlightBGColor = value;
                Refresh();
            }
        }

        /// <summary>
        /// The font used to draw the number of the days.
        /// </summary>
        public Font DateFont
        {
            get
            {
                return dateFont;
            }
            set
            {
                dateFont = value;
                Refresh();
            }
        }

        /// <summary>
        /// The font used to draw the day's names.
        /// </summary>
        public Font DayNameFont
        {
            get
            {
                return dayNameFont;
            }
            set
            {
                dayNameFont = value;
                Refresh();
            }
        }

        /// <summary>
        /// The font used to draw the Month and Year.
        /// </summary>
        public Font MonthYearFont
        {
            get
            {
                return MonthYear.Font;
            }
            set
            {
                // The picker's font drives both the header height in Locate and OnPaint and the
                // picker height in OnResize.
                MonthYear.Font = value;
                this.ResizeRedraw = true;
                Refresh();
            }
        }

        /// <summary>
        /// The pen used to draw the color and thickness of the line separator.
        /// </summary>
        public Pen SeparatorPen
        {
            get
            {
                return separatorPen;
            }
            set
            {
                separatorPen = value;
                Refresh();
            }
        }

        /// <summary>
        /// If true, two lines separate the Day, Month and Days.
        /// </summary>
        public bool DrawSeparators
        {
            get
            {
                return drawSeparators;
            }
            set
            {
                drawSeparators = value;
                Refresh();
            }
        }

        /// <summary>
		/// Usercontrols do not look good when the font is changed
		/// (they are drawn with parents font). We make the font inaccesible
		/// to the designer, so in most of all developer features are avoided.
		/// </summary>
		[Browsable(false),
		DesignerSerializationVisibility(
			 DesignerSerializationVisibility.Hidden)]
		public override Font Font
		{
			get{return base.Font;}
			set{base.Font=value;}
		}
        #endregion /Public Properties

        #region Public Handlers

        /// <summary>
        /// Loads the seven weekday abbreviations and the two button tooltips for CurrentUICulture,
        /// then reapplies the tooltips; the constructor calls it with the invariant culture, and
        /// the CurrentUICulture setter calls it again on each change.
        /// </summary>
        public void ApplyCurrentUICulture ()
        {
            strGlobalizedDays = new string[arrStringDays.Length];

            for (int i = 0; i < arrStringDays.Length; i++)
                strGlobalizedDays[i] = ResourceHelper.LoadString(
                        resourceAssembly,
                        stringResourceFileName,
                        arrStringDays[i],
                        CurrentUICulture);

            strButtonFirstRecordedDayTooltip = ResourceHelper.LoadString(
                    resourceAssembly,
                    stringResourceFileName,
                    "strTooltipButtonFirstRecordedDay",
                    CurrentUICulture);

            strButtonLastRecordedDayTooltip = ResourceHelper.LoadString(
                    resourceAssembly,
                    stringResourceFileName,
                    "strTooltipButtonLastRecordedDay",
                    CurrentUICulture);

            SetToolTipForChildsControls();
        }

        public void ApplyCurrentTimeZone()
        {
        }

        /// <summary>
        /// Does nothing until UserControlTooltip has been set; both that setter and
        /// ApplyCurrentUICulture call it, so whichever runs last applies the current texts.
        /// </summary>
        private void SetToolTipForChildsControls()
        {
            if (toolTip != null)
            {
                this.toolTip.SetToolTip(buttonFirstRecordedDay, strButtonFirstRecordedDayTooltip);
                this.toolTip.SetToolTip(buttonLastRecordedDay, strButtonLastRecordedDayTooltip);
            }
        }

        /// <summary>
        /// From a worker thread the request goes through Invoke, which blocks the caller until the
        /// UI thread has run SetCalendar; on the UI thread SetCalendar runs directly.
        /// </summary>
        public void AddRecordedDateList(System.Collections.ArrayList recordedDateList)
        {
            if (this.InvokeRequired)
            {
                if (SetCalendarDelegate != null)
                {
                    Invoke(SetCalendarDelegate, new object[2] {
                        this,
                        new ThreadCalendarEventArgs
                            (CALENDAR_ACTION.ADD_RECORDED_DATE, recordedDateList)
					});
                }
            }
            else
            {
                SetCalendar(this, new ThreadCalendarEventArgs
                        (CALENDAR_ACTION.ADD_RECORDED_DATE, recordedDateList));
            }
        }

        /// <summary>
        /// Same thread handling as AddRecordedDateList, with a clear request that carries no list.
        /// </summary>
        public void CleanRecordedDates()
        {
            if (this.InvokeRequired)
            {
                if (SetCalendarDelegate != null)
                {
                    Invoke(SetCalendarDelegate, new object[2] {
						this,
						new ThreadCalendarEventArgs
						    (CALENDAR_ACTION.CLEAR_ALL_RECORDED_DATE)
					});
                }
            }
            else
            {
                SetCalendar(this, new ThreadCalendarEventArgs
                        (CALENDAR_ACTION.CLEAR_ALL_RECORDED_DATE));
            }
        }

        /// <summary>
        /// Runs on the UI thread and is the only place recordedDatesArray and the enabled state of
        /// the jump buttons change.
        /// </summary>
        private void SetCalendar(object sender, ThreadCalendarEventArgs e)
        {
            switch (e.action)
            {
                case CALENDAR_ACTION.CLEAR_ALL_RECORDED_DATE:
                    {
                        recordedDatesArray.Clear();
                        // With no recorded dates the jump buttons are disabled, since
                        // FirstLastRecordedDay_Click needs at least one date.
                        buttonFirstRecordedDay.Enabled = false;
                        buttonLastRecordedDay.Enabled = false;
                        Refresh();
                    } break;

                case CALENDAR_ACTION.ADD_RECORDED_DATE:
                    {
                        // An empty batch disables the buttons and returns without repainting, and
                        // earlier recorded dates stay in the list.
                        if (e.dateList.Count == 0)
                        {
                            buttonFirstRecordedDay.Enabled = false;
                            buttonLastRecordedDay.Enabled = false;
                            return;
                        }
                        else
                        {
                            buttonFirstRecordedDay.Enabled = true;
                            buttonLastRecordedDay.Enabled = true;

                            DateTime utcTime = CSEnvironment.ENV_CONSTS.UTC_START_DATE;
                            for (int i = 0; i < e.dateList.Count; i++)
                            {
                                //// CONVERT SECONDS INTO DATE
                                utcTime = CSEnvironment.ENV_CONSTS.UTC_START_DATE;
                                utcTime = utcTime.AddSeconds(Convert.ToDouble(e.dateList[i]));

                                // CONVERT DATE IN UCT INTO LOCAL DATE
                                recordedDatesArray.Add(timeZone.ToLocalTime(utcTime));


                            }//for (int i = 0; i < recordDateList.Count; i ++)

                            // IF IT HAVE TO MOVE TO THE FIRST RECORDED DAY, CLICK ON THE BUTTON
                            if (this.bMoveFirst && this.canChangeDate == true)
                            {
                                // The one-shot move set by MoveToFirstRecordedDay fires only on a
                                // non-empty batch while date changes are allowed; otherwise the
                                // flag stays set for a later batch.
                                FirstLastRecordedDay_Click(this.buttonFirstRecordedDay, EventArgs.Empty);
                                bMoveFirst = false;
                            }

                            Refresh();
                        }
                    } break;
            }
        }
        #endregion /Public Handlers

        #region Private Handlers
        /// <summary>
        /// Uses the current cursor position rather than event coordinates, finds the cell under it
        /// and selects that date; returns true only when a date was selected.
        /// </summary>
        private bool Hit()
        {
            if (this.canChangeDate == false)
                return false;

            Point cursor = this.PointToClient(Control.MousePosition);
            foreach (Entry entry in this.Locate())
            {
                if (entry.Rectangle.Contains(cursor))
                {
                    // prevent to change to a day where there is no data.
                    try
                    {

                        // A date other than today must be in recordedDatesArray to be selectable,
                        // so clicks on days without recorded data are ignored; today is always
                        // selectable.
                        DateTime modifiedDate = entry.Value;

                        if (modifiedDate.Date != System.DateTime.Now.Date)
                        {


                            bool bItsModifiedDate;
                            bItsModifiedDate = false;

                            foreach (DateTime storedDate in this.recordedDatesArray)
                            {
                                if (storedDate.Date == modifiedDate.Date)
                                {
                                    bItsModifiedDate = true;
                                    break;
                                }
                            }

                            if (!bItsModifiedDate)
                            {
                                return false;
                            }
                            // else nothing
                        }
                        // else nothing
                    }
                    catch (Exception e)
                    {
                        // After the message the selection still goes ahead, since the code below
                        // runs whatever happened in the try.
                        System.Windows.Forms.MessageBox.Show(
                            "Problem in calendar: prevent changes to no data day" + e.Message);
                    }

                    // The Value setter finds this date in the visible grid and leaves the month
                    // alone, so a month change for a padding cell has to happen below.
                    this.Value = entry.Value;
                    // Padding cells belong to the previous or next month; with InactiveJump set,
                    // the picker steps one month toward the clicked date.
                    if (!entry.Active && this.InactiveJump)
                    {
                        int direction = 0;
                        // The picker holds the first of the shown month, so a padding date before
                        // it is in the previous month. Example: showing March and clicking 27
                        // February gives -1, moving to February.
                        if (this.MonthYear.Value > entry.Value)
                        {
                            direction = -1;
                        }
                        else
                        {
                            direction = 1;
                        }

                        try
                        {
                            // Stepping past the calendar's date limits throws; the exception is
                            // swallowed and the month stays where it was.
                            MonthYear.Value = MonthYear.Value.AddMonths(direction);
                        }
                        catch { }
                    }
                    this.Invalidate();
                    this.Update();
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Returns 42 cells starting on the Sunday on or before the first of the shown month, each
        /// with its date, whether it belongs to that month, and its rectangle. Hit and OnPaint both
        /// call it, so they always agree on the layout.
        /// </summary>
        private Entry[] Locate()
        {
            // A DateTimeFormatInfo built with no culture is culture-independent and its
            // FirstDayOfWeek is Sunday, matching the Sunday-first day names.
            DateTimeFormatInfo info = new DateTimeFormatInfo();
            DateTime year = this.MonthYear.Value;
            DateTime dt = new DateTime(year.Year, year.Month, 1);

            // Steps back day by day to the week start; if that reaches DateTime.MinValue an empty
            // array is returned, so callers then draw and hit no cells.
            while ((int)dt.DayOfWeek != (int)info.FirstDayOfWeek)
                if (dt == DateTime.MinValue)
                {
                    return new Entry[] { };
                }
                else
                {
                    dt = dt.AddDays(-1);
                };
            bool hit = false;

            // Six rows of seven cells cover any month: at most six padding days plus 31 days is
            // 37, so the next month's first day is always in the grid.
            Entry[] days = new Entry[42];
            using (Graphics g = this.CreateGraphics())
            {
                // Font heights are measured again on each call, so the layout follows font and
                // size changes without being cached anywhere.
                dayNameSize = g.MeasureString("X", this.DayNameFont);
                dateSize = g.MeasureString("X", this.DateFont);
                SizeF monthSize = g.MeasureString("X", this.MonthYearFont);

                // Top of the date area: two picker-font lines, one day-name line and a
                // twenty-fourth of the client height, the same formula OnPaint uses for the upper
                // separator. Example: heights of 14 with a client height of 162 give 28 + 14 + 6 =
                // 48.
                int y = (int)Math.Ceiling(
                    monthSize.Height * 2 +
                    dayNameSize.Height +
                    ClientRectangle.Height / 24
                    );
                // Height available for the rows down to the bottom margin; with the example above
                // and a margin of 10, 162 - 48 - 10 = 104.
                int height = (int)Math.Ceiling(
                    (double)(this.ClientRectangle.Height - y - HeightMargin)
                    );

                // Each column is a seventh of the width inside the margins, in integer pixels;
                // with a width of 150 and margins of 10, (150 - 20) / 7 = 18. The first row starts
                // a twelfth of the available height below the top, 48 + 104 / 12 = 56.
                Rectangle rect =
                    new Rectangle(
                    (ClientRectangle.Width - this.WidthMargin * 2) / 7,
                    y + height / 12,
                    (ClientRectangle.Width - this.WidthMargin * 2) / 7,
                    (int)Math.Ceiling(this.dateSize.Height));

                for (int i = 0; i < 6; i++)
                {
                    rect.X = this.WidthMargin;
                    for (int j = 0; j < 7; j++)
                    {
                        // The flag flips on each first day of a month: padding before the first is
                        // inactive, the shown month is active, and the days from the next first on
                        // are inactive again.
                        if (dt.Day == 1) hit = !hit;

                        Entry entry = new Entry();
                        entry.Value = dt;
                        entry.Active = hit;
                        entry.Rectangle = rect;
                        rect.X += (ClientRectangle.Width - this.WidthMargin * 2) / 7;
                        dt = dt.AddDays(1);

                        days[i * 7 + j] = entry;
                    }

                    // Rows share the height left after a twelfth is reserved above and below; with
                    // 104 that is ceil((104 - 16) / 6.0) = 15 pixels per row.
                    rect.Y += (int)Math.Ceiling(
                        (height - height / 12 * 2) / 6.0);

                }
            }

            // [ERROR 06/04/2006]: CALENDAR OBJECT HAVE MOVED
            GC.Collect();

            return days;
        }

        /// <summary>
        /// One grid cell as built by Locate; Value is always a midnight date and Active is true
        /// only for days of the shown month.
        /// </summary>
        class Entry
        {
            public DateTime Value;
            public Rectangle Rectangle;
            public bool Active;
        }
        /// <summary>
        /// A month change in the picker only repaints the grid; Value and the recorded dates stay
        /// as they were.
        /// </summary>
        private void MonthYearChangedHandler(object Sender, EventArgs e)
        {
            this.Invalidate();
            this.Update();
        }
        #endregion /Private Handlers

        #region Protected Handlers
        /// <summary>
        /// Resizes the control to the background image in place, keeping its top-left corner.
        /// </summary>
        protected void ResizeSkinnedCalendar()
        {
            if (this.BackgroundImage != null)
            {
                Rectangle theRectangle = this.Bounds;
                this.Bounds = new Rectangle(theRectangle.Left, theRectangle.Top,
                                            this.BackgroundImage.Width, this.BackgroundImage.Height);
            }
        }

        /// <summary>
        /// Outside the designer, when a background image is set, the clip region is set to the
        /// image bounds and the control takes the image size.
        /// </summary>
        protected void InitTrans()
        {
            if (!this.DesignMode && BackgroundImage != null)
            {
                GraphicsUnit unit = GraphicsUnit.Pixel;

                this.Region =
                    new Region(this.BackgroundImage.GetBounds(ref unit));
                this.Width = this.BackgroundImage.Width;
                this.Height = this.BackgroundImage.Height;
            }
        }

        /// <summary>
        /// Selection happens on press rather than release; the result of Hit is not used here.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            this.Hit();
            base.OnMouseDown(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
        }

        /// <summary>
        /// Draws the background, the separators, the day-name row and then each cell from Locate.
        /// The selected cell gets a filled shape and the highlight text color, other recorded days
        /// get the recorded color, and today gets an outline on top of whichever of these applies.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            GraphicControls.Utils.DrawHelper.Canvas canvas = new GraphicControls.Utils.DrawHelper.Canvas(e);

            if (canvas.Empty)
                return;

            Graphics g = canvas.Graphics;

            g.SmoothingMode = SmoothingMode.AntiAlias;
            g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;

            Rectangle rect = this.ClientRectangle;
            dateSize = g.MeasureString("X", this.DateFont);
            dayNameSize = g.MeasureString("X", this.DayNameFont);
            SizeF monthSize = g.MeasureString("X", this.MonthYearFont);

            // A background image is stretched over the whole client area; without one the
            // BackColor fill stands in for the empty OnPaintBackground.
            if (BackgroundImage != null)
                e.Graphics.DrawImage(BackgroundImage, this.ClientRectangle);
            else
                using (SolidBrush brush = new SolidBrush(BackColor))
                    g.FillRectangle(brush, rect);

            // The upper line sits exactly at the top of Locate's date area and the lower one at
            // its bottom limit, so any change to one formula has to be made in both places.
            if (DrawSeparators)
            {
                g.DrawLine(SeparatorPen, WidthMargin,
                    (int)Math.Ceiling(monthSize.Height * 2 + dayNameSize.Height +
                    ClientRectangle.Height / 24), ClientRectangle.Width - WidthMargin,
                    (int)Math.Ceiling(monthSize.Height * 2 + dayNameSize.Height +
                    ClientRectangle.Height / 24));

                g.DrawLine(SeparatorPen, WidthMargin, ClientRectangle.Height - HeightMargin,
                    ClientRectangle.Width - WidthMargin, ClientRectangle.Height - HeightMargin);
            }

            StringFormat format = new StringFormat();
            format.Alignment = StringAlignment.Center;
            format.LineAlignment = StringAlignment.Center;
            DateTimeFormatInfo info = new DateTimeFormatInfo();

            string[] names = strGlobalizedDays;

            // Day names occupy the line just below the two picker-font lines and use the same
            // column width and margins as the date cells below.
            for (int i = 0; i < names.Length; i++)
            {
                Rectangle cell = new Rectangle(
                    WidthMargin + (ClientRectangle.Width - this.WidthMargin * 2) / 7 * i,
                    (int)Math.Ceiling(monthSize.Height * 2),
                    (ClientRectangle.Width - this.WidthMargin * 2) / 7,
                    (int)Math.Ceiling(dayNameSize.Height));

                using (SolidBrush brush = new SolidBrush(DayNameColor))
                    g.DrawString(names[i].ToString(), DayNameFont, brush, cell, format);
            }

            // Locate measures again with its own Graphics, so the cell rectangles do not depend on
            // the measurements taken above.
            foreach (Entry entry in this.Locate())
            {
                Color color = entry.Active ? ActiveDateColor : InactiveDateColor;
                // The selected cell is filled before its number is drawn so the text stays on top;
                // being selected takes precedence over the recorded color.
                if (entry.Value.Date == this.Value.Date)
                {
                    using (SolidBrush brush = new SolidBrush(this.HighlightBGColor))
                    {
                        if (SelectionShape == SELECTION_SHAPE.Elipse)
                            g.FillEllipse(brush, entry.Rectangle);
                        else
                            g.FillRectangle(brush, entry.Rectangle);
                    }
                    color = HilightDateColor;

                }
                else
                {
                    // Linear scan of the recorded dates for each of the 42 cells; the first match
                    // by date decides the color.
                    foreach (System.DateTime day in this.recordedDatesArray)
                    {
                        if (day.Date == entry.Value.Date)
                        {
                            color = RecordedDateColor;
                            break;
                        }
                    }
                }
                // Today's outline is drawn whether or not the cell is selected or recorded, in the
                // same shape as the selection.
                if (entry.Value.Date == System.DateTime.Today.Date)
                {
                    using (Pen pen = new Pen(HilightContourColor))
                    {
                        if (SelectionShape == SELECTION_SHAPE.Elipse)
                            g.DrawEllipse(pen, entry.Rectangle);
                        else
                            g.DrawRectangle(pen, entry.Rectangle);
                    }
                }


                using (SolidBrush brush = new SolidBrush(color))
                    g.DrawString(entry.Value.Day.ToString(), DateFont, brush, entry.Rectangle, format);
            }
            canvas.Flush();
        }

        protected override void OnPaintBackground(System.Windows.Forms.PaintEventArgs e)
        {
        }

        /// <summary>
        /// WinForms calls OnResize from OnSizeChanged before the SizeChanged event is raised, so
        /// the picker here is resized before Calendar_SizeChanged positions the buttons against it.
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            using (Graphics g = this.MonthYear.CreateGraphics())
            {
                // The picker spans the width minus 3 pixels on each side, matching its location at
                // x = 3, and one and a half lines of its font tall.
                SizeF monthSize = g.MeasureString("X", this.MonthYear.Font);
                MonthYear.ClientSize =
                    new Size(this.Size.Width - 6, (int)(monthSize.Height * 1.5));
            }
            this.Refresh();
        }

        /// <summary>
        /// The clip region and size are set once the window handle exists, after the base class has
        /// handled its creation.
        /// </summary>
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            InitTrans();
        }

        // First or last recorded day, depending on the button pressed
        private void FirstLastRecordedDay_Click(object sender, System.EventArgs e)
        {
            // Blocked while date changes are not allowed, and nothing happens when no dates are
            // recorded.
            if (this.canChangeDate == false)
                return;

            if (this.recordedDatesArray.Count > 0)
            {
                if (sender == this.buttonFirstRecordedDay)
                {
                    // GET THE FIRST RECORDED DAY
                    int intFirstRecordedDay = 0;
                    // Linear scan for the smallest tick count; on a tie the earlier index is kept.
                    // The Value setter then drops the time of day and, since the stored value
                    // carries a time, moves the picker to that date's month.
                    DateTime firstDay = (DateTime)this.recordedDatesArray[0];
                    for (int i = 0; i < this.recordedDatesArray.Count; i++)
                    {
                        DateTime recordedDay = (DateTime)this.recordedDatesArray[i];
                        if (recordedDay.Ticks < firstDay.Ticks)
                        {
                            firstDay = (DateTime)this.recordedDatesArray[i];
                            intFirstRecordedDay = i;
                        }
                    }

                    // PAINT THE CALENDAR ON THAT DAY
                    this.Value = (DateTime)this.recordedDatesArray[intFirstRecordedDay];

                }
                else
                {
                    // GET THE LAST RECORDED DAY
                    int intLastRecordedDay = 0;
                    // Same scan for the largest tick count, again keeping the earlier index on a
                    // tie.
                    DateTime lastDay = (DateTime)this.recordedDatesArray[0];
                    for (int i = 0; i < this.recordedDatesArray.Count; i++)
                    {
                        DateTime recordedDay = (DateTime)this.recordedDatesArray[i];
                        if (recordedDay.Ticks > lastDay.Ticks)
                        {
                            lastDay = (DateTime)this.recordedDatesArray[i];
                            intLastRecordedDay = i;
                        }
                    }

                    // PAINT THE CALENDAR ON THAT DAY
                    this.Value = (DateTime)this.recordedDatesArray[intLastRecordedDay];
                }// if

            }// if
        }// end of function FirstLastRecordedDay_Click

        /// <summary>
        /// Centres both buttons vertically in the picker, 3 pixels in from its left and right
        /// edges. Example: a picker 21 high at y = 3 with 15-pixel buttons gives y = 3 + 3 = 6.
        /// </summary>
        private void Calendar_SizeChanged(object sender, System.EventArgs e)
        {
            // CENTER THE FIRST/LAST RECORDED DAYS BUTTONS VERTICALLY
            this.buttonFirstRecordedDay.Location =
                new Point(
                MonthYear.Location.X + 3,
                MonthYear.Location.Y + (MonthYear.ClientSize.Height - buttonFirstRecordedDay.Height) / 2);

            // CENTER THE LAST RECORDED DAYS BUTTONS VERTICALLY
            this.buttonLastRecordedDay.Location =
                new Point(
                MonthYear.Location.X + MonthYear.ClientSize.Width - 3 - buttonLastRecordedDay.Width,
                buttonFirstRecordedDay.Location.Y);
        }
        #endregion /Protected Handlers

        /// <summary>
        /// One-shot request consumed by the next non-empty recorded-date batch in SetCalendar,
        /// which then jumps to the earliest recorded day and clears the flag.
        /// </summary>
        private bool bMoveFirst = false;
        public void MoveToFirstRecordedDay(bool bMove)
        {
            this.bMoveFirst = bMove;
        }

        /// <summary>
        /// Indicate if the calendar is in a position to control the menu
        /// </summary>
        [NonSerializedAttribute]
        private bool canChangeDate = true;
        /// <summary>
        /// Indicate if the tables are in a position to control the menu
        /// </summary>
        [Browsable(false)]
        public bool CanChangeDate
        {
            // When false, clicks in the grid, the jump buttons and the automatic move to the first
            // recorded day are all ignored.
            set
            {
                this.canChangeDate = value;
            }
            get
            {
                return this.canChangeDate;
            }
        }
    }

    /// <summary>
    /// Event data for OnDateChangedHandler; CurrentDate is the new Value, which carries no time of
    /// day.
    /// </summary>
    public class DateChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Only a default; the constructor always overwrites it with the passed date.
        /// </summary>
        private DateTime currentDate = CSEnvironment.ENV_CONSTS.UTC_START_DATE;

        public DateChangedEventArgs(DateTime _currentDate)
        {
            this.currentDate = _currentDate;
        }

        public DateTime CurrentDate
        {
            get { return currentDate; }
        }
    }

}
