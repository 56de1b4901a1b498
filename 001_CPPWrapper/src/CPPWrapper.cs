/*
 * Mirrors unmanaged settings and status structs as managed classes so managed code can read them.
 * Every class here with an Import method, except CSRawVideoData, also has an Init. Init allocates
 * the arrays and buffers that Import fills. Import loops over those array lengths and reads each
 * field at a fixed byte offset from the unmanaged pointer, so Init must run first, and the counts
 * it is given decide how many records are read. SizeOfUnmanagedStruct gives the byte size of the
 * matching native struct, either fixed or computed from the current array lengths. Text is held in
 * sbyte buffers filled or written through StructConv, and the static Compare methods hand off to
 * SettingsCompare.
 */
using System;
using System.Windows.Forms;

namespace CPPWrapper
{
    //////////////////////////////////////////////////////////////

    #region RequestResponseStatus

    public class CSString
    {
        /// <summary>
        /// Fixed-length byte buffer whose length is set once by the constructor; CSSystemSetting
        /// uses 32-byte instances for port names.
        /// </summary>
        public sbyte[] text;
        public CSString(int _length)
        {
            text = new sbyte[_length];
        }
    }

    /// <summary>
    /// All fields are static, so one decoded status is shared by the whole process and each Import
    /// overwrites the previous one.
    /// </summary>
    public class CSRequestResponseStatus
    {
        //*********************************************
        //Variables a wrapper for RequestResponseStatus for marshalling
        //*********************************************

        public static sbyte[] server;
        public static int request_message;
        public static int response_message;
        public static int status;
        public static sbyte[] description;
        //*********************************************

        public static  void Init()
        {
            // These lengths are the buffers Import hands to StructConv for each string: 64 bytes
            // for server and 256 for description.
            server = new sbyte[64];
            request_message = 0;
            response_message = 0;
            status = 0;
            description = new sbyte[256];
        }

        public unsafe static  void Import(RequestResponseStatus* pRequestResponseStatus)
        {
            // The server string starts at byte 0 of the struct and description at byte 76.
            StructConv.PtrToStrA((sbyte*)pRequestResponseStatus, server);
            StructConv.PtrToStrA((sbyte*)pRequestResponseStatus + 76, description);

            // Arithmetic on int* counts in 4-byte steps, so indexes 16, 17 and 18 are byte offsets
            // 64, 68 and 72, just past the 64-byte server text and before description at 76.
            request_message = *(int*)((int*)pRequestResponseStatus + 16);
            response_message = *(int*)((int*)pRequestResponseStatus + 17);
            status = *(int*)((int*)pRequestResponseStatus + 18);
        }

        public uint SizeOfUnmanagedStruct()
        {
            // 76 bytes of leading fields plus the 256-byte description buffer gives 332.
            return 332;
        }				
    }

    #endregion
    //////////////////////////////////////////////////////////////

    #region RestartSchedule

    public class CSTimeInterval
    {
        public  int id;
        public  int time;
        public  int begin;
        public  int end;
        public  int type;
    }    
    #endregion
    //////////////////////////////////////////////////////////////
    
    #region HardawareSetup

    #region CSChannelSetup

    public class CSChannelSetup
    {
        /// <summary>
        /// Mirrors one 640-byte channel record read by CSHardwareSetup.Import; the length Init
        /// gives motion_mask decides how many 8-byte masks are read.
        /// </summary>
        public byte ch_id;
        public bool ch_enable;
        public sbyte[] ch_name;

        public ulong sensor_mask;
        public ulong[] motion_mask;

        public int video_source_index;
        public int audio_source_index;

        public int video_codec_index;
        public int audio_codec_index;
        
        public int video_compress_quality;
        public int audio_compress_quality;

        public int ptz_type_index;        
        public bool apFunction;   
        public int dwellTime;
        public int nCameraID;
        public int audio_quality;
    }

    #endregion

    #region CSSensorSetup

    public class CSSensorSetup
    {

        public ushort sen_id;
        public bool sen_enable;
        public sbyte[] sen_name;
        public bool normal_open;
        public bool alarm;

        public int pre_record_time;
        public int post_record_time;

        public ulong channel_mask;
        public ulong control_mask;

    }
    #endregion

    #region CSControlSetup

    public class CSControlSetup
    {
        public byte con_id;
        public bool con_enable;
        public sbyte[] con_name;

        public int begin_time;
        public int end_time;

        public ulong sensor_mask;

        public ulong[] motion_mask;

        public int work_seconds;
    } 
    #endregion
    
    public class CSExternalMonitorSetup
    {
        public bool em_enable;
        public int interval;
        public ulong camera_mask;
        public bool followMainScreen;

    }
    public class CSAlarmPresetSetup
    {        
		public int[] alarmPreset;			
		public int workingTime;			
	}

    #region CSHardwareSetup

    /// <summary>
    /// Holds one server's channel, sensor and control records plus external monitor and alarm
    /// preset settings, all decoded from a single 71776-byte native struct.
    /// </summary>
    public class CSHardwareSetup
    {
        /// <summary>
        /// 0 when both hold the same settings, 1 when they differ, -1 when either is null.
        /// </summary>
        public static int Compare(CSHardwareSetup _settings1, CSHardwareSetup _settings2)
        {
            return SettingsCompare.Compare(_settings1, _settings2);
        }

        public sbyte[] server;

