namespace CPPWrapper
{
    /// <summary>
    /// Which list a CSNameList carries. The native list keeps the type as an int at offset 4, and
    /// CSNameList.Import keeps only its low byte.
    /// </summary>
    public enum CS_NAME_LIST_TYPE : byte
    {
        VIDEO_SOURCE = 0,
        CAMERA = 1,
        SENSOR = 2,
        EMERGENCY_CALL_OUT_NAMELIST = 3,
        EMERGENCY_SENSOR_TYPE_NAMELIST = 4,
        CS_NAME_LIST_TYPE_PLATE_AREA = 5,
        CS_NAME_LIST_TYPE_COUNTRY = 6,
        CS_NAME_LIST_TYPE_COLOR = 7
    };

    /// <summary>
    /// PTZ protocol code as the native PTZ message stores it (int at offset 1720 of
    /// PTZ_CommonMsg). CSPTZ_CommonMsg.Import maps each value onto CS_PTZ_CODE_TYPE.
    /// </summary>
    public enum CSPTZCODE
    {
        ptzCodeNull = 0,
        ptzCodeSae_120,
        ptzCodeSae_200,
        ptzCodeSae_302,
        ptzCodeSae_Speed,
        ptzCodePelco_D,
        ptzCodePelco_P,
        ptzCodePelco_D_MINI,
        ptzCodePelco_D_SPECII,
        ptzCodeGS_Panasonic_854,
        ptzCodeSony_Rz30,
        ptzCodeSony_Rz50,
        ptzCodeSony_Rx550,
        ptzCodeElmo_PTC401C,
        ptzCodePTC_200C,
        ptzCodeDynacolor_RX,
        ptzCodeI3DVR_ANNEXXUS301C2M,
        ptzCodeCheckPoint,
        ptzCodePelco_Axis_Full,
        ptzCodePelco_Axis_Digital,
        ptzCodePelco_Axis_Zoom,
        ptzCodeMessoa_NDZ860,
        ptzCodeBosch,
        ptzCodeCount
    };

    /// <summary>
    /// PTZ protocol of a channel as the interface sees it, one value per CSPTZCODE in the same
    /// order. CSPCT_TYPE_NULL (also spelled CS_PTZ_NONE) means the channel has no PTZ.
    /// </summary>
    public enum CS_PTZ_CODE_TYPE
    {
        CSPCT_TYPE_NULL = 0,
        CS_PTZ_NONE = CSPCT_TYPE_NULL,
        CSPCT_SAE_120,
        CSPCT_SAE_200,
        CSPCT_SAE_302,
        CSPCT_SAE_SPEED,
        CSPCT_PELCO_DPROTOCOL,
        CSPCT_PELCO_PPROTOCOL,
        CSPCT_PELCO_D_MINI,
        CSPCT_PELCO_D_SPECII,
        CSPCT_GS_PANASONIC_854,
        CSPCT_SONY_RZ30,
        CSPCT_SONY_RZ50,
        CSPCT_SONY_RX550,
        CSPCT_ELMO_PTC401C,
        CSPCT_PTC_200C,
        CSPCT_DYNACOLOR_RX,
        CSPCT_I3DVR_ANNEXXUS301C2M_VIRTUAL,
        CSPCT_CHECKPOINT,
        CSPCT_AXIS_FULL,
        CSPCT_AXIS_DIGITAL,
        CSPCT_AXIS_ZOOM,
        CSPCT_MESSOA_NDZ860,
        CSPCT_BOSCH,
        CSPCT_COUNT
    };

