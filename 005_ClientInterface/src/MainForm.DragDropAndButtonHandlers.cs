/*
 * Handles the main window's drag-and-drop onto video views, search playback options, help buttons,
 * switching between live, search and setup modes, the backup indicator, the PAC database download
 * dialogs, search snapshot printing and two wait timers. Drag events and many UI updates are sent
 * to displayLive or displaySearch depending on workMode. The mode buttons record workModeExpected,
 * hide the on-screen keyboard, stop any active PTZ and then call RequestWorkMode. The handlers
 * share workMode, searchState, SearchSource and isLoadingSearchOffline to decide what is allowed.
 * Opening setup with no connected server starts an STA thread, which may first wait on
 * eventSetupOffline and then hands the dialog request back to the UI thread.
 */
using System;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Threading;
using System.Resources;
using CPPWrapper;
using GraphicControls.Controls.Misc;
using CSEnvironment;
using GraphicControls.Win32;
using GraphicControls.Controls.PELBETRO_Specific.Dump_Form;
using GraphicControls.Controls.PELBETRO_Specific.Connection_Management;
using GraphicControls.Controls.PELBETRO_Specific.PAC_Database_Download;
using GraphicControls.Controls.PELBETRO_Specific.Main_Form;
using GraphicControls.Controls.PELBETRO_Specific.Motion_Setup;
using GraphicControls.Controls.PELBETRO_Specific.Remote_Setup;
using GraphicControls.Controls.PELBETRO_Specific.System_Setup;
using GraphicControls.Controls.PELBETRO_Specific.IntelliZone_Setup;
using GraphicControls.Controls.PELBETRO_Specific.Video_Display;
using GraphicControls.Controls.PELBETRO_Specific.Globalization_Interface;
using clientinterface;

namespace ClientInterface
{
	public partial class MainForm : GraphicControls.Controls.PELBETRO_Specific.Main_Form.MainForm , GlobalizationInterface
	{

		#region	Drag & Drop Event Handler

		/// <summary>
		/// Drag & Drop
		/// </summary>
		/// <param name="sender">Sender</param>
		/// <param name="e">Event</param>
		private void DragDropTreeControl(object sender, DragEventArgs e)
		{
			// Only drags whose allowed effect equals All exactly are handled. Any other
			// combination of flags is ignored here and in DragOverTreeControl.
			if(e.AllowedEffect==DragDropEffects.All)
			{
				// Setup mode and any other mode not listed do nothing on a drop.
				switch(workMode)
				{
				case WORK_MODE.MODE_LIVE:
					displayLive.DoDragDropTreeNode(sender,e);
					// The two menu items are enabled once at least one view is on. They are not
					// disabled here when the count is zero.
					if(displayLive.NumberEnabledViews > 0)
					{
						menuItemDisableAll.Enabled = true;
						menuItemResetDigital.Enabled = true;
					}

                    // Instant search support is worked out again for every live view after each
                    // drop, not just for the view that received the node.
                    foreach (View_Descriptor view in displayLive.Views)
					{
						string serverIp= view.ChannelAttr.Server;
						int channelId= view.ChannelAttr.Index;
						// hashHWChannelConfig is keyed by server IP. A server with no entry gives
						// null, and its views lose instant search support.
						CSChannelConfigList chConfigList = (CSChannelConfigList)hashHWChannelConfig[serverIp];
						if(chConfigList != null)
						{
                            // Tests bit channelId of the permission mask. For channel 3 with a
                            // mask of 8 (binary 1000), 8 & (1 << 3) = 8, which is not zero, so
                            // search is allowed. This works for channel indexes 0 to 63.
                            view.InstantSearchSupport = !(((long)chConfigList.searchPermissionPriviledge & (1L << channelId)) == 0);
						}
						else
						{
                            view.InstantSearchSupport = false;
						}
					}
					break;
				case WORK_MODE.MODE_SEARCH:
					displaySearch.DoDragDropTreeNode(sender,e);
					if(displaySearch.NumberEnabledViews > 0)
					{
						// In search mode the menu items are enabled only while no search is
						// running or paused.
						if(searchState == SEARCH_STATE.STATE_STOPPED)
						{
							menuItemDisableAll.Enabled = true;
							menuItemResetDigital.Enabled = true;
						}
					}
					break;
				}
			}
		}

		/// <summary>
		/// Drag Leave
		/// </summary>
		/// <param name="sender">Sender</param>
		/// <param name="e">Event</param>
		private void DragLeaveTreeControl(object sender, System.EventArgs e)
		{
			switch(workMode)
			{
			case WORK_MODE.MODE_LIVE:
				displayLive.DoDragLeaveTreeControl(sender,e);
				break;
			case WORK_MODE.MODE_SEARCH:
				displaySearch.DoDragLeaveTreeControl(sender,e);
				break;
			}
		}

