/*
 * Managed mirrors of native settings blocks (smart search, email, email backup, e-maps, record
 * schedules, drive storage, network drives, format status, user trees, auto logout and system
 * info) are moved to and from raw unmanaged memory at fixed byte offsets. Callers first run Init
 * to allocate the nested arrays and fixed-size sbyte string buffers, since Import and Export write
 * into them and their lengths set how many records are copied. Import reads fields and strings
 * through Module1.StrCpy. The native blocks are variable-length: counts and offset tables sit in
 * headers. SizeOfUnmanagedStruct reports the byte size a block needs for the current array
 * lengths.
 */
using System.Runtime.InteropServices;

namespace CPPWrapper
{
    /// <summary>
    /// Settings for one channel's smart search, written into native memory by Export.
    /// </summary>
    public class CSSmartSearch_Setting
    {
        public int channelId;				
        public int rectCnt;
        public int searchStartTime;		
	    public int searchEndTime;
        public int interval;						
        public bool forceToStartSmartSearch;		
		/// <summary>
		/// One rectangle per search region; Init sets its length, and Export and
		/// SizeOfUnmanagedStruct both follow that length.
		/// </summary>
		public CSSmartSearch_Rect[] objectsearchchannalsetting;

        /// <summary>
        /// Replaces any existing rectangles with chcnt new ones; Export needs this first, because
        /// it iterates the array and fails if it is null.
        /// </summary>
        public void Init(int chcnt)
        {
            objectsearchchannalsetting = new CSSmartSearch_Rect[chcnt];
            for (int i = 0; i < chcnt; i++)
            {
                objectsearchchannalsetting[i] = new CSSmartSearch_Rect();
            }

        }
        /// <summary>
        /// Header layout written here: channelId at byte 0, rectCnt at 4, searchStartTime at 8,
        /// searchEndTime at 12, interval at 16, the force flag at 20. rectCnt is copied from the
        /// field as it stands and is not taken from the array length, so the two should be kept
        /// equal.
        /// </summary>
        public unsafe void Export(I3SmartSearchChannelParams* pSmartSearchParam)
        {
            *(int*)pSmartSearchParam = channelId;
            *(int*)((byte*)pSmartSearchParam + 8) = searchStartTime;
            *(int*)((byte*)pSmartSearchParam + 0xc) = searchEndTime;
            *(int*)((byte*)pSmartSearchParam + 0x10) = interval;

            *(int*)((byte*)pSmartSearchParam + 4) = rectCnt;
            *(bool*)((byte*)pSmartSearchParam + 0x14) = forceToStartSmartSearch;

            // The cursor starts at byte 0x24 (36), but x and y are written at negative offsets
            // from it. The first rectangle therefore occupies bytes 28..43: x 28, y 32, w 36, h
            // 40.
            I3SmartSearchChannelParams* rcc = (I3SmartSearchChannelParams*)((byte*)pSmartSearchParam + 0x24);
            int i = 0;
            // Each rectangle is 20 bytes apart. Rectangle 1 has x at 48 and h at 60; rectangle 2
            // has x at 68.
            foreach (CSSmartSearch_Rect rc in objectsearchchannalsetting)
            {
                *(int*)((byte*)rcc + 4) = rc.h;			
                *(int*)rcc = rc.w;							
                *(int*)((byte*)rcc - 8) = rc.x;				
                *(int*)((byte*)rcc - 4) = rc.y;	
                i++;
                // Advances by 20 bytes, the per-rectangle stride matching the 0x14 added per entry
                // in SizeOfUnmanagedStruct.
                rcc = (I3SmartSearchChannelParams*)((byte*)rcc + 20);
            }
        }
        /// <summary>
        /// The result is 40 + 24 bytes per rectangle: 4 from the first term and 20 from the loop.
        /// For 2 rectangles: 2*4 + 40 + 2*20 = 88.
        /// </summary>
        public uint SizeOfUnmanagedStruct()
        {
            uint size = (uint)(objectsearchchannalsetting.Length * 4 + 0x28);
            for (int i = 0; i < objectsearchchannalsetting.Length; i++)
                size += 0x14;
            return size;
        }
    }
    /// <summary>
    /// Email sending options; the sbyte arrays are fixed 64-byte native string buffers allocated by
    /// CSEmailInfo.Init.
    /// </summary>
    public class CSSendValueParams
    {
        public bool enableEmail;				 			
        public sbyte[] sendTo_EmailAddress;
        public int sendTo_EmailTransDelay;
        public int sendTo_Threshold;
        public sbyte[] sendFrom_Name;
        public sbyte[] sendFrom_Email;
    }

    /// <summary>
    /// SMTP connection settings, filled by CSEmailInfo.Import from offsets 204 to 463.
    /// </summary>
    public class CSSmtpParams
    {
        public int port;
        public sbyte[] iP;
        public sbyte[] loginMethod;
        public sbyte[] userName;
        public sbyte[] password;
    }

    /// <summary>
    /// Periodic server status email settings, read from offsets 464 to 539 of the native block.
    /// </summary>
    public class CSServerStatusParams
    {
        public bool serverStatus_SendEmail;
        public int channelImage;
        public int sendEmailEvery;
        public sbyte[] emailTitle;
    }

