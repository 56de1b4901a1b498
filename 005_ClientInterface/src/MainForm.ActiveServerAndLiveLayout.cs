/*
 * Switches the client between servers and drives the live display's grid layout and full-screen
 * mode, sending each change to the native side through I3Wrapper.ParameterFromCSharp with _nData.
 * A server chosen in the combo box goes through EnableActiveServer, which saves the current search
 * view, pushes the new server's limits and sends a default-login request; the ActiveServer setter
 * then repoints the displays and setup pages and reloads settings. Layout changes flow from
 * toolbar buttons and popups into displayLive.DisplayLayout, whose change event syncs the division
 * buttons and sends the per-server channel masks for the transfer rate. Full screen saves control
 * sizes and locations that the exit handler restores, so the two must be used in that order.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using CSEnvironment;
using GraphicControls.Controls.PELBETRO_Specific.Globalization_Interface;
using CPPWrapper;
using GraphicControls.Controls.PELBETRO_Specific.Connection_Management;
using GraphicControls.Controls.Buttons;
using GraphicControls.Controls.PELBETRO_Specific.Schedule;
using GraphicControls.Controls.PELBETRO_Specific.Video_Display;
using GraphicControls.Controls.PELBETRO_Specific.Storage.Storage_Usage;
using GraphicControls.Controls.PELBETRO_Specific.Main_Form;

namespace ClientInterface
{
	/// <summary>  
	/// Summary description for MainForm.  
	/// </summary>  
	public partial class MainForm : GraphicControls.Controls.PELBETRO_Specific.Main_Form.MainForm, GlobalizationInterface
    {
        #region Hardware Setup
        /// <summary>
        /// Scans arrServerConfigs for the first entry whose serverIP equals activeServer and
        /// returns its capture card series; when no entry matches, including an empty list, it
        /// returns CAPTURE_CARD_SERIES_1.
        /// </summary>
        public CAPTURE_CARD_SERIES GetCaptureCardSeries()
        {
            foreach (ServerInfoSupport ss in this.arrServerConfigs)
            {
                if (ss.serverIP == this.activeServer)
                {
                    return ss.m_CaptureCardSeries;
                }
            }

            return CAPTURE_CARD_SERIES.CAPTURE_CARD_SERIES_1;
        }

        /// <summary>
        /// Reads the isNotIOInfo flag as it stands, with no server lookup.
        /// </summary>
        public bool isNotIOInfoFromServer()
        {
            return this.isNotIOInfo;
        }
        #endregion

        #region Variables Access
        /// <summary>
        /// Reads the backing field directly, so unlike assigning ActiveServer it triggers none of
        /// the setter's reloads or native requests.
        /// </summary>
        public string GetActiveServer()
        {
            return this.activeServer;
        }

        /// <summary>
        /// Assigning this runs the whole server switch: display sources, per-server hardware
        /// limits, setup pages, search state, settings reloads and native requests, in that order.
        /// </summary>
        private string ActiveServer
        {
            get { return this.activeServer; }
            set
            {
                // Preset active_server_old
                if (this.activeServerOld.Length == 0)
                    this.activeServerOld = "127.0.0.1";
                else
                    this.activeServerOld = this.activeServer;

                this.activeServer = value;

                // Both display controls get the new server before any per-server configuration is
                // applied.
                displaySearch.ActiveServer = value;
                displayLive.ActiveServer = value;
                // Update SPK Info
                CSServerHaspKeyInfo info;
                // Only the first config matching the new server is used; the break skips any later
                // duplicates, and with no match none of these hardware updates run.
                foreach (ServerInfoSupport ss in this.arrServerConfigs)
                {
                    if (ss.serverIP == this.activeServer)
                    {
                        // A server reporting zero sensors but having an IO card gets 16 by
                        // default, written into the stored config so later reads see it too.
                        if (ss.nMaxSensorSupport == 0 && ss.mIOCardType != IOCARD_MODEL.IOCARD_NULL)
                            ss.nMaxSensorSupport = 16;

                        // Copies the server's key fields into a fresh CSServerHaspKeyInfo and
                        // feeds it through UpdateFromSPKInfo with a null sender, the same handler
                        // used for the threaded SPK info event.
                        if (ss.haspKeyInfo != null)
                        {
                            info = new CSServerHaspKeyInfo();
                            info.Init();
                            StringUtils.CopyStringToSbyteArray(this.activeServer, info.serverIP);
                            info.haspKey.pac_id = ss.haspKeyInfo.pac_id;
                            info.haspKey.video_fps_id = ss.haspKeyInfo.video_fps_id;
                            info.haspKey.audio_id = ss.haspKeyInfo.audio_id;
                            info.haspKey.ip_camera_id = ss.haspKeyInfo.ip_camera_id;
                            info.haspKey.nVLsNumber = ss.haspKeyInfo.nVLsNumber;
                            info.haspKey.nVCsNumber = ss.haspKeyInfo.nVCsNumber;
                            info.haspKey.nVLNumber = ss.haspKeyInfo.nVLNumber;
                            info.haspKey.nVCNumber = ss.haspKeyInfo.nVCNumber;
                            info.haspKey.nLPRNumber = ss.haspKeyInfo.nLPRNumber;

                            UpdateFromSPKInfo(null, new ThreadSPKInfoEventArgs(info));
                        }

                        // The IO card type and the channel and sensor limits are applied before
                        // the recording display reload and the setup pages that depend on them.
                        hardwareSetup.IOCardType = ss.mIOCardType;
                        UpdateSystem(this, new ThreadSystemConfigEventArgs(ss.nMaxChannelSupport, ss.nMaxSensorSupport));
                        this.buttonRecordingDisplaySetupReload_Click(this, EventArgs.Empty);
                        systemSetup.IOCardModel = ss.mIOCardType;
                        eMailSetup.MaxSenConSupport = ss.nMaxSensorSupport;						
                        break;
                    }
                }

                // If Panorama is actived, should deactive it before change sources of displayLive
                if (this.buttonPanorama.Active)
                {
                    // Panorama is switched off before the setup pages and search view are reset
                    // for the new server.
                    this.buttonPanorama.Active = false;
                }
                // Each analytics and overlay setup page rebinds to the new server through its own
                // SwitchServer call.
                visionCountSetup.SwitchServer();
                mineNiaSetup.SwitchServer();
                intelliZoneSetup.SwitchServer();
                intelliGuard.SwitchServer();
                motionSetup.SwitchServer();
                textOverlaySetup.SwitchServer();
                rulerSetup.SwitchServer();                
                bookMarkForm.ActiveServer = value;
                QTimePanel.ResetListViews();

                // Search mode only: restores the new server's search settings, then clears and
                // rebuilds the search view.
                if (workMode == WORK_MODE.WORK_MODE_SEARCH)
                {
                    if (usingSearchOffline == false)
                        ReloadSearchModeSetting();

                    // Servers with fewer than 16 channels are capped at the 10-view layout; the
                    // comparison uses the enum order, so any layout declared after
                    // DISPLAY_LAYOUT_10 is reduced, e.g. an 8-channel server showing 16 views
                    // drops to 10.
                    if (m_nMaxChannelSupport < 16 && displaySearch.DisplayLayout > GraphicControls.Controls.PELBETRO_Specific.Video_Display.DISPLAY_LAYOUT.DISPLAY_LAYOUT_10)
                        displaySearch.DisplayLayout = GraphicControls.Controls.PELBETRO_Specific.Video_Display.DISPLAY_LAYOUT.DISPLAY_LAYOUT_10;

                    // Clears the channel selection, then wipes the overlay around the view reset
                    // so stale overlays from the old server are not redrawn.
                    timeSearch.SelectedChannelsMask = 0;
                    displaySearch.OverlayClean();                    
                    displaySearch.ResetAllViewInfo();
                    displaySearch.OverlayRestore();

                    // Refresh the calendar.
                    this.calendar_OnDateChangedHandler(this, null);

                    if (!usingSearchOffline)
                    {
                        // Raises the dropped event so channel handling reruns; with no enabled
                        // views the display is disabled, otherwise it is enabled and the tracker
                        // event is replayed to restart position handling.
                        displaySearch.GenerateOnChannelDroppedEvent();
                        if (displaySearch.NumberEnabledViews == 0)
                            displaySearch_OnDisableDisplayView(this, true);
                        else
                        {
                            displaySearch_OnDisableDisplayView(this, false);
                            timeSearch.GenerateOnTrackerChangedEvent();
                        }
                    }
                }
                if (usingSearchOffline == false)
                {
                    if (string.Compare(ActiveServerOld, "127.0.0.1") != 0 || isRequestLoadSetupPage)
                    {
                        // Hardware setup is reloaded first, ahead of the native work-mode message
                        // and the other setup pages.
                        this.buttonHardwareSetupReload_Click(this, EventArgs.Empty);
                        
                        if (workMode == WORK_MODE.WORK_MODE_REMOTE_LIVE)
                        {
                            // In remote live mode, input stays disabled while the IP camera
                            // channel request is sent.
                            this.DisableUserInput();
                            ipCameraSetup_RequestChannel();
                        }
                        // Tells the native side the work mode changed, then adjusts setup pages
                        // that behave differently for a remote server.
                        I3Wrapper.ParameterFromCSharp(CS_MSG.CS_MSG_WORK_MODE_CHANGED, true, _nData);
                        intelliGuard.SetReadOnlyWaveFile();
						intelliGuard.VisibleDetectionBox();
                        textOverlaySetup.VisibleDataCollector();
                        communicationSetup.DisableChangingPort();
                        siteInformation.VisibleDisplayCheckbox();
                        mineNiaSetup.DisableFieldsOnRemote();
                        QTimePanel.DisableViewReportOnRemote();

                        // One CSNameList is reused for the plate area, country and colour
                        // requests; Init(0) resets it before each type is set.
                        CSNameList nlOption = new CSNameList();
                        nlOption.Init(0);
                        nlOption.type = CS_NAME_LIST_TYPE.CS_NAME_LIST_TYPE_PLATE_AREA;
                        I3Wrapper.ParameterFromCSharp(CS_MSG.CS_MSG_NAME_LIST_OPTION_V2, nlOption, _nData);

                        nlOption.Init(0);
                        nlOption.type = CS_NAME_LIST_TYPE.CS_NAME_LIST_TYPE_COUNTRY;
                        I3Wrapper.ParameterFromCSharp(CS_MSG.CS_MSG_NAME_LIST_OPTION_V2, nlOption, _nData);

                        nlOption.Init(0);
                        nlOption.type = CS_NAME_LIST_TYPE.CS_NAME_LIST_TYPE_COLOR;
                        I3Wrapper.ParameterFromCSharp(CS_MSG.CS_MSG_NAME_LIST_OPTION_V2, nlOption, _nData);
												
						//load setup page
                        I3Wrapper.ParameterFromCSharp(CS_MSG.CS_MSG_LOAD_ACSMAG, null, _nData); 
                        // Asks for the USB check, then reloads every setup page through its reload
                        // click handler.
                        I3Wrapper.ParameterFromCSharp(CS_MSG.CS_MSG_USB_CHECK_EXIST_REQ, null, _nData);                        
                        buttonSystemSetupReload_Click(this, EventArgs.Empty);
                        buttonRecordingDisplaySetupReload_Click(this, EventArgs.Empty);
                        buttonScheduleSetupReload_Click(this, EventArgs.Empty);
                        buttonStorageSetupReload_Click(this, EventArgs.Empty);
                        // The same site-info reload handler runs twice, once with the site info
                        // button and once with the server info button as sender, while the other
                        // reloads pass this.
                        buttonSiteInfoSetupReload_Click(buttonSiteInfoSetupReload, EventArgs.Empty);
                        buttonSiteInfoSetupReload_Click(buttonServerInfoSetupReload, EventArgs.Empty);
                        buttonUserManagementSetupReload_Click(this, EventArgs.Empty);
                        buttonLogViewReload_Click(this, EventArgs.Empty);
                        buttonMotionSetupReload_Click(this, EventArgs.Empty);
                        buttonTextOverlaySetupReload_Click(this, EventArgs.Empty);
                        buttonRulerSetupReload_Click(this, EventArgs.Empty);
                        buttonCommunicationSetupReload_Click(this, EventArgs.Empty);
                        buttonIntelliZoneSetupReload_Click(this, EventArgs.Empty);
                        buttonIPCameraSetupReload_Click(this, EventArgs.Empty);
                        // Lite versions skip the MineNia and VisionCount reloads.
                        if (!this.isLiteVersion)
                        {
                            buttonMineNiaSetupReload_Click(this, EventArgs.Empty);
                            buttonVisionCountSetupReload_Click(this, EventArgs.Empty);
                        }
                        buttonIntelliGuardSetupReload_Click(this, EventArgs.Empty);
                        // Marks that a full settings load has been requested.
                        this.waitForSettingsToLoad = true;
                    }
                }
                // Cleared on every path so a request from the combo box applies to one switch
                // only.
                this.isRequestLoadSetupPage = false;

                // Two-way audio is re-enabled but its application unloaded, so a session does not
                // carry over to the new server.
                CheckPACButtonVisibleProperty();
                this.button2wayAudio.Enabled = true;
                this.wnd2wayAudio.UnloadApplication2WA();

                // Email settings reload also whenever search is not offline, even when the full
                // setup reload was skipped.
                if (this.usingSearchOffline == false)
                    this.buttonEmailSetupReload_Click(this, EventArgs.Empty);

                // Sends the wait-demount request with 0 and resets the QTime lists again after the
                // reloads.
                I3Wrapper.ParameterFromCSharp(CS_MSG.CS_MSG_REQ_WAIT_DEMOUNT_IPCAMERA, 0, _nData);
                QTimePanel.ResetListViews();

                // The DVR name is requested only when the new server has an entry in
                // arrServerConfigs.
                foreach (ServerInfoSupport ss in this.arrServerConfigs)
                {
                    if (ss.serverIP == this.activeServer)
                    {
                        I3Wrapper.ParameterFromCSharp(CS_MSG.CS_MSG_REQ_DVR_NAME, null, _nData);
                        break;
                    }
                }

                // Requests bookmarks, then asks the server side to reload alias settings.
                this.RequestAllBookmarks();
				
                // This function notify to server side reload alias settings.
                I3Wrapper.ParameterFromCSharp(CS_MSG.CS_MSG_REQ_RELOAD_ALIAS, 0, _nData);

                // Digital zoom is restored for both live and search so each mode keeps this
                // server's zoom.
                this.RestoreDigitalZoomInfo(this.activeServer, WORK_MODE.WORK_MODE_LIVE);
                this.RestoreDigitalZoomInfo(this.activeServer, WORK_MODE.WORK_MODE_SEARCH);
                // Disable input while loading settings.
                if (arrAllServerIP.Count != 0)
                {
                    // With any known server, input is disabled and the multi-connection timer
                    // restarted; Stop then Start begins a full new interval.
                    this.DisableUserInput();
                    this.multiConnectionTimer.Stop();
                    this.multiConnectionTimer.Start();
                }
            }
        }
        #endregion

        #region Control Events

        /// <summary>
        /// A click on a work-mode tab does what that mode's button does, with its checks; the
        /// page shown stays the current mode's until the mode is entered (the WorkMode setter
        /// selects its page). The Connections tab has no mode button. A page the code selects
        /// (no mouse button down) is left as it is.
        /// </summary>
        private void tabControlWorkMode_SelectionChanged(object sender, EventArgs e)
        {
            TabPage page = tabControlWorkMode.SelectedTab;
            // Maps the current work mode to its tab; any mode without a tab yields null and the
            // handler does nothing.
            TabPage modePage = workMode == WORK_MODE.LIVE_MODE ? tabPageLive : workMode == WORK_MODE.SEARCH_MODE ? tabPageSearch
                : workMode == WORK_MODE.SETUP_MODE ? tabPageSetup : workMode == WORK_MODE.CONNECTIONS_MODE ? tabPageConnections : null;
            if (modePage == null || page == modePage || MouseButtons == MouseButtons.None)
                return;
            // The previous tab is put back before the mode handler runs, so a disabled button or a
            // refused switch leaves the mode's own page showing.
            tabControlWorkMode.SelectedTab = modePage;
            // Only the live, search and setup tabs have mode handlers, each gated on its toolbar
            // button being enabled; choosing the Connections tab by mouse just snaps back.
            if (page == tabPageLive && buttonLiveMode.Enabled)
                menuItemLiveMode_Click(sender, e);
            else if (page == tabPageSearch && buttonSearchMode.Enabled)
                menuItemViewSearchMode_Click(sender, e);
            else if (page == tabPageSetup && buttonSetupMode.Enabled)
                menuItemSetup_Click(sender, e);
        }

        /// <summary>
        /// Ignores a reselection of the current server and a cleared selection (index -1).
        /// </summary>
        private void comboBoxActiveServer_SelectedIndexChanged(Object Sender, EventArgs e)
        {
            if (this.comboBoxActiveServer.Text == this.activeServer)
                return;
            if (this.comboBoxActiveServer.SelectedIndex == -1)
                return;
            // For a remote search source the switch is started now, saving search settings only in
            // search mode; otherwise only the choice is recorded and a setup reload requested.
            if (SearchSource == SEARCH_SOURCE.SEARCH_SOURCE_REMOTE)
            {
                this.DisableUserInput();
                this.EnableActiveServer(this.comboBoxActiveServer.Text, this.WorkMode == WORK_MODE.WORK_MODE_SEARCH);
            }
            else
            {
                if (this.activeServerOld != comboBoxActiveServer.Text)
                {
                    this.activeServerOld = this.comboBoxActiveServer.Text;
                    this.isRequestLoadSetupPage = true;
                }
            }
        }

        /// <summary>
        /// Prepares the form for a new server and asks the native side to log in to it;
        /// ActiveServer is not assigned here, this method ends with the login request.
        /// </summary>
        private void EnableActiveServer(string serverName, bool saveSearchSettings)
        {
            if (this.buttonPanorama.Active)
                this.buttonPanorama.Active = false;

            if (saveSearchSettings)
            {
                // Save search parameters
                SearchModeSettings sms = null;

                // Search settings are saved only for a server that already has an entry, keeping
                // that entry's time zone.
                if (this.serverSearchModeSettings.ContainsKey(this.activeServer))
                {
                    if (this.displaySearch.DisplayLayout == DISPLAY_LAYOUT.DISPLAY_LAYOUT_FULL)
                    {
                        // A full-screen search view is stored as the 16-view layout, so restoring
                        // this server's settings returns to a grid, not a single view.
                        sms = new SearchModeSettings(
                            DISPLAY_LAYOUT.DISPLAY_LAYOUT_16,
                            this.displaySearch.Views,
                            this.displaySearch.Screens,
                            this.calendar.Value,
                            (this.serverSearchModeSettings[this.activeServer] as SearchModeSettings).timeZone,
                            this.checkBoxIndividualSearch.Checked,
                            this.buttonToggleRealTimePlayback.Active,
                            this.timeSearch.PlaybackTrackerGlobalPosition,
                            this.timeSearch.GetPlaybackTrackerIndividualAllPositions(),
                            this.timeSearch.SelectedChannelsMask,
                            this.buttonToggleKeyFramesOnly.Active,
                            this.trackBarSearchDelay.Value,
                            this.trackBarSearchSkip.Value);
                    }
                    else
                    {
                        sms = new SearchModeSettings(
                            this.displaySearch.DisplayLayout,
                            this.displaySearch.Views,
                            this.displaySearch.Screens,
                            this.calendar.Value,
                            (this.serverSearchModeSettings[this.activeServer] as SearchModeSettings).timeZone,
                            this.checkBoxIndividualSearch.Checked,
                            this.buttonToggleRealTimePlayback.Active,
                            this.timeSearch.PlaybackTrackerGlobalPosition,
                            this.timeSearch.GetPlaybackTrackerIndividualAllPositions(),
                            this.timeSearch.SelectedChannelsMask,
                            this.buttonToggleKeyFramesOnly.Active,
                            this.trackBarSearchDelay.Value,
                            this.trackBarSearchSkip.Value);
                    }
                    this.serverSearchModeSettings[this.activeServer] = sms;
                }
            }
            int index = 0;

            // Finds the config for serverName by ordinal string comparison and pushes its server
            // type, audio input count and channel limit, the last through a
            // CS_MSG_SYSTEM_CONFIG_CMD message.
            for (index = 0; index < this.arrServerConfigs.Count; ++index)
            {
                if (((ServerInfoSupport)this.arrServerConfigs[index]).serverIP.CompareTo(serverName) == 0)
                {
                    SetServerTypeInfo(serverName, ((ServerInfoSupport)this.arrServerConfigs[index]).serverType);
                    hardwareSetup.SetupAudioCardInfo(((ServerInfoSupport)this.arrServerConfigs[index]).nMaxAudioInputSupport);
                    CSSystemConfig systemConfig = new CSSystemConfig();

                    systemConfig.Init();
                    systemConfig.pSysConfig.nMaxChannelCode = ((ServerInfoSupport)this.arrServerConfigs[index]).nMaxChannelSupport;
                    I3Wrapper.ParameterFromCSharp(CS_MSG.CS_MSG_SYSTEM_CONFIG_CMD, systemConfig, _nData);
                    break;
                }
            }
            // No matching config: the loop ran to the end, so the version flags are cleared and
            // the search delay maximum is set to 13.
            if (index == this.arrServerConfigs.Count)
            {
                this.isRealDataCaptureVersion = false;
                this.isLiteVersion = false;
                this.isULVersion = false;
                this.trackBarSearchDelay.Maximum = 13;
            }
            if (this.workMode == WORK_MODE.WORK_MODE_SEARCH)
            {
                // Playback is stopped and put in pause before every channel is disabled and the
                // views and screens reset to defaults.
                if (searchState != CSEnvironment.SEARCH_STATE.SEARCH_STATE_PAUSE)
                {
                    this.buttonSearchStop_Click(this, EventArgs.Empty);
                    this.SetSearchState(CSEnvironment.SEARCH_STATE.SEARCH_STATE_PAUSE);
                }
                this.menuItemDisableAll_Click(this, EventArgs.Empty);
                this.displaySearch.Views = Display.DefaultViews;
                this.displaySearch.Screens = this.displaySearch.GetDefaultScreens();
            }
            this.hardwareSetup.NotifyActiveServerChanged();
            // Marked disconnected before the login request for the new server is sent.
            this.bConnected = false;
            MainForm.RequestActiveServer(serverName);
        }
        /// <summary>
        /// Builds a one-entry server structure: Init(1) sizes it, Init(0, 0) sets up the first
        /// entry, and the server name is copied into lgnStruct[0] before the default-login request
        /// is sent.
        /// </summary>
        private static void RequestActiveServer(String _server)
        {
            CSServerStruct ssStruct = new CSServerStruct();
            ssStruct.Init(1);
            ssStruct.Init(0, 0);
            StringUtils.CopyStringToSbyteArray(_server, ssStruct.lgnStruct[0].server_name);
            I3Wrapper.ParameterFromCSharp(CS_MSG.CS_MSG_SET_DEFAULT_LOGIN_REQ, ssStruct, _nData);
        }
        #endregion

        #region Storage Control Events
        /// <summary>
        /// Forwards the request to the native side with no payload.
        /// </summary>
        private void storageUsage_OnRequestStorageUsageEventHandler(object Sender, StorageUsageEventArgs e)
        {
            I3Wrapper.ParameterFromCSharp(CS_MSG.CS_MSG_REQ_AVAILABLE_STORAGE, null, _nData);
        }

        #endregion

        #region Display Control Events

        /// <summary>
        /// Only in search mode, a popup event selecting DISPLAY_LAYOUT_FULL is built and passed to
        /// the search layout handler; in other modes the click does nothing.
        /// </summary>
        private void buttonSwitchToFS_Click(Object sender, EventArgs e)
        {
            if (this.WorkMode == WORK_MODE.WORK_MODE_SEARCH)
            {
                GraphicControls.Controls.Misc.ImageListPopupEventArgs pe =
                    new GraphicControls.Controls.Misc.ImageListPopupEventArgs((int)GraphicControls.Controls.PELBETRO_Specific.Video_Display.DISPLAY_LAYOUT.DISPLAY_LAYOUT_FULL);
                pe.SelectedItem = (int)GraphicControls.Controls.PELBETRO_Specific.Video_Display.DISPLAY_LAYOUT.DISPLAY_LAYOUT_FULL;
                buttonLayoutSearch_PopupImageClicked(sender, pe);
            }
        }

        /// <summary>
        /// The sender's Tag must hold an integer string; -1 means full screen and any other value
        /// is a DISPLAY_LAYOUT number.
        /// </summary>
        private void buttonLayoutLive_Toggled(object sender, EventArgs e)
        {
            int layout = System.Convert.ToInt32(((GraphicControls.Controls.Buttons.Button)sender).Tag.ToString());
            if (layout == -1)
            {
                if (this.WorkMode == WORK_MODE.WORK_MODE_SEARCH)
                {
                    GraphicControls.Controls.Misc.ImageListPopupEventArgs pe =
                        new GraphicControls.Controls.Misc.ImageListPopupEventArgs((int)GraphicControls.Controls.PELBETRO_Specific.Video_Display.DISPLAY_LAYOUT.DISPLAY_LAYOUT_FULL);
                    pe.SelectedItem = (int)GraphicControls.Controls.PELBETRO_Specific.Video_Display.DISPLAY_LAYOUT.DISPLAY_LAYOUT_FULL;
                    buttonLayoutSearch_PopupImageClicked(sender, pe);
                }
                else
                {
                    // Full screen in live mode: layout is suspended while the current locations
                    // and sizes are saved, since the exit handler restores exactly these four
                    // values.
                    this.SuspendLayout();
                    this.DisplayControlFullScreen(true);
                    this.oldTabControlModeLocation = tabControlWorkMode.Location;
                    this.oldDisplayLiveLocation = displayLive.Location;
                    this.oldTabControlModeSize = tabControlWorkMode.Size;
                    this.oldDisplayLiveSize = displayLive.Size;

                    // Enable FullScreen mode
                    this.WindowState = FormWindowState.Maximized;
                    // The tab control is made 100 pixels larger than the form in each direction
                    // and the live display takes the whole form.
                    tabControlWorkMode.Location = new Point(0, 0);
                    displayLive.Location = new Point(0, 0);
                    tabControlWorkMode.Size = new Size(Size.Width + 100, Size.Height + 100);
                    displayLive.Size = this.Size;
                    panel_Live_Top.Size = this.Size;

                    // From the single-view layout, the popup shows the previous grid
                    // (DisplayLayoutOld) so leaving full screen offers the grid to return to.
                    if (displayLive.DisplayLayout == DISPLAY_LAYOUT.DISPLAY_LAYOUT_FULL)
                        buttonDisplayLayoutLive.SelectedImageIndex = (int)displayLive.DisplayLayoutOld;
                    else
                        buttonDisplayLayoutLive.SelectedImageIndex = (int)displayLive.DisplayLayout;

                    // Which exit control appears depends on the system type: the layout popup
                    // for BDVR and the single system, the switch-back button for PSA. For any
                    // other type neither control is shown.
                    if (this.dvrSystem == DVR_SYSTEM.DVR_SYSTEM_BDVR || this.dvrSystem == DVR_SYSTEM.SINGLE_SYSTEM)
                        buttonDisplayLayoutLive.Visible = true;
                    else if(this.dvrSystem == DVR_SYSTEM.DVR_SYSTEM_PSA)
                        buttonDisplayLayoutLiveSwitchFromFS.Visible = true;
                    // Placed once shown: showing it lays it out by its distance to the display's right
                    // edge, which under Mono (a hidden control is left where it was as the display
                    // shrinks) can put it off the full-screen display.
                    buttonDisplayLayoutLive.Location = new Point(displayLive.Width - this.buttonDisplayLayoutLive.Size.Width, 0);

                    // Resumes without forcing an immediate layout, then moves the overlay to the
                    // primary screen and sets fullScreen.
                    this.ResumeLayout(false);
                    displayLive.UpdateOverlayToPrimaryScreen();
                    this.fullScreen = true;
                }
            }
            else
            {
                // In search mode the layout goes through the search popup handler; for a grid
                // layout, a running search is stopped and restarted in the direction searchState
                // holds after the stop, with isSwitchScreen set first.
                if (this.WorkMode == WORK_MODE.WORK_MODE_SEARCH)
                {
                    GraphicControls.Controls.Misc.ImageListPopupEventArgs pe =
                        new GraphicControls.Controls.Misc.ImageListPopupEventArgs(layout);
                    pe.SelectedItem = layout;
                    buttonLayoutSearch_PopupImageClicked(sender, pe);
                    if (layout != (int)DISPLAY_LAYOUT.DISPLAY_LAYOUT_FULL)
                    {
                        if (this.searchState != CSEnvironment.SEARCH_STATE.SEARCH_STATE_PAUSE)
                        {
                            this.isSwitchScreen = true;

                            this.buttonSearchStop_Click(this, EventArgs.Empty);

                            if (this.searchState == CSEnvironment.SEARCH_STATE.SEARCH_STATE_REWIND)
                                this.buttonSearchPlay_Toggled(this.buttonSearchPlayBW, EventArgs.Empty);
                            else if (this.searchState == CSEnvironment.SEARCH_STATE.SEARCH_STATE_FORWARD)
                                this.buttonSearchPlay_Toggled(this.buttonSearchPlayFW, EventArgs.Empty);
                        }
                    }
                }
                else
                {
                    // In live mode the layout is applied, then a decode request with channel -1 is
                    // sent for the active view's server, or for the active server when no view is
                    // active.
                    this.displayLive.DisplayLayout = (DISPLAY_LAYOUT)layout;
                    CSCurrentLiveAudioChannel _curDecodeChannel = new CSCurrentLiveAudioChannel();
                    _curDecodeChannel.Init();
                    _curDecodeChannel.nChannelID = -1;

                    if (displayLive.ActiveView != null)
                        StringUtils.CopyStringToSbyteArray(displayLive.ActiveView.ChannelAttr.Server, _curDecodeChannel.server_name);
                    else
                        StringUtils.CopyStringToSbyteArray(this.ActiveServer, _curDecodeChannel.server_name);

                    I3Wrapper.ParameterFromCSharp(CS_MSG.CS_MSG_DECODE_NEW_CHANNEL_REQ, _curDecodeChannel, _nData);
                }
            }
        }

        /// <summary>
        /// Leaves full screen by hiding both exit controls and restoring the saved sizes and
        /// locations, so it relies on full screen having been entered first.
        /// </summary>
        private void buttonDisplayLayoutLiveSwitchFromFS_Click(object sender, EventArgs e)
        {
            SuspendLayout();
            tabControlWorkMode.SuspendLayout();
            this.buttonDisplayLayoutLive.Visible = false;
            this.buttonDisplayLayoutLiveSwitchFromFS.Visible = false;
            this.DisplayControlFullScreen(false);

            this.WindowState = FormWindowState.Normal;
            displayLive.Size = this.oldDisplayLiveSize;
            tabControlWorkMode.Size = this.oldTabControlModeSize; ;
            displayLive.Location = this.oldDisplayLiveLocation;
            tabControlWorkMode.Location = this.oldTabControlModeLocation;

            tabControlWorkMode.ResumeLayout(false);
            this.ResumeLayout(false);
            displayLive.UpdateOverlayToPrimaryScreen();
            this.fullScreen = false;

            // The PTZ button is enabled only outside instance search, with the single-view layout
            // and a current PTZ channel of 0 or more.
            if (!this.bInstanceSearchMode && this.displayLive.DisplayLayout == DISPLAY_LAYOUT.DISPLAY_LAYOUT_FULL && this.nCurrentPtzChannel >= 0)
                EnablePTZButton(true);
            else
                EnablePTZButton(false);
        }

        private void buttonDisplayLayoutLive_PopupImageClicked(object sender, GraphicControls.Controls.Misc.ImageListPopupEventArgs e)
        {
            // Picking the single-view item leaves full screen and keeps one view, switching to PTZ
            // mode when the active view supports it; any other item changes the grid while staying
            // full screen.
            if (e.SelectedItem == (int)DISPLAY_LAYOUT.DISPLAY_LAYOUT_FULL)
            {
                buttonDisplayLayoutLiveSwitchFromFS_Click(sender, EventArgs.Empty);
                if (this.displayLive.ActiveView != null && this.displayLive.ActiveView.PTZSupport)
                    this.modeChangedBtwLiveAndPTZWithFullScreenBtn(true);
            }
            else
                this.displayLive.DisplayLayout = (DISPLAY_LAYOUT)e.SelectedItem;
        }

        /// <summary>
        /// Runs after the live layout changes: a single view starts PTZ for its channel if
        /// supported, otherwise stops any running PTZ channel, and that view is barred from cameo.
        /// </summary>
        private void displayLive_OnLayoutChangedEventHandler(object Sender, LayoutChangedEventArgs e)
        {
            CSPTZ_CommonMsg ptzMsg = new CSPTZ_CommonMsg();
            ptzMsg.Init();

            if (e.CurLayout == DISPLAY_LAYOUT.DISPLAY_LAYOUT_FULL)
            {
                if (e.PTZSupport)
                {
                    ptzMsg.channel_id = e.Channel;
                    RequestStartPTZ(ptzMsg);
                }
                else if (nCurrentPtzChannel >= 0)
                {
                    ptzMsg.channel_id = nCurrentPtzChannel;
                    RequestStopPTZ(ptzMsg, false);
                }

                this.displayLive.Views[e.Channel].CanInCameo = false;
            }

            // The buttons are synced from the display's current layout, and dragging servers onto
            // the display is allowed only outside the single-view layout.
            SetCheckDivisionButtons(displayLive.DisplayLayout);
            this.outlookTitlebarWorkMode.ConnectionManagement.EnableDragDrop = (e.CurLayout != DISPLAY_LAYOUT.DISPLAY_LAYOUT_FULL);
            this.TransferFrameRateByActivedChannels();
        }

        /// <summary>
        /// Scrolling changes which views are on screen, so the transfer rate is recomputed.
        /// </summary>
        private void displayLive_OnScrollDisplayChangedHandler(object sender, EventArgs e)
        {
            this.TransferFrameRateByActivedChannels();
        }

        // Show check button for DIV button on toolbar and menu
        private void SetCheckDivisionButtons(DISPLAY_LAYOUT layout)
        {
            // For a grid layout all checks are cleared and the matching one set, e.g. layout 9
            // activates button9Live and menuItemDIV9; the single-view layout leaves the current
            // checks as they are.
            if (layout != DISPLAY_LAYOUT.DISPLAY_LAYOUT_FULL)
            {
                this.menuItemDIV4.Checked = false;
                this.menuItemDIV6.Checked = false;
                this.menuItemDIV9.Checked = false;
                this.menuItemDIV10.Checked = false;
                this.menuItemDIV13.Checked = false;
                this.menuItemDIV16.Checked = false;
                this.menuItemDIV25.Checked = false;
                this.menuItemDIV36.Checked = false;
                this.menuItemDIV64.Checked = false;
                this.button4Live.Active = false;
                this.button6Live.Active = false;
                this.button9Live.Active = false;
                this.button10Live.Active = false;
                this.button13Live.Active = false;
                this.button16Live.Active = false;
                this.button25Live.Active = false;
                this.button36Live.Active = false;
                this.button64Live.Active = false;
            }
            switch (layout)
            {
                case DISPLAY_LAYOUT.DISPLAY_LAYOUT_4:
                    this.button4Live.Active = true;
                    this.menuItemDIV4.Checked = true;
                    break;
                case DISPLAY_LAYOUT.DISPLAY_LAYOUT_6:
                    this.button6Live.Active = true;
                    this.menuItemDIV6.Checked = true;
                    break;
                case DISPLAY_LAYOUT.DISPLAY_LAYOUT_9:
                    this.button9Live.Active = true;
                    this.menuItemDIV9.Checked = true;
                    break;
                case DISPLAY_LAYOUT.DISPLAY_LAYOUT_10:
                    this.button10Live.Active = true;
                    this.menuItemDIV10.Checked = true;
                    break;
                case DISPLAY_LAYOUT.DISPLAY_LAYOUT_13:
                    this.button13Live.Active = true;
                    this.menuItemDIV13.Checked = true;
                    break;
                case DISPLAY_LAYOUT.DISPLAY_LAYOUT_16:
                    this.button16Live.Active = true;
                    this.menuItemDIV16.Checked = true;
                    break;
                case DISPLAY_LAYOUT.DISPLAY_LAYOUT_25:
                    this.button25Live.Active = true;
                    this.menuItemDIV25.Checked = true;
                    break;
                case DISPLAY_LAYOUT.DISPLAY_LAYOUT_36:
                    this.button36Live.Active = true;
                    this.menuItemDIV36.Checked = true;
                    break;
                case DISPLAY_LAYOUT.DISPLAY_LAYOUT_64:
                    this.button64Live.Active = true;
                    this.menuItemDIV64.Checked = true;
                    break;
            }
        }

        private void TransferFrameRateByActivedChannels()
        {
            // Converts the layout to how many screens it shows; a layout not listed stays 0, so no
            // grid screens are counted.
            int layout = 0;
            switch (this.displayLive.DisplayLayout)
            {
                case DISPLAY_LAYOUT.DISPLAY_LAYOUT_FULL:
                    layout = 1;
                    break;
                case DISPLAY_LAYOUT.DISPLAY_LAYOUT_4:
                    layout = 4;
                    break;
                case DISPLAY_LAYOUT.DISPLAY_LAYOUT_6:
                    layout = 6;
                    break;
                case DISPLAY_LAYOUT.DISPLAY_LAYOUT_9:
                    layout = 9;
                    break;
                case DISPLAY_LAYOUT.DISPLAY_LAYOUT_10:
                    layout = 10;
                    break;
                case DISPLAY_LAYOUT.DISPLAY_LAYOUT_13:
                    layout = 13;
                    break;
                case DISPLAY_LAYOUT.DISPLAY_LAYOUT_16:
                    layout = 16;
                    break;
                case DISPLAY_LAYOUT.DISPLAY_LAYOUT_25:
                    layout = 25;
                    break;
                case DISPLAY_LAYOUT.DISPLAY_LAYOUT_36:
                    layout = 36;
                    break;
                case DISPLAY_LAYOUT.DISPLAY_LAYOUT_64:
                    layout = 64;
                    break;
            }
            
            // Sent only in live mode with at least one connected server; each connected server
            // gets one entry, in the order of the cloned server nodes.
            if (outlookTitlebarWorkMode.ConnectionManagement.ConnectedServerCount > 0 && 
                this.workMode == WORK_MODE.WORK_MODE_LIVE)
            {
                CSI3TransferRateParams _wndDivTransferParams = new CSI3TransferRateParams();
                _wndDivTransferParams.Init(this.outlookTitlebarWorkMode.ConnectionManagement.ConnectedServerCount);

                int iServer = 0;
                View_Descriptor[] views = this.displayLive.Views;

                #region Get connected servers and create _wndDivTransferParams list
                foreach (ServerTreeNode tn in this.outlookTitlebarWorkMode.ConnectionManagement.ConnectedServersClone().Nodes)
                {
                    StringUtils.CopyStringToSbyteArray(tn.ServerIp, _wndDivTransferParams.pICTRParams[iServer].server_name);

                    #region Fake Archive Servers
                    // In full screen only the full-screen view counts, and only if it belongs to
                    // this server, is live and has a known resolution.
                    if (this.displayLive.FullScreen)
                    {
                        if (string.Compare(this.displayLive.FullScreenView.ChannelAttr.Server, tn.ServerIp) == 0 &&
                            this.displayLive.FullScreenView.WorkMode == WORK_MODE.WORK_MODE_LIVE &&
                            this.displayLive.FullScreenView.ViewResolution != VIDEO_DATA_RESOLUTION.VIDEO_DATA_RESOLUTION_NA)
                        {
                            _wndDivTransferParams.pICTRParams[iServer].nSelectedChannelsMask |= (((long)1) << views[this.displayLive.FullScreenViewIndex].ChannelAttr.Index);
                            _wndDivTransferParams.nTotalSelectedChannelCount++;
                            _wndDivTransferParams.pICTRParams[iServer].nSelectedChannelsCount += 1;
                            _wndDivTransferParams.pICTRParams[iServer].checkIdOfIP = false;
                        }
                    }
                    else
                    {
                        Screen_Descriptor[] screens = this.displayLive.Screens;
                        // Otherwise the first layout screens are checked; each live view of this
                        // server with a known resolution sets bit ChannelAttr.Index in the 64-bit
                        // mask, e.g. channels 0 and 2 give mask 5 and a count of 2; a channel
                        // shown on two screens leaves the mask unchanged but is counted twice.
                        for (int id = 0; id < layout; ++id)
                        {
                            View_Descriptor _vd = views[screens[id].ViewNumber];
                            if (string.Compare(_vd.ChannelAttr.Server, tn.ServerIp) == 0 &&
                                _vd.WorkMode == WORK_MODE.WORK_MODE_LIVE &&
                                _vd.ViewResolution != VIDEO_DATA_RESOLUTION.VIDEO_DATA_RESOLUTION_NA)
                            {
                                _wndDivTransferParams.pICTRParams[iServer].nSelectedChannelsMask |= (((long)1) << _vd.ChannelAttr.Index);
                                _wndDivTransferParams.nTotalSelectedChannelCount++;
                                _wndDivTransferParams.pICTRParams[iServer].nSelectedChannelsCount += 1;
                                _wndDivTransferParams.pICTRParams[iServer].checkIdOfIP = false;
                            }
                        }
                    }
                    #endregion Fake Archive Servers
                    // Advances to the next entry once per server node, whether or not any channel
                    // matched.
                    iServer++;
                }
                #endregion

                // Notify tranfer frame rate
                I3Wrapper.ParameterFromCSharp(CS_MSG.CS_MSG_DVR_TRANSFER_RATE, _wndDivTransferParams, _nData);
            }
        }
        #endregion
	}
}
