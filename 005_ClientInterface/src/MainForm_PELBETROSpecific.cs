/*
 * Applies the actions carried by ThreadMainFormEventArgs to the client's main form, with one
 * MAIN_FORM_ACTION handled per call of SetMainForm. Connection events add a server, or tear one
 * down, across the connection-management tree, the active-server combo box, the live and search
 * displays and several per-server caches keyed by the server name. Other actions apply server
 * answers: channel configuration filtered by permission bitmasks, time zone and date, search
 * source and search state, queued search histories, and which setup tabs are shown. Many branches
 * do not change state directly but send a request back through I3Wrapper.ParameterFromCSharp.
 * Branches that read e.Value cast it to a fixed type.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using GraphicControls;
using GraphicControls.Controls.Misc;
using GraphicControls.Controls.Buttons;
using GraphicControls.Controls.PELBETRO_Specific.Connection_Management;
using GraphicControls.Controls.TabControls;
using GraphicControls.Controls.PELBETRO_Specific.IP_Camera_Setup;
using GraphicControls.Controls.PELBETRO_Specific.Login_Form;
using GraphicControls.Controls.PELBETRO_Specific.Main_Form;
using GraphicControls.Controls.PELBETRO_Specific.Video_Display;
using GraphicControls.Controls.PELBETRO_Specific.Search;
using GraphicControls.Controls.PELBETRO_Specific.Search.Time_Search;
using GraphicControls.Controls.PELBETRO_Specific.Search.Smart_Search;
using GraphicControls.Controls.PELBETRO_Specific.OutlookTitlebar;
using GraphicControls.Controls.PELBETRO_Specific.Communication_Setup;
using GraphicControls.Controls.PELBETRO_Specific.System_Setup;
using GraphicControls.Controls.PELBETRO_Specific.Motion_Setup;
using CPPWrapper;
using CSEnvironment;
using GraphicControls.Controls.PELBETRO_Specific.Globalization_Interface;
using System.Threading;
using System.Globalization;
using GraphicControls.Controls.PELBETRO_Specific.MineNia_Setup;
using GraphicControls.Controls.PELBETRO_Specific.VisionCount_Setup;
using System.Timers;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using GraphicControls.Controls.PELBETRO_Specific.Hardware_Setup;

namespace ClientInterface
{
    /// <summary>
    /// Summary description for MainForm.
    /// </summary>
    public partial class MainForm : GraphicControls.Controls.PELBETRO_Specific.Main_Form.MainForm, GraphicControls.Controls.PELBETRO_Specific.Globalization_Interface.GlobalizationInterface
    {
        /// <summary>
        /// e.Action chooses the branch. For most connection-related actions, e.Name is the server
        /// name that keys serverSearchModeSettings, the combo items, the tree nodes and the zoom
        /// and config caches. Actions with no case fall to default and do nothing. Controls are
        /// touched directly, so under WinForms rules this call must arrive on the form's own
        /// thread.
        /// </summary>
        protected override void SetMainForm(object sender, ThreadMainFormEventArgs e)
        {
            switch (e.Action)
            {
                // SHOW, HIDE and ACTIVATE map directly onto the form's own Show, Hide and Activate
                // calls.
                case MAIN_FORM_ACTION.SHOW:
                    this.Show();
                    break;
                case MAIN_FORM_ACTION.HIDE:
                    this.Hide();
                    break;
                case MAIN_FORM_ACTION.ACTIVATE:
                    this.Activate();
                    break;
                // Registers a newly connected server. It is added to the tree first, so
                // ConnectedServerCount already includes it when the live-mode button is checked
                // just below.
                case MAIN_FORM_ACTION.CONNECTED:
                    // Add the channels to the connection management bar
                    outlookTitlebarWorkMode.ConnectionManagement.AddServer(e.Name);
                    // Later, bConnected stops UPDATE_ACTIVE_SERVER_FROM_FORM_UI from re-enabling
                    // input. It also decides whether RELOAD_USER_PROFILE enables input before
                    // handling overlays and histories.
                    bConnected = true;
                    if (outlookTitlebarWorkMode.ConnectionManagement.ConnectedServerCount > 0)
                    {
                        EnableButtonLiveMode(true);
                    }

                    // Search settings are built only when the name has none. A reconnect after a
                    // disconnect still gets fresh defaults, because the DISCONNECTED branch
                    // removes the entry.
                    if (!serverSearchModeSettings.ContainsKey(e.Name))
                    {
                        // The channel limit is reset to 64 only together with new settings, which
                        // matches the THUMBNAIL_64 layout chosen as the default.
                        m_nMaxChannelSupport = 64;
                        // The defaults are the 64-thumbnail layout, the default views and screens,
                        // today's date, a new TimeZoneExtended, the default global and per-channel
                        // tracker positions, a zero ulong, the 24-hour time search level and the
                        // startup divider mode. The time zone and the date are overwritten later
                        // by the UPDATE_TIMEZONE_FROM_SERVE and UPDATE_CURRENT_DATE_FROM_SERVER
                        // branches.
                        MainForm.SearchModeSettings tmpSettings =
                            new MainForm.SearchModeSettings(DISPLAY_LAYOUT.THUMBNAIL_64,
                                                            GraphicControls.Controls.PELBETRO_Specific.Video_Display.Display.DefaultViews,
                                                            displaySearch.GetDefaultScreens(),
                                                            DateTime.Today, new TimeZoneExtended(),
                                                            false, false,
                                                            TimeSearch.PlaybackTrackerGlobalPositionDefault,
                                                            TimeSearch.PlaybackTrackerIndividualAllPositionsDefault,
                                                            0ul, false, (int)TIME_SEARCH_LEVELS.hours_24,
                                                            (int)TIME_DIVIDER_MODE.Startup);
                        serverSearchModeSettings.Add(e.Name, tmpSettings);
                    }

                    // The combo box keeps one entry per name, with the name as both text and tag.
                    // If IndexOf already finds the name, nothing is added and the current
                    // selection is left alone.
                    if (comboBoxActiveServer.Items.IndexOf(e.Name) == -1)
                    {
                        comboBoxActiveServer.Items.Add(e.Name, e.Name);
                        comboBoxActiveServer.SelectItemByTag(e.Name);
                    }

                    //Request PTZ channels list for_ PanTiltControlPanel
                    RequestLoadPTZChannelsInforToVctHolderAllCam(e.Name);

                    // With more than one server in the combo box, SetStatusForButtonLiveMode
                    // recomputes the live-mode button state. With exactly one, the
                    // EnableButtonLiveMode call above stands.
                    if (comboBoxActiveServer.Items.Count > 1)
                    {
                        SetStatusForButtonLiveMode();
                    }
                    // A pending history is shown by a non-null queue field. The new server is
                    // marked connected and made the tree's active server before the queue is
                    // processed, so the replay runs against this server.
                    if (csPAC_HistoryInQueue != null)
                    {
                        outlookTitlebarWorkMode.ConnectionManagement.SetConnectedServerBitmap(e.Name);
                        outlookTitlebarWorkMode.ConnectionManagement.ActiveServer = e.Name;
                        ProcessPacSearchHistoryQueue();
                    }
                    // For this history kind only the server is marked here. The queued history
                    // itself is applied later, in the RELOAD_USER_PROFILE branch.
                    if (csCALVIZA_HistoryInQueue != null)
                    {
                        outlookTitlebarWorkMode.ConnectionManagement.SetConnectedServerBitmap(e.Name);
                        outlookTitlebarWorkMode.ConnectionManagement.ActiveServer = e.Name;
                    }

                    break;
                // Tears down one server. Full screen is left first, through the same switch-back
                // click handler the button uses, so the layout is back to normal before views are
                // disabled.
                case MAIN_FORM_ACTION.DISCONNECTED:
                    if (fullScreen == true)
                    {
                        if (this.WorkMode == WORK_MODE.SEARCH)
                        {
                            buttonDisplayLayoutSearchSwitchFromFS_Click(this.buttonDisplayLayoutSearchSwitchFromFS, EventArgs.Empty);
                        }
                        else if (this.WorkMode == WORK_MODE.LIVE)
                        {
                            buttonDisplayLayoutLiveSwitchFromFS_Click(this.buttonDisplayLayoutLiveSwitchFromFS, EventArgs.Empty);
                        }
                    }

                    // A running smart search is stopped in four steps. Stop is set, the stop-form
                    // change is raised through the same handler the smart search control uses, the
                    // smart search form is hidden, and the search display's smart and object
                    // search flags are cleared.
                    if (workMode == CSEnvironment.WORK_MODE.SEARCH && smartSearch.IsSearching)
                    {
                        smartSearch.Stop = true;
                        this.smartSearch_SmartSearchChanged(this, new SmartSearchChangedEventArgs(SMART_SEARCH_CHANGE_ACTION.STOP_SMART_SEARCH_FORM));
                        frmSmartSearch.Visible = false;
                        displaySearch.SmartSearchEnabled = false;
                        displaySearch.IsObjectSearch = false;
                    }

                    // Perform some default action when there is a disconnection;
                    // e.g. Removing the channels from the connection management
                    // bar
                    PreLogoutChecking(e.Name);
                    // Dropping this entry is what makes the next CONNECTED for the same name build
                    // fresh default settings.
                    if (serverSearchModeSettings.ContainsKey(e.Name))
                    {
                        serverSearchModeSettings.Remove(e.Name);
                    }
                    // The three checks that follow only act when the lost server is the active
                    // one. Smart search is switched off, playback is forced to Idle, and the
                    // search source is pulled back to the server.
                    if (activeServer == e.Name && smartSearch.CurrentSmartSearchState != SMART_SEARCH_STATE.OFF)
                    {
                        smartSearch.SetSmartSearchState(SMART_SEARCH_STATE.OFF);
                        ChageToSmartSearch(true);
                    }
                    // Playback goes to Idle before the source check below, because that check only
                    // runs when searchState is Idle.
                    if (activeServer == e.Name && searchState != SEARCH_STATE.Idle)
                    {
                        SetSearchState(SEARCH_STATE.Idle);
                    }
                    // When the active server is lost while searching from a non-server source, the
                    // client asks to return to server source.
                    if (activeServer == e.Name && SearchSource != SEARCH_SOURCE.SERVER && searchState == SEARCH_STATE.Idle)
                    {
                        //if search mode is not turn off, skip this.
                        if (CheckBeforeChangeSearchSource() == false)
                        {
                            // An early return ends the whole action at this point. None of the
                            // cleanup below runs for this call, so the combo entry, displays, tree
                            // channels and per-server caches keep this server's data.
                            return;
                        }
                        if (searchState != SEARCH_STATE.Idle)
                        {
                            buttonSearchStop_Click(this, EventArgs.Empty);
                        }
                        RequestChangeSearchSource(SEARCH_SOURCE.SERVER);
                    }

                    // The combo entry is removed before the channel positions are updated and
                    // saved.
                    comboBoxActiveServer.Items.Remove(e.Name);
                    // Channel positions are recorded and saved only when isExitRemote is false.
                    if (!isExitRemote)
                    {
                        UpdateChannelPosition(e.Name);
                        SaveLastChannelPositionSetting();
                    }
                    // A pending display of channel positions is cancelled when the server being
                    // connected is the one that was just lost. The comparison is
                    // ordinal-insensitive culture compare on the server name.
                    if (isNeedDisplayChannelsPosition && String.Compare(this.curConnectingServerIP, e.Name) == 0)
                    {
                        this.curConnectingServerIP = String.Empty;
                        isNeedDisplayChannelsPosition = false;
                    }

                    // Per-server analytics info on the live display is reset before the views are
                    // disabled.
                    displayLive.ResetMineNiaInfo(e.Name);
                    displayLive.ResetVisionCountInfo(e.Name);

                    // The server's views are disabled on both displays. If no live view remains
                    // enabled, the menu items that act on enabled views are turned off.
                    displayLive.DisableAllChannelsFromServer(e.Name);
                    displaySearch.DisableAllChannelsFromServer(e.Name);
                    if (displayLive.NumberEnabledViews == 0)
                    {
                        menuItemDisableAll.Enabled = false;
                        menuItemResetDigital.Enabled = false;
                    }
                    // The tree loses the server's channels, its active server is cleared to an
                    // empty string, and the connected list is rebuilt. The tool buttons are
                    // disabled unless the form is in live mode.
                    outlookTitlebarWorkMode.ConnectionManagement.RemoveAllChannels(e.Name);
                    outlookTitlebarWorkMode.ConnectionManagement.ActiveServer = "";
                    outlookTitlebarWorkMode.ConnectionManagement.UpdateConnectedServeList();
                    if (WorkMode != WORK_MODE.LIVE)
                    {
                        outlookTitlebarWorkMode.ConnectionManagement.EnableToolButton(false);
                    }
                    // The count is read after UpdateConnectedServeList, so ResetDefaults runs once
                    // the last server has gone.
                    if (outlookTitlebarWorkMode.ConnectionManagement.ConnectedServerCount == 0)
                    {
                        ResetDefaults();
                    }

                    // The download database form is closed only if it exists and is visible.
                    if (null != PACDownloadDatabase && PACDownloadDatabase.Visible)
                    {
                        PACDownloadDatabase.Close();
                    }

                    // The dump form is closed only when it shows this server. Its overlay is
                    // destroyed before the form is hidden.
                    if (dumpForm.Visible && dumpForm.ServerName.CompareTo(e.Name) == 0)
                    {
                        dumpForm.Display.OverlayDestroy();
                        dumpForm.Visible = false;
                    }

                    // Each cache keyed by the server name is dropped, so a later connection under
                    // that name starts without old channel config, cameo config or zoom state.
                    if (hashHWChannelConfig.ContainsKey(e.Name))
                    {
                        hashHWChannelConfig.Remove(e.Name);
                    }
                    if (hashInCameoConfig.ContainsKey(e.Name))
                    {
                        hashInCameoConfig.Remove(e.Name);
                    }
                    if (liveZoomInfos.ContainsKey(e.Name))
                    {
                        liveZoomInfos.Remove(e.Name);
                    }
                    if (searchZoomInfos.ContainsKey(e.Name))
                    {
                        searchZoomInfos.Remove(e.Name);
                    }
                    // Ongoing search parameters are finished once the server's caches are gone.
                    this.FinishPacSearchParameters();

                    // Only the first entry whose serverIP matches is removed. The loop breaks at
                    // once after Remove, because going on enumerating a standard list after
                    // changing it throws.
                    foreach (ServerInfoSupport ser in arrServerConfigs)
                    {
                        if (ser.serverIP == e.Name)
                        {
                            arrServerConfigs.Remove(ser);
                            break;
                        }
                    }

                    // When no server remains, two-way audio is unloaded, its button is disabled,
                    // and the video standard goes back to NTSC.
                    if (outlookTitlebarWorkMode.ConnectionManagement.ConnectedServerCount == 0)
                    {
                        wnd2wayAudio.UnloadApplication2WA();
                        button2wayAudio.Enabled = false;

                        videoStandard = ANALOG_VIDEO_INPUT_STANDARD.NTSC;
                    }
                    // The IP camera channel request is sent after every disconnection, whether or
                    // not servers remain.
                    ipCameraSetup_RequestChannel();
                    // Native callbacks are killed only when the last server has gone and the form
                    // is marked ready to close.
                    if (outlookTitlebarWorkMode.ConnectionManagement.ConnectedServerCount == 0 && isReadyToClose == true)
                    {
                        I3Wrapper.KillCallbackFunctions();
                    }
                    break;
                // Names with no search settings are ignored. SearchModeSettings is a reference
                // type (it is read with as elsewhere in this method), so assigning ssm.timeZone
                // updates the stored entry. Any exception, such as e.Value not being a
                // TimeZoneExtended, is swallowed, and steps already done stay done.
                case MAIN_FORM_ACTION.UPDATE_TIMEZONE_FROM_SERVE:
                    if (!serverSearchModeSettings.ContainsKey(e.Name))
                    {
                        break;
                    }
                    TimeZoneExtended tz;
                    try
                    {
                        MainForm.SearchModeSettings ssm = (MainForm.SearchModeSettings)serverSearchModeSettings[e.Name];
                        ssm.timeZone = (TimeZoneExtended)e.Value;
                        tz = ssm.timeZone;

                        // Every live channel of this server gets the new time zone. The search
                        // side follows only when this server is the active one.
                        displayLive.SetAllChannelsTimeZoneFromServer(e.Name, tz);

                        // The comparison is case-sensitive under the invariant culture, so names
                        // that differ only in case count as different servers.
                        if (String.Compare(activeServer, e.Name, false, CultureInfo.InvariantCulture) == 0)
                        {
                            ApplyTimeZoneForActiveServer(tz);
                        }
                    }
                    catch { }
                    break;
                // The date is handled like the time zone above: unknown names are skipped, the
                // stored entry is updated in place, and failures are swallowed. Only the live
                // display receives the date here.
                case MAIN_FORM_ACTION.UPDATE_CURRENT_DATE_FROM_SERVER:
                    if (!serverSearchModeSettings.ContainsKey(e.Name))
                    {
                        break;
                    }
                    DateTime date;
                    try
                    {
                        MainForm.SearchModeSettings ssm = (MainForm.SearchModeSettings)serverSearchModeSettings[e.Name];
                        ssm.currentDate = (DateTime)e.Value;
                        date = ssm.currentDate;

                        displayLive.SetAllChannelsCurrentDateFromServer(e.Name, date);
                    }
                    catch { }
                    break;
                case MAIN_FORM_ACTION.CONSOLE_INITIALIZED:
                    // Startup requests are sent to the native layer first, then live mode is
                    // requested and the window is shown. The splash screen is parented to this
                    // form before it is closed. Live mode (which disables input until its answer)
                    // is requested after ShowInTaskbar: that makes the window anew, and under Mono
                    // a main window made while disabled stays disabled, whatever Enabled says.
                    I3Wrapper.ParameterFromCSharp(CPPWrapper.CS_MSG.GET_SUPRTED_VIDEO_CODEC, null, 0);
                    // Each startup request is sent with a null payload and a zero argument. The
                    // form does not wait for any answer before going on.
                    I3Wrapper.ParameterFromCSharp(CPPWrapper.CS_MSG.GET_CODEC_CONFIG_BY_CHANNEL, null, 0);
                    I3Wrapper.ParameterFromCSharp(CPPWrapper.CS_MSG.LOAD_CORRUPTED_FILE, null, 0);
                    I3Wrapper.ParameterFromCSharp(CPPWrapper.CS_MSG.CHECK_STARTUP_CONDITION, null, 0);
                    I3Wrapper.ParameterFromCSharp(CPPWrapper.CS_MSG.GET_SYSTEM_FONT_SIZE, null, 0);
                    // The dump form's codec list is loaded only after the codec requests have been
                    // sent.
                    dumpForm.LoadCodecList();
                    // The displays are hidden while ShowInTaskbar makes the window anew: Mono leaves
                    // each control's old window under its new one, and the displays' old windows,
                    // larger than the displays are made later, were never painted again.
                    displayLive.Visible = displaySearch.Visible = false;
                    base.ShowInTaskbar = true;
                    displayLive.Visible = displaySearch.Visible = true;
                    base.WindowState = FormWindowState.Normal;
                    RequestWorkMode(WORK_MODE.LIVE);
                    if (SplashScreenFade.SplashForm != null)
                    {
                        SplashScreenFade.SplashForm.Owner = this;
                    }
                    SplashScreenFade.CloseForm();
                    this.Show();
                    this.Activate();
                    // The computer check and the tooltip setup run after the window is shown and
                    // activated.
                    this.CheckComputerConfiguration();
                    // ShowAlways lets a WinForms ToolTip appear even while the form is not the
                    // active window. The PTZ panel is given the same setting.
                    this.toolTip.ShowAlways = true;
                    SetToolTip();
                    this.outlookTitlebarWorkMode.PTZControlPanel.showToolTipAlways(true);
                    // request for active languages file.
                    I3Wrapper.ParameterFromCSharp(CPPWrapper.CS_MSG.GET_ACTIVE_LANGUAGE, null, 0);

                    break;
                // e.Value must be a CultureInfo, otherwise the cast throws out of this handler and
                // the culture stays unchanged.
                case MAIN_FORM_ACTION.UPDATE_CALLBACK_FORM_LANGUAGE:
                    CurrentUICulture = (CultureInfo)e.Value;
                    break;
                // Finishes a connection once its settings have loaded. waitForSettingsToLoad is
                // cleared first, so a repeated RELOAD_USER_PROFILE applies the profile only once.
                case MAIN_FORM_ACTION.RELOAD_USER_PROFILE:
                    if (waitForSettingsToLoad)
                    {
                        waitForSettingsToLoad = false;

                        // If the active server has no tree node, break leaves the whole switch.
                        // The EnableUserInput call at the end of the case is skipped too.
                        ServerTreeNode node = outlookTitlebarWorkMode.ConnectionManagement.GetServerNodeClone(activeServer);
                        if (null == node)
                        {
                            break;
                        }
                        // The active user is taken from the node's user name and set before
                        // ApplyUserProfile runs.
                        userManagement.ActiveUser = node.UserName;
                        ApplyUserProfile();

                        // With no server connected, input is enabled at this point, before
                        // overlays and histories are handled. It is enabled again at the end of
                        // the case either way.
                        if (!bConnected)
                        {
                            EnableUserInput();
                        }

                        // In setup mode, every setup page's display overlay is cleaned, so no
                        // drawing from the previous profile remains.
                        if (this.WorkMode == WORK_MODE.SETUP)
                        {
                            motionSetup.Display.OverlayClean();
                            videoSetup.Display.OverlayClean();
                            textOverlaySetup.Display.OverlayClean();
                            intelliGuard.Display.OverlayClean();
                            rulerSetup.Display.OverlayClean();
                            intelliZoneSetup.Display.OverlayClean();
                            ipCameraSetup.Display.OverlayClean();
                            mineNiaSetup.Display.OverlayClean();
                            visionCountSetup.Display.OverlayClean();
                        }
                        // The connecting progress window closes before any queued history is
                        // applied.
                        connectingProgressForm.CloseProgressWindow();
                        // Each kind of queued search history is applied when its field is
                        // non-null, in the fixed order of the branches below.
                        if (csPAC_HistoryInQueue != null)
                        {
                            ProcessPacSearchHistoryQueue();
                        }
                        if (csCALVIZA_HistoryInQueue != null)
                        {
                            SetCALVIZASearchHistory(csCALVIZA_HistoryInQueue);
                        }
                        if (csKSearch_HistoryInQueue != null)
                        {
                            SetKSearchSearchHistory(csKSearch_HistoryInQueue);
                        }
                        if (csEMS_HistoryInQueue != null)
                        {
                            SetEMSSearchHistory(csEMS_HistoryInQueue);
                        }
                    }
                    // This check sits outside the waitForSettingsToLoad block. Every
                    // RELOAD_USER_PROFILE in live mode therefore raises the channel-dropped event
                    // and ends by enabling input.
                    if (this.WorkMode == WORK_MODE.LIVE)
                    {
                        displayLive.GenerateOnChannelDroppedEvent();
                    }
                    EnableUserInput();
                    break;

                // Application.ExitThread stops the message loop on the current thread and closes
                // that thread's windows.
                case MAIN_FORM_ACTION.QUIT:
                    Application.ExitThread();
                    break;

                case MAIN_FORM_ACTION.KILL_CALLBACKS:
                    I3Wrapper.KillCallbackFunctions();
                    break;

                // The work mode is set as given in the args, without sending a request back, and
                // the live overlay is cleared.
                case MAIN_FORM_ACTION.CHANGE_WORK_MODE_FROM_C:
                    WorkMode = e.WorkMode;
                    displayLive.OverlayClean();
                    break;

                // When the name is already the active server, only the combo selection is synced.
                // The loop selects the first entry whose Text matches exactly and also sets the
                // box text.
                case MAIN_FORM_ACTION.UPDATE_ACTIVE_SERVER_FROM_C:
                    if (String.Compare(activeServer, e.Name, false, CultureInfo.InvariantCulture) == 0)
                    {
                        for (int index = 0; index < comboBoxActiveServer.Items.Count; index++)
                        {
                            if (String.Compare(e.Name, comboBoxActiveServer.Items[index].Text) == 0)
                            {
                                comboBoxActiveServer.Text = e.Name;
                                comboBoxActiveServer.SelectedIndex = index;
                                break;
                            }
                        }

                        // For the loopback name, the stored time zone of the active server is
                        // applied again, provided settings exist for it.
                        if (String.Compare(e.Name, "127.0.0.1") == 0 && serverSearchModeSettings.ContainsKey(activeServer))
                        {
                            MainForm.SearchModeSettings ssm = serverSearchModeSettings[activeServer] as MainForm.SearchModeSettings;
                            ApplyTimeZoneForActiveServer(ssm.timeZone);
                        }
                        // The channel limit for offline search is recomputed whenever the active
                        // server is confirmed.
                        SetMaxChannelSupportForSearchOffline();
                    }
                    else
                    {
                        // The new server's time zone is applied before ActiveServer is switched to
                        // it.
                        if (String.Compare(e.Name, activeServer) != 0)
                        {
                            // Settings exist for every name the engine answers: a connected
                            // recorder, and 127.0.0.1 only while a backup clip is open.
                            MainForm.SearchModeSettings ssm = serverSearchModeSettings[e.Name] as MainForm.SearchModeSettings;
                            ApplyTimeZoneForActiveServer(ssm.timeZone);
                        }
                        ActiveServer = e.Name;
                        // With no server connected, the tree's active server is set to follow the
                        // change. The break here leaves the switch exactly like the break after
                        // it.
                        if (!bConnected)
                        {
                            outlookTitlebarWorkMode.ConnectionManagement.ActiveServer = e.Name;
                            break;
                        }
                    }
                    break;

                // On a failed source change, a checked backup box is rolled back: its text box is
                // emptied and disabled, and suppressCheckBoxSearchSourceBackup is set before
                // Checked is flipped to false. If the source is still the server, server source is
                // requested again.
                case MAIN_FORM_ACTION.UPDATE_SEARCH_SOURCE:
                    if (!e.Success)
                    {
                        if (checkBoxSearchSourceBackup.Checked == true)
                        {
                            textBoxSearchSourceBackup.Enabled = false;
                            textBoxSearchSourceBackup.Text = "";
                            suppressCheckBoxSearchSourceBackup = true;
                            checkBoxSearchSourceBackup.Checked = !checkBoxSearchSourceBackup.Checked;
                        }
                        
                        if (SearchSource == SEARCH_SOURCE.SERVER)
                        {
                            RequestChangeSearchSource(SEARCH_SOURCE.SERVER);
                        }
                        break;
                    }
                    // On success, SearchSource is taken from the answer. Returning to server
                    // source ends offline search and enables email backup again.
                    SearchSource = e.SearchSource;
                    if (SearchSource == SEARCH_SOURCE.SERVER)
                    {
                        usingSearchOffline = false;
                        dumpForm.EnableEmailBackup = !usingSearchOffline;
                    }

                    // Outside search mode, what follows depends on whether any server is
                    // connected. With none, a work-mode change is requested: live for server
                    // source, search otherwise. With servers, server source re-enables the
                    // previous active server, and file source either requests search mode or
                    // activates the search button.
                    if (workMode != WORK_MODE.SEARCH)
                    {
                        if (outlookTitlebarWorkMode.ConnectionManagement.ConnectedServerCount == 0)
                        {
                            if (SearchSource == SEARCH_SOURCE.SERVER)
                            {
                                // isRequestLoadSetupPage is raised before the live-mode request is
                                // sent.
                                isRequestLoadSetupPage = true;
                                // Every work-mode request in this method is built the same way: a
                                // new CSWorkMode, Init, then wmode set to the mode's int value
                                // before it is sent.
                                CSWorkMode tWorkMode = new CSWorkMode();
                                tWorkMode.Init();
                                tWorkMode.wmode = (int)WORK_MODE.LIVE;
                                I3Wrapper.ParameterFromCSharp(CPPWrapper.CS_MSG.CHANGE_WORK_MODE_REQUEST, tWorkMode, 0);
                            }
                            else
                            {
                                CSWorkMode tWorkMode = new CSWorkMode();
                                tWorkMode.Init();
                                tWorkMode.wmode = (int)WORK_MODE.SEARCH;
                                I3Wrapper.ParameterFromCSharp(CPPWrapper.CS_MSG.CHANGE_WORK_MODE_REQUEST, tWorkMode, 0);
                            }
                        }
                        else
                        {
                            if (SearchSource == SEARCH_SOURCE.SERVER)
                            {
                                EnableActiveServer(ActiveServerOld, true);
                            }
                            else if (SearchSource == SEARCH_SOURCE.FILE)
                            {
                                // When the search button is disabled, search mode is requested
                                // directly. Otherwise the button is made active.
                                if (buttonSearchMode.Enabled == false)
                                {
                                    CSWorkMode tWorkMode = new CSWorkMode();
                                    tWorkMode.Init();
                                    tWorkMode.wmode = (int)WORK_MODE.SEARCH;
                                    I3Wrapper.ParameterFromCSharp(CPPWrapper.CS_MSG.CHANGE_WORK_MODE_REQUEST, tWorkMode, 0);
                                }
                                else
                                {
                                    buttonSearchMode.Active = true;
                                }
                            }
                        }
                    }
                    else
                    {
                        // Within search mode, moving back to server source first closes the index
                        // search through its own button handler, then hides the bookmark form and
                        // turns panorama off.
                        if (SearchSource == SEARCH_SOURCE.SERVER)
                        {
                            if (frmIndexSearch.Visible)
                            {
                                buttonCSMSearch_Click(this, EventArgs.Empty);
                            }

                            if (bookMarkForm.Visible)
                            {
                                bookMarkForm.Visible = false;
                                bookMarkForm.InvisibleFormEvent();
                                // Once the bookmark form is gone, the panorama button is enabled
                                // only when the search display is not in full screen.
                                buttonPanorama.Enabled = !displaySearch.FullScreen;
                            }

                            if (buttonPanorama.Active)
                            {
                                buttonPanorama.Active = false;
                            }

                            // With no server connected, the main button is set to live and live
                            // mode is requested. With servers, the old active server is
                            // re-enabled, and if the search button is disabled, workModeExpected
                            // is requested.
                            if (outlookTitlebarWorkMode.ConnectionManagement.ConnectedServerCount == 0)
                            {
                                isRequestLoadSetupPage = true;
                                this.SetActiveMainButton(WORK_MODE.LIVE);
                                CSWorkMode tWorkMode = new CSWorkMode();
                                tWorkMode.Init();
                                tWorkMode.wmode = (int)WORK_MODE.LIVE;
                                I3Wrapper.ParameterFromCSharp(CPPWrapper.CS_MSG.CHANGE_WORK_MODE_REQUEST, tWorkMode, 0);
                            }
                            else
                            {
                                EnableActiveServer(ActiveServerOld, true);
                                if (buttonSearchMode.Enabled == false)
                                {
                                    CSWorkMode tWorkMode = new CSWorkMode();
                                    tWorkMode.Init();
                                    tWorkMode.wmode = (int)this.workModeExpected;
                                    I3Wrapper.ParameterFromCSharp(CPPWrapper.CS_MSG.CHANGE_WORK_MODE_REQUEST, tWorkMode, 0);
                                }
                            }

                            // eventSetupOffline is signalled only on this server-source path in
                            // search mode, so whatever waits on it can go on.
                            if (eventSetupOffline != null)
                            {
                                eventSetupOffline.Set();
                            }
                        }
                        else if (SearchSource == SEARCH_SOURCE.FILE)
                        {
                            // For file source within search mode, offline search is set up for the
                            // current work mode.
                            ChangeToSearchOffline(workMode);
                        }

                    }
                    break;

                case MAIN_FORM_ACTION.UPDATE_SEARCH_STATE:
                    // The new search state arrives in e.SearchState and goes straight to
                    // SetSearchState.
                    SetSearchState(e.SearchState);
                    break;

                // Input is enabled again only when no dump form is visible, no server is
                // connected, settings are not pending and no dump form is being opened.
                case MAIN_FORM_ACTION.UPDATE_ACTIVE_SERVER_FROM_FORM_UI:
                    if (dumpForm.Visible || bConnected)
                    {
                        break;
                    }
                    else
                    {
                        if (waitForSettingsToLoad == true || isOpeningDumpForm == true || bConnected == true)
                        {
                            break;
                        }
                        else
                        {
                            this.EnableUserInput();
                            if (WorkMode == WORK_MODE.SEARCH)
                            {
                                // In search mode, the division buttons are enabled up to
                                // m_nMaxChannelSupport.
                                this.SetEnableDivisionButtons(m_nMaxChannelSupport);
                            }
                        }
                    }

                    break;

                case MAIN_FORM_ACTION.UPDATE_PAC_PARAMS:
                    {
                        // The server IP and the PAC ID arrive as sbyte arrays and are turned into
                        // strings before the server list is checked.
                        CSPAC_Status csStatusData = (CSPAC_Status)e.Value;

                        string serverIP = StringUtils.CopySbyteArrayToString(csStatusData.ServerIP);
                        string pacID = StringUtils.CopySbyteArrayToString(csStatusData.PAC_ID);

                        CheckPACServerList(serverIP, csStatusData.hasCondition, pacID);
                    }
                    break;

                case MAIN_FORM_ACTION.DISABLE_TAB_TEXT_OVERLAY:
                    // The text overlay page is hidden only if it exists and is still in the tab
                    // control.
                    if (tabPageSetupTextOverlay != null && tabControlSetup.TabPages.Contains(tabPageSetupTextOverlay))
                    {
                        tabControlSetup.HideTabPage(tabPageSetupTextOverlay);
                    }
                    break;

                case MAIN_FORM_ACTION.PUSH_HISTORY_PAC:
                    {
                        // Each history push casts e.Value to its own struct type and hands it to
                        // the matching setter. A value of the wrong type makes the cast throw.
                        CSPAC_History pacHistory = (CSPAC_History)e.Value;

                        SetPACSearchHistory(pacHistory);
                    }
                    break;

                case MAIN_FORM_ACTION.PUSH_HISTORY_CALVIZA:
                    {
                        CSNAVCO_History calvizaHistory = (CSNAVCO_History)e.Value;

                        SetCALVIZASearchHistory(calvizaHistory);
                    }
                    break;

                case MAIN_FORM_ACTION.PUSH_HISTORY_KSEARCH:
                    {
                        CSKSearch_History ksearchHistory = (CSKSearch_History)e.Value;

                        SetKSearchSearchHistory(ksearchHistory);
                    }
                    break;

                case MAIN_FORM_ACTION.PUSH_HISTORY_EMS:
                    {
                        CSEMS_History emsHistory = (CSEMS_History)e.Value;

                        SetEMSSearchHistory(emsHistory);
                    }
                    break;

                case MAIN_FORM_ACTION.UPDATE_CHANNEL_CONFIG:
                    {
                        // Rebuilds one server's channel tree and display views from a new channel
                        // configuration. A running search on the active server is stopped first.
                        // The tree is then cleared, so only enabled, permitted channels are added
                        // back.
                        CSChannelConfigList config = (CSChannelConfigList)e.Value;
                        string server = StringUtils.CopySbyteArrayToString(config.server);
                        if (workMode == WORK_MODE.SEARCH && searchState != SEARCH_STATE.Idle
                            && String.Compare(ActiveServer, server) == 0)
                        {
                            buttonSearchStop_Click(this, EventArgs.Empty);
                        }
                        outlookTitlebarWorkMode.ConnectionManagement.ClearServer(server);

                        // hasEnable records whether any permitted channel is enabled. panoramaTemp
                        // keeps the panorama layout so it can be restored after the loop, with -1
                        // meaning none. chansFromPanoFound notes that a disabled channel was the
                        // panorama channel.
                        bool hasEnable = false;
                        int panoramaTemp = -1;
                        bool chansFromPanoFound = false;
                        // Panorama is switched off while the channels change. It is put back after
                        // the loop unless one of its channels was disabled.
                        if (WorkMode == CSEnvironment.WORK_MODE.SEARCH && displaySearch.UsedPanorama)
                        {
                            panoramaTemp = (int)displaySearch.DisplayLayout;
                            buttonPanorama.Active = false;
                        }

                        // Bit chId of the current mode's permission mask lets each entry through.
                        // For example, a searchPermissionPriviledge of 5 (binary 101) in search
                        // mode processes entries 0 and 2 and skips entry 1. In setup mode neither
                        // check applies, so every entry is processed.
                        for (int chId = 0; chId < config.channel_config.Length; chId++)
                        {
                            if ((WorkMode == CSEnvironment.WORK_MODE.SEARCH && ((long)config.searchPermissionPriviledge & (1L << chId)) == 0) ||
                                (WorkMode == CSEnvironment.WORK_MODE.LIVE && ((long)config.livePermissionPriviledge & (1L << chId)) == 0))
                            {
                                continue;
                            }
                            // The view index is the entry's own chId, which can differ from the
                            // loop position. The loop stops at the first index outside the search
                            // display's view array, so the entries after it are not processed.
                            int index = config.channel_config[chId].chId;
                            if (index >= displaySearch.Views.Length)
                            {
                                break;
                            }

                            string chName = StringUtils.CopySbyteArrayToString(config.channel_config[chId].chName);
                            string chDesc = StringUtils.CopySbyteArrayToString(config.channel_config[chId].chDesc);

                            // num is the view number for this server and index on the display of
                            // the current mode, or -1 when no view shows that channel.
                            int num = -1;
                            if (WorkMode == CSEnvironment.WORK_MODE.SEARCH)
                            {
                                num = displaySearch.GetViewNumber(server, index);
                            }
                            else
                            {
                                num = displayLive.GetViewNumber(server, index);
                            }
                            // A negative video source index marks a channel without video. This
                            // decides the zoom overlay state below.
                            int videoSource = config.channel_config[chId].videoSource.index;

                            // if the channel enabled
                            if (config.channel_config[chId].chEnable)
                            {
                                // An enabled channel is added to the tree as a camera node,
                                // flagged with whether a view already shows it.
                                hasEnable = true;
                                bool bViewExists = num != -1;

                                this.outlookTitlebarWorkMode.ConnectionManagement.AddChannel(server,
                                                                            new ChannelTreeNode(videoSource,
                                                                                                index,
                                                                                                chName,
                                                                                                chDesc,
                                                                                                server,
                                                                                                true,
                                                                                                NODE_DESCRIPTION.CAMERA,
                                                                                                bViewExists,
                                                                                                ""));
                                // In search mode, the view keeps its resolution and its disable
                                // and cameo flags while its name and description are refreshed.
                                // The time search bar then marks its screen as active with the
                                // channel name.
                                if (WorkMode == CSEnvironment.WORK_MODE.SEARCH)
                                {
                                    num = displaySearch.GetViewNumber(server, index);
                                    if (num >= 0)
                                    {
                                        View_Descriptor view = displaySearch.Views[num];
                                        displaySearch.SetChannelParams(num, chName, chDesc,
                                                                       view.ViewResolution, false, false, view.CanBeDisabled,
                                                                       view.CanInCameo, true, false, false);
                                        timeSearch.SetScreenAttributes(displaySearch.Views[num].ScreenNumber, true, num, chName);
                                    }
                                }
                                else
                                {
                                    // In live mode, the server's stored live zoom array is updated
                                    // together with the view. Pan/tilt is read from the entry at
                                    // position index.
                                    DIGITAL_ZOOM_INFO[] arrayZoomInfo = GetZoomInfo(server, WORK_MODE.LIVE);
                                    bool ptEnable = config.channel_config[index].bPanTilt;
                                    num = displayLive.GetViewNumber(server, index);
                                    if (num >= 0)
                                    {
                                        View_Descriptor view = displayLive.Views[num];
                                        // The view is updated only when its own server matches
                                        // this server after trimming spaces.
                                        if (view.ChannelAttr.Server.Trim().CompareTo(server.Trim()) == 0)
                                        {
                                            displayLive.SetChannelParams(num, chName, chDesc, view.ViewResolution,
                                                                         ptEnable, view.InstantSearchSupport,
                                                                         view.CanBeDisabled, view.CanInCameo, true,
                                                                         view.IntelliZoneSupport, false);
                                            // A channel with no pan/tilt and with a video source
                                            // gets its zoom overlay enabled both on the view and
                                            // in the stored array, and then its screen is
                                            // repainted.
                                            if (!ptEnable && videoSource >= 0)
                                            {
                                                view.ZoomInfo.ZoomOverlayEnabled = true;
                                                arrayZoomInfo[view.ChannelAttr.Index].ZoomOverlayEnabled = true;
                                                displayLive.Invalidate(displayLive.Screens[view.ScreenNumber].BackgroundRect);
                                            }
                                            // Without a video source, the stored zoom state is
                                            // cleared. It is copied into the view and repainted
                                            // only when the view is in live mode.
                                            if (videoSource < 0)
                                            {
                                                arrayZoomInfo[view.ChannelAttr.Index].ZoomOverlayEnabled = false;
                                                arrayZoomInfo[view.ChannelAttr.Index].ZoomOverlay = false;
                                                arrayZoomInfo[view.ChannelAttr.Index].OldSourceRect = Rectangle.Empty;
                                                arrayZoomInfo[view.ChannelAttr.Index].ZoomRect = Rectangle.Empty;
                                                if (view.WorkMode == WORK_MODE.LIVE)
                                                {
                                                    view.ZoomInfo.CopyFrom(arrayZoomInfo[view.ChannelAttr.Index]);
                                                    displayLive.Invalidate(displayLive.Screens[view.ScreenNumber].BackgroundRect);
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // By default, zoomOverlayEnabled is turned on.
                                        // But channels having pan/tilt and non-video source cannot turn on zoom overlay.
                                        if (!ptEnable && videoSource >= 0)
                                        {
                                            // With no live view, only the stored zoom entry at
                                            // this index is set.
                                            arrayZoomInfo[index].ZoomOverlayEnabled = true;
                                        }
                                        else
                                        {
                                            arrayZoomInfo[index].ZoomOverlayEnabled = false;
                                            arrayZoomInfo[index].ZoomOverlay = false;
                                            arrayZoomInfo[index].OldSourceRect = Rectangle.Empty;
                                            arrayZoomInfo[index].ZoomRect = Rectangle.Empty;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // For a disabled channel shown live, the view's digital zoom is
                                // reset and its overlay disabled in both the view and the stored
                                // array. It is then set to thumbnail resolution with every feature
                                // flag off and repainted.
                                num = displayLive.GetViewNumber(server, index);
                                if (num != -1)
                                {
                                    View_Descriptor view = displayLive.Views[num];
                                    //If a channel being disnabled, then the digital zoom info should be
                                    //Re-inited
                                    displayLive.Digital_ResetZoomInfo(num, true);
                                    DIGITAL_ZOOM_INFO[] arrayZoomInfoLive = GetZoomInfo(server, WORK_MODE.LIVE);
                                    arrayZoomInfoLive[view.ChannelAttr.Index].ZoomOverlayEnabled = false;
                                    view.ZoomInfo.ZoomOverlayEnabled = false;
                                    displayLive.SetChannelParams(num, chName, chDesc, VIDEO_DATA_RESOLUTION.THUMBNAIL,
                                                                                         false, false, false, false, false,
                                                                                         false, false);
                                    displayLive.Invalidate(displayLive.Screens[view.ScreenNumber].BackgroundRect);
                                }
                                else
                                {
                                    // With no live view, only the stored live zoom entry is
                                    // cleared.
                                    DIGITAL_ZOOM_INFO[] arrayZoomInfoLive = GetZoomInfo(server, WORK_MODE.LIVE);
                                    arrayZoomInfoLive[index].ZoomOverlayEnabled = false;
                                    arrayZoomInfoLive[index].ZoomOverlay = false;
                                    arrayZoomInfoLive[index].OldSourceRect = Rectangle.Empty;
                                    arrayZoomInfoLive[index].ZoomRect = Rectangle.Empty;
                                }

                                // Next comes the search side. If this disabled channel is the
                                // panorama channel, restoring panorama is cancelled, and the flag
                                // that also blocks the playback restart below is set.
                                num = displaySearch.GetViewNumber(server, index);
                                if (panoramaTemp >= 0 && num == displaySearch.PanoramaChannel)
                                {
                                    panoramaTemp = -1;
                                    chansFromPanoFound = true;
                                }
                                if (num != -1)
                                {
                                    //If a channel being disnabled, then the digital zoom info should be
                                    //Re-inited
                                    displaySearch.Digital_ResetZoomInfo(num, true);
                                    // The search view gets the same reset as the live one, and the
                                    // time search bar marks its screen inactive.
                                    displaySearch.SetChannelParams(num, chName, chDesc, VIDEO_DATA_RESOLUTION.THUMBNAIL,
                                                                                     false, false, false, false, false,
                                                                                     false, false);
                                    //Update View in the time search calendar timebar.
                                    timeSearch.SetScreenAttributes(displaySearch.Views[num].ScreenNumber, false, num, chName);
                                    // The native layer is told to disable the channel. The message
                                    // carries the loop position chId, not the view index, and the
                                    // server name copied into its sbyte buffer.
                                    CSDisableChannelStruct disChannelStruct = new CSDisableChannelStruct();
                                    disChannelStruct.Init();
                                    disChannelStruct.channelid = (int)chId;
                                    StringUtils.CopyStringToSbyteArray(server, disChannelStruct.server);
                                    I3Wrapper.ParameterFromCSharp(CS_MSG.DISABLE_CHANNEL, disChannelStruct, 0);

                                }
                                else
                                {
                                    // With no search view, the stored search zoom entry is cleared
                                    // but its ZoomOverlayEnabled is left as it was.
                                    DIGITAL_ZOOM_INFO[] arrayZoomInfoSearch = GetZoomInfo(server, WORK_MODE.SEARCH);
                                    arrayZoomInfoSearch[index].ZoomOverlay = false;
                                    arrayZoomInfoSearch[index].OldSourceRect = Rectangle.Empty;
                                    arrayZoomInfoSearch[index].ZoomRect = Rectangle.Empty;
                                }
                            }
                        }
                        // The live display is repainted once after the loop instead of after each
                        // channel.
                        displayLive.Invalidate();

                        // Panorama comes back with its saved layout, and the division buttons
                        // follow it, only when none of its channels were disabled.
                        if (panoramaTemp >= 0)
                        {
                            buttonPanorama.Active = true;
                            displaySearch.DisplayLayout = (DISPLAY_LAYOUT)panoramaTemp;
                            SetCheckDivisionButtons(displaySearch.DisplayLayout);
                        }

                        // In search mode, once any channel of the active server is enabled, event
                        // results are requested for the whole calendar day. The begin is the day's
                        // start in UTC seconds and the end is one second before the next day
                        // starts. The mode is 1 for the global tracker and 2 otherwise.
                        if (WorkMode == CSEnvironment.WORK_MODE.SEARCH)
                        {
                            if (hasEnable && String.Compare(ActiveServer, server) == 0)
                            {
                                CSSearch_CommonMsg commonMsg = new CSSearch_CommonMsg();
                                commonMsg.Init();
                                commonMsg.begin_position = (int)calendar.ValueInUtcSeconds;
                                commonMsg.end_position = (int)calendar.ValueOfNextDayInUtcSeconds - 1;
                                commonMsg.channel_mask = timeSearch.SearchVisibleChannelsMask;
                                commonMsg.mode = (byte)(timeSearch.GlobalTracker ? 1 : 2);
                                I3Wrapper.ParameterFromCSharp(CPPWrapper.CS_MSG.SEARCH_UPDATE_EVENT_RESULT, commonMsg, 0);
                                // IsWaitingForUpdateTI is set only after the request has gone out.
                                timeSearch.IsWaitingForUpdateTI = true;

                                // The set-position mask has bit chId set for each enabled,
                                // search-permitted entry. For example, entries 0 and 3 enabled and
                                // permitted give 9 (binary 1001). This loop has no view-count
                                // limit, unlike the loop above.
                                ulong channelsReceiveEvent = 0;
                                for (int chId = 0; chId < config.channel_config.Length; chId++)
                                {
                                    if (config.channel_config[chId].chEnable && ((long)config.searchPermissionPriviledge & (1L << chId)) != 0)
                                    {
                                        channelsReceiveEvent |= 1ul << chId;
                                    }
                                }

                                this.RequestSearchSetPos(channelsReceiveEvent);

                                // Playback that was running is restarted in the same direction
                                // through the play toggle handler, with isSwitchScreen raised
                                // first. This does not happen when a panorama channel was
                                // disabled.
                                if (!chansFromPanoFound && searchState != SEARCH_STATE.Idle)
                                {
                                    isSwitchScreen = true;
                                    if (searchState == SEARCH_STATE.Forward)
                                    {
                                        buttonSearchPlay_Toggled(buttonSearchPlayFW, EventArgs.Empty);
                                    }
                                    else if (searchState == SEARCH_STATE.Backward)
                                    {
                                        buttonSearchPlay_Toggled(buttonSearchPlayBW, EventArgs.Empty);
                                    }
                                }
                            }
                        }

                        // The config is cached per server, replacing any older one. The
                        // DISCONNECTED branch removes it.
                        hashHWChannelConfig[server] = config;

                        // Update the TimeSearch snapshot thumbnails
                        timeSearch.Invalidate(false);

                        //update sensor and control buttons
                        outlookTitlebarWorkMode.ConnectionManagement.ClearControlSensor(server);

                        // The loop has no break, so it keeps the last entry that matches. Without
                        // a match, g_maxSensorSupport stays 0, and no sensors or outputs are added
                        // below.
                        ServerInfoSupport g_support = null;
                        for (int i = 0; i < arrServerConfigs.Count; i++)
                        {
                            if (String.Compare(((ServerInfoSupport)arrServerConfigs[i]).serverIP, server) == 0)
                            {
                                g_support = (ServerInfoSupport)arrServerConfigs[i];
                            }
                        }

                        int g_maxSensorSupport = 0;
                        if (g_support != null)
                        {
                            g_maxSensorSupport = g_support.nMaxSensorSupport;
                        }

                        // Sensors and outputs are listed only when an I/O card is set up. Both
                        // loops stop at g_maxSensorSupport, so outputs are also limited by the
                        // sensor count.
                        if (hardwareSetup.IOCardType != IOCARD_MODEL.NONE)
                        {
                            //update sensors
                            for (int idx = 0; idx < config.sen_setup.Length && idx < g_maxSensorSupport; idx++)
                            {
                                int sid = config.sen_setup[idx].sen_id;
                                string sname = StringUtils.CopySbyteArrayToString(config.sen_setup[idx].sen_name);
                                SensorHWSetup sen_str = hardwareSetup.GetSensor(idx);
                                // Only enabled sensors become tree nodes, under their sen_id and
                                // name.
                                if (config.sen_setup[idx].sen_enable == true)
                                {
                                    this.outlookTitlebarWorkMode.ConnectionManagement.AddSensor(server,
                                        new ChannelTreeNode(sid,
                                                            sname,
                                                            "",
                                                            server,
                                                            config.sen_setup[idx].sen_enable,
                                                            NODE_DESCRIPTION.SENSOR, ""));
                                }
                            }
                            //update outputs
                            for (int idx = 0; idx < config.con_setup.Length; idx++)
                            {
                                if (idx >= g_maxSensorSupport)
                                {
                                    break;
                                }
                                int cid = config.con_setup[idx].con_id;
                                string cname = StringUtils.CopySbyteArrayToString(config.con_setup[idx].con_name);

                                ControlHWSetup con_str = hardwareSetup.GetControl(idx);
                                // Only enabled outputs become control nodes, under their con_id
                                // and name.
                                if (config.con_setup[idx].con_enable == true)
                                {
                                    this.outlookTitlebarWorkMode.ConnectionManagement.AddControl(server,
                                      new ChannelTreeNode(cid,
                                                          cname,
                                                          "",
                                                          server,
                                                          config.con_setup[idx].con_enable,
                                                          NODE_DESCRIPTION.CONTROL, ""));
                                }
                            }
                        }
                        break;
                    }

                case MAIN_FORM_ACTION.HIDE_TAB_PAGE:
                    {
                        // e.Value1 chooses the page group to hide. The video, audio, communication
                        // and event ids change nothing here.
                        switch ((int)e.Value1)
                        {
                            case (int)MAIN_FORM_TAB_PAGE.SETUP_VIDEO:
                            case (int)MAIN_FORM_TAB_PAGE.SETUP_AUDIO:
                            case (int)MAIN_FORM_TAB_PAGE.SETUP_COMMUNICATION:
                            case (int)MAIN_FORM_TAB_PAGE.SETUP_EVENT:
                                break;
                            case (int)MAIN_FORM_TAB_PAGE.SETUP_RECORDING_AND_DISPLAY:
                                if (tabPageSetupVideo != null)
                                {
                                    tabControlSetup.HideTabPage(tabPageSetupVideo);
                                }
                                if (tabPageSetupRecordingDisplay != null)
                                {
                                    tabControlSetup.HideTabPage(tabPageSetupRecordingDisplay);

                                }
                                break;
                            case (int)MAIN_FORM_TAB_PAGE.SETUP_PAC:
                                tabControlSetup.HideTabPage(tabPageSetupEMail);
                                break;
                            case (int)MAIN_FORM_TAB_PAGE.SETUP_EMAP:
                                tabControlSetup.HideTabPage(tabPageSetupEMap);
                                break;
                            case (int)MAIN_FORM_TAB_PAGE.SETUP_OFFLINE:
                                // Offline setup hides every page in the setup tab control.
                                foreach (GraphicControls.Controls.TabControls.TabPage tabPage in tabControlSetup.TabPages)
                                {
                                    tabControlSetup.HideTabPage(tabPage);
                                }
                                break;
                        }
                        break;
                    }
                case MAIN_FORM_ACTION.SHOW_TAB_PAGE:
                    {
                        // The show cases mirror the hide cases above. SETUP_EMAP has no show case,
                        // so it falls out of the switch unchanged.
                        switch ((int)e.Value1)
                        {
                            case (int)MAIN_FORM_TAB_PAGE.SETUP_VIDEO:
                            case (int)MAIN_FORM_TAB_PAGE.SETUP_AUDIO:
                            case (int)MAIN_FORM_TAB_PAGE.SETUP_COMMUNICATION:
                            case (int)MAIN_FORM_TAB_PAGE.SETUP_EVENT:
                                break;
                            case (int)MAIN_FORM_TAB_PAGE.SETUP_RECORDING_AND_DISPLAY:
                                if (tabPageSetupVideo != null)
                                {
                                    tabControlSetup.ShowTabPage(tabPageSetupVideo);
                                }
                                if (tabPageSetupRecordingDisplay != null)
                                {
                                    tabControlSetup.ShowTabPage(tabPageSetupRecordingDisplay);

                                }
                                break;
                            case (int)MAIN_FORM_TAB_PAGE.SETUP_PAC:
                                tabControlSetup.ShowTabPage(tabPageSetupEMail);
                                break;
                            case (int)MAIN_FORM_TAB_PAGE.SETUP_OFFLINE:
                                // Offline setup adds the tabPageSetupVisionCount page back if it
                                // is missing, shows the full list of pages in a fixed order, and
                                // then resets the system setup child form.
                                if (!tabControlSetup.TabPages.Contains(tabPageSetupVisionCount))
                                {
                                    tabControlSetup.TabPages.Add(tabPageSetupVisionCount);
                                }
                                tabControlSetup.ShowTabPage(tabPageSetupHW);
                                tabControlSetup.ShowTabPage(tabPageSetupSystem);
                                tabControlSetup.ShowTabPage(tabPageSetupVideo);
                                tabControlSetup.ShowTabPage(tabPageSetupIPCamera);
                                tabControlSetup.ShowTabPage(tabPageSetupMineNia);
                                tabControlSetup.ShowTabPage(tabPageSetupVisionCount);
                                tabControlSetup.ShowTabPage(tabPageSetupMotion);
                                tabControlSetup.ShowTabPage(tabPageSetupSchedule);
                                tabControlSetup.ShowTabPage(tabPageSetupCommunication);
                                tabControlSetup.ShowTabPage(tabPageSetupSiteInfo);
                                tabControlSetup.ShowTabPage(tabPageSetupUserManagement);
                                tabControlSetup.ShowTabPage(tabPageSetupStorage);
                                tabControlSetup.ShowTabPage(tabPageSetupLogRecords);
                                tabControlSetup.ShowTabPage(tabPageSetupIntelliZone);
                                tabControlSetup.ShowTabPage(tabPageSetupIntelliGuard);
                                tabControlSetup.ShowTabPage(tabPageSetupServerInfo);
                                tabControlSetup.ShowTabPage(tabPageSetupRecordingDisplay);
                                tabControlSetup.ShowTabPage(tabPageSetupRuler);
                                tabControlSetup.ShowTabPage(tabPageSetupEMail);
                                tabControlSetup.ShowTabPage(tabPageSetupTextOverlay);
                                systemSetup.ResetChildForm();
                                break;
                        }
                        break;
                    }
                case MAIN_FORM_ACTION.APPLY_SERVER_COMMUNICATION_SETTINGS:
                    {
                        //To send server settings to server after sent user profile
                        ApplySetupSettings();
                        break;
                    }
                case MAIN_FORM_ACTION.UPDATE_CSC_INDICATORS:
                    {
                        // The server name is read from the indicator params' sbyte buffer and used
                        // to find the server in the tree. The same params go along unchanged.
                        string serverName = StringUtils.CopySbyteArrayToString(((CPPWrapper.CSI3CSCButtonIndicatorsParams)e.Value).server_name);
                        outlookTitlebarWorkMode.ConnectionManagement.SetCSCIndicatorsChanged(serverName, ((CPPWrapper.CSI3CSCButtonIndicatorsParams)e.Value));
                        break;
                    }
                case MAIN_FORM_ACTION.UPDATE_TOOLTIP_SETUP:
                    {
                        SetToolTip();
                        break;
                    }
                case MAIN_FORM_ACTION.UPDATE_IPCAMERA_LIST_ITEM:
                    {
                        OnIpCameraTreeListNode_UpdateFromHardware((IpCameraTreeListNode)e.Value);
                        break;
                    }
                case MAIN_FORM_ACTION.SHOW_LOGIN_MSG:
                    {
                        ShowLoginMessage((CPPWrapper.CSLoginMessageStruct)e.Value);
                        break;
                    }
                case MAIN_FORM_ACTION.SET_DATE_TIME:
                    {
                        // e.Value must be a double time value. e.Success is passed along with it.
                        OnSetCurrentTime((double)e.Value, e.Success);
                        break;
                    }
                case MAIN_FORM_ACTION.SET_CLOCK_DISPLAY_FORMAT:
                    {
                        ClockFormatArgs clockFormatArgs = (ClockFormatArgs)e.Value;
                        // Date and time formats arrive together in a ClockFormatArgs and are
                        // applied in one call.
                        OnSetClockDisplayFormat(clockFormatArgs.dateFormart, clockFormatArgs.timeFormat);
                        break;
                    }
                case MAIN_FORM_ACTION.RECEIVED_DISCONNECT_MSG:
                    {
                        // e.Value is an int passed to the disconnect message.
                        ShowDisconnectMessage((int)e.Value);
                        break;
                    }
                case MAIN_FORM_ACTION.UPDATE_NUMBER_INPUT_ANALOG:
                    {
                        int nMaxAnalogInput_n = (int)e.Value;
                        // The analog input count is applied to the active server, not to a name
                        // from the args, and to the hardware setup page.
                        outlookTitlebarWorkMode.ConnectionManagement.SetNumOfAnalogInputs(ActiveServer, nMaxAnalogInput_n);
                        hardwareSetup.SetNumberOfAnalogVideoInput(nMaxAnalogInput_n);
                        break;
                    }
                case MAIN_FORM_ACTION.INDICATE_CHANNELS_ENABLE:
                    {
                        // Every control on the search panel except the search display and the
                        // current-time panel follows e.Success. Then the display's mouse and
                        // selection input, the bookmark form, the two menu items and the layout
                        // button follow it too.
                        bool enable = e.Success;
                        foreach (Control ctrl in panelSearchBackground.Controls)
                        {
                            if (ctrl != this.displaySearch && ctrl != this.panelCurrentTime)
                            {
                                ctrl.Enabled = enable;
                            }
                        }
                        // On enable, playback is turned off in panorama. Otherwise, while the
                        // bookmark form is visible, the play buttons are turned on.
                        if (enable)
                        {
                            if (displaySearch.UsedPanorama)
                            {
                                SearchEnablePlayback(false);
                            }
                            else if (bookMarkForm.Visible == true)
                            {
                                SetSearchPlayButtonsEnable(true);
                            }
                        }
                        displaySearch.AcceptMouse = enable;
                        displaySearch.SelectionAreaCollectionEnable = enable;
                        bookMarkForm.Enabled = enable;

                        menuItemDisableAll.Enabled = enable;
                        menuItemResetDigital.Enabled = enable;
                        buttonDisplayLayoutSearch.Enabled = enable;
                        break;
                    }
                case MAIN_FORM_ACTION.RECEIVED_RELOAD_PERMISSION_TREE:
                    {
                        ReloadPermissionTreeFunction();
                        break;
                    }
                case MAIN_FORM_ACTION.RECEIVED_RELOAD_TREE:
                    {
                        ReloadTreeFunction();
                        break;
                    }
                case MAIN_FORM_ACTION.RECEIVED_RELOAD_CHANNELS:
                    {
                        ReloadChannelFunction();
                        break;
                    }
                case MAIN_FORM_ACTION.UPDATE_ENABLED_CHANNEL_LIST:
                    {
                        // Only the name comes from the args. The channel vector passed in is the
                        // form's own vctEnabledChannel field.
                        OnSetEnabledChannel(e.Name, vctEnabledChannel);
                        break;
                    }
                case MAIN_FORM_ACTION.SHOW_NO_CONNECTION_OFFLINE_SETUP:
                    {
                        this.ShowOfflineSetupDialog();
                        break;
                    }
                case MAIN_FORM_ACTION.SHOW_DWM_MESSAGE:
                    {
                        // If languages have not loaded yet, the message is put off by a one-shot
                        // 1000 ms timer. SynchronizingObject makes Elapsed run on the form's
                        // thread, and AutoReset false makes it fire once. Each such action creates
                        // a new timer in the field.
                        if (isLoadedLanguage)
                        {
                            ShowDWMRunningMessage();
                        }
                        else
                        {
                            timerShowWarningMessage = new System.Timers.Timer(1000);
                            timerShowWarningMessage.SynchronizingObject = this;
                            timerShowWarningMessage.Elapsed += new ElapsedEventHandler(timerShowWarningMsg_Elapsed);
                            timerShowWarningMessage.AutoReset = false;
                            timerShowWarningMessage.Enabled = true;
                        }

                        break;
                    }
                case MAIN_FORM_ACTION.UPDATE_MAX_AUDIO_VIDEO_INPUT:
                    {
                        // The two maxima from Value1 and Value2 are stored on the first config
                        // entry for the active server. If no entry matches, nothing changes.
                        for (int i = 0; i < arrServerConfigs.Count; i++)
                        {
                            if (((ServerInfoSupport)arrServerConfigs[i]).serverIP.CompareTo(activeServer) == 0)
                            {
                                ((ServerInfoSupport)arrServerConfigs[i]).nMaxAudioInputSupport = (int)e.Value1;
                                ((ServerInfoSupport)arrServerConfigs[i]).nMaxVideoInputSupport = (int)e.Value2;
                                break;
                            }
                        }
                        break;
                    }
                case MAIN_FORM_ACTION.SET_IO_CARD_COM_SETUP:
                    {
                        // The watchdog port is set from strPortPtzWDName at 9600 baud for the one
                        // card model tested and 19200 for all others. The 19200 rate also applies
                        // when no config matches the active server, because the type then stays
                        // NONE.
                        CSEnvironment.IOCARD_MODEL IOCardType = IOCARD_MODEL.NONE;
                        isNeedToUpdateIOCardPort = false;
                        systemSetup.UpdateIOCardPortMT(strPortPtzWDName);
                        for (int i = 0; i < arrServerConfigs.Count; i++)
                        {
                            if (((ServerInfoSupport)arrServerConfigs[i]).serverIP.CompareTo(activeServer) == 0)
                            {
                                IOCardType = ((ServerInfoSupport)arrServerConfigs[i]).mIOCardType;
                                break;
                            }
                        }
                        if (IOCardType == IOCARD_MODEL.VIVOTEK_IO)
                        {
                            systemSetup.SetPtzWatchdogSetup(new PTZ_WatchdogSetup(strPortPtzWDName, 9600));
                        }
                        else
                        {
                            systemSetup.SetPtzWatchdogSetup(new PTZ_WatchdogSetup(strPortPtzWDName, 19200));
                        }
                        // A pending system config save runs through the save button's handler, and
                        // the flag is cleared afterwards.
                        if (isNeedToUpdateSystemConfig)
                        {
                            this.buttonSystemSetupSave_Click(this, EventArgs.Empty);
                            isNeedToUpdateSystemConfig = false;
                        }
                        break;
                    }
                case MAIN_FORM_ACTION.CLOSE_LOADING_FONT_APP_SPLASH_SCREEN:
                    {
                        // The splash screen is closed only if a splash form exists.
                        if (SplashScreenFade.SplashForm != null)
                        {
                            SplashScreenFade.CloseForm();
                        }
                        break;
                    }
                case MAIN_FORM_ACTION.SHOW_LIST_CORRUPTED_FILE_MESSAGE:
                    {
                        ShowListCorruptedFileMessage((CSFileInfoStruct)e.Value);
                        break;
                    }
                case MAIN_FORM_ACTION.FULL_TREE_LOADED:
                    {
                        // The groups and favorite channels come before the sites, which complete the tree.
                        if (LoadSavedGroups(e.Value))
                            break;
                        // as yields null when e.Value is not a CSServerStruct. FullTreeLoaded runs
                        // after the sites are loaded.
                        LoadSavedSites(e.Value as CSServerStruct);
                        FullTreeLoaded();
                        break;
                    }
                default:
                    break;
            }
        }
    }


}
