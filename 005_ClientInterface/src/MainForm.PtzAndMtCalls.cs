/*
 * Runs the PTZ start/stop handshake with the native layer and passes requests from worker threads
 * to the UI thread as MainForm actions. RequestStartPTZ and RequestStopPTZ send a message through
 * I3Wrapper, lock the live display and start timerPTZReleaseWaiter. The replies come back through
 * ResponseStartPTZ and ResponseStopPTZ, which move them onto the UI thread. If no reply arrives in
 * time, the timer tick builds a fake reply instead. The *MT methods wrap one MAIN_FORM_ACTION and
 * its arguments in a ThreadMainFormEventArgs and hand it to SetMainForm, either directly on the UI
 * thread or through the SetMainFormDelegate with Invoke (waits) or BeginInvoke (does not wait).
 */
namespace ClientInterface
{
	using System;
	using System.Globalization;
	using System.Windows.Forms;

	using GraphicControls.Controls.Misc;
	using GraphicControls.Controls.PELBETRO_Specific.Main_Form;
	using GraphicControls.Controls.PELBETRO_Specific.OutlookTitlebar;
	using GraphicControls.Controls.PELBETRO_Specific.Video_Display;
	using GraphicControls.Controls.PELBETRO_Specific.Dump_Form;
	using GraphicControls.Controls.TabControls;
	using GraphicControls.Controls.PELBETRO_Specific.IntelliZone_Setup;
	using GraphicControls.Controls.PELBETRO_Specific.CheckConfiguration;

	using CPPWrapper;
	using CSEnvironment;

	public partial class MainForm : GraphicControls.Controls.PELBETRO_Specific.Main_Form.MainForm, GraphicControls.Controls.PELBETRO_Specific.Globalization_Interface.GlobalizationInterface
	{
		private void PreLogoutChecking(string strServerIP)
		{
			// An open message box is hidden and marked closed first, so it does not stay on screen
			// over windows of a server that is being logged out.
			if (!msgBox.IsClose)
			{
				msgBox.Visible = false;
				msgBox.IsClose = true;
			}

			// Closes every window tied to strServerIP: dump sub-windows, live sub-windows, active
			// PTZ channels, presets, tours and patterns, and then any open dialogs.
			dumpForm.DestroyAllSubWindow();
			this.DestroyAllSubWindow(strServerIP);
			this.DestroyAllActivePTZChannel(strServerIP);
			this.DestroyAllSubPreset(strServerIP);
			this.DestroyAllSubTour(strServerIP);
			this.DestroyAllSubPattern(strServerIP);
			this.DestroyAllActiveDialogs();
		}

		private void RequestStartPTZ(CSPTZ_CommonMsg csPTZ_CommonMsg)
		{
			// A start request is still pending while nExpectedPtzChannel is 0 or more, so new
			// requests are ignored until the reply or the timer sets it back to -1.
			if (nExpectedPtzChannel >= 0)
				return;

			// A negative channel_id means no channel was chosen, so nothing is sent and the
			// display stays unlocked.
			if (csPTZ_CommonMsg.channel_id >= 0)
			{
				// A pattern recording in progress is stopped before PTZ control moves to the
				// requested channel.
				if (this.outlookTitlebarWorkMode.PTZControlPanel.RecordingPatern)
				{
					this.outlookTitlebarWorkMode.PTZControlPanel.RequestStopRecordPattern();
				}

	           // The reply does not come back from this call; it arrives later through
	           // ResponseStartPTZ or through the timeout tick.
	           I3Wrapper.ParameterFromCSharp(CS_MSG.CS_REQUEST_START_PTZ, csPTZ_CommonMsg, 0);
				// Set only after the request is sent. It is the guard checked at the top of this
				// method.
				nExpectedPtzChannel = csPTZ_CommonMsg.channel_id;

				// disable all action and mouse
				this.displayLive.WaitForPTZStarted = true;

				// Turning the timer off and starting it again restarts the countdown from zero, so
				// each request gets the full timeout.
				timerPTZReleaseWaiter.Enabled = false;
				timerPTZReleaseWaiter.Start();
			}
		}

