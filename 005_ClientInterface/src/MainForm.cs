/*
 * Holds the state of the client's main window: fixed names and limits, the controls it declares,
 * text for messages, timers, delegate references, and the flags that coordinate live view, search,
 * setup pages, PTZ, and the PAC, CALVIZA, keyword and EMS search flows. MainForm derives from the
 * library form of the same simple name. That base is written fully qualified because, inside this
 * namespace, the short name would resolve to this class itself. The Button alias makes every
 * unqualified Button here the library button, since both imported namespaces define one. Timers
 * carry their full namespace because System.Threading, System.Timers and System.Windows.Forms each
 * define a Timer.
 */
using System.Collections;
using System.Drawing;
using System.Globalization;
using System.Threading;
using System.Timers;
using System.Windows.Forms;
using CPPWrapper;
using CSEnvironment;
using GraphicControls.Controls;
using GraphicControls.Controls.Buttons;
using GraphicControls.Controls.PELBETRO_Specific.Parent;
using GraphicControls.Controls.Misc;
using GraphicControls.Controls.MenuEX;
using GraphicControls.Controls.TabControls;
using GraphicControls.Controls.PELBETRO_Specific.About_Form;
using GraphicControls.Controls.PELBETRO_Specific.Log_View;
using GraphicControls.Controls.PELBETRO_Specific.Dump_Form;
using GraphicControls.Controls.PELBETRO_Specific.Main_Form;
using GraphicControls.Controls.PELBETRO_Specific.VisionCount_Setup;
using GraphicControls.Controls.PELBETRO_Specific.PAC_Database_Download;
using GraphicControls.Controls.PELBETRO_Specific.Remote_Setup;
using GraphicControls.Controls.PELBETRO_Specific.Search.Time_Search;
using GraphicControls.Controls.PELBETRO_Specific.Search.Smart_Search;
using GraphicControls.Controls.PELBETRO_Specific.Search.CSM_search;
using GraphicControls.Controls.PELBETRO_Specific.Storage.Storage_Usage;
using GraphicControls.Controls.PELBETRO_Specific.Video_Display;
using GraphicControls.Win32;
using Button = GraphicControls.Controls.Buttons.Button;
namespace ClientInterface
{
	/// <summary>
	///    Summary description for MainForm.
	/// </summary>
	public partial class MainForm : GraphicControls.Controls.PELBETRO_Specific.Main_Form.MainForm, GraphicControls.Controls.PELBETRO_Specific.Globalization_Interface.GlobalizationInterface
	{
		#region Variables Declaration
		#region Registry & PAC
		/// <summary>
		/// Registry subkey path. The doubled backslash in the literal is a single backslash at run
		/// time, so the value is a two-level key path.
		/// </summary>
		private const	string		REGISTRY_PAC					= "SOFTWARE\\PAC";
		private const	string		REGISTRY_REMOTE_PAC_DATADIR		= "REMOTEDATADIR";
		private const	string		PAC_REMOTE_PROGRAM_NAME			= "PAC.exe";
		/// <summary>
		/// These tokens are private constants, so each value is fixed at compile time and visible
		/// only inside MainForm. Renaming one affects no other class.
		/// </summary>
		private const	string		PAC_PARAMETER					= "POS";
		private const	string		PAC_POS_PARAMETER				= "POS";
		private const	string		PAC_CA_PARAMETER				= "CA";
		private const	string		PAC_IOPC_PARAMETER				= "IOPC";
		private const	string		PAC_ATM_PARAMETER				= "ATM";
		#endregion

		/// <summary>
		/// Both limits are compile-time constants set to 32. That is half of the 64 bits the ulong
		/// channel masks further down can hold.
		/// </summary>
		private const	int			MAX_CHANNEL_SUPPORT_SEARCH_OFFLINE	= 32;
		private const	int			MAX_AUDIO_CHANNEL				= 32;
		/// <summary>
		/// Being a public const, -1 is copied into any assembly that uses it at build time, so
		/// changing it needs those assemblies rebuilt. The value lies outside any non-negative
		/// index, which is how it can stand for no node.
		/// </summary>
		public const	int			NO_TREENODE_IN_SCREEN			= -1;
		
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Starts false and is private. Only code inside MainForm can switch the form to the other
		/// variant.
		/// </summary>
		private bool				isDriveThroughVersion			= false;

		public GraphicControls.Controls.PELBETRO_Specific.VisionCount_Setup.SideBar QTimePanel;

		/// <summary>
		/// Public and null until assigned. Any reader must cope with null before a culture is set.
		/// </summary>
		public CultureInfo			cultureInfo						= null;
		/// <summary>
		/// Readonly with no initializer, so it can only be assigned in a constructor. It stays null
		/// if none assigns it.
		/// </summary>
		public readonly System.Reflection.Assembly resourceAssembly;
		/// <summary>
		/// The three resource names share one suffix and differ only in their leading part. Being
		/// readonly, they cannot change after construction.
		/// </summary>
		public readonly string		graphicResourceFileNameMainForm			= "ResourceGraphicMainForm_14963a03-4616-4422-bbff-25193c0b13b8.resources";
		public readonly string		graphicResourceFileNameSetup			= "ResourceGraphicSetupForm_14963a03-4616-4422-bbff-25193c0b13b8.resources";
		public readonly string		stringResourceFileName					= "ResourceString_14963a03-4616-4422-bbff-25193c0b13b8.resources";
		/// <summary>
		/// Starts false, so the form begins in the not-ready-to-close state until code in MainForm
		/// sets it.
		/// </summary>
		private					bool				isReadyToClose					= false;

		/// <summary>
		/// Created together with the form, so the field refers to a value from the start rather
		/// than null.
		/// </summary>
		private GraphicControls.Win32.TIME_ZONE_INFORMATION		remoteTimeZoneWhenStartUp		= new GraphicControls.Win32.TIME_ZONE_INFORMATION();

		private GraphicControls.Controls.PELBETRO_Specific.Log_View.SearchMultiLog		searchMultiLogsForm;
		private GraphicControls.Controls.Buttons.Button		buttonSearchMultiLogs;

		/// <summary>
		/// Fields declared without an access modifier, like this one, are private to MainForm by C#
		/// default. The delegate is null until assigned, and invoking a null delegate throws
		/// NullReferenceException.
		/// </summary>
		ThreadUpdateSearchMultiLoglistDelegate SetUpdateSearchMultiLogListDelegate;

		private GraphicControls.Controls.Misc.ConnectingProgressForm	connectingProgressForm;
		/// <summary>
		/// Starts false: the form begins with no server connection recorded.
		/// </summary>
		private bool								bConnected					= false;

		#region Dump Message
		/// <summary>
		/// Explicitly null, so the box has to be created before it is shown. The two public strings
		/// below start empty, so they can be read or concatenated without a null check.
		/// </summary>
		private GraphicControls.Controls.PELBETRO_Specific.Dump_Form.SimpleMsgBox	msgBox = null;
		public string dumpMessage = "";
		public string dumpMessageTitle = "";
		#endregion

		#region Multi-language
		#region Backup and disconnect
		/// <summary>
		/// Strings in these regions start as empty strings rather than null. Code can therefore
		/// show or join them before any text is put in them.
		/// </summary>
		private string strWarningBackupExitMsg				= "";
		private string strWarningBackupDisAllMsg			= "";
		private string strWarningBackupDisOneMsg			= "";
		private string strDisconnectServerTitle				= "";
		#endregion
		private string msgPasswordMatch									= "";
		private string msgPasswordMatchTitle							= "";

