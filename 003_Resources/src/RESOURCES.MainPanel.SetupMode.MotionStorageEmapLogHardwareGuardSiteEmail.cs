/*
 * Groups compile-time string constants for the setup-mode screens of the main panel, with one
 * nested class per screen or dialog. Each class holds resource file names, button image file names
 * and resource keys. Callers reach a value through the full nesting path, for example
 * RESOURCES.MAIN_PANEL.SETUP_MODE.MOTION_SETUP.STRING_RESOURCE_FILE_NAME, and pair a screen's
 * file-name constants with that same screen's keys. There are no methods, no state and no required
 * call order. Every member is a public const, so C# copies its value into each assembly that reads
 * it, and a changed value takes effect only where that assembly is rebuilt.
 */
namespace Resources
{
    public partial class RESOURCES
    {
        public partial class MAIN_PANEL
        {
            public partial class SETUP_MODE
            {
                /// <summary>
                /// Holds the motion screen's values. Its graphics and its strings share one dotted
                /// resource name, and its keys cover the draw and clear buttons, the
                /// current-channel and all-channel groups, full screen, rotate screen, area colour
                /// and confirmation messages.
                /// </summary>
                public class MOTION_SETUP
                {
                    /// <summary>
                    /// The graphics name and the string name hold the identical value, so one
                    /// resource name serves both lookups. Changing only one of the two makes them
                    /// point at different files.
                    /// </summary>
                    public const string GRAPHIC_RESOURCE_FILE_NAME = "Resources.Resources.Main_Panel.Setup_Mode.Motion_Setup.MotionSetup";
                    public const string STRING_RESOURCE_FILE_NAME = "Resources.Resources.Main_Panel.Setup_Mode.Motion_Setup.MotionSetup";

                    /// <summary>
                    /// Each button image comes as four files that differ only in the trailing
                    /// digit: 1 for normal, 2 for over, 3 for pressed and 4 for disabled, matching
                    /// the constant suffixes. INTELLIGENT_GUARD declares these same file names for
                    /// its clear-areas button, so renaming an image file affects both screens.
                    /// </summary>
                    public const string IMG_BTN_AREA_CLEAR_NORMAL = "area_clear1.png";
                    public const string IMG_BTN_AREA_CLEAR_OVER = "area_clear2.png";
                    public const string IMG_BTN_AREA_CLEAR_PRESSED = "area_clear3.png";
                    public const string IMG_BTN_AREA_CLEAR_DISABLED = "area_clear4.png";

                    /// <summary>
                    /// Uses the same four-state digit scheme as the clear button above.
                    /// INTELLIGENT_GUARD reuses these file names for its draw-areas button as well.
                    /// </summary>
                    public const string IMG_BTN_AREA_DRAW_NORMAL = "area_draw1.png";
                    public const string IMG_BTN_AREA_DRAW_OVER = "area_draw2.png";
                    public const string IMG_BTN_AREA_DRAW_PRESSED = "area_draw3.png";
                    public const string IMG_BTN_AREA_DRAW_DISABLED = "area_draw4.png";

                    /// <summary>
                    /// From here on, each value is a key rather than visible text, so these
                    /// constants carry no wording. Most values follow the control name with a
                    /// trailing "Text". An entry with exactly this value must exist in the string
                    /// resource, so renaming a key means renaming that entry too.
                    /// </summary>
                    public const string STR_CHK_FULL_SCREEN_TEXT = "checkboxFullScreenText";
                    public const string STR_GRP_CURRENT_CHANNEL_TEXT = "groupBoxCurrentChannelText";
                    public const string STR_LBL_ACTIVE_CHANNEL_TEXT = "labelActiveChannelText";

                    /// <summary>
                    /// The low and high keys are separate from the main sensitivity label, so each
                    /// end of the range gets its own text.
                    /// </summary>
                    public const string STR_LBL_SENSITIVITY_TEXT = "labelSensitivityText";
                    public const string STR_LBL_SENSITIVITY_LOW_TEXT = "labelSensitivityLowText";
                    public const string STR_LBL_SENSITIVITY_HIGH_TEXT = "labelSensitivityHighText";
                    public const string STR_CHK_ALARM_TEXT = "checkBoxAlarmText";
                    public const string STR_CHK_CONTROL_TEXT = "checkBoxControlText";
                    public const string STR_LBL_CONTROL_TIME_TEXT = "labelControlTimeText";
                    public const string STR_GRP_ALL_CHANNEL_TEXT = "groupBoxAllChannelText";
                    public const string STR_GRP_FULL_SCREEN_SETTING_TEXT = "groupBoxFullScreenSettingText";

                    /// <summary>
                    /// The dwell time uses two keys: one for the label and one for the seconds unit
                    /// text beside the input.
                    /// </summary>
                    public const string STR_LBL_MOTION_DETECTION_CHANNEL_TEXT = "labelMotionDetectionChannelText";
                    public const string STR_LBL_DWELL_TIME_TEXT = "labelDwellTimeText";
                    public const string STR_LBL_DWELL_TIME_SECOND_TEXT = "labelDwellTimeSecondText";
                    /// <summary>
                    /// The current-area keys here and the all-area keys below are kept separate, so
                    /// acting on one channel and acting on all channels can be worded differently.
                    /// </summary>
                    public const string STR_BTN_CURRENT_AREA_CLEAR_TEXT = "buttonCurrentAreaClearText";
                    public const string STR_BTN_CURRENT_AREA_DRAW_TEXT = "buttonCurrentAreaDrawText";

