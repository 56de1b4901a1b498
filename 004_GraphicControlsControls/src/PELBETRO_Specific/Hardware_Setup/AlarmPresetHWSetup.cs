/*
 * Data holder pairing a working time with an alarm preset array stored by reference.
 */
namespace GraphicControls.Controls.PELBETRO_Specific.Hardware_Setup
{
	public class AlarmPresetHWSetup
	{
		public int[] alarmPreset;
		public int workingTime;
        

        public AlarmPresetHWSetup(int _workingTime, int[] _alarmPreset)
        {
			alarmPreset = _alarmPreset;
			workingTime = _workingTime;
        }
    }
}
