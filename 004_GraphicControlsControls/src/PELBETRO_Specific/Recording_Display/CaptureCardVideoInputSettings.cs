/*
 * Holds the settings of one capture card video input: resolution, a no-switching flag, three frame
 * rates, picture adjustments, external monitor output and a monochrome flag. It is a mutable
 * record; the constructor takes every value and each property reads or replaces one field, with no
 * checks.
 */
namespace GraphicControls.Controls.PELBETRO_Specific.Recording_Display
{
	/// <summary>
	/// Summary description for CaptureCardVideoInputSettings.
	/// </summary>
	public class CaptureCardVideoInputSettings
	{
		private CSEnvironment.VIDEO_DATA_RESOLUTION resolution;
		private bool noSwitching;
		/// <summary>
		/// The capturing, recording and emergency rates are stored apart; nothing here keeps them
		/// in any order or range.
		/// </summary>
		private int capturingFPS;
		private int recordingFPS;
		private int emergencyFPS;
		/// <summary>
		/// Brightness, contrast and hue are kept as given, with no range checks.
		/// </summary>
		private int brightness;
		private int contrast;
		private int hue;
		private bool sendToExternalMonitor;
		private bool is_monochrome;

		/// <summary>
		/// The arguments are matched by position, and several ints stand next to each other, so
		/// passing brightness, contrast and hue in the wrong order still compiles and stores the
		/// values in the wrong fields.
		/// </summary>
		public CaptureCardVideoInputSettings(CSEnvironment.VIDEO_DATA_RESOLUTION _resolution, bool _noSwitching, int _capturingFPS, int _recordingFPS, int _emergencyFPS, int _brightness, int _contrast, int _hue, bool _sendToExternalMonitor, bool _is_monochrome) 
		{
			resolution = _resolution;
			noSwitching = _noSwitching;
			capturingFPS = _capturingFPS;
			recordingFPS = _recordingFPS;
			emergencyFPS = _emergencyFPS;
			brightness = _brightness;
			contrast = _contrast;
			hue = _hue;
			sendToExternalMonitor = _sendToExternalMonitor;
			is_monochrome = _is_monochrome;
		}

		public CSEnvironment.VIDEO_DATA_RESOLUTION Resolution
		{
			get{
				return resolution;
			}
			set
			{
				resolution = value;
			}
		}

		public bool NoSwitching
		{
			get{
				return noSwitching;
			}
			set
			{
				noSwitching = value;
			}
		}
		
		public int CapturingFPS
		{
			get{
				return capturingFPS;
			}
			set
			{
				capturingFPS = value;
			}
		}

		public int RecordingFPS
		{
			get{
				return recordingFPS;
			}
			set
			{
				recordingFPS = value;
			}
		}

		public int EmergencyFPS
		{
			get{
				return emergencyFPS;
			}
			set
			{
				emergencyFPS = value;
			}
		}

		public int Brightness
		{
			get{
				return brightness;
			}
			set
			{
				brightness = value;
			}
		}

		public int Contrast
		{
			get{
				return contrast;
			}
			set
			{
				contrast = value;
			}
		}

		public int Hue
		{
			get{
				return hue;
			}
			set
			{
				hue = value;
			}
		}

		public bool SendToExternalMonitor
		{
			get{
				return sendToExternalMonitor;
			}
			set
			{
				sendToExternalMonitor = value;
			}
		}

		/// <summary>
		/// Unlike the other properties, this name keeps the underscore of its field.
		/// </summary>
		public bool Is_Monochrome
		{
			get{
				return is_monochrome;
			}
			set
			{
				is_monochrome = value;
			}
		}
	}
}