        public CSChannelSetup[] ch_setup;
        public CSSensorSetup[] sen_setup;
        public CSControlSetup[] con_setup;
        public CSExternalMonitorSetup em_setup;
        public CSAlarmPresetSetup ap_setup;  //Alarm Preset Function Setup Structure

        /// <summary>
        /// The three counts size the record arrays, and Import reads exactly that many channel,
        /// sensor and control records, so they must not exceed what the native struct holds. Ids
        /// start as array indexes, but Import replaces them with the stored ids.
        /// </summary>
        public void Init(int _numberOfChannels, int _numberOfSensors, int _numberOfControls)
        {
            server = new sbyte[64];

            ch_setup = new CSChannelSetup[_numberOfChannels];
            for (int i = 0; i < _numberOfChannels; ++i)
            {
                ch_setup[i] = new CSChannelSetup();
                ch_setup[i].ch_id = (byte)i;
                ch_setup[i].ch_enable = false;
                ch_setup[i].ch_name = new sbyte[64];

                ch_setup[i].sensor_mask = 0;
                // 64 masks of 8 bytes match the 512 bytes between offsets 79 and 591 of a channel
                // record that Import copies.
                ch_setup[i].motion_mask = new ulong[64];

                ch_setup[i].video_source_index = 0;
                ch_setup[i].audio_source_index = 0;
                ch_setup[i].video_codec_index = 0;
                ch_setup[i].audio_codec_index = 0;
                // New channels start at quality 100 and a dwell time of 30; the other numeric
                // fields start at zero.
                ch_setup[i].video_compress_quality = 100;
                ch_setup[i].audio_compress_quality = 100;
                ch_setup[i].ptz_type_index = 0;
                ch_setup[i].apFunction = false;
                ch_setup[i].dwellTime = 30;
                ch_setup[i].nCameraID = 0;
                ch_setup[i].audio_quality = 0;
            }

            sen_setup = new CSSensorSetup[_numberOfSensors];
            for (int i = 0; i < _numberOfSensors; ++i)
            {
                sen_setup[i] = new CSSensorSetup();
                sen_setup[i].sen_id = (ushort)i;
                sen_setup[i].sen_enable = false;
                sen_setup[i].sen_name = new sbyte[64];

                sen_setup[i].normal_open = false;
                sen_setup[i].alarm = false;

                sen_setup[i].pre_record_time = 0;
                sen_setup[i].post_record_time = 0;

                sen_setup[i].channel_mask = 0;
                sen_setup[i].control_mask = 0;
            }

            con_setup = new CSControlSetup[_numberOfControls];
            for (int i = 0; i < _numberOfControls; ++i)
            {
                con_setup[i] = new CSControlSetup();
                con_setup[i].con_id = (byte)i;
                con_setup[i].con_enable = false;
                con_setup[i].con_name = new sbyte[64];

                con_setup[i].begin_time = 0;
                con_setup[i].end_time = 0;

                con_setup[i].sensor_mask = 0;
                con_setup[i].motion_mask = new ulong[64];

                con_setup[i].work_seconds = 0;
            }

            em_setup = new CSExternalMonitorSetup();
            em_setup.em_enable = false;
            em_setup.camera_mask = 0;
            em_setup.interval = 0;
            em_setup.followMainScreen = false;
            ap_setup = new CSAlarmPresetSetup();
            ap_setup.workingTime = 0;
            // Import copies 2048 ints into this array, so its length must stay 2048.
            ap_setup.alarmPreset = new int[2048]; 

            for(int i = 0; i<2048;i++)    
 			    ap_setup.alarmPreset[i] = 0;
        }
        /////////////////////////////////////////////////////////////
        public void Init()
        {
            // With zero counts, Import reads only the server name, the external monitor fields and
            // the alarm presets, since none of the three record loops runs.
            Init(0, 0, 0);
            
        }