		/// <summary>
		/// Starts false, so the IP is not saved unless code sets the flag.
		/// </summary>
		private bool isSaveIP											= false;
		public string strSearchOffline									= "";
		private string msgSelectSearchArea								= "";
		private string msgSelectSearchAreaTitle							= "";
		private string strCannotConnectMsg								= "";
		private string strWrongUserPassMsg								= "";
		private string strLoginFailedTitle								= "";
		private string msgDeleteTempFolder								= "";
		private string msgDeleteTempFolderTitle							= "";
		private string strServerExit									= "";
		private string strExitRemoteMsg									= "";
		private string strExitRemoteTitle								= "";
		private	string	strServerInSetupMode							= ""; 
		private	string	strServerDisconnectRemote						= "";
		private string strServerMaxRemote								= "";
		private string strServerDifferentMode							= "";
		private string strRemoteOldVersion								= "";
		private string strStopPlaybackBeforeChangeActiveServerMsg		= "";
		private string strStopPlaybackBeforeChangeActiveServerMsgTitle	= "";
		#endregion
		#region PTZ
		/// <summary>
		/// A Windows Forms timer raises Tick on the UI thread while the message loop runs. This
		/// field is null until created.
		/// </summary>
		System.Windows.Forms.Timer timerPTZReleaseWaiter;
		int			nPTZReleaseWaiterTimeout						= 0;

		/// <summary>
		/// All three PTZ channel fields start at the no-channel marker rather than at a channel
		/// number. Code has to compare against that marker before using any of them as a channel.
		/// </summary>
		int			nExpectedPtzChannel								= GlobalDefinition.GD.NO_CHANNEL_ASSIGNED;
		int			nCurrentPtzChannel								= GlobalDefinition.GD.NO_CHANNEL_ASSIGNED;
		int			nCurrentIZPtzChannel							= GlobalDefinition.GD.NO_CHANNEL_ASSIGNED;

		/// <summary>
		/// Both flags start false, so instance search mode is off and the in-camera PTZ permission
		/// is not granted until set.
		/// </summary>
		bool		bInstanceSearchMode								= false;
		bool		bPTZIncameoPermission							= false;
		/// <summary>
		/// Created with the form, unlike the three ArrayLists below, which stay null until
		/// assigned. Reading them before that throws NullReferenceException.
		/// </summary>
		ActivePTZObject activePTZObject = new ActivePTZObject();
		/// <summary>
		/// Non-generic ArrayLists hold object. Every item read from these has to be cast back to
		/// its real type.
		/// </summary>
		ArrayList	vctPresetHolderAllCam;
		ArrayList	vctTouringHolderAllCam;
		ArrayList	vctPatternHolderAllCam;

		/// <summary>
		/// Each handler field is null until assigned. Calling one before it is set throws
		/// NullReferenceException.
		/// </summary>
		private ThreadEnablePTZButtonDelegate SetEnablePTZButtonDelegate;
		private ResponseStartPTZDelegate ResponseStartPTZHandler;
		private ResponseStopPTZDelegate ResponseStopPTZHandler;
		private UpdateHolderVectorDelegate UpdateHolderVectorHanler;
		private ActivePTZPanelDelegate ActivePTZPanelHandler;
		private UpdatePTIndicatorDelegate UpdatePTIndicatorHandler;
		private UpdateIZIndicatorDelegate UpdateIZIndicatorHandler;
		private UpdatePanTiltIndicatorDelegate UpdatePanTiltIndicatorHandler;
		private RefreshDisplayDelegate RefreshDisplayHandler;
		private LoadPTZChannelsInforToVctHolderAllCamDelegate LoadPTZChannelsInforToVctHolderAllCamHandler;
		#endregion
		/// <summary>
		/// Null until an external application wrapper is assigned.
		/// </summary>
		ExtApplication wnd2wayAudio;
		/// <summary>
		/// The list exists from construction, so items can be added at once. The change flag beside
		/// it starts false.
		/// </summary>
		ArrayList vctEnabledChannel = new ArrayList();
		bool bEnabledChannelChanged							= false;
		#region Delegates that use to call form Remote to reload content of form SetupPageRemote
		/// <summary>
		/// Public delegate fields, so any code holding the form can replace or call them. A null
		/// one throws when invoked.
		/// </summary>
		public ReloadMotionSetupPageDelegate		ReloadMotionSetupPageHandler;
		public ReloadIZSetupPageDelegate			ReloadIZSetupPageHandler;
		public ReloadEmapSetupPageDelegate			ReloadEmapSetupPageHandler;
		public ReloadUMSetupPageDelegate			ReloadUMSetupPageHandler;
		#endregion

		/// <summary>
		/// Created empty with the form, so it can be enumerated or added to before anything else
		/// runs.
		/// </summary>
		private ArrayList vctSubWindow = new ArrayList();
		
		/// <summary>
		/// A single reference, not a collection. Storing a new history object replaces the one held
		/// before.
		/// </summary>
		private CSPAC_History csPAC_HistoryInQueue;
		private ProcessPacSearchHistoryQueueDelegate ProcessPacSearchHistoryQueueHandler;
		/// <summary>
		/// The flag starts false. The paired timer is a System.Timers.Timer, which raises Elapsed
		/// on a thread-pool thread unless SynchronizingObject is set. Its handler must marshal to
		/// the UI thread before touching controls.
		/// </summary>
		private bool														bPac_WaitForImage = false;
		private System.Timers.Timer										timerPac_WaitForImage;

		#region CALVIZA Search
		/// <summary>
		/// Public flags, so other classes in the program can read and set the CALVIZA search state
		/// directly. All start false.
		/// </summary>
		public bool bCALVIZA_Searching = false;
		public bool bCALVIZA_NeedCloseDumpForm = false;
		public bool bCALVIZA_NeedCloseSnapshot = false;
		public bool bCALVIZA_NeedCheckSearchMode = false;		// Check whether remote is in Search Mode or not (another thread - event fire)
		public bool bCALVIZA_NeedCheckLiveMode = false;		// Check whether remote is in Live Mode or not (another thread - event fire)
		public bool bCALVIZA_NeedCheckDate = false;			// Check whether search date of CALVIZA is today or not (another thread - event fire)

		/// <summary>
		/// One pending CALVIZA request of type CSNAVCO_History is held at a time. A newer request
		/// overwrites an older one that is still waiting.
		/// </summary>
		public CSNAVCO_History csCALVIZA_HistoryInQueue;
		private CALVIZAHistory calvizaHistory;
		
		/// <summary>
		/// Windows Forms timers, so their Tick handlers run on the UI thread and can touch controls
		/// directly.
		/// </summary>
		private System.Windows.Forms.Timer timerCALVIZA_WaitForReady;
		private System.Windows.Forms.Timer timerCALVIZA_DiscardQueue;
		/// <summary>
		/// Private, unlike the public CALVIZA flags above, so only MainForm changes it. It starts
		/// false.
		/// </summary>
		private bool bCALVIZA_SearchModeCommand = false;
		private bool bCALVIZA_NeedStopPreviousChannel = false;		// Need to Stop Previous Channel or not
		private bool bCALVIZA_NeedStopPreviousServer = false;
		private bool bCALVIZA_WaitForReady = false;					// If CP is in searching mode, in this case, need to wait (timerCALVIZA_WaitForReady) when user change to new channel (since stop previous and re-start with new request)
		private bool bCALVIZA_ChangeActiveServer = false;
		private bool bCALVIZA_NeedConnectToServer = false;			// logout previous server then login again
		/// <summary>
		/// The keyword-search set-position flag and timer are declared here, in the CALVIZA region,
		/// not in the keyword region below.
		/// </summary>
		public bool bCALVIZA_RunSetPositionTimer = false;
		private System.Windows.Forms.Timer timerCALVIZA_SetPosition;
		public bool bKSearch_RunSetPositionTimer = false;
		private System.Windows.Forms.Timer timerKSearch_SetPosition;
		#endregion

