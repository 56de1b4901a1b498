/*
 * Mirrors one channel's native object-detection record: a channel id, a 128-byte server address
 * and seven region groups (area, gate, cross, idle, miss, stop, direct). Each region has a trigger
 * flag and a rectangle, and every group except miss adds fifty object slots, each with an alarm
 * flag, a type and a rectangle. Init must run before Import or Export, because both write into the
 * nested objects and buffers it allocates. Import copies native values in, turning byte flags into
 * bools. Export copies them back with flags as 1 or 0. SizeOfUnmanageStruct returns the native
 * record's byte size.
 */
using System.Windows.Forms;

namespace CPPWrapper
{
    /// <summary>
    /// One object slot inside a region; Import and Export copy all three of its fields for each of
    /// the fifty slots.
    /// </summary>
    public class CSObjectFeatureNew
    {
        public bool isAlarm;
        public int objecttype;
        /// <summary>
        /// Import assigns into this rectangle's fields instead of replacing it, so it must already
        /// exist; Init allocates one for every slot.
        /// </summary>
        public CSVLGRect region;
    }

    /// <summary>
    /// Region shape used by the area, cross, idle, stop and direct groups, and nested inside each
    /// gate.
    /// </summary>
    public class CSVLGAreaInfo
    {
        public bool isTrigger;
        /// <summary>
        /// Copied as a plain value; no code here ties it to how many of the fifty fobject entries
        /// hold data.
        /// </summary>
        public int numberofobject;
        public CSVLGRect areaRect;
        /// <summary>
        /// Init allocates exactly fifty entries, which matches the fixed bound of the inner loops
        /// in Import and Export.
        /// </summary>
        public CSObjectFeatureNew[] fobject;
    }

    /// <summary>
    /// Reduced region with no count and no object slots, used only by the ten-entry miss group.
    /// </summary>
    public class CSVLGMissAreaInfo
    {
        public bool isTrigger;
        public CSVLGRect areaRect;
    }

    /// <summary>
    /// A region wrapped with an object count and a name; the name bytes make its native size larger
    /// than a plain region's.
    /// </summary>
    public class CSVLGGateAreaInfo
    {
        public int gateObjectCount;
        /// <summary>
        /// Thirty bytes from Init, copied whole by CopyFromNative and CopyToNative.
        /// </summary>
        public sbyte[] gateName;
        /// <summary>
        /// A separate object, so gate data sits one level deeper (gate[i].areaInfo) than in the
        /// other groups.
        /// </summary>
        public CSVLGAreaInfo areaInfo;
    }

    public class CSVLGObjectDetectionInfo
    {
        /// <summary>
        /// Starts at -1 in Init and is overwritten by Import.
        /// </summary>
        public int nChannelID;
        public sbyte[] serverIP;
        public CSVLGAreaInfo[] area;
        public CSVLGGateAreaInfo[] gate;
        public CSVLGAreaInfo[] cross;
        public CSVLGAreaInfo[] idle;
        public CSVLGMissAreaInfo[] miss;
        public CSVLGAreaInfo[] stop;
        public CSVLGAreaInfo[] direct;

