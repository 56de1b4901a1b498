/*
 * Translates connection-tree events into messages for the native engine, and loads saved engine
 * data back into the tree. connectionManagement_ConnectionChanged switches on the event's action.
 * It copies the event's servers, groups, channels or login data into CS* structs whose strings are
 * sbyte buffers, then sends them through I3Wrapper.ParameterFromCSharp. A connect request also
 * sets a video mode, restarts the multi-connection timer and waits on a modal progress form before
 * reading bConnected. A disconnect drops queued CALVIZA and K-Search history requests aimed at
 * that server. FullTreeLoaded replays those queued requests once the tree reports it is complete.
 */
using System;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using System.Net.NetworkInformation;
using GraphicControls;
using GraphicControls.Controls;
using GraphicControls.Controls.PELBETRO_Specific;
using GraphicControls.Controls.PELBETRO_Specific.Globalization_Interface;
using GraphicControls.Controls.PELBETRO_Specific.Main_Form;
using GraphicControls.Controls.PELBETRO_Specific.Connection_Management;
using GraphicControls.Controls.PELBETRO_Specific.OutlookTitlebar;
using GraphicControls.Controls.PELBETRO_Specific.Hardware_Setup;
using GraphicControls.Controls.PELBETRO_Specific.Video_Display;
using GraphicControls.Controls.PELBETRO_Specific.Dump_Form;
using GraphicControls.Controls.PELBETRO_Specific.PTZ;
using CSEnvironment;
using CPPWrapper;
using System.IO.Ports;

