/*
 * Turns native parameter structs, passed as raw pointers, into managed classes by reading each
 * field at a fixed byte offset, and for the zoom table also writes them back. Most classes pair an
 * Init that allocates arrays and sets defaults with an Import that fills those same arrays, so
 * Init must run before Import or the array writes fail on null. Character fields go through
 * MoveMemoryFromSByteArray into the sbyte arrays Init created. Booleans are read as single bytes,
 * with any nonzero byte taken as true. SizeOfUnmanagedStruct, where present, returns a fixed byte
 * count for the matching native struct.
 */
using System;
using static CPPWrapper.NativeUtil;

namespace CPPWrapper {
	/// <summary>
	/// Keeps one live and one search zoom entry per channel, laid out natively as two blocks of
	/// 48-byte records.
	/// </summary>
	public class CSAllDigitalZoomInfo {
		public CSDigitalZoomInfo[] liveZoomInfo;
		public CSDigitalZoomInfo[] searchZoomInfo;
		
		/// <summary>
		/// Both arrays get _numChannel entries, and Import and Export walk exactly these lengths,
		/// so the count chosen here fixes how many 48-byte records are touched in each block.
		/// </summary>
		public void Init(int _numChannel) {
			liveZoomInfo = new CSDigitalZoomInfo[_numChannel];
			{
				for (int l = 0; l < liveZoomInfo.Length; l++) {
					liveZoomInfo[l] = new CSDigitalZoomInfo();
					liveZoomInfo[l].Init();
				}
			}
			searchZoomInfo = new CSDigitalZoomInfo[_numChannel];
			{
				for (int l = 0; l < searchZoomInfo.Length; l++) {
					searchZoomInfo[l] = new CSDigitalZoomInfo();
					searchZoomInfo[l].Init();
				}
			}
		}
		
		/// <summary>
		/// Live records start at the base in 48-byte steps, but the search block always starts at
		/// byte 64*48 = 3072, whatever the channel count. For example, live channel 2 is read at
		/// byte 96 and search channel 2 at 3072 + 96 = 3168. The native layout therefore holds 64
		/// live slots, and a channel count above 64 would run the live reads into the search block.
		/// </summary>
		public unsafe void Import(AllDigitalZoomInfo* pParams) {
			int i;
			
			// live
			AllDigitalZoomInfo* pLive = pParams;
			for (i = 0; i < liveZoomInfo.Length; i++) {
				liveZoomInfo[i].Import((DigitalZoomInfo*)pLive);
				// The pointer's declared type is only a carrier: it is moved by byte arithmetic,
				// so the step is exactly 48 bytes and not the size of AllDigitalZoomInfo.
				pLive = (AllDigitalZoomInfo*)((byte*)pLive + 48);
			}

			// search
			AllDigitalZoomInfo* pSearch = (AllDigitalZoomInfo*)((byte*)pParams+64*48);
			for (i = 0; i < searchZoomInfo.Length; i++) {
				searchZoomInfo[i].Import((DigitalZoomInfo*)pSearch);
				pSearch = (AllDigitalZoomInfo*)((byte*)pSearch + 48);
			}
		}
		
		/// <summary>
		/// Uses the same offsets as Import, so a record imported from a slot is written back to
		/// that same slot.
		/// </summary>
		public unsafe void Export(AllDigitalZoomInfo* pParams) {
			int i;
			
			// live
			AllDigitalZoomInfo* pLive = pParams;
			for (i = 0; i < liveZoomInfo.Length; i++) {
				liveZoomInfo[i].Export((DigitalZoomInfo*)pLive);
				pLive = (AllDigitalZoomInfo*)((byte*)pLive + 48);
			}

			// search
			AllDigitalZoomInfo* pSearch = (AllDigitalZoomInfo*)((byte*)pParams+64*48);
			for (i = 0; i < searchZoomInfo.Length; i++) {
				searchZoomInfo[i].Export((DigitalZoomInfo*)pSearch);
				pSearch = (AllDigitalZoomInfo*)((byte*)pSearch + 48);
			}
		}
		
		public uint SizeOfUnmanagedStruct() {
			return 393216;
		}
	}

	/// <summary>
	/// Holds a search request read from native memory. There is no Export, so changes made here do
	/// not travel back to the native struct.
	/// </summary>
	public class CSSearch_CommonMsg {
		/// <summary>
		/// What a search message asks for, stored in mode.
		/// </summary>
		public enum SEARCH_TO_MODE : byte {
			SEARCH_SOURCE_INTERVAL = 0,
			SEARCH_SOURCE_INTERVAL_TRACKER,
			SEARCH_SOURCE_POSITION_NOTIFY,
			SEARCH_SOURCE_PRECISE_TIME_INDEX
		};

		/// <summary>
		/// Whether a search moves every view together or one view alone, stored in mode.
		/// </summary>
		public enum CSSEARCH_MODE : byte {
			GLOBAL = 0,
			INDIVISUAL
		};