		/// <summary>
		/// Drag Over
		/// </summary>
		/// <param name="sender">Sender</param>
		/// <param name="e">Event</param>
		private void DragOverTreeControl(object sender, DragEventArgs e)
		{
			if(e.AllowedEffect==DragDropEffects.All)
			{
				switch(workMode)
				{
				case WORK_MODE.MODE_LIVE:
					displayLive.DoDragOverTreeControl(sender,e);
					break;
				case WORK_MODE.MODE_SEARCH:
					displaySearch.DoDragOverTreeControl(sender,e);
					break;
				}
			}
		}
		#endregion

		#region Search Check Box and Button
		/// <summary>
		/// Realtime Playback Init Value of Check Box.
		/// </summary>
		/// <param name="sender">Sender</param>
		/// <param name="e">Event</param>
		private void checkBoxRealtimePlayback_CheckedChanged(object sender, System.EventArgs e)
		{
			// Builds a complete search parameter message from the current controls. It is sent
			// only when a search is running or paused, so the new settings reach the player
			// without a restart.
			CSSearch_CommonMsg	csMsg = new CSSearch_CommonMsg();
			
			csMsg.Init();

			// Real-time playback disables the delay and skip controls and sets skip to 0, so
			// frames_to_skip below is sent as 0.
			if (checkBoxRealtimePlayback.Checked)
			{
				csMsg.real_time = true;
				labelSearchDelay.Enabled = false;
				labelSearchSkip.Enabled = false;
				trackBarSearchDelay.Enabled = false;
				trackBarSearchSkip.Value = 0;
				trackBarSearchSkip.Enabled = false;
			}
			else
			{
				csMsg.real_time = false;
				labelSearchDelay.Enabled = true;
				labelSearchSkip.Enabled = true;
				trackBarSearchDelay.Enabled = true;
				trackBarSearchSkip.Enabled = true;
			}

			csMsg.channel_mask	= ChannelMaskForPlayback;
			// The track bar values are narrowed by cast: the delay to ushort and the skip count to
			// byte.
			csMsg.frame_delay	= (ushort)trackBarSearchDelay.Value;
			csMsg.frames_to_skip= (byte)trackBarSearchSkip.Value;
			csMsg.only_iframe	= checkBoxSearchOnlyKeyFrames.Checked;
			// GlobalTracker chooses the direction: true plays forward and false plays backward.
			csMsg.mode			= (byte)(timeSearch.GlobalTracker?SEARCH_DIRECTION.SEARCH_FORWARD:SEARCH_DIRECTION.SEARCH_BACKWARD);

			// A running search is sent PAUSE with the new parameters, and a paused one is sent
			// RESUME. When stopped, nothing is sent.
			if(searchState == SEARCH_STATE.STATE_RUNNING)
			{
				I3Wrapper.ParameterFromCSharp(CS_MSG.MSG_SEARCH_PAUSE,csMsg,0);
			}
			else if(searchState == SEARCH_STATE.STATE_PAUSED)
			{
				I3Wrapper.ParameterFromCSharp(CS_MSG.MSG_SEARCH_RESUME,csMsg,0);
			}

		}
		#endregion
		//	Setup Help Buttons
		private void buttonHardwareSetupHelp_Click(object sender, System.EventArgs e)
		{
			// Each setup help button opens the help file at strHelpFilePath at a topic anchor. All
			// use the same chapter page except site info, which uses a page in chapter two.
			Help.ShowHelp(this,strHelpFilePath,HelpNavigator.Topic,"ch01s04.html#hardware_setup");
		}
		private void buttonVideoSetupHelp_Click(object sender, System.EventArgs e)
		{
			Help.ShowHelp(this,strHelpFilePath,HelpNavigator.Topic,"ch01s04.html#video_setup");
		}
		private void buttonMotionSetupHelp_Click(object sender, System.EventArgs e)
		{
			Help.ShowHelp(this,strHelpFilePath,HelpNavigator.Topic,"ch01s04.html#motion_setup");
		}
		private void buttonUserManagementSetupHelp_Click(object sender, System.EventArgs e)
		{
			Help.ShowHelp(this,strHelpFilePath,HelpNavigator.Topic,"ch01s04.html#user_management");
		}
		private void buttonScheduleSetupHelp_Click(object sender, System.EventArgs e)
		{
			Help.ShowHelp(this,strHelpFilePath,HelpNavigator.Topic,"ch01s04.html#schedule_setup");
		}
		private void buttonSiteInfoSetupHelp_Click(object sender, System.EventArgs e)
		{
			Help.ShowHelp(this,strHelpFilePath,HelpNavigator.Topic,"ch02s04.html#remote_site_info");
		}
		private void buttonSystemSetupHelp_Click(object sender, System.EventArgs e)
		{
			Help.ShowHelp(this,strHelpFilePath,HelpNavigator.Topic,"ch01s04.html#system_setup");
		}
		private void buttonStorageSetupHelp_Click(object sender, System.EventArgs e)
		{
			Help.ShowHelp(this,strHelpFilePath,HelpNavigator.Topic,"ch01s04.html#storage_setup");
		}
		private void buttonRulerSetupHelp_Click(object sender, System.EventArgs e)
		{
			Help.ShowHelp(this,strHelpFilePath,HelpNavigator.Topic,"ch01s04.html#virtual_ruler_setup");
		}
		private void buttonRecordingDisplaySetupHelp_Click(object sender, System.EventArgs e)
		{
            Help.ShowHelp(this, strHelpFilePath, HelpNavigator.Topic, "ch01s04.html#recording_setup");
		}
		private void buttonServerInfoSetupHelp_Click(object sender, System.EventArgs e)
		{
			Help.ShowHelp(this,strHelpFilePath,HelpNavigator.Topic,"ch01s04.html#server_info_setup");
		}
		private void buttonIPCameraSetupHelp_Click(object sender, System.EventArgs e)
		{
			Help.ShowHelp(this,strHelpFilePath,HelpNavigator.Topic,"ch01s04.html#ip_camera_setup");
		}
		private void buttonIntelliZoneSetupHelp_Click(object sender, System.EventArgs e)
		{
			Help.ShowHelp(this,strHelpFilePath,HelpNavigator.Topic,"ch01s04.html#intellizone_setup");
		}
		private void buttonEmailSetupHelp_Click(object sender, System.EventArgs e)
		{
			Help.ShowHelp(this,strHelpFilePath,HelpNavigator.Topic,"ch01s04.html#email_setup");
		}
		private void buttonTextOverlaySetupHelp_Click(object sender, System.EventArgs e)
		{
			Help.ShowHelp(this,strHelpFilePath,HelpNavigator.Topic,"ch01s04.html#text_overlay_setup");
		}
		private void buttonCommunicationSetupHelp_Click(object sender, System.EventArgs e)
		{
			Help.ShowHelp(this,strHelpFilePath,HelpNavigator.Topic,"ch01s04.html#communication_setup");
		}
		private void buttonLogViewHelp_Click(object sender, System.EventArgs e)
		{
			Help.ShowHelp(this,strHelpFilePath,HelpNavigator.Topic,"ch01s04.html#log_view");
		}

