/*
 * Event data that pairs a schedule setup action with an optional list of schedule entries; both
 * are set only through the constructors.
 */
using System;
using System.Collections;

namespace GraphicControls.Controls.PELBETRO_Specific.Schedule
{
    internal class ThreadScheduleSetupEventArgs : EventArgs
    {
        private SCHEDULE_SETUP_ACTION action;
        /// <summary>
        /// Chains to the other constructor with a null list, so Schedule returns null rather than
        /// the empty list from the field initializer.
        /// </summary>
        public ThreadScheduleSetupEventArgs(SCHEDULE_SETUP_ACTION _action)
            :this(_action, null)
        { }
       
       
        private ArrayList schedule = new ArrayList(0);
        public ThreadScheduleSetupEventArgs(SCHEDULE_SETUP_ACTION _action, ArrayList _schedule)
        {
            this.action = _action;
            this.schedule = _schedule;
        }

        internal SCHEDULE_SETUP_ACTION Action
        {
            get
            {
                return this.action;
            }
        }

        internal ArrayList Schedule
        {
            get
            {
                // Returns the stored list reference itself, so the raiser and handlers share one
                // collection.
                return this.schedule;
            }
        }
    }
}
