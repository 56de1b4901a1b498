/*
 * Declares the Win32 structures and constant sets that the GraphicControls interop code passes to
 * the system and reads back. Each struct is laid out sequentially, so its fields marshal in
 * declaration order. TIME_ZONE_INFORMATION is the only one with behaviour of its own: it compares
 * field by field, so two zones can be compared by value.
 */
using System;
using System.Runtime.InteropServices;

namespace GraphicControls.Win32
{
	#region Structures
	[StructLayout(LayoutKind.Sequential)]
	public struct POINT
	{
		public int x;
		public int y;
	}

	[StructLayout(LayoutKind.Sequential)]
	public struct MSG
	{
		public IntPtr hwnd;
		public int message;
		public IntPtr wParam;
		public IntPtr lParam;
		public int time;
		public POINT pt;
	}

	[StructLayout(LayoutKind.Sequential)]
	public struct NMHDR
	{
		public IntPtr hwndFrom;
		/// <summary>
		/// UIntPtr keeps idFrom pointer-sized, so the code field after it lands at the right offset
		/// in both 32-bit and 64-bit processes.
		/// </summary>
		public UIntPtr idFrom;
		public int code;
	}

	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
	public struct TBBUTTONINFO
	{
		/// <summary>
		/// Must hold the marshalled size of this struct before it is sent. dwMask, built from
		/// ButtonInfoFlags, tells which of the fields below are read or written.
		/// </summary>
		public int cbSize;
		public uint dwMask;
		public int idCommand;
		public int iImage;
		/// <summary>
		/// Holds ButtonStateFlags bits, which is why that enum is byte-based.
		/// </summary>
		public byte fsState;
		public byte fsStyle;
		public short cx;
		public IntPtr lParam;
		/// <summary>
		/// Kept as a pointer, so the caller owns a buffer of cchText characters that the toolbar
		/// can fill when text is read back.
		/// </summary>
		public IntPtr pszText;
		public int cchText;
	}

	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
	public struct OPENFILENAME
	{
		/// <summary>
		/// Set to the marshalled size of this struct before calling GetOpenFileName or
		/// GetSaveFileName.
		/// </summary>
		public int lStructSize;
		public IntPtr hwndOwner;
		public IntPtr hInstance;
		public string lpstrFilter;
		public string lpstrCustomFilter;
		public int nMaxCustFilter;
		public int nFilterIndex;
		public string lpstrFile;
		public int nMaxFile;
		public string lpstrFileTitle;
		public int nMaxFileTitle;
		public string lpstrInitialDir;
		public string lpstrTitle;
		public int Flags;
		public short nFileOffset;
		public short nFileExtension;
		public string lpstrDefExt;
		public IntPtr lCustData;
		/// <summary>
		/// A managed delegate handed to native code; the instance must stay referenced while the
		/// dialog is open, or it may be collected while the system still calls it.
		/// </summary>
		public User32.WinProc lpfnHook;
		public string lpTemplateName;
		public IntPtr pvReserved;
		public int dwReserved;
		public int FlagsEx;
	}

	[StructLayout(LayoutKind.Sequential)]
	public struct SYSTEMTIME
	{
		public short wYear;
		public short wMonth;
		public short wDayOfWeek;
		public short wDay;
		public short wHour;
		public short wMinute;
		public short wSecond;
		public short wMilliseconds;
	}

	/// <summary>
	/// Win32 TIME_ZONE_INFORMATION. Two values are equal when every field is equal.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
	public struct TIME_ZONE_INFORMATION
	{
		public int Bias;
		/// <summary>
		/// Fixed 32-character buffers embedded in the struct; under CharSet.Unicode each one takes
		/// 64 bytes.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
		public string StandardName;
		public SYSTEMTIME StandardDate;
		public int StandardBias;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
		public string DaylightName;
		public SYSTEMTIME DaylightDate;
		public int DaylightBias;

		public static bool operator ==( TIME_ZONE_INFORMATION a, TIME_ZONE_INFORMATION b )
		{
			// The names compare as strings, and the SYSTEMTIME fields compare through
			// ValueType.Equals, which checks every field. Two zones that differ only in
			// DaylightDate.wHour are therefore unequal.
			return a.Bias == b.Bias && a.StandardName == b.StandardName && a.StandardDate.Equals(b.StandardDate) &&
				a.StandardBias == b.StandardBias && a.DaylightName == b.DaylightName &&
				a.DaylightDate.Equals(b.DaylightDate) && a.DaylightBias == b.DaylightBias;
		}

		public static bool operator !=( TIME_ZONE_INFORMATION a, TIME_ZONE_INFORMATION b )
		{
			return !(a == b);
		}

		public override bool Equals( object obj )
		{
			// Returns false for null or for any other type before casting, so the unboxing cast
			// cannot throw.
			return (obj is TIME_ZONE_INFORMATION) && this == (TIME_ZONE_INFORMATION)obj;
		}