		public sbyte[] server;
		public ushort type;
		public byte mode;
		public int channel_id;
		public UInt64 channel_mask;
		public UInt64 audio_mask;
		public UInt16 frame_delay;
		public byte frames_to_skip;
		public bool only_iframe;
		public bool real_time;
		public bool precise_position;
		public int begin_position;
		public int end_position;
		public byte index;
		public UInt16 millisecond_offset;
		public bool forceToStartSmartSearch;


		/// <summary>
		/// server is sized 64 to match the 64 bytes at the start of the native struct that Import
		/// copies from.
		/// </summary>
		public void Init() {
			//char
			server = new sbyte[64];
			type = 0;
			mode = 0; 
			channel_id = -1; 
			channel_mask = 0; 
			audio_mask = 0;
			frame_delay = 0;
			frames_to_skip = 0;
			only_iframe = false;
			real_time = false;
			precise_position = false;
			begin_position = 0;
			end_position = 0;
			index = 0;
			millisecond_offset = 0;
			forceToStartSmartSearch = false;
		}

		/// <summary>
		/// Fields are read at fixed offsets that leave gaps. Bytes 64-67 and 96-169 are not
		/// imported, and type at 68 follows the 64-byte server.
		/// </summary>
		public unsafe void Import(Search_CommonMsg* _pSearch_CommonMsg) {
			//char
			MoveMemoryFromSByteArray((sbyte*)_pSearch_CommonMsg, server);
			type = *((ushort*)((sbyte*)_pSearch_CommonMsg + 68));
			mode = *((byte*)_pSearch_CommonMsg + 70);
			channel_id = *((int*)((sbyte*)_pSearch_CommonMsg+72));
			channel_mask = *((UInt64*)((sbyte*)_pSearch_CommonMsg + 80));
			audio_mask = *((UInt64*)((sbyte*)_pSearch_CommonMsg + 88));
			// The read jumps from the audio mask ending at 96 straight to 170.
			frame_delay = *((UInt16*)((sbyte*)_pSearch_CommonMsg + 170));
			frames_to_skip = *((byte*)_pSearch_CommonMsg + 172);
			only_iframe = (*((byte*)_pSearch_CommonMsg + 173)==0)?false:true;
			real_time = (*((byte*)_pSearch_CommonMsg + 174)==0)?false:true;
			precise_position = (*((byte*)_pSearch_CommonMsg + 175)==0)?false:true;
			begin_position = *((int*)((sbyte*)_pSearch_CommonMsg+176));
			end_position = *((int*)((sbyte*)_pSearch_CommonMsg+180));
			index = *((byte*)_pSearch_CommonMsg + 184);
			millisecond_offset = *((ushort*)((sbyte*)_pSearch_CommonMsg + 186));
			// This flag at byte 192 is the last value read from the 200-byte native struct.
			forceToStartSmartSearch = (*((byte*)_pSearch_CommonMsg + 192)==0)?false:true;

		}

		public uint SizeOfUnmanagedStruct() {
			return 200;
		}
	}
	
	/// <summary>
	/// Has no Init of its own; CSAllDayInterval creates these and sizes ti per channel. time is
	/// never filled by the Import methods shown here.
	/// </summary>
	public class CSDayInterval {
		public int time;
		public CSTimeInterval[] ti;
	}
	/// <summary>
	/// Setup takes three steps in order: Init(int) creates di, then Init(channel, count) is called
	/// for each channel to size its ti array, and only then can Import run. server is allocated but
	/// never imported.
	/// </summary>
	public class CSAllDayInterval {
		public sbyte[] server;
		public UInt64 channel_mask;
		public byte mode;
		public CSDayInterval[] di;

		/// <summary>
		/// Needs di from Init(int) first. A count of zero gives an empty ti, and Import then reads
		/// nothing for that channel.
		/// </summary>
		public void Init(int _channel, int _numberTimeIntervalsInChannel)
		{
			di[_channel].ti = new CSTimeInterval[_numberTimeIntervalsInChannel];
			for (int i = 0; i < _numberTimeIntervalsInChannel; i++)
				di[_channel].ti[i] = new CSTimeInterval();
		}

		public void Init(int _numberOfChannels)
		{
			//char
			server = new sbyte[64];
			channel_mask = 0;
			mode = 0;
			di = new CSDayInterval[_numberOfChannels];
			for (int i = 0; i < _numberOfChannels; i++)
				di[i] = new CSDayInterval();

		}

		/// <summary>
		/// Records are 20 bytes apart. pP starts 20 bytes in, and the three ints are read at pP-4,
		/// pP and pP+4, so record j's begin, end and type sit at bytes 16+20j, 20+20j and 24+20j.
		/// For example, j=1 reads 36, 40 and 44. Bytes 0-15 of the DayInterval are not read.
		/// </summary>
		public unsafe void Import(int _channel, DayInterval* _pDayInterval)
		{
			DayInterval* pP;
			pP = (DayInterval*)((byte*)_pDayInterval + 20);
			for (int j = 0; j < di[_channel].ti.Length; j++)
			{
				di[_channel].ti[j].begin = *((int*)pP - 1);
				di[_channel].ti[j].end = *(int*)pP;
				di[_channel].ti[j].type = *((int*)pP + 1); ;
				pP = (DayInterval*)((byte*)pP + 20);
			}
		}

