using System;
using System.Runtime.InteropServices;

namespace CSEnvironment
{
	/// <summary>
	/// The user32 functions the controls call directly, with the window messages they handle.
	/// </summary>
	public class WindowsAPI
	{
		/// <summary>
		/// Window message numbers, as winuser.h defines them.
		/// </summary>
		public enum WM_MESSAGES : int
		{
			WM_PAINT = 0x000F,
			WM_ERASEBKGND = 0x0014,
			WM_NCHITTEST = 0x0084,
			WM_NCPAINT = 0x0085,
			WM_PRINTCLIENT = 0x0318,
		}

		[DllImport("user32.dll")]
		public static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);

		[DllImport("user32.dll")]
		public static extern bool SetForegroundWindow(IntPtr hWnd);

		/// <summary>
		/// Shows the window in the given state (1: SW_SHOWNORMAL) without waiting for it.
		/// </summary>
		[DllImport("user32.dll")]
		public static extern bool ShowWindowAsync(IntPtr hWnd, int nCmdShow);

		/// <summary>
		/// Device context of the whole window, non-client area included. Release it with ReleaseDC.
		/// </summary>
		[DllImport("user32.dll")]
		public static extern IntPtr GetWindowDC(IntPtr hWnd);

		[DllImport("user32.dll")]
		public static extern int ReleaseDC(IntPtr hWnd, IntPtr hDC);
	}
}
