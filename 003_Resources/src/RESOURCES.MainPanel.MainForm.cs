/*
 * Groups the main form's resource names as public string constants inside three nested partial
 * classes, reached by a path such as RESOURCES.MAIN_PANEL.MAIN_FORM.STR_BTN_ACCEPT. Nothing here
 * runs: there are no methods, no mutable state and no call order to respect, only const values.
 * Image file names, short text tokens for menus, tabs, tooltips and message boxes, and literal
 * display names for several product editions sit side by side. Because every member is const, its
 * value is copied into each assembly that reads it when that assembly is compiled, so a changed
 * value only reaches other projects once they are rebuilt.
 */
namespace Resources {
    public partial class RESOURCES {
        public partial class MAIN_PANEL {
            public partial class MAIN_FORM {
                /// <summary>
                /// Base name for image lookups. Its value equals STRING_RESOURCE_FILE_NAME below,
                /// so this form's graphics and strings are addressed through the same name. Editing
                /// one of the two without the other would send images and text to different places.
                /// </summary>
                public const string GRAPHIC_RESOURCE_FILE_NAME = "Resources.Resources.Main_Panel.Main_Form.MainForm";
                /// <summary>
                /// Kept as a separate constant even though its value matches
                /// GRAPHIC_RESOURCE_FILE_NAME. Code that asks for strings can therefore be
                /// redirected by changing this line alone, with no change needed in the callers.
                /// </summary>
                public const string STRING_RESOURCE_FILE_NAME = "Resources.Resources.Main_Panel.Main_Form.MainForm";

                /// <summary>
                /// Each button image comes as a set of four names. The trailing digit runs from 1
                /// to 4 in the order NORMAL, OVER, PRESSED, DISABLED, so the help button's resting
                /// image is help1.jpg and its DISABLED image is help4.jpg. Throughout this class,
                /// the suffix of each constant name and the digit in its value stay in step.
                /// </summary>
                public const string IMG_BTN_HELP_NORMAL = "help1.jpg";
                public const string IMG_BTN_HELP_OVER = "help2.jpg";
                public const string IMG_BTN_HELP_PRESSED = "help3.jpg";
                public const string IMG_BTN_HELP_DISABLED = "help4.jpg";

                /// <summary>
                /// Follows the same four-state pattern as the help set and also uses .jpg files.
                /// The close, PTZ exit and PACP sets after it use .png instead.
                /// </summary>
                public const string IMG_BTN_ABOUT_NORMAL = "about1.jpg";
                public const string IMG_BTN_ABOUT_OVER = "about2.jpg";
                public const string IMG_BTN_ABOUT_PRESSED = "about3.jpg";
                public const string IMG_BTN_ABOUT_DISABLED = "about4.jpg";

                /// <summary>
                /// These file names start with power rather than with the CLOSE wording of the
                /// constant names. A search of the image names for "close" will not find them.
                /// </summary>
                public const string IMG_BTN_CLOSE_NORMAL = "power1.png";
                public const string IMG_BTN_CLOSE_OVER = "power2.png";
                public const string IMG_BTN_CLOSE_PRESSED = "power3.png";
                public const string IMG_BTN_CLOSE_DISABLED = "power4.png";

                /// <summary>
                /// The PTZ exit button's four states, numbered 1 to 4 in the same order as the sets
                /// above.
                /// </summary>
                public const string IMG_BTN_PTZ_EXIT_NORMAL = "ptz_exit1.png";
                public const string IMG_BTN_PTZ_EXIT_OVER = "ptz_exit2.png";
                public const string IMG_BTN_PTZ_EXIT_PRESSED = "ptz_exit3.png";
                public const string IMG_BTN_PTZ_EXIT_DISABLED = "ptz_exit4.png";

                /// <summary>
                /// The constant names say PACP, but the files begin with PAC_parser. A caller
                /// receives only the string value, so renaming a constant does not affect which
                /// file is meant, while editing a string does.
                /// </summary>
                public const string IMG_BTN_PACP_NORMAL = "PAC_parser1.png";
                public const string IMG_BTN_PACP_OVER = "PAC_parser2.png";
                public const string IMG_BTN_PACP_PRESSED = "PAC_parser3.png";
                public const string IMG_BTN_PACP_DISABLED = "PAC_parser4.png";

                /// <summary>
                /// The values use the object_search stem while the constant names say SMART_SEARCH.
                /// Further down, the tooltip tokens keep SMART_SEARCH and OBJECT_SEARCH as two
                /// separate entries.
                /// </summary>
                public const string IMG_BTN_SMART_SEARCH_NORMAL = "object_search1";
                public const string IMG_BTN_SMART_SEARCH_OVER = "object_search2";
                public const string IMG_BTN_SMART_SEARCH_PRESSED = "object_search3";
                public const string IMG_BTN_SMART_SEARCH_DISABLED = "object_search4";

                /// <summary>
                /// From here on, most values are short camel-case tokens such as strAboutHeader
                /// rather than sentences. A token's prefix does not always match the constant's
                /// prefix. For example, STR_BTN_ACCEPT holds buttonAccept, and the STR_ prefix
                /// covers str, msg, label and other forms alike.
                /// </summary>
                public const string STR_DLG_ABOUT_HEADER = "strAboutHeader";
                public const string STR_DLG_ABOUT_CONTENT = "strAboutContent";
                public const string STR_BTN_ACCEPT = "buttonAccept";
                /// <summary>
                /// These four tokens cover server or client, each with and without the NVR ending.
                /// A similar server/remote split with NVR variants appears again in the
                /// current-user notices further down.
                /// </summary>
                public const string STR_SELTARO_SERVER = "stri3ProServer";
                public const string STR_SELTARO_CLIENT = "stri3ProClient";
                public const string STR_SELTARO_SERVER_NVR = "stri3ProServerNVR";
                public const string STR_SELTARO_CLIENT_NVR = "stri3ProClientNVR";
                /// <summary>
                /// Numbered information tokens: strSoftwareInfo1 to 3, followed by strCompanyInfo1
                /// to 4. Each series counts up from 1 with no gaps.
                /// </summary>
                public const string STR_DLG_ABOUT_SOFTWAREINFO1 = "strSoftwareInfo1";
                public const string STR_DLG_ABOUT_SOFTWAREINFO2 = "strSoftwareInfo2";
                public const string STR_DLG_ABOUT_SOFTWAREINFO3 = "strSoftwareInfo3";
                public const string STR_DLG_ABOUT_COMPANYINFO1 = "strCompanyInfo1";
                public const string STR_DLG_ABOUT_COMPANYINFO2 = "strCompanyInfo2";
                public const string STR_DLG_ABOUT_COMPANYINFO3 = "strCompanyInfo3";
                public const string STR_DLG_ABOUT_COMPANYINFO4 = "strCompanyInfo4";
                public const string STR_DLG_ABOUT_NOBROWSER = "strNoBrowser";
                public const string STR_DLG_ABOUT_BROWSER_ERROR = "strBrowserError";

