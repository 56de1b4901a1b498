using System.Drawing;
using System.Windows.Forms;
using GraphicControls.Controls.PELBETRO_Specific.Connection_Management;
using GraphicControls.Controls.PELBETRO_Specific.OutlookTitlebar;
using GraphicControls.Controls.PELBETRO_Specific.Video_Display;
using Xunit;

namespace Tests
{
	/// <summary>
	/// A camera dragged from the site tree onto the live display with the mouse: the X server's
	/// pointer, moved by xdotool, as the user moves it.
	/// </summary>
	[Collection("Port6111")]
	public class MainWindowDragTests
	{
		readonly MainWindow w = MainWindow.Shared;

		[Fact]
		public void ACameraDraggedWithTheMouseOntoAViewShowsLiveVideo()
		{
			ConnectionManagement tree = w.Field<OutlookTitlebarPanel>("outlookTitlebarWorkMode").ConnectionManagement;
			Display live = w.Field<Display>("displayLive");
			Assert.True(w.ConnectLobby() && w.Until(f => tree.GetChannelTreeNode("127.0.0.3", 1) != null));
			Point from = w.Get(f =>
			{
				TreeNode node = tree.GetChannelTreeNode("127.0.0.3", 1);
				node.EnsureVisible();
				return node.TreeView.PointToScreen(new Point(node.Bounds.X + node.Bounds.Width / 2, node.Bounds.Y + node.Bounds.Height / 2));
			});
			Point to = w.Get(f =>
			{
				Rectangle r = live.Screens[1].BackgroundRect;
				return live.PointToScreen(new Point(r.X + r.Width / 2, r.Y + r.Height / 2));
			});

			// Pressed on Camera 2 and moved out of the tree, then over the second view in small
			// steps: the highlight the display lays over the view is under the pointer from the
			// second step on, and the release is over it.
			MainWindow.Mouse("mousemove {0} {1} mousedown 1", from.X, from.Y);
			MainWindow.Mouse("mousemove {0} {1}", from.X + 10, from.Y);
			for (int step = 7; step >= 0; step--)
				MainWindow.Mouse("mousemove {0} {1}", to.X - 2 * step, to.Y);
			MainWindow.Mouse("mouseup 1");

			Assert.True(w.Until(f => live.GetViewNumber("127.0.0.3", 1) >= 0));
			int shown = w.Get(f => live.GetViewNumber("127.0.0.3", 1));
			Assert.Equal(1, w.Get(f => live.Views[shown].ScreenNumber));
			Assert.True(w.Until(f => live.Views[shown].ChannelAttr.LastFrameTimeInUtcSeconds > 0));
			w.DisconnectLobby();
		}
	}
}
