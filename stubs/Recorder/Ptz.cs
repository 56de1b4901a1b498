// Stand-in for the PTZ cameras of a video recorder: what each PTZ camera keeps, its named presets,
// tours (a name, the presets it visits and the dwell time at each) and patterns (a name and the
// moves recorded for it), which tour or pattern runs and which pattern is being recorded. A
// camera starts with the presets and patterns the settings file gives it
// ("ptz.preset[channel][slot]" and "ptz.pattern[channel][slot]" in [defaults]); the client's
// commands change them while the process runs.
using System;
using System.Collections.Generic;

namespace Recorder
{
	/// <summary>
	/// A tour of a PTZ camera: its name, its preset slots as the client gave them (-1 for an empty
	/// slot) and the dwell time at each preset.
	/// </summary>
	public class PtzTour
	{
		public string Name;
		public int[] Presets;
		public int DwellTime;
	}

	/// <summary>
	/// What a PTZ camera keeps: ten preset, tour and pattern slots (null for an empty one), the
	/// moves of each pattern, the tour and pattern that run (-1 for none), and the pattern slot
	/// being recorded (-1 for none) with the moves recorded since its start.
	/// </summary>
	public class PtzCamera
	{
		public const int SLOTS = 10;
		public string[] Presets = new string[SLOTS];
		public PtzTour[] Tours = new PtzTour[SLOTS];
		public string[] Patterns = new string[SLOTS];
		public string[][] PatternMoves = new string[SLOTS][];
		public int ActiveTour = -1;
		public int ActivePattern = -1;
		public int RecordingPattern = -1;
		public List<string> RecordedMoves = new List<string>();

		internal PtzCamera Copy()
		{
			PtzCamera copy = (PtzCamera)MemberwiseClone();
			copy.Presets = (string[])Presets.Clone();
			copy.Patterns = (string[])Patterns.Clone();
			copy.PatternMoves = (string[][])PatternMoves.Clone();
			copy.RecordedMoves = new List<string>(RecordedMoves);
			copy.Tours = Array.ConvertAll(Tours, t => t == null ? null : new PtzTour { Name = t.Name, Presets = (int[])t.Presets.Clone(), DwellTime = t.DwellTime });
			return copy;
		}
	}

	public partial class RecorderServer
	{
		#region PTZ cameras' presets, tours and patterns

		readonly Dictionary<int, PtzCamera> m_ptzCameras = new Dictionary<int, PtzCamera>();

		/// <summary>
		/// The camera's state; caller holds m_lock.
		/// </summary>
		PtzCamera PtzCameraOf(int _channel)
		{
			PtzCamera camera;
			if (m_ptzCameras.TryGetValue(_channel, out camera))
				return camera;
			camera = new PtzCamera();
			Dictionary<string, string> settings = GetSettings("ptz");
			for (int i = 0; i < PtzCamera.SLOTS; i++)
			{
				settings.TryGetValue("preset[" + _channel + "][" + i + "]", out camera.Presets[i]);
				settings.TryGetValue("pattern[" + _channel + "][" + i + "]", out camera.Patterns[i]);
			}
			m_ptzCameras[_channel] = camera;
			return camera;
		}

		/// <summary>
		/// A copy of what a channel's PTZ camera keeps.
		/// </summary>
		public PtzCamera GetPtzCamera(int _channel)
		{
			lock (m_lock)
				return PtzCameraOf(_channel).Copy();
		}

		/// <summary>
		/// Changes a channel's PTZ camera for the user who holds it: false, with nothing changed,
		/// when PTZ was not started on the channel. The change goes to the log.
		/// </summary>
		bool ChangePtz(int _channel, string _user, string _what, Action<PtzCamera> _change)
		{
			lock (m_lock)
			{
				if (m_ptzChannel != _channel)
					return false;
				_change(PtzCameraOf(_channel));
			}
			WriteLog(_user, "PTZ camera " + (_channel + 1) + ": " + _what);
			return true;
		}

		/// <summary>Forgets a preset (its slot becomes empty); tours keep their slots.</summary>
		public bool DeletePreset(int _channel, int _slot, string _user)
		{
			return ChangePtz(_channel, _user, "preset " + (_slot + 1) + " deleted", c => c.Presets[_slot] = null);
		}

		/// <summary>Stores a preset in its slot under a name (the camera's position is kept there).</summary>
		public bool SavePreset(int _channel, int _slot, string _name, string _user)
		{
			return ChangePtz(_channel, _user, "preset " + (_slot + 1) + " saved as " + _name, c => c.Presets[_slot] = _name);
		}

		/// <summary>Renames a preset; false when the slot holds none.</summary>
		public bool RenamePreset(int _channel, int _slot, string _name, string _user)
		{
			lock (m_lock)
				if (PtzCameraOf(_channel).Presets[_slot] == null)
					return false;
			return ChangePtz(_channel, _user, "preset " + (_slot + 1) + " renamed " + _name, c => c.Presets[_slot] = _name);
		}

		/// <summary>Stores a tour in its slot (a new one, or the slot's tour renamed and changed).</summary>
		public bool SaveTour(int _channel, int _slot, string _name, int[] _presets, int _dwellTime, string _user)
		{
			return ChangePtz(_channel, _user, "tour " + (_slot + 1) + " saved as " + _name,
				c => c.Tours[_slot] = new PtzTour { Name = _name, Presets = (int[])_presets.Clone(), DwellTime = _dwellTime });
		}

