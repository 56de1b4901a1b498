/*
 * Declares P/Invoke entry points for the C runtime memcpy and memset exported by ntdll.dll, using
 * the cdecl convention; Image.Clone uses the IntPtr memcpy overload to copy a locked bitmap's rows
 * in one block.
 */
using System;
using System.Runtime.InteropServices;

namespace GraphicControls.Controls.PELBETRO_Specific.Video_Display.ImageProcessing
{
	internal class Win32
	{
		[DllImportAttribute("ntdll.dll", EntryPoint = "memcpy", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr memcpy(IntPtr dst, IntPtr src, int count);

		[DllImportAttribute("ntdll.dll", EntryPoint = "memcpy", CallingConvention = CallingConvention.Cdecl)]
		public unsafe static extern byte * memcpy( byte* dst, byte* src, int count);

		[DllImportAttribute("ntdll.dll", EntryPoint="memset", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr memset(IntPtr dst, int filler, int count);
	}
}