		#region Keyword Search

		/// <summary>
		/// Same shape as the CALVIZA set but with no live-mode check flag and no search-mode
		/// command flag. Only the search-mode and date checks exist for keyword search.
		/// </summary>
		public bool bKSearch_Searching = false;
		public bool bKSearch_NeedCloseDumpForm = false;
		public bool bKSearch_NeedCloseSnapshot = false;
		public bool bKSearch_NeedCheckSearchMode = false;		// Check whether remote is in Search Mode or not (another thread - event fire)
		public bool bKSearch_NeedCheckDate = false;			// Check whether search date of Keyword is today or not (another thread - event fire)

		/// <summary>
		/// Like the CALVIZA field, this single reference keeps only the latest keyword request.
		/// </summary>
		public CSKSearch_History csKSearch_HistoryInQueue;
		private KSearchHistory kSearchHistory;
		
		/// <summary>
		/// UI-thread timers, null until created.
		/// </summary>
		private System.Windows.Forms.Timer timerKSearch_WaitForReady;
		private System.Windows.Forms.Timer timerKSearch_DiscardQueue;
		private bool bKSearch_NeedStopPreviousChannel = false;		// Need to Stop Previous Channel or not
		private bool bKSearch_NeedStopPreviousServer = false;
		private bool bKSearch_WaitForReady = false;					// If CP is in searching mode, in this case, need to wait (timerKSearch_WaitForReady) when user change to new channel (since stop previous and re-start with new request)
		private bool bKSearch_ChangeActiveServer = false;
		private bool bKSearch_NeedConnectToServer = false;			// logout previous server then login again

		#endregion
		#region EMS Search
		/// <summary>
		/// EMS keeps the full CALVIZA set, including the live-mode check and the search-mode
		/// command flag below.
		/// </summary>
		public bool bEMS_Searching = false;
		public bool bEMS_NeedCloseDumpForm = false;
		public bool bEMS_NeedCloseSnapshot = false;
		public bool bEMS_NeedCheckSearchMode = false;		// Check whether remote is in Search Mode or not (another thread - event fire)
		public bool bEMS_NeedCheckLiveMode = false;		// Check whether remote is in Live Mode or not (another thread - event fire)
		public bool bEMS_NeedCheckDate = false;			// Check whether search date of EMS is today or not (another thread - event fire)

		/// <summary>
		/// One pending EMS request, replaced by each newer one.
		/// </summary>
		public CSEMS_History csEMS_HistoryInQueue;
		private EMSHistory emsHistory;
		
		/// <summary>
		/// UI-thread timers for EMS, null until created.
		/// </summary>
		private System.Windows.Forms.Timer timerEMS_WaitForReady;
		private System.Windows.Forms.Timer timerEMS_DiscardQueue;
		private bool bEMS_SearchModeCommand = false;
		private bool bEMS_NeedStopPreviousChannel = false;		// Need to Stop Previous Channel or not
		private bool bEMS_NeedStopPreviousServer = false;
		private bool bEMS_WaitForReady = false;					// If CP is in searching mode, in this case, need to wait (timerEMS_WaitForReady) when user change to new channel (since stop previous and re-start with new request)
		private bool bEMS_ChangeActiveServer = false;
		private bool bEMS_NeedConnectToServer = false;			// logout previous server then login again
		#endregion

		/// <summary>
		/// Warning text pairs of title and body, each starting empty.
		/// </summary>
		private string strIGSetupWarningTitle	= ""; 
		private string strIGSetupWarning		= "";
		private string strSOLBENEXSetupWarningTitle	= ""; 
		private string strSOLBENEXSetupWarning		= "";
		private MenuItem qTimeItem;
		/// <summary>
		/// Internal, so classes in this assembly can reach the dump form directly. It is null until
		/// the form is created.
		/// </summary>
		internal GraphicControls.Controls.PELBETRO_Specific.Dump_Form.DumpForm	dumpForm;
		private GraphicControls.Controls.PELBETRO_Specific.Dump_Form.ThreadDumpIndicateEventDelegate	SetBackupIndicator;
		private System.Windows.Forms.MenuItem menuItemToolSeparate;

		/// <summary>
		/// Internal int starting at 0.
		/// </summary>
		internal int					dumpFormClicked					= 0;

		internal GraphicControls.Controls.PELBETRO_Specific.Search.Time_Search.BookMarkForm	bookMarkForm;

		/// <summary>
		/// Separate popup buttons for live and search layouts, reachable from the rest of the
		/// assembly.
		/// </summary>
		internal GraphicControls.Controls.Buttons.ButtonImageListPopup			buttonDisplayLayoutLive;
		internal GraphicControls.Controls.Buttons.ButtonImageListPopup			buttonDisplayLayoutSearch;

		/// <summary>
		/// Public, starts false until code marks PAC as installed.
		/// </summary>
		public bool bPACInstalled = false;
		/// <summary>
		/// Created empty, so PAC servers can be added without a null check.
		/// </summary>
		ArrayList					arrayPACServer						= new ArrayList();
		private GraphicControls.Controls.Buttons.Button buttonPACDM;

		/// <summary>
		/// The folder text starts empty. The System.Timers.Timer starts null, and once created it
		/// raises Elapsed off the UI thread unless SynchronizingObject is set.
		/// </summary>
		string						strRemotePacDir						= "";
		private System.Timers.Timer	PAC_Timer							= null;

		private string strPACDBDownloadMsg								= "";
		private string strPACDBDownloadTitle							= "";
#region Advance Search
		/// <summary>
		/// Null until the about form is created.
		/// </summary>
		GraphicControls.Controls.PELBETRO_Specific.About_Form.AboutForm				aboutForm;

		ButtonImageListPopup					buttonLayoutSearch;

		/// <summary>
		/// Internal picker for the current time, plus a panel and label of its own.
		/// </summary>
		internal GraphicControls.Controls.Misc.DateTimePickerExtended		timeCurrent;
		private System.Windows.Forms.Panel panelCurrentTime;
		private System.Windows.Forms.Label labelCurrentTime;

		/// <summary>
		/// A plain Form reference, null until assigned.
		/// </summary>
		private System.Windows.Forms.Form frmIndexSearch;
		#endregion
		/// <summary>
		/// The config list exists from the start. The channel limit starts at 0, so any loop
		/// bounded by it does nothing until a value is stored.
		/// </summary>
		ArrayList	arrServerConfigs = new ArrayList();
		int			m_nMaxChannelSupport = 0;

		#region Multi-language
		/// <summary>
		/// Starts empty, so a help path must be assigned before it names a real file.
		/// </summary>
		private string strHelpFilePath = "";

		/// <summary>
		/// One string per remote mode: live, setup, default search, source search and backup
		/// search.
		/// </summary>
		private string strRemoteLiveMode					= "";
		private string strRemoteSetupMode					= "";
		private string strRemoteSearchDefaultMode			= "";
		private string strRemoteSearchSourceMode			= "";
		private string strRemoteBackupSearchMode			= "";
		#endregion

