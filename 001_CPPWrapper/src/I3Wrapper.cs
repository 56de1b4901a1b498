/*
 * Managed mirrors of native structs: classes with Import read their fields from fixed byte offsets
 * behind a native pointer, Export writes them back at the same offsets, and SizeOfUnmanagedStruct
 * reports the byte count of the native block. Init has to run before Import or Export wherever it
 * allocates the arrays and nested objects those methods write into. The I3Wrapper part holds
 * static thread flags, the native critical section, hProceede and exitType. KillCallbackFunctions
 * uses exitType to send a shutdown message, stop the wrapper, drop the callbacks and reboot when
 * the type is 1.
 */
using System;

namespace CPPWrapper
{
    /// <summary>
    /// Native layout is 72 bytes: a 64-byte server string at offset 0, serverType as an int at 64
    /// and the display flag as one byte at 68; nothing past offset 68 is read or written.
    /// </summary>
    public class CSServerTypeInfo
    {
        //char server[64];
        public sbyte[] server;

        // int serverType;
        public int serverType;

        //bool bDisplaySpotMonitor;
        public bool bDisplaySpotMonitor;

        /// <summary>
        /// Init allocates the 64-element server buffer that Export and Import hand to Module1's
        /// copy helpers, so it must run first; serverType starts at 1, not 0.
        /// </summary>
        public void Init()
        {
            server = new sbyte[64];

            this.serverType = 1;
            this.bDisplaySpotMonitor = false;
        }

        public unsafe void Export(ServerTypeInfo* pServerTypeInfo)
        {
            Module1.CopyToNative(this.server, ((sbyte*)(pServerTypeInfo + 0)));
            *((int*)((sbyte*)pServerTypeInfo + 64)) = this.serverType;
            *((byte*)((sbyte*)pServerTypeInfo + 68)) = ((byte)(this.bDisplaySpotMonitor ? 1 : 0));
        }

        public unsafe void Import(ServerTypeInfo* pServerTypeInfo)
        {
            Module1.CopyFromNative(((sbyte*)(pServerTypeInfo)), this.server);
            this.serverType = *((int*)((sbyte*)pServerTypeInfo + 64));
            // Any nonzero byte at offset 68 reads as true, while Export only ever writes 1 or 0.
            this.bDisplaySpotMonitor = *((byte*)((sbyte*)pServerTypeInfo + 68)) != 0;
        }

        public uint SizeOfUnmanagedStruct()
        {
            return 72u;
        }
    }

    public class CSHaspKey
    {
        public int pac_id;
        public int video_fps_id;
        public int audio_id;
        public int ip_camera_id;
        public int hasp_key_error;
        public bool expireTrial;
        public int nVLsNumber;
        public int nVCsNumber;
        public int nVLNumber;
        public int nVCNumber;
        public int nLPRNumber;
        public int nCMSMode;
    };

    /// <summary>
    /// Import-only mirror of a 112-byte native record; Init must run first because Import fills the
    /// serverIP buffer and writes into the haspKey object that Init creates.
    /// </summary>
    public class CSServerHaspKeyInfo
    {
        public sbyte[] serverIP;
        public ulong haspID;
        public CSHaspKey haspKey;
        public int days_left;
        public int days_over;
        public int expiredDate;

        public void Init()
        {
            serverIP = new sbyte[64];

            haspKey = new CSHaspKey();
        }

