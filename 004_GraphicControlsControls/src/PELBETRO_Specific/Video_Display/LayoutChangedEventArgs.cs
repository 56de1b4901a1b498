/*
 * Event data for a display layout change: the channel involved, the previous and current layouts
 * and whether PTZ is supported.
 */
using System;

namespace GraphicControls.Controls.PELBETRO_Specific.Video_Display
{
	public class LayoutChangedEventArgs : EventArgs
	{
		/// <summary>
		/// These defaults are always replaced by the only constructor.
		/// </summary>
		public int Channel = -1;
		public bool PTZSupport;
        public DISPLAY_LAYOUT PrevLayout = DISPLAY_LAYOUT.CHANNELS_16;
        public DISPLAY_LAYOUT CurLayout = DISPLAY_LAYOUT.CHANNELS_16;
        public LayoutChangedEventArgs(int _channel, DISPLAY_LAYOUT _prevLayout, DISPLAY_LAYOUT _curLayout, bool _ptzSupport)
		{ 
			Channel = _channel;
            PrevLayout = _prevLayout;
			CurLayout = _curLayout;
			PTZSupport = _ptzSupport;
		}
	}
}
