using System;
using System.Runtime.InteropServices;

namespace CSEnvironment
{
	/// <summary>
	/// Header-control and custom-draw declarations (commctrl.h) used to draw the sort glyph and
	/// shade the sorted column of a list view, and a memory copy for frame buffers.
	/// </summary>
	public class Win32
	{
		#region Constants

		/// <summary>Custom-draw stages (CDDS_*).</summary>
		[Flags]
		public enum CDDS : int
		{
			PREPAINT = 0x00000001,
			ITEM = 0x00010000,
			SUBITEM = 0x00020000,
		}

		/// <summary>Custom-draw replies (CDRF_*). Item and subitem notifications share one bit.</summary>
		public enum CDRF : int
		{
			NOTIFYITEMDRAW = 0x00000020,
			NOTIFYSUBITEMDRAW = NOTIFYITEMDRAW,
		}

		/// <summary>Header item format flags (HDF_*).</summary>
		[Flags]
		public enum HDF : int
		{
			SORTDOWN = 0x0200,
			SORTUP = 0x0400,
			IMAGE = 0x0800,
		}

		/// <summary>Header item mask flags (HDI_*).</summary>
		[Flags]
		public enum HDI : int
		{
			FORMAT = 0x0004,
		}

		/// <summary>Header messages (HDM_*, the Unicode forms).</summary>
		public enum HDM : int
		{
			GETITEMRECT = 0x1200 + 7,
			GETITEM = 0x1200 + 11,
			SETITEM = 0x1200 + 12,
		}

		/// <summary>Window messages.</summary>
		public enum WM : int
		{
			ERASEBKGND = 0x0014,
		}

		/// <summary>Notification codes (NM_*).</summary>
		public enum NM : int
		{
			CUSTOMDRAW = -12,
		}

		#endregion

		#region Structures

		[StructLayout(LayoutKind.Sequential)]
		public struct RECT
		{
			public int left;
			public int top;
			public int right;
			public int bottom;
		}

		[StructLayout(LayoutKind.Sequential)]
		public struct NMHDR
		{
			public IntPtr hwndFrom;
			public IntPtr idFrom;
			public NM code;
		}

		[StructLayout(LayoutKind.Sequential)]
		public struct NMHEADER
		{
			public NMHDR hdr;
			public int iItem;
			public int iButton;
			public IntPtr pitem;
		}

		[StructLayout(LayoutKind.Sequential)]
		public struct NMCUSTOMDRAW
		{
			public NMHDR hdr;
			public CDDS dwDrawStage;
			public IntPtr hdc;
			public RECT rc;
			private IntPtr m_dwItemSpec;
			public int uItemState;
			public IntPtr lItemlParam;

			/// <summary>Index of the item being drawn.</summary>
			public int dwItemSpec { get { return (int)m_dwItemSpec; } }
		}

		[StructLayout(LayoutKind.Sequential)]
		public struct NMLVCUSTOMDRAW
		{
			public NMCUSTOMDRAW nmcd;
			public int clrText;
			public int clrTextBk;
			public int iSubItem;
		}

		[StructLayout(LayoutKind.Sequential)]
		public struct HDITEM
		{
			public HDI mask;
			public int cxy;
			public IntPtr pszText;
			public IntPtr hbm;
			public int cchTextMax;
			public HDF fmt;
			public IntPtr lParam;
			public int iImage;
			public int iOrder;
			public uint type;
			public IntPtr pvFilter;
			public uint state;
		}

		#endregion

		#region Functions

		[DllImport("user32.dll")]
		public static extern IntPtr GetDlgItem(IntPtr hDlg, int nIDDlgItem);

		[DllImport("user32.dll", CharSet = CharSet.Unicode)]
		public static extern IntPtr SendMessage(IntPtr hWnd, HDM msg, int wParam, ref HDITEM lParam);

		[DllImport("user32.dll", CharSet = CharSet.Unicode)]
		public static extern IntPtr SendMessage(IntPtr hWnd, HDM msg, int wParam, ref RECT lParam);

		/// <summary>
		/// Copies count bytes from src to dst (the areas must not overlap).
		/// </summary>
		public static unsafe void memcpy(void* dst, void* src, int count)
		{
			Buffer.MemoryCopy(src, dst, count, count);
		}

		#endregion
	}
}
