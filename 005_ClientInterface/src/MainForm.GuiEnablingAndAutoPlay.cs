/*
 * Keeps the main window's controls in step with the current work mode (live, search or setup), the
 * number of channels the system supports and whether the panorama layout is in use, and drives
 * playback for offline search. Several public entry points have a thread-marshaling twin (the
 * methods ending in MT, and SetAutoLogout). Each twin hands the call to the UI thread through
 * Invoke with a stored delegate, and does nothing if that delegate is null. Per-server search
 * settings are kept in serverSearchModeSettings, keyed by server name. The active server's entry
 * supplies the time zone for the UTC conversions, and each server's entry holds the playback delay
 * mirrored on trackBarSearchDelay. Other code here launches an external update helper from a
 * worker thread, reads a string value from the registry, checks a daily time window against the
 * local clock and merges per-server IO card details into arrServerConfigs.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Data;
using System.Threading;
using System.IO;
using CSEnvironment;
using Resources;
using CPPWrapper;
using GraphicControls.Controls;
using GraphicControls.Controls.Buttons;
using GraphicControls.Controls.PELBETRO_Specific.Video_Display;
using GraphicControls.Controls.PELBETRO_Specific.VisionCount_Setup;
using GraphicControls.Controls.TabControls;
using GraphicControls.Controls.Misc;
using GraphicControls.Controls.PELBETRO_Specific.Main_Form;

namespace ClientInterface
{
	public partial class MainForm: GraphicControls.Controls.PELBETRO_Specific.Main_Form.MainForm, 
        GraphicControls.Controls.PELBETRO_Specific.Globalization_Interface.GlobalizationInterface
	{
        

        /// <summary>
        /// Polled by a timer after an instant search starts. Each tick checks every channel in
        /// currentChannelMask whose view is in search mode. The timer keeps running until none of
        /// their screens is still looking for a frame; then all channels are switched back to live
        /// and the timer stops.
        /// </summary>
        private void timerInstantSearchPlay_OnTick(object sender, EventArgs e)
        {
            Screen_Descriptor[] Screens = displayLive.Screens; 
		    View_Descriptor[] Views = displayLive.Views;
            for (int i = 0; i < m_nMaxChannelSupport; i++)
            {
			    // Bit i of the channel mask: Math.Pow returns a double, but powers of two are
			    // exact, so for i = 3 the cast gives 8 (binary 1000). Views is indexed by channel
			    // number, while Screens is reached through each view's ScreenNumber.
			    ulong mask = (ulong)Math.Pow(2, i);
			    if (((mask & this.currentChannelMask) == 0) || Views[i].WorkMode != WORK_MODE.WORK_MODE_SEARCH)
				    continue;
			    // One channel still searching is enough to return early, and the next tick repeats
			    // the whole scan.
			    if (Screens[Views[i].ScreenNumber].timeSearchInstant.State == DISPLAY_INSTANT_SEARCH_STATE.STATE_SEARCHING_V_I_FRAME || Screens[Views[i].ScreenNumber].timeSearchInstant.State == DISPLAY_INSTANT_SEARCH_STATE.STATE_SEARCHING_I_FRAME_ONLY)
				{
                    // Searching is still in process.
                    return;
                }
            }
            //Right here, it means that Searches has been done.
            displayLive.GenerateOnChannelModeChangedForAllChannelsToLive();		
		    // Reached only when no selected search channel is still searching. The switch to live,
		    // the repaint and the focus therefore happen once, and stopping the timer keeps it
		    // from firing again.
		    displayLive.Invalidate(false);

		    displayLive.Focus();
		    timerInstantSearchPlay.Stop();
        }

        /// <summary>
        /// Raised by the search display with bDisable true to lock the search panel and false to
        /// unlock it. When locking, the index search form is closed through its button handler and
        /// the bookmark form is hidden. The timeline also loses its bookmark reactivation and its
        /// channel selection.
        /// </summary>
        private void displaySearch_OnDisableDisplayView(object sender, bool bDisable)
        {
            if (bDisable)
            {
                if (frmIndexSearch.Visible)
                {
                    buttonCSMSearch_Click(this, EventArgs.Empty);
                }

                if (bookMarkForm.Visible)
                {
                    bookMarkForm.Visible = false;
                    bookMarkForm.InvisibleFormEvent();
                    // The panorama button comes back only outside full-screen.
                    buttonPanorama.Enabled = !displaySearch.FullScreen;
                }

                timeSearch.ReActiveBookmark = false;
                timeSearch.SelectedChannelsMask = 0; //Deselect all channels
            }

            // Every sibling of displaySearch is toggled, with one exception. The advanced-search
            // tab control itself stays enabled, and only the controls on its pages other than
            // tabPagePAC are toggled, so that page stays usable in both states.
            foreach (Control panelSearchBackgroundChildControl in panelSearchBackground.Controls)
            {
                if (panelSearchBackgroundChildControl != displaySearch)
                {
                    if (panelSearchBackgroundChildControl == tabControlAdvanceSearch)
                    {
                        foreach (GraphicControls.Controls.TabControls.TabPage tabPage in tabControlAdvanceSearch.TabPages)
                        {
                            if (tabPage != tabPagePAC)
                            {
                                foreach (Control childControl in tabPage.Controls)
                                {
                                    childControl.Enabled = !bDisable;
                                }
                            }
                        }

                        // These do not depend on bDisable. Smart search follows the full-screen
                        // state, and with the normal search source the index search button is
                        // always left disabled.
                        buttonSmartSearch.Enabled = displaySearch.FullScreen;

                        if (searchSource == SEARCH_SOURCE.SEARCH_SOURCE_NORMAL)
                        {
                            buttonCSMSearch.Enabled = false;
                        }

                    }
                    else
                    {
                        panelSearchBackgroundChildControl.Enabled = !bDisable;
                    }
                }
            }
            // EnableButtonDumpForm receives bDisable unchanged, on both the lock and the unlock
            // path.
            EnableButtonDumpForm(bDisable);
        }

        public TimeZoneExtended GetCurrentServerTimeZone()
        {
            // Settings are looked up by the active server's name. A server with no stored entry
            // gets a default-constructed TimeZoneExtended instead of failing on the missing entry.
            SearchModeSettings settings = (SearchModeSettings)serverSearchModeSettings[ActiveServer];
            if (settings == null)
            {
                return new TimeZoneExtended();
            }
            return settings.timeZone;
        }

        /// <summary>
        /// Returns the same ArrayList instance held in vctEnabledChannel, not a copy, so changes
        /// made by callers show up here.
        /// </summary>
        public ArrayList EnabledChannel
        {
            get
            {
                return vctEnabledChannel;
            }
        }

        /// <summary>
        /// Reads the ReadyToOverwrite string from a settings key under HKEY_LOCAL_MACHINE, opened
        /// read-only. Returns an empty string when the key is missing, the value is absent or the
        /// value is not a string; the failed cast is swallowed and statement keeps its initial
        /// empty value.
        /// </summary>
        private static string ReadyRegReadyToUpdate() 
        {
            string keyName = @"SOFTWARE\PELBETRO\I3Pro\Settings";

            Microsoft.Win32.RegistryKey hklm = Microsoft.Win32.Registry.LocalMachine;
            Microsoft.Win32.RegistryKey hkcuSubKey = hklm.OpenSubKey(keyName, false);

            if (hkcuSubKey == null)
            {
                hklm.Close();
                return "";
            }
            string statement = "";

            try
            {
                statement = (string)hkcuSubKey.GetValue("ReadyToOverwrite");
            }
            catch
            {
            }
            finally
            {
                hklm.Close();
            }

            if (statement != null)
                return statement;

            return "";
        }

        /// <summary>
        /// The check runs on its own lowest-priority STA thread, so enumerating processes and
        /// launching the helper do not block the UI thread. The thread is started and never joined.
        /// </summary>
        private void CheckAutoUpdate()
        {
            Thread checkThread = new Thread(new ThreadStart(this.CheckAutoUpdateThreadProc));
            checkThread.Priority = ThreadPriority.Lowest;
            checkThread.SetApartmentState(ApartmentState.STA);
            checkThread.Start();
        }

        /// <summary>
        /// Launches the update helper from its subfolder, passing the server's version, this
        /// executable's path and a platform tag. Nothing is launched if a helper process is already
        /// running or the site version string cannot be parsed.
        /// </summary>
        private void CheckAutoUpdateThreadProc()
        {
            string strExePath = "I3Update";
            string strExeFilename = "I3Update.exe";
            string strExeFileFullPath = strExePath + "\\" + strExeFilename;

            // The running check uses the file name without its extension, because
            // Process.GetProcessesByName matches process names, which omit ".exe".
            Process[] processes = Process.GetProcessesByName(Path.GetFileNameWithoutExtension(strExeFileFullPath));
            if (processes.Length > 0) //Special case , Process I3Update.exe existed.
                return;

            System.Text.RegularExpressions.Regex regexPattern1 = new System.Text.RegularExpressions.Regex(@"(?<build>\d+)\.(?<major>\d+)\.(?<minor>\d+)\.(?<revision>\d+)\s+\((?<time>.+)\)");

            System.Text.RegularExpressions.Regex regexPattern2 = new System.Text.RegularExpressions.Regex(@"(?<build>\d+)\.(?<major>\d+)\.(?<minor>\d+)\s+\((?<time>.+)\)");

            System.Text.RegularExpressions.Regex regexPattern3 = new System.Text.RegularExpressions.Regex(@"(?<build>\d+)\.(?<major>\d+)\s+\((?<time>.+)\)");


            System.Text.RegularExpressions.Regex regexPattern4 = new System.Text.RegularExpressions.Regex(@"(?<build>\d+)\.(?<major>\d+)\.(?<minor>\d+)\.(?<revision>\d+)\s+(?<type>\w+)\s+\((?<time>.+)\)");

            System.Text.RegularExpressions.Regex regexPattern5 = new System.Text.RegularExpressions.Regex(@"(?<build>\d+)\.(?<major>\d+)\.(?<minor>\d+)\s+(?<type>\w+)\s+\((?<time>.+)\)");

            System.Text.RegularExpressions.Regex regexPattern6 = new System.Text.RegularExpressions.Regex(@"(?<build>\d+)\.(?<major>\d+)\s+(?<type>\w+)\s+\((?<time>.+)\)");

            System.Text.RegularExpressions.Regex[] arrPatterns = { regexPattern1, regexPattern2, regexPattern3, regexPattern4, regexPattern5, regexPattern6 };

            string version = "";
            string type = "";
            foreach (System.Text.RegularExpressions.Regex pattern in arrPatterns)
            {
                System.Text.RegularExpressions.Match matchHashtag = pattern.Match(siteInformation.SiteVersion);
                if (matchHashtag.Success)
                {
                    version = matchHashtag.Groups["build"].Value + "." + matchHashtag.Groups["major"].Value;
                    type = matchHashtag.Groups["type"].Value;
                    break;
                }
            }

            // A site version that matches no pattern ends the check without launching anything.
            if (version == "")
                return;

            // Type "n" maps to "nvr" and "e" to "emb". Any other type, including none, leaves the
            // tag empty, so the last argument is blank.
            string sName = "";
            if (type == "n")
            {
                sName = "nvr";
            }

            if (type == "e")
            {
                sName = "emb";
            }

            ProcessStartInfo startInfo = new ProcessStartInfo(strExeFileFullPath);
            // For the example above the arguments are 5.1 "<path of this executable>" nvr. The
            // path is quoted because it may contain spaces.
            startInfo.Arguments = string.Format("{0} \"{1}\" {2}", version, Application.ExecutablePath,sName);
            startInfo.CreateNoWindow = false;
            startInfo.UseShellExecute = true;
            // A failed launch is ignored, and the application carries on without updating.
            try
            {
                Process.Start(startInfo);
            }
            catch 
            {
            }
        }

        private void menuItemMinimize_Click(object sender, EventArgs e)
        {
            this.WindowState = FormWindowState.Minimized;
        }

        /// <summary>
        /// Asks for confirmation only if the dump form reports a running session for the server. An
        /// empty server name selects the message about disconnecting all servers. Returns false
        /// only when the user does not press OK, and the dialog defaults to Cancel.
        /// </summary>
        public bool CheckRunningSessions(string _activeServer)
        {
            if (dumpForm.HasRunningSession(_activeServer))
            {
                string sMsg = _activeServer.Length == 0 ? strWarningBackupDisAllMsg : strWarningBackupDisOneMsg;                
                if (MessageBox.Show(this, sMsg, strDisconnectServerTitle, MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != DialogResult.OK)
                {
                    return false;
                }
            }
            return true;
        }

        private void buttonDumpForm_EnabledChanged(object sender, EventArgs e)
        {
            // Keeps the Backup menu item enabled exactly when the dump form button is.
            menuItemBackup.Enabled = buttonDumpForm.Enabled;
        }

        private void menuItemDeleteTempFiles_Click(object sender, EventArgs e)
        {
            // The native layer is told to delete temporary files only after an explicit OK, and
            // Cancel is the default button.
            if (MessageBox.Show(msgDeleteTempFolder, msgDeleteTempFolderTitle, MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.OK)
            {
                I3Wrapper.ParameterFromCSharp(CS_MSG.CSM_DELETE_TEMP_FILES, null, 0);
            }            
        }

        private void MainForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Every close request raised through this event is cancelled, whatever its reason, so
            // the form stays open.
            e.Cancel = true;
        }

        /// <summary>
        /// Callable from any thread. Off the UI thread the call goes through Invoke, which is
        /// synchronous, so the caller waits until the UI thread has applied it. If
        /// SetAutoLogoutDelegate is null, the request is dropped silently.
        /// </summary>
        public void SetAutoLogout( bool bEnable, int nTimeOut )
        {
            if ( InvokeRequired )
            {
                if ( SetAutoLogoutDelegate != null )
                {
                    Invoke(SetAutoLogoutDelegate, new object[2]{bEnable,nTimeOut});
                }
            }
            else
            {
                OnSetAutoLogout( bEnable, nTimeOut );
            }
        }

        private void OnSetAutoLogout( bool bEnable, int nTimeOut )
        {
            // The values are kept on the form and also passed on to userManagement.
            TimeOut = nTimeOut;
            bEnableAutoLogout = bEnable;
            userManagement.SetAutoLogout( bEnable, nTimeOut );
        }

        /// <summary>
        /// In the drive-through version the QTime menu item and panel are removed from the window,
        /// not just hidden; other versions leave them in place.
        /// </summary>
        private void ArrangeControls4DriveThroughVersion()
        {
            if (!isDriveThroughVersion)
                return;

            menuItemView.MenuItems.Remove(qTimeItem);

            panel_Left.Controls.Remove(QTimePanel);

        }

        private void MoveToBeginOfData() 
        {
            // Moves the calendar to the first day that has recordings.
            calendar.MoveToFirstRecordedDay(true);            
        }

        /// <summary>
        /// Same marshaling pattern as SetAutoLogout, using AutoPlayForOfflineSearchDelegate.
        /// </summary>
        public void AutoPlayForOfflineSearchMT(ulong channels)
        {
            if ( InvokeRequired )
            {
                if ( AutoPlayForOfflineSearchDelegate != null )
                {
                    Invoke( AutoPlayForOfflineSearchDelegate, new object[1]{ channels } );
                }
            }
            else
            {
                AutoPlayForOfflineSearch(channels);
            }
        }

        /// <summary>
        /// Starts forward playback from the beginning of the data for the given channels. This
        /// happens only when the search source is normal; with other sources the call does nothing.
        /// </summary>
        public void AutoPlayForOfflineSearch(ulong channel_mask)
        {
            if (searchSource == SEARCH_SOURCE.SEARCH_SOURCE_NORMAL)
            {
                // Leaves the panorama layout before playing by switching to full-screen on the
                // screen of the current full-screen view.
                if (displaySearch.DisplayLayout == DISPLAY_LAYOUT.LAYOUT_PANORAMA)
                {                    
                    displaySearch.SwitchFullScreen(displaySearch.FullScreenView.ScreenNumber);
                }

                // With panorama in use, the current timeline selection is kept if it shares any
                // channel with the requested mask; otherwise the lowest requested channel is
                // chosen. Example: channel_mask 0b1100 and selection 0b0001 share no bit, so the
                // loop stops at i = 2 and the selection becomes 0b0100. If channel_mask is 0, the
                // loop finds nothing and the selection stays as it was.
                if (timeSearch.UsedPanorama)
                {
                    ulong currentChannelMask = timeSearch.SelectedChannelsMask;
                    if ((channel_mask & currentChannelMask) == 0)
                    {
                        for (int i = 0; i < m_nMaxChannelSupport; i++)
                        {
                            if ((channel_mask & (((ulong )1) << i)) != 0)
                            {
                                currentChannelMask = (((ulong)1) << i);
                                break;
                            }
                        }
                    }                    
                    timeSearch.SelectedChannelsMask = currentChannelMask;
                }
                else
                {
                    timeSearch.SelectedChannelsMask = channel_mask;
                }

                // Playback always uses the full requested mask, even when the timeline selection
                // was narrowed above.
                selectedChannelsMaskForPlayback = channel_mask;
                ChannelMaskForPlayback = selectedChannelsMaskForPlayback;

                // Order matters here. The position jumps to the start first, then the zoom request
                // flag is set, then forward play is triggered, so that a later ZoomMaxTimeSearch
                // call finds the flag set.
                buttonSearchJumpStartEnd_Click(buttonSearchJumpStart, EventArgs.Empty);

                isRequestZoomADM = true;
                buttonSearchPlay_Toggled(buttonSearchPlayFW, EventArgs.Empty);
            }
        }

        /// <summary>
        /// One-shot: zooms the timeline to its maximum only after AutoPlayForOfflineSearch has set
        /// isRequestZoomADM. It clears the flag, so repeated calls do nothing until the next auto
        /// play.
        /// </summary>
        public void ZoomMaxTimeSearch()
        {
            if (isRequestZoomADM)
            {
                isRequestZoomADM = false;
                timeSearch.ZoomInToMax(0);
            }
        }

        /// <summary>
        /// Same marshaling pattern, using UpdateTrackBarSearchDelayDelegate with the three
        /// arguments packed in order.
        /// </summary>
        public void UpdateTrackBarSearchDelayMT(int delay, bool needReplay, string server)
        {
            if (InvokeRequired)
            {
                if (UpdateTrackBarSearchDelayDelegate != null)
                {
                    Invoke(UpdateTrackBarSearchDelayDelegate, new object[3] { delay, needReplay, server });
                }
            }
            else
            {
                UpdateTrackBarSearchDelay(delay, needReplay, server);
            }
        }

        /// <summary>
        /// Applies a playback delay reported for one server. Servers with no stored settings are
        /// ignored.
        /// </summary>
        public void UpdateTrackBarSearchDelay(int delay, bool needReplay, string server)
        {
            if (!serverSearchModeSettings.ContainsKey(server))
            {
                return;
            }

            // The delay is clamped into [1, Maximum]: 0 becomes 1, and anything above the trackbar
            // maximum becomes the maximum. The floor is applied last, so 1 wins if Maximum were
            // ever below 1.
            int newValue = delay;
            if (newValue > trackBarSearchDelay.Maximum)
            {
                newValue = trackBarSearchDelay.Maximum;
            }

            if (newValue < 1)
            {
                newValue = 1;
            }

            SearchModeSettings settings = (SearchModeSettings)serverSearchModeSettings[server];
            // The clamped value is stored in that server's settings in every mode, including when
            // the server is not the active one.
            settings.delay = newValue;
            // In live mode the instant playback speed for that server is updated and the display
            // repainted.
            if (WorkMode == WORK_MODE.WORK_MODE_LIVE)
            {
                displayLive.UpdateInstantSpeed(server, (short)newValue);
                displayLive.Invalidate();
            }
            // The trackbar and any replay concern only the active server in search mode. If the
            // trackbar already shows the value, the method ends here without a replay.
            if (String.Compare(ActiveServer, server) == 0 && WorkMode == WORK_MODE.WORK_MODE_SEARCH)
            {
                if (trackBarSearchDelay.Value == newValue)
                {
                    return;
                }

                // The release handler is detached while Value is set, so this programmatic update
                // cannot run the handler meant for user changes; it is reattached straight after.
                trackBarSearchDelay.ValueChangedOnButtonRelease -= new System.EventHandler(this.trackBarSearchDelay_ValueChangedOnButtonRelease);
                trackBarSearchDelay.Value = settings.delay;
                trackBarSearchDelay.ValueChangedOnButtonRelease += new System.EventHandler(this.trackBarSearchDelay_ValueChangedOnButtonRelease);
                // Nothing is playing when the search state is idle, so there is nothing to
                // restart.
                if (searchState == SEARCH_STATE.IDLE)
                    return;

                // The replay request is rebuilt from the current controls: playback channel mask,
                // the new delay, skip count, key-frames-only toggle, tracker mode and audio
                // channel mask. It is sent as urgent or normal to match the current playback
                // state; any other state sends nothing.
                if (needReplay)
                {
                    CSSearch_CommonMsg searchMsg = new CSSearch_CommonMsg();
                    searchMsg.Init();
                    searchMsg.channel_mask = ChannelMaskForPlayback;
                    searchMsg.frame_delay = (ushort)trackBarSearchDelay.Value;
                    searchMsg.frames_to_skip = (byte)trackBarSearchSkip.Value;
                    searchMsg.only_iframe = buttonToggleKeyFramesOnly.Active;
                    searchMsg.mode = (byte)(timeSearch.GlobalTracker ? SEARCH_MODE.GLOBAL_TRACKER : SEARCH_MODE.CHANNEL_TRACKER);
                    searchMsg.audio_mask = timeSearch.SelectedAudioChannelsMask;

                    if (searchState == SEARCH_STATE.PLAY_BACK_URGENT)
                    {
                        I3Wrapper.ParameterFromCSharp(CS_MSG.CSM_SEARCH_PLAY_REQUEST_URGENT, searchMsg, 0);
                    }
                    else if (searchState == SEARCH_STATE.PLAY_BACK)
                    {
                        I3Wrapper.ParameterFromCSharp(CS_MSG.CSM_SEARCH_PLAY_REQUEST, searchMsg, 0);
                    }
                }
            }
        }

        /// <summary>
        /// Playback stays disabled when no view is enabled, or when panorama is in use and the
        /// panorama layout is shown.
        /// </summary>
        public void EnablePlaybackButtons()
        {
            if (displaySearch.NumberEnabledViews > 0)
            {
                if (displaySearch.UsedPanorama && displaySearch.DisplayLayout == DISPLAY_LAYOUT.LAYOUT_PANORAMA)
                {
                    SearchEnablePlayback(false);    
                }
                else
                {
                    SearchEnablePlayback(true);
                }
            }
            else
            {
                SearchEnablePlayback(false);
            }
        }

        /// <summary>
        /// Checks whether the local clock's current time lies in a daily window given in hours and
        /// minutes. Seconds are ignored and both ends are inclusive. Equal start and end mean the
        /// window covers the whole day.
        /// </summary>
        public bool IsVSCActive(VSCDateTime startTime, VSCDateTime endTime)
        {
            VSCDateTime _now = new VSCDateTime();
            _now.nHours = DateTime.Now.Hour;
            _now.nMinutes = DateTime.Now.Minute;
            long _nstart = startTime.nHours * 60 + startTime.nMinutes;
            long _nend = endTime.nHours * 60 + endTime.nMinutes;
            if (_nstart == _nend)
            {
                return true;
            }
            long _nnow = _now.nHours * 60 + _now.nMinutes;

            // A window that does not cross midnight, such as 08:00 to 17:00 (480 to 1020 minutes),
            // is active only between its ends.
            if (_nend > _nstart)
            {
                if (_nnow < _nstart || _nnow > _nend)
                    return false;
            }
            else
            {
                // A window that wraps past midnight, such as start 22:00 (1320) and end 06:00
                // (360), marks 23:30 (1410) as active. It marks 12:00 (720) as inactive, because
                // that time lies after the end and before the start.
                if (_nnow > _nend && _nnow < _nstart)
                    return false;
            }

            return true;
        }

        public void SetNumberOfVideoInput(int number)
        {
            hardwareSetup.SetNumberOfAnalogVideoInput(number);
        }

        /// <summary>
        /// In the panorama layout of search mode only the form is disabled and panel_Top_Center is
        /// left alone. Otherwise the panel is disabled explicitly as well.
        /// </summary>
        private void DisableUserInput()
        {
            if (WorkMode == WORK_MODE.WORK_MODE_SEARCH &&
                displaySearch.UsedPanorama &&
                displaySearch.DisplayLayout == DISPLAY_LAYOUT.LAYOUT_PANORAMA)

            {
                Enabled = false;    
            }
            else
            {
                panel_Top_Center.Enabled = false;
                Enabled = false;
            }
        }

        private void EnableUserInput()
        {
            // While several servers are connecting, the call is ignored and input stays disabled.
            if (bIsMultiConnecting) return;

            if (WorkMode == WORK_MODE.WORK_MODE_SEARCH &&
                displaySearch.UsedPanorama &&
                displaySearch.DisplayLayout == DISPLAY_LAYOUT.LAYOUT_PANORAMA)
                Enabled = true;
            else
            {
                panel_Top_Center.Enabled = true;
                Enabled = true;
            }

            // In search mode the current-time panel is usable only when individual search is off.
            if (WorkMode == WORK_MODE.WORK_MODE_SEARCH)
            {
                panelCurrentTime.Enabled = !checkBoxIndividualSearch.Checked;
            }
        }

        /// <summary>
        /// Sets which search layout buttons and division menu items are usable for the given
        /// channel count, and shrinks the current layout when it no longer fits. Nothing changes
        /// while panorama is in use or the dump form is visible.
        /// </summary>
        private void SetEnableDivisionButtons(int _MaxChannelSupport)
        {
            if (displaySearch.UsedPanorama || dumpForm.Visible)
            {
                return;
            }

            // With no enabled view, the top panel and the division menu are disabled. For 10
            // channels or fewer, a layout larger than 10 is also reduced to 10.
            if (displaySearch.NumberEnabledViews > 0)
            {
                panel_Top_Center.Enabled = true;
                menuItemDIV.Enabled = true;
            }
            else
            {
              
                panel_Top_Center.Enabled = false;
                menuItemDIV.Enabled = false;

                if (_MaxChannelSupport <= 10)
                {
                    if (displaySearch.DisplayLayout > DISPLAY_LAYOUT.LAYOUT_10
                        && displaySearch.DisplayLayout != DISPLAY_LAYOUT.LAYOUT_PANORAMA)
                    {
                        displaySearch.DisplayLayout = DISPLAY_LAYOUT.LAYOUT_10;
                    }
                }
                return;
            }

            // Every size up to 36 is enabled first, and 64 is always disabled. The checks below
            // then disable the sizes that the channel count cannot fill.
            menuItemDIV4.Enabled = true;
            menuItemDIV6.Enabled = true;
            menuItemDIV9.Enabled = true;
            menuItemDIV10.Enabled = true;
            menuItemDIV13.Enabled = true;
            menuItemDIV16.Enabled = true;
            menuItemDIV25.Enabled = true;
            menuItemDIV36.Enabled = true;
            menuItemDIV64.Enabled = false;

            button4Live.Enabled = true;
            button6Live.Enabled = true;
            button9Live.Enabled = true;
            button10Live.Enabled = true;
            button13Live.Enabled = true;
            button16Live.Enabled = true;
            button25Live.Enabled = true;
            button36Live.Enabled = true;
            button64Live.Enabled = false;
            buttonFSLive.Enabled = true;

            // The checks are cumulative, not exclusive, and compare layouts with > on
            // DISPLAY_LAYOUT, so they rely on the enum growing with the number of views; the
            // panorama layout is never changed. Example: with 8 channels the checks for 4 and 6
            // fail and every later one passes. The 10, 13, 16, 25 and 36 sizes are disabled, and a
            // 16-view layout is reduced to 9 by the first passing check.
            if (_MaxChannelSupport <= 4)
            {
                if (displaySearch.DisplayLayout > DISPLAY_LAYOUT.LAYOUT_4
                   && displaySearch.DisplayLayout != DISPLAY_LAYOUT.LAYOUT_PANORAMA)
                {
                    displaySearch.DisplayLayout = DISPLAY_LAYOUT.LAYOUT_4;
                }
                button6Live.Enabled = false;
                menuItemDIV6.Enabled = false;
            }
            if (_MaxChannelSupport <= 6)
            {
                if (displaySearch.DisplayLayout > DISPLAY_LAYOUT.LAYOUT_6
                    && displaySearch.DisplayLayout != DISPLAY_LAYOUT.LAYOUT_PANORAMA)
                {
                    displaySearch.DisplayLayout = DISPLAY_LAYOUT.LAYOUT_6;
                }
                button9Live.Enabled = false;
                menuItemDIV9.Enabled = false;
            }
            if (_MaxChannelSupport <= 9)
            {
                if (displaySearch.DisplayLayout > DISPLAY_LAYOUT.LAYOUT_9
                    && displaySearch.DisplayLayout != DISPLAY_LAYOUT.LAYOUT_PANORAMA)
                {
                    displaySearch.DisplayLayout = DISPLAY_LAYOUT.LAYOUT_9;
                }
                button10Live.Enabled = false;
                menuItemDIV10.Enabled = false;
            }
            if (_MaxChannelSupport <= 10)
            {
                if (displaySearch.DisplayLayout > DISPLAY_LAYOUT.LAYOUT_10
                    && displaySearch.DisplayLayout != DISPLAY_LAYOUT.LAYOUT_PANORAMA)
                {
                    displaySearch.DisplayLayout = DISPLAY_LAYOUT.LAYOUT_10;
                }
                button13Live.Enabled = false;
                menuItemDIV13.Enabled = false;
            }
            if (_MaxChannelSupport <= 13)
            {
                if (displaySearch.DisplayLayout > DISPLAY_LAYOUT.LAYOUT_13
                    && displaySearch.DisplayLayout != DISPLAY_LAYOUT.LAYOUT_PANORAMA)
                {
                    displaySearch.DisplayLayout = DISPLAY_LAYOUT.LAYOUT_13;
                }
                button16Live.Enabled = false;
                menuItemDIV16.Enabled = false;
            }
            if (_MaxChannelSupport <= 16)
            {
                if (displaySearch.DisplayLayout > DISPLAY_LAYOUT.LAYOUT_16
                    && displaySearch.DisplayLayout != DISPLAY_LAYOUT.LAYOUT_PANORAMA)
                {
                    displaySearch.DisplayLayout = DISPLAY_LAYOUT.LAYOUT_16;
                }
                button25Live.Enabled = false;
                menuItemDIV25.Enabled = false;
            }
            // With 24 channels or fewer, the 36 layout is disabled and the current layout is
            // capped at 25.
            if (_MaxChannelSupport <= 24)
            {
                if (displaySearch.DisplayLayout > DISPLAY_LAYOUT.LAYOUT_25
                   && displaySearch.DisplayLayout != DISPLAY_LAYOUT.LAYOUT_PANORAMA)
                {
                    displaySearch.DisplayLayout = DISPLAY_LAYOUT.LAYOUT_25;
                }
                button36Live.Enabled = false;
                menuItemDIV36.Enabled = false;
            }

            displaySearch.Invalidate(false);
        }

        /// <summary>
        /// The menus take _enabled directly. The buttons are first all disabled, then those that
        /// must stay disabled are removed from the list, and only the rest receive _enabled.
        /// </summary>
        private void setEnableGUIButtons(bool _enabled)
        {
            menuItemFile.Enabled = _enabled;
            menuItemView.Enabled = _enabled;
            menuItemTool.Enabled = _enabled;
            menuItemHelp.Enabled = _enabled;
            menuItemMsg.Enabled = _enabled;

            ArrayList buttons = new ArrayList();
            buttons.Add(buttonLiveMode);
            buttons.Add(buttonSearchMode);
            buttons.Add(buttonSetupMode);
            buttons.Add(buttonPACDM);
            buttons.Add(button4Live);
            buttons.Add(button6Live);
            buttons.Add(button9Live);
            buttons.Add(button10Live);
            buttons.Add(button13Live);
            buttons.Add(button16Live);
            buttons.Add(button25Live);
            buttons.Add(button36Live);
            buttons.Add(button64Live);
            buttons.Add(buttonFSLive);

            for (int i = 0; i < buttons.Count; i++)
            {
                ((GraphicControls.Controls.Buttons.Button)buttons[i]).Enabled = false;
            }

            // The button for any mode that is turned off stays disabled.
            if (!searchModeEnabled)
            {
                buttons.Remove(buttonSearchMode);
            }

            if (!setupModeEnabled)
            {
                buttons.Remove(buttonSetupMode);
            }

            if (!pacModeEnabled)
            {
                buttons.Remove(buttonPACDM);
            }

            // Setup mode keeps every layout button disabled, while live mode lets all of them
            // follow _enabled.
            switch (workMode)
            {
                case WORK_MODE.WORK_MODE_SETUP:
                    {
                        buttons.Remove(button4Live);
                        buttons.Remove(button6Live);
                        buttons.Remove(button9Live);
                        buttons.Remove(button10Live);
                        buttons.Remove(button13Live);
                        buttons.Remove(button16Live);
                        buttons.Remove(button25Live);
                        buttons.Remove(button36Live);
                        buttons.Remove(button64Live);
                        buttons.Remove(buttonFSLive);
                        break;
                    }
                // ArrayList.Remove does nothing for an item that is not in the list, so removing
                // the same button twice has no further effect. In search mode the 25, 36 and 64
                // buttons always stay disabled, and the ladder below removes the layouts larger
                // than the channel count. With 9 channels, for example, the 4, 6, 9 and
                // full-screen buttons remain.
                case WORK_MODE.WORK_MODE_SEARCH:
                    {
                        if (isLiteVersion)
                        {
                            buttons.Remove(button25Live);
                            buttons.Remove(button36Live);
                        }
                        buttons.Remove(button25Live);
                        buttons.Remove(button36Live);
                        buttons.Remove(button64Live);

                        if (m_nMaxChannelSupport <= 4)
                        {
                            buttons.Remove(button6Live);
                            buttons.Remove(button9Live);
                            buttons.Remove(button10Live);
                            buttons.Remove(button13Live);
                            buttons.Remove(button16Live);
                            buttons.Remove(button25Live);
                            buttons.Remove(button36Live);
                        }
                        else if (m_nMaxChannelSupport <= 6)
                        {
                            buttons.Remove(button9Live);
                            buttons.Remove(button10Live);
                            buttons.Remove(button13Live);
                            buttons.Remove(button16Live);
                            buttons.Remove(button25Live);
                            buttons.Remove(button36Live);
                        }
                        else if (m_nMaxChannelSupport <= 9)
                        {
                            buttons.Remove(button10Live);
                            buttons.Remove(button13Live);
                            buttons.Remove(button16Live);
                            buttons.Remove(button25Live);
                            buttons.Remove(button36Live);
                        }
                        else if (m_nMaxChannelSupport <= 10)
                        {
                            buttons.Remove(button13Live);
                            buttons.Remove(button16Live);
                            buttons.Remove(button25Live);
                            buttons.Remove(button36Live);
                        }
                        else if (m_nMaxChannelSupport <= 13)
                        {
                            buttons.Remove(button16Live);
                            buttons.Remove(button25Live);
                            buttons.Remove(button36Live);
                        }
                        else if (m_nMaxChannelSupport <= 16)
                        {
                            buttons.Remove(button25Live);
                            buttons.Remove(button36Live);
                        }
                        else if (m_nMaxChannelSupport <= 25)
                        {
                            buttons.Remove(button36Live);
                        }
                        // With panorama in use, the 6, 10, 13 and 36 buttons stay disabled
                        // regardless of the channel count.
                        if (displaySearch.UsedPanorama)
                        {
                            buttons.Remove(button6Live);
                            buttons.Remove(button10Live);
                            buttons.Remove(button13Live);
                            buttons.Remove(button36Live);
                        }
                        break;
                    }
                case WORK_MODE.WORK_MODE_LIVE:
                    break;
            }

            for (int i = 0; i < buttons.Count; i++)
            {
                ((GraphicControls.Controls.Buttons.Button)buttons[i]).Enabled = _enabled;
            }

            // With no connected server, setup is forced on and search forced off, overriding
            // _enabled.
            if (outlookTitlebarWorkMode.ConnectionManagement.ConnectedServerCount == 0)
            {
                buttonSetupMode.Enabled = true;
                buttonSearchMode.Enabled = false;
            }
        }

        /// <summary>
        /// Builds a command line from the helper executable, the active server name and fixed
        /// arguments, then loads that application through wnd2wayAudio.
        /// </summary>
        private void button2wayAudio_Click(object sender, EventArgs e)
        {
            wnd2wayAudio.Init("2waRemote.exe " + ActiveServer + " 11109 2WAY_AUDIO_PARAMS", null, "2-way Audio Remote");
            wnd2wayAudio.LoadApplication2WA();
        }

        /// <summary>
        /// Converts a local time of the active server into seconds since ENV_CONSTS.UTC_START_DATE,
        /// using that server's time zone. The fractional part of the seconds is kept in the double.
        /// </summary>
        private double ConvertToSecondsInUTC(DateTime inputLocalTime)
        {
            TimeZone timeZone = GetCurrentServerTimeZone();
            DateTime inputUTCTime = timeZone.ToUniversalTime(inputLocalTime);

            double result = inputUTCTime.Subtract(ENV_CONSTS.UTC_START_DATE).TotalSeconds;
            return result;
        }

        /// <summary>
        /// Works in the reverse direction. It adds the seconds to ENV_CONSTS.UTC_START_DATE and
        /// converts the result with the active server's time zone, daylight time included.
        /// </summary>
        private DateTime ConvertToDateTimeInLocal(long inputUTCSecs)
        {
            TimeZoneExtended timeZone = GetCurrentServerTimeZone();
            return timeZone.ToLocalTimeWithDLTime(ENV_CONSTS.UTC_START_DATE.AddSeconds(inputUTCSecs));
        }

        private DateTime ConvertToDateTimeInLocal(DateTime inputUTCTime)
        {
            TimeZoneExtended timeZone = GetCurrentServerTimeZone();
            return timeZone.ToLocalTimeWithDLTime(inputUTCTime);
        }

        /// <summary>
        /// Merges IO card details per server, matched by an exact string comparison of serverIP.
        /// For an unknown server, the given object is appended as is. For a known server, only the
        /// sensor count and IO card type are copied into the existing entry, and its other fields
        /// are kept.
        /// </summary>
        public void UpdateIOCardConfig(ServerInfoSupport serverConfig)
        {
            bool foundMatching = false;
            int foundIndex = -1;

            for (int i = 0; i < arrServerConfigs.Count; i++)
            {
                if (((ServerInfoSupport)arrServerConfigs[i]).serverIP.CompareTo(serverConfig.serverIP) == 0)
                {
                    foundMatching = true;
                    foundIndex = i;
                    break;
                }
            }

            if (!foundMatching)
            {
                arrServerConfigs.Add(serverConfig);
                return;
            }

            ((ServerInfoSupport)arrServerConfigs[foundIndex]).nMaxSensorSupport = serverConfig.nMaxSensorSupport ;
            ((ServerInfoSupport)arrServerConfigs[foundIndex]).mIOCardType = serverConfig.mIOCardType;

        }
    }
}
