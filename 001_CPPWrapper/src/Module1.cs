using System;
using System.Runtime.InteropServices;

namespace CPPWrapper
{
    //////////////////////////////////////////////////////////////
    // Copy helpers between native char buffers (sbyte*) and managed sbyte[] arrays. The order of
    // the arguments gives the direction: pointer first copies native to managed, array first
    // copies managed to native. Every copy takes at most the array's length and stops at the
    // first NUL, which is copied too; the rest of that length is filled with NULs, as strncpy
    // does.
    //////////////////////////////////////////////////////////////

    #region Module1

    public static class Module1
    {
        /// <summary>
        /// Native to managed: fills _dst from _src.
        /// </summary>
        public static unsafe void CopyFromNative(sbyte* _src, sbyte[] _dst)
        {
            int i = 0;
            for (; i < _dst.Length && _src[i] != 0; i++)
                _dst[i] = _src[i];
            for (; i < _dst.Length; i++)
                _dst[i] = 0;
        }

        /// <summary>
        /// Managed to native: writes _src.Length bytes at _dst.
        /// </summary>
        public static unsafe void CopyToNative(sbyte[] _src, sbyte* _dst)
        {
            int i = 0;
            for (; i < _src.Length && _src[i] != 0; i++)
                _dst[i] = _src[i];
            for (; i < _src.Length; i++)
                _dst[i] = 0;
        }

        public static unsafe void StrCpy(sbyte* _src, sbyte[] _dst)
        {
            CopyFromNative(_src, _dst);
        }

        public static unsafe void StrCpy(sbyte[] _src, sbyte* _dst)
        {
            CopyToNative(_src, _dst);
        }

        public static unsafe void str_to_charArray(sbyte* _src, sbyte[] _dst)
        {
            CopyFromNative(_src, _dst);
        }

        public static unsafe void charArray_to_str(sbyte[] _src, sbyte* _dst)
        {
            CopyToNative(_src, _dst);
        }

        /// <summary>
        /// Native allocation (malloc): the block is not moved or freed by the garbage collector.
        /// </summary>
        public static unsafe void* malloc(uint _bytes)
        {
            return Marshal.AllocHGlobal(new IntPtr((long)_bytes)).ToPointer();
        }

        /// <summary>
        /// operator new: raw native memory for an object that ConstructCriticalSection or another constructor fills.
        /// </summary>
        public static unsafe void* @new(uint _bytes)
        {
            return malloc(_bytes);
        }

        /// <summary>
        /// operator delete: frees memory from @new or malloc. A null pointer is ignored, as delete
        /// ignores it.
        /// </summary>
        public static unsafe void delete(void* _p)
        {
            if (_p != null)
                Marshal.FreeHGlobal(new IntPtr(_p));
        }

        /// <summary>
        /// Constructs a critical section in place with the given spin count. The lock itself is a
        /// managed object, kept alive by the GC handle stored in the native block.
        /// </summary>
        public static unsafe I3CriticalSection* ConstructCriticalSection(I3CriticalSection* _cs, uint _spinCount)
        {
            _cs->lockHandle = GCHandle.ToIntPtr(GCHandle.Alloc(new object()));
            _cs->spinCount = _spinCount;
            return _cs;
        }

        /// <summary>
        /// The client does not restart the operating system: this does nothing.
        /// </summary>
        public static void OSDSystemReboot()
        {
        }

        /// <summary>
        /// The client does not shut the operating system down: this does nothing.
        /// </summary>
        public static void OSDSystemShutdown()
        {
        }
    }

    #endregion

    #region StructConv

    public static class StructConv
    {
        public static unsafe void PtrToStrA(sbyte* _src, sbyte[] _dst)
        {
            Module1.CopyFromNative(_src, _dst);
        }

        public static unsafe void StrAToPtr(sbyte[] _src, sbyte* _dst)
        {
            Module1.CopyToNative(_src, _dst);
        }

        /// <summary>
        /// Compares two NUL-terminated strings as strcmp does: 0 when equal, below 0 when _s1
        /// sorts first, above 0 otherwise. The end of an array counts as its NUL.
        /// </summary>
        public static int StrComp(sbyte[] _s1, sbyte[] _s2)
        {
            for (int i = 0; ; i++)
            {
                int c1 = i < _s1.Length ? (byte)_s1[i] : 0;
                int c2 = i < _s2.Length ? (byte)_s2[i] : 0;
                if (c1 != c2)
                    return c1 - c2;
                if (c1 == 0)
                    return 0;
            }
        }
    }

    #endregion

    #region NativeUtil, NativeString, CSUtil, Program

    public static class NativeUtil
    {
        public static unsafe void MoveMemoryFromSByteArray(sbyte* _src, sbyte[] _dst)
        {
            Module1.CopyFromNative(_src, _dst);
        }
    }

    public static class NativeString
    {
        public static unsafe void strncpy(sbyte* _src, sbyte[] _dst)
        {
            Module1.CopyFromNative(_src, _dst);
        }

        /// <summary>
        /// Copies the string up to and with its NUL; an array without a NUL gets one after its
        /// last byte.
        /// </summary>
        public static unsafe void strcpy(sbyte[] _src, sbyte* _dst)
        {
            int i = 0;
            for (; i < _src.Length && _src[i] != 0; i++)
                _dst[i] = _src[i];
            _dst[i] = 0;
        }
    }

    public static class CSUtil
    {
        public static unsafe void StringToBytes(sbyte[] _src, sbyte* _dst)
        {
            Module1.CopyToNative(_src, _dst);
        }

        public static unsafe void BytesToString(sbyte* _src, sbyte[] _dst)
        {
            Module1.CopyFromNative(_src, _dst);
        }
    }

    public static class Program
    {
        /// <summary>
        /// Native char8 buffer to managed.
        /// </summary>
        public static unsafe void Char8ToC(sbyte* _src, sbyte[] _dst)
        {
            Module1.CopyFromNative(_src, _dst);
        }

        /// <summary>
        /// Managed to native char8 buffer.
        /// </summary>
        public static unsafe void CharToC8(sbyte[] _src, sbyte* _dst)
        {
            Module1.CopyToNative(_src, _dst);
        }
    }

    #endregion
}
