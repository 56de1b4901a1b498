using System;

namespace CSEnvironment
{
	#region Work mode

	/// <summary>
	/// What the client (or one view of a display) is doing. The callers name one mode in several
	/// ways; each mode has one member and its other spellings are aliases of it, so a mode set
	/// under one name is read under any other. IDLE is 0 and LIVE is 1, as the channel requests
	/// write them into CSClientChannel.wmode (0 for an unused entry, 1 for a live request).
	/// </summary>
	public enum WORK_MODE : int
	{
		IDLE = 0,
		IDLE_MODE = IDLE,
		NONE = IDLE,
		NO_MODE = IDLE,
		WM_EMPTY = IDLE,
		DO_NOTHING = IDLE,
		MAIN = IDLE,
		START = IDLE,

		LIVE = 1,
		LIVE_MODE = LIVE,
		MODE_LIVE = LIVE,
		WORK_MODE_LIVE = LIVE,
		WM_LIVE = LIVE,
		WORK_LIVE = LIVE,
		CSM_LIVE = LIVE,
		VIDEO_LIVE_STREAMING = LIVE,
		WORK_MODE_REMOTE_LIVE = LIVE,
		AS_SERVER_WORK_MODE = LIVE,
		/// <summary>The live display's mode as the display's full-screen and drawing code names it.</summary>
		CONTINUOUS_PLAY = LIVE,

		SEARCH = 2,
		MODE_SEARCH = SEARCH,
		WORK_MODE_SEARCH = SEARCH,
		SEARCH_MODE = SEARCH,
		WM_SEARCH = SEARCH,
		WORK_SEARCH = SEARCH,
		STATE_SEARCH = SEARCH,
		PLAYBACK = SEARCH,
		AS_PLAYBACK_MODE = SEARCH,
		ARCHIVE_MODE = SEARCH,
		OFFLINE = SEARCH,
		NETWORK_SEARCH = SEARCH,
		/// <summary>
		/// A display playing back recorded video: the search display, and a live view playing
		/// back in place (the window reads such a view's mode as SEARCH).
		/// </summary>
		INSTANT_SEARCH = SEARCH,
		SEARCH_INSTANT = SEARCH,
		VIDEO_PLAYBACK = SEARCH,

		RESERVED = 3,

		SETUP = 4,
		SETUP_MODE = SETUP,
		MODE_SETUP = SETUP,
		WORK_MODE_SETUP = SETUP,
		WM_SETUP = SETUP,
		CSM_SETUP = SETUP,

		CONNECTIONS_MODE = 6,
		BACKUP = 7,
		EXPORT = BACKUP,
		EXIT = 8,

		INTELLIZONE = 9,
		INTELLI_ZONE_MODE = INTELLIZONE,
		SEARCH_IZ = 10,
		WM_VSC_CONFIGURATION = 11,
		SMART_SEARCH = 12,
		MANAGEMENT = 13,
		CONTROL = 14,
		COMMAND_CENTEER = 15,
		REMOTE = 16,
		CHANNEL_STATIC = 17,
		IMAGE = 18,
		RECODING = 19,
		PREVIEW = 20,
		REALTIME_PLAYBACK_CLIENT_WORK_MODE = 23,
		WORK_MODE_NETWORK_CLIENT = 24,
		WORK_MODE_NETWORK_HOST = 25,
		PropertyUnavailable = 26,
	}

	#endregion

	#region Search

	/// <summary>
	/// State of the search playback. Idle and stopped are one state; forward and backward play,
	/// pause and the rest each have one member, the other spellings being aliases.
	/// </summary>
	public enum SEARCH_STATE : int
	{
		IDLE = 0,
		Idle = IDLE,
		E_STATE_IDLE = IDLE,
		NONE = IDLE,
		NO_STATE = IDLE,
		SEARCH_NONE = IDLE,
		SEARCH_STATE_NONE = IDLE,
		NO_SEARCH = IDLE,
		STOP = IDLE,
		STOPPED = IDLE,
		STATE_STOPPED = IDLE,
		SS_STOP = IDLE,
		SS_STOP_SEARCH = IDLE,
		/// <summary>A time search stopped on a frame (the still frame can be printed).</summary>
		IS_ON_TIME_SEARCH = IDLE,

		PLAY = 1,
		PLAYING = PLAY,
		PLAY_BACK = PLAY,
		STATE_RUNNING = PLAY,
		Play_FW = PLAY,
		Forward = PLAY,
		E_STATE_FORWARD = PLAY,
		SEARCH_STATE_FORWARD = PLAY,
		SEARCH_STATE_FW = PLAY,
		SS_FAST_FORWARD = PLAY,
		SEARCH_FAST_FORWARD = PLAY,

