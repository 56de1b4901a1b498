/*
 * Groups string constants by screen: resource base names, four-state button image file names and
 * lookup keys for text, for the setup-mode screens (IntelliZone, motion tracking, user management,
 * recording display, configuration check) and for connection management. Code reaches them by
 * their full nesting path, for example
 * RESOURCES.MAIN_PANEL.SETUP_MODE.INTELLIZONE_SETUP.STR_LBL_NOTE. Each member is a public const,
 * so its value is built into any assembly that uses it. Changing a value here therefore needs
 * those assemblies rebuilt as well. The classes hold no state and no methods, so there is no call
 * order to follow.
 */
using System;

namespace Resources
{
	public partial class RESOURCES
	{
		public partial class MAIN_PANEL
		{
			public partial class SETUP_MODE
			{
				/// <summary>
				/// Names for the IntelliZone setup screen: two resource bases, the images for two
				/// buttons, and the keys for its labels, check boxes, group boxes, messages and
				/// plain strings.
				/// </summary>
				public class INTELLIZONE_SETUP
				{
					/// <summary>
					/// Both base names hold the same string, so images and text come from one
					/// resource base; changing only one of them would split the two lookups across
					/// different bases.
					/// </summary>
					public const String GRAPHIC_RESOURCE_FILE_NAME = "Resources.Resources.Main_Panel.Setup_Mode.IntelliZone_Setup.IntelliZoneSetup";
					public const String STRING_RESOURCE_FILE_NAME = "Resources.Resources.Main_Panel.Setup_Mode.IntelliZone_Setup.IntelliZoneSetup";

					/// <summary>
					/// Each button has four image constants whose file names end in 1 to 4, in the
					/// order NORMAL, OVER, PRESSED, DISABLED; the other buttons in this file keep
					/// that same order.
					/// </summary>
					public const String IMG_BTN_MOTION_TRACKING_NORMAL = "motion_tracking1.png";
					public const String IMG_BTN_MOTION_TRACKING_OVER = "motion_tracking2.png";
					public const String IMG_BTN_MOTION_TRACKING_PRESSED = "motion_tracking3.png";
					public const String IMG_BTN_MOTION_TRACKING_DISABLED = "motion_tracking4.png";

					public const String IMG_BTN_RESET_ALL_AREAS_NORMAL = "reset_all_areas1.png";
					public const String IMG_BTN_RESET_ALL_AREAS_OVER = "reset_all_areas2.png";
					public const String IMG_BTN_RESET_ALL_AREAS_PRESSED = "reset_all_areas3.png";
					public const String IMG_BTN_RESET_ALL_AREAS_DISABLED = "reset_all_areas4.png";

					/// <summary>
					/// These values are keys, not display text, and their prefixes (groupBox,
					/// label, checkBox, button) match the kind of control named in the constant; a
					/// key must match its resource entry exactly, character for character.
					/// </summary>
					public const String STR_GRP_CURRENT_CHANNEL = "groupBoxCurrentChannel";
					public const String STR_LBL_ACTIVE_CHANNEL = "labelActiveChannel";
					public const String STR_CHK_ENABLE_INTELLIZONE = "checkBoxEnableIntelliZone";
					public const String STR_CHK_DISPLAY_AREA_NAME = "checkBoxDisplayAreaName";
					public const String STR_LBL_START_POSITION = "labelStartPosition";
					public const String STR_LBL_AREA_NAME = "labelAreaName";
					public const String STR_LBL_GO_TO_PRESET = "labelGoToPreset";
					public const String STR_LBL_PERCENT_OF_CHANGE = "labelPercentOfChange";
					public const String STR_LBL_BLOCK_COUNT = "labelBlockCount";
					public const String STR_LBL_DWELL_TIME = "labelDwellTime";
					public const String STR_LBL_NOTE = "labelNote";
					public const String STR_LBL_CONTROL_OUTPUT = "labelControlOutput";

