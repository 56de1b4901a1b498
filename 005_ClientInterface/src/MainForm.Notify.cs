/*
 * Turns I/O card reports and server type and key data from connected servers into this form's
 * setup pages, tab visibility and per-server state, and keeps per-server digital zoom and search
 * settings. Server callbacks come in through the methods ending in MT. When a call arrives off the
 * UI thread, they hand work to the UI thread through Invoke, and only for the active server.
 * SetServerTypeInfo sets three version flags that SetVisibleTabPagesForVersion then reads, so the
 * flags must be set before the tabs are shown or hidden. Zoom state lives in two hashtables, one
 * for live mode and one for search mode, keyed by server IP. Each holds 64 entries, one per
 * channel, and GetZoomInfo creates them on first use.
 */
using System;
using System.Collections;
using System.Threading;
using System.Drawing;
using System.Windows.Forms;
using CPPWrapper;
using CSEnvironment;
using GraphicControls.Controls.PELBETRO_Specific.Main_Form;
using GraphicControls.Controls.PELBETRO_Specific.User_Management;
using GraphicControls.Controls.PELBETRO_Specific.Video_Display;
using GraphicControls.Controls.PELBETRO_Specific.Globalization_Interface;
using GraphicControls.Controls.Misc;

namespace ClientInterface
{
	#region DOCUMENTATION
	/*
	 *									Event Processing
	 *
	 *
	 * 1. Selected View
	 *		Description
	 *          It occurs when a channel is selected on displayLive/Search.
	 *		Processing
	 *          a. [VLA]If Aux window is opened, then VLA Selected event is send to the server.
	 *          In this case, the server sends VLA_Selected_Msg (CSID_VLA_SELECTED_MSG) to cause playback of CSID_VLA_CONTROL_OUTPUT.
	 *          b. [CM]If Aux window is not opened and CM channel is selected, then CM Selected event is send to the server.
	 *          In this case, the server sends ALARM_CM_SELECTED_MSG (AlaramManger) to cause playback of ALARM_CM_VIDEO_OUT.
	 *          c. Selected channel is stored.
	 */

	#endregion

	#region DISPLAY

	public partial class MainForm : GraphicControls.Controls.PELBETRO_Specific.Main_Form.MainForm, GlobalizationInterface
	{
        /// <summary>
        /// Runs for every server that reports I/O cards, but only the active server's report
        /// reaches UpdateIOCardInfo. The card summary is recorded through UpdateIOCardConfig for
        /// every server. If the call is off the UI thread and UpdateIOCardInfoDelegate is null, the
        /// active server's report is dropped.
        /// </summary>
        public void UpdateIOCardInfoMT(CSIOCardInfoAll csIOCardInfoAll, int ServerVersion)
        {
            // The model is taken from the first card whose type is nonzero. For card types {0, 2,
            // 3}, the model is 2.
            IOCARD_MODEL csIOCardModel = 0;
            string strServerIP = StringUtils.CopySbyteArrayToString(csIOCardInfoAll.serverIP);
            int nTotalSenCon = 0; // It'll be used to estimate max supported channels.
            for (int nCardArrIndex = 0; nCardArrIndex < csIOCardInfoAll.ioCardInfo.Length; nCardArrIndex++)
            {
                // Sums the sensor counts of all cards. For example, two cards with 8 and 16
                // sensors give 24. The sum is the highest sensor or control number the pages will
                // accept.
                nTotalSenCon += csIOCardInfoAll.ioCardInfo[nCardArrIndex].numberOfSensors;

                if (csIOCardModel == 0)
                {
                    csIOCardModel = (IOCARD_MODEL)csIOCardInfoAll.ioCardInfo[nCardArrIndex].cardType;
                }
            }

            ServerInfoSupport currSupport;
            currSupport = new ServerInfoSupport(strServerIP, m_nMaxChannelSupport, 
                this.IsPalMode(), nTotalSenCon, csIOCardModel);

            this.UpdateIOCardConfig(currSupport);
        
            // 1) Only active server is processed continuously.
            // 2) Inactive server is processed once at immediately after connect.
            if (strServerIP == activeServer)
            {
                // Invoke blocks this worker thread until the UI thread has run UpdateIOCardInfo
                // with the same two arguments.
                if (this.InvokeRequired)
                {
                    if (UpdateIOCardInfoDelegate != null)
                    {
                        object[] objs = new object[2] { csIOCardInfoAll, ServerVersion };
                        this.Invoke(UpdateIOCardInfoDelegate, objs);
                    }
                }
                else
                {
                    this.UpdateIOCardInfo(csIOCardInfoAll, ServerVersion);
                }
            }
        }

