/*
 * Handles the main form's image-processing, IZ setup, active-server, privilege and Q-time events.
 * Most handlers copy UI state into wrapper structs and send them to the native side with
 * I3Wrapper.ParameterFromCSharp and a CS_MSG code. They share form state: workMode, activeServer,
 * the per-server channel configs in hashHWChannelConfig and the per-server support data in
 * arrServerConfigs. Public entry points that worker threads may call wrap their payload in
 * ThreadMainFormEventArgs with a MAIN_FORM_ACTION. They route it through SetMainFormDelegate, or
 * call SetMainForm directly when already on the UI thread.
 */
using System;
using System.Collections;
using System.Resources;
using System.Threading;
using System.Windows.Forms;

using CPPWrapper;
using CSEnvironment;

using GraphicControls;
using GraphicControls.Controls.PELBETRO_Specific.Connection_Management;
using GraphicControls.Controls.PELBETRO_Specific.Dump_Form;
using GraphicControls.Controls.PELBETRO_Specific.Globalization_Interface;
using GraphicControls.Controls.PELBETRO_Specific.Hardware_Setup;
using GraphicControls.Controls.PELBETRO_Specific.IntelliZone_Setup;
using GraphicControls.Controls.PELBETRO_Specific.Main_Form;
using GraphicControls.Controls.PELBETRO_Specific.OutlookTitlebar;
using GraphicControls.Controls.PELBETRO_Specific.Search.Time_Search;
using GraphicControls.Controls.PELBETRO_Specific.User_Management;
using GraphicControls.Controls.PELBETRO_Specific.Video_Display;
using GraphicControls.Controls.PELBETRO_Specific.VisionCount_Setup;

using System.Net.Mail;
using System.Runtime.Remoting.Messaging;

namespace ClientInterface
{
	public partial class MainForm : GraphicControls.Controls.PELBETRO_Specific.Main_Form.MainForm, GraphicControls.Controls.PELBETRO_Specific.Globalization_Interface.GlobalizationInterface
	{
        /// <summary>
        /// Each of the three image buttons passes only its own processing type to
        /// submitForProceesingImage.
        /// </summary>
        private void buttonNoiseReduction_Click(object sender, System.EventArgs e)
        {
            submitForProceesingImage(CSEnvironment.TYPEPROCESSINGIMAGE_ONSEARCH.NOISE_REDUCTION);
        }

        private void buttonDeskewRight_Click(object sender, System.EventArgs e)
        {
            submitForProceesingImage(CSEnvironment.TYPEPROCESSINGIMAGE_ONSEARCH.DESKEW_RIGHT);
        }

        private void buttonDeskewLeft_Click(object sender, System.EventArgs e)
        {
            submitForProceesingImage(CSEnvironment.TYPEPROCESSINGIMAGE_ONSEARCH.DESKEW_LEFT);
        }

        /// <summary>
        /// Sends two messages in this order, reload first and then a request for the IZ settings.
        /// Neither carries a payload.
        /// </summary>
        private void buttonIntelliZoneSetupReload_Click(object sender, System.EventArgs e)
        {
            I3Wrapper.ParameterFromCSharp(CS_MSG.I3_MSG_RELOAD_IZ_SETTING, null, 0);
            I3Wrapper.ParameterFromCSharp(CS_MSG.I3_MSG_REQUEST_IZ_SETTING, null, 0);
        }

