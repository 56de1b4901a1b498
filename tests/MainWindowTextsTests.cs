using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CSEnvironment;
using GraphicControls.Controls.PELBETRO_Specific.Connection_Management;
using GraphicControls.Controls.PELBETRO_Specific.OutlookTitlebar;
using GraphicControls.Controls.PELBETRO_Specific.Video_Display;
using Xunit;

namespace Tests
{
	/// <summary>
	/// The window's texts from the string resources: a message box's, and the live view's menu,
	/// whose size comes from its items' texts and which is clicked with the X server's pointer.
	/// </summary>
	[Collection("Port6111")]
	public class MainWindowTextsTests
	{
		readonly MainWindow w = MainWindow.Shared;
		readonly ConnectionManagement tree;
		readonly Display live;

		public MainWindowTextsTests()
		{
			tree = w.Field<OutlookTitlebarPanel>("outlookTitlebarWorkMode").ConnectionManagement;
			live = w.Field<Display>("displayLive");
		}

		[Fact]
		public void AWrongPasswordShowsItsMessageWithText()
		{
			w.Do(f => MainWindowConnectTests.Invoke(tree, "AddOrUpdateSite", "ABC1234", "Lobby", "127.0.0.3", 17221, "admin", "wrong"));
			w.Do(f => tree.ConnectToServer("127.0.0.3", false, false, true));
			Assert.True(w.Until(f => w.Field<GraphicControls.Controls.Misc.MsgBox>("LoginMessageBox") != null && w.Field<GraphicControls.Controls.Misc.MsgBox>("LoginMessageBox").Visible));
			GraphicControls.Controls.Misc.MsgBox box = w.Field<GraphicControls.Controls.Misc.MsgBox>("LoginMessageBox");
			Label message = (Label)typeof(GraphicControls.Controls.Misc.MsgBox).GetField("labelMessage", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(box);
			Assert.Equal("Wrong user name or password.", w.Get(f => message.Text));
			Assert.Contains("127.0.0.3", w.Get(f => box.Text));
			w.Do(f => box.Close());
			w.DisconnectLobby();
		}

		[Fact]
		public void TheSiteDialogsRefusalOfAnEmptyPasswordShowsItsMessageWithText()
		{
			w.Keep = f => f is NewSiteForm || f.GetType().Name == "MessageBoxForm";
			try
			{
				w.Form.BeginInvoke(new MethodInvoker(() => MainWindowConnectTests.Invoke(tree, "buttonAddSite_Click", tree, EventArgs.Empty)));
				NewSiteForm site = null;
				Assert.True(w.Until(f => (site = Application.OpenForms.OfType<NewSiteForm>().FirstOrDefault(d => d.Visible)) != null));
				w.Form.BeginInvoke(new MethodInvoker(() => MainWindowConnectTests.Invoke(site, "buttonAdd_Click", site, EventArgs.Empty)));
				Form box = null;
				Assert.True(w.Until(f => (box = Application.OpenForms.Cast<Form>().FirstOrDefault(d => d.GetType().Name == "MessageBoxForm" && d.Visible)) != null));
				Assert.Equal("Enter the site's address, user name and password.", w.Get(f => box.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(box)));
				w.Do(f => box.Close());
				w.Do(f => site.CloseNewSiteForm());
				Assert.True(w.Until(f => !site.Modal));
			}
			finally
			{
				w.Keep = f => false;
			}
		}

		[Fact]
		public void TheConfigurationCheckAtTheFirstStartNamesWhatItChecks()
		{
			// The shared window's start is a first start: the check was shown, and closed.
			string check = w.Dialogs.FirstOrDefault(d => d.StartsWith("Checking Configuration"));
			Assert.NotNull(check);
			Assert.Contains("CPU Speed : 1.7Ghz", check);
		}

		[Fact]
		public void TheAboutBoxReadsItsTexts()
		{
			// The window hands the About box its language, as its other forms.
			object about = w.Field<object>("aboutForm");
			var company = (Control)about.GetType().GetField("labelCompanyInfo", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(about);
			Assert.StartsWith("Copyright", w.Get(f => company.Text));
		}

		/// <summary>
		/// Camera 2 of the Lobby shown in the live display's second view; returns the view's
		/// middle on the screen.
		/// </summary>
		Point ShowCamera2()
		{
			Assert.True(w.ConnectLobby() && w.Until(f => tree.GetChannelTreeNode("127.0.0.3", 2) != null));
			Point middle = Point.Empty;
			w.Do(f =>
			{
				TreeNode node = tree.GetChannelTreeNode("127.0.0.3", 2);
				((GraphicControls.Controls.Misc.TreeView)node.TreeView).SelectedNodes.Clear();
				((GraphicControls.Controls.Misc.TreeView)node.TreeView).SelectedNodes.Add(node);
				Rectangle r = live.Screens[1].BackgroundRect;
				middle = live.PointToScreen(new Point(r.X + r.Width / 2, r.Y + r.Height / 2));
				w.Call("DragDropTreeControl", live, new DragEventArgs(new DataObject(node), 0, middle.X, middle.Y, DragDropEffects.All, DragDropEffects.Copy));
			});
			Assert.True(w.Until(f => live.GetViewNumber("127.0.0.3", 2) >= 0 && live.Views[live.GetViewNumber("127.0.0.3", 2)].ChannelAttr.LastFrameTimeInUtcSeconds > 0));
			return middle;
		}

		/// <summary>
		/// Right-clicks the view and clicks the menu's row (0 the first) as the user does; says what
		/// the click met.
		/// </summary>
		string PickFromMenu(Point _view, int _row)
		{
			Form popup = (Form)typeof(Display).GetField("channelPopup", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(live);
			FieldInfo selected = popup.GetType().GetField("SelectedAction");
			object picked = null;
			EventHandler onPicked = (o, e) => picked = selected.GetValue(popup);
			EventInfo pickedEvent = popup.GetType().GetEvent("Picked");
			pickedEvent.AddEventHandler(popup, onPicked);
			string met = "";
			try
			{
				// Under load the X server now and then gives the click to the main window instead (the
				// menu hides unpicked) or the menu takes it with no row (it saw the pointer leave): the
				// menu is opened and clicked again then, up to three times.
				for (int attempt = 0; attempt < 3 && (picked == null || Convert.ToInt32(picked) == 0); ++attempt)
				{
					picked = null;
					MainWindow.Mouse("mousemove {0} {1} click 3", _view.X, _view.Y);
					Assert.True(w.Until(f => popup.Visible));
					Rectangle menu = w.Get(f => popup.Bounds);
					// Two rows, each as high as its text and as wide as one and a half times the widest.
					Assert.True(menu.Width > 60 && menu.Height > 20, "menu " + menu);
					// Shown, the menu raises itself over the main window a moment later: the click
					// waits until the pointer over the row lights it (the menu then has the pointer).
					for (int i = 0; i < 20 && w.Get(f => Convert.ToInt32(selected.GetValue(popup))) == 0; ++i)
						MainWindow.Mouse("mousemove {0} {1}", menu.X + menu.Width / 2 + i % 2, menu.Y + menu.Height * (2 * _row + 1) / 4);
					met += "row's action " + w.Get(f => selected.GetValue(popup)) + " in menu " + menu;
					MainWindow.Mouse("click 1");
					w.Until(f => picked != null || !popup.Visible, 3);
					met += ", picked " + (picked ?? "nothing") + "; ";
				}
			}
			finally
			{
				pickedEvent.RemoveEventHandler(popup, onPicked);
			}
			return met;
		}

		[Fact]
		public void TheLiveViewsMenu_ItsDisableItemBlanksTheView()
		{
			PickFromMenu(ShowCamera2(), 1);
			Assert.True(w.Until(f => live.GetViewNumber("127.0.0.3", 2) < 0));
			w.DisconnectLobby();
		}

		[Fact]
		public void TheLiveViewsMenu_ItsInstantPlaybackPlaysTheViewsLastSecondsInIt_ThenLiveModeGoesBack()
		{
			Point middle = ShowCamera2();
			int view = w.Get(f => live.GetViewNumber("127.0.0.3", 2));
			Func<double> last = () => w.Get(f => live.Views[view].ChannelAttr.LastFrameTimeInUtcSeconds);
			Func<double> now = () => (DateTime.UtcNow - ENV_CONSTS.UTC_START_DATE).TotalSeconds;
			// Picked some seconds into a minute, the view plays from the start of that minute (its
			// last recorded one), behind the live picture, and draws what it plays.
			while (DateTime.UtcNow.Second < 5 || DateTime.UtcNow.Second > 50)
				System.Threading.Thread.Sleep(500);
			double asked = now();
			string clicked = PickFromMenu(middle, 0);
			Assert.True(w.Until(f => live.Views[view].WorkMode == WORK_MODE.PLAYBACK && last() >= Math.Floor(asked / 60) * 60 && last() < asked - 2), "played from " + (asked - last()) + " s before, mode " + w.Get(f => live.Views[view].WorkMode) + " after " + (now() - asked) + " s; " + clicked);
			w.Do(f => live.Invalidate());
			System.Threading.Thread.Sleep(1000);
			Color shown = w.Get(f =>
			{
				using (Bitmap b = new Bitmap(1, 1))
				{
					using (Graphics g = Graphics.FromImage(b))
						g.CopyFromScreen(middle, Point.Empty, b.Size);
					return b.GetPixel(0, 0);
				}
			});
			Assert.True(shown.R + shown.G + shown.B > 90, "the view shows " + shown);
			// Its menu opens again, and its first item now takes it back to live.
			PickFromMenu(middle, 0);
			Assert.True(w.Until(f => live.Views[view].WorkMode == WORK_MODE.LIVE && last() >= now() - 2));
			w.DisconnectLobby();
		}
	}
}
