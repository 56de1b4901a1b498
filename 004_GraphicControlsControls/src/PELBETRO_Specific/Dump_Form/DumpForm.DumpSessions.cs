/*
 * Keeps the backup ("dump") session lists and the related controls of this form in step with calls
 * that may arrive from other threads. Each public entry point looks up the session first and wraps
 * the request in a ThreadDumpEventArgs carrying a DUMP_ACTION. It then either marshals that
 * request to the UI thread through Invoke with setDumpDelegate, or calls SetDump directly when
 * already on that thread. SetDump dispatches on the action to private workers that change
 * dumpSessions, scheduleDumpSessions, the list view, buttons and message-box state. These workers
 * share fields such as selectedSession, edittingSession, sessionUsingMessageBox and
 * m_PanicSessionIsRunning.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Collections;
using System.Drawing.Printing;
using Crownwood.DotNetMagic.Common;
using CPPWrapper;
using CSEnvironment;
using Crownwood.DotNetMagic.Controls;
using GraphicControls.Controls.PELBETRO_Specific.Parent;
using Pair=System.Collections.DictionaryEntry;
using GraphicControls.Controls.PELBETRO_Specific.Globalization_Interface;
using Crownwood.DotNetMagic.Controls.Command;

namespace GraphicControls.Controls.PELBETRO_Specific.Dump_Form
{
	/// <summary>
	/// Summary description for DumpForm.
	/// </summary>
	public partial class DumpForm : ParentForm, GlobalizationInterface
	{
		//set new dump func delegate
		private unsafe void SetDump( object sender, ThreadDumpEventArgs e)
		{
				// Runs on the UI thread, either through Invoke from the public wrappers or
				// directly when no marshaling is needed, so every control change below happens on
				// the owning thread.
				switch( e.Action)
				{
						case DUMP_ACTION.NONE:
								break;
						
						case DUMP_ACTION.INIT_DUMP_SESSION_ID:
							InitDumpSessionId( e.dumpSession, e.sessionID);
							break;
						// The inner switch handles the side effects of a state change first;
						// UpdateDumpSessionStatus then always stores the new status and handles
						// the stop/start buttons.
						case DUMP_ACTION.UPDATE_DUMP_SESSION_STATUS:
							switch( e.sessionStatus)
							{
								case DUMP_SESSION_STATUS.REQUESTED:
								case DUMP_SESSION_STATUS.PENDING:
								case DUMP_SESSION_STATUS.ACTIVE:
								case DUMP_SESSION_STATUS.WAITING:
									// Only ACTIVE raises the running indicator; the other
									// in-progress states just lock the update button of the
									// selected session.
									if( ( e.sessionStatus == 
										DUMP_SESSION_STATUS.ACTIVE) && this.DumpIndicateChanged != null)
										DumpIndicateChanged(this, new ThreadDumpIndicateEventArgs(true));
									if ( this.selectedSession == e.dumpSession) //for  startup in streaming
										this.buttonUpdateSessionInfo.Enabled = false;
									break;
								case DUMP_SESSION_STATUS.READY:
								case DUMP_SESSION_STATUS.STOPPED:
								case DUMP_SESSION_STATUS.CANCELED:
								case DUMP_SESSION_STATUS.FINISHED:
									// A panic backup ends on any terminal state except READY: the
									// flag is cleared first so a repeated status cannot complete
									// it twice, listeners are told, and the backup buttons come
									// back.
									if( ( e.sessionStatus != DUMP_SESSION_STATUS.READY) && e.dumpSession.IsPanicBackup)
									{
										e.dumpSession.IsPanicBackup = false;
										if( this.CompletePanicBackup != null)
											CompletePanicBackup(this, e );
										this.m_PanicSessionIsRunning = false;
										SetEnableBackupButtons( true);
									}
									if ( this.selectedSession == e.dumpSession) //for  startup in streaming
										this.buttonUpdateSessionInfo.Enabled = true;
									break;
							}
							UpdateDumpSessionStatus( e.dumpSession, e.sessionStatus);
							break;
						case DUMP_ACTION.UPDATE_DUMP_SESSION_STATUS_EXTENDED:
							UpdateDumpSessionStatusExtended( e.dumpSession, e.exportDestination, e.sessionStatusExtended);
							break;
						case DUMP_ACTION.ADD_DUMP_SESSION:
								AddDumpSession( e.dumpSession);
							break;
						case DUMP_ACTION.REMOVE_DUMP_SESSION:
								RemoveDumpSession( e.dumpSession);
							break;
						
						case DUMP_ACTION.SCHEDULE_DUMP_SESSION_FINISHED:
								ScheduleBackupFinished( e.dumpSession);
							break;
						case DUMP_ACTION.REMOVE_SCHEDULE_DUMP_SESSION:
								scheduleDumpSessions.RemoveByDisplayID( e.dumpSession.DisplayID);
							break;
						
						
						case DUMP_ACTION.SET_DUMP_SESSION_PROGRESS:
							// Looked up again by id and server because the session may have been
							// removed between the wrapper's check and this dispatch; a missing
							// session is simply ignored.
							DumpSessionListViewItem d = (DumpSessionListViewItem) 
								(dumpSessions.DumpSession( e.sessionID, e.server));
							if( d != null)
								d.Progress = e.dumpSessionProgress;
							break;
								//PORTABLE START
						case DUMP_ACTION.ADD_SNAPHOT_IMAGE:
							AddSnapshotImage( e.pYUVData, e.videoDataSize, e.videoDataSizeOrg, e.videoDataSizeScaled,
								e.channel, e.resolution, e.frameTime, e.frameIndex);
							break;
								//PORTABLE END
						case DUMP_ACTION.ADD_CODEC:
							comboBoxCodec.Items.Add
								( e.codecName, new CodecListItem
								( e.codecName, e.fccHandler, e.supportConfigure));
							// The first codec added selects itself and enables the AVI controls;
							// later codecs only extend the list. The settings panel follows the
							// AVI radio button rather than being forced on.
							if( comboBoxCodec.Items.Count == 1)
							{
								comboBoxCodec.SelectedIndex = 0;
								radioButtonAVI.Enabled = true;
								comboBoxCodec.Enabled = true;
								buttonCodecSettings.Enabled = e.supportConfigure;
								panelAviSettings.Enabled = radioButtonAVI.Checked;
							}
							break;
						case DUMP_ACTION.CLEAR_CODEC_LIST:
							comboBoxCodec.Clear();
							// The settings button is disabled because no codec remains selected to
							// configure.
							buttonCodecSettings.Enabled = false;
							break;
						
						case DUMP_ACTION.GET_CHANNEL_NAMES:
							channelNames =e.arrNames;
							break;
							
						case DUMP_ACTION.SET_TRACKER_POS:
							TimeSearchPlaybackTrackerPositionInUTCSeconds = e.frameTime;
							break;
				}
		}

		public void AddCodec( string _codecName, uint _fccHandler, bool _supportConfigure)
		{
			// When called off the UI thread with no setDumpDelegate, the codec is not added at
			// all.
			if( InvokeRequired)
			{
				if (setDumpDelegate != null)
						Invoke(setDumpDelegate, new object[]{ this, 
							 new ThreadDumpEventArgs( DUMP_ACTION.ADD_CODEC, 
							 _codecName, _fccHandler, _supportConfigure)});
			}
			else
				SetDump( setDumpDelegate, new ThreadDumpEventArgs( DUMP_ACTION.ADD_CODEC, 
					_codecName, _fccHandler, _supportConfigure));
		}

		public void ClearCodecList()
		{
			if( InvokeRequired)
			{
				if (setDumpDelegate != null)
					Invoke(setDumpDelegate, new object[]{ this, 
						new ThreadDumpEventArgs( DUMP_ACTION.CLEAR_CODEC_LIST)});
			}
			else
				SetDump( this, new ThreadDumpEventArgs( DUMP_ACTION.CLEAR_CODEC_LIST));
		}

		private void AddScheduleBackupSession( DumpSessionListViewItem _dsToAdd)
		{
			scheduleDumpSessions.AddScheduleSession(_dsToAdd);
		}
		
		/// <summary>
		/// Builds a list item from the native session structure and adds it either to the regular
		/// list (after confirmation) or to the schedule list.
		/// </summary>
		public void AddDumpSessionFromCPP( CSDumpDataSession csDumpDataSession, 
			bool isScheduleSession, bool haveData)
		{
			if( InvokeRequired)
			{
				// Invoke needs a window handle, so a call made before the handle exists is dropped
				// rather than marshaled.
				if (AddDumpSessionFromCPPHandler != null && IsHandleCreated)
					Invoke( AddDumpSessionFromCPPHandler, new object[]{ this, 
						new AddDumpSessionEventArgs( csDumpDataSession, 
							isScheduleSession, haveData)});
			}
			else
			{
				#region "Convert dumpSession to DumpSessionListViewItem"
				Font embeddedFont = null;
				// An empty font name leaves embeddedFont null; a Font constructor failure is
				// swallowed and also leaves it null.
				if(StringUtils.CopySbyteArrayToString( csDumpDataSession.embeddedTextFontName) != "")
				{
					try
					{
						embeddedFont = new Font( StringUtils.CopySbyteArrayToString( csDumpDataSession.embeddedTextFontName),
							csDumpDataSession.embeddedTextFontSize,
							(FontStyle)csDumpDataSession.embeddedTextFontStyle);
					}
					catch
					{
					}
				}
				// Splits the packed colour: the low 8 bits become red, the next 8 green, and
				// everything above bit 16 blue. Example: 0x00336699 gives red 0x99, green 0x66,
				// blue 0x33.
				int color = (int)csDumpDataSession.embeddedTextColor;
				int red = 0, green = 0, blue = 0;
				for(int i = 0; i < 8; ++ i)
					red |= ((1 << i) & color);
				color >>= 8;
				for(int i = 0; i < 8; ++ i)
					green |= ((1 << i) & color);
				blue = (color >> 8);
				Color embeddedColor = Color.FromArgb(255, red, green, blue);

				ContentAlignment embeddedAlign = ContentAlignment.TopLeft;
				// Only the codes 0, 1, 2, 6, 7 and 8 are mapped; any other code keeps the TopLeft
				// default.
				switch(csDumpDataSession.embeddedTextAlignment)
				{
				case 0:
					embeddedAlign = ContentAlignment.TopLeft;
					break;
				case 1:
					embeddedAlign = ContentAlignment.TopCenter;
					break;
				case 2:
					embeddedAlign = ContentAlignment.TopRight;
					break;
				case 6:
					embeddedAlign = ContentAlignment.BottomLeft;
					break;
				case 7:
					embeddedAlign = ContentAlignment.BottomCenter;
					break;
				case 8:
					embeddedAlign = ContentAlignment.BottomRight;
					break;
				}

				DumpSessionListViewItem dumpSession = new DumpSessionListViewItem( this, 
					csDumpDataSession.sessionType, csDumpDataSession.sessionId,
					StringUtils.CopySbyteArrayToString( csDumpDataSession.description), 
					false, false,
					StringUtils.CopySbyteArrayToString( csDumpDataSession.server), 
					csDumpDataSession.channelMask, 
					StringUtils.CopySbyteArrayToString(csDumpDataSession.destinationName),
					
					csDumpDataSession.numberOfCopies,

					(EXPORT_FORMAT)csDumpDataSession.exportFormat,
					(EXPORT_DESTINATION)csDumpDataSession.destinationType, 
					csDumpDataSession.fccHandler,

					csDumpDataSession.beginTime,

					csDumpDataSession.endTime,

					(DUMP_SESSION_STATUS)csDumpDataSession.ddStatus,

					csDumpDataSession.useEmbeddedText,

					embeddedAlign,

					embeddedFont,

					embeddedColor,

					(EMBEDDED_TEXT_FORMAT)csDumpDataSession.embeddedTextFormat,
					StringUtils.CopySbyteArrayToString( csDumpDataSession.embeddedTextCustom),
					StringUtils.CopySbyteArrayToString( csDumpDataSession.folderNameCDBackup)
					);

				dumpSession.DisplayID = csDumpDataSession.displayId;
				// The status is forced to READY here, overriding the ddStatus value just passed to
				// the constructor.
				dumpSession.SessionStatus = DUMP_SESSION_STATUS.READY;
				#endregion

				if( ! isScheduleSession)
					this.ConfirmAddDumpSession( dumpSession, haveData);
				else
					// Add the dump session to the list and return the position in the list.
					AddScheduleBackupSession(dumpSession);
			}
		}
		
		/// <summary>
		/// Adds a session only when the result is Yes. With data, that is always the case; without
		/// data, an OK-only box is shown, so the session is not added and only a panic backup is
		/// completed.
		/// </summary>
		public void ConfirmAddDumpSession( DumpSessionListViewItem _dsToAdd, bool _hasData)
		{
			if( _dsToAdd == null)
				return;
			DialogResult result = DialogResult.Yes;
			if( ! _hasData)		//if did not record when pressed stop or time up!
				
			{
				// Picks the owner window for the box: the login form if it is showing, otherwise
				// this form if visible, otherwise mainForm.
				Form parentForm = null;
				if (loginForm != null && loginForm.Visible)
				{
					parentForm = loginForm;
				}
				else if (this.Visible)
				{
					parentForm = this;
				}
				else
					parentForm = mainForm;

				// need to know update session information or export
				if( _dsToAdd.Description == "UPDATE_SESSION_INFORMATION")
				{
					result = MessageBox.Show( parentForm, 
						strNoDataBackupMsg, 
						strNoDataBackupTitle, 
						MessageBoxButtons.OK, 
						MessageBoxIcon.Information);
				}
				else
				{
					result = MessageBox.Show( parentForm, 
						strNoDataBackupMsg, 
						strNoDataBackupTitle, 
						MessageBoxButtons.OK, 
						MessageBoxIcon.Information);
				}
			}
			
			if( result == DialogResult.Yes)
			{
				this.AddDumpSession( _dsToAdd);
			}
			else if (_dsToAdd.IsPanicBackup && this.CompletePanicBackup != null)
			{
				this.CompletePanicBackup( this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// Convenience overload that also renames the new session to a unique "Clip N" description.
		/// </summary>
		public void AddDumpSession( DumpSessionListViewItem _dumpSession)
		{
			AddDumpSession(_dumpSession, true);
		}

		public void AddDumpSession( DumpSessionListViewItem _dumpSession, bool addToArrayList)
		{
			if ( _dumpSession == null)
				return;

			// Marshals to SetDump, which calls back into the single-argument overload, so
			// addToArrayList is true on the UI-thread path whatever the caller passed.
			if( InvokeRequired)
			{
					if (setDumpDelegate != null)
						Invoke(setDumpDelegate, new object[] { this, 
							 new ThreadDumpEventArgs( DUMP_ACTION.ADD_DUMP_SESSION, _dumpSession)});
				return;
			}

			bool isEditting = false;
			// This description marks an edit rather than a new session: its values are copied into
			// edittingSession and nothing is added to the list view. Without an edit in progress
			// the call does nothing.
			if( string.Compare( _dumpSession.Description,
				"UPDATE_SESSION_INFORMATION") == 0)
			{
				//edit mode
				if( edittingSession == null)
					return;
				//not to modify displayid
				edittingSession.UpdateSession( _dumpSession);
				isEditting = true;
			}
			else
			{
				listViewDumpSessions.Items.Add( _dumpSession);
				ResetDefaultValues();
			}
			// Clears selection and edit state in both paths, so a following edit must set
			// edittingSession again.
			selectedSession = null;
			edittingSession = null;

			listViewDumpSessions.SelectedItems.Clear();
			for( int session = 0; session < listViewDumpSessions.Items.Count; session ++)
			{
				((DumpSessionListViewItem)listViewDumpSessions.Items[session]).Refresh();
			}
			// The first item in the list turns on all the session buttons; they are not touched
			// for later items.
			if( listViewDumpSessions.Items.Count == 1)
			{
				btnDeleteSession.Enabled = true;
				btnStartSession.Enabled = true;
				btnStopCancelSession.Enabled = true;
				buttonDelete.Enabled = true;
				buttonStart.Enabled = true;
				buttonStop.Enabled = true;
				buttonCancel.Enabled = true;
			}

			_dumpSession.Checked = true;

				// A new session gets the index returned by dumpSessions.Add; an edit is not added
				// again and takes SessionCount() - 1.
				_dumpSession.DisplayID = isEditting ? 
					dumpSessions.SessionCount() - 1 : 
					dumpSessions.Add( _dumpSession);

			if( addToArrayList && ! isEditting)
			{
				// Starts at the item count and counts up until no item uses the name. The new item
				// is already in the list, so its own current description is checked too. Example:
				// 3 items where one is already "Clip 3" gives "Clip 4".
				int itemStripNumOfItems = listViewDumpSessions.Items.Count;
				string newSessionDescription;
					//apply no dup name of session/edl
				while( true)
				{
					newSessionDescription = "Clip " + itemStripNumOfItems.ToString();
					bool reenter = false;
					foreach( DumpSessionListViewItem item in listViewDumpSessions.Items)
					{
						if( newSessionDescription == 
							item.Description)
						{
							reenter = true;
							break;
						}
					}
					if( reenter)
					{
						itemStripNumOfItems ++;
						continue;
					}
					else
						break;
				}
				_dumpSession.Description = 
					newSessionDescription;
			}

			{
				// Finds the first checked item, defaulting to index 0, and runs the
				// check-before-change handler on it. The new session was checked above, so at
				// least one item is checked when it is in the list.
				int checkedIndex = 0;
				for( int c = 0; c < listViewDumpSessions.Items.Count; c ++)
				{
					if( listViewDumpSessions.Items[c].Checked)
					{
						checkedIndex = c;
						break;
					}
				}
				listViewDumpSessions_CheckBeforeChangesDelegate( listViewDumpSessions, 
					new DumpFormListView.CheckBeforeChangeEvenArgs( 
					listViewDumpSessions.Items[checkedIndex]));

				// PANIC BACKUP
				if ( _dumpSession.IsPanicBackup)
				{
					// Leaves only the last item checked; the new non-edit session was appended, so
					// it is that item.
					for( int i = 0; i < listViewDumpSessions.Items.Count; ++ i)
					{
						if (i == listViewDumpSessions.Items.Count - 1)
							listViewDumpSessions.Items[i].Checked = true;
						else 
						{
							listViewDumpSessions.Items[i].Checked = false;
							((DumpSessionListViewItem)listViewDumpSessions.Items[i]).Refresh();
						}

					}
					// Switches the incident type to its first entry unless the selected entry's
					// tag is "Video".
					if( ( string)comboBoxIncidentType.SelectedItem.Tag != "Video")
						this.comboBoxIncidentType.SelectedIndex = 0;
					// Marks a panic run and locks the backup buttons before starting the stream
					// backup; SetDump undoes both when the panic session reaches a terminal state.
					m_PanicSessionIsRunning = true;
					SetEnableBackupButtons( false);
					buttonStartStreamBackup_Click( this, EventArgs.Empty);
				}
				else
				{
					if( _dumpSession.StartUponCreation)
					{
						// Sets PENDING before raising START_DUMP_SESSION so the list shows the
						// request while listeners act on it.
						_dumpSession.SessionStatus = DUMP_SESSION_STATUS.PENDING;
						if( DumpChanged != null)
							DumpChanged( 
								this, new ThreadDumpEventArgs( 
								DUMP_ACTION.START_DUMP_SESSION, _dumpSession));
					}
				}
			}
		}

		/// <summary>
		/// Checks only the regular session list; the schedule list has its own check below.
		/// </summary>
		public bool ContainsDumpSessionDisplayId( int _displayID)
		{
			bool isExists = false;

				isExists = 
					dumpSessions.DumpSessionByDisplayID( _displayID) != null;

			return isExists;
		}
		
		public bool ContainsScheduleDumpSessionDisplayId( int _displayID)
		{
			bool isExists = false;

			isExists = 
				scheduleDumpSessions.DumpSessionByDisplayID( _displayID) != null;

			return isExists;
		}

		/// <summary>
		/// Returns false, and assigns nothing, unless the session exists and is still REQUESTED.
		/// Once it moves on, a late id assignment is refused.
		/// </summary>
		public bool InitDumpSessionId( int _displayID, int _sessionID)
		{
			DumpSessionListViewItem ds =
				dumpSessions.DumpSessionByDisplayID( _displayID);
			if( ( ds == null) || ( ds.SessionStatus!= DUMP_SESSION_STATUS.REQUESTED))
				return false;

			if( InvokeRequired && setDumpDelegate != null)
			{
						Invoke(setDumpDelegate, new object[]{ this, 
							 new ThreadDumpEventArgs( 
							 DUMP_ACTION.INIT_DUMP_SESSION_ID, _sessionID, ds)});
			}
			else
				SetDump( this, new ThreadDumpEventArgs( 
					DUMP_ACTION.INIT_DUMP_SESSION_ID, _sessionID, ds));

			return true;
		}

		//pvt callback module
		private bool InitDumpSessionId( DumpSessionListViewItem _dumpSession, int _sessionID)
		{
			_dumpSession.SessionID = _sessionID;

			return true;
		}

		/// <summary>
		/// Ignores display ids not in the schedule list; otherwise removes the entry on the UI
		/// thread.
		/// </summary>
		public void ScheduleBackupFinished( int _displayID)
		{
			DumpSessionListViewItem ds =
				scheduleDumpSessions.DumpSessionByDisplayID( _displayID);
			if( ds == null)
				return;

			if( InvokeRequired)
			{
				if (setDumpDelegate != null)
						Invoke(setDumpDelegate, new object[]{ this, 
							 new ThreadDumpEventArgs( 
							 DUMP_ACTION.SCHEDULE_DUMP_SESSION_FINISHED, ds)});
			}
			else
				SetDump( this, new ThreadDumpEventArgs( 
					DUMP_ACTION.SCHEDULE_DUMP_SESSION_FINISHED, ds));
		}
		
		private void ScheduleBackupFinished( DumpSessionListViewItem _dumpSession)
		{
			// If an open message box belongs to this session, an empty ShowDumpFormDialog is
			// raised and the link is cleared before the session leaves the schedule list.
			if ( sessionUsingMessageBox != null
				&& sessionUsingMessageBox == _dumpSession)
			{
				if( this.ShowDumpFormDialog != null)
					this.ShowDumpFormDialog( this, 
						new DumpFormShowMessageBoxEventArgs( string.Empty, string.Empty));
				sessionUsingMessageBox = null;
			}


			scheduleDumpSessions.RemoveByDisplayID( _dumpSession.DisplayID);
		}

		/// <summary>
		/// Returns false when no regular session matches the id and server; the schedule list is
		/// not searched here.
		/// </summary>
		public bool UpdateDumpSessionStatus( int _sessionID, string _server,
			DUMP_SESSION_STATUS _sessionStatus)
		{
			DumpSessionListViewItem ds =
				dumpSessions.DumpSession( _sessionID, _server);
			if( ds == null)
				return false;

			if( InvokeRequired && setDumpDelegate != null)
			{
						Invoke(setDumpDelegate, new object[]{ this, 
							 new ThreadDumpEventArgs( 
							 DUMP_ACTION.UPDATE_DUMP_SESSION_STATUS, _sessionStatus, ds)});
			}
			else
				SetDump( this, new ThreadDumpEventArgs( 
					DUMP_ACTION.UPDATE_DUMP_SESSION_STATUS, _sessionStatus, ds));

			return true;
		}

		private bool UpdateDumpSessionStatus( DumpSessionListViewItem _dumpSession,
			DUMP_SESSION_STATUS _sessionStatus)
		{
			{
				// The status is stored before the button logic so HasRunningSession below already
				// sees it.
				_dumpSession.SessionStatus = _sessionStatus;
				
				// if this session is running when clicked on stop backup button
				if( _sessionStatus == DUMP_SESSION_STATUS.FINISHED ||
					_sessionStatus == DUMP_SESSION_STATUS.CANCELED ||
					_sessionStatus == DUMP_SESSION_STATUS.STOPPED)
				{
					// Re-enables the buttons when no specific stop was recorded (-1) or when this
					// is the session that was stopped. The indicator is then refreshed from
					// whether any session is still running.
					if( ( this.lastStoppedSessionId == -1) ||
						( _dumpSession.SessionID == this.lastStoppedSessionId))
						//if user clicked on stop button
						//if not clicked on stop but stopped due to finished backup
					{
						SetEnableBackupButtons( true);//stop button
						if( DumpIndicateChanged != null)
							DumpIndicateChanged( this, 
								new ThreadDumpIndicateEventArgs( HasRunningSession( "")));
					}
				}
				else if( _sessionStatus == DUMP_SESSION_STATUS.READY)
				{//started from playback of stop button
					// READY re-enables the buttons only for the session last started, and never
					// for a panic backup, whose buttons are restored on its terminal status
					// instead.
					if( ( _dumpSession.DisplayID == this.lastStartedSessionDisplayId) &&
						! _dumpSession.IsPanicBackup)
					{
						SetEnableBackupButtons( true);
					}
				}
			}

			// Any status change on the session owning the current message box raises an empty
			// ShowDumpFormDialog and drops the link.
			if ( sessionUsingMessageBox != null
				&& sessionUsingMessageBox == _dumpSession)
			{
				if( this.ShowDumpFormDialog != null)
					this.ShowDumpFormDialog( this, 
						new DumpFormShowMessageBoxEventArgs( 
						string.Empty, string.Empty));
				sessionUsingMessageBox = null;
			}

			return true;
		}

		public bool UpdateDumpSessionStatusExtended( int _sessionID, string _server,
			EXPORT_DESTINATION _type, int _statusExtended, 
			int _freeSizeCD, int _totalSizeCD, int _backupSize)
		{
			// The sizes are stored before the lookup, so they change even when the call returns
			// false; the CD messages read these fields later.
			freeSizeCD = _freeSizeCD;
			backupSize = _backupSize;
			totalSizeCD = _totalSizeCD;

			DumpSessionListViewItem ds =
				dumpSessions.DumpSession( _sessionID, _server);
			// Falls back to the schedule list, so extended status also reaches scheduled sessions.
			if( ds == null)	//When running schedule, this is represented.
				ds = scheduleDumpSessions.DumpSession( _sessionID, _server);
			if( ds == null)
				return false;

			if( InvokeRequired && setDumpDelegate != null)
			{
						Invoke(setDumpDelegate, new object[]{ this, 
							 new ThreadDumpEventArgs( 
							 DUMP_ACTION.UPDATE_DUMP_SESSION_STATUS_EXTENDED, _type, _statusExtended, ds)});
			}
			else
				SetDump( this, new ThreadDumpEventArgs( 
					DUMP_ACTION.UPDATE_DUMP_SESSION_STATUS_EXTENDED, _type, _statusExtended, ds));

			return true;
		}

		/// <summary>
		/// Only CD/DVD destinations react; every other destination and unlisted CD code leaves the
		/// session unchanged and still returns true.
		/// </summary>
		private bool UpdateDumpSessionStatusExtended( DumpSessionListViewItem _dumpSession,
			EXPORT_DESTINATION _type, int _statusExtended)
		{
			string strCDBackupSuccessfulMsg;
			string strSaveMsg;

			switch( _type)
			{
			case EXPORT_DESTINATION.CD_DVD:
				switch((DUMP_SESSION_STATUS_CD)_statusExtended)
				{
				case DUMP_SESSION_STATUS_CD.CD_FEEDBACK_UNKNOWN_ERROR:
					break;
				case DUMP_SESSION_STATUS_CD.CD_FEEDBACK_CANNOT_OPEN_NEROAPI_DLL:
				case DUMP_SESSION_STATUS_CD.CD_FEEDBACK_NERO_INIT_ERROR:
					// A missing or failing burner library marks the session as not installed and
					// asks listeners to stop it.
					_dumpSession.SessionStatus = DUMP_SESSION_STATUS.DDS_NOT_INSTALL_NERO;
					if( DumpChanged != null)
						DumpChanged( this, new ThreadDumpEventArgs(
							DUMP_ACTION.STOP_DUMP_SESSION, _dumpSession));
					break;
				case DUMP_SESSION_STATUS_CD.CD_FEEDBACK_DEVICE_COULD_NOT_OPEN:
					_dumpSession.SessionStatus = DUMP_SESSION_STATUS.DDS_FAIL_CD_RECORDING;
					if( DumpChanged != null)
						DumpChanged( this, new ThreadDumpEventArgs(
							DUMP_ACTION.STOP_DUMP_SESSION, _dumpSession));
					break;
				case DUMP_SESSION_STATUS_CD.CD_FEEDBACK_INSERT_CD_OR_DVR:
					if ( this.ShowDumpFormDialog != null)
					{
						ShowDumpFormDialog( this, 
							new DumpFormShowMessageBoxEventArgs(
							strInsertBlankCDMsg, strInsertBlankCDMsgTitle, _dumpSession,
							(DUMP_SESSION_STATUS_CD)_statusExtended)
							);
						// Remembers the session owning the prompt, so its next status change or
						// schedule finish can raise the empty dialog event.
						sessionUsingMessageBox = _dumpSession;
					}
					break;
				case DUMP_SESSION_STATUS_CD.CD_FEEDBACK_SUCCESS:
					// The success box needs a positive backup size, a positive disc size, and a
					// free size other than -1; otherwise no message is shown.
					if ( this.ShowDumpFormDialog != null &&
						backupSize > 0 &&
						totalSizeCD > 0 && freeSizeCD != -1)
					{
						// The template field is filled in place and restored afterward so its
						// xxx/yyy/zzz placeholders survive for the next call. Example: sizes 120,
						// 700 and 580 give "120", "700" and "580" in their places.
						strCDBackupSuccessfulMsg = this.strBackupCDSuccessful;
						strBackupCDSuccessful = strBackupCDSuccessful.Replace("xxx", backupSize.ToString());
						strBackupCDSuccessful = strBackupCDSuccessful.Replace("yyy", totalSizeCD.ToString());
						strBackupCDSuccessful = strBackupCDSuccessful.Replace("zzz", freeSizeCD.ToString());
						ShowDumpFormDialog( this, 
							new DumpFormShowMessageBoxEventArgs(
							strBackupCDSuccessful, strBackupCDSuccessfulTitle,
							(DumpSessionListViewItem)null,
							(DUMP_SESSION_STATUS_CD)_statusExtended));
						strBackupCDSuccessful = strCDBackupSuccessfulMsg;
					}
					break;
				case DUMP_SESSION_STATUS_CD.CD_FEEDBACK_EXCEED_THE_CD_SIZE_LIMIT:
					if ( this.ShowDumpFormDialog != null
						)
					{
						// Same save, fill and restore pattern, with xxx as the backup size and yyy
						// as the free size.
						strSaveMsg = this.strExceedCDSizeLimitMsg;
						strExceedCDSizeLimitMsg = strExceedCDSizeLimitMsg.Replace("xxx", backupSize.ToString());
						strExceedCDSizeLimitMsg = strExceedCDSizeLimitMsg.Replace("yyy", freeSizeCD.ToString());
						ShowDumpFormDialog( this, 
							new DumpFormShowMessageBoxEventArgs(
							strExceedCDSizeLimitMsg, strExceedCDSizeLimitMsgTitle, 
							_dumpSession, (DUMP_SESSION_STATUS_CD)_statusExtended));
						strExceedCDSizeLimitMsg = strSaveMsg;
						sessionUsingMessageBox = _dumpSession;
					}
					break;
				case DUMP_SESSION_STATUS_CD.CD_FEEDBACK_READY_TO_BURN:
					// The extra true argument is passed with empty texts; no session is linked to
					// this dialog.
					if ( this.ShowDumpFormDialog != null)
						ShowDumpFormDialog( this, 
							new DumpFormShowMessageBoxEventArgs( 
							string.Empty, string.Empty,
							true));
					break;
				default:
					break;
				}
				break;
			case EXPORT_DESTINATION.NONE:
				break;
			case EXPORT_DESTINATION.LOCAL:
				break;
			case EXPORT_DESTINATION.REMOTE:
				break;
			case EXPORT_DESTINATION.E_MAIL:
				break;
			default:
				break;
			}
			return true;
		}
		/// <summary>
		/// Ignores unknown display ids; the removal itself happens in SetDump through
		/// RemoveByDisplayID.
		/// </summary>
		public void RemoveScheduleDumpSession( int _displayID)
		{
			DumpSessionListViewItem ds =
				scheduleDumpSessions.DumpSessionByDisplayID( _displayID);
			if( ds == null)
				return;

			if( InvokeRequired)
			{
				if (setDumpDelegate != null)
					Invoke(setDumpDelegate, new object[]{ this, 
						new ThreadDumpEventArgs(
						DUMP_ACTION.REMOVE_SCHEDULE_DUMP_SESSION, ds)});
			}
			else
				SetDump( this, new ThreadDumpEventArgs( 
					DUMP_ACTION.REMOVE_SCHEDULE_DUMP_SESSION, ds));
		}
		
		public void RemoveDumpSession( int _displayID)
		{
			DumpSessionListViewItem ds =
				dumpSessions.DumpSessionByDisplayID( _displayID);
			if( ds == null)
				return;

			if( InvokeRequired)
			{
				if (setDumpDelegate != null)
					Invoke(setDumpDelegate, new object[]{ this, 
						new ThreadDumpEventArgs( 
						DUMP_ACTION.REMOVE_DUMP_SESSION, ds)});
			}
			else
				SetDump( this, new ThreadDumpEventArgs( 
					DUMP_ACTION.REMOVE_DUMP_SESSION, ds));
		}	
		
		public void RemoveDumpSession( int _sessionID, string _server)
		{
			// Checked with Contains first, so an unknown id and server pair returns without
			// marshaling.
			if( ! dumpSessions.Contains( _sessionID, _server))
				return;
			DumpSessionListViewItem ds =
				dumpSessions.DumpSession( _sessionID, _server);
			if( InvokeRequired)
			{
				if (setDumpDelegate != null)
					Invoke(setDumpDelegate, new object[]{ this, 
						new ThreadDumpEventArgs( 
						DUMP_ACTION.REMOVE_DUMP_SESSION, ds)});
			}
			else
				SetDump( this, new ThreadDumpEventArgs( 
					DUMP_ACTION.REMOVE_DUMP_SESSION, ds));
		}

		public void RemoveAllDumpSessionsByServer( string _server)
		{
			// Only checked items are considered, so unchecked sessions of the same server stay in
			// the list.
			foreach ( DumpSessionListViewItem ds in listViewDumpSessions.CheckedItems)
			{
				if ( ds.Server == _server)
				{
					if( InvokeRequired)
					{
						if (setDumpDelegate != null)
					Invoke(setDumpDelegate, new object[]{ this, 
						new ThreadDumpEventArgs( 
						DUMP_ACTION.REMOVE_DUMP_SESSION, ds)});
					}
					else
						SetDump( this, new ThreadDumpEventArgs( 
							DUMP_ACTION.REMOVE_DUMP_SESSION, ds));
				}
			}
		}

		private void RemoveDumpSession( DumpSessionListViewItem _dumpSession)
		{
			// Ends any in-place edit first, so no editor is left open on an item being removed.
			listViewExtendedEditor.EndEdit();

			// Removing the selected session also clears the channel checks and hides the update
			// button.
			if( _dumpSession == selectedSession)
			{
				selectedSession = null;
				ResetDefaultValues();
			}


			// Removed from the list view first, then from dumpSessions.
			_dumpSession.Remove();
			dumpSessions.Remove( _dumpSession);
		}

		/// <summary>
		/// Unchecks every channel and hides the update-session button, returning the editor to its
		/// new-session state.
		/// </summary>
		private void ResetDefaultValues()
		{
			for( int c = 0; c < checkedListBoxChannels.Items.Count; c ++)
			{
				checkedListBoxChannels.SetItemChecked( 
					c, false);
			}
			buttonUpdateSessionInfo.Visible = false;
		}

		public bool SetDumpSessionProgress( int _sessionID, string _server,
			float _progress)
		{
			// Returns false for an unknown session; the value is applied later by SetDump after a
			// second lookup.
			DumpSessionListViewItem ds =
				dumpSessions.DumpSession( _sessionID, _server);
			if( ds == null)
				return false;

			if( InvokeRequired)
			{
				if (setDumpDelegate != null)
					Invoke(setDumpDelegate, new object[]{ this, 
						new ThreadDumpEventArgs( 
						DUMP_ACTION.SET_DUMP_SESSION_PROGRESS, _sessionID, _server, _progress)});
			}
			else
				SetDump( this, new ThreadDumpEventArgs( 
					DUMP_ACTION.SET_DUMP_SESSION_PROGRESS, _sessionID, _server, _progress));

			return true;
		}


		//newer
		private DumpSessionListViewItem ValidateAndCreateDumpSession()
		{
			return ValidateAndCreateDumpSession( false);
		}

		/// <summary>
		/// Forwards with false as the second argument.
		/// </summary>
		private DumpSessionListViewItem ValidateAndCreateDumpSession(bool isPanic)
		{
			return ValidateAndCreateDumpSession(isPanic, false);
		}

	}
}