		/// <summary>
		/// Rebuilds the form's I/O card state on the UI thread. It finds the model, the total
		/// sensor/control count and a port name, pushes them into the hardware, e-mail and system
		/// setup pages, and then picks port handling from the server version range. With no cards,
		/// the model stays 0, the count stays 0 and the port stays "NONE".
		/// </summary>
		public void UpdateIOCardInfo(CSIOCardInfoAll csIOCardInfoAll, int ServerVersion)
		{
			// Estimate total sensor/control number.
			IOCARD_MODEL csIOCardModel = 0;
			int nTotalSenCon = 0; // It'll be used to estimate max supported channels.
            
            string strCOM = "NONE";
			for (int nCardArrIndex=0; nCardArrIndex < csIOCardInfoAll.ioCardInfo.Length; nCardArrIndex++)
			{
				nTotalSenCon += csIOCardInfoAll.ioCardInfo[nCardArrIndex].numberOfSensors;

                // Keeps reading ports until one is neither empty nor "NONE". If card 0 reports an
                // empty port and card 1 reports "COM3", the result is "COM3".
                if (strCOM.Length == 0 || strCOM == "NONE")
                    strCOM = StringUtils.CopySbyteArrayToString(csIOCardInfoAll.ioCardInfo[nCardArrIndex].COMPortName);

				if (csIOCardModel == 0)
				{
					csIOCardModel = (IOCARD_MODEL)csIOCardInfoAll.ioCardInfo[nCardArrIndex].cardType;
				}
			}

            // Compares against the previous model before the assignments below overwrite
            // hardwareSetup.IOCardType. Moving those assignments first would hide any change.
            bool bChangeIOCardTypeOnHardSet = false;

            if (hardwareSetup.IOCardType != csIOCardModel && ServerVersion > 6)  // Changing type is not processed less than version6
            {
                bChangeIOCardTypeOnHardSet = true;
            }
			
			hardwareSetup.IOCardType     = csIOCardModel;
			hardwareSetup.MaxSenConSupport = nTotalSenCon;
			eMailSetup.MaxSenConSupport    = nTotalSenCon;
			systemSetup.IOCardModel      = csIOCardModel;

            // Updates sensor/control number in H/W setup page and System setup page accordingly.
			this.UpdateNumberControlSensor(nTotalSenCon);

            // A model change reported by a server above version 6 makes the hardware setup reload,
            // as if its reload button were pressed.
            if (bChangeIOCardTypeOnHardSet == true)
            {
                this.buttonHardwareSetupReload_Click(this, System.EventArgs.Empty);
            }

            // Starts out false and is set back to true only in the final else branch below.
            isNotIOInfo = false;

            // Versions 10 through 1005 update the port right away and build the watchdog setup on
            // the same port. The speed passed is 9600 for the ADAM model and 19200 for any other
            // model.
            if (ServerVersion >= 10 && ServerVersion < 1006) // In/Out card series
            {        
			    systemSetup.UpdateIOCardPortMT(strCOM);
			                
			    if (csIOCardModel == IOCARD_MODEL.IOCARD_ADAM)
			    {
                    systemSetup.SetPtzWatchdogSetup(new GraphicControls.Controls.PELBETRO_Specific.System_Setup.PTZ_WatchdogSetup(strCOM, 9600));
			    }
			    else
			    {
                    systemSetup.SetPtzWatchdogSetup(new GraphicControls.Controls.PELBETRO_Specific.System_Setup.PTZ_WatchdogSetup(strCOM, 19200));
			    }
            }
            else if (ServerVersion <= 1009 && ServerVersion > 1006 || // combo card server from 1006 to 1009
                ServerVersion > 6 || csIOCardModel == IOCARD_MODEL.IOCARD_ADAM)  // first flexible card series
            {
                isNeedToUpdateIOCardPort = true;
                strPortPtzWDName = strCOM;

                // A system config update is requested only for COM6, versions 7 to 9 or 1007 to
                // 1009, and a system setup that has settings already loaded or saved.
                if (strCOM == "COM6" && 
                    ((ServerVersion < 10 && ServerVersion > 6) || (ServerVersion <= 1009 && ServerVersion > 1006)) &&
                    systemSetup.LastLoadedOrSavedSettings != null) // card CI-16P008ZRS
                {
                    isNeedToUpdateSystemConfig = true;
                }
            }
            else
            {
                isNotIOInfo = true;
            }
		}

        /// <summary>
        /// Applies the setup change tied to the activation code through SetMainForm, on the UI
        /// thread. Off that thread, it does nothing if the delegate is null or the window handle
        /// does not exist yet.
        /// </summary>
        public void UpdateIOCardPort()
        {
            if (this.InvokeRequired)
            {
                if (this.SetMainFormDelegate != null && this.IsHandleCreated)
                {
                    this.Invoke(SetMainFormDelegate, new object[] { this, new ThreadMainFormEventArgs(MAIN_FORM_ACTION.SetSystemSetupAccordingActivationCode) });
                }
            }
            else
            {
                this.SetMainForm(this, new ThreadMainFormEventArgs(MAIN_FORM_ACTION.SetSystemSetupAccordingActivationCode));
            }
        }

		/// <summary>
		/// Takes the lists of enabled controls and sensors from hardware setup, drops every number
		/// at or above nTotalSenCon, and fills the dependent combo boxes in each setup page. For a
		/// total of 8 and entries {3, 8, 12}, only 3 is kept. A total of 0 empties both lists.
		/// </summary>
		public void UpdateNumberControlSensor(int nTotalSenCon)
		{
			// Channels which can use controls.
			System.Collections.ArrayList contlList = hardwareSetup.GetVctEnabledControl();

            // remove channels that not available, because card reselected
            for (int i = contlList.Count - 1; i >= 0; i--)
            {
                // Entries are control numbers; those the card does not have are removed, walking
                // backwards so removals do not shift the entries still to be visited.
                if ((int)contlList[i] >= nTotalSenCon)
                    contlList.RemoveAt(i);
            }

			// Updates channel combo box in control table at System Setup.
			systemSetup.RequestFillVLAControlCombobox(contlList);

			// Channels which can use sensors.
			System.Collections.ArrayList senList = hardwareSetup.GetVctEnabledSensor();

            // remove channels that not available, because card reselected
            for (int i = senList.Count - 1; i >= 0; i--)
            {
                // Same backward pass for sensors: an entry equal to the total is already out of
                // range, because numbers start at 0.
                if ((int)senList[i] >= nTotalSenCon)
                    senList.RemoveAt(i);
            }

			// Update affected pages.
            eMailSetup.RequestFillEmailSensorInput(senList);
            // The backup page's sensor list is filled only when its Sensors collection exists.
            if (systemSetup.activateSensorBackup.Sensors != null)
			    systemSetup.activateSensorBackup.RequestFillActvBkSnsSensorInput(senList);
			intelliZoneSetup.RequestFillIZControlOutput(contlList);
			motionSetup.RequestFillMotionControlOutput(contlList);
			intelliGuard.RequestFillIGControlOutput(contlList);
			mineNiaSetup.RequestFillVLControlOutput(contlList);
			visionCountSetup.RequestFillVSCControlOutput(contlList);
		}

