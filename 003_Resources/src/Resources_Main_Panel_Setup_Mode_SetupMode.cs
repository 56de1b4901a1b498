/*
 * Declares compile-time string constants for the setup mode panel: resource base names, file names
 * of button images, and keys of interface strings and messages. SETUP_MODE nests in the partial
 * classes RESOURCES and MAIN_PANEL and holds the panel-wide entries. It also holds two nested
 * classes: COPY_TO with one label key, and SYSTEM_SETUP with keys for login, restart, language,
 * watermark, time sync, clock format, video loss alarm, backup, and settings import and export.
 * Image constants come in groups of four whose file names end in 1 to 4, for the normal, over,
 * pressed and disabled states. No logic runs here; a value matters only when a caller looks it up
 * by that exact string.
 */
using System;
using System.Resources;
namespace Resources
{
    public partial class RESOURCES
    {
        public partial class MAIN_PANEL
        {
            public partial class SETUP_MODE
            {
                /// <summary>
                /// Both constants hold the same base name, so the panel's graphic and string
                /// entries are expected in a single SetupMode resource set.
                /// </summary>
                public const string GRAPHIC_RESOURCE_FILE_NAME = "Resources.Resources.Main_Panel.Setup_Mode.SetupMode";
                public const string STRING_RESOURCE_FILE_NAME = "Resources.Resources.Main_Panel.Setup_Mode.SetupMode";

                /* -------------------  Image buttons under content panel ---------------- */
                public const string IMG_BTN_OSK_NORMAL = "OSK1.png";
                /// <summary>
                /// Each image button has four file names, and the trailing digit marks the state: 1
                /// normal, 2 over, 3 pressed, 4 disabled. The values include the extension, so a
                /// lookup has to use the full name, such as OSK2.png rather than OSK2.
                /// </summary>
                public const string IMG_BTN_OSK_OVER = "OSK2.png";
                public const string IMG_BTN_OSK_PRESSED = "OSK3.png";
                public const string IMG_BTN_OSK_DISABLED = "OSK4.png";
                public const string IMG_BTN_SAVE_NORMAL = "save1.png";
                public const string IMG_BTN_SAVE_OVER = "save2.png";
                public const string IMG_BTN_SAVE_PRESSED = "save3.png";
                public const string IMG_BTN_SAVE_DISABLED = "save4.png";
                /// <summary>
                /// The default button's four images are .jpg files, while every other image
                /// constant in this file is .png. If an image is replaced, this constant's
                /// extension has to change with it.
                /// </summary>
                public const string IMG_BTN_DEFAULT_NORMAL = "btn_default_1.jpg";
                public const string IMG_BTN_DEFAULT_OVER = "btn_default_2.jpg";
                public const string IMG_BTN_DEFAULT_PRESSED = "btn_default_3.jpg";
                public const string IMG_BTN_DEFAULT_DISABLED = "btn_default_4.jpg";

                /* --------------- Image buttons under sub image panels ---------------- */
                public const string IMG_BTN_CLOSE_SUB_NORMAL = "close_sub1.png";
                /// <summary>
                /// Close, save and small-save buttons for sub panels follow the same four-state
                /// numbering. The _sub and _small parts keep their names apart from the content
                /// panel's save1.png to save4.png.
                /// </summary>
                public const string IMG_BTN_CLOSE_SUB_OVER = "close_sub2.png";
                public const string IMG_BTN_CLOSE_SUB_PRESSED = "close_sub3.png";
                public const string IMG_BTN_CLOSE_SUB_DISABLED = "close_sub4.png";
                public const string IMG_BTN_SAVE_SUB_NORMAL = "save_sub1.png";
                public const string IMG_BTN_SAVE_SUB_OVER = "save_sub2.png";
                public const string IMG_BTN_SAVE_SUB_PRESSED = "save_sub3.png";
                public const string IMG_BTN_SAVE_SUB_DISABLED = "save_sub4.png";
                public const string IMG_BTN_SAVE_SMALL_NORMAL = "save_small1.png";
                public const string IMG_BTN_SAVE_SMALL_OVER = "save_small2.png";
                public const string IMG_BTN_SAVE_SMALL_PRESSED = "save_small3.png";
                public const string IMG_BTN_SAVE_SMALL_DISABLED = "save_small4.png";