                /// <summary>
                /// A single image name rather than a four-state set, so this camera bar image has
                /// no OVER, PRESSED or DISABLED variants.
                /// </summary>
                public const string IMG_BTN_CAMERA_BAR = "camera.png";

                /// <summary>
                /// Search-option tokens are named like controls: checkBox, label or groupBox,
                /// followed by a description. The constant names shorten these to CHK, LBL and GRP.
                /// </summary>
                public const string STR_CHK_INDIVIDUAL_SEARCH = "checkBoxIndividualSearch";
                public const string STR_CHK_KEY_FRAME_SEARCH = "checkBoxKeyFramesOnly";
                public const string STR_LBL_SEARCH_DELAY = "labelSearchDelay";
                public const string STR_LBL_SEARCH_SKIP = "labelSearchSkip";
                public const string STR_GRP_SEARCH_SOURCE = "groupBoxSearchSource";
                public const string STR_CHK_SEARCH_SOURCE_BACKUP = "checkBoxSearchSourceBackup";

                /// <summary>
                /// Each token is tabPage followed by the tab's name. STR_TAB_PAGE_RULER is the
                /// exception whose value, tabPageVirtualRuler, carries a word that its constant
                /// name lacks.
                /// </summary>
                public const string STR_TAB_PAGE_AUDIO = "tabPageAudio";
                public const string STR_TAB_PAGE_COMMUNICATION = "tabPageCommunication";
                public const string STR_TAB_PAGE_EMAIL = "tabPageEmail";
                public const string STR_TAB_PAGE_EMAP = "tabPageEmap";
                public const string STR_TAB_PAGE_HW = "tabPageHW";
                public const string STR_TAB_PAGE_IG = "tabPageIG";
                public const string STR_TAB_PAGE_INTELLIZONE = "tabPageIntelliZone";
                public const string STR_TAB_PAGE_IP_CAMERA = "tabPageIPCamera";
                public const string STR_TAB_PAGE_MINENIA = "tabPageMineNia";
                public const string STR_TAB_PAGE_VISIONCOUNT = "tabPageVisionCount";
                public const string STR_TAB_PAGE_LOG_RECORDS = "tabPageLogRecords";
                public const string STR_TAB_PAGE_MOTION = "tabPageMotion";
                public const string STR_TAB_PAGE_POS = "tabPagePOS";
                public const string STR_TAB_PAGE_RULER = "tabPageVirtualRuler";
                public const string STR_TAB_PAGE_SCHEDULE = "tabPageSchedule";
                public const string STR_TAB_PAGE_SITE_INFO = "tabPageSiteInfo";
                public const string STR_TAB_PAGE_STORAGE = "tabPageStorage";
                public const string STR_TAB_PAGE_SYSTEM = "tabPageSystem";
                public const string STR_TAB_PAGE_TEXT_OVERLAY = "tabPageTextOverlay";
                public const string STR_TAB_PAGE_USER_MANAGEMENT = "tabPageUserManagement";
                public const string STR_TAB_PAGE_VIDEO = "tabPageVideo";

                public const string STR_BTN_CM_SEARCH = "buttonCMSearch";
                /// <summary>
                /// Another tabPage token that sits outside the main tab block.
                /// STR_TAB_PAGE_SERVER_INFO, three lines further on, is one more. To find every
                /// tab, search for the STR_TAB_PAGE_ prefix rather than relying on the block above.
                /// </summary>
                public const string STR_TAB_PAGE_RECORDING_DISPLAY = "tabPageRecordingDisplay";

                /// <summary>
                /// Despite PATH in its name, this holds the token strHelpFilePath, not a file path.
                /// No actual path is stored in this class.
                /// </summary>
                public const string STR_HELP_FILE_PATH = "strHelpFilePath";
                public const string STR_TAB_PAGE_SERVER_INFO = "tabPageServerInfo";
                public const string STR_VOLUME_CONTROL_TILE = "strVolumeControlTitle";

                public const string STR_VOLUME_CONTROL_MUTE = "strVolumeControlMute";

                /// <summary>
                /// Page and mode tokens. STR_LBL_SEARCH_MODE and STR_LBL_LIVE_MODE hold
                /// str-prefixed values even though their names say LBL.
                /// </summary>
                public const string STR_PAGE_ADVANCE = "strPageAdvance";
                public const string STR_PAGE_IMAGE = "strPageImage";
                public const string STR_PAGE_PAC = "strPagePAC";
                public const string STR_LBL_SEARCH_MODE = "strSearchMode";
                public const string STR_LBL_LIVE_MODE = "strLiveMode";
                /// <summary>
                /// Message tokens mostly come in pairs: a message token and a second token with the
                /// same text plus Title. This lets the body and the caption of a prompt each be
                /// found by a matching name.
                /// </summary>
                public const string STR_MSG_SELECT_SEARCH_AREA = "msgSelectSearchArea";
                public const string STR_MSG_SELECT_SEARCH_AREA_TITLE = "msgSelectSearchAreaTitle";
                public const string STR_MSG_PASSWORD_MATCH = "msgPasswordMatch";
                public const string STR_MSG_PASSWORD_MATCH_TITLE = "msgPasswordMatchTitle";
                /// <summary>
                /// STR_MSG_NO_LOG_FILE_CREATED sits between the select-log-file message and its
                /// title, and has no Title constant of its own.
                /// </summary>
                public const string STR_MSG_SELECT_LOG_FILE = "msgSelectLogFile";
                public const string STR_MSG_NO_LOG_FILE_CREATED = "msgNoLogFileCreated";
                public const string STR_MSG_SELECT_LOG_FILE_TITLE = "msgSelectLogFileTitle";
                public const string STR_MSG_FAIL_ADD_IP_CAM = "msgFailAddIPCam";
                public const string STR_MSG_FAIL_ADD_IP_CAM_TITLE = "msgFailAddIPCamTitle";
                /// <summary>
                /// This removal message has no Title counterpart of its own. The nearest title
                /// token belongs to the add message above it.
                /// </summary>
                public const string STR_MSG_FAIL_REMOVE_IP_CAM = "msgFailRemoveIPCam";
                public const string STR_MSG_FAIL_INIT = "msgFailInit";
                public const string STR_MSG_FAIL_INIT_TITLE = "msgFailInitTitle";

                /// <summary>
                /// A playback checkbox token, placed apart from the search checkboxes near the top
                /// of the class.
                /// </summary>
                public const string STR_CHK_REAL_TIME_PLAYBACK = "checkBoxRealTimePlayback";

