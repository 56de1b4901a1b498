/*
 * Handles a set of main-form button and toggle events. These save and reload e-mail and ruler
 * settings, reload hardware and system setup, keep the current-time control and the search
 * timeline in step, enter and leave panorama mode during search, change fast-search playback
 * options, and apply image processing to the full-screen frame. Every request to the native side
 * goes through I3Wrapper.ParameterFromCSharp with a CS_MSG code and a structure, so the Reload
 * handlers only send a request and apply no reply themselves. Save handlers build a fresh
 * structure from a setup control and compare it with LastLoadedOrSavedSettings. They send it only
 * when it differs, then keep it as the new baseline. Panorama mode and image processing share
 * state on displaySearch and timeSearch: the panorama channel, channel masks, backed-up zoom info
 * and the dwPreTimeProcessingImage timestamp.
 */
using System;
using System.Windows.Forms;
using System.Drawing;


using GraphicControls.Controls;
using GraphicControls.Controls.Misc;
using GraphicControls.Controls.PELBETRO_Specific.Main_Form;
using GraphicControls.Controls.PELBETRO_Specific.Hardware_Setup;
using GraphicControls.Controls.PELBETRO_Specific.System_Setup;
using GraphicControls.Controls.PELBETRO_Specific.EMail_Setup;
using GraphicControls.Controls.PELBETRO_Specific.User_Management;
using GraphicControls.Controls.PELBETRO_Specific.Globalization_Interface;

using CSEnvironment;

using CPPWrapper;
using System.Collections;

namespace ClientInterface
{
    public partial class MainForm : GraphicControls.Controls.PELBETRO_Specific.Main_Form.MainForm,
                                GraphicControls.Controls.PELBETRO_Specific.Globalization_Interface.GlobalizationInterface
    {
        #region eMail Setup tab form Filter control panel

        /// <summary>
        /// Field checks run only when e-mail sending is enabled, so a disabled configuration can be
        /// saved with empty addresses. Each failed check moves focus to the offending field, raises
        /// a warning with the shared title and returns before anything is built or sent.
        /// </summary>
        private void buttonEMailSetupSave_Click(object sender, System.EventArgs e)
        {
            if (this.eMailSetup.EnableEmail)
            {
				// This is only a rough address test: any text containing both '@' and '.' in any
				// order passes. For example "a.b@c" passes and "user@host" fails.
				if (eMailSetup.SendToEmailAddress.IndexOf('@') == -1 || eMailSetup.SendToEmailAddress.IndexOf('.') == -1)
				{
					this.eMailSetup.SetFocus ( FOCUS_CONTROL.FOCUS_CONTROL_TO_EMAIL );
					OnManageSubWindowCreated(this,strwarningMsgTitle,DIALOG_TYPE.DIALOG_TYPE_WARNING);
					MessageBox.Show ( strReceiverEmailMsg, strwarningMsgTitle);
					return;
				}
				if (eMailSetup.SendFromEmail.IndexOf('@') == -1 || eMailSetup.SendFromEmail.IndexOf('.') == -1)
				{
					this.eMailSetup.SetFocus ( FOCUS_CONTROL.FOCUS_CONTROL_FROM_EMAIL );
					OnManageSubWindowCreated(this,strwarningMsgTitle,DIALOG_TYPE.DIALOG_TYPE_WARNING);
					MessageBox.Show ( strSenderEmailMsg, strwarningMsgTitle);
					return;
				}
				// A server address made only of spaces counts as empty.
				if (eMailSetup.IP.Trim() == "")
				{
					this.eMailSetup.SetFocus ( FOCUS_CONTROL.FOCUS_CONTROL_IP );
					OnManageSubWindowCreated(this,strwarningMsgTitle,DIALOG_TYPE.DIALOG_TYPE_WARNING);
					MessageBox.Show ( strSMTPMsg, strwarningMsgTitle);
					return;
				}
				// Zero and negative ports are rejected; no upper limit is checked here.
				if (eMailSetup.Port <= 0)
				{
					this.eMailSetup.SetFocus ( FOCUS_CONTROL.FOCUS_CONTROL_PORT );
					OnManageSubWindowCreated(this,strwarningMsgTitle,DIALOG_TYPE.DIALOG_TYPE_WARNING);
					MessageBox.Show ( strPortMsg, strwarningMsgTitle);
					return;
				}
            }

            // The structure is initialised before its fields are filled. Numeric and boolean
            // values are assigned directly, and each string is copied into its fixed sbyte buffer
            // through CopyStringToSbyteArray.
            CSEmailInfo cSEmailInfo = new CSEmailInfo();
            cSEmailInfo.Init(16);
            cSEmailInfo.email.sValues.enableEmail = eMailSetup.EnableEmail;
            cSEmailInfo.email.sValues.sendTo_EmailTransDelay = eMailSetup.SendToEmailTransDelay;
            cSEmailInfo.email.sValues.sendTo_Threshold = eMailSetup.SendToThreshold;
            CSEnvironment.StringUtils.CopyStringToSbyteArray(eMailSetup.SendToEmailAddress, cSEmailInfo.email.sValues.sendTo_EmailAddress);
            CSEnvironment.StringUtils.CopyStringToSbyteArray(eMailSetup.SendFromName, cSEmailInfo.email.sValues.sendFrom_Name);
            CSEnvironment.StringUtils.CopyStringToSbyteArray(eMailSetup.SendFromEmail, cSEmailInfo.email.sValues.sendFrom_Email);
            cSEmailInfo.email.sParams.port = eMailSetup.Port;
            CSEnvironment.StringUtils.CopyStringToSbyteArray(eMailSetup.IP, cSEmailInfo.email.sParams.iP);
            CSEnvironment.StringUtils.CopyStringToSbyteArray(eMailSetup.LoginMethod, cSEmailInfo.email.sParams.loginMethod);
            CSEnvironment.StringUtils.CopyStringToSbyteArray(eMailSetup.UserName, cSEmailInfo.email.sParams.userName);
            CSEnvironment.StringUtils.CopyStringToSbyteArray(eMailSetup.Password, cSEmailInfo.email.sParams.password);
            cSEmailInfo.email.sStatus.serverStatus_SendEmail = eMailSetup.ServerStatusSendEmail;
            cSEmailInfo.email.sStatus.channelImage = eMailSetup.ChannelImage;
            cSEmailInfo.email.sStatus.sendEmailEvery = eMailSetup.SendEmailEvery;
            CSEnvironment.StringUtils.CopyStringToSbyteArray(eMailSetup.EmailTitle, cSEmailInfo.email.sStatus.emailTitle);
            cSEmailInfo.email.videoLoss = eMailSetup.VideoLoss;
            // Called before the sensor loop, so any change it makes to the e-mail/sensor
            // association is already visible when getSensor is read below.
            this.eMailSetup.ValidateEmailSensorAssociation();

            // Every sensor flag is copied into the structure, but only the set ones become
            // UsedSensor entries tagged with the EMAIL setup page.
            ArrayList vctUsedSensor = new ArrayList();

            for (int j = 0; j < cSEmailInfo.email.sensor.Length; j++)
            {
                cSEmailInfo.email.sensor[j] = eMailSetup.getSensor(j);
                UsedSensor tmpUsedSensor = new UsedSensor();
                if (eMailSetup.getSensor(j) == true)
                {
                    int iSensor = j;
                    tmpUsedSensor.Init(iSensor, -1, UsedSensor.SETUP_PAGE.EMAIL, "");
                    vctUsedSensor.Add(tmpUsedSensor);
                }
            }
            // The list goes to the hardware setup even when it is empty. For example, flags set at
            // indices 2 and 5 give two entries with sensor numbers 2 and 5.
            hardwareSetup.AddToVctUsedSensor(vctUsedSensor, UsedSensor.SETUP_PAGE.EMAIL);


            // Comapre returning 0 means nothing changed, and then no request is sent at all. The
            // cast expects LastLoadedOrSavedSettings to hold a CSEmailInfo.
            if (!CSEmailInfo.Comapre((CSEmailInfo)eMailSetup.LastLoadedOrSavedSettings, cSEmailInfo).Equals(0))
            {
                // In EXPORT work mode, user input is disabled before the request goes out.
                if (this.workMode == WORK_MODE.EXPORT)
                {
                    DisableUserInput();
                }
                I3Wrapper.ParameterFromCSharp(CS_MSG.CSM_SYS_SET_EMAIL, cSEmailInfo, 0);
                // The sent structure becomes the new baseline, so saving again without edits sends
                // nothing.
                eMailSetup.LastLoadedOrSavedSettings = cSEmailInfo;
            }
        }

        /// <summary>
        /// Reload only asks for the settings with a null payload; this handler does not update the
        /// e-mail control itself.
        /// </summary>
        private void buttonEmailSetupReload_Click(object sender, System.EventArgs e)
        {
            if (this.workMode == WORK_MODE.EXPORT)
            {
                DisableUserInput();
            }
            I3Wrapper.ParameterFromCSharp(CS_MSG.CSM_SYS_GET_EMAIL, null, 0);
        }

        #endregion

        private void panel_Live_BackGround_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
        }

