using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CPPWrapper;
using CSEnvironment;
using GraphicControls.Controls.PELBETRO_Specific.Search.Time_Search;
using GraphicControls.Controls.PELBETRO_Specific.Video_Display;
using Xunit;
using RECORD_TYPE = GraphicControls.Controls.PELBETRO_Specific.Search.Time_Search.RECORD_TYPE;

namespace Tests
{
	/// <summary>
	/// The search, playback, log, backup, storage and PTZ jobs of the main window, connected to
	/// the Lobby recorder and driven through the handlers its controls call. Each test leaves the
	/// window disconnected (which takes it back to its start view).
	/// </summary>
	[Collection("Port6111")]
	public class MainWindowSearchTests : IDisposable
	{
		readonly MainWindow window = MainWindow.Shared;

		public MainWindowSearchTests()
		{
			var tree = window.Field<GraphicControls.Controls.PELBETRO_Specific.OutlookTitlebar.OutlookTitlebarPanel>("outlookTitlebarWorkMode").ConnectionManagement;
			Assert.True(window.ConnectLobby() && window.Until(f => tree.GetChannelTreeNodes("127.0.0.3").Count > 0), "not connected");
		}

		public void Dispose()
		{
			window.DisconnectLobby();
		}

		/// <summary>
		/// The Search button pressed, then camera _channel of the Lobby dragged from the site tree
		/// onto a screen of the search display (the first unless said).
		/// </summary>
		Display EnterSearch(int _channel, int _screen = 0)
		{
			GraphicControls.Controls.Buttons.ButtonToggleMulti button = window.Field<GraphicControls.Controls.Buttons.ButtonToggleMulti>("buttonSearchMode");
			Assert.True(window.Until(f => button.Enabled), "the Search button stays disabled");
			window.Do(f => button.Active = true);
			Assert.True(window.Until(f => f.WorkMode == WORK_MODE.SEARCH));
			MainWindow.Settle();
			Display display = window.Field<Display>("displaySearch");
			var tree = window.Field<GraphicControls.Controls.PELBETRO_Specific.OutlookTitlebar.OutlookTitlebarPanel>("outlookTitlebarWorkMode").ConnectionManagement;
			Assert.True(window.Until(f => tree.GetChannelTreeNode("127.0.0.3", _channel) != null), "no camera in the tree");
			window.DropCamera(display, _channel, _screen);
			// The camera's row of the time line is taken once the engine has answered the drop.
			TimeSearch timeSearch = window.Field<TimeSearch>("timeSearch");
			Assert.True(window.Until(f => (timeSearch.SearchVisibleChannelsMask & (1ul << _screen)) != 0), "the camera's row is not on the time line");
			return display;
		}

		[Fact]
		public void TimeSearch_ShowsTheRecordedDay_AndPlaysFromTheTracker()
		{
			// The tracker's day (today, or yesterday in the first hour after midnight): camera 3, on
			// the first view, has recordings; its row is selected and the tracker set at an hour ago,
			// so that its day has an hour of events at least, motion and sensor ones.
			double at = Math.Floor((DateTime.UtcNow.AddHours(-1) - ENV_CONSTS.UTC_START_DATE).TotalSeconds / 60) * 60;
			Display display = PlaceAt(at);
			TimeSearch timeSearch = window.Field<TimeSearch>("timeSearch");
			// Its row has the recorder's record types: continuous, motion and sensor.
			Assert.Equal(1ul, window.Get(f => timeSearch.SelectedChannelsMaskWithDataType((int)RECORD_TYPE.CONTINUOUS) & timeSearch.SelectedChannelsMaskWithDataType((int)RECORD_TYPE.MOTION) & timeSearch.SelectedChannelsMaskWithDataType((int)RECORD_TYPE.SENSOR)));

			// Play forward: the state follows the engine, the frames and the tracker move on.
			var play = window.Field<GraphicControls.Controls.Buttons.ButtonToggleMulti>("buttonSearchPlayFW");
			window.Do(f => play.Active = true);
			Assert.True(window.Until(f => window.Field<SEARCH_STATE>("searchState") == SEARCH_STATE.SEARCH_STATE_FW), "not playing");
			Assert.True(window.Until(f => display.Views[0].ChannelAttr.LastFrameTimeInUtcSeconds > at + 1 && timeSearch.PlaybackTrackerGlobalPositionInUTCSeconds >= at), "playback does not move on");
			window.Call("buttonSearchStop_Click", window.Form, EventArgs.Empty);
			Assert.True(window.Until(f => window.Field<SEARCH_STATE>("searchState") == SEARCH_STATE.SEARCH_STATE_NONE && !play.Active), "not stopped");
		}

		[Fact]
		public void EnteringSearch_MarksTheRecordedDaysOnTheCalendar()
		{
			// Search entered with no camera placed stands at the day's start (its clock, taken up a
			// second later), where a camera dropped then shows its picture at once.
			window.Do(f => window.Field<GraphicControls.Controls.Buttons.ButtonToggleMulti>("buttonSearchMode").Active = true);
			Assert.True(window.Until(f => f.WorkMode == WORK_MODE.SEARCH) && window.ClockTakenUp(), "search not entered");
			var calendar = window.Field<GraphicControls.Controls.Misc.Calendar>("calendar");
			var clock = window.Field<GraphicControls.Controls.Misc.DateTimePickerExtended>("timeCurrent");
			Assert.Equal(0, window.Get(f => clock.UTCInDouble - calendar.ValueInUtcSeconds));
			Display display = window.Field<Display>("displaySearch");
			window.DropCamera(display, 2, 0);
			Assert.True(window.Until(f => display.Views[0].ChannelAttr.LastFrameTimeInUtcSeconds == calendar.ValueInUtcSeconds), "the camera's frame is " + window.Get(f => display.Views[0].ChannelAttr.LastFrameTimeInUtcSeconds - calendar.ValueInUtcSeconds) + " s after the day's start");
			// The Lobby has recorded since 24 hours before it started: from yesterday on.
			FieldInfo recorded = typeof(GraphicControls.Controls.Misc.Calendar).GetField("recordedDatesArray", BindingFlags.Instance | BindingFlags.NonPublic);
			Func<DateTime, bool> marked = day => ((System.Collections.ArrayList)recorded.GetValue(calendar)).Cast<DateTime>().Any(d => d.Date == day);
			DateTime first = calendar.TimeZone.ToLocalTime(Recorder.RecorderServer.Find("127.0.0.3", 17221).RecordedFrom).Date;
			Assert.True(window.Until(f => marked(DateTime.Today) && marked(first)), "the recorded days are not marked");
			Assert.False(window.Get(f => marked(first.AddDays(-1))));
		}

		/// <summary>
		/// Camera 3 on the first view with the tracker at _at (a whole minute of the last hours),
		/// its frame shown.
		/// </summary>
		Display PlaceAt(double _at)
		{
			Display display = EnterSearch(2);
			TimeSearch timeSearch = window.Field<TimeSearch>("timeSearch");
			// The calendar on _at's day (yesterday's, just after midnight), which the stand-in has recorded.
			var calendar = window.Field<GraphicControls.Controls.Misc.Calendar>("calendar");
			window.Do(f => calendar.Value = calendar.TimeZone.ToLocalTime(ENV_CONSTS.UTC_START_DATE.AddSeconds(_at)));
			Assert.True(window.Until(f => (timeSearch.IsRecordedData() & 1) != 0, 20), "no recordings on the time line");
			// A new day (entering search too) moves the clock, which the window takes up a second
			// later, placing playback at the clock's whole second: that comes first, so that it
			// does not undo a later step or a camera's own tracker. Each intervals reply moves the
			// clock again: the engine answers them all first.
			Assert.True(window.ClockTakenUp(), "the clock's change is not taken up");
			window.Do(f =>
			{
				timeSearch.SelectedChannelsMask = 1;
				timeSearch.PlaybackTrackerGlobalPositionInUTCSeconds = _at;
				timeSearch.GenerateOnTrackerChangedEvent();
			});
			Assert.True(window.Until(f => display.Views[0].ChannelAttr.LastFrameTimeInUtcSeconds == _at), "no frame at the tracker's time " + _at + ": " + window.Get(f => display.Views[0].ChannelAttr.LastFrameTimeInUtcSeconds + ", tracker " + timeSearch.PlaybackTrackerGlobalPositionInUTCSeconds));
			return display;
		}

