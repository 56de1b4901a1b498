/*
 * Switches the main form between work modes, closes the remote client, and manages launching an
 * external PAC program. The WorkMode setter saves the outgoing search mode's settings per server
 * and destroys the overlays of the displays being left. It then configures tabs, menus, buttons
 * and native-side state for the new mode, with workModeOld steering which cleanup runs. Closing
 * asks for confirmation, stops open searches, saves channel positions, disconnects all servers and
 * passes the startup time zone back to User32. The PAC methods read a registry-configured data
 * directory to decide whether the PAC buttons and search tab are shown, which parameter starts the
 * program, and whether a running instance is reused.
 */
using System;
using System.IO;
using System.Diagnostics;
using Microsoft.Win32;
using System.Collections;
using System.Windows.Forms;
using GraphicControls;
using GraphicControls.Win32;
using GraphicControls.Controls;
using GraphicControls.Controls.Buttons;
using GraphicControls.Controls.Misc;
using GraphicControls.Controls.PELBETRO_Specific;
using GraphicControls.Controls.PELBETRO_Specific.Main_Form;
using GraphicControls.Controls.PELBETRO_Specific.Video_Display;
using GraphicControls.Controls.PELBETRO_Specific.PTZ;
using GraphicControls.Controls.PELBETRO_Specific.Search;
using GraphicControls.Controls.PELBETRO_Specific.Connection_Management;
using GraphicControls.Controls.PELBETRO_Specific.User_Management;
using GraphicControls.Controls.PELBETRO_Specific.Search.Smart_Search;
using GraphicControls.Controls.PELBETRO_Specific.Globalization_Interface;
using CSEnvironment;
using CPPWrapper;

namespace ClientInterface
{
	public partial class MainForm : GraphicControls.Controls.PELBETRO_Specific.Main_Form.MainForm, GraphicControls.Controls.PELBETRO_Specific.Globalization_Interface.GlobalizationInterface
	{

