using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using GraphicControls.Controls.PELBETRO_Specific.Connection_Management;
using GraphicControls.Controls.PELBETRO_Specific.OutlookTitlebar;
using Xunit;

namespace Tests
{
	/// <summary>
	/// The main window takes the user's mouse: a click made by the X server on a control reaches
	/// that control, not the main form behind it.
	/// </summary>
	[Collection("Port6111")]
	public class MainWindowInputTests
	{
		[Fact]
		public void AClickOnTheSiteTreesAddButtonOpensTheSiteDialog()
		{
			MainWindow w = MainWindow.Shared;
			ConnectionManagement tree = w.Field<OutlookTitlebarPanel>("outlookTitlebarWorkMode").ConnectionManagement;
			Button add = (Button)typeof(ConnectionManagement).GetField("buttonAddSite", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(tree);
			Assert.True(w.Until(f => f.Enabled && add.Enabled && add.Visible));

			// the button's left part (the panel it stands in shows that part), as the screen has it
			Point point = w.Get(f => add.PointToScreen(new Point(8, add.Height / 2)));
			using (Process xdotool = Process.Start("xdotool", "mousemove " + point.X + " " + point.Y + " click 1"))
				xdotool.WaitForExit();

			Assert.True(w.Until(f => w.Dialogs.Any(d => d.StartsWith("Add a new site:"))), string.Join(" | ", w.Dialogs));
		}
	}
}