		/// <summary>
		/// Restores the stored search display and playback controls for the active server. It does
		/// nothing if that server has no entry in serverSearchModeSettings.
		/// </summary>
		private void ReloadSearchModeSetting()
		{
			// The setting has been already stored when user selects another server from search window server list view.
			// So, If we try to store current setting again after it, then we will make data wrong.
			if (serverSearchModeSettings.ContainsKey(activeServer))
			{
				// The hashtable holds objects, so the cast is needed. The entry is the snapshot
				// saved for this server.
				SearchModeSettings settings = (SearchModeSettings)serverSearchModeSettings[activeServer];
 
				displaySearch.Views                  = settings.views;
				displaySearch.Screens                = settings.screens;
                displaySearch.DisplayLayout          = settings.displayLayout;
				RestoreDigitalZoomInfo( activeServer, WORK_MODE.WORK_SEARCH );

				// Views, screens and layout are all assigned, and zoom is restored into the views,
				// before the display resets.
				displaySearch.ResetViews();
				
				// The handler is removed around the assignment so that setting the calendar's date
				// does not raise calendar_OnDateChangedHandler. It is attached again right after.
				this.calendar.OnDateChangedHandler -= new DateChangedEventHandler(calendar_OnDateChangedHandler);
				this.calendar.Value                 = settings.calendarDate;
				this.calendar.OnDateChangedHandler += new DateChangedEventHandler(calendar_OnDateChangedHandler);

				this.checkBoxIndividualSearch.Checked = settings.individualSearch;
				this.buttonToggleRealTimePlayback.Active    = settings.realTime;
				timeSearch.SelectedChannelsMask       = settings.selectedChannelsMask;
				this.timeSearch.PlaybackTrackerGlobalPosition = settings.trackerPositionGlobal;
				this.timeSearch.SetPlaybackTrackerIndividualAllPositions(settings.trackerPositionIndividual);
				this.buttonToggleKeyFramesOnly.Active       = settings.keyFramesOnly;
				// A stored delay above the PLAYBACK_SPEED__128X value is replaced with the
				// PLAYBACK_SPEED__16X value. Any delay at or below it is used as stored.
				this.trackBarSearchDelay.Value        = (settings.delay > (int)PLAYBACK_SPEED.PLAYBACK_SPEED__128X) ? (int)PLAYBACK_SPEED.PLAYBACK_SPEED__16X : settings.delay;
				this.trackBarSearchSkip.Value         = settings.skip;

				// Time zone is reloaded here, this is need to avoid server-side error.
				ApplyTimeZoneForActiveServer(settings.timeZone);
			}
		}

		#region USER MANAGEMENT
        /// <summary>
        /// Looks up the privilege for one setup page by using the operation's enum value as an
        /// index into the user's SetupModePages array. When the array is null, it returns DISABLE.
        /// </summary>
        public PERMISSION_PRIVILEGE GetSetupPagePermission( SETUP_OPERATION setOp )
		{
			PERMISSION_PRIVILEGE[] userControls = userManagement.SetupModePages;

            if (userControls == null)
            {
                return PERMISSION_PRIVILEGE.DISABLE;
            }

			return userControls[(int)setOp];
		}