					public const String STR_GRP_ASSOCIATED_WITH_CAMERA = "groupBoxAssociatedWithCamera";
					public const String STR_LBL_CAMERA_ID = "labelCameraID";
					public const String STR_LBL_PRESET_NUMBER = "labelPresetNumber";
					public const String STR_GRP_SET_ACTIVE_TIME = "groupBoxSetActiveTime";
					public const String STR_GRP_ADJUST_VALUE = "groupBoxAdjustValue";
					/// <summary>
					/// The constant is named SENSIBILITY, but its key is "labelSensitivity", the
					/// same key that MOTION_TRACKING_SETUP.STR_LBL_SENSITIVITY uses; the two are
					/// looked up in different resource bases.
					/// </summary>
					public const String STR_LBL_SENSIBILITY = "labelSensitivity";
					public const String STR_LBL_REFRESH = "labelRefresh";
					public const String STR_BTN_MOTION_TRACKING = "buttonMotionTracking";
					public const String STR_GRP_PTZ_CONTROL = "groupBoxPTZControl";
					public const String STR_BTN_RESET_ALL_AREAS = "buttonResetAllAreas";

					/// <summary>
					/// Message keys start with "msg", while the plain strings below start with
					/// "str".
					/// </summary>
					public const String STR_MSG_CHANGE_GOTO_PRESET = "msgChangeGotoPreset";
					public const String STR_MSG_WELCOME_IZ = "msgWelcomeIZ";

					public const String STR_PRESET = "strPreset";
					/// <summary>
					/// The caption key "strWarningCaption" has a general name, not one tied to the
					/// invalid-time message it goes with here.
					/// </summary>
					public const String STR_INVALID_TIME_MESSAGE = "strInvalidActiveTime";
					public const String STR_INVALID_TIME_CAPTION = "strWarningCaption";
					public const String STR_AREA_NO = "strAreaNo";
				}

				/// <summary>
				/// Names for the motion tracking setup screen; its resource base sits one level
				/// below the IntelliZone setup path, in a MotionTracking_Setup segment.
				/// </summary>
				public class MOTION_TRACKING_SETUP
				{
					/// <summary>
					/// As in the IntelliZone class, the graphic and string bases are the same
					/// string.
					/// </summary>
					public const String GRAPHIC_RESOURCE_FILE_NAME = "Resources.Resources.Main_Panel.Setup_Mode.IntelliZone_Setup.MotionTracking_Setup.MotionTrackingSetup";
					public const String STRING_RESOURCE_FILE_NAME = "Resources.Resources.Main_Panel.Setup_Mode.IntelliZone_Setup.MotionTracking_Setup.MotionTrackingSetup";

					/// <summary>
					/// Save and close each have their own image sets (save1 to save4 and close1 to
					/// close4), in the usual normal, over, pressed, disabled order.
					/// </summary>
					public const String IMG_BTN_SAVE_NORMAL = "save1.png";
					public const String IMG_BTN_SAVE_OVER = "save2.png";
					public const String IMG_BTN_SAVE_PRESSED = "save3.png";
					public const String IMG_BTN_SAVE_DISABLED = "save4.png";

					public const String IMG_BTN_CLOSE_NORMAL = "close1.png";
					public const String IMG_BTN_CLOSE_OVER = "close2.png";
					public const String IMG_BTN_CLOSE_PRESSED = "close3.png";
					public const String IMG_BTN_CLOSE_DISABLED = "close4.png";

					/// <summary>
					/// TILT_MINIMUM, PAN_LEFT, PAN_RIGHT and PAN_START all point to the same
					/// screenvalue1 to screenvalue4 files, so replacing one of these images changes
					/// all four buttons together.
					/// </summary>
					public const String IMG_BTN_TILT_MINIMUM_NORMAL = "screenvalue1.png";
					public const String IMG_BTN_TILT_MINIMUM_OVER = "screenvalue2.png";
					public const String IMG_BTN_TILT_MINIMUM_PRESSED = "screenvalue3.png";
					public const String IMG_BTN_TILT_MINIMUM_DISABLED = "screenvalue4.png";

					public const String IMG_BTN_PAN_LEFT_NORMAL = "screenvalue1.png";
					public const String IMG_BTN_PAN_LEFT_OVER = "screenvalue2.png";
					public const String IMG_BTN_PAN_LEFT_PRESSED = "screenvalue3.png";
					public const String IMG_BTN_PAN_LEFT_DISABLED = "screenvalue4.png";