		/// <summary>
		/// The layout is an 8-byte channel mask, then an int at byte 8 truncated to the byte mode,
		/// then from byte 12 a table of 4-byte offsets, one per channel in di. Each offset is
		/// measured from the start of this AllDayInterval buffer.
		/// </summary>
		public unsafe void Import(AllDayInterval* _pAllDayInterval) {
			AllDayInterval* pP0;
			DayInterval* pP1;
			channel_mask = *((UInt64*)_pAllDayInterval);
			mode = (byte)*((int*)_pAllDayInterval+2);
			pP0 = ((AllDayInterval*)((byte*)_pAllDayInterval + 12));
			for (int i = 0; i < di.Length; i++) {
				// The table entry is added to the buffer base, so an entry of 500 puts that
				// channel's first begin at 516 after the +20 and -4 steps below.
				pP1 = (DayInterval*)((*((int*)pP0))+((byte*)_pAllDayInterval));
				pP1 = (DayInterval*)((byte*)pP1 + 20);
				for (int j = 0; j < di[i].ti.Length; j++) {
					di[i].ti[j].begin = *((int*)pP1 - 1);
					di[i].ti[j].end = *((int*)pP1);
					di[i].ti[j].type = *((int*)pP1 + 1);
					pP1 = (DayInterval*)((byte*)pP1 + 20);
				}
				// Moves to the next 4-byte offset in the table, so channel i's entry is at byte 12
				// + 4i.
				pP0 = (AllDayInterval*)((byte*)pP0 + 4);

			}
		}      
	}

	/// <summary>
	/// The channel count given to Init fixes how many 8-byte motion masks Import reads.
	/// </summary>
	public class CSSearchSensorList {
		public sbyte[] server;
		public byte type;
		public int time;
		public UInt64 channelMask;
		public UInt64 sensorMask;
		public UInt64[] motionMasks;


		public void Init(int _numberOfChannels)
		{
			//char
			server = new sbyte[64];
			time = 0;
			type = 0;
			channelMask = 0;
			sensorMask = 0;
			motionMasks= new UInt64[_numberOfChannels];			
		}

		/// <summary>
		/// Reads server from byte 0, type at 64, time at 68 and the two masks at 72 and 80. Motion
		/// masks then follow one per channel from byte 88, so channel 3's mask is at 88 + 24 = 112.
		/// </summary>
		public unsafe void Import(SearchSensorList* _pSearchSensorList) {
			int i = 0;
			//char
			MoveMemoryFromSByteArray((sbyte*)_pSearchSensorList, server);
			time = *((int*)((sbyte*)_pSearchSensorList + 68));
			type = *((byte*)_pSearchSensorList + 64);
			channelMask = *((UInt64*)((sbyte*)_pSearchSensorList + 72));
			sensorMask = *((UInt64*)((sbyte*)_pSearchSensorList + 80));
			SearchSensorList* pP0 = (SearchSensorList*)((byte*)_pSearchSensorList + 88);

			for (i = 0; i < motionMasks.Length; i++) {
				motionMasks[i] = *(UInt64*)pP0;
				pP0 = (SearchSensorList*)((byte*)pP0 + 8);
			}
		}

		public uint SizeOfUnmanagedStruct() {
			return 600;
		}
		
	}

	/// <summary>
	/// The directory's 256 bytes start at byte 8, and 8 + 256 = 264, which matches
	/// SizeOfUnmanagedStruct. Bytes 0-3 are not read.
	/// </summary>
	public class CSSearchSource {
		public int dataSource;
		public sbyte[] directory;

		public void Init() {
			dataSource = 0;
			directory = new sbyte[256];
		}

		public unsafe void Import(SearchSource* _pSearchSource) {
			//char
			dataSource = *((int*)((sbyte*)_pSearchSource + 4));
			MoveMemoryFromSByteArray((sbyte*)_pSearchSource + 8, directory);
		}

		public uint SizeOfUnmanagedStruct() {
			return 264;
		}
	}
	
	public class CSSearch_DelayMsg {
		public int CurrentClient;

		public void Init() {
			CurrentClient = -1;
		}
	}
	
	/// <summary>
	/// This class and the two after it have no Init; CSPTZ_CommonMsg.Init creates ten of each and
	/// allocates their 32-byte names and tour preset arrays.
	/// </summary>
	public class CSPresetElement
	{
		public sbyte[] chName;
		public int nIndex;
	}

	public class CSTouringElement
	{
		public int nTourIndex;
		public sbyte[] chTourName;
		public int[] nTourCheckedPreset;
		public int nTourDewellTime;
	}

	public class CSPatternElement{
		public int nPatternIndex;
		public sbyte[] chPatternName;
	}