        /// <summary>
        /// Shows or hides setup tabs from the version flags, the user's page privileges and whether
        /// the server uses a FLEX capture card series. A page is shown when its privilege is ENABLE
        /// or INACTIVE. With DISABLE, it stays hidden if this method hid it first.
        /// </summary>
        private void SetVisibleTabPagesForVersion(string serverIp)
        {
            PERMISSION_PRIVILEGE priv = PERMISSION_PRIVILEGE.DISABLE;

            // Hides and Shows with Permission
            if (isRealDataCaptureVersion)
            {
                // Lite and UL servers get these tabs hidden, with no privilege check that could
                // show them again.
                if (isLiteVersion || isULVersion)
                {
                    // hide
                    // BEGIN: [#7506]
                    tabControlSetup.HideTabPage(tabPageSetupRuler);
                    // END: [#7506]

                    tabControlSetup.HideTabPage(tabPageSetupEMap);
                    tabControlSetup.HideTabPage(tabPageSetupIntelliGuard);
                    tabControlSetup.HideTabPage(tabPageSetupIntelliZone);
                    tabControlSetup.HideTabPage(tabPageSetupIPCamera);
                    tabControlSetup.HideTabPage(tabPageSetupMineNia);
                    tabControlSetup.HideTabPage(tabPageSetupVisionCount);

                }
                else
                {
                    // hide
                    // BEGIN: [#7506]
                    tabControlSetup.HideTabPage(tabPageSetupRuler);
                    // END: [#7506]
                    tabControlSetup.HideTabPage(tabPageSetupEMap);
                    tabControlSetup.HideTabPage(tabPageSetupIntelliGuard);
                    tabControlSetup.HideTabPage(tabPageSetupIntelliZone);
                    tabControlSetup.HideTabPage(tabPageSetupMineNia);

                    // BEGIN: [#7506]
                    priv = GetSetupPagePermission(SETUP_OPERATION.SETUP_OP_RULER);
                    if (priv == PERMISSION_PRIVILEGE.ENABLE || priv == PERMISSION_PRIVILEGE.INACTIVE)
                        tabControlSetup.ShowTabPage(tabPageSetupRuler);
                    // END: [#7506]
					
                    priv = GetSetupPagePermission(SETUP_OPERATION.SETUP_OP_EMAP);
                    if (priv == PERMISSION_PRIVILEGE.ENABLE || priv == PERMISSION_PRIVILEGE.INACTIVE)
                        tabControlSetup.ShowTabPage(tabPageSetupEMap);


                    priv = GetSetupPagePermission(SETUP_OPERATION.SETUP_OP_INTELLIGUARD);
                    if (priv == PERMISSION_PRIVILEGE.ENABLE || priv == PERMISSION_PRIVILEGE.INACTIVE)
                        tabControlSetup.ShowTabPage(tabPageSetupIntelliGuard);


                    priv = GetSetupPagePermission(SETUP_OPERATION.SETUP_OP_INTELLIZONE_AUX);
                    if (priv == PERMISSION_PRIVILEGE.ENABLE || priv == PERMISSION_PRIVILEGE.INACTIVE)
                        tabControlSetup.ShowTabPage(tabPageSetupIntelliZone);
                    
                    priv = GetSetupPagePermission(SETUP_OPERATION.SETUP_OP_MINENIASETUP);
                    if (priv == PERMISSION_PRIVILEGE.ENABLE || priv == PERMISSION_PRIVILEGE.INACTIVE)
                        tabControlSetup.ShowTabPage(tabPageSetupMineNia);

                    // The server is looked up by IP in arrServerConfigs. An IP that is not listed
                    // counts as not FLEX, so its IP camera and VisionCount tabs depend on
                    // privileges alone.
                    bool isFlexiableServer = false;
                    foreach (ServerInfoSupport serverSupport in arrServerConfigs)
                    {
                        if (serverSupport.serverIP == serverIp)
                        {
                            if (CAPTURE_CARD_SERIES.FLEX == serverSupport.m_CaptureCardSeries)
                                isFlexiableServer = true;
                            break;
                        }
                    }

                    if (isFlexiableServer)
                    {
                        tabControlSetup.HideTabPage(tabPageSetupVisionCount);
                        tabControlSetup.HideTabPage(tabPageSetupIPCamera);
                        
                    }
                    else
                    {
                        priv = GetSetupPagePermission(SETUP_OPERATION.SETUP_OP_IPCAMERASETTINGS);
                        if (priv == PERMISSION_PRIVILEGE.ENABLE || priv == PERMISSION_PRIVILEGE.INACTIVE)
                            tabControlSetup.ShowTabPage(tabPageSetupIPCamera);
                        
                        priv = GetSetupPagePermission(SETUP_OPERATION.SETUP_OP_INOUT_FUNCTIONS);
                        if (priv == PERMISSION_PRIVILEGE.ENABLE || priv == PERMISSION_PRIVILEGE.INACTIVE)
                            tabControlSetup.ShowTabPage(tabPageSetupVisionCount);
                    }
                }

                // Applies to every real-data version, Lite and UL included. Text overlay is shown
                // or hidden purely by privilege.
                priv = GetSetupPagePermission(SETUP_OPERATION.SETUP_OP_TEXT_OVERLAY);
                if (priv == PERMISSION_PRIVILEGE.ENABLE || priv == PERMISSION_PRIVILEGE.INACTIVE)
                    tabControlSetup.ShowTabPage(tabPageSetupTextOverlay);
                else
                    tabControlSetup.HideTabPage(tabPageSetupTextOverlay);
            }
            else
            {
                // Servers without real-data capture lose the video, recording display and text
                // overlay pages. MineNia, VisionCount and text overlay come back if privileges
                // allow.
                tabControlSetup.HideTabPage(tabPageSetupVideo);
                tabControlSetup.HideTabPage(tabPageSetupRecordingDisplay);
                tabControlSetup.HideTabPage(tabPageSetupTextOverlay);
                tabControlSetup.HideTabPage(tabPageSetupMineNia);
                tabControlSetup.HideTabPage(tabPageSetupVisionCount);

                priv = GetSetupPagePermission(SETUP_OPERATION.SETUP_OP_MINENIASETUP);
                if (priv == PERMISSION_PRIVILEGE.ENABLE || priv == PERMISSION_PRIVILEGE.INACTIVE)
                    tabControlSetup.ShowTabPage(tabPageSetupMineNia);
                

                priv = GetSetupPagePermission(SETUP_OPERATION.SETUP_OP_INOUT_FUNCTIONS);
                if (priv == PERMISSION_PRIVILEGE.ENABLE || priv == PERMISSION_PRIVILEGE.INACTIVE)
                    tabControlSetup.ShowTabPage(tabPageSetupVisionCount);

                priv = GetSetupPagePermission(SETUP_OPERATION.SETUP_OP_TEXT_OVERLAY);
                if (priv == PERMISSION_PRIVILEGE.ENABLE || priv == PERMISSION_PRIVILEGE.INACTIVE)
                    tabControlSetup.ShowTabPage(tabPageSetupTextOverlay);
            }
        }

		#endregion

