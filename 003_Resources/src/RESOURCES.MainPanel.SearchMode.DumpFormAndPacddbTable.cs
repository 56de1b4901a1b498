/*
 * Holds compile-time string constants for two screens under the main panel's search mode: the dump
 * form, which covers stream backup, export, text embedding, snapshots and playback, and a table
 * for PACDDB downloads. Each nested class pairs one or two resource file names with the image file
 * names and string keys meant to be read from those files. The constants hold no state and run no
 * code, so nothing depends on call order. C# copies a const value into every assembly that uses it
 * at compile time, so any assembly that uses these needs a rebuild after a value changes.
 */
using System;

namespace Resources
{
	public partial class RESOURCES
	{
        public partial class MAIN_PANEL
		{
			public partial class SEARCH_MODE
			{
				/// <summary>
				/// Groups every name the dump form needs, with graphic resources first and string
				/// resources after, each sorted under comments naming the part of the form. Both
				/// kinds of value are plain text. A typo in a key or file name compiles cleanly and
				/// only shows up when the lookup runs and finds nothing.
				/// </summary>
				public class DUMP_FORM
				{
					//------------------------------------------
					// Dump Form 
					//------------------------------------------
					public const string GRAPHIC_RESOURCE_FILE_NAME = "Resources.Resources.Main_Panel.Search_Mode.SearchMode";
					/// <summary>
					/// The graphic resource name above stops at the Search_Mode level and ends in
					/// SearchMode, while this string resource name goes down into Dump_Form. The
					/// form's images and its text therefore come from two different resource files,
					/// and a new image belongs in the search mode file, not a dump form one.
					/// </summary>
					public const string STRING_RESOURCE_FILE_NAME  = "Resources.Resources.Main_Panel.Search_Mode.Dump_Form.DumpForm";

					//------------------------------------------
					// Graphic Resources
					//------------------------------------------
					// On Streaming Text Box
					public const string IMG_BTN_BOOKMARK_OSK_NORMAL				= "OSKBookmark1.png";
					/// <summary>
					/// Every button image set in this class uses the same numeric suffix: 1 for
					/// normal, 2 for over, 3 for pressed and 4 for disabled, in the order the
					/// constants list them. A new button should supply all four names so each state
					/// has an image to show.
					/// </summary>
					public const string IMG_BTN_BOOKMARK_OSK_OVER				= "OSKBookmark2.png";
					public const string IMG_BTN_BOOKMARK_OSK_PRESSED			= "OSKBookmark3.png";
					public const string IMG_BTN_BOOKMARK_OSK_DISABLED			= "OSKBookmark4.png";