    /// <summary>
    /// Groups the three parameter sets with the video-loss flag and one flag per sensor.
    /// </summary>
    public class CSEmail
    {
        public CSSendValueParams sValues;
        public CSSmtpParams sParams;
        public CSServerStatusParams sStatus;
        public bool videoLoss;
        public bool[] sensor;
    }
    public class CSEmailInfo
    {
        /// <summary>
        /// 0 when both hold the same settings, 1 when they differ, -1 when either is null.
        /// </summary>
        public static int Comapre(CSEmailInfo _settings1, CSEmailInfo _settings2)
        {
            return SettingsCompare.Compare(_settings1, _settings2);
        }

        /// <summary>
        /// Stays null until Init runs; Import dereferences it without a check.
        /// </summary>
        public CSEmail email;

        /// <summary>
        /// Every string buffer is 64 bytes, matching the 64-byte spacing of the native string
        /// fields that Import copies. Port defaults to 25, the standard SMTP port. The sensor array
        /// length set here decides how many sensor bytes Import reads.
        /// </summary>
        public void Init(int _numberOfSensors)
        {
            email = new CSEmail();

            email.sValues = new CSSendValueParams();
            email.sValues.enableEmail = false;
            email.sValues.sendTo_EmailAddress = new sbyte[64];
            email.sValues.sendTo_EmailTransDelay = 0;
            email.sValues.sendTo_Threshold = 0;
            email.sValues.sendFrom_Name = new sbyte[64];
            email.sValues.sendFrom_Email = new sbyte[64];

            email.sParams = new CSSmtpParams();
            email.sParams.port = 25;
            email.sParams.iP = new sbyte[64];
            email.sParams.loginMethod = new sbyte[64];
            email.sParams.userName = new sbyte[64];
            email.sParams.password = new sbyte[64];

            email.sStatus = new CSServerStatusParams();
            email.sStatus.serverStatus_SendEmail = false;
            email.sStatus.channelImage = 0;
            email.sStatus.sendEmailEvery = 0;
            email.sStatus.emailTitle = new sbyte[64];

            email.videoLoss = false;
            email.sensor = new bool[_numberOfSensors];
            for (int i = 0; i < _numberOfSensors; i++)
            {
                email.sensor[i] = false;
            }
        }
        /// <summary>
        /// Native layout: enable byte 0, recipient 1, delay 68, threshold 72, sender name 76,
        /// sender address 140, port 204, server 208, login method 272, user 336, password 400.
        /// After those come status flag 464, channel image 468, interval 472, title 476, video loss
        /// 540 and sensors from 541. Bytes are booleans when nonzero.
        /// </summary>
        public unsafe void Import(EmailInfo* _pEmailInfo)
        {
            email.sValues.enableEmail = *(byte*)_pEmailInfo != 0;
            Module1.StrCpy((sbyte*)((byte*)_pEmailInfo + 1), email.sValues.sendTo_EmailAddress);
            email.sValues.sendTo_EmailTransDelay = *(int*)((byte*)_pEmailInfo + 68);
            email.sValues.sendTo_Threshold = *(int*)((byte*)_pEmailInfo + 72);
            Module1.StrCpy((sbyte*)((byte*)_pEmailInfo + 76), email.sValues.sendFrom_Name);
            Module1.StrCpy((sbyte*)((byte*)_pEmailInfo + 140), email.sValues.sendFrom_Email);

            // The server string is copied before the port, although the port lies earlier at 204;
            // each field has its own offset, so the order does not matter.
            Module1.StrCpy((sbyte*)((byte*)_pEmailInfo + 208), email.sParams.iP);
            email.sParams.port = *(int*)((byte*)_pEmailInfo + 204);
            Module1.StrCpy((sbyte*)((byte*)_pEmailInfo + 272), email.sParams.loginMethod);
            Module1.StrCpy((sbyte*)((byte*)_pEmailInfo + 336), email.sParams.userName);
            Module1.StrCpy((sbyte*)((byte*)_pEmailInfo + 400), email.sParams.password);

            email.sStatus.serverStatus_SendEmail = *(byte*)((byte*)_pEmailInfo + 464) != 0;
            email.sStatus.channelImage = *(int*)((byte*)_pEmailInfo + 468);
            email.sStatus.sendEmailEvery = *(int*)((byte*)_pEmailInfo + 472);
            Module1.StrCpy((sbyte*)((byte*)_pEmailInfo + 476), email.sStatus.emailTitle);

            email.videoLoss = *(byte*)((byte*)_pEmailInfo + 540) != 0;

            // Sensor i is the byte at 541 + i, so sensor 3 is read from byte 544. The count comes
            // from the managed array and not from the native block.
            for (int i = 0; i < email.sensor.Length; i++)
            {
                email.sensor[i] = *((byte*)_pEmailInfo + 541 + i) != 0;
            }
        }
        /// <summary>
        /// A fixed size, independent of the sensor count chosen in Init.
        /// </summary>
        public uint SizeOfUnmanagedStruct()
        {
            return 576;
        }
    }
    /// <summary>
    /// Request to email a recorded span with attachments, read from native memory by Import.
    /// </summary>
    public class CSEmailBackup
    {
        public sbyte[] serverIP;
        public sbyte[] szEmailAddress;
        public int channelIndex;
        public int lBeginTime;
        public int lEndTime;
        public int exportFormat;
        public int numOfAttachs;
        public sbyte[] szFileAttach;
        /// <summary>
        /// The attachment buffer holds 257 bytes per attachment, so 3 attachments give 771 bytes.
        /// channelIndex starts at -1 and both times start at 0.
        /// </summary>
        public void Init(int _numOfAttachs)
        {
            serverIP = new sbyte[64];
            szEmailAddress = new sbyte[128];
            channelIndex = -1;
            lEndTime = 0;
            lBeginTime = 0;
            exportFormat = 0;
            numOfAttachs = _numOfAttachs;
            szFileAttach = new sbyte[_numOfAttachs * 257];

        }
        /// <summary>
        /// Layout: server 0, address 64, channel 192, begin 196, end 200, format 204, attachment
        /// count 208, attachment text from 212. The attachment text is copied with a single string
        /// copy, not one per attachment.
        /// </summary>
        public unsafe void Import(EmailBackup* _emailBackup)
        {
            Module1.StrCpy((sbyte*)_emailBackup, serverIP);
            Module1.StrCpy((sbyte*)(_emailBackup) + 64, szEmailAddress);
            Module1.StrCpy((sbyte*)(_emailBackup) + 212, szFileAttach);

            channelIndex = *(int*)((byte*)_emailBackup + 192);
            lBeginTime = *(int*)((byte*)_emailBackup + 196);
            lEndTime = *(int*)((byte*)_emailBackup + 200);
            exportFormat = *(int*)((byte*)_emailBackup + 204);
            // This overwrites the count set in Init, so SizeOfUnmanagedStruct afterwards follows
            // the native count and not the buffer allocated earlier.
            numOfAttachs = *(int*)((byte*)_emailBackup + 208);
        }
        /// <summary>
        /// 216 header bytes plus 257 per attachment; 2 attachments give 730.
        /// </summary>
        public uint SizeOfUnmanagedStruct()
        {
            return (uint)(numOfAttachs * 257 + 216);
        }
    }
    /// <summary>
    /// One placed icon on an e-map; Import fills all five ints from a 20-byte native record.
    /// </summary>
    public class CSEMapItem
    {
        public int type;
        public int index;
        public int image_index;
        public int x;
        public int y;
    }


