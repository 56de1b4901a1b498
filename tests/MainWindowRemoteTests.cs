using System;
using System.Net.Sockets;
using System.Text;
using CSEnvironment;
using GraphicControls.Controls.PELBETRO_Specific.Connection_Management;
using GraphicControls.Controls.PELBETRO_Specific.OutlookTitlebar;
using GraphicControls.Controls.PELBETRO_Specific.Search.Time_Search;
using GraphicControls.Controls.PELBETRO_Specific.User_Management;
using GraphicControls.Controls.PELBETRO_Specific.Video_Display;
using Recorder;
using Xunit;

namespace Tests
{
	/// <summary>
	/// Remote commands reaching the running main window through the engine's port 6111, as the
	/// launchers send them. Each test leaves the window disconnected and its sites removed.
	/// </summary>
	[Collection("Port6111")]
	public class MainWindowRemoteTests : IDisposable
	{
		/// <summary>The recorders' sites, as the site dialog stores them (address and port).</summary>
		const string LOBBY = "127.0.0.3:17221", PARKING = "127.0.0.2:17221";

		readonly MainWindow window = MainWindow.Shared;
		readonly ConnectionManagement tree;

		public MainWindowRemoteTests()
		{
			tree = window.Field<OutlookTitlebarPanel>("outlookTitlebarWorkMode").ConnectionManagement;
		}

		public void Dispose()
		{
			// The command's last steps run on the window's timers; one left pending would act on
			// the recorder after it is gone.
			window.Do(f => window.Field<System.Windows.Forms.Timer>("timerCALVIZA_SetPosition").Stop());
			window.Do(f => window.Field<System.Windows.Forms.Timer>("timerKSearch_SetPosition").Stop());
			window.Do(f => tree.DisconnectAllServer());
			// The tree counts the sites gone before the window has taken the last disconnect, which
			// ends a search left playing only while its recorder is the active one: the next test,
			// which makes another recorder active, begins once the search has stayed ended for 2 s.
			DateTime calm = DateTime.Now;
			window.Until(f =>
			{
				if (tree.ConnectedServerCount != 0 || window.Field<SEARCH_STATE>("searchState") != SEARCH_STATE.SEARCH_STATE_NONE)
					calm = DateTime.Now;
				return DateTime.Now - calm > TimeSpan.FromSeconds(2);
			}, 15);
			foreach (string address in new[] { LOBBY, PARKING })
				window.Do(f => MainWindowConnectTests.Invoke(tree, "RemoveSite", MainWindowConnectTests.Invoke(tree, "FindServer", address)));
			window.ShowSetupPages();
		}

		/// <summary>Sends one command line to the engine's remote port, as a launcher does.</summary>
		static void Send(string _line)
		{
			using (TcpClient client = new TcpClient("127.0.0.1", 6111))
			{
				byte[] bytes = Encoding.ASCII.GetBytes(_line);
				client.GetStream().Write(bytes, 0, bytes.Length);
			}
		}

		/// <summary>Half an hour ago, at its whole minute (the time the commands ask for).</summary>
		static DateTime HalfAnHourAgo()
		{
			DateTime at = DateTime.Now.AddMinutes(-30);
			return new DateTime(at.Year, at.Month, at.Day, at.Hour, at.Minute, 0);
		}

		/// <summary>
		/// The Lobby and the Parking recorders in the site tree, the Parking recorder connected
		/// and active, with its setup pages and its user's profile loaded.
		/// </summary>
		void ParkingActive()
		{
			window.Do(f => MainWindowConnectTests.Invoke(tree, "AddOrUpdateSite", "ABC1234", "Lobby", LOBBY, 17221, "admin", "1234"));
			window.Do(f => MainWindowConnectTests.Invoke(tree, "AddOrUpdateSite", "XYZ7654", "Parking", PARKING, 17221, "admin", "1234"));
			window.Do(f => tree.ConnectToServer(PARKING, false, false, true));
			GraphicControls.Controls.Misc.ConnectingProgressForm connecting = null;
			Assert.True(window.Until(f => window.Field<string>("activeServer") == PARKING && !(connecting = window.Field<GraphicControls.Controls.Misc.ConnectingProgressForm>("connectingProgressForm")).IsShow, 30),
				"Parking not active: " + window.Field<string>("activeServer") + ", connecting " + window.Get(f => connecting.IsShow));
		}

