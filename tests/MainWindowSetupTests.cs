using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using CPPWrapper;
using CSEnvironment;
using GraphicControls.Controls.PELBETRO_Specific.IP_Camera_Setup;
using Xunit;

namespace Tests
{
	/// <summary>
	/// The setup pages as the main window runs them, connected to the Lobby recorder: a page's
	/// Reload shows what the recorder holds, its Save stores what the user changed. Each test
	/// leaves the recorder's settings as it found them and the window disconnected.
	/// </summary>
	[Collection("Port6111")]
	public class MainWindowSetupTests : IDisposable
	{
		readonly MainWindow window = MainWindow.Shared;

		public MainWindowSetupTests()
		{
			Assert.True(window.ConnectLobby());
		}

		public void Dispose()
		{
			window.DisconnectLobby();
		}

		/// <summary>Clicks a page's Reload: the recorder's settings reach the page.</summary>
		object Reload(string _page, string _handler, object _sender = null)
		{
			MainWindow.Settle();
			object page = window.Field<object>(_page);
			PropertyInfo last = page.GetType().GetProperty("LastLoadedOrSavedSettings");
			window.Do(f => last.SetValue(page, null));
			window.Call(_handler, _sender ?? window.Form, EventArgs.Empty);
			MainWindow.Settle();
			object loaded = window.Get(f => last.GetValue(page));
			Assert.True(loaded != null, _page + " was not loaded");
			return loaded;
		}


		static object Walk(object _object, string _path, out FieldInfo _field, out object _owner)
		{
			_field = null;
			_owner = null;
			object value = _object;
			foreach (string part in _path.Split('.'))
			{
				string name = part.Split('[')[0];
				_owner = value;
				_field = value.GetType().GetField(name);
				value = _field.GetValue(value);
				if (part.Contains("["))
				{
					_owner = value;
					_field = null;
					value = ((Array)value).GetValue(int.Parse(part.Split('[')[1].TrimEnd(']')));
				}
			}
			return value;
		}

		static object Read(object _settings, string _path)
		{
			FieldInfo field;
			object owner;
			object value = Walk(_settings, _path, out field, out owner);
			return value is sbyte[] ? StringUtils.CopySbyteArrayToString((sbyte[])value) : value;
		}

		static object Change(object _settings, string _path)
		{
			FieldInfo field;
			object owner;
			object value = Walk(_settings, _path, out field, out owner);
			object changed = value is bool ? (object)!(bool)value : value is int ? (object)((int)value == 1 ? 2 : 1) : value is sbyte[] ? "Changed" : null;
			if (value is sbyte[])
				StringUtils.CopyStringToSbyteArray("Changed", (sbyte[])value);
			else
				field.SetValue(owner, changed);
			return changed;
		}

		/// <summary>
		/// Each other page through its own Save and Reload handlers: a field as the page's
		/// controls hold it after the user's change (an edited copy of what Reload brought), saved,
		/// then reloaded; then the page's first settings saved back. The recorder stand-in reports
		/// no server type, so the window takes it as a non-real-time recorder and hides its Video,
		/// Recording/Display, VisionCount, Text Overlay and MineNia pages once a recorder has been
		/// made active.
		/// </summary>
		[Fact]
		public void EveryOtherPage_SavedThenReloaded_KeepsTheChange()
		{
			string[][] pages = {
				new[] { "siteInformation", "buttonSiteInfoSetupReload_Click:buttonSiteInfoSetupReload", "buttonSite_ServerInfoSetupSave_Click:buttonSiteInfoSetupSave", "csSiteInfo.location" },
				new[] { "serverInformation", "buttonSiteInfoSetupReload_Click:buttonServerInfoSetupReload", "buttonSite_ServerInfoSetupSave_Click:buttonServerInfoSetupSave", "csSiteInfo.location" },
				new[] { "systemSetup", "buttonSystemSetupReload_Click", "buttonSystemSetupSave_Click", "clockDisplayDateFormat" },
				new[] { "storageSetup", "buttonStorageSetupReload_Click", "buttonStorageSetupSave_Click", "overwrite" },
				new[] { "communicationSetup", "buttonCommunicationSetupReload_Click", "buttonCommunicationSetupSave_Click", "comSetting.controlPort" },
				new[] { "eMailSetup", "buttonEmailSetupReload_Click", "buttonEMailSetupSave_Click", "email.videoLoss" },
				new[] { "motionSetup", "buttonMotionSetupReload_Click", "buttonMotionSetupSave_Click", "nRotateDwellTime" },
				new[] { "textOverlaySetup", "buttonTextOverlaySetupReload_Click", "buttonTextOverlaySetupSave_Click", "allchannel_tosetting[1].sd" },
				new[] { "rulerSetup", "buttonRulerSetupReload_Click", "buttonRulerSetupSave_Click", "pcsRulerProp[1].nUnit" },
				new[] { "intelliZoneSetup", "buttonIntelliZoneSetupReload_Click", "buttonIntelliZoneSetupSave_Click", "pAllSettings[1].nSensitivity" },
				new[] { "mineNiaSetup", "buttonMineNiaSetupReload_Click", "buttonMineNiaSetupSave_Click", "pAllSettings[1].bEnable" },
			};
			System.Collections.Generic.List<string> wrong = new System.Collections.Generic.List<string>();
			foreach (string[] p in pages)
			{
				string[] reload = p[1].Split(':'), save = p[2].Split(':');
				object reloadSender = reload.Length > 1 ? window.Field<object>(reload[1]) : null;
				object saveSender = save.Length > 1 ? window.Field<object>(save[1]) : window.Form;
				object page = window.Field<object>(p[0]);
				PropertyInfo last = page.GetType().GetProperty("LastLoadedOrSavedSettings");
				MethodInfo load = page.GetType().GetMethod("LoadSettings");

				object edited = Reload(p[0], reload[0], reloadSender);
				object found = Reload(p[0], reload[0], reloadSender);
				object changed = Change(edited, p[3]);
				window.Do(f => { load.Invoke(page, new[] { edited }); last.SetValue(page, found); });
				window.Call(save[0], saveSender, EventArgs.Empty);
				object reloaded = Reload(p[0], reload[0], reloadSender);
				if (!Equals(changed, Read(reloaded, p[3])))
					wrong.Add(p[0] + "." + p[3] + " = " + Read(reloaded, p[3]));

				window.Do(f => { load.Invoke(page, new[] { found }); last.SetValue(page, reloaded); });
				window.Call(save[0], saveSender, EventArgs.Empty);
				Assert.Equal(Read(found, p[3]), Read(Reload(p[0], reload[0], reloadSender), p[3]));
			}
			Assert.Empty(wrong);
		}

