using System;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;
using GraphicControls.Controls.PELBETRO_Specific.Parent;
using GraphicControls.Controls.PELBETRO_Specific.Globalization_Interface;
using GraphicControls.Controls.PELBETRO_Specific.Search.Time_Search;
using GraphicControls.Controls.Misc;
using CSEnvironment;

namespace GraphicControls.Controls.PELBETRO_Specific.Video_Display
{
	#region Display Class

	/// <summary>
	/// UserControl for Video Display. It draws only the graphic controls, and not the frames
	/// themselves, which are drawn directly by DirectDraw to an overlay. The representative member
	/// of this class is the Display class. It has a measured comprehensive API to be used with the DD Wrapper.
	/// </summary>
	public partial class Display : ParentUserControl, GlobalizationInterface
	{
		// Allows the date and time format to be changed without restart.
		// Delegates and events for changing of datetime format used.
		public void SetClockDisplayFormat(string _dateFormat, string _timeFormat)
		{
			// When called from another thread and no delegate is set, the call is dropped without
			// error.
			if (this.InvokeRequired)
			{
				if (this.SetDateFormatDelegate != null)
					this.Invoke(this.SetDateFormatDelegate, new object[] { this, new DateTimeFormatEventArgs(_dateFormat, _timeFormat) });
			}
			else this.SetClockDisplayFormat(this, new DateTimeFormatEventArgs(_dateFormat, _timeFormat));
		} // eof SetClockDisplayFormat

		// private sink for setting the date and time format
		private void SetClockDisplayFormat(object sender, DateTimeFormatEventArgs e)
		{
			// The date part comes from the caller, but the clock is always shown in 24-hour form
			// with a trailing space. The time format is passed only to the instant search controls
			// that already exist.
			this.strDateTimeFormat = e.DateFormat + " HH:mm:ss ";
			for (int i = 0; i < this.screens.Length; i++)
				if (this.screens[i].timeSearchInstant != null)
					this.screens[i].timeSearchInstant.TimeFormat = e.TimeFormat;
		} // eof SetClockDisplayFormat

