/*
 * Carries a setup action to event handlers, together with an optional active video input index,
 * card info and an array of per-input settings. Each shorter constructor chains to the full one
 * and fills what it leaves out with -1 for the input and null for the objects, so handlers must
 * check for these values.
 */
using System;
namespace GraphicControls.Controls.PELBETRO_Specific.Recording_Display
{
	/// <summary>
	/// Summary description for CaptureCardSetupEventArgs.
	/// </summary>
	public class CaptureCardSetupEventArgs : System.EventArgs
	{
		private VIDEO_SETUP_ACTION action;
		
		private CaptureCardInfo captureCardInfo;

		private CaptureCardVideoInputSettings[] allVideoInputSettings;

		public CaptureCardSetupEventArgs(VIDEO_SETUP_ACTION _action) : this(_action, -1, null, null) { }
		public CaptureCardSetupEventArgs(VIDEO_SETUP_ACTION _action, int _activeVideoInput) : this(_action, _activeVideoInput, null, null) { }
		public CaptureCardSetupEventArgs(VIDEO_SETUP_ACTION _action, CaptureCardInfo _captureCardInfo) : this(_action, -1, _captureCardInfo, null) { }
		/// <summary>
		/// This overload passes null for the card info, so only the input index and settings are
		/// set.
		/// </summary>
		public CaptureCardSetupEventArgs(VIDEO_SETUP_ACTION _action, int _activeVideoInput, CaptureCardVideoInputSettings[] _allVideoInputSettings) : this(_action, _activeVideoInput, null, _allVideoInputSettings) { }

		/// <summary>
		/// Every constructor assigns this field, so the initializer never takes effect; -1 is the
		/// value used when no input is given.
		/// </summary>
		private int activeVideoInput = -1;
		public CaptureCardSetupEventArgs(
			VIDEO_SETUP_ACTION _action, 
			int _activeVideoInput, 
			CaptureCardInfo _captureCardInfo,
			CaptureCardVideoInputSettings[] _allVideoInputSettings)
		{
			action = _action;
			activeVideoInput = _activeVideoInput;
			captureCardInfo = _captureCardInfo;
			allVideoInputSettings = _allVideoInputSettings;
		}

		public VIDEO_SETUP_ACTION Action { get { return action; } }
		public int ActiveVideoInput { get { return activeVideoInput; } }
		public CaptureCardInfo CaptureCardInfo { get { return captureCardInfo; } }
		/// <summary>
		/// The same array object is returned on each call, so a handler that changes its elements
		/// changes them for every other reader.
		/// </summary>
		public CaptureCardVideoInputSettings[] AllVideoInputSettings { get { return allVideoInputSettings; } }


	}
}
