/*
 * Event handlers for the dump form's stream backup tab: they keep a live preview of the embedded
 * text in step with the controls, and they turn button clicks into session requests. None of the
 * handlers start, stop or check backups itself; each builds or picks DumpSessionListViewItem
 * objects and raises DumpChanged with a DUMP_ACTION for the listener to carry out. The handlers
 * share the fields selectedSession, edittingSession, gGroupID, lastStartedSessionDisplayId and
 * lastStoppedSessionId. The list view's before-change hook and UpdateSessionInfo work as a pair:
 * edits to the selected session must be saved, discarded or rejected before the selection can
 * move.
 */
using System;
using System.IO;
using System.Runtime.CompilerServices;
using System.Drawing;
using System.Windows.Forms;
using GraphicControls.Controls.Buttons;
using GraphicControls.Controls.ComboBoxes.ComboBoxFlat;
using GraphicControls.Controls.Misc;
using GraphicControls.Controls.PELBETRO_Specific.Globalization_Interface;
using GraphicControls.Controls.PELBETRO_Specific.EMail_Setup;
using GraphicControls.Controls.PELBETRO_Specific.Parent;
using GraphicControls.Controls.PELBETRO_Specific.Video_Display;

namespace GraphicControls.Controls.PELBETRO_Specific.Dump_Form
{
	public partial class DumpForm : ParentForm, GlobalizationInterface
	{
        #region ColorDialog

        /// <summary>
        /// Color dialog popup handler
        /// </summary>
        /// <param name="sender">object invoking this event handler</param>
        /// <param name="e">EventArgs</param>
        private void buttonStreamEmbeddedTextColor_Click( object sender, EventArgs e )
        {
            // A click raised off the UI thread is marshalled through the ShowDialogHandler
            // delegate. If no handler is attached in that case, the click is dropped and no dialog
            // opens.
            if ( InvokeRequired == true )
            {
                if ( ShowDialogHandler != null )
                {
                    Invoke( ShowDialogHandler, new object[] { sender, new ShowDialogEventArgs( SHOW_DIALOG_ACTION.COLOR ) } );
                }
            }
            else
            {
                ShowDialog( sender, new ShowDialogEventArgs( SHOW_DIALOG_ACTION.COLOR ) );
            }
        }

        /// <summary>
        /// The chosen color is kept only when the dialog returns OK. On Cancel, both the stored
        /// field and the preview keep their previous color.
        /// </summary>
        private void buttonStreamEmbeddedTextColor_ShowDialog()
        {
            if ( colorDialog.ShowDialog() == DialogResult.OK )
            {
                streamEmbeddedTextColor = colorDialog.Color;
                this.displayStreamPreview.EmbeddedTextColor = streamEmbeddedTextColor;
            }
        }
        #endregion //ColorDialog

        #region StreamEmbeddedText

        private void comboBoxStreamEmbeddedTextAligment_SelectedIndexChanged( object sender, EventArgs e )
        {
            // This assumes an item is selected and that its Tag holds a ContentAlignment. The cast
            // throws otherwise.
            this.displayStreamPreview.EmbeddedTextAlignment = ( ContentAlignment )comboBoxStreamEmbeddedTextAligment.SelectedItem.Tag;
        }

        private void comboBoxStreamEmbeddedTextFormat_SelectedIndexChanged( object sender, EventArgs e )
        {
            // The preview always takes the format stored in the item's Tag, whichever entry is
            // picked.
            this.displayStreamPreview.EmbeddedTextFormat = ( ( EmbeddedTextFormat )comboBoxStreamEmbeddedTextFormat.SelectedItem.Tag ).TextFormat;

            // Index 0 is treated as the custom format entry, so the list order must keep that
            // entry first. The custom text box can be edited only while it is selected.
            if ( comboBoxStreamEmbeddedTextFormat.SelectedIndex == 0 ) // Custom
            {
                labelStreamEmbeddedTextCustom.Enabled = true;
                textBoxStreamEmbeddedTextCustom.Enabled = true;
            }
            else
            {
                labelStreamEmbeddedTextCustom.Enabled = false;
                textBoxStreamEmbeddedTextCustom.Enabled = false;
            }
        }

