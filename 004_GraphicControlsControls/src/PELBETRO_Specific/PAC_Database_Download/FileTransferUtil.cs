using System;
using System.IO;
using Microsoft.Win32;

namespace GraphicControls.Controls.PELBETRO_Specific.PAC_Database_Download
{
	/// <summary>
	/// Settings and file lists of the PAC database transfer. The settings live under
	/// HKEY_LOCAL_MACHINE\Software\Pac: RemoteDataDir (where the client keeps downloaded
	/// databases), DataDir (where the recorder keeps its own) and PacID.
	/// </summary>
	public class FileTransferUtil
	{
		private const string c_PacKey = "Software\\Pac";

		/// <summary>
		/// The string value _name of HKEY_LOCAL_MACHINE\_subKey, or "" when it is not set.
		/// </summary>
		public string GetResigtryKeyVale(string _subKey, string _name)
		{
			try
			{
				using (RegistryKey key = Registry.LocalMachine.OpenSubKey(_subKey))
				{
					object value = key == null ? null : key.GetValue(_name);
					return value == null ? string.Empty : value.ToString();
				}
			}
			catch (System.Security.SecurityException)
			{
				return string.Empty;
			}
		}

		/// <summary>
		/// The recorder's database folder (DataDir, else the PAC folder under the common
		/// application data).
		/// </summary>
		public static string DataFolder
		{
			get
			{
				string dir = new FileTransferUtil().GetResigtryKeyVale(c_PacKey, "DataDir");
				if (dir.Length == 0)
					dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Pac");
				return dir;
			}
		}

		/// <summary>
		/// The recorder's PAC id (PacID, else the machine name).
		/// </summary>
		public static string PacID
		{
			get
			{
				string id = new FileTransferUtil().GetResigtryKeyVale(c_PacKey, "PacID");
				return id.Length == 0 ? Environment.MachineName : id;
			}
		}

		/// <summary>
		/// Appends the databases (*.mdb) under _path, sub-folders included, to _fileList as full
		/// paths each followed by an apostrophe, the separator the lists use. The lists write
		/// folders with backslashes whatever the system's separator.
		/// </summary>
		public void GetDataFilesUnderDirectory(ref string _fileList, string _path, PAC_TYPE _pacType)
		{
			string[] files = Directory.GetFiles(_path, "*.mdb", SearchOption.AllDirectories);
			Array.Sort(files, StringComparer.OrdinalIgnoreCase);
			foreach (string file in files)
				_fileList += file.Replace(Path.DirectorySeparatorChar, '\\') + "'";
		}
	}
}
