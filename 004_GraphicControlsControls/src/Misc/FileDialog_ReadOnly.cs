/*
 * Shows the Win32 open or save file dialog through GetOpenFileName or GetSaveFileName with a hook
 * procedure that locks down the file list. ShowDialog fills an OPENFILENAME from the properties
 * and installs FileDialogProc as the hook. That hook hides the read-only check box, installs a
 * keyboard hook blocking Delete, Ctrl+X and Ctrl+V, can hide the New Folder button, and on each
 * folder change subclasses the shell view and its list view. On WM_DESTROY the hooks are removed,
 * the original window procedures put back and the pinned delegates freed; the handle fields hold
 * state for one dialog at a time.
 */
using System;
using System.Drawing.Design;
using System.Runtime.InteropServices;
//////////////////////////////////////////////////////////////////////////
using GraphicControls.Win32;

namespace GraphicControls.Controls.Misc
{
	public class FileDialog_ReadOnly
	{
		private const int MAX_PATH = 512;
		
		//////////////////////////////////////////////////////////////////////
		private bool		isOpenFileDialog;
		/// <summary>
		/// Overwritten whenever IsOpenDialog is set, so a custom value must be assigned after it.
		/// </summary>
		private int			flags;
		private bool		hasNewButton;
		private bool		isRestoreDir;
		
		private string		strTitle = string.Empty;
		private string		strFilename = string.Empty;
		private string		strFilter = string.Empty;
		private int			indexFilter = 1;

		private string		strInitDir = string.Empty;
		private string		strInitFile = string.Empty;
		private string		strDefaultExt = string.Empty;

		// for subclass
		private IntPtr		KeybdHookHandle = IntPtr.Zero;
		private IntPtr		ShellDefHookHandle = IntPtr.Zero;
		private IntPtr		ListViewHookHandle = IntPtr.Zero;
		private IntPtr		hwndParentDlg = IntPtr.Zero;
		private IntPtr		hwndShDefView = IntPtr.Zero;
		private IntPtr		hwndListView = IntPtr.Zero;
		private IntPtr		hwndToolBar = IntPtr.Zero;

		/// <summary>
		/// Last folder path and its length seen on CDN_FOLDERCHANGE, used to skip re-subclassing
		/// when the folder has not changed.
		/// </summary>
		private string		prevFolder;
		private int			prevFolderLen;
		/// <summary>
		/// Pin the delegates handed to native code so the garbage collector keeps them while the
		/// dialog can still call them.
		/// </summary>
		private GCHandle	KeybdProcHandle;
		private GCHandle	ShellDefProcHandle;
		private GCHandle	ListViewProcHandle;

		private enum ToolBarButtonID : int
		{
			TB_BTN_BACK			= 0xA00B,
			TB_BTN_UPONELEVEL	= 0xA001,
			TB_BTN_NEWFOLDER	= 0xA002,
			TB_BTN_VIEWMENU		= 0xA00A
		}

		private enum CommonControlID : int
		{
			BT_OK				= 0x0001,
			BT_CANCEL			= 0x0002,
			CHB_READONLY		= 0x0410,
			LBL_SAVEASTYPE		= 0x0441,
			LBL_FILENAME		= 0x0442,
			LBL_SAVEIN			= 0x0443
		}

		//////////////////////////////////////////////////////////////////////
		public FileDialog_ReadOnly()
		{
			IsOpenDialog = true;
			HasNewButton = true;
		}

		public int Flags
		{
			get {return flags;}
			set {flags = value;}
		}

		/// <summary>
		/// Choosing open or save also replaces Flags with that mode's preset value.
		/// </summary>
		public bool IsOpenDialog
		{
			get {return isOpenFileDialog;}
			set
			{
				isOpenFileDialog = value;
				if (isOpenFileDialog)
					Flags = 0x00001800;
				else
					Flags = 0x00002802;
			}
		}

		public string Filter
		{
			get {return strFilter;}
			set {strFilter = value;}
		}

		public int FilterIndex
		{
			get {return indexFilter;}
			set {indexFilter = value;}
		}

