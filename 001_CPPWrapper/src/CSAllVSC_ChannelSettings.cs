/*
 * Holds the settings of 64 video channels in managed objects and moves them to and from one
 * contiguous native block at fixed byte offsets. Init must run first. It allocates every channel,
 * its three area entries and each area's 40-point polygon, and fills them with -1, zero or false.
 * Import and Export only overwrite fields in those existing objects. Export walks the channels at
 * a stride of 1384 bytes and writes each field at its offset, and Import reads the same offsets
 * back. SizeOfUnmanagedStruct gives the block size a caller must provide behind the pointer.
 */
using System;

namespace CPPWrapper
{
    public class CSAllVSC_ChannelSettings
    {
        /// <summary>
        /// 0 when both hold the same settings, 1 when they differ, -1 when either is null.
        /// </summary>
        public static int Comapre(CSAllVSC_ChannelSettings _settings1, CSAllVSC_ChannelSettings _settings2)
        {
            // Forwards both arguments unchanged; the comparison itself happens in SettingsCompare.
            return SettingsCompare.Compare(_settings1, _settings2);
        }

        /// <summary>
        /// Indexed by channel slot 0 to 63. It stays null until Init, so calling Import or Export
        /// before Init throws NullReferenceException.
        /// </summary>
        public CSVSC_ChannelSetting[] pAllSettings;
        public void Init()
        {
            // The per-slot counts set here must match the strides that Export and Import
            // hard-code: 64 slots, a 128-element IP, 3 areas, 40 points and a 32-element name.
            pAllSettings = new CSVSC_ChannelSetting[64];
            for (int i = 0; i < 64; ++i)
            {
                pAllSettings[i] = new CSVSC_ChannelSetting();
                pAllSettings[i].chServerIP = new SByte[128];

                // Each slot's nChannelID starts equal to its index, so slot 5 holds channel 5
                // until Import overwrites it.
                pAllSettings[i].nChannelID = i;
                pAllSettings[i].nVideoSourceIndex = -1;
                pAllSettings[i].bEnable = false;
                pAllSettings[i].functionType = -1;
                pAllSettings[i].envType = -1;
                // beginTime and endTime are separate objects in each slot, so editing one
                // channel's times leaves the other channels alone.
                pAllSettings[i].beginTime = new CSVLG_ActiveTime();
                pAllSettings[i].beginTime.nHour = 0;
                pAllSettings[i].beginTime.nMinute = 0;
                pAllSettings[i].beginTime.nSecond = 0;
                pAllSettings[i].endTime = new CSVLG_ActiveTime();
                pAllSettings[i].endTime.nHour = 0;
                pAllSettings[i].endTime.nMinute = 0;
                pAllSettings[i].endTime.nSecond = 0;
                pAllSettings[i].nControlOut = -1;
                pAllSettings[i].nActualAreaTrackers = -1;

                // Three area entries per channel, which Export and Import place 400 bytes apart
                // starting at byte 184 of the channel.
                pAllSettings[i].csVSC_ChannelAreaParams = new CSVSC_ChannelPolygonParams[3];
                for (int j = 0; j < 3; ++j)
                {
                    pAllSettings[i].csVSC_ChannelAreaParams[j] = new CSVSC_ChannelPolygonParams();
                    pAllSettings[i].csVSC_ChannelAreaParams[j].nTrackerID = -1;
                    pAllSettings[i].csVSC_ChannelAreaParams[j].regionType = -1;
                    pAllSettings[i].csVSC_ChannelAreaParams[j].csVSC_Polygon = new CSVLG_Polygon();
                    // Each polygon always gets 40 points, even though nPolygonPoint starts at -1,
                    // and Export writes all 40 pairs whatever nPolygonPoint holds.
                    pAllSettings[i].csVSC_ChannelAreaParams[j].csVSC_Polygon.csSOLBENEX_Point = new CSVLG_Point[40];
                    for (int k = 0; k < 40; ++k)
                    {
                        pAllSettings[i].csVSC_ChannelAreaParams[j].csVSC_Polygon.csSOLBENEX_Point[k] = new CSVLG_Point();
                        pAllSettings[i].csVSC_ChannelAreaParams[j].csVSC_Polygon.csSOLBENEX_Point[k].x = -1;
                        pAllSettings[i].csVSC_ChannelAreaParams[j].csVSC_Polygon.csSOLBENEX_Point[k].y = -1;
                    }
                    pAllSettings[i].csVSC_ChannelAreaParams[j].csVSC_Polygon.nPolygonPoint = -1;
                    pAllSettings[i].csVSC_ChannelAreaParams[j].csVSC_Polygon.polygonType = -1;
                    pAllSettings[i].csVSC_ChannelAreaParams[j].csVSC_Overlay = new CSVSC_Overlay();
                    pAllSettings[i].csVSC_ChannelAreaParams[j].csVSC_Overlay.nPercentStartX = (-1);
                    pAllSettings[i].csVSC_ChannelAreaParams[j].csVSC_Overlay.nPercentStartY = (-1);
                    pAllSettings[i].csVSC_ChannelAreaParams[j].csVSC_Overlay.nPercentSizeW = (-1);
                    pAllSettings[i].csVSC_ChannelAreaParams[j].csVSC_Overlay.nPercentSizeH = (-1);
                    // 32-element name buffer that maps to bytes 348 to 379 of an area entry in the
                    // native layout.
                    pAllSettings[i].csVSC_ChannelAreaParams[j].chPolygonUserName = new SByte[32];
                    pAllSettings[i].csVSC_ChannelAreaParams[j].nTransactionChannelID = -1;
                    pAllSettings[i].csVSC_ChannelAreaParams[j].nAlarmConditionMinutes = -1;
                    pAllSettings[i].csVSC_ChannelAreaParams[j].nAlarmConditionSeconds = -1;
                    pAllSettings[i].csVSC_ChannelAreaParams[j].bAlarmWithoutCondition = false;
                }
            }
        }

