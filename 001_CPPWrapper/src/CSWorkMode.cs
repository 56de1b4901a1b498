/*
 * Reads one 32-bit work-mode value from a 4-byte native struct; there is no Export, and Init sets
 * the value to 0.
 */
using System;

namespace CPPWrapper
{
    public class CSWorkMode
    {
        public Int32 wmode;
        public void Init()
        {
            wmode = 0;
        }

        public unsafe void Import(WorkMode* _pWorkMode)
        {
            wmode = *(Int32*)_pWorkMode;
        }

        public UInt32 SizeOfUnmanagedStruct() // unmanage size
        {
            UInt32 nSize = 0;
            nSize = 4;
            return nSize;
        }
    };
}
