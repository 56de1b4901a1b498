/*
 * Holds compile-time string constants for four setup screens of the main panel. These are dotted
 * resource base names, button image file names, and keys whose text is looked up in a resource set
 * rather than shown as written. Each nested class pairs its base names with the image names and
 * keys that belong to that base, so a key only has meaning together with its own class's base
 * name. The classes have no state or methods, so no call order matters. Every member is const, so
 * C# copies the values into each assembly that references them, and changing one means rebuilding
 * those assemblies too.
 */
using System;

namespace Resources
{
    /***************************************************************
    ** Solution:  RESOURCES
    ** Assembly:  Resources
    ** Namespace: Resources
    ** Folder:    Resources
    ****************************************************************/

    public partial class RESOURCES
    {
    
        public partial class MAIN_PANEL
        {
            public partial class SETUP_MODE
            {
                public class SCHEDULE_SETUP
                {
                    // Constants
                    public const String GRAPHIC_RESOURCE_SHARED_FILE_NAME = "Resources.Resources.Main_Panel.Setup_Mode.SetupMode";
                    /// <summary>
                    /// The shared graphic name above points one level up, at the Setup_Mode base.
                    /// This string name and the graphic name below carry the same Schedule_Setup
                    /// value, so one base serves both the text and the images of this screen.
                    /// </summary>
                    public const String STRING_RESOURCE_FILE_NAME = "Resources.Resources.Main_Panel.Setup_Mode.Schedule_Setup.ScheduleSetup";
                    public const String GRAPHIC_RESOURCE_FILE_NAME = "Resources.Resources.Main_Panel.Setup_Mode.Schedule_Setup.ScheduleSetup";

                    // Button's Image
                    public const String IMG_BTN_ADD_CUSTOM_NORMAL      = "add_custom_schedule1.png";
                    /// <summary>
                    /// The suffixes run 1 to 4 as normal, over, pressed, disabled. MINENIA_SETUP
                    /// and VISIONCOUNT_SETUP number pressed 4 and disabled 3, so a button set
                    /// copied between classes must keep each class's own mapping.
                    /// </summary>
                    public const String IMG_BTN_ADD_CUSTOM_OVER        = "add_custom_schedule2.png";
                    public const String IMG_BTN_ADD_CUSTOM_PRESSED     = "add_custom_schedule3.png";
                    public const String IMG_BTN_ADD_CUSTOM_DISABLED    = "add_custom_schedule4.png";
                    public const String IMG_BTN_DELETE_CUSTOM_NORMAL   = "delete_custom_schedule1.png";
                    public const String IMG_BTN_DELETE_CUSTOM_OVER     = "delete_custom_schedule2.png";
                    public const String IMG_BTN_DELETE_CUSTOM_PRESSED  = "delete_custom_schedule3.png";
                    public const String IMG_BTN_DELETE_CUSTOM_DISABLED = "delete_custom_schedule4.png";