                /* -------------------  String resources under content panel ---------------- */
                public const string STR_GRPBOX_DISPLAYMODE_TEXT = "groupBoxDisplayModeText";
                /// <summary>
                /// The key value ends in Form, although the constant name does not; lookups use the
                /// value.
                /// </summary>
                public const string STR_LBL_REMOTESETUPOFFLINE = "labelRemoteSetupOfflineForm";
                public const string STR_CHECKBOX_MEMORIZED_CHANNELS = "checkBoxMemorizedChannles";
                public const string STR_CHECKBOX_START_REMOTE_WITH_PASSWORD = "checkBoxStartRemoteWithPassword";
                /// <summary>
                /// An OSD group key with two checkboxes under it, one for the channel name and one
                /// for the server name.
                /// </summary>
                public const string STR_GROUPBOX_OSD_DISPLAY = "groupBoxOSDDisplay";
                public const string STR_CHECKBOX_OSD_DISPLAY_CHANNEL_NAME = "checkBoxOSDDisplayChannelName";
                public const string STR_CHECKBOX_OSD_DISPLAY_SERVER_NAME = "checkBoxOSDDisplayServerName";

                /* --------------- Image buttons under sub image panels ---------------- */
                public const string IMG_BTN_HIDE_SUB_NORMAL = "hide1.png";
                /// <summary>
                /// Hide button images for sub panels. From here to the select-all set, every button
                /// repeats the four-state pattern, so each button adds exactly four constants.
                /// </summary>
                public const string IMG_BTN_HIDE_SUB_OVER = "hide2.png";
                public const string IMG_BTN_HIDE_SUB_PRESSED = "hide3.png";
                public const string IMG_BTN_HIDE_SUB_DISABLED = "hide4.png";

                /// <summary>
                /// Abort button images, numbered 1 to 4 by state like the rest.
                /// </summary>
                public const string IMG_BTN_ABORT_SUB_NORMAL = "abort1.png";
                public const string IMG_BTN_ABORT_SUB_OVER = "abort2.png";
                public const string IMG_BTN_ABORT_SUB_PRESSED = "abort3.png";
                public const string IMG_BTN_ABORT_SUB_DISABLED = "abort4.png";

                /// <summary>
                /// Load button images; these have no _sub part even though they sit under the
                /// sub-panel heading.
                /// </summary>
                public const string IMG_BTN_LOAD_NORMAL = "load1.png";
                public const string IMG_BTN_LOAD_OVER = "load2.png";
                public const string IMG_BTN_LOAD_PRESSED = "load3.png";
                public const string IMG_BTN_LOAD_DISABLED = "load4.png";

                public const string IMG_BTN_HELP_NORMAL = "help1.png";
                public const string IMG_BTN_HELP_OVER = "help2.png";
                public const string IMG_BTN_HELP_PRESSED = "help3.png";
                public const string IMG_BTN_HELP_DISABLED = "help4.png";               

                /// <summary>
                /// Add-server images; the base name add_server is kept apart from the plain
                /// add1.png to add4.png group further down.
                /// </summary>
                public const string IMG_BTN_ADD_SERVER_NORMAL = "add_server1.png";
                public const string IMG_BTN_ADD_SERVER_OVER = "add_server2.png";
                public const string IMG_BTN_ADD_SERVER_PRESSED = "add_server3.png";
                public const string IMG_BTN_ADD_SERVER_DISABLED = "add_server4.png";

                public const string IMG_BTN_APPLY_NORMAL = "apply1.png";
                public const string IMG_BTN_APPLY_OVER = "apply2.png";
                public const string IMG_BTN_APPLY_PRESSED = "apply3.png";
                public const string IMG_BTN_APPLY_DISABLED = "apply4.png";

                public const string IMG_BTN_CANCEL_NORMAL = "cancel1.png";
                public const string IMG_BTN_CANCEL_OVER = "cancel2.png";
                public const string IMG_BTN_CANCEL_PRESSED = "cancel3.png";
                public const string IMG_BTN_CANCEL_DISABLED = "cancel4.png";

                public const string IMG_BTN_CONNECTIONS_NORMAL = "connections1.png";
                public const string IMG_BTN_CONNECTIONS_OVER = "connections2.png";
                public const string IMG_BTN_CONNECTIONS_PRESSED = "connections3.png";
                public const string IMG_BTN_CONNECTIONS_DISABLED = "connections4.png";

