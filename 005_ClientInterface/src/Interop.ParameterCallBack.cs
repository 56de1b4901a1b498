using System;

using CSEnvironment;
using CPPWrapper;
using GraphicControls.Controls.PELBETRO_Specific.Main_Form;

namespace ClientInterface
{
	partial class Interop
	{
		// -----------------------------------------------------------------------
		/// <summary>
		/// The engine's replies and notices. Those the main form handles as a MAIN_FORM_ACTION go
		/// to SetMainForm; a recorder's system configuration updates the form's server list and
		/// video standard; a setup page's settings (loaded, saved, or pushed back by the form
		/// itself with the page's last loaded settings) go to that page; a searched day's
		/// recordings go to the time search; a started PTZ goes to the PTZ panel. Any other
		/// message is not for the main form and is dropped. The engine calls from its own thread;
		/// every target reaches the form through Invoke.
		/// </summary>
		public static void ParameterCallBack(
			CS_MSG			_message,
			object			_param,
			CS_RETURN_VALUE	_extra = CS_RETURN_VALUE.SUCCESS )
		{
			// Replies that arrive once the window is gone (the engine's last notice after its
			// stop) are dropped, as the display callback drops frames without a window handle.
			if (mainForm == null || !mainForm.IsHandleCreated)
				return;

			ThreadMainFormEventArgs action = ActionOf( _message, _param, _extra );
			if (action != null)
			{
				mainForm.SetMainFormMT( action );
				// A recorder's channel list also carries the modes the user may enter, which the
				// Search, Setup and PAC buttons follow for the active recorder.
				if (_message == CS_MSG.CS_RESPONSE_REQUEST_CHANNEL || _message == CS_MSG.CS_RESPONSE_ACTIVE_SERVER)
					mainForm.OnSetStatusForButtonLiveMode();
				ResumeSearchHistories( _message );
				return;
			}

			// A recorder's channel count and video standard, reported after its login.
			if (_message == CS_MSG.CS_RESPONSE_GET_SYSTEM_CONFIG)
			{
				CSSystemConfig config = (CSSystemConfig) _param;
				string server = StringUtils.CopySbyteArrayToString( config.pSysConfig.server );
				mainForm.UpdateSystemConfig( server, config.pSysConfig.nMaxChannelCode );
				mainForm.UpdateAnalogVideoStandardMT( server, config.pSysConfig.isPal );
				return;
			}

			// The recorder's clock format travels in its system settings (loaded, or saved from
			// the system page): the window shows its dates and times in it.
			if ((_message == CS_MSG.CS_SETUP_RESPONSE_GET_SYSTEM_SETTING || _message == CS_MSG.CS_SETUP_RESPONSE_SET_SYSTEM_SETTING) && _param is CSSystemSetting)
				mainForm.SetClockDisplayFormat( ((CSSystemSetting) _param).clockDisplayDateFormat, ((CSSystemSetting) _param).clockDisplayTimeFormat );

			// The IP camera page's search and edit dialogs take the answers to their requests.
			if (mainForm.ipCameraSetup.TakeDialogReply( _message, _param, _extra ))
				return;
			if (mainForm.LoadSetupPageMT( _message, _param, _extra ))
				return;

			if (!BackupReply( _message, _param, _extra ))
				SearchReply( _message, _param, _extra );
			ResumeSearchHistories( _message );
		}

		// -----------------------------------------------------------------------
		/// <summary>
		/// A search request of a launcher or of the PAC data manager that waits for the work mode
		/// it asked for (its handler's NeedCheck...Mode step) or, past that, for the day it asked
		/// for (NeedCheckDate) goes on once that reply has been handled: the handler is called
		/// again with the request, and resumes at the step it left. It resumes once the engine has
		/// also answered what the window asked for on entering the mode or the day (the day of its
		/// display's cameras) and while taking those answers, so that they do not undo what the
		/// request then sets up (an answer for the still empty display leaves a full-screen
		/// camera).
		/// </summary>
		private static void ResumeSearchHistories( CS_MSG _message )
		{
			bool mode = _message == CS_MSG.CS_RESPONSE_WMODE_SELECT || _message == CS_MSG.CS_MSG_WORK_MODE_CHANGED;
			bool day = _message == CS_MSG.CS_SEARCH_RESPONSE_TIME_INTERVAL || _message == CS_MSG.CS_SEARCH_RESPONSE_TIME_INTERVAL_UPDATE;
			if ((mode || day) && (mainForm.csCALVIZA_HistoryInQueue != null || mainForm.csKSearch_HistoryInQueue != null ||
				mainForm.csEMS_HistoryInQueue != null || mainForm.mainform_csPAC_History != null))
				System.Threading.ThreadPool.QueueUserWorkItem( delegate
				{
					for (int i = 0; i < 3; i++)
						I3Wrapper.ParameterFromCSharp( CS_MSG.CS_NONE, null, 0, true );
					if (mainForm != null && mainForm.IsHandleCreated)
						ResumeSearchHistories( mode, day );
				} );
		}