					public const String IMG_BTN_PAN_RIGHT_NORMAL = "screenvalue1.png";
					public const String IMG_BTN_PAN_RIGHT_OVER = "screenvalue2.png";
					public const String IMG_BTN_PAN_RIGHT_PRESSED = "screenvalue3.png";
					public const String IMG_BTN_PAN_RIGHT_DISABLED = "screenvalue4.png";

					/// <summary>
					/// TILT_START is the only button in this class that uses the movecamera image
					/// set.
					/// </summary>
					public const String IMG_BTN_TILT_START_NORMAL = "movecamera1.png";
					public const String IMG_BTN_TILT_START_OVER = "movecamera2.png";
					public const String IMG_BTN_TILT_START_PRESSED = "movecamera3.png";
					public const String IMG_BTN_TILT_START_DISABLED = "movecamera4.png";

					public const String IMG_BTN_PAN_START_NORMAL = "screenvalue1.png";
					public const String IMG_BTN_PAN_START_OVER = "screenvalue2.png";
					public const String IMG_BTN_PAN_START_PRESSED = "screenvalue3.png";
					public const String IMG_BTN_PAN_START_DISABLED = "screenvalue4.png";

					/// <summary>
					/// Keys for the camera and channel group, the on/off time group, and the start
					/// position group; "checkBoxAll" is the key for the all-times check box.
					/// </summary>
					public const String STR_GRP_ENABLE_CAM = "groupBoxEnableCam";
					public const String STR_LBL_ENABLE_CHANNEL = "labelEnableChannel";
					public const String STR_LBL_CURRENT_CHANNEL = "labelCurrentChannel";

					public const String STR_GRP_ON_OFF_TIME = "groupBoxOnOffTime";
					public const String STR_CHK_ALL = "checkBoxAll";
					public const String STR_LBL_FROM = "labelFrom";
					public const String STR_LBL_TO = "labelTo";

					public const String STR_GRP_START_POSITION = "groupBoxStartPosition";
					public const String STR_LBL_PAN = "labelPAN";
					public const String STR_LBL_TILT = "labelTILT";
					/// <summary>
					/// The key is used exactly as written in the value, and its resource entry must
					/// carry the same spelling.
					/// </summary>
					public const String STR_LBL_RETURN_START_POSITION = "labelReturnStartPostition";
					public const String STR_CHK_DISABLE_PTZ_MODE = "checkBoxDisablePTZMode";

					public const String STR_GRP_SET_VALUES = "groupBoxSetValues";
					public const String STR_LBL_PAN_ANGLE = "labelPANAngle";
					public const String STR_LBL_TILT_ANGLE = "labelTILTAngle";
					/// <summary>
					/// Same key text as INTELLIZONE_SETUP.STR_LBL_SENSIBILITY; because the two
					/// classes use different resource bases, each text can differ.
					/// </summary>
					public const String STR_LBL_SENSITIVITY = "labelSensitivity";
					public const String STR_CHK_CAMERA_FLIP = "checkBoxCameraFlip";

					/// <summary>
					/// Keys for the range group: pan left and right limits, the tilt minimum, an
					/// enable check box for pan and one for tilt, and a hint label.
					/// </summary>
					public const String STR_GRP_RANGE = "groupBoxRange";
					public const String STR_LBL_PAN_LEFT = "labelPANLeft";
					public const String STR_LBL_PAN_RIGHT = "labelPANRight";
					public const String STR_CHK_PAN_ENABLE = "checkBoxPANEnable";
					public const String STR_LBL_TILT_MINIMUM = "labelTiltMinimum";
					public const String STR_CHK_TILT_ENABLE = "checkBoxTiltEnable";
					public const String STR_LBL_HINT = "labelHint";

					public const String STR_LBL_MOTION_TRACKING = "labelMotionTracking";
				}

				/// <summary>
				/// Names for the user management screen; this is the only setup class here that
				/// defines three bases: its own graphic base, a shared graphic base, and a string
				/// base.
				/// </summary>
				public class USER_MANAGEMENT_SETUP
				{
					public const String GRAPHIC_RESOURCE_FILE_NAME = "Resources.Resources.Main_Panel.Setup_Mode.User_Management_Setup.UserManagementSetup";
					/// <summary>
					/// The shared graphic base is the same SetupMode string used by
					/// RECORDING_DISPLAY and CHECK_CONFIGURATION.
					/// </summary>
					public const String GRAPHIC_RESOURCE_SHARED_FILE_NAME = "Resources.Resources.Main_Panel.Setup_Mode.SetupMode";
					public const String STRING_RESOURCE_FILE_NAME = "Resources.Resources.Main_Panel.Setup_Mode.User_Management_Setup.UserManagementSetup";

