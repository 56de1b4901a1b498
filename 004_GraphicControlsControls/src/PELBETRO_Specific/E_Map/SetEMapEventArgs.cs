using System;

namespace GraphicControls.Controls.PELBETRO_Specific.E_Map
{
	/// <summary>
	/// Carries one e-map setup action (EMAP_SETUP_ACTION).
	/// </summary>
	public class SetEMapEventArgs : EventArgs
	{
		private EMAP_SETUP_ACTION action;

		public SetEMapEventArgs(EMAP_SETUP_ACTION _action)
		{
			action = _action;
		}

		public EMAP_SETUP_ACTION Action
		{
			get { return action; }
		}
	}
}