		#region PAC Database Download
		/// <summary>
		/// Null until the download form is created.
		/// </summary>
		private GraphicControls.Controls.PELBETRO_Specific.PAC_Database_Download.PACDownloadDB		PACDownloadDatabase;
		#endregion
		/// <summary>
		/// These start as null rather than an empty string. Calling members such as Length on them
		/// throws NullReferenceException until they are assigned.
		/// </summary>
		private string strSenderEmailMsg			= null;
		private string strReceiverEmailMsg			= null;
		private string strSMTPMsg					= null;
		private string strPortMsg					= null;
		private string strwarningMsgTitle			= null;

		/// <summary>
		/// Starts false.
		/// </summary>
		bool isSwitchScreen=false;

		#region Multi-language
		private string msgSelectChannel									= "";
		private string msgSelectChannelPlay								= "";
		private string msgSelectChannelTitle							= "";
		#endregion

		/// <summary>
		/// Both start false.
		/// </summary>
		bool backFromDumpForm			= false;
		bool setTrackerPosToFrame		= false;
		/// <summary>
		/// Created signaled, since the constructor argument is true. WaitOne on it returns at once
		/// until Reset is called, and then blocks until Set.
		/// </summary>
		System.Threading.ManualResetEvent eventSetupOffline			= new System.Threading.ManualResetEvent(true);
		/// <summary>
		/// Explicitly null until an offline setup form is created.
		/// </summary>
		private GraphicControls.Controls.PELBETRO_Specific.Remote_Setup.RemoteSetupOfflineForm setupOfflineForm = null;
		private GraphicControls.Controls.Buttons.Button buttonClose;
		
