using System;

using CPPWrapper;

namespace GraphicControls.Controls.PELBETRO_Specific.Connection_Management
{
	/// <summary>
	/// A click on a sensor or control of the tree, for the recorder's CSC indicators.
	/// </summary>
	public class CSI3CSCButtonIndicatorsArgs : EventArgs
	{
		public string server_name = string.Empty;
		public CS_CSC_ACTION action;
		public int id;
		public bool statusOnOff;

		public CSI3CSCButtonIndicatorsArgs(CS_CSC_ACTION _action, int _id, bool _statusOnOff)
		{
			action = _action;
			id = _id;
			statusOnOff = _statusOnOff;
		}

		public CSI3CSCButtonIndicatorsArgs(string _serverName, CS_CSC_ACTION _action, int _id, bool _statusOnOff)
			: this(_action, _id, _statusOnOff)
		{
			server_name = _serverName;
		}
	}
}
