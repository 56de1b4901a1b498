using System;
using System.Runtime.InteropServices;

namespace CPPWrapper
{
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public class CSVLG_Point
    {
        public int x;
        public int y;
    };

    /// <summary>
    /// Time of day as separate hour, minute and second fields.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public class CSVLG_ActiveTime                           // used for Start/End time
    {
        public int nHour;
        public int nMinute;
        public int nSecond;
    };

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public class CSVLG_Line
    {
        /// <summary>
        /// Always exactly two points, the ends of the line.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
        public CSVLG_Point[] csSOLBENEX_Point;              // only 2 points

        public int nExtra1;           // Direction
        public int nExtra2;           // PassThough Type

        public int lineType;
    }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public class CSVLG_Polygon
    {
        /// <summary>
        /// Fixed room for five points; nPolygonPoint says how many are used.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)]
        public CSVLG_Point[] csSOLBENEX_Point;              // up to 5 points
        public int nPolygonPoint;      // Point Count
        public int polygonType;
    }

    /// <summary>
    /// One line rule for a channel, used for cross-wire, direction and pass-through alarms. Layout
    /// must match the native struct byte for byte.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public class CSVLG_ChannelLineParams
    {
        public Int32 nTrackerID;               // tracker line ID,   
        public CSVLG_Line csSOLBENEX_Line;        // line information. two points.     

        /// <summary>
        /// Fixed 64-byte ANSI buffers; the array must have exactly SizeConst elements when
        /// marshalled.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
        public sbyte[] chLineName;           // LINE Name.        
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
        public sbyte[] chLineUserName;       // login name of configuration    

        public Int32 objectType;                     // filter Object Type    
        public Int32 alarmType;                      // FORWARD, BACKWARD, BOTH	
        public CSVLG_ActiveTime beginTime;             // when to start solbenex (valid only if deteTimeMode = 3)	
        public CSVLG_ActiveTime endTime;               // when to end  solbenex     (valid only if deteTimeMode = 3)	

        [MarshalAs(UnmanagedType.I1)]
        public bool bSendMail;               // Send Mail (when triggering solbenex)  
        [MarshalAs(UnmanagedType.I1)]
        public bool bAudioDialOut;           // Dial in of reciverIP (when triggering solbenex)  	
        /// <summary>
        /// 128-byte fixed buffer for a bare file name.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 128)]
        public sbyte[] chWaveFile;           // WaveFile path. (only file name ,full path unsupported)  
        public Int32 nSoundDuration;                 // Wave File play Duration  	
    };

    /// <summary>
    /// One area rule for a channel, shared by area, stay, stop and miss alarms.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public class CSVLG_ChannelPolygonParams 
    {
        public Int32 nTrackerID;                              // tracker area id, no meaning.  
        public CSVLG_Polygon csSOLBENEX_Polygon;		                // polygon information	

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
        public sbyte[] chPolygonName;                       // polygon area name    
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
        public sbyte[] chPolygonUserName;                   // setting  user name    

        public Int32 objectType;                              // filter OBject Type  
        public Int32 alarmType;
        public CSVLG_ActiveTime beginTime;		                // solbenex active begintime, unused. 
        public CSVLG_ActiveTime endTime;		                // solbenex active endtime,   unused. 

        [MarshalAs(UnmanagedType.I1)]
        public bool bSendMail;                              // Send Mail (when triggering solbenex)  
        [MarshalAs(UnmanagedType.I1)]
        public bool bAudioDialOut;                          // Dial in of videoIP (when triggering solbenex)

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 128)]
        public sbyte[] chWaveFile;                          // WaveFile path. (only file name ,full path unsupported)  
        public Int32 nSoundDuration;                          // Wave File play Duration  

        /// <summary>
        /// 32-byte text naming the condition, which decides whether nConditionValue,
        /// idleAlarmCondition or nMissAlarmCondition applies.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
        public sbyte[] chCondition;                         // "IDLE", "MISSING"
        public Int32 nConditionValue;                         // if "IDLE" this value "msec" unit
        public CSVLG_ActiveTime idleAlarmCondition;                // if "IDLE" this value "HH:MM:SS" unit		    
        public Int32 nMissAlarmCondition;                     // if "MISSING" this value "msec" unit
    };

    /// <summary>
    /// Full motion alarm configuration of one channel. Each tracker kind has 100 fixed slots, and
    /// the nActual counts say how many are in use. Every array must hold exactly 100 non-null
    /// elements before marshalling.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public class CSVLG_ChannelSetting
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
        public sbyte[] chServerIP;

        public Int32 nChannelID;                              // Channel ID
        public Int32 nVideoSourceIndex;               // Channel ID in Recorder
        [MarshalAs(UnmanagedType.I1)]
        public bool bEnable;                                // enable SOLBENEX system
        [MarshalAs(UnmanagedType.I1)]
        public bool bHideDetectionBox;              // hide SOLBENEX Auto-Detection Object Box
        public Int32 nControlOut;                             // control output

        public Int32 nMinObjectSize;

        public Int32 envType;                	
        /// <summary>
        /// Must stay in the range 0 to 100, matching the size of csSOLBENEX_ChannelAreaParams.
        /// </summary>
        public Int32 nActualAreaTrackers;                     // Up-To 100. Total Active Count Of Area Tracker.	

        public Int32 nActualStayTrackers;                     // Up-To 100. Total Active Count Of Stay Tracker.
        public Int32 nActualStopTrackers;                     // Up-To 100. Total Active Count Of Stop Tracker.
        public Int32 nActualMissTrackers;                     // Up-To 100. Total Active Count Of Miss Tracker.
        public Int32 nActualCrossWireTrackers;                // Up-To 100	

        public Int32 nActualDirectionTrackers;                // Up-To 100. Total Active Count Of Direction Tracker.	
        public Int32 nActualPassThroughTrackers;              // Up-To 100. Total Active Count Of PassThough Tracker.

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 100)]
        public CSVLG_ChannelPolygonParams[] csSOLBENEX_ChannelAreaParams;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 100)]
        public CSVLG_ChannelPolygonParams[] csSOLBENEX_ChannelStayParams;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 100)]
        public CSVLG_ChannelPolygonParams[] csSOLBENEX_ChannelStopParams;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 100)]
        public CSVLG_ChannelPolygonParams[] csSOLBENEX_ChannelMissParams;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 100)]
        public CSVLG_ChannelLineParams[] csSOLBENEX_ChannelCrossWireParams;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 100)]
        public CSVLG_ChannelLineParams[] csSOLBENEX_ChannelDirectionParams;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 100)]
        public CSVLG_ChannelLineParams[] csSOLBENEX_ChannelPassThroughParams;
    };
}
