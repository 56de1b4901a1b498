/*
 * Carries a MOTION_SETUP_ACTION as event data; the constructor sets it and handlers read the
 * public Action field.
 */
using System;
using System.Windows.Forms;

namespace GraphicControls.Controls.PELBETRO_Specific.Motion_Setup
{
    public class MotionSetupChangedEventArgs : EventArgs
    {
        public MOTION_SETUP_ACTION Action;
        public MotionSetupChangedEventArgs(MOTION_SETUP_ACTION _action)
        {
            Action = _action;
        }
    }
}