        #region PROPERTIES
        /// <summary>
        /// The setter runs the whole transition. The connection tree always receives the requested
        /// mode first, even when offline search or an unchanged value makes the setter return
        /// early. workModeOld keeps the previous mode so each case can destroy only the overlays of
        /// the display being left.
        /// </summary>
        public override WORK_MODE WorkMode
		{
			get { return workMode; }

			set
			{
                outlookTitlebarWorkMode.ConnectionManagement.wMode = value;

				// In offline search the request goes to ChangeToSearchOffline, and workMode,
				// workModeOld and workModeExpected are not touched here.
				if (usingSearchOffline)
				{
					ChangeToSearchOffline(value);
					return;
				}
				// Requesting the current mode again changes nothing beyond the connection tree
				// update above.
				if (workMode == value)
					return;

                MainForm.SearchModeSettings searchModeSettings;
                // save old setting
				if (this.workMode == WORK_MODE.SEARCH_MODE)
				{
                    if (smartSearch.IsSearching == true)
                    {
                        this.smartSearch.Stop = true;
                        this.smartSearch_SmartSearchChanged(this, new SmartSearchChangedEventArgs(SMART_SEARCH_CHANGE_ACTION.SMART_SEARCH_STOP));
                        frmSmartSearch.Visible = false;
                        this.displaySearch.SmartSearchEnabled = false;
                        this.displaySearch.IsObjectSearch = false;
                    }
                    if (SearchSource == SEARCH_SOURCE.NVR)
                    {
                        // The source goes back to DEFAULT only while the backup indicator is
                        // hidden; with it visible the NVR source is kept.
                        if (backupIndicate.Visible == false)
                        {
                            RequestChangeSearchSource(SEARCH_SOURCE.DEFAULT);
                        }
                    }
                    else
                    {
                        // Only a server that already has an entry is updated. Its time zone is
                        // copied from the old entry because no control holds it; every other field
                        // is read from the current search controls.
                        if (this.serverSearchModeSettings.ContainsKey(activeServer) == true)
                        {
                            searchModeSettings = new SearchModeSettings(displaySearch.DisplayLayout,
                                                                        displaySearch.Views,
                                                                        displaySearch.Screens,
                                                                        calendar.Value,
                                                                        ((SearchModeSettings)serverSearchModeSettings[activeServer]).timeZone,
                                                                        checkBoxIndividualSearch.Checked,
                                                                        buttonToggleRealTimePlayback.Active,
                                                                        timeSearch.PlaybackTrackerGlobalPosition,
                                                                        timeSearch.GetPlaybackTrackerIndividualAllPositions(),
                                                                        timeSearch.SelectedChannelsMask,
                                                                        buttonToggleKeyFramesOnly.Active,
                                                                        trackBarSearchDelay.Value,
                                                                        trackBarSearchSkip.Value);
                            serverSearchModeSettings[activeServer] = searchModeSettings;
                        }
                    }
                }
				// A pending must-restart message box from setup is closed so it does not stay open
				// over the new mode.
				if (workMode == WORK_MODE.SETUP_MODE)
				{
					systemSetup.CloseSystemMustRestartMessageBox();
				}
				// update workmode and workmode display
				workModeOld = workMode;
				workMode = value;
                // For every target mode except search, the layout-search enabled handler is rerun
                // and the backup menu item follows the dump button's enabled state.
                if (value != WORK_MODE.SEARCH_MODE)
                {
                    this.buttonLayoutSearch_EnabledChanged(null, EventArgs.Empty);
                    menuItemBackup.Enabled = buttonDumpForm.Enabled;
                }
                
				switch (workMode)
				{
					case WORK_MODE.LIVE_MODE :
						// live mode initialize
						if (this.workModeOld == WORK_MODE.NO_MODE)
						{
							buttonSearchMode.Active = false;
							buttonSetupMode.Active = false;
							buttonLiveMode.Active = true;
						}
						
						tabControlWorkMode.SelectedTab = tabPageLive;
						panel_Top_Center.Visible = true;
						menuItemDIV.Enabled = true;
						button13Live.Enabled =true;
						button16Live.Enabled =true;
						button25Live.Enabled =true;
						button36Live.Enabled =true;
						button64Live.Enabled =true;
						this.buttonRotation.Enabled = true;
						this.displayLive.Refresh();//The div no correct when we change from model setup.
						// Coming from search, only the search overlay is destroyed. Coming from
						// setup, nothing is destroyed here. From any other mode, such as NO_MODE
						// or CONNECTIONS_MODE, the search overlay and every setup display overlay
						// are destroyed.
						switch (this.workModeOld)
						{
							case WORK_MODE.SEARCH_MODE :
								displaySearch.OverlayDestroy();
								break;
							case WORK_MODE.SETUP_MODE :
								break;
							default :
                                displaySearch.OverlayDestroy();
								motionSetup.Display.OverlayDestroy();
								videoSetup.Display.OverlayDestroy();
								textOverlaySetup.Display.OverlayDestroy();
                                intelliGuard.Display.OverlayDestroy();
                                rulerSetup.Display.OverlayDestroy();
                                intelliZoneSetup.Display.OverlayDestroy();
                                ipCameraSetup.Display.OverlayDestroy();
                                mineNiaSetup.Display.OverlayDestroy();
                                visionCountSetup.Display.OverlayDestroy();
                                break;
						}
						displayLive.OverlayRestore();
						this.displayLive.GenerateOnChannelDroppedEvent();
						this.displayLive.GenerateOnChannelModeChangedForAllChannelsInMode(WORK_MODE.SEARCH_MODE);
						// Drag and drop from the connection tree is turned off while live uses the
						// PIP 1+5 layout and turned on for every other layout.
						this.outlookTitlebarWorkMode.ConnectionManagement.EnableDragDrop = this.displayLive.DisplayLayout != DISPLAY_LAYOUT.PIP_1_PLUS_5;
						this.storageUsage_OnRequestStorageUsageEventHandler(this.storageUsage, null);
						this.outlookTitlebarWorkMode.ConnectionManagement.EnableToolButton(true);

                        this.outlookTitlebarWorkMode.ConnectionManagement.SetConnectionButtonForCurrentSelectedNode();
                        SetStatusForButtonLiveMode();
                        
                        this.menuItemMsg.Text = strRemoteLiveMode;
						this.menuItemLiveMode.Checked = true;
						this.menuItemViewSearchMode.Checked = false;
						this.menuItemSetup.Checked = false;

						if (this.displayLive.NumberEnabledViews > 0)
						{
							this.menuItemDisableAll.Enabled = true;
                            menuItemResetDigital.Enabled = true;
						}
						else
						{
							this.menuItemDisableAll.Enabled = false;
                            menuItemResetDigital.Enabled = false;
						}
                        this.ApplySetupSettings();
						SetCheckDivisionButtons(this.displayLive.DisplayLayout);
						// Returning from search with PIP 1+5 in full screen, the screen number is
						// saved in num first. SwitchFullScreen is then called twice, and the
						// second call uses num rather than re-reading FullScreenView, which may
						// have changed after the first call.
						if (this.displayLive.DisplayLayout == DISPLAY_LAYOUT.PIP_1_PLUS_5 && workModeOld == WORK_MODE.SEARCH_MODE && this.displayLive.FullScreen == true)
						{
							int num = this.displayLive.FullScreenView.ScreenNumber;
							this.displayLive.SwitchFullScreen(this.displayLive.FullScreenView.ScreenNumber);
							this.displayLive.SwitchFullScreen(num);
						}
						outlookTitlebarWorkMode.ConnectionManagement.RefreshTreeControl();

						// The native side is told which live channel supplies audio. A full-screen
						// view sends its index and server, but sends -1 when that view is in
						// search mode. With no full-screen view, -1 is sent with the active
						// server.
						CSCurrentLiveAudioChannel currentAudioChannel = new CSCurrentLiveAudioChannel();
						currentAudioChannel.Init();
						if (displayLive.FullScreenView != null)
						{
							if ( displayLive.FullScreenView.WorkMode == WORK_MODE.SEARCH_MODE)
								currentAudioChannel.nChannelID = -1;
							else
                                currentAudioChannel.nChannelID = displayLive.FullScreenViewIndex;
                            
							StringUtils.CopyStringToSbyteArray(this.displayLive.FullScreenView.ChannelAttr.Server, currentAudioChannel.server_name);
						}
						else
						{
							currentAudioChannel.nChannelID = -1;
							StringUtils.CopyStringToSbyteArray(this.ActiveServer, currentAudioChannel.server_name);
						}
						I3Wrapper.ParameterFromCSharp(CS_MSG.CS_MSG_SET_LIVE_MODE_CURRENT_AUDIO_CHANNEL, currentAudioChannel);

                        // Entering live mode asks the PTZ panel to stop any pattern recording.
                        outlookTitlebarWorkMode.PTZControlPanel.RequestStopRecordPattern();
  
						break;

					case WORK_MODE.SEARCH_MODE :
						this.tabControlWorkMode.SelectedTab = this.tabPageSearch;
						this.panel_Top_Center.Visible = true;
                        buttonRotation.Enabled = false;                    
                        this.displaySearch.Refresh();
						// Same pattern as live: coming from live only its overlay goes. From setup
						// nothing is destroyed. Otherwise the live overlay and all setup display
						// overlays are destroyed.
						switch (this.workModeOld)
						{
							case WORK_MODE.LIVE_MODE :
								this.displayLive.OverlayDestroy();
								break;
							case WORK_MODE.SETUP_MODE :
								break;
							default :
								displayLive.OverlayDestroy();
								motionSetup.Display.OverlayDestroy();
								videoSetup.Display.OverlayDestroy();
								textOverlaySetup.Display.OverlayDestroy();
                                intelliGuard.Display.OverlayDestroy();
                                rulerSetup.Display.OverlayDestroy();
                                intelliZoneSetup.Display.OverlayDestroy();
                                ipCameraSetup.Display.OverlayDestroy();
                                mineNiaSetup.Display.OverlayDestroy();
                                visionCountSetup.Display.OverlayDestroy();
                                break;
						}
						this.displaySearch.ImageProcessingClean();
						this.displaySearch.OverlayRestore();
                        OnActivePTZPanelHandler(this, false);
                        // A smart search state left from before is reset to none before
                        // ChageToSmartSearch(true) is called.
                        if (smartSearch.CurrentSmartSearchState != SMART_SEARCH_STATE.SMART_SEARCH_NONE)
                        {
                            this.smartSearch.SetSmartSearchState(SMART_SEARCH_STATE.SMART_SEARCH_NONE);
                            this.ChageToSmartSearch(true);
                        }
                        SetSearchState(SEARCH_STATE.STOP);
                        // The delay falls back to 6 when the active server's saved entry is null
                        // or its delay is 0 or less. For example, a saved delay of 3 restores 3,
                        // and a saved delay of 0 gives 6.
                        MainForm.SearchModeSettings savedSettings = (MainForm.SearchModeSettings)serverSearchModeSettings[ActiveServer];
                        if (savedSettings != null && savedSettings.delay > 0)
                            trackBarSearchDelay.Value = savedSettings.delay;
                        else
                            trackBarSearchDelay.Value = 6;
                        // The lite version forces a layout from the channel count: 8 channels
                        // gives DIV_9, and 16 or more gives DIV_16.
                        if (isLiteVersion)
                        {
                            if (m_nMaxChannelSupport < 16)
                                displaySearch.DisplayLayout = DISPLAY_LAYOUT.DIV_9;
                            else
                                displaySearch.DisplayLayout = DISPLAY_LAYOUT.DIV_16;
                        }
                        // Skip and individual search are reset on every entry, before
                        // ReloadSearchModeSetting and UpdateScreenAndView run for the active
                        // server.
                        trackBarSearchSkip.Value = 0;
                        checkBoxIndividualSearch.Checked = false;
                        outlookTitlebarWorkMode.ConnectionManagement.EnableDragDrop = true;
                        this.ReloadSearchModeSetting();
                        UpdateScreenAndView(activeServer);
                        // The recorded-data history is not requested again while a CALVIZA, KSearch
                        // or EMS search has a queued history and still has to check the search
                        // mode, so that pending result is not replaced.
                        bool shouldRequestHistory = true;
                        if (csCALVIZA_HistoryInQueue != null && bCALVIZA_Searching == true && bCALVIZA_NeedCheckSearchMode == true)
                            shouldRequestHistory = false;
                        if (csKSearch_HistoryInQueue != null && bKSearch_Searching == true && bKSearch_NeedCheckSearchMode == true)
                            shouldRequestHistory = false;
                        if (csEMS_HistoryInQueue != null && bEMS_Searching == true && bEMS_NeedCheckSearchMode == true)
                            shouldRequestHistory = false;
                        
                        if (shouldRequestHistory == true)
							this.calendar_OnDateChangedHandler(this, null);

						// Channel permissions are applied for search before the dropped-channel
						// event and the time bar reset.
						SetChannelPermissionForMode(WORK_MODE.SEARCH_MODE);
						this.displaySearch.GenerateOnChannelDroppedEvent();
						this.timeSearch.ResetDefaultState();
						this.displaySearch.Resize_Action = Display.SEARCH_RESIZE_ACTION.INITIAL_TIME_BAR;
						this.outlookTitlebarWorkMode.ConnectionManagement.EnableToolButton(false);
						// The status text differs between the default search source and any other
						// source.
						if (searchSource == SEARCH_SOURCE.DEFAULT)
						{
							this.menuItemMsg.Text = strRemoteSearchDefaultMode;
						}
						else
						{
							this.menuItemMsg.Text = strRemoteSearchSourceMode;
						}
						// The view-disable handler receives true only when the search display has
						// no enabled view.
						if (displaySearch.NumberEnabledViews == 0)
						{
							displaySearch_OnDisableDisplayView(this, true);
						}
						else
						{
							displaySearch_OnDisableDisplayView(this, false);
						}
						this.menuItemLiveMode.Checked = false;
						this.menuItemViewSearchMode.Checked = true;
						this.menuItemSetup.Checked = false;

						if (this.displaySearch.NumberEnabledViews > 0)
						{
							this.menuItemDisableAll.Enabled = true;
                            menuItemResetDigital.Enabled = true;
						}
						else
						{
							this.menuItemDisableAll.Enabled = false;
                            menuItemResetDigital.Enabled = false;
						}
						SetCheckDivisionButtons(this.displaySearch.DisplayLayout);
						outlookTitlebarWorkMode.ConnectionManagement.RefreshTreeControl();
                        // Bookmarks are requested again on every entry into search mode.
                        RequestAllBookmarks();
						break;
						
					case WORK_MODE.SETUP_MODE :
						this.tabControlWorkMode.SelectedTab = this.tabPageSetup;
						this.panel_Top_Center.Visible = false;
						this.menuItemDIV.Enabled = false;

						// Setup destroys only the overlay of the live or search display it came
						// from. From any other mode it destroys both, and the setup displays' own
						// overlays are left as they are.
						switch (this.workModeOld)
						{
							case WORK_MODE.LIVE_MODE :
								this.displayLive.OverlayDestroy();
								break;
							case WORK_MODE.SEARCH_MODE :
								this.displaySearch.OverlayDestroy();
								break;
							default :
								this.displayLive.OverlayDestroy();
								this.displaySearch.OverlayDestroy();
								break;
						}
						// The selection-changed handler is called directly so the setup tab
						// already selected is initialised as if it had just been chosen.
						this.tabControlSetup_SelectionChanged(this.tabControlSetup, EventArgs.Empty);
                        this.ipCameraSetup_RequestChannel();
						this.outlookTitlebarWorkMode.ConnectionManagement.EnableToolButton(false);
						SetChannelPermissionForMode(WORK_MODE.SETUP_MODE);
						this.menuItemMsg.Text = strRemoteSetupMode;
						this.menuItemLiveMode.Checked = false;
						this.menuItemViewSearchMode.Checked = false;
						this.menuItemSetup.Checked = true;
						this.userManagement.RequestUpdateEditerButtonState();
						break;

					// Connections mode destroys every overlay, the same as NO_MODE and any
					// unlisted value.
					case WORK_MODE.CONNECTIONS_MODE :
						this.tabControlWorkMode.SelectedTab = this.tabPageConnections;
						this.panel_Top_Center.Visible = false;
						this.menuItemDIV.Enabled = false;
						displayLive.OverlayDestroy();
						displaySearch.OverlayDestroy();
						videoSetup.Display.OverlayDestroy();
						motionSetup.Display.OverlayDestroy();
						textOverlaySetup.Display.OverlayDestroy();
						rulerSetup.Display.OverlayDestroy();
                        intelliGuard.Display.OverlayDestroy();
                        intelliZoneSetup.Display.OverlayDestroy();
                        ipCameraSetup.Display.OverlayDestroy();
                        mineNiaSetup.Display.OverlayDestroy();
                        visionCountSetup.Display.OverlayDestroy();
                        break;

					// BACKUP and EXIT only update workMode and workModeOld and change no UI.
					case WORK_MODE.BACKUP :
					case WORK_MODE.EXIT :
						break;

					case WORK_MODE.NO_MODE :
					default :
						displayLive.OverlayDestroy();
						displaySearch.OverlayDestroy();
						videoSetup.Display.OverlayDestroy();
						motionSetup.Display.OverlayDestroy();
						textOverlaySetup.Display.OverlayDestroy();
						rulerSetup.Display.OverlayDestroy();
                        intelliGuard.Display.OverlayDestroy();
                        intelliZoneSetup.Display.OverlayDestroy();
                        ipCameraSetup.Display.OverlayDestroy();
                        mineNiaSetup.Display.OverlayDestroy();
                        visionCountSetup.Display.OverlayDestroy();
                        break;
				}
				// While the dump form is opening, user input and division controls are left
				// unchanged.
				if (!isOpeningDumpForm)
				{
					EnableUserInput();
					if(workMode == WORK_MODE.SEARCH_MODE)
					{
						// Search enables divisions according to m_nMaxChannelSupport, while live
						// enables all of them.
						SetEnableDivisionButtons(m_nMaxChannelSupport);
					}
					else if(workMode == WORK_MODE.LIVE_MODE)
					{
						menuItemDIV4.Enabled =true;
						menuItemDIV6.Enabled =true;
						menuItemDIV9.Enabled =true;
						menuItemDIV10.Enabled =true;
						menuItemDIV13.Enabled =true;
						menuItemDIV16.Enabled =true;
						menuItemDIV25.Enabled =true;
						menuItemDIV36.Enabled =true;
						menuItemDIV64.Enabled =true;
						button4Live.Enabled =true;
						button6Live.Enabled =true;
						button9Live.Enabled =true;
						button10Live.Enabled =true;
						button13Live.Enabled =true;
						button16Live.Enabled =true;
						button25Live.Enabled =true;
						button36Live.Enabled =true;
						button64Live.Enabled =true;
					}
				}
				// workModeExpected records the mode just applied. It is not updated on the
				// offline-search or unchanged-value early returns.
				this.workModeExpected = workMode;
			}//end 	set
		}//end WorkMode