        public unsafe void Import(ServerHaspKeyInfo* _pHaspHLKeyInfo)
        {
            Module1.CopyFromNative(((sbyte*)(_pHaspHLKeyInfo)), this.serverIP);
            this.haspID = *((ulong*)((sbyte*)_pHaspHLKeyInfo + 64));
            // Native order is pac_id at 72, video_fps_id at 76, audio_id at 80, ip_camera_id at 84
            // and hasp_key_error at 88, so the reads here follow the offsets, not the field order.
            this.haspKey.audio_id = *((int*)((sbyte*)_pHaspHLKeyInfo + 80));
            this.haspKey.ip_camera_id = *((int*)((sbyte*)_pHaspHLKeyInfo + 84));
            this.haspKey.pac_id = *((int*)((sbyte*)_pHaspHLKeyInfo + 72));
            this.haspKey.video_fps_id = *((int*)((sbyte*)_pHaspHLKeyInfo + 76));
            this.haspKey.hasp_key_error = *((int*)((sbyte*)_pHaspHLKeyInfo + 88));

            this.haspKey.expireTrial = *((byte*)((sbyte*)_pHaspHLKeyInfo + 92)) != 0;

            // The six values at offsets 93 to 98 are single unsigned bytes widened into int
            // fields, so each lies between 0 and 255.
            this.haspKey.nVLsNumber = *((byte*)((sbyte*)_pHaspHLKeyInfo + 93));
            this.haspKey.nVCsNumber = *((byte*)((sbyte*)_pHaspHLKeyInfo + 94));
            this.haspKey.nVLNumber = *((byte*)((sbyte*)_pHaspHLKeyInfo + 95));
            this.haspKey.nVCNumber = *((byte*)((sbyte*)_pHaspHLKeyInfo + 96));
            this.haspKey.nLPRNumber = *((byte*)((sbyte*)_pHaspHLKeyInfo + 97));
            this.haspKey.nCMSMode = *((byte*)((sbyte*)_pHaspHLKeyInfo + 98));

            // days_left and days_over are 16-bit unsigned values at 100 and 102, so they range
            // from 0 to 65535 and are never negative; expiredDate is a full int at 104.
            this.days_left = *((ushort*)((sbyte*)_pHaspHLKeyInfo + 100));
            this.days_over = *((ushort*)((sbyte*)_pHaspHLKeyInfo + 102));
            this.expiredDate = *((int*)((sbyte*)_pHaspHLKeyInfo + 104));
        }

        public uint SizeOfUnmanagedStruct()
        {
            return 112u;
        }
    }

    public class CSStorageUsage
    {
        public int total_size;
        public int free_size;

        public void Init()
        {
            total_size = 0;
            free_size = 0;
        }

        /// <summary>
        /// total_size is at offset 0 and free_size at 4, 8 bytes in all.
        /// </summary>
        public unsafe void Import(StorageUsage* _pStorageUsage)
        {
            this.free_size = *((int*)((sbyte*)_pStorageUsage + 4));
            this.total_size = *((int*)((sbyte*)(_pStorageUsage + 0)));
        }

        public uint SizeOfUnmanagedStruct()
        {
            return 8u;
        }
    }

    public class CSSystemTimeChange
    {
        public bool isNowDLSavingTime;
        public bool dayLightChange;
        public int dayLightDeltaInSeconds;
        public int dayLightStart;
        public int dayLightEnd;

        public void Init()
        {
            isNowDLSavingTime = false;
            dayLightChange = false;
            dayLightDeltaInSeconds = 0;
            dayLightStart = 0;
            dayLightEnd = 0;
        }

        public unsafe void Import(SystemTimeChange* _pSystemTimeChange)
        {
            // The two flags are single bytes at offsets 0 and 1; offsets 2 and 3 are skipped and
            // the three ints start at 4.
            isNowDLSavingTime = (*((sbyte*)(_pSystemTimeChange + 0)) != 0);
            dayLightChange = (*((sbyte*)_pSystemTimeChange + 1) != 0);
            dayLightDeltaInSeconds = *((int*)((sbyte*)_pSystemTimeChange + 4));
            dayLightStart = *((int*)((sbyte*)_pSystemTimeChange + 8));
            dayLightEnd = *((int*)((sbyte*)_pSystemTimeChange + 12));
        }

        public uint SizeOfUnmanagedStruct()
        {
            return 16u;
        }
    }

    /// <summary>
    /// Copies the Win32 SYSTEMTIME layout field for field: eight 16-bit values in 2-byte steps from
    /// offset 0, 16 bytes in all.
    /// </summary>
    public class CSSystemTime
    {
        public ushort wYear;
        public ushort wMonth;
        public ushort wDayOfWeek;
        public ushort wDay;
        public ushort wHour;
        public ushort wMinute;
        public ushort wSecond;
        public ushort wMilliseconds;

