using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using GraphicControls.Controls.ComboBoxes.ComboBoxFlat;
using GraphicControls.Controls.PELBETRO_Specific.Schedule_Backup;
using Xunit;
using ComboBox = GraphicControls.Controls.ComboBoxes.ComboBoxFlat.ComboBox;

namespace Tests
{
	/// <summary>
	/// What ended the whole program, done as the user does it in the main window connected to the
	/// Lobby recorder (the mouse moved by xdotool): the program goes on and the action does its
	/// job. Each test leaves the window disconnected.
	/// </summary>
	[Collection("Port6111")]
	public class MainWindowCrashTests : IDisposable
	{
		readonly MainWindow window = MainWindow.Shared;

		public MainWindowCrashTests()
		{
			Assert.True(window.ConnectLobby(), "not connected");
		}

		public void Dispose()
		{
			window.DisconnectLobby();
		}

		/// <summary>A private field of a control.</summary>
		static T Field<T>(object _control, string _name)
		{
			return (T)_control.GetType().GetField(_name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(_control);
		}

		/// <summary>A click of the X pointer on the middle of a rectangle of a control.</summary>
		void Click(Control _control, Func<Rectangle> _rectangle)
		{
			Point p = window.Get(f => { Rectangle r = _rectangle(); return _control.PointToScreen(new Point(r.X + r.Width / 2, r.Y + r.Height / 2)); });
			MainWindow.Mouse("mousemove {0} {1} click 1", p.X, p.Y);
		}

		/// <summary>The drop-down of a flat combo box opened with a click on its button; its list.</summary>
		ListBox OpenDropDown(ComboBox _combo)
		{
			Button button = window.Get(f => Field<Button>(_combo, "buttonComboBox"));
			Click(button, () => button.ClientRectangle);
			Assert.True(window.Until(f => Field<ComboPopUp>(_combo, "comboPopUp") != null && Field<ComboPopUp>(_combo, "comboPopUp").Visible), "the drop-down did not open");
			return window.Get(f => Field<ListBox>(Field<ComboPopUp>(_combo, "comboPopUp"), "comboListBox"));
		}

		[Fact]
		public void AClickOnAnItemOfTheScheduleJobsDestinationListSelectsIt()
		{
			window.Keep = f => f is ScheduleJobDialog;
			window.Call("menuItemScheduleBackup_Click", window.Form, EventArgs.Empty);
			ScheduleBackupForm form = window.Field<ScheduleBackupForm>("scheduleBackupForm");
			try
			{
				window.Form.BeginInvoke(new MethodInvoker(() => form.GetType().GetMethod("buttonAdd_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { null, EventArgs.Empty })));
				ScheduleJobDialog dialog = null;
				Assert.True(window.Until(f => (dialog = Application.OpenForms.OfType<ScheduleJobDialog>().FirstOrDefault(d => d.Visible)) != null), "no job dialog");
				ComboBox destinations = window.Get(f => Field<ComboBox>(Field<object>(dialog, "dumpExportDestination"), "comboBoxExportDestination"));
				int before = window.Get(f => destinations.SelectedIndex);

				// The list's next item clicked: it is the destination, the list closed.
				ListBox list = OpenDropDown(destinations);
				Click(list, () => list.GetItemRectangle(before + 1));
				Assert.True(window.Until(f => destinations.SelectedIndex == before + 1 && !Field<bool>(destinations, "popUpVisible")), "not selected: " + window.Get(f => destinations.SelectedIndex));
			}
			finally
			{
				window.Keep = f => false;
				window.Do(f => form.Dispose());
			}
		}

		[Fact]
		public void AnotherSetupTabClickedWhileTheSystemPagesEmptyPortListIsOpenShowsThatTab()
		{
			TabControl workModes = window.Field<TabControl>("tabControlWorkMode");
			TabControl setup = window.Field<TabControl>("tabControlSetup");
			TabPage setupMode = window.Field<TabPage>("tabPageSetup"), system = window.Field<TabPage>("tabPageSetupSystem"), eMap = window.Field<TabPage>("tabPageSetupEMap");
			TabPage live = window.Field<TabPage>("tabPageLive"), hardware = window.Field<TabPage>("tabPageSetupHW");
			object systemSetup = window.Field<object>("systemSetup");
			ComboBox port = window.Get(f => Field<ComboBox>(systemSetup, "comboBoxPTZ_WatchdogPort"));
			try
			{
				window.Do(f => { workModes.SelectedTab = setupMode; setup.SelectedTab = system; });
				OpenDropDown(port);
				Click(setup, () => setup.GetTabRect(setup.TabPages.IndexOf(eMap)));
				Assert.True(window.Until(f => setup.SelectedTab == eMap && !Field<bool>(port, "popUpVisible")), "the E-Map tab is not shown");
			}
			finally
			{
				window.Do(f => { setup.SelectedTab = hardware; workModes.SelectedTab = live; });
			}
		}
	}
}