                    public const string STR_BTN_ALL_AREA_CLEAR_TEXT = "buttonAllAreaClearText";
                    public const string STR_BTN_ALL_AREA_DRAW_TEXT = "buttonAllAreaDrawText";



                    /// <summary>
                    /// Mirrors the dwell-time pair above but uses distinct keys, so the
                    /// rotate-screen wording can differ from the motion dwell wording.
                    /// </summary>
                    public const string STR_LBL_ROTATE_DWELL_TIME_TEXT = "labelRotateDwellTimeText";
                    public const string STR_LBL_ROTATE_DWELL_TIME_SECOND_TEXT = "labelRotateDwellTimeSecondText";


                    /// <summary>
                    /// One group key plus two radio keys, one for each of the two colours the area
                    /// can take.
                    /// </summary>
                    public const string STR_GRP_MOTION_AREA_COLOR = "groupBoxMotionAreaColor";

                    public const string STR_RDO_COLOR_GREEN = "radioButtonGreen";
                    public const string STR_RDO_COLOR_RED = "radioButtonRed";

                    /// <summary>
                    /// Messages come as pairs: a key for the body and a separate key ending in
                    /// Title. Keep both in step when adding or renaming one.
                    /// </summary>
                    public const string STR_MSG_CONFIRM_DELETE = "strMsgConfirmDelete";
                    public const string STR_MSG_CONFIRM_DELETE_TITLE = "msgConfirmDeleteTitle";

                    /// <summary>
                    /// Uses the same body-and-title pairing as the delete confirmation, but for
                    /// clearing every area at once.
                    /// </summary>
                    public const string STR_CLEAR_ALL_AREA_MESSAGE = "strClearAllAreaMessage";
                    public const string STR_CLEAR_ALL_AREA_TITLE = "strClearAllAreaTitle";

                    /// <summary>
                    /// This name has no STR_ prefix but is used like the other keys. The values at
                    /// 65 and 66 also appear in SITE_INFO_SETUP and INTELLIGENT_GUARD. Each class
                    /// names a different string file, so the same key can resolve to different text
                    /// on each screen.
                    /// </summary>
                    public const string GROUPBOX_ROTATE_SCREEN_TEXT = "groupBoxRotateScreenText";
                    public const string STR_CHK_DISLAY_MOTION = "checkBoxDisplayMotion";
                    public const string STR_AREA_NO = "strAreaNo";
                }

                /// <summary>
                /// Holds the storage screen's values. It has no graphics file of its own: its
                /// graphics name points at the common SetupMode resource, and its string file is
                /// specific to storage.
                /// </summary>
                public class STORAGE_SETUP
                {
                    /// <summary>
                    /// This value stops at the Setup_Mode level instead of a per-screen folder. The
                    /// same value appears in EMAP_SETUP and HARDWARE_SETUP under this field name,
                    /// and in DATE_MONTH_PICKER, SITE_INFO_SETUP and EMAIL_SETUP under
                    /// GRAPHIC_RESOURCE_FILE_NAME. Code must use whichever field name the class
                    /// declares.
                    /// </summary>
                    public const string GRAPHIC_RESOURCE_SHARED_FILE_NAME = "Resources.Resources.Main_Panel.Setup_Mode.SetupMode";
                    public const string STRING_RESOURCE_FILE_NAME = "Resources.Resources.Main_Panel.Setup_Mode.Storage_Setup.StorageSetup";

                    /// <summary>
                    /// The disk-full group has two radio keys for the alternatives it offers:
                    /// stopping the recording or overwriting old data.
                    /// </summary>
                    public const string STR_GRP_DISK_FULL = "groupBoxDiskFull";
                    public const string STR_RDO_STOP_RECORDING = "radioButtonStopRecording";
                    public const string STR_RDO_OVERWRITE_OLD_DATA = "radioButtonOverwriteOldData";
                    /// <summary>
                    /// These label keys cover the drive table and the usage readouts: total, free
                    /// and reserved-type space, recorded time, status and path. The values are the
                    /// keys as they stand.
                    /// </summary>
                    public const string STR_LBL_DISK_DRIVE = "labelDiskDrive";
                    public const string STR_LBL_DRIVES = "labelDrives";
                    public const string STR_LBL_USE_FOR_RECORDING = "labelUseForRecording";
                    public const string STR_LBL_PREVENT_OVERWRITE = "labelPreventOverwrite";
                    public const string STR_LBL_TOTAL_SPACE = "labelTotalSpace";
                    public const string STR_LBL_FREE_SPACE = "labelFreeSpace";
                    public const string STR_LBL_REVERSED_SPACE = "labelReversedSpace";
                    public const string STR_LBL_RECORDED_TIME = "labelRecordedTime";
                    public const string STR_LBL_STATUS = "labelStatus";
                    public const string STR_LBL_TIME = "labelTime";
                    public const string STR_LBL_HDP_TIME = "labelHDPTime";
                    public const string STR_LBL_HDDUSAGE_FREE_SPACE = "labelHDDUsageFreeSpace";
                    public const string STR_LBL_RECORDED_PATH = "labelRecordedPath";

                    /// <summary>
                    /// The network-storage group has keys for add and remove buttons and for the
                    /// path, user name and password labels.
                    /// </summary>
                    public const string STR_GRP_NETWORK_STORAGE = "groupBoxNetworkStorage";
                    public const string STR_BTN_NETWORK_STORAGE_ADD = "buttonNetworkStorageAdd";
                    public const string STR_LBL_NETWORK_STORAGE_PATH = "labelNetworkStoragePath";
                    public const string STR_LBL_NETWORK_STORAGE_USER_NAME = "labelNetworkStorageUserName";
                    public const string STR_LBL_NETWORK_STORAGE_PASSWORD = "labelNetworkStoragePassword";
                    public const string STR_BTN_REMOVE = "buttonRemove";