	/// <summary>
	/// Holds one PTZ message. Import reads a 1836-byte native struct in which the preset, tour and
	/// pattern tables are packed records of fixed size.
	/// </summary>
	public class CSPTZ_CommonMsg {
		public int channel_id;
		public int server_channel_id;
		public CS_PTZ_OPERATION operation;
		public bool state;
		public bool EnableAuto;
		public bool EnablePower;
		public bool EnableWiper;
		public bool EnableLight;
		public bool EnablePTZSpeed;
		public bool EnablePantilt;
		public bool EnableFocus;
		public bool EnableZoom;
		public bool EnableZoomFocusSpeed;
		public bool EnableIris;
		public bool EnablePreset;
		public bool EnableIncameo;
		public sbyte[] AutoName;
		public sbyte[] PowerName;
		public sbyte[] WiperName;
		public sbyte[] LightName;
		public int PTZSpeed;
		public int ZoomFocusSpeed;
		public int PresetNumber;
		public bool bIntelliZoneMode;
		public CSPresetElement[] presetElement;
		public CSTouringElement[] touringElement;		
		public int nActiveTourIndex;
		public int nPatternSupported;
		public CSPatternElement[] patternElement;
		public int nActivePatternIndex;
		public int nAPDwellTime;
		public CS_PTZ_CODE_TYPE ptzCodeType;
		public bool bAuxCmdMode;
		public sbyte[] chAuxCmdCode;
		public int nAuxCmdParam1;
		public int nAuxCmdParam2;
		public sbyte [] server_name;
		public int nExtra;

		/// <summary>
		/// Index and count fields default to -1, including every tour's ten checked presets. The
		/// Enable flags are not set here and keep the language default of false until Import runs.
		/// </summary>
		public void Init() {
			//enum
			channel_id = -1;
			server_channel_id = -1;
			operation = CS_PTZ_OPERATION.PTZ_OPER_NULL;
			state = false;
			PresetNumber = -1;
			AutoName = new sbyte[32];
			PowerName = new sbyte[32];
			WiperName = new sbyte[32];
			LightName = new sbyte[32];
			bIntelliZoneMode = false;
			presetElement = new CSPresetElement[10];
			for (int i = 0; i < 10; i++)
			{
				presetElement[i] = new CSPresetElement();
				presetElement[i].chName = new sbyte[32];
				presetElement[i].nIndex = -1;
			}
			touringElement = new CSTouringElement[10];
			for (int i = 0; i < 10; i++ )
			{
				touringElement[i] = new CSTouringElement();
				touringElement[i].nTourIndex = -1;
				touringElement[i].chTourName = new sbyte[32];
				touringElement[i].nTourCheckedPreset = new int[10];
				for (int j=0;j<10;j++)
				{
					touringElement[i].nTourCheckedPreset[j] =-1;
				}
				touringElement[i].nTourDewellTime = -1;
			}			
			nActiveTourIndex = -1;
			nPatternSupported = -1;
			patternElement = new CSPatternElement[10];
			for (int i = 0; i < 10; i++)
			{
				patternElement[i] = new CSPatternElement();
				patternElement[i].chPatternName = new sbyte[32];
				patternElement[i].nPatternIndex = -1;
			}
			nActivePatternIndex = -1;
			nAPDwellTime = -1;
			ptzCodeType = CS_PTZ_CODE_TYPE.CSPCT_TYPE_NULL;
			bAuxCmdMode = false;
			chAuxCmdCode = new sbyte[32];
			nAuxCmdParam1 = -1;
			nAuxCmdParam2 = -1;
			server_name = new sbyte[64];
			nExtra = 1;
		}