		REWINDING = 2,
		Backward = REWINDING,
		E_STATE_BACKWARD = REWINDING,
		SEARCH_STATE_BW = REWINDING,
		SEARCH_STATE_REWIND = REWINDING,
		SS_FAST_BACKWARD = REWINDING,
		SEARCH_FAST_BACKWARD = REWINDING,

		PAUSE = 3,
		SEARCH_STATE_PAUSE = PAUSE,
		STATE_PAUSED = PAUSE,

		PLAY_BACK_URGENT = 4,
		FINISHED = 5,
		NO_ARCHIVE_DATA = 6,
	}

	/// <summary>
	/// Search request modes; the value goes to the engine as the mode byte of a search message.
	/// (The sensor/motion search list has its own SEARCH_MODE in 004's CSM_search.)
	/// </summary>
	public enum SEARCH_MODE : int
	{
		/// <summary>Each channel follows its own tracker.</summary>
		NORMAL_MODE = 0,
		INDIVIDUAL_TRACK = NORMAL_MODE,
		CHANNEL_TRACKER = NORMAL_MODE,
		TIME_SEARCH_LOCAL_TIME = NORMAL_MODE,

		/// <summary>All channels follow the global tracker.</summary>
		GLOBAL_MODE = 1,
		GLOBAL_TRACK = GLOBAL_MODE,
		GLOBAL_TRACKER = GLOBAL_MODE,
		TIME_SEARCH_GLOBAL_TIME = GLOBAL_MODE,

		REQUEST_VIDEO_FORWARD = 2,
		TIME_SEARCH_REMOTE = 3,
	}

	/// <summary>
	/// Instant search speeds. The order is the one of the 1-based speed table in
	/// Display.UpdateInstantSpeed, which follows this enum: NOT_CHANGED is the default 0.
	/// </summary>
	public enum PLAYBACK_SPEED : int
	{
		PLAYBACK_SPEED_NOT_CHANGED = 0,
		PLAYBACK_SPEED_X40,
		PLAYBACK_SPEED_X30,
		PLAYBACK_SPEED_X20,
		PLAYBACK_SPEED_X10,
		PLAYBACK_SPEED_X1,
		PLAYBACK_SPEED_X2,
		PLAYBACK_SPEED_X4,
		PLAYBACK_SPEED_X8,
		/// <summary>Shown as 16X, the step after 8X.</summary>
		PLAYBACK_SPEED_NORMAL,
		PLAYBACK_SPEED_REWIND1,
		PLAYBACK_SPEED_REWIND2,
		PLAYBACK_SPEED_REWIND3,
		PLAYBACK_SPEED__128X,

		SPEED_FWD_PLAY = PLAYBACK_SPEED_X1,
		PLAYBACK_SPEED__16X = PLAYBACK_SPEED_NORMAL,
	}

	/// <summary>
	/// Filters applied to a paused search frame. The MainForm button names (PLUS_/MINUS_..._MODE)
	/// are aliases of the steps the display handles.
	/// </summary>
	public enum TYPEPROCESSINGIMAGE_ONSEARCH : int
	{
		/// <summary>No filter: the frame as recorded.</summary>
		IPONSEARCH_CLEAN = 0,
		SUB_BRIGHT,
		ADD_BRIGHT,
		SUB_CONTRAST,
		ADD_CONTRAST,
		SUB_DESKEW,
		ADD_DESKEW,
		SUB_SMOOTH,
		ADD_SMOOTH,
		SUB_SHARP,
		ADD_SHARP,
		SUB_GAMMA,
		ADD_GAMMA,
		SUB_NOISE_REDUCTION,
		ADD_NOISE_REDUCTION,
		ROTATE90,
		RETORE_TO_DEFAULT_STATUS,

		MINUS_BRIGHTNESS_MODE = SUB_BRIGHT,
		PLUS_BRIGHTNESS_MODE = ADD_BRIGHT,
		MINUS_CONTRAST_MODE = SUB_CONTRAST,
		PLUS_CONTRAST_MODE = ADD_CONTRAST,
		DESKEW_LEFT = SUB_DESKEW,
		DESKEW_RIGHT = ADD_DESKEW,
		SMOOTH_MODE = ADD_SMOOTH,
		SHARPEN_MODE = ADD_SHARP,
		MINUS_GAMMA_MODE = SUB_GAMMA,
		PLUS_GAMMA_MODE = ADD_GAMMA,
		NOISE_REDUCTION = ADD_NOISE_REDUCTION,
		ROTATION_MODE = ROTATE90,
		RESET_MODE = RETORE_TO_DEFAULT_STATUS,
	}

	#endregion

	#region Video

