/*
 * Managed copy of native DMA overlay parameters, ending in a variable-length channel order. Init
 * sizes channelOrder, and Import reads the native struct into this object. SizeOfUnmanagedStruct
 * reports the byte count the native layout needs for the current channel count.
 */
using System;
using System.Runtime.InteropServices;

namespace CPPWrapper
{
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public class CSI3DMAParams
    {
        public int dwR3OverlayAddress;
        public int overlayWidth;
        public int overlayHeight;
        public int overlayPitch;
        public int displayLayout;
        public int msgDMALayout;
        public int activeChannel;
        public int captureCardIndex;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
        public int[] channelOrder;

        public void Init(int _numberOfChannels)
        {
            channelOrder = new int[_numberOfChannels];
        }

        unsafe public void Import(I3DMAParams* pDMAParams)
        {
            dwR3OverlayAddress = pDMAParams->dwR3OverlayAddress;
            overlayWidth = pDMAParams->overlayWidth;
            overlayHeight = pDMAParams->overlayHeight;
            overlayPitch = pDMAParams->overlayPitch;
            displayLayout = pDMAParams->displayLayout;
            msgDMALayout = pDMAParams->msgDMALayout;
            activeChannel = pDMAParams->activeChannel;
            captureCardIndex = pDMAParams->captureCardIndex;

            // The managed array length, not a native count, decides how many channelOrder entries
            // are read, so Init must have run first with the native channel count.
            for (int index = 0; index < channelOrder.Length; ++index)
            {
                channelOrder[index] = pDMAParams->channelOrder[index];
            }
        }

        public uint SizeOfUnmanagedStruct()
        {
            int i = this.channelOrder.Length;
            // Each channel beyond the first adds 4 bytes to a base of 40: 4 channels give 3 * 4 +
            // 40 = 52, and 0 or 1 channel both give 40.
            return Convert.ToUInt32((((i > 0) ? (i - 1) : 0) * 4) + 40);
        }
    }
}