		/// <summary>
		/// Windows Forms timers, so their Tick handlers run on the UI thread.
		/// </summary>
		private System.Windows.Forms.Timer timerFPS;
		private System.Windows.Forms.Timer timerSearchPrintMonitor;
		private GraphicControls.Controls.Buttons.Button		buttonConnectionManagement;
		/// <summary>
		/// Live, search and setup mode buttons are ButtonToggleMulti, a different type from the
		/// plain Button used for connection management.
		/// </summary>
		private GraphicControls.Controls.Buttons.ButtonToggleMulti buttonSetupMode;
		private GraphicControls.Controls.TabControls.TabPage		tabPageLive;
		private GraphicControls.Controls.TabControls.TabPage		tabPageSearch;
		private GraphicControls.Controls.TabControls.TabPage		tabPageSetup;
		private GraphicControls.Controls.Buttons.ButtonToggleMulti buttonSearchMode;
		private GraphicControls.Controls.Buttons.ButtonToggleMulti buttonLiveMode;
		private GraphicControls.Controls.TabControls.TabControl	tabControlWorkMode;
		private System.Windows.Forms.ColumnHeader columnSign;
		private System.Windows.Forms.ColumnHeader columnDesc;
		private System.Windows.Forms.Label labelFPS;
		/// <summary>
		/// Two display controls, one for live and one for search, each internal to the assembly.
		/// </summary>
		internal GraphicControls.Controls.PELBETRO_Specific.Video_Display.Display displayLive;
		internal GraphicControls.Controls.PELBETRO_Specific.Video_Display.Display displaySearch;
		internal GraphicControls.Controls.Misc.ListView listViewRequestStatus;
		internal GraphicControls.Controls.Misc.Calendar calendar;
		private GraphicControls.Controls.TabControls.TabPage tabPageConnections;
		private GraphicControls.Controls.Buttons.Button buttonManageChannelsLive;
		private GraphicControls.Controls.Buttons.Button buttonManageChannelsSearch;
		private GraphicControls.Controls.Buttons.Button buttonDumpForm;
		internal GraphicControls.Controls.TabControls.TabControl tabControlSetup;
		internal GraphicControls.Controls.TabControls.TabPage tabPageSetupHW;
		internal GraphicControls.Controls.TabControls.TabPage tabPageSetupMotion;
		internal GraphicControls.Controls.TabControls.TabPage tabPageSetupSchedule;
		internal GraphicControls.Controls.TabControls.TabPage tabPageSetupSiteInfo;
		internal GraphicControls.Controls.TabControls.TabPage tabPageSetupAudio;
		internal GraphicControls.Controls.TabControls.TabPage tabPageSetupSystem;
		internal GraphicControls.Controls.TabControls.TabPage tabPageSetupStorage;
		internal GraphicControls.Controls.TabControls.TabPage tabPageSetupEMap;
		internal GraphicControls.Controls.TabControls.TabPage tabPageSetupLogRecords;
		internal GraphicControls.Controls.TabControls.TabPage tabPageSetupEMail;
		/// <summary>
		/// Nine layout toggle buttons, declared out of numeric order, with 25 last. Each count has
		/// a matching DIV menu item below.
		/// </summary>
		private GraphicControls.Controls.Buttons.ButtonToggleMulti button64Live;
		private GraphicControls.Controls.Buttons.ButtonToggleMulti button36Live;
		private GraphicControls.Controls.Buttons.ButtonToggleMulti button16Live;
		private GraphicControls.Controls.Buttons.ButtonToggleMulti button13Live;
		private GraphicControls.Controls.Buttons.ButtonToggleMulti button10Live;
		private GraphicControls.Controls.Buttons.ButtonToggleMulti button9Live;
		private GraphicControls.Controls.Buttons.ButtonToggleMulti button6Live;
		private GraphicControls.Controls.Buttons.ButtonToggleMulti button4Live;
		private GraphicControls.Controls.Buttons.ButtonToggleMulti button25Live;
		private GraphicControls.Controls.Buttons.Button buttonFSLive;
		internal GraphicControls.Controls.PELBETRO_Specific.Search.CSM_search.CSMSearchResult	csmSearchResult;
		internal GraphicControls.Controls.PELBETRO_Specific.Search.CSM_search.CSMSearch		csmSearch;
		/// <summary>
		/// Internal, so other classes in the assembly can read or change the active server
		/// selection.
		/// </summary>
		internal GraphicControls.Controls.ComboBoxes.ComboBoxFlat.ComboBox comboBoxActiveServer;
		private System.Windows.Forms.Label labelActiveServer;
		private System.Windows.Forms.CheckBox checkBoxSearchOnlyKeyFrames;
		private System.Windows.Forms.Label labelSearchSkipValue;
		private System.Windows.Forms.Label labelSearchSpeedValue;
		private System.Windows.Forms.Label labelSearchSkip;
		/// <summary>
		/// Skip and delay each have their own extended track bar and value label.
		/// </summary>
		private GraphicControls.Controls.Misc.TrackBarExtended trackBarSearchSkip;
		private System.Windows.Forms.Label labelSearchFPSValue;
		private System.Windows.Forms.Label labelSearchDelay;
		private GraphicControls.Controls.Misc.TrackBarExtended trackBarSearchDelay;
		private GraphicControls.Controls.TabControls.TabControl tabControlAdvanceSearch;
		private GraphicControls.Controls.Buttons.Button buttonSearchStepBW;
		private GraphicControls.Controls.Buttons.Button buttonSearchStepFW;
		private GraphicControls.Controls.Buttons.Button buttonSearchStop;
		/// <summary>
		/// Forward and backward play are toggles, while stop, step and jump are plain buttons.
		/// </summary>
		private GraphicControls.Controls.Buttons.ButtonToggleMulti buttonSearchPlayFW;
		private GraphicControls.Controls.Buttons.ButtonToggleMulti buttonSearchPlayBW;
		private GraphicControls.Controls.Buttons.Button buttonSearchJumpStart;
		private GraphicControls.Controls.Buttons.Button buttonSearchJumpEnd;
		private System.Windows.Forms.CheckBox checkBoxRealtimePlayback;
		private GraphicControls.Controls.Buttons.Button buttonPOSDB;
		private GraphicControls.Controls.Buttons.Button buttonObjectCountDB;
		private GraphicControls.Controls.Buttons.Button buttonCardAccessDB;
		private GraphicControls.Controls.Buttons.Button buttonATMDB;
		private GraphicControls.Controls.Buttons.Button buttonIndexSearchPanel;
		private GraphicControls.Controls.Buttons.Button buttonBrightnessUp;
		private GraphicControls.Controls.Buttons.Button buttonBrightnessDown;
		private GraphicControls.Controls.Buttons.Button buttonContrastDown;
		private GraphicControls.Controls.Buttons.Button buttonContrastUp;
		private GraphicControls.Controls.Buttons.Button buttonDeskewLeft;
		private GraphicControls.Controls.Buttons.Button buttonDeskewRight;
		private GraphicControls.Controls.Buttons.Button buttonGammaCorrectionUp;
		private GraphicControls.Controls.Buttons.Button buttonGammaCorrectionDown;
		private GraphicControls.Controls.Buttons.Button buttonSmooth;
		private GraphicControls.Controls.Buttons.Button buttonSharpness;
		private GraphicControls.Controls.Buttons.Button buttonNoiseReduction;
		private GraphicControls.Controls.Buttons.Button buttonRotation;
		private GraphicControls.Controls.Buttons.Button buttonUndo;
		private System.Windows.Forms.CheckBox checkBoxIndividualSearch;
		internal GraphicControls.Controls.TabControls.TabPage tabPageSetupCommunication;
		internal GraphicControls.Controls.TabControls.TabPage tabPageSetupVideo;
		internal GraphicControls.Controls.TabControls.TabPage tabPageSetupUserManagement;
		internal GraphicControls.Controls.TabControls.TabPage tabPageSetupTextOverlay;
		private GraphicControls.Controls.Buttons.Button buttonSiteInfoSetupReload;
		private GraphicControls.Controls.Buttons.Button buttonSiteInfoSetupSave;
		/// <summary>
		/// Site and server information both use the SiteInformation control type as two separate
		/// instances.
		/// </summary>
		internal GraphicControls.Controls.PELBETRO_Specific.Site_Information.SiteInformation siteInformation;
		private GraphicControls.Controls.Buttons.Button buttonHardwareSetupReload;
		private GraphicControls.Controls.Buttons.Button buttonHardwareSetupSave;
		internal GraphicControls.Controls.PELBETRO_Specific.Hardware_Setup.HardwareSetup hardwareSetup;
		private GraphicControls.Controls.Buttons.Button buttonSystemSetupReload;
		private GraphicControls.Controls.Buttons.Button buttonSystemSetupSave;
		internal GraphicControls.Controls.PELBETRO_Specific.System_Setup.SystemSetup systemSetup;
		private GraphicControls.Controls.Buttons.Button buttonCaptureCardSetupReload;
		private GraphicControls.Controls.Buttons.Button buttonCaptureCardSetupSave;
		internal GraphicControls.Controls.PELBETRO_Specific.Capture_Card_Setup.Video_Setup.VideoSetup videoSetup;
		private GraphicControls.Controls.Buttons.Button buttonMotionSetupReload;
		private GraphicControls.Controls.Buttons.Button buttonMotionSetupSave;
		internal GraphicControls.Controls.PELBETRO_Specific.Motion_Setup.MotionSetup motionSetup;
		internal GraphicControls.Controls.PELBETRO_Specific.E_Map.EMapSetup eMapSetup;
		private GraphicControls.Controls.Buttons.Button buttonEMapSetupReload;
		private GraphicControls.Controls.Buttons.Button buttonEMapSetupSave;
		private GraphicControls.Controls.Buttons.Button buttonScheduleSetupReload;
		private GraphicControls.Controls.Buttons.Button buttonScheduleSetupSave;
		private GraphicControls.Controls.Buttons.Button buttonCommunicationSetupReload;
		private GraphicControls.Controls.Buttons.Button buttonCommunicationSetupSave;
		internal GraphicControls.Controls.PELBETRO_Specific.Communication_Setup.CommunicationSetup communicationSetup;
		internal GraphicControls.Controls.PELBETRO_Specific.Text_Overlay.TextOverlaySetup textOverlaySetup;
		private GraphicControls.Controls.Buttons.Button buttonTextOverlaySetupReload;
		private GraphicControls.Controls.Buttons.Button buttonTextOverlaySetupSave;
		private GraphicControls.Controls.Buttons.Button buttonLogViewReload;
		private GraphicControls.Controls.Buttons.Button buttonLogViewSave;
		private GraphicControls.Controls.Buttons.Button buttonLogViewExport;
		internal GraphicControls.Controls.PELBETRO_Specific.Log_View.LogView logView;
		internal GraphicControls.Controls.PELBETRO_Specific.Storage.Storage_Setup.StorageSetup storageSetup;
		private GraphicControls.Controls.Buttons.Button buttonStorageSetupReload;
		private GraphicControls.Controls.Buttons.Button buttonStorageSetupSave;
		private GraphicControls.Controls.Buttons.Button buttonUserManagementSetupReload;
		private GraphicControls.Controls.Buttons.Button buttonUserManagementSetupSave;
		public GraphicControls.Controls.PELBETRO_Specific.User_Management.UserManagement userManagement;
		/// <summary>
		/// Null until assigned.
		/// </summary>
		private System.Windows.Forms.SaveFileDialog exportLogDialog;
		private System.Windows.Forms.GroupBox groupBoxSearchSource;
		/// <summary>
		/// The backup search source checkbox shares a group box with its text box. The suppress
		/// flag further down is a separate bool, starting false.
		/// </summary>
		private System.Windows.Forms.CheckBox checkBoxSearchSourceBackup;
		private System.Windows.Forms.TextBox textBoxSearchSourceBackup;
		private GraphicControls.Controls.TabControls.TabPage tabPageSetupServerInfo;
		private GraphicControls.Controls.Buttons.Button buttonServerInfoSetupReload;
		private GraphicControls.Controls.Buttons.Button buttonServerInfoSetupSave;
		internal GraphicControls.Controls.PELBETRO_Specific.Site_Information.SiteInformation serverInformation;
		internal GraphicControls.Controls.TabControls.TabPage tabPageSetupIntelliGuard;
		private GraphicControls.Controls.Buttons.Button buttonIntelliGuardSetupReload;
		private GraphicControls.Controls.Buttons.Button buttonIntelliGuardSetupSave;
		internal GraphicControls.Controls.PELBETRO_Specific.Intelligent_Guard.IntelliGuard intelliGuard;
		private GraphicControls.Controls.Buttons.Button buttonCSMSearch;
		internal GraphicControls.Controls.PELBETRO_Specific.Schedule.ScheduleSetup scheduleSetup;
		private GraphicControls.Controls.Buttons.Button buttonDisplayLayoutSearchSwitchFromFS;
		private GraphicControls.Controls.Buttons.Button buttonDisplayLayoutSearchSwitchToFS;
		internal GraphicControls.Controls.PELBETRO_Specific.EMail_Setup.EMailSetup eMailSetup;
		private GraphicControls.Controls.Buttons.Button buttonEMailSetupSave;
		private GraphicControls.Controls.Buttons.Button buttonEmailSetupReload;
		private System.Windows.Forms.Panel panel_Top;
		private System.Windows.Forms.Panel panel_Logo;
		private System.Windows.Forms.Panel panel_Top_Center;
		private System.Windows.Forms.Panel panel_Top_Left;
		private System.Windows.Forms.Panel panel_Live_Top;
		private System.Windows.Forms.Panel panel_Top_Right;
		/// <summary>
		/// A WinForms MainMenu, declared alongside the library MenuEx and its Office2003 painter.
		/// </summary>
		private System.Windows.Forms.MainMenu mainMenuMain;
		private System.Windows.Forms.MenuItem menuItemFile;
		private System.Windows.Forms.MenuItem menuItemExit;
		private System.Windows.Forms.MenuItem menuItemMinimize;
		private System.Windows.Forms.MenuItem menuItemView;
		private System.Windows.Forms.MenuItem menuItemLiveMode;
		private System.Windows.Forms.MenuItem menuItemSimpleMode;
		private System.Windows.Forms.MenuItem menuItemTreeMode;
		private System.Windows.Forms.MenuItem menuItemDIV;
		private System.Windows.Forms.MenuItem menuItemDIV4;
		private System.Windows.Forms.MenuItem menuItemDIV6;
		private System.Windows.Forms.MenuItem menuItemDIV9;
		private System.Windows.Forms.MenuItem menuItemDIV10;
		private System.Windows.Forms.MenuItem menuItemDIV13;
		private System.Windows.Forms.MenuItem menuItemDIV16;
		private System.Windows.Forms.MenuItem menuItemDIV36;
		private System.Windows.Forms.MenuItem menuItemDIV64;
		private System.Windows.Forms.MenuItem menuItemDIV25;
		/// <summary>
		/// A picture box; the dump-form delegate SetBackupIndicator is a separate field.
		/// </summary>
		private System.Windows.Forms.PictureBox backupIndicate;
		private System.Windows.Forms.MenuItem menuItemTool;
		private System.Windows.Forms.MenuItem menuItemSetup;
		private System.Windows.Forms.MenuItem menuItemHelp;
		private System.Windows.Forms.MenuItem menuItemMsg;
		private System.Windows.Forms.MenuItem menuItemHelpIndex;
		private System.Windows.Forms.MenuItem menuItemAbout;
		private System.Windows.Forms.MenuItem menuItemVirtualKeyboard;
		private GraphicControls.Controls.MenuEX.MenuEx menuExMain;
		private GraphicControls.Controls.MenuEX.Office2003MenuPainter office2003MenuPainterMain;
		private System.Windows.Forms.ImageList imageListMain;
		private GraphicControls.Controls.Buttons.Button buttonDisplayLayoutLiveSwitchFromFS;
		internal GraphicControls.Controls.PELBETRO_Specific.Search.Smart_Search.SmartSearch smartSearch;
		private GraphicControls.Controls.Buttons.Button buttonSmartSearch;
		internal GraphicControls.Controls.TabControls.TabPage tabPageSetupRuler;
		private GraphicControls.Controls.Buttons.Button buttonRulerSetupReload;
		private GraphicControls.Controls.Buttons.Button buttonRulerSetupSave;
		internal GraphicControls.Controls.PELBETRO_Specific.Ruler.RulerSetup rulerSetup;
		internal GraphicControls.Controls.PELBETRO_Specific.OutlookTitlebar.OutlookTitlebarPanel outlookTitlebarWorkMode;
		private System.Windows.Forms.Panel panel_Left;
		internal GraphicControls.Controls.PELBETRO_Specific.Search.Time_Search.TimeSearch timeSearch;
		private GraphicControls.Controls.Buttons.ButtonToggle buttonToggleRealTimePlayback;
		private GraphicControls.Controls.Buttons.ButtonToggle buttonToggleKeyFramesOnly;
		private System.Windows.Forms.Panel panelSearchButtons;
		private GraphicControls.Controls.Buttons.ButtonToggle buttonPanorama;
		private GraphicControls.Controls.Buttons.Button buttonSearchResize;
		private GraphicControls.Controls.Buttons.Button buttonSearchZoom;
		private GraphicControls.Controls.Buttons.Button buttonSearchRefresh;
		private GraphicControls.Controls.Buttons.Button buttonSearchPrint;
		private GraphicControls.Controls.Buttons.Button buttonSearchAudio;
		private GraphicControls.Controls.Buttons.Button buttonSearchBookMark;
		private System.Windows.Forms.Panel panelSearchBackground;
		private GraphicControls.Controls.TabControls.TabPage tabPageImage;
		private GraphicControls.Controls.TabControls.TabPage tabPagePAC;
		internal GraphicControls.Controls.TabControls.TabPage tabPageSetupIntelliZone;
		private GraphicControls.Controls.Buttons.Button buttonIntelliZoneSetupReload;
		private GraphicControls.Controls.Buttons.Button buttonIntelliZoneSetupSave;
		internal GraphicControls.Controls.PELBETRO_Specific.IntelliZone_Setup.IntelliZoneSetup intelliZoneSetup;
		private GraphicControls.Controls.Buttons.Button buttonIPCameraSetupOSK;
		internal GraphicControls.Controls.TabControls.TabPage tabPageSetupIPCamera;
		internal GraphicControls.Controls.PELBETRO_Specific.IP_Camera_Setup.IPCameraSetup ipCameraSetup;
		private GraphicControls.Controls.Buttons.Button buttonIPCameraSetupReload;
		private GraphicControls.Controls.Buttons.Button buttonIPCameraSetupSave;
		/// <summary>
		/// Starts at LIVE_NORMAL, so a previous mode always exists even before any mode change.
		/// </summary>
		private				VIEWING_MODE					viewingPrevMode					= VIEWING_MODE.LIVE_NORMAL;
		private GraphicControls.Controls.TabControls.TabPage tabPageSetupRecordingDisplay;
		private System.Windows.Forms.Panel panelBottomLineRecordingDisplay;
		public GraphicControls.Controls.PELBETRO_Specific.Recording_Display.RecordingDisplaySetup recordingDisplaySetup;
		private GraphicControls.Controls.Buttons.Button buttonRecordingDisplaySetupReload;
		private GraphicControls.Controls.Buttons.Button buttonRecordingDisplaySetupSave;
		private GraphicControls.Controls.Buttons.Button buttonRecordingDisplaySetToDefaultValues;
		internal GraphicControls.Controls.TabControls.TabPage tabPageSetupMineNia;
		internal GraphicControls.Controls.PELBETRO_Specific.MineNia_Setup.MineNiaSetup mineNiaSetup;
		private System.Windows.Forms.Panel panelBottomLineMineNia;
		private GraphicControls.Controls.Buttons.Button buttonMineNiaSetupOSK;
		private GraphicControls.Controls.Buttons.Button buttonMineNiaSetupReload;
		private GraphicControls.Controls.Buttons.Button buttonMineNiaSetupSave;
		private GraphicControls.Controls.Buttons.Button buttonMineNiaSetupHelp;
		internal GraphicControls.Controls.TabControls.TabPage tabPageSetupVisionCount;
		internal GraphicControls.Controls.PELBETRO_Specific.VisionCount_Setup.VisionCountSetup visionCountSetup;
		private System.Windows.Forms.Panel panelBottomLineVisionCount;
		private GraphicControls.Controls.Buttons.Button buttonVisionCountSetupOSK;
		private GraphicControls.Controls.Buttons.Button buttonVisionCountSetupReload;
		private GraphicControls.Controls.Buttons.Button buttonVisionCountSetupSave;
		private GraphicControls.Controls.Buttons.Button buttonVisionCountSetupHelp;
		/// <summary>
		/// Title and body start empty, like the other setup warning pairs.
		/// </summary>
		private string strVSCSetupWarningTitle	= ""; 
		private string strVSCSetupWarning		= "";
		/// <summary>
		/// Null until an external application wrapper is assigned, as with wnd2wayAudio and
		/// wndVolumeControl.
		/// </summary>
		private GraphicControls.Controls.Misc.ExtApplication			oskApplication;
		/// <summary>
		/// Through the file's alias, these unqualified Button fields are the library button type,
		/// the same as the fully qualified ones above.
		/// </summary>
		private Button buttonHardwareSetupOSK;
		private Button buttonVideoSetupOSK;
		private Button buttonSystemSetupOSK;
		private Button buttonMotionSetupOSK;
		private Button buttonEMapSetupOSK;
		private Button buttonScheduleSetupOSK;
		private Button buttonCommunicationSetupOSK;
		private Button buttonSiteInfoSetupOSK;
		private Button buttonServerInfoSetupOSK;
		private Button buttonUserManagementSetupOSK;
		private Button buttonEMailSetupOSK;
		private Button buttonTextOverlaySetupOSK;
		private Button buttonIntelliGuardSetupOSK;
		private Button buttonRulerSetupOSK;
		private Button buttonRecordingDisplaySetupOSK;
		private Button buttonStorageSetupOSK;
		private Button buttonLogViewSetupOSK;
		/// <summary>
		/// Bottom-line panels, one for each setup page.
		/// </summary>
		private Panel panelBottomLineHW;
		private Panel panelBottomLineSystem;
		private Panel panelBottomLineMotion;
		private Panel panelBottomLineSchedule;
		private Panel panelBottomLineCom;
		private Panel panelBottomLineSiteInfo;
		private Panel panelBottomLineServerInfo;
		private Panel panelBottomLineVR;
		private Panel panelBottomLineIntelliGuardSetup;
		private Panel panelBottomLineTextOverlaySetup;
		private Panel panelBottomLineEmailSetup;
		private Panel panelBottomLineLog;
		private Panel panelBottomLineStorage;
		private Panel panelBottomLineUM;
		private Panel panelBottomLineIP;
		private Panel panelBottomLineIZ;
		private Panel panelBottomLineVideo;
		private Button buttonIntelliZoneSetupOSK;
		/// <summary>
		/// Help buttons, one for each setup page, also of the aliased library Button type.
		/// </summary>
		private Button buttonHardwareSetupHelp;
		private Button buttonMotionSetupHelp;
		private Button buttonUserManagementSetupHelp;
		private Button buttonScheduleSetupHelp;
		private Button buttonSiteInfoSetupHelp;
		private Button buttonVideoSetupHelp;
		private Button buttonSystemSetupHelp;
		private Button buttonStorageSetupHelp;
		private Button buttonRulerSetupHelp;
		private Button buttonRecordingDisplaySetupHelp;
		private Button buttonServerInfoSetupHelp;
		private Button buttonIPCameraSetupHelp;
		private Button buttonIntelliZoneSetupHelp;
		private Button buttonEmailSetupHelp;
		private Button buttonTextOverlaySetupHelp;
		private Button buttonCommunicationSetupHelp;
		private Button buttonIntelliGuardSetupHelp;
		private Button buttonLogViewHelp;
		/// <summary>
		/// One ToolTip instance that can serve many controls.
		/// </summary>
		private System.Windows.Forms.ToolTip toolTip;
		private GraphicControls.Controls.TabControls.TabPage tabPageAdvance;
		private MenuItem menuItemToolSeparate1;
		private MenuItem menuItemViewSearchMode;
		private MenuItem menuItemBackup;
		private Button button2wayAudio;
		/// <summary>
		/// Typed as the library ParentForm, not as SmartSearch.
		/// </summary>
		GraphicControls.Controls.PELBETRO_Specific.Parent.ParentForm frmSmartSearch;
		/// <summary>
		/// Its type is a delegate nested inside DumpForm. It stays null until assigned.
		/// </summary>
		private GraphicControls.Controls.PELBETRO_Specific.Dump_Form.DumpForm.ShowDumpFormDialogDelegate showDumpFormDialogHandler;
		private ThreadResponseEmailBackup ResponseEmailBackupDelegate;
		private string strBackupEmailMessage;
		private string strBackupEmailTitle;
		private Panel panelStatus;
		private GraphicControls.Controls.Misc.Clock clock;
		internal GraphicControls.Controls.PELBETRO_Specific.Storage.Storage_Usage.StorageUsage storageUsage;
		private GraphicControls.Controls.Misc.ExtApplication			wndVolumeControl;
		/// <summary>
		/// Created empty with the form.
		/// </summary>
		private System.Collections.ArrayList							vctActvBkSnsUsedSensor = new ArrayList();
		/// <summary>
		/// Public Hashtables, so any holder of the form can add, replace or remove entries. Keys
		/// and values are object and need casts when read.
		/// </summary>
		public System.Collections.Hashtable						hashHWChannelConfig = new Hashtable();
		public System.Collections.Hashtable						hashInCameoConfig = new Hashtable();
		
