/*
 * Managed mirrors of native site, display, communication, emergency and log-file structures. Most
 * classes follow one pattern: Init allocates fixed-size sbyte buffers, Import copies from a native
 * pointer at hard-coded byte offsets through Module1.CopyFromNative, and SizeOfUnmanagedStruct
 * reports the native byte count for the current allocation. Import passes the buffers that Init
 * created as copy targets, so Init must run first. The log user-access and year/month/day file
 * lists use offset tables in the native block to find their records. The user-access record,
 * e-mail, communication and emergency classes are plain field holders filled by other code.
 */
using System;
using System.Windows.Forms;

namespace CPPWrapper
    {
    public class CSSiteInfo

        {
        /// <summary>
        /// 0 when both hold the same settings, 1 when they differ, -1 when either is null.
        /// </summary>
        public static int Comapre(CSSiteInfo _settings1, CSSiteInfo _settings2)
        {
            return SettingsCompare.Compare(_settings1, _settings2);
        }

        /// <summary>
        /// Server text buffer; it is read from native offset 0, and every buffer after it follows
        /// the offsets used in Import.
        /// </summary>
        public sbyte[] server;
        public sbyte[] user_name;
        public sbyte[] id;
        public sbyte[] ip;
        public sbyte[] servername;
        public sbyte[] version;
        public sbyte[] model;
        public sbyte[] location;
        public sbyte[] distributor;
        /// <summary>
        /// Day, month and year are raw native values read at offsets 564, 565 and 566 (two bytes),
        /// not a DateTime.
        /// </summary>
        public byte nDay;
        public byte nMonth;
        public short nYear;
        public sbyte[] pacId;
        public sbyte[] note;

        /// <summary>
        /// Buffer sizes match the native field widths that Import steps over, except pacId, which
        /// gets 32 bytes while Import skips 36 native bytes before reading note. Only note has a
        /// caller-chosen length.
        /// </summary>
        public void Init(int _noteLength)
            {
            this.server = new sbyte[64];
            this.user_name = new sbyte[64];
            this.id = new sbyte[32];
            this.ip = new sbyte[64];
            this.servername = new sbyte[20];
            this.version = new sbyte[64];
            this.model = new sbyte[64];
            this.location = new sbyte[128];
            this.distributor = new sbyte[64];
            this.pacId = new sbyte[32];
            this.note = new sbyte[_noteLength];
            }

        unsafe public void Import(SiteInfo* _pSiteInfo)
            {
            // The native struct is walked as raw bytes: each offset is the previous offset plus
            // the previous field's width, e.g. 64 + 64 = 128 for id.
            byte* p = (byte*)_pSiteInfo;
            Module1.CopyFromNative((sbyte*)p, this.server);
            Module1.CopyFromNative((sbyte*)(p + 64), this.user_name);
            Module1.CopyFromNative((sbyte*)(p + 128), this.id);
            Module1.CopyFromNative((sbyte*)(p + 160), this.ip);
            Module1.CopyFromNative((sbyte*)(p + 224), this.servername);
            Module1.CopyFromNative((sbyte*)(p + 244), this.version);
            Module1.CopyFromNative((sbyte*)(p + 308), this.model);
            Module1.CopyFromNative((sbyte*)(p + 372), this.location);
            Module1.CopyFromNative((sbyte*)(p + 500), this.distributor);
            // Single bytes are read directly, with no conversion.
            this.nDay = *(p + 564);
            this.nMonth = *(p + 565);
            this.nYear = *(short*)(p + 566);
            Module1.CopyFromNative((sbyte*)(p + 568), this.pacId);
            Module1.CopyFromNative((sbyte*)(p + 604), this.note);
            }

        public UInt32 SizeOfUnmanagedStruct()
            {
            // The fixed part adds up to 608, which ends at note's native offset 604 plus 4. The
            // loop then adds note.Length − 1, so a 256-byte note gives 863 and an empty note gives
            // 608.
            UInt32 total = 64 + 64 + 32 + 64 + 20 + 64 + 64 + 128
                + 64 + 1 + 1 + 2 + 36 + 4;
            for (int i = 1; i < this.note.Length; ++i)
                {
                ++total;
                }
            return total;
            }
        }

    public class CSDisplayInfo

        {
        /// <summary>
        /// 0 when both hold the same settings, 1 when they differ, -1 when either is null.
        /// </summary>
        public static int Comapre(CSDisplayInfo _settings1, CSDisplayInfo _settings2)
        {
            return SettingsCompare.Compare(_settings1, _settings2);
        }

        /// <summary>
        /// Native byte 0 is read as a bool, with any nonzero value meaning true.
        /// </summary>
        public bool displayIDnLocation;
        public sbyte[] language;
        public sbyte[] MACAddress;

        public void Init()
            {
            this.displayIDnLocation = false;
            this.language = new sbyte[8];
            this.MACAddress = new sbyte[32];
            }

        unsafe public void Import(DisplayInfo* _pDisplayInfo)
            {
            byte* p = (byte*)_pDisplayInfo;
            // Language sits at offset 1 and MACAddress at offset 9, right after the 8-byte
            // language, so the native struct is packed with no padding.
            this.displayIDnLocation = ((*p) == 0 ? false : true);
            Module1.CopyFromNative((sbyte*)(p + 1), this.language);
            Module1.CopyFromNative((sbyte*)(p + 9), this.MACAddress);
            }

        public UInt32 SizeOfUnmanagedStruct()
            {
            // 1 flag byte + 8 language bytes + 32 MAC bytes = 41.
            UInt32 total = 1 + 8 + 32;
            return total;
            }
        }

    public class CSSiteSetupInfo

        {
        public CSSiteInfo csSiteInfo;
        public CSDisplayInfo csDisplayInfo;

        /// <summary>
        /// Sets up the display part by hand with the same values as CSDisplayInfo.Init, then hands
        /// the site part to CSSiteInfo.Init with the note length.
        /// </summary>
        public void Init(int _noteLength)
            {
            this.csDisplayInfo = new CSDisplayInfo();
            this.csSiteInfo = new CSSiteInfo();

            this.csDisplayInfo.displayIDnLocation = false;
            this.csDisplayInfo.language = new sbyte[8];
            this.csDisplayInfo.MACAddress = new sbyte[32];

            this.csSiteInfo.Init(_noteLength);
            }

        /// <summary>
        /// Repeats CSDisplayInfo.Import on the nested object, using the same offsets 0, 1 and 9.
        /// </summary>
        unsafe public void Import(DisplayInfo* _pDisplayInfo)
            {
            byte* p = (byte*)_pDisplayInfo;
            this.csDisplayInfo.displayIDnLocation = ((*p) == 0 ? false : true);
            Module1.CopyFromNative((sbyte*)(p + 1), this.csDisplayInfo.language);
            Module1.CopyFromNative((sbyte*)(p + 9), this.csDisplayInfo.MACAddress);
            }

        unsafe public void Import(SiteInfo* _pSiteInfo)
            {
            this.csSiteInfo.Import(_pSiteInfo);
            }

        public UInt32 SizeOfUnmanagedStruct()
            {
            // A part that is null adds 0, so the result can be 41, the site size alone, or their
            // sum.
            UInt32 total1 = 0, total2 = 0;

            if (this.csSiteInfo != null)
                {
                total1 = this.csSiteInfo.SizeOfUnmanagedStruct();
                }

            if (this.csDisplayInfo != null)
                {
                // 41 is the same native display size that CSDisplayInfo.SizeOfUnmanagedStruct
                // returns.
                total2 = (1 + 8 + 32);
                }

            return total1 + total2;
            }
        }


    public class CSEmergencyEmailService

        {
        public sbyte[] serverSMTP;
        public sbyte[] sourceEmail;
        public sbyte[] subject;
        /// <summary>
        /// Each recipient is a CSString that CSCommunicationSetup.Init builds with a 64-byte
        /// capacity.
        /// </summary>
        public CSString[] recipientList;
        }

    public class CSCommunicationSetting

        {
        public int networkType;
        public int bandwidthIndex;
        public int controlPort;
        public int textOverlayPort;
        public int livesearchPort;
        public int pacdbPort;
        /// <summary>
        /// Init makes this three ports long.
        /// </summary>
        public Int32[] backupPort;
        public int emsPort;
        public sbyte[] emsIP;
        public sbyte[] dvrPublicIP;
        public bool emsIsConnected;
        }

    public class CSEmergencySetting

        {
        public UInt32 calloutTypeMask;
        public int calloutFrequency;
        public UInt64 motionMask;
        public UInt32 sensorMask;
        public int transferTime;
        public sbyte[] phoneNumber1;
        public sbyte[] phoneNumber2;
        public sbyte[] ipAddress1;
        public sbyte[] ipAddress2;
        public CSEmergencyEmailService eeService;
        }

    public class CSCommunicationSetup

        {
        /// <summary>
        /// 0 when both hold the same settings, 1 when they differ, -1 when either is null.
        /// </summary>
        public static int Comapre(CSCommunicationSetup _settings1, CSCommunicationSetup _settings2)
        {
            return SettingsCompare.Compare(_settings1, _settings2);
        }

        public CSCommunicationSetting comSetting;
        public CSEmergencySetting emgSetting;

        /// <summary>
        /// Fills both settings with default ports, zeroed masks and empty fixed-size buffers. The
        /// recipient count fixes the length of recipientList, which SizeOfUnmanagedStruct later
        /// reads.
        /// </summary>
        public void Init(int _numberOfRecipients)
            {
            this.comSetting = new CSCommunicationSetting();
            this.comSetting.networkType = 0;
            this.comSetting.bandwidthIndex = 0;
            this.comSetting.controlPort = 17221;
            this.comSetting.livesearchPort = 17222;
            this.comSetting.pacdbPort = 7500;
            this.comSetting.backupPort = new int[3];
            // The backup ports are consecutive: 48021, 48022 and 48023.
            for (int i = 0; i < 3; ++i)
                {
                this.comSetting.backupPort[i] = 48021 + i;
                }
            this.comSetting.textOverlayPort = 6111;

            this.emgSetting = new CSEmergencySetting();
            this.emgSetting.calloutTypeMask = 0;
            this.emgSetting.calloutFrequency = 0;
            this.emgSetting.motionMask = 0;
            this.emgSetting.sensorMask = 0;
            this.emgSetting.transferTime = 0;
            this.emgSetting.phoneNumber1 = new sbyte[32];
            this.emgSetting.phoneNumber2 = new sbyte[32];
            this.emgSetting.ipAddress1 = new sbyte[64];
            this.emgSetting.ipAddress2 = new sbyte[64];
            this.emgSetting.eeService = new CSEmergencyEmailService();
            this.emgSetting.eeService.serverSMTP = new sbyte[32];
            this.emgSetting.eeService.sourceEmail = new sbyte[64];
            this.emgSetting.eeService.subject = new sbyte[128];
            this.emgSetting.eeService.recipientList = new CSString[_numberOfRecipients];
            // Zero recipients gives an empty array and skips the loop.
            for (int j = 0; j < _numberOfRecipients; ++j)
                {
                this.emgSetting.eeService.recipientList[j] = new CSString(64);
                }

            this.comSetting.emsPort = 1000;
            this.comSetting.emsIP = new sbyte[64];
            this.comSetting.dvrPublicIP = new sbyte[64];
            this.comSetting.emsIsConnected = false;
            }

        /// <summary>
        /// Needs Init to have run, because it dereferences emgSetting.eeService.recipientList.
        /// </summary>
        public UInt32 SizeOfUnmanagedStruct()
            {
            UInt32 total = 0,
                lengthOfRecipientList = (this.emgSetting.eeService.recipientList.Length > 0 ? (UInt32)(this.emgSetting.eeService.recipientList.Length - 1) : 0);

            // The first recipient is counted inside the 752 base, and each extra one adds 64
            // bytes. Three recipients give 752 + 128 = 880, and zero or one give 752.
            total = (64 * lengthOfRecipientList) + 752;

            return total;
            }
        }

    public class CSLogDayFileContent

        {
        public int day;
        public sbyte[] dayLogFileName;
        public sbyte[] exportLogFileNameWithPath;

        public void Init()
            {
            this.day = 0;
            this.dayLogFileName = new sbyte[16];
            this.exportLogFileNameWithPath = new sbyte[256];
            }

        unsafe public void Import(LogDayFileContent* _pLogDayFileContent)
            {
            byte* p = (byte*)_pLogDayFileContent;
            // The day is a 4-byte int at offset 0. The 16-byte file name follows at 4, and the
            // 256-byte export path at 20.
            this.day = *(Int32*)p;
            Module1.CopyFromNative((sbyte*)(p + 4), this.dayLogFileName);
            Module1.CopyFromNative((sbyte*)(p + 20), this.exportLogFileNameWithPath);
            }

        public UInt32 SizeOfUnmanagedStruct()
            {
            // 4 + 16 + 256 = 276 bytes.
            UInt32 total = 4 + 16 + 256;
            return total;
            }

        public UInt64 SizeOfUnmanagedStruct64()
            {
            // Returns 292 (20 + 16 + 256), widened to UInt64. It does not call the 276-byte
            // method.
            UInt32 total = 20 + 16 + 256;
            return total;
            }
        }



    public class CSMultiLogDayFileContent

        {
        public Int32 mutltiFileNameSize;
        public sbyte[] multiLogDayFileName;

        /// <summary>
        /// The given size is kept in mutltiFileNameSize and sets the length of the name buffer.
        /// </summary>
        public void Init(Int32 nMultiFileNameSize)
            {
            this.mutltiFileNameSize = nMultiFileNameSize;
            this.multiLogDayFileName = new sbyte[nMultiFileNameSize];
            }

        unsafe public void Import(MultiLogDayFileContent* _pMultiLogDayFileContent)
            {
            byte* p = (byte*)_pMultiLogDayFileContent;
            // Overwrites mutltiFileNameSize with the native value. The name buffer keeps the
            // length that Init gave it.
            this.mutltiFileNameSize = *(Int32*)p;
            Module1.CopyFromNative((sbyte*)(p + 4), this.multiLogDayFileName);
            }

        public UInt32 SizeOfUnmanagedStruct()
            {
            // Starts at 8 and adds the buffer length minus one, so a 100-byte name gives 107.
            UInt32 total = 8;
            for (int i = 1; i < this.multiLogDayFileName.Length; ++i)
                {
                ++total;
                }
            return total;
            }
        }

    public class CSLogUserAccess

        {
        public UInt32 umsg;
        public sbyte[] user_name;
        public sbyte[] address;
        public sbyte[] operation;
        public Int32 ope_extra;
        public sbyte[] opeStr_extra;
        public Int32 parameter;
        public Int32 time;
        public sbyte[] description;
        }

    public class CSLogUserAccessAll

        {
        public CSLogUserAccess[] logUserAccess;

        /// <summary>
        /// Allocates the description for one record. Call it after Init(count) has built the array,
        /// since it indexes logUserAccess directly.
        /// </summary>
        public void Init(Int32 _logRecord, Int32 _descriptionLength)
            {
            this.logUserAccess[_logRecord].description = new sbyte[_descriptionLength];
            }

        /// <summary>
        /// Each record gets 64-byte text buffers, ope_extra set to −1 and description left null.
        /// The other overload then gives each description its own length.
        /// </summary>
        public void Init(Int32 _numberOfLogRecords)
            {
            this.logUserAccess = new CSLogUserAccess[_numberOfLogRecords];

            for (int i = 0; i < _numberOfLogRecords; ++i)
                {
                this.logUserAccess[i] = new CSLogUserAccess();
                this.logUserAccess[i].umsg = 0;
                this.logUserAccess[i].user_name = new sbyte[64];
                this.logUserAccess[i].address = new sbyte[64];
                this.logUserAccess[i].operation = new sbyte[64];
                this.logUserAccess[i].ope_extra = -1;
                this.logUserAccess[i].opeStr_extra = new sbyte[64];
                this.logUserAccess[i].parameter = 0;
                this.logUserAccess[i].time = 0;
                this.logUserAccess[i].description = null;
                }
            }

        /// <summary>
        /// The native block holds an Int32 offset table starting at byte 4, with one entry for each
        /// record, measured from the block start. The number of records read comes from the managed
        /// array length, not from the native data.
        /// </summary>
        unsafe public void Import(LogUserAccessAll* _pLogUserAccessAll)
            {
            byte* pBase = (byte*)_pLogUserAccessAll;
            Int32* offsets = (Int32*)(pBase + 4);
            for (int i = 0; i < this.logUserAccess.Length; ++i)
                {
                byte* l = pBase + offsets[i];
                // Record layout: umsg at 0, user_name at 4, address at 68, operation at 132,
                // ope_extra at 196, opeStr_extra at 200, parameter at 264, time at 268 and
                // description at 276.
                this.logUserAccess[i].umsg = (UInt32)(*(Int32*)l);
                this.logUserAccess[i].parameter = *(Int32*)(l + 264);
                this.logUserAccess[i].time = *(Int32*)(l + 268);
                this.logUserAccess[i].ope_extra = *(Int32*)(l + 196);
                Module1.CopyFromNative((sbyte*)(l + 200), this.logUserAccess[i].opeStr_extra);
                Module1.CopyFromNative((sbyte*)(l + 4), this.logUserAccess[i].user_name);
                Module1.CopyFromNative((sbyte*)(l + 68), this.logUserAccess[i].address);
                Module1.CopyFromNative((sbyte*)(l + 132), this.logUserAccess[i].operation);
                // The description copy target is whatever the two-argument Init assigned, so that
                // Init must run for every record before Import.
                Module1.CopyFromNative((sbyte*)(l + 276), this.logUserAccess[i].description);
                }
            }
        }

    public class CSLogDayFile

        {
        public Int32 day;
        public sbyte[] filename;
        }

    public class CSLogMonthFileList

        {
        public Int32 month;
        public CSLogDayFile[] dayFile;
        }

    public class CSLogYearFileList

        {
        public Int32 year;
        public CSLogMonthFileList[] monthFileList;
        }

    public class CSLogYearFileListAll

        {
        public CSLogYearFileList[] yearFileList;

        /// <summary>
        /// This is the innermost step of a three-stage setup: Init(years), then Init(year, months)
        /// for each year, then this for each month. Each stage indexes arrays the previous stage
        /// created. The month value 0 is a placeholder that Import overwrites.
        /// </summary>
        public void Init(Int32 _year, Int32 _month, Int32 _numberOfDays)
            {
            this.yearFileList[_year].monthFileList[_month].dayFile = new CSLogDayFile[_numberOfDays];
            this.yearFileList[_year].monthFileList[_month].month = 0;

            for (int i = 0; i < _numberOfDays; ++i)
                {
                this.yearFileList[_year].monthFileList[_month].dayFile[i] = new CSLogDayFile();
                this.yearFileList[_year].monthFileList[_month].dayFile[i].day = 0;
                this.yearFileList[_year].monthFileList[_month].dayFile[i].filename = new sbyte[16];
                }
            }

        /// <summary>
        /// Creates empty month entries whose dayFile arrays stay null until the three-argument Init
        /// runs. The year value 0 is replaced by Import.
        /// </summary>
        public void Init(Int32 _year, Int32 _numberOfMonths)
            {
            this.yearFileList[_year].monthFileList = new CSLogMonthFileList[_numberOfMonths];
            this.yearFileList[_year].year = 0;

            for (int i = 0; i < _numberOfMonths; ++i)
                {
                this.yearFileList[_year].monthFileList[i] = new CSLogMonthFileList();
                }
            }

        public void Init(Int32 _numberOfYears)
            {
            this.yearFileList = new CSLogYearFileList[_numberOfYears];

            for (int i = 0; i < _numberOfYears; ++i)
                {
                this.yearFileList[i] = new CSLogYearFileList();
                }
            }

        /// <summary>
        /// The array sizes built by Init decide how many entries are read. The native counts are
        /// never consulted, so the managed shape must match the native data.
        /// </summary>
        unsafe public void Import(LogYearFileListAll* _pLogYearFileListAll)
            {
            byte* pBase = (byte*)_pLogYearFileListAll;
            // The year offset table starts at byte 4 and holds offsets relative to pBase.
            Int32* yearOffsets = (Int32*)(pBase + 4);
            for (int i = 0; i < this.yearFileList.Length; ++i)
                {
                byte* y = pBase + yearOffsets[i];
                // Each year block holds the year at +4 and its month offset table at +8.
                this.yearFileList[i].year = *(Int32*)(y + 4);
                Int32* monthOffsets = (Int32*)(y + 8);
                for (int j = 0; j < this.yearFileList[i].monthFileList.Length; ++j)
                    {
                    // Month offsets are added to pBase, not to the year block's address.
                    byte* m = pBase + monthOffsets[j];
                    this.yearFileList[i].monthFileList[j].month = *(Int32*)(m + 4);
                    for (int k = 0; k < this.yearFileList[i].monthFileList[j].dayFile.Length; ++k)
                        {
                        // Day entries start at +8 and are 20 bytes each: a 4-byte day plus a
                        // 16-byte name. So k = 2 starts at m + 48.
                        byte* ld = m + 8 + (20 * k);
                        this.yearFileList[i].monthFileList[j].dayFile[k].day = *(Int32*)ld;
                        Module1.CopyFromNative((sbyte*)(ld + 4), this.yearFileList[i].monthFileList[j].dayFile[k].filename);
                        }
                    }
                }
            }
        }
    }