		//	Help
		private void menuItemHelpIndex_Click(object sender, System.EventArgs e)
		{
			// The Find navigator with an empty keyword opens the help file's search view without a
			// preset term.
			Help.ShowHelp(this,strHelpFilePath,HelpNavigator.Find,"");
		}

		private void buttonIntelliGuardSetupHelp_Click(object sender, System.EventArgs e)
		{
			Help.ShowHelp(this,strHelpFilePath,HelpNavigator.Topic,"ch01s04.html#intelliguard_setup");
		}

		private void buttonMineNiaSetupHelp_Click(object sender, System.EventArgs e)
		{
			Help.ShowHelp(this,strHelpFilePath,HelpNavigator.Topic,"ch01s04.html#minenia_setup");
		}

		private void buttonVisionCountSetupHelp_Click(object sender, System.EventArgs e)
		{
			Help.ShowHelp(this,strHelpFilePath,HelpNavigator.Topic,"ch01s04.html#visioncount_setup");
		}
	
		#region Mode Buttons Event Handler
		/// <summary>
		/// Control support visable or not.
		/// </summary>
		/// <param name="sender">Sender</param>
		/// <param name="e">Event</param>
		private void bookMarkForm_VisibleChanged(object sender, System.EventArgs e)
		{
			// Showing the bookmark form stops an active search first. Search play buttons stay
			// disabled while the form is visible and are enabled again when it hides.
			if(bookMarkForm.Visible && searchState != SEARCH_STATE.STATE_STOPPED)
			{
				buttonSearchStop_Click(buttonSearchStop,EventArgs.Empty);
			}
			SetSearchPlayButtonsEnable(!bookMarkForm.Visible);
		}

		private void frmIndexSearch_VisibleChanged(object sender, System.EventArgs e)
		{
			// TopMost is set on every visibility change, both on show and on hide.
			frmIndexSearch.TopMost = true;
		}