		public string Title
		{
			get {return strTitle;}
			set {strTitle = value;}
		}

		public string FileName
		{
			get {return strFilename;}
			set {strFilename = value;}
		}

		public string InitialDirectory
		{
			get {return strInitDir;}
			set {strInitDir = value;}
		}

		public string InitialiFile
		{
			get {return strInitFile;}
			set {strInitFile = value;}
		}

		public string DefaultExt
		{
			get {return strDefaultExt;}
			set {strDefaultExt = value;}
		}

		public bool HasNewButton
		{
			get {return hasNewButton;}
			set {hasNewButton = value;}
		}

		public bool RestoreDirectory
		{
			get {return isRestoreDir;}
			set {isRestoreDir = value;}
		}
		
		public void ApplyCurrentUICulture()
		{
		}

		//////////////////////////////////////////////////////////////////////
		public System.Windows.Forms.DialogResult ShowDialog(System.Windows.Forms.IWin32Window owner)
		{
			string	oldDir = System.IO.Directory.GetCurrentDirectory();

			OPENFILENAME	ofn = new OPENFILENAME();

			ofn.lStructSize		= Marshal.SizeOf(ofn);
			// Pipes become NUL separators and one NUL is added at the end, so Text|*.txt becomes
			// Text NUL *.txt NUL.
			ofn.lpstrFilter		= Filter.Replace('|', '\0') + '\0';
			ofn.nFilterIndex	= FilterIndex;

			ofn.lpstrFile		= "";
			ofn.nMaxFile		= 0;

			// The current file name is followed by MAX_PATH NUL characters so the dialog has room
			// to write its result; for a.txt nMaxFile is 5 + 512 = 517.
			ofn.lpstrFile		= FileName + new string('\0', MAX_PATH);
			ofn.nMaxFile		= ofn.lpstrFile.Length;

			ofn.lpstrFileTitle	= Title;
			ofn.nMaxFileTitle	= ofn.lpstrFileTitle.Length;

			ofn.lpstrDefExt		= DefaultExt;
			ofn.lpstrTitle		= Title;

			ofn.hwndOwner		= owner.Handle;
			ofn.lpstrInitialDir	= InitialDirectory;
			
			// set your own flag to use user-defined control
			ofn.Flags = Flags
						| 0x00000001		// OFN_READONLY
						| 0x00000020		// OFN_ENABLEHOOK
						| 0x00000400		// OFN_EXTENSIONDIFFERENT
						| 0x00080000		// OFN_EXPLORER
						| 0x00800000;		// OFN_ENABLESIZING

			// OFN_EX_NOPLACESBAR
			ofn.FlagsEx = 0x00000001;

			ofn.lpfnHook =	new User32.WinProc(FileDialogProc);

			// On platforms other than NT the reported structure size is cut by 12 bytes so the
			// trailing fields are left out.
			if (Environment.OSVersion.Platform != PlatformID.Win32NT)
				ofn.lStructSize -= 12;

			// toogle a Open / Save Dialog visibility
			if (IsOpenDialog)
				{
					// A false return, from cancel or error, yields Cancel before FileName or the
					// current directory is touched.
					if (!User32.GetOpenFileName(ref ofn))
						return System.Windows.Forms.DialogResult.Cancel;
				}
			else
				{
					if (!User32.GetSaveFileName(ref ofn))
						return System.Windows.Forms.DialogResult.Cancel;
				}

			FileName = ofn.lpstrFile;
			
			if (RestoreDirectory)
				System.IO.Directory.SetCurrentDirectory(oldDir);

			return System.Windows.Forms.DialogResult.OK;
		}


		//////////////////////////////////////////////////////////////////////
		// Private Section
		//

		// disable label editing and drag & drop
		private void AdjustListViewStyle()
		{
			int	style = User32.GetWindowLong(hwndListView, GetWindowLongFlag.GWL_STYLE).ToInt32();
			User32.SetWindowLong(hwndListView, -16, style & ~0x00000200);
			User32.SendMessage(hwndListView, 0x1037, 0, 0x00000020);
			User32.RevokeDragDrop(hwndListView);
		}