                public const string IMG_BTN_CREATE_NEW_NORMAL = "create_new1.png";
                public const string IMG_BTN_CREATE_NEW_OVER = "create_new2.png";
                public const string IMG_BTN_CREATE_NEW_PRESSED = "create_new3.png";
                public const string IMG_BTN_CREATE_NEW_DISABLED = "create_new4.png";

                /// <summary>
                /// Delete-server images, a separate group from the plain delete1.png to delete4.png
                /// set below.
                /// </summary>
                public const string IMG_BTN_DELETE_SERVER_NORMAL = "delete_server1.png";
                public const string IMG_BTN_DELETE_SERVER_OVER = "delete_server2.png";
                public const string IMG_BTN_DELETE_SERVER_PRESSED = "delete_server3.png";
                public const string IMG_BTN_DELETE_SERVER_DISABLED = "delete_server4.png";

                public const string IMG_BTN_EDIT_NORMAL = "edit1.png";
                public const string IMG_BTN_EDIT_OVER = "edit2.png";
                public const string IMG_BTN_EDIT_PRESSED = "edit3.png";
                public const string IMG_BTN_EDIT_DISABLED = "edit4.png";

                public const string IMG_BTN_EXPORT_NORMAL = "export1.png";
                public const string IMG_BTN_EXPORT_OVER = "export2.png";
                public const string IMG_BTN_EXPORT_PRESSED = "export3.png";
                public const string IMG_BTN_EXPORT_DISABLED = "export4.png";

                public const string IMG_BTN_IMPORT_NORMAL = "import1.png";
                public const string IMG_BTN_IMPORT_OVER = "import2.png";
                public const string IMG_BTN_IMPORT_PRESSED = "import3.png";
                public const string IMG_BTN_IMPORT_DISABLED = "import4.png";

                public const string IMG_BTN_GET_NORMAL = "get1.png";
                public const string IMG_BTN_GET_OVER = "get2.png";
                public const string IMG_BTN_GET_PRESSED = "get3.png";
                public const string IMG_BTN_GET_DISABLED = "get4.png";

                public const string IMG_BTN_SET_NORMAL = "set1.png";
                public const string IMG_BTN_SET_OVER = "set2.png";
                public const string IMG_BTN_SET_PRESSED = "set3.png";
                public const string IMG_BTN_SET_DISABLED = "set4.png";

                /// <summary>
                /// AdvancedFilter file names start with a capital letter, unlike the lower-case
                /// names around them. Keep the capitals exactly as the stored image name has them.
                /// </summary>
                public const string IMG_BTN_ADVANCED_FILTER_NORMAL = "AdvancedFilter1.png";
                public const string IMG_BTN_ADVANCED_FILTER_OVER = "AdvancedFilter2.png";
                public const string IMG_BTN_ADVANCED_FILTER_PRESSED = "AdvancedFilter3.png";
                public const string IMG_BTN_ADVANCED_FILTER_DISABLED = "AdvancedFilter4.png";

                public const string IMG_BTN_MODIFY_NORMAL = "modify1.png";
                public const string IMG_BTN_MODIFY_OVER = "modify2.png";
                public const string IMG_BTN_MODIFY_PRESSED = "modify3.png";
                public const string IMG_BTN_MODIFY_DISABLED = "modify4.png";

                /// <summary>
                /// Here the state digit still comes last, after the size part of ok_cancel_size, so
                /// the digit rule holds even when the base name has several parts.
                /// </summary>
                public const string IMG_BTN_OK_CANCEL_NORMAL = "ok_cancel_size1.png";
                public const string IMG_BTN_OK_CANCEL_OVER = "ok_cancel_size2.png";
                public const string IMG_BTN_OK_CANCEL_PRESSED = "ok_cancel_size3.png";
                public const string IMG_BTN_OK_CANCEL_DISABLED = "ok_cancel_size4.png";

                public const string IMG_BTN_ADD_NORMAL = "add1.png";
                public const string IMG_BTN_ADD_OVER = "add2.png";
                public const string IMG_BTN_ADD_PRESSED = "add3.png";
                public const string IMG_BTN_ADD_DISABLED = "add4.png";

