using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CPPWrapper;
using CSEnvironment;
using GraphicControls.Controls.PELBETRO_Specific.Connection_Management;
using GraphicControls.Controls.PELBETRO_Specific.OutlookTitlebar;
using GraphicControls.Controls.PELBETRO_Specific.Search.Time_Search;
using GraphicControls.Controls.PELBETRO_Specific.Video_Display;
using Microsoft.Win32;
using Xunit;

namespace Tests
{
	/// <summary>
	/// The main window's own jobs, started from its menus and buttons as a user starts them.
	/// </summary>
	[Collection("Port6111")]
	public class MainWindowJobsTests
	{
		readonly MainWindow window = MainWindow.Shared;

		[Fact]
		public void DivisionMenu_LaysOutTheLiveDisplay()
		{
			Display live = window.Field<Display>("displayLive");
			DISPLAY_LAYOUT before = window.Get(f => live.DisplayLayout);
			try
			{
				string[] items = { "menuItemDIV4_Click", "menuItemDIV6_Click", "menuItemDIV9_Click", "menuItemDIV10_Click", "menuItemDIV13_Click",
					"menuItemDIV16_Click", "menuItemDIV25_Click", "menuItemDIV36_Click", "menuItemDIV64_Click" };
				DISPLAY_LAYOUT[] layouts = { DISPLAY_LAYOUT.CHANNELS_4, DISPLAY_LAYOUT.CHANNELS_6, DISPLAY_LAYOUT.CHANNELS_9, DISPLAY_LAYOUT.CHANNELS_10,
					DISPLAY_LAYOUT.CHANNELS_13, DISPLAY_LAYOUT.CHANNELS_16, DISPLAY_LAYOUT.CHANNELS_25, DISPLAY_LAYOUT.CHANNELS_36, DISPLAY_LAYOUT.CHANNELS_64 };
				for (int i = 0; i < items.Length; i++)
				{
					window.Call(items[i], window.Form, EventArgs.Empty);
					Assert.Equal(layouts[i], window.Get(f => live.DisplayLayout));
				}
			}
			finally
			{
				window.Do(f => live.DisplayLayout = before);
			}
		}

		[Fact]
		public void FourSixAndNineDivisions_ShowTheCameraInItsOwnTile()
		{
			Display live = window.Field<Display>("displayLive");
			DISPLAY_LAYOUT before = window.Get(f => live.DisplayLayout);
			try
			{
				ConnectLobbyAndDropChannel3OnTheSecondView();
				foreach (string item in new[] { "menuItemDIV4_Click", "menuItemDIV6_Click", "menuItemDIV9_Click" })
				{
					window.Call(item, window.Form, EventArgs.Empty);
					// The middle of the second view's tile shows camera 3, not the black of an empty view.
					Assert.True(window.Until(f => Brightness(Shown(live, 1)) > 60), item);
				}
			}
			finally
			{
				window.Do(f => live.DisplayLayout = before);
				LeaveFullScreenDisconnectAndRemoveLobby();
			}
		}

		/// <summary>The colour the X screen shows in the middle of the tile of a view of the display.</summary>
		static Color Shown(Display _display, int _view)
		{
			Rectangle r = _display.RectangleToScreen(_display.Screens[_display.Views[_view].ScreenNumber].BackgroundRect);
			return Shown(new Point(r.X + r.Width / 2, r.Y + r.Height / 2));
		}

		static Color Shown(Point _screen)
		{
			using (Bitmap b = new Bitmap(1, 1))
			{
				using (Graphics g = Graphics.FromImage(b))
					g.CopyFromScreen(_screen, Point.Empty, new Size(1, 1));
				return b.GetPixel(0, 0);
			}
		}

		static int Brightness(Color _c)
		{
			return _c.R + _c.G + _c.B;
		}