                    // String related to GroupBox/Label/Button/CheckBox/RadioButton,...
                    public const String STR_GRP_CHANNELS_TEXT               = "groupBoxChannelsSettings";
                    /// <summary>
                    /// The value, not the constant name, is the key that is looked up. labelChannel
                    /// recurs in all four classes, and each occurrence is resolved against its own
                    /// class's base, so every resource set needs its own entry.
                    /// </summary>
                    public const String STR_LBL_CHANNEL_TEXT                = "labelChannel";
                    public const String STR_GRP_ADD_DELETE_DAY_TEXT         = "groupBoxAddDeleteDay";
                    public const String STR_LBL_SCHEDULE_TITLE_TEXT         = "labelScheduleTitle";
                    public const String STR_LBL_MONTH                       = "labelMonth";
                    public const String STR_LBL_DATE                        = "labelDate";
                    /// <summary>
                    /// The seven day keys share one form, day followed by the full English day
                    /// name, from daySunday to daySaturday.
                    /// </summary>
                    public const String STR_DAY_SUNDAY                      = "daySunday";
                    public const String STR_DAY_MONDAY                      = "dayMonday";
                    public const String STR_DAY_TUESDAY                     = "dayTuesday";
                    public const String STR_DAY_WEDNESDAY                   = "dayWednesday";
                    public const String STR_DAY_THURSDAY                    = "dayThursday";
                    public const String STR_DAY_FRIDAY                      = "dayFriday";
                    public const String STR_DAY_SATURDAY                    = "daySaturday";
                    public const String STR_DESELECT_ALL                    = "deSelectAll";
                    public const String STR_SELECT_ALL                      = "selectAll";
                    public const String STR_POPUP_ZOOM_IN                   = "strPopupZoomIn";
                    public const String STR_POPUP_ZOOM_OUT                  = "strPopupZoomOut";
                    public const String MSG_DUPLICATE_SCHEDULE              = "msgDuplicateSchedule";
                    public const String MSG_DUPLICATE_DATE_SCHEDULE         = "msgDuplicateDateSchedule";
                    public const String MSG_DUPLICATE_SCHEDULE_TITLE        = "msgDuplicateScheduleTitle";
                    /// <summary>
                    /// Constant names and values do not always share a prefix. STR_TITLE_SCHEDULE
                    /// holds msgTitleSchedule and MSG_DELETE_CUSTOM holds strDeleteCustom, so a
                    /// resource entry must be named after the value.
                    /// </summary>
                    public const String STR_TITLE_SCHEDULE                  = "msgTitleSchedule";
                    public const String STR_TITLE_SCHEDULE_TITLE            = "msgTitleScheduleTitle";
                    public const String STR_CHANNEL                         = "strChannel";
                    public const String STR_CANCEL                          = "strCancel";
                    public const String STR_GRP_RECORD_TYPE_TEXT            = "groupBoxRecordTypeText";
                    public const String STR_CHK_RECORD_TYPE_CONTINUOUS      = "checkBoxRecordTypeContinuous";
                    public const String STR_CHK_RECORD_TYPE_SENSOR          = "checkBoxRecordTypeSensor";
                    public const String STR_CHK_RECORD_TYPE_MOTION          = "checkBoxRecordTypeMotion";
                    public const String STR_CHK_RECORD_TYPE_SENSOR_MOTION   = "checkBoxRecordTypeSensorMotion";
                    public const String STR_GRP_ROTATE                      = "groupBoxRotate";
                    public const String STR_CHK_ROTATE_YEARLY               = "checkBoxRotateYearly";
                    public const String STR_CHK_ROTATE_MONTHLY              = "checkBoxRotateMonthly";
                    public const String STR_CHK_ROTATE_ONCE                 = "checkBoxRotateOnce";
                    public const String STR_LBL_YEAR                        = "labelYear";
                    /// <summary>
                    /// The month keys mix short and long forms. APRIL maps to strMonthApril and JUL
                    /// to strMonthJuly, while the others use three letters, so each resource entry
                    /// has to be spelled exactly as written here.
                    /// </summary>
                    public const String STR_MONTH_JAN                       = "strMonthJan";
                    public const String STR_MONTH_FEB                       = "strMonthFeb";
                    public const String STR_MONTH_MAR                       = "strMonthMar";
                    public const String STR_MONTH_APRIL                     = "strMonthApril";
                    public const String STR_MONTH_MAY                       = "strMonthMay";
                    public const String STR_MONTH_JUN                       = "strMonthJun";
                    public const String STR_MONTH_JUL                       = "strMonthJuly";
                    public const String STR_MONTH_AUG                       = "strMonthAug";
                    public const String STR_MONTH_SEP                       = "strMonthSep";
                    public const String STR_MONTH_OCT                       = "strMonthOct";
                    public const String STR_MONTH_NOV                       = "strMonthNov";
                    public const String STR_MONTH_DEC                       = "strMonthDec";
                    /// <summary>
                    /// Message and caption are split into two keys here, as are MSG_DELETE_CUSTOM
                    /// and its title key further down.
                    /// </summary>
                    public const String STR_DELETE_NONE_MESSAGE             = "strDeleteNoneMsg";
                    public const String STR_DELETE_NONE_CAPTION             = "strDeleteNoneCap";
                    public const String MSG_DUPLICATE_NAME_TITLE            = "msgDuplicateNameTitle";
                    public const String STR_ADD_CUSTOM_SCHEDULE_DLG         = "strAddCustomScheduleDlg";
                    public const String STR_GRP_SCHEDULESETTINGS_TEXT       = "groupBoxScheduleSettings";
                    public const String MSG_DELETE_CUSTOM                   = "strDeleteCustom";
                    public const String MSG_DELETE_CUSTOM_TITLE             = "strDeleteCustomTitle";

                }// End class SCHEDULE_SETUP
                