                /// <summary>
                /// Menu tokens in this block all start with menuItem. The remote menu tokens
                /// further down, beginning at STR_MENUITEM_REMOTE_EXIT, start with strMenuItem
                /// instead, so a pattern search over menu tokens must allow for both.
                /// </summary>
                public const string STR_MENUITEM_FILE = "menuItemFile";
                public const string STR_MENUITEM_EDIT = "menuItemEdit";
                public const string STR_MENUITEM_VIEW = "menuItemView";
                public const string STR_MENUITEM_VIEW_DEFAULT = "menuItemViewDefault";
                public const string STR_MENUITEM_RESET_DIGITAL = "menuItemResetDigital";
                public const string STR_MENUITEM_TOOL = "menuItemTool";
                public const string STR_MENUITEM_HELP = "menuItemHelp";

                public const string STR_MENUITEM_EXIT = "menuItemExit";
                public const string STR_MENUITEM_MINIMIZE = "menuItemMinimize";
                public const string STR_MENUITEM_SIMPLE_MODE = "menuItemSimpleMode";
                public const string STR_MENUITEM_ADVANCE_MODE = "menuItemAdvanceMode";
                public const string STR_MENUITEM_TREE_MODE = "menuItemTreeMode";
                /// <summary>
                /// STR_MENUITEM_DIVISIONS holds menuItemDIV. Each numbered division token below is
                /// that value followed by a count; for example, menuItemDIV followed by 16 gives
                /// menuItemDIV16.
                /// </summary>
                public const string STR_MENUITEM_DIVISIONS = "menuItemDIV";
                public const string STR_MENUITEM_SYSTEMSTATISTICS = "menuItemSystemStatistics";
                public const string STR_MENUITEM_SETUP = "menuItemSetup";
                public const string STR_MENUITEM_ROTATE = "menuItemRotate";
                public const string STR_MENUITEM_BACKUP = "menuItemBackup";
                public const string STR_MENUITEM_SCHEDULE_BACKUP = "menuItemScheduleBackup";
                public const string STR_MENUITEM_VIRTUAL_KEYBOARD = "menuItemVirtualKeyboard";
                public const string STR_MENUITEM_DELETE_TEMP_FILE = "menuItemDeleteTempFile";

                public const string STR_MENUITEM_HELP_INDEX = "menuItemHelpIndex";
                public const string STR_MENUITEM_ABOUT = "menuItemAbout";
                public const string STR_MENUITEM_EMAP_VIEWER = "menuItemEmapViewer";
                public const string STR_OBJECT_SEARCH_CAPTION = "strObjectSearchCaption";

                public const string STR_MENUITEM_CAMERA = "menuItemCamera";
                public const string STR_MENUITEM_CAMERA_FROM_TO = "menuItemCameraFromTo";
                public const string STR_MENUITEM_SPOT_OUT = "menuItemSpotOut";
                /// <summary>
                /// The division counts present are 1, 4, 6, 9, 10, 13, 16, 25, 36 and 64. They are
                /// not in numeric order in this file: live-mode items sit between them, and 25
                /// comes after 64.
                /// </summary>
                public const string STR_MENUITEM_DIV1 = "menuItemDIV1";
                public const string STR_MENUITEM_DIV4 = "menuItemDIV4";
                public const string STR_MENUITEM_DIV6 = "menuItemDIV6";
                public const string STR_MENUITEM_DIV9 = "menuItemDIV9";
                public const string STR_MENUITEM_DIV10 = "menuItemDIV10";
                public const string STR_MENUITEM_DIV13 = "menuItemDIV13";
                public const string STR_MENUITEM_DIV16 = "menuItemDIV16";
                public const string STR_MENUITEM_REAL_TIME_LIVE_MODE = "menuItemRealTimeLiveMode";
                public const string STR_MENUITEM_DIV36 = "menuItemDIV36";
                public const string STR_MENUITEM_DIV64 = "menuItemDIV64";
                public const string STR_MENUITEM_LIVE_MODE = "menuItemLiveMode";
                public const string STR_MENUITEM_DIV25 = "menuItemDIV25";
                public const string STR_MENUITEM_VIEW_LIVE_CAPTURE_MODE = "menuItemViewLiveCaptureMode";
                public const string STR_MENUITEM_VIEW_SEARCH_MODE = "menuItemViewSearchMode";
                public const string STR_MENUITEM_UPDATE = "menuItemUpdate";

                /// <summary>
                /// Bar names use a capitalised Bar_ form with underscores, unlike the camel-case
                /// tokens around them.
                /// </summary>
                public const string STR_ADVANCE_TOOLS_BAR = "Bar_Advance_Tools";
                public const string STR_ARCHIVES_BAR = "Bar_Archives";
                public const string STR_PTZ_BAR = "Bar_PTZ_Control";
                public const string STR_CAMERA_SENSOR_CONTROL_BAR = "Bar_Camera_Sensor_Control";
                /// <summary>
                /// One caption token shared in name by the two confirm-form error tokens for logout
                /// and exit. The three time-zone tokens that follow have one title and two bodies.
                /// </summary>
                public const string STR_MSG_CONFIRM_FORM_CAPTION = "msgConfirmFormCaption";
                public const string STR_MSG_CONFIRM_FORM_LOGOUT_ERROR = "msgConfirmFormLogoutError";
                public const string STR_MSG_CONFIRM_FORM_EXIT_ERROR = "msgConfirmFormExitError";
                public const string STR_MSG_TIME_ZONE_CHANGED_TITLE = "msgTimeZoneChangedTitle";
                public const string STR_MSG_TIME_ZONE_RESTART_SERVER = "msgTimeZoneRestartServer";
                public const string STR_MSG_TIME_ZONE_FORMAT_WARNING = "msgTimeZoneFormatWarning";
                public const string STR_MSG_LOGOUT_NOTICE = "msgLogoutNotice";
                public const string STR_MSG_LOGOUT_NOTICE_TITLE = "msgLogoutNoticeTitle";

                /// <summary>
                /// The four storage-state tokens are listed together with the single
                /// STR_STORAGE_TITLE after them. The value of STR_STORAGE_NOT_RECORDING_DATA ends
                /// in NotRecording, without the Data word from its constant name.
                /// </summary>
                public const string STR_STORAGE_STOP_RECORDING = "strStorageStopRecording";
                public const string STR_STORAGE_OVERWRITE_DATA = "strStorageOverwriteData";
                public const string STR_STORAGE_NOT_RECORDING_DATA = "strStorageNotRecording";
                public const string STR_STORAGE_IS_ALLOCATING = "strStorageIsAllocating";
                public const string STR_STORAGE_TITLE = "strStorageTitle";

                /// <summary>
                /// The exit confirmation pair ends in Msg and Cap instead of the message/Title
                /// pattern used by most pairs in this class.
                /// </summary>
                public const string STR_EXIT_CONFIRM_MESSAGE = "strExitConfirmMsg";
                public const string STR_EXIT_CONFIRM_CAPTION = "strExitConfirmCap";
                public const string STR_MSG_SELECT_CHANNEL_PLAY = "msgSelectChannelPlay";
                public const string STR_MSG_SELECT_CHANNEL_PLAY_TITLE = "msgSelectChannelPlayTitle";
                /// <summary>
                /// The title for the data-collector message starts with str rather than msg and
                /// drops the message's wording, so its name does not follow the pair pattern.
                /// </summary>
                public const string STR_MSG_CANNOT_FIND_DATA_COLLECTOR = "msgCannotFindDataCollector";
                public const string STR_DATA_COLLECTOR_TITLE = "strDataCollectorTitle";

