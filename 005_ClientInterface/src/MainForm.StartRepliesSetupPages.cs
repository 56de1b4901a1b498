/*
 * Connects the main window to the recorder engine and routes the engine's replies into the setup
 * pages, the time search bar and the search display. Load hands the engine this form and its two
 * callbacks; replies then come in on the engine's threads, and the methods ending in MT re-run
 * themselves on the interface thread through Invoke. Each setup page keeps a snapshot of its last
 * loaded or saved settings and a changed flag. Reload and Save buttons send a request and, in
 * remote mode, disable input until the matching reply re-enables it. The search display's drop and
 * disable events become channel requests to the servers, and the tail of the layout code builds
 * the IP camera, server info, recording/display, MineNia and VisionCount pages and the Schedule
 * Backup menu item.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using Resources;
using CSEnvironment;
using CPPWrapper;
using GraphicControls.Controls.PELBETRO_Specific.Video_Display;
using GraphicControls.Controls.PELBETRO_Specific.Remote_Setup;
using GraphicControls.Controls.PELBETRO_Specific.User_Management;
using GraphicControls.Controls.PELBETRO_Specific.Main_Form;
using GraphicControls.Controls.PELBETRO_Specific.Dump_Form;
using GraphicControls.Controls.PELBETRO_Specific;
using GraphicControls.Controls.PELBETRO_Specific.Globalization_Interface;
using GraphicControls.Controls.PELBETRO_Specific.Schedule_Backup;

namespace ClientInterface
{
	public partial class MainForm : GraphicControls.Controls.PELBETRO_Specific.Main_Form.MainForm, GlobalizationInterface	{
		/// <summary>
		/// Private event, so only this form can raise it or attach handlers to it. A raise finds no
		/// subscriber unless a handler has been attached first, and raising it then without a null
		/// check throws.
		/// </summary>
		private event DumpForm.ShowDumpFormDialogDelegate ShowDumpFormMessageBox;

		/// <summary>
		/// Created and wired up only in InitializeComponentPart7, so it is null until that method
		/// has run; its Click goes to menuItemScheduleBackup_Click.
		/// </summary>
		private System.Windows.Forms.MenuItem menuItemScheduleBackup;
		/// <summary>
		/// Starts null; any code that shows the backup form has to allow for no form existing yet.
		/// </summary>
		private ScheduleBackupForm scheduleBackupForm = null;

		#region Form state and helpers the parts use

		/// <summary>
		/// Extra value sent with the active server's requests.
		/// </summary>
		private static int _nData = 0;

		/// <summary>
		/// True while the analog video standard is PAL (SetAnalogVideoStandard).
		/// </summary>
		private bool pal_mode = false;

		/// <summary>
		/// Aspect of the live and search displays, from the video standard.
		/// </summary>
		private DISPLAY_RATIO displayRatio;

		/// <summary>
		/// Whether the offline setup offers the 16-bit display mode.
		/// </summary>
		private bool bSupport16Bits = false;

		/// <summary>
		/// Takes the analog video standard of the recorder: pal_mode follows it.
		/// </summary>
		private void SetAnalogVideoStandard(ANALOG_VIDEO_INPUT_STANDARD _standard)
		{
			// Only PAL sets the flag; every other standard clears it, so a second call replaces
			// the first rather than adding to it.
			pal_mode = (_standard == ANALOG_VIDEO_INPUT_STANDARD.PAL);
		}

		/// <summary>
		/// The names of all channels as the hardware page holds them, by channel index.
		/// </summary>
		internal ArrayList GetChannelNames()
		{
			// Each index of the list is a channel index, so the eMap page can look a channel's
			// name up by position; with no hardware channels the list is empty.
			ArrayList channelNames = new ArrayList();
			// The count comes from the hardware page's current channel array, so the names are
			// whatever that page last loaded, not a fresh answer from the recorder.
			int numberOfChannels = hardwareSetup.GetHWChannels().Length;
			for (int i = 0; i < numberOfChannels; i++)
				channelNames.Add(hardwareSetup.GetChannel(i).Name);
			return channelNames;
		}

		/// <summary>
		/// Shows and hides the setup pages by the active user's permissions on the active server.
		/// </summary>
		private void ApplyUserProfile()
		{
			// The visible pages depend on activeServer at the moment of the call, so call this
			// after the active server has been switched, not before.
			SetVisibleTabPagesForVersion(activeServer);
		}

		/// <summary>
		/// Keeps where each channel of the server shows in the live views (LayoutPosition), in
		/// place of the server's earlier positions.
		/// </summary>
		private void UpdateChannelPosition(string _server)
		{
			// Walks the list backwards so that RemoveAt does not shift the next entry under the
			// loop; with entries [S, S, T] and server S, index 1 and then index 0 are removed and
			// T stays.
			for (int i = arrLastChannelPositionSetting.Count - 1; i >= 0; i--)
			{
				// The stored server is compared exactly as kept, untrimmed and case-sensitive, so
				// it must have been stored in the same form _server is passed in.
				if (String.Compare(((LayoutPosition)arrLastChannelPositionSetting[i]).serverIP, _server) == 0)
					arrLastChannelPositionSetting.RemoveAt(i);
			}
			// The live display is treated as always having 64 views; each view showing a channel
			// of this server adds one entry.
			for (int view = 0; view < 64; view++)
			{
				// The view's server text is trimmed before comparing but _server is not, so
				// _server must come without surrounding spaces or no view will match.
				if (String.Compare(displayLive.Views[view].ChannelAttr.Server.Trim(), _server) == 0)
					arrLastChannelPositionSetting.Add(new LayoutPosition(_server, view, displayLive.Views[view].ChannelAttr.Index));
			}
		}

		/// <summary>
		/// Writes the kept channel positions to the configuration file ("LastChannelPosition"),
		/// as "server,view,channel" entries separated by ';'.
		/// </summary>
		private void SaveLastChannelPositionSetting()
		{
			// One string per kept position; with none kept the setting is written with no entries
			// at all.
			string[] positions = new string[arrLastChannelPositionSetting.Count];
			for (int i = 0; i < positions.Length; i++)
			{
				LayoutPosition position = (LayoutPosition)arrLastChannelPositionSetting[i];
				// For example, views 3 and 7 showing channels 0 and 5 of server S give "S,3,0" and
				// "S,7,5", joined below as "S,3,0;S,7,5".
				positions[i] = position.serverIP + "," + position.screenNumber + "," + position.channelIndex;
			}
			// Entries keep the list's order: positions of servers not updated since come first,
			// and a server passed to UpdateChannelPosition is re-added at the end.
			ConfigFile.SetConfigValue("LastChannelPosition", String.Join(";", positions));
		}

		#endregion

		#region Start

		/// <summary>
		/// Hands this form and the two callbacks to the engine: from here on its replies reach
		/// Interop.ParameterCallBack and its frames Interop.DisplayCallBack. The engine answers at
		/// once from its own threads, and under Mono a form reports InvokeRequired only once the
		/// creation of its window (which raises Load) has returned, so the callbacks are handed
		/// over from the message loop, after that; before, the replies would run on the engine's
		/// thread.
		/// </summary>
		private void MainForm_Load(object sender, System.EventArgs e)
		{
			// Set before anything else, because the callbacks reach the form through
			// Interop.MainForm and must find it from the first reply.
			Interop.MainForm = this;
			// The displays draw for this window (overlay updates follow its size and state); with
			// no recorder connected yet they start as ResetDefaults leaves them.
			displayLive.Init(this, WORK_MODE.LIVE, videoStandard, RAW_VIDEO_DATA_FOURCC.DEFAULT, displayRatio);
			displaySearch.Init(this, WORK_MODE.SEARCH, videoStandard, RAW_VIDEO_DATA_FOURCC.DEFAULT, displayRatio);
			// As after ResetDefaults, the first recorder made active loads its setup pages and its
			// user's profile.
			isRequestLoadSetupPage = true;
			// BeginInvoke only posts the call, so it runs from the message loop after Load has
			// returned, which is the moment the existing comment above requires.
			this.BeginInvoke(new MethodInvoker(() => Interop.SetCallbackFunctions(Interop.displayFuncPrototype, Interop.parameterFuncPrototype)));
		}

		/// <summary>
		/// Shows the frames drawn in the last second (Interop.DisplayCallBack counts them) and
		/// starts counting again. The counter is hidden (Init), and its text is then left as it is:
		/// under Mono a label's new text lays out its parent, the whole window, whose displays draw
		/// their video again each second, which on a busy machine left the window (and the save
		/// dialog of the backup form, whose loop it runs) a key or two a second.
		/// </summary>
		private void timerFPS_Tick(object sender, System.EventArgs e)
		{
			// The counter is reset on every tick even while the label is hidden, so FPS always
			// counts only the frames since the last tick.
			if (labelFPS.Visible)
				labelFPS.Text = FPS.ToString();
			FPS = 0;
		}

		#endregion

		#region Engine replies (Interop.ParameterCallBack)

		/// <summary>
		/// Runs a reply's action through SetMainForm on the interface thread.
		/// </summary>
		internal void SetMainFormMT(ThreadMainFormEventArgs _action)
		{
			// Invoke blocks the calling engine thread until SetMainForm has finished on the
			// interface thread; if SetMainFormDelegate was never set, the action is not run at
			// all.
			if (this.InvokeRequired == true)
			{
				if (this.SetMainFormDelegate != null)
				{
					this.Invoke(this.SetMainFormDelegate, new object[] { this, _action });
				}
			}
			else
			{
				this.SetMainForm(this, _action);
			}
		}

		/// <summary>
		/// Same signature as LoadSetupPageMT, so the method can pass itself to Invoke.
		/// </summary>
		private delegate bool LoadSetupPageDelegate(CS_MSG _message, object _param, CS_RETURN_VALUE _extra);

		/// <summary>
		/// Puts a setup page's settings into the page they are for, on the interface thread: a
		/// load (or the page's own last settings pushed back) is shown and becomes the page's last
		/// loaded settings; a save answer makes the saved settings the page's last ones. Either way
		/// the page is unchanged afterwards and input comes back. False when the message is no
		/// setup page's.
		/// </summary>
		internal bool LoadSetupPageMT(CS_MSG _message, object _param, CS_RETURN_VALUE _extra)
		{
			if (this.InvokeRequired == true)
			{
				// Re-enters this same method on the interface thread and waits for it; the boxed
				// result of that run is unboxed and returned as this call's answer.
				return (bool)this.Invoke(new LoadSetupPageDelegate(this.LoadSetupPageMT), new object[] { _message, _param, _extra });
			}

			switch (_message)
			{
				// The hardware page is loaded first and the system page reads its Sensors
				// afterwards, so the sensor backup list always matches the hardware just loaded.
				case CS_MSG.CS_SETUP_RESPONSE_GET_HARDWARE:
					hardwareSetup.LoadSettings((CSHardwareSetup)_param);
					hardwareSetup.LastLoadedOrSavedSettings = _param;
					hardwareSetup.HasChanged = false;
					// The system page's sensor backup lists the sensors the hardware page now holds.
					systemSetup.Sensor = hardwareSetup.Sensors;
					break;
				// The video page and the recording/display page show one record of the recorder
				// (each page's Save sends the other page's fields too), so either load fills both.
				case CS_MSG.CS_SETUP_RESPONSE_GET_CAPTURE_CARD_VI_SETTINGS:
				case CS_MSG.CS_SETUP_RESPONSE_GET_CAPTURE_CARD_RECORDINGDISPLAYSETUP_SETTINGS:
					videoSetup.LoadSettings((CSCaptureCardVideoInputSettingsAll)_param);
					videoSetup.LastLoadedOrSavedSettings = _param;
					videoSetup.HasChanged = false;
					recordingDisplaySetup.LoadSettings((CSCaptureCardVideoInputSettingsAll)_param);
					recordingDisplaySetup.LastLoadedOrSavedSettings = _param;
					recordingDisplaySetup.HasChanged = false;
					break;
				// DISPLAY_MOTION_INFO carries the same motion settings as a motion load reply and
				// is handled the same way.
				case CS_MSG.CS_SETUP_RESPONSE_GET_MOTION_INFO:
				case CS_MSG.DISPLAY_MOTION_INFO:
					motionSetup.LoadSettings((CSAllMotion_Setting)_param);
					motionSetup.LastLoadedOrSavedSettings = _param;
					motionSetup.HasChanged = false;
					break;
				case CS_MSG.CS_SETUP_RESPONSE_GET_RECORD_SCHEDULE:
					scheduleSetup.LoadSettings((CSRecordSchedule)_param);
					scheduleSetup.LastLoadedOrSavedSettings = _param;
					scheduleSetup.HasChanged = false;
					break;
				case CS_MSG.CS_SETUP_RESPONSE_GET_USER:
					userManagement.LoadSettings((CSUserManagement)_param);
					// The permission tree is rebuilt after LoadSettings, so it reflects the users
					// and groups just loaded, not the previous ones.
					ReloadPermissionTreeFunction();
					userManagement.LastLoadedOrSavedSettings = _param;
					userManagement.HasChanged = false;
					break;
				case CS_MSG.CS_SETUP_RESPONSE_GET_SITE_INFO_SITE:
					siteInformation.LoadSettings((CSSiteSetupInfo)_param);
					siteInformation.LastLoadedOrSavedSettings = _param;
					siteInformation.HasChanged = false;
					break;
				case CS_MSG.CS_SETUP_RESPONSE_GET_SERVER_INFO_SITE:
					serverInformation.LoadSettings((CSSiteSetupInfo)_param);
					serverInformation.LastLoadedOrSavedSettings = _param;
					serverInformation.HasChanged = false;
					break;
				case CS_MSG.CS_SETUP_RESPONSE_GET_SYSTEM_SETTING:
					systemSetup.LoadSettings((CSSystemSetting)_param);
					systemSetup.LastLoadedOrSavedSettings = _param;
					systemSetup.HasChanged = false;
					break;
				case CS_MSG.CS_SETUP_RESPONSE_GET_STORAGE_INFO:
					storageSetup.LoadSettings((CSStorageSetup)_param);
					storageSetup.LastLoadedOrSavedSettings = _param;
					storageSetup.HasChanged = false;
					break;
				case CS_MSG.CS_SETUP_RESPONSE_GET_COMMUNICATION_SETTING:
					communicationSetup.LoadSettings((CSCommunicationSetup)_param);
					communicationSetup.LastLoadedOrSavedSettings = _param;
					communicationSetup.HasChanged = false;
					break;
				case CS_MSG.CS_SETUP_RESPONSE_GET_TEXT_OVERLAY_SETTING:
					textOverlaySetup.LoadSettings((CSAllTextOverlay_Setting)_param);
					textOverlaySetup.LastLoadedOrSavedSettings = _param;
					textOverlaySetup.HasChanged = false;
					break;
				case CS_MSG.CS_SETUP_RESPONSE_GET_EMAIL_SETTING:
					eMailSetup.LoadSettings((CSEmailInfo)_param);
					eMailSetup.LastLoadedOrSavedSettings = _param;
					eMailSetup.HasChanged = false;
					break;
				// Adding an IP camera and the user-defined message also come back with the
				// complete IP camera settings, so they redraw the page the same way a load does.
				case CS_MSG.CS_SETUP_RESPONSE_GET_IP_CAMERA_SETTINGS:
				case CS_MSG.CS_SETUP_RESPONSE_ADD_IP_CAMERA:
				case CS_MSG.CS_MSG_SET_USER_DEFINED:
					ipCameraSetup.LoadSettings((CSAllIPCameraSetting)_param);
					ipCameraSetup.LastLoadedOrSavedSettings = _param;
					ipCameraSetup.HasChanged = false;
					break;
				case CS_MSG.CS_SETUP_RESPONSE_GET_INTELLIZONE:
					intelliZoneSetup.LoadSettings((CSAllIZ_ChannelSetting)_param);
					intelliZoneSetup.LastLoadedOrSavedSettings = _param;
					intelliZoneSetup.HasChanged = false;
					break;
				case CS_MSG.CS_SETUP_RESPONSE_GET_INTELLIGUARD_SETTING:
					intelliGuard.LoadSettings((CSAllIntelliGuard_Setting)_param);
					intelliGuard.LastLoadedOrSavedSettings = _param;
					intelliGuard.HasChanged = false;
					break;
				case CS_MSG.CS_SETUP_RESPONSE_GET_MINENIA:
					mineNiaSetup.LoadSettings((CSAllSOLBENEX_ChannelSettings)_param);
					mineNiaSetup.LastLoadedOrSavedSettings = _param;
					mineNiaSetup.HasChanged = false;
					break;
				case CS_MSG.CS_SETUP_RESPONSE_GET_VISIONCOUNT:
					visionCountSetup.LoadSettings((CSAllVSC_ChannelSettings)_param);
					visionCountSetup.LastLoadedOrSavedSettings = _param;
					visionCountSetup.HasChanged = false;
					break;
				case CS_MSG.CS_SETUP_RESPONSE_GET_RULER_SETTING:
					rulerSetup.LoadSettings((CSRulerSet)_param);
					rulerSetup.LastLoadedOrSavedSettings = _param;
					rulerSetup.HasChanged = false;
					break;
				case CS_MSG.CS_SETUP_RESPONSE_GET_EMAP:
					// The channel names are given before LoadSettings so the map can show names
					// for its channels; they come from the hardware page, so a hardware load done
					// earlier gives current names.
					eMapSetup.SetChannelNames(GetChannelNames());
					eMapSetup.LoadSettings((CSAllEMap)_param);
					eMapSetup.LastLoadedOrSavedSettings = _param;
					eMapSetup.HasChanged = false;
					break;

				// A save answer leaves the page's fields as the user left them; it only makes the
				// answered settings the new reference and clears the changed flag.
				case CS_MSG.CS_SETUP_RESPONSE_SET_HARDWARE:
					hardwareSetup.LastLoadedOrSavedSettings = _param;
					hardwareSetup.HasChanged = false;
					break;
				case CS_MSG.CS_SETUP_RESPONSE_SET_CAPTURE_CARD_VI_SETTINGS:
				case CS_MSG.CS_SETUP_RESPONSE_SET_CAPTURE_CARD_RECORDINGDISPLAYSETUP_SETTINGS:
					videoSetup.LastLoadedOrSavedSettings = _param;
					videoSetup.HasChanged = false;
					recordingDisplaySetup.LastLoadedOrSavedSettings = _param;
					recordingDisplaySetup.HasChanged = false;
					break;
				case CS_MSG.CS_SETUP_RESPONSE_SET_MOTION_INFO:
					motionSetup.LastLoadedOrSavedSettings = _param;
					motionSetup.HasChanged = false;
					break;
				case CS_MSG.CS_SETUP_RESPONSE_SET_RECORD_SCHEDULE:
					scheduleSetup.LastLoadedOrSavedSettings = _param;
					scheduleSetup.HasChanged = false;
					break;
				case CS_MSG.CS_SETUP_RESPONSE_SET_USER:
					userManagement.LastLoadedOrSavedSettings = _param;
					userManagement.HasChanged = false;
					break;
				case CS_MSG.CS_SETUP_RESPONSE_SET_SITE_INFO_SITE:
					siteInformation.LastLoadedOrSavedSettings = _param;
					siteInformation.HasChanged = false;
					break;
				case CS_MSG.CS_SETUP_RESPONSE_SET_SERVER_INFO_SITE:
					serverInformation.LastLoadedOrSavedSettings = _param;
					serverInformation.HasChanged = false;
					break;
				case CS_MSG.CS_SETUP_RESPONSE_SET_SYSTEM_SETTING:
					systemSetup.LastLoadedOrSavedSettings = _param;
					systemSetup.HasChanged = false;
					break;
				case CS_MSG.CS_SETUP_RESPONSE_SET_STORAGE_INFO:
					storageSetup.LastLoadedOrSavedSettings = _param;
					storageSetup.HasChanged = false;
					break;
				case CS_MSG.CS_SETUP_RESPONSE_SET_COMMUNICATION_SETTING:
					communicationSetup.LastLoadedOrSavedSettings = _param;
					communicationSetup.HasChanged = false;
					break;
				case CS_MSG.CS_SETUP_RESPONSE_SET_TEXT_OVERLAY_SETTING:
					textOverlaySetup.LastLoadedOrSavedSettings = _param;
					textOverlaySetup.HasChanged = false;
					break;
				case CS_MSG.CS_SETUP_RESPONSE_SET_EMAIL_SETTING:
					eMailSetup.LastLoadedOrSavedSettings = _param;
					eMailSetup.HasChanged = false;
					break;
				case CS_MSG.CS_SETUP_RESPONSE_SET_IP_CAMERA_SETTINGS:
					ipCameraSetup.LastLoadedOrSavedSettings = _param;
					ipCameraSetup.HasChanged = false;
					break;
				case CS_MSG.CS_SETUP_RESPONSE_SET_INTELLIZONE:
					intelliZoneSetup.LastLoadedOrSavedSettings = _param;
					intelliZoneSetup.HasChanged = false;
					break;
				case CS_MSG.CS_SETUP_RESPONSE_SET_INTELLIGUARD_SETTING:
					intelliGuard.LastLoadedOrSavedSettings = _param;
					intelliGuard.HasChanged = false;
					break;
				case CS_MSG.CS_SETUP_RESPONSE_SET_MINENIA:
					mineNiaSetup.LastLoadedOrSavedSettings = _param;
					mineNiaSetup.HasChanged = false;
					break;
				case CS_MSG.CS_SETUP_RESPONSE_SET_VISIONCOUNT:
					visionCountSetup.LastLoadedOrSavedSettings = _param;
					visionCountSetup.HasChanged = false;
					break;
				case CS_MSG.CS_SETUP_RESPONSE_SET_RULER_SETTING:
					rulerSetup.LastLoadedOrSavedSettings = _param;
					rulerSetup.HasChanged = false;
					break;
				case CS_MSG.CS_SETUP_RESPONSE_SET_EMAP:
					eMapSetup.LastLoadedOrSavedSettings = _param;
					eMapSetup.HasChanged = false;
					break;

				// An unknown message returns here, before EnableUserInput, so it leaves the input
				// state as it was and lets the caller try another handler.
				default:
					return false;
			}

			// Reached by every handled load or save answer, and is what gives input back after a
			// remote Reload or Save disabled it.
			EnableUserInput();
			return true;
		}

		private delegate void SetRecordIntervalsDelegate(CSAllDayInterval _intervals);

		/// <summary>
		/// Shows the recordings of the searched day on the time search bars, on the interface
		/// thread; the input a date change disabled comes back with them.
		/// </summary>
		internal void SetRecordIntervalsMT(CSAllDayInterval _intervals)
		{
			if (this.InvokeRequired == true)
			{
				// Returns right after the Invoke, because the re-entered call has already done all
				// the work on the interface thread.
				this.Invoke(new SetRecordIntervalsDelegate(this.SetRecordIntervalsMT), new object[] { _intervals });
				return;
			}
			timeSearch.SetChannelRecordIntervals(_intervals);
			// A backup clip just opened plays its cameras (the views it has recordings of) from its
			// start, once the recordings of its day have come for all its views, as the source change
			// asks them: the days asked while it loaded, for the rows of the recorder's cameras, are
			// answered after the loading too, with only some of its views.
			ulong recorded = 0;
			// The loop stops at 64 because the channel mask has 64 bits. For example, a mask of
			// 0b101 where di[0] has two intervals and di[2] has none gives recorded = 0b001.
			for (int view = 0; view < _intervals.di.Length && view < 64; view++)
				if ((_intervals.channel_mask & (1UL << view)) != 0 && _intervals.di[view].ti.Length > 0)
					recorded |= 1UL << view;
			// The last term is zero only when every view below di.Length has its mask bit set.
			// With 3 views, (1 << 3) - 1 = 0b111; a mask of 0b111 passes, but 0b101 leaves 0b010
			// and the reply is not treated as the full answer.
			if (isRequestAutoPlayOffline && !isLoadingSearchOffline && usingSearchOffline && recorded != 0 && (~_intervals.channel_mask & ((1UL << _intervals.di.Length) - 1)) == 0)
			{
				// The request is cleared before playback starts, so later interval replies for the
				// same day do not start playback again, and the current-time timer stops first so
				// it cannot move the search position.
				isRequestAutoPlayOffline = false;
				timerCurrentTimeChanged.Enabled = false;
				AutoPlayForOfflineSearchMT(recorded);
			}
			// Input comes back after every interval reply, whether or not playback was started.
			EnableUserInput();
		}

		#endregion

		#region Setup pages

		/// <summary>
		/// The page about to be left gives back its preview video; the next one is loaded by
		/// SelectionChanged.
		/// </summary>
		private void tabControlSetup_SelectionChanging(object sender, System.EventArgs e)
		{
			// Only pages with a preview display are listed; leaving any other page, such as
			// hardware or storage, frees nothing.
			if (tabControlSetup.SelectedTab == tabPageSetupVideo)
				videoSetup.Display.OverlayDestroy();
			else if (tabControlSetup.SelectedTab == tabPageSetupMotion)
				motionSetup.Display.OverlayDestroy();
			else if (tabControlSetup.SelectedTab == tabPageSetupTextOverlay)
				textOverlaySetup.Display.OverlayDestroy();
			else if (tabControlSetup.SelectedTab == tabPageSetupRuler)
				rulerSetup.Display.OverlayDestroy();
			else if (tabControlSetup.SelectedTab == tabPageSetupIntelliGuard)
				intelliGuard.Display.OverlayDestroy();
			else if (tabControlSetup.SelectedTab == tabPageSetupIntelliZone)
				intelliZoneSetup.Display.OverlayDestroy();
			else if (tabControlSetup.SelectedTab == tabPageSetupIPCamera)
				ipCameraSetup.Display.OverlayDestroy();
			else if (tabControlSetup.SelectedTab == tabPageSetupMineNia)
				mineNiaSetup.Display.OverlayDestroy();
			else if (tabControlSetup.SelectedTab == tabPageSetupVisionCount)
				visionCountSetup.Display.OverlayDestroy();
		}

		/// <summary>
		/// In setup mode the selected page is loaded from the recorder (the pages' own Reload
		/// buttons are hidden), the storage page unless it has changes not saved yet; outside
		/// setup mode nothing is asked.
		/// </summary>
		private void tabControlSetup_SelectionChanged(object sender, System.EventArgs e)
		{
			// Outside setup mode, switching pages neither restores a preview nor sends a request.
			if (workMode != WORK_MODE.SETUP)
				return;

			// The page entered shows its preview video again (SelectionChanging took it down).
			foreach (DisplayPreview preview in new DisplayPreview[] { videoSetup.Display, motionSetup.Display, textOverlaySetup.Display, rulerSetup.Display, intelliGuard.Display, intelliZoneSetup.Display, ipCameraSetup.Display, mineNiaSetup.Display, visionCountSetup.Display })
				if (tabControlSetup.SelectedTab.Contains(preview))
					preview.OverlayRestore();

			// Each branch calls the page's Reload handler directly, so the request and the
			// remote-mode input lock are the same as a button press. The site and server info
			// pages share one handler, which tells them apart by the sender button.
			if (tabControlSetup.SelectedTab == tabPageSetupHW)
				buttonHardwareSetupReload_Click(this, EventArgs.Empty);
			else if (tabControlSetup.SelectedTab == tabPageSetupMotion)
				buttonMotionSetupReload_Click(this, EventArgs.Empty);
			else if (tabControlSetup.SelectedTab == tabPageSetupUserManagement)
				buttonUserManagementSetupReload_Click(this, EventArgs.Empty);
			else if (tabControlSetup.SelectedTab == tabPageSetupSchedule)
				buttonScheduleSetupReload_Click(this, EventArgs.Empty);
			else if (tabControlSetup.SelectedTab == tabPageSetupSiteInfo)
				buttonSiteInfoSetupReload_Click(buttonSiteInfoSetupReload, EventArgs.Empty);
			else if (tabControlSetup.SelectedTab == tabPageSetupServerInfo)
				buttonSiteInfoSetupReload_Click(buttonServerInfoSetupReload, EventArgs.Empty);
			else if (tabControlSetup.SelectedTab == tabPageSetupVideo)
				buttonVideoSetupReload_Click(this, EventArgs.Empty);
			else if (tabControlSetup.SelectedTab == tabPageSetupSystem)
				buttonSystemSetupReload_Click(this, EventArgs.Empty);
			else if (tabControlSetup.SelectedTab == tabPageSetupStorage && !storageSetup.HasChanged)
				buttonStorageSetupReload_Click(this, EventArgs.Empty);
			else if (tabControlSetup.SelectedTab == tabPageSetupEMap)
				buttonEMapSetupReload_Click(this, EventArgs.Empty);
			else if (tabControlSetup.SelectedTab == tabPageSetupLogRecords)
				buttonLogViewReload_Click(this, EventArgs.Empty);
			else if (tabControlSetup.SelectedTab == tabPageSetupIntelliGuard)
				buttonIntelliGuardSetupReload_Click(this, EventArgs.Empty);
			else if (tabControlSetup.SelectedTab == tabPageSetupCommunication)
				buttonCommunicationSetupReload_Click(this, EventArgs.Empty);
			else if (tabControlSetup.SelectedTab == tabPageSetupTextOverlay)
				buttonTextOverlaySetupReload_Click(this, EventArgs.Empty);
			else if (tabControlSetup.SelectedTab == tabPageSetupEMail)
				buttonEmailSetupReload_Click(this, EventArgs.Empty);
			else if (tabControlSetup.SelectedTab == tabPageSetupIntelliZone)
				buttonIntelliZoneSetupReload_Click(this, EventArgs.Empty);
			else if (tabControlSetup.SelectedTab == tabPageSetupIPCamera)
				buttonIPCameraSetupReload_Click(this, EventArgs.Empty);
			else if (tabControlSetup.SelectedTab == tabPageSetupMineNia)
				buttonMineNiaSetupReload_Click(this, EventArgs.Empty);
			else if (tabControlSetup.SelectedTab == tabPageSetupVisionCount)
				buttonVisionCountSetupReload_Click(this, EventArgs.Empty);
			else if (tabControlSetup.SelectedTab == tabPageSetupRecordingDisplay)
				buttonRecordingDisplaySetupReload_Click(this, EventArgs.Empty);
			else if (tabControlSetup.SelectedTab == tabPageSetupRuler)
				buttonRulerSetupReload_Click(this, EventArgs.Empty);
		}

		/// <summary>
		/// The page is sent as it stands, and its snapshot and changed flag are updated at once,
		/// without waiting for the recorder's answer.
		/// </summary>
		private void buttonScheduleSetupSave_Click(object sender, System.EventArgs e)
		{
			CSRecordSchedule csRecordSchedule = scheduleSetup.GetSettings();
			// Stamps the active server's name into the schedule, so it is saved on the server
			// selected now.
			StringUtils.CopyStringToSbyteArray(activeServer, csRecordSchedule.server);
			// Input is locked only in remote mode; the CS_SETUP_RESPONSE_SET_RECORD_SCHEDULE
			// answer then goes through LoadSetupPageMT, which gives input back.
			if (workMode == WORK_MODE.REMOTE)
				DisableUserInput();
			I3Wrapper.ParameterFromCSharp(CS_MSG.CS_SETUP_SET_RECORD_SCHEDULE, csRecordSchedule, 0);
			// Marked as saved right after sending; if the answer comes, it sets the snapshot again
			// from the answered settings.
			scheduleSetup.LastLoadedOrSavedSettings = csRecordSchedule;
			scheduleSetup.HasChanged = false;
		}

		private void buttonScheduleSetupReload_Click(object sender, System.EventArgs e)
		{
			if (workMode == WORK_MODE.REMOTE)
				DisableUserInput();
			// A get request carries no payload; the answer fills the page through the
			// CS_SETUP_RESPONSE_GET_RECORD_SCHEDULE case of LoadSetupPageMT.
			I3Wrapper.ParameterFromCSharp(CS_MSG.CS_SETUP_GET_RECORD_SCHEDULE, null, 0);
		}

		private void buttonEMapSetupSave_Click(object sender, System.EventArgs e)
		{
			// The map settings are taken from the page and sent as they are, with no server name
			// added here.
			CSAllEMap csAllEMap = eMapSetup.GetSettings();
			if (workMode == WORK_MODE.REMOTE)
				DisableUserInput();
			I3Wrapper.ParameterFromCSharp(CS_MSG.CS_SETUP_SET_EMAP, csAllEMap, 0);
			eMapSetup.LastLoadedOrSavedSettings = csAllEMap;
			eMapSetup.HasChanged = false;
		}

		private void buttonEMapSetupReload_Click(object sender, System.EventArgs e)
		{
			if (workMode == WORK_MODE.REMOTE)
				DisableUserInput();
			// The answer, CS_SETUP_RESPONSE_GET_EMAP, first gives the map the hardware page's
			// channel names and then loads the map.
			I3Wrapper.ParameterFromCSharp(CS_MSG.CS_SETUP_GET_EMAP, null, 0);
		}

		/// <summary>
		/// Sends the users and groups trees of the page to the active server, built as the channel
		/// name sync builds them for the local one.
		/// </summary>
		private void buttonUserManagementSetupSave_Click(object sender, System.EventArgs e)
		{
			// Init runs before anything is copied into the structure, and the server name is
			// stamped right after it.
			CSUserManagement csUserManagement = new CSUserManagement();
			csUserManagement.Init();
			StringUtils.CopyStringToSbyteArray(activeServer, csUserManagement.server);

			// The user tree gets a root of type ROOT named "UserRoot", with no privileges and not
			// checked; SetUMNodesToCS then attaches the page's user nodes, including those marked
			// undefined, beneath it.
			csUserManagement.users = new CSTreeNodeUM();
			csUserManagement.users.NodeType = CS_UM_NODE_TYPE.ROOT;
			csUserManagement.users.NodePrivilege = 0;
			csUserManagement.users.NodePrivilegeMask = 0;
			csUserManagement.users.NodeChecked = false;
			StringUtils.CopyStringToSbyteArray("UserRoot", csUserManagement.users.NodeText);
			csUserManagement.users.NodeDescription = null;
			csUserManagement.users.NodePassword = null;
			UserManagementInterop.SetUMNodesToCS(this.userManagement.GetUserNodesWithUndefined(), csUserManagement.users);

			// The group tree is built the same way, but its root has type GROUP_NODE and the name
			// "GroupRoot".
			csUserManagement.groups = new CSTreeNodeUM();
			csUserManagement.groups.NodeType = CS_UM_NODE_TYPE.GROUP_NODE;
			csUserManagement.groups.NodePrivilege = 0;
			csUserManagement.groups.NodePrivilegeMask = 0;
			csUserManagement.groups.NodeChecked = false;
			StringUtils.CopyStringToSbyteArray("GroupRoot", csUserManagement.groups.NodeText);
			csUserManagement.groups.NodeDescription = null;
			csUserManagement.groups.NodePassword = null;
			UserManagementInterop.SetUMNodesToCS(this.userManagement.GetGroupNodesWithUndefined(), csUserManagement.groups);

			if (workMode == WORK_MODE.REMOTE)
				DisableUserInput();
			// Both trees go to the recorder in one message; the snapshot and changed flag below
			// are set without waiting for its answer.
			I3Wrapper.ParameterFromCSharp(CS_MSG.CS_USER_MANAGEMENT, csUserManagement, 0);
			userManagement.LastLoadedOrSavedSettings = csUserManagement;
			userManagement.HasChanged = false;
		}

		private void buttonUserManagementSetupReload_Click(object sender, System.EventArgs e)
		{
			if (workMode == WORK_MODE.REMOTE)
				DisableUserInput();
			// The answer, CS_SETUP_RESPONSE_GET_USER, loads the page and then rebuilds the
			// permission tree from it.
			I3Wrapper.ParameterFromCSharp(CS_MSG.CS_SETUP_GET_USER, null, 0);
		}

		/// <summary>
		/// The offline setup form has written the blit mode and the password start option to the
		/// configuration file; the views draw with the chosen blit mode from now on (0: overlay,
		/// otherwise RGB).
		/// </summary>
		private void setupOfflineForm_m_remoteSetupEvent(object sender, RemoteSetupArgs e)
		{
			// For example, a BltMode of 0 gives OVERLAY, while 1 or any other value gives
			// RGB_REGULAR; the live and search displays are always given the same method.
			BLT_METHOD bltMethod = (e.BltMode == 0) ? BLT_METHOD.OVERLAY : BLT_METHOD.RGB_REGULAR;
			displayLive.BltMethod = bltMethod;
			displaySearch.BltMethod = bltMethod;
		}

		#endregion

		#region Object search window

		private void frmSmartSearch_VisibleChanged(object sender, System.EventArgs e)
		{
			// Runs on every visibility change, hiding as well as showing, so the window is on top
			// whenever it next appears.
			frmSmartSearch.TopMost = true;
		}

		/// <summary>
		/// The window is kept for the next search: closing it goes through the Object Search
		/// button, which stops a running search or hides the window.
		/// </summary>
		private void frmSmartSearch_Closing(object sender, CancelEventArgs e)
		{
			// Cancelling stops the window from being disposed, and the Object Search button's
			// handler then decides whether to stop the search or hide the window.
			e.Cancel = true;
			buttonSmartSearch_Click(this, EventArgs.Empty);
		}

		#endregion

		#region Search display

		/// <summary>
		/// Channels dropped on the search display become its active channels on their servers;
		/// the 64 trailing slots are empty entries, as for the live display.
		/// </summary>
		private void displaySearch_OnChannelDroppedHandler(object Sender, ChannelDroppedEventArgs e)
		{
			CPPWrapper.CSClientChannelAll stCSClientChannelAll = new CPPWrapper.CSClientChannelAll();
			// The structure gets room for the dropped channels plus 64 more slots, and the loops
			// below fill every slot.
			stCSClientChannelAll.Init(e.CCC.Length+64);

			for (int i = 0; i < e.CCC.Length; i++)
			{
				string Server = e.CCC[i].Server;
				// A channel's time zone is set only when its server has search mode settings kept;
				// otherwise that slot keeps whatever time zone it already had.
				if(serverSearchModeSettings.ContainsKey(Server))
				{
					displaySearch.SetOneChannelTimeZoneFromServer( Server, ((SearchModeSettings)serverSearchModeSettings[Server]).timeZone, i );
				}
				stCSClientChannelAll.clientChannel[i].server_channel_id	= e.CCC[i].ChannelIndex;
				stCSClientChannelAll.clientChannel[i].wmode				= (int)e.CCC[i].WorkMode;
				StringUtils.CopyStringToSbyteArray(Server, stCSClientChannelAll.clientChannel[i].server);
			}

			// The trailing slots get channel id -1 and work mode 0, tagged with the server
			// currently chosen in the active server box.
			for (int index = 0; index<64; index++)
			{
				stCSClientChannelAll.clientChannel[e.CCC.Length+index].server_channel_id	= -1;
				stCSClientChannelAll.clientChannel[e.CCC.Length+index].wmode				= 0;
				StringUtils.CopyStringToSbyteArray(comboBoxActiveServer.Text, stCSClientChannelAll.clientChannel[e.CCC.Length+index].server);
			}

			// All dropped channels and the padding go to the servers in a single active channel
			// request.
			CPPWrapper.I3Wrapper.ParameterFromCSharp(CS_MSG.CS_Active_Channel_Request, stCSClientChannelAll, 0);

			// The Disable All and Reset Digital items are switched on only the first time a view
			// becomes enabled; later drops leave them as they are.
			if(menuItemDisableAll.Enabled == false && displaySearch.NumberEnabledViews > 0)
			{
				menuItemDisableAll.Enabled = true;
				menuItemResetDigital.Enabled = true;
			}
		}

		/// <summary>
		/// A view taken off the search display stops its channel on the server.
		/// </summary>
		private void displaySearch_OnChannelDisabledHandler(object Sender, ChannelDisabledEventArgs e)
		{
			CPPWrapper.CSDisableChannelStruct csDisableChannelStruct = new CPPWrapper.CSDisableChannelStruct();
			csDisableChannelStruct.Init();
			// The view index from the event is sent as the channel id, together with that view's
			// server.
			csDisableChannelStruct.channelid = e.Index;
			StringUtils.CopyStringToSbyteArray(e.Server, csDisableChannelStruct.server);
			CPPWrapper.I3Wrapper.ParameterFromCSharp(CS_MSG.CS_Disable_Channel, csDisableChannelStruct, 0);

			// Once the last search view is disabled, both items are switched off again, so they
			// stay on only while at least one view is enabled.
			if (displaySearch.NumberEnabledViews == 0)
			{
				menuItemDisableAll.Enabled = false;
				menuItemResetDigital.Enabled = false;
			}
		}

		#endregion

		#region Component Initialization

		/// <summary>
		/// The setup pages between IntelliZone (Part6) and the VisionCount page's Reload button
		/// (Part8): IP camera, server info, recording/display, MineNia and VisionCount, each with its
		/// Help, Reload, Save and OSK buttons and bottom line; and the Tools menu's Schedule Backup
		/// item.
		/// </summary>
		private void InitializeComponentPart7()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ClientInterface.MainForm));
            this.buttonIntelliZoneSetupOSK.Click += new System.EventHandler(this.OnButtonSetupRequestDisplayOSK);
            // 
            // panelBottomLineIZ
            // 
            this.panelBottomLineIZ.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panelBottomLineIZ.Location = new System.Drawing.Point(6, 562);
            this.panelBottomLineIZ.Name = "panelBottomLineIZ";
            this.panelBottomLineIZ.Size = new System.Drawing.Size(824, 4);
            this.panelBottomLineIZ.TabIndex = 41;
            // 
            // tabPageSetupIPCamera
            // 
            this.tabPageSetupIPCamera.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tabPageSetupIPCamera.Controls.Add(this.buttonIPCameraSetupHelp);
            this.tabPageSetupIPCamera.Controls.Add(this.panelBottomLineIP);
            this.tabPageSetupIPCamera.Controls.Add(this.buttonIPCameraSetupReload);
            this.tabPageSetupIPCamera.Controls.Add(this.buttonIPCameraSetupSave);
            this.tabPageSetupIPCamera.Controls.Add(this.ipCameraSetup);
            this.tabPageSetupIPCamera.Controls.Add(this.buttonIPCameraSetupOSK);
            this.tabPageSetupIPCamera.Location = new System.Drawing.Point(6, 76);
            this.tabPageSetupIPCamera.Name = "tabPageSetupIPCamera";
            this.tabPageSetupIPCamera.Selected = false;
            this.tabPageSetupIPCamera.Size = new System.Drawing.Size(834, 594);
            this.tabPageSetupIPCamera.TabIndex = 14;
            this.tabPageSetupIPCamera.Title = "IP Camera ";
            // 
            // buttonIPCameraSetupHelp
            // 
            this.buttonIPCameraSetupHelp.AllowToggleWhenEnableFalse = false;
            this.buttonIPCameraSetupHelp.BackColor = System.Drawing.Color.Transparent;
            this.buttonIPCameraSetupHelp.DisplayButtonText = "";
            this.buttonIPCameraSetupHelp.DisplayTextColor = System.Drawing.Color.WhiteSmoke;
            this.buttonIPCameraSetupHelp.DragAndDrop = false;
            this.buttonIPCameraSetupHelp.EnableText = false;
            this.buttonIPCameraSetupHelp.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
            this.buttonIPCameraSetupHelp.ForeColor = System.Drawing.Color.Transparent;
            this.buttonIPCameraSetupHelp.Location = new System.Drawing.Point(720, 572);
            this.buttonIPCameraSetupHelp.Name = "buttonIPCameraSetupHelp";
            this.buttonIPCameraSetupHelp.NormalImage = ((System.Drawing.Image)(resources.GetObject("buttonIPCameraSetupHelp.NormalImage")));
            this.buttonIPCameraSetupHelp.Size = new System.Drawing.Size(36, 32);
            this.buttonIPCameraSetupHelp.SizeOfFont = 15;
            this.buttonIPCameraSetupHelp.TabIndex = 48;
            this.buttonIPCameraSetupHelp.Tag = "0";
            this.buttonIPCameraSetupHelp.TextAlignment = System.Drawing.StringAlignment.Center;
            this.buttonIPCameraSetupHelp.TransparencyEnabled = false;
            this.buttonIPCameraSetupHelp.TransparentPoint = new System.Drawing.Point(1, 1);
            this.buttonIPCameraSetupHelp.UseAlphaChannel = false;
            this.buttonIPCameraSetupHelp.Click += new System.EventHandler(this.buttonIPCameraSetupHelp_Click);
            // 
            // panelBottomLineIP
            // 
            this.panelBottomLineIP.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panelBottomLineIP.Location = new System.Drawing.Point(6, 562);
            this.panelBottomLineIP.Name = "panelBottomLineIP";
            this.panelBottomLineIP.Size = new System.Drawing.Size(824, 4);
            this.panelBottomLineIP.TabIndex = 47;
            // 
            // buttonIPCameraSetupReload
            // 
            this.buttonIPCameraSetupReload.AllowToggleWhenEnableFalse = false;
            this.buttonIPCameraSetupReload.BackColor = System.Drawing.Color.Transparent;
            this.buttonIPCameraSetupReload.DisplayButtonText = "";
            this.buttonIPCameraSetupReload.DisplayTextColor = System.Drawing.Color.WhiteSmoke;
            this.buttonIPCameraSetupReload.DragAndDrop = false;
            this.buttonIPCameraSetupReload.EnableText = false;
            this.buttonIPCameraSetupReload.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
            this.buttonIPCameraSetupReload.ForeColor = System.Drawing.Color.Transparent;
            this.buttonIPCameraSetupReload.Location = new System.Drawing.Point(624, 572);
            this.buttonIPCameraSetupReload.Name = "buttonIPCameraSetupReload";
            this.buttonIPCameraSetupReload.NormalImage = ((System.Drawing.Image)(resources.GetObject("buttonIPCameraSetupReload.NormalImage")));
            this.buttonIPCameraSetupReload.Size = new System.Drawing.Size(39, 39);
            this.buttonIPCameraSetupReload.SizeOfFont = 15;
            this.buttonIPCameraSetupReload.TabIndex = 36;
            this.buttonIPCameraSetupReload.Tag = "0";
            this.buttonIPCameraSetupReload.TextAlignment = System.Drawing.StringAlignment.Center;
            this.buttonIPCameraSetupReload.TransparencyEnabled = false;
            this.buttonIPCameraSetupReload.TransparentPoint = new System.Drawing.Point(1, 1);
            this.buttonIPCameraSetupReload.UseAlphaChannel = false;
            this.buttonIPCameraSetupReload.Visible = false;
            this.buttonIPCameraSetupReload.Click += new System.EventHandler(this.buttonIPCameraSetupReload_Click);
            // 
            // buttonIPCameraSetupSave
            // 
            this.buttonIPCameraSetupSave.AllowToggleWhenEnableFalse = false;
            this.buttonIPCameraSetupSave.BackColor = System.Drawing.Color.Transparent;
            this.buttonIPCameraSetupSave.DisplayButtonText = "";
            this.buttonIPCameraSetupSave.DisplayTextColor = System.Drawing.Color.WhiteSmoke;
            this.buttonIPCameraSetupSave.DragAndDrop = false;
            this.buttonIPCameraSetupSave.EnableText = false;
            this.buttonIPCameraSetupSave.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
            this.buttonIPCameraSetupSave.ForeColor = System.Drawing.Color.Transparent;
            this.buttonIPCameraSetupSave.Location = new System.Drawing.Point(672, 572);
            this.buttonIPCameraSetupSave.Name = "buttonIPCameraSetupSave";
            this.buttonIPCameraSetupSave.NormalImage = ((System.Drawing.Image)(resources.GetObject("buttonIPCameraSetupSave.NormalImage")));
            this.buttonIPCameraSetupSave.Size = new System.Drawing.Size(36, 32);
            this.buttonIPCameraSetupSave.SizeOfFont = 15;
            this.buttonIPCameraSetupSave.TabIndex = 35;
            this.buttonIPCameraSetupSave.Tag = "0";
            this.buttonIPCameraSetupSave.TextAlignment = System.Drawing.StringAlignment.Center;
            this.buttonIPCameraSetupSave.TransparencyEnabled = false;
            this.buttonIPCameraSetupSave.TransparentPoint = new System.Drawing.Point(1, 1);
            this.buttonIPCameraSetupSave.UseAlphaChannel = false;
            this.buttonIPCameraSetupSave.Click += new System.EventHandler(this.buttonIPCameraSetupSave_Click);
            // 
            // ipCameraSetup
            // 
            this.ipCameraSetup.CurrentUICulture = new System.Globalization.CultureInfo("");
            this.ipCameraSetup.HasChanged = false;
            this.ipCameraSetup.LastLoadedOrSavedSettings = null;
            this.ipCameraSetup.Location = new System.Drawing.Point(4, 4);
            this.ipCameraSetup.Name = "ipCameraSetup";
            this.ipCameraSetup.Size = new System.Drawing.Size(824, 550);
            this.ipCameraSetup.TabIndex = 0;
            this.ipCameraSetup.OnCommunicationFrameRateChangedHandler += new GraphicControls.Controls.PELBETRO_Specific.Video_Display.CommunicationFrameRateChangedHandler(this.OnCommunicationFrameRateChangedHandler);
            this.ipCameraSetup.IPCameraSetupChanged += new GraphicControls.Controls.PELBETRO_Specific.IP_Camera_Setup.IpCameraSetupEventDelegate(this.ipCameraSetup_IPCameraSetupChanged);
            // 
            // buttonIPCameraSetupOSK
            // 
            this.buttonIPCameraSetupOSK.AllowToggleWhenEnableFalse = false;
            this.buttonIPCameraSetupOSK.BackColor = System.Drawing.Color.Transparent;
            this.buttonIPCameraSetupOSK.DisplayButtonText = "";
            this.buttonIPCameraSetupOSK.DisplayTextColor = System.Drawing.Color.WhiteSmoke;
            this.buttonIPCameraSetupOSK.DragAndDrop = false;
            this.buttonIPCameraSetupOSK.EnableText = false;
            this.buttonIPCameraSetupOSK.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
            this.buttonIPCameraSetupOSK.ForeColor = System.Drawing.Color.Transparent;
            this.buttonIPCameraSetupOSK.Location = new System.Drawing.Point(768, 572);
            this.buttonIPCameraSetupOSK.Name = "buttonIPCameraSetupOSK";
            this.buttonIPCameraSetupOSK.NormalImage = ((System.Drawing.Image)(resources.GetObject("buttonIPCameraSetupOSK.NormalImage")));
            this.buttonIPCameraSetupOSK.Size = new System.Drawing.Size(36, 32);
            this.buttonIPCameraSetupOSK.SizeOfFont = 15;
            this.buttonIPCameraSetupOSK.TabIndex = 46;
            this.buttonIPCameraSetupOSK.Tag = "0";
            this.buttonIPCameraSetupOSK.TextAlignment = System.Drawing.StringAlignment.Center;
            this.buttonIPCameraSetupOSK.TransparencyEnabled = false;
            this.buttonIPCameraSetupOSK.TransparentPoint = new System.Drawing.Point(1, 1);
            this.buttonIPCameraSetupOSK.UseAlphaChannel = false;
            this.buttonIPCameraSetupOSK.Click += new System.EventHandler(this.OnButtonSetupRequestDisplayOSK);
            // 
            // tabPageSetupServerInfo
            // 
            this.tabPageSetupServerInfo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tabPageSetupServerInfo.Controls.Add(this.buttonServerInfoSetupHelp);
            this.tabPageSetupServerInfo.Controls.Add(this.panelBottomLineServerInfo);
            this.tabPageSetupServerInfo.Controls.Add(this.buttonServerInfoSetupReload);
            this.tabPageSetupServerInfo.Controls.Add(this.buttonServerInfoSetupSave);
            this.tabPageSetupServerInfo.Controls.Add(this.serverInformation);
            this.tabPageSetupServerInfo.Controls.Add(this.buttonServerInfoSetupOSK);
            this.tabPageSetupServerInfo.Location = new System.Drawing.Point(6, 76);
            this.tabPageSetupServerInfo.Name = "tabPageSetupServerInfo";
            this.tabPageSetupServerInfo.Selected = false;
            this.tabPageSetupServerInfo.Size = new System.Drawing.Size(834, 594);
            this.tabPageSetupServerInfo.TabIndex = 17;
            this.tabPageSetupServerInfo.Title = "Server Info ";
            // 
            // buttonServerInfoSetupHelp
            // 
            this.buttonServerInfoSetupHelp.AllowToggleWhenEnableFalse = false;
            this.buttonServerInfoSetupHelp.BackColor = System.Drawing.Color.Transparent;
            this.buttonServerInfoSetupHelp.DisplayButtonText = "";
            this.buttonServerInfoSetupHelp.DisplayTextColor = System.Drawing.Color.WhiteSmoke;
            this.buttonServerInfoSetupHelp.DragAndDrop = false;
            this.buttonServerInfoSetupHelp.EnableText = false;
            this.buttonServerInfoSetupHelp.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
            this.buttonServerInfoSetupHelp.ForeColor = System.Drawing.Color.Transparent;
            this.buttonServerInfoSetupHelp.Location = new System.Drawing.Point(720, 572);
            this.buttonServerInfoSetupHelp.Name = "buttonServerInfoSetupHelp";
            this.buttonServerInfoSetupHelp.NormalImage = ((System.Drawing.Image)(resources.GetObject("buttonServerInfoSetupHelp.NormalImage")));
            this.buttonServerInfoSetupHelp.Size = new System.Drawing.Size(36, 32);
            this.buttonServerInfoSetupHelp.SizeOfFont = 15;
            this.buttonServerInfoSetupHelp.TabIndex = 48;
            this.buttonServerInfoSetupHelp.Tag = "0";
            this.buttonServerInfoSetupHelp.TextAlignment = System.Drawing.StringAlignment.Center;
            this.buttonServerInfoSetupHelp.TransparencyEnabled = false;
            this.buttonServerInfoSetupHelp.TransparentPoint = new System.Drawing.Point(1, 1);
            this.buttonServerInfoSetupHelp.UseAlphaChannel = false;
            this.buttonServerInfoSetupHelp.Click += new System.EventHandler(this.buttonServerInfoSetupHelp_Click);
            // 
            // panelBottomLineServerInfo
            // 
            this.panelBottomLineServerInfo.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panelBottomLineServerInfo.Location = new System.Drawing.Point(6, 562);
            this.panelBottomLineServerInfo.Name = "panelBottomLineServerInfo";
            this.panelBottomLineServerInfo.Size = new System.Drawing.Size(824, 4);
            this.panelBottomLineServerInfo.TabIndex = 47;
            // 
            // buttonServerInfoSetupReload
            // 
            this.buttonServerInfoSetupReload.AllowToggleWhenEnableFalse = false;
            this.buttonServerInfoSetupReload.BackColor = System.Drawing.Color.Transparent;
            this.buttonServerInfoSetupReload.DisplayButtonText = "";
            this.buttonServerInfoSetupReload.DisplayTextColor = System.Drawing.Color.WhiteSmoke;
            this.buttonServerInfoSetupReload.DragAndDrop = false;
            this.buttonServerInfoSetupReload.EnableText = false;
            this.buttonServerInfoSetupReload.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
            this.buttonServerInfoSetupReload.ForeColor = System.Drawing.Color.Transparent;
            this.buttonServerInfoSetupReload.Location = new System.Drawing.Point(624, 572);
            this.buttonServerInfoSetupReload.Name = "buttonServerInfoSetupReload";
            this.buttonServerInfoSetupReload.NormalImage = ((System.Drawing.Image)(resources.GetObject("buttonServerInfoSetupReload.NormalImage")));
            this.buttonServerInfoSetupReload.Size = new System.Drawing.Size(39, 39);
            this.buttonServerInfoSetupReload.SizeOfFont = 15;
            this.buttonServerInfoSetupReload.TabIndex = 36;
            this.buttonServerInfoSetupReload.Tag = "0";
            this.buttonServerInfoSetupReload.TextAlignment = System.Drawing.StringAlignment.Center;
            this.buttonServerInfoSetupReload.TransparencyEnabled = false;
            this.buttonServerInfoSetupReload.TransparentPoint = new System.Drawing.Point(1, 1);
            this.buttonServerInfoSetupReload.UseAlphaChannel = false;
            this.buttonServerInfoSetupReload.Visible = false;
            this.buttonServerInfoSetupReload.Click += new System.EventHandler(this.buttonSiteInfoSetupReload_Click);
            // 
            // buttonServerInfoSetupSave
            // 
            this.buttonServerInfoSetupSave.AllowToggleWhenEnableFalse = false;
            this.buttonServerInfoSetupSave.BackColor = System.Drawing.Color.Transparent;
            this.buttonServerInfoSetupSave.DisplayButtonText = "";
            this.buttonServerInfoSetupSave.DisplayTextColor = System.Drawing.Color.WhiteSmoke;
            this.buttonServerInfoSetupSave.DragAndDrop = false;
            this.buttonServerInfoSetupSave.EnableText = false;
            this.buttonServerInfoSetupSave.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
            this.buttonServerInfoSetupSave.ForeColor = System.Drawing.Color.Transparent;
            this.buttonServerInfoSetupSave.Location = new System.Drawing.Point(672, 572);
            this.buttonServerInfoSetupSave.Name = "buttonServerInfoSetupSave";
            this.buttonServerInfoSetupSave.NormalImage = ((System.Drawing.Image)(resources.GetObject("buttonServerInfoSetupSave.NormalImage")));
            this.buttonServerInfoSetupSave.Size = new System.Drawing.Size(36, 32);
            this.buttonServerInfoSetupSave.SizeOfFont = 15;
            this.buttonServerInfoSetupSave.TabIndex = 35;
            this.buttonServerInfoSetupSave.Tag = "0";
            this.buttonServerInfoSetupSave.TextAlignment = System.Drawing.StringAlignment.Center;
            this.buttonServerInfoSetupSave.TransparencyEnabled = false;
            this.buttonServerInfoSetupSave.TransparentPoint = new System.Drawing.Point(1, 1);
            this.buttonServerInfoSetupSave.UseAlphaChannel = false;
            this.buttonServerInfoSetupSave.Click += new System.EventHandler(this.buttonSite_ServerInfoSetupSave_Click);
            // 
            // serverInformation
            // 
            this.serverInformation.CurrentUICulture = new System.Globalization.CultureInfo("");
            this.serverInformation.EnableServerID = false;
            this.serverInformation.IsDisplayServerInfoInLiveMode = false;
            this.serverInformation.PACID = null;
            this.serverInformation.SiteInfoName = "Server Information:";
            this.serverInformation.HasChanged = false;
            this.serverInformation.LastLoadedOrSavedSettings = null;
            this.serverInformation.Location = new System.Drawing.Point(4, 4);
            this.serverInformation.Name = "serverInformation";
            this.serverInformation.Size = new System.Drawing.Size(824, 560);
            this.serverInformation.TabIndex = 0;
            // 
            // buttonServerInfoSetupOSK
            // 
            this.buttonServerInfoSetupOSK.AllowToggleWhenEnableFalse = false;
            this.buttonServerInfoSetupOSK.BackColor = System.Drawing.Color.Transparent;
            this.buttonServerInfoSetupOSK.DisplayButtonText = "";
            this.buttonServerInfoSetupOSK.DisplayTextColor = System.Drawing.Color.WhiteSmoke;
            this.buttonServerInfoSetupOSK.DragAndDrop = false;
            this.buttonServerInfoSetupOSK.EnableText = false;
            this.buttonServerInfoSetupOSK.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
            this.buttonServerInfoSetupOSK.ForeColor = System.Drawing.Color.Transparent;
            this.buttonServerInfoSetupOSK.Location = new System.Drawing.Point(768, 572);
            this.buttonServerInfoSetupOSK.Name = "buttonServerInfoSetupOSK";
            this.buttonServerInfoSetupOSK.NormalImage = ((System.Drawing.Image)(resources.GetObject("buttonServerInfoSetupOSK.NormalImage")));
            this.buttonServerInfoSetupOSK.Size = new System.Drawing.Size(36, 32);
            this.buttonServerInfoSetupOSK.SizeOfFont = 15;
            this.buttonServerInfoSetupOSK.TabIndex = 46;
            this.buttonServerInfoSetupOSK.Tag = "0";
            this.buttonServerInfoSetupOSK.TextAlignment = System.Drawing.StringAlignment.Center;
            this.buttonServerInfoSetupOSK.TransparencyEnabled = false;
            this.buttonServerInfoSetupOSK.TransparentPoint = new System.Drawing.Point(1, 1);
            this.buttonServerInfoSetupOSK.UseAlphaChannel = false;
            this.buttonServerInfoSetupOSK.Click += new System.EventHandler(this.OnButtonSetupRequestDisplayOSK);
            // 
            // tabPageSetupRecordingDisplay
            // 
            this.tabPageSetupRecordingDisplay.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tabPageSetupRecordingDisplay.Controls.Add(this.buttonRecordingDisplaySetupHelp);
            this.tabPageSetupRecordingDisplay.Controls.Add(this.panelBottomLineRecordingDisplay);
            this.tabPageSetupRecordingDisplay.Controls.Add(this.buttonRecordingDisplaySetupReload);
            this.tabPageSetupRecordingDisplay.Controls.Add(this.buttonRecordingDisplaySetupSave);
            this.tabPageSetupRecordingDisplay.Controls.Add(this.buttonRecordingDisplaySetToDefaultValues);
            this.tabPageSetupRecordingDisplay.Controls.Add(this.recordingDisplaySetup);
            this.tabPageSetupRecordingDisplay.Controls.Add(this.buttonRecordingDisplaySetupOSK);
            this.tabPageSetupRecordingDisplay.Location = new System.Drawing.Point(6, 76);
            this.tabPageSetupRecordingDisplay.Name = "tabPageSetupRecordingDisplay";
            this.tabPageSetupRecordingDisplay.Selected = false;
            this.tabPageSetupRecordingDisplay.Size = new System.Drawing.Size(834, 594);
            this.tabPageSetupRecordingDisplay.TabIndex = 18;
            this.tabPageSetupRecordingDisplay.Title = "Recording/Display ";
            // 
            // buttonRecordingDisplaySetupHelp
            // 
            this.buttonRecordingDisplaySetupHelp.AllowToggleWhenEnableFalse = false;
            this.buttonRecordingDisplaySetupHelp.BackColor = System.Drawing.Color.Transparent;
            this.buttonRecordingDisplaySetupHelp.DisplayButtonText = "";
            this.buttonRecordingDisplaySetupHelp.DisplayTextColor = System.Drawing.Color.WhiteSmoke;
            this.buttonRecordingDisplaySetupHelp.DragAndDrop = false;
            this.buttonRecordingDisplaySetupHelp.EnableText = false;
            this.buttonRecordingDisplaySetupHelp.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
            this.buttonRecordingDisplaySetupHelp.ForeColor = System.Drawing.Color.Transparent;
            this.buttonRecordingDisplaySetupHelp.Location = new System.Drawing.Point(720, 572);
            this.buttonRecordingDisplaySetupHelp.Name = "buttonRecordingDisplaySetupHelp";
            this.buttonRecordingDisplaySetupHelp.NormalImage = ((System.Drawing.Image)(resources.GetObject("buttonRecordingDisplaySetupHelp.NormalImage")));
            this.buttonRecordingDisplaySetupHelp.Size = new System.Drawing.Size(36, 32);
            this.buttonRecordingDisplaySetupHelp.SizeOfFont = 15;
            this.buttonRecordingDisplaySetupHelp.TabIndex = 48;
            this.buttonRecordingDisplaySetupHelp.Tag = "0";
            this.buttonRecordingDisplaySetupHelp.TextAlignment = System.Drawing.StringAlignment.Center;
            this.buttonRecordingDisplaySetupHelp.TransparencyEnabled = false;
            this.buttonRecordingDisplaySetupHelp.TransparentPoint = new System.Drawing.Point(1, 1);
            this.buttonRecordingDisplaySetupHelp.UseAlphaChannel = false;
            this.buttonRecordingDisplaySetupHelp.Click += new System.EventHandler(this.buttonRecordingDisplaySetupHelp_Click);
            // 
            // panelBottomLineRecordingDisplay
            // 
            this.panelBottomLineRecordingDisplay.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panelBottomLineRecordingDisplay.Location = new System.Drawing.Point(6, 562);
            this.panelBottomLineRecordingDisplay.Name = "panelBottomLineRecordingDisplay";
            this.panelBottomLineRecordingDisplay.Size = new System.Drawing.Size(824, 4);
            this.panelBottomLineRecordingDisplay.TabIndex = 47;
            // 
            // buttonRecordingDisplaySetupReload
            // 
            this.buttonRecordingDisplaySetupReload.AllowToggleWhenEnableFalse = false;
            this.buttonRecordingDisplaySetupReload.BackColor = System.Drawing.Color.Transparent;
            this.buttonRecordingDisplaySetupReload.DisplayButtonText = "";
            this.buttonRecordingDisplaySetupReload.DisplayTextColor = System.Drawing.Color.WhiteSmoke;
            this.buttonRecordingDisplaySetupReload.DragAndDrop = false;
            this.buttonRecordingDisplaySetupReload.EnableText = false;
            this.buttonRecordingDisplaySetupReload.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
            this.buttonRecordingDisplaySetupReload.ForeColor = System.Drawing.Color.Transparent;
            this.buttonRecordingDisplaySetupReload.Location = new System.Drawing.Point(624, 572);
            this.buttonRecordingDisplaySetupReload.Name = "buttonRecordingDisplaySetupReload";
            this.buttonRecordingDisplaySetupReload.NormalImage = ((System.Drawing.Image)(resources.GetObject("buttonRecordingDisplaySetupReload.NormalImage")));
            this.buttonRecordingDisplaySetupReload.Size = new System.Drawing.Size(39, 39);
            this.buttonRecordingDisplaySetupReload.SizeOfFont = 15;
            this.buttonRecordingDisplaySetupReload.TabIndex = 36;
            this.buttonRecordingDisplaySetupReload.Tag = "0";
            this.buttonRecordingDisplaySetupReload.TextAlignment = System.Drawing.StringAlignment.Center;
            this.buttonRecordingDisplaySetupReload.TransparencyEnabled = false;
            this.buttonRecordingDisplaySetupReload.TransparentPoint = new System.Drawing.Point(1, 1);
            this.buttonRecordingDisplaySetupReload.UseAlphaChannel = false;
            this.buttonRecordingDisplaySetupReload.Visible = false;
            this.buttonRecordingDisplaySetupReload.Click += new System.EventHandler(this.buttonRecordingDisplaySetupReload_Click);
            // 
            // buttonRecordingDisplaySetupSave
            // 
            this.buttonRecordingDisplaySetupSave.AllowToggleWhenEnableFalse = false;
            this.buttonRecordingDisplaySetupSave.BackColor = System.Drawing.Color.Transparent;
            this.buttonRecordingDisplaySetupSave.DisplayButtonText = "";
            this.buttonRecordingDisplaySetupSave.DisplayTextColor = System.Drawing.Color.WhiteSmoke;
            this.buttonRecordingDisplaySetupSave.DragAndDrop = false;
            this.buttonRecordingDisplaySetupSave.EnableText = false;
            this.buttonRecordingDisplaySetupSave.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
            this.buttonRecordingDisplaySetupSave.ForeColor = System.Drawing.Color.Transparent;
            this.buttonRecordingDisplaySetupSave.Location = new System.Drawing.Point(672, 572);
            this.buttonRecordingDisplaySetupSave.Name = "buttonRecordingDisplaySetupSave";
            this.buttonRecordingDisplaySetupSave.NormalImage = ((System.Drawing.Image)(resources.GetObject("buttonRecordingDisplaySetupSave.NormalImage")));
            this.buttonRecordingDisplaySetupSave.Size = new System.Drawing.Size(36, 32);
            this.buttonRecordingDisplaySetupSave.SizeOfFont = 15;
            this.buttonRecordingDisplaySetupSave.TabIndex = 35;
            this.buttonRecordingDisplaySetupSave.Tag = "0";
            this.buttonRecordingDisplaySetupSave.TextAlignment = System.Drawing.StringAlignment.Center;
            this.buttonRecordingDisplaySetupSave.TransparencyEnabled = false;
            this.buttonRecordingDisplaySetupSave.TransparentPoint = new System.Drawing.Point(1, 1);
            this.buttonRecordingDisplaySetupSave.UseAlphaChannel = false;
            this.buttonRecordingDisplaySetupSave.Click += new System.EventHandler(this.buttonRecordingDisplaySetupSave_Click);
            // 
            // buttonRecordingDisplaySetToDefaultValues
            // 
            this.buttonRecordingDisplaySetToDefaultValues.AllowToggleWhenEnableFalse = false;
            this.buttonRecordingDisplaySetToDefaultValues.BackColor = System.Drawing.Color.Transparent;
            this.buttonRecordingDisplaySetToDefaultValues.DisplayButtonText = "";
            this.buttonRecordingDisplaySetToDefaultValues.DisplayTextColor = System.Drawing.Color.WhiteSmoke;
            this.buttonRecordingDisplaySetToDefaultValues.DragAndDrop = false;
            this.buttonRecordingDisplaySetToDefaultValues.EnableText = false;
            this.buttonRecordingDisplaySetToDefaultValues.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
            this.buttonRecordingDisplaySetToDefaultValues.ForeColor = System.Drawing.Color.Transparent;
            this.buttonRecordingDisplaySetToDefaultValues.Location = new System.Drawing.Point(576, 572);
            this.buttonRecordingDisplaySetToDefaultValues.Name = "buttonRecordingDisplaySetToDefaultValues";
            this.buttonRecordingDisplaySetToDefaultValues.NormalImage = ((System.Drawing.Image)(resources.GetObject("buttonRecordingDisplaySetToDefaultValues.NormalImage")));
            this.buttonRecordingDisplaySetToDefaultValues.Size = new System.Drawing.Size(36, 32);
            this.buttonRecordingDisplaySetToDefaultValues.SizeOfFont = 15;
            this.buttonRecordingDisplaySetToDefaultValues.TabIndex = 37;
            this.buttonRecordingDisplaySetToDefaultValues.Tag = "0";
            this.buttonRecordingDisplaySetToDefaultValues.TextAlignment = System.Drawing.StringAlignment.Center;
            this.buttonRecordingDisplaySetToDefaultValues.TransparencyEnabled = false;
            this.buttonRecordingDisplaySetToDefaultValues.TransparentPoint = new System.Drawing.Point(1, 1);
            this.buttonRecordingDisplaySetToDefaultValues.UseAlphaChannel = false;
            // 
            // recordingDisplaySetup
            // 
            this.recordingDisplaySetup.CurrentUICulture = new System.Globalization.CultureInfo("");
            this.recordingDisplaySetup.HasChanged = false;
            this.recordingDisplaySetup.LastLoadedOrSavedSettings = null;
            this.recordingDisplaySetup.Location = new System.Drawing.Point(4, 4);
            this.recordingDisplaySetup.Name = "recordingDisplaySetup";
            this.recordingDisplaySetup.Size = new System.Drawing.Size(824, 550);
            this.recordingDisplaySetup.TabIndex = 0;
            // 
            // buttonRecordingDisplaySetupOSK
            // 
            this.buttonRecordingDisplaySetupOSK.AllowToggleWhenEnableFalse = false;
            this.buttonRecordingDisplaySetupOSK.BackColor = System.Drawing.Color.Transparent;
            this.buttonRecordingDisplaySetupOSK.DisplayButtonText = "";
            this.buttonRecordingDisplaySetupOSK.DisplayTextColor = System.Drawing.Color.WhiteSmoke;
            this.buttonRecordingDisplaySetupOSK.DragAndDrop = false;
            this.buttonRecordingDisplaySetupOSK.EnableText = false;
            this.buttonRecordingDisplaySetupOSK.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
            this.buttonRecordingDisplaySetupOSK.ForeColor = System.Drawing.Color.Transparent;
            this.buttonRecordingDisplaySetupOSK.Location = new System.Drawing.Point(768, 572);
            this.buttonRecordingDisplaySetupOSK.Name = "buttonRecordingDisplaySetupOSK";
            this.buttonRecordingDisplaySetupOSK.NormalImage = ((System.Drawing.Image)(resources.GetObject("buttonRecordingDisplaySetupOSK.NormalImage")));
            this.buttonRecordingDisplaySetupOSK.Size = new System.Drawing.Size(36, 32);
            this.buttonRecordingDisplaySetupOSK.SizeOfFont = 15;
            this.buttonRecordingDisplaySetupOSK.TabIndex = 46;
            this.buttonRecordingDisplaySetupOSK.Tag = "0";
            this.buttonRecordingDisplaySetupOSK.TextAlignment = System.Drawing.StringAlignment.Center;
            this.buttonRecordingDisplaySetupOSK.TransparencyEnabled = false;
            this.buttonRecordingDisplaySetupOSK.TransparentPoint = new System.Drawing.Point(1, 1);
            this.buttonRecordingDisplaySetupOSK.UseAlphaChannel = false;
            this.buttonRecordingDisplaySetupOSK.Click += new System.EventHandler(this.OnButtonSetupRequestDisplayOSK);
            // 
            // tabPageSetupMineNia
            // 
            this.tabPageSetupMineNia.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tabPageSetupMineNia.Controls.Add(this.buttonMineNiaSetupHelp);
            this.tabPageSetupMineNia.Controls.Add(this.panelBottomLineMineNia);
            this.tabPageSetupMineNia.Controls.Add(this.buttonMineNiaSetupReload);
            this.tabPageSetupMineNia.Controls.Add(this.buttonMineNiaSetupSave);
            this.tabPageSetupMineNia.Controls.Add(this.mineNiaSetup);
            this.tabPageSetupMineNia.Controls.Add(this.buttonMineNiaSetupOSK);
            this.tabPageSetupMineNia.Location = new System.Drawing.Point(6, 76);
            this.tabPageSetupMineNia.Name = "tabPageSetupMineNia";
            this.tabPageSetupMineNia.Selected = false;
            this.tabPageSetupMineNia.Size = new System.Drawing.Size(834, 594);
            this.tabPageSetupMineNia.TabIndex = 15;
            this.tabPageSetupMineNia.Title = "MineNia ";
            // 
            // buttonMineNiaSetupHelp
            // 
            this.buttonMineNiaSetupHelp.AllowToggleWhenEnableFalse = false;
            this.buttonMineNiaSetupHelp.BackColor = System.Drawing.Color.Transparent;
            this.buttonMineNiaSetupHelp.DisplayButtonText = "";
            this.buttonMineNiaSetupHelp.DisplayTextColor = System.Drawing.Color.WhiteSmoke;
            this.buttonMineNiaSetupHelp.DragAndDrop = false;
            this.buttonMineNiaSetupHelp.EnableText = false;
            this.buttonMineNiaSetupHelp.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
            this.buttonMineNiaSetupHelp.ForeColor = System.Drawing.Color.Transparent;
            this.buttonMineNiaSetupHelp.Location = new System.Drawing.Point(720, 572);
            this.buttonMineNiaSetupHelp.Name = "buttonMineNiaSetupHelp";
            this.buttonMineNiaSetupHelp.NormalImage = ((System.Drawing.Image)(resources.GetObject("buttonMineNiaSetupHelp.NormalImage")));
            this.buttonMineNiaSetupHelp.Size = new System.Drawing.Size(36, 32);
            this.buttonMineNiaSetupHelp.SizeOfFont = 15;
            this.buttonMineNiaSetupHelp.TabIndex = 48;
            this.buttonMineNiaSetupHelp.Tag = "0";
            this.buttonMineNiaSetupHelp.TextAlignment = System.Drawing.StringAlignment.Center;
            this.buttonMineNiaSetupHelp.TransparencyEnabled = false;
            this.buttonMineNiaSetupHelp.TransparentPoint = new System.Drawing.Point(1, 1);
            this.buttonMineNiaSetupHelp.UseAlphaChannel = false;
            this.buttonMineNiaSetupHelp.Click += new System.EventHandler(this.buttonMineNiaSetupHelp_Click);
            // 
            // panelBottomLineMineNia
            // 
            this.panelBottomLineMineNia.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panelBottomLineMineNia.Location = new System.Drawing.Point(6, 562);
            this.panelBottomLineMineNia.Name = "panelBottomLineMineNia";
            this.panelBottomLineMineNia.Size = new System.Drawing.Size(824, 4);
            this.panelBottomLineMineNia.TabIndex = 47;
            // 
            // buttonMineNiaSetupReload
            // 
            this.buttonMineNiaSetupReload.AllowToggleWhenEnableFalse = false;
            this.buttonMineNiaSetupReload.BackColor = System.Drawing.Color.Transparent;
            this.buttonMineNiaSetupReload.DisplayButtonText = "";
            this.buttonMineNiaSetupReload.DisplayTextColor = System.Drawing.Color.WhiteSmoke;
            this.buttonMineNiaSetupReload.DragAndDrop = false;
            this.buttonMineNiaSetupReload.EnableText = false;
            this.buttonMineNiaSetupReload.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
            this.buttonMineNiaSetupReload.ForeColor = System.Drawing.Color.Transparent;
            this.buttonMineNiaSetupReload.Location = new System.Drawing.Point(624, 572);
            this.buttonMineNiaSetupReload.Name = "buttonMineNiaSetupReload";
            this.buttonMineNiaSetupReload.NormalImage = ((System.Drawing.Image)(resources.GetObject("buttonMineNiaSetupReload.NormalImage")));
            this.buttonMineNiaSetupReload.Size = new System.Drawing.Size(39, 39);
            this.buttonMineNiaSetupReload.SizeOfFont = 15;
            this.buttonMineNiaSetupReload.TabIndex = 36;
            this.buttonMineNiaSetupReload.Tag = "0";
            this.buttonMineNiaSetupReload.TextAlignment = System.Drawing.StringAlignment.Center;
            this.buttonMineNiaSetupReload.TransparencyEnabled = false;
            this.buttonMineNiaSetupReload.TransparentPoint = new System.Drawing.Point(1, 1);
            this.buttonMineNiaSetupReload.UseAlphaChannel = false;
            this.buttonMineNiaSetupReload.Visible = false;
            this.buttonMineNiaSetupReload.Click += new System.EventHandler(this.buttonMineNiaSetupReload_Click);
            // 
            // buttonMineNiaSetupSave
            // 
            this.buttonMineNiaSetupSave.AllowToggleWhenEnableFalse = false;
            this.buttonMineNiaSetupSave.BackColor = System.Drawing.Color.Transparent;
            this.buttonMineNiaSetupSave.DisplayButtonText = "";
            this.buttonMineNiaSetupSave.DisplayTextColor = System.Drawing.Color.WhiteSmoke;
            this.buttonMineNiaSetupSave.DragAndDrop = false;
            this.buttonMineNiaSetupSave.EnableText = false;
            this.buttonMineNiaSetupSave.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
            this.buttonMineNiaSetupSave.ForeColor = System.Drawing.Color.Transparent;
            this.buttonMineNiaSetupSave.Location = new System.Drawing.Point(672, 572);
            this.buttonMineNiaSetupSave.Name = "buttonMineNiaSetupSave";
            this.buttonMineNiaSetupSave.NormalImage = ((System.Drawing.Image)(resources.GetObject("buttonMineNiaSetupSave.NormalImage")));
            this.buttonMineNiaSetupSave.Size = new System.Drawing.Size(36, 32);
            this.buttonMineNiaSetupSave.SizeOfFont = 15;
            this.buttonMineNiaSetupSave.TabIndex = 35;
            this.buttonMineNiaSetupSave.Tag = "0";
            this.buttonMineNiaSetupSave.TextAlignment = System.Drawing.StringAlignment.Center;
            this.buttonMineNiaSetupSave.TransparencyEnabled = false;
            this.buttonMineNiaSetupSave.TransparentPoint = new System.Drawing.Point(1, 1);
            this.buttonMineNiaSetupSave.UseAlphaChannel = false;
            this.buttonMineNiaSetupSave.Click += new System.EventHandler(this.buttonMineNiaSetupSave_Click);
            // 
            // mineNiaSetup
            // 
            this.mineNiaSetup.CurrentUICulture = new System.Globalization.CultureInfo("");
            this.mineNiaSetup.HasChanged = false;
            this.mineNiaSetup.LastLoadedOrSavedSettings = null;
            this.mineNiaSetup.Location = new System.Drawing.Point(4, 4);
            this.mineNiaSetup.Name = "mineNiaSetup";
            this.mineNiaSetup.Size = new System.Drawing.Size(824, 550);
            this.mineNiaSetup.TabIndex = 0;
            this.mineNiaSetup.OnCommunicationFrameRateChangedHandler += new GraphicControls.Controls.PELBETRO_Specific.Video_Display.CommunicationFrameRateChangedHandler(this.OnCommunicationFrameRateChangedHandler);
            // 
            // buttonMineNiaSetupOSK
            // 
            this.buttonMineNiaSetupOSK.AllowToggleWhenEnableFalse = false;
            this.buttonMineNiaSetupOSK.BackColor = System.Drawing.Color.Transparent;
            this.buttonMineNiaSetupOSK.DisplayButtonText = "";
            this.buttonMineNiaSetupOSK.DisplayTextColor = System.Drawing.Color.WhiteSmoke;
            this.buttonMineNiaSetupOSK.DragAndDrop = false;
            this.buttonMineNiaSetupOSK.EnableText = false;
            this.buttonMineNiaSetupOSK.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
            this.buttonMineNiaSetupOSK.ForeColor = System.Drawing.Color.Transparent;
            this.buttonMineNiaSetupOSK.Location = new System.Drawing.Point(768, 572);
            this.buttonMineNiaSetupOSK.Name = "buttonMineNiaSetupOSK";
            this.buttonMineNiaSetupOSK.NormalImage = ((System.Drawing.Image)(resources.GetObject("buttonMineNiaSetupOSK.NormalImage")));
            this.buttonMineNiaSetupOSK.Size = new System.Drawing.Size(36, 32);
            this.buttonMineNiaSetupOSK.SizeOfFont = 15;
            this.buttonMineNiaSetupOSK.TabIndex = 46;
            this.buttonMineNiaSetupOSK.Tag = "0";
            this.buttonMineNiaSetupOSK.TextAlignment = System.Drawing.StringAlignment.Center;
            this.buttonMineNiaSetupOSK.TransparencyEnabled = false;
            this.buttonMineNiaSetupOSK.TransparentPoint = new System.Drawing.Point(1, 1);
            this.buttonMineNiaSetupOSK.UseAlphaChannel = false;
            this.buttonMineNiaSetupOSK.Click += new System.EventHandler(this.OnButtonSetupRequestDisplayOSK);
            // 
            // tabPageSetupVisionCount
            // 
            this.tabPageSetupVisionCount.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tabPageSetupVisionCount.Controls.Add(this.buttonVisionCountSetupHelp);
            this.tabPageSetupVisionCount.Controls.Add(this.panelBottomLineVisionCount);
            this.tabPageSetupVisionCount.Controls.Add(this.buttonVisionCountSetupReload);
            this.tabPageSetupVisionCount.Controls.Add(this.buttonVisionCountSetupSave);
            this.tabPageSetupVisionCount.Controls.Add(this.visionCountSetup);
            this.tabPageSetupVisionCount.Controls.Add(this.buttonVisionCountSetupOSK);
            this.tabPageSetupVisionCount.Location = new System.Drawing.Point(6, 76);
            this.tabPageSetupVisionCount.Name = "tabPageSetupVisionCount";
            this.tabPageSetupVisionCount.Selected = false;
            this.tabPageSetupVisionCount.Size = new System.Drawing.Size(834, 594);
            this.tabPageSetupVisionCount.TabIndex = 16;
            this.tabPageSetupVisionCount.Title = "VisionCount ";
            // 
            // buttonVisionCountSetupHelp
            // 
            this.buttonVisionCountSetupHelp.AllowToggleWhenEnableFalse = false;
            this.buttonVisionCountSetupHelp.BackColor = System.Drawing.Color.Transparent;
            this.buttonVisionCountSetupHelp.DisplayButtonText = "";
            this.buttonVisionCountSetupHelp.DisplayTextColor = System.Drawing.Color.WhiteSmoke;
            this.buttonVisionCountSetupHelp.DragAndDrop = false;
            this.buttonVisionCountSetupHelp.EnableText = false;
            this.buttonVisionCountSetupHelp.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
            this.buttonVisionCountSetupHelp.ForeColor = System.Drawing.Color.Transparent;
            this.buttonVisionCountSetupHelp.Location = new System.Drawing.Point(720, 572);
            this.buttonVisionCountSetupHelp.Name = "buttonVisionCountSetupHelp";
            this.buttonVisionCountSetupHelp.NormalImage = ((System.Drawing.Image)(resources.GetObject("buttonVisionCountSetupHelp.NormalImage")));
            this.buttonVisionCountSetupHelp.Size = new System.Drawing.Size(36, 32);
            this.buttonVisionCountSetupHelp.SizeOfFont = 15;
            this.buttonVisionCountSetupHelp.TabIndex = 48;
            this.buttonVisionCountSetupHelp.Tag = "0";
            this.buttonVisionCountSetupHelp.TextAlignment = System.Drawing.StringAlignment.Center;
            this.buttonVisionCountSetupHelp.TransparencyEnabled = false;
            this.buttonVisionCountSetupHelp.TransparentPoint = new System.Drawing.Point(1, 1);
            this.buttonVisionCountSetupHelp.UseAlphaChannel = false;
            this.buttonVisionCountSetupHelp.Click += new System.EventHandler(this.buttonVisionCountSetupHelp_Click);
            // 
            // buttonVisionCountSetupOSK
            // 
            this.buttonVisionCountSetupOSK.AllowToggleWhenEnableFalse = false;
            this.buttonVisionCountSetupOSK.BackColor = System.Drawing.Color.Transparent;
            this.buttonVisionCountSetupOSK.DisplayButtonText = "";
            this.buttonVisionCountSetupOSK.DisplayTextColor = System.Drawing.Color.WhiteSmoke;
            this.buttonVisionCountSetupOSK.DragAndDrop = false;
            this.buttonVisionCountSetupOSK.EnableText = false;
            this.buttonVisionCountSetupOSK.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
            this.buttonVisionCountSetupOSK.ForeColor = System.Drawing.Color.Transparent;
            this.buttonVisionCountSetupOSK.Location = new System.Drawing.Point(768, 572);
            this.buttonVisionCountSetupOSK.Name = "buttonVisionCountSetupOSK";
            this.buttonVisionCountSetupOSK.NormalImage = ((System.Drawing.Image)(resources.GetObject("buttonVisionCountSetupOSK.NormalImage")));
            this.buttonVisionCountSetupOSK.Size = new System.Drawing.Size(36, 32);
            this.buttonVisionCountSetupOSK.SizeOfFont = 15;
            this.buttonVisionCountSetupOSK.TabIndex = 46;
            this.buttonVisionCountSetupOSK.Tag = "0";
            this.buttonVisionCountSetupOSK.TextAlignment = System.Drawing.StringAlignment.Center;
            this.buttonVisionCountSetupOSK.TransparencyEnabled = false;
            this.buttonVisionCountSetupOSK.TransparentPoint = new System.Drawing.Point(1, 1);
            this.buttonVisionCountSetupOSK.UseAlphaChannel = false;
            this.buttonVisionCountSetupOSK.Click += new System.EventHandler(this.OnButtonSetupRequestDisplayOSK);
            // 
            // buttonVisionCountSetupReload
            // 
            this.buttonVisionCountSetupReload.AllowToggleWhenEnableFalse = false;
            this.buttonVisionCountSetupReload.BackColor = System.Drawing.Color.Transparent;
            this.buttonVisionCountSetupReload.DisplayButtonText = "";
            this.buttonVisionCountSetupReload.DisplayTextColor = System.Drawing.Color.WhiteSmoke;
            this.buttonVisionCountSetupReload.DragAndDrop = false;
            this.buttonVisionCountSetupReload.EnableText = false;
            this.buttonVisionCountSetupReload.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
            this.buttonVisionCountSetupReload.ForeColor = System.Drawing.Color.Transparent;
            this.buttonVisionCountSetupReload.Location = new System.Drawing.Point(624, 572);
            this.buttonVisionCountSetupReload.Name = "buttonVisionCountSetupReload";
            // 
            // menuItemScheduleBackup
            // 
            this.menuItemScheduleBackup = new System.Windows.Forms.MenuItem();
            this.menuExMain.SetImageIndex(this.menuItemScheduleBackup, -1);
            this.menuItemScheduleBackup.OwnerDraw = true;
            this.menuItemScheduleBackup.Text = "Schedule Backup";
            this.menuItemScheduleBackup.Click += new System.EventHandler(this.menuItemScheduleBackup_Click);

		}

		#endregion
    }
}
