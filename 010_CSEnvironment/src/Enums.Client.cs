using System;

namespace CSEnvironment
{
	#region Connections

	/// <summary>
	/// What a change of the connection tree asks the main window to do.
	/// </summary>
	public enum CONNECTION_ACTION : int
	{
		CONNECT = 0,
		RECONNECT,
		UPDATE_SERVER,
		SORT_SERVER,
		CONNECT_GROUP,
		ADD_GROUP,
		UPDATE_GROUP,
		SORT_GROUP,
		UPDATE_SUB_FOLDERS,
		CONNECT_GROUP_VERSION2,
		ADD_GROUP_VERSION2,
		UPDATE_GROUP_VERSION2,
		SORT_GROUP_VERSION2,
		LOAD_GROUP_ITEM,
		UPDATE_SUB_FOLDERS_VERSION2,
		UNLOAD_GROUP_ITEM,
		CONNECT_CHANNEL,
		ADD_CHANNEL,
		UPDATE_CHANNEL,
		SORT_CHANNEL,
		ADD_MULTIPLE_CONNECTION_TIMEOUT_TIMER,
		CONNECT_REQUEST,
		DISCONNECT_REQUEST,
		FORCE_DISCONNECT_REQUEST,
		CLEAR_SERVER_CREDENTIALS,
		SET_SELECTED_NODE_IN_TREE,
		STOP_RUNNING_SESSIONS,
		NETWORK_SERVER_NAME_CHANGED,
		SET_SKIP_FOCUS,
	}

	/// <summary>
	/// Video standard a login asks the recorder for; NONRTN when the first server decides.
	/// </summary>
	public enum VIDEO_MODE : int
	{
		NTSC = 0,
		PAL = 1,
		NONRTN = 2,
	}

	/// <summary>
	/// Bits of a user's system privileges (CSChannelConfigList.userPrivilege).
	/// </summary>
	[Flags]
	public enum SYSTEMPRIVILEDGE : int
	{
		SYS_SEARCH_PRIVILEDGE = 0x0001,
		SYS_SETTING_PRIVILEDGE = 0x0002,
		SYS_PAC_PRIVILEDGE = 0x0004,
	}

	/// <summary>
	/// Kind of an IP video server found on the network (the device type of a discovery reply).
	/// </summary>
	public enum DEVICE_TYPE : int
	{
		DEV_ANNEXXUS301 = 1,
		DEV_ANNEXXUS301_C,
		DEV_ANNEXXUS301_C_PLUS,
		DEV_ANNEXXUS301CP2M,
		DEV_ANNEXXUS304,
		DEV_ANNEXXUS316,
	}

	#endregion

	#region Setup

	/// <summary>
	/// A setup page, as the index of its entry in the setup category of a user's permissions,
	/// which follows the order of the setup tabs (hardware 0, motion, user management, schedule,
	/// site information, video, system, storage, e-map 8, logs, intelli-guard 10,
	/// communication, text overlay 12, e-mail, intelli-zone 14, IP cameras 15, MineNia 16,
	/// vision count 17, server information, recording display, ruler 20).
	/// </summary>
	public enum SETUP_OPERATION : int
	{
		SETUP_OP_EMAP = 8,
		SETUP_OP_INTELLIGUARD = 10,
		SETUP_OP_TEXT_OVERLAY = 12,
		SETUP_OP_INTELLIZONE_AUX = 14,
		SETUP_OP_IPCAMERASETTINGS = 15,
		SETUP_OP_MINENIASETUP = 16,
		SETUP_OP_INOUT_FUNCTIONS = 17,
		SETUP_OP_RULER = 20,
	}

	/// <summary>
	/// Version of the recorder settings a system setup file is compatible with.
	/// </summary>
	public enum CSCOMPATIBLE_VERSION : int
	{
		I3DVR_1_0_3 = 0,
	}

	#endregion

	#region Analytics

	/// <summary>
	/// Shape of an analytics zone. On the display an area is a rectangle (0) or a polygon (1);
	/// in the recorder's settings (polygonType) 0 is an area/polygon and 1 a line segment or a
	/// condition polygon.
	/// </summary>
	public enum SOLBENEX_POLYGON_TYPE : int
	{
		SOLBENEX_POLYGON_UNKNOWN = -1,
		SOLBENEX_RECT = 0,
		SOLBENEX_POLY = 1,

		POLYGON = 0,
		LINESEGMENT = 1,
		SOLBENEX_AREA_POLYGON = 0,
		SOLBENEX_CONDITION_POLYGON = 1,
	}

	/// <summary>
	/// Shape of a drawn analytics zone (VisionCountParams.nType).
	/// </summary>
	public enum SOLBENEX_SHAPE : int
	{
		RECTANGLE = SOLBENEX_POLYGON_TYPE.SOLBENEX_RECT,
	}

	/// <summary>
	/// Direction of a counting line.
	/// </summary>
	public enum SOLBENEX_LINE_TYPE : int
	{
		SOLBENEX_LINE_ENTER = 0,
		SOLBENEX_LINE_EXIT = 1,
	}

	/// <summary>
	/// What the zone editor draws next, and where a zone's name is placed.
	/// </summary>
	public enum SOLBENEX_DRAW_OPTION : int
	{
		SOLBENEX_DRAW_UNKNOWN = -1,
		SOLBENEX_DRAW_RECTANGLE = 0,
		SOLBENEX_DRAW_POLYGON,
		DL_SOLBENEX_DOWN_RIGHTEST,
		DL_SOLBENEX_DOWN_RIGHTDOWN,
	}

	/// <summary>
	/// Role of a vision count region. The direction function names the same three roles
	/// safe / belonging to a suspect / suspect; they are drawn in the same red, yellow and green.
	/// </summary>
	public enum VSC_TYPE_REGION : int
	{
		UNKNOWN = -1,
		SCT_REG_NONE = UNKNOWN,

		FIELD_OF_INTEREST = 0,
		VSC_TYPE_REGION_SAFE = FIELD_OF_INTEREST,
		ALARM_REGION = 1,
		VSC_TYPE_REGION_BELONG_SUSPECT = ALARM_REGION,
		RESOURCE_MONITOR = 2,
		VSC_TYPE_REGION_SUSPECT = RESOURCE_MONITOR,

		/// <summary>A region a drive-through channel counts on.</summary>
		VSC_REGION_USED = 3,
	}

	#endregion

	#region Search

	/// <summary>
	/// Direction byte of a search jump request.
	/// </summary>
	public enum SEARCH_DIRECTION : int
	{
		SEARCH_FORWARD = 0,
		SEARCH_BACKWARD = 1,
		SEARCH_PRECISE = 2,
	}

	/// <summary>
	/// Steps of the search frame delay slider (1 to 13; step 6 plays in real time, 1X).
	/// </summary>
	public enum PLAY_STEP : int
	{
		REALTIME = 6,
	}

	/// <summary>
	/// Zoom levels of the time search bar, widest first. A newly connected server's search
	/// settings take the level as their playback delay, so the whole day (24 hours) is the search
	/// delay slider's real-time step (6, within its range 1 to 13).
	/// </summary>
	public enum TIME_SEARCH_LEVELS : int
	{
		hours_24 = 6,
	}

	/// <summary>
	/// How the time search bar divides its span.
	/// </summary>
	public enum TIME_DIVIDER_MODE : int
	{
		Startup = 0,
	}

	#endregion
}