        public unsafe void Import(HardwareSetup* _pHardwareSetup)
        {
            int i;
            // server takes the first 64 bytes; channel records follow from byte 64.
            StructConv.PtrToStrA((sbyte*)_pHardwareSetup, server);

            for (i = 0; i < ch_setup.Length; i++)
            {
                // Channel records are 640 bytes apart from byte 64, and pChannel points one byte
                // in, at the enable flag. For i = 1 it is byte 705, so ch_id is read from 704 and
                // the name from 706.
                byte* pChannel = (byte*)_pHardwareSetup + 65 + i * 640;

                ch_setup[i].ch_id = *(pChannel - 1);
                ch_setup[i].ch_enable = *pChannel != 0;
                StructConv.PtrToStrA((sbyte*)(pChannel + 1), ch_setup[i].ch_name);
                ch_setup[i].sensor_mask = *(ulong*)(pChannel + 71);

                // Reads motion_mask.Length consecutive ulongs from offset 79: 512 bytes for the 64
                // that Init allocates, ending at offset 591, where the compress qualities begin.
                for (int j = 0; j < ch_setup[i].motion_mask.Length; j++)
                    ch_setup[i].motion_mask[j] = *((ulong*)(pChannel + 79) + j);

                ch_setup[i].video_source_index = *(int*)(pChannel + 599);
                ch_setup[i].audio_source_index = *(int*)(pChannel + 603);

                ch_setup[i].video_codec_index = *(int*)(pChannel + 607);
                ch_setup[i].audio_codec_index = *(int*)(pChannel + 611);

                // The qualities sit before the source and codec indexes in the native layout, at
                // 591 and 595, so these reads are not in offset order.
                ch_setup[i].video_compress_quality = *(int*)(pChannel + 591);
                ch_setup[i].audio_compress_quality = *(int*)(pChannel + 595);
                ch_setup[i].ptz_type_index = *(int*)(pChannel + 615);
                ch_setup[i].apFunction = *(pChannel + 619) != 0;
                ch_setup[i].dwellTime = *(int*)(pChannel + 623);
                ch_setup[i].nCameraID = *(int*)(pChannel + 627);
                ch_setup[i].audio_quality = *(int*)(pChannel + 631);
            }
            for (i = 0; i < sen_setup.Length; i++)
            {
                // Sensor records are 96 bytes apart from byte 41024, right after 64 channel
                // records (64 + 64 × 640). pSensor points 3 bytes in, at the name, so the 2-byte
                // id sits at -3 and the enable flag at -1.
                byte* pSensor = (byte*)_pHardwareSetup + 41027 + i * 96;

                // The id is narrowed to its low byte before being stored, so values above 255 lose
                // their upper bits.
                sen_setup[i].sen_id = (byte)(*(ushort*)(pSensor - 3));
                StructConv.PtrToStrA((sbyte*)pSensor, sen_setup[i].sen_name);
                sen_setup[i].sen_enable = *(pSensor - 1) != 0;

                sen_setup[i].normal_open = *(pSensor + 64) != 0;
                sen_setup[i].alarm = *(pSensor + 65) != 0;
                sen_setup[i].pre_record_time = *(int*)(pSensor + 69);
                sen_setup[i].post_record_time = *(int*)(pSensor + 73);

                sen_setup[i].channel_mask = *(ulong*)(pSensor + 77);
                sen_setup[i].control_mask = *(ulong*)(pSensor + 85);
            }
            for (i = 0; i < con_setup.Length; i++)
            {
                // Control records are 608 bytes apart from byte 44096, which is 41024 plus 32
                // sensor records of 96 bytes. pControl points at the enable flag, with the id one
                // byte before it. Only the id, enable flag, name, begin and end times and work
                // seconds are read; sensor_mask and motion_mask keep what Init set.
                byte* pControl = (byte*)_pHardwareSetup + 44097 + i * 608;

                con_setup[i].con_id = *(pControl - 1);
                con_setup[i].con_enable = *pControl != 0;
                StructConv.PtrToStrA((sbyte*)(pControl + 1), con_setup[i].con_name);
                con_setup[i].begin_time = *(int*)(pControl + 67);
                con_setup[i].end_time = *(int*)(pControl + 71);

                con_setup[i].work_seconds = *(int*)(pControl + 599);
            }

            // The external monitor block starts at 63552, right after 32 control records (44096 +
            // 32 × 608). Its enable flag, interval, camera mask and follow flag are at 63552,
            // 63556, 63560 and 63568.
            em_setup.camera_mask = *(ulong*)((byte*)_pHardwareSetup + 63560);
            em_setup.em_enable = *((byte*)_pHardwareSetup + 63552) != 0;
            em_setup.interval = *(int*)((byte*)_pHardwareSetup + 63556);

            em_setup.followMainScreen = *((byte*)_pHardwareSetup + 63568) != 0;

            // 2048 four-byte presets from 63576 fill 8192 bytes and end at 71768, where
            // workingTime is stored.
            ap_setup.workingTime = *(int*)((byte*)_pHardwareSetup + 71768);
            for(int j=0; j < 2048;j++)				
 				ap_setup.alarmPreset[j] = *((int*)((byte*)_pHardwareSetup + 63576) + j);
        }
    	
        public uint SizeOfUnmanagedStruct()
        {
            // The struct ends 8 bytes past the start of workingTime at 71768.
            return 71776;
        }
    }

    #endregion
    #endregion
    //////////////////////////////////////////////////////////////

    #region SystemSetting

    public class CSRestartSchedule
    {
        public bool enable;
        public int time;
        public int mode;
    }
    public class CSTimeSyncSchedule
    {
        public bool enable;
        public int time;
    }

    public class CSVideoLossAlarm
    {
        public bool bEnableAlarm;
        public bool bEnableSound;
        public int nControl;
        public int nHours;
        public int nMinutes;
        public int nSeconds;
    }

    /// <summary>
    /// Decoded from a 1360-byte native struct by Import, once Init has allocated the buffers and
    /// schedule objects.
    /// </summary>
    public class CSSystemSetting
    {
        /// <summary>
        /// 0 when both hold the same settings, 1 when they differ, -1 when either is null.
        /// </summary>
        public static int Comapre(CSSystemSetting _settings1, CSSystemSetting _settings2)
        {
            return SettingsCompare.Compare(_settings1, _settings2);
        }

        public int clockDisplayDateFormat;
        public int clockDisplayTimeFormat;

        public CSVideoLossAlarm videoLossAlarm;
        public CSRestartSchedule[] restartSchedule;

#region OS
        public bool autoLogon;
        public sbyte[] userName;
        public sbyte[] userPassword;

        public bool wmEnable;
        public bool wmDisplay;

        public int brPTZWD;
        public sbyte [] portPTZWDName;

        public int brJKC;
        public sbyte [] portJKCName;
    
