/*
 * Takes remote requests to show recorded video (CALVIZA and KSearch) or, for CALVIZA, a recorder's
 * cameras live, and walks each one through a chain of guards on the main form's state. Each guard
 * either drops the request, parks it in csCALVIZA_HistoryInQueue or csKSearch_HistoryInQueue, or
 * starts a UI step (closing the dump form, stopping a search, changing work mode, date or active
 * server) and returns, so that a later call with the parked request can resume past that step.
 * Once every guard passes, the camera is enabled, the tracker is placed and a 2-second SetPosition
 * timer runs. Its tick switches the camera's view to full screen, sends the set-position message
 * and calls Finish*, which clears the flags and starts a WaitForReady timer. For CALVIZA that tick
 * starts the search; for KSearch it enables snapshot printing. A 10-second DiscardQueue timer
 * drops a request still waiting on a stop or a dump-form close, and the EMS helpers reset the same
 * kind of flag set.
 */
using System;
using System.Collections;

using System.Resources;
using System.Security;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Schema;

using CPPWrapper;
using CSEnvironment;
using GraphicControls;
using GraphicControls.Controls.PELBETRO_Specific;
using GraphicControls.Controls.PELBETRO_Specific.Globalization_Interface;
using GraphicControls.Controls.PELBETRO_Specific.Connection_Management;
using GraphicControls.Controls.PELBETRO_Specific.Main_Form;
using GraphicControls.Controls.Misc;