		[Fact]
		public void CalvizaCommand_ConnectsToTheNamedRecorderAndSearchesItsCameraAtItsTime()
		{
			ParkingActive();
			// Camera 7 half an hour ago, as VideoCalviza sends it (no end time).
			DateTime at = HalfAnHourAgo();
			Send(string.Format("calviza,ABC1234,07,{0:MM,dd,yyyy,HH,mm,ss},-1,-1,-1", at));
			int view = SearchesCamera7At(at);
			// Then the window's timers set the position and play: the camera's frames go on from
			// the asked time.
			Display search = window.Field<Display>("displaySearch");
			double utc = (at.ToUniversalTime() - ENV_CONSTS.UTC_START_DATE).TotalSeconds;
			Assert.True(window.Until(f => window.Field<SEARCH_STATE>("searchState") != SEARCH_STATE.SEARCH_STATE_NONE && search.Views[view].ChannelAttr.LastFrameTimeInUtcSeconds > utc, 20),
				"does not play: " + window.Field<SEARCH_STATE>("searchState") + ", frame " + window.Get(f => search.Views[view].ChannelAttr.LastFrameTimeInUtcSeconds) + " for " + utc);
			// It plays in real time, and the speed slider says so (1X, its step 6).
			Assert.Equal(6, window.Get(f => window.Field<System.Windows.Forms.TrackBar>("trackBarSearchDelay").Value));
		}

		[Fact]
		public void CalvizaCommand_ForACameraOffTheVisibleTiles_ShowsItPlaying()
		{
			// The Lobby active, in search on 4 divisions; then camera 9 of half an hour ago.
			window.Do(f => MainWindowConnectTests.Invoke(tree, "AddOrUpdateSite", "ABC1234", "Lobby", LOBBY, 17221, "admin", "1234"));
			window.Do(f => tree.ConnectToServer(LOBBY, false, false, true));
			var button = window.Field<GraphicControls.Controls.Buttons.ButtonToggleMulti>("buttonSearchMode");
			Assert.True(window.Until(f => window.Field<string>("activeServer") == LOBBY && button.Enabled, 30), "the Lobby is not active");
			window.Do(f => button.Active = true);
			Assert.True(window.Until(f => f.WorkMode == WORK_MODE.SEARCH));
			MainWindow.Settle();
			Display search = window.Field<Display>("displaySearch");
			DISPLAY_LAYOUT before = window.Get(f => search.DisplayLayout);
			try
			{
				window.Call("menuItemDIV4_Click", window.Form, EventArgs.Empty);
				DateTime at = HalfAnHourAgo();
				Send(string.Format("calviza,ABC1234,09,{0:MM,dd,yyyy,HH,mm,ss},-1,-1,-1", at));
				double utc = (at.ToUniversalTime() - ENV_CONSTS.UTC_START_DATE).TotalSeconds;
				Func<int> view = () => search.GetViewNumber(LOBBY, 8);
				Assert.True(window.Until(f => view() >= 0 && search.FullScreen && search.FullScreenViewIndex == view() && window.Field<SEARCH_STATE>("searchState") != SEARCH_STATE.SEARCH_STATE_NONE
					&& search.Views[view()].ChannelAttr.LastFrameTimeInUtcSeconds > utc, 30), "view " + window.Get(f => view()) + ", " + window.Field<SEARCH_STATE>("searchState"));
				// Its picture (blue) is on the screen, not the black of a screen outside the grid.
				System.Threading.Thread.Sleep(1000);
				System.Drawing.Color shown = window.Get(f => ScreenAtCentreOf(search));
				Assert.True(shown.B > 60, "the view shows " + shown);
			}
			finally
			{
				window.Do(f => search.DisplayLayout = before);
			}
		}