		[Fact]
		public void HardwarePage_ChangedSavedAndReloaded_ShowsTheChange()
		{
			GraphicControls.Controls.PELBETRO_Specific.Hardware_Setup.HardwareSetup page = window.Field<GraphicControls.Controls.PELBETRO_Specific.Hardware_Setup.HardwareSetup>("hardwareSetup");
			DataGridView grid = window.Get(f => (DataGridView)page.Controls.Find("dataGridViewChannels", true)[0]);
			Reload("hardwareSetup", "buttonHardwareSetupReload_Click");
			string before = window.Get(f => page.GetChannel(3).Name);
			try
			{
				window.Do(f => grid.Rows[3].Cells[1].Value = "Back door");
				window.Call("buttonHardwareSetupSave_Click", window.Form, EventArgs.Empty);
				window.Do(f => grid.Rows[3].Cells[1].Value = "Something else");
				Reload("hardwareSetup", "buttonHardwareSetupReload_Click");
				Assert.Equal("Back door", window.Get(f => page.GetChannel(3).Name));
				Assert.Equal("Camera 5", window.Get(f => page.GetChannel(4).Name));
			}
			finally
			{
				window.Do(f => grid.Rows[3].Cells[1].Value = before);
				window.Call("buttonHardwareSetupSave_Click", window.Form, EventArgs.Empty);
				Reload("hardwareSetup", "buttonHardwareSetupReload_Click");
			}
		}

		static IpCameraTreeListNode Camera(IPCameraSetup _page, string _user, string _password)
		{
			return new IpCameraTreeListNode(_page, IP_CAMERA_NODE_TYPE.ALL_CAMERAS, "All Cameras", 1, 0, false, 16, "10.0.0.9", 8080,
				VIDEO_DATA_RESOLUTION.VIDEO_RESOLUTION_SD, default(ANALOG_VIDEO_INPUT_STANDARD), 0, 0, _user, _password, "", "");
		}

		/// <summary>
		/// The IP camera page's Search lists the AXIS cameras on the Lobby's network (its settings
		/// file's device list); the one picked opens in the edit dialog, which reads its install
		/// info from the camera, and the dialog's Add ends at the licence refusal (the recorder
		/// reports no IP camera licence): the page holds no camera.
		/// </summary>
		[Fact]
		public void IPCameraPage_SearchListsTheNetworksCamerasAndAnAddEndsAtTheLicenceRefusal()
		{
			IPCameraSetup page = window.Field<IPCameraSetup>("ipCameraSetup");
			Reload("ipCameraSetup", "buttonIPCameraSetupReload_Click");
			window.Keep = f => f is SearchingIPCamera || f is EditIPCamera;
			try
			{
				window.Form.BeginInvoke(new MethodInvoker(() => MainWindowConnectTests.Invoke(page, "buttonSearchIPCamera_Click", page, EventArgs.Empty)));
				SearchingIPCamera search = null;
				Assert.True(window.Until(f => (search = Application.OpenForms.OfType<SearchingIPCamera>().FirstOrDefault(d => d.Visible)) != null));
				window.Do(f => search.ModelIndex = (int)IP_CAMERA_MODEL_TYPE.AXIS);
				ListView found = window.Get(f => (ListView)search.Controls.Find("listViewLocalIPSettings", true)[0]);
				Assert.True(window.Until(f => found.Items.Count == 2));
				Assert.Equal("10.0.0.21 10.0.0.22", window.Get(f => string.Join(" ", found.Items.Cast<ListViewItem>().Select(i => i.SubItems[2].Text).ToArray())));
				window.Do(f => found.Items[0].Selected = true);
				window.Form.BeginInvoke(new MethodInvoker(() => MainWindowConnectTests.Invoke(search, "buttonSelect_Click", search, EventArgs.Empty)));
				EditIPCamera edit = null;
				Assert.True(window.Until(f => (edit = Application.OpenForms.OfType<EditIPCamera>().FirstOrDefault(d => d.Visible)) != null));
				Control mac = window.Get(f => edit.Controls.Find("textBoxMACAddress", true)[0]);
				Assert.True(window.Until(f => mac.Text == "02:00:0A:00:00:15"));
				window.Form.BeginInvoke(new MethodInvoker(() => MainWindowConnectTests.Invoke(edit, "buttonAdd_Click", edit, EventArgs.Empty)));
				Assert.True(window.Until(f => window.Dialogs.Any(d => d.StartsWith("License Key"))), string.Join(" | ", window.Dialogs));
				MainWindow.Settle();
				Assert.Equal(0, window.Get(f => page.AllIPCameraSettings.Nodes.Count));
			}
			finally
			{
				window.Keep = f => false;
			}
		}

