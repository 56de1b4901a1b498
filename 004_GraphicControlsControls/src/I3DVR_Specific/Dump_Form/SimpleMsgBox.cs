namespace GraphicControls.Controls.PELBETRO_Specific.Dump_Form {
	using System;
	using System.Windows.Forms;

	using GraphicControls.Controls.Misc;

	/// <summary>
	/// The modeless message box of the export progress. A box shown for a session has a Cancel
	/// button: pressing it marks the box as cancelling and raises CancelBackup for that session.
	/// A box built without a message starts closed.
	/// </summary>
	public class SimpleMsgBox : MsgBox {
		private string messageText = string.Empty;
		private DumpSessionListViewItem currentSession;
		private bool isClose;
		private bool isCanceling;

		public event EventHandler CancelBackup;

		public SimpleMsgBox() : base() {
			isClose = true;
		}

		public SimpleMsgBox( string _message, string _caption, Form _owner ) : this( _message, _caption, _owner, null, 1 ) {
		}

		public SimpleMsgBox( string _message, string _caption, Form _owner, DumpSessionListViewItem _currentSession )
			: this( _message, _caption, _owner, _currentSession, 2 ) {
		}

		private SimpleMsgBox( string _message, string _caption, Form _owner, DumpSessionListViewItem _currentSession, int _numberOfButtons )
			: base( _message, _caption, _numberOfButtons ) {
			messageText = _message;
			currentSession = _currentSession;
			if ( _owner != null )
				this.Owner = _owner;
			this.FormClosed += new FormClosedEventHandler( SimpleMsgBox_FormClosed );
		}

		private void SimpleMsgBox_FormClosed( object sender, FormClosedEventArgs e ) {
			isClose = true;
			if ( DlgReturn == MSGBOX_RETURN.RTN_CANCEL && currentSession != null ) {
				isCanceling = true;
				if ( CancelBackup != null )
					CancelBackup( this, EventArgs.Empty );
			}
		}

		/// <summary>
		/// The message the box was built with (or last given).
		/// </summary>
		public string MessageText {
			get { return messageText; }
			set { messageText = value == null ? string.Empty : value; }
		}

		public string CaptionText {
			get { return this.Text; }
			set { this.Text = value; }
		}

		public DumpSessionListViewItem CurrentSession {
			get { return currentSession; }
		}

		/// <summary>
		/// True until the box is shown with a message, and again once it closed. The host
		/// marks a box it hides as closed.
		/// </summary>
		public bool IsClose {
			get { return isClose; }
			set { isClose = value; }
		}

		/// <summary>
		/// Set when Cancel was pressed, until the host reports the session's end.
		/// </summary>
		public bool IsCanceling {
			get { return isCanceling; }
			set { isCanceling = value; }
		}
	}
}