		private static void ResumeSearchHistories( bool mode, bool day )
		{
			if (mainForm.csCALVIZA_HistoryInQueue != null && mainForm.bCALVIZA_Searching &&
				((mode && (mainForm.bCALVIZA_NeedCheckSearchMode || mainForm.bCALVIZA_NeedCheckLiveMode)) || (day && !mainForm.bCALVIZA_NeedCheckSearchMode && mainForm.bCALVIZA_NeedCheckDate)))
				mainForm.SetCALVIZASearchHistory( (object) mainForm.csCALVIZA_HistoryInQueue );
			if (mainForm.csKSearch_HistoryInQueue != null && mainForm.bKSearch_Searching &&
				((mode && mainForm.bKSearch_NeedCheckSearchMode) || (day && !mainForm.bKSearch_NeedCheckSearchMode && mainForm.bKSearch_NeedCheckDate)))
				mainForm.SetKSearchSearchHistory( (object) mainForm.csKSearch_HistoryInQueue );
			if (mainForm.csEMS_HistoryInQueue != null && mainForm.bEMS_Searching &&
				((mode && (mainForm.bEMS_NeedCheckSearchMode || mainForm.bEMS_NeedCheckLiveMode)) || (day && !mainForm.bEMS_NeedCheckSearchMode && mainForm.bEMS_NeedCheckDate)))
				mainForm.SetEMSSearchHistory( (object) mainForm.csEMS_HistoryInQueue );
			if ((mode || day) && mainForm.bPAC_PACSearchStarted && !mainForm.bPAC_NeedMakeFullScreen && mainForm.mainform_csPAC_History != null)
				mainForm.SetPACSearchHistory( (object) mainForm.mainform_csPAC_History );
		}