                /// <summary>
                /// Group box tokens for camera, sensor and control, all in the groupBox form.
                /// </summary>
                public const string STR_GRP_CAMERA = "groupBoxCamera";
                public const string STR_GRP_SENSOR = "groupBoxSensor";
                public const string STR_GRP_CONTROL = "groupBoxControl";

                /// <summary>
                /// Label tokens. STR_LBL_USER holds labelUserName, so the value carries a word the
                /// constant name does not.
                /// </summary>
                public const string STR_LBL_USER = "labelUserName";
                public const string STR_LBL_LOCATION = "labelLocation";
                public const string STR_LBL_SITE_ID = "labelSiteID";

                public const string STR_LBL_SEARCH_TIME = "labelSearchTime";

                public const string STR_MSG_RESTART_SERVER = "msgRestartSever";
                public const string STR_MSG_RESTART_SERVER_TITLE = "msgRestartSeverTitle";

                /// <summary>
                /// The exit-server, select-channel and delete-temp-folder prompts each follow the X
                /// and X_TITLE pattern, with the title value equal to the message value plus Title.
                /// </summary>
                public const string STR_MSG_EXIT_SERVER = "msgExitServer";
                public const string STR_MSG_EXIT_SERVER_TITLE = "msgExitServerTitle";

                public const string STR_MSG_SELECT_CHANNEL = "msgSelectChannel";
                public const string STR_MSG_SELECT_CHANNEL_TITLE = "msgSelectChannelTitle";
                public const string STR_MSG_DELETE_TEMP_FOLDER = "msgDeleteTempFolder";
                public const string STR_MSG_DELETE_TEMP_FOLDER_TITLE = "msgDeleteTempFolderTitle";

                /// <summary>
                /// Mode captions form a grid of server and remote against live, setup, search
                /// default and search source, eight tokens in all. The two backup search tokens
                /// below add one more mode per side, making ten.
                /// </summary>
                public const string STR_SERVER_LIVE_MODE = "strServerLiveMode";
                public const string STR_SERVER_SETUP_MODE = "strServerSetupMode";
                public const string STR_SERVER_SEARCH_DEFAULT_MODE = "strServerSearchDefaultMode";
                public const string STR_SERVER_SEARCH_SOURCE_MODE = "strServerSearchSourceMode";

                public const string STR_REMOTE_LIVE_MODE = "strRemoteLiveMode";
                public const string STR_REMOTE_SETUP_MODE = "strRemoteSetupMode";
                public const string STR_REMOTE_SEARCH_DEFAULT_MODE = "strRemoteSearchDefaultMode";
                public const string STR_REMOTE_SEARCH_SOURCE_MODE = "strRemoteSearchSourceMode";
                public const string STR_SERVER_BACKUP_SEARCH_MODE = "strServerBackupSeachMode";
                public const string STR_REMOTE_BACKUP_SEARCH_MODE = "strRemoteBackupSeachMode";

                /// <summary>
                /// All tooltip tokens begin with strTooltip. This first group covers the live,
                /// search, setup, log out, log in, panic and PACDM buttons.
                /// </summary>
                public const string STR_TOOLTIP_BUTTON_LIVE_MODE = "strTooltipLiveMode";
                public const string STR_TOOLTIP_BUTTON_SEARCH_MODE = "strTooltipSearchMode";
                public const string STR_TOOLTIP_BUTTON_SETUP_MODE = "strTooltipSetupMode";
                public const string STR_TOOLTIP_BUTTON_LOG_OUT = "strTooltipLogOut";
                public const string STR_TOOLTIP_BUTTON_LOG_IN = "strTooltipLogin";
                public const string STR_TOOLTIP_BUTTON_PANIC = "strTooltipPanic";
                public const string STR_TOOLTIP_BUTTON_PACDM = "strTooltipPacDM";

                /// <summary>
                /// One tooltip per multi-view layout, for 4, 6, 9, 10, 13, 16, 25, 36 and 64 views.
                /// These are the same counts as the division menu items, except that there is no
                /// tooltip for a single view.
                /// </summary>
                public const string STR_TOOLTIP_BUTTON_4LIVE = "strTooltip4Live";
                public const string STR_TOOLTIP_BUTTON_6LIVE = "strTooltip6Live";
                public const string STR_TOOLTIP_BUTTON_9LIVE = "strTooltip9Live";
                public const string STR_TOOLTIP_BUTTON_10LIVE = "strTooltip10Live";
                public const string STR_TOOLTIP_BUTTON_13LIVE = "strTooltip13Live";
                public const string STR_TOOLTIP_BUTTON_16LIVE = "strTooltip16Live";
                public const string STR_TOOLTIP_BUTTON_25LIVE = "strTooltip25Live";
                public const string STR_TOOLTIP_BUTTON_36LIVE = "strTooltip36Live";
                public const string STR_TOOLTIP_BUTTON_64LIVE = "strTooltip64Live";

                public const string STR_TOOLTIP_BUTTON_2WAY_AUDIO = "strTooltip2wayAudio";
                public const string STR_TOOLTIP_BUTTON_FSLIVE = "strTooltipFSLive";
                public const string STR_TOOLTIP_BUTTON_ROTATE_LIVE = "strTooltipRotateLive";
                public const string STR_TOOLTIP_BUTTON_DMA_LIVE = "strTooltipDMALive";
                public const string STR_TOOLTIP_PANORAMA = "strTooltipPanorama";
                public const string STR_TOOLTIP_DUMP_FORM = "strTooltipDumpForm";

                /// <summary>
                /// Playback control tooltips: stop, play forward and back, step forward and back,
                /// and jump to start or end. These are followed by tooltips for the three playback
                /// checkboxes.
                /// </summary>
                public const string STR_TOOLTIP_SEARCH_STOP = "strTooltipSearchStop";
                public const string STR_TOOLTIP_SEARCH_PLAYFW = "strTooltipSearchPlayFW";
                public const string STR_TOOLTIP_SEARCH_PLAYBW = "strTooltipSearchPlayBW";
                public const string STR_TOOLTIP_SEARCH_STEPFW = "strTooltipSearchStepFW";
                public const string STR_TOOLTIP_SEARCH_JUMPEND = "strTooltipSearchJumpEnd";
                public const string STR_TOOLTIP_SEARCH_STEPBW = "strTooltipSearchStepBW";
                public const string STR_TOOLTIP_SEARCH_JUMP_START = "strTooltipSearchJumpStart";
                public const string STR_TOOLTIP_INDIVIDUAL_SEARCH = "strTooltipIndividualSearch";
                public const string STR_TOOLTIP_KEY_FRAMES_ONLY = "strTooltipKeyFramesOnly";
                public const string STR_TOOLTIP_REALTIME_PLAYBACK = "strTooltipRealTimePlayback";