		public void ResponseStartPTZ(CSPTZ_CommonMsg csPTZ_CommonMsg)
		{
			// If no handler is attached, the reply is dropped and nExpectedPtzChannel stays set
			// until the timer fires. From another thread, Invoke blocks the calling thread until
			// the UI thread has run the handler.
			if (this.ResponseStartPTZHandler != null)
			{
				if (this.InvokeRequired)
					this.Invoke(this.ResponseStartPTZHandler, new object[] { this, csPTZ_CommonMsg });
				else
					ResponseStartPTZHandler(this, csPTZ_CommonMsg);
			}
		}

		private void RequestStopPTZ(CSPTZ_CommonMsg csPTZ_CommonMsg,
			bool rememberPTZ)
		{
			if (csPTZ_CommonMsg.channel_id >= 0)
			{
				// Sends the stop request; the reply arrives through ResponseStopPTZ or through the
				// timeout tick.
				I3Wrapper.ParameterFromCSharp(CS_MSG.CS_REQUEST_STOP_PTZ, csPTZ_CommonMsg, 0);

				// disable all action and mouse
				this.displayLive.WaitForPTZStopped = true;

				// Restarts the same timeout used for start, so a stop reply that never arrives
				// still unlocks the display.
				timerPTZReleaseWaiter.Enabled = false;
				timerPTZReleaseWaiter.Start();

				// only remember for non focus ptz
				if (!csPTZ_CommonMsg.bIntelliZoneMode)
				{
					// With rememberPTZ the stopped channel is kept in nPreviousPtzChannel;
					// otherwise it is set to -1. IntelliZone-mode stops leave the value as it was.
					if (rememberPTZ) nPreviousPtzChannel = csPTZ_CommonMsg.channel_id;
					else nPreviousPtzChannel = -1;
				}
			}
		}

		public void ResponseStopPTZ(CSPTZ_CommonMsg csPTZ_CommonMsg)
		{
			// Works like ResponseStartPTZ: a synchronous move to the UI thread, and nothing
			// happens when no handler is attached.
			if (this.ResponseStopPTZHandler != null)
			{
				if (this.InvokeRequired)
					this.Invoke(this.ResponseStopPTZHandler, new object[] { this, csPTZ_CommonMsg });
				else
					ResponseStopPTZHandler(this, csPTZ_CommonMsg);
			}
		}

		private void OnResponseStartPTZ(object sender,
			CSPTZ_CommonMsg csPTZ_CommonMsg)
		{
			// The reply has arrived, so the pending timeout must not also deliver a fake reply.
			timerPTZReleaseWaiter.Stop();

			// The start is treated as failed if nExtra is negative, the camera has no PTZ code
			// type, the form is in neither live nor setup mode, or it is in setup mode on a tab
			// other than IntelliZone. For example, a valid reply that arrives while the Setup tab
			// shows another page still disables the panel.
			if (csPTZ_CommonMsg.nExtra < 0
				|| csPTZ_CommonMsg.ptzCodeType == CS_PTZ_CODE_TYPE.CS_PTZ_NONE
				|| ((this.workMode != WORK_MODE.WORK_MODE_LIVE) && (this.workMode != WORK_MODE.WORK_MODE_SETUP))
					|| ((this.workMode == WORK_MODE.WORK_MODE_SETUP) && (this.tabControlSetup.SelectedTab != this.tabPageSetupIntelliZone)))
			{
				this.outlookTitlebarWorkMode.PTZControlPanel.Channel = -1;
				this.EnablePTZButton(false);

				this.outlookTitlebarWorkMode.ActivePTZPanel(false);
				if (csPTZ_CommonMsg.bIntelliZoneMode)
				{
					this.SetCurrentIZPtzChannel(-1, "");
					// IntelliZone setup gets the message even on failure, so it can reset its own
					// PTZ controls.
					this.intelliZoneSetup.SetPTZInitValue(csPTZ_CommonMsg);
				}
				else
					this.SetCurrentPTZChannel(-1, "");
			}
			else
			{
				this.outlookTitlebarWorkMode.PTZControlPanel.SetInitValue(csPTZ_CommonMsg);
				// The panel is given server_channel_id, while the current-channel bookkeeping and
				// the Views lookup below use channel_id, the view index.
				this.outlookTitlebarWorkMode.PTZControlPanel.Channel
					= csPTZ_CommonMsg.server_channel_id;

				this.EnablePTZButton(true);
				this.outlookTitlebarWorkMode.ActivePTZPanel(true);

				if (csPTZ_CommonMsg.bIntelliZoneMode)
				{
					this.SetCurrentIZPtzChannel(csPTZ_CommonMsg.channel_id,
						CSEnvironment.StringUtils.CopySbyteArrayToString(csPTZ_CommonMsg.server_name));
					this.intelliZoneSetup.SetPTZInitValue(csPTZ_CommonMsg);
				}
				else
				{
					string strServerName = CSEnvironment.StringUtils.CopySbyteArrayToString(csPTZ_CommonMsg.server_name);
					this.SetCurrentPTZChannel(csPTZ_CommonMsg.channel_id, strServerName);
					// A successful start clears the channel that a previous stop asked to
					// remember.
					this.nPreviousPtzChannel = -1; // clear flag

					// channel_id is used directly as an index into displayLive.Views.
					View_Descriptor desc = this.displayLive.Views[csPTZ_CommonMsg.channel_id];
					if (this.hashInCameoConfig[desc.ChannelAttr.Server] != null)
					{
						// CanInCameo becomes true only if both the reply and the server's entry in
						// hashInCameoConfig allow it. A server with no entry keeps its current
						// value.
						desc.CanInCameo = csPTZ_CommonMsg.EnableIncameo && (bool)this.hashInCameoConfig[desc.ChannelAttr.Server];
					}
				}
			}

			// Clearing the pending channel on both paths lets RequestStartPTZ accept the next
			// request.
			nExpectedPtzChannel = -1;

			// Releases the mouse lock set by RequestStartPTZ, whether the start succeeded or not.
			this.displayLive.AcceptMouse = true;
			this.displayLive.WaitForPTZStarted = false;
		}