		/// <summary>Five minutes after _at, or before it when that would leave the calendar's day.</summary>
		double Away(double _at)
		{
			var calendar = window.Field<GraphicControls.Controls.Misc.Calendar>("calendar");
			return _at + 300 < window.Get(f => calendar.ValueOfNextDayInUtcSeconds) ? _at + 300 : _at - 300;
		}

		[Fact]
		public void PlaybackControls_StepJumpSpeedAndKeyFrames_MoveTheFramesTrackerAndClock()
		{
			// Ten minutes ago, but two minutes into its day at least: the step back and the rewind
			// stay on the calendar's day (its tracker does not go before the day's start).
			double at = Math.Floor((DateTime.UtcNow.AddMinutes(-10) - ENV_CONSTS.UTC_START_DATE).TotalSeconds / 60) * 60;
			var zone = window.Field<GraphicControls.Controls.Misc.Calendar>("calendar").TimeZone;
			at = Math.Max(at, (zone.ToUniversalTime(zone.ToLocalTime(ENV_CONSTS.UTC_START_DATE.AddSeconds(at)).Date) - ENV_CONSTS.UTC_START_DATE).TotalSeconds + 120);
			Display display = PlaceAt(at);
			TimeSearch timeSearch = window.Field<TimeSearch>("timeSearch");
			var time = window.Field<GraphicControls.Controls.Misc.DateTimePickerExtended>("timeCurrent");
			Func<double> shown = () => window.Get(f => display.Views[0].ChannelAttr.LastFrameTimeInUtcSeconds);
			Func<string, object> click = name => window.Call(name.Contains("Jump") ? "buttonSearchJumpStartEnd_Click" : "buttonSearchStep_Click", window.Field<object>(name), EventArgs.Empty);

			// A step back shows the frame before (a fifth of a second earlier), a step forward the
			// tracker's second again; the tracker (a minute a step at this zoom) follows the frames.
			click("buttonSearchStepBW");
			Assert.True(window.Until(f => display.Views[0].ChannelAttr.LastFrameTimeInUtcSeconds == at - 1 && timeSearch.PlaybackTrackerGlobalPositionInUTCSeconds < at), "step back: " + shown());
			click("buttonSearchStepFW");
			Assert.True(window.Until(f => display.Views[0].ChannelAttr.LastFrameTimeInUtcSeconds == at), "step forward: " + shown());

			// Jump to the day's start (today's midnight; on yesterday, the first recorded second:
			// the recorder has recorded since 24 hours before it started) and to its end (now, or
			// yesterday's last second); the clock follows.
			var calendar = window.Field<GraphicControls.Controls.Misc.Calendar>("calendar");
			double dayStart = Math.Max(window.Get(f => calendar.ValueInUtcSeconds), Math.Ceiling((Recorder.RecorderServer.Find("127.0.0.3", 17221).RecordedFrom - ENV_CONSTS.UTC_START_DATE).TotalSeconds));
			click("buttonSearchJumpStart");
			Assert.True(window.Until(f => display.Views[0].ChannelAttr.LastFrameTimeInUtcSeconds == dayStart && time.UTCInDouble == dayStart), "jump start: " + shown());
			click("buttonSearchJumpEnd");
			Assert.True(window.Until(f => Math.Abs(display.Views[0].ChannelAttr.LastFrameTimeInUtcSeconds - Math.Min(calendar.ValueOfNextDayInUtcSeconds - 1, (DateTime.UtcNow - ENV_CONSTS.UTC_START_DATE).TotalSeconds)) < 5), "jump end: " + shown());

			// Back at the tracker's time, playing backward at the slider's fastest speed (32X)
			// rewinds fast; stopping holds the frame (a pause).
			window.Do(f =>
			{
				timeSearch.PlaybackTrackerGlobalPositionInUTCSeconds = at;
				timeSearch.GenerateOnTrackerChangedEvent();
			});
			Assert.True(window.Until(f => display.Views[0].ChannelAttr.LastFrameTimeInUtcSeconds == at), "tracker: " + shown());
			var delay = window.Field<GraphicControls.Controls.Misc.TrackBarExtended>("trackBarSearchDelay");
			var back = window.Field<GraphicControls.Controls.Buttons.ButtonToggleMulti>("buttonSearchPlayBW");
			window.Do(f => back.Active = true);
			Assert.True(window.Until(f => window.Field<SEARCH_STATE>("searchState") == SEARCH_STATE.SEARCH_STATE_BW), "not rewinding");
			window.Do(f => delay.Value = 13);
			window.Call("trackBarSearchDelay_ValueChangedOnButtonRelease", delay, EventArgs.Empty);
			Assert.True(window.Until(f => display.Views[0].ChannelAttr.LastFrameTimeInUtcSeconds < at - 20 && timeSearch.PlaybackTrackerGlobalPositionInUTCSeconds < at - 20), "no fast rewind: " + shown());
			window.Call("buttonSearchStop_Click", window.Form, EventArgs.Empty);
			Assert.True(window.Until(f => window.Field<SEARCH_STATE>("searchState") == SEARCH_STATE.SEARCH_STATE_NONE), "not stopped");
			double paused = shown();
			System.Threading.Thread.Sleep(600);
			Assert.Equal(paused, shown());

			// Key frames only chosen, then forward at real time (6): a key frame a second, so the
			// second moves on with every frame shown (each has a new index); at real time it moves
			// on with every fifth.
			window.Do(f => delay.Value = 6);
			window.Call("trackBarSearchDelay_ValueChangedOnButtonRelease", delay, EventArgs.Empty);
			var keyFrames = window.Field<GraphicControls.Controls.Buttons.ButtonToggle>("buttonToggleKeyFramesOnly");
			window.Do(f => keyFrames.Active = true);
			var play = window.Field<GraphicControls.Controls.Buttons.ButtonToggleMulti>("buttonSearchPlayFW");
			double from = shown();
			window.Do(f => play.Active = true);
			Assert.True(window.Until(f => window.Field<SEARCH_STATE>("searchState") == SEARCH_STATE.SEARCH_STATE_FW), "not playing");
			int frames = 0, index = window.Get(f => display.Views[0].ChannelAttr.LastFrameIndex);
			Assert.True(window.Until(f =>
			{
				if (display.Views[0].ChannelAttr.LastFrameIndex != index)
				{
					frames++;
					index = display.Views[0].ChannelAttr.LastFrameIndex;
				}
				return display.Views[0].ChannelAttr.LastFrameTimeInUtcSeconds >= from + 8;
			}, 30), "key frames only: " + from + " " + shown());
			Assert.True(shown() - from >= 0.8 * frames, "key frames only: " + (shown() - from) + " s in " + frames + " frames");
			window.Do(f => keyFrames.Active = false);
			window.Call("buttonSearchStop_Click", window.Form, EventArgs.Empty);
			Assert.True(window.Until(f => window.Field<SEARCH_STATE>("searchState") == SEARCH_STATE.SEARCH_STATE_NONE && !play.Active), "not stopped");
		}

