/*
 * Managed copies of native camera, motion, text-overlay, ruler and alarm settings, filled and
 * emptied by reading and writing fixed byte offsets through unsafe pointers. Most classes are used
 * in a fixed order. Init, and InitItem or the two-argument Init for nested lists, allocates the
 * arrays and fixed-size sbyte text buffers. Import then writes into those preallocated elements,
 * using counts read from the native block and never resizing anything. Export, where present,
 * writes managed values into a native block, and SizeOfUnmanagedStruct derives a byte count from
 * the current array lengths. The static compare methods pass both objects to SettingsCompare.
 */
using System.Collections.Generic;

namespace CPPWrapper
{
    /// <summary>
    /// One channel's motion notification: header values plus a list of areas read from the native
    /// record.
    /// </summary>
    public class CSMotion_Chan
    {
        public int channelId;
        public int time;
        public int lTickCount;
        public int numberOfAreas;
        public CSMotion_Area[] areas;

        /// <summary>
        /// Each area gets a 128-byte name buffer, which is exactly the span between the area's name
        /// offset (8) and its first percent field (136). Call this with num at least as large as
        /// any numArea later imported, because Import indexes into areas without growing it.
        /// </summary>
        public void Init(int num)
        {
            this.areas = new CSMotion_Area[num];

            for (int cnt = 0; cnt < num; ++cnt)
            {
                areas[cnt] = new CSMotion_Area();
                areas[cnt].name = new sbyte[128];
            }
        }
   
        public unsafe void Import(I3MotionNotification* pMotionNotification)
        {
	        channelId = pMotionNotification->channelId;
	        time = pMotionNotification->time;
	        // Overwritten on every import, so after Import it holds the native count rather than
	        // the allocated length set by InitItem.
	        numberOfAreas = pMotionNotification->numArea;
	        lTickCount = pMotionNotification->lTickCount;

	        // The bound comes from the native numArea, not areas.Length, so a notification with
	        // more areas than were allocated makes the indexing below throw.
	        for (int cnt = 0; cnt < pMotionNotification->numArea; ++cnt)
	        {
                // Area records begin 16 bytes past the start of the notification and are 160 bytes
                // apart. For example, area 2 starts at 16 + 2 × 160 = 336. Within a record: id at
                // 0, dwell time at 4, name at 8, the four percents at 136 to 148, and the 8-byte
                // mask at 152, which ends the record at 160.
                byte* pArea = (byte*)pMotionNotification + 16 + 160 * cnt;
                areas[cnt].areaId = *(int*)pArea;
                // The mask is read as eight bytes and cast to ulong, so in the default unchecked
                // context the bit pattern is kept even when the top bit is set.
                areas[cnt].channelMask = (ulong)*(long*)(pArea + 152);
                areas[cnt].dwellTime = *(int*)(pArea + 4);
                // The native text at offset 8 is copied into the 128-byte managed name buffer.
                NativeString.strncpy((sbyte*)(pArea + 8), areas[cnt].name);
                areas[cnt].leftPercent = *(int*)(pArea + 136);
                areas[cnt].topPercent = *(int*)(pArea + 140);
                areas[cnt].widthPercent = *(int*)(pArea + 144);
                areas[cnt].heightPercent = *(int*)(pArea + 148);
	        }
        }
    }
    //======================================================================================================
    public class CSAll_Motion_Areas
    {
        /// <summary>
        /// One CSMotion_Chan per channel, addressed by the caller's chanId.
        /// </summary>
        public CSMotion_Chan[] allchannel_motion_trigger;

        /// <summary>
        /// Channels are created without area arrays, so InitItem must be called for a channel
        /// before Import is used on it.
        /// </summary>
        public void Init(int chcnt)
        {
            allchannel_motion_trigger = new CSMotion_Chan[chcnt];
            for (int cnt = 0; cnt < chcnt; ++cnt)
            {
                allchannel_motion_trigger[cnt] = new CSMotion_Chan();
            }
        }

        public void InitItem(int chanId, int cnt)
        {
            allchannel_motion_trigger[chanId].Init(cnt);
            // Set to the allocated count here, but the channel's Import replaces it with the
            // native numArea.
            allchannel_motion_trigger[chanId].numberOfAreas = cnt;
        }

        /// <summary>
        /// The target slot is picked by the chanId argument, not by the channelId inside the
        /// notification, and chanId must lie in 0 to chcnt − 1.
        /// </summary>
        public unsafe void Import(int chanId, I3MotionNotification* pMtionNotification)
        {
	        allchannel_motion_trigger[chanId].Import(pMtionNotification);
        }
    }
    //======================================================================================================
    public class CSIPCameraParam
    {
	    public int cameraId;
	    public int videoSourceIndex;
	    /// <summary>
	    /// One byte only. Import narrows a 4-byte native int into it, keeping the low 8 bits, so
	    /// for example 300 becomes 44.
	    /// </summary>
	    public byte resolution;
	    public int framerate;
	    public int bitrate;
	    public int quality;
	    public int keyinterval;
	    public sbyte[] username;
	    public sbyte[] password;
	    public sbyte[] locationname;
    }