		/// <summary>
		/// Thread safe setting of the rotation dwell time.
		/// </summary>
		/// <param name="_rotateDwellTime"></param>
		public void SetRotateMT(int _rotateDwellTime)
		{
			if (this.InvokeRequired)
			{
				if (this.SetRotateDelegate != null)
					this.Invoke(this.SetRotateDelegate, new object[] { this, new SetRotateEventArgs(ROTATE_ACTION.ROTATE_TIME, _rotateDwellTime) });
			}
			else this.SetRotate(this, new SetRotateEventArgs(ROTATE_ACTION.ROTATE_TIME, _rotateDwellTime));
		} // eof SetRotateMT
		/// <summary>
		/// Synchronous event handler for <see cref="Display"/> rotation. Manages activation and deactivation of <see cref="Display"/>
		/// rotation.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void SetRotate(object sender, SetRotateEventArgs e)
		{
			switch (e.action)
			{
				case ROTATE_ACTION.ROTATE_START: // do save last displayLayout, set channel layout to block and start rotate
					// This snapshot records, for each screen, which view it showed before
					// rotation. ROTATE_STOP uses it to rebuild the original arrangement.
					this.arrLastScreenViews.Clear();
					for (int i = 0; i < this.screens.Length; i++)
					{
						this.views[this.screens[i].ViewNumber].WorkMode = WORK_MODE.LIVE;
						this.GenerateOnChannelModeChanged(this.screens[i].ViewNumber, WORK_MODE.LIVE);
						this.arrLastScreenViews.Add(this.screens[i].ViewNumber);
					} // eof for (int i = 0; i < this.arrAvailableViews.Count; i++) 
					this.lastDisplayLayout = this.DisplayLayout;
					// The previous layout was saved just above, so ROTATE_STOP and
					// ROTATE_LOAD_LAST_DIVISION can put it back.
					this.DisplayLayout = DISPLAY_LAYOUT.CHANNELS_4;
					for (int i = 0; i < this.screens.Length; i++)
					{
						// Only views whose resolution value lies strictly between 0 and 255 go
						// into the rotation pool. Values 0 and 255 are left out.
						if ((int)this.views[this.screens[i].ViewNumber].ViewResolution > 0 && (int)this.views[this.screens[i].ViewNumber].ViewResolution < 255)
							this.arrAvailableViews.Add(this.screens[i].ViewNumber); // put available views into ready buffer
					} // eof for (int i = 0; i < this.channels.Length; i++)
					// The layout was just forced to CHANNELS_4, so at most four views are swapped
					// into screens 0 to 3. For example, with 6 available views only the first 4
					// are placed.
					int _mx = this.arrAvailableViews.Count > 4 ? 4 : this.arrAvailableViews.Count;
					for (int i = 0; i < _mx; i++)
						this.SwapScreens(i, this.views[(int)this.arrAvailableViews[i]].ScreenNumber, false);
					this.Invalidate(false);
					this.OverlayClean();
					this.rotateTimer.Interval = e.time;
					this.rotateTimer.Enabled = true;
					this.bInRotateMode = true;
					break;
				case ROTATE_ACTION.ROTATE_UPDATE_LAST_DIVISION: // updates last division info because it can be changed outside the class during rotation - see SetDisplayLayout
					this.lastDisplayLayout = this.DisplayLayout;
					break;
				case ROTATE_ACTION.ROTATE_LOAD_LAST_DIVISION: // load last divison info because it can be changed outside the class during rotation - see SetDisplayLayout
					this.DisplayLayout = this.lastDisplayLayout;
					break;
				case ROTATE_ACTION.ROTATE_PAUSE: // stop rotation and alert channel buttons to release color
					this.rotateTimer.Enabled = false;
					this.bInRotateMode = false;
					if (this.OnStopRotateHandler != null) this.OnStopRotateHandler(this, null);
					break;
				case ROTATE_ACTION.ROTATE_STOP:
					this.rotateTimer.Enabled = false;
					this.bInRotateMode = false;
					// If no snapshot was taken, this case leaves early. The layout is then not
					// restored and OnStopRotateHandler is not raised.
					if (this.arrLastScreenViews.Count == 0)
						break;
					{
						// The overlay is swapped and rebuilt only if at least one screen now shows
						// a different view from the snapshot.
						bool _new = false;
						for (int i = 0; i < this.screens.Length; i++)
							if (this.screens[i].ViewNumber != (int)this.arrLastScreenViews[i])
							{
								_new = true;
								break;
							} // eof if (this.screens[i].ViewNumber != (int) this.arrLastScreenViews[i])
						this.arrAvailableViews.Clear();
						if (_new)
						{
							for (int i = 0; i < this.views.Length; i++)
							{
								// This expects the snapshot to hold at least views.Length entries,
								// because it is indexed by view position.
								int _channel = (int)this.arrLastScreenViews[i];
								this.SwapScreens(i, this.views[_channel].ScreenNumber, false);
							} // eof for (int i = 0; i < this.views.Length; i++)
							this.Invalidate(false);
							this.OverlayDestroy();
							this.OverlayRestore();
						} // eof if (_new)
					}
					// The saved layout is restored after the screens are swapped back, so the
					// restored layout shows the original views.
					this.DisplayLayout = this.lastDisplayLayout;
					if (this.OnStopRotateHandler != null) this.OnStopRotateHandler(this, null);
					break;
				case ROTATE_ACTION.RESET_DEFAULT_VIEWS:
					// Full screen is switched off before the swaps and back on afterwards, so
					// swapping happens in the normal layout. Both toggles use activeScreen.
					bool _isFullScreen = (this.displayLayout == DISPLAY_LAYOUT.CHANNELS_FULL_SCREEN);
					if (_isFullScreen) this.SwitchFullScreen(this.activeScreen);
					for (int i = 0; i < this.views.Length; i++)
					{
						this.SwapScreens(i, this.views[i].ScreenNumber, false);
						// A view that is still in instant search, visible and standing still
						// announces its position again after the reset.
						if (this.views[i].ViewResolution != VIDEO_DATA_RESOLUTION.NOT_STARTED && this.views[i].WorkMode == WORK_MODE.INSTANT_SEARCH &&
							this.screens[this.views[i].ScreenNumber].timeSearchInstant.Visible && this.screens[this.views[i].ScreenNumber].timeSearchInstant.State == DISPLAY_INSTANT_SEARCH_STATE.STANDSTILL)
							this.GenerateOnDisplayInstantSearchChangedEvent(i, false);
					} // eof for (int i = 0; i < this.views.Length; i++)
					if (_isFullScreen) this.SwitchFullScreen(this.activeScreen);
					this.Invalidate(false);
					break;
				case ROTATE_ACTION.ROTATE_TIME:
					this.rotateTimer.Interval = e.time;
					break;
				// This case works as a toggle. When not rotating it runs the same steps as
				// ROTATE_START; when rotating it runs the same steps as ROTATE_STOP, except that
				// OnStopRotateHandler is not raised.
				case ROTATE_ACTION.ROTATE_CHANGE_MODE: // do save last displayLayout, set channel layout to block and start rotate
					if (!this.bInRotateMode)
					{
						this.lastDisplayLayout = this.DisplayLayout;
						this.DisplayLayout = DISPLAY_LAYOUT.CHANNELS_4;
						// activeView is cleared only on this toggle path, not in ROTATE_START.
						this.activeView = -1;
						this.arrLastScreenViews.Clear();
						for (int i = 0; i < this.screens.Length; i++)
						{
							this.views[this.screens[i].ViewNumber].WorkMode = WORK_MODE.LIVE;
							this.GenerateOnChannelModeChanged(this.screens[i].ViewNumber, WORK_MODE.LIVE);
							this.arrLastScreenViews.Add(this.screens[i].ViewNumber);
						} // eof for (int i = 0; i < this.arrAvailableViews.Count; i++) 
						for (int i = 0; i < this.screens.Length; i++)
						{
							if ((int)this.views[this.screens[i].ViewNumber].ViewResolution > 0 && (int)this.views[this.screens[i].ViewNumber].ViewResolution < 255)
								this.arrAvailableViews.Add(this.screens[i].ViewNumber); // put available views into ready buffer
						} // eof for (int i = 0; i < this.channels.Length; i++)
						// _mx reuses the local declared in the ROTATE_START case, because switch
						// cases share one scope.
						_mx = this.arrAvailableViews.Count > 4 ? 4 : this.arrAvailableViews.Count;
						for (int i = 0; i < _mx; i++)
							this.SwapScreens(i, this.views[(int)this.arrAvailableViews[i]].ScreenNumber, false);
						this.Invalidate(false);
						this.OverlayClean();
						this.rotateTimer.Interval = e.time;
						this.rotateTimer.Enabled = true;
						this.bInRotateMode = true;
					}
					else
					{
						this.rotateTimer.Enabled = false;
						this.bInRotateMode = false;
						if (this.arrLastScreenViews.Count == 0)
							break;
						{
							bool _new = false;
							for (int i = 0; i < this.screens.Length; i++)
								if (this.screens[i].ViewNumber != (int)this.arrLastScreenViews[i])
								{
									_new = true;
									break;
								} // eof if (this.screens[i].ViewNumber != (int) this.arrLastScreenViews[i])
							this.arrAvailableViews.Clear();
							if (_new)
							{
								for (int i = 0; i < this.views.Length; i++)
								{
									int _channel = (int)this.arrLastScreenViews[i];
									this.SwapScreens(i, this.views[_channel].ScreenNumber, false);
								} // eof for (int i = 0; i < this.views.Length; i++)
								this.Invalidate(false);
								this.OverlayDestroy();
								this.OverlayRestore();
							} // eof if (_new)
						}
						this.DisplayLayout = this.lastDisplayLayout;
					}
					break;
			} // eof switch(e.action)
		} // eof SetRotate


