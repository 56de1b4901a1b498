/*
 * Tests the setup pages without the shared main window. A native-style settings object is
 * initialised and filled, loaded into a page with LoadSettings, and read back through the page's
 * properties. Controls are then changed by name, found with Controls.Find, the way a user would
 * change them. The read-back must then reflect the change and nothing else. The user-management
 * tests also check how a privilege set on a tree node reaches its children under each child's
 * mask, and how checking a node checks its children.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using CPPWrapper;
using CSEnvironment;
using VideoSetup = GraphicControls.Controls.PELBETRO_Specific.Capture_Card_Setup.Video_Setup.VideoSetup;
using VideoSetupArgs = GraphicControls.Controls.PELBETRO_Specific.Capture_Card_Setup.Video_Setup.CaptureCardSetupEventArgs;
using VIDEO_ACTION = GraphicControls.Controls.PELBETRO_Specific.Capture_Card_Setup.Video_Setup.VIDEO_SETUP_ACTION;
using GraphicControls.Controls.PELBETRO_Specific.Communication_Setup;
using GraphicControls.Controls.PELBETRO_Specific.Hardware_Setup;
using GraphicControls.Controls.PELBETRO_Specific.IntelliZone_Setup;
using GraphicControls.Controls.PELBETRO_Specific.MineNia_Setup;
using GraphicControls.Controls.PELBETRO_Specific.Motion_Setup;
using GraphicControls.Controls.PELBETRO_Specific.Ruler;
using GraphicControls.Controls.PELBETRO_Specific.Text_Overlay;
using GraphicControls.Controls.PELBETRO_Specific.Schedule;
using GraphicControls.Controls.PELBETRO_Specific.System_Setup;
using GraphicControls.Controls.PELBETRO_Specific.Video_Display;
using GraphicControls.Controls.PELBETRO_Specific.EMail_Setup;
using GraphicControls.Controls.PELBETRO_Specific.Recording_Display;
using GraphicControls.Controls.PELBETRO_Specific.Site_Information;
using GraphicControls.Controls.PELBETRO_Specific.Storage.Storage_Setup;
using GraphicControls.Controls.PELBETRO_Specific.User_Management;
using Xunit;

namespace Tests
{
	/// <summary>
	/// The setup pages: a settings object loaded into a page, a control changed as a user would,
	/// and what Save reads back; and the pages' own rules.
	/// </summary>
	public class SetupPagesTests
	{
		#region User management

		/// <summary>
		/// Builds a PERMISSION node with the given privilege and the mask as an int. The three
		/// flags are the same for every node made here.
		/// </summary>
		private static TreeNodeUM Node(string _name, PERMISSION_PRIVILEGE _privilege, PERMISSION_PRIVILEGE _mask)
		{
			// The privilege and mask are passed as given, so callers control both.
			return new TreeNodeUM(_name, CS_UM_NODE_TYPE.PERMISSION, _privilege, (int)_mask, true, false, true);
		}

		[Fact]
		public void UserTree_PrivilegeReachesChildrenWithinTheirMasks()
		{
			// The mask covering every privilege used here.
			PERMISSION_PRIVILEGE all = PERMISSION_PRIVILEGE.DISABLE | PERMISSION_PRIVILEGE.VIEW | PERMISSION_PRIVILEGE.PTZ;
			TreeNodeUM live = Node("Live", PERMISSION_PRIVILEGE.DISABLE, all);
			TreeNodeUM channels = Node("Channels", PERMISSION_PRIVILEGE.DISABLE, all);
			TreeNodeUM camera = Node("Cam 1", PERMISSION_PRIVILEGE.DISABLE, all);
			TreeNodeUM viewOnly = Node("Cam 2", PERMISSION_PRIVILEGE.DISABLE, PERMISSION_PRIVILEGE.DISABLE | PERMISSION_PRIVILEGE.VIEW);
			TreeNodeUM noMask = Node("Cam 3", PERMISSION_PRIVILEGE.DISABLE, PERMISSION_PRIVILEGE.UNDEFINED);
			live.Nodes.Add(channels);
			channels.Nodes.AddRange(new System.Windows.Forms.TreeNode[] { camera, viewOnly, noMask });

			// Setting Live to PTZ reaches each descendant at the nearest level its mask allows.
			// Cam 2's mask lacks PTZ, so it gets VIEW. Cam 3's mask is UNDEFINED, so it keeps
			// DISABLE.
			live.NodePrivilege = PERMISSION_PRIVILEGE.PTZ;
			Assert.Equal(PERMISSION_PRIVILEGE.PTZ, channels.NodePrivilege);
			Assert.Equal(PERMISSION_PRIVILEGE.PTZ, camera.NodePrivilege);
			Assert.Equal(PERMISSION_PRIVILEGE.VIEW, viewOnly.NodePrivilege);
			Assert.Equal(PERMISSION_PRIVILEGE.DISABLE, noMask.NodePrivilege);

			// A node that does not propagate keeps its children as they are.
			channels.PropagatePrivilegeToChildren = false;
			live.NodePrivilege = PERMISSION_PRIVILEGE.DISABLE;
			// Live's change still reaches Channels, but Channels passes nothing on, so Cam 1 keeps
			// PTZ.
			Assert.Equal(PERMISSION_PRIVILEGE.DISABLE, channels.NodePrivilege);
			Assert.Equal(PERMISSION_PRIVILEGE.PTZ, camera.NodePrivilege);
		}

		[Fact]
		public void UserTree_CheckingANodeChecksItsChildrenOnlyWhenRecursive()
		{
			TreeViewUM tree = new TreeViewUM();
			TreeNodeUM group = Node("Search", PERMISSION_PRIVILEGE.VIEW, PERMISSION_PRIVILEGE.VIEW);
			TreeNodeUM child = Node("Dump data", PERMISSION_PRIVILEGE.VIEW, PERMISSION_PRIVILEGE.VIEW);
			group.Nodes.Add(child);
			tree.Nodes.Add(group);

			// The tree checks recursively unless told otherwise, so the child is checked too. Both
			// counts are 1.
			group.Checked = true;
			Assert.True(child.Checked);
			Assert.Equal(1, group.CheckedChildrenCount);
			Assert.Equal(1, group.EnabledChildrenCount);

			// When checking is not recursive, unchecking the group leaves the child checked.
			tree.CheckItemRecursive = false;
			group.Checked = false;
			Assert.True(child.Checked);
			// A DISABLE privilege no longer counts the child as enabled.
			child.NodePrivilege = PERMISSION_PRIVILEGE.DISABLE;
			Assert.Equal(0, group.EnabledChildrenCount);
			tree.Dispose();
		}

		#endregion

		#region Pages: load, edit as a user, read back for Save

		/// <summary>
		/// Searches the page's whole control tree by name and takes the first match. If nothing
		/// matches, the [0] index throws IndexOutOfRangeException.
		/// </summary>
		private static T Find<T>(Control _page, string _name) where T : Control
		{
			return (T)_page.Controls.Find(_name, true)[0];
		}

		/// <summary>
		/// Copies a string into a fixed-length sbyte array, the form that the native settings' text
		/// fields take.
		/// </summary>
		private static sbyte[] Text(string _s, int _length)
		{
			sbyte[] a = new sbyte[_length];
			StringUtils.CopyStringToSbyteArray(_s, a);
			return a;
		}

		[Fact]
		public void SiteInformation_LoadEditReadBack()
		{
			// Init is called on both parts before their text fields are filled.
			CSSiteSetupInfo settings = new CSSiteSetupInfo();
			settings.csSiteInfo = new CSSiteInfo();
			settings.csSiteInfo.Init(16);
			settings.csDisplayInfo = new CSDisplayInfo();
			settings.csDisplayInfo.Init();
			StringUtils.CopyStringToSbyteArray("Store 7", settings.csSiteInfo.location);
			StringUtils.CopyStringToSbyteArray("night shift", settings.csSiteInfo.note);
			settings.csDisplayInfo.displayIDnLocation = true;

			using (SiteInformation page = new SiteInformation())
			{
				page.LoadSettings(settings);
				Assert.Equal("Store 7", page.SiteLocation);
				Assert.True(page.IsDisplayServerInfoInLiveMode);
				// The page keeps a reference to the loaded object itself, not a copy.
				Assert.Same(settings, page.LastLoadedOrSavedSettings);
				// No sale date (0/0/0) reads back as a date Save sends as 0/0/0.
				Assert.True(page.DateSale.Year <= 1970);

				// Edits go through the named controls. The page's properties read the controls,
				// and the untouched note stays as loaded.
				Find<TextBox>(page, "textBoxLocation").Text = "Store 8";
				Find<CheckBox>(page, "checkBoxDisplayServerInfo").Checked = false;
				Assert.Equal("Store 8", page.SiteLocation);
				Assert.Equal("night shift", page.SiteNote);
				Assert.False(page.IsDisplayServerInfoInLiveMode);
			}
		}

		[Fact]
		public void CommunicationSetup_LoadEditReadBack()
		{
			CSCommunicationSetup settings = new CSCommunicationSetup();
			settings.Init(2);
			settings.emgSetting.calloutTypeMask = (uint)EmergencySettings.CALL_OUT_TYPE_MASK.BY_PHONE;
			settings.emgSetting.motionMask = 0x5;
			StringUtils.CopyStringToSbyteArray("a@b.c", settings.emgSetting.eeService.recipientList[0].text);
			StringUtils.CopyStringToSbyteArray("d@e.f", settings.emgSetting.eeService.recipientList[1].text);

			using (CommunicationSetup page = new CommunicationSetup())
			{
				page.LoadSettings(settings);
				// The test sets no ports. These values are the ones Init(2) leaves in the
				// settings.
				Assert.Equal(17221, page.MainControlPort);
				Assert.Equal(new int[] { 48021, 48022, 48023 }, page.BackupPort);
				Assert.Equal(new string[] { "a@b.c", "d@e.f" }, page.EMailRecipients);

				Find<CheckBox>(page, "checkBoxByEMail").Checked = true;
				// Motion mask 0x5 has items 0 and 2. Checking item 3 gives 0x5 | 0x8 = 0xD.
				Find<CheckedListBox>(page, "checkedListBoxMotion").SetItemChecked(3, true);
				Find<NumericUpDown>(page, "numericControlPort").Value = 17300;
				// Checking the e-mail box adds BY_EMAIL next to the loaded BY_PHONE.
				Assert.Equal((int)(EmergencySettings.CALL_OUT_TYPE_MASK.BY_PHONE | EmergencySettings.CALL_OUT_TYPE_MASK.BY_EMAIL), page.CallOutTypeMask);
				Assert.Equal(0xDL, page.MotionMask);
				Assert.Equal(17300, page.MainControlPort);

				// Fewer channels drop the motion bits beyond them.
				page.SetSupportedChannels(2);
				Assert.Equal(0x1L, page.MotionMask);
			}
		}

		[Fact]
		public void EMailSetup_LoadEditReadBackAndSensorAssociation()
		{
			CSEmailInfo settings = new CSEmailInfo();
			settings.Init(16);
			settings.email.sValues.enableEmail = true;
			StringUtils.CopyStringToSbyteArray("ops@site.example", settings.email.sValues.sendTo_EmailAddress);
			settings.email.sParams.port = 587;
			settings.email.sensor[0] = true;
			settings.email.sensor[1] = true;

			using (EMailSetup page = new EMailSetup())
			{
				page.LoadSettings(settings);
				Assert.True(page.EnableEmail);
				Assert.Equal(587, page.Port);
				Assert.Equal("ops@site.example", page.SendToEmailAddress);

				Find<TextBox>(page, "textBoxSendTo").Text = "guard@site.example";
				Assert.Equal("guard@site.example", page.SendToEmailAddress);

				// A sensor the hardware page has not enabled cannot send e-mail.
				page.RequestFillEmailSensorInput(new ArrayList(new int[] { 0, 2 }));
				Assert.True(page.getSensor(0));
				Assert.False(page.getSensor(1));
				Assert.False(page.getSensor(99));

				// Checking the all-sensors box turns on every sensor, up to index 15.
				Find<CheckBox>(page, "checkBoxAllSensors").Checked = true;
				Assert.True(page.getSensor(15));
			}
		}

		[Fact]
		public void StorageSetup_LoadEditReadBack()
		{
			CSStorageSetup settings = new CSStorageSetup();
			settings.Init(2);
			settings.overwrite = true;
			StringUtils.CopyStringToSbyteArray("C:", settings.ds_array[0].name);
			StringUtils.CopyStringToSbyteArray("D:", settings.ds_array[1].name);
			settings.ds_array[0].recordable = true;
			settings.ds_array[1].recordable = true;

			using (StorageSetup page = new StorageSetup())
			{
				page.LoadSettings(settings);
				// With overwrite on in the settings, the page shows stop-recording-when-full as
				// off.
				Assert.False(page.StopRecordingWhenFull);
				Assert.Equal("D:", page.StorageDisks[1].Path);

				// Column 1 of row 1 is that disk's recordable cell.
				Find<DataGridView>(page, "dataGridViewDisks").Rows[1].Cells[1].Value = false;
				Find<CheckBox>(page, "checkBoxStopRecordingWhenFull").Checked = true;
				StorageHardDisk[] disks = page.StorageDisks;
				Assert.True(disks[0].Recordable);
				Assert.False(disks[1].Recordable);
				Assert.True(page.StopRecordingWhenFull);
			}
		}

		[Fact]
		public void RecordingDisplaySetup_LoadEditReadBack()
		{
			CSCaptureCardVideoInputSettingsAll settings = new CSCaptureCardVideoInputSettingsAll();
			settings.Init(4);
			settings.videoInput[2].recordingFPS = 15;

			using (RecordingDisplaySetup page = new RecordingDisplaySetup())
			{
				page.LoadSettings(settings);
				Assert.Equal(3, page.NumberOfVideoInputs);
				Assert.Equal(15, page.AllVideoInputSettings[2].RecordingFPS);

				// The cell takes the text "7", and the page reads it back as the number 7.
				Find<DataGridView>(page, "dataGridViewInputs").Rows[2].Cells[2].Value = "7";
				Assert.Equal(7, page.AllVideoInputSettings[2].RecordingFPS);
			}
		}

		[Fact]
		public void UserManagement_ActiveUserPrivilegesFollowTheTree()
		{
			int all = (int)(PERMISSION_PRIVILEGE.DISABLE | PERMISSION_PRIVILEGE.VIEW | PERMISSION_PRIVILEGE.PTZ);
			// Builds root > user "guard" > Live > Channels > three cameras. Cam 1 is created with
			// its last flag false.
			CSTreeNodeUM users = new CSTreeNodeUM(Text("UserRoot", 64), null, null, CS_UM_NODE_TYPE.ROOT, 0, 0, false);
			CSTreeNodeUM user = new CSTreeNodeUM(Text("guard", 64), null, Text("", 64), CS_UM_NODE_TYPE.USER, 0, 0, true);
			CSTreeNodeUM live = new CSTreeNodeUM(Text("Live", 64), null, null, CS_UM_NODE_TYPE.PERMISSION_GROUP, (int)PERMISSION_PRIVILEGE.PTZ, all, true);
			CSTreeNodeUM channels = new CSTreeNodeUM(Text("Channels", 64), null, null, CS_UM_NODE_TYPE.PERMISSION_GROUP, (int)PERMISSION_PRIVILEGE.PTZ, all, true);
			users.Nodes.Add(user);
			user.Nodes.Add(live);
			live.Nodes.Add(channels);
			// The third camera, an IP camera, carries no ":NTSC" or ":PAL" after its name.
			for (int i = 0; i < 3; i++)
				channels.Nodes.Add(new CSTreeNodeUM(Text("Cam " + i + (i == 2 ? "" : ":NTSC"), 64), null, null, CS_UM_NODE_TYPE.PERMISSION, (int)PERMISSION_PRIVILEGE.VIEW, all, i != 1));
			CSUserManagement settings = new CSUserManagement();
			settings.Init();
			settings.users = users;

			using (UserManagement page = new UserManagement())
			{
				page.SetSupportedChannels(4);
				page.LoadSettings(settings);
				// An unknown user has no live channel list.
				page.ActiveUser = "nobody";
				Assert.Null(page.LiveModeChannels);

				page.ActiveUser = "guard";
				PERMISSION_PRIVILEGE[] granted = page.LiveModeChannels;
				// Four supported channels are reported. Cam 0 and Cam 2 give VIEW, Cam 1 gives
				// DISABLE, and the fourth channel, with no node, gives UNDEFINED.
				Assert.Equal(new PERMISSION_PRIVILEGE[] { PERMISSION_PRIVILEGE.VIEW, PERMISSION_PRIVILEGE.DISABLE, PERMISSION_PRIVILEGE.VIEW, PERMISSION_PRIVILEGE.UNDEFINED }, granted);

				// Raising the channel group's privilege reaches every camera; the copy sent to the
				// recorder has it too.
				TreeNodeUM copy = page.GetUserNodesWithUndefined();
				// The path is the view's root node > Live > Channels, which is the node loaded
				// from the Channels group.
				TreeNodeUM channelsNode = (TreeNodeUM)Find<TreeViewUM>(page, "treeViewUsers").Nodes[0].Nodes[0].Nodes[0];
				channelsNode.NodePrivilege = PERMISSION_PRIVILEGE.PTZ;
				Assert.Equal(PERMISSION_PRIVILEGE.PTZ, page.LiveModeChannels[0]);
				Assert.Equal(PERMISSION_PRIVILEGE.VIEW, ((TreeNodeUM)copy.Nodes[0].Nodes[0].Nodes[0].Nodes[0]).NodePrivilege);
				// A copy taken after the change carries PTZ down to the third camera, including
				// the one with no format suffix.
				Assert.Equal(PERMISSION_PRIVILEGE.PTZ, ((TreeNodeUM)page.GetUserNodesWithUndefined().Nodes[0].Nodes[0].Nodes[0].Nodes[2]).NodePrivilege);
			}
		}

		[Fact]
		public void UserForm_AGroupUncheckedTakesBackItsPermissions()
		{
			int all = (int)(PERMISSION_PRIVILEGE.DISABLE | PERMISSION_PRIVILEGE.VIEW | PERMISSION_PRIVILEGE.PTZ);
			using (UserForm form = new UserForm())
			{
				TreeViewUM tree = Find<TreeViewUM>(form, "treeViewUM");
				// The group has its own Live permission group at PTZ. The user's Live node starts
				// at DISABLE and unchecked.
				TreeNodeUM group = new TreeNodeUM("Operators", CS_UM_NODE_TYPE.GROUP, PERMISSION_PRIVILEGE.DISABLE, 0, false, false, true);
				group.Nodes.Add(new TreeNodeUM("Live", CS_UM_NODE_TYPE.PERMISSION_GROUP, PERMISSION_PRIVILEGE.PTZ, all, true, true, true));
				TreeNodeUM live = new TreeNodeUM("Live", CS_UM_NODE_TYPE.PERMISSION_GROUP, PERMISSION_PRIVILEGE.DISABLE, all, true, false, true);
				tree.Nodes.Add(group);
				tree.Nodes.Add(live);

				// The user put in the group gets its permissions, and loses them when taken out.
				group.Checked = true;
				Assert.Equal(new object[] { true, PERMISSION_PRIVILEGE.PTZ }, new object[] { live.Checked, live.NodePrivilege });
				group.Checked = false;
				Assert.Equal(new object[] { false, PERMISSION_PRIVILEGE.DISABLE }, new object[] { live.Checked, live.NodePrivilege });
			}
		}

		[Fact]
		public void HardwareSetup_LoadEditReadBackAndAssociations()
		{
			CSHardwareSetup settings = new CSHardwareSetup();
			// Init sizes the channel, sensor and control arrays before single entries are enabled
			// below.
			settings.Init(64, 2, 2);
			settings.ch_setup[2].ch_enable = true;
			StringUtils.CopyStringToSbyteArray("Door", settings.ch_setup[2].ch_name);
			settings.sen_setup[0].sen_enable = true;
			// Channel mask 0xC covers channels 2 and 3, and control mask 0x3 covers controls 0 and
			// 1.
			settings.sen_setup[0].channel_mask = 0xC;
			settings.sen_setup[0].control_mask = 0x3;
			settings.con_setup[0].con_enable = true;

			using (HardwareSetup page = new HardwareSetup())
			{
				page.LoadSettings(settings);
				Assert.Equal("Door", page.GetChannel(2).Name);
				Assert.Equal(new bool[] { true, false }, page.Sensors);
				// Only control 0 is enabled, so it is the only control listed.
				Assert.Equal(new ArrayList(new int[] { 0 }), page.GetVctEnabledControl());

				// Column 1 is the channel name cell.
				Find<DataGridView>(page, "dataGridViewChannels").Rows[2].Cells[1].Value = "Back door";
				Assert.Equal("Back door", page.GetChannel(2).Name);

				// A sensor records only enabled channels and drives only enabled controls.
				page.ValidateSensorControlAssociation();
				// Only channel 2 and control 0 are enabled, so the masks shrink to 0x4 and 0x1.
				Assert.Equal(0x4UL, page.GetSensor(0).ChannelMask);
				Assert.Equal(0x1UL, page.GetSensor(0).ControlMask);

				// A PTZ model is chosen by name from the channel's list; an unknown name chooses none.
				page.AddPTZListItem(2, 0, "None");
				page.AddPTZListItem(2, 1, "Dome");
				page.SetSelectedPTZName(2, "Dome");
				// Choosing "Dome" selects item index 1 in channel 2's list.
				Assert.Equal(1, page.GetPTZIndices()[2]);
				page.SetSelectedPTZName(2, "Gone");
				// Choosing an unknown name clears the choice: the name reads empty and the index
				// returns to 0.
				Assert.Equal(string.Empty, page.GetSelectedPTZName(2));
				Assert.Equal(0, page.GetPTZIndices()[2]);
			}
		}

		[Fact]
		public void VideoSetup_LoadEditReadBack()
		{
			CSCaptureCardVideoInputSettingsAll settings = new CSCaptureCardVideoInputSettingsAll();
			settings.Init(2);
			settings.activeVideoInput = 1;
			settings.videoInput[1].brightness = 100;
			settings.externalMonitorInterval = 20;

			using (VideoSetup page = new VideoSetup())
			{
				ArrayList raised = new ArrayList();
				// Every action the page raises is recorded. The handler returns null as its
				// result.
				page.CaptureCardSetupChanged += delegate (object sender, VideoSetupArgs e) { raised.Add(e.Action); return null; };
				page.LoadSettings(settings);
				Assert.Equal(1, page.ActiveVideoInput);
				Assert.Equal(20, page.ExternalMonitorInterval);
				Assert.Equal(100, page.AllVideoInputSettings[1].Brightness);

				raised.Clear();
				// The brightness bar edits only the active input, input 1. Input 0 stays 0, and a
				// PREVIEW_ID_CHANGED action is among those raised.
				Find<TrackBar>(page, "trackBarBrightness").Value = 140;
				Assert.Equal(140, page.AllVideoInputSettings[1].Brightness);
				Assert.Equal(0, page.AllVideoInputSettings[0].Brightness);
				Assert.Contains(VIDEO_ACTION.PREVIEW_ID_CHANGED, raised.ToArray());
			}
		}

		[Fact]
		public void PreviewPages_LoadReadBack()
		{
			CSAllMotion_Setting motion = new CSAllMotion_Setting();
			motion.Init(1);
			// The read-back uses key 3 for this channel's zone list. Key 64 holds the extra info
			// where isGreen appears.
			motion.InitItem(0, 3, 1);
			motion.allchannel_motionsetting[0].pRects[0].wPercent = 40;
			motion.allchannel_motionsetting[0].pRects[0].nUseControl = 1;
			motion.isGreen = true;
			using (MotionSetup page = new MotionSetup())
			{
				page.LoadSettings(motion);
				Hashtable zones = page.MotionRectsSetting;
				Assert.Equal(40, ((MotionParams)((ArrayList)zones[3])[0]).wPercent);
				Assert.Equal(1, ((MotionParams)((ArrayList)zones[3])[0]).nUseControl);
				Assert.True(((ExtraMotionInfo)zones[64]).isGreen);
			}

			CSAllIZ_ChannelSetting intelliZone = new CSAllIZ_ChannelSetting();
			intelliZone.Init();
			intelliZone.pAllSettings[2].nSensitivity = 30;
			intelliZone.pAllSettings[2].ATE.nHour = 18;
			using (IntelliZoneSetup page = new IntelliZoneSetup())
			{
				page.LoadSettings(intelliZone);
				// ATE.nHour from the settings reads back as nHours on the page's array.
				Assert.Equal(18, page.ChannelIZSetupArray[2].ATE.nHours);

				// Choosing channel 2 shows its sensitivity. The enable box then changes only
				// channel 2.
				Find<ComboBox>(page, "comboBoxChannel").SelectedIndex = 2;
				Assert.Equal(30, (int)Find<NumericUpDown>(page, "numericSensitivity").Value);
				Find<CheckBox>(page, "checkBoxEnable").Checked = true;
				Assert.True(page.ChannelIZSetupArray[2].bEnable);
				Assert.False(page.ChannelIZSetupArray[1].bEnable);
			}

			CSAllTextOverlay_Setting overlay = new CSAllTextOverlay_Setting();
			overlay.Init(2);
			overlay.enableDataCollector = true;
			overlay.allchannel_tosetting[1].chid = 9;
			overlay.allchannel_tosetting[1].vsPercent[1] = 75;
			using (TextOverlaySetup page = new TextOverlaySetup())
			{
				page.LoadSettings(overlay);
				Assert.True(page.EnableDataCollector);
				TextOverlayParam second = (TextOverlayParam)page.TextOverlaySetting[1];
				// The settings' chid appears as child in the page's overlay parameters.
				Assert.Equal(9, second.child);
				Assert.Equal(75, second.vsPercent[1]);
			}

			CSRulerSet rulers = new CSRulerSet();
			rulers.Init(1);
			rulers.pcsRulerProp[0].nPercentEndX = 80;
			rulers.pcsRulerProp[0].fDistance = 2.5f;
			using (RulerSetup page = new RulerSetup())
			{
				page.LoadSettings(rulers);
				Assert.Equal(80, ((RulerProperty)page.ArrayRuler[0]).nPercentEndX);
				Assert.Equal(2.5f, ((RulerProperty)page.ArrayRuler[0]).fDistance);
			}

			CSAllSOLBENEX_ChannelSettings mineNia = new CSAllSOLBENEX_ChannelSettings();
			mineNia.Init();
			mineNia.pAllSettings[4].bEnable = true;
			mineNia.pAllSettings[4].nMinObjectSize = 12;
			using (MineNiaSetup page = new MineNiaSetup())
			{
				page.LoadSettings(mineNia);
				// The page's table is keyed by channel, so index 4 finds the enabled entry.
				ChannelSOLBENEXSetup channel = (ChannelSOLBENEXSetup)page.SetSOLBENEXCommonHashtableSetting[4];
				Assert.True(channel.bEnable);
				Assert.Equal(12, channel.nMinObjectSize);
			}
		}


		[Fact]
		public void ScheduleSetup_DaysAndTimeSlotsRoundTripAndCopyToChannels()
		{
			CSRecordSchedule settings = new CSRecordSchedule();
			settings.Init(64);
			for (int c = 0; c < 64; c++)
				settings.Init(c, c == 0 ? 2 : 0);
			settings.Init(0, 0, 0);
			settings.Init(0, 1, 1);
			StringUtils.CopyStringToSbyteArray("Sun", settings.adrs[0].drs[0].name);
			StringUtils.CopyStringToSbyteArray("Mon", settings.adrs[0].drs[1].name);
			// One slot per minute: 01:00 to 01:59 inclusive.
			settings.adrs[0].drs[1].ti[0].begin = 3600;
			settings.adrs[0].drs[1].ti[0].end = 7199;
			// The slot gets type 2, which the read-back below expects back unchanged.
			settings.adrs[0].drs[1].ti[0].type = 2;

			using (ScheduleSetup page = new ScheduleSetup())
			{
				page.LoadSettings(settings);
				// GetSettings builds the settings from the page's state, so the assertions check a
				// full round trip.
				CSRecordSchedule back = page.GetSettings();
				Assert.Equal(2, back.adrs[0].drs.Length);
				Assert.Equal("Mon", StringUtils.CopySbyteArrayToString(back.adrs[0].drs[1].name));
				Assert.Empty(back.adrs[0].drs[0].ti);
				Assert.Single(back.adrs[0].drs[1].ti);
				Assert.Equal(3600, back.adrs[0].drs[1].ti[0].begin);
				Assert.Equal(7199, back.adrs[0].drs[1].ti[0].end);
				Assert.Equal(2, back.adrs[0].drs[1].ti[0].type);

				// The shown channel's days are copied to the chosen channels only.
				Find<Schedule>(page, "schedule").CopyScheduleToChannels(1UL << 5);
				back = page.GetSettings();
				Assert.Equal(2, back.adrs[5].drs.Length);
				Assert.Equal(7199, back.adrs[5].drs[1].ti[0].end);
				Assert.Empty(back.adrs[4].drs);
			}
		}

		[Fact]
		public void SystemSetup_LoadEditReadBack()
		{
			CSSystemSetting settings = new CSSystemSetting();
			settings.Init(7, 2);
			StringUtils.CopyStringToSbyteArray("COM1", settings.portName[0].text);
			StringUtils.CopyStringToSbyteArray("COM2", settings.portName[1].text);
			StringUtils.CopyStringToSbyteArray("COM2", settings.portPTZWDName);
			settings.brPTZWD = 19200;
			settings.restartSchedule[3].enable = true;
			// A restart time of 7200 reads back as the double 7200.0.
			settings.restartSchedule[3].time = 7200;
			settings.videoLossAlarm.bEnableAlarm = true;
			settings.videoLossAlarm.nMinutes = 5;

			using (SystemSetup page = new SystemSetup())
			{
				page.LoadSettings(settings);
				Assert.Equal(new string[] { "COM1", "COM2" }, page.GetPorts());
				Assert.Equal("COM2", page.GetPtzWatchdogSetup().portName);
				Assert.Equal(19200, page.GetPtzWatchdogSetup().portSpeed);
				RestartSetup restart = page.GetRestartSetup();
				Assert.True(restart.DOWEnabled[3]);
				Assert.Equal(7200.0, restart.DOWUtcRestartTime[3]);
				Assert.Equal(5, page.GetVideoLossAlarmSetup().nMinutes);

				// The day 5 box sets restart day 5. Clearing the alarm box turns the video-loss
				// alarm off.
				Find<CheckBox>(page, "checkBoxDay5").Checked = true;
				Find<CheckBox>(page, "checkBoxVLAEnableAlarm").Checked = false;
				Assert.True(page.GetRestartSetup().DOWEnabled[5]);
				Assert.False(page.GetVideoLossAlarmSetup().bIsEnableAlarm);
			}
		}


		[Fact]
		public void EMailRecipient_AddOnlyAValidAddress()
		{
			using (NewEMailRecipientDialog dialog = new NewEMailRecipientDialog())
			{
				Control address = dialog.Controls.Find("textBoxEMailAddr", true)[0];
				Control add = dialog.Controls.Find("buttonAdd", true)[0];

				// Add is enabled only for an address with text on both sides of '@'. A missing '@'
				// or an empty part after it disables it.
				address.Text = "guard@site.example";
				Assert.True(add.Enabled);
				address.Text = "guard.site.example";
				Assert.False(add.Enabled);
				address.Text = "guard@";
				Assert.False(add.Enabled);
			}
		}

		#endregion
	}
}