                /// <summary>
                /// Holds the MineNia screen's names. Its graphic and string base names are declared
                /// apart but carry the same MineNia_Setup value.
                /// </summary>
                public class MINENIA_SETUP
                {
                    // Constants
                    public const String GRAPHIC_RESOURCE_FILE_NAME = "Resources.Resources.Main_Panel.Setup_Mode.MineNia_Setup.MineNia";

                    // Button's Image
                    public const String IMG_BTN_RECTANGLE_NORMAL    = "solbenex_rectangle1.png";
                    /// <summary>
                    /// Here suffix 2 means over, 4 means pressed and 3 means disabled, unlike the 1
                    /// to 4 order of SCHEDULE_SETUP and RULER_SETUP. The constant name is what
                    /// decides which file a button state gets.
                    /// </summary>
                    public const String IMG_BTN_RECTANGLE_OVER      = "solbenex_rectangle2.png";
                    public const String IMG_BTN_RECTANGLE_PRESSED   = "solbenex_rectangle4.png";
                    public const String IMG_BTN_RECTANGLE_DISABLED  = "solbenex_rectangle3.png";
                    public const String IMG_BTN_POLYGON_NORMAL      = "solbenex_polygon1.png";
                    public const String IMG_BTN_POLYGON_OVER        = "solbenex_polygon2.png";
                    public const String IMG_BTN_POLYGON_PRESSED     = "solbenex_polygon4.png";
                    public const String IMG_BTN_POLYGON_DISABLED    = "solbenex_polygon3.png";
                    public const String IMG_BTN_TRIP_NORMAL         = "solbenex_trip1.png";
                    public const String IMG_BTN_TRIP_OVER           = "solbenex_trip2.png";
                    public const String IMG_BTN_TRIP_PRESSED        = "solbenex_trip4.png";
                    public const String IMG_BTN_TRIP_DISABLED       = "solbenex_trip3.png";
                    public const String IMG_BTN_DIRECT_NORMAL       = "solbenex_direct1.png";
                    public const String IMG_BTN_DIRECT_OVER         = "solbenex_direct2.png";
                    public const String IMG_BTN_DIRECT_PRESSED      = "solbenex_direct4.png";
                    public const String IMG_BTN_DIRECT_DISABLED     = "solbenex_direct3.png";


                    /// <summary>
                    /// This sits after the image names but equals the graphic base name, so this
                    /// screen's text and images come from one base.
                    /// </summary>
                    public const String STRING_RESOURCE_FILE_NAME   = "Resources.Resources.Main_Panel.Setup_Mode.MineNia_Setup.MineNia";

                    // String related to GroupBox/Label/Button/CheckBox/RadioButton,...

                    // Main Panel
                    public const String STR_LBL_CHANNEL = "labelChannel";

                    // MineNia Toolbar
                    public const String STR_GRP_CURRENT_CHANNEL = "groupBoxCurrentChannel";
                    /// <summary>
                    /// Six output setting group keys each end in OutputSetting. The alarm group
                    /// keys below reuse the same stem without that ending; for example,
                    /// groupBoxAreaOutputSetting here pairs with groupBoxAreaOutput there.
                    /// </summary>
                    public const String STR_GRP_ENV_SETTING     = "groupBoxEnvSettings";
                    public const String STR_GRP_ACTIVE_TIME     = "groupBoxActiveTime";
                    public const String STR_GRP_AREA_OUTPUT_SETTING     = "groupBoxAreaOutputSetting";
                    public const String STR_GRP_IDLE_OUTPUT_SETTING     = "groupBoxIdleOutputSetting";
                    public const String STR_GRP_CROSSWIRE_OUTPUT_SETTING = "groupBoxCrosswireOutputSetting";
                    public const String STR_GRP_DIRECTION_OUTPUT_SETTING = "groupBoxDirectionOutputSetting";
                    public const String STR_GRP_MISS_OUTPUT_SETTING     = "groupBoxMissOutputSetting";
                    public const String STR_GRP_STOP_OUTPUT_SETTING     = "groupBoxStopOutputSetting";