		[Fact]
		public void KSearchCommand_AfterACalvizaOneOnTheSameRecorder_ShowsItsCameraAtItsOwnTime()
		{
			ParkingActive();
			DateTime at = HalfAnHourAgo();
			Send(string.Format("calviza,ABC1234,07,{0:MM,dd,yyyy,HH,mm,ss},-1,-1,-1", at));
			SearchesCamera7At(at);
			Assert.True(window.Until(f => window.Field<SEARCH_STATE>("searchState") == SEARCH_STATE.SEARCH_STATE_FW, 20));
			// Then camera 4 ten minutes earlier, while the Lobby's camera 7 plays: once the view is
			// full screen and the engine has taken what the window asked for, it shows that time.
			DateTime earlier = at.AddMinutes(-10);
			Send(string.Format("ksearch,{0},{1:yyyy,MM,dd,HH,mm,ss},04", "ABC1234".PadRight(64, '`'), earlier));
			Display search = window.Field<Display>("displaySearch");
			TimeSearch timeSearch = window.Field<TimeSearch>("timeSearch");
			double utc = (earlier.ToUniversalTime() - ENV_CONSTS.UTC_START_DATE).TotalSeconds;
			Func<int> view = () => search.GetViewNumber(LOBBY, 3);
			Assert.True(window.Until(f => view() >= 0 && search.FullScreen && search.FullScreenViewIndex == view() && !window.Field<System.Windows.Forms.Timer>("timerKSearch_SetPosition").Enabled, 30),
				"view " + window.Get(f => view()) + ", full screen " + window.Get(f => search.FullScreen) + " " + window.Get(f => search.FullScreenViewIndex) + ", layout " + window.Get(f => search.DisplayLayout) + ", timer " + window.Get(f => window.Field<System.Windows.Forms.Timer>("timerKSearch_SetPosition").Enabled) + ", state " + window.Get(f => window.Field<SEARCH_STATE>("searchState")));
			// The engine handles what the window has asked for by then (the position, and the
			// frames the full screen switch asks for), and the view is left at the line's time.
			for (int i = 0; i < 2; i++)
				CPPWrapper.I3Wrapper.ParameterFromCSharp(CPPWrapper.CS_MSG.CS_NONE, null, 0, true);
			Assert.True(window.Until(f => search.Views[view()].ChannelAttr.LastFrameTimeInUtcSeconds == utc && timeSearch.PlaybackTrackerGlobalPositionInUTCSeconds == utc, 5),
				"frame " + window.Get(f => search.Views[view()].ChannelAttr.LastFrameTimeInUtcSeconds) + ", tracker " + window.Get(f => timeSearch.PlaybackTrackerGlobalPositionInUTCSeconds) + " for " + utc);
		}

		[Fact]
		public void CalvizaCommand_AfterTheLastRecorderWasDisconnected_PlaysItsCamera()
		{
			ParkingActive();
			window.Do(f => tree.DisconnectAllServer());
			Assert.True(window.Until(f => tree.ConnectedServerCount == 0));
			// The Lobby's camera 12, which the Parking recorder (8 cameras), whose pages the window
			// still holds, does not have: the Lobby connects and becomes active at once, and the
			// command waits for its pages and its user's rights.
			DateTime at = HalfAnHourAgo();
			Send(string.Format("calviza,ABC1234,12,{0:MM,dd,yyyy,HH,mm,ss},-1,-1,-1", at));
			Display search = window.Field<Display>("displaySearch");
			double utc = (at.ToUniversalTime() - ENV_CONSTS.UTC_START_DATE).TotalSeconds;
			Func<int> view = () => search.GetViewNumber(LOBBY, 11);
			Assert.True(window.Until(f => f.WorkMode == WORK_MODE.SEARCH && view() >= 0 && window.Field<SEARCH_STATE>("searchState") != SEARCH_STATE.SEARCH_STATE_NONE
				&& search.Views[view()].ChannelAttr.LastFrameTimeInUtcSeconds > utc, 40),
				"mode " + window.Get(f => f.WorkMode) + ", view " + window.Get(f => view()) + ", " + window.Field<SEARCH_STATE>("searchState"));
		}

		[Fact]
		public void CalvizaCommand_DisconnectedBeforeItsPositionIsSet_SetsNoneAfterwards()
		{
			ParkingActive();
			DateTime at = HalfAnHourAgo();
			Send(string.Format("calviza,ABC1234,07,{0:MM,dd,yyyy,HH,mm,ss},-1,-1,-1", at));
			SearchesCamera7At(at);
			// The position is set 2 s later; the recorders are disconnected before: the command
			// is dropped with its pending step (which had no time zone left to convert with).
			window.Do(f => tree.DisconnectAllServer());
			Assert.True(window.Until(f => tree.ConnectedServerCount == 0));
			Assert.False(window.Get(f => window.Field<System.Windows.Forms.Timer>("timerCALVIZA_SetPosition").Enabled));
		}