namespace ClientInterface
{
	public partial class MainForm : GraphicControls.Controls.PELBETRO_Specific.Main_Form.MainForm, GlobalizationInterface
	{
        #region Connection
        /// <summary>
        /// Every branch reads only the array that matches its action (e.Server, e.Group or
        /// e.Channel). Actions not listed in the switch are ignored.
        /// </summary>
        void connectionManagement_ConnectionChanged(object Sender, GraphicControls.Controls.PELBETRO_Specific.Connection_Management.ConnectionChangedEventArgs e)
		{
			switch(e.Action)
			{
				#region Connection Events
				// These four server actions share one packing loop and differ only in the engine
				// message chosen after it.
				case CONNECTION_ACTION.CONNECT:
				case CONNECTION_ACTION.RECONNECT:
                case CONNECTION_ACTION.UPDATE_SERVER:

                case CONNECTION_ACTION.SORT_SERVER:
					CSServerStruct serverStruct = new CSServerStruct();
					// Init(count) sizes the entry array first. Init(i, n) then sizes entry i's
					// path buffer to one more than the path's character count, so a 10-character
					// path gets 11 elements.
					serverStruct.Init(e.Server.Length);
					for(int i=0;i<e.Server.Length;i++)
					{
						serverStruct.Init(i, e.Server[i].Path.Length+1);
						StringUtils.CopyStringToSbyteArray(e.Server[i].Path, serverStruct.lgnStruct[i].path);
						serverStruct.lgnStruct[i].port = e.Server[i].Port;
						StringUtils.CopyStringToSbyteArray(e.Server[i].ID, serverStruct.lgnStruct[i].serverID);
						StringUtils.CopyStringToSbyteArray(e.Server[i].ServerName, serverStruct.lgnStruct[i].RemoteServerName);
						StringUtils.CopyStringToSbyteArray(e.Server[i].Name, serverStruct.lgnStruct[i].server_name);
						StringUtils.CopyStringToSbyteArray(e.Server[i].PACID, serverStruct.lgnStruct[i].pacID);
						StringUtils.CopyStringToSbyteArray(e.Server[i].UserName, serverStruct.lgnStruct[i].user_name);
						StringUtils.CopyStringToSbyteArray(e.Server[i].Password, serverStruct.lgnStruct[i].password);
                        serverStruct.lgnStruct[i].originPos = e.Server[i].OriginPosition;
					}

					// Only the four server actions reach this chain, so exactly one message is
					// sent. All of them pass 0 as the third argument.
					if(e.Action == CONNECTION_ACTION.CONNECT)
						I3Wrapper.ParameterFromCSharp(CS_MSG.CSM_NET_ADD_TO_FAVORITE, serverStruct, 0);
                    else if (e.Action == CONNECTION_ACTION.UPDATE_SERVER)
                        I3Wrapper.ParameterFromCSharp(CS_MSG.CSM_PROP_UPDATE_SERV_CONF_INFO, serverStruct, 0);
					else if(e.Action == CONNECTION_ACTION.RECONNECT)
						I3Wrapper.ParameterFromCSharp(CS_MSG.CSM_NET_ADD_TO_MEMORY, serverStruct, 0);
					else if(e.Action == CONNECTION_ACTION.SORT_SERVER)
						I3Wrapper.ParameterFromCSharp(CS_MSG.CSM_NET_SORT_SERVER, serverStruct, 0);
					break;
				#endregion
		
				#region Group Events
				// Both the original and the VERSION2 group actions use the same CSGroupStruct
				// packing. Only the engine message differs.
				case CONNECTION_ACTION.CONNECT_GROUP:
				case CONNECTION_ACTION.ADD_GROUP:
				case CONNECTION_ACTION.UPDATE_GROUP:
				case CONNECTION_ACTION.SORT_GROUP:
                case CONNECTION_ACTION.UPDATE_SUB_FOLDERS:

				case CONNECTION_ACTION.CONNECT_GROUP_VERSION2:
				case CONNECTION_ACTION.ADD_GROUP_VERSION2:
				case CONNECTION_ACTION.UPDATE_GROUP_VERSION2:
				case CONNECTION_ACTION.SORT_GROUP_VERSION2:
				case CONNECTION_ACTION.LOAD_GROUP_ITEM:

				case CONNECTION_ACTION.UPDATE_SUB_FOLDERS_VERSION2:
				case CONNECTION_ACTION.UNLOAD_GROUP_ITEM:
					CSGroupStruct groupStruct = new CSGroupStruct();
					groupStruct.Init(e.Group.Length);
					for(int i=0;i<e.Group.Length;i++)
					{
						// As with servers, the per-entry buffer is sized from the path length plus
						// one before any strings are copied in.
						groupStruct.Init(i, e.Group[i].Path.Length+1);
                        StringUtils.CopyStringToSbyteArray(e.Group[i].Name, groupStruct.grpStruct[i].group_name);
                        StringUtils.CopyStringToSbyteArray(e.Group[i].Path, groupStruct.grpStruct[i].path);
                        groupStruct.grpStruct[i].originPos = e.Group[i].OriginPosition;
                        groupStruct.grpStruct[i].sortedView = e.Group[i].SortedView;
					}

					// SORT_GROUP and SORT_GROUP_VERSION2 pass e.SortCriteria as the third
					// argument; every other group message passes 0. The final else catches the one
					// remaining case, UNLOAD_GROUP_ITEM.
					if(e.Action == CONNECTION_ACTION.CONNECT_GROUP)
						I3Wrapper.ParameterFromCSharp(CS_MSG.CSM_NET_CONNECT_GROUP, groupStruct, 0);
					else if(e.Action == CONNECTION_ACTION.ADD_GROUP)
						I3Wrapper.ParameterFromCSharp(CS_MSG.CSM_NET_ADD_GROUP, groupStruct, 0);
					else if(e.Action == CONNECTION_ACTION.UPDATE_GROUP)
                        I3Wrapper.ParameterFromCSharp(CS_MSG.CSM_NET_UPDATE_GROUP, groupStruct, 0);
					else if(e.Action == CONNECTION_ACTION.SORT_GROUP) 
						I3Wrapper.ParameterFromCSharp(CS_MSG.CSM_NET_SORT_GROUP, groupStruct, e.SortCriteria);
                    else if(e.Action == CONNECTION_ACTION.UPDATE_SUB_FOLDERS)
                        I3Wrapper.ParameterFromCSharp(CS_MSG.CSM_NET_UPDATE_SUB_FOLDERS, groupStruct, 0);

					else if(e.Action == CONNECTION_ACTION.CONNECT_GROUP_VERSION2)
						I3Wrapper.ParameterFromCSharp(CS_MSG.CSM_NET_CONNECT_GROUP_2, groupStruct, 0);
					else if(e.Action == CONNECTION_ACTION.ADD_GROUP_VERSION2)
						I3Wrapper.ParameterFromCSharp(CS_MSG.CSM_NET_ADD_GROUP_2, groupStruct, 0);
					else if(e.Action == CONNECTION_ACTION.UPDATE_GROUP_VERSION2)
                        I3Wrapper.ParameterFromCSharp(CS_MSG.CSM_NET_UPDATE_GROUP_2, groupStruct, 0);
					else if(e.Action == CONNECTION_ACTION.SORT_GROUP_VERSION2) 
						I3Wrapper.ParameterFromCSharp(CS_MSG.CSM_NET_SORT_GROUP_2, groupStruct, e.SortCriteria);
                    else if(e.Action == CONNECTION_ACTION.LOAD_GROUP_ITEM)
                        I3Wrapper.ParameterFromCSharp(CS_MSG.CSM_NET_LOAD_GRP_ITEM, groupStruct, 0);
                    else if(e.Action == CONNECTION_ACTION.UPDATE_SUB_FOLDERS_VERSION2)
                        I3Wrapper.ParameterFromCSharp(CS_MSG.CSM_NET_UPDATE_SUB_FOLDERS_2, groupStruct, 0);
                    else
                        I3Wrapper.ParameterFromCSharp(CS_MSG.CSM_NET_UNLOAD_GRP_ITEM, groupStruct, 0);
					break;
				#endregion

				#region Channel Events
				// Favorite-channel actions. Each entry carries the channel's identity, the server
				// it belongs to, its resolution and its tree position.
				case CONNECTION_ACTION.CONNECT_CHANNEL:
				case CONNECTION_ACTION.ADD_CHANNEL:
				case CONNECTION_ACTION.UPDATE_CHANNEL:
				case CONNECTION_ACTION.SORT_CHANNEL:
					CSFvrChannelStruct fvrStruct = new CSFvrChannelStruct();
					fvrStruct.Init(e.Channel.Length);
					for(int i=0;i<e.Channel.Length;i++)
					{
						fvrStruct.Init(i, e.Channel[i].Path.Length+1);
						StringUtils.CopyStringToSbyteArray(e.Channel[i].Name, fvrStruct.fvrStruct[i].channelname);
						StringUtils.CopyStringToSbyteArray(e.Channel[i].Server, fvrStruct.fvrStruct[i].serverip);
						StringUtils.CopyStringToSbyteArray(e.Channel[i].NameOfServer, fvrStruct.fvrStruct[i].nameofserver);
						StringUtils.CopyStringToSbyteArray(e.Channel[i].ServerID, fvrStruct.fvrStruct[i].serverid);
						StringUtils.CopyStringToSbyteArray(e.Channel[i].ServerName, fvrStruct.fvrStruct[i].servername);
						fvrStruct.fvrStruct[i].channelid = e.Channel[i].Id;
						// The Size is split into separate height and width fields. A 704x576
						// resolution is stored as width 704, height 576.
						Size channelResolution = new Size(0,0);
						channelResolution = e.Channel[i].Resolution;
						fvrStruct.fvrStruct[i].height = channelResolution.Height;
						fvrStruct.fvrStruct[i].width = channelResolution.Width;
						fvrStruct.fvrStruct[i].originPos = e.Channel[i].OriginPosition;
                        StringUtils.CopyStringToSbyteArray(e.Channel[i].Path, fvrStruct.fvrStruct[i].path);
					}

					// The final else covers SORT_CHANNEL. Unlike the group sort, it passes 0
					// rather than e.SortCriteria.
					if(e.Action == CONNECTION_ACTION.CONNECT_CHANNEL)
						I3Wrapper.ParameterFromCSharp(CS_MSG.CSM_NET_CONNECT_CHANNEL, fvrStruct, 0);
					else if(e.Action == CONNECTION_ACTION.ADD_CHANNEL)
						I3Wrapper.ParameterFromCSharp(CS_MSG.CSM_NET_ADD_CHANNEL, fvrStruct, 0);
					else if(e.Action == CONNECTION_ACTION.UPDATE_CHANNEL)
						I3Wrapper.ParameterFromCSharp(CS_MSG.CSM_NET_UPDATE_CHANNEL, fvrStruct, 0);
					else
						I3Wrapper.ParameterFromCSharp(CS_MSG.CSM_NET_SORT_CHANNEL, fvrStruct, 0);
					break;
				#endregion

				#region Add Multiple Connection
				// When the multi-connection timer fires, the same sender and arguments are handed
				// to ConnectMultiServerRequest.
				case CONNECTION_ACTION.ADD_MULTIPLE_CONNECTION_TIMEOUT_TIMER:
                    ConnectMultiServerRequest(Sender, e);
					break;
				#endregion


                #region Connect Request
				// A connect request uses only the first server in e.Server; any further entries
				// are not read.
				case CONNECTION_ACTION.CONNECT_REQUEST:
					CSLoginStruct csLoginStruct = new CSLoginStruct();
					csLoginStruct.Init();
					csLoginStruct.port = e.Server[0].Port;
					StringUtils.CopyStringToSbyteArray(e.Server[0].ID, csLoginStruct.serverID);
					string serverIp = e.Server[0].ServerIp;
					StringUtils.CopyStringToSbyteArray(serverIp, csLoginStruct.server);
					StringUtils.CopyStringToSbyteArray(e.Server[0].UserName, csLoginStruct.username);
					StringUtils.CopyStringToSbyteArray(e.Server[0].Password, csLoginStruct.password);

                    hardwareSetup.NotifyActiveServerChanged();

    	            // The mode stays NONRTN when no server is connected yet. If at least one is
    	            // already connected, it follows videoStandard: NTSC gives NTSC, any other
    	            // value gives PAL.
    	            csLoginStruct.nVideoMode = (int) VIDEO_MODE.NONRTN;
                    
                    if (outlookTitlebarWorkMode.ConnectionManagement.ConnectedServerCount > 0)
                    {
                        if (videoStandard == ANALOG_VIDEO_INPUT_STANDARD.NTSC)
                            csLoginStruct.nVideoMode = (int)VIDEO_MODE.NTSC;
                        else
                            csLoginStruct.nVideoMode = (int)VIDEO_MODE.PAL;
                    }

                    // When more than one server IP is known, this login is kept in
                    // csCurrentConnection. The timer is stopped and started so its countdown
                    // begins again from zero. A progress form still on screen is closed before a
                    // new one is created below.
                    if (arrAllServerIP.Count > 1)
                    {
                        csCurrentConnection = new CSLoginStruct();
                        csCurrentConnection.Init();
                        csCurrentConnection = csLoginStruct;

                        multiConnectionTimeoutTimer.Stop();
                        multiConnectionTimeoutTimer.Start();

                        if (connectingProgressForm.IsShow)
                            connectingProgressForm.CloseProgressWindow();
                    }

                    // The request goes to the engine before the progress form opens. ShowDialog
                    // then blocks this handler until the form closes, so everything after it runs
                    // once the attempt has ended.
                    I3Wrapper.ParameterFromCSharp(CS_MSG.CSM_NET_CONNECT_REQUEST, csLoginStruct, 0);

                    // Drag-and-drop connects do not ask for channel positions to be shown.
                    // curConnectingServerIP records which server this attempt is for.
                    this.isNeedDisplayChannelsPosition = !e.bDragDropAction;
                    this.curConnectingServerIP = serverIp;
        			this.connectingProgressForm = new GraphicControls.Controls.Misc.ConnectingProgressForm();
                    this.connectingProgressForm.CurrentUICulture = this.displayLive.CurrentUICulture;
					this.connectingProgressForm.InitConnectingStatus(e.Server[0].Name, e.Server[0].UserName, e.bIsMultiConnect);
					this.connectingProgressForm.ShowDialog();

					// bConnected is reset to false once read, so the next request starts from
					// false. The server's tree node then gets its connected bitmap.
					if(this.bConnected == true)
					{
						this.bConnected = false;
						this.outlookTitlebarWorkMode.ConnectionManagement.SetConnectedServerBitmap(serverIp);
												
						// Restore focus on the active server
						if(String.Compare(this.ActiveServer, serverIp) == 0)
							this.outlookTitlebarWorkMode.ConnectionManagement.ActiveServer = serverIp;
						
					}
									
					// The connection button is refreshed only in the MAIN work mode. User input is
					// re-enabled whether or not the connect succeeded.
					if(workMode == WORK_MODE.MAIN)
						this.outlookTitlebarWorkMode.ConnectionManagement.SetConnectionButtonForCurrentSelectedNode();
					
					// Enable the user input
					EnableUserInput();
					break;
				#endregion

				#region Disconnect Request
				// The disconnect login struct is packed the same way as for a connect, again from
				// e.Server[0] only.
				case CONNECTION_ACTION.DISCONNECT_REQUEST:
					CSLoginStruct serverLoginStruct = new CSLoginStruct();
					serverLoginStruct.Init();
					serverLoginStruct.port = e.Server[0].Port;
					StringUtils.CopyStringToSbyteArray(e.Server[0].ID, serverLoginStruct.serverID);
					string disconnectServerIp = e.Server[0].ServerIp;
					StringUtils.CopyStringToSbyteArray(disconnectServerIp, serverLoginStruct.server);
					StringUtils.CopyStringToSbyteArray(e.Server[0].UserName, serverLoginStruct.username);
					StringUtils.CopyStringToSbyteArray(e.Server[0].Password, serverLoginStruct.password);

					// Hardware setup is told of a change only when the server being dropped is the
					// active one.
					if (this.activeServer.CompareTo(disconnectServerIp) == 0)
						this.hardwareSetup.NotifyActiveServerChanged();

					// Discard all the CALVIZA Search command in-queue
					if (this.csCALVIZA_HistoryInQueue != null)
					{
						// A queued CALVIZA search stores a server ID, so the ID is first turned into
						// an IP through the connection tree before comparing.
						string calvizaServerID = StringUtils.CopySbyteArrayToString(csCALVIZA_HistoryInQueue.chServerID);
						string calvizaServerIp = this.outlookTitlebarWorkMode.ConnectionManagement.GetIPAddressFromID(calvizaServerID);

						// A match discards the queued CALVIZA search, so it is not replayed later
						// against a server that is gone.
						if (calvizaServerIp.CompareTo(e.Server[0].ServerIp) == 0)
							DiscardCALVIZASearchCommand();
					}

					// Discard all the K-Search command in-queue
					if (this.csKSearch_HistoryInQueue != null)
					{
						// The K-Search queue stores a server address rather than an ID. It is
						// passed through Util.GetIPAddressFromDNS, and the result is compared with
						// the disconnected server's IP.
						string kSearchServerIp = StringUtils.CopySbyteArrayToString(this.csKSearch_HistoryInQueue.chServerIP);
						string kSearchServerDns = GraphicControls.Controls.PELBETRO_Specific.Connection_Management.Util.GetIPAddressFromDNS(kSearchServerIp);

						if(kSearchServerDns.CompareTo(e.Server[0].ServerIp) == 0)
							DiscardKSearchCommand();
					}
	
					// The disconnect message is sent only after both queues have been checked.
					I3Wrapper.ParameterFromCSharp(CS_MSG.CSM_NET_DISCONNECT_REQUEST, serverLoginStruct, 0);
					break;
				#endregion

				#region Force Disconnect Request
				// A forced disconnect packs the same login data. It skips the active-server notice
				// and the queue clean-up, and replies with a global-error disconnect-done message.
				case CONNECTION_ACTION.FORCE_DISCONNECT_REQUEST:
					CSLoginStruct forceDisconnectStruct = new CSLoginStruct();
					forceDisconnectStruct.Init();
					forceDisconnectStruct.port = e.Server[0].Port;
					StringUtils.CopyStringToSbyteArray(e.Server[0].ID, forceDisconnectStruct.serverID);
					string globalErrorDisIpAddress = e.Server[0].ServerIp;
					StringUtils.CopyStringToSbyteArray(globalErrorDisIpAddress, forceDisconnectStruct.server);
					StringUtils.CopyStringToSbyteArray(e.Server[0].UserName, forceDisconnectStruct.username);
					StringUtils.CopyStringToSbyteArray(e.Server[0].Password, forceDisconnectStruct.password);
					I3Wrapper.ParameterFromCSharp(CS_MSG.CSM_GLOBAL_ERROR_DIS_RQ_DISCONNECT_DONE, forceDisconnectStruct, 0);
					break;
				#endregion

				#region Clear Server Credentials
				// Stopping the timer and clearing csCurrentConnection drops the stored
				// multi-connection login, so no further timer-driven retry uses it.
				case CONNECTION_ACTION.CLEAR_SERVER_CREDENTIALS:
					multiConnectionTimeoutTimer.Stop();
					this.csCurrentConnection = null;
					break;
				#endregion

				#region Set Selected Node in Server Tree
				case CONNECTION_ACTION.SET_SELECTED_NODE_IN_TREE:
					// The result is written back into the event's server entry, so the code that
					// raised the event can read it after this handler returns.
					e.Server[0].ResponseResult = CheckRunningSessions(e.Server[0].ServerIp);
					break;
				#endregion

				#region Stop Running Sessions
				case CONNECTION_ACTION.STOP_RUNNING_SESSIONS:
					// Running dump sessions for the named server are stopped through dumpForm.
					this.dumpForm.StopRunningSession(e.Server[0].ServerIp);
					break;
				#endregion

                #region NETWORK_SERVER_NAME_CHANGED

                case CONNECTION_ACTION.NETWORK_SERVER_NAME_CHANGED:
                    // The live display renames the server on screen and is then invalidated, so
                    // the new name is painted.
                    this.displayLive.UpdateNameOfServerOnScreen(e.Server[0].ServerIp, e.newName);
                    this.displayLive.Invalidate();
                    break;
                #endregion

                #region Set Skip Focus
                case CONNECTION_ACTION.SET_SKIP_FOCUS:
                    // While the tree reports it is modifying, the live display is told to skip
                    // taking focus.
                    this.displayLive.isSkipFocus = e.bModifying;
                    break;
                #endregion
            }
		}


