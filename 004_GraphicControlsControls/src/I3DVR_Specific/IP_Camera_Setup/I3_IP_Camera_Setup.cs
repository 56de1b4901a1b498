/*
 * Declares the codes the IP camera setup exchanges: edit actions and errors, camera models, tree
 * node kinds and image indices, and setup requests and responses. It also declares the delegates
 * that carry them, one of which returns the tree node it acts on.
 */
using CSEnvironment;

namespace GraphicControls.Controls.PELBETRO_Specific.IP_Camera_Setup {
	#region Enums

	public enum EDIT_IP_CAMERA_ACTION : int {
		NONE = 0,
		GET_IP_CAMERA_LIST,
		GET_IP_CAMERA_USER,
		SAVE_IP_CAMERA_INFO,
		SET_ENABLE_BUTTONS,
		DISPLAY_MESSAGE_BOX,
	}

	public enum EDIT_IP_CAMERA_ERROR_TYPE : int {
		NONE = 0,
		CANNOT_SAVE_USER_LIST,
		CONFLICT_IP_ADDRESS,
	}

	/// <summary>
	/// No value is given explicitly, so the members run from NONE at 0 to PSIA at 16, and inserting
	/// a member renumbers every one after it.
	/// </summary>
	public enum IP_CAMERA_MODEL_TYPE : int {
		NONE = 0,
		ANNEXXUS_104,
		ANNEXXUS_M101,
		ANNEXXUS_204,
		SONY_SNC12,
		ELMO_401C,
		IQINVISION_23,
		ARECONT_AV2000,
		ANNEXXUS_301,
		ANNEXXUS_304,
		ANNEXXUS_301C2M,
		MESSOA,
		AXIS,
		ANNEXXUS_316,

		// PTZ model lists: the dome cameras' and the local camera's
		VISCA_PAN_TILT_ZOOM,
		ALLOGRG_I_SOLUTION,

		PSIA,
	}

	/// <summary>
	/// CAMERA and GROUP both equal MULTI_INPUT_CAMERA (2), so a switch may name only one of the
	/// three.
	/// </summary>
	public enum IP_CAMERA_NODE_TYPE : int {
		UNKNOWN = 0,
		ALL_CAMERAS,
		MULTI_INPUT_CAMERA,
		SINGLE_INPUT_CAMERA,

		// other spellings of the same values
		CAMERA = MULTI_INPUT_CAMERA,
		GROUP = MULTI_INPUT_CAMERA,
	}

	/// <summary>
	/// NONE is -1, one below the first image index 0.
	/// </summary>
	public enum IP_CAMERA_PTZ_IMAGE_INDEX : int {	// Image index of PTZ tree-list-view
		NONE    = -1,
		GROUP   = 0,
		FIXED   = 1,
		PTZ     = 2,
	}

	/// <summary>
	/// The aliases at the end reuse earlier values: SAVE is 0, ADD is the response code 4 rather
	/// than the request 3, MODIFY is 7 and RELOAD is 9.
	/// </summary>
	public enum IP_CAMERA_SETUP_ACTION : int {
		SET_ALL_CAMERA_SETTINGS = 0,
		GET_ALL_CAMERA_SETTINGS,
		SET_IP_CAMERA_COLOR_SETTINGS,

		ADD_IP_CAMERA_REQUEST,
		ADD_IP_CAMERA_RESPONSE,

		REMOVE_IP_CAMERA_REQUEST,
		REMOVE_IP_CAMERA_RESPONSE,

		UPDATE_IP_CAMERA_REQUEST,
		UPDATE_IP_CAMERA_INFO_EXTRA,

		UPDATE_LAST_LOADED_SAVED_SETTINGS,

		REMOVE_ALL_IP_CAMERAS,

		ADD_IP_CAMERA_MODEL_LIST_ITEMS,
		CLEAR_IP_CAMERA_MODEL_LIST,

		RESET_DEFAULTS,

		SELECTED_CAMERA_CHANGED,

		RESTART_IP_CAMERA_REQUEST,

		SHOW_OPEN_FILE_DIALOG,

		SET_CAMERA_SETTING_RESTART_WARNING,
		REQUEST_SEARCH_IP_CAM,
		REQUEST_EDIT_IP_CAM,
		REQUEST_UPDATE_LOGIN_ACCOUNT,

		UPDATE_CHANNEL_MODE,
		SHOW_MESSAGE_BOX,
		UPDATE_DETECT,

		// other spellings of the same values
		RELOAD = UPDATE_LAST_LOADED_SAVED_SETTINGS,
		ADD = ADD_IP_CAMERA_RESPONSE,
		MODIFY = UPDATE_IP_CAMERA_REQUEST,
		SAVE = SET_ALL_CAMERA_SETTINGS,
	}

	#endregion

	#region Delegates

	public delegate void EditIPCameraEventDelegate( object sender, EditIPCameraEventArgs e );

	public delegate void EditPCameraEventDelegate( object sender, EditIPCameraEventArgs e );

	public delegate void IpCameraColorSettingsEventDelegate( object sender, IpCameraColorSettingsEventArgs e );

	public delegate IpCameraTreeListNode IpCameraSetupEventDelegate( object sender, IpCameraSetupEventArgs e );

	public delegate void IpMessageEventDelegate( object sender, IpMessageEventArgs e );

	#endregion
}
