/*
 * Plain data record for one control: id, enabled flag, name, BeginTime, EndTime and WorkSeconds,
 * filled by the constructor and writable afterward.
 */
namespace GraphicControls.Controls.PELBETRO_Specific.Hardware_Setup
{
	public class ControlHWSetup
	{
		public int Id;
		public bool Enabled;
		public string Name;
		public uint BeginTime;
		public uint EndTime;
		public uint WorkSeconds;


        public ControlHWSetup(int _id, bool _enabled, string _name, uint _beginTime, uint _endTime, uint _workSeconds)
        {
			Id = _id;
			Enabled = _enabled;
			Name = _name;
			BeginTime = _beginTime;
			EndTime = _endTime;
			WorkSeconds = _workSeconds;
        }
    }
}
