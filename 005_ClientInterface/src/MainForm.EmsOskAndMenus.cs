/*
 * Runs a queued EMS command that asks the client to connect to a server and then either show that
 * server's channels live or play them back from a given time. It also holds the on-screen keyboard
 * hooks and the layout, setup, about, disable-all and backup menu handlers. SetEMSSearchHistory is
 * re-entrant: when it must wait for a form to close, a search to stop, a server to connect or
 * become active, or a mode or date to change, it keeps the entry in csEMS_HistoryInQueue, sets a
 * bEMS_ flag and returns so a later call can resume. EnableTimerDiscardEMSInQueue arms a 10-second
 * timer that drops the queued entry if no later pass clears it. On success FinishEMSSearchCommand
 * clears the queue and arms a 200 ms timer whose tick sends the search through EMSDoSearching.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using System.Threading;
using GraphicControls;
using GraphicControls.Controls.Buttons;
using GraphicControls.Controls.ComboBoxes.ComboBoxFlat;
using GraphicControls.Controls.Misc;
using GraphicControls.Controls.MenuEX;
using GraphicControls.Controls.TabControls;
using GraphicControls.Controls.PELBETRO_Specific.Connection_Management;
using GraphicControls.Controls.PELBETRO_Specific.Dump_Form;
using GraphicControls.Controls.PELBETRO_Specific.Hardware_Setup;
using GraphicControls.Controls.PELBETRO_Specific.OutlookTitlebar;
using GraphicControls.Controls.PELBETRO_Specific.PAC_Database_Download;
using GraphicControls.Controls.PELBETRO_Specific.Parent;
using GraphicControls.Controls.PELBETRO_Specific.Remote_Setup;
using GraphicControls.Controls.PELBETRO_Specific.Schedule_Backup;
using GraphicControls.Controls.PELBETRO_Specific.Search.Smart_Search;
using GraphicControls.Controls.PELBETRO_Specific.Search.Time_Search;
using GraphicControls.Controls.PELBETRO_Specific.Site_Information;
using GraphicControls.Controls.PELBETRO_Specific.User_Management;
using GraphicControls.Controls.PELBETRO_Specific.Main_Form;
using Resources;
using CSEnvironment;
using CPPWrapper;
using Connection_Management = GraphicControls.Controls.PELBETRO_Specific.Connection_Management;

namespace ClientInterface
{
	public partial class MainForm : GraphicControls.Controls.PELBETRO_Specific.Main_Form.MainForm, GraphicControls.Controls.PELBETRO_Specific.Globalization_Interface.GlobalizationInterface
	{
		/// <summary>
		/// Drops the queued entry only when the given server name, resolved through DNS and passed
		/// through ExtractIp, equals the ServerIP text stored in that entry; with nothing queued it
		/// does nothing.
		/// </summary>
		public void DiscardEMSSearchCommand(string strServerName)
		{
			if(csEMS_HistoryInQueue == null)
				return;

			string strServerID = Connection_Management.Util.GetIPAddressFromDNS(strServerName);
			strServerID = Connection_Management.Util.ExtractIp(strServerID);
			string strServerIP = CSEnvironment.StringUtils.CopySbyteArrayToString(csEMS_HistoryInQueue.ServerIP);
			if(strServerID.CompareTo(strServerIP) == 0)
			{
				DiscardEMSSearchCommand();
			}
		}
		/// <summary>
		/// Each early DiscardEMSSearchCommand ends the command for good. Each early return that
		/// keeps the entry in csEMS_HistoryInQueue leaves it for a later pass to resume.
		/// </summary>
		private void SetEMSSearchHistory(CSEMS_History _csEMS_History)
		{
			if(_csEMS_History == null)
				return;

			// ServerIP holds a name or an address. It is resolved and joined with nPort into the
			// text that is compared below with activeServer and with the items of
			// comboBoxActiveServer.
			string strServerName = CSEnvironment.StringUtils.CopySbyteArrayToString(_csEMS_History.ServerIP);
			string strServerID =Connection_Management.Util.GetIPAddressFromDNS(strServerName);
			string strServerIp = Connection_Management.Util.CombineIpAndPort(strServerID,_csEMS_History.nPort);
			string strUserName = CSEnvironment.StringUtils.CopySbyteArrayToString(_csEMS_History.UserName);

			// A failed resolution or a missing user name leaves an empty string, and the entry is
			// dropped.
			if(strServerID == string.Empty || strServerIp == string.Empty || strUserName == string.Empty)
			{
				DiscardEMSSearchCommand();
				return;
			}

			// While the offline setup, a connection in progress, no work mode, an active bookmark,
			// a print dialog or a snapshot confirmation holds the UI, the entry is dropped rather
			// than queued.
			if(setupOfflineForm != null && setupOfflineForm.Visible)
			{
				DiscardEMSSearchCommand();
				return;
			}

			if(connectingProgressForm != null && connectingProgressForm.IsShow)
			{
				DiscardEMSSearchCommand();
				return;
			}
            
			if(WorkMode == WORK_MODE.NONE || bookMark.Active)
			{
				DiscardEMSSearchCommand();
				return;
			}

			if(dumpForm.IsPrintDialogBoxActive)
			{
				DiscardEMSSearchCommand();
				return;
			}

			if(dumpForm.WaitForSnapshotBackupConfirmMessage)
			{
				DiscardEMSSearchCommand();
				return;
			}

			// A PAC database download in progress blocks the command; an idle download form is
			// closed and the command goes on.
			if(this.PACDownloadDatabase != null && this.PACDownloadDatabase.Visible)
			{
				if(this.PACDownloadDatabase.PACDownloading)
				{
					DiscardEMSSearchCommand();
					return;
				}
				this.PACDownloadDatabase.ClosePACDownloadDB();
			}

			// A running smart search blocks the command. When smart search is visible but idle,
			// its button handler is invoked instead.
			if(frmSmartSearch != null && frmSmartSearch.Visible)
			{
				if(smartSearch.IsSearching)
				{
 					DiscardEMSSearchCommand();
					return;
				}
				else
				{
					buttonSmartSearch_Click(buttonSmartSearch,EventArgs.Empty);
				}
			}

			// If the dump form agrees to close, the entry waits under the discard timer. The next
			// pass finds the form hidden with bEMS_NeedCloseDumpForm set, so it stops the timer
			// and clears both close flags.
			if(dumpForm != null && dumpForm.Visible)
			{
				if(dumpForm.CloseDumpFormEX())
				{
					bEMS_NeedCloseDumpForm = true;
					if(dumpForm.SnapshotBackupEnabled)
						bEMS_NeedCloseSnapshot = true;
					csEMS_HistoryInQueue = _csEMS_History;
					EnableTimerDiscardEMSInQueue(true);
					return;
				}
				else
				{
					DiscardEMSSearchCommand();
					return;
				}
			}
			else
			{
				if(bEMS_NeedCloseDumpForm)
				{
					EnableTimerDiscardEMSInQueue(false);
					bEMS_NeedCloseSnapshot = false;
					bEMS_NeedCloseDumpForm = false;
				}
			}

			if(aboutForm != null && aboutForm.Visible)
				aboutForm.Hide();

			// Full-screen live or search views are switched back first. In setup mode the sub
			// windows of the active server are destroyed.
			switch(workMode)
			{
				case WORK_MODE.SEARCH :
					if(fullScreen)
					{
						buttonDisplayLayoutSearchSwitchFromFS_Click(this,EventArgs.Empty);
					}
					break;
				case WORK_MODE.LIVE :
					if(fullScreen)
					{
						buttonDisplayLayoutLiveSwitchFromFS_Click(this,EventArgs.Empty);
					}
					break;
				case WORK_MODE.SETUP :
					if(activeServer != string.Empty)
						DestroyAllSubWindow(activeServer);
					break;
			}

			// In search mode only a network search source can take the command.
			if(workMode == WORK_MODE.SEARCH)
			{
				if(searchSource != GraphicControls.Controls.PELBETRO_Specific.Main_Form.SEARCH_SOURCE.NETWORK)
				{
					DiscardEMSSearchCommand();
					return;
				}
			}

			// While a search on another server is running, it is stopped and the entry waits under
			// the discard timer. A pass that finds the search stopped clears the timer and
			// bEMS_NeedStopPreviousServer.
			if(activeServer != string.Empty)
			{
                if (strServerIp.CompareTo(activeServer) != 0)
				{
					if(searchState != SEARCH_STATE.SS_STOP)
					{
						bEMS_NeedStopPreviousServer = true;
						csEMS_HistoryInQueue = _csEMS_History;
						EnableTimerDiscardEMSInQueue(true);
						buttonSearchStop_Click(this, EventArgs.Empty);
						return;
					}
					else
					{
						EnableTimerDiscardEMSInQueue(false);
						bEMS_NeedStopPreviousServer = false;
					}
				}
			}

			// The entry's ServerID text is passed as the first argument of the connection request.
			// The history server ID is the DNS result for the ServerIP text, the same value as
			// strServerID.
			string strUser = CSEnvironment.StringUtils.CopySbyteArrayToString(_csEMS_History.ServerID);
			string strHistoryServerID = Connection_Management.Util.GetIPAddressFromDNS(strServerName);
			string strPass = CSEnvironment.StringUtils.CopySbyteArrayToString(_csEMS_History.Password);
			// Every pass that gets this far issues the connection request again.
			outlookTitlebarWorkMode.ConnectionManagement.EMSRequestConnectToServer(strUser,
																			 strServerIp,
																			 _csEMS_History.nPort,
																			 strUserName,
																			 strPass);

            // check configured server and history server list, then process by flow chart 
            ArrayList alServerName = new ArrayList();
            if (comboBoxActiveServer.Items.Count > 0)
            {
                for (int index = 0; index < comboBoxActiveServer.Items.Count; index++)
                {
                    string serverAddress = comboBoxActiveServer.Items[index].Text;
                    alServerName.Add(serverAddress);
                }
            }
            // A server that is not among the configured entries is marked for connection, plus a
            // server change if one is active; the entry stays queued.
            if (!alServerName.Contains(strServerIp))
            {
                bEMS_NeedConnectToServer = true;
                if (activeServer != string.Empty)
                    bEMS_ChangeActiveServer = true;
                csEMS_HistoryInQueue = _csEMS_History;
                return;
            }
            else
            { 
            	// A configured server that is not the active one is selected in the combo box only
            	// for entries with nTime > 0, so live entries (nTime 0) skip this switch.
            	if (activeServer.CompareTo (strServerIp) != 0 && (_csEMS_History.nChannelMask >= 0) && (_csEMS_History.nTime > 0))
            	{
            		bEMS_ChangeActiveServer = true;
            		csEMS_HistoryInQueue = _csEMS_History;
            		comboBoxActiveServer.SelectItemByTag(strServerIp);
            		return;
            	}
            }

			// As for CALVIZA, the entry waits for the pages of a recorder just made active.
			if(waitForSettingsToLoad)
			{
				csEMS_HistoryInQueue = _csEMS_History;
				return;
			}

			// Only when bEMS_Searching is false is emsHistory built and the parameters
			// initialised; otherwise emsHistory from an earlier pass is reused.
			if(!bEMS_Searching)
			{
				InitEMSSearchParameter();
				csEMS_HistoryInQueue = _csEMS_History;
				
				// A positive nTime counts seconds after UTC_START_DATE and makes this a playback
				// command. It goes through local time back to UTC, then into the current server's
				// zone; for example nTime 3600 becomes one hour past UTC_START_DATE, shifted by
				// that server's offset.
				if(_csEMS_History.nTime > 0)
				{
					TimeZoneExtended timeZone = this.GetCurrentServerTimeZone();
					DateTime utcTime = ENV_CONSTS.UTC_START_DATE.AddSeconds(_csEMS_History.nTime);
					DateTime localTime = utcTime.ToLocalTime();
					DateTime serverTime = timeZone.ToLocalTime(localTime.ToUniversalTime());
					emsHistory = new EMSHistory(strUser,
												strHistoryServerID,
												_csEMS_History.nPort,
												strUserName,
												strPass,
												_csEMS_History.nChannelMask,
												serverTime);
					bEMS_SearchModeCommand = true;
				}
				else
				{
					// A live command keeps Time at UTC_START_DATE; the date checks below skip that
					// value.
					emsHistory = new EMSHistory(strUser,
												strHistoryServerID,
												_csEMS_History.nPort,
												strUserName,
												strPass,
												_csEMS_History.nChannelMask,
												ENV_CONSTS.UTC_START_DATE);
					bEMS_SearchModeCommand = false;
				}
			}

			if(!bEMS_SearchModeCommand)
			{
				// On the first pass the LIVE mode is requested and the entry waits; a pass after
				// the check flag is cleared drops the entry if the mode is still not LIVE.
				if(bEMS_NeedCheckLiveMode)
				{
					if(this.workMode != WORK_MODE.LIVE)
					{
						this.RequestWorkMode(WORK_MODE.LIVE);
						return;
					}
				}
				else
				{
					if(this.workMode != WORK_MODE.LIVE)
					{
						DiscardEMSSearchCommand();
						return;
					}
				}
				bEMS_NeedCheckLiveMode = false;

				ArrayList alDisplayedServer = new ArrayList();
				// Each of the 64 live views is scanned. Every distinct non-localhost server shown
				// gets all its channels disabled once, and the list keeps a server from being
				// handled twice.
				for(int i = 0 ; i < 64 ; i++)
				{
					string strView_ServerID = displayLive.Views[i].ChannelAttr.Server.Trim();
					if( strView_ServerID!= string.Empty 
						&&  strView_ServerID.ToLower().CompareTo("localhost") != 0&&  !alDisplayedServer.Contains(strView_ServerID))
					{
						alDisplayedServer.Add(strView_ServerID);
						displayLive.DisableAllChannelsFromServer(strView_ServerID);
					}
				}
				alDisplayedServer.Clear();

				// Channels of the entry's server whose bit is set in the mask are enabled; mask
				// 0x5 enables channels 0 and 2.
				ArrayList channels = outlookTitlebarWorkMode.ConnectionManagement.GetChannelTreeNodes(strServerIp);
					
				for(int j = 0 ; j < channels.Count ; j++)
				{
					TreeNode tTreeNode = (TreeNode)channels[j];
					int nChannelId = (tTreeNode as Connection_Management.ChannelTreeNode).Id;
					if(((long)emsHistory.ChannelMask & (1L << nChannelId)) != 0)
					{	displayLive.EnableChannel(tTreeNode,nChannelId);
					}
				}
				((Control)displayLive).Refresh();
				// The live branch ends by dropping the queued entry, since nothing is left to wait
				// for.
				DiscardEMSSearchCommand();
				return;
			}
			else
			{
                // Mask bits are cleared for channels disabled in the hardware setup or whose
                // search privilege is LIVE or FORBID_TO_SEE. For example, mask 0b11 with channel 1
                // limited to live becomes 0b01; if no bit is kept, the entry is dropped.
                bool bEnableSearchable = false;
                PERMISSION_PRIVILEGE[] pp = userManagement.SearchModeChannels;

                for (int i = 0; i < 64; i++)
                {
                    if (((long)emsHistory.ChannelMask & (1L << i)) != 0)
                    {
                        if (hardwareSetup.GetChannel(i).Enabled
                            && pp[i] != PERMISSION_PRIVILEGE.LIVE && pp[i] != PERMISSION_PRIVILEGE.FORBID_TO_SEE)
                            bEnableSearchable = true;
                        else
                        {
                            emsHistory.ChannelMask &= ~(1UL << i);
                        }
                    }
                }

                if (!bEnableSearchable)
				{
					DiscardEMSSearchCommand();
					return;
				}

				if(displaySearch.UsedPanorama)
					buttonPanorama.Active = false;

				// Same pattern as the live branch: request SEARCH once and wait, and after that
				// drop the entry if the mode is still not SEARCH.
				if(bEMS_NeedCheckSearchMode)
				{
					if(this.workMode != WORK_MODE.SEARCH)
					{
						this.RequestWorkMode(WORK_MODE.SEARCH);
						return;
					}
				}
				else
				{
					if(this.workMode != WORK_MODE.SEARCH)
					{
						DiscardEMSSearchCommand();
						return;
					}
				}
				bEMS_NeedCheckSearchMode = false;
				
				// On the same server, a running search is stopped first when
				// bEMS_NeedStopPreviousChannel is set, and the discard timer covers the wait.
				if(!bEMS_ChangeActiveServer)
				{
					if(bEMS_NeedStopPreviousChannel && searchState != SEARCH_STATE.SS_STOP)
					{
						EnableTimerDiscardEMSInQueue(true);
						buttonSearchStop_Click(this,EventArgs.Empty);
						return;
					}
					EnableTimerDiscardEMSInQueue(false);
					bEMS_NeedStopPreviousChannel = false;
				}

				displaySearch.SetRotateDelegate( this, new GraphicControls.Controls.PELBETRO_Specific.Video_Display.SetRotateEventArgs(GraphicControls.Controls.PELBETRO_Specific.Video_Display.ROTATE_ACTION.SET_REFERENCE, 0));

				// The first pass moves the calendar to the entry's date and returns. A later pass
				// that still sees another date discards the entry. Entries dated UTC_START_DATE
				// skip this check. The time line takes the calendar's day first, as for the CALVIZA
				// and KSearch entries (it has none when search mode was entered for this entry).
				if(bEMS_NeedCheckDate)
				{
					// The calendar's date is given to the time line before the date check.
					timeSearch.CurrentDate = calendar.Value.Date;
					if(emsHistory.Time.Date > ENV_CONSTS.UTC_START_DATE)
					{
						if((emsHistory.Time.Date != calendar.Value.Date))
						{
							// make sure that the date will changed
							calendar_OnDateChangedHandler(this,new DateChangedEventArgs(emsHistory.Time));
							return;
						}
					}
				}
				else
				{
					if(emsHistory.Time.Date > ENV_CONSTS.UTC_START_DATE)
					{
						if(emsHistory.Time.Date != calendar.Value.Date)
						{
							DiscardEMSSearchCommand();
							return;
						}
					}
				}

				bEMS_NeedCheckDate = false;

				// The loop counts the requested channels in _count. tempID keeps the highest
				// requested channel, which is the only one when _count is 1.
				int _count = 0;
				int tempID = -1;

				if(emsHistory.ChannelMask >= 0)
				{
					timeSearch.PlaybackTrackerGlobalPositionInUTCSeconds	= this.ToDateTimeInUTCSeconds(emsHistory.Time);
					// Each requested channel not yet enabled in the search display is enabled from
					// its tree node; a channel with no node has its bit cleared, so
					// SelectedChannelsMask gets only channels that can play.
					for(int i = 0 ; i < 64 ; i++)
					{						
						if(((long)emsHistory.ChannelMask & (1L << i)) != 0)
						{
							_count ++;
							tempID = i;
							if(((long)displaySearch.EnabledChannelsMask & (1L << tempID)) == 0)
							{
								TreeNode tTreeNode = outlookTitlebarWorkMode.ConnectionManagement.GetChannelTreeNode(strServerIp,tempID);
								if(tTreeNode == null)
								{
									emsHistory.ChannelMask &= ~(1UL << i);
								}
								else
								{
									displaySearch.EnableChannel(tTreeNode,tempID);
								}
							}
						}
					}
					timeSearch.SelectedChannelsMask = emsHistory.ChannelMask;
				}

				// Only requested channels that are also visible in the search view are played;
				// none leaves nothing to play, and the entry is dropped.
				selectedChannelsMaskForPlayback = timeSearch.SelectedChannelsMask & timeSearch.SearchVisibleChannelsMask;
				if(selectedChannelsMaskForPlayback == 0)
				{
					DiscardEMSSearchCommand();
					return;
				}

				// The global tracker, the current time and the tracker position are all set to the
				// entry's time before the position is sent.
				timeSearch.GlobalTracker = true;
                SetCurrentTime(ToDateTimeInUTCSeconds(emsHistory.Time), false);
                timeSearch.PlaybackTrackerGlobalPositionInUTCSeconds	= this.ToDateTimeInUTCSeconds(emsHistory.Time);

                System.Threading.Thread.Sleep(500);
				
				// A single requested channel is shown full screen unless it already is.
				if(_count == 1)
				{
					if(!displaySearch.CheckSearchModeFullScreen(tempID))
						displaySearch.SetSearchModeFullScreen(displaySearch.GetViewNumber(activeServer,tempID));
				}
				// After the full screen switch, as for CALVIZA.
               EMSSetPosition();
				FinishEMSSearchCommand();
					
				this.Activate();
			}

		}
        
		/// <summary>
		/// Clears the queue and marks the command as waiting. Disabling the timer before Start
		/// makes the 200 ms run from this call; the tick stops the timer, so the search is sent
		/// once.
		/// </summary>
		private void FinishEMSSearchCommand()
		{
			FinishEMSSearchParameter();

			csEMS_HistoryInQueue = null;
			bEMS_WaitForReady = true;
			timerEMS_WaitForReady.Enabled = false;
			timerEMS_WaitForReady.Interval = 200;
			timerEMS_WaitForReady.Start();
		}
		/// <summary>
		/// Sends the start position to the native layer with the same mode rule as the search
		/// message: 1 with the global tracker, else 2.
		/// </summary>
		private void EMSSetPosition()
		{
			CSSearch_CommonMsg cs = new CSSearch_CommonMsg();
			cs.Init();
			cs.mode = timeSearch.GlobalTracker ? (byte)1 : (byte)2;
			cs.channel_mask = selectedChannelsMaskForPlayback;
			cs.precise_position = false;	// search with frames out or frames from chosen time
			cs.begin_position = ToDateTimeInUTCSeconds(emsHistory.Time);
			I3Wrapper.ParameterFromCSharp(CS_MSG._EVENT_SEARCHING_COMMONMESSAGE,cs,0);
		}

		/// <summary>
		/// Builds and sends the search message. Playback takes the EMS mask narrowed to the views
		/// now visible, and the delay slider is forced to 6 before its value becomes frame_delay.
		/// The end is the last second of the calendar day: one less than the next day's UTC start.
		/// </summary>
		private void EMSDoSearching()
		{
                    // search commom message
                    CSSearch_CommonMsg _CSSearch_CommonMsg = new CSSearch_CommonMsg();
                    _CSSearch_CommonMsg.Init();
                    _CSSearch_CommonMsg.mode = timeSearch.GlobalTracker ? (byte)1 : (byte)2;
                    _CSSearch_CommonMsg.audio_mask = timeSearch.SelectedAudioChannelsMask;
                    ChannelMaskForPlayback = selectedChannelsMaskForPlayback & displaySearch.VisibleChannelsMask;
                    _CSSearch_CommonMsg.channel_mask = ChannelMaskForPlayback;
            trackBarSearchDelay.Value = 6;
            _CSSearch_CommonMsg.real_time = true;
            _CSSearch_CommonMsg.frame_delay = (ushort)(trackBarSearchDelay.Value);
            _CSSearch_CommonMsg.frames_to_skip = (byte)(this.trackBarSearchSkip.Value);
            _CSSearch_CommonMsg.only_iframe = checkBoxSearchOnlyKeyFrames.Checked;
            _CSSearch_CommonMsg.begin_position = ToDateTimeInUTCSeconds(emsHistory.Time);
            _CSSearch_CommonMsg.end_position = (int)calendar.ValueOfNextDayInUtcSeconds - 1;
            I3Wrapper.ParameterFromCSharp(CS_MSG._EVENT_SEARCH_COMMONMESSEGE, _CSSearch_CommonMsg, 0);
		}

		/// <summary>
		/// Stops the discard timer, and restarts it at 10 s only when asked, so each call with true
		/// starts the countdown anew.
		/// </summary>
		private void EnableTimerDiscardEMSInQueue(bool bEnable)
		{
			timerEMS_DiscardQueue.Enabled = false;
			if(bEnable)
			{
				int _interval = 10000;
				timerEMS_DiscardQueue.Interval = _interval;
				timerEMS_DiscardQueue.Start();
			}
		}

		/// <summary>
		/// Runs once per FinishEMSSearchCommand: it clears the wait flag and then starts the
		/// search.
		/// </summary>
		private void timerEMS_WaitForReady_Tick(object sender, EventArgs e)
		{
			bEMS_WaitForReady = false;
			timerEMS_WaitForReady.Stop();
			EMSDoSearching();
		}

		/// <summary>
		/// Fires when a queued entry made no progress for 10 s, and drops it.
		/// </summary>
		private void timerEMS_DiscardQueue_Tick(object sender, EventArgs e)
		{
			timerEMS_DiscardQueue.Stop();
			DiscardEMSSearchCommand();
		}

		/// <summary>
		/// Both keyboard calls do nothing when no keyboard application is set.
		/// </summary>
		public void ShowOSK()
		{
			if(oskApplication != null)
				oskApplication.LoadApplication();
		}
		
		private void HideOSK()
		{
			if(oskApplication != null)
				oskApplication.UnloadApplication();
		}

		/// <summary>
		/// The login form can only ask to show the keyboard; a request to hide it is ignored.
		/// </summary>
		private void loginForm_OnLoginFormRequestDisplayOSK(object sender, bool bDisplay)
		{
			if(bDisplay)
				ShowOSK();
		}

		private void loginForm_OnScheduleBackupFormRequestDisplayOSK(object sender, bool bDisplay)
		{
			if(bDisplay)
				ShowOSK();
			else
				HideOSK();
		}

		/// <summary>
		/// Modes other than LIVE, SEARCH and SETUP leave every main button as it is.
		/// </summary>
		public void SetActiveMainButton(WORK_MODE _workMode)
		{
			switch(_workMode)
			{
				case WORK_MODE.LIVE :
					buttonLiveMode.Active = true;
					break;
				case WORK_MODE.SEARCH :
					buttonSearchMode.Active = true;
					break;
				case WORK_MODE.SETUP :
					buttonSetupMode.Active = true;
					break;
			}
		}

		private void bookMarkForm_OnBookmarkFormRequestDisplayOSK(object sender, bool bDisplay)
		{
			if(bDisplay)
				ShowOSK();
			else
				HideOSK();
		}
		public void OnButtonSetupRequestDisplayOSK(object sender, System.EventArgs e)
		{
			ShowOSK();
		}
		private void DisplayControlFullScreen(bool isFullScreen)
		{
			// A null Menu hides the main menu in full screen. The window keeps its size: under Mono
			// a menu change gives it back its designed 1024x768 client, not its scaled one.
			Size size					= Size;
			base.Menu					= isFullScreen? null : mainMenuMain;
			Size						= size;
			panel_Left.Visible			= !isFullScreen;
			panelStatus.Visible			= !isFullScreen;
			panel_Top.Visible			= !isFullScreen;
			
			menuExMain.RefreshBar();
			calendar.Visible = !isFullScreen;
		}
		/// <summary>
		/// tag is a DISPLAY_LAYOUT value. In live mode the layout is set, and the audio focus
		/// message is sent with channel -1 and the active view's server, or ActiveServer when no
		/// view is active.
		/// </summary>
		private void ChangeDivisions(int tag, System.EventArgs e)
		{
			if(workMode == WORK_MODE.LIVE)
			{
				displayLive.DisplayLayout = (GraphicControls.Controls.PELBETRO_Specific.Video_Display.DISPLAY_LAYOUT)tag;

				CPPWrapper.CSCurrentLiveAudioChannel CSCurrentLiveAudioChannel = new CPPWrapper.CSCurrentLiveAudioChannel();
				CSCurrentLiveAudioChannel.Init();
				CSCurrentLiveAudioChannel.nChannelID = -1;
				if(displayLive.ActiveView != null)
					CSEnvironment.StringUtils.CopyStringToSbyteArray(displayLive.ActiveView.ChannelAttr.Server, CSCurrentLiveAudioChannel.server_name);
				else
					CSEnvironment.StringUtils.CopyStringToSbyteArray(ActiveServer, CSCurrentLiveAudioChannel.server_name);

				I3Wrapper.ParameterFromCSharp(CS_MSG._EVENT_CHANGE_LIVE_AUDIO_ON_FOCUS_CHANGED, CSCurrentLiveAudioChannel, 0);
			}
			else if(workMode == WORK_MODE.SEARCH)
			{
				// In search mode the change goes through the layout popup handler, as if that
				// image had been clicked.
				ImageListPopupEventArgs args = new ImageListPopupEventArgs(tag);
				args.SelectedItem = tag;
				buttonLayoutSearch_PopupImageClicked(buttonLayoutSearch,args);

				// isSwitchScreen is set before a running search is stopped. If searchState still
				// reads fast backward or fast forward after the stop, the matching play button
				// handler is toggled.
				if(searchState != SEARCH_STATE.SS_STOP)
				{
					isSwitchScreen = true;
					buttonSearchStop_Click(this,EventArgs.Empty);
					if(searchState == SEARCH_STATE.SS_FAST_BACKWARD)
						buttonSearchPlay_Toggled(buttonSearchPlayBW,EventArgs.Empty);
					else if(searchState == SEARCH_STATE.SS_FAST_FORWARD)
						buttonSearchPlay_Toggled(buttonSearchPlayFW,EventArgs.Empty);

				}

				if (displaySearch.UsedPanorama)
					this.SetMaxPanoramaUsed(displaySearch.DisplayLayout );
			}
		}
		
		private void menuItemSimpleMode_Click(object sender, System.EventArgs e)
		{
			viewingPrevMode = VIEWING_MODE.SIMPLE;
			ResetSimpleAdvanceTreeMode(viewingPrevMode);
		}

		private void menuItemTreeMode_Click(object sender, System.EventArgs e)
		{
			viewingPrevMode = VIEWING_MODE.TREE;
			ResetSimpleAdvanceTreeMode(viewingPrevMode);
		}

		/// <summary>
		/// Each division item passes the Tag of its live layout button, so the menu and the buttons
		/// share one set of layout values.
		/// </summary>
		private void menuItemDIV4_Click(object sender, System.EventArgs e)
		{
			ChangeDivisions(Convert.ToInt32(button4Live.Tag),e);
		}

		private void menuItemDIV6_Click(object sender, System.EventArgs e)
		{
			ChangeDivisions(Convert.ToInt32(button6Live.Tag),e);
		}

		private void menuItemDIV9_Click(object sender, System.EventArgs e)
		{
			ChangeDivisions(Convert.ToInt32(button9Live.Tag),e);
		}
		
		private void menuItemDIV10_Click(object sender, System.EventArgs e)
		{
			ChangeDivisions(Convert.ToInt32(button10Live.Tag),e);
		}

		private void menuItemDIV13_Click(object sender, System.EventArgs e)
		{
			ChangeDivisions(Convert.ToInt32(button13Live.Tag),e);
		}

		private void menuItemDIV16_Click(object sender, System.EventArgs e)
		{
			ChangeDivisions(Convert.ToInt32(button16Live.Tag),e);
		}

		private void menuItemDIV25_Click(object sender, System.EventArgs e)
		{
			ChangeDivisions(Convert.ToInt32(button25Live.Tag),e);
		}

		private void menuItemDIV36_Click(object sender, System.EventArgs e)
		{
			ChangeDivisions(Convert.ToInt32(button36Live.Tag),e);
		}
		
		private void menuItemDIV64_Click(object sender, System.EventArgs e)
		{
			ChangeDivisions(Convert.ToInt32(button64Live.Tag),e);
		}

		/// <summary>
		/// With no connected server the setup handler gets the form as sender; otherwise it gets
		/// the menu's sender, and the setup button is then marked active.
		/// </summary>
		private void menuItemSetup_Click(object sender, System.EventArgs e)
		{
			if (this.outlookTitlebarWorkMode.ConnectionManagement.ConnectedServerCount == 0)
			{
				this.buttonSetupMode_Click(this,EventArgs.Empty);
			}
			else
			{
				buttonSetupMode_Click(sender,e);
				this.buttonSetupMode.Active = true;
			}

		}

		/// <summary>
		/// The modal dialog opens to the right of the left panel, 20 pixels below the top-left
		/// panel.
		/// </summary>
		private void menuItemAbout_Click(object sender, System.EventArgs e)
		{
			aboutForm.i3ProVersion = siteInformation.SiteVersion;
			aboutForm.BackColor = this.tabControlSetup.BackColor;
			aboutForm.Location = new Point(base.Location.X+this.panel_Left.Width,base.Location.Y+this.panel_Top_Left.Height+20);
			aboutForm.ShowDialog();
		}
		/// <summary>
		/// Once no view is enabled, the disable and reset items are turned off; in search mode the
		/// top centre panel and the division menu are also turned off. Offline search is left
		/// untouched.
		/// </summary>
		private void menuItemDisableAll_Click(object sender, System.EventArgs e)
		{
			if(workMode == WORK_MODE.LIVE)
			{
				displayLive.DisableAllChannels();
				if(displayLive.NumberEnabledViews == 0)
				{
					menuItemDisableAll.Enabled = false;
					menuItemResetDigital.Enabled = false;
				}
			}
			else if(workMode == WORK_MODE.SEARCH)
			{
				if(usingSearchOffline)
					return;
				buttonPanorama.Active = false;
				displaySearch.DisableAllChannels();
				if(displaySearch.NumberEnabledViews == 0)
				{
					menuItemDisableAll.Enabled		= false;
					menuItemResetDigital.Enabled	= false;
					panel_Top_Center.Enabled		= false;
					menuItemDIV.Enabled					= false;
				}
			}
		}

		private void menuItemViewSearchMode_Click(object sender, System.EventArgs e)
		{
			this.buttonSearchMode.Active = true;
		}

		/// <summary>
		/// The dump form is opened through a separate STA thread. Its state object carries
		/// ACTION.BACKUP and StartOpenDumpForm as the delegate to run.
		/// </summary>
		private void menuItemBackup_Click(object sender,EventArgs e)
		{
			OpenDumpFormThreadState state = new OpenDumpFormThreadState(this);
			state.action = OpenDumpFormThreadState.ACTION.BACKUP;
			state.m_Delegate = new OpenDumpFormThreadState.StartDelegate(this.StartOpenDumpForm);

			Thread tempThread = new System.Threading.Thread(new ThreadStart(state.ThreadProc));
			tempThread.SetApartmentState(System.Threading.ApartmentState.STA);
			tempThread.Start();
		}

		/// <summary>
		/// A new form, with its two handlers, is made only when there is none or the old one is
		/// disposed, so handlers are not attached twice.
		/// </summary>
		private void menuItemScheduleBackup_Click(object sender, System.EventArgs e)
		{
			if (scheduleBackupForm == null || scheduleBackupForm.IsDisposed)
			{
				scheduleBackupForm = new ScheduleBackupForm();
				scheduleBackupForm.OnScheduleBackupFormRequestDisplayOSK += new ScheduleBackupForm.ScheduleBackupFormRequestDisplayOSK(this.loginForm_OnScheduleBackupFormRequestDisplayOSK);
				scheduleBackupForm.ScheduleBackupChanged += new ThreadScheduleBackupEventDelegate(this.scheduleBackupForm_ScheduleBackupChanged);
				// The form is placed by hand (Manual): over the middle of the main window; at its
				// default place it opened at the screen's top-left.
				scheduleBackupForm.Location = new Point(Left + (Width - scheduleBackupForm.Width) / 2, Top + (Height - scheduleBackupForm.Height) / 2);
			}
			scheduleBackupForm.CurrentUICulture = CurrentUICulture;
			// The jobs may export the recorder's channels the user may search (all of them while
			// the user's privileges are not loaded; the recorder checks its user's rights).
			ulong searchChannels = 0;
			PERMISSION_PRIVILEGE[] pp = userManagement.SearchModeChannels;
			// With 4 channels and no privileges loaded the mask is 0xF; with pp[1] set to DENY it
			// is 0xD. Channels past the end of pp are left out.
			for (int i = 0; i < m_nMaxChannelSupport; i++)
				if (pp == null || (i < pp.Length && pp[i] != PERMISSION_PRIVILEGE.DENY && pp[i] != PERMISSION_PRIVILEGE.INVISIBLE))
					searchChannels |= 1ul << i;
			scheduleBackupForm.SearchEnableChannels = searchChannels;
			scheduleBackupForm.NumberOfChannels = m_nMaxChannelSupport;
			scheduleBackupForm.Show();
			scheduleBackupForm.Activate();
		}
		/// <summary>
		/// From another thread the delegate is run on the UI thread through a blocking Invoke, and
		/// a null delegate is skipped. On the UI thread the form is opened directly.
		/// </summary>
		private void OpenDumpFormThreadProc(OpenDumpFormThreadState.StartDelegate _delegate,OpenDumpFormThreadState.ACTION _action)
		{
			if(this.InvokeRequired)
			{
				if(_delegate != null)
				{
					base.Invoke(_delegate,new object[]{_action});
				}
			}
			else
			{
				StartOpenDumpForm(_action);
			}
		}
		/// <summary>
		/// When not in search mode, it activates the search button and polls up to
		/// MAX_WAIT_FOR_SEARCH_MODE_LOOP times, each time pumping messages and sleeping 1 s, plus
		/// one more second once SEARCH is reached. If SEARCH is never reached, the backup path
		/// opens nothing.
		/// </summary>
		private void StartOpenDumpForm(OpenDumpFormThreadState.ACTION _action)
		{
			if(workMode != WORK_MODE.SEARCH)
			{
				isOpeningDumpForm = true;
				this.buttonSearchMode.Active = true;
				for(int i = 0 ; i < MAX_WAIT_FOR_SEARCH_MODE_LOOP ; i++)
				{
					Application.DoEvents();
					System.Threading.Thread.Sleep(1000);

					if(workMode == WORK_MODE.SEARCH)
					{
						Application.DoEvents();
						System.Threading.Thread.Sleep(1000);
						break;
					}
				}
			}

			if(_action == OpenDumpFormThreadState.ACTION.SHOW)
			{
				dumpForm.BringToFront();
				dumpForm.Show();
				return;
			}

			if(workMode == WORK_MODE.SEARCH)
			{
				if(dumpForm.Visible)
					dumpForm.BringToFront();
				else
					this.buttonDumpForm_Click(this,EventArgs.Empty);
			}
			isOpeningDumpForm = false;
		}

		/// <summary>
		/// Sends a freshly initialised sensor backup message to the native layer with no fields
		/// set.
		/// </summary>
		private static void GetActivateSensorFromConfig()
		{
			CSActivateSensorBackup activeSensor = new CSActivateSensorBackup();
			activeSensor.Init();
			I3Wrapper.ParameterFromCSharp(CS_MSG._EVENT_ACTIVATE_SENSOR_BACKUP, activeSensor, 0);
		}
	}
}