		/// <summary>
		/// Offsets do not follow the field order; for example, bIntelliZoneMode comes from byte 180
		/// while the Enable bytes sit at 28-39. Bytes 0-7 are not read.
		/// </summary>
		public unsafe void Import(PTZ_CommonMsg* _pPTZ_CommonMsg) {
			int i;
			//enum
			channel_id = *((int*)((sbyte*)_pPTZ_CommonMsg + 8));
			server_channel_id = *((int*)((sbyte*)_pPTZ_CommonMsg + 12));
			operation = (CS_PTZ_OPERATION)(*((int*)((sbyte*)_pPTZ_CommonMsg + 16)));
			state = (*((byte*)_pPTZ_CommonMsg + 20) == 0) ? false : true;
			bIntelliZoneMode = (*((byte*)_pPTZ_CommonMsg + 180) == 0) ? false : true;
			EnableAuto = (*((byte*)_pPTZ_CommonMsg + 28) == 0) ? false : true;
			EnablePower = (*((byte*)_pPTZ_CommonMsg + 29) == 0) ? false : true;
			EnableWiper = (*((byte*)_pPTZ_CommonMsg + 30) == 0) ? false : true;
			EnableLight = (*((byte*)_pPTZ_CommonMsg + 31) == 0) ? false : true;
			PTZSpeed = *((int*)((sbyte*)_pPTZ_CommonMsg + 168));
			ZoomFocusSpeed = *((int*)((sbyte*)_pPTZ_CommonMsg + 172));
			EnablePTZSpeed = (*((byte*)_pPTZ_CommonMsg + 32) == 0)?false:true;
			EnablePantilt = (*((byte*)_pPTZ_CommonMsg + 33) == 0) ? false : true;
			EnableFocus = (*((byte*)_pPTZ_CommonMsg + 34) == 0) ? false : true;
			EnableZoom = (*((byte*)_pPTZ_CommonMsg + 35) == 0) ? false : true;
			EnableIris = (*((byte*)_pPTZ_CommonMsg + 37) == 0) ? false : true;
			EnablePreset = (*((byte*)_pPTZ_CommonMsg + 38) == 0) ? false : true;
			EnableZoomFocusSpeed = (*((byte*)_pPTZ_CommonMsg + 36) == 0) ? false : true;
			EnableIncameo = (*((byte*)_pPTZ_CommonMsg + 39) == 0) ? false : true;
			PresetNumber = *((int*)((sbyte*)_pPTZ_CommonMsg + 176));
			//char
			MoveMemoryFromSByteArray((sbyte*)_pPTZ_CommonMsg + 40, AutoName);
			MoveMemoryFromSByteArray((sbyte*)_pPTZ_CommonMsg + 72, PowerName);
			MoveMemoryFromSByteArray((sbyte*)_pPTZ_CommonMsg + 104, WiperName);
			MoveMemoryFromSByteArray((sbyte*)_pPTZ_CommonMsg + 136, LightName);
			//presetElement
			PTZ_CommonMsg* pP = (PTZ_CommonMsg*)((sbyte*)_pPTZ_CommonMsg + 216);
			for (i = 0; i < 10; i++) {
				MoveMemoryFromSByteArray((sbyte*)pP-32, 
					presetElement[i].chName);
				presetElement[i].nIndex = *((int*)pP);
				pP = (PTZ_CommonMsg*)((sbyte*)pP + 36);
			}
			//touringElement
			PTZ_CommonMsg* pS = (PTZ_CommonMsg*)((sbyte*)_pPTZ_CommonMsg + 548);
			PTZ_CommonMsg* pT; 
			for (int j = 0; j < 10; j++)
			{
				touringElement[j].nTourIndex = *((int*)pS - 1);
				MoveMemoryFromSByteArray((sbyte*)pS, 
					touringElement[j].chTourName);
				pT = (PTZ_CommonMsg*)((sbyte*)pS + 32);
				for (int k = 0; k < 10; k++)
				{             
					touringElement[j].nTourCheckedPreset[k] =*((int*)pT);
					pT = (PTZ_CommonMsg*)((sbyte*)pT + 4);
				}
				touringElement[j].nTourDewellTime = *((int*)((sbyte*)pS + 72));
				pS = (PTZ_CommonMsg*)((sbyte*)pS + 80);
			}
			nActiveTourIndex = *((int*)((sbyte*)_pPTZ_CommonMsg + 1344));
			nPatternSupported = *((int*)((sbyte*)_pPTZ_CommonMsg + 1348));
			// Pattern records are 36 bytes, with the index at pPA-4 and the name at pPA. Record
			// 0's index is at 1352, and ten records end at 1712, where nActivePatternIndex is
			// read.
			PTZ_CommonMsg* pPA = (PTZ_CommonMsg*)((sbyte*)_pPTZ_CommonMsg + 1356);
			for (i = 0; i < 10; i++)
			{
				patternElement[i].nPatternIndex = *((int*)pPA - 1);
				MoveMemoryFromSByteArray((sbyte*)pPA, 
					patternElement[i].chPatternName);
				pPA = (PTZ_CommonMsg*)((sbyte*)pPA + 36);
			}
			nActivePatternIndex = *((int*)((sbyte*)_pPTZ_CommonMsg + 1712));
			nAPDwellTime = *((int*)((sbyte*)_pPTZ_CommonMsg + 1716));
			// Maps each native code to its managed counterpart case by case. Any value that
			// matches no case falls to default and becomes CSPCT_TYPE_NULL, the same result as
			// ptzCodeNull.
			switch ((CSPTZCODE)(*((int*)((sbyte*)_pPTZ_CommonMsg + 1720)))) {
			case CSPTZCODE.ptzCodeNull:
				ptzCodeType = CS_PTZ_CODE_TYPE.CSPCT_TYPE_NULL;
				break;
			case CSPTZCODE.ptzCodeSae_120:
				ptzCodeType = CS_PTZ_CODE_TYPE.CSPCT_SAE_120;
				break;
			case CSPTZCODE.ptzCodeSae_200:
				ptzCodeType = CS_PTZ_CODE_TYPE.CSPCT_SAE_200;
				break;
			case CSPTZCODE.ptzCodeSae_302:
				ptzCodeType = CS_PTZ_CODE_TYPE.CSPCT_SAE_302;
				break;
			case CSPTZCODE.ptzCodeSae_Speed:
				ptzCodeType = CS_PTZ_CODE_TYPE.CSPCT_SAE_SPEED;
				break;
			case CSPTZCODE.ptzCodePelco_D:
				ptzCodeType = CS_PTZ_CODE_TYPE.CSPCT_PELCO_DPROTOCOL;
				break;
			case CSPTZCODE.ptzCodePelco_P:
				ptzCodeType = CS_PTZ_CODE_TYPE.CSPCT_PELCO_PPROTOCOL;
				break;
			case CSPTZCODE.ptzCodePelco_D_MINI:
				ptzCodeType = CS_PTZ_CODE_TYPE.CSPCT_PELCO_D_MINI;
				break;
			case CSPTZCODE.ptzCodePelco_D_SPECII:
				ptzCodeType = CS_PTZ_CODE_TYPE.CSPCT_PELCO_D_SPECII;
				break;
			case CSPTZCODE.ptzCodeGS_Panasonic_854:
				ptzCodeType = CS_PTZ_CODE_TYPE.CSPCT_GS_PANASONIC_854;
				break;
			case CSPTZCODE.ptzCodeSony_Rz30:
				ptzCodeType = CS_PTZ_CODE_TYPE.CSPCT_SONY_RZ30;
				break;
			case CSPTZCODE.ptzCodeSony_Rz50:
				ptzCodeType = CS_PTZ_CODE_TYPE.CSPCT_SONY_RZ50;
				break;
			case CSPTZCODE.ptzCodeSony_Rx550:
				ptzCodeType = CS_PTZ_CODE_TYPE.CSPCT_SONY_RX550;
				break;
			case CSPTZCODE.ptzCodeElmo_PTC401C:
				ptzCodeType = CS_PTZ_CODE_TYPE.CSPCT_ELMO_PTC401C;
				break;
			case CSPTZCODE.ptzCodePTC_200C:
				ptzCodeType = CS_PTZ_CODE_TYPE.CSPCT_PTC_200C;
				break;
			case CSPTZCODE.ptzCodeDynacolor_RX:
				ptzCodeType = CS_PTZ_CODE_TYPE.CSPCT_DYNACOLOR_RX;
				break;
			case CSPTZCODE.ptzCodeI3DVR_ANNEXXUS301C2M:
				ptzCodeType = CS_PTZ_CODE_TYPE.CSPCT_I3DVR_ANNEXXUS301C2M_VIRTUAL;
				break;
			case CSPTZCODE.ptzCodeCheckPoint:
				ptzCodeType = CS_PTZ_CODE_TYPE.CSPCT_CHECKPOINT;
				break;
			case CSPTZCODE.ptzCodePelco_Axis_Full:
				ptzCodeType = CS_PTZ_CODE_TYPE.CSPCT_AXIS_FULL;
				break;
			case CSPTZCODE.ptzCodePelco_Axis_Digital:
				ptzCodeType = CS_PTZ_CODE_TYPE.CSPCT_AXIS_DIGITAL;
				break;
			case CSPTZCODE.ptzCodePelco_Axis_Zoom:
				ptzCodeType = CS_PTZ_CODE_TYPE.CSPCT_AXIS_ZOOM;
				break;
			case CSPTZCODE.ptzCodeMessoa_NDZ860:
				ptzCodeType = CS_PTZ_CODE_TYPE.CSPCT_MESSOA_NDZ860;
				break;
			case CSPTZCODE.ptzCodeBosch:
				ptzCodeType = CS_PTZ_CODE_TYPE.CSPCT_BOSCH;
				break;	
			case CSPTZCODE.ptzCodeCount:
				ptzCodeType = CS_PTZ_CODE_TYPE.CSPCT_COUNT;
				break;
			default:
				ptzCodeType = CS_PTZ_CODE_TYPE.CSPCT_TYPE_NULL;
				break;
			}
			// The 32-byte aux code starts at 1725, right after this one-byte flag, without
			// padding. Reads then resume at 1760, and nExtra at 1832 plus 4 bytes gives the 1836
			// total.
			bAuxCmdMode = (*((byte*)_pPTZ_CommonMsg + 1724) == 0) ? false : true; 
			MoveMemoryFromSByteArray((sbyte*)_pPTZ_CommonMsg + 1725, chAuxCmdCode);
			nAuxCmdParam1 = *((int*)((sbyte*)_pPTZ_CommonMsg + 1760));
			nAuxCmdParam2 = *((int*)((sbyte*)_pPTZ_CommonMsg + 1764));
			MoveMemoryFromSByteArray((sbyte*)_pPTZ_CommonMsg + 1768, server_name);
			nExtra = *((int*)((sbyte*)_pPTZ_CommonMsg + 1832));
		} 
		
