namespace GraphicControls.Controls.PELBETRO_Specific.Main_Form {
	using System.Windows.Forms;
	using System.Security.Cryptography;
	using CSEnvironment;

	#region Main-form enums

	/// <summary>
	/// Actions the main form handles from the worker thread. The values are implicit, so new ones
	/// go at the end to keep existing numbers.
	/// </summary>
	public enum MAIN_FORM_ACTION : int {
		SHOW = 0,
		HIDE,
		ACTIVATE,

		LOGIN,
		LOGOUT,
		SET_TIME_ZONE,
		SET_CURRENT_DATE,

		INIT_COMPLETE,
		ALL_SETTINGS_LOADED,

		CLOSE,

		/// <summary>
		/// Used during shutdown to stop native callbacks before the form closes.
		/// </summary>
		KILL_CALLBACKS,

		SHUTDOWN,

		SET_WORK_MODE,

		SET_ACTIVE_SERVER,

		SET_SEARCH_SOURCE,
		SET_SEARCH_STATE,

		SET_SYSTEM_LANGUAGE,

		ENABLE_INPUT,

		HIDE_TAB_PAGE,
		SHOW_TAB_PAGE,
		ENABLE_TAB_PAGE,
		DISABLE_TAB_PAGE,

		INIT_EMAP_LIVE,

		SHOW_FORMAT_STATUS,
		SET_PAC_SEARCH_HISTORY,
		SHOW_PAC_BUTTONS,

		SHOW_TEXT_OVERLAY,
		SHOW_DUMP_BACKUP_MESSAGE,

		APPLY_SETUP_SETTINGS,

		SET_INDICATORS_CHANGED,
		REFRESH_INDICATORS_STATUS,

		SET_TOOLTIP,

		REFRESH_DMA_MODE,

		SET_ENABLE_CHANNEL,
		SET_ENABLE_PTZ,

		SET_IP_NODE_UPDATE_HARDWARE,

		SET_MOTION_FULLSCREEN,

		SET_SAVE_EMAP_SETTINGS,

		SET_CURRENT_TIME,

		SHOW_LOGIN_MESSAGE,

		SET_CLOCK_FORMAT,

		SHOW_TIME_ZONE_CHANGED,
		SET_CHANNEL_CONFIGURE_LIST,

		CLOSE_TIME_SYNC_MESSAGE,
	
		SET_ENABLE_SEARCH_WHEN_USING_SMART_SEARCH,

		SET_NUMBER_ANALOG_CHANNELS,

		SET_CALVIZA_SEARCH_HISTORY,

		UPS_SHUTDOWN_SYSTEM,

		SET_EMS_SEARCH_HISTORY,

		RELOAD_PERMISSION_TREE,
		RELOAD_TREE,
		RELOAD_EMAP,
		RELOAD_CHANNEL,
		SET_STORAGE_SETUP_SAVE,
		
		SET_KSEARCH_SEARCH_HISTORY,

		SHOW_DISCONNECT_MESSAGE,
		
		SHOW_DIALOG,

		SHOW_CARD_ACCESS_BUTTON,

		SHOW_OFFLINE_SETUP_DIALOG,

		DISPLAYLIVE_INVALIDATE,
		SET_LAST_SPOT_MONITOR,

		CLOSE_SPLASH_FORM,

		SHOW_DWM_RUNNING_MESSAGE,
		SET_NUMBER_OF_AUDIO_VIDEO,

		UPDATE_IO_CARD_PORT,

		SHOW_LIST_CORRUPTED_FILE,

		FULL_TREE_LOADED,
	}

	/// <summary>
	/// ALL is last and stands for every tab page, not a single page.
	/// </summary>
	public enum MAIN_FORM_TAB_PAGE : int {
		NONE = 0,
		SETUP_VIDEO,
		SETUP_AUDIO,
		SETUP_SCREEN_DIVISION,
		SETUP_EMAIL,
		SETUP_INTELLIZONE,
		SETUP_POS,
		SETUP_IP_CAMERA,
		SETUP_OBJECT_SEARCH,
		SETUP_EMAP,
		ALL,
	}

	// Main form message filter...
	public enum MESSAGE_FILTER_ACTION : int {
		NONE = 0,
		BUTTON_PRESSED,
		COUNT,
	}

	/// <summary>
	/// Selects whether search runs on live recordings or on backup data.
	/// </summary>
	public enum SEARCH_SOURCE : int {
		DEFAULT = 0,
		BACKUP,
	}

	#endregion

	#region Main-form delegates

	public delegate void MainFormMessageFilterEventDelegate( object sender, MainFormMessageFilterEventArgs e );
	
	public delegate void ThreadMainFormEventDelegate( object sender, ThreadMainFormEventArgs e );
	public delegate void ThreadUpdateFromSPKInfoDelegate( object sender, ThreadSPKInfoEventArgs e );
	/// <summary>
	/// Takes the server address and type directly rather than an event args object.
	/// </summary>
	public delegate void ThreadUpdateServerTypeInfoDelegate( string _serverIP, SERVER_TYPE _serverType );

	public delegate void ThreadUpdateSystemConfigDelegate( object sender, ThreadSystemConfigEventArgs e );
	/// <summary>
	/// palmode is true for PAL and false otherwise.
	/// </summary>
	public delegate void ThreadUpdateVideoStandardDelegate( bool palmode );

	#endregion
}
