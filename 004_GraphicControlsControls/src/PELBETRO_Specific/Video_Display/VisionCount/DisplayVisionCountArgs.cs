/*
 * Carries a DVSC_ACTION with at most one payload, either an index or a VisionCountParams, as event
 * data for vision count display actions.
 */
using System;

using CSEnvironment;

namespace GraphicControls.Controls.PELBETRO_Specific.Video_Display.VisionCount
{
    /// <summary>
    /// Event arguments for vision count display actions.
    /// </summary>
    public class DisplayVisionCountArgs : EventArgs
    {
        public DVSC_ACTION action;
        public int nIndex;
        public VisionCountParams visionCountParams;

        /// <summary>
        /// Only the action is set here, so nIndex stays 0 and visionCountParams stays null.
        /// </summary>
        public DisplayVisionCountArgs(DVSC_ACTION _action)
        {
            action = _action;
        }

        public DisplayVisionCountArgs(DVSC_ACTION _action,int _nIndex)
        {
            action = _action;
            nIndex = _nIndex;
        }

        public DisplayVisionCountArgs(DVSC_ACTION _action, VisionCountParams _visionCountParams)
        {
            action = _action;
            visionCountParams = _visionCountParams;
        }
    }   
}