        private void textBoxStreamEmbeddedTextCustom_TextChanged( object sender, EventArgs e )
        {
            // This checks the Tag's TextFormat, not the index, so typed text reaches the preview
            // only while CUSTOM is the selected format.
            if ( ( ( EmbeddedTextFormat )comboBoxStreamEmbeddedTextFormat.SelectedItem.Tag ).TextFormat == EMBEDDED_TEXT_FORMAT.CUSTOM ) // Custom
            {
                this.displayStreamPreview.EmbeddedTextCustom = textBoxStreamEmbeddedTextCustom.Text;
            }
        }
        #endregion //StreamEmbeddedText

        private void comboBoxCodec_SelectedIndexChanged( object sender, EventArgs e )
        {
            // The codec settings button follows the SupportConfigure flag of the selected codec,
            // so codecs without a configuration dialog cannot open one.
            buttonCodecSettings.Enabled = ( ( CodecListItem )comboBoxCodec.SelectedItem.Tag ).SupportConfigure;
        }

        private void buttonChannels_Click( object sender, System.EventArgs e )
        {
            // The button's Active state decides the bulk action: Active true unchecks every
            // channel, and Active false checks every one.
            CheckState cs = buttonChannels.Active ? CheckState.Unchecked : CheckState.Checked;

            for ( int i = 0; i < checkedListBoxChannels.Items.Count; i++ )
            {
                checkedListBoxChannels.SetItemCheckState( i, cs );
            }

            // Active is then set to match the state just applied: true after unchecking, false
            // after checking.
            if ( cs == CheckState.Unchecked )
            {
                buttonChannels.Active = true;
            }
            else
            {
                buttonChannels.Active = false;
            }

            // Invalidate(false) repaints only the button itself, not its child controls, so the
            // new Active state is drawn.
            buttonChannels.Invalidate( false );
        }

        private void tabControlBackup_ClosePressed( object sender, EventArgs e )
        {
            // Closing the tab reuses the form's close-button handler and passes the form as
            // sender.
            buttonClose_Click( this, e );
        }

        /// <summary>
        /// Returns false only when validation of the edited settings fails; the caller then keeps
        /// the current selection. Every other path returns true: nothing to compare, no change, the
        /// user declined the update, auto-logout, or the update was sent.
        /// </summary>
        private bool UpdateSessionInfo( Object sender, System.EventArgs e )
        {
            // A disabled update button means the selected session is not in an editable state, so
            // pending edits are not checked and the caller may go on.
            if ( !buttonUpdateSessionInfo.Enabled )
            {
                return ( true );
            }

            DumpSessionListViewItem newSession = null;
            // Builds a session from the current control values. If it differs from
            // selectedSession, the user has unsaved edits.
            DumpSessionListViewItem currentSession = CreateDumpSessionForCompare();

            if ( ( newSession = currentSession ) != null )
            {
                if ( newSession != selectedSession )
                {
                    // A prompt is shown only when the call comes from a selection change in the
                    // list. A direct click on the update button skips the prompt and applies the
                    // change.
                    if ( sender == listViewDumpSessions ) // When user wants to change the selected session.
                    {
                        // During an auto-logout the edits are dropped without asking, so no modal
                        // box blocks the logout.
                        if ( bMainFormRequestAutoLogout == true )
                        {
                            this.edittingSession = null;
                            return ( true );
                        }

                        // The message reads as "<name><confirm text> <name> ?", with the session
                        // name at both ends.
                        string msg = selectedSession.Text + strConfirmUpdateSessionMsg + " " + selectedSession.Text + " ?";

                        // The default button is No (Button2), so pressing Enter discards the edits
                        // rather than overwriting the session.
                        if ( DialogResult.No == MessageBox.Show( this, msg, strConfirmUpdateSessionTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2 ) )
                        {
                            this.edittingSession = null;
                            return ( true );
                        }
                    }

                    // edittingSession is set to the list item at the selected index before
                    // validation runs, and cleared on each path that drops the edits.
                    this.edittingSession = ( DumpSessionListViewItem )listViewDumpSessions.Items[selectedSession.Index];

                    DumpSessionListViewItem line = null;

                    if ( ( line = ValidateAndCreateDumpSession( false, true ) ) == null )
                    {
                        return ( false );
                    }

                    // The marker description and the kept DisplayID tell the DumpChanged listener
                    // that this request updates an existing session instead of adding a new one.
                    line.Description = "UPDATE_SESSION_INFORMATION";
                    line.DisplayID = selectedSession.DisplayID;

                    if ( DumpChanged != null )
                    {
                        DumpChanged( this, new ThreadDumpEventArgs( DUMP_ACTION.CHECK_FOR_DATA_PRESENCE, line ) );
                    }
                }
            }

            return ( true );
        }