        public void Init()
        {
            wYear = 0;
            wMonth = 0;
            wDayOfWeek = 0;
            wDay = 0;
            wHour = 0;
            wMinute = 0;
            wSecond = 0;
            wMilliseconds = 0;
        }

        public unsafe void Export(_SYSTEMTIME* _pSystemTime)
        {
            *((ushort*)((sbyte*)(_pSystemTime + 0))) = this.wYear;
            *((ushort*)((sbyte*)_pSystemTime + 2)) = this.wMonth;
            *((ushort*)((sbyte*)_pSystemTime + 4)) = this.wDayOfWeek;
            *((ushort*)((sbyte*)_pSystemTime + 6)) = this.wDay;
            *((ushort*)((sbyte*)_pSystemTime + 8)) = this.wHour;
            *((ushort*)((sbyte*)_pSystemTime + 10)) = this.wMinute;
            *((ushort*)((sbyte*)_pSystemTime + 12)) = this.wSecond;
            *((ushort*)((sbyte*)_pSystemTime + 14)) = this.wMilliseconds;
        }

        public unsafe void Import(_SYSTEMTIME* _pSystemTime)
        {
            this.wYear = *((ushort*)((sbyte*)(_pSystemTime + 0)));
            this.wMonth = *((ushort*)((sbyte*)_pSystemTime + 2));
            this.wDayOfWeek = *((ushort*)((sbyte*)_pSystemTime + 4));
            this.wDay = *((ushort*)((sbyte*)_pSystemTime + 6));
            this.wHour = *((ushort*)((sbyte*)_pSystemTime + 8));
            this.wMinute = *((ushort*)((sbyte*)_pSystemTime + 10));
            this.wSecond = *((ushort*)((sbyte*)_pSystemTime + 12));
            this.wMilliseconds = *((ushort*)((sbyte*)_pSystemTime + 14));
        }

        public uint SizeOfUnmanagedStruct()
        {
            return 16u;
        }
    }

    public class CSTimeZoneInformation
    {
        public sbyte[] ServerName;
        public int Port;
        public sbyte[] UserName;
        public sbyte[] Password;
        public int Bias;
        public sbyte[] StandardName;
        public CSSystemTime StandardDate;
        public int StandardBias;
        public sbyte[] DaylightName;
        public CSSystemTime DaylightDate;
        public int DaylightBias;
        public CSSystemTime currentDateTime;

        /// <summary>
        /// Allocates 64-element buffers for server, user name and password, 32-element ones for the
        /// two zone names, and the three CSSystemTime members; currentDateTime is created without
        /// Init, so its fields keep their default zeros.
        /// </summary>
        public void Init()
        {
            ServerName = new sbyte[64];
            Port = 0;
            UserName = new sbyte[64];
            Password = new sbyte[64];
            Bias = 0;
            StandardName = new sbyte[32];
            StandardDate = new CSSystemTime();
            StandardDate.Init();
            StandardBias = 0;
            DaylightName = new sbyte[32];
            DaylightDate = new CSSystemTime();
            DaylightDate.Init();
            DaylightBias = 0;
            currentDateTime = new CSSystemTime();
        }

        public uint SizeOfUnmanagedStruct()
        {
            return 524u;
        }
    }

    /// <summary>
    /// Both int arrays come from native memory via Module1.malloc, so the garbage collector never frees
    /// them.
    /// </summary>
    public class CSNameList
    {
        public CS_NAME_LIST_TYPE type;
        public CSString[] nameList;
        public unsafe int* channelInput;
        public unsafe int* port;