		[Fact]
		public void IndividualSearch_GivesEachCameraItsOwnTracker()
		{
			double at = Math.Floor((DateTime.UtcNow.AddMinutes(-10) - ENV_CONSTS.UTC_START_DATE).TotalSeconds / 60) * 60;
			Display display = PlaceAt(at);
			TimeSearch timeSearch = window.Field<TimeSearch>("timeSearch");
			CheckBox individual = window.Field<CheckBox>("checkBoxIndividualSearch");
			try
			{
				// Individual search: the time line is drawn again for it and input comes back.
				window.Do(f => individual.Checked = true);
				Assert.True(window.Until(f => f.Enabled && !timeSearch.GlobalTracker), "input does not come back");
				// Camera 3's own tracker, five minutes away on the same day, shows its frame then.
				double away = Away(at);
				window.Do(f =>
				{
					timeSearch.SetPlaybackTrackerIndividualPositionInUTCSeconds(0, away);
					timeSearch.GenerateOnTrackerChangedEvent(0);
				});
				Assert.True(window.Until(f => display.Views[0].ChannelAttr.LastFrameTimeInUtcSeconds == away && timeSearch.GetPlaybackTrackerIndividualPositionInUTCSeconds(0) != at), "the camera's tracker is not followed");
			}
			finally
			{
				window.Do(f => individual.Checked = false);
			}
			Assert.True(window.Until(f => f.Enabled && timeSearch.GlobalTracker), "not back to one tracker");
		}

		[Fact]
		public void IndividualSearch_PlaysEachCameraFromItsOwnTracker()
		{
			// Camera 3 on the first view, camera 2 on the second, each with its own tracker five
			// minutes apart; Play plays each from its own.
			double at = Math.Floor((DateTime.UtcNow.AddMinutes(-20) - ENV_CONSTS.UTC_START_DATE).TotalSeconds / 60) * 60, away = Away(at);
			Display display = PlaceAt(at);
			EnterSearch(1, 1);
			TimeSearch timeSearch = window.Field<TimeSearch>("timeSearch");
			CheckBox individual = window.Field<CheckBox>("checkBoxIndividualSearch");
			var play = window.Field<GraphicControls.Controls.Buttons.ButtonToggleMulti>("buttonSearchPlayFW");
			try
			{
				window.Do(f => individual.Checked = true);
				Assert.True(window.Until(f => f.Enabled && !timeSearch.GlobalTracker), "no tracker for each camera");
				window.Do(f =>
				{
					timeSearch.SelectedChannelsMask = 3;
					timeSearch.SetPlaybackTrackerIndividualPositionInUTCSeconds(0, at);
					timeSearch.GenerateOnTrackerChangedEvent(0);
					timeSearch.SetPlaybackTrackerIndividualPositionInUTCSeconds(1, away);
					timeSearch.GenerateOnTrackerChangedEvent(1);
				});
				Assert.True(window.Until(f => display.Views[1].ChannelAttr.LastFrameTimeInUtcSeconds == away), "camera 2 is not at its tracker");
				window.Do(f => play.Active = true);
				Func<int, double, bool> near = (view, tracker) => display.Views[view].ChannelAttr.LastFrameTimeInUtcSeconds > tracker && display.Views[view].ChannelAttr.LastFrameTimeInUtcSeconds < tracker + 30;
				Assert.True(window.Until(f => near(0, at) && near(1, away)), "played at " + window.Get(f => display.Views[0].ChannelAttr.LastFrameTimeInUtcSeconds) + " and " + window.Get(f => display.Views[1].ChannelAttr.LastFrameTimeInUtcSeconds));
			}
			finally
			{
				window.Call("buttonSearchStop_Click", window.Form, EventArgs.Empty);
				window.Do(f => individual.Checked = false);
			}
		}