        /// <summary>
        /// Builds one CSAllIZ_ChannelSetting holding all 64 channels from the setup control and
        /// sends it with the save message. The per-zone entries come from the control's hashtable
        /// and the per-channel fields from ChannelIZSetupArray. It also registers every zone's
        /// control output with the hardware setup as used by the IZ page.
        /// </summary>
        private void buttonIntelliZoneSetupSave_Click(object sender, System.EventArgs e)
        {
            // Input is disabled only when the form is in IZ mode. Nothing in this method turns it
            // back on.
            if (workMode == WORK_MODE.INTELLI_ZONE_MODE)
                DisableUserInput();

            CSAllIZ_ChannelSetting csAllIZ_ChannelSetting = new CSAllIZ_ChannelSetting();
            csAllIZ_ChannelSetting.Init();

            System.Collections.Hashtable settings = intelliZoneSetup.SetIZHashTableSetting;

            // The enumerator is created here but only walked after the struct has been cleared
            // below.
            System.Collections.IDictionaryEnumerator enumerator = settings.GetEnumerator();

            // Clears all 64 channels × 10 zone slots. Any slot that the hashtable does not fill is
            // then sent as an empty name and zeros, whatever Init left in it.
            for (int i = 0; i < 64; ++i)
            {
                for (int j = 0; j < 10; ++j)
                {
                    CSEnvironment.StringUtils.CopyStringToSbyteArray("", csAllIZ_ChannelSetting.pAllSettings[i].pIndivs[j].szIntelliPresetName);
                    csAllIZ_ChannelSetting.pAllSettings[i].pIndivs[j].xPercent = 0;
                    csAllIZ_ChannelSetting.pAllSettings[i].pIndivs[j].yPercent = 0;
                    csAllIZ_ChannelSetting.pAllSettings[i].pIndivs[j].wPercent = 0;
                    csAllIZ_ChannelSetting.pAllSettings[i].pIndivs[j].hPercent = 0;
                    csAllIZ_ChannelSetting.pAllSettings[i].pIndivs[j].nPercentOfChanges = 0;
                    csAllIZ_ChannelSetting.pAllSettings[i].pIndivs[j].nGoToPresetID = 0;
                    csAllIZ_ChannelSetting.pAllSettings[i].pIndivs[j].nDwellTime = 0;
                    csAllIZ_ChannelSetting.pAllSettings[i].pIndivs[j].nPriority = 0;
                    csAllIZ_ChannelSetting.pAllSettings[i].pIndivs[j].nControlOutput = 0;
                    csAllIZ_ChannelSetting.pAllSettings[i].pIndivs[j].nRelativeCameraID = 0;
                    csAllIZ_ChannelSetting.pAllSettings[i].pIndivs[j].nRelativePresetID = 0;
                }
            }

            // Collects one UsedControl per zone entry across all channels, for hardwareSetup
            // below.
            ArrayList vctUsedControl = new ArrayList();

            // Each hashtable key is a channel index and each value is that channel's ArrayList of
            // IntelliZoneParams. The key is unboxed with (int), so it must be a boxed int in 0–63.
            // List position i selects pIndivs[i], so a list may hold at most 10 entries.
            while (enumerator.MoveNext())
            {
                ArrayList alIZ = (ArrayList)enumerator.Value;
                for (int i = 0; i < alIZ.Count; ++i)
                {
                    IntelliZoneParams setIZParam = (IntelliZoneParams)alIZ[i];
                    // A null preset name leaves the slot's name as the empty string written by the
                    // clearing loop.
                    if (setIZParam.intelliPresetName != null)
                        CSEnvironment.StringUtils.CopyStringToSbyteArray(setIZParam.intelliPresetName, csAllIZ_ChannelSetting.pAllSettings[(int)enumerator.Key].pIndivs[i].szIntelliPresetName);
                    csAllIZ_ChannelSetting.pAllSettings[(int)enumerator.Key].pIndivs[i].xPercent = setIZParam.xPercent;
                    csAllIZ_ChannelSetting.pAllSettings[(int)enumerator.Key].pIndivs[i].yPercent = setIZParam.yPercent;
                    csAllIZ_ChannelSetting.pAllSettings[(int)enumerator.Key].pIndivs[i].wPercent = setIZParam.wPercent;
                    csAllIZ_ChannelSetting.pAllSettings[(int)enumerator.Key].pIndivs[i].hPercent = setIZParam.hPercent;
                    csAllIZ_ChannelSetting.pAllSettings[(int)enumerator.Key].pIndivs[i].nPercentOfChanges = setIZParam.percentOfChanges;
                    csAllIZ_ChannelSetting.pAllSettings[(int)enumerator.Key].pIndivs[i].nGoToPresetID = setIZParam.goToPresetID;
                    csAllIZ_ChannelSetting.pAllSettings[(int)enumerator.Key].pIndivs[i].nDwellTime = setIZParam.dwellTime;
                    csAllIZ_ChannelSetting.pAllSettings[(int)enumerator.Key].pIndivs[i].nPriority = setIZParam.priority;
                    csAllIZ_ChannelSetting.pAllSettings[(int)enumerator.Key].pIndivs[i].nControlOutput = setIZParam.controlOutput;
                    csAllIZ_ChannelSetting.pAllSettings[(int)enumerator.Key].pIndivs[i].nRelativeCameraID = setIZParam.relativeCameraID;
                    csAllIZ_ChannelSetting.pAllSettings[(int)enumerator.Key].pIndivs[i].nRelativePresetID = setIZParam.relativePresetID;


                    GraphicControls.Controls.Misc.UsedControl usedControl = new GraphicControls.Controls.Misc.UsedControl();
                    // The control output is passed minus one: an entry with controlOutput 3 is
                    // recorded as 2, and one with 0 as -1.
                    usedControl.Init(setIZParam.controlOutput - 1, (int)enumerator.Key, GraphicControls.Controls.Misc.UsedControl.SETUP_PAGE.IZ, "");
                    vctUsedControl.Add(usedControl);
                }
            }

            // Hands over the full list in one call, including entries from channels whose zones
            // were all cleared.
            hardwareSetup.AddToVctUsedControl(vctUsedControl, GraphicControls.Controls.Misc.UsedControl.SETUP_PAGE.IZ);


            // Copies the per-channel fields for all 64 channels whether or not the hashtable had
            // zones for them. The image size is converted from Width/Height to cx/cy, and the
            // hours, minutes and seconds of ATS and ATE are copied separately.
            for (int i = 0; i < 64; ++i)
            {
                csAllIZ_ChannelSetting.pAllSettings[i].bEnable = intelliZoneSetup.ChannelIZSetupArray[i].bEnable;
                csAllIZ_ChannelSetting.pAllSettings[i].nFirstPresetPosition = intelliZoneSetup.ChannelIZSetupArray[i].nFirstPresetPosition;
                csAllIZ_ChannelSetting.pAllSettings[i].sImageSize.cx = intelliZoneSetup.ChannelIZSetupArray[i].sImageSize.Width;
                csAllIZ_ChannelSetting.pAllSettings[i].sImageSize.cy = intelliZoneSetup.ChannelIZSetupArray[i].sImageSize.Height;
                csAllIZ_ChannelSetting.pAllSettings[i].nSensitivity = intelliZoneSetup.ChannelIZSetupArray[i].nSensitivity;
                csAllIZ_ChannelSetting.pAllSettings[i].nFleshTime = intelliZoneSetup.ChannelIZSetupArray[i].nFleshTime;
                csAllIZ_ChannelSetting.pAllSettings[i].bAdjustAllCamera = intelliZoneSetup.ChannelIZSetupArray[i].bAdjustAllCamera;
                csAllIZ_ChannelSetting.pAllSettings[i].b24Hour = intelliZoneSetup.ChannelIZSetupArray[i].b24Hour;
                csAllIZ_ChannelSetting.pAllSettings[i].nDwellTimeMovePreset = intelliZoneSetup.ChannelIZSetupArray[i].nDwellTimeMovePreset;
                csAllIZ_ChannelSetting.pAllSettings[i].ATS.nHour = intelliZoneSetup.ChannelIZSetupArray[i].ATS.nHours;
                csAllIZ_ChannelSetting.pAllSettings[i].ATS.nMinute = intelliZoneSetup.ChannelIZSetupArray[i].ATS.nMinutes;
                csAllIZ_ChannelSetting.pAllSettings[i].ATS.nSecond = intelliZoneSetup.ChannelIZSetupArray[i].ATS.nSeconds;
                csAllIZ_ChannelSetting.pAllSettings[i].ATE.nHour = intelliZoneSetup.ChannelIZSetupArray[i].ATE.nHours;
                csAllIZ_ChannelSetting.pAllSettings[i].ATE.nMinute = intelliZoneSetup.ChannelIZSetupArray[i].ATE.nMinutes;
                csAllIZ_ChannelSetting.pAllSettings[i].ATE.nSecond = intelliZoneSetup.ChannelIZSetupArray[i].ATE.nSeconds;
            }

            CPPWrapper.I3Wrapper.ParameterFromCSharp(CPPWrapper.CS_MSG.I3_MSG_SAVE_IZ_SETTING, csAllIZ_ChannelSetting, 0);

            // Stores the same struct instance that was just sent, as the control's reference for
            // the last saved state.
            intelliZoneSetup.LastLoadedOrSavedSettings = csAllIZ_ChannelSetting;
            // Blocks the UI thread for one second after the save has been sent.
            System.Threading.Thread.Sleep(1000);
        }