					/// <summary>
					/// Images for the create-user and add-user buttons; the add-user file names
					/// start with a capital letter, which matters wherever file names are
					/// case-sensitive.
					/// </summary>
					public const String IMG_BTN_CREATE_USER_NORMAL = "create_new1.png";
					public const String IMG_BTN_CREATE_USER_OVER = "create_new2.png";
					public const String IMG_BTN_CREATE_USER_PRESSED = "create_new3.png";
					public const String IMG_BTN_CREATE_USER_DISABLED = "create_new4.png";

					public const String IMG_BTN_ADD_NEW_USER_NORMAL = "AddUser1.png";
					public const String IMG_BTN_ADD_NEW_USER_OVER = "AddUser2.png";
					public const String IMG_BTN_ADD_NEW_USER_PRESSED = "AddUser3.png";
					public const String IMG_BTN_ADD_NEW_USER_DISABLED = "AddUser4.png";

					/// <summary>
					/// Keys for the user and group form: name and password fields, the lists,
					/// permissions, and the add, edit, delete and cancel buttons.
					/// </summary>
					public const String STR_LBL_USER_NAME = "labelUserName";
					public const String STR_LBL_NEW_USER = "labelNewUser";
					public const String STR_LBL_CURRENT_USER = "labelCurrentUser";
					public const String STR_BTN_ADD_USER = "btnAddUser";
					public const String STR_BTN_EDIT_USER = "btnEditUser";
					public const String STR_BTN_DELETE_USER = "btnDeleteUser";
					public const String STR_LBL_PASSWORD = "labelPassword";
					public const String STR_LBL_CONFIRM_PASSWORD = "labelConfirmPassword";
					public const String STR_LBL_GROUP_NAME = "labelGroupName";
					public const String STR_LBL_USER_LIST = "labelUserList";
					public const String STR_LBL_GROUP_LIST = "labelGroupList";
					public const String STR_LBL_PERMISSIONS = "labelPermissions";
					public const String STR_LBL_OLD_PASSWORD = "labelOldPassword";
					public const String STR_BTN_CANCEL = "buttonCancel";

					public const String STR_LBL_PERMISSION_USER = "labelPermissionUser";

					/// <summary>
					/// Most messages come as a body key and a title key that share a name and
					/// differ by a "Title" suffix.
					/// </summary>
					public const String STR_MSG_SELECT_CHANNEL_FOR_BACKUP = "msgSelectChannelForBackup";
					public const String STR_MSG_SELECT_CHANNEL_FOR_BACKUP_TITLE = "msgSelectChannelForBackupTitle";

					public const String STR_MSG_OLD_PSW = "msgOldPassword";
					public const String STR_MSG_OLD_PSW_TITLE = "msgOldPasswordTitle";
					public const String STR_MSG_PSW_CONFIRM = "msgPassword";
					public const String STR_MSG_PSW_CONFIRM_TITLE = "msgPasswordTitle";
					public const String STR_MSG_GROUP_NAME = "msgGroupName";
					public const String STR_MSG_GROUP_NAME_TITLE = "msgGroupNameTitle";
					public const String STR_MSG_UNIQUE_GROUP_NAME = "msgUniqueGroupName";
					public const String STR_MSG_UNIQUE_GROUP_NAME_TITLE = "msgUniqueGroupNameTitle";
					public const String STR_MSG_SELECT_GROUP = "msgSelectGroup";
					public const String STR_MSG_SELECT_GROUP_TITLE = "msgSelectGroupTitle";
					/// <summary>
					/// The constant name and its key are spelled differently, so search for both
					/// when tracing this message.
					/// </summary>
					public const String STR_MSG_DELETE_DEFAUT_GROUP = "msgDeleteDefaultGroup";
					public const String STR_MSG_USERMANAGEMENT_TITLE = "msgUsermanagementTitle";
					public const String STR_MSG_CONFIRM_DELETE_GROUP = "msgConfirmDeleteGroup";