		private void SetRecTypeHandler(object sender, RecTypeChangedArgs e)
		{
			// e.type must have at least views.Length entries. Only the screens whose record type
			// changed are repainted.
			for (int item = 0; item < this.views.Length; item++)
				if (this.views[item].RecordType != (RECORD_TYPE)e.type[item])
				{
					this.views[item].RecordType = (RECORD_TYPE)e.type[item];
					this.Invalidate(this.screens[this.views[item].ScreenNumber].BackgroundRect);
				} // eof for (int cm = 0; cm < this.views.Length; cm++)
		} // eof SetRecTypeHandler

		/// <summary>
		/// Multi thread call for <see cref="SetRecTypeHandler"/>.
		/// </summary>
		/// <param name="e">Record type data.</param>
		public void SetRecType(RecTypeChangedArgs e)
		{
			if (this.InvokeRequired)
			{
				if (this.SetRecTypeDelegate != null)
					this.Invoke(this.SetRecTypeDelegate, new object[] { this, e });
			} // eof if (this.InvokeRequired)
			else
				this.SetRecTypeHandler(this, e);
		} // eof SetRecType


		#region Event generators

		/// <summary>
		/// The search window runs from CurrentDate to CurrentDate plus 86399 seconds, the last
		/// second of that day. 86400 comes from TicksPerDay / TicksPerSecond, and 1 is subtracted.
		/// </summary>
		public void GenerateOnDisplayInstantSearchChangedEvent(int _channel, bool _continuousPlayback)
		{
			if (this.OnDisplayInstantSearchChangedEventHandler != null)
				this.OnDisplayInstantSearchChangedEventHandler(this, new DisplayInstantSearchChangedEventArgs(_continuousPlayback ? DISPLAY_INSTANT_SEARCH_ACTION.CHANGED_PLAYBACK : DISPLAY_INSTANT_SEARCH_ACTION.CHANGED_POSITION, this.screens[this.views[_channel].ScreenNumber].timeSearchInstant.State, 
				    new InstantSearchChangedEventArgs
					(TIME_SEARCH_ACTION.TRACKER_POSITION_CHANGED, 
					this.screens[this.views[_channel].ScreenNumber].timeSearchInstant.TimeSearchInstant.TimeZone, 
					this.screens[this.views[_channel].ScreenNumber].timeSearchInstant.TimeSearchInstant.PlaybackTrackerPosition, 
					0, 
					this.screens[this.views[_channel].ScreenNumber].timeSearchInstant.TimeSearchInstant.CurrentDate, 
					this.screens[this.views[_channel].ScreenNumber].timeSearchInstant.TimeSearchInstant.CurrentDate, 
					this.screens[this.views[_channel].ScreenNumber].timeSearchInstant.TimeSearchInstant.CurrentDate.AddSeconds(TimeSpan.TicksPerDay / TimeSpan.TicksPerSecond - 1), 
					this.screens[this.views[_channel].ScreenNumber].timeSearchInstant.TimeSearchInstant.Channel, 
					this.screens[this.views[_channel].ScreenNumber].timeSearchInstant.TimeSearchInstant.IsRecordedData())));
		} // eof GenerateOnDisplayInstantSearchChangedEvent

		public void GenerateOnChannelModeChangedForAllChannelsToLive()
		{
			for (int i = 0; i < this.views.Length; i++) 
			{
				if (views[i].ViewResolution != VIDEO_DATA_RESOLUTION.NOT_STARTED && views[i].WorkMode != WORK_MODE.LIVE) 
				{
					views[i].WorkMode = WORK_MODE.LIVE;
					GenerateOnChannelModeChanged(i, WORK_MODE.LIVE);
				}
			}
			Invalidate(false);
		} // eof GenerateOnChannelModeChangedForAllChannels

