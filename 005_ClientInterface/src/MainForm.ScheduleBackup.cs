using System;
using GraphicControls.Controls.PELBETRO_Specific.Dump_Form;
using GraphicControls.Controls.PELBETRO_Specific.Schedule_Backup;
using CSEnvironment;
using CPPWrapper;

namespace ClientInterface
{
	public partial class MainForm
	{
		#region Schedule Backup

		/// <summary>
		/// The schedule backup form's requests: its jobs are asked for when it loads, and a job
		/// added, changed or removed there is sent to the active recorder, which keeps them; the
		/// Stop button's stop or cancel of a job's run goes to the recorder too.
		/// </summary>
		private void scheduleBackupForm_ScheduleBackupChanged(object sender, ThreadScheduleBackupEventArgs e)
		{
			switch (e.Action)
			{
				case SCHEDULE_BACKUP_ACTION.REQUEST_SCHEDULE_DUMP_SESSION:
					I3Wrapper.ParameterFromCSharp(CS_MSG.CS_REQUEST_GET_ALL_SCHEDULE_DUMP_SESSIONS, null);
					break;
				case SCHEDULE_BACKUP_ACTION.ADD_SCHEDULE_DUMP_SESSION:
				case SCHEDULE_BACKUP_ACTION.UPDATE_SCHEDULE_DUMP_SESSION:
				case SCHEDULE_BACKUP_ACTION.REMOVE_SCHEDULE_DUMP_SESSION:
				case SCHEDULE_BACKUP_ACTION.STOP_SCHEDULE_DUMP_SESSION:
				case SCHEDULE_BACKUP_ACTION.CANCEL_SCHEDULE_DUMP_SESSION:
					ScheduleDumpSessionListViewItem item = e.ScheduleDumpSession;
					CSAllScheduledDumpDataSessions jobs = new CSAllScheduledDumpDataSessions();
					jobs.Init(1);
					CSScheduledDumpDataSession job = jobs.scheduledDumpDataSession[0];
					job.rotationType = (byte)item.RotationType;
					job.everyNthTime = item.EveryNthTime;
					job.weekdayMask = item.WeekdayMask;
					job.monthdayMask = item.MonthdayMask;
					job.monthMask = item.MonthMask;
					job.lastExecutionTime = item.LastExecutionTimeUTCInSeconds;
					job.createdTime = item.CreatedTimeUTCInSeconds;
					DumpSessionListViewItem session = item.DumpSession;
					job.dumpDataSession.displayId = session.DisplayID;
					job.dumpDataSession.sessionId = session.SessionID;
					StringUtils.CopyStringToSbyteArray(item.Description, job.dumpDataSession.description);
					StringUtils.CopyStringToSbyteArray(ActiveServer, job.dumpDataSession.server);
					StringUtils.CopyStringToSbyteArray(session.DestinationName, job.dumpDataSession.destinationName);
					job.dumpDataSession.destinationType = (int)session.ExportDestination;
					job.dumpDataSession.numberOfCopies = session.NumberOfCopies;
					job.dumpDataSession.channelMask = session.ChannelMask;
					job.dumpDataSession.beginTime = (int)session.StartTimeInUTCSeconds;
					job.dumpDataSession.endTime = (int)session.EndTimeInUTCSeconds;
					job.dumpDataSession.fccHandler = session.FccHandler;
					job.dumpDataSession.exportFormat = (int)session.ExportFormat;
					I3Wrapper.ParameterFromCSharp(e.Action == SCHEDULE_BACKUP_ACTION.ADD_SCHEDULE_DUMP_SESSION ? CS_MSG.CS_REQUEST_ADD_SCHEDULE_DUMP_SESSION
						: e.Action == SCHEDULE_BACKUP_ACTION.UPDATE_SCHEDULE_DUMP_SESSION ? CS_MSG.CS_REQUEST_UPDATE_SCHEDULE_DUMP_SESSION
						: e.Action == SCHEDULE_BACKUP_ACTION.STOP_SCHEDULE_DUMP_SESSION ? CS_MSG.CS_REQUEST_STOP_SCHEDULE_DUMP_SESSION
						: e.Action == SCHEDULE_BACKUP_ACTION.CANCEL_SCHEDULE_DUMP_SESSION ? CS_MSG.CS_REQUEST_CANCEL_SCHEDULE_DUMP_SESSION
						: CS_MSG.CS_REQUEST_REMOVE_SCHEDULE_DUMP_SESSION, job);
					break;
			}
		}