		[Fact]
		public void IPCameraPage_AddedCameraAndItsNewLoginAreKeptByTheRecorder()
		{
			IPCameraSetup page = window.Field<IPCameraSetup>("ipCameraSetup");
			// The IP camera page's Save maps the cameras onto the hardware page's channels.
			Reload("hardwareSetup", "buttonHardwareSetupReload_Click");
			Reload("ipCameraSetup", "buttonIPCameraSetupReload_Click");
			Assert.Equal(0, window.Get(f => page.AllIPCameraSettings.Nodes.Count));
			try
			{
				window.Do(f => page.RequestAddIpCameraMT(Camera(page, "admin", "admin"), null));
				MainWindow.Settle();
				Assert.Equal("10.0.0.9", window.Get(f => ((IpCameraTreeListNode)page.AllIPCameraSettings.Nodes[0]).IPAddress));

				window.Do(f => page.UpdateIpLoginAccount(Camera(page, "viewer", "secret")));
				Reload("ipCameraSetup", "buttonIPCameraSetupReload_Click");
				IpCameraTreeListNode camera = window.Get(f => (IpCameraTreeListNode)page.AllIPCameraSettings.Nodes[0]);
				Assert.Equal(new[] { "viewer", "secret", "10.0.0.9" }, new[] { camera.UserName, camera.Password, camera.IPAddress });
				Assert.Equal(1, window.Get(f => page.AllIPCameraSettings.Nodes.Count));
			}
			finally
			{
				window.Do(f => page.AllIPCameraSettings.Nodes.Clear());
				window.Call("buttonIPCameraSetupSave_Click", window.Form, EventArgs.Empty);
				Reload("ipCameraSetup", "buttonIPCameraSetupReload_Click");
				Assert.Equal(0, window.Get(f => page.AllIPCameraSettings.Nodes.Count));
			}
		}

		/// <summary>
		/// The pages that start with nothing (the schedule: with the week) on a new recorder keep
		/// what the user added: a user, an Intelli-Guard zone, an e-map, a schedule day with a
		/// recording interval; then the page's first settings are saved back.
		/// </summary>
		[Fact]
		public void PagesStartingEmpty_KeepAnAddedItem()
		{
			CSAllIntelliGuard_Setting zone = new CSAllIntelliGuard_Setting();
			zone.Init(1);
			zone.InitItem(0, 2, 1);
			zone.allchannel_motionsetting[0].pRects[0].wPercent = 30;
			CSAllEMap map = new CSAllEMap();
			map.Init(1);
			map.Init(0, 1);
			StringUtils.CopyStringToSbyteArray("Floor 1", map.em[0].name);
			map.em[0].emi[0].x = 40;
			CSRecordSchedule schedule = new CSRecordSchedule();
			schedule.Init(16);
			schedule.Init(1, 7);
			for (int d = 0; d < 7; d++)
				StringUtils.CopyStringToSbyteArray("Day " + d, schedule.adrs[1].drs[d].name);
			schedule.Init(1, 2, 1);
			schedule.adrs[1].drs[2].ti[0].begin = 3600;
			schedule.adrs[1].drs[2].ti[0].end = 7200;
			schedule.adrs[1].drs[2].ti[0].type = 1;

			CSUserManagement users = (CSUserManagement)Reload("userManagement", "buttonUserManagementSetupReload_Click");
			CSTreeNodeUM night = new CSTreeNodeUM();
			night.NodeType = CS_UM_NODE_TYPE.USER;
			StringUtils.CopyStringToSbyteArray("night", night.NodeText);
			users.users.Nodes.Add(night);

			Reload("eMailSetup", "buttonEmailSetupReload_Click");
			AddedItemIsKept("userManagement", "buttonUserManagementSetupReload_Click", "buttonUserManagementSetupSave_Click", users,
				s => string.Join(",", ((CSUserManagement)s).users.Nodes.Cast<CSTreeNodeUM>().Select(u => StringUtils.CopySbyteArrayToString(u.NodeText)).ToArray()), "admin,guard,night");
			// The accounts saved with the page still log in with their passwords.
			Dispose();
			Assert.True(window.ConnectLobby());
			AddedItemIsKept("intelliGuard", "buttonIntelliGuardSetupReload_Click", "buttonIntelliGuardSetupSave_Click", zone,
				s => ((CSAllIntelliGuard_Setting)s).allchannel_motionsetting.Where(c => c.motionCnt > 0).Select(c => c.channelId + ":" + c.pRects[0].wPercent).FirstOrDefault(), "2:30");
			AddedItemIsKept("eMapSetup", "buttonEMapSetupReload_Click", "buttonEMapSetupSave_Click", map,
				s => ((CSAllEMap)s).em.Select(m => StringUtils.CopySbyteArrayToString(m.name) + ":" + m.emi[0].x).FirstOrDefault(), "Floor 1:40");
			AddedItemIsKept("scheduleSetup", "buttonScheduleSetupReload_Click", "buttonScheduleSetupSave_Click", schedule,
				s => (((CSRecordSchedule)s).adrs[1].drs ?? new CSDayRecordSchedule[0]).Skip(2).Select(d => StringUtils.CopySbyteArrayToString(d.name) + ":" + d.ti[0].begin).FirstOrDefault(), "Day 2:3600");
		}