        #endregion

        #region HANDLER


        #region HANDLER FOR connection management

        private void buttonConnectionManagement_Click(object sender, System.EventArgs e)
		{
		}
        #endregion

        #region close remote
        /// <summary>
        /// Closes open search windows and a running search, asks for confirmation, then saves
        /// positions, disconnects and cleans up. Cancelling either prompt leaves the form running
        /// with isExitRemote unset.
        /// </summary>
        private void buttonClose_Click(object sender, System.EventArgs e)
		{
            // An auto-login message box with a non-empty title is unloaded first, looked up
            // through ExtApplication by that title.
            if (LoginMessageBox != null && LoginMessageBox.MsgTitle.Length > 0)
            {
                ExtApplication appAutoLogin = new ExtApplication(null, null, LoginMessageBox.MsgTitle, DIALOG_TYPE.DIALOG_OK);
                appAutoLogin.UnloadApplication();
            }

            // Index search, smart search and bookmarks are closed, and a running search is
            // stopped, before the exit prompt. They stay closed even if the user then cancels.
            if (frmIndexSearch.Visible == true)
            {
                buttonCSMSearch_Click(this, EventArgs.Empty);
            }
            if (frmSmartSearch.Visible == true)
            {
                buttonSmartSearch_Click(this, EventArgs.Empty);
            }
            if (bookMarkForm.Visible == true)
            {
                bookMarkForm.Visible = false;
            }
            if (this.searchState != SEARCH_STATE.STOP)
            {
                this.buttonSearchStop_Click(this, EventArgs.Empty);
            }

            // Cancel is the default button, and any answer other than OK aborts the exit.
            if (MessageBox.Show(this, strExitRemoteMsg, strExitRemoteTitle,
                                MessageBoxButtons.OKCancel, MessageBoxIcon.Question,
                                MessageBoxDefaultButton.Button2) != DialogResult.OK)
            {
                return;
            }

            // The active server's sub-windows are destroyed before the dump-session prompt, so
            // cancelling that prompt does not bring them back.
            if (activeServer != string.Empty)
            {
                DestroyAllSubWindow(activeServer);
            }

            // if playing a dump within remote then confirm before exiting
            if (dumpForm.HasRunningSession("") == true)
            {
                if (MessageBox.Show(this, strWarningBackupExitMsg, strExitRemoteTitle,
                                    MessageBoxButtons.OKCancel, MessageBoxIcon.Question,
                                    MessageBoxDefaultButton.Button2) != DialogResult.OK)
                {
                    return;
                }
            }
            // isExitRemote is set only after both confirmations have passed.
            this.isExitRemote = true;

            // Channel positions are recorded for each connected server and saved before the
            // servers are disconnected.
            foreach (ServerTreeNode stn in outlookTitlebarWorkMode.ConnectionManagement.ConnectedServersClone().Nodes)
            {
                UpdateChannelPosition(stn.ServerIp);
            }
            SaveLastChannelPositionSetting();

            this.outlookTitlebarWorkMode.ConnectionManagement.DisconnectAllServer();
            closePACDM();
            // If no server is still connected after DisconnectAllServer, the native callbacks are
            // killed at once. Otherwise only isReadyToClose is set.
            if (this.outlookTitlebarWorkMode.ConnectionManagement.ConnectedServerCount == 0)
            {
                I3Wrapper.KillCallbackFunctions();
            }
            else
                this.isReadyToClose = true;

            // The time zone held in remoteTimeZoneWhenStartUp is passed to
            // SetTimeZoneInformation_Privilege as the last step.
            User32.SetTimeZoneInformation_Privilege(ref remoteTimeZoneWhenStartUp);
		}
        #endregion