		/// <summary>
		/// The recorder's scheduled jobs (CS_RESPONSE_GET_ALL_SCHEDULE_DUMP_SESSIONS) become the
		/// schedule backup form's rows.
		/// </summary>
		internal void SetScheduleDumpSessions(CSAllScheduledDumpDataSessions _jobs)
		{
			if (scheduleBackupForm == null || scheduleBackupForm.IsDisposed)
				return;
			scheduleBackupForm.RemoveAllScheduleDumpSessions();
			foreach (CSScheduledDumpDataSession job in _jobs.scheduledDumpDataSession)
				scheduleBackupForm.AddScheduleDumpSession(ScheduleDumpSessionOf(job));
		}

		/// <summary>
		/// A job of the recorder as a row of the schedule backup form, with its status and last run.
		/// </summary>
		private ScheduleDumpSessionListViewItem ScheduleDumpSessionOf(CSScheduledDumpDataSession _job)
		{
			CSDumpDataSession d = _job.dumpDataSession;
			DumpSessionListViewItem session = new DumpSessionListViewItem(null, d.sessionId, StringUtils.CopySbyteArrayToString(d.description), false, false,
				StringUtils.CopySbyteArrayToString(d.server), d.channelMask, StringUtils.CopySbyteArrayToString(d.destinationName), d.numberOfCopies,
				(EXPORT_FORMAT)d.exportFormat, (EXPORT_DESTINATION)d.destinationType, d.fccHandler, d.beginTime, d.endTime, (DUMP_SESSION_STATUS)d.ddStatus);
			session.DisplayID = d.displayId;
			return new ScheduleDumpSessionListViewItem(scheduleBackupForm, (SCHEDULE_ROTATION_TYPE)_job.rotationType, _job.everyNthTime,
				_job.weekdayMask, _job.monthdayMask, _job.monthMask, ENV_CONSTS.UTC_START_DATE.AddSeconds(_job.lastExecutionTime),
				ENV_CONSTS.UTC_START_DATE.AddSeconds(_job.createdTime), session);
		}

		/// <summary>
		/// A scheduled job the recorder has started, or whose run ended without a finish to report
		/// (stopped, cancelled, or ended while unreported) (CS_RESPONSE_UPDATE_SCHEDULE_DUMP_SESSION):
		/// the backup form keeps a started run among its scheduled sessions, by which its progress
		/// and end are found (SetScheduleDumpSessionProgress), and drops an ended one; the backup
		/// light follows; the job's row (listed when the form has none for it yet) shows its last
		/// run and status.
		/// </summary>
		internal void UpdateScheduleDumpSession(CSScheduledDumpDataSession _job)
		{
			if (InvokeRequired)
			{
				Invoke(new Action<CSScheduledDumpDataSession>(UpdateScheduleDumpSession), _job);
				return;
			}
			if ((DUMP_SESSION_STATUS)_job.dumpDataSession.ddStatus == DUMP_SESSION_STATUS.ACTIVE)
				dumpForm.AddDumpSessionFromCPP(_job.dumpDataSession, true, true);
			else
				dumpForm.ScheduleBackupFinished(_job.dumpDataSession.displayId);
			SetScheduleBackupIndicator();
			if (scheduleBackupForm != null && !scheduleBackupForm.IsDisposed)
			{
				ScheduleDumpSessionListViewItem row = ScheduleDumpSessionOf(_job);
				scheduleBackupForm.AddScheduleDumpSession(row);
				scheduleBackupForm.UpdateScheduleDumpSession(row);
			}
		}

		/// <summary>
		/// The progress, and with _finished the end, of a scheduled job's run on the job's row;
		/// false when the session is no scheduled run the backup form keeps.
		/// </summary>
		internal bool SetScheduleDumpSessionProgress(int _sessionId, string _server, float _progress, bool _finished)
		{
			DumpSessionListViewItem[] runs = dumpForm.scheduleDumpSessions.Items;
			DumpSessionListViewItem run = runs == null ? null : Array.Find(runs, r => r.SessionID == _sessionId && r.Server == _server);
			if (run == null)
				return false;
			if (scheduleBackupForm != null && !scheduleBackupForm.IsDisposed)
			{
				scheduleBackupForm.UpdateSessionProgress(run.DisplayID, _progress);
				if (_finished)
					scheduleBackupForm.ScheduleBackupFinished(run.DisplayID);
			}
			if (_finished)
			{
				dumpForm.ScheduleBackupFinished(run.DisplayID);
				SetScheduleBackupIndicator();
			}
			return true;
		}

		/// <summary>
		/// The backup light as a scheduled run starts or ends: on while a session of the backup
		/// form or a scheduled run it keeps goes on (dumpForm_DumpIndicateChanged).
		/// </summary>
		private void SetScheduleBackupIndicator()
		{
			dumpForm_DumpIndicateChanged(dumpForm, new ThreadDumpIndicateEventArgs(dumpForm.HasRunningSession("")));
		}

		#endregion
	}
}
