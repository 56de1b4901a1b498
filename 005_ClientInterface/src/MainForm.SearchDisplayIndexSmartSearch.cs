/*
 * Handles the search tab of the main form: when the search display changes layout or goes
 * fullscreen, it asks the native layer (through I3Wrapper.ParameterFromCSharp) to seek the shown
 * channels so each view is redrawn, and it relabels the time-search bar's screens. It also builds
 * sensor and motion index searches from the CSM panel, maps the chosen channels to view numbers
 * for the timeline, and moves the playback tracker to a picked result. The index search and smart
 * search windows exclude each other: opening one closes the other through that window's own click
 * handler. Every native message is a CSSearch_CommonMsg or CSSearchSensorList that is Init()-ed
 * before its fields are set.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using CSEnvironment;
using CPPWrapper;
using GraphicControls;
using GraphicControls.Controls;
using GraphicControls.Controls.Misc;
using GraphicControls.Controls.TabControls;
using GraphicControls.Controls.Buttons;
using GraphicControls.Controls.PELBETRO_Specific.OutlookTitlebar;
using GraphicControls.Controls.PELBETRO_Specific.Connection_Management;
using GraphicControls.Controls.PELBETRO_Specific.Video_Display;
using GraphicControls.Controls.PELBETRO_Specific.Search.Time_Search;
using GraphicControls.Controls.PELBETRO_Specific.Search.Smart_Search;
using GraphicControls.Controls.PELBETRO_Specific.Search.CSM_search;
using GraphicControls.Controls.PELBETRO_Specific.Search;
using GraphicControls.Controls.PELBETRO_Specific.Main_Form;
using GraphicControls.Controls.PELBETRO_Specific.Parent;
using GraphicControls.Controls.PELBETRO_Specific.Globalization_Interface;
using RECORD_TYPE = GraphicControls.Controls.PELBETRO_Specific.Search.Time_Search.RECORD_TYPE;
using SEARCH_MODE = GraphicControls.Controls.PELBETRO_Specific.Search.CSM_search.SEARCH_MODE;

namespace ClientInterface
{
    public partial class MainForm : GraphicControls.Controls.PELBETRO_Specific.Main_Form.MainForm, GlobalizationInterface
    {
        #region methods

        #region Search
        /// <summary>
        /// Used in place of the main handler when usingSearchOffline is set. For fullscreen and
        /// layout changes while search is stopped, it sends one or more backward-search messages so
        /// the views show their last frame again. It then labels every time-bar screen "Channel N"
        /// and repaints the bar. The panorama path returns before that labelling step, and all
        /// other actions are ignored.
        /// </summary>
        private void displaySearchChangedWhenSearchOffline(object Sender, GraphicControls.Controls.PELBETRO_Specific.Video_Display.DisplayChangedEventArgs e)
        {
            switch (e.Action)
            {
                case DISPLAY_ACTION.FULLSCREEN:
                case DISPLAY_ACTION.CHANGE_LAYOUT:
                    // Screens maps each screen slot to a view number (ViewNumber); Views is
                    // indexed by that view number and holds each channel's last frame time and
                    // frame index.
                    GraphicControls.Controls.PELBETRO_Specific.Video_Display.Screen_Descriptor[] videoScreens = displaySearch.Screens;
                    GraphicControls.Controls.PELBETRO_Specific.Video_Display.View_Descriptor[] videoViews = displaySearch.Views;                    

                    if (searchState == CSEnvironment.SEARCH_STATE.STOPPED)
                    {
                        // Panorama sends a single seek for the whole selected-channel mask and
                        // then returns, so the screen relabelling at the end of this method is
                        // skipped.
                        if (displaySearch.UsedPanorama == true)
                        {
                            // Only a plain layout change outside fullscreen restores the overlay
                            // from its backup; a fullscreen toggle leaves the overlay as it is.
                            if (displaySearch.FullScreen == false && e.Action == DISPLAY_ACTION.CHANGE_LAYOUT)
                            {
                                displaySearch.GenerateOverlayFromBackup();
                            }

                            // ActiveView.ScreenNumber indexes both videoViews and videoScreens.
                            // View 0 is the fallback, and the active screen's view is used only
                            // when it has a frame time above zero.
                            int activeViewIndex = (displaySearch.ActiveView == null ? -1 : displaySearch.ActiveView.ScreenNumber);
                            int tempIndex = 0;
                            if (activeViewIndex != -1)
                            {
                                if (videoViews[activeViewIndex].ChannelAttr.LastFrameTimeInUtcSeconds > 0)
                                    tempIndex = videoScreens[activeViewIndex].ViewNumber;
                            }

                            CSSearch_CommonMsg msg = new CSSearch_CommonMsg();
                            msg.Init();
                            // Example: a view that has shown no frame yet has
                            // LastFrameTimeInUtcSeconds 0, so the seek starts at the global
                            // playback tracker position with frame index 0.
                            msg.begin_position = (int)videoViews[tempIndex].ChannelAttr.LastFrameTimeInUtcSeconds;
                            if (msg.begin_position == 0)
                            {
                                msg.begin_position = (int)timeSearch.PlaybackTrackerGlobalPositionInUTCSeconds;
                                msg.index = 0;
                            }
                            else
                                msg.index = videoViews[tempIndex].ChannelAttr.LastFrameIndex;

                            msg.channel_mask = timeSearch.SelectedChannelsMask;
                            // Mode 1 makes this one request cover every channel in the mask. The
                            // per-channel paths below send one-bit masks with mode 2.
                            msg.mode = 1; //backward: -1; forward: 1;
                            msg.precise_position = true;
                            I3Wrapper.ParameterFromCSharp(CS_MSG.CLIENT_SEARCH_SEARCH_BACKWARD, msg, 0);
                            return; 
                        }

                        // With a global tracker all views share one timeline, so a single seek is
                        // sent from the latest frame time found on any screen.
                        if (timeSearch.GlobalTracker == true)
                        {
                            CSSearch_CommonMsg msg = new CSSearch_CommonMsg();
                            msg.Init();

                            // Scans every screen and keeps the largest last-frame time and that
                            // view's frame index. Example: views at 100, 250 and 0 seconds give
                            // begin_position 250 and the index of the 250-second view.
                            int maxTime = 0;
                            int tempIndexOfMaxTime = -1;
                            for (int i = 0; i < videoScreens.Length; i++)
                            {
                                int viewNumber = videoScreens[i].ViewNumber;
                                if (maxTime < (int)videoViews[viewNumber].ChannelAttr.LastFrameTimeInUtcSeconds)
                                {
                                    maxTime = (int)videoViews[viewNumber].ChannelAttr.LastFrameTimeInUtcSeconds;
                                    tempIndexOfMaxTime = videoViews[viewNumber].ChannelAttr.LastFrameIndex;
                                }
                            }
                            msg.begin_position = maxTime;
                            msg.index = (byte)tempIndexOfMaxTime;
                            // This path seeks the visible channels, while the panorama path seeks
                            // the selected ones.
                            msg.channel_mask = displaySearch.VisibleChannelsMask;
                            msg.mode = 1; //backward: -1; forward: 1;
                            msg.precise_position = true;
                            I3Wrapper.ParameterFromCSharp(CS_MSG.CLIENT_SEARCH_SEARCH_BACKWARD, msg, 0);
                        }
                        else
                        {
                            // Without a global tracker each view is seeked on its own with a
                            // one-bit mask, so each view returns to its own last frame.
                            CSSearch_CommonMsg searchMsg = new CSSearch_CommonMsg();
                            if (displaySearch.FullScreen == true)
                            {
                                int tempIndex = displaySearch.FullScreenViewIndex;

                                searchMsg.Init();
                                searchMsg.begin_position = (int)videoViews[tempIndex].ChannelAttr.LastFrameTimeInUtcSeconds;
                                searchMsg.index = videoViews[tempIndex].ChannelAttr.LastFrameIndex;
                                // Bit n of the mask stands for view n; for example, view 3 gives
                                // mask 0x8.
                                searchMsg.channel_mask = (1UL << tempIndex);
                                //mode must be 2 because CSimpleSearch don't use indexes from all view in group and used only last view.
                                searchMsg.mode = 2; //backward: -1; forward: 1; Group: 2;			
                                searchMsg.precise_position = true;
                                I3Wrapper.ParameterFromCSharp(CS_MSG.CLIENT_SEARCH_SEARCH_BACKWARD, searchMsg, 0);
                            }
                            else
                            {
                                // The loop visits only as many screens as the current layout
                                // shows, not every entry in videoScreens.
                                int count = displaySearch.GetChannelsNumberForDisplayLayout(true);

                                for (int i = 0; i < count; i++)
                                {                                
                                    int tempIndex = videoScreens[i].ViewNumber;

                                    // A single message object is reused, and Init() runs at the
                                    // top of each pass before that view's fields are filled in.
                                    searchMsg.Init();
                                    searchMsg.begin_position = (int)videoViews[tempIndex].ChannelAttr.LastFrameTimeInUtcSeconds;
                                    searchMsg.index = videoViews[tempIndex].ChannelAttr.LastFrameIndex;
                                    searchMsg.channel_mask = (1UL << tempIndex);
                                    //mode must be 2 because CSimpleSearch don't use indexes from all view in group and used only last view.
                                    searchMsg.mode = 2; //backward: -1; forward: 1; Group: 2;			
                                    searchMsg.precise_position = true;
                                    I3Wrapper.ParameterFromCSharp(CS_MSG.CLIENT_SEARCH_SEARCH_BACKWARD, searchMsg, 0);
                                }
                            }
                        }
                    }

                    // Gives each screen slot a time-bar label from its view number plus one, so
                    // view 0 shows as "Channel 1". The second argument is always true on this
                    // path.
                    for (int i = 0; i < videoScreens.Length; ++i )
                    {
                        timeSearch.SetScreenAttributes(i, true, videoScreens[i].ViewNumber, "Channel " + (videoScreens[i].ViewNumber + 1).ToString());
                    }

                    // Invalidate(false) repaints the time bar without invalidating its child
                    // controls.
                    timeSearch.Invalidate(false);
                    break;
            }
        }

        /// <summary>
        /// Main display-change handler for the search display. With usingSearchOffline set, it
        /// stops any running offline playback, restarts it in the same direction and hands the
        /// event to displaySearchChangedWhenSearchOffline. Otherwise, for layout and fullscreen
        /// changes, it re-seeks the views when stopped, names the time-bar screens from the active
        /// server's channel tree and restarts playback. For view-number changes in offline mode, it
        /// re-raises the tracker event.
        /// </summary>
        internal void displaySearch_OnDisplayChangedEventHandler(object Sender, GraphicControls.Controls.PELBETRO_Specific.Video_Display.DisplayChangedEventArgs e)
        {
            if(usingSearchOffline)
            {
                // Stop-then-replay: isSwitchScreen is set, the stop handler runs, and then the
                // play button for the earlier direction is toggled. searchState is read after the
                // stop call, so playback resumes only if that call left it at REWINDING or
                // PLAYING.
                if (WorkMode == CSEnvironment.WORK_MODE.OFFLINE && searchState != CSEnvironment.SEARCH_STATE.STOPPED)
                {
                    isSwitchScreen = true;
                    buttonSearchStop_Click(this, EventArgs.Empty);

                    if (searchState == CSEnvironment.SEARCH_STATE.REWINDING)
                        buttonSearchPlay_Toggled(this.buttonSearchPlayBW, EventArgs.Empty);
                    else if (searchState == CSEnvironment.SEARCH_STATE.PLAYING)
                        buttonSearchPlay_Toggled(this.buttonSearchPlayFW, EventArgs.Empty);
                }

                this.displaySearchChangedWhenSearchOffline(Sender, e);
                return;
            }

            switch (e.Action)
            {
                case DISPLAY_ACTION.FULLSCREEN:
                case DISPLAY_ACTION.CHANGE_LAYOUT:
                    GraphicControls.Controls.PELBETRO_Specific.Video_Display.Screen_Descriptor[] videoScreens = displaySearch.Screens;
                    GraphicControls.Controls.PELBETRO_Specific.Video_Display.View_Descriptor[] videoViews = displaySearch.Views;                    

                    if (searchState == CSEnvironment.SEARCH_STATE.STOPPED)
                    {
                        // A plain layout change outside fullscreen with no pending isRequestSetPos
                        // only restores the overlay. A fullscreen toggle or a pending set-position
                        // request goes to the else branch, which clears the flag and seeks.
                        if (displaySearch.FullScreen == false && e.Action == DISPLAY_ACTION.CHANGE_LAYOUT && isRequestSetPos == false)
                        {
                            isRequestSetPos = false;
                            displaySearch.GenerateOverlayFromBackup();
                        }
                        else
                        {
                            isRequestSetPos = false;
                            // Panorama is taken here only on a layout change; a panorama
                            // fullscreen toggle falls through to the tracker paths. The early
                            // return also skips the channel naming and play restart further down.
                            if (displaySearch.UsedPanorama == true && e.Action == DISPLAY_ACTION.CHANGE_LAYOUT)
                            {
                                if (displaySearch.FullScreen == false)
                                {
                                    displaySearch.GenerateOverlayFromBackup();
                                }

                                int activeViewIndex = (displaySearch.ActiveView == null ? -1 : displaySearch.ActiveView.ScreenNumber);
                                int tempIndex = 0;
                                if (activeViewIndex != -1)
                                {
                                    if (videoViews[activeViewIndex].ChannelAttr.LastFrameTimeInUtcSeconds > 0)
                                        tempIndex = videoScreens[activeViewIndex].ViewNumber;
                                }

                                CSSearch_CommonMsg msg = new CSSearch_CommonMsg();
                                msg.Init();
                                msg.begin_position = (int)videoViews[tempIndex].ChannelAttr.LastFrameTimeInUtcSeconds;
                                if (msg.begin_position == 0)
                                {
                                    msg.begin_position = (int)timeSearch.PlaybackTrackerGlobalPositionInUTCSeconds;
                                    msg.index = 0;
                                }
                                else
                                    msg.index = videoViews[tempIndex].ChannelAttr.LastFrameIndex;

                                msg.channel_mask = timeSearch.SelectedChannelsMask;
                                msg.mode = 1; //backward: -1; forward: 1;
                                msg.precise_position = true;
                                I3Wrapper.ParameterFromCSharp(CS_MSG.CLIENT_SEARCH_SEARCH_BACKWARD, msg, 0);
                                return;
                            }

                            // Global tracker: the source view is the fullscreen view, or else the
                            // active screen's view when its channel is selected; otherwise view 0
                            // is used.
                            if (timeSearch.GlobalTracker == true)
                            {
                                int tempIndex = 0;

                                if (displaySearch.FullScreen == true)
                                {
                                    tempIndex = displaySearch.FullScreenViewIndex;
                                }
                                else
                                {
                                    UInt64 selectedMask = timeSearch.SelectedChannelsMask;
                                    int activeViewIndex = (displaySearch.ActiveView == null ? -1 : displaySearch.ActiveView.ScreenNumber);
                                    // The mask must be non-empty, an active view must exist, and
                                    // the bit of the active screen's view must be set. Example:
                                    // with selectedMask 0b0101 and the active screen showing view
                                    // 2, bit 0b0100 is set, so view 2 is a candidate.
                                    if ((selectedMask > 0) && (activeViewIndex != -1) && ((selectedMask & ((UInt64)1 << videoScreens[activeViewIndex].ViewNumber)) != 0))
                                    {
                                        if (videoViews[activeViewIndex].ChannelAttr.LastFrameTimeInUtcSeconds > 0)
                                            tempIndex = videoScreens[activeViewIndex].ViewNumber;
                                    }
                                }

                                CSSearch_CommonMsg msg = new CSSearch_CommonMsg();
                                msg.Init();
                                msg.begin_position = (int)videoViews[tempIndex].ChannelAttr.LastFrameTimeInUtcSeconds;
                                if (msg.begin_position == 0)
                                {
                                    msg.begin_position = (int)timeSearch.PlaybackTrackerGlobalPositionInUTCSeconds;
                                }
                                // Unlike the panorama path, the frame index comes from the view
                                // even when the position falls back to the tracker.
                                msg.index = videoViews[tempIndex].ChannelAttr.LastFrameIndex;
                                // Only channels that are both selected and visible in search get
                                // seeked.
                                msg.channel_mask = timeSearch.SelectedChannelsMask & timeSearch.SearchVisibleChannelsMask;
                                //mode must be 1 because CSimpleSearch use indexes from all view in group.
                                msg.mode = 1; //backward: -1; forward: 1; Group: 2;			
                                msg.precise_position = true;
                                I3Wrapper.ParameterFromCSharp(CS_MSG.CLIENT_SEARCH_SEARCH_BACKWARD, msg, 0);
                            }
                            else
                            {
                                CSSearch_CommonMsg searchMsg = new CSSearch_CommonMsg();
                                // Individual trackers in fullscreen: one one-bit seek for the
                                // fullscreen view. A view with no frame yet falls back to its own
                                // tracker, which is looked up by ScreenNumber.
                                if (displaySearch.FullScreen == true)
                                {
                                    int tempIndex = displaySearch.FullScreenViewIndex;

                                    searchMsg.Init();
                                    searchMsg.begin_position = (int)videoViews[tempIndex].ChannelAttr.LastFrameTimeInUtcSeconds;
                                    if (searchMsg.begin_position == 0)
                                    {
                                        searchMsg.begin_position = (int)timeSearch.GetPlaybackTrackerIndividualPositionInUTCSeconds(videoViews[tempIndex].ScreenNumber);
                                    }
                                    searchMsg.index = videoViews[tempIndex].ChannelAttr.LastFrameIndex;
                                    searchMsg.channel_mask = (1UL << tempIndex);
                                    //mode must be 2 because CSimpleSearch don't use indexes from all view in group and used only last view.
                                    searchMsg.mode = 2; //backward: -1; forward: 1; Group: 2;			
                                    searchMsg.precise_position = true;
                                    I3Wrapper.ParameterFromCSharp(CS_MSG.CLIENT_SEARCH_SEARCH_BACKWARD, searchMsg, 0);
                                }
                                else
                                {
                                    // Outside fullscreen, only layout screens whose view bit is in
                                    // the selected mask are seeked; unselected views are left
                                    // unchanged.
                                    UInt64 selectedMask = timeSearch.SelectedChannelsMask;

                                    int count = displaySearch.GetChannelsNumberForDisplayLayout(true);
                                    for ( int i = 0; i < count; ++i )
                                    {                                
                                        int tempIndex = videoScreens[i].ViewNumber;

                                        if ((selectedMask & ((UInt64)1 << tempIndex)) != 0)
                                        {
                                            searchMsg.Init();
                                            searchMsg.begin_position = (int)videoViews[tempIndex].ChannelAttr.LastFrameTimeInUtcSeconds;
                                            if (searchMsg.begin_position == 0)
                                            {
                                                searchMsg.begin_position = (int)timeSearch.GetPlaybackTrackerIndividualPositionInUTCSeconds(videoViews[tempIndex].ScreenNumber);
                                            }
                                            searchMsg.index = videoViews[tempIndex].ChannelAttr.LastFrameIndex;
                                            searchMsg.channel_mask = (1UL << tempIndex);
                                            //mode must be 2 because CSimpleSearch don't use indexes from all view in group and used only last view.
                                            searchMsg.mode = 2; //backward: -1; forward: 1; Group: 2;			
                                            searchMsg.precise_position = true;
                                            I3Wrapper.ParameterFromCSharp(CS_MSG.CLIENT_SEARCH_SEARCH_BACKWARD, searchMsg, 0);
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // Channel naming, play restart and the repaint all run only when the active
                    // server's tree clone exists and has at least one channel node.
                    ServerTreeNode serverTree = outlookTitlebarWorkMode.ConnectionManagement.GetServerTreeClone(activeServer);
                    string lastChannelName = "";
                    if (serverTree != null && serverTree.Nodes.Count > 0)
                    {
                        // Names are matched only on a fullscreen toggle without panorama, but the
                        // audio update runs for every event that asks for new screen attributes.
                        if(e.IsChangeScreenAttributes)
                        {
                            if (e.Action == DISPLAY_ACTION.FULLSCREEN && displaySearch.UsedPanorama == false)
                            {
                                for (int i = 0; i < videoScreens.Length; ++i)
                                {
                                    bool isFindName = false;
                                    foreach (ChannelTreeNode channelTree in serverTree.Nodes)
                                    {
                                        // Matches the view's channel index against the tree node
                                        // Id; the ViewNumber bound check guards the Views lookup.
                                        // A matched screen gets false as the second argument only
                                        // when the view has half-vertical resolution.
                                        if (videoScreens[i].ViewNumber < videoViews.Length && videoViews[videoScreens[i].ViewNumber].ChannelAttr.Index == channelTree.Id)
                                        {
                                            lastChannelName = channelTree.Name;
                                            timeSearch.SetScreenAttributes(i, videoViews[videoScreens[i].ViewNumber].ViewResolution == VIDEO_DATA_RESOLUTION.VDR_HALF_VERTICAL ? false : true, videoScreens[i].ViewNumber, lastChannelName);
                                            isFindName = true;
                                            break;
                                        }
                                    }
                                    // When no node matches, the screen takes the channel's own
                                    // name and gets false as the second argument.
                                    if (isFindName == false)
                                    {
                                        if (videoScreens[i].ViewNumber < videoViews.Length)
                                        {
                                            lastChannelName = videoViews[videoScreens[i].ViewNumber].ChannelAttr.Name;
                                            timeSearch.SetScreenAttributes(i, false, videoScreens[i].ViewNumber, lastChannelName);
                                        }
                                    }
                                }
                            }
                            timeSearch.UpdateAudioFeatureAfterChangeScreenAttributes();
                        }

                        // The same stop-then-replay sequence as in the offline path, run after the
                        // labels are updated.
                        if (WorkMode == CSEnvironment.WORK_MODE.OFFLINE && searchState != CSEnvironment.SEARCH_STATE.STOPPED)
                        {
                            isSwitchScreen = true;
                            buttonSearchStop_Click(this, EventArgs.Empty);

                            if (searchState == CSEnvironment.SEARCH_STATE.REWINDING)
                                buttonSearchPlay_Toggled(this.buttonSearchPlayBW, EventArgs.Empty);
                            else if (searchState == CSEnvironment.SEARCH_STATE.PLAYING)
                                buttonSearchPlay_Toggled(this.buttonSearchPlayFW, EventArgs.Empty);
                        }

                        timeSearch.Invalidate(false);
                    }

                    break;
                // A view-number change sends no seek; in offline mode the time bar only raises its
                // tracker-changed event again.
                case DISPLAY_ACTION.CHANGE_VIEW_NUMBER:
                    if (WorkMode == CSEnvironment.WORK_MODE.OFFLINE)
                    {
                        timeSearch.GenerateOnTrackerChangedEvent();
                    }
                    break;
            }
        }

        /// <summary>
        /// Toggles the volume control window: it unloads it when loaded and loads it otherwise.
        /// </summary>
        private void buttonSearchAudio_Click(object sender, EventArgs e)
        {
            if (wndVolumeControl.IsLoaded())
            {
                wndVolumeControl.UnloadApplication();
            }
            else
            {
                wndVolumeControl.LoadApplication();
            }
        }

        /// <summary>
        /// Cameras dropped from the site tree onto the search display: search shows recorders
        /// already connected, so the dropped cameras are placed at once and can be played.
        /// </summary>
        private void displaySearch_MultiConnectionHandler(object sender, GraphicControls.Controls.PELBETRO_Specific.Connection_Management.ConnectionChangedEventArgs e)
        {
            // The drop is completed before EnablePlaybackButtons runs, so the button state
            // includes the newly placed cameras.
            displaySearch.ContinueDragDropTreeNode();
            EnablePlaybackButtons();
        }

        private void buttonSearchRefresh_Click(object sender, EventArgs e)
        {
            // The refresh only re-runs the calendar date handler, with null event args, and does
            // nothing while offline search is in use.
            if (this.usingSearchOffline == false)
            {
                this.calendar_OnDateChangedHandler(this, null);
            }
        }                

        /// <summary>
        /// Turns the CSM panel's checked items into a CSSearchSensorList and sends it as a search
        /// by channel or by view. When the event does not come from the primary sender, it sends a
        /// highlight refresh instead. Along the way it maps the checked channel ids to view numbers
        /// for the time bar's selected mask.
        /// </summary>
        private void csmSearch_OnCSMCheckedEventHandler(object Sender, CSMCheckedEventArgs e)
        {
            CSSearchSensorList searchSensorMsg = new CSSearchSensorList();
            searchSensorMsg.Init(64);

            #region set params
            
            StringUtils.CopyStringToSbyteArray("127.0.0.1", searchSensorMsg.server);
            // The type is the record type being searched, and the time is the calendar's selected
            // value in UTC seconds.
            searchSensorMsg.type = (Byte)e.SearchType;
            searchSensorMsg.time = (Int32)calendar.ValueInUtcSeconds;
            if (e.SearchType == RECORD_TYPE.RT_IO1 || e.SearchType == RECORD_TYPE.RT_MOTION)
            {
                foreach (SensorMotionItem sensorItem in e.SensorMotionItems)
                {
                    // Sensor and plain motion searches OR every chosen sensor (or motion) into one
                    // shared mask for all channels.
                    searchSensorMsg.sensorMask |= ((UInt64)1 << (Int32)sensorItem.SensorMotionId);
                }
                // ChannelId n sets bit n; for example, channels 0 and 5 give channelMask 0x21.
                foreach (ChannelItem channelItem in e.ChannelItems)
                {
                    searchSensorMsg.channelMask |= ((UInt64)1 << channelItem.ChannelId);
                }
            }
            else if (e.SearchType == RECORD_TYPE.RT_MULTIPLE_MOTION)
            {
                // For multiple motion, each item sets its zone bit in its own channel's
                // motionMasks entry, so zones stay per channel. Example: channel 2 with zone 3
                // makes motionMasks[2] |= 0x8.
                foreach (SensorMotionItem sensorItem in e.SensorMotionItems)
                {
                    searchSensorMsg.motionMasks[(Int32)sensorItem.ChannelId] |= ((UInt64)1 << (Int32)sensorItem.SensorMotionId);
                }
                foreach (ChannelItem channelItem in e.ChannelItems)
                {
                    searchSensorMsg.channelMask |= ((UInt64)1 << channelItem.ChannelId);
                }
            }

            #endregion

            #region sent signal
            
            // A primary search by view clears the time bar's selection; every other case rebuilds
            // it from channelMask.
            if (e.SearchMode == SEARCH_MODE.BY_VIEW && e.PrimarySender == true)
            {
                timeSearch.SelectedChannelsMask = 0;
            }
            else
            {
                UInt64 tempChannelMaks = 0;
                int tempViewNumber = -1;

                // Maps channel ids on the active server to view numbers, dropping channels that
                // GetViewNumber reports as -1. Example: if channel 4 is shown in view 1, bit 1 is
                // set, giving 0x2. Only the first m_nMaxChannelSupport bits are checked.
                for (int i = 0; i < m_nMaxChannelSupport; ++i)
                {
                    if ((((Int64)1 << i) & (Int64)searchSensorMsg.channelMask) != 0)
                    {
                        tempViewNumber = displaySearch.GetViewNumber(activeServer, i);
                        if (tempViewNumber != -1)
                        {
                            tempChannelMaks |= ((UInt64)1 << tempViewNumber);
                        }                        
                    }
                }
                timeSearch.SelectedChannelsMask = tempChannelMaks;
            }

            // In both modes a primary sender starts the search, and any other sender only
            // refreshes which results are highlighted.
            if (e.SearchMode == SEARCH_MODE.BY_CHANNEL)
            {                
                if (e.PrimarySender == true)
                {                    
                    I3Wrapper.ParameterFromCSharp(CS_MSG.CLIENT_SEARCH_SEARCH_BY_CHANNEL, searchSensorMsg, 0);
                }
                else
                {
                    I3Wrapper.ParameterFromCSharp(CS_MSG.CLIENT_SEARCH_REFRESH_RESULT_HIGHLIGHT, searchSensorMsg, 0);
                }
            }
            else
            {   //e.SearchMode = SEARCH_MODE.BY_VIEW
                {
                    if (e.PrimarySender == true)
                    {
                        I3Wrapper.ParameterFromCSharp(CS_MSG.CLIENT_SEARCH_SEARCH_BY_VIEW, searchSensorMsg, 0);
                    }
                    else
                    {
                        I3Wrapper.ParameterFromCSharp(CS_MSG.CLIENT_SEARCH_REFRESH_RESULT_HIGHLIGHT, searchSensorMsg, 0);
                    }
                }
            }
                        
            #endregion
        }

        /// <summary>
        /// Any change of search mode empties the result list.
        /// </summary>
        private void csmSearch_OnSearchModeChangedEventHandler(object Sender, CSMCheckedEventArgs e)
        {
            this.csmSearchResult.Clear();
        }

        /// <summary>
        /// Offline only: hides the index search window and restores the default filter of motion,
        /// move-detect, multiple-motion and IO1 events, the same filter the button sets when it
        /// closes the window.
        /// </summary>
        private void ClosingIndexSearch()
        {
            if (this.workMode != CSEnvironment.WORK_MODE.OFFLINE)
            {
                return;
            }

            frmIndexSearch.Visible = false;            
            timeSearch.RecordTypeFilter = (RECORD_TYPE.RT_MOTION | RECORD_TYPE.RT_MOVE_DETECT | RECORD_TYPE.RT_MULTIPLE_MOTION | RECORD_TYPE.RT_IO1);
        }

        /// <summary>
        /// Toggles the index search window. Opening it first closes an open or running smart
        /// search, places the window, applies the selected band's filter, clears the results and
        /// asks for the motion and sensor list of every record type on the calendar day. Closing it
        /// restores the default record-type filter.
        /// </summary>
        private void buttonCSMSearch_Click(object sender, EventArgs e)
        {            
            bool tempIsVaild = !frmIndexSearch.Visible;

            if (tempIsVaild == true)
            {
                csmSearch.SearchChannelMask = displaySearch.DisplayChannelMask;

                if (frmSmartSearch.Visible == true || smartSearch.IsSearching)
                {
                    buttonSmartSearch_Click(buttonSmartSearch, EventArgs.Empty);
                }

                // The window is centred vertically on the work-mode tab. Example: form Y 100, tab
                // Y 40, tab height 600 and window height 400 give Y = 100 + 40 + 100 = 240.
                frmIndexSearch.Location = new Point(this.Location.X, this.Location.Y + tabControlWorkMode.Location.Y + (tabControlWorkMode.Height - frmIndexSearch.Height) / 2);
                frmIndexSearch.Visible = true;
                csmSearch.BringToFront();
                csmSearchResult.BringToFront();
                // Called with null args to apply the current band's filter and channel mask
                // without a real band change.
                csmSearch_OnOutlookBarChangedEventHandler(this, null);
                csmSearchResult.Clear();

                CSSearchSensorList searchSensorMsg = new CSSearchSensorList();
                searchSensorMsg.Init(64);
                StringUtils.CopyStringToSbyteArray(activeServer, searchSensorMsg.server);
                searchSensorMsg.type = (Byte)RECORD_TYPE.RT_ALL;
                searchSensorMsg.time = (Int32)calendar.ValueInUtcSeconds;
                // Only the display's enabled channels are listed, and the list is requested for
                // the active server.
                searchSensorMsg.channelMask = displaySearch.EnabledChannelsMask;
                I3Wrapper.ParameterFromCSharp(CS_MSG.CLIENT_SEARCH_REFRESH_MOTION_SENSOR, searchSensorMsg, 0);
            }
            else
            {
                timeSearch.RecordTypeFilter = (RECORD_TYPE.RT_MOTION | RECORD_TYPE.RT_MOVE_DETECT | RECORD_TYPE.RT_MULTIPLE_MOTION | RECORD_TYPE.RT_IO1);
                frmIndexSearch.Visible = false;              
            }
        }

        /// <summary>
        /// Every band change clears the results, sets the time-bar filter from the band and then
        /// copies the panel's selected channels into the time bar.
        /// </summary>
        private void csmSearch_OnOutlookBarChangedEventHandler(object Sender, OutlookBarChangedEventArgs e)
        {
            csmSearchResult.Clear();

            // The panel's band order is fixed: 0 continuous, 1 sensor (IO1), 2 motion. The
            // continuous band, or any other index, shows every event type.
            switch (csmSearch.SelectedBand)
            {
                case 1:
                    timeSearch.RecordTypeFilter = RECORD_TYPE.RT_IO1;
                    break;
                case 2:
                    timeSearch.RecordTypeFilter = RECORD_TYPE.RT_MOTION;
                    break;
                default:
                    timeSearch.RecordTypeFilter = (RECORD_TYPE.RT_MOTION | RECORD_TYPE.RT_MOVE_DETECT | RECORD_TYPE.RT_MULTIPLE_MOTION | RECORD_TYPE.RT_IO1);
                    break;
            }

            timeSearch.SelectedChannelsMask = csmSearch.SelectedChannelsMask;
        }
        
        /// <summary>
        /// Moves the timeline to the picked result. When search is stopped, it also sends a seek to
        /// that time so the matching views are shown.
        /// </summary>
        private void csmSearchResult_OnSelectedCSMResultChangedEventHandler(object Sender, SelectedCSMResultChangedEventArgs e)
        {
            // bắt đầu xử lý trạng thái khi search by channel / by view (by channel / by view ở CSMCheckedEventHandler).
            if (timeSearch.GlobalTracker == true)
            {
                timeSearch.PlaybackTrackerGlobalPositionInUTCSeconds = e.Item.BeginTimeInUtcSeconds;
            }
            else
            {
                // e.Item.Mode có 2 giá trị mode: SearchMode.BY_CHANNEL, SearchMode.BY_VIEW=> Bắt buộc phải 
                // kiểm tả điều kiện và mới lấy được channelId, hay viewId
                int channelId = -1;
                if (e.Item.Mode == SEARCH_MODE.BY_CHANNEL)                
                    channelId = e.Item.Channel.ChannelId;
                else if (e.Item.Mode == SEARCH_MODE.BY_VIEW)
                    channelId = e.Item.SensorMotion.ChannelId;

                // channelId stays -1 for any other mode, and then no individual tracker is moved.
                if (channelId >= 0)
                    timeSearch.SetPlaybackTrackerIndividualPositionInUTCSeconds(channelId, e.Item.BeginTimeInUtcSeconds);
            }
            // kết thúc xử lý trạng thái khi search by channel / by view
                                               
            //xử lý vẽ lại time line: select lại các channel và change playback tracker.
            timeSearch.PlaybackTrackerGlobalPositionInUTCSeconds = e.Item.BeginTimeInUtcSeconds;

            // Kiểm tra đang tìm kiếm hay không.
            if (searchState != CSEnvironment.SEARCH_STATE.STOPPED)
                return;

            // gửi signal để highlight view
            CSSearch_CommonMsg searchMsg = new CSSearch_CommonMsg();
            searchMsg.Init();
            searchMsg.begin_position = (int)e.Item.BeginTimeInUtcSeconds;
            // The seek mask keeps channels that have recorded data, are visible and are selected.
            // Example: recorded 0b1110, visible 0b0111 and selected 0b0011 give 0b0010.
            searchMsg.channel_mask = timeSearch.IsRecordedData() & displaySearch.VisibleChannelsMask;
            searchMsg.channel_mask &= timeSearch.SelectedChannelsMask;
            I3Wrapper.ParameterFromCSharp(CS_MSG.CLIENT_SEARCH_SEARCH_BACKWARD, searchMsg, 0);
        }
        
        /// <summary>
        /// Keeps the result panel docked to the right edge of the CSM panel with their tops aligned
        /// whenever the panel moves.
        /// </summary>
        private void csmSearch_Move(object sender, EventArgs e)
        {
            csmSearchResult.Left = csmSearch.Left + csmSearch.Width;
            csmSearchResult.Top = csmSearch.Top;
        }

        /// <summary>
        /// Called when the smart search was start and stopped.
        /// </summary>
        /// <param name="bStart">true if smart search was started.</param>
        internal void ChageToSmartSearch(bool bStart)
        {
            // From a non-UI thread it Invokes SetMainFormDelegate, and does nothing if that
            // delegate is null. On the UI thread it calls SetMainForm directly. Both paths pass
            // CHANGE_SMART_SEARCH_STATE with bStart.
            if (this.InvokeRequired)
            {
                if (this.SetMainFormDelegate != null)
                    this.Invoke(this.SetMainFormDelegate, this, new ThreadMainFormEventArgs(MAIN_FORM_ACTION.CHANGE_SMART_SEARCH_STATE, bStart));
            }
            else
            {
                SetMainForm(this, new ThreadMainFormEventArgs(MAIN_FORM_ACTION.CHANGE_SMART_SEARCH_STATE, bStart));
            }
        }

        /// <summary>
        /// Offline only: stops a running smart search, hides and resets its window, and returns the
        /// display to tracker resizing with zoom, resize and fullscreen switching re-enabled.
        /// </summary>
        private void ClosingSmartSearch()
        {
            if (this.workMode != CSEnvironment.WORK_MODE.OFFLINE)
            {
                return;
            }

            if (smartSearch.IsSearching)
            {
                // Stop is set before the FINISH change is handled.
                smartSearch.Stop = true;
                smartSearch_SmartSearchChanged(this, new SmartSearchChangedEventArgs(SMART_SEARCH_CHANGE_ACTION.FINISH));
            }

            frmSmartSearch.Visible = false;
            smartSearch.ResetAll();

            // Outside fullscreen layout the smart-search button is disabled when the window
            // closes.
            if (this.displaySearch.DisplayLayout != DISPLAY_LAYOUT.FULLSCREEN)
                this.buttonSmartSearch.Enabled = false;

            this.displaySearch.SmartSearchEnabled = false;
            this.displaySearch.IsObjectSearch = false;
            this.displaySearch.Resize_Action = Display.SEARCH_RESIZE_ACTION.RESIZE_TRACKER;
            this.displaySearch.ResizeSearchScreen();

            this.buttonSearchZoom.Enabled = true;
            this.buttonDisplayLayoutSearchSwitchToFS.Enabled = true;
            this.buttonSearchResize.Enabled = true;
        }

        /// <summary>
        /// Three-way toggle: a running search is stopped and its window hidden; a hidden window is
        /// opened; a shown but idle window is closed. Opening closes index search and the bookmark
        /// form first, then locks zoom, resize and fullscreen switching until the window closes.
        /// </summary>
        private void buttonSmartSearch_Click(object sender, EventArgs e)
        {
            if (smartSearch.IsSearching)
            {
                smartSearch.Stop = true;
                smartSearch_SmartSearchChanged(this, new SmartSearchChangedEventArgs(SMART_SEARCH_CHANGE_ACTION.FINISH));
                frmSmartSearch.Visible = false;

                this.displaySearch.SmartSearchEnabled = false;
                this.displaySearch.IsObjectSearch = false;
            }
            else if (frmSmartSearch.Visible == false)
            {
                // Index search is closed through its own click handler so its filter and window
                // state are reset together.
                if (csmSearch.Visible == true)
                {
                    buttonCSMSearch_Click(buttonCSMSearch, EventArgs.Empty);
                }

                if (bookMarkForm.Visible == true)
                {
                    bookMarkForm.Visible = false;
                    bookMarkForm.InvisibleFormEvent();
                    // The panorama button is re-enabled only outside fullscreen.
                    this.buttonPanorama.Enabled = !(this.displaySearch.FullScreen);
                }

                frmSmartSearch.Location = new Point(this.Location.X, this.PointToScreen(this.tabControlWorkMode.Location).Y);
                frmSmartSearch.Visible = true;
                smartSearch.ResetAll();
                
                // The smart search starts at the global tracker position, or at the individual
                // tracker of the fullscreen view's screen.
                int position = (timeSearch.GlobalTracker == true ? (int)timeSearch.PlaybackTrackerGlobalPositionInUTCSeconds : 
                    (int)timeSearch.GetPlaybackTrackerIndividualPositionInUTCSeconds(displaySearch.FullScreenView.ScreenNumber));

                smartSearch.SetSmartSearchTime(position);

                this.displaySearch.SmartSearchEnabled = true;
                this.displaySearch.IsObjectSearch = true;
                // The areas are drawn on the stopped frame: a stopped search (SetSearchState) has
                // left the display's selection areas disabled.
                this.displaySearch.SelectionAreaCollectionEnable = true;
                // Resize_Action is set before ResizeSearchScreen so that the call uses the new
                // action.
                this.displaySearch.Resize_Action = Display.SEARCH_RESIZE_ACTION.IGNORE;
                this.displaySearch.ResizeSearchScreen();

                this.buttonSearchZoom.Enabled = false;
                this.buttonDisplayLayoutSearchSwitchToFS.Enabled = false;
                this.buttonSearchResize.Enabled = false;
            }
            else
            {
                frmSmartSearch.Visible = false;

                // Outside fullscreen layout the smart-search button is disabled on close, as in
                // ClosingSmartSearch.
                if (this.displaySearch.DisplayLayout != DISPLAY_LAYOUT.FULLSCREEN)
                    this.buttonSmartSearch.Enabled = false;

                this.displaySearch.SmartSearchEnabled = false;
                this.displaySearch.IsObjectSearch = false;
                this.displaySearch.Resize_Action = Display.SEARCH_RESIZE_ACTION.RESIZE_TRACKER;
                this.displaySearch.ResizeSearchScreen();

                this.buttonSearchZoom.Enabled = true;
                this.buttonDisplayLayoutSearchSwitchToFS.Enabled = true;
                this.buttonSearchResize.Enabled = true;
            }
        }

        #endregion

        #endregion
    }
}