                /// <summary>
                /// The apply_settings_to images form their own group; the matching label key is
                /// STR_LBL_APPLY_SETTINGS_TO in COPY_TO below.
                /// </summary>
                public const string IMG_BTN_APPLY_SETTINGS_TO_NORMAL = "apply_settings_to1.png";
                public const string IMG_BTN_APPLY_SETTINGS_TO_OVER = "apply_settings_to2.png";
                public const string IMG_BTN_APPLY_SETTINGS_TO_PRESSED = "apply_settings_to3.png";
                public const string IMG_BTN_APPLY_SETTINGS_TO_DISABLED = "apply_settings_to4.png";

                public const string IMG_BTN_DEFAULTS_NORMAL = "defaults1.png";
                public const string IMG_BTN_DEFAULTS_OVER = "defaults2.png";
                public const string IMG_BTN_DEFAULTS_PRESSED = "defaults3.png";
                public const string IMG_BTN_DEFAULTS_DISABLED = "defaults4.png";

                /// <summary>
                /// All, delete and select-all images close the outer class's image groups.
                /// </summary>
                public const string IMG_BTN_ALL_NORMAL = "all1.png";
                public const string IMG_BTN_ALL_OVER = "all2.png";
                public const string IMG_BTN_ALL_PRESSED = "all3.png";
                public const string IMG_BTN_ALL_DISABLED = "all4.png";

                public const string IMG_BTN_DELETE_NORMAL = "delete1.png";
                public const string IMG_BTN_DELETE_OVER = "delete2.png";
                public const string IMG_BTN_DELETE_PRESSED = "delete3.png";
                public const string IMG_BTN_DELETE_DISABLED = "delete4.png";

                public const string IMG_BTN_SELECT_ALL_NORMAL = "select_all1.png";
                public const string IMG_BTN_SELECT_ALL_OVER = "select_all2.png";
                public const string IMG_BTN_SELECT_ALL_PRESSED = "select_all3.png";
                public const string IMG_BTN_SELECT_ALL_DISABLED = "select_all4.png";

