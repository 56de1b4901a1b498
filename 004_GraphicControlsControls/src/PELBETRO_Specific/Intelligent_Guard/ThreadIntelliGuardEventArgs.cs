/*
 * Event-argument types that carry a motion-detection setup action with an optional hashtable of
 * rectangles, a hashtable of alarms, or an alarm channel number. The first two expose their data
 * as internal fields; ChannelEventArgs exposes its channel only through a read-only property.
 */
using System;
using System.Collections;


namespace GraphicControls.Controls.PELBETRO_Specific.Intelligent_Guard
{
	internal class ThreadIntelliGuardEventArgs : EventArgs
	{
		internal MOTIONDETECT_SETUP_ACTION action;
        internal Hashtable mtrects;

        /// <summary>
        /// With this constructor mtrects stays null.
        /// </summary>
        public ThreadIntelliGuardEventArgs(MOTIONDETECT_SETUP_ACTION _action)
        {
            action = _action;
        }

        public ThreadIntelliGuardEventArgs(MOTIONDETECT_SETUP_ACTION _action, Hashtable rts)
        {
            action = _action;
            mtrects = rts;
        }
	}

    internal class ThreadIntelliGuardAlarmEventArgs : EventArgs
    {
        internal Hashtable mAlarm;

        public ThreadIntelliGuardAlarmEventArgs(Hashtable _malarm)
		{
            mAlarm = _malarm;
		}
    }

    public class ChannelEventArgs : EventArgs
    {
        private int alarmChan;

        public ChannelEventArgs(int _alarmchan)
        {
            alarmChan = _alarmchan;
        }

        public int AlarmChan
        {
            get { return alarmChan; }
        }
    }

}