    public class CSIPCameraSetting
    {
	    public sbyte[] ipAddress;
	    public int model;
	    public int port;
	    public ulong supportedResMask;
	    public sbyte[] fullmodelname;
	    /// <summary>
	    /// Stays null after Init(int) until the two-argument Init allocates it.
	    /// </summary>
	    public CSIPCameraParam[] cameraParam;
    }
    //======================================================================================================
    public class CSAllIPCameraSetting
    {
        /// <summary>
        /// 0 when both hold the same settings, 1 when they differ, -1 when either is null.
        /// </summary>
        public static int Comapre(CSAllIPCameraSetting _settings1, CSAllIPCameraSetting _settings2)
        {
            return SettingsCompare.Compare(_settings1, _settings2);
        }

	    /// <summary>
	    /// Allocated by Init(int). Both Init overloads, Import and SizeOfUnmanagedStruct all index
	    /// into it.
	    /// </summary>
	    public CSIPCameraSetting[] cameraSettings;

        /// <summary>
        /// Indexes into cameraSettings, so Init(int) must run first. Each parameter starts with
        /// cameraId and videoSourceIndex at −1 rather than 0. Text buffers are 12, 12 and 64 bytes,
        /// which matches the native spans 28–40, 40–52 and 52–116 used by Import.
        /// </summary>
        public void Init(int _cameraSettingsIndex, int _numberOfCameraParameters)
        {
            cameraSettings[_cameraSettingsIndex].cameraParam = new CSIPCameraParam[_numberOfCameraParameters];

            for (int cnt = 0; cnt < _numberOfCameraParameters; ++cnt)
            {
                cameraSettings[_cameraSettingsIndex].cameraParam[cnt] = new CSIPCameraParam();
                cameraSettings[_cameraSettingsIndex].cameraParam[cnt].cameraId = -1;
                cameraSettings[_cameraSettingsIndex].cameraParam[cnt].videoSourceIndex = -1;
                cameraSettings[_cameraSettingsIndex].cameraParam[cnt].resolution = 0x00;
                cameraSettings[_cameraSettingsIndex].cameraParam[cnt].framerate = 0;
                cameraSettings[_cameraSettingsIndex].cameraParam[cnt].bitrate = 0;
                cameraSettings[_cameraSettingsIndex].cameraParam[cnt].quality = 0;
                cameraSettings[_cameraSettingsIndex].cameraParam[cnt].keyinterval = 0;
                cameraSettings[_cameraSettingsIndex].cameraParam[cnt].username = new sbyte[12];
                cameraSettings[_cameraSettingsIndex].cameraParam[cnt].password = new sbyte[12];
                cameraSettings[_cameraSettingsIndex].cameraParam[cnt].locationname = new sbyte[64];
            }
        }

        /// <summary>
        /// cameraParam is left null here, so the two-argument Init must follow for each setting
        /// before Import or SizeOfUnmanagedStruct, because both dereference it.
        /// </summary>
        public void Init(int _numberOfCameraSettings)
        {
            cameraSettings = new CSIPCameraSetting[_numberOfCameraSettings];

            for (int cnt = 0; cnt < _numberOfCameraSettings; ++cnt)
            {
                cameraSettings[cnt] = new CSIPCameraSetting();
                cameraSettings[cnt].ipAddress = new sbyte[64];
                cameraSettings[cnt].model = 0;
                cameraSettings[cnt].port = -1;
                cameraSettings[cnt].supportedResMask = 0;
                cameraSettings[cnt].cameraParam = null;
                cameraSettings[cnt].fullmodelname = new sbyte[64];
            }
        }

        /// <summary>
        /// Writes into the existing cameraSettings and cameraParam elements. Both must be allocated
        /// for at least the native counts, or the indexing throws.
        /// </summary>
        public unsafe void Import(AllIPCameraSetting* _pAllIPCameraSetting)
        {
	        int nMax = _pAllIPCameraSetting->numberOfCameraSettings;

	        for (int cnt = 0; cnt < nMax; ++cnt)
	        {
		        // Each setting is found through its own byte offset from the start of the whole
		        // block, not by a fixed stride. For example, an offset of 40 places that setting
		        // at base + 40.
		        IPCameraSetting* ptr = (IPCameraSetting*)((byte*)_pAllIPCameraSetting + _pAllIPCameraSetting->cameraSettingsOffset[cnt]);
                NativeString.strncpy(ptr->ipAddress, cameraSettings[cnt].ipAddress);
                cameraSettings[cnt].port = ptr->port;
                cameraSettings[cnt].model = ptr->model;
                cameraSettings[cnt].supportedResMask = ptr->supportedResMask;
                NativeString.strncpy(ptr->fullmodelname, cameraSettings[cnt].fullmodelname);
		        for (int j = 0; j < ptr->numberOfCameraParameters; ++j)
		        {
                    // Parameters begin 148 bytes into a setting and are 116 bytes apart, so
                    // parameter 1 starts at 264. This is the same 264 that SizeOfUnmanagedStruct
                    // counts for a setting with one parameter.
                    byte* pParam = (byte*)ptr + 148 + 116 * j;
                    cameraSettings[cnt].cameraParam[j].cameraId = *(int*)pParam;
                    cameraSettings[cnt].cameraParam[j].videoSourceIndex = *(int*)(pParam + 4);
                    // The native value is a 4-byte int at offset 8, and only its low byte is kept.
                    cameraSettings[cnt].cameraParam[j].resolution = (byte)*(int*)(pParam + 8);
                    cameraSettings[cnt].cameraParam[j].framerate = *(int*)(pParam + 12);
                    cameraSettings[cnt].cameraParam[j].bitrate = *(int*)(pParam + 16);
                    cameraSettings[cnt].cameraParam[j].quality = *(int*)(pParam + 20);
                    cameraSettings[cnt].cameraParam[j].keyinterval = *(int*)(pParam + 24);
                    // Username at 28, password at 40 and location at 52 fill the 116-byte
                    // parameter record to its end.
                    NativeString.strncpy((sbyte*)(pParam + 28), cameraSettings[cnt].cameraParam[j].username);
                    NativeString.strncpy((sbyte*)(pParam + 40), cameraSettings[cnt].cameraParam[j].password);
                    NativeString.strncpy((sbyte*)(pParam + 52), cameraSettings[cnt].cameraParam[j].locationname);
		        }
	        }
        }

