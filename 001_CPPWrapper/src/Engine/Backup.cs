using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Recorder;

namespace CPPWrapper
{
    internal static partial class ClientEngine
    {
        #region Backup

        /// <summary>Search source value of a backup folder (the interface's SEARCH_SOURCE.BACKUP).</summary>
        const int SEARCH_SOURCE_BACKUP = 1;

        /// <summary>The interface's DUMP_SESSION_STATUS of a scheduled job's run: ACTIVE, FINISHED, STOPPED, CANCELED.</summary>
        const int DUMP_SESSION_ACTIVE = 3;
        const int DUMP_SESSION_FINISHED = 6;
        const int DUMP_SESSION_STOPPED = 7;
        const int DUMP_SESSION_CANCELED = 8;

        /// <summary>
        /// The interface's EXPORT_DESTINATION.CD_DVD, and its DUMP_SESSION_STATUS_CD of a disc
        /// written, a disc to insert, a disc too small, and a disc about to be written.
        /// </summary>
        const int EXPORT_DESTINATION_CD_DVD = 3;
        const int CD_FEEDBACK_SUCCESS = 4;
        const int CD_FEEDBACK_INSERT_CD_OR_DVR = 3;
        const int CD_FEEDBACK_EXCEED_THE_CD_SIZE_LIMIT = 14;
        const int CD_FEEDBACK_READY_TO_BURN = 15;

        class Backup
        {
            public Session Session;
            public BackupJob Job;
            public int Type;
            /// <summary>Where the backup goes (the interface's EXPORT_DESTINATION).</summary>
            public int Destination;
            /// <summary>The scheduled job this backup is a run of; null for the backup form's sessions.</summary>
            public ScheduledBackup Scheduled;
            /// <summary>
            /// A backup form's session to CD/DVD: the image folder it is exported into, its
            /// folder on the disc, and the disc writer's state last reported (-1 none).
            /// </summary>
            public string Image;
            public string DiscFolder;
            public int DiscFeedback = -1;
        }

        static readonly List<Backup> m_backups = new List<Backup>();

        /// <summary>
        /// The backup folder opened for offline search, as a session of its own; null while the
        /// search source is the recorders.
        /// </summary>
        static Session m_offline;

