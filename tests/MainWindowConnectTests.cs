using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using CPPWrapper;
using ComboBox = GraphicControls.Controls.ComboBoxes.ComboBoxFlat.ComboBox;
using GraphicControls.Controls.PELBETRO_Specific.Connection_Management;
using GraphicControls.Controls.PELBETRO_Specific.OutlookTitlebar;
using GraphicControls.Controls.PELBETRO_Specific.Video_Display;
using Xunit;

namespace Tests
{
	/// <summary>
	/// The main window's connection jobs against the recorder stand-in, driven as a user drives
	/// them: sites added and connected from the connection tree, channels dragged from the tree
	/// onto the live display, the active server picked in its list. Each test leaves the window
	/// disconnected and its sites removed.
	/// </summary>
	[Collection("Port6111")]
	public class MainWindowConnectTests
	{
		readonly MainWindow w = MainWindow.Shared;
		readonly ConnectionManagement tree;
		readonly ComboBox servers;

		public MainWindowConnectTests()
		{
			tree = w.Field<OutlookTitlebarPanel>("outlookTitlebarWorkMode").ConnectionManagement;
			servers = w.Field<ComboBox>("comboBoxActiveServer");
		}

		internal static object Invoke(object _target, string _name, params object[] _args)
		{
			return _target.GetType().GetMethods(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)
				.First(m => m.Name == _name && m.GetParameters().Length == _args.Length).Invoke(_target, _args);
		}

		/// <summary>Adds (or updates) a site as the site dialog's Add/Update does.</summary>
		void AddSite(string _name, string _address, string _password)
		{
			w.Do(f => Invoke(tree, "AddOrUpdateSite", _name.ToUpper(), _name, _address, 17221, "admin", _password));
		}

		/// <summary>Connects a site of the tree (its Connect button / a double click).</summary>
		void Connect(string _address)
		{
			w.Do(f => tree.ConnectToServer(_address, false, false, true));
		}

		bool Listed(string _address)
		{
			return w.Get(f => servers.Items.IndexOf(_address) >= 0);
		}

		void DisconnectAndRemove()
		{
			w.Do(f => tree.DisconnectAllServer());
			Assert.True(w.Until(f => tree.ConnectedServerCount == 0 && servers.Items.Count == 0));
			foreach (string address in new[] { "127.0.0.3", "127.0.0.2" })
				w.Do(f => Invoke(tree, "RemoveSite", Invoke(tree, "FindServer", address)));
			w.ShowSetupPages();
		}