					// On Back Up & Streaming
					public const string IMG_BTN_BACKUP_HELP_NORMAL				= "help1.png";
					/// <summary>
					/// The backup and streaming images start with the help button, and the button
					/// sets after it follow the same four-state suffix rule.
					/// </summary>
					public const string IMG_BTN_BACKUP_HELP_OVER				= "help2.png";
					public const string IMG_BTN_BACKUP_HELP_PRESSED				= "help3.png";
					public const string IMG_BTN_BACKUP_HELP_DISABLED			= "help4.png";
					/// <summary>
					/// Add, color, delete and delete-all each get their own four-image set. The
					/// delete-all file names keep the underscore, so the state digit goes after
					/// "delete_all".
					/// </summary>
					public const string IMG_BTN_ADD_NORMAL						= "add1.png";
					public const string IMG_BTN_ADD_OVER						= "add2.png";
					public const string IMG_BTN_ADD_PRESSED						= "add3.png";
					public const string IMG_BTN_ADD_DISABLED					= "add4.png";
					public const string IMG_BTN_COLOR_NORMAL					= "color1.png";
					public const string IMG_BTN_COLOR_OVER						= "color2.png";
					public const string IMG_BTN_COLOR_PRESSED					= "color3.png";
					public const string IMG_BTN_COLOR_DISABLED					= "color4.png";
					public const string IMG_BTN_DELETE_NORMAL					= "delete1.png";
					public const string IMG_BTN_DELETE_OVER						= "delete2.png";
					public const string IMG_BTN_DELETE_PRESSED					= "delete3.png";
					public const string IMG_BTN_DELETE_DISABLED					= "delete4.png";
					public const string IMG_BTN_DELETE_ALL_NORMAL				= "delete_all1.png";
					public const string IMG_BTN_DELETE_ALL_OVER					= "delete_all2.png";
					public const string IMG_BTN_DELETE_ALL_PRESSED				= "delete_all3.png";
					public const string IMG_BTN_DELETE_ALL_DISABLED				= "delete_all4.png";
					/// <summary>
					/// Edit and font button images, again one file per state from 1 to 4.
					/// </summary>
					public const string IMG_BTN_EDIT_NORMAL						= "edit1.png";
					public const string IMG_BTN_EDIT_OVER						= "edit2.png";
					public const string IMG_BTN_EDIT_PRESSED					= "edit3.png";
					public const string IMG_BTN_EDIT_DISABLED					= "edit4.png";
					public const string IMG_BTN_FONT_NORMAL						= "font1.png";
					public const string IMG_BTN_FONT_OVER						= "font2.png";
					public const string IMG_BTN_FONT_PRESSED					= "font3.png";
					public const string IMG_BTN_FONT_DISABLED					= "font4.png";
					/// <summary>
					/// The FILE constants point to files named "browse", not "file". Anyone looking
					/// for these images on disk should search by the value, not the constant name.
					/// </summary>
					public const string IMG_BTN_FILE_NORMAL						= "browse1.png";
					public const string IMG_BTN_FILE_OVER						= "browse2.png";
					public const string IMG_BTN_FILE_PRESSED					= "browse3.png";
					public const string IMG_BTN_FILE_DISABLED					= "browse4.png";
					public const string IMG_BTN_HIDE_NORMAL						= "hide1.png";
					public const string IMG_BTN_HIDE_OVER						= "hide2.png";
					public const string IMG_BTN_HIDE_PRESSED					= "hide3.png";
					public const string IMG_BTN_HIDE_DISABLED					= "hide4.png";
					/// <summary>
					/// Update and print button images follow the same four-state pattern.
					/// </summary>
					public const string IMG_BTN_UPDATE_NORMAL					= "update1.png";
					public const string IMG_BTN_UPDATE_OVER						= "update2.png";
					public const string IMG_BTN_UPDATE_PRESSED					= "update3.png";
					public const string IMG_BTN_UPDATE_DISABLED					= "update4.png";
					public const string IMG_BTN_PRINT_NORMAL					= "print1.png";
					public const string IMG_BTN_PRINT_OVER						= "print2.png";
					public const string IMG_BTN_PRINT_PRESSED					= "print3.png";
					public const string IMG_BTN_PRINT_DISABLED					= "print4.png";
					/// <summary>
					/// These names carry a "small" suffix before the state digit, which sets them
					/// apart from any larger save image used elsewhere.
					/// </summary>
					public const string IMG_BTN_SAVE_SMALL_NORMAL				= "save_small1.png";
					public const string IMG_BTN_SAVE_SMALL_OVER					= "save_small2.png";
					public const string IMG_BTN_SAVE_SMALL_PRESSED				= "save_small3.png";
					public const string IMG_BTN_SAVE_SMALL_DISABLED				= "save_small4.png";
					public const string IMG_BTN_SELECT_ALL_NORMAL				= "select_all1.png";
					public const string IMG_BTN_SELECT_ALL_OVER					= "select_all2.png";
					public const string IMG_BTN_SELECT_ALL_PRESSED				= "select_all3.png";
					public const string IMG_BTN_SELECT_ALL_DISABLED				= "select_all4.png";
					/// <summary>
					/// Settings, start and stop image sets finish the backup and streaming buttons.
					/// Start and stop hold separate sets, so each can show its own disabled state.
					/// </summary>
					public const string IMG_BTN_SETTINGS_NORMAL					= "settings1.png";
					public const string IMG_BTN_SETTINGS_OVER					= "settings2.png";
					public const string IMG_BTN_SETTINGS_PRESSED				= "settings3.png";
					public const string IMG_BTN_SETTINGS_DISABLED				= "settings4.png";
					public const string IMG_BTN_START_NORMAL					= "start1.png";
					public const string IMG_BTN_START_OVER						= "start2.png";
					public const string IMG_BTN_START_PRESSED					= "start3.png";
					public const string IMG_BTN_START_DISABLED					= "start4.png";
					public const string IMG_BTN_STOP_NORMAL						= "stop1.png";
					public const string IMG_BTN_STOP_OVER						= "stop2.png";
					public const string IMG_BTN_STOP_PRESSED					= "stop3.png";
					public const string IMG_BTN_STOP_DISABLED					= "stop4.png";

					// On Playback Window
					public const string IMG_BTN_CLOSE_SUB_NORMAL				= "close_sub1.png";
					/// <summary>
					/// The close-sub file names here also appear in PACDDB_TABLE under different
					/// constant names. Both screens point at the same four file names, though each
					/// reads them through its own resource file name.
					/// </summary>
					public const string IMG_BTN_CLOSE_SUB_OVER					= "close_sub2.png";
					public const string IMG_BTN_CLOSE_SUB_PRESSED				= "close_sub3.png";
					public const string IMG_BTN_CLOSE_SUB_DISABLED				= "close_sub4.png";
					/// <summary>
					/// Go-to images for the playback window, the last graphic set before the string
					/// keys.
					/// </summary>
					public const string IMG_BTN_GO_TO_NORMAL					= "goto1.png";
					public const string IMG_BTN_GO_TO_OVER						= "goto2.png";
					public const string IMG_BTN_GO_TO_PRESSED					= "goto3.png";
					public const string IMG_BTN_GO_TO_DISABLED					= "goto4.png";