        #region Ruler Set - Setup
        /// <summary>
        /// Unlike the e-mail reload, this request is sent without disabling input in EXPORT mode.
        /// </summary>
        private void buttonRulerSetupReload_Click(object sender, EventArgs e)
        {
            I3Wrapper.ParameterFromCSharp(CS_MSG.CSM_RULER_GET_INFO, null, 0);
           
        }

        /// <summary>
        /// Builds a CSRulerSet sized to the current ruler count and copies each RulerProperty into
        /// the slot with the same index. An empty ruler list gives a set of size 0, which still
        /// goes through the same change check as any other set.
        /// </summary>
        private void buttonRulerSetupSave_Click(object sender, EventArgs e)
        {
            ArrayList cspArray = rulerSetup.ArrayRuler;
            CSRulerSet cspRulerSet = new CSRulerSet();
            cspRulerSet.Init(cspArray.Count);
            for (int i = 0; i < cspArray.Count; i++)
            {
                // The cast expects every ArrayRuler element to be a RulerProperty; any other
                // element type throws InvalidCastException here.
                GraphicControls.Controls.PELBETRO_Specific.Ruler.RulerProperty ruler = (GraphicControls.Controls.PELBETRO_Specific.Ruler.RulerProperty)cspArray[i];

                cspRulerSet.pcsRulerProp[i].nColor = ruler.nColor;
                cspRulerSet.pcsRulerProp[i].nUnit = ruler.nUnit;
                cspRulerSet.pcsRulerProp[i].nPercentStartX = ruler.nPercentStartX;
                cspRulerSet.pcsRulerProp[i].nPercentStartY = ruler.nPercentStartY;
                cspRulerSet.pcsRulerProp[i].nPercentEndX = ruler.nPercentEndX;
                cspRulerSet.pcsRulerProp[i].nPercentEndY = ruler.nPercentEndY;
                cspRulerSet.pcsRulerProp[i].bLiveMode = ruler.bLiveMode;
                cspRulerSet.pcsRulerProp[i].fStartPoint = ruler.fStartPoint;
                cspRulerSet.pcsRulerProp[i].fEndPoint = ruler.fEndPoint;
                cspRulerSet.pcsRulerProp[i].fDistance = ruler.fDistance;
            }
            // Uses the same change detection and baseline update as the e-mail save.
            if (!CSRulerSet.Comapre((CSRulerSet)rulerSetup.LastLoadedOrSavedSettings, cspRulerSet).Equals(0))
            {
                if (this.workMode == WORK_MODE.EXPORT)
                {
                    this.DisableUserInput();
                }

                I3Wrapper.ParameterFromCSharp(CS_MSG.CSM_RULER_SET_INFO, cspRulerSet, 0);
                rulerSetup.LastLoadedOrSavedSettings = cspRulerSet;
            }
        }