		private void SetListViewWindowProc()
		{
			User32.WinProc	lvvWndProc = new User32.WinProc(NewListViewWndProc);
			ListViewProcHandle = GCHandle.Alloc(lvvWndProc);
			// Index -4 swaps the window procedure; the returned old procedure is kept so
			// NewListViewWndProc can chain to it and WM_DESTROY can restore it.
			ListViewHookHandle = User32.SetWindowLong(hwndListView, -4, lvvWndProc);
		}


		private void SetSHELLDefViewWindowProc()
		{
			User32.WinProc	sdvWndProc = new User32.WinProc(NewShellDefWndProc);
			ShellDefProcHandle = GCHandle.Alloc(sdvWndProc);
			ShellDefHookHandle = User32.SetWindowLong(hwndShDefView, -4, sdvWndProc);
		}


		// block delete, cut and paste keys
		private void InstallKeyboardHook(bool bInstalling)
		{
			if (bInstalling)
				{
					User32.HookProc	kbdHookProc = new User32.HookProc(NewKeybdHook);
					KeybdProcHandle = GCHandle.Alloc(kbdHookProc);
					// A thread-local keyboard hook on the calling thread, the one running the
					// modal dialog, so only that thread's key presses are filtered.
					KeybdHookHandle = User32.SetWindowsHookEx(WindowsHookCodes.WH_KEYBOARD, kbdHookProc,
															 IntPtr.Zero, User32.GetCurrentThreadId());
				}
			else
				{
					// Removal assumes the hook was installed, because Free on an unallocated
					// GCHandle throws.
					User32.UnhookWindowsHookEx(KeybdHookHandle);
					KeybdProcHandle.Free();
					KeybdHookHandle = IntPtr.Zero;
				}
		}

		private int NewKeybdHook(int nCode, IntPtr wParam, IntPtr lParam)
		{
			if (nCode < 0)
				return User32.CallNextHookEx(KeybdHookHandle, nCode, wParam, lParam);

			// Returning 1 swallows the key: Delete always, X and V only while Ctrl is down, which
			// GetKeyState reports as a negative value; plain X passes through.
			VirtualKeyStates	vKey = (VirtualKeyStates)wParam.ToInt32();
			if (vKey == VirtualKeyStates.VK_DELETE)
				return 1;

			if (vKey == VirtualKeyStates.VK_X)
				{
					int state = User32.GetKeyState(VirtualKeyStates.VK_CONTROL);
					if (state < 0)
						return 1;
				}
			if (vKey == VirtualKeyStates.VK_V)
				{
					int	state = User32.GetKeyState(VirtualKeyStates.VK_CONTROL);
					if (state < 0)
						return 1;
				}

			return User32.CallNextHookEx(KeybdHookHandle, nCode, wParam, lParam);
		}

		private int NewListViewWndProc(IntPtr hWnd, uint message, int wParam, int lParam)
		{
			// Context-menu and right-button messages are eaten; everything else goes to the
			// original list view procedure.
			switch ((Messages)message)
				{
				case Messages.WM_CONTEXTMENU:
					return 0;
				case Messages.WM_RBUTTONDOWN:
				case Messages.WM_RBUTTONUP:
					return 0;
				}
			return User32.CallWindowProc(ListViewHookHandle, hWnd, message, wParam, lParam);
		}

		private int NewShellDefWndProc(IntPtr hWnd, uint message, int wParam, int lParam)
		{
			// Only WM_NOTIFY with code -109 is swallowed; all other traffic reaches the original
			// shell view procedure.
			switch ((Messages)message)
				{
				case Messages.WM_NOTIFY:
					NMHDR	notifyData = (NMHDR)Marshal.PtrToStructure(new IntPtr(lParam), typeof(NMHDR));
					if (notifyData.code == -109)
						return 0;
					break;
				}
			return User32.CallWindowProc(ShellDefHookHandle, hWnd, message, wParam, lParam);
		}