        /// <summary>
        /// The header is 8 bytes plus 4 for each setting beyond the first. Each setting is 264
        /// bytes including one parameter, plus 116 for each further parameter. For example, two
        /// settings with 1 and 3 parameters give 4 + 8 + 264 + (2 × 116 + 264) = 772. An empty
        /// array still counts as if it had one slot.
        /// </summary>
        public uint SizeOfUnmanagedStruct()
        {
	        uint uSize = 0;
	        // 8자리는 AllIPCamera의 받는 사이즈.
	        int nSettings = cameraSettings.Length > 0 ? cameraSettings.Length - 1 : 0;
	        uSize += (uint)(nSettings * 4 + 8);

	        for (int i = 0; i < cameraSettings.Length; ++i)
	        {
                // Throws if cameraParam was never allocated. A zero-length parameter array still
                // contributes the full 264 bytes.
                int nParams = cameraSettings[i].cameraParam.Length > 0 ? cameraSettings[i].cameraParam.Length - 1 : 0;
                uSize += (uint)(nParams * 116 + 264);
	        }

	        return uSize;
        }
    }
    //======================================================================================================
    public class CSIPCamInstall
    {
	    public int model;
	    public sbyte[] sMacAddr;			// MAC Address
	    public sbyte[] sVsIP;				// Ip Address
	    public int nPort;
	    public sbyte[] sVsSubnet;
	    public sbyte[] sVsGateway;			// IP Address
	    public sbyte[] sVsTitle;
	    public sbyte[] sVsLocation;
	    public bool isChangedIP;

        /// <summary>
        /// Buffer sizes are 20, 16, 16, 16, 32 and 32 bytes. Together with the two 4-byte ints they
        /// add up to the 140 returned by SizeOfUnmanagedStruct.
        /// </summary>
        public void Init()
        {
            model = 0;
            sMacAddr = new sbyte[20];
            sVsIP = new sbyte[16];
            nPort = -1;
            sVsSubnet = new sbyte[16];
            sVsGateway = new sbyte[16];
            sVsTitle = new sbyte[32];
            sVsLocation = new sbyte[32];
        }

        /// <summary>
        /// Init must run first, because every text copy writes into a buffer that Init allocates.
        /// </summary>
        public unsafe void Import(I3IPCamInstall* _pIPCameraInstall)
        {
	        model = _pIPCameraInstall->nModel;
            NativeString.strncpy(_pIPCameraInstall->sMacAddr, sMacAddr);
            NativeString.strncpy(_pIPCameraInstall->sVsIP, sVsIP);
            nPort = _pIPCameraInstall->nPort;
            NativeString.strncpy(_pIPCameraInstall->sVsSubnet, sVsSubnet);
            NativeString.strncpy(_pIPCameraInstall->sVsGateway, sVsGateway);
            NativeString.strncpy(_pIPCameraInstall->sVsTitle, sVsTitle);
            NativeString.strncpy(_pIPCameraInstall->sVsLocation, sVsLocation);
        }

        /// <summary>
        /// Fixed size: 4 + 20 + 16 + 4 + 16 + 16 + 32 + 32 = 140.
        /// </summary>
        public uint SizeOfUnmanagedStruct()
        {
	        return 140;
        }

    }
    //======================================================================================================
    public class CSIPCamUser
    {
	    public sbyte[] cID;					// ID
	    public sbyte[] cPwd;				// Password
	    /// <summary>
	    /// A 16-bit field. Init sets bits 0 to 3 (value 15) by default.
	    /// </summary>
	    public ushort wChAccess;			// Camera Permission - Channel List
	    public uint dwCtrlAccess;
    }
    //======================================================================================================
    public class CSIPCamUserList
    {
	    public int model;
	    public sbyte[] ipAddr;			// IP Address
	    public int nPort;
	    public CSIPCamUser[] camUsrAccounts;

        /// <summary>
        /// A negative count is clamped to zero, giving an empty account array instead of an
        /// exception.
        /// </summary>
        public void Init(int _numberOfUser)
        {
            model = 0;
            ipAddr = new sbyte[16];
            nPort = -1;
            if (_numberOfUser < 0)
            {
                _numberOfUser = 0;
            }
            camUsrAccounts = new CSIPCamUser[_numberOfUser];

            for (int cnt = 0; cnt < _numberOfUser; ++cnt)
            {
                camUsrAccounts[cnt] = new CSIPCamUser();
                camUsrAccounts[cnt].cID = new sbyte[12];
                camUsrAccounts[cnt].cPwd = new sbyte[12];
                // 15 is binary 1111, so the default enables the four lowest bits.
                camUsrAccounts[cnt].wChAccess = 15;
                camUsrAccounts[cnt].dwCtrlAccess = 0xFFF; // for Permission (max 12)
            }
        }

