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
		/// Copies every field by value; the source must not be null.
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
		/// <summary>
		/// -1 marks a view not yet assigned to a screen; the copy constructor carries it over
		/// unchanged.
		/// </summary>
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
		public DIGITAL_ZOOM_INFO ZoomInfo = new DIGITAL_ZOOM_INFO();
		public RECORD_TYPE RecordType;
		public bool AudioRecording;
		public bool IsEmerency;
		public View_Descriptor()
		{ }
		
		public View_Descriptor(View_Descriptor _view)
		{
			this.ViewResolution = _view.ViewResolution;
			this.CanBeDisabled = _view.CanBeDisabled;
			this.CanInCameo = _view.CanInCameo;
			// ChannelAttr is rebuilt from its eight fields rather than shared, so the copy gets
			// its own instance. The source view must have a non-null ChannelAttr or this throws.
			this.ChannelAttr = new ChannelNodeEventArgs(_view.ChannelAttr.Index,_view.ChannelAttr.Name,_view.ChannelAttr.Description,_view.ChannelAttr.Server,_view.ChannelAttr.Resolution,_view.ChannelAttr.LastFrameTime,_view.ChannelAttr.LastFrameIndex,_view.ChannelAttr.NameOfServer);			
			this.InstantSearchSupport = _view.InstantSearchSupport;
			this.IntelliZoneSupport = _view.IntelliZoneSupport;
			this.PresetTouringSupport = _view.PresetTouringSupport;
			this.PTZSupport = _view.PTZSupport;
			this.RecordType = _view.RecordType;
			this.ScreenNumber = _view.ScreenNumber;
			this.VideoLoss = _view.VideoLoss;
			this.AudioRecording = _view.AudioRecording;
			this.IsEmerency= _view.IsEmerency;	
			this.WorkMode = _view.WorkMode;
			// ZoomInfo is copied field by field into this view's own instance, so later zoom
			// changes on either view stay independent.
			this.ZoomInfo.CopyFrom(_view.ZoomInfo);
		}
	}
	#endregion View_Descriptor
	#region Screen_Descriptor
	public class Screen_Descriptor : GlobalizationInterface
	{
		#region Private Members
		CultureInfo cultureInfo = CultureInfo.InvariantCulture;
		readonly Assembly resourceAssembly = Resources.ResourcesInterface.Assembly;
		#endregion ~Private Members

		#region Public Member
		/// <summary>
		/// -1 marks a screen with no view assigned.
		/// </summary>
		public int ViewNumber = -1;

		public Rectangle BackgroundRect = Rectangle.Empty;

		public FontStyle TextStyle;
		public int TextSize;
		public Color TextColor;
		public FontFamily TextFamily;
		public Font TextFont;
		public String Text;
		public DRAW_CONNER TextConner;
		public int TextMarginX;
		public int TextMarginY;

		public Color FrameColor;
		public int FrameWidth;
		public DashCap FrameDashCap;
		public DashStyle FrameDashStyle;
		public int FrameMarginX;
		public int FrameMarginY;
		public DisplayTimeSearchInstant timeSearchInstant;

		public unsafe byte* SurfacePointer = null;
		#endregion ~Public Members

		public unsafe Screen_Descriptor()
		{
		}

		#region Public Properties
		/// <summary>
		/// Gets or sets the UI culture used by this screen.
		/// </summary>
		public CultureInfo CurrentUICulture
		{
			get
			{
				return (this.cultureInfo);
			}
			set
			{
				// Culture names are compared case-sensitively with ordinal-invariant rules;
				// assigning a culture with the same name does nothing, so the time-search display
				// is not updated and ApplyCurrentUICulture is not called. A null value throws
				// here.
				if(String.Compare(cultureInfo.Name,value.Name,false,CultureInfo.InvariantCulture) != 0 )
				{
					this.cultureInfo = value;
					// Requires timeSearchInstant to be assigned before the culture changes; it is
					// never set in this class, so a null field throws after cultureInfo has
					// already been replaced.
					this.timeSearchInstant.CurrentUICulture = value;
					ApplyCurrentUICulture();
				}
			}
		}


		/// <summary>
		/// Gets whether this screen is visible or not
		/// </summary>
		internal bool Visible
		{
			get
			{
				// A zero width or height counts as hidden, so the default empty rectangle makes a
				// new screen invisible until a size is assigned. Negative sizes still count as
				// visible.
				if ( (this.BackgroundRect.Width == 0) || (this.BackgroundRect.Height == 0) )
					return false;
				return (true);
			}
		}
		#endregion ~Public Properties

		#region Public Methods
		public void ApplyCurrentUICulture()
		{}
		#endregion ~Public Methods
	}
	#endregion Screen_Descriptor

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
