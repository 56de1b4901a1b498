/*
 * Sets up the remote client's main window when it is constructed. Message strings, lists, tables
 * and channel markers get their start values first, with strings empty rather than null and
 * channels at -1. InitializeComponent then builds the designer controls, and everything after it
 * works on them. That later work sizes and fills the floating search windows, configures the
 * layout popup buttons, picks the video standard and passes it to each setup control, and
 * subscribes this form's handlers to child-control events. The later steps read control sizes and
 * subscribe to child objects, so they depend on the earlier ones having run. The constructor
 * creates a number of timers but starts none of them.
 */
namespace ClientInterface {
	using System;
	using System.Security;
	using System.Security.Permissions;
	using System.Timers;
	using Microsoft.Win32;
	using System.Resources;
	using System.Drawing;
	using System.Collections;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Threading;
	using System.Globalization;
	using System.Runtime.InteropServices;
	using System.Net.Sockets;

	using GraphicControls;

	using GraphicControls.Controls.PELBETRO_Specific.Main_Form;
	using GraphicControls.Controls.PELBETRO_Specific.OutlookTitlebar;
	using GraphicControls.Controls.PELBETRO_Specific.Globalization_Interface;

	using GraphicControls.Controls.PELBETRO_Specific.Video_Display;

	using GraphicControls.Controls.Buttons;

	using GraphicControls.Controls.PELBETRO_Specific.PTZ;
	using GraphicControls.Controls.PELBETRO_Specific.Parent;


	// Live setup
	using GraphicControls.Controls.PELBETRO_Specific.Capture_Card_Setup.Video_Setup;
	using GraphicControls.Controls.PELBETRO_Specific.IP_Camera_Setup;

	using GraphicControls.Controls.PELBETRO_Specific.Text_Overlay;
	using GraphicControls.Controls.PELBETRO_Specific.Connection_Management;

	using GraphicControls.Controls.PELBETRO_Specific.Recording_Display;
	using GraphicControls.Controls.PELBETRO_Specific.Schedule;
	using GraphicControls.Controls.PELBETRO_Specific.Motion_Setup;
	using GraphicControls.Controls.PELBETRO_Specific.Hardware_Setup;
	using GraphicControls.Controls.PELBETRO_Specific.Intelligent_Guard;


	using GraphicControls.Controls.PELBETRO_Specific.Dump_Form;
	using GraphicControls.Controls.PELBETRO_Specific.Search.Time_Search;
	using GraphicControls.Controls.PELBETRO_Specific.System_Setup;



	using GraphicControls.Controls.PELBETRO_Specific.Log_View;

	using GraphicControls.Controls.PELBETRO_Specific.Remote_Setup;

	using GraphicControls.Controls.TabControls;




	using GraphicControls.Controls.Misc;
	using GraphicControls.Utils;


	using CPPWrapper;
	using CSEnvironment;
	using System.Reflection;
	using System.Security.Policy;
	using System.Globalization;
	using GraphicControls.Win32;
	using Resources;

	public partial class MainForm : GraphicControls.Controls.PELBETRO_Specific.Main_Form.MainForm,  GraphicControls.Controls.PELBETRO_Specific.Globalization_Interface.GlobalizationInterface {
		#region Constructor