        /// <summary>
        /// Users start 28 bytes into the native list and are 32 bytes apart. For example, user 3 is
        /// at 28 + 3 × 32 = 124. The loop bound is the native nNumOfUsers, so camUsrAccounts needs
        /// at least that many entries.
        /// </summary>
        public unsafe void Import(I3IPCamUserList* _pIPCameraUserList)
        {
	        model = _pIPCameraUserList->nModel;
            // Copies the native address into the 16-byte ipAddr buffer allocated by Init.
            NativeString.strncpy(_pIPCameraUserList->sIpAddr, ipAddr);
	        nPort = _pIPCameraUserList->nPort;

	        for (int i = 0; i < _pIPCameraUserList->nNumOfUsers; ++i)
	        {
                IPCameraUserInfo* ptr = (IPCameraUserInfo*)((byte*)_pIPCameraUserList + 32 * i + 28);
                NativeString.strncpy(ptr->cUserID, camUsrAccounts[i].cID);
                NativeString.strncpy(ptr->cPassword, camUsrAccounts[i].cPwd);
                camUsrAccounts[i].wChAccess = ptr->wChAccess;
                camUsrAccounts[i].dwCtrlAccess = (uint)ptr->dwCtrlAccess;
	        }
        }

        /// <summary>
        /// Counts the header plus one user as 60 bytes, which equals the 28-byte user offset used
        /// by Import plus one 32-byte record, then adds 32 for each further user. For example, 4
        /// users give 3 × 32 + 60 = 156, and zero users still give 60.
        /// </summary>
        public uint SizeOfUnmanagedStruct()
        {
	        uint uSize = 0;
	        // 60이란 사이즈는 IPCameraUserList의 머리 시그널 사이즈
	        int nUsers = camUsrAccounts.Length > 0 ? camUsrAccounts.Length - 1 : 0;
	        uSize = (uint)(nUsers * 32 + 40 + 20);

	        return uSize;
        }

        /// <summary>
        /// Reports the allocated array length, not the native user count from the last Import.
        /// </summary>
        public int GetUserNumber()
        {
	        return camUsrAccounts.Length;
        }
    }
    //======================================================================================================
    
    public class CSIPCamModel
    {
	    public int model;		// IPCAM_MANUFACTURE

        public void Init()
        {
	        model = 0;
        }

        /// <summary>
        /// Needs no prior Init, because only an int is written.
        /// </summary>
        public unsafe void Export(I3IPCamModel* _pIPCameraModel)
        {
	        *(int*)_pIPCameraModel = model;
        }

        public unsafe void Import(I3IPCamModel* _pIPCameraModel)
        {
	        model = *(int*)_pIPCameraModel;
        }

        public uint SizeOfUnmanagedStruct()
        {
	        return 4;
        }
    }
    //======================================================================================================

    public class CSI3IPCamResponseMsg
    {
	    /// <summary>
	    /// Init resets model, isError and ipAddress but leaves port as it was.
	    /// </summary>
	    public int model;		// IP 카메라 모델
	    public bool isError;
	    public sbyte[] ipAddress;			// return IP
	    public int port;			// return Port

        public void Init()
        {
	        model = 0;
	        isError = false;
	        ipAddress = new sbyte[64];
        }
	    
        /// <summary>
        /// The bool becomes 1 or 0 in the native field, and the IP text is copied from the managed
        /// buffer into the native sIp.
        /// </summary>
        public unsafe void Export(I3IPCamResponseMsg* _pI3CamResponseMsg)
        {
	        _pI3CamResponseMsg->model = model;
	        _pI3CamResponseMsg->bError = isError == true ? 1 : 0;
            NativeString.strcpy(ipAddress, _pI3CamResponseMsg->sIp);
            _pI3CamResponseMsg->port = port;
        }

        public unsafe void Import(I3IPCamResponseMsg* _pI3CamResponseMsg)
        {
	        model = _pI3CamResponseMsg->model;
	        // Any nonzero native value counts as an error, not just 1.
	        isError = _pI3CamResponseMsg->bError == 0 ? false : true;
            NativeString.strncpy(_pI3CamResponseMsg->sIp, ipAddress);
	        port = _pI3CamResponseMsg->port;
        }

        /// <summary>
        /// Fixed size: model 4 + error flag 4 + 64-byte address + port 4 = 76.
        /// </summary>
        public uint SizeOfUnmanagedStruct()
        {
	        return 76;
        }
    }

    public class CSTextOverlayInfo
    {
	    /// <summary>
	    /// Each array below has two elements, which Export writes as two consecutive ints.
	    /// </summary>
	    public int chid;
	    public int[] widthPercent;
	    public int[] heightPercent;
	    public int[] hsPercent;
	    public int[] vsPercent;
	    public int sd;
	    public int tdt;
	    public int toLive;
	    public int todFunction;
	    public int nBrightness;
	    public int nshowColor;

