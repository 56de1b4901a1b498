/*
 * Handles work mode changes and clock formatting for the main form. ShowTextOverlaySetup and
 * SetClockDisplayFormat move requests onto the UI thread through SetMainFormDelegate, or call
 * SetMainForm directly, each carrying a MAIN_FORM_ACTION code. OnSetClockDisplayFormat turns
 * numeric format codes into .NET date and time format strings and passes them to every child
 * control. RequestWorkMode winds down the current mode and sends native messages through
 * I3Wrapper.ParameterFromCSharp: search pause or play, the new work mode and the live audio
 * channel. ChangeToSearchOffline saves the previous mode, stores the new one and rebuilds tabs,
 * overlays and search views for LIVE or SEARCH.
 */
#region Using directives

using System;
using System.Windows.Forms;

using GCMain = GraphicControls.Controls.PELBETRO_Specific.Main_Form;
using GCI3DVR = GraphicControls.Controls.PELBETRO_Specific;
using GCMisc = GraphicControls.Controls.Misc;
using InternalCSEnv = CSEnvironment;
using CSRemote = CPPWrapper;

#endregion
namespace ClientInterface{
    public partial class MainForm : GCI3DVR.Main_Form.MainForm, GCI3DVR.Globalization_Interface.GlobalizationInterface{

        //*************************************************
        /// <summary>
        /// New extended functions
        /// </summary>
        //*************************************************
        #region Control Interface For Panorama Display
        internal void ShowTextOverlaySetup(bool _show)
        {
            // On a non-UI thread the request is queued with BeginInvoke, which returns without
            // waiting for the UI thread. If no delegate is assigned, nothing happens.
            if (this.InvokeRequired)
            {
                if (SetMainFormDelegate != null)
                {
                    this.BeginInvoke(SetMainFormDelegate, new object[] { this, new GCMain.ThreadMainFormEventArgs(GCMain.MAIN_FORM_ACTION.SHOW_TEXT_OVERLAY_SETUP, _show) });
                }
            }
            else
            {
                this.SetMainForm(this, new GCMain.ThreadMainFormEventArgs(GCMain.MAIN_FORM_ACTION.SHOW_TEXT_OVERLAY_SETUP, _show));
            }
        }

        /// <summary>
        /// Alt+F4 is swallowed here. Returning true marks the key as handled, so it never reaches
        /// the base processing. All other keys go to the base class unchanged.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keys)
        {
            Keys RequiredKeys = Keys.F4 | Keys.Alt;

            // The test passes when every bit of F4 and Alt is set in keys, so extra modifiers such
            // as Ctrl or Shift still match.
            if ((RequiredKeys & keys) == RequiredKeys)
            {
                return true;
            }

            return base.ProcessCmdKey(ref msg, keys);
        }
        #endregion

        #region Interface...

        /// <summary>
        /// Unlike ShowTextOverlaySetup, this uses Invoke, so a worker-thread caller blocks until
        /// the UI thread has handled the CLOCK_FORMAT action. ClockFormatArgs carries the two raw
        /// codes.
        /// </summary>
        internal void SetClockDisplayFormat(int _dateFormat, int _timeFormat)
        {
            ClockFormatArgs setupClockFormat = new ClockFormatArgs(_dateFormat, _timeFormat);

            if (this.InvokeRequired)
            {
                if (SetMainFormDelegate != null)
                    this.Invoke(SetMainFormDelegate, new object[] { this, new GCMain.ThreadMainFormEventArgs(GCMain.MAIN_FORM_ACTION.CLOCK_FORMAT, setupClockFormat) });
            }
            else
            {
                this.SetMainForm(this, new GCMain.ThreadMainFormEventArgs(GCMain.MAIN_FORM_ACTION.CLOCK_FORMAT, setupClockFormat));
            }
        }