                /// <summary>
                /// A string key listed apart from the earlier string block. Where a constant sits
                /// in the class makes no difference to a lookup.
                /// </summary>
                public const string STR_DISPLAY_PREVIEW_CHANNEL = "strDisplayPreviewChannel";
                /// <summary>
                /// An empty public constructor. The class holds only constants, and C# lets a const
                /// be reached only through the type name, never through an instance, so an instance
                /// carries nothing.
                /// </summary>
                public SETUP_MODE()
                    {
                    }
                /// <summary>
                /// Not partial, so its members exist only here. Both of its base names point at the
                /// same SetupMode set as the outer class, and it carries a single label key.
                /// </summary>
                public class COPY_TO
                    {
                        public const string GRAPHIC_RESOURCE_SHARED_FILE_NAME = "Resources.Resources.Main_Panel.Setup_Mode.SetupMode";
                        public const string STRING_RESOURCE_FILE_NAME = "Resources.Resources.Main_Panel.Setup_Mode.SetupMode";
                        public const string STR_LBL_APPLY_SETTINGS_TO = "labelApplySettingsTo";
                    }
                /// <summary>
                /// Pairs images from the shared SetupMode set with strings from its own
                /// System_Setup.SystemSetup set. A string key listed here therefore has to exist in
                /// that set, not in the outer one.
                /// </summary>
                public class SYSTEM_SETUP
                    {
                        public const string GRAPHIC_RESOURCE_SHARED_FILE_NAME = "Resources.Resources.Main_Panel.Setup_Mode.SetupMode";
                        public const string STRING_RESOURCE_FILE_NAME = "Resources.Resources.Main_Panel.Setup_Mode.System_Setup.SystemSetup";
                        public const string STR_CHBOX_AUTO_LOGON_TEXT = "checkBoxAutoLogonText";
                        /// <summary>
                        /// Seven numbered day checkbox keys, Day0 to Day6. The digit is part of the
                        /// key text, and which weekday each digit stands for is not set here.
                        /// </summary>
                        public const string STR_CHBOX_DAY_0_TEXT = "checkBoxDay0Text";
                        public const string STR_CHBOX_DAY_1_TEXT = "checkBoxDay1Text";
                        public const string STR_CHBOX_DAY_2_TEXT = "checkBoxDay2Text";
                        public const string STR_CHBOX_DAY_3_TEXT = "checkBoxDay3Text";
                        public const string STR_CHBOX_DAY_4_TEXT = "checkBoxDay4Text";
                        public const string STR_CHBOX_DAY_5_TEXT = "checkBoxDay5Text";
                        public const string STR_CHBOX_DAY_6_TEXT = "checkBoxDay6Text";
                        public const string STR_CHBOX_ENABLE_WATERMARK_TEXT = "checkBoxEnableWatermarkText";
                        public const string STR_CHBOX_DISPLAY_WATERMARK_TEXT = "checkBoxDisplayWatermarkText";
                        /// <summary>
                        /// Language item keys with suffixes En and Fr; more suffixes continue at
                        /// STR_CMBBOX_SYSTEN_LANGUAGE_ITEM_VI further down.
                        /// </summary>
                        public const string STR_CMBBOX_SYSTEN_LANGUAGE_ITEM_EN = "comboBoxSystemLanguageItemEn";
                        public const string STR_CMBBOX_SYSTEN_LANGUAGE_ITEM_FR = "comboBoxSystemLanguageItemFr";
                        public const string STR_GRPBOX_JKC_TEXT = "groupBoxJKCText";
                        public const string STR_GRPBOX_LANGUAGE_TEXT = "groupBoxLanguageText";
                        public const string STR_GRPBOX_LOGIN_TEXT = "groupBoxLoginText";
                        public const string STR_GRPBOX_PTZ_WATCHDOG_TEXT = "groupBoxPTZWatchdogText";
                        public const string STR_GRPBOX_SYSTEM_RESTART_TEXT = "groupBoxSystemRestartText";
                        public const string STR_GRPBOX_WATERMARK_TEXT = "groupBoxWatermarkText";
                        /// <summary>
                        /// Login fields: a password and a confirm-password label, with the user
                        /// name label further down.
                        /// </summary>
                        public const string STR_LBL_PASSWORD_TEXT = "labelPasswordText";
                        public const string STR_LBL_CONFIRM_PASSWORD_TEXT = "labelConfirmPasswordText";
                        public const string STR_LBL_JKC_PORT_TEXT = "labelJKCPortText";
                        public const string STR_LBL_JKC_PORT_SPEED_TEXT = "labelJKCPortSpeedText";
                        /// <summary>
                        /// This key value lacks the Text suffix that its constant name and its
                        /// neighbours carry. It is labelPTZ_WatchdogPort exactly, with an
                        /// underscore.
                        /// </summary>
                        public const string STR_LBL_PTZ_WATCHDOG_PORT_TEXT = "labelPTZ_WatchdogPort";
                        public const string STR_LBL_PTZ_WATCHDOG_PORT_SPEED_TEXT = "labelPTZ_WatchdogPortSpeedText";
                        public const string STR_LBL_RESTART_DAY_TEXT = "labelRestartDayText";
                        public const string STR_LBL_RESTART_TIME_TEXT = "labelRestartTimeText";
                        public const string STR_LBL_SYSTEM_LANGUAGE_TEXT = "labelSystemLanguageText";
                        public const string STR_LBL_USER_NAME_TEXT = "labelUserNameText";
                        /// <summary>
                        /// Body and title keys for a duplicate-port message.
                        /// </summary>
                        public const string STR_DUPLICATE_PORT_MSG = "msgDuplicatePortMsg";
                        public const string STR_DUPLICATE_PORT_MSG_TITLE = "msgDuplicatePortMsgTitle";

                        /// <summary>
                        /// Four-state image buttons for sensor backup, panic backup and the NTP
                        /// server list. They follow the outer class's 1 to 4 numbering but are
                        /// declared inside SYSTEM_SETUP.
                        /// </summary>
                        public const string IMG_BTN_ACTIVATE_SENSOR_NORMAL = "activesensorbackup1.png";
                        public const string IMG_BTN_ACTIVATE_SENSOR_OVER = "activesensorbackup2.png";
                        public const string IMG_BTN_ACTIVATE_SENSOR_PRESSED = "activesensorbackup3.png";
                        public const string IMG_BTN_ACTIVATE_SENSOR_DISABLED = "activesensorbackup4.png";

                        public const string IMG_BTN_ACTIVATE_PANIC_NORMAL = "activepanicbackup1.png";
                        public const string IMG_BTN_ACTIVATE_PANIC_OVER = "activepanicbackup2.png";
                        public const string IMG_BTN_ACTIVATE_PANIC_PRESSED = "activepanicbackup3.png";
                        public const string IMG_BTN_ACTIVATE_PANIC_DISABLED = "activepanicbackup4.png";