		[Fact]
		public void KSearchCommand_ConnectsToTheUnitsRecorderAndSearchesItsCameraAtItsTime()
		{
			ParkingActive();
			// Camera 7 half an hour ago, as KSearch sends it (the unit id padded with '`').
			DateTime at = HalfAnHourAgo();
			Send(string.Format("ksearch,{0},{1:yyyy,MM,dd,HH,mm,ss},07", "ABC1234".PadRight(64, '`'), at));
			int view = SearchesCamera7At(at);
			// Then its timer sets the position and shows the camera full screen; KSearch does not
			// play: the view holds the frame of the asked time.
			Display search = window.Field<Display>("displaySearch");
			double utc = (at.ToUniversalTime() - ENV_CONSTS.UTC_START_DATE).TotalSeconds;
			Assert.True(window.Until(f => search.CheckSearchModeFullScreen(view) && search.Views[view].ChannelAttr.LastFrameTimeInUtcSeconds == utc && !window.Field<System.Windows.Forms.Timer>("timerKSearch_SetPosition").Enabled, 20),
				"not shown full screen at the time: frame " + window.Get(f => search.Views[view].ChannelAttr.LastFrameTimeInUtcSeconds) + " for " + utc);
			// The frame stays on the screen when the display paints again (the test picture is
			// green, where the display paints its overlay's colour key).
			window.Do(f => search.Invalidate());
			System.Threading.Thread.Sleep(1000);
			System.Drawing.Color shown = window.Get(f => ScreenAtCentreOf(search));
			Assert.True(shown.G > 60, "the view shows " + shown);
		}

		/// <summary>The colour on the screen at the centre of the display.</summary>
		static System.Drawing.Color ScreenAtCentreOf(Display _display)
		{
			System.Drawing.Point centre = _display.PointToScreen(new System.Drawing.Point(_display.Width / 2, _display.Height / 2));
			using (System.Drawing.Bitmap b = new System.Drawing.Bitmap(1, 1))
			{
				using (System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(b))
					g.CopyFromScreen(centre, System.Drawing.Point.Empty, b.Size);
				return b.GetPixel(0, 0);
			}
		}

		[Fact]
		public void EmsCommand_ConnectsToTheSitesRecorderAndPlaysTheEventsCameraFromItsTime()
		{
			ParkingActive();
			// The Lobby's last event of camera 7 of more than half an hour ago, as VideoEMS sends
			// it (padded with spaces to 187 characters).
			RecordEvent e = System.Linq.Enumerable.Last(RecorderServer.FindById("ABC1234").Events(6, DateTime.UtcNow.AddMinutes(-50), DateTime.UtcNow.AddMinutes(-30)));
			Send(string.Format("ems,ABC1234,7,2,admin,1234,clip.avi,{0}", e.Id).PadRight(187));
			// The Lobby's own site becomes active, in search, with the camera, playing on from the
			// event's minute (the tracker's step).
			Display search = window.Field<Display>("displaySearch");
			double utc = (e.Time - ENV_CONSTS.UTC_START_DATE).TotalSeconds;
			Func<int> view = () => search.GetViewNumber(LOBBY, 6);
			Assert.True(window.Until(f => f.WorkMode == WORK_MODE.SEARCH && window.Field<string>("activeServer") == LOBBY && view() >= 0
				&& window.Field<SEARCH_STATE>("searchState") == SEARCH_STATE.SEARCH_STATE_FW && search.Views[view()].ChannelAttr.LastFrameTimeInUtcSeconds > Math.Floor(utc / 60) * 60, 40),
				"mode " + window.Get(f => f.WorkMode) + ", active " + window.Field<string>("activeServer") + ", view " + window.Get(f => view()) + ", " + window.Field<SEARCH_STATE>("searchState")
				+ ", full screen " + window.Get(f => search.FullScreen) + ", frame " + window.Get(f => view() < 0 ? 0 : search.Views[view()].ChannelAttr.LastFrameTimeInUtcSeconds) + " for " + utc);
			Assert.Equal(2, window.Get(f => tree.ConnectedServerCount));
		}

