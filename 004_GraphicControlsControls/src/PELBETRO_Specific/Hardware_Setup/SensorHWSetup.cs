/*
 * Plain data record for one sensor: id, enabled flag, name, NO and Alarm flags, pre-record and
 * post-record times, and two 64-bit masks, ChannelMask and ControlMask, all filled by the
 * constructor.
 */
namespace GraphicControls.Controls.PELBETRO_Specific.Hardware_Setup
{
	public class SensorHWSetup
	{
		public int Id;
		public bool Enabled;
		public string Name;
		public bool NO;
		public bool Alarm;
		public uint PrerecordTime;
		public uint PostrecordTime;
		public ulong ChannelMask;
		public ulong ControlMask;


        public SensorHWSetup(int _id, bool _enabled, string _name, bool _no, bool _alarm, uint _prerecordTime, uint _postrecordTime, ulong _channelMask, ulong _controlMask)
        {
			Id = _id;
			Enabled = _enabled;
			Name = _name;
			NO = _no;
			Alarm = _alarm;
			PrerecordTime = _prerecordTime;
			PostrecordTime = _postrecordTime;
			ChannelMask = _channelMask;
			ControlMask = _controlMask;
        }
    }
}
