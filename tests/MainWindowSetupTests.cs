using System;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using CPPWrapper;
using CSEnvironment;
using Xunit;

namespace Tests
{
	/// <summary>
	/// The setup pages as the main window runs them, connected to the Lobby recorder: a page's
	/// Reload shows what the recorder holds, its Save stores what the user changed. Each test
	/// leaves the recorder's settings as it found them and the window disconnected.
	/// </summary>
	[Collection("Port6111")]
	public class MainWindowSetupTests : IDisposable
	{
		readonly MainWindow window = MainWindow.Shared;

		public MainWindowSetupTests()
		{
			I3Wrapper.ParameterFromCSharp(CS_MSG.CSM_NET_CONNECT_REQUEST, Login(), 0);
			Assert.True(window.Until(f => window.Field<string>("activeServer") == "127.0.0.1"));
		}

		public void Dispose()
		{
			I3Wrapper.ParameterFromCSharp(CS_MSG.CSM_NET_DISCONNECT_REQUEST, Login(), 0);
			window.Until(f => window.Field<string>("activeServer") != "127.0.0.1");
		}

		static CSLoginStruct Login()
		{
			CSLoginStruct login = new CSLoginStruct();
			login.Init();
			StringUtils.CopyStringToSbyteArray("127.0.0.1", login.server);
			StringUtils.CopyStringToSbyteArray("admin", login.username);
			StringUtils.CopyStringToSbyteArray("1234", login.password);
			return login;
		}

		/// <summary>
		/// Waits until the engine has handled every request sent before (it handles them in order
		/// and answers each before the next): a reply code sent as a request is one it ignores.
		/// </summary>
		static void Settle()
		{
			I3Wrapper.ParameterFromCSharp(CS_MSG.CS_SETUP_RESPONSE_GET_HARDWARE, null, 0, true);
		}

		/// <summary>Clicks a page's Reload: the recorder's settings reach the page.</summary>
		object Reload(string _page, string _handler, object _sender = null)
		{
			Settle();
			object page = window.Field<object>(_page);
			PropertyInfo last = page.GetType().GetProperty("LastLoadedOrSavedSettings");
			window.Do(f => last.SetValue(page, null));
			window.Call(_handler, _sender ?? window.Form, EventArgs.Empty);
			Settle();
			object loaded = window.Get(f => last.GetValue(page));
			Assert.True(loaded != null, _page + " was not loaded");
			return loaded;
		}

		[Fact]
		public void HardwarePage_ChangedSavedAndReloaded_ShowsTheChange()
		{
			GraphicControls.Controls.PELBETRO_Specific.Hardware_Setup.HardwareSetup page = window.Field<GraphicControls.Controls.PELBETRO_Specific.Hardware_Setup.HardwareSetup>("hardwareSetup");
			DataGridView grid = window.Get(f => (DataGridView)page.Controls.Find("dataGridViewChannels", true)[0]);
			Reload("hardwareSetup", "buttonHardwareSetupReload_Click");
			string before = window.Get(f => page.GetChannel(3).Name);
			try
			{
				window.Do(f => grid.Rows[3].Cells[1].Value = "Back door");
				window.Call("buttonHardwareSetupSave_Click", window.Form, EventArgs.Empty);
				window.Do(f => grid.Rows[3].Cells[1].Value = "Something else");
				Reload("hardwareSetup", "buttonHardwareSetupReload_Click");
				Assert.Equal("Back door", window.Get(f => page.GetChannel(3).Name));
				Assert.Equal("Camera 5", window.Get(f => page.GetChannel(4).Name));
			}
			finally
			{
				window.Do(f => grid.Rows[3].Cells[1].Value = before);
				window.Call("buttonHardwareSetupSave_Click", window.Form, EventArgs.Empty);
				Reload("hardwareSetup", "buttonHardwareSetupReload_Click");
			}
		}
	}
}