                        public const string IMG_BTN_NTP_SERVER_LIST_NORMAL = "NTPServerList1.png";
                        public const string IMG_BTN_NTP_SERVER_LIST_OVER = "NTPServerList2.png";
                        public const string IMG_BTN_NTP_SERVER_LIST_PRESSED = "NTPServerList3.png";
                        public const string IMG_BTN_NTP_SERVER_LIST_DISABLED = "NTPServerList4.png";

                        public const string STR_CHK_ENABLE_TIME_SYNC = "checkBoxEnableTimeSync";
                        /// <summary>
                        /// The constant name says DAILY, but the key value is labelSyncTimeText.
                        /// </summary>
                        public const string STR_LBL_DAILY_SYNC_TIME_TEXT = "labelSyncTimeText";
                        public const string STR_GRP_TIME_SYNC = "groupBoxTimeSync";

                        /***************Video Loss Alarm ***************************/
                        public const string STR_GRP_VIDEO_LOSS_ALARM = "groupBoxVideoLossAlarm";
                        /// <summary>
                        /// Three checkbox keys and a working-time label under the video loss alarm
                        /// group.
                        /// </summary>
                        public const string STR_CHK_ENABLE_ALARM = "checkBoxEnableAlarm";
                        public const string STR_CHK_ENABLE_SOUND = "checkBoxEnableSound";
                        public const string STR_CHK_ENABLE_CONTROL = "checkBoxEnableControl";
                        public const string STR_LBL_WORKING_TIME = "labelWorkingTime";

                        /***************Backup ***************************/
                        public const string STR_GRP_BACKUP = "groupBoxBackup";
                        public const string STR_LBL_NOTE = "lableNote";
                        public const string STR_LBL_NOTE2 = "labelNote2";
                        public const string STR_LBL_SELECT_SENSORS = "labelSelectSensors";

                        public const string STR_GRP_CLOCK_DISPLAY = "groupBoxClockDisplay";
                        /// <summary>
                        /// Clock display keys: date and time format labels, three date orders (DMY,
                        /// MDY, YMD) and two hour formats (12H and 24H).
                        /// </summary>
                        public const string STR_LBL_CLOCK_DATE_FORMAT = "labelClockDateFormat";
                        public const string STR_LBL_CLOCK_TIME_FORMAT = "labelClockTimeFormat";
                        public const string STR_LBL_CLOCK_FORMAT_DMY = "labelClockFormatDMY";
                        public const string STR_LBL_CLOCK_FORMAT_MDY = "labelClockFormatMDY";
                        public const string STR_LBL_CLOCK_FORMAT_YMD = "labelClockFormatYMD";
                        public const string STR_LBL_CLOCK_FORMAT_12H = "labelClockFormat12H";
                        public const string STR_LBL_CLOCK_FORMAT_24H = "labelClockFormat24H";
                        public const string STR_NONE = "strNone";
                        public const string STR_SENSOR = "strSensor";
                        public const string STR_SELECT_ALL_SENSORS_TITLE = "strSelectAllSensorsTitle";
                        public const string STR_BACKUP_ACTIVATE_SENSOR_TITLE = "strBackupActivateSensorTitle";
                        public const string STR_NTP_SERVER_LIST_FORM_CAPTION = "strNTPServerListFormCaption";
                        public const string STR_LBL_TIME_SYNC_MESSAGE = "labelTimeSyncMessage";
                        /// <summary>
                        /// Further language item keys, continuing the En and Fr pair: Vi, ZhCht,
                        /// Ja, Es, Ru, De and ZhChs. No suffix appears twice, so adding a language
                        /// means adding a new constant and a matching entry.
                        /// </summary>
                        public const string STR_CMBBOX_SYSTEN_LANGUAGE_ITEM_VI = "comboBoxSystemLanguageItemVi";
                        public const string STR_CMBBOX_SYSTEN_LANGUAGE_ITEM_ZH_CHT = "comboBoxSystemLanguageItemZhCht";
                        public const string STR_CMBBOX_SYSTEN_LANGUAGE_ITEM_JA = "comboBoxSystemLanguageItemJa";
                        public const string STR_CMBBOX_SYSTEN_LANGUAGE_ITEM_ES = "comboBoxSystemLanguageItemEs";
                        public const string STR_CMBBOX_SYSTEN_LANGUAGE_ITEM_RU = "comboBoxSystemLanguageItemRu";
                        public const string STR_CMBBOX_SYSTEN_LANGUAGE_ITEM_DE = "comboBoxSystemLanguageItemDe";
                        public const string STR_CMBBOX_SYSTEN_LANGUAGE_ITEM_ZH_CHS = "comboBoxSystemLanguageItemZhChs";
                        