        public int portSize;
        public CSString[] portName;

#endregion
        public CSTimeSyncSchedule synchTimeSchedule;

        /// <summary>
        /// Makes every object and buffer Import fills: one restart schedule per day and one
        /// 32-byte name per port, user name and password of 64 bytes, port names of 32.
        /// </summary>
        public void Init(int _numberOfRestartSchedules, int _numberOfPorts)
        {
            videoLossAlarm = new CSVideoLossAlarm();
            restartSchedule = new CSRestartSchedule[_numberOfRestartSchedules];
            for (int i = 0; i < _numberOfRestartSchedules; i++)
                restartSchedule[i] = new CSRestartSchedule();
            userName = new sbyte[64];
            userPassword = new sbyte[64];
            portPTZWDName = new sbyte[32];
            portJKCName = new sbyte[32];
            portSize = _numberOfPorts;
            portName = new CSString[_numberOfPorts];
            for (int i = 0; i < _numberOfPorts; i++)
                portName[i] = new CSString(32);
            synchTimeSchedule = new CSTimeSyncSchedule();
        }

        public unsafe void Import(SystemSetting* _pSystemSetting)
        {
            int i;
            byte* pSetting = (byte*)_pSystemSetting;

            // restartSchedule, videoLossAlarm, synchTimeSchedule and the string buffers are made
            // by Init, which must run before Import, or this throws.
            for (i = 0; i < restartSchedule.Length; i++)
            {
                // Records are 12 bytes apart, and pSchedule points 4 bytes in. Record i has its
                // enable flag at 28 + 12i, its time at 32 + 12i and its mode at 36 + 12i. Seven
                // records fill bytes 28 to 112, where autoLogon sits.
                byte* pSchedule = pSetting + 32 + i * 12;

                restartSchedule[i].enable = *(pSchedule - 4) != 0;
                restartSchedule[i].time = *(int*)pSchedule;
                restartSchedule[i].mode = *(int*)(pSchedule + 4);
            }

            // The time sync fields close the struct, after room for 32 port names of 32 bytes
            // running from 328 to 1352.
            synchTimeSchedule.enable = *(pSetting + 1352) != 0;
            synchTimeSchedule.time = *(int*)(pSetting + 1356);

            // The login block is a flag at 112, then a 64-byte user name at 113 and a 64-byte
            // password at 177; the buffer sizes from Init match the gaps between these offsets.
            autoLogon = *(pSetting + 112) != 0;
            StructConv.PtrToStrA((sbyte*)(pSetting + 113), userName);
            StructConv.PtrToStrA((sbyte*)(pSetting + 177), userPassword);

            wmEnable = *(pSetting + 241) != 0;
            wmDisplay = *(pSetting + 242) != 0;

            // Each port setting is an int rate followed four bytes later by a 32-byte name: PTZWD
            // at 244 and 252, JKC at 284 and 292.
            brPTZWD = *(int*)(pSetting + 244);
            StructConv.PtrToStrA((sbyte*)(pSetting + 252), portPTZWDName);

            brJKC = *(int*)(pSetting + 284);
            StructConv.PtrToStrA((sbyte*)(pSetting + 292), portJKCName);

            // portSize is overwritten with the count stored in the struct, which can differ from
            // the count passed to Init.
            portSize = *(int*)(pSetting + 324);
            // When the stored count is smaller, a new array of exactly that many 32-byte names
            // replaces portName, so later Imports see the shorter length; a negative count makes
            // the allocation throw. Otherwise only portName.Length names are read, so a larger
            // stored count leaves portSize above portName.Length. Example: Init with 8 ports and a
            // stored count of 3 leaves portName holding 3 names, read from 328, 360 and 392.
            if (portSize < portName.Length)
            {
                CSString[] pPortName = new CSString[portSize];
                for(i = 0; i < portSize; i++)
                {
                    pPortName[i] = new CSString(32);
                    StructConv.PtrToStrA((sbyte*)(pSetting + 328) + (32*i), pPortName[i].text);
                }
                portName = pPortName;
            }
            else
            {
                for (i = 0; i < portName.Length; i++)
                {
                    StructConv.PtrToStrA((sbyte*)(pSetting + 328) + (32 * i), portName[i].text);
                }
            }

            // Video loss settings are two flag bytes at 8 and 9, then four ints at 12, 16, 20 and
            // 24.
            videoLossAlarm.bEnableAlarm = *(pSetting + 8) != 0;
            videoLossAlarm.bEnableSound = *(pSetting + 9) != 0;
            videoLossAlarm.nControl = *(int*)(pSetting + 12);
            videoLossAlarm.nHours = *(int*)(pSetting + 16);
            videoLossAlarm.nMinutes = *(int*)(pSetting + 20);
            videoLossAlarm.nSeconds = *(int*)(pSetting + 24);

            // The two clock formats are the first two ints of the struct.
            clockDisplayDateFormat = *(int*)pSetting;
            clockDisplayTimeFormat = *(int*)(pSetting + 4);
        }

        /// <summary>
        /// Compares only the login fields: the autoLogon flag, plus the user name and password
        /// buffers through StructConv.StrComp. Returns 0 when all match, 1 when any differs, and -1
        /// when either object is null.
        /// </summary>
        public static int CompareOSLoginStruct(CSSystemSetting _pcs1, CSSystemSetting _pcs2)
        {
            if (_pcs1 != null && _pcs2 != null)
            {
                if (_pcs1.autoLogon == _pcs2.autoLogon &&
                    StructConv.StrComp(_pcs1.userName, _pcs2.userName) == 0 &&
                    StructConv.StrComp(_pcs1.userPassword, _pcs2.userPassword) == 0)
                {
                    return 0;
                }
                else 
                {
                    return 1;
                }
            }
            return -1;
        }