		// -----------------------------------------------------------------------
		/// <summary>
		/// The MAIN_FORM_ACTION a reply stands for, with the values SetMainForm reads from it;
		/// null when the reply is not one for SetMainForm.
		/// </summary>
		internal static ThreadMainFormEventArgs ActionOf( CS_MSG _message, object _param, CS_RETURN_VALUE _extra )
		{
			switch (_message)
			{
				#region Connection
				case CS_MSG.CS_RESPONSE_LOGIN:
					// A refused login carries the reason the login message shows.
					if (_extra != CS_RETURN_VALUE.SUCCESS)
						return new ThreadMainFormEventArgs( MAIN_FORM_ACTION.SHOW_LOGIN_MSG, _param );
					return new ThreadMainFormEventArgs( MAIN_FORM_ACTION.CONNECTED, ServerOf( _param ) );

				case CS_MSG.CS_LOGIN_FAILED_MESSAGE:
					return new ThreadMainFormEventArgs( MAIN_FORM_ACTION.SHOW_LOGIN_MSG, _param );

				case CS_MSG.CS_RESPONSE_LOGOUT:
					return new ThreadMainFormEventArgs( MAIN_FORM_ACTION.DISCONNECTED, ServerOf( _param ) );

				case CS_MSG.CS_RESPONSE_ACTIVE_SERVER:
					return new ThreadMainFormEventArgs( MAIN_FORM_ACTION.UPDATE_ACTIVE_SERVER_FROM_C, ServerOf( _param ) );
				#endregion

				#region Start and end of the engine
				case CS_MSG.CS_INIT_COMPLETE:
					return new ThreadMainFormEventArgs( MAIN_FORM_ACTION.CONSOLE_INITIALIZED );

				case CS_MSG.CS_ALL_SETTINGS_LOADED:
					return new ThreadMainFormEventArgs( MAIN_FORM_ACTION.RELOAD_USER_PROFILE );

				case CS_MSG.CS_DESTROY_COMPLETE:
					return new ThreadMainFormEventArgs( MAIN_FORM_ACTION.QUIT );

				case CS_MSG.CS_REQUEST_CLOSE_SPLASH_FORM:
					return new ThreadMainFormEventArgs( MAIN_FORM_ACTION.CLOSE_LOADING_FONT_APP_SPLASH_SCREEN );

				case CS_MSG.CS_SHOW_DWM_RUNNING_WARNING:
					return new ThreadMainFormEventArgs( MAIN_FORM_ACTION.SHOW_DWM_MESSAGE );

				case CS_MSG.GET_ACTIVE_LANGUAGE:
					// The active language's culture name.
					return new ThreadMainFormEventArgs( MAIN_FORM_ACTION.UPDATE_CALLBACK_FORM_LANGUAGE, new System.Globalization.CultureInfo( (string) _param ) );
				#endregion

				#region Work mode and search
				case CS_MSG.CS_RESPONSE_WMODE_SELECT:
				case CS_MSG.CS_MSG_WORK_MODE_CHANGED:
					return new ThreadMainFormEventArgs( MAIN_FORM_ACTION.CHANGE_WORK_MODE_FROM_C, (WORK_MODE) ((CSWorkMode) _param).wmode );

				case CS_MSG.CS_SEARCH_RESPONSE_SELECT_SOURCE:
					// A backup folder the engine cannot open is refused (Success false).
					return new ThreadMainFormEventArgs( MAIN_FORM_ACTION.UPDATE_SEARCH_SOURCE, _extra == CS_RETURN_VALUE.SUCCESS, (SEARCH_SOURCE) ((CSSearchSource) _param).dataSource );

				case CS_MSG.CS_SEARCH_RESPONSE_STOP:
					return new ThreadMainFormEventArgs( MAIN_FORM_ACTION.UPDATE_SEARCH_STATE, SEARCH_STATE.STOP );

				case CS_MSG.CS_RESPONSE_GET_LIST_CORRUPTED_FILE:
					return new ThreadMainFormEventArgs( MAIN_FORM_ACTION.SHOW_LIST_CORRUPTED_FILE_MESSAGE, _param );
				#endregion

				#region Search requests of the launchers and the PAC data manager
				case CS_MSG.CS_PAC_SEARCH_HISTORY:
					return new ThreadMainFormEventArgs( MAIN_FORM_ACTION.PUSH_HISTORY_PAC, _param );

				case CS_MSG.CS_CALVIZA_SEARCH_HISTORY:
					return new ThreadMainFormEventArgs( MAIN_FORM_ACTION.PUSH_HISTORY_CALVIZA, _param );

				case CS_MSG.CS_KSEARCH_SEARCH_HISTORY:
					return new ThreadMainFormEventArgs( MAIN_FORM_ACTION.PUSH_HISTORY_KSEARCH, _param );

				case CS_MSG.CS_EMS_SEARCH_HISTORY:
					return new ThreadMainFormEventArgs( MAIN_FORM_ACTION.PUSH_HISTORY_EMS, _param );

				case CS_MSG.CS_PAC_RESPONSE_STATUS:
					return new ThreadMainFormEventArgs( MAIN_FORM_ACTION.UPDATE_PAC_PARAMS, _param );
				#endregion

				#region Site tree
				case CS_MSG.CS_RESPONSE_GET_GROUP_LIST:
				case CS_MSG.CS_RESPONSE_GET_FAVORITE_CHANNEL_LIST:
				case CS_MSG.CS_RESPONSE_GET_SERVER_LIST:
					// The groups (a CSGroupStruct), favorite channels (a CSFvrChannelStruct) and
					// then the sites (a CSServerStruct) kept from earlier runs.
					return new ThreadMainFormEventArgs( MAIN_FORM_ACTION.FULL_TREE_LOADED, _param );

				case CS_MSG.CS_UPDATE_ROOT_SERVER_GROUP:
				case CS_MSG.CS_UPDATE_ROOT_FAVORITE_GROUP:
					return new ThreadMainFormEventArgs( MAIN_FORM_ACTION.RECEIVED_RELOAD_TREE );

				case CS_MSG.CS_CURRENT_USER_CHANGED:
					return new ThreadMainFormEventArgs( MAIN_FORM_ACTION.RECEIVED_RELOAD_PERMISSION_TREE );

				case CS_MSG.CS_CHANNEL_LIST:
					return new ThreadMainFormEventArgs( MAIN_FORM_ACTION.RECEIVED_RELOAD_CHANNELS );

				case CS_MSG.CS_RESPONSE_REQUEST_CHANNEL:
					return new ThreadMainFormEventArgs( MAIN_FORM_ACTION.UPDATE_CHANNEL_CONFIG, _param );

				case CS_MSG.CS_CSC_BUTTONS_INDICATORS_INFO_TO_CLIENT:
					return new ThreadMainFormEventArgs( MAIN_FORM_ACTION.UPDATE_CSC_INDICATORS, _param );
				#endregion

				default:
					return null;
			}
		}

		// -----------------------------------------------------------------------
		/// <summary>
		/// The recorder a connection reply is about (the login message's server).
		/// </summary>
		private static string ServerOf( object _param )
		{
			CSLoginMessageStruct login = _param as CSLoginMessageStruct;
			if (login != null)
				return StringUtils.CopySbyteArrayToString( login.server );
			return _param as string;
		}
	}
}