    /// <summary>
    /// name and bg_path are 64 and 256 byte buffers created by CSAllEMap.Init(int).
    /// </summary>
    public class CSEMap
    {
        public sbyte[] name;
        public sbyte[] bg_path;
        public CSEMapItem[] emi;
    }



    public class CSAllEMap
    {
        public CSEMap[] em;

        /// <summary>
        /// Allocates the item array of one map. Init(int) must have run first so em[_eMapIndex]
        /// exists, and this must run for every map before Import, which reads emi.Length.
        /// </summary>
        public void Init(int _eMapIndex, int _numberOfEMapItems)
        {
            em[_eMapIndex].emi = new CSEMapItem[_numberOfEMapItems];
            for (int i = 0; i < _numberOfEMapItems; i++)
            {
                em[_eMapIndex].emi[i] = new CSEMapItem();
                em[_eMapIndex].emi[i].index = 0;
                em[_eMapIndex].emi[i].image_index = 0;
                em[_eMapIndex].emi[i].type = 0;
                em[_eMapIndex].emi[i].x = 0;
                em[_eMapIndex].emi[i].y = 0;
            }
        }

        /// <summary>
        /// Creates the map array with empty name and background buffers; the item arrays are still
        /// null until the two-argument Init runs per map.
        /// </summary>
        public void Init(int _numberOfEMaps)
        {
            em = new CSEMap[_numberOfEMaps];
            for (int i = 0; i < _numberOfEMaps; i++)
            {
                em[i] = new CSEMap();
                em[i].name = new sbyte[64];
                em[i].bg_path = new sbyte[256];
            }
        }
        /// <summary>
        /// The native block starts with a map count, then one int per map giving the map's offset
        /// from the block start. The loop stops at the smaller of the native count and em.Length,
        /// so extra native maps are ignored.
        /// </summary>
        public unsafe void Import(AllEMap* _pAllEMap)
        {
            for (int i = 0; i < *(int*)(_pAllEMap) && i < em.Length; i++)
            {
                // Points at slot i of the offset table: map 0 at byte 4, map 2 at byte 12.
                AllEMap* eMap = (AllEMap*)((byte*)_pAllEMap + 4 + i * 4);

                // The stored offset is relative to the block start, not to the table slot.
                EMap* item = (EMap*)((byte*)_pAllEMap + *(int*)eMap);

                // A map record is item count at 0, name at 4 (64 bytes), background path at 68
                // (256 bytes), items from 324.
                Module1.StrCpy((sbyte*)(item) + 4, em[i].name);
                Module1.StrCpy((sbyte*)(item) + 4 + 64, em[i].bg_path);

                // The item loop is capped by both the native item count and the managed array, as
                // the map loop is.
                for (int i2 = 0; i2 < *(int*)(item) && i2 < em[i].emi.Length; i2++)
                {
                    // The pointer lands 8 bytes into item i2, so type and index use negative
                    // offsets. Item 0 reads type 324, index 328, image 332, x 336, y 340; item 1
                    // starts at 344.
                    EMap* emi = (EMap*)((byte*)item + 4 + 64 + 256 + 8 + i2 * 20);
                    em[i].emi[i2].type = *(int*)((byte*)emi - 8);
                    em[i].emi[i2].index = *(int*)((byte*)emi - 4);
                    em[i].emi[i2].image_index = *(int*)((byte*)emi);
                    em[i].emi[i2].x = *(int*)((byte*)emi + 4);
                    em[i].emi[i2].y = *(int*)((byte*)emi + 8);
                }
            }
        }
        /// <summary>
        /// Header is 8 bytes plus 4 per map beyond the first; each map adds 344 bytes, covering one
        /// item, plus 20 for every further item. For maps with 3 and 0 items: 12 + (40 + 344) + 344
        /// = 740.
        /// </summary>
        public uint SizeOfUnmanagedStruct()
        {
            uint size = (uint)((em.Length > 0 ? (em.Length - 1) : 0) * 4 + 8);
            for (int i = 0; i < em.Length; i++)
            {
                if (em[i].emi.Length > 0)
                {
                    size += (uint)((em[i].emi.Length - 1) * 20) + 344;
                }
                else
                {
                    size += 344;
                }

            }
            return (uint)size;
        }
    }
    /// <summary>
    /// One day's schedule: a 64-byte name, two ints and the time intervals read by
    /// CSRecordSchedule.Import.
    /// </summary>
    public class CSDayRecordSchedule
    {
        public sbyte[] name;				
        public int time;						
        public int rotationType;		
        public CSTimeInterval[] ti;									
    }