	/// <summary>
	/// Analog video standard. NTSC is 0 and PAL 1, as the system configuration's PAL flag has it.
	/// </summary>
	public enum ANALOG_VIDEO_INPUT_STANDARD : int
	{
		INVALID = -1,
		INVALID_VIDEO_STANDARD = INVALID,
		NONE = INVALID,
		UNKNOWN = INVALID,

		NTSC = 0,
		NTSC_STANDARD = NTSC,
		NTSC525_60 = NTSC,
		NTSC_60 = NTSC,
		NTSC_M = NTSC,
		VIDEOINPUTSTANDARD_NTSC = NTSC,

		PAL = 1,
		PAL_STANDARD = PAL,
		PAL_50 = PAL,
		PAL625_50_25 = PAL,
		VIDEOINPUTSTANDARD_PAL = PAL,
		VIS_PAL = PAL,

		/// <summary>Count of the standards above; not a standard.</summary>
		VIDEO_STANDARDS_NUMBER = 2,
		/// <summary>Standard detected from the signal.</summary>
		Auto = 3,
	}

	/// <summary>
	/// Pixel format of the raw frames the engine hands over; the values are the FOURCC codes.
	/// </summary>
	public enum RAW_VIDEO_DATA_FOURCC : uint
	{
		YUY2 = 0x32595559,
		YUV422_YUY2 = YUY2,
		RVD_YUV422_YUYV = YUY2,
		DEFAULT = YUY2,

		RVD_YUV420_NV12 = 0x3231564E,
	}

	/// <summary>
	/// Resolution of a frame or of what a view shows, one byte wide (the raw frame header holds
	/// it in one byte). 0 is "no video / invalid" under all its spellings (a view of 0 draws no
	/// frame; NO_VIDEO, a view awaiting its first frame, is apart), 255 a deactivated view. IP
	/// camera resolutions are 1 to 63, since a camera's supported resolutions are a 64-bit mask
	/// indexed by value. The analog capture inputs (VIDEO_INPUT_*) and the recording
	/// sizes (VDR_*, D1 family) follow.
	/// </summary>
	public enum VIDEO_DATA_RESOLUTION : byte
	{
		VIDEO_RESOLUTION_NONE = 0,
		NONE = VIDEO_RESOLUTION_NONE,
		NONE_VIDEO_DATA_RESOLUTION = VIDEO_RESOLUTION_NONE,
		VIDEO_DATA_RESOLUTION_0 = VIDEO_RESOLUTION_NONE,
		VIDEO_RESOLUTION_EMPTY = VIDEO_RESOLUTION_NONE,
		VIDEO_DATA_RESOLUTION_NA = VIDEO_RESOLUTION_NONE,
		INVALID = VIDEO_RESOLUTION_NONE,
		INVALID_RESOLUTION = VIDEO_RESOLUTION_NONE,
		DATA_RESOLUTION_INVALID = VIDEO_RESOLUTION_NONE,
		VDR_Invalid = VIDEO_RESOLUTION_NONE,
		VDR_INVALID = VIDEO_RESOLUTION_NONE,
		VDR_NONE = VIDEO_RESOLUTION_NONE,
		UNKNOWN = VIDEO_RESOLUTION_NONE,
		Unknown = VIDEO_RESOLUTION_NONE,
		VIDEO_RESOLUTION_UNKNOWN = VIDEO_RESOLUTION_NONE,
		NOT_STARTED = VIDEO_RESOLUTION_NONE,
		NOT_CONNECTED = VIDEO_RESOLUTION_NONE,

		#region IP camera resolutions (1 to 63)
		RESOLUTION_AUTO = 1,
		LIVE_VGA_4_3,
		LIVE_SVGA_4_3,
		LIVE_SVGA_HD,
		LIVE_XGA_4_3,
		LIVE_XGA_HD,
		LIVE_640x360,
		LIVE_480x360,
		LIVE_480x270,
		LIVE_320x180,
		LIVE_HQ_RD,
		LIVE_240x135,
		LIVE_RD_HD,
		LIVE_SXGA_5_4,
		LIVE_SXGA_15_10,
		LIVE_UXGA_4_3,
		LIVE_UXGA_16_10,
		LIVE_QXGA_4_3,
		LIVE_WQXGA_16_10,
		LIVE_WQXGA_4_3,
		LIVE_WQXGA_WIDE,
		LIVE_720P,
		RESOLUTION_1080P,
		LIVE_640x480,
		LIVE_SD_DVD,
		LIVE_SD_Full,
		LIVE_640x240,
		LIVE_SIF_DVD,
		LIVE_SIF_Full,
		LIVE_320x240,
		LIVE_320x240i,
		LIVE_640x240i,
		LIVE_640x480i,
		RecordedOnly_320x240,
		RecordedOnly_CIF,
		RecordedOnly_360x240,
		RecordedOnly_160x120,
		RecordedOnly_QCIF,
		RecordedOnly_180x120,
		RecordedOnly_320x240i,
		VIDEO_RESOLUTION_SD = LIVE_SD_Full,
		#endregion

