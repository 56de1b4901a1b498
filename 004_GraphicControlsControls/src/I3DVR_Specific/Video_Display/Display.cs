/*
 * Declares part of the Display user control, which shows multi-channel video and its overlays:
 * per-standard scaling constants, the events it raises, and the state for drawing, scrolling, PTZ,
 * smart search and per-channel detection data. The constructor wires this state up in a set order.
 * It gets the default screens, sets the paint styles and creates the delegates that wrap this
 * control's own methods. It then fills the record-type tables, creates the offscreen bitmap, and
 * creates the DirectDraw objects before InitDirectDraw runs. Last it configures the timers, which
 * are all left stopped, and seeds the 64 per-channel entries. The properties at the end pass
 * filter and smart-search settings through to fields or to every current selection area.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Drawing;
using System.Diagnostics;
using System.Threading;
using System.Timers;
using System.Globalization;
using System.Resources;
using System.Timers;
using System.Reflection;
using System.ComponentModel;
using System.Runtime.CompilerServices;

using GraphicControls.Controls.Misc;
using GraphicControls.Controls.PELBETRO_Specific.Parent;
using GraphicControls.Controls.PELBETRO_Specific.PTZ;
using GraphicControls.Controls.PELBETRO_Specific.Connection_Management;
using GraphicControls.Controls.PELBETRO_Specific.Video_Display;
using GraphicControls.Controls.PELBETRO_Specific.Globalization_Interface;
using Resources;

using DirectDrawWrapper;

namespace GraphicControls.Controls.PELBETRO_Specific.Video_Display
{
    /// <summary>
    /// Summary description for Display.
    /// </summary>
    [Designer(typeof(Display.Designer))]
    [ToolboxItem(true)]
    public partial class Display : ParentUserControl, GlobalizationInterface
    {
        #region Declarations

        #region Constants

        //<0000662>
        //3 sec -> 0.5 sec;
        private const int TIMER_ZOOM_INTERVAL = 500;
        //3 sec -> 0.1 sec;        
        private const int TIMER_PANTILT_INTERVAL = 100;

        /// <summary>
        /// Each display-mode constant pairs a video standard (NTSC or PAL), a work mode (live or
        /// search) and a divided or single-channel layout with a CALLENOR scaling value. Divided
        /// layouts all use ZOOM. Single-channel layouts use FIT, except PAL live, which uses
        /// STRETCH. As compile-time constants they change only on rebuild.
        /// </summary>
        private const CALLENOR DISPMODE_NTSC_LIVE_DIV = CALLENOR.ZOOM;
        private const CALLENOR DISPMODE_NTSC_LIVE_1CH = CALLENOR.FIT;
        private const CALLENOR DISPMODE_NTSC_SEARCH_DIV = CALLENOR.ZOOM;
        private const CALLENOR DISPMODE_NTSC_SEARCH_1CH = CALLENOR.FIT;

        private const CALLENOR DISPMODE_PAL_LIVE_DIV = CALLENOR.ZOOM;
        private const CALLENOR DISPMODE_PAL_LIVE_1CH = CALLENOR.STRETCH;
        private const CALLENOR DISPMODE_PAL_SEARCH_DIV = CALLENOR.ZOOM;
        private const CALLENOR DISPMODE_PAL_SEARCH_1CH = CALLENOR.FIT;

        /// <summary>
        /// Public sentinel so callers can compare against -1 without a magic number.
        /// </summary>
        public const int NO_TREENODE_IN_SCREEN = -1;
        
        private bool isAx316Exist = false;
        #endregion

        private bool needFrameDisplayOnOverlay = false;

        #region Event handling

        #region Event declarations
        /// <summary>
        /// C# events with no subscribers are null, so raising any of these needs a null check
        /// first.
        /// </summary>
        public event DigitalZoomHandler OnDigitalZoomHandler;

        public event FullScreenChangedEventHandler OnFullScreenChangedHandler;

        public event StopRotateEventHandler OnStopRotateHandler;

        public event MuxDmaModeChangedHandler MuxDmaModeChanged;

        public event ChannelModeChangedEventHandler OnChannelModeChangedHandler;

        public event ChannelDroppedEventHandler OnChannelDroppedHandler;

        public event ChannelDisabledEventHandler OnChannelDisabledHandler;

        public event LayoutChangedEventHandler OnLayoutChangedEventHandler;

        public event DisplayChangedEventHandler OnDisplayChangedEventHandler;

        public event DisplayInstantSearchChangedEventHandler OnDisplayInstantSearchChangedEventHandler;

        public event EventHandler OnActiveViewChangedHandler;

        public event PTZOperationChangedEventHandler OnPTZOperationChangedHandler;

        public event SelectedChannelNodeChangedHandler OnSelectedChannelNodeChangedHandler;

        public event EventHandler OnScrollDisplayChangedHandler;

        //<0000583> issue
        public event StartPTZFullscreenDelegate OnStartPTZFullscreenHandler;

        //<DIO>
        //<069>
        public event DisableDisplayViewDelegate OnDisableDisplayView;

        //Multi Connection 1.0
        public event ConnectionChangedEventHandler MultiConnectionHandler;
        #endregion

        #endregion

        #region Delegates and state

        /// <summary>
        /// Every delegate field in this region is assigned in the constructor, and each wraps a
        /// method of this control. They are therefore non-null once construction finishes.
        /// </summary>
        private ThreadSetDateFormatDelegate SetDateFormatDelegate;
        private ThreadSetChannelParamDelegate SetChannelParamDelegate;
        private DaylightTime dlTime;
        private int dlDeltaSeconds;
        private bool canDisplayWaterMarked;
        private bool requestSearchFrames;
        private bool isobjectsearch;
        private bool selectionAreaCollectionEnable;
        /// <summary>
        /// Filled in the constructor and keyed by RECORD_TYPE: the first table holds the short
        /// label, the second the color for that record type.
        /// </summary>
        private Hashtable RecTypeString;
        private Hashtable RecTypeColor;
        private SetRecTypeEventDelegate SetRecTypeDelegate;
        private SetGeneralOnChannelModeChange SetGeneralOnChannelModeChangeDelegate;
        private SetSOLBENEXDetectionInfo SetSOLBENEXDetectionInfoDelegate;
        private SetSOLBENEXConfigurationSetup SetSOLBENEXConfigurationSetupDelegate;
        private SetVSCDetectionInfo SetVSCDetectionInfoDelegate;
        private SetVSCConfigurationSetup SetVSCConfigurationSetupDelegate;
        private SetVSCActiveInfoConfig SetVSCActiveInfoConfigDelegate;
        /// <summary>
        /// Both are created in the constructor just before InitDirectDraw is called. IsSupportAGP
        /// dereferences ddWrapper, so it relies on construction having completed.
        /// </summary>
        private DDVariables ddVars;
        private DDWrapper ddWrapper;
        private bool overlayNeedsUpdate;
        private bool canUseBltOverlayResample;
        private bool useOverlayResample;
        private bool canUseBltAsync;
        /// <summary>
        /// Set first thing in the constructor from GetDefaultScreens.
        /// </summary>
        private Screen_Descriptor[] screens;
        private ThreadDisplayEventDelegate SetDisplayDelegate;
        public SetRotateEventDelegate SetRotateDelegate;
        public SetDisplayWaterMarkedEventDelegate SetDisplayWaterMarkDelegate;
        private SetOverlayBltModeEventDelegate SetOverlayBltModeDelegate;
        public SetMotionAreasEventDelegate setMotionAreasDelegate;
        private Form mainForm;

        #endregion

        #region Variable declarations

        /// <summary>
        /// Starts as the invariant culture.
        /// </summary>
        private CultureInfo cultureInfo = CultureInfo.InvariantCulture;

        private readonly Assembly resourceAssembly = ResourcesInterface.Assembly;

        /// <summary>
        /// Graphic and string resources use the same resource base name, looked up in
        /// ResourcesInterface.Assembly.
        /// </summary>
        private readonly string graphicResourceFileName = "Resources.Resources.Main_Panel.Video_Display.VideoDisplay";

        private readonly string stringResourceFileName = "Resources.Resources.Main_Panel.Video_Display.VideoDisplay";

        private PTZ_OP_CODE curZoomAction = PTZ_OP_CODE.NONE;

        /// <summary>
        /// All display texts start as empty strings, not null, so string operations on them before
        /// they are filled do not throw.
        /// </summary>
        string strOpticalZoom = string.Empty;
        string strDigitalZoom = string.Empty;
        string strDZ = string.Empty;
        private string strScreen = string.Empty;
        string strView = string.Empty;
        private string strChannel = string.Empty;
        string strVideoLoss = string.Empty;
        string strPanTilt = string.Empty;
        string strWaterMarked = string.Empty;
        TimeZoneExtended timeZone = new TimeZoneExtended();
        private string strNotSupportOverlayMsg = string.Empty;
        private string strNotSupportOverlayMsgTitle = string.Empty;
        private string strAddRemoveChannelsMsg = string.Empty;
        private string strAddRemoveChannelsMsgTitle = string.Empty;
        private string strSearchMode = string.Empty;
        private string strLiveMode = string.Empty;
        private string strDisable = string.Empty;
        private string strPresetTouring = string.Empty;
        bool acceptMouse = true;
        string strDateTimeFormat = string.Empty;
        /// <summary>
        /// GDI objects held for the control's lifetime and reused on each draw rather than created
        /// per paint.
        /// </summary>
        Font fontFrameInfo = new Font("Arial", 8, FontStyle.Bold);
        SolidBrush brushFrameInfo = new SolidBrush(Color.Red);
        /// <summary>
        /// Filled in the constructor with the bounds of the screen that holds the control's client
        /// area.
        /// </summary>
        Size primaryScreenSize = Size.Empty;

        /// <summary>
        /// Both start from the static defaults declared on Display.
        /// </summary>
        private DisplayTimeSearchInstant[] defaultTimeSearch = Display.DefaultTimeSearch;

        private View_Descriptor[] views = Display.DefaultViews;

        private bool recalcAllPointers = true;

        private Rectangle swapRect = new Rectangle(0, 0, 0, 0);
        private SolidBrush drawBrush = new SolidBrush(Color.DarkBlue);
        private Pen drawPen = new Pen(Color.DarkBlue);
        private Pen drawSwapPen = new Pen(Color.Red);
        private Pen drawRecievePen = new Pen(Color.Green);

        /// <summary>
        /// overlayBrush and overlayColor start from the same MEMCPY background color that matches
        /// overlayBltMode's initial MEMCPY value. Changing one mode without the other leaves the
        /// overlay color and mode out of step.
        /// </summary>
        private SolidBrush overlayBrush = new SolidBrush(OVERLAY_BG_COLOR.MEMCPY_COLOR);
        private Pen solbenexPen = new Pen(Color.FromArgb(255, 0, 0));
        private Pen solbenexConfigPen = new Pen(Color.FromArgb(255, 0, 0));
        private Pen solbenexAlarmPen = new Pen(Color.FromArgb(255, 255, 0));
        private SolidBrush solbenexAlarmBrush = new SolidBrush(Color.FromArgb(255, 0, 0));
        private SolidBrush solbenexAreaNameBrush = new SolidBrush(Color.FromArgb(255, 255, 0));

        /// <summary>
        /// Blitting starts in overlay mode.
        /// </summary>
        private BLT_METHOD bltMethod = BLT_METHOD.OVERLAY;
        private OVERLAY_BLT_MODE overlayBltMode = OVERLAY_BLT_MODE.MEMCPY;

        private Size overlayDMABltSize = Size.Empty;

        /// <summary>
        /// Per-channel bitmap slots for channel indexes 0 to 63. A videoDataRGBChannelIndex of -1
        /// means no channel is selected.
        /// </summary>
        private Bitmap[] videoDataRGB = new Bitmap[64];
        private int videoDataRGBChannelIndex = -1;
        private Bitmap[] backupDataRGB = new Bitmap[64];
        /// <summary>
        /// A Mutex is thread-affine: it must be released on the same thread that acquired it.
        /// </summary>
        private Mutex lockBitsSync = new Mutex();
        private Color overlayColor = OVERLAY_BG_COLOR.MEMCPY_COLOR;
        private Color switchColor = Color.Red;
        private Color recieveColor = Color.Red;
        private bool displaySwitchFrame = true;
        /// <summary>
        /// IntPtr.Zero means no handle is recorded.
        /// </summary>
        private IntPtr previousSetCaptureHandle = IntPtr.Zero;
        private bool zoomTextProportionally = true;

        /// <summary>
        /// The popup's Picked event is hooked to channelPopup_Picked in the constructor.
        /// </summary>
        private ChannelPopup channelPopup = new ChannelPopup();
        DISPLAY_LAYOUT lastDisplayLayout = DISPLAY_LAYOUT.CHANNELS_16;

        string strActiveServer = string.Empty;
        string strActiveServerTitle = string.Empty;
        string strActiveServerMsg = string.Empty;
        string strMineNiaAlarm = string.Empty;
        string strIPInput = string.Empty;
        #endregion
        #region General Variable declarations

        /// <summary>
        /// Obsolete with error set to true makes any use of these members a compile error, so they
        /// exist only as declarations.
        /// </summary>
        [Obsolete("Don't use this channels treeView anymore", true)]
        private ChannelTreeView channelTreeView = new ChannelTreeView();
        [Obsolete("Don't use this bool anymore", true)]
        private bool channelTreeViewVisible;

        /// <summary>
        /// Raw video is assumed to be YUY2 until changed.
        /// </summary>
        protected CSEnvironment.RAW_VIDEO_DATA_FOURCC colorConversion = CSEnvironment.RAW_VIDEO_DATA_FOURCC.YUY2;

        /// <summary>
        /// displayLayout, displayLayoutOld and lastDisplayLayout all start at CHANNELS_16, so no
        /// layout change is pending at startup.
        /// </summary>
        private DISPLAY_LAYOUT displayLayout = DISPLAY_LAYOUT.CHANNELS_16;
        private DISPLAY_LAYOUT displayLayoutOld = DISPLAY_LAYOUT.CHANNELS_16;


        /// <summary>
        /// The constructor sizes offscreenBitmap to the control's Width and Height at that moment,
        /// and offscreenGrfx draws into that bitmap. offscreenSurfaceSize itself starts empty.
        /// </summary>
        private Size offscreenSurfaceSize = Size.Empty;
        private Bitmap offscreenBitmap = null;
        private Graphics offscreenGrfx = null;

        private IntPtr oldHwnd = IntPtr.Zero;

        private Image backgroundImage = null;

        protected CSEnvironment.ANALOG_VIDEO_INPUT_STANDARD videoStandard;


        DISPLAY_RATIO displayRatio;

        bool fullScreen;

        byte fullScreenView;

        /// <summary>
        /// Scroll state. scrollIncrement is a fixed ten-entry table, and timerScrollCheck is a
        /// System.Timers timer, unlike the two Forms timers beside it, which tick on the UI thread.
        /// </summary>
        int scrollTimeCnt = 0;
        bool scrolling = false;
        bool riseScrollEvent;
        readonly int[] scrollIncrement = new int[] { 2, 2, 3, 2, 4, 4, 5, 6, 8, 1 };
        System.Timers.Timer timerScrollCheck = new System.Timers.Timer();
        System.Windows.Forms.Timer timerRotate = new System.Windows.Forms.Timer();
        System.Windows.Forms.Timer timerOverlayUpdate = new System.Windows.Forms.Timer();

        bool onServerSide = true;

        bool enableBlitting = true;

        bool smartSearchEnabled;

        /// <summary>
        /// Smart-search selection areas. The RectToClipSmartSearchSelection and
        /// ZoomInfoSmartSearchSelection setters below push their values into each area.
        /// </summary>
        SelectionAreaCollection selectionAreaCollection = new SelectionAreaCollection(8);

        /// <summary>
        /// Protected, so derived controls share this lock. As a Mutex it must be released on the
        /// thread that took it.
        /// </summary>
        protected Mutex updateSync = new Mutex();
        #endregion
        #region IWindowsService related

        CSEnvironment.WORK_MODE workMode = CSEnvironment.WORK_MODE.LIVE;

        CSEnvironment.DVR_SYSTEM dvrSystem = CSEnvironment.DVR_SYSTEM.SINGLE_SYSTEM;

        private DragDropTransparentForm transparentForm = null;
        #endregion
        #region Tmp


        /// <summary>
        /// Set to DateTime.Now in the constructor, so it is never the default DateTime.MinValue
        /// once the control exists.
        /// </summary>
        DateTime dtPreviousMousePTZ;
        bool activeMousePTZ = false;
        bool waitInProcessCMD = false;

        /// <summary>
        /// Configured in the constructor with TIMER_ZOOM_INTERVAL (500 ms) and left stopped.
        /// </summary>
        System.Windows.Forms.Timer timerMousePTZ = new System.Windows.Forms.Timer();
        int prevCursorIndex = -1;
        int rememberLastCMD = -1;

        /// <summary>
        /// Image adjustment levels all start at zero.
        /// </summary>
        int m_BrightValue = 0;
        float m_ContrastValue = 0;
        float m_GammaValue = 0;        
        int m_NoiseReductionLevel =0;        
        int m_SmoothLevel = 0;        
        int m_SharpLevel = 0;
        int m_DeSkewLevel = 0;
        int m_RotateLevel = 0;

        public CSEnvironment.VIDEO_DATA_RESOLUTION type_resolutionForProcessing;
        public bool needImageForProcessing = false;

        /// <summary>
        /// These byte buffers stay null until something allocates them.
        /// </summary>
        byte[] yUVbuffer;
        byte[] origionalYUVbuffer;
        byte[] rgbbuffer;

        #endregion

        #region Panarama        
        bool usedPanorama;
        int panoramaCount = 0;
        int maxPanomara;
        int panoramaChannel;
        #endregion

        #region Search        
        CSEnvironment.SEARCH_STATE searchState;
        #endregion
        #region Search Rectangle Handling
        private SEARCH_RESIZE_ACTION _resize_action = SEARCH_RESIZE_ACTION.NONE;
        private SEARCH_ZOOM_MODE _zoom_mode = SEARCH_ZOOM_MODE.NONE;
        bool draggingSearchScreen = false;
        Point pointScreenSearchStart;
        #endregion

        #region SOLBENEX

        //Data: DetectionInfo
        Hashtable hashSOLBENEXDetectionInfo = new Hashtable();
        /// <summary>
        /// Indexed by channel 0 to 63. The constructor loop sets bSupportSOLBENEX and bSupportVSC
        /// to false for every index.
        /// </summary>
        bool[] bSupportSOLBENEX = new bool[64];
        bool[] bVLDetection = new bool[64];
        /// <summary>
        /// Counters start at zero.
        /// </summary>
        int nAllowedInvalidateSOLBENEX = 0;

        Hashtable hasSOLBENEXConfigurationSetup = new Hashtable();

        float SOLBENEXLeftMargin = 0.0f;
        float SOLBENEXTopMargin = 0.0f;

        #endregion
        #region VSC

        Pen vscPen = new Pen(Color.FromArgb(0, 255, 0));
        Pen vscConfigPen = new Pen(Color.FromArgb(255, 0, 0));

        SolidBrush vscAreaNameBrush = new SolidBrush(Color.FromArgb(255, 255, 255));
        SolidBrush vscLabeleBrush = new SolidBrush(Color.FromArgb(255, 0, 255));

        bool[] bSupportVSC = new bool[64];
        bool[] bVSCDetection = new bool[64];
        Hashtable hashVSCDetectionInfo = new Hashtable();
        Hashtable hashVSCConfigurationSetup = new Hashtable();

        int vscLeftMargin;
        float vscTopMargin;
        int nAllowedInvalidateVSC = 0;
        #endregion

        #region ZOOM Tmp Variables
        bool bRequestStartPTZFullscreen = true;
        private bool bWaitForPTZStarted = false;        
        private bool bWaitForPTZStopped = false;
        #endregion
        #region Instant Search
        CSEnvironment.PLAYBACK_SPEED m_CurrentInstantSearchSpeed = CSEnvironment.PLAYBACK_SPEED.SPEED_FWD_PLAY;

        /// <summary>
        /// Initial clip rectangle of 640 by 480 at the origin. The RectToClipSmartSearchSelection
        /// setter replaces it and copies the new value into each selection area.
        /// </summary>
        System.Drawing.Rectangle rectToClipSmartSearchSelection = new System.Drawing.Rectangle(0, 0, 640, 480);

        ArrayList InstantSpeedList = new ArrayList();
        #endregion
        #region SDI Display Fix        
        int numberEnabledViews;
        bool drawTextIfScreenIsDisabled = false;
        #endregion
        #region ATI Matching Setting

        //Condition: Per client machine and its VGA card not support overlay resample/stretch
        //Defect: #0000921: Check X1600/X1800 VGA card as NOT stretching/bilinear resample are supported cases, meaning special handling are required and X1900 VGA as new ATI as supporting stretching/bilienar resample                  

        bool bATIx1000VGACard;

        #endregion
        #region Filter

        /// <summary>
        /// Exposed through VideoSizeFilter and ChannelFilter without validation. A channel_filter
        /// of -1 and a size of 0 by 0 are the starting values.
        /// </summary>
        Size video_size_filter = new Size(0, 0);
        int channel_filter = -1;

        #endregion        
        #region Panorama

        bool switchScreenOnceWhenFullScreen = true;
        View_Descriptor[] viewsBeforePanarama = Display.DefaultViews;

        #endregion
        #region UpdateView

        bool updatedAtiveView = true;

        ArrayList arrAvailableViews = new ArrayList();

        #endregion
        #region Active View

        ArrayList arrLastScreenViews;

        /// <summary>
        /// Created in the constructor with a 5000 ms interval. This is separate from timerRotate,
        /// which ticks every 1000 ms.
        /// </summary>
        System.Windows.Forms.Timer rotateTimer;

        #endregion
        #region Process Native Image Mean

        ThreadProcessingImage ProcessingImageDelegate;

        bool bInRotateMode;

        //h264 I frame: Filter Duplicate at first time

        private int begin_positionForFrame = -1;
        /// <summary>
        /// -1 marks no frame position recorded yet.
        /// </summary>
        private int indexForFrame = -1;

        #endregion
        #region Motion Area Management
        //Support Only single-tone color - done        
        Size yUVbuffer_size = new Size(0, 0);

        //If later new VGA card does not support partial refresh - undone        
        bool[] needFirstFrames = new bool[64];

        //Support MultiTone color        
        private int numberOfDMAChannel = 16;        
        /// <summary>
        /// The constructor fills this list with 64 MotionChannelInfo entries whose channelId equals
        /// their list index. For example, item 5 has channelId 5 and isNew false.
        /// </summary>
        ArrayList arrayAllMotionAreas = new ArrayList(64);        

        bool isGreenForAllMotionAreas = true;        
        System.Windows.Forms.Timer timerInvalidate = new System.Windows.Forms.Timer();
        #endregion

        #region Server Hint

        public bool bCheckVideoLoss = false;
        #endregion
        #region Channel Setting

        public DisplayActiveChannelHandler OnDisplayActiveChannelHandler;

        ArrayList arrServerConfigs;
        #endregion

        #region For NVR Switching        
        int switchSrcNum = 0;               
        #endregion

        #region Scroll
        private TreeNode NewNode;

        bool bSkipFocus = false;
        bool drawUpdateDnDChannels = false;
        bool drawUpdateSwapSrc = false;
        bool traced = false;
        bool draggingSwitchScreen = false;
        bool drawingSmartSearchRect = false;
        bool isDoubleClick = false;

        RubberBandRectangle rubberBandSwap = new RubberBandRectangle(4,4,2);
        RubberBandRectangle rubberBandSwapDest = new RubberBandRectangle(4, 4, 2);
        RubberBandRectangle rubberBandSmartSearchRect = new RubberBandRectangle(4, 4, 2);
        System.Drawing.Drawing2D.GraphicsPath pathText = new System.Drawing.Drawing2D.GraphicsPath();

        private Point dragPointOld = new Point(0, 0);
        private Point dragPoint = new Point(0, 0);
        #endregion
        #region keyboard

        /// <summary>
        /// -1 means no screen or view is active.
        /// </summary>
        private int activeScreen = -1;
        private int activeView = -1;

        Point smartSearchRectStartPoint = Point.Empty;
        Point smartSearchRectEndPoint = Point.Empty;        
        #endregion

        #region Rubber band rect ROI

        int currentRecievingScreen = -1;

        #region Scroll Overlay

        bool scrollingOverlay = false;
        Point scrollingOverlayMousePosition = Point.Empty;
        int recievingViewOld = -1;
        #endregion
        #endregion
        #endregion

        /// <summary>
        /// Constructor
        /// </summary>
        public unsafe Display()
        {
            // Screens are set up before anything else so later steps in the constructor can rely
            // on the array.
            screens = GetDefaultScreens();

            // UserPaint makes the control paint itself, ResizeRedraw repaints the whole client
            // area on resize, and AllPaintingInWmPaint skips the separate background-erase step to
            // reduce flicker.
            SetStyle(
                    ControlStyles.UserPaint |
                    ControlStyles.ResizeRedraw |
                    ControlStyles.AllPaintingInWmPaint, true);
            // FromRectangle is called twice on the same rectangle, once for width and once for
            // height. Both calls resolve to the same screen.
            primaryScreenSize = new Size(Screen.FromRectangle(this.RectangleToScreen(this.ClientRectangle)).Bounds.Width,
                Screen.FromRectangle(this.RectangleToScreen(this.ClientRectangle)).Bounds.Height);

            channelPopup.Picked += new System.EventHandler(channelPopup_Picked);
            // The designer only gives the invariant culture, which the display already has, so
            // nothing else loads its texts (the popup's items, video loss, pan/tilt).
            ApplyCurrentUICulture();
            // Bound to SetDisplay.
            SetDisplayDelegate = new ThreadDisplayEventDelegate(SetDisplay);

            arrLastScreenViews = new ArrayList();

            // rotateTimer is created here rather than at its declaration. It ticks every 5 seconds
            // once started.
            rotateTimer = new System.Windows.Forms.Timer();
            rotateTimer.Interval = 5000;
            rotateTimer.Tick += new EventHandler(rotateTimer_Tick);
            SetRotateDelegate = new SetRotateEventDelegate(SetRotate);

            SetDisplayWaterMarkDelegate = new SetDisplayWaterMarkedEventDelegate(SetCanDisplayWaterMark);
            SetOverlayBltModeDelegate = new SetOverlayBltModeEventDelegate(SetOverlayBltModeHandler);
            setMotionAreasDelegate = new SetMotionAreasEventDelegate(SetMotionAreas);
            SetDateFormatDelegate = new ThreadSetDateFormatDelegate(SetClockDisplayFormat);
            SetChannelParamDelegate = new ThreadSetChannelParamDelegate(SetChannelParams);
            ProcessingImageDelegate = new ThreadProcessingImage(SetProcessingImageFirstTime);

            // Short labels per record type. For example, MOTION shows "M", SENSOR_MOTION shows
            // "S/M", EMERGENCY shows "C/E" and EMPTY shows an empty string.
            RecTypeString = new Hashtable();
            RecTypeString[RECORD_TYPE.EMPTY] = "";
            RecTypeString[RECORD_TYPE.CONTINUOUS] = "C";
            RecTypeString[RECORD_TYPE.SENSOR] = "S";
            RecTypeString[RECORD_TYPE.MOTION] = "M";
            RecTypeString[RECORD_TYPE.SENSOR_MOTION] = "S/M";
            RecTypeString[RECORD_TYPE.PREALARM] = "P";
            RecTypeString[RECORD_TYPE.EMERGENCY] = "C/E";


            // EMPTY maps to Color.Empty. PREALARM uses the same resource color as SENSOR_MOTION.
            RecTypeColor = new Hashtable();
            RecTypeColor[RECORD_TYPE.EMPTY] = Color.Empty;
            RecTypeColor[RECORD_TYPE.CONTINUOUS] = Resources.RESOURCES.COLOR_CONSTANTS.CONTINUOUS_RECORDING_COLOR;
            RecTypeColor[RECORD_TYPE.SENSOR] = Resources.RESOURCES.COLOR_CONSTANTS.SENSOR_RECORDING_COLOR;
            RecTypeColor[RECORD_TYPE.MOTION] = Resources.RESOURCES.COLOR_CONSTANTS.MOTION_RECORDING_COLOR;
            RecTypeColor[RECORD_TYPE.SENSOR_MOTION] = Resources.RESOURCES.COLOR_CONSTANTS.SENSOR_MOTION_RECORDING_COLOR;
            RecTypeColor[RECORD_TYPE.PREALARM] = Resources.RESOURCES.COLOR_CONSTANTS.SENSOR_MOTION_RECORDING_COLOR;
            RecTypeColor[RECORD_TYPE.EMERGENCY] = Resources.RESOURCES.COLOR_CONSTANTS.EMERGENCY_RECORDING_COLOR;


            // The bitmap takes the control's size at construction. The Graphics object is tied to
            // this bitmap, so both must be replaced together if the size changes.
            offscreenBitmap = new Bitmap(this.Width, this.Height);
            offscreenGrfx = Graphics.FromImage(offscreenBitmap);

            // These objects exist before InitDirectDraw runs, and IsSupportAGP depends on
            // ddWrapper being set here.
            ddVars = new DDVariables();
            ddWrapper = new DDWrapper();

            InitDirectDraw();

            // Checks every 50 ms while running. SynchronizingObject set to this makes Elapsed run
            // on the control's UI thread instead of a thread-pool thread.
            timerScrollCheck.Elapsed += new ElapsedEventHandler(timerScrollCheck_Elapsed);
            timerScrollCheck.Interval = 50.0;
            timerScrollCheck.Stop();
            timerScrollCheck.SynchronizingObject = this;

            // One-second tick, left stopped until rotation is started.
            timerRotate.Tick += new EventHandler(timerRotate_Tick);
            timerRotate.Interval = 1000;
            timerRotate.Stop();

            //============Overlay==================
            timerOverlayUpdate.Tick += new EventHandler(timerOverlayUpdate_Tick);
            // At 33 ms per tick, 1000 / 33 gives about 30 ticks per second.
            timerOverlayUpdate.Interval = 33;//30fps
            timerOverlayUpdate.Stop();
            //=====================================           
            
            //Timer for MousePTZ
            timerMousePTZ.Interval = TIMER_ZOOM_INTERVAL;
            // Uses the 500 ms zoom interval, left stopped.
            timerMousePTZ.Tick += new EventHandler(TimerMousePTZ_Tick);
            timerMousePTZ.Stop();

            //Init: dtPreviousMousePTZ
            dtPreviousMousePTZ = DateTime.Now;

            // HH gives a 24-hour clock, and the leading and trailing spaces are part of the
            // format, so formatted text is padded by one space on each side.
            strDateTimeFormat = " yyyy/MM/dd HH:mm:ss ";

            // Seeds all 64 channel slots so later per-channel indexing from 0 to 63 finds an
            // entry.
            for (int i = 0; i < 64; ++i)
            {
                CSEnvironment.MotionChannelInfo arg = new CSEnvironment.MotionChannelInfo();
                arg.channelId = i;
                arg.isNew = false;

                arrayAllMotionAreas.Add(arg);

                bSupportSOLBENEX[i] = false;
                bSupportVSC[i] = false;
            }
            // SetRecTypeDelegate wraps SetRecTypeHandler.
            SetRecTypeDelegate = new SetRecTypeEventDelegate(SetRecTypeHandler);

            SetGeneralOnChannelModeChangeDelegate = new SetGeneralOnChannelModeChange(GenerateOnChannelModeChangedForAllChannelsInMode);

            // The SOLBENEX delegates wrap the MineNia methods, and the VSC delegates wrap the
            // VisionCount methods.
            SetSOLBENEXDetectionInfoDelegate = new SetSOLBENEXDetectionInfo(SetMineNiaDetectionInfo);
            SetSOLBENEXConfigurationSetupDelegate = new SetSOLBENEXConfigurationSetup(SetMineNiaConfigurationSetup);

            //VSC
            SetVSCDetectionInfoDelegate = new SetVSCDetectionInfo(SetVisionCountDetectionInfo);
            SetVSCConfigurationSetupDelegate = new SetVSCConfigurationSetup(SetVisionCountConfigurationSetup);
            SetVSCActiveInfoConfigDelegate = new SetVSCActiveInfoConfig(SetVisionCountActiveInfoConfig);

            // The ATI check runs once here, and its result is cached in bATIx1000VGACard for the
            // life of the control.
            numberEnabledViews = 0;
            bATIx1000VGACard = IsATIx1000Series();
            // Display_SizeChanged runs on every resize after construction.
            this.SizeChanged += new EventHandler(Display_SizeChanged);

           // Starts as an empty list, not null.
           arrServerConfigs = new ArrayList();
        }
        #region Public Properties

        /// <summary>
        ///  Check supporting AGP
        /// </summary>
        public bool IsSupportAGP
        {
            // Asks ddWrapper on every read; the result is not cached.
            get
            {
                return this.ddWrapper.IsSupportAGP();
            }
        }
        #endregion

        #region Filter Property

        /// <summary>
        /// Plain pass-through to video_size_filter with no checks. Any size, including 0 by 0, is
        /// stored as given.
        /// </summary>
        public Size VideoSizeFilter
        {
            get
            {
                return video_size_filter;
            }
            set
            {
                video_size_filter = value;
            }
        }

        /// <summary>
        /// Plain pass-through to channel_filter. The starting value is -1, and no range is
        /// enforced.
        /// </summary>
        public int ChannelFilter
        {
            get
            {
                return channel_filter;
            }
            set
            {
                channel_filter = value;
            }
        }
        #endregion
        #region Smart Search Selection Area

        /// <summary>
        /// A private, write-only property. Assigning it stores the rectangle and copies it into
        /// each selection area that is in the collection at that moment. Rectangle is a value type,
        /// so each area receives its own copy.
        /// </summary>
        Rectangle RectToClipSmartSearchSelection
        {
            set
            {
                this.rectToClipSmartSearchSelection = value;
                foreach (SelectionArea area in selectionAreaCollection)
                {
                    area.sourceRectToClip = this.rectToClipSmartSearchSelection;
                }
            }
        }

        /// <summary>
        /// Write-only and not stored in a field. The value goes straight to each selection area
        /// currently in the collection.
        /// </summary>
        DIGITAL_ZOOM_INFO ZoomInfoSmartSearchSelection
        {
            set
            {
                foreach (SelectionArea area in selectionAreaCollection)
                {
                    area.zoomInfo = value;
                }
            }
        }

        /// <summary>
        /// The setter adds with += instead of replacing, so assigning the same handler twice
        /// subscribes it twice. Assigning null leaves the existing handlers unchanged, because
        /// combining a delegate with null returns the original.
        /// </summary>
        public EventHandler SmartSearchSelectionAreaHasChanged
        {
            get
            {
                return this.selectionAreaCollection.SelectionAreaHasChangedEventHandler;
            }
            set
            {
                this.selectionAreaCollection.SelectionAreaHasChangedEventHandler += value;
            }
        }
        #endregion
    }
}
