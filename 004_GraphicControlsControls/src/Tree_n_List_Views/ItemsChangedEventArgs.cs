/*
 * Event data holding the changed item's index, always set by the constructor.
 */
using System;

namespace GraphicControls.Controls.Tree_n_List_Views
{
	public class ItemsChangedEventArgs : EventArgs
	{
		public Int32 IndexChanged = -1;

		public ItemsChangedEventArgs(Int32 indexChanged)
		{
			IndexChanged = indexChanged;
		}
	}
}
