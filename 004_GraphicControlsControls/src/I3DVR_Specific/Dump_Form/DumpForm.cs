/*
 * Runs the event handlers of a dump form with two modes, picked by the incident type: a stream
 * backup over a start and end time, and a single snapshot. Snapshot handlers regenerate a preview
 * image with embedded text, then print it or save it as JPEG or BMP to a local file or to a path
 * whose result is queued for e-mail. Font, colour and print dialogs are reached through a
 * ShowDialogHandler or ShowDialog dispatch, so requests from worker threads run on the UI thread.
 * Work that belongs to the owner, such as hiding, printing, e-mailing snapshots and help, is
 * reported through DumpChanged and related events. Fields such as emailParam, strSnapshotLocalPath
 * and the bWait flags are shared between the handlers.
 */
namespace GraphicControls.Controls.PELBETRO_Specific.Dump_Form
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.IO;
	using System.Drawing.Imaging;
	using System.Drawing.Printing;
	using System.Drawing.Drawing2D;
	using System.Xml.XPath;
	using System.Threading;
	using System.Runtime.InteropServices;
	using System.Security.Principal;
	using System.Security.AccessControl;
	using System.Management;
	using System.Windows.Forms;
	using GraphicControls.Utils;
	using GraphicControls.Controls.PELBETRO_Specific.Video_Display;
	using GraphicControls.Controls.PELBETRO_Specific.Parent;

	///<summary>
	///This forms calls the DumpForm form  in 3DVR application.  In that form a user can  dump media from the DVR using  Date/Incident; 
	///or Date/Time.
	///</summary>
	public partial class DumpForm : ParentForm, Globalization_Interface.GlobalizationInterface
	{
        #region DumpForm controls event handlers

        /// <summary>
        /// Switches the form between stream backup and snapshot mode by reordering overlapping
        /// panels and toggling controls. A null selection or any Tag other than "Video" takes the
        /// snapshot branch.
        /// </summary>
        private void comboBoxIncidentType_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // The Tag is cast to string, so each item in the incident type list must carry a
            // string Tag.
            if ((comboBoxIncidentType.SelectedItem != null) && ((string)comboBoxIncidentType.SelectedItem.Tag == "Video")) // Dump Video
            {
                // Stream mode needs a time range, so the start/end group shows; the snapshot print
                // and save buttons are hidden.
                groupBoxDateTimeStartEnd.Visible = true;

                panelSnapShotFilename.SendToBack();
                dumpExportDestination.BringToFront();
                panelBackupSnapShot.SendToBack();
                buttonPrintSnapshotBackup.Visible = false;
                buttonSaveSnapshotBackup.Visible = false;
                panelBackupStream.BringToFront();
                // The e-mail note is shown only when the stream export destination is e-mail.
                lblEmailSettingNote.Visible = (EXPORT_DESTINATION.E_MAIL == dumpExportDestination.ExportDestination) ? true : false;
            }
            else //Dump Image/Snapshot
            {
                // A snapshot is one frame, so the time range group is hidden, and the export
                // destination control is sent behind the snapshot file name panel.
                groupBoxDateTimeStartEnd.Visible = false;

                dumpExportDestination.SendToBack();
                panelSnapShotFilename.BringToFront();
                // Sending the stream panel back shows the snapshot panel over it; the snapshot
                // panel stays behind the bottom buttons, which the window's lower height (its
                // search tab's) moves up over the panel's foot.
                panelBackupStream.SendToBack();
                // The snapshot print and save buttons are used only in this mode.
                buttonPrintSnapshotBackup.Visible = true;
                buttonSaveSnapshotBackup.Visible = true;
                // Under Mono hidden controls keep their place when the window resizes the form,
                // and their bottom anchor is taken from there as it shows: on the bottom row.
                buttonPrintSnapshotBackup.Top = buttonSaveSnapshotBackup.Top = buttonBackupHelp.Top;
                // The e-mail note belongs to stream export, so it is always hidden for snapshots.
                lblEmailSettingNote.Visible = false;
            }

            // Re-runs the shared format refresh so that the rest of the layout follows the new
            // mode.
            radioButtonBackupFormat_CheckedChanged(this, System.EventArgs.Empty);
        }

        /// <summary>
        /// Runs before the checked state changes, so e.NewValue is the state being applied and
        /// GetItemChecked still returns the old state.
        /// </summary>
        private void checkedListBoxChannels_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            // For e-mail backups only one channel may be checked. The loop runs only when some
            // other item is already checked, because the item being checked is not yet counted in
            // CheckedItems.
            if (bEmailBackup && (e.NewValue == CheckState.Checked) && (checkedListBoxChannels.CheckedItems.Count > 0))
            {
                // Each SetItemChecked(index, false) raises this handler again for that item with
                // NewValue Unchecked, so the nested calls skip this block and only update the
                // button.
                for (int index = 0; index < checkedListBoxChannels.Items.Count; index++)
                {
                    if (index != e.Index)
                        checkedListBoxChannels.SetItemChecked(index, false);
                }
            }

            // Sets the channels button Active when the change leaves every channel checked.
            // Example: 4 channels, 3 checked, the fourth being checked gives Active. In e-mail
            // mode with more than one item, the others were just unchecked, so it ends up
            // inactive.
            if (checkButtonChannels(e.Index))
            {
                buttonChannels.Active = true;
                // Invalidate(false) repaints the button so that the new Active state shows.
                buttonChannels.Invalidate(false);
            }
            else
            {
                buttonChannels.Active = false;
                buttonChannels.Invalidate(false);
            }
        }

        /// <summary>
        /// Predicts whether all items will be checked once the pending change to currentIndex is
        /// applied. It must be called from ItemCheck, before the change.
        /// </summary>
        private bool checkButtonChannels(int currentIndex)
        {
            // If the item is checked now, the change unchecks it, so the list cannot end fully
            // checked.
            if (checkedListBoxChannels.GetItemChecked(currentIndex))
                return false;

            // The item is about to become checked, so the result is true only if every other item
            // is already checked. An empty or one-item list skips the loop and returns true.
            bool button = true;
            for (int index = 0; index < checkedListBoxChannels.Items.Count; index++)
            {
                if ((index != currentIndex) && !checkedListBoxChannels.GetItemChecked(index))
                {
                    button = false;
                    break;
                }
            }

            return button;
        }


        #region Email Setting Handler
        /// <summary>
        /// Receives new e-mail settings, keeps a copy in emailParam (read later by the snapshot
        /// handlers), and pushes the address to the export destination, the snapshot file name box
        /// and the waiting e-mail sessions.
        /// </summary>
        private void SetEmailSetting(object sender, GraphicControls.Controls.PELBETRO_Specific.EMail_Setup.EMailSetup.SendValueParams e)
        {
            // A new SendValueParams is built from the event fields, so emailParam holds its own
            // record rather than e itself.
            emailParam = new GraphicControls.Controls.PELBETRO_Specific.EMail_Setup.EMailSetup.SendValueParams(e.enableEmail, e.sendTo_EmailAddress, e.sendTo_EmailTransDelay,
                                             e.sendTo_Threshold, e.sendFrom_Name, e.sendFrom_Email);

            dumpExportDestination.enableEmail = emailParam.enableEmail;
            if (emailParam.enableEmail)
            {
                dumpExportDestination.EmailSendToAddress = emailParam.sendTo_EmailAddress;
                // The snapshot file name box shows the e-mail address only while the e-mail entry
                // of the snapshot destination list is selected.
                if (comboBoxSnapshotExportDestination.SelectedIndex == (int)snapshotDropDownList.Email)
                {
                    textSnapshotFileName.Text = emailParam.sendTo_EmailAddress;
                }

                // Existing sessions are re-pointed only when e-mail is enabled. When it is
                // disabled, their destination names stay as they were.
                UpdateBackupEmail();
            }
            else
            {
                // With e-mail disabled the address is cleared, which later blocks e-mail snapshots
                // through the empty-address check in the save handler.
                dumpExportDestination.EmailSendToAddress = String.Empty;
                if (comboBoxSnapshotExportDestination.SelectedIndex == (int)snapshotDropDownList.Email)
                {
                    textSnapshotFileName.Text = String.Empty;
                }
            }
        }

        /// <summary>
        /// Sets the destination name of every e-mail session that is not ACTIVE to the current
        /// address. A running session keeps the address it started with.
        /// </summary>
        private void UpdateBackupEmail()
        {
            foreach (DumpSessionListViewItem item in listViewDumpSessions.Items)
            {
                if (item.ExportDestination == EXPORT_DESTINATION.E_MAIL &&
                    item.SessionStatus != DUMP_SESSION_STATUS.ACTIVE)
                {
                    item.DestinationName = dumpExportDestination.EmailSendToAddress;
                }
            }
        }
        #endregion


        /// <summary>
        /// Selects the other page first and then the wanted page in each tab control, so every page
        /// is shown once and the wanted page ends up selected.
        /// </summary>
        private void DumpForm_Load(object sender, System.EventArgs e)
        {
            tabControlBackupSnapShotSettings.SelectedTab = tabPageSnapShotTextEmbedding;
            tabControlBackupSnapShotSettings.SelectedTab = tabPageSnapShotBackup;

            tabControlStreamBackup.SelectedTab = tabPageTextEmbedding;
            tabControlStreamBackup.SelectedTab = tabPageBackupChannels;

            tabControlChannelSettings.SelectedTab = tabPageVideoSettings;
            tabControlChannelSettings.SelectedTab = tabPageChannels;

            // Sets the default local snapshot folder before the format refresh runs.
            strSnapshotLocalPath = @"D:\i3dvr Backup\Snapshot";

            // Brings the layout in line with the current format and mode once the form is loaded.
            radioButtonBackupFormat_CheckedChanged(this, System.EventArgs.Empty);
        }

        private void DumpForm_Activated(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// Hides the form instead of closing it, so the instance and its settings stay available to
        /// show again.
        /// </summary>
        private void buttonClose_Click(object sender, System.EventArgs e)
        {
            //Make sure the latest active or new session data is updated
            if (selectedSession != null)
            {
                // Pushes the edits of the selected session into its list item before the owner is
                // told the form is hidden.
                UpdateSessionInfo(listViewDumpSessions, EventArgs.Empty);
            }

            if (DumpChanged != null)
            {
                // Tells the owner the form is going away. FORM_IS_HIDDEN is raised before the
                // folder re-initialisation and the keyboard request.
                DumpChanged(this, new ThreadDumpEventArgs(DUMP_ACTION.FORM_IS_HIDDEN));
            }

            // m_bNeedRefreshDir is set after a successful local snapshot save. The owner rescans
            // backup folders at most once per close, and the flag is reset even when no handler is
            // attached.
            if ((m_bNeedRefreshDir) && (BackupFolderReInit != null))
            {
                BackupFolderReInit();
            }

            m_bNeedRefreshDir = false;

            // Asks the owner to take the on-screen keyboard down (false) before the form hides.
            if (OnDumpFormRequestDisplayOSK != null)
                OnDumpFormRequestDisplayOSK(this, false);

            Hide();
        }


        /// <summary>
        /// Help is handled by the owner; with no subscriber the click does nothing.
        /// </summary>
        private void buttonBackupHelp_Click(object sender, System.EventArgs e)
        {
            if (DumpBackupHelp != null)
            {
                DumpBackupHelp();
            }
        }

        /// <summary>
        /// Changing the backup tab reuses the shared format refresh to re-lay out the controls.
        /// </summary>
        private void tabControlBackup_SelectionChanged(object sender, System.EventArgs e)
        {
            radioButtonBackupFormat_CheckedChanged(this, System.EventArgs.Empty);
        }

        /// <summary>
        /// Resizes and centres the preview box inside its stored original rectangle, so that it
        /// takes the image's aspect ratio.
        /// </summary>
        private void pictureBoxSnapshotImage_ImageChanged(object sender, EventArgs e)
        {
            // A null image leaves the box as it is; the Paint handler then draws the loading text.
            if (pictureBoxSnapshotImage.Image == null)
                return;

            int height = 0;

            // An image at most half as tall as it is wide is treated as double height. Example:
            // 704x240 gives 480, while 720x480 keeps 480 because 480 is more than 360.
            if (pictureBoxSnapshotImage.Image.Height <= pictureBoxSnapshotImage.Image.Width / 2.0)
                height = pictureBoxSnapshotImage.Image.Height * 2;
            else
                height = pictureBoxSnapshotImage.Image.Height;

            // If the box already has the image width and the worked height, no layout is needed.
            if (pictureBoxSnapshotImage.Width == pictureBoxSnapshotImage.Image.Width &&
                pictureBoxSnapshotImage.Height == height)
                return;

            // Both aspects are width over height. pictureAspect comes from the stored original
            // size, not the current size, so repeated image changes do not drift.
            double imageAspect = (double) pictureBoxSnapshotImage.Image.Width / height;
            double pictureAspect = (double) pictureBoxSnapshotImageSizeOld.Width / pictureBoxSnapshotImageSizeOld.Height;

            // Layout of the form and the box is suspended while four bounds properties change, and
            // resumed once at the end.
            this.SuspendLayout();
            pictureBoxSnapshotImage.SuspendLayout();

            // Example: stored 400x300 (aspect 1.33) and image 704x480 (1.47). Width stays 400,
            // height becomes 272, and top moves down (300-272)/2 = 14. When the aspects are equal,
            // neither branch runs and the box bounds are left unchanged.
            if (imageAspect > pictureAspect)
            {
                //image is wider than pictureBox
                pictureBoxSnapshotImage.Width = pictureBoxSnapshotImageSizeOld.Width;
                pictureBoxSnapshotImage.Left = pictureBoxSnapshotImageLocationOld.X;
                pictureBoxSnapshotImage.Height = (int)(pictureBoxSnapshotImage.Width / imageAspect);
                pictureBoxSnapshotImage.Top = pictureBoxSnapshotImageLocationOld.Y + (pictureBoxSnapshotImageSizeOld.Height - pictureBoxSnapshotImage.Height) / 2;                
            }
            else if (imageAspect < pictureAspect)
            {
                //image is taller than pictureBox
                pictureBoxSnapshotImage.Height = pictureBoxSnapshotImageSizeOld.Height;
                pictureBoxSnapshotImage.Top = pictureBoxSnapshotImageLocationOld.Y;
                // Example: stored 400x300 and image 640x480 doubled to 960 high (aspect 0.67).
                // Height stays 300, width becomes 200, and left moves right (400-200)/2 = 100.
                pictureBoxSnapshotImage.Width = (int)(pictureBoxSnapshotImage.Height * imageAspect);
                pictureBoxSnapshotImage.Left = pictureBoxSnapshotImageLocationOld.X + (pictureBoxSnapshotImageSizeOld.Width - pictureBoxSnapshotImage.Width) / 2;
            }

            pictureBoxSnapshotImage.ResumeLayout(false);
            // ResumeLayout(true) on the form performs the layout that was held back, once, after
            // the box has its final bounds.
            this.ResumeLayout(true);
        }

        /// <summary>
        /// Paints only while there is no image: strLoadingSnapshotImage in a 14-point font of the
        /// form's family, in the form's ForeColor, centred by DrawHelper.CenterRectangle on the
        /// box's Bounds.
        /// </summary>
        private void pictureBoxSnapshotImage_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            if (pictureBoxSnapshotImage.Image == null)
            {                
                // The font and brush are created per paint and disposed by the using blocks.
                using (Font font = new Font(Font.FontFamily, 14))
                {
                    SizeF textSize = g.MeasureString(strLoadingSnapshotImage, font);
                    g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
                    using (SolidBrush brush = new SolidBrush(ForeColor))
                    {
                        g.DrawString(strLoadingSnapshotImage, font, brush,
                            DrawHelper.CenterRectangle(pictureBoxSnapshotImage.Bounds, textSize).Location);
                    }
                }
            }
        }

        #region Snapshot Handler

        /// <summary>
        /// Updates the snapshot path fields when the snapshot destination changes. A null selection
        /// is ignored, and each item's Tag must be an ExportDestination.
        /// </summary>
        private void comboBoxSnapshotExportDestination_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (comboBoxSnapshotExportDestination.SelectedItem == null)
                return;

            switch (((ExportDestination) comboBoxSnapshotExportDestination.SelectedItem.Tag).Destination)
            {
                case EXPORT_DESTINATION.LOCAL:
                    {
                        // Local export resets the default folder and re-runs the format refresh.
                        // The e-mail address label is hidden.
                        strSnapshotLocalPath = @"D:\i3dvr Backup\Snapshot";
                        radioButtonBackupFormat_CheckedChanged(this, System.EventArgs.Empty);
                        labelSnapshotEmailAddress.Visible = false;
                        break;
                    }

                case EXPORT_DESTINATION.E_MAIL:
                    {
                        // Without enabled e-mail settings, both the path and the text box are
                        // emptied; the save handler then refuses the e-mail save.
                        if (!emailParam.enableEmail)
                        {
                            labelSnapshotEmailAddress.Visible = true;
                            strSnapshotLocalPath = String.Empty;
                            textSnapshotFileName.Text = string.Empty;
                        }
                        else
                        {
                            labelSnapshotEmailAddress.Visible = true;
                            // Keeps the current text box value in strSnapshotLocalPath, then
                            // replaces the box text with the e-mail address.
                            strSnapshotLocalPath = textSnapshotFileName.Text;
                            textSnapshotFileName.Text = dumpExportDestination.EmailSendToAddress;
                        }

                        break;
                    }
            }
        }   

        /// <summary>
        /// The JPEG quality controls are enabled only for a JPEG Tag; any other Tag is treated as
        /// BMP. The format refresh runs in both cases.
        /// </summary>
        private void comboBoxSnapshotImageFormat_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (comboBoxSnapshotImageFormat.SelectedItem == null)
                return;

            // JPEG
            if ((string) comboBoxSnapshotImageFormat.SelectedItem.Tag == "JPEG")
            {
                labelSnapshotImageQuality.Enabled = true;
                trackBarJPEGQuality.Enabled = true;
                labelJPEGQualityValue.Enabled = true;
            }
            else // BMP 
            {
                labelSnapshotImageQuality.Enabled = false;
                trackBarJPEGQuality.Enabled = false;
                labelJPEGQualityValue.Enabled = false;
            }

            radioButtonBackupFormat_CheckedChanged(this, System.EventArgs.Empty);
        }

        /// <summary>
        /// Disables the print button until printing ends or is cancelled, then runs the dialog
        /// request on a new STA thread, which Windows Forms common dialogs need.
        /// </summary>
        private void buttonPrintSnapshotBackup_Click(object sender, System.EventArgs e)
        {
            buttonPrintSnapshotBackup.Enabled = false;

            Thread printThread = new Thread(new ThreadStart(StartPrintSnapshotBackup));
            printThread.SetApartmentState(ApartmentState.STA);

            printThread.Start();
        }

        /// <summary>
        /// Runs on the print thread, where InvokeRequired is true. The PRINT request is then
        /// marshalled to the UI thread through ShowDialogHandler, and nothing is sent if no handler
        /// is set.
        /// </summary>
        private void StartPrintSnapshotBackup()
        {
            if (InvokeRequired)
            {
                if (ShowDialogHandler != null)
                {
                    Invoke(ShowDialogHandler, new object[] {this, new ShowDialogEventArgs(SHOW_DIALOG_ACTION.PRINT)});
                }
            }
            else
            {
                // When already on the UI thread, the ShowDialog dispatch is called directly with
                // the same PRINT request.
                ShowDialog(this, new ShowDialogEventArgs(SHOW_DIALOG_ACTION.PRINT));
            }
        }

        /// <summary>
        /// Shows the print dialog and prints on OK with valid settings. bPrintDialogBoxActive is
        /// true only while this runs, because the finally block clears it.
        /// </summary>
        private void ShowPrintDialog()
        {
            try
            {
                bPrintDialogBoxActive = true;
                // printRequestFromSearch is a one-shot flag: it is cleared before the dialog, and
                // FINISH_PRINT_REQUEST is raised after it, whatever the user chose.
                if (printRequestFromSearch)
                {
                    printRequestFromSearch = false;
                    if (printDialog.ShowDialog(this) == DialogResult.OK)
                    {
                        printDocument.PrinterSettings = printDialog.PrinterSettings;
                        if (printDocument.PrinterSettings.IsValid)
                            printDocument.Print();
                    }
                    else
                    {
                        // On cancel the button is re-enabled here. On a print, PrintPage and
                        // EndPrint re-enable it.
                        buttonPrintSnapshotBackup.Enabled = true;
                    }

                    if (DumpChanged != null)
                    {
                        DumpChanged(this, new ThreadDumpEventArgs(DUMP_ACTION.FINISH_PRINT_REQUEST));
                    }
                }
                else
                {
                    // A print started from this form's own button raises no FINISH_PRINT_REQUEST
                    // on success or cancel.
                    if (printDialog.ShowDialog(this) == DialogResult.OK)
                    {
                        printDocument.PrinterSettings = printDialog.PrinterSettings;
                        if (printDocument.PrinterSettings.IsValid)
                            printDocument.Print();
                    }
                    else
                    {
                        buttonPrintSnapshotBackup.Enabled = true;
                    }
                }
            }
            catch (Exception)
            {
                // Any exception re-enables the button and raises FINISH_PRINT_REQUEST, whichever
                // way the print was requested.
                buttonPrintSnapshotBackup.Enabled = true;

                if (DumpChanged != null)
                {
                    DumpChanged(this, new ThreadDumpEventArgs(DUMP_ACTION.FINISH_PRINT_REQUEST));
                }
            }
            finally
            {
                bPrintDialogBoxActive = false;
            }
        }

        /// <summary>
        /// Draws the one-page printout: the snapshot with embedded text and an optional watermark,
        /// scaled to fit if needed and centred on the page, with four label lines under it.
        /// </summary>
        private void printDocument_PrintPage(object sender, PrintPageEventArgs ev)
        {
            Image image = GenerateEmbeddedTextImage();

            Stream imageStream = new MemoryStream();
            // The generated image is round-tripped through BMP in memory into a new Bitmap, so the
            // watermark is drawn on that Bitmap and not on the image that was generated.
            image.Save(imageStream, System.Drawing.Imaging.ImageFormat.Bmp);

            Bitmap imageBitmap = new Bitmap(imageStream);

            if (checkBoxWatermark.Checked)
            {
                AddWaterMarkImage(imageBitmap, Utils.ResourceHelper.LoadBitmap(Resources.ResourcesInterface.Assembly, "Resources.Graphic_Resources.Watermark.watermark.bmp"),Resources.GRAPHIC_RESOURCES.WATERMARK_TRANSPARENT_COLOR);
            }

            // The header font sets the line height used both to reserve space under the image and
            // to step the text lines.
            Font headerFont = new Font("Arial", 10);

            Rectangle nativeImageBounds = Rectangle.FromLTRB(0, 0, imageBitmap.Width, imageBitmap.Height);
            Rectangle printBounds, paperBounds;

            // The page's bounds (the printer graphics' visible clip is empty under Mono).
            paperBounds = ev.PageBounds;
            printBounds = paperBounds;


            int headerFontLineHeight = (int)Math.Round(headerFont.GetHeight(ev.Graphics));

            // Five line heights are held back below the image when deciding on a resize, although
            // four label lines are drawn.
            int textLines = 5;  // Tell how many lines of text we need. 
            int horizontalMargin = 20;
            // Resize (if nessacary) and position.

            if (nativeImageBounds.Width > printBounds.Width || nativeImageBounds.Height > (printBounds.Height - (headerFontLineHeight*textLines)))
            {
                if (nativeImageBounds.Width > printBounds.Width)
                {
                    // Inflate(-20, 0) shrinks the width by 40 in total, leaving a 20 margin on
                    // each side.
                    printBounds.Inflate(-horizontalMargin, 0);
                }

                if (nativeImageBounds.Height > (printBounds.Height - (headerFontLineHeight*textLines)))
                {
                    // Inflate(0, -40) with a line height of 16 shrinks the height by 80 in total,
                    // the five reserved lines split between top and bottom.
                    printBounds.Inflate(0, -(headerFontLineHeight*textLines/2));
                }

                // BltCalcRect in FIT mode writes the image's target rectangle inside printBounds
                // back into printBounds.
                Video_Display.DisplayAux.BltCalcRect(Video_Display.CALLENOR.FIT, nativeImageBounds, ref nativeImageBounds, printBounds, ref printBounds, false, videoStandard, false, false);
                // Moves the fitted rectangle to the origin, so the centring offset below alone
                // sets its place on the page.
                printBounds.Offset(-printBounds.Left, -printBounds.Top);
            }

            else
            {
                // No resizing needed
                printBounds = nativeImageBounds;
            }

            // Center the image area within the area available to the printer.
            printBounds.Offset((paperBounds.Width - printBounds.Width) / 2, (paperBounds.Height - printBounds.Height) / 2);

            // Text starts at the image's bottom-left corner and moves down one line height before
            // each label, so the first label sits one line below the image.
            Point textLocation = new Point(printBounds.Left , printBounds.Bottom);

            textLocation.Y = textLocation.Y + (int)Math.Round(headerFont.GetHeight(ev.Graphics));

            // Draw header information: 
            ev.Graphics.DrawString(labelSnapshotChannel.Text, headerFont, Brushes.Black, textLocation.X, textLocation.Y);
            textLocation.Y = textLocation.Y + (int)Math.Round(headerFont.GetHeight(ev.Graphics));

            ev.Graphics.DrawString(labelSnapshotFrame.Text, headerFont, Brushes.Black, textLocation.X, textLocation.Y);
            textLocation.Y = textLocation.Y + (int)Math.Round(headerFont.GetHeight(ev.Graphics));

            ev.Graphics.DrawString(labelSnapshotResolution.Text, headerFont, Brushes.Black, textLocation.X, textLocation.Y);
            textLocation.Y = textLocation.Y + (int)Math.Round(headerFont.GetHeight(ev.Graphics));

            ev.Graphics.DrawString(labelSnapshotTime.Text, headerFont, Brushes.Black, textLocation.X, textLocation.Y);
            // The image is drawn after the text, into printBounds, so it is scaled when the
            // rectangle was fitted.
            ev.Graphics.DrawImage(imageBitmap, printBounds);

            ev.HasMorePages = false; // This is a one page document. 

            // The Bitmap was built from imageStream, and GDI+ needs the stream open for the
            // Bitmap's lifetime, so the Bitmap is disposed before the stream is closed.
            imageBitmap.Dispose();
            imageStream.Close();

            buttonPrintSnapshotBackup.Enabled = true;

        }

        /// <summary>
        /// Also re-enables the print button when the print job ends.
        /// </summary>
        private void printDocument_EndPrint(object sender, PrintEventArgs e)
        {
            buttonPrintSnapshotBackup.Enabled = true;
        }

        /// <summary>
        /// Saves the current preview with embedded text through SaveBitmapToJpeg (with the quality
        /// track bar value) or SaveBitmap as BMP, applying the watermark option, and returns the
        /// save result.
        /// </summary>
        private bool SaveSnapshotToFile(EXPORT_DESTINATION destination, EXPORT_FORMAT imageType)
        {
            if (destination == EXPORT_DESTINATION.E_MAIL)
            {
                // eMail snapshots change the filename each time so we don't overwrite the last one, or sometimes eMail client thinks they already picked up the attachment.
                snapshotEmailCount++;
            }
            // Any format other than JPEG is saved as BMP.
            if (imageType == EXPORT_FORMAT.JPEG)
            {
                return SaveBitmapToJpeg((Bitmap)GenerateEmbeddedTextImage(), trackBarJPEGQuality.Value, checkBoxWatermark.Checked);
            
            }
            else
            {
                return SaveBitmap((Bitmap)GenerateEmbeddedTextImage(), ImageFormat.Bmp, checkBoxWatermark.Checked);
            }
        }

        /// <summary>
        /// Saves the snapshot either to the local path typed in the text box or, for e-mail, to
        /// SnapshotPath, and then queues an e-mail session. It does nothing without a snapshot or a
        /// selected destination.
        /// </summary>
        private void buttonSaveSnapshotBackup_Click(object sender, System.EventArgs e)
        {
            if (snapshotImage == null)
                return;

            if (comboBoxSnapshotExportDestination.SelectedItem == null)
                return;

            bool bSaveResult = false;
            // The format combo Tag is read as a string; "JPEG" picks JPEG and anything else picks
            // BMP.
            EXPORT_FORMAT imageFormat = EXPORT_FORMAT.NONE; 

            if ((string)comboBoxSnapshotImageFormat.SelectedItem.Tag == "JPEG")
            {
                imageFormat = EXPORT_FORMAT.JPEG;
            }
            else
            {
                imageFormat = EXPORT_FORMAT.BMP;
            }

            // bWaitForSnapshotBackupConfirmMessage is true for the whole save, including its modal
            // prompts, and false when the switch has finished.
            bWaitForSnapshotBackupConfirmMessage = true;
            switch (((ExportDestination) comboBoxSnapshotExportDestination.SelectedItem.Tag).Destination)
            {
                case EXPORT_DESTINATION.LOCAL:
                    {
                        bool bDirExist = true;
                        bool bNeedSave = true;
                        //It is OK if user input of file name is invalid and system not able to create destination folder
                        if ((!Directory.Exists(Path.GetDirectoryName(textSnapshotFileName.Text))))
                        {
                            if (DialogResult.Yes == MessageBox.Show(this,
                                    strDirectory +
                                    Path.GetDirectoryName(textSnapshotFileName.Text) + strCreateDirectoryMsg,
                                    strCreateDirectoryMsgTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                                    MessageBoxDefaultButton.Button2))
                            {
                                try
                                {
                                    Directory.CreateDirectory(Path.GetDirectoryName(textSnapshotFileName.Text));
                                }
                                catch
                                {
                                    MessageBox.Show(this, strCouldNotCreateDir, strCouldNotCreateDirTitle,
                                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                                    bDirExist = false;
                                }
                            }
                            else
                            {
                                bDirExist = false;
                            }
                        }

                        if (bDirExist && File.Exists(textSnapshotFileName.Text)) 
                        {
                            // bNeedToCloseMessage is cleared before the overwrite prompt and read
                            // after it. If it becomes true while the prompt is open, the not-saved
                            // notice is skipped.
                            bNeedToCloseMessage = false;
                            if (DialogResult.No == MessageBox.Show(this,
                                                                   textSnapshotFileName.Text + strConfirmOverwriteMsg,
                                                                   strSaveMsgTitle, MessageBoxButtons.YesNo,
                                                                   MessageBoxIcon.Question, MessageBoxDefaultButton.Button2))
                            {
                                if (!bNeedToCloseMessage)
                                {
                                    // The notice is modeless: it is shown with Show, set TopMost,
                                    // and announced through OnSubWindowCreated with its title.
                                    SimpleMsgBox confirmation = new SimpleMsgBox(strNotSavedMsg, strNotSavedMsgTitle, null);
                                    if (OnSubWindowCreated != null)
                                        OnSubWindowCreated(this, strNotSavedMsgTitle);
                                    confirmation.Show();
                                    confirmation.TopMost = true;
                                }
                                textSnapshotFileName.Focus();
                                bNeedSave = false;
                            }
                        }

                        // Saves only when the folder exists or was created and the overwrite was
                        // not refused.
                        if (bDirExist)
                        {
                            if (bNeedSave)
                            {
                                bSaveResult = SaveSnapshotToFile(EXPORT_DESTINATION.LOCAL, imageFormat);
                                if (bSaveResult)
                                {
                                    string msg = textSnapshotFileName.Text + strSaveCompleteMsg;

                                    SimpleMsgBox confirmation = new SimpleMsgBox(msg, strSaveMsgTitle, null);
                                    if (OnSubWindowCreated != null)
                                        OnSubWindowCreated(this, strSaveMsgTitle);
                                    confirmation.Show();
                                    confirmation.TopMost = true;

                                    // A successful local save marks the backup folders for a
                                    // rescan when the form closes.
                                    m_bNeedRefreshDir = true;
                                }
                                else
                                {
                                    // A failed save deletes the target file, so no partial file is
                                    // left at that path.
                                    File.Delete(textSnapshotFileName.Text);
                                }
                            }
                        }
                        break;
                    }

                case EXPORT_DESTINATION.E_MAIL:
                    {
                        bool bResult = true;
                        bool bDirExist = true;

                        // E-mail needs both a non-empty address and enabled e-mail settings;
                        // otherwise the user is told and nothing is saved.
                        if (dumpExportDestination.EmailSendToAddress.Length == 0 || !emailParam.enableEmail)
                        {
                            MessageBox.Show(this, strEmailAddressMsg, strEmailAddressMsgTitle,
                                            MessageBoxButtons.OK, MessageBoxIcon.Information);
                            bResult = false;
                        }

                        // The folder of SnapshotPath is created without asking. A failure is
                        // reported and stops the save.
                        if (bResult && (!Directory.Exists(Path.GetDirectoryName(SnapshotPath))))
                        {
                            try
                            {
                                Directory.CreateDirectory(Path.GetDirectoryName(SnapshotPath));
                            }
                            catch
                            {
                                MessageBox.Show(this, strCouldNotCreateDir, strCouldNotCreateDirTitle,
                                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                                bDirExist = false;
                            }
                        }

                        if (bResult)
                        {
                            if (bDirExist)
                            {
                                // The save counts up snapshotEmailCount before writing.
                                bSaveResult = SaveSnapshotToFile(EXPORT_DESTINATION.E_MAIL, imageFormat);


                                // The owner is told only when the save succeeded and a DumpChanged
                                // handler exists; otherwise the saved file is not passed on.
                                if (DumpChanged != null)
                                {
                                    if (bSaveResult)
                                    {
                                        // Builds a one-off session with ID -1, the snapshot file,
                                        // this server and frame channel, the current e-mail
                                        // address and READY status. The frame time is used for
                                        // both start and end.
                                        DumpSessionListViewItem dumpSession = new DumpSessionListViewItem((DumpForm) null,
                                                                                                          -1,
                                                                                                          SnapshotPath,
                                                                                                          false, false,
                                                                                                          serverName,
                                                                                                          (ulong)frameChannel,
                                                                                                          dumpExportDestination.
                                                                                                              EmailSendToAddress,
                                                                                                          0, imageFormat,
                                                                                                          EXPORT_DESTINATION
                                                                                                              .E_MAIL, 0,
                                                                                                          SearchFrameTimeInUTCSeconds,
                                                                                                          SearchFrameTimeInUTCSeconds,												
                                                                                                          DUMP_SESSION_STATUS
                                                                                                              .READY);

                                        ThreadDumpEventArgs dumpEventArgs = new ThreadDumpEventArgs(
                                            DUMP_ACTION.SEND_SNAPSHOT_VIA_EMAIL, dumpSession);

                                        DumpChanged(this, dumpEventArgs);
                                    }
                                }
                            }
                        }

                        break;
                    }
            }
            bWaitForSnapshotBackupConfirmMessage = false;
        }

        /// <summary>
        /// Shows the track bar value as a percentage, such as 75%.
        /// </summary>
        private void trackBarJPEGQuality_Scroll(object sender, System.EventArgs e)
        {
            labelJPEGQualityValue.Text = trackBarJPEGQuality.Value.ToString() + '%';
        }

        /// <summary>
        /// E-mail export has no file name to pick, so the save dialog opens only for other
        /// destinations.
        /// </summary>
        private void buttonSnapshotBackupFile_Click(object sender, System.EventArgs e)
        {
            if (comboBoxSnapshotExportDestination.SelectedIndex ==      // See: snapshotDropDownList.Email
                    (int)snapshotDropDownList.Email)    // eMail export does not include a file name to set up output
            {
                return;
            }

            // The save dialog runs on a new STA thread, as common dialogs need, leaving the click
            // handler free to return.
            ThreadStart showSaveFileDialogThread = new ThreadStart(ShowSaveFileDialogThreadProc);

            Thread thread = new Thread(showSaveFileDialogThread);
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
        }

        private void radioButtonBMP_CheckedChanged(object sender, System.EventArgs e)
        {

        }

        /// <summary>
        /// The custom text panel is enabled with the checkbox, and the preview is regenerated so
        /// that it shows or drops the embedded text.
        /// </summary>
        private void checkBoxSnaphotEmbeddedText_CheckedChanged(object sender, System.EventArgs e)
        {
            panelSnapshotEmbeddedText.Enabled = checkBoxSnapShotEmbeddedText.Checked;
            pictureBoxSnapshotImage.Image = GenerateEmbeddedTextImage();
        }

        /// <summary>
        /// Each change of alignment regenerates the preview so that the text is drawn in its new
        /// place.
        /// </summary>
        private void comboBoxEmbeddedTextAligment_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            pictureBoxSnapshotImage.Image = GenerateEmbeddedTextImage();
        }

        /// <summary>
        /// The custom text controls are enabled only when the selected index equals
        /// EMBEDDED_TEXT_FORMAT.CUSTOM, so the list order must match that enum.
        /// </summary>
        private void comboBoxEmbeddedTextFormat_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            pictureBoxSnapshotImage.Image = GenerateEmbeddedTextImage();

            if (comboBoxSnapshotEmbeddedTextFormat.SelectedIndex == (int)EMBEDDED_TEXT_FORMAT.CUSTOM)
            {
                labelSnapshotEmbeddedTextCustom.Enabled = true;
                textBoxSnapshotEmbeddedTextCustom.Enabled = true;
            }
            else
            {
                labelSnapshotEmbeddedTextCustom.Enabled = false;
                textBoxSnapshotEmbeddedTextCustom.Enabled = false;
            }
        }

        /// <summary>
        /// Regenerates only when the selected format's Tag is CUSTOM, because other formats do not
        /// use this text.
        /// </summary>
        private void textBoxEmbeddedTextCustom_TextChanged(object sender, System.EventArgs e)
        {
            if (((EmbeddedSnapshotTextFormat)comboBoxSnapshotEmbeddedTextFormat.SelectedItem.Tag).TextFormat == SNAPSHOT_EMBEDDED_TEXT_FORMAT.CUSTOM)
            {
                pictureBoxSnapshotImage.Image = GenerateEmbeddedTextImage();
            }
        }

        /// <summary>
        /// Font requests are routed through the same ShowDialogHandler or ShowDialog dispatch as
        /// printing, with the clicked button as sender.
        /// </summary>
        private void buttonSnapshotEmbeddedTextFont_Click(object sender, System.EventArgs e)
        {
            if (InvokeRequired)
            {
                if (ShowDialogHandler != null)
                {
                    Invoke(ShowDialogHandler, new object[] {sender, new ShowDialogEventArgs(SHOW_DIALOG_ACTION.FONT)});
                }
            }
            else
            {
                ShowDialog(sender, new ShowDialogEventArgs(SHOW_DIALOG_ACTION.FONT));
            }
        }

        /// <summary>
        /// On OK, stores the chosen font for the snapshot text and regenerates the preview; on
        /// cancel nothing changes.
        /// </summary>
        private void buttonSnapshotEmbeddedTextFont_ShowDialog()
        {
            if (fontDialog.ShowDialog() == DialogResult.OK)
            {
                snapshotEmbeddedTextFont = fontDialog.Font;
                pictureBoxSnapshotImage.Image = GenerateEmbeddedTextImage();
            }
        }

        /// <summary>
        /// Colour requests use the same dispatch, with the COLOR action.
        /// </summary>
        private void buttonSnapshotEmbeddedTextColor_Click(object sender, System.EventArgs e)
        {
            if (InvokeRequired)
            {
                if (ShowDialogHandler != null)
                {
                    Invoke(ShowDialogHandler, new object[] {sender, new ShowDialogEventArgs(SHOW_DIALOG_ACTION.COLOR)});
                }
            }
            else
            {
                ShowDialog(sender, new ShowDialogEventArgs(SHOW_DIALOG_ACTION.COLOR));
            }
        }

        /// <summary>
        /// On OK, stores the chosen colour for the snapshot text and regenerates the preview.
        /// </summary>
        private void buttonSnapshotEmbeddedTextColor_ShowDialog()
        {
            if (colorDialog.ShowDialog() == DialogResult.OK)
            {
                snapshotEmbeddedTextColor = colorDialog.Color;
                pictureBoxSnapshotImage.Image = GenerateEmbeddedTextImage();
            }
        }

        #endregion Snapshot Handler

        #region Backup Handler

        /// <summary>
        /// Stops or cancels the checked sessions that are ACTIVE or QUEUED. Returns without change
        /// when no session is checked or none is in those states.
        /// </summary>
        private void btnStopCancelSession_Click(object sender, System.EventArgs e)
        {
            //check selected sessions
            if (listViewDumpSessions.CheckedItems.Count == 0)
            {
                return;
            }

            // lastStoppedSessionId ends as the ID of the last ACTIVE or QUEUED checked item, and
            // stays -1 if there is none.
            lastStoppedSessionId = -1;
            int backupDevices = 0;
            foreach (DumpSessionListViewItem item in listViewDumpSessions.CheckedItems)
            {
                if ((item.SessionStatus == DUMP_SESSION_STATUS.ACTIVE) ||
                    (item.SessionStatus == DUMP_SESSION_STATUS.QUEUED))
                {
                    lastStoppedSessionId = item.SessionID;
                    // Counts the stoppable sessions that go to CD/DVD, for the choice between the
                    // prompt and a direct cancel.
                    if (item.ExportDestination == EXPORT_DESTINATION.CD_DVD)
                    {
                        backupDevices++;
                    }
                }
            }

            if (lastStoppedSessionId != -1)
            {
                // The backup buttons are disabled before the stop or cancel request is made.
                SetEnableBackupButtons(false);
            }
            else
            {
                return;
            }

            bWaitForStopCancelSessionConfirmMessage = true;
            // The count includes every checked item. Example: 3 checked, 1 of them an active
            // CD/DVD session, gives 1 < 3, so the prompt shows (Yes means stop, No means cancel).
            // When all checked items are stoppable CD/DVD sessions, the prompt is skipped and they
            // are cancelled.
            if ((backupDevices < listViewDumpSessions.CheckedItems.Count) &&
                (DialogResult.Yes == MessageBox.Show(this, strStopCancelSessionMsg, strStopCancelSessionTitle,
                                                     MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                                                     MessageBoxDefaultButton.Button2)))
            {
                buttonStopCancelStreamBackup_Click(buttonStop, EventArgs.Empty);
            }
            else
            {
                buttonStopCancelStreamBackup_Click(buttonCancel, EventArgs.Empty);
            }
            bWaitForStopCancelSessionConfirmMessage = false;

            return;
        }

        /// <summary>
        /// Keeps the start and end pickers consistent. preventCheckStartTimeEndTimeCondition turns
        /// this off while the values are set in code.
        /// </summary>
        private void DateTime_valueChanged(object sender, System.EventArgs e)
        {
            if (!preventCheckStartTimeEndTimeCondition)
            {
                //DateTime start and end Init
                if (dumpExportDestination.ExportDestination == EXPORT_DESTINATION.E_MAIL)
                {
                    // For e-mail, a change of start moves the end to exactly one minute later. A
                    // change of end alone is left as it is.
                    if (sender == dateTimeStart)
                    {
                        dateTimeEnd.UTCInDateTime = dateTimeStart.UTCInDateTime.AddMinutes(1);
                    }
                }
                else
                {
                    // For other destinations, each picker is bounded by the other picker control,
                    // so start cannot pass end.
                    dateTimeStart.MaxValue = dateTimeEnd;
                    dateTimeEnd.MinValue = dateTimeStart;
                }
                // Re-runs the channel selection handler so that the time search uses the new
                // range.
                checkedListBoxChannels_SelectedIndexChanged(this, System.EventArgs.Empty);
            }
        }


        # endregion Backup  

        #endregion DumpForm Controls event handlers

        #region Dump Session Panel
        /// <summary>
        /// Keeps description edits from the list editor, except on ACTIVE sessions.
        /// </summary>
        private void listViewExtendedEditor_ModifiedChanged(object sender, GraphicControls.Controls.Misc.ListViewExtendedEditor.ModifiedChangedEventArgs e)
        {
            // Only the Description column is handled; edits to other columns are ignored here.
            if (e.ColIndex == (int)ListViewFields.Description)   // Description
            {
                DumpSessionListViewItem dumpSessionItem = (DumpSessionListViewItem)listViewDumpSessions.Items[e.RowIndex];
                if (dumpSessionItem.SessionStatus == DUMP_SESSION_STATUS.ACTIVE)  // Active
                {
                    // For an active session the editor field is reset to the stored description,
                    // so the edit is discarded.
                    listViewExtendedEditor.SetFieldData(dumpSessionItem.Description, e.RowIndex, e.ColIndex);
                    return;
                }

                dumpSessionItem.Description = e.Text;
            }
        }

        #endregion Dump Session Panel

        #region Backup Setting

        /// <summary>
        /// Makes the selected channel the preview channel and re-initialises the time search for it
        /// over the current range. A null selection changes nothing.
        /// </summary>
        private void checkedListBoxChannels_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (checkedListBoxChannels.SelectedItem == null)
                return;

            activeChannel = ((CheckedListBoxChannel) checkedListBoxChannels.SelectedItem).Index;
            displayStreamPreview.ActiveChannel = activeChannel;
            // The time search is given the local times of both pickers, cast to int channel index.
            dumpTimeSearch.Init((int) activeChannel, dateTimeStart.LocalTime, dateTimeEnd.LocalTime);
        }

        /// <summary>
        /// Turns the panel and the preview's embedded text on or off together, then updates the
        /// custom text length.
        /// </summary>
        private void checkBoxStreamEmbeddedText_CheckedChanged(object sender, System.EventArgs e)
        {
            panelStreamEmbeddedText.Enabled = checkBoxStreamEmbeddedText.Checked;
            displayStreamPreview.EmbeddedTextEnabled = checkBoxStreamEmbeddedText.Checked;
            UpdateCustomTextLen();
        }

        /// <summary>
        /// The stream font button uses the same dispatch as the snapshot font button.
        /// </summary>
        private void buttonStreamEmbeddedTextFont_Click(object sender, System.EventArgs e)
        {
            if (InvokeRequired)
            {
                if (ShowDialogHandler != null)
                {
                    Invoke(ShowDialogHandler, new object[] {sender, new ShowDialogEventArgs(SHOW_DIALOG_ACTION.FONT)});
                }
            }
            else
            {
                ShowDialog(sender, new ShowDialogEventArgs(SHOW_DIALOG_ACTION.FONT));
            }
        }

        /// <summary>
        /// On OK, stores the stream font, updates the custom text length for it and passes it to
        /// the preview.
        /// </summary>
        private void buttonStreamEmbeddedTextFont_ShowDialog()
        {
            if (fontDialog.ShowDialog() == DialogResult.OK)
            {
                streamEmbeddedTextFont = fontDialog.Font;

                UpdateCustomTextLen();
                displayStreamPreview.EmbeddedTextFont = streamEmbeddedTextFont;
            }
        }

        #endregion
    }
}