		/// <summary>The colour of a pixel of the screen.</summary>
		static Color Pixel(int _x, int _y)
		{
			using (Bitmap pixel = new Bitmap(1, 1))
			{
				using (Graphics g = Graphics.FromImage(pixel))
					g.CopyFromScreen(_x, _y, 0, 0, new Size(1, 1));
				return pixel.GetPixel(0, 0);
			}
		}

		/// <summary>Whether the screen shows the trackers' red within two pixels of a point.</summary>
		static bool RedNear(Point _p)
		{
			return Enumerable.Range(-2, 5).Any(d => { Color c = Pixel(_p.X + d, _p.Y + d / 2); return c.R > 200 && c.G < 60 && c.B < 60; });
		}

		/// <summary>
		/// In setup mode the camera picked on a preview page is shown in its preview, and what is
		/// dragged over the picture is drawn on it: on the Motion page an area, which is saved and
		/// back on Reload (then the page's first areas are saved back), on the Ruler page a ruler.
		/// </summary>
		[Fact]
		public void PreviewPages_ShowThePickedCameraAndWhatIsDrawnOnIt()
		{
			var tabs = window.Field<GraphicControls.Controls.TabControls.TabControl>("tabControlSetup");
			var motion = window.Field<GraphicControls.Controls.PELBETRO_Specific.Motion_Setup.MotionSetup>("motionSetup");
			var ruler = window.Field<GraphicControls.Controls.PELBETRO_Specific.Ruler.RulerSetup>("rulerSetup");
			CSAllMotion_Setting found = (CSAllMotion_Setting)Reload("motionSetup", "buttonMotionSetupReload_Click");
			// No camera left open on the live display: the preview shows what comes for the page.
			window.Call("menuItemDisableAll_Click", window.Form, EventArgs.Empty);
			window.Call("menuItemSetup_Click", window.Form, EventArgs.Empty);
			try
			{
				Assert.True(window.Until(f => f.WorkMode == WORK_MODE.SETUP));
				foreach (Control page in new Control[] { motion, ruler })
				{
					window.Do(f => tabs.SelectedTab = (GraphicControls.Controls.TabControls.TabPage)page.Parent);
					window.Do(f => ((ComboBox)page.Controls.Find("comboBoxChannel", true)[0]).SelectedIndex = 2);
					var display = window.Get(f => (GraphicControls.Controls.PELBETRO_Specific.Video_Display.DisplayPreview)page.Controls.Find("display", true)[0]);
					Rectangle preview = window.Get(f => display.RectangleToScreen(display.ClientRectangle));
					Assert.True(window.Until(f => !display.LastBlittedFrameResolutionInPixels.IsEmpty && Pixel(preview.X + 300, preview.Y + 100).GetBrightness() > 0.2), "the preview stays black");
					Point from = new Point(preview.X + 150, preview.Y + 80), to = new Point(preview.X + 300, preview.Y + 200);
					MainWindow.Mouse("mousemove {0} {1} mousedown 1", from.X, from.Y);
					MainWindow.Mouse("mousemove {0} {1}", to.X, to.Y);
					MainWindow.Mouse("mouseup 1");
					Point edge = page == motion ? new Point(from.X, (from.Y + to.Y) / 2) : new Point((from.X + to.X) / 2, (from.Y + to.Y) / 2);
					Assert.True(window.Until(f => RedNear(edge)), "nothing drawn on " + page.Name);
				}
				window.Call("buttonMotionSetupSave_Click", window.Form, EventArgs.Empty);
				CSAllMotion_Setting reloaded = (CSAllMotion_Setting)Reload("motionSetup", "buttonMotionSetupReload_Click");
				Assert.Equal(1, reloaded.allchannel_motionsetting.Single(c => c.channelId == 2).motionCnt);
				window.Do(f => { motion.LoadSettings(found); motion.LastLoadedOrSavedSettings = reloaded; });
				window.Call("buttonMotionSetupSave_Click", window.Form, EventArgs.Empty);
			}
			finally
			{
				window.Call("menuItemLiveMode_Click", window.Form, EventArgs.Empty);
				window.Until(f => f.WorkMode == WORK_MODE.LIVE);
			}
		}