        #endregion

        /// <summary>
        /// Sends four requests in order: camera names, sensor names, hardware capability, then
        /// hardware setup for the active server. One CSNameList object is reused for both name
        /// requests, and it is re-initialised before its type is switched to SENSOR.
        /// </summary>
        internal void buttonHardwareSetupReload_main()
        {
            CSNameList nameList = new CSNameList();
            nameList.Init(0);
            nameList.type = CS_NAME_LIST_TYPE.CAMERA;
            I3Wrapper.ParameterFromCSharp(CS_MSG.CSM_GET_NAME_LIST, nameList, 0);
            nameList.Init(0);
            nameList.type = CS_NAME_LIST_TYPE.SENSOR;
            I3Wrapper.ParameterFromCSharp(CS_MSG.CSM_GET_NAME_LIST, nameList, 0);
            I3Wrapper.ParameterFromCSharp(CS_MSG.CSM_HW_GET_CAPABILITY, null, 0);

            CSHardwareSetup hardwareSetupInfo = new CSHardwareSetup();
            hardwareSetupInfo.Init();
            // The active server's name is placed in the request buffer, so the setup is asked for
            // that server.
            CSEnvironment.StringUtils.CopyStringToSbyteArray(this.activeServer, hardwareSetupInfo.server);
            I3Wrapper.ParameterFromCSharp(CS_MSG.CSM_HW_GET_SETUP, hardwareSetupInfo, 0);
        }

        /// <summary>
        /// Requests system setup and system status, then runs GetActivateSensorFromConfig on the UI
        /// side.
        /// </summary>
        internal void buttonSystemSetupReload_main()
        {
            I3Wrapper.ParameterFromCSharp(CS_MSG.CSM_SYS_GET_SETUP, 0, 0);
            I3Wrapper.ParameterFromCSharp(CS_MSG.CSM_SYS_GET_STATUS, null, 0);
            GetActivateSensorFromConfig();
        }

        #region Remote CallBack Messages
        /// <summary>
        /// Does nothing when the mode is already current. Otherwise it switches the title bar and
        /// checks exactly one of the Simple/Tree menu items. A mode other than SIMPLE or TREE
        /// changes the title bar but leaves both menu checks unchanged.
        /// </summary>
        private void ResetSimpleAdvanceTreeMode(VIEWING_MODE mode)
        {
            if (this.GetSimpleAdvanceTreeMode() != mode)
            {
                outlookTitlebarWorkMode.ChangeMode((int)(mode));

                switch (mode)
                {
                    case VIEWING_MODE.SIMPLE:
                        {
                            this.menuItemSimpleMode.Checked = true;
                            this.menuItemTreeMode.Checked = false;
                        };
                        break;

                    case VIEWING_MODE.TREE:
                        {
                            this.menuItemSimpleMode.Checked = false;
                            this.menuItemTreeMode.Checked = true;
                        }; break;
                }
            }
        }
        /// <summary>
        /// May be called from any thread. Off the UI thread, the update is marshalled through
        /// SetMainFormDelegate with Invoke, which blocks until the UI thread runs it, and it is
        /// dropped if the delegate is null. On the UI thread, SetMainForm is called directly. Both
        /// paths pass an SRV_SRCH action carrying the time and the tracker flag.
        /// </summary>
        public void SetCurrentTime(double frameTime, bool needUpdateTimeTracker)
        {
            if (this.InvokeRequired == true)
            {
                if (this.SetMainFormDelegate != null)
                {
                    this.Invoke(this.SetMainFormDelegate,
                    new object[] {
                            this,
                            new ThreadMainFormEventArgs(MAIN_FORM_ACTION.SRV_SRCH, needUpdateTimeTracker, frameTime)
                       });
                }
            }
            else
            {
                SetMainForm(this, new ThreadMainFormEventArgs(MAIN_FORM_ACTION.SRV_SRCH, needUpdateTimeTracker, frameTime));
            }

        }

        /// <summary>
        /// ValueChanged is unhooked while the time is written, so this incoming update does not
        /// fire timeCurrent_ValueChanged and send a position request back. If the handler was not
        /// hooked on entry, it is hooked once on exit.
        /// </summary>
        private void OnSetCurrentTime(double frameTime, bool needUpdateTimeTracker)
        {
            this.timeCurrent.ValueChanged -= new System.EventHandler(this.timeCurrent_ValueChanged);
            this.timeCurrent.UTCInDouble = frameTime;
            if (needUpdateTimeTracker == true)
            {
                // The search timeline's tracker moves only when the caller asks for it.
                this.timeSearch.PlaybackTrackerGlobalPositionInUTCSeconds = frameTime;
            }
            this.timeCurrent.ValueChanged += new System.EventHandler(this.timeCurrent_ValueChanged);
        }