        /// <summary>
        /// Date codes 0, 1 and 2 select day-first, month-first and year-first order. Time code 0
        /// gives a 12-hour clock with an AM/PM designator, and 1 gives a 24-hour clock. Any other
        /// code leaves that string empty, and the empty string is still pushed to every control
        /// below.
        /// </summary>
        public void OnSetClockDisplayFormat(int _dateFormat, int _timeFormat)
        {
            string
                strDateFormat = string.Empty,
                strTimeFormat = string.Empty;

            switch (_dateFormat)
            {
                case 0:
                    strDateFormat = "dd/MM/yyyy";
                    break;
                case 1:
                    strDateFormat = "MM/dd/yyyy";
                    break;
                case 2:
                    strDateFormat = "yyyy/MM/dd";
                    break;
            }

            // Example: 14:05:09 shows as "02:05:09 PM" under code 0 and as "14:05:09" under code
            // 1.
            switch (_timeFormat)
            {
                case 0:
                    strTimeFormat = "hh:mm:ss tt";
                    break;
                case 1:
                    strTimeFormat = "HH:mm:ss";
                    break;
            }

            this.timeCurrent.StrTimeFormat = strTimeFormat;

            this.clock.DateFormat = strDateFormat;
            this.clock.TimeFormat = strTimeFormat;

            this.timeSearch.TimeFormat = strTimeFormat;

            // This reads back the clock's TimeFormat that was assigned just above, rather than
            // using the local string.
            this.intelliGuard.TimeFormat = this.clock.TimeFormat;

            //string value that indicated the date & time format will set to
            //main form's each component.
            this.displayLive.SetClockDisplayFormat(strDateFormat, strTimeFormat);
            this.displaySearch.SetClockDisplayFormat(strDateFormat, strTimeFormat);
            this.scheduleSetup.SetClockDisplayFormat(strDateFormat, strTimeFormat);
            this.bookMarkForm.SetClockDisplayFormat(strDateFormat, strTimeFormat);
            // hardwareSetup, intelliZoneSetup and csmSearchResult take only the time format.
            this.hardwareSetup.SetClockDisplayFormat(strTimeFormat);
            this.intelliZoneSetup.SetClockDisplayFormat(strTimeFormat);
            this.logView.SetClockDisplayFormat(strDateFormat, strTimeFormat);
            this.searchMultiLogsForm.SetClockDisplayFormat(strDateFormat, strTimeFormat);
            this.csmSearchResult.SetClockDisplayFormat(strTimeFormat);
            this.systemSetup.SetClockDisplayFormat(strDateFormat, strTimeFormat);
        }