		/// <summary>The maps as the recorder keeps them: name, picture, and each item's type, number and place.</summary>
		static string Maps(CSAllEMap _maps)
		{
			return string.Join(" | ", _maps.em.Select(m => StringUtils.CopySbyteArrayToString(m.name) + ", " + StringUtils.CopySbyteArrayToString(m.bg_path) + ":"
				+ string.Concat(m.emi.Select(i => " " + i.type + "/" + i.index + "@" + i.x + "," + i.y))).ToArray());
		}

		/// <summary>
		/// On the E-Map page a map made with a picture (name, picture, Add) and two cameras dragged
		/// onto it from the items panel with the mouse, saved, comes back on Reload with its
		/// picture and the cameras where they were dropped; then the page's first maps are saved back.
		/// </summary>
		[Fact]
		public void EMapPage_AMapWithAPictureAndTwoDroppedCameras_ComesBackOnReload()
		{
			var tabs = window.Field<GraphicControls.Controls.TabControls.TabControl>("tabControlSetup");
			var page = window.Field<GraphicControls.Controls.PELBETRO_Specific.E_Map.EMapSetup>("eMapSetup");
			string picture = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "floor.png");
			using (Bitmap floor = new Bitmap(200, 150))
				floor.Save(picture, System.Drawing.Imaging.ImageFormat.Png);
			CSAllEMap found = (CSAllEMap)Reload("eMapSetup", "buttonEMapSetupReload_Click");
			window.Call("menuItemSetup_Click", window.Form, EventArgs.Empty);
			try
			{
				Assert.True(window.Until(f => f.WorkMode == WORK_MODE.SETUP));
				window.Do(f => tabs.SelectedTab = (GraphicControls.Controls.TabControls.TabPage)page.Parent);
				MainWindow.Settle();
				window.Do(f =>
				{
					page.Controls.Find("textBoxName", true)[0].Text = "Floor 1";
					page.Controls.Find("textBoxImage", true)[0].Text = picture;
					((Button)page.Controls.Find("buttonAdd", true)[0]).PerformClick();
				});
				Rectangle map = window.Get(f => { Control c = page.Controls.Find("tabPageEMap0", true)[0]; return c.RectangleToScreen(c.ClientRectangle); });
				Action<Point, Point> drag = (from, to) =>
				{
					MainWindow.Mouse("mousemove {0} {1} mousedown 1", from.X, from.Y);
					MainWindow.Mouse("mousemove {0} {1}", from.X - 2, from.Y + 1);
					// Released once the item is drawn under the pointer, as a user sees it there (a move
					// that comes before the item's window takes the mouse leaves the item where it is).
					MainWindow.Mouse("mousemove {0} {1}", to.X, to.Y);
					for (int tries = 0; tries < 3 && !window.Until(f => Application.OpenForms.Cast<Form>().Any(d => d.GetType().Name == "DragNDropEMapItemForm" && d.Visible && d.Bounds.Contains(to)), 3); tries++)
						MainWindow.Mouse("mousemove {0} {1}", to.X + tries + 1, to.Y);
					MainWindow.Mouse("mouseup 1");
				};
				for (int camera = 0; camera < 2; camera++)
				{
					Point from = window.Get(f => page.Controls.Find("channelSourceButton" + camera, true)[0].PointToScreen(new Point(5, 5)));
					// The second is pressed and moved while the window is busy, as on a slow machine:
					// the first move it handles comes with the pointer already on the map.
					if (camera == 1)
						window.Form.BeginInvoke((MethodInvoker)(() => Thread.Sleep(2500)));
					drag(from, new Point(map.X + map.Width * (1 + 2 * camera) / 4, map.Y + map.Height * (1 + 2 * camera) / 4));
				}
				string made = Maps(window.Get(f => page.GetSettings()));
				Assert.Matches("^Floor 1, " + System.Text.RegularExpressions.Regex.Escape(picture) + ": 0/0@2[0-9],2[0-9] 0/1@7[0-9],7[0-9]$", made);
				window.Call("buttonEMapSetupSave_Click", window.Form, EventArgs.Empty);
				window.Do(f => page.LoadSettings(found));
				Reload("eMapSetup", "buttonEMapSetupReload_Click");
				Assert.Equal(made, Maps(window.Get(f => page.GetSettings())));
				// The first camera dragged from the map to the strip between the map and the items
				// panel stays on the map, at its right edge.
				Point placed = new Point(map.X + map.Width / 4 + 5, map.Y + map.Height / 4 + 5);
				Point strip = window.Get(f => { Control c = page.Controls.Find("itemsSourcePanel", true)[0]; return new Point((map.Right + c.Parent.RectangleToScreen(c.Bounds).X) / 2, map.Y + map.Height / 2); });
				drag(placed, strip);
				Assert.Matches(": 0/1@7[0-9],7[0-9] 0/0@9[0-9],4[0-9]$", Maps(window.Get(f => page.GetSettings())));
			}
			finally
			{
				window.Do(f => page.LoadSettings(found));
				window.Call("buttonEMapSetupSave_Click", window.Form, EventArgs.Empty);
				window.Call("menuItemLiveMode_Click", window.Form, EventArgs.Empty);
				window.Until(f => f.WorkMode == WORK_MODE.LIVE);
			}
		}