    public class CSAllDayRecordSchedule
    {
        public CSDayRecordSchedule[] drs;		
    }

    /// <summary>
    /// Schedules nested three levels deep: schedule, day, interval. The three Init overloads are
    /// meant to be called from the outermost level inward.
    /// </summary>
    public class CSRecordSchedule
    {
        public sbyte[] server;							
        public CSAllDayRecordSchedule[] adrs;
        /// <summary>
        /// Allocates zeroed intervals for one day; the matching Init(int, int) must already have
        /// created that day.
        /// </summary>
        public void Init(int _schedule, int _day, int _numberOfIntervals)
        {
            adrs[_schedule].drs[_day].ti = new CSTimeInterval[_numberOfIntervals];
            for (int i = 0; i < _numberOfIntervals; i++)
            {
                adrs[_schedule].drs[_day].ti[i] = new CSTimeInterval();
                adrs[_schedule].drs[_day].ti[i].id = 0;
                adrs[_schedule].drs[_day].ti[i].time = 0;
                adrs[_schedule].drs[_day].ti[i].begin = 0;
                adrs[_schedule].drs[_day].ti[i].end = 0;
                adrs[_schedule].drs[_day].ti[i].type = 0;
            }
        }

        /// <summary>
        /// Creates the days of one schedule with 64-byte names; their interval arrays stay null
        /// until Init(int, int, int) runs for each day.
        /// </summary>
        public void Init(int _schedule, int _numberOfDays)
        {
            adrs[_schedule].drs = new CSDayRecordSchedule[_numberOfDays];
            for (int i = 0; i < _numberOfDays; i++)
            {
                adrs[_schedule].drs[i] = new CSDayRecordSchedule();
                adrs[_schedule].drs[i].time = 0;
                adrs[_schedule].drs[i].name = new sbyte[64];
                adrs[_schedule].drs[i].rotationType = 0;
            }
        }

        /// <summary>
        /// Creates the server buffer and empty schedule holders whose day arrays are still null.
        /// </summary>
        public void Init(int _numberOfSchedules)
        {
            server = new sbyte[64];
            adrs = new CSAllDayRecordSchedule[_numberOfSchedules];
            for (int i = 0; i < _numberOfSchedules; i++)
            {
                adrs[i] = new CSAllDayRecordSchedule();
            }

        }
        /// <summary>
        /// Every lookup goes through offsets stored in the block and measured from its start.
        /// Schedule i's offset is at 64 + 4*i, and day i2's offset is at 4 + 4*i2 inside that
        /// schedule. Loop bounds come only from the managed arrays, so the managed shape must match
        /// the native one.
        /// </summary>
        public unsafe void Import(RecordSchedule* _pRecordSchedule)
        {
            Module1.StrCpy((sbyte*)_pRecordSchedule, server);
            for (int i = 0; i < adrs.Length; i++)
            {
                AllDayRecordSchedule* milbdrs = (AllDayRecordSchedule*)((byte*)_pRecordSchedule + *(int*)((byte*)_pRecordSchedule + 64 + i * 4));

                for (int i2 = 0; i2 < adrs[i].drs.Length; i2++)
                {
                    // The day offset, like the schedule offset, is added to the block start and
                    // not to the schedule record.
                    DayRecordSchedule* drs = (DayRecordSchedule*)((byte*)_pRecordSchedule + *(int*)((byte*)milbdrs + 4 + i2 * 4));

                    // A day record holds the name at 0 (64 bytes), time at 64, rotation type at 68
                    // and intervals from 84.
                    adrs[i].drs[i2].time = *(int*)((byte*)drs + 64);
                    adrs[i].drs[i2].rotationType = *(int*)((byte*)drs + 64 + 4);
                    Module1.StrCpy((sbyte*)drs, adrs[i].drs[i2].name);

                    for (int i3 = 0; i3 < adrs[i].drs[i2].ti.Length; i3++)
                    {
                        // The cursor sits 4 bytes into interval i3. Interval 0 reads begin 84, end
                        // 88, type 92; interval 1 begins at 104. The id and time of each interval
                        // are not read.
                        DayRecordSchedule* tis = (DayRecordSchedule*)((byte*)drs + 88 + (i3 * 20));
                        adrs[i].drs[i2].ti[i3].begin = *(int*)((byte*)tis - 4);
                        adrs[i].drs[i2].ti[i3].end = *(int*)((byte*)tis);
                        adrs[i].drs[i2].ti[i3].type = *(int*)((byte*)tis + 4);
                    }

                }
            }
        }
        /// <summary>
        /// Starts at 320 bytes. Each schedule adds 4 + 4 per day, and each day adds 76 + 20 per
        /// interval, or 96 with no intervals. One schedule with 2 days of 1 and 0 intervals: 320 +
        /// 12 + 96 + 96 = 524. Null schedule entries add nothing.
        /// </summary>
        public uint SizeOfUnmanagedStruct()
        {
            uint size = 64 + 256;
            foreach (CSAllDayRecordSchedule alldrs in adrs)
            {
                if (alldrs != null)
                {
                    size += (uint)(alldrs.drs.Length * 4 + 4);
                    for (int i = 0; i < alldrs.drs.Length; i++)
                    {
                        if (alldrs.drs[i].ti.Length > 0)
                        {
                            size += (uint)alldrs.drs[i].ti.Length * 20 + 3 * 4 + 64;
                        }
                        else
                        {
                            size += (3 * 4 + 64 + 20);
                        }
                    }

                }
            }
            return size;
        }
    }
    /// <summary>
    /// One drive as stored in a 468-byte native record, moved in both directions by Export and
    /// Import.
    /// </summary>
    public class CSDriveStorage
    {
        public sbyte[] name;
        public bool recordable;		
        public bool overwrite;	    
        public int total_size;        
	    public int free_size;		    
	    public int reserve_free_size;	
	    public int minimum_free_size;	
	    public bool validTime;		    
	    public ushort driveStatusMask;	
	    public int begin_time;			
	    public int end_time;			   
	    public bool reformat;
	    public int driveType;		   
        public sbyte[] volumeName;		
        /// <summary>
        /// begin_time -1 together with validTime false marks no valid start time, the same value
        /// Export writes and Import tests.
        /// </summary>
        public void Init()
        {
            name = new sbyte[128];
            validTime = false;
            driveStatusMask = 0;
            begin_time = -1;
            end_time = 0;
            free_size = 0;
            minimum_free_size = 0;
            overwrite = true;
            recordable = false;
            reserve_free_size = 0;
            total_size = 0;
            reformat = false;
            driveType = 0;
            volumeName = new sbyte[128];
        }

