/*
 * Mirrors a fixed-size unmanaged block of 64 channel records as a tree of managed objects, and
 * copies between the two by raw pointer arithmetic. Init must run first. It builds every channel,
 * tracker slot, point and buffer, setting numeric fields to -1 and flags to false. Export and
 * Import then write into or read from those existing objects and allocate nothing. Both walk the
 * block one 17504-byte channel record at a time: they handle the header fields at hard-coded
 * offsets, then pass each tracker slot to a polygon or line helper at a computed offset. The
 * constants must agree with the unmanaged layout, and SizeOfUnmanagedStruct returns 64 times the
 * record size.
 */
using System;

namespace CPPWrapper
{
    public class CSAllSOLBENEX_ChannelSettings
    {
        /// <summary>
        /// 0 when both hold the same settings, 1 when they differ, -1 when either is null.
        /// </summary>
        public static int Comapre(CSAllSOLBENEX_ChannelSettings _settings1, CSAllSOLBENEX_ChannelSettings _settings2)
        {
            // The comparison itself lives in SettingsCompare; this method passes both arguments
            // through in the same order and returns its result unchanged.
            return SettingsCompare.Compare(_settings1, _settings2);
        }

        /// <summary>
        /// Slot counts per tracker kind. Init allocates exactly this many entries of each kind.
        /// Export and Import walk every slot, not just the nActual counts, so each constant must
        /// equal the matching array length in the unmanaged record.
        /// </summary>
        private const int MAX_AREA_TRACKERS = 3;
        private const int MAX_STAY_TRACKERS = 3;
        private const int MAX_STOP_TRACKERS = 3;
        /// <summary>
        /// Ten miss slots of 724 bytes take 7240 bytes, which is why the crosswire block begins at
        /// 6700 + 7240 = 13940 rather than after three slots like the other polygon kinds.
        /// </summary>
        private const int MAX_MISS_TRACKERS = 10;
        private const int MAX_CROSSWIRE_TRACKERS = 3;
        private const int MAX_DIRECTION_TRACKERS = 3;
        private const int MAX_PASSTHROUGH_TRACKERS = 3;
        /// <summary>
        /// Every polygon slot carries 40 points, used or not. At 8 bytes per point they fill bytes
        /// 4 through 323 of a polygon record, which puts nPolygonPoint at 324.
        /// </summary>
        private const int SOLBENEX_MAX_POLYGONS = 40;
        /// <summary>
        /// Two points per line fill bytes 4 through 19 of a line record, so nExtra1 lands at 20.
        /// </summary>
        private const int SOLBENEX_MAX_LINE_POINTS = 2;

        // Byte layout of the unmanaged channel settings block
        private const int CHANNEL_SETTINGS_SIZE = 17504;
        /// <summary>
        /// The polygon record ends with nMissAlarmCondition at 720..723, the last field
        /// ExportPolygonParams writes, so the record is exactly 724 bytes.
        /// </summary>
        private const int POLYGON_PARAMS_SIZE = 724;
        /// <summary>
        /// The line record ends with nSoundDuration at 392..395, so the record is exactly 396
        /// bytes.
        /// </summary>
        private const int LINE_PARAMS_SIZE = 396;
        /// <summary>
        /// The channel header uses bytes 0..183: the 128-byte server IP, then ints and flags, then
        /// seven tracker counts at 156 through 180. Tracker slots therefore begin at 184.
        /// </summary>
        private const int AREA_PARAMS_OFFSET = 184;
        /// <summary>
        /// Each block offset is the previous offset plus slot count times record size: 184 + 3 ×
        /// 724 = 2356.
        /// </summary>
        private const int STAY_PARAMS_OFFSET = 2356;
        /// <summary>
        /// 2356 + 3 × 724 = 4528.
        /// </summary>
        private const int STOP_PARAMS_OFFSET = 4528;
        /// <summary>
        /// 4528 + 3 × 724 = 6700.
        /// </summary>
        private const int MISS_PARAMS_OFFSET = 6700;
        /// <summary>
        /// 6700 + 10 × 724 = 13940, the first offset that uses the line record size.
        /// </summary>
        private const int CROSSWIRE_PARAMS_OFFSET = 13940;
        /// <summary>
        /// 13940 + 3 × 396 = 15128.
        /// </summary>
        private const int DIRECTION_PARAMS_OFFSET = 15128;
        /// <summary>
        /// 15128 + 3 × 396 = 16316. Adding the last 1188 bytes gives 17504, the channel record
        /// size, so the passthrough block ends each record with no trailing bytes.
        /// </summary>
        private const int PASSTHROUGH_PARAMS_OFFSET = 16316;

        /// <summary>
        /// Init, Export and Import all share this array. It is null until Init runs. Export and
        /// Import index it 0..63 and dereference every nested slot, so a null array or a null slot
        /// throws.
        /// </summary>
        public CSVLG_ChannelSetting[] pAllSettings;
        
