/*
 * Drives the search (recorded playback) tab of the main form. Play, step, jump and stop buttons,
 * the delay and skip track bars, and the layout popups turn the current selection into
 * CSSearch_CommonMsg requests, which are passed to I3Wrapper.ParameterFromCSharp. The handlers
 * share ChannelMaskForPlayback, which play builds and stop reuses, along with searchState, the
 * per-server serverSearchModeSettings entry for ActiveServer, and the one-shot flags
 * isSwitchScreen and isRequestSetPos. A grid change during playback chains stop and then play in
 * the same direction. Full-screen entry saves the form geometry, and full-screen exit restores it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using CSEnvironment;
using CPPWrapper;
using GraphicControls.Controls;
using GraphicControls.Controls.Buttons;
using GraphicControls.Controls.Misc;
using GraphicControls.Controls.PELBETRO_Specific.Globalization_Interface;
using GraphicControls.Controls.PELBETRO_Specific.Main_Form;
using GraphicControls.Controls.PELBETRO_Specific.Video_Display;


namespace ClientInterface
{
	/// <summary>
	/// Summary description for MainForm.
	/// </summary>
	public partial class MainForm : GraphicControls.Controls.PELBETRO_Specific.Main_Form.MainForm, GlobalizationInterface
	{
        /// <summary>
        /// Builds and sends one forward or backward search request for the play button that fired.
        /// The video mask, the audio mask and the delay are each chosen from several sources in a
        /// fixed order, and later steps override earlier ones.
        /// </summary>
        void buttonSearchPlay_Toggled(object sender, EventArgs e)
        {
	        // When the check fails, the toggled button is turned off again so no play button stays
	        // active without a search. Any sender other than buttonSearchPlayFW clears the
	        // backward button.
	        if (!CheckSelectedChannelsBeforePlayback(sender, e))
	        {
		        if (sender == buttonSearchPlayFW)
		        {
			        this.buttonSearchPlayFW.Active = false;
		        }
		        else
		        {
			        this.buttonSearchPlayBW.Active = false;
		        }
		        return;
	        }

	        if (this.displaySearch.UsedPanorama)
	        {
		        UpdateDisplaySearchPanoramaChannel();
	        }


	        CSSearch_CommonMsg searchMsg = new CSSearch_CommonMsg();
	        searchMsg.Init();
	        // In panorama every selected channel plays. Otherwise only the selected channels that
	        // are also visible play: selected 0b1011 with visible 0b0011 gives 0b0011.
	        this.ChannelMaskForPlayback = 0;
	        if (this.displaySearch.UsedPanorama)
	        {
		        ChannelMaskForPlayback = selectedChannelsMaskForPlayback;
	        }
	        else
	        {
		        this.ChannelMaskForPlayback = selectedChannelsMaskForPlayback & displaySearch.VisibleChannelsMask;
	        }

	        int n_select;
	        // A single enlarged view overrides the selection and plays only its own channel.
	        // FullScreenViewIndex 3 gives the mask 0b1000.
	        if (this.displaySearch.FullScreen)
	        {
		        n_select = displaySearch.FullScreenViewIndex;
		        this.ChannelMaskForPlayback = (((UInt64) 1) << n_select);
	        }


	        // If the visibility filter emptied the mask while channels are selected, the lowest
	        // selected channel plays instead. Selected 0b1100 gives 0b0100, checking only indices
	        // below m_nMaxChannelSupport.
	        if ((this.ChannelMaskForPlayback == 0) && (this.selectedChannelsMaskForPlayback != 0))
	        {
		        for (int i = 0; i < m_nMaxChannelSupport; ++i)
		        {
			        if ((this.selectedChannelsMaskForPlayback & (((UInt64) 1) << i)) != 0)
			        {
				        this.ChannelMaskForPlayback = ((UInt64) 1) << i;
				        break;
			        }
		        }
	        }

	        searchMsg.audio_mask = timeSearch.SelectedAudioChannelsMask;

	        // An AudioSelect of -1 sends no audio change. Any other value switches the live audio
	        // of ActiveServer to that channel before the search starts.
	        if (timeSearch.AudioSelect != -1)
	        {
		        CSCurrentLiveAudioChannel msg = new CSCurrentLiveAudioChannel();
		        msg.Init();
		        msg.nChannelID = timeSearch.AudioSelect;
		        CSEnvironment.StringUtils.CopyStringToSbyteArray(ActiveServer, msg.server_name);
		        I3Wrapper.ParameterFromCSharp(CS_MSG.LIVE_CHANGE_LIVE_AUDIO, msg, 0);
	        }

	        // The range is the calendar's chosen day in UTC seconds, and it ends one second before
	        // the next day begins. Both values are truncated to int.
	        searchMsg.begin_position =
		        (int) calendar.ValueInUtcSeconds;
	        searchMsg.end_position = (int) calendar.ValueOfNextDayInUtcSeconds - 1;


	        // Update channel mask ... basing on Record type filter
	        if (frmIndexSearch.Visible)
	        {
		        searchMsg.channel_mask &= timeSearch.SelectedChannelsMaskWithDataType((int) timeSearch.RecordTypeFilter);
	        }

	        // Update speed 1x, 2x, 4x, ..
	        
	        int selectedViews = 0;
	        // Counts the selected channels but stops at two, because only the exactly-one case is
	        // tested below.
	        for (int i = 0; i < m_nMaxChannelSupport; ++i)
	        {
		        if ((this.selectedChannelsMaskForPlayback & (((UInt64) 1) << i)) > 0)
			        ++selectedViews;
		        if (selectedViews > 1)
			        break;
	        }

	        // The stored delay of the active server is the starting point. When no settings object
	        // is found, the real-time position 6 is kept.
	        MainForm.SearchModeSettings searchModeSettings =
		        (MainForm.SearchModeSettings) serverSearchModeSettings[ActiveServer];

	        // Position 6 on the delay track bar is real time, which
	        // trackBarSearchDelay_ValueChanged shows as 1X. The order of precedence is: default 6,
	        // then the server's stored delay, then 6 forced when exactly one channel is selected,
	        // then the current track bar value when the call is a restart after a layout change
	        // (isSwitchScreen). The last of these that applies wins.
	        int search_speed_ui = 6;
	        if (null != searchModeSettings)
	        {
		        search_speed_ui = searchModeSettings.delay;
	        }

	        if (selectedViews == 1)
	        {
		        search_speed_ui = 6;
	        }	       
            
	        if (isSwitchScreen)
            {
		        search_speed_ui = trackBarSearchDelay.Value;
            }
            if (null != searchModeSettings)
	        {
		        // The chosen delay is written back so the server's settings follow what is being
		        // played.
		        searchModeSettings.delay = search_speed_ui;
	        }
	        // A delay of zero or less would leave the track bar at an invalid position, so it
	        // falls back to 6. real_time is true only at position 6, unless the real-time check
	        // box forces it a few lines below.
	        this.trackBarSearchDelay.Value = (search_speed_ui > 0) ? search_speed_ui : 6;
	        searchMsg.real_time = ((search_speed_ui == 6) ? true : false);
	        
	         
            // Audio channels are added to the video mask so the sent channel mask also covers
            // them. Video 0b0001 with audio 0b0100 sends 0b0101. Stop later reuses this combined
            // mask.
            ChannelMaskForPlayback |= searchMsg.audio_mask;
 
	        searchMsg.channel_mask = ChannelMaskForPlayback;
	        
	        // The lowest audio channel in the mask becomes the playing audio channel. With an
	        // empty audio mask, AudioPlayingChannel keeps its old value.
	        for (int nn = 0; nn < m_nMaxChannelSupport; nn++ )
	        {
		        if ( (searchMsg.audio_mask & ((UInt64)1 << nn)) != 0)
		        {
			        timeSearch.AudioPlayingChannel = nn;
			        break;
		        }
	        }

	        // frame_delay carries the track bar position, not a frame rate. The skip count is
	        // narrowed to a byte.
	        searchMsg.frame_delay = (ushort) search_speed_ui;
	        searchMsg.frames_to_skip = (byte) trackBarSearchSkip.Value;
	        searchMsg.only_iframe = buttonToggleKeyFramesOnly.Active;
	        if (checkBoxRealtimePlayback.Checked)
	        {
		        searchMsg.real_time = true;
	        }

	        searchMsg.mode = (timeSearch.GlobalTracker) ? (byte) SEARCH_MODE.GLOBAL_MODE : (byte) SEARCH_MODE.NORMAL_MODE;

	        // Starting from state 0 in the normal grid clears the overlay and per-view info first.
	        // Invalidate(false) repaints the display without its child controls.
	        if ((this.searchState == 0) && (! this.displaySearch.UsedPanorama) && (! this.displaySearch.FullScreen))
	        {
		        this.displaySearch.OverlayClean();
		        this.displaySearch.ResetAllViewInfo();
		        displaySearch.Invalidate(false);
	        }

	        

	        // The sender decides the direction. The layout popup handler calls this method with
	        // one of these two buttons to restart playback.
	        if (sender == buttonSearchPlayFW)
	        {
		        I3Wrapper.ParameterFromCSharp(CS_MSG.SEARCH_FW, searchMsg, 0);
	        }
	        else if (sender == buttonSearchPlayBW)
	        {
		        I3Wrapper.ParameterFromCSharp(CS_MSG.SEARCH_BW, searchMsg, 0);
	        }
	        // isSwitchScreen is cleared so the track bar delay takes precedence for this one
	        // restart only. isRequestSetPos is raised after every start.
	        this.isSwitchScreen = false;
	        this.isRequestSetPos = true;
        }

        /// <summary>
        /// Sends a single step in the direction of the sender. Any running search is stopped first,
        /// and both play buttons are cleared. The step uses the full selected mask, without the
        /// visibility filter, and it carries no frame delay and no audio.
        /// </summary>
        void buttonSearchStep_Click(object sender, EventArgs e)
        {
	        if (!CheckSelectedChannelsBeforePlayback(sender, e))
	        {
		        return;
	        }
	        // buttonSearchStop_Click leaves searchState as it is, so this test only decides
	        // whether a stop request is sent.
	        if (this.searchState != SEARCH_STATE.E_STATE_IDLE)
	        {
		        this.buttonSearchStop_Click(this, EventArgs.Empty);
	        }

	        if (this.displaySearch.UsedPanorama)
	        {
		        UpdateDisplaySearchPanoramaChannel();
	        }
	        if (this.buttonSearchPlayFW.Active == true)
	        {
		        this.buttonSearchPlayFW.Active = false;
	        }
	        if (this.buttonSearchPlayBW.Active == true)
	        {
		        this.buttonSearchPlayBW.Active = false;
	        }

	        this.displaySearch.ImageProcessingClean();

	        CSSearch_CommonMsg searchMsg = new CSSearch_CommonMsg();
	        searchMsg.Init();
	        searchMsg.channel_mask = selectedChannelsMaskForPlayback;
	        searchMsg.begin_position = (int) calendar.ValueInUtcSeconds;
	        searchMsg.end_position = (int) calendar.ValueOfNextDayInUtcSeconds - 1;
	        searchMsg.frames_to_skip = (byte) trackBarSearchSkip.Value;
	        searchMsg.only_iframe = buttonToggleKeyFramesOnly.Active;
	        searchMsg.mode = (timeSearch.GlobalTracker) ? (byte) SEARCH_MODE.GLOBAL_MODE : (byte) SEARCH_MODE.NORMAL_MODE;
	        searchMsg.audio_mask = 0; // always zero in step search mode

	        if (sender == buttonSearchStepFW)
	        {
		        I3Wrapper.ParameterFromCSharp(CS_MSG.SEARCH_STEP_FW, searchMsg, 0);
	        }
	        else if (sender == buttonSearchStepBW)
	        {
		        I3Wrapper.ParameterFromCSharp(CS_MSG.SEARCH_STEP_BW, searchMsg, 0);
	        }
        }

        /// <summary>
        /// Follows the same path as the step handler. buttonSearchJumpStart sends SEARCH_JUMP_FW
        /// and buttonSearchJumpEnd sends SEARCH_JUMP_BW, with the chosen calendar day as the range.
        /// </summary>
        void buttonSearchJumpStartEnd_Click(object sender, EventArgs e)
        {
	        if (!CheckSelectedChannelsBeforePlayback(sender, e))
	        {
		        return;
	        }
	        if (this.searchState != SEARCH_STATE.E_STATE_IDLE)
	        {
		        this.buttonSearchStop_Click(this, EventArgs.Empty);
	        }

	        if (this.displaySearch.UsedPanorama)
	        {
		        UpdateDisplaySearchPanoramaChannel();
	        }

	        if (this.buttonSearchPlayFW.Active == true)
	        {
		        this.buttonSearchPlayFW.Active = false;
	        }
	        if (this.buttonSearchPlayBW.Active == true)
	        {
		        this.buttonSearchPlayBW.Active = false;
	        }

	        this.displaySearch.ImageProcessingClean();

	        CSSearch_CommonMsg searchMsg = new CSSearch_CommonMsg();
	        searchMsg.Init();
	        searchMsg.channel_mask = selectedChannelsMaskForPlayback;
	        searchMsg.begin_position = (int) calendar.ValueInUtcSeconds;
	        searchMsg.end_position = (int) calendar.ValueOfNextDayInUtcSeconds - 1;
	        searchMsg.frames_to_skip = (byte) trackBarSearchSkip.Value;
	        searchMsg.only_iframe = buttonToggleKeyFramesOnly.Active;
	        searchMsg.mode = (timeSearch.GlobalTracker) ? (byte) SEARCH_MODE.GLOBAL_MODE : (byte) SEARCH_MODE.NORMAL_MODE;
	        searchMsg.audio_mask = 0; // always zero in jump search mode

	        if (sender == buttonSearchJumpStart)
	        {
		        I3Wrapper.ParameterFromCSharp(CS_MSG.SEARCH_JUMP_FW, searchMsg, 0);
	        }
	        else if (sender == buttonSearchJumpEnd)
	        {
		        I3Wrapper.ParameterFromCSharp(CS_MSG.SEARCH_JUMP_BW, searchMsg, 0);
	        }
        }

        /// <summary>
        /// Stops the search that play started, using the mask it stored, audio bits included. A
        /// mask of 0, whether no play has built one or play built an empty one, sends nothing.
        /// Otherwise SEARCH_STOP is followed by a live audio change to channel -1 on ActiveServer.
        /// searchState is not changed here.
        /// </summary>
        void buttonSearchStop_Click(object sender, EventArgs e)
        {
	        if (ChannelMaskForPlayback == 0)
	        {
		        return;
	        }
	        CSSearch_CommonMsg msg = new CSSearch_CommonMsg();
	        msg.Init();
	        msg.channel_mask = ChannelMaskForPlayback;
	        msg.mode = (timeSearch.GlobalTracker) ? (byte) SEARCH_MODE.GLOBAL_MODE : (byte) SEARCH_MODE.NORMAL_MODE;
	        I3Wrapper.ParameterFromCSharp(CS_MSG.SEARCH_STOP, msg, 0);

	        CSCurrentLiveAudioChannel _msg = new CSCurrentLiveAudioChannel();
	        _msg.Init();
	        _msg.nChannelID = -1;
	        CSEnvironment.StringUtils.CopyStringToSbyteArray(ActiveServer, _msg.server_name);
	        I3Wrapper.ParameterFromCSharp(CS_MSG.LIVE_CHANGE_LIVE_AUDIO, _msg, 0);
        }

        private void checkBoxSearchOnlyKeyFrames_CheckedChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Runs when the delay thumb is released. Nothing happens, not even a label update, unless
        /// ActiveServer has a settings entry.
        /// </summary>
        private void trackBarSearchDelay_ValueChangedOnButtonRelease(object sender, EventArgs e)
        {
	        if (!serverSearchModeSettings.ContainsKey(ActiveServer))
		        return;
	        // The label shows Maximum + 1 - Value. With Maximum 13 and Value 6, it reads FPS: 8,
	        // so a larger delay position shows a lower rate.
	        labelSearchFPSValue.Text = "FPS: " + (trackBarSearchDelay.Maximum + 1 - trackBarSearchDelay.Value).ToString();
	        MainForm.SearchModeSettings searchModeSettings =
		        (MainForm.SearchModeSettings) serverSearchModeSettings[ActiveServer];
	        searchModeSettings.delay = trackBarSearchDelay.Value;
	        // send the message to store the value on server side
	        CSSearch_CommonMsg msg = new CSSearch_CommonMsg();
	        msg.Init();
	        // The new delay is stored in the server's settings and sent with
	        // SEARCH_STORE_NETWORK_PARAMS, with -3 passed as the third argument, whatever the
	        // search state.
	        msg.frame_delay = (ushort) searchModeSettings.delay;
	        int unsignedActiveServerIndex = -3;
	        I3Wrapper.ParameterFromCSharp(CS_MSG.SEARCH_STORE_NETWORK_PARAMS, msg, unsignedActiveServerIndex);

	        // When idle, the value is only stored. During playback, the running direction is sent
	        // again with the new delay and the mask play last built.
	        if (this.searchState == SEARCH_STATE.E_STATE_IDLE)
	        {
		        return;
	        }

	        CSSearch_CommonMsg searchMsg = new CSSearch_CommonMsg();
	        searchMsg.Init();
	        searchMsg.channel_mask = ChannelMaskForPlayback;
	        searchMsg.frame_delay = (ushort) trackBarSearchDelay.Value;
	        searchMsg.frames_to_skip = (byte) trackBarSearchSkip.Value;
	        searchMsg.only_iframe = buttonToggleKeyFramesOnly.Active;
	        searchMsg.mode = (timeSearch.GlobalTracker) ? (byte) SEARCH_MODE.GLOBAL_MODE : (byte) SEARCH_MODE.NORMAL_MODE;
	        searchMsg.audio_mask = timeSearch.SelectedAudioChannelsMask;

	        if (this.searchState == SEARCH_STATE.E_STATE_FORWARD)
	        {
		        I3Wrapper.ParameterFromCSharp(CS_MSG.SEARCH_FW, searchMsg, 0);
	        }
	        else if (this.searchState == SEARCH_STATE.E_STATE_BACKWARD)
	        {
		        I3Wrapper.ParameterFromCSharp(CS_MSG.SEARCH_BW, searchMsg, 0);
	        }
        }

        /// <summary>
        /// Only the label follows the thumb while it is dragged. Nothing is stored or sent until
        /// the button is released.
        /// </summary>
        private void trackBarSearchDelay_Scroll(object sender, EventArgs e)
        {
	        labelSearchFPSValue.Text = "FPS: " + (trackBarSearchDelay.Maximum + 1 - trackBarSearchDelay.Value).ToString();
        }

        /// <summary>
        /// Maps the delay position to the speed label. Positions 1 to 5 show -6X to -2X, 6 shows
        /// real-time 1X, and 7 to 13 show 2X up to 32X. Any other value shows 1X. With the lite
        /// maximum of 7, the fastest speed shown is 2X.
        /// </summary>
        private void trackBarSearchDelay_ValueChanged(object sender, EventArgs e)
        {
	        int speed;
	        switch (trackBarSearchDelay.Value)
	        {
		        case 1:
			        speed = -6;
			        break;
		        case 2:
			        speed = -5;
			        break;
		        case 3:
			        speed = -4;
			        break;
		        case 4:
			        speed = -3;
			        break;
		        case 5:
			        speed = -2;
			        break;
		        case 6:
			        speed = 1;//Realtime
			        break;
				case 7:
			        speed = 2;
			        break;
				case 8:
			        speed = 4;
			        break;
		        case 9:
			        speed = 8;
			        break;
		        case 10:
			        speed = 16;
			        break;
				case 11:
			        speed = 20;
			        break;
				case 12:
			        speed = 24;
			        break;
		        case 13:
			        speed = 32;
			        break;
		        default:
			        speed = 1;
			        break;
	        }
	        labelSearchSpeedValue.Text = speed + "X";
        }

        /// <summary>
        /// Updates the skip label. During playback it resends the running direction with the new
        /// skip count, built from selectedChannelsMaskForPlayback and the current delay position.
        /// </summary>
        private void trackBarSearchSkip_ValueChangedOnButtonRelease(object sender, EventArgs e)
        {
	        labelSearchSkipValue.Text = "Skip: " + trackBarSearchSkip.Value;
	        if (this.searchState == SEARCH_STATE.E_STATE_IDLE)
	        {
		        return;
	        }
	        CSSearch_CommonMsg searchMsg = new CSSearch_CommonMsg();
	        searchMsg.Init();
	        searchMsg.channel_mask = selectedChannelsMaskForPlayback;
	        searchMsg.frame_delay = (ushort) trackBarSearchDelay.Value;
	        searchMsg.frames_to_skip = (byte) trackBarSearchSkip.Value;
	        searchMsg.only_iframe = buttonToggleKeyFramesOnly.Active;
	        searchMsg.mode = (timeSearch.GlobalTracker) ? (byte) SEARCH_MODE.GLOBAL_MODE : (byte) SEARCH_MODE.NORMAL_MODE;

	        if (this.searchState == SEARCH_STATE.E_STATE_FORWARD)
	        {
		        I3Wrapper.ParameterFromCSharp(CS_MSG.SEARCH_FW, searchMsg, 0);
	        }
	        else if (this.searchState == SEARCH_STATE.E_STATE_BACKWARD)
	        {
		        I3Wrapper.ParameterFromCSharp(CS_MSG.SEARCH_BW, searchMsg, 0);
	        }
        }

        private void trackBarSearchSkip_Scroll(object sender, EventArgs e)
        {
	        labelSearchSkipValue.Text = "Skip: " + trackBarSearchSkip.Value;
        }

        /// <summary>
        /// Sets the delay range for the kind of system. The lite version is capped at position 7
        /// (2X), and all others go up to 13 (32X).
        /// </summary>
        private void SetSearchSpeedByType()
        {
	        // 3.4, 128 channels - lite version change //
	        if (isLiteVersion)
	        {
		        if (trackBarSearchDelay.Value > 7)
		        {
			        // The release handler is detached while the value is lowered, so clamping it
			        // neither stores a delay nor resends a search. It is attached again right
			        // after.
			        this.trackBarSearchDelay.ValueChangedOnButtonRelease -=
				        new System.EventHandler(this.trackBarSearchDelay_ValueChangedOnButtonRelease);
			        trackBarSearchDelay.Value = 7;				
			        this.trackBarSearchDelay.ValueChangedOnButtonRelease +=
				        new System.EventHandler(this.trackBarSearchDelay_ValueChangedOnButtonRelease);
		        }
		        trackBarSearchDelay.Maximum = 7;
	        }
	        else
	        {
		        trackBarSearchDelay.Maximum = 13;
	        }	        
        }

        /// <summary>
        /// Enabling takes effect only when at least one view is enabled, so an empty display keeps
        /// the controls disabled. Disabling always applies, but to the display's layout popup in full
        /// screen: it is the way back from there.
        /// </summary>
        private void SearchEnablePlayback(bool _enable)
        {
	        if (_enable)
	        {
		        if (this.displaySearch.NumberEnabledViews > 0)
		        {
			        SetSearchPlayButtonsEnable(true);
			        this.buttonSearchStepBW.Enabled = true;
			        this.buttonSearchStepFW.Enabled = true;
			        this.buttonSearchStop.Enabled = true;
			        this.buttonSearchJumpEnd.Enabled = true;
			        this.buttonSearchJumpStart.Enabled = true;

			        this.buttonLayoutSearch.Enabled = true;
			        this.buttonDisplayLayoutSearch.Enabled = true;
			        this.menuItemDIV.Enabled = true;
			        // Panorama is offered again only in state 0, and EnablePanorama checks the
			        // remaining conditions.
			        if (searchState == 0)
			        {
				        EnablePanorama();
			        }
		        }
	        }
	        else
	        {
		        SetSearchPlayButtonsEnable(false);
		        this.buttonSearchStepBW.Enabled = false;
		        this.buttonSearchStepFW.Enabled = false;
		        this.buttonSearchStop.Enabled = false;
		        this.buttonSearchJumpEnd.Enabled = false;
		        this.buttonSearchJumpStart.Enabled = false;

		        this.buttonLayoutSearch.Enabled = false;
		        this.buttonDisplayLayoutSearch.Enabled = this.fullScreen;
				this.menuItemDIV.Enabled = false;
	        }
        }

        /// <summary>
        /// Whatever the caller asks, the play buttons stay disabled while the bookmark form is
        /// visible, and while panorama is used with an enlarged single view.
        /// </summary>
        private void SetSearchPlayButtonsEnable(bool enable)
        {
	        if (bookMarkForm.Visible)
	        {
		        enable = false;
	        }

	        if (this.timeSearch.UsedPanorama && this.displaySearch.FullScreen)
	        {
		        enable = false;
	        }
	        this.buttonSearchPlayBW.Enabled = enable;
	        this.buttonSearchPlayFW.Enabled = enable;
        }
        /// <summary>
        /// In panorama, each chosen grid maps to a base layout and a panorama size, its number of
        /// screens (the frames go to each in turn). For example, 3x3 and 4x4 both give the 4 views
        /// of the 2x2 layout. Other values leave the layout unchanged.
        /// </summary>
        private void SetLayoutForPanaroma(object sender, ImageListPopupEventArgs e)
        {
	        if (this.displaySearch.UsedPanorama == false)
	        {
		        return;
	        }

	        DISPLAY_LAYOUT _selectedLayout = (DISPLAY_LAYOUT) e.SelectedItem;

	        // Choosing any grid turns playback back on. LAYOUT_MAX is the single-view toggle and
	        // leaves playback as it is.
	        if (_selectedLayout != DISPLAY_LAYOUT.LAYOUT_MAX)
	        {
		        this.SearchEnablePlayback(true);
	        }

	        switch (_selectedLayout)
	        {
		        case DISPLAY_LAYOUT.LAYOUT_1x1:
		        case DISPLAY_LAYOUT.LAYOUT_SPECIAL:
			        // A single view in panorama still gets a panorama size of 4.
			        this.displaySearch.MaxPanomara = 4;
			        this.displaySearch.DisplayLayout = DISPLAY_LAYOUT.LAYOUT_1x1;
			        break;

		        case DISPLAY_LAYOUT.LAYOUT_2x2:
		        case DISPLAY_LAYOUT.LAYOUT_3x3:
		        case DISPLAY_LAYOUT.LAYOUT_4x4:
			        this.displaySearch.MaxPanomara = 4;
			        this.displaySearch.DisplayLayout = DISPLAY_LAYOUT.LAYOUT_2x2;
			        break;

		        case DISPLAY_LAYOUT.LAYOUT_5x5:
			        this.displaySearch.MaxPanomara = 25;
			        this.displaySearch.DisplayLayout = DISPLAY_LAYOUT.LAYOUT_5x5;
			        break;

		        case DISPLAY_LAYOUT.LAYOUT_6x6:
		        case DISPLAY_LAYOUT.LAYOUT_7x7:
			        this.displaySearch.MaxPanomara = 36;
			        this.displaySearch.DisplayLayout = DISPLAY_LAYOUT.LAYOUT_6x6;
			        break;

		        default:
			        break;
	        }
	        // Invalidate(true) also repaints the display's child controls, so every view shows the
	        // new layout.
	        displaySearch.Invalidate(true);
        }
        /// <summary>
        /// Handles a choice from the search layout popup. LAYOUT_MAX switches the form into or out
        /// of full screen. Any other item sets the grid, through the panorama mapping when panorama
        /// is used. Frames are then refreshed when idle, or playback is restarted when running.
        /// </summary>
        private void buttonLayoutSearch_PopupImageClicked(object sender, ImageListPopupEventArgs e)
        {
	        int maxLayout = (int)DISPLAY_LAYOUT.LAYOUT_MAX;
	        
	        if ( e.SelectedItem == maxLayout)  
	        {
		       if( false == this.fullScreen)
		        {
			        this.buttonDisplayLayoutSearchSwitchToFS_Click(sender, EventArgs.Empty);
		        }
		        else
		        {
			        this.buttonDisplayLayoutSearchSwitchFromFS_Click(sender, EventArgs.Empty);
		        }
	        }
	        else if(displaySearch.UsedPanorama)
	        {
		        SetLayoutForPanaroma(sender, e);
	        }
	        else
	        {
		        this.displaySearch.SetDisplaySearchLayout((DISPLAY_LAYOUT)e.SelectedItem);
	        }

	        // The refresh applies only outside panorama, for a grid choice, when idle and when the
	        // display asks for search frames.
	        if (!displaySearch.UsedPanorama && (displaySearch.RequestSearchFrames && (e.SelectedItem != maxLayout) && searchState == SEARCH_STATE.E_STATE_IDLE))
	        {
		        // The new grid's overlay is clean and no backup holds its tiles: the frames are
		        // asked again at the views' time.
		        this.isRequestSetPos = true;
		        this.displaySearch_OnDisplayChangedEventHandler(this, new DisplayChangedEventArgs(DISPLAY_ACTION.DISPLAY_CHANGE_LAYOUT, false));
	        }

	        // While a search runs, a grid change stops it and replays it in the same direction.
	        // Because buttonSearchStop_Click leaves searchState unchanged, the direction test
	        // still sees the old state. isSwitchScreen makes the restart keep the current track
	        // bar delay.
	        if ((e.SelectedItem != (int)DISPLAY_LAYOUT.LAYOUT_MAX) && searchState != SEARCH_STATE.E_STATE_IDLE)
	        {
		        this.isSwitchScreen = true;
		        this.buttonSearchStop_Click(this, EventArgs.Empty);
		        if (this.searchState == SEARCH_STATE.E_STATE_BACKWARD)
		        {
			        this.buttonSearchPlay_Toggled(this.buttonSearchPlayBW, EventArgs.Empty);
		        }
		        else if(searchState == SEARCH_STATE.E_STATE_FORWARD)
		        {
			        this.buttonSearchPlay_Toggled(this.buttonSearchPlayFW, EventArgs.Empty);
		        }
	        }
            
	        this.EnablePlaybackButtons();
	        this.EnablePanorama();
        }
        /// <summary>
        /// Puts the search display across the whole maximized form. Layout is suspended for the
        /// whole change and resumed before fullScreen is set.
        /// </summary>
        private void buttonDisplayLayoutSearchSwitchToFS_Click(object sender, EventArgs e)
        {
	        this.SuspendLayout();

	        // An open csmSearch is closed first through its own button handler.
	        if (this.csmSearch.Visible)
	        {
		        this.buttonCSMSearch_Click(this, EventArgs.Empty);
	        }
	
	        this.displaySearch.BringToFront();
	        // The saved locations and sizes are what buttonDisplayLayoutSearchSwitchFromFS_Click
	        // restores, so they must be taken before anything is moved.
	        this.oldTabControlModeLocation = this.tabControlWorkMode.Location;
	        this.oldDisplaySearchLocation = this.displaySearch.Location;

	        this.oldTabControlModeSize = this.tabControlWorkMode.Size;
	        this.oldDisplaySearchSize = this.displaySearch.Size;
	
	        this.WindowState = System.Windows.Forms.FormWindowState.Maximized;

	        this.DisplayControlFullScreen(true);

	        this.BackColor = Resources.GRAPHIC_RESOURCES.BG_COLOR;
	        this.tabControlWorkMode.Location = new Point(0, 0);
	        this.displaySearch.Location = new Point(0, 0);
	        this.displaySearch.Size = this.Size;
	        this.panelSearchBackground.Size = this.Size;
	        // The tab control starts at 0,0 and is 100 pixels larger than the form each way, so
	        // its edges fall outside the visible form.
	        this.tabControlWorkMode.Size = new System.Drawing.Size(this.Size.Width + 100, this.Size.Height + 100);

	        
	        // When a single view is enlarged (LAYOUT_MAX), the popup shows the grid it came from,
	        // DisplayLayoutOld.
	        if (this.displaySearch.DisplayLayout == DISPLAY_LAYOUT.LAYOUT_MAX)
	        {
		        this.buttonDisplayLayoutSearch.SelectedImageIndex =  (int) this.displaySearch.DisplayLayoutOld;
	        }
	        else
	        {
		        this.buttonDisplayLayoutSearch.SelectedImageIndex =  (int) this.displaySearch.DisplayLayout;
	        }
	        
	        // The way back as in live: the layout popup, in the full-screen display's corner, for
	        // HDD and the single system. It is placed once shown: showing it lays it out by its
	        // distance to the display's right edge, which under Mono (a hidden control is left where
	        // it was as the display shrinks) can put it off the full-screen display.
	        if (dvrSystem == DVR_SYSTEM.HDD || dvrSystem == DVR_SYSTEM.SINGLE_SYSTEM)
	        {
		        this.buttonDisplayLayoutSearch.Visible = true;
		        this.buttonDisplayLayoutSearch.Location = new Point(this.displaySearch.Width - this.buttonDisplayLayoutSearch.Width, 0);
	        }
	        else if (dvrSystem == DVR_SYSTEM.DVD)
	        {
		        // The DVD system returns through its own switch-back button, brought in front of
		        // the display.
		        this.buttonDisplayLayoutSearchSwitchFromFS.Visible = true;
		        this.buttonDisplayLayoutSearchSwitchFromFS.BringToFront();
	        }
	
	        this.ResumeLayout(true);
	        this.fullScreen = true;
        }
        /// <summary>
        /// Leaves full screen. Both switch-back buttons are hidden, the saved geometry is restored,
        /// and the window returns to its normal state. Layout resumes for the tab control and then
        /// for the form.
        /// </summary>
        private void buttonDisplayLayoutSearchSwitchFromFS_Click(object sender, EventArgs e)
        {
	        this.SuspendLayout();
	        this.tabControlWorkMode.SuspendLayout();
	        this.buttonDisplayLayoutSearch.Visible = false;
	        this.buttonDisplayLayoutSearchSwitchFromFS.Visible = false;
					        
	        this.displaySearch.Size = this.oldDisplaySearchSize;
	        this.tabControlWorkMode.Size = this.oldTabControlModeSize;
	        this.displaySearch.Location = this.oldDisplaySearchLocation;
	        this.tabControlWorkMode.Location = this.oldTabControlModeLocation;

	        this.WindowState = System.Windows.Forms.FormWindowState.Normal;
	        this.tabControlWorkMode.ResumeLayout(true);
	        this.ResumeLayout(true);

	        // The popup icon shows the grid the display came from when a single view is enlarged,
	        // and the current grid otherwise.
	        if (this.displaySearch.DisplayLayout == DISPLAY_LAYOUT.LAYOUT_MAX)
	        {
		        this.buttonLayoutSearch.SelectedImageIndex = (int) this.displaySearch.DisplayLayoutOld;
	        }
	        else
	        {
		        this.buttonLayoutSearch.SelectedImageIndex =  (int) this.displaySearch.DisplayLayout;
	        }

        	
	        SetCheckDivisionButtons(this.displaySearch.DisplayLayout);

	        // fullScreen is cleared before DisplayControlFullScreen(false) runs.
	        this.fullScreen = false;
	        this.DisplayControlFullScreen(false);
        }

        /// <summary>
        /// Keeps the search tab's controls in step with the display layout. A grid enables playback
        /// and drag-and-drop and disables smart search and the image tab. A single enlarged view
        /// (LAYOUT_MAX) disables drag-and-drop and, outside panorama, enables smart search. The
        /// last lines then set the buttons that depend only on the layout.
        /// </summary>
        private void displaySearch_OnLayoutChangedEventHandler(Object Sender, LayoutChangedEventArgs e)
        {           
	        SetCheckDivisionButtons(this.displaySearch.DisplayLayout);
	        this.buttonLayoutSearch.SelectedImageIndex = (int) e.CurLayout;
	        if (displaySearch.DisplayLayout != DISPLAY_LAYOUT.LAYOUT_MAX)
	        {
		        this.displaySearch.Resize_Action = Display.SEARCH_RESIZE_ACTION.DEFAULT;
		        this.outlookTitlebarWorkMode.ConnectionManagement.EnableDragDrop = true;

		        if (this.frmSmartSearch.Visible)
		        {
			        this.buttonSmartSearch_Click(this, EventArgs.Empty);
		        }
		        this.buttonSmartSearch.Enabled = false;
		        this.SearchEnablePlayback(true);
		        this.tabPageImage.Enabled = false;
		        // backFromDumpForm is consumed once. An idle, non-panorama display then asks for
		        // its frames again, and setTrackerPosToFrame is cleared.
		        if (this.backFromDumpForm)
		        {
			        this.backFromDumpForm = false;
			        if (this.searchState == SEARCH_STATE.E_STATE_IDLE && !this.displaySearch.UsedPanorama)
			        {
				        this.displaySearch_OnDisplayChangedEventHandler(this, new DisplayChangedEventArgs(
					        DISPLAY_ACTION.DISPLAY_CHANGE_LAYOUT, false));
				        this.setTrackerPosToFrame = false;
			        }
		        }
		        else if (this.displaySearch.UsedPanorama && this.displaySearch.DisplayLayoutOld != DISPLAY_LAYOUT.LAYOUT_MAX && this.displaySearch.DisplayLayout != DISPLAY_LAYOUT.LAYOUT_MAX)
		        {
			        this.timeSearch.GenerateOnTrackerChangedEvent();
		        }
		        if (this.fullScreen && this.searchState == SEARCH_STATE.E_STATE_IDLE && !this.displaySearch.UsedPanorama)
		        {
			        this.displaySearch_OnDisplayChangedEventHandler(this, new DisplayChangedEventArgs(
				        DISPLAY_ACTION.DISPLAY_CHANGE_LAYOUT, false));
		        }
	        }
	        else
	        {
		        if (CSEnvironment.WORK_MODE.REALTIME_PLAYBACK_CLIENT_WORK_MODE == this.workMode)
		        {
			        // Only in the real-time playback client mode is a view at least 1024 pixels
			        // wide set to fit the screen before the search screen is resized.
			        if (GraphicControls.Controls.PELBETRO_Specific.Video_Display.DisplayAux.VideoResolutionToPixels(
					        this.displaySearch.FullScreenView.ViewResolution, this.displaySearch.VideoStandard).Width >=
				        1024)
			        {
				        this.displaySearch.Resize_Action = Display.SEARCH_RESIZE_ACTION.FIT_TO_SCREEN;
			        }
			        this.displaySearch.ResizeSearchScreen();
		        }
		        this.outlookTitlebarWorkMode.ConnectionManagement.EnableDragDrop = false;
		        this.buttonSmartSearch.Enabled = (displaySearch.UsedPanorama) ? false : true;
		        
		        if (displaySearch.UsedPanorama)
		        {
			        this.SearchEnablePlayback(false);
		        }
		        // The image tab is enabled only when idle, so it cannot be used during a running
		        // search.
		        if (this.searchState == SEARCH_STATE.E_STATE_IDLE)
		        {
			        this.tabPageImage.Enabled = true;
		        }
	        }
	        // Resize and zoom work only on a single enlarged view. Switching to full screen is
	        // blocked only for a single view in panorama.
	        this.buttonSearchResize.Enabled = (this.displaySearch.DisplayLayout == DISPLAY_LAYOUT.LAYOUT_MAX);
	        this.buttonSearchZoom.Enabled = (this.displaySearch.DisplayLayout == DISPLAY_LAYOUT.LAYOUT_MAX);
	        this.buttonDisplayLayoutSearchSwitchToFS.Enabled = (this.displaySearch.DisplayLayout != DISPLAY_LAYOUT.LAYOUT_MAX) || (! this.displaySearch.UsedPanorama); 
	        this.EnablePrintSnapshot(this.displaySearch.FullScreen);
	        EnablePanorama();
        }

        /// <summary>
        /// The panorama button is enabled only when the search is idle, at least one view is
        /// enabled, no view is enlarged and the bookmark form is hidden. It is disabled in every
        /// other case.
        /// </summary>
        void EnablePanorama()
        {
	        if ((this.searchState == SEARCH_STATE.E_STATE_IDLE) && (this.displaySearch.NumberEnabledViews > 0) && (! this.displaySearch.FullScreen) && (! this.bookMarkForm.Visible))
	        {
		        this.buttonPanorama.Enabled = true;
	        }
	        else
	        {
		        this.buttonPanorama.Enabled = false;
	        }
        }
    }
}
