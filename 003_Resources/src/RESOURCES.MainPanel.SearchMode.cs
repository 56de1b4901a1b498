/*
 * Groups the resource base names, image file names and string keys for the search and playback
 * area under RESOURCES.MAIN_PANEL. Button images come in sets of four files, one per visual state,
 * and the string keys cover search source buttons, result list columns, bookmarks, backup export,
 * confirmation messages, weekday abbreviations, time units and smart search controls. Message keys
 * mostly come as a text key plus a _TITLE key. SEARCH_MODE is declared partial, so further members
 * may be declared in other partial parts, and every member is const, so callers keep the compiled
 * text until rebuilt.
 */
namespace Resources
{
	/// <summary>
	/// Summary description for RESOURCES.
	/// </summary>
	public partial class RESOURCES
	{
		public partial class MAIN_PANEL
		{
			public partial class SEARCH_MODE
			{
                /// <summary>
                /// Same text as STRING_RESOURCE_FILE_NAME on the next line; change both together to
                /// keep them equal.
                /// </summary>
                public const string GRAPHIC_RESOURCE_FILE_NAME = "Resources.Resources.Main_Panel.Search_Mode.SearchMode";
                public const string STRING_RESOURCE_FILE_NAME = "Resources.Resources.Main_Panel.Search_Mode.SearchMode";

