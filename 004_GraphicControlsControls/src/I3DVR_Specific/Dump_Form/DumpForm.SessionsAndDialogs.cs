/*
 * Turns the dump form's controls into backup session list items and back again.
 * ValidateAndCreateDumpSession checks the destination, channels and time range, and each failed
 * check shows a message and returns null. CreateDumpSessionForCompare builds the same item after
 * checking only the time range. LoadDumpSessionSettings pushes a stored item back into the
 * controls, and SaveDumpSessionSettings writes only its channel mask. Other members query or stop
 * sessions in the shared dumpSessions list, raise ShowDumpFormDialog or DumpChanged for the host,
 * and use Invoke to move calls from worker threads onto the UI thread. Small EventArgs classes at
 * the end carry the data for these events.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Globalization;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Security.Permissions;
using System.Runtime.InteropServices;
using System.IO;
using GraphicControls;
using GraphicControls.Controls;
using GraphicControls.Controls.PELBETRO_Specific;
using GraphicControls.Controls.PELBETRO_Specific.Globalization_Interface;
using CSEnvironment;
using CPPWrapper;

using DumpSessionListViewItem = GraphicControls.Controls.PELBETRO_Specific.Dump_Form.DumpSessionListViewItem;
using CheckedListBoxItem = GraphicControls.Controls.PELBETRO_Specific.Dump_Form.CheckedListBoxChannel;
using GraphicControls.Controls.PELBETRO_Specific.Dump_Form;
using System.Management;
using System.Media;

namespace GraphicControls.Controls.PELBETRO_Specific.Dump_Form
{
	public partial class DumpForm : GraphicControls.Controls.PELBETRO_Specific.Parent.ParentForm, GlobalizationInterface
	{
		/// <summary>
		/// Static, so one instance is created and shared by every DumpForm.
		/// </summary>
		internal static GraphicControls.Controls.Misc.TimeZoneExtended timeZone = new GraphicControls.Controls.Misc.TimeZoneExtended();

		/// <summary>
		/// Static, so it is shared by all DumpForm instances; it starts at 1.
		/// </summary>
		private  static int				gGroupID					    = 1;

		
		//methods

		private DumpSessionListViewItem ValidateAndCreateDumpSession(bool isPanic,bool isUpdateSessionInfo)
		{
            // Destination checks run first and depend on the destination kind, then the channel
            // selection and the time range. Every failure shows a message box and returns null, so
            // a null result means no session was built. On success the item is READY, has ID -1
            // and takes every setting from the current controls.
            switch (dumpExportDestination.ExportDestination)
            {
                // Local disk: the target folder must exist or be created, the file name must not
                // be empty, and no other list entry may already write to the same path.
                case EXPORT_DESTINATION.LOCAL:
                    {
                        // Check for the existing of destination for BACKUP TO HDD
                        if(!Directory.Exists(Path.GetDirectoryName(dumpExportDestination.DestinationName)))
                        {
                            // Button2 (No) is the default, so pressing Enter declines creating the
                            // folder and the method returns null.
                            if (DialogResult.Yes == MessageBox.Show(this,
                                                                    strDirectory + Path.GetDirectoryName(dumpExportDestination.DestinationName) + strCreateDirectoryMsg,
                                                                    strCreateDirectoryMsgTitle,
																	MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2))
                            {
                                try
                                {									
                                    // Any exception from CreateDirectory is caught here and
                                    // reported, and no session is created.
                                    Directory.CreateDirectory(Path.GetDirectoryName(dumpExportDestination.DestinationName));
                                }
                                catch
                                {
                                    MessageBox.Show(this,
													strCouldNotCreateDir,
													strCouldNotCreateDirTitle,
													MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                    return null;
                                }
                            }
                            else
                            {
                                return null;
                            }
                        }
                        

                        // Runs the backup format handler directly with a null EventArgs before the
                        // destination file name is checked.
                        radioButtonBackupFormat_CheckedChanged(this, null);

                        // Check for the validation of the file name of the backup file
                        if (Path.GetFileNameWithoutExtension(dumpExportDestination.DestinationName) == "")
                        {
                            MessageBox.Show(this,
											strFileNameMsg,
											strFileNameMsgTitle,
											MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            return null;
                        }

                        // Check for the existing of the file name in the sessions list before create new dump session under BACKUP TO HDD
                        if (isUpdateSessionInfo)
                        {
                            if (listViewDumpSessions.Items.Count > 0)
                            {
                                // The destination path is read from the last subitem column; the
                                // column count comes from the first item and is used for every
                                // row.
                                int indexOfColumn = listViewDumpSessions.Items[0].SubItems.Count;
                                for (int i= 0;i < listViewDumpSessions.Items.Count;i++)
                                {
                                    // string.Compare with no options is case-sensitive, so paths
                                    // that differ only in letter case are not treated as
                                    // duplicates.
                                    if (string.Compare(listViewDumpSessions.Items[i].SubItems[indexOfColumn - 1].Text, dumpExportDestination.DestinationName) == 0
                                        &&   listViewDumpSessions.Items[i] != edittingSession )
                                    {
                                        MessageBox.Show(this,
											strDumpItemMsg,
											strDumpItemMsgTitle,
											MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                        return null;
                                    }
                                }
                            }
                        }
                        else
                        {
                            // For a new session, any existing entry with the same destination path
                            // blocks creation.
                            if (listViewDumpSessions.Items.Count > 0)
                            {
                                int indexOfColumn = listViewDumpSessions.Items[0].SubItems.Count;
                                for (int i = 0; i < listViewDumpSessions.Items.Count; i++)
                                {
                                    if (string.Compare(listViewDumpSessions.Items[i].SubItems[indexOfColumn - 1].Text, dumpExportDestination.DestinationName) == 0)
                                    {
                                        MessageBox.Show(this,
											strDumpItemMsg,
											strDumpItemMsgTitle,
											MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                        return null;
                                    }
                                }
                            }
                        }

                        break;
                    }
                case EXPORT_DESTINATION.REMOTE:
                    {
                        // Remote destinations only need a non-empty address.
                        if (dumpExportDestination.DestinationName == "")
                        {
                            MessageBox.Show(this, strRemoteAddressMsg, strRemoteAddressMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            return null;
                        }
                        break;
                    }
                // CD/DVD needs no destination checks.
                case EXPORT_DESTINATION.CD_DVD:
                    {
                        break;
                    }
                case EXPORT_DESTINATION.E_MAIL:
                    {
                        // E-mail needs both a receiver address and e-mail enabled in emailParam.
                        if (dumpExportDestination.DestinationName == ""
                            || !emailParam.enableEmail)
                        {
                            MessageBox.Show(this, strEmailAddressMsg,strEmailAddressMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            return null;
                        }
                        break;
                    }
                // An unknown destination kind returns null without showing a message.
                default:
                    {
                        return null;
                    }
            }//end switch

            // Each checked row sets the bit at its channel Index, not at its row position. For
            // example, checked rows with Index 0 and 5 give 0x21. Index must stay below 64,
            // because C# uses only the low six bits of a ulong shift count.
            ulong channelMask = 0;

            for (int i = 0; i < checkedListBoxChannels.Items.Count; ++i)
            {
                if (checkedListBoxChannels.CheckedIndices.Contains(i))
                {
                    channelMask |= ((ulong)1 << ((CheckedListBoxItem)checkedListBoxChannels.Items[i]).Index);
                }
            }

            // At least one channel must be checked.
            if (channelMask == 0)
            {
                MessageBox.Show(this, strSelectChannel, strSelectChannelTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return null;
            }

            double startTime_UTC = dateTimeStart.UTCInDouble;
            double endTime_UTC = dateTimeEnd.UTCInDouble;

            // Equal start and end times are rejected as well, and focus moves to the start picker.
            if (startTime_UTC >= endTime_UTC)
            {
                MessageBox.Show(this, strWrongTimeInterval, strWrongTimeIntervalTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                dateTimeStart.Focus();
                return null;
            }

            // The session name uses local time, but the item stores the UTC values read above.
            DateTime dtStart = dateTimeStart.LocalTime;
            DateTime dtEnd = dateTimeEnd.LocalTime;

            // Each two-digit field is split into tens and units so that it always has two digits,
            // giving yyyy_MM_dd-HH_mm_ss~yyyy_MM_dd-HH_mm_ss. For example, month 3 becomes "0" and
            // "3", and hour 14 becomes "1" and "4".
            string strNameOfSession = String.Format("{0}_{1}{2}_{3}{4}-{5}{6}_{7}{8}_{9}{10}~{11}_{12}{13}_{14}{15}-{16}{17}_{18}{19}_{20}{21}",
                        dtStart.Year, dtStart.Month / 10, dtStart.Month % 10, dtStart.Day / 10, dtStart.Day % 10,
                        dtStart.Hour / 10, dtStart.Hour % 10, dtStart.Minute / 10, dtStart.Minute % 10, dtStart.Second / 10, dtStart.Second % 10,
                        dtEnd.Year, dtEnd.Month / 10, dtEnd.Month % 10, dtEnd.Day / 10, dtEnd.Day % 10,
                        dtEnd.Hour / 10, dtEnd.Hour % 10, dtEnd.Minute / 10, dtEnd.Minute % 10, dtEnd.Second / 10, dtEnd.Second % 10);

            // AVI and third-party formats take the FccHandler of the selected codec, or 0 if none
            // is selected; I3DVR always uses 0.
            uint fccHandler = 0;
            if (radioButtonAVI.Checked)
            {
                fccHandler = (comboBoxCodec.SelectedItem == null)? 0 : ((CodecListItem)comboBoxCodec.SelectedItem.Tag).FccHandler;
            }
            else if (radioButtonPELBETRO.Checked) // I3DVR format has no compression
            {
                fccHandler = 0;
            }
            else
            {	// THIRD PARTY FORMATS
                fccHandler = (comboBoxCodec.SelectedItem == null)? 0 : ((CodecListItem)comboBoxCodec.SelectedItem.Tag).FccHandler;
            }

            // The panic flag is stored in bit 0 of the int given to the item.
            int isPanicInt;
            if (isPanic == true)
            {
                isPanicInt = 0x0001;
            }
            else
            {
                isPanicInt = 0x0000;
            }

            // Both embedded-text combo boxes must have a selected item, because their
            // SelectedItem.Tag is cast without a null check.
            return new DumpSessionListViewItem(this,
                                               isPanicInt, // bit 0 : panic
                                               -1,     //ID
                                               "No Name",
                                               false,
                                               false,
                                               serverName,
                                               channelMask,
                                               dumpExportDestination.DestinationName,
                                               dumpExportDestination.NumberOfCopies,
                                               SelectedExportFormat(),
                                               dumpExportDestination.ExportDestination,
                                               fccHandler,
                                               startTime_UTC,
                                               endTime_UTC,
                                               DUMP_SESSION_STATUS.READY,
                                               checkBoxStreamEmbeddedText.Checked,
                                               (ContentAlignment)comboBoxStreamEmbeddedTextAligment.SelectedItem.Tag,
                                               streamEmbeddedTextFont,
                                               streamEmbeddedTextColor,
                                               ((EmbeddedTextFormat)comboBoxStreamEmbeddedTextFormat.SelectedItem.Tag).TextFormat,
                                               textBoxStreamEmbeddedTextCustom.Text,
                                               strNameOfSession);
        }

        /// <summary>
        /// Builds an item from the controls the same way as ValidateAndCreateDumpSession, but
        /// checks only the time range. It skips all destination checks and the empty-channel check,
        /// so channelMask can be 0, and the item is never marked as panic.
        /// </summary>
        private DumpSessionListViewItem CreateDumpSessionForCompare()
        {
            ulong channelMask = 0;

            for (int i = 0; i < checkedListBoxChannels.Items.Count; ++i)
            {
                if (checkedListBoxChannels.CheckedIndices.Contains(i))
                {
                    channelMask |= ((ulong)1 << ((CheckedListBoxItem)checkedListBoxChannels.Items[i]).Index);
                }
            }

            DateTime dtStart = dateTimeStart.LocalTime;
            DateTime dtEnd = dateTimeEnd.LocalTime;

            string strNameOfSession = String.Format("{0}_{1}{2}_{3}{4}-{5}{6}_{7}{8}_{9}{10}~{11}_{12}{13}_{14}{15}-{16}{17}_{18}{19}_{20}{21}",
                        dtStart.Year, dtStart.Month / 10, dtStart.Month % 10, dtStart.Day / 10, dtStart.Day % 10,
                        dtStart.Hour / 10, dtStart.Hour % 10, dtStart.Minute / 10, dtStart.Minute % 10, dtStart.Second / 10, dtStart.Second % 10,
                        dtEnd.Year, dtEnd.Month / 10, dtEnd.Month % 10, dtEnd.Day / 10, dtEnd.Day % 10,
                        dtEnd.Hour / 10, dtEnd.Hour % 10, dtEnd.Minute / 10, dtEnd.Minute % 10, dtEnd.Second / 10, dtEnd.Second % 10);

            double startTime_UTC = dateTimeStart.UTCInDouble;
            double endTime_UTC = dateTimeEnd.UTCInDouble;

            // The time range is the only check here; a failure returns null after showing the
            // message.
            if (startTime_UTC >= endTime_UTC)
            {
                MessageBox.Show(this, strWrongTimeInterval, strWrongTimeIntervalTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                dateTimeStart.Focus();
                return null;
            }

            uint fccHandler = 0;
            if (radioButtonAVI.Checked)
            {
                fccHandler = (comboBoxCodec.SelectedItem == null)? 0 : ((CodecListItem)comboBoxCodec.SelectedItem.Tag).FccHandler;
            }
            else if (radioButtonPELBETRO.Checked) // I3DVR format has no compression
            {
                fccHandler = 0;
            }
            else
            {	// THIRD PARTY FORMATS 
                fccHandler = (comboBoxCodec.SelectedItem == null)? 0 : ((CodecListItem)comboBoxCodec.SelectedItem.Tag).FccHandler;
            }

            // ID, name and status match a newly validated session, so the two kinds of item differ
            // only in the values taken from the controls.
            return new DumpSessionListViewItem(this,
                                                0,             // 0 : not panic
                                                -1,
                                               "No Name",
                                               false,
                                               false,
                                               serverName,
                                               channelMask,
                                               dumpExportDestination.DestinationName,
                                               dumpExportDestination.NumberOfCopies,
                                               SelectedExportFormat(),
                                               dumpExportDestination.ExportDestination,
                                               fccHandler,
                                               startTime_UTC,	// start backup time
                                               endTime_UTC,     // end backup time
                                               DUMP_SESSION_STATUS.READY,	
                                               checkBoxStreamEmbeddedText.Checked,
                                               (ContentAlignment)comboBoxStreamEmbeddedTextAligment.SelectedItem.Tag,
                                               streamEmbeddedTextFont,
                                               streamEmbeddedTextColor,
                                               ((EmbeddedTextFormat)comboBoxStreamEmbeddedTextFormat.SelectedItem.Tag).TextFormat,
                                               textBoxStreamEmbeddedTextCustom.Text,
                                               strNameOfSession);
        }

        /// <summary>
        /// The first checked radio button wins, in the order RAW_YUV, RAW_RGB, I3DVR, AVI; if none
        /// of these four is checked, the result is THIRDPARTY.
        /// </summary>
        private EXPORT_FORMAT SelectedExportFormat()
        {
            if (this.radioButtonRAW_YUV.Checked)
                return EXPORT_FORMAT.RAW_YUV;
            else if (this.radioButtonRAW_RGB.Checked)
                return EXPORT_FORMAT.RAW_RGB;
            else if (this.radioButtonPELBETRO.Checked)
                return EXPORT_FORMAT.I3DVR;
            else if (this.radioButtonAVI.Checked)
                return EXPORT_FORMAT.AVI;
            else
                return EXPORT_FORMAT.THIRDPARTY;
        }

        /// <summary>
        /// Stores the checked channels as a mask on the list item at _index. Nothing else on the
        /// item is changed. If no channel is checked, a message is shown and the item's old mask is
        /// kept.
        /// </summary>
        private void SaveDumpSessionSettings(int _index)
        {
            ulong channelMask = 0;

            for (int i = 0; i < checkedListBoxChannels.Items.Count; i++)
            {
                if (checkedListBoxChannels.CheckedIndices.Contains(i))
                {
                    // Here the bit is the channel Index, the same one that
                    // ValidateAndCreateDumpSession and LoadDumpSessionSettings use.
                    channelMask |= ((ulong)1 << ((CheckedListBoxItem)checkedListBoxChannels.Items[i]).Index);
                }
            }

            if (channelMask == 0)
            {
                MessageBox.Show(this, strSelectChannel, strSelectChannelTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            ((DumpSessionListViewItem)listViewDumpSessions.Items[_index]).ChannelMask = channelMask;
        }

        /// <summary>
        /// Copies the stored session at _index back into the form's controls: server, times,
        /// destination, channels, format, codec and embedded-text settings.
        /// </summary>
        private void LoadDumpSessionSettings(int _index)
        {
            DumpSessionListViewItem ditem = (DumpSessionListViewItem)listViewDumpSessions.Items[_index];

            this.ServerName = ditem.Server;

            //form configs
            this.preventCheckStartTimeEndTimeCondition = true;

            // Both pickers' limits are cleared and the start/end check is turned off before the
            // stored start time is assigned.
            this.dateTimeStart.MaxValue = null;
            this.dateTimeEnd.MinValue = null;

            this.dateTimeStart.UTCInDouble = ditem.StartTimeInUTCSeconds;
            // The check is turned back on before the end time is assigned, so only the start
            // assignment runs without it.
            this.preventCheckStartTimeEndTimeCondition = false;

            this.dateTimeEnd.UTCInDouble = ditem.EndTimeInUTCSeconds;
            this.dumpExportDestination.ExportFormat = ditem.ExportFormat;

            this.dumpExportDestination.ExportDestination = ditem.ExportDestination;

            #region select channels
            bool bFirstSelected = true;

            for (int i = 0; i < checkedListBoxChannels.Items.Count; i++)
            {
                CheckedListBoxChannel channel = (CheckedListBoxChannel)checkedListBoxChannels.Items[i];

                // Shift binds tighter than &, so this is (1L << Index) & mask. The mask is cast to
                // long, so bit 63 becomes the sign bit, but the non-zero test still works for it.
                this.checkedListBoxChannels.SetItemChecked(i, (1L << channel.Index & (long)ditem.ChannelMask) != 0);

                // The first checked row in list order also becomes the selected row.
                if (bFirstSelected && ((long)(ditem.ChannelMask) & (1L << channel.Index)) != 0)
                {
                    bFirstSelected = false;
                    this.checkedListBoxChannels.SelectedItem = checkedListBoxChannels.Items[i];
                }
            }
            #endregion

            this.dumpExportDestination.DestinationName = ditem.DestinationName;

            this.dumpExportDestination.NumberOfCopies = ditem.NumberOfCopies;

            // Only the AVI case detaches radioButtonBackupFormat_CheckedChanged around the change;
            // for the other formats the handler runs. THIRDPARTY has no case, so the radio buttons
            // keep their current state.
            switch (ditem.ExportFormat)
            {
                case EXPORT_FORMAT.AVI:
                    {
                        this.radioButtonAVI.CheckedChanged -= new EventHandler(this.radioButtonBackupFormat_CheckedChanged);
                        this.radioButtonAVI.Checked = true;
                        this.radioButtonAVI.CheckedChanged += new EventHandler(this.radioButtonBackupFormat_CheckedChanged);
                        break;
                    }
                case EXPORT_FORMAT.RAW_RGB:
                    {
                        this.radioButtonRAW_RGB.Checked = true;
                        break;
                    }
                case EXPORT_FORMAT.RAW_YUV:
                    {
                        this.radioButtonRAW_YUV.Checked = true;
                        break;
                    }
                case EXPORT_FORMAT.I3DVR:
                    {
                        this.radioButtonPELBETRO.Checked = true;
                        break;
                    }
            }

            // The first codec whose FccHandler matches is selected. If none matches, the selection
            // is left as it was. Any exception, such as a Tag that is not a CodecListItem, is
            // shown in a message and loading continues.
            try
            {
                // Select compression codec
                for (int i = 0; i < this.comboBoxCodec.Items.Count; i++)
                {
                    if (((CodecListItem)this.comboBoxCodec.Items[i].Tag).FccHandler == ditem.FccHandler)
                    {
                        this.comboBoxCodec.SelectedIndex = i;
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error when load FccHandler: " + ex.Message);
            }

            this.checkBoxStreamEmbeddedText.Checked = ditem.UseEmbeddedText;

            // Picks the alignment entry whose Tag matches; if none matches, the current selection
            // is kept.
            for (int i = 0; i < comboBoxStreamEmbeddedTextAligment.Items.Count; i++)
            {
                if (ditem.EmbeddedTextAlignment == (ContentAlignment)comboBoxStreamEmbeddedTextAligment.Items[i].Tag)
                {
                    comboBoxStreamEmbeddedTextAligment.SelectedIndex = i;
                    break;
                }
            }

            // The font is stored in the dialog and read back, so the dialog, the field and the
            // preview all hold the same font.
            fontDialog.Font = ditem.EmbeddedTextFont;
            this.streamEmbeddedTextFont = fontDialog.Font;
            this.displayStreamPreview.EmbeddedTextFont = this.streamEmbeddedTextFont;

            // The colour goes through the dialog in the same way, so it is also the dialog's
            // starting colour.
            colorDialog.Color = ditem.EmbeddedTextColor;
            this.streamEmbeddedTextColor = colorDialog.Color;
            this.displayStreamPreview.EmbeddedTextColor = this.streamEmbeddedTextColor;

            // Picks the text format entry that matches the stored format; if none matches, the
            // current selection is kept.
            for (int i = 0; i < comboBoxStreamEmbeddedTextFormat.Items.Count; i++)
            {
                if (ditem.EmbeddedTextFormat == ((EmbeddedTextFormat)comboBoxStreamEmbeddedTextFormat.Items[i].Tag).TextFormat)
                {
                    comboBoxStreamEmbeddedTextFormat.SelectedIndex = i;
                    break;
                }
            }

            textBoxStreamEmbeddedTextCustom.Text = ditem.EmbeddedTextCustom;
        }

        /// <summary>
        /// Stop all Normal backup sessions
        /// </summary>
        public void StopAllNormalSessions()
        {
            // Every item is checked before the Stop click is simulated, so the Stop handler sees
            // all sessions as checked. The items stay checked afterwards.
            foreach (DumpSessionListViewItem item in listViewDumpSessions.Items)
            {
                item.Checked = true;
            }
            // Emulate to click on button Stop
            buttonStopCancelStreamBackup_Click(this.buttonStop, EventArgs.Empty);
        }

        /// <summary>
        /// get session item by its ID and the recording server
        /// </summary>
        /// <param name="_sessionID">session Id</param>
        /// <param name="_server">recording server</param>
        /// <returns></returns>
        public DumpSessionListViewItem GetDumpSessionItem(int _sessionID, string _server)
        {
            // Looks the session up in the shared dumpSessions list by ID and server.
            return dumpSessions.DumpSession(_sessionID, _server);
        }

		/// <summary>
		/// Turns a finished session's status into a message and raises ShowDumpFormDialog instead
		/// of showing a box itself. Statuses with no case, and calls with no subscriber, show
		/// nothing. _sessionType is compared with EXPORT_DESTINATION values.
		/// </summary>
		public void ShowMessageBox(string _destination, float _percent, DUMP_SESSION_STATUS _sessionStatus, int _sessionType)
        {
            string sStatus;
            switch (_sessionStatus)
            {
                case DUMP_SESSION_STATUS.STOPPED:
                    // {0} is the fraction done as a percent, for example 0.5 gives 50, and {1} is
                    // the destination. For e-mail this text is replaced by the e-mail message with
                    // RECEIVER_EMAIL filled in.
                    sStatus = String.Format(strStopBackupMsg, _percent * 100, _destination);
					if (_sessionType == (int)EXPORT_DESTINATION.E_MAIL)
						sStatus = strStopEmailBackupMsg.Replace("RECEIVER_EMAIL", emailParam.sendTo_EmailAddress);
					
					// A stopped CD/DVD session raises no event.
					if( _sessionType != (int)EXPORT_DESTINATION.CD_DVD && ShowDumpFormDialog != null )
                        ShowDumpFormDialog(this, new DumpFormShowMessageBoxEventArgs(sStatus, strStopBackupTitle));
                    break;
                case DUMP_SESSION_STATUS.CANCELED:
                    {
                		// Each remaining status raises the event with its own message; several of
                		// them use the cancel title.
                		if( ShowDumpFormDialog != null )
                                ShowDumpFormDialog(this, new DumpFormShowMessageBoxEventArgs(strCancelBackupMsg, strCancelBackupTitle));                     
                    }
                    break;
                case DUMP_SESSION_STATUS.DDS_NOT_FREE_DISK_SPACE:
                	{
                		if( ShowDumpFormDialog != null )
                                ShowDumpFormDialog(this, new DumpFormShowMessageBoxEventArgs(strNotFreeSpaceBackupMsg, strCancelBackupTitle));       
                	}                    
                    break;
                case DUMP_SESSION_STATUS.DDS_NOT_INSTALL_NERO:
                	{
                		if( ShowDumpFormDialog != null )
                                ShowDumpFormDialog(this, new DumpFormShowMessageBoxEventArgs(strNotInstallNeroSoftwareMsg, strStopBackupTitle));               
                    	}
                    break;
                case DUMP_SESSION_STATUS.DDS_FULL_DISK_SPACE:
                	{
                		if( ShowDumpFormDialog != null )
                                ShowDumpFormDialog(this, new DumpFormShowMessageBoxEventArgs(strFullSpaceBackupMsg, strCancelBackupTitle));
                	}
                    break;
                case DUMP_SESSION_STATUS.DDS_DRIVE_D_NOT_FREE_SPACE:
                	{
                		if( ShowDumpFormDialog != null )
                                ShowDumpFormDialog(this, new DumpFormShowMessageBoxEventArgs(strDriveDNotFreeSpace, strCancelBackupTitle));
                    	}
                    break;
                case DUMP_SESSION_STATUS.DDS_BACKUP_CD_DRIVE_D_NOT_FREE_SPACE:
                	{
                		if( ShowDumpFormDialog != null )
                                ShowDumpFormDialog(this, new DumpFormShowMessageBoxEventArgs(strBackupCDDriveDNotFreeSpace, strCancelBackupTitle));
                    	}
                    break;
                case DUMP_SESSION_STATUS.DDS_DRIVE_INVALID:
                	{
                		if( ShowDumpFormDialog != null )
                                ShowDumpFormDialog(this, new DumpFormShowMessageBoxEventArgs(strDriveInvalid, strCancelBackupTitle));
                	}
                    break;
                case DUMP_SESSION_STATUS.DDS_BACKUP_CD_ERROR:
                	{
                		if( ShowDumpFormDialog != null )
                                ShowDumpFormDialog(this, new DumpFormShowMessageBoxEventArgs(strBackupCDError, strCancelBackupTitle));
                	}
                    break;
                case DUMP_SESSION_STATUS.DDS_FAIL_CD_RECORDING:
                	{
                		if( ShowDumpFormDialog != null )
                                ShowDumpFormDialog(this, new DumpFormShowMessageBoxEventArgs(strFailCDRecording, strFailCDRecordingTitle));
                	}
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Enabling is ignored while a panic session is running; disabling always applies to all
        /// nine buttons.
        /// </summary>
        private void SetEnableBackupButtons(bool bEnable)
        {
            if (bEnable == true && m_PanicSessionIsRunning == true)
                return;
            this.buttonAdd.Enabled = bEnable;
            this.buttonDelete.Enabled = bEnable;
            this.buttonStart.Enabled = bEnable;
            this.buttonStop.Enabled = bEnable;
            this.buttonCancel.Enabled = bEnable;
            this.btnAddSession.Enabled = bEnable;
            this.btnDeleteSession.Enabled = bEnable;
            this.btnStartSession.Enabled = bEnable;
            this.btnStopCancelSession.Enabled = bEnable;
        }

        /// <summary>
        /// Returns the field's array itself, so any change a caller makes to it changes the form's
        /// status strings.
        /// </summary>
        public string[] GetStringSessionStatuses()
        {
            return this.strSessionStatuses;
        }

        /// <summary>
        /// Returns the form's own array, as GetStringSessionStatuses does.
        /// </summary>
        public string[] GetStringTextFormatParam()
        {
            return strTextFormatParam;
        }

        /// <summary>
        /// An empty _activeServer matches every server; otherwise the server names must match
        /// exactly, case included. Only ACTIVE counts, so a WAITING session gives false.
        /// </summary>
        public bool HasRunningSession(string _activeServer)
        {
            for (int i = 0; i < dumpSessions.SessionCount(); ++i)
            {
                DumpSessionListViewItem item = dumpSessions.Items[i];

                if (_activeServer != ""
                    && string.Compare(_activeServer, item.Server, false, System.Globalization.CultureInfo.InvariantCulture) != 0)
                {
                    continue;
                }

                if (item.SessionStatus == DUMP_SESSION_STATUS.ACTIVE)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Raises DumpChanged with STOP_DUMP_SESSION for each ACTIVE or WAITING session on
        /// _activeServer, or on any server if it is empty. With no subscriber, nothing is stopped.
        /// </summary>
        public void StopRunningSession(string _activeServer)
        {
            for (int i = 0; i < dumpSessions.SessionCount(); ++i)
            {
                DumpSessionListViewItem item = dumpSessions.Items[i];

                if ((item.SessionStatus == DUMP_SESSION_STATUS.ACTIVE ||
                    item.SessionStatus == DUMP_SESSION_STATUS.WAITING))
                {
                    if (_activeServer != ""
                        && string.Compare(_activeServer, item.Server, false, System.Globalization.CultureInfo.InvariantCulture) != 0)
                    {
                        continue;
                    }

                    if (this.DumpChanged != null)
                        this.DumpChanged(this, new ThreadDumpEventArgs(DUMP_ACTION.STOP_DUMP_SESSION, item));
                }
            }
        }

        /// <summary>
        /// On a worker thread, Invoke runs setDumpDelegate on the UI thread and waits for it, so
        /// its work on arrNames is done before this returns. If the delegate is null there, nothing
        /// happens. On the UI thread SetDump is called directly.
        /// </summary>
        public void GetChannelNames(ArrayList arrNames)
        {
            if (this.InvokeRequired == true)
            {
                if (setDumpDelegate != null)
                    this.Invoke(setDumpDelegate, new object[] { this, 
                        new ThreadDumpEventArgs(DUMP_ACTION.GET_CHANNEL_NAMES, arrNames) });
            }
            else
                SetDump(setDumpDelegate, new ThreadDumpEventArgs(DUMP_ACTION.GET_CHANNEL_NAMES, arrNames));
        }

        /// <summary>
        /// Sets bNeedToCloseMessage before the destination control destroys its own sub-windows.
        /// </summary>
        public void DestroyAllSubWindow()
        {
            bNeedToCloseMessage = true;
            this.dumpExportDestination.DestroyAllSubWindow();
        }

        /// <summary>
        /// Closes the form by simulating a click on the close button, so the button's usual handler
        /// runs.
        /// </summary>
        public void CloseDumpForm()
        {
            this.buttonClose_Click(this.buttonCloseStreamBackup, EventArgs.Empty);
        }

		/// <summary>
		/// Returns false without closing while bWaitForStopCancelSessionConfirmMessage is set;
		/// otherwise it closes and returns true.
		/// </summary>
		public bool CloseDumpFormEX()
		{
			if(bWaitForStopCancelSessionConfirmMessage == true)	return false;
				
			this.CloseDumpForm();
			return true;
		}

        /// <summary>
        /// Used to pass SetCaptureCardSeriesHandler to Invoke.
        /// </summary>
        protected delegate void SetCaptureCardSeriesDelegate(CAPTURE_CARD_SERIES ccs);

        /// <summary>
        /// Sets the capture card series to use in displaying card details
        /// </summary>
        /// <param name="ccs">new capture card series</param>
        public void SetCaptureCardSeries(CAPTURE_CARD_SERIES ccs)
        {
            // Off the UI thread the value is sent through SetCaptureCardSeriesHandler on the UI
            // thread; on the UI thread the field is set directly.
            if (this.InvokeRequired == true)
                this.Invoke(new SetCaptureCardSeriesDelegate(SetCaptureCardSeriesHandler), ccs);
            else
                captureCardSeries = ccs;
        }

        /// <summary>
        /// Only stores the three flags; nothing else is refreshed here.
        /// </summary>
        public void SetServerTypeInfo(bool bRealDataCapture, bool bLiteVersion, bool bULVersion)
        {
            this.isLiteVersion = bLiteVersion;
            this.isULVersion = bULVersion;
            this.isRealDataCaptureVersion = bRealDataCapture;
        }


        /// <summary>
        /// Moves the save dialog onto the UI thread through ShowDialogHandler. Off the UI thread, a
        /// null handler means no dialog is shown.
        /// </summary>
        private void ShowSaveFileDialogThreadProc()
        {
            if (this.InvokeRequired)
            {
                if (this.ShowDialogHandler != null)
                    this.Invoke(this.ShowDialogHandler, new object[] { this, new ShowDialogEventArgs(SHOW_DIALOG_ACTION.SAVE) });
            }
            else
            {
                ShowDialog(this, new ShowDialogEventArgs(SHOW_DIALOG_ACTION.SAVE));
            }
        }

        /// <summary>
        /// Show Dialog to get new image file path
        /// </summary>
        private void ShowSaveFileDialog()
        {
            // The filter, extension and default name all depend on the snapshot format Tag: "JPEG"
            // means .jpg, and any other value means .bmp.
            GraphicControls.Controls.Misc.FileDialog_ReadOnly sfd = new GraphicControls.Controls.Misc.FileDialog_ReadOnly();
            sfd.IsOpenDialog = false;
            sfd.HasNewButton = false;
            if (sfd.InitialDirectory == "")
            {
                sfd.InitialDirectory = System.Windows.Forms.Application.StartupPath;
            }
            sfd.Title = "Backup Image File Name";
            if ((string)this.comboBoxSnapshotImageFormat.SelectedItem.Tag == "JPEG")
            {
                sfd.Filter = "JPEG image files (*.jpg)|*.jpg";
            }
            else
            {
                sfd.Filter = "BMP image files (*.bmp)|*.bmp";
            }

            sfd.FilterIndex = 0;
            sfd.RestoreDirectory = true;
            string defaultName = "Snapshot";
            if ((string)this.comboBoxSnapshotImageFormat.SelectedItem.Tag == "JPEG")
            {
                defaultName += ".jpg";
            }
            else
            {
                defaultName += ".bmp";
            }

            // If reading the folder of the current text throws, the text box is reset to the
            // default name. The previous path is offered only if its folder exists; otherwise the
            // default "Snapshot" name is used.
            bool bDirExist = false;
            try
            {
                bDirExist = Directory.Exists(Path.GetDirectoryName(this.textSnapshotFileName.Text));
            }
            catch (Exception)
            {
                bDirExist = false;
                this.textSnapshotFileName.Text = defaultName;
            }

            //Update the directory saved before
            if (bDirExist)
            {
                sfd.FileName = this.textSnapshotFileName.Text;
            }
            else
            {
                sfd.FileName = defaultName;
            }

            if (sfd.ShowDialog(this) == DialogResult.OK)
            {
                string newPath = sfd.FileName;
                if ((string)this.comboBoxSnapshotImageFormat.SelectedItem.Tag == "JPEG")
                {
                    // The last four characters are compared exactly, so the extension is added
                    // unless the name already ends in lower-case ".jpg"; the same applies to
                    // ".bmp" below.
                    if (!string.Equals(newPath.Substring(newPath.Length - 4), ".jpg"))
                    {
                        newPath += ".jpg";
                    }
                }
                else
                {
                    if (!string.Equals(newPath.Substring(newPath.Length - 4), ".bmp"))
                    {
                        newPath += ".bmp";
                    }
                }

                // Show message box if save snapshot to CD
                string strNotSupport = "Microsoft\\CD Burning";
                // Paths under the CD Burning staging folder are refused, and the previous path is
                // kept.
                if (newPath.IndexOf(strNotSupport) != -1)
                {
                    MessageBox.Show(this, strNotSupportSnapshotToCD, strSaveMsgTitle, MessageBoxButtons.OK);
                    return;
                }

                // The accepted path is stored both in the text box and in strSnapshotLocalPath.
                this.textSnapshotFileName.Text = newPath;
                this.strSnapshotLocalPath = newPath;
            }
        }
        #region ShowDialog - Print, Font, Color
        /// <summary>
        /// Runs on the UI thread, either directly or through ShowDialogHandler. For FONT and COLOR,
        /// the sender button picks the dialog, and any other sender does nothing.
        /// </summary>
        public void ShowDialog(object sender, ShowDialogEventArgs e)
        {
            switch (e.Action)
            {
                case SHOW_DIALOG_ACTION.PRINT:
                    ShowPrintDialog();
                    break;

                case SHOW_DIALOG_ACTION.FONT:
                    if ((object)this.buttonSnapshotEmbeddedTextFont == sender)
                    {
                        buttonSnapshotEmbeddedTextFont_ShowDialog();
                    }
                    else if ((object)this.buttonStreamEmbeddedTextFont == sender)
                    {
                        buttonStreamEmbeddedTextFont_ShowDialog();
                    }
                    break;

                case SHOW_DIALOG_ACTION.COLOR:
                    if ((object)this.buttonSnapshotEmbeddedTextColor == sender)
                    {
                        buttonSnapshotEmbeddedTextColor_ShowDialog();
                    }
                    else if ((object)this.buttonStreamEmbeddedTextColor == sender)
                    {
                        buttonStreamEmbeddedTextColor_ShowDialog();
                    }
                    break;

                case SHOW_DIALOG_ACTION.SAVE:
                    this.ShowSaveFileDialog();
                    break;

                default:
                    break;

            }
        }
        #endregion

        /// <summary>
        /// Respond event AddDumpSessionFromCPPHandler from thread
        /// </summary>
        /// <param name="sender">this</param>
        /// <param name="e">Contain dump session info from CPP thread</param>
        private void DumpForm_AddDumpSessionFromCPPHandler(object sender, AddDumpSessionEventArgs e)
        {
            // Forwards the three values unchanged to AddDumpSessionFromCPP.
            this.AddDumpSessionFromCPP(e.csDumpDataSession, e.isScheduleSession, e.haveData);
        }

        #region delegate class for information transferred by respective events

        /// <summary>
        /// Signature for asking the host to show or hide the on-screen keyboard.
        /// </summary>
        public delegate void DumpFormRequestDisplayOSK(object sender, bool bDisplay);

        /// <summary>
        /// No-argument delegate for starting a panic backup.
        /// </summary>
        private delegate void DumpFormStartPanicBackupDelegate();

        /// <summary>
        /// Signature of ShowDumpFormDialog, which ShowMessageBox raises.
        /// </summary>
        public delegate void ShowDumpFormDialogDelegate(object sender, 
                GraphicControls.Controls.PELBETRO_Specific.Dump_Form.DumpFormShowMessageBoxEventArgs e);

        // Add delegate for showing message box after cancel a session
        public delegate void ThreadDumpBackupHelp();
        #endregion
        /// <summary>
        /// Signature for reporting a new sub-window by title.
        /// </summary>
        public delegate void SubWindowCreatedDelegate(object sender, string strTitle);

        /// <summary>
        /// No-argument delegate named for re-initialising the backup folder.
        /// </summary>
        public delegate void ThreadBackupFolderReInit();

		/// <summary>
		/// date time convert, adjust to client local time
		/// </summary>
		/// <param name="inputUTCSecs">UTC time in sec</param>
		/// <returns>local time </returns>
		private DateTime ConvertToDateTimeInLocal(double inputUTCSecs)
		{
			// The input is seconds after ENV_CONSTS.UTC_START_DATE; for example, 3600 is one hour
			// after that date before daylight-time conversion to local time.
			return (this.TimeZone.ToLocalTimeWithDLTime(CSEnvironment.ENV_CONSTS.UTC_START_DATE.AddSeconds(inputUTCSecs)));
		}

		/// <summary>
		/// date time convert, adjust to client local time
		/// </summary>
		/// <param name="inputUTCTime">UTC time</param>
		/// <returns>local time </returns>
		private DateTime ConvertToDateTimeInLocal(DateTime inputUTCTime)
		{
			// Same conversion for a UTC value that is already a DateTime.
			return (this.TimeZone.ToLocalTimeWithDLTime(inputUTCTime));
		}
	}

    /// <summary>
    /// Carries the SHOW_DIALOG_ACTION that ShowDialog uses to pick a dialog; it is set only in the
    /// constructor.
    /// </summary>
    public class ShowDialogEventArgs : System.EventArgs
    {
        private SHOW_DIALOG_ACTION action;
        public ShowDialogEventArgs(SHOW_DIALOG_ACTION _action)
        {
            this.action = _action;
        }

        public SHOW_DIALOG_ACTION Action
        {
            get { return this.action; }
        }
    }

    /// <summary>
    /// Carries one bool that is set in the constructor and is read-only afterwards.
    /// </summary>
    public class ThreadDumpIndicateEventArgs : System.EventArgs
    {
        private bool indicateState;

        public ThreadDumpIndicateEventArgs(bool _state)
        {
            this.indicateState = _state;
        }

        public bool IndicateState
        {
            get { return this.indicateState; }
        }
    }

    // Event When Add New Session From CPP
    internal class AddDumpSessionEventArgs : System.EventArgs
    {
        /// <summary>
        /// The three values are read as fields by DumpForm_AddDumpSessionFromCPPHandler and passed
        /// on to AddDumpSessionFromCPP in the same order.
        /// </summary>
        internal CSDumpDataSession csDumpDataSession;
        internal bool isScheduleSession;
        internal bool haveData;
        public AddDumpSessionEventArgs(CSDumpDataSession _csDumpDataSession, bool _isScheduleSession, bool _haveData)
        {
            this.csDumpDataSession  = _csDumpDataSession;
            this.isScheduleSession  = _isScheduleSession;
            this.haveData           = _haveData;
        }
    }
}