        public void Init()
        {
            nChannelID = -1;
            // 128 bytes matches the native server address buffer that CopyFromNative and CopyToNative copy.
            serverIP = new sbyte[128];

            // Each region group is built the same way: the outer array, the region's rectangle,
            // then fifty object slots, each with its own rectangle, so every reference Import
            // touches is non-null.
            area = new CSVLGAreaInfo[3];
            for (int i = 0; i < 3; i++)
            {
                area[i] = new CSVLGAreaInfo();
                area[i].areaRect = new CSVLGRect();
                area[i].fobject = new CSObjectFeatureNew[50];
                for (int j = 0; j < 50; j++)
                {
                    area[i].fobject[j] = new CSObjectFeatureNew();
                    area[i].fobject[j].region = new CSVLGRect();
                }
            }

            // Gates also get a 30-byte name buffer and a nested region that has the usual fifty
            // slots.
            gate = new CSVLGGateAreaInfo[3];
            for (int i = 0; i < 3; i++)
            {
                gate[i] = new CSVLGGateAreaInfo();
                gate[i].gateName = new sbyte[30];

                gate[i].areaInfo = new CSVLGAreaInfo();
                gate[i].areaInfo.fobject = new CSObjectFeatureNew[50];
                for (int j = 0; j < 50; j++)
                {
                    gate[i].areaInfo.areaRect = new CSVLGRect();

                    gate[i].areaInfo.fobject[j] = new CSObjectFeatureNew();
                    gate[i].areaInfo.fobject[j].region = new CSVLGRect();
                }
            }

            // Cross, idle, stop and direct repeat the area layout of three regions with fifty
            // slots each.
            cross = new CSVLGAreaInfo[3];
            for (int i = 0; i < 3; i++)
            {
                cross[i] = new CSVLGAreaInfo();
                cross[i].areaRect = new CSVLGRect();
                cross[i].fobject = new CSObjectFeatureNew[50];
                for (int j = 0; j < 50; j++)
                {
                    cross[i].fobject[j] = new CSObjectFeatureNew();
                    cross[i].fobject[j].region = new CSVLGRect();
                }
            }

            idle = new CSVLGAreaInfo[3];
            for (int i = 0; i < 3; i++)
            {
                idle[i] = new CSVLGAreaInfo();
                idle[i].areaRect = new CSVLGRect();
                idle[i].fobject = new CSObjectFeatureNew[50];
                for (int j = 0; j < 50; j++)
                {
                    idle[i].fobject[j] = new CSObjectFeatureNew();
                    idle[i].fobject[j].region = new CSVLGRect();
                }
            }

            // Miss regions have no object slots, so only their ten rectangles are allocated.
            miss = new CSVLGMissAreaInfo[10];
            for (int i = 0; i < 10; i++)
            {
                miss[i] = new CSVLGMissAreaInfo();
                miss[i].areaRect = new CSVLGRect();
            }

            // Stop and direct keep the same three-by-fifty shape as area.
            stop = new CSVLGAreaInfo[3];
            for (int i = 0; i < 3; i++)
            {
                stop[i] = new CSVLGAreaInfo();
                stop[i].areaRect = new CSVLGRect();
                stop[i].fobject = new CSObjectFeatureNew[50];
                for (int j = 0; j < 50; j++)
                {
                    stop[i].fobject[j] = new CSObjectFeatureNew();
                    stop[i].fobject[j].region = new CSVLGRect();
                }
            }

            direct = new CSVLGAreaInfo[3];
            for (int i = 0; i < 3; i++)
            {
                direct[i] = new CSVLGAreaInfo();
                direct[i].areaRect = new CSVLGRect();
                direct[i].fobject = new CSObjectFeatureNew[50];
                for (int j = 0; j < 50; j++)
                {
                    direct[i].fobject[j] = new CSObjectFeatureNew();
                    direct[i].fobject[j].region = new CSVLGRect();
                }
            }
        }