        /// <summary>
        /// Layout: reformat marker byte 2, drive type 4, volume name 8, name 136. From byte 264
        /// come recordable marker 264, a second marker 265, begin 268, end 272, total 276, free
        /// 280, reserved 284, minimum 288 and status mask 292.
        /// </summary>
        public unsafe void Export(DriveStorage* _pDriveStorage)
        {
            // Copies the managed name out to native byte 136; the arguments are in the reverse
            // order of Import's.
            Module1.StrCpy(name, (sbyte*)(_pDriveStorage) + 8 + 128);
            // A local constant; begin_time is written only when validTime is true, otherwise -1.
            bool INVALID_START_TIME = true;
            *(int*)((byte*)_pDriveStorage + 8 + 128 + 128 + 4) = (validTime == INVALID_START_TIME) ? begin_time : -1;		// INVALID_START_TIME
            *(int*)((byte*)_pDriveStorage + 8 + 128 + 128 + 8) = end_time;
            *(ushort*)((byte*)_pDriveStorage + 8 + 128 + 128 + 28) = driveStatusMask;
            *(int*)((byte*)_pDriveStorage + 8 + 128 + 128 + 16) = free_size;
            *(int*)((byte*)_pDriveStorage + 8 + 128 + 128 + 24) = minimum_free_size;
            *(sbyte*)((byte*)_pDriveStorage + 8 + 128 + 128 + 1) = (sbyte)(unchecked((sbyte)167));
            // recordable becomes one of two fixed marker bytes; Import treats only 149 as true.
            int send = (int)(sbyte)((recordable == false) ? 90 : 149);
            *(sbyte*)((byte*)_pDriveStorage + 8 + 128 + 128) = (sbyte)send;
            *(int*)((byte*)_pDriveStorage + 8 + 128 + 128 + 20) = reserve_free_size;
            *(int*)((byte*)_pDriveStorage + 8 + 128 + 128 + 12) = total_size;
            // reformat is written as 154 or 0, which Import maps back to true or false.
            int sre = (int)(sbyte)((reformat == false) ? (sbyte)0 : unchecked((sbyte)154));
            *(sbyte*)((byte*)_pDriveStorage + 2) = (sbyte)sre;
            *(int*)((byte*)_pDriveStorage + 4) = driveType;
            Module1.StrCpy(volumeName, (sbyte*)((byte*)_pDriveStorage + 8));
        }