					//------------------------------------------
					// String Resources
					//------------------------------------------
                    // On Streaming Text Box
					public const string STR_LBL_SERVER							= "labelServer";
					/// <summary>
					/// The string keys from here on are written like control names, for example a
					/// checkbox prefix or a button prefix. The key text is what gets matched, not
					/// the constant name on the left.
					/// </summary>
					public const string STR_CHK_STREAM_EMBEDDED_TEXT			= "checkBoxStreamEmbeddedText";
					public const string STR_BTN_STREAM_EMBED_TEXT_FONT			= "buttonStreamEmbedTextFont";
					public const string STR_BTN_STREAM_EMBED_TEXT_COLOR			= "buttonStreamEmbedTextColor";
					public const string STR_BTN_STREAM_EMBED_TEXT_ALIGNMENT		= "buttonStreamEmbedTextAlignment";
					public const string STR_BTN_STREAM_EMBED_TEXT_FORMAT		= "buttonStreamEmbedTextFormat";
					/// <summary>
					/// This value leaves out the "Text" that the four keys above include. Use it
					/// exactly as written.
					/// </summary>
					public const string STR_BTN_STREAM_EMBED_TEXT_CUSTOM		= "buttonStreamEmbedCustom";

					// On Back Up & Streaming
					public const string STR_LBL_START_DATE_TIME					= "labelStartDateTime";
					public const string STR_LBL_END_DATE_TIME					= "labelEndDateTime";
					public const string STR_GRP_VIDEO_FORMAT					= "groupBoxVideoFormat";
					public const string STR_LBL_INCIDENT_TYPE					= "labelIncidentTypeText";
					public const string STR_GRP_DATE_TIME_START_END				= "groupBoxDateTimeStartEndText";
					/// <summary>
					/// The constant has a button prefix, but the key it holds starts with groupBox.
					/// Code that uses it gets the text stored under the group box key.
					/// </summary>
					public const string STR_BTN_CODEC_SETTINGS					= "groupBoxCodecSettings";
					public const string STR_GRP_EXPORT_TO						= "groupBoxExportTo";
					public const string STR_BTN_ADD_STREAM_BACKUP_SESSION		= "buttonAddStreamBackupSession";
					public const string STR_BTN_DELETE_STREAM_BACKUP_SESSION	= "buttonDeleteStreamBackupSession";
					public const string STR_BTN_EDIT_STREAM_BACKUP_SESSION		= "buttonEditStreamBackupSession";
					public const string STR_BTN_START_STREAM_BACKUP_SESSION		= "buttonStartStreamBackupSession";
					public const string STR_BTN_STOP_STREAM_BACKUP_SESSION		= "buttonStopStreamBackupSession";
					public const string STR_BTN_CANCEL_STREAM_BACKUP_SESSION	= "buttonCancelStreamBackupSession";
					public const string STR_BTN_CLOSE_STREAM_BACKUP_SESSION		= "buttonCloseStreamBackupSession";
					public const string STR_GRP_DUMP_SESSIONS					= "groupBoxDumpSession";
					/// <summary>
					/// One key for each of the six session list columns: name, start, end, status,
					/// format and destination.
					/// </summary>
					public const string STR_LSV_COLUMN_NAME						= "listViewColumnName";
					public const string STR_LSV_COLUMN_START					= "listViewColumnStart";
					public const string STR_LSV_COLUMN_END						= "listViewColumnEnd";
					public const string STR_LSV_COLUMN_STATUS					= "listViewColumnStatus";
					public const string STR_LSV_COLUMN_FORMAT					= "listViewColumnFormat";
					public const string STR_LSV_COLUMN_DESTINATION				= "listViewColumnDestination";

					// On Export
					public const string STR_LBL_DESTINATION						= "labelDestination";
					/// <summary>
					/// Destination labels, one for each kind of target. Local storage splits into a
					/// directory label and a file label, while remote, CD and email each have one.
					/// </summary>
					public const string STR_LBL_DESTINATION_LOCAL_DIR			= "labelDestinationLocalDirectory";
					public const string STR_LBL_DESTINATION_LOCAL_FILE			= "labelDestinationLocalFile";
					public const string STR_LBL_DESTINATION_REMOTE				= "labelDestinationRemote";
					public const string STR_LBL_DESTINATION_CD					= "labelDestinationCD";
               public const string STR_LBL_DESTINATION_EMAIL         = "labelDestinationEmail";
					/// <summary>
					/// Four destination names, matching the four kinds of target labelled above:
					/// local storage, remote site, CD/DVD and email.
					/// </summary>
					public const string STR_EXPORT_DESTINATION_LOCAL_STORAGE	= "strLocalStorage";
					public const string STR_EXPORT_DESTINATION_REMOTE_SITE		= "strRemoteSite";
					public const string STR_EXPORT_DESTINATION_CD_DVD			= "strCDDVD";
					public const string STR_EXPORT_DESTINATION_EMAIL      = "strEMail";

