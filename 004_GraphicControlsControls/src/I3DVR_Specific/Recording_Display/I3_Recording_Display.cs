/*
 * Names the video setup actions and the delegate that answers a capture card setup event with the
 * settings of each video input.
 */
namespace GraphicControls.Controls.PELBETRO_Specific.Recording_Display {
	#region Enums

	public enum VIDEO_SETUP_ACTION : int {
		NONE = 0,
		SET_CAPTURE_CARD_INFO,
		SET_ALL_VIDEO_INPUT_SETTINGS,
		GET_ALL_VIDEO_INPUT_SETTINGS,
		RESET_DEFAULTS,
		SET_EXT_MONITOR_INTERVAL,
		WATCH_DOG_ENABLED,
		VI_BRI_CON_HUE_CHANEGED,
		RESET_DEFAULTS_INITIATED,
		COUNT,
	}

	#endregion

	#region Delegates

	public delegate CaptureCardVideoInputSettings[] CaptureCardSetupEventDelegate( object sender, CaptureCardSetupEventArgs e );

	#endregion
}
