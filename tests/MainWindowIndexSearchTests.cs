using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using GraphicControls.Controls.PELBETRO_Specific.Search.CSM_search;
using GraphicControls.Controls.PELBETRO_Specific.Search.Time_Search;
using GraphicControls.Controls.PELBETRO_Specific.Video_Display;
using Xunit;

namespace Tests
{
	/// <summary>
	/// The index search's motion band, by its checks, as the user finds it: the Lobby connected,
	/// search entered, cameras 2 and 3 dropped on the first two views of the search display, the
	/// index search opened on the motion band.
	/// </summary>
	[Collection("Port6111")]
	public class MainWindowIndexSearchTests : IDisposable
	{
		readonly MainWindow window = MainWindow.Shared;
		readonly CheckedListBox motions, cameras;
		readonly ListView results;

		public MainWindowIndexSearchTests()
		{
			var tree = window.Field<GraphicControls.Controls.PELBETRO_Specific.OutlookTitlebar.OutlookTitlebarPanel>("outlookTitlebarWorkMode").ConnectionManagement;
			Assert.True(window.ConnectLobby() && window.Until(f => tree.GetChannelTreeNodes("127.0.0.3").Count > 0), "not connected");
			var button = window.Field<GraphicControls.Controls.Buttons.ButtonToggleMulti>("buttonSearchMode");
			Assert.True(window.Until(f => button.Enabled), "the Search button stays disabled");
			window.Do(f => button.Active = true);
			// The drops wait until search is entered and the engine has answered it, as a user does.
			Assert.True(window.Until(f => f.WorkMode == CSEnvironment.WORK_MODE.SEARCH));
			MainWindow.Settle();
			Display display = window.Field<Display>("displaySearch");
			TimeSearch timeSearch = window.Field<TimeSearch>("timeSearch");
			for (int screen = 0; screen < 2; screen++)
			{
				Assert.True(window.Until(f => tree.GetChannelTreeNode("127.0.0.3", screen + 1) != null), "no camera in the tree");
				window.DropCamera(display, screen + 1, screen);
				Assert.True(window.Until(f => (timeSearch.SearchVisibleChannelsMask & (1ul << screen)) != 0), "the camera's row is not on the time line");
			}
			var csmSearch = window.Field<CSMSearch>("csmSearch");
			object band = window.Get(f => csmSearch.GetType().GetField("motionSearch", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(csmSearch));
			Func<string, CheckedListBox> list = name => window.Get(f => (CheckedListBox)band.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(band));
			motions = list("checkedListBox1");
			cameras = list("checkedListBox2");
			var found = window.Field<CSMSearchResult>("csmSearchResult");
			results = window.Get(f => (ListView)found.GetType().GetField("listViewResults", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(found));
			window.Do(f => window.Field<GraphicControls.Controls.Buttons.Button>("buttonCSMSearch").PerformClick());
			window.Do(f => ((GraphicControls.Controls.Misc.OutlookBar)csmSearch.GetType().GetField("outlookBar", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(csmSearch)).SelectedBand = 2);
			// Once the engine has answered the opening (a reply code sent as a request is one it
			// ignores), the list holds the motions of the day.
			CPPWrapper.I3Wrapper.ParameterFromCSharp(CPPWrapper.CS_MSG.CS_SETUP_RESPONSE_GET_HARDWARE, null, 0, true);
			Assert.True(window.Until(f => Motion(1) >= 0 && Motion(2) >= 0), "the two cameras' motions are not offered");
		}

		public void Dispose()
		{
			window.Do(f =>
			{
				foreach (int i in motions.CheckedIndices.Cast<int>().ToArray())
					motions.SetItemChecked(i, false);
				var csmSearch = window.Field<CSMSearch>("csmSearch");
				((GraphicControls.Controls.Misc.OutlookBar)csmSearch.GetType().GetField("outlookBar", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(csmSearch)).SelectedBand = 0;
			});
			window.Call("buttonCSMSearch_Click", window.Form, EventArgs.Empty);
			window.DisconnectLobby();
		}

		/// <summary>The place of the camera's (recorder channel's) motion box in the motion list.</summary>
		int Motion(int _channel)
		{
			return motions.Items.Cast<SensorMotionItem>().ToList().FindIndex(m => m.ChannelId == _channel);
		}

		/// <summary>The cameras (recorder channels) of the listed results, one for each row.</summary>
		int[] Listed()
		{
			return results.Items.Cast<CSMListViewItem>().Select(i => i.SensorMotion.ChannelId).ToArray();
		}

		[Fact]
		public void EachCamerasMotionBox_IsLabelledWithItsOwnMotion()
		{
			string[] labels = window.Get(f => new[] { 1, 2 }.Select(ch => motions.Items[Motion(ch)].ToString().Split(';')[0]).ToArray());
			Assert.NotEqual(labels[0], labels[1]);
		}

		[Fact]
		public void TheMotionBand_TakesTheSearchModeItIsGiven()
		{
			var csmSearch = window.Field<CSMSearch>("csmSearch");
			var band = (SensorMotionSearch)csmSearch.GetType().GetField("motionSearch", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(csmSearch);
			window.Do(f => band.SearchMode = SEARCH_MODE.BY_CHANNEL);
			Assert.Equal(SEARCH_MODE.BY_CHANNEL, window.Get(f => band.SearchMode));
			window.Do(f => band.SearchMode = SEARCH_MODE.BY_SENSOR_MOTION);
			Assert.Equal(SEARCH_MODE.BY_SENSOR_MOTION, window.Get(f => band.SearchMode));
			Assert.True(window.Get(f => Motion(2)) >= 0, "the motions are not offered again");
		}

		[Fact]
		public void ACamerasBox_TicksWithOneClick()
		{
			// One click of the mouse on the box of a line not selected yet, as the user clicks.
			System.Drawing.Point box = window.Get(f => { var r = motions.GetItemRectangle(Motion(2)); return motions.PointToScreen(new System.Drawing.Point(r.X + 6, r.Y + r.Height / 2)); });
			MainWindow.Mouse("mousemove {0} {1} click 1", box.X, box.Y);
			Assert.True(window.Until(f => motions.GetItemChecked(Motion(2)), 3), "not ticked, selected " + window.Get(f => motions.SelectedIndex));
		}

		[Fact]
		public void ACheckedMotion_IsSearchedOnItsOwnCameraOnly()
		{
			window.Do(f => motions.SetItemChecked(Motion(2), true));
			Assert.True(window.Until(f => Listed().Length > 0), "camera 3's motion events not listed");
			Assert.Equal(new[] { 2 }, window.Get(f => Listed().Distinct().ToArray()));
			// Its rows name the motion and the camera, as the box does.
			Assert.Equal(window.Get(f => motions.Items[Motion(2)].ToString()), window.Get(f => results.Items[0].SubItems[2].Text));
		}

		[Fact]
		public void UntickingACamerasMotion_TakesItsResultsOut()
		{
			window.Do(f => { motions.SetItemChecked(Motion(1), true); motions.SetItemChecked(Motion(2), true); });
			Assert.True(window.Until(f => Listed().Contains(1) && Listed().Contains(2)), "the two cameras' motion events not listed");
			window.Do(f => motions.SetItemChecked(Motion(2), false));
			Assert.True(window.Until(f => Listed().Contains(1) && !Listed().Contains(2)), "camera 3's results stay: " + window.Get(f => Listed().Count(ch => ch == 2)));
		}

		[Fact]
		public void ACameraCheckedInTheOtherList_DoesNotListItsEventsTwice()
		{
			window.Do(f => motions.SetItemChecked(Motion(2), true));
			Assert.True(window.Until(f => Listed().Length > 0 && cameras.Items.Count > 0), "camera 3 not offered");
			window.Do(f => cameras.SetItemChecked(0, true));
			Func<bool> twice = () => results.Items.Cast<CSMListViewItem>().GroupBy(i => i.BeginTimeInUtcSeconds + "/" + i.SensorMotion.ChannelId).Any(g => g.Count() > 1);
			Assert.False(window.Until(f => twice(), 3), "listed twice");
			// Unticked again, the checked motion's events stay listed (the recorder may have
			// recorded a new one meanwhile). The list is read once the engine has answered (each
			// answer empties the list, then fills it).
			CPPWrapper.I3Wrapper.ParameterFromCSharp(CPPWrapper.CS_MSG.CS_SETUP_RESPONSE_GET_HARDWARE, null, 0, true);
			int listed = window.Get(f => Listed().Length);
			window.Do(f => cameras.SetItemChecked(0, false));
			CPPWrapper.I3Wrapper.ParameterFromCSharp(CPPWrapper.CS_MSG.CS_SETUP_RESPONSE_GET_HARDWARE, null, 0, true);
			Assert.True(window.Get(f => Listed().Length) >= listed, "the checked motion's events went: " + listed + " then " + window.Get(f => Listed().Length));
		}
	}
}
