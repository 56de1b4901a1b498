/*
 * Keeps the main form's display, buttons and PTZ state in step with the active server and work
 * mode. ResetDefaults is the broad reset: it closes open search sub-forms and, for a server search
 * source, rebuilds both video displays and picks layouts from the channel count before requesting
 * LIVE mode. ValidateSetupSettings runs when leaving SETUP mode. It tears down preview overlays of
 * changed setup pages, then sends each changed page's settings through Interop.ParameterCallBack.
 * The PTZ handlers move work onto the UI thread, cache the preset, tour and pattern holder lists,
 * and stop PTZ tracking by local or IntelliZone channel.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using GraphicControls.Utils;
using GraphicControls.Controls;
using GraphicControls.Controls.Buttons;
using GraphicControls.Controls.PELBETRO_Specific.Main_Form;
using GraphicControls.Controls.PELBETRO_Specific.Video_Display;
using GraphicControls.Controls.PELBETRO_Specific.Text_Overlay;
using GraphicControls.Controls.PELBETRO_Specific.Search.Time_Search;
using GraphicControls.Controls.PELBETRO_Specific.Globalization_Interface;
using GraphicControls.Controls.PELBETRO_Specific.PTZ;

using CPPWrapper;
using CPPWrapper.Structures;
using CSEnvironment;
using Resources;

namespace ClientInterface
{
	public partial class MainForm : GraphicControls.Controls.PELBETRO_Specific.Main_Form.MainForm, GlobalizationInterface
	{
		#region GlobalizationInterface Members

		/// <summary>
		/// Cancelling the close keeps the form object alive for reuse; ClosingIndexSearch then runs
		/// in place of the normal close.
		/// </summary>
		private void frmIndexSearch_Closing(object sender, CancelEventArgs e)
		{
			e.Cancel = true;
			ClosingIndexSearch();
		}

		/// <summary>
		/// Loads the four state images that match displaySearch.Zoom_Mode. A mode other than MODE1
		/// to MODE3 leaves all four null, and the button is then given null images.
		/// </summary>
		public void ReloadZoomButton()
		{
			Image normal = null;
			Image over = null;
			Image pressed = null;
			Image disabled = null;

			switch (displaySearch.Zoom_Mode)
			{
				case Display.SEARCH_ZOOM_MODE.MODE1:
					normal		= ResourceHelper.LoadBitmap(ResourcesInterface.Assembly, "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_main_3a.gif");
					over		= ResourceHelper.LoadBitmap(ResourcesInterface.Assembly, "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_main_3aover.gif");
					pressed		= ResourceHelper.LoadBitmap(ResourcesInterface.Assembly, "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_main_3adown.gif");
					disabled	= ResourceHelper.LoadBitmap(ResourcesInterface.Assembly, "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_main_3aoverdown.gif");
					break;
				case Display.SEARCH_ZOOM_MODE.MODE2:
					normal		= ResourceHelper.LoadBitmap(ResourcesInterface.Assembly, "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_main_3b.gif");
					over		= ResourceHelper.LoadBitmap(ResourcesInterface.Assembly, "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_main_3bover.gif");
					pressed		= ResourceHelper.LoadBitmap(ResourcesInterface.Assembly, "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_main_3bdown.gif");
					disabled	= ResourceHelper.LoadBitmap(ResourcesInterface.Assembly, "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_main_3boverdown.gif");
					break;
				case Display.SEARCH_ZOOM_MODE.MODE3:
					normal		= ResourceHelper.LoadBitmap(ResourcesInterface.Assembly, "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_main_3c.gif");
					over		= ResourceHelper.LoadBitmap(ResourcesInterface.Assembly, "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_main_3cover.gif");
					pressed		= ResourceHelper.LoadBitmap(ResourcesInterface.Assembly, "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_main_3cdown.gif");
					disabled	= ResourceHelper.LoadBitmap(ResourcesInterface.Assembly, "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_main_3coverdown.gif");
					break;
			}

			buttonSearchZoom.NormalImage = normal;
			buttonSearchZoom.OverImage = over;
			buttonSearchZoom.PressedImage = pressed;
			buttonSearchZoom.DisabledImage = disabled;
		}
		
		/// <summary>
		/// Called to return the form to its starting state. Search sub-forms are closed only while
		/// in SEARCH mode. Rebuilding the displays, layouts and search controls, and the switch to
		/// LIVE, happen only when SearchSource is SERVER; the button enabling and the site info
		/// reload run for every source.
		/// </summary>
		protected override void ResetDefaults()
		{
			if (workMode == WORK_MODE.SEARCH)
			{
				if (frmIndexSearch.Visible)
				{
					// Calls the same handler that a click on the CSM search button runs, so the
					// index search form goes through its usual closing path.
					buttonCSMSearch_Click(this, EventArgs.Empty);
				}

				if (bookMarkForm.Visible)
				{
					bookMarkForm.Visible = false;
					bookMarkForm.InvisibleFormEvent();
					// Panorama comes back only when the search display is not full screen.
					buttonPanorama.Enabled = !displaySearch.FullScreen;
				}

				if (dumpForm.Visible)
				{
					// The dump form's overlay is destroyed before the form is hidden.
					dumpForm.Display.OverlayDestroy();
					dumpForm.Visible = false;
				}
			}

			if (SearchSource == SEARCH_SOURCE.SERVER)
			{
				// A server source resets both the current and previous mode to MAIN and the server
				// to the loopback address; any other source resets only the previous server and
				// keeps the current mode and server.
				workMode = workModeOld = WORK_MODE.MAIN;
				activeServer = activeServerOld = "127.0.0.1";
			}
			else
			{
				activeServerOld = "127.0.0.1";
			}

			viewingPrevMode = VIEWING_MODE.TREE;

			HideOSK();

			dumpForm.IsPrintDialogBoxActive = false;
			dumpForm.WaitForSnapshotBackupConfirmMessage = false;

			if (SearchSource == SEARCH_SOURCE.SERVER)
			{
				View_Descriptor[] defaultViews;

				// The views from each DefaultViews call are stamped with the work mode of the
				// display that receives them before Views is assigned and Init runs.
				defaultViews = Display.DefaultViews;
				for (int i=0; i<defaultViews.Length; i++)
					defaultViews[i].WorkMode = WORK_MODE.LIVE;
				displayLive.Screens = displayLive.GetDefaultScreens();
				displayLive.Views = defaultViews;
				displayLive.Init(this, WORK_MODE.LIVE, videoStandard, RAW_VIDEO_DATA_FOURCC.DEFAULT, displayRatio);


				defaultViews = Display.DefaultViews;
				for (int i=0; i<defaultViews.Length; i++)
				{
					defaultViews[i].WorkMode = WORK_MODE.SEARCH;

					// Screen attributes are reset per index, with the index passed as both the
					// first and third argument.
					timeSearch.SetScreenAttributes(i, false, i);
				}
				displaySearch.Screens = displaySearch.GetDefaultScreens();
				displaySearch.Views = defaultViews;
				displaySearch.Init(this, WORK_MODE.SEARCH, videoStandard, RAW_VIDEO_DATA_FOURCC.DEFAULT, displayRatio);

				displayLive.DvrSystem = dvrSystem;
				displaySearch.DvrSystem = dvrSystem;

				fullScreen = false;
				displayLive.DisplayLayout = DISPLAY_LAYOUT.MULTI_SCREEN_16;

				// The search layout follows the channel count. For example, 12 channels gives
				// MULTI_SCREEN_10 in either version, and 24 or more gives MULTI_SCREEN_32 only in
				// the non-lite version; the lite version stops at 16.
				if (isLiteVersion)
				{
					if (m_nMaxChannelSupport >= 16)
					{
						displaySearch.DisplayLayout = DISPLAY_LAYOUT.MULTI_SCREEN_16;
					}
					else if (m_nMaxChannelSupport >= 10)
					{
						displaySearch.DisplayLayout = DISPLAY_LAYOUT.MULTI_SCREEN_10;
					}
					else
					{
						displaySearch.DisplayLayout = DISPLAY_LAYOUT.SINGLE_SCREEN;
					}
				}
				else if (m_nMaxChannelSupport >= 24)
				{
					displaySearch.DisplayLayout = DISPLAY_LAYOUT.MULTI_SCREEN_32;
				}
				else if (m_nMaxChannelSupport >= 16)
				{
					displaySearch.DisplayLayout = DISPLAY_LAYOUT.MULTI_SCREEN_16;
				}
				else if (m_nMaxChannelSupport >= 10)
				{
					displaySearch.DisplayLayout = DISPLAY_LAYOUT.MULTI_SCREEN_10;
				}
				else
				{
					displaySearch.DisplayLayout = DISPLAY_LAYOUT.SINGLE_SCREEN;
				}

				// On a classic system only the 16-way live button and menu item are marked. On a
				// mobile system the listed live layout buttons are hidden, the full-screen button
				// moves into button4Live's place, and button4Live is still set active.
				if (dvrSystem == DVR_SYSTEM.CLASSIC)
				{
					button4Live.Active = false;
					menuItemDIV4.Checked = false;
					button6Live.Active = false;
					menuItemDIV6.Checked = false;
					button9Live.Active = false;
					menuItemDIV9.Checked = false;
					button10Live.Active = false;
					menuItemDIV10.Checked = false;
					button13Live.Active = false;
					menuItemDIV13.Checked = false;
					button25Live.Active = false;
					menuItemDIV25.Checked = false;
					button36Live.Active = false;
					menuItemDIV36.Checked = false;
					button64Live.Active = false;
					menuItemDIV64.Checked = false;
					button16Live.Active = true;
					menuItemDIV16.Checked = true;

					buttonLayoutSearch.Visible = true;
				}
				else if (dvrSystem == DVR_SYSTEM.MOBILE)
				{
					button4Live.Visible = false;
					button6Live.Visible = false;
					button9Live.Visible = false;
					button10Live.Visible = false;
					button13Live.Visible = false;
					button16Live.Visible = false;
					button36Live.Visible = false;
					button64Live.Visible = false;
					buttonFSLive.Location = button4Live.Location;
					button4Live.Active = true;

					buttonDisplayLayoutSearchSwitchToFS.Visible = true;
				}

				if (checkBoxSearchSourceBackup.Checked)
				{
					checkBoxSearchSourceBackup.Checked = false;
				}

				// The date goes back to today, the playback tracker to its global default, and the
				// channel mask to 0, so no channel is selected and no record intervals remain.
				calendar.Value = DateTime.Today;

				timeSearch.GlobalTracker = true;
				timeSearch.PlaybackTrackerGlobalPosition = TimeSearch.PlaybackTrackerGlobalPositionDefault;
				timeSearch.SelectedChannelsMask = 0;
				timeSearch.SetAllChannelRecordIntervalNone();
				checkBoxIndividualSearch.Checked = false;
			}

			// After a reset only the setup mode button is enabled, and no mode button is shown as
			// active.
			EnableButtonLiveMode(false);
			EnableButtonSeacrhMode(false);
			EnableButtonSetupMode(true);
			buttonLiveMode.Active = false;
			buttonSearchMode.Active = false;
			buttonSetupMode.Active = false;
			CheckPACButtonVisibleProperty();
			// Uses the DISPLAY_LAYOUT value as the image index, so the enum order must match the
			// button's image list.
			buttonLayoutSearch.SelectedImageIndex = (int)displaySearch.DisplayLayout;

			buttonLayoutSearch.Visible = false;

			if (SearchSource == SEARCH_SOURCE.SERVER)
			{
				// Set default value to search mode
				int searchDelay = 6;

				// A delay saved for ActiveServer replaces the default of 6. The stored value is
				// cast to SearchModeSettings, so any other type in the table throws.
				if (serverSearchModeSettings.ContainsKey(ActiveServer))
				{
					SearchModeSettings searchModeSettings = (SearchModeSettings)serverSearchModeSettings[ActiveServer];
					searchDelay = searchModeSettings.delay;
				}

				trackBarSearchDelay.Value = searchDelay;
				// Set default value (Real Time) to search skip
				trackBarSearchSkip.Value = 0;

				// The switch to LIVE is requested only for a server source.
				RequestWorkMode(WORK_MODE.LIVE);
			}

			// Site info is reloaded through the button's own click handler, and the flag that asks
			// for the setup page to load is set afterwards.
			buttonSiteInfoSetupReload_Click(this.buttonSiteInfoSetupReload, EventArgs.Empty);

			isRequestLoadSetupPage = true;
		}

		/// <summary>
		/// The five database buttons are always enabled or disabled together.
		/// </summary>
		private void EnablePAC(bool enable)
		{
			buttonPACDM.Enabled = enable;
			buttonObjectCountDB.Enabled = enable;
			buttonCardAccessDB.Enabled = enable;
			buttonPOSDB.Enabled = enable;
			buttonATMDB.Enabled = enable;
		}

		private void ValidateSetupSettings()
		{
			// No need to do update if work mode is NOT in SETUP mode.
			if (workMode != WORK_MODE.SETUP)
				return;

			//Destroy the healCB overlay
			if (motionSetup.HasChanged)
				((DisplayPreview)motionSetup.Display).OverlayDestroy();

			// Destroy the overlay.
			if (videoSetup.HasChanged)
				videoSetup.Display.OverlayDestroy();

			// Destroy the overlay.
			if (textOverlaySetup.HasChanged)
				((DisplayPreview)textOverlaySetup.Display).OverlayDestroy();

			// Destroy it when SETUP mode switch BACK to LIVE/Playback
			if (ipCameraSetup.HasChanged)
			{
				((DisplayPreview)ipCameraSetup.Display).OverlayDestroy();
			}

			// Overlays are destroyed before the offline check below, so a changed page loses its
			// overlay even when nothing is sent.
			if (intelliGuard.HasChanged)
			{
				((DisplayPreview)intelliGuard.Display).OverlayDestroy();
			}

			//SIO-11358
			if (rulerSetup.HasChanged)
			{
				((DisplayPreview)rulerSetup.Display).OverlayDestroy();
			}

			//SIO-11742
			if (intelliZoneSetup.HasChanged)
			{
				((DisplayPreview)intelliZoneSetup.Display).OverlayDestroy();
			}

			if (mineNiaSetup.HasChanged) //SIO-12047
			{
				((DisplayPreview)mineNiaSetup.Display).OverlayDestroy();
			}

			//SIO-12251
			if (visionCountSetup.HasChanged)
			{
				((DisplayPreview)visionCountSetup.Display).OverlayDestroy();
			}

			//Service1931--->
			if (usingSearchOffline)
			{
				// In offline search the settings are not sent and every HasChanged flag stays set.
				return;
			}
			//<---Service1931

			if (hardwareSetup.HasChanged)
			{
				// Each block below follows one pattern: send the page's last loaded or saved
				// settings with its own message, then clear its flag so a later pass does not send
				// it again.
				Interop.ParameterCallBack(CS_MSG.CSMSG_GET_SET_HARDWARE, hardwareSetup.LastLoadedOrSavedSettings);
				hardwareSetup.HasChanged = false;
			}

			if (mineNiaSetup.HasChanged)
			{
				Interop.ParameterCallBack(CS_MSG.CSMSG_ST_VLX_SETUP, mineNiaSetup.LastLoadedOrSavedSettings);
				mineNiaSetup.HasChanged = false;
			}

			//SIO-12251
			if (visionCountSetup.HasChanged)
			{
				Interop.ParameterCallBack(CS_MSG.CSMSG_ST_VC_SETUP, visionCountSetup.LastLoadedOrSavedSettings);
				visionCountSetup.HasChanged = false;
			}

			if (motionSetup.HasChanged)
			{
				Interop.ParameterCallBack(CS_MSG.CSMSG_GET_SET_MOTION_HEAL, motionSetup.LastLoadedOrSavedSettings);
				motionSetup.HasChanged = false;
			}

			if (videoSetup.HasChanged)
			{
				Interop.ParameterCallBack(CS_MSG.CSMSG_GET_SET_VIDEO, videoSetup.LastLoadedOrSavedSettings);
				videoSetup.HasChanged = false;
			}

			if (textOverlaySetup.HasChanged)
			{
				Interop.ParameterCallBack(CS_MSG.CSMSG_GET_SET_OVERLAY, textOverlaySetup.LastLoadedOrSavedSettings);
				textOverlaySetup.HasChanged = false;
			}

			if (intelliGuard.HasChanged)
			{
				Interop.ParameterCallBack(CS_MSG.CSMSG_GET_SET_IGUARD, intelliGuard.LastLoadedOrSavedSettings);
				intelliGuard.HasChanged = false;
			}

			if (scheduleSetup.HasChanged)
			{
				Interop.ParameterCallBack(CS_MSG.CSMSG_GET_SET_SCHEDULE, scheduleSetup.LastLoadedOrSavedSettings);
				scheduleSetup.HasChanged = false;
			}

			if (eMapSetup.HasChanged)
			{
				Interop.ParameterCallBack(CS_MSG.CSMSG_EMAP_SETUP_ST, eMapSetup.LastLoadedOrSavedSettings);
				eMapSetup.HasChanged = false;
			}

			if (siteInformation.HasChanged)
			{
				Interop.ParameterCallBack(CS_MSG.CSMSG_SITE_INFO_SET, siteInformation.LastLoadedOrSavedSettings);
				siteInformation.HasChanged = false;
			}

			if (serverInformation.HasChanged)
			{
				Interop.ParameterCallBack(CS_MSG.CSMSG_SERVER_INFO_SET, serverInformation.LastLoadedOrSavedSettings);
				serverInformation.HasChanged = false;
			}

			if (systemSetup.HasChanged)
			{
				Interop.ParameterCallBack(CS_MSG.CSMSG_SYS_PARAMS_SET, systemSetup.LastLoadedOrSavedSettings);
				systemSetup.HasChanged = false;
			}

			if (userManagement.HasChanged)
			{
				Interop.ParameterCallBack(CS_MSG.CSMSG_USER_INFO_SET, userManagement.LastLoadedOrSavedSettings);
				userManagement.HasChanged = false;
			}

			if (storageSetup.HasChanged)
			{
				Interop.ParameterCallBack(CS_MSG.CSMSG_STORAGE_SETUP_SET, storageSetup.LastLoadedOrSavedSettings);
				storageSetup.HasChanged = false;
			}

			if (communicationSetup.HasChanged)
			{
				Interop.ParameterCallBack(CS_MSG.CSMSG_GET_SET_COMM, communicationSetup.LastLoadedOrSavedSettings);
				communicationSetup.HasChanged = false;
			}

			if (ipCameraSetup.HasChanged)
			{
				Interop.ParameterCallBack(CS_MSG.CSMSG_GET_SET_IP_CAMERA, ipCameraSetup.LastLoadedOrSavedSettings);
				ipCameraSetup.HasChanged = false;
			}

			if (recordingDisplaySetup.HasChanged)
			{
				Interop.ParameterCallBack(CS_MSG.CSMSG_GET_SET_REC_DISP, recordingDisplaySetup.LastLoadedOrSavedSettings);
				recordingDisplaySetup.HasChanged = false;
			}

			if (eMailSetup.HasChanged)
			{
				Interop.ParameterCallBack(CS_MSG.CSMSG_E_MAIL_SETUP, eMailSetup.LastLoadedOrSavedSettings);
			}

			// SIO-11358
			if (rulerSetup.HasChanged)
			{
				Interop.ParameterCallBack(CS_MSG.CSMSG_ML_RULER_SETUP, rulerSetup.LastLoadedOrSavedSettings);
			}

			// SIO-11742
			if (intelliZoneSetup.HasChanged)
			{
				// After the IntelliZone settings are sent, any IntelliZone PTZ channel still being
				// tracked (an index of 0 or more) is stopped with bIntelliZoneMode set.
				Interop.ParameterCallBack(CS_MSG.CSMSG_ST_IZ_SETUP, intelliZoneSetup.LastLoadedOrSavedSettings);

				// Service1618 Stop Intellizone Tracking
				if (nCurrentIZPtzChannel >= 0)
				{
					CSPTZ_CommonMsg outCSPTZ_CommonMsg = new CSPTZ_CommonMsg();
					outCSPTZ_CommonMsg.Init();

					outCSPTZ_CommonMsg.bIntelliZoneMode = true;
					outCSPTZ_CommonMsg.channel_id = nCurrentIZPtzChannel;
					RequestStopPTZ(outCSPTZ_CommonMsg, false);
				}
				intelliZoneSetup.HasChanged = false;
			}
		}

		//Service1152
		public void SetApplySetupSettings()
		{
			// From a worker thread the SETUP_APPLY action is posted without waiting, and it is
			// dropped if SetMainFormDelegate is null. On the UI thread SetMainForm runs at once.
			if (this.InvokeRequired)
			{
				if (SetMainFormDelegate != null)
					BeginInvoke(SetMainFormDelegate, this, new ThreadMainFormEventArgs(MAIN_FORM_ACTION.SETUP_APPLY));
			}
			else
			{
				SetMainForm(this, new ThreadMainFormEventArgs(MAIN_FORM_ACTION.SETUP_APPLY));
			}
		}
		
		//Service1152
		private void ApplySetupSettings()
		{
			//Show PTZControl after apply setting as all setting applied!
			if (workMode == WORK_MODE.LIVE)
			{
				// Runs only in LIVE mode. In the best-fit layout the full-screen view index is
				// used as the PTZ channel, but only when the active view is live. In any other
				// layout nPreviousPtzChannel is restarted. A negative channel starts nothing.
				if (displayLive.DisplayLayout == DISPLAY_LAYOUT.MULTI_SCREEN_BEST)
				{
					if(displayLive.ActiveView != null && displayLive.ActiveView.WorkMode == WORK_MODE.LIVE)
					{
						int channel = displayLive.FullScreenViewIndex;
						if (channel >= 0)
						{
							CSPTZ_CommonMsg outCSPTZ_CommonMsg = new CSPTZ_CommonMsg();
							outCSPTZ_CommonMsg.Init();
							outCSPTZ_CommonMsg.channel_id = channel;
							RequestStartPTZ(outCSPTZ_CommonMsg);
						}
					}
				}
				else
				{
					if (nPreviousPtzChannel >= 0)
					{
						CSPTZ_CommonMsg outCSPTZ_CommonMsg = new CSPTZ_CommonMsg();
						outCSPTZ_CommonMsg.Init();
						outCSPTZ_CommonMsg.channel_id = nPreviousPtzChannel;
						RequestStartPTZ(outCSPTZ_CommonMsg);
					}
				}
			}
		}

		//Service1152
		private void OnUpdateHolderVectorHandler(object sender, CPPWrapper.CSPTZ_CommonMsg csPTZ_CommonMsg)
		{
			// Hands the message straight to the PTZ control panel on the title bar.
			outlookTitlebarWorkMode.PTZControlPanel.UpdateHolderVector(csPTZ_CommonMsg);
		}

		//Service1152
		public void RequestUpdateHolderVector(CSPTZ_CommonMsg csPTZ_CommonMsg)
		{
			// Does nothing when no handler is attached. It uses a blocking Invoke, so a worker
			// thread waits until the panel has been updated.
			if (UpdateHolderVectorHanler != null)
			{
				if (this.InvokeRequired)
				{
					this.Invoke(UpdateHolderVectorHanler, this, csPTZ_CommonMsg);
				}
				else
				{
					UpdateHolderVectorHanler(this, csPTZ_CommonMsg);
				}
			}
		}

		private void ptzControl_OnUpdateVctHolderAllCamHandler(object sender, string strServerIP, ArrayList _vctPresetHolderAllCam, ArrayList _vctTouringHolderAllCam, ArrayList _vctPatternHolderAllCam, bool bUpdatePreset, bool bUpdateTour, bool bUpdatePattern)
		{
			// All three lists are cached whatever server sent them. The IntelliZone presets are
			// refreshed only when the sender is the active server and bUpdatePreset is set.
			vctPresetHolderAllCam = _vctPresetHolderAllCam;
			vctTouringHolderAllCam = _vctTouringHolderAllCam;
			vctPatternHolderAllCam = _vctPatternHolderAllCam;

			if (activeServer.CompareTo(strServerIP) == 0)
			{
				// Set the Vector to All Screens
				if (bUpdatePreset)
				{	//bug#269 remove when unchecked ObjectCount preset
					// Only the presets of the active server are passed on, not the cached list for
					// all servers.
					ArrayList vctPresetHolderAS = GetVctPresetHolderAS();	//bug#285
					intelliZoneSetup.SetVctPresetHolderAllCam(vctPresetHolderAS, true);
				}
			}

		}

		/// <summary>
		/// Builds a new list of the cached PresetHolder entries whose ServerIP equals ActiveServer
		/// under culture-sensitive CompareTo, keeping their order. For example, holders for servers
		/// A, B, A with A active give two entries. Any element that is not a PresetHolder throws on
		/// the cast.
		/// </summary>
		private ArrayList GetVctPresetHolderAS()
		{
			ArrayList vctPresetHolderAS = new ArrayList();

			for (int i = 0; i < vctPresetHolderAllCam.Count; i++)
			{
				PresetHolder presetHolder = (PresetHolder)vctPresetHolderAllCam[i];
				if (presetHolder.ServerIP.CompareTo(ActiveServer) == 0)
				{
					vctPresetHolderAS.Add(presetHolder);
				}
			}

			return vctPresetHolderAS;
		}

		private void PTZControlPanel_OnUpdatePTZPanelHandler(object sender, CSPTZ_CommonMsg csPTZ_CommonMsg)
		{
			// Just to make sure PTZ Control Panel changes to SETUP mode on correct Server
			if (displayLive.ActiveView != null && displayLive.DisplayLayout == DISPLAY_LAYOUT.MULTI_SCREEN_BEST && displayLive.ActiveView.WorkMode != WORK_MODE.SETUP && 
				activeServer.CompareTo(CSEnvironment.StringUtils.CopySbyteArrayToString(csPTZ_CommonMsg.server_name)) == 0)
			{
				return;
			}

			// Only SETUP_PTZ_IZ is handled. The local preview channel is stopped if set; otherwise
			// the IntelliZone channel is stopped. The incoming message is reused and changed
			// before being sent.
			CS_PTZ_OPERATION operation = csPTZ_CommonMsg.operation;
			switch (operation)
			{
				case CS_PTZ_OPERATION.SETUP_PTZ_IZ:
					if (nCurrentPtzChannel >= 0) //Advanced Preview (Local)
					{
						csPTZ_CommonMsg.channel_id = (int)nCurrentPtzChannel;
						RequestStopPTZ(csPTZ_CommonMsg, false);
					}
					else if (nCurrentIZPtzChannel >= 0) //IntelliZone (Remote)
					{
						csPTZ_CommonMsg.bIntelliZoneMode = true;
						csPTZ_CommonMsg.channel_id = (int)nCurrentIZPtzChannel;
						RequestStopPTZ(csPTZ_CommonMsg, false);
					}
					break;
		
			}
		}

		private void PTZControlPanel_OnSetPTZLoadedReadyHandler(object sender, bool bReady)
		{
			// Passes the panel's readiness flag straight through to the IntelliZone setup page.
			intelliZoneSetup.PTZLoadedReady = bReady;
		}

		//Service1152
		//Service1931--->
		private void DestroyAllSubPreset(string strServerIP)
		{
			// Clears the given server's entries from the panel's preset list held for all cameras.
			outlookTitlebarWorkMode.PTZControlPanel.RemovePresetFromVctPresetHolderAllCam(strServerIP);
		}

		//Service1152
		private void DestroyAllSubTour(string strServerIP)
		{
			// Clears the given server's entries from the panel's tour list.
			outlookTitlebarWorkMode.PTZControlPanel.RemoveTourFromVctTouringHolderAllCam(strServerIP);
		}

		//Service1152
		private void DestroyAllSubPattern(string strServerIP)
		{
			// Clears the given server's entries from the panel's pattern list.
			outlookTitlebarWorkMode.PTZControlPanel.RemovePatternFromVctPatternHolderAllCam(strServerIP);
		}
		//<---Service1931

		#endregion
	}
}