        /// <summary>
        /// Derives three flags from the server type. PROD sets real data only. LITE adds lite. UL
        /// sets all three. NON_RT_SYS, or any other type, leaves all three false. The flags are
        /// passed to every setup page and display, then tab visibility and the search speed, PAC
        /// button and text overlay settings are applied for the new type.
        /// </summary>
        public void SetServerTypeInfo(string _serverip, SERVER_TYPE _serverType)
        {
            // All three flags are cleared first, so flags left from a previously connected server
            // never carry over.
            isRealDataCaptureVersion = false;
            isLiteVersion = false;
            isULVersion = false;

            if (SERVER_TYPE.HASP_PROD == _serverType)
            {
                isRealDataCaptureVersion = true;
            }
            else if (SERVER_TYPE.HASP_LITE == _serverType)
            {
                isRealDataCaptureVersion = true;
                isLiteVersion = true;
            }
            else if (SERVER_TYPE.HASP_UL == _serverType)
            {
                isRealDataCaptureVersion = true;
                isLiteVersion = true;
                isULVersion = true;
            }
            else if (SERVER_TYPE.NON_RT_SYS == _serverType)
            {
                isRealDataCaptureVersion = false;
            }

            this.videoSetup.SetServerTypeInfo(this.isRealDataCaptureVersion, this.isLiteVersion, this.isULVersion);
            this.recordingDisplaySetup.SetServerTypeInfo(this.isRealDataCaptureVersion, this.isLiteVersion, this.isULVersion);

            this.aboutForm.SetServerTypeInfo(this.isRealDataCaptureVersion, this.isLiteVersion, this.isULVersion);
            this.dumpForm.SetServerTypeInfo(this.isRealDataCaptureVersion, this.isLiteVersion, this.isULVersion);

            this.hardwareSetup.SetServerTypeInfo(this.isRealDataCaptureVersion, this.isLiteVersion, this.isULVersion);
            this.intelliGuard.SetServerTypeInfo(this.isRealDataCaptureVersion, this.isLiteVersion, this.isULVersion);
            this.intelliZoneSetup.SetServerTypeInfo(this.isRealDataCaptureVersion, this.isLiteVersion, this.isULVersion);

            this.logView.SetServerTypeInfo(this.isRealDataCaptureVersion, this.isLiteVersion, this.isULVersion);
            this.motionSetup.SetServerTypeInfo(this.isRealDataCaptureVersion, this.isLiteVersion, this.isULVersion);
            this.scheduleSetup.SetServerTypeInfo(this.isRealDataCaptureVersion, this.isLiteVersion, this.isULVersion);

            this.siteInformation.SetServerTypeInfo(this.isRealDataCaptureVersion, this.isLiteVersion, this.isULVersion);
            this.serverInformation.SetServerTypeInfo(this.isRealDataCaptureVersion, this.isLiteVersion, this.isULVersion);
            this.systemSetup.SetServerTypeInfo(this.isRealDataCaptureVersion, this.isLiteVersion, this.isULVersion);

            this.displayLive.SetServerTypeInfo(_serverip, this.isRealDataCaptureVersion, this.isLiteVersion, this.isULVersion);
            this.displaySearch.SetServerTypeInfo(_serverip, this.isRealDataCaptureVersion, this.isLiteVersion, this.isULVersion);

            this.userManagement.SetServerTypeInfo(this.isRealDataCaptureVersion, this.isLiteVersion, this.isULVersion);

            // Must come after the flags are set, because it reads them to choose which tabs to
            // show.
            SetVisibleTabPagesForVersion(_serverip);

            SetSearchSpeedByType();
            SetPACbuttonByType();
            SetTextOverlayByType();
        }

        public void SetTextOverlayByType()
        {
            // Passes 0 to RequestDisableVSCReservedChannels on the text overlay page, whatever the
            // server type.
            textOverlaySetup.RequestDisableVSCReservedChannels(0);
        }

        /// <summary>
        /// Merges key data into the entry in arrServerConfigs that has the same server IP. Only the
        /// listed key fields are copied, so other fields of the stored entry stay as they were. If
        /// no entry matches, the given object itself is appended.
        /// </summary>
        public void AddServerHaspKeyInfo(ServerInfoSupport serverSPKInfo)
        {
            bool serverExist = false;
            int index  = -1;
            int size = arrServerConfigs.Count;
            for(int i=0; i<size;  i++)
            {
		        // The loop stops at the first match, so if an IP appears twice, only its first
		        // entry is updated.
		        if(((ServerInfoSupport)arrServerConfigs[i]).serverIP.CompareTo(serverSPKInfo.serverIP) == 0)
		        {
			        serverExist = true;
			        index = i;
			        break;
		        }
	        }

            if(!serverExist)
            {
		        // This code should never be called. 
		        arrServerConfigs.Add(serverSPKInfo);
		      
	        }else{
		        ServerInfoSupport localServerSupport = (ServerInfoSupport)arrServerConfigs[index];

                // An existing entry without key data gets a new CSHaspKey before the copy. This
                // branch reads serverSPKInfo.haspKeyInfo, so the incoming object must carry key
                // data.
                if (localServerSupport.haspKeyInfo == null)
                    localServerSupport.haspKeyInfo = new CSHaspKey();

                if (localServerSupport.haspKeyInfo != null)
                {
                    localServerSupport.haspKeyInfo.pac_id = serverSPKInfo.haspKeyInfo.pac_id;
                    localServerSupport.haspKeyInfo.video_fps_id = serverSPKInfo.haspKeyInfo.video_fps_id;
                    localServerSupport.haspKeyInfo.audio_id = serverSPKInfo.haspKeyInfo.audio_id;
                    localServerSupport.haspKeyInfo.ip_camera_id = serverSPKInfo.haspKeyInfo.ip_camera_id;
                    localServerSupport.haspKeyInfo.nVLsNumber = serverSPKInfo.haspKeyInfo.nVLsNumber;
                    localServerSupport.haspKeyInfo.nVCsNumber = serverSPKInfo.haspKeyInfo.nVCsNumber;
                    localServerSupport.haspKeyInfo.nVLNumber = serverSPKInfo.haspKeyInfo.nVLNumber;
                    localServerSupport.haspKeyInfo.nVCNumber = serverSPKInfo.haspKeyInfo.nVCNumber;
                    localServerSupport.haspKeyInfo.nLPRNumber = serverSPKInfo.haspKeyInfo.nLPRNumber;
                }
	        }

        }