		private void OnResponseStopPTZ(object sender,
			CSPTZ_CommonMsg csPTZ_CommonMsg)
		{
			timerPTZReleaseWaiter.Stop();

			// An nExtra of 0 or more counts as a completed stop and resets the panel. A negative
			// value leaves the panel as it is but still unlocks the display below.
			if (csPTZ_CommonMsg.nExtra >= 0)
			{
				this.outlookTitlebarWorkMode.PTZControlPanel.Channel = -1;
				this.EnablePTZButton(false);

				this.outlookTitlebarWorkMode.ActivePTZPanel(false);
				this.outlookTitlebarWorkMode.PTZControlPanel.CleanUp();
				if (csPTZ_CommonMsg.bIntelliZoneMode)
					this.SetCurrentIZPtzChannel(-1, "");
				else
					this.SetCurrentPTZChannel(-1, "");
			}

			nExpectedPtzChannel = -1;

			this.displayLive.AcceptMouse = true;
			this.displayLive.WaitForPTZStopped = false;
		}

		private void timerPTZReleaseWaiter_Tick(object sender, System.EventArgs e)
		{
			// Stopped at once so the timeout fires only once for each request.
			this.timerPTZReleaseWaiter.Stop();

			// Start is checked before stop. A start timeout builds a reply with nExtra -1, which
			// OnResponseStartPTZ treats as a failed start.
			if (this.displayLive.WaitForPTZStarted)
			{
				CSPTZ_CommonMsg res = new CSPTZ_CommonMsg();
				res.Init();
				res.nExtra = -1;

				this.ResponseStartPTZHandler(this, res);
			}
			else if (this.displayLive.WaitForPTZStopped)
			{
				CSPTZ_CommonMsg res = new CSPTZ_CommonMsg();
				res.Init();
				// nExtra 1 makes OnResponseStopPTZ treat a timed-out stop as completed and clear
				// the PTZ panel.
				res.nExtra = 1;

				this.ResponseStopPTZHandler(this, res);
			}
		}

