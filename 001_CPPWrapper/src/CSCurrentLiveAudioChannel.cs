/*
 * Mirrors a 68-byte native record: a 32-bit channel ID at offset 0 and a 64-byte server name from
 * offset 4. Init must run before Import, which fills the existing server_name buffer rather than
 * allocating one.
 */
using System;

namespace CPPWrapper
{
    public class CSCurrentLiveAudioChannel
    {
        public Int32 nChannelID;
        public SByte[] server_name;
        public void Init()
        {
            nChannelID = 0;
            server_name = new SByte[64];
        }

        public unsafe void Import(CurrentLiveAudioChannel* pParams)
        {
            nChannelID = *(Int32*)pParams;
            Module1.CopyFromNative((SByte*)((byte*)pParams + 4), server_name);
        }

        public unsafe void Export(CurrentLiveAudioChannel* pParams)
        {
            *(Int32*)pParams = nChannelID;
            Module1.CopyToNative(server_name, (SByte*)((byte*)pParams + 4));
        }
        public UInt32 SizeOfUnmanagedStruct()
        {
            UInt32 nSize = 0;
            nSize = 68;
            return nSize;
        }
    };
}