                    /// <summary>
                    /// The name and path prompts each follow the body-and-title pairing, as do the
                    /// duplicate and schedule messages below.
                    /// </summary>
                    public const string STR_NAME_NETWORK_STORAGE = "msgNameNetworkStorage";
                    public const string STR_NAME_NETWORK_STORAGE_TITLE = "msgNameNetworkStorageTitle";
                    public const string STR_PATH_NETWORK_STORAGE = "msgPathNetworkStorage";
                    public const string STR_PATH_NETWORK_STORAGE_TITLE = "msgPathNetworkStorageTitle";

                    public const string STR_MSG_DUPLICATE_NETWORK_STORAGE = "msgDuplicateNetworkStorage";
                    public const string STR_MSG_DUPLICATE_NETWORK_STORAGE_TITLE = "msgDuplicateNetworkStorageTitle";

                    public const string STR_TITLE_SCHEDULE = "msgTitleSchedule";
                    public const string STR_TITLE_SCHEDULE_TITLE = "msgTitleScheduleTitle";

                    public const string STR_STORAGE_USAGE = "strStorageUsage";
                    public const string STR_MSG_FORMAT_WARNING = "msgFormatWarning";
                    public const string STR_MSG_FORMAT_WARNING_TITLE = "msgFormatWarningTitle";

                    /// <summary>
                    /// Map and unmap each have a success key and a fail key. All four share the
                    /// single title key on this line rather than each having its own.
                    /// </summary>
                    public const string STR_MSG_NETWORK_STORAGE_TITLE = "msgNetworkStorageTitle";
                    public const string STR_MSG_NETWORK_STORAGE_MAP = "msgNetworkStorageMap";
                    public const string STR_MSG_NETWORK_STORAGE_MAP_FAIL = "msgNetworkStorageMapFail";
                    public const string STR_MSG_NETWORK_STORAGE_UNMAP = "msgNetworkStorageUnMap";
                    public const string STR_MSG_NETWORK_STORAGE_UNMAP_FAIL = "msgNetworkStorageUnMapFail";
                    public const string STR_MSG_TITLE_NETWORK_STORAGE_PATH = "msgTitleNetworkStoragePath";
                    public const string STR_MSG_NETWORK_STORAGE_NOT_ALLOWED = "msgNetworkStorageNotAllowed";

                    /// <summary>
                    /// This separate group key covers the state where network storage cannot be
                    /// offered, apart from the normal group at 91.
                    /// </summary>
                    public const string STR_GRP_NETWORK_STORAGE_NOT_AVAILABLE = "groupBoxNetworkStorageNotAvailable";

                    /// <summary>
                    /// The format label key and the network user/password message key sit apart
                    /// from the format status keys below.
                    /// </summary>
                    public const string STR_LBL_FORMAT = "labelFormat";
                    public const string STR_NETWORK_STORAGE_USER_PASSWORD = "msgNetworkStorageUserPassword";

                    /// <summary>
                    /// The format status keys cover per-drive error and finish, finish-all,
                    /// start-all and not-formatted states, plus the status form's title. Every one
                    /// uses the str prefix.
                    /// </summary>
                    public const string STR_FORMAT_STATUS_ERROR = "strFormatStatusError";
                    public const string STR_FORMAT_STATUS_FINISH = "strFormatStatusFinish";
                    public const string STR_FORMAT_STATUS_FINISH_ALL = "strFormatStatusFinishAll";
                    public const string STR_FORMAT_STATUS_START_ALL = "strFormatStatusStartAll";
                    public const string STR_FORMAT_STATUS_NOT_FORMAT = "strFormatStatusNotFormat";
                    public const string STR_FORMAT_STATUS_FORM_TITLE = "strFormatStatusFormTitle";
                }

                /// <summary>
                /// Holds the e-map screen's values. It uses the shared SetupMode graphics and its
                /// own EMapSetup strings, with label keys, several body-and-title message pairs,
                /// column header keys and image-status keys.
                /// </summary>
                public class EMAP_SETUP
                {
                    public const string GRAPHIC_RESOURCE_SHARED_FILE_NAME = "Resources.Resources.Main_Panel.Setup_Mode.SetupMode";
                    public const string STRING_RESOURCE_FILE_NAME = "Resources.Resources.Main_Panel.Setup_Mode.EMap_Setup.EMapSetup";

                    public const string STR_LBL_EMAP_NAME = "labelEmapName";
                    public const string STR_LBL_EMAP_IMAGE = "labelEmapImage";

                    /// <summary>
                    /// A body-and-title pair for the e-map uniqueness message. The pairs below for
                    /// delete, load error, name, add and invalid image follow the same shape.
                    /// </summary>
                    public const string STR_MSG_UNIQUE_EMAP = "msgUniqueEmap";
                    public const string STR_MSG_UNIQUE_EMAP_TITLE = "msgUniqueEmapTitle";

                    public const string STR_MSG_DELETE_EMAP = "msgDeleteEmap";
                    public const string STR_MSG_DELETE_EMAP_TITLE = "msgDeleteEmapTitle";


                    /// <summary>
                    /// A single key, not part of any pair.
                    /// </summary>
                    public const string STR_EMAP = "strEMap";

                    public const string STR_MSG_LOAD_EMAP = "msgErrorLoadEmap";
                    public const string STR_MSG_LOAD_EMAP_TITLE = "msgErrorLoadEmapTitle";


