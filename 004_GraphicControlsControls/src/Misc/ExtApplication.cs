/*
 * Finds, launches, focuses and closes an external program's top-level window through Win32 calls,
 * identified by the class name and title given to a constructor or Init, with the executable path
 * used when no window is found. Most methods start with GetInstanceHandle, or GetInstanceHandle2WA
 * for the variant whose title may end in " (Online)" or " (Offline)", and then send window
 * messages to the handle they get. The dialog type chosen at setup decides how UnloadApplication
 * closes the window. Two EnumWindows callbacks, kept in instance fields, end dialogs or close
 * windows that belong to the calling process.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;


namespace GraphicControls.Controls.Misc
{
	public class ExtApplication: System.Diagnostics.Process
	{

		public const int WM_SYSCOMMAND			= 0x0112;
		public const int SC_CLOSE				= 0xF060;

		public const int SW_SHOW				= 5;
		private const int SW_HIDE				= 0;
		private const int SW_RESTORE			= 9;
		private const int SW_SHOWDEFAULT		= 10;
		private const int SW_MINIMIZE			= 6;

		private const int WM_CSHARPDLG_CLOSE	= 0xF060;
		private const int BTN_YES_ID			= 6;
		private const int BTN_NO_ID				= 7;
		private const int BN_CLICKED			= 0;

		private const int WM_COMMAND	 		= 0x0111;
		private const int BM_CLICK				= 0x00F5;

		private const int WM_USER_EXIT		    = 0x150A;
		private const int WM_CLOSE				= 0x10;

		private string strPath;
		private string strClassName;
		private string strTitle;
		private DIALOG_TYPE nTypeOfDialog;

		[DllImport("user32.dll")]
		private static extern bool IsWindowVisible(IntPtr hWnd);
		[DllImport("user32.dll")]
		private static extern int GetWindowText(IntPtr hWnd, StringBuilder lpClassName, int nMaxCount);

		[DllImport("kernel32.dll", SetLastError = true)]
		public static extern int WinExec(string strPath, int nShow);
		
		[DllImport("user32", CharSet = CharSet.Auto)]
		public static extern IntPtr FindWindow(IntPtr hWnd, string lpsz);

		[DllImport("user32", CharSet = CharSet.Auto)]
		public static extern IntPtr FindWindowEx(IntPtr hWnd1,IntPtr hWnd2,string lpsz1, string lpsz2);

		[DllImport("user32.dll", CharSet = CharSet.Auto)]
		public static extern int SendMessage(IntPtr hWnd, int msg, int wParam, int lParam);
		
		[DllImport("User32.dll", CharSet = CharSet.Auto)]
		private static extern int ShowWindow(IntPtr hwnd, int nCmdShow);
		
		[DllImport("User32.dll", CharSet = CharSet.Auto)]
		private static extern int SetForegroundWindow(IntPtr hwnd);
		
		[DllImport("User32.dll", CharSet = CharSet.Auto)]
		private static extern IntPtr GetDlgItem(IntPtr hwnd, int nCtrlID);
		
		[DllImport("User32.dll", CharSet = CharSet.Auto)]
		private static extern bool EndDialog(IntPtr hwnd, int nCtrlID);

		[DllImport("User32.dll", CharSet = CharSet.Auto)]
		private static extern int SetActiveWindow(IntPtr hwnd);
		
		[DllImport("kernel32.dll")]
		private static extern uint GetCurrentProcessId();
		
		[DllImport("user32.dll")]
		private static extern uint GetWindowThreadProcessId(IntPtr hWnd, ref uint lpdwProcessId);

		[DllImport("user32.dll")]
		private static extern bool EnumWindows(Delegate lpEnumFunc, int lParam);

		[DllImport("user32.dll")]
		private static extern int GetClassName(IntPtr hWnd, StringBuilder lpClassName, int nMaxCount);

		[DllImport("User32.dll", CharSet = CharSet.Auto)]
		private static extern bool BringWindowToTop(IntPtr hWnd);

		[DllImport("user32.dll")]
		private static extern IntPtr GetForegroundWindow();

		[DllImport("user32.dll")]
		private static extern IntPtr AttachThreadInput(IntPtr idAttach, IntPtr idAttachTo, Int32 nAttached);

		[DllImport("user32.dll")]
		private static extern bool IsIconic(IntPtr hWnd);

		

		[DllImport("user32.dll")]
		private static extern bool ShowWindowAsync(IntPtr hWnd, int nCmdShow);

		public delegate int EnumWindowCallbackDelegate(IntPtr hWnd, int lParam);
		/// <summary>
		/// Held in fields so the delegates stay referenced for as long as this object lives, while
		/// EnumWindows calls back into them.
		/// </summary>
		private EnumWindowCallbackDelegate enumWindowCallbackHandler = new EnumWindowCallbackDelegate(EnumWindowProc);
		private EnumWindowCallbackDelegate enumAllActiveWindowCallbackHandler = new EnumWindowCallbackDelegate(EnumAllActiveWindowsProc);

		/// <summary>
		/// Leaves class name and title null until Init or a setter fills them; the dialog type
		/// defaults to TYPE_OKCANCEL.
		/// </summary>
		public ExtApplication()
		{
			strPath		= null;
			strClassName	= null;
			strTitle	= null;
			nTypeOfDialog = DIALOG_TYPE.TYPE_OKCANCEL;
		}

		/// <summary>
		/// Like the three-string constructor, this overload resets the dialog type to
		/// TYPE_OKCANCEL.
		/// </summary>
		public void Init(string strPth, string strCN, string strTlt)
		{
			strPath	= strPth;
			strClassName	= strCN;
			strTitle	= strTlt;
			nTypeOfDialog = DIALOG_TYPE.TYPE_OKCANCEL;
		}

		public void Init(string strPth, string strCN, string strTlt, DIALOG_TYPE nType)
		{
			strPath	= strPth;
			strClassName	= strCN;
			strTitle	= strTlt;
			nTypeOfDialog = nType;
		}

		public ExtApplication(string strPth, string strCN, string strTlt, DIALOG_TYPE nType)
		{
			this.strPath		= strPth;
			this.strClassName	= strCN;
			this.strTitle		= strTlt;
			this.nTypeOfDialog	= nType;
		}
		public ExtApplication(string strPth, string strCN, string strTlt)
		{
			this.strPath		= strPth;
			this.strClassName	= strCN;
			this.strTitle		= strTlt;
			this.nTypeOfDialog	= DIALOG_TYPE.TYPE_OKCANCEL;
		}

		public void SetAppPath(string str)
		{
			strPath = str;
		}

		public void SetAppClassName(string str)
		{
			strClassName = str;
		}

		/// <summary>
		/// Starts a new copy of the program without checking whether one is already running.
		/// </summary>
		public void LoadApplicationEx()
		{
			WinExec(strPath, SW_SHOW);
		}

		/// <summary>
		/// Reuses a running instance when one is found by restoring it and bringing it forward;
		/// otherwise launches the path.
		/// </summary>
		public void LoadApplication()
		{
			IntPtr	hwndInst = GetInstanceHandle();

			if (hwndInst != (IntPtr)0)
			{
				ShowWindow(hwndInst, SW_RESTORE);
				SetForegroundWindow(hwndInst);
			}
			else
			{
				WinExec(strPath, SW_SHOW);
			}
		}

		public void UnloadApplication()
		{
			// TYPE_YESNO is handled before any lookup: CloseYesNoDialog(true) clicks button ID 7
			// on the dialog.
			if (nTypeOfDialog == DIALOG_TYPE.TYPE_YESNO)
			{
				CloseYesNoDialog(true);
				return;
			}

			IntPtr	hwndInst = GetInstanceHandle();
			if (hwndInst == (IntPtr)0)
			{
				return;
			}

			// A C# dialog gets WM_CSHARPDLG_CLOSE as its own message; any other type gets the same
			// close command the system menu sends.
			if (nTypeOfDialog == DIALOG_TYPE.TYPE_CSHARP_DIALOG)
			{
				SendMessage(hwndInst, WM_CSHARPDLG_CLOSE, 0, 0);
			}
			else
			{
				SendMessage(hwndInst, WM_SYSCOMMAND, SC_CLOSE, 0);
			}

		}

		private IntPtr GetInstanceHandle()
		{
			// Zero parent and child handles search top-level windows for the first one matching
			// both class name and title exactly.
			IntPtr	hwndInst = FindWindowEx(new IntPtr(0), new IntPtr(0), strClassName, strTitle);
			return hwndInst;
		}

		public bool FindPACSerchResult(string lpsz)
		{
			// A zero class argument matches any class, so only the title decides; a match is sent
			// the close command and true is returned.
			IntPtr	hwndInst = FindWindow(new IntPtr(0), lpsz);

			if (hwndInst != (IntPtr)0)
			{
				SendMessage(hwndInst, WM_SYSCOMMAND, SC_CLOSE, 0);
				return true;
			}
			return false;
		}

		/// <summary>
		/// True when GetInstanceHandle finds a window with the exact class and title.
		/// </summary>
		public bool IsLoaded()
		{
			return (GetInstanceHandle() != (IntPtr)0);
		}

		/// <summary>
		/// isBtnNo true picks ID 7 and false picks ID 6; the chosen control is then sent BM_CLICK
		/// as if pressed.
		/// </summary>
		public void CloseYesNoDialog(bool isBtnNo)
		{
			IntPtr	hwndInst = GetInstanceHandle();
			
			int yesButtonID = BTN_NO_ID;

			if (isBtnNo == true)
			{
				yesButtonID = BTN_NO_ID;
			}
			else
			{
				yesButtonID = BTN_YES_ID;
			}
			
			IntPtr wnd = GetDlgItem(hwndInst, yesButtonID); 
			SetActiveWindow(hwndInst);
			SendMessage(wnd, BM_CLICK, 0, 0);
		}

		// 處理程式多開之Bug
		private static uint GetCurrentProcessID()
		{
			return GetCurrentProcessId();	//與.NET GetCurrentProcessId相同
		}

		/// <summary>
		/// Ends every top-level window of class #32770, the standard dialog class, whose owning
		/// process is this process; returning 1 keeps the enumeration going.
		/// </summary>
		private static int EnumWindowProc(IntPtr hWndChild, int lParam)
		{
			uint uPid = GetCurrentProcessID();
			
			StringBuilder sbTitle = new StringBuilder(255);
			int iResult = GetClassName(hWndChild, sbTitle, 255);

			if (iResult != 0 && sbTitle.ToString().CompareTo("#32770") == 0)
			{
				uint u1 = 0;
				GetWindowThreadProcessId(hWndChild, ref u1);
				if (u1 == uPid)
					EndDialog(hWndChild, 0);
			}
			return 1;
		}

		public void CloseActiveDialogs()
		{
			EnumWindows(enumWindowCallbackHandler, 0);
		}

		/// <summary>
		/// Skips the window whose handle equals lParam, so the caller can keep one window open. Of
		/// this process's other windows, dialogs are ended, visible ones are sent WM_CLOSE, and
		/// hidden ones are left.
		/// </summary>
		private static int EnumAllActiveWindowsProc(IntPtr hWndChild, int lParam)
		{
			uint uPid = GetCurrentProcessID();

			uint u1 = 0;
			GetWindowThreadProcessId(hWndChild, ref u1);

			if (u1 == uPid && hWndChild.ToInt32() != lParam)
			{
				StringBuilder sbTitle = new StringBuilder(255);
				int iResult = GetClassName(hWndChild, sbTitle, 255);

				if (iResult != 0)
				{
					if (sbTitle.ToString().CompareTo("#32770") == 0)
					{
						EndDialog(hWndChild, 0);
					}
					else if (IsWindowVisible(hWndChild))
					{
						SendMessage(hWndChild, WM_CLOSE, 0, 0);
					}
				}
			}
			return 1;
		}

		public void CloseAllActiveWindows(int lParam)
		{
			EnumWindows(enumAllActiveWindowCallbackHandler, lParam);
		}

		//視窗強制前景之使用
		//----------------------------------------------------------------------
		public void BringWindowToTop()
		{
			IntPtr	hwndInst = GetInstanceHandle();
			if (hwndInst != (IntPtr)0)
			{
				if (!IsIconic(hwndInst))
				{
					uint u1 = 0;
					uint u2 = 0;
					IntPtr hwndFore = GetForegroundWindow();
					uint u3 = GetWindowThreadProcessId(hwndFore, ref u1);
					uint u4 = GetWindowThreadProcessId(hwndInst, ref u2);
					if (u3 != u4)
					{
						ShowWindowAsync(hwndInst, 6); //6 == SW_MINIMIZE
					}
				}
				ShowWindowAsync(hwndInst, 9);//9 == SW_RESTORE
			}
		}

		/// <summary>
		/// Instead of minimizing, attaches the foreground thread's input to the target thread for
		/// the SetForegroundWindow call and detaches right after; the thread IDs are passed as
		/// IntPtr.
		/// </summary>
		public void BringWindowToTopEX()
		{
			IntPtr	hwndInst = GetInstanceHandle();
			if (hwndInst != (IntPtr)0)
			{
				uint u1 = 0;
				uint u2 = 0;
				IntPtr hwndFore = GetForegroundWindow();
				uint u3 = GetWindowThreadProcessId(hwndFore, ref u1);
				uint u4 = GetWindowThreadProcessId(hwndInst, ref u2);
				if (u3 != u4)
				{
					AttachThreadInput((IntPtr)u3, (IntPtr)u4, 1);
					SetForegroundWindow(hwndInst);
					AttachThreadInput((IntPtr)u3, (IntPtr)u4, 0);
				}
				else
				{
					SetForegroundWindow(hwndInst);
				}
				ShowWindowAsync(hwndInst,9);
			}
		}


		//載入道測試2W系統
		//----------------------------------------------------------------------
		public IntPtr GetInstanceHandle2WA()
		{
			IntPtr	hwndInst = FindWindowEx(new IntPtr(0), new IntPtr(0), strClassName, strTitle);
			if (hwndInst == IntPtr.Zero)
			{
				hwndInst = FindWindowEx(new IntPtr(0), new IntPtr(0), strClassName, strTitle + " (Online)");
				if (hwndInst == IntPtr.Zero)
				{
					hwndInst = FindWindowEx(new IntPtr(0), new IntPtr(0), strClassName, strTitle + " (Offline)");
				}
			}
			return hwndInst;
		}

		/// <summary>
		/// Same launch-or-reuse logic as LoadApplication but with the 2W lookup; the show,
		/// minimize, restore sequence is the workaround the comment below describes.
		/// </summary>
		public void LoadApplication2WA()
		{
			IntPtr	hwndInst = GetInstanceHandle2WA();
			
			if (hwndInst != (IntPtr)0)
			{
				// 2W 失去畫面會卡住，故將隱藏再顯示以修正此Bug
				ShowWindow(hwndInst, SW_SHOW);          
				ShowWindow(hwndInst, SW_MINIMIZE);
				
				ShowWindow(hwndInst, SW_RESTORE);
				SetForegroundWindow(hwndInst);
				BringWindowToTop(hwndInst);
				SetActiveWindow(hwndInst);
			}
			else
			{
				WinExec(strPath, SW_SHOW);
			}
		}

		public void UnloadApplication2WA()
		{
			// 2W is a bit different from 4DVR, we use the 4DVR WM_SYSCOMMAND command to close the app
			// But we use the ipc-named command to close the app.
			IntPtr	hwndInst = GetInstanceHandle2WA();
			if (hwndInst == (IntPtr)0)
			{
				return;
			}

			SendMessage(hwndInst, WM_USER_EXIT, 0, 0);  // The magic number is defined as IPC_CMD_QUIT
		}

		/// <summary>
		/// Shows with SW_SHOW or hides with SW_HIDE the window found by GetInstanceHandle2WA.
		/// </summary>
		public void ShowWindow2WA(bool bShow)
		{
			ShowWindow(GetInstanceHandle2WA(), bShow ? SW_SHOW : SW_HIDE);
		}
		//----------------------------------------------------------------------


	} // class ExtApplication

}
