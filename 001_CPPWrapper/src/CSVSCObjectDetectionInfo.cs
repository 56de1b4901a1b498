/*
 * Converts a 5548-byte native detection record to and from managed objects. The record starts with
 * a channel ID, an active flag byte at 4 and a 128-byte server IP at 5, then three tracker blocks
 * from byte 136. Each tracker block holds 50 box entries of 36 bytes followed by a 32-bit blockNum
 * at 1800, 1804 bytes in all. Init must build the full object tree first, because Import and
 * Export only write into existing boxes and buffers.
 */
using System;

namespace CPPWrapper
{
    public class CSVSCObjectDetectionInfo
    {
        public Int32 nChannelID;
        public bool isActive;
        public SByte[] serverIP;
        public CSVSCDetectionBoxPerTracker[] detectResult;

        public void Init()
        {
            nChannelID = -1;
            isActive = false;
            serverIP = new SByte[128];
            // 3 trackers and 50 boxes each must match the loop bounds and strides in Import and
            // Export.
            detectResult = new CSVSCDetectionBoxPerTracker[3];
            for (Int32 j = 0; j < 3; ++j)
            {
                detectResult[j] = new CSVSCDetectionBoxPerTracker();
                detectResult[j].blockNum = 0;
                detectResult[j].humanBlock = new CSVSCDetectionBox[50];
                for (int i = 0; i < 50; ++i)
                {
                    detectResult[j].humanBlock[i] = new CSVSCDetectionBox();
                    detectResult[j].humanBlock[i].bCoffeeTriggered = false;
                    detectResult[j].humanBlock[i].bCashierTriggered = false;
                    detectResult[j].humanBlock[i].humanLabel = new SByte[16];
                    detectResult[j].humanBlock[i].humanRegion = new CSVLGRect();
                    detectResult[j].humanBlock[i].humanRegion.left = 0;
                    detectResult[j].humanBlock[i].humanRegion.top = 0;
                    detectResult[j].humanBlock[i].humanRegion.right = 0;
                    detectResult[j].humanBlock[i].humanRegion.bottom = 0;
                }
            }
        }

        public unsafe void Import(VSCObjectDetectionInfo* pVSCDetectionInfo)
        {
            nChannelID = *(Int32*)pVSCDetectionInfo;
            isActive = *((byte*)pVSCDetectionInfo + 4) != 0;
            Module1.CopyFromNative((SByte*)((byte*)pVSCDetectionInfo + 5), serverIP);
            // The IP spans bytes 5 to 132, and the tracker blocks start at the next multiple of 4,
            // byte 136.
            byte* pDetect = (byte*)pVSCDetectionInfo + 136;
            for (Int32 h = 0; h < 3; ++h)
            {
                // blockNum sits after the 50 boxes. It is stored but does not limit the loop, so
                // all 50 boxes are copied whatever its value.
                detectResult[h].blockNum = *(Int32*)(pDetect + 1800);
                byte* objectDetectInfo = pDetect;
                for (int i = 0; i < 50; ++i)
                {
                    // Box layout: left at 0, top at 4, bottom at 8, right at 12, a 16-byte label
                    // at 16, then the coffee and cashier flags as single bytes at 32 and 33.
                    detectResult[h].humanBlock[i].bCoffeeTriggered = (*(objectDetectInfo + 32)) != 0 ? true : false;
                    detectResult[h].humanBlock[i].bCashierTriggered = (*(objectDetectInfo + 33)) != 0 ? true : false;
                    detectResult[h].humanBlock[i].humanRegion.left = *(Int32*)objectDetectInfo;
                    detectResult[h].humanBlock[i].humanRegion.top = *(Int32*)(objectDetectInfo + 4);
                    detectResult[h].humanBlock[i].humanRegion.right = *(Int32*)(objectDetectInfo + 12);
                    detectResult[h].humanBlock[i].humanRegion.bottom = *(Int32*)(objectDetectInfo + 8);
                    Module1.CopyFromNative((SByte*)(objectDetectInfo + 16), detectResult[h].humanBlock[i].humanLabel);
                    // Box i of tracker h starts at 136 + h * 1804 + i * 36, so box 2 of tracker 1
                    // is at 2012.
                    objectDetectInfo += 36;
                }
                pDetect += 1804;
            }
        }
        public unsafe void Export(VSCObjectDetectionInfo* pVSCDetectionInfo)
        {
            *(Int32*)pVSCDetectionInfo = nChannelID;
            *(bool*)((byte*)pVSCDetectionInfo + 4) = isActive;
            // Export writes the same offsets Import reads, including bottom at 8 and right at 12.
            Module1.CopyToNative(serverIP, (SByte*)((byte*)pVSCDetectionInfo + 5));
            byte* pDetect = (byte*)pVSCDetectionInfo + 136;
            for (Int32 h = 0; h < 3; ++h)
            {
                *(Int32*)(pDetect + 1800) = detectResult[h].blockNum;
                byte* objectDetectInfo = pDetect;
                for (int i = 0; i < 50; ++i)
                {
                    *(bool*)(objectDetectInfo + 32) = detectResult[h].humanBlock[i].bCoffeeTriggered;
                    *(bool*)(objectDetectInfo + 33) = detectResult[h].humanBlock[i].bCashierTriggered;
                    *(Int32*)objectDetectInfo = detectResult[h].humanBlock[i].humanRegion.left;
                    *(Int32*)(objectDetectInfo + 4) = detectResult[h].humanBlock[i].humanRegion.top;
                    *(Int32*)(objectDetectInfo + 12) = detectResult[h].humanBlock[i].humanRegion.right;
                    *(Int32*)(objectDetectInfo + 8) = detectResult[h].humanBlock[i].humanRegion.bottom;
                    Module1.CopyToNative(detectResult[h].humanBlock[i].humanLabel, (SByte*)(objectDetectInfo + 16));
                    objectDetectInfo += 36;
                }
                pDetect += 1804;
            }
        }
        public UInt32 SizeOfUnmanageStruct() //unmanage size
        {
            UInt32 nSize = 0;
            // 136 header bytes plus 3 * 1804 = 5412 gives 5548.
            nSize = 5548;
            return nSize;
        }
    };
}