		#region Multi-language
		private string strNetworkStorageMsg = "";
		#endregion
		private MenuItem menuItemDisableAll;
		private MenuItem menuItemResetDigital;
		private MenuItem menuItem1;
		/// <summary>
		/// Starts null rather than empty, like the log-view, print and search-source strings that
		/// follow.
		/// </summary>
		private string strNetworkStorageTitle = null;
		private string strLogViewExportWarningMsg		= null;
		private string strLogViewNoLogFileCreated		= null;
		private string strLogViewExportWarningTitle		= null;

		private string strPrintImageErrorMsg			= null;
		private string strPrintImageErrorTitleMsg		= null;

		private string strSearchSourceConflictTitleMsg	= null;
		private string strSearchSrcConflictViewBackupMsg = null;
		private string strSearchSrcConflictCloseBackupMsg = null;
		/// <summary>
		/// A Windows Forms timer, null until created.
		/// </summary>
		private System.Windows.Forms.Timer timerInstantSearchPlay;

		/// <summary>
		/// A ulong has 64 bits, so a one-bit-per-channel mask stored here covers at most 64
		/// channels. It starts with no bits set.
		/// </summary>
		private					ulong			currentChannelMask							= 0;

		private MenuItem menuItemDeleteTempFiles;
		private System.Windows.Forms.Panel panelSearchDisplay;
		private System.Windows.Forms.Panel panelSearchTimeSearchDivider;
		private System.Windows.Forms.Panel panelSeachCalendar;
		/// <summary>
		/// Created empty with the form.
		/// </summary>
		private System.Collections.ArrayList arrLastChannelPositionSetting = new ArrayList();
		private bool isExitRemote = false;
		private bool isNeedDisplayChannelsPosition = false;
		private string curConnectingServerIP = "";
		/// <summary>
		/// The timeout starts at 0 and auto logout starts disabled.
		/// </summary>
		private int TimeOut = 0;
		private bool bEnableAutoLogout = false;
		/// <summary>
		/// Both start false.
		/// </summary>
		private bool ChannelNamesChanged = false;
		private bool OldChannelNamesSaved = false;