		/// <summary>
		/// Replaces the whole tree with fresh objects on every call, so calling it after Import
		/// discards the imported values.
		/// </summary>
		public void Init()
		{
			// The channel count of 64 is also hard-coded in the loops of Export and Import and in
			// the size 1120256 = 64 × 17504.
			pAllSettings = new CSVLG_ChannelSetting[64];
			for(int i = 0; i < 64; i++)
            {
                pAllSettings[i] = new CSVLG_ChannelSetting();
                // 128 bytes matches the space before nChannelID at offset 128, which is where
                // Export puts the server IP.
                pAllSettings[i].chServerIP = new sbyte[128];
                // Channel IDs start as their array index 0..63 until Import overwrites them with
                // whatever the block holds.
                pAllSettings[i].nChannelID = i;
                // Numeric fields here start at -1 and flags start false; Export writes these
                // values as they are if nothing changes them.
                pAllSettings[i].nVideoSourceIndex = -1;
                pAllSettings[i].bEnable = false;
                pAllSettings[i].bHideDetectionBox = false;
                pAllSettings[i].nControlOut = -1;
                pAllSettings[i].nMinObjectSize = -1;
                pAllSettings[i].envType = -1;

                // The in-use count starts at -1, yet all MAX_AREA_TRACKERS slots are still
                // allocated, because Export and Import read or write every slot whatever this
                // count says.
                pAllSettings[i].nActualAreaTrackers = -1;
                pAllSettings[i].csSOLBENEX_ChannelAreaParams=new CSVLG_ChannelPolygonParams[ MAX_AREA_TRACKERS ];
                for (int j = 0; j < MAX_AREA_TRACKERS; j++)
			    {
                    pAllSettings[i].csSOLBENEX_ChannelAreaParams[j] = new CSVLG_ChannelPolygonParams();
                    pAllSettings[i].csSOLBENEX_ChannelAreaParams[j].nTrackerID = -1;
                    pAllSettings[i].csSOLBENEX_ChannelAreaParams[j].csSOLBENEX_Polygon = new CSVLG_Polygon();
                    // All 40 points are created now because ImportPolygonParams assigns into
                    // existing point entries and never allocates them.
                    pAllSettings[i].csSOLBENEX_ChannelAreaParams[j].csSOLBENEX_Polygon.csSOLBENEX_Point = new CSVLG_Point[SOLBENEX_MAX_POLYGONS];
                    for (int t = 0; t < SOLBENEX_MAX_POLYGONS; t++)
                    {
                        pAllSettings[i].csSOLBENEX_ChannelAreaParams[j].csSOLBENEX_Polygon.csSOLBENEX_Point[t] = new CSVLG_Point();
                        pAllSettings[i].csSOLBENEX_ChannelAreaParams[j].csSOLBENEX_Polygon.csSOLBENEX_Point[t].x = -1;
                        pAllSettings[i].csSOLBENEX_ChannelAreaParams[j].csSOLBENEX_Polygon.csSOLBENEX_Point[t].y = -1;
                    }
                    pAllSettings[i].csSOLBENEX_ChannelAreaParams[j].csSOLBENEX_Polygon.nPolygonPoint = -1;
                    pAllSettings[i].csSOLBENEX_ChannelAreaParams[j].csSOLBENEX_Polygon.polygonType = -1;
                    // The 32-byte name buffers match the 32-byte spacing of the polygon record:
                    // name at 332, user name at 364, objectType at 396.
                    pAllSettings[i].csSOLBENEX_ChannelAreaParams[j].chPolygonName = new sbyte[32];
                    pAllSettings[i].csSOLBENEX_ChannelAreaParams[j].chPolygonUserName = new sbyte[32];
                    // This method sets no fields on the begin, end or idle time objects, so they
                    // keep whatever their constructor leaves until Import fills them.
                    pAllSettings[i].csSOLBENEX_ChannelAreaParams[j].beginTime = new CSVLG_ActiveTime();
                    pAllSettings[i].csSOLBENEX_ChannelAreaParams[j].endTime = new CSVLG_ActiveTime();
                    pAllSettings[i].csSOLBENEX_ChannelAreaParams[j].objectType = -1;
                    pAllSettings[i].csSOLBENEX_ChannelAreaParams[j].alarmType = -1;
                    pAllSettings[i].csSOLBENEX_ChannelAreaParams[j].bSendMail = false;
                    pAllSettings[i].csSOLBENEX_ChannelAreaParams[j].bAudioDialOut = false;
                    // The 260-byte wave-file buffer occupies bytes 430..689 of the polygon record;
                    // nSoundDuration follows at 692.
                    pAllSettings[i].csSOLBENEX_ChannelAreaParams[j].chWaveFile = new sbyte[260];
                    pAllSettings[i].csSOLBENEX_ChannelAreaParams[j].nSoundDuration = -1;
                    // The 8-byte condition buffer fills 696..703, just ahead of nConditionValue at
                    // 704.
                    pAllSettings[i].csSOLBENEX_ChannelAreaParams[j].chCondition = new sbyte[8];
                    pAllSettings[i].csSOLBENEX_ChannelAreaParams[j].nConditionValue = -1;
                    // Export writes this time from stay and stop slots only; for every other
                    // polygon kind it writes -1 in its place.
                    pAllSettings[i].csSOLBENEX_ChannelAreaParams[j].idleAlarmCondition = new CSVLG_ActiveTime();
                    // Export writes this value from miss slots only; area, stay and stop slots
                    // send -1 here.
                    pAllSettings[i].csSOLBENEX_ChannelAreaParams[j].nMissAlarmCondition = -1;

			    }


                // Stay, stop and miss slots are built exactly like area slots. They differ only in
                // slot count and in which condition fields Export lets through.
                pAllSettings[i].nActualStayTrackers = -1;
                pAllSettings[i].csSOLBENEX_ChannelStayParams = new CSVLG_ChannelPolygonParams[MAX_STAY_TRACKERS];
                for (int j = 0; j < MAX_STAY_TRACKERS; j++)
			    {
                    pAllSettings[i].csSOLBENEX_ChannelStayParams[j] = new CSVLG_ChannelPolygonParams();
                    pAllSettings[i].csSOLBENEX_ChannelStayParams[j].nTrackerID = -1;
                    pAllSettings[i].csSOLBENEX_ChannelStayParams[j].csSOLBENEX_Polygon = new CSVLG_Polygon();
                    pAllSettings[i].csSOLBENEX_ChannelStayParams[j].csSOLBENEX_Polygon.csSOLBENEX_Point = new CSVLG_Point[SOLBENEX_MAX_POLYGONS];
                    for (int t = 0; t < SOLBENEX_MAX_POLYGONS; t++)
                    {
                        pAllSettings[i].csSOLBENEX_ChannelStayParams[j].csSOLBENEX_Polygon.csSOLBENEX_Point[t] = new CSVLG_Point();
                        pAllSettings[i].csSOLBENEX_ChannelStayParams[j].csSOLBENEX_Polygon.csSOLBENEX_Point[t].x = -1;
                        pAllSettings[i].csSOLBENEX_ChannelStayParams[j].csSOLBENEX_Polygon.csSOLBENEX_Point[t].y = -1;
                    }
                    pAllSettings[i].csSOLBENEX_ChannelStayParams[j].csSOLBENEX_Polygon.nPolygonPoint = -1;
                    pAllSettings[i].csSOLBENEX_ChannelStayParams[j].csSOLBENEX_Polygon.polygonType = -1;
                    pAllSettings[i].csSOLBENEX_ChannelStayParams[j].chPolygonName = new sbyte[32];
                    pAllSettings[i].csSOLBENEX_ChannelStayParams[j].chPolygonUserName = new sbyte[32];
                    pAllSettings[i].csSOLBENEX_ChannelStayParams[j].beginTime = new CSVLG_ActiveTime();
                    pAllSettings[i].csSOLBENEX_ChannelStayParams[j].endTime = new CSVLG_ActiveTime();
                    pAllSettings[i].csSOLBENEX_ChannelStayParams[j].objectType = -1;
                    pAllSettings[i].csSOLBENEX_ChannelStayParams[j].alarmType = -1;
                    pAllSettings[i].csSOLBENEX_ChannelStayParams[j].bSendMail = false;
                    pAllSettings[i].csSOLBENEX_ChannelStayParams[j].bAudioDialOut = false;
                    pAllSettings[i].csSOLBENEX_ChannelStayParams[j].chWaveFile = new sbyte[260];
                    pAllSettings[i].csSOLBENEX_ChannelStayParams[j].nSoundDuration = -1;
                    pAllSettings[i].csSOLBENEX_ChannelStayParams[j].chCondition = new sbyte[8];
                    pAllSettings[i].csSOLBENEX_ChannelStayParams[j].nConditionValue = -1;
                    pAllSettings[i].csSOLBENEX_ChannelStayParams[j].idleAlarmCondition = new CSVLG_ActiveTime();
                    pAllSettings[i].csSOLBENEX_ChannelStayParams[j].nMissAlarmCondition = -1;

			    }


                pAllSettings[i].nActualStopTrackers = -1;
                // Stop slots share the 724-byte polygon record and its defaults with area and stay
                // slots.
                pAllSettings[i].csSOLBENEX_ChannelStopParams = new CSVLG_ChannelPolygonParams[MAX_STOP_TRACKERS];
                for (int j = 0; j < MAX_STOP_TRACKERS; j++)
			    {
                    pAllSettings[i].csSOLBENEX_ChannelStopParams[j] = new CSVLG_ChannelPolygonParams();
                    pAllSettings[i].csSOLBENEX_ChannelStopParams[j].nTrackerID = -1;
                    pAllSettings[i].csSOLBENEX_ChannelStopParams[j].csSOLBENEX_Polygon = new CSVLG_Polygon();
                    pAllSettings[i].csSOLBENEX_ChannelStopParams[j].csSOLBENEX_Polygon.csSOLBENEX_Point = new CSVLG_Point[SOLBENEX_MAX_POLYGONS];
                    for (int t = 0; t < SOLBENEX_MAX_POLYGONS; t++)
                    {
                        pAllSettings[i].csSOLBENEX_ChannelStopParams[j].csSOLBENEX_Polygon.csSOLBENEX_Point[t] = new CSVLG_Point();
                        pAllSettings[i].csSOLBENEX_ChannelStopParams[j].csSOLBENEX_Polygon.csSOLBENEX_Point[t].x = -1;
                        pAllSettings[i].csSOLBENEX_ChannelStopParams[j].csSOLBENEX_Polygon.csSOLBENEX_Point[t].y = -1;
                    }
                    pAllSettings[i].csSOLBENEX_ChannelStopParams[j].csSOLBENEX_Polygon.nPolygonPoint = -1;
                    pAllSettings[i].csSOLBENEX_ChannelStopParams[j].csSOLBENEX_Polygon.polygonType = -1;
                    pAllSettings[i].csSOLBENEX_ChannelStopParams[j].chPolygonName = new sbyte[32];
                    pAllSettings[i].csSOLBENEX_ChannelStopParams[j].chPolygonUserName = new sbyte[32];
                    pAllSettings[i].csSOLBENEX_ChannelStopParams[j].beginTime = new CSVLG_ActiveTime();
                    pAllSettings[i].csSOLBENEX_ChannelStopParams[j].endTime = new CSVLG_ActiveTime();
                    pAllSettings[i].csSOLBENEX_ChannelStopParams[j].objectType = -1;
                    pAllSettings[i].csSOLBENEX_ChannelStopParams[j].alarmType = -1;
                    pAllSettings[i].csSOLBENEX_ChannelStopParams[j].bSendMail = false;
                    pAllSettings[i].csSOLBENEX_ChannelStopParams[j].bAudioDialOut = false;
                    pAllSettings[i].csSOLBENEX_ChannelStopParams[j].chWaveFile = new sbyte[260];
                    pAllSettings[i].csSOLBENEX_ChannelStopParams[j].nSoundDuration = -1;
                    pAllSettings[i].csSOLBENEX_ChannelStopParams[j].chCondition = new sbyte[8];
                    pAllSettings[i].csSOLBENEX_ChannelStopParams[j].nConditionValue = -1;
                    pAllSettings[i].csSOLBENEX_ChannelStopParams[j].idleAlarmCondition = new CSVLG_ActiveTime();
                    pAllSettings[i].csSOLBENEX_ChannelStopParams[j].nMissAlarmCondition = -1;

			    }


                pAllSettings[i].nActualMissTrackers = -1;
                // Ten slots here against three for the other polygon kinds. Import and Export loop
                // to MAX_MISS_TRACKERS, so this length must stay in step with that constant.
                pAllSettings[i].csSOLBENEX_ChannelMissParams = new CSVLG_ChannelPolygonParams[MAX_MISS_TRACKERS];
                for (int j = 0; j < MAX_MISS_TRACKERS; j++)
			    {
                    pAllSettings[i].csSOLBENEX_ChannelMissParams[j] = new CSVLG_ChannelPolygonParams();
                    pAllSettings[i].csSOLBENEX_ChannelMissParams[j].nTrackerID = -1;
                    pAllSettings[i].csSOLBENEX_ChannelMissParams[j].csSOLBENEX_Polygon = new CSVLG_Polygon();
                    pAllSettings[i].csSOLBENEX_ChannelMissParams[j].csSOLBENEX_Polygon.csSOLBENEX_Point=new CSVLG_Point[SOLBENEX_MAX_POLYGONS];
                    for (int t = 0; t < SOLBENEX_MAX_POLYGONS; t++)
                    { 
                        pAllSettings[i].csSOLBENEX_ChannelMissParams[j].csSOLBENEX_Polygon.csSOLBENEX_Point[t]= new CSVLG_Point();
                        pAllSettings[i].csSOLBENEX_ChannelMissParams[j].csSOLBENEX_Polygon.csSOLBENEX_Point[t].x=-1;
                        pAllSettings[i].csSOLBENEX_ChannelMissParams[j].csSOLBENEX_Polygon.csSOLBENEX_Point[t].y=-1;
                    }
                    pAllSettings[i].csSOLBENEX_ChannelMissParams[j].csSOLBENEX_Polygon.nPolygonPoint = -1;
                    pAllSettings[i].csSOLBENEX_ChannelMissParams[j].csSOLBENEX_Polygon.polygonType = -1;
                    pAllSettings[i].csSOLBENEX_ChannelMissParams[j].chPolygonName = new sbyte[32];
                    pAllSettings[i].csSOLBENEX_ChannelMissParams[j].chPolygonUserName = new sbyte[32];
                    pAllSettings[i].csSOLBENEX_ChannelMissParams[j].beginTime = new CSVLG_ActiveTime();
                    pAllSettings[i].csSOLBENEX_ChannelMissParams[j].endTime = new CSVLG_ActiveTime();
                    pAllSettings[i].csSOLBENEX_ChannelMissParams[j].objectType = -1;
                    pAllSettings[i].csSOLBENEX_ChannelMissParams[j].alarmType = -1;
                    pAllSettings[i].csSOLBENEX_ChannelMissParams[j].bSendMail = false;
                    pAllSettings[i].csSOLBENEX_ChannelMissParams[j].bAudioDialOut = false;
                    pAllSettings[i].csSOLBENEX_ChannelMissParams[j].chWaveFile = new sbyte[260];
                    pAllSettings[i].csSOLBENEX_ChannelMissParams[j].nSoundDuration = -1;
                    pAllSettings[i].csSOLBENEX_ChannelMissParams[j].chCondition = new sbyte[8];
                    pAllSettings[i].csSOLBENEX_ChannelMissParams[j].nConditionValue = -1;
                    pAllSettings[i].csSOLBENEX_ChannelMissParams[j].idleAlarmCondition = new CSVLG_ActiveTime();
                    pAllSettings[i].csSOLBENEX_ChannelMissParams[j].nMissAlarmCondition = -1;

			    }

                // Line trackers have no condition, idle or miss fields, which matches the shorter
                // 396-byte line record.
                pAllSettings[i].nActualCrossWireTrackers = -1;
                pAllSettings[i].csSOLBENEX_ChannelCrossWireParams = new CSVLG_ChannelLineParams[MAX_CROSSWIRE_TRACKERS];
                for (int j = 0; j < MAX_CROSSWIRE_TRACKERS; j++)
			    {
                    pAllSettings[i].csSOLBENEX_ChannelCrossWireParams[j] = new CSVLG_ChannelLineParams();
                    pAllSettings[i].csSOLBENEX_ChannelCrossWireParams[j].nTrackerID = -1;
                    pAllSettings[i].csSOLBENEX_ChannelCrossWireParams[j].csSOLBENEX_Line = new CSVLG_Line();
                    // Exactly two points per line, each written and read at 8-byte spacing
                    // starting at offset 4.
                    pAllSettings[i].csSOLBENEX_ChannelCrossWireParams[j].csSOLBENEX_Line.csSOLBENEX_Point=new CSVLG_Point[SOLBENEX_MAX_LINE_POINTS];
                    for (int t = 0; t < SOLBENEX_MAX_LINE_POINTS; t++)
                    {
                        pAllSettings[i].csSOLBENEX_ChannelCrossWireParams[j].csSOLBENEX_Line.csSOLBENEX_Point[t] = new CSVLG_Point();
                        pAllSettings[i].csSOLBENEX_ChannelCrossWireParams[j].csSOLBENEX_Line.csSOLBENEX_Point[t].x = -1;
                        pAllSettings[i].csSOLBENEX_ChannelCrossWireParams[j].csSOLBENEX_Line.csSOLBENEX_Point[t].y = -1;
                    }
                    // nExtra1 and nExtra2 start at -1. Export and Import carry them unchanged at
                    // offsets 20 and 24.
                    pAllSettings[i].csSOLBENEX_ChannelCrossWireParams[j].csSOLBENEX_Line.nExtra1 = -1;
                    pAllSettings[i].csSOLBENEX_ChannelCrossWireParams[j].csSOLBENEX_Line.nExtra2 = -1;
                    pAllSettings[i].csSOLBENEX_ChannelCrossWireParams[j].csSOLBENEX_Line.lineType = -1;
                    // The line name and user name take 32 bytes each, at offsets 32 and 64 of the
                    // line record.
                    pAllSettings[i].csSOLBENEX_ChannelCrossWireParams[j].chLineName = new sbyte[32];
                    pAllSettings[i].csSOLBENEX_ChannelCrossWireParams[j].chLineUserName = new sbyte[32];
                    pAllSettings[i].csSOLBENEX_ChannelCrossWireParams[j].beginTime = new CSVLG_ActiveTime();
                    pAllSettings[i].csSOLBENEX_ChannelCrossWireParams[j].endTime = new CSVLG_ActiveTime();
                    pAllSettings[i].csSOLBENEX_ChannelCrossWireParams[j].objectType = -1;
                    pAllSettings[i].csSOLBENEX_ChannelCrossWireParams[j].alarmType = -1;
                    pAllSettings[i].csSOLBENEX_ChannelCrossWireParams[j].bSendMail = false;
                    pAllSettings[i].csSOLBENEX_ChannelCrossWireParams[j].bAudioDialOut = false;
                    // The wave-file buffer occupies 130..389 of the line record, leaving
                    // nSoundDuration at 392.
                    pAllSettings[i].csSOLBENEX_ChannelCrossWireParams[j].chWaveFile = new sbyte[260];
                    pAllSettings[i].csSOLBENEX_ChannelCrossWireParams[j].nSoundDuration = -1;

			    }


                // Direction slots share the crosswire layout and defaults; only the block offset
                // in the channel record differs.
                pAllSettings[i].nActualDirectionTrackers = -1;
                pAllSettings[i].csSOLBENEX_ChannelDirectionParams = new CSVLG_ChannelLineParams[MAX_DIRECTION_TRACKERS];
                for (int j = 0; j < MAX_DIRECTION_TRACKERS; j++)
                {
                    pAllSettings[i].csSOLBENEX_ChannelDirectionParams[j] = new CSVLG_ChannelLineParams();
                    pAllSettings[i].csSOLBENEX_ChannelDirectionParams[j].nTrackerID = -1;
                    pAllSettings[i].csSOLBENEX_ChannelDirectionParams[j].csSOLBENEX_Line = new CSVLG_Line();
                    pAllSettings[i].csSOLBENEX_ChannelDirectionParams[j].csSOLBENEX_Line.csSOLBENEX_Point=new CSVLG_Point[SOLBENEX_MAX_LINE_POINTS];
                    for (int t = 0; t < SOLBENEX_MAX_LINE_POINTS; t++)
                    {
                        pAllSettings[i].csSOLBENEX_ChannelDirectionParams[j].csSOLBENEX_Line.csSOLBENEX_Point[t] = new CSVLG_Point();
                        pAllSettings[i].csSOLBENEX_ChannelDirectionParams[j].csSOLBENEX_Line.csSOLBENEX_Point[t].x = -1;
                        pAllSettings[i].csSOLBENEX_ChannelDirectionParams[j].csSOLBENEX_Line.csSOLBENEX_Point[t].y = -1;
                    }
                    pAllSettings[i].csSOLBENEX_ChannelDirectionParams[j].csSOLBENEX_Line.nExtra1 = -1;
                    pAllSettings[i].csSOLBENEX_ChannelDirectionParams[j].csSOLBENEX_Line.nExtra2 = -1;
                    pAllSettings[i].csSOLBENEX_ChannelDirectionParams[j].csSOLBENEX_Line.lineType = -1;
                    pAllSettings[i].csSOLBENEX_ChannelDirectionParams[j].chLineName = new sbyte[32];
                    pAllSettings[i].csSOLBENEX_ChannelDirectionParams[j].chLineUserName = new sbyte[32];
                    pAllSettings[i].csSOLBENEX_ChannelDirectionParams[j].beginTime = new CSVLG_ActiveTime();
                    pAllSettings[i].csSOLBENEX_ChannelDirectionParams[j].endTime = new CSVLG_ActiveTime();
                    pAllSettings[i].csSOLBENEX_ChannelDirectionParams[j].objectType = -1;
                    pAllSettings[i].csSOLBENEX_ChannelDirectionParams[j].alarmType = -1;
                    pAllSettings[i].csSOLBENEX_ChannelDirectionParams[j].bSendMail = false;
                    pAllSettings[i].csSOLBENEX_ChannelDirectionParams[j].bAudioDialOut = false;
                    pAllSettings[i].csSOLBENEX_ChannelDirectionParams[j].chWaveFile = new sbyte[260];
                    pAllSettings[i].csSOLBENEX_ChannelDirectionParams[j].nSoundDuration = -1;

			    }


                // Passthrough slots are the third and last line block, ending exactly at the
                // channel record size.
                pAllSettings[i].nActualPassThroughTrackers = -1;
                pAllSettings[i].csSOLBENEX_ChannelPassThroughParams = new CSVLG_ChannelLineParams[MAX_PASSTHROUGH_TRACKERS];
                for (int j = 0; j < MAX_PASSTHROUGH_TRACKERS; j++)
                {
                    pAllSettings[i].csSOLBENEX_ChannelPassThroughParams[j] = new CSVLG_ChannelLineParams();
                    pAllSettings[i].csSOLBENEX_ChannelPassThroughParams[j].nTrackerID = -1;
                    pAllSettings[i].csSOLBENEX_ChannelPassThroughParams[j].csSOLBENEX_Line = new CSVLG_Line();
                    pAllSettings[i].csSOLBENEX_ChannelPassThroughParams[j].csSOLBENEX_Line.csSOLBENEX_Point=new CSVLG_Point[SOLBENEX_MAX_LINE_POINTS];
                    for (int t = 0; t < SOLBENEX_MAX_LINE_POINTS; t++)
                    {
                        pAllSettings[i].csSOLBENEX_ChannelPassThroughParams[j].csSOLBENEX_Line.csSOLBENEX_Point[t] = new CSVLG_Point();
                        pAllSettings[i].csSOLBENEX_ChannelPassThroughParams[j].csSOLBENEX_Line.csSOLBENEX_Point[t].x = -1;
                        pAllSettings[i].csSOLBENEX_ChannelPassThroughParams[j].csSOLBENEX_Line.csSOLBENEX_Point[t].y = -1;
                    }
                    pAllSettings[i].csSOLBENEX_ChannelPassThroughParams[j].csSOLBENEX_Line.nExtra1 = -1;
                    pAllSettings[i].csSOLBENEX_ChannelPassThroughParams[j].csSOLBENEX_Line.nExtra2 = -1;
                    pAllSettings[i].csSOLBENEX_ChannelPassThroughParams[j].csSOLBENEX_Line.lineType = -1;
                    pAllSettings[i].csSOLBENEX_ChannelPassThroughParams[j].chLineName = new sbyte[32];
                    pAllSettings[i].csSOLBENEX_ChannelPassThroughParams[j].chLineUserName = new sbyte[32];
                    pAllSettings[i].csSOLBENEX_ChannelPassThroughParams[j].beginTime = new CSVLG_ActiveTime();
                    pAllSettings[i].csSOLBENEX_ChannelPassThroughParams[j].endTime = new CSVLG_ActiveTime();
                    pAllSettings[i].csSOLBENEX_ChannelPassThroughParams[j].objectType = -1;
                    pAllSettings[i].csSOLBENEX_ChannelPassThroughParams[j].alarmType = -1;
                    pAllSettings[i].csSOLBENEX_ChannelPassThroughParams[j].bSendMail = false;
                    pAllSettings[i].csSOLBENEX_ChannelPassThroughParams[j].bAudioDialOut = false;
                    pAllSettings[i].csSOLBENEX_ChannelPassThroughParams[j].chWaveFile = new sbyte[260];
                    pAllSettings[i].csSOLBENEX_ChannelPassThroughParams[j].nSoundDuration = -1;

			    }
			}
		}

