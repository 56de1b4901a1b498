using System;
using System.Runtime.InteropServices;

namespace GraphicControls.Win32
{
	/// <summary>
	/// Shared HandleRef wrapping no object and a zero handle, for native calls that accept a null
	/// handle.
	/// </summary>
	internal class NativeMethods
	{
		//
		// Summary:
		//     Represents a System.Runtime.InteropServices.HandleRef instance that was constructed
		//     with null.
		public static HandleRef NullHandleRef;

		static NativeMethods()
		{
			NullHandleRef = new HandleRef(null, IntPtr.Zero);
		}
	}
}
