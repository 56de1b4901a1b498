/*
 * Event data carrying a list of record types after they change.
 */
using System;

namespace GraphicControls.Controls.PELBETRO_Specific.Video_Display
{
    public class RecTypeChangedArgs : EventArgs
    {       
        /// <summary>
        /// Holds the caller's list itself, so later changes to that list show through here.
        /// </summary>
        public System.Collections.ArrayList type;

        public RecTypeChangedArgs(System.Collections.ArrayList _type)
        {
            type = _type;
        }
    }
}
