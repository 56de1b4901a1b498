/*
 * Carries one map item with its new and old state as event data; the constructor sets all three
 * once and only getters expose them, so handlers cannot change them.
 */
using System;
using System.Windows.Forms;

namespace GraphicControls.Controls.PELBETRO_Specific.E_Map
{
    public class DestinationButtonChangedStateEventArgs : EventArgs
    {
        private EMapItem eMapItem;
        private EMAP_ITEM_STATE stateNew;
        private EMAP_ITEM_STATE stateOld;

        /// <summary>
        /// The new state comes before the old one, so swapped arguments would report the transition
        /// backwards.
        /// </summary>
        public DestinationButtonChangedStateEventArgs(EMapItem _eMapItem,
                                                         EMAP_ITEM_STATE _stateNew,
                                                         EMAP_ITEM_STATE _stateOld)
        {
            this.eMapItem = _eMapItem;
            this.stateNew = _stateNew;
            this.stateOld = _stateOld;
        }

        public EMapItem EMapItem
        {
            get
            {
                return this.eMapItem;
            }
        }

        public EMAP_ITEM_STATE StateNew
        {
            get
            {
                return this.stateNew;
            }
        }

        /// <summary>
        /// Compared with StateNew, this shows which transition happened, not only the resulting
        /// state.
        /// </summary>
        public EMAP_ITEM_STATE StateOld
        {
            get
            {
                return this.stateOld;
            }
        }
    }
}
