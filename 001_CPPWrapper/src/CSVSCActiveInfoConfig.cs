/*
 * Maps 16 per-channel activity records to a native block of 136-byte entries. Init allocates each
 * record and its 128-element IP buffer with channel ID -1, and it must run before Import or
 * Export. Each entry holds the channel ID at 0, the IP at 4 to 131 and the active flag as one byte
 * at 132.
 */
using System;

namespace CPPWrapper
{
    public class CSVSCActiveInfoConfig
    {
        public CSVSCActiveInfo[] vscActiveInfo;

        public void Init()
        {
            vscActiveInfo = new CSVSCActiveInfo[16];
            for (int i = 0; i < 16; ++i)
            {
                vscActiveInfo[i] = new CSVSCActiveInfo();
                vscActiveInfo[i].nChannelID = -1;
                vscActiveInfo[i].isActive = false;
                vscActiveInfo[i].serverIP = new SByte[128];
            }
        }

        public unsafe void Import(VSCActiveInfoConfig* pVSCActiveInfoConfig)
        {
            byte* pVSCStatusConfig = (byte*)pVSCActiveInfoConfig;
            for (Int32 h = 0; h < 16; ++h)
            {
                vscActiveInfo[h].nChannelID = *(Int32*)pVSCStatusConfig;
                // Any non-zero byte counts as active.
                vscActiveInfo[h].isActive = *(pVSCStatusConfig + 132) != 0;
                Module1.CopyFromNative((SByte*)(pVSCStatusConfig + 4), vscActiveInfo[h].serverIP);
                // Advances one 136-byte entry, so entry 3 begins at byte 408.
                pVSCStatusConfig += 136;
            }
        }
        public unsafe void Export(VSCActiveInfoConfig* pVSCActiveInfoConfig)
        {
            byte* pVSCStatusConfig = (byte*)pVSCActiveInfoConfig;
            for (Int32 h = 0; h < 16; ++h)
            {
                *(Int32*)pVSCStatusConfig = vscActiveInfo[h].nChannelID;
                *(bool*)(pVSCStatusConfig + 132) = vscActiveInfo[h].isActive;
                Module1.CopyToNative(vscActiveInfo[h].serverIP, (SByte*)(pVSCStatusConfig + 4));
                pVSCStatusConfig += 136;
            }
        }
        public UInt32 SizeOfUnmanageStruct() //unmanage size
        {
            UInt32 nSize = 0;
            // 16 entries times 136 bytes.
            nSize = 2176;
            return nSize;
        }
    };
}