        /// <summary>
        /// Enabling makes the search button usable only when the search source is the camera.
        /// Disabling while the index search form is visible first runs the search button's click
        /// handler as if it had been clicked.
        /// </summary>
        private void SetEnableControlOntabPageAdvange(bool enable)
        {
            if ((!enable) && frmIndexSearch.Visible)
                buttonCSMSearch_Click(buttonCSMSearch, EventArgs.Empty);

            this.buttonCSMSearch.Enabled = enable && (this.searchSource == SEARCH_SOURCE.CAMERA);
        }

        private void displayLive_OnFullScreenChangedHandler(object Sender, EventArgs e)
        {
            // send message to c++ to enable/disable audio for associated channel

            CPPWrapper.CSCurrentLiveAudioChannel csAudioData = new CPPWrapper.CSCurrentLiveAudioChannel();
            // The channel ID becomes -1 when there is no full-screen view or that view is in
            // archive mode. Otherwise it is the full-screen view's index. The server name comes
            // from that view's channel or, outside full screen, from the active server.
            csAudioData.Init();
            
            if (displayLive.FullScreenView != null)
            {
                if (displayLive.FullScreenView.WorkMode == WORK_MODE.ARCHIVE_MODE)
                    csAudioData.nChannelID = -1;
                else
                    csAudioData.nChannelID = displayLive.FullScreenViewIndex;

                CSEnvironment.StringUtils.CopyStringToSbyteArray(displayLive.FullScreenView.ChannelAttr.Server, csAudioData.server_name);
            }
            else // back to original configuration
            {
                csAudioData.nChannelID = -1;
                CSEnvironment.StringUtils.CopyStringToSbyteArray(ActiveServer, csAudioData.server_name);
            }                       
            CPPWrapper.I3Wrapper.ParameterFromCSharp(CPPWrapper.CS_MSG.I3_MSG_ENABLE_LIVE_AUDIO_CHANNEL, (object)csAudioData, 0);
        }