		/// <summary>
		/// The three request flags start false.
		/// </summary>
		private bool usingSearchOffline = false;
		private bool isRequestZoomADM = false;
		private bool isRequestLoadSetupPage = false;

		/// <summary>
		/// Delegate fields, null until assigned.
		/// </summary>
		ThreadAutoPlayForOfflineSearchDelegate AutoPlayForOfflineSearchDelegate;
		ThreadUpdateTrackBarSearchDelayDelegate UpdateTrackBarSearchDelayDelegate;
		ThreadSetCaptureCardSeriesDelegate SetCaptureCardSeriesDelegate;
		ThreadUpdateIOCardInfoDelegate UpdateIOCardInfoDelegate;
		/// <summary>
		/// Created empty with the form.
		/// </summary>
		private ArrayList	generatedNames = new ArrayList();

		private BackToSearchFromSnapshotDelegate	BackToSearchFromSnapshotHandler;

		/// <summary>
		/// All four mode flags and CanStartRemote start true, so every mode begins enabled until
		/// code clears one.
		/// </summary>
		bool		liveModeEnabled							= true;
		bool		searchModeEnabled						= true;
		bool		setupModeEnabled						= true;
		bool		pacModeEnabled							= true;
		bool		CanStartRemote							= true;
		/// <summary>
		/// Public and null until assigned.
		/// </summary>
		public		CSPAC_History mainform_csPAC_History	= null;

