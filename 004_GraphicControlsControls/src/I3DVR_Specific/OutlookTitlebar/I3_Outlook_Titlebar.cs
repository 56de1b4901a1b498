namespace GraphicControls.Controls.PELBETRO_Specific.OutlookTitlebar {
	using System.Windows.Forms;
	
	using CSEnvironment;
	using CPPWrapper;
	using GraphicControls.Controls.PELBETRO_Specific.Connection_Management;

	#region Enums

	/// <summary>
	/// The order matches EMAP_ITEM_TYPE, where CHANNEL is 0, SENSOR 1 and CONTROL 2.
	/// </summary>
	public enum HARDWARE_TYPE : int {
		CHANNEL = 0,
		SENSOR,
		CONTROL,
	}

	/// <summary>
	/// The logical role of a tree node, which is separate from the image it shows.
	/// </summary>
	public enum NODE_DESCRIPTION : int {
		ROOT = 0,
		SERVER_NODE,

		CHANNEL_GROUP,
		SENSOR_GROUP,
		CONTROL_GROUP,

		CHANNEL_NODE,
		SENSOR_NODE, 
		CONTROL_NODE,

		SERVER_GROUP,

		/// <summary>A camera the user may use in the current mode, as the main window lists it
		/// again when the mode's permissions are applied: a camera node like any other (the
		/// displays take only camera nodes from a drop).</summary>
		STATE_DISCONNECTED = CHANNEL_NODE,

		CAMERA = CHANNEL_NODE,
		SENSOR = SENSOR_NODE,
		CONTROL = CONTROL_NODE,
	}

	/// <summary>
	/// These are positions in the tree's image list, so new entries must be added to that list at
	/// the same index.
	/// </summary>
	public enum NODE_IMAGE_DESCRIPTION : int {
		ROOT = 0,
		CHANNEL_GROUP,
		SENSOR_GROUP,
		CONTROL_GROUP,
		CHANNEL_NODE_NORMAL,
		CHANNEL_NODE_DISABLE,
		CHANNEL_NODE_TRIGGERED,
		SENSOR_NODE_NORMAL,
		SENSOR_NODE_TRIGGERED,
		CONTROL_NODE_NORMAL,
		CONTROL_NODE_TRIGGERED,
		PTZ_GROUP,
		MONITORS_GROUP,
		EMAP_GROUP,

		FIXED_CAMERA_NORMAL,
		FIXED_CAMERA_DISABLE,
		FIXED_CAMERA_TRIGERED,
		IP_CAMERA_NORMAL,
		IP_CAMERA_DISABLE,
		IP_CAMERA_TRIGERED,

		CHANNEL_NODE_RED_NORMAL,
		CHANNEL_NODE_RED_TRIGGERED,

		CHANNEL_SENSOR_CONTROL_GROUP,
		ADM_ARCHIVE_GROUP,

		CONNECTED_SERVER,
		DISCONNECTED_SERVER,

		COLLAPSE_OUTLINE_NEW_GROUP,
		STOP_OUTLINE_NEW_GROUP,
		YELLOW_COLOR_NEW_GROUP,

		ACTIVE_SERVER,

		FAVORITE_GROUP,
	}

	// These two modes are used to identify parentForm in member functions...
	public enum PG_MODE : int {
		SERVER = 0,
		REMOTE,
		/// <summary>Development setup: the archive browses this computer's folders.</summary>
		DEVELOP,
		/// <summary>No panel built yet.</summary>
		NOTHING,

		#region Other spellings of the values above
		NORMAL			= SERVER,
		GC_MODE_LOCAL	= SERVER,
		WORK_MODE		= REMOTE,
		#endregion
	}

	/// <summary>
	/// NULL is last and means no tab.
	/// </summary>
	public enum TAB_DESCRIPTION : int {
		CSC_BUTTONS = 0,
		TREE,
		REMOTE_TREE,
		PTZ,
		EX_MONITOR,
		EMAP,
		ARCHIEVE,
		NULL,
	}

	#endregion

	/// <summary>
	/// isEnabled tells whether the hardware item in the buffer is enabled.
	/// </summary>
	public delegate void HardwareChannelBufferHandler( object Sender, HardwareBufferEventArgs e, bool isEnabled );
	public delegate void TreeControlIndicatorsChangedFRHandler( object Sender, CSI3CSCButtonIndicatorsArgs e );
}