        /// <summary>
        /// May be called off the UI thread. There it is posted with BeginInvoke, so the caller does
        /// not wait, unlike the Invoke used by the *MT methods below. If SetMainFormDelegate is
        /// null on a non-UI thread, the indicator update is dropped.
        /// </summary>
        internal void SetChangeCSCIndicators(CSI3CSCButtonIndicatorsParams csI3IndicatorParams)
        {
            if (this.InvokeRequired)
            {
                if (SetMainFormDelegate != null)
                    BeginInvoke(SetMainFormDelegate, new object[2] {this, new ThreadMainFormEventArgs(MAIN_FORM_ACTION.I3_MSG_SET_CHANGE_CSC_INDICATORS_STATE, csI3IndicatorParams)});
            }
            else
                SetMainForm(this, new ThreadMainFormEventArgs(MAIN_FORM_ACTION.I3_MSG_SET_CHANGE_CSC_INDICATORS_STATE, csI3IndicatorParams));
        }

        /// <summary>
        /// Copies the clicked node's server name, id and action into an indicator struct and passes
        /// it to the native side unchanged.
        /// </summary>
        private void onCSCControlNodeClick(object sender, GraphicControls.Controls.PELBETRO_Specific.Connection_Management.CSI3CSCButtonIndicatorsArgs e)
        {
            CSI3CSCButtonIndicatorsParams csI3IndicatorParams = new CSI3CSCButtonIndicatorsParams();
            csI3IndicatorParams.Init();
            CSEnvironment.StringUtils.CopyStringToSbyteArray(e.server_name, csI3IndicatorParams.server_name);
            csI3IndicatorParams.id = e.id;
            csI3IndicatorParams.action = e.action;

            I3Wrapper.ParameterFromCSharp(CS_MSG.I3_MSG_CSC_INDICATOR_INFO, csI3IndicatorParams, 0);
        }

        private void EnableButtonLiveMode(bool bEnable)
        {
            this.buttonLiveMode.Enabled = bEnable;
            this.menuItemLiveMode.Enabled = bEnable;
        }

        /// <summary>
        /// Disabling also turns off menuItemBackup. Enabling leaves menuItemBackup as it is.
        /// </summary>
        private void EnableButtonSeacrhMode(bool bEnable)
        {
            this.buttonSearchMode.Enabled = bEnable;
            this.menuItemViewSearchMode.Enabled = bEnable;

            if (bEnable == false)
            {
                this.buttonSearchMode.Enabled = false;
                this.menuItemBackup.Enabled = false;
            }
        }

        private void EnableButtonSetupMode(bool bEnable)
        {
            this.buttonSetupMode.Enabled = bEnable;
            this.menuItemSetup.Enabled = bEnable;
        }

