/*
 * Opens the add-site dialog through the connection tree's add-site click handler, waits for it to
 * appear, then checks its Add and Close image buttons and closes it. The checks run inside
 * window.Do, and the handler is posted from there with BeginInvoke, so the test does not wait for
 * the handler to finish. Keep is set to a predicate that matches only NewSiteForm while the test
 * runs. The finally block sets Keep back to one that matches nothing, so the shared window carries
 * no setting into later tests.
 */
using System;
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
	/// The dialogs' image buttons as a user sees them: a face to click, inside the dialog.
	/// </summary>
	[Collection("Port6111")]
	public class FacesTests
	{
		/// <summary>
		/// A single MainWindow instance is shared. Tests in the "Port6111" collection run one after
		/// another, which keeps their use of it from overlapping.
		/// </summary>
		readonly MainWindow window = MainWindow.Shared;

		[Fact]
		public void SiteDialogFromTheTreesAdd_ShowsItsAddAndCloseButtonsInsideIt()
		{
			var tree = window.Field<OutlookTitlebarPanel>("outlookTitlebarWorkMode").ConnectionManagement;
			window.Keep = f => f is NewSiteForm;
			try
			{
				// The handler is posted rather than run inside Do. Do can return before the
				// handler finishes, and the dialog is then found by polling.
				window.Do(f => f.BeginInvoke((MethodInvoker)(() => MainWindowConnectTests.Invoke(tree, "buttonAddSite_Click", tree, EventArgs.Empty))));
				NewSiteForm form = null;
				// The lambda assigns form as a side effect. Until succeeds on the first poll that
				// finds a visible NewSiteForm among the open forms.
				Assert.True(window.Until(f => (form = Application.OpenForms.OfType<NewSiteForm>().FirstOrDefault(x => x.Visible)) != null));
				window.Do(f =>
				{
					foreach (string name in new[] { "buttonAdd", "buttonClose" })
					{
						var button = (GraphicControls.Controls.Buttons.Button)typeof(NewSiteForm).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
						Bitmap face = (Bitmap)button.NormalImage;
						// The button's whole bounds must fit in the client rectangle. The message
						// gives the bounds and client size when this fails.
						Assert.True(form.ClientRectangle.Contains(button.Bounds), name + " " + button.Bounds + " outside " + form.ClientSize);
						// A non-zero alpha at the centre pixel means the face image has drawn
						// content there and is not fully transparent.
						Assert.NotEqual(0, face.GetPixel(face.Width / 2, face.Height / 2).A);
					}
					MainWindowConnectTests.Invoke(form, "buttonClose_Click", form, EventArgs.Empty);
				});
				// The close handler hides the form. Polling continues until Visible turns false.
				Assert.True(window.Until(f => !form.Visible));
			}
			finally
			{
				window.Keep = f => false;
			}
		}
	}
}
