using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CPPWrapper;
using CSEnvironment;
using GraphicControls.Controls.PELBETRO_Specific.Main_Form;
using Xunit;
using TabControl = GraphicControls.Controls.TabControls.TabControl;

namespace Tests
{
	/// <summary>
	/// The main window (005): its start as Program.Main makes it, and the reply dispatcher that
	/// turns the engine's replies into the main form's actions.
	/// </summary>
	[Collection("Port6111")]
	public class MainWindowTests
	{
		static readonly Assembly clientInterface = typeof(ClientInterface.MainForm).Assembly;

		[Fact]
		public void StartsAsProgramMainDoesWithItsMenusWorkModeTabsAndSetupPages()
		{
			MainWindow w = MainWindow.Shared;
			TabControl workModes = w.Field<TabControl>("tabControlWorkMode");
			TabControl setup = w.Field<TabControl>("tabControlSetup");
			TabPage setupMode = w.Field<TabPage>("tabPageSetup"), hardware = w.Field<TabPage>("tabPageSetupHW"), live = w.Field<TabPage>("tabPageLive");

			// the engine's start reached the window: its configuration check was shown
			Assert.True(w.Until(f => w.Dialogs.Any(d => d.Contains("Prerequisite"))), string.Join(" | ", w.Dialogs));
			Assert.Equal(new[] { "&File", "View", "Tools", "Help" }, w.Get(f => f.Menu.MenuItems.Cast<MenuItem>().Take(4).Select(m => m.Text).ToArray()));
			Assert.Equal(new[] { "Live", "Search", "Setup" }, w.Get(f => workModes.TabPages.Cast<TabPage>().Take(3).Select(p => p.Text).ToArray()));

			// the setup tab holds all 21 setup pages, and each shows its page control when selected
			TabPage[] pages = w.Get(f => setup.TabPages.Cast<TabPage>().ToArray());
			Assert.Equal(21, pages.Length);
			try
			{
				w.Do(f => workModes.SelectedTab = setupMode);
				foreach (TabPage page in pages)
				{
					w.Do(f => setup.SelectedTab = page);
					Assert.True(w.Get(f => page.Controls.OfType<UserControl>().Any(c => c.Visible && c.Width > 0)), page.Name);
					// and lies inside the setup tab on screen (not in a window left outside it)
					Assert.True(w.Get(f => page.Controls.OfType<UserControl>().All(c => setup.RectangleToScreen(setup.ClientRectangle).Contains(c.PointToScreen(Point.Empty)))), page.Name);
				}
			}
			finally
			{
				w.Do(f => { setup.SelectedTab = hardware; workModes.SelectedTab = live; });
			}
		}

		static ThreadMainFormEventArgs ActionOf(CS_MSG _message, object _param, CS_RETURN_VALUE _extra)
		{
			MethodInfo actionOf = clientInterface.GetType("ClientInterface.Interop").GetMethod("ActionOf", BindingFlags.NonPublic | BindingFlags.Static);
			return (ThreadMainFormEventArgs)actionOf.Invoke(null, new object[] { _message, _param, _extra });
		}

		[Fact]
		public void RepliesBecomeTheActionsSetMainFormHandles()
		{
			CSLoginMessageStruct login = new CSLoginMessageStruct();
			login.Init();
			StringUtils.CopyStringToSbyteArray("10.0.0.5", login.server);

			// connection: a login connects the recorder, a refused one shows why, a logout drops it
			ThreadMainFormEventArgs connected = ActionOf(CS_MSG.CS_RESPONSE_LOGIN, login, CS_RETURN_VALUE.SUCCESS);
			Assert.Equal(MAIN_FORM_ACTION.CONNECTED, connected.Action);
			Assert.Equal("10.0.0.5", connected.Name);
			ThreadMainFormEventArgs refused = ActionOf(CS_MSG.CS_RESPONSE_LOGIN, login, CS_RETURN_VALUE.FAILURE);
			Assert.Equal(MAIN_FORM_ACTION.SHOW_LOGIN_MSG, refused.Action);
			Assert.Same(login, refused.Value);
			Assert.Equal(MAIN_FORM_ACTION.DISCONNECTED, ActionOf(CS_MSG.CS_RESPONSE_LOGOUT, login, CS_RETURN_VALUE.SUCCESS).Action);

			// the engine's start, work mode and search state
			Assert.Equal(MAIN_FORM_ACTION.CONSOLE_INITIALIZED, ActionOf(CS_MSG.CS_INIT_COMPLETE, null, CS_RETURN_VALUE.SUCCESS).Action);
			CSWorkMode search = new CSWorkMode();
			search.wmode = (int)WORK_MODE.SEARCH;
			ThreadMainFormEventArgs mode = ActionOf(CS_MSG.CS_RESPONSE_WMODE_SELECT, search, CS_RETURN_VALUE.SUCCESS);
			Assert.Equal(MAIN_FORM_ACTION.CHANGE_WORK_MODE_FROM_C, mode.Action);
			Assert.Equal(WORK_MODE.SEARCH, mode.WorkMode);
			Assert.Equal(SEARCH_STATE.STOP, ActionOf(CS_MSG.CS_SEARCH_RESPONSE_STOP, null, CS_RETURN_VALUE.SUCCESS).SearchState);

			// a launcher's search request reaches the handled history action with its history
			CSKSearch_History history = new CSKSearch_History();
			history.Init();
			ThreadMainFormEventArgs push = ActionOf(CS_MSG.CS_KSEARCH_SEARCH_HISTORY, history, CS_RETURN_VALUE.SUCCESS);
			Assert.Equal(MAIN_FORM_ACTION.PUSH_HISTORY_KSEARCH, push.Action);
			Assert.Same(history, push.Value);

			// a setup page's settings are no main-form action: they go to the page
			Assert.Null(ActionOf(CS_MSG.CS_SETUP_RESPONSE_GET_HARDWARE, new CSHardwareSetup(), CS_RETURN_VALUE.SUCCESS));
		}
	}
}
