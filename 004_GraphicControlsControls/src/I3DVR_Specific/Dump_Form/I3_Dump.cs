using System.Windows.Forms;

using Microsoft.Win32;
using System.Data.OleDb;

using CSEnvironment;
using CPPWrapper;
using Resources;

namespace GraphicControls.Controls.PELBETRO_Specific.Dump_Form {
	#region Enums

	/// <summary>
	/// Status codes reported by a disc burning session. The values are explicit and contiguous, so
	/// they can serve as indexes into a table sized by CD_FEEDBACK_COUNT.
	/// </summary>
	public enum DUMP_SESSION_STATUS_CD : int {
		CD_FEEDBACK_CANNOT_OPEN_NEROAPI_DLL = 0,
 		CD_FEEDBACK_NERO_INIT_ERROR = 1,
 		CD_FEEDBACK_DEVICE_COULD_NOT_OPEN = 2,
 		CD_FEEDBACK_INSERT_CD_OR_DVR = 3,
 		CD_FEEDBACK_SUCCESS = 4,
 		CD_FEEDBACK_USER_CANCELED_BEFORE_START_WRITING_CD = 5,
 		CD_FEEDBACK_USER_CANCELED_AFTER_START_WRITING_CD = 6,
 		CD_FEEDBACK_UNKNOWN_CD_FORMAT = 7,
 		CD_FEEDBACK_INVALID_DRIVE = 8,
 		CD_FEEDBACK_BURN_FAILED = 9,
 		CD_FEEDBACK_FUNCTION_NOT_ALLOWED = 10,
 		CD_FEEDBACK_DRIVE_NOT_ALLOWED = 11,
 		CD_FEEDBACK_BAD_MESSAGE_FILE = 12,
 		CD_FEEDBACK_NO_AVAILABLE_DEVICES = 13,
 		CD_FEEDBACK_EXCEED_THE_CD_SIZE_LIMIT = 14,
 		CD_FEEDBACK_READY_TO_BURN = 15,
 		CD_FEEDBACK_UNKNOWN_ERROR = 16,
		/// <summary>
		/// Count of the status codes before it, and not a status itself. Keep it last and equal to
		/// the number of real codes when adding one.
		/// </summary>
		CD_FEEDBACK_COUNT = 17,
	}

	/// <summary>
	/// Commands sent to the export time search player. NONE is zero so that a default value carries
	/// no command.
	/// </summary>
	public enum DUMP_TIME_SEARCH_ACTION : int {
		NONE = 0,
		TRACKER_POSITION,
		PLAY_FW,
		PLAY_BW,
		STOP,
	}

	/// <summary>
	/// Player state, kept apart from the command that caused it.
	/// </summary>
	public enum DUMP_TIME_SEARCH_STATE : int {
		NONE = 0,
		STOPPED,
		PLAYING_FW,
		PLAYING_BW,
	}

	/// <summary>
	/// Field combinations for text stamped on exported video. COUNT must stay last.
	/// </summary>
	public enum EMBEDDED_TEXT_FORMAT : int {
		CUSTOM = 0,
		SERVER_CHANNEL_TIME_FRAME,
		SERVER_TIME_FRAME,
		SERVER_TIME,
		CHANNEL_TIME_FRAME,
		CHANNEL_TIME,
		CHANNEL,
		TIME_FRAME,
		TIME,
		COUNT,
	}

	/// <summary>
	/// Where an export is written. COUNT is a bound and not a destination.
	/// </summary>
	public enum EXPORT_DESTINATION : int {
		NONE = 0,
		LOCAL,
		REMOTE,
		CD_DVD,
		E_MAIL,
		COUNT,
	}

	public enum EXPORT_FORMAT : int {
		NONE = 0,
		RAW_RGB,
		RAW_YUV,
		I3DVR,
		AVI,
		THIRDPARTY,
		JPEG,
		BMP,
		COUNT,
	}

	/// <summary>
	/// This set of values also exists in the Schedule_Backup namespace with different numbers,
	/// where COLOR is zero. Do not convert values between the two.
	/// </summary>
	public enum SHOW_DIALOG_ACTION : int {
		PRINT = 0,
		COLOR,
		FONT,
		SAVE,
	}

	/// <summary>
	/// Snapshots carry no time fields, unlike EMBEDDED_TEXT_FORMAT.
	/// </summary>
	public enum SNAPSHOT_EMBEDDED_TEXT_FORMAT : int {
		CUSTOM = 0,
		SERVER_CHANNEL,
		SERVER,
		CHANNEL,
		COUNT,
	}

	#endregion

	#region Event delegates

	public delegate void SetEmailSettingDelegate( object sender, Controls.PELBETRO_Specific.EMail_Setup.EMailSetup.SendValueParams e );

	public delegate void DumpTimeSearchChangedEventHandler( object Sender, DumpTimeSearchChangedEventArgs e );

	public delegate void ShowDialogEventDelegate( object sender, ShowDialogEventArgs e );

	public delegate void ThreadDumpEventDelegate( object sender, ThreadDumpEventArgs e );

	public delegate void ThreadDumpIndicateEventDelegate( object sender, ThreadDumpIndicateEventArgs e );

	#endregion

}
