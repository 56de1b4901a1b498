/*
 * Shared definitions for the time search. It holds action codes for the bookmark list and the time
 * line, record type bit flags, recorder message codes, zoom units and layout constants, and the
 * delegate types for events passed between threads. Several enums put other names for the same
 * values after a COUNT member. COUNT therefore still equals the number of distinct actions, and
 * the other names still compile.
 */
using System;
using System.Resources;
using System.Timers;
using System.Windows.Forms;

namespace GraphicControls.Controls.PELBETRO_Specific.Search.Time_Search
{
	#region Enumerations

	/// <summary>
	/// COUNT is 11, from NONE 0 through BOOKMARK_SHOW_MSG_DATA_EXIST 10. Every name after it equals
	/// an earlier value. A switch cannot hold both BOOKMARK_ADDED and BOOKMARK_ACTION_ADD as case
	/// labels, because both are 1.
	/// </summary>
	public enum BOOKMARK_ACTION 		{ 	NONE = 0, BOOKMARK_ADDED, BOOKMARK_REMOVED, BOOKMARK_REMOVED_ALL, BOOKMARK_ACTIVATED,BOOKMARK_CHANGED_DESCRIPTION, 
		BOOKMARK_FORM_HIDE, BOOKMARK_GET_ALL, BOOKMARK_SAVE_ALL, BOOKMARK_DATA_EXIST, BOOKMARK_SHOW_MSG_DATA_EXIST, COUNT,
		BOOKMARK_ACTION_ADD = BOOKMARK_ADDED, BOOKMARK_ACTION_REMOVE = BOOKMARK_REMOVED, BOOKMARK_ACTION_REMOVE_ALL = BOOKMARK_REMOVED_ALL,
		BOOKMARK_ACTION_ACTIVATE = BOOKMARK_ACTIVATED, BOOKMARK_ACTION_UPDATE = BOOKMARK_CHANGED_DESCRIPTION, BOOKMARK_ACTION_BOOKMARK_CLOSE = BOOKMARK_FORM_HIDE,
		BOOKMARK_ACTION_DETECTMARKS = BOOKMARK_DATA_EXIST, BOOKMARK_ACTION_LISTVIEW_ITEM_DELETE = BOOKMARK_SHOW_MSG_DATA_EXIST, BOOKMARK_ACTION_UPLOAD = BOOKMARK_SAVE_ALL };
	/// <summary>
	/// Each member except EMERGENCY and ALL is a single bit, so test a cell with (value &amp; flag)
	/// != 0. EMERGENCY is 0x01|0x02|0x04 = 0x07, and ALL is the six bits 0x01 to 0x20 together,
	/// 0x3F.
	/// </summary>
	public enum RECORD_TYPE : byte		{	EMPTY		= 0x0,	CONTINUOUS	= 0x1,	SENSOR			= 0x2,	MOTION			= 0x4,	PREALARM		= 0x8,	WATERMARK		= 0x10,	
		AUDIO				= 0x20,	EMERGENCY   = 0x07,	ALL				= 0x3F,
		// The search dialogs' spellings. RT_MULTIPLE_MOTION is a search type only: it is sent to the
		// recorder and never stored in a timeline cell, whose bits 0x40 and 0x80 are the cell flags.
		RT_IO1 = SENSOR, RT_MOTION = MOTION, RT_MOVE_DETECT = MOTION, RT_MULTIPLE_MOTION = 0x40, RT_ALL = ALL };

