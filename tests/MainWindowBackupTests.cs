using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CPPWrapper;
using CSEnvironment;
using GraphicControls.Controls.PELBETRO_Specific.Dump_Form;
using GraphicControls.Controls.PELBETRO_Specific.Main_Form;
using GraphicControls.Controls.PELBETRO_Specific.Schedule_Backup;
using GraphicControls.Controls.PELBETRO_Specific.Video_Display;
using Xunit;

namespace Tests
{
	/// <summary>
	/// The backup jobs of the main window, connected to the Lobby recorder: the backup (dump)
	/// form's sessions and the exit warning while one runs, instant backup from a live view,
	/// scheduled backup jobs, offline search of a backup clip. Each test leaves the window
	/// disconnected.
	/// </summary>
	[Collection("Port6111")]
	public class MainWindowBackupTests : IDisposable
	{
		readonly MainWindow window = MainWindow.Shared;
		readonly string folder = Path.Combine(Path.GetTempPath(), "backup-" + Guid.NewGuid().ToString("N"));

		public MainWindowBackupTests()
		{
			Directory.CreateDirectory(folder);
			var tree = window.Field<GraphicControls.Controls.PELBETRO_Specific.OutlookTitlebar.OutlookTitlebarPanel>("outlookTitlebarWorkMode").ConnectionManagement;
			Assert.True(window.ConnectLobby() && window.Until(f => tree.GetChannelTreeNodes("127.0.0.3").Count > 0), "not connected");
		}

		public void Dispose()
		{
			window.DisconnectLobby();
			Directory.Delete(folder, true);
		}