        /// <summary>
        /// For the current-time search source, turning the timer off and on restarts its countdown.
        /// A burst of edits therefore leads to a single tick after the last one. Any other source
        /// requests the new position immediately.
        /// </summary>
        private void timeCurrent_ValueChanged(object sender, System.EventArgs e)
        {
            if (this.SearchSource == SEARCH_SOURCE.SEARCH_SOURCE_CURRENT_TIME)
            {
                this.timerCurrentTimeChanged.Enabled = false;
                this.timerCurrentTimeChanged.Enabled = true;
            }
            else
            {
                RequestSetPosWhenCurrentTimeChanged();
            }
        }

        #endregion

        /// <summary>
        /// Sets the panorama cell limit for the grid layouts: 25, 16, 9 or 4. Any other layout
        /// leaves MaxPanomara as it was.
        /// </summary>
        private void SetMaxPanoramaUsed(GraphicControls.Controls.PELBETRO_Specific.Video_Display.DISPLAY_LAYOUT display_layout)
        {
            switch (display_layout)
            {
               case GraphicControls.Controls.PELBETRO_Specific.Video_Display.DISPLAY_LAYOUT.SIX_FIVE:
                    this.displaySearch.MaxPanomara = 25;
                    break;

                case GraphicControls.Controls.PELBETRO_Specific.Video_Display.DISPLAY_LAYOUT.FOUR_FOUR:
                    this.displaySearch.MaxPanomara = 16;
                    break;

                case GraphicControls.Controls.PELBETRO_Specific.Video_Display.DISPLAY_LAYOUT.THREE_THREE:
                    this.displaySearch.MaxPanomara = 9;
                    break;

                case GraphicControls.Controls.PELBETRO_Specific.Video_Display.DISPLAY_LAYOUT.TWO_TWO:
                    this.displaySearch.MaxPanomara = 4;
                    break;

                default:
                    break;

            }

        }

