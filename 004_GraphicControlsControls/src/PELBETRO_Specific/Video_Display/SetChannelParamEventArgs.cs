/*
 * Event data with a channel's parameters: identity, video resolution and capability flags. Only
 * Channel, Name and Description can be changed after construction; all other values are read-only.
 */
using System;
using CSEnvironment;

namespace GraphicControls.Controls.PELBETRO_Specific.Video_Display
{
	public class SetChannelParamEventArgs : EventArgs
	{
		private int channel;
		private string name;
		private string description;
		private VIDEO_DATA_RESOLUTION   size;
		private bool ptzSupport;
		private bool instantSearch;
		private bool canBeDisabled;
		private bool canInCameo;
		private bool refresh;
		private bool intelliZoneSupport;
		private bool raiseEvent;
		private bool audioRecording;

		/// <summary>
		/// Default instance: channel -1, empty name and description, resolution value 0 and every
		/// flag false.
		/// </summary>
		public SetChannelParamEventArgs()
			: this(-1, string.Empty, string.Empty, (VIDEO_DATA_RESOLUTION)0, false, false, false, false, false, false, false, false)
		{
		}

		/// <summary>
		/// Arguments map to fields in order, with _audioRec feeding AudioRecording; the flags are
		/// easy to swap by position.
		/// </summary>
		public SetChannelParamEventArgs(int _channel, string _name, string _description, VIDEO_DATA_RESOLUTION _size, bool _ptzSupport,
			bool _instantSearch, bool _canBeDisabled, bool _canInCameo, bool _refresh, bool _intelliZoneSupport, bool _raiseEvent, bool _audioRec)
		{
			channel = _channel;
			name = _name;
			description = _description;
			size = _size;
			ptzSupport = _ptzSupport;
			instantSearch = _instantSearch;
			canBeDisabled = _canBeDisabled;
			canInCameo = _canInCameo;
			refresh = _refresh;
			intelliZoneSupport = _intelliZoneSupport;
			raiseEvent = _raiseEvent;
			audioRecording = _audioRec;
		}

		/// <summary>
		/// Settable so a receiver can adjust the target channel and its labels while the video and
		/// capability settings stay fixed.
		/// </summary>
		public int Channel
		{
			get { return channel; }
			set { channel = value; }
		}
		public string Name
		{
			get { return name; }
			set { name = value; }
		}
		public string Description
		{
			get { return description; }
			set { description = value; }
		}
		/// <summary>
		/// Exposes the stored resolution field under the name VideoSize.
		/// </summary>
		public VIDEO_DATA_RESOLUTION VideoSize
		{
			get { return size; }
		}
		public bool PtzSupport
		{
			get { return ptzSupport; }
		}
		public bool InstantSearch
		{
			get { return instantSearch; }
		}
		public bool CanBeDisabled
		{
			get { return canBeDisabled; }
		}
		public bool CanInCameo
		{
			get { return canInCameo; }
		}
		/// <summary>
		/// The refresh flag is whatever the sender passed; this class does not act on it.
		/// </summary>
		public bool Refresh
		{
			get { return refresh; }
		}
		public bool IntelliZoneSupport
		{
			get { return intelliZoneSupport; }
		}
		public bool RaiseEvent
		{
			get { return raiseEvent; }
		}
		public bool AudioRecording
		{
			get { return audioRecording; }
		}
	}
}