                    /// <summary>
                    /// The alarm group keys cover only four kinds: area, stop, idle and missing.
                    /// STR_GRP_MISSING_ALARM still holds the shorter Miss stem, groupBoxMissOutput.
                    /// </summary>
                    public const String STR_GRP_AREA_ALARM       = "groupBoxAreaOutput";
                    public const String STR_GRP_STOP_ALARM       = "groupBoxStopOutput";
                    public const String STR_GRP_IDLE_ALARM       = "groupBoxIdleOutput";
                    public const String STR_GRP_MISSING_ALARM    = "groupBoxMissOutput";

                    public const String STR_GRP_OBJ_TYPE         = "groupBoxObjType";
                    public const String STR_GRP_ALARM_TYPE       = "groupBoxAlarmType";
                    public const String STR_GRP_COUNT            = "groupBoxCount";

                    /// <summary>
                    /// Check box keys here start with chk. STR_CHK_ENABLE_VL holds
                    /// chkEnableMineNia, so the resource set must contain that value, whatever the
                    /// constant is called.
                    /// </summary>
                    public const String STR_CHK_ENABLE_VL             = "chkEnableMineNia";
                    public const String STR_CHK_OVERHEAD              = "chkOverhead";
                    public const String STR_CHK_CROWDED               = "chkCrowded";
                    public const String STR_CHK_HIDE_DETECTION        = "chkHideDetectionBox";
                    public const String STR_CHK_EMAIL                 = "chkSendEmail";
                    public const String STR_CHK_AUDIO_OUT             = "chkAudioOut";
                    public const String STR_CHK_HUMAN                 = "chkHuman";
                    public const String STR_CHK_VEHICLE               = "chkVehicle";
                    public const String STR_CHK_ALL_OBJ               = "chkAllObj";

                    /// <summary>
                    /// Label keys here use the lbl prefix, where SCHEDULE_SETUP and RULER_SETUP use
                    /// label. A key copied between classes must be respelled for its own resource
                    /// set.
                    /// </summary>
                    public const String STR_LBL_CONTROL_NUM           = "lblControlNum";
                    public const String STR_LBL_OBJ_MIN_SIZE          = "lblObjectMinSize";
                    public const String STR_LBL_PIXEL                 = "lblPixel";
                    public const String STR_LBL_SOUND_FILE            = "lblSoundFile";
                    public const String STR_LBL_DURATION              = "lblDuration";
                    /// <summary>
                    /// STR_LBL_SECONDS holds lblUnitSecond, while STR_LBL_SECOND below holds
                    /// lblSecond. They are two separate entries despite their similar names.
                    /// </summary>
                    public const String STR_LBL_SECONDS               = "lblUnitSecond";
                    public const String STR_LBL_AREA_CONDITION        = "lblAreaCondition";
                    /// <summary>
                    /// There are four area definition keys, one for each object choice: human,
                    /// vehicle, human plus vehicle, and all objects. They parallel the four
                    /// ObjType_ keys further down.
                    /// </summary>
                    public const String STR_LBL_AREA_DEF_HUMAN        = "lblAreaDefHumanString";
                    public const String STR_LBL_AREA_DEF_VEHICLE      = "lblAreaDefVehicleString";
                    public const String STR_LBL_AREA_DEF_HUMAN_VEHICLE = "lblAreaDefHumanVehicleString";
                    public const String STR_LBL_AREA_DEF_ALL_OBJ      = "lblAreaDefAllObjString";
                    public const String STR_LBL_STOP_PERIOD_TIME      = "lblStopPeriodTime";
                    public const String STR_LBL_HOUR                  = "lblHour";
                    public const String STR_LBL_MINUTE                = "lblMinute";
                    public const String STR_LBL_SECOND                = "lblSecond";