                /// <summary>
                /// Search view tool tooltips. The display switch has two separate tokens, one for
                /// switching to FS and one for switching from it.
                /// </summary>
                public const string STR_TOOLTIP_SEARCH_RESIZE = "strTooltipSearchResize";
                public const string STR_TOOLTIP_SEARCH_LAYOUT = "strTooltipSearchLayout";
                public const string STR_TOOLTIP_SEARCH_REFRESH = "strTooltipSearchRefresh";
                public const string STR_TOOLTIP_SEARCH_ZOOM = "strTooltipSearchZoom";
                public const string STR_TOOLTIP_SEARCH_PRINT = "strTooltipSearchPrint";
                public const string STR_TOOLTIP_SEARCH_AUDIO = "strTooltipSearchAudio";
                public const string STR_TOOLTIP_SEARCH_BOOKMARK = "strTooltipSearchBookMark";
                public const string STR_TOOLTIP_SEARCH_DISPLAY_SWITCH_FROM_FS = "strTooltipSearchDisplaySwitchFromFS";
                public const string STR_TOOLTIP_SEARCH_DISPLAY_SWITCH_TO_FS = "strTooltipSearchDisplaySwitchToFS";

                /// <summary>
                /// Thirteen image-adjustment tooltips. Brightness, contrast and gamma correction
                /// each have an up and a down token, deskew has left and right, and smooth,
                /// sharpness, noise reduction, rotation and undo have one token each.
                /// </summary>
                public const string STR_TOOLTIP_BRIGHTNESS_UP = "strTooltipBrightnessUp";
                public const string STR_TOOLTIP_BRIGHTNESS_DOWN = "strTooltipBrightnessDown";
                public const string STR_TOOLTIP_CONTRAST_UP = "strTooltipContrastUp";
                public const string STR_TOOLTIP_CONTRAST_DOWN = "strTooltipContrastDown";
                public const string STR_TOOLTIP_SMOOTH = "strTooltipSmooth";
                public const string STR_TOOLTIP_SHARPNESS = "strTooltipSharpness";
                public const string STR_TOOLTIP_NOISE_REDUCTION = "strTooltipNoiseReduction";
                public const string STR_TOOLTIP_GAMMA_CORRECTION_UP = "strTooltipGammaCorrectionUp";
                public const string STR_TOOLTIP_GAMMA_CORRECTION_DOWN = "strTooltipGammaCorrectionDown";
                public const string STR_TOOLTIP_ROTATION = "strTooltipRotation";
                public const string STR_TOOLTIP_UNDO = "strTooltipUndo";
                public const string STR_TOOLTIP_DESKEW_LEFT = "strTooltipDeskewLeft";
                public const string STR_TOOLTIP_DESKEW_RIGHT = "strTooltipDeskewRight";

                /// <summary>
                /// Search-type tooltips. Index search has three tokens, one each for panel, grid
                /// and mesh.
                /// </summary>
                public const string STR_TOOLTIP_CSM_SEARCH = "strTooltipCSMSearch";
                public const string STR_TOOLTIP_SMART_SEARCH = "strTooltipSmartSearch";
                public const string STR_TOOLTIP_OBJECT_SEARCH = "strTooltipObjectSearch";
                public const string STR_TOOLTIP_OBJECT_SEARCH_OUTPUT = "strTooltipObjectSearchOutPut";
                public const string STR_TOOLTIP_INDEX_SEARCH_PANEL = "strTooltipIndexSearchPanel";
                public const string STR_TOOLTIP_INDEX_SEARCH_GRID = "strTooltipIndexSearchGrid";
                public const string STR_TOOLTIP_INDEX_SEARCH_MESH = "strTooltipIndexSearchMesh";
                public const string STR_TOOLTIP_POS = "strTooltipPOS";
                public const string STR_TOOLTIP_OBJECT_COUNT = "strTooltipObjectCount";
                public const string STR_TOOLTIP_CARD_ACCESS = "strTooltipCardAccess";
                public const string STR_TOOLTIP_ATM = "strTooltipATM";
                /// <summary>
                /// Tooltips for generic form buttons: load, save, help, OSK and default.
                /// </summary>
                public const string STR_TOOLTIP_LOAD_BUTTON = "strTooltipLoadButton";
                public const string STR_TOOLTIP_SAVE_BUTTON = "strTooltipSaveButton";
                public const string STR_TOOLTIP_HELP_BUTTON = "strTooltipHelpButton";
                public const string STR_TOOLTIP_OSK_BUTTON = "strTooltipOSKButton";
                public const string STR_TOOLTIP_DEFAULT_BUTTON = "strTooltipDefaultButton";
                /// <summary>
                /// This tooltip belongs with the four CARD_ACCESS_LIVE image names defined further
                /// down.
                /// </summary>
                public const string STR_TOOLTIP_BTN_CARD_ACCESS_LIVE = "strTooltipCardAccessLive";

                /// <summary>
                /// Form title tokens starting with frm, unlike the str and msg tokens around them.
                /// </summary>
                public const string STR_FRM_INDEX_SEARCH = "frmIndexSearch";
                public const string STR_FRM_ABOUT_TITLE = "frmAboutTitle";

                /// <summary>
                /// Two login failure message tokens, followed by a single title token.
                /// </summary>
                public const string STR_MSG_CANNOT_CONNECT = "msgCannotConnect";
                public const string STR_MSG_WRONG_USER_PASS = "msgWrongUserPass";
                public const string STR_MSG_LOGIN_FAILED_TITLE = "msgLoginFailedTitle";

                public const string STR_SEARCH_OFFLINE = "strSearchOffline";

                /// <summary>
                /// Current-user notices cover a changed or deleted user on the server side and the
                /// remote side, plus NVR variants of both. Only the non-NVR sides have title
                /// tokens, TITLE_SERVER and TITLE_REMOTE. In the NVR block, remote is listed before
                /// server.
                /// </summary>
                public const string STR_CURRENT_USER_CHANGED_SERVER = "strCurrentUserChangedServer";
                public const string STR_CURRENT_USER_DELETED_SERVER = "strCurrentUserDeletedServer";
                public const string STR_CURRENT_USER_CHANGED_TITLE_SERVER = "strCurrentUserChangedTitleServer";
                public const string STR_CURRENT_USER_CHANGED_REMOTE = "strCurrentUserChangedRemote";
                public const string STR_CURRENT_USER_DELETED_REMOTE = "strCurrentUserDeletedRemote";
                public const string STR_CURRENT_USER_CHANGED_TITLE_REMOTE = "strCurrentUserChangedTitleRemote";
                public const string STR_CURRENT_USER_CHANGED_REMOTE_NVR = "strCurrentUserChangedRemoteNVR";
                public const string STR_CURRENT_USER_DELETED_REMOTE_NVR = "strCurrentUserDeletedRemoteNVR";
                public const string STR_CURRENT_USER_CHANGED_SERVER_NVR = "strCurrentUserChangedServerNVR";
                public const string STR_CURRENT_USER_DELETED_SERVER_NVR = "strCurrentUserDeletedServerNVR";

