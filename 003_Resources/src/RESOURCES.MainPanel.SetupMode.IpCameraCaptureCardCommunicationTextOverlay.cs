/*
 * Defines compile-time string constants for the setup screens of the main panel: IP camera setup,
 * capture card audio and video setup, communication setup, and text overlay setup. Each leaf class
 * groups one or more resource set names (the constants ending in _FILE_NAME) with image file names
 * and string keys. The classes hold no fields, state or methods, so nothing needs to be called in
 * any order. Because every member is a public const, C# copies its value into each assembly that
 * uses it at compile time. A changed value therefore only takes effect in callers once they are
 * rebuilt.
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
				/// Groups the resource names for the IP camera screen. This covers its button
				/// images, group box and label keys, tree column keys, and message keys that come
				/// in body and _TITLE pairs.
				/// </summary>
				public class IP_CAMERA_SETUP
				{
					/// <summary>
					/// Holds the same text as GRAPHIC_RESOURCE_SHARED_FILE_NAME in AUDIO_SETUP,
					/// VIDEO_SETUP and COMMUNICATION_SETUP, and as GRAPHIC_RESOURCE_FILE_NAME in
					/// TEXT_OVERLAY_SETUP. These are separate constants, so editing one leaves the
					/// others holding the old text.
					/// </summary>
					public const string GRAPHIC_RESOURCE_SHARED_FILE_NAME = @"Resources.Resources.Main_Panel.Setup_Mode.SetupMode";
					/// <summary>
					/// GRAPHIC_RESOURCE_FILE_NAME and STRING_RESOURCE_FILE_NAME carry identical
					/// text here. Both end in IP_Camera_Setup.IpCameraSetup, with no file
					/// extension.
					/// </summary>
					public const string GRAPHIC_RESOURCE_FILE_NAME = @"Resources.Resources.Main_Panel.Setup_Mode.IP_Camera_Setup.IpCameraSetup";
					public const string STRING_RESOURCE_FILE_NAME = @"Resources.Resources.Main_Panel.Setup_Mode.IP_Camera_Setup.IpCameraSetup";
				
					//register image files
					public const string IMG_BTN_ADD_IP_NORMAL = @"add_ip1.png";
					/// <summary>
					/// Every button image in this file is a group of four constants whose file
					/// names differ only in the last digit: 1 for NORMAL, 2 for OVER, 3 for PRESSED
					/// and 4 for DISABLED. For example, the add group runs from add_ip1.png to
					/// add_ip4.png.
					/// </summary>
					public const string IMG_BTN_ADD_IP_OVER = @"add_ip2.png";
					public const string IMG_BTN_ADD_IP_PRESSED = @"add_ip3.png";
					public const string IMG_BTN_ADD_IP_DISABLED = @"add_ip4.png";
					public const string IMG_BTN_REMOVE_IP_NORMAL = @"remove_ip1.png";
					public const string IMG_BTN_REMOVE_IP_OVER = @"remove_ip2.png";
					public const string IMG_BTN_REMOVE_IP_PRESSED = @"remove_ip3.png";
					public const string IMG_BTN_REMOVE_IP_DISABLED = @"remove_ip4.png";
					public const string IMG_BTN_RESTART_IP_NORMAL = @"restart_ip1.png";
					public const string IMG_BTN_RESTART_IP_OVER = @"restart_ip2.png";
					public const string IMG_BTN_RESTART_IP_PRESSED = @"restart_ip3.png";
					public const string IMG_BTN_RESTART_IP_DISABLED = @"restart_ip4.png";

					//register string id
					public const string STR_GRP_IP_CAMERA_SETTINGS_TEXT = @"groupBoxIPCameraSettings";
					/// <summary>
					/// The label keys take their text from the control-style names
					/// labelCameraModel, labelIPAddress, labelVideoInput and labelPort, not from
					/// the constant names.
					/// </summary>
					public const string STR_LBL_CAMERA_MODEL_TEXT = @"labelCameraModel";
					public const string STR_LBL_IP_ADDRESS_TEXT = @"labelIPAddress";
					public const string STR_LBL_VIDEO_INPUT = @"labelVideoInput";
					public const string STR_LBL_PORT_TEXT = @"labelPort";
					/// <summary>
					/// Holds the same key text, buttonAddIPCamera, as STR_BUTTON_ADD_IP_CAMERA
					/// further down. The two constants are independent, so changing one does not
					/// move the other.
					/// </summary>
					public const string STR_BTN_ADD_CAMERA_TEXT = @"buttonAddIPCamera";

					/// <summary>
					/// Nine tree column keys, all prefixed treeColumn, one for each column named in
					/// the constant: camera, IP address, resolution, FPS, PTZ, channel input, name,
					/// audio and color settings.
					/// </summary>
					public const string STR_TREE_COLUMN_CAMERA_TEXT = @"treeColumnCamera";
					public const string STR_TREE_COLUMN_IPADDRESS_TEXT = @"treeColumnIPAddress";
					public const string STR_TREE_COLUMN_RESOLUTION_TEXT = @"treeColumnResolution";
					public const string STR_TREE_COLUMN_FPS_TEXT = @"treeColumnFPS";
					public const string STR_TREE_COLUMN_PTZ_TEXT = @"treeColumnPTZ";
					public const string STR_TREE_COLUMN_CHANNEL_INPUT_TEXT = @"treeColumnChannelInput";
					public const string STR_TREE_COLUMN_NAME_TEXT = @"treeColumnName";
					public const string STR_TREE_COLUMN_AUDIO_TEXT = @"treeColumnAudio";
					public const string STR_TREE_COLUMN_COLOR_SETTINGS_TEXT = @"treeColumnColorSettings";
					/// <summary>
					/// Shares the key text buttonRemoveIPCamera with STR_BUTTON_REMOVE_IP_CAMERA.
					/// The same caution applies as for the add button pair above.
					/// </summary>
					public const string STR_BTN_REMOVE_CAMERA_TEXT = @"buttonRemoveIPCamera";
					/// <summary>
					/// The key DisplayAllCameras starts with a capital letter and is distinct from
					/// the key strAllCameras held by STR_ALL_CAMERAS.
					/// </summary>
					public const string STR_DISPLAY_ALL_CAMERAS =@"DisplayAllCameras";

					/// <summary>
					/// Message constants mostly come as a body key followed by a key ending in
					/// Title. The same two key texts also appear in COMMUNICATION_SETUP, where they
					/// sit beside a different STRING_RESOURCE_FILE_NAME.
					/// </summary>
					public const string STR_MSG_INVALID_IP_ADDRESS = @"msgInvalidIPAddress";
					public const string STR_MSG_INVALID_IP_ADDRESS_TITLE = @"msgInvalidIPAddressTitle";
					public const string STR_MSG_DUPLICATE_IP = @"msgDuplicateIP";
					public const string STR_MSG_DUPLICATE_IP_TITLE = @"msgDuplicateIPTitle";
					public const string STR_MSG_REMOVE_IP = @"msgRemoveIPCamera";
					public const string STR_MSG_REMOVE_IP_TITLE = @"msgRemoveIPTitle";
					/// <summary>
					/// Two body keys, msgDeleteIPCamera for one camera and msgDeleteAllIPCamera for
					/// all of them, share the single title key held by STR_MSG_DELETE_IP_TITLE.
					/// </summary>
					public const string STR_MSG_DELETE_IP = @"msgDeleteIPCamera";
					public const string STR_MSG_DELETE_ALL_IP = @"msgDeleteAllIPCamera";
					public const string STR_MSG_DELETE_IP_TITLE = @"msgDeleteIPTitle";
					public const string STR_MSG_RESTART_IP = @"msgRestartIPCamera";
					public const string STR_MSG_RESTART_IP_TITLE = @"msgRestartIPTitle";
					public const string STR_MSG_DELETE_USER = @"msgDeleteUser";
					public const string STR_MSG_DELETE_USER_TITLE = @"msgDeleteUserTitle";
					public const string STR_MSG_USER_ALREADY_EXISTS =@"msgUserAlreadyExists";
					public const string STR_MSG_USER_ALREADY_EXISTS_TITLE = @"msgUserAlreadyExistsTitle";
					/// <summary>
					/// The different-port message is split over three keys: a body, a title, and a
					/// separate closing part ending in End.
					/// </summary>
					public const string STR_MSG_DIFFERENT_PORT = @"msgDifferentPort";
					public const string STR_MSG_DIFFERENT_PORT_TITLE = @"msgDifferentPortTitle";
					public const string STR_MSG_DIFFERENT_PORT_END = @"msgDifferentPortEnd";

					/// <summary>
					/// The title constant here holds the key text msgFaiAddIPCamTitle. That value,
					/// not the constant's name, is the key text this constant supplies.
					/// </summary>
					public const string STR_MSG_FAIL_ADD_IP_CAM = @"msgFailAddIPCam";
					public const string STR_MSG_FAIL_ADD_IP_CAM_TITLE= @"msgFaiAddIPCamTitle";
					public const string STR_MSG_FAIL_REMOVE_IP_CAM=@"msgFailRemoveIPCam";

					/// <summary>
					/// A second run of button image quartets in the same class. Where the constant
					/// names say MAKE_A_DEFAULT_USER and SELECT_THE_IP, the file names are
					/// create_default_user and select_ip_camera.
					/// </summary>
					public const string IMG_BTN_FIND_IP_CAMERA_NORMAL = @"find_ip_camera1.png";
					public const string IMG_BTN_FIND_IP_CAMERA_OVER = @"find_ip_camera2.png";
					public const string IMG_BTN_FIND_IP_CAMERA_PRESSED = @"find_ip_camera3.png";
					public const string IMG_BTN_FIND_IP_CAMERA_DISABLED = @"find_ip_camera4.png";
					public const string IMG_BTN_REFRESH_NORMAL = @"refresh1.png";
					public const string IMG_BTN_REFRESH_OVER = @"refresh2.png";
					public const string IMG_BTN_REFRESH_PRESSED = @"refresh3.png";
					public const string IMG_BTN_REFRESH_DISABLED = @"refresh4.png";
					public const string IMG_BTN_SAVE_IP_CAMERA_INFO_NORMAL = @"save_ip_camera_info1.png";
					public const string IMG_BTN_SAVE_IP_CAMERA_INFO_OVER = @"save_ip_camera_info2.png";
					public const string IMG_BTN_SAVE_IP_CAMERA_INFO_PRESSED = @"save_ip_camera_info3.png";
					public const string IMG_BTN_SAVE_IP_CAMERA_INFO_DISABLED = @"save_ip_camera_info4.png";
					public const string IMG_BTN_MAKE_A_DEFAULT_USER_NORMAL = @"create_default_user1.png";
					public const string IMG_BTN_MAKE_A_DEFAULT_USER_OVER = @"create_default_user2.png";
					public const string IMG_BTN_MAKE_A_DEFAULT_USER_PRESSED = @"create_default_user3.png";
					public const string IMG_BTN_MAKE_A_DEFAULT_USER_DISABLED = @"create_default_user4.png";
					public const string IMG_BTN_SAVE_USERS_NORMAL = @"save_users1.png";
					public const string IMG_BTN_SAVE_USERS_OVER = @"save_users2.png";
					public const string IMG_BTN_SAVE_USERS_PRESSED = @"save_users3.png";
					public const string IMG_BTN_SAVE_USERS_DISABLED = @"save_users4.png";
					public const string IMG_BTN_SELECT_THE_IP_NORMAL = @"select_ip_camera1.png";
					public const string IMG_BTN_SELECT_THE_IP_OVER = @"select_ip_camera2.png";
					public const string IMG_BTN_SELECT_THE_IP_PRESSED = @"select_ip_camera3.png";
					public const string IMG_BTN_SELECT_THE_IP_DISABLED = @"select_ip_camera4.png";
					/// <summary>
					/// The show and hide constants are two separate quartets, show_ip_module1 to 4
					/// and hide_ip_module1 to 4, rather than one image set with two states.
					/// </summary>
					public const string IMG_BTN_SHOW_IP_MODULE_NORMAL = @"show_ip_module1.png";
					public const string IMG_BTN_SHOW_IP_MODULE_OVER = @"show_ip_module2.png";
					public const string IMG_BTN_SHOW_IP_MODULE_PRESSED = @"show_ip_module3.png";
					public const string IMG_BTN_SHOW_IP_MODULE_DISABLED = @"show_ip_module4.png";
					public const string IMG_BTN_HIDE_IP_MODULE_NORMAL = @"hide_ip_module1.png";
					public const string IMG_BTN_HIDE_IP_MODULE_OVER = @"hide_ip_module2.png";
					public const string IMG_BTN_HIDE_IP_MODULE_PRESSED = @"hide_ip_module3.png";
					public const string IMG_BTN_HIDE_IP_MODULE_DISABLED = @"hide_ip_module4.png";
					
					//string resource
					public const string STR_NOTE_EDIT_IP_WAN_TEXT = @"LabelNoteEditIPWAN";
					/// <summary>
					/// Three group box keys: local IP settings, IP camera information, and user
					/// accounts.
					/// </summary>
					public const string STR_GRP_LOCAL_IP_SETTINGS_TEXT = @"groupBoxLocalIPSettings";
					public const string STR_GRP_IP_CAMERA_INFO_TEXT = @"groupBoxIPCameraInfo";
					public const string STR_GRP_USER_ACCOUNTS_TEXT = @"groupBoxUserAccounts";
					/// <summary>
					/// Six server label keys covering MAC, IP, subnet, gateway, title and location.
					/// The last four are spelled with ServerX and line up with the column header
					/// keys for MAC, mask, gateway, title and location further down.
					/// </summary>
					public const string STR_LBL_SERVER_MAC_TEXT = @"labelServerMAC";
					public const string STR_LBL_SERVER_IP_TEXT = @"labelServerIP";
					public const string STR_LBL_SERVER_SUBNET_TEXT =@"labelServerSubnet";
					public const string STR_LBL_SERVER_GATEWAY_TEXT =@"labelServerGateway";
					public const string STR_LBL_SERVER_TITLE_TEXT =@"labelServerTitle";
					public const string STR_LBL_SERVER_LOCATION_TEXT =@"labelServerLocation";
					/// <summary>
					/// Keys for the user account fields. The old password label pairs with
					/// msgOldPasswordNotCorrect, and the username label pairs with the blank and
					/// length error messages below.
					/// </summary>
					public const string STR_LBL_USERNAME_TEXT = @"labelUsername";
					public const string STR_LBL_OLD_PASSWORD_TEXT = @"labelOldPassword" ;
					public const string STR_LBL_PASSWORD_TEXT = @"labelPassword";
					/// <summary>
					/// Extra spaces after the equals sign on these lines do not change the key
					/// text.
					/// </summary>
					public const string STR_LBL_LOADING_TEXT =  @"labelLoading";
					public const string STR_LBL_NO_SUPPORT_TEXT = @"labelNoSupport";
					public const string STR_LBL_COMMENT_TEXT =  @"labelComment";


					/// <summary>
					/// The key text is msgCameraInUsed, and its title key follows on the next line.
					/// </summary>
					public const string STR_MSG_CAMERA_IN_USED =  @"msgCameraInUsed";
					public const string STR_MSG_CAMERA_IN_USED_TITLE= @"msgCameraInUsedTitle";
					/// <summary>
					/// Dialog keys for camera search and user accounts, followed by keys for the
					/// prompts about selecting a camera or account.
					/// </summary>
					public const string STR_MSG_FIND_IP_CAMERA_DIALOG = @"msgFindIPCameraDialog";
					public const string STR_MSG_USER_ACCOUNT_DIALOG = @"msgUserAccountDialog";
					public const string STR_MSG_MUST_SELECT_IP_CAMERA = @"msgMustSelectIPCamera";
					public const string STR_MSG_MUST_SELECT_USER_ACCOUNT = @"msgMustSelectUserAccount";
					public const string STR_MSG_SELECT_IP_CAMERA = @"msgSelectIPCamera";
					public const string STR_MSG_OLD_PASSWORD_NOT_CORRECT = @"msgOldPasswordNotCorrect";
					public const string STR_MSG_MODIFY_USER = @"msgModifyUser";
					/// <summary>
					/// Save and load failures for the user list each have their own body and title
					/// pair.
					/// </summary>
					public const string STR_MSG_CANNOT_SAVE_USER_LIST = @"msgCannotSaveUserList";
					public const string STR_MSG_CANNOT_SAVE_USER_LIST_TITLE = @"msgCannotSaveUserListTitle";
					public const string STR_MSG_CANNOT_LOAD_USER_LIST = @"msgCannotLoadUserList";
					public const string STR_MSG_CANNOT_LOAD_USER_LIST_TITLE = @"msgCannotLoadUserListTitle";
					/// <summary>
					/// One title key, msgInvalidPortTitle, serves two content keys, one with the
					/// suffix 3XX and one with 4xx. The same title key text is used again in
					/// COMMUNICATION_SETUP.
					/// </summary>
					public const string STR_MSG_INVALID_PORT_TITLE = @"msgInvalidPortTitle";
					public const string STR_MSG_INVALID_PORT_3XX = @"msgInvalidPortContent3XX";
					public const string STR_MSG_INVALID_PORT_4XX = @"msgInvalidPortContent4xx";
					public const string STR_MSG_USERNAME_BLANK = @"msgUsernameBlank";
					public const string STR_MSG_USERNAME_BLANK_TITLE = @"msgUsernameBlankTitle";
					public const string STR_MSG_USERNAME_LENGTH_ERROR = @"msgUsernameLengthError";
					public const string STR_MSG_USERNAME_LENGTH_ERROR_TITLE = @"msgUsernameLengthErrorTitle";
					/// <summary>
					/// Body and title keys for the message about too many IP cameras.
					/// </summary>
					public const string STR_MSG_TOO_MANY_IP_CAMERA = @"msgTooManyIPCamera";
					public const string STR_MSG_TOO_MANY_IP_CAMERA_TITLE = @"msgTooManyIPCameraTitle";

					/// <summary>
					/// Six column header keys, all prefixed columnHeader.
					/// </summary>
					public const string STR_COLUMN_HEADER_MAC = @"columnHeaderMAC";
					public const string STR_COLUMN_HEADER_PORT = @"columnHeaderPort";
					public const string STR_COLUMN_HEADER_MASK = @"columnHeaderMask";
					public const string STR_COLUMN_HEADER_GATEWAY = @"columnHeaderGateway";
					public const string STR_COLUMN_HEADER_TITLE = @"columnHeaderTitle";
					public const string STR_COLUMN_HEADER_LOCATION = @"columnHeaderLocation";
					/// <summary>
					/// Short keys with the str prefix. The key strDisable also appears as
					/// STR_DISABLE in COMMUNICATION_SETUP, and each one sits beside its own class's
					/// string set name.
					/// </summary>
					public const string STR_NONE = @"strNone";
					public const string STR_ALL_CAMERAS = @"strAllCameras";
					public const string STR_IP_INPUT = @"strIPInput" ;
					public const string STR_SELECTED_CAMERA_INFO = @"strSelectedCameraInfo";
					public const string STR_FRAMES_PER_SECOND = @"strFramePerSecond";
					public const string STR_DISABLE = @"strDisable"; 
					/// <summary>
					/// Four button keys: add, edit, remove and search. The add and remove keys
					/// repeat the text of STR_BTN_ADD_CAMERA_TEXT and STR_BTN_REMOVE_CAMERA_TEXT.
					/// </summary>
					public const string STR_BUTTON_ADD_IP_CAMERA = @"buttonAddIPCamera";
					public const string STR_BUTTON_EDIT_IP_CAMERA = @"buttonEditIPCamera";
					public const string STR_BUTTON_REMOVE_IP_CAMERA = @"buttonRemoveIPCamera";
					public const string STR_BUTTON_SEARCH_IP_CAMERA = @"buttonSearchIPCamera";

					/// <summary>
					/// Three more body and title pairs follow: address conflict, a missing key, and
					/// a different model.
					/// </summary>
					public const string STR_MSG_CONFLICT_IP_ADDRESS = @"msgConflictIPAddress";
					public const string STR_MSG_CONFLICT_IP_ADDRESS_TITLE =@"msgConflictIPAddressTitle";
					public const string STR_MSG_NO_HASP_KEY = @"msgNoHASPKey";
					public const string STR_MSG_NO_HASP_KEY_TITLE = @"msgNoHASPKeyTitle";
					public const string STR_MSG_DIFFERENT_MODEL = @"msgDifferentModel";
					public const string STR_MSG_DIFFERENT_MODEL_TITLE = @"msgDifferentModelTitle";


					//register image files
					public const string IMG_BTN_ADVANCED_SETUP_NORMAL = @"advanced_setup1.png";
					/// <summary>
					/// A single quartet, advanced_setup1.png to advanced_setup4.png, listed under
					/// the repeated register image files heading.
					/// </summary>
					public const string IMG_BTN_ADVANCED_SETUP_OVER = @"advanced_setup2.png";
					public const string IMG_BTN_ADVANCED_SETUP_PRESSED = @"advanced_setup3.png";
					public const string IMG_BTN_ADVANCED_SETUP_DISABLED = @"advanced_setup4.png";


					/// <summary>
					/// Mode strings for editing, adding, selecting and searching for a camera,
					/// followed by the label key labelSelectModel.
					/// </summary>
					public const string STR_EDIT_IP_CAMERA = @"strEditIPCamera";
					public const string STR_ADD_IP_CAMERA = @"strAddIPCamera";
					public const string STR_SELECT_IP_CAMERA = @"strSelectIPCamera" ;
					public const string STR_SEARCH_FOR_IP_CAMERA = @"strSearchForIPCamera";
					public const string STR_LBL_SELECT_MODEL = @"labelSelectModel" ;

					//register image files
					public const string IMG_BTN_SEARCH_NORMAL = @"search1.png";
					/// <summary>
					/// The search, select and undo button quartets follow the same 1 to 4 suffix
					/// pattern as the rest.
					/// </summary>
					public const string IMG_BTN_SEARCH_OVER = @"search2.png";
					public const string IMG_BTN_SEARCH_PRESSED = @"search3.png";
					public const string IMG_BTN_SEARCH_DISABLED = @"search4.png";
					public const string IMG_BTN_SELECT_NORMAL = @"select1.png";
					public const string IMG_BTN_SELECT_OVER = @"select2.png";
					public const string IMG_BTN_SELECT_PRESSED = @"select3.png";
					public const string IMG_BTN_SELECT_DISABLED = @"select4.png";
					public const string IMG_BTN_UNDO_NORMAL = @"undo1.png";
					public const string IMG_BTN_UNDO_OVER = @"undo2.png";
					public const string IMG_BTN_UNDO_PRESSED = @"undo3.png";
					public const string IMG_BTN_UNDO_DISABLED = @"undo4.png";

					/// <summary>
					/// Three restart keys share one title key. The body keys are
					/// msgSettingChnagedRestart and msgRestartIPFailedMsg, exactly as written.
					/// </summary>
					public const string STR_RESTART_IP_REQUIRED_TITLE = @"msgRestartIPRequiredTitle";
					public const string STR_SETTING_CHANGED_RESTART_MSG = @"msgSettingChnagedRestart";
					public const string STR_RESTART_IP_FAILED_MSG = @"msgRestartIPFailedMsg";

					/// <summary>
					/// Key text strMultiplePTZ, with no matching title constant.
					/// </summary>
					public const string STR_MULTIPLE_PTZ = @"strMultiplePTZ";
				}

				/// <summary>
				/// Declares no constants of its own. It only nests AUDIO_SETUP and VIDEO_SETUP,
				/// each with its own string set name and both pointing at the shared SetupMode
				/// graphic set.
				/// </summary>
				public class CAPTURE_CARD_SETUP
				{
					public class AUDIO_SETUP
					{	
						/// <summary>
						/// AUDIO_SETUP has only the shared graphic set name. It has no
						/// GRAPHIC_RESOURCE_FILE_NAME and no image constants.
						/// </summary>
						public const string GRAPHIC_RESOURCE_SHARED_FILE_NAME = @"Resources.Resources.Main_Panel.Setup_Mode.SetupMode";
						public const string STRING_RESOURCE_FILE_NAME = @"Resources.Resources.Main_Panel.Setup_Mode.Capture_Card_Setup.Audio_Setup.AudioSetup";

						/// <summary>
						/// An audio settings group key with two checkbox keys, one for recording
						/// and one for playback.
						/// </summary>
						public const string STR_GRP_AUDIO_SETTINGS = @"groupBoxAudioSettings";
						public const string STR_CHK_AUDIO_RECORD = @"checkBoxAudioRecording";
						public const string STR_CHK_AUDIO_PLAYBACK = @"checkBoxAudioPlayback";
						
						public const string STR_GRP_AUDIO_INPUT_SETTINGS = @"groupBoxAudioInputSettings";
						/// <summary>
						/// Keys for the audio input group: active input label, frequency label, and
						/// the checkbox that turns on no-sound detection.
						/// </summary>
						public const string STR_LBL_ACTIVE_INPUT = @"labelActiveInput";
						public const string STR_LBL_FREQUENCY = @"labelFrequency";
						public const string STR_CHK_ENABLE_NOSOUND_DETECTION = @"checkBoxNoSoundDetection";

						/// <summary>
						/// The no-sound detection group has labels for delay and for sensibility.
						/// It also has two further labels whose keys end in Dull and Sensitive.
						/// </summary>
						public const string STR_GRP_NOSOUND_DETECTION = @"groupBoxNoSoundDetection";
						public const string STR_LBL_NOSOUND_DETECTION_DELAY =@"labelNoSoundDetectionDelay";
						public const string STR_LBL_NOSOUND_DETECTION_SENSIBILITY =@"labelNoSoundDetectionSensibility";
						public const string STR_LBL_NOSOUND_DETECTION_DULL =@"labelNoSoundDetectionDull";
						public const string STR_LBL_NOSOUND_DETECTION_SENSITIVE =@"labelNoSoundDetectionSensitive";
						/// <summary>
						/// STR_SELECT_ALL and STR_CANCEL carry the same key text here as in
						/// VIDEO_SETUP. STR_CANCEL's text also appears in TEXT_OVERLAY_SETUP. Each
						/// class pairs these keys with its own STRING_RESOURCE_FILE_NAME.
						/// </summary>
						public const string STR_SELECT_ALL = @"strSelectAll" ;
						public const string STR_CANCEL = @"strCancel";

						/// <summary>
						/// Status keys for no audio input and detected audio input. The frequency
						/// disable key uses a comboItem prefix rather than str.
						/// </summary>
						public const string STR_NO_AUDIO_INPUT =@"strNoAudioInput";
						public const string STR_AUDIO_INPUT_DETECTED =@"strAudioInputDetected";
						public const string STR_AUDIO_FREQUENCY_DISABLE = @"comboItemFrequencyDisable";
						
					
					}

					/// <summary>
					/// Like AUDIO_SETUP, VIDEO_SETUP names only the shared graphic set and its own
					/// string set, and declares no image constants.
					/// </summary>
					public class VIDEO_SETUP
					{
						public const string GRAPHIC_RESOURCE_SHARED_FILE_NAME = @"Resources.Resources.Main_Panel.Setup_Mode.SetupMode";
						public const string STRING_RESOURCE_FILE_NAME = @"Resources.Resources.Main_Panel.Setup_Mode.Capture_Card_Setup.Video_Setup.VideoSetup";
					
						/// <summary>
						/// The constant named VIDEO_CHANNEL_NUMBER holds the key
						/// groupBoxCurrentChannel.
						/// </summary>
						public const string STR_GRP_VIDEO_CHANNEL_NUMBER = @"groupBoxCurrentChannel";
						public const string STR_LBL_CAMERA = @"labelCamera";
						public const string STR_GRP_CAMERA_SETTINGS = @"groupBoxCameraSettings";
						public const string STR_GRP_COLOR_SETTINGS = @"groupBoxColorSettings";
						/// <summary>
						/// Labels for brightness, hue, contrast and resolution, all with the
						/// labelSetup prefix.
						/// </summary>
						public const string STR_LBL_SETUP_BRIGHTNESS = @"labelSetupBrightness";
						public const string STR_LBL_SETUP_HUE = @"labelSetupHue";
						public const string STR_LBL_SETUP_CONTRAST = @"labelSetupContrast";
						public const string STR_LBL_SETUP_RESOLUTION = @"labelSetupResolution";
		
						/// <summary>
						/// Group box keys for the recording frame and the external monitor.
						/// </summary>
						public const string STR_GRP_RECORDING_FRAME  = @"groupBoxRecordingFrame";
	

						public const string STR_GRP_EXTERNAL_MONITOR = @"groupBoxExternalMonitor";
						
						/// <summary>
						/// The watchdog group and its enable checkbox. The constant named
						/// STR_LBL_MOTION_TIME holds the key labelRotationTime, and that key is
						/// what it supplies.
						/// </summary>
						public const string STR_GRP_WATCHDOG = @"groupBoxWatchdog";
						public const string STR_CHK_ENABLE_WATCHDOG = @"checkBoxEnableWatchdog";
						public const string STR_LBL_MOTION_TIME = @"labelRotationTime";
						public const string STR_SELECT_ALL =@"strSelectAll";
						public const string STR_CANCEL =	@"strCancel";
					
						/// <summary>
						/// A single button key, buttonFrameRate.
						/// </summary>
						public const string STR_BTN_FRAME_RATE = @"buttonFrameRate";
						
						/// <summary>
						/// A color and mono group key with one radio key for each choice.
						/// </summary>
						public const string STR_GRP_COLOR_MONO = @"groupBoxColorMono";
						public const string STR_RDO_COLOR = @"radioColor";
						public const string STR_RDO_MONO = @"radioMono";
					}
				}

				/// <summary>
				/// Holds three set names for the communication screen. The graphic and string set
				/// names share the text ending Communication_Setup.CommunicationSetup, and the
				/// shared name points at SetupMode.
				/// </summary>
				public class COMMUNICATION_SETUP
				{	
					public const string GRAPHIC_RESOURCE_FILE_NAME = @"Resources.Resources.Main_Panel.Setup_Mode.Communication_Setup.CommunicationSetup";
					public const string GRAPHIC_RESOURCE_SHARED_FILE_NAME = @"Resources.Resources.Main_Panel.Setup_Mode.SetupMode";
					public const string STRING_RESOURCE_FILE_NAME = @"Resources.Resources.Main_Panel.Setup_Mode.Communication_Setup.CommunicationSetup" ;

					/// <summary>
					/// Button image quartets for other ports, email address actions, remove, and
					/// the motion and sensor emergency messages.
					/// </summary>
					public const string IMG_BTN_OTHER_PORTS_NORMAL = @"OtherPorts1.png";
					public const string IMG_BTN_OTHER_PORTS_OVER = @"OtherPorts2.png";
					public const string IMG_BTN_OTHER_PORTS_PRESSED = @"OtherPorts3.png";
					public const string IMG_BTN_OTHER_PORTS_DISABLED = @"OtherPorts4.png";
					public const string IMG_BTN_ADD_EMAIL_ADDRESS_NORMAL = @"add_email_address1.png";
					public const string IMG_BTN_ADD_EMAIL_ADDRESS_OVER = @"add_email_address2.png";
					public const string IMG_BTN_ADD_EMAIL_ADDRESS_PRESSED = @"add_email_address3.png";
					public const string IMG_BTN_ADD_EMAIL_ADDRESS_DISABLED = @"add_email_address4.png";
					public const string IMG_BTN_INVALID_EMAIL_ADDRESS_NORMAL = @"invalid_email_address1.png";
					public const string IMG_BTN_INVALID_EMAIL_ADDRESS_OVER = @"invalid_email_address2.png";
					public const string IMG_BTN_INVALID_EMAIL_ADDRESS_PRESSED = @"invalid_email_address3.png";
					public const string IMG_BTN_INVALID_EMAIL_ADDRESS_DISABLED = @"invalid_email_address4.png";
					public const string IMG_BTN_MOTION_EMERG_MESSAGE_NORMAL = @"motion_emergency_message1.png";
					public const string IMG_BTN_MOTION_EMERG_MESSAGE_OVER = @"motion_emergency_message2.png";
					public const string IMG_BTN_MOTION_EMERG_MESSAGE_PRESSED = @"motion_emergency_message3.png";
					public const string IMG_BTN_MOTION_EMERG_MESSAGE_DISABLED = @"motion_emergency_message4.png";
					public const string IMG_BTN_REMOVE_NORMAL = @"remove1.png";
					public const string IMG_BTN_REMOVE_OVER = @"remove2.png";
					public const string IMG_BTN_REMOVE_PRESSED = @"remove3.png";
					public const string IMG_BTN_REMOVE_DISABLED = @"remove4.png";
					public const string IMG_BTN_SENSOR_EMERG_MESSAGE_NORMAL = @"sensor_emergency_message1.png";
					public const string IMG_BTN_SENSOR_EMERG_MESSAGE_OVER = @"sensor_emergency_message2.png";
					public const string IMG_BTN_SENSOR_EMERG_MESSAGE_PRESSED = @"sensor_emergency_message3.png";
					public const string IMG_BTN_SENSOR_EMERG_MESSAGE_DISABLED = @"sensor_emergency_message4.png";

				
					/// <summary>
					/// Label keys for network type, bandwidth, control port and text overlay port,
					/// followed by the two group box keys for communication and emergency settings.
					/// </summary>
					public const string STR_LBL_NETWORK_TYPE_TEXT = @"labelNetworkTypeText";
					public const string STR_LBL_BANDWIDTH_TEXT = @"labelBandwidthText";
					public const string STR_LBL_CONTROL_PORT_TEXT = @"labelControlPortText";
					public const string STR_LBL_TEXTOVERLAY_PORT_TEXT = @"labelTextOverlayPortText";
					public const string STR_GRP_COMMUNICATION_SETTINGS_TEXT = @"groupBoxCommunicationSettingsText";
					public const string STR_GRP_EMERGENCY_SETTINGS_TEXT = @"groupBoxEmergencySettingText";
					/// <summary>
					/// Emergency labels for callout frequency, phone, IP address, transfer time,
					/// and the email recipient, SMTP server, sender and subject. Two button keys
					/// follow, for motion and sensor.
					/// </summary>
					public const string STR_LBL_CALLOUT_FREQUENCY_TEXT = @"labelCallOutFrequencyText";
					public const string STR_LBL_EMERGENCY_PHONE_TEXT = @"labelEmergencyPhoneText";
					public const string STR_LBL_EMERGENCY_IPADDRESS_TEXT = @"labelEmergencyIPAddressText";
					public const string STR_LBL_EMERGENCY_TRANSFER_TIME_TEXT = @"labelEmergencyTransferTimeText";
					public const string STR_LBL_EMERGENCY_EMAIL_RECIPIENT_TEXT = @"labelEmergencyEmailRecipientText";
					public const string STR_LBL_EMERGENCY_SMTP_SERVER_TEXT = @"labelEmergencySMTPServer";
					public const string STR_LBL_EMERGENCY_SENDER_EMAIL_TEXT = @"labelEmergencySenderEmailText";
					public const string STR_LBL_EMERGENCY_EMAIL_SUBJECT_TEXT = @"labelEmergencyEmailSubjectText";
					public const string STR_BTN_EMERGENCY_MOTION_TEXT= @"buttonEmergencyMotionText";
					public const string STR_BTN_EMERGENCY_SENSOR_TEXT = @"buttonEmergencySensorText";

					/// <summary>
					/// Validation message keys. The body keys for phone and email come before their
					/// title keys, so a body and its title are not always on adjacent lines.
					/// </summary>
					public const string STR_MSG_INVALID_IP_ADDRESS = @"msgInvalidIPAddress";
					public const string STR_MSG_INVALID_IP_ADDRESS_TITLE = @"msgInvalidIPAddressTitle";
					public const string STR_MSG_INVALID_PHONE = @"msgInvalidPhoneNumber";
					public const string STR_MSG_INVALID_EMAIL = @"msgInvalidEmailAddress";
					public const string STR_MSG_INVALID_EMAIL_TITLE = @"msgInvalidEmailTitle";
					public const string STR_MSG_INVALID_PHONE_TITLE = @"msgInvalidPhoneTitle";
					public const string STR_MSG_INVALID_SMTP = @"msgInvalidSMTP";	
					public const string STR_MSG_INVALID_SMTP_TITLE = @"msgInvalidSMTPTitle";	

					/// <summary>
					/// Keys for the new email recipient dialog: its title, the email label, two add
					/// labels and a cancel button.
					/// </summary>
					public const string STR_DLG_NEW_EMAIL_RECIPIENT = @"dlgNewEmailRecipient";
					public const string STR_LBL_EMAIL = @"labelEmail";
					public const string STR_LBL_ADD = @"labelAdd";
					public const string STR_LBL_ADD2 = @"labelAdd2";
					public const string STR_BTN_CANCEL = @"buttonCancel";
					/// <summary>
					/// Port labels: main control, other ports, live search, database, and three
					/// numbered backup ports.
					/// </summary>
					public const string STR_LBL_MAIN_CONTROL_PORT = @"labelMainControlPort";
					public const string STR_LBL_OTHER_PORTS = @"labelOtherPorts";
					public const string STR_NO_LIMIT = @"strNoLimit";
					public const string STR_NO_CONNECTION = @"strNoConnection";
					public const string STR_LBL_LIVE_SEARCH_PORT= @"labelLiveSearchPort";
					public const string STR_LBL_PAC_DATABASE_PORT =@"labelPacDatabasePort";
					public const string STR_LBL_BACKUP_PORT1 =@"labelBackupPort1";
					public const string STR_LBL_BACKUP_PORT2 = @"labelBackupPort2";
					public const string STR_LBL_BACKUP_PORT3 =@"labelBackupPort3";
					/// <summary>
					/// Port error keys: a title, an invalid port body and a duplicate port body. A
					/// separate used-ports body and title pair follows.
					/// </summary>
					public const string STR_MSG_INVALID_PORT_TITLE = @"msgInvalidPortTitle";
					public const string STR_MSG_INVALID_PORT = @"msgInvalidPort";
					public const string STR_MSG_DUPLICATED_PORT =@"msgDuplicatePort";
					public const string STR_LBL_NOTE = @"labelNote";
					public const string STR_MSG_USED_PORTS = @"msgUsedPorts";
					public const string STR_MSG_USED_PORTS_TITLE = @"msgUsedPortsTitle";


					/// <summary>
					/// Keys for the CMS settings: public address, connect option, server port and
					/// address, and connection interval.
					/// </summary>
					public const string STR_CMS_SETTINGS = @"strCMSSettings";
					public const string STR_DVR_PUBLIC_ADDRESS = @"strDVRPublicAddress";
					public const string STR_CONNECT_TO_CMS_SERVER = @"strConnect2CMSServer";
					public const string STR_CMS_SERVER_PORT = @"strCMSServerPort";
					public const string STR_CMS_SERVER_ADDRESS = @"strCMSServerAddress";
					public const string STR_CONNECTION_INTERVAL = @"strConnectionInterval";
					/// <summary>
					/// Three connection status keys: connected, disconnected and connecting.
					/// </summary>
					public const string STR_CONNECTED_STATUS = @"strConnectedStatus";
					public const string STR_DISCONNECTED_STATUS = @"strDisconnectedStatus";
					public const string STR_CONNECTING_STATUS = @"strConnectingStatus";
					/// <summary>
					/// This literal has no @ prefix, but with no backslashes in it the value is the
					/// same either way.
					/// </summary>
					public const string STR_HOUR_S="strHour";
					public const string STR_MINUTE_S = @"strMinute";
					/// <summary>
					/// strAlways and strDisable close the communication keys. strDisable is the
					/// same key text as IP_CAMERA_SETUP.STR_DISABLE.
					/// </summary>
					public const string STR_ALWAYS = @"strAlways";
					public const string STR_DISABLE = @"strDisable";

				}

				/// <summary>
				/// Holds the text overlay keys. Its GRAPHIC_RESOURCE_FILE_NAME holds the SetupMode
				/// name that other classes keep under GRAPHIC_RESOURCE_SHARED_FILE_NAME, and it
				/// declares no image constants.
				/// </summary>
				public class TEXT_OVERLAY_SETUP
				{
					
					
					public const string GRAPHIC_RESOURCE_FILE_NAME = @"Resources.Resources.Main_Panel.Setup_Mode.SetupMode";	
					public const string STRING_RESOURCE_FILE_NAME = @"Resources.Resources.Main_Panel.Setup_Mode.Text_Overlay_Setup.TextOverlaySetup";
				
					/// <summary>
					/// Most keys here carry a TO marker after their prefix, such as
					/// groupBoxTOCurrentChannel and labelTOChannel.
					/// </summary>
					public const string STR_GRP_TO_CHANNEL_NUMBER = @"groupBoxTOCurrentChannel";
					public const string STR_LBL_TO_CHANNEL = @"labelTOChannel";
					public const string STR_LBL_TO_TEXT_COLOR = @"labelTOTextColor";
					/// <summary>
					/// Three radio keys for the text color choice: intelligent, black and white.
					/// </summary>
					public const string STR_RDO_INTELLIGENT = @"radioButtonIntelligent";
					public const string STR_RDO_BLACK = @"radioButtonBlack";
					public const string STR_RDO_WHITE = @"radioButtonWhite";
					/// <summary>
					/// Labels for brightness, live mode, disabling the overlay, character count,
					/// line count, and horizontal start position.
					/// </summary>
					public const string STR_LBL_TO_BRIGHTNESS = @"labelTOBrightness";
					public const string STR_LBL_TO_LIVE_MODE = @"labelTOLiveMode";
					public const string STR_LBL_TO_DISABLE_TO = @"labelTODisableTO";
					public const string STR_LBL_TO_NUM_CHAR = @"labelTONumChar";
					public const string STR_LBL_TO_NUM_LINE = @"labelTONumLine";
					public const string STR_LBL_TO_HORIZON_START_POS = @"labelTOHorizonStartPos";
					/// <summary>
					/// The vertical start position key is labelVerticalStartPos, which has no TO
					/// marker, unlike its neighbours.
					/// </summary>
					public const string STR_LBL_TO_VERTICAL_START_POS = @"labelVerticalStartPos";
					/// <summary>
					/// Labels for scroll delay, text delay time, and a note.
					/// </summary>
					public const string STR_LBL_TO_SCROLL_DELAY = @"labelTOScrollDelay";
					public const string STR_LBL_TO_TEXT_DELAY_TIME = @"labelTOTextDelayTime";
					public const string STR_LBL_TO_NOTE = @"labelTONote";
					

					/// <summary>
					/// Short str keys for channel, cancel and settings.
					/// </summary>
					public const string STR_CHANNEL = @"strChannel";
					public const string STR_CANCEL = @"strCancel";
					public const string STR_SETTINGS =@"strSettings";

				
					/// <summary>
					/// Keys for channel number and area number, the all-channels group, the data
					/// collector checkbox, and the current area label.
					/// </summary>
					public const string STR_CHANNEL_NO = @"strChannelNo";
					public const string STR_AREA_NO = @"strAreaNo";
                    public const string STR_GRP_SETUP_ALL_CHANNELS = @"groupBoxAllChannels";
					public const string STR_CHK_ENABLE_DATA_COLLECTOR = @"checkBoxEnableDataCollector";
                    public const string STR_LBL_CURRENT_AREA = @"labelCurrentArea";

					/// <summary>
					/// A content and title pair for the warning about disabling the overlay. Both
					/// keys use the str prefix rather than msg.
					/// </summary>
					public const string STR_DISABLE_TO_WARNING_CONTENT = @"strDisableTOWarningContent";
					public const string STR_DISABLE_TO_WARNING_TITLE = @"strDisableTOWarningTitle";

				}

			}	
		}	
	}
}