        /// <summary>
        /// Allocates the same four arrays that CSAllTextOverlay_Setting.Init allocates.
        /// </summary>
        public void Init()
        {
	        widthPercent = new int[2];
	        heightPercent = new int[2];
	        hsPercent = new int[2];
	        vsPercent = new int[2];
        }
    }
    //======================================================================================================
    public class CSAllTextOverlay_Setting
    {
        /// <summary>
        /// 0 when both hold the same settings, 1 when they differ, -1 when either is null.
        /// </summary>
        public static int Comapre(CSAllTextOverlay_Setting _settings1, CSAllTextOverlay_Setting _settings2)
        {
            return SettingsCompare.Compare(_settings1, _settings2);
        }

	    public bool /* C4bool */ enableDataCollector;

	    public CSTextOverlayInfo[] allchannel_tosetting;

        /// <summary>
        /// Allocates the per-channel arrays directly rather than calling CSTextOverlayInfo.Init,
        /// with the same result.
        /// </summary>
        public void Init(int chcnt)
        {
	        allchannel_tosetting = new CSTextOverlayInfo[chcnt];
	        for (int cnt = 0; cnt < chcnt; ++cnt)
	        {
		        allchannel_tosetting[cnt] = new CSTextOverlayInfo();
		        allchannel_tosetting[cnt].widthPercent = new int[2];
		        allchannel_tosetting[cnt].heightPercent = new int[2];
		        allchannel_tosetting[cnt].hsPercent = new int[2];
		        allchannel_tosetting[cnt].vsPercent = new int[2];
	        }
        }

        /// <summary>
        /// Writes an 8-byte header holding the channel count and collector flag, then one 56-byte
        /// record per channel starting at byte 8. The target buffer must hold at least 8 + 56 ×
        /// channel count bytes.
        /// </summary>
        public unsafe void Export(TOAllChannelParams* pTextoverlayParameter)
        {
	        pTextoverlayParameter->numberOfChannels =allchannel_tosetting.Length;
            pTextoverlayParameter->enableDataCollector = enableDataCollector;
	        for (int cnt = 0; cnt < allchannel_tosetting.Length; ++cnt)
	        {
		        // For example, channel 2's record starts at 8 + 2 × 56 = 120. Width uses 4–11,
		        // height 12–19, horizontal 20–27 and vertical 28–35, then sd at 36 and tdt at 40.
		        byte* p = (byte*)pTextoverlayParameter + 8 + 56 * cnt;
		        *(int*)p = allchannel_tosetting[cnt].chid;
		        for (int j = 0; j < 2; ++j)
		        {
			        *(int*)(p + 4 + 4 * j) = allchannel_tosetting[cnt].widthPercent[j];
			        *(int*)(p + 12 + 4 * j) = allchannel_tosetting[cnt].heightPercent[j];
			        *(int*)(p + 20 + 4 * j) = allchannel_tosetting[cnt].hsPercent[j];
			        *(int*)(p + 28 + 4 * j) = allchannel_tosetting[cnt].vsPercent[j];
		        }
		        *(int*)(p + 36) = allchannel_tosetting[cnt].sd;
		        *(int*)(p + 40) = allchannel_tosetting[cnt].tdt;
                *(bool*)(p + 44) = allchannel_tosetting[cnt].toLive == 1 ? true : false;
                *(bool*)(p + 45) = allchannel_tosetting[cnt].todFunction == 1 ? true : false;
		        *(int*)(p + 48) = allchannel_tosetting[cnt].nBrightness;
		        *(int*)(p + 52) = allchannel_tosetting[cnt].nshowColor;
	        }
        }

        public uint SizeOfUnmanagedStruct()
        {
	        uint size = 0;
	        // Computes 4 bytes per channel plus 60, then 56 per channel. For example, 2 channels
	        // give 8 + 60 + 112 = 180.
	        size += (uint)(allchannel_tosetting.Length * 4 + 60);
	        size += (uint)(allchannel_tosetting.Length * 56);
	        return size;
        }
    }
    //======================================================================================================
    
    public class CSRulerProperty
    {
	    public int nColor;		// 측정선의 색상 { C4Color }
	    public int nUnit;		// 측정 단위 { EN_MEASUREMENT_UNIT }
	    public int nPercentStartX;	// 측정선 시작 지점
	    public int nPercentStartY;
	    public int nPercentEndX;	// 측정선 끝 지점
	    public int nPercentEndY;
        public bool bLiveMode;	// 라이브 영상에서만 측정하는 기능. (인물 키 등 검사). True인 경우 Playback에서 동작 안 함. ( 기본 값 : False )
	    public float fStartPoint;	// MT_CUSTOM 타입에서 시작점
	    public float fEndPoint;	// MT_CUSTOM 타입에서 끝점
	    public float fDistance;		// 측정 숫자 표시기능 추가
    }
    //======================================================================================================
    public class CSRulerSet
    {
        /// <summary>
        /// 0 when both hold the same settings, 1 when they differ, -1 when either is null.
        /// </summary>
        public static int Comapre(CSRulerSet _settings1, CSRulerSet _settings2)
        {
            return SettingsCompare.Compare(_settings1, _settings2);
        }

	    public CSRulerProperty[] pcsRulerProp;