		/// <summary>
		/// The rights the users page offers a new user (the recorder's list, loaded with the page)
		/// carry the hardware page's camera names.
		/// </summary>
		[Fact]
		public void UsersPage_OffersTheRightsUnderTheHardwarePagesCameraNames()
		{
			var hardware = window.Field<GraphicControls.Controls.PELBETRO_Specific.Hardware_Setup.HardwareSetup>("hardwareSetup");
			var page = window.Field<GraphicControls.Controls.PELBETRO_Specific.User_Management.UserManagement>("userManagement");
			DataGridView grid = window.Get(f => (DataGridView)hardware.Controls.Find("dataGridViewChannels", true)[0]);
			string before = window.Get(f => (string)grid.Rows[2].Cells[1].Value);
			try
			{
				window.Do(f => grid.Rows[2].Cells[1].Value = "Till");
				Reload("userManagement", "buttonUserManagementSetupReload_Click");
				TreeNode permissions = window.Get(f => (TreeNode)page.GetType().GetField("permissions", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(page));
				Assert.Equal("Till:NTSC", window.Get(f => ((GraphicControls.Controls.PELBETRO_Specific.User_Management.TreeNodeUM)permissions.Nodes[0].Nodes[0].Nodes[2]).NodeText));
			}
			finally
			{
				window.Do(f => grid.Rows[2].Cells[1].Value = before);
			}
		}

		/// <summary>
		/// A user added on the users page (its Add opens the user form: name, password twice, live
		/// on the second camera, OK) and saved logs in to the recorder and is given that camera
		/// only; the page reloaded after the save still offers the recorder's rights. Then the
		/// page's first users are saved back.
		/// </summary>
		[Fact]
		public void UsersPage_AUserAddedAndSavedLogsIn()
		{
			var page = window.Field<GraphicControls.Controls.PELBETRO_Specific.User_Management.UserManagement>("userManagement");
			var tree = window.Field<GraphicControls.Controls.PELBETRO_Specific.OutlookTitlebar.OutlookTitlebarPanel>("outlookTitlebarWorkMode").ConnectionManagement;
			CSUserManagement found = (CSUserManagement)Reload("userManagement", "buttonUserManagementSetupReload_Click");
			Button add = window.Get(f => (Button)page.Controls.Find("buttonAdd", true)[0]);
			MethodInfo click = typeof(Button).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic);
			Func<Form, bool> userForm = f => f.Controls.OfType<GraphicControls.Controls.PELBETRO_Specific.User_Management.UserForm>().Any();
			window.Keep = userForm;
			try
			{
				window.Form.BeginInvoke((MethodInvoker)(() => click.Invoke(add, new object[] { EventArgs.Empty })));
				Assert.True(window.Until(f => Application.OpenForms.Cast<Form>().Any(userForm)), "no user form");
				Assert.Equal("User", window.Get(f => Application.OpenForms.Cast<Form>().First(userForm).Text));
				window.Do(f =>
				{
					Form dialog = Application.OpenForms.Cast<Form>().First(userForm);
					foreach (string[] box in new[] { new[] { "textBoxUserName", "night" }, new[] { "textBoxPassword", "owl12" }, new[] { "textBoxConfirmPassword", "owl12" } })
						dialog.Controls.Find(box[0], true)[0].Text = box[1];
					((TreeView)dialog.Controls.Find("treeViewUM", true)[0]).Nodes[0].Nodes[0].Nodes[1].Checked = true;
					click.Invoke(dialog.Controls.Find("buttonOk", true)[0], new object[] { EventArgs.Empty });
				});
				Assert.True(window.Until(f => page.GetUserNodesWithUndefined().Nodes.Count == 3), "the user is not on the page");
				window.Call("buttonUserManagementSetupSave_Click", window.Form, EventArgs.Empty);
				Assert.NotEmpty(((CSUserManagement)Reload("userManagement", "buttonUserManagementSetupReload_Click")).permissions.Nodes);
				window.DisconnectLobby();
				window.Do(f => MainWindowConnectTests.Invoke(tree, "AddOrUpdateSite", "ABC1234", "Lobby", "127.0.0.3", 17221, "night", "owl12"));
				window.Do(f => tree.ConnectToServer("127.0.0.3", false, false, true));
				Assert.True(window.Until(f => window.Field<string>("activeServer") == "127.0.0.3", 30), "night does not log in: " + string.Join(" | ", window.Dialogs));
				Func<string> cameras = () => string.Join(",", tree.GetChannelTreeNodes("127.0.0.3").Cast<GraphicControls.Controls.PELBETRO_Specific.Connection_Management.ChannelTreeNode>().Select(c => c.Id.ToString()).ToArray());
				Assert.True(window.Until(f => cameras() == "1"), "night is given the cameras " + window.Get(f => cameras()));
			}
			finally
			{
				window.Keep = f => false;
				window.DisconnectLobby();
				Assert.True(window.ConnectLobby());
				object reloaded = Reload("userManagement", "buttonUserManagementSetupReload_Click");
				window.Do(f => { page.LoadSettings(found); page.LastLoadedOrSavedSettings = reloaded; });
				window.Call("buttonUserManagementSetupSave_Click", window.Form, EventArgs.Empty);
			}
		}

