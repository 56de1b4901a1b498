/*
 * Event data holding one integer index, set by the constructor and stored in a public writable
 * field.
 */
using System;

namespace GraphicControls.Controls.Misc
{
    public class SelectedIndexChangedEventArgs : EventArgs
    {
        public int Index;

        public SelectedIndexChangedEventArgs(int _index)
        {
            Index = _index;
        }
    }
}
