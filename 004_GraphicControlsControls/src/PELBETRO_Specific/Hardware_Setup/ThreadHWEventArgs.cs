/*
 * Event data bundling an HW_ACTION and an item index with one slot for each hardware setup record
 * type and for a name list item. The constructor takes a value for every slot, null included, and
 * exposes them as internal fields.
 */
using System;

namespace GraphicControls.Controls.PELBETRO_Specific.Hardware_Setup
{
	internal class ThreadHWEventArgs : System.EventArgs
	{
		internal HW_ACTION action;
		internal int itemIndex;
		internal ChannelHWSetup channelHWSetup;
		internal SensorHWSetup sensorHWSetup;
		internal ControlHWSetup controlHWSetup;
		internal ExtMonitorHWSetup extMonitorHWSetup;
		internal AlarmPresetHWSetup alarmPresetHWSetup;
		internal NameListItem nameListItem;

        public ThreadHWEventArgs(HW_ACTION _action, int _itemIndex, ChannelHWSetup _channelHWSetup, SensorHWSetup _sensorHWSetup, ControlHWSetup _controlHWSetup, ExtMonitorHWSetup _extMonitorHWSetup, AlarmPresetHWSetup _alarmPresetHWSetup, NameListItem _nameListItem)
        {
            action = _action;
            itemIndex = _itemIndex;
            channelHWSetup = _channelHWSetup;
            sensorHWSetup = _sensorHWSetup;
            controlHWSetup = _controlHWSetup;
            extMonitorHWSetup = _extMonitorHWSetup;
            alarmPresetHWSetup = _alarmPresetHWSetup;
            nameListItem = _nameListItem;
        }
    }
}
