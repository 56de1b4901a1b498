/*
 * Holds a description of the capture hardware: the card model, the counts of cards, video chips
 * and video inputs, a mask of supported resolutions, and flags for external monitor and watchdog
 * support. Every value is set by the constructor and can later be read or replaced through a plain
 * property, with no checks or side effects.
 */
using CSEnvironment;
namespace GraphicControls.Controls.PELBETRO_Specific.Recording_Display
{
		/// <summary>
		/// Summary description for CaptureCardInfo.
		/// </summary>
		public class CaptureCardInfo
		{
			private CAPTURE_CARD_MODEL captureCardModel;
			private int numberOfVideoChips, numberOfCaptureCards, numberOfVideoInputs;
			/// <summary>
			/// The mask is stored and returned as given; this class never tests or changes single
			/// bits.
			/// </summary>
			private ulong supportedResMask;
			private bool extMonSupport, watchDogSupport;
			/// <summary>
			/// This shorter form fixes the card count at 1. In the full form the card count comes
			/// second, before the chip count, so moving a call from one overload to the other
			/// shifts the meaning of the int arguments.
			/// </summary>
			internal CaptureCardInfo(CAPTURE_CARD_MODEL _captureCardModel, int _numberOfVideoChips, int _numberOfVideoInputs, ulong _supportedResMask, bool _extMonSupport, bool _watchDogSupport) : this(_captureCardModel, 1,  _numberOfVideoChips, _numberOfVideoInputs, _supportedResMask, _extMonSupport, _watchDogSupport) { }
			/// <summary>
			/// No argument is checked, so counts of zero or below are kept as given.
			/// </summary>
			internal CaptureCardInfo(CAPTURE_CARD_MODEL _captureCardModel, int _numberOfCaptureCards, int _numberOfVideoChips, int _numberOfVideoInputs, ulong _supportedResMask, bool _extMonSupport, bool _watchDogSupport)
			{
					captureCardModel = _captureCardModel;
					numberOfCaptureCards = _numberOfCaptureCards;
					numberOfVideoChips = _numberOfVideoChips;
					numberOfVideoInputs = _numberOfVideoInputs; 
					supportedResMask = _supportedResMask;
					extMonSupport = _extMonSupport;
					watchDogSupport = _watchDogSupport;
			}

			// My Get set Stuff in the C# way!
			internal CAPTURE_CARD_MODEL CaptureCardModel
			{
					get { return captureCardModel; }
					set { captureCardModel = value; }
			}

			internal int NumberOfVideoChips
			{
					get { return numberOfVideoChips; }
				// Each setter replaces the stored value after construction, so a property may no
				// longer match what the constructor received.
				set { numberOfVideoChips = value; }
				}

				internal int NumberOfCaptureCards
				{
					get { return numberOfCaptureCards; }
				set { numberOfCaptureCards = value; }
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
}
