/*
 * Event data carrying the number of supported channels and sensors; the one-argument constructor
 * sets the sensor count to 0.
 */
using System;

namespace GraphicControls.Controls.PELBETRO_Specific.Hardware_Setup
{
	internal class ThreadSupportedChannelEventArgs : System.EventArgs
	{
		internal int nSupportedChannels;
		internal int nSupportedsensors;

        public ThreadSupportedChannelEventArgs(int supportedChannels)
        {
			nSupportedChannels = supportedChannels;
			nSupportedsensors = 0;
        }

        public ThreadSupportedChannelEventArgs(int supportedChannels, int supportedSensors)
        {
			nSupportedChannels = supportedChannels;
			nSupportedsensors = supportedSensors;
        }
    }
}
