using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using CPPWrapper;
using CSEnvironment;
using GraphicControls.Controls.PELBETRO_Specific.Main_Form;
using Xunit;

namespace Tests
{
	/// <summary>
	/// The main window (005): its start as Program.Main makes it, and the reply dispatcher that
	/// turns the engine's replies into the main form's actions.
	/// </summary>
	public class MainWindowTests
	{
		static readonly Assembly clientInterface = typeof(ClientInterface.MainForm).Assembly;

		static string[] PageTitles(Form _form, string _tabControl)
		{
			TabControl tabControl = (TabControl)_form.Controls.Find(_tabControl, true).Single();
			return tabControl.TabPages.Cast<TabPage>().Select(p => p.Text.Trim()).ToArray();
		}

		[Fact]
		public void StartsAsProgramMainDoesWithItsMenusWorkModeTabsAndSetupPages()
		{
			string[] menus = null, workModes = null, setupPages = null;
			Exception error = null;
			Thread ui = new Thread(() =>
			{
				EventHandler idle = null;
				idle = (sender, e) =>
				{
					Application.Idle -= idle;
					try
					{
						Form form = Application.OpenForms.Cast<Form>().Single(f => f is ClientInterface.MainForm);
						menus = form.Menu.MenuItems.Cast<MenuItem>().Select(m => m.Text).ToArray();
						workModes = PageTitles(form, "tabControlWorkMode");
						setupPages = PageTitles(form, "tabControlSetup");
					}
					catch (Exception ex)
					{
						error = ex;
					}
					Application.ExitThread();
				};
				Application.Idle += idle;
				try
				{
					clientInterface.EntryPoint.Invoke(null, null);
				}
				catch (Exception ex)
				{
					error = error ?? ex;
				}
			});
			ui.SetApartmentState(ApartmentState.STA);
			ui.Start();
			Assert.True(ui.Join(TimeSpan.FromMinutes(2)));

			Assert.Null(error);
			Assert.Equal(new[] { "&File", "View", "Tools", "Help" }, menus.Take(4));
			Assert.Equal(new[] { "Live", "Search", "Setup" }, workModes.Take(3));
			Assert.Contains("E-Map", setupPages);
			Assert.Contains("IP Camera", setupPages);
			Assert.Contains("Server Info", setupPages);
			Assert.Contains("Virtual Ruler", setupPages);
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

			// work mode and search state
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