        /// <summary>
        /// Builds a session from the form with ValidateAndCreateDumpSession(true) and sends it for
        /// the data-presence check. Unlike the add button, it does not compare the result against
        /// sessions already in the list.
        /// </summary>
        private void AddPanicStreamBackupSession()
        {            
            DumpSessionListViewItem newSession = null;

            if ( ( newSession = ValidateAndCreateDumpSession( true ) ) == null )
            {
                return;
            }

            if ( DumpChanged != null )
            {
                DumpChanged( this, new ThreadDumpEventArgs( DUMP_ACTION.CHECK_FOR_DATA_PRESENCE, newSession ) );
            }
        }

        private void buttonAddStreamBackupSession_Click( Object sender, System.EventArgs e )
        {
            DumpSessionListViewItem newLineItem = null;

            // A null result means validation failed, so no request is made.
            if ( ( newLineItem = ValidateAndCreateDumpSession( ) ) == null )
            {
                return;
            }

            // Duplicates are found with the == comparison between list items. The new item is not
            // inserted here; it only travels to the DumpChanged listener.
            foreach ( DumpSessionListViewItem lineItem in listViewDumpSessions.Items )
            {
                if ( lineItem == newLineItem )
                {
                    MessageBox.Show( this, strSessionAlreadyExistMsg + lineItem.Text, strSessionAlreadyExistTitle, MessageBoxButtons.OK,  MessageBoxIcon.Information );                    
                    return;
                }
            }

            if ( DumpChanged != null )
            {
                DumpChanged( this, new ThreadDumpEventArgs( DUMP_ACTION.CHECK_FOR_DATA_PRESENCE, newLineItem ) );
            }
        }

        private void buttonDeleteStreamBackupSession_Click( Object sender, System.EventArgs e )
        {
            // Confirmation is asked only when items are checked. With none checked, both loops do
            // nothing and the method ends silently.
            if ( listViewDumpSessions.CheckedItems.Count > 0 )
            {
                string msg = strDeleteBackupSessionMsg;

                foreach ( DumpSessionListViewItem lineItem in listViewDumpSessions.CheckedItems )
                {
                    msg = msg + " " + lineItem.Text + ",";
                }

                // Drops the comma added after the last name. For example, "<msg> A, B," becomes
                // "<msg> A, B", and then " ?" is appended.
                msg = msg.Remove( msg.Length - 1, 1 );
                msg = msg + " ?";

                if ( MessageBox.Show( this, msg, strDeleteBackupSessionMsgTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2 ) != DialogResult.Yes )
                {
                    return;
                }
            }

            bool bSessionIsActive = false;

            foreach ( DumpSessionListViewItem lineItem in listViewDumpSessions.CheckedItems )
            {
                // ACTIVE and PENDING sessions are kept. Every other checked session is removed
                // through RemoveDumpSession.
                if ( lineItem.SessionStatus == DUMP_SESSION_STATUS.ACTIVE ||
                     lineItem.SessionStatus == DUMP_SESSION_STATUS.PENDING )
                {
                    bSessionIsActive = true;
                }
                else
                {
                    RemoveDumpSession( lineItem );
                }
            }

            if ( bSessionIsActive == true )
            {
                // One notice is shown however many checked sessions were kept because they were
                // running.
                MessageBox.Show( this, strClipCouldNotDeleteMsg, strClipCouldNotDeleteTitle, MessageBoxButtons.OK, MessageBoxIcon.Information );
            }
        }

