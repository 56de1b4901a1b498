using System.Collections;
using System.Configuration.Install;
using System.IO;
using System.Reflection;

namespace i3InstallerHost
{
	/// <summary>
	/// Example: the install host's part for the installer class, which no host under Mono does
	/// (Mono's installutil gives no install context and its Installer.Install raises no
	/// AfterInstall). As a Windows install host: loads the library from the path given, creates
	/// its InstallerEvents, gives it the context with "assemblypath" = the library's full path and
	/// runs its install steps, before-install then after-install, so that the class's own
	/// AfterInstall handler runs.
	/// </summary>
	class MainClass
	{
		static void Main(string[] args)
		{
			string strPath = Path.GetFullPath(args[0]);
			Installer installer = (Installer)Assembly.LoadFrom(strPath).CreateInstance("i3InstallerLib.InstallerEvents");
			installer.Context = new InstallContext();
			installer.Context.Parameters["assemblypath"] = strPath;

			IDictionary stateSaver = new Hashtable();
			foreach (string strStep in new string[] { "OnBeforeInstall", "OnAfterInstall" })
				typeof(Installer).GetMethod(strStep, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(installer, new object[] { stateSaver });
		}
	}
}