		/// <summary>
		/// Requires a fully built tree from Init. It writes 64 records of 17504 bytes with no
		/// bounds check, so the destination must hold at least SizeOfUnmanagedStruct bytes.
		/// </summary>
		public unsafe void Export(SOLBENEXAllChannelParams* pSOLBENEXParams)
		{
            // This cursor marks the start of the current channel record and moves one record size
            // after each channel.
            byte* ChSettings_pos = (byte*)pSOLBENEXParams;
            for (int i = 0; i < 64; i++)
            {
                // The server IP goes into the first 128 bytes of the record. The ints and flags
                // that follow use fixed offsets, and Export does not write bytes 136..139 or
                // 142..143.
                CSUtil.StringToBytes(pAllSettings[i].chServerIP, (sbyte*)ChSettings_pos);
                *(int*)(ChSettings_pos + 128) = pAllSettings[i].nChannelID;
                *(int*)(ChSettings_pos + 132) = pAllSettings[i].nVideoSourceIndex;
                *(bool*)(ChSettings_pos + 140) = pAllSettings[i].bEnable;
                *(bool*)(ChSettings_pos + 141) = pAllSettings[i].bHideDetectionBox;
                *(int*)(ChSettings_pos + 144) = pAllSettings[i].nControlOut;
                *(int*)(ChSettings_pos + 148) = pAllSettings[i].nMinObjectSize;
                *(int*)(ChSettings_pos + 152) = pAllSettings[i].envType;

                *(int*)(ChSettings_pos + 156) = pAllSettings[i].nActualAreaTrackers;
                // Area slots pass bCopyCondition only, so their idle time and miss value go out as
                // -1. Slot j starts at 184 + j × 724; slot 2, for example, starts at 1632.
                for (int j = 0; j < MAX_AREA_TRACKERS; j++)
                {
                    ExportPolygonParams(pAllSettings[i].csSOLBENEX_ChannelAreaParams[j], ChSettings_pos + AREA_PARAMS_OFFSET + j * POLYGON_PARAMS_SIZE, true, false, false);
                }

                *(int*)(ChSettings_pos + 160) = pAllSettings[i].nActualStayTrackers;
                for (int j = 0; j < MAX_STAY_TRACKERS; j++)
                {
                    // Stay slots pass only bCopyIdleAlarm, so nConditionValue and
                    // nMissAlarmCondition go out as -1.
                    ExportPolygonParams(pAllSettings[i].csSOLBENEX_ChannelStayParams[j], ChSettings_pos + STAY_PARAMS_OFFSET + j * POLYGON_PARAMS_SIZE, false, true, false);
                }

                *(int*)(ChSettings_pos + 164) = pAllSettings[i].nActualStopTrackers;
                for (int j = 0; j < MAX_STOP_TRACKERS; j++)
                {
                    // Stop slots use the same filter as stay slots: only the idle time is
                    // exported.
                    ExportPolygonParams(pAllSettings[i].csSOLBENEX_ChannelStopParams[j], ChSettings_pos + STOP_PARAMS_OFFSET + j * POLYGON_PARAMS_SIZE, false, true, false);
                }

                *(int*)(ChSettings_pos + 168) = pAllSettings[i].nActualMissTrackers;
                for (int j = 0; j < MAX_MISS_TRACKERS; j++)
                {
                    // Miss slots export only nMissAlarmCondition. Slot 9, the last, starts at 6700
                    // + 9 × 724 = 13216 and ends at 13940, exactly where crosswire begins.
                    ExportPolygonParams(pAllSettings[i].csSOLBENEX_ChannelMissParams[j], ChSettings_pos + MISS_PARAMS_OFFSET + j * POLYGON_PARAMS_SIZE, false, false, true);
                }

                *(int*)(ChSettings_pos + 172) = pAllSettings[i].nActualCrossWireTrackers;
                for (int j = 0; j < MAX_CROSSWIRE_TRACKERS; j++)
                {
                    // Line slots are written whole with no filter. Slot j starts at 13940 + j ×
                    // 396, so slot 1 starts at 14336.
                    ExportLineParams(pAllSettings[i].csSOLBENEX_ChannelCrossWireParams[j], ChSettings_pos + CROSSWIRE_PARAMS_OFFSET + j * LINE_PARAMS_SIZE);
                }

                *(int*)(ChSettings_pos + 176) = pAllSettings[i].nActualDirectionTrackers;
                for (int j = 0; j < MAX_DIRECTION_TRACKERS; j++)
                {
                    // The direction block starts at 15128, right after the third crosswire slot.
                    ExportLineParams(pAllSettings[i].csSOLBENEX_ChannelDirectionParams[j], ChSettings_pos + DIRECTION_PARAMS_OFFSET + j * LINE_PARAMS_SIZE);
                }

                *(int*)(ChSettings_pos + 180) = pAllSettings[i].nActualPassThroughTrackers;
                for (int j = 0; j < MAX_PASSTHROUGH_TRACKERS; j++)
                {
                    // The passthrough block starts at 16316; its third slot ends at 17504.
                    ExportLineParams(pAllSettings[i].csSOLBENEX_ChannelPassThroughParams[j], ChSettings_pos + PASSTHROUGH_PARAMS_OFFSET + j * LINE_PARAMS_SIZE);
                }

                // Channel i starts at i × 17504, so channel 63 starts at 1102752 and ends at
                // 1120256, the size SizeOfUnmanagedStruct returns.
                ChSettings_pos += CHANNEL_SETTINGS_SIZE;
            }
        }

