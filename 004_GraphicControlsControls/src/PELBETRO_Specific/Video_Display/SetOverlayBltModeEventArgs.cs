/*
 * Read-only event data carrying the overlay blit mode chosen by the sender.
 */
using System;

namespace GraphicControls.Controls.PELBETRO_Specific.Video_Display
{
	public class SetOverlayBltModeEventArgs : EventArgs
	{
		private OVERLAY_BLT_MODE overlayBltMode;

		public SetOverlayBltModeEventArgs(OVERLAY_BLT_MODE _overlayBltMode)
		{
			overlayBltMode = _overlayBltMode;
		}

		public OVERLAY_BLT_MODE OverlayBltMode
		{
			get { return overlayBltMode; }
		}
	}
}
