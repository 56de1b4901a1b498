// Stand-in for the video recorder (the DVR server program) that the client engine connects to.
// The recorders it serves are listed in Recorders.ini beside this assembly (address, port, channel
// count, users with passwords and permissions, the setup values a recorder starts from). Each
// recorder keeps, while the process runs: the setup pages saved to it (what a save stores, a load
// returns, over its defaults), the time ranges it has recorded per channel with their events and
// bookmarks, its log, the backups made from it and its PTZ cameras' state. Video is a generated
// test picture (see TestPicture). Nothing is answered from fixed data: every answer is made from
// what the recorder holds.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace Recorder
{
	/// <summary>
	/// Result of a login to a recorder.
	/// </summary>
	public enum LOGIN_CHECK
	{
		OK = 0,
		UNKNOWN_USER = 1,
		WRONG_PASSWORD = 2
	}

	/// <summary>
	/// A user account of a recorder.
	/// </summary>
	public class RecorderUser
	{
		public string Name;
		public string Password;
		/// <summary>
		/// Space-separated rights: admin, live, search, setup, backup, ptz.
		/// </summary>
		public string Permissions;
		/// <summary>
		/// The channels (bit 0: the first) the live and the search rights cover: all, unless the
		/// users page saved the account.
		/// </summary>
		public ulong LiveChannels = ulong.MaxValue, SearchChannels = ulong.MaxValue;

		public bool Can(string _right)
		{
			string[] rights = Permissions.Split(new char[] { ' ', ',' }, StringSplitOptions.RemoveEmptyEntries);
			return rights.Contains("admin") || rights.Contains(_right);
		}
	}

	/// <summary>
	/// One line of a recorder's log.
	/// </summary>
	public class LogEntry
	{
		public DateTime Time;
		public string User;
		public string Text;
	}

	/// <summary>
	/// One recorder served by the stand-in.
	/// </summary>
	public partial class RecorderServer
	{
		public string Name;
		public string Id;
		public string Address;
		public int Port;
		public int ChannelCount;
		public List<RecorderUser> Users = new List<RecorderUser>();
		/// <summary>
		/// When this recorder started recording in this process.
		/// </summary>
		public DateTime Started = DateTime.UtcNow;

		readonly object m_lock = new object();
		readonly Dictionary<string, Dictionary<string, string>> m_pages = new Dictionary<string, Dictionary<string, string>>();
		readonly List<LogEntry> m_log = new List<LogEntry>();
		List<KeyValuePair<string, string>> m_defaults = new List<KeyValuePair<string, string>>();

		#region Directory of recorders

		static List<RecorderServer> all;

		/// <summary>
		/// The recorders of the settings file; read on first use from Recorders.ini beside this
		/// assembly.
		/// </summary>
		public static IList<RecorderServer> All
		{
			get
			{
				lock (typeof(RecorderServer))
				{
					if (all == null)
					{
						all = Load(Path.Combine(Path.GetDirectoryName(typeof(RecorderServer).Assembly.Location), "Recorders.ini"));
						StartClock();
					}
					return all;
				}
			}
		}

		/// <summary>
		/// The recorder at this address; a port of 0 or less matches any port. Null when none is
		/// there.
		/// </summary>
		public static RecorderServer Find(string _address, int _port)
		{
			return All.FirstOrDefault(r => string.Compare(r.Address, _address, StringComparison.OrdinalIgnoreCase) == 0 && (_port <= 0 || r.Port == _port));
		}

		/// <summary>
		/// The recorder with this ID or name (what the remote commands name); null when none.
		/// </summary>
		public static RecorderServer FindById(string _idOrName)
		{
			return All.FirstOrDefault(r => string.Compare(r.Id, _idOrName, StringComparison.OrdinalIgnoreCase) == 0)
				?? All.FirstOrDefault(r => string.Compare(r.Name, _idOrName, StringComparison.OrdinalIgnoreCase) == 0);
		}

		/// <summary>
		/// Reads a settings file (format described at the top of Recorders.ini).
		/// </summary>
		public static List<RecorderServer> Load(string _path)
		{
			List<RecorderServer> recorders = new List<RecorderServer>();
			List<KeyValuePair<string, string>> defaults = new List<KeyValuePair<string, string>>();
			RecorderServer current = null;
			bool inDefaults = false, inDisc = false;
			foreach (string raw in File.ReadAllLines(_path))
			{
				string line = raw.Trim();
				if (line.Length == 0 || line.StartsWith("#"))
					continue;
				if (line == "[recorder]")
				{
					current = new RecorderServer();
					recorders.Add(current);
					inDefaults = inDisc = false;
					continue;
				}
				if (line == "[defaults]" || line == "[disc]")
				{
					current = null;
					inDefaults = line == "[defaults]";
					inDisc = !inDefaults;
					continue;
				}
				int eq = line.IndexOf('=');
				if (eq < 0)
					continue;
				string key = line.Substring(0, eq).Trim();
				string value = line.Substring(eq + 1).Trim();
				if (inDefaults)
				{
					defaults.Add(new KeyValuePair<string, string>(key, value));
					continue;
				}
				if (inDisc)
				{
					if (key == "folder")
						Disc.Folder = value.Length == 0 ? null : Path.Combine(Path.GetDirectoryName(Path.GetFullPath(_path)), value);
					else if (key == "size")
						Disc.SizeKB = long.Parse(value, CultureInfo.InvariantCulture) * 1024;
					continue;
				}
				if (current == null)
					continue;
				switch (key)
				{
					case "name": current.Name = value; break;
					case "id": current.Id = value; break;
					case "address": current.Address = value; break;
					case "port": current.Port = int.Parse(value, CultureInfo.InvariantCulture); break;
					case "channels": current.ChannelCount = int.Parse(value, CultureInfo.InvariantCulture); break;
					case "storage": current.StorageTotalMB = long.Parse(value, CultureInfo.InvariantCulture); break;
					case "pacport": current.PacPort = int.Parse(value, CultureInfo.InvariantCulture); break;
					case "pacdata": current.PacFolder = Path.Combine(Path.GetDirectoryName(Path.GetFullPath(_path)), value); break;
					case "ipcamera": current.AddIpCamera(value); break;
					case "user":
						string[] parts = value.Split(new char[] { ',' }, 3);
						current.Users.Add(new RecorderUser { Name = parts[0].Trim(), Password = parts.Length > 1 ? parts[1].Trim() : "", Permissions = parts.Length > 2 ? parts[2].Trim() : "live" });
						break;
				}
			}
			foreach (RecorderServer r in recorders)
			{
				r.m_defaults = defaults;
				if (r.PacFolder == null)
					r.PacFolder = Path.Combine(Path.GetDirectoryName(Path.GetFullPath(_path)), "pac", r.Name);
			}
			return recorders;
		}

		#endregion

		#region Login and log

		/// <summary>
		/// Checks a user name and password; every attempt goes to the log.
		/// </summary>
		public LOGIN_CHECK Login(string _user, string _password)
		{
			RecorderUser user = GetUser(_user);
			LOGIN_CHECK result = user == null ? LOGIN_CHECK.UNKNOWN_USER : (user.Password == _password ? LOGIN_CHECK.OK : LOGIN_CHECK.WRONG_PASSWORD);
			WriteLog(_user, result == LOGIN_CHECK.OK ? "Remote login" : "Remote login failed (" + result + ")");
			if (result == LOGIN_CHECK.OK)
				PacLogin(true);
			return result;
		}

		/// <summary>
		/// A user account: as the user management page last saved it (user nodes under the
		/// users root: name, password, and the rights ticked under it), else as the settings
		/// file lists it.
		/// </summary>
		public RecorderUser GetUser(string _user)
		{
			Dictionary<string, string> users;
			lock (m_lock)
				m_pages.TryGetValue(USERS_PAGE, out users);
			if (users == null)
				return Users.FirstOrDefault(u => u.Name == _user);
			string count;
			users.TryGetValue("users.Nodes#", out count);
			for (int i = 0; i < int.Parse(count ?? "0", CultureInfo.InvariantCulture); i++)
			{
				string node = "users.Nodes[" + i + "].", name, password, rights;
				if (!users.TryGetValue(node + "NodeText", out name) || name != _user)
					continue;
				users.TryGetValue(node + "NodePassword", out password);
				// Its rights are the channels ticked under its Live and Search (PTZ where a live
				// one has the PTZ privilege, 4) and Search's "Dump data" for backups; of the
				// settings file's rights only those the page does not show (admin, setup).
				RecorderUser listed = Users.FirstOrDefault(u => u.Name == _user);
				rights = listed == null ? "" : string.Join(" ", listed.Permissions.Split(' ', ',').Where(r => r == "admin" || r == "setup").ToArray());
				RecorderUser user = new RecorderUser { Name = name, Password = password ?? "", LiveChannels = 0, SearchChannels = 0 };
				Dictionary<string, string> hardware = GetSettings("hardware");
				Func<string, string, string> field = (n, f) => { string v; return users.TryGetValue(n + f, out v) ? v : ""; };
				foreach (string category in Children(users, node))
					foreach (string entry in Children(users, category))
					{
						string right = field(category, "NodeText").ToLowerInvariant();
						if (field(entry, "NodeText") == "Dump data" && field(entry, "NodeChecked") == "True")
							rights += " backup";
						foreach (string camera in Children(users, entry).Where(c => field(c, "NodeChecked") == "True"))
						{
							string text = field(camera, "NodeText"), channelName = text.Substring(0, Math.Max(0, text.LastIndexOf(':')));
							int channel = Enumerable.Range(0, ChannelCount).Where(ch => channelName == hardware["ch_setup[" + ch + "].ch_name"] || channelName == "Camera " + (ch + 1)).DefaultIfEmpty(-1).First();
							if (channel < 0 || (right != "live" && right != "search"))
								continue;
							rights += " " + right + (right == "live" && field(camera, "NodePrivilege") == "4" ? " ptz" : "");
							if (right == "live")
								user.LiveChannels |= 1ul << channel;
							else
								user.SearchChannels |= 1ul << channel;
						}
					}
				user.Permissions = rights;
				return user;
			}
			return null;
		}

		const string USERS_PAGE = "users";

		/// <summary>
		/// The field paths of a saved tree node's children ("users.Nodes[0].Nodes[1].").
		/// </summary>
		static IEnumerable<string> Children(Dictionary<string, string> _page, string _node)
		{
			string count;
			_page.TryGetValue(_node + "Nodes#", out count);
			return Enumerable.Range(0, int.Parse(count ?? "0", CultureInfo.InvariantCulture)).Select(i => _node + "Nodes[" + i + "].");
		}

		public void Logout(string _user)
		{
			ReleasePtz(_user);
			WriteLog(_user, "Remote logout");
			PacLogin(false);
		}

		public void WriteLog(string _user, string _text)
		{
			lock (m_lock)
				m_log.Add(new LogEntry { Time = DateTime.UtcNow, User = _user, Text = _text });
		}

		/// <summary>
		/// A copy of the log, oldest first: the motion and sensor events of what the recorder has
		/// recorded (from before this process started), with what was logged since the start.
		/// </summary>
		public List<LogEntry> Log
		{
			get
			{
				List<LogEntry> log = Enumerable.Range(0, ChannelCount).SelectMany(ch => Events(ch, RecordedFrom, DateTime.UtcNow))
					.Select(e => new LogEntry { Time = e.Time, User = Name, Text = (e.Type == RECORD_TYPE.SENSOR ? "Sensor" : "Motion") + " event: camera " + (e.Channel + 1) }).ToList();
				lock (m_lock)
					log.AddRange(m_log);
				return log.OrderBy(l => l.Time).ToList();
			}
		}

		#endregion

		#region Setup pages

		/// <summary>
		/// A setup page as the recorder holds it: field path to value, the defaults of the page
		/// (expanded for this recorder's channel count) overlaid with what was saved.
		/// </summary>
		public Dictionary<string, string> GetSettings(string _page)
		{
			Dictionary<string, string> values = new Dictionary<string, string>();
			string prefix = _page + ".";
			foreach (KeyValuePair<string, string> d in m_defaults)
			{
				if (!d.Key.StartsWith(prefix))
					continue;
				string key = d.Key.Substring(prefix.Length);
				if (key.Contains("[*]"))
				{
					for (int i = 0; i < ChannelCount; i++)
						values[key.Replace("[*]", "[" + i + "]")] = Expand(d.Value, i);
				}
				else
					values[key] = Expand(d.Value, 0);
			}
			// The users page starts with the accounts of the settings file, and offers their
			// permissions (none granted) for new accounts.
			if (_page == USERS_PAGE)
			{
				AddPermissions(values, "permissions.", new RecorderUser { Permissions = "ptz" });
				values["users.Nodes#"] = Users.Count.ToString(CultureInfo.InvariantCulture);
				for (int i = 0; i < Users.Count; i++)
				{
					string node = "users.Nodes[" + i + "].";
					values[node + "NodeType"] = "USER";
					values[node + "NodeText"] = Users[i].Name;
					values[node + "NodePassword"] = Users[i].Password;
					values[node + "NodeDescription"] = Users[i].Permissions;
					AddPermissions(values, node, Users[i]);
				}
			}
			lock (m_lock)
			{
				Dictionary<string, string> saved;
				if (m_pages.TryGetValue(_page, out saved))
					foreach (KeyValuePair<string, string> kv in saved)
						values[kv.Key] = kv.Value;
			}
			return values;
		}

		/// <summary>
		/// A user's permission categories under its node on the users page, in the order the
		/// client reads them (live, then search): each lists the recorder's channels, checked as the
		/// user's rights allow (live channels with PTZ for a PTZ user), and search has "Dump data"
		/// for a user who may back up. A channel is named with its video signal after a ':' (the
		/// recorder reports NTSC), as the client expects under "Channels". Privileges are the
		/// client's values: view 2, PTZ 4.
		/// </summary>
		void AddPermissions(Dictionary<string, string> _values, string _user, RecorderUser _rights)
		{
			string[] categories = { "Live", "Search" };
			_values[_user + "Nodes#"] = categories.Length.ToString(CultureInfo.InvariantCulture);
			for (int c = 0; c < categories.Length; c++)
			{
				bool granted = _rights.Can(categories[c].ToLowerInvariant());
				string privilege = c == 0 && _rights.Can("ptz") ? "4" : "2";
				string category = _user + "Nodes[" + c + "].";
				Permission(_values, category, categories[c], "PERMISSION_GROUP", privilege, granted);
				Permission(_values, category + "Nodes[0].", "Channels", "PERMISSION_GROUP", privilege, granted);
				_values[category + "Nodes#"] = c == 1 ? "2" : "1";
				if (c == 1)
					Permission(_values, category + "Nodes[1].", "Dump data", "PERMISSION", "2", _rights.Can("backup"));
				_values[category + "Nodes[0].Nodes#"] = ChannelCount.ToString(CultureInfo.InvariantCulture);
				for (int i = 0; i < ChannelCount; i++)
					Permission(_values, category + "Nodes[0].Nodes[" + i + "].", "Camera " + (i + 1) + ":NTSC", "PERMISSION", privilege, granted);
			}
		}

		static void Permission(Dictionary<string, string> _values, string _node, string _text, string _type, string _privilege, bool _checked)
		{
			_values[_node + "NodeText"] = _text;
			_values[_node + "NodeType"] = _type;
			_values[_node + "NodePrivilege"] = _privilege;
			_values[_node + "NodeChecked"] = _checked ? "True" : "False";
		}

		/// <summary>
		/// Stores a saved setup page; the save goes to the log.
		/// </summary>
		public void SetSettings(string _page, IDictionary<string, string> _values, string _user)
		{
			// The permission list the users page offers for new accounts is the recorder's own: a
			// save of the page leaves it as it is. The page never holds the passwords it loaded:
			// an account saved without one keeps the one it had.
			Dictionary<string, string> values = _values.Where(v => _page != USERS_PAGE || !v.Key.StartsWith("permissions.")).ToDictionary(v => v.Key, v => v.Value);
			foreach (string node in _page == USERS_PAGE ? Children(values, "users.") : new string[0])
			{
				string name, password;
				values.TryGetValue(node + "NodeText", out name);
				RecorderUser had = GetUser(name);
				if (had != null && (!values.TryGetValue(node + "NodePassword", out password) || password == ""))
					values[node + "NodePassword"] = had.Password;
			}
			lock (m_lock)
				m_pages[_page] = values;
			WriteLog(_user, "Setup saved: " + _page);
		}

		string Expand(string _value, int _channel)
		{
			return _value.Replace("{i}", _channel.ToString(CultureInfo.InvariantCulture)).Replace("{n}", (_channel + 1).ToString(CultureInfo.InvariantCulture)).Replace("{name}", Name).Replace("{id}", Id).Replace("{address}", Address);
		}

		#endregion
	}
}
