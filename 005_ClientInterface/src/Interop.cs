/*
 * Connects the native client engine's video and parameter callbacks to the Windows Forms main
 * form. The static constructor points the two static delegate fields at DisplayCallBack and
 * ParameterCallBack. SetCallbackFunctions wraps two such delegates for the engine. DisplayCallBack
 * is called on an engine thread, so it re-runs itself on the form's UI thread through a blocking
 * Invoke. There it sends each frame to the live, search, dump or setup display chosen by the
 * form's work mode. All paths use the static mainForm, which must be assigned through MainForm
 * before frames arrive.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.Resources;
using System.Windows.Forms;


using Microsoft.Win32;

using CSEnvironment;
using CPPWrapper;
using GraphicControls;
using GraphicControls.Controls.PELBETRO_Specific.Hardware_Setup;
using GraphicControls.Controls.PELBETRO_Specific.Video_Display;
using GraphicControls.Controls.PELBETRO_Specific.Main_Form;

namespace ClientInterface
{
	partial class Interop
	{
		
		// -------------------------------------------------------------------
		/// <summary>
		/// Hands the two callbacks to the client engine, which starts and calls them from its own
		/// threads.
		/// </summary>
		internal static bool SetCallbackFunctions(
			DisplayFuncPrototype	_dispFunc,
			ParameterFuncPrototype	_paramFunc )
		{
			// Each prototype is wrapped in the wrapper's own delegate type, and the wrapper's
			// success flag is returned unchanged.
			return I3Wrapper.SetCallbackFunctions( new DisplayFunction( _dispFunc ), new ParameterFunction( _paramFunc ) );
		}

		// -------------------------------------------------------------------
		internal delegate void DisplayFuncPrototype( 
			Int32		_channelIndex,			// int
			Int32		_videoSourceIndex,		// int
			Int32		_videoData,				// void*
			byte		_channelSize,			// byte
			uint		_format,				// uint
			byte		_isVideoPresent,		// byte
			Int32		_frameTime,				// int
			byte		_frameIndex,
			bool		_watermarkCorrupted,
			byte		_recordType,
			Int32		_video_cx,
			Int32		_video_cy,
			Int32		_scale_video_cx,
			Int32		_scale_video_cy );
		/// <summary>
		/// Points at DisplayCallBack once the static constructor has run, and is the Invoke target
		/// that brings a frame call back into DisplayCallBack on the UI thread.
		/// </summary>
		internal static DisplayFuncPrototype	displayFuncPrototype;

		// -----------------------------------------------------------------------
		internal delegate void ParameterFuncPrototype( 
			CS_MSG			_message,		// int
			object          _param,			// void*
			CS_RETURN_VALUE	_extra );		// 
		/// <summary>
		/// Points at ParameterCallBack once the static constructor has run.
		/// </summary>
		internal static ParameterFuncPrototype	parameterFuncPrototype;

		// ------------------------------------------------
		static MainForm	mainForm = null;
		/// <summary>
		/// The form every frame is routed to; DisplayCallBack reads it with no null check, so it
		/// has to be set before the engine starts calling back.
		/// </summary>
		internal static MainForm MainForm
		{
			get { return mainForm; }
			set { mainForm = value; }
		}

		// -------------------------------------------------------------------
		private Interop() {}

		// -------------------------------------------------------------------
		static Interop()
		{
			// The static constructor runs before any static member of Interop is first used, so
			// both fields are already set when the first callback arrives.
			displayFuncPrototype = new DisplayFuncPrototype( DisplayCallBack );
			parameterFuncPrototype = new ParameterFuncPrototype( ParameterCallBack );
		}


		// ------------------------------------------------
		public static unsafe void DisplayCallBack( 
			int _channelIndex,			// int
			int _videoSourceIndex,		// int
			int _videoData,				// void*
			byte _resolution,			// byte
			UInt32 _format,				// uint
			byte _isVideoPresent,		// byte
			int _frameTime,				// int
			byte _frameIndex,
			bool _watermarkCorrupted,
			byte _recordType,
			int _video_cx,
			int _video_cy,
			int _scale_video_cx,
			int _scale_video_cy)
		{
			// This check comes before the thread test, so dummy frames are never marshalled to the
			// UI thread and are not counted in FPS.
			if (_resolution == 0xff) return; // ignore the dummy images
			
			bool b_gotoUI;
			if ((b_gotoUI = mainForm.InvokeRequired) == true) // need to call back to the GUI thread
			{
				if 
				(
					// note: the if line below may change depending on what kind 
					// of behaviour you want from the 'synchronous' call
					displayFuncPrototype != null &&	
					mainForm.IsHandleCreated == true
				)
				{
					// Invoke blocks the engine thread until the UI thread has finished the nested
					// DisplayCallBack. Because InvokeRequired is false there, the nested call
					// takes the else branch, and the frame is drawn before the engine's call
					// returns. The boxed arguments follow the delegate's parameter order. If the
					// form's handle is not yet created, the frame is silently dropped.
					mainForm.Invoke
					(
						displayFuncPrototype,
						new object[]
						{ 
							_channelIndex,
							_videoSourceIndex,
							_videoData,
							_resolution,
							_format,
							_isVideoPresent,
							_frameTime,
							_frameIndex,
							_watermarkCorrupted,
							_recordType,
							_video_cx,
							_video_cy,
							_scale_video_cx,
							_scale_video_cy,
						}
					);
				}
			}
			else
			{
				// The frame's own size and its scaled size; only snapshots use the scaled one.
				Size video_size = new Size(_video_cx, _video_cy);
				Size scale_size = new Size(_scale_video_cx, _scale_video_cy);

				switch (mainForm.WorkMode)
				{
					case WORK_MODE.LIVE:
						// Live mode draws the frame, then moves that channel's instant-search
						// tracker to the frame's time.
						mainForm.displayLive.BltMT( _channelIndex, (byte*) _videoData, video_size, (VIDEO_DATA_RESOLUTION) _resolution, (RAW_VIDEO_DATA_FOURCC) _format, _isVideoPresent > 0, _frameTime, _frameIndex, _watermarkCorrupted, _recordType );
						mainForm.displayLive.SetInstantSearchTrackerPositionInUTCSeconds( _channelIndex, _frameTime );
						break;

					case WORK_MODE.SEARCH:
						// While the dump form is hidden, frames feed the search display; while it
						// is shown, they feed only its preview.
						if (mainForm.dumpForm.Visible == false) // Not Dump Form
						{
							mainForm.displaySearch.BltMT( _channelIndex, (byte*) _videoData, video_size, (VIDEO_DATA_RESOLUTION) _resolution, (RAW_VIDEO_DATA_FOURCC) _format, _isVideoPresent > 0, _frameTime, _frameIndex, _watermarkCorrupted, _recordType);
							// The exact frame asked for image processing (CSM_SRCH_SET_POS_FRAME) becomes
							// the full-screen view's frame to process, with its channel and size.
							if (mainForm.displaySearch.NeedImageForProcessing && mainForm.displaySearch.FullScreenView != null && mainForm.displaySearch.FullScreenViewIndex == _channelIndex)
							{
								mainForm.displaySearch.ChannelFilter = _channelIndex;
								mainForm.displaySearch.VideoSizeFilter = video_size;
								mainForm.displaySearch.SetProcessingImageFirstTime((VIDEO_DATA_RESOLUTION) _resolution, (byte*) _videoData, video_size);
							}
							// The exact frame asked for printing (MSG_SEARCH_PRECISE_POSITION) becomes
							// the snapshot that the backup window prints, under the view's channel.
							if (mainForm.dumpForm.PrintRequestFromSearch && mainForm.displaySearch.FullScreenView != null && mainForm.displaySearch.FullScreenViewIndex == _channelIndex)
								mainForm.dumpForm.AddSnapshotImage((byte*) _videoData, video_size, video_size, scale_size, mainForm.displaySearch.FullScreenView.ChannelAttr.Index, (VIDEO_DATA_RESOLUTION) _resolution, _frameTime, _frameIndex);
						
							// A pending PAC full-screen request takes precedence, and no tracker
							// is moved for this frame.
							if (mainForm.bPAC_NeedMakeFullScreen)
							{
								// make full screen
								mainForm.SetPACSearchHistory(mainForm.mainform_csPAC_History);
							}
							else if (mainForm.timeSearch.GlobalTracker == true) // Global tracker only
							{
								// Frame times are seconds after ENV_CONSTS.UTC_START_DATE.
								var _time_FrameTime = ENV_CONSTS.UTC_START_DATE.AddSeconds(_frameTime);
								var _timeCurrent_time = mainForm.timeCurrent.UTCInDateTime;

								// SetCurrentTime runs only when the minute changes or the frame is
								// at least 60 s away. With the current time at 10:05:30, a frame
								// at 10:05:59 gives the same minute and a gap of 29 s, so there is
								// no call. A frame at 10:06:00 changes the minute and triggers a
								// call. A frame at 11:05:10 shares the minute, but its 3580 s gap
								// triggers a call.
								if (_timeCurrent_time.Minute != _time_FrameTime.Minute ||
									Math.Abs(mainForm.timeCurrent.UTCInDouble - _frameTime) >= 60.0)
									// Prevent MainForm's callback from executing every frame
									mainForm.SetCurrentTime(_frameTime, true);

								// The global tracker is moved on every frame, whether or not the
								// current time was updated.
								mainForm.timeSearch.PlaybackTrackerGlobalPositionInUTCSeconds = _frameTime;
							}
							else
							{
								// Without the global tracker, each channel's own tracker follows
								// its frames.
								mainForm.timeSearch.SetPlaybackTrackerIndividualPositionInUTCSeconds( _channelIndex, _frameTime );
							}
						}
						else // Dump Form
						{
							// In playback, the selected channel is turned into a view number on
							// the active server before it is compared with the engine's channel
							// index.
							int dumpForm_selectedChannel = MainForm.dumpForm.DUMPFORM_SELECTED_CHANNEL;
							if (mainForm.SearchSource == GraphicControls.Controls.PELBETRO_Specific.Main_Form.SEARCH_SOURCE.PLAYBACK)
								dumpForm_selectedChannel = mainForm.displaySearch.GetViewNumber( mainForm.GetActiveServer(), dumpForm_selectedChannel );

							// Only frames of the selected channel reach the dump preview and its
							// tracker.
							if (dumpForm_selectedChannel == _channelIndex)
							{
								mainForm.dumpForm.Display.DumpPreviewBlt
								(
									_channelIndex, 
									(byte*) (IntPtr) _videoData, 
									video_size,
									(VIDEO_DATA_RESOLUTION) _resolution, 
									(RAW_VIDEO_DATA_FOURCC) _format
								);
								
								mainForm.dumpForm.TimeSearchPlaybackTrackerPositionInUTCSeconds = _frameTime;
							}
							// The full-screen view's frame asked as the form opened in snapshot mode
							// is its snapshot.
							if (mainForm.dumpForm.SnapshotBackupEnabled && mainForm.displaySearch.FullScreenView != null && mainForm.displaySearch.FullScreenViewIndex == _channelIndex)
								mainForm.dumpForm.AddSnapshotImage((byte*) _videoData, video_size, video_size, scale_size, mainForm.displaySearch.FullScreenView.ChannelAttr.Index, (VIDEO_DATA_RESOLUTION) _resolution, _frameTime, _frameIndex);
						}
						break;

					// Frames arriving in reserved mode are dropped, but they are still counted in
					// FPS.
					case WORK_MODE.RESERVED:
						break;

					case WORK_MODE.SETUP:
						// Only the display on the selected setup tab receives the frame; on any
						// other tab the frame is not drawn.
						if (mainForm.tabControlSetup.SelectedTab == mainForm.tabPageSetupMotion)
						{
							// for now assume one video per display
							mainForm.motionSetup.Display.BltMT( _channelIndex, (byte*) (IntPtr) _videoData, video_size, (VIDEO_DATA_RESOLUTION) _resolution, (RAW_VIDEO_DATA_FOURCC) _format );
						}
						else if (mainForm.tabControlSetup.SelectedTab == mainForm.tabPageSetupVideo)
						{
							// Source indexes below 64 belong to the video setup tab. Indexes of 64
							// and up go to the IP camera tab, which subtracts 64, so source 70 is
							// drawn in slot 6.
							if (_videoSourceIndex < 64)
							{
								// for now assume one video per display
								// -1 for channel, -1 for card, -1 for display, display -1 because outputIndex starts from 0
								ChannelHWSetup channel = mainForm.hardwareSetup.GetChannel( _channelIndex );

								if (channel != null) // Because hot swap, physical channel could be removed from the list
								{
									// The hardware channel's one-based source index picks the
									// display slot, so source 3 is drawn in slot 2.
									mainForm.videoSetup.Display.BltMT( 
										channel.VideoSourceIndex-1, (byte*) (IntPtr) _videoData, 
										video_size, (VIDEO_DATA_RESOLUTION) _resolution, (RAW_VIDEO_DATA_FOURCC) _format );
								}
							}
						}
						else if (mainForm.tabControlSetup.SelectedTab == mainForm.tabPageSetupTextOverlay)
						{
							mainForm.textOverlaySetup.Display.BltMT( _channelIndex, (byte*) (IntPtr) _videoData, video_size, (VIDEO_DATA_RESOLUTION) _resolution, (RAW_VIDEO_DATA_FOURCC) _format );
						}
						else if (mainForm.tabControlSetup.SelectedTab == mainForm.tabPageSetupIntelliGuard)
						{
							mainForm.intelliGuard.Display.BltMT( 
								_channelIndex, (byte*) (IntPtr) _videoData, 
								video_size, (VIDEO_DATA_RESOLUTION) _resolution, (RAW_VIDEO_DATA_FOURCC) _format );
						}
						else if (mainForm.tabControlSetup.SelectedTab == mainForm.tabPageSetupIPCamera)
						{
							mainForm.ipCameraSetup.Display.BltMT( 
								_videoSourceIndex-64, 
								(byte*) (IntPtr) _videoData, 
								video_size, (VIDEO_DATA_RESOLUTION) _resolution, (RAW_VIDEO_DATA_FOURCC) _format );
						}
						else if (mainForm.tabControlSetup.SelectedTab == mainForm.tabPageSetupRuler)
						{
							mainForm.rulerSetup.Display.BltMT( _channelIndex, (byte*)(IntPtr)_videoData, video_size, (VIDEO_DATA_RESOLUTION) _resolution, (RAW_VIDEO_DATA_FOURCC) _format ); 
						}
						else if (mainForm.tabControlSetup.SelectedTab == mainForm.tabPageSetupIntelliZone)
						{
							mainForm.intelliZoneSetup.Display.BltMT( _channelIndex, (byte*)(IntPtr)_videoData, video_size, (VIDEO_DATA_RESOLUTION) _resolution, (RAW_VIDEO_DATA_FOURCC) _format );
						}
						else if (mainForm.tabControlSetup.SelectedTab == mainForm.tabPageSetupMineNia)
						{
							mainForm.mineNiaSetup.Display.BltMT( _channelIndex, (byte*)(IntPtr)_videoData, video_size, (VIDEO_DATA_RESOLUTION) _resolution, (RAW_VIDEO_DATA_FOURCC) _format );
						}
						else if (mainForm.tabControlSetup.SelectedTab == mainForm.tabPageSetupVisionCount)
						{
							mainForm.visionCountSetup.Display.BltMT( _channelIndex, (byte*)(IntPtr)_videoData, video_size, (VIDEO_DATA_RESOLUTION) _resolution, (RAW_VIDEO_DATA_FOURCC) _format );
						}

						break;

					default:
						break;
				}

				// Counted once per frame handled on the UI thread, including frames that no
				// display drew.
				MainForm.FPS ++;
			}
		}


		// -----------------------------------------------------------------------
		/// <summary>
		/// The engine has put the answer to the last request it was waiting on into
		/// CSRequestResponseStatus: the form takes input again, as after any reply it waited for.
		/// </summary>
		public static void UpdateRequestResponseStatus()
		{
			// Does nothing until the form has been assigned.
			if (mainForm != null)
				mainForm.EnableInputMT();
		}
	}
}
