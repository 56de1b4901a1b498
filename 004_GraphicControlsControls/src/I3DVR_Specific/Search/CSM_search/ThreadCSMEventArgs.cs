/*
 * Carries a CSM_ACTION with an optional channel array or sensor/motion array as event data; each
 * public constructor sets at most one array, leaves the other null, and routes through the private
 * constructor.
 */
using System;

namespace GraphicControls.Controls.PELBETRO_Specific.Search.CSM_search
{
    class ThreadCSMEventArgs:EventArgs
    {
        internal CSM_ACTION action;
   	    internal ChannelItem[] channels;
        internal SensorMotionItem[] sensorsOrMotions;

        /// <summary>
        /// Both arrays stay null; handlers must null-check before use.
        /// </summary>
        public ThreadCSMEventArgs(CSM_ACTION _action):this(_action, null, null)
        {}

        public ThreadCSMEventArgs(CSM_ACTION _action, ChannelItem[] _channels) : this(_action, _channels, null)
        { }

        public ThreadCSMEventArgs(CSM_ACTION _action, SensorMotionItem[] _sensorsOrMotions) : this(_action, null, _sensorsOrMotions)
        { }

        /// <summary>
        /// Only this constructor could set both arrays, and no public constructor does so.
        /// </summary>
        private ThreadCSMEventArgs(CSM_ACTION _action, ChannelItem[] _channels, SensorMotionItem[] _sensorsOrMotions)
        {
            action = _action;
            channels = _channels;
            sensorsOrMotions = _sensorsOrMotions;
        }
    }
}