        private void buttonPanorama_Toggled(object sender, System.EventArgs e)
        {
            if (buttonPanorama.Active == true)  // buttonPanorama(Tab Mode in Search) is Checked.
            {
                this.buttonLayoutSearch.UsedPanorama = true;
                this.buttonDisplayLayoutSearch.UsedPanorama = true;

                // -1 marks that no panorama channel has been chosen yet.
                int panaramaChannel = -1; //invalid
                
                // During a search, the loop counts the channels in the playback mask and stops
                // once it finds a second one. One channel becomes the panorama channel; more than
                // one stops the search and falls through to the fallback below. For example, mask
                // 0b0100 gives channel 2, while mask 0b0101 breaks at i=2 with a count of 2.
                if (this.searchState != SEARCH_STATE.NO_SEARCH)
                {
                        int iCount = 0;
                        int nChannelIndex_Play = -1;
                        for (int i = 0; i < this.m_nMaxChannelSupport; i++)
                        {
                            if ((((ulong)1 << i) & this.selectedChannelsMaskForPlayback) != 0)
                            {
                                iCount++;
                                nChannelIndex_Play = i;
                            }

                            if (iCount > 1)
                            {
                                break;
                            }
                        }
                        if (iCount == 1)
                        {
                            panaramaChannel = nChannelIndex_Play;
                        }
                        if (iCount > 1)
                        {
                            this.buttonSearchStop_Click(this, EventArgs.Empty);
                        }
                }

                // Fallback when no channel was chosen. Offline search uses 0. Otherwise it takes
                // the first channel that is enabled, has a search permission other than DISABLE or
                // NO, and has a view on screen. If no channel qualifies, the toggle is switched
                // back off and nothing else changes.
                if (panaramaChannel == -1)
                {
                    bool bExistViewingVideo = false;
                    if (this.usingSearchOffline)
                    {
                        panaramaChannel = 0;
                        bExistViewingVideo = true;
                    }
                    else
                    {
                        PERMISSION_PRIVILEGE[] mstrPv = userManagement.SearchModeChannels;
                        int nLiveIndex_Temp;

                        for (int i = 0; i < this.m_nMaxChannelSupport; i++)
                        {
                            nLiveIndex_Temp = this.displaySearch.GetViewNumber(this.activeServer, i);
                            if (hardwareSetup.GetChannel(i).Enabled == true &&  
                                mstrPv[i] != PERMISSION_PRIVILEGE.DISABLE &&  
                                mstrPv[i] != PERMISSION_PRIVILEGE.NO &&  nLiveIndex_Temp != -1)
                            {
                                // Keeps the view number from GetViewNumber rather than the loop
                                // index. Further down, ViewsBeforePanarama maps it back to the
                                // original channel index.
                                panaramaChannel = nLiveIndex_Temp;
                                bExistViewingVideo = true;
                                break;
                            }
                        }
                    }

                    if (bExistViewingVideo == false)
                    {
                        this.buttonPanorama.Active = false;
                        return;
                    }
                }

                // Zoom info for network search is backed up before panorama changes the views;
                // RestoreDigitalZoomInfo puts it back when panorama is switched off.
                this.BackupDigitalZoomInfo(this.activeServer, WORK_MODE.NETWORK_SEARCH);

                this.displaySearch.UsedPanorama = true;
                this.timeSearch.UsedPanorama = true;
                // The timeline shows only the panorama channel; for example, channel 3 gives mask
                // 0x8.
                this.timeSearch.SelectedChannelsMask = ((ulong)1 << panaramaChannel);
                this.displaySearch.PanoramaChannel = panaramaChannel;
                this.timeSearch.PanoramaChannel = panaramaChannel;


                // The layout follows channel capacity: 25 or more gives SIX_FIVE/25, 16 or more
                // gives FOUR_FOUR/16, 9 or more gives THREE_THREE/9, and fewer gives TWO_TWO/4.
                // For example, 10 channels give THREE_THREE with 9 panorama cells. These values
                // match SetMaxPanoramaUsed.
                if (m_nMaxChannelSupport >= 25)
                {
                    this.displaySearch.DisplayLayout = GraphicControls.Controls.PELBETRO_Specific.Video_Display.DISPLAY_LAYOUT.SIX_FIVE;
                    this.displaySearch.MaxPanomara = 25;
                }
                else if (m_nMaxChannelSupport >= 16)
                {
                    this.displaySearch.DisplayLayout = GraphicControls.Controls.PELBETRO_Specific.Video_Display.DISPLAY_LAYOUT.FOUR_FOUR;
                    this.displaySearch.MaxPanomara = 16;
                }
				else if ( m_nMaxChannelSupport >= 9 )
				{
					this.displaySearch.DisplayLayout = GraphicControls.Controls.PELBETRO_Specific.Video_Display.DISPLAY_LAYOUT.THREE_THREE;
					this.displaySearch.MaxPanomara = 9;
				}
				else
				{
					this.displaySearch.DisplayLayout = GraphicControls.Controls.PELBETRO_Specific.Video_Display.DISPLAY_LAYOUT.TWO_TWO;
					this.displaySearch.MaxPanomara = 4;
				}

                // The 6, 10, 13 and 36 division buttons and menu items stay disabled while
                // panorama is on.
                this.button6Live.Enabled = false;
                this.button10Live.Enabled = false;
                this.button13Live.Enabled = false;
                this.button36Live.Enabled = false;
                this.menuItemDIV6.Enabled = false;
                this.menuItemDIV10.Enabled = false;
                this.menuItemDIV13.Enabled = false;
                this.menuItemDIV36.Enabled = false;
                this.SetCheckDivisionButtons(this.displaySearch.DisplayLayout);
                this.SetEnableControlOntabPageAdvange(false);

                // zoomInfos is indexed by the original channel number, which is looked up from the
                // view that the panorama channel replaced.
                GraphicControls.Controls.PELBETRO_Specific.Video_Display.DIGITAL_ZOOM_INFO[] zoomInfos =
                    GetZoomInfo(this.activeServer, WORK_MODE.NETWORK_SEARCH);
                //set current Panorama.
                int orginalChOfPanaroma = displaySearch.ViewsBeforePanarama[panaramaChannel].ChannelAttr.Index;
                GraphicControls.Controls.PELBETRO_Specific.Video_Display.View_Descriptor[] views = displaySearch.Views;
                // With D3DIMAGE blitting, every view gets that channel's zoom; with any other
                // method only the first view does.
                if (displaySearch.BltMethod == GraphicControls.Controls.PELBETRO_Specific.Video_Display.BLT_METHOD.D3DIMAGE)
                {
                    for (int i = 0; i < views.Length; i++)
                    {
                        views[i].ZoomInfo.CopyFrom(zoomInfos[orginalChOfPanaroma]);
                    }
                }
                else
                {
                    views[0].ZoomInfo.CopyFrom(zoomInfos[orginalChOfPanaroma]);
                }
                //Set the highlighted Channel Name on Panorama mode.
                this.displaySearch.OverlayClean();
                // View info is reset and the display is repainted together with its child
                // controls.
                this.displaySearch.ResetAllViewInfo();
                this.displaySearch.Invalidate(true);

                // Raises the tracker-changed event after the switch, so its listeners run against
                // the panorama setup.
                this.timeSearch.GenerateOnTrackerChangedEvent();
            }
            else   // buttonPanorama(Tab Mode in Search) is Unchecked.
            {
                // Leaving panorama sets the cell limit to 0 and clears the panorama flags on both
                // the layout buttons and the display and timeline.
                this.buttonLayoutSearch.UsedPanorama = false;
                this.buttonDisplayLayoutSearch.UsedPanorama = false;

                this.displaySearch.MaxPanomara = 0;
                this.displaySearch.UsedPanorama = false;
                this.timeSearch.UsedPanorama = false;

                // The layout is restored from capacity, capped at FOUR_FOUR, which differs from
                // entering panorama. It is assigned only when it differs, so an unchanged layout
                // is not set again. For example, 32 channels give FOUR_FOUR.
                if (m_nMaxChannelSupport >= 16)
                {
                    if(this.displaySearch.DisplayLayout != GraphicControls.Controls.PELBETRO_Specific.Video_Display.DISPLAY_LAYOUT.FOUR_FOUR)
						this.displaySearch.DisplayLayout = GraphicControls.Controls.PELBETRO_Specific.Video_Display.DISPLAY_LAYOUT.FOUR_FOUR;
                }
				else if(m_nMaxChannelSupport >= 9)
				{
					if(this.displaySearch.DisplayLayout != GraphicControls.Controls.PELBETRO_Specific.Video_Display.DISPLAY_LAYOUT.THREE_THREE)
						this.displaySearch.DisplayLayout = GraphicControls.Controls.PELBETRO_Specific.Video_Display.DISPLAY_LAYOUT.THREE_THREE;
				}
				else
				{
					if(this.displaySearch.DisplayLayout != GraphicControls.Controls.PELBETRO_Specific.Video_Display.DISPLAY_LAYOUT.TWO_TWO)
						this.displaySearch.DisplayLayout = GraphicControls.Controls.PELBETRO_Specific.Video_Display.DISPLAY_LAYOUT.TWO_TWO;
				}

				// In the lite version with exactly 10 channels the layout is forced to
				// THREE_THREE, and the 36 button stays disabled. Outside the lite version, the 36
				// button comes back only for 32 or more channels.
				if (isLiteVersion)
				{
					if(m_nMaxChannelSupport == 10 )
						this.displaySearch.DisplayLayout = GraphicControls.Controls.PELBETRO_Specific.Video_Display.DISPLAY_LAYOUT.THREE_THREE;
				}
				else
				{
					if(m_nMaxChannelSupport >= 32)
						this.button36Live.Enabled = true;
				}

                this.button6Live.Enabled = true;
                this.button10Live.Enabled = true;
                // The 13-division button and menu item return only when at least 13 channels are
                // supported.
                this.button13Live.Enabled = m_nMaxChannelSupport >= 13;
                this.menuItemDIV6.Enabled = true;
                this.menuItemDIV10.Enabled = true;
                this.menuItemDIV13.Enabled = m_nMaxChannelSupport >= 13;
                this.SetCheckDivisionButtons(this.displaySearch.DisplayLayout);

                this.SetEnableControlOntabPageAdvange(true);

                //Remove the highlighted Channel Name on Panorama mode.
                this.displaySearch.OverlayClean();
                this.displaySearch.ResetAllViewInfo();

                // Playback, stopped or running, is repositioned to the current time for the other
                // recorded channels, which panorama left.
                {
                    // The double UTC time is truncated to whole seconds. The mask is the recorded
                    // channels without the panorama channel: for example, recorded 0b1011 with
                    // panorama channel 1 gives 0b1001.
                    double dblUTCTime = this.timeCurrent.UTCInDouble;
                    this.timeSearch.PlaybackTrackerGlobalPositionInUTCSeconds = dblUTCTime;

                    CSSearch_CommonMsg info = new CSSearch_CommonMsg();
                    info.Init();
                    info.begin_position = (int)dblUTCTime;
                    info.channel_mask = timeSearch.IsRecordedData() & ~((ulong)1 << displaySearch.PanoramaChannel);
                    info.mode = (byte)(CSSearch_CommonMsg.SEARCH_TO_MODE.SEARCH_SOURCE_POSITION_NOTIFY);
                    I3Wrapper.ParameterFromCSharp(CS_MSG.CSM_SRCH_SET_POS, info,0);
                }

                // Restores the zoom info that was backed up when panorama was entered.
                this.RestoreDigitalZoomInfo(this.activeServer, WORK_MODE.NETWORK_SEARCH);

                this.displaySearch.Invalidate(true);
            }
        }