		#region SEARCH MODE
		/// <summary>
		/// Sends search positions to the server for the channels in the mask. With the global
		/// tracker, one GLOBAL message carries the whole mask and the global position.
		/// </summary>
		private void RequestSearchSetPos(ulong _channelMask)
		{
            // All channels are searched by only one message.
			if(this.timeSearch.GlobalTracker == true)
			{
                CSSearch_CommonMsg searchMsg = new CSSearch_CommonMsg();
				searchMsg.Init();
				searchMsg.begin_position  = (int)this.timeSearch.PlaybackTrackerGlobalPositionInUTCSeconds;
				searchMsg.channel_mask    = _channelMask;
				searchMsg.mode = (int)CSSearch_CommonMsg.CSSEARCH_MODE.GLOBAL;
                
                I3Wrapper.ParameterFromCSharp(CS_MSG.CSID_SEARCH_COMMON_MSG, (object)searchMsg, 0);
			}
            // Each channel is searched by a message separately.
            else
            {
                // With individual trackers, each set bit of the 64-bit mask gets its own
                // INDIVISUAL message, holding that channel's own position and only its own bit.
                // Mask 0b101 sends two messages, for channels 0 and 2. A mask of 0 sends nothing.
                for (int nChannelIndex = 0; nChannelIndex < 64; nChannelIndex++)
                {
                    if ((_channelMask & ((ulong)1 << nChannelIndex)) != 0)
                    {
                        CSSearch_CommonMsg searchMsg = new CSSearch_CommonMsg();
                        searchMsg.Init();
                        searchMsg.begin_position = (int)this.timeSearch.GetPlaybackTrackerIndividualPositionInUTCSeconds(nChannelIndex);
                        searchMsg.channel_mask = (ulong)1 << nChannelIndex;

                        searchMsg.mode = (int)CSSearch_CommonMsg.CSSEARCH_MODE.INDIVISUAL;

                        I3Wrapper.ParameterFromCSharp(CS_MSG.CSID_SEARCH_COMMON_MSG, (object)searchMsg, 0);
                    }
                } 
			}
		}

		#region TIMER EVENT HANDLER

		/// <summary>
		/// Turns the timer off before requesting, so this System.Timers tick runs at most once
		/// until the timer is enabled again.
		/// </summary>
		private void timerCurrentTimeChanged_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
		{
			this.timerCurrentTimeChanged.Enabled = false;
			RequestSetPosWhenCurrentTimeChanged();
		}

		/// <summary>
		/// Moves the global playback tracker to the time now shown in timeCurrent, brings any open
		/// bookmark or idle smart search window up to that time, and sends one GLOBAL search
		/// message.
		/// </summary>
		private void RequestSetPosWhenCurrentTimeChanged()
		{
			double utcTime = this.timeCurrent.UTCInDouble;

	
			this.timeSearch.PlaybackTrackerGlobalPositionInUTCSeconds = utcTime;

			// Update the time on the book mark window.
			if(this.bookMarkForm.Visible == true)
			{
				// This update is limited to only the dotted veritcal line representing the views themselves.
				this.bookMarkForm.SetChannelViews(this.displaySearch.Views);

				// This update is for the timeSeek bar.
				this.bookMarkForm.Init(this.timeSearch.PlaybackTrackerGlobalPositionInUTCSeconds, this.timeSearch.SelectedChannelsMask, "Bookmark #" + (bookMarkForm.BookMarksCount + 1).ToString());
			}

			// The smart search time is updated only while its window is visible and no smart
			// search is running.
			if ( this.frmSmartSearch.Visible == true &&
				 this.smartSearch.IsSearching == false )
			{
				smartSearch.SetSmartSearchTime( (int)utcTime );
			}

            CSSearch_CommonMsg msg = new CSSearch_CommonMsg();
			msg.Init();
			msg.begin_position = (int)utcTime;
			// By default, the message covers the channels IsRecordedData returns. In panorama
			// mode, it is narrowed to the single panorama channel's bit. For channel 5, that is 1
			// << 5 = 32.
			msg.channel_mask = this.timeSearch.IsRecordedData();
			if (this.displaySearch.UsedPanorama)
				msg.channel_mask = (ulong)1 << this.displaySearch.PanoramaChannel;
			msg.mode = (int)CSSearch_CommonMsg.CSSEARCH_MODE.GLOBAL;
			I3Wrapper.ParameterFromCSharp( CS_MSG.CSID_SEARCH_COMMON_MSG, msg, 0 );
			// Marks that a position request has been sent.
			this.isRequestSetPos = true;

		}

		/// <summary>
		/// Shows the DWM warning only once the language is loaded, then disposes of the timer.
		/// Until then, each tick restarts the timer to check again later.
		/// </summary>
		private void timerShowWarningMsg_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
		{
			if (isLoadedLanguage)
			{
				timerShowWarningMessage.Enabled = false;
				this.ShowDWMRunningMessage();
				timerShowWarningMessage.Dispose();
			}
			else
			{
				timerShowWarningMessage.Start();
			}
		}
		#endregion TIMER EVENT HANDLER

		#endregion //SEARCH MODE

		#region DIGITAL ZOOM

		#region EVENT HANLDER