		public uint SizeOfUnmanagedStruct() {
			return 1836;
		}
	}

	/// <summary>
	/// Reads 23 support flags as consecutive bytes starting at byte 8.
	/// </summary>
	public class CSPTZ_AutoPan {
		public bool[] AutoSupport;

		public void Init() {
			AutoSupport = new bool[23];
		}

		public unsafe void Import(PTZ_AutoPan* ptzAutoPan) {
			int i;
			//supported
			PTZ_AutoPan* pP = (PTZ_AutoPan*)((Byte*)ptzAutoPan + 8);
			for (i = 0; i < 23; i++) { 
				AutoSupport[i]= (*((Byte*)pP + i) == 0) ? false : true;
			}
		}
	}

	/// <summary>
	/// Thirteen 32-byte names start at byte 8, so name i is at 8 + 32i; for example, i=2 is at 72.
	/// The last one ends at 8 + 416 = 424, the struct size. Init must create the CSString entries
	/// first, since Import writes into their text arrays.
	/// </summary>
	public class CSPTZ_ExtraCommand {
		public CSString[] strExtCommandName;

		public void Init() {
			strExtCommandName = new CSString[13];
			for (int i = 0; i < 13; i++) {
				strExtCommandName[i] = new CSString(32);
			}			
		}

		public unsafe void Import(PTZ_ExtraCommand* ptzExtraCommand) {
			int i;
			sbyte* pP = (sbyte*)ptzExtraCommand + 8;
			for (i = 0; i < 13; i++) {
				MoveMemoryFromSByteArray((sbyte*)pP + i * 32, strExtCommandName[i].text); //char
			}			
		}