                /// <summary>
                /// Three tokens for the server disconnecting a remote: a message, a
                /// login-disconnect notice and one title.
                /// </summary>
                public const string STR_SERVER_DISCONNECT_REMOTE_MSG = "strServerDisconnectRemoteMsg";
                public const string STR_SERVER_LOGIN_DISCONNECT_REMOTE = "strServerLoginDisconnectRemote";
                public const string STR_SERVER_DISCONNECT_REMOTE_TITLE = "strServerDisconnectRemoteTitle";

                /// <summary>
                /// Messages about a server turning a remote away or shutting down.
                /// STR_SERVER_EXIT_TITLE lacks the MSG_ infix in its name but holds a msg-prefixed
                /// token.
                /// </summary>
                public const string STR_MSG_SERVER_DISCONNECT_REMOTE = "msgServerDisconnectRemote";
                public const string STR_MSG_SERVER_IN_SETUP_MODE = "msgServerInSetupMode";
                public const string STR_MSG_SERVER_MAX_REMOTE = "msgServerMaxRemote";
                public const string STR_MSG_SERVER_DIFFERENT_MODE = "msgServerDifferentMode";
                public const string STR_MSG_REMOTE_OLD_VERSION = "msgRemoteOldVerison";
                public const string STR_MSG_SERVER_EXIT = "msgServerExit";
                public const string STR_SERVER_EXIT_TITLE = "msgServerExitTitle";
                public const string STR_WARNING_REMOTE_CONNECTING = "msgWarningRemoteConnecting";

                /// <summary>
                /// Body and title pair for the network storage local drive message.
                /// </summary>
                public const string STR_MSG_NETWORK_STORAGE_LOCAL_DRIVE = "msgNetworkStorageLocalDrive";
                public const string STR_MSG_NETWORK_STORAGE_LOCAL_DRIVE_TITLE = "msgNetworkStorageLocalDriveTitle";

                /// <summary>
                /// STR_MSG_EXIT_REMOTE and its title hold str-prefixed tokens even though the
                /// constant names say MSG.
                /// </summary>
                public const string STR_MSG_EXIT_REMOTE = "strExitRemoteMsg";
                public const string STR_MSG_EXIT_REMOTE_TITLE = "strExitRemoteTitle";
                public const string STR_LBL_COMMUNICATION_NOTE = "strLblCommunicationNote";
                /// <summary>
                /// The initializer is split across two lines only for width; it is a single
                /// constant like the others.
                /// </summary>
                public const string STR_MSG_STOP_PLAYBACK_BEFORE_CHANGE_ACTIVE_SERVER =
                    "strStopPlaybackBeforeChangeActiveServerMsg";

                /// <summary>
                /// The title value is the message token above with Title appended.
                /// </summary>
                public const string STR_MSG_STOP_PLAYBACK_BEFORE_CHANGE_ACTIVE_SERVER_TITLE =
                    "strStopPlaybackBeforeChangeActiveServerMsgTitle";
                /// <summary>
                /// A standalone storage note token, followed by the server ID warning and its
                /// title.
                /// </summary>
                public const string STR_STORAGE_NOTE = "strStorageNote";
                public const string STR_SERVER_ID_WARNING = "strServerIDWarning";
                public const string STR_SERVER_ID_WARNING_TITLE = "strServerIDWarningTitle";

                /// <summary>
                /// Body and title pair for the log view export warning.
                /// </summary>
                public const string STR_LOG_VIEW_EXPORT_WARNING_MSG = "strLogViewExportWarningMsg";
                public const string STR_LOG_VIEW_EXPORT_WARNING_TITLE = "strLogViewExportWarningTitle";
                /// <summary>
                /// Backup warnings for exiting, disconnecting all and disconnecting one. They are
                /// followed by one disconnect-server title token.
                /// </summary>
                public const string STR_WARNING_BACKUP_EXIT_MSG = "msgWarningBackupExit";
                public const string STR_WARNING_BACKUP_DIS_ALL_MSG = "msgWarningBackupDisAll";
                public const string STR_WARNING_BACKUP_DIS_ONE_MSG = "msgWarningBackupDisOne";
                public const string STR_DISCONNECT_SERVER_TITLE = "msgDisconnectServerTitle";
                /// <summary>
                /// The title constant ends in TITLE_MSG, and its value is the message token plus
                /// Title.
                /// </summary>
                public const string STR_WARNING_EXIT_SERVER_MSG = "msgWarningExitServer";
                public const string STR_WARNING_EXIT_SERVER_TITLE_MSG = "msgWarningExitServerTitle";
                public const string STR_WARNING_BACKUP_CREATING_MSG = "msgWarningBackupCreating";
                /// <summary>
                /// Body and title pair for a print image error.
                /// </summary>
                public const string STR_PRINT_IMAGE_ERROR_MSG = "msgPrintImageError";
                public const string STR_PRINT_IMAGE_ERROR_TITLE_MSG = "msgPrintImageErrorTitle";

                /// <summary>
                /// A general search-source conflict pair, followed by three more specific conflict
                /// messages (object search, viewing backup, closing backup) that have no titles of
                /// their own.
                /// </summary>
                public const string STR_SEARCH_SOURCE_CONFLICT_MSG = "msgSearchSourceConflict";
                public const string STR_SEARCH_SOURCE_CONFLICT_TITLE_MSG = "msgSearchSourceConflictTitle";
                public const string STR_SEARCH_SRC_CONFLICT_OBJ_MSG = "msgSearchSrcConflictObj";
                public const string STR_SEARCH_SRC_CONFLICT_VIEW_BACKUP_MSG = "msgSearchSrcConflictViewBackup";
                public const string STR_SEARCH_SRC_CONFLICT_CLOSE_BACKUP_MSG = "msgSearchSrcConflictCloseBackup";

                /// <summary>
                /// Remote menu tokens start with strMenuItem, unlike the menuItem tokens earlier in
                /// the class.
                /// </summary>
                public const string STR_MENUITEM_REMOTE_EXIT = "strMenuItemRemoteExit";
                public const string STR_MENUITEM_DISABLE_ALL = "strMenuItemDisableAll";
                public const string STR_MENUITEM_REMOTE_MINIMIZE = "strMenuItemRemoteMinimize";

