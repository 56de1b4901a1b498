/*
 * Two event-argument types carry data between parts of the map code: one holds a map's name,
 * background image path, items and action, or an action with three lists; the other holds an
 * action kind, an id and a toggle flag.
 */
using System;
using System.Collections;

using GraphicControls.Controls.Misc;

namespace GraphicControls.Controls.PELBETRO_Specific.E_Map
{
    internal class ThreadEMapEventArgs : EventArgs
    {
        internal string eMapName;
        internal string bgImagePath;
        internal EMapItem[] itemsArray;
        internal EMAP_ACTION action; 

        internal ArrayList arrNames;
        internal ArrayList arrControls;
        internal ArrayList arrSensors;

        /// <summary>
        /// Sets only the map fields, so the three ArrayList fields stay null.
        /// </summary>
        public ThreadEMapEventArgs(string _eMapName, string _bgImagePath, EMapItem[] _itemsArray, EMAP_ACTION _action)
        {
            eMapName = _eMapName;
            bgImagePath = _bgImagePath;
            itemsArray = _itemsArray;
            action	= _action;
        }

        /// <summary>
        /// Sets only action and the lists, so eMapName, bgImagePath and itemsArray stay null.
        /// </summary>
        public ThreadEMapEventArgs(EMAP_ACTION _action, ArrayList _arrNames, ArrayList _arrControls, ArrayList _arrSensors)
        {
            action		= _action;
            arrNames	= _arrNames;
            arrControls	= _arrControls;
            arrSensors	= _arrSensors;
        }
    }

	internal class SetActiveSensorNControlArgs : EventArgs
	{
		public CSC_ACTION type;
		public int id;
		public bool toggled;

		public SetActiveSensorNControlArgs ( CSC_ACTION _type, int _id, bool _toggled )
		{
			type = _type;
			id	= _id;
			toggled = _toggled;
		}
	}
}