		/// <summary>
		/// The constructor is internal, so only code in the same assembly can create the window.
		/// The statements in this constructor fall into three ordered phases. Plain fields come
		/// first, then InitializeComponent runs, then the controls are configured and wired. A line
		/// that touches a designer control has to stay below the InitializeComponent call.
		/// </summary>
		internal MainForm ( ) {
			// This is set before InitializeComponent and before
			// ArrangeControls4DriveThroughVersion further down. Any code in those calls that
			// checks the flag therefore already sees true.
			isDriveThroughVersion					= true;
			// cultureInfo is the invariant culture, while CurrentUICulture is set to "en" near the
			// end of the constructor. The two are separate values, and code that formats text
			// picks up whichever one it reads.
			cultureInfo = CultureInfo.InvariantCulture;
			#region Update LTR_RTL string for Emails, Popup messages, Status ...

			// The resource assembly and the manifest resource base names are stored together here.
			// The main-form graphic name and the string name are the same string, so graphics and
			// strings for the main form are looked up under one base name.
			resourceAssembly							= ResourcesInterface.Assembly;
			graphicResourceFileNameMainForm				= "Resources.Resources.Main_Panel.Main_Form.MainForm";
			graphicResourceFileNameSetup				= "Resources.Resources.Main_Panel.Setup_Mode.SetupMode";
			stringResourceFileName						= "Resources.Resources.Main_Panel.Main_Form.MainForm"; 
			// Every message and title string in this region starts as an empty string, not null.
			// Nothing in this constructor fills them, so any dialog or status text built from them
			// stays blank until other code assigns them. String concatenation or comparison on
			// them does not fail on null.
			dumpMessage									= string.Empty;
			dumpMessageTitle							= string.Empty;
			strWarningBackupExitMsg						= string.Empty;
			strWarningBackupDisAllMsg					= string.Empty;
			strWarningBackupDisOneMsg					= string.Empty;
			strDisconnectServerTitle					= string.Empty;
			msgPasswordMatch							= string.Empty;
			msgPasswordMatchTitle						= string.Empty;
			strSearchOffline							= string.Empty;
			msgSelectSearchArea							= string.Empty;
			msgSelectSearchAreaTitle					= string.Empty;
			strCannotConnectMsg							= string.Empty;
			strWrongUserPassMsg							= string.Empty;
			strLoginFailedTitle							= string.Empty;
			msgDeleteTempFolder							= string.Empty;
			msgDeleteTempFolderTitle					= string.Empty;
			strServerExit								= string.Empty;
			strExitRemoteMsg							= string.Empty;
			strExitRemoteTitle							= string.Empty;
			strServerInSetupMode						= string.Empty;
			strServerDisconnectRemote					= string.Empty;
			strServerMaxRemote							= string.Empty;
			strServerDifferentMode						= string.Empty;
			strRemoteOldVersion							= string.Empty;
			strStopPlaybackBeforeChangeActiveServerMsg	= string.Empty;
			strStopPlaybackBeforeChangeActiveServerMsgTitle = string.Empty;

			#endregion

			// start PTZ Release Waiter initializations.
			nPTZReleaseWaiterTimeout					= 30 * 1000;	// The PTZ Release Timer Timeout is 30 seconds.
			// -1 is the "no channel" marker. Channel numbers are 0 or greater, so any test for an
			// assigned channel has to treat a negative value as none. nCurrentIZPtzChannel and
			// nPreviousPtzChannel (set later) use the same marker.
			nExpectedPtzChannel							= -1;		// The Ptz Channel will Control.
			nCurrentPtzChannel							= -1;		// This holds previous channel PTZ control.
			nCurrentIZPtzChannel						= -1;
            // This ExtApplication is created with no arguments, unlike the on-screen keyboard and
            // volume control instances further down, which are given a program name and window
            // texts.
            wnd2wayAudio                                = new ExtApplication();
			// end PTZ Release Waiter initializations.
			vctEnabledChannel							= new ArrayList();
			vctSubWindow								= new ArrayList();

			// Intellidome warning related variables.
			#region Intelli Zone Related Warning Vars
			strIGSetupWarningTitle =strIGSetupWarning = string.Empty;
			#endregion

			// SOLBENEX warning variable
			#region SOLBENEX Warning Vars
			strSOLBENEXSetupWarningTitle =strSOLBENEXSetupWarning = string.Empty;
			#endregion

			// The three layout popup buttons are created here, before InitializeComponent, but
			// their properties are set further down. Until then they are bare instances that are
			// not attached to any parent control.
			buttonDisplayLayoutLive						= new ButtonImageListPopup();
			buttonDisplayLayoutSearch					= new ButtonImageListPopup();

			strRemotePacDir								= string.Empty;

			// show warning for PAC download
			strPACDBDownloadMsg							= string.Empty;
			strPACDBDownloadTitle						= string.Empty;

			#region Backup Layout Change

			buttonLayoutSearch							= new ButtonImageListPopup();
			#endregion

			// The channel ceiling is 64. DumpForm is constructed further down with the literal 64
			// rather than this field, so changing only this value leaves the dump form at 64.
			m_nMaxChannelSupport						= 64;
			strHelpFilePath								= string.Empty;

			strRemoteLiveMode							= string.Empty;
			strRemoteSetupMode							= string.Empty;
			strRemoteSearchDefaultMode					= string.Empty;
			strRemoteSearchSourceMode					= string.Empty;
			strRemoteBackupSearchMode					= string.Empty;

			strSenderEmailMsg							= string.Empty;
			strReceiverEmailMsg							= string.Empty;
			strSMTPMsg									= string.Empty;
			strPortMsg									= string.Empty;
			strwarningMsgTitle							= string.Empty;

			msgSelectChannel							= string.Empty;
			msgSelectChannelPlay						= string.Empty;
			msgSelectChannelTitle						= string.Empty;

/*5.1.2.1*/viewingPrevMode								= VIEWING_MODE.TREE;
			// show warning when closing Intelli Zone/Virtual Sensor Configuration.
			strVSCSetupWarningTitle =strVSCSetupWarning = string.Empty;
			// backup email error report
			strBackupEmailMessage						= string.Empty;
			strBackupEmailTitle							= string.Empty;

			// network storage error report
			strNetworkStorageMsg						= string.Empty;
			strNetworkStorageTitle						= string.Empty;
            // export log error report
            strLogViewExportWarningMsg = string.Empty;
            strLogViewNoLogFileCreated = string.Empty;
			strLogViewExportWarningTitle				= string.Empty;

			strPrintImageErrorMsg						= string.Empty;
			strPrintImageErrorTitleMsg					= string.Empty;

            strSearchSourceConflictTitleMsg = string.Empty;
            strSearchSrcConflictViewBackupMsg = string.Empty;
            strSearchSrcConflictCloseBackupMsg = string.Empty;

			// The timer object is created here, but its interval and Tick handler are set near the
			// end of the constructor, after it has been explicitly stopped.
			timerInstantSearchPlay						= new System.Windows.Forms.Timer();
			curConnectingServerIP						= string.Empty;

			generatedNames								= new ArrayList();

			// The remote start permission begins as true.
			CanStartRemote								= true;

			#region Array of PAC Normal Text in this order:
			//		--> PacWindowTitle													\\
			//			English														\\
			//			French														\\
			//*************************************************************************\\

			arrPACSearchResult = new string[] {
												 "PAC Data Manager :: Search results", 
												 "PAC Date Manager Enterprise :: Search results", 
												 "PAC Data Manager :: Résultat des recherches", 
												 "PAC Date Manager Enterprise :: Résultat des recherches"
											 };
			#endregion

			// These flags start true, so the first set-position request and the first setup
			// work-mode request are treated as first-time requests.
			isRequestSetPos								= true;
			isFirstRequestSetupWorkMode					= true;
			nPreviousPtzChannel							= -1;
			// This list of server IPs starts empty, as do the active-server strings below it. An
			// empty activeServer means no server has been chosen yet.
			arrAllServerIP								= new ArrayList();
			strConnectionFailed							= string.Empty;
			msgConnectMultiSitesResult					= string.Empty;
			strCorruptionTitle							= string.Empty;
			msgFileCorrution							= string.Empty;
			activeServer								= string.Empty;
			activeServerOld								= string.Empty;
			strPortPtzWDName							= string.Empty;

			// serverSearchModeSettings is a Hashtable keyed per server. oldDisplaySearchLocation
			// and oldDisplaySearchSize start at (0,0) and 0x0, which stand for "no previous search
			// display geometry stored yet".
			serverSearchModeSettings					= new Hashtable();
			oldDisplaySearchLocation					= new Point ( 0 , 0 );
			oldDisplaySearchSize						= new Size  ( 0 , 0 );

			#region PAC

			// The bookmark starts with false and a null argument. The PAC flags below all start
			// true, which means no PAC request is pending and the next request of each kind may be
			// issued.
			bookMark									= new BookMark( false , null );
			pacHistory									= new PACHistory();
			bPAC_PACSearchFinished						= true;		// If PAC Search is done, the results view has been hidden.
			bPAC_NeedCheckConnectionStatus				= true;		// In order to prevent multi-request check connection (for PAC Interface).
			bPAC_NeedCheckSearchMode					= true;		// In order to prevent multi-request check searchMode (for PAC)Interface).
			bPAC_NeedCheckDate							= true;		// In order to prevent multi-request check Edit Date (for PAC) Interface
			bPAC_NeedGetFrame							= true;		// In oder to prevents capture multi-request.

			#endregion

			// The offline setup form is created and its remote-setup event is wired before the
			// window exists. An event raised by that form at any later time reaches
			// setupOfflineForm_m_remoteSetupEvent.
			setupOfflineForm							= new RemoteSetupOfflineForm();
			setupOfflineForm.m_remoteSetupEvent			+= new RemoteSetupOfflineForm.RemoteSetupDelegate( setupOfflineForm_m_remoteSetupEvent );

			//get the timezone of the client
			GraphicControls.Win32.User32.GetTimeZoneInformation( out remoteTimeZoneWhenStartUp );

			// This is a static field on the base MainForm class, so the assignment affects every
			// instance. It must be set before the Icon line below, which loads the icon from this
			// resource name.
			GraphicControls.Controls.PELBETRO_Specific.Main_Form.MainForm.strAppIconsInResource = "Resources.Graphic_Resources.Main_Panel.Shared.remote.ico";

			// InitializeComponent creates the designer controls. csmSearch, smartSearch,
			// displayLive, displaySearch, clock and the setup panels are only usable after this
			// call. Fields set above it are plain values that the call can already read.
			InitializeComponent();

			// This layout adjustment runs right after the controls exist and before any of the
			// sizes and locations below are computed. Any position it changes is the one the later
			// code reads.
			ArrangeControls4DriveThroughVersion();

			#region Change Search Controls Back Color
			// All five search controls share one background color constant, so the search area
			// looks like a single strip.
			labelSearchDelay.BackColor				= Resources.RESOURCES.COLOR_CONSTANTS.SEARCH_CONTROLS_BACK_COLOR;
			trackBarSearchDelay.BackColor			= Resources.RESOURCES.COLOR_CONSTANTS.SEARCH_CONTROLS_BACK_COLOR;
			checkBoxIndividualSearch.BackColor		= Resources.RESOURCES.COLOR_CONSTANTS.SEARCH_CONTROLS_BACK_COLOR;
			labelSearchSpeedValue.BackColor			= Resources.RESOURCES.COLOR_CONSTANTS.SEARCH_CONTROLS_BACK_COLOR;
			panelSearchBackground.BackColor			= Resources.RESOURCES.COLOR_CONSTANTS.SEARCH_CONTROLS_BACK_COLOR;
			#endregion

			#region Change SRX-Pro Lite Version

			// isLiteVersion and isULVersion are not assigned in this constructor, so their values
			// on entry decide the title. Lite with UL gives the ultra-lite title, lite alone gives
			// the lite title, and anything else gives the standard one. isLiteVersion also chooses
			// the search layout bitmap further down.
			if(isLiteVersion)
			{
				if(isULVersion)
				{
					this.Text											= "SRX-Pro Ultra Lite Remote";
				}
				else
				{
					this.Text											= "SRX-Pro Lite Remote";
				}
			}
			else
			{
				this.Text												= "SRX-Pro Remote";
			}

			#endregion

			// The icon is loaded from the resource name stored in the static field above. Moving
			// that assignment below this line would load whatever value the field held before.
			Icon									= GraphicControls.Utils.ResourceHelper.LoadIcon( Resources.ResourcesInterface.Assembly , GraphicControls.Controls.PELBETRO_Specific.Main_Form.MainForm.strAppIconsInResource );
			panel_Live_Top.BackColor				= RESOURCES.COLOR_CONSTANTS.SEARCH_CONTROLS_BACK_COLOR;

			office2003MenuPainterMain.MenuItemMessage		= menuItemMsg;
			// The menu painter is told the form is 1024 pixels wide, a fixed value that is not
			// taken from the current Width.
			office2003MenuPainterMain.FormWidth				= 1024;

			menuItemMsg.Text						= "Remote";

			#region Setup Backup Leds
			// The backup indicator sits just left of the clock with a 5-pixel gap. For example,
			// with the clock at X = 900 and an indicator 16 pixels wide, X = 900 - 16 - 5 = 879,
			// and Y matches the clock. It starts hidden.
			backupIndicate.Location					= new Point ( clock.Location.X - backupIndicate.Size.Width - 5 , clock.Location.Y  ) ;
			backupIndicate.Image					= ( Image ) ResourceHelper.LoadBitmap ( Resources.ResourcesInterface.Assembly , 
                                                                                            "Resources.Graphic_Resources.Main_Panel.Shared.Button.backup_indicate.gif" ) ;
			backupIndicate.Visible					= false ;
			#endregion

			// For the search display, the resize action is CALL_WHEN_ENDING, and the zoom mode is
			// the enum member ECTPPRS.
			displaySearch.Resize_Action				= GraphicControls.Controls.PELBETRO_Specific.Video_Display.Display.SEARCH_RESIZE_ACTION.CALL_WHEN_ENDING;
			displaySearch.Zoom_Mode					= GraphicControls.Controls.PELBETRO_Specific.Video_Display.Display.SEARCH_ZOOM_MODE.ECTPPRS;

			#region Index Search
			// The index search window is a plain Form that hosts csmSearch and csmSearchResult
			// side by side. It starts hidden, stays on top, has no taskbar entry, and is placed
			// manually by other code because StartPosition is Manual.
			frmIndexSearch							= new Form ();
			frmIndexSearch.SuspendLayout ( ) ;
			// The width is the two child widths plus 5, and the height is the search control's
			// height plus 25 for the tool-window caption. For example, 400 + 300 + 5 = 705 wide
			// and 500 + 25 = 525 high.
			frmIndexSearch.Size						= new Size ( csmSearch.Size.Width + csmSearchResult.Size.Width + 5 , csmSearch.Size.Height + 25 ) ;
			frmIndexSearch.Text						= "Index Search" ;
			frmIndexSearch.TopMost					= true ;
			frmIndexSearch.Visible					= false ;
			frmIndexSearch.FormBorderStyle			= FormBorderStyle.FixedToolWindow ;
			frmIndexSearch.MaximizeBox				= false ;
			frmIndexSearch.MinimizeBox				= false ;
			frmIndexSearch.Name						= "frmIndexSearch" ;
			frmIndexSearch.ShowInTaskbar			= false ;
			frmIndexSearch.StartPosition			= System.Windows.Forms.FormStartPosition.Manual ;
			// The Closing handler receives a CancelEventArgs, so it can cancel the close.
			frmIndexSearch.VisibleChanged			+= new EventHandler ( this.frmIndexSearch_VisibleChanged ) ;
			frmIndexSearch.Closing					+= new System.ComponentModel.CancelEventHandler ( this.frmIndexSearch_Closing ) ;
			// A WinForms control has a single parent. Adding csmSearch and csmSearchResult here
			// moves them out of whatever container InitializeComponent gave them.
			frmIndexSearch.Controls.Add				(this.csmSearch);
			frmIndexSearch.Controls.Add				(this.csmSearchResult);
			// ResumeLayout pairs with the SuspendLayout above, so the size and children are laid
			// out in one pass.
			frmIndexSearch.ResumeLayout				();
			#endregion

			#region Smart Search
			// The object search window is built the same way as the index search window but is a
			// ParentForm. It is sized to smartSearch plus 4 in width and 20 in height, and is
			// wired to its own VisibleChanged and Closing handlers.
			frmSmartSearch							= new ParentForm ();
			frmSmartSearch.SuspendLayout ( ) ;
			frmSmartSearch.Size						= new Size ( smartSearch.Width + 4 , smartSearch.Height + 20 ) ;
			frmSmartSearch.Text						= "Object Search" ;
			frmSmartSearch.TopMost					= true ;
			frmSmartSearch.Visible					= false ;
			frmSmartSearch.FormBorderStyle			= FormBorderStyle.FixedToolWindow ;
			frmSmartSearch.MaximizeBox				= false ;
			frmSmartSearch.MinimizeBox				= false ;
			frmSmartSearch.Name						= "frmSmartSearch" ;
			frmSmartSearch.ShowInTaskbar			= false ;
			frmSmartSearch.StartPosition			= System.Windows.Forms.FormStartPosition.Manual ;
			frmSmartSearch.VisibleChanged			+= new EventHandler ( this.frmSmartSearch_VisibleChanged ) ;
			frmSmartSearch.Closing					+= new System.ComponentModel.CancelEventHandler ( this.frmSmartSearch_Closing ) ;

			// Set status for ObjectSearch in Remote mode.
			smartSearch.IsRemote					= true;

			// This moves smartSearch into the floating window, after its remote flag has been set.
			frmSmartSearch.Controls.Add				( this.smartSearch ) ;
			frmSmartSearch.ResumeLayout				();
			#endregion

			#region Create Outlook Panel
			// The work-mode panel is built in code rather than by the designer. It is given a
			// fixed 173x670 size and an empty culture name, which is the invariant culture, and is
			// added to panel_Left.
			outlookTitlebarWorkMode							= new OutlookTitlebarPanel() ;
			outlookTitlebarWorkMode.CurrentUICulture		= new System.Globalization.CultureInfo( "" );
			outlookTitlebarWorkMode.Location				= new System.Drawing.Point(0, 0);
			outlookTitlebarWorkMode.Name					= "outlookTitlebarWorkMode";
			outlookTitlebarWorkMode.PGMODE					= PG_MODE.NOTHING;
			outlookTitlebarWorkMode.Size					= new System.Drawing.Size(173, 670);
			outlookTitlebarWorkMode.TabIndex				= 0;
			panel_Left.Controls.Add						(this.outlookTitlebarWorkMode);
			// CreatePanelControl(WORK_MODE) runs after the panel has been added to panel_Left. The
			// subscriptions below reach into OutlookTitlebarArchieve and ConnectionManagement, and
			// all of them are made after this call.
			outlookTitlebarWorkMode.CreatePanelControl	( PG_MODE.WORK_MODE ) ;
			outlookTitlebarWorkMode.OutlookTitlebarArchieve.FolderBrowserDialogADM.controlNodeClick	+= new System.EventHandler(this.FolderBrowserDialogADM_Click);
			outlookTitlebarWorkMode.OutlookTitlebarArchieve.FolderBrowserDialogADM.IsRemote			= true;
			// Indicator changes and active-server changes from the connection tree reach
			// onCSCControlNodeClick and onActiveServerChanged respectively.
			outlookTitlebarWorkMode.ConnectionManagement.OnTreeControlIndicatorsChangedEventHandler	+= new TreeControlIndicatorsChangedHandler(onCSCControlNodeClick);
			outlookTitlebarWorkMode.ConnectionManagement.OnTreeControlActiveServerChangedEventHandler	+= new TreeControlActiveServerChangedHandler(onActiveServerChanged);

			outlookTitlebarWorkMode.OutlookTitlebarArchieve.FolderBrowserDialogADM.IsRemote			= true;
			#endregion

			#region Tab Control
			// The work-mode tabs are always shown, and a change of selected tab reaches
			// tabControlWorkMode_SelectionChanged.
			tabControlWorkMode.HideTabsMode				= GraphicControls.Controls.TabControls.TabControl.HideTabsModes.ShowAlways;
			tabControlWorkMode.SelectionChanged			+= new EventHandler(this.tabControlWorkMode_SelectionChanged);
			#endregion

			// The two locals hold the popup image strips used by the three layout buttons below.
			// Both are loaded from the GraphicControls assembly by name.
			Image bmpLayout;
			Image bmpSearchLayout;
			//Load layouts			
			bmpLayout		= GraphicControls.Utils.ResourceHelper.LoadBitmap (System.Reflection.Assembly.Load("GraphicControls"), "GraphicControls.Resources.Layouts.bmp");
			// Only the lite version uses the separate search layout strip. Otherwise search uses
			// the same Layouts.bmp as live view.
			if (isLiteVersion)
				bmpSearchLayout	= GraphicControls.Utils.ResourceHelper.LoadBitmap (System.Reflection.Assembly.Load("GraphicControls"), "GraphicControls.Resources.searchLayouts.bmp");
			else
				bmpSearchLayout	= GraphicControls.Utils.ResourceHelper.LoadBitmap (System.Reflection.Assembly.Load("GraphicControls"), "GraphicControls.Resources.Layouts.bmp");


			#region On-Screen Keyboard Related

			// The full path is built from the Windows system directory, so the on-screen keyboard
			// program is referenced by absolute path. It is passed to ExtApplication together with
			// "OSKMainClass" and null.
			string strOskExePath		= System.Environment.SystemDirectory+"\\osk.exe";
			oskApplication				= new ExtApplication (strOskExePath, "OSKMainClass", null);
	
			#endregion

			// Each handler field is bound once to a method of this form. Code that uses these
			// fields finds them null if it runs before the constructor reaches this point.
			ReloadMotionSetupPageHandler			= new ReloadMotionSetupPageDelegate ( this.OnReloadMotionSetupPageHandler );
			ReloadIZSetupPageHandler				= new ReloadIZSetupPageDelegate ( this.OnReloadIZSetupPageHandler ) ;
            ReloadEmapSetupPageHandler              = new ReloadEmapSetupPageDelegate(this.OnReloadEmapSetupPageHandler) ;
			ReloadUMSetupPageHandler				= new ReloadUMSetupPageDelegate ( this.OnReloadUMSetupPageHandler ) ;
			ActivePTZPanelHandler					= new ActivePTZPanelDelegate ( this.OnActivePTZPanelHandler ) ;
			UpdatePTIndicatorHandler				= new UpdatePTIndicatorDelegate ( OnUpdatePTIndicatorHandler ) ;
			UpdateIZIndicatorHandler				= new UpdateIZIndicatorDelegate ( OnUpdateIZIndicatorHandler ) ;
            UpdatePanTiltIndicatorHandler           = new UpdatePanTiltIndicatorDelegate(OnUpdatePanTiltIndicatorHandler);
			RefreshDisplayHandler					= new RefreshDisplayDelegate ( this.OnRefreshDisplayHandler ) ;
			LoadPTZChannelsInforToVctHolderAllCamHandler
													= new LoadPTZChannelsInforToVctHolderAllCamDelegate ( this.OnLoadPTZChannelsInforToVctHolderAllCam ) ;
			ProcessPacSearchHistoryQueueHandler		= new ProcessPacSearchHistoryQueueDelegate ( this.OnProcessPacSearchHistoryQueueHandler ) ;

			// The volume control helper gets a bare program name rather than a full path, unlike
			// the keyboard above.
			wndVolumeControl						= new ExtApplication ( "sndvol32.exe" , "Volume Control" , "Volume Control" ) ;

			#region Disk Bar Related

			// ReloadStorageInfoDelegate points at LoadStorageInfo.
			ReloadStorageInfoDelegate				= new ThreadReloadStorageInfo ( this.LoadStorageInfo ) ;	// Thread for ReloadStorageInfo Function

			#endregion

			#region Activate Sensor Used Sensors Info Related

			// This list starts empty and belongs to the active-sensor handling. The subscription
			// just below sends the system setup's active-sensor save responses to
			// systemSetup_OnActivateSensorBackupSavedResponse.
			vctActvBkSnsUsedSensor					= new ArrayList ( ) ;

			// Subscribes to systemSetup object for system setting save response for active sensors.
			systemSetup.OnActivateSensorBackupSavedResponse	+= new SystemSetup.ActivateSensorBackupSavedResponse ( this.systemSetup_OnActivateSensorBackupSavedResponse ) ;

			#endregion

			#region Button Layout Live

/*5.1.2.1*/buttonDisplayLayoutLive.Anchor								= AnchorStyles.Top | AnchorStyles.Right;
				// The live layout button is a 32x32 popup that starts hidden and uses the full
				// layout strip, with image 0 selected. Its popup opens toward the top-right, and
				// it stays open when the window loses focus because HidePopUpOnDeactivate is
				// false.
				buttonDisplayLayoutLive.BackColor						= Color.Transparent;
				buttonDisplayLayoutLive.ForeColor						= Color.Transparent;
				buttonDisplayLayoutLive.HidePopUpOnDeactivate			= false;
				buttonDisplayLayoutLive.Name							= "buttonDisplayLayoutLive";
				buttonDisplayLayoutLive.PopupAlignment					= DRAW_CONNER.TOP | DRAW_CONNER.RIGHT;
				buttonDisplayLayoutLive.PopupImageList					= bmpLayout;
				buttonDisplayLayoutLive.SelectedImageIndex				= 0;
				buttonDisplayLayoutLive.Size							= new System.Drawing.Size(32, 32);
				// The button is placed in the top-right corner of displayLive, at X = display
				// width - 32. For example, 800 - 32 = 768. The Top|Right anchor keeps it in that
				// corner when the display is resized.
				buttonDisplayLayoutLive.Location						= new Point( displayLive.Width - buttonDisplayLayoutLive.Size.Width , 0 );
				buttonDisplayLayoutLive.TransparencyEnabled				= false;
				buttonDisplayLayoutLive.TransparentPoint				= new System.Drawing.Point(1, 1);
				buttonDisplayLayoutLive.Visible							= false;
				buttonDisplayLayoutLive.OnPopupImageChanged				+= new ImageListPopupEventHandler(buttonDisplayLayoutLive_PopupImageClicked);
				this.displayLive.Controls.Add							(this.buttonDisplayLayoutLive);

			#endregion

			#region Button Layout Search

/*5.1.2.1*/buttonDisplayLayoutSearch.Anchor								= AnchorStyles.Top | AnchorStyles.Right;
				buttonDisplayLayoutSearch.BackColor						= Color.Transparent;
				buttonDisplayLayoutSearch.ForeColor						= Color.Transparent;
				buttonDisplayLayoutSearch.HidePopUpOnDeactivate			= false;
				buttonDisplayLayoutSearch.Name							= "buttonDisplayLayoutSearch";
				buttonDisplayLayoutSearch.PopupAlignment				= DRAW_CONNER.TOP | DRAW_CONNER.RIGHT;
				// The search layout button matches the live one, except that it uses
				// bmpSearchLayout, sits in displaySearch and has its own click handler.
				buttonDisplayLayoutSearch.PopupImageList				= bmpSearchLayout;
				buttonDisplayLayoutSearch.SelectedImageIndex			= 0;
				buttonDisplayLayoutSearch.Size							= new System.Drawing.Size(32, 32);	
				buttonDisplayLayoutSearch.Location						= new Point ( displaySearch.Width - buttonDisplayLayoutSearch.Size.Width , 0 );
				buttonDisplayLayoutSearch.TransparencyEnabled			= false;
				buttonDisplayLayoutSearch.TransparentPoint				= new System.Drawing.Point(1, 1);
				buttonDisplayLayoutSearch.Visible						= false;
				// This button and buttonLayoutSearch below both report to
				// buttonLayoutSearch_PopupImageClicked, so that handler serves both search layout
				// controls.
				buttonDisplayLayoutSearch.OnPopupImageChanged			+= new ImageListPopupEventHandler(buttonLayoutSearch_PopupImageClicked);
				this.displaySearch.Controls.Add							(this.buttonDisplayLayoutSearch);
			#endregion

			#region Backup Layout Change
			// The backup layout button is not added to any container here. Its popup opens toward
			// the left-top and closes when the window is deactivated. A change in its Enabled
			// state reaches buttonLayoutSearch_EnabledChanged.
			buttonLayoutSearch.BackColor							= Color.Transparent;
			buttonLayoutSearch.ForeColor							= Color.Transparent;
			buttonLayoutSearch.HidePopUpOnDeactivate				= true;
			buttonLayoutSearch.Name									= "buttonLayoutSearch";
			buttonLayoutSearch.PopupAlignment						= DRAW_CONNER.LEFT | DRAW_CONNER.TOP;
			buttonLayoutSearch.PopupImageList						= bmpSearchLayout;
			buttonLayoutSearch.SelectedImageIndex					= 0;
			buttonLayoutSearch.Size									= new System.Drawing.Size(32, 32);
			buttonLayoutSearch.TabIndex								= 30;
			buttonLayoutSearch.TransparencyEnabled					= false;
			buttonLayoutSearch.TransparentPoint						= new System.Drawing.Point(1, 1);
			buttonLayoutSearch.Visible								= false;
			buttonLayoutSearch.OnPopupImageChanged					+= new ImageListPopupEventHandler(buttonLayoutSearch_PopupImageClicked);
			buttonLayoutSearch.EnabledChanged						+= new System.EventHandler(this.buttonLayoutSearch_EnabledChanged);
			#endregion

			// Live Video
			if (pal_mode)	{
				videoStandard								= ANALOG_VIDEO_INPUT_STANDARD.VIDEOINPUTSTANDARD_PAL;
			}
			else {
				videoStandard								= ANALOG_VIDEO_INPUT_STANDARD.VIDEOINPUTSTANDARD_NTSC;
			}

			// NTSC gives a 4x3 display ratio, and any other standard, which here means PAL, gives
			// 16x9.
			if ( videoStandard == ANALOG_VIDEO_INPUT_STANDARD.VIDEOINPUTSTANDARD_NTSC ) {
				displayRatio								= DISPLAY_RATIO.RATIO_4x3;
			}
			else {
				displayRatio								= DISPLAY_RATIO.RATIO_16x9;
			}

			// The chosen standard is pushed into ten setup controls so that they all work on the
			// same video format. A new setup control that needs the standard has to be added to
			// this list.
			videoSetup.VideoStandard						= videoStandard;
			intelliGuard.VideoStandard						= videoStandard;
			intelliZoneSetup.VideoStandard					= videoStandard;
			ipCameraSetup.VideoStandard						= videoStandard;
			motionSetup.VideoStandard						= videoStandard;
			recordingDisplaySetup.VideoStandard				= videoStandard;
			rulerSetup.VideoStandard						= videoStandard;
			textOverlaySetup.VideoStandard					= videoStandard;
			mineNiaSetup. VideoStandard					= videoStandard;
			visionCountSetup. VideoStandard					= videoStandard;

			// Dump form
			dumpForm									= new DumpForm ( 64 , videoStandard ) ;
			dumpForm.DumpChanged						+= new ThreadDumpEventDelegate ( this.dumpForm_DumpChanged ) ;
			dumpForm.DumpIndicateChanged				+= new ThreadDumpIndicateEventDelegate ( this.dumpForm_DumpIndicateChanged ) ;
			dumpForm.BackupFolderReInit					+= new DumpForm.ThreadBackupFolderReInit ( this.OnBackupFolderReInit ) ;

			// Reading Handle creates the form's native window if it does not exist yet. This
			// happens before the remaining dumpForm events are subscribed.
			IntPtr handle = dumpForm.Handle;
			dumpForm.DumpBackupHelp						+= new DumpForm.ThreadDumpBackupHelp ( this.dumpForm_DumpBackupHelp ) ;
			dumpForm.ShowDumpFormDialog					+= new DumpForm.ShowDumpFormDialogDelegate ( this.dumpForm_ShowDumpFormDialog ) ;
			// The dump form's request to show the on-screen keyboard is routed to
			// loginForm_OnScheduleBackupFormRequestDisplayOSK.
			dumpForm.OnDumpFormRequestDisplayOSK		+= new DumpForm.DumpFormRequestDisplayOSK ( this.loginForm_OnScheduleBackupFormRequestDisplayOSK );

			// Book Mark
			bookMarkForm								= new BookMarkForm ();
			bookMarkForm.BookMarkChanged				+= new ThreadBookMarkEventDelegate ( this.bookMarkForm_BookMarkChanged ) ;
			bookMarkForm.OnBookmarkFormRequestDisplayOSK	+= new BookMarkForm.BookmarkFormRequestDisplayOSK ( this.bookMarkForm_OnBookmarkFormRequestDisplayOSK );

			#region "RequestStatus List view"

			// The request-status list and the FPS label both start hidden.
			listViewRequestStatus.Visible				= false;
			labelFPS.Visible							= false;

			#endregion

			// SetStatusForButtonLiveModeDelegate points at OnSetStatusForButtonLiveMode.
			SetStatusForButtonLiveModeDelegate			= new ThreadSetStatusForButtonLiveMode( OnSetStatusForButtonLiveMode );

			// The Exit menu item reuses the close button's click handler, so both paths run the
			// same shutdown code.
			menuItemExit.Click							+= new EventHandler(buttonClose_Click);
			menuItemMinimize.Click						+= new EventHandler(menuItemMinimize_Click);

			#region Setup Version
			// Both the About form and the storage setup are set to client mode with IsServer
			// false.
			aboutForm									= new GraphicControls.Controls.PELBETRO_Specific.About_Form.AboutForm () ;
			aboutForm.IsServer							= false;
			storageSetup.IsServer						= false;
			#endregion

			#region Initialization Of Global Variables

			// The UI culture starts as English, and isLoadedLanguage false records that no
			// language resources have been applied yet.
			CurrentUICulture							= new CultureInfo ( "en" ) ;
			isLoadedLanguage							= false;

			// The preset, touring and pattern holders for all cameras start as empty lists.
			vctPresetHolderAllCam						= new ArrayList ();
			vctTouringHolderAllCam						= new ArrayList ();
			vctPatternHolderAllCam						= new ArrayList ();

			#endregion

			#region PTZ Release Waiting Related

			// The PTZ panel is told it runs on the client side.
			outlookTitlebarWorkMode.PTZControlPanel.OnServerSide		= false;

			// Passing components makes the timer part of the form's component container, so it is
			// disposed with the form. Its 30-second interval comes from nPTZReleaseWaiterTimeout.
			timerPTZReleaseWaiter						= new System.Windows.Forms.Timer( components );
			timerPTZReleaseWaiter.Interval				= nPTZReleaseWaiterTimeout;
			timerPTZReleaseWaiter.Tick					+= new System.EventHandler(this.timerPTZReleaseWaiter_Tick);

			// PTZ operation changes from the live display, the PTZ panel and the intelli-zone
			// setup all go to the one handler ptzControl_OnOperationChangedHandler.
			displayLive.OnPTZOperationChangedHandler	+= new PTZOperationChangedEventHandler ( this.ptzControl_OnOperationChangedHandler ) ;
			displayLive.OnStartPTZFullscreenHandler		+= new Display.StartPTZFullscreenDelegate ( this.displayLive_OnStartPTZFullscreenHandler ) ;

			outlookTitlebarWorkMode.PTZControlPanel.OnPTZOperationChangedHandler
														+= new PTZOperationChangedEventHandler ( this.ptzControl_OnOperationChangedHandler ) ;
			outlookTitlebarWorkMode.PTZControlPanel.OnUpdateVctHolderAllCamHandler
														+= new PTZ.UpdateVctHolderAllCamDelegate ( this.ptzControl_OnUpdateVctHolderAllCamHandler ) ;
			outlookTitlebarWorkMode.PTZControlPanel.OnUpdatePTZPanelHandler
														+= new PTZ.UpdatePTZPanelDelegate ( this.PTZControlPanel_OnUpdatePTZPanelHandler ) ;
			outlookTitlebarWorkMode.PTZControlPanel.OnSetPTZLoadedReadyHandler
														+= new PTZ.SetPTZLoadedReadyDelegate ( this.PTZControlPanel_OnSetPTZLoadedReadyHandler ) ;

			#endregion

			#region Intelli Zone

			intelliZoneSetup.OnStartPTZHandler			+= new PTZOperationChangedEventHandler( this.intelliZoneSetup_OnStartPTZHandler );
			intelliZoneSetup.OnPTZOperationChangedHandler
														+= new PTZOperationChangedEventHandler ( this.ptzControl_OnOperationChangedHandler ) ;

			#endregion

			// The start-PTZ and stop-PTZ responses are bound to OnResponseStartPTZ and
			// OnResponseStopPTZ.
			ResponseStartPTZHandler						= new ResponseStartPTZDelegate ( this.OnResponseStartPTZ ) ;
			ResponseStopPTZHandler						= new ResponseStopPTZDelegate ( this.OnResponseStopPTZ ) ;

			// SetEnablePTZButtonDelegate points at EnablePTZButton, and UpdateHolderVectorHanler
			// points at OnUpdateHolderVectorHandler.
			SetEnablePTZButtonDelegate					= new ThreadEnablePTZButtonDelegate( this.EnablePTZButton ) ;

			UpdateHolderVectorHanler					= new UpdateHolderVectorDelegate ( this.OnUpdateHolderVectorHandler ) ;

			#region "Subscribe To SubWindowCreated event"

			// Twelve components report newly created sub-windows to OnManageSubWindowCreated:
			// eleven in this block and dumpForm just below it. The connection management panel
			// adds a thirteenth further down. bookMarkForm and dumpForm must already exist when
			// they are subscribed here.
			scheduleSetup.OnSubWindowCreated			+= new GraphicControls.Controls.PELBETRO_Specific.Schedule.ScheduleSetup.SubWindowCreatedDelegate ( this.OnManageSubWindowCreated ) ;
			systemSetup.OnSubWindowCreated				+= new GraphicControls.Controls.PELBETRO_Specific.System_Setup.SystemSetup.SubWindowCreatedDelegate ( this.OnManageSubWindowCreated ) ;
			intelliGuard.OnSubWindowCreated				+= new GraphicControls.Controls.PELBETRO_Specific.Intelligent_Guard.IntelliGuard.SubWindowCreatedDelegate ( this.OnManageSubWindowCreated ) ;
			communicationSetup.OnSubWindowCreated		+= new GraphicControls.Controls.PELBETRO_Specific.Communication_Setup.CommunicationSetup.SubWindowCreatedDelegate ( this.OnManageSubWindowCreated ) ;
			ipCameraSetup.OnSubWindowCreated			+= new GraphicControls.Controls.PELBETRO_Specific.IP_Camera_Setup.IPCameraSetup.SubWindowCreatedDelegate ( this.OnManageSubWindowCreated ) ;
			textOverlaySetup.OnSubWindowCreated			+= new GraphicControls.Controls.PELBETRO_Specific.Text_Overlay.TextOverlaySetup.SubWindowCreatedDelegate ( this.OnManageSubWindowCreated ) ;
			recordingDisplaySetup.OnSubWindowCreated	+= new GraphicControls.Controls.PELBETRO_Specific.Recording_Display.RecordingDisplaySetup.SubWindowCreatedDelegate ( this.OnManageSubWindowCreated ) ;

			motionSetup.OnSubWindowCreated				+= new GraphicControls.Controls.PELBETRO_Specific.Motion_Setup.MotionSetup.SubWindowCreatedDelegate ( this.OnManageSubWindowCreated ) ;
			bookMarkForm.OnSubWindowCreated				+= new GraphicControls.Controls.PELBETRO_Specific.Search.Time_Search.BookMarkForm.SubWindowCreatedDelegate ( this.OnManageSubWindowCreated ) ;
			hardwareSetup.OnSubWindowCreated			+= new GraphicControls.Controls.PELBETRO_Specific.Hardware_Setup.HardwareSetup.SubWindowCreatedDelegate ( this.OnManageSubWindowCreated ) ;
			videoSetup.OnSubWindowCreated				+= new GraphicControls.Controls.PELBETRO_Specific.Capture_Card_Setup.Video_Setup.VideoSetup.SubWindowCreatedDelegate ( this.OnManageSubWindowCreated ) ;

			dumpForm.OnSubWindowCreated					+= new GraphicControls.Controls.PELBETRO_Specific.Dump_Form.DumpForm.SubWindowCreatedDelegate ( this.OnManageSubWindowCreated );

			#endregion

			#region "PAC Waiting"

			// The 1000 ms timer fires once each time it is enabled because AutoReset is false.
			// SynchronizingObject raises Elapsed on the form's thread. It starts disabled.
			timerPac_WaitForImage			= new System.Timers.Timer ( 1000 ) ;
			timerPac_WaitForImage.SynchronizingObject
											= this ;	// Called event func will be executed in main-thread
			timerPac_WaitForImage.Elapsed	+= new ElapsedEventHandler ( timerPac_WaitForImage_Elapsed );
			timerPac_WaitForImage.AutoReset	= false ;
			timerPac_WaitForImage.Enabled	= false ;

			#endregion

            #region CALVIZA Interface

            // These WinForms timers get no Interval here, so they keep the default of 100 ms until
            // other code sets one. They tick on the UI thread and are not started.
            timerCALVIZA_WaitForReady			= new System.Windows.Forms.Timer ();
			timerCALVIZA_WaitForReady.Tick	+= new System.EventHandler(this.timerCALVIZA_WaitForReady_Tick);

			timerCALVIZA_DiscardQueue			= new System.Windows.Forms.Timer ();
			timerCALVIZA_DiscardQueue.Tick	+= new System.EventHandler(this.timerCALVIZA_DiscardQueue_Tick);

			timerCALVIZA_SetPosition			= new System.Windows.Forms.Timer ();
			timerCALVIZA_SetPosition.Tick		+= new System.EventHandler(this.timerCALVIZA_SetPosition_Tick);

            #endregion

            #region KSearch Interface

			// The KSearch position, discard-queue and wait-for-ready timers follow the same
			// pattern: handlers attached, default interval, not running.
			timerKSearch_SetPosition			= new System.Windows.Forms.Timer ();
			timerKSearch_SetPosition.Tick		+= new System.EventHandler(this.timerKSearch_SetPosition_Tick);

			timerKSearch_DiscardQueue			= new System.Windows.Forms.Timer ();
			timerKSearch_DiscardQueue.Tick		+= new System.EventHandler(this.timerKSearch_DiscardQueue_Tick);

			timerKSearch_WaitForReady			= new System.Windows.Forms.Timer ();
			timerKSearch_WaitForReady.Tick		+= new System.EventHandler(this.timerKSearch_WaitForReady_Tick);

			#endregion

			#region EMS Interface

			// The two EMS timers follow the same pattern, with ready and discard-queue handlers
			// attached.
			timerEMS_WaitForReady				= new System.Windows.Forms.Timer ();
			timerEMS_WaitForReady.Tick			+= new EventHandler(this.timerEMS_WaitForReady_Tick);

			timerEMS_DiscardQueue				= new System.Windows.Forms.Timer ();
			timerEMS_DiscardQueue.Tick			+= new EventHandler(this.timerEMS_DiscardQueue_Tick);
			#endregion

			#region Multi Connection handling
			// Connection changes from the tree reach connectionManagement_ConnectionChanged.
			// Multi-server requests from the live display go to ConnectMultiServerRequest, and
			// those from the search display go to their own handler.
			outlookTitlebarWorkMode.ConnectionManagement.ConnectionChanged	+= new ConnectionChangedEventHandler(this.connectionManagement_ConnectionChanged);

			this.displayLive.MultiConnectionHandler			+= new GraphicControls.Controls.PELBETRO_Specific.Connection_Management.ConnectionChangedEventHandler(ConnectMultiServerRequest);
			this.displaySearch.MultiConnectionHandler		+= new GraphicControls.Controls.PELBETRO_Specific.Connection_Management.ConnectionChangedEventHandler(displaySearch_MultiConnectionHandler);

			multiConnectionTimeoutTimer						= new System.Windows.Forms.Timer();
			// 60000 ms = 60 seconds for the overall multi-connection timeout. The second timer
			// uses 15000 ms = 15 seconds. Neither is started here.
			multiConnectionTimeoutTimer.Interval			= 60000;
			multiConnectionTimeoutTimer.Tick				+= new System.EventHandler(this.multiConnectionTimeoutTimer_Tick);

			multiConnectionTimer							= new System.Windows.Forms.Timer();
			multiConnectionTimer.Interval					= 15000;
			multiConnectionTimer.Tick						+= new System.EventHandler(this.multiConnectionTimer_Tick);
			#endregion

			#region BookMark related

			// The bookmark form is placed manually, stays on top and has no taskbar entry, like
			// the floating search windows.
			bookMarkForm.StartPosition			= FormStartPosition.Manual;
			bookMarkForm.TopMost				= true;
			bookMarkForm.ShowInTaskbar			= false;
			bookMarkForm.VisibleChanged			+= new System.EventHandler(this.bookMarkForm_VisibleChanged);
			#endregion

			#region Content of hashXXX and ArrayList Objects

			// The hardware channel and camera configuration tables, and the server configuration
			// list, start empty.
			hashHWChannelConfig					= new Hashtable();
			hashInCameoConfig					= new Hashtable();

			arrServerConfigs					= new ArrayList();

			#endregion

			msgBox						= new SimpleMsgBox();

			#region PAC Timer Initializations

			// This is a one-shot 1000 ms timer and starts disabled. No SynchronizingObject is
			// assigned in this constructor, and without one System.Timers.Timer raises Elapsed on
			// a thread-pool thread.
			PAC_Timer					= new System.Timers.Timer ( 1000 );
			PAC_Timer.Elapsed			+= new ElapsedEventHandler ( PAC_Timer_Elapsed );
			PAC_Timer.AutoReset			= false;
			PAC_Timer.Enabled			= false;

			#endregion

			#region Delegate Initializations

			// The form's own ShowDumpFormMessageBox event is subscribed to the same handler as
			// dumpForm.ShowDumpFormDialog. SetBackupIndicator is likewise subscribed to the same
			// handler as dumpForm.DumpIndicateChanged.
			this.ShowDumpFormMessageBox									+= new DumpForm.ShowDumpFormDialogDelegate ( this.dumpForm_ShowDumpFormDialog ) ;
			SetBackupIndicator											+= new ThreadDumpIndicateEventDelegate ( this.dumpForm_DumpIndicateChanged ) ;
			// ResponseEmailBackupDelegate is subscribed to ResponseEmailBackup.
			ResponseEmailBackupDelegate									+= new ThreadResponseEmailBackup ( ResponseEmailBackup );

			#endregion

			#region Site Information Settings

			// The server ID fields are enabled in both information panels, and the sale date is
			// made read-only.
			serverInformation.EnableServerID			= true;
			siteInformation.EnableServerID				= true;
			this.serverInformation.SetReadOnlySaleDate ( true ) ;

			// A change in the user list triggers the same handler as the user-management reload
			// button.
			userManagement.TreeViewUserListChanged		+=new EventHandler(this.buttonUserManagementSetupReload_Click);
			this.siteInformation.InvisibleControl();

			// hide the Active Server selection in Remote
			this.labelActiveServer.Visible							= false;
			// The active-server label and combo box are hidden in the remote client.
			this.comboBoxActiveServer.Visible						= false;

			#endregion

			#region InstantSearch Play Timer to Live

			// The timer is stopped before it is configured. Its interval is 180000 ms, which is 3
			// minutes.
			this.timerInstantSearchPlay.Stop();
			this.timerInstantSearchPlay.Interval				= 180000;
			this.timerInstantSearchPlay.Tick					+= new EventHandler(timerInstantSearchPlay_OnTick);

			#endregion

			// Enable View Display Event at Start up by default
			this.displaySearch_OnDisableDisplayView (this, true);

			// Mark userManagement and systemSetup as remote
			userManagement.IsRemote								= true;
			// systemSetup is marked as remote.
			systemSetup.IsRemote								= true;

			//RemoteSearchMultiLog
			searchMultiLogsForm									= new SearchMultiLog();
			// The multi-log search form is created, and the delegate that updates its list is
			// bound to OnSetUpdateSearchMultiLogList.
			SetUpdateSearchMultiLogListDelegate					= new ThreadUpdateSearchMultiLoglistDelegate(OnSetUpdateSearchMultiLogList);

			// This uses = rather than +=, so any handler already on
			// SmartSearchSelectionAreaHasChanged is replaced by
			// smartSearch.SmartSearchInitValuesHasChanged.
			displaySearch.SmartSearchSelectionAreaHasChanged	= new System.EventHandler(smartSearch.SmartSearchInitValuesHasChanged);

			// The calendar shares the form's toolTip component.
			calendar.UserControlTooltip							= toolTip;

			// System setup changes reach systemSetup_SystemSetupChanged. The auto-logout and
			// offline auto-play delegates are bound just below.
			systemSetup.SystemSetupChanged						+= new GraphicControls.Controls.PELBETRO_Specific.System_Setup.ThreadSystemSetupEventDelegate(this.systemSetup_SystemSetupChanged);
			SetAutoLogoutDelegate								= new ThreadSetAutoLogoutDelegate(OnSetAutoLogout);
			AutoPlayForOfflineSearchDelegate					= new ThreadAutoPlayForOfflineSearchDelegate(this.AutoPlayForOfflineSearch);

			// UpdateIOCardInfoDelegate is bound to UpdateIOCardInfo. The connection panel's
			// sub-window event joins the others that go to OnManageSubWindowCreated.
			UpdateIOCardInfoDelegate							= new ThreadUpdateIOCardInfoDelegate(this.UpdateIOCardInfo);
			outlookTitlebarWorkMode.ConnectionManagement.SubWindowCreated
																+= new ConnectionManagement.SubWindowDelegate( this.OnManageSubWindowCreated );

			// UpdateTrackBarSearchDelayDelegate and SetCaptureCardSeriesDelegate are bound to
			// UpdateTrackBarSearchDelay and SetCaptureCardSeries.
			UpdateTrackBarSearchDelayDelegate					= new ThreadUpdateTrackBarSearchDelayDelegate(UpdateTrackBarSearchDelay);
			SetCaptureCardSeriesDelegate						= new ThreadSetCaptureCardSeriesDelegate(SetCaptureCardSeries);

			// Disable MineNia, Vision Count and QTime in remote setup
			this.mineNiaSetup.OnServerSide		= false;
			// These setup panels are told they run on the client side.
			this.visionCountSetup.OnServerSide		= false;
			this.QTimePanel.OnServerSide			= false;
			this.ipCameraSetup.OnServerSide			= false;
			this.systemSetup.OnServerSide			= false;

			// start/stop snapshot functionality in remote mode
			BackToSearchFromSnapshotHandler			= new BackToSearchFromSnapshotDelegate ( this.BackToSearchFromSnapshot ) ;

			// DiscardEMSSearchCommandDelegate is bound to DiscardEMSSearchCommand.
			DiscardEMSSearchCommandDelegate			= new ThreadDiscardEMSSearchCommandDelegate( DiscardEMSSearchCommand );

			// The clock timer is a one-shot 1000 ms timer whose Elapsed is raised on the form's
			// thread through SynchronizingObject. It starts disabled.
			timerCurrentTimeChanged					= new System.Timers.Timer  ( 1000 );
			timerCurrentTimeChanged.SynchronizingObject	= this; //Dispatch the elapsed event in main_thread
			timerCurrentTimeChanged.Elapsed			+= new ElapsedEventHandler ( timerCurrentTimeChanged_Elapsed );
			timerCurrentTimeChanged.AutoReset		= false;
			timerCurrentTimeChanged.Enabled			= false;

			// The zoom-info tables for the live and search displays start empty.
			liveZoomInfos							= new Hashtable();
			searchZoomInfos							= new Hashtable();

			// communicationSetup is marked as remote, the last step of the constructor.
			communicationSetup.isRemote				= true;
		}
		#endregion
	}
}
