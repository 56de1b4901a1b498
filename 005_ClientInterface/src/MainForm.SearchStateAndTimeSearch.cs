/*
 * Keeps the search screen's controls in step with playback and sends the matching search requests
 * to the native layer through I3Wrapper. SetSearchState records whether playback is stopped,
 * forward or backward, and enables or locks the controls to match. When stopped, it also resubmits
 * any queued CALVIZA, KSearch or EMS history. The time-search, bookmark-form and calendar handlers
 * turn user actions into CSSearch_CommonMsg and related messages, narrowed by masks of channel
 * bits. CheckSelectedChannelsBeforePlayback stores selectedChannelsMaskForPlayback, and the
 * position-changed handler later reads it while playback is running, so it must run before
 * playback starts.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.Resources;
using System.Windows.Forms;
using GraphicControls.Controls;
using CPPWrapper;
using GraphicControls.Controls.PELBETRO_Specific.Main_Form;
using GraphicControls.Controls.PELBETRO_Specific.Video_Display;
using GraphicControls.Controls.Misc;
using CSEnvironment;
using GraphicControls.Controls.Buttons;
using GraphicControls.Controls.PELBETRO_Specific.Parent;
using GraphicControls.Controls.PELBETRO_Specific.Search.Time_Search;
using GraphicControls.Controls.PELBETRO_Specific.Search.CSM_search;
using GraphicControls.Controls.TabControls;
using GraphicControls.Controls.PELBETRO_Specific.Globalization_Interface;
using GraphicControls.Controls.PELBETRO_Specific.Dump_Form;


namespace ClientInterface
{
	public partial class MainForm : GraphicControls.Controls.PELBETRO_Specific.Main_Form.MainForm, GraphicControls.Controls.PELBETRO_Specific.Globalization_Interface.GlobalizationInterface
    {
        /// <summary>
        /// Applies a playback state to the search UI. SEARCH_STATE_NONE unlocks the channel, date,
        /// time and search controls and resubmits queued histories; SEARCH_STATE_FW and
        /// SEARCH_STATE_BW lock the same controls and light the matching play button. Any other
        /// value only updates the stored state.
        /// </summary>
        private void SetSearchState(CSEnvironment.SEARCH_STATE _searchState)
        {
            // The field is written before anything else, so code that reads searchState during the
            // calls below already sees the new state.
            searchState = _searchState;
            if (this.workMode == CSEnvironment.WORK_MODE.WORK_MODE_SEARCH)
            {
                // The display only follows the state while search work mode is active; in other
                // modes only the field above changes.
                this.displaySearch.SearchState = _searchState;
            }
            // Declared outside the switch so the forward case can use it as its loop counter.
            int ch;
            switch (_searchState)
            {
                case CSEnvironment.SEARCH_STATE.SEARCH_STATE_NONE:
                    {
                        // -1 clears the channel shown as playing audio; the forward case sets it
                        // to a real channel.
                        this.timeSearch.ButtonAudioEnabled = true;
                        this.timeSearch.AudioPlayingChannel = -1;
                        this.buttonSearchPlayFW.Active = false;
                        this.buttonSearchPlayBW.Active = false;
                        // DisableEnableResultListView is called here only when CSMResultListView
                        // is false, and in the FW and BW cases only when it is true.
                        if (!this.csmSearchResult.CSMResultListView)
                        {
                            this.csmSearchResult.DisableEnableResultListView();
                            this.csmSearch.Enabled = true;
                        }
                        this.timeSearch.SetCanSelectChannels(true);
                        this.timeCurrent.Enabled = true;
                        // Menu items for disabling views and resetting digital zoom come back only
                        // when some view is enabled and the search is not offline. Otherwise they
                        // keep whatever state they had.
                        if ((this.displaySearch.NumberEnabledViews > 0) && (!usingSearchOffline))
                        {
                            this.menuItemDisableAll.Enabled = true;
                            this.menuItemResetDigital.Enabled = true;
                        }
                        this.calendar.CanChangeDate = true;
                        this.smartSearch.SetCanSelectResultMT(true);
                        if ((this.workMode == CSEnvironment.WORK_MODE.WORK_MODE_SEARCH) && this.displaySearch.FullScreen)
                        {
                            this.tabPageImage.Enabled = true;
                        }
                        this.SetEnableSearchFunctions(true);

                        // A queued history is resubmitted when its server flag is set, and again
                        // when its searching, check-mode and stop-channel flags line up. The two
                        // tests are independent, so either one, both or neither may pass in one
                        // call.
                        if (this.csCALVIZA_HistoryInQueue != null)
                        {
                            if (this.bCALVIZA_NeedStopPreviousServer)
                            {
                                this.SetCALVIZASearchHistory(csCALVIZA_HistoryInQueue);
                            }
                            // Unlike the EMS branch, CALVIZA and KSearch also wait until their
                            // set-position timer is not running.
                            if (bCALVIZA_Searching && !bCALVIZA_NeedCheckSearchMode && bCALVIZA_NeedStopPreviousChannel && (!this.bCALVIZA_RunSetPositionTimer))
                            {
                                this.SetCALVIZASearchHistory(csCALVIZA_HistoryInQueue);
                            }
                        }

                        if (this.csKSearch_HistoryInQueue != null)
                        {
                            if (this.bKSearch_NeedStopPreviousServer)
                            {
                                this.SetKSearchSearchHistory(csKSearch_HistoryInQueue);
                            }
                            if (bKSearch_Searching && !bKSearch_NeedCheckSearchMode && bKSearch_NeedStopPreviousChannel && (!this.bKSearch_RunSetPositionTimer))
                            {
                                this.SetKSearchSearchHistory(csKSearch_HistoryInQueue);
                            }
                        }
                        // Same resubmission as the two branches above, without the set-position
                        // timer check.
                        if (this.csEMS_HistoryInQueue != null)
                        {
                            if (this.bEMS_NeedStopPreviousServer)
                            {
                                this.SetEMSSearchHistory(csEMS_HistoryInQueue);
                            }
                            if (bEMS_Searching && !bEMS_NeedCheckSearchMode && bEMS_NeedStopPreviousChannel)
                            {
                                this.SetEMSSearchHistory(csEMS_HistoryInQueue);
                            }
                        }
                        
                        break;
                    }
                case CSEnvironment.SEARCH_STATE.SEARCH_STATE_FW:
                    {

                        // Audio selection is locked while playing forward; the NONE case turns it
                        // back on.
                        this.timeSearch.ButtonAudioEnabled = false;
                        // Picks the lowest-numbered channel whose bit is set in the audio mask.
                        // For mask 0b1010 the loop stops at ch = 1. If no bit below
                        // m_nMaxChannelSupport is set, AudioPlayingChannel keeps its previous
                        // value.
                        for (ch = 0; ch < m_nMaxChannelSupport; ch++)
                        {
                            if (((ulong)this.timeSearch.SelectedAudioChannelsMask & (1UL << ch)) != 0)
                            {
                                this.timeSearch.AudioPlayingChannel = ch;
                                break;
                            }
                        }

                        // Called only when the list view flag is true, the opposite of the NONE
                        // case.
                        if (this.csmSearchResult.CSMResultListView)
                        {
                            this.csmSearchResult.DisableEnableResultListView();
                            this.csmSearch.Enabled = false;
                        }
                        // Result selection is locked only while the smart search window is
                        // visible, but NONE unlocks it every time.
                        if (this.frmSmartSearch.Visible)
                        {
                            this.smartSearch.SetCanSelectResultMT(false);
                        }
                        this.timeSearch.SetCanSelectChannels(false);
                        this.timeCurrent.Enabled = false;
                        this.menuItemDisableAll.Enabled = false;
                        this.calendar.CanChangeDate = false;
                        if ((this.workMode == CSEnvironment.WORK_MODE.WORK_MODE_SEARCH) && this.displaySearch.FullScreen)
                        {
                            this.tabPageImage.Enabled = false;
                        }
                        this.SetEnableSearchFunctions(false);
                        // The Toggled handler is detached while Active is set, so marking the
                        // button active from code does not run buttonSearchPlay_Toggled as if the
                        // user had pressed it.
                        if (!this.buttonSearchPlayFW.Active)
                        {
                            this.buttonSearchPlayFW.Toggled -= new EventHandler(this.buttonSearchPlay_Toggled);
                            this.buttonSearchPlayFW.Active = true;
                            this.buttonSearchPlayFW.Toggled += new EventHandler(this.buttonSearchPlay_Toggled);
                        }
                        break;
                    }
                case CSEnvironment.SEARCH_STATE.SEARCH_STATE_BW:
                    {
                        // Same locking as the forward case, except that AudioPlayingChannel is
                        // left unchanged here.
                        this.timeSearch.ButtonAudioEnabled = false;
                        if (this.csmSearchResult.CSMResultListView)
                        {
                            this.csmSearchResult.DisableEnableResultListView();
                            this.csmSearch.Enabled = false;
                        }
                        if (this.frmSmartSearch.Visible)
                        {
                            this.smartSearch.SetCanSelectResultMT(false);
                        }
                        this.timeSearch.SetCanSelectChannels(false);
                        this.timeCurrent.Enabled = false;
                        this.menuItemDisableAll.Enabled = false;
                        this.calendar.CanChangeDate = false;
                        if ((this.workMode == CSEnvironment.WORK_MODE.WORK_MODE_SEARCH) && this.displaySearch.FullScreen)
                        {
                            this.tabPageImage.Enabled = false;
                        }
                        this.SetEnableSearchFunctions(false);
                        // Same handler detach around Active as for the forward button.
                        if (!this.buttonSearchPlayBW.Active)
                        {
                            this.buttonSearchPlayBW.Toggled -= new EventHandler(this.buttonSearchPlay_Toggled);
                            this.buttonSearchPlayBW.Active = true;
                            this.buttonSearchPlayBW.Toggled += new EventHandler(this.buttonSearchPlay_Toggled);
                        }
                        break;
                    }
            }
        }

        /// <summary>
        /// Turns time-search control events into display updates, seek requests, bookmark form
        /// updates or dump sessions, depending on e.Action.
        /// </summary>
        private void timeSearch_TimeSearchChanged(object Sender, TimeSearchChangedEventArgs e)
        {
            // The time zone is written back into the event args before any branch runs.
            e.TimeZone = timeSearch.TimeZone;
            bool bTrackerChanged = false;
            switch (e.Action)
            {
                case TIME_SEARCH_ACTION.TIME_SEARCH_ACTION_UPDATE_VIEW:
                    // The bookmark form is told which channels have data only while it is shown.
                    if (this.bookMarkForm.Visible)
                    {
                        this.bookMarkForm.UpdateChannelMask(e.ChannelsWithDataMask);
                    }
                    if (!this.timeSearch.UsedPanorama)
                    {
                        // Views are matched to channels by position: view i is viewable only if
                        // bit i of ChannelsWithDataMask is set. For mask 0b101 with three views,
                        // views 0 and 2 become viewable and view 1 does not.
                        View_Descriptor[] Views = this.displaySearch.Views;
                        int count = Views.Length;
                        for (int i = 0; i < count; i++)
                        {
                            if ((((long)1 << i) & (long)e.ChannelsWithDataMask) != 0)
                            {

                                // Only views that were not viewable before take action; views
                                // already viewable are left alone.
                                if (!Views[i].IsViewable)
                                {
                                    Views[i].IsViewable = true;
                                    if (!this.timeSearch.GlobalTracker)
                                    {
                                        // With individual trackers, each newly viewable channel
                                        // gets its own seek, in mode 2, at that channel's own
                                        // tracker position, with only its bit set in the mask.
                                        CSSearch_CommonMsg cm = new CSSearch_CommonMsg();
                                        cm.Init();
                                        cm.begin_position = (int)this.timeSearch.GetPlaybackTrackerIndividualPositionInUTCSeconds(i);
                                        cm.channel_mask = (ulong)1 << i;
                                        cm.frames_to_skip = 0;
                                        cm.mode = 2;
                                        I3Wrapper.ParameterFromCSharp((CS_MSG)CPPWrapper.MSG.CS_MSG_SEARCH_COMMON, cm);
                                    }
                                    else
                                    {
                                        // With the global tracker, per-view seeks are skipped and
                                        // a single tracker-changed event is raised after the loop.
                                        bTrackerChanged = true;
                                    }
                                }
                            }
                            else
                            {
                                Views[i].IsViewable = false;
                            }
                        }
                        if (bTrackerChanged)
                        {
                            // A pending back-from-dump state is cleared before the regenerated
                            // tracker event runs.
                            if (this.backFromDumpForm)
                            {
                                this.backFromDumpForm = false;
                            }
                            this.timeSearch.GenerateOnTrackerChangedEvent();
                        }
                        else
                        {
                            // If full screen is showing a view whose channel bit is now clear,
                            // full screen is left and the display-changed handler runs as though
                            // the display had been updated. For FullScreenViewIndex 2 and mask
                            // 0b011, bit 2 is clear, so full screen is exited.
                            if ((this.displaySearch.FullScreen) && (((long)e.ChannelsWithDataMask & ((long)1 << this.displaySearch.FullScreenViewIndex)) == 0))
                            {
                                this.displaySearch.SwitchFullScreen(this.displaySearch.FullScreenView.ScreenNumber);
                                displaySearch_OnDisplayChangedEventHandler(this, new DisplayChangedEventArgs(DISPLAY_ACTION.DISPLAY_ACTION_UPDATE_VIEW, false));
                            }
                        }
                        // Invalidate(true) repaints the display and its child controls after any
                        // change in viewability.
                        this.displaySearch.Invalidate(true);
                    }
                    else
                    {
                        // UsedPanorama
                        if (this.timeSearch.PanoramaChannel != this.displaySearch.PanoramaChannel)
                        {

                            // Work is done only when the tracker's panorama channel differs from
                            // the display's; UpdateDisplaySearchPanoramaChannel and the line below
                            // keep the two equal afterwards.
                            int CurrChannel = this.timeSearch.PanoramaChannel;
                            // For -1 no zoom is copied, but the channel is still stored and the
                            // seek is still sent.
                            if (CurrChannel != -1)
                            {
                                // The panorama channel indexes ViewsBeforePanarama, and that
                                // view's ChannelAttr.Index picks the channel whose digital zoom
                                // settings are copied.
                                int ch = this.displaySearch.ViewsBeforePanarama[CurrChannel].ChannelAttr.Index;
                                DIGITAL_ZOOM_INFO[] dis_info = this.GetZoomInfo(this.activeServer, WORK_MODE.WORK_MODE_SEARCH);

                                View_Descriptor[] searchViews = this.displaySearch.Views;
                                // With BLT_METHOD_SIMPLE every search view gets the zoom; with any
                                // other method only view 0 does.
                                if (this.displaySearch.BltMethod == BLT_METHOD.BLT_METHOD_SIMPLE)
                                {
                                    //Set Zoom In
                                    for (int i = 0; i < searchViews.Length; i++)
                                    {
                                        searchViews[i].ZoomInfo.CopyFrom(dis_info[ch]);
                                    }
                                }
                                else
                                {
                                    searchViews[0].ZoomInfo.CopyFrom(dis_info[ch]);
                                }
                            }

                            this.displaySearch.PanoramaChannel = CurrChannel;
                            CSSearch_CommonMsg cm = new CSSearch_CommonMsg();
                            cm.Init();
                            // The seek starts at the global tracker position, or at the panorama
                            // channel's own tracker position when trackers are individual.
                            if (this.timeSearch.GlobalTracker)
                            {
                                cm.begin_position = (int)this.timeSearch.PlaybackTrackerGlobalPositionInUTCSeconds;
                            }
                            else
                            {
                                cm.begin_position = (int)this.timeSearch.GetPlaybackTrackerIndividualPositionInUTCSeconds(this.timeSearch.PanoramaChannel);
                            }

                            cm.channel_mask = this.timeSearch.SelectedChannelsMask;
                            // The mode byte follows the tracker type: 1 with the global tracker, 2
                            // with individual trackers. The same pairing is used throughout this
                            // file.
                            cm.mode = (this.timeSearch.GlobalTracker) ? ((byte)1) : ((byte)2);
                            I3Wrapper.ParameterFromCSharp((CS_MSG)CPPWrapper.MSG.CS_MSG_SEARCH_COMMON, cm);
                            // Image processing on the display is cleared after the seek request,
                            // once the panorama channel has changed.
                            this.displaySearch.ImageProcessingClean();
                        }
                    }
                    break;
                case TIME_SEARCH_ACTION.TIME_SEARCH_ACTION_POSITION_CHANGED:
                    {
                        // Set before any early exit, so the flag is raised even when no seek
                        // request goes out.
                        isRequestSetPos = true;

                        #region Bookmark Mode.
                        // A bookmark stored by the ACTIVATE branch of bookMarkForm_BookMarkChanged
                        // while the date was changing is activated here, on the first position
                        // change after it. The flag is cleared first, so this happens only once.
                        if (bookMark.Active)
                        {
                            bookMark.Active = false;
                            this.timeSearch.ActivateBookMark(bookMark.BookMarkListViewItem);
                            return;
                        }
                        #endregion

                        // No seek request is sent while waiting for an image or while a PAC search
                        // is running.
                        if (bPac_WaitForImage == true)
                        {
                            return;
                        }

                        #region PACSearch
                        if (bPAC_PACSearchStarted) return;
                        #endregion

                        #region CALVIZA --> Twice PositionChanged Events, Must do.

                        // While a CALVIZA, KSearch or EMS search is running, break skips sending a
                        // seek request but still leaves the flag set. While waiting for ready,
                        // return skips it in the same way. The region titles note that these
                        // searches raise two position events.
                        if (this.bCALVIZA_Searching) break;
                        if (this.bCALVIZA_WaitForReady) return;
                        #endregion

                        #region KSearch --> Twice PositionChanged Events, Must do.

                        if (this.bKSearch_Searching) break;
                        if (this.bKSearch_WaitForReady) return;
                        #endregion

                        #region EMS --> Twice PositionChanged Events, Must do.
                        if (this.bEMS_Searching) break;
                        if (this.bEMS_WaitForReady) return;
                        #endregion

                        // The open bookmark form is prepared for a new bookmark at the new
                        // position, numbered one past the current count: with 3 bookmarks it is
                        // named "BookMark #4".
                        if (this.bookMarkForm.Visible)
                        {
                            this.bookMarkForm.SetChannelViews(this.displaySearch.Views);
                            this.bookMarkForm.Init(e.PositionInUTCSeconds, this.timeSearch.SelectedChannelsMask, "BookMark #" + (this.bookMarkForm.BookMarksCount + 1).ToString());
                        }
                        // Only the global tracker drives the current-time display.
                        if (this.timeSearch.GlobalTracker)
                        {
                            SetCurrentTime(e.PositionInUTCSeconds, false);
                        }

                        CSSearch_CommonMsg cm = new CSSearch_CommonMsg();
                        cm.Init();
                        cm.begin_position = (int)e.PositionInUTCSeconds;
                        // Global tracker: every channel that has data and is visible. Individual
                        // tracker: only the moved channel. forceToStartSmartSearch is set when
                        // that channel is not visible; for index 3 and visible mask 0b0111, 0b1000
                        // & 0b0111 = 0, so it is true.
                        if (this.timeSearch.GlobalTracker)
                        {
                            cm.channel_mask = e.ChannelsWithDataMask & this.displaySearch.VisibleChannelsMask;
                            cm.forceToStartSmartSearch = false;
                        }
                        else
                        {
                            cm.channel_mask = (ulong)1 << e.IndividualChannelIndex;
                            ulong visibleChannels = cm.channel_mask & this.displaySearch.VisibleChannelsMask;
                            cm.forceToStartSmartSearch = (visibleChannels == 0);
                        }
                        cm.audio_mask = this.timeSearch.SelectedAudioChannelsMask;
                        // When the event asks for it, both dump-form flags are cleared, so the
                        // dump-form block below is skipped for this event.
                        if (e.ClearBackFromDumpFormFlag)
                        {
                            this.backFromDumpForm = false;
                            this.setTrackerPosToFrame = false;
                        }
                        // After returning from the dump form, the mask is widened to all visible
                        // channels when snapshot backup is on. With it off, the overlay is cleared
                        // and every channel with data is used.
                        if (this.backFromDumpForm)
                        {
                            if (this.dumpForm.SnapshotBackupEnabled)
                            {
                                // Go to last frame.
                                cm.channel_mask = this.displaySearch.VisibleChannelsMask;
                            }
                            else if (!this.dumpForm.SnapshotBackupEnabled)
                            {
                                this.displaySearch.OverlayClean();
                                cm.channel_mask = e.ChannelsWithDataMask;
                            }
                            // When set, the seek targets an exact frame from the dump form rather
                            // than a whole second, using its time and frame index.
                            if (this.setTrackerPosToFrame)
                            {
                                cm.begin_position = (int)this.dumpForm.SearchFrameTimeInUTCSeconds;
                                cm.precise_position = true;
                                cm.index = this.dumpForm.SearchFrameIndex;
                            }

                        }
                        // In panorama, the mask is reset to channels that are both selected and
                        // search-visible. If none are left, the handler returns without sending
                        // anything, although isRequestSetPos stays set.
                        if (this.displaySearch.UsedPanorama)
                        {
                            cm.channel_mask = this.timeSearch.SelectedChannelsMask & this.timeSearch.SearchVisibleChannelsMask;
                            if (cm.channel_mask == 0)
                            {
                                return;
                            }
                            this.UpdateDisplaySearchPanoramaChannel();
                            // Outside BLT_METHOD_SIMPLE the panorama is drawn in view 0, so only
                            // view 0 receives the panorama channel's zoom. This mirrors the
                            // UPDATE_VIEW branch.
                            if (this.displaySearch.BltMethod != BLT_METHOD.BLT_METHOD_SIMPLE)
                            {
                                DIGITAL_ZOOM_INFO[] dis_info = this.GetZoomInfo(this.activeServer, WORK_MODE.WORK_MODE_SEARCH);

                                //===set zoom ratio of Panorama====
                                //Digital Zoom
                                int ch = this.displaySearch.ViewsBeforePanarama[this.timeSearch.PanoramaChannel].ChannelAttr.Index;
                                this.displaySearch.Views[0].ZoomInfo.CopyFrom(dis_info[ch]);
                            }

                            if (this.backFromDumpForm)
                            {
                                this.backFromDumpForm = false;
                            }
                        }
                        if (this.timeSearch.GlobalTracker)
                        {
                            cm.mode = 1;
                        }
                        else
                        {
                            cm.mode = 2;
                        }
                        // During playback the mask comes from the playback masks. With the global
                        // tracker, ChannelMaskForPlayback replaces it. With individual trackers,
                        // it is intersected with the mask stored by
                        // CheckSelectedChannelsBeforePlayback.
                        if (this.searchState != CSEnvironment.SEARCH_STATE.SEARCH_STATE_NONE)
                        {
                            if (this.timeSearch.GlobalTracker)
                            {
                                cm.channel_mask = this.ChannelMaskForPlayback;
                            }
                            else
                            {
                                cm.channel_mask = cm.channel_mask & this.selectedChannelsMaskForPlayback;
                            }
                        }
                        // This last intersection runs on every path, so a channel that is not
                        // selected in the time-search control is never requested, whatever the
                        // earlier steps set.
                        cm.channel_mask = cm.channel_mask & this.timeSearch.SelectedChannelsMask;
                        // The frame delay comes from the delay track bar, cast to ushort.
                        cm.frame_delay = (ushort)this.trackBarSearchDelay.Value;
                        // Each request brings one frame, which a panorama puts on its next tile:
                        // stopped, the panorama asks once for each of its tiles.
                        int requests = (this.displaySearch.UsedPanorama && this.searchState == CSEnvironment.SEARCH_STATE.SEARCH_STATE_NONE) ? Math.Max(1, this.displaySearch.MaxPanomara) : 1;
                        // When the panorama is stopped with MaxPanomara 4, the same message is
                        // sent 4 times. Math.Max keeps it at one request when MaxPanomara is 0 or
                        // negative; in any other case one request is sent.
                        for (int i = 0; i < requests; i++)
                            I3Wrapper.ParameterFromCSharp((CS_MSG)CPPWrapper.MSG.CS_MSG_SEARCH_COMMON, cm);
                        break;
                    }
                case TIME_SEARCH_ACTION.TIME_SEARCH_ACTION_BOOKMARK_ADDED:
                    // The form is prepared at the event position whether it is shown or hidden.
                    bookMarkForm.SetChannelViews(this.displaySearch.Views);
                    this.bookMarkForm.Init(e.PositionInUTCSeconds, this.timeSearch.SelectedChannelsMask, "BookMark #" + (this.bookMarkForm.BookMarksCount + 1).ToString());
                    // Only a hidden form is moved and shown. It is left-aligned with the work-mode
                    // tab control, and its bottom edge sits at the top of the time-search control,
                    // both in screen coordinates. The panorama button stays disabled while the
                    // form is open; BOOKMARK_ACTION_BOOKMARK_CLOSE turns it back on.
                    if (!this.bookMarkForm.Visible)
                    {
                        this.bookMarkForm.Location = new Point(base.PointToScreen(this.tabControlWorkMode.Location).X, base.PointToScreen(this.timeSearch.Location).Y - this.bookMarkForm.Height);
                        this.bookMarkForm.Visible = true;
                        this.buttonPanorama.Enabled = false;
                    }
                    break;
                case TIME_SEARCH_ACTION.TIME_SEARCH_ACTION_MARK_OUT:
                    // The marked range becomes a new dump session for the channels with data. The
                    // start and end seconds are cast to int before becoming doubles, so any
                    // fraction is dropped: 1000.7 becomes 1000.0.
                    DumpSessionListViewItem seesionListViewItem = new DumpSessionListViewItem(this.dumpForm, -1, "No Name", false, false, this.ActiveServer, e.ChannelsWithDataMask, SOURCE_DEVICE.DEVICE_CD_DVD_STR, 1, EXPORT_FORMAT.EXPORT_FORMAT_I3R_ONLY_STR, EXPORT_DESTINATION.EXPORT_DESTINATION_DRAFT_STR, this.dumpForm.CurrentFccHandler, (double)((int)e.StartPositionInUTCSeconds), (double)((int)e.EndPositionInUTCSeconds), DUMP_SESSION_STATUS.DUMP_SESSION_STATUS_NONE);
                    this.dumpForm.AddDumpSession(seesionListViewItem);
                    break;
            }
        }

        /// <summary>
        /// Keeps the display's panorama channel equal to the tracker's; UPDATE_VIEW compares the
        /// two to decide whether to re-seek.
        /// </summary>
        private void UpdateDisplaySearchPanoramaChannel()
        {
            this.displaySearch.PanoramaChannel = this.timeSearch.PanoramaChannel;
        }

        /// <summary>
        /// Checking the box switches to individual per-channel trackers, and unchecking it goes
        /// back to the global tracker.
        /// </summary>
        private void checkBoxIndividualSearch_CheckedChanged(object sender, EventArgs e)
        {
            this.timeSearch.GlobalTracker = !this.checkBoxIndividualSearch.Checked;
            // New bookmarks can be added only in global tracker mode.
            this.bookMarkForm.CanAddBookMark = this.timeSearch.GlobalTracker;
            CSSearch_CommonMsg cm = new CSSearch_CommonMsg();
            cm.Init();
            cm.mode = (this.checkBoxIndividualSearch.Checked) ? ((byte)2) : ((byte)1);
            // User input is disabled before the request and is not turned back on in this method.
            this.DisableUserInput();
            I3Wrapper.ParameterFromCSharp((CS_MSG)CPPWrapper.MSG.CS_MSG_SEARCH_SHOW_BACK_IMAGE, cm);
            // The current-time panel works only with the global tracker, and any audio channel
            // selection is dropped on every switch.
            this.panelCurrentTime.Enabled = !this.checkBoxIndividualSearch.Checked;
            timeSearch.SelectedAudioChannelsMask = 0;
        }

        /// <summary>
        /// Mirrors bookmark form actions onto the time-search control or the native layer. The add
        /// and remove actions return straight away; the other actions break out of the switch.
        /// </summary>
        private void bookMarkForm_BookMarkChanged(object sender, ThreadBookMarkEventArgs e)
        {
            switch (e.Action)
            {
                case BOOKMARK_ACTION.BOOKMARK_ACTION_ADD:
                    this.timeSearch.AddBookMark(e.BookMarkListViewItem);
                    return;
                case BOOKMARK_ACTION.BOOKMARK_ACTION_REMOVE:
                    this.timeSearch.RemoveBookMark(e.BookMarkListViewItem);
                    return;
                case BOOKMARK_ACTION.BOOKMARK_ACTION_REMOVE_ALL:
                    this.timeSearch.RemoveBookMarkAll();
                    return;

                case BOOKMARK_ACTION.BOOKMARK_ACTION_ACTIVATE:
                    // The bookmark's UTC time is converted to local time, daylight saving
                    // included, to decide whether it lies on the day shown by the tracker.
                    DateTime dtLocalTime = this.timeSearch.TimeZone.ToLocalTimeWithDLTime(e.BookMarkListViewItem.DateTimeUTC);
                    if (dtLocalTime.Date == this.timeSearch.CurrentDate)
                    {
                        this.timeSearch.ActivateBookMark(e.BookMarkListViewItem);
                    }
                    else
                    {
                        // For another day, the bookmark is stored as pending and the date change
                        // is started. The TIME_SEARCH_ACTION_POSITION_CHANGED branch activates it
                        // once the tracker moves on the new day.
                        bookMark = new BookMark(true, e.BookMarkListViewItem);
                        this.timeSearch.ReActiveBookmark = true;
                        this.calendar_OnDateChangedHandler(this, new DateChangedEventArgs(dtLocalTime.Date));
                    }
                    break;

                case BOOKMARK_ACTION.BOOKMARK_ACTION_LISTVIEW_ITEM_DELETE:
                    // The warning defaults to No (Button2). Yes deletes the list item; No
                    // activates it again.
                    OnManageSubWindowCreated(this, bookMarkForm.BookmarkTitleWarning, DIALOG_TYPE.DIALOG_MODAL);
                    if (DialogResult.Yes == MessageBox.Show(this.bookMarkForm, this.bookMarkForm.BookmarkMatchesNoExistData, this.bookMarkForm.BookmarkTitleWarning, MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2))
                    {
                        this.bookMarkForm.OnListViewBookmarkItemDelete();
                    }
                    else
                    {
                        this.bookMarkForm.OnListViewBookmarkItemActive();
                    }                                     
                    break;

                case BOOKMARK_ACTION.BOOKMARK_ACTION_UPDATE:
                    this.timeSearch.UpdateBookMark(e.BookMarkListViewItem);
                    break;
                case BOOKMARK_ACTION.BOOKMARK_ACTION_BOOKMARK_CLOSE:
                    {
                        // Inside this test Enabled is false, so the expression reduces to
                        // !FullScreen. The button comes back only when the display is not full
                        // screen and otherwise stays disabled.
                        if (!this.buttonPanorama.Enabled)
                        {
                            this.buttonPanorama.Enabled = (!this.displaySearch.FullScreen && !this.buttonPanorama.Enabled);
                        }
                        
                        break;
                    }
                case BOOKMARK_ACTION.BOOKMARK_ACTION_DETECTMARKS:
                    {
                        // A panorama layout is replaced by the layout that was in use before it.
                        if (this.displaySearch.DisplayLayout == DISPLAY_LAYOUT.DISPLAY_LAYOUT_PANORAMA)
                        {
                            this.displaySearch.DisplayLayout = this.displaySearch.DisplayLayoutOld;
                        }
                        // A bookmark with no channels is reported with true and no detect request
                        // is sent.
                        if (e.BookMarkListViewItem.ChannelMask == 0)
                        {
                            this.bookMarkForm.OnGetBookmarkMatchesExistData(true);
                            return;
                        }
                        CSDumpDataSession param = new CSDumpDataSession();
                        param.Init();
                        StringUtils.CopyStringToSbyteArray(this.ActiveServer, param.server);
                        // The detect request covers 60 seconds from the bookmark time: a bookmark
                        // at 1000 UTC seconds asks about 1000 to 1060.
                        param.channelMask = (ulong)e.BookMarkListViewItem.ChannelMask;
                        param.beginTime = (int)e.BookMarkListViewItem.DateTimeInUTCSeconds;
                        param.endTime = (int)e.BookMarkListViewItem.DateTimeInUTCSeconds + 60;
                        I3Wrapper.ParameterFromCSharp((CS_MSG)GraphicControls.Controls.PELBETRO_Specific.Search.Time_Search.MSG.CS_MSG_DETECT_DUMP_PERIODS, param);
                        break;
                    }
                case BOOKMARK_ACTION.BOOKMARK_ACTION_UPLOAD:
                    // The bookmark set carried by the event args is sent as it is.
                    I3Wrapper.ParameterFromCSharp((CS_MSG)GraphicControls.Controls.PELBETRO_Specific.Search.Time_Search.MSG.CS_MSG_SET_ALL_BOOKMARKS, e.CSAllBookmarks);
                    break;
            }
        }

        private void RequestAllBookmarks()
        {
            // The default display views are given to the form before the request is sent, in place
            // of the current search views.
            this.bookMarkForm.SetChannelViews(global::GraphicControls.Controls.PELBETRO_Specific.Video_Display.Display.DefaultViews);
            I3Wrapper.ParameterFromCSharp((CS_MSG)GraphicControls.Controls.PELBETRO_Specific.Search.Time_Search.MSG.CS_MSG_GET_ALL_BOOKMARKS, null);
        }

        /// <summary>
        /// Moves search to another day, or refreshes the current day when e is null. It does
        /// nothing outside search work mode.
        /// </summary>
        private void calendar_OnDateChangedHandler(object Sender, DateChangedEventArgs e)
        {
            if (this.workMode != CSEnvironment.WORK_MODE.WORK_MODE_SEARCH)
            {
                return;
            }
            // Playback is stopped through the stop button's click handler before anything else
            // changes.
            if (this.searchState != CSEnvironment.SEARCH_STATE.SEARCH_STATE_NONE)
            {
                this.buttonSearchStop_Click(this, System.EventArgs.Empty);
            }
            if (e != null)
            {
                // If the requested date differs from the calendar, only the calendar value is set
                // and the method returns; none of the refresh steps below run in this call. If the
                // dates already match, the method continues.
                if (this.calendar.Value.Date != e.CurrentDate)
                {
                    this.calendar.Value = e.CurrentDate;
                    return;
                }
            }
            else
            {
                // A refresh (search entered, another recorder or source): its recorded days.
                I3Wrapper.ParameterFromCSharp(CS_MSG.CS_SEARCH_REQUEST_DAY_LIST, null);
            }
            // A visible smart search window is handled by running its button's click handler.
            if (this.frmSmartSearch.Visible)
            {
                this.buttonSmartSearch_Click(this, System.EventArgs.Empty);
            }
            // The displayed images, overlays and view information are reset before the new day's
            // data is requested.
            this.DisableUserInput();
            this.displaySearch.ImageProcessingClean();
            this.displaySearch.OverlayClean();
            this.displaySearch.ResetAllViewInfo();
            if (this.timeSearch.UsedPanorama)
            {
                // PanoramaCount is reset to -1 while a panorama is in use.
                this.displaySearch.PanoramaCount = -1;
            }
            I3Wrapper.ParameterFromCSharp((CS_MSG)CPPWrapper.MSG.CS_MSG_SERVER_CLEAR_ALARM_LOG_SESSIONS, null);
            // The tracker keeps the same time of day on the new date: at 14:30 on the old day it
            // moves to 14:30 on the new one, converted to UTC seconds.
            this.timeSearch.CurrentDate = this.calendar.Value;
            DateTime dtStartTime = this.timeSearch.CurrentDate + this.timeCurrent.LocalTime.TimeOfDay;
            this.timeCurrent.UTCInDouble = this.ConvertToSecondsInUTC(dtStartTime);
            CSSearch_CommonMsg cm = new CSSearch_CommonMsg();
            cm.Init();
            cm.begin_position = (int)this.calendar.ValueInUtcSeconds;
            // The end is one second before the next day starts, so the range covers the whole day
            // without reaching the next one. For a day starting at 86400 the range is 86400 to
            // 172799.
            cm.end_position = (int)(this.calendar.ValueOfNextDayInUtcSeconds - 1L);
            cm.channel_mask = this.timeSearch.SearchVisibleChannelsMask;
            cm.mode = (this.timeSearch.GlobalTracker) ? ((byte)1) : ((byte)2);
            I3Wrapper.ParameterFromCSharp((CS_MSG)CPPWrapper.MSG.CS_MSG_SEARCH_UPDATE_TIME, cm);
            // An open bookmark form is prepared again at the global tracker position, numbered one
            // past the current count.
            if (this.bookMarkForm.Visible)
            {
                this.bookMarkForm.SetChannelViews(this.displaySearch.Views);
                this.bookMarkForm.Init(this.timeSearch.PlaybackTrackerGlobalPositionInUTCSeconds, this.timeSearch.SelectedChannelsMask, "Bookmark #" + (this.bookMarkForm.BookMarksCount + 1).ToString());
            }
            // The CSM results are cleared, and a sensor list request for the new day's start is
            // sent for the enabled channels. This happens only when searching from the current
            // server.
            if (this.searchSource == GraphicControls.Controls.PELBETRO_Specific.Main_Form.SEARCH_SOURCE.SEARCH_FROM_CURR_SERVER)
            {
                this.csmSearchResult.Clear();
                CSSearchSensorList searchSensorListParam = new CSSearchSensorList();
                searchSensorListParam.Init(64);
                StringUtils.CopyStringToSbyteArray("127.0.0.1", searchSensorListParam.server);
                searchSensorListParam.type = 6;
                searchSensorListParam.time = (int)this.calendar.ValueInUtcSeconds;
                searchSensorListParam.channelMask = this.displaySearch.EnabledChannelsMask;
                I3Wrapper.ParameterFromCSharp((CS_MSG)GraphicControls.Controls.PELBETRO_Specific.Search.CSM_search.MSG.CS_MSG_SENSOR_LIST, searchSensorListParam);
            }
        }

        /// <summary>
        /// Returns false and shows a message when playback has no usable channels. When it returns
        /// true, it stores the mask used during playback.
        /// </summary>
        private bool CheckSelectedChannelsBeforePlayback(Object sender, EventArgs e)
        {

            // With no channel selected, the first message is shown and nothing is stored.
            if (this.timeSearch.SelectedChannelsMask == (ulong)0)
            {
                // The topmost search forms are lowered while the modal box is open so they do not
                // cover it, then raised again.
                OnManageSubWindowCreated(this, this.msgSelectChannelTitle);
                SetFormsTopMost(false);
                MessageBox.Show(this, this.msgSelectChannelPlay, this.msgSelectChannelTitle, MessageBoxButtons.OK);
                SetFormsTopMost(true);
                return false;
            }
            // Offline search uses all selected channels. Online search keeps only those that are
            // also search-visible: selected 0b0110 with visible 0b0011 gives 0b0010.
            if (usingSearchOffline)
            {
                this.selectedChannelsMaskForPlayback = this.timeSearch.SelectedChannelsMask;
            }
            else
            {
                this.selectedChannelsMaskForPlayback = this.timeSearch.SelectedChannelsMask & this.timeSearch.SearchVisibleChannelsMask;
                // An online selection with no visible channel gets a second message and leaves the
                // stored mask at zero.
                if (this.selectedChannelsMaskForPlayback == 0)
                {
                    OnManageSubWindowCreated(this, this.msgSelectChannelTitle);
                    SetFormsTopMost(false);
                    MessageBox.Show(this, this.msgSelectChannel, this.msgSelectChannelTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    SetFormsTopMost(true);
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// Sets TopMost on the smart search, index search and bookmark forms. Hidden forms keep
        /// their current value, and a form is only changed when its value differs.
        /// </summary>
        private void SetFormsTopMost(bool _topMost)
        {
            if (this.frmSmartSearch.Visible && this.frmSmartSearch.TopMost != _topMost)
            {
                this.frmSmartSearch.TopMost = _topMost;
            }
            if (this.frmIndexSearch.Visible && this.frmIndexSearch.TopMost != _topMost)
            {
                this.frmIndexSearch.TopMost = _topMost;
            }
            if (this.bookMarkForm.Visible && this.bookMarkForm.TopMost != _topMost)
            {
                this.bookMarkForm.TopMost = _topMost;
            }
        }
    }
}