        /// <summary>
        /// Writes one 724-byte polygon record at pos. Each flag decides whether its field
        /// (condition value, idle time or miss value) comes from param or is written as -1,
        /// whatever the managed object holds. chCondition is copied for every slot kind, whatever
        /// the flags say.
        /// </summary>
        private static unsafe void ExportPolygonParams(CSVLG_ChannelPolygonParams param, byte* pos, bool bCopyCondition, bool bCopyIdleAlarm, bool bCopyMissAlarm)
        {
            *(int*)pos = param.nTrackerID;
            // All 40 points are written, including any past nPolygonPoint. Point t sits at 4 + 8t,
            // so t = 39 puts x at 316 and y at 320.
            for (int t = 0; t < SOLBENEX_MAX_POLYGONS; t++)
            {
                *(int*)(pos + 4 + t * 8) = param.csSOLBENEX_Polygon.csSOLBENEX_Point[t].x;
                *(int*)(pos + 8 + t * 8) = param.csSOLBENEX_Polygon.csSOLBENEX_Point[t].y;
            }
            *(int*)(pos + 324) = param.csSOLBENEX_Polygon.nPolygonPoint;
            *(int*)(pos + 328) = param.csSOLBENEX_Polygon.polygonType;
            // Each name buffer owns 32 bytes, starting at 332 and 364.
            CSUtil.StringToBytes(param.chPolygonName, (sbyte*)(pos + 332));
            CSUtil.StringToBytes(param.chPolygonUserName, (sbyte*)(pos + 364));
            *(int*)(pos + 396) = param.objectType;
            *(int*)(pos + 400) = param.alarmType;
            *(int*)(pos + 404) = param.beginTime.nHour;
            *(int*)(pos + 408) = param.beginTime.nMinute;
            *(int*)(pos + 412) = param.beginTime.nSecond;
            *(int*)(pos + 416) = param.endTime.nHour;
            *(int*)(pos + 420) = param.endTime.nMinute;
            *(int*)(pos + 424) = param.endTime.nSecond;
            *(bool*)(pos + 428) = param.bSendMail;
            *(bool*)(pos + 429) = param.bAudioDialOut;
            // The wave file fills 430..689. Bytes 690 and 691 are not written, which keeps
            // nSoundDuration at 692 on a 4-byte boundary.
            CSUtil.StringToBytes(param.chWaveFile, (sbyte*)(pos + 430));
            *(int*)(pos + 692) = param.nSoundDuration;
            // The condition text is copied whatever the flags say; only the numeric fields after
            // it are filtered.
            CSUtil.StringToBytes(param.chCondition, (sbyte*)(pos + 696));
            *(int*)(pos + 704) = bCopyCondition ? param.nConditionValue : -1;
            *(int*)(pos + 708) = bCopyIdleAlarm ? param.idleAlarmCondition.nHour : -1;
            *(int*)(pos + 712) = bCopyIdleAlarm ? param.idleAlarmCondition.nMinute : -1;
            *(int*)(pos + 716) = bCopyIdleAlarm ? param.idleAlarmCondition.nSecond : -1;
            *(int*)(pos + 720) = bCopyMissAlarm ? param.nMissAlarmCondition : -1;
        }