                /// <summary>
                /// Each button has four image files numbered 1 to 4 in the order NORMAL, OVER,
                /// PRESSED, DISABLED, so cancel1.png is the normal state and cancel4.png the
                /// disabled one; a new button needs all four names following this numbering.
                /// </summary>
                public const string IMG_BTN_CANCEL_NORMAL                       = "cancel1.png";
                public const string IMG_BTN_CANCEL_OVER                         = "cancel2.png";
                public const string IMG_BTN_CANCEL_PRESSED                      = "cancel3.png";
                public const string IMG_BTN_CANCEL_DISABLED                     = "cancel4.png";
                public const string IMG_BTN_IMAGE_NORMAL                        = "image1.png";
                public const string IMG_BTN_IMAGE_OVER                          = "image2.png";
                public const string IMG_BTN_IMAGE_PRESSED                       = "image3.png";
                public const string IMG_BTN_IMAGE_DISABLED                      = "image4.png";
                public const string IMG_BTN_OK_CANCEL_NORMAL                    = "ok_cancel_size1.png";
                public const string IMG_BTN_OK_CANCEL_OVER                      = "ok_cancel_size2.png";
                public const string IMG_BTN_OK_CANCEL_PRESSED                   = "ok_cancel_size3.png";
                public const string IMG_BTN_OK_CANCEL_DISABLED                  = "ok_cancel_size4.png";
                public const string IMG_BTN_START_SEARCHING_NORMAL              = "start_searching1.png";
                public const string IMG_BTN_START_SEARCHING_OVER                = "start_searching2.png";
                public const string IMG_BTN_START_SEARCHING_PRESSED             = "start_searching3.png";
                public const string IMG_BTN_START_SEARCHING_DISABLED            = "start_searching4.png";
                public const string IMG_BTN_TEXT_NORMAL                         = "text1.png";
                public const string IMG_BTN_TEXT_OVER                           = "text2.png";
                public const string IMG_BTN_TEXT_PRESSED                        = "text3.png";
                public const string IMG_BTN_TEXT_DISABLED                       = "text4.png";
                /// <summary>
                /// The close-backup-viewer set follows the same 1 to 4 state numbering, with the
                /// file name kept in mixed case.
                /// </summary>
                public const string IMG_CLOSE_BACKUP_VIEWER_NORMAL              = "CloseBackupViewer1.png";
                public const string IMG_CLOSE_BACKUP_VIEWER_OVER                = "CloseBackupViewer2.png";
                public const string IMG_CLOSE_BACKUP_VIEWER_PRESSED             = "CloseBackupViewer3.png";
                public const string IMG_CLOSE_BACKUP_VIEWER_DISABLED            = "CloseBackupViewer4.png";
                /// <summary>
                /// From here the values are string keys rather than image files: control captions
                /// use the control-style name such as listViewColumnBeginTime or buttonSelectAll,
                /// while other text uses str or msg prefixes.
                /// </summary>
                public const string STR_LSV_COLUMN_BEGIN_TIME                   = "listViewColumnBeginTime";
                public const string STR_LSV_COLUMN_END_TIME                     = "listViewColumnEndTime";
                public const string STR_LSV_COLUMN_FILTER                       = "listViewColumnFilter";
                public const string STR_BTN_SELECT_ALL                          = "buttonSelectAll";
                public const string STR_BTN_DESELECT_ALL                        = "buttonDeselectAll";
                /// <summary>
                /// Three search buttons are keyed here, for continuous, motion and sensor search,
                /// separate from the three source switch buttons that follow.
                /// </summary>
                public const string STR_BTN_CONTINUOUS_SEARCH                   = "buttonContinuousSearch";
                public const string STR_BTN_MOTION_SEARCH                       = "buttonMotionSearch";
                public const string STR_BTN_SENSOR_SEARCH                       = "buttonSensorSearch";
                /// <summary>
                /// Three switch keys cover the channel, sensor and motion sources, and the plain
                /// words for those sources follow as strSensor, strMotion and strChannel.
                /// </summary>
                public const string STR_BTN_SWITCH_SEARCH_CHANNEL               = "buttonSwitchSearchChannel";
                public const string STR_BTN_SWITCH_SEARCH_SENSOR                = "buttonSwitchSearchSensor";
                public const string STR_BTN_SWITCH_SEARCH_MOTION                = "buttonSwitchSearchMotion";
                public const string STR_SENSOR                                  = "strSensor";
                public const string STR_MOTION                                  = "strMotion";
                public const string STR_CHANNEL                                 = "strChannel";
                public const string STR_LBL_START_DATE_TIME                     = "labelStartDateTime";
                public const string STR_LBL_END_DATE_TIME                       = "labelEndDateTime";
                public const string STR_BTN_SEARCH                              = "buttonSearch";
                public const string STR_BTN_CANCEL                              = "buttonCancel";
                public const string STR_BTN_TEXT                                = "butonText";
                public const string STR_BTN_IMAGE                               = "buttonImage";
                public const string STR_BTN_BOOKMARK_ADD                        = "buttonBookmarkAdd";
                public const string STR_BTN_BOOKMARK_DELETE                     = "buttonBookmarkDelete";
                public const string STR_BTN_BOOKMARK_DELETE_ALL                 = "buttonBookmarkDeleteAll";
                public const string STR_BTN_CLOSE                               = "buttonHide";
                /// <summary>
                /// A second family of column keys with the plain column prefix, for time, channel
                /// and description, distinct from the listViewColumn keys for begin time, end time
                /// and filter above.
                /// </summary>
                public const string STR_COLUMN_TIME                             = "columnTime";
                public const string STR_COLUMN_CHANNEL                          = "columnChannel";
                public const string STR_COLUMN_DESCRIPTION                      = "columnDescription";
                public const string STR_BOOKMARK                                = "strBookmark";
                public const string STR_ZOOMIN                                  = "strZoomIn";
                public const string STR_ZOOMOUT                                 = "strZoomOut";
                public const string STR_CLEAR                                   = "strClear";
                public const string STR_EXPORT                                  = "strExport";
                public const string STR_MARK_START                              = "strMarkStart";
                public const string STR_MARK_END                                = "strMarkEnd";
                /// <summary>
                /// Export results have a success key and an error key that share the single title
                /// key after them.
                /// </summary>
                public const string STR_EXPORTED_BACKUP                         = "strExportedBackup";
                public const string STR_EXPORTED_BACKUP_ERROR                   = "strExportedBackupError";
                public const string STR_EXPORTED_TITLE                          = "strExportedTitle";
                public const string STR_DISABLE                                 = "strDisable";
                /// <summary>
                /// Message keys use the msg prefix and pair a text key with a _TITLE key, as here
                /// for the start date message and next for the duplicate bookmark message.
                /// </summary>
                public const string STR_MSG_START_DATE                          = "msgStartDate";
                public const string STR_MSG_START_DATE_TITLE                    = "msgStartDateTitle";
                public const string STR_MSG_DUPLICATE_BOOKMARK                  = "msgDuplicateBookmark";
                public const string STR_MSG_DUPLICATE_BOOKMARK_TITLE            = "msgDuplicateBookmarkTitle";
                public const string STR_BOOKMARK_FORM_CAPTION                   = "strBookmarkFormCaption";
                public const string STR_LBL_SEARCH_SOURCE                       = "labelSearchSource";
                public const string STR_LBL_BACKUP                              = "labelBackup";
                public const string STR_LBL_SELECT_FOLDER                       = "labelSelectFolder";
                /// <summary>
                /// The object search key sits among the message pairs but is plain text with the
                /// str prefix and has no title key.
                /// </summary>
                public const string STR_OBJECT_SEARCH                           = "strObjectSearch";
                public const string STR_MSG_INVALID_FOLDER_NAME                 = "msgInvalidFolderName";
                public const string STR_MSG_INVALID_FOLDER_NAME_TITLE           = "msgInvalidFolderNameTitle";
                public const string STR_MSG_NO_TREE_NODE                        = "msgNoTreeNode";
                public const string STR_MSG_NO_TREE_NODE_TITLE                  = "msgNoTreeNodeTitle";
                /// <summary>
                /// The delete confirm and attribute change confirm messages each follow the text
                /// plus _TITLE pairing.
                /// </summary>
                public const string STR_MSG_DELETE_CONFIRM                      = "msgDeleteConfirm";
                public const string STR_MSG_DELETE_CONFIRM_TITLE                = "msgDeleteConfirmTitle";
                public const string STR_MSG_ATTRIBUTE_CHANGE_CONFIRM            = "msgAttributeChangeConfirm";
                public const string STR_MSG_ATTRIBUTE_CHANGE_CONFIRM_TITLE      = "msgAttributeChangeConfirmTitle";
                /// <summary>
                /// strOK and strSearchDefault are plain text keys placed between the message pairs.
                /// </summary>
                public const string STR_OK                                      = "strOK";
                public const string STR_SEARCH_DEFAULT                          = "strSearchDefault";
                /// <summary>
                /// Three keys here: a local and a REMOTE variant of the time zone mismatch message,
                /// both sharing the one _TITLE key.
                /// </summary>
                public const string STR_MSG_TIME_ZONE_INFO_NOT_MATCH            = "msgTimeZoneInfoNotMatch";
                public const string STR_MSG_TIME_ZONE_INFO_NOT_MATCH_REMOTE     = "msgTimeZoneInfoNotMatchRemote";
                public const string STR_MSG_TIME_ZONE_INFO_NOT_MATCH_TITLE      = "msgTimeZoneInfoNotMatchTitle";
                /// <summary>
                /// The bad backup clip message follows the usual text plus _TITLE pairing.
                /// </summary>
                public const string STR_MSG_BAD_BACKUP_CLIP                     = "msgBadBackupClip";
                public const string STR_MSG_BAD_BACKUP_CLIP_TITLE               = "msgBadBackupClipTitle";
                /// <summary>
                /// Seven weekday abbreviations declared Sunday first through Saturday, the same
                /// order as the System.DayOfWeek values 0 to 6.
                /// </summary>
                public const string STR_DAY_SUNDAY_ABBR                         = "daySundayAbbr";
                public const string STR_DAY_MONDAY_ABBR                         = "dayMondayAbbr";
                public const string STR_DAY_TUESDAY_ABBR                        = "dayTuesdayAbbr";
                public const string STR_DAY_WEDNESDAY_ABBR                      = "dayWednesdayAbbr";
                public const string STR_DAY_THURSDAY_ABBR                       = "dayThursdayAbbr";
                public const string STR_DAY_FRIDAY_ABBR                         = "dayFridayAbbr";
                public const string STR_DAY_SATURDAY_ABBR                       = "daySaturdayAbbr";
                /// <summary>
                /// Tooltip keys; the audio play value spells ToolTip with a capital T, unlike the
                /// two recorded-day keys, and lookups must use it as written.
                /// </summary>
                public const string STR_TOOLTIP_BTN_FIRST_RECORDED_DAY          = "strTooltipButtonFirstRecordedDay";
                public const string STR_TOOLTIP_BTN_LAST_RECORDED_DAY           = "strTooltipButtonLastRecordedDay";
                public const string STR_TOOLTIP_AUDIO_PLAY                      = "strToolTipAudioPlay";
                /// <summary>
                /// Bookmark deletion has a singular and a plural message key that share one title
                /// key.
                /// </summary>
                public const string STR_DELETE_BOOKMARK_MSG                     = "msgDeleteBookmark";
                public const string STR_DELETE_BOOKMARKS_MSG                    = "msgDeleteBookmarks";
                public const string STR_DELETE_BOOKMARK_TITLE_MSG               = "msgDeleteBookmarkTitle";
                /// <summary>
                /// These bookmark keys use the str prefix; their values are matched exactly as
                /// written.
                /// </summary>
                public const string STR_BOOKMARK_MATCHES_NO_EXIST_DATA          = "strBookmarkMatchesNoExistData";
                public const string STR_BOOKMARK_TITLE                          = "strBookmarkTitle";
                public const string STR_NO_CHANNEL_MASK_BOOKMARK                = "strNoChannelmaskBookmark";
                /// <summary>
                /// Time unit keys are plain lowercase words without a prefix; hour has only a
                /// singular key, while minute and second each have a singular and a plural form.
                /// </summary>
                public const string STR_HOUR                                    = "hour";
                public const string STR_MINUTE                                  = "minute";
                public const string STR_MINUTE_IN_PLURAL                        = "minutes";
                public const string STR_NONE                                    = "strNone";
                public const string STR_SECOND                                  = "second";
                public const string STR_SECOND_IN_PLURAL                        = "seconds";
                /// <summary>
                /// The interval and display labels, followed by the two display type choices,
                /// thumbnails and text, all valued as plain lowercase words.
                /// </summary>
                public const string STR_LBL_INTERVAL                            = "interval";
                public const string STR_LBL_DISPLAY                             = "display";
                public const string STR_DISPLAY_TYPE_THUMBNAILS                 = "display_type_thumbnails";
                public const string STR_DISPLAY_TYPE_TEXT                       = "display_type_text";

