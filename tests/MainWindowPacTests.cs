using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using GraphicControls.Controls.PELBETRO_Specific.PAC_Database_Download;
using Microsoft.Win32;
using Recorder;
using Xunit;

namespace Tests
{
	/// <summary>
	/// The PAC program's installation step and the PAC database download, from the main window
	/// connected to the Lobby recorder, whose PAC databases lie in a folder of the test's own.
	/// Each test connects the Lobby and leaves the window disconnected.
	/// </summary>
	[Collection("Port6111")]
	public class MainWindowPacTests : IDisposable
	{
		readonly MainWindow window = MainWindow.Shared;
		readonly RecorderServer lobby = RecorderServer.Find("127.0.0.3", 17221);
		readonly string before;
		readonly string recorder = Path.Combine(Path.GetTempPath(), "pacdb-" + Guid.NewGuid().ToString("N"));
		readonly string local = Path.Combine(Path.GetTempPath(), "pacdm-" + Guid.NewGuid().ToString("N"));

		public MainWindowPacTests()
		{
			before = lobby.PacFolder;
			lobby.PacFolder = recorder;
			// The download dialogs stay until the test closes them.
			window.Keep = f => f is PACDownloadDB;
		}

		public void Dispose()
		{
			window.Do(f =>
			{
				foreach (PACDownloadDB download in Application.OpenForms.OfType<PACDownloadDB>().ToArray())
					download.ClosePACDownloadDB();
			});
			window.Keep = f => false;
			window.DisconnectLobby();
			lobby.PacFolder = before;
			using (RegistryKey key = Registry.LocalMachine.CreateSubKey("Software\\Pac"))
			{
				key.DeleteValue("REMOTEDATADIR", false);
				key.DeleteValue("RemoteDataDir", false);
			}
			foreach (string folder in new[] { recorder, local })
				if (Directory.Exists(folder))
					Directory.Delete(folder, true);
		}

		/// <summary>
		/// The databases the recorder keeps (paths below its PAC folder) and the download's folder;
		/// then the Lobby is connected.
		/// </summary>
		void Recorded(params string[] _files)
		{
			foreach (string file in _files)
			{
				string path = Path.Combine(recorder, file);
				Directory.CreateDirectory(Path.GetDirectoryName(path));
				File.WriteAllBytes(path, new byte[5000]);
			}
			using (RegistryKey key = Registry.LocalMachine.CreateSubKey("Software\\Pac"))
				key.SetValue("RemoteDataDir", local + Path.DirectorySeparatorChar);
			Assert.True(window.ConnectLobby(), "not connected");
		}

		/// <summary>The PAC tab's button opens its download dialog, which lists the recorder's databases; the first is selected.</summary>
		PACDownloadDB Open(string _button)
		{
			MethodInfo handler = typeof(ClientInterface.MainForm).GetMethod(_button, BindingFlags.Instance | BindingFlags.NonPublic);
			window.Form.BeginInvoke(new MethodInvoker(() => handler.Invoke(window.Form, new object[] { window.Form, EventArgs.Empty })));
			PACDownloadDB download = null;
			Assert.True(window.Until(f => (download = Application.OpenForms.OfType<PACDownloadDB>().FirstOrDefault()) != null && download.strPacID == "ABC1234"), "no list");
			return download;
		}

		void Click(PACDownloadDB _download, string _button)
		{
			window.Do(f => typeof(PACDownloadDB).GetMethod(_button, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(_download, new object[] { _download, EventArgs.Empty }));
		}

		[Fact]
		public void InstallStep_GivesTheWindowAndTheDownloadThePACFolder()
		{
			// A POS database and the reporting database downloaded into the folder before.
			Directory.CreateDirectory(Path.Combine(local, "ABC1234", "POS", "POS1", "POS1201"));
			File.WriteAllText(Path.Combine(local, "ABC1234", "POS", "POS1", "POS1201", "POS12010.mdb"), "");
			File.WriteAllText(Path.Combine(local, "ABC1234", "ReportingDb.mdb"), "");
			using (Process install = Process.Start(new ProcessStartInfo("bash", string.Format("\"{0}\" \"{1}\"", Path.Combine(LaunchersTests.RepoRoot(), "stubs", "PAC", "install.sh"), local)) { UseShellExecute = false }))
				install.WaitForExit();
			// The window learns the Lobby's PAC ID as it connects, with the PAC program installed.
			Assert.True(window.ConnectLobby(), "not connected");
			Assert.True(window.Until(f => window.Field<Control>("buttonPACDM").Visible), "no PAC button");
			// The PAC button starts the program from the folder, the download lists its databases.
			window.Call("buttonPACDM_Click", window.Form, EventArgs.Empty);
			Assert.True(window.Until(f => File.Exists(Path.Combine(local, "PAC.log"))), "the PAC program does not start");
			PACDownloadDB download = Open("buttonPOSDatabaseDownload_Click");
			Assert.True(window.Until(f => download.LocalDatabaselistBox.Items.Count == 1), "the downloaded database is not listed");
		}

		[Fact]
		public void Download_EndsWithTheReportingDatabase()
		{
			Recorded(Path.Combine("POS", "POS1", "POS1201", "POS12010.mdb"), "ReportingDb.mdb");
			PACDownloadDB download = Open("buttonPOSDatabaseDownload_Click");
			Click(download, "buttonDownloadDB_Click");
			// The database, then the reporting database; then the dialog's buttons come back.
			Assert.True(window.Until(f => !download.PACDownloading && Directory.GetFiles(local, "ReportingDb.mdb", SearchOption.AllDirectories).Length == 1), "the download does not end");
		}

		[Fact]
		public void Download_PutsTheFilesWhereTheListTheDeleteAndThePACButtonLook()
		{
			Recorded(Path.Combine("CA", "CA12", "CA12010", "CA120101.mdb"), "ReportingDb.mdb");
			PACDownloadDB download = Open("buttonCardAccessDatabaseDownload_Click");
			Click(download, "buttonDownloadDB_Click");
			// The card access database is listed, the reporting database is in the PAC id's folder.
			Assert.True(window.Until(f => download.LocalDatabaselistBox.Items.Count == 1 && File.Exists(Path.Combine(local, "ABC1234", "ReportingDb.mdb"))), "not listed or not in place");
			// Delete removes the file (picked and deleted at once: each file's end lists anew).
			window.Do(f =>
			{
				download.LocalDatabaselistBox.SelectedIndex = 0;
				Click(download, "buttonDeleteDB_Click");
			});
			Assert.Empty(Directory.GetFiles(local, "CA120101.mdb", SearchOption.AllDirectories));
		}
	}
}
