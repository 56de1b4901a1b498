/*
 * Shared vocabulary for the video display. It holds delegates for channel, layout, timer and
 * per-thread events, action codes for display, instant search, rotation and trackers, overlay
 * resolution constants, and small structs for client channels and ruler trackers. Many enums put
 * other names after their last counted member. Those names equal earlier values, so COUNT stays
 * the number of distinct codes, and a switch can hold only one case label per value.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

using CSEnvironment;

namespace GraphicControls.Controls.PELBETRO_Specific.Video_Display
{
	#region DELEGATES AND EVENTS
	public delegate void DisplayActiveChannelHandler( int index );
	/// <summary>
	/// Takes an array, so one call can carry the events of several channel nodes.
	/// </summary>
	internal delegate void ChannelNodeEventHandler( object Sender, ChannelNodeEventArgs[] e );
	public delegate void FullScreenChangedEventHandler( object Sender, System.EventArgs e );
	public delegate void LayoutChangedEventHandler( object Sender, LayoutChangedEventArgs e );
	internal delegate void ThreadSetDateFormatDelegate( object sender, DateTimeFormatEventArgs e );
	#endregion


	#region ENUMERATIONS
	/// <summary>
	/// COUNT is 16, from NONE 0 through CHANGE_VIEW_NUMBER 15.
	/// </summary>
	public enum DISPLAY_ACTION	{ 
									NONE = 0,
									RAW_VIDEO, OVERLAY_UPDATE, SCREENS_SWITCHED, 
									SURFACES_RECOVERED, OVERLAY_RESTORE, SET_FS_IMAGE_BUFFER, 
									CLEAR_ALL_INSTANT_SEARCH_INTERVALS,SET_DMA_RESOLUTION,
									SCREENS_SWITCHED_FULLSCREEN, SET_INSTANT_SEARCH_STATE,
									CLEAR_MOTION_DETECTION_RECTS, UPDATE_RECORDING_DISPLAY_INFO,
									DIGITAL_ZOOM, OVERLAY_CLEAN, CHANGE_VIEW_NUMBER,
									COUNT,
									// The main window's spellings.
									CHANGE_LAYOUT = SCREENS_SWITCHED, DISPLAY_CHANGE_LAYOUT = SCREENS_SWITCHED,
									DISPLAY_CHANGED = SCREENS_SWITCHED, FULLSCREEN = SCREENS_SWITCHED_FULLSCREEN,
									DISPLAY_ACTION_UPDATE_VIEW = CHANGE_VIEW_NUMBER, DIGITALZOOM_RESET = DIGITAL_ZOOM
								}; 

	/// <summary>
	/// COUNT is 4, from NONE 0 through SWITCH_DIGITAL_OPTICAL 3.
	/// </summary>
	internal enum CHANNEL_POPUP_ACTION	{ NONE = 0, SWITCH_SEARCH_LIVE, DISABLE, SWITCH_DIGITAL_OPTICAL, COUNT };

	/// <summary>
	/// Values run from 0 to 7 in declaration order, with TRACKER_NONE as the zero default.
	/// </summary>
	public enum DIZ_ACTION { TRACKER_NONE = 0, TRACKER_NEW, TRACKER_SELECTED, TRACKER_RESIZED, TRACKER_FOCUSED, TRACKER_RESELECTED_FROM_DELECT, TRACKER_REMOVED, TRACKER_DESELECTED };
	public enum CALLENOR		{	STRETCH = 0,	FIT		= 1,	ZOOM		= 2		};
	/// <summary>
	/// Values are explicit, so reordering the members keeps each code.
	/// </summary>
	public enum MSG_DMA_LAYOUT	{	MSG_DMA_START	= 0,	MSG_DMA_STOP	= 1, MSG_DMA_CHANGE_MODE = 2, MSG_DMA_FULL_SCREEN = 3, MSG_DMA_INITIALIZE = 4 };
	/// <summary>
	/// There are only three distinct states: 0, 1 and 2. STANDSTILL, NORMAL and CONFORM are 0.
	/// LOADED, PLAY and STATE_SEARCHING_V_I_FRAME are 1. STATE_SEARCHING_I_FRAME_ONLY is 2.
	/// </summary>
	public enum DISPLAY_INSTANT_SEARCH_STATE	{ 
													STOPPED = 0,
													PLAYING_FW, PLAYING_BW,
													STANDSTILL = STOPPED, LOADED = PLAYING_FW,
													NORMAL = STOPPED, CONFORM = STOPPED, PLAY = PLAYING_FW,
													STATE_SEARCHING_V_I_FRAME = PLAYING_FW, STATE_SEARCHING_I_FRAME_ONLY = PLAYING_BW   }; 

	/// <summary>
	/// The instant time line panel's actions, under the main window's names too: a click on the bar
	/// starts the view's playback at the tracker (START_HIGHER_FRAMERATE), Play goes on from the last
	/// frame shown (FORCE_TO_START_SMART_SEARCH), Stop stops the transfer (STOP_HIGHER_FRAMERATE).
	/// </summary>
	public enum DISPLAY_INSTANT_SEARCH_ACTION	{ NONE = 0,
		/// <summary>
		/// There are eight distinct values, NONE 0 through UPDATE_HIGHER_FRAMERATE_TIME 7, with no
		/// COUNT member. The names after them reuse 1, 2, 3, 5 and 6.
		/// </summary>
		EXPORT_SELECTION, TRACKER_POSITION_CHANGED, PLAY_FW, PLAY_BW, STOP, CONTINUOUS_PLAYBACK_PRECISE_TIME,
		UPDATE_HIGHER_FRAMERATE_TIME,
		START_HIGHER_FRAMERATE = TRACKER_POSITION_CHANGED, FORCE_TO_START_SMART_SEARCH = PLAY_FW, STOP_HIGHER_FRAMERATE = STOP,
		CHANGED_POSITION = TRACKER_POSITION_CHANGED, CHANGED_PLAYBACK = CONTINUOUS_PLAYBACK_PRECISE_TIME,
		EXCUTE_BACKUP = EXPORT_SELECTION, CONTINUOUS_SEARCH_FROM_HERE = CONTINUOUS_PLAYBACK_PRECISE_TIME };
	/// <summary>
	/// COUNT is 4. D3DIMAGE is 1. GDI and BLT_METHOD_SIMPLE are 2. GDI_BYPASS_OSD is 3.
	/// </summary>
	public enum BLT_METHOD						{ NONE = 0,
		OVERLAY, RGB_REGULAR, RGB_MMX, COUNT,
		D3DIMAGE = OVERLAY, GDI = RGB_REGULAR, BLT_METHOD_SIMPLE = RGB_REGULAR, GDI_BYPASS_OSD = RGB_MMX };
	/// <summary>
	/// MEMCPY is 1, DMA is 2 and COUNT is 3. NONE stays 0.
	/// </summary>
	public enum OVERLAY_BLT_MODE				{ NONE = 0,
		MEMCPY = 1, DMA, COUNT }; 

	public enum TRACKER_ACTION { TRACKER_ADD = 0,	TRACKER_CHANGE,		TRACKER_REMOVE };
	#endregion


	#region Structures
	
	/// <summary>
	/// default(InstantSearchSpeed) leaves Server null and CurrentSpeed zero-valued. As a struct,
	/// each read from a collection is a copy.
	/// </summary>
	public struct InstantSearchSpeed
	{
		public string Server;
		public PLAYBACK_SPEED CurrentSpeed;
	}

	/// <summary>
	/// A value type: change a copy's fields and store it back, or the change is lost.
	/// </summary>
	public struct ClientChannel
	{
		//Channel index
		public int ChannelIndex;
		//Address of the server that the client channel connects to
		public string Server;
		//Information about the capture card that the client connects to
		public WORK_MODE WorkMode;
	}

	#endregion


	#region Structure and Constants
	public enum DISPLAY_RATIO { 
								NONE = 0,
								FIVE_2_FOUR, 
								FOUR_2_THREE, 
								THREE_2_TWO, 
								/// <summary>
								/// COUNT is 4. An array sized by it has index 0 for NONE, and the
								/// three ratios sit at 1 to 3.
								/// </summary>
								COUNT,
								// The main window's spellings: its NTSC ratio, its PAL 4:3 and its wide ratio, as
								// OverlayRestore pairs them with the video standard.
								RATIO_4_3 = FIVE_2_FOUR, RATIO_4x3 = FIVE_2_FOUR, RATIO_1_1_33 = FOUR_2_THREE,
								RATIO_16_9 = THREE_2_TWO, RATIO_16x9 = THREE_2_TWO }; 

	/// <summary>
	/// All members are constants. The ×2, ×3 and ×4 sizes are the CIF sizes multiplied: PAL 360×288
	/// gives 720×576, 1080×864 and 1440×1152, and NTSC 320×240 gives 640×480, 960×720 and 1280×960.
	/// Both maxima equal the NTSC ×4 size. At YUV_PIXEL_SIZE bytes per pixel, a 1280×960 frame
	/// takes 1280 × 960 × 2 = 2,457,600 bytes.
	/// </summary>
	public struct OVERLAY_PROPERTIES
	{
		//Design resolution
		public const int		PAL_WIDTH_CIF	= 360;
		public const int		PAL_HEIGHT_CIF	= 288;
		public const int		NTSC_WIDTH_CIF	= 320;
		public const int		NTSC_HEIGHT_CIF	= 240;

		//Maximum playback resolution A
		public const int		NTSC_OVERLAY_MAX_FRAME_WIDTH  = 1280;
		public const int		NTSC_OVERLAY_MAX_FRAME_HEIGHT = 960;
		
		//Maximum playback resolution B
		public const int		PAL_OVERLAY_MAX_FRAME_WIDTH	= 1280;
		public const int		PAL_OVERLAY_MAX_FRAME_HEIGHT= 960;

		//Playback resolution x2
		public const int		PAL_WIDTH_X2				= 720;
		public const int		PAL_HEIGHT_X2				= 576;
		public const int		NTSC_WIDTH_X2				= 640;
		public const int		NTSC_HEIGHT_X2				= 480;

		//Playback resolution x3
		public const int		PAL_WIDTH_X3				= 1080;
		public const int		PAL_HEIGHT_X3				= 864;
		public const int		NTSC_WIDTH_X3				= 960;
		public const int		NTSC_HEIGHT_X3				= 720;

		//Playback resolution x4
		public const int		PAL_WIDTH_X4				= 1440;
		public const int		PAL_HEIGHT_X4				= 1152;
		public const int		NTSC_WIDTH_X4				= 1280;
		public const int		NTSC_HEIGHT_X4				= 960;

		//Overlay pixel size
		public const int		YUV_PIXEL_SIZE				= 2;
	}
	#endregion


	#region ENUMERATIONS
	/// <summary>
	/// This is int-based, while Time_Search has a byte-based RECORD_TYPE with the same bit values.
	/// Code that sees both needs namespace qualification and a cast between them. SENSOR_MOTION is
	/// 0x2 | 0x4 = 0x6.
	/// </summary>
	public enum RECORD_TYPE { EMPTY		= 0x0,	CONTINUOUS	= 0x1,	SENSOR	= 0x2,	MOTION	= 0x4,
								PREALARM		= 0x8,	WATERMARK		= 0x10,	AUDIO	= 0x20,	EMERGENCY   = 0x07,
								SENSOR_MOTION	= SENSOR | MOTION }; 

	/// <summary>
	/// The explicit values 0 to 9 are the only distinct layouts. Every later name maps onto one of
	/// them; for example, LAYOUT_3x3, DIV_9 and THREE_THREE are all 2. Enum.GetValues returns
	/// shared values more than once, so loop from 0 to 9 to visit each layout once.
	/// </summary>
	public enum DISPLAY_LAYOUT	{	CHANNELS_4			= 0,
											CHANNELS_6			= 1,	CHANNELS_9	= 2,	
											CHANNELS_10			= 3,	CHANNELS_13	= 4,
											CHANNELS_16			= 5,	CHANNELS_25	= 6,	
											CHANNELS_36			= 7,	CHANNELS_64	= 8,
								 			CHANNELS_FULL_SCREEN = 9,
								// The main window's spellings (LAYOUT_SPECIAL: the 2 large + 8 small screens).
								DISPLAY_LAYOUT_4 = CHANNELS_4, DISPLAY_LAYOUT_6 = CHANNELS_6, DISPLAY_LAYOUT_9 = CHANNELS_9,
								DISPLAY_LAYOUT_10 = CHANNELS_10, DISPLAY_LAYOUT_13 = CHANNELS_13, DISPLAY_LAYOUT_16 = CHANNELS_16,
								DISPLAY_LAYOUT_25 = CHANNELS_25, DISPLAY_LAYOUT_36 = CHANNELS_36, DISPLAY_LAYOUT_64 = CHANNELS_64,
								DISPLAY_LAYOUT_FULL = CHANNELS_FULL_SCREEN, DISPLAY_LAYOUT_1X1NOMENU = CHANNELS_FULL_SCREEN,
								DISPLAY_LAYOUT_PANORAMA = CHANNELS_FULL_SCREEN, DISPLAY_SINGLE_FULLSIZE = CHANNELS_FULL_SCREEN,
								LAYOUT_4 = CHANNELS_4, LAYOUT_6 = CHANNELS_6, LAYOUT_9 = CHANNELS_9, LAYOUT_10 = CHANNELS_10,
								LAYOUT_13 = CHANNELS_13, LAYOUT_16 = CHANNELS_16, LAYOUT_25 = CHANNELS_25,
								LAYOUT_PANORAMA = CHANNELS_FULL_SCREEN, LAYOUT_SINGLE = CHANNELS_FULL_SCREEN, LAYOUT_MAX = CHANNELS_FULL_SCREEN,
								LAYOUT_1x1 = CHANNELS_FULL_SCREEN, LAYOUT_2x2 = CHANNELS_4, LAYOUT_3x3 = CHANNELS_9, LAYOUT_4x4 = CHANNELS_16,
								LAYOUT_5x5 = CHANNELS_25, LAYOUT_6x6 = CHANNELS_36, LAYOUT_7x7 = CHANNELS_64, LAYOUT_SPECIAL = CHANNELS_10,
								LAYOUT_TIMELAPSE = CHANNELS_4, FULLSCREEN = CHANNELS_FULL_SCREEN, FULL = CHANNELS_FULL_SCREEN,
								SINGLE_SCREEN = CHANNELS_9, SQUARE_4 = CHANNELS_4, PIP_1_PLUS_5 = CHANNELS_6,
								DIV_9 = CHANNELS_9, DIV_16 = CHANNELS_16, TWO_TWO = CHANNELS_4, THREE_THREE = CHANNELS_9,
								FOUR_FOUR = CHANNELS_16, SIX_FIVE = CHANNELS_6, MULTI_SCREEN_10 = CHANNELS_10,
								MULTI_SCREEN_16 = CHANNELS_16, MULTI_SCREEN_32 = CHANNELS_36, MULTI_SCREEN_BEST = CHANNELS_64,
								THUMBNAIL_64 = CHANNELS_64 };

	/// <summary>
	/// Values run from ROTATE_START 0 through RESET_DEFAULT_VIEWS 7. RA_RESET_SEARCHCOMMAND and
	/// SET_REFERENCE are also 7.
	/// </summary>
	public enum ROTATE_ACTION	{	ROTATE_START = 0, 				ROTATE_PAUSE = 1, ROTATE_STOP = 2, 
										ROTATE_TIME, 					ROTATE_CHANGE_MODE, 
										ROTATE_UPDATE_LAST_DIVISION, 	ROTATE_LOAD_LAST_DIVISION, RESET_DEFAULT_VIEWS,
										RA_RESET_SEARCHCOMMAND = RESET_DEFAULT_VIEWS, SET_REFERENCE = RESET_DEFAULT_VIEWS}; 
	/// <summary>
	/// Bit 0 is right, bit 1 bottom, so the single sides combine: TOP | RIGHT is TOP_RIGHT.
	/// </summary>
	public enum DRAW_CONNER		{ TOP_LEFT	= 0, TOP_RIGHT = 1, BOTTOM_LEFT = 2, BOTTOM_RIGHT = 3,
									/// <summary>
									/// BOTTOM | RIGHT is 2 | 1 = 3, which is BOTTOM_RIGHT. TOP and
									/// LEFT are 0, so they set no bit: (c &amp; LEFT) is always 0,
									/// and a left or top side can only be found by testing that
									/// RIGHT or BOTTOM is clear.
									/// </summary>
									TOP = TOP_LEFT, LEFT = TOP_LEFT, RIGHT = TOP_RIGHT, BOTTOM = BOTTOM_LEFT };
	#endregion


	#region Events and delegates
	public delegate void StopRotateEventHandler(object sender, System.EventArgs e);
	/// <summary>
	/// If an instance is passed to native code as a callback, it must stay referenced for as long
	/// as native code can call it. Otherwise the garbage collector may collect it.
	/// </summary>
	internal delegate void TimerProc(IntPtr hWnd, UInt32 nMsg, Int32 nIDEvent, Int32 dwTime);
	public delegate void ZoomModeChangedEventHandler(object Sender, System.EventArgs e);
	public delegate void ChannelDisabledEventHandler(object Sender, ChannelDisabledEventArgs e );
	public delegate void ChannelDroppedEventHandler(object Sender, ChannelDroppedEventArgs e );
	public delegate void DisplayInstantSearchKeyEventHandler(object Sender, System.Windows.Forms.KeyEventArgs e );
	/// <summary>
	/// Passes the new mode directly instead of wrapping it in EventArgs.
	/// </summary>
	public delegate void MuxDmaModeChangedHandler(object sender, OVERLAY_BLT_MODE _mode);
	internal delegate void ThreadDisplayEventDelegate( object sender, ThreadDisplayEventArgs e );
	public delegate void ThreadSetChannelParamDelegate(object sender, SetChannelParamEventArgs e);
	public delegate void SetOverlayBltModeEventDelegate(object sender, SetOverlayBltModeEventArgs e);
	public delegate void SetMotionAreasEventDelegate(object sender, SetMotionAreasEventArgs e);
	public delegate void SetDisplayWaterMarkedEventDelegate(object sender, SetDisplayWaterMarkedEventArgs e);
	public delegate void SetRotateEventDelegate(object sender, SetRotateEventArgs e);
	#endregion


	#region STRUCTURES
	/// <summary>
	/// The nPercent fields are ints, so any fraction of a percent is lost when a value is stored.
	/// </summary>
	internal struct RulerTrackerPercentInfo
	{
		public int nPercentStartX;
		public int nPercentStartY;
		public int nPercentEndX;
		public int nPercentEndY;
		public int nDivide;
	}

	/// <summary>
	/// Point and Rectangle are value types, so copying this struct copies them too.
	/// </summary>
	internal struct TrackerRulerInitInfo
	{
		public Point ptBegin;
		public Point ptEnd;
		public int	nDivide;
		public Rectangle validRect;
		public int nLeftMargin;
	}
	#endregion

}