                    /// <summary>
                    /// The resource file must contain the value "msgEmapImageTitle", not a key
                    /// derived from the constant's name, for this title to resolve.
                    /// </summary>
                    public const string STR_MSG_EMAP_NAME = "msgEmapName";
                    public const string STR_MSG_EMAP_NAME_TITLE = "msgEmapImageTitle";

                    public const string STR_MSG_ADD_EMAP = "msgAddEmap";
                    public const string STR_MSG_ADD_EMAP_TITLE = "msgAddEmapTitle";

                    public const string STR_MSG_ADD_INVALID_EMAP_IMAGE = "msgAddInvalidEmapImage";
                    public const string STR_MSG_ADD_INVALID_EMAP_IMAGE_TITLE = "msgAddInvalidEmapImageTitle";


                    /// <summary>
                    /// Header keys for three columns: channel, control and sensor.
                    /// </summary>
                    public const string STR_HEADER_LABEL_CHANNEL = "strHeaderLabelChannel";
                    public const string STR_HEADER_LABEL_CONTROL = "strHeaderLabelControl";
                    public const string STR_HEADER_LABEL_SENSOR = "strHeaderLabelSensor";


                    /// <summary>
                    /// These four keys use the str prefix and cover missing, non-existent and
                    /// invalid images.
                    /// </summary>
                    public const string STR_NO_EMAP_IMAGE = "strNoEmapImage";
                    public const string STR_MSG_NO_IMAGE = "strNoImage";
                    public const string STR_MSG_IMAGE_NOT_EXIST = "strImageNotExist";
                    public const string STR_MSG_ADD_INVALID_IMAGE = "strInvalidImage";





                }

                /// <summary>
                /// Holds the log view's values. It is the only class here with two string files,
                /// STRING_RESOURCE_FILE_NAME and STRING_RESOURCE_MSG_FILE_NAME, so each key must be
                /// looked up in whichever of the two holds it.
                /// </summary>
                public class LOG_VIEW
                {
                    /// <summary>
                    /// The graphics name and the main string name share the LogView value. The
                    /// message file at 185 differs only by its Msg suffix.
                    /// </summary>
                    public const string GRAPHIC_RESOURCE_FILE_NAME = "Resources.Resources.Main_Panel.Setup_Mode.Log_View.LogView";
                    public const string STRING_RESOURCE_FILE_NAME = "Resources.Resources.Main_Panel.Setup_Mode.Log_View.LogView";
                    public const string STRING_RESOURCE_MSG_FILE_NAME = "Resources.Resources.Main_Panel.Setup_Mode.Log_View.LogViewMsg";





                    /// <summary>
                    /// Group keys for the filter panel and its user, operation, time and IP address
                    /// sections.
                    /// </summary>
                    public const string STR_GRP_FILTER = "groupBoxFilter";
                    public const string STR_GRP_USER = "groupBoxUser";
                    public const string STR_GRP_OPERATION = "groupBoxOperation";
                    public const string STR_GRP_TIME_FILTER = "groupBoxTimeFilter";
                    public const string STR_GRP_IP_ADDRESS = "groupBoxIPAddress";

                    /// <summary>
                    /// One key per list column header: user, IP address, time, operation and
                    /// description.
                    /// </summary>
                    public const string STR_LTV_COLUMN_USER = "listViewColumnUser";
                    public const string STR_LTV_COLUMN_IP_ADDRESS = "listViewColumnIPAddress";
                    public const string STR_LTV_COLUMN_TIME = "listViewColumnTime";
                    public const string STR_LTV_COLUMN_OPERATION = "listViewColumnOperation";
                    public const string STR_LTV_COLUMN_DESCRIPTION = "listViewColumnDescription";

                    /// <summary>
                    /// The filter button follows the same 1 to 4 image digit scheme for normal,
                    /// over, pressed and disabled.
                    /// </summary>
                    public const string IMG_BTN_FILTER_NORMAL = "Filter1.png";
                    public const string IMG_BTN_FILTER_OVER = "Filter2.png";
                    public const string IMG_BTN_FILTER_PRESSED = "Filter3.png";
                    public const string IMG_BTN_FILTER_DISABLED = "Filter4.png";

                    /// <summary>
                    /// The close button uses the same four-state digit scheme, under its own
                    /// close_sub file names.
                    /// </summary>
                    public const string IMG_BTN_CLOSE_SUB_NORMAL = "close_sub1.png";
                    public const string IMG_BTN_CLOSE_SUB_OVER = "close_sub2.png";
                    public const string IMG_BTN_CLOSE_SUB_PRESSED = "close_sub3.png";
                    public const string IMG_BTN_CLOSE_SUB_DISABLED = "close_sub4.png";


                    /// <summary>
                    /// A single title key for searching across several logs.
                    /// </summary>
                    public const string STR_SEARCH_MULTI_LOG_TITLE = "searchMultiLogTitle";


                    /// <summary>
                    /// The date label keys use the values strStartDateLabel and strEndDateLabel.
                    /// Those values, not the constant names, must match the resource entries.
                    /// </summary>
                    public const string STR_START_DATE_LABEL = "strStartDateLabel";
                    public const string STR_END_START_DATE_LABEL = "strEndDateLabel";
                }

                /// <summary>
                /// Holds the hardware screen's values. It is the only class that declares both the
                /// shared SetupMode graphics name and a graphics name of its own, and its own
                /// graphics value equals its string file value.
                /// </summary>
                public class HARDWARE_SETUP
                {
                    public const string GRAPHIC_RESOURCE_SHARED_FILE_NAME = "Resources.Resources.Main_Panel.Setup_Mode.SetupMode";
                    public const string STRING_RESOURCE_FILE_NAME = "Resources.Resources.Main_Panel.Setup_Mode.Hardware_Setup.HardwareSetup";
                    public const string GRAPHIC_RESOURCE_FILE_NAME = "Resources.Resources.Main_Panel.Setup_Mode.Hardware_Setup.HardwareSetup";