        /// <summary>
        /// Writes one 396-byte line record at pos. The line record has no condition or alarm-timer
        /// fields, so nothing is filtered and every value is copied from param.
        /// </summary>
        private static unsafe void ExportLineParams(CSVLG_ChannelLineParams param, byte* pos)
        {
            *(int*)pos = param.nTrackerID;
            // Point t sits at 4 + 8t: point 0 at 4 and 8, point 1 at 12 and 16. The line metadata
            // therefore starts at 20.
            for (int t = 0; t < SOLBENEX_MAX_LINE_POINTS; t++)
            {
                *(int*)(pos + 4 + t * 8) = param.csSOLBENEX_Line.csSOLBENEX_Point[t].x;
                *(int*)(pos + 8 + t * 8) = param.csSOLBENEX_Line.csSOLBENEX_Point[t].y;
            }
            *(int*)(pos + 20) = param.csSOLBENEX_Line.nExtra1;
            *(int*)(pos + 24) = param.csSOLBENEX_Line.nExtra2;
            *(int*)(pos + 28) = param.csSOLBENEX_Line.lineType;
            // The name and user name take 32 bytes each, at 32 and 64, with objectType following
            // at 96.
            CSUtil.StringToBytes(param.chLineName, (sbyte*)(pos + 32));
            CSUtil.StringToBytes(param.chLineUserName, (sbyte*)(pos + 64));
            *(int*)(pos + 96) = param.objectType;
            *(int*)(pos + 100) = param.alarmType;
            *(int*)(pos + 104) = param.beginTime.nHour;
            *(int*)(pos + 108) = param.beginTime.nMinute;
            *(int*)(pos + 112) = param.beginTime.nSecond;
            *(int*)(pos + 116) = param.endTime.nHour;
            *(int*)(pos + 120) = param.endTime.nMinute;
            *(int*)(pos + 124) = param.endTime.nSecond;
            *(bool*)(pos + 128) = param.bSendMail;
            *(bool*)(pos + 129) = param.bAudioDialOut;
            // The wave file fills 130..389. Bytes 390 and 391 are not written, so nSoundDuration
            // sits at 392.
            CSUtil.StringToBytes(param.chWaveFile, (sbyte*)(pos + 130));
            *(int*)(pos + 392) = param.nSoundDuration;
        }

