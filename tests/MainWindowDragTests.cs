using System.Drawing;
using System.Windows.Forms;
using GraphicControls.Controls.PELBETRO_Specific.Connection_Management;
using GraphicControls.Controls.PELBETRO_Specific.OutlookTitlebar;
using GraphicControls.Controls.PELBETRO_Specific.Video_Display;
using GraphicControls.Controls.PELBETRO_Specific.Search.Time_Search;
using GraphicControls.Controls.Buttons;
using CSEnvironment;
using Xunit;

namespace Tests
{
	/// <summary>
	/// A camera dragged from the site tree onto the live display with the mouse: the X server's
	/// pointer, moved by xdotool, as the user moves it.
	/// </summary>
	[Collection("Port6111")]
	public class MainWindowDragTests
	{
		readonly MainWindow w = MainWindow.Shared;

		[Fact]
		public void ACameraDraggedWithTheMouseOntoAViewShowsLiveVideo()
		{
			ConnectionManagement tree = w.Field<OutlookTitlebarPanel>("outlookTitlebarWorkMode").ConnectionManagement;
			Display live = w.Field<Display>("displayLive");
			Assert.True(w.ConnectLobby() && w.Until(f => tree.GetChannelTreeNode("127.0.0.3", 1) != null));
			Drag(tree, live, 1);

			Assert.True(w.Until(f => live.GetViewNumber("127.0.0.3", 1) >= 0));
			int shown = w.Get(f => live.GetViewNumber("127.0.0.3", 1));
			Assert.Equal(1, w.Get(f => live.Views[shown].ScreenNumber));
			Assert.True(w.Until(f => live.Views[shown].ChannelAttr.LastFrameTimeInUtcSeconds > 0));
			w.DisconnectLobby();
		}