					// On Channel
					public const string STR_BTN_CHANNEL							= "buttonChannel";
					/// <summary>
					/// Channel button caption, plus a key for renaming a backup session.
					/// </summary>
					public const string STR_CHANGE_BACKUP_NAME					= "strChangeBackupName";
					
					// On Text Format
					public const string STR_ALIGN_TOPLEFT						= "strAlignTopLeft";
					/// <summary>
					/// Nine alignment keys make a three-by-three grid of top, middle and bottom
					/// rows across left, center and right columns.
					/// </summary>
					public const string STR_ALIGN_TOPCENTER						= "strAlignTopCenter";
					public const string STR_ALIGN_TOPRIGHT						= "strAlignTopRight";
					public const string STR_ALIGN_MIDDLELEFT					= "strAlignMiddleLeft";
					public const string STR_ALIGN_MIDDLECENTER					= "strAlignMiddleCenter";
					public const string STR_ALIGN_MIDDLERIGHT					= "strAlignMiddleRight";
					public const string STR_ALIGN_BOTTOMLEFT					= "strAlignBottomLeft";
					public const string STR_ALIGN_BOTTOMCENTER					= "strAlignBottomCenter";
					public const string STR_ALIGN_BOTTOMRIGHT					= "strAlignBottomRight";
					/// <summary>
					/// Eight numbered text formats plus a custom entry. Each numbered format has a
					/// matching numbered PARAM key below, so format 3 pairs with param 3.
					/// </summary>
					public const string STR_TEXT_FORMAT1						= "strTextFormat1";
					public const string STR_TEXT_FORMAT2						= "strTextFormat2";
					public const string STR_TEXT_FORMAT3						= "strTextFormat3";
					public const string STR_TEXT_FORMAT4						= "strTextFormat4";
					public const string STR_TEXT_FORMAT5						= "strTextFormat5";
					public const string STR_TEXT_FORMAT6						= "strTextFormat6";
					public const string STR_TEXT_FORMAT7						= "strTextFormat7";
					public const string STR_TEXT_FORMAT8						= "strTextFormat8";
					public const string STR_TEXT_CUSTOM							= "strTextCustom";
					/// <summary>
					/// Snapshots have their own three formats, separate from the eight stream
					/// formats, each with a matching snapshot PARAM key further down.
					/// </summary>
					public const string STR_TEXT_SNAPSHOT_FORMAT1				= "strTextSnapshotFormat1";
					public const string STR_TEXT_SNAPSHOT_FORMAT2				= "strTextSnapshotFormat2";
					public const string STR_TEXT_SNAPSHOT_FORMAT3				= "strTextSnapshotFormat3";
					/// <summary>
					/// Parameter keys one to eight match the numbered text formats above by number.
					/// A new format needs a new parameter key as well.
					/// </summary>
					public const string STR_TEXT_FORMAT_PARAM1					= "strTextFormatParam1";
					public const string STR_TEXT_FORMAT_PARAM2					= "strTextFormatParam2";
					public const string STR_TEXT_FORMAT_PARAM3					= "strTextFormatParam3";
					public const string STR_TEXT_FORMAT_PARAM4					= "strTextFormatParam4";
					public const string STR_TEXT_FORMAT_PARAM5					= "strTextFormatParam5";
					public const string STR_TEXT_FORMAT_PARAM6					= "strTextFormatParam6";
					public const string STR_TEXT_FORMAT_PARAM7					= "strTextFormatParam7";
					public const string STR_TEXT_FORMAT_PARAM8					= "strTextFormatParam8";
					/// <summary>
					/// Snapshot parameter keys one to three match the three snapshot formats by
					/// number.
					/// </summary>
					public const string STR_TEXT_SNAPSHOT_FORMAT_PARAM1			= "strTextSnapshotFormatParam1";
					public const string STR_TEXT_SNAPSHOT_FORMAT_PARAM2			= "strTextSnapshotFormatParam2";
					public const string STR_TEXT_SNAPSHOT_FORMAT_PARAM3			= "strTextSnapshotFormatParam3";

					// On Tab Page
					public const string STR_TAB_STREAM_BACKUP					= "strTabStreamBackup";
					/// <summary>
					/// Titles for the two tab pages, stream backup and snapshot.
					/// </summary>
					public const string STR_TAB_SNAPSHOT						= "strTabSnapshot";