		private void CheckComputerConfiguration()
		{
			// check configuration
			CheckConfiguration checkConfiguration = new CheckConfiguration();
			// Runs the check for the client side, not the server side.
			checkConfiguration.ServerSide = false;
			// The dialog is shown only while IsCheckedConfiguration reports the check as not yet
			// done.
			if (!checkConfiguration.IsCheckedConfiguration())
			{
				// set language to english
				checkConfiguration.CurrentUICulture = new CultureInfo("en-US");
				// The dialog is switched to en-US before it is shown, whatever the form's current
				// language.
				checkConfiguration.ApplyCurrentUICulture();

				// show checking screen
				checkConfiguration.ShowDialog(this);
				// ShowDialog is modal, so this line runs only after the user closes the dialog.
				checkConfiguration.BringToFront();
			}
		}
		//--------------------------For WatchDog Events----------------------------//
		internal void ShowMT()
		{
			// Show, Hide, Activate, Close, KillCallbacks and ShowPacButtons use BeginInvoke, so
			// the calling thread does not wait for the UI. If SetMainFormDelegate is null, a call
			// from another thread is dropped without notice.
			if (this.InvokeRequired == true)
			{
				if (this.SetMainFormDelegate != null)
				{
					this.BeginInvoke(this.SetMainFormDelegate,
						new object[]{
										this,
										new ThreadMainFormEventArgs(MAIN_FORM_ACTION.SHOW)});
				}
			}
			else 
			{
				this.SetMainForm(this, new ThreadMainFormEventArgs(MAIN_FORM_ACTION.SHOW));
			}
		}

		internal void HideMT()
		{
			if (this.InvokeRequired == true)
			{
				if (this.SetMainFormDelegate != null)
				{
					this.BeginInvoke(this.SetMainFormDelegate,
						new object[]{
										this, 
										new ThreadMainFormEventArgs(MAIN_FORM_ACTION.HIDE)});
				}
			}
			else 
			{
				this.SetMainForm(this, new ThreadMainFormEventArgs(MAIN_FORM_ACTION.HIDE));
			}
		}
		internal void ActivateMT()
		{
			if (this.InvokeRequired == true)
			{
				if (this.SetMainFormDelegate != null)
				{
					this.BeginInvoke(this.SetMainFormDelegate,
						new object[]{
										this, 
										new ThreadMainFormEventArgs(MAIN_FORM_ACTION.ACTIVATE)});
				}
			}
			else 
			{
				this.SetMainForm(this, new ThreadMainFormEventArgs(MAIN_FORM_ACTION.ACTIVATE));
			}
		}
		internal void LoginMT(string _serverName)
		{
			if (this.InvokeRequired == true)
			{
				if (this.SetMainFormDelegate != null)
				{
					// Login and the other setting actions use Invoke, so the calling thread waits
					// until SetMainForm has handled the action.
					this.Invoke(this.SetMainFormDelegate,
						new object[]{
										this, 
										new ThreadMainFormEventArgs(MAIN_FORM_ACTION.LOGIN, _serverName)});
				}
			}
			else 
			{
				this.SetMainForm(this, new ThreadMainFormEventArgs(MAIN_FORM_ACTION.LOGIN, _serverName));
			}
		}
		internal void LogoutMT(string _serverName)
		{
			if (this.InvokeRequired == true)
			{
				if (this.SetMainFormDelegate != null)
				{
					// Blocks the calling thread until the UI thread has handled the logout for
					// _serverName.
					this.Invoke(this.SetMainFormDelegate,
						new object[]{
										this, 
										new ThreadMainFormEventArgs(MAIN_FORM_ACTION.LOGOUT, _serverName)});
				}
			}
			else 
			{
				this.SetMainForm(this, new ThreadMainFormEventArgs(MAIN_FORM_ACTION.LOGOUT, _serverName));
			}
		}

