/*
 * Holds the per-view state of a video display and the data passed with two kinds of events.
 * View_Descriptor groups a view's screen number, resolution, work mode, capability flags, channel
 * attributes, record settings and zoom state. Its copy constructor gives the copy a new channel
 * object and its own DIGITAL_ZOOM_INFO, so the copy does not share those two objects with the
 * source. The two EventArgs classes name a server and a channel for their events.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Resources;
using System.Reflection;

using GraphicControls.Controls.PELBETRO_Specific.Globalization_Interface;
using CSEnvironment;

namespace GraphicControls.Controls.PELBETRO_Specific.Video_Display
{
	#region DIGITAL_ZOOM_INFO
	public class DIGITAL_ZOOM_INFO
	{
		public bool ZoomOverlayEnabled;
		public bool ZoomOverlay;
		public Rectangle OldSourceRect = Rectangle.Empty;
		public Rectangle ZoomRect = Rectangle.Empty;
		public Point ZoomIncrement = Point.Empty;

		public DIGITAL_ZOOM_INFO()
		{ }

		/// <summary>
		/// Copies all five fields by value, since Rectangle and Point are structs, so later changes
		/// to _info do not reach this instance; _info must not be null.
		/// </summary>
		public void CopyFrom(DIGITAL_ZOOM_INFO _info)
		{
			ZoomOverlayEnabled = _info.ZoomOverlayEnabled;
			ZoomOverlay = _info.ZoomOverlay;
			OldSourceRect = _info.OldSourceRect;
			this.ZoomRect = _info.ZoomRect;
			this.ZoomIncrement = _info.ZoomIncrement;
		}
	}
	#endregion DIGITAL_ZOOM_INFO

	#region View_Descriptor
	public class View_Descriptor
	{
		public int ScreenNumber = -1;
		
		public VIDEO_DATA_RESOLUTION ViewResolution;
		public WORK_MODE WorkMode;

		public bool PTZSupport;
		public bool IntelliZoneSupport;
		public bool PresetTouringSupport;
		public bool InstantSearchSupport;
		public bool IsViewable;
		public bool CanBeDisabled;
		public bool CanInCameo;
		public bool VideoLoss;

		public ChannelNodeEventArgs ChannelAttr;
		/// <summary>
		/// Created with each descriptor so the copy constructor can fill it through CopyFrom
		/// instead of sharing the source's instance.
		/// </summary>
		public DIGITAL_ZOOM_INFO ZoomInfo = new DIGITAL_ZOOM_INFO();
		public RECORD_TYPE RecordType;
		public bool AudioRecording;
		public bool IsEmerency;
		public View_Descriptor()
		{ }
		
		/// <summary>
		/// Both _view.ChannelAttr and _view.ZoomInfo are read, so neither may be null or the copy
		/// throws.
		/// </summary>
		public View_Descriptor(View_Descriptor _view)
		{
			this.ViewResolution = _view.ViewResolution;
			this.CanBeDisabled = _view.CanBeDisabled;
			this.CanInCameo = _view.CanInCameo;
			// Only this outer channel object is new; any object its fields point to is still the
			// one the source uses.
			this.ChannelAttr = new ChannelNodeEventArgs(_view.ChannelAttr.Index,_view.ChannelAttr.Name,_view.ChannelAttr.Description,_view.ChannelAttr.Server,_view.ChannelAttr.Resolution,_view.ChannelAttr.LastFrameTime,_view.ChannelAttr.LastFrameIndex,_view.ChannelAttr.NameOfServer);			
			this.InstantSearchSupport = _view.InstantSearchSupport;
			this.IsViewable = _view.IsViewable;
			this.IntelliZoneSupport = _view.IntelliZoneSupport;
			this.PresetTouringSupport = _view.PresetTouringSupport;
			this.PTZSupport = _view.PTZSupport;
			this.RecordType = _view.RecordType;
			this.ScreenNumber = _view.ScreenNumber;
			this.VideoLoss = _view.VideoLoss;
			this.AudioRecording = _view.AudioRecording;
			this.IsEmerency= _view.IsEmerency;	
			this.WorkMode = _view.WorkMode;
			this.ZoomInfo.CopyFrom(_view.ZoomInfo);
		}
	}
	#endregion View_Descriptor
	#region SelectedChannelNodeChangedArgs
	public class SelectedChannelNodeChangedArgs:EventArgs
	{
		public SelectedChannelNodeChangedArgs(string _serverName, int _channelID, bool _buttonEnable)
		{
			this.ServerName = _serverName;
			this.ChannelID = _channelID;
			this.ButtonEnable = _buttonEnable;
		}

		public string ServerName;
		public int ChannelID;
		public bool ButtonEnable;
	}
    #endregion SelectedChannelNodeChangedArgs

    #region CommunicationFrameRateChangedArgs
    public class CommunicationFrameRateChangedArgs : EventArgs
    {
        /// <summary>
        /// Short form that leaves CheckIdOfIP false and videoSourceIndex 0, the same as calling the
        /// longer constructor with those two values.
        /// </summary>
        public CommunicationFrameRateChangedArgs(string _serverName, int _channelID)
        {
            this.ServerName = _serverName;
            this.ChannelID = _channelID;
            this.CheckIdOfIP = false;
            this.videoSourceIndex = 0;
        }
        public CommunicationFrameRateChangedArgs(string _serverName, int _channelID, bool _checkIdOfIP, int _videoSourceIndex)
        {
            this.ServerName = _serverName;
            this.ChannelID = _channelID;
            this.CheckIdOfIP = _checkIdOfIP;
            this.videoSourceIndex = _videoSourceIndex;
        }
        public string ServerName;
        public int ChannelID;
        public bool CheckIdOfIP;
        public int videoSourceIndex;
    }
    #endregion CommunicationFrameRateChangedArgs
}