        /// <summary>
        /// Has effect only during fast rewind or fast forward, where the full set of search
        /// parameters is sent again with the new key-frame setting. No search returns at once, and
        /// any other state builds the message but sends nothing.
        /// </summary>
        private void buttonToggleKeyFramesOnly_Toggled(object sender, EventArgs e)
        {
            if (this.searchState == SEARCH_STATE.NO_SEARCH)
                return;

            CSSearch_CommonMsg info = new CSSearch_CommonMsg();
            info.Init();
            info.channel_mask = this.selectedChannelsMaskForPlayback;
            // The delay and skip trackbar values are narrowed to the message field types, ushort
            // and byte.
            info.frame_delay = (ushort)(this.trackBarSearchDelay.Value);
            info.frames_to_skip = (byte)(this.trackBarSearchSkip.Value);
            info.only_iframe = this.buttonToggleKeyFramesOnly.Active;
            // A global tracker selects the plain interval mode; otherwise the tracker-based
            // interval mode is used.
            info.mode = (this.timeSearch.GlobalTracker == true) ?
                (byte)(CSSearch_CommonMsg.SEARCH_TO_MODE.SEARCH_SOURCE_INTERVAL) :
                (byte)(CSSearch_CommonMsg.SEARCH_TO_MODE.SEARCH_SOURCE_INTERVAL_TRACKER);

            if (this.searchState == SEARCH_STATE.SEARCH_FAST_BACKWARD)
            {
                I3Wrapper.ParameterFromCSharp(CS_MSG.CSM_SRCH_REW, info, 0);
            }
            else if (this.searchState == SEARCH_STATE.SEARCH_FAST_FORWARD)
            {
                I3Wrapper.ParameterFromCSharp(CS_MSG.CSM_SRCH_FF, info, 0);
            }
        }

        /// <summary>
        /// Like the key-frame toggle, but it uses ChannelMaskForPlayback and sets real_time. There
        /// is no early return, yet a message is sent only in fast rewind or fast forward.
        /// </summary>
        private void buttonToggleRealTimePlayback_Toggled(object sender, EventArgs e)
        {
            CSSearch_CommonMsg info = new CSSearch_CommonMsg();
            info.Init();
            info.channel_mask = this.ChannelMaskForPlayback;
            info.frame_delay = (ushort)(this.trackBarSearchDelay.Value);
            if (this.buttonToggleRealTimePlayback.Active == true)
            {
                info.real_time = true;
            }
            else
            {
                info.real_time = false;
            }
            info.frames_to_skip = (byte)(this.trackBarSearchSkip.Value);
            info.only_iframe = this.buttonToggleKeyFramesOnly.Active;
            info.mode = (this.timeSearch.GlobalTracker == true) ?
                (byte)(CSSearch_CommonMsg.SEARCH_TO_MODE.SEARCH_SOURCE_INTERVAL) :
                (byte)(CSSearch_CommonMsg.SEARCH_TO_MODE.SEARCH_SOURCE_INTERVAL_TRACKER);

            if (this.searchState == SEARCH_STATE.SEARCH_FAST_BACKWARD)
            {
                I3Wrapper.ParameterFromCSharp(CS_MSG.CSM_SRCH_REW, info, 0);
            }
            else if (this.searchState == SEARCH_STATE.SEARCH_FAST_FORWARD)
            {
                I3Wrapper.ParameterFromCSharp(CS_MSG.CSM_SRCH_FF, info, 0);
            }
        }

