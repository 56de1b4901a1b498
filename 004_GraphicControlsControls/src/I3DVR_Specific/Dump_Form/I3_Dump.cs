using System.Windows.Forms;

using Microsoft.Win32;
using System.Data.OleDb;

using CSEnvironment;
using CPPWrapper;
using Resources;

namespace GraphicControls.Controls.PELBETRO_Specific.Dump_Form {
	#region Enums

	/// <summary>
	/// State of an export (dump) session as the engine reports it (ddStatus), then the reasons a
	/// session can fail.
	/// </summary>
	public enum DUMP_SESSION_STATUS : int {
		NONE = 0,
		DUMP_SESSION_STATUS_NONE = NONE,
		REQUESTED,
		READY,
		ACTIVE,
		PENDING,
		/// <summary>Queued behind another session.</summary>
		WAITING,
		QUEUED = WAITING,
		FINISHED,
		STOPPED,
		CANCELED,

		DDS_NOT_FREE_DISK_SPACE = 100,
		DDS_NOT_INSTALL_NERO,
		DDS_FULL_DISK_SPACE,
		DDS_DRIVE_D_NOT_FREE_SPACE,
		DDS_BACKUP_CD_DRIVE_D_NOT_FREE_SPACE,
		DDS_DRIVE_INVALID,
		DDS_BACKUP_CD_ERROR,
		DDS_FAIL_CD_RECORDING,
	}

	/// <summary>
	/// What an export form event asks for or reports.
	/// </summary>
	public enum DUMP_ACTION : int {
		NONE = 0,
		FORM_IS_INITIALIZED,
		FORM_IS_HIDDEN,
		INIT_DUMP_SESSION_ID,
		REQUEST_CODEC_LIST,
		CLEAR_CODEC_LIST,
		ADD_CODEC,
		CONFIGURE_CODEC,
		CHECK_FOR_DATA_PRESENCE,
		ADD_DUMP_SESSION,
		START_DUMP_SESSION,
		STOP_DUMP_SESSION,
		CANCEL_DUMP_SESSION,
		REMOVE_DUMP_SESSION,
		REMOVE_SCHEDULE_DUMP_SESSION,
		SCHEDULE_DUMP_SESSION_FINISHED,
		UPDATE_DUMP_SESSION_STATUS,
		UPDATE_DUMP_SESSION_STATUS_EXTENDED,
		SET_DUMP_SESSION_PROGRESS,
		DUMP_SESSION_TIME_SEARCH,
		SET_TRACKER_POS,
		ADD_SNAPHOT_IMAGE,
		SEND_SNAPSHOT_VIA_EMAIL,
		FINISH_PRINT_REQUEST,
		GET_CHANNEL_NAMES,
		// The main window's names of what the form raises: the form initialized (search
		// overlay handed to the form), hidden (back to search), a session started, cancelled
		// or stopped, and the search's print request done (its capture).
		DUMP_FORMCLOSED = FORM_IS_INITIALIZED,
		DUMP_DISPLAY_CLICKED = GET_CHANNEL_NAMES + 1,
		DUMP_FORM_CREATE_CODEC,
		DUMP_TIMESEARCH_CONTROL,
		DUMP_NEW_SESSION,
		DUMP_NEW_SESSION_CANCEL,
		DUMP_NEW_TCDB_SESSION = START_DUMP_SESSION,
		DUMP_NEW_TCDB_SESSION_CANCEL = CANCEL_DUMP_SESSION,
		DUMP_EXPORT_TO_SEARCH = FORM_IS_HIDDEN,
		DUMP_SEARCH_CAPTURE = FINISH_PRINT_REQUEST,
		DUMP_STOP_SESSION = STOP_DUMP_SESSION,
	}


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
		// Names the main window uses: a tracker move searches at that position,
		// stop pauses, forward and backward play the session's span.
		SEARCH_CONTINUE = TRACKER_POSITION,
		SEARCH_PAUSE = STOP,
		SEARCH_FORWARD = PLAY_FW,
		SEARCH_REWIND = PLAY_BW,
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
		/// <summary>A session drafted from the timeline, whose destination is not chosen yet.</summary>
		EXPORT_DESTINATION_DRAFT_STR = NONE,
		/// <summary>The timeline's backup button writes to the disc burner.</summary>
		OPTICAL_DISC = CD_DVD,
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
		/// <summary>The recorder's own clip format only.</summary>
		EXPORT_FORMAT_I3R_ONLY_STR = I3DVR,
		/// <summary>The recorder's clip format, played by the stand-alone Windows player.</summary>
		WINDOWS_STANDALONE = I3DVR,
	}

	/// <summary>
	/// Names of the export devices, as a session shows its destination.
	/// </summary>
	public class SOURCE_DEVICE {
		public const string DEVICE_CD_DVD_STR = "CD/DVD";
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