		[Fact]
		public void FullScreenButton_LayoutPopupLaysOutTheDisplayAndItsSingleViewLeavesFullScreen()
		{
			Display live = window.Field<Display>("displayLive");
			DISPLAY_LAYOUT layout = window.Get(f => live.DisplayLayout);
			Size size = window.Get(f => live.Size), windowSize = window.Get(f => f.Size);
			var popup = window.Field<GraphicControls.Controls.Buttons.ButtonImageListPopup>("buttonDisplayLayoutLive");
			Func<int, GraphicControls.Controls.Misc.ImageListPopupEventArgs> pick = item => new GraphicControls.Controls.Misc.ImageListPopupEventArgs(item) { SelectedItem = item };
			try
			{
				// The full-screen button hides the menus and bars; the display fills the window.
				window.Call("buttonLayoutLive_Toggled", window.Field<Control>("buttonFSLive"), EventArgs.Empty);
				Assert.Null(window.Get(f => f.Menu));
				Assert.Equal(window.Get(f => f.Size), window.Get(f => live.Size));
				// The way back: the layout popup's button, with an image, on the display.
				Assert.True(window.Get(f => popup.Visible && popup.SelectedImage != null));
				// A grid picked in the popup lays out the display; single view leaves full screen.
				window.Call("buttonDisplayLayoutLive_PopupImageClicked", popup, pick((int)DISPLAY_LAYOUT.CHANNELS_9));
				Assert.Equal(DISPLAY_LAYOUT.CHANNELS_9, window.Get(f => live.DisplayLayout));
				window.Call("buttonDisplayLayoutLive_PopupImageClicked", popup, pick((int)DISPLAY_LAYOUT.DISPLAY_LAYOUT_FULL));
				Assert.NotNull(window.Get(f => f.Menu));
				Assert.Equal(size, window.Get(f => live.Size));
				Assert.Equal(windowSize, window.Get(f => f.Size));
			}
			finally
			{
				window.Do(f => live.DisplayLayout = layout);
			}
		}

		[Fact]
		public void DigitalZoomOnAFullScreenView_IsKeptForItsChannelInsideTheFrameAndResetFromTheMenu()
		{
			Display live = window.Field<Display>("displayLive");
			Func<DIGITAL_ZOOM_INFO> kept = () => window.Get(f => ((DIGITAL_ZOOM_INFO[])window.Call("GetZoomInfo", "127.0.0.3", WORK_MODE.LIVE))[2]);
			Rectangle frame = new Rectangle(0, 0, 320, 240);
			try
			{
				ConnectLobbyAndDropChannel3OnTheSecondView();
				Assert.True(window.Until(f => live.Views[1].ChannelAttr.Resolution == frame.Size));
				// Full screen; once a frame is shown there, the wheel zooms towards the bottom right corner.
				// The frame time is read as the view goes full screen, so that a later one was shown there.
				Func<double> last = () => window.Get(f => live.Views[1].ChannelAttr.LastFrameTimeInUtcSeconds);
				double before = window.Get(f => { live.FullScreenView = live.Views[1]; return live.Views[1].ChannelAttr.LastFrameTimeInUtcSeconds; });
				Assert.True(window.Until(f => last() > before));
				MethodInfo wheel = typeof(Control).GetMethod("OnMouseWheel", BindingFlags.Instance | BindingFlags.NonPublic);
				for (int i = 0; i < 40; i++)
					window.Do(f => wheel.Invoke(live, new object[] { new MouseEventArgs(MouseButtons.None, 0, live.Width - 5, live.Height - 5, 120) }));

				// The window keeps the zoom under channel 3 (index 2), not under the second view (index 1).
				Assert.True(kept().ZoomOverlay);
				Assert.Equal(window.Get(f => live.GetZoomRect()), kept().ZoomRect);
				Assert.True(kept().ZoomRect.Width < frame.Width && frame.Contains(kept().ZoomRect));

				window.Call("menuItemResetDigital_Click", window.Form, EventArgs.Empty);
				Assert.False(kept().ZoomOverlay);
				Assert.Equal(frame, window.Get(f => live.GetZoomRect()));
			}
			finally
			{
				LeaveFullScreenDisconnectAndRemoveLobby();
			}
		}

