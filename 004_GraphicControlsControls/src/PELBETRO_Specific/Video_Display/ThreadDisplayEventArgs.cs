/*
 * Message passed to the display thread: an action plus whichever payload that action needs. The
 * payload can be up to two generic values, a raw video frame given as an unmanaged pointer with
 * its size, resolution and FOURCC format, or an instant-search state. Each constructor fills only
 * the fields for its kind of message, and the others keep their defaults.
 */
using System;
using System.Drawing;

using CSEnvironment;

namespace GraphicControls.Controls.PELBETRO_Specific.Video_Display
{
	unsafe internal class ThreadDisplayEventArgs : EventArgs
	{
		/// <summary>
		/// RAW_VIDEO is the default, but every constructor overwrites it with its action argument.
		/// </summary>
		internal DISPLAY_ACTION action = DISPLAY_ACTION.RAW_VIDEO;

		internal int channelNumber;
		/// <summary>
		/// Only the address is stored; nothing here copies or frees the buffer, so it must stay
		/// valid until the display thread has read it.
		/// </summary>
		internal byte* videoBuffer;
		internal Size videoDataSize;
		internal VIDEO_DATA_RESOLUTION resolution;
		internal RAW_VIDEO_DATA_FOURCC format;
		internal bool videoPresent;
		internal double frameTime;
		internal byte frameIndex;
		internal bool watermarkCorrupted;
		internal byte recordType;

		/// <summary>
		/// Generic payload slots for actions that carry no video frame.
		/// </summary>
		internal object value1;
		internal object value2;
        internal DISPLAY_INSTANT_SEARCH_STATE instantSearchState;

		/// <summary>
		/// Single-value form: value2 is null and the video data size is 0 x 0.
		/// </summary>
		public ThreadDisplayEventArgs(DISPLAY_ACTION _action, object _value)
			:
			this(_action, _value, null, new Size(0,0))
		{
		}

		public ThreadDisplayEventArgs(DISPLAY_ACTION _action, object _value1, object _value2, Size _videoDataSize)
		{
			action = _action;
			value1 = _value1;
			value2 = _value2;
			videoDataSize = _videoDataSize;
		}

		/// <summary>
		/// Chains with video present, frame time 0 and frame index 0, so frames built this way
		/// carry no timing.
		/// </summary>
		public ThreadDisplayEventArgs(DISPLAY_ACTION _action, int _channelNumber, byte* _videoBuffer, Size _videoDataSize, 
			VIDEO_DATA_RESOLUTION _resolution, RAW_VIDEO_DATA_FOURCC _format)
			:
			this(_action, _channelNumber, _videoBuffer, _videoDataSize, _resolution, _format, true, 0, 0)
		{
			
		}

		public ThreadDisplayEventArgs(DISPLAY_ACTION _action, int _channelNumber, byte* _videoBuffer, Size _videoDataSize,
			VIDEO_DATA_RESOLUTION _resolution, RAW_VIDEO_DATA_FOURCC _format, bool _videoPresent, double _frameTime, byte _frameIndex)
		{
			action = _action;
			channelNumber = _channelNumber;
			videoBuffer = _videoBuffer;
			videoDataSize = _videoDataSize;
			resolution = _resolution;
			format = _format;
			videoPresent = _videoPresent;
			frameTime = _frameTime;
			frameIndex = _frameIndex;
		}

		/// <summary>
		/// Same as the nine-argument form, plus the watermark-corrupted flag and the record type,
		/// which no other constructor sets.
		/// </summary>
		public ThreadDisplayEventArgs(DISPLAY_ACTION _action, int _channelNumber, byte* _videoBuffer, Size _videoDataSize,
			VIDEO_DATA_RESOLUTION _resolution, RAW_VIDEO_DATA_FOURCC _format, bool _videoPresent, double _frameTime, byte _frameIndex,
			bool _watermarkCorrupted, byte _recordType)
		{
			action = _action;
			channelNumber = _channelNumber;
			videoBuffer = _videoBuffer;
			videoDataSize = _videoDataSize;
			resolution = _resolution;
			format = _format;
			videoPresent = _videoPresent;
			frameTime = _frameTime;
			frameIndex = _frameIndex;
			watermarkCorrupted = _watermarkCorrupted;
			recordType = _recordType;
		}

        /// <summary>
        /// Carries only the channel and its instant-search state; no video buffer is set.
        /// </summary>
        public ThreadDisplayEventArgs(DISPLAY_ACTION _action, int _channelNumber, DISPLAY_INSTANT_SEARCH_STATE _instantSearchState)
        {
            action = _action;
            channelNumber = _channelNumber;
            instantSearchState = _instantSearchState;
        }

		/// <summary>
		/// Action-only message for commands that need no payload.
		/// </summary>
		public ThreadDisplayEventArgs(DISPLAY_ACTION _action)
		{
			action = _action;
		}
	}
}