		public uint SizeOfUnmanagedStruct() {
			return 424;
		}
	}

	public class CSPTZ_RemoteOwner {
		public CSString[] strServerName;
		public int[] nEnabledPtzList;

		public void Init() {
			strServerName = new CSString[64];
			for (int i = 0; i < 64; i++) {
				strServerName[i] = new CSString(64);
			}
			nEnabledPtzList = new int[64];
		}

		/// <summary>
		/// The first 4096 bytes hold 64 names of 64 bytes each, followed by 64 ints. For i=5, the
		/// name is read at 320 and the int at 4096 + 20 = 4116.
		/// </summary>
		public unsafe void Import(PTZ_RemoteOwner* ptzRemoteOwner) {
			int i;
			byte* pP0 = (byte*)ptzRemoteOwner + 0;
			byte* pP1 = (byte*)ptzRemoteOwner + (64 * 64);

			for (i = 0; i < 64; i++) {
				MoveMemoryFromSByteArray((sbyte*)pP0+(i * 64), strServerName[i].text); //char
				nEnabledPtzList[i] = *((int*)(pP1 + 4 * i));
			}
		}
	}

	public class CSPTZ_IndicatorParams {
		public sbyte[] server_name;
		public int[] nActiveTourIndex;
		public bool[] bIntelliZoneMode;
		public bool[] bPanTiltSupport;
		
		public void Init() {
			server_name = new sbyte[64];
			nActiveTourIndex = new int[64];
			bIntelliZoneMode = new bool[64];
			bPanTiltSupport = new bool[64];
		}

		/// <summary>
		/// server_name takes bytes 8-71. nActiveTourIndex is read 64 ints behind pP2, which gives
		/// bytes 72-327. bIntelliZoneMode is stored as 4-byte ints at 328-583, and bPanTiltSupport
		/// as bytes from 584. For i=1, the reads are at 76, 332 and 585.
		/// </summary>
		public unsafe void Import(PTZ_IndicatorParams* _ptzIndicatorParams) {
			MoveMemoryFromSByteArray((sbyte*)_ptzIndicatorParams + 8, server_name);

			PTZ_IndicatorParams* pP2 = (PTZ_IndicatorParams*)((byte*)_ptzIndicatorParams + 328);//size of nActiveTourIndex = size of bIntelliZoneMode
			PTZ_IndicatorParams* pP3 = (PTZ_IndicatorParams*)((byte*)_ptzIndicatorParams + 584);
			byte temp;
			for (int i = 0; i < 64; i++) {
				
				nActiveTourIndex[i] = *((int*)pP2 - 64);//size of nActiveTourIndex=64=size of bIntelliZoneMode
				// The flag is stored natively as an int, so any nonzero int becomes true after
				// passing through temp.
				temp = (*((int*)pP2) == 0) ? (byte)0 : (byte)1;
				bIntelliZoneMode[i] = (temp == 0) ? false : true;
				bPanTiltSupport[i] = (*((byte*)pP3 + i) == 0) ? false : true;
				pP2 = (PTZ_IndicatorParams*)((byte*)pP2 + 4);
			}
		}
	}
	
	/// <summary>
	/// Describes one export session. Init sets the defaults that hold until Import overwrites every
	/// field: an exportFormat of 4, a font size of 8 and group values of -1.
	/// </summary>
	public class CSDumpDataSession {
		public int displayId;
		public int userId;
		public int sessionId;
		public int sessionType;
		public sbyte[] description;
		public sbyte[] server;
		public UInt64 channelMask;
		public int destinationType; 
		public sbyte[] destinationName;
		public int numberOfCopies; 
		public int beginTime;
		public int endTime;
		public UInt32 fccHandler;
		public int exportFormat;  
		public bool useEmbeddedText;
		public int embeddedTextAlignment;
		public UInt32 embeddedTextFont;
		public UInt32 embeddedTextColor;
		public int embeddedTextFormat; 
		public sbyte[] embeddedTextCustom;  
		public sbyte[] folderNameCDBackup; 
		public int groupID;
		public int numSessionsInGroup;
		public int ddStatus; 
		public sbyte[] embeddedTextFontName;
		public float embeddedTextFontSize;
		public int embeddedTextFontStyle; 
		
