using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CPPWrapper;
using GraphicControls.Controls.PELBETRO_Specific.Log_View;
using GraphicControls.Controls.PELBETRO_Specific.PAC_Database_Download;
using Microsoft.Win32;
using Recorder;
using Xunit;

namespace Tests
{
	/// <summary>
	/// The log page's multi-log search and export, the storage page, and the PAC database
	/// download, from the main window connected to the Lobby recorder. Each test leaves the window
	/// disconnected.
	/// </summary>
	[Collection("Port6111")]
	public class MainWindowLogsTests : IDisposable
	{
		readonly MainWindow window = MainWindow.Shared;
		readonly RecorderServer lobby = RecorderServer.Find("127.0.0.3", 17221);

		public MainWindowLogsTests()
		{
			Assert.True(window.ConnectLobby(), "not connected");
		}

		public void Dispose()
		{
			window.DisconnectLobby();
		}

		[Fact]
		public void SearchMultiLogs_ListsTheDaysInItsRange_AndTheExportWritesThem()
		{
			// The recorder has recorded the last 24 hours: its log holds their events, over two
			// days (yesterday's and today's), beside today's login.
			LogView logView = window.Field<LogView>("logView");
			SearchMultiLog search = window.Field<SearchMultiLog>("searchMultiLogsForm");
			string folder = Path.Combine(Path.GetTempPath(), "logs-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(folder);
			try
			{
				// The log days the page lists are the ones the search dialog offers.
				window.Call("buttonLogViewReload_Click", window.Form, EventArgs.Empty);
				Func<DateTime, DateTime, int> days = (from, to) => window.Get(f =>
				{
					DatePicker(search, "StartDate").Value = from;
					DatePicker(search, "EndDate").Value = to;
					return search.GetSearchMultiLogList().Count;
				});
				Assert.True(window.Until(f => days(DateTime.Now.AddDays(-1), DateTime.Now) == 2), "the search dialog does not offer both log days");
				Assert.Equal(1, days(DateTime.Now, DateTime.Now));

				// The user searches both days: both days' entries are listed together.
				window.Do(f => DatePicker(search, "StartDate").Value = DateTime.Now.AddDays(-1));
				search.SearchMultiLogs = true;
				window.Call("buttonSearchMultiLogs_Click", window.Form, EventArgs.Empty);
				Assert.Contains(window.Dialogs, d => d.StartsWith(search.Text));
				Func<string[]> listed = () => window.Get(f => ((ListView)logView.Controls.Find("listViewDayLogContent", true)[0]).Items.Cast<DayLogListViewItem>()
					.Select(i => i.DescriptionId).ToArray());
				Assert.True(window.Until(f => logView.IsSearchMultiLogs && listed().Contains("Remote login") && listed().Any(d => d.Contains("event: camera"))), "the days' entries are not listed");

				// Export (what the Export button does with the file the save dialog gives back):
				// the file gets every listed entry, of both days, under the range of their dates.
				string file = Path.Combine(folder, "LocalHost_MultiLogs.txt");
				window.Do(f => logView.ExportDayLogRecord(file));
				string text = File.ReadAllText(file);
				Assert.Contains(DateTime.Now.AddDays(-1).ToString("MM/dd/yyyy") + " - " + DateTime.Now.ToString("MM/dd/yyyy"), text);
				Assert.Contains("Time:" + DateTime.Now.AddDays(-1).ToString("MM/dd/yyyy"), text);
				Assert.Contains("Time:" + DateTime.Now.ToString("MM/dd/yyyy"), text);
				Assert.Contains("Remote login", text);
			}
			finally
			{
				search.SearchMultiLogs = false;
				Directory.Delete(folder, true);
			}
		}

		[Fact]
		public void TheRecordersClockFormat_IsTheOneTheLogsAndSearchShow()
		{
			GraphicControls.Controls.PELBETRO_Specific.System_Setup.SystemSetup system = window.Field<GraphicControls.Controls.PELBETRO_Specific.System_Setup.SystemSetup>("systemSetup");
			SearchMultiLog search = window.Field<SearchMultiLog>("searchMultiLogsForm");
			GraphicControls.Controls.PELBETRO_Specific.Search.Time_Search.TimeSearch timeSearch = window.Field<GraphicControls.Controls.PELBETRO_Specific.Search.Time_Search.TimeSearch>("timeSearch");
			Func<string> shown = () => window.Get(f => search.DateFormat + " " + search.TimeFormat + " " + timeSearch.TimeFormat);
			try
			{
				// The system page as the recorder holds it (once the window's own page loads and
				// this reload are answered), saved with year/month/day and 24 hours: the window
				// takes them.
				Assert.True(window.Until(f => !window.Field<bool>("waitForSettingsToLoad")));
				window.Call("buttonSystemSetupReload_Click", window.Form, EventArgs.Empty);
				for (int i = 0; i < 2; i++)
					I3Wrapper.ParameterFromCSharp(CS_MSG.CS_NONE, null, 0, true);
				Assert.Equal("MM/dd/yyyy hh:mm:ss tt hh:mm:ss tt", shown());
				window.Do(f => { system.ClockDisplayDateFormat = 2; system.ClockDisplayTimeFormat = 1; });
				window.Call("buttonSystemSetupSave_Click", window.Form, EventArgs.Empty);
				Assert.True(window.Until(f => shown() == "yyyy/MM/dd HH:mm:ss HH:mm:ss"), shown());

				// The recorder keeps them: loaded again, its system settings bring them back.
				window.Call("OnSetClockDisplayFormat", 1, 0);
				window.Call("buttonSystemSetupReload_Click", window.Form, EventArgs.Empty);
				Assert.True(window.Until(f => shown() == "yyyy/MM/dd HH:mm:ss HH:mm:ss"), shown());
			}
			finally
			{
				window.Do(f => { system.ClockDisplayDateFormat = 1; system.ClockDisplayTimeFormat = 0; });
				window.Call("buttonSystemSetupSave_Click", window.Form, EventArgs.Empty);
				window.Until(f => shown() == "MM/dd/yyyy hh:mm:ss tt hh:mm:ss tt");
			}
		}

		[Fact]
		public void StoragePage_ADiskTickedWithTheMouse_StaysAcrossTabs_IsSavedAndComesBack()
		{
			var tabs = window.Field<GraphicControls.Controls.TabControls.TabControl>("tabControlSetup");
			var storagePage = window.Field<GraphicControls.Controls.TabControls.TabPage>("tabPageSetupStorage");
			var systemPage = window.Field<GraphicControls.Controls.TabControls.TabPage>("tabPageSetupSystem");
			var storage = window.Field<GraphicControls.Controls.PELBETRO_Specific.Storage.Storage_Setup.StorageSetup>("storageSetup");
			var save = window.Field<GraphicControls.Controls.Buttons.Button>("buttonStorageSetupSave");
			DataGridView disks = window.Get(f => (DataGridView)storage.Controls.Find("dataGridViewDisks", false)[0]);
			Func<bool> recordable = () => window.Get(f => storage.StorageDisks[0].Recordable);
			Action reload = () =>
			{
				window.Do(f => storage.LastLoadedOrSavedSettings = null);
				window.Call("buttonStorageSetupReload_Click", window.Form, EventArgs.Empty);
				Assert.True(window.Until(f => storage.LastLoadedOrSavedSettings != null), "the page is not loaded");
			};
			var setupMode = window.Field<GraphicControls.Controls.Buttons.ButtonToggleMulti>("buttonSetupMode");
			Assert.True(window.Until(f => setupMode.Enabled), "the Setup button stays disabled");
			window.Do(f => setupMode.Active = true);
			Assert.True(window.Until(f => f.WorkMode == CSEnvironment.WORK_MODE.SETUP), "not in setup");
			window.Do(f => tabs.SelectedTab = storagePage);
			reload();
			bool before = recordable();
			try
			{
				// The first disk's Recordable box clicked once: ticked (or cleared) at the click.
				System.Drawing.Point box = window.Get(f =>
				{
					System.Drawing.Rectangle r = disks.GetCellDisplayRectangle(1, 0, false);
					return disks.PointToScreen(new System.Drawing.Point(r.X + r.Width / 2, r.Y + r.Height / 2));
				});
				MainWindow.Mouse("mousemove {0} {1}", box.X, box.Y);
				MainWindow.Mouse("click 1");
				Assert.Equal(!before, recordable());

				// Another setup tab and back: the change is still there, and Save can be pressed.
				window.Do(f => tabs.SelectedTab = systemPage);
				window.Do(f => tabs.SelectedTab = storagePage);
				for (int i = 0; i < 2; i++)
					I3Wrapper.ParameterFromCSharp(CS_MSG.CS_NONE, null, 0, true);
				Assert.True(window.Get(f => save.Enabled), "Save is disabled");
				Assert.Equal(!before, recordable());

				// Saved, then loaded again from the recorder: it comes back.
				window.Call("buttonStorageSetupSave_Click", window.Form, EventArgs.Empty);
				reload();
				Assert.Equal(!before, recordable());
			}
			finally
			{
				window.Do(f => disks.Rows[0].Cells[1].Value = before);
				window.Call("buttonStorageSetupSave_Click", window.Form, EventArgs.Empty);
				var liveMode = window.Field<GraphicControls.Controls.Buttons.ButtonToggleMulti>("buttonLiveMode");
				window.Do(f => liveMode.Active = true);
			}
		}

		static DateTimePicker DatePicker(SearchMultiLog _search, string _name)
		{
			return (DateTimePicker)typeof(SearchMultiLog).GetField(_name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(_search);
		}

		[Fact]
		public void PACDatabaseButtons_OpenTheDownload_WhichCopiesTheRecordersDatabase()
		{
			string recorderFolder = Path.Combine(Path.GetTempPath(), "pacdb-" + Guid.NewGuid().ToString("N"));
			string localFolder = Path.Combine(Path.GetTempPath(), "pacdl-" + Guid.NewGuid().ToString("N"));
			string database = Path.Combine(recorderFolder, "POS", "POS1", "POS1201", "POS12010.mdb");
			Directory.CreateDirectory(Path.GetDirectoryName(database));
			File.WriteAllBytes(database, Enumerable.Range(0, 10000).Select(i => (byte)i).ToArray());
			string before = lobby.PacFolder;
			lobby.PacFolder = recorderFolder;
			RegistryKey key = Registry.LocalMachine.CreateSubKey("Software\\Pac");
			key.SetValue("RemoteDataDir", localFolder + Path.DirectorySeparatorChar);
			// The dialogs stay until their own Close button closes them.
			window.Keep = f => f is PACDownloadDB;
			try
			{
				// Each database button opens the download of its type, which lists the recorder's
				// databases of that type (under the recorder's PAC id); only POS has one.
				string[] buttons = { "buttonObjectCountDatabaseDownload_Click", "buttonCardAccessDatabaseDownload_Click", "buttonATMDatabaseDownload_Click", "buttonPOSDatabaseDownload_Click" };
				PAC_TYPE[] types = { PAC_TYPE.OBJECT_COUNT, PAC_TYPE.CARD_ACCESS, PAC_TYPE.ATM, PAC_TYPE.POS };
				for (int i = 0; i < buttons.Length; i++)
				{
					MethodInfo handler = typeof(ClientInterface.MainForm).GetMethod(buttons[i], BindingFlags.Instance | BindingFlags.NonPublic);
					IAsyncResult shown = window.Form.BeginInvoke(new MethodInvoker(() => handler.Invoke(window.Form, new object[] { window.Form, EventArgs.Empty })));
					PACDownloadDB download = null;
					Assert.True(window.Until(f => (download = Application.OpenForms.OfType<PACDownloadDB>().FirstOrDefault()) != null && download.ActivePACType == types[i] && download.strPacID == "ABC1234"), "no list for " + types[i]);
					Assert.Equal(types[i] == PAC_TYPE.POS ? 1 : 0, window.Get(f => download.ServerDatabaseListBox.Items.Count));
					if (types[i] == PAC_TYPE.POS)
					{
						// Download: the database is copied into the PAC id's folder and listed.
						window.Do(f => typeof(PACDownloadDB).GetMethod("buttonDownloadDB_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(download, new object[] { download, EventArgs.Empty }));
						Assert.True(window.Until(f => download.LocalDatabaselistBox.Items.Count == 1), "the database is not downloaded");
						string copy = Directory.GetFiles(Path.Combine(localFolder, "ABC1234"), "POS12010.mdb", SearchOption.AllDirectories).Single();
						Assert.Equal(File.ReadAllBytes(database), File.ReadAllBytes(copy));
					}
					window.Do(f => download.ClosePACDownloadDB());
					Assert.True(shown.AsyncWaitHandle.WaitOne(TimeSpan.FromSeconds(10)), "the dialog does not close");
				}
			}
			finally
			{
				window.Do(f =>
				{
					foreach (PACDownloadDB download in Application.OpenForms.OfType<PACDownloadDB>().ToArray())
						download.ClosePACDownloadDB();
				});
				window.Keep = f => false;
				lobby.PacFolder = before;
				key.DeleteValue("RemoteDataDir", false);
				key.Close();
				Directory.Delete(recorderFolder, true);
				if (Directory.Exists(localFolder))
					Directory.Delete(localFolder, true);
			}
		}
	}
}