		public void GenerateOnChannelModeChangedForAllChannelsInMode(WORK_MODE _mode) {
			if (this.InvokeRequired) 
			{
				if (this.SetGeneralOnChannelModeChangeDelegate != null) 
				{
					this.Invoke(this.SetGeneralOnChannelModeChangeDelegate, new object[] { _mode });
				}
				return;
			}
			for (int i = 0; i < this.views.Length; i++) 
			{
				// The mode is not changed here. The event is raised again for every started view
				// that is already in _mode.
				if (views[i].ViewResolution != VIDEO_DATA_RESOLUTION.NOT_STARTED && views[i].WorkMode == _mode) 
				{
					views[i].WorkMode = _mode;
					GenerateOnChannelModeChanged(i, _mode);
				}
			}
		}
		
	
		public void GenerateOnChannelModeChanged(int _channel, WORK_MODE _modeToSwitchTo)
		{
			ChannelModeEventArgs _args = null;
			int _screen = this.views[_channel].ScreenNumber;

			if (_modeToSwitchTo == WORK_MODE.INSTANT_SEARCH)
			{
				//if local server, square time to current; a remote recorder's present is the time its
				// last live frame carried (as each live frame moves the instant tracker, Interop), in its zone
				if (this.views[screens[_screen].ViewNumber].ChannelAttr.Server == "127.0.0.1")
					this.screens[_screen].timeSearchInstant.TimeSearchInstant.InstantTime = DateTime.Now;
				else if (this.views[_channel].ChannelAttr.LastFrameTime != ENV_CONSTS.UTC_START_DATE)
					this.screens[_screen].timeSearchInstant.TimeSearchInstant.InstantTime = this.screens[_screen].timeSearchInstant.TimeSearchInstant.TimeZone.ToLocalTime(this.views[_channel].ChannelAttr.LastFrameTime);

				// start instant search
				if (this.screens[_screen].timeSearchInstant != null)
				{
					// The handler is removed before it is added, so repeated switches never
					// subscribe twice. Removing a handler that was not subscribed does nothing.
					this.screens[_screen].timeSearchInstant.OnDisplayInstantSearchChangedEventHandler -= new DisplayInstantSearchChangedEventHandler(this.timeSearchInstant_OnInstantSearchChangedHandler);
					this.screens[_screen].timeSearchInstant.OnDisplayInstantSearchChangedEventHandler += new DisplayInstantSearchChangedEventHandler(this.timeSearchInstant_OnInstantSearchChangedHandler);
					// Export of a backup session is allowed only when the channel belongs to the
					// active server. This flag is not touched for the local server.
					if (string.Compare(this.views[_channel].ChannelAttr.Server, "127.0.0.1") != 0)
						this.screens[_screen].timeSearchInstant.TimeSearchInstant.CanExportBackupSession = (this.strActiveServer == this.views[_channel].ChannelAttr.Server);
					this.SuspendLayout();
					// On first use the search control is added to Controls. After that, its
					// visibility follows its screen, or in full screen it is shown only on the
					// active screen.
					if (!this.Controls.Contains(this.screens[_screen].timeSearchInstant))
						this.Controls.Add(this.screens[_screen].timeSearchInstant);
					else if (this.displayLayout != DISPLAY_LAYOUT.CHANNELS_FULL_SCREEN)
						this.screens[_screen].timeSearchInstant.Visible = this.screens[_screen].Visible;
					else
						this.screens[_screen].timeSearchInstant.Visible = (_screen == this.activeScreen);
					this.ResumeLayout();
				} // eof if (this.screens[_screen].timeSearchInstant != null)
				_args = new ChannelModeEventArgs(this.screens[_screen].ViewNumber, WORK_MODE.INSTANT_SEARCH,
					new InstantSearchChangedEventArgs
					(TIME_SEARCH_ACTION.TRACKER_POSITION_CHANGED,
					this.screens[_screen].timeSearchInstant.TimeSearchInstant.TimeZone,
					this.screens[_screen].timeSearchInstant.TimeSearchInstant.PlaybackTrackerPosition,
					0,
					this.screens[_screen].timeSearchInstant.TimeSearchInstant.CurrentDate,
					this.screens[_screen].timeSearchInstant.TimeSearchInstant.CurrentDate,
					this.screens[_screen].timeSearchInstant.TimeSearchInstant.CurrentDate.AddSeconds(TimeSpan.TicksPerDay / TimeSpan.TicksPerSecond - 1),
					this.screens[_screen].timeSearchInstant.TimeSearchInstant.Channel,
					this.screens[_screen].timeSearchInstant.TimeSearchInstant.IsRecordedData()));
			}
			else if (_modeToSwitchTo == WORK_MODE.LIVE)
			{
				// unsubscribe
				this.screens[_screen].timeSearchInstant.OnDisplayInstantSearchChangedEventHandler -= new DisplayInstantSearchChangedEventHandler(this.timeSearchInstant_OnInstantSearchChangedHandler);

				// stop instant search
				if (this.screens[_screen].timeSearchInstant != null)
				{
					this.SuspendLayout();
					// The search control is selected before it is hidden.
					this.screens[_screen].timeSearchInstant.Select();
					this.screens[_screen].timeSearchInstant.Visible = false;
					this.ResumeLayout();
				} // eof if (this.screens[_screen].timeSearchInstant != null)
		
				// switching
				_args = new ChannelModeEventArgs(this.screens[_screen].ViewNumber, WORK_MODE.LIVE, null);

			} // eof else if (_modeToSwitchTo == WORK_MODE.LIVE)
			// _args stays null for any mode other than INSTANT_SEARCH or LIVE, and the handler
			// still receives it.
			if (this.OnChannelModeChangedHandler != null)
				this.OnChannelModeChangedHandler(this, _args);
		} // eof GenerateOnChannelModeChanged





		// because all channels has the same instant speed (instant speed is one per Display)
		// we need to set speed's to previous not nessesary - now they are set all the same.
		private void IncreasePlaybackSpeedFromRealTime() {
			// The speed cycles X1, X2, X4, X8, then NORMAL, or back to X1 on a hybrid server. Any
			// other value restarts at X1. The X8 step reads views[activeView], so activeView must
			// be a valid index there.
			switch(this.m_CurrentInstantSearchSpeed) {
				case CSEnvironment.PLAYBACK_SPEED.PLAYBACK_SPEED_X1:
					this.m_CurrentInstantSearchSpeed = CSEnvironment.PLAYBACK_SPEED.PLAYBACK_SPEED_X2;
					break;
				case CSEnvironment.PLAYBACK_SPEED.PLAYBACK_SPEED_X2:
					this.m_CurrentInstantSearchSpeed = CSEnvironment.PLAYBACK_SPEED.PLAYBACK_SPEED_X4;
					break;
				case CSEnvironment.PLAYBACK_SPEED.PLAYBACK_SPEED_X4:
					this.m_CurrentInstantSearchSpeed = CSEnvironment.PLAYBACK_SPEED.PLAYBACK_SPEED_X8;
					break;
				case CSEnvironment.PLAYBACK_SPEED.PLAYBACK_SPEED_X8:			
					CSEnvironment.SERVER_TYPE serverType = this.GetServerTypeOfChannels(this.views[this.activeView].ChannelAttr.Server);
					if(CSEnvironment.SERVER_TYPE.SERVERTYPE_HYBRID == serverType)
						this.m_CurrentInstantSearchSpeed = CSEnvironment.PLAYBACK_SPEED.PLAYBACK_SPEED_X1;
					else
						this.m_CurrentInstantSearchSpeed = CSEnvironment.PLAYBACK_SPEED.PLAYBACK_SPEED_NORMAL;
					break;				
				default:
					this.m_CurrentInstantSearchSpeed = CSEnvironment.PLAYBACK_SPEED.PLAYBACK_SPEED_X1;
					break;
			}//eos
		}