		/// <summary>
		/// Toggled Live button event handler.
		/// </summary>
		/// <param name="sender">Sender</param>
		/// <param name="e">Event</param>
		private void buttonLiveMode_Toggled(object sender,EventArgs e)
		{
			// Live mode is refused while an offline search source is still loading. Clearing
			// Active may raise Toggled again, and that call exits at the next check.
			if(SearchSource == SEARCH_SOURCE.SEARCH_OFFLINE && isLoadingSearchOffline)
			{
				buttonLiveMode.Active = false;
				return;
			}
			// Only the change to active matters. Deactivation happens when another mode button
			// takes over.
			if(!buttonLiveMode.Active)
				return;

			// workModeExpected records the target mode before the request, so later handlers can
			// tell which switch is pending.
			timerCurrentTimeChanged.Enabled = false;
			workModeExpected = WORK_MODE.MODE_LIVE;

			//Mode change; hide the OSK.
			HideOSK();

			// With an offline source, no mode request is made here. buttonLiveMode_Click first
			// switches the source back to online.
			if(SearchSource != SEARCH_SOURCE.SEARCH_ONLINE)
				return;

			RequestWorkMode(WORK_MODE.MODE_LIVE);
		}

		/// <summary>
		/// Toggled Search button event handler.
		/// </summary>
		/// <param name="sender">Sender</param>
		/// <param name="e">Event</param>
		private void buttonSearchMode_Toggled(object sender,EventArgs e)
		{
			if(!buttonSearchMode.Active)
				return;
			
			workModeExpected = WORK_MODE.MODE_SEARCH;

			//Mode change; hide the OSK.
			HideOSK();

			// A negative nCurrentPtzChannel means no PTZ channel is in use. Pattern recording is
			// stopped before PTZ itself so no half-recorded pattern is left.
			if(nCurrentPtzChannel >= 0)
			{
				CSPTZ_CommonMsg PtzMsg = new CSPTZ_CommonMsg();
				PtzMsg.Init();
				PtzMsg.channel_id	= nCurrentPtzChannel;
						
				if(outlookTitlebarWorkMode.PTZControlPanel.RecordingPatern)
				{
					outlookTitlebarWorkMode.PTZControlPanel.RequestStopRecordPattern();
				}
				RequestStopPTZ(PtzMsg,true);
			}
			RequestWorkMode(WORK_MODE.MODE_SEARCH);
		}

		/// <summary>
		/// Click Setup button event handler.
		/// </summary>
		/// <param name="sender">Sender</param>
		/// <param name="e">Event</param>
		private void buttonSetupMode_Click(object sender,EventArgs e)
		{
			// A running offline search is stopped before leaving for setup.
			if (usingSearchOffline && workMode == WORK_MODE.MODE_SEARCH && searchState != SEARCH_STATE.STATE_STOPPED)
			{
				buttonSearchStop_Click(this, EventArgs.Empty);
			}

			// Going back online is abandoned if CheckBeforeChangeSearchSource refuses or offline
			// data is still loading. Otherwise the time zone saved at startup is restored.
			if (SearchSource != SEARCH_SOURCE.SEARCH_ONLINE)
			{
				if (!CheckBeforeChangeSearchSource())
					return;

				if (isLoadingSearchOffline)
					return;

				RequestChangeSearchSource(SEARCH_SOURCE.SEARCH_ONLINE);
				GraphicControls.Win32.User32.SetTimeZoneInformation_Privilege(ref remoteTimeZoneWhenStartUp);
			}

			// With no connected servers, the offline setup dialog is shown from its own thread
			// instead of switching to setup mode. The thread must be STA to host WinForms dialogs.
			if (outlookTitlebarWorkMode.ConnectionManagement.ConnectedServerCount == 0)
			{
				if (SearchSource != SEARCH_SOURCE.SEARCH_ONLINE)
				{
					// If the source is still not online, the thread gets an unsignaled event and
					// blocks until the event is set. With null it goes on at once.
					eventSetupOffline = new ManualResetEvent(false);
				}
				else
				{
					eventSetupOffline = null;
				}

				ThreadStart thrSetupOff = new ThreadStart(ShowOfflineSetupDialogThreadProc);
				Thread threadSetupOff = new Thread(thrSetupOff);
				threadSetupOff.SetApartmentState(ApartmentState.STA);
				threadSetupOff.Start();
			}
		}