		/// <summary>A private field of a control.</summary>
		static T Field<T>(object _control, string _name)
		{
			return (T)_control.GetType().GetField(_name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(_control);
		}

		/// <summary>Calls a handler of a control as its button would.</summary>
		static void Click(object _control, string _handler, object _sender)
		{
			_control.GetType().GetMethod(_handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(_control, new object[] { _sender, EventArgs.Empty });
		}

		/// <summary>
		/// The Search button pressed and camera 1 of the Lobby dragged from the site tree onto the
		/// first screen of the search display, so the backup form offers it.
		/// </summary>
		void EnterSearch()
		{
			var button = window.Field<GraphicControls.Controls.Buttons.ButtonToggleMulti>("buttonSearchMode");
			Assert.True(window.Until(f => button.Enabled), "the Search button stays disabled");
			window.Do(f => button.Active = true);
			Assert.True(window.Until(f => f.WorkMode == WORK_MODE.SEARCH));
			Display display = window.Field<Display>("displaySearch");
			var tree = window.Field<GraphicControls.Controls.PELBETRO_Specific.OutlookTitlebar.OutlookTitlebarPanel>("outlookTitlebarWorkMode").ConnectionManagement;
			Assert.True(window.Until(f => tree.GetChannelTreeNode("127.0.0.3", 0) != null), "no camera in the tree");
			DropCamera();
		}

		/// <summary>Camera _camera + 1 of the Lobby (camera 1) dragged from the site tree onto screen _screen of the search display (the first).</summary>
		void DropCamera(int _camera = 0, int _screen = 0)
		{
			Display display = window.Field<Display>("displaySearch");
			var tree = window.Field<GraphicControls.Controls.PELBETRO_Specific.OutlookTitlebar.OutlookTitlebarPanel>("outlookTitlebarWorkMode").ConnectionManagement;
			window.Do(f =>
			{
				TreeNode node = tree.GetChannelTreeNode("127.0.0.3", _camera);
				var view = (GraphicControls.Controls.Misc.TreeView)node.TreeView;
				view.SelectedNodes.Clear();
				view.SelectedNodes.Add(node);
				System.Drawing.Rectangle r = display.Screens[_screen].BackgroundRect;
				System.Drawing.Point p = display.PointToScreen(new System.Drawing.Point(r.X + r.Width / 2, r.Y + r.Height / 2));
				window.Call("DragDropTreeControl", display, new DragEventArgs(new DataObject(node), 0, p.X, p.Y, DragDropEffects.All, DragDropEffects.Copy));
			});
			Assert.True(window.Until(f => (display.DisplayChannelMask & (1UL << _camera)) != 0), "camera " + (_camera + 1) + " is not on the search display");
		}

		/// <summary>
		/// The backup form opened from search, with camera 1 on the search display (and what
		/// _inSearch does there): the Backup button opens it as a modal dialog (which the harness
		/// closes, back to search); the Backup menu's SHOW brings it up again, without a modal loop.
		/// </summary>
		DumpForm OpenDumpForm(Action _inSearch = null)
		{
			EnterSearch();
			if (_inSearch != null)
				_inSearch();
			DumpForm form = window.Field<DumpForm>("dumpForm");
			window.Call("buttonDumpForm_Click", window.Form, EventArgs.Empty);
			Type action = typeof(ClientInterface.MainForm).GetNestedType("OpenDumpFormThreadState", BindingFlags.NonPublic).GetNestedType("ACTION");
			window.Call("StartOpenDumpForm", Enum.Parse(action, "SHOW"));
			return form;
		}

		/// <summary>
		/// Camera 1 from _start to _end (UTC seconds) to _destination (local storage: _name in the
		/// test's folder) filled in the backup form as the user fills it, then Add, which asks the
		/// recorder for data in the span and lists the session.
		/// </summary>
		void AddSession(DumpForm _form, double _start, double _end, EXPORT_DESTINATION _destination, string _name = null)
		{
			window.Do(f =>
			{
				Field<CheckedListBox>(_form, "checkedListBoxChannels").SetItemChecked(0, true);
				Field<GraphicControls.Controls.Misc.DateTimePickerExtended>(_form, "dateTimeEnd").UTCInDouble = _end;
				Field<GraphicControls.Controls.Misc.DateTimePickerExtended>(_form, "dateTimeStart").UTCInDouble = _start;
				// Again, as the form keeps the end after the start: an end not after the start the
				// form opened at (the search time) was moved to just after it.
				Field<GraphicControls.Controls.Misc.DateTimePickerExtended>(_form, "dateTimeEnd").UTCInDouble = _end;
				object destination = Field<object>(_form, "dumpExportDestination");
				destination.GetType().GetProperty("ExportDestination", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(destination, _destination);
				if (_name != null)
					destination.GetType().GetProperty("DestinationName", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(destination, folder.Replace('/', '\\') + "\\" + _name);
				Click(_form, "buttonAddStreamBackupSession_Click", Field<object>(_form, "buttonAdd"));
			});
		}

		/// <summary>The backup form's sessions removed, and the form closed when it shows.</summary>
		void ClearDumpForm(DumpForm _form, ListView _sessions)
		{
			window.Do(f =>
			{
				foreach (DumpSessionListViewItem item in _sessions.Items.Cast<DumpSessionListViewItem>().ToArray())
					_form.RemoveDumpSession(item.DisplayID);
				if (_form.Visible)
					_form.CloseDumpForm();
			});
		}

		[Fact]
		public void BackupForm_ExportsASessionToTheChosenFolder_WithProgress_UntilStopped()
		{
			DumpForm form = OpenDumpForm();
			ListView sessions = window.Get(f => Field<ListView>(form, "listViewDumpSessions"));
			Func<DumpSessionListViewItem> session = () => window.Get(f => sessions.Items.Cast<DumpSessionListViewItem>().FirstOrDefault());
			try
			{
				Assert.True(window.Get(f => form.Visible));
				// Camera 1, the last twelve hours, to local storage in the folder; Add asks the
				// recorder for data in the span and lists the session.
				double now = Math.Floor((DateTime.UtcNow - ENV_CONSTS.UTC_START_DATE).TotalSeconds);
				AddSession(form, now - 12 * 3600, now - 600, EXPORT_DESTINATION.LOCAL, "Backup");
				Assert.True(window.Until(f => session() != null), "the session is not listed; dialogs: " + string.Join(" | ", window.Dialogs));
				Assert.Equal(DUMP_SESSION_STATUS.READY, window.Get(f => session().SessionStatus));

				// Start: the recorder runs it, the row shows its progress, the backup light is on
				// and the file grows in the folder.
				window.Do(f => Click(form, "buttonStartStreamBackup_Click", Field<object>(form, "buttonStart")));
				Assert.True(window.Until(f => session().SessionStatus == DUMP_SESSION_STATUS.ACTIVE && session().Progress > 0f), "no progress: " + window.Get(f => session().SessionStatus));
				Assert.True(window.Get(f => window.Field<PictureBox>("backupIndicate").Visible && form.HasRunningSession("")));
				string file = Directory.GetFiles(Path.Combine(folder, "Backup.i3d"), "*.bak").Single();
				Assert.True(window.Until(f => new FileInfo(file).Length > 100));

				// Exit while it runs: after the exit question (answered OK) comes the running
				// backup's warning, and cancelling that keeps the window.
				int before = window.Dialogs.Length;
				window.Answer = DialogResult.OK;
				try
				{
					window.Form.BeginInvoke(new MethodInvoker(() => window.Call("buttonClose_Click", window.Form, EventArgs.Empty)));
					DateTime end = DateTime.Now.AddSeconds(10);
					while (window.Dialogs.Length == before && DateTime.Now < end)
						System.Threading.Thread.Sleep(5);
					window.Answer = DialogResult.Cancel;
					Assert.True(window.Until(f => window.Dialogs.Length == before + 2), "no running-backup warning: " + string.Join(" | ", window.Dialogs.Skip(before)));
				}
				finally
				{
					window.Answer = DialogResult.Cancel;
				}
				Assert.False(window.Field<bool>("isExitRemote"));

				// Stop: the session ends before its span and the light goes out.
				window.Do(f => Click(form, "buttonStopCancelStreamBackup_Click", Field<object>(form, "buttonStop")));
				Assert.True(window.Until(f => session().SessionStatus == DUMP_SESSION_STATUS.STOPPED), "not stopped: " + window.Get(f => session().SessionStatus));
				Assert.True(window.Get(f => session().Progress < 1f && !window.Field<PictureBox>("backupIndicate").Visible && !form.HasRunningSession("")));
			}
			finally
			{
				ClearDumpForm(form, sessions);
			}
		}
		/// <summary>Camera 1's frame at the tracker, its view full screen: the form offers the snapshot.</summary>
		DumpForm OpenSnapshotDumpForm()
		{
			Display display = window.Field<Display>("displaySearch");
			return OpenDumpForm(() =>
			{
				window.Call("calendar_OnDateChangedHandler", null, null);
				var timeSearch = window.Field<GraphicControls.Controls.PELBETRO_Specific.Search.Time_Search.TimeSearch>("timeSearch");
				Assert.True(window.Until(f => timeSearch.IsRecordedData() != 0));
				window.Do(f => timeSearch.GenerateOnTrackerChangedEvent());
				Assert.True(window.Until(f => display.Views[0].ChannelAttr.LastFrameTimeInUtcSeconds > 0));
				window.Do(f => display.FullScreenView = display.Views[0]);
			});
		}

		[Fact]
		public void BackupForm_OfAPausedFullScreenFrame_LiesOnTheWorkModeTabs_WithEveryButtonInFront()
		{
			DumpForm form = OpenSnapshotDumpForm();
			try
			{
				Assert.True(window.Get(f => form.Visible && form.SnapshotBackupEnabled && Field<Control>(form, "panelBackupSnapShot").Visible));
				// The view's frame is the snapshot it shows.
				Assert.True(window.Until(f => Field<GraphicControls.Controls.Misc.PictureBoxEnhanced>(form, "pictureBoxSnapshotImage").Image != null), "the snapshot does not load");
				// Saved to a file named as "..." names it (a Windows path), it is written there.
				window.Do(f =>
				{
					Field<Control>(form, "textSnapshotFileName").Text = folder.Replace('/', '\\') + "\\Snap.jpg";
					Click(form, "buttonSaveSnapshotBackup_Click", Field<object>(form, "buttonSaveSnapshotBackup"));
				});
				Assert.True(window.Until(f => File.Exists(Path.Combine(folder, "Snap.jpg"))), "the snapshot is not written; dialogs: " + string.Join(" | ", window.Dialogs));
				// Sized to the search tab: on the work-mode tabs, each shown button inside it and
				// under no other control.
				Control tabs = window.Field<Control>("tabControlWorkMode");
				Assert.True(window.Get(f => tabs.RectangleToScreen(tabs.ClientRectangle).Contains(form.Bounds)), window.Get(f => form.Bounds + " off " + tabs.RectangleToScreen(tabs.ClientRectangle)));
				string[] hidden = window.Get(f => form.Controls.Cast<Control>().Where(c => c is GraphicControls.Controls.Buttons.Button && c.Visible
					&& (!form.ClientRectangle.Contains(c.Bounds) || form.Controls.Cast<Control>().Take(form.Controls.GetChildIndex(c)).Any(o => o.Visible && o.Bounds.IntersectsWith(c.Bounds))))
					.Select(c => c.Name + " " + c.Bounds).ToArray());
				Assert.Empty(hidden);
			}
			finally
			{
				ClearDumpForm(form, window.Get(f => Field<ListView>(form, "listViewDumpSessions")));
			}
		}

		[Fact]
		public void BackupForm_SnapshotToEMail_ThenEMailBackupOff_IsToALocalFileAgain()
		{
			DumpForm form = OpenSnapshotDumpForm();
			var destination = window.Get(f => Field<GraphicControls.Controls.ComboBoxes.ComboBoxFlat.ComboBox>(form, "comboBoxSnapshotExportDestination"));
			try
			{
				// E-mail picked, then e-mail backup turned off, as offline search does: local
				// storage, the one destination left, is picked, with the file name picking it gives
				// (its folder, the JPEG format's) and without the e-mail label.
				window.Do(f => destination.SelectedIndex = 1);
				window.Do(f => form.EnableEmailBackup = false);
				Assert.Equal(new object[] { 1, 0, @"D:\i3dvr Backup\Snapshot.jpg", false }, window.Get(f => new object[] { destination.Items.Count, destination.SelectedIndex,
					Field<Control>(form, "textSnapshotFileName").Text, Field<Control>(form, "labelSnapshotEmailAddress").Visible }));
			}
			finally
			{
				window.Do(f => form.EnableEmailBackup = true);
				ClearDumpForm(form, window.Get(f => Field<ListView>(form, "listViewDumpSessions")));
			}
		}

		[Fact]
		public void BackupForm_ToCdDvd_AsksForADiscUntilOneWithRoomIsIn_ThenWritesTheSessionOnIt()
		{
			DumpForm form = OpenDumpForm();
			ListView sessions = window.Get(f => Field<ListView>(form, "listViewDumpSessions"));
			Func<DumpSessionListViewItem> session = () => window.Get(f => sessions.Items.Cast<DumpSessionListViewItem>().FirstOrDefault());
			Func<SimpleMsgBox> box = () => window.Field<SimpleMsgBox>("msgBox");
			// The disc writer's drive as the [disc] section of a settings file sets it; the
			// recorders' own settings file puts its disc back.
			string settings = Path.Combine(Path.GetDirectoryName(typeof(Recorder.RecorderServer).Assembly.Location), "Recorders.ini");
			Action<string> drive = section =>
			{
				File.WriteAllText(Path.Combine(folder, "drive.ini"), "[disc]\n" + section + "\n");
				Recorder.RecorderServer.Load(Path.Combine(folder, "drive.ini"));
			};
			string written = null;
			try
			{
				// Camera 1, the half hour before the last ten minutes, to CD/DVD: added, then
				// started with no disc in the drive: once exported, the writer asks for a disc
				// (the session's box, with its Cancel) and the session waits.
				double now = Math.Floor((DateTime.UtcNow - ENV_CONSTS.UTC_START_DATE).TotalSeconds);
				AddSession(form, now - 2400, now - 600, EXPORT_DESTINATION.CD_DVD);
				Assert.True(window.Until(f => session() != null), "the session is not listed; dialogs: " + string.Join(" | ", window.Dialogs));
				written = Path.Combine(Recorder.Disc.Folder, window.Get(f => session().FolderNameCDBackup));
				drive("folder =");
				window.Do(f => Click(form, "buttonStartStreamBackup_Click", Field<object>(form, "buttonStart")));
				Assert.True(window.Until(f => box().Visible && box().CurrentSession == session()), "no disc asked for: " + window.Get(f => session().SessionStatus));

				// A disc too small: the form has the sizes of the backup and of the disc, which has
				// no room for it; the session still waits.
				drive("folder = " + Path.Combine(folder, "small") + "\nsize = 0");
				Assert.True(window.Until(f => Field<int>(form, "totalSizeCD") == 0 && Field<int>(form, "backupSize") > Field<int>(form, "freeSizeCD")), "no disc too small");
				Assert.Equal(DUMP_SESSION_STATUS.ACTIVE, window.Get(f => session().SessionStatus));

				// The disc of the settings: the box asking for a disc gives way (to the one saying it
				// is written) and the session ends with the disc written: its file, a line a minute
				// of its span (as the form keeps it), is in the session's folder on the disc, and
				// the form has the sizes of the backup and of the disc, in MB.
				Recorder.RecorderServer.Load(settings);
				Assert.True(window.Until(f => session().SessionStatus == DUMP_SESSION_STATUS.FINISHED, 20), "not finished: " + window.Get(f => session().SessionStatus));
				Assert.True(window.Until(f => !box().Visible || box().CurrentSession == null), "the box stays");
				double minutes = window.Get(f => Math.Ceiling((session().EndTimeInUTCSeconds - session().StartTimeInUTCSeconds) / 60));
				Assert.Equal(3 + (int)minutes, File.ReadAllLines(Directory.GetFiles(written, "*.bak").Single()).Length);
				Assert.Equal(new[] { true, true }, window.Get(f => new[] { Field<int>(form, "backupSize") > 0, Field<int>(form, "totalSizeCD") == 4700 }));
				Assert.InRange(window.Get(f => Field<int>(form, "freeSizeCD")), 0, 4699);
			}
			finally
			{
				Recorder.RecorderServer.Load(settings);
				ClearDumpForm(form, sessions);
				if (written != null && Directory.Exists(written))
					Directory.Delete(written, true);
			}
		}

		[Fact]
		public void BackupForm_ACamerasCheckBoxClicked_IsTicked()
		{
			DumpForm form = OpenDumpForm();
			CheckedListBox cameras = window.Get(f => Field<CheckedListBox>(form, "checkedListBoxChannels"));
			try
			{
				// One click with the mouse on the check box of the first camera, none selected.
				System.Drawing.Point box = window.Get(f =>
				{
					cameras.ClearSelected();
					System.Drawing.Rectangle r = cameras.GetItemRectangle(0);
					return cameras.PointToScreen(new System.Drawing.Point(r.X + 7, r.Y + r.Height / 2));
				});
				MainWindow.Mouse("mousemove {0} {1}", box.X, box.Y);
				MainWindow.Mouse("click 1");
				Assert.True(window.Until(f => cameras.GetItemChecked(0), 3), "the camera is not ticked");
			}
			finally
			{
				window.Do(f => cameras.SetItemChecked(0, false));
				ClearDumpForm(form, window.Get(f => Field<ListView>(form, "listViewDumpSessions")));
			}
		}

		[Fact]
		public void BackupForm_AnHourTypedInTheEndTimeBox_IsDrawn()
		{
			DumpForm form = OpenDumpForm();
			DateTimePicker time = window.Get(f => Field<DateTimePicker>(Field<object>(form, "dateTimeEnd"), "timePicker"));
			int painted = 0;
			PaintEventHandler paint = (s, e) => painted++;
			try
			{
				// The destination list opened with its button, then (the list still open) the hour
				// of the end time box clicked and 05 typed: the box takes it and paints it.
				Control drop = window.Get(f => Field<Control>(Field<object>(Field<object>(form, "dumpExportDestination"), "comboBoxExportDestination"), "buttonComboBox"));
				System.Drawing.Point button = window.Get(f => drop.PointToScreen(new System.Drawing.Point(drop.Width / 2, drop.Height / 2)));
				MainWindow.Mouse("mousemove {0} {1} click 1", button.X, button.Y);
				Assert.True(window.Until(f => Application.OpenForms.OfType<GraphicControls.Controls.ComboBoxes.ComboBoxFlat.ComboPopUp>().Any(p => p.Visible), 3), "the destination list does not open");
				System.Drawing.Point hour = window.Get(f => time.PointToScreen(new System.Drawing.Point(8, time.Height / 2)));
				MainWindow.Mouse("mousemove {0} {1}", hour.X, hour.Y);
				MainWindow.Mouse("click 1");
				window.Do(f => time.Paint += paint);
				MainWindow.Mouse("type 05");
				Assert.True(window.Until(f => time.Value.Hour % 12 == 5, 3), "the hour is not taken: " + window.Get(f => time.Value));
				Assert.True(window.Until(f => painted > 0, 3), "the typed hour is not drawn");
			}
			finally
			{
				window.Do(f => time.Paint -= paint);
				ClearDumpForm(form, window.Get(f => Field<ListView>(form, "listViewDumpSessions")));
			}
		}

		[Fact]
		public void BackupForm_TheDestinationClickedInItsList_IsPicked()
		{
			DumpForm form = OpenDumpForm();
			object destination = window.Get(f => Field<object>(form, "dumpExportDestination"));
			PropertyInfo chosen = destination.GetType().GetProperty("ExportDestination", BindingFlags.Instance | BindingFlags.NonPublic);
			try
			{
				// The list opened with its button; the pointer swept onto CD/DVD while the window
				// was busy (Mono moves the highlight to where the pointer came in, after the later
				// moves), then clicked there.
				Control drop = window.Get(f => Field<Control>(Field<object>(destination, "comboBoxExportDestination"), "buttonComboBox"));
				System.Drawing.Point button = window.Get(f => drop.PointToScreen(new System.Drawing.Point(drop.Width / 2, drop.Height / 2)));
				MainWindow.Mouse("mousemove {0} {1} click 1", button.X, button.Y);
				Assert.True(window.Until(f => Application.OpenForms.OfType<GraphicControls.Controls.ComboBoxes.ComboBoxFlat.ComboPopUp>().Any(p => p.Visible), 3), "the destination list does not open");
				ListBox list = window.Get(f => Field<ListBox>(Application.OpenForms.OfType<GraphicControls.Controls.ComboBoxes.ComboBoxFlat.ComboPopUp>().Single(), "comboListBox"));
				System.Drawing.Point top = window.Get(f => list.PointToScreen(new System.Drawing.Point(list.Width / 2, 2)));
				System.Drawing.Point cd = window.Get(f => list.PointToScreen(new System.Drawing.Point(list.Width / 2, list.GetItemRectangle(1).Top + list.ItemHeight / 2)));
				window.Do(f => MainWindow.Mouse("mousemove {0} {1} mousemove {2} {3}", top.X, top.Y, cd.X, cd.Y));
				MainWindow.Mouse("click 1");
				Assert.True(window.Until(f => (EXPORT_DESTINATION)chosen.GetValue(destination) == EXPORT_DESTINATION.CD_DVD, 3), "the destination is " + window.Get(f => chosen.GetValue(destination)));
			}
			finally
			{
				window.Do(f => chosen.SetValue(destination, EXPORT_DESTINATION.LOCAL));
				ClearDumpForm(form, window.Get(f => Field<ListView>(form, "listViewDumpSessions")));
			}
		}

		[Fact]
		public void BackupForm_ClosedAfterItsButtonOpenedIt_TakesADiscWrittenForAScheduledRun()
		{
			// The backup form opened with its button (a modal dialog, which the harness closes).
			EnterSearch();
			window.Call("buttonDumpForm_Click", window.Form, EventArgs.Empty);
			// A scheduled job's run to CD/DVD started, as the engine tells the window; then, on the
			// engine's thread, its disc written.
			CSAllScheduledDumpDataSessions jobs = new CSAllScheduledDumpDataSessions();
			jobs.Init(1);
			CSScheduledDumpDataSession job = jobs.scheduledDumpDataSession[0];
			job.dumpDataSession.sessionId = job.dumpDataSession.displayId = 990001;
			job.dumpDataSession.destinationType = (int)EXPORT_DESTINATION.CD_DVD;
			job.dumpDataSession.ddStatus = (int)DUMP_SESSION_STATUS.ACTIVE;
			StringUtils.CopyStringToSbyteArray("127.0.0.3", job.dumpDataSession.server);
			CSDumpDataSessionStatusExtended disc = new CSDumpDataSessionStatusExtended();
			disc.Init();
			disc.sessionId = 990001;
			StringUtils.CopyStringToSbyteArray("127.0.0.3", disc.server);
			disc.type = (int)EXPORT_DESTINATION.CD_DVD;
			disc.status = (int)DUMP_SESSION_STATUS_CD.CD_FEEDBACK_SUCCESS;
			disc.backupSize = 1;
			disc.totalSizeCD = disc.freeSizeCD = 4700;
			Func<SimpleMsgBox> box = () => window.Field<SimpleMsgBox>("msgBox");
			try
			{
				window.Call("UpdateScheduleDumpSession", job);
				typeof(ClientInterface.MainForm).Assembly.GetType("ClientInterface.Interop").GetMethod("ParameterCallBack", BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public)
					.Invoke(null, new object[] { CS_MSG.CS_DUMP_SESSION_STATUS_EXTENDED, disc, CS_RETURN_VALUE.SUCCESS });
				Assert.True(window.Until(f => box().Visible), "the disc written is not told");
			}
			finally
			{
				job.dumpDataSession.ddStatus = (int)DUMP_SESSION_STATUS.FINISHED;
				window.Call("UpdateScheduleDumpSession", job);
				window.Do(f =>
				{
					box().Visible = false;
					box().IsClose = true;
				});
			}
		}

		[Fact]
		public void InstantBackupFromALiveView_ListsItsSpanInTheBackupForm()
		{
			Display live = window.Field<Display>("displayLive");
			DumpForm form = window.Field<DumpForm>("dumpForm");
			ListView sessions = window.Get(f => Field<ListView>(form, "listViewDumpSessions"));
			int channel = window.Get(f => live.Views[1].ChannelAttr.Index);
			DateTime day = DateTime.UtcNow.Date;
			// The second view's instant search timeline, minutes 600 to 610 of the day marked for
			// backup.
			var marked = new GraphicControls.Controls.PELBETRO_Specific.Search.Time_Search.InstantSearchChangedEventArgs(
				GraphicControls.Controls.PELBETRO_Specific.Search.Time_Search.TIME_SEARCH_ACTION.EXPORT_SELECTION, new GraphicControls.Controls.Misc.TimeZoneExtended(),
				600, 610, day, day.AddMinutes(600), day.AddMinutes(610), 1, true);
			window.Call("displayLive_OnDisplayInstantSearchChangedEventHandler", live, new DisplayInstantSearchChangedEventArgs(DISPLAY_INSTANT_SEARCH_ACTION.EXCUTE_BACKUP, DISPLAY_INSTANT_SEARCH_STATE.STOPPED, marked));
			try
			{
				DumpSessionListViewItem session = window.Get(f => sessions.Items.Cast<DumpSessionListViewItem>().Single());
				Assert.Equal(1ul << channel, session.ChannelMask);
				Assert.Equal(new[] { (double)(int)marked.StartPositionInUTCSeconds, (int)marked.EndPositionInUTCSeconds }, new[] { session.StartTimeInUTCSeconds, session.EndTimeInUTCSeconds });
			}
			finally
			{
				window.Do(f =>
				{
					foreach (DumpSessionListViewItem item in sessions.Items.Cast<DumpSessionListViewItem>().ToArray())
						form.RemoveDumpSession(item.DisplayID);
				});
			}
		}

		[Fact]
		public void ScheduleBackup_AJobAddedIsKeptByTheRecorderAndComesBackInANewForm()
		{
			Func<ScheduleBackupForm> open = () =>
			{
				window.Call("menuItemScheduleBackup_Click", window.Form, EventArgs.Empty);
				return window.Field<ScheduleBackupForm>("scheduleBackupForm");
			};
			ScheduleBackupForm form = open();
			Func<ListViewItem[]> jobs = () => window.Get(f => Field<ListView>(window.Field<ScheduleBackupForm>("scheduleBackupForm"), "listViewScheduleJobs").Items.Cast<ListViewItem>().ToArray());
			try
			{
				Assert.Empty(jobs());
				// Add: the job dialog (modal) filled as the user fills it, camera 1 from 01:00
				// to 02:00, and OK.
				window.Form.BeginInvoke(new MethodInvoker(() => Click(form, "buttonAdd_Click", Field<object>(form, "btnAdd"))));
				window.Form.BeginInvoke(new MethodInvoker(() =>
				{
					ScheduleJobDialog dialog = Application.OpenForms.OfType<ScheduleJobDialog>().Single();
					Field<CheckedListBox>(dialog, "checkedListBoxChannels").SetItemChecked(0, true);
					Field<DateTimePicker>(dialog, "timeBegin").Value = DateTime.Today.AddHours(1);
					Field<DateTimePicker>(dialog, "timeEnd").Value = DateTime.Today.AddHours(2);
					Click(dialog, "buttonOK_Click", Field<object>(dialog, "buttonOK"));
				}));
				Assert.True(window.Until(f => jobs().Length == 1), "no job; dialogs: " + string.Join(" | ", window.Dialogs));

				// The form closed for good, a new one asks the recorder, which gives the job back.
				window.Do(f => form.Dispose());
				form = open();
				Assert.True(window.Until(f => jobs().Length == 1), "the job did not come back");
				ScheduleDumpSessionListViewItem job = (ScheduleDumpSessionListViewItem)jobs()[0];
				Assert.Equal(new object[] { "Scheduled Job #1", 1ul }, new object[] { job.Description, job.DumpSession.ChannelMask });

				// Delete (confirmed): the recorder forgets it.
				window.Answer = DialogResult.Yes;
				window.Do(f =>
				{
					job.Selected = true;
					Click(form, "buttonDelete_Click", Field<object>(form, "btnDelete"));
				});
				window.Answer = DialogResult.Cancel;
				window.Do(f => form.Dispose());
				form = open();
				System.Threading.Thread.Sleep(500);
				Assert.Empty(jobs());
			}
			finally
			{
				window.Answer = DialogResult.Cancel;
				window.Do(f => form.Dispose());
			}
		}

		[Fact]
		public void ScheduleBackup_TheFormOpensOnTheMainWindow()
		{
			ScheduleBackupForm form = OpenScheduleBackupForm();
			try
			{
				Assert.True(window.Get(f => f.Bounds.Contains(form.Bounds)), window.Get(f => form.Bounds + " off " + f.Bounds));
			}
			finally
			{
				window.Do(f => form.Dispose());
			}
		}

		[Fact]
		public void ScheduleBackup_TheJobDialogTakesATypedTime()
		{
			ScheduleBackupForm form = OpenScheduleBackupForm();
			ScheduleJobDialog dialog = null;
			window.Keep = f => f is ScheduleJobDialog;
			try
			{
				// Add, then in the job dialog the start time clicked at its hour and a time typed
				// as it is written.
				window.Form.BeginInvoke(new MethodInvoker(() => Click(form, "buttonAdd_Click", Field<object>(form, "btnAdd"))));
				Assert.True(window.Until(f => (dialog = Application.OpenForms.OfType<ScheduleJobDialog>().FirstOrDefault(d => d.Visible)) != null), "no job dialog");
				DateTimePicker begin = window.Get(f => Field<DateTimePicker>(dialog, "timeBegin"));
				System.Drawing.Point hour = window.Get(f => begin.PointToScreen(new System.Drawing.Point(8, begin.Height / 2)));
				MainWindow.Mouse("mousemove {0} {1}", hour.X, hour.Y);
				MainWindow.Mouse("click 1");
				MainWindow.Mouse("type 05:30:15");
				Assert.True(window.Until(f => begin.Value.TimeOfDay == new TimeSpan(5, 30, 15), 3), "typed 05:30:15, took " + window.Get(f => begin.Value.TimeOfDay));
			}
			finally
			{
				window.Keep = f => false;
				window.Do(f =>
				{
					if (dialog != null)
						dialog.CloseAll();
					form.Dispose();
				});
			}
		}

		/// <summary>The schedule backup form opened from the menu.</summary>
		ScheduleBackupForm OpenScheduleBackupForm()
		{
			window.Call("menuItemScheduleBackup_Click", window.Form, EventArgs.Empty);
			return window.Field<ScheduleBackupForm>("scheduleBackupForm");
		}

		/// <summary>The schedule backup form's job rows.</summary>
		ScheduleDumpSessionListViewItem[] Jobs(ScheduleBackupForm _form)
		{
			return window.Get(f => Field<ListView>(_form, "listViewScheduleJobs").Items.Cast<ScheduleDumpSessionListViewItem>().ToArray());
		}

		/// <summary>
		/// Add on the schedule backup form, and the job dialog filled as the user fills it: a job
		/// run once, camera 1 from _begin to _end (times of today), to local storage (_name in the
		/// test's folder); then OK, and the job is listed.
		/// </summary>
		void AddOnceJob(ScheduleBackupForm _form, DateTime _begin, DateTime _end, string _name)
		{
			int before = Jobs(_form).Length;
			window.Form.BeginInvoke(new MethodInvoker(() => Click(_form, "buttonAdd_Click", Field<object>(_form, "btnAdd"))));
			window.Form.BeginInvoke(new MethodInvoker(() =>
			{
				ScheduleJobDialog dialog = Application.OpenForms.OfType<ScheduleJobDialog>().Single();
				Field<ComboBox>(dialog, "comboBoxRotation").SelectedItem = SCHEDULE_ROTATION_TYPE.ONCE;
				Field<CheckedListBox>(dialog, "checkedListBoxChannels").SetItemChecked(0, true);
				Field<DateTimePicker>(dialog, "timeBegin").Value = _begin;
				Field<DateTimePicker>(dialog, "timeEnd").Value = _end;
				object destination = Field<object>(dialog, "dumpExportDestination");
				destination.GetType().GetProperty("ExportDestination", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(destination, EXPORT_DESTINATION.LOCAL);
				destination.GetType().GetProperty("DestinationName", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(destination, folder.Replace('/', '\\') + "\\" + _name);
				Click(dialog, "buttonOK_Click", Field<object>(dialog, "buttonOK"));
			}));
			Assert.True(window.Until(f => Jobs(_form).Length == before + 1), "the job is not listed; dialogs: " + string.Join(" | ", window.Dialogs));
		}

		/// <summary>
		/// The schedule backup form's jobs deleted one by one (confirmed), so the recorder forgets
		/// them, and the form closed.
		/// </summary>
		void DeleteJobsAndClose(ScheduleBackupForm _form)
		{
			window.Answer = DialogResult.Yes;
			window.Do(f =>
			{
				foreach (ScheduleDumpSessionListViewItem job in Jobs(_form))
				{
					job.Selected = true;
					Click(_form, "buttonDelete_Click", Field<object>(_form, "btnDelete"));
				}
			});
			window.Answer = DialogResult.Cancel;
			window.Do(f => _form.Dispose());
		}

		[Fact]
		public void ScheduleBackup_ADueJobIsRunByTheRecorder_ItsRowFollowsTheRun()
		{
			ScheduleBackupForm form = OpenScheduleBackupForm();
			Func<ScheduleDumpSessionListViewItem> job = () => Jobs(form).FirstOrDefault();
			try
			{
				// A job run once, camera 1 from an hour to a minute ago (within today, ending half a
				// minute after midnight at the earliest), to local storage in the folder: it is due
				// once its span has ended.
				DateTime end = DateTime.Now.AddMinutes(-1) > DateTime.Today.AddSeconds(30) ? DateTime.Now.AddMinutes(-1) : DateTime.Today.AddSeconds(30);
				DateTime begin = end.AddHours(-1) > DateTime.Today ? end.AddHours(-1) : DateTime.Today;
				AddOnceJob(form, begin, end, "Scheduled");

				// The recorder runs it: the row shows it active with its progress (a span of more
				// than a step of the export) and its last run, then finished; the file is in the
				// folder.
				if (end - begin > TimeSpan.FromMinutes(20))
					Assert.True(window.Until(f => job() != null && job().DumpSession.SessionStatus == DUMP_SESSION_STATUS.ACTIVE && job().DumpSession.Progress > 0f),
						"the job does not run: " + window.Get(f => job() == null ? "no job" : job().DumpSession.SessionStatus.ToString()) + "; dialogs: " + string.Join(" | ", window.Dialogs));
				Assert.True(window.Until(f => job() != null && job().DumpSession.SessionStatus == DUMP_SESSION_STATUS.FINISHED, 60), "not finished: " + window.Get(f => job() == null ? "no job" : job().DumpSession.SessionStatus.ToString()));
				Assert.True(window.Get(f => job().LastExecutionTimeUTC) > DateTime.UtcNow.AddMinutes(-2));
				Assert.True(File.ReadAllLines(Directory.GetFiles(Path.Combine(folder, "Scheduled.i3d"), "*.bak").Single()).Length > 3);
			}
			finally
			{
				DeleteJobsAndClose(form);
			}
		}

		[Fact]
		public void ScheduleBackup_TheJobDialogsPathButtonPicksTheFile_TheJobRunsToIt()
		{
			ScheduleBackupForm form = OpenScheduleBackupForm();
			ScheduleJobDialog dialog = null;
			Func<Form> save = () => Application.OpenForms.Cast<Form>().FirstOrDefault(d => d.GetType().Name == "DialogForm" && d.Visible);
			window.Keep = f => f is ScheduleJobDialog || f.GetType().Name == "DialogForm";
			try
			{
				// Add: a job run once, camera 1 over the two minutes before the last one; its
				// destination's "..." clicked, a folder and a name typed in the save dialog, Enter.
				window.Form.BeginInvoke(new MethodInvoker(() => Click(form, "buttonAdd_Click", Field<object>(form, "btnAdd"))));
				Assert.True(window.Until(f => (dialog = Application.OpenForms.OfType<ScheduleJobDialog>().FirstOrDefault(d => d.Visible)) != null), "no job dialog");
				DateTime end = DateTime.Now.AddMinutes(-1) > DateTime.Today.AddMinutes(3) ? DateTime.Now.AddMinutes(-1) : DateTime.Today.AddMinutes(3);
				window.Do(f =>
				{
					Field<ComboBox>(dialog, "comboBoxRotation").SelectedItem = SCHEDULE_ROTATION_TYPE.ONCE;
					Field<CheckedListBox>(dialog, "checkedListBoxChannels").SetItemChecked(0, true);
					Field<DateTimePicker>(dialog, "timeBegin").Value = end.AddMinutes(-2);
					Field<DateTimePicker>(dialog, "timeEnd").Value = end;
				});
				Button path = window.Get(f => Field<Button>(Field<object>(dialog, "dumpExportDestination"), "buttonDestinationLocalPath"));
				TextBox box = window.Get(f => Field<TextBox>(Field<object>(dialog, "dumpExportDestination"), "textBoxDestinationLocal"));
				Assert.True(window.Get(f => path.Parent.ClientRectangle.Contains(path.Bounds) && path.Parent.ClientRectangle.Contains(box.Bounds) && box.Width > path.Width), "the path box and its button do not fit");
				System.Drawing.Point p = window.Get(f => path.PointToScreen(new System.Drawing.Point(path.Width / 2, path.Height / 2)));
				MainWindow.Mouse("mousemove {0} {1} click 1", p.X, p.Y);
				Assert.True(window.Until(f => save() != null), "no save dialog");
				MainWindow.Mouse("type {0}/Picked", folder);
				MainWindow.Mouse("key Return");
				Assert.True(window.Until(f => save() == null));
				Assert.Equal(folder.Replace('/', '\\') + "\\Picked.i3d", window.Get(f => box.Text));
				window.Do(f => Click(dialog, "buttonOK_Click", Field<object>(dialog, "buttonOK")));

				// The recorder runs it into the file picked.
				Assert.True(window.Until(f => Jobs(form).Length == 1 && Jobs(form)[0].DumpSession.SessionStatus == DUMP_SESSION_STATUS.FINISHED, 30),
					"not finished: " + string.Join(", ", Jobs(form).Select(j => j.DumpSession.SessionStatus)));
				Assert.True(File.Exists(Path.Combine(folder, "Picked.i3d", "record.cfg")));
			}
			finally
			{
				window.Keep = f => false;
				DeleteJobsAndClose(form);
			}
		}

		[Fact]
		public void ScheduleBackup_RunningJobsStoppedOrCancelledFromTheForm_TheBackupLightOnWhileTheyRun()
		{
			ScheduleBackupForm form = OpenScheduleBackupForm();
			Recorder.RecorderServer lobby = Recorder.RecorderServer.Find("127.0.0.3", 17221);
			PictureBox light = window.Field<PictureBox>("backupIndicate");
			Func<string, string> files = name => Path.Combine(folder, name + ".i3d");
			try
			{
				// Two jobs run once, camera 1 from midnight to five seconds from now: both fall due
				// then and run together; the backup light comes on.
				DateTime end = DateTime.Today.AddSeconds(Math.Floor((DateTime.Now - DateTime.Today).TotalSeconds) + 5);
				AddOnceJob(form, DateTime.Today, end, "First");
				AddOnceJob(form, DateTime.Today, end, "Second");
				Assert.True(window.Until(f => Jobs(form).All(j => j.DumpSession.SessionStatus == DUMP_SESSION_STATUS.ACTIVE), 15),
					"the jobs do not run: " + string.Join(", ", Jobs(form).Select(j => j.DumpSession.SessionStatus)));
				Assert.True(window.Get(f => light.Visible), "the backup light is off");

				// The Stop button on the first, answered Yes (stop), then on the second, answered No
				// (cancel); the recorder's clock is held meanwhile (its jobs locked), so that the
				// runs still go on when the requests reach it.
				lock (lobby.ScheduledBackups)
				{
					Assert.Equal(2, lobby.ScheduledBackups.Count(j => j.Running));
					foreach (DialogResult answer in new[] { DialogResult.Yes, DialogResult.No })
					{
						window.Answer = answer;
						window.Do(f =>
						{
							ScheduleDumpSessionListViewItem[] jobs = Jobs(form);
							foreach (ScheduleDumpSessionListViewItem j in jobs)
								j.Selected = j == jobs[answer == DialogResult.Yes ? 0 : 1];
							Click(form, "buttonStop_Click", Field<object>(form, "btnStop"));
						});
					}
					window.Answer = DialogResult.Cancel;
				}
				Assert.True(window.Until(f => Jobs(form).Select(j => j.DumpSession.SessionStatus).SequenceEqual(new[] { DUMP_SESSION_STATUS.STOPPED, DUMP_SESSION_STATUS.CANCELED })),
					"not stopped and cancelled: " + string.Join(", ", Jobs(form).Select(j => j.DumpSession.SessionStatus)));
				// The light is off, and neither file holds the whole span.
				Assert.True(window.Until(f => !light.Visible), "the backup light stays on");
				double minutes = Math.Ceiling((end - DateTime.Today).TotalMinutes);
				foreach (string name in new[] { "First", "Second" })
					Assert.InRange(File.ReadAllLines(Directory.GetFiles(files(name), "*.bak").Single()).Length, 3, 3 + minutes - 1);
			}
			finally
			{
				window.Answer = DialogResult.Cancel;
				DeleteJobsAndClose(form);
			}
		}

		[Fact]
		public void BackupsWhoseFolderIsRemovedWhileTheyRun_EndStopped_TheProgramGoesOn()
		{
			DumpForm form = OpenDumpForm();
			ScheduleBackupForm schedule = OpenScheduleBackupForm();
			ListView sessions = window.Get(f => Field<ListView>(form, "listViewDumpSessions"));
			Func<DUMP_SESSION_STATUS[]> statuses = () => window.Get(f => sessions.Items.Cast<DumpSessionListViewItem>().Concat(Jobs(schedule).Select(j => j.DumpSession)).Select(s => s.SessionStatus).ToArray());
			try
			{
				// A backup form's session of the last twelve hours started, and two jobs run once from
				// midnight to five seconds from now (the recorder's clock runs them): one runs, the
				// other can't write its clip's profile (a folder stands in its place) and does not.
				double now = Math.Floor((DateTime.UtcNow - ENV_CONSTS.UTC_START_DATE).TotalSeconds);
				AddSession(form, now - 12 * 3600, now - 600, EXPORT_DESTINATION.LOCAL, "Form");
				Assert.True(window.Until(f => sessions.Items.Count == 1), "the session is not listed");
				window.Do(f => Click(form, "buttonStartStreamBackup_Click", Field<object>(form, "buttonStart")));
				Directory.CreateDirectory(Path.Combine(folder, "Full.i3d", "record.cfg"));
				DateTime end = DateTime.Today.AddSeconds(Math.Floor((DateTime.Now - DateTime.Today).TotalSeconds) + 5);
				AddOnceJob(schedule, DateTime.Today, end, "Job");
				AddOnceJob(schedule, DateTime.Today, end, "Full");
				Assert.True(window.Until(f => statuses().Length == 3 && statuses().Count(s => s == DUMP_SESSION_STATUS.ACTIVE) == 2 && statuses().Last() == DUMP_SESSION_STATUS.STOPPED, 15),
					"not running: " + string.Join(", ", statuses()));

				// The folders removed: the next writes of the two running fail, and they end stopped.
				foreach (string clip in Directory.GetDirectories(folder))
					Directory.Delete(clip, true);
				Assert.True(window.Until(f => statuses().All(s => s == DUMP_SESSION_STATUS.STOPPED)), "not stopped: " + string.Join(", ", statuses()));
				Assert.True(window.Get(f => f.Visible));
			}
			finally
			{
				ClearDumpForm(form, sessions);
				DeleteJobsAndClose(schedule);
			}
		}

		[Fact]
		public void ScheduleBackup_TheRecorderRunsADueJobWithNoClientConnected()
		{
			ScheduleBackupForm form = OpenScheduleBackupForm();
			string clip = Path.Combine(folder, "Unattended.i3d");
			try
			{
				// A job run once, camera 1 from half an hour (at most, within today) to five seconds
				// from now, added; then the window disconnects before it is due.
				DateTime end = DateTime.Today.AddSeconds(Math.Floor((DateTime.Now - DateTime.Today).TotalSeconds) + 5);
				DateTime begin = end.AddMinutes(-30) > DateTime.Today ? end.AddMinutes(-30) : DateTime.Today;
				AddOnceJob(form, begin, end, "Unattended");
				window.DisconnectLobby();
				Assert.False(Directory.Exists(clip), "the job ran before the disconnect");

				// The recorder runs it alone: the clip holds a line a minute of the span.
				int lines = 3 + (int)Math.Ceiling((end - begin).TotalMinutes);
				Func<int> written = () => Directory.Exists(clip) ? Directory.GetFiles(clip, "*.bak").Sum(b => File.ReadAllLines(b).Length) : 0;
				Assert.True(window.Until(f => written() == lines, 30), "the job did not run alone: " + written() + " lines");

				// Connected again, the job's row shows the run finished, and when.
				Assert.True(window.ConnectLobby(), "not connected");
				Assert.True(window.Until(f => Jobs(form).Single().DumpSession.SessionStatus == DUMP_SESSION_STATUS.FINISHED), "the row does not show the run: " + Jobs(form).Single().DumpSession.SessionStatus);
				Assert.True(window.Get(f => Jobs(form).Single().LastExecutionTimeUTC) > DateTime.UtcNow.AddMinutes(-1));
			}
			finally
			{
				DeleteJobsAndClose(form);
			}
		}

		[Fact]
		public void OfflineSearch_PlaysTheBackupClipFromTheArchive_AndReturnsToTheRecorder()
		{
			// The clip's pseudo-server is 127.0.0.1, the window's offline source: making it active applies
			// the server's setup pages for a user whose rights the window does not know, which
			// hides some; they are shown again at the end.
			var setupTabs = window.Field<GraphicControls.Controls.TabControls.TabControl>("tabControlSetup");
			var setupPages = window.Get(f => setupTabs.TabPages.Cast<GraphicControls.Controls.TabControls.TabPage>().ToArray());
			// A clip of cameras 1 and 2 (camera 2 on the third screen), from 40 to 20 minutes ago,
			// made with the backup form into the test's folder (a Windows path, as the form's "..."
			// gives it).
			double end = Math.Floor((DateTime.UtcNow - ENV_CONSTS.UTC_START_DATE).TotalSeconds / 60) * 60 - 1200;
			DumpForm form = OpenDumpForm(() => DropCamera(1, 2));
			ListView sessions = window.Get(f => Field<ListView>(form, "listViewDumpSessions"));
			window.Do(f => Field<CheckedListBox>(form, "checkedListBoxChannels").SetItemChecked(1, true));
			AddSession(form, end - 1200, end, EXPORT_DESTINATION.LOCAL, "Clip.i3d");
			Assert.True(window.Until(f => sessions.Items.Count == 1), "the session is not listed");
			window.Do(f => Click(form, "buttonStartStreamBackup_Click", Field<object>(form, "buttonStart")));
			string clip = Path.Combine(folder, "Clip.i3d");
			Assert.True(window.Until(f => Directory.Exists(clip) && Directory.GetFiles(clip, "*.bak").Sum(b => File.ReadAllLines(b).Length) == 3 + 2 * 20, 30), "the clip was not written");
			ClearDumpForm(form, sessions);

			// The clip found in the Archive tab's folder tree (each folder of its path opened from
			// the file system's root) and double-clicked becomes the search source.
			var browser = window.Get(f => window.Field<GraphicControls.Controls.PELBETRO_Specific.OutlookTitlebar.OutlookTitlebarPanel>("outlookTitlebarWorkMode").OutlookTitlebarArchieve.FolderBrowserDialogADM);
			window.Do(f =>
			{
				TreeView tree = Field<TreeView>(browser, "tvFolderBrw");
				TreeNode node = tree.Nodes.Cast<TreeNode>().First();
				foreach (string part in clip.Split('/').Skip(1))
				{
					node.Expand();
					node = node.Nodes.Cast<TreeNode>().Single(n => n.Text == part);
				}
				tree.SelectedNode = node;
				Click(browser, "tvFolderBrw_DoubleClick", tree);
			});
			Assert.True(window.Until(f => window.Field<SEARCH_SOURCE>("searchSource") == SEARCH_SOURCE.BACKUP && !window.Field<bool>("isLoadingSearchOffline")), "the clip is not the search source; dialogs: " + string.Join(" | ", window.Dialogs));
			try
			{
				// The clip's cameras are on the views as it opens, camera 1 on the first, and both
				// play there from the clip's start (their rows selected), also with the recorder's
				// camera 1 on the first view and none on the second before; the time line has the
				// clip's span on their rows only. A minute of the clip plays there; a minute the
				// recorder has but the clip has not does not.
				Display display = window.Field<Display>("displaySearch");
				var timeSearch = window.Field<GraphicControls.Controls.PELBETRO_Specific.Search.Time_Search.TimeSearch>("timeSearch");
				Assert.True(window.Get(f => (display.DisplayChannelMask & 1) != 0 && display.Views[0].ChannelAttr.Index == 0), "camera 1 is not placed");
				long first = long.Parse(File.ReadAllLines(Directory.GetFiles(clip, "*.bak").Single())[3].Split(',')[1]);
				Func<int, bool> fromStart = v => display.Views[v].ChannelAttr.LastFrameTimeInUtcSeconds >= first && display.Views[v].ChannelAttr.LastFrameTimeInUtcSeconds < first + 1200;
				Assert.True(window.Until(f => fromStart(0) && fromStart(1) && timeSearch.SelectedChannelsMask == 3), "the clip does not play from its start (" + first + ") as it opens: " + window.Get(f => display.Views[0].ChannelAttr.LastFrameTimeInUtcSeconds + " " + display.Views[1].ChannelAttr.LastFrameTimeInUtcSeconds + ", rows " + timeSearch.SelectedChannelsMask));
				var calendar = window.Field<GraphicControls.Controls.Misc.Calendar>("calendar");
				Func<double, bool> plays = at =>
				{
					// The calendar on the minute's day first (the day before, just after midnight).
					DateTime day = ENV_CONSTS.UTC_START_DATE.AddSeconds(at).ToLocalTime().Date;
					if (window.Get(f => calendar.Value.Date) != day)
					{
						window.Do(f => calendar.Value = day);
						window.Until(f => f.Enabled);
					}
					window.Do(f =>
					{
						timeSearch.SelectedChannelsMask = 1;
						timeSearch.PlaybackTrackerGlobalPositionInUTCSeconds = at;
						timeSearch.GenerateOnTrackerChangedEvent();
					});
					return window.Until(f => display.Views[0].ChannelAttr.LastFrameTimeInUtcSeconds == at, 3);
				};
				Assert.False(plays(end + 300), "a minute outside the clip plays");
				Assert.True(plays(end - 600), "the clip does not play: " + window.Get(f => display.Views[0].ChannelAttr.LastFrameTimeInUtcSeconds));
			}
			finally
			{
				// Back to the recorder, as the browser's return button does.
				window.Do(f => Click(browser, "buttonReturnSearchDefault_Click", Field<object>(browser, "buttonReturnSearchDefault")));
				window.Until(f => window.Field<SEARCH_SOURCE>("searchSource") == SEARCH_SOURCE.SERVER);
				window.Do(f =>
				{
					foreach (var page in setupPages)
						setupTabs.ShowTabPage(page);
				});
			}
			Assert.Equal(SEARCH_SOURCE.SERVER, window.Field<SEARCH_SOURCE>("searchSource"));
			// The recorder's views come back as they were: cameras 1 and 2 on the first and third,
			// the others empty, given no frame (no caption on black) and no recordings on their
			// time line rows.
			MainWindow.Settle();
			Display views = window.Field<Display>("displaySearch");
			var timeLine = window.Field<GraphicControls.Controls.PELBETRO_Specific.Search.Time_Search.TimeSearch>("timeSearch");
			int third = window.Get(f => views.Screens[2].ViewNumber);
			Assert.True(window.Get(f => views.DisplayChannelMask == 3 && views.Views[0].ChannelAttr.Server == "127.0.0.3" && views.Views[third].ChannelAttr.Server == "127.0.0.3"), "cameras 1 and 2 are not back");
			Func<string> filled = () => window.Get(f => string.Join(" ", views.Views.Where((v, i) => i != 0 && i != third && (v.IsViewable || v.ChannelAttr.LastFrameTimeInUtcSeconds != 0)).Select(v => v.ScreenNumber + 1)));
			Assert.False(window.Until(f => filled() != "" || timeLine.IsRecordedData() != 5, 3), "tiles with no camera filled: " + filled() + "; rows with recordings: " + window.Get(f => timeLine.IsRecordedData()).ToString("x"));
			// Live then keeps the recorder active, whose cameras the live display takes: clicked once
			// the window has taken the engine's answers to the return, as a user sees it.
			MainWindow.Settle();
			window.Call("menuItemLiveMode_Click", window.Form, EventArgs.Empty);
			Assert.True(window.Until(f => f.WorkMode == WORK_MODE.LIVE));
			Assert.False(window.Until(f => window.Field<string>("activeServer") != "127.0.0.3", 3), "the active server is " + window.Field<string>("activeServer"));
		}
	}
}