		// return the speed in string with "X" suffix
		public string GetInstantSearchSpeed(string server){
			string retValue = string.Empty;

			// Required so that speed is set when channels are running at 1X instant
			CSEnvironment.PLAYBACK_SPEED curSpeed = this.m_CurrentInstantSearchSpeed;
			// On the client side, the per-server speed is used unless the shared speed is
			// NOT_CHANGED. In that case NOT_CHANGED is kept, and it falls through to "1X".
			if (!this.OnServerSide) {
				if (curSpeed == CSEnvironment.PLAYBACK_SPEED.PLAYBACK_SPEED_NOT_CHANGED) {
					curSpeed = this.m_CurrentInstantSearchSpeed;
				} else {
					curSpeed = this.GetCurrentInstantSpeed(server);
				}
			}

			switch(curSpeed) {
				case CSEnvironment.PLAYBACK_SPEED.PLAYBACK_SPEED_X1:
					retValue="1X";
					break;
				case CSEnvironment.PLAYBACK_SPEED.PLAYBACK_SPEED_X2:
					retValue="2X";
					break;
				case CSEnvironment.PLAYBACK_SPEED.PLAYBACK_SPEED_X4:
					retValue="4X";
					break;
				case CSEnvironment.PLAYBACK_SPEED.PLAYBACK_SPEED_X8:
					retValue="8X";
					break;
				case CSEnvironment.PLAYBACK_SPEED.PLAYBACK_SPEED_NORMAL:
					// NORMAL is shown as 16X, the step after 8X in the cycle above.
					retValue="16X";
					break;
				default:
					retValue="1X";
					break;
			}//eos
			return retValue;
		}

		/// <summary>
		/// This returns true when no instant search view on _server that has data is running. Views
		/// without data, and views on other servers, are ignored.
		/// </summary>
		public bool IsAllInstantSearchHasSomeDataAreStopped(string _server) {
						
			for(int i = 0; i < views.Length; i++) {
				if(views[i].WorkMode == WORK_MODE.INSTANT_SEARCH && String.Compare(this.views[i].ChannelAttr.Server, _server) == 0 && screens[views[i].ScreenNumber].timeSearchInstant.TimeSearchInstant.HasSomeData && screens[views[i].ScreenNumber].timeSearchInstant.State != DISPLAY_INSTANT_SEARCH_STATE.STANDSTILL ) {										
					return false;
				}
			}//eof for
			return true;
		}

		/// <summary>
		/// Unlike the overload above, this checks every server. It also counts a view with no data
		/// as not stopped once a speed other than NOT_CHANGED is set.
		/// </summary>
		private bool IsAllInstantSearchHasSomeDataAreStopped() {
			for (int i=0; i<this.views.Length; i++) {
				if (views[i].WorkMode == WORK_MODE.INSTANT_SEARCH && screens[views[i].ScreenNumber].timeSearchInstant.State != DISPLAY_INSTANT_SEARCH_STATE.STANDSTILL )
					return false;
				else if (views[i].WorkMode == WORK_MODE.INSTANT_SEARCH 
					&& this.m_CurrentInstantSearchSpeed != CSEnvironment.PLAYBACK_SPEED.PLAYBACK_SPEED_NOT_CHANGED 
					&& !screens[views[i].ScreenNumber].timeSearchInstant.TimeSearchInstant.HasSomeData) 
					return false;
			}
			return true;
		}
		private bool IsAllInstantSearchAreStopped() {
			for (int i=0; i<this.views.Length; i++) {
				if (views[i].WorkMode == WORK_MODE.INSTANT_SEARCH && screens[views[i].ScreenNumber].timeSearchInstant.State != DISPLAY_INSTANT_SEARCH_STATE.STANDSTILL )
					return false;
			}
			return true;
		}

		public void SetDisplayInstantSearchStateMT(int _channel, DISPLAY_INSTANT_SEARCH_STATE _state) {
			if (this.InvokeRequired) {
				if (this.SetDisplayDelegate != null)
					this.Invoke(this.SetDisplayDelegate, new object[] { this, new ThreadDisplayEventArgs(DISPLAY_ACTION.SET_INSTANT_SEARCH_STATE, _channel, _state) });
			} else
				SetDisplayDelegate(this, new ThreadDisplayEventArgs(DISPLAY_ACTION.SET_INSTANT_SEARCH_STATE, _channel, _state));

		}

