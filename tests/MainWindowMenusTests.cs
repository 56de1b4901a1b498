/*
 * Drives the main window's Help, on-screen keyboard, volume, Tools menu and offline setup as a
 * user would: menu items are clicked with PerformClick, button handlers are called through
 * window.Call, and results are awaited with window.Until. Every test works on the one shared
 * MainWindow. The tests that change state restore it in finally: Keep, the config value, and the
 * views' draw mode. The keyboard test puts executable scripts in the working folder so the program
 * starts can be observed and then removes them.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CSEnvironment;
using GraphicControls.Controls.PELBETRO_Specific.OutlookTitlebar;
using GraphicControls.Controls.PELBETRO_Specific.Remote_Setup;
using GraphicControls.Controls.PELBETRO_Specific.Video_Display;
using Xunit;

namespace Tests
{
	/// <summary>
	/// The main window's Help, on-screen keyboard, volume and offline setup, started from their
	/// menu items and buttons as a user starts them.
	/// </summary>
	[Collection("Port6111")]
	public class MainWindowMenusTests
	{
		readonly MainWindow window = MainWindow.Shared;

		[Fact]
		public void HelpIndexAndPageHelp_AMissingHelpFileIsReported()
		{
			// This is a precondition. The help file must not exist, or the clicks below would open
			// help instead of reporting an error.
			Assert.False(File.Exists(window.Field<string>("strHelpFilePath")));
			// The dialog count is taken before the clicks, so only the dialogs they raise are
			// checked.
			int before = window.Dialogs.Length;
			window.Do(f => window.Field<MenuItem>("menuItemHelpIndex").PerformClick());
			window.Call("buttonHardwareSetupHelp_Click", window.Form, EventArgs.Empty);
			// Each of the two entry points is expected to raise at least one dialog. That is why
			// the wait is for two more than before.
			Assert.True(window.Until(f => window.Dialogs.Length >= before + 2));
			// Skip(before) limits the check to the new dialogs. Each must be a help error message.
			Assert.All(window.Dialogs.Skip(before), d => Assert.StartsWith("HTML Help:", d));
		}

		[Fact]
		public void ToolsMenu_TheHiddenDeleteTemporaryFilesIsNotDrawn()
		{
			MenuItem hidden = window.Field<MenuItem>("menuItemDeleteTempFiles");
			Assert.False(hidden.Visible);
			using (System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(200, 20))
			{
				// Mono asks a hidden item to draw too, in an empty box below the shown ones.
				window.Do(f =>
				{
					// OnDrawItem is non-public, so it is reached by reflection and run on the UI
					// thread. The box starts at y = 10 and has zero height, with item index 6.
					using (System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(bitmap))
						typeof(MenuItem).GetMethod("OnDrawItem", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(hidden,
							new object[] { new DrawItemEventArgs(g, System.Drawing.SystemFonts.MenuFont, new System.Drawing.Rectangle(0, 10, 200, 0), 6, DrawItemState.None) });
				});
				// Every one of the 200 × 20 pixels of the fresh bitmap must still be transparent.
				// For example, index 4199 maps to pixel (199, 20).
				Assert.Equal(0, Enumerable.Range(0, 200 * 20).Count(i => bitmap.GetPixel(i % 200, i / 200).A != 0));
			}
		}

		[Fact]
		public void KeyboardAndVolume_StartTheirPrograms_AMissingOneIsNoCrash()
		{
			// The programs in the working folder, as the shell finds them first: each notes its start.
			string log = Path.Combine(Environment.CurrentDirectory, "started.log");
			// Each script is named after the program it stands in for, so a start of that name
			// runs the script.
			string[] programs = { "osk.exe", "sndvol32.exe" };
			foreach (string name in programs)
			{
				// Each script appends its own name to the log. chmod +x makes it executable so the
				// shell can start it.
				File.WriteAllText(name, "#!/bin/sh\necho " + name + " >> '" + log + "'\n");
				System.Diagnostics.Process.Start("chmod", "+x " + name).WaitForExit();
			}
			// Any log left by an earlier run is removed, so the line count below starts from zero.
			File.Delete(log);
			try
			{
				window.Do(f => window.Field<MenuItem>("menuItemVirtualKeyboard").PerformClick());
				window.Call("buttonSearchAudio_Click", window.Form, EventArgs.Empty);
				// Polls until both programs have written a line, one line per start.
				Assert.True(window.Until(f => File.Exists(log) && File.ReadAllLines(log).Length == 2));
				// The lines are sorted before comparison because the two starts may finish in
				// either order.
				Assert.Equal(programs, File.ReadAllLines(log).OrderBy(s => s));
			}
			finally
			{
				// The scripts and log are removed even if an assertion failed, so later tests do
				// not start them.
				foreach (string name in programs)
					File.Delete(name);
				File.Delete(log);
			}
			// With the scripts gone, both entry points run again, the keyboard one through its
			// setup-request handler. The test passes if no exception escapes.
			window.Call("OnButtonSetupRequestDisplayOSK", window.Form, EventArgs.Empty);
			window.Call("buttonSearchAudio_Click", window.Form, EventArgs.Empty);
		}

		[Fact]
		public void SetupWithNoRecorder_OfflineSetupsChoiceReachesTheViews()
		{
			var tree = window.Field<OutlookTitlebarPanel>("outlookTitlebarWorkMode").ConnectionManagement;
			// This is a precondition. With no connected recorder, the setup button takes the
			// offline path.
			Assert.Equal(0, window.Get(f => tree.ConnectedServerCount));
			Display live = window.Field<Display>("displayLive");
			Display search = window.Field<Display>("displaySearch");
			// The views' draw mode and the saved BltMode config value are kept for the finally
			// block.
			BLT_METHOD before = window.Get(f => live.BltMethod);
			string saved = ConfigFile.GetConfigValue("BltMode");
			// The mode the views do not use yet: DirectX draws through the overlay, RGB regular.
			bool rgb = before != BLT_METHOD.RGB_REGULAR;
			// The chosen mode differs from the current one, so a change is visible. If the views
			// are on OVERLAY, rgb is true and RGB_REGULAR is chosen. If they are already on
			// RGB_REGULAR, OVERLAY is chosen through the DirectX radio button.
			BLT_METHOD chosen = rgb ? BLT_METHOD.RGB_REGULAR : BLT_METHOD.OVERLAY;
			window.Keep = f => f is RemoteSetupOfflineForm;
			try
			{
				// The setup button handler opens the offline setup form. Keep lets it stay open.
				window.Call("buttonSetupMode_Click", window.Form, EventArgs.Empty);
				RemoteSetupOfflineForm form = null;
				Assert.True(window.Until(f => (form = Application.OpenForms.OfType<RemoteSetupOfflineForm>().FirstOrDefault(x => x.Visible)) != null));
				window.Do(f =>
				{
					// The radio button field is private, so it is set by reflection before Save is
					// invoked on the UI thread.
					string radio = rgb ? "radioButtonRGBMode" : "radioButtonDirectXMode";
					((RadioButton)form.GetType().GetField(radio, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form)).Checked = true;
					MainWindowConnectTests.Invoke(form, "buttonSave_Click", form, EventArgs.Empty);
				});
				Assert.True(window.Until(f => !form.Visible));
				// Both the live and the search view must take the mode saved in the dialog.
				Assert.Equal(chosen, window.Get(f => live.BltMethod));
				Assert.Equal(chosen, window.Get(f => search.BltMethod));
			}
			finally
			{
				window.Keep = f => false;
				// Restores the config value and both views' draw mode so that later tests start
				// from the old state.
				ConfigFile.SetConfigValue("BltMode", saved);
				window.Do(f => { live.BltMethod = before; search.BltMethod = before; });
			}
		}
	}
}
