/*
 * Carries one change from the time-search control to its subscribers: the action, the playback
 * state, the channel, the current position and the begin and end of the range. The constructor
 * fixes all of these, and they are exposed read-only.
 */
using System;
using GraphicControls.Controls.Misc;
using CSEnvironment;

namespace GraphicControls.Controls.PELBETRO_Specific.Dump_Form
{
    public class DumpTimeSearchChangedEventArgs : EventArgs
    {
        private DUMP_TIME_SEARCH_ACTION action;
        private DUMP_TIME_SEARCH_STATE state;
        private int channel = -1;
        private DateTime currentPosition = ENV_CONSTS.UTC_START_DATE;
        /// <summary>
        /// The constructor does not set the three UTC-second fields; they read 0 unless code in the
        /// same assembly assigns them, and the matching public properties simply return them.
        /// </summary>
        internal double beginTimeInUTC;
        internal double endTimeInUTC;
        internal double currentPositionInUTC;
        private DateTime beginTime = ENV_CONSTS.UTC_START_DATE;
        private DateTime endTime = ENV_CONSTS.UTC_START_DATE;
        /// <summary>
        /// Each event gets its own new instance, separate from the control's static shared zone;
        /// only code in the same assembly can replace it.
        /// </summary>
        private TimeZoneExtended timeZone = new TimeZoneExtended();	// time zone for selected values

        /// <summary>
        /// Stores the values as given, with no check that _currentPosition lies between _beginTime
        /// and _endTime.
        /// </summary>
        public DumpTimeSearchChangedEventArgs(DUMP_TIME_SEARCH_ACTION _action, DUMP_TIME_SEARCH_STATE _state, int _channel, DateTime _currentPosition, DateTime _beginTime, DateTime _endTime)
        {
            action = _action;
            state = _state;
            channel = _channel;
            currentPosition = _currentPosition;
            beginTime = _beginTime;
            endTime = _endTime;
        }

        internal TimeZoneExtended TimeZone
        {
            get { return timeZone; }
            set { timeZone = value; }
        }

        public DUMP_TIME_SEARCH_ACTION Action
        {
            get { return action; }
        }
        public DUMP_TIME_SEARCH_STATE State
        {
            get { return state; }
        }

        public int Channel
        {
            get { return channel; }
        }

        public DateTime CurrentPosition
        {
            get
            {
                return currentPosition;
            }
        }

        public double CurrentPositionInUTCSeconds
        {
            get
            {
                return currentPositionInUTC;
            }
        }

        public DateTime BeginTime
        {
            get { return beginTime; }
        }

        public double BeginTimeInUTCSeconds
        {
            get
            {
                return beginTimeInUTC;
            }
        }

        public DateTime EndTime
        {
            get { return endTime; }
        }

        public double EndTimeInUTCSeconds
        {
            get
            {
                return endTimeInUTC;
            }
        }

    }
}
