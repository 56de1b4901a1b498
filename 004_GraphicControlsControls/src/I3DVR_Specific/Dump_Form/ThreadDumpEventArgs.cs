/*
 * Declares the event data the export form exchanges. ThreadDumpEventArgs is one class that carries
 * a DUMP_ACTION and a group of fields for each kind of action. DumpFormShowMessageBoxEventArgs
 * carries a message box that the host shows for the form. The constructors chain to simpler ones,
 * so each fills only its own fields and leaves the rest at defaults such as sessionID -1, channel
 * -1 and empty strings. AddDumpSessionHandler is declared here with AddDumpSessionEventArgs as its
 * event data.
 */
namespace GraphicControls.Controls.PELBETRO_Specific.Dump_Form {
	using System;
	using System.Collections;
	using System.Drawing;

	using CSEnvironment;

	#region Event delegates

	internal delegate void AddDumpSessionHandler( object sender, AddDumpSessionEventArgs e );

	#endregion

	#region ThreadDumpEventArgs

	/// <summary>
	/// A request or report of the export form: the form raises it toward the host (start, stop,
	/// check a session ...) and hands it to its own UI thread (add a codec, update a session ...).
	/// Each constructor fills the fields of its actions; the others keep their defaults.
	/// </summary>
	public unsafe class ThreadDumpEventArgs : EventArgs {
		/// <summary>
		/// Set only by the constructors and exposed read-only. The public fields below can be
		/// written by anyone who holds the args.
		/// </summary>
		private DUMP_ACTION action;

		// Sessions
		public DumpSessionListViewItem dumpSession;
		/// <summary>
		/// -1 means no session ID was given. Only the ID constructor and the progress constructor
		/// set it.
		/// </summary>
		public int sessionID = -1;
		public string server = string.Empty;
		public DUMP_SESSION_STATUS sessionStatus = DUMP_SESSION_STATUS.NONE;
		public EXPORT_DESTINATION exportDestination;
		public int sessionStatusExtended;
		public float dumpSessionProgress;

		// Codecs
		public string codecName = string.Empty;
		public uint fccHandler;
		public bool supportConfigure;

		// Snapshot images and the tracker
		public byte* pYUVData;
		public Size videoDataSize;
		public Size videoDataSizeOrg;
		public Size videoDataSizeScaled;
		/// <summary>
		/// -1 means no channel. Only the image constructor sets it.
		/// </summary>
		public int channel = -1;
		public VIDEO_DATA_RESOLUTION resolution;
		/// <summary>
		/// Holds the frame time for images, or the tracker position in UTC seconds through the
		/// tracker constructor; the action tells which.
		/// </summary>
		public double frameTime;
		public byte frameIndex;

		// Time search of a session and channel names
		public DumpTimeSearchChangedEventArgs timeSearchEventArgs;
		public ArrayList arrNames;

		public ThreadDumpEventArgs( DUMP_ACTION _action ) {
			action = _action;
		}

		public ThreadDumpEventArgs( DUMP_ACTION _action, DumpSessionListViewItem _dumpSession ) : this( _action ) {
			dumpSession = _dumpSession;
		}

		/// <summary>
		/// The ID overload and the status overload differ only in their second parameter. An int
		/// argument, including a literal 0, picks this ID overload, because int matches exactly.
		/// </summary>
		public ThreadDumpEventArgs( DUMP_ACTION _action, int _sessionID, DumpSessionListViewItem _dumpSession ) : this( _action, _dumpSession ) {
			sessionID = _sessionID;
		}

		public ThreadDumpEventArgs( DUMP_ACTION _action, DUMP_SESSION_STATUS _sessionStatus, DumpSessionListViewItem _dumpSession ) : this( _action, _dumpSession ) {
			sessionStatus = _sessionStatus;
		}

		public ThreadDumpEventArgs( DUMP_ACTION _action, EXPORT_DESTINATION _exportDestination, int _sessionStatusExtended,
			DumpSessionListViewItem _dumpSession ) : this( _action, _dumpSession ) {
			exportDestination = _exportDestination;
			sessionStatusExtended = _sessionStatusExtended;
		}

