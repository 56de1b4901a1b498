// Stand-in for the Windows HTML Help viewer that System.Windows.Forms.Help.ShowHelp opens the main
// window's help file (.chm) with. Under Mono, Help.ShowHelp does nothing at all; Windows' viewer
// reports a help file it cannot open. This class, compiled into the main window's assembly in its
// namespace, takes the place of Help for the window's help handlers: a missing file is reported in
// a message box as the viewer reports it, and an existing one is named on the standard output with
// the page asked for (there is no help viewer here).
using System;
using System.IO;
using System.Windows.Forms;

namespace ClientInterface
{
	internal static class Help
	{
		public static void ShowHelp(Control parent, string url, HelpNavigator command, object parameter)
		{
			if (!File.Exists(url))
			{
				MessageBox.Show(parent, "Cannot open the file: " + url + ".", "HTML Help", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			Console.WriteLine("HTML Help: " + url + " " + command + " " + parameter);
		}
	}
}