        /// <summary>
        /// Requires Init first and a pointer to at least 88576 writable bytes. Every field of all
        /// 64 channels is written. Bytes 136 to 139 of each channel and bytes 393 to 395 after each
        /// area's alarm flag keep whatever they held.
        /// </summary>
        public unsafe void Export(VSCAllChannelParams* pVSCParams)
        {
            for (int p = 0; p < 64; ++p)
            {
                // Channel p starts at p * 1384, so p = 2 starts at byte 2768. The 1384 bytes are a
                // 184-byte channel header plus 3 areas of 400 bytes.
                byte* VSCParams = (byte*)pVSCParams + p * 1384;
                // The IP buffer occupies bytes 0 to 127 of the channel, since the next field sits
                // at 128.
                Module1.CopyToNative(pAllSettings[p].chServerIP, (SByte*)VSCParams);
                *(Int32*)(VSCParams + 128) = pAllSettings[p].nChannelID;
                *(Int32*)(VSCParams + 132) = pAllSettings[p].nVideoSourceIndex;
                *(bool*)(VSCParams + 140) = pAllSettings[p].bEnable;
                *(Int32*)(VSCParams + 144) = pAllSettings[p].functionType;
                *(Int32*)(VSCParams + 148) = pAllSettings[p].envType;
                *(Int32*)(VSCParams + 152) = pAllSettings[p].beginTime.nHour;
                *(Int32*)(VSCParams + 156) = pAllSettings[p].beginTime.nMinute;
                *(Int32*)(VSCParams + 160) = pAllSettings[p].beginTime.nSecond;
                *(Int32*)(VSCParams + 164) = pAllSettings[p].endTime.nHour;
                *(Int32*)(VSCParams + 168) = pAllSettings[p].endTime.nMinute;
                *(Int32*)(VSCParams + 172) = pAllSettings[p].endTime.nSecond;
                *(Int32*)(VSCParams + 176) = pAllSettings[p].nControlOut;
                *(Int32*)(VSCParams + 180) = pAllSettings[p].nActualAreaTrackers;
                // Layout of one area: nTrackerID at 0, the 40 points at 4 to 323, polygon count
                // and type at 324 and 328, and the overlay at 332 to 347. The name sits at 348,
                // followed by transaction ID, alarm minutes and alarm seconds at 380, 384 and 388,
                // the alarm flag as one byte at 392, and regionType at 396.
                for (int i = 0; i < 3; ++i)
                {
                    // Area i begins 184 + i * 400 bytes into its channel, so area 2 of channel 2
                    // is at 2768 + 984 = 3752 in the block.
                    byte* pChannelAreaParams = VSCParams + 184 + i * 400;
                    *(Int32*)pChannelAreaParams = pAllSettings[p].csVSC_ChannelAreaParams[i].nTrackerID;
                    *(Int32*)(pChannelAreaParams + 396) = pAllSettings[p].csVSC_ChannelAreaParams[i].regionType;
                    // Each point takes 8 bytes, x then y; for point 3, x lands at area offset 28
                    // and y at 32.
                    for (int j = 0; j < 40; ++j)
                    {
                        *(Int32*)(pChannelAreaParams + 4 + j * 8) = pAllSettings[p].csVSC_ChannelAreaParams[i].csVSC_Polygon.csSOLBENEX_Point[j].x;
                        *(Int32*)(pChannelAreaParams + 8 + j * 8) = pAllSettings[p].csVSC_ChannelAreaParams[i].csVSC_Polygon.csSOLBENEX_Point[j].y;
                    }
                    *(Int32*)(pChannelAreaParams + 324) = pAllSettings[p].csVSC_ChannelAreaParams[i].csVSC_Polygon.nPolygonPoint;
                    *(Int32*)(pChannelAreaParams + 328) = pAllSettings[p].csVSC_ChannelAreaParams[i].csVSC_Polygon.polygonType;
                    *(Int32*)(pChannelAreaParams + 332) = pAllSettings[p].csVSC_ChannelAreaParams[i].csVSC_Overlay.nPercentStartX;
                    *(Int32*)(pChannelAreaParams + 336) = pAllSettings[p].csVSC_ChannelAreaParams[i].csVSC_Overlay.nPercentStartY;
                    *(Int32*)(pChannelAreaParams + 340) = pAllSettings[p].csVSC_ChannelAreaParams[i].csVSC_Overlay.nPercentSizeW;
                    *(Int32*)(pChannelAreaParams + 344) = pAllSettings[p].csVSC_ChannelAreaParams[i].csVSC_Overlay.nPercentSizeH;
                    Module1.CopyToNative(pAllSettings[p].csVSC_ChannelAreaParams[i].chPolygonUserName, (SByte*)(pChannelAreaParams + 348));
                    *(Int32*)(pChannelAreaParams + 380) = pAllSettings[p].csVSC_ChannelAreaParams[i].nTransactionChannelID;
                    *(Int32*)(pChannelAreaParams + 384) = pAllSettings[p].csVSC_ChannelAreaParams[i].nAlarmConditionMinutes;
                    *(Int32*)(pChannelAreaParams + 388) = pAllSettings[p].csVSC_ChannelAreaParams[i].nAlarmConditionSeconds;
                    *(bool*)(pChannelAreaParams + 392) = pAllSettings[p].csVSC_ChannelAreaParams[i].bAlarmWithoutCondition;
                }
            }
        }
        /// <summary>
        /// Reads back the layout that Export writes, into the objects Init allocated. It allocates
        /// nothing, so the managed arrays must already exist.
        /// </summary>
        public unsafe void Import(VSCAllChannelParams* pVSCParams)
        {
            for (int p = 0; p < 64; ++p)
            {
                byte* VSCParams = (byte*)pVSCParams + p * 1384;
                Module1.CopyFromNative((SByte*)VSCParams, pAllSettings[p].chServerIP);
                pAllSettings[p].nChannelID = *(Int32*)(VSCParams + 128);
                pAllSettings[p].nVideoSourceIndex = *(Int32*)(VSCParams + 132);
                // Only the single byte at 140 is read, not an Int32, and any non-zero value counts
                // as enabled.
                pAllSettings[p].bEnable = *(VSCParams + 140) != 0;
                pAllSettings[p].functionType = *(Int32*)(VSCParams + 144);
                pAllSettings[p].envType = *(Int32*)(VSCParams + 148);
                pAllSettings[p].beginTime.nHour = *(Int32*)(VSCParams + 152);
                pAllSettings[p].beginTime.nMinute = *(Int32*)(VSCParams + 156);
                pAllSettings[p].beginTime.nSecond = *(Int32*)(VSCParams + 160);
                pAllSettings[p].endTime.nHour = *(Int32*)(VSCParams + 164);
                pAllSettings[p].endTime.nMinute = *(Int32*)(VSCParams + 168);
                pAllSettings[p].endTime.nSecond = *(Int32*)(VSCParams + 172);
                pAllSettings[p].nControlOut = *(Int32*)(VSCParams + 176);
                pAllSettings[p].nActualAreaTrackers = *(Int32*)(VSCParams + 180);

                for (int i = 0; i < 3; ++i)
                {
                    byte* pChannelAreaParams = VSCParams + 184 + i * 400;
                    pAllSettings[p].csVSC_ChannelAreaParams[i].nTrackerID = *(Int32*)pChannelAreaParams;
                    pAllSettings[p].csVSC_ChannelAreaParams[i].regionType = *(Int32*)(pChannelAreaParams + 396);
                    for (int j = 0; j < 40; ++j)
                    {
                        pAllSettings[p].csVSC_ChannelAreaParams[i].csVSC_Polygon.csSOLBENEX_Point[j].x = *(Int32*)(pChannelAreaParams + 4 + j * 8);
                        pAllSettings[p].csVSC_ChannelAreaParams[i].csVSC_Polygon.csSOLBENEX_Point[j].y = *(Int32*)(pChannelAreaParams + 8 + j * 8);
                    }
                    pAllSettings[p].csVSC_ChannelAreaParams[i].csVSC_Polygon.polygonType = *(Int32*)(pChannelAreaParams + 328);
                    pAllSettings[p].csVSC_ChannelAreaParams[i].csVSC_Polygon.nPolygonPoint = *(Int32*)(pChannelAreaParams + 324);
                    pAllSettings[p].csVSC_ChannelAreaParams[i].csVSC_Overlay.nPercentStartX = *(Int32*)(pChannelAreaParams + 332);
                    pAllSettings[p].csVSC_ChannelAreaParams[i].csVSC_Overlay.nPercentStartY = *(Int32*)(pChannelAreaParams + 336);
                    pAllSettings[p].csVSC_ChannelAreaParams[i].csVSC_Overlay.nPercentSizeW = *(Int32*)(pChannelAreaParams + 340);
                    pAllSettings[p].csVSC_ChannelAreaParams[i].csVSC_Overlay.nPercentSizeH = *(Int32*)(pChannelAreaParams + 344);
                    Module1.CopyFromNative((SByte*)(pChannelAreaParams + 348), pAllSettings[p].csVSC_ChannelAreaParams[i].chPolygonUserName);
                    pAllSettings[p].csVSC_ChannelAreaParams[i].nTransactionChannelID = *(Int32*)(pChannelAreaParams + 380);
                    pAllSettings[p].csVSC_ChannelAreaParams[i].nAlarmConditionMinutes = *(Int32*)(pChannelAreaParams + 384);
                    pAllSettings[p].csVSC_ChannelAreaParams[i].nAlarmConditionSeconds = *(Int32*)(pChannelAreaParams + 388);
                    pAllSettings[p].csVSC_ChannelAreaParams[i].bAlarmWithoutCondition = *(pChannelAreaParams + 392) != 0;
                    pAllSettings[p].csVSC_ChannelAreaParams[i].regionType = *(Int32*)(pChannelAreaParams + 396);
                }
            }
        }
        /// <summary>
        /// 88576 is 64 channels times 1384 bytes.
        /// </summary>
        public UInt32 SizeOfUnmanagedStruct() //unmanage size
        {
            UInt32 nSize = 0;
            nSize = 88576;
            return nSize;
        }
    };
}