		/// <summary>
		/// Show Setup Dialog.
		/// </summary>
		private void ShowOfflineSetupDialogThreadProc()
		{
			// WaitAny on a single handle waits only for that event. Reset then makes the event
			// ready to block the next setup request.
			if(eventSetupOffline != null)
			{
				WaitHandle[] threadEvents = 
					new WaitHandle[]{
										eventSetupOffline
									};
				WaitHandle.WaitAny(threadEvents);
				eventSetupOffline.Reset();
			}

			// On the worker thread, the request is marshalled through SetMainFormDelegate with the
			// setup dialog action. If no delegate is set, nothing is shown. Invoke is synchronous,
			// so this thread waits for the UI handler.
			if(InvokeRequired)
			{
				if (SetMainFormDelegate != null)
				{
					ThreadMainFormEventDelegate d = SetMainFormDelegate;
					this.Invoke(d,(Object)this,new ThreadMainFormEventArgs((MAIN_FORM_ACTION)I3Msg._MSG__ON_SETUP_DIALOG));
				}
			}
			else
			{
				SetMainForm(this,new ThreadMainFormEventArgs((MAIN_FORM_ACTION)I3Msg._MSG__ON_SETUP_DIALOG));
			}
		}

		/// <summary>
		/// Creates a new modal offline setup form each time, passing the current culture and the
		/// 16-bit support flag, and subscribes to its setup event.
		/// </summary>
		private void ShowOfflineSetupDialog()
		{
			setupOfflineForm = new RemoteSetupOfflineForm();
			setupOfflineForm.m_remoteSetupEvent += new RemoteSetupOfflineForm.RemoteSetupDelegate(setupOfflineForm_m_remoteSetupEvent);
			setupOfflineForm.StartPosition = FormStartPosition.CenterScreen;
			setupOfflineForm.CurrentUICulture = CurrentUICulture;
			setupOfflineForm.Support16Bit		= bSupport16Bits;
			setupOfflineForm.Focus();

          
			setupOfflineForm.ShowDialog();
		}

		private void buttonSetupMode_Toggled(object sender,EventArgs e)
		{
			if(!buttonSetupMode.Active)
				return;

			// Setup needs at least one connected server and no offline load in progress. Otherwise
			// the button is reset to inactive.
			if(outlookTitlebarWorkMode.ConnectionManagement.ConnectedServerCount == 0 ||
						(SearchSource == SEARCH_SOURCE.SEARCH_OFFLINE && isLoadingSearchOffline))
			{
				buttonSetupMode.Active = false;
				return;
			}

			// While a PTZ start or stop is still pending, the handler returns without requesting
			// setup mode.
			if(displayLive.WaitForPTZStarted || displayLive.WaitForPTZStopped)
				return;

			timerCurrentTimeChanged.Enabled = false;
			workModeExpected = WORK_MODE.MODE_SETUP;

			//Mode change; hide the OSK.
			HideOSK();

			bEnabledChannelChanged = false;

			// An IntelliZone PTZ session is stopped with bIntelliZoneMode set and the second
			// argument false. An ordinary PTZ channel below uses true.
			if(nCurrentIZPtzChannel >= 0)
			{
				CSPTZ_CommonMsg PtzMsg = new CSPTZ_CommonMsg();
				PtzMsg.Init();
                PtzMsg.bIntelliZoneMode = true;
				PtzMsg.channel_id	= nCurrentIZPtzChannel;

				if(outlookTitlebarWorkMode.PTZControlPanel.RecordingPatern)
				{
					outlookTitlebarWorkMode.PTZControlPanel.RequestStopRecordPattern();
				}
				RequestStopPTZ(PtzMsg,false);
			}

			if(nCurrentPtzChannel >= 0)
			{
				CSPTZ_CommonMsg PtzMsg = new CSPTZ_CommonMsg();
				PtzMsg.Init();
				PtzMsg.channel_id	= nCurrentPtzChannel;
				RequestStopPTZ(PtzMsg,true);
			}

			// These menu items stay disabled in setup mode. The drop handler enables them again in
			// live or search mode.
			menuItemDisableAll.Enabled = false;
			menuItemResetDigital.Enabled = false;

			RequestWorkMode(WORK_MODE.MODE_SETUP);
		}

		private void buttonLiveMode_Click(object sender, EventArgs e)
		{
			// The Toggled handler is detached for the whole method so that setting Active here
			// does not run buttonLiveMode_Toggled again. It is reattached at the end and before
			// each early return.
			this.buttonLiveMode.Toggled -= new EventHandler(buttonLiveMode_Toggled);

			// When already in live mode, reasserting Active does not fire Toggled because the
			// handler is detached, so the mode is requested directly.
			if (workMode == WORK_MODE.MODE_LIVE)
			{
				this.buttonLiveMode.Active = true;
				RequestWorkMode(WORK_MODE.MODE_LIVE);
			}

			// Clears the enabled-view count of the search display before leaving search.
			displaySearch.NumberEnabledViews = 0;

			if(usingSearchOffline && workMode == WORK_MODE.MODE_SEARCH && searchState != SEARCH_STATE.STATE_STOPPED)
			{
				buttonSearchStop_Click(this,EventArgs.Empty);
			}

			if(SearchSource != SEARCH_SOURCE.SEARCH_ONLINE)
			{
				if (!CheckBeforeChangeSearchSource())
				{
					this.buttonLiveMode.Toggled += new EventHandler(buttonLiveMode_Toggled);
					return;
				}

				if (isLoadingSearchOffline)
				{
					this.buttonLiveMode.Toggled += new EventHandler(buttonLiveMode_Toggled);
					return;
				}

				RequestChangeSearchSource(SEARCH_SOURCE.SEARCH_ONLINE);
				GraphicControls.Win32.User32.SetTimeZoneInformation_Privilege(ref remoteTimeZoneWhenStartUp);
			}

			this.buttonLiveMode.Toggled += new EventHandler(buttonLiveMode_Toggled);
		}

