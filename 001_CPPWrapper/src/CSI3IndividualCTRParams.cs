/*
 * Managed mirror of one server's transfer-rate entry, laid out sequentially with a fixed 64-byte
 * server name and its bool marshalled as a single byte.
 */
using System;
using System.Runtime.InteropServices;

namespace CPPWrapper
{
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public class CSI3IndividualCTRParams
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
        public sbyte[] server_name;
        public Int64 nSelectedChannelsMask;
        public int nUserID;
        public int nTransferFrameRate;
        public CS_TFR_ACTION actionTFR;
        public int nSelectedChannelsCount;
        public int workmode;
        [MarshalAs(UnmanagedType.I1)]
        public bool checkIdOfIP;
        public int videoSourceIndex;
    }
}