		/// <summary>
		/// The Lobby recorder connected from the site tree, its channel 3 dropped on the second
		/// live view.
		/// </summary>
		void ConnectLobbyAndDropChannel3OnTheSecondView()
		{
			ConnectionManagement tree = window.Field<OutlookTitlebarPanel>("outlookTitlebarWorkMode").ConnectionManagement;
			Display live = window.Field<Display>("displayLive");
			Assert.True(window.ConnectLobby() && window.Until(f => tree.GetChannelTreeNode("127.0.0.3", 2) != null));
			window.Do(f =>
			{
				ChannelTreeNode node = (ChannelTreeNode)tree.GetChannelTreeNode("127.0.0.3", 2);
				((GraphicControls.Controls.Misc.TreeView)node.TreeView).SelectedNodes.Clear();
				((GraphicControls.Controls.Misc.TreeView)node.TreeView).SelectedNodes.Add(node);
				Rectangle r = live.Screens[live.Views[1].ScreenNumber].BackgroundRect;
				Point p = live.PointToScreen(new Point(r.X + r.Width / 2, r.Y + r.Height / 2));
				window.Call("DragDropTreeControl", live, new DragEventArgs(new DataObject(node), 0, p.X, p.Y, DragDropEffects.All, DragDropEffects.Copy));
			});
		}

		void LeaveFullScreenDisconnectAndRemoveLobby()
		{
			ConnectionManagement tree = window.Field<OutlookTitlebarPanel>("outlookTitlebarWorkMode").ConnectionManagement;
			Display live = window.Field<Display>("displayLive");
			window.Do(f => { if (live.FullScreen) live.SwitchFullScreen(live.Views[1].ScreenNumber); });
			window.DisconnectLobby();
		}