        public unsafe void Init(int _numberOfNames)
        {
            this.type = CS_NAME_LIST_TYPE.VIDEO_SOURCE;
            this.nameList = new CSString[_numberOfNames];
            // Both native arrays take 4 bytes per name, e.g. 5 names ask malloc for 20 bytes each;
            // counts above 1073741823, including negative counts, which become large values in the
            // uint cast, would overflow that product, so uint.MaxValue bytes are requested
            // instead.
            if (((uint)(_numberOfNames)) > 1073741823u)
                this.channelInput = ((int*)(Module1.malloc(uint.MaxValue)));
            else
            {
                this.channelInput = ((int*)(Module1.malloc(((uint)(_numberOfNames)) << 2)));
            }
            if (((uint)(_numberOfNames)) > 1073741823u)
                this.port = ((int*)(Module1.malloc(uint.MaxValue)));
            else
            {
                this.port = ((int*)(Module1.malloc(((uint)(_numberOfNames)) << 2)));
            }
            // Each name gets a CSString of 64 and a port of 0; a count of 0 skips the loop and
            // leaves nameList empty.
            int _num = 0;
            if (_num < _numberOfNames) do
                {
                    this.nameList[_num] = new CSString(64);
                    *((this.port) + _num) = 0;
                    _num++; 
                } while (_num < _numberOfNames);
        }

        /// <summary>
        /// Walks as many native entries as nameList has slots, so Init must have been called with
        /// the native entry count.
        /// </summary>
        public unsafe void Import(I3NameList* _pNameList)
        {
            // type is stored as an int at offset 4, but only its low byte is kept before the cast
            // to CS_NAME_LIST_TYPE.
            this.type = (CS_NAME_LIST_TYPE)(byte)(*((int*)((sbyte*)_pNameList + 4)));
            int _num = 0;
            if (_num < this.nameList.Length)
            {
                // pnl starts at offset 72, the channelInput of entry 0; the name is read 64 bytes
                // back at offset 8, and port 4 bytes on at 76.
                I3NameList* pnl = ((I3NameList*)((sbyte*)_pNameList + 72));
                do
                {
                    Module1.CopyFromNative(((sbyte*)(pnl)) - 64, this.nameList[_num].text);
                    *((this.channelInput) + _num) = *((int*)((sbyte*)(pnl + 0)));
                    *((this.port) + _num) = *((int*)((sbyte*)pnl + 4));
                    _num++; 
                    // A 72-byte step moves to the same field of the next entry, e.g. entry 1's
                    // channelInput at 144.
                    pnl = ((I3NameList*)((sbyte*)pnl + 72));
                } while (_num < this.nameList.Length);
            }
        }

        /// <summary>
        /// Works out the size as 80 for the first entry plus 72 for each extra one, e.g. 3 names
        /// give 80 + 2 * 72 = 224. Zero names give 80 as well.
        /// </summary>
        public uint SizeOfUnmanagedStruct()
        {
            int _length = this.nameList.Length;
            int _num;
            if (_length == 0)
                _num = 0;
            else
            {
                _num = _length - 1;
            }
            // 80 + 72 * (n - 1) equals the 8-byte header plus the 72 bytes per entry that Import
            // walks, e.g. 8 + 3 * 72 = 224.
            return ((uint)(_num)) * 72u + 80u;
        }
    }

    public class CSActivateSensorSetup
    {
        public bool _enable;
        public bool _used;
    }

    /// <summary>
    /// Native layout: waitTime as an int at offset 0, then one byte pair per sensor from offset 4,
    /// enable first and used second; the 68-byte size leaves 64 bytes after waitTime, room for 32
    /// pairs.
    /// </summary>
    public class CSActivateSensorBackup
    {
        public int waitTime;
        public CSActivateSensorSetup[] _sensor;

        public void Init(int _numberOfSensors, int _waitTime)
        {
            this._sensor = new CSActivateSensorSetup[_numberOfSensors];
            int _num = 0;
            if (_num < _numberOfSensors) do
                {
                    this._sensor[_num] = new CSActivateSensorSetup();
                    this._sensor[_num]._enable = false;
                    this._sensor[_num]._used = false;
                    _num++; 
                } while (_num < _numberOfSensors);
            this.waitTime = _waitTime;
        }

        /// <summary>
        /// With no sensors, Export and Import touch only waitTime.
        /// </summary>
        public void Init()
        {
            Init(0, 0);
        }

