namespace GraphicControls.Controls.PELBETRO_Specific.Capture_Card_Setup.Audio_Setup
{
    /// <summary>
    /// Sampling quality of one audio input, the byte CSCaptureCardAudioInputSettings.quality
    /// carries (its Init sets 0x1). The page offers the two qualities its strings name
    /// (strAudioQualityLow, strAudioQualityHigh).
    /// </summary>
    public enum AUDIO_INPUT_SAMPLING_QUALITY : byte
    {
        LOW = 0,
        HIGH = 1,
    }

    /// <summary>
    /// What an AudioSetupEventArgs reports, one member per payload its constructors carry.
    /// </summary>
    public enum AUDIO_SETUP_ACTION : int
    {
        /// <summary>No payload: the page is reset.</summary>
        RESET = 0,
        /// <summary>Value: the active audio input.</summary>
        ACTIVE_AUDIO_INPUT,
        /// <summary>CaptureCardInfo: the card whose audio inputs are shown.</summary>
        CAPTURE_CARD_INFO,
        /// <summary>AudioInputSettings: the quality chosen for each input.</summary>
        AUDIO_INPUT_SETTINGS,
    }
}