        public uint SizeOfUnmanagedStruct()
        {
            // The time sync time at 1356 plus its 4 bytes ends the struct at 1360.
            return 1360;
        }

    }
    #endregion
    //////////////////////////////////////////////////////////////

    #region ServerSettingsPath

    public class CSServerSettingsPath
    {
        public sbyte[] path;

        public void Init()
        {
            // 256 bytes matches SizeOfUnmanagedStruct and is the buffer Export and Import pass to
            // StructConv.
            path = new sbyte[256];
        }
        /// <summary>
        /// Writes path into the struct through StructConv.StrAToPtr; Init must have allocated path
        /// first.
        /// </summary>
        public unsafe void Export(ServerSettingsPath* _pSettingInfo)
        {
            // String to sbyte[]
            StructConv.StrAToPtr(path, (sbyte*)_pSettingInfo);
        }

        public unsafe void Import(ServerSettingsPath* _pSettingInfo)
        {
            // The reverse of Export: fills path from the start of the struct.
            StructConv.PtrToStrA((sbyte*)_pSettingInfo, path);
        }

        public uint SizeOfUnmanagedStruct()
        {
            return 256;
        }
    }

    #endregion
    //////////////////////////////////////////////////////////////

    #region CaptureCardInfo

    //***********************************************
    /// <summary>
    /// This class is a wrapper for <see cref="CaptureCardInfo"/>.
    /// </summary>
    //***********************************************
    public class CSCaptureCardInfo
    {
        public int cardType;
        public byte numberOfVideoInputs;
        public byte numberOfAudioInputs;
        public byte numberOfVideoChips;
        public byte numberOfAudioChips;
        public ulong supportedResMask;
        public bool hasVideoMUX;
        public bool hasAudioMUX;
        public bool hasWatchDog;
        public bool hasExtMonitor;
    }

    public class CSCaptureCardInfoAll
    {
        public CSCaptureCardInfo[] captureCardInfo;

        #region CSCaptureCardInfoAll
        /// <summary>
        /// Import reads one 24-byte record per entry, so _numberOfCards must not exceed the number
        /// of cards the native struct holds.
        /// </summary>
        public void Init(int _numberOfCards)
        {
            captureCardInfo = new CSCaptureCardInfo[_numberOfCards];

            for (int i = 0; i < _numberOfCards; ++i)
            {
                captureCardInfo[i] = new CSCaptureCardInfo();
                captureCardInfo[i].cardType = 0;
                captureCardInfo[i].numberOfVideoChips = 0;
                captureCardInfo[i].numberOfAudioChips = 0;
                captureCardInfo[i].numberOfAudioInputs = 0;
                captureCardInfo[i].numberOfVideoInputs = 0;
                captureCardInfo[i].supportedResMask = 0x00;
                captureCardInfo[i].hasVideoMUX = false;
                captureCardInfo[i].hasAudioMUX = false;
                captureCardInfo[i].hasWatchDog = false;
                captureCardInfo[i].hasExtMonitor = false;
            }
        }
        #endregion

        public unsafe void Import(CaptureCardInfoAll* _pCaptureCardInfoAll)
        {
            int i;
            for (i = 0; i < captureCardInfo.Length; i++)
            {
                // Card records are 24 bytes apart from byte 8, and pCard points 6 bytes in. Card i
                // has cardType at 8 + 24i, input counts at 12 and 13, chip counts at 14 and 15,
                // the resolution mask at 16 and four flag bytes at 24 to 27, each plus 24i. For
                // card 1, cardType is read from byte 32.
                byte* pCard = (byte*)_pCaptureCardInfoAll + 14 + i * 24;

                captureCardInfo[i].cardType = *(int*)(pCard - 6);
                captureCardInfo[i].numberOfVideoChips = *pCard;
                captureCardInfo[i].numberOfAudioChips = *(pCard + 1);
                captureCardInfo[i].numberOfVideoInputs = *(pCard - 2);
                captureCardInfo[i].numberOfAudioInputs = *(pCard - 1);
                captureCardInfo[i].supportedResMask = *(ulong*)(pCard + 2);
                captureCardInfo[i].hasVideoMUX = *(pCard + 10) != 0;
                captureCardInfo[i].hasAudioMUX = *(pCard + 11) != 0;
                captureCardInfo[i].hasWatchDog = *(pCard + 12) != 0;
                captureCardInfo[i].hasExtMonitor = *(pCard + 13) != 0;
            }
        }
    }
    #endregion
    //////////////////////////////////////////////////////////////

    #region CaptureCardVideoInputSetting

    //***********************************************
    /// <summary>
    /// This class is a wrapper for <see cref="CaptureCardVideoInputSettings"/>.
    /// </summary>
    //***********************************************
    public class CSCaptureCardVideoInputSettings
    {
        /// <summary>
        /// Holds only the low byte of the native resolution int.
        /// </summary>
        public byte resolution;
        public bool noSwitching;
        public int capturingFPS;
        public int recordingFPS;                //RecordingFPS
        public int emergencyFPS;
        public int brightness;
        public int contrast;
        public int hue;
        public bool sendToExternalMonitor;
        public bool is_monochrome;
    }

