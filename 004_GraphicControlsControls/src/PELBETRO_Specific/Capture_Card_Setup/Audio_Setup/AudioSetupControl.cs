/*
 * Holds the data passed around during audio setup. AudioSetupEventArgs carries an action code and,
 * depending on which convenience constructor is used, an int value, a CaptureCardInfo or an array
 * of AudioInputSettings. Every constructor chains to the four-argument one, so any part that is
 * not given is 0 or null. CaptureCardInfo stores a card model, chip and input counts and a
 * frequency mask, and can only be built and read inside this assembly. AudioInputSettings wraps
 * one sampling-quality value.
 */
using System;
using System.Windows.Forms;

using GraphicControls.Controls.PELBETRO_Specific.Capture_Card_Setup.Audio_Setup;
using System.Management;

namespace GraphicControls.Controls.PELBETRO_Specific.Capture_Card_Setup.Audio_Setup
{
    /// <summary>
    /// Wraps one sampling-quality value that can be changed later through Quality.
    /// </summary>
    public class AudioInputSettings
    {
        private AUDIO_INPUT_SAMPLING_QUALITY _quality;

        public AudioInputSettings(AUDIO_INPUT_SAMPLING_QUALITY quality) 
        {
            _quality = quality;
        }
    
       public AUDIO_INPUT_SAMPLING_QUALITY Quality 
       {
           get
           {
               return _quality;
           }
           set
           {
               _quality = value;
           }
       }
    }

    
    public class AudioSetupEventArgs: EventArgs
    {
        private AUDIO_SETUP_ACTION _action;
        private int _value;
        private CaptureCardInfo _captureCardInfo;

        /// <summary>
        /// This public field is also returned by the read-only AudioInputSettings property; both
        /// give the same array reference, so callers can replace or change it.
        /// </summary>
        public AudioInputSettings[] audioInputSettings;

        /// <summary>
        /// Used for reset: value 0, no card info and no settings.
        /// </summary>
        public AudioSetupEventArgs(AUDIO_SETUP_ACTION action) // reset
            :this(action, 0, null, null)
        {}

        public AudioSetupEventArgs(AUDIO_SETUP_ACTION action, int value) 
            :this(action, value, null, null)
        {}

        public AudioSetupEventArgs(AUDIO_SETUP_ACTION action, CaptureCardInfo captureCardInfo) 
            :this(action, 0, captureCardInfo, null)
        {}

        public AudioSetupEventArgs(AUDIO_SETUP_ACTION action, AudioInputSettings[] uiAudioInputSettings) 
            :this(action, 0, null, uiAudioInputSettings)
        {}


        /// <summary>
        /// The only constructor that assigns fields; the shorter ones pass 0 or null for the parts
        /// they omit.
        /// </summary>
        public AudioSetupEventArgs(AUDIO_SETUP_ACTION action, int value, CaptureCardInfo captureCardInfo, AudioInputSettings[] uiAudioInputSettings)
        {
            _action = action;
            _value = value;
            _captureCardInfo = captureCardInfo;
            audioInputSettings = uiAudioInputSettings;
        }

        public AUDIO_SETUP_ACTION Action
        {
            get
            {
                return _action;
            }
        }

        public int Value
        {
            get
            {
                return _value;
            }
        }

        public CaptureCardInfo CaptureCardInfo
        {
            get
            {
                return _captureCardInfo;
            }
        }

        /// <summary>
        /// Returns the array stored in the public field itself, not a copy.
        /// </summary>
        public  AudioInputSettings[] AudioInputSettings
        {
            get
            {
                return audioInputSettings;
            }
        }
    }

    /// <summary>
    /// The constructor and properties are internal, so outside code can hold these objects, for
    /// example from AudioSetupEventArgs, but cannot create or read them.
    /// </summary>
    public class CaptureCardInfo
    {
        private CSEnvironment.CAPTURE_CARD_MODEL _captureCardModel;
        private int _numberOfAudioChips;
        private int _numberOfAudioInputs;
        /// <summary>
        /// Kept as a bit mask; no bits are interpreted in this class.
        /// </summary>
        private ulong _supportedFreqMask;

        internal CaptureCardInfo(CSEnvironment.CAPTURE_CARD_MODEL captureCardModel, int numberOfAudioChips, int numberOfAudioInputs, ulong supportedFreqMask)
        {
            _captureCardModel = captureCardModel;
            _numberOfAudioChips = numberOfAudioChips;
            _numberOfAudioInputs = numberOfAudioInputs;
            _supportedFreqMask = supportedFreqMask;
        }

        internal CSEnvironment.CAPTURE_CARD_MODEL ÑaptureCardModel
        {
            get
            {
                return _captureCardModel;
            }
            set
            {
                _captureCardModel = value;
            }
        }
        internal int NumberOfAudioChip
        {
            get
            {
                return _numberOfAudioChips;
            }
            set
            {
                _numberOfAudioChips = value;
            }
        }
        internal int NumberOfAudioInputs
        {
            get
            {
                return _numberOfAudioInputs;
            }
            set
            {
                _numberOfAudioInputs = value;
            }
        }
        internal ulong SupportedFreqMask
        {
            get
            {
                return _supportedFreqMask;
            }
            set
            {
                _supportedFreqMask = value;
            }
        }
    } // public class CaptureCardInfo
}