		/// <summary>
		/// Camera 2 pressed in the tree and moved out of it, then over the display's screen in
		/// small steps: the highlight the display lays over the view is under the pointer from the
		/// second step on, and the release is over it.
		/// </summary>
		void Drag(ConnectionManagement _tree, Display _display, int _screen)
		{
			Point from = w.Get(f =>
			{
				TreeNode node = _tree.GetChannelTreeNode("127.0.0.3", 1);
				node.EnsureVisible();
				return node.TreeView.PointToScreen(new Point(node.Bounds.X + node.Bounds.Width / 2, node.Bounds.Y + node.Bounds.Height / 2));
			});
			Point to = w.Get(f =>
			{
				Rectangle r = _display.Screens[_screen].BackgroundRect;
				return _display.PointToScreen(new Point(r.X + r.Width / 2, r.Y + r.Height / 2));
			});
			MainWindow.Mouse("mousemove {0} {1} mousedown 1", from.X, from.Y);
			MainWindow.Mouse("mousemove {0} {1}", from.X + 10, from.Y);
			for (int step = 7; step >= 0; step--)
				MainWindow.Mouse("mousemove {0} {1}", to.X - 2 * step, to.Y);
			// The release comes once the window has taken the drag over the screen (its highlight
			// lies on it), the pointer moving on a little meanwhile, as a hand's does; on a busy
			// machine the pointer can outrun the window, which starts the drag late.
			var highlight = typeof(Display).GetField("transparentForm", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
			bool over = false;
			for (int step = 0; step < 20 && !over; step++)
				if (!(over = w.Until(f => { var form = (Form)highlight.GetValue(_display); return form != null && form.Visible && form.Bounds.Contains(to); }, 1)))
					MainWindow.Mouse("mousemove {0} {1}", to.X + step % 2, to.Y);
			MainWindow.Mouse("mouseup 1");
			Assert.True(over, "the drag is not over the screen; dialogs: " + string.Join(" | ", w.Dialogs));
		}

		[Fact]
		public void SearchViewsStoppedAtATimeAreDrawnAgainAfterEachChangeOfDivisions()
		{
			ConnectionManagement tree = w.Field<OutlookTitlebarPanel>("outlookTitlebarWorkMode").ConnectionManagement;
			Display search = w.Field<Display>("displaySearch");
			TimeSearch timeSearch = w.Field<TimeSearch>("timeSearch");
			DISPLAY_LAYOUT before = w.Get(f => search.DisplayLayout);
			Assert.True(w.ConnectLobby() && w.Until(f => tree.GetChannelTreeNode("127.0.0.3", 1) != null));
			try
			{
				w.Do(f => w.Field<ButtonToggleMulti>("buttonSearchMode").Active = true);
				Assert.True(w.Until(f => f.WorkMode == WORK_MODE.SEARCH && !w.Field<System.Timers.Timer>("timerCurrentTimeChanged").Enabled));
				// Dropped through the window's drop handler: this test's job is not the mouse's drag
				// (after an earlier mouse drag, Mono's drag and drop under Xvfb now and then starts none).
				w.DropCamera(search, 1, 0);
				Assert.True(w.Until(f => search.GetViewNumber("127.0.0.3", 1) >= 0));
				int view = w.Get(f => search.GetViewNumber("127.0.0.3", 1));
				// The drop's intervals reply moves the clock, which the window takes up a second later
				// and places playback there: that comes first (as in the search tests' PlaceAt).
				Assert.True(w.Until(f => (timeSearch.SearchVisibleChannelsMask & 1ul) != 0));
				Assert.True(w.ClockTakenUp());
				// Its row selected and the tracker set ten minutes ago: the view shows that frame.
				double at = System.Math.Floor((System.DateTime.UtcNow.AddMinutes(-10) - ENV_CONSTS.UTC_START_DATE).TotalSeconds / 60) * 60;
				w.Do(f => { timeSearch.SelectedChannelsMask = 1UL << view; timeSearch.PlaybackTrackerGlobalPositionInUTCSeconds = at; timeSearch.GenerateOnTrackerChangedEvent(); });
				Assert.True(w.Until(f => search.Views[view].ChannelAttr.LastFrameTimeInUtcSeconds == at));

				// Each new division, one after the other, shows the camera in its tile on the screen.
				foreach (string item in new[] { "menuItemDIV4_Click", "menuItemDIV9_Click" })
				{
					w.Call(item, w.Form, System.EventArgs.Empty);
					Assert.True(w.Until(f => Shown(search, view).GetBrightness() > 0.2f), item);
				}
			}
			finally
			{
				w.Do(f => search.DisplayLayout = before);
				w.DisconnectLobby();
			}
		}

		/// <summary>
		/// Search's full screen with no camera placed: the layout popup's button in the display's
		/// corner, pressed with the mouse, opens the popup; a division picked there lays out the
		/// display and keeps the button; its single view brings the window back. After a visit to
		/// Live the next full screen has the button in the corner again; so has Live's full screen
		/// after a visit to Search.
		/// </summary>
		[Fact]
		public void FullScreen_TheCornerLayoutPopupLaysOutTheDisplayAndLeadsBack()
		{
			Display search = w.Field<Display>("displaySearch");
			DISPLAY_LAYOUT before = w.Get(f => search.DisplayLayout);
			var corner = w.Field<ButtonImageListPopup>("buttonDisplayLayoutSearch");
			var popup = typeof(ButtonImageListPopup).GetField("popup", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
			Display display = search;
			System.Action<int> pick = item =>
			{
				Assert.True(w.Get(f => corner.Visible && corner.Enabled && new Rectangle(Point.Empty, display.ClientSize).Contains(corner.Bounds)),
					"the corner button: " + w.Get(f => corner.Enabled + " " + corner.Bounds + " in " + display.ClientSize));
				Point at = w.Get(f => corner.PointToScreen(new Point(corner.Width / 2, corner.Height / 2)));
				MainWindow.Mouse("mousemove {0} {1} click 1", at.X, at.Y);
				Assert.True(w.Until(f => popup.GetValue(corner) != null), "no popup");
				at = w.Get(f => { Control image = ((Form)popup.GetValue(corner)).Controls[item]; return image.PointToScreen(new Point(image.Width / 2, image.Height / 2)); });
				MainWindow.Mouse("mousemove {0} {1} click 1", at.X, at.Y);
			};
			System.Action<ButtonToggleMulti> enter = mode => { w.Do(f => mode.Active = true); MainWindow.Settle(); };
			Assert.True(w.ConnectLobby());
			try
			{
				enter(w.Field<ButtonToggleMulti>("buttonSearchMode"));
				Assert.True(w.Until(f => f.WorkMode == WORK_MODE.SEARCH));
				for (int visit = 0; visit < 2; visit++)
				{
					w.Call("buttonLayoutLive_Toggled", w.Field<Control>("buttonFSLive"), System.EventArgs.Empty);
					Assert.True(w.Get(f => f.Menu == null));
					pick((int)DISPLAY_LAYOUT.CHANNELS_4);
					Assert.True(w.Until(f => search.DisplayLayout == DISPLAY_LAYOUT.CHANNELS_4));
					pick((int)DISPLAY_LAYOUT.LAYOUT_MAX);
					Assert.True(w.Until(f => f.Menu != null && !corner.Visible));
					enter(w.Field<ButtonToggleMulti>("buttonLiveMode"));
					Assert.True(w.Until(f => f.WorkMode == WORK_MODE.LIVE));
					corner = w.Field<ButtonImageListPopup>("buttonDisplayLayoutLive");
					display = w.Field<Display>("displayLive");
					w.Call("buttonLayoutLive_Toggled", w.Field<Control>("buttonFSLive"), System.EventArgs.Empty);
					pick((int)DISPLAY_LAYOUT.DISPLAY_LAYOUT_FULL);
					Assert.True(w.Until(f => f.Menu != null && !corner.Visible));
					corner = w.Field<ButtonImageListPopup>("buttonDisplayLayoutSearch");
					display = search;
					enter(w.Field<ButtonToggleMulti>("buttonSearchMode"));
					Assert.True(w.Until(f => f.WorkMode == WORK_MODE.SEARCH));
				}
			}
			finally
			{
				if (w.Field<bool>("fullScreen"))
					w.Call(w.Get(f => f.WorkMode) == WORK_MODE.LIVE ? "buttonDisplayLayoutLiveSwitchFromFS_Click" : "buttonDisplayLayoutSearchSwitchFromFS_Click", w.Form, System.EventArgs.Empty);
				w.Do(f => search.DisplayLayout = before);
				w.DisconnectLobby();
			}
		}

		[Fact]
		public void TheViewsOfARecorderDisconnectedBesideAnotherAreBlank()
		{
			ConnectionManagement tree = w.Field<OutlookTitlebarPanel>("outlookTitlebarWorkMode").ConnectionManagement;
			Display live = w.Field<Display>("displayLive");
			// The Parking connected first, the Lobby then (the active one) with camera 2 on a view.
			w.Do(f => MainWindowConnectTests.Invoke(tree, "AddOrUpdateSite", "XYZ7654", "Parking", "127.0.0.2", 17221, "admin", "1234"));
			w.Do(f => tree.ConnectToServer("127.0.0.2", false, false, true));
			try
			{
				Assert.True(w.Until(f => tree.GetChannelTreeNodes("127.0.0.2").Count == 8));
				Assert.True(w.ConnectLobby() && w.Until(f => tree.GetChannelTreeNode("127.0.0.3", 1) != null));
				w.DropCamera(live, 1, 1);
				Assert.True(w.Until(f => live.GetViewNumber("127.0.0.3", 1) >= 0));
				int view = w.Get(f => live.GetViewNumber("127.0.0.3", 1));
				Assert.True(w.Until(f => Shown(live, view).GetBrightness() > 0.2f));

				// The Lobby alone disconnected: its view is blank on the screen.
				w.Do(f => MainWindowConnectTests.Invoke(tree, "RequestDisconnect", MainWindowConnectTests.Invoke(tree, "FindServer", "127.0.0.3")));
				Assert.True(w.Until(f => tree.ConnectedServerCount == 1));
				Assert.True(w.Until(f => Shown(live, view).GetBrightness() < 0.1f));
			}
			finally
			{
				w.DisconnectLobby();
				w.Do(f => MainWindowConnectTests.Invoke(tree, "RemoveSite", MainWindowConnectTests.Invoke(tree, "FindServer", "127.0.0.2")));
			}
		}

		/// <summary>The colour the X screen shows in the middle of the tile of a view of the display.</summary>
		static Color Shown(Display _display, int _view)
		{
			Rectangle r = _display.RectangleToScreen(_display.Screens[_display.Views[_view].ScreenNumber].BackgroundRect);
			using (Bitmap b = new Bitmap(1, 1))
			{
				using (Graphics g = Graphics.FromImage(b))
					g.CopyFromScreen(new Point(r.X + r.Width / 2, r.Y + r.Height / 2), Point.Empty, new Size(1, 1));
				return b.GetPixel(0, 0);
			}
		}
	}
}
