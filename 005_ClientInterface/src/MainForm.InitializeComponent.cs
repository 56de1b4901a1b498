/*
 * Builds the main window's control tree in one pass. Every field is constructed first, the
 * containers are put into suspended layout, and then each control gets its position, size, images
 * from the form's resource manager and event handlers before it is added to its parent. Timers,
 * the tool tip, the image list and the menu helpers are created with the shared components
 * container, so they are disposed along with it. The work mode tab control starts at index 1,
 * which is the search page, because the pages are added in the order live, search, setup,
 * connections.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using System.ComponentModel;
using System.Security.Permissions;
using System.Globalization;

using CSEnvironment;
using GraphicControls.Controls;
using GraphicControls.Controls.Misc;
using GraphicControls.Controls.Buttons;
using GraphicControls.Controls.MenuEX;
using GraphicControls.Controls.TabControls;
using GraphicControls.Controls.PELBETRO_Specific;
using GraphicControls.Controls.PELBETRO_Specific.Main_Form;
using GraphicControls.Controls.PELBETRO_Specific.Search;
using GraphicControls.Controls.PELBETRO_Specific.Search.CSM_search;
using GraphicControls.Controls.PELBETRO_Specific.EMail_Setup;
using GraphicControls.Controls.PELBETRO_Specific.E_Map;
using GraphicControls.Controls.PELBETRO_Specific.IntelliZone_Setup;
using GraphicControls.Controls.PELBETRO_Specific.Intelligent_Guard;
using GraphicControls.Controls.PELBETRO_Specific.IP_Camera_Setup;
using GraphicControls.Controls.PELBETRO_Specific.Log_View;
using GraphicControls.Controls.PELBETRO_Specific.Motion_Setup;
using GraphicControls.Controls.PELBETRO_Specific.Ruler;
using GraphicControls.Controls.PELBETRO_Specific.Schedule;
using GraphicControls.Controls.PELBETRO_Specific.Site_Information;
using GraphicControls.Controls.PELBETRO_Specific.MineNia_Setup;
using GraphicControls.Controls.PELBETRO_Specific.VisionCount_Setup;
using GraphicControls.Controls.PELBETRO_Specific.Communication_Setup;
using GraphicControls.Controls.PELBETRO_Specific.Capture_Card_Setup.Video_Setup;
using GraphicControls.Controls.PELBETRO_Specific.Globalization_Interface;
using GraphicControls.Controls.PELBETRO_Specific.Hardware_Setup;
using GraphicControls.Controls.PELBETRO_Specific.Recording_Display;
using GraphicControls.Controls.PELBETRO_Specific.Search.Smart_Search;
using GraphicControls.Controls.PELBETRO_Specific.Search.Time_Search;
using GraphicControls.Controls.PELBETRO_Specific.Storage.Storage_Setup;
using GraphicControls.Controls.PELBETRO_Specific.Storage.Storage_Usage;
using GraphicControls.Controls.PELBETRO_Specific.Text_Overlay;
using GraphicControls.Controls.PELBETRO_Specific.Video_Display;
using GraphicControls.Controls.PELBETRO_Specific.User_Management;
using GraphicControls.Controls.PELBETRO_Specific.System_Setup;
using GraphicControls.Controls.ComboBoxes.ComboBoxFlat;

namespace ClientInterface
{
	/// <summary>
	/// Summary description for MainForm.
	/// </summary>
	public partial class MainForm : GraphicControls.Controls.PELBETRO_Specific.Main_Form.MainForm, GraphicControls.Controls.PELBETRO_Specific.Globalization_Interface.GlobalizationInterface
	{
        /// <summary>
        /// Both timers start enabled, so once the message loop runs the FPS tick fires every 1000
        /// ms and the print monitor every 60000 ms. Every control field is assigned before
        /// InitializeComponentPart2 through Part9 are called in sequence at the end, so those calls
        /// can use any of them.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(MainForm));
            this.buttonClose = new GraphicControls.Controls.Buttons.Button();
            this.labelFPS = new System.Windows.Forms.Label();
            this.timerFPS = new System.Windows.Forms.Timer(this.components);
            this.timerSearchPrintMonitor = new System.Windows.Forms.Timer(this.components);
            this.buttonConnectionManagement = new GraphicControls.Controls.Buttons.Button();
            this.buttonSetupMode = new GraphicControls.Controls.Buttons.ButtonToggleMulti();
            this.buttonSearchMode = new GraphicControls.Controls.Buttons.ButtonToggleMulti();
            this.tabControlWorkMode = new GraphicControls.Controls.TabControls.TabControl();
            this.tabPageSearch = new GraphicControls.Controls.TabControls.TabPage();
            this.panelSearchBackground = new System.Windows.Forms.Panel();
            this.displaySearch = new GraphicControls.Controls.PELBETRO_Specific.Video_Display.Display();
            this.panelSeachCalendar = new System.Windows.Forms.Panel();
            this.calendar = new GraphicControls.Controls.Misc.Calendar();
            this.panelSearchTimeSearchDivider = new System.Windows.Forms.Panel();
            this.panelSearchDisplay = new System.Windows.Forms.Panel();
            this.smartSearch = new GraphicControls.Controls.PELBETRO_Specific.Search.Smart_Search.SmartSearch();
            this.panelCurrentTime = new System.Windows.Forms.Panel();
            this.labelCurrentTime = new System.Windows.Forms.Label();
            this.timeCurrent = new GraphicControls.Controls.Misc.DateTimePickerExtended();
            this.checkBoxRealtimePlayback = new System.Windows.Forms.CheckBox();
            this.panelSearchButtons = new System.Windows.Forms.Panel();
            this.buttonSearchZoom = new GraphicControls.Controls.Buttons.Button();
            this.buttonLayoutSearch = new GraphicControls.Controls.Buttons.ButtonImageListPopup();
            this.buttonSearchResize = new GraphicControls.Controls.Buttons.Button();
            this.buttonPanorama = new GraphicControls.Controls.Buttons.ButtonToggle();
            this.buttonDumpForm = new GraphicControls.Controls.Buttons.Button();
            this.buttonDisplayLayoutSearchSwitchToFS = new GraphicControls.Controls.Buttons.Button();
            this.buttonSearchBookMark = new GraphicControls.Controls.Buttons.Button();
            this.buttonSearchAudio = new GraphicControls.Controls.Buttons.Button();
            this.buttonSearchPrint = new GraphicControls.Controls.Buttons.Button();
            this.buttonSearchRefresh = new GraphicControls.Controls.Buttons.Button();
            this.buttonToggleRealTimePlayback = new GraphicControls.Controls.Buttons.ButtonToggle();
            this.buttonToggleKeyFramesOnly = new GraphicControls.Controls.Buttons.ButtonToggle();
            this.tabControlAdvanceSearch = new GraphicControls.Controls.TabControls.TabControl();
            this.tabPageAdvance = new GraphicControls.Controls.TabControls.TabPage();
            this.buttonCSMSearch = new GraphicControls.Controls.Buttons.Button();
            this.buttonSmartSearch = new GraphicControls.Controls.Buttons.Button();
            this.tabPageImage = new GraphicControls.Controls.TabControls.TabPage();
            this.buttonSmooth = new GraphicControls.Controls.Buttons.Button();
            this.buttonGammaCorrectionDown = new GraphicControls.Controls.Buttons.Button();
            this.buttonGammaCorrectionUp = new GraphicControls.Controls.Buttons.Button();
            this.buttonDeskewRight = new GraphicControls.Controls.Buttons.Button();
            this.buttonDeskewLeft = new GraphicControls.Controls.Buttons.Button();
            this.buttonContrastUp = new GraphicControls.Controls.Buttons.Button();
            this.buttonContrastDown = new GraphicControls.Controls.Buttons.Button();
            this.buttonBrightnessDown = new GraphicControls.Controls.Buttons.Button();
            this.buttonBrightnessUp = new GraphicControls.Controls.Buttons.Button();
            this.buttonSharpness = new GraphicControls.Controls.Buttons.Button();
            this.buttonNoiseReduction = new GraphicControls.Controls.Buttons.Button();
            this.buttonRotation = new GraphicControls.Controls.Buttons.Button();
            this.buttonUndo = new GraphicControls.Controls.Buttons.Button();
            this.tabPagePAC = new GraphicControls.Controls.TabControls.TabPage();
            this.buttonPOSDB = new GraphicControls.Controls.Buttons.Button();
            this.buttonObjectCountDB = new GraphicControls.Controls.Buttons.Button();
            this.buttonCardAccessDB = new GraphicControls.Controls.Buttons.Button();
            this.buttonATMDB = new GraphicControls.Controls.Buttons.Button();
            this.csmSearch = new GraphicControls.Controls.PELBETRO_Specific.Search.CSM_search.CSMSearch();
            this.csmSearchResult = new GraphicControls.Controls.PELBETRO_Specific.Search.CSM_search.CSMSearchResult();
            this.labelSearchSkip = new System.Windows.Forms.Label();
            this.checkBoxIndividualSearch = new System.Windows.Forms.CheckBox();
            this.buttonSearchPlayBW = new GraphicControls.Controls.Buttons.ButtonToggleMulti();
            this.buttonSearchStepFW = new GraphicControls.Controls.Buttons.Button();
            this.buttonSearchStepBW = new GraphicControls.Controls.Buttons.Button();
            this.buttonSearchPlayFW = new GraphicControls.Controls.Buttons.ButtonToggleMulti();
            this.buttonSearchStop = new GraphicControls.Controls.Buttons.Button();
            this.buttonSearchJumpStart = new GraphicControls.Controls.Buttons.Button();
            this.buttonSearchJumpEnd = new GraphicControls.Controls.Buttons.Button();
            this.labelSearchDelay = new System.Windows.Forms.Label();
            this.timeSearch = new GraphicControls.Controls.PELBETRO_Specific.Search.Time_Search.TimeSearch();
            this.buttonManageChannelsSearch = new GraphicControls.Controls.Buttons.Button();
            this.checkBoxSearchOnlyKeyFrames = new System.Windows.Forms.CheckBox();
            this.groupBoxSearchSource = new System.Windows.Forms.GroupBox();
            this.checkBoxSearchSourceBackup = new System.Windows.Forms.CheckBox();
            this.textBoxSearchSourceBackup = new System.Windows.Forms.TextBox();
            this.labelSearchFPSValue = new System.Windows.Forms.Label();
            this.labelSearchSkipValue = new System.Windows.Forms.Label();
            this.labelSearchSpeedValue = new System.Windows.Forms.Label();
            this.trackBarSearchDelay = new GraphicControls.Controls.Misc.TrackBarExtended(this.components);
            this.trackBarSearchSkip = new GraphicControls.Controls.Misc.TrackBarExtended(this.components);
            this.buttonDisplayLayoutSearchSwitchFromFS = new GraphicControls.Controls.Buttons.Button();
            this.tabPageLive = new GraphicControls.Controls.TabControls.TabPage();
            this.panel_Live_Top = new System.Windows.Forms.Panel();
            this.displayLive = new GraphicControls.Controls.PELBETRO_Specific.Video_Display.Display();
            this.buttonManageChannelsLive = new GraphicControls.Controls.Buttons.Button();
            this.listViewRequestStatus = new GraphicControls.Controls.Misc.ListView();
            this.columnSign = new System.Windows.Forms.ColumnHeader();
            this.columnDesc = new System.Windows.Forms.ColumnHeader();
            this.buttonDisplayLayoutLiveSwitchFromFS = new GraphicControls.Controls.Buttons.Button();
            this.tabPageSetup = new GraphicControls.Controls.TabControls.TabPage();
            this.tabControlSetup = new GraphicControls.Controls.TabControls.TabControl();
            this.tabPageSetupHW = new GraphicControls.Controls.TabControls.TabPage();
            this.buttonHardwareSetupHelp = new GraphicControls.Controls.Buttons.Button();
            this.panelBottomLineHW = new System.Windows.Forms.Panel();
            this.buttonHardwareSetupReload = new GraphicControls.Controls.Buttons.Button();
            this.buttonHardwareSetupSave = new GraphicControls.Controls.Buttons.Button();
            this.hardwareSetup = new GraphicControls.Controls.PELBETRO_Specific.Hardware_Setup.HardwareSetup();
            this.buttonHardwareSetupOSK = new GraphicControls.Controls.Buttons.Button();
            this.tabPageSetupMotion = new GraphicControls.Controls.TabControls.TabPage();
            this.buttonMotionSetupHelp = new GraphicControls.Controls.Buttons.Button();
            this.panelBottomLineMotion = new System.Windows.Forms.Panel();
            this.buttonMotionSetupReload = new GraphicControls.Controls.Buttons.Button();
            this.buttonMotionSetupSave = new GraphicControls.Controls.Buttons.Button();
            this.motionSetup = new GraphicControls.Controls.PELBETRO_Specific.Motion_Setup.MotionSetup();
            this.buttonMotionSetupOSK = new GraphicControls.Controls.Buttons.Button();
            this.tabPageSetupUserManagement = new GraphicControls.Controls.TabControls.TabPage();
            this.buttonUserManagementSetupHelp = new GraphicControls.Controls.Buttons.Button();
            this.panelBottomLineUM = new System.Windows.Forms.Panel();
            this.buttonUserManagementSetupReload = new GraphicControls.Controls.Buttons.Button();
            this.buttonUserManagementSetupSave = new GraphicControls.Controls.Buttons.Button();
            this.userManagement = new GraphicControls.Controls.PELBETRO_Specific.User_Management.UserManagement();
            this.buttonUserManagementSetupOSK = new GraphicControls.Controls.Buttons.Button();
            this.tabPageSetupSchedule = new GraphicControls.Controls.TabControls.TabPage();
            this.buttonScheduleSetupHelp = new GraphicControls.Controls.Buttons.Button();
            this.panelBottomLineSchedule = new System.Windows.Forms.Panel();
            this.scheduleSetup = new GraphicControls.Controls.PELBETRO_Specific.Schedule.ScheduleSetup();
            this.buttonScheduleSetupReload = new GraphicControls.Controls.Buttons.Button();
            this.buttonScheduleSetupSave = new GraphicControls.Controls.Buttons.Button();
            this.buttonScheduleSetupOSK = new GraphicControls.Controls.Buttons.Button();
            this.tabPageSetupSiteInfo = new GraphicControls.Controls.TabControls.TabPage();
            this.buttonSiteInfoSetupHelp = new GraphicControls.Controls.Buttons.Button();
            this.panelBottomLineSiteInfo = new System.Windows.Forms.Panel();
            this.buttonSiteInfoSetupReload = new GraphicControls.Controls.Buttons.Button();
            this.buttonSiteInfoSetupSave = new GraphicControls.Controls.Buttons.Button();
            this.siteInformation = new GraphicControls.Controls.PELBETRO_Specific.Site_Information.SiteInformation();
            this.buttonSiteInfoSetupOSK = new GraphicControls.Controls.Buttons.Button();
            this.tabPageSetupVideo = new GraphicControls.Controls.TabControls.TabPage();
            this.buttonVideoSetupHelp = new GraphicControls.Controls.Buttons.Button();
            this.buttonCaptureCardSetupReload = new GraphicControls.Controls.Buttons.Button();
            this.buttonCaptureCardSetupSave = new GraphicControls.Controls.Buttons.Button();
            this.videoSetup = new GraphicControls.Controls.PELBETRO_Specific.Capture_Card_Setup.Video_Setup.VideoSetup();
            this.buttonVideoSetupOSK = new GraphicControls.Controls.Buttons.Button();
            this.panelBottomLineVideo = new System.Windows.Forms.Panel();
            this.button2wayAudio = new GraphicControls.Controls.Buttons.Button();
            this.tabPageSetupSystem = new GraphicControls.Controls.TabControls.TabPage();
            this.buttonSystemSetupHelp = new GraphicControls.Controls.Buttons.Button();
            this.panelBottomLineSystem = new System.Windows.Forms.Panel();
            this.buttonSystemSetupReload = new GraphicControls.Controls.Buttons.Button();
            this.buttonSystemSetupSave = new GraphicControls.Controls.Buttons.Button();
            this.systemSetup = new GraphicControls.Controls.PELBETRO_Specific.System_Setup.SystemSetup();
            this.buttonSystemSetupOSK = new GraphicControls.Controls.Buttons.Button();
            this.tabPageSetupStorage = new GraphicControls.Controls.TabControls.TabPage();
            this.buttonStorageSetupHelp = new GraphicControls.Controls.Buttons.Button();
            this.panelBottomLineStorage = new System.Windows.Forms.Panel();
            this.buttonStorageSetupReload = new GraphicControls.Controls.Buttons.Button();
            this.buttonStorageSetupSave = new GraphicControls.Controls.Buttons.Button();
            this.storageSetup = new GraphicControls.Controls.PELBETRO_Specific.Storage.Storage_Setup.StorageSetup();
            this.buttonStorageSetupOSK = new GraphicControls.Controls.Buttons.Button();
            this.tabPageSetupEMap = new GraphicControls.Controls.TabControls.TabPage();
            this.eMapSetup = new GraphicControls.Controls.PELBETRO_Specific.E_Map.EMapSetup();
            this.buttonEMapSetupReload = new GraphicControls.Controls.Buttons.Button();
            this.buttonEMapSetupSave = new GraphicControls.Controls.Buttons.Button();
            this.tabPageSetupLogRecords = new GraphicControls.Controls.TabControls.TabPage();
            this.buttonLogViewHelp = new GraphicControls.Controls.Buttons.Button();
            this.panelBottomLineLog = new System.Windows.Forms.Panel();
            this.buttonLogViewReload = new GraphicControls.Controls.Buttons.Button();
            this.buttonLogViewSave = new GraphicControls.Controls.Buttons.Button();
            this.buttonLogViewSetupOSK = new GraphicControls.Controls.Buttons.Button();
            this.buttonLogViewExport = new GraphicControls.Controls.Buttons.Button();
            this.buttonSearchMultiLogs = new GraphicControls.Controls.Buttons.Button();
            this.logView = new GraphicControls.Controls.PELBETRO_Specific.Log_View.LogView();
            this.tabPageSetupIntelliGuard = new GraphicControls.Controls.TabControls.TabPage();
            this.buttonIntelliGuardSetupHelp = new GraphicControls.Controls.Buttons.Button();
            this.panelBottomLineIntelliGuardSetup = new System.Windows.Forms.Panel();
            this.buttonIntelliGuardSetupReload = new GraphicControls.Controls.Buttons.Button();
            this.buttonIntelliGuardSetupSave = new GraphicControls.Controls.Buttons.Button();
            this.intelliGuard = new GraphicControls.Controls.PELBETRO_Specific.Intelligent_Guard.IntelliGuard();
            this.buttonIntelliGuardSetupOSK = new GraphicControls.Controls.Buttons.Button();
            this.tabPageSetupCommunication = new GraphicControls.Controls.TabControls.TabPage();
            this.buttonCommunicationSetupHelp = new GraphicControls.Controls.Buttons.Button();
            this.panelBottomLineCom = new System.Windows.Forms.Panel();
            this.buttonCommunicationSetupReload = new GraphicControls.Controls.Buttons.Button();
            this.buttonCommunicationSetupSave = new GraphicControls.Controls.Buttons.Button();
            this.communicationSetup = new GraphicControls.Controls.PELBETRO_Specific.Communication_Setup.CommunicationSetup();
            this.buttonCommunicationSetupOSK = new GraphicControls.Controls.Buttons.Button();
            this.tabPageSetupTextOverlay = new GraphicControls.Controls.TabControls.TabPage();
            this.buttonTextOverlaySetupHelp = new GraphicControls.Controls.Buttons.Button();
            this.panelBottomLineTextOverlaySetup = new System.Windows.Forms.Panel();
            this.textOverlaySetup = new GraphicControls.Controls.PELBETRO_Specific.Text_Overlay.TextOverlaySetup();
            this.buttonTextOverlaySetupReload = new GraphicControls.Controls.Buttons.Button();
            this.buttonTextOverlaySetupSave = new GraphicControls.Controls.Buttons.Button();
            this.buttonTextOverlaySetupOSK = new GraphicControls.Controls.Buttons.Button();
            this.tabPageSetupEMail = new GraphicControls.Controls.TabControls.TabPage();
            this.buttonEmailSetupHelp = new GraphicControls.Controls.Buttons.Button();
            this.panelBottomLineEmailSetup = new System.Windows.Forms.Panel();
            this.buttonEmailSetupReload = new GraphicControls.Controls.Buttons.Button();
            this.buttonEMailSetupSave = new GraphicControls.Controls.Buttons.Button();
            this.eMailSetup = new GraphicControls.Controls.PELBETRO_Specific.EMail_Setup.EMailSetup();
            this.buttonEMailSetupOSK = new GraphicControls.Controls.Buttons.Button();
            this.tabPageSetupIntelliZone = new GraphicControls.Controls.TabControls.TabPage();
            this.buttonIntelliZoneSetupHelp = new GraphicControls.Controls.Buttons.Button();
            this.buttonIntelliZoneSetupReload = new GraphicControls.Controls.Buttons.Button();
            this.buttonIntelliZoneSetupSave = new GraphicControls.Controls.Buttons.Button();
            this.intelliZoneSetup = new GraphicControls.Controls.PELBETRO_Specific.IntelliZone_Setup.IntelliZoneSetup();
            this.buttonIntelliZoneSetupOSK = new GraphicControls.Controls.Buttons.Button();
            this.panelBottomLineIZ = new System.Windows.Forms.Panel();
            this.tabPageSetupIPCamera = new GraphicControls.Controls.TabControls.TabPage();
            this.buttonIPCameraSetupHelp = new GraphicControls.Controls.Buttons.Button();
            this.buttonIPCameraSetupReload = new GraphicControls.Controls.Buttons.Button();
            this.buttonIPCameraSetupSave = new GraphicControls.Controls.Buttons.Button();
            this.buttonIPCameraSetupOSK = new GraphicControls.Controls.Buttons.Button();
            this.ipCameraSetup = new GraphicControls.Controls.PELBETRO_Specific.IP_Camera_Setup.IPCameraSetup();
            this.panelBottomLineIP = new System.Windows.Forms.Panel();
            this.tabPageSetupServerInfo = new GraphicControls.Controls.TabControls.TabPage();
            this.buttonServerInfoSetupHelp = new GraphicControls.Controls.Buttons.Button();
            this.panelBottomLineServerInfo = new System.Windows.Forms.Panel();
            this.buttonServerInfoSetupReload = new GraphicControls.Controls.Buttons.Button();
            this.buttonServerInfoSetupSave = new GraphicControls.Controls.Buttons.Button();
            this.serverInformation = new GraphicControls.Controls.PELBETRO_Specific.Site_Information.SiteInformation();
            this.buttonServerInfoSetupOSK = new GraphicControls.Controls.Buttons.Button();
            this.tabPageSetupRecordingDisplay = new GraphicControls.Controls.TabControls.TabPage();
            this.buttonRecordingDisplaySetupHelp = new GraphicControls.Controls.Buttons.Button();
            this.buttonRecordingDisplaySetupReload = new GraphicControls.Controls.Buttons.Button();
            this.buttonRecordingDisplaySetupSave = new GraphicControls.Controls.Buttons.Button();
            this.buttonRecordingDisplaySetToDefaultValues = new GraphicControls.Controls.Buttons.Button();
            this.buttonRecordingDisplaySetupOSK = new GraphicControls.Controls.Buttons.Button();
            this.panelBottomLineRecordingDisplay = new System.Windows.Forms.Panel();
            this.recordingDisplaySetup = new GraphicControls.Controls.PELBETRO_Specific.Recording_Display.RecordingDisplaySetup();
            this.panelBottomLineMineNia = new System.Windows.Forms.Panel();
            this.buttonMineNiaSetupOSK = new GraphicControls.Controls.Buttons.Button();
            this.buttonMineNiaSetupHelp = new GraphicControls.Controls.Buttons.Button();
            this.buttonMineNiaSetupReload = new GraphicControls.Controls.Buttons.Button();
            this.buttonMineNiaSetupSave = new GraphicControls.Controls.Buttons.Button();
            this.tabPageSetupMineNia = new GraphicControls.Controls.TabControls.TabPage();
            this.mineNiaSetup = new GraphicControls.Controls.PELBETRO_Specific.MineNia_Setup.MineNiaSetup();
            this.panelBottomLineVisionCount = new System.Windows.Forms.Panel();
            this.buttonVisionCountSetupOSK = new GraphicControls.Controls.Buttons.Button();
            this.buttonVisionCountSetupHelp = new GraphicControls.Controls.Buttons.Button();
            this.buttonVisionCountSetupReload = new GraphicControls.Controls.Buttons.Button();
            this.buttonVisionCountSetupSave = new GraphicControls.Controls.Buttons.Button();
            this.tabPageSetupVisionCount = new GraphicControls.Controls.TabControls.TabPage();
            this.visionCountSetup = new GraphicControls.Controls.PELBETRO_Specific.VisionCount_Setup.VisionCountSetup();
            this.tabPageSetupRuler = new GraphicControls.Controls.TabControls.TabPage();
            this.buttonRulerSetupHelp = new GraphicControls.Controls.Buttons.Button();
            this.panelBottomLineVR = new System.Windows.Forms.Panel();
            this.buttonRulerSetupReload = new GraphicControls.Controls.Buttons.Button();
            this.buttonRulerSetupSave = new GraphicControls.Controls.Buttons.Button();
            this.rulerSetup = new GraphicControls.Controls.PELBETRO_Specific.Ruler.RulerSetup();
            this.buttonRulerSetupOSK = new GraphicControls.Controls.Buttons.Button();
            this.tabPageConnections = new GraphicControls.Controls.TabControls.TabPage();
            this.button64Live = new GraphicControls.Controls.Buttons.ButtonToggleMulti();
            this.button16Live = new GraphicControls.Controls.Buttons.ButtonToggleMulti();
            this.button13Live = new GraphicControls.Controls.Buttons.ButtonToggleMulti();
            this.button10Live = new GraphicControls.Controls.Buttons.ButtonToggleMulti();
            this.button9Live = new GraphicControls.Controls.Buttons.ButtonToggleMulti();
            this.button6Live = new GraphicControls.Controls.Buttons.ButtonToggleMulti();
            this.button4Live = new GraphicControls.Controls.Buttons.ButtonToggleMulti();
            this.buttonFSLive = new GraphicControls.Controls.Buttons.Button();
            this.comboBoxActiveServer = new GraphicControls.Controls.ComboBoxes.ComboBoxFlat.ComboBox();
            this.labelActiveServer = new System.Windows.Forms.Label();
            this.buttonLiveMode = new GraphicControls.Controls.Buttons.ButtonToggleMulti();
            this.buttonPACDM = new GraphicControls.Controls.Buttons.Button();
            this.exportLogDialog = new System.Windows.Forms.SaveFileDialog();
            this.panel_Top = new System.Windows.Forms.Panel();
            this.panel_Top_Center = new System.Windows.Forms.Panel();
            this.button25Live = new GraphicControls.Controls.Buttons.ButtonToggleMulti();
            this.button36Live = new GraphicControls.Controls.Buttons.ButtonToggleMulti();
            this.panel_Top_Right = new System.Windows.Forms.Panel();
            this.panel_Logo = new System.Windows.Forms.Panel();
            this.panel_Top_Left = new System.Windows.Forms.Panel();
            this.mainMenuMain = new System.Windows.Forms.MainMenu();
            this.menuItemFile = new System.Windows.Forms.MenuItem();
            this.menuItemMinimize = new System.Windows.Forms.MenuItem();
            this.menuItemExit = new System.Windows.Forms.MenuItem();
            this.menuItemView = new System.Windows.Forms.MenuItem();
            this.menuItemDisableAll = new System.Windows.Forms.MenuItem();
            this.menuItemResetDigital = new System.Windows.Forms.MenuItem();
            this.menuItem1 = new System.Windows.Forms.MenuItem();
            this.menuItemSimpleMode = new System.Windows.Forms.MenuItem();
            this.menuItemTreeMode = new System.Windows.Forms.MenuItem();
            this.menuItemDIV = new System.Windows.Forms.MenuItem();
            this.menuItemDIV4 = new System.Windows.Forms.MenuItem();
            this.menuItemDIV6 = new System.Windows.Forms.MenuItem();
            this.menuItemDIV9 = new System.Windows.Forms.MenuItem();
            this.menuItemDIV10 = new System.Windows.Forms.MenuItem();
            this.menuItemDIV13 = new System.Windows.Forms.MenuItem();
            this.menuItemDIV16 = new System.Windows.Forms.MenuItem();
            this.menuItemDIV25 = new System.Windows.Forms.MenuItem();
            this.menuItemDIV36 = new System.Windows.Forms.MenuItem();
            this.menuItemDIV64 = new System.Windows.Forms.MenuItem();
            this.qTimeItem = new System.Windows.Forms.MenuItem();
            this.QTimePanel = new GraphicControls.Controls.PELBETRO_Specific.VisionCount_Setup.SideBar();
            this.menuItemLiveMode = new System.Windows.Forms.MenuItem();
            this.menuItemTool = new System.Windows.Forms.MenuItem();
            this.menuItemSetup = new System.Windows.Forms.MenuItem();
            this.menuItemViewSearchMode = new System.Windows.Forms.MenuItem();
            this.menuItemToolSeparate = new System.Windows.Forms.MenuItem();
            this.menuItemBackup = new System.Windows.Forms.MenuItem();
            this.menuItemToolSeparate1 = new System.Windows.Forms.MenuItem();
            this.menuItemVirtualKeyboard = new System.Windows.Forms.MenuItem();
            this.menuItemDeleteTempFiles = new System.Windows.Forms.MenuItem();
            this.menuItemHelp = new System.Windows.Forms.MenuItem();
            this.menuItemHelpIndex = new System.Windows.Forms.MenuItem();
            this.menuItemAbout = new System.Windows.Forms.MenuItem();
            this.menuItemMsg = new System.Windows.Forms.MenuItem();
            this.menuExMain = new GraphicControls.Controls.MenuEX.MenuEx(this.components);
            this.imageListMain = new System.Windows.Forms.ImageList(this.components);
            this.office2003MenuPainterMain = new GraphicControls.Controls.MenuEX.Office2003MenuPainter(this.components);
            this.panel_Left = new System.Windows.Forms.Panel();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.panelStatus = new System.Windows.Forms.Panel();
            this.backupIndicate = new System.Windows.Forms.PictureBox();
            this.clock = new GraphicControls.Controls.Misc.Clock();
            this.storageUsage = new GraphicControls.Controls.PELBETRO_Specific.Storage.Storage_Usage.StorageUsage();
            this.tabControlWorkMode.SuspendLayout();
            this.tabPageSearch.SuspendLayout();
            this.panelSearchBackground.SuspendLayout();
            this.panelSeachCalendar.SuspendLayout();
            this.panelCurrentTime.SuspendLayout();
            this.panelSearchButtons.SuspendLayout();
            this.tabControlAdvanceSearch.SuspendLayout();
            this.tabPageAdvance.SuspendLayout();
            this.tabPageImage.SuspendLayout();
            this.tabPagePAC.SuspendLayout();
            this.groupBoxSearchSource.SuspendLayout();
            this.trackBarSearchDelay.BeginInit();
            this.trackBarSearchSkip.BeginInit();
            this.tabPageLive.SuspendLayout();
            this.panel_Live_Top.SuspendLayout();
            this.tabPageSetup.SuspendLayout();
            this.tabControlSetup.SuspendLayout();
            this.tabPageSetupHW.SuspendLayout();
            this.tabPageSetupMotion.SuspendLayout();
            this.tabPageSetupUserManagement.SuspendLayout();
            this.tabPageSetupSchedule.SuspendLayout();
            this.tabPageSetupSiteInfo.SuspendLayout();
            this.tabPageSetupVideo.SuspendLayout();
            this.tabPageSetupSystem.SuspendLayout();
            this.tabPageSetupStorage.SuspendLayout();
            this.tabPageSetupEMap.SuspendLayout();
            this.tabPageSetupLogRecords.SuspendLayout();
            this.tabPageSetupIntelliGuard.SuspendLayout();
            this.tabPageSetupCommunication.SuspendLayout();
            this.tabPageSetupTextOverlay.SuspendLayout();
            this.tabPageSetupEMail.SuspendLayout();
            this.tabPageSetupIntelliZone.SuspendLayout();
            this.tabPageSetupIPCamera.SuspendLayout();
            this.tabPageSetupServerInfo.SuspendLayout();
            this.tabPageSetupRecordingDisplay.SuspendLayout();
            this.tabPageSetupMineNia.SuspendLayout();
            this.tabPageSetupVisionCount.SuspendLayout();
            this.tabPageSetupRuler.SuspendLayout();
            this.panel_Top.SuspendLayout();
            this.panel_Top_Center.SuspendLayout();
            this.panel_Top_Right.SuspendLayout();
            this.panel_Top_Left.SuspendLayout();
            this.panelStatus.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonClose
            // 
            this.buttonClose.AllowToggleWhenEnableFalse = false;
            this.buttonClose.BackColor = System.Drawing.Color.Transparent;
            this.buttonClose.DisplayButtonText = "";
            this.buttonClose.DisplayTextColor = System.Drawing.Color.WhiteSmoke;
            this.buttonClose.DragAndDrop = false;
            this.buttonClose.EnableText = false;
            this.buttonClose.ForeColor = System.Drawing.Color.Transparent;
            this.buttonClose.Location = new System.Drawing.Point(504, 632);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.NormalImage = ((System.Drawing.Image)(resources.GetObject("buttonClose.NormalImage")));
            this.buttonClose.Size = new System.Drawing.Size(83, 85);
            this.buttonClose.SizeOfFont = 15;
            this.buttonClose.TabIndex = 1;
            this.buttonClose.TextAlignment = System.Drawing.StringAlignment.Center;
            this.buttonClose.TransparencyEnabled = false;
            this.buttonClose.TransparentPoint = new System.Drawing.Point(1, 1);
            this.buttonClose.UseAlphaChannel = false;
            this.buttonClose.Visible = false;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // labelFPS
            // 
            this.labelFPS.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.labelFPS.Location = new System.Drawing.Point(0, 0);
            this.labelFPS.Name = "labelFPS";
            this.labelFPS.Size = new System.Drawing.Size(48, 16);
            this.labelFPS.TabIndex = 16;
            this.labelFPS.Text = "0";
            // 
            // timerFPS
            // 
            this.timerFPS.Enabled = true;
            this.timerFPS.Interval = 1000;
            this.timerFPS.Tick += new System.EventHandler(this.timerFPS_Tick);
            // 
            // timerSearchPrintMonitor
            // 
            this.timerSearchPrintMonitor.Enabled = true;
            this.timerSearchPrintMonitor.Interval = 60000;
            this.timerSearchPrintMonitor.Tick += new System.EventHandler(this.timerSearchPrintMonitor_Tick);
            // 
            // buttonConnectionManagement
            // 
            this.buttonConnectionManagement.AllowToggleWhenEnableFalse = false;
            this.buttonConnectionManagement.BackColor = System.Drawing.Color.Transparent;
            this.buttonConnectionManagement.DisplayButtonText = "";
            this.buttonConnectionManagement.DisplayTextColor = System.Drawing.Color.WhiteSmoke;
            this.buttonConnectionManagement.DragAndDrop = false;
            this.buttonConnectionManagement.EnableText = false;
            this.buttonConnectionManagement.ForeColor = System.Drawing.Color.Transparent;
            this.buttonConnectionManagement.Location = new System.Drawing.Point(216, 8);
            this.buttonConnectionManagement.Name = "buttonConnectionManagement";
            this.buttonConnectionManagement.NormalImage = ((System.Drawing.Image)(resources.GetObject("buttonConnectionManagement.NormalImage")));
            this.buttonConnectionManagement.Size = new System.Drawing.Size(94, 34);
            this.buttonConnectionManagement.SizeOfFont = 15;
            this.buttonConnectionManagement.TabIndex = 20;
            this.buttonConnectionManagement.TextAlignment = System.Drawing.StringAlignment.Center;
            this.buttonConnectionManagement.TransparencyEnabled = false;
            this.buttonConnectionManagement.TransparentPoint = new System.Drawing.Point(1, 1);
            this.buttonConnectionManagement.UseAlphaChannel = false;
            this.buttonConnectionManagement.Visible = false;
            this.buttonConnectionManagement.Click += new System.EventHandler(this.buttonConnectionManagement_Click);
            // 
            // buttonSetupMode
            // 
            this.buttonSetupMode.AllowInactive = false;
            this.buttonSetupMode.AllowToggleWhenEnableFalse = false;
            this.buttonSetupMode.BackColor = System.Drawing.Color.Transparent;
            this.buttonSetupMode.DisplayButtonText = "";
            this.buttonSetupMode.DisplayTextColor = System.Drawing.Color.WhiteSmoke;
            this.buttonSetupMode.DragAndDrop = false;
            this.buttonSetupMode.EnableClick = true;
            this.buttonSetupMode.Enabled = false;
            this.buttonSetupMode.EnableText = false;
            this.buttonSetupMode.EnableToggle = true;
            this.buttonSetupMode.ForeColor = System.Drawing.Color.Transparent;
            this.buttonSetupMode.Location = new System.Drawing.Point(112, 8);
            this.buttonSetupMode.Name = "buttonSetupMode";
            this.buttonSetupMode.NormalImage = ((System.Drawing.Image)(resources.GetObject("buttonSetupMode.NormalImage")));
            this.buttonSetupMode.NotifyOnInactive = true;
            this.buttonSetupMode.Size = new System.Drawing.Size(38, 38);
            this.buttonSetupMode.SizeOfFont = 15;
            this.buttonSetupMode.TabIndex = 21;
            this.buttonSetupMode.TextAlignment = System.Drawing.StringAlignment.Center;
            this.buttonSetupMode.TransparencyEnabled = false;
            this.buttonSetupMode.TransparentPoint = new System.Drawing.Point(1, 1);
            this.buttonSetupMode.UseAlphaChannel = false;
            this.buttonSetupMode.Toggled += new System.EventHandler(this.buttonSetupMode_Toggled);
            this.buttonSetupMode.Click += new System.EventHandler(this.buttonSetupMode_Click);
            // 
            // buttonSearchMode
            // 
            this.buttonSearchMode.AllowInactive = false;
            this.buttonSearchMode.AllowToggleWhenEnableFalse = false;
            this.buttonSearchMode.BackColor = System.Drawing.Color.Transparent;
            this.buttonSearchMode.DisplayButtonText = "";
            this.buttonSearchMode.DisplayTextColor = System.Drawing.Color.WhiteSmoke;
            this.buttonSearchMode.DragAndDrop = false;
            this.buttonSearchMode.EnableClick = true;
            this.buttonSearchMode.Enabled = false;
            this.buttonSearchMode.EnableText = false;
            this.buttonSearchMode.EnableToggle = true;
            this.buttonSearchMode.ForeColor = System.Drawing.Color.Transparent;
            this.buttonSearchMode.Location = new System.Drawing.Point(64, 8);
            this.buttonSearchMode.Name = "buttonSearchMode";
            this.buttonSearchMode.NormalImage = ((System.Drawing.Image)(resources.GetObject("buttonSearchMode.NormalImage")));
            this.buttonSearchMode.NotifyOnInactive = true;
            this.buttonSearchMode.Size = new System.Drawing.Size(38, 38);
            this.buttonSearchMode.SizeOfFont = 15;
            this.buttonSearchMode.TabIndex = 22;
            this.buttonSearchMode.TextAlignment = System.Drawing.StringAlignment.Center;
            this.buttonSearchMode.TransparencyEnabled = false;
            this.buttonSearchMode.TransparentPoint = new System.Drawing.Point(1, 1);
            this.buttonSearchMode.UseAlphaChannel = false;
            this.buttonSearchMode.Toggled += new System.EventHandler(this.buttonSearchMode_Toggled);
            // 
            // tabControlWorkMode
            // 
            this.tabControlWorkMode.IDEPixelArea = true;
            this.tabControlWorkMode.Location = new System.Drawing.Point(173, 56);
            this.tabControlWorkMode.Name = "tabControlWorkMode";
            this.tabControlWorkMode.SelectedIndex = 1;
            this.tabControlWorkMode.SelectedTab = this.tabPageSearch;
            this.tabControlWorkMode.Size = new System.Drawing.Size(851, 670);
            this.tabControlWorkMode.TabIndex = 23;
            this.tabControlWorkMode.TabPages.AddRange(new GraphicControls.Controls.TabControls.TabPage[] {
            this.tabPageLive,
            this.tabPageSearch,
            this.tabPageSetup,
            this.tabPageConnections});
            // 
            // tabPageSearch
            // 
            this.tabPageSearch.Controls.Add(this.panelSearchBackground);
            this.tabPageSearch.Controls.Add(this.buttonDisplayLayoutSearchSwitchFromFS);
            this.tabPageSearch.Location = new System.Drawing.Point(0, 0);
            this.tabPageSearch.Name = "tabPageSearch";
            this.tabPageSearch.Size = new System.Drawing.Size(851, 645);
            this.tabPageSearch.TabIndex = 1;
            this.tabPageSearch.Title = "Search";
            // 
            // panelSearchBackground
            // 
            this.panelSearchBackground.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(83)), ((System.Byte)(88)), ((System.Byte)(94)));
            this.panelSearchBackground.Controls.Add(this.displaySearch);
            this.panelSearchBackground.Controls.Add(this.panelSeachCalendar);
            this.panelSearchBackground.Controls.Add(this.panelSearchTimeSearchDivider);
            this.panelSearchBackground.Controls.Add(this.panelSearchDisplay);
            this.panelSearchBackground.Controls.Add(this.panelCurrentTime);
            this.panelSearchBackground.Controls.Add(this.checkBoxRealtimePlayback);
            this.panelSearchBackground.Controls.Add(this.panelSearchButtons);
            this.panelSearchBackground.Controls.Add(this.buttonToggleRealTimePlayback);
            this.panelSearchBackground.Controls.Add(this.buttonToggleKeyFramesOnly);
            this.panelSearchBackground.Controls.Add(this.tabControlAdvanceSearch);
            this.panelSearchBackground.Controls.Add(this.csmSearch);
            this.panelSearchBackground.Controls.Add(this.csmSearchResult);
            this.panelSearchBackground.Controls.Add(this.labelSearchSkip);
            this.panelSearchBackground.Controls.Add(this.checkBoxIndividualSearch);
            this.panelSearchBackground.Controls.Add(this.buttonSearchPlayBW);
            this.panelSearchBackground.Controls.Add(this.buttonSearchStepFW);
            this.panelSearchBackground.Controls.Add(this.buttonSearchStepBW);
            this.panelSearchBackground.Controls.Add(this.buttonSearchPlayFW);
            this.panelSearchBackground.Controls.Add(this.buttonSearchStop);
            this.panelSearchBackground.Controls.Add(this.buttonSearchJumpStart);
            this.panelSearchBackground.Controls.Add(this.buttonSearchJumpEnd);
            this.panelSearchBackground.Controls.Add(this.labelSearchDelay);
            this.panelSearchBackground.Controls.Add(this.timeSearch);
            this.panelSearchBackground.Controls.Add(this.buttonManageChannelsSearch);
            this.panelSearchBackground.Controls.Add(this.checkBoxSearchOnlyKeyFrames);
            this.panelSearchBackground.Controls.Add(this.groupBoxSearchSource);
            this.panelSearchBackground.Controls.Add(this.labelSearchFPSValue);
            this.panelSearchBackground.Controls.Add(this.labelSearchSkipValue);
            this.panelSearchBackground.Controls.Add(this.labelSearchSpeedValue);
            this.panelSearchBackground.Controls.Add(this.trackBarSearchDelay);
            this.panelSearchBackground.Controls.Add(this.trackBarSearchSkip);
            this.panelSearchBackground.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelSearchBackground.Location = new System.Drawing.Point(0, 0);
            this.panelSearchBackground.Name = "panelSearchBackground";
            this.panelSearchBackground.Size = new System.Drawing.Size(851, 645);
            this.panelSearchBackground.TabIndex = 58;
            // 
            // displaySearch
            // 
            this.displaySearch.AcceptMouse = true;
            this.displaySearch.ActiveServer = "";
            this.displaySearch.AllowDrop = true;
            this.displaySearch.BackColor = System.Drawing.Color.Black;
            this.displaySearch.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("displaySearch.BackgroundImage")));
            this.displaySearch.CurrentUICulture = new System.Globalization.CultureInfo("");
            this.displaySearch.Cursor = System.Windows.Forms.Cursors.Default;
            this.displaySearch.DisplaySwitchFrame = true;
            this.displaySearch.DvrSystem = ((CSEnvironment.DVR_SYSTEM)(0));
            this.displaySearch.FullScreenView = ((GraphicControls.Controls.PELBETRO_Specific.Video_Display.View_Descriptor)(null));
            this.displaySearch.IsGreenForAllMotionAreas = true;
            this.displaySearch.IsObjectSearch = false;
            this.displaySearch.Location = new System.Drawing.Point(3, 4);
            this.displaySearch.MaxPanomara = 0;
            this.displaySearch.Name = "displaySearch";
            this.displaySearch.NeedFirstFrames = new bool[64];
            this.displaySearch.NeedImageForProcessing = false;
            this.displaySearch.NumberEnabledViews = 0;
            this.displaySearch.OnServerSide = false;
            this.displaySearch.OrigionalYUVBuffer = null;
            this.displaySearch.PanoramaChannel = 0;
            this.displaySearch.PanoramaCount = 0;
            this.displaySearch.RecalcAllPointers = true;
            this.displaySearch.RecieveColor = System.Drawing.Color.Red;
            this.displaySearch.Resize_Action = GraphicControls.Controls.PELBETRO_Specific.Video_Display.Display.SEARCH_RESIZE_ACTION.Stretch;
            this.displaySearch.Rgbbuffer = null;
            this.displaySearch.RorationInterval = 1000;
            this.displaySearch.RotationEnabled = false;
            this.displaySearch.SearchState = CSEnvironment.SEARCH_STATE.Play_FW;
            this.displaySearch.SelectionAreaCollectionEnable = true;
            this.displaySearch.Size = new System.Drawing.Size(640, 480);
            this.displaySearch.SwitchColor = System.Drawing.Color.Red;
            this.displaySearch.TabIndex = 42;
            this.displaySearch.Type_resolutionForProssing = CSEnvironment.VIDEO_DATA_RESOLUTION.VIDEO_RESOLUTION_NONE;
            this.displaySearch.UsedPanorama = false;
            this.displaySearch.VideoStandard = CSEnvironment.ANALOG_VIDEO_INPUT_STANDARD.Auto;
            this.displaySearch.WaitForPTZStarted = false;
            this.displaySearch.WaitForPTZStopped = false;
            this.displaySearch.YUVBuffer = null;
            this.displaySearch.Zoom_Mode = GraphicControls.Controls.PELBETRO_Specific.Video_Display.Display.SEARCH_ZOOM_MODE.Disable;
            this.displaySearch.ZoomTextProportionally = true;
            this.displaySearch.OnChannelDisabledHandler += new GraphicControls.Controls.PELBETRO_Specific.Video_Display.ChannelDisabledEventHandler(this.displaySearch_OnChannelDisabledHandler);
            this.displaySearch.OnChannelDroppedHandler += new GraphicControls.Controls.PELBETRO_Specific.Video_Display.ChannelDroppedEventHandler(this.displaySearch_OnChannelDroppedHandler);
            this.displaySearch.DragOver += new System.Windows.Forms.DragEventHandler(this.DragOverTreeControl);
            this.displaySearch.OnLayoutChangedEventHandler += new GraphicControls.Controls.PELBETRO_Specific.Video_Display.LayoutChangedEventHandler(this.displaySearch_OnLayoutChangedEventHandler);
            this.displaySearch.DragDrop += new System.Windows.Forms.DragEventHandler(this.DragDropTreeControl);
            this.displaySearch.OnSelectedChannelNodeChangedHandler += new GraphicControls.Controls.PELBETRO_Specific.Video_Display.SelectedChannelNodeChangedHandler(this.OnSelectedChannelNodeChangedHandler);
            this.displaySearch.OnDisplayChangedEventHandler += new GraphicControls.Controls.PELBETRO_Specific.Video_Display.DisplayChangedEventHandler(this.displaySearch_OnDisplayChangedEventHandler);
            this.displaySearch.OnDisableDisplayView += new GraphicControls.Controls.PELBETRO_Specific.Video_Display.Display.DisableDisplayViewDelegate(this.displaySearch_OnDisableDisplayView);
            this.displaySearch.DragEnter += new System.Windows.Forms.DragEventHandler(this.DragEnterTreeControl);
            this.displaySearch.DragLeave += new System.EventHandler(this.DragLeaveTreeControl);
            this.displaySearch.OnDigitalZoomHandler += new GraphicControls.Controls.PELBETRO_Specific.Video_Display.DigitalZoomHandler(this.displaySearch_OnDigitalZoomHandler);
            // 
            // panelSeachCalendar
            // 
            this.panelSeachCalendar.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelSeachCalendar.Controls.Add(this.calendar);
            this.panelSeachCalendar.Location = new System.Drawing.Point(651, 3);
            this.panelSeachCalendar.Name = "panelSeachCalendar";
            this.panelSeachCalendar.Size = new System.Drawing.Size(192, 184);
            this.panelSeachCalendar.TabIndex = 79;
            // 
            // calendar
            // 
            this.calendar.ActiveDateColor = System.Drawing.Color.Blue;
            this.calendar.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(239)), ((System.Byte)(239)), ((System.Byte)(229)));
            this.calendar.CanChangeDate = true;
            this.calendar.CurrentUICulture = new System.Globalization.CultureInfo("");
            this.calendar.DateFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.calendar.DayNameColor = System.Drawing.SystemColors.ControlText;
            this.calendar.DayNameFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.calendar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.calendar.DrawSeparators = true;
            this.calendar.ForeColor = System.Drawing.Color.Red;
            this.calendar.HeightMargin = 23;
            this.calendar.HighlightBGColor = System.Drawing.Color.Gray;
            this.calendar.HilightContourColor = System.Drawing.Color.Red;
            this.calendar.HilightDateColor = System.Drawing.Color.White;
            this.calendar.InactiveDateColor = System.Drawing.Color.DeepSkyBlue;
            this.calendar.InactiveJump = true;
            this.calendar.Location = new System.Drawing.Point(0, 0);
            this.calendar.MonthYearFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.calendar.Name = "calendar";
            this.calendar.RecordedDateColor = System.Drawing.Color.Red;
            this.calendar.SelectionShape = GraphicControls.Controls.Misc.Calendar.SELECTION_SHAPE.cssRectangle;
            this.calendar.Size = new System.Drawing.Size(190, 182);
            this.calendar.TabIndex = 6;
            this.calendar.Text = "calendar";
            this.calendar.Value = new System.DateTime(2003, 5, 21, 0, 0, 0, 0);
            this.calendar.WidthMargin = 10;
            this.calendar.OnDateChangedHandler += new GraphicControls.Controls.Misc.DateChangedEventHandler(this.calendar_OnDateChangedHandler);
            // 
            // panelSearchTimeSearchDivider
            // 
            this.panelSearchTimeSearchDivider.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelSearchTimeSearchDivider.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelSearchTimeSearchDivider.Location = new System.Drawing.Point(0, 490);
            this.panelSearchTimeSearchDivider.Name = "panelSearchTimeSearchDivider";
            this.panelSearchTimeSearchDivider.Size = new System.Drawing.Size(851, 1);
            this.panelSearchTimeSearchDivider.TabIndex = 78;
            // 
            // panelSearchDisplay
            // 
            this.panelSearchDisplay.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelSearchDisplay.Location = new System.Drawing.Point(2, 3);
            this.panelSearchDisplay.Name = "panelSearchDisplay";
            this.panelSearchDisplay.Size = new System.Drawing.Size(642, 482);
            this.panelSearchDisplay.TabIndex = 77;
            // 
            // panelCurrentTime
            // 
            this.panelCurrentTime.BackColor = System.Drawing.Color.Transparent;
            this.panelCurrentTime.Controls.Add(this.labelCurrentTime);
            this.panelCurrentTime.Controls.Add(this.timeCurrent);
            this.panelCurrentTime.Location = new System.Drawing.Point(651, 190);
            this.panelCurrentTime.Name = "panelCurrentTime";
            this.panelCurrentTime.Size = new System.Drawing.Size(192, 48);
            this.panelCurrentTime.TabIndex = 74;
            // 
            // labelCurrentTime
            // 
            this.labelCurrentTime.BackColor = System.Drawing.Color.Transparent;
            this.labelCurrentTime.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
            this.labelCurrentTime.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.labelCurrentTime.Location = new System.Drawing.Point(0, 10);
            this.labelCurrentTime.Name = "labelCurrentTime";
            this.labelCurrentTime.Size = new System.Drawing.Size(100, 30);
            this.labelCurrentTime.TabIndex = 33;
            this.labelCurrentTime.Text = "Search Time : ";
            this.labelCurrentTime.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // timeCurrent
            // 
            this.timeCurrent.DayLightMask = 0;
            this.timeCurrent.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.timeCurrent.Location = new System.Drawing.Point(104, 16);
            this.timeCurrent.MaxValue = null;
            this.timeCurrent.MinValue = null;
            this.timeCurrent.Name = "timeCurrent";
            this.timeCurrent.ShowDateTime = false;
            this.timeCurrent.Size = new System.Drawing.Size(90, 22);
            this.timeCurrent.StrDateFormat = "";
            this.timeCurrent.StrTimeFormat = "hh:mm:ss tt";
            this.timeCurrent.TabIndex = 93;
            this.timeCurrent.UTCInDateTime = new System.DateTime(2008, 2, 12, 8, 22, 57, 0);
            this.timeCurrent.UTCInDouble = 1202804577;
            this.timeCurrent.ValueChanged += new System.EventHandler(this.timeCurrent_ValueChanged);
            // 
            // checkBoxRealtimePlayback
            // 
            this.checkBoxRealtimePlayback.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxRealtimePlayback.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.checkBoxRealtimePlayback.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.checkBoxRealtimePlayback.Location = new System.Drawing.Point(472, 442);
            this.checkBoxRealtimePlayback.Name = "checkBoxRealtimePlayback";
            this.checkBoxRealtimePlayback.Size = new System.Drawing.Size(136, 16);
            this.checkBoxRealtimePlayback.TabIndex = 60;
            this.checkBoxRealtimePlayback.Text = "Realtime Playback";
            this.checkBoxRealtimePlayback.Visible = false;
            this.checkBoxRealtimePlayback.CheckedChanged += new System.EventHandler(this.checkBoxRealtimePlayback_CheckedChanged);
            // 
            // panelSearchButtons
            // 
            this.panelSearchButtons.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(204)), ((System.Byte)(204)), ((System.Byte)(204)));
            this.panelSearchButtons.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelSearchButtons.Controls.Add(this.buttonSearchZoom);
            this.panelSearchButtons.Controls.Add(this.buttonLayoutSearch);
            this.panelSearchButtons.Controls.Add(this.buttonSearchResize);
            this.panelSearchButtons.Controls.Add(this.buttonPanorama);
            this.panelSearchButtons.Controls.Add(this.buttonDumpForm);
            this.panelSearchButtons.Controls.Add(this.buttonDisplayLayoutSearchSwitchToFS);
            this.panelSearchButtons.Controls.Add(this.buttonSearchBookMark);
            this.panelSearchButtons.Controls.Add(this.buttonSearchAudio);
            this.panelSearchButtons.Controls.Add(this.buttonSearchPrint);
            this.panelSearchButtons.Controls.Add(this.buttonSearchRefresh);
            this.panelSearchButtons.Location = new System.Drawing.Point(651, 248);
            this.panelSearchButtons.Name = "panelSearchButtons";
            this.panelSearchButtons.Size = new System.Drawing.Size(192, 80);
            this.panelSearchButtons.TabIndex = 76;
            // 
            // buttonSearchZoom
            // 
            this.buttonSearchZoom.AllowToggleWhenEnableFalse = false;
            this.buttonSearchZoom.BackColor = System.Drawing.Color.Transparent;
            this.buttonSearchZoom.DisplayButtonText = "";
            this.buttonSearchZoom.DisplayTextColor = System.Drawing.Color.WhiteSmoke;
            this.buttonSearchZoom.DragAndDrop = false;
            this.buttonSearchZoom.EnableText = false;
            this.buttonSearchZoom.ForeColor = System.Drawing.Color.Transparent;
            this.buttonSearchZoom.Location = new System.Drawing.Point(139, 8);
            this.buttonSearchZoom.Name = "buttonSearchZoom";
            this.buttonSearchZoom.NormalImage = ((System.Drawing.Image)(resources.GetObject("buttonSearchZoom.NormalImage")));
            this.buttonSearchZoom.Size = new System.Drawing.Size(32, 32);
            this.buttonSearchZoom.SizeOfFont = 15;
            this.buttonSearchZoom.TabIndex = 63;
            this.buttonSearchZoom.TextAlignment = System.Drawing.StringAlignment.Center;
            this.buttonSearchZoom.TransparencyEnabled = false;
            this.buttonSearchZoom.TransparentPoint = new System.Drawing.Point(1, 1);
            this.buttonSearchZoom.UseAlphaChannel = false;
            this.buttonSearchZoom.Click += new System.EventHandler(this.buttonSearchZoom_Click);
            // 
            // buttonLayoutSearch
            // 
            this.buttonLayoutSearch.AllowToggleWhenEnableFalse = false;
            this.buttonLayoutSearch.BackColor = System.Drawing.Color.Transparent;
            this.buttonLayoutSearch.DisplayButtonText = "";
            this.buttonLayoutSearch.DisplayTextColor = System.Drawing.Color.WhiteSmoke;
            this.buttonLayoutSearch.DragAndDrop = false;
            this.buttonLayoutSearch.EnableText = false;
            this.buttonLayoutSearch.ForeColor = System.Drawing.Color.Transparent;
            this.buttonLayoutSearch.HidePopUpOnDeactivate = true;
            this.buttonLayoutSearch.ImagesInRow = 0;
            this.buttonLayoutSearch.Location = new System.Drawing.Point(13, 8);
            this.buttonLayoutSearch.Name = "buttonLayoutSearch";
            this.buttonLayoutSearch.NormalImage = ((System.Drawing.Image)(resources.GetObject("buttonLayoutSearch.NormalImage")));
            this.buttonLayoutSearch.PopupImageList = null;
            this.buttonLayoutSearch.SelectedImageIndex = 0;
            this.buttonLayoutSearch.Size = new System.Drawing.Size(32, 32);
            this.buttonLayoutSearch.SizeOfFont = 15;
            this.buttonLayoutSearch.TabIndex = 56;
            this.buttonLayoutSearch.TextAlignment = System.Drawing.StringAlignment.Center;
            this.buttonLayoutSearch.TransparencyEnabled = false;
            this.buttonLayoutSearch.TransparentPoint = new System.Drawing.Point(1, 1);
            this.buttonLayoutSearch.UseAlphaChannel = false;
            this.buttonLayoutSearch.Visible = false;
            // 
            // buttonSearchResize
            // 
            this.buttonSearchResize.AllowToggleWhenEnableFalse = false;
            this.buttonSearchResize.BackColor = System.Drawing.Color.Transparent;
            this.buttonSearchResize.DisplayButtonText = "";
            this.buttonSearchResize.DisplayTextColor = System.Drawing.Color.WhiteSmoke;
            this.buttonSearchResize.DragAndDrop = false;
            this.buttonSearchResize.EnableText = false;
            this.buttonSearchResize.ForeColor = System.Drawing.Color.Transparent;
            this.InitializeComponentPart2();
            this.InitializeComponentPart3();
            this.InitializeComponentPart4();
            this.InitializeComponentPart5();
            this.InitializeComponentPart6();
            this.InitializeComponentPart7();
            this.InitializeComponentPart8();
            this.InitializeComponentPart9();
        }
    }
}