		#endregion

		#region Searching
		/// <summary>
		/// Forwards to Search.RequestForceSyncFullTree.
		/// </summary>
		private void SetForceFullTreeSync()
		{
			Search.RequestForceSyncFullTree();
		}
        #endregion

        /// <summary>
        /// Can be called from any thread. Off the UI thread, it marshals a SET_FULL_TREE_LOADED
        /// action through Invoke, which waits for the UI thread. If SetMainFormDelegate is null
        /// there, nothing happens.
        /// </summary>
        public void FullTreeLoadedMT()
        {
            if (this.InvokeRequired)
            {
                if (this.SetMainFormDelegate != null)
                    this.Invoke(this.SetMainFormDelegate, new object[] { this, new ThreadMainFormEventArgs(MAIN_FORM_ACTION.SET_FULL_TREE_LOADED) });
            }
            else
                this.SetMainForm(this, new ThreadMainFormEventArgs(MAIN_FORM_ACTION.SET_FULL_TREE_LOADED));
        }

        /// <summary>
        /// Puts the sites the engine kept from earlier runs into the connection tree.
        /// </summary>
        private void LoadSavedSites(CSServerStruct _servers)
        {
            // A null struct loads nothing. Otherwise each entry's sbyte buffers are turned back
            // into strings and handed to the tree's LoadSite.
            if (_servers == null)
                return;
            foreach (CSServer server in _servers.lgnStruct)
                this.outlookTitlebarWorkMode.ConnectionManagement.LoadSite(
                    StringUtils.CopySbyteArrayToString(server.path),
                    StringUtils.CopySbyteArrayToString(server.serverID),
                    StringUtils.CopySbyteArrayToString(server.RemoteServerName),
                    StringUtils.CopySbyteArrayToString(server.server_name),
                    server.port,
                    StringUtils.CopySbyteArrayToString(server.user_name),
                    StringUtils.CopySbyteArrayToString(server.password));
        }

