using System;
using System.ComponentModel;
using System.Configuration.Install;
using System.Runtime.InteropServices;
using Microsoft.Win32;

namespace i3InstallerLib
{
    // Items that can not be added to MSI correctly.
    [RunInstaller(true)]
    public class InstallerEvents : Installer
    {
        private Container components = null;

		[DllImport("User32.dll")]
		public static extern IntPtr FindWindow(String lpClass, String lpWindow);
		[DllImport("User32.dll")]
		public static extern void GetWindowThreadProcessId(IntPtr hwnd, ref int procId);

        public InstallerEvents()
        {
            InitializeComponent();
            // The registry write happens only after files are installed, so the assembly path is
            // final.
            this.AfterInstall += new InstallEventHandler(this.InstallerEvents_AfterInstall);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion

        private void InstallerEvents_AfterInstall(object sender, InstallEventArgs e)
        {
            string strPath = string.Empty;
			try
			{
				// Parameter keys are compared case-insensitively; if no "assemblypath" key exists,
				// strPath stays empty and an empty value is written to the registry.
				foreach (string key in Context.Parameters.Keys)
				{
					// Find the path the file is executing in
					if (key.ToLower().CompareTo("assemblypath") == 0)
					{
						String strTmp = Context.Parameters[key].ToLower();
						// Lowercased path cut just before "i3installerlib", keeping the trailing
						// separator: "c:\program files\telbero\i3installerlib.dll" gives
						// "c:\program files\telbero\". If the name is absent, IndexOf returns -1
						// and Substring throws, which leads to rollback.
						strPath = strTmp.Substring(0, strTmp.IndexOf("i3installerlib"));
						break;
					}
				}
			}
			catch (Exception)
			{
				// The installer should be rolled back on an error
				Rollback(e.SavedState);
				return;
			}

			// Set the registry entry that is expected
            String keyRoot = "SOFTWARE\\I3DVR\\I3Pro\\Settings";
            RegistryKey baseKey = Registry.LocalMachine;
            // Opened writable so SetValue can succeed on an existing key; writing under
            // LocalMachine needs administrative rights.
            RegistryKey newKey = baseKey.OpenSubKey(keyRoot, true);

			// If the sub key is null, that means it doesnt exist.
			// Write out the sub key.
			if( newKey == null )
				newKey = baseKey.CreateSubKey( keyRoot );

            // The stored path is lowercase because strTmp was lowercased before cutting.
            newKey.SetValue("RemoteAppPath", strPath);
            baseKey.Close();
        }
    }
}