        /// <summary>
        /// Runs Export in reverse, with the same offsets and stride, writing into existing managed
        /// objects, so Init must have run first. It applies no slot-kind filter: every polygon slot
        /// takes its condition, idle and miss fields straight from the block. Any field Export
        /// wrote as -1 therefore reads back as -1.
        /// </summary>
        public unsafe void Import(SOLBENEXAllChannelParams* pSOLBENEXParams)
        {
            // This cursor moves through the source block at the same 17504-byte stride Export
            // uses.
            byte* ChSettings_pos = (byte*)pSOLBENEXParams;
            for (int i = 0; i < 64; i++)
            {

                // The argument order is reversed from StringToBytes: source pointer first,
                // existing managed buffer second.
                CSUtil.BytesToString((sbyte*)ChSettings_pos, pAllSettings[i].chServerIP);
                pAllSettings[i].nChannelID = *(int*)(ChSettings_pos + 128);
                pAllSettings[i].nVideoSourceIndex = *(int*)(ChSettings_pos + 132);
                // Flags are read as single bytes and any non-zero byte counts as true, so a byte
                // of 2 still reads as true.
                pAllSettings[i].bEnable = *(ChSettings_pos + 140) != 0;
                pAllSettings[i].bHideDetectionBox = *(ChSettings_pos + 141) != 0;
                pAllSettings[i].nControlOut = *(int*)(ChSettings_pos + 144);
                pAllSettings[i].nMinObjectSize = *(int*)(ChSettings_pos + 148);
                pAllSettings[i].envType = *(int*)(ChSettings_pos + 152);

                // The in-use count is read, but the slot loop below still reads every slot,
                // whatever this count says.
                pAllSettings[i].nActualAreaTrackers = *(int*)(ChSettings_pos + 156);
                for (int j = 0; j < MAX_AREA_TRACKERS; j++)
                {
                    // Each slot is filled in place, so its polygon, point array and time objects
                    // must already exist.
                    ImportPolygonParams(ChSettings_pos + AREA_PARAMS_OFFSET + j * POLYGON_PARAMS_SIZE, pAllSettings[i].csSOLBENEX_ChannelAreaParams[j]);
                }

                pAllSettings[i].nActualStayTrackers = *(int*)(ChSettings_pos + 160);
                for (int j = 0; j < MAX_STAY_TRACKERS; j++)
                {
                    ImportPolygonParams(ChSettings_pos + STAY_PARAMS_OFFSET + j * POLYGON_PARAMS_SIZE, pAllSettings[i].csSOLBENEX_ChannelStayParams[j]);
                }

                pAllSettings[i].nActualStopTrackers = *(int*)(ChSettings_pos + 164);
                for (int j = 0; j < MAX_STOP_TRACKERS; j++)
                {
                    ImportPolygonParams(ChSettings_pos + STOP_PARAMS_OFFSET + j * POLYGON_PARAMS_SIZE, pAllSettings[i].csSOLBENEX_ChannelStopParams[j]);
                }

                pAllSettings[i].nActualMissTrackers = *(int*)(ChSettings_pos + 168);
                for (int j = 0; j < MAX_MISS_TRACKERS; j++)
                {
                    // All ten miss slots are read, from 6700 through 13939.
                    ImportPolygonParams(ChSettings_pos + MISS_PARAMS_OFFSET + j * POLYGON_PARAMS_SIZE, pAllSettings[i].csSOLBENEX_ChannelMissParams[j]);
                }

                pAllSettings[i].nActualCrossWireTrackers = *(int*)(ChSettings_pos + 172);
                for (int j = 0; j < MAX_CROSSWIRE_TRACKERS; j++)
                {
                    ImportLineParams(ChSettings_pos + CROSSWIRE_PARAMS_OFFSET + j * LINE_PARAMS_SIZE, pAllSettings[i].csSOLBENEX_ChannelCrossWireParams[j]);
                }


                pAllSettings[i].nActualDirectionTrackers = *(int*)(ChSettings_pos + 176);
                for (int j = 0; j < MAX_DIRECTION_TRACKERS; j++)
                {
                    ImportLineParams(ChSettings_pos + DIRECTION_PARAMS_OFFSET + j * LINE_PARAMS_SIZE, pAllSettings[i].csSOLBENEX_ChannelDirectionParams[j]);
                }

                pAllSettings[i].nActualPassThroughTrackers = *(int*)(ChSettings_pos + 180);
                for (int j = 0; j < MAX_PASSTHROUGH_TRACKERS; j++)
                {
                    ImportLineParams(ChSettings_pos + PASSTHROUGH_PARAMS_OFFSET + j * LINE_PARAMS_SIZE, pAllSettings[i].csSOLBENEX_ChannelPassThroughParams[j]);
                }

                // Moving by the same stride as Export keeps channel i aligned at i × 17504.
                ChSettings_pos += CHANNEL_SETTINGS_SIZE;
            }
        }