		#region Analog capture inputs
		VIDEO_INPUT_NTSC_0 = 64,
		VIDEO_INPUT_NTSC_1,
		VIDEO_INPUT_NTSC_2,
		VIDEO_INPUT_NTSC_3,
		VIDEO_INPUT_PAL_0,
		VIDEO_INPUT_PAL_1,
		VIDEO_INPUT_PAL_2,
		VIDEO_INPUT_PAL_3,
		VIDEO_INPUT_SECAM_0,
		VIDEO_INPUT_SECAM_1,
		VIDEO_INPUT_SECAM_2,
		VIDEO_INPUT_SECAM_3,
		VIDEO_INPUT_NTSC_0_4CH,
		VIDEO_INPUT_NTSC_1_4CH,
		VIDEO_INPUT_NTSC_2_4CH,
		VIDEO_INPUT_NTSC_3_4CH,
		VIDEO_INPUT_PAL_0_4CH,
		VIDEO_INPUT_PAL_1_4CH,
		VIDEO_INPUT_PAL_2_4CH,
		VIDEO_INPUT_PAL_3_4CH,
		VIDEO_INPUT_D1,
		VIDEO_INPUT_2_D1_INTERLEACED,
		VIDEO_INPUT_4_D1_INTERLEACED,
		VIDEO_INPUT_8_D1_INTERLEACED,
		VIDEO_INPUT_D1_4CH,
		VIDEO_INPUT_2_D1_INTERLEACED_4CH,
		VIDEO_INPUT_4_D1_INTERLEACED_4CH,
		VIDEO_INPUT_D1_50,
		VIDEO_INPUT_2_D1_INTERLEACED_50,
		VIDEO_INPUT_4_D1_INTERLEACED_50,
		VIDEO_INPUT_8_D1_INTERLEACED_50,
		VIDEO_INPUT_D1_4CH_50,
		VIDEO_INPUT_2_D1_INTERLEACED_4CH_50,
		VIDEO_INPUT_4_D1_INTERLEACED_4CH_50,
		VIDEO_INPUT_VGA_800_600,
		VIDEO_INPUT_VGA_1024_768,
		VIDEO_INPUT_VGA_1280_1024,
		VIDEO_INPUT_VGA_75HZ_800_600,
		VIDEO_INPUT_VGA_75HZ_1024_768,
		VIDEO_INPUT_VGA_75HZ_1280_1024,
		VIDEO_INPUT_VGA_100HZ_800_600,
		VIDEO_INPUT_VGA_100HZ_1024_768,
		VIDEO_INPUT_VGA_100HZ_1280_1024,
		#endregion

		#region Recording sizes
		VDR_FULL_RESOLUTION = 128,
		VDR_THREEQUARTER_RESOLUTION,
		VDR_HALF_RESOLUTION,
		VDR_QUARTER_RESOLUTION,
		VDR_HALF_VERTICAL,
		VDR_640x480,
		VDR_640x240_1CHIP,
		D1_NTSC,
		D1_PAL,
		HALF_D1_NTSC,
		HALF_D1_PAL,
		HALF_HALF_D1_NTSC,
		HALF_HALF_D1_PAL,
		HD_0,
		#endregion

		#region Display kinds
		NORMAL = 160,
		DEFAULT_RESOLUTION,
		SAME_AS_PRIMARY,
		STAMP,
		THUMBNAIL,
		/// <summary>A view placed before its video's size is known (a backup clip's camera).</summary>
		NOT_SPECIFIE,
		/// <summary>
		/// A view switched between live and playback, until the new mode's first frame: its text
		/// is not drawn, and the frame's resolution takes its place.
		/// </summary>
		NO_VIDEO,
		/// <summary>
		/// A placed view whose screen was cleared as its views were put back (a recorder's, after a
		/// backup clip), until its next frame.
		/// </summary>
		ERASED,
		/// <summary>Any resolution; like INVALID, nothing is drawn for it.</summary>
		VDR_ANY = 254,
		#endregion

		/// <summary>A deactivated view; also the bound below which a frame size is known.</summary>
		VIDEO_DATA_RESOLUTION_255 = 255,
		FRAME_RESOLUTION_VIDEO_0x0 = VIDEO_DATA_RESOLUTION_255,
		FR_MAX = VIDEO_DATA_RESOLUTION_255,
	}

	#endregion
}
