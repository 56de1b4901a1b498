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
		/// The replies of search, playback and PTZ that are neither a main-form action nor a
		/// setup page's settings: each goes to the control it updates.
		/// </summary>
		private static void SearchReply(
			CS_MSG			_message,
			object			_param,
			CS_RETURN_VALUE	_extra )
		{
			switch (_message)
			{
				case CS_MSG.CS_SEARCH_RESPONSE_TIME_INTERVAL:
				case CS_MSG.CS_SEARCH_RESPONSE_TIME_INTERVAL_UPDATE:
					mainForm.SetRecordIntervalsMT( (CSAllDayInterval) _param );
					break;

				case CS_MSG.CS_SEARCH_RESPONSE_PLAY_FW:
					mainForm.SetMainFormMT( new ThreadMainFormEventArgs( MAIN_FORM_ACTION.UPDATE_SEARCH_STATE, SEARCH_STATE.SEARCH_STATE_FW ) );
					break;

				case CS_MSG.CS_SEARCH_RESPONSE_PLAY_BW:
					mainForm.SetMainFormMT( new ThreadMainFormEventArgs( MAIN_FORM_ACTION.UPDATE_SEARCH_STATE, SEARCH_STATE.SEARCH_STATE_BW ) );
					break;

				case CS_MSG.CS_RESPONSE_STORAGE_USAGE:
					// The status bar's bar: the recorder's storage size and what is free of it (MB).
					CSStorageUsage usage = (CSStorageUsage) _param;
					mainForm.storageUsage.SetProgress( usage.total_size, usage.free_size );
					break;

				case CS_MSG.CS_PTZCTRL_RESPONSE_STARTPTZ:
					if (_extra == CS_RETURN_VALUE.SUCCESS)
						mainForm.ResponseStartPTZ( (CSPTZ_CommonMsg) _param );
					break;

				default:
					break;
			}
		}
	}
}
