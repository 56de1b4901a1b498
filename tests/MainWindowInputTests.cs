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
		public void ClicksOnTheSiteTreesAddButtonOpenTheSiteDialogAgainAfterItsCloseButton()
		{
			MainWindow w = MainWindow.Shared;
			ConnectionManagement tree = w.Field<OutlookTitlebarPanel>("outlookTitlebarWorkMode").ConnectionManagement;
			Button add = (Button)typeof(ConnectionManagement).GetField("buttonAddSite", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(tree);
			Assert.True(w.Until(f => f.Enabled && add.Enabled && add.Visible));

			// the site dialog opens, and its Close button (which hides it) gives the window back
			w.Keep = f => f is NewSiteForm;
			try
			{
				Click(w, add);
				NewSiteForm site = null;
				Assert.True(w.Until(f => (site = Application.OpenForms.OfType<NewSiteForm>().FirstOrDefault(d => d.Visible)) != null));
				w.Do(f => site.CloseNewSiteForm());
			}
			finally
			{
				w.Keep = f => false;
			}
			int opened = w.Dialogs.Count(d => d.StartsWith("Add a new site:"));
			Click(w, add);
			Assert.True(w.Until(f => w.Dialogs.Count(d => d.StartsWith("Add a new site:")) > opened), string.Join(" | ", w.Dialogs));
		}

		/// <summary>
		/// Clicks a control's left part (the panel it stands in shows that part) where the screen
		/// has it, through the X server.
		/// </summary>
		static void Click(MainWindow _w, Control _control)
		{
			Point point = _w.Get(f => _control.PointToScreen(new Point(8, _control.Height / 2)));
			MainWindow.Mouse("mousemove {0} {1} click 1", point.X, point.Y);
		}
	}
}
