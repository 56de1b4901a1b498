/*
 * Per-channel active flag and server IP; CSVSCActiveInfoConfig.Init allocates its 128-element
 * serverIP.
 */
using System;

namespace CPPWrapper
{
    public class CSVSCActiveInfo
    {
        public Int32 nChannelID;
        public bool isActive;
        public SByte[] serverIP;
    };
}