        private void buttonEditStreamBackupSession_Click( object sender, System.EventArgs e )
        {
            // Only the first selected item is edited. The local selectedSession here hides the
            // form field of the same name.
            if ( listViewDumpSessions.SelectedItems.Count == 0 )
            {
                return;
            }

            DumpSessionListViewItem selectedSession = ( DumpSessionListViewItem )listViewDumpSessions.SelectedItems[0];

            // Running (ACTIVE) and PENDING sessions cannot be edited.
            if ( selectedSession.SessionStatus == DUMP_SESSION_STATUS.ACTIVE ||
                 selectedSession.SessionStatus == DUMP_SESSION_STATUS.PENDING )
            {
                MessageBox.Show( this, strClipIsActivePendingMsg, strClipIsActivePendingMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Information );

                return;
            }

            DumpSessionListViewItem newSession = null;

            if ( ( newSession = ValidateAndCreateDumpSession() ) == null )
            {
                return;
            }

            // The new settings are copied field by field into the existing item, so its list
            // position and any fields not copied here stay the same.
            selectedSession.Server = newSession.Server;
            selectedSession.StartTimeInUTCSeconds = newSession.StartTimeInUTCSeconds;
            selectedSession.EndTimeInUTCSeconds = newSession.EndTimeInUTCSeconds;
            selectedSession.ChannelMask = newSession.ChannelMask;
            selectedSession.DestinationName = newSession.DestinationName;
            selectedSession.ExportFormat = newSession.ExportFormat;
            selectedSession.ExportDestination = newSession.ExportDestination;
            selectedSession.SessionStatus = newSession.SessionStatus;

            selectedSession.UseEmbeddedText = newSession.UseEmbeddedText;
            selectedSession.EmbeddedTextAlignment = newSession.EmbeddedTextAlignment;
            selectedSession.EmbeddedTextFont = newSession.EmbeddedTextFont;
            selectedSession.EmbeddedTextColor = newSession.EmbeddedTextColor;
            selectedSession.EmbeddedTextFormat = newSession.EmbeddedTextFormat;
            selectedSession.EmbeddedTextCustom = newSession.EmbeddedTextCustom;

            selectedSession.FccHandler = newSession.FccHandler;

            // The time search bar is set again to the edited start and end times, converted from
            // UTC seconds to local time.
            dumpTimeSearch.Init( activeChannel, ConvertToDateTimeInLocal( selectedSession.StartTimeInUTCSeconds ), ConvertToDateTimeInLocal( selectedSession.EndTimeInUTCSeconds ) );
        }

        private void buttonStartStreamBackup_Click( object sender, System.EventArgs e )
        {
            if ( listViewDumpSessions.CheckedItems.Count == 0 )
            {
                return;
            }

            // Flags that the directory view should be refreshed.
            m_bNeedRefreshDir = true;

            // -1 means that no checked session qualified to start, which leaves the backup buttons
            // enabled.
            lastStartedSessionDisplayId = -1; // Don't disable buttons, if none of the session is REQUESTED.
            lastStoppedSessionId = -1;

            // The first pass only counts. Sessions already ACTIVE, PENDING or REQUESTED are
            // skipped, and the last eligible DisplayID is remembered.
            int numCdDvdSession = 0;
            foreach ( DumpSessionListViewItem lineItem in listViewDumpSessions.CheckedItems )
            {
                if ( lineItem.SessionStatus != DUMP_SESSION_STATUS.ACTIVE &&
                    lineItem.SessionStatus != DUMP_SESSION_STATUS.PENDING &&
                    lineItem.SessionStatus != DUMP_SESSION_STATUS.REQUESTED )
                {
                    lastStartedSessionDisplayId = lineItem.DisplayID;

                    // Counts the eligible sessions that export to CD/DVD. This count is given to
                    // every session started in this batch, including those with other
                    // destinations.
                    if ( lineItem.ExportDestination == EXPORT_DESTINATION.CD_DVD )
                    {
                        numCdDvdSession++;
                    }
                }
            }

            if ( lastStartedSessionDisplayId != -1 ) // if at least one session is REQUESTED, then disable buttons.
            {
                SetEnableBackupButtons( false );
            }

            foreach ( DumpSessionListViewItem lineItem in listViewDumpSessions.CheckedItems )
            {
                if ( lineItem.SessionStatus != DUMP_SESSION_STATUS.ACTIVE &&
                    lineItem.SessionStatus != DUMP_SESSION_STATUS.PENDING &&
                    lineItem.SessionStatus != DUMP_SESSION_STATUS.REQUESTED )
                {
                    // Example: three checked items, one ACTIVE and two idle, one of which is
                    // CD_DVD. The two idle items become REQUESTED, each with NumSessionsInGroup 1
                    // and the same GroupID; the ACTIVE item is left alone.
                    lineItem.SessionStatus = DUMP_SESSION_STATUS.REQUESTED;
                    lineItem.NumSessionsInGroup = numCdDvdSession;
                    lineItem.GroupID = gGroupID;

                    // When e-mail is not set up, the item still becomes REQUESTED, but a stop
                    // request is sent instead of a start. The notice is shown only when
                    // DumpChanged has a listener.
                    if ( lineItem.ExportDestination == EXPORT_DESTINATION.E_MAIL && emailParam.enableEmail == false ) // E-mail is not set up
                    {
                        if ( DumpChanged != null )
                        {
                            MessageBox.Show( this, strEmailAddressMsg, strEmailAddressMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Information );
                            DumpChanged( this, new ThreadDumpEventArgs( DUMP_ACTION.STOP_DUMP_SESSION, lineItem ) );
                        }
                    }
                    else
                    {
                        if ( DumpChanged != null )
                        {
                            DumpChanged( this, new ThreadDumpEventArgs( DUMP_ACTION.START_DUMP_SESSION, lineItem ) );
                        }
                    }
                }
            }

            // The group counter advances after each click that has checked items, even if no
            // session was started, so each batch gets its own GroupID.
            gGroupID++;
        }

