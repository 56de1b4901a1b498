/*
 * Managed mirror of a native record that holds one fixed 32-byte filename buffer.
 */
using System.Runtime.InteropServices;

namespace CPPWrapper
{
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public class CSFileInfo
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
        public sbyte[] filename;
    }
}
