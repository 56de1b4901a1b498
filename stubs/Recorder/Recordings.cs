// Stand-in for the video recorder's recordings: every channel records continuously from
// INITIAL_SPAN before the recorder started until now, with a motion or sensor event every
// EVENT_INTERVAL (an event's id says its slot and channel); the object of a motion moves in one
// quarter of the picture, the slot's; bookmarks and PTZ commands are kept as they are given.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Recorder
{
	/// <summary>
	/// Kind of recording, as the client's time line colours it.
	/// </summary>
	public enum RECORD_TYPE
	{
		CONTINUOUS = 0x1,
		SENSOR = 0x2,
		MOTION = 0x4
	}

	/// <summary>
	/// A motion or sensor event of a channel; the object of a motion moved in the box X, Y,
	/// Width, Height of the picture, counted in the 640x480 frame the object search's areas
	/// are drawn in.
	/// </summary>
	public class RecordEvent
	{
		public long Id;
		public int Channel;
		public DateTime Time;
		public RECORD_TYPE Type;
		public int X, Y, Width, Height;
	}

	public class Bookmark
	{
		public DateTime Time;
		public ulong ChannelMask;
		public string Description;
	}

	public partial class RecorderServer
	{
		public static readonly TimeSpan INITIAL_SPAN = TimeSpan.FromHours(24);
		public static readonly TimeSpan EVENT_INTERVAL = TimeSpan.FromMinutes(10);

		/// <summary>The frame a motion's object box is counted in.</summary>
		public const int OBJECT_AREA_WIDTH = 640, OBJECT_AREA_HEIGHT = 480;

		readonly List<Bookmark> m_bookmarks = new List<Bookmark>();
		readonly List<string> m_ptzCommands = new List<string>();
		int m_ptzChannel = -1;

		/// <summary>
		/// Start of what every channel has recorded.
		/// </summary>
		public DateTime RecordedFrom
		{
			get
			{
				if (m_backupMinutes != null)
					return m_backupMinutes.Count > 0 ? m_backupMinutes.Min(m => m.Item2) : DateTime.UtcNow;
				return Started - INITIAL_SPAN;
			}
		}

		/// <summary>
		/// End of what the recorder has recorded: now; for a backup folder, the end of its last minute.
		/// </summary>
		public DateTime RecordedTo
		{
			get { return m_backupMinutes == null ? DateTime.UtcNow : m_backupMinutes.Count > 0 ? m_backupMinutes.Max(m => m.Item2).AddMinutes(1) : RecordedFrom; }
		}

		/// <summary>
		/// Whether the channel has video at all (a backup folder's: the channels it exported).
		/// </summary>
		public bool HasChannel(int _channel)
		{
			return m_backupMinutes != null ? m_backupMinutes.Any(m => m.Item1 == _channel) : _channel >= 0 && _channel < ChannelCount;
		}

		/// <summary>
		/// Whether the channel has video at this time (it records from RecordedFrom until now).
		/// </summary>
		public bool IsRecorded(int _channel, DateTime _time)
		{
			if (m_backupMinutes != null)
				return BackupHas(_channel, _time);
			return _channel >= 0 && _channel < ChannelCount && _time >= RecordedFrom && _time <= DateTime.UtcNow;
		}

		/// <summary>
		/// The events of a channel between two times, oldest first.
		/// </summary>
		public List<RecordEvent> Events(int _channel, DateTime _from, DateTime _to)
		{
			List<RecordEvent> events = new List<RecordEvent>();
			if (m_backupMinutes != null)
			{
				foreach (Tuple<int, DateTime, RECORD_TYPE, int[]> m in m_backupMinutes)
					if (m.Item1 == _channel && m.Item2 >= _from && m.Item2 <= _to && m.Item3 != RECORD_TYPE.CONTINUOUS)
						events.Add(new RecordEvent { Id = -1, Channel = _channel, Time = m.Item2, Type = m.Item3, X = m.Item4[0], Y = m.Item4[1], Width = m.Item4[2], Height = m.Item4[3] });
				return events;
			}
			if (_from < RecordedFrom)
				_from = RecordedFrom;
			if (_to > DateTime.UtcNow)
				_to = DateTime.UtcNow;
			// A channel's events fall its stagger after their slot's start.
			TimeSpan stagger = TimeSpan.FromSeconds(37 * _channel);
			long first = Math.Max(0, (long)Math.Ceiling((_from - stagger - RecordedFrom).Ticks / (double)EVENT_INTERVAL.Ticks));
			for (long slot = first; RecordedFrom + TimeSpan.FromTicks(EVENT_INTERVAL.Ticks * slot) + stagger <= _to; slot++)
				events.Add(Event(slot, _channel));
			return events;
		}

		/// <summary>
		/// Times with video, oldest first, at least one in every hour that has some (the days they
		/// fall on are the recorded days).
		/// </summary>
		public List<DateTime> RecordedTimes()
		{
			if (m_backupMinutes != null)
				return m_backupMinutes.Select(m => m.Item2).OrderBy(t => t).ToList();
			List<DateTime> times = new List<DateTime>();
			for (DateTime t = RecordedFrom; t < DateTime.UtcNow; t = t.AddHours(1))
				times.Add(t);
			times.Add(DateTime.UtcNow);
			return times;
		}

		RecordEvent Event(long _slot, int _channel)
		{
			return new RecordEvent
			{
				Id = _slot * 64 + _channel,
				Channel = _channel,
				// Channels are staggered by 37 s so their events do not all fall together.
				Time = RecordedFrom + TimeSpan.FromTicks(EVENT_INTERVAL.Ticks * _slot) + TimeSpan.FromSeconds(37 * _channel),
				Type = (_slot + _channel) % 3 == 0 ? RECORD_TYPE.SENSOR : RECORD_TYPE.MOTION,
				// The object moves in the middle of a quarter of the picture: top left, top right,
				// bottom left, bottom right, slot after slot.
				X = (int)(_slot % 2) * OBJECT_AREA_WIDTH / 2 + OBJECT_AREA_WIDTH / 8,
				Y = (int)(_slot / 2 % 2) * OBJECT_AREA_HEIGHT / 2 + OBJECT_AREA_HEIGHT / 8,
				Width = OBJECT_AREA_WIDTH / 4,
				Height = OBJECT_AREA_HEIGHT / 4
			};
		}

		/// <summary>
		/// Time of an event of the channel (seconds since 1970-01-01 UTC), 0 when the recorder has
		/// no such event.
		/// </summary>
		public int EventTime(int _channel, long _id)
		{
			if (_id < 0 || _id % 64 != _channel)
				return 0;
			RecordEvent e = Event(_id / 64, _channel);
			if (!IsRecorded(_channel, e.Time))
				return 0;
			return (int)(e.Time - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalSeconds;
		}

		/// <summary>
		/// Size of the recorder's storage and how much of it the recordings take (each channel
		/// writes STORAGE_RATE bytes a second), in megabytes.
		/// </summary>
		public long StorageTotalMB = 2000000;
		public const double STORAGE_RATE = 64 * 1024;

		public long StorageUsedMB
		{
			get { return (long)((DateTime.UtcNow - RecordedFrom).TotalSeconds * ChannelCount * STORAGE_RATE / (1024 * 1024)); }
		}

		#region Bookmarks

		public List<Bookmark> Bookmarks
		{
			get { lock (m_lock) return new List<Bookmark>(m_bookmarks); }
		}

		public void SetBookmarks(IEnumerable<Bookmark> _bookmarks, string _user)
		{
			lock (m_lock)
			{
				m_bookmarks.Clear();
				m_bookmarks.AddRange(_bookmarks);
			}
			WriteLog(_user, "Bookmarks saved");
		}

		#endregion

		#region PTZ

		/// <summary>
		/// Takes a channel's PTZ camera for a user; false while another channel's PTZ is held.
		/// </summary>
		public bool StartPtz(int _channel, string _user)
		{
			lock (m_lock)
			{
				if (m_ptzChannel >= 0 && m_ptzChannel != _channel)
					return false;
				m_ptzChannel = _channel;
				m_ptzUser = _user;
			}
			WriteLog(_user, "PTZ started on camera " + (_channel + 1));
			return true;
		}

		public void StopPtz(int _channel, string _user)
		{
			lock (m_lock)
			{
				if (m_ptzChannel != _channel)
					return;
				m_ptzChannel = -1;
			}
			WriteLog(_user, "PTZ stopped on camera " + (_channel + 1));
		}

		/// <summary>
		/// Records a PTZ command for the channel; false when PTZ was not started on it.
		/// </summary>
		public bool PtzCommand(int _channel, string _command)
		{
			lock (m_lock)
			{
				if (m_ptzChannel != _channel)
					return false;
				m_ptzCommands.Add((_channel + 1) + ": " + _command);
				return true;
			}
		}

		public List<string> PtzCommands
		{
			get { lock (m_lock) return new List<string>(m_ptzCommands); }
		}

		/// <summary>The user who holds the PTZ camera.</summary>
		string m_ptzUser;

		/// <summary>
		/// Lets go of the PTZ camera a user holds, as the user's logout does.
		/// </summary>
		public void ReleasePtz(string _user)
		{
			int channel;
			lock (m_lock)
				channel = m_ptzUser == _user ? m_ptzChannel : -1;
			if (channel >= 0)
				StopPtz(channel, _user);
		}

		#endregion
	}
}