                    /// <summary>
                    /// The alarm preset button follows the 1 to 4 image digit scheme.
                    /// </summary>
                    public const string IMG_BTN_ALARM_PRESET_NORMAL = "alarm_preset1.png";
                    public const string IMG_BTN_ALARM_PRESET_OVER = "alarm_preset2.png";
                    public const string IMG_BTN_ALARM_PRESET_PRESSED = "alarm_preset3.png";
                    public const string IMG_BTN_ALARM_PRESET_DISABLED = "alarm_preset4.png";



                    /// <summary>
                    /// Keys for the channel settings group: set-all, name, video and audio source,
                    /// compression quality and type, and PTZ.
                    /// </summary>
                    public const string STR_GRP_CHANNEL_SETTINGS_TEXT = "groupBoxChannelSettingsText";
                    public const string STR_BTN_CHANNEL_SET_ALL_TEXT = "buttonChannelSetAllText";
                    public const string STR_LBL_CHANNEL_NAME_TEXT = "labelChannelNameText";
                    public const string STR_LBL_VIDEO_SOURCE_TEXT = "labelVideoSourceText";
                    public const string STR_LBL_AUDIO_SOURCE_TEXT = "labelAudioSourceText";
                    public const string STR_LBL_COMPRESSION_QUALITY_TEXT = "labelCompressionQualityText";
                    public const string STR_LBL_CHANNEL_PTZ_TEXT = "labelChannelPTZText";
                    public const string STR_LBL_COMPRESSION_TYPE_TEXT = "labelCompressionTypeText";

                    /// <summary>
                    /// Keys for the sensor settings group. The constant at 247 has a GRP name but
                    /// the label value "labelSetupAllSensorsText", and that value is what gets
                    /// looked up.
                    /// </summary>
                    public const string STR_GRP_SENSOR_SETTINGS_TEXT = "groupBoxSensorSettingsText";
                    public const string STR_LBL_SENSOR_NAME_TEXT = "labelSensorNameText";
                    public const string STR_LBL_SENSOR_CHANNEL_TEXT = "labelSensorChannelText";
                    public const string STR_LBL_SENSOR_CONTROL_TEXT = "labelSensorControlText";
                    public const string STR_GRP_SETUP_ALL_SENSORS_TEXT = "labelSetupAllSensorsText";
                    public const string STR_GRP_SENSOR_ALARM_TEXT = "groupBoxSensorAlarmText";
                    /// <summary>
                    /// An enable/disable radio pair for the sensor alarm, followed by pre-record
                    /// and post-record label keys inside the recording time group.
                    /// </summary>
                    public const string STR_RAD_SENSOR_ALARM_ENABLE_TEXT = "radioButtonSensorAlarmEnableText";
                    public const string STR_RAD_SENSOR_ALARM_DISABLE_TEXT = "radioButtonSensorAlarmDisableText";
                    public const string STR_GRP_SENSOR_RECORDING_TIME_TEXT = "groupBoxSensorRecordingTimeText";
                    public const string STR_LBL_SENSOR_PRERECORD_TEXT = "labelSensorPrerecordText";
                    public const string STR_LBL_SENSOR_POSTRECORD_TEXT = "labelSensorPostRecordText";

                    /// <summary>
                    /// Keys for the control settings group: name, on/off time and working time.
                    /// </summary>
                    public const string STR_GRP_CONTROL_SETTINGS_TEXT = "groupBoxControlSettingsText";
                    public const string STR_LBL_CONTROL_NAME_TEXT = "labelControlNameText";
                    public const string STR_LBL_CONTROL_ONOFF_TIME_TEXT = "labelControlOnOffTimeText";
                    public const string STR_LBL_CONTROL_WORKING_TIME_TEXT = "labelControlWorkingText";

                    /// <summary>
                    /// Keys for the external monitor group, including the option to follow the main
                    /// screen.
                    /// </summary>
                    public const string STR_GRP_EXTERNAL_MONITOR_TEXT = "groupBoxExternalMonitorText";
                    public const string STR_CHK_FOLLOW_MAINSCREEN_TEXT = "checkBoxFollowMainScreenText";

                    public const string STR_LBL_MOTION_TIME_TEXT = "labelMotionTimeText";

                    public const string STR_BTN_SENSOR_NC_SETALL_TEXT = "buttonSensorNCSetAllText";

                    /// <summary>
                    /// NC and NO are two separate button keys, apart from the set-all key at 265.
                    /// </summary>
                    public const string STR_BTN_SENSOR_NC = "buttonSensorNC";
                    public const string STR_BTN_SENSOR_NO = "buttonSensorNO";

                    public const string STR_BTN_ALARM_PRESET = "buttonAlarmPreset";

                    public const string STR_GRP_PRESET_TOURING = "groupBoxPresetTouring";
                    public const string STR_LBL_WORKING_TIME = "labelWorkingTime";