        /// <summary>
        /// Opening the bookmark form first closes index search, and closes smart search if it is
        /// open or running, by invoking their own buttons. It also leaves panorama and disables the
        /// panorama button. Closing the form re-enables panorama only when the display is not full
        /// screen.
        /// </summary>
        private void buttonSearchBookMark_Click(object sender, EventArgs e)
        {
            if (!bookMarkForm.Visible)
            {
                if (this.frmIndexSearch.Visible == true)
                    this.buttonCSMSearch_Click(this.buttonCSMSearch, EventArgs.Empty);

                if (this.frmSmartSearch.Visible == true || this.smartSearch.IsSearching == true)
                    this.buttonSmartSearch_Click(this.buttonSmartSearch, EventArgs.Empty);

                if (this.displaySearch.UsedPanorama == true)
                    this.buttonPanorama.Active = false;
                this.buttonPanorama.Enabled = false;

                // The form lines up with the tab control's left edge on screen, and its bottom
                // sits on the top of the search timeline.
                bookMarkForm.Location = new Point(this.PointToScreen(this.tabControlWorkMode.Location).X,
                    this.PointToScreen(this.timeSearch.Location).Y - bookMarkForm.Height);
                bookMarkForm.UpdateChannelViews(this.displaySearch.Views);
                bookMarkForm.TopMost = true;
                bookMarkForm.Visible = true;
                this.timeSearch.GenerateBookMarkInfo();
            }
            else
            {
                bookMarkForm.Visible = false;
                bookMarkForm.InvisibleFormEvent();
                this.buttonPanorama.Enabled = !this.displaySearch.FullScreen;
            }
        }

        /// <summary>
        /// Cycles through the zoom modes: MODE_3 wraps to MODE_1, and any other mode steps to the
        /// next enum value. The zoom button is then reloaded.
        /// </summary>
        private void buttonSearchZoom_Click(object sender, EventArgs e)
        {
            if (displaySearch.Zoom_Mode == GraphicControls.Controls.PELBETRO_Specific.Video_Display.Display.SEARCH_ZOOM_MODE.SEARCH_ZOOM_MODE_3)
                displaySearch.Zoom_Mode = GraphicControls.Controls.PELBETRO_Specific.Video_Display.Display.SEARCH_ZOOM_MODE.SEARCH_ZOOM_MODE_1;
            else
                displaySearch.Zoom_Mode++;

            this.ReloadZoomButton();
        }

        /// <summary>
        /// From NORMAL, the action becomes BIG_SEMIFULL if the full-screen view's resolution is at
        /// least 1024 pixels wide, and BIG_FULL otherwise. Any other action steps back one enum
        /// value. ResizeSearchScreen then applies the result.
        /// </summary>
        private void buttonSearchResize_Click(object sender, EventArgs e)
        {
            if (displaySearch.Resize_Action == GraphicControls.Controls.PELBETRO_Specific.Video_Display.Display.SEARCH_RESIZE_ACTION.SEARCH_RESIZE_NORMAL)
            {
                if (GraphicControls.Controls.PELBETRO_Specific.Video_Display.DisplayAux.VideoResolutionToPixels
                             (displaySearch.FullScreenView.ViewResolution, displaySearch.VideoStandard).Width
                             >=
                             1024)
                    displaySearch.Resize_Action = GraphicControls.Controls.PELBETRO_Specific.Video_Display.Display.SEARCH_RESIZE_ACTION.SEARCH_RESIZE_BIG_SEMIFULL;
                else
                    displaySearch.Resize_Action = GraphicControls.Controls.PELBETRO_Specific.Video_Display.Display.SEARCH_RESIZE_ACTION.SEARCH_RESIZE_BIG_FULL;
            }
            else
            {
                displaySearch.Resize_Action--;
            }

            displaySearch.ResizeSearchScreen();
        }

        #region Search Image Processing Funcitons

        /// <summary>
        /// Asks for the exact frame shown full screen, identified by its UTC second and frame
        /// index. The mask covers the visible channels, or only the panorama channel when panorama
        /// is on.
        /// </summary>
        protected void RequestFrameForprocessing()
        {
            CSSearch_CommonMsg msg = new CSSearch_CommonMsg();
            msg.Init();
            msg.channel_mask = displaySearch.VisibleChannelsMask;
            if (displaySearch.UsedPanorama == true)
            {
                msg.channel_mask = (ulong)1 << displaySearch.PanoramaChannel;
            }
            msg.mode = (byte)CSSearch_CommonMsg.SEARCH_TO_MODE.SEARCH_SOURCE_PRECISE_TIME_INDEX; //precious position;
            msg.precise_position = true;
            msg.begin_position = (int)displaySearch.FullScreenView.ChannelAttr.LastFrameTimeInUtcSeconds;
            msg.index = displaySearch.FullScreenView.ChannelAttr.LastFrameIndex;
            I3Wrapper.ParameterFromCSharp(CS_MSG.CSM_SRCH_SET_POS_FRAME, msg, 0);
        }