					// On Snap Shot
					public const string STR_GRP_SNAPSHOT_PROPERTIES				= "groupBoxSnapshotProperties";
					/// <summary>
					/// Snapshot panel keys for image format, JPEG quality, watermark, file name and
					/// the save and hide buttons.
					/// </summary>
					public const string STR_GRP_IMAGE_FORMAT					= "groupBoxImageFormat";
					public const string STR_LBL_JPEG_QUALITY					= "labelJPEGQuality";
					public const string STR_CHK_WATERMARK						= "checkBoxIncludeWatermark";
					public const string STR_LBL_FILE_NAME						= "labelFileName";
					public const string STR_BTN_SNAPSHOT_SAVE					= "buttonSnapshotSave";
					public const string STR_BTN_SNAPSHOT_HIDE					= "buttonSnapshotHide";

					// On Buffer List View
					public const string STR_CHANNEL								= "strChannel";
					/// <summary>
					/// Column headings for the buffer list: channel, frame, time and resolution.
					/// </summary>
					public const string STR_FRAME								= "strFrame";
					public const string STR_TIME								= "strTime";
					public const string STR_RESOLUTION							= "strResolution";

					// Messages
					public const string STR_MSG_COULD_NOT_DELETE_CLIP			= "msgCouldNotDeleteClip";
					/// <summary>
					/// Most message keys come in pairs, a body key and a matching key ending in
					/// Title. A new message shown with a caption should add both.
					/// </summary>
					public const string STR_MSG_COULD_NOT_DELETE_CLIP_TITLE		= "msgCouldNotDeleteClipTitle";
					public const string STR_MSG_ACTIVE_CLIP						= "msgActiveClip";
					public const string STR_MSG_ACTIVE_CLIP_TITLE				= "msgActiveClipTitle";
					public const string STR_MSG_FAIL_INITIALIZE_CD				= "msgFailInitializeCD";
					public const string STR_MSG_FAIL_INITIALIZE_CD_TITLE		= "msgFailInitializeCDTitle";
					public const string STR_MSG_INSERT_CD						= "msgInsertCD";
					public const string STR_MSG_INSERT_CD_TITLE					= "msgInsertCDTitle";
					public const string STR_MSG_DIRECTORY						= "msgDirectory";
					/// <summary>
					/// The directory messages include one without a Title partner, while the
					/// create-directory message has one.
					/// </summary>
					public const string STR_MSG_CREATE_DIRECTORY				= "msgCreateDirectory";
					public const string STR_MSG_CREATE_DIRECTORY_TITLE			= "msgCreateDirectoryTitle";
					public const string STR_MSG_OVERWRITE_SNAPSHOT				= "msgOverWriteSnapshot";
					public const string STR_MSG_SAVE_TITLE						= "msgSaveTitle";
					public const string STR_MSG_SAVE_COMPLETE					= "msgSaveComplete";
					public const string STR_MSG_NOT_SAVED						= "msgNotSaved";
					public const string STR_MSG_NOT_SAVED_TITLE					= "msgNotSavedTitle";
					public const string STR_MSG_NOT_SUPPORT_SNAPSHOT_TO_CD		= "msgNotSupportSnapshotToCD";
					/// <summary>
					/// These two keys hold the same values as the STR_MSG_COULD_NOT_CREATE_DIR pair
					/// further down, so both pairs fetch the same text.
					/// </summary>
					public const string STR_COULD_NOT_CREATE_DIR				= "msgCouldNotCreateDir";
					public const string STR_COULD_NOT_CREATE_DIR_TITLE			= "msgCouldNotCreateDirTitle";
					public const string STR_MSG_FILE_NAME						= "msgFileName";
					public const string STR_MSG_FILE_NAME_TITLE					= "msgFileNameTitle";
					public const string STR_MSG_REMOTE_ADDRESS					= "msgRemoteAddress";
					public const string STR_MSG_REMOTE_ADDRESS_TITLE			= "msgRemoteAddressTitle";
					public const string STR_MSG_EMAIL_ADDRESS					= "msgEmailAddress";
					public const string STR_MSG_EMAIL_ADDRESS_TITLE				= "msgEmailAddressTitle";
					public const string STR_MSG_SELECT_CHANNEL					= "msgSelectChannel";
					public const string STR_MSG_SELECT_CHANNEL_TITLE			= "msgSelectChannelTitle";
					public const string STR_MSG_START_DATE						= "msgStartDate";
					public const string STR_MSG_START_DATE_TITLE				= "msgStartDateTitle";
					/// <summary>
					/// Seven clip status keys: ready, requested, pending, finished, stopped,
					/// canceled and active.
					/// </summary>
					public const string STR_CLIP_STATUS_READY					= "strClipStatusReady";
					public const string STR_CLIP_STATUS_REQUESTED				= "strClipStatusRequested";
					public const string STR_CLIP_STATUS_PENDING					= "strClipStatusPending";
					public const string STR_CLIP_STATUS_FINISHED				= "strClipStatusFinished";
					public const string STR_CLIP_STATUS_STOPPED					= "strClipStatusStopped";
					public const string STR_CLIP_STATUS_CANCELED				= "strClipStatusCanceled";
					public const string STR_CLIP_STATUS_ACTIVE					= "strClipStatusActive";
					public const string STR_MSG_DIR_NAME						= "msgDirName";
					public const string STR_MSG_DIR_NAME_TITLE					= "msgDirNameTitle";
					public const string STR_MSG_IP_ADD							= "msgIPAddress";
					public const string STR_MSG_IP_ADD_TITLE					= "msgIPAddressTitle";
					public const string STR_MSG_EMAIL_ADD						= "msgEmailAdd";
					public const string STR_MSG_EMAIL_ADD_TITLE					= "msgEmailAddTitle";
					/// <summary>
					/// The remaining message pairs cover clip state, CD recording, directory
					/// creation and time interval checks. Each one again has a body key and a Title
					/// key.
					/// </summary>
					public const string STR_MSG_CLIP_ACTIVE_PENDING				= "msgClipActivePending";
					public const string STR_MSG_CLIP_ACTIVE_PENDING_TITLE		= "msgClipActivePendingTitle";
					public const string STR_MSG_FAIL_CD_RECORDING				= "msgFailCDRecording";
					public const string STR_MSG_FAIL_CD_RECORDING_TITLE			= "msgFailCDRecordingTitle";
					public const string STR_MSG_INSERT_BLANK_CD					= "msgInsertBlankCD";
					public const string STR_MSG_INSERT_BLANK_CD_TITLE			= "msgInsertBlankCDTitle";
					/// <summary>
					/// Same key text as the STR_COULD_NOT_CREATE_DIR pair above, so either constant
					/// reaches the same stored string.
					/// </summary>
					public const string STR_MSG_COULD_NOT_CREATE_DIR			= "msgCouldNotCreateDir";
					public const string STR_MSG_COULD_NOT_CREATE_DIR_TITLE		= "msgCouldNotCreateDirTitle";
					public const string STR_MSG_WRONG_TIME_INTERVAL				= "msgWrongTimeInterval";
					public const string STR_MSG_WRONG_TIME_INTERVAL_TITLE		= "msgWrongTimeIntervalTitle";