    //***********************************************
    /// <summary>
    /// This class is a wrapper for <see cref="CaptureCardVideoInputSettingsAll"/>.
    /// </summary>
    //***********************************************
    public class CSCaptureCardVideoInputSettingsAll
    {
        /// <summary>
        /// 0 when both hold the same settings, 1 when they differ, -1 when either is null.
        /// </summary>
        public static int Compare(CSCaptureCardVideoInputSettingsAll _settings1, CSCaptureCardVideoInputSettingsAll _settings2)
        {
            return SettingsCompare.Compare(_settings1, _settings2);
        }

        public int activeVideoInput;

        public bool externalMonitorSupported;
        public int externalMonitorInterval;
        public bool watchDogSupported;
        public bool watchDogEnabled;

        public CSCaptureCardVideoInputSettings[] videoInput;

        public void Init(int _numberOfVideoInputs)
        {
            activeVideoInput = 0;
            externalMonitorSupported = false;
            externalMonitorInterval = 0;
            watchDogSupported = false;
            watchDogEnabled = false;

            videoInput = new CSCaptureCardVideoInputSettings[_numberOfVideoInputs];
            for (int i = 0; i < _numberOfVideoInputs; ++i)
            {
                videoInput[i] = new CSCaptureCardVideoInputSettings();
                videoInput[i].resolution = 0;
                videoInput[i].noSwitching = false;
                videoInput[i].capturingFPS = 0;
                videoInput[i].recordingFPS = 0;
                videoInput[i].emergencyFPS = 0;
                videoInput[i].brightness = 0;
                videoInput[i].contrast = 0;
                videoInput[i].hue = 0;
                videoInput[i].sendToExternalMonitor = false;
                videoInput[i].is_monochrome = false;
            }
        }

        public unsafe void Import(CaptureCardVideoInputSettingsAll* _pCaptureCardVideoInputSettingsAll)
        {
            // int* steps of 4 put this read at byte 4. The next reads build on that base, giving
            // externalMonitorSupported at byte 8, externalMonitorInterval at 12, watchDogSupported
            // at 16 and watchDogEnabled at 17.
            activeVideoInput = *(int*)((int*)_pCaptureCardVideoInputSettingsAll + 1);
                                                                                                        
            externalMonitorSupported = *(byte*)((byte*)((int*)_pCaptureCardVideoInputSettingsAll + 1) + 4) != 0; 
            externalMonitorInterval = *(int*)((int*)((byte*)((int*)_pCaptureCardVideoInputSettingsAll + 1) + 4) + 1);
            watchDogSupported = *(byte*)((byte*)((int*)_pCaptureCardVideoInputSettingsAll + 1) + 4 + 4 + 4) != 0;
            watchDogEnabled = *(byte*)((byte*)((int*)_pCaptureCardVideoInputSettingsAll + 1) + 4 + 4 + 4 + 1) != 0;

            int i;
            for (i = 0; i < videoInput.Length; i++)
            {
                // Input records are 36 bytes apart from byte 20. Within each: the resolution int
                // at 0, noSwitching at 4, FPS ints at 8 and 12, brightness, contrast and hue at 16
                // to 24, two flag bytes at 28 and 29, and emergencyFPS at 32.
                byte* pInput = (byte*)_pCaptureCardVideoInputSettingsAll + 20 + i * 36;

                videoInput[i].noSwitching = *(pInput + 4) != 0;
                videoInput[i].resolution = (byte)(*(int*)pInput);
                videoInput[i].capturingFPS = *(int*)(pInput + 8);
                videoInput[i].recordingFPS = *(int*)(pInput + 12);                //RecordingFPS
                videoInput[i].emergencyFPS = *(int*)(pInput + 32);
                videoInput[i].brightness = *(int*)(pInput + 16);
                videoInput[i].contrast = *(int*)(pInput + 20);
                videoInput[i].hue = *(int*)(pInput + 24);
                videoInput[i].sendToExternalMonitor = *(pInput + 28) != 0;
                videoInput[i].is_monochrome = *(pInput + 29) != 0;
            }
        }

        public uint SizeOfUnmanagedStruct()
        {
            // The size is 20 plus 36 per input, written as 56 for the first input plus 36 for each
            // other one. With no inputs it still returns 56, the size for one record. For 3
            // inputs: 2 × 36 + 56 = 128.
            if (videoInput.Length == 0) return 56;
            return (uint)(((videoInput.Length - 1) * 36) + 56);
        }
    }
    #endregion
    //////////////////////////////////////////////////////////////

    #region CaptureCardAudioInputSetting

    //***********************************************
    /// <summary>
    /// This class is a wrapper for <see cref="CaptureCardAudioInputSettings"/>.
    /// </summary>
    //***********************************************
    public class CSCaptureCardAudioInputSettings
    {
        public byte quality;
        public ulong channelMask;
    }


    //***********************************************
    /// <summary>
    /// This class is a wrapper for <see cref="CaptureCardAudioInputSettingsAll"/>.
    /// </summary>
    //***********************************************
    public class CSCaptureCardAudioInputSettingsAll
    {
        public int activeAudioInput;
        public CSCaptureCardAudioInputSettings[] audioInput;