                    /// <summary>
                    /// Short general words used on this screen. Four numbered control warning keys
                    /// run 1 to 4, and there is a single sensor warning key.
                    /// </summary>
                    public const string STR_CHANNEL = "strChannel";
                    public const string STR_DISABLE = "strDisable";
                    public const string STR_PRESET = "strPreset";
                    public const string STR_CONTROL_ASSOCIATED_WNG1 = "strCtrlAssWng1";
                    public const string STR_CONTROL_ASSOCIATED_WNG2 = "strCtrlAssWng2";
                    public const string STR_CONTROL_ASSOCIATED_WNG3 = "strCtrlAssWng3";
                    public const string STR_CONTROL_ASSOCIATED_WNG4 = "strCtrlAssWng4";
                    public const string STR_SENSOR_ASSOCIATED_WNG1 = "strSnsAssWng1";
                    public const string STR_SOURCE_ITEM = "strVideoSourceItem";
                    /// <summary>
                    /// The value "strNone" also appears in EMAIL_SETUP. The two screens use
                    /// different string files, so the text can differ.
                    /// </summary>
                    public const string STR_NONE = "strNone";
                    public const string STR_IP_INPUT = "strIPInput";

                    /// <summary>
                    /// A body-and-title pair shown when a time value is entered incorrectly.
                    /// </summary>
                    public const string STR_MSG_ENTER_CORRECT_TIME_VALUE = "msgEnterCorrectTimeValue";
                    public const string STR_MSG_ENTER_CORRECT_TIME_VALUE_TITLE = "msgEnterCorrectTimeValueTitle";

                    public const string STR_GROUPBOX_VIDEO_INPUT_FOR_EXTERNAL_MONITOR = "strVideoInputForExternalMonitor";

                    public const string STR_LBL_VIDEO_SOURCE_INPUT = "labelVideoSourceInput";

                    /// <summary>
                    /// Audio keys: one for the onboard source, one for the quality group, and one
                    /// each for its high and low options.
                    /// </summary>
                    public const string STR_SOURCE_ONBOARD_AUDIO = "strSourceOnboardAudio";

                    public const string STR_AUDIO_QUALITY_GROUPBOX = "strAudioQualityGroupBox";
                    public const string STR_AUDIO_QUALITY_HIGH = "strAudioQualityHigh";
                    public const string STR_AUDIO_QUALITY_LOW = "strAudioQualityLow";
                    public const string STR_LBL_AP = "labelAP";
                    public const string STR_LBL_DWELL = "labelDwell";
                    public const string STR_LBL_CAMID = "labelCamID";
                }

                /// <summary>
                /// Holds the intelligent-guard screen's values. Its graphics and strings share one
                /// IntelligentGuard name, and its area buttons reuse MOTION_SETUP's image file
                /// names.
                /// </summary>
                public class INTELLIGENT_GUARD
                {
                    public const string GRAPHIC_RESOURCE_FILE_NAME = "Resources.Resources.Main_Panel.Setup_Mode.Intelligent_Guard.IntelligentGuard";
                    public const string STRING_RESOURCE_FILE_NAME = "Resources.Resources.Main_Panel.Setup_Mode.Intelligent_Guard.IntelligentGuard";

                    /// <summary>
                    /// The set-active-time button follows the 1 to 4 image digit scheme.
                    /// </summary>
                    public const string IMG_BTN_SET_ACTIVE_TIME_NORMAL = "set_active_time1.png";
                    public const string IMG_BTN_SET_ACTIVE_TIME_OVER = "set_active_time2.png";
                    public const string IMG_BTN_SET_ACTIVE_TIME_PRESSED = "set_active_time3.png";
                    public const string IMG_BTN_SET_ACTIVE_TIME_DISABLED = "set_active_time4.png";

                    /// <summary>
                    /// These draw-areas file names equal MOTION_SETUP's area_draw values, so both
                    /// screens show the same images.
                    /// </summary>
                    public const string IMG_BTN_DRAW_AREAS_NORMAL = "area_draw1.png";
                    public const string IMG_BTN_DRAW_AREAS_OVER = "area_draw2.png";
                    public const string IMG_BTN_DRAW_AREAS_PRESSED = "area_draw3.png";
                    public const string IMG_BTN_DRAW_AREAS_DISABLED = "area_draw4.png";

                    /// <summary>
                    /// These clear-areas file names equal MOTION_SETUP's area_clear values.
                    /// </summary>
                    public const string IMG_BTN_CLEAR_AREAS_NORMAL = "area_clear1.png";
                    public const string IMG_BTN_CLEAR_AREAS_OVER = "area_clear2.png";
                    public const string IMG_BTN_CLEAR_AREAS_PRESSED = "area_clear3.png";
                    public const string IMG_BTN_CLEAR_AREAS_DISABLED = "area_clear4.png";

                    /// <summary>
                    /// Keys for the current-channel group and its active camera label.
                    /// </summary>
                    public const string STR_GRPBOX_IG_CURRENT_CHANNEL_TEXT = "groupBoxIGCurrentChannel";
                    public const string STR_LBL_ACTIVE_CAMERA_TEXT = "labelActiveCamera";


                    /// <summary>
                    /// Channel settings checkbox keys. The value "checkBoxSendEmail" also appears
                    /// in EMAIL_SETUP and resolves there against that screen's own strings.
                    /// </summary>
                    public const string STR_GRP_CHANNEL_SETTINGS_TEXT = "groupBoxChannelSettings";
                    public const string STR_CHK_EMAIL_TEXT = "checkBoxSendEmail";
                    public const string STR_CHK_AUDIO_OUT_TEXT = "checkBoxAudioOut";
                    public const string STR_CHK_NERVER_UPDATE_BACKGROUND_TEXT = "checkBoxNeverUpdateBackground";