		internal void SetTimeZoneMT(string _serverName, TimeZoneExtended _timeZone)
		{
			if (this.InvokeRequired == true)
			{
				if (this.SetMainFormDelegate != null)
				{
					// The server name and its time zone travel together in one event args object.
					this.Invoke(this.SetMainFormDelegate,
						new object[]{
										this, 
										new ThreadMainFormEventArgs(MAIN_FORM_ACTION.SET_TIMEZONE, _serverName, _timeZone)});
				}
			}
			else 
			{
				this.SetMainForm(this, new ThreadMainFormEventArgs(MAIN_FORM_ACTION.SET_TIMEZONE, _serverName, _timeZone));
			}
		}
		internal void SetServerCurrentDateMT(string _serverName, DateTime _currentDate)
		{
			if (this.InvokeRequired == true)
			{
				if (this.SetMainFormDelegate != null)
				{
					// Passes the server's current date for _serverName to SetMainForm on the UI
					// thread.
					this.Invoke(this.SetMainFormDelegate,
						new object[]{
										this, 
										new ThreadMainFormEventArgs(MAIN_FORM_ACTION.SET_SERVERDATE, _serverName, _currentDate)});
				}
			}
			else 
			{
				this.SetMainForm(this, new ThreadMainFormEventArgs(MAIN_FORM_ACTION.SET_SERVERDATE, _serverName, _currentDate));
			}
		}
		internal	void InitCompleteMT()
		{
			if (this.InvokeRequired == true)
			{
				if (this.SetMainFormDelegate != null)
				{
					// Waits until the UI thread has handled the init-complete action before
					// returning.
					this.Invoke(this.SetMainFormDelegate,
						new object[]{
										this,
										new ThreadMainFormEventArgs(MAIN_FORM_ACTION.INIT_COMPLE)});
				}
			}
			else
			{
				this.SetMainForm(this, new ThreadMainFormEventArgs(MAIN_FORM_ACTION.INIT_COMPLE));
			}
		}
		internal void AllSettingsLoadedMT()
		{
			if (this.InvokeRequired == true)
			{
				if (this.SetMainFormDelegate != null)
				{
					this.Invoke(this.SetMainFormDelegate,
						new object[]{
										this,
										new ThreadMainFormEventArgs(MAIN_FORM_ACTION.ALL_LOADED)});
				}
			}
			else
			{
				this.SetMainForm(this, new ThreadMainFormEventArgs(MAIN_FORM_ACTION.ALL_LOADED));
			}
		}
		internal void CloseMT()
		{
			if (this.InvokeRequired == true)
			{
				if (this.SetMainFormDelegate != null)
				{
					// Closing is queued, so CloseMT returns before the form has actually closed.
					this.BeginInvoke(this.SetMainFormDelegate,
						new object[]{
										this, 
										new ThreadMainFormEventArgs(MAIN_FORM_ACTION.CLOSE)});
				}
			}
			else 
			{
				this.SetMainForm(this, new ThreadMainFormEventArgs(MAIN_FORM_ACTION.CLOSE));
			}
		}
		internal void KillCallbacksMT()
		{
			if (this.InvokeRequired == true)
			{
				if (this.SetMainFormDelegate != null)
				{
					// Also queued, so callbacks may still run after this method returns.
					this.BeginInvoke(this.SetMainFormDelegate,
						new object[]{
										this, 
										new ThreadMainFormEventArgs(MAIN_FORM_ACTION.KILL_CALLBACK)});
				}
			}
			else 
			{
				this.SetMainForm(this, new ThreadMainFormEventArgs(MAIN_FORM_ACTION.KILL_CALLBACK));
			}
		}
		//---------------------------For Site Events----------------------------//
		internal void SetWorkModeMT(WORK_MODE _workMode)
		{
			if (this.InvokeRequired == true)
			{
				if (this.SetMainFormDelegate != null)
				{
					// The caller waits for the work-mode change. OnResponseStartPTZ reads workMode
					// to decide whether a PTZ start is accepted.
					this.Invoke(this.SetMainFormDelegate,
						new object[]{
										this,
										new ThreadMainFormEventArgs(MAIN_FORM_ACTION.SET_WORKMODE, _workMode)});
				}
			}
			else
			{
				this.SetMainForm(this, new ThreadMainFormEventArgs(MAIN_FORM_ACTION.SET_WORKMODE, _workMode));
			}
		}
		internal void SetActiveServerMT(string	_activeServer)
		{
			if (this.InvokeRequired == true)
			{
				if (this.SetMainFormDelegate != null)
				{
					this.Invoke(this.SetMainFormDelegate,
						new object[]{
										this,
										new ThreadMainFormEventArgs(MAIN_FORM_ACTION.SET_ACTIVE_SERVER, _activeServer)});
				}
			}
			else
			{
				this.SetMainForm(this, new ThreadMainFormEventArgs(MAIN_FORM_ACTION.SET_ACTIVE_SERVER, _activeServer));
			}
		}