namespace ClientInterface
{
  public partial class MainForm:
    GraphicControls.Controls.PELBETRO_Specific.Main_Form.MainForm,
    GraphicControls.Controls.PELBETRO_Specific.Globalization_Interface.GlobalizationInterface
  {
    // -------------------------------------------------------------------------------
    // CALVIZA Search
    // -------------------------------------------------------------------------------
    private void SetCALVIZASearchHistory(CSNAVCO_History _csCALVIZA_History)
    {
      // SetCALVIZASearchHistory is re-entered for one request: each early return leaves the request
      // in csCALVIZA_HistoryInQueue with a bCALVIZA_Need* flag set, and the next call resumes past the
      // step already done. The bCALVIZA_Need* flags are set by InitCALVIZASearchParameter and cleared
      // once their step passes.
      if(_csCALVIZA_History == null) return;

      // chServerID is copied from its byte array into a string and taken as a server ID, which
      // connection management turns into an IP address; an empty IP means the ID was not matched.
      string serverName = StringUtils.CopySbyteArrayToString(_csCALVIZA_History.chServerID);
      string serverIP = outlookTitlebarWorkMode.ConnectionManagement.GetIPAddressFromID(serverName);

      // Move preceedings to front
      ExtApplication _extApp = new ExtApplication(null, null, this.Text);
      _extApp.BringWindowToTop();
      _extApp = null;


      // An unmatched ID before the full tree is loaded may simply not be known yet, so the request
      // is parked instead of dropped; once the tree is loaded, the next check drops it.
      if(!bFullTreeLoaded && serverIP == string.Empty)
      {
        csCALVIZA_HistoryInQueue = _csCALVIZA_History;
        return;
      }

      if(serverIP == string.Empty)
      {
        DiscardCALVIZASearchCommand();
        return;
      }

      // This guard and the four after it drop the request while the offline setup form, the
      // connecting progress form, an empty work mode, an active bookmark, a print dialog or a
      // snapshot backup confirmation is on screen.
      if(setupOfflineForm != null && setupOfflineForm.Visible)
      {
        DiscardCALVIZASearchCommand();
        return;
      }

      if(connectingProgressForm != null && connectingProgressForm.IsShow)
      {
        DiscardCALVIZASearchCommand();
        return;
      }

      if((WorkMode == WORK_MODE.WM_EMPTY) ||
        (bookMark.Active == true))
      {
        DiscardCALVIZASearchCommand();
        return;
      }

      if(dumpForm.IsPrintDialogBoxActive)
      {
        DiscardCALVIZASearchCommand();
        return;
      }

      if(dumpForm.WaitForSnapshotBackupConfirmMessage)
      {
        DiscardCALVIZASearchCommand();
        return;
      }

      // A visible PAC download window is closed, and the request goes on, unless a download is
      // running; in that case the request is dropped.
      if((PACDownloadDatabase != null) && (PACDownloadDatabase.Visible == true))
      {
        if(PACDownloadDatabase.PACDownloading)
        {
          this.DiscardCALVIZASearchCommand();
          return;
        }
        else
        {
          PACDownloadDatabase.ClosePACDownloadDB();
        }
      }

      // A visible smart search window is left through its button's click handler when it is idle;
      // while it is searching the request is dropped instead.
      if ( (frmSmartSearch !=null) && (frmSmartSearch.Visible == true) )
      {
        if (smartSearch.IsSearching == true)
        {
          DiscardCALVIZASearchCommand();
          return;
        }
        else
        {
          this.buttonSmartSearch_Click(this.buttonSmartSearch, EventArgs.Empty);
        }
      }

      if(dumpForm != null && dumpForm.Visible == true)
      {
        // When CloseDumpFormEX returns true, the request is parked with bCALVIZA_NeedCloseDumpForm
        // (and bCALVIZA_NeedCloseSnapshot if snapshot backup is on), and the discard timer gives
        // the close 10 seconds to finish and the request to come back. When it returns false the
        // request is dropped.
        if(dumpForm.CloseDumpFormEX())
        {
          bCALVIZA_NeedCloseDumpForm = true;

          if(dumpForm.SnapshotBackupEnabled)
            bCALVIZA_NeedCloseSnapshot = true;

          csCALVIZA_HistoryInQueue = _csCALVIZA_History;
          EnableTimerDiscardCALVIZAInQueue(true);
          return;
        }
        else
        {
          DiscardCALVIZASearchCommand();
          return;
        }
      }

      // On the resumed pass the dump form is no longer visible, so the flags from the close and
      // its discard timer are cleared here.
      if(bCALVIZA_NeedCloseDumpForm)
      {
        this.EnableTimerDiscardCALVIZAInQueue(false);
        bCALVIZA_NeedCloseSnapshot = false;
        bCALVIZA_NeedCloseDumpForm = false;
      }

      if(aboutForm != null && aboutForm.Visible == true)
        aboutForm.Hide();

      // Full screen in search or live mode is left through the same handlers as the layout
      // buttons, and setup mode's sub-windows for the active server are destroyed; in any other
      // mode nothing is changed.
      switch(workMode)
      {
        case WORK_MODE.WM_SEARCH:
          if(fullScreen)
            buttonDisplayLayoutSearchSwitchFromFS_Click(this, EventArgs.Empty);
          break;

        case WORK_MODE.WM_LIVE:
          if(fullScreen)
            buttonDisplayLayoutLiveSwitchFromFS_Click(this, EventArgs.Empty);
          break;

        case WORK_MODE.WM_SETUP:
          if(activeServer != string.Empty)
            DestroyAllSubWindow(activeServer);
          break;
      }

      // requirement for AMD01.16.03.01.XML
      if(workMode == WORK_MODE.WM_SEARCH && searchSource != SEARCH_SOURCE.SS_NONE)
      {
        // In search mode, a search that already has a source other than SS_NONE keeps the display
        // and the request is dropped.
        DiscardCALVIZASearchCommand();
        return;
      }

      // Here the resolved IP is compared with activeServer. If another recorder is active and a
      // search is running, the search is stopped through the stop button's handler, and the
      // request is parked under the 10-second discard timer with bCALVIZA_NeedStopPreviousServer
      // set. A later pass that finds NO_STATE clears both.
      if(activeServer != string.Empty && serverIP.CompareTo(activeServer) != 0)
      {
        if(searchState != SEARCH_STATE.NO_STATE)
        {
          bCALVIZA_NeedStopPreviousServer = true;
          csCALVIZA_HistoryInQueue = _csCALVIZA_History;
          EnableTimerDiscardCALVIZAInQueue(true);
          buttonSearchStop_Click(this, EventArgs.Empty);
          return;
        }
        else
        {
          this.EnableTimerDiscardCALVIZAInQueue(false);
          bCALVIZA_NeedStopPreviousServer = false;
        }
      }

      // The connection is made by the server ID; the name it returns is the one matched against
      // the active-server list and activeServer below, and a blank or all-space name drops the
      // request.
      string _serverName = outlookTitlebarWorkMode.ConnectionManagement.ConnectToServer(serverName, false, true, false);
      if(_serverName.Trim().Length < 1)
      {
        DiscardCALVIZASearchCommand();
        return;
      }

      // check if previously connected to server
      ArrayList list = new ArrayList();
      // The texts of all active-server combo items are gathered, so a recorder not yet connected
      // can be told apart from one that is only inactive.
      if(comboBoxActiveServer.Items.Count > 0)
      {
        for(int i=0; i<comboBoxActiveServer.Items.Count; i++)
        {
          string name = comboBoxActiveServer.Items[i].Text;
          list.Add(name);
        }
      }

      // need connection
      if(list.Contains(_serverName) == false)
      {
        // Connecting is left to run and the request is parked with no discard timer;
        // bCALVIZA_ChangeActiveServer is also set when another recorder is active, and it later
        // makes the finish delay 2000 ms.
        bCALVIZA_NeedConnectToServer = true;

        if(activeServer != string.Empty)
          bCALVIZA_ChangeActiveServer = true;

        csCALVIZA_HistoryInQueue = _csCALVIZA_History;
        return;
      }

      // check if need change active server
      if(activeServer.CompareTo(_serverName) != 0)
      {
        // Only a search command (channel 0 to 63 and a positive begin time) switches the active
        // recorder through the combo box and waits. A live command, for example channel -1, goes
        // on without switching, since the live path reads the requested recorder by name.
        if(
            (_csCALVIZA_History.nChannel >= 0 && _csCALVIZA_History.nChannel < 64) &&
            (_csCALVIZA_History.timeBegin > 0)
          )
        {
          bCALVIZA_ChangeActiveServer = true;
          csCALVIZA_HistoryInQueue = _csCALVIZA_History;
          // this will change active server and redirect to full screen, waiting for AfterChangeActiveServeHandler()
          comboBoxActiveServer.SelectItemByTag(_serverName);
          return;
        }
      }

      // The recorder just made active is still loading its setup pages and its user's profile,
      // which the camera check reads: the request waits for them (RELOAD_USER_PROFILE resumes it).
      if(waitForSettingsToLoad)
      {
        csCALVIZA_HistoryInQueue = _csCALVIZA_History;
        return;
      }

      // new search history
      if(bCALVIZA_Searching == false)
      {
        // While bCALVIZA_Searching is false the request is taken as new and its history is built
        // here; resumed passes keep calvizaHistory as it was built. Channel 5 with timeBegin 1000
        // gives a search command, while channel 64 or timeBegin 0 gives a live command stored with
        // -1 channel and times.
        InitCALVIZASearchParameter();

        csCALVIZA_HistoryInQueue = _csCALVIZA_History;

        if(
            (_csCALVIZA_History.nChannel >= 0 && _csCALVIZA_History.nChannel < 64) &&
            (_csCALVIZA_History.timeBegin > 0)
          )
        {
          calvizaHistory = new CALVIZAHistory(_csCALVIZA_History.nChannel,
            _csCALVIZA_History.timeBegin,
            _csCALVIZA_History.timeEnd,
            _serverName);

          bCALVIZA_SearchModeCommand = true;
        }
        else
        {
          calvizaHistory = new CALVIZAHistory(-1, -1, -1, _serverName);
          bCALVIZA_SearchModeCommand = false;
        }
      }

      // The first live pass asks for live mode and returns. The pass after the switch finds
      // bCALVIZA_NeedCheckLiveMode already cleared, so not being in live mode by then drops the
      // request.
      if(bCALVIZA_SearchModeCommand == false) // live mode
      {
        if(bCALVIZA_NeedCheckLiveMode)
        {
          if(workMode != WORK_MODE.WM_LIVE)
          {
            this.RequestWorkMode(WORK_MODE.WM_LIVE);
            return;
          }
        }
        else
        {
          if(workMode != WORK_MODE.WM_LIVE)
          {
            DiscardCALVIZASearchCommand();
            return;
          }
        }

        // From here the live command is in live mode, so the mode check is done.
        bCALVIZA_NeedCheckLiveMode = false;

        // disable current
        ArrayList alDisabledServer = new ArrayList();
        // Each of the 64 live views is checked, and every remote recorder shown is disabled once;
        // empty server IDs and "localhost" are skipped. Views from recorders A, A and B give two
        // DisableAllChannelsFromServer calls, one for A and one for B.
        GraphicControls.Controls.PELBETRO_Specific.Video_Display.View_Descriptor[] views = displayLive.Views;
        for(int n=0; n<64; n++)
        {
          string serverID = views[n].ChannelAttr.Server.Trim();

          if(serverID == string.Empty) continue;
          if(serverID.ToLower().CompareTo("localhost") == 0) continue;

          if(alDisabledServer.Contains(serverID)) continue;

          alDisabledServer.Add(serverID);
          displayLive.DisableAllChannelsFromServer(serverID);
        }
        alDisabledServer.Clear();

        // enable new
        ArrayList _alChannelNode = outlookTitlebarWorkMode.ConnectionManagement.GetChannelTreeNodes(calvizaHistory.ServerIP);
        for(int n=0; n<_alChannelNode.Count; n++)
        {
          TreeNode _channelNode = (TreeNode)_alChannelNode[n];
          int nChannel = ((ChannelTreeNode)_channelNode).Id;
          displayLive.EnableChannel(_channelNode, nChannel);
        }
        displayLive.Refresh();

        DiscardCALVIZASearchCommand();

        return;
      }

      // Search mode

      bool bGoodChannel = false;
      // The requested camera must be enabled in the hardware setup and have neither DENY nor NONE
      // in the user's search-mode permissions; its number is 0 to 63 here, because other numbers
      // took the live path.
      GraphicControls.Controls.PELBETRO_Specific.User_Management.PERMISSION_PRIVILEGE[] pp = userManagement.SearchModeChannels;
      if(
          (hardwareSetup.GetChannel(_csCALVIZA_History.nChannel).Enabled == true) &&
          (pp[_csCALVIZA_History.nChannel] != GraphicControls.Controls.PELBETRO_Specific.User_Management.PERMISSION_PRIVILEGE.DENY) &&
          (pp[_csCALVIZA_History.nChannel] != GraphicControls.Controls.PELBETRO_Specific.User_Management.PERMISSION_PRIVILEGE.NONE)
        )
      {
        bGoodChannel = true;
      }

      if(bGoodChannel == false)
      {
        DiscardCALVIZASearchCommand();
        return;
      }

      // Panorama is turned off while the search display uses it.
      if(displaySearch.UsedPanorama)
        buttonPanorama.Active = false;

      // As for live mode, the first pass asks for search mode and returns; a later pass still not
      // in search mode drops the request.
      if(bCALVIZA_NeedCheckSearchMode)
      {
        if(workMode != WORK_MODE.WM_SEARCH)
        {
          this.RequestWorkMode(WORK_MODE.WM_SEARCH);
          return;
        }
      }
      else
      {
        if(workMode != WORK_MODE.WM_SEARCH)
        {
          DiscardCALVIZASearchCommand();
          return;
        }
      }

      bCALVIZA_NeedCheckSearchMode = false;

      // A visible bookmark form drops the request, after the mode change has already happened.
      if(bookMarkForm.Visible == true)
      {
        DiscardCALVIZASearchCommand();
        return;
      }

      // Unless the active recorder is being changed, a search already running is stopped before
      // the new camera is set, under the discard timer. A pass that finds NO_STATE, or one after
      // the flag was cleared, turns the timer off and goes on.
      if(bCALVIZA_ChangeActiveServer == false)
      {
        if(bCALVIZA_NeedStopPreviousChannel)
        {
          if(searchState != SEARCH_STATE.NO_STATE)
          {
            this.EnableTimerDiscardCALVIZAInQueue(true);
            buttonSearchStop_Click(this, EventArgs.Empty);
            return;
          }
        }

        this.EnableTimerDiscardCALVIZAInQueue(false);
        bCALVIZA_NeedStopPreviousChannel = false;
      }

      // set normal rotation mode
      displaySearch.SetRotateDelegate(this, new GraphicControls.Controls.PELBETRO_Specific.Video_Display.SetRotateEventArgs(GraphicControls.Controls.PELBETRO_Specific.Video_Display.ROTATE_ACTION.RA_RESET_SEARCHCOMMAND, 0));

      // set date
      if(bCALVIZA_NeedCheckDate)
      {
        timeSearch.CurrentDate = calendar.Value.Date;
        if(calvizaHistory.BeginTime.Date > ENV_CONSTS.UTC_START_DATE) // check with history time
        {
          if(calvizaHistory.BeginTime.Date != calendar.Value.Date)
          {
            calendar_OnDateChangedHandler(this, new DateChangedEventArgs(calvizaHistory.BeginTime));
            return;
          }
        }
      }
      else
      {
        if(calvizaHistory.BeginTime.Date > ENV_CONSTS.UTC_START_DATE) // check with history time
        {
          if(calvizaHistory.BeginTime.Date != calendar.Value.Date)
          {
            DiscardCALVIZASearchCommand();
            return;
          }
        }
      }
      bCALVIZA_NeedCheckDate = false;

      // enable and select channel
      if(calvizaHistory.Channel >= 0)
      {
        // A camera with no tree node on the requested recorder drops the request. Otherwise it is
        // enabled on a screen the current grid shows, and its view number becomes the only
        // selected bit: view 5 gives mask 1 << 5 = 0x20.
        TreeNode _channelNode = outlookTitlebarWorkMode.ConnectionManagement.GetChannelTreeNode(calvizaHistory.ServerIP, calvizaHistory.Channel);
        if(_channelNode == null)
        {
          DiscardCALVIZASearchCommand();
          return;
        }

        displaySearch.EnableChannel(_channelNode, ShownScreenOf(calvizaHistory.Channel));

        int nViewNumber = displaySearch.GetViewNumber(calvizaHistory.ServerIP, calvizaHistory.Channel);
        timeSearch.SelectedChannelsMask = ((ulong)1) << nViewNumber;
      }

      // Only selected cameras that are also visible in the search time bar are played. Selected
      // 0x20 with visible 0x0F gives 0, and the request is dropped.
      selectedChannelsMaskForPlayback = timeSearch.SelectedChannelsMask & timeSearch.SearchVisibleChannelsMask;

      if(selectedChannelsMaskForPlayback == 0)
      {
        DiscardCALVIZASearchCommand();
        return;
      }

      // set begin position
      if(timeSearch.GlobalTracker)
      {
        // need "throughTimerCheckTracker = false;", avoid onflying
        SetCurrentTime(ToDateTimeInUTCSeconds(calvizaHistory.BeginTime), false);
        timeSearch.PlaybackTrackerGlobalPositionInUTCSeconds = ToDateTimeInUTCSeconds(calvizaHistory.BeginTime);
      }
      else
      {
        timeSearch.SetPlaybackTrackerIndividualPositionInUTCSeconds(calvizaHistory.Channel, ToDateTimeInUTCSeconds(calvizaHistory.BeginTime));
      }

      // The position timer is started once per request, so a pass that reaches here while it is
      // pending does not restart its 2000 ms wait.
      if(bCALVIZA_RunSetPositionTimer == false)
      {
        bCALVIZA_RunSetPositionTimer = true;
        timerCALVIZA_SetPosition.Stop();
        timerCALVIZA_SetPosition.Interval = 2000;
        timerCALVIZA_SetPosition.Start();
      }
    }

    /// <summary>
    /// The search display's screen for a remote command's camera: the screen of its number when
    /// the grid (the one before full screen) shows it, else one the grid shows; a screen outside
    /// it gets no picture, full screen or not.
    /// </summary>
    private int ShownScreenOf(int nChannel)
    {
      int nScreens = GraphicControls.Controls.PELBETRO_Specific.Video_Display.Display.GetNumbersOfChannelFromLayout(displaySearch.FullScreen ? displaySearch.DisplayLayoutOld : displaySearch.DisplayLayout);
      // The camera number wraps onto the grid's screen count: channel 20 in a 16-screen layout
      // gives screen 4, and channel 3 gives 3. A layout reporting 0 screens leaves the number as
      // it is, which also avoids a division by zero.
      return nScreens > 0 ? nChannel % nScreens : nChannel;
    }

    private void FinishCALVIZASearchCommand()
    {
      // The wait before searching is 200 ms, or 2000 ms when the request connected a recorder or
      // changed the active one.
      int nInterval = 200;
      if(bCALVIZA_ChangeActiveServer || bCALVIZA_NeedConnectToServer)
        nInterval = 2000;

      // The parameters and the parked request are cleared before the timer starts, so a new
      // request arriving during the wait starts afresh.
      FinishCALVIZASearchParameter();
      csCALVIZA_HistoryInQueue = null;

      bCALVIZA_WaitForReady = true;
      // Disabling first makes Start begin a new countdown even if the timer was already running.
      timerCALVIZA_WaitForReady.Enabled = false;
      timerCALVIZA_WaitForReady.Interval = nInterval;
      timerCALVIZA_WaitForReady.Start();
    }

    private void CALVIZASetPosition()
    {
      // A set-position message is built with the tracker mode, the playback mask worked out above,
      // a non-precise position and the begin time in UTC seconds, then sent through I3Wrapper.
      CSSearch_CommonMsg search_CommonMsg = new CSSearch_CommonMsg();
      search_CommonMsg.Init();
      search_CommonMsg.mode                = timeSearch.GlobalTracker ? (byte)SEARCH_MODE.GLOBAL_TRACK : (byte)SEARCH_MODE.INDIVIDUAL_TRACK;
      search_CommonMsg.channel_mask        = selectedChannelsMaskForPlayback;
      search_CommonMsg.precise_position    = false;
      search_CommonMsg.begin_position      = ToDateTimeInUTCSeconds(calvizaHistory.BeginTime);
      I3Wrapper.ParameterFromCSharp(CS_MSG.MSG_SEARCH_SET_POSITON, search_CommonMsg, 0);
    }

    private void CALVIZADoSearching()
    {
      CSSearch_CommonMsg search_CommonMsg = new CSSearch_CommonMsg();
      search_CommonMsg.Init();
      search_CommonMsg.mode                = timeSearch.GlobalTracker ? (byte)SEARCH_MODE.GLOBAL_TRACK : (byte)SEARCH_MODE.INDIVIDUAL_TRACK;
      search_CommonMsg.audio_mask          = timeSearch.SelectedAudioChannelsMask;

      // The playback mask is narrowed once more to the views the search display shows, and the
      // result is kept in ChannelMaskForPlayback.
      ChannelMaskForPlayback = (selectedChannelsMaskForPlayback & displaySearch.VisibleChannelsMask);

      search_CommonMsg.channel_mask        = ChannelMaskForPlayback;
      // The speed track bar is forced to real time, and its value is sent as the frame delay;
      // frame skip and key-frame-only come from their controls as they stand.
      trackBarSearchDelay.Value            = (int)PLAY_STEP.REALTIME;
      search_CommonMsg.real_time           = true;
      search_CommonMsg.frame_delay         = (ushort)trackBarSearchDelay.Value;
      search_CommonMsg.frames_to_skip      = (byte)trackBarSearchSkip.Value;
      search_CommonMsg.only_iframe         = checkBoxSearchOnlyKeyFrames.Checked;
      // A request with no usable end time (its date at or before UTC_START_DATE) plays to the last
      // second of the calendar's day: the next day's start in UTC seconds minus 1. Otherwise it
      // plays to the request's end time.
      if(calvizaHistory.EndTime.Date <= ENV_CONSTS.UTC_START_DATE)
      {
        search_CommonMsg.begin_position    = ToDateTimeInUTCSeconds(calvizaHistory.BeginTime);
        search_CommonMsg.end_position      = (int)calendar.ValueOfNextDayInUtcSeconds - 1;
      }
      else
      {
        search_CommonMsg.begin_position    = ToDateTimeInUTCSeconds(calvizaHistory.BeginTime);
        search_CommonMsg.end_position      = ToDateTimeInUTCSeconds(calvizaHistory.EndTime);
      }
      I3Wrapper.ParameterFromCSharp(CS_MSG.MSG_SEARCH_DO_SEARCHING, search_CommonMsg, 0);
    }

    private void EnableTimerDiscardCALVIZAInQueue(bool bEnable)
    {
      // Stopping first means each enable restarts the full 10000 ms, and a call with false only
      // cancels the pending discard.
      this.timerCALVIZA_DiscardQueue.Enabled = false;

      if(bEnable == true)
      {
        int nInterval = 10000;
        timerCALVIZA_DiscardQueue.Interval = nInterval;
        this.timerCALVIZA_DiscardQueue.Start();
      }
    }

    // -------------------------------------------------------------------------------
    // CALVIZA Search Timer
    // -------------------------------------------------------------------------------
    private void timerCALVIZA_WaitForReady_Tick(object sender, System.EventArgs e)
    {
      // One-shot: the flag clears and the timer stops before the search message is sent.
      bCALVIZA_WaitForReady = false;
      timerCALVIZA_WaitForReady.Stop();

      CALVIZADoSearching();
    }

    private void timerCALVIZA_DiscardQueue_Tick(object sender, System.EventArgs e)
    {
      // One-shot: a request still parked after 10 seconds of waiting on a stop or a dump-form
      // close is dropped.
      timerCALVIZA_DiscardQueue.Stop();
      this.DiscardCALVIZASearchCommand();
    }

    private void timerCALVIZA_SetPosition_Tick(object sender, System.EventArgs e)
    {
      // Stopping and clearing the flag first lets a later request start the timer again.
      timerCALVIZA_SetPosition.Stop();
      bCALVIZA_RunSetPositionTimer = false;

      // The requested camera's view goes to search-mode full screen unless it is already there.
      if(calvizaHistory.Channel < 64)
      {
        int nViewNumber = displaySearch.GetViewNumber(calvizaHistory.ServerIP, calvizaHistory.Channel);
        if(displaySearch.CheckSearchModeFullScreen(nViewNumber) == false)
        {
          displaySearch.SetSearchModeFullScreen(nViewNumber);
        }
      }

      // The position goes after the full screen switch: leaving another view's full screen asks
      // for the views' frames at the time they last showed, which would undo the position.
      CALVIZASetPosition();

      // Finishing here starts the WaitForReady timer, whose tick sends the search.
      FinishCALVIZASearchCommand();
    }

    // -------------------------------------------------------------------------------
    // KSearch history
    // -------------------------------------------------------------------------------
    private void InitKSearchParameter()
    {
      // A new KSearch request starts with the search-mode, date and stop-previous-channel steps
      // pending. bKSearch_ChangeActiveServer and bKSearch_NeedConnectToServer are left as they
      // are, because they are set earlier in the same request and decide the finish delay.
      bKSearch_Searching              = true;
      bKSearch_NeedStopPreviousServer = false;
      bKSearch_NeedCloseDumpForm      = false;
      bKSearch_NeedCloseSnapshot      = false;
      bKSearch_NeedCheckSearchMode    = true;
      bKSearch_NeedCheckDate          = true;
      bKSearch_NeedStopPreviousChannel= true;
    }

    private void FinishKSearchParameter()
    {
      // Every KSearch flag is cleared here, including the two that InitKSearchParameter leaves
      // alone.
      bKSearch_Searching              = false;
      bKSearch_NeedStopPreviousServer = false;
      bKSearch_NeedCloseDumpForm      = false;
      bKSearch_NeedCloseSnapshot      = false;
      bKSearch_NeedCheckSearchMode    = false;
      bKSearch_NeedCheckDate          = false;
      bKSearch_NeedStopPreviousChannel= false;
      bKSearch_ChangeActiveServer     = false;
      bKSearch_NeedConnectToServer    = false;
    }

    public void  DiscardKSearchCommand()
    {
      // Clears the flags and the parked request, then cancels both pending timers, so neither a
      // position step nor a snapshot enable follows a dropped request.
      FinishKSearchParameter();
      csKSearch_HistoryInQueue = null;

      // A pending position step is dropped with the command, as for CALVIZA.
      timerKSearch_SetPosition.Stop();
      bKSearch_RunSetPositionTimer = false;
      timerKSearch_WaitForReady.Enabled = false;
      bKSearch_WaitForReady = false;
    }

    /// <summary>
    /// Same staged flow as SetCALVIZASearchHistory, with some differences. The field is read as an IP
    /// and resolved through DNS. Any not-loaded tree queues the request. The connection is by IP.
    /// There is no live mode. The channel is not range checked before it indexes pp, which relies
    /// on the caller giving 0 to 63.
    /// </summary>
    private void SetKSearchSearchHistory(CSKSearch_History _csKSearch_History)
    {
      if(_csKSearch_History == null) return;

      // chServerIP is copied into a string and resolved through DNS; an empty result, once the
      // tree is loaded, drops the request.
      string serverName = StringUtils.CopySbyteArrayToString(_csKSearch_History.chServerIP);
      string serverIP = GraphicControls.Controls.PELBETRO_Specific.Connection_Management.Util.GetIPAddressFromDNS(serverName);

      // Move preceedings to front
      ExtApplication _extApp = new ExtApplication(null, null, this.Text);
      _extApp.BringWindowToTop();
      _extApp = null;

      // Unlike the CALVIZA path, every request that arrives before the tree is loaded is queued,
      // even one for a resolvable recorder.
      if(!bFullTreeLoaded)
      {
        csKSearch_HistoryInQueue = _csKSearch_History;
        return;
      }

      // The guards below behave as in the CALVIZA path, each one either dropping the request or
      // parking it behind a UI step.
      if(serverIP == string.Empty)
      {
        DiscardKSearchCommand();
        return;
      }

      if(setupOfflineForm != null && setupOfflineForm.Visible)
      {
        DiscardKSearchCommand();
        return;
      }

      if(connectingProgressForm != null && connectingProgressForm.IsShow)
      {
        DiscardKSearchCommand();
        return;
      }

      if((WorkMode == WORK_MODE.WM_EMPTY) ||
        (bookMark.Active == true))
      {
        DiscardKSearchCommand();
        return;
      }

      if(dumpForm.IsPrintDialogBoxActive)
      {
        DiscardKSearchCommand();
        return;
      }

      if(dumpForm.WaitForSnapshotBackupConfirmMessage)
      {
        DiscardKSearchCommand();
        return;
      }

      if((PACDownloadDatabase != null) && (PACDownloadDatabase.Visible == true))
      {
        if(PACDownloadDatabase.PACDownloading)
        {
          this.DiscardKSearchCommand();
          return;
        }
        else
        {
          PACDownloadDatabase.ClosePACDownloadDB();
        }
      }

      if ( (frmSmartSearch !=null) && (frmSmartSearch.Visible == true) )
      {
        if (smartSearch.IsSearching == true)
        {
          DiscardKSearchCommand();
          return;
        }
        else
        {
          this.buttonSmartSearch_Click(this.buttonSmartSearch, EventArgs.Empty);
        }
      }

      // As for CALVIZA, a dump form that agrees to close parks the request under the 10-second
      // discard timer, and one that does not drops it.
      if(dumpForm != null && dumpForm.Visible == true)
      {
        if(dumpForm.CloseDumpFormEX())
        {
          bKSearch_NeedCloseDumpForm = true;

          if(dumpForm.SnapshotBackupEnabled)
            bKSearch_NeedCloseSnapshot = true;

          csKSearch_HistoryInQueue = _csKSearch_History;
          EnableTimerDiscardKSearchInQueue(true);
          return;
        }
        else
        {
          DiscardKSearchCommand();
          return;
        }
      }

      if(bKSearch_NeedCloseDumpForm)
      {
        EnableTimerDiscardKSearchInQueue(false);
        bKSearch_NeedCloseSnapshot = false;
        bKSearch_NeedCloseDumpForm = false;
      }

      if(aboutForm != null && aboutForm.Visible == true)
        aboutForm.Hide();

      // Full screen is left, or the setup sub-windows destroyed, exactly as in the CALVIZA path.
      switch(workMode)
      {
        case WORK_MODE.WM_SEARCH:
          if(fullScreen)
            buttonDisplayLayoutSearchSwitchFromFS_Click(this, EventArgs.Empty);
          break;

        case WORK_MODE.WM_LIVE:
          if(fullScreen)
            buttonDisplayLayoutLiveSwitchFromFS_Click(this, EventArgs.Empty);
          break;

        case WORK_MODE.WM_SETUP:
          if(activeServer != string.Empty)
            DestroyAllSubWindow(activeServer);
          break;
      }

      // requirement for AMD01.16.03.01.XML
      if(workMode == WORK_MODE.WM_SEARCH && searchSource != SEARCH_SOURCE.SS_NONE)
      {
        DiscardKSearchCommand();
        return;
      }

      // A search running on another active recorder is stopped, and the request parked under the
      // discard timer, as for CALVIZA.
      if(activeServer != string.Empty && serverIP.CompareTo(activeServer) != 0)
      {
        if(searchState != SEARCH_STATE.NO_STATE)
        {
          bKSearch_NeedStopPreviousServer = true;
          csKSearch_HistoryInQueue = _csKSearch_History;
          EnableTimerDiscardKSearchInQueue(true);
          buttonSearchStop_Click(this, EventArgs.Empty);
          return;
        }
        else
        {
          this.EnableTimerDiscardKSearchInQueue(false);
          bKSearch_NeedStopPreviousServer = false;
        }
      }

      // The connection is made by the resolved IP, with different connection flags from the
      // CALVIZA call; a blank returned name drops the request.
      string _serverName = outlookTitlebarWorkMode.ConnectionManagement.ConnectToServer(serverIP, false, false, true);
      if(_serverName.Trim().Length < 1)
      {
        DiscardKSearchCommand();
        return;
      }

      // check if previously connected to server
      ArrayList list = new ArrayList();
      if(comboBoxActiveServer.Items.Count > 0)
      {
        for(int i=0; i<comboBoxActiveServer.Items.Count; i++)
        {
          string name = comboBoxActiveServer.Items[i].Text;
          list.Add(name);
        }
      }

      // need connection
      if(list.Contains(_serverName) == false)
      {
        // A recorder not yet connected parks the request with no discard timer, and the flags set
        // here later lengthen the finish delay to 2000 ms.
        bKSearch_NeedConnectToServer = true;

        if(activeServer != string.Empty)
          bKSearch_ChangeActiveServer = true;

        csKSearch_HistoryInQueue = _csKSearch_History;
        return;
      }

      // check if need change active server
      if(activeServer.CompareTo(_serverName) != 0)
      {
        bKSearch_ChangeActiveServer = true;
        csKSearch_HistoryInQueue = _csKSearch_History;
        // this will change active server and redirect to full screen, waiting for AfterChangeActiveServeHandler()
        comboBoxActiveServer.SelectItemByTag(_serverName);
        return;
      }

      // As for CALVIZA, the check waits for the pages of a recorder just made active.
      if(waitForSettingsToLoad)
      {
        csKSearch_HistoryInQueue = _csKSearch_History;
        return;
      }

      // new search history
      if(bKSearch_Searching == false)
      {
        // While bKSearch_Searching is false, the history is built from the request's channel, its
        // single time and the connected name; resumed passes keep it.
        InitKSearchParameter();

        csKSearch_HistoryInQueue = _csKSearch_History;
        kSearchHistory = new KSearchHistory(_csKSearch_History.nChannel,
          _csKSearch_History.time,
          _serverName);
      }

      bool bGoodChannel = false;
      // The camera must be enabled in the hardware setup and have neither DENY nor NONE in the
      // user's search-mode permissions.
      GraphicControls.Controls.PELBETRO_Specific.User_Management.PERMISSION_PRIVILEGE[] pp = userManagement.SearchModeChannels;
      if(
          (hardwareSetup.GetChannel(_csKSearch_History.nChannel).Enabled == true) &&
          (pp[_csKSearch_History.nChannel] != GraphicControls.Controls.PELBETRO_Specific.User_Management.PERMISSION_PRIVILEGE.DENY) &&
          (pp[_csKSearch_History.nChannel] != GraphicControls.Controls.PELBETRO_Specific.User_Management.PERMISSION_PRIVILEGE.NONE)
        )
      {
        bGoodChannel = true;
      }

      if(bGoodChannel == false)
      {
        DiscardKSearchCommand();
        return;
      }

      if(displaySearch.UsedPanorama)
        buttonPanorama.Active = false;

      // The first pass asks for search mode and returns; a later pass still outside it drops the
      // request.
      if(bKSearch_NeedCheckSearchMode)
      {
        if(workMode != WORK_MODE.WM_SEARCH)
        {
          this.RequestWorkMode(WORK_MODE.WM_SEARCH);
          return;
        }
      }
      else
      {
        if(workMode != WORK_MODE.WM_SEARCH)
        {
          DiscardKSearchCommand();
          return;
        }
      }

      bKSearch_NeedCheckSearchMode = false;

      // Unless the active recorder is being changed, a running search is stopped first under the
      // discard timer.
      if(bKSearch_ChangeActiveServer == false)
      {
        if(bKSearch_NeedStopPreviousChannel)
        {
          if(searchState != SEARCH_STATE.NO_STATE)
          {
            this.EnableTimerDiscardKSearchInQueue(true);
            buttonSearchStop_Click(this, EventArgs.Empty);
            return;
          }
        }

        this.EnableTimerDiscardKSearchInQueue(false);
        bKSearch_NeedStopPreviousChannel = false;
      }

      // set normal rotation mode
      displaySearch.SetRotateDelegate(this, new GraphicControls.Controls.PELBETRO_Specific.Video_Display.SetRotateEventArgs(GraphicControls.Controls.PELBETRO_Specific.Video_Display.ROTATE_ACTION.RA_RESET_SEARCHCOMMAND, 0));

      // set date
      if(bKSearch_NeedCheckDate)
      {
        timeSearch.CurrentDate = calendar.Value.Date;
        if(kSearchHistory.SearchTime.Date > ENV_CONSTS.UTC_START_DATE) // check with history time
        {
          if(kSearchHistory.SearchTime.Date != calendar.Value.Date)
          {
            calendar_OnDateChangedHandler(this, new DateChangedEventArgs(kSearchHistory.SearchTime));
            return;
          }
        }
      }
      else
      {
        if(kSearchHistory.SearchTime.Date > ENV_CONSTS.UTC_START_DATE) // check with history time
        {
          if(kSearchHistory.SearchTime.Date != calendar.Value.Date)
          {
            DiscardKSearchCommand();
            return;
          }
        }
      }
      bKSearch_NeedCheckDate = false;

      // enable and select channel
      if(kSearchHistory.Channel >= 0)
      {
        // A camera with no tree node drops the request; otherwise it is enabled on a shown screen
        // and becomes the only selected view bit.
        TreeNode _channelNode = outlookTitlebarWorkMode.ConnectionManagement.GetChannelTreeNode(kSearchHistory.ServerIP, kSearchHistory.Channel);
        if(_channelNode == null)
        {
          DiscardKSearchCommand();
          return;
        }

        displaySearch.EnableChannel(_channelNode, ShownScreenOf(kSearchHistory.Channel));

        int nViewNumber = displaySearch.GetViewNumber(kSearchHistory.ServerIP, kSearchHistory.Channel);
        timeSearch.SelectedChannelsMask = ((ulong)1) << nViewNumber;
      }

      // Selected and visible cameras are combined, and an empty result drops the request.
      selectedChannelsMaskForPlayback = timeSearch.SelectedChannelsMask & timeSearch.SearchVisibleChannelsMask;

      if(selectedChannelsMaskForPlayback == 0)
      {
        DiscardKSearchCommand();
        return;
      }

      // set begin position
      if(timeSearch.GlobalTracker)
      {
        // need "throughTimerCheckTracker = false;", avoid onflying
        SetCurrentTime(ToDateTimeInUTCSeconds(kSearchHistory.SearchTime), false);
        timeSearch.PlaybackTrackerGlobalPositionInUTCSeconds = ToDateTimeInUTCSeconds(kSearchHistory.SearchTime);
      }
      else
      {
        timeSearch.SetPlaybackTrackerIndividualPositionInUTCSeconds(kSearchHistory.Channel, ToDateTimeInUTCSeconds(kSearchHistory.SearchTime));
      }

      // Started once per request; the tick places the view and the position 2000 ms later.
      if(bKSearch_RunSetPositionTimer == false)
      {
        bKSearch_RunSetPositionTimer = true;
        timerKSearch_SetPosition.Stop();
        timerKSearch_SetPosition.Interval = 2000;
        timerKSearch_SetPosition.Start();
      }
    }

    private void KSearchSetPosition()
    {
      // The same set-position message as for CALVIZA, carrying the search time in UTC seconds.
      CSSearch_CommonMsg search_CommonMsg = new CSSearch_CommonMsg();
      search_CommonMsg.Init();
      search_CommonMsg.mode                = timeSearch.GlobalTracker ? (byte)SEARCH_MODE.GLOBAL_TRACK : (byte)SEARCH_MODE.INDIVIDUAL_TRACK;
      search_CommonMsg.channel_mask        = selectedChannelsMaskForPlayback;
      search_CommonMsg.precise_position    = false;
      search_CommonMsg.begin_position      = ToDateTimeInUTCSeconds(kSearchHistory.SearchTime);
      I3Wrapper.ParameterFromCSharp(CS_MSG.MSG_SEARCH_SET_POSITON, search_CommonMsg, 0);
    }

    private void FinishKSearchSearchCommand()
    {
      // A 200 ms wait, or 2000 ms after a connection or a change of active recorder, before
      // snapshot printing is enabled.
      int nInterval = 200;
      if(bKSearch_ChangeActiveServer || bKSearch_NeedConnectToServer)
        nInterval = 2000;

      FinishKSearchParameter();
      csKSearch_HistoryInQueue = null;

      bKSearch_WaitForReady = true;
      timerKSearch_WaitForReady.Enabled = false;
      timerKSearch_WaitForReady.Interval = nInterval;
      timerKSearch_WaitForReady.Start();
    }

    private void EnableTimerDiscardKSearchInQueue(bool bEnable)
    {
      // Stopping first restarts the 10000 ms countdown on each enable; false only cancels it.
      this.timerKSearch_DiscardQueue.Enabled = false;

      if(bEnable == true)
      {
        int nInterval = 10000;
        timerKSearch_DiscardQueue.Interval = nInterval;
        this.timerKSearch_DiscardQueue.Start();
      }
    }

    // -------------------------------------------------------------------------------
    // KSearch Timer
    // -------------------------------------------------------------------------------
    private void timerKSearch_DiscardQueue_Tick(object sender, System.EventArgs e)
    {
      // One-shot: a KSearch request still parked after 10 seconds is dropped.
      timerKSearch_DiscardQueue.Stop();
      this.DiscardKSearchCommand();
    }

    private void timerKSearch_WaitForReady_Tick(object sender, System.EventArgs e)
    {
      // One-shot: instead of sending a search, the KSearch finish enables snapshot printing.
      bKSearch_WaitForReady = false;
      timerKSearch_WaitForReady.Stop();

      EnablePrintSnapshot(true);
    }

    private void timerKSearch_SetPosition_Tick(object sender, System.EventArgs e)
    {
      // The flag is cleared so a later request can start the timer again.
      timerKSearch_SetPosition.Stop();
      bKSearch_RunSetPositionTimer = false;

      // The camera's view goes to full screen unless it already is, then the position message is
      // sent.
      if(kSearchHistory.Channel < 64)
      {
        int nViewNumber = displaySearch.GetViewNumber(kSearchHistory.ServerIP, kSearchHistory.Channel);
        if(displaySearch.CheckSearchModeFullScreen(nViewNumber) == false)
        {
          displaySearch.SetSearchModeFullScreen(nViewNumber);
        }
      }

      // After the full screen switch, as for CALVIZA.
      KSearchSetPosition();

      FinishKSearchSearchCommand();
    }

    // -------------------------------------------------------------------------------
    // EMS Search history
    // -------------------------------------------------------------------------------
    private void InitEMSSearchParameter()
    {
      // A new EMS request starts with live-mode, search-mode, date and stop-previous-channel steps
      // pending. bEMS_ChangeActiveServer and bEMS_NeedConnectToServer are left untouched, as in
      // KSearch.
      bEMS_Searching                  = true;                 // enabled
      bEMS_SearchModeCommand          = false;                // Disabled
      bEMS_NeedStopPreviousServer     = false;                  // Disabled
      bEMS_NeedCloseDumpForm          = false;                  // Disabled
      bEMS_NeedCloseSnapshot          = false;                  // Disabled
      bEMS_NeedCheckLiveMode          = true;                 // enabled
      bEMS_NeedCheckSearchMode        = true;                 // enabled
      bEMS_NeedCheckDate              = true;                 // enabled
      bEMS_NeedStopPreviousChannel    = true;                 // enabled
    }

    private void FinishEMSSearchParameter()
    {
      // Every EMS flag is cleared, including the two that InitEMSSearchParameter leaves alone.
      bEMS_Searching                  = false;
      bEMS_SearchModeCommand              = false;
      bEMS_NeedStopPreviousServer         = false;
      bEMS_NeedCloseDumpForm          = false;
      bEMS_NeedCloseSnapshot          = false;

      bEMS_NeedCheckLiveMode          = false;
      bEMS_NeedCheckSearchMode        = false;
      bEMS_NeedCheckDate              = false;
      bEMS_NeedStopPreviousChannel    = false;
      bEMS_ChangeActiveServer         = false;
      bEMS_NeedConnectToServer        = false;
    }

    public void  DiscardEMSSearchCommand()
    {
      // Clears the flags and the parked request and cancels the WaitForReady timer; no position
      // timer is stopped here.
      FinishEMSSearchParameter();
      csEMS_HistoryInQueue = null;

      timerEMS_WaitForReady.Enabled = false;
      bEMS_WaitForReady = false;
    }

    // Multithread reported EMS failure
    internal void DiscardEMSSearchCommandMT(String _serverName)
    {
      // Called from a thread other than the UI thread, the server name is passed through
      // Control.Invoke, which runs DiscardEMSSearchCommandDelegate on the UI thread and waits for
      // it; when that delegate is null, nothing is done. On the UI thread, the string overload is
      // called directly.
      if (this.InvokeRequired)
      {
        if (DiscardEMSSearchCommandDelegate != null)
          this.Invoke(
              DiscardEMSSearchCommandDelegate,
              new object[] {_serverName}
              );
      }
      else
      {
        DiscardEMSSearchCommand(_serverName);
      }
    }
  }
}
