/*
 * Unit tests for the recorder's client panels and helpers. Most tests build one control on its
 * own, drive it through public members, reflection or a loopback socket pair, and check the events
 * it raises and the state it keeps. Protected mouse handlers are called through reflection with
 * made-up coordinates, so no real window messages are needed. The object-search test is the
 * exception: it uses the shared main window and its on-screen pixels, and it sets that window's
 * search back to stopped before it ends.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Windows.Forms;
using CPPWrapper;
using CSEnvironment;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using GraphicControls.Controls.PELBETRO_Specific.Channel_Support_Form;
using GraphicControls.Controls.PELBETRO_Specific.Connection_Management;
using GraphicControls.Controls.PELBETRO_Specific.Dump_Form;
using GraphicControls.Controls.PELBETRO_Specific.Log_View;
using GraphicControls.Controls.PELBETRO_Specific.OutlookTitlebar;
using GraphicControls.Controls.PELBETRO_Specific.PAC_Database_Download;
using GraphicControls.Controls.PELBETRO_Specific.PTZ;
using GraphicControls.Controls.PELBETRO_Specific.Search.Time_Search;
using GraphicControls.Controls.PELBETRO_Specific.Search.Smart_Search;
using GraphicControls.Controls.Misc;
using GraphicControls.Win32;
using Xunit;

namespace Tests
{
	/// <summary>
	/// xUnit runs test classes in one collection one after another, never in parallel. That matters
	/// because the object-search test changes MainWindow.Shared, which other classes in this
	/// collection also use.
	/// </summary>
	[Collection("Port6111")]
	public class PanelsTests
	{
		#region PAC database transfer

		/// <summary>
		/// Listening on port 0 lets the system pick a free port. The client connects before
		/// AcceptSocket, so the accept returns at once. After that the listener is stopped, and
		/// only the two connected sockets stay open.
		/// </summary>
		private static void Connect(out Socket client, out Socket server)
		{
			TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
			listener.Start();
			client = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
			client.Connect(new IPEndPoint(IPAddress.Loopback, ((IPEndPoint)listener.LocalEndpoint).Port));
			server = listener.AcceptSocket();
			listener.Stop();
			// With a 5000 ms receive timeout, a missing reply makes Receive throw instead of
			// blocking the test forever.
			server.ReceiveTimeout = client.ReceiveTimeout = 5000;
		}

		private static string ReadCommand(Socket _socket, out string _payload)
		{
			byte[] payload;
			string command = FileTransferWorker.SplitCommand(FileTransferWorker.ReadFrame(_socket), out payload);
			_payload = Encoding.UTF8.GetString(payload);
			return command;
		}

		[Fact]
		public void FileTransfer_RecorderSideAnswersListAndRefusesFilesOutsideItsFolder()
		{
			Socket client, server;
			Connect(out client, out server);
			// The recorder's end of the connection, serving requests on its own thread.
			Thread recorder = new Thread(new FileTransferWorker(null, server).Receive);
			// From here on, the worker owns the server socket. The test only writes to and reads
			// from the client end.
			recorder.Start();

			// Requests go out as one frame each: little-endian length, then the command text.
			FileTransferWorker.WriteFrame(client, Encoding.UTF8.GetBytes(GLOBAL_VALUE.PCOMMAND_TEXT[(int)GLOBAL_VALUE.PCOMMAND.ATM_FILE_LIST_REQUEST]));
			string payload;
			Assert.Equal("COMMON_FILE_LIST_RESPONSE\u0007", ReadCommand(client, out payload));
			Assert.Equal(FileTransferUtil.PacID + "\u0007", payload.Substring(0, payload.IndexOf('\u0007') + 1));

			// The "..\..\" prefix climbs out of the recorder's folder. The test expects a failure
			// reply instead of the file.
			FileTransferWorker.WriteFrame(client, Encoding.UTF8.GetBytes("COMMON_DATABASE_DOWNLOAD_FILE_REQUEST\u0007..\\..\\etc\\passwd"));
			Assert.Equal("COMMON_FILE_TRANS_FAILED\u0007", ReadCommand(client, out payload));

			// Shutting down the client gives the worker's read an end of stream. The Join then
			// checks that the worker thread finishes within 5 s instead of hanging.
			client.Shutdown(SocketShutdown.Both);
			Assert.True(recorder.Join(5000));
			client.Close();
			server.Close();
		}

		[Fact]
		public void FileTransfer_ClientHandsTheRecordersListToTheDialog()
		{
			Socket client, server;
			Connect(out client, out server);
			using (PACDownloadDB wnd = new PACDownloadDB("127.0.0.3", PAC_TYPE.POS))
			{
				FileTransferWorker worker = new FileTransferWorker(wnd, client);
				FileTransferWorker.WriteFrame(server, Encoding.UTF8.GetBytes(
					"COMMON_FILE_LIST_RESPONSE\u0007PAC1\u0007C:\\Pac\\POS\\2024\\A.mdb'C:\\Pac\\POS\\ReportingDb.mdb'"));
				// Closing the send side lets the worker's read reach end of stream after this one
				// frame. That is what allows Receive to return and the Join to succeed.
				server.Shutdown(SocketShutdown.Send);
				Thread reader = new Thread(worker.Receive);
				reader.Start();
				Assert.True(reader.Join(5000));

				// The companion database is not offered for download; the PAC id names the folder.
				Assert.Equal(1, wnd.ServerDatabaseListBox.Items.Count);
				Assert.Equal("A.mdb", wnd.ServerDatabaseListBox.Items[0].ToString());
				Assert.Equal("PAC1", wnd.strPacID);
			}
			client.Close();
			server.Close();
		}

		[Fact]
		public void FileTransfer_RefusesAnOversizedFrame()
		{
			Socket client, server;
			Connect(out client, out server);
			// Only the 4-byte length prefix is sent, and it claims int.MaxValue bytes.
			// BitConverter uses machine byte order, which is little-endian on x86/x64 and so
			// matches the frame format. The test expects ReadFrame to throw IOException at once
			// rather than wait for a body that never comes.
			server.Send(BitConverter.GetBytes(int.MaxValue));
			Assert.Throws<System.IO.IOException>(() => FileTransferWorker.ReadFrame(client));
			client.Close();
			server.Close();
		}

		#endregion

		#region Log view

		[Fact]
		public void LogView_SelectsTheDayOfTheTreeByDate()
		{
			using (LogView view = new LogView())
			{
				LogTreeNode year = new LogTreeNode(LOG_NODE_TYPE.YEAR, 2024);
				LogTreeNode march = new LogTreeNode(LOG_NODE_TYPE.MONTH, 2024, 3);
				LogTreeNode april = new LogTreeNode(LOG_NODE_TYPE.MONTH, 2024, 4);
				year.Nodes.Add(march);
				year.Nodes.Add(april);
				march.Nodes.Add(new LogTreeNode(LOG_NODE_TYPE.DAY, 2024, 3, 30, "20240330.log"));
				april.Nodes.Add(new LogTreeNode(LOG_NODE_TYPE.DAY, 2024, 4, 2, "20240402.log"));
				// The year→month→day tree is built by hand. Only the day nodes carry a log file
				// name.
				view.AddLogViewTreeNodes(new LogTreeNode[] { year });

				view.SelectDayLog(new DateTime(2024, 4, 2));
				Assert.Equal("20240402.log", view.LogTreeSelectedDay.DayLogFileName);
				view.SelectDayLog(new DateTime(2024, 3, 30));
				Assert.Equal(30, view.LogTreeSelectedDay.Day);

				// A date without a log keeps the day that was selected.
				view.SelectDayLog(new DateTime(2024, 3, 31));
				Assert.Equal("20240330.log", view.LogTreeSelectedDay.DayLogFileName);
			}
		}

		#endregion

		#region PTZ panel

		/// <summary>
		/// Builds a PTZ message for one server and channel that carries a single preset in slot 0.
		/// The 64-sbyte server_name buffer is allocated before the name is copied into it.
		/// </summary>
		private static CSPTZ_CommonMsg PresetMsg(string _server, int _channel, string _preset)
		{
			CSPTZ_CommonMsg msg = new CSPTZ_CommonMsg();
			msg.Init();
			msg.server_name = new sbyte[64];
			StringUtils.CopyStringToSbyteArray(_server, msg.server_name);
			msg.channel_id = _channel;
			StringUtils.CopyStringToSbyteArray(_preset, msg.presetElement[0].chName);
			msg.presetElement[0].nIndex = 0;
			return msg;
		}

		/// <summary>
		/// Calls Control's protected OnMouseDown or OnMouseUp through reflection. The left button
		/// is used at (1,1), so the button's own handling runs without any input from the screen.
		/// </summary>
		private static void Press(Control _button, string _method)
		{
			typeof(Control).GetMethod(_method, BindingFlags.Instance | BindingFlags.NonPublic)
				.Invoke(_button, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 0) });
		}

		[Fact]
		public void PTZ_KeepsOnePresetListPerCameraAndSendsHeldMovesWithTheirDirection()
		{
			using (PTZ panel = new PTZ())
			{
				ArrayList presets = null;
				// Keeps the last preset list the panel hands out, so the checks below see the
				// panel's state after each update.
				panel.OnUpdateVctHolderAllCamHandler += delegate(object s, string ip, ArrayList p, ArrayList t, ArrayList pa, bool a, bool b, bool c) { presets = p; };
				panel.UpdateHolderVector(PresetMsg("10.0.0.1", 2, "door"));
				panel.UpdateHolderVector(PresetMsg("10.0.0.1", 2, "gate"));
				panel.UpdateHolderVector(PresetMsg("10.0.0.2", 2, "hall"));
				Assert.Equal(2, presets.Count);
				PresetHolder first = (PresetHolder)presets[0];
				Assert.Equal("10.0.0.1", first.ServerIP);
				Assert.Equal("gate", ((PresetObject)first.PresetObjectList[0]).PresetName);
				// Removing by server IP leaves only the other camera's holder, which moves to
				// index 0.
				panel.RemovePresetFromVctPresetHolderAllCam("10.0.0.1");
				Assert.Equal("10.0.0.2", ((PresetHolder)presets[0]).ServerIP);
				Assert.Equal(1, presets.Count);

				ArrayList sent = new ArrayList();
				panel.OnPTZOperationChangedHandler += delegate(object s, PTZOperationChangedEventArgs e) { sent.Add(e); };
				Control down = null;
				// The tilt-down button is found by its arrow text (U+2193). Press would fail on
				// null if no child had that text.
				foreach (Control c in panel.Controls)
					if (c.Text == "\u2193")
						down = c;
				Press(down, "OnMouseDown");
				Assert.Equal(0, sent.Count);	// no camera under control
				panel.Channel = 2;
				Press(down, "OnMouseDown");
				Press(down, "OnMouseUp");
				// A press followed by a release gives exactly two events. The press is TILT with
				// Active false and BtnChecked true. The release has BtnChecked false and carries
				// the channel set above.
				PTZOperationChangedEventArgs pressed = (PTZOperationChangedEventArgs)sent[0], released = (PTZOperationChangedEventArgs)sent[1];
				Assert.Equal(PTZ_OP_CODE.TILT, pressed.Operation);
				Assert.False(pressed.Active);
				Assert.True(pressed.BtnChecked);
				Assert.False(released.BtnChecked);
				Assert.Equal(2, released.channelID);
			}
		}

		#endregion

		#region Connection tree

		[Fact]
		public void ConnectionTree_AddsSitesAndKeepsChannelsByIdAndGroupsInOrder()
		{
			using (ConnectionManagement cm = new ConnectionManagement())
			{
				ArrayList actions = new ArrayList();
				cm.ConnectionChanged += delegate(object s, ConnectionChangedEventArgs e) { actions.Add(e.Action); };

				// The test expects each EMS request to raise CONNECT and then CONNECT_REQUEST, so
				// two requests give the four actions in that order.
				cm.EMSRequestConnectToServer("site-b", "10.0.0.2", 17221, "admin", "pw");
				cm.EMSRequestConnectToServer("site-a", "10.0.0.1", 17221, "admin", "pw");
				Assert.Equal(new object[] { CONNECTION_ACTION.CONNECT, CONNECTION_ACTION.CONNECT_REQUEST, CONNECTION_ACTION.CONNECT, CONNECTION_ACTION.CONNECT_REQUEST }, actions.ToArray());
				Assert.Equal("10.0.0.1:17221", cm.GetIPAddressFromID("site-a"));

				ArrayList servers = new ArrayList(new string[] { "10.0.0.2:17221", "10.0.0.1:17221" });
				cm.AddServer("10.0.0.2:17221");
				// The list names both servers, but only one has been added yet. The test expects
				// false now and true once both are added.
				Assert.False(cm.ConnectMultiServer(servers, false));
				cm.AddServer("10.0.0.1:17221");
				Assert.True(cm.ConnectMultiServer(servers, false));
				Assert.Equal(2, cm.ConnectedServerCount);

				// Sites are kept in name order.
				ServerTreeNode connected = cm.ConnectedServersClone();
				Assert.Equal("site-a", connected.Nodes[0].Text);

				string server = "10.0.0.1:17221";
				// Ids used below: sensor 1, then channels 3, 1 and 3 again. Sensors are kept apart
				// from the channel list.
				cm.AddSensor(server, new ChannelTreeNode(1, "door", "", server, true, NODE_DESCRIPTION.SENSOR_NODE, ""));
				cm.AddChannel(server, new ChannelTreeNode(3, "gate", "", server, true, NODE_DESCRIPTION.CHANNEL_NODE, false, ""));
				cm.AddChannel(server, new ChannelTreeNode(1, "hall", "", server, true, NODE_DESCRIPTION.CHANNEL_NODE, false, ""));
				cm.AddChannel(server, new ChannelTreeNode(3, "gate 2", "", server, true, NODE_DESCRIPTION.CHANNEL_NODE, false, ""));

				ArrayList channels = cm.GetChannelTreeNodes(server);
				// Four adds give two channels. A second channel with id 3 replaces "gate" with
				// "gate 2", the channels come back in id order (1, then 3), and each channel names
				// its server by the site name from the EMS request.
				Assert.Equal(2, channels.Count);
				Assert.Equal(1, ((ChannelTreeNode)channels[0]).Id);
				Assert.Equal("gate 2", ((ChannelTreeNode)channels[1]).Name);
				Assert.Equal("site-a", ((ChannelTreeNode)channels[1]).NameOfServer);

				ServerTreeNode tree = cm.GetServerTreeClone(server);
				// The channel group comes first even though the sensor was added first.
				Assert.Equal(NODE_DESCRIPTION.CHANNEL_GROUP, ((GroupTreeNode)tree.Nodes[0]).NodeDesctiption);
				Assert.Equal(NODE_DESCRIPTION.SENSOR_GROUP, ((GroupTreeNode)tree.Nodes[1]).NodeDesctiption);

				cm.RemoveAllChannels(server);
				// Removing the channels also takes the server out of the connected count, which
				// drops from 2 to 1.
				Assert.Equal(1, cm.ConnectedServerCount);
				Assert.Equal(0, cm.GetChannelTreeNodes(server).Count);
			}
		}

		#endregion

		#region Time search

		private static TimeSearch NewTimeSearch()
		{
			TimeSearch ts = new TimeSearch();
			ts.TimeZone = TimeZoneExtended.GetTimeZoneExtendedFromStruct(new TIME_ZONE_INFORMATION());
			// The tests below use this day's midnight as dayStart.
			ts.CurrentDate = new DateTime(2024, 5, 10);
			// 90 px of channel names, 720 px of grid (2 minutes a pixel at the whole-day zoom), 4 px margin.
			ts.Size = new System.Drawing.Size(90 + 720 + 4, 160);
			// 4 rows; the row test below relies on this, since 144 px of grid divided by 4 gives
			// 36 px per row.
			ts.UpdateTimeSearch(4);
			return ts;
		}

		private static void Click(Control _control, int _x, int _y)
		{
			typeof(Control).GetMethod("OnMouseDown", BindingFlags.Instance | BindingFlags.NonPublic)
				.Invoke(_control, new object[] { new MouseEventArgs(MouseButtons.Left, 1, _x, _y, 0) });
		}

		[Fact]
		public void TimeSearch_MapsClicksAndSecondsToMinutesOfTheDayAtEachZoom()
		{
			using (TimeSearch ts = NewTimeSearch())
			{
				// Seconds from the program's UTC epoch to the day's start. Every position below is
				// measured from here.
				double dayStart = new DateTime(2024, 5, 10).Subtract(ENV_CONSTS.UTC_START_DATE).TotalSeconds;
				ts.PlaybackTrackerGlobalPositionInUTCSeconds = dayStart + 90 * 60 + 30;
				Assert.Equal(90, ts.PlaybackTrackerGlobalPosition);
				// Setting 90 min 30 s reads back as minute 90. The seconds are dropped, so the UTC
				// value becomes dayStart + 5400.
				Assert.Equal(dayStart + 90 * 60, ts.PlaybackTrackerGlobalPositionInUTCSeconds);

				TimeSearchChangedEventArgs last = null;
				ts.TimeSearchChanged += delegate(object s, TimeSearchChangedEventArgs e) { last = e; };
				// The click is 300 px into the 720 px grid. At 2 minutes per pixel that is minute
				// 600.
				Click(ts, 90 + 300, 40);
				Assert.Equal(600, ts.PlaybackTrackerGlobalPosition);
				Assert.Equal(TIME_SEARCH_ACTION.TRACKER_POSITION_CHANGED, last.Action);
				Assert.Equal(dayStart + 600 * 60, last.PositionInUTCSeconds);

				// The last zoom shows 96 minutes centred on the position, kept inside the day.
				ts.ZoomInToMax(600);
				Click(ts, 90, 40);
				// 96 minutes over 720 px is 7.5 px a minute. Centred on 600, the window runs from
				// 552 to 648, so pixel 0 maps to 552 and pixel 360 maps to 552 + 48 = 600.
				Assert.Equal(552, ts.PlaybackTrackerGlobalPosition);
				Click(ts, 90 + 360, 40);
				Assert.Equal(600, ts.PlaybackTrackerGlobalPosition);
				// Centred on 1430, the window would end at 1478, past the day's 1440. It is
				// shifted back to 1344–1440, so pixel 719 maps to 1344 + 95.9, which truncates to
				// 1439.
				ts.ZoomInToMax(1430);
				Click(ts, 90 + 719, 40);
				Assert.Equal(1439, ts.PlaybackTrackerGlobalPosition);
			}
		}

		[Fact]
		public void TimeSearch_IndividualTrackersMoveOnlyTheirRowAndChannelNamesSelect()
		{
			using (TimeSearch ts = NewTimeSearch())
			{
				ts.GlobalTracker = false;
				// Rows are 36 px high (144 px of grid below the 18 px header, 4 rows).
				Click(ts, 90 + 300, 18 + 2 * 36 + 5);
				Assert.Equal(ts.GetPlaybackTrackerIndividualPositionInUTCSeconds(0) + 600 * 60, ts.GetPlaybackTrackerIndividualPositionInUTCSeconds(2));
				Assert.Equal(0, ts.PlaybackTrackerGlobalPosition);

				// x = 10 lies in the 90 px name column, and the y falls in row 1. Selecting it
				// sets mask bit 1, which gives 2.
				Click(ts, 10, 18 + 36 + 5);
				Assert.Equal(2ul, ts.SelectedChannelsMask);
				ts.SetCanSelectChannels(false);
				// With selection turned off, clicking row 0 leaves the mask unchanged at 2.
				Click(ts, 10, 18 + 5);
				Assert.Equal(2ul, ts.SelectedChannelsMask);
			}
		}

		#endregion

		#region Export session

		[Fact]
		public void DumpSession_NewStatusRestartsProgressAndBadProgressIsDropped()
		{
			// The session is created without a form, with status REQUESTED, so the ACTIVE below
			// counts as a new status.
			DumpSessionListViewItem session = new DumpSessionListViewItem((DumpForm)null, 7, "job", false, false, "10.0.0.1",
				3ul, "D:\\out", 1, EXPORT_FORMAT.I3DVR, EXPORT_DESTINATION.LOCAL, 0, 100, 200, DUMP_SESSION_STATUS.REQUESTED);
			session.SessionStatus = DUMP_SESSION_STATUS.ACTIVE;
			session.Progress = 0.5f;
			session.Progress = 1.2f;
			// The test expects the progress of 1.2 to be dropped, leaving 0.5 in place.
			Assert.Equal(0.5f, session.Progress);

			// The same status again keeps the progress; a new one starts it from 0.
			session.SessionStatus = DUMP_SESSION_STATUS.ACTIVE;
			Assert.Equal(0.5f, session.Progress);
			session.SessionStatus = DUMP_SESSION_STATUS.FINISHED;
			Assert.Equal(0f, session.Progress);
			Assert.Equal(DUMP_SESSION_STATUS.FINISHED, session.SessionStatus);
		}

		#endregion

		#region Channel support

		/// <summary>
		/// Searches only the dialog's direct children, by exact text. It returns null if none
		/// matches.
		/// </summary>
		private static Control ChannelSupportButton(ChannelSupport _dlg, string _text)
		{
			foreach (Control c in _dlg.Controls)
				if (c.Text == _text)
					return c;
			return null;
		}

		[Fact]
		public void ChannelSupport_StartsFromThePalModeItIsGiven()
		{
			using (ChannelSupport dlg = new ChannelSupport())
			{
				ChannelSupportEventArgs format = null;
				dlg.videoFormatEvent += delegate(object s, ChannelSupportEventArgs e) { format = e; };
				// This three-argument SetInitData makes OK raise videoFormatEvent. The
				// two-argument form below makes it raise channelSupportEvent instead.
				dlg.SetInitData(16, true, true);
				// PerformClick only raises Click when the control can be selected. The dialog
				// therefore has to be shown first.
				dlg.Show();
				((Button)ChannelSupportButton(dlg, "OK")).PerformClick();
				Assert.True(format.PALMODE);
				Assert.Equal(16, format.NUMOFCHANNELS);
			}
		}

		[Fact]
		public void ChannelSupport_ReportsTheCountTheUserPicks()
		{
			using (ChannelSupport dlg = new ChannelSupport())
			{
				ChannelSupportEventArgs count = null;
				dlg.channelSupportEvent += delegate(object s, ChannelSupportEventArgs e) { count = e; };
				dlg.SetInitData(16, true);
				dlg.Show();
				// The count given is the one checked; the user picks 10 instead.
				Assert.True(((RadioButton)ChannelSupportButton(dlg, "16 channels")).Checked);
				Assert.False(((RadioButton)ChannelSupportButton(dlg, "10 channels")).Checked);
				((RadioButton)ChannelSupportButton(dlg, "10 channels")).PerformClick();
				((Button)ChannelSupportButton(dlg, "OK")).PerformClick();
				Assert.Equal(10, count.NUMOFCHANNELS);
				Assert.True(count.PALMODE);
			}
		}

		#endregion

		#region Object search

		[Fact]
		public void ObjectSearch_OnceStarted_ShowsTheStopFaceOfItsStartButton()
		{
			MainWindow window = MainWindow.Shared;
			SmartSearch smart = window.Field<SmartSearch>("smartSearch");
			// The private Start/Stop button is read through reflection so its image can be
			// compared with the screen.
			var start = (GraphicControls.Controls.Buttons.Button)typeof(SmartSearch).GetField("buttonStartStop", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(smart);
			// Opens the object search panel. The same handler runs again in finally, after the
			// state is set to STOPPED.
			window.Call("buttonSmartSearch_Click", window.Form, EventArgs.Empty);
			try
			{
				// The engine's first progress report of a search turns Start into Stop: its face is
				// on the screen.
				smart.SetSmartSearchPro(1);
				// The image is read on the window's thread through Get, because it belongs to a
				// control.
				System.Drawing.Bitmap face = window.Get(f => (System.Drawing.Bitmap)start.Image);
				Assert.NotNull(face);
				// Until polls until the screen pixel at the button's middle equals the same pixel
				// of the Stop image, which shows the new face has been drawn. Only that one pixel
				// is compared.
				Assert.True(window.Until(f =>
				{
					using (System.Drawing.Bitmap shot = new System.Drawing.Bitmap(start.Width, start.Height))
					using (System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(shot))
					{
						g.CopyFromScreen(start.PointToScreen(System.Drawing.Point.Empty), System.Drawing.Point.Empty, start.Size);
						return shot.GetPixel(start.Width / 2, start.Height / 2) == face.GetPixel(start.Width / 2, start.Height / 2);
					}
				}), "Stop is not seen");
			}
			finally
			{
				smart.SetSmartSearchState(SMART_SEARCH_STATE.STOPPED);
				window.Call("buttonSmartSearch_Click", window.Form, EventArgs.Empty);
			}
		}

		#endregion
	}
}