        /// <summary>
        /// Backup, scheduled backup, offline search and instant playback requests; false for
        /// other messages.
        /// </summary>
        static bool HandleBackup(CS_MSG _message, object _param, Session _session)
        {
            switch (_message)
            {
                case CS_MSG.CSM_DUMP_FORM_NEW_ALARM_SESSION:
                case CS_MSG.CSM_DUMP_FORM_NEW_TCDB_SESSION:
                    if (_session != null)
                        StartBackup(_session, (CSDumpDataSession)_param);
                    return true;
                case CS_MSG.CS_REQUEST_CHECK_DUMP_DATA_PRESENCE:
                    // A backup form's session (it has a description; a bookmark's check has
                    // none): whether the span holds recordings of any of its channels; the
                    // session comes back as asked.
                    CSDumpDataSession check = (CSDumpDataSession)_param;
                    if (Text(check.description).Length == 0)
                        return false;
                    bool recorded = false;
                    if (_session != null)
                        for (DateTime minute = TimeOf(check.beginTime); minute < TimeOf(check.endTime) && !recorded; minute = minute.AddMinutes(1))
                            for (int ch = 0; ch < _session.Recorder.ChannelCount && !recorded; ch++)
                                recorded = (check.channelMask & (1ul << ch)) != 0 && _session.Recorder.IsRecorded(ch, minute);
                    Reply(CS_MSG.CS_RESPONSE_CHECK_DUMP_DATA_PRESENCE, check, recorded ? CS_RETURN_VALUE.SUCCESS : CS_RETURN_VALUE.FAILURE);
                    return true;
                case CS_MSG.CSM_DUMP_FORM_NEW_ALARM_SESSION_CANCEL:
                case CS_MSG.CSM_DUMP_FORM_NEW_TCDB_SESSION_CANCEL:
                case CS_MSG.CSM_DUMP_FORM_STOP_SESSION:
                    CSDumpDataSession stop = (CSDumpDataSession)_param;
                    Backup backup;
                    lock (m_lock)
                    {
                        backup = m_backups.FirstOrDefault(b => b.Job.SessionId == stop.sessionId);
                        m_backups.Remove(backup);
                    }
                    if (backup == null)
                        return true;
                    backup.Session.Recorder.StopBackup(backup.Job, backup.Session.User.Name);
                    Reply(CS_MSG.CS_DUMP_DATA_STOP, BackupStatus(backup), CS_RETURN_VALUE.SUCCESS);
                    return true;
                case CS_MSG.CS_REQUEST_ADD_SCHEDULE_DUMP_SESSION:
                case CS_MSG.CS_REQUEST_UPDATE_SCHEDULE_DUMP_SESSION:
                case CS_MSG.CS_REQUEST_REMOVE_SCHEDULE_DUMP_SESSION:
                    // A scheduled job (by its display id) added, changed or removed; the
                    // recorder keeps them, and runs each on its own clock when it is due
                    // (FollowScheduledBackups tells the interface of the runs).
                    CSScheduledDumpDataSession job = (CSScheduledDumpDataSession)_param;
                    if (_session != null)
                        lock (_session.Recorder.ScheduledBackups)
                        {
                            _session.Recorder.ScheduledBackups.RemoveAll(j => j.Id == job.dumpDataSession.displayId);
                            if (_message != CS_MSG.CS_REQUEST_REMOVE_SCHEDULE_DUMP_SESSION)
                                _session.Recorder.ScheduledBackups.Add(new ScheduledBackup
                                {
                                    Job = job,
                                    Id = job.dumpDataSession.displayId,
                                    User = _session.User.Name,
                                    ChannelMask = job.dumpDataSession.channelMask,
                                    Destination = Text(job.dumpDataSession.destinationName),
                                    ToDisc = job.dumpDataSession.destinationType == EXPORT_DESTINATION_CD_DVD,
                                    DiscFolder = Text(job.dumpDataSession.folderNameCDBackup),
                                    Rotation = job.rotationType,
                                    EveryNth = job.everyNthTime,
                                    WeekdayMask = job.weekdayMask,
                                    MonthdayMask = job.monthdayMask,
                                    MonthMask = job.monthMask,
                                    From = TimeOf(job.dumpDataSession.beginTime),
                                    To = TimeOf(job.dumpDataSession.endTime),
                                    Created = TimeOf(job.createdTime),
                                    LastRun = TimeOf(job.lastExecutionTime)
                                });
                        }
                    return true;
                case CS_MSG.CS_REQUEST_GET_ALL_SCHEDULE_DUMP_SESSIONS:
                    if (_session == null)
                        return true;
                    CSAllScheduledDumpDataSessions jobs = new CSAllScheduledDumpDataSessions();
                    lock (_session.Recorder.ScheduledBackups)
                        jobs.scheduledDumpDataSession = _session.Recorder.ScheduledBackups.Select(j => (CSScheduledDumpDataSession)j.Job).ToArray();
                    Reply(CS_MSG.CS_RESPONSE_GET_ALL_SCHEDULE_DUMP_SESSIONS, jobs, CS_RETURN_VALUE.SUCCESS);
                    return true;
                case CS_MSG.CS_REQUEST_STOP_SCHEDULE_DUMP_SESSION:
                case CS_MSG.CS_REQUEST_CANCEL_SCHEDULE_DUMP_SESSION:
                    // The run of a scheduled job (by its display id) stopped or cancelled: the
                    // recorder ends it, and the job comes back STOPPED or CANCELED.
                    CSScheduledDumpDataSession end = (CSScheduledDumpDataSession)_param;
                    ScheduledBackup scheduled = null;
                    if (_session != null)
                        lock (_session.Recorder.ScheduledBackups)
                            scheduled = _session.Recorder.ScheduledBackups.FirstOrDefault(j => j.Id == end.dumpDataSession.displayId);
                    if (scheduled == null || !_session.Recorder.StopScheduledBackup(scheduled, _session.User.Name))
                        return true;
                    lock (m_lock)
                        m_backups.RemoveAll(b => b.Job == scheduled.Run);
                    CSScheduledDumpDataSession ended = (CSScheduledDumpDataSession)scheduled.Job;
                    ended.dumpDataSession.ddStatus = _message == CS_MSG.CS_REQUEST_STOP_SCHEDULE_DUMP_SESSION ? DUMP_SESSION_STOPPED : DUMP_SESSION_CANCELED;
                    Reply(CS_MSG.CS_RESPONSE_UPDATE_SCHEDULE_DUMP_SESSION, ended, CS_RETURN_VALUE.SUCCESS);
                    return true;
                case CS_MSG.CS_SEARCH_SELECT_SOURCE:
                    CSSearchSource source = (CSSearchSource)_param;
                    Session offline = null;
                    if (source.dataSource == SEARCH_SOURCE_BACKUP)
                    {
                        string folder = Text(source.directory);
                        RecorderServer recorder = Directory.Exists(folder) ? RecorderServer.OpenBackup(folder) : null;
                        if (recorder == null)
                        {
                            Reply(CS_MSG.CS_SEARCH_RESPONSE_SELECT_SOURCE, source, CS_RETURN_VALUE.FAILURE);
                            return true;
                        }
                        offline = new Session { Server = folder, Recorder = recorder, User = new RecorderUser { Name = Environment.UserName, Permissions = "admin" } };
                    }
                    // The window asks for its pseudo-server 127.0.0.1 just before it opens a clip;
                    // with no clip open yet that went unanswered (SetActiveServer): it is now.
                    if (offline != null && m_offline == null)
                        Reply(CS_MSG.CS_RESPONSE_ACTIVE_SERVER, LoginMessage("127.0.0.1", 0), CS_RETURN_VALUE.SUCCESS);
                    lock (m_lock)
                    {
                        m_offline = offline;
                        m_playback = null;
                    }
                    Reply(CS_MSG.CS_SEARCH_RESPONSE_SELECT_SOURCE, source, CS_RETURN_VALUE.SUCCESS);
                    return true;
                case CS_MSG.CS_Search:
                case CS_MSG.CS_ADD_TRANSFER_IFRAMES:
                case CS_MSG.CS_UPDATE_TRANSFER_IFRAMES_TIME:
                case CS_MSG.CS_Search_Off:
                case CS_MSG.CS_STOP_TRANSFER_IFRAMES:
                case CS_MSG.CS_RESUME_VIDEO_TRANSFER:
                    CSSearch_CommonMsg instant = (CSSearch_CommonMsg)_param;
                    // A view plays from the time asked, also to go on from its last frame
                    // (CS_RESUME_VIDEO_TRANSFER); stopping the transfer holds its picture. A view
                    // switched to instant playback again while it plays back (the live display
                    // back from search) stays where it stood.
                    bool off = _message == CS_MSG.CS_Search_Off;
                    bool hold = _message == CS_MSG.CS_STOP_TRANSFER_IFRAMES;
                    lock (m_lock)
                        for (int v = 0; v < m_views.Length && v < 64; v++)
                            if (m_views[v] != null && (instant.channel_mask & (1ul << v)) != 0 && !(_message == CS_MSG.CS_Search && m_views[v].InstantPosition.HasValue))
                            {
                                m_views[v].Held = hold;
                                if (!hold)
                                    m_views[v].InstantPosition = off ? (double?)null : instant.begin_position;
                            }
                    // A view switched to instant playback is told its recorded minutes of the span
                    // it asks (its day), where its instant timeline finds the last one.
                    if (_message == CS_MSG.CS_Search && _session != null)
                        Reply(CS_MSG.CS_RESPONSE_LIVE_TO_SEARCH, DayIntervals(_session, instant), CS_RETURN_VALUE.SUCCESS);
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Starts a backup of the session's channels and span into the chosen folder
        /// (destinationName; to CD/DVD, an image folder, written to the disc in the disc writer,
        /// into the session's folder there, once exported: WriteDisc); a file name there (the
        /// backup form's) names a clip folder, the name with .i3d (unless it ends so already), in
        /// its folder (RecorderServer.BackupFolder). A folder that does not exist fails the
        /// session, and so does one the recorder cannot write its files in. A new session (id
        /// below 0) gets its id from the recorder; the session comes back with its id
        /// (CS_RESPONSE_DUMP_DATA_SESSION). Returns the backup; null when it failed.
        /// </summary>
        static Backup StartBackup(Session _session, CSDumpDataSession _dump)
        {
            bool toDisc = _dump.destinationType == EXPORT_DESTINATION_CD_DVD;
            string folder = !_session.User.Can("backup") ? null : toDisc ? Disc.NewImage() : RecorderServer.BackupFolder(Text(_dump.destinationName), false, null);
            if (_dump.sessionId < 0)
                _dump.sessionId = RecorderServer.NewSessionId();
            Backup backup = new Backup { Session = _session, Type = _dump.sessionType, Destination = _dump.destinationType, Image = toDisc ? folder : null, DiscFolder = Text(_dump.folderNameCDBackup) };
            if (folder == null)
            {
                Reply(CS_MSG.CS_RESPONSE_DUMP_DATA_SESSION, _dump, CS_RETURN_VALUE.FAILURE);
                return null;
            }
            try
            {
                backup.Job = _session.Recorder.StartBackup(_dump.sessionId, _dump.channelMask, TimeOf(_dump.beginTime), TimeOf(_dump.endTime), folder, _session.User.Name);
            }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
            {
                Reply(CS_MSG.CS_RESPONSE_DUMP_DATA_SESSION, _dump, CS_RETURN_VALUE.FAILURE);
                return null;
            }
            lock (m_lock)
                m_backups.Add(backup);
            Reply(CS_MSG.CS_RESPONSE_DUMP_DATA_SESSION, _dump, CS_RETURN_VALUE.SUCCESS);
            return backup;
        }

        /// <summary>
        /// Follows the scheduled jobs of the connected recorders, which run them on their own
        /// clock: a run the interface was not told of (the job's last run time is not the one it
        /// was told) goes to it, the job with its run's session id, last run time and status
        /// (CS_RESPONSE_UPDATE_SCHEDULE_DUMP_SESSION): ACTIVE, its progress and end then following
        /// as a backup session's (CS_DUMP_DATA_PROGRESS and CS_DUMP_DATA_SESSION_FINISH); FINISHED
        /// or STOPPED when it ended, or could not start, before.
        /// </summary>
        static void FollowScheduledBackups()
        {
            Session[] sessions;
            lock (m_lock)
                sessions = m_sessions.Values.ToArray();
            List<Backup> runs = new List<Backup>();
            foreach (Session session in sessions)
                lock (session.Recorder.ScheduledBackups)
                    foreach (ScheduledBackup scheduled in session.Recorder.ScheduledBackups)
                    {
                        CSScheduledDumpDataSession job = (CSScheduledDumpDataSession)scheduled.Job;
                        int lastRun = (int)(scheduled.LastRun - UTC_START).TotalSeconds;
                        if (job.lastExecutionTime == lastRun)
                            continue;
                        job.lastExecutionTime = lastRun;
                        job.dumpDataSession.sessionId = scheduled.Run != null ? scheduled.Run.SessionId : -1;
                        job.dumpDataSession.ddStatus = scheduled.Running ? DUMP_SESSION_ACTIVE : scheduled.Run != null && scheduled.Run.Finished ? DUMP_SESSION_FINISHED : DUMP_SESSION_STOPPED;
                        runs.Add(new Backup { Session = session, Job = scheduled.Run, Type = job.dumpDataSession.sessionType, Destination = job.dumpDataSession.destinationType, Scheduled = scheduled });
                    }
            foreach (Backup run in runs)
            {
                CSScheduledDumpDataSession job = (CSScheduledDumpDataSession)run.Scheduled.Job;
                if (job.dumpDataSession.ddStatus == DUMP_SESSION_ACTIVE)
                    lock (m_lock)
                        m_backups.Add(run);
                Reply(CS_MSG.CS_RESPONSE_UPDATE_SCHEDULE_DUMP_SESSION, job, CS_RETURN_VALUE.SUCCESS);
            }
        }

        static CSDumpDataSessionStatusExtended BackupStatus(Backup _backup)
        {
            CSDumpDataSessionStatusExtended status = new CSDumpDataSessionStatusExtended();
            status.Init();
            status.sessionId = _backup.Job.SessionId;
            SetText(_backup.Session.Server, status.server);
            status.type = _backup.Type;
            status.status = _backup.Job.Percent;
            if (_backup.Job.FileName != null && File.Exists(_backup.Job.FileName))
                status.backupSize = (int)new System.IO.FileInfo(_backup.Job.FileName).Length;
            return status;
        }

        /// <summary>
        /// Writes a backup form's session to CD/DVD, once exported, from its image to the disc
        /// (Disc.Write), telling the interface the disc writer's state when it changes
        /// (CS_DUMP_SESSION_STATUS_EXTENDED, with the sizes of the backup and of the disc in KB):
        /// ready to burn, or with no disc, or one with less room than the backup, a disc to insert
        /// or one too small. False while the session waits for a disc.
        /// </summary>
        static bool WriteDisc(Backup _backup)
        {
            long size = Disc.SizeOfKB(_backup.Image);
            string file = Path.GetFileName(_backup.Job.FileName);
            DISC_WRITE written = Disc.Write(_backup.Image, _backup.DiscFolder);
            int feedback = written == DISC_WRITE.NO_DISC ? CD_FEEDBACK_INSERT_CD_OR_DVR : written == DISC_WRITE.TOO_SMALL ? CD_FEEDBACK_EXCEED_THE_CD_SIZE_LIMIT : CD_FEEDBACK_READY_TO_BURN;
            if (feedback != _backup.DiscFeedback)
                ReplyDisc(_backup, feedback, (int)size);
            _backup.DiscFeedback = feedback;
            if (written != DISC_WRITE.WRITTEN)
                return false;
            _backup.Job.FileName = Path.Combine(Path.Combine(Disc.Folder, _backup.DiscFolder), file);
            return true;
        }

        /// <summary>
        /// Tells the interface the disc writer's state for a backup to CD/DVD
        /// (CS_DUMP_SESSION_STATUS_EXTENDED), with the sizes of the backup (rounded up) and of the
        /// disc in MB, the unit the window's messages name.
        /// </summary>
        static void ReplyDisc(Backup _backup, int _feedback, int _backupKB)
        {
            CSDumpDataSessionStatusExtended disc = BackupStatus(_backup);
            disc.type = _backup.Destination;
            disc.status = _feedback;
            disc.backupSize = (_backupKB + 1023) / 1024;
            disc.totalSizeCD = (int)(Disc.SizeKB / 1024);
            disc.freeSizeCD = (int)((Disc.SizeKB - Disc.UsedKB) / 1024);
            Reply(CS_MSG.CS_DUMP_SESSION_STATUS_EXTENDED, disc, CS_RETURN_VALUE.SUCCESS);
        }

        /// <summary>
        /// Tells the interface of the scheduled jobs' new runs, then moves every running backup of
        /// the backup form on by one step (the recorder moves its scheduled runs on), reporting
        /// each backup's progress (CS_DUMP_DATA_PROGRESS) and its end (CS_DUMP_DATA_SESSION_FINISH;
        /// a backup to CD/DVD is first written to the disc, WriteDisc, and reports the disc
        /// written, CS_DUMP_SESSION_STATUS_EXTENDED); one whose write failed ends stopped (as the
        /// user's stop: CS_DUMP_DATA_STOP, a scheduled run's job STOPPED).
        /// </summary>
        static void BackupTick()
        {
            FollowScheduledBackups();
            Backup[] backups;
            lock (m_lock)
                backups = m_backups.ToArray();
            foreach (Backup backup in backups)
            {
                if (backup.Scheduled == null)
                    backup.Session.Recorder.AdvanceBackup(backup.Job, backup.Session.User.Name);
                if (backup.Job.Stopped)
                {
                    // A write of the recorder failed: the backup comes back stopped.
                    lock (m_lock)
                        if (!m_backups.Remove(backup))
                            continue;
                    if (backup.Scheduled == null)
                        Reply(CS_MSG.CS_DUMP_DATA_STOP, BackupStatus(backup), CS_RETURN_VALUE.SUCCESS);
                    else
                    {
                        ((CSScheduledDumpDataSession)backup.Scheduled.Job).dumpDataSession.ddStatus = DUMP_SESSION_STOPPED;
                        Reply(CS_MSG.CS_RESPONSE_UPDATE_SCHEDULE_DUMP_SESSION, backup.Scheduled.Job, CS_RETURN_VALUE.SUCCESS);
                    }
                    continue;
                }
                if (!backup.Job.Finished)
                {
                    Reply(CS_MSG.CS_DUMP_DATA_PROGRESS, BackupStatus(backup), CS_RETURN_VALUE.SUCCESS);
                    continue;
                }
                if (backup.Image != null && !WriteDisc(backup))
                    continue;
                lock (m_lock)
                {
                    m_backups.Remove(backup);
                    if (backup.Scheduled != null)
                        ((CSScheduledDumpDataSession)backup.Scheduled.Job).dumpDataSession.ddStatus = DUMP_SESSION_FINISHED;
                }
                if (backup.Destination == EXPORT_DESTINATION_CD_DVD)
                    // Written to the disc.
                    ReplyDisc(backup, CD_FEEDBACK_SUCCESS, (BackupStatus(backup).backupSize + 1023) / 1024);
                Reply(CS_MSG.CS_DUMP_DATA_SESSION_FINISH, BackupStatus(backup), CS_RETURN_VALUE.SUCCESS);
            }
        }

        #endregion
    }
}