		public override int GetHashCode()
		{
			// Only the three biases are hashed, and equal values always share them. Zones with the
			// same biases but different names share a hash: Bias -60, StandardBias 0 and
			// DaylightBias -60 give 0 whatever the names are.
			return Bias ^ StandardBias ^ DaylightBias;
		}
	}
	#endregion

	#region Enumerations
	/// <summary>
	/// Window messages.
	/// </summary>
	public enum Messages : int
	{
		WM_NULL				= 0x0000,
		WM_CREATE			= 0x0001,
		WM_DESTROY			= 0x0002,
		WM_MOVE				= 0x0003,
		WM_SIZE				= 0x0005,
		WM_SETFOCUS			= 0x0007,
		WM_KILLFOCUS		= 0x0008,
		WM_PAINT			= 0x000F,
		WM_CLOSE			= 0x0010,
		WM_ERASEBKGND		= 0x0014,
		WM_NOTIFY			= 0x004E,
		WM_CONTEXTMENU		= 0x007B,
		WM_NCHITTEST		= 0x0084,
		WM_KEYDOWN			= 0x0100,
		WM_KEYUP			= 0x0101,
		WM_CHAR				= 0x0102,
		WM_SYSKEYDOWN		= 0x0104,
		WM_INITDIALOG		= 0x0110,
		WM_COMMAND			= 0x0111,
		WM_TIMER			= 0x0113,
		WM_HSCROLL			= 0x0114,
		WM_VSCROLL			= 0x0115,
		WM_MOUSEMOVE		= 0x0200,
		WM_LBUTTONDOWN		= 0x0201,
		WM_LBUTTONUP		= 0x0202,
		WM_LBUTTONDBLCLK	= 0x0203,
		WM_RBUTTONDOWN		= 0x0204,
		WM_RBUTTONUP		= 0x0205,
		WM_MOUSEWHEEL		= 0x020A,
	}

	public enum VirtualKeyStates : int
	{
		VK_BACK		= 0x08,
		VK_TAB		= 0x09,
		VK_RETURN	= 0x0D,
		VK_SHIFT	= 0x10,
		VK_CONTROL	= 0x11,
		VK_ESCAPE	= 0x1B,
		VK_DELETE	= 0x2E,
		VK_C		= 0x43,
		VK_V		= 0x56,
		VK_X		= 0x58,
	}

	/// <summary>
	/// Results of WM_NCHITTEST.
	/// </summary>
	public enum HitTestValues : int
	{
		HTERROR			= -2,
		HTTRANSPARENT	= -1,
		HTNOWHERE		= 0,
		HTCLIENT		= 1,
		HTCAPTION		= 2,
		HTLEFT			= 10,
		HTRIGHT			= 11,
		HTTOP			= 12,
		HTTOPLEFT		= 13,
		HTTOPRIGHT		= 14,
		HTBOTTOM		= 15,
		HTBOTTOMLEFT	= 16,
		HTBOTTOMRIGHT	= 17,
	}

	public enum WindowsHookCodes : int
	{
		WH_KEYBOARD		= 2,
		WH_GETMESSAGE	= 3,
		WH_MOUSE		= 7,
	}

	public enum GetWindowLongFlag : int
	{
		/// <summary>
		/// Negative offsets. GetWindowLong takes this enum directly, while SetWindowLong takes a
		/// plain int, so callers cast.
		/// </summary>
		GWL_WNDPROC		= -4,
		GWL_HINSTANCE	= -6,
		GWL_ID			= -12,
		GWL_STYLE		= -16,
		GWL_EXSTYLE		= -20,
	}

	public enum CommonDlgMsgs : uint
	{
		/// <summary>
		/// CDM_GETSPEC has the same value as CDM_FIRST. The others are offsets from it:
		/// CDM_GETFILEPATH is CDM_FIRST + 1 and CDM_HIDECONTROL is CDM_FIRST + 5.
		/// </summary>
		CDM_FIRST			= 0x0464,
		CDM_GETSPEC			= 0x0464,
		CDM_GETFILEPATH		= 0x0465,
		CDM_GETFOLDERPATH	= 0x0466,
		CDM_HIDECONTROL		= 0x0469,
	}

	[Flags]
	public enum ButtonInfoFlags : uint
	{
		/// <summary>
		/// Flag values are combined with | into dwMask of TBBUTTONINFO.
		/// </summary>
		TBIF_IMAGE		= 0x0001,
		TBIF_TEXT		= 0x0002,
		TBIF_STATE		= 0x0004,
		TBIF_STYLE		= 0x0008,
		TBIF_COMMAND	= 0x0020,
	}

	[Flags]
	public enum ButtonStateFlags : byte
	{
		TBSTATE_CHECKED			= 0x01,
		TBSTATE_PRESSED			= 0x02,
		TBSTATE_ENABLED			= 0x04,
		TBSTATE_HIDDEN			= 0x08,
		TBSTATE_INDETERMINATE	= 0x10,
	}
	#endregion
}
