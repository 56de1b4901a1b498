namespace GraphicControls.Controls.PELBETRO_Specific.PTZ {
	using System;

	/// <summary>
	/// One PTZ command from the panel (or a view) to the host. BtnChecked is the button's state
	/// (pressed or checked); Active picks the direction of the held moves (see PTZ_OP_CODE). The
	/// preset, tour and pattern fields are -1 / empty when the command carries none.
	/// </summary>
	public class PTZOperationChangedEventArgs : EventArgs {
		private PTZ_OP_CODE operation = PTZ_OP_CODE.NONE;
		private bool btnChecked;
		private bool active = true;
		private int speedNew;
		private int speedOld;

		public int channelID = -1;
		public bool bIntelliZoneMode;

		public int nPresetIndex = -1;
		public string strPresetName = string.Empty;

		public int nTourIndex = -1;
		public string strTourName = string.Empty;
		public int[] nTourCheckedPreset = new int[0];
		public int nTourDewellTime;

		public int nPatternIndex = -1;
		public string strPatternName = string.Empty;

		public bool bAuxCmdMode;
		public string strAuxCmdCode = string.Empty;
		public int nAuxCmdParam1;
		public int nAuxCmdParam2;

		public PTZOperationChangedEventArgs( PTZ_OP_CODE _operation, bool _btnChecked ) {
			operation = _operation;
			btnChecked = _btnChecked;
		}

		public PTZOperationChangedEventArgs( PTZ_OP_CODE _operation, bool _btnChecked, int _speedNew, int _speedOld )
			: this( _operation, _btnChecked ) {
			speedNew = _speedNew;
			speedOld = _speedOld;
		}

		public PTZOperationChangedEventArgs( PTZ_OP_CODE _operation, bool _btnChecked, int _speedNew, int _speedOld, bool _active )
			: this( _operation, _btnChecked, _speedNew, _speedOld ) {
			active = _active;
		}

		public PTZ_OP_CODE Operation	{ get { return operation; } }
		public bool BtnChecked			{ get { return btnChecked; } }
		public bool Active				{ get { return active; } set { active = value; } }
		public int SpeedNew				{ get { return speedNew; } }
		public int SpeedOld				{ get { return speedOld; } }
	}

	/// <summary>
	/// A request to the PTZ panel, carried to its UI thread.
	/// </summary>
	internal class ThreadPTZEventArgs : EventArgs {
		internal PTZ_ACTION action;
		internal object value;

		internal ThreadPTZEventArgs( PTZ_ACTION _action, object _value ) {
			action = _action;
			value = _value;
		}
	}
}
