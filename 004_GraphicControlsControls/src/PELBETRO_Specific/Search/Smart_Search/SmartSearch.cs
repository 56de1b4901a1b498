/*
 * A control where the user picks a start and end time, a scan interval and a result display mode.
 * It raises SmartSearchChanged requests (start, stop, pause, resume, result selected) for a host
 * to act on, and shows what the host sends back. Host calls come in through public setters that
 * marshal onto the UI thread with Invoke and all end in SetSmartSearch, which dispatches on the
 * action carried by the event args. Each result becomes two DisplaySearchImage controls with the
 * same id, a thumbnail in panelImageItems and a text row in panelTextItems, and only one panel is
 * visible at a time. The click handlers and SetSmartSearch share the state field, the search
 * bounds and the isSearching flag. ApplyCurrentUICulture fills the button image arrays, the
 * message strings and both combo lists, so before it runs the arrays hold nulls and the combos are
 * empty.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Globalization;
using System.Reflection;
using System.Drawing;
using System.Threading;

using GraphicControls.Controls;
using GraphicControls.Controls.PELBETRO_Specific.Parent;
using GraphicControls.Controls.PELBETRO_Specific.Globalization_Interface;
using GraphicControls.Controls.Misc;
using GraphicControls.Utils;
using Resources;
using CSEnvironment;

namespace GraphicControls.Controls.PELBETRO_Specific.Search.Smart_Search
{
    /// <summary>
    /// Summary description for SmartSearch.
    /// </summary>
    public class SmartSearch : ParentUserControl, GlobalizationInterface
    {
        #region Variable and Constant

        // Multi-threaded Event handler
        private ThreadSmartSearchEventDelegate SetSmartSearchDelegate = null;

        /// <summary>
        /// Start bound of the current search in whole seconds, read from dateTimeStart.UTCInDouble
        /// when a start is requested; SetSmartSearch scales progress against it and searchEndTime.
        /// </summary>
        private int searchStartTime;
        /// <summary>
        /// End bound in whole seconds; btnStart_Click raises START only when it is strictly greater
        /// than searchStartTime, so the progress divisor is positive for any search this control
        /// started.
        /// </summary>
        private int searchEndTime;
        /// <summary>
        /// While true, progress updates leave the bar alone; ClearPanel sets it back to false and
        /// the Stop property exposes it to the host.
        /// </summary>
        private bool bSmartSearchStop;

        /// <summary>
        /// Last result handed in through SearchedImageSetting; the event args built for
        /// SetSmartSearch are filled from it.
        /// </summary>
        private SearchedImageDataParam SearchImageParam;


        // Event handling
        public event SmartSearchChangedEventHandler SmartSearchChanged;

        // The following 4 attributes are related to globalization
        private System.Globalization.CultureInfo cultureInfo = System.Globalization.CultureInfo.InvariantCulture;
        /// <summary>
        /// Assembly that holds both the localized bitmaps and the localized strings loaded in
        /// ApplyCurrentUICulture.
        /// </summary>
        private readonly Assembly resourceAssembly = ResourcesInterface.Assembly;
        /// <summary>
        /// Images and strings share this one resource base name; only the key passed to
        /// ResourceHelper tells them apart.
        /// </summary>
        private readonly string graphicResourceFileName = "Resources.Resources.Main_Panel.Search_Mode.SearchMode";
        private readonly string stringResourceFileName = "Resources.Resources.Main_Panel.Search_Mode.SearchMode";

        /// <summary>
        /// Static, so every SmartSearch instance shares one zone; the TimeZone setter changes it
        /// for all instances but only updates the pickers of the instance it is called on.
        /// </summary>
        static internal TimeZoneExtended timeZone = new TimeZoneExtended();

        private DateTime timeStamp = new DateTime();

        /// <summary>
        /// Raised just before each modal message box with that box's title and button kind, so a
        /// host can learn a dialog is about to open.
        /// </summary>
        public delegate void SubWindowCreatedDelegate(object sender, string strTitle, DIALOG_TYPE nType);
        public event SubWindowCreatedDelegate OnSubWindowCreated;

        /// <summary>
        /// Progress runs in tenths: the designer sets Maximum to 10 and SetSmartSearch scales
        /// values into that range.
        /// </summary>
        private System.Windows.Forms.ProgressBar progressBar;
        private System.Windows.Forms.Label labelEndDateTime;
        private System.Windows.Forms.Label labelStartDateTime;
        /// <summary>
        /// Thumbnail panel; it has the same bounds as panelTextItems, and comboBoxDisplayType shows
        /// one of the two and hides the other.
        /// </summary>
        private System.Windows.Forms.Panel panelImageItems;
        /// <summary>
        /// Text panel; its n-th child and panelImageItems' n-th child always describe the same
        /// result because AddImage adds one to each together.
        /// </summary>
        private System.Windows.Forms.Panel panelTextItems;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Container for the range, interval and display inputs, the two image buttons and the
        /// progress bar.
        /// </summary>
        private System.Windows.Forms.GroupBox groupBoxStartButtons;
        private System.Windows.Forms.GroupBox groupBoxSearchResult;
        
        /// <summary>
        /// Plain buttons that stay hidden; btnStart is still the button whose Enabled flag
        /// btnStart_Click, ResetAll and the start response toggle.
        /// </summary>
        private System.Windows.Forms.Button btnPause;
        private System.Windows.Forms.Button btnStart;

        /// <summary>
        /// Each array holds four images in the order normal, over, pressed, disabled, which is the
        /// index order SetSmartSearch copies onto the image buttons.
        /// </summary>
        private Image[] imagesPauseButton = new Image[4];
        private Image[] imagesContinueButton = new Image[4];
        private Image[] imagesStartButton = new Image[4];
        private Image[] imagesStopButton = new Image[4];
        private GraphicControls.Controls.ComboBoxes.ComboBoxFlat.ComboBox comboBoxDisplayType;
        /// <summary>
        /// Local copy of the search state; SetSmartSearch sets it from SET_SEARCH_STATE, stores
        /// FINISHED as STOPPED, and the click handlers read it to choose start or stop, pause or
        /// resume.
        /// </summary>
        private SMART_SEARCH_STATE smartSearchState;
        private GraphicControls.Controls.ComboBoxes.ComboBoxFlat.ComboBox comboBoxInterval;
        /// <summary>
        /// Image button whose images switch between pause and continue; its Click is wired to
        /// btnPause_Click.
        /// </summary>
        private GraphicControls.Controls.Buttons.Button buttonPauseContinue;
        /// <summary>
        /// Image button whose images switch between start and stop; its Click is wired to
        /// btnStart_Click.
        /// </summary>
        private GraphicControls.Controls.Buttons.Button buttonStartStop;
        private System.Windows.Forms.Label labelDisplay;
        private System.Windows.Forms.Label labelInterval;


        /// <summary>
        /// The localized strings below stay empty until ApplyCurrentUICulture loads them.
        /// </summary>
        private string strButtonImage = string.Empty;
        private string strButtonText = string.Empty;
        /// <summary>
        /// Text and title of the box shown when the chosen start time is not before the end time.
        /// </summary>
        private string strStartEndDatesMsg = string.Empty;
        private string strStartEndDatesTitle = string.Empty;

        /// <summary>
        /// Unit words joined with numbers to build the interval combo items.
        /// </summary>
        private string strHour = string.Empty;
        private string strMinute = string.Empty;
        private string strMinuteInPlural = string.Empty;
        private string strSecond = string.Empty;
        private string strNone = string.Empty;
        private string strSecondInPlural = string.Empty;

        /// <summary>
        /// Labels of the two display types; their order in the combo decides which panel index 0
        /// shows.
        /// </summary>
        private string strDisplayTypeThumbnails = string.Empty;
        private string strDisplayTypeText = string.Empty;

        /// <summary>
        /// In-use prompt texts; isRemote picks the server or remote wording.
        /// </summary>
        private string strMsgSmartSearchInUseServer = string.Empty;
        private string strMsgSmartSearchInUseRemote = string.Empty;
        private string strMsgSmartSearchInUseTitle = string.Empty;

        /// <summary>
        /// Text and title of the box shown when the result limit in AddImage is reached.
        /// </summary>
        private string strMsgSmartSearchExceedResultItems = string.Empty;
        private string strMsgSmartSearchExceedResultItemsTitle = string.Empty;

        /// <summary>
        /// True only while the state is STARTED; both result click handlers return early while it
        /// is set, so results can be picked only when the search is stopped, paused or finished.
        /// </summary>
        private bool isSearching; 
        
        /// <summary>
        /// Set by the host; chooses which in-use message the start response shows.
        /// </summary>
        private bool isRemote;

        /// <summary>
        /// IMAGEID of the last clicked result, or -1 for none; the same value indexes both panels
        /// because ids match child positions, so either click handler can repaint the previous
        /// item.
        /// </summary>
        private int OldSelectedImageIndex = -1;

        /// <summary>
        /// Pickers for the search range; UTCInDouble gives seconds and UTCInDateTime a DateTime on
        /// the same scale.
        /// </summary>
        private DateTimePickerExtended dateTimeStart;
        private DateTimePickerExtended dateTimeEnd;
        #endregion

        #region Constructor and Destructor
        /// <summary>
        /// Runs the designer setup first so the controls exist before handlers are attached and the
        /// state is set.
        /// </summary>
        public SmartSearch()
        {
            //  init componenets
            this.InitializeComponent();

            // Bound once here; each marshalling setter checks it for null before calling Invoke
            // with it.
            this.SetSmartSearchDelegate = new ThreadSmartSearchEventDelegate(this.SetSmartSearch);

            //  init all members
            this.smartSearchState = SMART_SEARCH_STATE.STOPPED;

            //  combo box changed handler
            this.comboBoxDisplayType.SelectedIndexChanged += new EventHandler(this.comboBoxDisplayType_SelectedIndexChanged);
            // Changing the end time stops a running search; the interval combo is wired the same
            // way in InitializeComponent.
            this.isSearching = false;
            this.dateTimeEnd.ValueChanged += new EventHandler(dateTimeEnd_ValueChanged);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only a managed dispose releases the designer components; the finalizer path leaves
            // them to the base class.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }
        #endregion

        #region Private methods
        //////////////////
        // Private methods
        //////////////////

        /// <summary>
        /// Get interval in seconds
        /// </summary>
        /// <returns></returns>
        private int GetSearchIntervalInSeconds()
        {
            // Maps the interval combo index to seconds in the same order InitIntervalComboBox adds
            // the items, e.g. index 4, "5 minutes", gives 300 and index 9, "1 hour", gives 3600.
            // Any other index, including -1 before the list is filled, gives 0, the same as
            // "none". Reordering the list requires changing both methods together.
            int nInterval = 0;

            switch (this.comboBoxInterval.SelectedIndex)
            {
                case 0:
                    nInterval = 0;
                    break;

                case 1:
                    nInterval = 1;
                    break;

                case 2:
                    nInterval = 30;
                    break;

                case 3:
                    nInterval = 60;
                    break;

                case 4:
                    nInterval = 300;
                    break;

                case 5:
                    nInterval = 600;
                    break;

                case 6:
                    nInterval = 900;
                    break;

                case 7:
                    nInterval = 1200;
                    break;

                case 8:
                    nInterval = 1800;
                    break;

                case 9:
                    nInterval = 3600;
                    break;

                default:
                    nInterval = 0;
                    break;
            }

            return nInterval;
        }

        /// <summary>
        /// btnStart clicked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// 
        private void btnStart_Click(object sender, System.EventArgs e)
        {
            // Start/stop toggle. When stopped it checks the range and asks the host to start; in
            // any other state it asks the host to stop. In both cases the shown state changes only
            // when the host reports back through SetSmartSearchState or a progress update.
            if (this.smartSearchState == SMART_SEARCH_STATE.STOPPED)
            {
                // The cast drops any fraction of a second, so both bounds are whole seconds.
                this.searchStartTime = (int)this.dateTimeStart.UTCInDouble;
                this.searchEndTime = (int)this.dateTimeEnd.UTCInDouble;

                //  Check Start, End Time
                if (this.searchStartTime >= searchEndTime)
                {
                    // Tells the host a dialog is opening before the modal box blocks this thread.
                    if (OnSubWindowCreated != null)
                    {
                        OnSubWindowCreated(this, strStartEndDatesTitle, DIALOG_TYPE.TYPE_OKCANCEL);
                    }

                    MessageBox.Show(this, this.strStartEndDatesMsg, this.strStartEndDatesTitle, MessageBoxButtons.OK,
                                    MessageBoxIcon.Information);

                    // Pulls the start back to the end so start equals end; a second press without
                    // editing still fails the check and shows the box again.
                    this.dateTimeStart.UTCInDateTime = this.dateTimeEnd.UTCInDateTime;
                    this.dateTimeStart.Focus();
                    return;
                }


                // True only for a call with a null sender, as made after the user answers Yes to
                // the in-use prompt or from AddImage's result limit; a button click passes false.
                bool choice = (sender == null ? true : false);

                if (this.SmartSearchChanged != null)
                {
                    this.SmartSearchChanged(this, new SetSmartSearchTimeEventArgs(SMART_SEARCH_CHANGE_ACTION.START, this.searchStartTime, this.searchEndTime,
                                            this.GetSearchIntervalInSeconds(), choice));
                }

                // Drops the old selection and old results before the host starts sending new ones.
                this.OldSelectedImageIndex = -1;
                this.ClearPanel();

                // The state stays STOPPED here; it becomes STARTED when the host calls
                // SetSmartSearchState or sends the first progress update.
                this.smartSearchState = SMART_SEARCH_STATE.STOPPED;
            }
            else
            {
                // Only the request is raised; the buttons and state change when the host reports
                // the new state.
                if (this.SmartSearchChanged != null)
                {
                    this.SmartSearchChanged(this, new SmartSearchChangedEventArgs(SMART_SEARCH_CHANGE_ACTION.STOP));
                }
            }

            // Stays disabled until the start response arrives or ResetAll runs, since both set it
            // back to enabled.
            this.btnStart.Enabled = false;
        }

        /// <summary>
        /// dsiText_ImageClickEvent
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dsiText_ImageClickEvent(object sender, CurrentImageEventArg e)
        {
            // Clicks are ignored while a search is running.
            if (this.IsSearching)
                return;

            // e.IMAGEINDEX is used as a child position; this works because AddImage gives each
            // control an IMAGEID equal to its position in the panel.
            DisplaySearchImage dsi = (DisplaySearchImage)panelTextItems.Controls[e.IMAGEINDEX];

            if (this.SmartSearchChanged != null)
            {   
                // Sends the channel, index and time of the picked result to the host.
                this.SmartSearchChanged(this, new SelectedImageEventArgs(dsi.CHID, dsi.INDEX, dsi.TIME));
            }

            // Makes the previously picked item repaint; -1 means nothing was picked since the last
            // start.
            if (this.OldSelectedImageIndex > -1)
            {
                ((DisplaySearchImage)panelTextItems.Controls[this.OldSelectedImageIndex]).Invalidate();
            }

            // Remembers the pick for the next click, and stores it in the panel Tag as well;
            // changing the display type resets the Tag to -1.
            this.OldSelectedImageIndex = dsi.IMAGEID;
            this.panelTextItems.Tag = dsi.IMAGEID;
            // Moves focus to the panel holding the picked row.
            panelTextItems.Select();
        }


        /// <summary>
        /// panelImageItems_MouseDown
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void panelImageItems_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Clicking empty space in the panel gives it focus.
            panelImageItems.Select();
        }

        /// <summary>
        /// panelTextItems_MouseDown
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void panelTextItems_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Same as the thumbnail panel: a click on empty space focuses the text panel.
            panelTextItems.Select();
        }

        /// <summary>
        /// btnPause clicked
        /// </summary>
        private void btnPause_Click(object sender, System.EventArgs e)
        {
            // Works as a pause/continue toggle. When paused it asks to resume and marks itself
            // STARTED at once. When started it only asks to pause and waits for the host to report
            // PAUSED. When stopped it does nothing.
            if (this.smartSearchState == SMART_SEARCH_STATE.PAUSED)
            {
                if (this.SmartSearchChanged != null)
                {
                    this.SmartSearchChanged(this, new SmartSearchChangedEventArgs(SMART_SEARCH_CHANGE_ACTION.RESUME));
                }

                this.SetSmartSearchState(SMART_SEARCH_STATE.STARTED);
            }
            else if (this.smartSearchState == SMART_SEARCH_STATE.STARTED)
            {
                if (this.SmartSearchChanged != null)
                {
                    this.SmartSearchChanged(this, new SmartSearchChangedEventArgs(SMART_SEARCH_CHANGE_ACTION.PAUSE));
                }
            }
        }

        /// <summary>
        /// comboBoxDisplayType SelectedIndexChanged
        /// </summary>
        private void comboBoxDisplayType_SelectedIndexChanged(object sender, System.EventArgs e)
        {    
            // Index 0 is the thumbnail entry, the first item InitDisplayTypeComboBox adds; any
            // other index shows the text rows.
            if (this.comboBoxDisplayType.SelectedIndex == 0)
            {
                this.panelTextItems.Visible = false;
                this.panelImageItems.Visible = true;
                this.panelImageItems.BringToFront();
            }
            else
            {
                this.panelImageItems.Visible = false;
                this.panelTextItems.Visible = true;
                this.panelTextItems.BringToFront();
            }

            // Both Tags are cleared to -1 when the view changes, whichever panel was shown.
            this.panelImageItems.Tag = -1;
            this.panelTextItems.Tag = -1;
        }

        /// <summary>
        /// When chahed value(Display Type, Interval, TimeZone ...), the Smart Search processing is stopped
        /// </summary>
        public void SmartSearchInitValuesHasChanged(object sender, System.EventArgs e)
        {
            // Raises STOP only when a search is not already stopped, so editing inputs while idle
            // sends nothing.
            if (this.smartSearchState != SMART_SEARCH_STATE.STOPPED && this.SmartSearchChanged != null)
            {
                this.SmartSearchChanged(this, new SmartSearchChangedEventArgs(SMART_SEARCH_CHANGE_ACTION.STOP));
            }
        }

        private void dateTimeEnd_ValueChanged(object sender, System.EventArgs e)
        {
            // An end-time edit counts as a changed input and goes through the same stop check.
            this.SmartSearchInitValuesHasChanged(sender, e);
        }

        private void comboBoxInterval_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // A new interval choice counts as a changed input and goes through the same stop
            // check.
            this.SmartSearchInitValuesHasChanged(sender, e);
        }


        #endregion

        #region Public methods
        //////////////
        // Properties
        //////////////
        public TimeZoneExtended TimeZone 
        {
            // Returns the static zone shared by all instances.
            get 
            {
                return timeZone;
            }

            set 
            {
                // Updates the shared static field, then pushes the zone into this instance's two
                // pickers so their seconds values use it.
                timeZone = value;
                this.dateTimeStart.TimeZone = value;
                this.dateTimeEnd.TimeZone = value;
                return;
            }
        }

        /// <summary>
        /// Hidden from the designer's property grid; the host sets it before a start.
        /// </summary>
        [Browsable(false)]
        public bool IsRemote 
        {
            get { return this.isRemote; }
            set { this.isRemote = value; }
        }

        /// <summary>
        /// Read-only outside; only this control changes the state, through SetSmartSearch.
        /// </summary>
        [Browsable(false)]
        public SMART_SEARCH_STATE CurrentSmartSearchState 
        {
            get { return this.smartSearchState; }
        }

        /// <summary>
        /// CurrentUICulture
        /// </summary>
        [Browsable(false)]
        public CultureInfo CurrentUICulture 
        {
            get { return this.cultureInfo; }
            set 
            {
                // Cultures are compared by name only, case-sensitively; assigning a culture with
                // the same name does not reload resources.
                if (String.Compare(this.cultureInfo.Name, value.Name, false, System.Globalization.CultureInfo.InvariantCulture) == 0)
                    return;
                
                this.cultureInfo = value;
                // Reloads every image, string and combo list for the new culture.
                ApplyCurrentUICulture();
            }
        }

        /// <summary>
        /// Write-only entry point for results. From a worker thread the value is stored and the add
        /// is marshalled with Invoke, which blocks the caller until the result is on screen; on the
        /// UI thread the delegate is called directly.
        /// </summary>
        public SearchedImageDataParam SearchedImageSetting
        {
            set
            {
                if (InvokeRequired)
                {
                    if (this.SetSmartSearchDelegate != null)
                    {
                        SearchImageParam = value;

                        // Event args are built from the stored copy, so the image pointer read by
                        // AddImage is the one passed in.
                        this.Invoke(SetSmartSearchDelegate, new object[] { this, new SearchedImageDataEventArgs(SearchImageParam.chID, SearchImageParam.index, SearchImageParam.time, SearchImageParam.mImage) });
                    }
                }
                else
                {
                    SearchImageParam = value;

                    SetSmartSearchDelegate(this, new SearchedImageDataEventArgs(SearchImageParam.chID, SearchImageParam.index, SearchImageParam.time, SearchImageParam.mImage));
                }
             }
        }

        /// <summary>
        /// State setter for the host; on a worker thread it marshals with Invoke, and on the UI
        /// thread it calls SetSmartSearch directly.
        /// </summary>
        public void SetSmartSearchState(SMART_SEARCH_STATE _searchState)
        {
            if (InvokeRequired)
            {
                if (this.SetSmartSearchDelegate != null)
                {
                    this.Invoke(SetSmartSearchDelegate,
                        new object[] { this, new SearchStateEventArgs(_searchState) });
                }
            }
            else
            {
                SetSmartSearch(this, new SearchStateEventArgs(_searchState));
            }
        }

        /// <summary>
        /// Progress setter for the host; _time is a position in the same seconds scale as the
        /// search bounds, and the value 1 is treated as complete.
        /// </summary>
        public void SetSmartSearchPro(int _time)
        {
            if (InvokeRequired)
            {
                if (this.SetSmartSearchDelegate != null)
                {
                    this.Invoke(SetSmartSearchDelegate,
                        new object[] { this, new SearchProcessEventArgs(_time) });
                }
            }
            else
            {
                SetSmartSearch(this, new SearchProcessEventArgs(_time));
            }
        }

        /// <summary>
        /// Read and written from outside as well as by SetSmartSearch, which sets it true only on
        /// STARTED.
        /// </summary>
        public bool IsSearching
        {
            get
            {
                return this.isSearching;
            }
            set
            {
                this.isSearching = value;
            }
        }

        /// <summary>
        /// Lets the host freeze the progress bar; ClearPanel clears it on every new start and on
        /// ResetAll.
        /// </summary>
        public bool Stop
        {
            get
            {
                return this.bSmartSearchStop;
            }
            set
            {
                this.bSmartSearchStop = value;
            }
        }

        //////////////////
        // Public methods
        //////////////////

        /// <summary>
        /// ApplyCurrentUICulture
        /// </summary>
        public void ApplyCurrentUICulture()
        {
            // The image buttons get the start and pause images here, the same images a STOPPED
            // state sets.
            this.buttonStartStop.NormalImage = ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileName, "smartsearchstart_1.png", this.CurrentUICulture);
            this.buttonStartStop.OverImage = ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileName, "smartsearchstart_2.png", this.CurrentUICulture);
            this.buttonStartStop.PressedImage = ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileName, "smartsearchstart_3.png", this.CurrentUICulture);
            this.buttonStartStop.DisabledImage = ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileName, "smartsearchstart_4.png", this.CurrentUICulture);

            this.buttonPauseContinue.NormalImage = ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileName, "smartsearchpause_1.png", this.CurrentUICulture);
            this.buttonPauseContinue.OverImage = ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileName, "smartsearchpause_2.png", this.CurrentUICulture);
            this.buttonPauseContinue.PressedImage = ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileName, "smartsearchpause_3.png", this.CurrentUICulture);
            this.buttonPauseContinue.DisabledImage = ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileName, "smartsearchpause_4.png", this.CurrentUICulture);

            // Fills the four-image arrays that SetSmartSearch swaps onto the buttons; until this
            // runs they hold nulls.
            this.imagesStartButton[0] = ResourceHelper.LoadBitmap(this.resourceAssembly, this.graphicResourceFileName, "smartsearchstart_1.png", this.CurrentUICulture);
            this.imagesStartButton[1] = ResourceHelper.LoadBitmap(this.resourceAssembly, this.graphicResourceFileName, "smartsearchstart_2.png", this.CurrentUICulture);
            this.imagesStartButton[2] = ResourceHelper.LoadBitmap(this.resourceAssembly, this.graphicResourceFileName, "smartsearchstart_3.png", this.CurrentUICulture);
            this.imagesStartButton[3] = ResourceHelper.LoadBitmap(this.resourceAssembly, this.graphicResourceFileName, "smartsearchstart_4.png", this.CurrentUICulture);
            this.imagesStopButton[0] = ResourceHelper.LoadBitmap(this.resourceAssembly, this.graphicResourceFileName, "smartsearchstop_1.png", this.CurrentUICulture);
            this.imagesStopButton[1] = ResourceHelper.LoadBitmap(this.resourceAssembly, this.graphicResourceFileName, "smartsearchstop_2.png", this.CurrentUICulture);
            this.imagesStopButton[2] = ResourceHelper.LoadBitmap(this.resourceAssembly, this.graphicResourceFileName, "smartsearchstop_3.png", this.CurrentUICulture);
            this.imagesStopButton[3] = ResourceHelper.LoadBitmap(this.resourceAssembly, this.graphicResourceFileName, "smartsearchstop_4.png", this.CurrentUICulture);
            this.imagesPauseButton[0] = ResourceHelper.LoadBitmap(this.resourceAssembly, this.graphicResourceFileName, "smartsearchpause_1.png", this.CurrentUICulture);
            this.imagesPauseButton[1] = ResourceHelper.LoadBitmap(this.resourceAssembly, this.graphicResourceFileName, "smartsearchpause_2.png", this.CurrentUICulture);
            this.imagesPauseButton[2] = ResourceHelper.LoadBitmap(this.resourceAssembly, this.graphicResourceFileName, "smartsearchpause_3.png", this.CurrentUICulture);
            this.imagesPauseButton[3] = ResourceHelper.LoadBitmap(this.resourceAssembly, this.graphicResourceFileName, "smartsearchpause_4.png", this.CurrentUICulture);
            this.imagesContinueButton[0] = ResourceHelper.LoadBitmap(this.resourceAssembly, this.graphicResourceFileName, "smartsearchcontinue_1.png", this.CurrentUICulture);
            this.imagesContinueButton[1] = ResourceHelper.LoadBitmap(this.resourceAssembly, this.graphicResourceFileName, "smartsearchcontinue_2.png", this.CurrentUICulture);
            this.imagesContinueButton[2] = ResourceHelper.LoadBitmap(this.resourceAssembly, this.graphicResourceFileName, "smartsearchcontinue_3.png", this.CurrentUICulture);
            this.imagesContinueButton[3] = ResourceHelper.LoadBitmap(this.resourceAssembly, this.graphicResourceFileName, "smartsearchcontinue_4.png", this.CurrentUICulture);

            // Label texts are set directly; the message strings below are only kept for later
            // boxes.
            this.labelInterval.Text = GraphicControls.Utils.ResourceHelper.LoadString(
                                            this.resourceAssembly, this.stringResourceFileName,
                                            "interval", this.CurrentUICulture);

            this.labelDisplay.Text = GraphicControls.Utils.ResourceHelper.LoadString(
                                        this.resourceAssembly, this.stringResourceFileName,
                                        "display", this.CurrentUICulture);

            this.labelStartDateTime.Text = GraphicControls.Utils.ResourceHelper.LoadString(
                                                this.resourceAssembly, this.stringResourceFileName,
                                                "labelStartDateTime", this.CurrentUICulture);

            this.labelEndDateTime.Text = GraphicControls.Utils.ResourceHelper.LoadString(
                                            this.resourceAssembly, this.stringResourceFileName,
                                            "labelEndDateTime", this.CurrentUICulture);

            // Message shown by btnStart_Click when the start is not before the end.
            this.strStartEndDatesMsg = GraphicControls.Utils.ResourceHelper.LoadString(
                                            this.resourceAssembly, this.stringResourceFileName,
                                            "msgStartDate", this.CurrentUICulture);
            this.strStartEndDatesTitle = GraphicControls.Utils.ResourceHelper.LoadString(
                                            this.resourceAssembly, this.stringResourceFileName,
                                            "msgStartDateTitle", this.CurrentUICulture);

            this.strButtonImage = GraphicControls.Utils.ResourceHelper.LoadString(
                                        this.resourceAssembly, this.stringResourceFileName,
                                        "buttonImage", this.CurrentUICulture);

            this.strButtonText = GraphicControls.Utils.ResourceHelper.LoadString(
                                        this.resourceAssembly, this.stringResourceFileName,
                                        "butonText", this.CurrentUICulture);

            // The unit words must be loaded before InitIntervalComboBox builds its items from
            // them.
            this.strHour = GraphicControls.Utils.ResourceHelper.LoadString(
                                        this.resourceAssembly, this.stringResourceFileName,
                                        "hour", this.CurrentUICulture);

            this.strMinute = GraphicControls.Utils.ResourceHelper.LoadString(
                                        this.resourceAssembly, this.stringResourceFileName,
                                        "minute", this.CurrentUICulture);

            this.strMinuteInPlural = GraphicControls.Utils.ResourceHelper.LoadString(
                                        this.resourceAssembly, this.stringResourceFileName,
                                        "minutes", this.CurrentUICulture);

            this.strNone = GraphicControls.Utils.ResourceHelper.LoadString(
                                        this.resourceAssembly, this.stringResourceFileName,
                                        "strNone", this.CurrentUICulture);

            this.strSecond = GraphicControls.Utils.ResourceHelper.LoadString(
                                        this.resourceAssembly, this.stringResourceFileName,
                                        "second", this.CurrentUICulture);

            this.strSecondInPlural = GraphicControls.Utils.ResourceHelper.LoadString(
                                        this.resourceAssembly, this.stringResourceFileName,
                                        "seconds", this.CurrentUICulture);

            // Display-type labels used by InitDisplayTypeComboBox at the end of this method.
            this.strDisplayTypeThumbnails = GraphicControls.Utils.ResourceHelper.LoadString(
                                                this.resourceAssembly, this.stringResourceFileName,
                                                "display_type_thumbnails", this.CurrentUICulture);

            this.strDisplayTypeText = GraphicControls.Utils.ResourceHelper.LoadString(
                                            this.resourceAssembly, this.stringResourceFileName,
                                            "display_type_text", this.CurrentUICulture);

            // In-use prompts for the start response; isRemote chooses which one is shown.
            this.strMsgSmartSearchInUseServer = GraphicControls.Utils.ResourceHelper.LoadString(
                                                    this.resourceAssembly, this.stringResourceFileName,
                                                    "msgSmartSearchInUseServer", this.CurrentUICulture);

            this.strMsgSmartSearchInUseRemote = GraphicControls.Utils.ResourceHelper.LoadString(
                                                    this.resourceAssembly, this.stringResourceFileName,
                                                    "msgSmartSearchInUseRemote", this.CurrentUICulture);

            this.strMsgSmartSearchInUseTitle = GraphicControls.Utils.ResourceHelper.LoadString(
                                                this.resourceAssembly, this.stringResourceFileName,
                                                "msgSmartSearchInUseTitle", this.CurrentUICulture);


            // Texts for the result limit box raised from AddImage.
            this.strMsgSmartSearchExceedResultItems = GraphicControls.Utils.ResourceHelper.LoadString(
                                                this.resourceAssembly, this.stringResourceFileName,
                                                "msgSmartSearchExceedResultItems", this.CurrentUICulture);


            this.strMsgSmartSearchExceedResultItemsTitle = GraphicControls.Utils.ResourceHelper.LoadString(
                                                this.resourceAssembly, this.stringResourceFileName,
                                                "msgSmartSearchExceedResultItemsTitle", this.CurrentUICulture);

            // The combos are rebuilt last because their items use the strings just loaded; both
            // selections return to index 0, thumbnails and no interval.
            this.InitDisplayTypeComboBox();
            this.InitIntervalComboBox();



        }//  ApplyCurrentUICulture


        /// <summary>
        /// Init the comboBoxDisplayType
        /// </summary>
        /// 
        private void InitDisplayTypeComboBox()
        {
            // Clears the list so a culture change replaces the items instead of adding a second
            // copy.
            if (this.comboBoxDisplayType.Items.Count > 0)
            {
                comboBoxDisplayType.Items.Clear();  
            }            
            
            //  insert display type as text and image
            this.comboBoxDisplayType.Items.Add(this.strDisplayTypeThumbnails);
            this.comboBoxDisplayType.Items.Add(this.strDisplayTypeText);

            // Index 0, thumbnails, is selected by default;
            // comboBoxDisplayType_SelectedIndexChanged treats this index as the thumbnail panel.
            this.comboBoxDisplayType.SelectedIndex = 0;
        }//  InitDisplayTypeComboBox


        /// <summary>
        /// Init the comboBoxInterval
        /// </summary>
        /// 
        private void InitIntervalComboBox()
        {
            // Clears the list before refilling, as on a culture change.
            if (this.comboBoxInterval.Items.Count > 0)
            {
                this.comboBoxInterval.Items.Clear();
            }

            // The order here must match the index switch in GetSearchIntervalInSeconds: none, 1 s,
            // 30 s, 1 min, 5, 10, 15, 20, 30 min, 1 h.
            this.comboBoxInterval.Items.Add(this.strNone);
            this.comboBoxInterval.Items.Add("1" + " " + this.strSecond);
            this.comboBoxInterval.Items.Add("30" + " " + this.strSecondInPlural);
            this.comboBoxInterval.Items.Add("1" + " " + this.strMinute);
            this.comboBoxInterval.Items.Add("5" + " " + this.strMinuteInPlural);
            this.comboBoxInterval.Items.Add("10" + " " + this.strMinuteInPlural);
            this.comboBoxInterval.Items.Add("15" + " " + this.strMinuteInPlural);
            this.comboBoxInterval.Items.Add("20" + " " + this.strMinuteInPlural);
            this.comboBoxInterval.Items.Add("30" + " " + this.strMinuteInPlural);
            this.comboBoxInterval.Items.Add("1" + " " + this.strHour);

            //  initial value - none
            this.comboBoxInterval.SelectedIndex = 0;
        }//  InitIntervalComboBox


        /// <summary>
        /// Thumbnail click handler, the counterpart of dsiText_ImageClickEvent; it also gives the
        /// clicked item the current culture before reporting it.
        /// </summary>
        private void SmartSearch_CurrentImageEventHandler(object sender, CurrentImageEventArg e)
        {
            if (this.IsSearching)
                return;

            // e.IMAGEINDEX is a child position in panelImageItems, valid because ids equal
            // positions.
            DisplaySearchImage dsi = (DisplaySearchImage)panelImageItems.Controls[e.IMAGEINDEX];
            dsi.CurrentUICulture = this.cultureInfo;
            
            if (this.SmartSearchChanged != null)
                this.SmartSearchChanged(this, new SelectedImageEventArgs(dsi.CHID, dsi.INDEX, dsi.TIME));

            // Repaints the previously picked thumbnail, if any.
            if (this.OldSelectedImageIndex > -1)
            {
                 ((DisplaySearchImage) panelImageItems.Controls[this.OldSelectedImageIndex]).Invalidate();
            }

            // Stores the new pick for the next click and in the panel Tag.
            this.OldSelectedImageIndex = dsi.IMAGEID;
            this.panelImageItems.Tag = dsi.IMAGEID;
            panelImageItems.Select();
        }


        /// <summary>
        /// SetSmartSearch
        /// </summary>
        private void SetSmartSearch(object sender, SetSmartSearchEventArgs e)
        {
            // Runs on the UI thread, reached directly or through Invoke. Each branch casts e with
            // as to the args type that goes with its action, so an action sent with a different
            // args type would give null there.
            switch (e.Action)
            {
                case SET_SMART_SEARCH_ACTION.ADD_RESULT:

                    // Adds one result to both panels.
                    SearchedImageDataEventArgs edt = e as SearchedImageDataEventArgs;

                    this.AddImage(edt.Param);
                    break;

                case SET_SMART_SEARCH_ACTION.SET_SEARCH_PROCESS:
                    
                    SearchProcessEventArgs ev = e as SearchProcessEventArgs;

                    int progressValue;

                    // Time 1 means complete, giving the full 10. Otherwise the position is scaled
                    // into tenths and rounded up, e.g. start 1000, end 2000, time 1450 gives
                    // 450*10/1000 = 4.5, then 5.
                    if (ev.Time != 1)
                    {
                        progressValue = (int)Math.Ceiling((float)(((ev.Time - this.searchStartTime) * 10f) / (this.searchEndTime - this.searchStartTime)));
                        
                    }
                    else
                    {
                        progressValue = 10;
                    }

                    //  monitor progressValue
                    if (progressValue > this.progressBar.Maximum)
                    {
                        // Clamped into the bar's range so a time outside the search bounds does
                        // not make setting Value throw.
                        progressValue = this.progressBar.Maximum;
                    }

                    if (progressValue < this.progressBar.Minimum)
                    {
                        progressValue = this.progressBar.Minimum;
                    }

                    //  update the progress UI
                    if (this.bSmartSearchStop == false)
                    {
                        // Skipped while the host has set Stop, so the bar keeps its last value.
                        this.progressBar.Value = (progressValue > 0 ? progressValue : 0);
                    }

                    if (this.smartSearchState == SMART_SEARCH_STATE.STOPPED)
                    {
                        // The first progress update for a search promotes the state to STARTED,
                        // which on this thread runs SetSmartSearch again with SET_SEARCH_STATE.
                        SetSmartSearchState(SMART_SEARCH_STATE.STARTED);
                    }

                    break;

                case SET_SMART_SEARCH_ACTION.SET_SEARCH_STATE:

                    // The branches below only reset images, the pause button, the progress bar and
                    // isSearching; the state field itself is set after them.
                    SearchStateEventArgs ess = e as SearchStateEventArgs;

                    //  set each buttons and panel/textbox state
                    if (ess.SearchState == SMART_SEARCH_STATE.STOPPED)
                    {
                        // Stopped: start and pause images, pause disabled, bar emptied.
                        this.buttonStartStop.NormalImage = this.imagesStartButton[0];
                        this.buttonStartStop.OverImage = this.imagesStartButton[1];
                        this.buttonStartStop.PressedImage = this.imagesStartButton[2];
                        this.buttonStartStop.DisabledImage = this.imagesStartButton[3];
                        this.buttonPauseContinue.NormalImage = this.imagesPauseButton[0];
                        this.buttonPauseContinue.OverImage = this.imagesPauseButton[1];
                        this.buttonPauseContinue.PressedImage = this.imagesPauseButton[2];
                        this.buttonPauseContinue.DisabledImage = this.imagesPauseButton[3];
                        this.buttonPauseContinue.Enabled = false;
                        this.progressBar.Value = 0;
                        this.isSearching = false;
                    }
                    else if (ess.SearchState == SMART_SEARCH_STATE.PAUSED)
                    {
                        // Paused: only the pause button changes, to continue images; the
                        // start/stop button keeps its stop images.
                        this.buttonPauseContinue.NormalImage = this.imagesContinueButton[0];
                        this.buttonPauseContinue.OverImage = this.imagesContinueButton[1];
                        this.buttonPauseContinue.PressedImage = this.imagesContinueButton[2];
                        this.buttonPauseContinue.DisabledImage = this.imagesContinueButton[3];
                        this.isSearching = false;
                    }
                    else if (ess.SearchState == SMART_SEARCH_STATE.STARTED)
                    {
                        // Started: stop and pause images, pause enabled, and result clicks ignored
                        // until the search stops or pauses.
                        this.buttonStartStop.NormalImage = this.imagesStopButton[0];
                        this.buttonStartStop.OverImage = this.imagesStopButton[1];
                        this.buttonStartStop.PressedImage = this.imagesStopButton[2];
                        this.buttonStartStop.DisabledImage = this.imagesStopButton[3];
                        this.buttonPauseContinue.NormalImage = this.imagesPauseButton[0];
                        this.buttonPauseContinue.OverImage = this.imagesPauseButton[1];
                        this.buttonPauseContinue.PressedImage = this.imagesPauseButton[2];
                        this.buttonPauseContinue.DisabledImage = this.imagesPauseButton[3];
                        this.buttonPauseContinue.Enabled = true;
                        this.isSearching = true;
                    }
                    else if (ess.SearchState == SMART_SEARCH_STATE.FINISHED)
                    {
                        // Finished: same buttons as stopped, but the bar is left full.
                        this.buttonStartStop.NormalImage = this.imagesStartButton[0];
                        this.buttonStartStop.OverImage = this.imagesStartButton[1];
                        this.buttonStartStop.PressedImage = this.imagesStartButton[2];
                        this.buttonStartStop.DisabledImage = this.imagesStartButton[3];
                        this.buttonPauseContinue.NormalImage = this.imagesPauseButton[0];
                        this.buttonPauseContinue.OverImage = this.imagesPauseButton[1];
                        this.buttonPauseContinue.PressedImage = this.imagesPauseButton[2];
                        this.buttonPauseContinue.DisabledImage = this.imagesPauseButton[3];
                        this.buttonPauseContinue.Enabled = false;
                        this.progressBar.Value = this.progressBar.Maximum;
                        this.isSearching = false;
                    }

                    // FINISHED is stored as STOPPED, so the next start/stop click starts a new
                    // search instead of sending STOP.
                    if (ess.SearchState == SMART_SEARCH_STATE.FINISHED)
                    {
                        this.smartSearchState = SMART_SEARCH_STATE.STOPPED;
                    }
                    else
                    {
                        this.smartSearchState = ess.SearchState;
                    }
                
                    break;

                case SET_SMART_SEARCH_ACTION.SET_CAN_SELECT_RESULT:

                    // Disables or enables the whole control, its inputs and result panels
                    // included.
                    CanSelectResultEventArgs et = e as CanSelectResultEventArgs;
                    this.Enabled = et.CanSelectResult;
                    break;

                case SET_SMART_SEARCH_ACTION.RESPONSE_START_SMART_SEARCH:

                    // Success false means the search is in use. A Yes answer calls btnStart_Click
                    // with a null sender, which, with the state stopped, checks the range again
                    // and raises START with choice true. No is the default button.
                    if (e.Success == false)  // in use now
                    {
                        if (this.isRemote == false)
                        {
                            if (OnSubWindowCreated != null)
                            {
                                OnSubWindowCreated(this, strMsgSmartSearchInUseTitle, DIALOG_TYPE.TYPE_YESNO);
                            }

                            if (System.Windows.Forms.DialogResult.Yes == System.Windows.Forms.MessageBox.Show(this,
                                this.strMsgSmartSearchInUseServer, this.strMsgSmartSearchInUseTitle,
                                System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question,
                                System.Windows.Forms.MessageBoxDefaultButton.Button2))
                            {
                                 this.btnStart_Click(null, System.EventArgs.Empty);
                            }

                        }
                        else
                        {
                            if (OnSubWindowCreated != null)
                            {
                                OnSubWindowCreated(this, strMsgSmartSearchInUseTitle, DIALOG_TYPE.TYPE_YESNO);
                            }

                            if (System.Windows.Forms.DialogResult.Yes == System.Windows.Forms.MessageBox.Show(this,
                                this.strMsgSmartSearchInUseRemote, this.strMsgSmartSearchInUseTitle,
                                System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question,
                                System.Windows.Forms.MessageBoxDefaultButton.Button2))
                            {
                                this.btnStart_Click(null, System.EventArgs.Empty);
                            }
                        }
                       
                    }

                    // Runs after any retry above has returned, so btnStart ends enabled whether
                    // the start succeeded, failed or was retried.
                    this.btnStart.Enabled = true;  // by default
                    break;

                case SET_SMART_SEARCH_ACTION.SHOW_EXCEED_RESULT_ITEMS :

                    // The host hears about the box before it blocks this thread.
                    if (OnSubWindowCreated != null)
                    {
                        OnSubWindowCreated(this, strMsgSmartSearchExceedResultItemsTitle, DIALOG_TYPE.TYPE_OKCANCEL);
                    }

                    MessageBox.Show(this, this.strMsgSmartSearchExceedResultItems, this.strMsgSmartSearchExceedResultItemsTitle,
                                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

                    break;

                default:
                    break;

            }//  switch
        }//  SetSmartSearch

        /// <summary>
        /// Run on its own thread from AddImage, so InvokeRequired is true and the box is shown
        /// through Invoke on the UI thread.
        /// </summary>
        private void StartExceedResultItemsDialog()
        {
            if (InvokeRequired)
            {
                if (this.SetSmartSearchDelegate != null)
                {
                    this.Invoke(SetSmartSearchDelegate,
                        new object[] { this, new SetSmartSearchEventArgs(SET_SMART_SEARCH_ACTION.SHOW_EXCEED_RESULT_ITEMS) });
                }
            }
            else
            {
                SetSmartSearch(this, new SetSmartSearchEventArgs(SET_SMART_SEARCH_ACTION.SHOW_EXCEED_RESULT_ITEMS));
            }
        }



        /// <summary>
        /// AddImage
        /// </summary>
        private unsafe void AddImage(SearchedImageDataParam _sidp)
        {
            // Caps results at 1000 per search; the thumbnail panel count stands for both panels.
            if (this.panelImageItems.Controls.Count >= 1000)
                return;

            #region panelTextItems
            
            // Layout is suspended while both controls are added and resumed at the end.
            this.panelImageItems.SuspendLayout();
            this.panelTextItems.SuspendLayout();

            // Both new controls get the current count, so the n-th result has id n in both panels,
            // matching its child position.
            DisplaySearchImage dsiImage = new DisplaySearchImage(this.panelImageItems.Controls.Count);
            DisplaySearchImage dsiText = new DisplaySearchImage(this.panelTextItems.Controls.Count);

            dsiImage.CurrentUICulture = this.cultureInfo;
            dsiText.CurrentUICulture = this.cultureInfo;

            dsiImage.IMAGEID = this.panelImageItems.Controls.Count;
            dsiText.IMAGEID = this.panelTextItems.Controls.Count;

            // Text rows are 15 px apart starting at y = 3, so the third result (count 2) sits at y
            // = 33; the thumbnail count is used because both panels grow together.
            dsiText.Location = new Point(10, 3 + panelImageItems.Controls.Count * 15);
            dsiText.Size = new System.Drawing.Size(190, 12);

            dsiText.INDEX = _sidp.index;
            dsiText.TimeFormat = this.dateTimeStart.StrTimeFormat;
            dsiText.TIME = _sidp.time;
            dsiText.CHID = _sidp.chID;
            dsiText.BIMAGE = false;

            // Scrolling back to the top first makes the computed y an absolute position in the
            // panel, not one relative to the scrolled view.
            this.panelTextItems.AutoScrollPosition = new Point(0, 0);
            this.panelTextItems.Controls.Add(dsiText);

            #endregion

            #region panelImageItems

            // Thumbnails are centred across the panel and placed 84 px apart, an 80 px tile plus a
            // 4 px gap: the third result goes to y = 1 + 2*84 = 169.
            dsiImage.Location = new Point((this.panelImageItems.Width - dsiImage.Width) / 2,
                                        1 + panelImageItems.Controls.Count * 84);
            dsiImage.Size = new System.Drawing.Size(80, 80);
            
            dsiImage.INDEX = _sidp.index;
            dsiImage.TimeFormat = this.dateTimeStart.StrTimeFormat;
            dsiImage.TIME = _sidp.time;
            dsiImage.CHID = _sidp.chID;

            // Marks this control as the thumbnail form of the result; its text twin has it false.
            dsiImage.BIMAGE = true;

            #region Copy Test
            // image pixel data copy to image
            byte[] pbuf = new byte[14400];

            // The buffer is pinned only inside this block, where its rows are copied into the
            // bitmap that dsiImage.IMAGE copies in turn.
            fixed (byte* srcp = &pbuf[0])
            {
                // Copies one 80 by 60 frame at 3 bytes per pixel, 14400 bytes, from the unmanaged
                // pointer into the pinned buffer, so mImage must point to at least that many
                // bytes.
                CSEnvironment.Win32.memcpy((void*)srcp, (void*)_sidp.mImage, 80*60*3);
                // Into the bitmap's own pixels: GDI+ under Mono draws a 24-bit bitmap that wraps a
                // buffer of the caller's as blank.
                using (Bitmap bmp = new Bitmap(80, 60, System.Drawing.Imaging.PixelFormat.Format24bppRgb))
                {
                    // Locks the whole bitmap for writing in the same 24-bit format as the source.
                    System.Drawing.Imaging.BitmapData bits = bmp.LockBits(new Rectangle(0, 0, 80, 60), System.Drawing.Imaging.ImageLockMode.WriteOnly, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
                    // Copies row by row because Stride can be larger than the 240 packed source
                    // bytes of each row.
                    for (int y = 0; y < 60; y++)
                        CSEnvironment.Win32.memcpy((byte*)bits.Scan0 + y * bits.Stride, srcp + y * 240, 240);
                    // The bits are unlocked before the bitmap is handed on and disposed at the end
                    // of the using block.
                    bmp.UnlockBits(bits);
                    dsiImage.IMAGE = bmp;
                }
            }

            #endregion

            // Both controls report clicks to this control's handlers, which look up the item by
            // its child position.
            dsiImage.ImageClickEvent += new ImageClickHandler(this.SmartSearch_CurrentImageEventHandler);
            dsiText.ImageClickEvent += new ImageClickHandler(dsiText_ImageClickEvent);

            // Same reset as for the text panel, so the thumbnail's y is an absolute position.
            this.panelImageItems.AutoScrollPosition = new Point(0, 0);
            this.panelImageItems.Controls.Add(dsiImage);

            #endregion

            // Lays out both panels once now that both controls are in.
            this.panelImageItems.ResumeLayout(true);
            this.panelTextItems.ResumeLayout(true);

            // Repaints the thumbnail panel to show the new tile.
            this.panelImageItems.Invalidate(false);

            // At exactly 1000 results it calls btnStart_Click with a null sender; while the search
            // is not stopped that raises STOP. The limit box opens on a new STA thread so
            // AddImage, and the Invoke caller waiting on it, can return first.
            if (panelImageItems.Controls.Count == 1000)
            {
                this.btnStart_Click(null, System.EventArgs.Empty);

                Thread th = new Thread(new ThreadStart(StartExceedResultItemsDialog));
                th.SetApartmentState(ApartmentState.STA);
                th.Start();
    
            }

        }//  AddImage


        /// <summary>
        /// Use to initialize the control for a new routine
        /// </summary>
        public void ResetAll()
        {
            // Re-enables btnStart and empties both panels and the progress bar for a new session.
            this.btnStart.Enabled = true;
            this.ClearPanel();
        }
    
        /// <summary>
        /// clead panel
        /// </summary>
        private void ClearPanel()
        {
            // Both collections are copied first because Clear only removes the children; each
            // removed control is disposed afterwards. This runs only when the thumbnail panel has
            // items, and the text panel always has the same count.
            if (panelImageItems.Controls.Count > 0)
            {
                Control[] oldImageItems = new Control[panelImageItems.Controls.Count];
                panelImageItems.Controls.CopyTo(oldImageItems, 0);
                Control[] oldTextItems = new Control[panelTextItems.Controls.Count];
                panelTextItems.Controls.CopyTo(oldTextItems, 0);

                panelImageItems.Controls.Clear();
                panelTextItems.Controls.Clear();

                foreach (Control oldItem in oldImageItems)
                {
                    oldItem.Dispose();
                }

                foreach (Control oldItem in oldTextItems)
                {
                    oldItem.Dispose();
                }
            }

            // The bar goes back to 0 and progress updates are allowed again on every call, even
            // when the panels were already empty.
            this.progressBar.Value = 0;
            this.bSmartSearchStop = false;
        }//  ClearPanel


        /// <summary>
        /// Set Time from preview panel
        /// </summary>
        public void SetSmartSearchTime(int _time)
        {

            
            // _time is a count of seconds from ENV_CONSTS.UTC_START_DATE. The end is set one
            // minute later, e.g. _time = 90 gives start = base + 90 s and end = base + 150 s.
            DateTime dtStartTime = CSEnvironment.ENV_CONSTS.UTC_START_DATE.AddSeconds((double)_time);
            this.dateTimeStart.UTCInDateTime = dtStartTime;

            DateTime dtEndTime = dtStartTime.AddMinutes(1);
            this.dateTimeEnd.UTCInDateTime = dtEndTime;

         }//  SetSmartSearchTime

        /// <summary>
        /// ResponseStartSmartSearchMT
        /// </summary>
        /// <param name="_success"></param>
        public void ResponseStartSmartSearchMT(bool _success)
        {
            // Marshals the host's start answer onto the UI thread; the RESPONSE_START_SMART_SEARCH
            // branch then shows the in-use prompt or simply re-enables btnStart.
            if (InvokeRequired)
            {
                if (this.SetSmartSearchDelegate != null)
                {
                    this.Invoke(this.SetSmartSearchDelegate,
                        new object[] { this, new SetSmartSearchEventArgs(SET_SMART_SEARCH_ACTION.RESPONSE_START_SMART_SEARCH, _success) });
                }
            }
            else
            {
                SetSmartSearch(this, new SetSmartSearchEventArgs(SET_SMART_SEARCH_ACTION.RESPONSE_START_SMART_SEARCH, _success));
            }

        }//  ResponseStartSmartSearch

        /// <summary>
        /// SetCanSelectResultMT
        /// </summary>
        /// <param name="_canSelect"></param>
        public void SetCanSelectResultMT(bool _canSelect)
        {
            // Marshals the enable flag onto the UI thread; the SET_CAN_SELECT_RESULT branch sets
            // Enabled on the whole control.
            if (InvokeRequired)
            {
                if (this.SetSmartSearchDelegate != null)
                {
                    this.Invoke(SetSmartSearchDelegate, new object[] { this, new CanSelectResultEventArgs(_canSelect) });
                }
            }
            else
            {
                SetSmartSearch(this, new CanSelectResultEventArgs(_canSelect));
            }
        }

        /// <summary>
        /// Later results also use the new format, since AddImage copies it from dateTimeStart.
        /// </summary>
        public void SetClockDisplayFormat(string _timeFormat)
        {
            this.dateTimeStart.StrTimeFormat = _timeFormat;
            this.dateTimeEnd.StrTimeFormat = _timeFormat;

            //  change the format of the search result object
            foreach (Control ct in this.panelTextItems.Controls)
            {
                // Only result items are updated; other child controls are skipped.
                if (ct is DisplaySearchImage)
                {
                    ((DisplaySearchImage)ct).TimeFormat = _timeFormat;
                } //  if
            }//  foreach

            // The thumbnails get the same format so both views show times the same way.
            foreach (Control ct in this.panelImageItems.Controls)
            {
                if (ct is DisplaySearchImage)
                {
                    ((DisplaySearchImage)ct).TimeFormat = _timeFormat;
                } //  if
            }//  foreach

        }//  SetClockDisplayFormat


        #endregion

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SmartSearch));
            this.buttonPauseContinue = new GraphicControls.Controls.Buttons.Button();
            this.buttonStartStop = new GraphicControls.Controls.Buttons.Button();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.groupBoxStartButtons = new System.Windows.Forms.GroupBox();
            this.comboBoxInterval = new GraphicControls.Controls.ComboBoxes.ComboBoxFlat.ComboBox();
            this.comboBoxDisplayType = new GraphicControls.Controls.ComboBoxes.ComboBoxFlat.ComboBox();
            this.labelDisplay = new System.Windows.Forms.Label();
            this.labelEndDateTime = new System.Windows.Forms.Label();
            this.labelStartDateTime = new System.Windows.Forms.Label();
            this.btnPause = new System.Windows.Forms.Button();
            this.btnStart = new System.Windows.Forms.Button();
            this.labelInterval = new System.Windows.Forms.Label();
            this.dateTimeEnd = new GraphicControls.Controls.Misc.DateTimePickerExtended();
            this.dateTimeStart = new GraphicControls.Controls.Misc.DateTimePickerExtended();
            this.groupBoxSearchResult = new System.Windows.Forms.GroupBox();
            this.panelImageItems = new System.Windows.Forms.Panel();
            this.panelTextItems = new System.Windows.Forms.Panel();
            this.groupBoxStartButtons.SuspendLayout();
            this.groupBoxSearchResult.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonPauseContinue
            // 
            this.buttonPauseContinue.AllowToggleWhenEnableFalse = false;
            this.buttonPauseContinue.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.buttonPauseContinue.BackColor = System.Drawing.Color.Transparent;
            this.buttonPauseContinue.DisplayButtonText = "";
            this.buttonPauseContinue.DisplayTextColor = System.Drawing.Color.WhiteSmoke;
            this.buttonPauseContinue.DragAndDrop = false;
            this.buttonPauseContinue.EnableText = false;
            this.buttonPauseContinue.ForeColor = System.Drawing.Color.Transparent;
            this.buttonPauseContinue.Location = new System.Drawing.Point(90, 159);
            this.buttonPauseContinue.Name = "buttonPauseContinue";
            this.buttonPauseContinue.NormalImage = ((System.Drawing.Image)(resources.GetObject("buttonPauseContinue.NormalImage")));
            this.buttonPauseContinue.Size = new System.Drawing.Size(63, 24);
            this.buttonPauseContinue.SizeOfFont = 15;
            this.buttonPauseContinue.TabIndex = 0;
            this.buttonPauseContinue.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.buttonPauseContinue.TextAlignment = System.Drawing.StringAlignment.Center;
            this.buttonPauseContinue.TransparencyEnabled = false;
            this.buttonPauseContinue.TransparentPoint = new System.Drawing.Point(1, 1);
            this.buttonPauseContinue.UseAlphaChannel = false;
            this.buttonPauseContinue.Click += new System.EventHandler(this.btnPause_Click);
            // 
            // buttonStartStop
            // 
            this.buttonStartStop.AllowToggleWhenEnableFalse = false;
            this.buttonStartStop.BackColor = System.Drawing.Color.Transparent;
            this.buttonStartStop.DisplayButtonText = "";
            this.buttonStartStop.DisplayTextColor = System.Drawing.Color.WhiteSmoke;
            this.buttonStartStop.DragAndDrop = false;
            this.buttonStartStop.EnableText = false;
            this.buttonStartStop.ForeColor = System.Drawing.Color.Transparent;
            this.buttonStartStop.Location = new System.Drawing.Point(13, 159);
            this.buttonStartStop.Name = "buttonStartStop";
            this.buttonStartStop.NormalImage = ((System.Drawing.Image)(resources.GetObject("buttonStartStop.NormalImage")));
            this.buttonStartStop.Size = new System.Drawing.Size(63, 24);
            this.buttonStartStop.SizeOfFont = 15;
            this.buttonStartStop.TabIndex = 2;
            this.buttonStartStop.TextAlignment = System.Drawing.StringAlignment.Center;
            this.buttonStartStop.TransparencyEnabled = false;
            this.buttonStartStop.TransparentPoint = new System.Drawing.Point(1, 1);
            this.buttonStartStop.UseAlphaChannel = false;
            this.buttonStartStop.Click += new System.EventHandler(this.btnStart_Click);
            // 
            // progressBar
            // 
            this.progressBar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.progressBar.Location = new System.Drawing.Point(7, 146);
            this.progressBar.Maximum = 10;
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(152, 8);
            this.progressBar.TabIndex = 0;
            // 
            // groupBoxStartButtons
            // 
            this.groupBoxStartButtons.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxStartButtons.Controls.Add(this.buttonStartStop);
            this.groupBoxStartButtons.Controls.Add(this.buttonPauseContinue);
            this.groupBoxStartButtons.Controls.Add(this.comboBoxInterval);
            this.groupBoxStartButtons.Controls.Add(this.comboBoxDisplayType);
            this.groupBoxStartButtons.Controls.Add(this.labelDisplay);
            this.groupBoxStartButtons.Controls.Add(this.labelEndDateTime);
            this.groupBoxStartButtons.Controls.Add(this.labelStartDateTime);
            this.groupBoxStartButtons.Controls.Add(this.btnPause);
            this.groupBoxStartButtons.Controls.Add(this.btnStart);
            this.groupBoxStartButtons.Controls.Add(this.progressBar);
            this.groupBoxStartButtons.Controls.Add(this.labelInterval);
            this.groupBoxStartButtons.Controls.Add(this.dateTimeEnd);
            this.groupBoxStartButtons.Controls.Add(this.dateTimeStart);
            this.groupBoxStartButtons.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBoxStartButtons.Location = new System.Drawing.Point(2, 0);
            this.groupBoxStartButtons.Name = "groupBoxStartButtons";
            this.groupBoxStartButtons.Size = new System.Drawing.Size(166, 192);
            this.groupBoxStartButtons.TabIndex = 50;
            this.groupBoxStartButtons.TabStop = false;
            // 
            // comboBoxInterval
            // 
            this.comboBoxInterval.BackColor = System.Drawing.SystemColors.Control;
            this.comboBoxInterval.DropDownWidth = 104;
            this.comboBoxInterval.EnableEdit = false;
            this.comboBoxInterval.EnableItemMask = ((ulong)(0ul));
            this.comboBoxInterval.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboBoxInterval.Location = new System.Drawing.Point(57, 90);
            this.comboBoxInterval.Name = "comboBoxInterval";
            this.comboBoxInterval.SelectedIndex = -1;
            this.comboBoxInterval.SelectedItem = null;
            this.comboBoxInterval.Size = new System.Drawing.Size(104, 20);
            this.comboBoxInterval.TabIndex = 92;
            this.comboBoxInterval.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.comboBoxInterval.VisibleItemsNumber = 10;
            this.comboBoxInterval.SelectedIndexChanged += new System.EventHandler(this.comboBoxInterval_SelectedIndexChanged);
            // 
            // comboBoxDisplayType
            // 
            this.comboBoxDisplayType.BackColor = System.Drawing.SystemColors.Control;
            this.comboBoxDisplayType.DropDownWidth = 104;
            this.comboBoxDisplayType.EnableEdit = false;
            this.comboBoxDisplayType.EnableItemMask = ((ulong)(0ul));
            this.comboBoxDisplayType.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboBoxDisplayType.Location = new System.Drawing.Point(57, 117);
            this.comboBoxDisplayType.Name = "comboBoxDisplayType";
            this.comboBoxDisplayType.SelectedIndex = -1;
            this.comboBoxDisplayType.SelectedItem = null;
            this.comboBoxDisplayType.Size = new System.Drawing.Size(104, 20);
            this.comboBoxDisplayType.TabIndex = 90;
            this.comboBoxDisplayType.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.comboBoxDisplayType.VisibleItemsNumber = 10;
            // 
            // labelDisplay
            // 
            this.labelDisplay.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.labelDisplay.Location = new System.Drawing.Point(5, 119);
            this.labelDisplay.Name = "labelDisplay";
            this.labelDisplay.Size = new System.Drawing.Size(82, 16);
            this.labelDisplay.TabIndex = 91;
            this.labelDisplay.Text = "Display";
            this.labelDisplay.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelEndDateTime
            // 
            this.labelEndDateTime.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.labelEndDateTime.Location = new System.Drawing.Point(35, 48);
            this.labelEndDateTime.Name = "labelEndDateTime";
            this.labelEndDateTime.Size = new System.Drawing.Size(96, 16);
            this.labelEndDateTime.TabIndex = 66;
            this.labelEndDateTime.Text = "End Time:";
            this.labelEndDateTime.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelStartDateTime
            // 
            this.labelStartDateTime.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.labelStartDateTime.Location = new System.Drawing.Point(31, 9);
            this.labelStartDateTime.Name = "labelStartDateTime";
            this.labelStartDateTime.Size = new System.Drawing.Size(104, 16);
            this.labelStartDateTime.TabIndex = 65;
            this.labelStartDateTime.Text = "Start Time:";
            this.labelStartDateTime.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnPause
            // 
            this.btnPause.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPause.Location = new System.Drawing.Point(91, 170);
            this.btnPause.Name = "btnPause";
            this.btnPause.Size = new System.Drawing.Size(56, 24);
            this.btnPause.TabIndex = 52;
            this.btnPause.Text = "Pause";
            this.btnPause.Visible = false;
            this.btnPause.Click += new System.EventHandler(this.btnPause_Click);
            // 
            // btnStart
            // 
            this.btnStart.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnStart.Location = new System.Drawing.Point(27, 170);
            this.btnStart.Name = "btnStart";
            this.btnStart.Size = new System.Drawing.Size(44, 24);
            this.btnStart.TabIndex = 53;
            this.btnStart.Text = "Start";
            this.btnStart.Visible = false;
            this.btnStart.Click += new System.EventHandler(this.btnStart_Click);
            // 
            // labelInterval
            // 
            this.labelInterval.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.labelInterval.Location = new System.Drawing.Point(5, 92);
            this.labelInterval.Name = "labelInterval";
            this.labelInterval.Size = new System.Drawing.Size(82, 16);
            this.labelInterval.TabIndex = 91;
            this.labelInterval.Text = "Interval";
            this.labelInterval.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // dateTimeEnd
            // 
            this.dateTimeEnd.DayLightMask = 0;
            this.dateTimeEnd.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dateTimeEnd.Location = new System.Drawing.Point(45, 64);
            this.dateTimeEnd.MaxValue = null;
            this.dateTimeEnd.MinValue = null;
            this.dateTimeEnd.Name = "dateTimeEnd";
            this.dateTimeEnd.ShowDateTime = false;
            this.dateTimeEnd.Size = new System.Drawing.Size(90, 22);
            this.dateTimeEnd.StrDateFormat = "";
            this.dateTimeEnd.StrTimeFormat = "hh:mm:ss tt";
            this.dateTimeEnd.TabIndex = 94;
            this.dateTimeEnd.UTCInDateTime = new System.DateTime(2008, 2, 12, 8, 23, 13, 0);
            this.dateTimeEnd.UTCInDouble = 1202804593;
            // 
            // dateTimeStart
            // 
            this.dateTimeStart.DayLightMask = 0;
            this.dateTimeStart.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dateTimeStart.Location = new System.Drawing.Point(45, 25);
            this.dateTimeStart.MaxValue = null;
            this.dateTimeStart.MinValue = null;
            this.dateTimeStart.Name = "dateTimeStart";
            this.dateTimeStart.ShowDateTime = false;
            this.dateTimeStart.Size = new System.Drawing.Size(90, 22);
            this.dateTimeStart.StrDateFormat = "";
            this.dateTimeStart.StrTimeFormat = "hh:mm:ss tt";
            this.dateTimeStart.TabIndex = 93;
            this.dateTimeStart.UTCInDateTime = new System.DateTime(2008, 2, 12, 8, 22, 57, 0);
            this.dateTimeStart.UTCInDouble = 1202804577;
            // 
            // groupBoxSearchResult
            // 
            this.groupBoxSearchResult.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxSearchResult.Controls.Add(this.panelImageItems);
            this.groupBoxSearchResult.Controls.Add(this.panelTextItems);
            this.groupBoxSearchResult.Location = new System.Drawing.Point(2, 192);
            this.groupBoxSearchResult.Name = "groupBoxSearchResult";
            this.groupBoxSearchResult.Size = new System.Drawing.Size(166, 448);
            this.groupBoxSearchResult.TabIndex = 51;
            this.groupBoxSearchResult.TabStop = false;
            // 
            // panelImageItems
            // 
            this.panelImageItems.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelImageItems.AutoScroll = true;
            this.panelImageItems.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panelImageItems.ForeColor = System.Drawing.SystemColors.Control;
            this.panelImageItems.Location = new System.Drawing.Point(2, 8);
            this.panelImageItems.Name = "panelImageItems";
            this.panelImageItems.Size = new System.Drawing.Size(160, 435);
            this.panelImageItems.TabIndex = 49;
            this.panelImageItems.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panelImageItems_MouseDown);
            // 
            // panelTextItems
            // 
            this.panelTextItems.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelTextItems.AutoScroll = true;
            this.panelTextItems.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panelTextItems.ForeColor = System.Drawing.SystemColors.Control;
            this.panelTextItems.Location = new System.Drawing.Point(2, 8);
            this.panelTextItems.Name = "panelTextItems";
            this.panelTextItems.Size = new System.Drawing.Size(160, 435);
            this.panelTextItems.TabIndex = 49;
            this.panelTextItems.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panelTextItems_MouseDown);
            // 
            // SmartSearch
            // 
            this.Controls.Add(this.groupBoxStartButtons);
            this.Controls.Add(this.groupBoxSearchResult);
            this.Name = "SmartSearch";
            this.Size = new System.Drawing.Size(170, 650);
            this.groupBoxStartButtons.ResumeLayout(false);
            this.groupBoxSearchResult.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