        /// <summary>
        /// Reads one 724-byte polygon record into param's existing sub-objects. Fields are read in
        /// a different order from Export, but every offset matches, and since each read is
        /// independent the order has no effect.
        /// </summary>
        private static unsafe void ImportPolygonParams(byte* pos, CSVLG_ChannelPolygonParams param)
        {
            param.nTrackerID = *(int*)pos;
            for (int t = 0; t < SOLBENEX_MAX_POLYGONS; t++)
            {
                // The offsets are the same 4 + 8t and 8 + 8t that Export uses, so all 40 points
                // come back exactly as written.
                param.csSOLBENEX_Polygon.csSOLBENEX_Point[t].x = *(int*)(pos + 4 + t * 8);
                param.csSOLBENEX_Polygon.csSOLBENEX_Point[t].y = *(int*)(pos + 8 + t * 8);
            }
            param.csSOLBENEX_Polygon.polygonType = *(int*)(pos + 328);
            param.csSOLBENEX_Polygon.nPolygonPoint = *(int*)(pos + 324);
            // The names are read back into the existing 32-byte buffers that Init allocated.
            CSUtil.BytesToString((sbyte*)(pos + 332), param.chPolygonName);
            CSUtil.BytesToString((sbyte*)(pos + 364), param.chPolygonUserName);
            param.beginTime.nHour = *(int*)(pos + 404);
            param.beginTime.nMinute = *(int*)(pos + 408);
            param.beginTime.nSecond = *(int*)(pos + 412);
            param.endTime.nHour = *(int*)(pos + 416);
            param.endTime.nMinute = *(int*)(pos + 420);
            param.endTime.nSecond = *(int*)(pos + 424);
            param.objectType = *(int*)(pos + 396);
            param.alarmType = *(int*)(pos + 400);
            // Flags are single bytes, and any non-zero value reads as true.
            param.bSendMail = *(pos + 428) != 0;
            param.bAudioDialOut = *(pos + 429) != 0;
            CSUtil.BytesToString((sbyte*)(pos + 430), param.chWaveFile);
            param.nSoundDuration = *(int*)(pos + 692);
            CSUtil.BytesToString((sbyte*)(pos + 696), param.chCondition);
            // These four fields are read for every polygon kind. Stay and stop slots, for example,
            // get whatever is stored at 704 and 720, which after Export is -1.
            param.nConditionValue = *(int*)(pos + 704);
            param.idleAlarmCondition.nHour = *(int*)(pos + 708);
            param.idleAlarmCondition.nMinute = *(int*)(pos + 712);
            param.idleAlarmCondition.nSecond = *(int*)(pos + 716);
            param.nMissAlarmCondition = *(int*)(pos + 720);
        }

