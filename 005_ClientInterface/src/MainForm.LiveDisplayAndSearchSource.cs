/*
 * Event handlers of the main form that drive the live display and switch the search source between
 * connected servers and a backup folder. Most handlers fill a CPPWrapper struct and pass it to
 * I3Wrapper.ParameterFromCSharp under a CS_MSG code, then update menus, timers and zoom state.
 * They share serverSearchModeSettings (per-server settings keyed by server name),
 * currentChannelMask, timerInstantSearchPlay, searchState and the searchSource field. Changing the
 * source goes through CheckBeforeChangeSearchSource first, and RequestChangeSearchSource stops any
 * running search before it sends the new source.
 */
using System;
using System.Windows.Forms;
using System.IO;

using CPPWrapper;
using CSEnvironment;

using GraphicControls.Controls;
using GraphicControls.Win32;

using GraphicControls.Controls.PELBETRO_Specific;
using GraphicControls.Controls.PELBETRO_Specific.Main_Form;
using GraphicControls.Controls.PELBETRO_Specific.Connection_Management;
using GraphicControls.Controls.PELBETRO_Specific.User_Management;
using GraphicControls.Controls.PELBETRO_Specific.Search.Time_Search;
using GraphicControls.Controls.PELBETRO_Specific.Video_Display;
using GraphicControls.Controls.PELBETRO_Specific.Dump_Form;
using GraphicControls.Controls.PELBETRO_Specific.OutlookTitlebar;

namespace ClientInterface
{
	/// <summary>
	/// Summary description for MainForm.
	/// </summary>
	
