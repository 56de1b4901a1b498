/*
 * Event data holding the client channels involved in a drop, copied into an array owned by the
 * event object.
 */
using System;

namespace GraphicControls.Controls.PELBETRO_Specific.Video_Display
{
	public class ChannelDroppedEventArgs : EventArgs
	{
		public ClientChannel[] CCC;

		public ChannelDroppedEventArgs(ClientChannel[] _ccc)
		{
            // A fresh array of the same length means later changes to the caller's array slots
            // don't show here; a null argument throws before any copy.
            CCC = new ClientChannel[_ccc.Length];
            for (int i = 0; i < _ccc.Length; i++)
            {
                ClientChannel tempCC = _ccc[i];
                CCC[i] = tempCC;
            }
		}
	}
}