		public void Init() {
			userId = 0;
			displayId = 0;
			sessionId = 0;
			//char
			description = new sbyte[256]; 
			server = new sbyte[64];
			channelMask = 0;
			destinationType = 0; 
			destinationName = new sbyte[256];
			numberOfCopies = 0; 
			beginTime = 0;
			endTime = 0;
			fccHandler = 0;
			exportFormat = 4; 
			useEmbeddedText = false;
			embeddedTextAlignment = 0;
			embeddedTextFont = 0;
			embeddedTextColor = 0;
			embeddedTextCustom = new sbyte[512];
			embeddedTextFormat = 0; 
			//char
			folderNameCDBackup = new sbyte[128]; ;
			ddStatus = 0;
			groupID = -1;
			numSessionsInGroup = -1;
			//char
			embeddedTextFontName = new sbyte[128];
			embeddedTextFontSize = 8;
			embeddedTextFontStyle = 0;
		}

		/// <summary>
		/// The first four ints are at 0-15, followed by a 256-byte description at 16, a 64-byte
		/// server at 272, the mask at 336, the destination type at 344 and a 256-byte destination
		/// name at 348-603. Bytes 1168-1611 are not read. Unsigned fields are read as int and cast,
		/// so a negative int becomes a large UInt32 under the default unchecked context.
		/// </summary>
		public unsafe void Import(DumpDataSession* _pDumpDataSession) {
			userId = *((int*)_pDumpDataSession);
			displayId = *((int*)_pDumpDataSession + 1);
			sessionId = *((int*)_pDumpDataSession + 2);
			sessionType = *((int*)_pDumpDataSession + 3);
			MoveMemoryFromSByteArray((sbyte*)_pDumpDataSession + 16, description);
			MoveMemoryFromSByteArray((sbyte*)_pDumpDataSession + 272, server);
			MoveMemoryFromSByteArray((sbyte*)_pDumpDataSession + 348, destinationName);
			destinationType = *((int*)((sbyte*)_pDumpDataSession + 344));
			numberOfCopies = *((int*)((sbyte*)_pDumpDataSession + 604));
			channelMask = *((UInt64*)((sbyte*)_pDumpDataSession + 336));
			beginTime = *((int*)((sbyte*)_pDumpDataSession + 608));;
			endTime = *((int*)((sbyte*)_pDumpDataSession + 612));
			fccHandler = (UInt32)(*((int*)((sbyte*)_pDumpDataSession + 616)));
			exportFormat = *((int*)((sbyte*)_pDumpDataSession + 620));
			useEmbeddedText = (*((byte*)_pDumpDataSession + 624) == 0) ? false : true;
			embeddedTextAlignment = *((int*)((sbyte*)_pDumpDataSession + 628));
			embeddedTextFont = (UInt32)(*((int*)((sbyte*)_pDumpDataSession + 632)));
			embeddedTextColor = (UInt32)(*((int*)((sbyte*)_pDumpDataSession + 636)));
			embeddedTextFormat = *((int*)((sbyte*)_pDumpDataSession + 640));
			MoveMemoryFromSByteArray((sbyte*)_pDumpDataSession + 644, embeddedTextCustom);
			ddStatus = *((int*)((sbyte*)_pDumpDataSession + 1164));
			MoveMemoryFromSByteArray((sbyte*)_pDumpDataSession + 1612, folderNameCDBackup);
			groupID = *((int*)((sbyte*)_pDumpDataSession + 1740));
			numSessionsInGroup = *((int*)((sbyte*)_pDumpDataSession + 1744));
			MoveMemoryFromSByteArray((sbyte*)_pDumpDataSession + 1748, embeddedTextFontName);
			embeddedTextFontSize = *((float*)((sbyte*)_pDumpDataSession + 1876));
			embeddedTextFontStyle = *((int*)((sbyte*)_pDumpDataSession + 1880));
		}

		public uint SizeOfUnmanagedStruct() {
			return 1888;
		}
	}

	/// <summary>
	/// sessionId is at 0, displayId at 4, the 64-byte server at 8-71, the finished byte at 72 and
	/// the float progress at 76, ending at 80, the struct size.
	/// </summary>
	public class CSDumpDataSessionProgress {
		public int sessionId;
		public int displayId;
		public sbyte[] server;
		public bool sessionFinished;
		public float progress;
		
		public void Init() {
			sessionId = 0;
			displayId = 0;
			//char
			server = new sbyte[64];
			sessionFinished = false;
			progress = 0;
		}

		public unsafe void Import(DumpDataSessionProgress* _pDumpDataSessionProgress) {
			sessionId = *((int*)_pDumpDataSessionProgress);
			displayId = *((int*)_pDumpDataSessionProgress + 1);
			//char
			MoveMemoryFromSByteArray((sbyte*)_pDumpDataSessionProgress + 8, server);
			sessionFinished = (*((byte*)_pDumpDataSessionProgress + 72) == 0) ? false : true;
			progress = *((float*)((sbyte*)_pDumpDataSessionProgress + 76));;
		}
		
		public uint SizeOfUnmanagedStruct() {
			return 80;
		}
	}
}
