/*
 * Builds and runs a dialog for exporting recorded video and snapshots: the constructor loads the
 * button images, fills the format, alignment, incident type and channel lists, sizes the preview
 * to the video standard, hooks up the print, destination, e-mail and date handlers, then loads the
 * texts and scales the layout. Properties pass culture, server name, time zone, video standard and
 * blit settings on to the preview display, the time search control and the date pickers. The
 * tracker position setter hands calls from other threads to the UI thread through setDumpDelegate.
 * Session queries read the session list view's rows. Painting draws a bordered background
 * off-screen and leaves OnPaint empty.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Reflection;
using System.Globalization;
using System.Resources;

using Resources;


using GraphicControls.Utils;

using CSEnvironment;

using GraphicControls.Controls.PELBETRO_Specific.Globalization_Interface;
using GraphicControls.Controls.PELBETRO_Specific.Parent;

using GraphicControls.Controls.PELBETRO_Specific.Video_Display;
using GraphicControls.Controls.Misc;
using GraphicControls.Controls.PELBETRO_Specific.EMail_Setup;

namespace GraphicControls.Controls.PELBETRO_Specific.Dump_Form
{
	/// <summary>
    /// Summary description for DumpForm.
    /// </summary>
	public partial class DumpForm : ParentForm, GlobalizationInterface
	{		
		/// <summary>
		/// Set in the constructor to " yyyy/MM/dd HH:mm " (spaces included) and exposed read-only
		/// through DateTimeFormat.
		/// </summary>
		private string						    strDateTimeFormat						= string.Empty;
		private CultureInfo					    cultureInfo                             = CultureInfo.InvariantCulture;

		/// <summary>
		/// The assembly that both the button bitmaps and the strings are loaded from; ServerName
		/// looks up "labelServer" from it using stringResourceFileName.
		/// </summary>
		private readonly Assembly				resourceAssembly						= ResourcesInterface.Assembly;
		private readonly string					graphicResourceFileName					= "Resources.Resources.Main_Panel.Search_Mode.SearchMode";
		private readonly string					stringResourceFileName					= "Resources.Resources.Main_Panel.Search_Mode.Dump_Form.DumpForm";
		
		/// <summary>
		/// Message, title and label texts, each empty until assigned; SnapshotBackupEnabled writes
		/// the four strSnapshot* label texts followed by " N/A", so an unset text leaves only "
		/// N/A" on the label.
		/// </summary>
		private string							strChannel								= string.Empty;
		private string							strSessionAlreadyExistMsg				= string.Empty;
		private string							strSessionAlreadyExistTitle				= string.Empty;
		private string							strStopCancelSessionMsg					= string.Empty;
		private string							strStopCancelSessionTitle				= string.Empty;
		private string							strConfirmUpdateSessionMsg				= string.Empty;
		private string							strConfirmUpdateSessionTitle			= string.Empty;
		private string							strCancelBackupMsg						= string.Empty;
		private string							strNotFreeSpaceBackupMsg				= string.Empty;
		private string							strNotInstallNeroSoftwareMsg			= string.Empty;
		private string							strFullSpaceBackupMsg					= string.Empty;
		private string							strDriveDNotFreeSpace					= string.Empty;
		private string							strBackupCDDriveDNotFreeSpace			= string.Empty;
		private string							strDriveInvalid							= string.Empty;
		private string							strBackupCDError						= string.Empty;
		private string							strCancelBackupTitle					= string.Empty;
		private string							strStopBackupMsg						= string.Empty;		
		private string							strStopEmailBackupMsg					= string.Empty;		
		private string							strStopBackupTitle						= string.Empty;
		private string							strNoDataBackupMsg						= string.Empty;
		private string							strNoDataBackupTitle					= string.Empty;
		private string							strDeleteBackupSessionMsg				= string.Empty;
		private string							strDeleteBackupSessionMsgTitle			= string.Empty;
		private string							strExceedCDSizeLimitMsg					= string.Empty;
		private string							strExceedCDSizeLimitMsgTitle			= string.Empty;
		private string							strClipCouldNotDeleteMsg				= string.Empty; 
		private string							strClipCouldNotDeleteTitle				= string.Empty;
		private string							strFailedToSaveSnapshotMsg				= string.Empty;
		private string							strFailedToSaveSnapshotTitle			= string.Empty;
		private string							strClipIsActivePendingMsg				= string.Empty;
		private string							strClipIsActivePendingMsgTitle			= string.Empty;
		private string							strFailCDRecording						= string.Empty;
		private string							strFailCDRecordingTitle					= string.Empty;
		private string							strInsertBlankCDMsg						= string.Empty;
		private string							strInsertBlankCDMsgTitle				= string.Empty;
		private string							strCouldNotCreateDir					= string.Empty;
		private string							strCouldNotCreateDirTitle				= string.Empty;
		private string							strFileNameMsg							= string.Empty;
		private string							strFileNameMsgTitle						= string.Empty;
		private	string							strRemoteAddressMsg						= string.Empty;	
		private string							strRemoteAddressMsgTitle				= string.Empty;	
		private string							strEmailAddressMsg						= string.Empty;	
		private string							strEmailAddressMsgTitle					= string.Empty;	
		private string							strSelectChannel						= string.Empty;
		private string							strSelectChannelTitle					= string.Empty;
		private string							strWrongTimeInterval					= string.Empty;
		private string							strWrongTimeIntervalTitle				= string.Empty;			
		private string							strSnapshotChannel						= string.Empty;
		private string							strSnapshotResolution					= string.Empty;
		private string							strSnapshotTime							= string.Empty;
		private string							strSnapshotFrame						= string.Empty;
		private string							strDirectory							= string.Empty;
		private string							strCreateDirectoryMsg					= string.Empty;
		private string							strCreateDirectoryMsgTitle				= string.Empty;
		private string							strConfirmOverwriteMsg					= string.Empty;
		private string							strSaveMsgTitle							= string.Empty;
		private string							strNotSupportSnapshotToCD				= string.Empty;
		private string							strNotSavedMsg							= string.Empty;
		private string							strNotSavedMsgTitle						= string.Empty;
		private string							strSaveCompleteMsg						= string.Empty;
		private string							strDumpItemMsg							= string.Empty;
		private string							strDumpItemMsgTitle						= string.Empty;		
		private string							strLoadingSnapshotImage					= string.Empty;	
		private string							strSnapshot								= string.Empty;
		private string							strVideo								= string.Empty;
		private string							strBackupCDSuccessful					= string.Empty;
		private string							strBackupCDSuccessfulTitle				= string.Empty;
		private string							strSnapshotLocalPath					= string.Empty;

		/// <summary>
		/// -1 means no snapshot frame is held; SnapshotBackupEnabled puts it back to -1 when it
		/// drops the current snapshot image.
		/// </summary>
		private int								frameChannel								= -1;
		/// <summary>
		/// Both colours are replaced in the constructor by the colour dialog's current colour, so
		/// Black only holds until then.
		/// </summary>
		private Color							snapshotEmbeddedTextColor					= Color.Black;
		private Color							streamEmbeddedTextColor						= Color.Black;

		/// <summary>
		/// Its Form is set to this dialog in the constructor, and it must be set before the helper
		/// is used.
		/// </summary>
		private CursorHelper					cursorHelper								= new CursorHelper();
		private string							serverName = string.Empty;
		/// <summary>
		/// The constructor wires this pair: the dialog's Document is printDocument, and
		/// printDocument's PrintPage and EndPrint go to handlers on this form.
		/// </summary>
		PrintDialog										printDialog							= new PrintDialog();
		System.Drawing.Printing.PrintDocument			printDocument						= new System.Drawing.Printing.PrintDocument();

		#region [CPP Direct Call] - variables used to make direct call to CPP

		/// <summary>
		/// The int fields below start at -1 to mean no value yet.
		/// </summary>
		private bool									loadFirstTime							= true;
		/// <summary>
		/// Public and shared with other code; both maps start empty.
		/// </summary>
		public DumpSessionMap							dumpSessions							= new DumpSessionMap();
		public DumpSessionMap							scheduleDumpSessions					= new DumpSessionMap();
		private ArrayList								channelNames							= new ArrayList();
		private int										freeSizeCD								= -1;
		private int										totalSizeCD								= -1;
		private int										backupSize								= -1;
		private int										lastStartedSessionDisplayId				= -1;
		private int										lastStoppedSessionId					= -1;
		/// <summary>
		/// Read and set through EnableEmailBackup, whose setter rebuilds the snapshot destination
		/// list.
		/// </summary>
		private bool									bEnableEmailBackup						= true;
		#endregion
		/// <summary>
		/// _numberOfChannels gives one checked entry per channel, indexes 0 to _numberOfChannels -
		/// 1; zero or a negative count leaves the channel list empty.
		/// </summary>
		public DumpForm(int _numberOfChannels, CSEnvironment.ANALOG_VIDEO_INPUT_STANDARD _videoStandard)
		{			
			// Must run first: every step after it reads or changes controls that the designer code
			// creates.
			InitializeComponent();

			radioButtonPELBETRO.Text								= "pelbetro Compression";

			// Keeps the picture box's designed size and position as they are before any later
			// resizing.
			this.pictureBoxSnapshotImageSizeOld					= this.pictureBoxSnapshotImage.Size;
			this.pictureBoxSnapshotImageLocationOld				= this.pictureBoxSnapshotImage.Location;
			this.listViewDumpSessions.CheckBeforeChangesDelegate += new DumpFormListView.CheckBeforeChange(listViewDumpSessions_CheckBeforeChangesDelegate);

			// Each image button gets four states (normal, hover, pressed, disabled); the session
			// buttons further down reuse the normal images, so these must be loaded first.
			buttonAdd.NormalImage								= ResourceHelper.LoadBitmap(resourceAssembly, "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Backup.backup_add1.jpg");
			buttonAdd.OverImage									= ResourceHelper.LoadBitmap(resourceAssembly, "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Backup.backup_add2.jpg");
			buttonAdd.PressedImage								= ResourceHelper.LoadBitmap(resourceAssembly, "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Backup.backup_add3.jpg");
			buttonAdd.DisabledImage								= ResourceHelper.LoadBitmap(resourceAssembly, "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Backup.backup_add4.jpg");

			buttonDelete.NormalImage							= ResourceHelper.LoadBitmap(resourceAssembly, "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Backup.backup_delete1.jpg");
			buttonDelete.OverImage								= ResourceHelper.LoadBitmap(resourceAssembly, "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Backup.backup_delete2.jpg");
			buttonDelete.PressedImage							= ResourceHelper.LoadBitmap(resourceAssembly, "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Backup.backup_delete3.jpg");
			buttonDelete.DisabledImage							= ResourceHelper.LoadBitmap(resourceAssembly, "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Backup.backup_delete4.jpg");
			
			buttonStart.NormalImage								= ResourceHelper.LoadBitmap(resourceAssembly, "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Backup.backup_start1.jpg");
			buttonStart.OverImage								= ResourceHelper.LoadBitmap(resourceAssembly, "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Backup.backup_start2.jpg");
			buttonStart.PressedImage							= ResourceHelper.LoadBitmap(resourceAssembly, "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Backup.backup_start3.jpg");
			buttonStart.DisabledImage							= ResourceHelper.LoadBitmap(resourceAssembly, "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Backup.backup_start4.jpg");
			
			buttonStop.NormalImage								= ResourceHelper.LoadBitmap(resourceAssembly, "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Backup.backup_stop1.jpg");
			buttonStop.OverImage								= ResourceHelper.LoadBitmap(resourceAssembly, "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Backup.backup_stop2.jpg");
			buttonStop.PressedImage								= ResourceHelper.LoadBitmap(resourceAssembly, "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Backup.backup_stop3.jpg");
			buttonStop.DisabledImage							= ResourceHelper.LoadBitmap(resourceAssembly, "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Backup.backup_stop4.jpg");
		
			buttonCancel.NormalImage							= ResourceHelper.LoadBitmap(resourceAssembly, "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Backup.backup_cancel1.png");
			buttonCancel.OverImage								= ResourceHelper.LoadBitmap(resourceAssembly, "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Backup.backup_cancel2.png");
			buttonCancel.PressedImage							= ResourceHelper.LoadBitmap(resourceAssembly, "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Backup.backup_cancel3.png");
			buttonCancel.DisabledImage							= ResourceHelper.LoadBitmap(resourceAssembly, "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Backup.backup_cancel4.png");

			// The casts copy the already loaded normal-state bitmaps onto the plain session
			// buttons.
			btnAddSession.Image									= (Image) buttonAdd.NormalImage;
			btnDeleteSession.Image								= (Image) buttonDelete.NormalImage;
			btnStartSession.Image								= (Image) buttonStart.NormalImage;
			btnStopCancelSession.Image							= (Image) buttonStop.NormalImage;
		
			strDateTimeFormat									= " yyyy/MM/dd HH:mm ";
			// Items are added as text plus tag; code elsewhere compares tags
			// (SnapshotBackupEnabled looks for the "Snapshot" tag), so a tag must stay unchanged
			// even when its text is translated.
			comboBoxSnapshotImageFormat.Items.Add("JPEG",			"JPEG");
			comboBoxSnapshotImageFormat.Items.Add("BMP",			"BMP");
			// A snapshot is saved or printed as JPEG until the user picks another format (the
			// snapshot incident type reads the chosen format).
			comboBoxSnapshotImageFormat.SelectedIndex			= 0;
			// Video sits at index 0 and Snapshot at index 1; SnapshotBackupEnabled and the culture
			// loading below select by these positions.
			comboBoxIncidentType.Items.Add("Video",					"Video");
			comboBoxIncidentType.Items.Add("Snapshot",				"Snapshot");

			// Same resizing as the VideoStandard setter, but here a value of 0 is not mapped to
			// NTSC, and a standard that matches neither case leaves the layout as designed.
			this.videoStandard								        = _videoStandard;
			this.displayStreamPreview.VideoStandard			        = _videoStandard;

			switch (this.videoStandard) 
			{
				case (ANALOG_VIDEO_INPUT_STANDARD) ANALOG_VIDEO_INPUT_STANDARD.NTSC_STANDARD:
				{
					// Width is 3/2 of the height, divided first: a 240 px height gives 120 * 3 =
					// 360, and 241 also gives 360. It is only applied when it differs from the
					// current width.
					int width							        = this.displayStreamPreview.Height / 2 * 3;
					if (width != this.displayStreamPreview.Width) 
					{
						// The panel widens to the preview plus equal margins and moves left by
						// half the growth to stay centred: preview Left 8 makes totalWidth 376; a
						// 368 px panel at Left 100 moves to 100 - (376 - 368) / 2 = 96.
						int totalWidth							= width + this.displayStreamPreview.Left * 2;
						int left								= this.cameraPanel.Left - (totalWidth - this.cameraPanel.Width) / 2;
						
						this.cameraPanel.Width					= totalWidth;
						this.cameraPanel.Left					= left;
						this.displayStreamPreview.Width			= width;
						this.dumpTimeSearch.Width				= width;						
					}
					break;
				}
				case (ANALOG_VIDEO_INPUT_STANDARD) ANALOG_VIDEO_INPUT_STANDARD.PAL_STANDARD:
				{
					// Despite its name this holds a width, 5/4 of the height: a 288 px height
					// gives 72 * 5 = 360.
					int height							        = this.displayStreamPreview.Height / 4 * 5;
					
					if (height != this.displayStreamPreview.Width) 
					{
						int totalWidth							= height + this.displayStreamPreview.Left * 2;
						// Same centring as the NTSC case, written as Left plus half the shrink; a
						// negative half moves the panel left.
						int left								= this.cameraPanel.Left + (this.cameraPanel.Width - totalWidth) / 2;

						this.cameraPanel.Width					= totalWidth;
						this.cameraPanel.Left					= left;

						this.displayStreamPreview.Width			= height;
						this.dumpTimeSearch.Width				= height;
					}
					break;
				}
			}

			this.cursorHelper.Form								= this;

			this.TopMost										= false;
			this.ShowInTaskbar									= false;

			// Used by TimeSearchPlaybackTrackerPositionInUTCSeconds to reach SetDump from other
			// threads; until this is set those calls are dropped.
			this.setDumpDelegate						        = new ThreadDumpEventDelegate(SetDump);
            
			//Add Stream Embedded Text Format
			EmbeddedTextFormat textFormat						= null;
			int intIndex;

            // Adds the enum values 0 through 8 in order, so each item's index equals its
            // EMBEDDED_TEXT_FORMAT value; the text shown is the format object's ToString.
            for (intIndex=0; intIndex<9; intIndex++) 
			{
				textFormat								        = new EmbeddedTextFormat((EMBEDDED_TEXT_FORMAT) intIndex);
				comboBoxStreamEmbeddedTextFormat.Items.Add(textFormat.ToString(), textFormat);
			}

			//Add Snapshot Embedded Text Format
			EmbeddedSnapshotTextFormat textSnapshotFormat				= null;

			// Same pattern for the snapshot formats: values 0 through 3, index equal to value.
			for (int index = 0; index<4; index++) 
			{
				textSnapshotFormat						        = new EmbeddedSnapshotTextFormat((SNAPSHOT_EMBEDDED_TEXT_FORMAT) index);
				comboBoxSnapshotEmbeddedTextFormat.Items.Add(textSnapshotFormat.ToString(), textSnapshotFormat);
			}
			// Printing a snapshot goes through these handlers once printDocument.Print is called.
			this.printDocument.PrintPage				        += new System.Drawing.Printing.PrintPageEventHandler(printDocument_PrintPage);
			this.printDocument.EndPrint					        += new System.Drawing.Printing.PrintEventHandler(printDocument_EndPrint);

			//Configure the Print Dialog Box
			this.printDocument.PrinterSettings = new System.Drawing.Printing.PrinterSettings();
			// The dialog edits printDocument, and the dialog also gets a settings object of its
			// own.
			this.printDialog.Document						    = this.printDocument;
			this.printDialog.PrinterSettings					= new System.Drawing.Printing.PrinterSettings();
			// Font and colour start from whatever the dialogs hold now, so the snapshot and the
			// stream text share the same starting look.
			this.snapshotEmbeddedTextColor						= this.colorDialog.Color;
			this.snapshotEmbeddedTextFont						= this.fontDialog.Font;
			
			// Six alignments, the top row first and then the bottom row; the ContentAlignment
			// value is the tag read back later.
			this.comboBoxSnapshotEmbeddedTextAligment.Items.Add(ContentAlignment.TopLeft.ToString(),		ContentAlignment.TopLeft);
			this.comboBoxSnapshotEmbeddedTextAligment.Items.Add(ContentAlignment.TopCenter.ToString(),		ContentAlignment.TopCenter);
			this.comboBoxSnapshotEmbeddedTextAligment.Items.Add(ContentAlignment.TopRight.ToString(),		ContentAlignment.TopRight);
			this.comboBoxSnapshotEmbeddedTextAligment.Items.Add(ContentAlignment.BottomLeft.ToString(),		ContentAlignment.BottomLeft);
			this.comboBoxSnapshotEmbeddedTextAligment.Items.Add(ContentAlignment.BottomCenter.ToString(),	ContentAlignment.BottomCenter);
			this.comboBoxSnapshotEmbeddedTextAligment.Items.Add(ContentAlignment.BottomRight.ToString(),	ContentAlignment.BottomRight);

			#region [Fix for bug 22901 ] - Hide snapshot text embedding option
			// With snapshot export off, the stream panel is brought in front of the snapshot panel
			// so only the stream options show.
			if(!this.snapshotBackupEnabled)
			{
				panelBackupSnapShot.SendToBack();
				panelBackupStream.BringToFront();
			}
			#endregion

			// Every channel entry gets the same "Channel" text; its index tells the channels
			// apart.
			for (int index = 0; index < _numberOfChannels; index++) 
			{
				this.checkedListBoxChannels.Items.Add(new CheckedListBoxChannel(index, "Channel", ""));
			}

			// Same six alignments as the snapshot combo, so the two lists line up index for index.
			this.comboBoxStreamEmbeddedTextAligment.Items.Add(ContentAlignment.TopLeft.ToString(),		ContentAlignment.TopLeft);
			this.comboBoxStreamEmbeddedTextAligment.Items.Add(ContentAlignment.TopCenter.ToString(),	ContentAlignment.TopCenter);
			this.comboBoxStreamEmbeddedTextAligment.Items.Add(ContentAlignment.TopRight.ToString(),		ContentAlignment.TopRight);
			this.comboBoxStreamEmbeddedTextAligment.Items.Add(ContentAlignment.BottomLeft.ToString(),	ContentAlignment.BottomLeft);
			this.comboBoxStreamEmbeddedTextAligment.Items.Add(ContentAlignment.BottomCenter.ToString(),	ContentAlignment.BottomCenter);
			this.comboBoxStreamEmbeddedTextAligment.Items.Add(ContentAlignment.BottomRight.ToString(),	ContentAlignment.BottomRight);
			this.streamEmbeddedTextColor						= this.colorDialog.Color;
			this.streamEmbeddedTextFont							= this.fontDialog.Font;
						
			// The preview starts with the same text colour and font the stream settings hold, so
			// what it shows matches what will be embedded.
			this.displayStreamPreview.EmbeddedTextColor			= this.streamEmbeddedTextColor;
			this.displayStreamPreview.EmbeddedTextFont			= this.streamEmbeddedTextFont;
			// This needs both combos to already have a selected item. A null SelectedItem makes
			// the Tag access throw during construction, so a combo left without one starts on
			// its first entry.
			if (this.comboBoxStreamEmbeddedTextFormat.SelectedItem == null && this.comboBoxStreamEmbeddedTextFormat.Items.Count > 0)
				this.comboBoxStreamEmbeddedTextFormat.SelectedIndex = 0;
			if (this.comboBoxStreamEmbeddedTextAligment.SelectedItem == null && this.comboBoxStreamEmbeddedTextAligment.Items.Count > 0)
				this.comboBoxStreamEmbeddedTextAligment.SelectedIndex = 0;
			// The casts depend on the tags added above: an EmbeddedTextFormat for the format combo
			// and a ContentAlignment for the alignment combo.
			this.displayStreamPreview.EmbeddedTextFormat	    = ((EmbeddedTextFormat) this.comboBoxStreamEmbeddedTextFormat.SelectedItem.Tag).TextFormat;
			this.displayStreamPreview.EmbeddedTextAlignment	    = (ContentAlignment) this.comboBoxStreamEmbeddedTextAligment.SelectedItem.Tag;
			// Gives the preview a link back to this dialog.
			this.displayStreamPreview.DumpForm					= this;

			// Destination changes come in through DumpDestinationChange; channel ticks through
			// checkedListBoxChannels_ItemCheck.
			this.dumpExportDestination.DumpDestinationEvent		+= new DumpExportDestination.ThreadDumpDestinationEventDelegate(DumpDestinationChange);
			this.checkedListBoxChannels.ItemCheck				+= new ItemCheckEventHandler(checkedListBoxChannels_ItemCheck);

			// The two raw formats stay hidden, so they are never offered.
			this.radioButtonRAW_RGB.Visible						= false;
			this.radioButtonRAW_YUV.Visible						= false;
			
			// A fresh e-mail parameter set; SetEmailSetting, hooked up next, handles later
			// settings.
			this.emailParam										= new EMailSetup.SendValueParams();
			SetEmailSettingHandler								+= new SetEmailSettingDelegate(SetEmailSetting);

            // Runs the date handler once by hand so state that depends on the pickers is set from
            // their initial values; it is attached only afterwards, so this first run happens
            // exactly once.
            this.DateTime_valueChanged(null, EventArgs.Empty);
            this.dateTimeStart.ValueChanged += new EventHandler(this.DateTime_valueChanged);
            this.dateTimeEnd.ValueChanged += new EventHandler(this.DateTime_valueChanged);

			// QA added to handle direct call event to CPP
			AddDumpSessionFromCPPHandler									+= new AddDumpSessionHandler(DumpForm_AddDumpSessionFromCPPHandler);

			// Delegates kept so other code can show the dialog and set the capture card series
			// through stored references.
			this.ShowDialogHandler				= new ShowDialogEventDelegate(ShowDialog);
			this.SetCaptureCardSeriesHandler	= new SetCaptureCardSeriesDelegate(SetCaptureCardSeries);

			// The texts (the session rows' status names among them) are loaded once here, with
			// the form's first incident type (Video); the culture setter reloads them only for
			// another culture than the invariant one.
			comboBoxIncidentType.SelectedIndex = 0;
			ApplyCurrentUICulture();

			// The font's scaling (AutoScaleBaseSize) is applied to the designed layout now: left to
			// the first Load, it also scaled the size the main window gives the form (its search
			// tab) before showing it, and the form ran past the tab and the screen.
			this.ApplyAutoScaling();
		}

		/// <summary>
		/// Caps the custom stream text to as many characters as fit in 320 px in the current stream
		/// font, measured with the widest letter, 'W'.
		/// </summary>
		void UpdateCustomTextLen() 
		{
			// Needs a window handle for the graphics; without one it returns and the limit stays
			// as it was.
			System.Drawing.Graphics gra = this.CreateGraphics() ;
			if(gra == null) return ;
			String strTem="";
			int i =1;
			// Adds a 'W' each pass until the measured width goes over 320 px: if 25 W's measure
			// 330 px, i stops at 25. If even 299 fit, the loop runs out and i ends at 300.
			for ( i= 1; i < 300; i++) 
			{
				strTem += "W" ;
				Size size = gra.MeasureString(strTem, this.streamEmbeddedTextFont).ToSize() ;
				if (size.Width > 320) 
				{
					break ;
				}
			}
			gra.Dispose() ;
			// Text already longer than the cap is cut to i characters before MaxLength is set,
			// since MaxLength alone does not shorten existing text.
			if (this.textBoxStreamEmbeddedTextCustom.Text.Length > i) 
			{
				String strShort;
				strShort = this.textBoxStreamEmbeddedTextCustom.Text.Substring(0, i);
				this.textBoxStreamEmbeddedTextCustom.Text = strShort;
			}
			this.textBoxStreamEmbeddedTextCustom.MaxLength = i ;
		}

		#region Properties

		/// <summary>
		/// Stores the login form reference; setting the same form again changes nothing.
		/// </summary>
		public System.Windows.Forms.Form				LoginFormHandle
		{
			get
			{
				return loginForm;
			}
			set
			{
				if (value != loginForm) 
				{
					loginForm				= value;
				}
			}
		}

		public bool									PrintRequestFromSearch
		{
			get
			{
				return printRequestFromSearch;
			}
			set
			{
				printRequestFromSearch			= value;
			}
		}

		public bool SnapshotImageCome
		{
			get
			{
				return snapshotImageCome;
			}
			set
			{
				snapshotImageCome				= value;
			}
		}

		[Browsable(false)]
		public new CultureInfo									CurrentUICulture
		{
			// Starts as the invariant culture until a caller sets another one.
			get
			{
				return cultureInfo;
			}
			set
			{
				// The names are compared case-sensitively; a culture with the same name returns
				// early without reloading texts. A null value throws when value.Name is read.
				if (String.Compare(cultureInfo.Name, value.Name, false, CultureInfo.InvariantCulture) == 0) 
				{
					return;
				}
				cultureInfo						= value;

				// Texts are loaded with the new culture before the export destination control gets
				// it.
				ApplyCurrentUICulture();
				dumpExportDestination.CurrentUICulture = value;
			}
		}
		
		/// <summary>
		/// Setting it resizes the preview and camera panel the same way the constructor does, so a
		/// change to one sizing rule should be made in both places.
		/// </summary>
		public ANALOG_VIDEO_INPUT_STANDARD			VideoStandard
		{
			get
			{
				return videoStandard;
			}
			set
			{
				this.videoStandard							= value;
				 
				// 0 is treated as no standard given and becomes NTSC, so NTSC sizing applies.
				if (this.videoStandard == 0)	this.videoStandard = ANALOG_VIDEO_INPUT_STANDARD.NTSC_STANDARD;

				this.displayStreamPreview.VideoStandard	= this.videoStandard;

				switch (this.videoStandard) 
				{
					case (ANALOG_VIDEO_INPUT_STANDARD) ANALOG_VIDEO_INPUT_STANDARD.NTSC_STANDARD:
					{
						// Sizing comes from the current height, so setting the same standard twice
						// leaves the second call nothing to change: the width already matches.
						int width							= this.displayStreamPreview.Height / 2 * 3;
						if (width != this.displayStreamPreview.Width) 
						{
							int totalWidth					= width + this.displayStreamPreview.Left * 2;
							int left						= this.cameraPanel.Left - (totalWidth - this.cameraPanel.Width) / 2;
						
							this.cameraPanel.Width			= totalWidth;
							this.cameraPanel.Left			= left;
							this.displayStreamPreview.Width = width;
							this.dumpTimeSearch.Width		= width;						
						}
						break;
					}
					case (ANALOG_VIDEO_INPUT_STANDARD) ANALOG_VIDEO_INPUT_STANDARD.PAL_STANDARD:
					{
						int height							= this.displayStreamPreview.Height / 4 * 5;
					
						if (height != this.displayStreamPreview.Width) 
						{
							int totalWidth					= height + this.displayStreamPreview.Left * 2;
							int left						= this.cameraPanel.Left + (this.cameraPanel.Width - totalWidth) / 2;

							this.cameraPanel.Width			= totalWidth;
							this.cameraPanel.Left			= left;

							this.displayStreamPreview.Width = height;
							this.dumpTimeSearch.Width		= height;
						}
						break;
					}
				}
			}
		}

		/// <summary>
		/// Write-only. Set it before ServerName, since ServerName reads it at set time and skips
		/// all work when the name has not changed.
		/// </summary>
		public bool									IsOnSideServer
		{
			set
			{
				this.isOnSideServer						= value;
			}
		}

		public String							ServerName
		{
			get
			{
				return serverName;
			}
			set
			{
				// Same name, compared case-sensitively, returns at once; the label and the preview
				// are only updated on a real change.
				if (String.Compare(serverName, value, false, CultureInfo.InvariantCulture) == 0) 
				{
					 return;
				}

				serverName							= value;

				// The label is the localized "labelServer" text with the name added straight after
				// it: a text "Server: " and name "Srv1" give "Server: Srv1".
				this.labelServer.Text				= ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "labelServer", CurrentUICulture) + value;
				// On the local server the preview gets "LocalHost" instead of the name that was
				// passed in.
				this.displayStreamPreview.ServerName= isOnSideServer ? "LocalHost" : value;
			}
		}

		public TimeZoneExtended									TimeZone
		{
			get
			{				
				return timeZone;
			}
			set
			{
				// One time zone is pushed to both date pickers and the time search control so all
				// three read times the same way.
				timeZone							= value;
				this.dateTimeStart.TimeZone			= value;
				this.dateTimeEnd.TimeZone			= value;
				this.dumpTimeSearch.TimeZone		= value;
			}
		}
		
		public DisplayPreview						Display
		{
			get
			{
				// Exposes the preview control itself, so callers can change it directly.
				return this.displayStreamPreview;
			}
		}

		/// <summary>
		/// Passes straight through to the preview; nothing is stored here.
		/// </summary>
		public BLT_METHOD							BltMethod
		{
			get
			{
				return this.displayStreamPreview.BltMethod;
			}
			set
			{
				this.displayStreamPreview.BltMethod	= value;
			}
		}

		public DateTime							TimeSearchPlaybackTrackerPosition
		{
			get
			{
				return dumpTimeSearch.PlaybackTrackerPosition;
			}
			set
			{
				dumpTimeSearch.PlaybackTrackerPosition = value;
			}
		}

		public double							TimeSearchPlaybackTrackerPositionInUTCSeconds
		{
			get
			{
				return dumpTimeSearch.PlaybackTrackerPositionInUTCSeconds;
			}
			set
			{
				// From another thread the value goes to SetDump as a SET_TRACKER_POS action
				// through Invoke, which waits until the UI thread has handled it; if the delegate
				// is not set yet, the value is dropped.
				if (this.InvokeRequired)
				{
					if (setDumpDelegate != null)
					{
						Invoke(this.setDumpDelegate, new object[]{this, new ThreadDumpEventArgs(DUMP_ACTION.SET_TRACKER_POS, value)});
					}

					return;
				}
				
				dumpTimeSearch.PlaybackTrackerPositionInUTCSeconds = value;
			}
		}

		public double							SearchFrameTimeInUTCSeconds
		{
			get
			{
				// Both frame values are reset to 0 when SnapshotBackupEnabled drops the current
				// snapshot.
				return frameTime;
			}
		}

		public byte							SearchFrameIndex
		{
			get
			{
				return frameIndex;
			}
		}

		public bool							SnapshotBackupEnabled
		{
			get
			{
				return snapshotBackupEnabled;
			}
			set
			{
				// Any change, on or off, discards the held snapshot: the picture box lets go of
				// the image before it is disposed, and the four labels read " N/A".
				snapshotBackupEnabled = value;		

				if (this.snapshotImage != null) 
				{
					this.pictureBoxSnapshotImage.Image	= null;
					this.snapshotImage.Dispose();
					this.snapshotImage					= null;
					this.frameChannel						= -1;
					this.frameTime							= 0;
					this.frameIndex						= 0;
					this.labelSnapshotChannel.Text		= this.strSnapshotChannel + " N/A";					
					this.labelSnapshotResolution.Text	= this.strSnapshotResolution + " N/A";					
					this.labelSnapshotTime.Text			= this.strSnapshotTime + " N/A";					
					this.labelSnapshotFrame.Text		= this.strSnapshotFrame + " N/A";					
				}

				// remove snapshot choice in incident type comboBox
				if (!snapshotBackupEnabled) 
				{
					// Selection moves to Video (index 0) before Snapshot is removed, so the combo
					// is never left on a removed item; the tab handler then updates the panels.
					comboBoxIncidentType.SelectedIndex = 0;
					comboBoxIncidentType.Items.Remove("Snapshot");
					this.tabControlBackup_SelectionChanged(this, EventArgs.Empty);
				}
				else 
				{
					// add snapshot choice
					if (comboBoxIncidentType != null) 
					{
						bool checkExist = false;
						// Looks through the tags so enabling twice does not add a second Snapshot
						// entry.
						for (int i = 0; i < comboBoxIncidentType.Items.Count; i++) 
						{
							if (String.Compare((string) comboBoxIncidentType.Items[i].Tag, "Snapshot") == 0) 
							{
								checkExist = true;
							}
						}
						if (!checkExist) 
						{
							comboBoxIncidentType.Items.Add("Snapshot", "Snapshot");
							// Texts are loaded again so the new entry's text is translated like
							// the others.
							ApplyCurrentUICulture();
						}
					}

					// Index 1 is where Snapshot sits after Video, whether it was already there or
					// just added.
					comboBoxIncidentType.SelectedIndex = 1;
					this.tabControlBackup_SelectionChanged(this, EventArgs.Empty);
				}
			}
		}


		/// <summary>
		///  Records the bounds of the zoom, for limiting the position of the snapshot when dumping
		/// </summary>
		public System.Drawing.Rectangle		ZoomRect
		{
			get
			{
				return this._zoomRect;
			}
			set
			{
				this._zoomRect = value;
			}
		}

		public bool									hasRunningSession
		{
			get
			{
				// True as soon as one row is ACTIVE; an empty list gives false.
				foreach (DumpSessionListViewItem item in this.listViewDumpSessions.Items)
				{
					if (item.SessionStatus == DUMP_SESSION_STATUS.ACTIVE)
					{
						return true;
					}
				}
				
				return false;
			}
		}

		/// <summary>
		/// This method is used to check if there is session which equal panic session and active exit.
		/// </summary>
		public bool									IsPanicSessionExist
		{
			get
			{
				// A panic row counts while its status is anything but FINISHED, CANCELED or
				// STOPPED, so ACTIVE or any other status returns true.
				foreach (DumpSessionListViewItem item in this.listViewDumpSessions.Items)
				{
					if ( item.IsPanicBackup              // P => Panic session
						 && item.SessionStatus != DUMP_SESSION_STATUS.FINISHED
						 && item.SessionStatus != DUMP_SESSION_STATUS.CANCELED
						 && item.SessionStatus != DUMP_SESSION_STATUS.STOPPED)
					{
						return true;
					}
				}
				
				return false;
			}
		}

		[Browsable(false)]
		public uint									CurrentFccHandler
		{
			get
			{
				// Gives 0 when no codec is selected; otherwise the selected item's tag must be a
				// CodecListItem.
				uint result						= (uint) (this.comboBoxCodec.SelectedItem != null ? ((CodecListItem) this.comboBoxCodec.SelectedItem.Tag).FccHandler : 0);

				return result;
			}
		}

		public string							DateTimeFormat
		{
			get
			{
				return strDateTimeFormat;
			}
		}


		
		#endregion //--- Properties ---

		#region Methods
		[Browsable(false)]
		private string							SnapshotPath
		{
			get
			{								
				//in thise case, Email option is selected and snapshot will be temporarily saved in Temp folder
				if (((ExportDestination)this.comboBoxSnapshotExportDestination.SelectedItem.Tag).Destination == EXPORT_DESTINATION.E_MAIL) 
				{
					// Takes the extension from the last '.' to the end: "C:\\img\\a.jpg" gives
					// ".jpg". strSnapshotLocalPath must contain a '.', since LastIndexOf gives -1
					// otherwise and Substring throws.
					string type										= strSnapshotLocalPath.Substring(strSnapshotLocalPath.LastIndexOf('.'),strSnapshotLocalPath.Length-strSnapshotLocalPath.LastIndexOf('.'));
					string path										= Environment.GetEnvironmentVariable("Temp");
					// The Temp folder plus a counted name: count 3 and ".jpg" give
					// "<Temp>\\Snapshot3.jpg", so each e-mailed snapshot can get its own file.
					path											= path + "\\Snapshot" + this.snapshotEmailCount + type;
					Console.WriteLine(path);
					return path;
				}

				// The box holds a Windows path (as "..." gives it); the image is saved by GDI+,
				// which takes no MONO_IOMAP, so its folders are parted by the system's separator.
				return textSnapshotFileName.Text.Replace('\\', System.IO.Path.DirectorySeparatorChar);
			}
		}
		

		/// <summary>
		/// Show and Hide only forward to the base form.
		/// </summary>
		public void Show()
		{
			base.Show();
		}

		public void Hide()
		{
			base.Hide();
		}
		#endregion //--- Methods ---

		#region Properties for Printing - 
		/// <summary>
		/// The three flags below are stored as given; code that uses them reads and writes them
		/// through these properties.
		/// </summary>
		public bool									IsPrintDialogBoxActive
		{
			get
			{
				return bPrintDialogBoxActive;
			}
			set
			{
				bPrintDialogBoxActive										= value;
			}
		}

		public bool									WaitForSnapshotBackupConfirmMessage
		{
			get
			{
				return bWaitForSnapshotBackupConfirmMessage;
			}
			set
			{
				bWaitForSnapshotBackupConfirmMessage						= value;
			}
		}
		
		public bool									MainFormRequestAutoLogout
		{
			get
			{
				return bMainFormRequestAutoLogout;
			}
			set
			{
				bMainFormRequestAutoLogout									= value;
			}
		}
		#endregion

		public bool								EnableEmailBackup
		{
			get
			{
				return bEnableEmailBackup;
			}
			set
			{
				bEnableEmailBackup = value;
				// The snapshot destination list is rebuilt right away, so turning e-mail on or off
				// changes the choices it offers.
				this.InitSnapshotExportDestination();
			}
		}

		protected override bool ProcessCmdKey(ref Message msg,	Keys keys)
		{
			//禁止Alt+F4
			Keys key = Keys.F4 | Keys.Alt;
			// Returning true marks Alt+F4 as handled, so the key never reaches the form and does
			// not close it; other keys go to the base.
			if((key & keys) == key) return true;

			return base.ProcessCmdKey(ref msg, keys);
		}

		public override System.Drawing.Color					BackColor
		{
			
			get
			{
				return base.BackColor;
			}
			set
			{
				// The combos and the save button take the form's colour so they blend with its
				// background.
				base.BackColor = value;
				buttonSaveSnapshotIn.BackColor = value;
				comboBoxCodec.BackColor = value;
				comboBoxIncidentType.BackColor = value;
				comboBoxSnapshotEmbeddedTextAligment.BackColor = value;
				comboBoxSnapshotEmbeddedTextFormat.BackColor = value;
				comboBoxStreamEmbeddedTextAligment.BackColor = value;
				comboBoxStreamEmbeddedTextFormat.BackColor = value;
				comboBoxSnapshotImageFormat.BackColor = value;


			}
		}

		protected override void OnPaintBackground(PaintEventArgs pevent)
		{
			//使用双缓冲
			Graphics graphics	= pevent.Graphics;
			graphics.PageUnit	= GraphicsUnit.Pixel;
			// Everything is drawn on a form-sized bitmap and copied in one step, so the border and
			// fill never show half drawn.
			Bitmap bitmap		= new Bitmap(this.Width, this.Height);
			Graphics bContext	= Graphics.FromImage(bitmap);
			ControlPaint.DrawBorder3D(bContext, this.ClientRectangle, Border3DStyle.RaisedInner, Border3DSide.All);

			Rectangle rect		= this.ClientRectangle;
			// The fill sits 2 px inside the 3D border on every side: a 400 x 300 client area fills
			// (2, 2, 396, 296).
			Rectangle rect2		= new Rectangle(rect.X + 2,  this.ClientRectangle.Y+ 2, this.ClientRectangle.Width - 4, this.ClientRectangle.Height - 4);
			if(this.BackgroundImage != null)
			{
				//写入背景图片
				
				bContext.DrawImage(this.BackgroundImage,  rect2);
			}
			else
			{
				//填充背景色
				bContext.FillRectangle(new SolidBrush(this.BackColor), rect2);
			}
			graphics.DrawImage(bitmap, 0, 0);
			bitmap.Dispose();
			bContext.Dispose();
		}

		/// <summary>
		/// Left empty without base.OnPaint, so Paint handlers attached to the form itself are not
		/// raised; only the background above is drawn.
		/// </summary>
		protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
		{
		}
		protected override void Dispose( bool disposing )
		{
			if (disposing && components != null) 
			{
				components.Dispose();
			}
			base.Dispose (disposing);
		}
		/// <summary>
		/// CloseDumpForm runs before the Closing event is raised, so it has already run even if a
		/// handler then cancels the close.
		/// </summary>
		protected override void OnClosing(CancelEventArgs e)
		{			
			CloseDumpForm();
			base.OnClosing (e);
		}
		/// <summary>
		/// Mono ignores BringToFront while the form is hidden and shows it where it stands among
		/// the windows: made before the main window, it opened behind it. It is raised once shown.
		/// </summary>
		protected override void OnShown(EventArgs e)
		{
			this.BringToFront();
			base.OnShown(e);
		}
		/// <summary>
		/// The selected channel is whatever channel the time search control currently holds.
		/// </summary>
		public int DUMPFORM_SELECTED_CHANNEL{ 
			get{
				return this.dumpTimeSearch.Channel;
			}
		}
	}
}