		internal void SetSearchSourceMT(bool _success, SEARCH_SOURCE searchSource)
		{
			if (this.InvokeRequired == true)
			{
				if (this.SetMainFormDelegate != null)
				{
					// The success flag and the search source are passed together in one event args
					// object.
					this.Invoke(this.SetMainFormDelegate,
						new object[]{
										this,
										new ThreadMainFormEventArgs(MAIN_FORM_ACTION.SET_SEARCH_SOURCE, _success, searchSource)});
				}
			}
			else
			{
				this.SetMainForm(this, new ThreadMainFormEventArgs(MAIN_FORM_ACTION.SET_SEARCH_SOURCE, _success, searchSource));
			}
		}

		internal void SetSearchStateMT(CSEnvironment.SEARCH_STATE _searchState)
		{
			if (this.InvokeRequired == true)
			{
				if (this.SetMainFormDelegate != null)
				{
					this.Invoke(this.SetMainFormDelegate,
						new object[]{
										this,
										new ThreadMainFormEventArgs(MAIN_FORM_ACTION.SET_SEARCH_STATE, _searchState)});
				}
			}
			else
			{
				this.SetMainForm(this, new ThreadMainFormEventArgs(MAIN_FORM_ACTION.SET_SEARCH_STATE, _searchState));
			}
		}

		internal void SetPACSearchHistory(object _csPAC_History)
		{
			if (this.InvokeRequired == true)
			{
				if (this.SetMainFormDelegate != null)
				{
					// The history object is passed as object and handed to SetMainForm unchanged;
					// the other search-history methods below do the same.
					this.Invoke(this.SetMainFormDelegate,
						new object[]{
										this,
										new ThreadMainFormEventArgs(MAIN_FORM_ACTION.SET_PAC_SEARCHHISTORY, _csPAC_History)});
				}
			}
			else
			{
				this.SetMainForm(this, new ThreadMainFormEventArgs(MAIN_FORM_ACTION.SET_PAC_SEARCHHISTORY, _csPAC_History));
			}
		}

		internal void SetCALVIZASearchHistory(object _csCALVIZA_History)
		{
			if (this.InvokeRequired == true)
			{
				if (this.SetMainFormDelegate != null)
				{
					this.Invoke(this.SetMainFormDelegate,
						new object[]{
										this,
										new ThreadMainFormEventArgs(MAIN_FORM_ACTION.SET_CALVIZA_SEARCHHISTORY, _csCALVIZA_History)});
				}
			}
			else
			{
				this.SetMainForm(this, new ThreadMainFormEventArgs(MAIN_FORM_ACTION.SET_CALVIZA_SEARCHHISTORY, _csCALVIZA_History));
			}
		}

		internal void SetKSearchSearchHistory(object _csKSearch_History)
		{
			if (this.InvokeRequired == true)
			{
				if (this.SetMainFormDelegate != null)
				{
					this.Invoke(this.SetMainFormDelegate,
						new object[]{
										this,
										new ThreadMainFormEventArgs(MAIN_FORM_ACTION.SET_KSEARCH_SEARCHHISTORY, _csKSearch_History)});
				}
			}
			else
			{
				this.SetMainForm(this, new ThreadMainFormEventArgs(MAIN_FORM_ACTION.SET_KSEARCH_SEARCHHISTORY, _csKSearch_History));
			}
		}

		internal void SetEMSSearchHistory(object _csEMS_History)
		{
			if (this.InvokeRequired == true)
			{
				if (this.SetMainFormDelegate != null)
				{
					this.Invoke(this.SetMainFormDelegate,
						new object[]{
										this,
										new ThreadMainFormEventArgs(MAIN_FORM_ACTION.SET_EMS_SEARCHHISTORY, _csEMS_History)});
				}
			}
			else
			{
				this.SetMainForm(this, new ThreadMainFormEventArgs(MAIN_FORM_ACTION.SET_EMS_SEARCHHISTORY, _csEMS_History));
			}
		}

