// Stand-in for the video recorder's backup (export) and for reading a backup folder back: a
// backup session writes, into the chosen folder, a file that lists the exported span's recorded
// minutes per channel with their record type (the test picture of those minutes is what plays
// back), and the clip's profile record.cfg (a drive record with the exported span and the
// recorder's time zone, UTC here, that the archive browser reads). A backup folder opened for
// offline search becomes a recorder of its own whose recordings are the minutes its files list.
// The scheduled backup jobs the client gives a recorder are kept, each with when it runs (once, or
// on the days its repeat names), the span of those days it exports and where; a job whose span has
// ended since its last run is due, and the recorder runs it as a backup session on its own clock,
// whether or not a client is connected.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace Recorder
{
	/// <summary>
	/// One running backup of a recorder.
	/// </summary>
	public class BackupJob
	{
		public int SessionId;
		public ulong ChannelMask;
		public DateTime From;
		public DateTime To;
		public string FileName;
		/// <summary>How far the export has come; From at the start, To when done.</summary>
		public DateTime Done;
		public bool Stopped;

		/// <summary>Progress in percent.</summary>
		public int Percent
		{
			get { return To <= From ? 100 : (int)(100 * (Done - From).Ticks / (To - From).Ticks); }
		}

		public bool Finished
		{
			get { return Done >= To; }
		}
	}

	/// <summary>
	/// One scheduled backup job of a recorder: when it runs and what it exports.
	/// </summary>
	public class ScheduledBackup
	{
		/// <summary>The job as the client gave it, given back as it is.</summary>
		public object Job;
		/// <summary>The job's id (the client's display id).</summary>
		public int Id;
		/// <summary>The user who gave the job: its runs need the user's backup right and are logged under the name.</summary>
		public string User;
		/// <summary>The channels a run exports.</summary>
		public ulong ChannelMask;
		/// <summary>Where a run writes (see RecorderServer.BackupFolder).</summary>
		public string Destination;
		public bool ToDisc;
		public string DiscFolder;
		/// <summary>0 once, 1 daily, 2 weekly, 3 monthly, 4 yearly.</summary>
		public int Rotation;
		/// <summary>A daily job runs every this many days.</summary>
		public int EveryNth;
		/// <summary>Days of the week of a weekly job (bit 0 Sunday).</summary>
		public int WeekdayMask;
		/// <summary>Days of the month of a monthly or yearly job (bit 0 the 1st).</summary>
		public uint MonthdayMask;
		/// <summary>Months of a yearly job (bit 0 January).</summary>
		public int MonthMask;
		/// <summary>The span a job that runs once exports; a repeating job exports its time of day.</summary>
		public DateTime From;
		public DateTime To;
		public DateTime Created;
		public DateTime LastRun;
		/// <summary>The backup of its last run; null when that run could not start.</summary>
		public BackupJob Run;

		/// <summary>Whether its last run goes on.</summary>
		public bool Running
		{
			get { return Run != null && !Run.Finished && !Run.Stopped; }
		}

		/// <summary>
		/// Whether the job is due at _now, and the span it exports then: a job that runs once,
		/// its span once it has ended; a repeating job, its span of the last day it runs on that
		/// has ended since the job was made. Not while it runs, nor again for a span it has run.
		/// </summary>
		public bool Due(DateTime _now, out DateTime _from, out DateTime _to)
		{
			_from = From;
			_to = To;
			if (Running)
				return false;
			if (Rotation == 0)
				return To <= _now && LastRun < To;
			for (DateTime day = _now.Date; day > _now.Date.AddDays(-366); day = day.AddDays(-1))
			{
				_from = day + From.TimeOfDay;
				_to = _from + (To - From);
				if (_to > _now || !RunsOn(_from))
					continue;
				return _to > LastRun && _to > Created;
			}
			return false;
		}

		bool RunsOn(DateTime _day)
		{
			switch (Rotation)
			{
				case 1: return (_day.Date - From.Date).Days % Math.Max(1, EveryNth) == 0;
				case 2: return (WeekdayMask & (1 << (int)_day.DayOfWeek)) != 0;
				case 3: return (MonthdayMask & (1u << (_day.Day - 1))) != 0;
				case 4: return (MonthdayMask & (1u << (_day.Day - 1))) != 0 && (MonthMask & (1 << (_day.Month - 1))) != 0;
				default: return false;
			}
		}
	}

	public partial class RecorderServer
	{
		/// <summary>Video exported in one step of a backup.</summary>
		public static readonly TimeSpan BACKUP_STEP = TimeSpan.FromMinutes(10);

		const string BACKUP_HEADER = "RECORDER BACKUP 1";

		/// <summary>Size of a clip's profile (a drive record; begin and end times at 268 and 272, time zone from 296).</summary>
		const int RECORD_PROFILE_SIZE = 468;

		/// <summary>
		/// The scheduled backup jobs the client gave this recorder, kept while the program runs
		/// (used under a lock of the list).
		/// </summary>
		public readonly List<ScheduledBackup> ScheduledBackups = new List<ScheduledBackup>();

		/// <summary>
		/// Minutes of recording of a backup folder opened for offline search (channel, minute
		/// start, record type, and the place x, y, width, height of its event's object); null for
		/// a live recorder.
		/// </summary>
		List<Tuple<int, DateTime, RECORD_TYPE, int[]>> m_backupMinutes;

		/// <summary>Last session id given to a backup.</summary>
		static int m_lastSessionId;

		/// <summary>A new backup session id, one no backup of this process had.</summary>
		public static int NewSessionId()
		{
			return System.Threading.Interlocked.Increment(ref m_lastSessionId);
		}

		/// <summary>
		/// The folder a backup writes to: with _toDisc, its folder (_discFolder) on the disc in the
		/// disc writer, null when there is no disc; else the destination folder, or for a file name
		/// in a folder (the backup form's) a clip folder, the name with .i3d (unless it ends so
		/// already), in that folder; null when the destination's folder does not exist, or the clip
		/// folder can't be made there (a file of its name, a folder it may not write in). The
		/// destination is a Windows path: its backslashes part its folders.
		/// </summary>
		public static string BackupFolder(string _destination, bool _toDisc, string _discFolder)
		{
			if (_toDisc)
				return Disc.Folder == null ? null : Directory.CreateDirectory(Path.Combine(Disc.Folder, _discFolder)).FullName;
			_destination = _destination.Replace('\\', Path.DirectorySeparatorChar);
			if (!Directory.Exists(_destination) && Directory.Exists(Path.GetDirectoryName(_destination) ?? ""))
				try
				{
					return Directory.CreateDirectory(_destination.EndsWith(".i3d", StringComparison.OrdinalIgnoreCase) ? _destination : _destination + ".i3d").FullName;
				}
				catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
				{
					return null;
				}
			return Directory.Exists(_destination) ? _destination : null;
		}

		/// <summary>
		/// Starts a backup of the channels and span into the folder; the file is written as the
		/// backup advances.
		/// </summary>
		public BackupJob StartBackup(int _sessionId, ulong _channelMask, DateTime _from, DateTime _to, string _folder, string _user)
		{
			BackupJob job = new BackupJob
			{
				SessionId = _sessionId,
				ChannelMask = _channelMask,
				From = _from,
				To = _to,
				Done = _from,
				FileName = Path.Combine(_folder, string.Format(CultureInfo.InvariantCulture, "{0}_{1:yyyyMMdd_HHmmss}_{2:yyyyMMdd_HHmmss}.bak", Name, _from.ToLocalTime(), _to.ToLocalTime()))
			};
			File.WriteAllLines(job.FileName, new string[]
			{
				BACKUP_HEADER,
				"recorder=" + Name,
				"channels=" + ChannelCount.ToString(CultureInfo.InvariantCulture)
			});
			byte[] profile = new byte[RECORD_PROFILE_SIZE];
			BitConverter.GetBytes((int)(_from - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalSeconds).CopyTo(profile, 268);
			BitConverter.GetBytes((int)(_to - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalSeconds).CopyTo(profile, 272);
			File.WriteAllBytes(Path.Combine(_folder, "record.cfg"), profile);
			WriteLog(_user, "Backup started: " + Path.GetFileName(job.FileName));
			return job;
		}

		/// <summary>
		/// Exports the next BACKUP_STEP of a backup: one line per recorded minute and channel, with
		/// its record type and the place of its event's object (where object search looks). A
		/// write that fails (its folder gone or not writable, a full disc) stops the backup.
		/// </summary>
		public void AdvanceBackup(BackupJob _job, string _user)
		{
			if (_job.Stopped || _job.Finished)
				return;
			DateTime end = _job.Done + BACKUP_STEP < _job.To ? _job.Done + BACKUP_STEP : _job.To;
			List<string> lines = new List<string>();
			for (DateTime minute = _job.Done; minute < end; minute = minute.AddMinutes(1))
				for (int ch = 0; ch < ChannelCount; ch++)
				{
					if ((_job.ChannelMask & (1ul << ch)) == 0 || !IsRecorded(ch, minute))
						continue;
					RecordEvent e = Events(ch, minute.AddMinutes(-1), minute).LastOrDefault();
					lines.Add(string.Format(CultureInfo.InvariantCulture, "{0},{1},{2},{3},{4},{5},{6}", ch, (long)(minute - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalSeconds, (int)(e != null ? e.Type : RECORD_TYPE.CONTINUOUS),
						e != null ? e.X : 0, e != null ? e.Y : 0, e != null ? e.Width : 0, e != null ? e.Height : 0));
				}
			try
			{
				File.AppendAllLines(_job.FileName, lines);
			}
			catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
			{
				StopBackup(_job, _user);
				return;
			}
			_job.Done = end;
			if (_job.Finished)
				WriteLog(_user, "Backup finished: " + Path.GetFileName(_job.FileName));
		}

		public void StopBackup(BackupJob _job, string _user)
		{
			_job.Stopped = true;
			WriteLog(_user, "Backup stopped: " + Path.GetFileName(_job.FileName));
		}

		/// <summary>The recorders' clock, which runs their scheduled jobs (RunScheduledBackups) each second.</summary>
		static System.Threading.Timer m_clock;

		static void StartClock()
		{
			m_clock = new System.Threading.Timer(_ =>
			{
				foreach (RecorderServer recorder in all)
					recorder.RunScheduledBackups(DateTime.UtcNow);
			}, null, 1000, 1000);
		}

		/// <summary>
		/// Moves the running scheduled jobs on by a step of their export, and starts those due at
		/// _now (the job's last run is then _now): a run of the job's user without the backup
		/// right, or with no folder to write to, or one it cannot write its files in, does not start.
		/// </summary>
		public void RunScheduledBackups(DateTime _now)
		{
			lock (ScheduledBackups)
				foreach (ScheduledBackup job in ScheduledBackups)
				{
					DateTime from, to;
					if (job.Running)
						AdvanceBackup(job.Run, job.User);
					else if (job.Due(_now, out from, out to))
					{
						job.LastRun = _now;
						RecorderUser user = GetUser(job.User);
						try
						{
							string folder = user != null && user.Can("backup") ? BackupFolder(job.Destination, job.ToDisc, job.DiscFolder) : null;
							job.Run = folder == null ? null : StartBackup(NewSessionId(), job.ChannelMask, from, to, folder, job.User);
						}
						catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
						{
							job.Run = null;
						}
					}
				}
		}

		/// <summary>
		/// Stops the run of a scheduled job; false when it does not run.
		/// </summary>
		public bool StopScheduledBackup(ScheduledBackup _job, string _user)
		{
			lock (ScheduledBackups)
			{
				if (!_job.Running)
					return false;
				StopBackup(_job.Run, _user);
				return true;
			}
		}

		/// <summary>
		/// A backup folder as a recorder for offline search; null when the folder holds no backup
		/// file. Files that are not backups are skipped.
		/// </summary>
		public static RecorderServer OpenBackup(string _folder)
		{
			RecorderServer backup = null;
			foreach (string file in Directory.GetFiles(_folder, "*.bak"))
			{
				string[] lines = File.ReadAllLines(file);
				if (lines.Length < 3 || lines[0] != BACKUP_HEADER)
					continue;
				if (backup == null)
					backup = new RecorderServer { Name = Path.GetFileName(_folder), Id = _folder, Address = _folder, m_backupMinutes = new List<Tuple<int, DateTime, RECORD_TYPE, int[]>>() };
				backup.ChannelCount = Math.Max(backup.ChannelCount, int.Parse(lines[2].Substring("channels=".Length), CultureInfo.InvariantCulture));
				foreach (string line in lines.Skip(3))
				{
					string[] f = line.Split(',');
					backup.m_backupMinutes.Add(Tuple.Create(int.Parse(f[0], CultureInfo.InvariantCulture),
						new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddSeconds(long.Parse(f[1], CultureInfo.InvariantCulture)),
						(RECORD_TYPE)int.Parse(f[2], CultureInfo.InvariantCulture), f.Skip(3).Select(n => int.Parse(n, CultureInfo.InvariantCulture)).ToArray()));
				}
			}
			return backup;
		}

		/// <summary>
		/// Whether a backup folder holds the minute of this channel's time.
		/// </summary>
		bool BackupHas(int _channel, DateTime _time)
		{
			return m_backupMinutes.Any(m => m.Item1 == _channel && m.Item2 <= _time && _time < m.Item2.AddMinutes(1));
		}
	}
}