		/// <summary>
		/// An array reference with no initializer, so it is null and has no length until an array
		/// is assigned.
		/// </summary>
		string[] arrPACSearchResult;
		bool	isRequestSetPos = false;
		bool	isFirstRequestSetupWorkMode = false;
		/// <summary>
		/// Null until the login message box is created.
		/// </summary>
		private GraphicControls.Controls.Misc.MsgBox LoginMessageBox;
		/// <summary>
		/// Starts at the no-channel marker, like the other PTZ channel fields.
		/// </summary>
		int		nPreviousPtzChannel = GlobalDefinition.GD.NO_CHANNEL_ASSIGNED;

		private ThreadDiscardEMSSearchCommandDelegate DiscardEMSSearchCommandDelegate;
		/// <summary>
		/// System.Timers.Timer instances raise Elapsed on a thread-pool thread unless
		/// SynchronizingObject is set. Handlers must marshal to the UI thread before touching
		/// controls.
		/// </summary>
		private System.Timers.Timer				timerCurrentTimeChanged;
		private System.Timers.Timer				timerShowWarningMessage;

		bool	isLoadedLanguage						= false;
		/// <summary>
		/// Live and search keep separate zoom tables, so a zoom stored for one mode does not show
		/// in the other.
		/// </summary>
		Hashtable	liveZoomInfos						= new Hashtable();
		Hashtable	searchZoomInfos						= new Hashtable();
		/// <summary>
		/// Created empty; the connection-failed and result strings start empty.
		/// </summary>
		ArrayList	arrAllServerIP						= new ArrayList();
		private string strConnectionFailed				= "";
		private string msgConnectMultiSitesResult		= "";
		bool		bNeedDisplayImage					= false;   // put here to avoid streaming before Search Image form shown.
		/// <summary>
		/// Windows Forms timers, so their ticks run on the UI thread.
		/// </summary>
		private System.Windows.Forms.Timer multiConnectionTimeoutTimer;
		private System.Windows.Forms.Timer multiConnectionTimer;
		/// <summary>
		/// The connection starts null and the multi-connect flag starts false.
		/// </summary>
		private CSLoginStruct csCurrentConnection = null;
		private bool		bIsMultiConnecting						= false;

		/// <summary>
		/// Both start empty.
		/// </summary>
		private string strCorruptionTitle				= "";
		private string msgFileCorrution					= "";

		/// <summary>
		/// Both start false.
		/// </summary>
		bool		bFullTreeLoaded							= false;
		bool		isLoadingSearchOffline					= false;
		/// <summary>A backup clip asked for: its cameras play once its recordings have come.</summary>
		bool		isRequestAutoPlayOffline				= false;
		/// <summary>
		/// Current and previous active server names start empty.
		/// </summary>
		string		activeServer							= "";
		string		activeServerOld							= "";
		/// <summary>
		/// Only isNeedToUpdateIOCardPort is public among these flags; the others are private to
		/// MainForm.
		/// </summary>
		bool		isNotIOInfo = false;
		public bool isNeedToUpdateIOCardPort = false;
		bool isNeedToUpdateSystemConfig = false;
		string		strPortPtzWDName						= "";
		/// <summary>
		/// Created empty; keys and values are object and must be cast on read.
		/// </summary>
		private Hashtable serverSearchModeSettings			= new Hashtable();

		// for FullScreen/Normal switching
		private Point oldTabControlModeLocation;
		/// <summary>
		/// Point and Size are structs, so these hold (0,0) and zero size until values are first
		/// saved into them.
		/// </summary>
		private Point oldDisplayLiveLocation;
		private Size oldTabControlModeSize;
		private Size oldDisplayLiveSize;

		// for multisite module
		GraphicControls.Controls.PELBETRO_Specific.Main_Form.SEARCH_SOURCE searchSource	= GraphicControls.Controls.PELBETRO_Specific.Main_Form.SEARCH_SOURCE.CP;
		/// <summary>
		/// Internal, starting at IDLE.
		/// </summary>
		internal CSEnvironment.SEARCH_STATE			searchState						= SEARCH_STATE.IDLE;
		/// <summary>
		/// The literal is a long constant, converted implicitly to ulong because it is
		/// non-negative. All 64 bits start clear.
		/// </summary>
		ulong		selectedChannelsMaskForPlayback		= 0x00000000L;

		/// <summary>
		/// Structs again, zero until the search display bounds are saved.
		/// </summary>
		private Point oldDisplaySearchLocation;
		private Size oldDisplaySearchSize;

		/// <summary>
		/// Starts false.
		/// </summary>
		private bool		suppressCheckBoxSearchSourceBackup		= false;

		// to check backup disk when change date of each channel
		private long		dwPreTimeProcessingImage				= 0;
		/// <summary>
		/// A ulong that starts at 0, separate from selectedChannelsMaskForPlayback above.
		/// </summary>
		private ulong		ChannelMaskForPlayback					= 0;

		/// <summary>
		/// Null until a bookmark is assigned.
		/// </summary>
		BookMark			bookMark;

		/// <summary>
		/// Public delegate field; calling it while null throws NullReferenceException.
		/// </summary>
		public ThreadReloadStorageInfo ReloadStorageInfoDelegate;

		/// <summary>
		/// The history object starts null. The two public flags for search started and finished
		/// both start false.
		/// </summary>
		public PACHistory		pacHistory						= null;
		public bool				bPAC_PACSearchStarted			= false;
		public bool				bPAC_PACSearchFinished			= false;
		/// <summary>
		/// Private PAC check flags, all starting false.
		/// </summary>
		private bool			bPAC_NeedCheckConnectionStatus	= false;
		private bool			bPAC_NeedCheckSearchMode		= false;		// Check whether remote is in Search Mode or not (another thread - event fire)
		private bool			bPAC_NeedCheckDate				= false;			// Check whether search date of Access Control is today or not (another thread - event fire)
		private bool			bPAC_NeedGetFrame				= false;
		/// <summary>
		/// Public, starts false.
		/// </summary>
		public bool				bPAC_NeedMakeFullScreen			= false;

		/// <summary>
		/// Starts false.
		/// </summary>
		private bool			isOpeningDumpForm			= false;
		/// <summary>
		/// Null until assigned.
		/// </summary>
		private ThreadSetStatusForButtonLiveMode SetStatusForButtonLiveModeDelegate;

		/// <summary>
		/// Null until assigned; invoking it before then throws NullReferenceException.
		/// </summary>
		private ThreadSetAutoLogoutDelegate SetAutoLogoutDelegate;
		#endregion Variables Declaration
	}
}
