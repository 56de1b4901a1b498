using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CSEnvironment;
using GraphicControls.Controls.ComboBoxes.ComboBoxFlat;
using GraphicControls.Controls.PELBETRO_Specific.Dump_Form;
using GraphicControls.Controls.PELBETRO_Specific.Schedule_Backup;
using GraphicControls.Controls.PELBETRO_Specific.Video_Display;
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
		readonly string folder = Path.Combine(Path.GetTempPath(), "crash-" + Guid.NewGuid().ToString("N"));

		public MainWindowCrashTests()
		{
			Directory.CreateDirectory(folder);
			Assert.True(window.ConnectLobby(), "not connected");
		}

		public void Dispose()
		{
			window.DisconnectLobby();
			Directory.Delete(folder, true);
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

		/// <summary>
		/// The backup form as the Backup button opens it, camera 1 of the Lobby dragged from the
		/// site tree onto the search display before; shown again without a modal loop (the
		/// harness closes the modal dialog the button opens).
		/// </summary>
		DumpForm OpenDumpForm()
		{
			var search = window.Field<GraphicControls.Controls.Buttons.ButtonToggleMulti>("buttonSearchMode");
			Assert.True(window.Until(f => search.Enabled));
			window.Do(f => search.Active = true);
			Display display = window.Field<Display>("displaySearch");
			var tree = window.Field<GraphicControls.Controls.PELBETRO_Specific.OutlookTitlebar.OutlookTitlebarPanel>("outlookTitlebarWorkMode").ConnectionManagement;
			Assert.True(window.Until(f => f.WorkMode == WORK_MODE.SEARCH && tree.GetChannelTreeNode("127.0.0.3", 0) != null));
			window.Do(f =>
			{
				TreeNode node = tree.GetChannelTreeNode("127.0.0.3", 0);
				var view = (GraphicControls.Controls.Misc.TreeView)node.TreeView;
				view.SelectedNodes.Clear();
				view.SelectedNodes.Add(node);
				Rectangle r = display.Screens[0].BackgroundRect;
				Point p = display.PointToScreen(new Point(r.X + r.Width / 2, r.Y + r.Height / 2));
				window.Call("DragDropTreeControl", display, new DragEventArgs(new DataObject(node), 0, p.X, p.Y, DragDropEffects.All, DragDropEffects.Copy));
			});
			Assert.True(window.Until(f => (display.DisplayChannelMask & 1) != 0), "camera 1 is not on the search display");
			window.Call("buttonDumpForm_Click", window.Form, EventArgs.Empty);
			window.Call("StartOpenDumpForm", Enum.Parse(typeof(ClientInterface.MainForm).GetNestedType("OpenDumpFormThreadState", BindingFlags.NonPublic).GetNestedType("ACTION"), "SHOW"));
			return window.Field<DumpForm>("dumpForm");
		}

		/// <summary>
		/// Camera 1, the half hour before the last ten minutes, added on the backup form to the
		/// destination its box shows (_destination, when given, put there first), and started;
		/// true when the recorder ran it to its end, false when it refused it. The form is emptied
		/// and closed.
		/// </summary>
		bool Backup(DumpForm _form, string _destination = null)
		{
			ListView sessions = window.Get(f => Field<ListView>(_form, "listViewDumpSessions"));
			double now = Math.Floor((DateTime.UtcNow - ENV_CONSTS.UTC_START_DATE).TotalSeconds);
			Action<string, string> click = (handler, button) => _form.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(_form, new object[] { Field<object>(_form, button), EventArgs.Empty });
			try
			{
				window.Do(f =>
				{
					Field<CheckedListBox>(_form, "checkedListBoxChannels").SetItemChecked(0, true);
					Field<GraphicControls.Controls.Misc.DateTimePickerExtended>(_form, "dateTimeEnd").UTCInDouble = now - 600;
					Field<GraphicControls.Controls.Misc.DateTimePickerExtended>(_form, "dateTimeStart").UTCInDouble = now - 2400;
					object destination = Field<object>(_form, "dumpExportDestination");
					if (_destination != null)
						destination.GetType().GetProperty("DestinationName", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(destination, _destination);
					click("buttonAddStreamBackupSession_Click", "buttonAdd");
				});
				Func<DumpSessionListViewItem> session = () => sessions.Items.Cast<DumpSessionListViewItem>().FirstOrDefault();
				Assert.True(window.Until(f => session() != null), "the session is not listed; dialogs: " + string.Join(" | ", window.Dialogs));
				window.Do(f => click("buttonStartStreamBackup_Click", "buttonStart"));
				Assert.True(window.Until(f => session().SessionStatus == DUMP_SESSION_STATUS.FINISHED || session().SessionStatus == DUMP_SESSION_STATUS.STOPPED));
				return window.Get(f => session().SessionStatus == DUMP_SESSION_STATUS.FINISHED);
			}
			finally
			{
				window.Do(f =>
				{
					foreach (DumpSessionListViewItem item in sessions.Items.Cast<DumpSessionListViewItem>().ToArray())
						_form.RemoveDumpSession(item.DisplayID);
					_form.CloseDumpForm();
				});
			}
		}

		[Fact]
		public void TheBackupFormsPathButtonLetsTheUserPickTheFile_TheBackupWritesItsClipThere()
		{
			DumpForm form = OpenDumpForm();
			object destination = window.Get(f => Field<object>(form, "dumpExportDestination"));
			Button path = window.Get(f => Field<Button>(destination, "buttonDestinationLocalPath"));
			Func<Form> dialog = () => Application.OpenForms.Cast<Form>().FirstOrDefault(d => d.GetType().Name == "DialogForm" && d.Visible);
			window.Keep = f => f.GetType().Name == "DialogForm";
			try
			{
				// "..." clicked: the save dialog; a folder and a name typed in its name box, Enter.
				Click(path, () => path.ClientRectangle);
				Assert.True(window.Until(f => dialog() != null), "no save dialog");
				MainWindow.Mouse("type {0}/Clip", folder);
				MainWindow.Mouse("key Return");
				Assert.True(window.Until(f => dialog() == null));
			}
			finally
			{
				window.Keep = f => false;
			}
			Assert.Equal(folder.Replace('/', '\\') + "\\Clip.i3d", window.Get(f => Field<TextBox>(destination, "textBoxDestinationLocal").Text));
			Assert.True(Backup(form));
			Assert.True(File.Exists(Path.Combine(folder, "Clip.i3d", "record.cfg")));
		}

		[Fact]
		public void ABackupToAFileNameInADriveStyleFolderWritesItsClipThere()
		{
			// The form's default kind of destination, D:\<folder>\Backup.i3d: a relative folder here.
			string drive = Path.GetFullPath("D:"), name = Path.GetFileName(folder);
			Directory.CreateDirectory(Path.Combine(drive, name));
			try
			{
				Assert.True(Backup(OpenDumpForm(), "D:\\" + name + "\\Backup.i3d"));
				Assert.True(File.Exists(Path.Combine(drive, name, "Backup.i3d", "record.cfg")));
			}
			finally
			{
				Directory.Delete(Path.Combine(drive, name), true);
				if (!Directory.EnumerateFileSystemEntries(drive).Any())
					Directory.Delete(drive);
			}
		}

		[Fact]
		public void ABackupTheRecorderCannotWriteIsRefused_TheProgramGoesOn()
		{
			// The clip folder's profile can't be written: a folder stands in its place.
			Directory.CreateDirectory(Path.Combine(folder, "Full.i3d", "record.cfg"));
			Assert.False(Backup(OpenDumpForm(), folder.Replace('/', '\\') + "\\Full.i3d"));
			Assert.True(window.Get(f => f.Visible));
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

		[Fact]
		public void TheArchiveBarFoldedWithItsArrowUnfoldsAgainWithItsFolders()
		{
			var archive = window.Field<GraphicControls.Controls.PELBETRO_Specific.OutlookTitlebar.OutlookTitlebarPanel>("outlookTitlebarWorkMode").OutlookTitlebarArchieve;
			Control title = window.Get(f => archive.TitleBar);
			Func<Rectangle> arrow = () => new Rectangle(title.Width - 20, 0, 16, title.Height);
			Click(title, arrow);
			Assert.True(window.Until(f => archive.Height == title.Height), "the bar is not folded");
			System.Threading.Thread.Sleep(SystemInformation.DoubleClickTime);
			Click(title, arrow);
			Assert.True(window.Until(f => archive.Height > title.Height && archive.FolderBrowserDialogADM.Visible), "the bar is not unfolded");
		}
	}
}