        /// <summary>
        /// Creates ruler objects whose fields start at default zero and false values.
        /// </summary>
        public void Init(int nCount)
        {
	        pcsRulerProp = new CSRulerProperty[nCount];
	        for (int i = 0; i < nCount; ++i)
	        {
		        pcsRulerProp[i] = new CSRulerProperty();
	        }
        }

        /// <summary>
        /// Writes the count as the first int, then 40-byte records from byte 4. In each record, six
        /// ints fill 0–23, the live-mode flag takes one byte at 24, 25–27 are not written, and the
        /// three floats fill 28–39.
        /// </summary>
        public unsafe void Export(RulerProperty_All* pRulerPropAll)
        {
	        *(int*)pRulerPropAll = pcsRulerProp.Length;

	        for (int i = 0; i < pcsRulerProp.Length; i++)
	        {
		        byte* pAll = (byte*)pRulerPropAll + 4 + 40 * i;

		        *(int*)pAll = pcsRulerProp[i].nColor;
		        *(int*)(pAll + 4) = pcsRulerProp[i].nUnit;
		        *(int*)(pAll + 8) = pcsRulerProp[i].nPercentStartX;
		        *(int*)(pAll + 12) = pcsRulerProp[i].nPercentStartY;
		        *(int*)(pAll + 16) = pcsRulerProp[i].nPercentEndX;
		        *(int*)(pAll + 20) = pcsRulerProp[i].nPercentEndY;
        		
		        *(bool*)(pAll + 24) = pcsRulerProp[i].bLiveMode;

		        *(float*)(pAll + 28) = pcsRulerProp[i].fStartPoint;
		        *(float*)(pAll + 32) = pcsRulerProp[i].fEndPoint;
		        *(float*)(pAll + 36) = pcsRulerProp[i].fDistance;
	        }
        }

        /// <summary>
        /// The loop count is read from the native block, so pcsRulerProp must already hold at least
        /// that many entries from Init.
        /// </summary>
        public unsafe void Import(RulerProperty_All* pRulerPropAll)
        {
	        int nMax = *(int*)pRulerPropAll;
	        for (int i = 0; i < nMax; ++i)
	        {
		        byte* pAll = (byte*)pRulerPropAll + 4 + 40 * i;

		        pcsRulerProp[i].nColor = *(int*)pAll;
		        pcsRulerProp[i].nUnit = *(int*)(pAll + 4);
		        pcsRulerProp[i].nPercentStartX = *(int*)(pAll + 8);
		        pcsRulerProp[i].nPercentStartY = *(int*)(pAll + 12);
		        pcsRulerProp[i].nPercentEndX = *(int*)(pAll + 16);
		        pcsRulerProp[i].nPercentEndY = *(int*)(pAll + 20);
                // Any nonzero byte at offset 24 counts as true.
                pcsRulerProp[i].bLiveMode = *(pAll + 24) == 0 ? false : true;

		        pcsRulerProp[i].fStartPoint = *(float*)(pAll + 28);
		        pcsRulerProp[i].fEndPoint = *(float*)(pAll + 32);
		        pcsRulerProp[i].fDistance = *(float*)(pAll + 36);
	        }
        }

        /// <summary>
        /// Computes 4 bytes per ruler plus 40, then 40 per ruler. For example, 3 rulers give 12 +
        /// 40 + 120 = 172.
        /// </summary>
        public uint SizeOfUnmanagedStruct()
        {
	        uint size = 0;
	        size += (uint)(pcsRulerProp.Length * 4 + 40);
	        size += (uint)(pcsRulerProp.Length * 40);
	        return size;
        }
    }
    //======================================================================================================
    public class CSIntelliGuard_Rect
    {
	    public int id;
	    public int xPercent;
	    public int yPercent;
	    public int wPercent;
	    public int hPercent;
	    /// <summary>
	    /// Read from offset 28 of the native area record. Bytes 20–27 of that record are skipped by
	    /// Import.
	    /// </summary>
	    public int s;
	    public ulong channelMask;
	    public int sendemail;
	    public int audiodial;
	    public int updatebackground;
	    /// <summary>
	    /// 256-byte buffer filled from native offsets 52–307.
	    /// </summary>
	    public sbyte[] areaname;
	    /// <summary>
	    /// 256-byte buffer filled from native offsets 308–563.
	    /// </summary>
	    public sbyte[] wavefile;
	    public int detectionsize;
	    public int detectionsense;
	    public int soundduration;
	    public int freshtime;
	    public int activeTime;
	    public int nUseControl;		// Area Name 추가를 위한 Data 추가
	    public int nControlNumber;	// Area Name 추가를 위한 Data 추가

	    public int nControlHour;	// Area Name 추가를 위한 Data 추가
	    public int nControlMinute;	// Area Name 추가를 위한 Data 추가
	    public int nControlSecond;	// Area Name 추가를 위한 Data 추가
    }

    public class CSIntelliGuard_Setting
    {
	    public int channelId;
	    public int spanalarm;
	    public int motionCnt;
	    public CSIntelliGuard_Rect[] pRects;
    }
    //======================================================================================================
    public class CSAllIntelliGuard_Setting
    {
        /// <summary>
        /// 0 when both hold the same settings, 1 when they differ, -1 when either is null.
        /// </summary>
        public static int Compare(CSAllIntelliGuard_Setting _settings1, CSAllIntelliGuard_Setting _settings2)
        {
            return SettingsCompare.Compare(_settings1, _settings2);
        }

