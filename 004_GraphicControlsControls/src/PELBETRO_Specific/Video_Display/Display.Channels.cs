/*
 * Maps channel parameters onto the views array, counts how many views carry video, and keeps
 * screens, instant-search bars and full-screen state in step with those changes. Per-channel state
 * such as resolution, PTZ, work mode and server lives in views. Placement lives in screens, and
 * each view records its ScreenNumber and each screen its ViewNumber, so most methods go from one
 * to the other. A resolution of VIDEO_DATA_RESOLUTION_0 marks a view as disabled throughout:
 * setting it lowers numberEnabledViews, can fire the channel-disabled handler, and shows the view
 * as index -1 in the client channel list. Most update paths end with InvalidateClientChannels,
 * which sets recalcAllPointers, then SetAllChannelsResolution and a repaint; CalcAllPointers later
 * clears that flag while it locks the overlay and offscreen surfaces.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using DirectDrawWrapper;
using CSEnvironment;
using GraphicControls.Controls.PELBETRO_Specific.Parent;
using GraphicControls.Controls.PELBETRO_Specific.Search.Time_Search;
using GraphicControls.Controls.PELBETRO_Specific.Globalization_Interface;
using GraphicControls.Controls.PELBETRO_Specific.Connection_Management;


namespace GraphicControls.Controls.PELBETRO_Specific.Video_Display
{
	public partial class Display : GraphicControls.Controls.PELBETRO_Specific.Parent.ParentUserControl, GlobalizationInterface
	{
		/// <summary>
		/// Obsolete with error set to true turns any call to this method into a compile error. When
		/// it does run, it adds the root and expands Nodes[0], which is _root only if the tree was
		/// empty before the add; any exception is swallowed.
		/// </summary>
		[Obsolete("Don't use OldWay; use NewWay instead", true)]
		public void AddChannelTreeViewNodes(TreeNode _root, bool _expand)
		{
			try
			{
				channelTreeView.Nodes.Add(_root);
				if(_expand)
				{
					channelTreeView.Nodes[0].Expand();
				}
			}
			catch 
			{
			}
		}

		/// <summary>
		/// Calls are rejected at compile time, like the method above. It replaces the tree view
		/// with a new instance, sized to the number of views and wired to the drag and drop
		/// handlers.
		/// </summary>
		[Obsolete("Don't use OldWay; use NewWay instead", true)]
		public void RemoveChannelTreeViewNodes()
		{
			try
			{
				if(channelTreeView != null)
				{
					// The old tree is detached and released only while it is still a child
					// control; otherwise the field is simply overwritten below.
					if(Controls.Contains(channelTreeView))
					{
						Controls.Remove(channelTreeView);
						channelTreeView = null;
						GC.Collect();
						GC.WaitForPendingFinalizers();
					}
				}

				channelTreeView = new ChannelTreeView();
				channelTreeView.maxNumberOfChannels = views.Length;
				channelTreeView.Name = "channelTreeView";
				channelTreeView.DraggingChannels += new Misc.ValueChangedEventHandler(OnDraggingChannels);
				channelTreeView.DroppedChannels += new ChannelNodeEventHandler(OnDroppedChannels);
				// When channelTreeViewVisible is false, the new tree gets a centred box half the
				// client size. For example, an 800x600 client gives location 200,150 and size
				// 400x300. When the flag is true, the tree starts at the origin with zero size.
				if(channelTreeViewVisible == false)
				{
					channelTreeView.Location = new Point(ClientRectangle.Width/4, ClientRectangle.Height/4);
					channelTreeView.Size = new Size(ClientRectangle.Width/2, ClientRectangle.Height/2);
				}
				else
				{
					channelTreeView.Location = Point.Empty;
					channelTreeView.Size = Size.Empty;
				}
			}
			catch 
			{
			}
		}

		/// <summary>
		/// Sets the time zone on the instant-search bar of each view whose server matches _server.
		/// The match is case-sensitive with the invariant culture, and several views may share one
		/// server.
		/// </summary>
		public void SetAllChannelsTimeZoneFromServer(string _server, Misc.TimeZoneExtended _timeZone)
		{
			for (var index = 0; index < views.Length; index++)
			{
				if (string.Compare(views[index].ChannelAttr.Server, _server, false, System.Globalization.CultureInfo.InvariantCulture) == 0)
				{
					screens[views[index].ScreenNumber].timeSearchInstant.TimeSearchInstant.TimeZone = _timeZone;
				}
			}
		}

		/// <summary>
		/// Uses the same server match as the time-zone method, but pushes the server's current date
		/// to the instant-search bar of each matching view.
		/// </summary>
		public void SetAllChannelsCurrentDateFromServer(string _server, DateTime _currentDate)
		{
			for (var index = 0; index < views.Length; index++)
			{
				if (string.Compare(views[index].ChannelAttr.Server, _server, false, System.Globalization.CultureInfo.InvariantCulture) == 0)
				{
					screens[views[index].ScreenNumber].timeSearchInstant.TimeSearchInstant.CurrentDate = _currentDate;
				}
			}
		}

		/// <summary>
		/// Single-view variant. _viewID indexes views directly, so it must lie in
		/// 0..views.Length-1, and nothing changes when that view belongs to another server.
		/// </summary>
		public void SetOneChannelTimeZoneFromServer(string _server, Misc.TimeZoneExtended _timeZone, int _viewID)
		{
			if (string.Compare(views[_viewID].ChannelAttr.Server, _server, false, System.Globalization.CultureInfo.InvariantCulture) == 0)
			{
				screens[views[_viewID].ScreenNumber].timeSearchInstant.TimeSearchInstant.TimeZone = _timeZone;
			}
		}

		/// <summary>
		/// Fires OnDisableDisplayView only when the count crosses zero: true when it falls to 0,
		/// false when it rises from 0. For example, 1 to 0 sends true, 0 to 1 sends false, and 2 to
		/// 3 sends nothing.
		/// </summary>
		private void CheckNoChannelIsEnabled(int oldNumberEnabledViews)
		{
			if (oldNumberEnabledViews != numberEnabledViews)
			{
				if (OnDisableDisplayView != null)
				{
					if (NumberEnabledViews == 0)
					{
						OnDisableDisplayView(this, true);
					}
					else if (oldNumberEnabledViews == 0)
					{
						OnDisableDisplayView(this, false);						
					}
				}
			}
		}

		/// <summary>
		/// Passes raiseEvent as true. Off the UI thread, Control.Invoke marshals the call through
		/// SetChannelParamDelegate and blocks until the UI thread has applied it.
		/// </summary>
		public void SetChannelParams(int _channel, string _name, string _description, VIDEO_DATA_RESOLUTION _size, bool _ptzSupport, bool _instantSearch, bool _canBeDisabled, bool _canInCameo, bool _refresh, bool _intelliZoneSupport, bool _audioRec)
		{
			if(InvokeRequired)
			{
				this.Invoke(SetChannelParamDelegate, new object[]{this, new SetChannelParamEventArgs(_channel,_name,_description,_size,_ptzSupport,_instantSearch,_canBeDisabled,_canInCameo,_refresh,_intelliZoneSupport,true, _audioRec)});
			}
			else
            {
				SetChannelParams(this, new SetChannelParamEventArgs(_channel,_name,_description,_size,_ptzSupport,_instantSearch,_canBeDisabled,_canInCameo,_refresh,_intelliZoneSupport,true, _audioRec));
			}
			return;
		}

		/// <summary>
		/// Same as the overload above, but the caller chooses whether disabling this view fires
		/// OnChannelDisabledHandler.
		/// </summary>
		public void SetChannelParams(int _channel, string _name, string _description, VIDEO_DATA_RESOLUTION _size, bool _ptzSupport, bool _instantSearch, bool _canBeDisabled, bool _canInCameo, bool _refresh, bool _intelliZoneSupport, bool raiseEvent, bool _audioRec)
		{
			if(InvokeRequired)
			{
				this.Invoke(SetChannelParamDelegate, new object[]{this, new SetChannelParamEventArgs(_channel, _name, _description, _size, _ptzSupport, _instantSearch, _canBeDisabled, _canInCameo, _refresh,_intelliZoneSupport,raiseEvent, _audioRec)});
			}
			else
			{
				SetChannelParams(this, new SetChannelParamEventArgs(_channel,_name,_description,_size,_ptzSupport,_instantSearch,_canBeDisabled,_canInCameo,_refresh,_intelliZoneSupport,raiseEvent, _audioRec));
			}
			return;
		}

		/// <summary>
		/// Runs on the UI thread. It copies the args into the view and clears VideoLoss, then
		/// adjusts the enabled-view count before any disable work.
		/// </summary>
		private void SetChannelParams(object sender, SetChannelParamEventArgs e)
		{
			views[e.Channel].ViewResolution			= e.VideoSize;
			views[e.Channel].PTZSupport				= e.PtzSupport;
			views[e.Channel].IntelliZoneSupport		= e.IntelliZoneSupport;
			views[e.Channel].InstantSearchSupport	= e.InstantSearch;
			views[e.Channel].CanBeDisabled			= e.CanBeDisabled;
			views[e.Channel].CanInCameo				= e.CanInCameo;
			views[e.Channel].ChannelAttr.Name		= e.Name;
			views[e.Channel].ChannelAttr.Description= e.Description;
			views[e.Channel].VideoLoss				= false;
			views[e.Channel].AudioRecording			= e.AudioRecording;

			// Skipped only when Name is null. The empty strings passed by the disable paths still
			// raise it, with the enabled flag false for resolution 0.
			if (OnSelectedChannelNodeChangedHandler != null && e.Name != null)
			{
				this.OnSelectedChannelNodeChangedHandler(sender, new SelectedChannelNodeChangedArgs(views[e.Channel].ChannelAttr.Server, views[e.Channel].ChannelAttr.Index, e.VideoSize == VIDEO_DATA_RESOLUTION.VIDEO_DATA_RESOLUTION_0 ? false : true));
			}

            // The count moves on every call, whatever the view's previous resolution. For example,
            // with 2 enabled views, a call with resolution 0 leaves 1, and a call with any other
            // resolution leaves 3. A zero resolution never takes it below 0.
            int oldNumberEnabledViews = numberEnabledViews;
			if (e.VideoSize == VIDEO_DATA_RESOLUTION.VIDEO_DATA_RESOLUTION_0 &&
				numberEnabledViews > 0)
			{
				numberEnabledViews--;
			}
			else if (e.VideoSize != VIDEO_DATA_RESOLUTION.VIDEO_DATA_RESOLUTION_0)
			{
				numberEnabledViews++;
			}

			// Must follow the count change, because it compares the new count with the saved one.
			CheckNoChannelIsEnabled(oldNumberEnabledViews);

			// The event args inside DisableChannel read ChannelAttr.Server before
			// ChannelAttr.DisableChannel is called on the next line.
			if(e.VideoSize == VIDEO_DATA_RESOLUTION.VIDEO_DATA_RESOLUTION_0)
			{
				DisableChannel(e.Channel, e.RaiseEvent);
				views[e.Channel].ChannelAttr.DisableChannel();
			}
			// The returned array is discarded here; the call is made for its side effect of
			// setting recalcAllPointers.
			InvalidateClientChannels();
			SetAllChannelsResolution(videoStandard);
			// The bulk disable paths pass refresh as false, so per-view repaints are skipped and
			// they invalidate once at the end.
			if(e.Refresh)
			{
				Invalidate(false);
			}
		}

		/// <summary>
		/// Changes only the preset-touring flag. The display rebuild runs only when bRefresh is
		/// set, and it ends with a synchronous Refresh rather than Invalidate.
		/// </summary>
		public void UpdateChannelParams(int _channel, bool _presetTouringSupport, bool bRefresh)
		{
			views[_channel].PresetTouringSupport = _presetTouringSupport;
			if(bRefresh)
			{
				InvalidateClientChannels();
				SetAllChannelsResolution(videoStandard);
				Refresh();
			}
		}

		/// <summary>
		/// Sets the PTZ flag without any repaint or pointer recalculation.
		/// </summary>
		public void UpdatePTZChannelParams(int _channel, bool _ptzSupport)
		{
			views[_channel].PTZSupport = _ptzSupport;
			return;
		}

		public void UpdateIZChannelParams(int _channel, bool _izSupported, bool bRefresh)
		{
			views[_channel].IntelliZoneSupport = _izSupported;
			if(bRefresh)
			{
				InvalidateClientChannels();
				SetAllChannelsResolution(videoStandard);
				Refresh();
			}
			return;
		}

		/// <summary>
		/// On the client side, the flag is applied only when the view's server equals strServerIP
		/// under the default culture-sensitive, case-sensitive string.Compare. With onServerSide
		/// set, the server check is skipped.
		/// </summary>
		public void UpdateChannelParams(string strServerIP, int _channel, bool _presetTouringSupport, bool bRefresh)
		{
			bool bFlag = true;
			if( !onServerSide && (string.Compare(views[_channel].ChannelAttr.Server, strServerIP ) != 0))
				bFlag = false;

			if(bFlag)
			{
				views[_channel].PresetTouringSupport = _presetTouringSupport;
				if(bRefresh)
				{
					InvalidateClientChannels();
					SetAllChannelsResolution(videoStandard);
					Refresh();
				}
			}
			return;
		}

		/// <summary>
		/// Unlike the preset-touring overload, this one checks the server whatever onServerSide is.
		/// </summary>
		public void UpdateIZChannelParams(string strServerIP, int _channel, bool _izSupported, bool bRefresh)
		{
			if( string.Compare(views[_channel].ChannelAttr.Server, strServerIP) == 0 )
			{
				views[_channel].IntelliZoneSupport = _izSupported;
				if(bRefresh)
				{
					InvalidateClientChannels();
					SetAllChannelsResolution(videoStandard);
					Refresh();
				}
			}
			return;
		}

		/// <summary>
		/// Same server check as the IntelliZone overload, applied to the PTZ flag.
		/// </summary>
		public void UpdatePanTiltChannelParams(string strServerIP, int _channel, bool _ptzSupported, bool bRefresh)
		{
			if (string.Compare(views[_channel].ChannelAttr.Server, strServerIP) == 0)
			{
				views[_channel].PTZSupport = _ptzSupported;
				if(bRefresh)
				{
					InvalidateClientChannels();
					SetAllChannelsResolution(videoStandard);
					Refresh();
				}
			}
			return;
		}

		/// <summary>
		/// Used by EnableChannel after a live channel is dropped onto a screen.
		/// </summary>
		private void ResetPTIZChannelParams(int _channel)
		{
			views[_channel].PTZSupport = false;
			views[_channel].IntelliZoneSupport = false;
			views[_channel].PresetTouringSupport = false;
		}

		/// <summary>
		/// Clears the three capability flags on all views without repainting.
		/// </summary>
		public void ResetPTIZChannelParams()
		{
			for(int i=0; i<views.Length; i++)
			{
				views[i].PTZSupport = false;
				views[i].IntelliZoneSupport = false;
				views[i].PresetTouringSupport = false;
			}
		}

		/// <summary>
		/// The same rebuild sequence that the update methods run when bRefresh is set.
		/// </summary>
		public void RefreshDisplay()
		{
			InvalidateClientChannels();
			SetAllChannelsResolution(videoStandard);
			Refresh();
		}

		/// <summary>
		/// Defaults to raising the channel-disabled event.
		/// </summary>
		private void DisableChannel(int _channel)
		{
			DisableChannel(_channel, true);
		}
		
		private void DisableChannel(int _channel, bool raiseEvent)
		{
			// An instant-search bar is torn down only for a view in playback inside a display in
			// live mode. Its handler is detached, the tracker is reset to the default position,
			// and the bar is hidden.
			if((views[_channel].WorkMode == WORK_MODE.VIDEO_PLAYBACK) && (workMode == WORK_MODE.VIDEO_LIVE_STREAMING))
			{
				if(screens[views[_channel].ScreenNumber].timeSearchInstant != null)
				{
					// Unsubscribing with a new delegate works because delegates compare equal by
					// target and method.
					screens[views[_channel].ScreenNumber].timeSearchInstant.OnDisplayInstantSearchChangedEventHandler -= new DisplayInstantSearchChangedEventHandler(timeSearchInstant_OnInstantSearchChangedHandler);
					screens[views[_channel].ScreenNumber].timeSearchInstant.TimeSearchInstant.PlaybackTrackerPosition = TimeSearchInstant.PlaybackTrackerPositionDefault;
					screens[views[_channel].ScreenNumber].timeSearchInstant.Select();
					screens[views[_channel].ScreenNumber].timeSearchInstant.Visible = false;
				}
			}   
			// With raiseEvent false, the view is still torn down but no listener learns of it.
			if (raiseEvent)
			{
				if (this.OnChannelDisabledHandler != null)
				{
					OnChannelDisabledHandler(this, new ChannelDisabledEventArgs(_channel, views[_channel].ChannelAttr.Server));
				}
			}
		}
		/// <summary>
		/// SwitchFullScreen is used as a toggle, as in ScrollDisplay. Calling it on the full-screen
		/// view's screen returns the display to the grid before the views are emptied.
		/// </summary>
		public void DisableAllChannels()
		{
			if(displayLayout == DISPLAY_LAYOUT.CHANNELS_FULL_SCREEN)
			{
				SwitchFullScreen(views[fullScreenView].ScreenNumber);
			}
			// Each view is disabled through the public overload with refresh false and its
			// capability flags kept. Because raiseEvent is true, each call can fire
			// OnChannelDisabledHandler, and the enabled count drops by one per call until it
			// reaches zero.
			for(int i=0; i<views.Length; i++)
			{
				SetChannelParams(i, string.Empty, string.Empty, VIDEO_DATA_RESOLUTION.VIDEO_DATA_RESOLUTION_0,
								 views[i].PTZSupport, views[i].InstantSearchSupport, views[i].CanBeDisabled, views[i].CanInCameo, false,
								 views[i].IntelliZoneSupport, views[i].AudioRecording);
			}
			// Each view's last frame is cleaned off the overlay, as a single disable does.
			OverlayClean();
			this.Invalidate(false);
		}

		/// <summary>
		/// Leaves full screen only when the full-screen view belongs to _server. Views of other
		/// servers keep their state, and the match uses the same invariant-culture compare as the
		/// time-zone methods.
		/// </summary>
		public void DisableAllChannelsFromServer(string _server)
		{
			if((displayLayout == DISPLAY_LAYOUT.CHANNELS_FULL_SCREEN) &&
				(string.Compare(views[fullScreenView].ChannelAttr.Server, _server, false, System.Globalization.CultureInfo.InvariantCulture) == 0) )
			{
				SwitchFullScreen(views[fullScreenView].ScreenNumber);
			}
			for(int i=0; i<views.Length; i++)
			{
				if(string.Compare(views[i].ChannelAttr.Server, _server, false, System.Globalization.CultureInfo.InvariantCulture) == 0)
				{
					SetChannelParams(i, string.Empty, string.Empty, VIDEO_DATA_RESOLUTION.VIDEO_DATA_RESOLUTION_0,
									 views[i].PTZSupport, views[i].InstantSearchSupport, views[i].CanBeDisabled, views[i].CanInCameo, false,
									 views[i].IntelliZoneSupport, views[i].AudioRecording);
					// The view's last frame is cleaned off the overlay, as a single disable does.
					OverlayClean(ref ddVars.OverlayCopyDestRects[views[i].ScreenNumber]);
				}
			}
			this.Invalidate(false);
		}

		/// <summary>
		/// The ClientChannel array is built on the calling thread before Invoke, because arguments
		/// are evaluated first; only the handler itself runs on the UI thread.
		/// </summary>
		public void GenerateOnChannelDroppedEvent()
		{

			if(InvokeRequired)
			{
				if (this.OnChannelDroppedHandler != null)
				{
					this.Invoke(OnChannelDroppedHandler, new object[]{this, new ChannelDroppedEventArgs(InvalidateClientChannels())});
				}
			}
			else
			{
				if (this.OnChannelDroppedHandler != null)
				{
					OnChannelDroppedHandler(this, new ChannelDroppedEventArgs(InvalidateClientChannels()));
				}
			}
		}

		/// <summary>
		/// Returns one ClientChannel per view, indexed like views. Disabled views appear as channel
		/// index -1 with an empty server and IDLE_MODE; enabled views copy the channel index,
		/// server and work mode.
		/// </summary>
		private ClientChannel[] InvalidateClientChannels()
		{
			ClientChannel[]	clientChannels = new ClientChannel[views.Length];
			for(int i=0; i<clientChannels.Length; i++)
			{
				if(views[i].ViewResolution == VIDEO_DATA_RESOLUTION.VIDEO_DATA_RESOLUTION_0)
				{
					clientChannels[i].ChannelIndex = -1;
					clientChannels[i].Server = string.Empty;
					clientChannels[i].WorkMode = WORK_MODE.IDLE_MODE;
				}
				else
				{
					clientChannels[i].ChannelIndex = views[i].ChannelAttr.Index;
					clientChannels[i].Server = views[i].ChannelAttr.Server;
					clientChannels[i].WorkMode = views[i].WorkMode;
				}
			}
			// CalcAllPointers clears this flag and sets it again if the pointer pass throws.
			recalcAllPointers = true;
			return clientChannels;
		}

		/// <summary>
		/// Returns the channel index shown in the view, or -1 when the view is disabled. _view must
		/// be a valid index into views.
		/// </summary>
		public int GetChannelIndexByView(int _view)
		{
			if(views[_view].ViewResolution != VIDEO_DATA_RESOLUTION.VIDEO_DATA_RESOLUTION_0)
			{
				return views[_view].ChannelAttr.Index;
			}
			return -1;
		}
		/// <summary>
		/// Every view in playback returns to live streaming at resolution 255, a mode-changed
		/// notice is sent, and that screen's overlay rectangle is cleaned. The loop counts views
		/// but indexes screens[i], so screens must have at least views.Length entries.
		/// </summary>
		public void ResetInstantSearchState()
		{
			bool bRefresh = false;
			for(int i=0; i<views.Length; i++)
			{
				if(views[screens[i].ViewNumber].WorkMode == WORK_MODE.VIDEO_PLAYBACK)
				{
					views[screens[i].ViewNumber].WorkMode = WORK_MODE.VIDEO_LIVE_STREAMING;
					views[screens[i].ViewNumber].ViewResolution = VIDEO_DATA_RESOLUTION.VIDEO_DATA_RESOLUTION_255;
					GenerateOnChannelModeChanged(screens[i].ViewNumber, WORK_MODE.VIDEO_LIVE_STREAMING);
					OverlayClean(ref ddVars.OverlayCopyDestRects[i]);
					bRefresh = true;
				}
			}
			if(bRefresh)
			{
				this.Invalidate(false);
			}
		}

		/// <summary>
		/// The children are copied to a separate list first, because removing from Controls while
		/// enumerating it would break the enumerator.
		/// </summary>
		private void RemoveAllInstantSearches()
		{
			ArrayList		searchIns_toDelete = new ArrayList();
			foreach(Control control in Controls)
			{
				if(control is DisplayTimeSearchInstant)
				{
					searchIns_toDelete.Add(control);	
				}
			}
			bool removed = false;
			for(int i=0; i<searchIns_toDelete.Count; i++)
			{
				DisplayTimeSearchInstant tempControl = ((DisplayTimeSearchInstant)searchIns_toDelete[i]);
				tempControl.Select();
				Controls.Remove(tempControl);
				searchIns_toDelete[i] = null;
				removed = true;
			}
			searchIns_toDelete.Clear();
			// The forced collection runs only when at least one bar was removed.
			if(removed)
			{
				GC.Collect();
				GC.WaitForPendingFinalizers();
			}
		}

		/// <summary>
		/// Screens without a bar are skipped.
		/// </summary>
		private void VisibleAllInstantSearches(bool _visible)
		{
			for(int i=0; i<screens.Length;i++)
			{
				if(screens[i].timeSearchInstant != null)
				{
					screens[i].timeSearchInstant.Visible = _visible;
				}
			}
		}

		/// <summary>
		/// A positive _delta moves forward; zero or negative moves backward. In full screen it
		/// leaves full screen, moves activeScreen by |_delta| with wrap-around, and enters full
		/// screen again. In the grid it rotates screen contents through neighbour swaps.
		/// </summary>
		private void ScrollDisplay(int _delta)
		{
			scrolling = true;

			if(_delta > 0)
			{
				if(fullScreen)
				{
					SwitchFullScreen(activeScreen);
					if(workMode == WORK_MODE.VIDEO_PLAYBACK)
					{
						//search:
						activeScreen += Math.Abs(_delta);
						// The wrap subtracts screens.Length once. For example, with 16 screens,
						// active 14 and delta 3, 17 becomes 1.
						if(activeScreen >= screens.Length)
						{
							activeScreen -= screens.Length;
						}
						activeView = screens[activeScreen].ViewNumber;
						// In playback, full screen is entered again only when the new view has a
						// last frame time other than UTC_START_DATE; otherwise the display stays
						// in the grid.
						if(views[activeView].ChannelAttr.LastFrameTime != ENV_CONSTS.UTC_START_DATE)
						{
							SwitchFullScreen(activeScreen);
						}
					}
					else 
					{
						activeScreen += Math.Abs(_delta);
						if(activeScreen >= screens.Length)
						{
							activeScreen -= screens.Length;
						}
						activeView = screens[activeScreen].ViewNumber;
						SwitchFullScreen(activeScreen);
					}
				}
				else
				{
					// Each inner pass carries screen 0's content to the end through neighbour
					// swaps, shifting the rest down one place. For example, A B C D becomes B C D
					// A, and _delta passes rotate by _delta.
					for(int i=0; i<Math.Abs(_delta); i++)
					{
						for(int j=0;j<screens.Length-1;j++)
						{
							SwapScreens(j, j+1, false);
						}
					}
				}
			}
			else 
			{
				if(fullScreen)
				{
					SwitchFullScreen(activeScreen);
					if(workMode == WORK_MODE.VIDEO_PLAYBACK)
					{
						//search:
						activeScreen -= Math.Abs(_delta);
						// Adding the negative index to the length wraps it. For example, with 16
						// screens, active 1 and delta -3, -2 becomes 14.
						if(activeScreen < 0)
						{
							activeScreen = screens.Length + activeScreen;
						}
						activeView = screens[activeScreen].ViewNumber;
						if(views[activeView].ChannelAttr.LastFrameTime != ENV_CONSTS.UTC_START_DATE)
						{
							SwitchFullScreen(activeScreen);
						}
					}
					else 
					{
						activeScreen -= Math.Abs(_delta);
						if(activeScreen < 0)
						{
							activeScreen = screens.Length + activeScreen;
						}
						activeView = screens[activeScreen].ViewNumber;
						SwitchFullScreen(activeScreen);
					}
				}
				else
				{
					// The reverse rotation carries the last screen's content to the front. For
					// example, A B C D becomes D A B C.
					for(int i=Math.Abs(_delta); i>0; i--)
					{
						for(int j=screens.Length-1;j>0;j--)
						{
							SwapScreens(j, j-1, false);
						}
					}
				}
			}
			if(this.OnScrollDisplayChangedHandler != null)
			{
				this.OnScrollDisplayChangedHandler(this, EventArgs.Empty);
			}
			// During a screen-switch drag, the swap source is flagged for redraw, since the
			// rotation moved its content.
			if(draggingSwitchScreen)
			{
				drawUpdateSwapSrc = true;
			}
			this.Invalidate(false);
			// scrolling is cleared before the overlay is cleaned. Then the scroll-check timer
			// starts with the counter reset and riseScrollEvent set.
			scrolling = false;
			OverlayClean();
			timerScrollCheck.Start();
			riseScrollEvent = true;
			scrollTimeCnt = 0;
			SizeAllInstantSearches();
		}

		/// <summary>
		/// Places the channel of a dropped tree node on screen nChannelNo. If the channel is
		/// already shown in some view, its screen is swapped with the target. Otherwise the target
		/// screen's view is set up for the current work mode at the node's resolution. A node that
		/// is not a channel node changes nothing and raises no event.
		/// </summary>
		public void EnableChannel(System.Windows.Forms.TreeNode node, int nChannelNo)
		{
			int		activatedNumber		= 0;
			int		deactivatedNumber	= 0;
			int		screenNumber		= nChannelNo;
			bool	raiseEvent			= false;

			if(node is ChannelTreeNode && ((node as ChannelTreeNode).NodeDesctiption == OutlookTitlebar.NODE_DESCRIPTION.CHANNEL_NODE))
			{
				// GetViewNumber returns -1 when no view shows this server and id.
				int index = GetViewNumber((node as ChannelTreeNode).Server, (node as ChannelTreeNode).Id);	
				if(index != -1)
				{
					deactivatedNumber = views[index].ScreenNumber;
					// Going screen to view and back yields screenNumber itself whenever the two
					// maps agree.
					activatedNumber = views[screens[screenNumber].ViewNumber].ScreenNumber;
					SwapScreens(deactivatedNumber, activatedNumber, true);
					// In full screen, the display leaves the old full-screen view and enters the
					// target screen. In the grid, only the two swapped backgrounds are repainted.
					if(fullScreen)
					{
						SwitchFullScreen(activeScreen);
						activeScreen = activatedNumber;
						SwitchFullScreen(activeScreen);
						bRequestStartPTZFullscreen = false;
					}
					else if(index != -1)
					{
						Invalidate(screens[deactivatedNumber].BackgroundRect);
						Invalidate(screens[activatedNumber].BackgroundRect);
					}	
					raiseEvent = true;
				}
				else
				{
					raiseEvent = true;
					ChannelNodeEventArgs eArgs = new ChannelNodeEventArgs((node as ChannelTreeNode).Id,
																		  (node as ChannelTreeNode).Name,
																		  (node as ChannelTreeNode).Description, 
																		  (node as ChannelTreeNode).Server, 
																		  (node as ChannelTreeNode).Resolution, 
																		  (node as ChannelTreeNode).NameOfServer);
					// Playback views get an empty name and description and no instant search. Live
					// views keep the node's name and description, support instant search, and have
					// their PTZ, IntelliZone and preset-touring flags cleared.
					if(workMode == WORK_MODE.VIDEO_PLAYBACK)
					{
						int searchViewNumber = screens[screenNumber].ViewNumber; 
						InitView(searchViewNumber, DisplayAux.PixelsToVideoResolution((node as ChannelTreeNode).Resolution, videoStandard), WORK_MODE.VIDEO_PLAYBACK, eArgs);
						SetChannelParams(searchViewNumber, string.Empty, string.Empty, DisplayAux.PixelsToVideoResolution((node as ChannelTreeNode).Resolution, videoStandard), false, false, true, false, false, false,false);
					}
					if(workMode == WORK_MODE.VIDEO_LIVE_STREAMING)
					{
						int liveViewNumber = screens[screenNumber].ViewNumber; 
						InitView(liveViewNumber, DisplayAux.PixelsToVideoResolution((node as ChannelTreeNode).Resolution, videoStandard), WORK_MODE.VIDEO_LIVE_STREAMING, eArgs);
						SetChannelParams(liveViewNumber, (node as ChannelTreeNode).Name, (node as ChannelTreeNode).Description ,DisplayAux.PixelsToVideoResolution((node as ChannelTreeNode).Resolution, videoStandard), false, true, true, false, false, false,false);
						ResetPTIZChannelParams(liveViewNumber);
					}
					// The target screen's previous frame is cleaned off the overlay.
					OverlayClean(ref ddVars.OverlayCopyDestRects[screenNumber]);
				}
			}

			if(raiseEvent)
			{
				GenerateOnChannelDroppedEvent();
			}
		}	
	
		/// <summary>
		/// Acts only in playback with a valid view index. It returns true when that view's screen
		/// is already the full-screen one. If another screen is full screen, it calls
		/// SwitchFullScreen with this view's screen number and returns false. Every other case
		/// returns false unchanged.
		/// </summary>
		public bool CheckSearchModeFullScreen(int nFullView)
		{
			if(workMode == WORK_MODE.VIDEO_PLAYBACK)
				if((nFullView > -1) && (nFullView < views.Length))				
					if (fullScreen && views[nFullView].ScreenNumber == activeScreen)
						return true;
					else if(fullScreen)
					{
						SwitchFullScreen(views[nFullView].ScreenNumber);
						return false;
					}
			return false;
		}
		
		/// <summary>
		/// Returns without change outside playback, on an out-of-range index, or when the view is
		/// already full screen. Otherwise it leaves any current full screen, makes the view's
		/// screen active, and enters full screen there.
		/// </summary>
		public void SetSearchModeFullScreen(int nFullView)
		{
			if ((workMode != WORK_MODE.VIDEO_PLAYBACK) ||
				(nFullView < 0) || (nFullView >= views.Length) ||
				(fullScreen && (views[nFullView].ScreenNumber == activeScreen))	)
				return;

			if (displayLayout == DISPLAY_LAYOUT.CHANNELS_FULL_SCREEN)
				SwitchFullScreen(activeScreen);

			activeScreen = views[nFullView].ScreenNumber;
			activeView = screens[activeScreen].ViewNumber;
			SwitchFullScreen(activeScreen);
		}
		
		
		
		/// <summary>
		/// Does nothing in playback mode. In DMA blit mode, or in the 36 and 64 layouts, views that
		/// support instant search and are not live are forced back to live. In MEMCPY mode the bars
		/// are sized and placed inside their screens.
		/// </summary>
		private void SizeAllInstantSearches( )
		{
			if(workMode == WORK_MODE.VIDEO_PLAYBACK)
			{
				return;
			}
			// Each return path below must reach ResumeLayout, including the early return for an
			// active screen without a bar.
			SuspendLayout();
			if(overlayBltMode == OVERLAY_BLT_MODE.DMA || displayLayout == DISPLAY_LAYOUT.CHANNELS_36 || displayLayout == DISPLAY_LAYOUT.CHANNELS_64)
			{
				for(int nCnt = 0; nCnt < screens.Length; nCnt++)
				{
					if(screens[nCnt].timeSearchInstant != null)
					{
						if(views[screens[nCnt].ViewNumber].WorkMode != WORK_MODE.VIDEO_LIVE_STREAMING)
						{
							if(views[screens[nCnt].ViewNumber].InstantSearchSupport)
							{
								views[screens[nCnt].ViewNumber].WorkMode = WORK_MODE.VIDEO_LIVE_STREAMING;
								GenerateOnChannelModeChanged(screens[nCnt].ViewNumber, WORK_MODE.VIDEO_LIVE_STREAMING);
							}
						}
					}
				}
			}
			else if(overlayBltMode == OVERLAY_BLT_MODE.MEMCPY)
			{
				if(displayLayout != DISPLAY_LAYOUT.CHANNELS_FULL_SCREEN)
				{
					for(int i=0; i<screens.Length; i++)
					{
						if(screens[i].timeSearchInstant != null)
						{
							if(views[screens[i].ViewNumber].WorkMode != WORK_MODE.VIDEO_LIVE_STREAMING)
							{
								if(views[screens[i].ViewNumber].InstantSearchSupport)
								{
									// A hidden screen hides its bar. A visible one shows the bar
									// only while the view is enabled.
									if(screens[i].Visible == false)
									{
										screens[i].timeSearchInstant.Visible = false;
									}
									else
									{
										screens[i].timeSearchInstant.Visible = views[screens[i].ViewNumber].ViewResolution == VIDEO_DATA_RESOLUTION.VIDEO_DATA_RESOLUTION_0 ? false : true;
										// The bar is nine tenths of the screen width, rounded down
										// to whole tenths, and one eighth of that high. It is
										// centred horizontally and raised above the bottom edge by
										// a twentieth of the width. For example, a 320x240 rect at
										// 0,0 gives a 288x36 bar at x 16, y 240-16-36 = 188.
										int w = (screens[i].BackgroundRect.Width/10)*9;
										int h = w/8;
										screens[i].timeSearchInstant.Size = new Size(w, h);
										screens[i].timeSearchInstant.LimitedArea = screens[i].BackgroundRect;
										int xPos = screens[i].BackgroundRect.X + (screens[i].BackgroundRect.Width - screens[i].timeSearchInstant.Width)/2;
										int yPos = screens[i].BackgroundRect.Bottom - (screens[i].BackgroundRect.Width/20) - screens[i].timeSearchInstant.Size.Height; 
										screens[i].timeSearchInstant.Location = new Point(xPos, yPos);
									}
								}
							}
						}
					}
				}
				else
				{
					for(int i=0; i<screens.Length; i++)
					{
						if(screens[i].timeSearchInstant != null)
						{
							// In the full-screen layout, of the playback views that support
							// instant search, only the active screen's bar is visible.
							if(views[screens[i].ViewNumber].WorkMode == WORK_MODE.VIDEO_PLAYBACK)
							{
								if(views[screens[i].ViewNumber].InstantSearchSupport)
								{
									screens[i].timeSearchInstant.Visible = (i == activeScreen) ? true : false;
								}
							}
						}
					}
					// A negative activeScreen means no screen is active, so no bar is placed.
					if(activeScreen >= 0)
					{
						if(screens[activeScreen].timeSearchInstant == null)
						{
							ResumeLayout();
							return;
						}
						int w = (screens[activeScreen].BackgroundRect.Width/10)*9;
						int h = w/8;
						screens[activeScreen].timeSearchInstant.Size = new Size(w, h);
						screens[activeScreen].timeSearchInstant.LimitedArea = screens[activeScreen].BackgroundRect;
						int xPos = screens[activeScreen].BackgroundRect.X + (screens[activeScreen].BackgroundRect.Width - screens[activeScreen].timeSearchInstant.Width)/2;
						int yPos = screens[activeScreen].BackgroundRect.Bottom - (screens[activeScreen].BackgroundRect.Width/20) - screens[activeScreen].timeSearchInstant.Size.Height; 
						screens[activeScreen].timeSearchInstant.Location = new Point(xPos, yPos);
					}
				}
			}
			ResumeLayout();
		}

		/// <summary>
		/// Uses the current layout.
		/// </summary>
		public int GetChannelsNumberForDisplayLayout(bool _countUnusedChannels)
		{
			return GetChannelsNumberForDisplayLayout(displayLayout, _countUnusedChannels);
		}

		/// <summary>
		/// Maps a layout to its tile count. Full screen gives 1, and any layout not listed gives 0.
		/// </summary>
		public static int GetNumbersOfChannelFromLayout(DISPLAY_LAYOUT _displayLayout) 
		{
			int resultChannelsNumber = 0;

			switch(_displayLayout)
			{
				case DISPLAY_LAYOUT.CHANNELS_4:
					resultChannelsNumber = 4;
					break;
				case DISPLAY_LAYOUT.CHANNELS_6:
					resultChannelsNumber = 6;
					break;
				case DISPLAY_LAYOUT.CHANNELS_9:
					resultChannelsNumber = 9;
					break;
				case DISPLAY_LAYOUT.CHANNELS_10:
					resultChannelsNumber = 10;
					break;
				case DISPLAY_LAYOUT.CHANNELS_13:
					resultChannelsNumber = 13;
					break;
				case DISPLAY_LAYOUT.CHANNELS_16:
					resultChannelsNumber = 16;
					break;
				case DISPLAY_LAYOUT.CHANNELS_25:
					resultChannelsNumber = 25;
					break;
				case DISPLAY_LAYOUT.CHANNELS_36:
					resultChannelsNumber = 36;
					break;
				case DISPLAY_LAYOUT.CHANNELS_64:
					resultChannelsNumber = 64;
					break;
				case DISPLAY_LAYOUT.CHANNELS_FULL_SCREEN:
					resultChannelsNumber = 1;
					break;
				default:
					break;
			}

			return resultChannelsNumber;
		}

		/// <summary>
		/// With _countUnusedChannels false, the layout count is capped at views.Length; for
		/// example, a 16-tile layout with 9 views gives 9. With true, the layout count is returned
		/// as is, even when it exceeds views.Length.
		/// </summary>
		private int GetChannelsNumberForDisplayLayout(DISPLAY_LAYOUT _displayLayout, bool _countUnusedChannels)
		{
			int resultChannelsNumber = views.Length;

			int channelsNumberInLayout = GetNumbersOfChannelFromLayout(_displayLayout);

			if(_countUnusedChannels == false)
			{
				resultChannelsNumber = channelsNumberInLayout > resultChannelsNumber ? resultChannelsNumber : channelsNumberInLayout;
			}
			else
			{
				resultChannelsNumber = channelsNumberInLayout;
			}
			
			return resultChannelsNumber;
		}

		/// <summary>
		/// Locks the overlay surface, then the offscreen surface, computes pointers for each
		/// screen, and unlocks both. If a lock fails, it returns with recalcAllPointers left
		/// cleared. Any exception sets the flag again.
		/// </summary>
		private void CalcAllPointers()
		{
			recalcAllPointers = false;
			try
			{
				if(ddWrapper.LockSurface(SURFACE_TYPE.OVERLAY, ddVars.OverlayRect, ddVars.overlaySD) == false)
					return;
				// The overlay lock taken above is released before returning.
				if(ddWrapper.LockSurface(SURFACE_TYPE.OFFSCREEN, ddVars.OffscreenRect, ddVars.offscreenSD) == false)
				{
					ddWrapper.UnlockSurface(SURFACE_TYPE.OVERLAY, ddVars.OverlayRect);
					return;
				}

				try
				{
					// The loop is capped at 64 screens, the size of the largest layout.
					for (int nCnt = 0; nCnt < (64 > screens.Length ? screens.Length : 64); nCnt++)
						CalcPointers(nCnt, displayLayout, ddVars.overlaySD, ddVars.offscreenSD);
				}
				catch
				{
					// Both surfaces are unlocked before rethrowing, so the outer catch only has to
					// set recalcAllPointers.
					ddWrapper.UnlockSurface(SURFACE_TYPE.OVERLAY, ddVars.OverlayRect);
					ddWrapper.UnlockSurface(SURFACE_TYPE.OFFSCREEN, ddVars.OffscreenRect);
					throw;
				}

				ddWrapper.UnlockSurface(SURFACE_TYPE.OVERLAY, ddVars.OverlayRect);
				ddWrapper.UnlockSurface(SURFACE_TYPE.OFFSCREEN, ddVars.OffscreenRect);
			}
			 catch
			{
				recalcAllPointers = true;
			}

		}

		}
}
