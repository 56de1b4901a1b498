/*
 * Internal event data pairing a MOTION_SETUP_ACTION with an optional Hashtable.
 */
using System;
using System.Collections;
using System.Windows.Forms;

namespace GraphicControls.Controls.PELBETRO_Specific.Motion_Setup
{
    internal class ThreadMotionSetupEventArgs : EventArgs
    {
        internal MOTION_SETUP_ACTION action;
        /// <summary>
        /// Stays null when the single-argument constructor is used; only the two-argument
        /// constructor assigns it.
        /// </summary>
        internal Hashtable mtrects;

        public ThreadMotionSetupEventArgs(MOTION_SETUP_ACTION _action)
        {
            action = _action;
        }

        public ThreadMotionSetupEventArgs(MOTION_SETUP_ACTION _action, Hashtable rts)
        {
            action = _action;
            mtrects = rts;
        }
    }
}