                    /// <summary>
                    /// Label keys for the area name, wave file, background refresh, sensitivity,
                    /// size, sound duration and alarm interval, plus the set-active-time button.
                    /// </summary>
                    public const string STR_LBL_AREA_NAME_TEXT = "labelAreaName";
                    public const string STR_LBL_SOUND_WAVE_FILE_TEXT = "labelSoundWaveFile";
                    public const string STR_LBL_BKGRD_REFRESH_TEXT = "labelBackGroundRefresh";
                    public const string STR_LBL_DETECTION_SENSITIVITY_TEXT = "labelDetectionSensitivity";
                    public const string STR_LBL_DETECTION_SIZE_TEXT = "labelDetectionSize";
                    public const string STR_LBL_DURATION_SOUND_TEXT = "labelDurationSound";
                    public const string STR_LBL_INTERVAL_ALARM_TEXT = "labelIntervalAlarm";
                    public const string STR_BTN_SET_ACTIVE_TIME_TEXT = "buttonSetActiveTime";

                    /// <summary>
                    /// A single key for the active time dialog.
                    /// </summary>
                    public const string STR_DLG_ACTIVE_TIME = "strDlgActiveTime";

                    /// <summary>
                    /// The control keys at 345 and 346 carry the same values as MOTION_SETUP's, but
                    /// here they are read from the IntelligentGuard strings.
                    /// </summary>
                    public const string STR_CHK_ALL = "checkBoxAll";
                    public const string STR_CHK_CONTROL_TEXT = "checkBoxControlText";
                    public const string STR_LBL_CONTROL_TIME_TEXT = "labelControlTimeText";

                    /// <summary>
                    /// "strAreaNo" is shared with MOTION_SETUP. The show and hide keys form a pair
                    /// for the detection box.
                    /// </summary>
                    public const string STR_AREA_NO = "strAreaNo";
                    public const string STR_DETECTION_BOX = "strDetectionBox";
                    public const string STR_SHOW = "strShow";
                    public const string STR_HIDE = "strHide";
                }

                /// <summary>
                /// Holds the date/month picker's values: the shared SetupMode graphics and two
                /// label keys from its own strings.
                /// </summary>
                public class DATE_MONTH_PICKER
                {
                    public const string GRAPHIC_RESOURCE_FILE_NAME = "Resources.Resources.Main_Panel.Setup_Mode.SetupMode";
                    public const string STRING_RESOURCE_FILE_NAME = "Resources.Resources.Main_Panel.Setup_Mode.Date_Month_Picker.DateMonthPicker";

                    public const string STR_LBL_MONTH = "labelMonth";
                    public const string STR_LBL_DATE = "labelDate";
                }

                /// <summary>
                /// Holds the site and system information screen's values: the shared SetupMode
                /// graphics and its own SiteInfoSetup strings.
                /// </summary>
                public class SITE_INFO_SETUP
                {
                    public const string GRAPHIC_RESOURCE_FILE_NAME = "Resources.Resources.Main_Panel.Setup_Mode.SetupMode";
                    public const string STRING_RESOURCE_FILE_NAME = "Resources.Resources.Main_Panel.Setup_Mode.Site_Info_Setup.SiteInfoSetup";

                    /// <summary>
                    /// Label keys for the site information group: user name, ID, IP address,
                    /// location, model, distributor, sale date and note.
                    /// </summary>
                    public const string STR_GRPBOX_SITE_INFORMATION = "groupBoxSiteInformation";
                    public const string STR_LBL_SITE_USER_NAME = "labelSiteUserName";
                    public const string STR_LBL_SITE_ID = "labelSiteID";
                    public const string STR_LBL_SITE_IP_ADDRESS = "labelSiteIPAddress";
                    public const string STR_LBL_SITE_LOCATION = "labelSiteLocation";
                    public const string STR_LBL_SITE_MODEL = "labelSiteModel";
                    public const string STR_LBL_SITE_DISTRIBUTOR = "labelSiteDistributor";
                    public const string STR_LBL_SITE_SALE_DATE = "labelSiteSaleDate";
                    public const string STR_LBL_SITE_NOTE = "labelSiteNote";

                    /// <summary>
                    /// Keys for the system information group. The user-name entry is a group key
                    /// among otherwise label keys.
                    /// </summary>
                    public const string STR_GRP_SYSTEM_INFORMATION = "groupBoxSystemInformation";
                    public const string STR_GRP_SYSTEM_USER_NAME = "groupBoxSystemUserName";
                    public const string STR_LBL_SYSTEM_COMPUTER_NAME = "labelSystemComputerName";
                    public const string STR_LBL_SYSTEM_DISK_DRIVES = "labelSystemDiskDrives";
                    public const string STR_LBL_SYSTEM_CPU_MODEL = "labelSystemCPUModel";
                    public const string STR_LBL_SYSTEM_TOTAL_MEMORY = "labelSystemTotalMemory";
                    public const string STR_LBL_SYSTEM_FREE_MEMORY = "labelSystemFreeMemory";
                    public const string STR_LBL_SYSTEM_OS = "labelSystemOS";
                    /// <summary>
                    /// These space keys use the str prefix, not label, and sit apart from
                    /// STORAGE_SETUP's labelTotalSpace and labelFreeSpace.
                    /// </summary>
                    public const string STR_TOTAL_SPACE = "strTotalSpace";
                    public const string STR_FREE_SPACE = "strFreeSpace";

                    /// <summary>
                    /// Five display checkbox keys. The motion one has the same value as
                    /// MOTION_SETUP's.
                    /// </summary>
                    public const string STR_CHK_DISLAY_SERVER_INFO = "checkBoxDisplayServerInfo";
                    public const string STR_CHK_DISLAY_CAMERA_STATUS = "checkBoxDisplayCameraStatus";
                    public const string STR_CHK_DISLAY_SENSOR = "checkBoxDisplaySensor";
                    public const string STR_CHK_DISLAY_CONTROL = "checkBoxDisplayControl";
                    public const string STR_CHK_DISLAY_MOTION = "checkBoxDisplayMotion";