					/// <summary>
					/// "msgTheUser" has no matching title key.
					/// </summary>
					public const String STR_MSG_USER_NAME = "msgUserName";
					public const String STR_MSG_USER_NAME_TITLE = "msgUserNameTitle";
					public const String STR_MSG_UNIQUE_USER_NAME = "msgUniqueUserName";
					public const String STR_MSG_THE_USER = "msgTheUser";
					public const String STR_MSG_UNIQUE_USER_NAME_TITLE = "msgUniqueUserNameTitle";
					public const String STR_MSG_SELECT_USER = "msgSelectUser";
					public const String STR_MSG_SELECT_USER_TITLE = "msgSelectUserTitle";
					/// <summary>
					/// The title key for this message is STR_MSG_DELETE_USER_TITLE, declared
					/// further down in this class.
					/// </summary>
					public const String STR_MSG_DELETE_USER = "msgDeleteUser";


					/// <summary>
					/// Keys for the top-level nodes of the permission tree: live, search and setup.
					/// </summary>
					public const String STR_TREE_PERMISSION_LIST_LIVE = "strTreePermissionListLive";
					public const String STR_TREE_PERMISSION_LIST_SEARCH = "strTreePermissionListSearch";
					public const String STR_TREE_PERMISSION_LIST_SETUP = "strTreePermissionListSetup";

					public const String STR_LIST_CHANNELS = "strListChannels";
					public const String STR_LIST_DUMP_DATA = "strListDumpData";

					/// <summary>
					/// Keys for the permission list entries; all use the "strList" prefix except
					/// STR_LIST_IPCAMERA, whose key is "strIPCamera", so a search by prefix misses
					/// it.
					/// </summary>
					public const String STR_LIST_CHANNEL = "strListChannel";
					public const String STR_LIST_HARDWARE = "strListHardware";
					public const String STR_LIST_MOTION = "strListMotion";
					public const String STR_LIST_USER = "strListUser";
					public const String STR_LIST_SCHEDULE = "strListSchedule";
					public const String STR_LIST_SITEINFO = "strListSiteInfo";
					public const String STR_LIST_VIDEO = "strListVideo";
					public const String STR_LIST_AUDIO = "strListAudio";
					public const String STR_LIST_IPCAMERA = "strIPCamera";
					public const String STR_LIST_SYSTEM = "strListSystem";
					public const String STR_LIST_STORAGE = "strListStorage";
					public const String STR_LIST_EMAP = "strListEmap";
					public const String STR_LIST_LOG = "strListLog";
					public const String STR_LIST_IG = "strListIntelligentGuard";
					public const String STR_LIST_COMMUNICATION = "strListCommunication";
					public const String STR_LIST_TEXT_OVERLAY = "strListTextOverlay";
					public const String STR_LIST_EMAIL = "strListEmail";
					public const String STR_LIST_RULER = "strListRuler";
					public const String STR_LIST_INTELLIZONE = "strListIntelliZone";
					public const String STR_PERMISSION_GROUP_LABEL = "strPermissionGroupLabel";

					/// <summary>
					/// These two message keys start with "str", while their titles below start with
					/// "msg".
					/// </summary>
					public const String STR_MSG_DELETE_DEFAULT_USER = "strDeleteDefaultUser";
					public const String STR_MSG_DELETE_CURRENT_USER = "strDeleteCurrentUserMsg";
					public const String STR_ADMIN_USER = "strAdminUser";

					public const String STR_MSG_DELETE_DEFAULT_USER_TITLE = "msgDeleteDefaultUserTitle";
					/// <summary>
					/// As with every key, the value is matched exactly as it is spelled here.
					/// </summary>
					public const String STR_MSG_DELETE_CURRENT_USER_TITLE = "msgDeleteCurrentUsetTitle";
					public const String STR_MSG_CONFIRM_DELETE_GROUP_TITLE = "msgConfirmDeleteGroupTitle";
					public const String STR_MSG_DELETE_USER_TITLE = "msgDeleteUserTitle";