		/// <summary>A private field of the tree or of a dialog.</summary>
		static T Private<T>(object _control, string _name)
		{
			return (T)_control.GetType().GetField(_name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(_control);
		}

		GraphicControls.Controls.Misc.TreeView View
		{
			get { return Private<GraphicControls.Controls.Misc.TreeView>(tree, "treeViewServers"); }
		}

		void Select(string _address)
		{
			w.Do(f => View.SelectedNode = (TreeNode)Invoke(tree, "FindServer", _address));
		}

		[Fact]
		public void TheRightPasswordConnectsTwoRecordersAndTheActiveOneCanBeSwitched()
		{
			AddSite("Lobby", "127.0.0.3", "wrong");
			Connect("127.0.0.3");
			Assert.True(w.Until(f => w.Field<GraphicControls.Controls.Misc.ConnectingProgressForm>("connectingProgressForm").ConnectionResult == (int)CSLoginMessageStruct.LOGIN_RESULT.WRONG_PASSWORD));
			Assert.True(w.Get(f => w.Field<GraphicControls.Controls.Misc.MsgBox>("LoginMessageBox").Visible));
			Assert.False(Listed("127.0.0.3"));
			w.Do(f => w.Field<GraphicControls.Controls.Misc.MsgBox>("LoginMessageBox").Close());

			AddSite("Lobby", "127.0.0.3", "1234");
			Connect("127.0.0.3");
			Assert.True(w.Until(f => Listed("127.0.0.3") && tree.GetChannelTreeNodes("127.0.0.3").Count > 0));
			AddSite("Parking", "127.0.0.2", "1234");
			Connect("127.0.0.2");
			Assert.True(w.Until(f => Listed("127.0.0.2") && tree.GetChannelTreeNodes("127.0.0.2").Count == 8));
			Assert.True(w.Until(f => w.Field<string>("activeServer") == "127.0.0.2"));

			w.Do(f => servers.SelectItemByTag("127.0.0.3"));
			Assert.True(w.Until(f => w.Field<string>("activeServer") == "127.0.0.3"));

			// A click on the Parking's + marks it, and makes it active too (it only opened it).
			System.Drawing.Point p = w.Get(f => { TreeNode node = (TreeNode)Invoke(tree, "FindServer", "127.0.0.2"); node.EnsureVisible(); int y = node.Bounds.Y + node.Bounds.Height / 2;
				return View.PointToScreen(new System.Drawing.Point(Enumerable.Range(0, node.Bounds.X).First(x => View.HitTest(x, y).Location == TreeViewHitTestLocations.PlusMinus), y)); });
			MainWindow.Mouse("mousemove {0} {1} click 1", p.X, p.Y);
			Assert.True(w.Until(f => w.Field<string>("activeServer") == "127.0.0.2"));

			// In Search a click on the Lobby's name is refused (the message), and the tree is left
			// on the Parking: back in Live one click on the Lobby's name makes it active (the tree
			// stayed on the Lobby, and the click changed nothing).
			EnterMode("Search", CSEnvironment.WORK_MODE.SEARCH);
			ClickName("127.0.0.3");
			Assert.True(w.Until(f => !w.Field<GraphicControls.Controls.PELBETRO_Specific.Dump_Form.SimpleMsgBox>("msgBox").IsClose), "no refusal");
			w.Do(f => w.Field<GraphicControls.Controls.PELBETRO_Specific.Dump_Form.SimpleMsgBox>("msgBox").Close());
			EnterMode("Live", CSEnvironment.WORK_MODE.LIVE);
			Assert.Equal("127.0.0.2", w.Field<string>("activeServer"));
			ClickName("127.0.0.3");
			Assert.True(w.Until(f => w.Field<string>("activeServer") == "127.0.0.3"), "active after the Lobby's click: " + w.Field<string>("activeServer"));
			DisconnectAndRemove();
		}

		/// <summary>A site's name clicked with the mouse.</summary>
		void ClickName(string _address)
		{
			System.Drawing.Point p = w.Get(f => { TreeNode node = (TreeNode)Invoke(tree, "FindServer", _address); node.EnsureVisible();
				return View.PointToScreen(new System.Drawing.Point(node.Bounds.X + node.Bounds.Width / 2, node.Bounds.Y + node.Bounds.Height / 2)); });
			MainWindow.Mouse("mousemove {0} {1} click 1", p.X, p.Y);
		}

		[Fact]
		public void TheActiveRecorderStaysActiveThroughSearchSetupAndLive()
		{
			// Both recorders connected, the Parking (connected last) active; the mode buttons of
			// the tool bar clicked in turn, each mode entered before the next click: leaving
			// Search made the Lobby active.
			ConnectLobbyAndParking();
			foreach (string mode in new[] { "Search", "Setup", "Search", "Live", "Search", "Setup", "Live" })
			{
				EnterMode(mode, mode == "Search" ? CSEnvironment.WORK_MODE.SEARCH : mode == "Setup" ? CSEnvironment.WORK_MODE.SETUP : CSEnvironment.WORK_MODE.LIVE);
				Assert.Equal("127.0.0.2", w.Field<string>("activeServer"));
			}
			DisconnectAndRemove();
		}

		/// <summary>The Lobby and the Parking added and connected, the Parking (connected last) active.</summary>
		void ConnectLobbyAndParking()
		{
			AddSite("Lobby", "127.0.0.3", "1234");
			AddSite("Parking", "127.0.0.2", "1234");
			Connect("127.0.0.3");
			Assert.True(w.Until(f => tree.GetChannelTreeNodes("127.0.0.3").Count > 0));
			Connect("127.0.0.2");
			Assert.True(w.Until(f => w.Field<string>("activeServer") == "127.0.0.2" && !w.Field<GraphicControls.Controls.Misc.ConnectingProgressForm>("connectingProgressForm").IsShow, 30));
		}

		/// <summary>A mode button of the tool bar clicked with the mouse, and the mode entered.</summary>
		void EnterMode(string _mode, CSEnvironment.WORK_MODE _wanted)
		{
			Control button = w.Field<Control>("button" + _mode + "Mode");
			Assert.True(w.Until(f => button.Enabled, 30), _mode + " button off");
			System.Drawing.Point p = w.Get(f => button.PointToScreen(new System.Drawing.Point(button.Width / 2, button.Height / 2)));
			MainWindow.Mouse("mousemove {0} {1} click 1", p.X, p.Y);
			Assert.True(w.Until(f => f.WorkMode == _wanted), _mode + " not entered");
			MainWindow.Settle();
		}

		[Fact]
		public void SearchAfterAnotherRecorderWasPickedInLiveShowsNoneOfTheOthersCameras()
		{
			// The Lobby's camera 2 dropped on the first search tile; back in Live the Parking
			// picked, then Search: its display has no camera, and the time line no row in use
			// (the Lobby's row stayed, and asked the Parking for its camera 1 under "C1").
			ConnectLobbyAndParking();
			w.Do(f => servers.SelectItemByTag("127.0.0.3"));
			Assert.True(w.Until(f => w.Field<string>("activeServer") == "127.0.0.3"));
			EnterMode("Search", CSEnvironment.WORK_MODE.SEARCH);
			Display search = w.Field<Display>("displaySearch");
			GraphicControls.Controls.PELBETRO_Specific.Search.Time_Search.TimeSearch timeSearch = w.Field<GraphicControls.Controls.PELBETRO_Specific.Search.Time_Search.TimeSearch>("timeSearch");
			w.DropCamera(search, 1, 0);
			MainWindow.Settle();
			Assert.Equal(1ul, w.Get(f => timeSearch.SearchVisibleChannelsMask));

			EnterMode("Live", CSEnvironment.WORK_MODE.LIVE);
			w.Do(f => servers.SelectItemByTag("127.0.0.2"));
			Assert.True(w.Until(f => w.Field<string>("activeServer") == "127.0.0.2"));
			EnterMode("Search", CSEnvironment.WORK_MODE.SEARCH);
			Assert.Equal(0, w.Get(f => search.NumberEnabledViews));
			Assert.Equal(0ul, w.Get(f => timeSearch.SearchVisibleChannelsMask));

			// The Lobby's camera dropped now is refused as the live display refuses it (it was
			// placed, and showed the Parking's camera of the view's number).
			int dialogs = w.Dialogs.Length;
			w.DropCamera(search, 1, 0);
			Assert.Equal(-1, w.Get(f => search.GetViewNumber("127.0.0.3", 1)));
			Assert.Equal(0, w.Get(f => search.NumberEnabledViews));
			Assert.True(w.Until(f => w.Dialogs.Skip(dialogs).Any(d => d.StartsWith("Active Server:"))), string.Join(" | ", w.Dialogs.Skip(dialogs)));
			EnterMode("Live", CSEnvironment.WORK_MODE.LIVE);
			DisconnectAndRemove();
		}

		[Fact]
		public void ARecorderOfNineChannelsOrFewerLeavesTheSearchDisplayAtNineViewsAndTheNextRecorderConnects()
		{
			// The last recorder disconnected sets the search display by its channel count: the
			// Parking's 8 channels fit the 9-split, not full screen with no view to show.
			AddSite("Parking", "127.0.0.2", "1234");
			Connect("127.0.0.2");
			Assert.True(w.Until(f => tree.GetChannelTreeNodes("127.0.0.2").Count == 8 && w.Field<string>("activeServer") == "127.0.0.2"));
			DisconnectAndRemove();
			Display search = w.Field<Display>("displaySearch");
			Assert.Equal(DISPLAY_LAYOUT.CHANNELS_9, w.Get(f => search.DisplayLayout));
			Assert.False(w.Get(f => search.FullScreen));
			Assert.True(w.ConnectLobby());
			DisconnectAndRemove();
		}

		[Fact]
		public void AChannelDroppedOnAViewShowsLiveFramesUntilTheViewIsDisabled()
		{
			AddSite("Lobby", "127.0.0.3", "1234");
			Connect("127.0.0.3");
			Assert.True(w.Until(f => tree.GetChannelTreeNode("127.0.0.3", 2) != null));
			Display live = w.Field<Display>("displayLive");
			w.Do(f =>
			{
				ChannelTreeNode node = (ChannelTreeNode)tree.GetChannelTreeNode("127.0.0.3", 2);
				GraphicControls.Controls.Misc.TreeView view = (GraphicControls.Controls.Misc.TreeView)typeof(ConnectionManagement)
					.GetField("treeViewServers", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(tree);
				view.SelectedNodes.Clear();
				view.SelectedNodes.Add(node);
				System.Drawing.Rectangle r = live.Screens[1].BackgroundRect;
				System.Drawing.Point p = live.PointToScreen(new System.Drawing.Point(r.X + r.Width / 2, r.Y + r.Height / 2));
				Invoke(f, "DragDropTreeControl", live, new DragEventArgs(new DataObject(node), 0, p.X, p.Y, DragDropEffects.All, DragDropEffects.Copy));
			});
			int shown = w.Get(f => live.GetViewNumber("127.0.0.3", 2));
			Assert.Equal(1, w.Get(f => live.Views[shown].ScreenNumber));
			Func<double> last = () => w.Get(f => live.Views[shown].ChannelAttr.LastFrameTimeInUtcSeconds);
			Assert.True(w.Until(f => last() > 0));
			double first = last();
			Assert.True(w.Until(f => last() > first));

			w.Do(f => Invoke(f, "displayLive_OnChannelDisabledHandler", live, new ChannelDisabledEventArgs(shown, "127.0.0.3")));
			Thread.Sleep(500);
			double stopped = last();
			Thread.Sleep(1500);
			Assert.Equal(stopped, last());
			DisconnectAndRemove();
		}

		[Fact]
		public void ASiteAddedToTheTreeComesBackWhenTheEngineStartsAgainAndARemovedOneDoesNot()
		{
			AddSite("Gate", "127.0.0.3", "1234");
			// A new start of the program, once the engine has taken the site: the tree is empty
			// until the engine gives it its sites.
			I3Wrapper.ParameterFromCSharp(CS_MSG.CS_NONE, null, 0, true);
			I3Wrapper.Stop();
			w.Do(f => ((TreeNode)Invoke(tree, "FindServer", "127.0.0.3")).Remove());
			Assert.Null(w.Get(f => tree.GetServerNodeClone("127.0.0.3")));
			Assert.Same(w, MainWindow.Shared);
			Assert.True(w.Until(f => tree.GetServerNodeClone("127.0.0.3") != null));
			Assert.Equal("Gate", w.Get(f => tree.GetServerNodeClone("127.0.0.3").Text));

			DisconnectAndRemove();
			string saved = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ServerTree.xml");
			// Read while the engine may write it: shared, as the engine's own save opens it.
			Assert.True(w.Until(f => { using (StreamReader r = new StreamReader(new FileStream(saved, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))) return !r.ReadToEnd().Contains("127.0.0.3"); }));
		}

		[Fact]
		public void AGroupWithASiteAndAFavoriteCameraComesBackWhenTheEngineStartsAgainAndGoesWithItsContents()
		{
			GraphicControls.Controls.Misc.TreeView view = (GraphicControls.Controls.Misc.TreeView)typeof(ConnectionManagement)
				.GetField("treeViewServers", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(tree);
			// New Group on the tree's root, the Gate site added into it, camera 3 of the Lobby
			// dragged onto it.
			w.Do(f => { view.SelectedNode = view.Nodes[0]; Invoke(tree, "menuItemNewGroup_Click", tree, EventArgs.Empty); });
			Func<GroupTreeNode> group = () => w.Get(f => view.Nodes[0].Nodes.OfType<GroupTreeNode>().FirstOrDefault(g => g.Text == "New Group"));
			Assert.NotNull(group());
			w.Do(f => Invoke(tree, "AddOrUpdateSite", "/Servers/New Group", "GATE", "Gate", "127.0.0.3", 17221, "admin", "1234"));
			AddSite("Lobby", "127.0.0.3", "1234");
			Connect("127.0.0.3");
			Assert.True(w.Until(f => tree.GetChannelTreeNode("127.0.0.3", 2) != null));
			w.Do(f =>
			{
				System.Drawing.Rectangle r = group().Bounds;
				System.Drawing.Point p = view.PointToScreen(new System.Drawing.Point(r.X + r.Width / 2, r.Y + r.Height / 2));
				Invoke(tree, "treeViewServers_DragDrop", view, new DragEventArgs(new DataObject(tree.GetChannelTreeNode("127.0.0.3", 2)), 0, p.X, p.Y, DragDropEffects.All, DragDropEffects.Copy));
			});
			w.Do(f => tree.DisconnectAllServer());
			Assert.True(w.Until(f => tree.ConnectedServerCount == 0));

			// A new start, once the engine has taken the changes: the group, with the site and the
			// favorite in it, comes from the engine.
			I3Wrapper.ParameterFromCSharp(CS_MSG.CS_NONE, null, 0, true);
			I3Wrapper.Stop();
			w.Do(f => group().Remove());
			Assert.Same(w, MainWindow.Shared);
			Assert.True(w.Until(f => group() != null));
			Assert.Equal(new[] { "127.0.0.3" }, w.Get(f => group().Nodes.OfType<ServerTreeNode>().Select(n => n.ServerIp).ToArray()));
			Assert.Equal(new[] { "127.0.0.3:2" }, w.Get(f => group().Nodes.OfType<ChannelTreeNode>().Select(n => n.Server + ":" + n.Id).ToArray()));

			// Remove on the group takes the site and the favorite with it.
			w.Do(f => { view.SelectedNode = group(); Invoke(tree, "menuItemRemoveGroup_Click", tree, EventArgs.Empty); });
			Assert.Null(group());
			DisconnectAndRemove();
			string saved = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ServerTree.xml");
			Assert.True(w.Until(f => { using (StreamReader r = new StreamReader(new FileStream(saved, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))) { string x = r.ReadToEnd(); return !x.Contains("New Group") && !x.Contains("127.0.0.3") && !x.Contains("<channel"); } }));
		}

		[Fact]
		public void TheTreesRemoveButtonIsReachedByTheMouseAndItsMenusRemoveTakesASiteOutToo()
		{
			AddSite("Lobby", "127.0.0.3", "1234");
			AddSite("Parking", "127.0.0.2", "1234");
			Select("127.0.0.3");
			Button remove = Private<Button>(tree, "buttonRemoveSite");
			System.Drawing.Point p = w.Get(f => remove.PointToScreen(new System.Drawing.Point(remove.Width / 2, remove.Height / 2)));
			MainWindow.Mouse("mousemove {0} {1} click 1", p.X, p.Y);
			Assert.True(w.Until(f => tree.GetServerNodeClone("127.0.0.3") == null));

			// The menu acts on the site right-clicked, not on the one selected before; with no
			// site left, the site buttons are off.
			AddSite("Lobby", "127.0.0.3", "1234");
			Select("127.0.0.3");
			foreach (string address in new[] { "127.0.0.2", "127.0.0.3" })
			{
				p = w.Get(f => { TreeNode node = (TreeNode)Invoke(tree, "FindServer", address); return View.PointToScreen(new System.Drawing.Point(node.Bounds.X + 5, node.Bounds.Y + node.Bounds.Height / 2)); });
				MainWindow.Mouse("mousemove {0} {1} click 3", p.X, p.Y);
				MainWindow.Mouse("key Escape");
				w.Do(f => Invoke(tree, "menuItemRemoveGroup_Click", tree, EventArgs.Empty));
				Assert.Null(w.Get(f => tree.GetServerNodeClone(address)));
			}
			Assert.False(w.Get(f => remove.Enabled));
		}

		[Fact]
		public void TheSiteDialogShowsAddForANewSiteAndUpdateForAModifiedOneEachTime()
		{
			AddSite("Lobby", "127.0.0.3", "1234");
			Select("127.0.0.3");
			w.Keep = f => f is NewSiteForm;
			try
			{
				foreach (string button in new[] { "buttonAddSite", "buttonEditSite", "buttonAddSite" })
				{
					w.Form.BeginInvoke(new MethodInvoker(() => Invoke(tree, button + "_Click", tree, EventArgs.Empty)));
					NewSiteForm site = null;
					Assert.True(w.Until(f => (site = Application.OpenForms.OfType<NewSiteForm>().FirstOrDefault(d => d.Visible)) != null));
					bool adding = button == "buttonAddSite";
					Assert.Equal(new[] { adding, !adding }, w.Get(f => new[] { Private<Control>(site, "buttonAdd").Visible, Private<Control>(site, "buttonUpdate").Visible }));
					// A new site's password box is empty (not the last site's), a modified one's holds its own.
					Assert.Equal(adding ? "" : "1234", w.Get(f => Private<Control>(site, "textBoxPassword").Text));
					w.Do(f => site.CloseNewSiteForm());
					// Its modal loop has ended before the next button opens it again.
					Assert.True(w.Until(f => !site.Modal));
				}
			}
			finally
			{
				w.Keep = f => false;
			}
			DisconnectAndRemove();
		}

		[Fact]
		public void ASelectedSiteUpdatedStaysSelectedAndConnectConnectsIt()
		{
			AddSite("Lobby", "127.0.0.3", "1234");
			Select("127.0.0.3");
			AddSite("Hall", "127.0.0.3", "1234");
			w.Do(f => Invoke(tree, "buttonConnect_Click", tree, EventArgs.Empty));
			Assert.True(w.Until(f => Listed("127.0.0.3")));
			DisconnectAndRemove();
		}

		[Fact]
		public void DisconnectWithNoBackupRunningDisconnectsWithoutAQuestion()
		{
			Assert.True(w.ConnectLobby());
			int dialogs = w.Dialogs.Length;
			Select("127.0.0.3");
			w.Do(f => Invoke(tree, "buttonDisconnect_Click", tree, EventArgs.Empty));
			Assert.True(w.Until(f => tree.ConnectedServerCount == 0 && !Listed("127.0.0.3")), string.Join(" | ", w.Dialogs.Skip(dialogs)));
			Assert.Equal(dialogs, w.Dialogs.Length);
			DisconnectAndRemove();
		}

		[Fact]
		public void Disconnects_LeaveEachDisplayDrawnOnceAtEachLayoutOfTheWindow()
		{
			// Each display draws its overlay again when the window is laid out (its FPS label does
			// so every second): once, however often a disconnect has taken the window back to its
			// start view.
			for (int i = 0; i < 2; i++)
			{
				Assert.True(w.ConnectLobby());
				DisconnectAndRemove();
			}
			object layout = typeof(Control).GetField("LayoutEvent", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
			Assert.Equal(2, w.Get(f => ((System.ComponentModel.EventHandlerList)typeof(System.ComponentModel.Component).GetProperty("Events", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(f))[layout]
				.GetInvocationList().Count(d => d.Target is Display)));
			// The live display's motion-box timer ticks its handler once.
			Display live = w.Field<Display>("displayLive");
			System.Windows.Forms.Timer timer = w.Get(f => (System.Windows.Forms.Timer)typeof(Display).GetField("timerInvalidate", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(live));
			Assert.Single(((EventHandler)typeof(System.Windows.Forms.Timer).GetField("Tick", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(timer)).GetInvocationList());
		}

		[Fact]
		public void TheTreesRowsFollowEachOtherAfterACollapsedSiteTakesItsCameras()
		{
			AddSite("Parking", "127.0.0.2", "1234");
			Assert.True(w.ConnectLobby());
			I3Wrapper.ParameterFromCSharp(CS_MSG.CS_NONE, null, 0, true);
			// Servers, Lobby (collapsed), Parking: one row each.
			Assert.Equal(new[] { 0, 1, 2 }, w.Get(f => new[] { View.Nodes[0], View.Nodes[0].Nodes[0], View.Nodes[0].Nodes[1] }
				.Select(n => (n.Bounds.Y - View.Nodes[0].Bounds.Y) / View.ItemHeight).ToArray()));
			DisconnectAndRemove();
		}

		[Fact]
		public void AFavoriteCameraRemovedLeavesTheActiveServer()
		{
			AddSite("Lobby", "127.0.0.3", "1234");
			AddSite("Parking", "127.0.0.2", "1234");
			Connect("127.0.0.3");
			Assert.True(w.Until(f => tree.GetChannelTreeNode("127.0.0.3", 2) != null));
			Connect("127.0.0.2");
			Assert.True(w.Until(f => w.Field<string>("activeServer") == "127.0.0.2"));
			// A group at the root, camera 3 of the Lobby a favorite in it and selected: the Lobby
			// comes next in the tree.
			GroupTreeNode group = w.Get(f => (GroupTreeNode)Invoke(tree, "AddGroup", "/Servers", "Favorites"));
			w.Do(f => View.SelectedNode = (TreeNode)Invoke(tree, "AddFavoriteChannel", group, tree.GetChannelTreeNode("127.0.0.3", 2)));
			w.Do(f => Invoke(tree, "menuItemRemoveGroup_Click", tree, EventArgs.Empty));
			Assert.Equal(0, w.Get(f => group.Nodes.Count));
			I3Wrapper.ParameterFromCSharp(CS_MSG.CS_NONE, null, 0, true);
			Assert.Equal("127.0.0.2", w.Field<string>("activeServer"));
			w.Do(f => { View.SelectedNode = group; Invoke(tree, "menuItemRemoveGroup_Click", tree, EventArgs.Empty); });
			DisconnectAndRemove();
		}
	}
}