					/// <summary>
					/// Keys for tab controls and tab pages, written in the same style as control
					/// names.
					/// </summary>
					public const string STR_TAB_CONTROL_CHANNEL					= "tabControlChannel";
					public const string STR_TAB_CONTROL_TEXT_EMBEDDING			= "tabControlTextEmbedding";
					public const string STR_TAB_CONTROL_EXPORT					= "tabControlExport";
					public const string STR_TAB_PAGE_CHANNELS_SETTINGS			= "tabPageChannelsSettings";
					public const string STR_TAB_PAGE_SNAPSHOT_TITLE				= "tabPageSnapshotTitle";
					public const string STR_TAB_PAGE_STREAM_BACKUP_NOTES		= "titleTabPageStreamBackupNotes";
					/// <summary>
					/// The value's spelling is kept exactly as the key stored in the resource file,
					/// so it must not be corrected in one place only.
					/// </summary>
					public const string STR_CHK_INCLUDE_WATERMARK_CHECKING_PROGRAM = "msgInclueWaterMarkCheckingProgram";                    
		            public const string STR_LBL_IMAGE_QUALITY = "labelImageQualityText";
                    public const string STR_TAB_PAGE_STREAM_BACKUP_TEXT_EMBEDDING = "titleTabPageStreamBackupTextEmbedding";