					/// <summary>
					/// "labelDialog" is the key behind the constant STR_LBL_DLG.
					/// </summary>
					public const String STR_LBL_NOTICE = "labelNotice";
					public const String STR_LBL_SITE_INFO_NOTICE = "labelSiteInfoNotice";
					public const String STR_LBL_DLG = "labelDialog";

					/// <summary>
					/// The auto logout label keys start with "str", not "label", even though the
					/// constants are named STR_LBL.
					/// </summary>
					public const String STR_LBL_AUTO_LOGOUT = "strAutoLogout";
					public const String STR_LBL_AUTO_LOGOUT_MINUTES = "strAutoLogoutMinutes";
				}

				/// <summary>
				/// Recording display has no graphic base of its own, only the shared SetupMode
				/// base, together with its own string base.
				/// </summary>
				public class RECORDING_DISPLAY
				{
					public const String GRAPHIC_RESOURCE_SHARED_FILE_NAME = "Resources.Resources.Main_Panel.Setup_Mode.SetupMode";
					public const String STRING_RESOURCE_FILE_NAME = "Resources.Resources.Main_Panel.Setup_Mode.Recording_Display.RecordingDisplay";

					/// <summary>
					/// Keys for the capture card title, the per-camera frame, resolution and
					/// quality labels, and the frame rate adjust prompt with its title.
					/// </summary>
					public const String STR_CAPTURE_CARD_TITLE = "strCaptureCardTitle";

					public const String STR_LBL_CAMERA = "labelCamera";
					public const String STR_LBL_RECORD_FRAME = "labelRecordFrame";
					public const String STR_LBL_EMERGENCY_FRAME = "labelEmergencyFrame";
					public const String STR_LBL_RESOLUTION = "labelResolution";
					public const String STR_LBL_RECORD_QUALITY = "labelRecordQuality";
					public const String STR_LBL_TRANS_QUALITY = "labelTransQuality";
					public const String STR_LBL_FPS = "labelFPS";
					public const String STR_GRP_RESOLUTION_DISPLAY = "groupBoxResolutionDisplay";
					public const String STR_ALL = "strAll";
					public const String STR_FRAME_RATE_ADJUST = "strFrameRateAdjust";
					public const String STR_FRAME_RATE_ADJUST_TITLE = "strFrameRateAdjustTitle";
				}

				/// <summary>
				/// Configuration check uses the SetupMode base for both images and text, so both
				/// constants hold the same string.
				/// </summary>
				public class CHECK_CONFIGURATION
				{
					public const String GRAPHIC_RESOURCE_SHARED_FILE_NAME = "Resources.Resources.Main_Panel.Setup_Mode.SetupMode";
					public const String STRING_RESOURCE_FILE_NAME = "Resources.Resources.Main_Panel.Setup_Mode.SetupMode";
				}
			}

			/// <summary>
			/// Connection management sits directly under MAIN_PANEL, beside SETUP_MODE and not
			/// inside it, so its path is RESOURCES.MAIN_PANEL.CONNECTION_MANAGEMENT.
			/// </summary>
			public class CONNECTION_MANAGEMENT
			{
				/// <summary>
				/// The graphic and string bases are the same string here too.
				/// </summary>
				public const String GRAPHIC_RESOURCE_FILE_NAME = "Resources.Resources.Main_Panel.Connection_Management.ConnectionManagement";
				public const String STRING_RESOURCE_FILE_NAME = "Resources.Resources.Main_Panel.Connection_Management.ConnectionManagement";

				/// <summary>
				/// Seven buttons each have four image states ending 1 to 4; the close-new-site
				/// button uses the close_sub file names, not the close files of
				/// MOTION_TRACKING_SETUP.
				/// </summary>
				public const String IMG_BTN_ADD_TO_LIST_NORMAL = "add_to_list1.png";
				public const String IMG_BTN_ADD_TO_LIST_OVER = "add_to_list2.png";
				public const String IMG_BTN_ADD_TO_LIST_PRESSED = "add_to_list3.png";
				public const String IMG_BTN_ADD_TO_LIST_DISABLED = "add_to_list4.png";

