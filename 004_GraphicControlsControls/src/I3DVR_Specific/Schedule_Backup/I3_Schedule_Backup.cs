/*
 * Holds the codes for scheduled backup sessions, their rotation kinds and the dialogs the form can
 * open, with the event data that names the dialog.
 */
namespace GraphicControls.Controls.PELBETRO_Specific.Schedule_Backup {
	using System.Windows.Forms;
	using CSEnvironment;
	using CPPWrapper;

	#region Enums

	public enum SCHEDULE_BACKUP_ACTION : int {
		NONE = 0,
		REQUEST_CODEC_LIST,
		CLEAR_CODEC_LIST,
		ADD_CODEC,
		CONFIGURE_CODEC,

		REQUEST_SCHEDULE_DUMP_SESSION,
		ADD_SCHEDULE_DUMP_SESSION,
		UPDATE_SCHEDULE_DUMP_SESSION,
		UPDATE_SCHEDULE_DUMP_SESSION_PROGRESS,
		UPDATE_SCHEDULE_DUMP_SESSION_STATUS,
		REMOVE_SCHEDULE_DUMP_SESSION,
		STOP_SCHEDULE_DUMP_SESSION,
		CANCEL_SCHEDULE_DUMP_SESSION,
		REMOVE_ALL_SCHEDULE_DUMP_SESSIONS,
		SAVE_SCHEDULE_DUMP_SESSION,

		COUNT,
	}


	/// <summary>
	/// MONTHLY is 3 here but 2 in Schedule's RECORD_ROTATION_TYPE, so values must not pass between
	/// the two as plain ints.
	/// </summary>
	public enum SCHEDULE_ROTATION_TYPE : int {
		ONCE = 0,
		DAILY,
		WEEKLY,
		MONTHLY,
		YEARLY,
		COUNT,
	}

	/// <summary>
	/// This is a separate type from Dump_Form's SHOW_DIALOG_ACTION, where COLOR is 1 and FONT 2;
	/// here COLOR is 0 and FONT 1.
	/// </summary>
	public enum SHOW_DIALOG_ACTION : int {
		COLOR = 0,
		FONT,
	}

	#endregion
	
	#region Event delegates

	public delegate void ShowDialogEventDelegate( object sender, ShowDialogEventArgs e );

	public delegate void ThreadScheduleBackupEventDelegate( object sender, ThreadScheduleBackupEventArgs e );

	#endregion

	#region Event arguments

	/// <summary>
	/// Which common dialog the form must open on its UI thread.
	/// </summary>
	public class ShowDialogEventArgs : System.EventArgs {
		/// <summary>
		/// Only the constructor sets this field, and Action has no setter, so an instance names one
		/// dialog for its whole life.
		/// </summary>
		private SHOW_DIALOG_ACTION action;

		public ShowDialogEventArgs( SHOW_DIALOG_ACTION _action ) {
			action = _action;
		}

		public SHOW_DIALOG_ACTION Action {
			get { return action; }
		}
	}

	#endregion
}
