using System;

namespace GraphicControls.Controls.PELBETRO_Specific.Channel_Support_Form
{
	// The class is used for passing multiple parameters to the delegate function.
	public class ChannelSupportEventArgs : EventArgs
	{		
		private int	nNumOfChannels;			// The number of channels is supported by DVR or IPVR(DIO16).
		private bool isPal;

		/// <summary>
		/// The parameterless and one-argument constructors both leave PALMODE false.
		/// </summary>
		public ChannelSupportEventArgs()
		{
			nNumOfChannels = 0;
			isPal = false;
		}

		public ChannelSupportEventArgs(int numOfChannels)
		{
			nNumOfChannels = numOfChannels;
			isPal = false;
		}

		public ChannelSupportEventArgs(int numOfChannels, bool pal)
		{
			nNumOfChannels = numOfChannels;
			isPal = pal;
		}

		/// <summary>
		/// Both values are settable, so a handler receiving the args can change them.
		/// </summary>
		public int NUMOFCHANNELS
		{
			get { return (nNumOfChannels); }
			set { nNumOfChannels = value; }
		}

		public bool PALMODE
		{
			get { return (isPal); }
			set { isPal = value; }
		}
	}
}
