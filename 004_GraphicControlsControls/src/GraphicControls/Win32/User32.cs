/*
 * Gathers the native entry points the controls call. They cover mouse capture and focus, sending
 * messages and subclassing windows, scroll bars, thread hooks, the common file dialogs and the
 * time zone. Several imports are overloaded by parameter type, so callers can pass ints, pointers
 * or strings. SetTimeZoneInformation_Privilege is the only logic here. It opens the process token,
 * enables the time-zone privilege, calls SetTimeZoneInformation and then disables the privilege
 * again.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;

namespace GraphicControls.Win32
{
	/// <summary>
	/// user32/kernel32/comdlg32/advapi32 functions the controls call.
	/// </summary>
	public class User32
	{
		#region Delegates
		/// <summary>
		/// Window procedure, also used as the hook procedure of the common file dialogs.
		/// </summary>
		public delegate int WinProc( IntPtr hWnd, uint message, int wParam, int lParam );
		/// <summary>
		/// Delegate type for SetWindowsHookEx. The instance passed in must stay referenced for as
		/// long as the hook is installed.
		/// </summary>
		public delegate int HookProc( int nCode, IntPtr wParam, IntPtr lParam );
		#endregion

		#region Mouse capture, focus, cursor
		[DllImport("user32.dll")]
		public static extern IntPtr SetCapture( int hWnd );
		[DllImport("user32.dll")]
		public static extern IntPtr GetCapture();
		[DllImport("user32.dll")]
		public static extern bool ReleaseCapture();
		[DllImport("user32.dll")]
		public static extern IntPtr SetFocus( IntPtr hWnd );
		[DllImport("user32.dll")]
		public static extern IntPtr GetFocus();
		[DllImport("user32.dll")]
		public static extern bool GetCursorPos( ref System.Drawing.Point lpPoint );
		[DllImport("user32.dll")]
		public static extern short GetKeyState( VirtualKeyStates nVirtKey );
		#endregion

		#region Messages
		[DllImport("user32.dll")]
		public static extern int GetMessage( ref MSG lpMsg, int hWnd, uint wMsgFilterMin, uint wMsgFilterMax );
		[DllImport("user32.dll")]
		public static extern int DispatchMessage( ref MSG lpMsg );
		/// <summary>
		/// All overloads bind to the same SendMessage export. The string overload marshals lParam
		/// as a Unicode pointer that is valid only for the length of the call.
		/// </summary>
		[DllImport("user32.dll")]
		public static extern int SendMessage( IntPtr hWnd, uint msg, int wParam, int lParam );
		[DllImport("user32.dll")]
		public static extern int SendMessage( IntPtr hWnd, uint msg, uint wParam, IntPtr lParam );
		[DllImport("user32.dll")]
		public static extern int SendMessage( IntPtr hWnd, int msg, UIntPtr wParam, IntPtr lParam );
		[DllImport("user32.dll", CharSet = CharSet.Unicode)]
		public static extern int SendMessage( IntPtr hWnd, uint msg, int wParam, string lParam );
		/// <summary>
		/// Passes a message on to a window procedure saved earlier, such as the one SetWindowLong
		/// returned when it installed a managed WinProc.
		/// </summary>
		[DllImport("user32.dll")]
		public static extern int CallWindowProc( IntPtr lpPrevWndFunc, IntPtr hWnd, uint msg, int wParam, int lParam );
		#endregion

		#region Windows
		[DllImport("user32.dll")]
		public static extern IntPtr GetParent( IntPtr hWnd );
		[DllImport("user32.dll", CharSet = CharSet.Unicode)]
		public static extern IntPtr FindWindowEx( IntPtr hwndParent, IntPtr hwndChildAfter, string lpszClass, string lpszWindow );
		[DllImport("user32.dll")]
		public static extern IntPtr GetWindowLong( IntPtr hWnd, GetWindowLongFlag nIndex );
		[DllImport("user32.dll")]
		public static extern int SetWindowLong( IntPtr hWnd, int nIndex, int dwNewLong );
		/// <summary>
		/// Installs a managed window procedure and returns the previous one. The delegate must stay
		/// referenced for as long as it is installed.
		/// </summary>
		[DllImport("user32.dll")]
		public static extern IntPtr SetWindowLong( IntPtr hWnd, int nIndex, WinProc dwNewLong );
		[DllImport("ole32.dll")]
		public static extern int RevokeDragDrop( IntPtr hWnd );
		#endregion

		#region Scroll bars
		[DllImport("user32.dll")]
		public static extern int GetScrollPos( IntPtr hWnd, int nBar );
		[DllImport("user32.dll")]
		public static extern int SetScrollPos( IntPtr hWnd, int nBar, int nPos, bool bRedraw );
		[DllImport("user32.dll")]
		public static extern bool SetScrollRange( IntPtr hWnd, int nBar, int nMinPos, int nMaxPos, bool bRedraw );
		[DllImport("user32.dll")]
		public static extern bool ShowScrollBar( IntPtr hWnd, int wBar, bool bShow );
		[DllImport("user32.dll")]
		public static extern bool EnableScrollBar( IntPtr hWnd, uint wSBflags, uint wArrows );
		#endregion

		#region Hooks
		/// <summary>
		/// Returns IntPtr.Zero on failure. The handle it returns is the one UnhookWindowsHookEx and
		/// CallNextHookEx expect.
		/// </summary>
		[DllImport("user32.dll")]
		public static extern IntPtr SetWindowsHookEx( WindowsHookCodes idHook, HookProc lpfn, IntPtr hMod, int dwThreadId );
		[DllImport("user32.dll")]
		public static extern bool UnhookWindowsHookEx( IntPtr hhk );
		[DllImport("user32.dll")]
		public static extern int CallNextHookEx( IntPtr hhk, int nCode, IntPtr wParam, IntPtr lParam );
		[DllImport("kernel32.dll")]
		public static extern int GetCurrentThreadId();
		#endregion

		#region Common dialogs
		[DllImport("comdlg32.dll", CharSet = CharSet.Unicode)]
		public static extern bool GetOpenFileName( ref OPENFILENAME ofn );
		[DllImport("comdlg32.dll", CharSet = CharSet.Unicode)]
		public static extern bool GetSaveFileName( ref OPENFILENAME ofn );
		#endregion

		#region Time zone
		[DllImport("kernel32.dll", CharSet = CharSet.Unicode)]
		public static extern int GetTimeZoneInformation( out TIME_ZONE_INFORMATION lpTimeZoneInformation );
		[DllImport("kernel32.dll", CharSet = CharSet.Unicode)]
		public static extern bool SetTimeZoneInformation( ref TIME_ZONE_INFORMATION lpTimeZoneInformation );

		[DllImport("advapi32.dll", SetLastError = true)]
		private static extern bool OpenProcessToken( IntPtr processHandle, uint desiredAccess, out IntPtr tokenHandle );
		[DllImport("advapi32.dll", SetLastError = true, CharSet = CharSet.Unicode)]
		private static extern bool LookupPrivilegeValue( string lpSystemName, string lpName, out long lpLuid );
		[DllImport("advapi32.dll", SetLastError = true)]
		private static extern bool AdjustTokenPrivileges( IntPtr tokenHandle, bool disableAllPrivileges, ref TOKEN_PRIVILEGES newState, int bufferLength, IntPtr previousState, IntPtr returnLength );
		[DllImport("kernel32.dll")]
		private static extern IntPtr GetCurrentProcess();
		[DllImport("kernel32.dll")]
		private static extern bool CloseHandle( IntPtr handle );

		/// <summary>
		/// Pack = 4 puts the 64-bit Luid at offset 4, right after PrivilegeCount, which matches a
		/// single native LUID_AND_ATTRIBUTES entry. Default packing would put it at offset 8.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, Pack = 4)]
		private struct TOKEN_PRIVILEGES
		{
			public int PrivilegeCount;
			/// <summary>
			/// The LUID as one 64-bit value, filled directly by LookupPrivilegeValue.
			/// </summary>
			public long Luid;
			public int Attributes;
		}

		private const uint TOKEN_ADJUST_PRIVILEGES = 0x0020;
		private const uint TOKEN_QUERY = 0x0008;
		private const int SE_PRIVILEGE_ENABLED = 0x0002;

		/// <summary>
		/// Sets the computer's time zone: enables the time-zone privilege of this process, sets the
		/// zone, then drops the privilege again. Returns false when the zone could not be set.
		/// </summary>
		public static bool SetTimeZoneInformation_Privilege( ref TIME_ZONE_INFORMATION lpTimeZoneInformation )
		{
			IntPtr token;
			// If the token cannot be opened, returns false without touching the zone. The try
			// block has not started yet, so no handle is closed.
			if (!OpenProcessToken(GetCurrentProcess(), TOKEN_ADJUST_PRIVILEGES | TOKEN_QUERY, out token))
				return false;
			try
			{
				TOKEN_PRIVILEGES tp = new TOKEN_PRIVILEGES();
				tp.PrivilegeCount = 1;
				tp.Attributes = SE_PRIVILEGE_ENABLED;
				// The null system name resolves the privilege name to its LUID on the local
				// computer.
				if (!LookupPrivilegeValue(null, "SeTimeZonePrivilege", out tp.Luid))
					return false;
				// The returned flag is not read, so whether the change took effect shows only in
				// SetTimeZoneInformation's own result.
				AdjustTokenPrivileges(token, false, ref tp, 0, IntPtr.Zero, IntPtr.Zero);
				bool result = SetTimeZoneInformation(ref lpTimeZoneInformation);
				// Attributes 0 disables the same privilege again, so it is enabled only for the
				// one SetTimeZoneInformation call.
				tp.Attributes = 0;
				AdjustTokenPrivileges(token, false, ref tp, 0, IntPtr.Zero, IntPtr.Zero);
				return result;
			}
			finally
			{
				// Runs on every path once the token is open, including the early false return
				// after LookupPrivilegeValue.
				CloseHandle(token);
			}
		}
		#endregion
	}
}