	    public CSIntelliGuard_Setting[] allchannel_motionsetting;

        /// <summary>
        /// Channels are created without rectangle arrays, so InitItem must allocate pRects for each
        /// channel that Import will fill.
        /// </summary>
        public void Init(int chcnt)
        {
	        allchannel_motionsetting = new CSIntelliGuard_Setting[chcnt];
	        for (int cnt = 0; cnt < chcnt; ++cnt)
	        {
		        allchannel_motionsetting[cnt] = new CSIntelliGuard_Setting();
	        }
        }

        /// <summary>
        /// n is the array slot, while chid is only stored. Both text buffers are 256 bytes,
        /// matching the two 256-byte native spans read by Import.
        /// </summary>
        public void InitItem(int n, int chid, int cnt)
        {
	        allchannel_motionsetting[n].channelId = chid;
	        allchannel_motionsetting[n].motionCnt = cnt;
	        allchannel_motionsetting[n].pRects = new CSIntelliGuard_Rect[cnt];
	        for (int i = 0; i < allchannel_motionsetting[n].pRects.Length; ++i)
	        {
		        allchannel_motionsetting[n].pRects[i] = new CSIntelliGuard_Rect();
		        allchannel_motionsetting[n].pRects[i].areaname = new sbyte[256];
		        allchannel_motionsetting[n].pRects[i].wavefile = new sbyte[256];
	        }
        }

        /// <summary>
        /// After the channel count, an int array of byte offsets begins at byte 4. Each channel
        /// header lies at base + offset and holds channelId at 0, area count at 4 and span alarm at
        /// 8. Its areas start at byte 16.
        /// </summary>
        public unsafe void Import(I3MotionDetectAllChannelParams* pMotionParms)
        {
	        int nMax = pMotionParms->numberOfChannels;
	        int* pOffsets = (int*)((byte*)pMotionParms + 4);
	        for (int n = 0; n < nMax; ++n)
	        {
		        byte* pAll = (byte*)pMotionParms + pOffsets[n];
		        byte* pCh = pAll + 16;
		        int numberOfAreas = *(int*)(pAll + 4);
		        allchannel_motionsetting[n].channelId = *(int*)pAll;
		        allchannel_motionsetting[n].spanalarm = *(int*)(pAll + 8);
		        // Replaces the count set by InitItem with the native area count. pRects must be at
		        // least this long, or the indexing throws.
		        allchannel_motionsetting[n].motionCnt = numberOfAreas;
		        for (int cnt = 0; cnt < numberOfAreas; ++cnt)
		        {
			        allchannel_motionsetting[n].pRects[cnt].id = *(int*)pCh;
			        allchannel_motionsetting[n].pRects[cnt].xPercent = *(int*)(pCh + 4);
			        allchannel_motionsetting[n].pRects[cnt].yPercent = *(int*)(pCh + 8);
			        allchannel_motionsetting[n].pRects[cnt].wPercent = *(int*)(pCh + 12);
			        allchannel_motionsetting[n].pRects[cnt].hPercent = *(int*)(pCh + 16);
			        allchannel_motionsetting[n].pRects[cnt].s = *(int*)(pCh + 28);
			        allchannel_motionsetting[n].pRects[cnt].channelMask = (ulong)*(long*)(pCh + 32);
			        allchannel_motionsetting[n].pRects[cnt].sendemail = *(int*)(pCh + 40);
			        allchannel_motionsetting[n].pRects[cnt].audiodial = *(int*)(pCh + 44);
			        allchannel_motionsetting[n].pRects[cnt].updatebackground = *(int*)(pCh + 48);
        			
			        // The fields from 564 to 600 are read out of offset order. Each one is still
			        // tied to its own fixed offset, so the order of these lines does not matter.
			        allchannel_motionsetting[n].pRects[cnt].detectionsense = *(int*)(pCh + 568);
			        allchannel_motionsetting[n].pRects[cnt].detectionsize = *(int*)(pCh + 564);
			        allchannel_motionsetting[n].pRects[cnt].soundduration = *(int*)(pCh + 572);
			        allchannel_motionsetting[n].pRects[cnt].freshtime = *(int*)(pCh + 576);
        			
			        allchannel_motionsetting[n].pRects[cnt].nControlNumber = *(int*)(pCh + 588);
			        allchannel_motionsetting[n].pRects[cnt].nUseControl = *(int*)(pCh + 584);
        			
			        allchannel_motionsetting[n].pRects[cnt].nControlHour = *(int*)(pCh + 592);
			        allchannel_motionsetting[n].pRects[cnt].nControlMinute = *(int*)(pCh + 596);
			        allchannel_motionsetting[n].pRects[cnt].nControlSecond = *(int*)(pCh + 600);

                    NativeString.strncpy((sbyte*)(pCh + 52), allchannel_motionsetting[n].pRects[cnt].areaname);
                    NativeString.strncpy((sbyte*)(pCh + 308), allchannel_motionsetting[n].pRects[cnt].wavefile);

			        allchannel_motionsetting[n].pRects[cnt].activeTime = *(int*)(pCh + 580);
        			
			        // Area records are 608 bytes apart. The last field read, at 600, ends at 604,
			        // so bytes 604–607 are not read.
			        pCh += 608;
		        }
	        }
        }

