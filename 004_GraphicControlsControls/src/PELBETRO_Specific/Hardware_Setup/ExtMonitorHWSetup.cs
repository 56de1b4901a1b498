/*
 * Plain data record for an external monitor: enabled flag, an Interval, a 64-bit ChannelMask and a
 * flag for following the main screen, all set by the constructor.
 */
namespace GraphicControls.Controls.PELBETRO_Specific.Hardware_Setup
{
	public class ExtMonitorHWSetup
	{
		public bool Enabled;
		public uint Interval;
		public ulong ChannelMask;
		public bool FollowMainScreen;


        public ExtMonitorHWSetup(bool _enabled, uint _interval, ulong _channelMask, bool _followMainScreen)
        {
			Enabled = _enabled;
			Interval = _interval;
			ChannelMask = _channelMask;
			FollowMainScreen = _followMainScreen;
        }
    }
}