					/// <summary>
					/// Incident properties and snapshot write failure keys. The snapshot failure
					/// message has a Title partner.
					/// </summary>
					public const string STR_INCIDENT_PROPERTIES					= "incidentProperties";
					public const string STR_MSG_COULD_NOT_WRITE_SNAPSHOT		= "msgCouldNotWriteSnapshot";
					public const string STR_MSG_COULD_NOT_WRITE_SNAPSHOT_TITLE	= "msgCouldNotWriteSnapshotTitle";
					public const string STR_MSG_ENTER_FILE_NAME					= "msgEnterFileName";
					/// <summary>
					/// Duplicate destination and dump item messages come in pairs, while the
					/// snapshot loading text has a single key.
					/// </summary>
					public const string STR_MSG_DUPLICATE_DESTINATION			= "msgDuplicateDestination";
					public const string STR_MSG_DUPLICATE_DESTINATION_TITLE		= "msgDuplicateDestinationTitle";
					public const string STR_MSG_DUMP_ITEM						= "msgDumpItem";
					public const string STR_MSG_DUMP_ITEM_TITLE					= "msgDumpItemTitle";
					public const string STR_LOADING_SNAPSHOT_IMAGE				= "msgLoadingSnapshotImage";
					/// <summary>
					/// Generic button captions. They are separate from the longer stream backup
					/// session button keys above, though both describe add, delete, start, stop and
					/// cancel.
					/// </summary>
					public const string STR_BUTTON_ADD							= "buttonAdd";
					public const string STR_BUTTON_DELETE						= "buttonDelete";
					public const string STR_BUTTON_START						= "buttonStart";
					public const string STR_BUTTON_STOP							= "buttonStop";
					public const string STR_BUTTON_CANCEL						= "buttonCancel";
					public const string STR_RADIO_COMPRESSION					= "strRadioCompression";
					/// <summary>
					/// CD backup messages. Only the success message has a Title key; the
					/// free-space, software and drive messages stand alone.
					/// </summary>
					public const string STR_MSG_BACKUP_CD_SUCCESSFUL			= "msgBackupCDSuccessful";
					public const string STR_MSG_BACKUP_CD_SUCCESSFUL_TITLE		= "msgBackupCDSuccessfulTitle";
					public const string STR_MSG_NOT_FREE_SPACE_BACKUP			= "msgNotFreeSpaceBackup";
					public const string STR_MSG_FULL_SPACE_BACKUP				= "msgFullSpaceBackup";
					public const string STR_MSG_NOT_INSTALL_NERO_SOFTWARE		= "msgNotInstallNeroSoftware";
					public const string STR_MSG_DRIVE_D_NOT_FREE_SPACE			= "msgDriveDNotFreeSpace";
					/// <summary>
					/// This constant and the one before it name two different keys, one general and
					/// one for CD backup.
					/// </summary>
					public const string STR_MSG_BACKUP_CD_DRIVE_D_NOT_FREE_SPACE= "msgBackupCDDriveDNotFreeSpace";
					public const string STR_MSG_DRIVE_INVALID					= "msgDriveInvalid";
					public const string STR_MSG_BACKUP_CD_ERROR					= "msgBackupCDError";
					/// <summary>
					/// Cancel and stop backup confirmations. Email stopping has its own body key
					/// but shares the stop backup title.
					/// </summary>
					public const string STR_MSG_CANCEL_BACKUP					= "msgCancelBackup";
					public const string STR_MSG_CANCEL_BACKUP_TITLE				= "msgCancelBackupTitle";
					public const string STR_MSG_STOP_BACKUP						= "msgStopBackup";
                    public const string STR_MSG_STOP_EMAIL_BACKUP			    = "msgStopEmailBackup";
					public const string STR_MSG_STOP_BACKUP_TITLE				= "msgStopBackupTitle";
					/// <summary>
					/// No-data and delete-session messages, each with a Title partner.
					/// </summary>
					public const string STR_MSG_NO_DATA_BACKUP					= "msgNoDataBackup";
					public const string STR_MSG_NO_DATA_BACKUP_TITLE			= "msgNoDataBackupTitle";
					public const string STR_MSG_DELETE_BACKUP_SESSION			= "msgDeletebackupSession";
					public const string STR_MSG_DELETE_BACKUP_SESSION_TITLE		= "msgDeletebackupSessionTitle";
					public const string STR_MSG_STOP_OR_CANCEL_BACKUP			= "msgStopOrCancelBackup";
					public const string STR_MSG_STOP_OR_CANCEL_BACKUP_TITLE		= "msgStopOrCancelBackupTitle";
					/// <summary>
					/// Short labels for session actions.
					/// </summary>
					public const string STR_ADD_SESSION							= "strAddSession";
					public const string STR_DELETE_SESSION						= "strDeleteSession";
					public const string STR_START_SESSION						= "strStartSession";
					/// <summary>
					/// Despite the STOP_CANCEL name, the key is "strStopSession". Use the value as
					/// it stands.
					/// </summary>
					public const string STR_STOP_CANCEL_SESSION					= "strStopSession";
					/// <summary>
					/// Session-exists and confirm-update message pairs for adding or editing a
					/// session.
					/// </summary>
					public const string STR_MSG_SESSION_ALREADY_EXIST			= "msgSessionAlreadyExist";
					public const string STR_MSG_SESSION_ALREADY_EXIST_TITLE		= "msgSessionAlreadyExistTitle";
					public const string STR_MSG_CONFIRM_UPDATE_SESSION			= "msgConfirmUpdateSession";
					public const string STR_MSG_CONFIRM_UPDATE_SESSION_TITLE	= "msgConfirmUpdateSessionTitle";
					/// <summary>
					/// Message shown when a backup exceeds the CD size limit, with its Title key.
					/// </summary>
					public const string STR_MSG_EXCEED_CD_SIZE_LIMIT			= "msgExceedCDSizeLimit";
					public const string STR_MSG_EXCEED_CD_SIZE_LIMIT_TITLE		= "msgExceedCDSizeLimitTitle";
					/// <summary>
					/// A second set of status words under keys separate from the clip status keys
					/// above. It adds initializing and drops requested.
					/// </summary>
					public const string STR_INITIALIZING						= "strInitializing";
					public const string STR_READY								= "strReady";
					public const string STR_ACTIVE								= "strActive";
					public const string STR_PENDING								= "strPending";
					public const string STR_FINISHED							= "strFinished";
					public const string STR_STOPPED								= "strStopped";
					public const string STR_CANCELED							= "strCanceled";
					/// <summary>
					/// Labels for the two media kinds this form produces, snapshot and video.
					/// </summary>
					public const string STR_SNAPSHOT							= "strSnapshot";
					public const string STR_VIDEO								= "strVideo";
				}