        /// <summary>
        /// If the displayed frame is already the one to process, the request is rate-limited and
        /// then processed. Otherwise the frame identity and the pending operation are stored on
        /// displaySearch, the frame is requested, and the request time is recorded.
        /// </summary>
        private void submitForProceesingImage(TYPEPROCESSINGIMAGE_ONSEARCH typeProcesing)
        {
            int nTime = (int)displaySearch.FullScreenView.ChannelAttr.LastFrameTimeInUtcSeconds;
            int nIndex = displaySearch.FullScreenView.ChannelAttr.LastFrameIndex;

            if (displaySearch.CheckTheSameFrame(nTime, nIndex))
            {
                DateTime date = System.DateTime.Now;
                Int64 currentTicks = date.Ticks;
                // DateTime ticks are 100 ns units, so 15000000 is 1.5 s and 5000000 is 0.5 s.
                Int64 diffTime = Math.Abs(currentTicks - dwPreTimeProcessingImage);
				Int64 nLongTime = 15000000;
				Int64 nShortTime = 5000000;

				// The minimum gap grows with the number of active processing functions: short +
				// (long − short) × count / 8. At full resolution, a count of 4 gives 0.5 + 1.0 ×
				// 4/8 = 1.0 s. With the long time halved to 0.75 s, it gives 0.5 + 0.25 × 4/8 =
				// 0.625 s. A resolution in neither list is not throttled.
				int nCountfImage = displaySearch.countImageFunctionsProcessing();

				if(displaySearch.Type_resolutionForProssing == VIDEO_DATA_RESOLUTION.HALF_D1_PAL ||
					displaySearch.Type_resolutionForProssing == VIDEO_DATA_RESOLUTION.HALF_D1_NTSC ||
					displaySearch.Type_resolutionForProssing == VIDEO_DATA_RESOLUTION.HALF_D1_NTSC ||
					displaySearch.Type_resolutionForProssing == VIDEO_DATA_RESOLUTION.HALF_HALF_D1_PAL)
				{
					nLongTime = nLongTime/2;
					if(diffTime < nShortTime + (nLongTime-nShortTime) * nCountfImage / 8)
					{
						return;
					}
				}
				if(displaySearch.Type_resolutionForProssing == VIDEO_DATA_RESOLUTION.D1_NTSC ||
					displaySearch.Type_resolutionForProssing == VIDEO_DATA_RESOLUTION.D1_PAL ||
					displaySearch.Type_resolutionForProssing == VIDEO_DATA_RESOLUTION.HALF_D1_NTSC ||
					displaySearch.Type_resolutionForProssing == VIDEO_DATA_RESOLUTION.HALF_HALF_D1_NTSC)
				{
					if(diffTime < nShortTime + (nLongTime-nShortTime) * nCountfImage / 8)
					{
						return;
					}
				}

                // The timestamp moves only when processing actually runs. Clicks that arrive too
                // soon are dropped, not queued.
                dwPreTimeProcessingImage = currentTicks;

                displaySearch.ProcessingImageOnSearch(typeProcesing);
            }
            else
            {
                // The frame identity and operation are recorded on displaySearch before the frame
                // request is sent.
                displaySearch.NeedImageForProcessing = true;
                displaySearch.SetInformationForFrame(nTime, nIndex);
                displaySearch.SetCurrentStatusForProcessing(typeProcesing);
                RequestFrameForprocessing();

                DateTime date = System.DateTime.Now;
                // The request time is stored as well, so a click soon after the request is
                // measured against it.
                dwPreTimeProcessingImage = date.Ticks;
            }
		}

        /// <summary>
        /// Each image button forwards one operation to submitForProceesingImage; Undo sends
        /// RESET_MODE.
        /// </summary>
        private void buttonUndo_Click(object sender, EventArgs e)
        {
            this.submitForProceesingImage(TYPEPROCESSINGIMAGE_ONSEARCH.RESET_MODE); //Undo
        }

        private void buttonRotation_Click(object sender, EventArgs e)
        {
            this.submitForProceesingImage(TYPEPROCESSINGIMAGE_ONSEARCH.ROTATION_MODE);
        }

        private void buttonContrastDown_Click(object sender, EventArgs e)
        {
            this.submitForProceesingImage(TYPEPROCESSINGIMAGE_ONSEARCH.MINUS_CONTRAST_MODE);
        }

        private void buttonContrastUp_Click(object sender, EventArgs e)
        {
            this.submitForProceesingImage(TYPEPROCESSINGIMAGE_ONSEARCH.PLUS_CONTRAST_MODE);
        }

        private void buttonSmooth_Click(object sender, EventArgs e)
        {
            this.submitForProceesingImage(TYPEPROCESSINGIMAGE_ONSEARCH.SMOOTH_MODE);
        }

        private void buttonSharpness_Click(object sender, EventArgs e)
        {
            this.submitForProceesingImage(TYPEPROCESSINGIMAGE_ONSEARCH.SHARPEN_MODE);
        }

        private void buttonBrightnessUp_Click(object sender, EventArgs e)
        {
            this.submitForProceesingImage(TYPEPROCESSINGIMAGE_ONSEARCH.PLUS_BRIGHTNESS_MODE);
        }

        private void buttonBrightnessDown_Click(object sender, EventArgs e)
        {
            this.submitForProceesingImage(TYPEPROCESSINGIMAGE_ONSEARCH.MINUS_BRIGHTNESS_MODE);
        }

        private void buttonGammaCorrectionUp_Click(object sender, EventArgs e)
        {
			this.submitForProceesingImage(TYPEPROCESSINGIMAGE_ONSEARCH.PLUS_GAMMA_MODE);
        }

        private void buttonGammaCorrectionDown_Click(object sender, EventArgs e)
        {
			this.submitForProceesingImage(TYPEPROCESSINGIMAGE_ONSEARCH.MINUS_GAMMA_MODE);
        }

        #endregion
    }
}