                    /// <summary>
                    /// STR_STOP_NAME_RECOMMEND, STR_DIRECT_NAME_RECOMMEND and
                    /// STR_COUNT_NAME_RECOMMEND leave LBL out of their constant names, yet their
                    /// values still start with lbl.
                    /// </summary>
                    public const String STR_LBL_AREA_NAME_STATIC            = "lblAreaNameStatic";
                    public const String STR_LBL_AREA_NAME_RECOMMEND         = "lblAreaNameRecommend";
                    public const String STR_LBL_CROSSWIRE_NAME_RECOMMEND    = "lblCrosswireNameRecommend";
                    public const String STR_LBL_IDLE_NAME_RECOMMEND         = "lblIdleNameRecommend";
                    public const String STR_LBL_MISSING_NAME_RECOMMEND      = "lblMissingNameRecommend";
                    public const String STR_STOP_NAME_RECOMMEND             = "lblStopNameRecommend";
                    public const String STR_DIRECT_NAME_RECOMMEND           = "lblDirectNameRecommend";
                    public const String STR_COUNT_NAME_RECOMMEND            = "lblCountNameRecommend";
                    public const String STR_MISS_CHANGE_PERCENT             = "lblMissingChangePercent";

                    /// <summary>
                    /// Seven radio keys follow. Six of them, all but radCount, have a matching
                    /// AlrType_ key further down.
                    /// </summary>
                    public const String STR_RAD_AREA                  = "radArea";
                    public const String STR_RAD_CROSSWIRE             = "radCrosswire";
                    public const String STR_RAD_IDLE                  = "radIdle";
                    public const String STR_RAD_MISSING               = "radMissing";
                    public const String STR_RAD_STOP                  = "radStop";
                    public const String STR_RAD_DIRECTION             = "radDirection";
                    public const String STR_RAD_COUNT                 = "radCount";

                    public const String STR_BTN_CLEAR            = "btnClear";
                    public const String STR_BTN_UNDO             = "btnUndo";

                    /// <summary>
                    /// The combo box key covers only its any item. fileFilter and openFileTitle are
                    /// keys too, so the filter and title text live in the resource set, not in
                    /// code.
                    /// </summary>
                    public const String STR_COMBO_AREA_CONDITION_ANY     = "comboxAreaConditionItemAny";
                    public const String STR_FILE_FILTER                  = "fileFilter";
                    public const String STR_OPEN_FILE_TITLE              = "openFileTitle";

                    public const String STR_ALARM_TEXT                   = "alarmText";

                    /// <summary>
                    /// Object type keys use an ObjType_ prefix with an underscore, unlike the
                    /// control keys above, and the alarm keys below use AlrType_.
                    /// </summary>
                    public const String STR_OBJ_HUMAN               = "ObjType_Human";
                    public const String STR_OBJ_VEHICLE             = "ObjType_Vehicle";
                    public const String STR_OBJ_ALL                 = "ObjType_AllObjects";
                    public const String STR_OBJ_HUMAN_VEHICLE       = "ObjType_HumanVehicle";

                    public const String STR_ALARM_AREA           = "AlrType_Area";
                    public const String STR_ALARM_CROSSWIRE      = "AlrType_CrossWire";
                    public const String STR_ALARM_IDLE           = "AlrType_Idle";
                    public const String STR_ALARM_MISSING        = "AlrType_Missing";
                    public const String STR_ALARM_STOP           = "AlrType_Stop";
                    public const String STR_ALARM_DIRECTION      = "AlrType_Direction";
                    /// <summary>
                    /// GRP_OUTPUT_SETTING_FOR_ALL shares the AlrType_ prefix with the six alarm
                    /// keys above but names a group. GRP_OUTPUT_SPECIFIC_FOR_ALL uses
                    /// Output_Setting_Group instead.
                    /// </summary>
                    public const String GRP_OUTPUT_SETTING_FOR_ALL = "AlrType_Setting_Group";
                    
                    public const String GRP_OUTPUT_SPECIFIC_FOR_ALL = "Output_Setting_Group";
                }//end class MINENIA_SETUP

                /// <summary>
                /// Holds the VisionCount screen's names. Its graphic and string base names carry
                /// the same VisionCount_Setup value. It has rectangle and polygon images only,
                /// without the trip and direct buttons of MINENIA_SETUP.
                /// </summary>
                public class VISIONCOUNT_SETUP
                {
                    // Constants
                    public const String GRAPHIC_RESOURCE_FILE_NAME = "Resources.Resources.Main_Panel.Setup_Mode.VisionCount_Setup.VisionCount";

