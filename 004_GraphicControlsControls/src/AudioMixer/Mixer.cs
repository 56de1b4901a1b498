/*
 * Wraps the winmm mixer API for the first mixer device. Mixers opens device 0 twice, once for the
 * speakers destination and once for the wave-in destination. Each Mixer then lists that
 * destination's line and every source line connected to it. Each MixerLine looks up its volume and
 * mute controls once, and reads or writes their values through MixerNative on every property
 * access; MixerNative fills the native structures and frees its unmanaged buffers. Each Mixer also
 * owns a hidden message window that it hands to mixerOpen, so the system's change notifications
 * reach WndProc and become MixerLineChanged events for the matching line.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace GraphicControls.Controls.AudioMixer
{
	#region Enumerations
	/// <summary>
	/// Result codes of the winmm mixer functions.
	/// </summary>
	public enum MMErrors : int
	{
		/// <summary>
		/// Check treats only this value as success and throws a MixerException for any other code;
		/// codes not listed here print as their number in the message.
		/// </summary>
		NOERROR					= 0,
		MMSYSERR_ERROR			= 1,
		MMSYSERR_BADDEVICEID	= 2,
		MMSYSERR_NOTENABLED		= 3,
		MMSYSERR_ALLOCATED		= 4,
		MMSYSERR_INVALHANDLE	= 5,
		MMSYSERR_NODRIVER		= 6,
		MMSYSERR_NOMEM			= 7,
		MMSYSERR_NOTSUPPORTED	= 8,
		MMSYSERR_INVALFLAG		= 10,
		MMSYSERR_INVALPARAM		= 11,
		MIXERR_INVALLINE		= 1024,
		MIXERR_INVALCONTROL		= 1025,
		MIXERR_INVALVALUE		= 1026,
	}
	#endregion

	/// <summary>
	/// The computer's first mixer seen from both sides: Playback (the speakers destination) and
	/// Recording (the wave-in destination).
	/// </summary>
	public class Mixers
	{
		private Mixer playback;
		private Mixer recording;

		/// <summary>
		/// Both Mixer constructors run here and each throws MixerException if device 0 cannot be
		/// opened or lacks that destination, so a Mixers object is never created with only one
		/// side.
		/// </summary>
		public Mixers()
		{
			playback = new Mixer(0, MixerNative.MIXERLINE_COMPONENTTYPE_DST_SPEAKERS);
			recording = new Mixer(0, MixerNative.MIXERLINE_COMPONENTTYPE_DST_WAVEIN);
		}

		public Mixer Playback	{ get { return playback; } }
		public Mixer Recording	{ get { return recording; } }
	}

	/// <summary>
	/// One destination of a mixer device with its lines: the destination itself first (the master
	/// volume), then its sources. MixerLineChanged is raised when the system reports a change of
	/// a line's volume or mute.
	/// </summary>
	public class Mixer : NativeWindow
	{
		public delegate void MixerLineChangeHandler(Mixer mixer, MixerLine line);

		public event MixerLineChangeHandler MixerLineChanged;

		/// <summary>
		/// The winmm mixer handle from mixerOpen. This is not NativeWindow.Handle, which is the
		/// notification window. It is closed only in the finalizer.
		/// </summary>
		private IntPtr handle;
		/// <summary>
		/// Index 0 is always the destination line. Sources follow in source-index order, and any
		/// source whose info query failed is left out.
		/// </summary>
		private ArrayList lines = new ArrayList();

		internal Mixer(int deviceId, uint componentType)
		{
			// The window must exist before mixerOpen, because its handle is passed as the callback
			// target with CALLBACK_WINDOW; without it no change messages would reach WndProc.
			CreateHandle(new CreateParams());
			MixerNative.Check(MixerNative.mixerOpen(out handle, (uint)deviceId, Handle, IntPtr.Zero, MixerNative.CALLBACK_WINDOW));
			MixerNative.MIXERLINE destination = MixerNative.NewLine();
			destination.dwComponentType = componentType;
			// Looks the destination up by component type instead of by index. The call fills
			// dwDestination, dwLineID and cConnections, which the loop below depends on; a device
			// without that destination throws here.
			MixerNative.Check(MixerNative.mixerGetLineInfo(handle, ref destination, MixerNative.MIXER_OBJECTF_HMIXER | MixerNative.MIXER_GETLINEINFOF_COMPONENTTYPE));
			lines.Add(new MixerLine(this, destination));
			// A source is addressed by the pair (dwDestination, i), so a destination with 3
			// connections queries sources 0, 1 and 2.
			for (uint i = 0; i < destination.cConnections; i++)
			{
				MixerNative.MIXERLINE source = MixerNative.NewLine();
				source.dwDestination = destination.dwDestination;
				source.dwSource = i;
				// A failed source query is skipped without an error, so Lines.Count can be lower
				// than cConnections + 1.
				if (MixerNative.mixerGetLineInfo(handle, ref source, MixerNative.MIXER_OBJECTF_HMIXER | MixerNative.MIXER_GETLINEINFOF_SOURCE) == 0)
					lines.Add(new MixerLine(this, source));
			}
		}

		internal IntPtr MixerHandle
		{
			get { return handle; }
		}

		/// <summary>Lines of this destination (MixerLine items).</summary>
		public MixerLines Lines
		{
			// The wrapper holds this live list itself, not a copy, and has no members that change
			// it.
			get { return new MixerLines(lines); }
		}

		protected override void WndProc(ref Message m)
		{
			// lParam carries the ID of the changed control or line. A control change matches the
			// line that owns a volume or mute control with that ID; a line change matches by line
			// ID.
			if (m.Msg == MixerNative.MM_MIXM_CONTROL_CHANGE || m.Msg == MixerNative.MM_MIXM_LINE_CHANGE)
			{
				uint id = (uint)m.LParam.ToInt64();
				// Only the first matching line is reported. A change to a control other than the
				// volume or mute controls looked up here matches no line and raises nothing.
				foreach (MixerLine line in lines)
				{
					if (line.HasControl(id) || line.LineId == id)
					{
						if (MixerLineChanged != null)
							MixerLineChanged(this, line);
						break;
					}
				}
			}
			// Every message is passed on to the default processing, whether or not it was handled
			// above.
			base.WndProc(ref m);
		}

		/// <summary>
		/// There is no explicit close, so the mixer handle stays open for as long as the Mixer is
		/// reachable and is released only when the object is collected.
		/// </summary>
		~Mixer()
		{
			if (handle != IntPtr.Zero)
				MixerNative.mixerClose(handle);
		}
	}

	/// <summary>
	/// Read-only list of the lines of a Mixer.
	/// </summary>
	public class MixerLines
	{
		private ArrayList lines;

		/// <summary>
		/// Keeps a reference to the mixer's own list. The indexer throws
		/// ArgumentOutOfRangeException for an index outside 0..Count-1.
		/// </summary>
		internal MixerLines(ArrayList _lines)
		{
			lines = _lines;
		}

		public int Count				{ get { return lines.Count; } }
		public MixerLine this[int index]	{ get { return (MixerLine)lines[index]; } }
	}

	/// <summary>
	/// One mixer line: its name, its volume between VolumeMin and VolumeMax, and its mute switch.
	/// A line without a volume or mute control reads 0 / false and ignores writes.
	/// </summary>
	public class MixerLine
	{
		private Mixer mixer;
		private MixerNative.MIXERLINE line;
		private MixerNative.MIXERCONTROL volumeControl;
		private MixerNative.MIXERCONTROL muteControl;
		private bool hasVolume;
		private bool hasMute;

		/// <summary>
		/// Each control is looked up once. When the line has no control of a type, GetControl
		/// returns false, the flag stays false, and every later access falls back to the defaults.
		/// </summary>
		internal MixerLine(Mixer _mixer, MixerNative.MIXERLINE _line)
		{
			mixer = _mixer;
			line = _line;
			hasVolume = MixerNative.GetControl(mixer.MixerHandle, line.dwLineID, MixerNative.MIXERCONTROL_CONTROLTYPE_VOLUME, out volumeControl);
			hasMute = MixerNative.GetControl(mixer.MixerHandle, line.dwLineID, MixerNative.MIXERCONTROL_CONTROLTYPE_MUTE, out muteControl);
		}

		internal uint LineId
		{
			get { return line.dwLineID; }
		}

		/// <summary>
		/// Mixer.WndProc uses this to route a control notification. The has-flags stop a zeroed
		/// control struct from matching ID 0.
		/// </summary>
		internal bool HasControl(uint controlId)
		{
			return (hasVolume && volumeControl.dwControlID == controlId) || (hasMute && muteControl.dwControlID == controlId);
		}

		public string Name
		{
			get { return line.szName; }
		}

		public int VolumeMin
		{
			get { return hasVolume ? volumeControl.lMinimum : 0; }
		}

		public int VolumeMax
		{
			get { return hasVolume ? volumeControl.lMaximum : 0; }
		}

		public int Volume
		{
			// Details asks for a single channel value, so one number stands for the whole line.
			get { return hasVolume ? MixerNative.GetValue(mixer.MixerHandle, volumeControl.dwControlID) : 0; }
			set
			{
				if (!hasVolume)
					return;
				// Clamps the value into the control's range before writing. With a range of
				// 0..65535, -10 becomes 0 and 70000 becomes 65535.
				int v = Math.Max(VolumeMin, Math.Min(VolumeMax, value));
				MixerNative.SetValue(mixer.MixerHandle, volumeControl.dwControlID, v);
			}
		}

		public bool Mute
		{
			// Any nonzero control value reads as muted. A line without a mute control always reads
			// as not muted.
			get { return hasMute && MixerNative.GetValue(mixer.MixerHandle, muteControl.dwControlID) != 0; }
			set
			{
				if (hasMute)
					MixerNative.SetValue(mixer.MixerHandle, muteControl.dwControlID, value ? 1 : 0);
			}
		}
	}

	/// <summary>
	/// winmm mixer declarations.
	/// </summary>
	internal class MixerNative
	{
		public const uint MIXERLINE_COMPONENTTYPE_DST_SPEAKERS	= 4;
		public const uint MIXERLINE_COMPONENTTYPE_DST_WAVEIN	= 7;
		public const uint MIXER_OBJECTF_HMIXER					= 0x80000000;
		public const uint MIXER_GETLINEINFOF_SOURCE				= 1;
		public const uint MIXER_GETLINEINFOF_COMPONENTTYPE		= 3;
		public const uint MIXER_GETLINECONTROLSF_ONEBYTYPE		= 2;
		public const uint MIXERCONTROL_CONTROLTYPE_VOLUME		= 0x50030001;
		public const uint MIXERCONTROL_CONTROLTYPE_MUTE			= 0x20010002;
		public const uint CALLBACK_WINDOW						= 0x00010000;
		public const int MM_MIXM_LINE_CHANGE					= 0x3D0;
		public const int MM_MIXM_CONTROL_CHANGE					= 0x3D1;

		/// <summary>
		/// Sequential Unicode layout, matching the Unicode import of mixerGetLineInfo. cbStruct
		/// must hold the marshalled size before each call, which NewLine sets.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
		public struct MIXERLINE
		{
			public uint cbStruct;
			public uint dwDestination;
			public uint dwSource;
			public uint dwLineID;
			public uint fdwLine;
			public IntPtr dwUser;
			public uint dwComponentType;
			public uint cChannels;
			public uint cConnections;
			public uint cControls;
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)] public string szShortName;
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)] public string szName;
			public uint dwType;
			public uint dwDeviceID;
			public ushort wMid;
			public ushort wPid;
			public uint vDriverVersion;
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)] public string szPname;
		}

		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
		public struct MIXERCONTROL
		{
			public uint cbStruct;
			public uint dwControlID;
			public uint dwControlType;
			public uint fdwControl;
			public uint cMultipleItems;
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)] public string szShortName;
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)] public string szName;
			public int lMinimum;
			public int lMaximum;
			/// <summary>
			/// The reserved bounds and the metrics are laid out as fixed arrays so the marshalled
			/// size covers the whole native struct; of the bounds, only lMinimum and lMaximum are
			/// read.
			/// </summary>
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)] public uint[] boundsReserved;
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)] public uint[] metrics;
		}

		[StructLayout(LayoutKind.Sequential)]
		public struct MIXERLINECONTROLS
		{
			public uint cbStruct;
			public uint dwLineID;
			public uint dwControlType;
			public uint cControls;
			public uint cbmxctrl;
			/// <summary>
			/// Points at an unmanaged buffer of cbmxctrl bytes per control, which GetControl
			/// allocates and frees.
			/// </summary>
			public IntPtr pamxctrl;
		}

		[StructLayout(LayoutKind.Sequential)]
		public struct MIXERCONTROLDETAILS
		{
			public uint cbStruct;
			public uint dwControlID;
			public uint cChannels;
			public IntPtr hwndOwner;
			public uint cbDetails;
			public IntPtr paDetails;
		}

		[DllImport("winmm.dll")]
		public static extern int mixerOpen(out IntPtr phmx, uint uMxId, IntPtr dwCallback, IntPtr dwInstance, uint fdwOpen);
		[DllImport("winmm.dll")]
		public static extern int mixerClose(IntPtr hmx);
		[DllImport("winmm.dll", CharSet = CharSet.Unicode)]
		public static extern int mixerGetLineInfo(IntPtr hmxobj, ref MIXERLINE pmxl, uint fdwInfo);
		[DllImport("winmm.dll", CharSet = CharSet.Unicode)]
		public static extern int mixerGetLineControls(IntPtr hmxobj, ref MIXERLINECONTROLS pmxlc, uint fdwControls);
		[DllImport("winmm.dll")]
		public static extern int mixerGetControlDetails(IntPtr hmxobj, ref MIXERCONTROLDETAILS pmxcd, uint fdwDetails);
		[DllImport("winmm.dll")]
		public static extern int mixerSetControlDetails(IntPtr hmxobj, ref MIXERCONTROLDETAILS pmxcd, uint fdwDetails);

		/// <summary>
		/// Turns any nonzero winmm result into a MixerException that carries the code. The message
		/// uses the enum name, so 1024 gives "Mixer error MIXERR_INVALLINE".
		/// </summary>
		public static void Check(int result)
		{
			if (result != 0)
				throw new MixerException((MMErrors)result, "Mixer error " + ((MMErrors)result).ToString());
		}

		public static MIXERLINE NewLine()
		{
			MIXERLINE line = new MIXERLINE();
			line.cbStruct = (uint)Marshal.SizeOf(typeof(MIXERLINE));
			return line;
		}

		/// <summary>
		/// Asks for the single control of the given type on the line (ONEBYTYPE), into a buffer
		/// sized for one MIXERCONTROL. A failure returns false instead of throwing, because lines
		/// without a volume or mute control are normal; control is then a zeroed struct.
		/// </summary>
		public static bool GetControl(IntPtr mixer, uint lineId, uint controlType, out MIXERCONTROL control)
		{
			control = new MIXERCONTROL();
			int size = Marshal.SizeOf(typeof(MIXERCONTROL));
			IntPtr buffer = Marshal.AllocHGlobal(size);
			try
			{
				MIXERLINECONTROLS controls = new MIXERLINECONTROLS();
				controls.cbStruct = (uint)Marshal.SizeOf(typeof(MIXERLINECONTROLS));
				controls.dwLineID = lineId;
				controls.dwControlType = controlType;
				controls.cControls = 1;
				controls.cbmxctrl = (uint)size;
				controls.pamxctrl = buffer;
				if (mixerGetLineControls(mixer, ref controls, MIXER_OBJECTF_HMIXER | MIXER_GETLINECONTROLSF_ONEBYTYPE) != 0)
					return false;
				control = (MIXERCONTROL)Marshal.PtrToStructure(buffer, typeof(MIXERCONTROL));
				return true;
			}
			finally
			{
				// Runs on every path, including the early false return and an exception while
				// marshalling.
				Marshal.FreeHGlobal(buffer);
			}
		}

		/// <summary>
		/// cChannels = 1 with cbDetails = 4 describes one 32-bit value per call. The same layout
		/// serves both the volume value and the 0/1 mute value.
		/// </summary>
		private static MIXERCONTROLDETAILS Details(uint controlId, IntPtr value)
		{
			MIXERCONTROLDETAILS details = new MIXERCONTROLDETAILS();
			details.cbStruct = (uint)Marshal.SizeOf(typeof(MIXERCONTROLDETAILS));
			details.dwControlID = controlId;
			details.cChannels = 1;
			details.cbDetails = 4;
			details.paDetails = value;
			return details;
		}

		/// <summary>
		/// Unlike GetControl, this throws through Check when the query fails.
		/// </summary>
		public static int GetValue(IntPtr mixer, uint controlId)
		{
			IntPtr value = Marshal.AllocHGlobal(4);
			try
			{
				MIXERCONTROLDETAILS details = Details(controlId, value);
				Check(mixerGetControlDetails(mixer, ref details, MIXER_OBJECTF_HMIXER));
				return Marshal.ReadInt32(value);
			}
			finally
			{
				Marshal.FreeHGlobal(value);
			}
		}

		public static void SetValue(IntPtr mixer, uint controlId, int v)
		{
			IntPtr value = Marshal.AllocHGlobal(4);
			try
			{
				Marshal.WriteInt32(value, v);
				MIXERCONTROLDETAILS details = Details(controlId, value);
				Check(mixerSetControlDetails(mixer, ref details, MIXER_OBJECTF_HMIXER));
			}
			finally
			{
				Marshal.FreeHGlobal(value);
			}
		}
	}
}