		private void SetDisplayInstantSearchState(int _channel, DISPLAY_INSTANT_SEARCH_STATE _state) {
			if (_channel < 0 || _channel >= views.Length)
				return;
			
			string _server = String.Empty;
			
			CSEnvironment.PLAYBACK_SPEED curSpeed;
			// On the client side, the shared speed is first synced with this server's entry. If
			// the server has no entry yet, the shared speed is recorded for it; otherwise the
			// stored speed is adopted.
			if (!this.OnServerSide) {
				// we need to update current speed at first
				_server = views[_channel].ChannelAttr.Server;
				curSpeed = this.GetCurrentInstantSpeed(_server);
				if(curSpeed == CSEnvironment.PLAYBACK_SPEED.PLAYBACK_SPEED_NOT_CHANGED) {
					UpdateInstantSpeed(_server, this.m_CurrentInstantSearchSpeed);
				} else {
					this.m_CurrentInstantSearchSpeed = curSpeed;				
				}
			}
						
			#region move to zero speed and to real time
			if (views[_channel].WorkMode == WORK_MODE.INSTANT_SEARCH) {
				if (this.IsAllInstantSearchHasSomeDataAreStopped())
				{
					if (_state != DISPLAY_INSTANT_SEARCH_STATE.STANDSTILL) {
					}
				} 
				else if (_state != DISPLAY_INSTANT_SEARCH_STATE.STANDSTILL && screens[views[_channel].ScreenNumber].timeSearchInstant.State != DISPLAY_INSTANT_SEARCH_STATE.STANDSTILL) {
					this.Invalidate(false);
				}
				screens[views[_channel].ScreenNumber].timeSearchInstant.State = _state;
				#region all instant searches on the same server are the same
				// A non-standstill state spreads to every visible, running instant search on the
				// same server. The server names are compared case-sensitively.
				if (_state != DISPLAY_INSTANT_SEARCH_STATE.STANDSTILL)
				{
					foreach (View_Descriptor v in views)
						if (String.Compare(v.ChannelAttr.Server, views[_channel].ChannelAttr.Server, false) == 0 && screens[v.ScreenNumber].timeSearchInstant.Visible && screens[v.ScreenNumber].timeSearchInstant.State != DISPLAY_INSTANT_SEARCH_STATE.STANDSTILL) {
							screens[v.ScreenNumber].timeSearchInstant.State = _state;
						}
				} 
				#endregion
				this.Invalidate(screens[views[_channel].ScreenNumber].BackgroundRect);
				// One running search anywhere is enough to repaint the whole control.
				for (int i = 0; i < this.views.Length; i++) {
					if (screens[views[i].ScreenNumber].timeSearchInstant.State != DISPLAY_INSTANT_SEARCH_STATE.STANDSTILL) {
						this.Invalidate(false);
						break;
					} // eof if
				}
			} else {
				// The scan starts at the first view in instant search. From there, the first
				// running search found triggers a full repaint.
				for (int i = 0; i < this.views.Length; i++) {
					if (views[i].WorkMode == WORK_MODE.INSTANT_SEARCH) {
						for (int j = i; j < this.views.Length; j++) {
							if (screens[views[j].ScreenNumber].timeSearchInstant.State != DISPLAY_INSTANT_SEARCH_STATE.STANDSTILL) {
								this.Invalidate(false);
								break;
							}
						} // eof for (; i < this.views.Length; i++)
						break;
					}
				} // eof for (int i = 0; i < this.views.Length; i++)
			} 
			#endregion

			// The shared speed is written back for this channel's server. On the server side
			// _server stays empty and nothing is stored.
			if (!this.OnServerSide) {
				// we need to update current speed
				UpdateInstantSpeed(_server, this.m_CurrentInstantSearchSpeed);
			}
		} // eof DisplayInstantSearchStateChanged

		/// <summary>
		/// Set up a new InstantSearch's tracker position in Utc seconds.
		/// </summary>
		/// <param name="_channel">Channel Indices.</param>
		/// <param name="_utcSeconds">Utc seconds.</param>
		public void SetInstantSearchTrackerPositionInUTCSeconds(int _channel, double _utcSeconds) {
			if (_channel < 0 || _channel >= views.Length)
				return;
			if (views[_channel].WorkMode == WORK_MODE.INSTANT_SEARCH && screens[views[_channel].ScreenNumber].timeSearchInstant != null)
				screens[views[_channel].ScreenNumber].timeSearchInstant.TimeSearchInstant.PlaybackTrackerPositionInUTCSeconds = _utcSeconds;
		} // eof SetInstantSearchTrackerPositionInUTCSeconds

		/// <summary>
		/// Returns true if channel is in instant search mode, else returns false.
		/// </summary>
		/// <param name="_channel"></param>
		/// <returns></returns>
		public bool IsChannelInInstantSearchMode(int _channel)
		{
			// This returns false unless the control-wide work mode is LIVE. Otherwise it reports
			// true when the channel's search control is attached to Controls.
			if (_channel < 0 || _channel >= this.views.Length || this.workMode != CSEnvironment.WORK_MODE.LIVE)
				return false;
			if (this.screens[this.views[_channel].ScreenNumber].timeSearchInstant == null || !this.Controls.Contains(this.screens[this.views[_channel].ScreenNumber].timeSearchInstant))
				return false;
			return true;
		} // eof IsChannelInInstantSearchMode

		/// <summary>
		/// Gets the utc seconds of instant search tracker position
		/// </summary>
		/// <param name="_channel">Channel index.</param>
		/// <returns></returns>
		public double GetInstantSearchTrackerPositionInUTCSeconds(int _channel) {
			if (_channel < 0 || _channel >= views.Length)
				return 0;
			if (views[_channel].WorkMode == WORK_MODE.INSTANT_SEARCH && screens[views[_channel].ScreenNumber].timeSearchInstant != null)
				return screens[views[_channel].ScreenNumber].timeSearchInstant.TimeSearchInstant.PlaybackTrackerPositionInUTCSeconds;
			else { return 0; }
		} // eof GetInstantSearchTrackerPositionInUTCSeconds

		public void GenerateInstantSearchOnTrackerChangedEvent(int _channel) {
			if (_channel < 0 || _channel >= views.Length)
				return;
			if (views[_channel].WorkMode == WORK_MODE.INSTANT_SEARCH && screens[views[_channel].ScreenNumber].timeSearchInstant != null)
				screens[views[_channel].ScreenNumber].timeSearchInstant.TimeSearchInstant.GenerateOnTrackerChangedEvent();
		}

		public void SetInstantSearchRecordIntervalType(int _channel, int _begin, int _end, int _rectype, bool _refresh) {
			if (_channel < 0 || _channel >= views.Length)
				return;
			if (views[_channel].WorkMode != WORK_MODE.INSTANT_SEARCH || screens[views[_channel].ScreenNumber].timeSearchInstant == null)
				return;
			screens[views[_channel].ScreenNumber].timeSearchInstant.TimeSearchInstant.SetRecordIntervalType(_begin, _end, _rectype, _refresh);	
			// The search control is enabled only once intervals give it data.
			// ClearInstantSearchAllRecordIntervals disables it again.
			if (screens[views[_channel].ScreenNumber].timeSearchInstant.TimeSearchInstant.HasSomeData) {
				screens[views[_channel].ScreenNumber].timeSearchInstant.Enabled = true;
			}
		} // eof SetInstantSearchRecordIntervalType

