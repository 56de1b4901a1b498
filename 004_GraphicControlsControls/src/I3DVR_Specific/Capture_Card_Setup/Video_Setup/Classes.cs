/*
 * Carries capture card setup data between the user interface and its caller.
 * CaptureCardSetupEventArgs bundles a setup action with an optional active input, card description
 * and per-input settings array, and its shorter constructors all chain to the four-argument one,
 * filling -1 or null for the parts they omit. CaptureCardInfo describes a card's model, chip and
 * input counts, supported-resolution mask and feature flags, and CaptureCardVideoInputSettings
 * holds one input's capture values; both store what they are given without validation.
 */
using System;
using CSEnvironment;

namespace GraphicControls.Controls.PELBETRO_Specific.Capture_Card_Setup.Video_Setup
{
	/// <summary> Passes data to the user interface and back </summary>
	public class CaptureCardSetupEventArgs : EventArgs
	{
		private	VIDEO_SETUP_ACTION	action;
		/// <summary>
		/// -1 stands for no active input; it is the value the one-argument and card-info
		/// constructors pass.
		/// </summary>
		private int					activeVideoInput = -1;
		private	CaptureCardInfo		captureCardInfo;
		/// <summary>
		/// Null unless the event is built through a constructor that takes the settings array.
		/// </summary>
		private CaptureCardVideoInputSettings[] allVideoInputSettings;

		public CaptureCardSetupEventArgs(VIDEO_SETUP_ACTION _action)
			: this(_action, -1 /* we don't explicity need active input */, null, null)
		{ }

		public CaptureCardSetupEventArgs(VIDEO_SETUP_ACTION _action, int _activeVideoInput)
			: this(_action, _activeVideoInput, null, null)
		{ }

		public CaptureCardSetupEventArgs(VIDEO_SETUP_ACTION _action, CaptureCardInfo _captureCardInfo)
			: this(_action, -1 /* we don't explicity need active input */, _captureCardInfo, null)
		{ }

	    /// <summary>
	    /// Card info is left null when the settings array is supplied through this constructor.
	    /// </summary>
	    public CaptureCardSetupEventArgs(VIDEO_SETUP_ACTION _action, int _activeVideoInput, CaptureCardVideoInputSettings[] _allVideoInputSettings)
            : this(_action, _activeVideoInput, null, _allVideoInputSettings)
		{ }

		/// <summary>
		/// References are stored as given, so the caller and every reader of the event share the
		/// same card info object and settings array.
		/// </summary>
		public CaptureCardSetupEventArgs(VIDEO_SETUP_ACTION _action, int _activeVideoInput, CaptureCardInfo _captureCardInfo, CaptureCardVideoInputSettings[] _allVideoInputSettings)
		{
			action           = _action;
			activeVideoInput = _activeVideoInput;
			captureCardInfo  = _captureCardInfo;
            allVideoInputSettings = _allVideoInputSettings;
		}

		public VIDEO_SETUP_ACTION Action 
		{ 
			get { return action; } 
		}

		public int ActiveVideoInput 
		{ 
			get { return activeVideoInput; } 
		}

		public CaptureCardInfo CaptureCardInfo
		{ 
			get { return captureCardInfo; } 
		}

        public CaptureCardVideoInputSettings[] AllVideoInputSettings
        {
            get { return allVideoInputSettings; }
        }
	}

	/// <summary> Defines the properties of a selected card </summary>
	public class CaptureCardInfo
	{
		private	CAPTURE_CARD_MODEL	captureCardModel;
		private int					numberOfVideoChips;
		private int					numberOfVideoInputs;
		/// <summary>
		/// Kept as a raw 64-bit mask; this class stores and returns it but never reads its bits.
		/// </summary>
		private ulong				supportedResMask;
		private bool				extMonSupport;
		private bool				watchDogSupport;

		/// <summary>
		/// Internal, so only code in this assembly can create card descriptions, though the type is
		/// public for use in event data.
		/// </summary>
		internal CaptureCardInfo(CAPTURE_CARD_MODEL _captureCardModel, int _numberOfVideoChips, 
			int _numberOfVideoInputs, ulong _supportedResMask, bool _extMonSupport, bool _watchDogSupport)
		{
			captureCardModel   = _captureCardModel;
			numberOfVideoChips = _numberOfVideoChips;
			numberOfVideoInputs = _numberOfVideoInputs;
			supportedResMask   = _supportedResMask;
			extMonSupport      = _extMonSupport;
			watchDogSupport    = _watchDogSupport;
		}

		internal CAPTURE_CARD_MODEL ÑaptureCardModel 
		{
			get { return captureCardModel; }
			set { captureCardModel = value; }
		}

		internal int NumberOfVideoChips 
		{
			get { return numberOfVideoChips; }
			set { numberOfVideoChips = value; }
		}

		internal int NumberOfVideoInputs 
		{
			get { return numberOfVideoInputs; }
			set { numberOfVideoInputs = value; }
		}
		
		internal ulong SupportedResMask 
		{
			get { return supportedResMask; }
			set { supportedResMask = value; }
		}

		internal bool ExtMonSupport 
		{
			get { return extMonSupport; }
			set { extMonSupport = value; }
		}

		internal bool WatchDogSupport 
		{
			get { return watchDogSupport; }
			set { watchDogSupport = value; }
		}
	}

    /// <summary>
    /// Per-input capture values; every property is publicly writable, so an element of an event's
    /// settings array can be edited in place and the change is seen by everything holding that
    /// array.
    /// </summary>
    public class CaptureCardVideoInputSettings
    {
        private VIDEO_DATA_RESOLUTION resolution;
        private bool noSwitching;
        private int capturingFPS;
        private int recordingFPS;
        private int brightness;
        private int contrast;
        private int hue;
        private bool sendToExternalMonitor;
        private bool is_monochrome;

        /// <summary>
        /// No range checks: frame rates, brightness, contrast and hue are stored exactly as passed.
        /// </summary>
        public CaptureCardVideoInputSettings(VIDEO_DATA_RESOLUTION _resolution, bool _noSwitching,
                                        int _capturingFPS, int _recordingFPS, int _brightness,
                                        int _contrast, int _hue, bool _sendToExternalMonitor, bool _is_monochrome)
        {
            resolution = _resolution;
            noSwitching = _noSwitching;
            capturingFPS = _capturingFPS;
            // Capturing and recording rates are kept as separate values; nothing here ties one to
            // the other.
            recordingFPS = _recordingFPS;
            brightness = _brightness;
            contrast = _contrast;
            hue = _hue;
            sendToExternalMonitor = _sendToExternalMonitor;
            is_monochrome = _is_monochrome;

        }

        public VIDEO_DATA_RESOLUTION Resolution
        {
            set { resolution = value; }
            get { return resolution; }
        }

        public bool NoSwitching
        {
            set { noSwitching = value; }
            get { return noSwitching; }
        }

        public int CapturingFPS
        {
            set { capturingFPS = value; }
            get { return capturingFPS; }
        }

        public int RecordingFPS
        {
            set { recordingFPS = value; }
            get { return recordingFPS; }
        }

        public int Brightness
        {
            set { brightness = value; }
            get { return brightness; }
        }

        public int Contrast
        {
            set { contrast = value; }
            get { return contrast; }
        }

        public int Hue
        {
            set { hue = value; }
            get { return hue; }
        }

        public bool SendToExternalMonitor
        {
            set { sendToExternalMonitor = value; }
            get { return sendToExternalMonitor; }
        }

        public bool Is_Monochrome
        {
            set { is_monochrome = value; }
            get { return is_monochrome; }
        }
    }
}