		/// <summary>
		/// Reports the progress of a session known only by its ID and server; dumpSession stays
		/// null.
		/// </summary>
		public ThreadDumpEventArgs( DUMP_ACTION _action, int _sessionID, string _server, float _progress ) : this( _action ) {
			sessionID = _sessionID;
			server = _server;
			dumpSessionProgress = _progress;
		}

		public ThreadDumpEventArgs( DUMP_ACTION _action, string _codecName, uint _fccHandler, bool _supportConfigure ) : this( _action ) {
			codecName = _codecName;
			fccHandler = _fccHandler;
			supportConfigure = _supportConfigure;
		}

		public ThreadDumpEventArgs( DUMP_ACTION _action, byte* _pYUVData, Size _videoDataSize, Size _videoDataSizeOrg, Size _videoDataSizeScaled,
			int _channel, VIDEO_DATA_RESOLUTION _resolution, double _frameTime, byte _frameIndex ) : this( _action ) {
			pYUVData = _pYUVData;
			videoDataSize = _videoDataSize;
			videoDataSizeOrg = _videoDataSizeOrg;
			videoDataSizeScaled = _videoDataSizeScaled;
			channel = _channel;
			resolution = _resolution;
			frameTime = _frameTime;
			frameIndex = _frameIndex;
		}

		/// <summary>
		/// SET_TRACKER_POS: the tracker's position in UTC seconds.
		/// </summary>
		public ThreadDumpEventArgs( DUMP_ACTION _action, double _positionInUTCSeconds ) : this( _action ) {
			frameTime = _positionInUTCSeconds;
		}

		public ThreadDumpEventArgs( DUMP_ACTION _action, DumpTimeSearchChangedEventArgs _timeSearchEventArgs ) : this( _action ) {
			timeSearchEventArgs = _timeSearchEventArgs;
		}

		/// <summary>
		/// Keeps the caller's list itself, so later changes to that list show through the args.
		/// </summary>
		public ThreadDumpEventArgs( DUMP_ACTION _action, ArrayList _arrNames ) : this( _action ) {
			arrNames = _arrNames;
		}

		public DUMP_ACTION Action {
			get { return action; }
		}
	}

	#endregion

	#region DumpFormShowMessageBoxEventArgs

	/// <summary>
	/// A message the host shows for the export form; empty texts with NeedToClose close the box
	/// that is open.
	/// </summary>
	public class DumpFormShowMessageBoxEventArgs : EventArgs {
		/// <summary>
		/// The texts default to empty strings, never null, unless a constructor is passed null.
		/// </summary>
		private string strMessage = string.Empty;
		private string strTittle = string.Empty;
		private DumpSessionListViewItem currentSession;
		private DUMP_SESSION_STATUS_CD statusExtended;
		/// <summary>
		/// False unless one of the constructors with a _needToClose parameter sets it.
		/// </summary>
		private bool needToClose;

		public DumpFormShowMessageBoxEventArgs( string _message, string _title ) {
			strMessage = _message;
			strTittle = _title;
		}

		public DumpFormShowMessageBoxEventArgs( string _message, string _title, bool _needToClose ) : this( _message, _title ) {
			needToClose = _needToClose;
		}

		public DumpFormShowMessageBoxEventArgs( string _message, string _title, DumpSessionListViewItem _currentSession,
			DUMP_SESSION_STATUS_CD _statusExtended ) : this( _message, _title ) {
			currentSession = _currentSession;
			statusExtended = _statusExtended;
		}

		public DumpFormShowMessageBoxEventArgs( string _message, string _title, DumpSessionListViewItem _currentSession,
			DUMP_SESSION_STATUS_CD _statusExtended, bool _needToClose ) : this( _message, _title, _currentSession, _statusExtended ) {
			needToClose = _needToClose;
		}

		public string StrMessage							{ get { return strMessage; } }
		public string StrTittle								{ get { return strTittle; } }
		public DumpSessionListViewItem CurrentSession		{ get { return currentSession; } }
		public DUMP_SESSION_STATUS_CD StatusExtended		{ get { return statusExtended; } }
		public bool NeedToClose								{ get { return needToClose; } }
	}

	#endregion
}