		public void ClearAllInstantSearchesAllRecordIntervals(bool _refresh) {
			if (this.InvokeRequired) {
				if (this.SetDisplayDelegate != null)
					this.Invoke(this.SetDisplayDelegate, new object[] { this, new ThreadDisplayEventArgs(DISPLAY_ACTION.CLEAR_ALL_INSTANT_SEARCH_INTERVALS, _refresh) });
				return;
			}//eof if

			for (int i = 0; i < views.Length; i++) {
				ClearInstantSearchAllRecordIntervals(i, _refresh);
			}
		} // eof ClearAllInstantSearchesAllRecordIntervals

		public void ClearInstantSearchAllRecordIntervals(int _channel, bool _refresh) {
			// There is no bounds check on _channel, so callers must pass a valid index.
			if (screens[views[_channel].ScreenNumber].timeSearchInstant == null)
				return;
			screens[views[_channel].ScreenNumber].timeSearchInstant.TimeSearchInstant.ClearAllRecordIntervals(false);
			screens[views[_channel].ScreenNumber].timeSearchInstant.Enabled = false;
			if (_refresh) screens[views[_channel].ScreenNumber].timeSearchInstant.Invalidate(true);
		} // eof ClearInstantSearchAllRecordIntervals

		#endregion

		/// <summary>
		/// Set bChekcVideoLoss flag
		/// </summary>
		/// <param name="flag">The flag setting to this varable</param>
		public void SetbCheckVideoLoss(bool flag) { bCheckVideoLoss = flag; }

		/// <summary>
		/// Update current speed value for the server specified, or for all servers.
		/// </summary>
		/// <param name="server">Server name.</param>
		/// <param name="speedInt">Current speed.</param>
		public void UpdateInstantSpeed(string server, short speedInt)
		{
			//this is in accordance to Configuration_Globals.PLAYBACK_SPEED enum which has a default items with a '0' value.
			CSEnvironment.PLAYBACK_SPEED[] playbackSpeeds = new CSEnvironment.PLAYBACK_SPEED[]
			{
				CSEnvironment.PLAYBACK_SPEED.PLAYBACK_SPEED_NOT_CHANGED,
				CSEnvironment.PLAYBACK_SPEED.PLAYBACK_SPEED_X40,
				CSEnvironment.PLAYBACK_SPEED.PLAYBACK_SPEED_X30,
				CSEnvironment.PLAYBACK_SPEED.PLAYBACK_SPEED_X20,
				CSEnvironment.PLAYBACK_SPEED.PLAYBACK_SPEED_X10,
				CSEnvironment.PLAYBACK_SPEED.PLAYBACK_SPEED_X1,
				CSEnvironment.PLAYBACK_SPEED.PLAYBACK_SPEED_X2,
				CSEnvironment.PLAYBACK_SPEED.PLAYBACK_SPEED_X4,
				CSEnvironment.PLAYBACK_SPEED.PLAYBACK_SPEED_X8,
				CSEnvironment.PLAYBACK_SPEED.PLAYBACK_SPEED_NORMAL,
				CSEnvironment.PLAYBACK_SPEED.PLAYBACK_SPEED_REWIND1,
				CSEnvironment.PLAYBACK_SPEED.PLAYBACK_SPEED_REWIND2,
				CSEnvironment.PLAYBACK_SPEED.PLAYBACK_SPEED_REWIND3
			};



			// speedInt is 1-based into the table. For example, 6 gives X1 and 9 gives X8. Values
			// outside 1 to 13 fall back to X1.
			CSEnvironment.PLAYBACK_SPEED speed = CSEnvironment.PLAYBACK_SPEED.PLAYBACK_SPEED_X1;
			if (speedInt > 0 && speedInt <= playbackSpeeds.Length)
				speed = playbackSpeeds[speedInt - 1];
			// After the lookup, the result is clamped by enum order. Values below 0 become NORMAL,
			// and values above X1 become X1.
			if (speed < 0)
				speed = CSEnvironment.PLAYBACK_SPEED.PLAYBACK_SPEED_NORMAL;
			if (speed > CSEnvironment.PLAYBACK_SPEED.PLAYBACK_SPEED_X1)
				speed = CSEnvironment.PLAYBACK_SPEED.PLAYBACK_SPEED_X1;

			if (this.OnServerSide)
			{
				this.m_CurrentInstantSearchSpeed = speed;
			}
			else 
			{

				int i = 0;
				for (; i < this.InstantSpeedList.Count; i++)
				{
					// InstantSearchSpeed is a struct, so the changed copy must be stored back into
					// the list.
					InstantSearchSpeed insSrchSpeed = (InstantSearchSpeed) this.InstantSpeedList[i];
					if (insSrchSpeed.Server == server)
					{
						insSrchSpeed.CurrentSpeed = speed;
						this.InstantSpeedList[i] = insSrchSpeed;
						
						break;
					}//eof if
				}//eof for

				// A server not yet in the list gets a new entry.
				if (i == this.InstantSpeedList.Count)
				{
					InstantSearchSpeed insSpeed;
					insSpeed.Server = server;
					insSpeed.CurrentSpeed = speed;
					this.InstantSpeedList.Add(insSpeed);
				}//eof if
			}
		}
		/// <summary>
		/// Overload for previous method. Value supplied with <see cref="PLAYBACK_SPEED"/> enum type.
		/// </summary>
		/// <param name="server">Server name in string format</param>
		/// <param name="speed">Instant Speed in <see cref="PLAYBACK_SPEED"/> enum format.</param>
		private void UpdateInstantSpeed(string server, CSEnvironment.PLAYBACK_SPEED speed)
		{
			// On the server side only the shared speed is used, so no per-server list is kept.
			if (this.OnServerSide) return;

			int i = 0;
			for (; i < this.InstantSpeedList.Count; i++)
			{
				InstantSearchSpeed insSrchSpeed = (InstantSearchSpeed) this.InstantSpeedList[i];
				if (insSrchSpeed.Server == server)
				{
					insSrchSpeed.CurrentSpeed = speed;
					this.InstantSpeedList[i] = insSrchSpeed;
						
					break;
				}//eof if
			}//eof for

			if (i == this.InstantSpeedList.Count)
			{
				InstantSearchSpeed insSpeed;
				insSpeed.Server = server;
				insSpeed.CurrentSpeed = speed;
				this.InstantSpeedList.Add(insSpeed);
			}//eof if
		} // eof UpdateInstantSpeed
		/// <summary>
		/// Check a current speed for the server.
		/// </summary>
		/// <param name="server">String containig a server's name.</param>
		/// <returns></returns>
		private CSEnvironment.PLAYBACK_SPEED GetCurrentInstantSpeed(string server)
		{
			if (this.OnServerSide) 
			{
				return this.m_CurrentInstantSearchSpeed;
			}

			CSEnvironment.PLAYBACK_SPEED outSpeed = CSEnvironment.PLAYBACK_SPEED.PLAYBACK_SPEED_NOT_CHANGED;

			// If a server is listed more than once, the last match wins. An unknown server yields
			// NOT_CHANGED.
			for(int i=0; i<this.InstantSpeedList.Count; i++)
			{
				InstantSearchSpeed insSrchSpeed = (InstantSearchSpeed) this.InstantSpeedList[i];
				if(insSrchSpeed.Server == server)
				{
					outSpeed = insSrchSpeed.CurrentSpeed;
				}//eof if
			}//eof for
			return outSpeed;
		}