				public const String IMG_BTN_UPDATE_LIST_NORMAL = "update_list1.png";
				public const String IMG_BTN_UPDATE_LIST_OVER = "update_list2.png";
				public const String IMG_BTN_UPDATE_LIST_PRESSED = "update_list3.png";
				public const String IMG_BTN_UPDATE_LIST_DISABLED = "update_list4.png";

				public const String IMG_BTN_CONNECT_NORMAL = "connect1.png";
				public const String IMG_BTN_CONNECT_OVER = "connect2.png";
				public const String IMG_BTN_CONNECT_PRESSED = "connect3.png";
				public const String IMG_BTN_CONNECT_DISABLED = "connect4.png";

				public const String IMG_BTN_DISCONNECT_NORMAL = "disconnect1.png";
				public const String IMG_BTN_DISCONNECT_OVER = "disconnect2.png";
				public const String IMG_BTN_DISCONNECT_PRESSED = "disconnect3.png";
				public const String IMG_BTN_DISCONNECT_DISABLED = "disconnect4.png";

				public const String IMG_BTN_DELETE_NORMAL = "delete1.png";
				public const String IMG_BTN_DELETE_OVER = "delete2.png";
				public const String IMG_BTN_DELETE_PRESSED = "delete3.png";
				public const String IMG_BTN_DELETE_DISABLED = "delete4.png";

				public const String IMG_BTN_ADD_SERVER_NORMAL = "add1.png";
				public const String IMG_BTN_ADD_SERVER_OVER = "add2.png";
				public const String IMG_BTN_ADD_SERVER_PRESSED = "add3.png";
				public const String IMG_BTN_ADD_SERVER_DISABLED = "add4.png";

				public const String IMG_BTN_UPDATE_SERVER_NORMAL = "update1.png";
				public const String IMG_BTN_UPDATE_SERVER_OVER = "update2.png";
				public const String IMG_BTN_UPDATE_SERVER_PRESSED = "update3.png";
				public const String IMG_BTN_UPDATE_SERVER_DISABLED = "update4.png";

				public const String IMG_BTN_CLOSE_NEW_SITE_NORMAL = "close_sub1.png";
				public const String IMG_BTN_CLOSE_NEW_SITE_OVER = "close_sub2.png";
				public const String IMG_BTN_CLOSE_NEW_SITE_PRESSED = "close_sub3.png";
				public const String IMG_BTN_CLOSE_NEW_SITE_DISABLED = "close_sub4.png";

				/// <summary>
				/// Context menu keys; ACTIVE and ACTIVATE are separate keys, and the three sort
				/// keys (name, identity, IP address) are separate from the sort menu key.
				/// </summary>
				public const String STR_CONTEXT_MENU_ACTIVE = "contextMenuActive";
				public const String STR_CONTEXT_MENU_ACTIVATE = "contextMenuActivate";
				public const String STR_CONTEXT_MENU_CONNECT = "contextMenuConnect";
				public const String STR_CONTEXT_MENU_DISCONNECT = "contextMenuDisconnect";

				public const String STR_CONTEXT_MENU_ADD_GROUP = "contextMenuAddGroup";
				public const String STR_CONTEXT_MENU_ADD_DVR = "contextMenuAddDVR";
				public const String STR_CONTEXT_MENU_ADD_FAVORITE_CHANNEL = "contextMenuAddFavorite";
				public const String STR_CONTEXT_MENU_MODIFY = "contextMenuModify";
				public const String STR_CONTEXT_MENU_SORT = "contextMenuSort";
				public const String STR_CONTEXT_MENU_SORT_NAME = "contextMenuSortName";
				public const String STR_CONTEXT_MENU_SORT_IDENTITY = "contextMenuSortIdentity";
				public const String STR_CONTEXT_MENU_SORT_IPADDRESS = "contextMenuSortIPAddress";
				public const String STR_CONTEXT_MENU_DELETE = "contextMenuDelete";