		internal void EnableInputMT()
		{
			if (this.InvokeRequired == true)
			{
				if (this.SetMainFormDelegate != null)
				{
					// Waits until the UI thread has handled the ENABLE_INPUT action.
					this.Invoke(this.SetMainFormDelegate,
						new object[]{
										this,
										new ThreadMainFormEventArgs(MAIN_FORM_ACTION.ENABLE_INPUT)});
				}
			}
			else
			{
				this.SetMainForm(this, new ThreadMainFormEventArgs(MAIN_FORM_ACTION.ENABLE_INPUT));
			}
		}

		//---------------------------For MainForm Events----------------------------//
		internal void HideTabPageMT(MAIN_FORM_TAB_PAGE _tabPage, bool _dispose)
		{
			if (this.InvokeRequired == true)
			{
				if (this.SetMainFormDelegate != null)
				{
					// _dispose travels with the tab id, so SetMainForm receives both in one call.
					this.Invoke(this.SetMainFormDelegate,
						new object[]{
										this,
										new ThreadMainFormEventArgs(MAIN_FORM_ACTION.HIDE_TAB, _tabPage, _dispose)});
				}
			}
			else
			{
				this.SetMainForm(this, new ThreadMainFormEventArgs(MAIN_FORM_ACTION.HIDE_TAB, _tabPage, _dispose));
			}
		}
		internal void ShowTabPageMT(MAIN_FORM_TAB_PAGE _tabPage)
		{
			if (this.InvokeRequired == true)
			{
				if (this.SetMainFormDelegate != null)
				{
					this.Invoke(this.SetMainFormDelegate,
						new object[]{
										this,
										new ThreadMainFormEventArgs(MAIN_FORM_ACTION.SHOW_TAB, _tabPage)});
				}
			}
			else
			{
				this.SetMainForm(this, new ThreadMainFormEventArgs(MAIN_FORM_ACTION.SHOW_TAB, _tabPage));
			}
		}

		//------------------------------For Setup Form Events------------------------------------//

		// IntelliZoneSetup
		internal	void SetChannelConfigureListMT(CSChannelConfigList csChannelConfigList)
		{
			if (this.InvokeRequired == true)
			{
				if (this.SetMainFormDelegate != null)
				{
					// Passes the channel configuration list to SetMainForm with a blocking call.
					this.Invoke(this.SetMainFormDelegate,
						new object[]{
										this,
										new ThreadMainFormEventArgs(MAIN_FORM_ACTION.SET_CHANNEL_CONFIG_LIST, csChannelConfigList)});
				}
			}
			else
			{
				this.SetMainForm(this, new ThreadMainFormEventArgs(MAIN_FORM_ACTION.SET_CHANNEL_CONFIG_LIST, csChannelConfigList));
			}
		}

		internal void SetSiteDisplayInfo(CSSiteInfo csSiteInfo, CSDisplayInfo csDisplayInfo)
		{
			// Site id and location are turned from sbyte arrays into strings and cut to 7 and 20
			// characters plus "...". For example, the id "ABCDEFGHIJ" becomes "ABCDEFG...".
			string strSite = CSEnvironment.StringUtils.CopySbyteArrayToString(csSiteInfo.id);
			string strLocation = CSEnvironment.StringUtils.CopySbyteArrayToString(csSiteInfo.location);

			if (strSite.Length > 7) strSite = strSite.Substring(0, 7) + "...";
			if (strLocation.Length > 20) strLocation = strLocation.Substring(0, 20) + "...";
		}

		//------------------------------------ For ActivateWatch ------------------------------------//
		internal	void ShowPacButtons(CSPAC_Status pac_status)
		{
			if (this.InvokeRequired == true)
			{
				if (this.SetMainFormDelegate != null)
				{
				 // PAC status is queued with BeginInvoke, so a status reporter on another thread
				 // never waits on the UI.
				 this.BeginInvoke(this.SetMainFormDelegate,
						new object[]{
										this,
										new ThreadMainFormEventArgs(MAIN_FORM_ACTION.SHOW_PAC_BUTTONS, pac_status)});
				}
			}
			else
			{
				this.SetMainForm(this, new ThreadMainFormEventArgs(MAIN_FORM_ACTION.SHOW_PAC_BUTTONS, pac_status));
			}
		}
	}
}