        private void onActiveServerChanged(object sender, GraphicControls.Controls.PELBETRO_Specific.Connection_Management.ServerTreeNode e)
        {
            // Changing the active server is refused while archive playback holds data; the user is
            // told to stop playback first, the tree goes back to the active server and nothing else
            // changes.
            if (workMode == WORK_MODE.ARCHIVE_MODE && this.searchState != SEARCH_STATE.NO_ARCHIVE_DATA)
            {
                // Closes any message box still open before a new one replaces the reference, so
                // only one is shown at a time.
                if (!this.msgBox.IsClose)
                    this.msgBox.Close();

                this.msgBox = new GraphicControls.Controls.PELBETRO_Specific.Dump_Form.SimpleMsgBox(this.strStopPlaybackBeforeChangeActiveServerMsg, this.strStopPlaybackBeforeChangeActiveServerMsgTitle, null);
                this.msgBox.Show();
                this.msgBox.TopMost = true;

                // The tree's selection goes back to the active server, each site in its own colours
                // (the clicked one was marked by the click).
                this.outlookTitlebarWorkMode.ConnectionManagement.ActiveServer = this.activeServer;
                this.outlookTitlebarWorkMode.ConnectionManagement.RefreshTreeControl();
                return;
            }
            // An open bookmark form is hidden before switching. The panorama button is re-enabled
            // only while the search display is not full screen.
            if (this.bookMarkForm.Visible == true)
            {
                this.bookMarkForm.Visible = false;
                this.bookMarkForm.InvisibleFormEvent();

                this.buttonPanorama.Enabled = !this.displaySearch.FullScreen;
            }

            foreach (GraphicControls.Controls.ComboBoxes.ComboBoxFlat.ComboItem item in this.comboBoxActiveServer.Items)
            {
                // The clicked node is matched to a combo item by exact, case-sensitive comparison
                // of its IP with the item text. If no item matches, nothing happens.
                if (string.Compare(e.ServerIp, item.Text) == 0)
                {
                    if (this.activeServer == item.Text) break; // it is already active server

                    // In IZ mode, a PTZ channel being driven (index ≥ 0) is stopped on the old
                    // active server before the switch. The index is then reset to -1 so it is not
                    // stopped twice.
                    if ((this.workMode == WORK_MODE.INTELLI_ZONE_MODE) && (this.nCurrentIZPtzChannel >= 0))
                    {
                        CSPTZ_CommonMsg csPtzMsg = new CSPTZ_CommonMsg();
                        csPtzMsg.Init();
                        csPtzMsg.bIntelliZoneMode = true;
                        csPtzMsg.channel_id = this.nCurrentIZPtzChannel;
                        CSEnvironment.StringUtils.CopyStringToSbyteArray(this.activeServer.Trim(), csPtzMsg.server_name);

                        CPPWrapper.I3Wrapper.ParameterFromCSharp(CS_MSG.I3_MSG_STOP_PTZ_DIRECTION, csPtzMsg, 0);
                        this.nCurrentIZPtzChannel = -1;
                    }

                    // Setting SelectedItem to the item already selected is not a change of
                    // selection. In that case the selection handler is called directly so the
                    // switch still runs.
                    if (this.comboBoxActiveServer.SelectedItem == item)
                        this.comboBoxActiveServer_SelectedIndexChanged(null, EventArgs.Empty);
                    else
                        this.comboBoxActiveServer.SelectedItem = item;

                    int nIdx = 0;
                    // send the i3config info to the server
                    for (nIdx = 0; nIdx < arrServerConfigs.Count; ++nIdx)
                    {
                        // Applies the server-type, audio-input and maximum-channel data of the
                        // first config whose IP matches the new server. It then leaves the loop
                        // with nIdx below Count.
                        if (((ServerInfoSupport)arrServerConfigs[nIdx]).serverIP.CompareTo(item.Text) == 0)
                        {
                            SetServerTypeInfo(item.Text, ((ServerInfoSupport)arrServerConfigs[nIdx]).serverType);

                            this.hardwareSetup.SetupAudioCardInfo(((ServerInfoSupport)arrServerConfigs[nIdx]).nMaxAudioInputSupport);

                            CPPWrapper.CSSystemConfig sysConfig = new CPPWrapper.CSSystemConfig();
                            sysConfig.Init();

                            sysConfig.pSysConfig.nMaxChannelCode = ((ServerInfoSupport)arrServerConfigs[nIdx]).nMaxChannelSupport;

                            CPPWrapper.I3Wrapper.ParameterFromCSharp(CS_MSG.I3_MSG_SET_SYSTEM_CONFIG, sysConfig, 0);

                            break;
                        }
                    }

                    // nIdx reaches Count only when no config matched. The version flags are then
                    // cleared and the search-delay track bar maximum is set to 13.
                    if (nIdx == arrServerConfigs.Count)
                    {
                        this.isRealDataCaptureVersion = false;
                        this.isLiteVersion = false;
                        this.isULVersion = false;

                        this.trackBarSearchDelay.Maximum = 13;
                    }

                    // With the archive as search source, the backup viewer in the archive folder
                    // dialog is closed as part of the switch.
                    if (SearchSource == SEARCH_SOURCE.ARCHIVE)
                    {
                        this.outlookTitlebarWorkMode.OutlookTitlebarArchieve.FolderBrowserDialogADM.CloseBackupViewer();
                    }
                    break;
                }
            }
        }

        private void dumpForm_DumpBackupHelp()
        {
            Help.ShowHelp(this, strHelpFilePath, HelpNavigator.Topic, "ch01s06.html#backup_window");
        }

        private void OnBackupFolderReInit()
        {
            this.outlookTitlebarWorkMode.OutlookTitlebarArchieve.FolderBrowserDialogADM.ReInitTreeViewAllLogicalDrives();
        }