        public unsafe void Export(ActivateSensor* _activateSensorSetup)
        {
            int _num = 0;
            if (_num < this._sensor.Length)
            {
                // pasl points at the used byte of sensor 0 (offset 5), with enable one byte before
                // it; each step adds 2, so sensor 2 uses offsets 8 and 9.
                ActivateSensor* pasl = ((ActivateSensor*)((sbyte*)_activateSensorSetup + 5));
                do
                {
                    *((byte*)((sbyte*)(pasl)) - 1) = ((byte)(this._sensor[_num]._enable ? 1 : 0));
                    *((byte*)((sbyte*)(pasl))) = ((byte)(this._sensor[_num]._used ? 1 : 0));
                    _num++; 
                    pasl = ((ActivateSensor*)((sbyte*)pasl + 2));
                } while (_num < this._sensor.Length);
            }
            *((int*)((sbyte*)(_activateSensorSetup))) = this.waitTime;
        }

        public unsafe void Import(ActivateSensor* _activateSensorSetup)
        {
            int _num = 0;
            if (_num < this._sensor.Length)
            {
                ActivateSensor* pasl = ((ActivateSensor*)((sbyte*)_activateSensorSetup + 5));
                do
                {
                    this._sensor[_num]._enable = *((sbyte*)(pasl) - 1) != 0;
                    this._sensor[_num]._used = *((sbyte*)(pasl)) != 0;
                    _num++; 
                    pasl = ((ActivateSensor*)((sbyte*)(ActivateSensor*)((sbyte*)(pasl)) + 2));
                } while (_num < this._sensor.Length);
            }
            this.waitTime = *((int*)((sbyte*)(_activateSensorSetup)));
        }

        public uint SizeOfUnmanagedStruct()
        {
            return 68u;
        }
    }

    public class CSUserInputStatus
    {
        public bool userInputStatus;

        public void Init()
        {
            userInputStatus = false;
        }
    }

    public class CSBookmarkInfoParam
    {
        public int time;
        public ulong channelMask;
        public sbyte[] description;
    }

    public class CSAllBookmarksInfo
    {
        public CSBookmarkInfoParam[] bookmarks;

        /// <summary>
        /// Allocates the description buffer of one bookmark; it must run for each index after
        /// Init(n) and before Import or SizeOfUnmanagedStruct, which both use that buffer.
        /// </summary>
        public void Init(int _bookmarkIndex, int _numberOfDesc)
        {
            this.bookmarks[_bookmarkIndex].description = new sbyte[_numberOfDesc];
        }

        /// <summary>
        /// Creates the bookmark objects with zero time and mask, but no description buffers.
        /// </summary>
        public void Init(int _numberOfBookmarks)
        {
            this.bookmarks = new CSBookmarkInfoParam[_numberOfBookmarks];
            int _num = 0;
            if (_num < _numberOfBookmarks) do
                {
                    this.bookmarks[_num] = new CSBookmarkInfoParam();
                    this.bookmarks[_num].time = 0;
                    this.bookmarks[_num].channelMask = 0ul;
                    _num++; 
                } while (_num < _numberOfBookmarks);
        }

        public unsafe void Import(AllBookmarkInfo* _pAllBookmarks)
        {
            int _num = 0;
            // The native block starts with an int count at offset 0, read again on every pass;
            // bookmarks are written by index, so the count must not exceed bookmarks.Length.
            if (_num < *((int*)((sbyte*)(_pAllBookmarks + 0))))
            {
                // pabi walks a table of 4-byte ints from offset 4, each holding the byte offset of
                // one BookmarkInfoParam measured from the start of the block.
                AllBookmarkInfo* pabi = ((AllBookmarkInfo*)((sbyte*)_pAllBookmarks + 4));
                do
                {
                    // An offset of 40 puts the record at block start + 40, with time at +0,
                    // channelMask at +8 and the description text at +20.
                    BookmarkInfoParam* pbip = ((BookmarkInfoParam*)((sbyte*)(_pAllBookmarks) + *((int*)((sbyte*)(pabi) + 0))));
                    this.bookmarks[_num].time = *((int*)((sbyte*)(pbip + 0)));
                    this.bookmarks[_num].channelMask = *((ulong*)((sbyte*)pbip + 8));
                    Module1.CopyFromNative(((sbyte*)pbip + 20), this.bookmarks[_num].description);
                    _num++; 
                    pabi = ((AllBookmarkInfo*)((sbyte*)pabi + 4));
                } while (_num < *((int*)((sbyte*)(_pAllBookmarks + 0))));
            }
        }