		#region MENU
		/// <summary>
		/// Clears digital zoom in the current work mode. In live mode, after the reset, every view
		/// showing instant search at a non-NORMAL resolution with its instant search bar visible
		/// and in NORMAL state gets an instant-search-changed event, which redraws it.
		/// </summary>
		private void menuItemResetDigital_Click(object sender, EventArgs e)
		{
			if (this.WorkMode == WORK_MODE.WORK_LIVE)
			{
				displayLive.Digital_ResetAllZoomInfo();
				
				Screen_Descriptor[] screens = displayLive.Screens;
				View_Descriptor[] views = displayLive.Views;
				for (int i=0; i<views.Length; i++)
				{
					if (views[i].ViewResolution != VIDEO_DATA_RESOLUTION.NORMAL && 
						views[i].WorkMode == WORK_MODE.WORK_SEARCH && 
						screens[ views[i].ScreenNumber ].timeSearchInstant.Visible == true &&
						screens[ views[i].ScreenNumber ].timeSearchInstant.State == DISPLAY_INSTANT_SEARCH_STATE.NORMAL)
					{
						displayLive.GenerateOnDisplayInstantSearchChangedEvent(i, true);
					}
				}
			}
			else if (this.WorkMode == WORK_MODE.WORK_SEARCH)
			{
                // Panorama zoom is kept in the stored per-server search table, not only in the
                // views, so all 64 stored entries for the active server are cleared as well.
                // Overlay stays enabled, as in a fresh search entry.
                if (this.displaySearch.UsedPanorama)
                {
					DIGITAL_ZOOM_INFO[] zoomInfos = GetZoomInfo(ActiveServer, WORK_MODE.WORK_SEARCH);
                    for (int i = 0; i < 64; i++)
                    {
                        zoomInfos[i].ZoomOverlayEnabled = true;
						zoomInfos[i].ZoomOverlay = false;
						zoomInfos[i].OldSourceRect = Rectangle.Empty;
						zoomInfos[i].ZoomRect = Rectangle.Empty;
                    }
                }
				
                displaySearch.Digital_ResetAllZoomInfo();

                // Raises the display-changed handler with DIGITALZOOM_RESET directly, as if the
                // search display had reported the reset itself.
                this.displaySearch_OnDisplayChangedEventHandler(this, new DisplayChangedEventArgs(DISPLAY_ACTION.DIGITALZOOM_RESET, false));
				this.isRequestSetPos = true;
			}
		}
		#endregion //MENU

		/// <summary>
		/// Saves a live view's new zoom into the table for the view's own work mode, at the
		/// channel's index. A live view playing instant search therefore writes to the search
		/// table.
		/// </summary>
		private void displayLive_OnDigitalZoomHandler(object Sender, DigitalZoomEventArgs e)
		{
			View_Descriptor	      view = displayLive.Views[e.Channel];
			DIGITAL_ZOOM_INFO[] zoomInfos = GetZoomInfo(e.Server, view.WorkMode);
			zoomInfos[ view.ChannelAttr.Index ].CopyFrom(e.ZoomInfo);
		}

		/// <summary>
		/// Saves a search view's new zoom into the search table for the event's server. It also
		/// sets isRequestSetPos.
		/// </summary>
		private void displaySearch_OnDigitalZoomHandler(object Sender, DigitalZoomEventArgs e)
		{
			this.isRequestSetPos = true;
			DIGITAL_ZOOM_INFO[] zoomInfos = GetZoomInfo(e.Server, WORK_MODE.WORK_SEARCH);
			if(this.displaySearch.UsedPanorama == true)
			{
				// In panorama mode, the channel index comes from the view layout saved before
				// panorama, at the panorama channel, not from the current views.
				int index = this.displaySearch.ViewsBeforePanarama[this.displaySearch.PanoramaChannel].ChannelAttr.Index;
				zoomInfos[ index ].CopyFrom(e.ZoomInfo);
				// With the GDI_BYPASS_OSD blit method, all current views also receive the same
				// zoom, so the panorama pieces stay in step.
				if (displaySearch.BltMethod == BLT_METHOD.GDI_BYPASS_OSD)
				{
					View_Descriptor[] views = this.displaySearch.Views;
					foreach ( View_Descriptor view in views )
						view.ZoomInfo.CopyFrom(e.ZoomInfo);
				}
			}
			else
			{
				View_Descriptor    view = displaySearch.Views[e.Channel];
				int chInfoIndex = view.ChannelAttr.Index;
				zoomInfos[ chInfoIndex ].CopyFrom(e.ZoomInfo);
			}
		}
		#endregion // EVENT HANLDER

		/// <summary>
		/// Copies the current zoom of each displayed view into the server's table for the mode. For
		/// channels 0 to 63, GetViewNumber gives the view showing that channel, and a number
		/// outside the views array is skipped.
		/// </summary>
		private void BackupDigitalZoomInfo(string _server, WORK_MODE _mode)
		{
			DIGITAL_ZOOM_INFO[] zInfos = GetZoomInfo(_server, _mode);
			View_Descriptor[] views = null;
			Display displayer = null;
			if ( _mode == WORK_MODE.WORK_LIVE )
			{
				views = displayLive.Views;
				displayer = displayLive;
			}
			else
			{
				views = displaySearch.Views;
				displayer = displaySearch;
			}

			for (int i=0; i<64; i++)
			{
				// Important 20061005
				int viewNumber = displayer.GetViewNumber(_server, i);
				if ( viewNumber < views.Length && viewNumber >= 0 )
				{
					zInfos[i].CopyFrom( views[viewNumber].ZoomInfo );
				}
			}
		}

