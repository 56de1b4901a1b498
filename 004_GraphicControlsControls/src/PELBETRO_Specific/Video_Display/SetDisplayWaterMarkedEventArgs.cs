/*
 * Read-only event data carrying one flag that says whether the watermark is to be displayed.
 */
using System;

namespace GraphicControls.Controls.PELBETRO_Specific.Video_Display
{
	public class SetDisplayWaterMarkedEventArgs : EventArgs
	{
		private bool displayWaterMarked;

		public SetDisplayWaterMarkedEventArgs(bool _display)
		{
			displayWaterMarked = _display;
		}

		public bool DisplayWaterMarked
		{
			get { return displayWaterMarked; }
		}
	}
}