		/// <summary>
		/// From the menu, live mode runs the Toggled logic directly. Otherwise it runs the click
		/// logic first. Setting Active then fires the reattached Toggled handler, which makes the
		/// mode request.
		/// </summary>
		private void menuItemLiveMode_Click(object sender, EventArgs e)
		{
			if (workMode == WORK_MODE.MODE_LIVE)
			{
				buttonLiveMode_Toggled(sender, e);
			}
			else
			{
				buttonLiveMode_Click(sender, e);
				buttonLiveMode.Active = true;
			}
		}
		#endregion
		#region Backup Event Handler

		/// <summary>
		/// Backup indicator visible flag changed event handler.
		/// </summary>
		/// <param name="sender">Sender</param>
		/// <param name="e">Event</param>
		private void dumpForm_DumpIndicateChanged(object sender, ThreadDumpIndicateEventArgs e)
		{
			// The event can arrive from another thread. BeginInvoke queues the update on the UI
			// thread without waiting. If no delegate is set, the update is dropped.
			if(InvokeRequired)
			{
				if (SetBackupIndicator != null)
				{
					ThreadDumpIndicateEventDelegate d = SetBackupIndicator;
					this.BeginInvoke(d,(Object)this,new ThreadDumpIndicateEventArgs(e.IndicateState));
				}
			}
			else
			{
                // A scheduled job's run the backup form keeps (one the recorder runs) keeps it on.
                if (e.IndicateState == true || dumpForm.scheduleDumpSessions.SessionCount() > 0)
                {
                    backupIndicate.Visible = true;
                }
                else
                {
                    // When the indicator turns off outside search mode, a non-online search source
                    // is switched back to online.
                    if (workMode != WORK_MODE.MODE_SEARCH && SearchSource != SEARCH_SOURCE.SEARCH_ONLINE)
                    {
                        RequestChangeSearchSource(SEARCH_SOURCE.SEARCH_ONLINE);
                    }
                    backupIndicate.Visible = false;
                }
			}
		}

		#endregion

		#region 	Print PAC database event handlers
		private void buttonPOSDatabaseDownload_Click(object sender, System.EventArgs e)
		{
			// Only the POS download receives the server type flags. Each handler replaces
			// PACDownloadDatabase with a new modal dialog for the active server.
			PACDownloadDatabase = new PACDownloadDB(activeServer,PAC_TYPE.PAC_TYPE_POS);
			PACDownloadDatabase.SetServerTypeInfo(isRealDataCaptureVersion,isLiteVersion,isULVersion);
			PACDownloadDatabase.CurrentUICulture = CurrentUICulture;
			PACDownloadDatabase.ShowDialog();
		}

		private void buttonObjectCountDatabaseDownload_Click(object sender, System.EventArgs e)
		{
			// The object count database is not offered in the lite version.
			if(!isLiteVersion)
			{
				PACDownloadDatabase = new PACDownloadDB(activeServer,PAC_TYPE.PAC_TYPE_PC);
				PACDownloadDatabase.CurrentUICulture = CurrentUICulture;
				PACDownloadDatabase.ShowDialog();
			}
		}

		private void buttonCardAccessDatabaseDownload_Click(object sender, System.EventArgs e)
		{
			PACDownloadDatabase = new PACDownloadDB(activeServer,PAC_TYPE.PAC_TYPE_DV);
			PACDownloadDatabase.CurrentUICulture = CurrentUICulture;
			PACDownloadDatabase.ShowDialog();
		}

		private void buttonATMDatabaseDownload_Click(object sender, System.EventArgs e)
		{
			PACDownloadDatabase = new PACDownloadDB(activeServer,PAC_TYPE.PAC_TYPE_ATM);
			PACDownloadDatabase.CurrentUICulture = CurrentUICulture;
			PACDownloadDatabase.ShowDialog();
		}
		#endregion

		#region Display Event Handler