		/// <summary>
		/// The reverse of BackupDigitalZoomInfo. Stored zoom is copied back into the views that
		/// show the server's channels, but only into views whose work mode matches the mode being
		/// restored.
		/// </summary>
		private void RestoreDigitalZoomInfo( string _server, WORK_MODE _mode ) // param:server to Update
		{
			DIGITAL_ZOOM_INFO[] zInfos = GetZoomInfo(_server, _mode);
			View_Descriptor[] views = null;
			Display displayer = null;
			if ( _mode == WORK_MODE.WORK_LIVE )
			{
				views = displayLive.Views;
				displayer = displayLive;
			}
			else 
			{
				views = displaySearch.Views;
				displayer = displaySearch;

				// Important 20061005
				if (this.WorkMode == WORK_MODE.WORK_LIVE)
				{
					View_Descriptor[] viewsLive = displayLive.Views;
					for (int i=0; i<64; i++)
					{
						int viewNumber = displayLive.GetViewNumber(_server, i);
						if (viewNumber < viewsLive.Length && viewNumber >= 0 && viewsLive[viewNumber].WorkMode == WORK_MODE.WORK_SEARCH)
						{
							viewsLive[viewNumber].ZoomInfo.CopyFrom(zInfos[i]);
						}
					}
				}
				
				
			}
			for (int i=0; i<64; i++)
			{
				// Important 20061005
				int viewNumber = displayer.GetViewNumber(_server, i);
				if ( viewNumber < views.Length && viewNumber >= 0 && views[viewNumber].WorkMode == _mode )
				{
					views[viewNumber].ZoomInfo.CopyFrom(zInfos[i]);
				}
			}
		}

		/// <summary>
		/// Returns the 64 zoom entries for a server in live or search mode, creating and storing
		/// them the first time they are asked for. An empty server name yields null, and nothing is
		/// stored.
		/// </summary>
		private DIGITAL_ZOOM_INFO[] GetZoomInfo(string _server, WORK_MODE _mode)
		{
			if (_server == "")
			{
				return null;
			}

			Hashtable ZoomInfo = (_mode == WORK_MODE.WORK_LIVE) ? liveZoomInfos : searchZoomInfos;
			DIGITAL_ZOOM_INFO[] infos = (DIGITAL_ZOOM_INFO[])ZoomInfo[_server];

			if ( infos == null )
			{
				infos = new DIGITAL_ZOOM_INFO[64] ;
				// The original bit is 64. A way of the write below is the thing of very doubt. 
				for ( int i = 0; i < 64; ++i )
				{
					infos[i] = new DIGITAL_ZOOM_INFO();
					// New search entries start with overlay enabled. New live entries start with
					// it disabled.
					infos[i].ZoomOverlayEnabled = (_mode == WORK_MODE.WORK_SEARCH);
				}
			
				// Stored in the table, so later calls for the same server and mode get the same
				// array, and changes through it persist.
				ZoomInfo[_server] = infos;
			}

			return infos;
		}

		#region PANIC
		private static int MAX_WAIT_FOR_SEARCH_MODE_LOOP = 10;

		internal static int FPS = 0; 
		#endregion //PANIC

		#region OPEN DUMP FORM THREAD
		/// <summary>
		/// Carries an action and a delegate into a worker thread that calls OpenDumpFormThreadProc.
		/// The mutex is static, so it is shared by every instance.
		/// </summary>
		private class OpenDumpFormThreadState
		{
			public ACTION		          action;
			public StartDelegate m_Delegate = null ;

            private MainForm mainForm;
            public OpenDumpFormThreadState(MainForm _parent)
            {
                mainForm = _parent;
            }

			private static System.Threading.Mutex mutex = new System.Threading.Mutex();

			public enum ACTION { NONE = 0, PANIC = 1, BACKUP = 2, SHOW = 3}; 
			public delegate void StartDelegate(ACTION _action);

			public void ThreadProc()
			{
				bool waitResult = false;
				try
				{
					// Waits up to 5000 ms for other dump form threads to finish. On a timeout, or
					// if WaitOne throws, the thread carries on anyway with waitResult false.
					waitResult = mutex.WaitOne(5000, false);
				}
				catch(Exception)
				{
				}

                mainForm.OpenDumpFormThreadProc( m_Delegate, action ); 

				// Releases only a mutex it actually acquired, and ignores any error from the
				// release.
				if( waitResult == true )
				{
					try
					{
						mutex.ReleaseMutex();
					}
					catch(Exception)
					{
					}
				}
			}
		}
		#endregion //OPEN DUMP CLASS THREAD

		#region SEARCH MODE SETTINGS CHANGE STRUCTURE
		private partial class SearchModeSettings
		{
			/// <summary>
			/// Per-server snapshot of search mode. ReloadSearchModeSetting writes it back to the
			/// search display, calendar, tracker and playback controls when that server becomes
			/// active again.
			/// </summary>
			internal DISPLAY_LAYOUT displayLayout;
			internal View_Descriptor[]		  views;
			internal Screen_Descriptor[]			screens;
			internal System.DateTime		calendarDate;
			internal GraphicControls.Controls.Misc.TimeZoneExtended timeZone;
			internal System.DateTime		 currentDate;
			internal bool                          individualSearch;
			internal int                          trackerPositionGlobal;
			/// <summary>
			/// Per-channel tracker positions, passed whole to
			/// SetPlaybackTrackerIndividualAllPositions.
			/// </summary>
			internal int[]                     trackerPositionIndividual;
			/// <summary>
			/// One bit per channel, handed back to timeSearch.SelectedChannelsMask.
			/// </summary>
			internal ulong		              selectedChannelsMask;
			internal bool                          keyFramesOnly;
			internal bool                          realTime;
			/// <summary>
			/// Compared against the PLAYBACK_SPEED__128X value when restored.
			/// </summary>
			internal int                        delay;
			internal int                        skip;
		}
		#endregion //SEARCH MODE SETTING CHANGE STRUCTURE
        #endregion //DIGITAL ZOOM
    }

	#endregion //DISPLAY
}