        /// <summary>
        /// Reads the same offsets Export writes. Flags are recognized only by their exact marker
        /// bytes, and any other value reads as false.
        /// </summary>
        public unsafe void Import(DriveStorage* _pDriveStorage)
        {
            Module1.StrCpy((sbyte*)((byte*)_pDriveStorage + 8 + 128), name);
            // validTime is derived from begin_time and not stored on its own: -1 gives false, any
            // other value true.
            validTime = *(int*)((byte*)_pDriveStorage + 8 + 128 + 128 + 4) != -1 ? true : false;
            driveStatusMask = *(ushort*)((byte*)_pDriveStorage + 8 + 128 + 128 + 28);
            begin_time = *(int*)((byte*)_pDriveStorage + 8 + 128 + 128 + 4);
            end_time = *(int*)((byte*)_pDriveStorage + 8 + 128 + 128 + 8);
            free_size = *(int*)((byte*)_pDriveStorage + 8 + 128 + 128 + 16);
            minimum_free_size = *(int*)((byte*)_pDriveStorage + 8 + 128 + 128 + 24);
            // The byte at 265 is read as the overwrite flag; only 167 gives true.
            overwrite = *(byte*)((byte*)_pDriveStorage + 8 + 128 + 128 + 1) == 167 ? true : false;
            recordable = *(byte*)((byte*)_pDriveStorage + 8 + 128 + 128) == 149 ? true : false;
            reserve_free_size = *(int*)((byte*)_pDriveStorage + 8 + 128 + 128 + 20);
            total_size = *(int*)((byte*)_pDriveStorage + 8 + 128 + 128 + 12);
            reformat = *((byte*)_pDriveStorage + 2) == 154 ? true : false;
            driveType = *(int*)((byte*)_pDriveStorage + 4);
            Module1.StrCpy((sbyte*)((byte*)_pDriveStorage + 8), volumeName);
        }
    }
    /// <summary>
    /// Managed equivalent of the StorageSetup C++ struct
    /// </summary>
    public class CSStorageSetup
    {
        /// <summary>
        /// 0 when both hold the same settings, 1 when they differ, -1 when either is null.
        /// </summary>
        public static int Comapre(CSStorageSetup _settings1, CSStorageSetup _settings2)
        {
            return SettingsCompare.Compare(_settings1, _settings2);
        }

        /// <summary>
        /// Global overwrite flag, read from byte 0 of the native block.
        /// </summary>
        public bool overwrite;
        public CSDriveStorage[] ds_array;
        /// <summary>
        /// Each drive is also initialized, so Import can call into it straight away.
        /// </summary>
        public void Init(int _numberOfDrives)
        {
            overwrite = false;
            ds_array = new CSDriveStorage[_numberOfDrives];
            for (int i = 0; i < _numberOfDrives; i++)
            {
                ds_array[i] = new CSDriveStorage();
                ds_array[i].Init();
            }

        }
        /// <summary>
        /// Header: overwrite byte at 0 and drive count at 4, then drive records 468 bytes apart
        /// from byte 8. The loop stops at the smaller of the native count and ds_array.Length.
        /// </summary>
        public unsafe void Import(StorageSetup* _pStorageSetup)
        {
            overwrite = (*(byte*)_pStorageSetup) != 0;
            for (int i = 0; i < *(int*)(((byte*)_pStorageSetup) + 4) && i < ds_array.Length; i++)
            {
                // Drive 2 starts at 8 + 2*468 = 944.
                StorageSetup* drive = (StorageSetup*)(((byte*)_pStorageSetup) + 8 + (i * 468));
                ds_array[i].Import((DriveStorage*)drive);
            }
        }
        public uint SizeOfUnmanagedStruct()
        {
            // Equals 8 + 468 per drive, with room for one drive kept even when the array is empty;
            // 3 drives give 1412.
            return ds_array.Length == 0 ? (uint)476 : (uint)(((ds_array.Length - 1) * 468) + 476); ;
        }
    }

    /// <summary>
    /// A mapped network share, read from a 268-byte native record.
    /// </summary>
    public class CSNetworkStorageDrive
    {
        public sbyte[] username;			
        public sbyte[] password;		
        public sbyte[] localName;		
        public sbyte[] shareName;		
        public int opStatus;				
        public void Init()
        {
            username = new sbyte[64];
            password = new sbyte[64];
            localName = new sbyte[8];
            shareName = new sbyte[128];
            opStatus = 0;
        }

        /// <summary>
        /// Layout: user 0, password 64, local name 128 (8 bytes), share 136 (128 bytes), status int
        /// 264.
        /// </summary>
        public unsafe void Import(NetworkStorageDrive* _pNetworkStorageDrive)
        {
            Module1.StrCpy((sbyte*)_pNetworkStorageDrive, username);
            Module1.StrCpy((sbyte*)_pNetworkStorageDrive + 64, password);
            Module1.StrCpy((sbyte*)_pNetworkStorageDrive + 64 + 64, localName);
            Module1.StrCpy((sbyte*)_pNetworkStorageDrive + 64 + 64 + 8, shareName);
            opStatus = *(int*)((byte*)_pNetworkStorageDrive + 64 + 64 + 8 + 128);
        }
        public uint SizeOfUnmanagedStruct()
        {
            return 268;
        }
    }
    /// <summary>
    /// Progress of a drive format, with the drive record embedded at byte 8.
    /// </summary>
    public class CSDriveFormatStatus
    {
        public int status;					
        public byte progress;					
        public CSDriveStorage driveStorage;		
        /// <summary>
        /// The nested drive is created and initialized here, since Import writes into it.
        /// </summary>
        public void Init()
        {
            status = 0;
            progress = 0;
            CSDriveStorage ds = new CSDriveStorage();
            driveStorage = ds;
            driveStorage.Init();
        }

        /// <summary>
        /// Status int at 0, progress byte at 4, then a full drive record from byte 8 decoded by
        /// CSDriveStorage.Import.
        /// </summary>
        public unsafe void Import(DriveFormatStatus* _pDriveFormatStatus)
        {
            status = *(int*)_pDriveFormatStatus;
            progress = *(byte*)((byte*)_pDriveFormatStatus + 4);
            driveStorage.Import((DriveStorage*)((byte*)_pDriveFormatStatus + 8));
        }
    }