        /// <summary>
        /// Copies group by group with fixed counts, so the native record must hold at least three
        /// entries in each group and ten miss entries.
        /// </summary>
        unsafe public void Import(DLLIMPORT.SOLBENEXObjectDetectionInfo* pSOLBENEXDetectionInfo)
        {
            // Replaces the -1 set by Init with the native channel id.
            nChannelID = pSOLBENEXDetectionInfo->nChannelID;
            // Fills the 128-byte buffer that Init allocated.
            Module1.CopyFromNative(pSOLBENEXDetectionInfo->serverIP, serverIP);

            for (int i = 0; i < 3; i++)
            {
                // Any nonzero native byte becomes true.
                area[i].isTrigger = (pSOLBENEXDetectionInfo->area[i].isTrigger == 0) ? false : true;
                // The count is copied as stored; the slot loop below does not read it.
                area[i].numberofobject = pSOLBENEXDetectionInfo->area[i].numberofobject;

                area[i].areaRect.left = pSOLBENEXDetectionInfo->area[i].areaRect.left;
                area[i].areaRect.top = pSOLBENEXDetectionInfo->area[i].areaRect.top;
                area[i].areaRect.right = pSOLBENEXDetectionInfo->area[i].areaRect.right;
                area[i].areaRect.bottom = pSOLBENEXDetectionInfo->area[i].areaRect.bottom;

                // All fifty slots are copied whatever numberofobject says, so slots past the count
                // carry whatever the native record holds there.
                for (int j = 0; j < 50; j++)
                {
                    area[i].fobject[j].isAlarm = (pSOLBENEXDetectionInfo->area[i].fobject[j].isAlarm == 0) ? false : true;
                    area[i].fobject[j].objecttype = pSOLBENEXDetectionInfo->area[i].fobject[j].objecttype;

                    area[i].fobject[j].region.left = pSOLBENEXDetectionInfo->area[i].fobject[j].region.left;
                    area[i].fobject[j].region.top = pSOLBENEXDetectionInfo->area[i].fobject[j].region.top;
                    area[i].fobject[j].region.right = pSOLBENEXDetectionInfo->area[i].fobject[j].region.right;
                    area[i].fobject[j].region.bottom = pSOLBENEXDetectionInfo->area[i].fobject[j].region.bottom;
                }
            }

            // Gates copy their own count and name first, then the nested region, with the same
            // field-by-field rules as area.
            for (int i = 0; i < 3; i++)
            {
                gate[i].gateObjectCount = pSOLBENEXDetectionInfo->gate[i].gateObjectCount;
                // Name bytes go into the 30-byte buffer from Init.
                Module1.CopyFromNative(pSOLBENEXDetectionInfo->gate[i].gateName, gate[i].gateName);

                gate[i].areaInfo.isTrigger = (pSOLBENEXDetectionInfo->gate[i].areaInfo.isTrigger == 0) ? false : true;
                gate[i].areaInfo.numberofobject = pSOLBENEXDetectionInfo->gate[i].areaInfo.numberofobject;

                gate[i].areaInfo.areaRect.left = pSOLBENEXDetectionInfo->gate[i].areaInfo.areaRect.left;
                gate[i].areaInfo.areaRect.top = pSOLBENEXDetectionInfo->gate[i].areaInfo.areaRect.top;
                gate[i].areaInfo.areaRect.right = pSOLBENEXDetectionInfo->gate[i].areaInfo.areaRect.right;
                gate[i].areaInfo.areaRect.bottom = pSOLBENEXDetectionInfo->gate[i].areaInfo.areaRect.bottom;

                for (int j = 0; j < 50; j++)
                {
                    gate[i].areaInfo.fobject[j].isAlarm = (pSOLBENEXDetectionInfo->gate[i].areaInfo.fobject[j].isAlarm == 0) ? false : true;
                    gate[i].areaInfo.fobject[j].objecttype = pSOLBENEXDetectionInfo->gate[i].areaInfo.fobject[j].objecttype;

                    gate[i].areaInfo.fobject[j].region.left = pSOLBENEXDetectionInfo->gate[i].areaInfo.fobject[j].region.left;
                    gate[i].areaInfo.fobject[j].region.top = pSOLBENEXDetectionInfo->gate[i].areaInfo.fobject[j].region.top;
                    gate[i].areaInfo.fobject[j].region.right = pSOLBENEXDetectionInfo->gate[i].areaInfo.fobject[j].region.right;
                    gate[i].areaInfo.fobject[j].region.bottom = pSOLBENEXDetectionInfo->gate[i].areaInfo.fobject[j].region.bottom;
                }
            }

            // Cross regions follow the same per-region copy as area.
            for (int i = 0; i < 3; i++)
            {
                cross[i].isTrigger = (pSOLBENEXDetectionInfo->cross[i].isTrigger == 0) ? false : true;
                cross[i].numberofobject = pSOLBENEXDetectionInfo->cross[i].numberofobject;

                cross[i].areaRect.left = pSOLBENEXDetectionInfo->cross[i].areaRect.left;
                cross[i].areaRect.top = pSOLBENEXDetectionInfo->cross[i].areaRect.top;
                cross[i].areaRect.right = pSOLBENEXDetectionInfo->cross[i].areaRect.right;
                cross[i].areaRect.bottom = pSOLBENEXDetectionInfo->cross[i].areaRect.bottom;

                for (int j = 0; j < 50; j++)
                {
                    cross[i].fobject[j].isAlarm = (pSOLBENEXDetectionInfo->cross[i].fobject[j].isAlarm == 0) ? false : true;
                    cross[i].fobject[j].objecttype = pSOLBENEXDetectionInfo->cross[i].fobject[j].objecttype;

                    cross[i].fobject[j].region.left = pSOLBENEXDetectionInfo->cross[i].fobject[j].region.left;
                    cross[i].fobject[j].region.top = pSOLBENEXDetectionInfo->cross[i].fobject[j].region.top;
                    cross[i].fobject[j].region.right = pSOLBENEXDetectionInfo->cross[i].fobject[j].region.right;
                    cross[i].fobject[j].region.bottom = pSOLBENEXDetectionInfo->cross[i].fobject[j].region.bottom;
                }
            }

            // Idle regions follow the same per-region copy as area.
            for (int i = 0; i < 3; i++)
            {
                idle[i].isTrigger = (pSOLBENEXDetectionInfo->idle[i].isTrigger == 0) ? false : true;
                idle[i].numberofobject = pSOLBENEXDetectionInfo->idle[i].numberofobject;

                idle[i].areaRect.left = pSOLBENEXDetectionInfo->idle[i].areaRect.left;
                idle[i].areaRect.top = pSOLBENEXDetectionInfo->idle[i].areaRect.top;
                idle[i].areaRect.right = pSOLBENEXDetectionInfo->idle[i].areaRect.right;
                idle[i].areaRect.bottom = pSOLBENEXDetectionInfo->idle[i].areaRect.bottom;

                for (int j = 0; j < 50; j++)
                {
                    idle[i].fobject[j].isAlarm = (pSOLBENEXDetectionInfo->idle[i].fobject[j].isAlarm == 0) ? false : true;
                    idle[i].fobject[j].objecttype = pSOLBENEXDetectionInfo->idle[i].fobject[j].objecttype;

                    idle[i].fobject[j].region.left = pSOLBENEXDetectionInfo->idle[i].fobject[j].region.left;
                    idle[i].fobject[j].region.top = pSOLBENEXDetectionInfo->idle[i].fobject[j].region.top;
                    idle[i].fobject[j].region.right = pSOLBENEXDetectionInfo->idle[i].fobject[j].region.right;
                    idle[i].fobject[j].region.bottom = pSOLBENEXDetectionInfo->idle[i].fobject[j].region.bottom;
                }
            }

            // Miss entries carry only the flag and the rectangle.
            for (int i = 0; i < 10; i++)
            {
                miss[i].isTrigger = (pSOLBENEXDetectionInfo->miss[i].isTrigger == 0) ? false : true;

                miss[i].areaRect.left = pSOLBENEXDetectionInfo->miss[i].areaRect.left;
                miss[i].areaRect.top = pSOLBENEXDetectionInfo->miss[i].areaRect.top;
                miss[i].areaRect.right = pSOLBENEXDetectionInfo->miss[i].areaRect.right;
                miss[i].areaRect.bottom = pSOLBENEXDetectionInfo->miss[i].areaRect.bottom;
            }

            // Stop regions follow the same per-region copy as area.
            for (int i = 0; i < 3; i++)
            {
                stop[i].isTrigger = (pSOLBENEXDetectionInfo->stop[i].isTrigger == 0) ? false : true;
                stop[i].numberofobject = pSOLBENEXDetectionInfo->stop[i].numberofobject;

                stop[i].areaRect.left = pSOLBENEXDetectionInfo->stop[i].areaRect.left;
                stop[i].areaRect.top = pSOLBENEXDetectionInfo->stop[i].areaRect.top;
                stop[i].areaRect.right = pSOLBENEXDetectionInfo->stop[i].areaRect.right;
                stop[i].areaRect.bottom = pSOLBENEXDetectionInfo->stop[i].areaRect.bottom;

                for (int j = 0; j < 50; j++)
                {
                    stop[i].fobject[j].isAlarm = (pSOLBENEXDetectionInfo->stop[i].fobject[j].isAlarm == 0) ? false : true;
                    stop[i].fobject[j].objecttype = pSOLBENEXDetectionInfo->stop[i].fobject[j].objecttype;

                    stop[i].fobject[j].region.left = pSOLBENEXDetectionInfo->stop[i].fobject[j].region.left;
                    stop[i].fobject[j].region.top = pSOLBENEXDetectionInfo->stop[i].fobject[j].region.top;
                    stop[i].fobject[j].region.right = pSOLBENEXDetectionInfo->stop[i].fobject[j].region.right;
                    stop[i].fobject[j].region.bottom = pSOLBENEXDetectionInfo->stop[i].fobject[j].region.bottom;
                }
            }

            // Direct regions follow the same per-region copy as area; this is the last group read.
            for (int i = 0; i < 3; i++)
            {
                direct[i].isTrigger = (pSOLBENEXDetectionInfo->direct[i].isTrigger == 0) ? false : true;
                direct[i].numberofobject = pSOLBENEXDetectionInfo->direct[i].numberofobject;

                direct[i].areaRect.left = pSOLBENEXDetectionInfo->direct[i].areaRect.left;
                direct[i].areaRect.top = pSOLBENEXDetectionInfo->direct[i].areaRect.top;
                direct[i].areaRect.right = pSOLBENEXDetectionInfo->direct[i].areaRect.right;
                direct[i].areaRect.bottom = pSOLBENEXDetectionInfo->direct[i].areaRect.bottom;

                for (int j = 0; j < 50; j++)
                {
                    direct[i].fobject[j].isAlarm = (pSOLBENEXDetectionInfo->direct[i].fobject[j].isAlarm == 0) ? false : true;
                    direct[i].fobject[j].objecttype = pSOLBENEXDetectionInfo->direct[i].fobject[j].objecttype;

                    direct[i].fobject[j].region.left = pSOLBENEXDetectionInfo->direct[i].fobject[j].region.left;
                    direct[i].fobject[j].region.top = pSOLBENEXDetectionInfo->direct[i].fobject[j].region.top;
                    direct[i].fobject[j].region.right = pSOLBENEXDetectionInfo->direct[i].fobject[j].region.right;
                    direct[i].fobject[j].region.bottom = pSOLBENEXDetectionInfo->direct[i].fobject[j].region.bottom;
                }
            }
        }