        private void buttonStopCancelStreamBackup_Click( Object sender, System.EventArgs e )
        {
            if ( listViewDumpSessions.CheckedItems.Count == 0 )
            {
                return;
            }

            // lastStoppedSessionId keeps the SessionID of the last checked session that is ACTIVE
            // or PENDING; -1 means none.
            lastStoppedSessionId = -1; // Don't disable buttons, if none of the session is ACTIVE or PENDING.

            // If any of selecte(clicked) session is ACTIVE or PENDING.
            foreach ( DumpSessionListViewItem lineItem in listViewDumpSessions.CheckedItems )
            {
                if ( lineItem.SessionStatus == DUMP_SESSION_STATUS.ACTIVE || lineItem.SessionStatus == DUMP_SESSION_STATUS.PENDING )
                {
                    lastStoppedSessionId = lineItem.SessionID;
                }
            }

            if ( lastStoppedSessionId != -1 ) // if at least one session is ACTIVE or PENDING, then disable buttons.
            {
                SetEnableBackupButtons( false );
            }

            //1. if STOP/CANCEL -> PENDING
            foreach ( DumpSessionListViewItem lineItem in listViewDumpSessions.CheckedItems )
            {
                if ( lineItem.SessionStatus == DUMP_SESSION_STATUS.PENDING )
                {
                    if ( sender == buttonStop )
                    {
                        if ( DumpChanged != null )
                        {
                            DumpChanged( this, new ThreadDumpEventArgs( DUMP_ACTION.STOP_DUMP_SESSION, lineItem ) );
                        }
                    }
                    else if ( sender == buttonCancel )
                    {
                        if ( DumpChanged != null )
                        {
                            DumpChanged( this, new ThreadDumpEventArgs( DUMP_ACTION.CANCEL_DUMP_SESSION, lineItem ) );
                        }
                    }

                    lastStoppedSessionId = lineItem.SessionID; // Enable button, if at least one session is PENDING.
                }
            }

            //2. if STOP/CANCEL -> ACTIVE
            foreach ( DumpSessionListViewItem lineItem in listViewDumpSessions.CheckedItems )
            {
                if ( lineItem.SessionStatus == DUMP_SESSION_STATUS.ACTIVE )
                {
                    // An ACTIVE session exporting to CD/DVD is always cancelled, even when Stop
                    // was pressed. Other ACTIVE sessions get STOP from Stop and CANCEL from
                    // Cancel.
                    if ( lineItem.ExportDestination == EXPORT_DESTINATION.CD_DVD || sender == buttonCancel ) // When user clicks CANCEL button  or CD/DVD is selected as the export destination, just cancel the session.
                    {
                        if ( DumpChanged != null )
                        {
                            DumpChanged( this, new ThreadDumpEventArgs( DUMP_ACTION.CANCEL_DUMP_SESSION, lineItem ) );
                        }
                    }
                    else if ( sender == buttonStop )
                    {
                        if ( DumpChanged != null )
                        {
                            DumpChanged( this, new ThreadDumpEventArgs( DUMP_ACTION.STOP_DUMP_SESSION, lineItem ) );
                        }
                    }

                    lastStoppedSessionId = lineItem.SessionID; // Enable button, if at least one session is ACTIVE.
                }
            }

            // If any unchecked session is still ACTIVE or PENDING, lastStoppedSessionId is reset
            // to -1. The result is -1 whenever a running session was left out of this request.
            foreach ( DumpSessionListViewItem lineItem in listViewDumpSessions.Items )
            {
                if ( lineItem.Checked == false )
                {
                    if ( lineItem.SessionStatus == DUMP_SESSION_STATUS.ACTIVE || lineItem.SessionStatus == DUMP_SESSION_STATUS.PENDING )
                    {
                        lastStoppedSessionId = -1;

                        break;
                    }
                }
            }
        }