        /// <summary>
        /// Runs SetStatusForButtonLiveMode on the UI thread. From another thread it blocks in
        /// Invoke, and does nothing if the delegate is null.
        /// </summary>
        public void OnSetStatusForButtonLiveMode()
        {
            if (this.InvokeRequired)
            {
                if (this.SetStatusForButtonLiveModeDelegate != null)
                {
                    this.Invoke(this.SetStatusForButtonLiveModeDelegate);
                }
            }
            else
            {
                SetStatusForButtonLiveMode();
            }
        }

        /// <summary>
        /// Starting values are the search and PAC buttons' current states and true for setup. They
        /// apply when the active server has no channel config in hashHWChannelConfig. With a
        /// config, each comes from one bit of userPrivilege. For example, a privilege with the
        /// search bit set and the setting bit clear enables search mode and disables setup.
        /// </summary>
        private void SetStatusForButtonLiveMode()
        {
            bool bArchiveValue = this.buttonSearchMode.Enabled;
            bool bEnableSetupOld = true;
            bool bPACDMValue = this.buttonPACDM.Enabled;

            CSChannelConfigList channelConfig = (CSChannelConfigList)this.hashHWChannelConfig[ActiveServer];

            if (channelConfig != null)
            {
                bArchiveValue = ((channelConfig.userPrivilege & (int)SYSTEMPRIVILEDGE.SYS_SEARCH_PRIVILEDGE) == 0) ? false : true;
                bEnableSetupOld = ((channelConfig.userPrivilege & (int)SYSTEMPRIVILEDGE.SYS_SETTING_PRIVILEDGE) == 0) ? false : true;
                bPACDMValue = ((channelConfig.userPrivilege & (int)SYSTEMPRIVILEDGE.SYS_PAC_PRIVILEDGE) == 0) ? false : true;
            }

            EnableButtonSeacrhMode(bArchiveValue);
            EnableButtonSetupMode(bEnableSetupOld);
            EnablePAC(bPACDMValue);

            // Channel permissions are reapplied only in live or archive mode. In other modes only
            // the three buttons change.
            if (WorkMode == WORK_MODE.LIVE_MODE || WorkMode == WORK_MODE.ARCHIVE_MODE)
                SetChannelPermissionForMode(WorkMode);
        }

