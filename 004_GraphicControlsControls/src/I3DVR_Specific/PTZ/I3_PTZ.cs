/*
 * Holds the PTZ control's codes: internal actions for channel, speed and checked state, button
 * kinds, and the operation codes a panel sends. It also declares the handlers that carry
 * operations and common messages across threads.
 */
namespace GraphicControls.Controls.PELBETRO_Specific.PTZ {
	using System.Windows.Forms;
	using CSEnvironment;
	using CPPWrapper;

	#region Enums

	internal enum PTZ_ACTION : int {
		SET_VISIBLE = 0,
		SET_CHANNEL,
		SET_SPEED,
		SET_MAXSPEED,
		SET_MINISPEED,
		SET_CONTROL,
		SET_CHECKEDINDICS,
	}

	/// <summary>
	/// _NONE_USED at -1 marks a button that is neither a push button nor a check button.
	/// </summary>
	public enum PTZ_BTN_STATE : int {
		_NONE_USED = -1,
		_PUSHBTN = 0,
		_CHECKBTN = 1,
	}

	public enum PTZ_OP_CODE : int {
		/// <summary>
		/// Only NONE (-1) and MOVE_UP (0) are set explicitly; every later code counts up from
		/// there, so inserting a member shifts all later codes.
		/// </summary>
		NONE = -1,
		MOVE_UP = 0,
		MOVE_DOWN,
		MOVE_LEFT,
		MOVE_RIGHT,
		MOVE_STOP,
		MOVE_LEFTUP,
		MOVE_RIGHTUP,
		MOVE_LEFTDOWN,
		MOVE_RIGHTDOWN,
		ZOOM_IN,
		ZOOM_OUT,
		FOCUS_IN,
		FOCUS_OUT,
		SPEED,
		AUTO,
		POWER,
		WIPER,
		LIGHT,
		IRIS_OPEN,
		IRIS_CLOSE,
		LOAD_SAVE_PRESET,
		PRESET_TOURING,
		/// <summary>
		/// PRESET1 is 22 and the ten preset codes have no gaps, so preset n (1 to 10) is PRESET1 +
		/// (n - 1); for preset 3 that gives 22 + 2 = 24, which is PRESET3.
		/// </summary>
		PRESET1,
		PRESET2,
		PRESET3,
		PRESET4,
		PRESET5,
		PRESET6,
		PRESET7,
		PRESET8,
		PRESET9,
		PRESET10,
		PRESET_EMPTY,
		SWITCHCHANNEL,
		DELETE_PRESET,
		RENAME_PRESET,
		SAVE_TOUR,
		DELETE_TOUR,
		START_RECORD_PATTERN,
		STOP_RECORD_PATTERN,
		SAVE_PATTERN,
		RUN_PATTERN,
		STOP_PATTERN,
		RENAME_PATTERN,
		DELETE_PATTERN,
		EXECUTE_AUX_COMMAND,
		STOP_COMMONACTION,

		// Held moves: Active picks the direction (TILT up, PAN left, ZOOM in, FOCUS near;
		// TILT_LEFT and TILT_RIGHT tilt up or down on that side). BtnChecked is the press.
		TILT,
		PAN,
		ZOOM,
		FOCUS,
		TILT_LEFT,
		TILT_RIGHT,
		AUTO_FOCUS,
		ADD_TO_TOUR,
		TOUR_ADD_PRESET,
		TOUR_SET_DELAY,
		PATTERN,
		DIGITAL_ZOOM_IN,
		DIGITAL_ZOOM_0,
		DIGITAL_ZOOM_OUT,
		DEWARP_ON_OFF,
		DEWARP_MODE,
		DEWARP_PTZ,
		DEWARP_PTZ_SET_STARTING_MODE,
		DEWARP_REGION,
		CUSTOM_CHANNEL_LAYOUT,
		OPERATION_ABS_MOVE,
		OPERATION_GET_ABS_MOVE,

		// The main window's spellings of the codes above.
		PRESET_1 = PRESET1,
		PRESET_2 = PRESET2,
		PRESET_3 = PRESET3,
		PRESET_4 = PRESET4,
		PRESET_5 = PRESET5,
		PRESET_6 = PRESET6,
		PRESET_7 = PRESET7,
		PRESET_8 = PRESET8,
		PRESET_9 = PRESET9,
		PRESET_10 = PRESET10,
		FOCUS_NEAR = FOCUS_IN,
		FOCUS_FAR = FOCUS_OUT,
		LIGHT_ON_OFF = LIGHT,
		WIPERS_ON_OFF = WIPER,
		TOUR_RUN = PRESET_TOURING,
		PTZ_SEND_AUX_CMD = EXECUTE_AUX_COMMAND,
	}

	#endregion

	#region Event delegates

	public delegate void PTZOperationChangedEventHandler( object Sender, PTZOperationChangedEventArgs e );

	public delegate void ThreadPTZCommonMsgEventDelegate( object sender, CSPTZ_CommonMsg e );

	internal delegate void ThreadPTZEventDelegate( object sender, ThreadPTZEventArgs e );

	#endregion
}