		private void HideToolbarButtons()
		{
			// Sets the hidden and indeterminate state on the New Folder button only; the structure
			// is copied to unmanaged memory for SendMessage and freed right after.
			TBBUTTONINFO tbbi = new TBBUTTONINFO();
			tbbi.cbSize = Marshal.SizeOf(tbbi);
			tbbi.dwMask = (uint)ButtonInfoFlags.TBIF_STATE;
			tbbi.fsState = (byte)(ButtonStateFlags.TBSTATE_HIDDEN | ButtonStateFlags.TBSTATE_INDETERMINATE);

			IntPtr	iP = Marshal.AllocHGlobal(Marshal.SizeOf(tbbi));
			
			Marshal.StructureToPtr(tbbi, iP, true);
			User32.SendMessage(hwndToolBar, (uint)0x0440,	// TB_SETBUTTONINFOW
							  (uint)ToolBarButtonID.TB_BTN_NEWFOLDER, iP);
			Marshal.DestroyStructure(iP, tbbi.GetType());
			Marshal.FreeHGlobal(iP);
		}

		/// <summary>
		/// The hook is called with the dialog's child window, so the real dialog is its parent;
		/// returning 0 lets the default dialog processing continue.
		/// </summary>
		private int FileDialogProc(IntPtr hWnd, uint message, int wParam, int lParam)
		{
			switch ((Messages)message)
				{
				case Messages.WM_INITDIALOG:
					hwndParentDlg = User32.GetParent(hWnd);
					hwndToolBar = User32.FindWindowEx(hwndParentDlg, IntPtr.Zero, "ToolbarWindow32", "");
					User32.SendMessage(hwndParentDlg, (uint)CommonDlgMsgs.CDM_HIDECONTROL,
									  (uint)CommonControlID.CHB_READONLY, IntPtr.Zero);
					break;

				case Messages.WM_NOTIFY:
					NMHDR	notifyData = (NMHDR)Marshal.PtrToStructure(new IntPtr(lParam), typeof(NMHDR));
					if (notifyData.code == -601)		// CDN_INITDONE
						{
							InstallKeyboardHook(true);
							if (!HasNewButton)
								HideToolbarButtons();
						}
					else if (notifyData.code == -603)	// CDN_FOLDERCHANGE
						{
							string	buf = new string('\0', MAX_PATH);

							int		len = User32.SendMessage(hwndParentDlg, (uint)CommonDlgMsgs.CDM_GETFOLDERPATH,
															MAX_PATH, buf);
							// The folder counts as changed when either the returned length or the
							// buffer text differs from the last one seen.
							if (len != prevFolderLen || String.Compare(buf, prevFolder) != 0)
								{
									prevFolderLen = len;
									prevFolder = buf;

									// Re-finds the shell view and its FolderView list view under
									// the dialog and reapplies the style changes and subclassing
									// to them.
									hwndShDefView = User32.FindWindowEx(hwndParentDlg, IntPtr.Zero, "SHELLDLL_DefView", "");
									hwndListView = User32.FindWindowEx(hwndShDefView, IntPtr.Zero, "SysListView32", "FolderView");

									AdjustListViewStyle();
									SetListViewWindowProc();
									SetSHELLDefViewWindowProc();
								}
						}
					break;

				case Messages.WM_DESTROY:
					// Teardown removes the keyboard hook, restores each saved window procedure,
					// frees the pinned delegates and clears every handle.
					InstallKeyboardHook(false);

					if (ListViewHookHandle != IntPtr.Zero)
						User32.SetWindowLong(hwndListView, -4, ListViewHookHandle.ToInt32());
					if (ShellDefHookHandle != IntPtr.Zero)
						User32.SetWindowLong(hwndShDefView, -4, ShellDefHookHandle.ToInt32());

					ListViewProcHandle.Free();
					ListViewHookHandle = IntPtr.Zero;

					ShellDefProcHandle.Free();
					ShellDefHookHandle = IntPtr.Zero;

					hwndParentDlg = IntPtr.Zero;
					hwndToolBar = IntPtr.Zero;
					hwndShDefView = IntPtr.Zero;
					hwndListView = IntPtr.Zero;
					break;
				}

			return 0;
		}
	}
} //namespace GraphicControls.Controls.Misc