		/// <summary>
		/// Select channel enable flag changed event handler.
		/// </summary>
		/// <param name="Sender">Sender</param>
		/// <param name="e">Event</param>
		private void OnSelectedChannelNodeChangedHandler(object Sender,SelectedChannelNodeChangedArgs e) 
		{
			// Events with an empty server name, or for a server with no channel configuration, are
			// ignored.
			if(e.ServerName.Length == 0)
				return;

			CSChannelConfigList chConfigList = (CSChannelConfigList)hashHWChannelConfig[e.ServerName];

			if(chConfigList == null)
				return;
			outlookTitlebarWorkMode.ConnectionManagement.SetEnableChannel(e.ServerName,e.ChannelID, e.ButtonEnable);
		}

		/// <summary>
		/// Communication frame rate value changed event handler.
		/// </summary>
		/// <param name="Sender">Sender</param>
		/// <param name="e">Event</param>
		private void OnCommunicationFrameRateChangedHandler(object Sender,CommunicationFrameRateChangedArgs e) 
		{
			// A rate change is sent only in setup mode, with servers connected, and when the
			// sender is on the visible setup tab.
			if(outlookTitlebarWorkMode.ConnectionManagement.ConnectedServerCount > 0 && 
				workMode == WORK_MODE.MODE_SETUP && 
				tabControlSetup.SelectedTab.Controls.Contains((Control)Sender) )
			{					
				CSI3TransferRateParams csParams = new CSI3TransferRateParams();
				// One entry is reserved per connected server. Each entry gets its server name, and
				// only the server that matches the active server combo box gets a channel
				// selection.
				csParams.Init(outlookTitlebarWorkMode.ConnectionManagement.ConnectedServerCount);

				int i=0;
				foreach(ServerTreeNode t in outlookTitlebarWorkMode.ConnectionManagement.ConnectedServersClone().Nodes)
				{
					StringUtils.CopyStringToSbyteArray(t.ServerIp,csParams.pICTRParams[i].server_name);
					if(String.Compare(comboBoxActiveServer.Text,t.ServerIp) == 0)
					{
						// For channel 2 the mask gains bit 4 (1 << 2). A channel of -1 clears the
						// mask. The counters are still incremented in both cases.
						if(e.ChannelID > -1)
						{
							csParams.pICTRParams[i].nSelectedChannelsMask |= 1L << e.ChannelID;
						}
						else
						{
							csParams.pICTRParams[i].nSelectedChannelsMask = 0;
						}
						csParams.nTotalSelectedChannelCount++;
						csParams.pICTRParams[i].nSelectedChannelsCount++;
						csParams.pICTRParams[i].checkIdOfIP = e.CheckIdOfIP;
						csParams.pICTRParams[i].videoSourceIndex = e.videoSourceIndex;
					}
					++i;
				}
				I3Wrapper.ParameterFromCSharp(CS_MSG.MSG_COMM__CHANGE_ALL_SELECTED_CHANNEL,csParams,0);
			}
		}