        public void Init(int _numberOfAudioInputs)
        {
            activeAudioInput = 0;
            audioInput = new CSCaptureCardAudioInputSettings[_numberOfAudioInputs];

            for (int i = 0; i < _numberOfAudioInputs; ++i)
            {
                audioInput[i] = new CSCaptureCardAudioInputSettings();
                // New audio inputs start at quality 1 with an empty channel mask.
                audioInput[i].quality = 0x1;
                audioInput[i].channelMask = 0;
            }
        }

        public unsafe void Import(CaptureCardAudioInputSettingsAll* _pCaptureCardAudioInputSettingsAll)
        {
            // Reads byte offset 4, since int* steps are 4 bytes.
            activeAudioInput = *(int*)((int*)_pCaptureCardAudioInputSettingsAll + 1);

            int i;
            for (i = 0; i < audioInput.Length; i++)
            {
                // Audio records are 16 bytes apart. Input i has its channelMask at 8 + 16i and its
                // quality byte at 16 + 16i; for input 1 these are bytes 24 and 32.
                byte* pInput = (byte*)_pCaptureCardAudioInputSettingsAll + 16 + i * 16;

                audioInput[i].channelMask = *(ulong*)(pInput - 8);         
                audioInput[i].quality = *pInput;              
            }
        }

        public uint SizeOfUnmanagedStruct()
        {
            // The size is 8 plus 16 per input; with none it returns 24, the one-record size. For 2
            // inputs: 16 + 24 = 40.
            if (audioInput.Length == 0) return 24;
            return (uint)(((audioInput.Length - 1) * 16) + 24);
        }
    }

    #endregion
    //////////////////////////////////////////////////////////////

    #region Motion Detection

    #region CSMotion_Rect

    public class CSMotion_Rect
    {
        /// <summary>
        /// Mirrors one 96-byte rectangle record read by CSAllMotion_Setting.Import.
        /// </summary>
        public int id;
        public int xPercent;
        public int yPercent;
        public int wPercent;
        public int hPercent;
        public int s;
        public ulong cm;

        public int nUseAlarm;
        public int nAlarmStartHour;
        public int nAlarmStartMinute;
        public int nAlarmEndHour;
        public int nAlarmEndMinute;

        public int nUseControl;
        public int nControlNumber;
        public int nControlHour;
        public int nControlMinute;
        public int nControlSecond;

        public int nUseFullScreen;
        public int nFullScreenChannelNo;
        public int dwellTime;
    }
    #endregion 
    //////////////////////////////////////////////////////////////

    #region CSRawVideoData

    public class CSRawVideoData
    {

        /// <summary>
        /// Original size's width
        /// </summary>
        public int org_size_cx;
        /// <summary>
        /// original size's height
        /// </summary>
        public int org_size_cy;
        /// <summary>
        /// scaled size's width
        /// </summary>
        public int scaled_size_cx;
        /// <summary>
        /// scaled size's height
        /// </summary>
        public int scaled_size_cy;

        unsafe public void Import(VideoRawDataHeader* pVRDH)
        {
            // The four sizes are consecutive ints at bytes 36, 40, 44 and 48 of the header;
            // earlier bytes are not read.
            org_size_cx = *(int*)((byte*)pVRDH + 36);
            org_size_cy = *(int*)((byte*)pVRDH + 40);
            scaled_size_cx = *(int*)((byte*)pVRDH + 44);
            scaled_size_cy = *(int*)((byte*)pVRDH + 48);
        }
    }
    #endregion
    //////////////////////////////////////////////////////////////

    #region CSMotion_Setting

    public class CSMotion_Setting
    {
        /// <summary>
        /// target channel id for motion
        /// </summary>
        public int channelId;
        /// <summary>
        /// the number of area to be enabled for motion detection
        /// </summary>
        public int motionCnt;											
        /// <summary>
        /// Stays null until CSAllMotion_Setting.InitItem allocates cnt entries.
        /// </summary>
        public CSMotion_Rect[] pRects;												
    }
    #endregion
    //////////////////////////////////////////////////////////////

    #region AllChannelMotion

    public class CSAllMotion_Setting
    {
        /// <summary>
        /// 0 when both hold the same settings, 1 when they differ, -1 when either is null.
        /// </summary>
        public static int Comapre(CSAllMotion_Setting _settings1, CSAllMotion_Setting _settings2)
        {
            return SettingsCompare.Compare(_settings1, _settings2);
        }

        public CSMotion_Setting[] allchannel_motionsetting;
        public int nRotateDwellTime;
        public bool isGreen;
        public bool isDisplayMotion;

        public void Init(int chcnt)
        {
            // Only the per-channel objects are made here, and their pRects stay null. InitItem
            // must run for each channel Import will fill, with a count at least as large as that
            // channel's stored motion count.
            allchannel_motionsetting = new CSMotion_Setting[chcnt];
            for (int i = 0; i < chcnt; i++)
                allchannel_motionsetting[i] = new CSMotion_Setting();

            // Starts at 1 until Import reads the stored value.
            nRotateDwellTime = 1;

        }
        /// <summary>
        /// Sets channel n's id and count and gives it cnt empty rectangles; n must be below the
        /// length passed to Init.
        /// </summary>
        public void InitItem(int n, int chid, int cnt)
        {
            allchannel_motionsetting[n].channelId = chid;
            allchannel_motionsetting[n].motionCnt = cnt;
            allchannel_motionsetting[n].pRects = new CSMotion_Rect[cnt];
            for (int j = 0; j < allchannel_motionsetting[n].pRects.Length; j++)
                allchannel_motionsetting[n].pRects[j] = new CSMotion_Rect();
        }