	/// <summary>
	/// COUNT is 23, from NONE 0 through TIME_SEARCH_ACTION_UPDATE_VIEW 22. The three names after it
	/// reuse 2, 8 and 13.
	/// </summary>
	public enum TIME_SEARCH_ACTION			{ 	NONE = 0, SET_POSITION, TRACKER_POSITION_CHANGED, GENERATE_TRACKER_CHANGED_EVENT, CLEAR_ALL_RECORD_INTERVALS, CLEAR_CHANNEL_RECORD_INTERVALS,
		ZOOM_IN, ZOOM_OUT, BOOKMARK, ACTIVATE_BOOKMARK, MARK_START, MARK_END, CLEAR_SELECTION, EXPORT_SELECTION, SET_CAN_SELECT_CHANNELS, 
		UPDATE_BOOKMARK_INFORS, SET_CHANNEL_NAME, REACTIVE_BOOKMARK, SET_TRACKER_TO_LAST_RECORDED_MINUTE, INSTANT_SEARCH_EXPORTED_BACKUP_SESSION,
		REQUEST_PLAYING_FORWARD, REQUEST_PLAYING_BACKWARD, TIME_SEARCH_ACTION_UPDATE_VIEW, COUNT,
		TIME_SEARCH_ACTION_POSITION_CHANGED = TRACKER_POSITION_CHANGED, TIME_SEARCH_ACTION_BOOKMARK_ADDED = BOOKMARK,
		TIME_SEARCH_ACTION_MARK_OUT = EXPORT_SELECTION };

	/// <summary>
	/// The recorder messages of the bookmark list, sent as CS_MSG.
	/// </summary>
	public enum MSG						{	CS_MSG_SET_ALL_BOOKMARKS = (int)CPPWrapper.CS_MSG.CS_SET_ALL_BOOKMARKS, CS_MSG_GET_ALL_BOOKMARKS = (int)CPPWrapper.CS_MSG.CS_GET_ALL_BOOKMARKS,
		CS_MSG_DETECT_DUMP_PERIODS = (int)CPPWrapper.CS_MSG.CS_REQUEST_CHECK_DUMP_DATA_PRESENCE };

	/// <summary>
	/// HOUR is 0 and MSEC is 3. ZOOM_ATTR.IntervalUnit holds one of these.
	/// </summary>
	internal enum TIME_UNIT						{	HOUR, MIN, SEC, MSEC };	

	/// <summary>
	/// COUNT is 3, the number of ratios before it.
	/// </summary>
	internal enum ZOOM_RATIO					{ X1 = 0, X3, X15, COUNT };
	#endregion


	#region Structs

	/// <summary>
	/// All members are const, so they are read through the type name, as
	/// COMPONENT_CONSTUNTS.c_LeftMargin, and the struct is never instantiated to use them.
	/// </summary>
	internal struct COMPONENT_CONSTUNTS
	{
		internal const int c_ToolTipXPad		= 12;			//# of units to pad tooltip

		internal const int c_LeftMargin			= 20;			//px buffer from left boundary
		internal const int c_RightMargin		= 4;			//px buffer for mouse move outside region
		internal const int c_Header				= 10;
		internal const int c_Footer				= 10;
		/// <summary>
		/// 1440 is 24 × 60.
		/// </summary>
		internal const int c_NumTimeIntervals	= 1440;			//Number of possible duration depending on zoom level	(1 Day)
		internal const int c_NumDays			= 7;
	}

	/// <summary>
	/// A value type: reading one from an array or list yields a copy, so changes must be written
	/// back to take effect.
	/// </summary>
	internal struct ZOOM_ATTR
	{
		internal TimeSpan		Duration;
		internal int			TotalUnits;
		internal int			NumberOfIntervals;
		internal int			StartInterval;
		internal TIME_UNIT		IntervalUnit;
		internal int			NumberOfTimeDisplays;
		internal int			IntervalsToMerge;
	}
	#endregion


	#region Events & Event Delegates
	public delegate void TimeSearchChangedEventHandler( object Sender, TimeSearchChangedEventArgs e );
	public delegate void InstantSearchChangedEventHandler( object Sender, InstantSearchChangedEventArgs e );
	internal delegate void ThreadTimeSearchEventDelegate( object sender, ThreadTimeSearchEventArgs e );
	internal delegate void ThreadSetChannelNameEventDelegate( object sender, ThreadSetChannelNameEventArgs e);
	/// <summary>
	/// Unlike the other thread delegates in this file, which are internal, this one is public.
	/// </summary>
	public delegate void ThreadBookMarkEventDelegate( object sender, ThreadBookMarkEventArgs e );
	#endregion
}
