/*
 * Keeps the resource base names and lookup keys for the video display area as const strings under
 * RESOURCES.MAIN_PANEL. The keys cover video loss, mode, zoom, overlay and channel errors, active
 * server and IP input texts. Being const, the text is compiled into callers, which need a rebuild
 * to see any change.
 */
namespace Resources
{
	/// <summary>
	/// Summary description for RESOURCES.
	/// </summary>
	public partial class RESOURCES
	{
		public partial class MAIN_PANEL
		{
			/// <summary>
			/// A plain, non-partial class, so this body holds every member of VIDEO_DISPLAY.
			/// </summary>
			public class VIDEO_DISPLAY
			{
                /// <summary>
                /// Identical to STRING_RESOURCE_FILE_NAME on the next line; both must be changed
                /// together to stay equal.
                /// </summary>
                public const string GRAPHIC_RESOURCE_FILE_NAME  = "Resources.Resources.Main_Panel.Video_Display.VideoDisplay";
                public const string STRING_RESOURCE_FILE_NAME   = "Resources.Resources.Main_Panel.Video_Display.VideoDisplay";

                public const string STR_VIDEO_LOSS              = "strVideoLoss";
				public const string STR_SCREEN					= "strScreen";
				public const string STR_VIEW					= "strView";
				public const string STR_CHANNEL					= "strChannel";
				public const string STR_PAN_TILT				= "strPanTilt";
                public const string STR_WATERMARKED             = "strWaterMarked";
                /// <summary>
                /// Error messages come as a text key plus a _TITLE key, here for the overlay
                /// message and the add or remove channels message.
                /// </summary>
                public const string STR_MSG_NOT_SUPPORT_OVERLAY = "msgNotSupportOverlay";
                public const string STR_MSG_NOT_SUPPORT_OVERLAY_TITLE = "msgNotSupportOverlayTitle";
                public const string STR_MSG_ADD_REMOVE_CHANNELS_ERROR = "msgAddRemoveChannelsError";
                public const string STR_MSG_ADD_REMOVE_CHANNELS_ERROR_TITLE = "msgAddRemoveChannelsErrorTitle";

				public const string STR_SEARCH_MODE				= "strSearchMode";
				public const string STR_LIVE_MODE				= "strLiveMode";
				public const string STR_DISABLE					= "strDisable";
				public const string STR_OPTICAL_ZOOM			= "strOpticalZoom";
				public const string STR_DIGITAL_ZOOM			= "strDigitalZoom";
				public const string STR_DZ						= "strDZ";
				public const string STR_PRESET_TOURING			= "strPresetTouring";

				/// <summary>
				/// The active server keys use TITLE and MSG suffixes on the constant names, while
				/// the values are valued strActiveServerTitle and strActiveServerMsg.
				/// </summary>
				public const string STR_ACTIVE_SERVER_TITLE		= "strActiveServerTitle";
				public const string STR_ACTIVE_SERVER_MSG		= "strActiveServerMsg";

                public const string STR_MINENIA_ALARM_TEXT  = "strMineNiaAlarm";

                public const string STR_IP_INPUT                = "strIPInput";

			} // VIDEO_DISPLAY
		} // MAIN_PANEL
	}
}
