namespace GraphicControls.Controls.PELBETRO_Specific.Main_Form {
	using System;
	using CSEnvironment;
	using CPPWrapper;

	/// <summary>
	/// One request to the main form, raised on any thread and handled by MainForm.SetMainForm on
	/// the UI thread. Each action fills only the fields it needs: Name (a server), Value (one
	/// object; also in Value1), Value1 and Value2 (two objects), Success, WorkMode, SearchSource or
	/// SearchState.
	/// </summary>
	public class ThreadMainFormEventArgs : EventArgs {
		private MAIN_FORM_ACTION action;
		private string name = string.Empty;
		private object value;
		private object value1;
		private object value2;
		private bool success;
		private WORK_MODE workMode;
		private SEARCH_SOURCE searchSource = SEARCH_SOURCE.DEFAULT;
		private SEARCH_STATE searchState;

		public ThreadMainFormEventArgs( MAIN_FORM_ACTION _action ) {
			action = _action;
		}

		public ThreadMainFormEventArgs( MAIN_FORM_ACTION _action, string _name ) : this( _action ) {
			name = _name;
		}

		public ThreadMainFormEventArgs( MAIN_FORM_ACTION _action, string _name, object _value ) : this( _action, _name ) {
			value = _value;
		}

		public ThreadMainFormEventArgs( MAIN_FORM_ACTION _action, object _value ) : this( _action ) {
			value = _value;
			value1 = _value;
		}

		public ThreadMainFormEventArgs( MAIN_FORM_ACTION _action, object _value1, object _value2 ) : this( _action, _value1 ) {
			value2 = _value2;
		}

		public ThreadMainFormEventArgs( MAIN_FORM_ACTION _action, bool _success ) : this( _action ) {
			success = _success;
		}

		public ThreadMainFormEventArgs( MAIN_FORM_ACTION _action, bool _success, object _value ) : this( _action, _success ) {
			value = _value;
		}

		public ThreadMainFormEventArgs( MAIN_FORM_ACTION _action, bool _success, SEARCH_SOURCE _searchSource ) : this( _action, _success ) {
			searchSource = _searchSource;
		}

		public ThreadMainFormEventArgs( MAIN_FORM_ACTION _action, WORK_MODE _workMode ) : this( _action ) {
			workMode = _workMode;
		}

		public ThreadMainFormEventArgs( MAIN_FORM_ACTION _action, SEARCH_STATE _searchState ) : this( _action ) {
			searchState = _searchState;
		}

		public MAIN_FORM_ACTION Action		{ get { return action; } }
		public string Name					{ get { return name; } }
		public object Value					{ get { return value; } }
		public object Value1				{ get { return value1; } }
		public object Value2				{ get { return value2; } }
		public bool Success					{ get { return success; } }
		public WORK_MODE WorkMode			{ get { return workMode; } }
		public SEARCH_SOURCE SearchSource	{ get { return searchSource; } }
		public SEARCH_STATE SearchState		{ get { return searchState; } }
	}

	/// <summary>
	/// Channel and sensor counts a recorder supports.
	/// </summary>
	public class ThreadSystemConfigEventArgs : EventArgs {
		public int nMaxChannelSupport;
		public int nMaxSensorSupport;

		public ThreadSystemConfigEventArgs( int _maxChannelSupport ) : this( _maxChannelSupport, 0 ) {
		}

		public ThreadSystemConfigEventArgs( int _maxChannelSupport, int _maxSensorSupport ) {
			nMaxChannelSupport = _maxChannelSupport;
			nMaxSensorSupport = _maxSensorSupport;
		}
	}

	/// <summary>
	/// The licensed counts of one recorder, read from its protection key record.
	/// </summary>
	public class ThreadSPKInfoEventArgs : EventArgs {
		public string serverIP;
		public int numPACChannel;
		public int numFPS;
		public int numAudioChannel;
		public int numIPCamera;
		public int numVLsChannel;
		public int numVCsChannel;
		public int numVLChannel;
		public int numVCChannel;
		public int numLPRChannel;

		public ThreadSPKInfoEventArgs( CSServerHaspKeyInfo _spkInfo ) {
			serverIP = StringUtils.CopySbyteArrayToString( _spkInfo.serverIP );
			CSHaspKey key = _spkInfo.haspKey;
			numPACChannel = key.pac_id;
			numFPS = key.video_fps_id;
			numAudioChannel = key.audio_id;
			numIPCamera = key.ip_camera_id;
			numVLsChannel = key.nVLsNumber;
			numVCsChannel = key.nVCsNumber;
			numVLChannel = key.nVLNumber;
			numVCChannel = key.nVCNumber;
			numLPRChannel = key.nLPRNumber;
		}
	}

	/// <summary>
	/// A message the main form's message filter caught.
	/// </summary>
	public class MainFormMessageFilterEventArgs : EventArgs {
		private MESSAGE_FILTER_ACTION action;

		public MainFormMessageFilterEventArgs( MESSAGE_FILTER_ACTION _action ) {
			action = _action;
		}

		public MESSAGE_FILTER_ACTION Action { get { return action; } }
	}
}