				/// <summary>
				/// Names for the PACDDB download table: one close button image set and the download
				/// text keys.
				/// </summary>
				public class PACDDB_TABLE
				{
					public const string GRAPHIC_RESOURCE_FILE_NAME = "Resources.Resources.Main_Panel.Search_Mode.PACDDB.PACDDB";
					/// <summary>
					/// Graphics and strings share one resource file name here, unlike DUMP_FORM, so
					/// this table's images and text come from the same file.
					/// </summary>
					public const string STRING_RESOURCE_FILE_NAME = "Resources.Resources.Main_Panel.Search_Mode.PACDDB.PACDDB";

					//------------------------------------------
					// Graphic Resources
					//------------------------------------------
					public const string IMG_BTN_CLOSE_NEW_SITE_NORMAL			= "close_sub1.png";
					/// <summary>
					/// Same four close-sub file names and same state order as the dump form's
					/// playback close button, read here through this table's own resource file.
					/// </summary>
					public const string IMG_BTN_CLOSE_NEW_SITE_OVER				= "close_sub2.png";
					public const string IMG_BTN_CLOSE_NEW_SITE_PRESSED			= "close_sub3.png";
					public const string IMG_BTN_CLOSE_NEW_SITE_DISABLED			= "close_sub4.png";

					//------------------------------------------
					// String Resources
					//------------------------------------------
					public const string STRING_PACDDB_DOWNLOAD_TITLE					= "strPACDBDownloadTitle";
					/// <summary>
					/// Tooltips for closing the download view, starting a download and deleting an
					/// entry.
					/// </summary>
					public const string STRING_TOOLTIP_CLOSE_PAC_DOWNLOAD				= "strTooltipClosePACDownload";
					public const string STRING_TOOLTIP_PAC_DOWNLOAD						= "strTooltipPACDownload";
					public const string STRING_TOOLTIP_PAC_DELETE						= "strTooltipPACDelete";
					public const string STRING_DISK_FULL_WARNING						= "strDiskFullWarning";
					/// <summary>
					/// Labels for the remote and local lists, the time estimate, the download
					/// target and the transfer rate.
					/// </summary>
					public const string STRING_PACDDB_TABLE_REMOTE_LIST					= "strRemoteList";
					public const string STRING_PACDDB_TABLE_LOCAL_LIST					= "strLocalList";
					public const string STRING_PACDDB_TABLE_ESTIMATED_TIME_LEFT			= "strEstimatedTimeLeft";
					public const string STRING_PACDDB_TABLE_DOWNLOAD_TO					= "strDownloadTo";
					public const string STRING_PACDDB_TABLE_TRANSFER_RATE				= "strTransferRate";
					/// <summary>
					/// Both failure keys are spelled "Fialed" in their values. The constant names
					/// spell it correctly, but the values must stay as they are to match the stored
					/// keys.
					/// </summary>
					public const string STRING_DOWNLOAD_FAILED_OF_COMMON_REASON			= "strDownloadFialedOfCommonReason";
					public const string STRING_DOWNLOAD_FAILED_OF_SERVER_FULL_DISK		= "strDownloadFialedOfServerFullDisk";
					/// <summary>
					/// Status window titles for failed and successful downloads, plus the completed
					/// label.
					/// </summary>
					public const string STRING_DOWNLOAD_STATUS_FAILED_TITLE				= "strDownloadStatusFailedTitle";
					public const string STRING_DOWNLOAD_STATUS_SUCCESSED_TITLE			= "strDownloadStatusSuccessedTitle";
					public const string STRING_COMPLETED								= "strDownloadCompleted";
					/// <summary>
					/// Three numbered time-left keys, apparently for separate parts of the
					/// remaining-time text. The code only shows them as three keys.
					/// </summary>
					public const string STRING_PACDDB_TABLE_TIME_LEFT_1					= "strDownloadTimeLeft1";
					public const string STRING_PACDDB_TABLE_TIME_LEFT_2					= "strDownloadTimeLeft2";
					public const string STRING_PACDDB_TABLE_TIME_LEFT_3					= "strDownloadTimeLeft3";
					/// <summary>
					/// Key for the unit text shown with the transfer rate. Its value is spelled
					/// "Tranfer", and that spelling must be kept to match the stored key.
					/// </summary>
					public const string STRING_PACDDB_TABLE_TRANSFER_RATE_UNIT			= "strDownloadTranferRateUnit";
				}
			}
		}
	}
}
