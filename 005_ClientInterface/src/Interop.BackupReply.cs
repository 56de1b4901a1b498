using System;

using CSEnvironment;
using CPPWrapper;
using GraphicControls.Controls.PELBETRO_Specific.Dump_Form;

namespace ClientInterface
{
	partial class Interop
	{
		// -----------------------------------------------------------------------
		/// <summary>
		/// The replies of the backup (dump) form's sessions: the data check of a session the form
		/// asked for adds it to the form's list; a started session gets its id and runs; its
		/// progress, end and stop update its row, and a backup to CD/DVD tells of its disc. The
		/// recorder's scheduled jobs fill the schedule backup form, and a job the recorder runs
		/// shows its run there. False for other messages.
		/// </summary>
		private static bool BackupReply(
			CS_MSG			_message,
			object			_param,
			CS_RETURN_VALUE	_extra )
		{
			CSDumpDataSession session = _param as CSDumpDataSession;
			CSDumpDataSessionStatusExtended status = _param as CSDumpDataSessionStatusExtended;
			switch (_message)
			{
				case CS_MSG.CS_RESPONSE_CHECK_DUMP_DATA_PRESENCE:
					// The form's sessions carry their description; a bookmark's check has none.
					if (session == null || StringUtils.CopySbyteArrayToString( session.description ).Length == 0)
						return false;
					mainForm.dumpForm.AddDumpSessionFromCPP( session, false, _extra == CS_RETURN_VALUE.SUCCESS );
					return true;

				case CS_MSG.CS_RESPONSE_DUMP_DATA_SESSION:
					mainForm.dumpForm.InitDumpSessionId( session.displayId, session.sessionId );
					mainForm.dumpForm.UpdateDumpSessionStatus( session.sessionId, StringUtils.CopySbyteArrayToString( session.server ),
						_extra == CS_RETURN_VALUE.SUCCESS ? DUMP_SESSION_STATUS.ACTIVE : DUMP_SESSION_STATUS.STOPPED );
					return true;

				case CS_MSG.CS_DUMP_DATA_PROGRESS:
					// The row shows the progress as a fraction; the engine counts in percent. A
					// session the form does not list is a scheduled job's run.
					if (!mainForm.dumpForm.SetDumpSessionProgress( status.sessionId, StringUtils.CopySbyteArrayToString( status.server ), status.status / 100f ))
						mainForm.SetScheduleDumpSessionProgress( status.sessionId, StringUtils.CopySbyteArrayToString( status.server ), status.status / 100f, false );
					return true;

				case CS_MSG.CS_DUMP_DATA_SESSION_FINISH:
				case CS_MSG.CS_DUMP_DATA_STOP:
					if (!mainForm.dumpForm.SetDumpSessionProgress( status.sessionId, StringUtils.CopySbyteArrayToString( status.server ), status.status / 100f ))
					{
						mainForm.SetScheduleDumpSessionProgress( status.sessionId, StringUtils.CopySbyteArrayToString( status.server ), status.status / 100f, true );
						return true;
					}
					mainForm.dumpForm.UpdateDumpSessionStatus( status.sessionId, StringUtils.CopySbyteArrayToString( status.server ),
						_message == CS_MSG.CS_DUMP_DATA_STOP ? DUMP_SESSION_STATUS.STOPPED : DUMP_SESSION_STATUS.FINISHED );
					return true;

				case CS_MSG.CS_DUMP_SESSION_STATUS_EXTENDED:
					// A backup's disc writer: the disc's state and sizes (a disc written, a disc
					// to insert, one too small ...).
					mainForm.dumpForm.UpdateDumpSessionStatusExtended( status.sessionId, StringUtils.CopySbyteArrayToString( status.server ), (EXPORT_DESTINATION) status.type,
						status.status, status.freeSizeCD, status.totalSizeCD, status.backupSize );
					return true;

				case CS_MSG.CS_RESPONSE_GET_ALL_SCHEDULE_DUMP_SESSIONS:
					mainForm.SetScheduleDumpSessions( (CSAllScheduledDumpDataSessions) _param );
					return true;

				case CS_MSG.CS_RESPONSE_UPDATE_SCHEDULE_DUMP_SESSION:
					mainForm.UpdateScheduleDumpSession( (CSScheduledDumpDataSession) _param );
					return true;

				default:
					return false;
			}
		}
	}
}