		/// <summary>Sets the presets a tour visits; false when the slot holds no tour.</summary>
		public bool SetTourPresets(int _channel, int _slot, int[] _presets, string _user)
		{
			lock (m_lock)
				if (PtzCameraOf(_channel).Tours[_slot] == null)
					return false;
			return ChangePtz(_channel, _user, "tour " + (_slot + 1) + " presets set", c => c.Tours[_slot].Presets = (int[])_presets.Clone());
		}

		/// <summary>Sets a tour's dwell time; false when the slot holds no tour.</summary>
		public bool SetTourDelay(int _channel, int _slot, int _dwellTime, string _user)
		{
			lock (m_lock)
				if (PtzCameraOf(_channel).Tours[_slot] == null)
					return false;
			return ChangePtz(_channel, _user, "tour " + (_slot + 1) + " dwell time " + _dwellTime, c => c.Tours[_slot].DwellTime = _dwellTime);
		}

		/// <summary>Forgets a tour (its slot becomes empty); it stops if it runs.</summary>
		public bool DeleteTour(int _channel, int _slot, string _user)
		{
			return ChangePtz(_channel, _user, "tour " + (_slot + 1) + " deleted", c =>
			{
				c.Tours[_slot] = null;
				if (c.ActiveTour == _slot)
					c.ActiveTour = -1;
			});
		}

		/// <summary>
		/// Starts a tour (which ends a running pattern) or, with a slot of -1, stops the running
		/// one.
		/// </summary>
		public bool RunTour(int _channel, int _slot, string _user)
		{
			return ChangePtz(_channel, _user, _slot < 0 ? "tour stopped" : "tour " + (_slot + 1) + " runs", c =>
			{
				c.ActiveTour = _slot;
				if (_slot >= 0)
					c.ActivePattern = -1;
			});
		}

		/// <summary>
		/// Starts a pattern (which ends a running tour) or, with a slot of -1, stops the running
		/// one.
		/// </summary>
		public bool RunPattern(int _channel, int _slot, string _user)
		{
			return ChangePtz(_channel, _user, _slot < 0 ? "pattern stopped" : "pattern " + (_slot + 1) + " runs", c =>
			{
				c.ActivePattern = _slot;
				if (_slot >= 0)
					c.ActiveTour = -1;
			});
		}

		/// <summary>
		/// Starts recording the moves of a pattern slot (which ends a running tour or pattern) or,
		/// with a slot of -1, ends the recording; the recorded moves wait for SavePattern.
		/// </summary>
		public bool RecordPattern(int _channel, int _slot, string _user)
		{
			return ChangePtz(_channel, _user, _slot < 0 ? "pattern recording ended" : "pattern " + (_slot + 1) + " recording", c =>
			{
				c.RecordingPattern = _slot;
				if (_slot >= 0)
				{
					c.RecordedMoves.Clear();
					c.ActiveTour = c.ActivePattern = -1;
				}
			});
		}

		/// <summary>Keeps a move in the pattern being recorded; nothing when none is.</summary>
		public void RecordPatternMove(int _channel, string _move)
		{
			lock (m_lock)
				if (m_ptzChannel == _channel && PtzCameraOf(_channel).RecordingPattern >= 0)
					PtzCameraOf(_channel).RecordedMoves.Add(_move);
		}

		/// <summary>Stores a pattern in its slot under a name, with the moves last recorded.</summary>
		public bool SavePattern(int _channel, int _slot, string _name, string _user)
		{
			return ChangePtz(_channel, _user, "pattern " + (_slot + 1) + " saved as " + _name, c =>
			{
				c.Patterns[_slot] = _name;
				c.PatternMoves[_slot] = c.RecordedMoves.ToArray();
			});
		}

		/// <summary>Renames a pattern; false when the slot holds none.</summary>
		public bool RenamePattern(int _channel, int _slot, string _name, string _user)
		{
			lock (m_lock)
				if (PtzCameraOf(_channel).Patterns[_slot] == null)
					return false;
			return ChangePtz(_channel, _user, "pattern " + (_slot + 1) + " renamed " + _name, c => c.Patterns[_slot] = _name);
		}

		/// <summary>Forgets a pattern (its slot becomes empty); it stops if it runs.</summary>
		public bool DeletePattern(int _channel, int _slot, string _user)
		{
			return ChangePtz(_channel, _user, "pattern " + (_slot + 1) + " deleted", c =>
			{
				c.Patterns[_slot] = null;
				c.PatternMoves[_slot] = null;
				if (c.ActivePattern == _slot)
					c.ActivePattern = -1;
			});
		}

		/// <summary>
		/// Ends the tour or pattern that runs, as a manual move of the camera does; false when
		/// none runs (or PTZ was not started on the channel).
		/// </summary>
		public bool EndRun(int _channel, string _user)
		{
			lock (m_lock)
				if (PtzCameraOf(_channel).ActiveTour < 0 && PtzCameraOf(_channel).ActivePattern < 0)
					return false;
			return ChangePtz(_channel, _user, "tour or pattern ended by a manual move", c => c.ActiveTour = c.ActivePattern = -1);
		}

		#endregion
	}
}