        /// <summary>
        /// Computes 4 bytes for the count plus 4 per channel offset, then 16 per channel header and
        /// 608 per area. For example, 2 channels with 3 and 1 areas give 12 + 32 + 4 × 608 = 2476.
        /// </summary>
        public uint SizeOfUnmanagedStruct()
        {
	        uint size = 0;
	        size += (uint)((allchannel_motionsetting.Length + 1) * 4);
	        for (int cnt = 0; cnt < allchannel_motionsetting.Length; ++cnt)
	        {
		        size += 16; // channelId, spanAlarm, motioncount
		        // Throws if InitItem was never called for this channel, because pRects is still
		        // null.
		        size += (uint)(608 * allchannel_motionsetting[cnt].pRects.Length);
	        }
	        return size;
        }
    }
    //======================================================================================================

    public class CSAlarmChan
    {
        public int alarm;
    }

    public class CSAlarmBlock_Setting
    {
	    public int bkvalue;
	    public int px;
	    public int py;
	    public int left;
	    public int top;
	    public int bottom;
	    public int right;
    }

    public class CSAlarmRect_Setting
    {
	    public int rectId;
	    public int chanId;
	    public int blockCnt;
	    public CSAlarmBlock_Setting[] pBlock;
    }

    public class CSAllRectAlarm_Setting
    {
	    /// <summary>
	    /// Filled by Import in native order, so slot n matches the n-th rectangle pointer.
	    /// </summary>
	    public CSAlarmRect_Setting[] allrect_alarmsetting;
        public void Init(int rectcnt)
        {
	        allrect_alarmsetting = new CSAlarmRect_Setting[rectcnt];
	        for (int cnt = 0; cnt < rectcnt; ++cnt)
	        {
		        allrect_alarmsetting[cnt] = new CSAlarmRect_Setting();
	        }
        }

        /// <summary>
        /// Does not set chanId. Import copies it from the native header instead.
        /// </summary>
        public void InitItem(int n, int rectid, int cnt)
        {
	        allrect_alarmsetting[n].rectId = rectid;
	        allrect_alarmsetting[n].blockCnt = cnt;
	        allrect_alarmsetting[n].pBlock = new CSAlarmBlock_Setting[cnt];
	        for (int i = 0; i < allrect_alarmsetting[n].pBlock.Length; ++i)
	        {
		        allrect_alarmsetting[n].pBlock[i] = new CSAlarmBlock_Setting();
	        }
        }

        public unsafe void Import(I3MotionDetectChanAlarmInfo* pAlarmParms)
        {
	        int nMax = pAlarmParms->numRect;
	        // Unlike the offset tables elsewhere, this is an array of real pointers starting at
	        // byte 8, so each element is pointer-sized (4 or 8 bytes depending on the process) and
	        // rectangles may lie anywhere in memory.
	        byte** ppRects = (byte**)((byte*)pAlarmParms + 8);
	        for (int n = 0; n < nMax; ++n)
	        {
		        byte* pRect = ppRects[n];
		        byte* pRectInfo = pRect + 8;
		        // Each rectangle holds rectId at 0 and its block count at 4, followed by 28-byte
		        // block records from byte 8.
		        allrect_alarmsetting[n].blockCnt = *(int*)(pRect + 4);
		        allrect_alarmsetting[n].rectId = *(int*)pRect;
		        allrect_alarmsetting[n].chanId = pAlarmParms->channelId;
		        // The bound is re-read from native memory on each pass, and pBlock must hold at
		        // least that many blocks from InitItem.
		        for (int cnt = 0; cnt < *(int*)(pRect + 4); ++cnt)
		        {
			        allrect_alarmsetting[n].pBlock[cnt].bkvalue = *(int*)pRectInfo;
			        allrect_alarmsetting[n].pBlock[cnt].px = *(int*)(pRectInfo + 4);
			        allrect_alarmsetting[n].pBlock[cnt].py = *(int*)(pRectInfo + 8);
			        allrect_alarmsetting[n].pBlock[cnt].left = *(int*)(pRectInfo + 12);
			        allrect_alarmsetting[n].pBlock[cnt].top = *(int*)(pRectInfo + 16);
			        // The native order is right at 20 then bottom at 24, the reverse of the field
			        // order declared in CSAlarmBlock_Setting.
			        allrect_alarmsetting[n].pBlock[cnt].bottom = *(int*)(pRectInfo + 24);
			        allrect_alarmsetting[n].pBlock[cnt].right = *(int*)(pRectInfo + 20);
			        pRectInfo += 28;
		        }
	        }
        }
    }
   
    public class CSSmartSearchPro
    {
        public int time;
    }
    //======================================================================================================
    public class CSImageDataInfo
    {
        public int index;
        public int time;
        public int chID;
        /// <summary>
        /// A raw address held by a managed object. Nothing here allocates, copies or frees the
        /// image it points to.
        /// </summary>
        public unsafe byte* pImage;
    }
    //======================================================================================================
    public class CSSmartSearch_Rect
    {
        public int id;
        public int x;
        public int y;
        public int w;
        public int h;
    }
    //=======================================================================================================
  
}