                    // Button's Image
                    public const String IMG_BTN_RECTANGLE_NORMAL    = "solbenex_rectangle1.png";
                    /// <summary>
                    /// These file names are the same as the MINENIA_SETUP buttons, including the
                    /// swapped 4 and 3 for pressed and disabled. Here they are paired with the
                    /// VisionCount graphic base name, and renaming one class's values leaves the
                    /// other unchanged.
                    /// </summary>
                    public const String IMG_BTN_RECTANGLE_OVER      = "solbenex_rectangle2.png";
                    public const String IMG_BTN_RECTANGLE_PRESSED   = "solbenex_rectangle4.png";
                    public const String IMG_BTN_RECTANGLE_DISABLED  = "solbenex_rectangle3.png";
                    public const String IMG_BTN_POLYGON_NORMAL      = "solbenex_polygon1.png";
                    public const String IMG_BTN_POLYGON_OVER        = "solbenex_polygon2.png";
                    public const String IMG_BTN_POLYGON_PRESSED     = "solbenex_polygon4.png";
                    public const String IMG_BTN_POLYGON_DISABLED    = "solbenex_polygon3.png";

                    public const String STRING_RESOURCE_FILE_NAME   = "Resources.Resources.Main_Panel.Setup_Mode.VisionCount_Setup.VisionCount";

                    // String related to GroupBox/Label/Button/CheckBox/RadioButton,...
                    // Main Panel
                    public const String STR_BUTTON_CLEAR = "buttonClear";
                    /// <summary>
                    /// MINENIA_SETUP stores its clear and undo captions under btnClear and
                    /// btnUndo. Each resource set needs the key spelling its own class uses.
                    /// </summary>
                    public const String STR_BUTTON_UNDO  = "buttonUndo";
                    /// <summary>
                    /// STR_LBL_CHANNEL and STR_GRP_CURRENT_CHANNEL hold the same keys as in
                    /// MINENIA_SETUP and RULER_SETUP. Each is resolved against this class's own
                    /// base, so the entries must exist in this resource set as well.
                    /// </summary>
                    public const String STR_LBL_CHANNEL = "labelChannel";

                    // Vision Count Toolbar
                    public const String STR_GRP_CURRENT_CHANNEL = "groupBoxCurrentChannel";
                    public const String STR_GRP_FUNCTION_SELECTION = "groupBoxFunctionSelection";
                    /// <summary>
                    /// STR_GRP_ACTIVE_TIME holds groupBoxActiveTimeSetting here but
                    /// groupBoxActiveTime in MINENIA_SETUP. The constant name is the same, but the
                    /// key is different.
                    /// </summary>
                    public const String STR_GRP_ACTIVE_TIME = "groupBoxActiveTimeSetting";
                    public const String STR_GRP_COUNTSTAY_SETTING = "groupBoxCountStaySetting";

                    public const String STR_RADIO_DRIVETHROUGH = "radioDriveThrough";
                    public const String STR_RADIO_REGISTER = "radioRegister";

                    /// <summary>
                    /// These enable keys carry no control prefix. STR_RIGISTER_ENABLE holds
                    /// RegisterEnable, and that value is what the resource set must contain.
                    /// </summary>
                    public const String STR_VISIONCOUNT_ENABLE = "VisionCountEnable";
                    public const String STR_DRIVETHROUGH_ENABLE = "DriveThroughEnable";
                    public const String STR_RIGISTER_ENABLE = "RegisterEnable";

                    /// <summary>
                    /// This group box key is separate from the plain VisionCountEnable key above;
                    /// the two are distinct entries.
                    /// </summary>
                    public const String STR_GRP_VISIONCOUNT_ENABLE = "groupBoxVisionCountEnable";
                    public const String STR_OVERHEAD_CAMERA = "checkBoxOverheadCamera";
                    public const String STR_AREA_NAME = "AreaName";
                    public const String STR_DEFAULT_AREA_NAME = "DefaultAreaName";
                    public const String STR_TRANSACTION_CHANNEL = "TransactionChannel";
                    