        /// <summary>
        /// Reverse of Import over the same fixed counts; every field of every region and slot is
        /// written, so the whole native record is overwritten from managed state.
        /// </summary>
        unsafe public void Export(DLLIMPORT.SOLBENEXObjectDetectionInfo* pSOLBENEXDetectionInfo)
        {
            pSOLBENEXDetectionInfo->nChannelID = nChannelID;
            // Writes the managed address buffer back into the native one.
            Module1.CopyToNative(serverIP, pSOLBENEXDetectionInfo->serverIP);

            for (int i = 0; i < 3; i++)
            {
                // Always writes 1 or 0, so a flag imported as 5 goes back as 1.
                pSOLBENEXDetectionInfo->area[i].isTrigger = (area[i].isTrigger ? (byte)1 : (byte)0);
                pSOLBENEXDetectionInfo->area[i].numberofobject = area[i].numberofobject;

                pSOLBENEXDetectionInfo->area[i].areaRect.left = area[i].areaRect.left;
                pSOLBENEXDetectionInfo->area[i].areaRect.top = area[i].areaRect.top;
                pSOLBENEXDetectionInfo->area[i].areaRect.right = area[i].areaRect.right;
                pSOLBENEXDetectionInfo->area[i].areaRect.bottom = area[i].areaRect.bottom;

                // All fifty slots are written regardless of numberofobject.
                for (int j = 0; j < 50; j++)
                {
                    pSOLBENEXDetectionInfo->area[i].fobject[j].isAlarm = (area[i].fobject[j].isAlarm ? (byte)1 : (byte)0);
                    pSOLBENEXDetectionInfo->area[i].fobject[j].objecttype = area[i].fobject[j].objecttype;

                    pSOLBENEXDetectionInfo->area[i].fobject[j].region.left = area[i].fobject[j].region.left;
                    pSOLBENEXDetectionInfo->area[i].fobject[j].region.top = area[i].fobject[j].region.top;
                    pSOLBENEXDetectionInfo->area[i].fobject[j].region.right = area[i].fobject[j].region.right;
                    pSOLBENEXDetectionInfo->area[i].fobject[j].region.bottom = area[i].fobject[j].region.bottom;
                }

            }

            // Gates write their count and name before the nested region, in the same order as
            // Import.
            for (int i = 0; i < 3; i++)
            {
                pSOLBENEXDetectionInfo->gate[i].gateObjectCount = gate[i].gateObjectCount;
                // Writes the 30-byte name buffer into the gate entry.
                Module1.CopyToNative(gate[i].gateName, pSOLBENEXDetectionInfo->gate[i].gateName);

                pSOLBENEXDetectionInfo->gate[i].areaInfo.isTrigger = (gate[i].areaInfo.isTrigger ? (byte)1 : (byte)0);
                pSOLBENEXDetectionInfo->gate[i].areaInfo.numberofobject = gate[i].areaInfo.numberofobject;

                pSOLBENEXDetectionInfo->gate[i].areaInfo.areaRect.left = gate[i].areaInfo.areaRect.left;
                pSOLBENEXDetectionInfo->gate[i].areaInfo.areaRect.top = gate[i].areaInfo.areaRect.top;
                pSOLBENEXDetectionInfo->gate[i].areaInfo.areaRect.right = gate[i].areaInfo.areaRect.right;
                pSOLBENEXDetectionInfo->gate[i].areaInfo.areaRect.bottom = gate[i].areaInfo.areaRect.bottom;

                for (int j = 0; j < 50; j++)
                {
                    pSOLBENEXDetectionInfo->gate[i].areaInfo.fobject[j].isAlarm = (gate[i].areaInfo.fobject[j].isAlarm ? (byte)1 : (byte)0);
                    pSOLBENEXDetectionInfo->gate[i].areaInfo.fobject[j].objecttype = gate[i].areaInfo.fobject[j].objecttype;

                    pSOLBENEXDetectionInfo->gate[i].areaInfo.fobject[j].region.left = gate[i].areaInfo.fobject[j].region.left;
                    pSOLBENEXDetectionInfo->gate[i].areaInfo.fobject[j].region.top = gate[i].areaInfo.fobject[j].region.top;
                    pSOLBENEXDetectionInfo->gate[i].areaInfo.fobject[j].region.right = gate[i].areaInfo.fobject[j].region.right;
                    pSOLBENEXDetectionInfo->gate[i].areaInfo.fobject[j].region.bottom = gate[i].areaInfo.fobject[j].region.bottom;
                }
            }

            // Cross regions are written the same way as area.
            for (int i = 0; i < 3; i++)
            {
                pSOLBENEXDetectionInfo->cross[i].isTrigger = (cross[i].isTrigger ? (byte)1 : (byte)0);
                pSOLBENEXDetectionInfo->cross[i].numberofobject = cross[i].numberofobject;

                pSOLBENEXDetectionInfo->cross[i].areaRect.left = cross[i].areaRect.left;
                pSOLBENEXDetectionInfo->cross[i].areaRect.top = cross[i].areaRect.top;
                pSOLBENEXDetectionInfo->cross[i].areaRect.right = cross[i].areaRect.right;
                pSOLBENEXDetectionInfo->cross[i].areaRect.bottom = cross[i].areaRect.bottom;

                for (int j = 0; j < 50; j++)
                {
                    pSOLBENEXDetectionInfo->cross[i].fobject[j].isAlarm = (cross[i].fobject[j].isAlarm ? (byte)1 : (byte)0);
                    pSOLBENEXDetectionInfo->cross[i].fobject[j].objecttype = cross[i].fobject[j].objecttype;

                    pSOLBENEXDetectionInfo->cross[i].fobject[j].region.left = cross[i].fobject[j].region.left;
                    pSOLBENEXDetectionInfo->cross[i].fobject[j].region.top = cross[i].fobject[j].region.top;
                    pSOLBENEXDetectionInfo->cross[i].fobject[j].region.right = cross[i].fobject[j].region.right;
                    pSOLBENEXDetectionInfo->cross[i].fobject[j].region.bottom = cross[i].fobject[j].region.bottom;
                }
            }

            // Idle regions are written the same way as area.
            for (int i = 0; i < 3; i++)
            {
                pSOLBENEXDetectionInfo->idle[i].isTrigger = (idle[i].isTrigger ? (byte)1 : (byte)0);
                pSOLBENEXDetectionInfo->idle[i].numberofobject = idle[i].numberofobject;

                pSOLBENEXDetectionInfo->idle[i].areaRect.left = idle[i].areaRect.left;
                pSOLBENEXDetectionInfo->idle[i].areaRect.top = idle[i].areaRect.top;
                pSOLBENEXDetectionInfo->idle[i].areaRect.right = idle[i].areaRect.right;
                pSOLBENEXDetectionInfo->idle[i].areaRect.bottom = idle[i].areaRect.bottom;

                for (int j = 0; j < 50; j++)
                {
                    pSOLBENEXDetectionInfo->idle[i].fobject[j].isAlarm = (idle[i].fobject[j].isAlarm ? (byte)1 : (byte)0);
                    pSOLBENEXDetectionInfo->idle[i].fobject[j].objecttype = idle[i].fobject[j].objecttype;

                    pSOLBENEXDetectionInfo->idle[i].fobject[j].region.left = idle[i].fobject[j].region.left;
                    pSOLBENEXDetectionInfo->idle[i].fobject[j].region.top = idle[i].fobject[j].region.top;
                    pSOLBENEXDetectionInfo->idle[i].fobject[j].region.right = idle[i].fobject[j].region.right;
                    pSOLBENEXDetectionInfo->idle[i].fobject[j].region.bottom = idle[i].fobject[j].region.bottom;
                }
            }

            // Miss entries write only the flag and the rectangle, as in Import.
            for (int i = 0; i < 10; i++)
            {
                pSOLBENEXDetectionInfo->miss[i].isTrigger = (miss[i].isTrigger ? (byte)1 : (byte)0);

                pSOLBENEXDetectionInfo->miss[i].areaRect.left = (int)(miss[i].areaRect.left);
                pSOLBENEXDetectionInfo->miss[i].areaRect.top = (int)(miss[i].areaRect.top);
                pSOLBENEXDetectionInfo->miss[i].areaRect.right = (int)(miss[i].areaRect.right);
                pSOLBENEXDetectionInfo->miss[i].areaRect.bottom = (int)(miss[i].areaRect.bottom);
            }

            // Stop regions are written the same way as area.
            for (int i = 0; i < 3; i++)
            {
                pSOLBENEXDetectionInfo->stop[i].isTrigger = (stop[i].isTrigger ? (byte)1 : (byte)0);
                pSOLBENEXDetectionInfo->stop[i].numberofobject = stop[i].numberofobject;

                pSOLBENEXDetectionInfo->stop[i].areaRect.left = stop[i].areaRect.left;
                pSOLBENEXDetectionInfo->stop[i].areaRect.top = stop[i].areaRect.top;
                pSOLBENEXDetectionInfo->stop[i].areaRect.right = stop[i].areaRect.right;
                pSOLBENEXDetectionInfo->stop[i].areaRect.bottom = stop[i].areaRect.bottom;

                for (int j = 0; j < 50; j++)
                {
                    pSOLBENEXDetectionInfo->stop[i].fobject[j].isAlarm = (stop[i].fobject[j].isAlarm ? (byte)1 : (byte)0);
                    pSOLBENEXDetectionInfo->stop[i].fobject[j].objecttype = stop[i].fobject[j].objecttype;

                    pSOLBENEXDetectionInfo->stop[i].fobject[j].region.left = stop[i].fobject[j].region.left;
                    pSOLBENEXDetectionInfo->stop[i].fobject[j].region.top = stop[i].fobject[j].region.top;
                    pSOLBENEXDetectionInfo->stop[i].fobject[j].region.right = stop[i].fobject[j].region.right;
                    pSOLBENEXDetectionInfo->stop[i].fobject[j].region.bottom = stop[i].fobject[j].region.bottom;
                }

            }

            // Direct regions are written the same way as area; this is the last group written.
            for (int i = 0; i < 3; i++)
            {
                pSOLBENEXDetectionInfo->direct[i].isTrigger = (direct[i].isTrigger ? (byte)1 : (byte)0);
                pSOLBENEXDetectionInfo->direct[i].numberofobject = direct[i].numberofobject;

                pSOLBENEXDetectionInfo->direct[i].areaRect.left = direct[i].areaRect.left;
                pSOLBENEXDetectionInfo->direct[i].areaRect.top = direct[i].areaRect.top;
                pSOLBENEXDetectionInfo->direct[i].areaRect.right = direct[i].areaRect.right;
                pSOLBENEXDetectionInfo->direct[i].areaRect.bottom = direct[i].areaRect.bottom;

                for (int j = 0; j < 50; j++)
                {
                    pSOLBENEXDetectionInfo->direct[i].fobject[j].isAlarm = (direct[i].fobject[j].isAlarm ? (byte)1 : (byte)0);
                    pSOLBENEXDetectionInfo->direct[i].fobject[j].objecttype = direct[i].fobject[j].objecttype;

                    pSOLBENEXDetectionInfo->direct[i].fobject[j].region.left = direct[i].fobject[j].region.left;
                    pSOLBENEXDetectionInfo->direct[i].fobject[j].region.top = direct[i].fobject[j].region.top;
                    pSOLBENEXDetectionInfo->direct[i].fobject[j].region.right = direct[i].fobject[j].region.right;
                    pSOLBENEXDetectionInfo->direct[i].fobject[j].region.bottom = direct[i].fobject[j].region.bottom;
                }
            }
        }

        /// <summary>
        /// Adds the native record's parts in group order; any change to a group count in Init or to
        /// a nested layout needs a matching change here.
        /// </summary>
        public uint SizeOfUnmanageStruct()
        {
            // Worked: 4 + 128 + 1224*15 for the five plain groups + 1260*3 for gates + 20*10 for
            // miss = 22472 bytes. 1224 fits a flag padded to 4, a 4-byte count, a 16-byte rect and
            // 50*24 object slots (padded flag, type, rect). 1260 adds the 4-byte gate count and 30
            // name bytes, rounded up to a multiple of 4. 20 is a padded flag plus a rect.
            return sizeof(int) +
                    (128) +
                    (1224 * 3) +
                    (1260 * 3) +
                    (1224 * 3) +
                    (1224 * 3) +
                    (20 * 10) +
                    (1224 * 3) +
                    (1224 * 3);
        }

    }
}