	public partial class MainForm : GraphicControls.Controls.PELBETRO_Specific.Main_Form.MainForm, GraphicControls.Controls.PELBETRO_Specific.Globalization_Interface.GlobalizationInterface
	{
		/// <summary>
		/// The Obsolete attribute with error set to true makes any code that refers to this handler
		/// fail to compile. Its body toggles a channel tree that is filtered by each server user's
		/// live privileges.
		/// </summary>
		[Obsolete("Don't use this button anymore", true)]
		private void buttonManageChannelsLive_Click(object sender, EventArgs e)
		{

            // With no server connected there is nothing to list, so the user is warned and the
            // tree's visibility stays as it is.
            if(outlookTitlebarWorkMode.ConnectionManagement.ConnectedServerCount == 0)
            {
                MessageBox.Show("You should connect first",
                    "No Connected Server", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

			// The tree is emptied on every click, so hiding it leaves it empty and showing it
			// always rebuilds it from the current connections.
			displayLive.RemoveChannelTreeViewNodes();

			// Nodes are built only when the tree is about to be shown; the visibility flip at the
			// end runs in both cases.
			if (!displayLive.ChannelTreeViewVisible)
			{
				// Save the user here to restore the user after channel nodes are built.
				string saveUser = userManagement.ActiveUser;	


				// Root node that collects one filtered server node for each connected server.
				ServerTreeNode connectedServers = new ServerTreeNode("", "", "Servers", "", 0, null, null);

				foreach (ServerTreeNode serverTreeNode in outlookTitlebarWorkMode.ConnectionManagement.ConnectedServersClone().Nodes)
				{
					// Check channel privilege by specifying the owner its node belongs to here.
					userManagement.ActiveUser = serverTreeNode.UserName;


					// A new server node with the same connection data but no children, so that
					// only the permitted channels get attached to it.
					ServerTreeNode ownServer = new ServerTreeNode("", "", serverTreeNode.Name, "", serverTreeNode.Port, serverTreeNode.UserName, serverTreeNode.Password);
					
					// Read after ActiveUser was switched, so these privileges belong to this
					// server's login; each channel's Id is used directly as an index into this
					// array.
					PERMISSION_PRIVILEGE[] channels = userManagement.LiveModeChannels;
			
					// A null privilege array adds the server node with no channels under it at
					// all.
					if (channels == null)
					{
						connectedServers.Nodes.Add(ownServer);
					}
					else
					{
						foreach (ChannelTreeNode channel in serverTreeNode.Nodes)
						{
							// Blocked channels and channels without permission are skipped; any
							// other privilege value lets the channel node through.
							if (channels[channel.Id] == PERMISSION_PRIVILEGE.BLOCK_ACCESS ||
								channels[channel.Id] == PERMISSION_PRIVILEGE.NO_PERMISSION)
							{
								continue;
							}

							ownServer.Nodes.Add(channel);
						}

						connectedServers.Nodes.Add(ownServer);
					}

				}
	
				displayLive.AddChannelTreeViewNodes(connectedServers, true);
			
				// Restore user.
				userManagement.ActiveUser = saveUser;
						

			}
			displayLive.ChannelTreeViewVisible = !displayLive.ChannelTreeViewVisible;
				
		}

	
		/// <summary>
		/// Builds a single active-channel request that covers every dropped channel plus padding
		/// entries, sends it, then refreshes frame rates and menu states.
		/// </summary>
		private void displayLive_OnChannelDroppedHandler(object Sender, ChannelDroppedEventArgs e)
		{
			CPPWrapper.CSClientChannelAll stCSClientChannelAll = new CPPWrapper.CSClientChannelAll();
			// Capacity is the dropped count plus 64 so the padding loop below stays inside the
			// array; with 3 dropped channels there are 67 entries, slots 0 to 2 real and 3 to 66
			// padding.
			stCSClientChannelAll.Init(e.CCC.Length+64);
			
			for (int i = 0; i < e.CCC.Length; i++)
			{
				string Server = e.CCC[i].Server;
				int index = e.CCC[i].ChannelIndex;
				// The time zone is applied only when settings exist for this server; otherwise the
				// view keeps its current zone.
				if(serverSearchModeSettings.ContainsKey(Server))
				{
					displayLive.SetOneChannelTimeZoneFromServer( Server, ((SearchModeSettings)serverSearchModeSettings[e.CCC[i].Server]).timeZone, i );		
				}

				stCSClientChannelAll.clientChannel[i].server_channel_id	= index;
				stCSClientChannelAll.clientChannel[i].wmode				= (int)e.CCC[i].WorkMode;
				StringUtils.CopyStringToSbyteArray(Server, stCSClientChannelAll.clientChannel[i].server);	

				// Live zoom is restored from the stored per-server info, indexed by the server's
				// channel index; it is skipped when nothing is stored or when the channel is on no
				// view (negative screen number).
				DIGITAL_ZOOM_INFO[] zoomInfo = GetZoomInfo(Server, WORK_MODE.LIVE);
				int screenNumber = displayLive.GetViewNumber(Server, index);
				if( zoomInfo != null && screenNumber >= 0 )
				{
					View_Descriptor viewzoom = displayLive.Views[screenNumber];
					// Only views in live mode get the live zoom, so a view showing playback keeps
					// its own zoom.
					if( viewzoom.WorkMode == WORK_MODE.LIVE )
					{
						viewzoom.ZoomInfo.CopyFrom( zoomInfo[index] );
					}
				}
			}


			// Padding entries carry channel id -1, mode 0 and the server shown in the
			// active-server combo box.
			for (int index = 0; index<64; index++)
			{
				stCSClientChannelAll.clientChannel[e.CCC.Length+index].server_channel_id	= -1;
				stCSClientChannelAll.clientChannel[e.CCC.Length+index].wmode				= 0;
				StringUtils.CopyStringToSbyteArray(comboBoxActiveServer.Text, stCSClientChannelAll.clientChannel[e.CCC.Length+index].server);	
			}

			CPPWrapper.I3Wrapper.ParameterFromCSharp(CS_MSG.CS_Active_Channel_Request,stCSClientChannelAll, 0);


			TransferFrameRateByActivedChannels();

			// The menu items are enabled only on the change from disabled, and only while at least
			// one view is enabled.
			if(menuItemDisableAll.Enabled == false)
			{
				if(displayLive.NumberEnabledViews > 0)
				{
					menuItemDisableAll.Enabled = true;
					menuItemResetDigital.Enabled = true;
				}
			}
		}

		/// <summary>
		/// Stops PTZ when the disabled channel is the current PTZ channel, clears its display
		/// parameters, sends the disable message and restores the layout and menus.
		/// </summary>
		private void displayLive_OnChannelDisabledHandler(object Sender, ChannelDisabledEventArgs e)
		{

			// Only the channel index is compared here, not the server name.
			if (e.Index == nCurrentPtzChannel)
			{
				CPPWrapper.CSPTZ_CommonMsg stCommonMsg = new CPPWrapper.CSPTZ_CommonMsg();
				stCommonMsg.Init();
				stCommonMsg.channel_id = e.Index;
				RequestStopPTZ(stCommonMsg, false);
			}

			displayLive.UpdateChannelParams(e.Index, false,false);
			displayLive.UpdateIZChannelParams(e.Index, false, false);

			CPPWrapper.CSDisableChannelStruct csDisableChannelStruct  = new  CPPWrapper.CSDisableChannelStruct();

			csDisableChannelStruct.Init();

			csDisableChannelStruct.channelid  = e.Index;
			StringUtils.CopyStringToSbyteArray(e.Server,csDisableChannelStruct.server);


			CPPWrapper.I3Wrapper.ParameterFromCSharp(CS_MSG.CS_Disable_Channel , csDisableChannelStruct, 0);
						

			TransferFrameRateByActivedChannels();

			// Leaves full-screen layout only when the full-screen view is this channel: both the
			// server name and the index must match.
			if (displayLive.DisplayLayout == DISPLAY_LAYOUT.FULL && string.Compare(displayLive.FullScreenView.ChannelAttr.Server, e.Server) == 0 &&  e.Index == displayLive.FullScreenViewIndex)
				displayLive.DisplayLayout = displayLive.DisplayLayoutOld;

			// With no enabled views left, the actions that act on all views are greyed out.
			if (displayLive.NumberEnabledViews == 0)
			{
				menuItemDisableAll.Enabled = false;
				menuItemResetDigital.Enabled = false;
			}
		}


		/// <summary>
		/// Switches one view between live and instant playback: live stops the search and clears
		/// the channel's bit in currentChannelMask; playback starts a search over the event's time
		/// range and sets the bit.
		/// </summary>
		private void displayLive_OnChannelModeChangedHandler(object Sender, ChannelModeEventArgs e)
		{
			CPPWrapper.CSSearch_CommonMsg stSearchInfo = new CPPWrapper.CSSearch_CommonMsg();
			stSearchInfo.Init();
			stSearchInfo.channel_mask = MaskUtils.IntToULongMask(e.Channel);
			stSearchInfo.mode = (byte)SEARCH_MODE.REQUEST_VIDEO_FORWARD;

		
			// e.Channel is used both as the bit number of the mask and as the index into Views.
			View_Descriptor viewzoom = displayLive.Views[e.Channel];

			if (e.Mode == WORK_MODE.LIVE)
			{
	
				CPPWrapper.I3Wrapper.ParameterFromCSharp(CS_MSG.CS_Search_Off , stSearchInfo, 0);

				timerInstantSearchPlay.Stop();
				// The timer restarts only while some bit is set in currentChannelMask; this check
				// runs before this channel's bit is cleared further down.
				if (currentChannelMask != 0)
					timerInstantSearchPlay.Start();


				SearchInstantToLiveStartPTZ();

				TransferFrameRateByActivedChannels();

				DIGITAL_ZOOM_INFO[] zoomInfo = GetZoomInfo(viewzoom.ChannelAttr.Server, WORK_MODE.LIVE); 
				if( zoomInfo != null )
				{
					// Zoom is looked up by the view's server and its server-side channel index,
					// then the view's screen area is repainted.
					viewzoom.ZoomInfo.CopyFrom( zoomInfo[viewzoom.ChannelAttr.Index] );
					Invalidate(displayLive.Screens[viewzoom.ScreenNumber].BackgroundRect);
				}

				currentChannelMask &= ~MaskUtils.IntToULongMask(e.Channel);
				
			}
			else if (e.Mode == WORK_MODE.PLAYBACK)
			{
				timerInstantSearchPlay.Stop();
				// Stopping and then starting restarts the timer's interval from now.
				timerInstantSearchPlay.Start();

				// The tracker's UTC seconds are truncated to int for the native struct.
				stSearchInfo.begin_position = (int)e.InstantSearchArgs.BeginTimeInUTCSeconds;
				stSearchInfo.end_position = (int)e.InstantSearchArgs.EndTimeInUTCSeconds;

				CPPWrapper.I3Wrapper.ParameterFromCSharp(CS_MSG.CS_Search , stSearchInfo, 0);

				LiveToSearchInstant();

				DIGITAL_ZOOM_INFO[] zoomInfo = GetZoomInfo(viewzoom.ChannelAttr.Server, WORK_MODE.PLAYBACK); 
				if( zoomInfo != null )
				{
					viewzoom.ZoomInfo.CopyFrom( zoomInfo[viewzoom.ChannelAttr.Index] );
					Invalidate(displayLive.Screens[viewzoom.ScreenNumber].BackgroundRect);
				}

				currentChannelMask |= MaskUtils.IntToULongMask(e.Channel);
				
			}
			
			// The audio source is the full-screen view's index when it shows live video, otherwise
			// -1; the server name is the full-screen view's server or, with no full-screen view,
			// ActiveServer.
			CPPWrapper.CSCurrentLiveAudioChannel stCurrentLiveAudioChannel = new CPPWrapper.CSCurrentLiveAudioChannel();
			stCurrentLiveAudioChannel.Init();
			if (displayLive.FullScreenView != null)
			{
				if (displayLive.FullScreenView.WorkMode == WORK_MODE.PLAYBACK)
				{
					stCurrentLiveAudioChannel.nChannelID = -1;
				}
				else
				{
					stCurrentLiveAudioChannel.nChannelID = displayLive.FullScreenViewIndex;
				}
				
				StringUtils.CopyStringToSbyteArray(displayLive.FullScreenView.ChannelAttr.Server, stCurrentLiveAudioChannel.server_name);
			}
			else
			{
				stCurrentLiveAudioChannel.nChannelID = -1;
				StringUtils.CopyStringToSbyteArray(ActiveServer, stCurrentLiveAudioChannel.server_name);
			}

			CPPWrapper.I3Wrapper.ParameterFromCSharp(CS_MSG.CS_Audio_Source_Change_Request, stCurrentLiveAudioChannel, 0);

		}

		/// <summary>
		/// Turns an instant-search tracker action into the matching native transfer message, or
		/// into a backup session for EXCUTE_BACKUP.
		/// </summary>
		private void displayLive_OnDisplayInstantSearchChangedEventHandler(object Sender, DisplayInstantSearchChangedEventArgs e)
		{

			timerInstantSearchPlay.Stop();
			timerInstantSearchPlay.Start();

			CPPWrapper.CSSearch_CommonMsg stSearchInfo = new CPPWrapper.CSSearch_CommonMsg();
			stSearchInfo.Init();
			stSearchInfo.channel_mask =  MaskUtils.IntToULongMask(e.InstantSearchTracker.Channel);
			stSearchInfo.channel_mask = 1ul << e.InstantSearchTracker.Channel;
			stSearchInfo.begin_position = (int)e.InstantSearchTracker.PositionInUTCSeconds;
			stSearchInfo.mode = (byte)SEARCH_MODE.REQUEST_VIDEO_FORWARD;
			stSearchInfo.frame_delay = 0;
			stSearchInfo.frames_to_skip= 0;
			stSearchInfo.only_iframe = false;
			int lastIframeTimeInUTCSec = 0;
			// For actions other than backup and start-higher-framerate, the request resumes from
			// the last frame received when its time is nonzero, using that frame's index; a forced
			// smart search also asks for a precise position.
			if (e.Action!=DISPLAY_INSTANT_SEARCH_ACTION.EXCUTE_BACKUP&&e.Action != DISPLAY_INSTANT_SEARCH_ACTION.START_HIGHER_FRAMERATE)
			{
				lastIframeTimeInUTCSec = (int)displayLive.Views[e.InstantSearchTracker.Channel].ChannelAttr.LastFrameTimeInUtcSeconds;
				if (lastIframeTimeInUTCSec!=0)
				{
					stSearchInfo.begin_position = lastIframeTimeInUTCSec;
					stSearchInfo.index = displayLive.Views[e.InstantSearchTracker.Channel].ChannelAttr.LastFrameIndex;

					if(e.Action == DISPLAY_INSTANT_SEARCH_ACTION.FORCE_TO_START_SMART_SEARCH)
						stSearchInfo.precise_position = true;
				}
				
			}
		
			switch (e.Action)
			{
				// Queues a dump session for the view's channel over the tracker's start and end
				// times, with a single-bit mask built from the server channel index; nothing is
				// sent to the wrapper in this case.
				case DISPLAY_INSTANT_SEARCH_ACTION.EXCUTE_BACKUP:
					int channelIndex = displayLive.Views[e.InstantSearchTracker.Channel].ChannelAttr.Index;
					DumpSessionListViewItem newDump =
						new DumpSessionListViewItem(dumpForm, -1, "No Name", false, false, ActiveServer,
						                            1ul << channelIndex, "CD_DVD", 1,
						                            EXPORT_FORMAT.WINDOWS_STANDALONE,
						                            EXPORT_DESTINATION.OPTICAL_DISC,
						                            dumpForm.CurrentFccHandler, (int)e.InstantSearchTracker.StartPositionInUTCSeconds,
						                            (int)e.InstantSearchTracker.EndPositionInUTCSeconds,
						                            (DUMP_SESSION_STATUS) (-1));

					dumpForm.AddDumpSession(newDump);

					break;
				// Both actions send the same message with forceToStartSmartSearch set.
				case DISPLAY_INSTANT_SEARCH_ACTION.START_HIGHER_FRAMERATE:
				case DISPLAY_INSTANT_SEARCH_ACTION.FORCE_TO_START_SMART_SEARCH:

                    stSearchInfo.forceToStartSmartSearch = true;

                    CPPWrapper.I3Wrapper.ParameterFromCSharp(CS_MSG.CS_ADD_TRANSFER_IFRAMES, stSearchInfo, 0);
                  
					break;
				// frame_delay is fixed at 6 when the screen asks for the last recorded minute;
				// otherwise it starts from the server's stored delay (6 when no settings exist),
				// may be adjusted on a button click, is clamped to 6..10 and written back.
				case DISPLAY_INSTANT_SEARCH_ACTION.UPDATE_HIGHER_FRAMERATE_TIME:
					stSearchInfo.begin_position = (int)e.InstantSearchTracker.BeginTimeInUTCSeconds;
					stSearchInfo.end_position = (int)e.InstantSearchTracker.EndTimeInUTCSeconds;

					View_Descriptor vwTmp = displayLive.Views[e.InstantSearchTracker.Channel];
					if (displayLive.Screens[vwTmp.ScreenNumber].timeSearchInstant.TimeSearchInstant.RequestToLastRecordedMinute)
					{
						stSearchInfo.frame_delay = 6;
					}
					else
					{
						string server = displayLive.Views[e.InstantSearchTracker.Channel].ChannelAttr.Server;
						SearchModeSettings searchSetting = (SearchModeSettings) serverSearchModeSettings[server];
						int delayValue = (searchSetting == null) ? 6 : searchSetting.delay;

						// Example: stored delay 8, a button click, not all searches stopped and
						// state CONFORM gives 9; a stored 10 becomes 11 and is clamped back to 10.
						if (e.InstantSearchTracker.IsClickingButton)
						{
							if (displayLive.IsAllInstantSearchHasSomeDataAreStopped(server))
								delayValue = 6;
							else if (e.State == DISPLAY_INSTANT_SEARCH_STATE.CONFORM)
								delayValue++;
						}

						if (delayValue < 6)
							delayValue = 6;
						else if (delayValue > 10)
							delayValue = 10;

						stSearchInfo.frame_delay = (ushort) delayValue;

						if (searchSetting != null)
							searchSetting.delay = delayValue;
					}
					CPPWrapper.I3Wrapper.ParameterFromCSharp(CS_MSG.CS_UPDATE_TRANSFER_IFRAMES_TIME, stSearchInfo, 0);

					break;
				// Same delay computation as the update case, except that the increment happens in
				// PLAY state instead of CONFORM.
				case DISPLAY_INSTANT_SEARCH_ACTION.STOP_HIGHER_FRAMERATE:
					stSearchInfo.begin_position = (int)e.InstantSearchTracker.BeginTimeInUTCSeconds;
					stSearchInfo.end_position = (int)e.InstantSearchTracker.EndTimeInUTCSeconds;

					View_Descriptor vw = displayLive.Views[e.InstantSearchTracker.Channel];
					if (displayLive.Screens[vw.ScreenNumber].timeSearchInstant.TimeSearchInstant.RequestToLastRecordedMinute)
					{
						stSearchInfo.frame_delay = 6;
					}
					else
					{
						string server = displayLive.Views[e.InstantSearchTracker.Channel].ChannelAttr.Server;
						SearchModeSettings searchSetting = (SearchModeSettings) serverSearchModeSettings[server];
						int delayValue = (searchSetting == null) ? 6 : searchSetting.delay;

						if (e.InstantSearchTracker.IsClickingButton)
						{
							if (displayLive.IsAllInstantSearchHasSomeDataAreStopped(server))
								delayValue = 6;
							else if (e.State == DISPLAY_INSTANT_SEARCH_STATE.PLAY)
								delayValue++;
						}
						if (delayValue < 6)
							delayValue = 6;
						else if (delayValue > 10)
							delayValue = 10;

						stSearchInfo.frame_delay = (ushort) delayValue;

						if (searchSetting != null)
							searchSetting.delay = delayValue;
					}

					CPPWrapper.I3Wrapper.ParameterFromCSharp(CS_MSG.CS_STOP_TRANSFER_IFRAMES, stSearchInfo, 0);
					break;
				// Resumes from begin_position, which may have been replaced by the last frame's
				// time above.
				case DISPLAY_INSTANT_SEARCH_ACTION.CONTINUOUS_SEARCH_FROM_HERE:
					CPPWrapper.I3Wrapper.ParameterFromCSharp(CS_MSG.CS_RESUME_VIDEO_TRANSFER, stSearchInfo, 0);
					break;
			}



		}

		/// <summary>
		/// When disabling while the bookmark form is visible, the bookmark button's click handler
		/// runs first, then the button and the time search's bookmark support follow the flag.
		/// </summary>
		private void SetEnableBookmark(bool _enable)
		{
			if(!_enable && bookMarkForm.Visible)
			{
				buttonSearchBookMark_Click(this, EventArgs.Empty);
			}

			buttonSearchBookMark.Enabled = _enable;
			timeSearch.EnableBookmark = _enable;

		}

		/// <summary>
		/// Setting the source also updates buttons, the folder dialog flag, bookmark support and,
		/// in playback mode, the menu text, the calendar and the time search.
		/// </summary>
		internal SEARCH_SOURCE SearchSource
		{
			get { return searchSource; }
			set
			{
				searchSource = value;

				// Refresh is available only for a remote source with at least one enabled search
				// view.
				buttonSearchRefresh.Enabled = 
					 (displaySearch.NumberEnabledViews > 0 && 
					 searchSource == SEARCH_SOURCE.SEARCH_SOURCE_REMOTE);

				
				if (searchSource == SEARCH_SOURCE.SEARCH_SOURCE_REMOTE)
				{
					outlookTitlebarWorkMode.OutlookTitlebarArchieve.FolderBrowserDialogADM.UsingSearchSource = false;
					if (workMode == WORK_MODE.PLAYBACK) 	menuItemMsg.Text = strRemoteSearchDefaultMode;
					buttonCSMSearch.Enabled = true;

					SetEnableBookmark(true);

					// A remote source puts the calendar back on today when it shows another date.
					DateTime dtFix = calendar.Value;
					if (dtFix.Date != DateTime.Now.Date)
					{
						calendar.Value = DateTime.Now;
					}
				}
				else
				{
					outlookTitlebarWorkMode.OutlookTitlebarArchieve.FolderBrowserDialogADM.UsingSearchSource = true;
					if (workMode == WORK_MODE.PLAYBACK) 	menuItemMsg.Text = strRemoteSearchSourceMode;
					buttonCSMSearch.Enabled = false;

					// When the index search form is visible, its button handler runs before
					// bookmarks are disabled.
					if(frmIndexSearch.Visible)
						buttonCSMSearch_Click(this, EventArgs.Empty);

					SetEnableBookmark(false);
				}

				if (workMode == WORK_MODE.PLAYBACK)
				{
					// In playback mode the date-change handler is re-run with null event args and
					// the time search is reset to its defaults.
					calendar_OnDateChangedHandler(this, null);
					timeSearch.ResetDefaultState();

				}
			}
		}

		/// <summary>
		/// Returns false and shows a message while the backup indicator is visible; the message
		/// text depends on whether the current source is remote.
		/// </summary>
		private bool CheckBeforeChangeSearchSource()
		{
			if (backupIndicate.Visible )
			{
				
				OnManageSubWindowCreated(this, strSearchSourceConflictTitleMsg);
				if(SearchSource == SEARCH_SOURCE.SEARCH_SOURCE_REMOTE)
				{
					MessageBox.Show(this, strSearchSrcConflictViewBackupMsg, strSearchSourceConflictTitleMsg, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				}
				else
				{
					MessageBox.Show(this, strSearchSrcConflictCloseBackupMsg, strSearchSourceConflictTitleMsg, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);	
				}


				return false;
			}

			return true;
		}

		

		/// <summary>
		/// Switches to a backup folder when no server is connected: it checks the folder and
		/// conflicts, stops a running playback search, applies the time zone read from the clip and
		/// requests the backup source.
		/// </summary>
		private void SearchOffline()
		{
			string proposedFolderClip = outlookTitlebarWorkMode.OutlookTitlebarArchieve.FolderBrowserDialogADM.SelectedFolder;
			// Folder paths shorter than 4 characters are ignored without a message.
			if (proposedFolderClip.Length < 4)		return;

			if (!CheckBeforeChangeSearchSource() )		return;


			if (workMode == WORK_MODE.PLAYBACK && searchState != SEARCH_STATE.STOP) 
			{
				buttonSearchStop_Click(this , EventArgs.Empty);
			}
			GraphicControls.Win32.TIME_ZONE_INFORMATION toather;
			toather  = GraphicControls.Controls.Misc.TimeZoneLookupTable.GetTimeZoneStructFromBackupClip(proposedFolderClip);

			GraphicControls.Controls.Misc.TimeZoneExtended tz = GraphicControls.Controls.Misc.TimeZoneExtended.GetTimeZoneExtendedFromStruct(toather);
			ApplyTimeZoneForSearchControls (tz);

			RequestChangeSearchSource(proposedFolderClip, SEARCH_SOURCE.SEARCH_SOURCE_BACKUP);

			usingSearchOffline = true;
			// Email backup is turned off while offline search is in use.
			dumpForm.EnableEmailBackup = !usingSearchOffline;
		}



		/// <summary>
		/// Shared click handler; the sender button's name decides between returning to the default
		/// remote source and opening a backup folder.
		/// </summary>
		private	void FolderBrowserDialogADM_Click(object sender, EventArgs e)
		{
			bool ReturnDefault = ((System.Windows.Forms.Button)sender).Name == "buttonReturnSearchDefault";

			if (!CheckBeforeChangeSearchSource() )	return;

			if (!ReturnDefault)
			{
				m_nMaxChannelSupport = 64;

				// A default time zone is kept when the selected folder path is shorter than 4
				// characters.
				GraphicControls.Controls.Misc.TimeZoneExtended tzoffline = new GraphicControls.Controls.Misc.TimeZoneExtended();

				string selectedFolderClip = outlookTitlebarWorkMode.OutlookTitlebarArchieve.FolderBrowserDialogADM.SelectedFolder;
				if (selectedFolderClip.Length >= 4)
				{
		
		
					GraphicControls.Win32.TIME_ZONE_INFORMATION toather;
					toather  = GraphicControls.Controls.Misc.TimeZoneLookupTable.GetTimeZoneStructFromBackupClip(selectedFolderClip);
	
					tzoffline = GraphicControls.Controls.Misc.TimeZoneExtended.GetTimeZoneExtendedFromStruct(toather);
				}
				

				SearchModeSettings searchSetting = null;
				// Offline settings live under one fixed key: they are created with defaults on
				// first use, and later only their time zone is replaced.
				if(!serverSearchModeSettings.ContainsKey("127.0.0.1"))
				{
					searchSetting = new SearchModeSettings( DISPLAY_LAYOUT.SQUARE_4, Display.DefaultViews, displaySearch.GetDefaultScreens(),
						DateTime.Today, tzoffline, false, false, TimeSearch.PlaybackTrackerGlobalPositionDefault, TimeSearch.PlaybackTrackerIndividualAllPositionsDefault, 0 ,false, 6 , 0);
					serverSearchModeSettings.Add("127.0.0.1", searchSetting);
				}
				else
				{
					searchSetting = (SearchModeSettings)serverSearchModeSettings["127.0.0.1"];
					searchSetting.timeZone = tzoffline;
				}
				RestoreDigitalZoomInfo("127.0.0.1", WORK_MODE.LIVE);
				RestoreDigitalZoomInfo("127.0.0.1", WORK_MODE.PLAYBACK);
				EnableActiveServer("127.0.0.1", this.WorkMode == WORK_MODE.PLAYBACK);	
			}
			

			// With no server connected, returning to default restores the startup time zone,
			// switches to remote and exits; otherwise SearchOffline runs and execution continues
			// below, which requests the backup source again.
			if (outlookTitlebarWorkMode.ConnectionManagement.ConnectedServerCount == 0)
			{
				if (ReturnDefault)
				{
					if (SearchSource != SEARCH_SOURCE.SEARCH_SOURCE_REMOTE)
					{
						User32.SetTimeZoneInformation_Privilege(ref remoteTimeZoneWhenStartUp);				
						RequestChangeSearchSource(SEARCH_SOURCE.SEARCH_SOURCE_REMOTE);
					}


					return;
				}


				SearchOffline();
			}


			// Unchecking individual search makes the time search use its global tracker.
			checkBoxIndividualSearch.Checked = false;

			timeSearch.GlobalTracker = !checkBoxIndividualSearch.Checked;



			if (ReturnDefault)
			{
				if (SearchSource != SEARCH_SOURCE.SEARCH_SOURCE_REMOTE)
				{
					// Restores the time zone saved at startup and, when settings exist, applies
					// the active server's time zone to the search controls before switching to
					// remote.
					User32.SetTimeZoneInformation_Privilege(ref remoteTimeZoneWhenStartUp);	

					SearchModeSettings searchSetting = (SearchModeSettings)serverSearchModeSettings[ActiveServer];
					if(searchSetting!=null)
						ApplyTimeZoneForSearchControls(searchSetting.timeZone);


					RequestChangeSearchSource(SEARCH_SOURCE.SEARCH_SOURCE_REMOTE);
				}


				return;
			}


			
			string proposedFolderClip = outlookTitlebarWorkMode.OutlookTitlebarArchieve.FolderBrowserDialogADM.SelectedFolder;
			if (proposedFolderClip.Length < 4)		return;
				
			
			// User input is disabled in playback mode before the source switch is requested.
			if(workMode == WORK_MODE.PLAYBACK)
				this.DisableUserInput();

			
			RequestChangeSearchSource(proposedFolderClip, SEARCH_SOURCE.SEARCH_SOURCE_BACKUP);

			dumpForm.EnableEmailBackup = false;
			usingSearchOffline = true;
			dumpForm.EnableEmailBackup = !usingSearchOffline;
		}		

		private void checkBoxSearchSourceBackup_CheckedChanged(object sender, EventArgs e)
		{

		}



		/// <summary>
		/// The remote source needs no folder, so an empty path is passed.
		/// </summary>
		private void RequestChangeSearchSource(SEARCH_SOURCE _searchSource)
		{
			RequestChangeSearchSource(string.Empty, _searchSource);
		}
		
	
		/// <summary>
		/// Stops any running search, turns off panorama, clears the channel masks and then sends
		/// the new source, with the folder path for a backup source.
		/// </summary>
		private void RequestChangeSearchSource(string selectedFolderPath, SEARCH_SOURCE _searchSource)
		{
			if (SEARCH_SOURCE.SEARCH_SOURCE_BACKUP == _searchSource)
			{
				// These flags are set even when the directory check below fails and nothing is
				// sent.
				isLoadingSearchOffline = true;
				isRequestAutoPlayOffline = true;
			}


			if (searchState != SEARCH_STATE.STOP)	
			{
				buttonSearchStop_Click(this , EventArgs.Empty);
				SetSearchState(SEARCH_STATE.STOP);
			}

			if (buttonPanorama.Active)
			{
				buttonPanorama.Active = false;

				buttonLayoutSearch.UsedPanorama = false;
				buttonDisplayLayoutSearch.UsedPanorama = false;
			}



			timeSearch.SelectedChannelsMask = 0ul;
			ChannelMaskForPlayback = 0ul;

			CPPWrapper.CSSearchSource searchSource = new CPPWrapper.CSSearchSource();
			searchSource.Init();
			searchSource.dataSource = (int)_searchSource;

			if (SEARCH_SOURCE.SEARCH_SOURCE_BACKUP == _searchSource)
			{
				// A missing directory returns without sending, after the search has already been
				// stopped and the masks cleared.
				if (!Directory.Exists(selectedFolderPath))	return;
				StringUtils.CopyStringToSbyteArray(selectedFolderPath, searchSource.directory);
			}

			CPPWrapper.I3Wrapper.ParameterFromCSharp(CS_MSG.CS_Change_Search_Source, searchSource, 0);
				
			return;
		}

        
	}
}