                /// <summary>
                /// Connection progress tokens: a title, a message, and labels for the server IP and
                /// the username.
                /// </summary>
                public const string STR_CONNECTING_PROGRESS_TITLE = "strConnectingProgressTitle";
                public const string STR_CONNECTING_PROGRESS_MSG = "strConnectingProgressMsg";
                public const string STR_CONNECTING_PROGRESS_SERVER_IP = "strConnectingProgressServerIP";
                public const string STR_CONNECTING_PROGRESS_USERNAME = "strConnectingProgressUsername";

                /// <summary>
                /// Control tokens for a server entry form. STR_LABEL_PASSWORD_INFO holds
                /// labelServerPassword and STR_LABEL_MAIN_CONTROL_PORT_INFO holds
                /// labelServerMainPort, so the values name the server where the constant names do
                /// not.
                /// </summary>
                public const string STR_CHECKBOX_CONNECT_WHEN_SYSTEM_START = "checkBoxConnectWhenSystemStart";
                public const string STR_LABEL_SERVER_ID_INFO = "labelServerID";
                public const string STR_LABEL_SERVER_NAME_INFO = "labelServerName";
                public const string STR_LABEL_PASSWORD_INFO = "labelServerPassword";
                public const string STR_LABEL_MAIN_CONTROL_PORT_INFO = "labelServerMainPort";

                /// <summary>
                /// Add/update server form tokens. The main port and duplicate server IP messages
                /// each have a title partner.
                /// </summary>
                public const string STR_ADD_UPDATE_SERVER_FORM_TITLE = "strAddUpdateServerFormTitle";
                public const string STR_DEFAULT_SERVER_NAME_INFO = "strDefaultServerNameInfo";
                public const string STR_ADD_UPDATE_TITLE = "strAddUpdateTitle";
                public const string STR_UPDATE_WARNING_MSG = "strUpdateWarningMsg";
                public const string STR_SERVER_INFO_MSG = "strServerInfoMsg";
                public const string STR_MAIN_PORT_MSG = "strMainPortMsg";
                public const string STR_MAIN_PORT_TITLE = "strMainPortTitle";
                public const string STR_DUPLICATE_SERVER_IP_MSG = "strDuplicateServerIPMsg";
                public const string STR_DUPLICATE_SERVER_IP_TITLE = "strDuplicateServerIPTitle";
                /// <summary>
                /// Body and title pair for the PAC DB download message. Here the title constant is
                /// listed first.
                /// </summary>
                public const string STR_PAC_DB_DOWNLOAD_TITLE = "strPACDBDownloadTitle";
                public const string STR_PAC_DB_DOWNLOAD_MSG = "strPACDBDownloadMsg";

                /// <summary>
                /// Setup warning pairs for several features appear in this part of the class, each
                /// a _TITLE token plus its warning. The IG pair starts the run, and a VSC pair
                /// comes after the email tokens.
                /// </summary>
                public const string STR_IG_SETUP_WARNING_TITLE = "strIGSetupWarningTitle";
                public const string STR_IG_SETUP_WARNING = "strIGSetupWarning";

                public const string STR_SOLBENEX_SETUP_WARNING_TITLE = "strSOLBENEXSetupWarningTitle";
                public const string STR_SOLBENEX_SETUP_WARNING = "strSOLBENEXSetupWarning";
                /// <summary>
                /// The backup email message and title come first. The sender, receiver, SMTP and
                /// port messages are then listed before a single STR_WARNING_MSG_TITLE token.
                /// </summary>
                public const string STR_BACKUP_EMAIL_MESSAGE = "strBackupEmailMessage";
                public const string STR_BACKUP_EMAIL_TITLE = "strBackupEmailTitle";
                public const string STR_SENDER_EMAIL_MSG = "strSenderEmailMsg";
                public const string STR_RECEIVER_EMAIL_MSG = "strReceiverEmailMsg";
                public const string STR_SMTP_MSG = "strSMTPMsg";
                public const string STR_PORT_MSG = "strPortMsg";
                public const string STR_WARNING_MSG_TITLE = "strWarningMsgTitle";

                public const string STR_VSC_SETUP_WARNING_TITLE = "strVSCSetupWarningTitle";
                public const string STR_VSC_SETUP_WARNING = "strVSCSetupWarning";

                /// <summary>
                /// Hardware report tokens: CPU speed, RAM, video memory and video chipset. These
                /// are followed by upgrade-recommended and meets-minimum outcomes, which share one
                /// upgrade title in name.
                /// </summary>
                public const string STR_LICENSE_REMINDING = "strAboutLicenseReminding";
                public const string STR_CPU_SPEED = "strCPUSpeed";
                public const string STR_RAM = "strRam";
                public const string STR_VIDEO_MEMORY = "strVideoMemory";
                public const string STR_VIDEO_CHIPSET = "strVideoChipset";
                public const string STR_UPGRADE_RECOMMENDED = "strUpgradeRecommended";
                public const string STR_MEET_MINIMUM_HW = "strMeetMinimumHW";
                public const string STR_UPGRADE_TITLE = "strUpgradeTitle";

                /// <summary>
                /// A connection failure token with no title constant alongside it.
                /// </summary>
                public const string STR_CONNECT_NVRSERVER_FAILED = "strConnectNVRServerFailed";

                public const string STR_MISSING_HASP_KEY = "strMissingHaspKey";

                /// <summary>
                /// Card access live button images in the usual four-state order, using the
                /// CardAccess stem and .png files.
                /// </summary>
                public const string IMG_BTN_CARD_ACCESS_LIVE_NORMAL = "CardAccess1.png";
                public const string IMG_BTN_CARD_ACCESS_LIVE_OVER = "CardAccess2.png";
                public const string IMG_BTN_CARD_ACCESS_LIVE_PRESSED = "CardAccess3.png";
                public const string IMG_BTN_CARD_ACCESS_LIVE_DISABLED = "CardAccess4.png";

                public const string STR_EXPIRED_HASP_KEY = "strExpiredHaspKey";
                public const string STR_EXPIRATION_ALERT_INFO = "strExpirationAlertInfo";
                /// <summary>
                /// This pair uses Title and Content endings instead of the Msg/Title endings common
                /// elsewhere.
                /// </summary>
                public const string STR_DWM_RUNNING_MSG_TITLE = "strDWMRunningMsgTitle";
                public const string STR_DWM_RUNNING_MSG_CONTENT = "strDWMRunningMsgContent";

                public const string ABOUT_FORM_WEBSITE = "www.pelbetro.example";

                /// <summary>
                /// From here on, the values are literal display names rather than tokens. Each
                /// edition has four names: PRODUCT_NAME, MAINFORM_TEXT, SERVER_NAME and
                /// REMOTE_NAME. The server and remote names are the form text followed by " Server"
                /// or " Remote". With no suffix this is the base edition; _LITE, _ULTRA_LITE, and
                /// the same three with _NVR, make six editions and 24 names.
                /// </summary>
                public const string PRODUCT_NAME = "SRX-PRO";
                public const string MAINFORM_TEXT = "SRX-Pro";
                public const string SERVER_NAME = "SRX-Pro Server";
                public const string REMOTE_NAME = "SRX-Pro Remote";
                /// <summary>
                /// Executable names are given without a file extension. Only the base edition
                /// defines executable names and the two backup labels; no other edition in this
                /// class has its own.
                /// </summary>
                public const string SERVER_EXE_FILENAME = "pelbetro_server";
                public const string REMOTE_EXE_FILENAME = "pelbetro_remote";
                public const string STR_ENCRYPTED_BACKUP = "pelbetro Compression";
                public const string STR_BACKUP_CLIP_I3_DVR = "PELBETRO";