                    public const string STR_LBL_COMPUTER = "labelComputer";
                    public const string STR_LBL_SYSTEM = "labelSystem";
                    public const string STR_LBL_SERVER_NAME = "labelServerName";

                    /// <summary>
                    /// A group key and a label key for the remote language setting.
                    /// </summary>
                    public const string STR_GRPBOX_REMOTE_LANGUAGE = "groupboxRemoteLanguage";
                    public const string STR_LBL_REMOTE_LANGUAGE = "labelRemoteLanguage";


                    public const string STR_LBL_MAC_ADDRESS = "labelMACAddress";

                    /// <summary>
                    /// Three body-and-title pairs for IP address results: conflict, invalid and
                    /// success. The success pair uses the values msgSucessIPAddress and
                    /// msgSucessIPAddressTitle as written.
                    /// </summary>
                    public const string STR_MSG_CONFLICT_IP_ADDRESS = "msgConflictIPAddress";
                    public const string STR_MSG_CONFLICT_IP_ADDRESS_TITLE = "msgConflictIPAddressTitle";

                    public const string STR_MSG_INVALID_IP_ADDRESS = "msgInvalidIPAddress";
                    public const string STR_MSG_INVALID_IP_ADDRESS_TITLE = "msgInvalidIPAddressTitle";

                    public const string STR_MSG_SUCCESS_IP_ADDRESS = "msgSucessIPAddress";
                    public const string STR_MSG_SUCCESS_IP_ADDRESS_TITLE = "msgSucessIPAddressTitle";
                }

                /// <summary>
                /// Holds the e-mail setup screen's values: the shared SetupMode graphics and its
                /// own EMailSetup strings, grouped by sensors, video loss, server status,
                /// recipient, sender and SMTP server.
                /// </summary>
                public class EMAIL_SETUP
                {
                    public const string GRAPHIC_RESOURCE_FILE_NAME = "Resources.Resources.Main_Panel.Setup_Mode.SetupMode";
                    public const string STRING_RESOURCE_FILE_NAME = "Resources.Resources.Main_Panel.Setup_Mode.EMail_Setup.EMailSetup";

                    /// <summary>
                    /// An enable label and a note label come before the grouped settings.
                    /// </summary>
                    public const string STR_LBL_ENABLE_EMAIL = "labelEnableEmail";
                    public const string STR_LBL_EMAIL_NOTE = "labelEmailNote";

                    /// <summary>
                    /// A plural and a singular sensor group key, plus an all-sensors checkbox key.
                    /// </summary>
                    public const string STR_GRP_SENSORS = "groupBoxSensors";
                    public const string STR_GRP_SENSOR = "groupBoxSensor";
                    public const string STR_CHK_ALL_SENSORS = "checkBoxAllSensors";

                    /// <summary>
                    /// The frequency group has a minutes unit label. The server status group at 433
                    /// uses an hours unit label instead.
                    /// </summary>
                    public const string STR_GRP_SENSOR_EMAIL_FREQUENCY = "groupBoxSensorEmailFrequency";
                    public const string STR_LBL_MINUTES = "labelMinutes";

                    public const string STR_GRP_VIDEO_LOSS = "groupBoxVideoLoss";
                    public const string STR_CHK_VIDEO_LOSS = "checkBoxVideoLoss";

                    public const string STR_GRP_SERVER_STATUS = "groupBoxServerStatus";
                    public const string STR_CHK_SEND_EMAIL = "checkBoxSendEmail";
                    public const string STR_LBL_SEND_EMAIL_EVERY = "labelSendEmailEvery";
                    public const string STR_LBL_HOURS = "labelHours";
                    public const string STR_LBL_INCLUDE_IMAGE = "labelIncludeImage";

                    /// <summary>
                    /// Send-to keys: the recipient address and a threshold label.
                    /// </summary>
                    public const string STR_GRP_SEND_TO = "groupBoxSendTo";
                    public const string STR_LBL_EMAIL_ADDRESS_SENDTO = "labelEmailAddressSendTo";
                    public const string STR_LBL_THRESHOLD = "labelThreshold";

                    /// <summary>
                    /// Send-from keys: sender name and address.
                    /// </summary>
                    public const string STR_GRP_SEND_FROM = "groupBoxSendFrom";
                    public const string STR_LBL_NAME = "labelName";
                    public const string STR_LBL_EMAIL_ADDRESS_SENDFROM = "labelEmailAddressSendFrom";

                    /// <summary>
                    /// SMTP server keys for IP, port, login method, user name, password and e-mail
                    /// title.
                    /// </summary>
                    public const string STR_GRP_SMTP_SERVER = "groupBoxSMTPServer";
                    public const string STR_LBL_IP = "labelIP";
                    public const string STR_LBL_PORT = "labelPort";
                    public const string STR_LBL_LOGIN_METHOD = "labelLoginMethod";
                    public const string STR_LBL_USER_NAME = "labelUserName";
                    public const string STR_LBL_PASSWORD = "labelPassword";
                    public const string STR_LBL_EMAIL_TITLE = "labelEmailTitle";

                    /// <summary>
                    /// Three login method option keys. The value "strNone" matches HARDWARE_SETUP's
                    /// STR_NONE, but here it resolves against the EMailSetup strings.
                    /// </summary>
                    public const string STR_LM_NONE = "strNone";
                    public const string STR_LM_AUTHLOGIN = "strAuthLogin";
                    public const string STR_LM_LOGINPLAIN = "strLoginPlain";
                }
            }
        }
    }
}