        /// <summary>
        /// Reads one 396-byte line record into param's existing sub-objects, using the same offsets
        /// as ExportLineParams.
        /// </summary>
        private static unsafe void ImportLineParams(byte* pos, CSVLG_ChannelLineParams param)
        {
            param.nTrackerID = *(int*)pos;
            for (int t = 0; t < SOLBENEX_MAX_LINE_POINTS; t++)
            {
                // Both points must already exist in the two-element array that Init builds.
                param.csSOLBENEX_Line.csSOLBENEX_Point[t].x = *(int*)(pos + 4 + t * 8);
                param.csSOLBENEX_Line.csSOLBENEX_Point[t].y = *(int*)(pos + 8 + t * 8);
            }
            param.csSOLBENEX_Line.nExtra1 = *(int*)(pos + 20);
            param.csSOLBENEX_Line.nExtra2 = *(int*)(pos + 24);
            param.csSOLBENEX_Line.lineType = *(int*)(pos + 28);
            // The name buffers are refilled in place from offsets 32 and 64.
            CSUtil.BytesToString((sbyte*)(pos + 32), param.chLineName);
            CSUtil.BytesToString((sbyte*)(pos + 64), param.chLineUserName);
            param.beginTime.nHour = *(int*)(pos + 104);
            param.beginTime.nMinute = *(int*)(pos + 108);
            param.beginTime.nSecond = *(int*)(pos + 112);
            param.endTime.nHour = *(int*)(pos + 116);
            param.endTime.nMinute = *(int*)(pos + 120);
            param.endTime.nSecond = *(int*)(pos + 124);
            param.objectType = *(int*)(pos + 96);
            param.alarmType = *(int*)(pos + 100);
            // The two flags sit at 128 and 129, and each non-zero byte reads as true.
            param.bSendMail = *(pos + 128) != 0;
            param.bAudioDialOut = *(pos + 129) != 0;
            CSUtil.BytesToString((sbyte*)(pos + 130), param.chWaveFile);
            param.nSoundDuration = *(int*)(pos + 392);
        }


		public uint SizeOfUnmanagedStruct()
		{
			// 1120256 = 64 × 17504. The value is a literal, so a change to the channel count or to
			// CHANNEL_SETTINGS_SIZE does not change it.
			return 1120256;
		}

    }
}