        public unsafe void Import(I3MotionAllChannelParams* pMotionParms)
        {
            int i;
            int j;

            // The first int is the channel count, and the loop uses it directly, so
            // allchannel_motionsetting must be at least that long.
            for (i = 0; i < *((int*)pMotionParms); i++)
            {
                // The ints from index 3 (byte 12) form a table of byte offsets, one per channel,
                // each measured from the struct start to that channel's parameter block. Example:
                // a table entry of 64 for channel 0 means its id is read at byte 64.
                I3MotionChannelParams* pChannelMotionParams = (I3MotionChannelParams*)((byte*)pMotionParms + *((int*)pMotionParms + 3 + i));

                // Channel Id
                allchannel_motionsetting[i].channelId = *(int*)pChannelMotionParams;
                // Motion Count
                allchannel_motionsetting[i].motionCnt = *((int*)pChannelMotionParams + 1);

                // Set each of motion rectangles
                for (j = 0; j < *((int*)pChannelMotionParams + 1); j++)
                {
                    // Each rectangle is 96 bytes, and pMotRect points 16 + 96j into the channel
                    // block, with reads reaching back two ints. Rectangle j therefore has its id
                    // at 8 + 96j, the four percents at 12 to 24, s at 36 and the 8-byte cm at 40,
                    // since ulong* steps are 8 bytes. The alarm, control and full-screen ints run
                    // from 48 to 96, each plus 96j.
                    byte* pMotRect = (byte*)pChannelMotionParams + 16 + j * 96;

                    allchannel_motionsetting[i].pRects[j].id = *((int*)pMotRect - 2);
                    allchannel_motionsetting[i].pRects[j].xPercent = *((int*)pMotRect - 1);
                    allchannel_motionsetting[i].pRects[j].yPercent = *((int*)pMotRect);
                    allchannel_motionsetting[i].pRects[j].wPercent = *((int*)pMotRect + 1);
                    allchannel_motionsetting[i].pRects[j].hPercent = *((int*)pMotRect + 2);
                    allchannel_motionsetting[i].pRects[j].s = *((int*)pMotRect + 5);
                    allchannel_motionsetting[i].pRects[j].cm = *((ulong*)pMotRect + 3);
                    allchannel_motionsetting[i].pRects[j].nControlNumber = *((int*)pMotRect + 14);
                    allchannel_motionsetting[i].pRects[j].nUseAlarm = *((int*)pMotRect + 8);
                    allchannel_motionsetting[i].pRects[j].nUseControl = *((int*)pMotRect + 13);
                    allchannel_motionsetting[i].pRects[j].dwellTime = *((int*)pMotRect + 20);
                    allchannel_motionsetting[i].pRects[j].nAlarmEndHour = *((int*)pMotRect + 11);
                    allchannel_motionsetting[i].pRects[j].nAlarmEndMinute = *((int*)pMotRect + 12);
                    allchannel_motionsetting[i].pRects[j].nUseFullScreen = *((int*)pMotRect + 18);
                    allchannel_motionsetting[i].pRects[j].nFullScreenChannelNo = *((int*)pMotRect + 19);
                    allchannel_motionsetting[i].pRects[j].nControlHour = *((int*)pMotRect + 15);
                    allchannel_motionsetting[i].pRects[j].nControlMinute = *((int*)pMotRect + 16);
                    allchannel_motionsetting[i].pRects[j].nControlSecond = *((int*)pMotRect + 17);
                    allchannel_motionsetting[i].pRects[j].nAlarmStartHour = *((int*)pMotRect + 9);
                    allchannel_motionsetting[i].pRects[j].nAlarmStartMinute = *((int*)pMotRect + 10);
                }
            }

            // The global fields follow the channel count: the rotate dwell time is int 1 at byte
            // 4, then come two flag bytes at 8 and 9.
            nRotateDwellTime = *((int*)pMotionParms + 1);
            isGreen = *((byte*)(int*)pMotionParms + 8) != 0;
            isDisplayMotion = *((byte*)(int*)pMotionParms + 9) != 0;
        }

        public uint SizeOfUnmanagedStruct()
        {
            // The size is 12 header bytes, plus a 4-byte offset per channel, plus 8 + 96 per
            // rectangle for each channel; this needs pRects allocated for every channel. Example:
            // two channels with 3 and 1 rectangles give 12 + 8 + 296 + 104 = 420.
            int size = (allchannel_motionsetting.Length * 4) + 12;

            for (int i = 0; i < allchannel_motionsetting.Length; i++)
                size += (allchannel_motionsetting[i].pRects.Length * 96) + 8;
            return (uint)size;
        }


    }
    #endregion
    //////////////////////////////////////////////////////////////

    #region CSMotion_Area
    public class CSMotion_Area
    {
        public int areaId;
        public int leftPercent;
        public int topPercent;
        public int widthPercent;
        public int heightPercent;
        public int dwellTime;
        public sbyte[] name;
        public ulong channelMask;

        public void Init()
        {
            // Only the 128-byte name buffer is allocated; the other fields keep their defaults.
            name = new sbyte[128];
        }
    }
    #endregion
    #endregion

}