        private void radioButtonBackupFormat_CheckedChanged( object sender, System.EventArgs e )
        {
            // A null incident type marks a call made while the form is still being built, before
            // the combo box is filled. The handler then does nothing.
            if ( comboBoxIncidentType.SelectedItem == null ) // Check whether this function is called by InitialiseFormSize().
            {
                return;
            }

            // For video, the checked radio button sets the export format. If none of the four is
            // checked, the format keeps its previous value.
            if ( (string)comboBoxIncidentType.SelectedItem.Tag == "Video" )
            {
                if ( radioButtonRAW_YUV.Checked == true )
                {
                    dumpExportDestination.ExportFormat = EXPORT_FORMAT.RAW_YUV;
                }
                else if ( radioButtonRAW_RGB.Checked == true )
                {
                    dumpExportDestination.ExportFormat = EXPORT_FORMAT.RAW_RGB;
                }
                else if ( radioButtonAVI.Checked == true )
                {
                    dumpExportDestination.ExportFormat = EXPORT_FORMAT.AVI;
                }
                else if ( radioButtonPELBETRO.Checked == true )
                {
                    dumpExportDestination.ExportFormat = EXPORT_FORMAT.I3DVR;
                }

                // Embedded text and AVI settings can be used only for AVI. Other formats uncheck
                // and disable them.
                if ( radioButtonAVI.Checked == true )
                {
                    checkBoxStreamEmbeddedText.Enabled = true;
                    // The text format is set by default only when a radio button raised the event.
                    // Calls with another sender enable the options but keep the user's current
                    // choice.
                    if ( sender is RadioButton )
                    {
                        checkBoxStreamEmbeddedText.Checked = true;
                        // Selects the first entry whose Tag format is CHANNEL_TIME_FRAME. If there
                        // is none, the selection is not changed.
                        for ( int i = 0; i < comboBoxStreamEmbeddedTextFormat.Items.Count; i++ )
                        {
                            if ( EMBEDDED_TEXT_FORMAT.CHANNEL_TIME_FRAME == ( ( EmbeddedTextFormat )comboBoxStreamEmbeddedTextFormat.Items[i].Tag ).TextFormat )
                            {
                                comboBoxStreamEmbeddedTextFormat.SelectedIndex = i;  //<Text><Ch_Time_Frm>
                                comboBoxStreamEmbeddedTextFormat.Text = comboBoxStreamEmbeddedTextFormat.Items[i].Text;
                                break;
                            }
                        }
                    }
                    panelAviSettings.Enabled = true;
                }
                else
                {
                    if ( checkBoxStreamEmbeddedText.Checked == true )
                    {
                        checkBoxStreamEmbeddedText.Checked = false;
                    }
                    checkBoxStreamEmbeddedText.Enabled = false;
                    panelAviSettings.Enabled = false;
                }
            }
            else
            {
                // For snapshots, the file extension is replaced to match the image format. For
                // example, "snap.bmp" becomes "snap.jpg" when JPEG is chosen. HasExtension checks
                // only the file name, so the last '.' found is the extension dot.
                if ( Path.HasExtension( strSnapshotLocalPath ) )
                {
                    strSnapshotLocalPath = strSnapshotLocalPath.Remove( strSnapshotLocalPath.LastIndexOf( '.' ), strSnapshotLocalPath.Length - strSnapshotLocalPath.LastIndexOf( '.' ) );
                }
                if ( (string)comboBoxSnapshotImageFormat.SelectedItem.Tag == "JPEG" )
                {
                    strSnapshotLocalPath += ".jpg";
                }
                else
                {
                    strSnapshotLocalPath += ".bmp";
                }
            }

            // Destination index 0 shows the path in the file name box. Other destinations leave
            // the box unchanged.
            if ( comboBoxSnapshotExportDestination.SelectedIndex == 0 )
            {
                textSnapshotFileName.Text = strSnapshotLocalPath;
            }
        }

