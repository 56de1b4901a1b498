using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CPPWrapper;
using GraphicControls.Controls.PELBETRO_Specific.Connection_Management;
using GraphicControls.Controls.PELBETRO_Specific.OutlookTitlebar;
using GraphicControls.Controls.PELBETRO_Specific.PTZ;
using GraphicControls.Controls.PELBETRO_Specific.Video_Display;
using Recorder;
using Xunit;

namespace Tests
{
	/// <summary>
	/// PTZ from the main window: a view of the Lobby recorder's camera 8, a PTZ camera on the
	/// recorder's hardware page, shown full screen takes the camera; the PTZ panel moves it and
	/// sends it to a preset, which the recorder records. Each test leaves the window disconnected.
	/// </summary>
	[Collection("Port6111")]
	public class MainWindowPtzTests : IDisposable
	{
		readonly MainWindow window = MainWindow.Shared;
		readonly RecorderServer lobby = RecorderServer.Find("127.0.0.3", 17221);
		readonly ConnectionManagement tree;
		readonly Display live;
		readonly PTZ panel;
		readonly int view;

		public MainWindowPtzTests()
		{
			OutlookTitlebarPanel side = window.Field<OutlookTitlebarPanel>("outlookTitlebarWorkMode");
			tree = side.ConnectionManagement;
			panel = side.PTZControlPanel;
			live = window.Field<Display>("displayLive");
			// The Lobby recorder connected from the site tree, its camera 8 dropped on the second screen.
			Assert.True(window.ConnectLobby() && window.Until(f => tree.GetChannelTreeNode("127.0.0.3", 7) != null));
			Drop(7, 1);
			view = window.Get(f => live.GetViewNumber("127.0.0.3", 7));
			Assert.True(window.Until(f => live.Views[view].PTZSupport));
		}

		public void Dispose()
		{
			window.Do(f => { if (live.FullScreen) live.SwitchFullScreen(live.Views[view].ScreenNumber); });
			window.DisconnectLobby();
		}

		/// <summary>Drops a Lobby camera (its index) from the site tree on a screen of the live display.</summary>
		void Drop(int _channel, int _screen)
		{
			window.Do(f =>
			{
				ChannelTreeNode node = (ChannelTreeNode)tree.GetChannelTreeNode("127.0.0.3", _channel);
				((GraphicControls.Controls.Misc.TreeView)node.TreeView).SelectedNodes.Clear();
				((GraphicControls.Controls.Misc.TreeView)node.TreeView).SelectedNodes.Add(node);
				System.Drawing.Rectangle r = live.Screens[_screen].BackgroundRect;
				System.Drawing.Point p = live.PointToScreen(new System.Drawing.Point(r.X + r.Width / 2, r.Y + r.Height / 2));
				window.Call("DragDropTreeControl", live, new DragEventArgs(new DataObject(node), 0, p.X, p.Y, DragDropEffects.All, DragDropEffects.Copy));
			});
		}

		/// <summary>Double-clicks a screen (the second one) of the live display, as the user takes it full screen.</summary>
		void DoubleClickTheView(int _screen = 1)
		{
			window.Do(f =>
			{
				System.Drawing.Rectangle r = live.Screens[_screen].BackgroundRect;
				typeof(Control).GetMethod("OnMouseDown", BindingFlags.Instance | BindingFlags.NonPublic)
					.Invoke(live, new object[] { new MouseEventArgs(MouseButtons.Left, 2, r.X + r.Width / 2, r.Y + r.Height / 2, 0) });
			});
		}

