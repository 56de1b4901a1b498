/*
 * Saves and reloads vision count (VSC) channel settings and drives the connection to several
 * servers at once. The save handler reads the per-channel setup and tracker hashtables from
 * visionCountSetup and fills one CSAllVSC_ChannelSettings structure. Along the way it builds a
 * reserved-channel bitmask, display shape lists and channel lists. It stops with a warning if a
 * reserved overlay conflict is found. Otherwise, if the settings differ from the last ones loaded
 * or saved, it pushes them to the display, the overlay setups, the native wrapper and QTimePanel.
 * The multi-server handlers share arrAllServerIP, bIsMultiConnecting, bNeedDisplayImage and
 * strConnectionFailed, and each ends the batch the same way once ConnectMultiServer returns true.
 */
using System;
using GraphicControls.Controls.PELBETRO_Specific.Main_Form;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;
using CSEnvironment;
using GraphicControls.Controls.PELBETRO_Specific.Connection_Management;
using GraphicControls.Controls.PELBETRO_Specific.VisionCount_Setup;
using System.Xml.Serialization;
using GraphicControls.Controls.PELBETRO_Specific.Video_Display.VisionCount;
using GraphicControls.Controls.PELBETRO_Specific.Text_Overlay;
using GraphicControls.Controls.Misc;
using GraphicControls.Controls.PELBETRO_Specific.Video_Display;
using CPPWrapper;
using GraphicControls.Controls.PELBETRO_Specific.Globalization_Interface;