		private void buttonSearchPrint_Click(object sender, System.EventArgs e)
		{
			bool bValidFrame = false;
			// A frame can be printed only from a full-screen search view. The channel index, or
			// the panorama channel when panorama is used, must be within range, and a frame must
			// have been shown, meaning its time is not the UTC start date.
			if(displaySearch.FullScreen && displaySearch.FullScreenView != null)
			{
				int nIndex = displaySearch.FullScreenView.ChannelAttr.Index;
				if(displaySearch.UsedPanorama)
					nIndex = displaySearch.PanoramaChannel;
				
				if(nIndex >= 0 && nIndex < timeSearch.NumberOfChannels)
				{
					if(displaySearch.FullScreenView.ChannelAttr.LastFrameTime.Date != ENV_CONSTS.UTC_START_DATE)
					{
						bValidFrame = true;
					}
				}
			}
			if(!bValidFrame || !buttonSearchPrint.Enabled)
				return;

			// Both buttons are disabled until the snapshot arrives or the monitor timer gives up,
			// to prevent duplicate requests.
			buttonSearchPrint.Enabled = false;
			buttonDumpForm.Enabled	= false;

			dumpForm.SnapshotBackupEnabled	= true;
			setTrackerPosToFrame			= true;
			dumpForm.ZoomRect				= displaySearch.GetZoomRect();
			dumpForm.SetMainForm(this);
			dumpForm.PrintRequestFromSearch = true;
			// SnapshotImageCome is cleared so that timerSearchPrintMonitor_Tick can tell whether
			// an image arrived after this request.
			dumpForm.SnapshotImageCome = false;

			//new message
			CSSearch_CommonMsg csMsg = new CSSearch_CommonMsg();
			csMsg.Init();
			csMsg.channel_mask		= displaySearch.VisibleChannelsMask;
			if(displaySearch.UsedPanorama)
			{
				// Panorama limits the request to one channel bit. For example, channel 5 gives
				// 0x20. Outside time-lapse layout, PanoramaCount becomes the view's screen number
				// minus one.
				csMsg.channel_mask	= 0x01UL << displaySearch.PanoramaChannel;
				if(displaySearch.DisplayLayout != DISPLAY_LAYOUT.LAYOUT_TIMELAPSE)
					displaySearch.PanoramaCount = displaySearch.FullScreenView.ScreenNumber - 1;
			}
			csMsg.mode				= (byte)SEARCH_DIRECTION.SEARCH_PRECISE; 
			csMsg.precise_position  = true;
			// The precise position uses the last frame's UTC seconds and index, so the player goes
			// back to the exact frame on screen to capture it.
			csMsg.begin_position	= (int)displaySearch.FullScreenView.ChannelAttr.LastFrameTimeInUtcSeconds;
			csMsg.index				= displaySearch.FullScreenView.ChannelAttr.LastFrameIndex;
			I3Wrapper.ParameterFromCSharp(CS_MSG.MSG_SEARCH_PRECISE_POSITION,csMsg,0);

			// The timer bounds the wait for the snapshot. Its tick reports failure if no image
			// came.
			timerSearchPrintMonitor.Start();
		}

		
		private void timerSearchPrintMonitor_Tick(object sender, System.EventArgs e)
		{
			// The timer fires only once. If the request is still pending with no image, a
			// subwindow entry is recorded, an error is shown, and the flags and buttons are
			// restored.
			timerSearchPrintMonitor.Stop();
			if(dumpForm.PrintRequestFromSearch && !dumpForm.SnapshotImageCome)
			{
				OnManageSubWindowCreated(this, msgSelectChannelTitle);

				MessageBox.Show(this, strPrintImageErrorMsg, strPrintImageErrorTitleMsg,
					MessageBoxButtons.OK, MessageBoxIcon.Error );
				dumpForm.PrintRequestFromSearch = false;
				dumpForm.SnapshotImageCome = false;
				// After a failure, print stays enabled only in time-lapse layout.
				buttonSearchPrint.Enabled = (displaySearch.DisplayLayout == DISPLAY_LAYOUT.LAYOUT_TIMELAPSE);
				EnableButtonDumpForm(true);
			}
		}

		private void SetEnableSearchFunctions(bool _enable)
		{
            // Nothing changes while no search view is enabled.
            if (displaySearch.NumberEnabledViews > 0)
            {
                checkBoxIndividualSearch.Enabled = _enable;
			    tabPageAdvance.Enabled = _enable;
                buttonSearchRefresh.Enabled = _enable && searchSource == SEARCH_SOURCE.SEARCH_ONLINE;
                // Zoom and resize depend only on full screen with smart search hidden, not on
                // _enable.
                buttonSearchZoom.Enabled = displaySearch.FullScreen && !smartSearch.Visible;
                buttonSearchResize.Enabled = displaySearch.FullScreen && !smartSearch.Visible;
                EnableButtonDumpForm(_enable);
                EnablePanorama();
                EnablePrintSnapshot(_enable);

                // Bookmarks are disabled during a panorama search that is not stopped, or whenever
                // the source is not online.
                if ((timeSearch.UsedPanorama && searchState != SEARCH_STATE.STATE_STOPPED) || searchSource != SEARCH_SOURCE.SEARCH_ONLINE)
                    SetEnableBookmark(false);
                else
                    SetEnableBookmark(true);
            }
		}

		#endregion

		#region Manage subwindow

		private void OnManageSubWindowCreated(object sender, string strTitle)
		{
			// Records a subwindow for the active server with the given title in vctSubWindow. The
			// overload below also stores the dialog type.
			SubWindowObject sub = new SubWindowObject(ActiveServer, strTitle);
			vctSubWindow.Add(sub);
		}

		private void OnManageSubWindowCreated(object sender, string strTitle, DIALOG_TYPE nType)
		{
			SubWindowObject sub = new SubWindowObject(ActiveServer, strTitle, nType);
			vctSubWindow.Add(sub);
		}

		#endregion

		#region for PAC/OC
		private void timerPac_WaitForImage_Tick(object sender, System.EventArgs e)
		{
			// Ends the PAC/OC image wait and gives user input back. The Elapsed handler below does
			// the same for the timer's elapsed event.
			timerPac_WaitForImage.Stop();
			bPac_WaitForImage = false;
			EnableUserInput();
		}

		private void timerPac_WaitForImage_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
		{
			timerPac_WaitForImage.Enabled = false;
			bPac_WaitForImage = false;
			EnableUserInput();
		}

        #endregion
    }
}
