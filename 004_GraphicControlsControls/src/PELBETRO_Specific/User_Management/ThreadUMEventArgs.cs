/*
 * Bundles a user management action with a tree node, a list of names or a flag, each filled by its
 * own constructor.
 */
using System;

namespace GraphicControls.Controls.PELBETRO_Specific.User_Management
{
	internal class ThreadUMEventArgs : System.EventArgs
	{
		internal TreeNodeUM node;
		internal UM_ACTION	action;
		internal bool isOldCC;
		/// <summary>
		/// Empty unless the names constructor replaces it with the caller's list.
		/// </summary>
		internal System.Collections.ArrayList arrNames = new System.Collections.ArrayList();

		public ThreadUMEventArgs( TreeNodeUM _node, UM_ACTION _action)
		{
			node = _node;
			action = _action;
		}

		public ThreadUMEventArgs(UM_ACTION _action, System.Collections.ArrayList _arrNames)
		{
			arrNames = _arrNames;
			action = _action;
		}

		public ThreadUMEventArgs(UM_ACTION _action, bool _isOldCC)
		{
			isOldCC = _isOldCC;
			action = _action;
		}
	}
}