                /// <summary>
                /// Same four-name shape as the base edition. For example, MAINFORM_TEXT_LITE
                /// followed by " Server" is exactly SERVER_NAME_LITE.
                /// </summary>
                public const string PRODUCT_NAME_LITE = "SRX-PRO LITE";
                public const string MAINFORM_TEXT_LITE = "SRX-Pro Lite";
                public const string SERVER_NAME_LITE = "SRX-Pro Lite Server";
                public const string REMOTE_NAME_LITE = "SRX-Pro Lite Remote";

                /// <summary>
                /// The ultra lite edition adds one more word to the lite names, again with the "
                /// Server" and " Remote" endings on the form text.
                /// </summary>
                public const string PRODUCT_NAME_ULTRA_LITE = "SRX-PRO ULTRA LITE";
                public const string MAINFORM_TEXT_ULTRA_LITE = "SRX-Pro Ultra Lite";
                public const string SERVER_NAME_ULTRA_LITE = "SRX-Pro Ultra Lite Server";
                public const string REMOTE_NAME_ULTRA_LITE = "SRX-Pro Ultra Lite Remote";

                /// <summary>
                /// In the three non-NVR editions, PRODUCT_NAME is the form text in capitals. In the
                /// NVR editions the first letter stays lower-case while the rest is capitalised, so
                /// upper-casing MAINFORM_TEXT_NVR would not reproduce PRODUCT_NAME_NVR.
                /// </summary>
                public const string PRODUCT_NAME_NVR = "iP-PRO";
                public const string MAINFORM_TEXT_NVR = "iP-Pro";
                public const string SERVER_NAME_NVR = "iP-Pro Server";
                public const string REMOTE_NAME_NVR = "iP-Pro Remote";

                /// <summary>
                /// The lite NVR names follow the same pattern as the NVR edition above, with Lite
                /// inserted after the base name.
                /// </summary>
                public const string PRODUCT_NAME_LITE_NVR = "iP-PRO LITE";
                public const string MAINFORM_TEXT_LITE_NVR = "iP-Pro Lite";
                public const string SERVER_NAME_LITE_NVR = "iP-Pro Lite Server";
                public const string REMOTE_NAME_LITE_NVR = "iP-Pro Lite Remote";

                /// <summary>
                /// The ultra lite NVR names complete the six editions, following the same four-name
                /// shape.
                /// </summary>
                public const string PRODUCT_NAME_ULTRA_LITE_NVR = "iP-PRO ULTRA LITE";
                public const string MAINFORM_TEXT_ULTRA_LITE_NVR = "iP-Pro Ultra Lite";
                public const string SERVER_NAME_ULTRA_LITE_NVR = "iP-Pro Ultra Lite Server";
                public const string REMOTE_NAME_ULTRA_LITE_NVR = "iP-Pro Ultra Lite Remote";

                /// <summary>
                /// A single token for disconnecting a remote while a backup is involved, with no
                /// title partner.
                /// </summary>
                public const string STR_DISCONNECT_REMOTE_WITH_BACKUP = "strDisconnectRemoteWithBackup";

                /// <summary>
                /// An admin-login requirement token, then failure pairs for loading PACDM and card
                /// access, then the no-recording-schedule pair. Each failure and schedule message
                /// has a _TITLE partner.
                /// </summary>
                public const string STR_MUST_LOGIN_AS_ADMIN = "strMustLoginAsAdmin";
                public const string STR_USE_APPROPRIATE_HASP_KEY = "strUseAppropriateHASPKey";
                public const string STR_FAILED_TO_LOAD_PACDM = "strFailedToLoadPACDM";
                public const string STR_FAILED_TO_LOAD_PACDM_TITLE = "strFailedToLoadPACDMTitle";
                public const string STR_FAILED_TO_LOAD_CARD_ACCESS = "strFailedToLoadCardAccess";
                public const string STR_FAILED_TO_LOAD_CARD_ACCESS_TITLE = "strFailedToLoadCardAccessTitle";
                public const string STR_NO_RECORDING_SCHEDULE = "strNoRecordingSchedule";
                public const string STR_NO_RECORDING_SCHEDULE_TITLE = "strNoRecordingScheduleTitle";
                /// <summary>
                /// The multi-site connection result and the favorite channel reference message are
                /// single msg tokens with no titles.
                /// </summary>
                public const string STR_MSG_CONNECT_MULTI_SITE_RESULT = "msgConnectMultiSitesResult";
                public const string STR_MSG_DELETE_REFERENCE_FAVORITE_CHANNEL = "msgDeleteReferenceFavoriteChannel";
                /// <summary>
                /// Add-channel form tokens: a group label, a cancel-next-connection text, the form
                /// title, a select-group label and a warning pair. The form's two button tokens
                /// follow a few lines later.
                /// </summary>
                public const string STR_LABEL_GROUP_INFO = "labelGroup";
                public const string STR_CANCEL_NEXT_CONNECTION = "strCancelNextConnection";
                public const string STR_ADD_CHANNEL_FORM_TITLE = "strAddChannelFormTitle";
                public const string STR_LABEL_SELECT_GROUP = "strLabelSelectGroup";
                public const string STR_ADD_CHANNEL_WARNING = "strAddChannelWarning";
                public const string STR_ADD_CHANNEL_WARNING_TITLE = "strAddChannelWarningTitle";
                /// <summary>
                /// The corruption title starts with str while its message starts with msg, so this
                /// pair does not share a common stem.
                /// </summary>
                public const string STR_CORRUPTION_TITLE = "strCorruptionTitle";
                public const string STR_MSG_CORRUPTION_RESULT = "msgCorruptionResult";
                /// <summary>
                /// Body and title pair for a duplicated EMS port.
                /// </summary>
                public const string STR_EMS_PORT_DUPLICATED_MSG = "strEMSPortDuplicatedMsg";
                public const string STR_EMS_PORT_DUPLICATED_TITLE = "strEMSPortDuplicatedTitle";
                /// <summary>
                /// The add and close button tokens for the add-channel form, listed after the
                /// corruption and EMS tokens rather than next to the other add-channel tokens
                /// above.
                /// </summary>
                public const string STR_ADD_CHANNEL_BUTTON = "strAddChannelButton";
                public const string STR_CLOSE_ADD_CHANNEL_BUTTON = "strCloseAddChannelButton";
            }
        }
    }
}