        /// <summary>
        /// The connection manager's mode and the highlighted main button are updated before the
        /// equality check, so a repeated request for the current mode still refreshes them.
        /// </summary>
        protected override void RequestWorkMode(InternalCSEnv.WORK_MODE _workMode)
        {
            this.outlookTitlebarWorkMode.ConnectionManagement.wMode = _workMode;

            SetActiveMainButton(_workMode);

            // When the requested mode is already active, no native message is sent. In LIVE, all
            // channels are regenerated as live first.
            if (workMode == _workMode)
            {
                if (this.workMode == InternalCSEnv.WORK_MODE.LIVE)
                    displayLive.GenerateOnChannelModeChangedForAllChannelsToLive();

                return;
            }

            #region [Search Offline Mode]
            // When leaving SEARCH, any open index or smart search form is closed by calling its
            // button click handler. A visible bookmark form is hidden, and the panorama button is
            // re-enabled only if the search display is not full screen.
            if (this.workMode == InternalCSEnv.WORK_MODE.SEARCH)
            {
                if (frmIndexSearch.Visible == true)
                    this.buttonCSMSearch_Click(this, EventArgs.Empty);

                if (frmSmartSearch.Visible == true)
                    this.buttonSmartSearch_Click(this, EventArgs.Empty);

                if (bookMarkForm.Visible == true)
                {
                    bookMarkForm.Visible = false;
                    bookMarkForm.InvisibleFormEvent();
                    this.buttonPanorama.Enabled = !this.displaySearch.FullScreen;
                }
            }
            #endregion

            #region [Live Mode]
            // Panorama is switched off on every real mode change, whatever the target mode.
            if (this.buttonPanorama.Active)
                this.buttonPanorama.Active = false;
            #endregion

            this.displayLive.ResetPTIZChannelParams();

            // User input is disabled only for a direct switch between LIVE and IDLE, in either
            // direction.
            if ((this.workMode == InternalCSEnv.WORK_MODE.LIVE && _workMode == InternalCSEnv.WORK_MODE.IDLE) ||
                (this.workMode == InternalCSEnv.WORK_MODE.IDLE && _workMode == InternalCSEnv.WORK_MODE.LIVE))
            {
                this.DisableUserInput();
            }

            // A running or paused search gets one native request covering every channel, since all
            // 64 mask bits are set. At this point workMode still holds the old mode, so leaving
            // LIVE pauses the search and leaving any other mode plays it.
            if (this.searchState != InternalCSEnv.SEARCH_STATE.STOP)
            {
                CSRemote.CSSearch_CommonMsg receive = new CSRemote.CSSearch_CommonMsg();
                receive.Init();
                receive.channel_mask = UInt64.MaxValue;

                if (this.workMode == InternalCSEnv.WORK_MODE.LIVE)
                    receive.mode = (byte)InternalCSEnv.SEARCH_STATE.PAUSE;
                else
                    receive.mode = (byte)InternalCSEnv.SEARCH_STATE.PLAY;

                CSRemote.I3Wrapper.ParameterFromCSharp(CSRemote.CS_MSG.SEARCH_REQ_FLAY, receive, 0);
            }

            this.ValidateSetupSettings();

            // Entering LIVE restores the tree view to the mode saved in viewingPrevMode.
            if (_workMode == InternalCSEnv.WORK_MODE.LIVE)
                this.ResetSimpleAdvanceTreeMode(this.viewingPrevMode);

            #region [PAC BackupUtility Result Code]
            // For any target other than SEARCH, the entries of arrPACSearchResult are checked in
            // order, and the scan stops at the first one FindPACSerchResult reports as found.
            if (_workMode != InternalCSEnv.WORK_MODE.SEARCH)
            {
                GCMisc.ExtApplication ExtAppItem = new GCMisc.ExtApplication(null, null, null);
                for (int i = 0; i < arrPACSearchResult.GetLength(0); i++)
                {
                    if (ExtAppItem.FindPACSerchResult(arrPACSearchResult[i]) == true)
                        break;
                }
            }
            #endregion

            // The first request for IDLE sends KEY_MSG with no payload. The flag is then cleared,
            // so later IDLE requests skip it.
            if (isFirstRequestSetupWorkMode == true && _workMode == InternalCSEnv.WORK_MODE.IDLE)
            {
                CSRemote.I3Wrapper.ParameterFromCSharp(CSRemote.CS_MSG.KEY_MSG, null, 0);

                isFirstRequestSetupWorkMode = false;
            }

            // The native side is told the requested mode as the integer value of WORK_MODE.
            CSRemote.CSWorkMode setWorkMode = new CSRemote.CSWorkMode();
            setWorkMode.Init();
            setWorkMode.wmode = (int)_workMode;
            CSRemote.I3Wrapper.ParameterFromCSharp(CSRemote.CS_MSG.SET_WORKMODE_REQ, setWorkMode, 0);

            CSRemote.CSCurrentLiveAudioChannel curLiveAudioChannel = new CSRemote.CSCurrentLiveAudioChannel();
            curLiveAudioChannel.Init();
            // With LIVE and a full-screen view, audio follows that view's index and server. If the
            // view itself is in search mode, the channel is -1. Every other case sends -1 with
            // ActiveServer.
            if (_workMode == InternalCSEnv.WORK_MODE.LIVE && displayLive.FullScreenView != null)
            {
                if (displayLive.FullScreenView.WorkMode == InternalCSEnv.WORK_MODE.SEARCH)
                    curLiveAudioChannel.nChannelID = -1;
                else
                    curLiveAudioChannel.nChannelID = displayLive.FullScreenViewIndex;

                InternalCSEnv.StringUtils.CopyStringToSbyteArray(displayLive.FullScreenView.ChannelAttr.Server, curLiveAudioChannel.server_name);
            }
            else
            {
                curLiveAudioChannel.nChannelID = -1;
                InternalCSEnv.StringUtils.CopyStringToSbyteArray(this.ActiveServer,
                    curLiveAudioChannel.server_name);
            }

            CSRemote.I3Wrapper.ParameterFromCSharp(CSRemote.CS_MSG.UPDATE_CURLIVE_AUDIOCHANNEL, curLiveAudioChannel, 0);
        }