        /// <summary>
        /// For every connected server that has a channel config, each channel is either added to
        /// the server tree or disabled and removed. The choice depends on the permission bit for
        /// that channel's position in the given mode, its chEnable flag and the server's channel
        /// limit. The loop runs over a clone of the connected-server nodes.
        /// </summary>
        private void SetChannelPermissionForMode(WORK_MODE _workMode)
        {
            foreach (ServerTreeNode serverNode in this.outlookTitlebarWorkMode.ConnectionManagement.ConnectedServersClone().Nodes)
            {
                CSChannelConfigList cscChannelConfigList = (CSChannelConfigList)this.hashHWChannelConfig[serverNode.ServerIp];
                if (cscChannelConfigList != null)
                {
                    // nChannels stays 0 when arrServerConfigs has no entry for this server. Then i
                    // < nChannels never holds, and every channel takes the removal branch.
                    int nChannels = 0;
                    foreach (ServerInfoSupport serverInfo in arrServerConfigs)
                    {
                        if (serverInfo.serverIP == serverNode.ServerIp)
                        {
                            nChannels = serverInfo.nMaxChannelSupport;
                            break;
                        }
                    }

                    for (int i = 0; i < cscChannelConfigList.channel_config.Length; ++i)
                    {
                        // Only live and archive modes test a permission bit; any other mode leaves
                        // the channel permitted. Bit i is tested: for channel 2 the mask is 1L <<
                        // 2 = 4.
                        bool bIsChannelEnable = true;
                        if (_workMode == WORK_MODE.LIVE_MODE)
                            bIsChannelEnable = (((long)cscChannelConfigList.livePermissionPriviledge & (1L << i)) == 0) ? false : true;
                        else if (_workMode == WORK_MODE.ARCHIVE_MODE)
                            bIsChannelEnable = (((long)cscChannelConfigList.searchPermissionPriviledge & (1L << i)) == 0) ? false : true;

                        if (bIsChannelEnable && cscChannelConfigList.channel_config[i].chEnable && i < nChannels)
                        {
                            int hw = cscChannelConfigList.channel_config[i].chId;

                            string channelName = CSEnvironment.StringUtils.CopySbyteArrayToString(cscChannelConfigList.channel_config[i].chName);
                            string channelDesc = CSEnvironment.StringUtils.CopySbyteArrayToString(cscChannelConfigList.channel_config[i].chDesc);

                            int viewNumber = -1;

                            // We should be able to identify enum camera/backup channel
                            // included in MMC & archive channel into backup list.
                            if (_workMode == WORK_MODE.ARCHIVE_MODE)
                                viewNumber = this.displaySearch.GetViewNumber(serverNode.ServerIp, hw);
                            else
                            {
                                // In live mode, a channel shown in a live view also gets its
                                // instant-search support from the same bit position in the search
                                // permission mask.
                                viewNumber = this.displayLive.GetViewNumber(serverNode.ServerIp, hw);
                                if (viewNumber != -1)
                                    this.displayLive.Views[viewNumber].InstantSearchSupport = (((long)cscChannelConfigList.searchPermissionPriviledge & (1L << i)) == 0) ? false : true;
                            }
                            int videoSource = cscChannelConfigList.channel_config[i].videoSource.index;

                            // The added node records whether the channel is currently shown in a
                            // view (viewNumber ≠ -1) and starts in the disconnected state.
                            this.outlookTitlebarWorkMode.ConnectionManagement.AddChannel(serverNode.ServerIp,
                                new GraphicControls.Controls.PELBETRO_Specific.Connection_Management.ChannelTreeNode(videoSource, hw, channelName, channelDesc, serverNode.ServerIp, true, NODE_DESCRIPTION.STATE_DISCONNECTED, (viewNumber == -1) ? false : true, ""));
                        }
                        else
                        {
                            int hw = cscChannelConfigList.channel_config[i].chId;
                            string channelName = CSEnvironment.StringUtils.CopySbyteArrayToString(cscChannelConfigList.channel_config[i].chName);
                            string channelDesc = CSEnvironment.StringUtils.CopySbyteArrayToString(cscChannelConfigList.channel_config[i].chDesc);

                            int viewNumber = -1;

                            // A channel that is not allowed is first disabled in whichever display
                            // owns its view. Its node is then removed from the tree.
                            if (_workMode == WORK_MODE.ARCHIVE_MODE)
                            {
                                viewNumber = this.displaySearch.GetViewNumber(serverNode.ServerIp, hw);
                                if (viewNumber != -1)
                                    this.displaySearch.DisableChannelByTreeControl(viewNumber);
                            }
                            else
                            {
                                viewNumber = this.displayLive.GetViewNumber(serverNode.ServerIp, hw);
                                if (viewNumber != -1)
                                    this.displayLive.DisableChannelByTreeControl(viewNumber);
                            }

                            this.outlookTitlebarWorkMode.ConnectionManagement.RemoveChannel(serverNode.ServerIp,
                                new GraphicControls.Controls.PELBETRO_Specific.Connection_Management.ChannelTreeNode(hw, channelName, channelDesc, serverNode.ServerIp, true, NODE_DESCRIPTION.STATE_DISCONNECTED, false, ""));
                        }

                    }
                }
            }
        }

        /// <summary>
        /// Each *MT method passes its payload to SetMainForm under its own MAIN_FORM_ACTION. From
        /// another thread it blocks in Invoke until the UI thread has handled it. If
        /// SetMainFormDelegate is null there, the call does nothing.
        /// </summary>
        public void ShowListCorruptedFileMT(CSFileInfoStruct _csFileInfoStruct)
        {
            if (this.InvokeRequired)
            {
                if (SetMainFormDelegate != null)
                    Invoke(SetMainFormDelegate, new object[2] {this,
								new ThreadMainFormEventArgs( MAIN_FORM_ACTION.I3_MSG_LIST_CORRUPTED_FILE, _csFileInfoStruct)});
            }
            else
                SetMainForm(this, new ThreadMainFormEventArgs(MAIN_FORM_ACTION.I3_MSG_LIST_CORRUPTED_FILE, _csFileInfoStruct));
        }

        public void ShowLoginMessageMT(CPPWrapper.CSLoginMessageStruct _csLoginMsgStruct)
        {
            if (this.InvokeRequired)
            {
                if (SetMainFormDelegate != null)
                    Invoke(SetMainFormDelegate, new object[2] {this,
								new ThreadMainFormEventArgs( MAIN_FORM_ACTION.I3_MSG_LOGIN_STATE, _csLoginMsgStruct)});
            }
            else
                SetMainForm(this, new ThreadMainFormEventArgs(MAIN_FORM_ACTION.I3_MSG_LOGIN_STATE, _csLoginMsgStruct));
        }