        private void buttonCodecSettings_Click( object sender, System.EventArgs e )
        {
            // The request carries the selected codec's name, FccHandler and SupportConfigure flag.
            // The listener opens any configuration dialog.
            if ( DumpChanged != null && comboBoxCodec.SelectedItem != null )
            {
                DumpChanged( this, new ThreadDumpEventArgs( DUMP_ACTION.CONFIGURE_CODEC,
                                                   ( ( CodecListItem )comboBoxCodec.SelectedItem.Tag ).Name,
                                                   ( ( CodecListItem )comboBoxCodec.SelectedItem.Tag ).FccHandler,
                                                   ( ( CodecListItem )comboBoxCodec.SelectedItem.Tag ).SupportConfigure ) );
            }
        }

        private void dumpTimeSearch_OnDumpTimeSearchChangedEventHandler( Object Sender, DumpTimeSearchChangedEventArgs e )
        {
            // Events that arrive after the form is hidden are ignored.
            if ( this.Visible == false ) // If this form is already closed,
            {
                return;
            }

            e.TimeZone = timeZone;

            // The search range always comes from the start and end pickers, not from the session.
            e.beginTimeInUTC = dateTimeStart.UTCInDouble;
            e.endTimeInUTC = dateTimeEnd.UTCInDouble;
            // The slider position maps linearly onto that range. For example, begin 1000, end
            // 1600, Value 25 and Maximum 100 give 1000 + 25 * (600 / 100) = 1150.
            e.currentPositionInUTC = e.beginTimeInUTC + ( dumpTimeSearch.PositionTracker.Value * ( ( e.endTimeInUTC - e.beginTimeInUTC ) / dumpTimeSearch.PositionTracker.Maximum ) );

            DumpChanged( this, new ThreadDumpEventArgs( DUMP_ACTION.DUMP_SESSION_TIME_SEARCH, e ) );
        }

        private void buttonUpdateSessionInfo_Click( object sender, System.EventArgs e )
        {
            // The result is ignored; a failed validation only keeps the form as it is.
            UpdateSessionInfo( sender, e );
        }