        /// <summary>
        /// Puts the groups (a CSGroupStruct) or favorite channels (a CSFvrChannelStruct) the engine
        /// kept from earlier runs into the connection tree; false for anything else.
        /// </summary>
        private bool LoadSavedGroups(object _list)
        {
            // The argument's runtime type decides what is loaded. A group struct gives group
            // nodes, a channel struct gives favorite channels, and any other object is left
            // untouched.
            ConnectionManagement tree = this.outlookTitlebarWorkMode.ConnectionManagement;
            if (_list is CSGroupStruct)
            {
                foreach (CSGroup group in ((CSGroupStruct)_list).grpStruct)
                    tree.LoadGroup(StringUtils.CopySbyteArrayToString(group.path), StringUtils.CopySbyteArrayToString(group.group_name));
                return true;
            }
            if (_list is CSFvrChannelStruct)
            {
                // Each channel's separate width and height fields are rebuilt into one Size for
                // the tree.
                foreach (CSFvrChannel channel in ((CSFvrChannelStruct)_list).fvrStruct)
                    tree.LoadFavoriteChannel(StringUtils.CopySbyteArrayToString(channel.path), channel.channelid,
                        StringUtils.CopySbyteArrayToString(channel.channelname), StringUtils.CopySbyteArrayToString(channel.serverip),
                        StringUtils.CopySbyteArrayToString(channel.nameofserver), StringUtils.CopySbyteArrayToString(channel.serverid),
                        StringUtils.CopySbyteArrayToString(channel.servername), new Size(channel.width, channel.height));
                return true;
            }
            return false;
        }

        private void FullTreeLoaded()
        {
            // The flag is set before the queued searches are replayed, so the search setters see
            // the tree as loaded.
            this.bFullTreeLoaded = true;

            if (this.csCALVIZA_HistoryInQueue != null)
                SetCALVIZASearchHistory(this.csCALVIZA_HistoryInQueue);

            if (this.csKSearch_HistoryInQueue != null)
                SetKSearchSearchHistory(this.csKSearch_HistoryInQueue);
        }

        #region IntelliZone Event Handlers
        private void intelliZoneSetup_OnStartPTZHandler(object Sender, PTZOperationChangedEventArgs e)
        {
            // Start-PTZ requests from the IntelliZone setup act only while IntelliZone is the
            // expected work mode. The message is flagged as IntelliZone and targets the event's
            // channel.
            if (workModeExpected == WORK_MODE.INTELLIZONE)
            {
                CSPTZ_CommonMsg csPTZCommonMsg = new CSPTZ_CommonMsg();
                csPTZCommonMsg.Init();
                csPTZCommonMsg.bIntelliZoneMode = true;
                csPTZCommonMsg.channel_id = e.channelID;
                RequestStartPTZ(csPTZCommonMsg);
            }
        } 
        #endregion
	}
}