		/// <summary>Calls a control's own (private) handler on the window's thread, as a click would.</summary>
		void Press(object _control, string _handler)
		{
			MethodInfo method = _control.GetType().GetMethod(_handler, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
			window.Do(f => method.Invoke(_control, new object[] { _control, EventArgs.Empty }));
		}

		[Fact]
		public void Bookmarks_AddedAtTheTracker_AreSavedReloadedJumpedToAndRemoved()
		{
			// In a zone nine hours east of UTC (the recorder's, as the window takes it up), whatever
			// the machine's: the bookmark keeps its UTC time through the form, the recorder and back.
			var zone = window.Field<TimeSearch>("timeSearch").TimeZone;
			Action<object> zoneFromRecorder = tz => window.Call("SetMainForm", window.Form, new GraphicControls.Controls.PELBETRO_Specific.Main_Form.ThreadMainFormEventArgs(GraphicControls.Controls.PELBETRO_Specific.Main_Form.MAIN_FORM_ACTION.UPDATE_TIMEZONE_FROM_SERVE, "127.0.0.3", tz));
			zoneFromRecorder(GraphicControls.Controls.Misc.TimeZoneExtended.GetTimeZoneExtendedFromStruct(new GraphicControls.Win32.TIME_ZONE_INFORMATION { Bias = -540 }));
			try
			{
				double at = Math.Floor((DateTime.UtcNow.AddMinutes(-10) - ENV_CONSTS.UTC_START_DATE).TotalSeconds / 60) * 60;
				Display display = PlaceAt(at);
				TimeSearch timeSearch = window.Field<TimeSearch>("timeSearch");
				var form = window.Field<GraphicControls.Controls.PELBETRO_Specific.Search.Time_Search.BookMarkForm>("bookMarkForm");
				ListView list = window.Get(f => (ListView)form.GetType().GetField("listViewBookMarks", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form));
				Recorder.RecorderServer lobby = Recorder.RecorderServer.Find("127.0.0.3", 17221);

				// The Bookmark button opens the form at the tracker; Add lists the bookmark, closing
				// the form saves it on the recorder.
				window.Call("buttonSearchBookMark_Click", window.Form, EventArgs.Empty);
				Press(form, "buttonAddBookMark_Click");
				Assert.Equal(1, window.Get(f => list.Items.Count));
				window.Call("buttonSearchBookMark_Click", window.Form, EventArgs.Empty);
				Assert.True(window.Until(f => lobby.Bookmarks.Count == 1), "not saved");
				Assert.Equal(at, (lobby.Bookmarks[0].Time - ENV_CONSTS.UTC_START_DATE).TotalSeconds);

				// Entering search asks the recorder's bookmarks again: the form lists what it saved.
				window.Do(f => list.Items.Clear());
				window.Call("RequestAllBookmarks");
				Assert.True(window.Until(f => list.Items.Count == 1), "the recorder's bookmarks are not listed");

				// With the tracker moved away, Go To brings it, and the frames, back to the bookmark.
				double away = Away(at);
				window.Do(f =>
				{
					timeSearch.PlaybackTrackerGlobalPositionInUTCSeconds = away;
					timeSearch.GenerateOnTrackerChangedEvent();
				});
				Assert.True(window.Until(f => display.Views[0].ChannelAttr.LastFrameTimeInUtcSeconds == away));
				window.Call("buttonSearchBookMark_Click", window.Form, EventArgs.Empty);
				window.Do(f => list.Items[0].Selected = true);
				Press(form, "buttonGotoBookMark_Click");
				Assert.True(window.Until(f => display.Views[0].ChannelAttr.LastFrameTimeInUtcSeconds == at && timeSearch.PlaybackTrackerGlobalPositionInUTCSeconds == at), "no jump: " + window.Get(f => display.Views[0].ChannelAttr.LastFrameTimeInUtcSeconds));

				// Delete (answered Yes) takes it off the list; closing saves the empty list.
				window.Answer = DialogResult.Yes;
				try
				{
					window.Do(f => list.Items[0].Selected = true);
					Press(form, "buttonDeleteBookMark_Click");
				}
				finally
				{
					window.Answer = DialogResult.Cancel;
				}
				Assert.Equal(0, window.Get(f => list.Items.Count));
				window.Call("buttonSearchBookMark_Click", window.Form, EventArgs.Empty);
				Assert.True(window.Until(f => lobby.Bookmarks.Count == 0), "not removed on the recorder");
			}
			finally
			{
				zoneFromRecorder(zone);
			}
		}

		[Fact]
		public void IndexSearch_ListsTheDaysMotionOrSensorEvents_AndPlaysThePickedOne()
		{
			// An hour ago: its day has an hour of events at least (six), whenever the test runs.
			double at = Math.Floor((DateTime.UtcNow.AddHours(-1) - ENV_CONSTS.UTC_START_DATE).TotalSeconds / 60) * 60;
			Display display = PlaceAt(at);
			TimeSearch timeSearch = window.Field<TimeSearch>("timeSearch");
			var csmSearch = window.Field<GraphicControls.Controls.PELBETRO_Specific.Search.CSM_search.CSMSearch>("csmSearch");
			var bands = window.Get(f => (GraphicControls.Controls.Misc.OutlookBar)csmSearch.GetType().GetField("outlookBar", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(csmSearch));
			var results = window.Field<GraphicControls.Controls.PELBETRO_Specific.Search.CSM_search.CSMSearchResult>("csmSearchResult");
			ListView list = window.Get(f => (ListView)results.GetType().GetField("listViewResults", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(results));
			var server = (GraphicControls.Controls.PELBETRO_Specific.Search.CSM_search.ServerSensorsMotions)GraphicControls.Controls.PELBETRO_Specific.Search.CSM_search.ServersSensorsMotionsList.ServerItems[0];
			Recorder.RecorderServer lobby = Recorder.RecorderServer.Find("127.0.0.3", 17221);
			DateTime dayStart = ENV_CONSTS.UTC_START_DATE.AddSeconds(window.Get(f => window.Field<GraphicControls.Controls.Misc.Calendar>("calendar").ValueInUtcSeconds));
			// The list holds camera 3's events of the day of one type, as the recorder has them.
			Func<RECORD_TYPE, bool> listed = type => list.Items.Cast<GraphicControls.Controls.PELBETRO_Specific.Search.CSM_search.CSMListViewItem>().All(i => i.SensorMotion.SearchType == type)
				&& list.Items.Cast<GraphicControls.Controls.PELBETRO_Specific.Search.CSM_search.CSMListViewItem>().Select(i => i.BeginTimeInUtcSeconds).OrderBy(t => t).SequenceEqual(
					lobby.Events(2, dayStart, dayStart.AddDays(1)).Where(ev => (int)ev.Type == (int)type).Select(ev => Math.Floor((ev.Time - ENV_CONSTS.UTC_START_DATE).TotalSeconds)));
			// Camera 3 checked with a motion (0) or a sensor of the recorder.
			Func<RECORD_TYPE, int, GraphicControls.Controls.PELBETRO_Specific.Search.CSM_search.CSMCheckedEventArgs> check = (type, id) => new GraphicControls.Controls.PELBETRO_Specific.Search.CSM_search.CSMCheckedEventArgs(
				true, GraphicControls.Controls.PELBETRO_Specific.Search.CSM_search.SEARCH_MODE.BY_CHANNEL, type,
				new System.Collections.ArrayList { new GraphicControls.Controls.PELBETRO_Specific.Search.CSM_search.ChannelItem(2, type) },
				new System.Collections.ArrayList { new GraphicControls.Controls.PELBETRO_Specific.Search.CSM_search.SensorMotionItem(id, 2, type, false) });

			// Opening Index Search offers camera 3's motion and its sensor (the events of the day).
			window.Call("buttonCSMSearch_Click", window.Form, EventArgs.Empty);
			Assert.True(window.Until(f => server.MotionItems.Cast<GraphicControls.Controls.PELBETRO_Specific.Search.CSM_search.SensorMotionItem>().Any(m => m.ChannelId == 2)
				&& server.SensorItems.Cast<GraphicControls.Controls.PELBETRO_Specific.Search.CSM_search.SensorMotionItem>().Any(m => m.ChannelId == 2)), "no motion or sensor offered");

			// The Motion band: the time line shows motion; checking camera 3's motion lists its
			// motion events.
			window.Do(f => bands.SelectedBand = 2);
			Assert.Equal(RECORD_TYPE.MOTION, window.Get(f => timeSearch.RecordTypeFilter));
			window.Call("csmSearch_OnCSMCheckedEventHandler", csmSearch, check(RECORD_TYPE.MOTION, 0));
			Assert.True(window.Until(f => list.Items.Count > 1 && listed(RECORD_TYPE.MOTION)), "motion events not listed");

			// The Sensor band: the list is emptied, the time line shows sensors. Camera 3 with
			// another camera's sensor lists nothing; with its own sensor, its sensor events.
			window.Do(f => bands.SelectedBand = 1);
			Assert.Equal(RECORD_TYPE.SENSOR, window.Get(f => timeSearch.RecordTypeFilter));
			window.Call("csmSearch_OnCSMCheckedEventHandler", csmSearch, check(RECORD_TYPE.SENSOR, 5));
			MainWindow.Settle();
			Assert.Equal(0, window.Get(f => list.Items.Count));
			window.Call("csmSearch_OnCSMCheckedEventHandler", csmSearch, check(RECORD_TYPE.SENSOR, 2));
			Assert.True(window.Until(f => list.Items.Count > 0 && listed(RECORD_TYPE.SENSOR)), "sensor events not listed");

			// Picking the last one shows its frame; Play plays on from there.
			var picked = window.Get(f => list.Items.Cast<GraphicControls.Controls.PELBETRO_Specific.Search.CSM_search.CSMListViewItem>().Last());
			double time = window.Get(f => picked.BeginTimeInUtcSeconds);
			window.Call("csmSearchResult_OnSelectedCSMResultChangedEventHandler", results, new GraphicControls.Controls.PELBETRO_Specific.Search.CSM_search.SelectedCSMResultChangedEventArgs(list.Items.Count - 1, picked));
			Assert.True(window.Until(f => display.Views[0].ChannelAttr.LastFrameTimeInUtcSeconds == time), "the picked event is not shown: " + time);
			var play = window.Field<GraphicControls.Controls.Buttons.ButtonToggleMulti>("buttonSearchPlayFW");
			window.Do(f => play.Active = true);
			Assert.True(window.Until(f => display.Views[0].ChannelAttr.LastFrameTimeInUtcSeconds > time + 1), "does not play on");
			window.Call("buttonSearchStop_Click", window.Form, EventArgs.Empty);
			Assert.True(window.Until(f => window.Field<SEARCH_STATE>("searchState") == SEARCH_STATE.SEARCH_STATE_NONE), "not stopped");

			// By view, camera 6 ticked after the sensors (the panel's other list) searches again:
			// its sensor events join camera 3's.
			window.Call("csmSearch_OnCSMCheckedEventHandler", csmSearch, new GraphicControls.Controls.PELBETRO_Specific.Search.CSM_search.CSMCheckedEventArgs(
				false, GraphicControls.Controls.PELBETRO_Specific.Search.CSM_search.SEARCH_MODE.BY_VIEW, RECORD_TYPE.SENSOR,
				new System.Collections.ArrayList { new GraphicControls.Controls.PELBETRO_Specific.Search.CSM_search.ChannelItem(2, RECORD_TYPE.SENSOR), new GraphicControls.Controls.PELBETRO_Specific.Search.CSM_search.ChannelItem(5, RECORD_TYPE.SENSOR) },
				new System.Collections.ArrayList { new GraphicControls.Controls.PELBETRO_Specific.Search.CSM_search.SensorMotionItem(2, 2, RECORD_TYPE.SENSOR, false), new GraphicControls.Controls.PELBETRO_Specific.Search.CSM_search.SensorMotionItem(5, 5, RECORD_TYPE.SENSOR, false) }));
			int sensors6 = lobby.Events(5, dayStart, dayStart.AddDays(1)).Count(ev => (int)ev.Type == (int)RECORD_TYPE.SENSOR);
			Assert.True(sensors6 > 0 && window.Until(f => list.Items.Cast<GraphicControls.Controls.PELBETRO_Specific.Search.CSM_search.CSMListViewItem>().Count(i => i.SensorMotion.ChannelId == 5) == sensors6), "camera 6's sensor events not listed");
			window.Do(f => bands.SelectedBand = 0);
			window.Call("buttonCSMSearch_Click", window.Form, EventArgs.Empty);
		}

		[Fact]
		public void IndexSearch_IsOfferedInSearch_AndTheMotionsOfTwoCamerasListTheirEventsAndTheCameras()
		{
			// Cameras 2 and 3 on the first two views: entering search offers the index search.
			EnterSearch(1);
			EnterSearch(2, 1);
			var button = window.Field<GraphicControls.Controls.Buttons.Button>("buttonCSMSearch");
			Assert.True(window.Until(f => button.Enabled), "the index search button stays disabled");
			var csmSearch = window.Field<GraphicControls.Controls.PELBETRO_Specific.Search.CSM_search.CSMSearch>("csmSearch");
			var bands = window.Get(f => (GraphicControls.Controls.Misc.OutlookBar)csmSearch.GetType().GetField("outlookBar", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(csmSearch));
			object motions = window.Get(f => csmSearch.GetType().GetField("motionSearch", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(csmSearch));
			Func<string, CheckedListBox> list = name => window.Get(f => (CheckedListBox)motions.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(motions));
			CheckedListBox checks = list("checkedListBox1"), cameras = list("checkedListBox2");
			var results = window.Field<GraphicControls.Controls.PELBETRO_Specific.Search.CSM_search.CSMSearchResult>("csmSearchResult");
			ListView listed = window.Get(f => (ListView)results.GetType().GetField("listViewResults", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(results));
			Func<GraphicControls.Controls.PELBETRO_Specific.Search.CSM_search.SensorMotionItem[]> ours = () => checks.Items.Cast<GraphicControls.Controls.PELBETRO_Specific.Search.CSM_search.SensorMotionItem>().Where(m => m.ChannelId == 1 || m.ChannelId == 2).ToArray();
			try
			{
				// The motion band offers each camera's motion, named with its camera.
				window.Do(f => button.PerformClick());
				window.Do(f => bands.SelectedBand = 2);
				Assert.True(window.Until(f => ours().Length == 2 && ours()[0].ToString() != ours()[1].ToString()), "motions offered: " + string.Join(", ", window.Get(f => checks.Items.Cast<object>().Select(o => o.ToString()).ToArray())));
				// Both checked: both cameras' motion events are listed, and the panel's other list
				// offers the two cameras.
				window.Do(f => { foreach (var motion in ours()) checks.SetItemChecked(checks.Items.IndexOf(motion), true); });
				Func<int, bool> of = ch => listed.Items.Cast<GraphicControls.Controls.PELBETRO_Specific.Search.CSM_search.CSMListViewItem>().Any(i => i.SensorMotion.ChannelId == ch && i.SensorMotion.SearchType == RECORD_TYPE.MOTION);
				Assert.True(window.Until(f => of(1) && of(2)), "motion events listed: " + window.Get(f => listed.Items.Count));
				Assert.True(window.Until(f => cameras.Items.Cast<GraphicControls.Controls.PELBETRO_Specific.Search.CSM_search.ChannelItem>().Select(c => c.ChannelId).SequenceEqual(new[] { 1, 2 })), "cameras offered");
			}
			finally
			{
				window.Do(f => { foreach (int i in checks.CheckedIndices.Cast<int>().ToArray()) checks.SetItemChecked(i, false); bands.SelectedBand = 0; });
				window.Call("buttonCSMSearch_Click", window.Form, EventArgs.Empty);
			}
		}

		[Fact]
		public void InstantPlayback_OnALiveView_PlaysItsRecordedMinutes_ThenGoesBackToLive()
		{
			Display live = window.Field<Display>("displayLive");
			var tree = window.Field<GraphicControls.Controls.PELBETRO_Specific.OutlookTitlebar.OutlookTitlebarPanel>("outlookTitlebarWorkMode").ConnectionManagement;
			window.Do(f =>
			{
				TreeNode node = tree.GetChannelTreeNode("127.0.0.3", 2);
				((GraphicControls.Controls.Misc.TreeView)node.TreeView).SelectedNodes.Clear();
				((GraphicControls.Controls.Misc.TreeView)node.TreeView).SelectedNodes.Add(node);
				System.Drawing.Rectangle r = live.Screens[live.Views[1].ScreenNumber].BackgroundRect;
				System.Drawing.Point p = live.PointToScreen(new System.Drawing.Point(r.X + r.Width / 2, r.Y + r.Height / 2));
				window.Call("DragDropTreeControl", live, new DragEventArgs(new DataObject(node), 0, p.X, p.Y, DragDropEffects.All, DragDropEffects.Copy));
			});
			Func<double> now = () => (DateTime.UtcNow - ENV_CONSTS.UTC_START_DATE).TotalSeconds;
			Assert.True(window.Until(f => live.Views[1].ChannelAttr.LastFrameTimeInUtcSeconds > now() - 5), "no live video");

			// The view's instant playback of the minutes from a quarter of an hour ago: its frames
			// carry those times and move on.
			DateTime day = DateTime.Now.Date, from = DateTime.Now.AddMinutes(-15);
			from = from.AddSeconds(-from.Second).AddMilliseconds(-from.Millisecond);
			var span = new GraphicControls.Controls.PELBETRO_Specific.Search.Time_Search.InstantSearchChangedEventArgs(
				GraphicControls.Controls.PELBETRO_Specific.Search.Time_Search.TIME_SEARCH_ACTION.SET_POSITION, new GraphicControls.Controls.Misc.TimeZoneExtended(),
				(int)(from - day).TotalMinutes, (int)(from - day).TotalMinutes + 5, day, from, from.AddMinutes(5), 1, true);
			double begin = span.BeginTimeInUTCSeconds;
			window.Call("displayLive_OnChannelModeChangedHandler", live, new ChannelModeEventArgs(1, WORK_MODE.PLAYBACK, span));
			Assert.True(window.Until(f => live.Views[1].ChannelAttr.LastFrameTimeInUtcSeconds >= begin + 1 && live.Views[1].ChannelAttr.LastFrameTimeInUtcSeconds < begin + 30), "no instant playback: " + begin + " " + window.Get(f => live.Views[1].ChannelAttr.LastFrameTimeInUtcSeconds));

			// Back to live: the view shows the present again.
			window.Call("displayLive_OnChannelModeChangedHandler", live, new ChannelModeEventArgs(1, WORK_MODE.LIVE, null));
			Assert.True(window.Until(f => live.Views[1].ChannelAttr.LastFrameTimeInUtcSeconds > now() - 5), "not live again");
		}

		[Fact]
		public void InstantPlayback_AClickOnItsTimeLinesBar_PlaysTheViewFromThatTime()
		{
			Display live = window.Field<Display>("displayLive");
			window.DropCamera(live, 2, 1);
			int view = window.Get(f => live.GetViewNumber("127.0.0.3", 2));
			Func<double> last = () => window.Get(f => live.Views[view].ChannelAttr.LastFrameTimeInUtcSeconds);
			Func<double> now = () => (DateTime.UtcNow - ENV_CONSTS.UTC_START_DATE).TotalSeconds;
			Assert.True(window.Until(f => view >= 0 && last() > now() - 5), "no live video");

			// The view's menu's first row picked (Instant Playback, then Live Mode).
			Action<ClientInterface.MainForm> pickFirstRow = f =>
			{
				typeof(Display).GetField("activeScreen", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(live, live.Views[view].ScreenNumber);
				Form popup = (Form)typeof(Display).GetField("channelPopup", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(live);
				FieldInfo selected = popup.GetType().GetField("SelectedAction");
				selected.SetValue(popup, Enum.Parse(selected.FieldType, "SWITCH_SEARCH_LIVE"));
				typeof(Display).GetMethod("channelPopup_Picked", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(live, new object[] { popup, EventArgs.Empty });
			};
			// Instant Playback: the view plays its last recorded minute, behind live.
			window.Do(pickFirstRow);
			TimeSearchInstant bar = window.Get(f => live.Screens[live.Views[view].ScreenNumber].timeSearchInstant.TimeSearchInstant);
			Assert.True(window.Until(f => bar.Visible && last() < now() - 2 && last() >= Math.Floor(now() / 60) * 60 - 60), "no instant playback: " + (now() - last()) + " s behind");

			// A left click on the bar half an hour earlier, with the X server's pointer: the view
			// plays from the start of that minute.
			int minute = window.Get(f => Math.Max(0, bar.PlaybackTrackerPosition - 30));
			double from = window.Get(f => bar.PlaybackTrackerPositionInUTCSeconds) - (window.Get(f => bar.PlaybackTrackerPosition) - minute) * 60;
			System.Drawing.Point at = window.Get(f =>
			{
				System.Drawing.Rectangle grid = (System.Drawing.Rectangle)typeof(TimeSearchInstant).GetProperty("GridRectangle", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(bar, null);
				float x = (float)typeof(TimeSearchInstant).GetMethod("XFromPosition", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(bar, new object[] { minute });
				return bar.PointToScreen(new System.Drawing.Point((int)x + Math.Max(1, grid.Width / 120), grid.Top + grid.Height / 2));
			});
			MainWindow.Mouse("mousemove {0} {1} click 1", at.X, at.Y);
			try
			{
				Assert.True(window.Until(f => last() >= from && last() < from + 20), "played " + (last() - from) + " s after the clicked minute's start");
				// Search and back: the view plays on from where Search found it.
				window.Do(f => window.Field<GraphicControls.Controls.Buttons.ButtonToggleMulti>("buttonSearchMode").Active = true);
				Assert.True(window.Until(f => f.WorkMode == WORK_MODE.SEARCH));
				MainWindow.Settle();
				window.Do(f => window.Field<GraphicControls.Controls.Buttons.ButtonToggleMulti>("buttonLiveMode").Active = true);
				Assert.True(window.Until(f => f.WorkMode == WORK_MODE.LIVE));
				Assert.False(window.Until(f => last() < from || last() > from + 60, 3), "back in Live it plays " + (last() - from) + " s after the clicked minute's start");
			}
			finally
			{
				window.Do(pickFirstRow);
			}
		}

		/// <summary>Camera 3's objects (motions) of the span whose box meets one of the areas (640x480 frame).</summary>
		static int[] ObjectsIn(int _from, int _to, params System.Drawing.Rectangle[] _areas)
		{
			return Recorder.RecorderServer.Find("127.0.0.3", 17221).Events(2, ENV_CONSTS.UTC_START_DATE.AddSeconds(_from), ENV_CONSTS.UTC_START_DATE.AddSeconds(_to))
				.Where(e => e.Type == Recorder.RECORD_TYPE.MOTION && _areas.Any(a => a.IntersectsWith(new System.Drawing.Rectangle(e.X, e.Y, e.Width, e.Height))))
				.Select(e => (int)(e.Time - ENV_CONSTS.UTC_START_DATE).TotalSeconds).ToArray();
		}

		/// <summary>The times of the object search panel's pictures, in their order.</summary>
		int[] Found(Panel _images)
		{
			return window.Get(f => _images.Controls.Cast<GraphicControls.Controls.PELBETRO_Specific.Search.Smart_Search.DisplaySearchImage>().Select(i => i.TIME).ToArray());
		}

		[Fact]
		public void ObjectSearch_InADrawnArea_ListsTheObjectsThatMovedThere_AndShowsThePickedOne()
		{
			double at = Math.Floor((DateTime.UtcNow.AddMinutes(-10) - ENV_CONSTS.UTC_START_DATE).TotalSeconds / 60) * 60;
			Display display = PlaceAt(at);
			var smart = window.Field<GraphicControls.Controls.PELBETRO_Specific.Search.Smart_Search.SmartSearch>("smartSearch");
			Panel images = window.Get(f => (Panel)smart.GetType().GetField("panelImageItems", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(smart));
			object areas = window.Get(f => typeof(Display).GetField("selectionAreaCollection", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(display));
			try
			{
				// Camera 3 full screen, an area drawn over the place where the first object of the
				// last 40 minutes moved, then Start over those minutes.
				int from = (int)at - 1800, to = (int)at + 540;
				Recorder.RecordEvent first = Recorder.RecorderServer.Find("127.0.0.3", 17221).Events(2, ENV_CONSTS.UTC_START_DATE.AddSeconds(from), ENV_CONSTS.UTC_START_DATE.AddSeconds(to)).First(e => e.Type == Recorder.RECORD_TYPE.MOTION);
				window.Do(f => display.SwitchFullScreen(display.Views[0].ScreenNumber));
				window.Do(f => ((GraphicControls.Controls.PELBETRO_Specific.Video_Display.SelectionAreaCollection)areas).Add(display,
					new System.Drawing.Point((first.X + first.Width / 2) * display.ClientRectangle.Width / 640 - 20, (first.Y + first.Height / 2) * display.ClientRectangle.Height / 480 - 15), new System.Drawing.Size(40, 30),
					new System.Drawing.Size(640, 480), System.Drawing.Color.LightBlue, System.Drawing.Color.Black, true, display.ClientRectangle));
				int[] there = ObjectsIn(from, to + 1, window.Get(f => display.SmartSearchRectangles));
				Assert.True(there.Contains(SecondsOf(first)) && there.Length < ObjectsIn(from, to + 1, new System.Drawing.Rectangle(0, 0, 640, 480)).Length, "the area is not over one object's place");
				window.Call("smartSearch_SmartSearchChanged", smart, new GraphicControls.Controls.PELBETRO_Specific.Search.Smart_Search.SetSmartSearchTimeEventArgs(
					GraphicControls.Controls.PELBETRO_Specific.Search.Smart_Search.SMART_SEARCH_CHANGE_ACTION.START, from, to, 0, false));
				// Each object that moved in the area is listed with its picture, in time order.
				Assert.True(window.Until(f => !smart.IsSearching && images.Controls.Count == there.Length), "objects found: " + string.Join(" ", Found(images)));
				Assert.Equal(there, Found(images));
				var shown = window.Get(f => (GraphicControls.Controls.PELBETRO_Specific.Search.Smart_Search.DisplaySearchImage)images.Controls[0]);
				Assert.Equal(2, window.Get(f => shown.CHID));

				// Clicking the first picture shows camera 3 at its time.
				MethodInfo click = smart.GetType().GetMethod("SmartSearch_CurrentImageEventHandler", BindingFlags.Instance | BindingFlags.NonPublic);
				window.Do(f => click.Invoke(smart, new object[] { shown, new GraphicControls.Controls.PELBETRO_Specific.Search.Smart_Search.CurrentImageEventArg(0) }));
				Assert.True(window.Until(f => display.Views[0].ChannelAttr.LastFrameTimeInUtcSeconds == there[0]), "the picked object is not shown: " + there[0]);
			}
			finally
			{
				window.Do(f =>
				{
					((GraphicControls.Controls.PELBETRO_Specific.Video_Display.SelectionAreaCollection)areas).Clear();
					smart.ResetAll();
					if (display.FullScreen)
						display.SwitchFullScreen(display.Views[0].ScreenNumber);
				});
			}
		}

		/// <summary>What the screen shows of a control, as the user sees it.</summary>
		System.Drawing.Bitmap OnScreen(Control _control)
		{
			return window.Get(f =>
			{
				System.Drawing.Bitmap shot = new System.Drawing.Bitmap(_control.Width, _control.Height);
				using (System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(shot))
				{
					System.Drawing.Point p = _control.PointToScreen(System.Drawing.Point.Empty);
					g.CopyFromScreen(p.X, p.Y, 0, 0, _control.Size);
				}
				return shot;
			});
		}

		[Fact]
		public void ObjectSearch_StartedOnAnAreaDrawnWithTheMouse_ListsTheObjectsWithTheirPictures()
		{
			double at = Math.Floor((DateTime.UtcNow.AddMinutes(-10) - ENV_CONSTS.UTC_START_DATE).TotalSeconds / 60) * 60;
			Display display = PlaceAt(at);
			var smart = window.Field<GraphicControls.Controls.PELBETRO_Specific.Search.Smart_Search.SmartSearch>("smartSearch");
			Func<string, object> part = name => window.Get(f => smart.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(smart));
			Panel images = (Panel)part("panelImageItems");
			var start = (GraphicControls.Controls.Buttons.Button)part("buttonStartStop");
			object areas = window.Get(f => typeof(Display).GetField("selectionAreaCollection", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(display));
			try
			{
				// Camera 3 full screen, the object search opened: its Start button is seen (its face
				// is on the screen).
				window.Do(f => display.SwitchFullScreen(display.Views[0].ScreenNumber));
				window.Call("buttonSmartSearch_Click", window.Form, EventArgs.Empty);
				System.Drawing.Color face = window.Get(f => ((System.Drawing.Bitmap)start.Image).GetPixel(start.Width / 2, start.Height / 2));
				Assert.True(window.Until(f => OnScreen(start).GetPixel(start.Width / 2, start.Height / 2) == face), "Start is not seen");

				// An area dragged over the whole picture with the mouse, then Start over the last 40
				// minutes: each object that moved is listed with its picture, and input comes back.
				System.Drawing.Point from = window.Get(f => display.PointToScreen(new System.Drawing.Point(5, 5))), to = window.Get(f => display.PointToScreen(new System.Drawing.Point(display.Width - 5, display.Height - 5)));
				MainWindow.Mouse("mousemove {0} {1} mousedown 1", from.X, from.Y);
				MainWindow.Mouse("mousemove {0} {1}", (from.X + to.X) / 2, (from.Y + to.Y) / 2);
				MainWindow.Mouse("mousemove {0} {1} mouseup 1", to.X, to.Y);
				Assert.True(window.Until(f => display.SmartSearchRectangles.Length == 1), "no area drawn");
				window.Do(f =>
				{
					((GraphicControls.Controls.Misc.DateTimePickerExtended)part("dateTimeStart")).UTCInDouble = at - 2400;
					((GraphicControls.Controls.Misc.DateTimePickerExtended)part("dateTimeEnd")).UTCInDouble = at + 540;
				});
				window.Do(f => start.PerformClick());
				int[] there = ObjectsIn((int)at - 2400, (int)at + 541, new System.Drawing.Rectangle(0, 0, 640, 480));
				Assert.True(there.Length > 0 && window.Until(f => !smart.IsSearching && images.Controls.Count == there.Length), "objects found: " + string.Join(" ", Found(images)));
				Assert.Equal(255, window.Get(f => ((System.Drawing.Bitmap)((GraphicControls.Controls.PELBETRO_Specific.Search.Smart_Search.DisplaySearchImage)images.Controls[0]).IMAGE).GetPixel(40, 30).A));
				Assert.True(window.Until(f => window.Field<GraphicControls.Controls.Buttons.ButtonToggleMulti>("buttonSearchPlayFW").Enabled), "input does not come back");
			}
			finally
			{
				window.Call("buttonSmartSearch_Click", window.Form, EventArgs.Empty);
				window.Do(f =>
				{
					((GraphicControls.Controls.PELBETRO_Specific.Video_Display.SelectionAreaCollection)areas).Clear();
					smart.ResetAll();
					if (display.FullScreen)
						display.SwitchFullScreen(display.Views[0].ScreenNumber);
				});
			}
		}

		[Fact]
		public void Panorama_ShowsThePicturesOfItsCamera()
		{
			double at = Math.Floor((DateTime.UtcNow.AddMinutes(-10) - ENV_CONSTS.UTC_START_DATE).TotalSeconds / 60) * 60;
			Display display = PlaceAt(at);
			var panorama = window.Field<GraphicControls.Controls.Buttons.ButtonToggle>("buttonPanorama");
			// Coloured pixels of a part of the display: the test picture's (its captions are white on black).
			Func<System.Drawing.Rectangle, int> coloured = r =>
			{
				System.Drawing.Bitmap shot = OnScreen(display);
				int n = 0;
				for (int y = r.Top; y < r.Bottom; y += 4)
					for (int x = r.Left; x < r.Right; x += 4)
					{
						System.Drawing.Color c = shot.GetPixel(x, y);
						if (Math.Abs(c.R - c.G) > 40 || Math.Abs(c.G - c.B) > 40)
							n++;
					}
				return n;
			};
			try
			{
				// Stopped, each of its tiles shows a picture.
				window.Do(f => panorama.Active = true);
				Assert.True(window.Until(f => display.UsedPanorama), "no panorama");
				Assert.True(window.Until(f => Enumerable.Range(0, display.MaxPanomara).All(tile => coloured(display.Screens[tile].BackgroundRect) > 100)), "a tile of the panorama shows no picture");
			}
			finally
			{
				window.Do(f => panorama.Active = false);
			}
		}

		[Fact]
		public void Panorama_TurnedOffWhileStopped_GivesBackBothCamerasAtTheirTime()
		{
			// Camera 3 on the first view, camera 2 on the second, both shown at the tracker's time;
			// panorama (of camera 2) on, then off: both come back at that time.
			double at = Math.Floor((DateTime.UtcNow.AddMinutes(-10) - ENV_CONSTS.UTC_START_DATE).TotalSeconds / 60) * 60;
			Display display = PlaceAt(at);
			EnterSearch(1, 1);
			// The drop's intervals reply moves the clock: taken up before the tracker is sent.
			Assert.True(window.ClockTakenUp(), "the clock's change is not taken up");
			TimeSearch timeSearch = window.Field<TimeSearch>("timeSearch");
			var panorama = window.Field<GraphicControls.Controls.Buttons.ButtonToggle>("buttonPanorama");
			window.Do(f => { timeSearch.SelectedChannelsMask = 3; timeSearch.GenerateOnTrackerChangedEvent(); });
			Assert.True(window.Until(f => display.Views[1].ChannelAttr.LastFrameTimeInUtcSeconds == at), "camera 2 is not at the tracker");
			window.Do(f => panorama.Active = true);
			Assert.True(window.Until(f => display.UsedPanorama), "no panorama");
			System.Threading.Thread.Sleep(1000);
			window.Do(f => panorama.Active = false);
			Assert.True(window.Until(f => display.Views[0].ChannelAttr.LastFrameTimeInUtcSeconds == at && display.Views[1].ChannelAttr.LastFrameTimeInUtcSeconds == at), "shown at " + window.Get(f => display.Views[0].ChannelAttr.LastFrameTimeInUtcSeconds) + " and " + window.Get(f => display.Views[1].ChannelAttr.LastFrameTimeInUtcSeconds));
		}

		[Fact]
		public void TimeLine_ACameraOnTheTwelfthScreen_ItsRowScrolledTo_IsSelectedByAClick()
		{
			// Camera 2 on the twelfth of the 16 screens; the time line draws 8 rows at a time.
			Display display = window.Field<Display>("displaySearch");
			Assert.Equal(DISPLAY_LAYOUT.CHANNELS_16, window.Get(f => display.DisplayLayout));
			EnterSearch(2, 11);
			TimeSearch timeSearch = window.Field<TimeSearch>("timeSearch");
			VScrollBar bar = window.Get(f => timeSearch.Controls.OfType<VScrollBar>().Single());
			Assert.True(window.Get(f => bar.Visible), "the rows do not scroll");
			// The bar's lower part clicked brings rows 9 to 16; the fourth row's name clicked.
			System.Drawing.Point below = window.Get(f => bar.PointToScreen(new System.Drawing.Point(bar.Width / 2, bar.Height - 25)));
			MainWindow.Mouse("mousemove {0} {1} click 1", below.X, below.Y);
			Assert.True(window.Until(f => bar.Value == 8), "scrolled to " + window.Get(f => bar.Value));
			var grid = window.Get(f => (System.Drawing.Rectangle)typeof(TimeSearch).GetProperty("GridRectangle", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(timeSearch));
			System.Drawing.Point name = window.Get(f => timeSearch.PointToScreen(new System.Drawing.Point(10, grid.Top + grid.Height * 7 / 16)));
			MainWindow.Mouse("mousemove {0} {1} click 1", name.X, name.Y);
			Assert.True(window.Until(f => (timeSearch.SelectedChannelsMask & (1ul << 11)) != 0), "selected: " + window.Get(f => timeSearch.SelectedChannelsMask));
		}

		[Fact]
		public void SpeedSlider_AndItsLabel_LieOverTheTimeLine()
		{
			EnterSearch(2);
			Panel panel = window.Field<Panel>("panelSearchBackground");
			foreach (Control control in new Control[] { window.Field<Control>("trackBarSearchDelay"), window.Field<Control>("labelSearchSpeedValue") })
				Assert.Same(control, window.Get(f => panel.GetChildAtPoint(new System.Drawing.Point(control.Left + control.Width / 2, control.Top + control.Height / 2))));
			// The time line's first row (its camera's name) is not under them, nor under the buttons.
			TimeSearch timeSearch = window.Field<TimeSearch>("timeSearch");
			var grid = window.Get(f => (System.Drawing.Rectangle)typeof(TimeSearch).GetProperty("GridRectangle", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(timeSearch));
			for (int x = 0; x < grid.Right; x += 10)
				Assert.Same(timeSearch, window.Get(f => panel.GetChildAtPoint(new System.Drawing.Point(timeSearch.Left + x, timeSearch.Top + grid.Top + 1))));
		}

		[Fact]
		public void SearchTimeBox_ShowsTheTimeSetForAKSearchLine()
		{
			// The time a ksearch line (or a PAC transaction) sets is painted in the box.
			EnterSearch(2);
			// Entering search has filled the camera's row: the tracker event of that reply, which
			// sets the box, comes before this test's own time.
			TimeSearch timeSearch = window.Field<TimeSearch>("timeSearch");
			Assert.True(window.Until(f => (timeSearch.IsRecordedData() & 1) != 0, 20), "no recordings on the time line");
			var time = window.Field<GraphicControls.Controls.Misc.DateTimePickerExtended>("timeCurrent");
			var picker = window.Get(f => (System.Windows.Forms.DateTimePicker)time.GetType().GetField("timePicker", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(time));
			int painted = 0;
			PaintEventHandler paint = (o, e) => painted++;
			double at = Math.Floor((DateTime.UtcNow.AddHours(-2) - ENV_CONSTS.UTC_START_DATE).TotalSeconds) + 17;
			window.Do(f => picker.Paint += paint);
			try
			{
				// The time is set once the window has taken up its clock's moves from entering search
				// (a move taken up later puts the box back at the clock's time).
				Assert.True(window.ClockTakenUp());
				window.Do(f => painted = 0);
				window.Call("SetCurrentTime", at, false);
				Assert.True(window.Until(f => painted > 0), "the box is not painted again");
				Assert.Equal(at, window.Get(f => time.UTCInDouble));
			}
			finally
			{
				window.Do(f => picker.Paint -= paint);
			}
		}

		static int SecondsOf(Recorder.RecordEvent _event)
		{
			return (int)(_event.Time - ENV_CONSTS.UTC_START_DATE).TotalSeconds;
		}

		/// <summary>
		/// The object search's matching of the areas a request carries (640x480 frame) with where
		/// each object moved: an area inside an object's place, over its edge, or over two places
		/// finds those objects; one that only touches a place's border, or lies where nothing
		/// moved, finds none.
		/// </summary>
		[Fact]
		public void ObjectSearch_FindsTheObjectsWhosePlaceMeetsAnArea()
		{
			var smart = window.Field<GraphicControls.Controls.PELBETRO_Specific.Search.Smart_Search.SmartSearch>("smartSearch");
			Panel images = window.Get(f => (Panel)smart.GetType().GetField("panelImageItems", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(smart));
			int to = (int)(DateTime.UtcNow - ENV_CONSTS.UTC_START_DATE).TotalSeconds, from = to - 7200;
			// The stand-in's objects move in the middle of a quarter: (80, 60) to (240, 180) in the top left one.
			Func<System.Drawing.Rectangle[], int[]> search = rects =>
			{
				CSSmartSearch_Setting setting = new CSSmartSearch_Setting();
				setting.Init(rects.Length);
				setting.rectCnt = rects.Length;
				setting.channelId = 2;
				setting.searchStartTime = from;
				setting.searchEndTime = to;
				for (int i = 0; i < rects.Length; i++)
				{
					setting.objectsearchchannalsetting[i].x = rects[i].X;
					setting.objectsearchchannalsetting[i].y = rects[i].Y;
					setting.objectsearchchannalsetting[i].w = rects[i].Width;
					setting.objectsearchchannalsetting[i].h = rects[i].Height;
				}
				window.Do(f => { smart.ResetAll(); smart.IsSearching = true; });
				I3Wrapper.ParameterFromCSharp(CS_MSG.CSM_SMART_SEARCH, setting);
				Assert.True(window.Until(f => !smart.IsSearching), "the search does not end");
				return Found(images);
			};
			try
			{
				System.Drawing.Rectangle inside = new System.Drawing.Rectangle(100, 80, 20, 20), edge = new System.Drawing.Rectangle(230, 170, 40, 40),
					bottomRight = new System.Drawing.Rectangle(500, 400, 10, 10), border = new System.Drawing.Rectangle(240, 60, 20, 20), nothing = new System.Drawing.Rectangle(0, 0, 60, 40);
				Assert.NotEmpty(ObjectsIn(from, to, inside));
				Assert.Equal(ObjectsIn(from, to, inside), search(new[] { inside }));
				Assert.Equal(ObjectsIn(from, to, inside), search(new[] { edge }));
				Assert.Equal(ObjectsIn(from, to, inside, bottomRight), search(new[] { inside, bottomRight }));
				Assert.True(ObjectsIn(from, to, inside, bottomRight).Length > ObjectsIn(from, to, inside).Length);
				Assert.Empty(search(new[] { border }));
				Assert.Empty(search(new[] { nothing }));
			}
			finally
			{
				window.Do(f => { smart.ResetAll(); smart.IsSearching = false; });
			}
		}

		[Fact]
		public void StorageUsage_ShowsTheRecordersUsedSpace()
		{
			var storage = window.Field<GraphicControls.Controls.PELBETRO_Specific.Storage.Storage_Usage.StorageUsage>("storageUsage");
			window.Do(f => storage.UsagePercentage = 0f);
			window.Call("storageUsage_OnRequestStorageUsageEventHandler", storage, null);
			// 16 channels recording for a day at 64 KB/s each, of a 2,000,000 MB storage.
			Assert.True(window.Until(f => storage.UsagePercentage > 4f && storage.UsagePercentage < 5f), "usage " + window.Get(f => storage.UsagePercentage));
		}

		[Fact]
		public void LogPage_ListsTheRecordersLogDaysAndADaysEntries()
		{
			var logView = window.Field<GraphicControls.Controls.PELBETRO_Specific.Log_View.LogView>("logView");
			TreeView tree = window.Get(f => (TreeView)logView.Controls.Find("treeViewLogTree", true)[0]);
			window.Call("buttonLogViewReload_Click", window.Form, EventArgs.Empty);
			DateTime today = DateTime.Now.Date;
			Func<GraphicControls.Controls.PELBETRO_Specific.Log_View.LogTreeNode> day = () => tree.Nodes.Cast<TreeNode>().SelectMany(y => y.Nodes.Cast<TreeNode>()).SelectMany(m => m.Nodes.Cast<TreeNode>())
				.Cast<GraphicControls.Controls.PELBETRO_Specific.Log_View.LogTreeNode>().LastOrDefault(d => d.Year == today.Year && d.Month == today.Month && d.Day == today.Day);
			// The login of this test is in today's log.
			GraphicControls.Controls.PELBETRO_Specific.Log_View.LogTreeNode picked = null;
			Assert.True(window.Until(f => (picked = day()) != null), "today is not in the log tree");
			// Picking the day lists its entries.
			window.Call("logView_LogViewChanged", logView, new GraphicControls.Controls.PELBETRO_Specific.Log_View.ThreadLogViewEventArgs(
				GraphicControls.Controls.PELBETRO_Specific.Log_View.LOG_VIEW_ACTION.SELECT_DAY_LOG, new[] { picked }));
			Assert.True(window.Until(f => logView.ListViewDayLogContentCount > 0), "today's entries are not listed");
		}
	}
}