    /// <summary>
    /// Tree node for the user management tree carrying native strings, type and privilege bits
    /// alongside the Windows Forms node.
    /// </summary>
    public class CSTreeNodeUM : System.Windows.Forms.TreeNode
    {
        public CS_UM_NODE_TYPE NodeType;
        public int NodePrivilege;
        public int NodePrivilegeMask;
        public bool NodeChecked;
        public sbyte[] NodeText;
        public sbyte[] NodeDescription;
        public sbyte[] NodePassword;

        /// <summary>
        /// Stores the given arrays by reference without copying them.
        /// </summary>
        public CSTreeNodeUM(sbyte[] _nodeText, sbyte[] _nodeDescription, sbyte[] _nodePassword, CS_UM_NODE_TYPE _nodeType, int _nodePrivilege, int _nodePrivilegeMask, [MarshalAs(UnmanagedType.U1)] bool _checked)
        {
            NodeType = _nodeType;
            NodePrivilege = _nodePrivilege;
            NodePrivilegeMask = _nodePrivilegeMask;
            NodeChecked = _checked;
            NodeText = _nodeText;
            NodeDescription = _nodeDescription;
            NodePassword = _nodePassword;
        }

        /// <summary>
        /// Same node from native strings, each copied into a 64-byte array.
        /// </summary>
        public unsafe CSTreeNodeUM(sbyte* _nodeText, sbyte* _nodeDescription, sbyte* _nodePassword, CS_UM_NODE_TYPE _nodeType, int _nodePrivilege, int _nodePrivilegeMask, bool _checked)
            : this(new sbyte[64], new sbyte[64], new sbyte[64], _nodeType, _nodePrivilege, _nodePrivilegeMask, _checked)
        {
            // Each source is copied into the 64-byte buffer created by the chained constructor.
            Module1.CopyFromNative(_nodeText, NodeText);
            Module1.CopyFromNative(_nodeDescription, NodeDescription);
            Module1.CopyFromNative(_nodePassword, NodePassword);
        }

        /// <summary>
        /// Gives empty 64-byte buffers; Init in CSUserManagement uses this for its three root
        /// nodes.
        /// </summary>
        public CSTreeNodeUM()
        {
            NodeText = new sbyte[64];
            NodeDescription = new sbyte[64];
            NodePassword = new sbyte[64];
        }

        /// <summary>
        /// Copies the node and, recursively, all its children. The clone holds the same sbyte
        /// arrays, so changing bytes in one node's text also changes the other's.
        /// </summary>
        public override object Clone()
        {
            CSTreeNodeUM clone = new CSTreeNodeUM(NodeText, NodeDescription, NodePassword, NodeType, NodePrivilege, NodePrivilegeMask, NodeChecked);
            CloneNodes(this, clone);
            return (object)clone;
        }                
        
        /// <summary>
        /// Walks children depth-first, rebuilding each and adding it under the matching clone.
        /// Every child must be a CSTreeNodeUM, because the as cast yields null otherwise.
        /// </summary>
        private void CloneNodes(CSTreeNodeUM _parent, CSTreeNodeUM _clone)
        {
            for (int i = 0; i < _parent.Nodes.Count; i++)
            {
                CSTreeNodeUM parentClone = _parent.Nodes[i] as CSTreeNodeUM;
                CSTreeNodeUM nodeClone = new CSTreeNodeUM(parentClone.NodeText, parentClone.NodeDescription, parentClone.NodePassword, parentClone.NodeType, parentClone.NodePrivilege, parentClone.NodePrivilegeMask, parentClone.NodeChecked);
                _clone.Nodes.Add(nodeClone);
                this.CloneNodes(parentClone, nodeClone);
            }
        }
    }
    public partial class CSUserManagement
    {
        /// <summary>
        /// 64-byte server name buffer, copied to byte 0 of the native user config by ExportServer.
        /// </summary>
        public sbyte[] server;			
        public CSTreeNodeUM users;		
        public CSTreeNodeUM groups;	
        public CSTreeNodeUM permissions;
        public void Init()
        {
            server = new sbyte[64];
            users = new CSTreeNodeUM();
            groups = new CSTreeNodeUM();
            permissions = new CSTreeNodeUM();
        }

        public unsafe void ExportServer(AllUserConfig* _pAllUserConfig)
        {
            Module1.StrCpy(server, (sbyte*)_pAllUserConfig);
        }
        /// <summary>
        /// Replaces the permissions tree with a new one built by the two-argument overload.
        /// </summary>
        public unsafe void ImportPermissions(AllPermission* _pAllPermission)
        {
            permissions = ImportPermissions(_pAllPermission, false);
        }
        /// <summary>
        /// A fixed 80 bytes, then 21072 per group and per user, plus 68 more for each GROUP child
        /// under a user. 2 groups and one user with 3 group children give 80 + 42144 + 21072 + 204
        /// = 63500.
        /// </summary>
        public uint SizeOfUnmanagedStruct()
        {
            uint size = 8 + 64 + 4 + 4;
            for (int i = 0; i < groups.Nodes.Count; i++)
            {
                size += 21072;
            }

            for (int i = 0; i < users.Nodes.Count; i++)
            {
                int numUserGroups = 0;//no of user groups will be equal to no of group children of a user node
                for (int j = 0; j < users.Nodes[i].Nodes.Count; j++)
                {
                    if ((users.Nodes[i].Nodes[j] as CSTreeNodeUM).NodeType == CS_UM_NODE_TYPE.GROUP)
                    {
                        numUserGroups++;
                    }
                }

                size += (uint)(numUserGroups * 68 + 21072);
            }            
            return size;
        }
    }