		[Fact]
		public void PacTransaction_ShowsItsCameraAtItsTime()
		{
			// The PAC data manager installed as the PAC button test installs it, so that the window
			// learns the Lobby's PAC ID (its id) when it connects.
			string folder = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "pac-" + Guid.NewGuid().ToString("N"));
			System.IO.Directory.CreateDirectory(System.IO.Path.Combine(folder, "ABC1234", "POS"));
			foreach (string name in new[] { "PAC", "PAC.exe" })
				System.IO.File.Copy(System.IO.Path.Combine(LaunchersTests.RepoRoot(), "stubs", "PAC", "PAC"), System.IO.Path.Combine(folder, name));
			Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.LocalMachine.CreateSubKey("SOFTWARE\\PAC");
			key.SetValue("REMOTEDATADIR", folder);
			try
			{
				window.Do(f => MainWindowConnectTests.Invoke(tree, "AddOrUpdateSite", "ABC1234", "Lobby", LOBBY, 17221, "admin", "1234"));
				window.Do(f => tree.ConnectToServer(LOBBY, false, false, true));
				GraphicControls.Controls.Misc.ConnectingProgressForm connecting = window.Field<GraphicControls.Controls.Misc.ConnectingProgressForm>("connectingProgressForm");
				Assert.True(window.Until(f => window.Field<string>("activeServer") == LOBBY && !connecting.IsShow && window.Field<System.Windows.Forms.Control>("buttonPACDM").Visible, 30));
				// The user picks a transaction of camera 7 half an hour ago in the PAC program.
				DateTime at = HalfAnHourAgo();
				using (System.Diagnostics.Process pac = System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("sh",
					string.Format("{0} -history ABC1234 7 {1:yyyy-MM-dd HH:mm:ss} 250", System.IO.Path.Combine(folder, "PAC"), at)) { UseShellExecute = false }))
					pac.WaitForExit();
				// The window enters search and shows the camera with its frame of that time, the
				// tracker there.
				Display search = window.Field<Display>("displaySearch");
				TimeSearch timeSearch = window.Field<TimeSearch>("timeSearch");
				double utc = (at.ToUniversalTime() - ENV_CONSTS.UTC_START_DATE).TotalSeconds;
				Func<int> view = () => search.GetViewNumber(LOBBY, 6);
				Assert.True(window.Until(f => f.WorkMode == WORK_MODE.SEARCH && view() >= 0
					&& search.Views[view()].ChannelAttr.LastFrameTimeInUtcSeconds == utc && timeSearch.PlaybackTrackerGlobalPositionInUTCSeconds == utc, 30),
					"mode " + window.Get(f => f.WorkMode) + ", view " + window.Get(f => view()) + ", full screen " + window.Get(f => search.FullScreen)
					+ ", frame " + window.Get(f => view() < 0 ? 0 : search.Views[view()].ChannelAttr.LastFrameTimeInUtcSeconds) + ", tracker " + window.Get(f => timeSearch.PlaybackTrackerGlobalPositionInUTCSeconds) + " for " + utc);
			}
			finally
			{
				key.DeleteValue("REMOTEDATADIR", false);
				key.Close();
				System.IO.Directory.Delete(folder, true);
			}
		}

		/// <summary>
		/// The window connects to the Lobby, makes it active (its pages and its user's rights
		/// loaded), enters search, puts camera 7 on the search display with its row selected, sets
		/// the tracker at _at; the view's number.
		/// </summary>
		int SearchesCamera7At(DateTime _at)
		{
			Display search = window.Field<Display>("displaySearch");
			TimeSearch timeSearch = window.Field<TimeSearch>("timeSearch");
			double utc = (_at.ToUniversalTime() - ENV_CONSTS.UTC_START_DATE).TotalSeconds;
			Func<int> view = () => search.GetViewNumber(LOBBY, 6);
			Assert.True(window.Until(f => f.WorkMode == WORK_MODE.SEARCH && window.Field<string>("activeServer") == LOBBY && view() >= 0
				&& timeSearch.SelectedChannelsMask == 1UL << view() && timeSearch.PlaybackTrackerGlobalPositionInUTCSeconds == utc, 40),
				"mode " + window.Get(f => f.WorkMode) + ", active " + window.Field<string>("activeServer") + ", view " + window.Get(f => view()) + ", tracker " + window.Get(f => timeSearch.PlaybackTrackerGlobalPositionInUTCSeconds) + " for " + utc);
			Assert.Equal(2, window.Get(f => tree.ConnectedServerCount));
			Assert.Equal("admin", window.Field<UserManagement>("userManagement").ActiveUser);
			return view();
		}
	}
}
