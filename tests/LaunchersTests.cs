using System;
using System.Collections;
using System.Configuration.Install;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Microsoft.Win32;
using Xunit;

namespace Tests
{
	/// <summary>
	/// Every test that binds or probes TCP 127.0.0.1:6111 belongs to this collection, so that
	/// they never run side by side.
	/// </summary>
	[CollectionDefinition("Port6111", DisableParallelization = true)]
	public class Port6111Collection : ICollectionFixture<MainWindowClosing> { }

	/// <summary>
	/// The three launchers, run as a user runs them: the built exe under Mono, in a working
	/// folder of its own, sending to a listener on 127.0.0.1:6111.
	/// </summary>
	[Collection("Port6111")]
	public class LaunchersTests
	{
		internal static string RepoRoot()
		{
			string dir = Path.GetDirectoryName(typeof(LaunchersTests).Assembly.Location);
			while (dir != null && !File.Exists(Path.Combine(dir, "ClientSuite.slnx")))
				dir = Path.GetDirectoryName(dir.TrimEnd(Path.DirectorySeparatorChar));
			return dir;
		}

		static string Exe(string folder, string name)
		{
			return Path.Combine(RepoRoot(), folder, "bin", "Debug", name + ".exe");
		}

		static string NewWorkDir()
		{
			string dir = Path.Combine(Path.GetTempPath(), "launcher-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			return dir;
		}

		static Process Start(string exe, string args, string workDir)
		{
			ProcessStartInfo info = new ProcessStartInfo("mono", "\"" + exe + "\" " + args);
			info.WorkingDirectory = workDir;
			info.UseShellExecute = false;
			info.RedirectStandardOutput = true;
			return Process.Start(info);
		}

		/// <summary>
		/// Runs the launcher while listening on 6111 and returns the last text that arrived
		/// (the launchers first probe with an empty connection), or "" when nothing came.
		/// </summary>
		static string RunAndReceive(string exe, string args, string workDir)
		{
			TcpListener listener = new TcpListener(IPAddress.Loopback, 6111);
			listener.Start();
			try
			{
				string last = "";
				Process process = Start(exe, args, workDir);
				DateTime end = DateTime.Now.AddSeconds(20);
				while (DateTime.Now < end)
				{
					if (listener.Pending())
					{
						using (TcpClient client = listener.AcceptTcpClient())
						using (StreamReader reader = new StreamReader(client.GetStream(), Encoding.ASCII))
						{
							string text = reader.ReadToEnd();
							if (text.Length > 0)
								last = text;
						}
					}
					else if (process.HasExited)
						break;
					else
						Thread.Sleep(20);
				}
				Assert.True(process.WaitForExit(5000), "the launcher did not end");
				return last;
			}
			finally
			{
				listener.Stop();
			}
		}

		[Fact]
		public void KSearch_SendsTheDatLine_OrNothingForAWrongFieldCount()
		{
			string dir = NewWorkDir();
			File.WriteAllText(Path.Combine(dir, "KSearch.dat"), "UNIT9, 2025,12,25,10,30,00\r\n");
			Assert.Equal("", RunAndReceive(Exe("007_KSearch", "KSearch"), "", dir));

			File.WriteAllText(Path.Combine(dir, "KSearch.dat"), " UNIT9 ,2025,12,25,10,30,00,07\r\n");
			string expected = "ksearch,UNIT9" + new string('`', 59) + ",2025,12,25,10,30,00,07";
			Assert.Equal(expected, RunAndReceive(Exe("007_KSearch", "KSearch"), "", dir));
		}

		[Fact]
		public void KSearch_StartsTheClientThroughWinExec_WhenNothingAnswers()
		{
			string dir = NewWorkDir();
			File.WriteAllText(Path.Combine(dir, "KSearch.dat"), "UNIT9,2025,12,25,10,30,00,07\n");
			File.WriteAllText(Path.Combine(dir, "DVR_Remote.bat"), "#!/bin/sh\necho started > started.txt\n");
			Process.Start("chmod", "+x \"" + Path.Combine(dir, "DVR_Remote.bat") + "\"").WaitForExit();

			Process process = Start(Exe("007_KSearch", "KSearch"), "", dir);
			try
			{
				string marker = Path.Combine(dir, "started.txt");
				DateTime end = DateTime.Now.AddSeconds(15);
				while (!File.Exists(marker) && DateTime.Now < end)
					Thread.Sleep(50);
				Assert.True(File.Exists(marker), "DVR_Remote.bat was not started");
			}
			finally
			{
				process.Kill();
			}
		}

		[Fact]
		public void VideoCalviza_SendsTheCameraAndTimes()
		{
			string exe = Exe("008_VideoCalviza", "VideoCalviza");
			string dir = NewWorkDir();
			Assert.Equal("calviza,ABC1234,07,12,25,2025,10,00,00,11,30,00",
				RunAndReceive(exe, "-s ABC1234 -c 7 -d 12252025 -b 10:00:00 -e 11:30:00", dir));
			Assert.Equal("calviza,ABC1234,07,12,25,2025,10,00,00,-1,-1,-1",
				RunAndReceive(exe, "-s ABC1234 -c 7 -d 12252025 -b 10:00:00 -e 09:30:00", dir));
			Assert.Equal("", RunAndReceive(exe, "-c 7 -d 12252025 -b 10:00:00 -e 11:30:00", dir));
		}

		[Fact]
		public void VideoEMS_SendsThePaddedMessage()
		{
			string text = RunAndReceive(Exe("009_VideoEMS", "VideoEMS"),
				"-s SITE1 -i 3 -t 2 -u admin -p secret -c clip.avi -d 42", NewWorkDir());
			Assert.Equal(187, text.Length);
			Assert.Equal("ems,SITE1,3,2,admin,secret,clip.avi,42", text.TrimEnd(' '));
		}
	}

	/// <summary>
	/// The installer class as an install host drives it: after the files are installed the host
	/// raises AfterInstall with the "assemblypath" parameter, and the handler records the install
	/// folder in the registry. (Mono's own Installer.Install is empty, so the host's step is
	/// taken here through the protected OnAfterInstall.)
	/// </summary>
	public class InstallerTests
	{
		const string KEY = "SOFTWARE\\I3DVR\\I3Pro\\Settings";

		class InstallHost : i3InstallerLib.InstallerEvents
		{
			public void RunAfterInstall(string assemblyPath)
			{
				Context = new InstallContext();
				Context.Parameters["assemblypath"] = assemblyPath;
				OnAfterInstall(new Hashtable());
			}
		}

		static object Install(string assemblyPath)
		{
			using (RegistryKey key = Registry.LocalMachine.OpenSubKey(KEY, true))
				if (key != null)
					key.DeleteValue("RemoteAppPath", false);
			new InstallHost().RunAfterInstall(assemblyPath);
			using (RegistryKey key = Registry.LocalMachine.OpenSubKey(KEY))
				return key == null ? null : key.GetValue("RemoteAppPath");
		}

		[Fact]
		public void AfterInstall_RecordsTheFolder_OrRollsBack()
		{
			Assert.Equal("/opt/client/", Install("/opt/Client/i3InstallerLib.dll"));
			Assert.Null(Install("/opt/Client/Other.dll"));
		}
	}
}
