/*
 * Collects the resource base names and lookup keys for the PTZ control area as const strings
 * nested under RESOURCES.MAIN_PANEL. The keys cover preset, pattern and tour labels and menu
 * items, confirmation messages, tooltips for the movement and lens buttons, an auxiliary command
 * dialog, and auxiliary command texts grouped by the prefixes aux120, aux220, auxSD, auxPana and
 * auxBosch. Each auxiliary command is spread over several keys named prefix_Command_suffix, with a
 * _cmd key, a _desc key and, for most commands, one or two numbered _pam keys. Being const, the
 * key text is compiled into callers, which must be rebuilt after a value changes.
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
            /// <summary>
            /// A plain class rather than a partial one, so all PTZ keys belong in this body and
            /// cannot be split into another file.
            /// </summary>
            public class PTZ_MODE
            {
                /// <summary>
                /// Carries the same text as STRING_RESOURCE_FILE_NAME below; the two must be edited
                /// together to stay equal.
                /// </summary>
                public const string GRAPHIC_RESOURCE_FILE_NAME  = "Resources.Resources.Main_Panel.PTZ_Mode.PTZMode";
                public const string STRING_RESOURCE_FILE_NAME   = "Resources.Resources.Main_Panel.PTZ_Mode.PTZMode";

                /// <summary>
                /// Control caption keys use the control's own camelCase name as the value, for
                /// example STR_LBL_PRESET maps to labelPreset and STR_BTN_NEW_TOUR to
                /// buttonNewTour, while free text such as STR_PRESET uses the str prefix.
                /// </summary>
                public const string STR_NONE_ITEM                              = "strNoneItem";
                public const string STR_LBL_PRESET                             = "labelPreset";
                public const string STR_LBL_PATTERN                            = "labelPattern";
                /// <summary>
                /// The preset menu offers create, delete and rename keys; the pattern menu further
                /// down adds start and stop record keys to the same three actions.
                /// </summary>
                public const string STR_MENU_ITEM_CREATE_PRESET                = "menuItemCreatePreset";
                public const string STR_MENU_ITEM_DELETE_PRESET                = "menuItemDeletePreset";
                public const string STR_MENU_ITEM_RENAME_PRESET                = "menuItemRenamePreset";
                public const string STR_LBL_TOURS                              = "labelTours";
                public const string STR_BTN_NEW_TOUR                           = "buttonNewTour";
                public const string STR_BTN_DELETE_TOUR                        = "buttonDeleteTour";
                public const string STR_GRP_TOUR_CONFIG                        = "groupBoxTourConfig";
                public const string STR_LBL_DWELL_TIME                         = "labelDwellTime";
                public const string STR_BTN_SAVE                               = "buttonSave";
                public const string STR_BTN_CLOSE                              = "buttonClose";
                public const string STR_LBL_PRESET_TOURING_MNG                 = "labelPresetTouringMng";
                public const string STR_PRESET                                 = "strPreset";
                public const string STR_TOUR_DEFAULT_NAME                      = "strTourDefaultName";
                /// <summary>
                /// Message keys come in pairs, a CONTENT key for the body text followed by a TITLE
                /// key, for four actions: delete tour, save pattern, delete pattern and record
                /// pattern.
                /// </summary>
                public const string STR_MSG_DELETE_TOUR_CONTENT                = "strMsgDeleteTourContent";
                public const string STR_MSG_DELETE_TOUR_TITLE                  = "strMsgDeleteTourTitle";
                public const string STR_PATTERN_DEFAULT_NAME                   = "strPatternDefaultName";
                public const string STR_MSG_SAVE_PATTERN_CONTENT               = "strMsgSavePatternContent";
                public const string STR_MSG_SAVE_PATTERN_TITLE                 = "strMsgSavePatternTitle";
                public const string STR_MSG_DELETE_PATTERN_CONTENT             = "strMsgDeletePatternContent";
                public const string STR_MSG_DELETE_PATTERN_TITLE               = "strMsgDeletePatternTitle";
                public const string STR_MSG_RECORD_PATTERN_CONTENT             = "strMsgRecordPatternContent";
                public const string STR_MSG_RECORD_PATTERN_TITLE               = "strMsgRecordPatternTitle";
                public const string STR_MENU_ITEM_CREATE_PATTERN               = "menuItemCreatePattern";
                public const string STR_MENU_ITEM_START_RECORD_PATTERN         = "menuItemStartRecordPattern";
                public const string STR_MENU_ITEM_STOP_RECORD_PATTERN          = "menuItemStopRecordPattern";
                public const string STR_MENU_ITEM_RENAME_PATTERN               = "menuItemRenamePattern";
                public const string STR_MENU_ITEM_DELETE_PATTERN               = "menuItemDeletePattern";
                /// <summary>
                /// Eighteen tooltip keys follow, each valued strTooltip plus the action; note the
                /// constant abbreviates BTN while the value spells Button in full, so
                /// STR_TOOLTIP_BTN_MANAGE_PRESET is strTooltipButtonManagePreset.
                /// </summary>
                public const string STR_TOOLTIP_ADJUST_SPEED                   = "strTooltipAdjustSpeed";
                public const string STR_TOOLTIP_BTN_MANAGE_PRESET              = "strTooltipButtonManagePreset";
                public const string STR_TOOLTIP_CDR_PATTERN                    = "strTooltipCDRPattern";
                public const string STR_TOOLTIP_CDR_PRESET                     = "strTooltipCDRPreset";
                public const string STR_TOOLTIP_FOCUS_IN                       = "strTooltipFocusIn";
                public const string STR_TOOLTIP_FOCUS_OUT                      = "strTooltipFocusOut";
                /// <summary>
                /// The four diagonal moves use GO_ with a combined direction, such as GO_LEFTUP
                /// valued strTooltipGoLeftUp, while straight moves use PAN_ for left and right and
                /// TILT_ for up and down.
                /// </summary>
                public const string STR_TOOLTIP_GO_LEFTDOWN                    = "strTooltipGoLeftDown";
                public const string STR_TOOLTIP_GO_LEFTUP                      = "strTooltipGoLeftUp";
                public const string STR_TOOLTIP_GO_RIGHTDOWN                   = "strTooltipGoRightDown";
                public const string STR_TOOLTIP_GO_RIGHTUP                     = "strTooltipGoRightUp";
                public const string STR_TOOLTIP_IRIS_CLOSE                     = "strTooltipIrisClose";
                public const string STR_TOOLTIP_IRIS_OPEN                      = "strTooltipIrisOpen";
                public const string STR_TOOLTIP_PAN_LEFT                       = "strTooltipPanLeft";
                public const string STR_TOOLTIP_PAN_RIGHT                      = "strTooltipPanRight";
                public const string STR_TOOLTIP_TILT_UP                        = "strTooltipTiltUp";
                public const string STR_TOOLTIP_TILT_DOWN                      = "strTooltipTiltDown";
                public const string STR_TOOLTIP_ZOOM_IN                        = "strTooltipZoomIn";
                public const string STR_TOOLTIP_ZOOM_OUT                       = "strTooltipZoomOut";

                /// <summary>
                /// aux120 commands: Reset has only a _cmd and _desc key, while the other ten
                /// commands in this group each add one _pam1 key, for example aux120_Mirror_cmd,
                /// aux120_Mirror_pam1 and aux120_Mirror_desc.
                /// </summary>
                public const string AUX120_RESET_CMD                 = "aux120_Reset_cmd";
                public const string AUX120_RESET_DESC                = "aux120_Reset_desc";

                public const string AUX120_SETPOWER_CMD              = "aux120_SetPower_cmd";
                public const string AUX120_SETPOWER_PAM1             = "aux120_SetPower_pam1";
                public const string AUX120_SETPOWER_DESC             = "aux120_SetPower_desc";

                public const string AUX120_CHANGEID_CMD              = "aux120_ChangeID_cmd";
                public const string AUX120_CHANGEID_PAM1             = "aux120_ChangeID_pam1";
                public const string AUX120_CHANGEID_DESC             = "aux120_ChangeID_desc";

                public const string AUX120_MIRROR_CMD                = "aux120_Mirror_cmd";
                public const string AUX120_MIRROR_PAM1               = "aux120_Mirror_pam1";
                public const string AUX120_MIRROR_DESC               = "aux120_Mirror_desc";

                public const string AUX120_BRIGHTNESS_CMD            = "aux120_Brightness_cmd";
                public const string AUX120_BRIGHTNESS_PAM1           = "aux120_Brightness_pam1";
                public const string AUX120_BRIGHTNESS_DESC           = "aux120_Brightness_desc";

                public const string AUX120_COLORMODE_CMD             = "aux120_ColorMode_cmd";
                public const string AUX120_COLORMODE_PAM1            = "aux120_ColorMode_pam1";
                public const string AUX120_COLORMODE_DESC            = "aux120_ColorMode_desc";

                public const string AUX120_SHARPNESS_CMD             = "aux120_Sharpness_cmd";
                public const string AUX120_SHARPNESS_PAM1            = "aux120_Sharpness_pam1";
                public const string AUX120_SHARPNESS_DESC            = "aux120_Sharpness_desc";

                public const string AUX120_FOSD_CMD                  = "aux120_Fosd_cmd";
                public const string AUX120_FOSD_PAM1                 = "aux120_Fosd_pam1";
                public const string AUX120_FOSD_DESC                 = "aux120_Fosd_desc";

                public const string AUX120_ZOOM_CMD                  = "aux120_Zoom_cmd";
                public const string AUX120_ZOOM_PAM1                 = "aux120_Zoom_pam1";
                public const string AUX120_ZOOM_DESC                 = "aux120_Zoom_desc";

                public const string AUX120_SETPRESET_CMD             = "aux120_SetPreset_cmd";
                public const string AUX120_SETPRESET_PAM1            = "aux120_SetPreset_pam1";
                public const string AUX120_SETPRESET_DESC            = "aux120_SetPreset_desc";

                public const string AUX120_LOADPRESET_CMD            = "aux120_LoadPreset_cmd";
                public const string AUX120_LOADPRESET_PAM1           = "aux120_LoadPreset_pam1";
                public const string AUX120_LOADPRESET_DESC           = "aux120_LoadPreset_desc";

                /// <summary>
                /// The aux220 group holds a single command, Zoom, with the same cmd, pam1 and desc
                /// triple as the aux120 Zoom keys but under its own prefix.
                /// </summary>
                public const string AUX220_ZOOM_CMD                  = "aux220_Zoom_cmd";
                public const string AUX220_ZOOM_PAM1                 = "aux220_Zoom_pam1";
                public const string AUX220_ZOOM_DESC                 = "aux220_Zoom_desc";

                /// <summary>
                /// In the auxSD group the parameter number varies by command: SetPreset and
                /// LoadPreset use _pam1, the gain, white balance, digital zoom and shutter commands
                /// use only _pam2, and the two IR filter commands use both.
                /// </summary>
                public const string AUXSD_SETPRESET_CMD              = "auxSD_SetPreset_cmd";
                public const string AUXSD_SETPRESET_PAM1             = "auxSD_SetPreset_pam1";
                public const string AUXSD_SETPRESET_DESC             = "auxSD_SetPreset_desc";

                public const string AUXSD_LOADPRESET_CMD             = "auxSD_LoadPreset_cmd";
                public const string AUXSD_LOADPRESET_PAM1            = "auxSD_LoadPreset_pam1";
                public const string AUXSD_LOADPRESET_DESC            = "auxSD_LoadPreset_desc";

                /// <summary>
                /// SetDefault has no parameter key at all, the same shape as aux120 Reset, auxPana
                /// HomePosition and the auxBosch ShowOSD and ShowVER commands.
                /// </summary>
                public const string AUXSD_SETDEFAULT_CMD             = "auxSD_SetDefault_cmd";
                public const string AUXSD_SETDEFAULT_DESC            = "auxSD_SetDefault_desc";

                /// <summary>
                /// Only a _pam2 key exists for RGain, and likewise for the four commands after it,
                /// so no _pam1 constant is declared for them here.
                /// </summary>
                public const string AUXSD_RGAIN_CMD                  = "auxSD_RGain_cmd";
                public const string AUXSD_RGAIN_PAM2                 = "auxSD_RGain_pam2";
                public const string AUXSD_RGAIN_DESC                 = "auxSD_RGain_desc";

                public const string AUXSD_BGAIN_CMD                  = "auxSD_BGain_cmd";
                public const string AUXSD_BGAIN_PAM2                 = "auxSD_BGain_pam2";
                public const string AUXSD_BGAIN_DESC                 = "auxSD_BGain_desc";

                public const string AUXSD_AWBMODE_CMD                = "auxSD_AWBMode_cmd";
                public const string AUXSD_AWBMODE_PAM2               = "auxSD_AWBMode_pam2";
                public const string AUXSD_AWBMODE_DESC               = "auxSD_AWBMode_desc";

                public const string AUXSD_SETDIGITALZOOM_CMD         = "auxSD_SetDigitalZoom_cmd";
                public const string AUXSD_SETDIGITALZOOM_PAM2        = "auxSD_SetDigitalZoom_pam2";
                public const string AUXSD_SETDIGITALZOOM_DESC        = "auxSD_SetDigitalZoom_desc";

                public const string AUXSD_SETSHUTTER_CMD             = "auxSD_SetShutter_cmd";
                public const string AUXSD_SETSHUTTER_PAM2            = "auxSD_SetShutter_pam2";
                public const string AUXSD_SETSHUTTER_DESC            = "auxSD_SetShutter_desc";

                /// <summary>
                /// The two IR filter commands are the only ones in this class that carry both a
                /// _pam1 and a _pam2 key.
                /// </summary>
                public const string AUXSD_IRFILTEROFF_CMD            = "auxSD_IRFilterOff_cmd";
                public const string AUXSD_IRFILTEROFF_PAM1           = "auxSD_IRFilterOff_pam1";
                public const string AUXSD_IRFILTEROFF_PAM2           = "auxSD_IRFilterOff_pam2";
                public const string AUXSD_IRFILTEROFF_DESC           = "auxSD_IRFilterOff_desc";

                public const string AUXSD_IRFILTERON_CMD             = "auxSD_IRFilterOn_cmd";
                public const string AUXSD_IRFILTERON_PAM1            = "auxSD_IRFilterOn_pam1";
                public const string AUXSD_IRFILTERON_PAM2            = "auxSD_IRFilterOn_pam2";
                public const string AUXSD_IRFILTERON_DESC            = "auxSD_IRFilterOn_desc";

                /// <summary>
                /// Keys for the auxiliary command dialog itself, as opposed to the per-command
                /// texts above and below; the values are used exactly as spelled, including
                /// frmAuxTittle.
                /// </summary>
                public const string STR_FRM_AUX_TITTLE               = "frmAuxTittle";
                public const string STR_LBL_AUX_CMD                  = "labelAuxCmd";
                /// <summary>
                /// The value is the designer-style name groupBox1, so any lookup through this
                /// constant matches an entry named groupBox1, not one named after the description.
                /// </summary>
                public const string STR_GRB_AUX_DESCRIPTION          = "groupBox1";
                public const string STR_BTN_AUX_EXEC                 = "buttonAuxExec";
                public const string STR_BTN_AUX_CLOSE                = "buttonAuxClose";
                /// <summary>
                /// The default parameter label keys are numbered 1 and 2, matching the _pam1 and
                /// _pam2 suffixes used by the command keys.
                /// </summary>
                public const string STR_AUX_PARAM1_DEFAULT           = "labelParam1";
                public const string STR_AUX_PARAM2_DEFAULT           = "labelParam2";

                /// <summary>
                /// auxPana commands: all carry a single _pam1 key except HomePosition, which has
                /// only _cmd and _desc.
                /// </summary>
                public const string AUXPANA_SETPRESET_CMD            = "auxPana_SetPreset_cmd";
                public const string AUXPANA_SETPRESET_PAM1           = "auxPana_SetPreset_pam1";
                public const string AUXPANA_SETPRESET_DESC           = "auxPana_SetPreset_desc";

                public const string AUXPANA_LOADPRESET_CMD           = "auxPana_LoadPreset_cmd";
                public const string AUXPANA_LOADPRESET_PAM1          = "auxPana_LoadPreset_pam1";
                public const string AUXPANA_LOADPRESET_DESC          = "auxPana_LoadPreset_desc";

                public const string AUXPANA_DIGITALFLIP_CMD          = "auxPana_DigitalFlip_cmd";
                public const string AUXPANA_DIGITALFLIP_PAM1         = "auxPana_DigitalFlip_pam1";
                public const string AUXPANA_DIGITALFLIP_DESC         = "auxPana_DigitalFlip_desc";

                public const string AUXPANA_HOMEPOSITION_CMD         = "auxPana_HomePosition_cmd";
                public const string AUXPANA_HOMEPOSITION_DESC        = "auxPana_HomePosition_desc";

                public const string AUXPANA_DISPLAYID_CMD            = "auxPana_DisplayID_cmd";
                public const string AUXPANA_DISPLAYID_PAM1           = "auxPana_DisplayID_pam1";
                public const string AUXPANA_DISPLAYID_DESC           = "auxPana_DisplayID_desc";

                public const string AUXPANA_SETDIGITALZOOM_CMD       = "auxPana_SetDigitalZoom_cmd";
                public const string AUXPANA_SETDIGITALZOOM_PAM1      = "auxPana_SetDigitalZoom_pam1";
                public const string AUXPANA_SETDIGITALZOOM_DESC      = "auxPana_SetDigitalZoom_desc";

                public const string AUXPANA_GAINCONTROL_CMD          = "auxPana_GainControl_cmd";
                public const string AUXPANA_GAINCONTROL_PAM1         = "auxPana_GainControl_pam1";
                public const string AUXPANA_GAINCONTROL_DESC         = "auxPana_GainControl_desc";

                public const string AUXPANA_CLEANING_CMD             = "auxPana_Cleaning_cmd";
                public const string AUXPANA_CLEANING_PAM1            = "auxPana_Cleaning_pam1";
                public const string AUXPANA_CLEANING_DESC            = "auxPana_Cleaning_desc";

                /// <summary>
                /// Thirteen extended command label keys share the strPtzExtCmd prefix, and their
                /// values keep mixed casing such as strPtzExtCmdAutoPtn, strPtzExtCmdPStart,
                /// strPtzExtCmdRunP and strPtzExtCmdAFocus, which must be matched exactly.
                /// </summary>
                public const string STR_PTZEXTCMD_POWER              = "strPtzExtCmdPower";
                public const string STR_PTZEXTCMD_AUX                = "strPtzExtCmdAux";
                public const string STR_PTZEXTCMD_POINT1             = "strPtzExtCmdPoint1";
                public const string STR_PTZEXTCMD_POINT2             = "strPtzExtCmdPoint2";
                public const string STR_PTZEXTCMD_AUTOPAN            = "strPtzExtCmdAutoPan";
                public const string STR_PTZEXTCMD_AUTOPTN            = "strPtzExtCmdAutoPtn";
                public const string STR_PTZEXTCMD_PSTART             = "strPtzExtCmdPStart";
                public const string STR_PTZEXTCMD_PEND               = "strPtzExtCmdPEnd";
                public const string STR_PTZEXTCMD_RUNP               = "strPtzExtCmdRunP";
                public const string STR_PTZEXTCMD_AUTO               = "strPtzExtCmdAuto";
                public const string STR_PTZEXTCMD_PAN                = "strPtzExtCmdPan";
                public const string STR_PTZEXTCMD_DEL                = "strPtzExtCmdDel";
                public const string STR_PTZEXTCMD_AFOCUS             = "strPtzExtCmdAFocus";
                /// <summary>
                /// These two preset keys sit after the extended command labels but use the shorter
                /// strPtz prefix rather than strPtzExtCmd.
                /// </summary>
                public const string STR_PTZ_PRESETNAME_EXIST         = "strPtzPresetNameExist";
                public const string STR_PTZ_RENAME_PRESET            = "strPtzRenamePreset";

                /// <summary>
                /// auxBosch commands: ShowOSD and ShowVER have no parameter key, while Scan and
                /// LockCMD each add one _pam1 key; the LockCMD values keep the uppercase CMD inside
                /// the command name before the _cmd suffix.
                /// </summary>
                public const string AUXBOSCH_SHOWOSD_CMD             = "auxBosch_ShowOSD_cmd";
                public const string AUXBOSCH_SHOWOSD_DESC            = "auxBosch_ShowOSD_desc";

                public const string AUXBOSCH_SCAN_CMD                = "auxBosch_Scan_cmd";
                public const string AUXBOSCH_SCAN_PAM1               = "auxBosch_Scan_pam1";
                public const string AUXBOSCH_SCAN_DESC               = "auxBosch_Scan_desc";

                public const string AUXBOSCH_LOCKCMD_CMD             = "auxBosch_LockCMD_cmd";
                public const string AUXBOSCH_LOCKCMD_PAM1            = "auxBosch_LockCMD_pam1";
                public const string AUXBOSCH_LOCKCMD_DESC            = "auxBosch_LockCMD_desc";

                public const string AUXBOSCH_SHOWVER_CMD             = "auxBosch_ShowVER_cmd";
                public const string AUXBOSCH_SHOWVER_DESC            = "auxBosch_ShowVER_desc";
            }
        }
    }
}
