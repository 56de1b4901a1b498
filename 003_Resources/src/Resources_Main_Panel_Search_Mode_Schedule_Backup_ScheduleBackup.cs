/*
 * Holds compile-time string constants for the schedule backup screen of the search mode. There are
 * three dotted resource base names and keys for the screen's buttons, labels, list column headers,
 * tab pages, combo box items, weekday and month names, tooltips and prompt messages.
 * SCHEDULE_BACKUP nests inside the partial classes RESOURCES, MAIN_PANEL and SEARCH_MODE, so a
 * caller reaches a key through that full path, for example
 * RESOURCES.MAIN_PANEL.SEARCH_MODE.SCHEDULE_BACKUP.STR_BUTTON_ADD. Nothing here runs or holds
 * state. A value only has effect when it equals, character for character, the name of an entry in
 * a resource set.
 */
using System.Resources;

namespace Resources
{
    public partial class RESOURCES
    {
        public partial class MAIN_PANEL
        {
            public partial class SEARCH_MODE
            {
                /// <summary>
                /// Unlike the classes around it, this class is not declared partial, so every
                /// constant for this screen has to stay in this one declaration. All members are
                /// const, so C# copies each value into any assembly that reads it at compile time.
                /// A changed value reaches those assemblies only after they are rebuilt.
                /// </summary>
                public class SCHEDULE_BACKUP
                {
                    /// <summary>
                    /// Names the search mode's SearchMode set rather than one under
                    /// Schedule_Backup. Like the two names below, it has the dotted form, with no
                    /// culture or file extension, that a System.Resources.ResourceManager base name
                    /// takes.
                    /// </summary>
                    public const string GRAPHIC_RESOURCE_FILE_NAME = "Resources.Resources.Main_Panel.Search_Mode.SearchMode";
                    /// <summary>
                    /// The screen's own string set; its last segment repeats the folder name,
                    /// giving Schedule_Backup.ScheduleBackup.
                    /// </summary>
                    public const string STRING_RESOURCE_FILE_NAME = "Resources.Resources.Main_Panel.Search_Mode.Schedule_Backup.ScheduleBackup";
                    /// <summary>
                    /// A second string base, pointing at the Dump_Form set. These constants do not
                    /// record which keys below live there and which live in the ScheduleBackup set,
                    /// so check both sets before renaming a key.
                    /// </summary>
                    public const string STRING_RESOURCE_SHARED_FILE_NAME = "Resources.Resources.Main_Panel.Search_Mode.Dump_Form.DumpForm";
                    /// <summary>
                    /// Keys for the five command buttons. Name lookups in a ResourceManager are
                    /// case-sensitive unless IgnoreCase is set, so the lower-camel spelling must
                    /// match the entry exactly.
                    /// </summary>
                    public const string STR_BUTTON_ADD = "buttonAdd";
                    public const string STR_BUTTON_EDIT = "buttonEdit";
                    public const string STR_BUTTON_DELETE = "buttonDelete";
                    public const string STR_BUTTON_STOP = "buttonStop";
                    public const string STR_BUTTON_CANCEL = "buttonCancel";
                    public const string STR_LBL_SCHEDULE_BACKUP = "labelScheduleBackup";
                    public const string STR_GRP_SCHEDULE_JOBS = "groupScheduleJobs";
                    /// <summary>
                    /// Five column header keys for the job list, from Name through LastRun.
                    /// </summary>
                    public const string STR_COLUMN_HEADER_NAME = "columnHeaderName";
                    public const string STR_COLUMN_HEADER_TYPE = "columnHeaderType";
                    public const string STR_COLUMN_HEADER_SCHEDULE = "columnHeaderSchedule";
                    public const string STR_COLUMN_HEADER_STATUS = "columnHeaderStatus";
                    public const string STR_COLUMN_HEADER_LASTRUN = "columnHeaderLastRun";
                    public const string STR_LBL_EMAIL_SETTING_NOTE = "labelEmailSettingNote";
                    public const string STR_MSG_SCHEDULE_JOB_DIALOG = "msgScheduleJobDialog";
                    public const string STR_TAB_PAGE_RECORDING_SETTINGS = "tabPageRecordingSettings";
                    /// <summary>
                    /// The key value ends in Setting, singular, while the constant name ends in
                    /// SETTINGS; the next key does the same. The string, not the constant name, is
                    /// what has to match the resource entry.
                    /// </summary>
                    public const string STR_TAB_PAGE_SCHEDULE_SETTINGS = "tabPageScheduleSetting";
                    public const string STR_TAB_PAGE_EMBEDDED_TEXT_SETTINGS = "tabPageEmbeddedTextSetting";
                    public const string STR_CHANNEL = "strChannel";
                    public const string STR_LBL_SCHEDULE_INTERVAL = "labelScheduleInterval";
                    public const string STR_LBL_START_DATE = "labelStartDate";
                    public const string STR_LBL_START_TIME = "labelStartTime";
                    public const string STR_GRP_INTERVAL_SETTINGS = "groupIntervalSettings";
                    public const string STR_LBL_SAVE_IN = "labelSaveIn";
                    public const string STR_LBL_RECORDING_TYPE = "labelRecordingType";
                    public const string STR_LBL_EVERY = "labelEvery";
                    public const string STR_GRP_VIDEO_FORMAT = "groupBoxVideoFormat";
                    public const string STR_LBL_TEXT_ALLIGNMENT = "labelTextAlignment";
                    public const string STR_LBL_TEXT_FORMAT = "labelTextFormat";
                    public const string STR_LBL_CUSTOM_TEXT = "labelCustomText";
                    public const string STR_EMBEDDED_TEXT = "strEmbeddedText";
                    public const string STR_DIALY_TASK = "strDailyTask";
                    public const string STR_WEEKLY_TASK = "strWeeklyTask";
                    public const string STR_MONTHLY_TASK = "strMonthlyTask";
                    /// <summary>
                    /// Unit keys: plain days, then weeks, months and years, the last three ending
                    /// in On. The separate STR_WEEKS, STR_MONTHS and STR_YEARS keys further down
                    /// have no On suffix, so each pair is two distinct entries.
                    /// </summary>
                    public const string STR_DAYS = "strDays";
                    public const string STR_WEEKS_ON = "strWeeksOn";
                    public const string STR_MONTHS_ON = "strMonthsOn";
                    public const string STR_YEARS_ON = "strYearsOn";
                    /// <summary>
                    /// Three "all" keys, covering channels, days and months.
                    /// </summary>
                    public const string STR_ALL_CHANNELS = "strAllChannels";
                    public const string STR_ALL_DAYS = "strAllDays";
                    public const string STR_ALL_MONTHS = "strAllMonths";
                    public const string STR_LBL_DURATION_H_M = "labelDurationHM";
                    public const string STR_RADIO_COMPRESSION = "strRadioCompression";
                    /// <summary>
                    /// Prompt and message keys from here to STR_MSG_ENTER_FURTHER_TIME_TITLE.
                    /// Several sit in adjacent pairs named MSG and TITLE. Nothing in this class
                    /// ties a pair together, so renaming one key leaves its partner unchanged.
                    /// </summary>
                    public const string STR_MSG_STOP_OR_CANCEL_SCHEDULE_JOB = "msgStopOrCancelScheduleJob";
                    public const string STR_MSG_STOP_OR_CANCEL_SCHEDULE_JOB_TITLE = "msgStopOrCancelScheduleJobTitle";
                    public const string STR_MSG_SCHEDULE_NOT_DEL_MSG = "msgScheduleNotDelMsg";
                    public const string STR_MSG_SCHEDULE_NOT_DEL_TITLE = "msgScheduleNotDelTitle";
                    public const string STR_MSG_DELETE_SCHEDULE_MSG = "msgDeleteScheduleMsg";
                    public const string STR_MSG_DELETE_SCHEDULE_TITLE = "msgDeleteScheduleTitle";
                    public const string STR_MSG_SCHEDULE_IS_BACKUPING_MSG = "msgScheduleIsBackupingMsg";
                    public const string STR_MSG_SCHEDULE_IS_FINISHED_MSG = "msgScheduleIsFinishedMsg";
                    /// <summary>
                    /// The key value is msgCannotEditScheduleMsgTitle, with Msg inside it, although
                    /// the constant name ends only in TITLE.
                    /// </summary>
                    public const string STR_MSG_CANNOT_EDIT_SCHEDULE_TITLE = "msgCannotEditScheduleMsgTitle";
                    public const string STR_MSG_SPECIFY_DURATION_JOB = "msgSpecifyDurationJob";
                    public const string STR_MSG_NO_DURATION = "msgNoDuration";
                    public const string STR_MSG_ENTER_FILE_NAME = "msgEnterFileName";
                    public const string STR_MSG_DIRECTORY_NOT_EXIST_MSG = "msgDirectoryNotExistMsg";
                    public const string STR_MSG_DIRECTORY_NOT_EXIST_TITLE = "msgDirectoryNotExistTitle";
                    public const string STR_MSG_COULD_NOT_CREATE_DIR = "msgCouldNotCreateDir";
                    public const string STR_MSG_WRONG_PATH = "msgWrongPath";               
                    public const string STR_MSG_ENTER_CORRECT_FILE_NAME = "msgEnterCorrectFileName";
                    public const string STR_MSG_NO_FILE_NAME = "msgNoFileName";
                    public const string STR_MSG_PROVIDE_REMOTE_ADDRESS = "msgProvideRemoteAddress"; 
                    public const string STR_MSG_NO_REMOTE_ADDRESS = "msgNoRemoteAddress";
                    public const string STR_MSG_PROVIDE_EMAIL_ADDRESS = "msgProvideEmailAddress";                   
                    public const string STR_MSG_NO_EMAIL_ADDRESS = "msgNoEmailAddress";
                    public const string STR_MSG_SELECT_ONE_CHANNEL = "msgSelectOneChannel";
                    public const string STR_MSG_NO_BACKUP_CHANNEL = "msgNoBackupChannel";
                    public const string STR_MSG_SELECT_ONE_DAY = "msgSelectOneDay";
                    public const string STR_MSG_NO_BACKUP_DAY = "msgNoBackupDay";
                    public const string STR_MSG_SELECT_ONE_MONTH = "msgSelectOneMonth";
                    public const string STR_MSG_NO_BACKUP_MONTH = "msgNoBackupMonth";
                    public const string STR_MSG_ENTER_FURTHER_TIME_MSG = "msgEnterFurtherTimeMsg";
                    public const string STR_MSG_ENTER_FURTHER_TIME_TITLE = "msgEnterFurtherTimeTitle";
                    /// <summary>
                    /// Five interval choices: daily, weekly, monthly, once and system startup. The
                    /// constants carry no index, so any order a list shows comes from wherever they
                    /// are added.
                    /// </summary>
                    public const string STR_CMBBOX_INTERVAL_ITEM_DAILY = "comboBoxIntervalItemDaily";
                    public const string STR_CMBBOX_INTERVAL_ITEM_WEEKLY = "comboBoxIntervalItemWeekly";
                    public const string STR_CMBBOX_INTERVAL_ITEM_MONTHLY = "comboBoxIntervalItemMonthly";
                    public const string STR_CMBBOX_INTERVAL_ITEM_ONCE = "comboBoxIntervalItemOnce";
                    public const string STR_CMBBOX_INTERVAL_ITEM_SYSTEM_STARTUP = "comboBoxIntervalItemSystemStartup";
                    /// <summary>
                    /// Four recording-type keys: continuous, sensor, motion, and sensor with
                    /// motion.
                    /// </summary>
                    public const string STR_CMBBOX_RECORDING_TYPE_CONTINUOS = "comboBoxRecordingTypeContinuous";
                    public const string STR_CMBBOX_RECORDING_TYPE_SENSOR = "comboBoxRecordingTypeSensor";
                    public const string STR_CMBBOX_RECORDING_TYPE_MOTION = "comboBoxRecordingTypeMotion";
                    public const string STR_CMBBOX_RECORDING_TYPE_SENSOR_MOTION = "comboBoxRecordingTypeSensorMotion";
                    /// <summary>
                    /// Seven weekday keys, listed Sunday to Saturday in the same order as
                    /// System.DayOfWeek values 0 to 6. Each constant is still a plain string with
                    /// no number attached.
                    /// </summary>
                    public const string STR_DAY_SUNDAY = "daySunday";
                    public const string STR_DAY_MONDAY = "dayMonday";
                    public const string STR_DAY_TUESDAY = "dayTuesday";
                    public const string STR_DAY_WEDNESDAY = "dayWednesday";
                    public const string STR_DAY_THURSDAY = "dayThursday";
                    public const string STR_DAY_FRIDAY = "dayFriday";
                    public const string STR_DAY_SATURDAY = "daySaturday";
                    /// <summary>
                    /// Twelve month keys, January through December.
                    /// </summary>
                    public const string STR_MONTH_JANUARY = "monthJanuary";
                    public const string STR_MONTH_FEBRUARY = "monthFebruary";
                    public const string STR_MONTH_MARCH = "monthMarch";
                    public const string STR_MONTH_APRIL = "monthApril";
                    public const string STR_MONTH_MAY = "monthMay";
                    public const string STR_MONTH_JUNE = "monthJune";
                    public const string STR_MONTH_JULY = "monthJuly";
                    public const string STR_MONTH_AUGUST = "monthAugust";
                    public const string STR_MONTH_SEPTEMBER = "monthSeptember";
                    public const string STR_MONTH_OCTOBER = "monthOctober";
                    public const string STR_MONTH_NOVEMBER = "monthNovember";
                    public const string STR_MONTH_DECEMBER = "monthDecember";
                    /// <summary>
                    /// Short connecting words and an N/A marker, kept as separate keys so each
                    /// culture's resource set can supply its own wording for them.
                    /// </summary>
                    public const string STR_OF_EVERY = "strOfEvery";
                    public const string STR_WEEKS = "strWeeks";
                    public const string STR_MONTHS = "strMonths";
                    public const string STR_YEARS = "strYears";
                    public const string STR_NA = "strNA";
                    public const string STR_ON = "strOn";
                    public const string STR_OF = "strOf";
                    /// <summary>
                    /// Tooltip keys for the previous-month and next-month buttons.
                    /// </summary>
                    public const string STR_TOOLTIP_BTN_PREVIOUS_MONTH = "strTooltipButtonPreviousMonth";
                    public const string STR_TOOLTIP_BTN_NEXT_MONTH = "strTooltipButtonNextMonth";
                }
            }
        }
    }
}
