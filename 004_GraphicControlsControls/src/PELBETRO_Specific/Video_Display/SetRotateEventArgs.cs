/*
 * Event data for a rotate command: an action plus a time value.
 */
using System;

namespace GraphicControls.Controls.PELBETRO_Specific.Video_Display
{
	public class SetRotateEventArgs : EventArgs
	{
		/// <summary>
		/// Leaves the time at 0 when only an action is given.
		/// </summary>
		public SetRotateEventArgs(ROTATE_ACTION _action) : this(_action, 0)
		{
		}

		public SetRotateEventArgs(ROTATE_ACTION _action, int _time)
		{
			action = _action;
			time = _time;
		}

		public ROTATE_ACTION action;
		public int time;
	}
}