		/// <summary>
		/// This value - is used at new option window to correctly show the current speed.
		/// </summary>
		/// <returns>Instant index in a speed list.</returns>
		public int GetCurrentInstantSpeedIndex(string server)
		{
			CSEnvironment.PLAYBACK_SPEED speed = GetCurrentInstantSpeed(server); 
			CSEnvironment.PLAYBACK_SPEED[] playbackSpeeds = new CSEnvironment.PLAYBACK_SPEED[]
			{
				CSEnvironment.PLAYBACK_SPEED.PLAYBACK_SPEED_NOT_CHANGED,
				CSEnvironment.PLAYBACK_SPEED.PLAYBACK_SPEED_X40,
				CSEnvironment.PLAYBACK_SPEED.PLAYBACK_SPEED_X30,
				CSEnvironment.PLAYBACK_SPEED.PLAYBACK_SPEED_X20,
				CSEnvironment.PLAYBACK_SPEED.PLAYBACK_SPEED_X10,
				CSEnvironment.PLAYBACK_SPEED.PLAYBACK_SPEED_X1,
				CSEnvironment.PLAYBACK_SPEED.PLAYBACK_SPEED_X2,
				CSEnvironment.PLAYBACK_SPEED.PLAYBACK_SPEED_X4,
				CSEnvironment.PLAYBACK_SPEED.PLAYBACK_SPEED_X8,
				CSEnvironment.PLAYBACK_SPEED.PLAYBACK_SPEED_NORMAL,
				CSEnvironment.PLAYBACK_SPEED.PLAYBACK_SPEED_REWIND1,
				CSEnvironment.PLAYBACK_SPEED.PLAYBACK_SPEED_REWIND2,
				CSEnvironment.PLAYBACK_SPEED.PLAYBACK_SPEED_REWIND3
			};

			//get current speed index by value
			for(int i=0; i<playbackSpeeds.Length; i++)
				if(speed == playbackSpeeds[i]) 
				{
					// The index is 1-based to match UpdateInstantSpeed(string, short).
					return i+1;
				}//eof if speed == playbackSpeeds[i]

			// 6 is the position of X1 in the table, used when the speed is not listed.
			return 6;
		}//eof GetGurrentInstantSpeedIndex



		/// <summary>
		/// Resets all the values in Views[] array
		/// </summary>
		public void ResetViews()
		{
			for(int i=0; i<this.views.Length; i++)
			{
				this.views[i].ChannelAttr.LastFrameTime = CSEnvironment.ENV_CONSTS.UTC_START_DATE;
				// Views at 255 or NOT_STARTED keep their state. All others are marked ERASED so
				// their screens are cleared.
				if ((int)this.views[i].ViewResolution != 255 && this.views[i].ViewResolution != CSEnvironment.VIDEO_DATA_RESOLUTION.NOT_STARTED) 
				{
					//erase those channels screen
					views[i].ViewResolution = VIDEO_DATA_RESOLUTION.ERASED;
				}
			}
		}
				
		/// <summary>
		/// Returns work mode of the given view, or of the full screen view when -1 is passed.
		/// </summary>
		/// <param name="nCurView"></param>
		/// <returns></returns>
		public CSEnvironment.WORK_MODE GetScreenViewWorkMode(int nCurView)
		{
			// -1 selects the full screen view.
			if (nCurView == -1)
				return views[fullScreenView].WorkMode;

			return views[nCurView].WorkMode;
		} // eof GetScreenViewWorkMode


		/// <summary>
		/// Hides channel's popup window
		/// </summary>
		public void VisibleChannelPopup()
		{
			this.channelPopup.Visible = false;
		}

		/// <summary>
		/// Channel to get disabled by Treenode.
		/// </summary>
		/// <param name="viewIndex"></param>
		public void DisableChannelByTreeControl(int viewIndex)
		{
			// The channel is reset to NOT_STARTED with empty names, while its capability flags are
			// kept.
			SetChannelParams(viewIndex, String.Empty, String.Empty, VIDEO_DATA_RESOLUTION.NOT_STARTED,
				views[viewIndex].PTZSupport, views[viewIndex].InstantSearchSupport, views[viewIndex].CanBeDisabled, views[viewIndex].CanInCameo, true, views[viewIndex].IntelliZoneSupport,
				false);

			// if channel is at mosaic - remove its rectange and numbers
			OverlayClean( ref ddVars.OverlayCopyDestRects[views[viewIndex].ScreenNumber]);

			// raise event
			if (this.OnChannelDisabledHandler != null) this.OnChannelDisabledHandler( this, new ChannelDisabledEventArgs(viewIndex, "pelbetro") );
		} //eof DisableChannelByTreeControl
	} // eof class Display

	#endregion Display Class
} // eof namespace