				public const String STR_MSG_WRONG_IP_ADDRESS = "msgWrongIPAddress";
				public const String STR_MSG_WRONG_IP_ADDRESS_TITLE = "msgWrongIPAddressTitle";
				/// <summary>
				/// STR_MSG_DELETE_THIS_SERVER and the delete-group and delete-favorite messages
				/// below have no title keys of their own; STR_MSG_DELETE_TITLE is the only delete
				/// title key in this class.
				/// </summary>
				public const String STR_MSG_DELETE_THIS_SERVER = "msgDeleteThisServer";
				public const String STR_MSG_SELECT_SERVER = "msgSelectServer";
				public const String STR_MSG_SELECT_SERVER_TITLE = "msgSelectServerTitle";
				public const String STR_MSG_DELETE_TITLE = "msgDeleteTitle";
				public const String STR_MSG_DELETE_THIS_GROUP = "msgDeleteThisGroup";
				public const String STR_MSG_DELETE_THIS_FVR_GROUP = "msgDeleteThisFvrGroup";
				public const String STR_MSG_DELETE_GROUP_RESULT = "msgDeleteGroupResult";
				public const String STR_MSG_DELETE_THIS_FAVORITE_CHANNEL = "msgDeleteThisFavoriteChannel";
				public const String STR_MSG_CONNECT_MULTI_SERVER = "msgConnectMultiServer";


				/// <summary>
				/// Tooltip constants start with STR_TOOLTIP, but their keys start with
				/// "msgTooltip".
				/// </summary>
				public const String STR_TOOLTIP_ADD_GROUP = "msgTooltipAddGroup";
				public const String STR_TOOLTIP_ADD_SERVER = "msgTooltipAddServer";
				public const String STR_TOOLTIP_OPTION = "msgTooltipOption";
				public const String STR_TOOLTIP_CONNECT_SERVER = "msgTooltipConnectServer";
				public const String STR_TOOLTIP_DISCONNECT = "msgTooltipDisconnect";
				public const String STR_TOOLTIP_STOP_CONNECTING = "msgTooltipStopConnecting";

				/// <summary>
				/// Keys for connecting to a system that is shutting down, the connect title, the
				/// add/update title, and the update warning.
				/// </summary>
				public const String STR_CONNECT_2_SHUTDOWN_SYSTEM_MSG = "msgConnect2ShutdownSystem";
				public const String STR_CONNECT_TITLE = "msgConnectTitle";

				public const String STR_ADD_UPDATE_TITLE = "strAddUpdateTitle";
				public const String STR_UPDATE_WARNING_MSG = "strUpdateWarningMsg";

				public const String STR_TOOLTIP_SEARCH_NODE = "msgTooltipSearchNode";
				/// <summary>
				/// These two tooltip keys use the "str" prefix, unlike the "msgTooltip" keys above.
				/// </summary>
				public const String STR_TOOLTIP_SERVER_NODE_MSG = "strTooltipServerNodeMsg";
				public const String STR_TOOLTIP_SERVER_NODE_TITLE = "strTooltipServerNodeTitle";
				public const String STR_TOOLTIP_CHANNEL_NODE_MSG = "strTooltipChannelNodeMsg";
				public const String STR_SEARCH_GROUP_TITLE = "strSearchGroupTitle";

				/// <summary>
				/// Keys for a channel that already exists, with a title key, and a separate key for
				/// more than one existing channel.
				/// </summary>
				public const String STR_CHANNEL_EXISTED = "strChannelExisted";
				public const String STR_CHANNEL_EXISTED_TITLE = "strChannelExistedTitle";
				public const String STR_MULTI_CHANNEL_EXISTED = "strMultiChannelExisted";

				/// <summary>
				/// Multi-server disconnect message and its title, the disconnect counterpart of
				/// STR_MSG_CONNECT_MULTI_SERVER.
				/// </summary>
				public const String STR_MSG_DISCONNECT_MULTI_SERVER = "msgDisconnectMultiServer";
				public const String STR_DISCONNECT_TITLE = "msgDisconnectTitle";

				/// <summary>
				/// Keys for connected and disconnected channel states.
				/// </summary>
				public const String STR_CONNECTED_CHANNEL = "strConnectedChannel";
				public const String STR_DISCONNECTED_CHANNEL = "strDisconnectedChannel";

				/// <summary>
				/// Root node keys for the server tree and the favorite tree; these constants use
				/// the STRING_ prefix, not STR_.
				/// </summary>
				public const String STRING_TREE_SERVER_ROOT = "strTreeServerRoot";
				public const String STRING_TREE_FAVORITE_ROOT = "strTreeFavoriteRoot";
			}
		}
	}
}