    /// <summary>
    /// PTZ operation carried by CSPTZ_CommonMsg (int at offset 16 of the native message).
    /// </summary>
    public enum CS_PTZ_OPERATION
    {
        PTZ_OPER_NULL = 0,
        PTZ_OPERATION_TILT_UP,
        PTZ_OPERATION_TILT_DOWN,
        PTZ_OPERATION_PAN_LEFT,
        PTZ_OPERATION_PAN_RIGHT,
        PTZ_OPERATION_ZOOM_IN,
        PTZ_OPERATION_ZOOM_OUT,
        PTZ_OPERATION_FOCUS_NEAR,
        PTZ_OPERATION_FOCUS_FAR,
        PTZ_OPERATION_TILT_UP_PAN_LEFT,
        PTZ_OPERATION_TILT_DOWN_PAN_LEFT,
        PTZ_OPERATION_TILT_UP_PAN_RIGHT,
        PTZ_OPERATION_TILT_DOWN_PAN_RIGHT,
        PTZ_OPERATION_TILT_DOWN_ZOOM_IN,
        PTZ_OPERATION_TILT_UP_ZOOM_IN,
        PTZ_OPERATION_TILT_DOWN_ZOOM_OUT,
        PTZ_OPERATION_TILT_UP_ZOOM_OUT,
        PTZ_OPERATION_TILT_DOWN_FOCUS_NEAR,
        PTZ_OPERATION_TILT_UP_FOCUS_NEAR,
        PTZ_OPERATION_TILT_DOWN_FOCUS_FAR,
        PTZ_OPERATION_TILT_UP_FOCUS_FAR,
        PTZ_OPERATION_TILT_DOWN_IRIS_OPEN,
        PTZ_OPERATION_TILT_UP_IRIS_OPEN,
        PTZ_OPERATION_TILT_DOWN_IRIS_CLOSE,
        PTZ_OPERATION_TILT_UP_IRIS_CLOSE,
        PTZ_OPERATION_START_COMMUNICATION_WITH_CAMERA,
        PTZ_OPERATION_INCREASE_SPEED,
        PTZ_OPERATION_DECREASE_SPEED,
        PTZ_OPERATION_CHANGED_MNL_DELETE_PRESET,
        PTZ_OPERATION_CHANGED_MNL_ADD_TOUR,
        PTZ_OPERATION_CHANGED_MNL_TOUR_ADD_PRESET,
        PTZ_OPERATION_SET_TOUR_DELAY,
        PTZ_OPERATION_PTZ_TOUR_START,
        PTZ_OPERATION_PTZ_TOUR_STOP,
        PTZ_OPERATION_PATTERN_START,
        PTZ_OPERATION_PATTERN_STOP,
        PTZ_OPERATION_PRESET_START,
        PTZ_OPERATION_PRESET_STOP,
        PTZ_OPERATION_AUTO_FOCUS,
        PTZ_OPERATION_LIGHT_ON_OFF,
        PTZ_OPERATION_WIPERS_ON_OFF,
        PTZ_OPERATION_DIGITAL_ZOOM_IN,
        PTZ_OPERATION_DIGITAL_ZOOM_OUT_ZERO,
        PTZ_OPERATION_DIGITAL_ZOOM_OUT,
        PTZ_OPERATION_DEWARP_ON_OFF,
        PTZ_OPERATION_DEWARP_MODE,
        PTZ_OPERATION_DEWARP_PTZ,
        PTZ_OPERATION_DEWARP_PTZ_SET_STARTING_MODE,
        PTZ_OPERATION_DEWARP_REGION,
        PTZ_OPERATION_CUSTOM_CHANNEL_LAYOUT,
        PTZ_OPERATION_PAN_TILT_ZOOM,
        PTZ_OPERATION_GET_PAN_TILT_ZOOM,
        PTZ_OPERATION_SEND_AUX_CMD,
        /// <summary>
        /// The panel's preset, tour and pattern management (PTZ_OP_CODE LOAD_SAVE_PRESET to
        /// DELETE_PATTERN): the preset, tour or pattern element the message carries names it.
        /// </summary>
        PTZ_OPERATION_SAVE_PRESET,
        PTZ_OPERATION_RENAME_PRESET,
        PTZ_OPERATION_DELETE_TOUR,
        PTZ_OPERATION_START_RECORD_PATTERN,
        PTZ_OPERATION_STOP_RECORD_PATTERN,
        PTZ_OPERATION_SAVE_PATTERN,
        PTZ_OPERATION_RENAME_PATTERN,
        PTZ_OPERATION_DELETE_PATTERN,
        /// <summary>
        /// Sent when the IntelliZone setup page takes the PTZ over; the interface then stops the
        /// PTZ it was driving.
        /// </summary>
        SETUP_PTZ_IZ
    };

    /// <summary>
    /// What changed in one server's transfer-rate entry (4-byte field of the native
    /// I3IndividualCTRParams).
    /// </summary>
    public enum CS_TFR_ACTION
    {
        CHANGED_NONE = 0,
        CHANGED_FRAME_RATE = 1,
        CHANGED_CHANNELS = 2,
        CHANGED_BOTH = 3
    };

    /// <summary>
    /// Kind of node in a user-management tree (CSTreeNodeUM). The first four keep the values of
    /// the interface's UM_NODE_TYPE. ROOT and GROUP_NODE head the users and groups trees; a user
    /// node's GROUP children are its group memberships; camera nodes carry a password.
    /// </summary>
    public enum CS_UM_NODE_TYPE
    {
        PERMISSION = 0,
        PERMISSION_GROUP = 1,
        GROUP = 2,
        USER = 3,
        ROOT = 4,
        GROUP_NODE = 5,
        CS_UM_NODE_CAMERA = 6
    };

    /// <summary>
    /// How a video frame is fitted into its view.
    /// </summary>
    public enum CALLENOR
    {
        STRETCH = 0,
        FIT = 1,
        ZOOM = 2
    };

    /// <summary>
    /// Result passed with every reply the engine sends back through the parameter callback.
    /// </summary>
    public enum CS_RETURN_VALUE
    {
        SUCCESS = 0,
        FAILURE = 1
    };

    /// <summary>
    /// The interface's own names for some engine messages; each value is the CS_MSG code it stands
    /// for, so callers send it as (CS_MSG)MSG.X.
    /// </summary>
    public enum MSG : uint
    {
        CS_MSG_SEARCH_COMMON = CS_MSG.CSID_SEARCH_COMMON_MSG,
        CS_MSG_SEARCH_SHOW_BACK_IMAGE = CS_MSG.CS_MSG_SEARCH_SHOW_BACK_IMAGE,
        CS_MSG_SEARCH_UPDATE_TIME = CS_MSG.CS_MSG_SEARCH_UPDATE_TIME,
        CS_MSG_SERVER_CLEAR_ALARM_LOG_SESSIONS = CS_MSG.CS_MSG_SERVER_CLEAR_ALARM_LOG_SESSIONS
    };
}

namespace CPPWrapper.Enum
{
    /// <summary>
    /// Result code the interface passes as the extra argument of a setup request.
    /// </summary>
    public enum COMMAND_RESULT
    {
        SUCCESS = 0,
        FAIL_TO_CONNECT_TO_SPECIFIC_SERVER = 1
    };
}