		/// <summary>
		/// The schedule page shows the recorder's days; its grid selected and set to sensor and
		/// motion recording (the record type boxes) is saved and back on Reload; so is the sensor
		/// left of it after Sunday is made continuous, all selected (all three boxes ticked) and
		/// motion unticked (the grid has no colour for continuous and sensor); then the first
		/// schedule is saved back.
		/// </summary>
		[Fact]
		public void SchedulePage_TimeSetToARecordTypeIsSavedAndReloaded()
		{
			var page = window.Field<GraphicControls.Controls.PELBETRO_Specific.Schedule.ScheduleSetup>("scheduleSetup");
			CSRecordSchedule found = (CSRecordSchedule)Reload("scheduleSetup", "buttonScheduleSetupReload_Click");
			Control grid = window.Get(f => page.Controls.Find("schedule", true)[0]);
			CheckBox motion = window.Get(f => (CheckBox)page.Controls.Find("checkBoxRecordType4", true)[0]);
			CheckBox sensor = window.Get(f => (CheckBox)page.Controls.Find("checkBoxRecordType2", true)[0]);
			Action selectAll = () =>
			{
				window.Do(f => grid.GetType().GetMethod("buttonSelectAll_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(grid, new object[] { grid, EventArgs.Empty }));
				Assert.True(window.Until(f => motion.Enabled), "no time selected");
			};
			Action<CheckBox> click = box => window.Do(f => typeof(CheckBox).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(box, new object[] { EventArgs.Empty }));
			selectAll();
			click(motion);
			click(sensor);
			window.Call("buttonScheduleSetupSave_Click", window.Form, EventArgs.Empty);
			CSRecordSchedule reloaded = (CSRecordSchedule)Reload("scheduleSetup", "buttonScheduleSetupReload_Click");
			CSDayRecordSchedule monday = reloaded.adrs[0].drs[1];
			Assert.Equal("Monday 0-86399:6", StringUtils.CopySbyteArrayToString(monday.name) + " " + string.Join(",", monday.ti.Select(t => t.begin + "-" + t.end + ":" + t.type).ToArray()));
			reloaded.adrs[0].drs[0].ti[0].type = 1;
			window.Do(f => page.LoadSettings(reloaded));
			selectAll();
			click(motion);
			window.Call("buttonScheduleSetupSave_Click", window.Form, EventArgs.Empty);
			reloaded = (CSRecordSchedule)Reload("scheduleSetup", "buttonScheduleSetupReload_Click");
			Assert.Equal("0-86399:2 0-86399:2", string.Join(" ", reloaded.adrs[0].drs.Take(2).Select(d => string.Join(",", d.ti.Select(t => t.begin + "-" + t.end + ":" + t.type).ToArray())).ToArray()));
			window.Do(f => { page.LoadSettings(found); page.LastLoadedOrSavedSettings = reloaded; });
			window.Call("buttonScheduleSetupSave_Click", window.Form, EventArgs.Empty);
		}

		/// <summary>
		/// In setup mode the IP camera clicked in the IP camera page's tree (video source 64, the
		/// first IP camera) is shown in the page's preview.
		/// </summary>
		[Fact]
		public void IPCameraPage_PreviewShowsTheClickedCamera()
		{
			var tabs = window.Field<GraphicControls.Controls.TabControls.TabControl>("tabControlSetup");
			IPCameraSetup page = window.Field<IPCameraSetup>("ipCameraSetup");
			Reload("ipCameraSetup", "buttonIPCameraSetupReload_Click");
			window.Do(f => page.RequestAddIpCameraMT(new IpCameraTreeListNode(page, IP_CAMERA_NODE_TYPE.SINGLE_INPUT_CAMERA, "Door", 1, 0, false, 64, "10.0.0.9", 8080,
				VIDEO_DATA_RESOLUTION.VIDEO_RESOLUTION_SD, default(ANALOG_VIDEO_INPUT_STANDARD), 0, 0, "admin", "admin", "", ""), null));
			MainWindow.Settle();
			window.Call("menuItemDisableAll_Click", window.Form, EventArgs.Empty);
			window.Call("menuItemSetup_Click", window.Form, EventArgs.Empty);
			try
			{
				Assert.True(window.Until(f => f.WorkMode == WORK_MODE.SETUP));
				window.Do(f => tabs.SelectedTab = (GraphicControls.Controls.TabControls.TabPage)page.Parent);
				// Pages shown again (ShowSetupPages) stay visible under Mono and may lie over it.
				window.Do(f => { foreach (Control other in tabs.TabPages) other.Visible = other == page.Parent; });
				Rectangle tree = window.Get(f => page.Controls.Find("treeListViewIPCamera", true)[0].RectangleToScreen(new Rectangle(0, 0, 1, 1)));
				MainWindow.Mouse("mousemove {0} {1} click 1", tree.X + 40, tree.Y + 22 + 20 + 10);
				Rectangle preview = window.Get(f => page.Display.RectangleToScreen(page.Display.ClientRectangle));
				Assert.True(window.Until(f => !page.Display.LastBlittedFrameResolutionInPixels.IsEmpty && Pixel(preview.X + 100, preview.Y + 100).GetBrightness() > 0.2), "the preview stays black");
			}
			finally
			{
				window.Call("menuItemLiveMode_Click", window.Form, EventArgs.Empty);
				window.Until(f => f.WorkMode == WORK_MODE.LIVE);
				window.Do(f => page.AllIPCameraSettings.Nodes.Clear());
				window.Call("buttonIPCameraSetupSave_Click", window.Form, EventArgs.Empty);
			}
		}

		/// <summary>
		/// The site page's note, saved twice (with a Reload between), comes back whole; the user
		/// form the users page's Add opens after the saves (which give the window the page's
		/// language) has its title and its OK and Cancel; then the first note is saved back.
		/// </summary>
		[Fact]
		public void SitePage_NoteSavedTwiceComesBackWhole()
		{
			object reload = window.Field<object>("buttonSiteInfoSetupReload"), save = window.Field<object>("buttonSiteInfoSetupSave");
			var page = window.Field<GraphicControls.Controls.PELBETRO_Specific.Site_Information.SiteInformation>("siteInformation");
			CSSiteSetupInfo found = (CSSiteSetupInfo)Reload("siteInformation", "buttonSiteInfoSetupReload_Click", reload);
			CSSiteSetupInfo edited = (CSSiteSetupInfo)Reload("siteInformation", "buttonSiteInfoSetupReload_Click", reload);
			StringUtils.CopyStringToSbyteArray("Front entrance", edited.csSiteInfo.note);
			window.Do(f => { page.LoadSettings(edited); page.LastLoadedOrSavedSettings = found; });
			CSSiteSetupInfo reloaded = null;
			for (int i = 0; i < 2; i++)
			{
				window.Call("buttonSite_ServerInfoSetupSave_Click", save, EventArgs.Empty);
				reloaded = (CSSiteSetupInfo)Reload("siteInformation", "buttonSiteInfoSetupReload_Click", reload);
			}
			Assert.Equal("Front entrance", StringUtils.CopySbyteArrayToString(reloaded.csSiteInfo.note));
			var users = window.Field<GraphicControls.Controls.PELBETRO_Specific.User_Management.UserManagement>("userManagement");
			Button add = window.Get(f => (Button)users.Controls.Find("buttonAdd", true)[0]);
			int closed = window.Dialogs.Length;
			window.Form.BeginInvoke((MethodInvoker)(() => typeof(Button).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(add, new object[] { EventArgs.Empty })));
			Assert.True(window.Until(f => window.Dialogs.Length > closed), "no user form");
			Assert.StartsWith("User: User ", window.Dialogs[closed]);
			Assert.EndsWith(" OK Cancel", window.Dialogs[closed]);
			window.Do(f => { page.LoadSettings(found); page.LastLoadedOrSavedSettings = reloaded; });
			window.Call("buttonSite_ServerInfoSetupSave_Click", save, EventArgs.Empty);
		}

		void AddedItemIsKept(string _page, string _reload, string _save, object _edited, Func<object, string> _read, string _expected)
		{
			object page = window.Field<object>(_page);
			PropertyInfo last = page.GetType().GetProperty("LastLoadedOrSavedSettings");
			MethodInfo load = page.GetType().GetMethod("LoadSettings");
			object found = Reload(_page, _reload);
			Assert.NotEqual(_expected, _read(found));
			window.Do(f => { load.Invoke(page, new[] { _edited }); last.SetValue(page, found); });
			window.Call(_save, window.Form, EventArgs.Empty);
			object reloaded = Reload(_page, _reload);
			Assert.Equal(_expected, _read(reloaded));

			window.Do(f => { load.Invoke(page, new[] { found }); last.SetValue(page, reloaded); });
			window.Call(_save, window.Form, EventArgs.Empty);
			Assert.Equal(_read(found), _read(Reload(_page, _reload)));
		}
	}
}