        #region PAC

        /// <summary>
        /// Returns true only when the REGISTRY_PAC key under HKLM exists, its data directory value
        /// is non-empty, and that directory and PAC_REMOTE_PROGRAM_NAME inside it both exist.
        /// strRemotePacDir is set as a side effect, with a trailing backslash added, so a value of
        /// D:\Data becomes D:\Data\.
        /// </summary>
        bool CheckRemotePACFiles()
        {
            RegistryKey LocalMachine = Registry.LocalMachine;
            RegistryKey rkLocalPAC = LocalMachine.OpenSubKey(REGISTRY_PAC, false);
            if(rkLocalPAC == null)
            {
                if(LocalMachine != null)
                    LocalMachine.Close();
                return false;
            }
            else
            {
                this.strRemotePacDir = (string)rkLocalPAC.GetValue(REGISTRY_REMOTE_PAC_DATADIR);
                rkLocalPAC.Close();
                LocalMachine.Close();
            }

            if(strRemotePacDir == null || strRemotePacDir.Length == 0)
                return false;

            if (!strRemotePacDir.EndsWith("\\"))
                strRemotePacDir += "\\";

            string strPACPath = strRemotePacDir + PAC_REMOTE_PROGRAM_NAME;

            // Any exception from the file system checks is treated the same as a missing file.
            try
            {
                if(!Directory.Exists(strRemotePacDir))
                    return false;
                if(!File.Exists(strPACPath))
                    return false;
            }
            catch(Exception)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns false when the PAC files are missing, or when the active server's PACID folder
        /// lacks ReportingDb.mdb. If the active server is not among the connected nodes, it returns
        /// true.
        /// </summary>
        bool CheckPACDBDownload()
        {
            if (!CheckRemotePACFiles())
                return false;
            string sAddress;
            foreach (ServerTreeNode stn in outlookTitlebarWorkMode.ConnectionManagement.ConnectedServersClone().Nodes)
            {
                sAddress = stn.ServerIp;
                if (String.Compare(activeServer, sAddress) == 0)
                {
                    RegistryKey LocalMachine = Microsoft.Win32.Registry.LocalMachine;
                    RegistryKey rkLocalPAC = LocalMachine.OpenSubKey(REGISTRY_PAC, false);
                    if (rkLocalPAC == null)
                    {
                        if (LocalMachine != null)
                            LocalMachine.Close();
                        return false;
                    }
                    else
                    {
                        // The path is built from the raw registry value rather than
                        // strRemotePacDir. A value of D:\Data with PACID P gives
                        // D:\Data\P\ReportingDb.mdb.
                        string strRemotePacDBDir = (string)rkLocalPAC.GetValue(REGISTRY_REMOTE_PAC_DATADIR) + "\\" + stn.PACID + "\\ReportingDb.mdb";
                        rkLocalPAC.Close();
                        LocalMachine.Close();

                        if (!File.Exists(strRemotePacDBDir))
                            return false;
                        break;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// For the active server, returns the first of POS, CA, ATM and IOPC whose folder exists
        /// under its PACID folder; IOPC is tried only outside the lite version. If none exists or
        /// the server is not connected, the result is PAC_POS_PARAMETER.
        /// </summary>
        string SetPACParameter()
        {
            string sParam = string.Empty;
            string sAddress;
            string strMode = PAC_POS_PARAMETER;
            foreach (ServerTreeNode stn in outlookTitlebarWorkMode.ConnectionManagement.ConnectedServersClone().Nodes)
            {
                sAddress = stn.ServerIp;
                sParam = strRemotePacDir + "\\" + stn.PACID + "\\";
                if (String.Compare(activeServer, sAddress) == 0)
                {
                    if (Directory.Exists(sParam + PAC_POS_PARAMETER))
                    {
                        strMode = PAC_POS_PARAMETER;
                        break;
                    }
                    if (Directory.Exists(sParam + PAC_CA_PARAMETER))
                    {
                        strMode = PAC_CA_PARAMETER;
                        break;
                    }
                    if (Directory.Exists(sParam + PAC_ATM_PARAMETER))
                    {
                        strMode = PAC_ATM_PARAMETER;
                        break;
                    }
                    if (isLiteVersion == false)
                    {
                        if (Directory.Exists(sParam + PAC_IOPC_PARAMETER))
                        {
                            strMode = PAC_IOPC_PARAMETER;
                            break;
                        }
                    }
                }
            }
            return strMode;
        }

        /// <summary>
        /// Keeps arrayPACServer as the list of server names reporting PAC, adding each at most once
        /// and removing it when PAC is gone. Without local PAC files the list is cleared and the
        /// method returns before refreshing button visibility or updating the tree's PACID.
        /// </summary>
        void CheckPACServerList(string sServerName, bool bHasPacOnServer, string pacID)
        {
            if (!CheckRemotePACFiles())
            {
                if (arrayPACServer != null)
                    arrayPACServer.Clear();
                return;
            }
            bool bExist = false;
            if (arrayPACServer == null)
                arrayPACServer = new ArrayList();

            if (arrayPACServer.Contains(sServerName))
                bExist = true;

            if (bHasPacOnServer == true && bExist == false)
            {
                arrayPACServer.Add(sServerName);
            }
            else if (bHasPacOnServer == false)
            {
                if (bExist == true)
                    arrayPACServer.Remove(sServerName);
            }
            CheckPACButtonVisibleProperty();
            outlookTitlebarWorkMode.ConnectionManagement.UpdatePACID(sServerName, pacID);
        }
        
        /// <summary>
        /// PAC controls are shown only when there is an active server, the mode is not NO_MODE and
        /// the active server is in arrayPACServer. In every other case all five buttons and the PAC
        /// tab are hidden.
        /// </summary>
        void CheckPACButtonVisibleProperty()
        {
            bool bVisible = false;
            if (this.activeServer.Length == 0 || this.workMode == WORK_MODE.NO_MODE || arrayPACServer == null || arrayPACServer.Count == 0)
            {
                bVisible = false;
            }
            else if (arrayPACServer.Contains(activeServer))
            {
                bVisible = true;
            }
            
            buttonPACDM.Visible = bVisible;
            buttonPOSDB.Visible = bVisible;
            buttonCardAccessDB.Visible = bVisible;
            buttonObjectCountDB.Visible = bVisible;
            buttonATMDB.Visible = bVisible;

            // The PAC tab is added or removed only when its presence differs, so repeated calls
            // never add it twice.
            if (bVisible)
            {
                if (tabControlAdvanceSearch.Contains(tabPagePAC) == false)
                {
                    tabControlAdvanceSearch.TabPages.Add(tabPagePAC);
                }
            }
            else
            {
                if (tabControlAdvanceSearch.Contains(tabPagePAC) == true)
                    tabControlAdvanceSearch.TabPages.Remove(tabPagePAC);
            }
        }

        /// <summary>
        /// Needs the local PAC files and the active server's report database, and shows a message
        /// when the database is missing. It then either starts PAC or reuses a running instance.
        /// </summary>
        private void buttonPACDM_Click(object sender, EventArgs e)
        {
            if (!CheckRemotePACFiles())
                return;
            if (!CheckPACDBDownload())
            {
                MessageBox.Show(strPACDBDownloadMsg, strPACDBDownloadTitle);
                return;
            }
            // When no process named PAC exists and the directory is known, PAC is started from
            // strRemotePacDir with the parameter from SetPACParameter, and start failures are
            // ignored.
            Process myProcess = new Process();
            Process[] processPAC = Process.GetProcessesByName("PAC");

            if (processPAC.Length == 0 && this.strRemotePacDir.Length > 0)
            {
                myProcess.StartInfo.FileName = this.strRemotePacDir + "PAC";
                myProcess.StartInfo.Arguments = SetPACParameter();
                try
                {
                    myProcess.Start();
                }
                catch
                {
                }
            }
            else
            {
                ExtApplication app = new ExtApplication(null, null, null);
                
                // Each entry of arrPACSearchResult is looked up with FindPACSerchResult, and the
                // loop breaks on the first one found.
                int i = 0;
                for (; i < arrPACSearchResult.GetLength(0); i++)
                {
                    bool bFound = app.FindPACSerchResult(arrPACSearchResult[i]);
                    if (bFound == true)
                        break;
                }
                // i equal to the array length means no result window was found, so the running PAC
                // instance goes to HandleRunningInstance.
                if (i == arrPACSearchResult.GetLength(0))
                    HandleRunningInstance(processPAC[0]);
            }
        }
        #endregion
       
        #endregion
        /// <summary>
        /// For the server's cached hardware channel list, each disabled channel shown in a search
        /// view has its view cleared. Its time-search screen is also marked inactive, and a disable
        /// message is sent to the native side. Nothing happens when no list is cached for the
        /// server.
        /// </summary>
        private void UpdateScreenAndView(string server)
        {
            CSChannelConfigList clsChanelConfigList = (CSChannelConfigList)hashHWChannelConfig[server];
            if(clsChanelConfigList == null)
                return;
            
            View_Descriptor[] vTemp = displaySearch.Views;
            for(int i = 0; i < clsChanelConfigList.channel_config.Length; i++)
            {
                // Name and description are converted for every channel but used only for the
                // disabled ones.
                string sChanName = StringUtils.CopySbyteArrayToString(clsChanelConfigList.channel_config[i].chName);
                string sChanDesc = StringUtils.CopySbyteArrayToString(clsChanelConfigList.channel_config[i].chDesc);
                if (clsChanelConfigList.channel_config[i].chEnable == false)
                {
                    int chIndex = clsChanelConfigList.channel_config[i].chId;
                    int viewIndex = displaySearch.GetViewNumber(server, chIndex);
                    // GetViewNumber gives -1 for a channel not placed in any search view, and such
                    // channels are skipped.
                    if (viewIndex != -1)
                    {
                        displaySearch.SetChannelParams(viewIndex, sChanName,  sChanDesc, VIDEO_DATA_RESOLUTION.NONE, false, false, false, false, false, false, false);
                        timeSearch.SetScreenAttributes(vTemp[viewIndex].ScreenNumber, false, viewIndex, sChanName);
                        CSDisableChannelStruct chInfoDisable = new CSDisableChannelStruct();
                        chInfoDisable.Init();
                        chInfoDisable.channelid = chIndex;
                        StringUtils.CopyStringToSbyteArray(server, chInfoDisable.server);
                        I3Wrapper.ParameterFromCSharp(CS_MSG.CS_MSG_APP_DISABLE_CHANNEL, chInfoDisable);
                    }
                }
            }
        }

        /// <summary>
        /// Read-only access to activeServerOld for other classes in the assembly.
        /// </summary>
        internal string ActiveServerOld
        {
            get
            {
                return activeServerOld;
            }
        }

        #region IMPLEMENT GlobalizationInterface
        /// <summary>
        /// Called from another thread, it runs SetCaptureCardSeries synchronously on the UI thread
        /// through Invoke. If SetCaptureCardSeriesDelegate is null, the call is dropped without
        /// effect.
        /// </summary>
        public void SetCaptureCardSeriesMT(CAPTURE_CARD_SERIES ccs)
        {
            if (this.InvokeRequired == true)
            {
                if (SetCaptureCardSeriesDelegate != null)
                {
                    base.Invoke(SetCaptureCardSeriesDelegate, new Object[] { ccs });
                }
            }
            else
                SetCaptureCardSeries(ccs);
        }
        /// <summary>
        /// Updates only the first arrServerConfigs entry whose serverIP matches activeServer, and
        /// does nothing if none matches. A VisionCount series hides the VisionCount and IP camera
        /// setup tabs, and this method re-shows neither tab for any other series.
        /// </summary>
        public void SetCaptureCardSeries(CAPTURE_CARD_SERIES ccs)
        {
            foreach (ServerInfoSupport iSinfo in arrServerConfigs)
            {
                if (iSinfo.serverIP == activeServer)
                {
                    iSinfo.m_CaptureCardSeries = ccs;
                    if (CAPTURE_CARD_SERIES.CAP_VISIONCOUNT == ccs)
                    {
                        tabControlSetup.HideTabPage(tabPageSetupVisionCount);
                        tabControlSetup.HideTabPage(tabPageSetupIPCamera);
                    }
                    break;
                }
            }
        }

        #endregion
    }
}