                        /// <summary>
                        /// These values begin with lower-case groupbox, unlike groupBox elsewhere;
                        /// the casing must match the resource entry as written.
                        /// </summary>
                        public const string STR_GRPBOX_SERVER_SYSTEM_CLOCK = "groupboxServerSystemClock";
                        public const string STR_GRPBOX_SERVER_SETTINGS = "groupboxServerSettings";

                        /// <summary>
                        /// Settings import messages: a waiting text, a none-found text, a result
                        /// body and its title.
                        /// </summary>
                        public const string STR_MSG_WAITING_FOR_IMPORT = "msgWaitingForImport";
                        public const string STR_MSG_NO_IMPORT_SETTINGS_FILES = "msgNoImportSettingsFiles";
                        public const string STR_MSG_IMPORT_SETTINGS = "msgImportSettings";
                        public const string STR_MSG_IMPORT_SETTINGS_TITLE = "msgImportSettingsTitle";

                        /// <summary>
                        /// Export and time-change messages. Export has separate keys for a general
                        /// failure and a full drive, and the time change has success and failure
                        /// bodies that share one title.
                        /// </summary>
                        public const string STR_MSG_EXPORT_SETTINGS = "msgExportSettings";
                        public const string STR_MSG_EXPORT_SETTINGS_FAILED = "msgExportSettingsFailed";
                        public const string STR_MSG_EXPORT_SETTINGS_FULL_DRIVE = "msgExportSettingsFullDrive";
                        public const string STR_MSG_EXPORT_SETTINGS_TITLE = "msgExportSettingsTitle";
                        public const string STR_MSG_CHANGING_TIME_SUCCESS = "msgChangingTimeSuccess";
                        public const string STR_MSG_CHANGING_TIME_FAILED = "msgChangingTimeFailed";
                        public const string STR_MSG_CHANGING_TIME_TITLE = "msgChangingTimeTitle";

                        /// <summary>
                        /// Folder prompt keys for settings export and import.
                        /// </summary>
                        public const string STR_MSG_EXPORT_SETTINGS_FOLDER = "msgExportSettingsFolder";
                        public const string STR_MSG_IMPORT_SETTINGS_FOLDER = "msgImportSettingsFolder";

                        /// <summary>
                        /// An NVR variant of the note label, kept as its own key beside
                        /// STR_LBL_NOTE; the sensor backup title below gets an NVR variant in the
                        /// same way.
                        /// </summary>
                        public const string STR_LBL_NOTE_NVR = "lableNoteNVR";

                        public const string STR_BACKUP_ACTIVATE_SENSOR_TITLE_NVR = "strBackupActivateSensorTitleNVR";
                        /// <summary>
                        /// Body and title keys for a message about an OS login change.
                        /// </summary>
                        public const string STR_MSG_OSLOGIN_CHANGED = "msgOSLoginChanged";
                        public const string STR_MSG_OSLOGIN_CHANGED_TITLE = "msgOSLoginChangedTitle";

                        /// <summary>
                        /// Two single-word keys.
                        /// </summary>
                        public const string STR_SYSTEM = "strSystem";
                        public const string STR_SOFTWARE = "strSoftware";
                        
                        /// <summary>
                        /// Bao he thong phai restart
                        /// </summary>
                        public const string STR_SYSTEM_MUST_RESTART = "strSystemMustRestart";
                        /// <summary>
                        /// Title key paired with the restart message above.
                        /// </summary>
                        public const string STR_SYSTEM_MUST_RESTART_TITLE = "strSystemMustRestartTitle";

                        /// <summary>
                        /// Key for the restart mode label, the last constant in SYSTEM_SETUP.
                        /// </summary>
                        public const string STR_LBL_RESTART_MODE = "labelRestartMode";

                    }
                }
            }
        }
    }