		void Press(string _button, params string[] _handlers)
		{
			Control button = window.Get(f => panel.Controls.Cast<Control>().First(c => c.Text == _button));
			foreach (string handler in _handlers)
				window.Do(f => typeof(Control).GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic)
					.Invoke(button, new object[] { handler == "OnClick" ? EventArgs.Empty : new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 0) }));
		}

		/// <summary>A private control of the PTZ panel.</summary>
		T PanelControl<T>(string _field)
		{
			return (T)typeof(PTZ).GetField(_field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(panel);
		}

		/// <summary>The texts a list of the PTZ panel shows.</summary>
		string[] Listed(string _comboBox)
		{
			return window.Get(f => PanelControl<ComboBox>(_comboBox).Items.Cast<object>().Select(i => PanelControl<ComboBox>(_comboBox).GetItemText(i)).ToArray());
		}

		/// <summary>Clicks a button of the PTZ panel.</summary>
		void Click(string _button)
		{
			window.Do(f => typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(PanelControl<Button>(_button), new object[] { EventArgs.Empty }));
		}

		/// <summary>Clicks a menu item of the panel and types the name it asks for, then OK.</summary>
		void GiveName(MenuItem _item, string _name)
		{
			Form ask = null;
			window.Keep = f => f.Text.EndsWith(" name");
			try
			{
				window.Do(f => f.BeginInvoke((MethodInvoker)(() => _item.PerformClick())));
				Assert.True(window.Until(f => (ask = Application.OpenForms.Cast<Form>().FirstOrDefault(d => d.Modal && d.Text.EndsWith(" name"))) != null));
				window.Do(f =>
				{
					ask.Controls.OfType<TextBox>().Single().Text = _name;
					((Button)ask.AcceptButton).PerformClick();
				});
			}
			finally
			{
				window.Keep = f => false;
			}
		}

		/// <summary>A control of the preset / tour manager.</summary>
		static T ManagerControl<T>(PresetTourManagerForm _manager, string _field)
		{
			return (T)typeof(PresetTourManagerForm).GetField(_field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(_manager);
		}

		[Fact]
		public void PtzOnAFullScreenView_MovesTheCameraToAPresetAndStopsWhenTheViewIsDisabled()
		{
			// Full screen on the view: the window asks for PTZ and the panel takes camera 8.
			DoubleClickTheView();
			Assert.True(window.Until(f => window.Field<int>("nCurrentPtzChannel") == view && panel.Channel == 7));

			int before = lobby.PtzCommands.Count;
			Press("\u2191", "OnMouseDown", "OnMouseUp");
			window.Do(f => ((ComboBox)typeof(PTZ).GetField("comboBoxPreset", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(panel)).SelectedIndex = 2);
			Press("Go", "OnClick");
			I3Wrapper.ParameterFromCSharp(CS_MSG.CS_NONE, null, 0, true);
			Assert.Equal(new[] { "8: PTZ_OPERATION_TILT_UP", "8: STOP", "8: PTZ_OPERATION_PRESET_START 3" }, lobby.PtzCommands.Skip(before));

			// Disabling the view lets the camera go, on the recorder and in the window.
			window.Call("displayLive_OnChannelDisabledHandler", live, new ChannelDisabledEventArgs(view, "127.0.0.3"));
			Assert.True(window.Until(f => window.Field<int>("nCurrentPtzChannel") < 0 && panel.Channel < 0, 5));
			Assert.Equal("PTZ stopped on camera 8", lobby.Log.Last().Text);
		}

		[Fact]
		public void PtzPanel_ShowsWhileCamera8IsShownAlone_AndNotForCamera2()
		{
			DoubleClickTheView();
			Assert.True(window.Until(f => panel.Channel == 7 && panel.Visible));
			// Back to the views; camera 2, no PTZ camera, dropped on the third screen and shown alone.
			window.Do(f => live.SwitchFullScreen(live.Views[view].ScreenNumber));
			Drop(1, 2);
			DoubleClickTheView(2);
			Assert.True(window.Until(f => window.Field<int>("nCurrentPtzChannel") < 0 && !panel.Visible, 5));
		}

		[Fact]
		public void PtzPanel_ListsTheCamerasPresetsAndPatterns_AndADeletedPresetLeavesTheList()
		{
			DoubleClickTheView();
			Assert.True(window.Until(f => panel.Channel == 7));
			// The recorder's named presets take their slots, the others keep their default names.
			Assert.Equal(new[] { "Entrance", "Front desk", "Lifts", "Preset 4" }, Listed("comboBoxPreset").Take(4));
			Assert.Equal(new[] { "Lobby sweep" }, Listed("comboBoxPattern"));

			// The preset list's Delete on the second preset.
			window.Do(f => PanelControl<ComboBox>("comboBoxPreset").SelectedIndex = 1);
			window.Do(f => PanelControl<ContextMenu>("contextMenuPreset").MenuItems[0].PerformClick());
			Assert.True(window.Until(f => Listed("comboBoxPreset")[1] == "Preset 2"));
			Assert.Null(lobby.GetPtzCamera(7).Presets[1]);
		}

		[Fact]
		public void PtzPresets_SavedAndRenamedFromThePresetListAreListed()
		{
			DoubleClickTheView();
			Assert.True(window.Until(f => panel.Channel == 7));
			// The preset list's Save on the fifth preset, named by the user; then its Rename.
			window.Do(f => PanelControl<ComboBox>("comboBoxPreset").SelectedIndex = 4);
			GiveName(PanelControl<ContextMenu>("contextMenuPreset").MenuItems[1], "Reception");
			Assert.True(window.Until(f => Listed("comboBoxPreset")[4] == "Reception"));
			GiveName(PanelControl<ContextMenu>("contextMenuPreset").MenuItems[2], "Front door");
			Assert.True(window.Until(f => Listed("comboBoxPreset")[4] == "Front door"));
			Assert.Equal("Front door", lobby.GetPtzCamera(7).Presets[4]);

			// Deleted again: the slot is empty as the other tests expect it.
			window.Do(f => PanelControl<ContextMenu>("contextMenuPreset").MenuItems[0].PerformClick());
			Assert.True(window.Until(f => Listed("comboBoxPreset")[4] == "Preset 5"));
		}

		[Fact]
		public void PtzPatterns_RecordedSavedRenamedAndDeletedFromThePanel()
		{
			DoubleClickTheView();
			Assert.True(window.Until(f => panel.Channel == 7));
			try
			{
				// Rec with no pattern selected records a new one in the first free slot; the move
				// made meanwhile is kept; End, and the recorded pattern is saved.
				window.Answer = DialogResult.Yes;
				window.Do(f => PanelControl<ComboBox>("comboBoxPattern").SelectedIndex = -1);
				Click("buttonPatternRecord");
				Press("\u2192", "OnMouseDown", "OnMouseUp");
				Click("buttonPatternRecord");
				Assert.True(window.Until(f => Listed("comboBoxPattern").SequenceEqual(new[] { "Lobby sweep", "Pattern 2" })));
				Assert.Equal(new[] { "PTZ_OPERATION_PAN_RIGHT", "STOP" }, lobby.GetPtzCamera(7).PatternMoves[1]);

				// Its Rename and Delete in the pattern list.
				window.Do(f => PanelControl<ComboBox>("comboBoxPattern").SelectedIndex = 1);
				GiveName(PanelControl<ContextMenu>("contextMenuPattern").MenuItems[0], "Stairs");
				Assert.True(window.Until(f => Listed("comboBoxPattern").SequenceEqual(new[] { "Lobby sweep", "Stairs" })));
				window.Do(f => PanelControl<ComboBox>("comboBoxPattern").SelectedIndex = 1);
				window.Do(f => PanelControl<ContextMenu>("contextMenuPattern").MenuItems[1].PerformClick());
				Assert.True(window.Until(f => Listed("comboBoxPattern").SequenceEqual(new[] { "Lobby sweep" })));
				Assert.Null(lobby.GetPtzCamera(7).Patterns[1]);
			}
			finally
			{
				window.Answer = DialogResult.Cancel;
			}
		}

		[Fact]
		public void PtzTours_SavedRenamedChangedAndDeletedInTheManagerAreListed_AndATourOrPatternRunsUntilAManualMove()
		{
			DoubleClickTheView();
			Assert.True(window.Until(f => panel.Channel == 7));
			// The manager on a new tour over presets 1 and 3, five seconds at each; saved again
			// under another name; then with preset 2 too and eight seconds.
			Click("buttonManage");
			PresetTourManagerForm manager = panel.frmPTManager;
			window.Do(f =>
			{
				ManagerControl<TextBox>(manager, "textBoxTourName").Text = "Round";
				ManagerControl<CheckedListBox>(manager, "checkedListBoxPresets").SetItemChecked(0, true);
				ManagerControl<CheckedListBox>(manager, "checkedListBoxPresets").SetItemChecked(2, true);
				ManagerControl<NumericUpDown>(manager, "numericDwellTime").Value = 5;
				ManagerControl<Button>(manager, "buttonSave").PerformClick();
			});
			Assert.True(window.Until(f => Listed("comboBoxTour").SequenceEqual(new[] { "Round" })));
			window.Do(f =>
			{
				ManagerControl<TextBox>(manager, "textBoxTourName").Text = "Night round";
				ManagerControl<Button>(manager, "buttonSave").PerformClick();
			});
			Assert.True(window.Until(f => Listed("comboBoxTour").SequenceEqual(new[] { "Night round" })));
			window.Do(f =>
			{
				ManagerControl<CheckedListBox>(manager, "checkedListBoxPresets").SetItemChecked(1, true);
				ManagerControl<NumericUpDown>(manager, "numericDwellTime").Value = 8;
				ManagerControl<Button>(manager, "buttonSave").PerformClick();
			});
			Assert.True(window.Until(f => ((TouringObject)PanelControl<ComboBox>("comboBoxTour").Items[0]).TourDewellTime == 8));
			Assert.Equal(new[] { 0, 1, 2, -1 }, lobby.GetPtzCamera(7).Tours[0].Presets.Take(4));

			// Run the tour and stop it; run the pattern.
			window.Do(f => PanelControl<ComboBox>("comboBoxTour").SelectedIndex = 0);
			window.Do(f => PanelControl<ComboBox>("comboBoxPattern").SelectedIndex = 0);
			Click("buttonTour");
			Assert.True(window.Until(f => lobby.GetPtzCamera(7).ActiveTour == 0 && PanelControl<Button>("buttonTour").Text == "Stop"));
			Click("buttonTour");
			Assert.True(window.Until(f => lobby.GetPtzCamera(7).ActiveTour == -1 && PanelControl<Button>("buttonTour").Text == "Run"));
			Click("buttonPatternRun");
			Assert.True(window.Until(f => lobby.GetPtzCamera(7).ActivePattern == 0 && PanelControl<Button>("buttonPatternRun").Text == "Stop"));
			// A manual move ends the pattern.
			Press("\u2191", "OnMouseDown", "OnMouseUp");
			Assert.True(window.Until(f => lobby.GetPtzCamera(7).ActivePattern == -1 && PanelControl<Button>("buttonPatternRun").Text == "Run"));

			// The manager's Delete (confirmed) on the tour.
			window.Answer = DialogResult.Yes;
			window.Do(f => ManagerControl<Button>(manager, "buttonDeleteTour").PerformClick());
			window.Answer = DialogResult.Cancel;
			Assert.True(window.Until(f => Listed("comboBoxTour").Length == 0));
			Assert.Null(lobby.GetPtzCamera(7).Tours[0]);
		}

		[Fact]
		public void PtzHeldByAnotherUser_IsRefusedAndTheViewIsFreedAtOnce()
		{
			Assert.True(lobby.StartPtz(4, "guard"));
			try
			{
				DoubleClickTheView();
				// The refusal frees the view without waiting for the window's release timer.
				Assert.True(window.Until(f => window.Field<int>("nExpectedPtzChannel") < 0 && !live.WaitForPTZStarted, 5));
				Assert.True(window.Get(f => window.Field<int>("nCurrentPtzChannel") < 0 && panel.Channel < 0));
			}
			finally
			{
				lobby.StopPtz(4, "guard");
			}
		}
	}
}