        private void listViewDumpSessions_CheckBeforeChangesDelegate( object sender, DumpFormListView.CheckBeforeChangeEvenArgs e )
        {
            // A null new item means the selection is being cleared instead of moved.
            ListViewItem newSelectedItem = ( ListViewItem )e.NewSelectedItem;

            if ( newSelectedItem == null )
            {
                // With nothing selected and nothing to clear, repeated key presses end here.
                if ( selectedSession == null ) // When Alt+Up or Alt+Down is pressed several times.
                {
                    return;
                }

                // If saving the edits fails, the old selection is restored and every item is
                // refreshed so the list shows it again.
                if ( UpdateSessionInfo( listViewDumpSessions, EventArgs.Empty ) == false )
                {
                    selectedSession.Selected = true;
                    selectedSession.Focused = true;

                    for ( int j = 0; j < listViewDumpSessions.Items.Count; j++ )
                    {
                        ( ( DumpSessionListViewItem )listViewDumpSessions.Items[j] ).Refresh();
                    }

                    return;
                }

                // Clearing: the controls return to their defaults, the update button is hidden and
                // selectedSession is cleared. Each later click then counts as a fresh selection.
                listViewDumpSessions.SelectedItems.Clear();

                for ( int j = 0; j < listViewDumpSessions.Items.Count; j++ )
                {
                    ( ( DumpSessionListViewItem )listViewDumpSessions.Items[j] ).Refresh();
                }

                ResetDefaultValues();
                buttonUpdateSessionInfo.Visible = false;
                selectedSession = null;

                return;
            }

            bool same = true;

            // When both sessions export to CD/DVD, they count as the same only if their texts also
            // match. In every other case only the item comparison below decides.
            if ( selectedSession != null && newSelectedItem != null &&
                 selectedSession.ExportDestination == EXPORT_DESTINATION.CD_DVD && ( ( DumpSessionListViewItem )newSelectedItem ).ExportDestination == EXPORT_DESTINATION.CD_DVD )
            {
                same = ( selectedSession.Text == newSelectedItem.Text );
            }

            if ( same && ( DumpSessionListViewItem )newSelectedItem == selectedSession )
            {
                return; //We can exit, same session has been clicked on.
            }

            // The session losing the selection must pass UpdateSessionInfo first. A failure keeps
            // it selected and visible and cancels the change.
            if ( selectedSession != null ) // This if the session who lost the selection.
            {
                if ( UpdateSessionInfo( listViewDumpSessions, EventArgs.Empty ) == false )
                {
                    selectedSession.Selected = true;
                    selectedSession.Focused = true;
                    selectedSession.EnsureVisible();

                    for ( int j = 0; j < listViewDumpSessions.Items.Count; j++ )
                    {
                        ( ( DumpSessionListViewItem )listViewDumpSessions.Items[j] ).Refresh();
                    }

                    return;
                }

                listViewDumpSessions.SelectedItems.Clear();
            }

            // At this point we know that the session can loose the selection
            //we store this selection for later use and that is the receiver of the selection

            // This is the session that will receive the selection.
            selectedSession = ( DumpSessionListViewItem )listViewDumpSessions.Items[newSelectedItem.Index];
            selectedSession.Selected = true;
            selectedSession.Focused = true;
            selectedSession.EnsureVisible();

            // Every item is refreshed after the selection flags change so that all rows are
            // repainted.
            for ( int j = 0; j < listViewDumpSessions.Items.Count; j++ )
            {
                ( ( DumpSessionListViewItem )listViewDumpSessions.Items[j] ).Refresh();
            }

            buttonUpdateSessionInfo.Enabled = true;
            // The chosen session's stored settings are loaded into the controls, and the time
            // search is set to its range.
            LoadDumpSessionSettings( newSelectedItem.Index );
            dumpTimeSearch.Init( activeChannel, ConvertToDateTimeInLocal( selectedSession.StartTimeInUTCSeconds ), ConvertToDateTimeInLocal( selectedSession.EndTimeInUTCSeconds ) );
            buttonUpdateSessionInfo.Visible = true;

            // The update button stays enabled only for READY, FINISHED, CANCELED and STOPPED
            // sessions. This also disables UpdateSessionInfo for running or queued sessions.
            if ( selectedSession.SessionStatus != DUMP_SESSION_STATUS.READY &&
                 selectedSession.SessionStatus != DUMP_SESSION_STATUS.FINISHED &&
                 selectedSession.SessionStatus != DUMP_SESSION_STATUS.CANCELED &&
                 selectedSession.SessionStatus != DUMP_SESSION_STATUS.STOPPED )
            {
                buttonUpdateSessionInfo.Enabled = false;
            }
            else
            {
                buttonUpdateSessionInfo.Enabled = true;
            }

            // Focus goes back to the list so that keyboard navigation keeps working after the
            // controls are reloaded.
            this.listViewDumpSessions.Focus();
        }

        private void buttonBackupOSK_Click( object sender, EventArgs e )
        {
            // Asks the listener to show the on-screen keyboard; the true argument is always passed
            // here.
            if ( OnDumpFormRequestDisplayOSK != null )
            {
                OnDumpFormRequestDisplayOSK( this, true );
            }
        }
    }
}
