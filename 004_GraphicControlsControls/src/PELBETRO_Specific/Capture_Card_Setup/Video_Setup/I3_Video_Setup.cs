namespace GraphicControls.Controls.PELBETRO_Specific.Capture_Card_Setup.Video_Setup
{
	#region Enums

	/// <summary>
	/// PREVIEW_ID_CHANGED sends the previewed input's picture settings at once;
	/// UPDATE_CAPTURE_CARD_SETTINGS asks for a save.
	/// </summary>
	public enum VIDEO_SETUP_ACTION : int {
		NONE = 0,
		PREVIEW_ID_CHANGED,
		UPDATE_CAPTURE_CARD_SETTINGS,
	}

	#endregion

	#region Delegates

	public delegate CaptureCardVideoInputSettings[] CaptureCardSetupEventDelegate( object sender, CaptureCardSetupEventArgs e );

	#endregion
}
