using System;
using System.Runtime.InteropServices;

namespace CPPWrapper
{
    /// <summary>
    /// Native memory for the video frames the engine hands to the display callback, one buffer per
    /// view. The callback carries the frame's address as a 32-bit int (the engine was a 32-bit
    /// library), so the buffers are placed below 2 GB: on Linux (Mono) through mmap with a low
    /// address hint; elsewhere the process allocator is used.
    /// </summary>
    internal static class FrameBuffer
    {
        const int PROT_READ = 1;
        const int PROT_WRITE = 2;
        const int MAP_PRIVATE = 2;
        const int MAP_ANONYMOUS = 0x20;

        [DllImport("libc", EntryPoint = "mmap")]
        static extern IntPtr mmap(IntPtr _addr, UIntPtr _length, int _prot, int _flags, int _fd, IntPtr _offset);

        [DllImport("libc", EntryPoint = "munmap")]
        static extern int munmap(IntPtr _addr, UIntPtr _length);

        static readonly IntPtr[] m_buffers = new IntPtr[256];
        static readonly int[] m_sizes = new int[256];

        /// <summary>
        /// The buffer of a view, at least _size bytes.
        /// </summary>
        internal static IntPtr Get(int _view, int _size)
        {
            lock (m_buffers)
            {
                if (m_sizes[_view] < _size)
                {
                    m_buffers[_view] = AllocateLow(_size);
                    m_sizes[_view] = _size;
                }
                return m_buffers[_view];
            }
        }

        static IntPtr AllocateLow(int _size)
        {
            if (Environment.OSVersion.Platform == PlatformID.Unix)
            {
                // Hints from 256 MB upward in 16 MB steps; the first block the kernel places below
                // 2 GB is kept.
                for (long hint = 0x10000000; hint < 0x7F000000; hint += 0x1000000)
                {
                    IntPtr block = mmap(new IntPtr(hint), new UIntPtr((uint)_size), PROT_READ | PROT_WRITE, MAP_PRIVATE | MAP_ANONYMOUS, -1, IntPtr.Zero);
                    if (block.ToInt64() > 0 && block.ToInt64() + _size < 0x7FFFFFFF)
                        return block;
                    if (block.ToInt64() != -1)
                        munmap(block, new UIntPtr((uint)_size));
                }
            }
            return Marshal.AllocHGlobal(_size);
        }
    }
}
