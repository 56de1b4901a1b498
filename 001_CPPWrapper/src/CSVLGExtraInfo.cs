/*
 * Carries a 64-bit changed-channel mask to and from a native extra-info block by reading or
 * writing its first eight bytes as one integer.
 */
using System;

namespace CPPWrapper
{
    public class CSVLGExtraInfo
    {
        public UInt64 changedChannels;

        public void Init()
        {
            changedChannels = 0;
        }

        unsafe public void Export(DLLIMPORT.SOLBENEXExtraInfo* extraInfo)
        {
            *(Int64*)extraInfo = (Int64)changedChannels;
        }

        unsafe public void Import(DLLIMPORT.SOLBENEXExtraInfo* extraInfo)
        {
            // The signed-to-unsigned cast keeps the bit pattern, so a set top bit survives the
            // round trip.
            changedChannels = (UInt64)(*(Int64*)extraInfo);
        }

        public uint SizeOfUnmanageStruct()
        {
            return sizeof(UInt64);
        }
    }
}