    /// <summary>
    /// Auto logout switch and timeout held in an 8-byte native record.
    /// </summary>
    public class CSAutoLogOut
    {
        public bool bEnable;
        public int nTimeOut;
        public void Init()
        {
            this.bEnable = false;
            this.nTimeOut = 0;
        }

        /// <summary>
        /// The flag is byte 0, nonzero meaning enabled; the timeout is the int at 4.
        /// </summary>
        public unsafe void Import(AutoLogOut* _autoLogOut)
        {
            this.bEnable = (*(byte*)(_autoLogOut)) != 0;
            this.nTimeOut = *(int*)((byte*)(_autoLogOut) + 4);
        }
        /// <summary>
        /// Writes the same two positions Import reads, so a round trip keeps both values.
        /// </summary>
        public unsafe void Export(AutoLogOut* _autoLogOut)
        {
            *(bool*)(_autoLogOut) = bEnable;
            *(int*)((byte*)(_autoLogOut) + 4) = nTimeOut;
        }
        public uint SizeOfUnmanagedStruct()
        {
            return (uint)8;
        }
    }

    /// <summary>
    /// One drive entry from the system info block: 32-byte name and description buffers plus three
    /// ints.
    /// </summary>
    public class CSDriveInfo
    {
        public sbyte[] name;
        public int type;
        public sbyte[] descrip;
        public int total_size;
        public int free_size;
    }

    public class CSSystemInfo
    {
        public sbyte[] server;
        public sbyte[] computer_name;
        public sbyte[] user_name;
        public sbyte[] hw_cpu;	
        public sbyte[] hw_tphy_memory;
        public sbyte[] hw_aphy_memory;
        public sbyte[]	os_version;		
        public sbyte[]	os_sp_version;	
        public CSDriveInfo[] drive_info;
        /// <summary>
        /// Buffer sizes match the native field widths used by Import: 64 for names and OS strings,
        /// 32 for hardware strings and drive strings.
        /// </summary>
        public void Init(int _numberOfDrives)
        {
            server = new sbyte[64];
            computer_name = new sbyte[64];
            user_name = new sbyte[64];
            hw_cpu = new sbyte[32];	
            hw_tphy_memory = new sbyte[32];
            hw_aphy_memory = new sbyte[32];
            os_version = new sbyte[64];		
            os_sp_version = new sbyte[64];		
            drive_info = new CSDriveInfo[_numberOfDrives];
            for (int i = 0; i < _numberOfDrives; i++)
            {
                drive_info[i] = new CSDriveInfo();
                drive_info[i].name = new sbyte[32];		
                drive_info[i].type = 0;				
                drive_info[i].descrip = new sbyte[32];		
                drive_info[i].total_size = 0;			
                drive_info[i].free_size = 0;
            }
        }

        /// <summary>
        /// Strings lie at 0, 64, 128, 192, 224, 256, 288 and 352. The drive count is at 416 and
        /// drive records, 76 bytes each, start at 420. The loop stops at the smaller of that count
        /// and drive_info.Length.
        /// </summary>
        public unsafe void Import(SystemInfo* _pSystemInfo)
        {
            Module1.StrCpy((sbyte*)_pSystemInfo, server);
            Module1.StrCpy((sbyte*)(_pSystemInfo)+64, computer_name);
            Module1.StrCpy((sbyte*)(_pSystemInfo)+64+64, user_name);
            Module1.StrCpy((sbyte*)(_pSystemInfo)+64+64+64, hw_cpu);	
            Module1.StrCpy((sbyte*)(_pSystemInfo)+64+64+64+32, hw_tphy_memory);
            Module1.StrCpy((sbyte*)(_pSystemInfo)+64+64+64+32+32, hw_aphy_memory);
            Module1.StrCpy((sbyte*)(_pSystemInfo) + 64 + 64 + 64 + 32 + 32 + 32, os_version);		
            Module1.StrCpy((sbyte*)(_pSystemInfo) + 64 + 64 + 64 + 32 + 32 + 32 + 64, os_sp_version);		
            for (int i = 0; i < *(int*)((byte*)(_pSystemInfo) + 64 + 64 + 64 + 32 + 32 + 32 + 64 + 64) && i < drive_info.Length; i++)
            {
                // The cursor is 32 bytes into drive i, past its name. Drive 0 reads name 420, type
                // 452, description 456, total 488, free 492.
                SystemInfo* si = (SystemInfo*)((byte*)(_pSystemInfo) + 64 + 64 + 64 + 32 + 32 + 32 + 64 + 64 + 4 + 32 + (i * 76));

                Module1.StrCpy((sbyte*)(si) - 32, drive_info[i].name);		
                drive_info[i].type = *(int*)((byte*)(si));				
                Module1.StrCpy((sbyte*)(si) + 4, drive_info[i].descrip);		
                drive_info[i].total_size = *(int*)((byte*)(si) + 4 + 32);			
                drive_info[i].free_size = *(int*)((byte*)(si) + 4 + 32 + 4);
            }
        }

        /// <summary>
        /// Equals 420 + 76 per drive, with space for one drive even when empty; 2 drives give 572.
        /// </summary>
        public uint SizeOfUnmanagedStruct()
        {
            return drive_info.Length == 0 ? (uint)(64 + 64 + 64 + 32 + 32 + 32 + 64 + 64 + 4 + 76) : (uint)(((drive_info.Length - 1) * 76) + 64 + 64 + 64 + 32 + 32 + 32 + 64 + 64 + 4 + 76); ;
        }
    }
}