                /// <summary>
                /// Smart search in use has a server and a remote message variant that share one
                /// title key; the exceed result items message follows with its own title key.
                /// </summary>
                public const string STR_MSG_SMART_SEARCH_IN_USE_SERVER         = "msgSmartSearchInUseServer";
                public const string STR_MSG_SMART_SEARCH_IN_USE_REMOTE         = "msgSmartSearchInUseRemote";
                public const string STR_MSG_SMART_SEARCH_IN_USE_TITLE          = "msgSmartSearchInUseTitle";
                public const string STR_MSG_SMART_SEARCH_EXCEED_RESULT_ITEMS   = "msgSmartSearchExceedResultItems";
                public const string STR_MSG_SMART_SEARCH_EXCEED_RESULT_ITEMS_TITLE = "msgSmartSearchExceedResultItemsTitle";
                /// <summary>
                /// Smart search buttons (start, stop, pause and continue) each have four state
                /// images numbered _1 to _4 in the same NORMAL, OVER, PRESSED, DISABLED order, but
                /// with an underscore before the digit, for example smartsearchpause_3.png for the
                /// pressed pause button.
                /// </summary>
                public const string IMG_BTN_SMART_SEARCH_START_NORMAL           = "smartsearchstart_1.png";
                public const string IMG_BTN_SMART_SEARCH_START_OVER             = "smartsearchstart_2.png";
                public const string IMG_BTN_SMART_SEARCH_START_PRESSED          = "smartsearchstart_3.png";
                public const string IMG_BTN_SMART_SEARCH_START_DISABLED         = "smartsearchstart_4.png";
                public const string IMG_BTN_SMART_SEARCH_STOP_NORMAL            = "smartsearchstop_1.png";
                public const string IMG_BTN_SMART_SEARCH_STOP_OVER              = "smartsearchstop_2.png";
                public const string IMG_BTN_SMART_SEARCH_STOP_PRESSED           = "smartsearchstop_3.png";
                public const string IMG_BTN_SMART_SEARCH_STOP_DISABLED          = "smartsearchstop_4.png";
                public const string IMG_BTN_SMART_SEARCH_PAUSE_NORMAL           = "smartsearchpause_1.png";
                public const string IMG_BTN_SMART_SEARCH_PAUSE_OVER             = "smartsearchpause_2.png";
                public const string IMG_BTN_SMART_SEARCH_PAUSE_PRESSED          = "smartsearchpause_3.png";
                public const string IMG_BTN_SMART_SEARCH_PAUSE_DISABLED         = "smartsearchpause_4.png";
                /// <summary>
                /// The continue set completes the four smart search buttons with the same _1 to _4
                /// state suffixes.
                /// </summary>
                public const string IMG_BTN_SMART_SEARCH_CONTINUE_NORMAL        = "smartsearchcontinue_1.png";
                public const string IMG_BTN_SMART_SEARCH_CONTINUE_OVER          = "smartsearchcontinue_2.png";
                public const string IMG_BTN_SMART_SEARCH_CONTINUE_PRESSED       = "smartsearchcontinue_3.png";
                public const string IMG_BTN_SMART_SEARCH_CONTINUE_DISABLED      = "smartsearchcontinue_4.png";
			}
		}
	}
}