        /// <summary>
        /// The int argument is passed through as the close-server payload without being checked.
        /// </summary>
        public void ShowDisconnectMessageMT(int extra)
        {
            if (this.InvokeRequired)
            {
                if (SetMainFormDelegate != null)
                    Invoke(SetMainFormDelegate, new object[2] {this,
								new ThreadMainFormEventArgs( MAIN_FORM_ACTION.I3_MSG_CLOSE_SERVER, extra)});
            }
            else
                SetMainForm(this, new ThreadMainFormEventArgs(MAIN_FORM_ACTION.I3_MSG_CLOSE_SERVER, extra));
        }

        /// <summary>
        /// Carries no payload, only the log-write warning action.
        /// </summary>
        public void ShowWarningMessageMT()
        {
            if (this.InvokeRequired)
            {
                if (SetMainFormDelegate != null)
                    Invoke(SetMainFormDelegate, new object[2] {this,
								new ThreadMainFormEventArgs( MAIN_FORM_ACTION.I3_MSG_LOG_WRITE_WARNING)});
            }
            else
                SetMainForm(this, new ThreadMainFormEventArgs(MAIN_FORM_ACTION.I3_MSG_LOG_WRITE_WARNING));
        }

        public void CloseSplashForm()
        {
            if (this.InvokeRequired)
            {
                if (SetMainFormDelegate != null)
                    Invoke(SetMainFormDelegate, new object[2] {this,
								new ThreadMainFormEventArgs( MAIN_FORM_ACTION.I3_MSG_CLOSE_SPLASH_FORM)});
            }
            else
                SetMainForm(this, new ThreadMainFormEventArgs(MAIN_FORM_ACTION.I3_MSG_CLOSE_SPLASH_FORM));
        }

        /// <summary>
        /// Must run on the UI thread, since it builds and shows a form directly. The content
        /// string's literal backslash-n sequences become real line breaks. The box is modeless and
        /// kept on top.
        /// </summary>
        public void ShowDWMRunningMessage()
        {

            string strMsg = GraphicControls.Utils.ResourceHelper.LoadString(this.resourceAssembly, this.stringResourceFileName, "strDWMRunningMsgContent", this.CurrentUICulture).Replace("\\n", "\n");
            string strTitle = GraphicControls.Utils.ResourceHelper.LoadString(this.resourceAssembly, this.stringResourceFileName, "strDWMRunningMsgTitle", this.CurrentUICulture);

            GraphicControls.Controls.Misc.MsgBox msgBox = new GraphicControls.Controls.Misc.MsgBox(strMsg, strTitle);
            msgBox.SetNewSize(10, 150);
            msgBox.SetMessageBoxIcon(GraphicControls.Controls.Misc.MsgBox.MSGBOX_ICON.ICON_EXCLAMATIONMARK);
            msgBox.TopMost = true;
            msgBox.Show();
        }

        /// <summary>
        /// Stores the passed value as the user management control's version number; nothing is
        /// returned.
        /// </summary>
        public void GetServerVersion(int extra)
        {
            this.userManagement.nVersion = extra;
        }
        /// <summary>
        /// The menu item's check mark follows the panel: an unchecked item shows the panel after
        /// calling DisableViewReportOnRemote, and a checked item hides it.
        /// </summary>
        private void qtimeItem_Click(object sender, EventArgs e)
        {
            if (!this.qTimeItem.Checked)
            {
                this.QTimePanel.DisableViewReportOnRemote();
                this.QTimePanel.Show();
                qTimeItem.Checked = true;
            }
            else
            {
                this.QTimePanel.Hide();
                qTimeItem.Checked = false;
            }
        }

        /// <summary>
        /// Unchecks the menu item when the panel reports a change while the item is checked, so the
        /// check mark follows the panel.
        /// </summary>
        private void qTimeShowChanged(object sender, EventArgs e)
        {
            if (qTimeItem.Checked)
                this.qTimeItem.Checked = false;
        }
        /// <summary>
        /// Builds one "\n- name" line per file entry. For files a and b the text is "\n- a\n- b".
        /// The box is shown only when the array has at least one entry; an entry with an empty name
        /// still yields "\n- " and so still shows the box.
        /// </summary>
        private void ShowListCorruptedFileMessage(CSFileInfoStruct _csFileInfoStruct)
		{
			string listCorruptedFile = string.Empty;
			
			for (int i = 0; i < _csFileInfoStruct.fileInfo.Length; ++i)
			{
				string filename = CSEnvironment.StringUtils.CopySbyteArrayToString(_csFileInfoStruct.fileInfo[i].filename);
				listCorruptedFile = listCorruptedFile + "\n- " + filename;
			}

			if(listCorruptedFile != "")
			{
                string MSG_FILE_CORRUPTION = this.msgFileCorrution + listCorruptedFile;			
                MessageBox.Show(MSG_FILE_CORRUPTION, this.strCorruptionTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
    }
}