        public uint SizeOfUnmanagedStruct()
        {
            ulong num;
            // The header counts as 4 * (n - 1) + 8 bytes, which is 4 + 4 * n for at least one
            // bookmark and 8 for an empty list.
            if (((uint)(this.bookmarks.Length)) > 0u)
            {
                num = ((ulong)(((uint)(this.bookmarks.Length)) - 1u));
            }
            else
            {
                num = 0ul;
            }
            uint num2 = unchecked((uint)(num * 4ul + 8ul));
            int _length = this.bookmarks.Length;
            int num3 = 0;
            if (num3 < _length) do
                {
                    // Each bookmark adds its description length plus 23, or 24 when the buffer is
                    // empty, e.g. two bookmarks with descriptions of 10 and 0 give 12 + 33 + 24 =
                    // 69.
                    if (((uint)(this.bookmarks[num3].description.Length)) > 0u)
                        num2 = ((uint)(this.bookmarks[num3].description.Length)) + num2 + 23u;
                    else
                        num2 += 24u;
                    num3++;
                } while (num3 < _length);
            return num2;
        }
    }

    public class CSIpModelInVideoSrc
    {
        public int[] arrIpModelInVideoSrc;
        public int nSize;

        /// <summary>
        /// Copies Size ints from buf into a new array, so buf must hold at least that many; with
        /// Size 0 nothing is read and arrIpModelInVideoSrc keeps what it held, null on a new
        /// object.
        /// </summary>
        public unsafe void Init(void* buf, int Size)
        {
            nSize = Size;
            if (Size != 0)
            {
                arrIpModelInVideoSrc = new int[Size];
                int _num = 0;
                if (_num < Size) do
                {
                    arrIpModelInVideoSrc[_num] = *((int*)((sbyte*)buf) + _num);
                    _num++; 
                } while (_num < Size);
            }
        }

        public void Init()
        {
            // Only nSize is reset; the array is left as it is.
            nSize = 0;
        }
    }

    public partial class I3Wrapper
    {
        public static bool dataThreadWorking;
        public static unsafe I3CriticalSection* dataThreadCS;
        public static bool settingsThreadWorking;
        public static unsafe void* hProceede;
        /// <summary>
        /// Set to 0 by the static constructor and changed by SetExitType; only the value 1 makes
        /// KillCallbackFunctions reboot.
        /// </summary>
        public static int exitType;

        /// <summary>
        /// The thread flags are cleared first, then CS_SHUTDOWN_SYSTEM goes out with exitType as
        /// its extra value, then Stop() runs, and only after that are DisplayFunc and ParameterFunc
        /// set to null; the reboot request comes last, and only for exitType 1.
        /// </summary>
        public static unsafe void KillCallbackFunctions()
        {
            dataThreadWorking = false;
            settingsThreadWorking = false;
            int _num=exitType;
            ParameterFromCSharp(CS_MSG.CS_SHUTDOWN_SYSTEM, null, _num);
            Stop();
            DisplayFunc = null;
            ParameterFunc = null;
            if (exitType == 1) Module1.OSDSystemReboot();
        }

        public static void ShutdownSystem()
        {
            // Calls the native shutdown directly, without the flag clearing and callback teardown
            // that KillCallbackFunctions does.
            Module1.OSDSystemShutdown();
        }

        public static void SetExitType(int type)
        {
            exitType = type;
        }

        public static void ParameterFromCSharp(CS_MSG _message, object _param, int _extra)
        {
            // Forwards to the four-argument overload with false as the last argument.
            ParameterFromCSharp(_message, _param, _extra, false);
        }

        /// <summary>
        /// The wrapper has no finalizer work of its own, so destroying it takes it off the
        /// finalizer queue and nothing more.
        /// </summary>
        public void Destroy()
        {
            GC.SuppressFinalize(this);
        }
    }

}