                    public const String STR_CHECKBOX_COUNT_ALL = "checkBoxCountAll";
                    /// <summary>
                    /// The unit keys here are strMinutes and strSeconds, while MINENIA_SETUP uses
                    /// lblMinute and lblSecond for its units. Those are different entries in
                    /// different resource sets.
                    /// </summary>
                    public const String STR_PERIOD_OF_TIME = "PeriodOfTime";
                    public const String STR_PERIOD_MINUTES = "strMinutes";
                    public const String STR_PERIOD_SECONDS = "strSeconds";
                    public const String STR_RADIO_REGION = "radioRegion";

                    /// <summary>
                    /// RegionCountEnable follows the same naming as DriveThroughEnable and
                    /// RegisterEnable, which sit beside radioDriveThrough and radioRegister much as
                    /// this key follows radioRegion.
                    /// </summary>
                    public const String STR_REGION_COUNT_ENABLE = "RegionCountEnable";
               
                }// End class VISIONCOUNT_SETUP

                /// <summary>
                /// Holds the ruler screen's names. Its graphic and string base names carry one
                /// Ruler_Setup value, and its only image set is the clear button.
                /// </summary>
                public class RULER_SETUP
                {
                    // Constants
                    public const String GRAPHIC_RESOURCE_FILE_NAME = "Resources.Resources.Main_Panel.Setup_Mode.Ruler_Setup.RulerSetup";

                    public const String STRING_RESOURCE_FILE_NAME = "Resources.Resources.Main_Panel.Setup_Mode.Ruler_Setup.RulerSetup";
                    
                    // Button's Image
                    public const String IMG_BTN_CLEAR_NORMAL = "clear1.png";
                    /// <summary>
                    /// The clear image suffixes run 1 to 4 as normal, over, pressed, disabled, the
                    /// same order as SCHEDULE_SETUP.
                    /// </summary>
                    public const String IMG_BTN_CLEAR_OVER = "clear2.png";
                    public const String IMG_BTN_CLEAR_PRESSED = "clear3.png";
                    public const String IMG_BTN_CLEAR_DISABLED = "clear4.png";

                    // String related to GroupBox/Label/Button/CheckBox/RadioButton,...
                    public const String STR_GRP_CURRENT_CHANNEL = "groupBoxCurrentChannel";
                    public const String STR_LBL_CHANNEL         = "labelChannel";

                    /// <summary>
                    /// This is the only key in this class with the checkBox prefix; it names the
                    /// live mode option.
                    /// </summary>
                    public const String STR_CHK_LIVE_MODE = "checkBoxShowVirtualRulerLiveMode";

                    public const String STR_GRP_COLOR = "groupBoxColor";
                    /// <summary>
                    /// Two color radio keys, black and white, sit under the groupBoxColor key
                    /// above.
                    /// </summary>
                    public const String STR_RDO_BLACK = "radioButtonBlack";
                    public const String STR_RDO_WHITE = "radioButtonWhite";

                    public const String STR_GRP_DEGREE = "groupBoxDegree";
                    /// <summary>
                    /// The start point, end point and division labels sit under the groupBoxDegree
                    /// key above.
                    /// </summary>
                    public const String STR_LBL_START_POINT = "labelStartPoint";
                    public const String STR_LBL_END_POINT = "labelEndPoint";
                    public const String STR_LBL_DIVISION = "labelDivision";

                    public const String STR_GRP_UNIT = "groupBoxUnit";
                    /// <summary>
                    /// There are five unit radio keys, each spelled exactly as its resource entry
                    /// must be, including radioButtonMilimeter.
                    /// </summary>
                    public const String STR_RDO_FEET = "radioButtonFeet";
                    public const String STR_RDO_INCH = "radioButtonInch";
                    public const String STR_RDO_METER = "radioButtonMeter";
                    public const String STR_RDO_CENTIMETER = "radioButtonCentimeter";
                    public const String STR_RDO_MILIMETER = "radioButtonMilimeter";

                    /// <summary>
                    /// strChannel appears in SCHEDULE_SETUP as well, but here it is resolved
                    /// against the Ruler_Setup base. strSettings occurs only in this class.
                    /// </summary>
                    public const String STR_CHANNEL  = "strChannel";
                    public const String STR_SETTINGS = "strSettings";

                }// End class RULER_SETUP

            }// End class SETUP_MODE
        }// End class MAIN_PANEL
    }// End class RESOURCES
}// End namespace Resources