namespace ClientInterface
{
	/// <summary>
	/// Client MainForm class
	/// </summary>
	public partial class MainForm : GraphicControls.Controls.PELBETRO_Specific.Main_Form.MainForm, GraphicControls.Controls.PELBETRO_Specific.Globalization_Interface.GlobalizationInterface
	{
        /// <summary>
        /// User input is disabled only in VSC configuration mode, then the native side is asked for
        /// the current VSC configuration with no payload.
        /// </summary>
        private void buttonVisionCountSetupReload_Click(object sender, EventArgs e)
        {
            if (workMode == WORK_MODE.WM_VSC_CONFIGURATION)
            {
                DisableUserInput();
            }
            I3Wrapper.ParameterFromCSharp(CS_MSG.MSG_CS_GET_VSC_CONFIG, null);
        }
        /// <summary>
        /// Two passes run in a fixed order: the common-settings pass fills functionType and
        /// channelVSCMask, which the tracker pass then reads.
        /// </summary>
        private void buttonVisionCountSetupSave_Click(object sender, EventArgs e)
		{
			CSAllVSC_ChannelSettings csVSC_ChannelSettings = new CSAllVSC_ChannelSettings();
			csVSC_ChannelSettings.Init();

            ArrayList vtcUsedControl = new ArrayList();
            ArrayList alEnabledChannels = new ArrayList();

            ArrayList arrVSCShowConfig = new ArrayList();
            ArrayList arrVSCChannels = new ArrayList();
            ArrayList arrVSCDiverThru = new ArrayList();

            // Starts at -1 so it always holds the index of the last filled vscActiveInfo slot.
            // With two enabled channels it ends at 1, with slots 0 and 1 filled; -1 after the loop
            // means no channel is enabled.
            int nEnableChannelsCount = -1;
            CSVSCActiveInfoConfig csVSCActiveInfoConfig = new CSVSCActiveInfoConfig();
            csVSCActiveInfoConfig.Init();
            
            // One bit per reserved channel. For example, channels 0 and 3 enabled and both clear
            // in the SOLBENEX mask give 0b1001, which is 9.
            ulong channelVSCMask = 0;

            Hashtable hasVCSSettings = visionCountSetup.SetVSCCommonHashtableSetting;
            foreach (DictionaryEntry hde in hasVCSSettings)
            {
                ChannelVSCSetup chSetup = (ChannelVSCSetup)hde.Value;
                int nChannel = (int)hde.Key;

                // A channel enters the reserved mask only if it is enabled here and its bit is
                // clear in EnabledSOLBENEXChannelsMask. The shifts assume channel numbers 0 to 63; a
                // larger number would not map to a single distinct bit.
                if ((chSetup.bEnable) && (((1L << nChannel) & (long) (visionCountSetup.EnabledSOLBENEXChannelsMask)) == 0))
                {
                    channelVSCMask = channelVSCMask | (1UL << nChannel);
                }

                // Every channel key gets its settings written at pAllSettings[nChannel], enabled
                // or not, so the array needs a slot for each channel number used as a key.
                StringUtils.CopyStringToSbyteArray(activeServer, csVSC_ChannelSettings.pAllSettings[nChannel].chServerIP);
                csVSC_ChannelSettings.pAllSettings[nChannel].nChannelID = nChannel;
                csVSC_ChannelSettings.pAllSettings[nChannel].nVideoSourceIndex = chSetup.nVideoSourceIndex;
                csVSC_ChannelSettings.pAllSettings[nChannel].bEnable = chSetup.bEnable;
                csVSC_ChannelSettings.pAllSettings[nChannel].functionType = (int)chSetup.functionType;
                csVSC_ChannelSettings.pAllSettings[nChannel].envType = (int)chSetup.envType;
                csVSC_ChannelSettings.pAllSettings[nChannel].beginTime.nHour = chSetup.beginTime.nHours;
                csVSC_ChannelSettings.pAllSettings[nChannel].beginTime.nMinute = chSetup.beginTime.nMinutes;
                csVSC_ChannelSettings.pAllSettings[nChannel].beginTime.nSecond = chSetup.beginTime.nSeconds;
                csVSC_ChannelSettings.pAllSettings[nChannel].endTime.nHour = chSetup.endTime.nHours;
                csVSC_ChannelSettings.pAllSettings[nChannel].endTime.nMinute = chSetup.endTime.nMinutes;
                csVSC_ChannelSettings.pAllSettings[nChannel].endTime.nSecond = chSetup.endTime.nSeconds;
                csVSC_ChannelSettings.pAllSettings[nChannel].nControlOut = chSetup.nControlOut;
                // Enabled channels get an active-info slot. They are also sorted into the
                // DIVERTHRU or COUNT list; any other function type goes into neither list.
                if (chSetup.bEnable)
                {
                    alEnabledChannels.Add(nChannel);
                    nEnableChannelsCount++;
                    csVSCActiveInfoConfig.vscActiveInfo[nEnableChannelsCount].nChannelID = nChannel;
                    csVSCActiveInfoConfig.vscActiveInfo[nEnableChannelsCount].isActive = IsVSCActive(chSetup.beginTime, chSetup.endTime);

                    if (chSetup.functionType == CSEnvironment.VSC_FUNCTION_TYPE.VSC_FUNC_DIVERTHRU)
                    {
                        arrVSCDiverThru.Add(nChannel);
                    }
                    else if (chSetup.functionType == CSEnvironment.VSC_FUNCTION_TYPE.VSC_FUNC_COUNT)
                    {
                        arrVSCChannels.Add(nChannel);
                    }
                }

                // A UsedControl entry is recorded for every channel, including disabled ones, and
                // the whole list is handed to hardwareSetup under the VSC page.
                int nControlOutIdx = chSetup.nControlOut;
                UsedControl cUsedControl = new UsedControl();
                cUsedControl.Init(nControlOutIdx, nChannel, UsedControl.SETUP_PAGE.SETUP_PAGE_VSC, "");
                vtcUsedControl.Add(cUsedControl);
            }

            hardwareSetup.AddToVctUsedControl(vtcUsedControl, UsedControl.SETUP_PAGE.SETUP_PAGE_VSC);

            #region save Tracker Area
            //save VSC_Tracker
            ArrayList reservedOverlayChannels = new ArrayList();

            // This pass reads functionType from csVSC_ChannelSettings, filled in the first loop. A
            // channel with trackers but no common-settings entry keeps whatever Init left there.
            Hashtable hasVCSTrackers = visionCountSetup.SetVSCTrackerHashtableSetting;

            foreach (DictionaryEntry hde in hasVCSTrackers)
            {
                int nChannel = (int)hde.Key;
                ChannelVSCTracker chTracker = (ChannelVSCTracker)hde.Value;
                ArrayList arrChTracker = chTracker.vctAreaTracker;
                bool bFound = false;

                CSVSCConfigurationChannelSetup csVSCConfigurationChannelSetup = new CSVSCConfigurationChannelSetup();
                csVSCConfigurationChannelSetup.nChannel = nChannel;
                csVSCConfigurationChannelSetup.function = (VSC_FUNCTION_TYPE)csVSC_ChannelSettings.pAllSettings[nChannel].functionType;

                // For non-DIVERTHRU channels nAreaUsed is capped at 1. A COUNT channel with 3
                // trackers gives 1, while a DIVERTHRU channel with 3 trackers gives 3.
                csVSCConfigurationChannelSetup.nAreaUsed = arrChTracker.Count;
                if ((csVSCConfigurationChannelSetup.function != VSC_FUNCTION_TYPE.VSC_FUNC_DIVERTHRU) &&
                    (arrChTracker.Count > 1))
                {
                    csVSCConfigurationChannelSetup.nAreaUsed = 1;
                }

                // bFound marks the channel as enabled. Only then are shapes collected and the
                // channel setup offered to the display.
                for (int i = 0; i < alEnabledChannels.Count; i++)
                {
                    if ((int)alEnabledChannels[i] == nChannel)
                    {
                        bFound = true;
                        break;
                    }
                }

                arrChTracker = chTracker.vctAreaTracker;

                // Unlike nAreaUsed, this counts every tracker, with no cap.
                csVSC_ChannelSettings.pAllSettings[nChannel].nActualAreaTrackers = arrChTracker.Count;

                for (int i = 0; i < arrChTracker.Count; i++)
                {
                    VisionCountParams temTracker = (VisionCountParams)arrChTracker[i];
                    int trackId = temTracker.nTrackerID;
                    // nType 0 maps to a polygon; every other value maps to a line segment.
                    SOLBENEX_POLYGON_TYPE ptype = (temTracker.nType == 0) ? SOLBENEX_POLYGON_TYPE.POLYGON : SOLBENEX_POLYGON_TYPE.LINESEGMENT;

                    #region Copy the polygon properties
                    // Area parameters are indexed by the tracker's own ID, not by the loop
                    // position i.
                    csVSC_ChannelSettings.pAllSettings[nChannel].csVSC_ChannelAreaParams[trackId].nTrackerID = temTracker.nTrackerID;
                    int numPoint = temTracker.nNumPoint;
                    System.Drawing.Point[] pPointArray = temTracker.pArray;

                    // Copies nNumPoint points, so pArray must hold at least that many.
                    for (int j = 0; j < numPoint; j++)
                    {
                        csVSC_ChannelSettings.pAllSettings[nChannel].csVSC_ChannelAreaParams[trackId].csVSC_Polygon.csSOLBENEX_Point[j].x = pPointArray[j].X;
                        csVSC_ChannelSettings.pAllSettings[nChannel].csVSC_ChannelAreaParams[trackId].csVSC_Polygon.csSOLBENEX_Point[j].y = pPointArray[j].Y;
                    }
                    csVSC_ChannelSettings.pAllSettings[nChannel].csVSC_ChannelAreaParams[trackId].csVSC_Polygon.nPolygonPoint = numPoint;
                    csVSC_ChannelSettings.pAllSettings[nChannel].csVSC_ChannelAreaParams[trackId].csVSC_Polygon.polygonType = (int)ptype;

                    csVSC_ChannelSettings.pAllSettings[nChannel].csVSC_ChannelAreaParams[trackId].csVSC_Overlay.nPercentStartX = temTracker.nPercentStartX;
                    csVSC_ChannelSettings.pAllSettings[nChannel].csVSC_ChannelAreaParams[trackId].csVSC_Overlay.nPercentStartY = temTracker.nPercentStartY;
                    csVSC_ChannelSettings.pAllSettings[nChannel].csVSC_ChannelAreaParams[trackId].csVSC_Overlay.nPercentSizeW = temTracker.nPercentSizeW;
                    csVSC_ChannelSettings.pAllSettings[nChannel].csVSC_ChannelAreaParams[trackId].csVSC_Overlay.nPercentSizeH = temTracker.nPercentSizeH;
                    StringUtils.CopyStringToSbyteArray(temTracker.strTrackerUserName, csVSC_ChannelSettings.pAllSettings[nChannel].csVSC_ChannelAreaParams[trackId].chPolygonUserName);
                    csVSC_ChannelSettings.pAllSettings[nChannel].csVSC_ChannelAreaParams[trackId].nTransactionChannelID = temTracker.nTransactionChannelID;
                    csVSC_ChannelSettings.pAllSettings[nChannel].csVSC_ChannelAreaParams[trackId].nAlarmConditionMinutes = temTracker.nAlarmConditionMinutes;
                    csVSC_ChannelSettings.pAllSettings[nChannel].csVSC_ChannelAreaParams[trackId].nAlarmConditionSeconds = temTracker.nAlarmConditionSeconds;
                    csVSC_ChannelSettings.pAllSettings[nChannel].csVSC_ChannelAreaParams[trackId].bAlarmWithoutCondition = temTracker.bAlarmWithoutCondition;
                    csVSC_ChannelSettings.pAllSettings[nChannel].csVSC_ChannelAreaParams[trackId].regionType = (int)temTracker.regionType;
                    #endregion
                    //check the overlay is reserved or not
                    if (temTracker.nTransactionChannelID < 0 &&
                        (!reservedOverlayChannels.Contains(nChannel)) &&
                        hardwareSetup.GetChannel(nChannel).Enabled &&
                        ((channelVSCMask & (1UL << nChannel)) != 0))
                    {
                        // A channel is reserved at most once. This requires a tracker with a
                        // negative transaction channel, the hardware channel enabled, and the
                        // channel's bit set in channelVSCMask. DIVERTHRU channels count only
                        // trackers whose region is USED; other functions count only tracker ID 0
                        // (trackId < 1).
                        if (((csVSC_ChannelSettings.pAllSettings[nChannel].functionType == (int)VSC_FUNCTION_TYPE.VSC_FUNC_DIVERTHRU) && (temTracker.regionType == VSC_TYPE_REGION.VSC_REGION_USED))
                            || ((csVSC_ChannelSettings.pAllSettings[nChannel].functionType != (int)VSC_FUNCTION_TYPE.VSC_FUNC_DIVERTHRU) && (trackId < 1)))
                        {
                            reservedOverlayChannels.Add(nChannel);
                        }
                    }
                    // The shape holds the same point array object as the tracker, because array
                    // assignment copies the reference.
                    if (bFound)
                    {
                        CSVSCConfigurationSetupShape csVSCConfigurationSetupShape = new CSVSCConfigurationSetupShape();
                        csVSCConfigurationSetupShape.name = temTracker.strTrackerUserName;
                        csVSCConfigurationSetupShape.nNumPoint = numPoint;
                        csVSCConfigurationSetupShape.nType = (int)ptype;
                        csVSCConfigurationSetupShape.pArray = pPointArray;
                        csVSCConfigurationSetupShape.regionType = temTracker.regionType;
                        csVSCConfigurationChannelSetup.vctAreaTracker.Add(csVSCConfigurationSetupShape);
                    }
                }
                // At most 16 channel setups are passed to the display; enabled channels found
                // after that are left out.
                if (bFound && (arrVSCShowConfig.Count < 16))
                {
                    arrVSCShowConfig.Add(csVSCConfigurationChannelSetup);
                }
            }
            // Any reserved channel aborts the save after the warning. Nothing is sent to the
            // native side, and LastLoadedOrSavedSettings stays unchanged.
            if (reservedOverlayChannels.Count != 0)
            {
                reservedOverlayChannels.Sort();
                string strChList = string.Empty;
                // Builds a sorted, 1-based, comma-separated list. Reserved channels 2 and 0 become
                // "1, 3".
                for (int i = 0; i < reservedOverlayChannels.Count; i++)
                {
                    if (i != (reservedOverlayChannels.Count - 1))
                    {
                        strChList += string.Format("{0}, ", (int)reservedOverlayChannels[i] + 1);
                    }
                    else
                    {
                        strChList += string.Format("{0}", (int)reservedOverlayChannels[i] + 1);
                    }
                }
                // The sub-window notification is raised before the modal warning is shown.
                OnManageSubWindowCreated(this, strVSCSetupWarningTitle);
                string cError = string.Format(strVSCSetupWarning, strChList);
                MessageBox.Show(this, cError, strVSCSetupWarningTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }


            #endregion

            #region save VSC Common
            // A nonzero result means the new settings differ from the stored baseline. When they
            // match, nothing is sent and input is not disabled. The cast expects the baseline to
            // be a CSAllVSC_ChannelSettings.
            if (CSAllVSC_ChannelSettings.Comapre(
                    (CSAllVSC_ChannelSettings)visionCountSetup.LastLoadedOrSavedSettings, csVSC_ChannelSettings) != 0)
			{
                if (workMode == WORK_MODE.WM_VSC_CONFIGURATION)
                {
                    DisableUserInput();
                }

                visionCountSetup.Display.ClearStack();
                displayLive.SetVisionCountConfigurationSetup(activeServer, arrVSCShowConfig);

				// Active info is sent only when at least one channel is enabled (index above -1).
				if (nEnableChannelsCount > -1)
				{
					displayLive.SetVisionCountActiveInfoConfig(activeServer, csVSCActiveInfoConfig);
				}

                // Both setups receive the same reserved-channel mask built in the first pass.
                textOverlaySetup.RequestDisableVSCReservedChannels(channelVSCMask);
                mineNiaSetup.RequestDisableVSCReservedChannels(channelVSCMask);

                I3Wrapper.ParameterFromCSharp(CS_MSG.MSG_CS_SEND_VSC_CONFIG, csVSC_ChannelSettings);

                // Sorting hands QTimePanel the channel numbers in ascending order.
                arrVSCDiverThru.Sort();
                arrVSCChannels.Sort();
                QTimePanel.RequestSetEnabledChannels( arrVSCChannels );
                QTimePanel.RequestSetEnabledDiverThruChannels( arrVSCDiverThru );
                // Becomes the baseline, so saving again without changes skips all of the sending
                // above.
                visionCountSetup.LastLoadedOrSavedSettings = csVSC_ChannelSettings;
            }
        #endregion
        }

        /// <summary>
        /// The timer stops itself first, then retries the batch with the progress form's cancel
        /// state. If ConnectMultiServer returns false, this handler does nothing more.
        /// </summary>
        private void multiConnectionTimer_Tick(object sender, EventArgs e)
        {
            multiConnectionTimer.Stop();
            if (outlookTitlebarWorkMode.ConnectionManagement.ConnectMultiServer(arrAllServerIP, connectingProgressForm.IsCancel))
            {
                if (bNeedDisplayImage)
                {
                    displayLive.ContinueDragDropTreeNode();
                }
                // Clear empties the same ArrayList object that came in through the connection
                // request's event arguments.
                arrAllServerIP.Clear(); 
                if (strConnectionFailed != "")
                {                    
                    // Drops the trailing ", " added after each failed server. For example "a, b, "
                    // becomes "a, b".
                    strConnectionFailed = strConnectionFailed.Remove(strConnectionFailed.Length - 2);
                    string strText = string.Format(this.msgConnectMultiSitesResult, strConnectionFailed);
                    LoginMessageBox = new MsgBox(strText, strCannotConnectMsg);
                    LoginMessageBox.TopMost = true;
                    LoginMessageBox.Show(); 
                    // Reset so the next batch starts with an empty failure list.
                    strConnectionFailed = string.Empty; 
                }
                outlookTitlebarWorkMode.ConnectionManagement.EnableControl(true);
                bIsMultiConnecting = false;
                EnableUserInput();                 
            }
        }
        /// <summary>
        /// On timeout, the login in progress is cancelled and its server is added to the failure
        /// list. The server's list entry is blanked, and the batch is retried. Nothing happens if
        /// no connection is current.
        /// </summary>
        private void multiConnectionTimeoutTimer_Tick(object sender, EventArgs e)
        {
            multiConnectionTimeoutTimer.Stop();
            if (csCurrentConnection != null)
            {
                I3Wrapper.ParameterFromCSharp(CS_MSG.MSG_CS_LOGIN_CANCEL, csCurrentConnection);
                string activeServer = string.Empty;
                activeServer = StringUtils.CopySbyteArrayToString(csCurrentConnection.server);
                // The server name is read back from the native connection structure so the
                // connection panel can stop that entry.
                outlookTitlebarWorkMode.ConnectionManagement.AutoStopConnecting(activeServer);
                csCurrentConnection = null;
                // Each failure adds "name, ", and the final ", " is trimmed before the result is
                // shown.
                strConnectionFailed = strConnectionFailed + activeServer + ", ";
                int key = arrAllServerIP.IndexOf(activeServer);
                // The entry is blanked rather than removed so the positions of the other servers
                // in the list stay the same. If activeServer is not in the list, no entry is
                // blanked.
                if (key >= 0)
                    arrAllServerIP[key] = "";

                // Same completion steps as the connection timer handler, including the failure
                // message when any server timed out.
                if (outlookTitlebarWorkMode.ConnectionManagement.ConnectMultiServer(arrAllServerIP, connectingProgressForm.IsCancel))
                {
                    if (bNeedDisplayImage)
                    {
                        displayLive.ContinueDragDropTreeNode();
                    }
                    arrAllServerIP.Clear();
                    if (strConnectionFailed != "")
                    {
                        strConnectionFailed = strConnectionFailed.Remove(strConnectionFailed.Length - 2);
                        string strText = string.Format(this.msgConnectMultiSitesResult, strConnectionFailed);
                        LoginMessageBox = new MsgBox(strText, strCannotConnectMsg);
                        LoginMessageBox.TopMost = true;
                        LoginMessageBox.Show();
                        strConnectionFailed = string.Empty;
                    }
                    outlookTitlebarWorkMode.ConnectionManagement.EnableControl(true);
                    bIsMultiConnecting = false;
                    EnableUserInput();                   
                }
            }
        }

        /// <summary>
        /// Starts a batch: flags are set, connection controls and user input are disabled, and the
        /// server list from the event is kept. The list is shared by reference, not copied.
        /// </summary>
        private void ConnectMultiServerRequest(object sender, ConnectionChangedEventArgs e)
        {
            bIsMultiConnecting = true;
            bNeedDisplayImage = e.bNeedDisplayImage;
            outlookTitlebarWorkMode.ConnectionManagement.EnableControl(false);
            DisableUserInput();
            arrAllServerIP = e.Array;

            // If the first ConnectMultiServer call already reports completion, the batch ends here
            // with no failure message; otherwise the timer handlers finish it.
            if (outlookTitlebarWorkMode.ConnectionManagement.ConnectMultiServer(arrAllServerIP, false, true))
            {
                if (bNeedDisplayImage)
                {
                    displayLive.ContinueDragDropTreeNode();
                }
                // Clearing this list also empties the ArrayList held by the event arguments, since
                // both refer to the same object.
                arrAllServerIP.Clear();               
                outlookTitlebarWorkMode.ConnectionManagement.EnableControl(true);
                bIsMultiConnecting = false;
                EnableUserInput();
            }
        }
    }
}