        /// <summary>
        /// The old mode must be saved before workMode is overwritten, because the overlay teardown
        /// below switches on workModeOld. Targets other than LIVE and SEARCH only update these two
        /// fields.
        /// </summary>
        private void ChangeToSearchOffline(InternalCSEnv.WORK_MODE value)
        {
            workModeOld = workMode;
            workMode = value;

            switch (value)
            {
                case InternalCSEnv.WORK_MODE.LIVE:
                    // The tab, overlay and menu changes happen only when no server is connected.
                    // The division buttons are updated in every LIVE case.
                    if (outlookTitlebarWorkMode.ConnectionManagement.ConnectedServerCount == 0)
                    {
                        this.tabControlWorkMode.SelectedTab = this.tabPageLive;
                        this.panel_Top_Center.Visible = true;
                        this.menuItemDIV.Enabled = true;

                        this.displayLive.Refresh();

                        // Coming from SEARCH, only the search overlay is destroyed; from IDLE,
                        // none is. From any other mode, the search display and every setup page
                        // display lose their overlays before the live overlay is restored.
                        switch (this.workModeOld)
                        {
                            case InternalCSEnv.WORK_MODE.SEARCH:
                                this.displaySearch.OverlayDestroy();
                                break;
                            case InternalCSEnv.WORK_MODE.IDLE:
                                break;
                            default:
                                this.displaySearch.OverlayDestroy();
                                this.motionSetup.Display.OverlayDestroy();
                                this.videoSetup.Display.OverlayDestroy();
                                this.textOverlaySetup.Display.OverlayDestroy();
                                this.intelliGuard.Display.OverlayDestroy();
                                this.rulerSetup.Display.OverlayDestroy();
                                this.intelliZoneSetup.Display.OverlayDestroy();
                                this.ipCameraSetup.Display.OverlayDestroy();
                                this.mineNiaSetup.Display.OverlayDestroy();
                                this.visionCountSetup.Display.OverlayDestroy();
                                break;
                        }

                        this.displayLive.OverlayRestore();
                    }

                    SetCheckDivisionButtons(displayLive.DisplayLayout);
                    return;
                case InternalCSEnv.WORK_MODE.SEARCH:
                    {
                        #region [dump backup setting]
                        ReloadSearchModeSetting();
                        #endregion

                        SetMaxChannelSupportForSearchOffline();

                        // If the bookmark form has no date or time format yet, codes (1, 0) apply
                        // month-first dates and the 12-hour clock to all controls.
                        if (bookMarkForm.DateFormat.Length == 0 || bookMarkForm.TimeFormat.Length == 0)
                        {
                            OnSetClockDisplayFormat(1, 0);
                        }

                        // A new, default SendValueParams object is passed to the dump form, and
                        // e-mail backup is turned off while in search offline.
                        GCI3DVR.EMail_Setup.EMailSetup.SendValueParams emailParams = new GCI3DVR.EMail_Setup.EMailSetup.SendValueParams();
                        this.dumpForm.SetEmailParam(emailParams);
                        this.dumpForm.EnableEmailBackup = false;

                        this.tabControlWorkMode.SelectedTab = this.tabPageSearch;
                        this.panel_Top_Center.Visible = true;

                        this.buttonRotation.Enabled = false;

                        this.displaySearch.Refresh();
                        // This mirrors the LIVE teardown, with the live display taking the place
                        // of the search display.
                        switch (this.workModeOld)
                        {
                            case InternalCSEnv.WORK_MODE.LIVE:
                                this.displayLive.OverlayDestroy();
                                break;
                            case InternalCSEnv.WORK_MODE.IDLE:
                                break;
                            default:
                                this.displayLive.OverlayDestroy();
                                this.motionSetup.Display.OverlayDestroy();
                                this.videoSetup.Display.OverlayDestroy();
                                this.textOverlaySetup.Display.OverlayDestroy();
                                this.intelliGuard.Display.OverlayDestroy();
                                this.rulerSetup.Display.OverlayDestroy();
                                this.intelliZoneSetup.Display.OverlayDestroy();
                                this.ipCameraSetup.Display.OverlayDestroy();
                                this.mineNiaSetup.Display.OverlayDestroy();
                                this.visionCountSetup.Display.OverlayDestroy();
                                break;
                        }

                        this.displaySearch.ImageProcessingClean();
                        this.displaySearch.OverlayRestore();

                        GCI3DVR.Video_Display.View_Descriptor[] arrViews = this.displaySearch.Views;
                        GCI3DVR.Video_Display.Screen_Descriptor[] arrScreens = this.displaySearch.Screens;
                        // Each view's channel data is blanked and its time bar labelled with a
                        // 1-based number, so view 0 becomes "Channel 1".
                        for (int i = 0; i < arrViews.Length; i++)
                        {
                            //Clear the existing channel names
                            this.displaySearch.SetChannelParams(i, string.Empty, string.Empty,
                                InternalCSEnv.VIDEO_DATA_RESOLUTION.NOT_SPECIFIE, false, false, false, false, false, false, false);
                            this.timeSearch.SetScreenAttributes(arrViews[i].ScreenNumber, true, i, "Channel " + (i + 1).ToString());
                        }
                        // The search is reset to STOP and individual search is unchecked, so
                        // playback starts from a stopped state.
                        SetSearchState(InternalCSEnv.SEARCH_STATE.STOP);
                        checkBoxIndividualSearch.Checked = false;

                        this.buttonDumpForm.Enabled = true;
                        if (this.displaySearch.UsedPanorama == true)
                        {
                            this.buttonPanorama.Active = false;
                        }

                        this.SetChannelPermissionForMode(InternalCSEnv.WORK_MODE.SEARCH);

                        // The time bar is reset before moving to the start of the data. The
                        // date-changed handler is then called directly with null event args.
                        this.timeSearch.ResetDefaultState();

                        this.MoveToBeginOfData();
                        this.calendar_OnDateChangedHandler(this, null);

                        this.displaySearch.GenerateOnChannelDroppedEvent();
                        // With no enabled views the search display is disabled. Otherwise it is
                        // enabled and the tracker-changed event is raised so the views pick up the
                        // current position.
                        if (displaySearch.NumberEnabledViews == 0)
                        {
                            this.displaySearch_OnDisableDisplayView(this, true);
                        }
                        else
                        {
                            this.displaySearch_OnDisableDisplayView(this, false);
                            this.timeSearch.GenerateOnTrackerChangedEvent();
                        }

                        this.outlookTitlebarWorkMode.ConnectionManagement.EnableToolButton(false);

                        this.menuItemMsg.Text = this.strSearchOffline;

                        this.menuItemLiveMode.Checked = false;
                        this.menuItemResetDigital.Enabled = true;

                        SetCheckDivisionButtons(displaySearch.DisplayLayout);

                        // This is cleared only at the end of the SEARCH setup, after all the steps
                        // above have finished.
                        isLoadingSearchOffline = false;
                    }
                    break;
                default:
                    {
                        return;
                    }
            }
        }
        #endregion
    }
}