		[Fact]
		public void RenamedGroupAndFavoriteAndUpdatedSite_ComeBackWhenTheEngineStartsAgain()
		{
			ConnectionManagement tree = window.Field<OutlookTitlebarPanel>("outlookTitlebarWorkMode").ConnectionManagement;
			GraphicControls.Controls.Misc.TreeView view = (GraphicControls.Controls.Misc.TreeView)typeof(ConnectionManagement)
				.GetField("treeViewServers", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(tree);
			Func<string, GroupTreeNode> group = name => window.Get(f => view.Nodes[0].Nodes.OfType<GroupTreeNode>().FirstOrDefault(g => g.Text == name));
			// Modify on a node: its name is edited in the tree, and the edit ends with the new name.
			Action<TreeNode, string> modify = (node, name) => window.Do(f =>
			{
				view.SelectedNode = node;
				MainWindowConnectTests.Invoke(tree, "menuItemModify_Click", tree, EventArgs.Empty);
				Assert.True(view.LabelEdit);
				MainWindowConnectTests.Invoke(tree, "treeViewServers_AfterLabelEdit", view, new NodeLabelEditEventArgs(node, name));
				node.EndEdit(true);
			});
			try
			{
				// A group holding the Lobby site and, as a favorite, its camera 2.
				window.Do(f => { view.SelectedNode = view.Nodes[0]; MainWindowConnectTests.Invoke(tree, "menuItemNewGroup_Click", tree, EventArgs.Empty); });
				window.Do(f => MainWindowConnectTests.Invoke(tree, "AddOrUpdateSite", "/Servers/New Group", "LOBBY", "Lobby", "127.0.0.3", 17221, "admin", "1234"));
				window.Do(f => tree.ConnectToServer("127.0.0.3", false, false, true));
				Assert.True(window.Until(f => tree.GetChannelTreeNode("127.0.0.3", 2) != null));
				window.Do(f => MainWindowConnectTests.Invoke(tree, "AddFavoriteChannel", group("New Group"), tree.GetChannelTreeNode("127.0.0.3", 2)));
				window.Do(f => tree.DisconnectAllServer());
				Assert.True(window.Until(f => tree.ConnectedServerCount == 0));

				// The group and the favorite renamed from the tree's menu, then the site updated
				// (the site dialog's Update).
				modify(group("New Group"), "Yard");
				modify(window.Get(f => group("Yard").Nodes.OfType<ChannelTreeNode>().Single()), "Gate camera");
				window.Do(f => MainWindowConnectTests.Invoke(tree, "AddOrUpdateSite", "LOBBY", "Front desk", "127.0.0.3", 17221, "admin", "1234"));

				// A new start, once the engine has taken the changes: the group comes back under
				// its new name, with the site and the favorite in it, each under its new name.
				I3Wrapper.ParameterFromCSharp(CS_MSG.CS_NONE, null, 0, true);
				I3Wrapper.Stop();
				window.Do(f => group("Yard").Remove());
				Assert.Same(window, MainWindow.Shared);
				Assert.True(window.Until(f => group("Yard") != null));
				Assert.Null(group("New Group"));
				Assert.Equal(new[] { "/Servers/Yard Front desk" }, window.Get(f => group("Yard").Nodes.OfType<ServerTreeNode>().Select(n => n.Path + " " + n.Text).ToArray()));
				Assert.Equal(new[] { "/Servers/Yard Gate camera 127.0.0.3:2" }, window.Get(f => group("Yard").Nodes.OfType<ChannelTreeNode>().Select(n => n.Path + " " + n.Text + " " + n.Server + ":" + n.Id).ToArray()));
			}
			finally
			{
				window.Do(f => tree.DisconnectAllServer());
				window.Until(f => tree.ConnectedServerCount == 0);
				foreach (string name in new[] { "New Group", "Yard" })
					window.Do(f => { if (group(name) != null) MainWindowConnectTests.Invoke(tree, "RemoveGroupOrFavorite", group(name)); });
				window.ShowSetupPages();
			}
		}

		[Fact]
		public void ACameraRenamedOnTheHardwarePage_IsRenamedInTheRecordersUserRights()
		{
			Recorder.RecorderServer lobby = Recorder.RecorderServer.Find("127.0.0.3", 17221);
			GraphicControls.Controls.PELBETRO_Specific.Hardware_Setup.HardwareSetup page = window.Field<GraphicControls.Controls.PELBETRO_Specific.Hardware_Setup.HardwareSetup>("hardwareSetup");
			DataGridView grid = window.Get(f => (DataGridView)page.Controls.Find("dataGridViewChannels", true)[0]);
			Assert.True(window.ConnectLobby());
			// Once the window has loaded the recorder's pages: the hardware and users pages as the
			// recorder holds them (every request answered).
			Assert.True(window.Until(f => !window.Field<bool>("waitForSettingsToLoad")));
			window.Call("buttonHardwareSetupReload_Click", window.Form, EventArgs.Empty);
			window.Call("buttonUserManagementSetupReload_Click", window.Form, EventArgs.Empty);
			for (int i = 0; i < 2; i++)
				I3Wrapper.ParameterFromCSharp(CS_MSG.CS_NONE, null, 0, true);
			string before = window.Get(f => page.GetChannel(3).Name);
			Func<string, bool> named = name => lobby.GetSettings("users").Values.Contains(name);
			try
			{
				// Saved from the hardware page, the name reaches the users page's channel trees,
				// which the window saves on the recorder (with the channel's video signal).
				window.Do(f => grid.Rows[3].Cells[1].Value = "Back door");
				window.Call("buttonHardwareSetupSave_Click", window.Form, EventArgs.Empty);
				Assert.True(window.Until(f => named("Back door:NTSC")));
			}
			finally
			{
				window.Do(f => grid.Rows[3].Cells[1].Value = before);
				window.Call("buttonHardwareSetupSave_Click", window.Form, EventArgs.Empty);
				window.Until(f => !named("Back door:NTSC"));
				window.DisconnectLobby();
			}
		}

		[Fact]
		public void SimpleViewMode_HidesTheSidePanelsAdvancedBarsWhichTreeModeShows()
		{
			OutlookTitlebarPanel panel = window.Field<OutlookTitlebarPanel>("outlookTitlebarWorkMode");
			Func<string, bool> shown = name => window.Get(f => ((Control)typeof(OutlookTitlebarPanel).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(panel)).Visible);
			try
			{
				window.Call("menuItemSimpleMode_Click", window.Form, EventArgs.Empty);
				Assert.True(window.Field<MenuItem>("menuItemSimpleMode").Checked);
				Assert.False(shown("outlookTitlebarPEE") || shown("outlookTitlebarArchieve"));
				Assert.True(shown("outlookTitlebarTree"));
			}
			finally
			{
				window.Call("menuItemTreeMode_Click", window.Form, EventArgs.Empty);
			}
			Assert.True(window.Field<MenuItem>("menuItemTreeMode").Checked);
			Assert.True(shown("outlookTitlebarPEE") && shown("outlookTitlebarArchieve"));
		}

		[Fact]
		public void DisableAll_StopsTheLiveViewsAndItsMenuItemWhenNoneIsLeft()
		{
			Display live = window.Field<Display>("displayLive");
			MenuItem disableAll = window.Field<MenuItem>("menuItemDisableAll");
			try
			{
				ConnectLobbyAndDropChannel3OnTheSecondView();
				Func<double> last = () => window.Get(f => live.Views[1].ChannelAttr.LastFrameTimeInUtcSeconds);
				Assert.True(window.Until(f => last() > 0 && disableAll.Enabled));
				window.Call("menuItemDisableAll_Click", window.Form, EventArgs.Empty);
				Assert.Equal(0, window.Get(f => live.NumberEnabledViews));
				Assert.False(window.Get(f => disableAll.Enabled));
				// The engine sends the view no more frames.
				System.Threading.Thread.Sleep(500);
				double stopped = last();
				System.Threading.Thread.Sleep(1500);
				Assert.Equal(stopped, last());
				// The view is blank on the screen, also after the display paints again.
				Assert.True(window.Until(f => Brightness(Shown(live, 1)) < 30));
				window.Do(f => live.Refresh());
				Assert.True(window.Until(f => Brightness(Shown(live, 1)) < 30));
			}
			finally
			{
				LeaveFullScreenDisconnectAndRemoveLobby();
			}
		}

		[Fact]
		public void AfterSearch_TheLivePageShowsNoneOfTheSearchPage()
		{
			Control panel = window.Field<Control>("panel_Live_Top");
			Display live = window.Field<Display>("displayLive");
			try
			{
				Assert.True(window.ConnectLobby());
				window.Call("menuItemViewSearchMode_Click", window.Form, EventArgs.Empty);
				Assert.True(window.Until(f => f.WorkMode == WORK_MODE.SEARCH));
				window.Call("menuItemLiveMode_Click", window.Form, EventArgs.Empty);
				Assert.True(window.Until(f => f.WorkMode == WORK_MODE.LIVE));
				// Beside the live display, where the search page had its calendar, the live page's own colour.
				Point beside = window.Get(f => panel.PointToScreen(new Point(live.Right + 50, 100)));
				Assert.True(window.Until(f => Shown(beside).ToArgb() == panel.BackColor.ToArgb()), Shown(beside).ToString());
			}
			finally
			{
				window.DisconnectLobby();
			}
		}

		[Fact]
		public void WorkModeTabs_EnterTheirModeAsItsButtonDoes()
		{
			var tabs = window.Field<GraphicControls.Controls.TabControls.TabControl>("tabControlWorkMode");
			Func<int, Point> tab = i => window.Get(f => { Rectangle r = tabs.RectangleToScreen(tabs.GetTabRect(i)); return new Point(r.X + r.Width / 2, r.Y + r.Height / 2); });
			ConnectionManagement tree = window.Field<OutlookTitlebarPanel>("outlookTitlebarWorkMode").ConnectionManagement;
			try
			{
				Assert.True(window.ConnectLobby());
				MainWindow.Mouse("mousemove {0} {1} click 1", tab(1).X, tab(1).Y);
				Assert.True(window.Until(f => f.WorkMode == WORK_MODE.SEARCH));
				MainWindow.Mouse("mousemove {0} {1} click 1", tab(0).X, tab(0).Y);
				Assert.True(window.Until(f => f.WorkMode == WORK_MODE.LIVE));
				window.DisconnectLobby();
				// The user guard has no setup right: its Setup tab, as its button, is refused.
				window.Do(f => MainWindowConnectTests.Invoke(tree, "AddOrUpdateSite", "ABC1234", "Lobby", "127.0.0.3", 17221, "guard", "guard"));
				window.Do(f => tree.ConnectToServer("127.0.0.3", false, false, true));
				Assert.True(window.Until(f => window.Field<string>("activeServer") == "127.0.0.3" && !window.Field<Control>("buttonSetupMode").Enabled, 30));
				MainWindow.Mouse("mousemove {0} {1} click 1", tab(2).X, tab(2).Y);
				Assert.Equal(WORK_MODE.LIVE, window.Get(f => f.WorkMode));
				Assert.Equal("tabPageLive", window.Get(f => tabs.SelectedTab.Name));
			}
			finally
			{
				window.DisconnectLobby();
			}
		}

		[Fact]
		public void SearchButton_LaysTheSearchDisplayOutOnItsScreens_WhereADroppedCameraIsShown()
		{
			Display search = window.Field<Display>("displaySearch");
			ConnectionManagement tree = window.Field<OutlookTitlebarPanel>("outlookTitlebarWorkMode").ConnectionManagement;
			try
			{
				Assert.True(window.ConnectLobby() && window.Until(f => tree.GetChannelTreeNode("127.0.0.3", 2) != null));
				window.Call("menuItemViewSearchMode_Click", window.Form, EventArgs.Empty);
				Assert.True(window.Until(f => f.WorkMode == WORK_MODE.SEARCH));
				// No more tiles than screens; camera 3 dropped on the bottom right tile is on it.
				Assert.True(window.Get(f => Display.GetNumbersOfChannelFromLayout(search.DisplayLayout) <= search.Screens.Length), window.Get(f => search.DisplayLayout).ToString());
				window.Do(f =>
				{
					ChannelTreeNode node = (ChannelTreeNode)tree.GetChannelTreeNode("127.0.0.3", 2);
					((GraphicControls.Controls.Misc.TreeView)node.TreeView).SelectedNodes.Clear();
					((GraphicControls.Controls.Misc.TreeView)node.TreeView).SelectedNodes.Add(node);
					Point p = search.PointToScreen(new Point(search.Width - 5, search.Height - 5));
					window.Call("DragDropTreeControl", search, new DragEventArgs(new DataObject(node), 0, p.X, p.Y, DragDropEffects.All, DragDropEffects.Copy));
				});
				Assert.True(window.Until(f => search.Views[search.Screens[Display.GetNumbersOfChannelFromLayout(search.DisplayLayout) - 1].ViewNumber].ChannelAttr.Index == 2));
			}
			finally
			{
				window.Call("menuItemLiveMode_Click", window.Form, EventArgs.Empty);
				window.DisconnectLobby();
			}
		}

		static object Engine(string _name)
		{
			return typeof(I3Wrapper).Assembly.GetType("CPPWrapper.ClientEngine").GetProperty(_name, BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
		}

		[Fact]
		public void LiveAudio_FollowsTheFullScreenViewAndStopsWhenItLeaves()
		{
			Display live = window.Field<Display>("displayLive");
			try
			{
				ConnectLobbyAndDropChannel3OnTheSecondView();
				Assert.True(window.Until(f => live.Views[1].ChannelAttr.LastFrameTimeInUtcSeconds > 0));
				// The full-screen view's sound is asked of its recorder (I3_MSG_ENABLE_LIVE_AUDIO_CHANNEL).
				window.Do(f => live.FullScreenView = live.Views[1]);
				I3Wrapper.ParameterFromCSharp(CS_MSG.CS_NONE, null, 0, true);
				Assert.Equal("127.0.0.3", Engine("AudioServer"));
				Assert.Equal(1, Engine("AudioChannel"));
				// Back to the divided display: no view's sound.
				window.Do(f => live.SwitchFullScreen(live.Views[1].ScreenNumber));
				I3Wrapper.ParameterFromCSharp(CS_MSG.CS_NONE, null, 0, true);
				Assert.Equal(-1, Engine("AudioChannel"));
			}
			finally
			{
				LeaveFullScreenDisconnectAndRemoveLobby();
			}
		}

		static double Luma(byte[] _yuy2)
		{
			double sum = 0;
			for (int i = 0; i < _yuy2.Length; i += 2)
				sum += _yuy2[i];
			return sum / (_yuy2.Length / 2);
		}

		[Fact]
		public void ImageTab_BrightensThePausedSearchFrameAndUndoes()
		{
			Assert.True(window.ConnectLobby());
			Display search = window.Field<Display>("displaySearch");
			try
			{
				SearchCamera3FullScreen();

				// The frame is fetched again (CSM_SRCH_SET_POS_FRAME) and brightened; Undo takes
				// it back.
				window.Call("buttonBrightnessUp_Click", window.Form, EventArgs.Empty);
				Assert.True(window.Until(f => search.OrigionalYUVBuffer != null && !search.NeedImageForProcessing));
				double original = Luma(window.Get(f => search.OrigionalYUVBuffer));
				double brighter = Luma(window.Get(f => search.YUVBuffer));
				Assert.True(brighter > original + 1, original + " -> " + brighter);

				window.Call("buttonUndo_Click", window.Form, EventArgs.Empty);
				double undone = Luma(window.Get(f => search.YUVBuffer));
				Assert.True(Math.Abs(undone - original) < 2 && undone < brighter - 2, original + " -> " + brighter + " -> " + undone);
			}
			finally
			{
				// The disconnect takes the window back to its start view.
				window.DisconnectLobby();
			}
		}

		/// <summary>
		/// With the Lobby logged in: search mode, camera 3 dropped on the first view, the day shown
		/// and its frame at the tracker, that view full screen.
		/// </summary>
		void SearchCamera3FullScreen()
		{
			Display search = window.Field<Display>("displaySearch");
			GraphicControls.Controls.Buttons.ButtonToggleMulti searchMode = window.Field<GraphicControls.Controls.Buttons.ButtonToggleMulti>("buttonSearchMode");
			ConnectionManagement tree = window.Field<OutlookTitlebarPanel>("outlookTitlebarWorkMode").ConnectionManagement;
			Assert.True(window.Until(f => searchMode.Enabled));
			window.Do(f => searchMode.Active = true);
			Assert.True(window.Until(f => f.WorkMode == WORK_MODE.SEARCH && tree.GetChannelTreeNode("127.0.0.3", 2) != null));
			window.Do(f =>
			{
				TreeNode node = tree.GetChannelTreeNode("127.0.0.3", 2);
				GraphicControls.Controls.Misc.TreeView nodes = (GraphicControls.Controls.Misc.TreeView)node.TreeView;
				nodes.SelectedNodes.Clear();
				nodes.SelectedNodes.Add(node);
				Rectangle r = search.Screens[0].BackgroundRect;
				Point p = search.PointToScreen(new Point(r.X + r.Width / 2, r.Y + r.Height / 2));
				window.Call("DragDropTreeControl", search, new DragEventArgs(new DataObject(node), 0, p.X, p.Y, DragDropEffects.All, DragDropEffects.Copy));
			});
			window.Call("calendar_OnDateChangedHandler", null, null);
			TimeSearch timeSearch = window.Field<TimeSearch>("timeSearch");
			Assert.True(window.Until(f => timeSearch.IsRecordedData() != 0));
			window.Do(f => timeSearch.GenerateOnTrackerChangedEvent());
			Assert.True(window.Until(f => search.Views[0].ChannelAttr.LastFrameTimeInUtcSeconds > 0));
			window.Do(f => search.FullScreenView = search.Views[0]);
		}

		[Fact]
		public void PrintButton_PrintsThePausedSearchFrameOnThePrinter()
		{
			// The printer: the file printer of stubs/cups, which test.sh starts.
			string printed = Environment.GetEnvironmentVariable("FILE_PRINTER_OUTPUT");
			Assert.False(string.IsNullOrEmpty(printed), "no printer (stubs/cups/file-printer.sh)");
			File.Delete(printed);
			Assert.True(window.ConnectLobby());
			GraphicControls.Controls.PELBETRO_Specific.Dump_Form.DumpForm dump = window.Field<GraphicControls.Controls.PELBETRO_Specific.Dump_Form.DumpForm>("dumpForm");
			try
			{
				SearchCamera3FullScreen();
				var print = window.Field<GraphicControls.Controls.Buttons.Button>("buttonSearchPrint");
				window.Answer = DialogResult.OK;
				// Printed twice: the print button comes back after a print.
				for (int n = 0; n < 2; n++)
				{
					File.Delete(printed);
					int shown = window.Dialogs.Length;
					// The frame shown is asked again (MSG_SEARCH_PRECISE_POSITION); once it is the
					// backup window's snapshot, the print dialog opens, and its OK prints the page.
					Assert.True(window.Until(f => print.Enabled), "the print button stays disabled");
					window.Do(f => print.PerformClick());
					Assert.True(window.Until(f => dump.SnapshotImageCome));
					Assert.True(window.Until(f => window.Dialogs.Skip(shown).Any(d => d.StartsWith("Print:"))));
					Assert.True(window.Until(f => File.Exists(printed) && new FileInfo(printed).Length > 0, 20));
				}
				// The page holds the frame (the test picture, not black) inside the page (A4,
				// 595x842 points): its bounding box starts inside and is wider than a strip.
				var snapshot = (System.Drawing.Bitmap)typeof(GraphicControls.Controls.PELBETRO_Specific.Dump_Form.DumpForm).GetField("snapshotImage", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dump);
				Assert.NotEqual(System.Drawing.Color.Black.ToArgb(), window.Get(f => snapshot.GetPixel(snapshot.Width / 2, snapshot.Height / 2).ToArgb()));
				string page = File.ReadAllText(printed);
				Assert.StartsWith("%!PS", page);
				int[] box = page.Split('\n').First(l => l.StartsWith("%%BoundingBox:")).Substring(14).Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).Select(int.Parse).ToArray();
				Assert.True(box[0] > 0 && box[3] < 842 && box[2] - box[0] > 200, string.Join(" ", box));
			}
			finally
			{
				window.Answer = DialogResult.Cancel;
				window.DisconnectLobby();
			}
		}

		[Fact]
		public void DeleteTemporaryFiles_EmptiesTheEngineTempFolderOnlyWhenConfirmed()
		{
			string folder = (string)typeof(CPPWrapper.I3Wrapper).Assembly.GetType("CPPWrapper.ClientEngine")
				.GetField("TempFolder", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
			Directory.CreateDirectory(folder);
			string file = Path.Combine(folder, "backup.tmp");
			File.WriteAllText(file, "x");

			window.Call("menuItemDeleteTempFiles_Click", window.Form, EventArgs.Empty);
			System.Threading.Thread.Sleep(500);
			Assert.True(File.Exists(file));

			window.Answer = DialogResult.OK;
			try
			{
				window.Call("menuItemDeleteTempFiles_Click", window.Form, EventArgs.Empty);
			}
			finally
			{
				window.Answer = DialogResult.Cancel;
			}
			Assert.True(window.Until(f => !File.Exists(file)));
		}

		[Fact]
		public void TwoWayAudioButton_StartsItsProgramForTheActiveRecorder()
		{
			// The program in the working folder, as on Windows: it notes how it was started.
			string program = Path.Combine(Environment.CurrentDirectory, "2waRemote.exe");
			string log = Path.Combine(Environment.CurrentDirectory, "2waRemote.log");
			File.WriteAllText(program, "#!/bin/sh\necho \"$@\" > '" + log + "'\n");
			System.Diagnostics.Process.Start("chmod", "+x '" + program + "'").WaitForExit();
			File.Delete(log);
			try
			{
				Assert.True(window.ConnectLobby());
				window.Call("button2wayAudio_Click", window.Form, EventArgs.Empty);
				Assert.True(window.Until(f => File.Exists(log) && File.ReadAllText(log).Length > 0));
				Assert.Equal("127.0.0.3 11109 2WAY_AUDIO_PARAMS", File.ReadAllText(log).Trim());
			}
			finally
			{
				window.DisconnectLobby();
				File.Delete(program);
				File.Delete(log);
			}
		}

		[Fact]
		public void PACButton_StartsThePACProgramWithTheModeOfTheRecordersPACFolder()
		{
			string folder = Path.Combine(Path.GetTempPath(), "pac-" + Guid.NewGuid().ToString("N"));
			// The Lobby recorder's PAC ID is its id; its folder has card access data only.
			Directory.CreateDirectory(Path.Combine(folder, "ABC1234", "CA"));
			File.WriteAllText(Path.Combine(folder, "ABC1234", "ReportingDb.mdb"), "");
			string stub = Path.Combine(LaunchersTests.RepoRoot(), "stubs", "PAC", "PAC");
			foreach (string name in new[] { "PAC", "PAC.exe" })
				File.Copy(stub, Path.Combine(folder, name));
			string log = Path.Combine(folder, "PAC.log");
			RegistryKey key = Registry.LocalMachine.CreateSubKey("SOFTWARE\\PAC");
			key.SetValue("REMOTEDATADIR", folder);
			try
			{
				Assert.True(window.ConnectLobby());
				Assert.True(window.Until(f => window.Field<Control>("buttonPACDM").Visible));
				window.Call("buttonPACDM_Click", window.Form, EventArgs.Empty);
				Assert.True(window.Until(f => File.Exists(log)));
				Assert.Equal(new[] { "PAC CA" }, File.ReadAllLines(log));
			}
			finally
			{
				window.DisconnectLobby();
				key.DeleteValue("REMOTEDATADIR", false);
				key.Close();
				Directory.Delete(folder, true);
			}
		}
	}
}
