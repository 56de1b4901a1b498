using System;
using System.Collections.Generic;
using System.Drawing;

namespace Resources
{
    public class GRAPHIC_RESOURCES
    {
        #region Colors
        /// <summary>
        /// Standard background color throught the entire application
        /// </summary>
        public static readonly Color BG_COLOR = Color.FromArgb(83, 88, 94);
        /// <summary>
        /// Color of Tab Strip used to make tabs
        /// </summary>
        public static readonly Color TAB_COLOR = Color.Silver;
        /// <summary>
        /// The alpha of 255 makes this colour fully opaque, so it cannot make anything see-through
        /// by blending; any transparency has to come from code that treats this exact RGB value as
        /// a key colour. The value is pure green, so ToArgb() returns 0xFF00FF00 (-16711936). In
        /// System.Drawing, == and Equals on Color compare the name and known-colour state as well
        /// as the ARGB value, so this value is not == Color.Lime even though both are 0xFF00FF00.
        /// Compare with ToArgb() when matching it against pixels or other colours. Color is a
        /// struct and cannot be const, so this is static readonly and is set when the type is first
        /// used, unlike the string constants below.
        /// </summary>
        public static readonly Color WATERMARK_TRANSPARENT_COLOR = Color.FromArgb(255, 0, 255, 0);
        #endregion

        #region SPLASH AND LOGOS
        /// <summary>
        /// Embedded Resource for watermark image in general
        /// </summary>
        public const String WATERMARK_IMAGE = "Resources.Graphic_Resources.Watermark.watermark.bmp";
        /// <summary>
        /// Embedded Resource for splash image used by server
        /// </summary>
        public const String SPLASH_IMAGE_SERVER = "Resources.Graphic_Resources.Splash_Server.jpg";
        /// <summary>
        /// Embedded Resource for splash image used by remote
        /// </summary>
        public const String SPLASH_IMAGE_REMOTE = "Resources.Graphic_Resources.Splash_Remote.jpg";
        /// <summary>
        /// Embedded Resource for lanmetec logo image used by server
        /// </summary>
        public const String LOGO_IMAGE_SERVER = "Resources.Graphic_Resources.Logo_Server.png";
        /// <summary>
        /// Embedded Resource for lanmetec logo image used by remote
        /// </summary>
        public const String LOGO_IMAGE_REMOTE = "Resources.Graphic_Resources.Logo_Remote.png";
        #endregion

        #region RIGHT_SIDE_PANEL
        /// <summary>
        /// Embedded Resource for LANMETEC logo image used in Right Side Panel
        /// </summary>
        public const String RSP_LOGO_IMAGE = "Resources.Graphic_Resources.Right_Side_Panel.Shared.pelbetro_logo.png";
        /// <summary>
        /// Embedded Resource for Logout Button image used in servers
        /// </summary>
        public const String BTN_RSP_LOGOUT_NORMAL = "Resources.Graphic_Resources.Right_Side_Panel.Server.logout1.png";
        /// <summary>
        /// Embedded Resource for Logout Button image used in servers
        /// </summary>
        public const String BTN_RSP_LOGOUT_OVER = "Resources.Graphic_Resources.Right_Side_Panel.Server.logout2.png";
        /// <summary>
        /// Embedded Resource for Logout Button image used in servers
        /// </summary>
        public const String BTN_RSP_LOGOUT_PRESSED = "Resources.Graphic_Resources.Right_Side_Panel.Server.logout3.png";
        /// <summary>
        /// Embedded Resource for Logout Button image used in servers
        /// </summary>
        public const String BTN_RSP_LOGOUT_DISABLED = "Resources.Graphic_Resources.Right_Side_Panel.Server.logout4.png";

        /// <summary>
        /// Embedded Resource for Panic Button image used in servers
        /// </summary>
        public const String BTN_RSP_PANIC_NORMAL = "Resources.Graphic_Resources.Right_Side_Panel.Server.panic1.png";
        /// <summary>
        /// Embedded Resource for Panic Button image used in servers
        /// </summary>
        public const String BTN_RSP_PANIC_OVER = "Resources.Graphic_Resources.Right_Side_Panel.Server.panic2.png";
        /// <summary>
        /// Embedded Resource for Panic Button image used in servers
        /// </summary>
        public const String BTN_RSP_PANIC_PRESSED = "Resources.Graphic_Resources.Right_Side_Panel.Server.panic3.png";
        /// <summary>
        /// Embedded Resource for Panic Button image used in servers
        /// </summary>
        public const String BTN_RSP_PANIC_DISABLED = "Resources.Graphic_Resources.Right_Side_Panel.Server.panic4.png";

        /// <summary>
        /// Embedded Resource for Live Mode Button image used in servers
        /// </summary>
        public const String BTN_RSP_LIVE_MODE_NORMAL = "Resources.Graphic_Resources.Right_Side_Panel.Shared.live1.png";
        /// <summary>
        /// Embedded Resource for Live Mode Button image used in servers
        /// </summary>
        public const String BTN_RSP_LIVE_MODE_OVER = "Resources.Graphic_Resources.Right_Side_Panel.Shared.live2.png";
        /// <summary>
        /// Embedded Resource for Live Mode Button image used in servers
        /// </summary>
        public const String BTN_RSP_LIVE_MODE_PRESSED = "Resources.Graphic_Resources.Right_Side_Panel.Shared.live3.png";
        /// <summary>
        /// Embedded Resource for Live Mode Button image used in servers
        /// </summary>
        public const String BTN_RSP_LIVE_MODE_DISABLED = "Resources.Graphic_Resources.Right_Side_Panel.Shared.live4.png";

        /// <summary>
        /// Embedded Resource for Search Mode Button image used in servers
        /// </summary>
        public const String BTN_RSP_SEARCH_MODE_NORMAL = "Resources.Graphic_Resources.Right_Side_Panel.Shared.search1.png";
        /// <summary>
        /// Embedded Resource for Search Mode Button image used in servers
        /// </summary>
        public const String BTN_RSP_SEARCH_MODE_OVER = "Resources.Graphic_Resources.Right_Side_Panel.Shared.search2.png";
        /// <summary>
        /// Embedded Resource for Search Mode Button image used in servers
        /// </summary>
        public const String BTN_RSP_SEARCH_MODE_PRESSED = "Resources.Graphic_Resources.Right_Side_Panel.Shared.search3.png";
        /// <summary>
        /// Embedded Resource for Search Mode Button image used in servers
        /// </summary>
        public const String BTN_RSP_SEARCH_MODE_DISABLED = "Resources.Graphic_Resources.Right_Side_Panel.Shared.search4.png";

        /// <summary>
        /// Embedded Resource for Setup Mode Button image used in servers
        /// </summary>
        public const String BTN_RSP_SETUP_MODE_NORMAL = "Resources.Graphic_Resources.Right_Side_Panel.Shared.setup1.png";
        /// <summary>
        /// Embedded Resource for Setup Mode Button image used in servers
        /// </summary>
        public const String BTN_RSP_SETUP_MODE_OVER = "Resources.Graphic_Resources.Right_Side_Panel.Shared.setup2.png";
        /// <summary>
        /// Embedded Resource for Setup Mode Button image used in servers
        /// </summary>
        public const String BTN_RSP_SETUP_MODE_PRESSED = "Resources.Graphic_Resources.Right_Side_Panel.Shared.setup3.png";
        /// <summary>
        /// Embedded Resource for Setup Mode Button image used in servers
        /// </summary>
        public const String BTN_RSP_SETUP_MODE_DISABLED = "Resources.Graphic_Resources.Right_Side_Panel.Shared.setup4.png";

        /// <summary>
        /// Embedded Resource for Connections Mode Button image used in remotes
        /// </summary>
        public const String BTN_RSP_CONNECTIONS_MODE_NORMAL = "Resources.Graphic_Resources.Right_Side_Panel.Remote.connections1.png";
        /// <summary>
        /// Embedded Resource for Connections Mode Button image used in remotes
        /// </summary>
        public const String BTN_RSP_CONNECTIONS_MODE_OVER = "Resources.Graphic_Resources.Right_Side_Panel.Remote.connections2.png";
        /// <summary>
        /// Embedded Resource for Connections Mode Button image used in remotes
        /// </summary>
        public const String BTN_RSP_CONNECTIONS_MODE_PRESSED = "Resources.Graphic_Resources.Right_Side_Panel.Remote.connections3.png";
        /// <summary>
        /// Embedded Resource for Connections Mode Button image used in remotes
        /// </summary>
        public const String BTN_RSP_CONNECTIONS_MODE_DISABLED = "Resources.Graphic_Resources.Right_Side_Panel.Remote.connections4.png";

        /// <summary>
        /// Embedded Resource for Power Button image used in remotes
        /// </summary>
        public const String BTN_RSP_POWER_NORMAL = "Resources.Graphic_Resources.Right_Side_Panel.Shared.power1.png";
        /// <summary>
        /// Embedded Resource for Power Button image used in remotes
        /// </summary>
        public const String BTN_RSP_POWER_OVER = "Resources.Graphic_Resources.Right_Side_Panel.Shared.power2.png";
        /// <summary>
        /// Embedded Resource for Power Button image used in remotes
        /// </summary>
        public const String BTN_RSP_POWER_PRESSED = "Resources.Graphic_Resources.Right_Side_Panel.Shared.power3.png";
        /// <summary>
        /// Embedded Resource for Power Button image used in remotes
        /// </summary>
        public const String BTN_RSP_POWER_DISABLED = "Resources.Graphic_Resources.Right_Side_Panel.Shared.power4.png";

        /// <summary>
        /// Embedded Resource for PACP Button image used in servers
        /// </summary>
        public const String BTN_RSP_PACP_NORMAL = "Resources.Graphic_Resources.Right_Side_Panel.Server.PAC_parser1.png";
        /// <summary>
        /// Embedded Resource for PACP Button image used in servers
        /// </summary>
        public const String BTN_RSP_PACP_OVER = "Resources.Graphic_Resources.Right_Side_Panel.Server.PAC_parser2.png";
        /// <summary>
        /// Embedded Resource for PACP Button image used in servers
        /// </summary>
        public const String BTN_RSP_PACP_PRESSED = "Resources.Graphic_Resources.Right_Side_Panel.Server.PAC_parser3.png";
        /// <summary>
        /// Embedded Resource for PACP Button image used in servers
        /// </summary>
        public const String BTN_RSP_PACP_DISABLED = "Resources.Graphic_Resources.Right_Side_Panel.Server.PAC_parser4.png";

        /// <summary>
        /// Embedded Resource for PACDM Button image used in servers
        /// </summary>
        public const String BTN_RSP_PACDM_NORMAL = "Resources.Graphic_Resources.Right_Side_Panel.Shared.PAC1.png";
        /// <summary>
        /// Embedded Resource for PACDM Button image used in servers
        /// </summary>
        public const String BTN_RSP_PACDM_OVER = "Resources.Graphic_Resources.Right_Side_Panel.Shared.PAC2.png";
        /// <summary>
        /// Embedded Resource for PACDM Button image used in servers
        /// </summary>
        public const String BTN_RSP_PACDM_PRESSED = "Resources.Graphic_Resources.Right_Side_Panel.Shared.PAC3.png";
        /// <summary>
        /// Embedded Resource for PACDM Button image used in servers
        /// </summary>
        public const String BTN_RSP_PACDM_DISABLED = "Resources.Graphic_Resources.Right_Side_Panel.Shared.PAC4.png";
        #endregion

        #region MAIN_PANEL
        #region DISPLAY_LAYOUTS
        /// <summary>
        /// Embedded Resource for EMAP Button image in servers
        /// </summary>
        public const String BTN_EMAP_NORMAL = "Resources.Graphic_Resources.Main_Panel.Server.Live_Mode.emap1.png";
        /// <summary>
        /// Embedded Resource for EMAP Button image in servers
        /// </summary>
        public const String BTN_EMAP_OVER = "Resources.Graphic_Resources.Main_Panel.Server.Live_Mode.emap2.png";
        /// <summary>
        /// Embedded Resource for EMAP Button image in servers
        /// </summary>
        public const String BTN_EMAP_PRESSED = "Resources.Graphic_Resources.Main_Panel.Server.Live_Mode.emap3.png";
        /// <summary>
        /// Embedded Resource for EMAP Button image in servers
        /// </summary>
        public const String BTN_EMAP_DISABLED = "Resources.Graphic_Resources.Main_Panel.Server.Live_Mode.emap4.png";

        /// <summary>
        /// Embedded Resource for Manage Channels Button image in remotes
        /// </summary>
        public const String BTN_MANAGE_CHANNELS_NORMAL = "Resources.Graphic_Resources.Main_Panel.Remote.manage_channels1.png";
        /// <summary>
        /// Embedded Resource for Manage Channels Button image in remotes
        /// </summary>
        public const String BTN_MANAGE_CHANNELS_OVER = "Resources.Graphic_Resources.Main_Panel.Remote.manage_channels2.png";
        /// <summary>
        /// Embedded Resource for Manage Channels Button image in remotes
        /// </summary>
        public const String BTN_MANAGE_CHANNELS_PRESSED = "Resources.Graphic_Resources.Main_Panel.Remote.manage_channels3.png";
        /// <summary>
        /// Embedded Resource for Manage Channels Button image in remotes
        /// </summary>
        public const String BTN_MANAGE_CHANNELS_DISABLED = "Resources.Graphic_Resources.Main_Panel.Remote.manage_channels4.png";

        /// <summary>
        /// Embedded Resource for Color Button image in search mode
        /// </summary>
        public const String BTN_COLOR_NORMAL = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Backup.color1.png";
        /// <summary>
        /// Embedded Resource for Color Button image in search mode
        /// </summary>
        public const String BTN_COLOR_OVER = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Backup.color2.png";
        /// <summary>
        /// Embedded Resource for Color Button image in search mode
        /// </summary>
        public const String BTN_COLOR_PRESSED = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Backup.color3.png";
        /// <summary>
        /// Embedded Resource for Color Button image in search mode
        /// </summary>
        public const String BTN_COLOR_DISABLED = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Backup.color4.png";

        /// <summary>
        /// Embedded Resource for Font Button image in search mode
        /// </summary>
        public const String BTN_FONT_NORMAL = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Backup.font1.png";
        /// <summary>
        /// Embedded Resource for Font Button image in search mode
        /// </summary>
        public const String BTN_FONT_OVER = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Backup.font2.png";
        /// <summary>
        /// Embedded Resource for Font Button image in search mode
        /// </summary>
        public const String BTN_FONT_PRESSED = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Backup.font3.png";
        /// <summary>
        /// Embedded Resource for Font Button image in search mode
        /// </summary>
        public const String BTN_FONT_DISABLED = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Backup.font4.png";

        /// <summary>
        /// Embedded Resource for File Button image in search mode
        /// </summary>
        public const String BTN_FILE_NORMAL = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Backup.file1.png";
        /// <summary>
        /// Embedded Resource for File Button image in search mode
        /// </summary>
        public const String BTN_FILE_OVER = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Backup.file2.png";
        /// <summary>
        /// Embedded Resource for File Button image in search mode
        /// </summary>
        public const String BTN_FILE_PRESSED = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Backup.file3.png";
        /// <summary>
        /// Embedded Resource for File Button image in search mode
        /// </summary>
        public const String BTN_FILE_DISABLED = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Backup.file4.png";

        /// <summary>
        /// Embedded Resource for Hide Button image in search mode
        /// </summary>
        public const String BTN_HIDE_NORMAL = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Backup.hide1.png";
        /// <summary>
        /// Embedded Resource for Hide Button image in search mode
        /// </summary>
        public const String BTN_HIDE_OVER = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Backup.hide2.png";
        /// <summary>
        /// Embedded Resource for Hide Button image in search mode
        /// </summary>
        public const String BTN_HIDE_PRESSED = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Backup.hide3.png";
        /// <summary>
        /// Embedded Resource for Hide Button image in search mode
        /// </summary>
        public const String BTN_HIDE_DISABLED = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Backup.hide4.png";

        /// <summary>
        /// Embedded Resource for Print Button image in search mode
        /// </summary>
        public const String BTN_PRINT_NORMAL = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Backup.print1.png";
        /// <summary>
        /// Embedded Resource for Print Button image in search mode
        /// </summary>
        public const String BTN_PRINT_OVER = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Backup.print2.png";
        /// <summary>
        /// Embedded Resource for Print Button image in search mode
        /// </summary>
        public const String BTN_PRINT_PRESSED = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Backup.print3.png";
        /// <summary>
        /// Embedded Resource for Print Button image in search mode
        /// </summary>
        public const String BTN_PRINT_DISABLED = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Backup.print4.png";

        /// <summary>
        /// Embedded Resource for Save (small) Button image in search mode
        /// </summary>
        public const String BTN_SAVE_SMALL_NORMAL = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Backup.save_small1.png";
        /// <summary>
        /// Embedded Resource for Save (small) Button image in search mode
        /// </summary>
        public const String BTN_SAVE_SMALL_OVER = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Backup.save_small2.png";
        /// <summary>
        /// Embedded Resource for Save (small) Button image in search mode
        /// </summary>
        public const String BTN_SAVE_SMALL_PRESSED = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Backup.save_small3.png";
        /// <summary>
        /// Embedded Resource for Save (small) Button image in search mode
        /// </summary>
        public const String BTN_SAVE_SMALL_DISABLED = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Backup.save_small4.png";

        /// <summary>
        /// Embedded Resource for Settings Button image in search mode
        /// </summary>
        public const String BTN_SETTINGS_NORMAL = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Backup.settings1.png";
        /// <summary>
        /// Embedded Resource for Settings Button image in search mode
        /// </summary>
        public const String BTN_SETTINGS_OVER = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Backup.settings2.png";
        /// <summary>
        /// Embedded Resource for Settings Button image in search mode
        /// </summary>
        public const String BTN_SETTINGS_PRESSED = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Backup.settings3.png";
        /// <summary>
        /// Embedded Resource for Settings Button image in search mode
        /// </summary>
        public const String BTN_SETTINGS_DISABLED = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Backup.settings4.png";

        /// <summary>
        /// Embedded Resource for Start Button image in search mode
        /// </summary>
        public const String BTN_START_NORMAL = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Backup.start1.png";
        /// <summary>
        /// Embedded Resource for Start Button image in search mode
        /// </summary>
        public const String BTN_START_OVER = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Backup.start2.png";
        /// <summary>
        /// Embedded Resource for Start Button image in search mode
        /// </summary>
        public const String BTN_START_PRESSED = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Backup.start3.png";
        /// <summary>
        /// Embedded Resource for Start Button image in search mode
        /// </summary>
        public const String BTN_START_DISABLED = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Backup.start4.png";

        /// <summary>
        /// Embedded Resource for Stop Button image in search mode
        /// </summary>
        public const String BTN_STOP_NORMAL = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Backup.stop1.png";
        /// <summary>
        /// Embedded Resource for Stop Button image in search mode
        /// </summary>
        public const String BTN_STOP_OVER = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Backup.stop2.png";
        /// <summary>
        /// Embedded Resource for Stop Button image in search mode
        /// </summary>
        public const String BTN_STOP_PRESSED = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Backup.stop3.png";
        /// <summary>
        /// Embedded Resource for Stop Button image in search mode
        /// </summary>
        public const String BTN_STOP_DISABLED = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Backup.stop4.png";



        /// <summary>
        /// Embedded Resource for Individual search button normal state
        /// in Playback Mode
        /// </summary>
        public const String BTN_INDIVIDUAL_SEARCH_NORMAL = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Playback.b_individual_search.jpg";
        /// <summary>
        /// Embedded Resource for Individual search button mouse over state
        /// in Playback Mode
        /// </summary>
        public const String BTN_INDIVIDUAL_SEARCH_OVER = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Playback.b_individual_search_over.jpg";
        /// <summary>
        /// Embedded Resource for Individual search button pressed state
        /// in Playback Mode
        /// </summary>
        public const String BTN_INDIVIDUAL_SEARCH_PRESSED = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Playback.b_individual_search_down.jpg";
        /// <summary>
        /// Embedded Resource for Individual search button disabled state
        /// in Playback Mode
        /// </summary>
        public const String BTN_INDIVIDUAL_SEARCH_DISABLED = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Playback.b_individual_search_overdown.jpg";

        /// <summary>
        /// Embedded Resource for Key frames only button normal state
        /// in Playback Mode
        /// </summary>
        public const String BTN_KEY_FRAMES_ONLY_NORMAL = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Playback.b_keyframes_only.jpg";
        /// <summary>
        /// Embedded Resource for Key frames only button mouse over state
        /// in Playback Mode
        /// </summary>
        public const String BTN_KEY_FRAMES_ONLY_OVER = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Playback.b_keyframes_only_over.jpg";
        /// <summary>
        /// Embedded Resource for Key frames only button pressed state
        /// in Playback Mode
        /// </summary>
        public const String BTN_KEY_FRAMES_ONLY_PRESSED = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Playback.b_keyframes_only_down.jpg";
        /// <summary>
        /// Embedded Resource for Key frames only button disabled state
        /// in Playback Mode
        /// </summary>
        public const String BTN_KEY_FRAMES_ONLY_DISABLED = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Playback.b_keyframes_only_overdown.jpg";

        /// <summary>
        /// Embedded Resource for Real time playback normal state
        /// in Playback Mode
        /// </summary>
        public const String BTN_REAL_TIME_PLAYBACK_NORMAL = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Playback.b_real_time_playback.jpg";
        /// <summary>
        /// Embedded Resource for Real time playback mouse over state
        /// in Playback Mode
        /// </summary>
        public const String BTN_REAL_TIME_PLAYBACK_OVER = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Playback.b_real_time_playback_over.jpg";
        /// <summary>
        /// Embedded Resource for Real time playback pressed state
        /// in Playback Mode
        /// </summary>
        public const String BTN_REAL_TIME_PLAYBACK_PRESSED = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Playback.b_real_time_playback_down.jpg";
        /// <summary>
        /// Embedded Resource for Real time playback disabled state
        /// in Playback Mode
        /// </summary>
        public const String BTN_REAL_TIME_PLAYBACK_DISABLED = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Playback.b_real_time_playback_overdown.jpg";

        /// <summary>
        /// Embedded Resource for First recorded day button of calendar
        /// in search mode
        /// </summary>
        public const String BTN_CALENDAR_FIRST_RECORDED_DAY = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Playback.calendar_left2.jpg";
        /// <summary>
        /// Embedded Resource for Last recorded day button of calendar
        /// in search mode
        /// </summary>
        public const String BTN_CALENDAR_LAST_RECORDED_DAY = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Playback.calendar_right2.jpg";


        /// <summary>
        /// Embedded Resource for Stop (normal) Button image in Playback mode
        /// </summary>
        public const String BTN_PLAYBACK_STOP_NORMAL = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Playback.b_sqpb_stop.jpg";
        /// <summary>
        /// Embedded Resource for Stop (over) Button image in Playback mode
        /// </summary>
        public const String BTN_PLAYBACK_STOP_OVER = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Playback.b_sqpb_stop_over.jpg";
        /// <summary>
        /// Embedded Resource for Stop (pressed) Button image in Playback mode
        /// </summary>
        public const String BTN_PLAYBACK_STOP_PRESSED = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Playback.b_sqpb_stop_down.jpg";
        /// <summary>
        /// Embedded Resource for Stop (disabled) Button image in Playback mode
        /// </summary>
        public const String BTN_PLAYBACK_STOP_DISABLED = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Playback.b_sqpb_stop_overdown.jpg";

        /// <summary>
        /// Embedded Resource for Play (forward) (normal) Button image in Playback mode
        /// </summary>
        public const String BTN_PLAYBACK_PLAY_FW_NORMAL = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Playback.b_sqpb_right.jpg";
        /// <summary>
        /// Embedded Resource for Play (forward) (over) Button image in Playback mode
        /// </summary>
        public const String BTN_PLAYBACK_PLAY_FW_OVER = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Playback.b_sqpb_right_over.jpg";
        /// <summary>
        /// Embedded Resource for Play (forward) (pressed) Button image in Playback mode
        /// </summary>
        public const String BTN_PLAYBACK_PLAY_FW_PRESSED = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Playback.b_sqpb_right_down.jpg";
        /// <summary>
        /// Embedded Resource for Play (forward) (disabled) Button image in Playback mode
        /// </summary>
        public const String BTN_PLAYBACK_PLAY_FW_DISABLED = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Playback.b_sqpb_right_overdown.jpg";

        /// <summary>
        /// Embedded Resource for Pause / Step (forward) (normal) Button image in Playback mode
        /// </summary>
        public const String BTN_PLAYBACK_STEP_FW_NORMAL = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Playback.b_sqpb_right1.jpg";
        /// <summary>
        /// Embedded Resource for Pause / Step (forward) (over) Button image in Playback mode
        /// </summary>
        public const String BTN_PLAYBACK_STEP_FW_OVER = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Playback.b_sqpb_right1_over.jpg";
        /// <summary>
        /// Embedded Resource for Pause / Step (forward) (pressed) Button image in Playback mode
        /// </summary>
        public const String BTN_PLAYBACK_STEP_FW_PRESSED = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Playback.b_sqpb_right1_down.jpg";
        /// <summary>
        /// Embedded Resource for Pause / Step (forward) (disabled) Button image in Playback mode
        /// </summary>
        public const String BTN_PLAYBACK_STEP_FW_DISABLED = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Playback.b_sqpb_right1_overdown.jpg";

        /// <summary>
        /// Embedded Resource for End (forward) (normal) Button image in Playback mode
        /// </summary>
        public const String BTN_PLAYBACK_END_FW_NORMAL = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Playback.b_sqpb_right2.jpg";
        /// <summary>
        /// Embedded Resource for End (forward) (over) Button image in Playback mode
        /// </summary>
        public const String BTN_PLAYBACK_END_FW_OVER = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Playback.b_sqpb_right2_over.jpg";
        /// <summary>
        /// Embedded Resource for End (forward) (pressed) Button image in Playback mode
        /// </summary>
        public const String BTN_PLAYBACK_END_FW_PRESSED = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Playback.b_sqpb_right2_down.jpg";
        /// <summary>
        /// Embedded Resource for End (forward) (disabled) Button image in Playback mode
        /// </summary>
        public const String BTN_PLAYBACK_END_FW_DISABLED = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Playback.b_sqpb_right2_overdown.jpg";

        /// <summary>
        /// Embedded Resource for Play (backward) (normal) Button image in Playback mode
        /// </summary>
        public const String BTN_PLAYBACK_PLAY_BW_NORMAL = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Playback.b_sqpb_left.jpg";
        /// <summary>
        /// Embedded Resource for Play (backward) (over) Button image in Playback mode
        /// </summary>
        public const String BTN_PLAYBACK_PLAY_BW_OVER = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Playback.b_sqpb_left_over.jpg";
        /// <summary>
        /// Embedded Resource for Play (backward) (pressed) Button image in Playback mode
        /// </summary>
        public const String BTN_PLAYBACK_PLAY_BW_PRESSED = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Playback.b_sqpb_left_down.jpg";
        /// <summary>
        /// Embedded Resource for Play (backward) (disabled) Button image in Playback mode
        /// </summary>
        public const String BTN_PLAYBACK_PLAY_BW_DISABLED = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Playback.b_sqpb_left_overdown.jpg";

        /// <summary>
        /// Embedded Resource for Pause / Step (backward) (normal) Button image in Playback mode
        /// </summary>
        public const String BTN_PLAYBACK_STEP_BW_NORMAL = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Playback.b_sqpb_left1.jpg";
        /// <summary>
        /// Embedded Resource for Pause / Step (backward) (over) Button image in Playback mode
        /// </summary>
        public const String BTN_PLAYBACK_STEP_BW_OVER = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Playback.b_sqpb_left1_over.jpg";
        /// <summary>
        /// Embedded Resource for Pause / Step (backward) (pressed) Button image in Playback mode
        /// </summary>
        public const String BTN_PLAYBACK_STEP_BW_PRESSED = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Playback.b_sqpb_left1_down.jpg";
        /// <summary>
        /// Embedded Resource for Pause / Step (backward) (disabled) Button image in Playback mode
        /// </summary>
        public const String BTN_PLAYBACK_STEP_BW_DISABLED = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Playback.b_sqpb_left1_overdown.jpg";

        /// <summary>
        /// Embedded Resource for Buttonn *Begining* (backward) (normal) Button image in Playback mode
        /// </summary>
        public const String BTN_PLAYBACK_BEGIN_BW_NORMAL = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Playback.b_sqpb_left2.jpg";
        /// <summary>
        /// Embedded Resource for Buttonn *Begining* (backward) (over) Button image in Playback mode
        /// </summary>
        public const String BTN_PLAYBACK_BEGIN_BW_OVER = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Playback.b_sqpb_left2_over.jpg";
        /// <summary>
        /// Embedded Resource for Buttonn *Begining* (backward) (pressed) Button image in Playback mode
        /// </summary>
        public const String BTN_PLAYBACK_BEGIN_BW_PRESSED = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Playback.b_sqpb_left2_down.jpg";
        /// <summary>
        /// Embedded Resource for Buttonn *Begining* (backward) (disabled) Button image in Playback mode
        /// </summary>
        public const String BTN_PLAYBACK_BEGIN_BW_DISABLED = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Playback.b_sqpb_left2_overdown.jpg";


        /// <summary>
        /// Embedded Resource for Playback Search Mode Stop (normal) button image in search mode
        /// not in play back mode in fact but the next button after backup button
        /// </summary>
        public const String BTN_PLAYBACK_SEARCH_STOP_NORMAL = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Playback.stop1.jpg";
        /// <summary>
        /// Embedded Resource for Playback Search Mode Stop (over) button image in search mode
        /// not in play back mode in fact but the next button after backup button
        /// </summary>
        public const String BTN_PLAYBACK_SEARCH_STOP_OVER = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Playback.stop2.jpg";
        /// <summary>
        /// Embedded Resource for Playback Search Mode Stop (pressed) button image in search mode
        /// not in play back mode in fact but the next button after backup button
        /// </summary>
        public const String BTN_PLAYBACK_SEARCH_STOP_PRESSED = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Playback.stop3.jpg";
        /// <summary>
        /// Embedded Resource for Playback Search Mode Stop (disabled) button image in search mode
        /// not in play back mode in fact but the next button after backup button
        /// </summary>
        public const String BTN_PLAYBACK_SEARCH_STOP_DISABLED = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Playback.stop4.jpg";

        /// <summary>
        /// Embedded Resource for Playback Search Mode Forward (normal) button image in search mode
        /// not in play back mode in fact but the next button after backup button
        /// </summary>
        public const String BTN_PLAYBACK_SEARCH_FW_NORMAL = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Playback.forward1.jpg";
        /// <summary>
        /// Embedded Resource for Playback Search Mode Forward (over) button image in search mode
        /// not in play back mode in fact but the next button after backup button
        /// </summary>
        public const String BTN_PLAYBACK_SEARCH_FW_OVER = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Playback.forward2.jpg";
        /// <summary>
        /// Embedded Resource for Playback Search Mode Forward (pressed) button image in search mode
        /// not in play back mode in fact but the next button after backup button
        /// </summary>
        public const String BTN_PLAYBACK_SEARCH_FW_PRESSED = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Playback.forward3.jpg";
        /// <summary>
        /// Embedded Resource for Playback Search Mode Forward (disabled) button image in search mode
        /// not in play back mode in fact but the next button after backup button
        /// </summary>
        public const String BTN_PLAYBACK_SEARCH_FW_DISABLED = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Playback.forward4.jpg";

        /// <summary>
        /// Embedded Resource for Playback Search Mode Backward (normal) button image in search mode
        /// not in play back mode in fact but the next button after backup button
        /// </summary>
        public const String BTN_PLAYBACK_SEARCH_BW_NORMAL = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Playback.back1.jpg";
        /// <summary>
        /// Embedded Resource for Playback Search Mode Backward (over) button image in search mode
        /// not in play back mode in fact but the next button after backup button
        /// </summary>
        public const String BTN_PLAYBACK_SEARCH_BW_OVER = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Playback.back2.jpg";
        /// <summary>
        /// Embedded Resource for Playback Search Mode Backward (pressed) button image in search mode
        /// not in play back mode in fact but the next button after backup button
        /// </summary>
        public const String BTN_PLAYBACK_SEARCH_BW_PRESSED = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Playback.back3.jpg";
        /// <summary>
        /// Embedded Resource for Playback Search Mode Backward (disabled) button image in search mode
        /// not in play back mode in fact but the next button after backup button
        /// </summary>
        public const String BTN_PLAYBACK_SEARCH_BW_DISABLED = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Playback.back4.jpg";
       
        
        /// <summary>
        /// Embedded Resource for Live Stop (normal) Button image in Search On Live Mode
        /// </summary>
        public const String BTN_PLAYBACK_LIVE_STOP_NORMAL = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Playback.SearchOnLive.b_pb_stop.jpg";
        /// <summary>
        /// Embedded Resource for Live Stop (over) Button image in Search On Live Mode
        /// </summary>
        public const String BTN_PLAYBACK_LIVE_STOP_OVER = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Playback.SearchOnLive.b_pb_stop_over.jpg";
        /// <summary>
        /// Embedded Resource for Live Stop (pressed) Button image in Search On Live Mode
        /// </summary>
        public const String BTN_PLAYBACK_LIVE_STOP_PRESSED = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Playback.SearchOnLive.b_pb_stop_down.jpg";
        /// <summary>
        /// Embedded Resource for Live Stop (disabled) Button image in Search On Live Mode
        /// </summary>
        public const String BTN_PLAYBACK_LIVE_STOP_DISABLED = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Playback.SearchOnLive.b_pb_stop_overdown.jpg";

        /// <summary>
        /// Embedded Resource for Live Play (forward) (normal) Button image in Search On Live Mode
        /// </summary>
        public const String BTN_PLAYBACK_LIVE_PLAY_FW_NORMAL = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Playback.SearchOnLive.b_pb_right.jpg";
        /// <summary>
        /// Embedded Resource for Live Play (forward) (over) Button image in Search On Live Mode
        /// </summary>
        public const String BTN_PLAYBACK_LIVE_PLAY_FW_OVER = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Playback.SearchOnLive.b_pb_right_over.jpg";
        /// <summary>
        /// Embedded Resource for Live Play (forward) (pressed) Button image in Search On Live Mode
        /// </summary>
        public const String BTN_PLAYBACK_LIVE_PLAY_FW_PRESSED = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Playback.SearchOnLive.b_pb_right_down.jpg";
        /// <summary>
        /// Embedded Resource for Live Play (forward) (disabled) Button image in Search On Live Mode
        /// </summary>
        public const String BTN_PLAYBACK_LIVE_PLAY_FW_DISABLED = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Playback.SearchOnLive.b_pb_right_overdown.jpg";

        /// <summary>
        /// Embedded Resource for Live Pause / Step (forward) (normal) Button image in Search On Live Mode
        /// </summary>
        public const String BTN_PLAYBACK_LIVE_STEP_FW_NORMAL = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Playback.SearchOnLive.b_pb_right1.jpg";
        /// <summary>
        /// Embedded Resource for Live Pause / Step (forward) (over) Button image in Search On Live Mode
        /// </summary>
        public const String BTN_PLAYBACK_LIVE_STEP_FW_OVER = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Playback.SearchOnLive.b_pb_right1_over.jpg";
        /// <summary>
        /// Embedded Resource for Live Pause / Step (forward) (pressed) Button image in Search On Live Mode
        /// </summary>
        public const String BTN_PLAYBACK_LIVE_STEP_FW_PRESSED = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Playback.SearchOnLive.b_pb_right1_down.jpg";
        /// <summary>
        /// Embedded Resource for Live Pause / Step (forward) (disabled) Button image in Search On Live Mode
        /// </summary>
        public const String BTN_PLAYBACK_LIVE_STEP_FW_DISABLED = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Playback.SearchOnLive.b_pb_right1_overdown.jpg";

        /// <summary>
        /// Embedded Resource for Live End (forward) (normal) Button image in Search On Live Mode
        /// </summary>
        public const String BTN_PLAYBACK_LIVE_END_FW_NORMAL = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Playback.SearchOnLive.b_pb_right2.jpg";
        /// <summary>
        /// Embedded Resource for Live End (forward) (over) Button image in Search On Live Mode
        /// </summary>
        public const String BTN_PLAYBACK_LIVE_END_FW_OVER = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Playback.SearchOnLive.b_pb_right2_over.jpg";
        /// <summary>
        /// Embedded Resource for Live End (forward) (pressed) Button image in Search On Live Mode
        /// </summary>
        public const String BTN_PLAYBACK_LIVE_END_FW_PRESSED = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Playback.SearchOnLive.b_pb_right2_down.jpg";
        /// <summary>
        /// Embedded Resource for Live End (forward) (disabled) Button image in Search On Live Mode
        /// </summary>
        public const String BTN_PLAYBACK_LIVE_END_FW_DISABLED = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Playback.SearchOnLive.b_pb_right2_overdown.jpg";

        /// <summary>
        /// Embedded Resource for Live Play (backward) (normal) Button image in Search On Live Mode
        /// </summary>
        public const String BTN_PLAYBACK_LIVE_PLAY_BW_NORMAL = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Playback.SearchOnLive.b_pb_left.jpg";
        /// <summary>
        /// Embedded Resource for Live Play (backward) (over) Button image in Search On Live Mode
        /// </summary>
        public const String BTN_PLAYBACK_LIVE_PLAY_BW_OVER = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Playback.SearchOnLive.b_pb_left_over.jpg";
        /// <summary>
        /// Embedded Resource for Live Play (backward) (pressed) Button image in Search On Live Mode
        /// </summary>
        public const String BTN_PLAYBACK_LIVE_PLAY_BW_PRESSED = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Playback.SearchOnLive.b_pb_left_down.jpg";
        /// <summary>
        /// Embedded Resource for Live Play (backward) (disabled) Button image in Search On Live Mode
        /// </summary>
        public const String BTN_PLAYBACK_LIVE_PLAY_BW_DISABLED = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Playback.SearchOnLive.b_pb_left_overdown.jpg";

        /// <summary>
        /// Embedded Resource for Live Pause / Step (backward) (normal) Button image in Search On Live Mode
        /// </summary>
        public const String BTN_PLAYBACK_LIVE_STEP_BW_NORMAL = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Playback.SearchOnLive.b_pb_left1.jpg";
        /// <summary>
        /// Embedded Resource for Live Pause / Step (backward) (over) Button image in Search On Live Mode
        /// </summary>
        public const String BTN_PLAYBACK_LIVE_STEP_BW_OVER = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Playback.SearchOnLive.b_pb_left1_over.jpg";
        /// <summary>
        /// Embedded Resource for Live Pause / Step (backward) (pressed) Button image in Search On Live Mode
        /// </summary>
        public const String BTN_PLAYBACK_LIVE_STEP_BW_PRESSED = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Playback.SearchOnLive.b_pb_left1_down.jpg";
        /// <summary>
        /// Embedded Resource for Live Pause / Step (backward) (disabled) Button image in Search On Live Mode
        /// </summary>
        public const String BTN_PLAYBACK_LIVE_STEP_BW_DISABLED = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Playback.SearchOnLive.b_pb_left1_overdown.jpg";

        /// <summary>
        /// Embedded Resource for Live End (backward) (normal) Button image in Search On Live Mode
        /// </summary>
        public const String BTN_PLAYBACK_LIVE_BEGIN_BW_NORMAL = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Playback.SearchOnLive.b_pb_left2.jpg";
        /// <summary>
        /// Embedded Resource for Live End (backward) (over) Button image in Search On Live Mode
        /// </summary>
        public const String BTN_PLAYBACK_LIVE_BEGIN_BW_OVER = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Playback.SearchOnLive.b_pb_left2_over.jpg";
        /// <summary>
        /// Embedded Resource for Live End (backward) (pressed) Button image in Search On Live Mode
        /// </summary>
        public const String BTN_PLAYBACK_LIVE_BEGIN_BW_PRESSED = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Playback.SearchOnLive.b_pb_left2_down.jpg";
        /// <summary>
        /// Embedded Resource for Live End (backward) (disabled) Button image in Search On Live Mode
        /// </summary>
        public const String BTN_PLAYBACK_LIVE_BEGIN_BW_DISABLED = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Playback.SearchOnLive.b_pb_left2_overdown.jpg";

        //Search Tab Button
        #region Brightness Up
        /// <summary>
        /// Embedded Resource for normal state Brightness Up button image in Search Mode
        /// </summary>
        public const String BTN_BRIGHTNESS_UP_NORMAL = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_img_1.gif";
        /// <summary>
        /// Embedded Resource for mouse over state Brightness Up button image in Search Mode
        /// </summary>
        public const String BTN_BRIGHTNESS_UP_OVER = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_img_1over.gif";
        /// <summary>
        /// Embedded Resource for pressed state Brightness Up button image in Search Mode
        /// </summary>
        public const String BTN_BRIGHTNESS_UP_PRESSED = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_img_1down.gif";
        /// <summary>
        /// Embedded Resource for disabled state Brightness Up button image in Search Mode
        /// </summary>
        public const String BTN_BRIGHTNESS_UP_DISABLED = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_img_1overdown.gif";
        #endregion Brightness Up

        #region Brightness Down
        /// <summary>
        /// Embedded Resource for normal state Brightness Down button image in Search Mode
        /// </summary>
        public const String BTN_BRIGHTNESS_DOWN_NORMAL = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_img_2.gif";
        /// <summary>
        /// Embedded Resource for mouse over state Brightness Down button image in Search Mode
        /// </summary>
        public const String BTN_BRIGHTNESS_DOWN_OVER = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_img_2over.gif";
        /// <summary>
        /// Embedded Resource for pressed state Brightness Down button image in Search Mode
        /// </summary>
        public const String BTN_BRIGHTNESS_DOWN_PRESSED = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_img_2down.gif";
        /// <summary>
        /// Embedded Resource for disabled state Brightness Down button image in Search Mode
        /// </summary>
        public const String BTN_BRIGHTNESS_DOWN_DISABLED = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_img_2overdown.gif";
        #endregion Brightness Down

        #region Contrast Down
        /// <summary>
        /// Embedded Resource for normal state Contrast Down button image in Search Mode
        /// </summary>
        public const String BTN_CONTRAST_DOWN_NORMAL = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_img_3.gif";
        /// <summary>
        /// Embedded Resource for mouse over state Contrast Down button image in Search Mode
        /// </summary>
        public const String BTN_CONTRAST_DOWN_OVER = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_img_3over.gif";
        /// <summary>
        /// Embedded Resource for pressed state Contrast Down button image in Search Mode
        /// </summary>
        public const String BTN_CONTRAST_DOWN_PRESSED = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_img_3down.gif";
        /// <summary>
        /// Embedded Resource for disabled state Contrast Down button image in Search Mode
        /// </summary>
        public const String BTN_CONTRAST_DOWN_DISABLED = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_img_3overdown.gif";
        #endregion Contrast Down

        #region Contrast Up
        /// <summary>
        /// Embedded Resource for normal state Contrast Up button image in Search Mode
        /// </summary>
        public const String BTN_CONTRAST_UP_NORMAL = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_img_4.gif";
        /// <summary>
        /// Embedded Resource for mouse over state Contrast Up button image in Search Mode
        /// </summary>
        public const String BTN_CONTRAST_UP_OVER = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_img_4over.gif";
        /// <summary>
        /// Embedded Resource for pressed state Contrast Up button image in Search Mode
        /// </summary>
        public const String BTN_CONTRAST_UP_PRESSED = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_img_4down.gif";
        /// <summary>
        /// Embedded Resource for disabled state Contrast Up button image in Search Mode
        /// </summary>
        public const String BTN_CONTRAST_UP_DISABLED = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_img_4overdown.gif";
        #endregion Contrast Up

        #region Deskew Left
        /// <summary>
        /// Embedded Resource for normal state Deskew Left button image in Search Mode
        /// </summary>
        public const String BTN_DESKEW_LEFT_NORMAL = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_img_5.gif";
        /// <summary>
        /// Embedded Resource for mouse over state Deskew Left button image in Search Mode
        /// </summary>
        public const String BTN_DESKEW_LEFT_OVER = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_img_5over.gif";
        /// <summary>
        /// Embedded Resource for pressed state Deskew Left button image in Search Mode
        /// </summary>
        public const String BTN_DESKEW_LEFT_PRESSED = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_img_5down.gif";
        /// <summary>
        /// Embedded Resource for disabled state Deskew Left button image in Search Mode
        /// </summary>
        public const String BTN_DESKEW_LEFT_DISABLED = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_img_5overdown.gif";
        #endregion Deskew Left

        #region Deskew Right
        /// <summary>
        /// Embedded Resource for normal state Deskew Right button image in Search Mode
        /// </summary>
        public const String BTN_DESKEW_RIGHT_NORMAL = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_img_6.gif";
        /// <summary>
        /// Embedded Resource for mouse over state Deskew Right button image in Search Mode
        /// </summary>
        public const String BTN_DESKEW_RIGHT_OVER = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_img_6over.gif";
        /// <summary>
        /// Embedded Resource for pressed state Deskew Right button image in Search Mode
        /// </summary>
        public const String BTN_DESKEW_RIGHT_PRESSED = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_img_6down.gif";
        /// <summary>
        /// Embedded Resource for disabled state Deskew Right button image in Search Mode
        /// </summary>
        public const String BTN_DESKEW_RIGHT_DISABLED = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_img_6overdown.gif";
        #endregion Deskew Right

        #region Gamma Correction Up
        /// <summary>
        /// Embedded Resource for normal state Gamma Correction Up button image in Search Mode
        /// </summary>
        public const String BTN_GAMMA_CORRECTION_UP_NORMAL = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_img_7.gif";
        /// <summary>
        /// Embedded Resource for mouse over state Gamma Correction Up button image in Search Mode
        /// </summary>
        public const String BTN_GAMMA_CORRECTION_UP_OVER = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_img_7over.gif";
        /// <summary>
        /// Embedded Resource for pressed state Gamma Correction Up button image in Search Mode
        /// </summary>
        public const String BTN_GAMMA_CORRECTION_UP_PRESSED = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_img_7down.gif";
        /// <summary>
        /// Embedded Resource for disabled state Gamma Correction Up button image in Search Mode
        /// </summary>
        public const String BTN_GAMMA_CORRECTION_UP_DISABLED = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_img_7overdown.gif";
        #endregion Gamma Correction Up

        #region Gamma Correction Down
        /// <summary>
        /// Embedded Resource for normal state Gamma Correction Down button image in Search Mode
        /// </summary>
        public const String BTN_GAMMA_CORRECTION_DOWN_NORMAL = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_img_8.gif";
        /// <summary>
        /// Embedded Resource for mouse over state Gamma Correction Down button image in Search Mode
        /// </summary>
        public const String BTN_GAMMA_CORRECTION_DOWN_OVER = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_img_8over.gif";
        /// <summary>
        /// Embedded Resource for pressed state Gamma Correction Down button image in Search Mode
        /// </summary>
        public const String BTN_GAMMA_CORRECTION_DOWN_PRESSED = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_img_8down.gif";
        /// <summary>
        /// Embedded Resource for disabled state Gamma Correction Down button image in Search Mode
        /// </summary>
        public const String BTN_GAMMA_CORRECTION_DOWN_DISABLED = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_img_8overdown.gif";
        #endregion Gamma Correction Down

        #region Smooth Up
        /// <summary>
        /// Embedded Resource for normal state Smooth Up button image in Search Mode
        /// </summary>
        public const String BTN_SMOOTH_NORMAL = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_img_9.gif";
        /// <summary>
        /// Embedded Resource for mouse over state Smooth Up button image in Search Mode
        /// </summary>
        public const String BTN_SMOOTH_OVER = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_img_9over.gif";
        /// <summary>
        /// Embedded Resource for pressed state Smooth Up button image in Search Mode
        /// </summary>
        public const String BTN_SMOOTH_PRESSED = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_img_9down.gif";
        /// <summary>
        /// Embedded Resource for disabled state Smooth Up button image in Search Mode
        /// </summary>
        public const String BTN_SMOOTH_DISABLED = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_img_9overdown.gif";
        #endregion Smooth Up

        #region Sharpness Up
        /// <summary>
        /// Embedded Resource for normal state Sharpness Up button image in Search Mode
        /// </summary>
        public const String BTN_SHARPNESS_NORMAL = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_img_10.gif";
        /// <summary>
        /// Embedded Resource for mouse over state Sharpness Up button image in Search Mode
        /// </summary>
        public const String BTN_SHARPNESS_OVER = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_img_10over.gif";
        /// <summary>
        /// Embedded Resource for pressed state Sharpness Up button image in Search Mode
        /// </summary>
        public const String BTN_SHARPNESS_PRESSED = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_img_10down.gif";
        /// <summary>
        /// Embedded Resource for disabled state Sharpness Up button image in Search Mode
        /// </summary>
        public const String BTN_SHARPNESS_DISABLED = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_img_10overdown.gif";
        #endregion Sharpness Up

        #region Noise Reduction
        /// <summary>
        /// Embedded Resource for normal state Noise Reduction button image in Search Mode
        /// </summary>
        public const String BTN_NOISE_REDUCTION_NORMAL = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_img_11.gif";
        /// <summary>
        /// Embedded Resource for mouse over state Noise Reduction button image in Search Mode
        /// </summary>
        public const String BTN_NOISE_REDUCTION_OVER = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_img_11over.gif";
        /// <summary>
        /// Embedded Resource for pressed state Noise Reduction button image in Search Mode
        /// </summary>
        public const String BTN_NOISE_REDUCTION_PRESSED = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_img_11down.gif";
        /// <summary>
        /// Embedded Resource for disabled state Noise Reduction button image in Search Mode
        /// </summary>
        public const String BTN_NOISE_REDUCTION_DISABLED = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_img_11overdown.gif";
        #endregion Noise Reduction

        #region Rotation
        /// <summary>
        /// Embedded Resource for normal state Rotation button image in Search Mode
        /// </summary>
        public const String BTN_ROTATION_NORMAL = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_img_12.gif";
        /// <summary>
        /// Embedded Resource for mouse over state Rotation button image in Search Mode
        /// </summary>
        public const String BTN_ROTATION_OVER = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_img_12over.gif";
        /// <summary>
        /// Embedded Resource for pressed state Rotation button image in Search Mode
        /// </summary>
        public const String BTN_ROTATION_PRESSED = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_img_12down.gif";
        /// <summary>
        /// Embedded Resource for disabled state Rotation button image in Search Mode
        /// </summary>
        public const String BTN_ROTATION_DISABLED = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_img_12overdown.gif";
        #endregion Rotation

        #region Undo
        /// <summary>
        /// Embedded Resource for normal state Undo button image in Search Mode
        /// </summary>
        public const String BTN_UNDO_NORMAL = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_img_13.gif";
        /// <summary>
        /// Embedded Resource for mouse over state Undo button image in Search Mode
        /// </summary>
        public const String BTN_UNDO_OVER = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_img_13over.gif";
        /// <summary>
        /// Embedded Resource for pressed state Undo button image in Search Mode
        /// </summary>
        public const String BTN_UNDO_PRESSED = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_img_13down.gif";
        /// <summary>
        /// Embedded Resource for disabled state Undo button image in Search Mode
        /// </summary>
        public const String BTN_UNDO_DISABLED = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_img_13overdown.gif";
        #endregion Undo

        #region Index Search
        /// <summary>
        /// Embedded Resource for normal state Index Search button image in Search Mode
        /// </summary>
        public const String BTN_INDEX_SEARCH_NORMAL = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_adv_1.gif";
        /// <summary>
        /// Embedded Resource for mouse over state Index Search button image in Search Mode
        /// </summary>
        public const String BTN_INDEX_SEARCH_OVER = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_adv_1over.gif";
        /// <summary>
        /// Embedded Resource for pressed state Index Search button image in Search Mode
        /// </summary>
        public const String BTN_INDEX_SEARCH_PRESSED = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_adv_1down.gif";
        /// <summary>
        /// Embedded Resource for disabled state Index Search button image in Search Mode
        /// </summary>
        public const String BTN_INDEX_SEARCH_DISABLED = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_adv_1overdown.gif";
        #endregion Index Search

        #region Object Search Mode
        /// <summary>
        /// Embedded Resource for normal state Object Search Mode button image in Search Mode
        /// </summary>
        public const String BTN_OBJECT_SEARCH_MODE_NORMAL = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_adv_2.gif";
        /// <summary>
        /// Embedded Resource for mouse over state Object Search Mode button image in Search Mode
        /// </summary>
        public const String BTN_OBJECT_SEARCH_MODE_OVER = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_adv_2over.gif";
        /// <summary>
        /// Embedded Resource for pressed state Object Search Mode button image in Search Mode
        /// </summary>
        public const String BTN_OBJECT_SEARCH_MODE_PRESSED = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_adv_2down.gif";
        /// <summary>
        /// Embedded Resource for disabled state Object Search Mode button image in Search Mode
        /// </summary>
        public const String BTN_OBJECT_SEARCH_MODE_DISABLED = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_adv_2overdown.gif";
        #endregion Object Search Mode

        #region Object Search Start
        /// <summary>
        /// Embedded Resource for normal state Object Search Start button image in Search Mode
        /// </summary>
        public const String BTN_OBJECT_SEARCH_START_NORMAL = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_adv_3.gif";
        /// <summary>
        /// Embedded Resource for mouse over state Object Search Start button image in Search Mode
        /// </summary>
        public const String BTN_OBJECT_SEARCH_START_OVER = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_adv_3over.gif";
        /// <summary>
        /// Embedded Resource for pressed state Object Search Start button image in Search Mode
        /// </summary>
        public const String BTN_OBJECT_SEARCH_START_PRESSED = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_adv_3down.gif";
        /// <summary>
        /// Embedded Resource for disabled state Object Search Start button image in Search Mode
        /// </summary>
        public const String BTN_OBJECT_SEARCH_START_DISABLED = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_adv_3overdown.gif";
        #endregion Object Search Start

        #region Object Search Output
        /// <summary>
        /// Embedded Resource for normal state Object Search Output button image in Search Mode
        /// </summary>
        public const String BTN_OBJECT_SEARCH_OUTPUT_NORMAL = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_adv_4.gif";
        /// <summary>
        /// Embedded Resource for mouse over state Object Search Output button image in Search Mode
        /// </summary>
        public const String BTN_OBJECT_SEARCH_OUTPUT_OVER = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_adv_4over.gif";
        /// <summary>
        /// Embedded Resource for pressed state Object Search Output button image in Search Mode
        /// </summary>
        public const String BTN_OBJECT_SEARCH_OUTPUT_PRESSED = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_adv_4down.gif";
        /// <summary>
        /// Embedded Resource for disabled state Object Search Output button image in Search Mode
        /// </summary>
        public const String BTN_OBJECT_SEARCH_OUTPUT_DISABLED = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_adv_4overdown.gif";
        #endregion Object Search Output

        #region Index Search Panel
        /// <summary>
        /// Embedded Resource for normal state Index Search Panel button image in Search Mode
        /// </summary>
        public const String BTN_INDEX_SEARCH_PANEL_NORMAL = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_adv_5.gif";
        /// <summary>
        /// Embedded Resource for mouse over state Index Search Panel button image in Search Mode
        /// </summary>
        public const String BTN_INDEX_SEARCH_PANEL_OVER = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_adv_5over.gif";
        /// <summary>
        /// Embedded Resource for pressed state Index Search Panel button image in Search Mode
        /// </summary>
        public const String BTN_INDEX_SEARCH_PANEL_PRESSED = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_adv_5down.gif";
        /// <summary>
        /// Embedded Resource for disabled state Index Search Panel button image in Search Mode
        /// </summary>
        public const String BTN_INDEX_SEARCH_PANEL_DISABLED = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_adv_5overdown.gif";
        #endregion Index Search Panel

        #region Search Grid
        /// <summary>
        /// Embedded Resource for normal state Search Grid button image in Search Mode
        /// </summary>
        public const String BTN_SEARCH_GRID_NORMAL = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_adv_6.gif";
        /// <summary>
        /// Embedded Resource for mouse over state Search Grid button image in Search Mode
        /// </summary>
        public const String BTN_SEARCH_GRID_OVER = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_adv_6over.gif";
        /// <summary>
        /// Embedded Resource for pressed state Search Grid button image in Search Mode
        /// </summary>
        public const String BTN_SEARCH_GRID_PRESSED = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_adv_6down.gif";
        /// <summary>
        /// Embedded Resource for disabled state Search Grid button image in Search Mode
        /// </summary>
        public const String BTN_SEARCH_GRID_DISABLED = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_adv_6overdown.gif";
        #endregion Search Grid

        #region Search Mesh
        /// <summary>
        /// Embedded Resource for normal state Search Mesh button image in Search Mode
        /// </summary>
        public const String BTN_SEARCH_MESH_NORMAL = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_adv_7.gif";
        /// <summary>
        /// Embedded Resource for mouse over state Search Mesh button image in Search Mode
        /// </summary>
        public const String BTN_SEARCH_MESH_OVER = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_adv_7over.gif";
        /// <summary>
        /// Embedded Resource for pressed state Search Mesh button image in Search Mode
        /// </summary>
        public const String BTN_SEARCH_MESH_PRESSED = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_adv_7down.gif";
        /// <summary>
        /// Embedded Resource for disabled state Search Mesh button image in Search Mode
        /// </summary>
        public const String BTN_SEARCH_MESH_DISABLED = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_adv_7overdown.gif";
        #endregion Search Mesh

        #region Search Pac Position
        /// <summary>
        /// Embedded Resource for normal state Search Pac Position button image in Search Mode
        /// </summary>
        public const String BTN_SEARCH_PAC_POS_NORMAL = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_pac_1.gif";
        /// <summary>
        /// Embedded Resource for mouse over state Search Pac Position button image in Search Mode
        /// </summary>
        public const String BTN_SEARCH_PAC_POS_OVER = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_pac_1over.gif";
        /// <summary>
        /// Embedded Resource for pressed state Search Pac Position button image in Search Mode
        /// </summary>
        public const String BTN_SEARCH_PAC_POS_PRESSED = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_pac_1down.gif";
        /// <summary>
        /// Embedded Resource for disabled state Search Pac Position button image in Search Mode
        /// </summary>
        public const String BTN_SEARCH_PAC_POS_DISABLED = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_pac_1overdown.gif";
        #endregion Search Pac Position

        #region Search Pac Object Count
        /// <summary>
        /// Embedded Resource for normal state Search Pac Object Count button image in Search Mode
        /// </summary>
        public const String BTN_SEARCH_PAC_OBJECT_COUNT_NORMAL = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_pac_2.gif";
        /// <summary>
        /// Embedded Resource for mouse over state Search Pac Object Count button image in Search Mode
        /// </summary>
        public const String BTN_SEARCH_PAC_OBJECT_COUNT_OVER = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_pac_2over.gif";
        /// <summary>
        /// Embedded Resource for pressed state Search Pac Object Count button image in Search Mode
        /// </summary>
        public const String BTN_SEARCH_PAC_OBJECT_COUNT_PRESSED = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_pac_2down.gif";
        /// <summary>
        /// Embedded Resource for disabled state Search Pac Object Count button image in Search Mode
        /// </summary>
        public const String BTN_SEARCH_PAC_OBJECT_COUNT_DISABLED = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_pac_2overdown.gif";
        #endregion Search Pac Object Count

        #region Search Pac Card Access
        /// <summary>
        /// Embedded Resource for normal state Search Pac Card Access button image in Search Mode
        /// </summary>
        public const String BTN_SEARCH_PAC_CARD_ACCESS_NORMAL = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_pac_3.gif";
        /// <summary>
        /// Embedded Resource for mouse over state Search Pac Card Access button image in Search Mode
        /// </summary>
        public const String BTN_SEARCH_PAC_CARD_ACCESS_OVER = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_pac_3over.gif";
        /// <summary>
        /// Embedded Resource for pressed state Search Pac Card Access button image in Search Mode
        /// </summary>
        public const String BTN_SEARCH_PAC_CARD_ACCESS_PRESSED = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_pac_3down.gif";
        /// <summary>
        /// Embedded Resource for disabled state Search Pac Card Access button image in Search Mode
        /// </summary>
        public const String BTN_SEARCH_PAC_CARD_ACCESS_DISABLED = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_pac_3overdown.gif";
        #endregion Search Pac Card Access

        /// <summary>
        /// Embedded Resource for normal state Search Pac Data Base button image in Search Mode
        /// </summary>
        public const String BTN_SEARCH_PAC_DB_NORMAL = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_pac_db.png";
        /// <summary>
        /// Embedded Resource for mouse over state Search Pac Data Base button image in Search Mode
        /// </summary>
        public const String BTN_SEARCH_PAC_DB_OVER = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_pac_dbover.png";
        /// <summary>
        /// Embedded Resource for pressed state Search Pac Data Base button image in Search Mode
        /// </summary>
        public const String BTN_SEARCH_PAC_DB_PRESSED = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_pac_dbdown.png";
        /// <summary>
        /// Embedded Resource for disabled state Search Pac Data Base button image in Search Mode
        /// </summary>
        public const String BTN_SEARCH_PAC_DB_DISABLED = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_pac_dboverdown.png";

        #region Search Panorama
        /// <summary>
        /// Embedded Resource for normal state Search Panorama button image in Search Mode
        /// </summary>
        public const String BTN_SEARCH_PANORAMA_NORMAL = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_main_1.gif";
        /// <summary>
        /// Embedded Resource for mouse over state Search Panorama button image in Search Mode
        /// </summary>
        public const String BTN_SEARCH_PANORAMA_OVER = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_main_1over.gif";
        /// <summary>
        /// Embedded Resource for pressed state Search Panorama button image in Search Mode
        /// </summary>
        public const String BTN_SEARCH_PANORAMA_PRESSED = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_main_1down.gif";
        /// <summary>
        /// Embedded Resource for disabled state Search Panorama button image in Search Mode
        /// </summary>
        public const String BTN_SEARCH_PANORAMA_DISABLED = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_main_1overdown.gif";
        #endregion Search Panorama

        #region Search Screen Resize
        /// <summary>
        /// Embedded Resource for normal state Search Screen Resize button image in Search Mode
        /// </summary>
        public const String BTN_SEARCH_SCREEN_RESIZE_NORMAL = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_main_2.gif";
        /// <summary>
        /// Embedded Resource for mouse over state Search Screen Resize button image in Search Mode
        /// </summary>
        public const String BTN_SEARCH_SCREEN_RESIZE_OVER = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_main_2over.gif";
        /// <summary>
        /// Embedded Resource for pressed state Search Screen Resize button image in Search Mode
        /// </summary>
        public const String BTN_SEARCH_SCREEN_RESIZE_PRESSED = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_main_2down.gif";
        /// <summary>
        /// Embedded Resource for disabled state Search Screen Resize button image in Search Mode
        /// </summary>
        public const String BTN_SEARCH_SCREEN_RESIZE_DISABLED = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_main_2overdown.gif";
        #endregion Search Screen Resize

        #region Search Zoon In
        /// <summary>
        /// Embedded Resource for normal state Search Zoom In button image in Search Mode
        /// </summary>
        public const String BTN_SEARCH_ZOOM_IN_NORMAL = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_main_3a.gif";
        /// <summary>
        /// Embedded Resource for mouse over state Search Zoom In button image in Search Mode
        /// </summary>
        public const String BTN_SEARCH_ZOOM_IN_OVER = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_main_3aover.gif";
        /// <summary>
        /// Embedded Resource for pressed state Search Zoom In button image in Search Mode
        /// </summary>
        public const String BTN_SEARCH_ZOOM_IN_PRESSED = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_main_3adown.gif";
        /// <summary>
        /// Embedded Resource for disabled state Search Zoom In button image in Search Mode
        /// </summary>
        public const String BTN_SEARCH_ZOOM_IN_DISABLED = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_main_3aoverdown.gif";
        #endregion Search Zoon In

        #region Search Zoom Out
        /// <summary>
        /// Embedded Resource for normal state Search Zoom Out button image in Search Mode
        /// </summary>
        public const String BTN_SEARCH_ZOOM_OUT_NORMAL = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_main_3b.gif";
        /// <summary>
        /// Embedded Resource for mouse over state Search Zoom Out button image in Search Mode
        /// </summary>
        public const String BTN_SEARCH_ZOOM_OUT_OVER = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_main_3bover.gif";
        /// <summary>
        /// Embedded Resource for pressed state Search Zoom Out button image in Search Mode
        /// </summary>
        public const String BTN_SEARCH_ZOOM_OUT_PRESSED = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_main_3bdown.gif";
        /// <summary>
        /// Embedded Resource for disabled state Search Zoom Out button image in Search Mode
        /// </summary>
        public const String BTN_SEARCH_ZOOM_OUT_DISABLED = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_main_3boverdown.gif";
        #endregion Search Zoom Out

        #region Search Zoom hand
        /// <summary>
        /// Embedded Resource for normal state Search Zoom hand button image in Search Mode
        /// </summary>
        public const String BTN_SEARCH_ZOOM_HAND_NORMAL = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_main_3c.gif";
        /// <summary>
        /// Embedded Resource for mouse over state Search Zoom hand button image in Search Mode
        /// </summary>
        public const String BTN_SEARCH_ZOOM_HAND_OVER = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_main_3cover.gif";
        /// <summary>
        /// Embedded Resource for pressed state Search Zoom hand button image in Search Mode
        /// </summary>
        public const String BTN_SEARCH_ZOOM_HAND_PRESSED = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_main_3cdown.gif";
        /// <summary>
        /// Embedded Resource for disabled state Search Zoom hand button image in Search Mode
        /// </summary>
        public const String BTN_SEARCH_ZOOM_HAND_DISABLED = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_main_3coverdown.gif";
        #endregion Search Zoom hand

        #region Search Refresh
        /// <summary>
        /// Embedded Resource for normal state Search Refresh button image in Search Mode
        /// </summary>
        public const String BTN_SEARCH_REFRESH_NORMAL = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_main_4.gif";
        /// <summary>
        /// Embedded Resource for mouse over state Search Refresh button image in Search Mode
        /// </summary>
        public const String BTN_SEARCH_REFRESH_OVER = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_main_4over.gif";
        /// <summary>
        /// Embedded Resource for pressed state Search Refresh button image in Search Mode
        /// </summary>
        public const String BTN_SEARCH_REFRESH_PRESSED = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_main_4down.gif";
        /// <summary>
        /// Embedded Resource for disabled state Search Refresh button image in Search Mode
        /// </summary>
        public const String BTN_SEARCH_REFRESH_DISABLED = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_main_4overdown.gif";
        #endregion Search Refresh

        #region Search Print
        /// <summary>
        /// Embedded Resource for normal state Search Print button image in Search Mode
        /// </summary>
        public const String BTN_SEARCH_PRINT_NORMAL = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_main_5.gif";
        /// <summary>
        /// Embedded Resource for mouse over state Search Print button image in Search Mode
        /// </summary>
        public const String BTN_SEARCH_PRINT_OVER = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_main_5over.gif";
        /// <summary>
        /// Embedded Resource for pressed state Search Print button image in Search Mode
        /// </summary>
        public const String BTN_SEARCH_PRINT_PRESSED = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_main_5down.gif";
        /// <summary>
        /// Embedded Resource for disabled state Search Print button image in Search Mode
        /// </summary>
        public const String BTN_SEARCH_PRINT_DISABLED = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_main_5overdown.gif";
        #endregion Search Print

        #region Search Audio
        /// <summary>
        /// Embedded Resource for normal state Search Audio button image in Search Mode
        /// </summary>
        public const String BTN_SEARCH_AUDIO_NORMAL = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_main_6.gif";
        /// <summary>
        /// Embedded Resource for mouse over state Search Audio button image in Search Mode
        /// </summary>
        public const String BTN_SEARCH_AUDIO_OVER = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_main_6over.gif";
        /// <summary>
        /// Embedded Resource for pressed state Search Audio button image in Search Mode
        /// </summary>
        public const String BTN_SEARCH_AUDIO_PRESSED = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_main_6down.gif";
        /// <summary>
        /// Embedded Resource for disabled state Search Audio button image in Search Mode
        /// </summary>
        public const String BTN_SEARCH_AUDIO_DISABLED = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_main_6overdown.gif";
        #endregion Search Audio

        #region Search Backup
        /// <summary>
        /// Embedded Resource for normal state Search Backup button image in Search Mode
        /// </summary>
        public const String BTN_SEARCH_BACKUP_NORMAL = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_main_7.gif";
        /// <summary>
        /// Embedded Resource for mouse over state Search Backup button image in Search Mode
        /// </summary>
        public const String BTN_SEARCH_BACKUP_OVER = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_main_7over.gif";
        /// <summary>
        /// Embedded Resource for pressed state Search Backup button image in Search Mode
        /// </summary>
        public const String BTN_SEARCH_BACKUP_PRESSED = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_main_7down.gif";
        /// <summary>
        /// Embedded Resource for disabled state Search Backup button image in Search Mode
        /// </summary>
        public const String BTN_SEARCH_BACKUP_DISABLED = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_main_7overdown.gif";
        #endregion Search Backup

        #region Search Bookmark
        /// <summary>
        /// Embedded Resource for normal state Search Bookmark button image in Search Mode
        /// </summary>
        public const String BTN_SEARCH_BOOKMARK_NORMAL = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_main_8.gif";
        /// <summary>
        /// Embedded Resource for mouse over state Search Bookmark button image in Search Mode
        /// </summary>
        public const String BTN_SEARCH_BOOKMARK_OVER = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_main_8over.gif";
        /// <summary>
        /// Embedded Resource for pressed state Search Bookmark button image in Search Mode
        /// </summary>
        public const String BTN_SEARCH_BOOKMARK_PRESSED = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_main_8down.gif";
        /// <summary>
        /// Embedded Resource for disabled state Search Bookmark button image in Search Mode
        /// </summary>
        public const String BTN_SEARCH_BOOKMARK_DISABLED = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_main_8overdown.gif";
        #endregion Search Bookmark

        #region Search FS
        /// <summary>
        /// Embedded Resource for normal state Search FS button image in Search Mode
        /// </summary>
        public const String BTN_SEARCH_FS_NORMAL = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_main_9.gif";
        /// <summary>
        /// Embedded Resource for mouse over state Search FS button image in Search Mode
        /// </summary>
        public const String BTN_SEARCH_FS_OVER = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_main_9over.gif";
        /// <summary>
        /// Embedded Resource for pressed state Search FS button image in Search Mode
        /// </summary>
        public const String BTN_SEARCH_FS_PRESSED = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_main_9down.gif";
        /// <summary>
        /// Embedded Resource for disabled state Search FS button image in Search Mode
        /// </summary>
        public const String BTN_SEARCH_FS_DISABLED = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Search_Tab_Buttons.b_main_9overdown.gif";
        #endregion Search FS

        #region Calendar
        /// <summary>
        /// Embedded Resource for normal state calendar's First Recorded Day in search mode
        /// </summary>
        public const String BTN_CALENDAR_FIRST_RECORDED_DAY_NORMAL = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Calendar.FirstRecordedDay1.png";
        /// <summary>
        /// Embedded Resource for mouse over state calendar's First Recorded Day in search mode
        /// </summary>
        public const String BTN_CALENDAR_FIRST_RECORDED_DAY_OVER = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Calendar.FirstRecordedDay2.png";
        /// <summary>
        /// Embedded Resource for pressed state calendar's First Recorded Day in search mode
        /// </summary>
        public const String BTN_CALENDAR_FIRST_RECORDED_DAY_PRESS = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Calendar.FirstRecordedDay3.png";
        /// <summary>
        /// Embedded Resource for disabled state calendar's First Recorded Day in search mode
        /// </summary>
        public const String BTN_CALENDAR_FIRST_RECORDED_DAY_DISABLED = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Calendar.FirstRecordedDay4.png";

        /// <summary>
        /// Embedded Resource for normal state calendar's Last Recorded Day in search mode
        /// </summary>
        public const String BTN_CALENDAR_LAST_RECORDED_DAY_NORMAL = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Calendar.LastRecordedDay1.png";
        /// <summary>
        /// Embedded Resource for mouse over state calendar's Last Recorded Day in search mode
        /// </summary>
        public const String BTN_CALENDAR_LAST_RECORDED_DAY_OVER = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Calendar.LastRecordedDay2.png";
        /// <summary>
        /// Embedded Resource for pressed state calendar's Last Recorded Day in search mode
        /// </summary>
        public const String BTN_CALENDAR_LAST_RECORDED_DAY_PRESS = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Calendar.LastRecordedDay3.png";
        /// <summary>
        /// Embedded Resource for disabled state calendar's Last Recorded Day in search mode
        /// </summary>
        public const String BTN_CALENDAR_LAST_RECORDED_DAY_DISABLED = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Calendar.LastRecordedDay4.png";

        /// <summary>
        /// Embedded Resource for normal state calendar's Left Month Picker in search mode
        /// </summary>
        public const String BTN_CALENDAR_LEFT_MONTH_PICKER_NORMAL = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Calendar.LeftMonthPicker1.png";
        /// <summary>
        /// Embedded Resource for mouse over state calendar's Left Month Picker in search mode
        /// </summary>
        public const String BTN_CALENDAR_LEFT_MONTH_PICKER_OVER = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Calendar.LeftMonthPicker2.png";
        /// <summary>
        /// Embedded Resource for pressed state calendar's Left Month Picker in search mode
        /// </summary>
        public const String BTN_CALENDAR_LEFT_MONTH_PICKER_PRESS = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Calendar.LeftMonthPicker3.png";
        /// <summary>
        /// Embedded Resource for disabled state calendar's Left Month Picker in search mode
        /// </summary>
        public const String BTN_CALENDAR_LEFT_MONTH_PICKER_DISABLED = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Calendar.LeftMonthPicker4.png";

        /// <summary>
        /// Embedded Resource for normal state calendar's Right Month Picker in search mode
        /// </summary>
        public const String BTN_CALENDAR_RIGHT_MONTH_PICKER_NORMAL = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Calendar.RightMonthPicker1.png";
        /// <summary>
        /// Embedded Resource for mouse over state calendar's Right Month Picker in search mode
        /// </summary>
        public const String BTN_CALENDAR_RIGHT_MONTH_PICKER_OVER = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Calendar.RightMonthPicker2.png";
        /// <summary>
        /// Embedded Resource for pressed state calendar's Right Month Picker in search mode
        /// </summary>
        public const String BTN_CALENDAR_RIGHT_MONTH_PICKER_PRESS = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Calendar.RightMonthPicker3.png";
        /// <summary>
        /// Embedded Resource for disabled state calendar's Right Month Picker in search mode
        /// </summary>
        public const String BTN_CALENDAR_RIGHT_MONTH_PICKER_DISABLED = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Calendar.RightMonthPicker4.png";
        #endregion Calendar

        #region Time Search
        /// <summary>
        /// Embedded Resource for normal state Audio Select button image in Search Mode
        /// </summary>
        public const String BTN_TIME_SEARCH_AUDIO_SELECT_NORMAL = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Time_Search.audio1.png";
        /// <summary>
        /// Embedded Resource for mouse over state Audio Select button image in Search Mode
        /// </summary>
        public const String BTN_TIME_SEARCH_AUDIO_SELECT_OVER = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Time_Search.audio2.png";
        /// <summary>
        /// Embedded Resource for pressed state Audio Select button image in Search Mode
        /// </summary>
        public const String BTN_TIME_SEARCH_AUDIO_SELECT_PRESSED = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Time_Search.audio3.png";
        /// <summary>
        /// Embedded Resource for disabled state Audio Select button image in Search Mode
        /// </summary>
        public const String BTN_TIME_SEARCH_AUDIO_SELECT_DISABLED = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Time_Search.audio4.png";
        #endregion Audio Select

        #region Channel Blank
        /// <summary>
        /// Embedded Resource for normal state Channel Blank button image in Search Mode
        /// </summary>
        public const String BTN_TIME_SEARCH_CHANNEL_BLANK_NORMAL = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Time_Search.b_ch_blank.jpg";
        /// <summary>
        /// Embedded Resource for mouse over state Channel Blank button image in Search Mode
        /// </summary>
        public const String BTN_TIME_SEARCH_CHANNEL_BLANK_OVER = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Time_Search.b_ch_blank_over.jpg";
        /// <summary>
        /// Embedded Resource for pressed state Channel Blank button image in Search Mode
        /// </summary>
        public const String BTN_TIME_SEARCH_CHANNEL_BLANK_PRESSED = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Time_Search.b_ch_blank_down.jpg";
        /// <summary>
        /// Embedded Resource for disabled state Channel Blank button image in Search Mode
        /// </summary>
        public const String BTN_TIME_SEARCH_CHANNEL_BLANK_DISABLED = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Time_Search.b_ch_blank_overdown.jpg";
        #endregion Channel Blank

        #region Delete All
        /// <summary>
        /// Embedded Resource for normal state Delete All button image in Search Mode
        /// </summary>
        public const String BTN_DELETE_ALL_NORMAL = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Time_Search.delete_all1.png";
        /// <summary>
        /// Embedded Resource for mouse over state Delete All button image in Search Mode
        /// </summary>
        public const String BTN_DELETE_ALL_OVER = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Time_Search.delete_all2.png";
        /// <summary>
        /// Embedded Resource for pressed state Delete All button image in Search Mode
        /// </summary>
        public const String BTN_DELETE_ALL_PRESSED = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Time_Search.delete_all3.png";
        /// <summary>
        /// Embedded Resource for disabled state Delete All button image in Search Mode
        /// </summary>
        public const String BTN_DELETE_ALL_DISABLED = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Time_Search.delete_all4.png";
        #endregion Delete All

        #region Start Searching
        /// <summary>
        /// Embedded Resource for normal state Start Searching button image in Search Mode
        /// </summary>
        public const String BTN_START_SEARCHING_NORMAL = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.start_searching1.png";
        /// <summary>
        /// Embedded Resource for mouse over state Start Searching button image in Search Mode
        /// </summary>
        public const String BTN_START_SEARCHING_OVER = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.start_searching2.png";
        /// <summary>
        /// Embedded Resource for pressed state Start Searching button image in Search Mode
        /// </summary>
        public const String BTN_START_SEARCHING_PRESSED = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.start_searching3.png";
        /// <summary>
        /// Embedded Resource for disabled state Start Searching button image in Search Mode
        /// </summary>
        public const String BTN_START_SEARCHING_DISABLED = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.start_searching4.png";
        #endregion

        #region Text
        /// <summary>
        /// Embedded Resource for normal state Text button image in Search Mode
        /// </summary>
        public const String BTN_TEXT_NORMAL = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.text1.png";
        /// <summary>
        /// Embedded Resource for mouse over state Text button image in Search Mode
        /// </summary>
        public const String BTN_TEXT_OVER = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.text2.png";
        /// <summary>
        /// Embedded Resource for pressed state Text button image in Search Mode
        /// </summary>
        public const String BTN_TEXT_PRESSED = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.text3.png";
        /// <summary>
        /// Embedded Resource for disabled state Text button image in Search Mode
        /// </summary>
        public const String BTN_TEXT_DISABLED = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.text4.png";
        #endregion

        #region Image
        /// <summary>
        /// Embedded Resource for normal state Image button image in Search Mode
        /// </summary>
        public const String BTN_IMAGE_NORMAL = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.image1.png";
        /// <summary>
        /// Embedded Resource for mouse over state Image button image in Search Mode
        /// </summary>
        public const String BTN_IMAGE_OVER = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.image2.png";
        /// <summary>
        /// Embedded Resource for pressed state Image button image in Search Mode
        /// </summary>
        public const String BTN_IMAGE_PRESSED = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.image3.png";
        /// <summary>
        /// Embedded Resource for disabled state Image button image in Search Mode
        /// </summary>
        public const String BTN_IMAGE_DISABLED = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.image4.png";
        #endregion

        #region ScheduleBackup
        /// <summary>
        /// Embedded Resource for Schedule Backup's Logo image in Search Mode
        /// </summary>
        public const String PANEL_SCHEDULE_BACKUP_LOGO = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Backup.schedule_backup_logo.jpg";

        /// <summary>
        /// Embedded Resource for normal state Backup Add button image in Search Mode
        /// </summary>
        public const String IMG_SCHEDULE_BACKUP_BTN_ADD_NORMAL = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Backup.backup_add1.jpg";
        /// <summary>
        /// Embedded Resource for MOUSE OVER state Backup Add button image in Search Mode
        /// </summary>
        public const String IMG_SCHEDULE_BACKUP_BTN_ADD_OVER = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Backup.backup_add2.jpg";
        /// <summary>
        /// Embedded Resource for PRESSED state Backup Add button image in Search Mode
        /// </summary>
        public const String IMG_SCHEDULE_BACKUP_BTN_ADD_PRESSED = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Backup.backup_add3.jpg";
        /// <summary>
        /// Embedded Resource for DISABLED state Backup Add button image in Search Mode
        /// </summary>
        public const String IMG_SCHEDULE_BACKUP_BTN_ADD_DISABLED = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Backup.backup_add4.jpg";

        /// <summary>
        /// Embedded Resource for normal state Backup Edit button image in Search Mode
        /// </summary>
        public const String IMG_SCHEDULE_BACKUP_BTN_EDIT_NORMAL = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Backup.backup_edit1.jpg";
        /// <summary>
        /// Embedded Resource for MOUSE OVER state Backup Edit button image in Search Mode
        /// </summary>
        public const String IMG_SCHEDULE_BACKUP_BTN_EDIT_OVER = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Backup.backup_edit2.jpg";
        /// <summary>
        /// Embedded Resource for PRESSED state Backup Edit button image in Search Mode
        /// </summary>
        public const String IMG_SCHEDULE_BACKUP_BTN_EDIT_PRESSED = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Backup.backup_edit3.jpg";
        /// <summary>
        /// Embedded Resource for DISABLED state Backup Edit button image in Search Mode
        /// </summary>
        public const String IMG_SCHEDULE_BACKUP_BTN_EDIT_DISABLED = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Backup.backup_edit4.jpg";

        /// <summary>
        /// Embedded Resource for normal state Backup Delete button image in Search Mode
        /// </summary>
        public const String IMG_SCHEDULE_BACKUP_BTN_DELETE_NORMAL = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Backup.backup_delete1.jpg";
        /// <summary>
        /// Embedded Resource for MOUSE OVER state Backup Delete button image in Search Mode
        /// </summary>
        public const String IMG_SCHEDULE_BACKUP_BTN_DELETE_OVER = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Backup.backup_delete2.jpg";
        /// <summary>
        /// Embedded Resource for PRESSED state Backup Delete button image in Search Mode
        /// </summary>
        public const String IMG_SCHEDULE_BACKUP_BTN_DELETE_PRESSED = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Backup.backup_delete3.jpg";
        /// <summary>
        /// Embedded Resource for DISABLED state Backup Delete button image in Search Mode
        /// </summary>
        public const String IMG_SCHEDULE_BACKUP_BTN_DELETE_DISABLED = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Backup.backup_delete4.jpg";

        /// <summary>
        /// Embedded Resource for normal state Backup Start button image in Search Mode
        /// </summary>
        public const String IMG_SCHEDULE_BACKUP_BTN_START_NORMAL = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Backup.backup_start1.jpg";
        /// <summary>
        /// Embedded Resource for MOUSE OVER state Backup Start button image in Search Mode
        /// </summary>
        public const String IMG_SCHEDULE_BACKUP_BTN_START_OVER = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Backup.backup_start2.jpg";
        /// <summary>
        /// Embedded Resource for PRESSED state Backup Start button image in Search Mode
        /// </summary>
        public const String IMG_SCHEDULE_BACKUP_BTN_START_PRESSED = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Backup.backup_start3.jpg";
        /// <summary>
        /// Embedded Resource for DISABLED state Backup Start button image in Search Mode
        /// </summary>
        public const String IMG_SCHEDULE_BACKUP_BTN_START_DISABLED = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Backup.backup_start4.jpg";

        /// <summary>
        /// Embedded Resource for normal state Backup Stop button image in Search Mode
        /// </summary>
        public const String IMG_SCHEDULE_BACKUP_BTN_STOP_NORMAL = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Backup.backup_stop1.jpg";
        /// <summary>
        /// Embedded Resource for MOUSE OVER state Backup Stop button image in Search Mode
        /// </summary>
        public const String IMG_SCHEDULE_BACKUP_BTN_STOP_OVER = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Backup.backup_stop2.jpg";
        /// <summary>
        /// Embedded Resource for PRESSED state Backup Stop button image in Search Mode
        /// </summary>
        public const String IMG_SCHEDULE_BACKUP_BTN_STOP_PRESSED = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Backup.backup_stop3.jpg";
        /// <summary>
        /// Embedded Resource for DISABLED state Backup Stop button image in Search Mode
        /// </summary>
        public const String IMG_SCHEDULE_BACKUP_BTN_STOP_DISABLED = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Backup.backup_stop4.jpg";

        /// <summary>
        /// Embedded Resource for normal state Backup Cancel button image in Search Mode
        /// </summary>
        public const String IMG_SCHEDULE_BACKUP_BTN_CANCEL_NORMAL = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Backup.backup_cancel1.png";
        /// <summary>
        /// Embedded Resource for MOUSE OVER state Backup Cancel button image in Search Mode
        /// </summary>
        public const String IMG_SCHEDULE_BACKUP_BTN_CANCEL_OVER = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Backup.backup_cancel2.png";
        /// <summary>
        /// Embedded Resource for PRESSED state Backup Cancel button image in Search Mode
        /// </summary>
        public const String IMG_SCHEDULE_BACKUP_BTN_CANCEL_PRESSED = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Backup.backup_cancel3.png";
        /// <summary>
        /// Embedded Resource for DISABLED state Backup Cancel button image in Search Mode
        /// </summary>
        public const String IMG_SCHEDULE_BACKUP_BTN_CANCEL_DISABLED = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Backup.backup_cancel4.png";

        /// <summary>
        /// Embedded Resource for normal state Backup Search button image in Search Mode
        /// </summary>
        public const String IMG_SCHEDULE_BACKUP_BTN_SEARCH_NORMAL = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Backup.backup_search1.jpg";
        /// <summary>
        /// Embedded Resource for MOUSE OVER state Backup Search button image in Search Mode
        /// </summary>
        public const String IMG_SCHEDULE_BACKUP_BTN_SEARCH_OVER = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Backup.backup_search2.jpg";
        /// <summary>
        /// Embedded Resource for PRESSED state Backup Search button image in Search Mode
        /// </summary>
        public const String IMG_SCHEDULE_BACKUP_BTN_SEARCH_PRESSED = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Backup.backup_search3.jpg";
        /// <summary>
        /// Embedded Resource for DISABLED state Backup Search button image in Search Mode
        /// </summary>
        public const String IMG_SCHEDULE_BACKUP_BTN_SEARCH_DISABLED = "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Backup.backup_search4.jpg";

        #endregion ScheduleBackup

        #region Search Mode
        /// <summary>
        /// Embedded Resource for Panel Background image in Search mode
        /// </summary>
        public const String BACK_GROUND_SEARCH = "Resources.Graphic_Resources.Main_Panel.Shared.Display_Layouts.search_mode_bg.png";
        #endregion 
        #endregion

        #region ControlPanel
        /// <summary>
        /// Embedded Resource for normal state 4 Screen Layout button image in Live Mode and Time search
        /// </summary>
        public const String BTN_DISPLAY_LAYOUT_4_NORMAL = "Resources.Graphic_Resources.Main_Panel.Shared.Display_Layouts.screen_four1.png";
        /// <summary>
        /// Embedded Resource for mouse over state 4 Screen Layout button image in Live Mode and Time search
        /// </summary>
        public const String BTN_DISPLAY_LAYOUT_4_OVER = "Resources.Graphic_Resources.Main_Panel.Shared.Display_Layouts.screen_four2.png";
        /// <summary>
        /// Embedded Resource for pressed state 4 Screen Layout button image in Live Mode and Time search
        /// </summary>
        public const String BTN_DISPLAY_LAYOUT_4_PRESSED = "Resources.Graphic_Resources.Main_Panel.Shared.Display_Layouts.screen_four3.png";
        /// <summary>
        /// Embedded Resource for disabled state 4 Screen Layout button image in Live Mode and Time search
        /// </summary>
        public const String BTN_DISPLAY_LAYOUT_4_DISABLED = "Resources.Graphic_Resources.Main_Panel.Shared.Display_Layouts.screen_four4.png";

        /// <summary>
        /// Embedded Resource for normal state 6 Screen Layout button image in Live Mode and Time search
        /// </summary>
        public const String BTN_DISPLAY_LAYOUT_6_NORMAL = "Resources.Graphic_Resources.Main_Panel.Shared.Display_Layouts.screen_six1.png";
        /// <summary>
        /// Embedded Resource for mouse over state 6 Screen Layout button image in Live Mode and Time search
        /// </summary>
        public const String BTN_DISPLAY_LAYOUT_6_OVER = "Resources.Graphic_Resources.Main_Panel.Shared.Display_Layouts.screen_six2.png";
        /// <summary>
        /// Embedded Resource for pressed state 6 Screen Layout button image in Live Mode and Time search
        /// </summary>
        public const String BTN_DISPLAY_LAYOUT_6_PRESSED = "Resources.Graphic_Resources.Main_Panel.Shared.Display_Layouts.screen_six3.png";
        /// <summary>
        /// Embedded Resource for disabled state 6 Screen Layout button image in Live Mode and Time search
        /// </summary>
        public const String BTN_DISPLAY_LAYOUT_6_DISABLED = "Resources.Graphic_Resources.Main_Panel.Shared.Display_Layouts.screen_six4.png";

        /// <summary>
        /// Embedded Resource for normal state 9 Screen Layout button image in Live Mode and Time search
        /// </summary>
        public const String BTN_DISPLAY_LAYOUT_9_NORMAL = "Resources.Graphic_Resources.Main_Panel.Shared.Display_Layouts.screen_nine1.png";
        /// <summary>
        /// Embedded Resource for mouse over state 9 Screen Layout button image in Live Mode and Time search
        /// </summary>
        public const String BTN_DISPLAY_LAYOUT_9_OVER = "Resources.Graphic_Resources.Main_Panel.Shared.Display_Layouts.screen_nine2.png";
        /// <summary>
        /// Embedded Resource for pressed state 9 Screen Layout button image in Live Mode and Time search
        /// </summary>
        public const String BTN_DISPLAY_LAYOUT_9_PRESSED = "Resources.Graphic_Resources.Main_Panel.Shared.Display_Layouts.screen_nine3.png";
        /// <summary>
        /// Embedded Resource for disabled state 9 Screen Layout button image in Live Mode and Time search
        /// </summary>
        public const String BTN_DISPLAY_LAYOUT_9_DISABLED = "Resources.Graphic_Resources.Main_Panel.Shared.Display_Layouts.screen_nine4.png";

        /// <summary>
        /// Embedded Resource for normal state 10 Screen Layout button image in Live Mode and Time search
        /// </summary>
        public const String BTN_DISPLAY_LAYOUT_10_NORMAL = "Resources.Graphic_Resources.Main_Panel.Shared.Display_Layouts.screen_ten1.png";
        /// <summary>
        /// Embedded Resource for mouse over state 10 Screen Layout button image in Live Mode and Time search
        /// </summary>
        public const String BTN_DISPLAY_LAYOUT_10_OVER = "Resources.Graphic_Resources.Main_Panel.Shared.Display_Layouts.screen_ten2.png";
        /// <summary>
        /// Embedded Resource for pressed state 10 Screen Layout button image in Live Mode and Time search
        /// </summary>
        public const String BTN_DISPLAY_LAYOUT_10_PRESSED = "Resources.Graphic_Resources.Main_Panel.Shared.Display_Layouts.screen_ten3.png";
        /// <summary>
        /// Embedded Resource for disabled state 10 Screen Layout button image in Live Mode and Time search
        /// </summary>
        public const String BTN_DISPLAY_LAYOUT_10_DISABLED = "Resources.Graphic_Resources.Main_Panel.Shared.Display_Layouts.screen_ten4.png";

        /// <summary>
        /// Embedded Resource for normal state 13 Screen Layout button image in Live Mode and Time search
        /// </summary>
        public const String BTN_DISPLAY_LAYOUT_13_NORMAL = "Resources.Graphic_Resources.Main_Panel.Shared.Display_Layouts.screen_thirteen1.png";
        /// <summary>
        /// Embedded Resource for mouse over state 13 Screen Layout button image in Live Mode and Time search
        /// </summary>
        public const String BTN_DISPLAY_LAYOUT_13_OVER = "Resources.Graphic_Resources.Main_Panel.Shared.Display_Layouts.screen_thirteen2.png";
        /// <summary>
        /// Embedded Resource for pressed state 13 Screen Layout button image in Live Mode and Time search
        /// </summary>
        public const String BTN_DISPLAY_LAYOUT_13_PRESSED = "Resources.Graphic_Resources.Main_Panel.Shared.Display_Layouts.screen_thirteen3.png";
        /// <summary>
        /// Embedded Resource for disabled state 13 Screen Layout button image in Live Mode and Time search
        /// </summary>
        public const String BTN_DISPLAY_LAYOUT_13_DISABLED = "Resources.Graphic_Resources.Main_Panel.Shared.Display_Layouts.screen_thirteen4.png";

        /// <summary>
        /// Embedded Resource for normal state 16 Screen Layout button image in Live Mode and Time search
        /// </summary>
        public const String BTN_DISPLAY_LAYOUT_16_NORMAL = "Resources.Graphic_Resources.Main_Panel.Shared.Display_Layouts.screen_sixteen1.png";
        /// <summary>
        /// Embedded Resource for mouse over state 16 Screen Layout button image in Live Mode and Time search
        /// </summary>
        public const String BTN_DISPLAY_LAYOUT_16_OVER = "Resources.Graphic_Resources.Main_Panel.Shared.Display_Layouts.screen_sixteen2.png";
        /// <summary>
        /// Embedded Resource for pressed state 16 Screen Layout button image in Live Mode and Time search
        /// </summary>
        public const String BTN_DISPLAY_LAYOUT_16_PRESSED = "Resources.Graphic_Resources.Main_Panel.Shared.Display_Layouts.screen_sixteen3.png";
        /// <summary>
        /// Embedded Resource for disabled state 16 Screen Layout button image in Live Mode and Time search
        /// </summary>
        public const String BTN_DISPLAY_LAYOUT_16_DISABLED = "Resources.Graphic_Resources.Main_Panel.Shared.Display_Layouts.screen_sixteen4.png";

        /// <summary>
        /// Embedded Resource for normal state 25 Screen Layout button image in Live Mode and Time search
        /// </summary>
        public const String BTN_DISPLAY_LAYOUT_25_NORMAL = "Resources.Graphic_Resources.Main_Panel.Shared.Display_Layouts.screen_twentyfive1.png";
        /// <summary>
        /// Embedded Resource for mouse over state 25 Screen Layout button image in Live Mode and Time search
        /// </summary>
        public const String BTN_DISPLAY_LAYOUT_25_OVER = "Resources.Graphic_Resources.Main_Panel.Shared.Display_Layouts.screen_twentyfive2.png";
        /// <summary>
        /// Embedded Resource for pressed state 25 Screen Layout button image in Live Mode and Time search
        /// </summary>
        public const String BTN_DISPLAY_LAYOUT_25_PRESSED = "Resources.Graphic_Resources.Main_Panel.Shared.Display_Layouts.screen_twentyfive3.png";
        /// <summary>
        /// Embedded Resource for disabled state 25 Screen Layout button image in Live Mode and Time search
        /// </summary>
        public const String BTN_DISPLAY_LAYOUT_25_DISABLED = "Resources.Graphic_Resources.Main_Panel.Shared.Display_Layouts.screen_twentyfive4.png";

        /// <summary>
        /// Embedded Resource for normal state 36 Screen Layout button image in Live Mode and Time search
        /// </summary>
        public const String BTN_DISPLAY_LAYOUT_36_NORMAL = "Resources.Graphic_Resources.Main_Panel.Shared.Display_Layouts.screen_thirtysix1.png";
        /// <summary>
        /// Embedded Resource for mouse over state 36 Screen Layout button image in Live Mode and Time search
        /// </summary>
        public const String BTN_DISPLAY_LAYOUT_36_OVER = "Resources.Graphic_Resources.Main_Panel.Shared.Display_Layouts.screen_thirtysix2.png";
        /// <summary>
        /// Embedded Resource for pressed state 36 Screen Layout button image in Live Mode and Time search
        /// </summary>
        public const String BTN_DISPLAY_LAYOUT_36_PRESSED = "Resources.Graphic_Resources.Main_Panel.Shared.Display_Layouts.screen_thirtysix3.png";
        /// <summary>
        /// Embedded Resource for disabled state 36 Screen Layout button image in Live Mode and Time search
        /// </summary>
        public const String BTN_DISPLAY_LAYOUT_36_DISABLED = "Resources.Graphic_Resources.Main_Panel.Shared.Display_Layouts.screen_thirtysix4.png";

        /// <summary>
        /// Embedded Resource for normal state 64 Screen Layout button image in Live Mode and Time search
        /// </summary>
        public const String BTN_DISPLAY_LAYOUT_64_NORMAL = "Resources.Graphic_Resources.Main_Panel.Shared.Display_Layouts.screen_sixtyfour1.png";
        /// <summary>
        /// Embedded Resource for mouse over state 64 Screen Layout button image in Live Mode and Time search
        /// </summary>
        public const String BTN_DISPLAY_LAYOUT_64_OVER = "Resources.Graphic_Resources.Main_Panel.Shared.Display_Layouts.screen_sixtyfour2.png";
        /// <summary>
        /// Embedded Resource for pressed state 64 Screen Layout button image in Live Mode and Time search
        /// </summary>
        public const String BTN_DISPLAY_LAYOUT_64_PRESSED = "Resources.Graphic_Resources.Main_Panel.Shared.Display_Layouts.screen_sixtyfour3.png";
        /// <summary>
        /// Embedded Resource for disabled state 64 Screen Layout button image in Live Mode and Time search
        /// </summary>
        public const String BTN_DISPLAY_LAYOUT_64_DISABLED = "Resources.Graphic_Resources.Main_Panel.Shared.Display_Layouts.screen_sixtyfour4.png";


        /// <summary>
        /// Embedded Resource for normal state Full Screen Layout button image in Live Mode and Time search
        /// </summary>
        public const String BTN_DISPLAY_LAYOUT_FS_NORMAL = "Resources.Graphic_Resources.Main_Panel.Shared.Display_Layouts.full_screen1.png";
        /// <summary>
        /// Embedded Resource for mouse over state Full Screen Layout button image in Live Mode and Time search
        /// </summary>
        public const String BTN_DISPLAY_LAYOUT_FS_OVER = "Resources.Graphic_Resources.Main_Panel.Shared.Display_Layouts.full_screen2.png";
        /// <summary>
        /// Embedded Resource for pressed state Full Screen Layout button image in Live Mode and Time search
        /// </summary>
        public const String BTN_DISPLAY_LAYOUT_FS_PRESSED = "Resources.Graphic_Resources.Main_Panel.Shared.Display_Layouts.full_screen3.png";
        /// <summary>
        /// Embedded Resource for disabled state Full Screen Layout button image in Live Mode and Time search
        /// </summary>
        public const String BTN_DISPLAY_LAYOUT_FS_DISABLED = "Resources.Graphic_Resources.Main_Panel.Shared.Display_Layouts.full_screen4.png";

        /// <summary>
        /// Embedded Resource for normal state Rotation Layout button image in Live Mode and Time search
        /// </summary>
        public const String BTN_DISPLAY_LAYOUT_ROTATE_NORMAL = "Resources.Graphic_Resources.Main_Panel.Shared.Display_Layouts.rotate1.png";
        /// <summary>
        /// Embedded Resource for mouse over state Rotation Layout button image in Live Mode and Time search
        /// </summary>
        public const String BTN_DISPLAY_LAYOUT_ROTATE_OVER = "Resources.Graphic_Resources.Main_Panel.Shared.Display_Layouts.rotate2.png";
        /// <summary>
        /// Embedded Resource for pressed state Rotation Layout button image in Live Mode and Time search
        /// </summary>
        public const String BTN_DISPLAY_LAYOUT_ROTATE_PRESSED = "Resources.Graphic_Resources.Main_Panel.Shared.Display_Layouts.rotate3.png";
        /// <summary>
        /// Embedded Resource for disabled state Rotation Layout button image in Live Mode and Time search
        /// </summary>
        public const String BTN_DISPLAY_LAYOUT_ROTATE_DISABLED = "Resources.Graphic_Resources.Main_Panel.Shared.Display_Layouts.rotate4.png";

        /// <summary>
        /// Embedded Resource for normal state Live Mode button image in Live Mode and Time search
        /// </summary>
        public const String IMG_BTN_LIVE_MODE_NORMAL = "Resources.Graphic_Resources.Main_Panel.Shared.Display_Layouts.live1.png";
        /// <summary>
        /// Embedded Resource for mouse over state Live Mode button image in Live Mode and Time search
        /// </summary>
        public const String IMG_BTN_LIVE_MODE_OVER = "Resources.Graphic_Resources.Main_Panel.Shared.Display_Layouts.live2.png";
        /// <summary>
        /// Embedded Resource for pressed state Live Mode button image in Live Mode and Time search
        /// </summary>
        public const String IMG_BTN_LIVE_MODE_PRESSED = "Resources.Graphic_Resources.Main_Panel.Shared.Display_Layouts.live3.png";
        /// <summary>
        /// Embedded Resource for disabled state Live Mode button image in Live Mode and Time search
        /// </summary>
        public const String IMG_BTN_LIVE_MODE_DISABLED = "Resources.Graphic_Resources.Main_Panel.Shared.Display_Layouts.live4.png";

        /// <summary>
        /// Embedded Resource for normal state Search Mode button image in Live Mode and Play Back
        /// </summary>
        public const String IMG_BTN_SEARCH_MODE_NORMAL = "Resources.Graphic_Resources.Main_Panel.Shared.Display_Layouts.search1.png";
        /// <summary>
        /// Embedded Resource for mouse over state Search Mode button image in Live Mode and Play Back
        /// </summary>
        public const String IMG_BTN_SEARCH_MODE_OVER = "Resources.Graphic_Resources.Main_Panel.Shared.Display_Layouts.search2.png";
        /// <summary>
        /// Embedded Resource for pressed state Search Mode button image in Live Mode and Play Back
        /// </summary>
        public const String IMG_BTN_SEARCH_MODE_PRESSED = "Resources.Graphic_Resources.Main_Panel.Shared.Display_Layouts.search3.png";
        /// <summary>
        /// Embedded Resource for disabled state Search Mode button image in Live Mode and Play Back
        /// </summary>
        public const String IMG_BTN_SEARCH_MODE_DISABLED = "Resources.Graphic_Resources.Main_Panel.Shared.Display_Layouts.search4.png";

        /// <summary>
        /// Embedded Resource for normal state Setup Mode button image in Live Mode and Time search
        /// </summary>
        public const String IMG_BTN_SETUP_MODE_NORMAL = "Resources.Graphic_Resources.Main_Panel.Shared.Display_Layouts.setup1.png";
        /// <summary>
        /// Embedded Resource for mouse over state Setup Mode button image in Live Mode and Time search
        /// </summary>
        public const String IMG_BTN_SETUP_MODE_OVER = "Resources.Graphic_Resources.Main_Panel.Shared.Display_Layouts.setup2.png";
        /// <summary>
        /// Embedded Resource for pressed state Setup Mode button image in Live Mode and Time search
        /// </summary>
        public const String IMG_BTN_SETUP_MODE_PRESSED = "Resources.Graphic_Resources.Main_Panel.Shared.Display_Layouts.setup3.png";
        /// <summary>
        /// Embedded Resource for disabled state Setup Mode button image in Live Mode and Time search
        /// </summary>
        public const String IMG_BTN_SETUP_MODE_DISABLED = "Resources.Graphic_Resources.Main_Panel.Shared.Display_Layouts.setup4.png";

        /// <summary>
        /// Embedded Resource for normal state LogOut button image in Live Mode and Time search
        /// </summary>
        public const String IMG_BTN_LOG_OUT_NORMAL = "Resources.Graphic_Resources.Main_Panel.Shared.Display_Layouts.logout1.png";
        /// <summary>
        /// Embedded Resource for mouse over state LogOut button image in Live Mode and Time search
        /// </summary>
        public const String IMG_BTN_LOG_OUT_OVER = "Resources.Graphic_Resources.Main_Panel.Shared.Display_Layouts.logout2.png";
        /// <summary>
        /// Embedded Resource for pressed state LogOut button image in Live Mode and Time search
        /// </summary>
        public const String IMG_BTN_LOG_OUT_PRESSED = "Resources.Graphic_Resources.Main_Panel.Shared.Display_Layouts.logout3.png";
        /// <summary>
        /// Embedded Resource for disabled state LogOut button image in Live Mode and Time search
        /// </summary>
        public const String IMG_BTN_LOG_OUT_DISABLED = "Resources.Graphic_Resources.Main_Panel.Shared.Display_Layouts.logout4.png";

        /// <summary>
        /// Embedded Resource for normal state Pac DM button image in Live Mode and Time search
        /// </summary>
        public const String IMG_BTN_PACDM_NORMAL = "Resources.Graphic_Resources.Main_Panel.Shared.Display_Layouts.PAC1.png";
        /// <summary>
        /// Embedded Resource for mouse over state Pac DM button image in Live Mode and Time search
        /// </summary>
        public const String IMG_BTN_PACDM_OVER = "Resources.Graphic_Resources.Main_Panel.Shared.Display_Layouts.PAC2.png";
        /// <summary>
        /// Embedded Resource for pressed state Pac DM button image in Live Mode and Time search
        /// </summary>
        public const String IMG_BTN_PACDM_PRESSED = "Resources.Graphic_Resources.Main_Panel.Shared.Display_Layouts.PAC3.png";
        /// <summary>
        /// Embedded Resource for disabled state Pac DM button image in Live Mode and Time search
        /// </summary>
        public const String IMG_BTN_PACDM_DISABLED = "Resources.Graphic_Resources.Main_Panel.Shared.Display_Layouts.PAC4.png";

        /// <summary>
        /// Embedded Resource for normal state Panic button image in Live Mode
        /// </summary>
        public const String IMG_BTN_PANIC_NORMAL = "Resources.Graphic_Resources.Main_Panel.Shared.Display_Layouts.panic1.png";
        /// <summary>
        /// Embedded Resource for mouse over state Panic button image in Live Mode
        /// </summary>
        public const String IMG_BTN_PANIC_OVER = "Resources.Graphic_Resources.Main_Panel.Shared.Display_Layouts.panic2.png";
        /// <summary>
        /// Embedded Resource for pressed state Panic button image in Live Mode
        /// </summary>
        public const String IMG_BTN_PANIC_PRESSED = "Resources.Graphic_Resources.Main_Panel.Shared.Display_Layouts.panic3.png";
        /// <summary>
        /// Embedded Resource for disabled state Panic button image in Live Mode
        /// </summary>
        public const String IMG_BTN_PANIC_DISABLED = "Resources.Graphic_Resources.Main_Panel.Shared.Display_Layouts.panic4.png";

        /// <summary>
        /// Embedded Resource for normal state Two way audio button image in Live Mode
        /// </summary>
        public const String IMG_BTN_2WAY_AUDIO_NORMAL = "Resources.Graphic_Resources.Main_Panel.Shared.Display_Layouts.audio1.jpg";
        /// <summary>
        /// Embedded Resource for mouse over state Two way audio button image in Live Mode
        /// </summary>
        public const String IMG_BTN_2WAY_AUDIO_OVER = "Resources.Graphic_Resources.Main_Panel.Shared.Display_Layouts.audio2.jpg";
        /// <summary>
        /// Embedded Resource for pressed state Two way audio button image in Live Mode
        /// </summary>
        public const String IMG_BTN_2WAY_AUDIO_PRESSED = "Resources.Graphic_Resources.Main_Panel.Shared.Display_Layouts.audio3.jpg";
        /// <summary>
        /// Embedded Resource for disabled state Two way audio button image in Live Mode
        /// </summary>
        public const String IMG_BTN_2WAY_AUDIO_DISABLED = "Resources.Graphic_Resources.Main_Panel.Shared.Display_Layouts.audio4.jpg";
        #endregion ControlPanel

        #region MainMenu
        /// <summary>
        /// Embedded Resource for normal state Server Icon image in Menu
        /// </summary>
        public const String SERVER_ICON = "Resources.Graphic_Resources.Main_Panel.Shared.server.ico";
        /// <summary>
        /// Embedded Resource for normal state Remote Icon image in Menu
        /// </summary>
        public const String REMOTE_ICON = "Resources.Graphic_Resources.Main_Panel.Shared.remote.ico";

        /// <summary>
        /// Embedded Resource for Warning Icon image in Menu
        /// </summary>
        public const String IMG_ICON_WARNING = "Resources.Graphic_Resources.Main_Panel.Shared.msgbox_warning.png";
        /// <summary>
        /// Embedded Resource for Error Icon image in Menu
        /// </summary>
        public const String IMG_ICON_ERROR = "Resources.Graphic_Resources.Main_Panel.Shared.msgbox_error.png";
        /// <summary>
        /// Embedded Resource for Information Icon image in Menu
        /// </summary>
        public const String IMG_ICON_INFORMATION = "Resources.Graphic_Resources.Main_Panel.Shared.msgbox_information.png";
        /// <summary>
        /// Embedded Resource for Question Icon image in Menu
        /// </summary>
        public const String IMG_ICON_QUESTION = "Resources.Graphic_Resources.Main_Panel.Shared.msgbox_question.png";

        /// <summary>
        /// Embedded Resource for Hasp Alert image
        /// </summary>
        public const String IMG_HASP_ALERT = "Resources.Graphic_Resources.Main_Panel.Shared.Display_Layouts.HaspAlert.png";
        #endregion Main menu

        #region JogDial

        // Forward
        /// <summary>
        /// Embedded Resource for normal state play forword button image in Live Mode and Time search
        /// </summary>
        public const String BTN_JOG_DIAL_PLAY_FW_NORMAL = "Resources.Graphic_Resources.Main_Panel.Shared.Jog_Dial.forward1.png";
        /// <summary>
        /// Embedded Resource for mouse over state play forword button image in Live Mode and Time search
        /// </summary>
        public const String BTN_JOG_DIAL_PLAY_FW_OVER = "Resources.Graphic_Resources.Main_Panel.Shared.Jog_Dial.forward2.png";
        /// <summary>
        /// Embedded Resource for pressed state play forword button image in Live Mode and Time search
        /// </summary>
        public const String BTN_JOG_DIAL_PLAY_FW_PRESSED = "Resources.Graphic_Resources.Main_Panel.Shared.Jog_Dial.forward3.png";

        // Backward
        /// <summary>
        /// Embedded Resource for normal state play backward button image in Live Mode and Time search
        /// </summary>
        public const String BTN_JOG_DIAL_PLAY_BW_NORMAL = "Resources.Graphic_Resources.Main_Panel.Shared.Jog_Dial.reverse1.png";
        /// <summary>
        /// Embedded Resource for mouse over state play backward button image in Live Mode and Time search
        /// </summary>
        public const String BTN_JOG_DIAL_PLAY_BW_OVER = "Resources.Graphic_Resources.Main_Panel.Shared.Jog_Dial.reverse2.png";
        /// <summary>
        /// Embedded Resource for pressed state play backward button image in Live Mode and Time search
        /// </summary>
        public const String BTN_JOG_DIAL_PLAY_BW_PRESSED = "Resources.Graphic_Resources.Main_Panel.Shared.Jog_Dial.reverse3.png";

        // Step Forward
        /// <summary>
        /// Embedded Resource for normal state Step forward button image in Live Mode and Time search
        /// </summary>
        public const String BTN_JOG_DIAL_STEP_FW_NORMAL = "Resources.Graphic_Resources.Main_Panel.Shared.Jog_Dial.forward_step1.png";
        /// <summary>
        /// Embedded Resource for mouse over state Step forward button image in Live Mode and Time search
        /// </summary>
        public const String BTN_JOG_DIAL_STEP_FW_OVER = "Resources.Graphic_Resources.Main_Panel.Shared.Jog_Dial.forward_step2.png";
        /// <summary>
        /// Embedded Resource for pressed state Step forward button image in Live Mode and Time search
        /// </summary>
        public const String BTN_JOG_DIAL_STEP_FW_PRESSED = "Resources.Graphic_Resources.Main_Panel.Shared.Jog_Dial.forward_step3.png";

        // Step Backward
        /// <summary>
        /// Embedded Resource for normal state Step backward button image in Live Mode and Time search
        /// </summary>
        public const String BTN_JOG_DIAL_STEP_BW_NORMAL = "Resources.Graphic_Resources.Main_Panel.Shared.Jog_Dial.reverse_step1.png";
        /// <summary>
        /// Embedded Resource for mouse over state Step backward button image in Live Mode and Time search
        /// </summary>
        public const String BTN_JOG_DIAL_STEP_BW_OVER = "Resources.Graphic_Resources.Main_Panel.Shared.Jog_Dial.reverse_step2.png";
        /// <summary>
        /// Embedded Resource for pressed state Step backward button image in Live Mode and Time search
        /// </summary>
        public const String BTN_JOG_DIAL_STEP_BW_PRESSED = "Resources.Graphic_Resources.Main_Panel.Shared.Jog_Dial.reverse_step3.png";

        // Jump End
        /// <summary>
        /// Embedded Resource for normal state Jump End button image in Live Mode and Time search
        /// </summary>
        public const String BTN_JOG_DIAL_JUMP_END_NORMAL = "Resources.Graphic_Resources.Main_Panel.Shared.Jog_Dial.fast_forward1.png";
        /// <summary>
        /// Embedded Resource for mouse over state Jump End button image in Live Mode and Time search
        /// </summary>
        public const String BTN_JOG_DIAL_JUMP_END_OVER = "Resources.Graphic_Resources.Main_Panel.Shared.Jog_Dial.fast_forward2.png";
        /// <summary>
        /// Embedded Resource for pressed state Jump End button image in Live Mode and Time search
        /// </summary>
        public const String BTN_JOG_DIAL_JUMP_END_PRESSED = "Resources.Graphic_Resources.Main_Panel.Shared.Jog_Dial.fast_forward3.png";

        // Jump Start
        /// <summary>
        /// Embedded Resource for normal state Jump Start button image in Live Mode and Time search
        /// </summary>
        public const String BTN_JOG_DIAL_JUMP_START_NORMAL = "Resources.Graphic_Resources.Main_Panel.Shared.Jog_Dial.fast_reverse1.png";
        /// <summary>
        /// Embedded Resource for mouse over state Jump Start button image in Live Mode and Time search
        /// </summary>
        public const String BTN_JOG_DIAL_JUMP_START_OVER = "Resources.Graphic_Resources.Main_Panel.Shared.Jog_Dial.fast_reverse2.png";
        /// <summary>
        /// Embedded Resource for pressed state Jump Start button image in Live Mode and Time search
        /// </summary>
        public const String BTN_JOG_DIAL_JUMP_START_PRESSED = "Resources.Graphic_Resources.Main_Panel.Shared.Jog_Dial.fast_reverse3.png";

        // Pause
        /// <summary>
        /// Embedded Resource for normal state Pause button image in Live Mode and Time search
        /// </summary>
        public const String BTN_JOG_DIAL_PAUSE_NORMAL = "Resources.Graphic_Resources.Main_Panel.Shared.Jog_Dial.pause1.png";
        /// <summary>
        /// Embedded Resource for mouse over state Pause button image in Live Mode and Time search
        /// </summary>
        public const String BTN_JOG_DIAL_PAUSE_OVER = "Resources.Graphic_Resources.Main_Panel.Shared.Jog_Dial.pause2.png";
        /// <summary>
        /// Embedded Resource for pressed state Pause button image in Live Mode and Time search
        /// </summary>
        public const String BTN_JOG_DIAL_PAUSE_PRESSED = "Resources.Graphic_Resources.Main_Panel.Shared.Jog_Dial.pause3.png";

        // Stop
        /// <summary>
        /// Embedded Resource for normal state Stop button image in Live Mode and Time search
        /// </summary>
        public const String BTN_JOG_DIAL_STOP_NORMAL = "Resources.Graphic_Resources.Main_Panel.Shared.Jog_Dial.stop1.png";
        /// <summary>
        /// Embedded Resource for mouse over state Stop button image in Live Mode and Time search
        /// </summary>
        public const String BTN_JOG_DIAL_STOP_OVER = "Resources.Graphic_Resources.Main_Panel.Shared.Jog_Dial.stop2.png";
        /// <summary>
        /// Embedded Resource for pressed state Stop button image in Live Mode and Time search
        /// </summary>
        public const String BTN_JOG_DIAL_STOP_PRESSED = "Resources.Graphic_Resources.Main_Panel.Shared.Jog_Dial.stop3.png";



        /// <summary>
        /// Embedded Resource for Background of Jog Dial
        /// </summary>
        public const String JOG_DIAL_BACKGROUND = "Resources.Graphic_Resources.Main_Panel.Shared.Jog_Dial.grey-bg.png";
        /// <summary>
        /// Embedded Resource for Shuffle Animation
        /// </summary>
        public const String JOG_DIAL_SHUFFLE = "Resources.Graphic_Resources.Main_Panel.Shared.Jog_Dial.bg-cut-out.png";
        /// <summary>
        /// Embedded Resource for Shuffle Animation with Spikes
        /// </summary>
        public const String JOG_DIAL_SHUFFLE_SPIKES = "Resources.Graphic_Resources.Main_Panel.Shared.Jog_Dial.spikes.png";



        #endregion JogDial

        #region SetupMode

        /// <summary>
        /// Embedded Resource for normal state Save button image in Setup Mode
        /// </summary>
        public const String BTN_SAVE_NORMAL = "Resources.Graphic_Resources.Main_Panel.Shared.Setup_Mode.save1.png";
        /// <summary>
        /// Embedded Resource for mouse over state Save button image in Setup Mode
        /// </summary>
        public const String BTN_SAVE_OVER = "Resources.Graphic_Resources.Main_Panel.Shared.Setup_Mode.save2.png";
        /// <summary>
        /// Embedded Resource for pressed state Save button image in Setup Mode
        /// </summary>
        public const String BTN_SAVE_PRESSED = "Resources.Graphic_Resources.Main_Panel.Shared.Setup_Mode.save3.png";
        /// <summary>
        /// Embedded Resource for disabled state Save button image in Setup Mode
        /// </summary>
        public const String BTN_SAVE_DISABLED = "Resources.Graphic_Resources.Main_Panel.Shared.Setup_Mode.save4.png";

        /// <summary>
        /// Embedded Resource for normal state Load button image in Setup Mode
        /// </summary>
        public const String BTN_LOAD_NORMAL = "Resources.Graphic_Resources.Main_Panel.Shared.Setup_Mode.load1.png";
        /// <summary>
        /// Embedded Resource for mouse over state Load button image in Setup Mode
        /// </summary>
        public const String BTN_LOAD_OVER = "Resources.Graphic_Resources.Main_Panel.Shared.Setup_Mode.load2.png";
        /// <summary>
        /// Embedded Resource for pressed state Load button image in Setup Mode
        /// </summary>
        public const String BTN_LOAD_PRESSED = "Resources.Graphic_Resources.Main_Panel.Shared.Setup_Mode.load3.png";
        /// <summary>
        /// Embedded Resource for disabled state Load button image in Setup Mode
        /// </summary>
        public const String BTN_LOAD_DISABLED = "Resources.Graphic_Resources.Main_Panel.Shared.Setup_Mode.load4.png";

        /// <summary>
        /// Embedded Resource for normal state Help button image in Setup Mode
        /// </summary>
        public const String BTN_HELP_NORMAL = "Resources.Graphic_Resources.Main_Panel.Shared.Setup_Mode.help1.png";
        /// <summary>
        /// Embedded Resource for mouse over state Help button image in Setup Mode
        /// </summary>
        public const String BTN_HELP_OVER = "Resources.Graphic_Resources.Main_Panel.Shared.Setup_Mode.help2.png";
        /// <summary>
        /// Embedded Resource for pressed state Help button image in Setup Mode
        /// </summary>
        public const String BTN_HELP_PRESSED = "Resources.Graphic_Resources.Main_Panel.Shared.Setup_Mode.help3.png";
        /// <summary>
        /// Embedded Resource for disabled state Help button image in Setup Mode
        /// </summary>
        public const String BTN_HELP_DISABLED = "Resources.Graphic_Resources.Main_Panel.Shared.Setup_Mode.help4.png";

        /// <summary>
        /// Embedded Resource for normal state Add button image in Setup Mode
        /// </summary>
        public const String BTN_ADD_NORMAL = "Resources.Graphic_Resources.Main_Panel.Shared.Setup_Mode.add1.png";
        /// <summary>
        /// Embedded Resource for mouse over state Add button image in Setup Mode
        /// </summary>
        public const String BTN_ADD_OVER = "Resources.Graphic_Resources.Main_Panel.Shared.Setup_Mode.add2.png";
        /// <summary>
        /// Embedded Resource for pressed state Add button image in Setup Mode
        /// </summary>
        public const String BTN_ADD_PRESSED = "Resources.Graphic_Resources.Main_Panel.Shared.Setup_Mode.add3.png";
        /// <summary>
        /// Embedded Resource for disabled state Add button image in Setup Mode
        /// </summary>
        public const String BTN_ADD_DISABLED = "Resources.Graphic_Resources.Main_Panel.Shared.Setup_Mode.add4.png";

        /// <summary>
        /// Embedded Resource for normal state Add Server button image in Setup Mode
        /// </summary>
        public const String BTN_ADD_SERVER_NORMAL = "Resources.Graphic_Resources.Main_Panel.Shared.Setup_Mode.add_server1.png";
        /// <summary>
        /// Embedded Resource for mouse over state Add Server button image in Setup Mode
        /// </summary>
        public const String BTN_ADD_SERVER_OVER = "Resources.Graphic_Resources.Main_Panel.Shared.Setup_Mode.add_server2.png";
        /// <summary>
        /// Embedded Resource for pressed state Add Server button image in Setup Mode
        /// </summary>
        public const String BTN_ADD_SERVER_PRESSED = "Resources.Graphic_Resources.Main_Panel.Shared.Setup_Mode.add_server3.png";
        /// <summary>
        /// Embedded Resource for disabled state Add Server button image in Setup Mode
        /// </summary>
        public const String BTN_ADD_SERVER_DISABLED = "Resources.Graphic_Resources.Main_Panel.Shared.Setup_Mode.add_server4.png";

        /// <summary>
        /// Embedded Resource for normal state Add To List button image in Setup Mode
        /// </summary>
        public const String BTN_ADD_TO_LIST_NORMAL = "Resources.Graphic_Resources.Main_Panel.Shared.Setup_Mode.add_to_list1.png";
        /// <summary>
        /// Embedded Resource for mouse over state Add To List button image in Setup Mode
        /// </summary>
        public const String BTN_ADD_TO_LIST_OVER = "Resources.Graphic_Resources.Main_Panel.Shared.Setup_Mode.add_to_list2.png";
        /// <summary>
        /// Embedded Resource for pressed state Add To List button image in Setup Mode
        /// </summary>
        public const String BTN_ADD_TO_LIST_PRESSED = "Resources.Graphic_Resources.Main_Panel.Shared.Setup_Mode.add_to_list3.png";
        /// <summary>
        /// Embedded Resource for disabled state Add To List button image in Setup Mode
        /// </summary>
        public const String BTN_ADD_TO_LIST_DISABLED = "Resources.Graphic_Resources.Main_Panel.Shared.Setup_Mode.add_to_list4.png";

        /// <summary>
        /// Embedded Resource for normal state Area Clear button image in Setup Mode
        /// </summary>
        public const String BTN_AREA_CLEAR_NORMAL = "Resources.Graphic_Resources.Main_Panel.Shared.Setup_Mode.area_clear1.png";
        /// <summary>
        /// Embedded Resource for mouse over state Area Clear button image in Setup Mode
        /// </summary>
        public const String BTN_AREA_CLEAR_OVER = "Resources.Graphic_Resources.Main_Panel.Shared.Setup_Mode.area_clear2.png";
        /// <summary>
        /// Embedded Resource for pressed state Area Clear button image in Setup Mode
        /// </summary>
        public const String BTN_AREA_CLEAR_PRESSED = "Resources.Graphic_Resources.Main_Panel.Shared.Setup_Mode.area_clear3.png";
        /// <summary>
        /// Embedded Resource for disabled state Area Clear button image in Setup Mode
        /// </summary>
        public const String BTN_AREA_CLEAR_DISABLED = "Resources.Graphic_Resources.Main_Panel.Shared.Setup_Mode.area_clear4.png";

        /// <summary>
        /// Embedded Resource for normal state Area Draw button image in Setup Mode
        /// </summary>
        public const String BTN_AREA_DRAW_NORMAL = "Resources.Graphic_Resources.Main_Panel.Shared.Setup_Mode.area_draw1.png";
        /// <summary>
        /// Embedded Resource for mouse over state Area Draw button image in Setup Mode
        /// </summary>
        public const String BTN_AREA_DRAW_OVER = "Resources.Graphic_Resources.Main_Panel.Shared.Setup_Mode.area_draw2.png";
        /// <summary>
        /// Embedded Resource for pressed state Area Draw button image in Setup Mode
        /// </summary>
        public const String BTN_AREA_DRAW_PRESSED = "Resources.Graphic_Resources.Main_Panel.Shared.Setup_Mode.area_draw3.png";
        /// <summary>
        /// Embedded Resource for disabled state Area Draw button image in Setup Mode
        /// </summary>
        public const String BTN_AREA_DRAW_DISABLED = "Resources.Graphic_Resources.Main_Panel.Shared.Setup_Mode.area_draw4.png";

        /// <summary>
        /// Embedded Resource for normal state Update List button image in Setup Mode
        /// </summary>
        public const String BTN_UPDATE_LIST_NORMAL = "Resources.Graphic_Resources.Main_Panel.Shared.Setup_Mode.update_list1.png";
        /// <summary>
        /// Embedded Resource for mouse over state Update List button image in Setup Mode
        /// </summary>
        public const String BTN_UPDATE_LIST_OVER = "Resources.Graphic_Resources.Main_Panel.Shared.Setup_Mode.update_list2.png";
        /// <summary>
        /// Embedded Resource for pressed state Update List button image in Setup Mode
        /// </summary>
        public const String BTN_UPDATE_LIST_PRESSED = "Resources.Graphic_Resources.Main_Panel.Shared.Setup_Mode.update_list3.png";
        /// <summary>
        /// Embedded Resource for disabled state Update List button image in Setup Mode
        /// </summary>
        public const String BTN_UPDATE_LIST_DISABLED = "Resources.Graphic_Resources.Main_Panel.Shared.Setup_Mode.update_list4.png";

        /// <summary>
        /// Embedded Resource for normal state Apply button image in Setup Mode
        /// </summary>
        public const String BTN_APPLY_NORMAL = "Resources.Graphic_Resources.Main_Panel.Shared.Setup_Mode.apply1.png";
        /// <summary>
        /// Embedded Resource for mouse over state Apply button image in Setup Mode
        /// </summary>
        public const String BTN_APPLY_OVER = "Resources.Graphic_Resources.Main_Panel.Shared.Setup_Mode.apply2.png";
        /// <summary>
        /// Embedded Resource for pressed state Apply button image in Setup Mode
        /// </summary>
        public const String BTN_APPLY_PRESSED = "Resources.Graphic_Resources.Main_Panel.Shared.Setup_Mode.apply3.png";
        /// <summary>
        /// Embedded Resource for disabled state Apply button image in Setup Mode
        /// </summary>
        public const String BTN_APPLY_DISABLED = "Resources.Graphic_Resources.Main_Panel.Shared.Setup_Mode.apply4.png";

        /// <summary>
        /// Embedded Resource for normal state Cancel button image in Setup Mode
        /// </summary>
        public const String BTN_CANCEL_NORMAL = "Resources.Graphic_Resources.Main_Panel.Shared.Setup_Mode.cancel1.png";
        /// <summary>
        /// Embedded Resource for mouse over state Cancel button image in Setup Mode
        /// </summary>
        public const String BTN_CANCEL_OVER = "Resources.Graphic_Resources.Main_Panel.Shared.Setup_Mode.cancel2.png";
        /// <summary>
        /// Embedded Resource for pressed state Cancel button image in Setup Mode
        /// </summary>
        public const String BTN_CANCEL_PRESSED = "Resources.Graphic_Resources.Main_Panel.Shared.Setup_Mode.cancel3.png";
        /// <summary>
        /// Embedded Resource for disabled state Cancel button image in Setup Mode
        /// </summary>
        public const String BTN_CANCEL_DISABLED = "Resources.Graphic_Resources.Main_Panel.Shared.Setup_Mode.cancel4.png";

        /// <summary>
        /// Embedded Resource for normal state Connect button image in Setup Mode
        /// </summary>
        public const String BTN_CONNECT_NORMAL = "Resources.Graphic_Resources.Main_Panel.Shared.Setup_Mode.connect1.png";
        /// <summary>
        /// Embedded Resource for mouse over state Connect button image in Setup Mode
        /// </summary>
        public const String BTN_CONNECT_OVER = "Resources.Graphic_Resources.Main_Panel.Shared.Setup_Mode.connect2.png";
        /// <summary>
        /// Embedded Resource for pressed state Connect button image in Setup Mode
        /// </summary>
        public const String BTN_CONNECT_PRESSED = "Resources.Graphic_Resources.Main_Panel.Shared.Setup_Mode.connect3.png";
        /// <summary>
        /// Embedded Resource for disabled state Connect button image in Setup Mode
        /// </summary>
        public const String BTN_CONNECT_DISABLED = "Resources.Graphic_Resources.Main_Panel.Shared.Setup_Mode.connect4.png";

        /// <summary>
        /// Embedded Resource for normal state Connections button image in Setup Mode
        /// </summary>
        public const String BTN_CONNECTIONS_NORMAL = "Resources.Graphic_Resources.Main_Panel.Shared.Setup_Mode.connections1.png";
        /// <summary>
        /// Embedded Resource for mouse over state Connections button image in Setup Mode
        /// </summary>
        public const String BTN_CONNECTIONS_OVER = "Resources.Graphic_Resources.Main_Panel.Shared.Setup_Mode.connections2.png";
        /// <summary>
        /// Embedded Resource for pressed state Connections button image in Setup Mode
        /// </summary>
        public const String BTN_CONNECTIONS_PRESSED = "Resources.Graphic_Resources.Main_Panel.Shared.Setup_Mode.connections3.png";
        /// <summary>
        /// Embedded Resource for disabled state Connections button image in Setup Mode
        /// </summary>
        public const String BTN_CONNECTIONS_DISABLED = "Resources.Graphic_Resources.Main_Panel.Shared.Setup_Mode.connections4.png";

        /// <summary>
        /// Embedded Resource for normal state Create New button image in Setup Mode
        /// </summary>
        public const String BTN_CREATE_NEW_NORMAL = "Resources.Graphic_Resources.Main_Panel.Shared.Setup_Mode.create_new1.png";
        /// <summary>
        /// Embedded Resource for mouse over state Create New button image in Setup Mode
        /// </summary>
        public const String BTN_CREATE_NEW_OVER = "Resources.Graphic_Resources.Main_Panel.Shared.Setup_Mode.create_new2.png";
        /// <summary>
        /// Embedded Resource for pressed state Create New button image in Setup Mode
        /// </summary>
        public const String BTN_CREATE_NEW_PRESSED = "Resources.Graphic_Resources.Main_Panel.Shared.Setup_Mode.create_new3.png";
        /// <summary>
        /// Embedded Resource for disabled state Create New button image in Setup Mode
        /// </summary>
        public const String BTN_CREATE_NEW_DISABLED = "Resources.Graphic_Resources.Main_Panel.Shared.Setup_Mode.create_new4.png";

        /// <summary>
        /// Embedded Resource for normal state Defaults button image in Setup Mode
        /// </summary>
        public const String BTN_DEFAULTS_NORMAL = "Resources.Graphic_Resources.Main_Panel.Shared.Setup_Mode.defaults1.png";
        /// <summary>
        /// Embedded Resource for mouse over state Defaults button image in Setup Mode
        /// </summary>
        public const String BTN_DEFAULTS_OVER = "Resources.Graphic_Resources.Main_Panel.Shared.Setup_Mode.defaults2.png";
        /// <summary>
        /// Embedded Resource for pressed state Defaults button image in Setup Mode
        /// </summary>
        public const String BTN_DEFAULTS_PRESSED = "Resources.Graphic_Resources.Main_Panel.Shared.Setup_Mode.defaults3.png";
        /// <summary>
        /// Embedded Resource for disabled state Defaults button image in Setup Mode
        /// </summary>
        public const String BTN_DEFAULTS_DISABLED = "Resources.Graphic_Resources.Main_Panel.Shared.Setup_Mode.defaults4.png";

        /// <summary>
        /// Embedded Resource for normal state Delete Server button image in Setup Mode
        /// </summary>
        public const String BTN_DELETE_SERVER_NORMAL = "Resources.Graphic_Resources.Main_Panel.Shared.Setup_Mode.delete_server1.png";
        /// <summary>
        /// Embedded Resource for mouse over state Delete Server button image in Setup Mode
        /// </summary>
        public const String BTN_DELETE_SERVER_OVER = "Resources.Graphic_Resources.Main_Panel.Shared.Setup_Mode.delete_server2.png";
        /// <summary>
        /// Embedded Resource for pressed state Delete Server button image in Setup Mode
        /// </summary>
        public const String BTN_DELETE_SERVER_PRESSED = "Resources.Graphic_Resources.Main_Panel.Shared.Setup_Mode.delete_server3.png";
        /// <summary>
        /// Embedded Resource for disabled state Delete Server button image in Setup Mode
        /// </summary>
        public const String BTN_DELETE_SERVER_DISABLED = "Resources.Graphic_Resources.Main_Panel.Shared.Setup_Mode.delete_server4.png";

        /// <summary>
        /// Embedded Resource for normal state Delete button image in Setup Mode
        /// </summary>
        public const String BTN_DELETE_NORMAL = "Resources.Graphic_Resources.Main_Panel.Shared.Setup_Mode.delete1.png";
        /// <summary>
        /// Embedded Resource for mouse over state Delete button image in Setup Mode
        /// </summary>
        public const String BTN_DELETE_OVER = "Resources.Graphic_Resources.Main_Panel.Shared.Setup_Mode.delete2.png";
        /// <summary>
        /// Embedded Resource for pressed state Delete button image in Setup Mode
        /// </summary>
        public const String BTN_DELETE_PRESSED = "Resources.Graphic_Resources.Main_Panel.Shared.Setup_Mode.delete3.png";
        /// <summary>
        /// Embedded Resource for disabled state Delete button image in Setup Mode
        /// </summary>
        public const String BTN_DELETE_DISABLED = "Resources.Graphic_Resources.Main_Panel.Shared.Setup_Mode.delete4.png";

        /// <summary>
        /// Embedded Resource for normal state Clear button image in Setup Mode
        /// </summary>
        public const String BTN_CLEAR_NORMAL = "Resources.Graphic_Resources.Main_Panel.Shared.Setup_Mode.clear1.png";
        /// <summary>
        /// Embedded Resource for mouse over state Clear button image in Setup Mode
        /// </summary>
        public const String BTN_CLEAR_OVER = "Resources.Graphic_Resources.Main_Panel.Shared.Setup_Mode.clear2.png";
        /// <summary>
        /// Embedded Resource for pressed state Clear button image in Setup Mode
        /// </summary>
        public const String BTN_CLEAR_PRESSED = "Resources.Graphic_Resources.Main_Panel.Shared.Setup_Mode.clear3.png";
        /// <summary>
        /// Embedded Resource for disabled state Clear button image in Setup Mode
        /// </summary>
        public const String BTN_CLEAR_DISABLED = "Resources.Graphic_Resources.Main_Panel.Shared.Setup_Mode.clear4.png";

        /// <summary>
        /// Embedded Resource for normal state Disconnect button image in Setup Mode
        /// </summary>
        public const String BTN_DISCONNECT_NORMAL = "Resources.Graphic_Resources.Main_Panel.Shared.Setup_Mode.disconnect1.png";
        /// <summary>
        /// Embedded Resource for mouse over state Disconnect button image in Setup Mode
        /// </summary>
        public const String BTN_DISCONNECT_OVER = "Resources.Graphic_Resources.Main_Panel.Shared.Setup_Mode.disconnect2.png";
        /// <summary>
        /// Embedded Resource for pressed state Disconnect button image in Setup Mode
        /// </summary>
        public const String BTN_DISCONNECT_PRESSED = "Resources.Graphic_Resources.Main_Panel.Shared.Setup_Mode.disconnect3.png";
        /// <summary>
        /// Embedded Resource for disabled state Disconnect button image in Setup Mode
        /// </summary>
        public const String BTN_DISCONNECT_DISABLED = "Resources.Graphic_Resources.Main_Panel.Shared.Setup_Mode.disconnect4.png";

        /// <summary>
        /// Embedded Resource for normal state Edit button image in Setup Mode
        /// </summary>
        public const String BTN_EDIT_NORMAL = "Resources.Graphic_Resources.Main_Panel.Shared.Setup_Mode.edit1.png";
        /// <summary>
        /// Embedded Resource for mouse over state Edit button image in Setup Mode
        /// </summary>
        public const String BTN_EDIT_OVER = "Resources.Graphic_Resources.Main_Panel.Shared.Setup_Mode.edit2.png";
        /// <summary>
        /// Embedded Resource for pressed state Edit button image in Setup Mode
        /// </summary>
        public const String BTN_EDIT_PRESSED = "Resources.Graphic_Resources.Main_Panel.Shared.Setup_Mode.edit3.png";
        /// <summary>
        /// Embedded Resource for disabled state Edit button image in Setup Mode
        /// </summary>
        public const String BTN_EDIT_DISABLED = "Resources.Graphic_Resources.Main_Panel.Shared.Setup_Mode.edit4.png";

        /// <summary>
        /// Embedded Resource for normal state Export button image in Setup Mode
        /// </summary>
        public const String BTN_EXPORT_NORMAL = "Resources.Graphic_Resources.Main_Panel.Shared.Setup_Mode.export1.png";
        /// <summary>
        /// Embedded Resource for mouse over state Export button image in Setup Mode
        /// </summary>
        public const String BTN_EXPORT_OVER = "Resources.Graphic_Resources.Main_Panel.Shared.Setup_Mode.export2.png";
        /// <summary>
        /// Embedded Resource for pressed state Export button image in Setup Mode
        /// </summary>
        public const String BTN_EXPORT_PRESSED = "Resources.Graphic_Resources.Main_Panel.Shared.Setup_Mode.export3.png";
        /// <summary>
        /// Embedded Resource for disabled state Export button image in Setup Mode
        /// </summary>
        public const String BTN_EXPORT_DISABLED = "Resources.Graphic_Resources.Main_Panel.Shared.Setup_Mode.export4.png";

        /// <summary>
        /// Embedded Resource for normal state Invalid Email Address button image in Setup Mode
        /// </summary>
        public const String BTN_INVALID_EMAIL_ADDRESS_NORMAL = "Resources.Graphic_Resources.Main_Panel.Shared.Setup_Mode.invalid_email_address1.png";
        /// <summary>
        /// Embedded Resource for mouse over state Invalid Email Address button image in Setup Mode
        /// </summary>
        public const String BTN_INVALID_EMAIL_ADDRESS_OVER = "Resources.Graphic_Resources.Main_Panel.Shared.Setup_Mode.invalid_email_address2.png";
        /// <summary>
        /// Embedded Resource for pressed state Invalid Email Address button image in Setup Mode
        /// </summary>
        public const String BTN_INVALID_EMAIL_ADDRESS_PRESSED = "Resources.Graphic_Resources.Main_Panel.Shared.Setup_Mode.invalid_email_address3.png";
        /// <summary>
        /// Embedded Resource for disabled state Invalid Email Address button image in Setup Mode
        /// </summary>
        public const String BTN_INVALID_EMAIL_ADDRESS_DISABLED = "Resources.Graphic_Resources.Main_Panel.Shared.Setup_Mode.invalid_email_address4.png";

        /// <summary>
        /// Embedded Resource for normal state Motion Emergency Message button image in Setup Mode
        /// </summary>
        public const String BTN_MOTION_EMERG_MESSAGE_NORMAL = "Resources.Graphic_Resources.Main_Panel.Shared.Setup_Mode.motion_emergency_message1.png";
        /// <summary>
        /// Embedded Resource for mouse over state Motion Emergency Message button image in Setup Mode
        /// </summary>
        public const String BTN_MOTION_EMERG_MESSAGE_OVER = "Resources.Graphic_Resources.Main_Panel.Shared.Setup_Mode.motion_emergency_message2.png";
        /// <summary>
        /// Embedded Resource for pressed state Motion Emergency Message button image in Setup Mode
        /// </summary>
        public const String BTN_MOTION_EMERG_MESSAGE_PRESSED = "Resources.Graphic_Resources.Main_Panel.Shared.Setup_Mode.motion_emergency_message3.png";
        /// <summary>
        /// Embedded Resource for disabled state Motion Emergency Message button image in Setup Mode
        /// </summary>
        public const String BTN_MOTION_EMERG_MESSAGE_DISABLED = "Resources.Graphic_Resources.Main_Panel.Shared.Setup_Mode.motion_emergency_message4.png";

        /// <summary>
        /// Embedded Resource for normal state Modify button image in Setup Mode
        /// </summary>
        public const String BTN_MODIFY_NORMAL = "Resources.Graphic_Resources.Main_Panel.Shared.Setup_Mode.modify1.png";
        /// <summary>
        /// Embedded Resource for mouse over state Modify button image in Setup Mode
        /// </summary>
        public const String BTN_MODIFY_OVER = "Resources.Graphic_Resources.Main_Panel.Shared.Setup_Mode.modify2.png";
        /// <summary>
        /// Embedded Resource for pressed state Modify button image in Setup Mode
        /// </summary>
        public const String BTN_MODIFY_PRESSED = "Resources.Graphic_Resources.Main_Panel.Shared.Setup_Mode.modify3.png";
        /// <summary>
        /// Embedded Resource for disabled state Modify button image in Setup Mode
        /// </summary>
        public const String BTN_MODIFY_DISABLED = "Resources.Graphic_Resources.Main_Panel.Shared.Setup_Mode.modify4.png";

        /// <summary>
        /// Embedded Resource for normal state Motion Tracking button image in Setup Mode
        /// </summary>
        public const String BTN_MOTION_TRACKING_NORMAL = "Resources.Graphic_Resources.Main_Panel.Shared.Setup_Mode.motion_tracking1.png";
        /// <summary>
        /// Embedded Resource for mouse over state Motion Tracking button image in Setup Mode
        /// </summary>
        public const String BTN_MOTION_TRACKING_OVER = "Resources.Graphic_Resources.Main_Panel.Shared.Setup_Mode.motion_tracking2.png";
        /// <summary>
        /// Embedded Resource for pressed state Motion Tracking button image in Setup Mode
        /// </summary>
        public const String BTN_MOTION_TRACKING_PRESSED = "Resources.Graphic_Resources.Main_Panel.Shared.Setup_Mode.motion_tracking3.png";
        /// <summary>
        /// Embedded Resource for disabled state Motion Tracking button image in Setup Mode
        /// </summary>
        public const String BTN_MOTION_TRACKING_DISABLED = "Resources.Graphic_Resources.Main_Panel.Shared.Setup_Mode.motion_tracking4.png";

        /// <summary>
        /// Embedded Resource for normal state OK Cancel button image in Setup Mode
        /// </summary>
        public const String BTN_OK_CANCEL_NORMAL = "Resources.Graphic_Resources.Main_Panel.Shared.Setup_Mode.ok_cancel_size1.png";
        /// <summary>
        /// Embedded Resource for mouse over state OK Cancel button image in Setup Mode
        /// </summary>
        public const String BTN_OK_CANCEL_OVER = "Resources.Graphic_Resources.Main_Panel.Shared.Setup_Mode.ok_cancel_size2.png";
        /// <summary>
        /// Embedded Resource for pressed state OK Cancel button image in Setup Mode
        /// </summary>
        public const String BTN_OK_CANCEL_PRESSED = "Resources.Graphic_Resources.Main_Panel.Shared.Setup_Mode.ok_cancel_size3.png";
        /// <summary>
        /// Embedded Resource for disabled state OK Cancel button image in Setup Mode
        /// </summary>
        public const String BTN_OK_CANCEL_DISABLED = "Resources.Graphic_Resources.Main_Panel.Shared.Setup_Mode.ok_cancel_size4.png";

        /// <summary>
        /// Embedded Resource for normal state Remove button image in Setup Mode
        /// </summary>
        public const String BTN_REMOVE_NORMAL = "Resources.Graphic_Resources.Main_Panel.Shared.Setup_Mode.remove1.png";
        /// <summary>
        /// Embedded Resource for mouse over state Remove button image in Setup Mode
        /// </summary>
        public const String BTN_REMOVE_OVER = "Resources.Graphic_Resources.Main_Panel.Shared.Setup_Mode.remove2.png";
        /// <summary>
        /// Embedded Resource for pressed state Remove button image in Setup Mode
        /// </summary>
        public const String BTN_REMOVE_PRESSED = "Resources.Graphic_Resources.Main_Panel.Shared.Setup_Mode.remove3.png";
        /// <summary>
        /// Embedded Resource for disabled state Remove button image in Setup Mode
        /// </summary>
        public const String BTN_REMOVE_DISABLED = "Resources.Graphic_Resources.Main_Panel.Shared.Setup_Mode.remove4.png";

        /// <summary>
        /// Embedded Resource for normal state Reset All Areas button image in Setup Mode
        /// </summary>
        public const String BTN_RESET_ALL_AREAS_NORMAL = "Resources.Graphic_Resources.Main_Panel.Shared.Setup_Mode.reset_all_areas1.png";
        /// <summary>
        /// Embedded Resource for mouse over state Reset All Areas button image in Setup Mode
        /// </summary>
        public const String BTN_RESET_ALL_AREAS_OVER = "Resources.Graphic_Resources.Main_Panel.Shared.Setup_Mode.reset_all_areas2.png";
        /// <summary>
        /// Embedded Resource for pressed state Reset All Areas button image in Setup Mode
        /// </summary>
        public const String BTN_RESET_ALL_AREAS_PRESSED = "Resources.Graphic_Resources.Main_Panel.Shared.Setup_Mode.reset_all_areas3.png";
        /// <summary>
        /// Embedded Resource for disabled state Reset All Areas button image in Setup Mode
        /// </summary>
        public const String BTN_RESET_ALL_AREAS_DISABLED = "Resources.Graphic_Resources.Main_Panel.Shared.Setup_Mode.reset_all_areas4.png";

        /// <summary>
        /// Embedded Resource for normal state Select All button image in Setup Mode
        /// </summary>
        public const String BTN_SELECTALL_NORMAL = "Resources.Graphic_Resources.Main_Panel.Shared.Setup_Mode.select_all1.png";
        /// <summary>
        /// Embedded Resource for mouse over state Select All button image in Setup Mode
        /// </summary>
        public const String BTN_SELECTALL_OVER = "Resources.Graphic_Resources.Main_Panel.Shared.Setup_Mode.select_all2.png";
        /// <summary>
        /// Embedded Resource for pressed state Select All button image in Setup Mode
        /// </summary>
        public const String BTN_SELECTALL_PRESSED = "Resources.Graphic_Resources.Main_Panel.Shared.Setup_Mode.select_all3.png";
        /// <summary>
        /// Embedded Resource for disabled state Select All button image in Setup Mode
        /// </summary>
        public const String BTN_SELECTALL_DISABLED = "Resources.Graphic_Resources.Main_Panel.Shared.Setup_Mode.select_all4.png";

        /// <summary>
        /// Embedded Resource for normal state Sensor Emergency Message button image in Setup Mode
        /// </summary>
        public const String BTN_SENSOR_EMERG_MESSAGE_NORMAL = "Resources.Graphic_Resources.Main_Panel.Shared.Setup_Mode.sensor_emergency_message1.png";
        /// <summary>
        /// Embedded Resource for mouse over state Sensor Emergency Message button image in Setup Mode
        /// </summary>
        public const String BTN_SENSOR_EMERG_MESSAGE_OVER = "Resources.Graphic_Resources.Main_Panel.Shared.Setup_Mode.sensor_emergency_message2.png";
        /// <summary>
        /// Embedded Resource for pressed state Sensor Emergency Message button image in Setup Mode
        /// </summary>
        public const String BTN_SENSOR_EMERG_MESSAGE_PRESSED = "Resources.Graphic_Resources.Main_Panel.Shared.Setup_Mode.sensor_emergency_message3.png";
        /// <summary>
        /// Embedded Resource for disabled state Sensor Emergency Message button image in Setup Mode
        /// </summary>
        public const String BTN_SENSOR_EMERG_MESSAGE_DISABLED = "Resources.Graphic_Resources.Main_Panel.Shared.Setup_Mode.sensor_emergency_message4.png";

        /// <summary>
        /// Embedded Resource for normal state Set Active Time button image in Setup Mode
        /// </summary>
        public const String BTN_SET_ACTIVE_TIME_NORMAL = "Resources.Graphic_Resources.Main_Panel.Shared.Setup_Mode.set_active_time1.png";
        /// <summary>
        /// Embedded Resource for mouse over state Set Active Time button image in Setup Mode
        /// </summary>
        public const String BTN_SET_ACTIVE_TIME_OVER = "Resources.Graphic_Resources.Main_Panel.Shared.Setup_Mode.set_active_time2.png";
        /// <summary>
        /// Embedded Resource for pressed state Set Active Time button image in Setup Mode
        /// </summary>
        public const String BTN_SET_ACTIVE_TIME_PRESSED = "Resources.Graphic_Resources.Main_Panel.Shared.Setup_Mode.set_active_time3.png";
        /// <summary>
        /// Embedded Resource for disabled state Set Active Time button image in Setup Mode
        /// </summary>
        public const String BTN_SET_ACTIVE_TIME_DISABLED = "Resources.Graphic_Resources.Main_Panel.Shared.Setup_Mode.set_active_time4.png";

        /// <summary>
        /// Embedded Resource for normal state All button image in Setup Mode
        /// </summary>
        public const String BTN_ALL_NORMAL = "Resources.Graphic_Resources.Main_Panel.Shared.Setup_Mode.all1.png";
        /// <summary>
        /// Embedded Resource for mouse over state All button image in Setup Mode
        /// </summary>
        public const String BTN_ALL_OVER = "Resources.Graphic_Resources.Main_Panel.Shared.Setup_Mode.all2.png";
        /// <summary>
        /// Embedded Resource for pressed state All button image in Setup Mode
        /// </summary>
        public const String BTN_ALL_PRESSED = "Resources.Graphic_Resources.Main_Panel.Shared.Setup_Mode.all3.png";
        /// <summary>
        /// Embedded Resource for disabled state All button image in Setup Mode
        /// </summary>
        public const String BTN_ALL_DISABLED = "Resources.Graphic_Resources.Main_Panel.Shared.Setup_Mode.all4.png";

        /// <summary>
        /// Embedded Resource for normal state Apply Settings To button image in Setup Mode
        /// </summary>
        public const String BTN_APPLY_SETTINGS_TO_NORMAL = "Resources.Graphic_Resources.Main_Panel.Shared.Setup_Mode.apply_settings_to1.png";
        /// <summary>
        /// Embedded Resource for mouse over state Apply Settings To button image in Setup Mode
        /// </summary>
        public const String BTN_APPLY_SETTINGS_TO_OVER = "Resources.Graphic_Resources.Main_Panel.Shared.Setup_Mode.apply_settings_to2.png";
        /// <summary>
        /// Embedded Resource for pressed state Apply Settings To button image in Setup Mode
        /// </summary>
        public const String BTN_APPLY_SETTINGS_TO_PRESSED = "Resources.Graphic_Resources.Main_Panel.Shared.Setup_Mode.apply_settings_to3.png";
        /// <summary>
        /// Embedded Resource for disabled state Apply Settings To button image in Setup Mode
        /// </summary>
        public const String BTN_APPLY_SETTINGS_TO_DISABLED = "Resources.Graphic_Resources.Main_Panel.Shared.Setup_Mode.apply_settings_to4.png";

        /// <summary>
        /// Embedded Resource for normal state Add IP button image in Setup Mode
        /// </summary>
        public const String BTN_ADD_IP_NORMAL = "Resources.Graphic_Resources.Main_Panel.Shared.Setup_Mode.add_ip1.png";
        /// <summary>
        /// Embedded Resource for mouse over state Add IP button image in Setup Mode
        /// </summary>
        public const String BTN_ADD_IP_OVER = "Resources.Graphic_Resources.Main_Panel.Shared.Setup_Mode.add_ip2.png";
        /// <summary>
        /// Embedded Resource for pressed state Add IP button image in Setup Mode
        /// </summary>
        public const String BTN_ADD_IP_PRESSED = "Resources.Graphic_Resources.Main_Panel.Shared.Setup_Mode.add_ip3.png";
        /// <summary>
        /// Embedded Resource for disabled state Add IP button image in Setup Mode
        /// </summary>
        public const String BTN_ADD_IP_DISABLED = "Resources.Graphic_Resources.Main_Panel.Shared.Setup_Mode.add_ip4.png";

        /// <summary>
        /// Embedded Resource for normal state Remove IP button image in Setup Mode
        /// </summary>
        public const String BTN_REMOVE_IP_NORMAL = "Resources.Graphic_Resources.Main_Panel.Shared.Setup_Mode.remove_ip1.png";
        /// <summary>
        /// Embedded Resource for mouse over state Remove IP button image in Setup Mode
        /// </summary>
        public const String BTN_REMOVE_IP_OVER = "Resources.Graphic_Resources.Main_Panel.Shared.Setup_Mode.remove_ip2.png";
        /// <summary>
        /// Embedded Resource for pressed state Remove IP button image in Setup Mode
        /// </summary>
        public const String BTN_REMOVE_IP_PRESSED = "Resources.Graphic_Resources.Main_Panel.Shared.Setup_Mode.remove_ip3.png";
        /// <summary>
        /// Embedded Resource for disabled state Remove IP button image in Setup Mode
        /// </summary>
        public const String BTN_REMOVE_IP_DISABLED = "Resources.Graphic_Resources.Main_Panel.Shared.Setup_Mode.remove_ip4.png";

        /// <summary>
        /// Embedded Resource for normal state IP Module button image in Setup Mode
        /// </summary>
        public const String IMG_ICON_IP_MODULE = "Resources.Graphic_Resources.Main_Panel.Shared.Setup_Mode.IP_Module.ico";
        /// <summary>
        /// Embedded Resource for normal state IP Fixed Camera button image in Setup Mode
        /// </summary>
        public const String IMG_ICON_IP_FIXED_CAMERA = "Resources.Graphic_Resources.Main_Panel.Shared.Setup_Mode.IP_Fixed_Camera.gif";
        /// <summary>
        /// Embedded Resource for normal state IP PTZ Camera button image in Setup Mode
        /// </summary>
        public const String IMG_ICON_IP_PTZ_CAMERA = "Resources.Graphic_Resources.Main_Panel.Shared.Setup_Mode.IP_Ptz_Camera.gif";

        /// <summary>
        /// Embedded Resource for normal state Camera icons image in Setup Mode
        /// </summary>
        public const String CAMERA_ICONS_NORMAL = "Resources.Graphic_Resources.Main_Panel.Shared.Setup_Mode.EMap.EMapCameras1.png";
        /// <summary>
        /// Embedded Resource for mouse over state Camera icons image in Setup Mode
        /// </summary>
        public const String CAMERA_ICONS_OVER = "Resources.Graphic_Resources.Main_Panel.Shared.Setup_Mode.EMap.EMapCameras2.png";
        /// <summary>
        /// Embedded Resource for pressed state Camera icons image in Setup Mode
        /// </summary>
        public const String CAMERA_ICONS_PRESSED = "Resources.Graphic_Resources.Main_Panel.Shared.Setup_Mode.EMap.EMapCameras3.png";
        /// <summary>
        /// Embedded Resource for disabled state Camera icons image in Setup Mode
        /// </summary>
        public const String CAMERA_ICONS_DISABLED = "Resources.Graphic_Resources.Main_Panel.Shared.Setup_Mode.EMap.EMapCameras4.png";

        /// <summary>
        /// Embedded Resource for normal state Control icons image in Setup Mode
        /// </summary>
        public const String CONTROL_ICONS_NORMAL = "Resources.Graphic_Resources.Main_Panel.Shared.Setup_Mode.EMap.EMapControl1.png";
        /// <summary>
        /// Embedded Resource for mouse over state Control icons image in Setup Mode
        /// </summary>
        public const String CONTROL_ICONS_OVER = "Resources.Graphic_Resources.Main_Panel.Shared.Setup_Mode.EMap.EMapControl2.png";
        /// <summary>
        /// Embedded Resource for pressed state Control icons image in Setup Mode
        /// </summary>
        public const String CONTROL_ICONS_PRESSED = "Resources.Graphic_Resources.Main_Panel.Shared.Setup_Mode.EMap.EMapControl3.png";
        /// <summary>
        /// Embedded Resource for disabled state Control icons image in Setup Mode
        /// </summary>
        public const String CONTROL_ICONS_DISABLED = "Resources.Graphic_Resources.Main_Panel.Shared.Setup_Mode.EMap.EMapControl4.png";

        /// <summary>
        /// Embedded Resource for normal state Sensor icons image in Setup Mode
        /// </summary>
        public const String SENSOR_ICONS_NORMAL = "Resources.Graphic_Resources.Main_Panel.Shared.Setup_Mode.EMap.EMapSensor1.png";
        /// <summary>
        /// Embedded Resource for mouse over state Sensor icons image in Setup Mode
        /// </summary>
        public const String SENSOR_ICONS_OVER = "Resources.Graphic_Resources.Main_Panel.Shared.Setup_Mode.EMap.EMapSensor2.png";
        /// <summary>
        /// Embedded Resource for pressed state Sensor icons image in Setup Mode
        /// </summary>
        public const String SENSOR_ICONS_PRESSED = "Resources.Graphic_Resources.Main_Panel.Shared.Setup_Mode.EMap.EMapSensor3.png";
        /// <summary>
        /// Embedded Resource for disabled state Sensor icons image in Setup Mode
        /// </summary>
        public const String SENSOR_ICONS_DISABLED = "Resources.Graphic_Resources.Main_Panel.Shared.Setup_Mode.EMap.EMapSensor4.png";

        /// <summary>
        /// Embedded Resource for normal state camera in live mode
        /// </summary>
        public const String BTN_CAMERA_BUTTONS_LIVE_MODE_NORMAL = "Resources.Graphic_Resources.Main_Panel.Shared.Button.camera_off.jpg";
        /// <summary>
        /// Embedded Resource for highlighted state camera button in live mode
        /// </summary>
        public const String BTN_CAMERA_BUTTONS_LIVE_MODE_OVER = "Resources.Graphic_Resources.Main_Panel.Shared.Button.camera_off.jpg";
        /// <summary>
        /// Embedded Resource for pressed state camera button in live mode
        /// </summary>
        public const String BTN_CAMERA_BUTTONS_LIVE_MODE_PRESSED = "Resources.Graphic_Resources.Main_Panel.Shared.Button.camera_on.jpg";
        /// <summary>
        /// Embedded Resource for disabled state camera button in live mode
        /// </summary>
        public const String BTN_CAMERA_BUTTONS_LIVE_MODE_DISABLED = "Resources.Graphic_Resources.Main_Panel.Shared.Button.camera_off.jpg";

        /// <summary>
        /// Embedded Resource for normal state sensor button in live mode
        /// </summary>
        public const String BTN_SENSOR_BUTTONS_LIVE_MODE_NORMAL = "Resources.Graphic_Resources.Main_Panel.Shared.Button.sensor_off.jpg";
        /// <summary>
        /// Embedded Resource for highlighted state sensor button in live mode
        /// </summary>
        public const String BTN_SENSOR_BUTTONS_LIVE_MODE_OVER = "Resources.Graphic_Resources.Main_Panel.Shared.Button.sensor_off.jpg";
        /// <summary>
        /// Embedded Resource for pressed state sensor button in live mode
        /// </summary>
        public const String BTN_SENSOR_BUTTONS_LIVE_MODE_PRESSED = "Resources.Graphic_Resources.Main_Panel.Shared.Button.sensor_on.jpg";
        /// <summary>
        /// Embedded Resource for disabled state sensor button in live mode
        /// </summary>
        public const String BTN_SENSOR_BUTTONS_LIVE_MODE_DISABLED = "Resources.Graphic_Resources.Main_Panel.Shared.Button.sensor_off.jpg";

        /// <summary>
        /// Embedded Resource for normal state control button in live mode
        /// </summary>
        public const String BTN_CONTROL_BUTTONS_LIVE_MODE_NORMAL = "Resources.Graphic_Resources.Main_Panel.Shared.Button.control_off.jpg";
        /// <summary>
        /// Embedded Resource for highlighted state control button in live mode
        /// </summary>
        public const String BTN_CONTROL_BUTTONS_LIVE_MODE_OVER = "Resources.Graphic_Resources.Main_Panel.Shared.Button.control_off.jpg";
        /// <summary>
        /// Embedded Resource for pressed state control button in live mode
        /// </summary>
        public const String BTN_CONTROL_BUTTONS_LIVE_MODE_PRESSED = "Resources.Graphic_Resources.Main_Panel.Shared.Button.control_on.jpg";
        /// <summary>
        /// Embedded Resource for disabled state control button in live mode
        /// </summary>
        public const String BTN_CONTROL_BUTTONS_LIVE_MODE_DISABLED = "Resources.Graphic_Resources.Main_Panel.Shared.Button.control_off.jpg";
        #endregion SetupMode

        #region Status Bar

        /// <summary>
        /// Embedded Resource for animation image for Recording Indicater
        /// </summary>
        public const String IMG_RECORDING_INDICATE = "Resources.Graphic_Resources.Main_Panel.Shared.StatusBar.recording.gif";
        /// <summary>
        /// Embedded Resource for animation image for Recycle Indicater
        /// </summary>
        public const String IMG_RECYCLE_INDICATE = "Resources.Graphic_Resources.Main_Panel.Shared.StatusBar.recycle.gif";
        /// <summary>
        /// Embedded Resource for animation image for No Record Indicater
        /// </summary>
        public const String IMG_NO_RECORD_INDICATE = "Resources.Graphic_Resources.Main_Panel.Shared.StatusBar.no_record.gif";

        #endregion

        #region TreeMode
        /// <summary>
        /// Embedded Resource for Images for Backup Folder
        /// </summary>
        public const String IMG_BACKUP_FOLDER = "Resources.Graphic_Resources.Main_Panel.Shared.TreeMode.BakupFolderIcons.png";
        #endregion TreeMode

        #region Outlook Titlebar

        /// <summary>
        /// Embedded Resource for Backup Indicator image
        /// </summary>
        public const String IMG_BACKUP_INDICATE = "Resources.Graphic_Resources.Main_Panel.Shared.Button.backup_indicate.gif";

        /// <summary>
        /// Embedded Resource for Title Bar for Server Mode
        /// </summary>
        public const String IMG_OUTLOOKTITLEBAR = "Resources.Graphic_Resources.Main_Panel.Shared.OutlookTitlebar_Panel.OutlookTitlebar.bmp";
        /// <summary>
        /// Embedded Resource for Title Bar for Remote Mode
        /// </summary>
        public const String IMG_OUTLOOKTITLEBARBG = "Resources.Graphic_Resources.Main_Panel.Shared.OutlookTitlebar_Panel.OutlookTitlebarBG.bmp";
        /// <summary>
        /// Embedded Resource for new group image in Server Mode
        /// </summary>
        public const String IMG_OUTLOOKTITLEBAR_NEW_GROUP = "Resources.Graphic_Resources.Main_Panel.Shared.OutlookTitlebar_Panel.NEW_GROUP.png";
        /// <summary>
        /// Embedded Resource for new Server image in Remote Mode
        /// </summary>
        public const String IMG_OUTLOOKTITLEBAR_NEW_SERVER = "Resources.Graphic_Resources.Main_Panel.Shared.OutlookTitlebar_Panel.NEW_SERVER.png";
        /// <summary>
        /// Embedded Resource for Option image in Remote Mode
        /// </summary>
        public const String IMG_OUTLOOKTITLEBAR_OPTION = "Resources.Graphic_Resources.Main_Panel.Shared.OutlookTitlebar_Panel.OPTION.png";
        /// <summary>
        /// Embedded Resource for connect image in Remote Mode
        /// </summary>
        public const String IMG_OUTLOOKTITLEBAR_CONNECT = "Resources.Graphic_Resources.Main_Panel.Shared.OutlookTitlebar_Panel.CONNECT.png";
        /// <summary>
        /// Embedded Resource for disconnect image in Remote Mode
        /// </summary>
        public const String IMG_OUTLOOKTITLEBAR_DISCONNECT = "Resources.Graphic_Resources.Main_Panel.Shared.OutlookTitlebar_Panel.DISCONNECT.png";
        /// <summary>
        /// Embedded Resource for stop connect image in Remote Mode
        /// </summary>
        public const String IMG_OUTLOOKTITLEBAR_STOP_CONNECTING = "Resources.Graphic_Resources.Main_Panel.Shared.OutlookTitlebar_Panel.STOP_CONNECTING.png";

        /// <summary>
        /// Embedded Resource for SEARCH NODE image in Remote Mode
        /// </summary>
        public const String IMG_OUTLOOKTITLEBAR_SEARCH_NODE = "Resources.Graphic_Resources.Main_Panel.Shared.OutlookTitlebar_Panel.SEARCH_NODE.png";
        /// <summary>
        /// Embedded Resource for SEARCH PREVIOUS image in Remote Mode
        /// </summary>
        public const String IMG_OUTLOOKTITLEBAR_SEARCH_PREVIOUS = "Resources.Graphic_Resources.Main_Panel.Shared.OutlookTitlebar_Panel.SEARCH_PREVIOUS.gif";
        /// <summary>
        /// Embedded Resource for SEARCH NEXT image in Remote Mode
        /// </summary>
        public const String IMG_OUTLOOKTITLEBAR_SEARCH_NEXT = "Resources.Graphic_Resources.Main_Panel.Shared.OutlookTitlebar_Panel.SEARCH_NEXT.gif";
        /// <summary>
        /// Embedded Resource for SEARCH CLOSE image in Remote Mode
        /// </summary>
        public const String IMG_OUTLOOKTITLEBAR_SEARCH_CLOSE = "Resources.Graphic_Resources.Main_Panel.Shared.OutlookTitlebar_Panel.SEARCH_CLOSE.png";

        #endregion

        #region CheckIcon

        /// <summary>
        /// Embedded Resource for Tick image
        /// </summary>
        public const String IMAGE_CHECK = "Resources.Graphic_Resources.Main_Panel.Shared.Menu.Tick.ico";
        /// <summary>
        /// Embedded Resource for RadioCheck
        /// </summary>
        public const String IMAGE_RADIO = "Resources.Graphic_Resources.Main_Panel.Shared.Menu.RadioCheck.ico";
        #endregion

        #region Mode Panels
        /// <summary>
        /// Panel Left Background image in general
        /// </summary>
        public const String PANEL_LEFT_IMAGE = "Resources.Graphic_Resources.Main_Panel.Shared.Display_Layouts.panel_left.png";

        /// <summary>
        /// Embedded Resource for Right Panel Background image in general
        /// </summary>
        public const String PANEL_TOP_RIGHT = "Resources.Graphic_Resources.Main_Panel.Shared.Display_Layouts.tool_bar_right.png";
        /// <summary>
        /// Embedded Resource for Left Panel Background image in general
        /// </summary>
        public const String PANEL_TOP_LEFT = "Resources.Graphic_Resources.Main_Panel.Shared.Display_Layouts.tool_bar_left.png";
        /// <summary>
        /// Embedded Resource for Panel Background image in Live Mode and Play back mode
        /// </summary>
        public const String PANEL_TOP_BACKGROUND = "Resources.Graphic_Resources.Main_Panel.Shared.Display_Layouts.tool_bar_background.png";
        /// <summary>
        /// Embedded Resource for Remote Tool Bar Panel Background image in Live Mode and Play back mode
        /// </summary>
        public const String PANEL_TOP_BACKGROUND_REMOTE = "Resources.Graphic_Resources.Main_Panel.Shared.Display_Layouts.remote_tool_bar_background.png";
        #endregion ModePanels

        #region PTZ Zone

        /// <summary>
        /// Embedded Resource for normal state manage preset tours button image in Live Mode
        /// </summary>
        public const String BTN_MANAGE_PRESET_TOUR_NORMAL = "Resources.Graphic_Resources.Main_Panel.Shared.PTZ.b_tour1.gif";
        /// <summary>
        /// Embedded Resource for highlighted state manage preset tours button image in Live Mode
        /// </summary>
        public const String BTN_MANAGE_PRESET_TOUR_OVER = "Resources.Graphic_Resources.Main_Panel.Shared.PTZ.b_tour2.gif";
        /// <summary>
        /// Embedded Resource for pressed state manage preset tours button image in Live Mode
        /// </summary>
        public const String BTN_MANAGE_PRESET_TOUR_PRESSED = "Resources.Graphic_Resources.Main_Panel.Shared.PTZ.b_tour3.gif";
        /// <summary>
        /// Embedded Resource for disabled state manage preset tours button image in Live Mode
        /// </summary>
        public const String BTN_MANAGE_PRESET_TOUR_DISABLED = "Resources.Graphic_Resources.Main_Panel.Shared.PTZ.b_tour4.gif";



        /// <summary>
        /// Embedded Resource for zoom in image in normal state
        /// </summary>
        public const String BTN_PTZ_ZOOMIN_NORMAL = "Resources.Graphic_Resources.Main_Panel.Shared.PTZ.zoomin1.jpg";
        /// <summary>
        /// Embedded Resource for zoom in image in mouse over state
        /// </summary>
        public const String BTN_PTZ_ZOOMIN_OVER = "Resources.Graphic_Resources.Main_Panel.Shared.PTZ.zoomin2.jpg";
        /// <summary>
        /// Embedded Resource for zoom in image in pressed state
        /// </summary>
        public const String BTN_PTZ_ZOOMIN_PRESSED = "Resources.Graphic_Resources.Main_Panel.Shared.PTZ.zoomin3.jpg";
        /// <summary>
        /// Embedded Resource for zoom in image in disabled state
        /// </summary>
        public const String BTN_PTZ_ZOOMIN_DISABLED = "Resources.Graphic_Resources.Main_Panel.Shared.PTZ.zoomin4.jpg";

        /// <summary>
        /// Embedded Resource for zoom out image in normal state
        /// </summary>
        public const String BTN_PTZ_ZOOMOUT_NORMAL = "Resources.Graphic_Resources.Main_Panel.Shared.PTZ.zoomout1.jpg";
        /// <summary>
        /// Embedded Resource for zoom out image in mouse over state
        /// </summary>
        public const String BTN_PTZ_ZOOMOUT_OVER = "Resources.Graphic_Resources.Main_Panel.Shared.PTZ.zoomout2.jpg";
        /// <summary>
        /// Embedded Resource for zoom out image in pressed state
        /// </summary>
        public const String BTN_PTZ_ZOOMOUT_PRESSED = "Resources.Graphic_Resources.Main_Panel.Shared.PTZ.zoomout3.jpg";
        /// <summary>
        /// Embedded Resource for zoom out image in disabled state
        /// </summary>
        public const String BTN_PTZ_ZOOMOUT_DISABLED = "Resources.Graphic_Resources.Main_Panel.Shared.PTZ.zoomout4.jpg";


        /// <summary>
        /// Embedded Resource for focus in image in normal state
        /// </summary>
        public const String BTN_PTZ_FOCUSIN_NORMAL = "Resources.Graphic_Resources.Main_Panel.Shared.PTZ.focusin1.jpg";
        /// <summary>
        /// Embedded Resource for focus in image in mouse over state
        /// </summary>
        public const String BTN_PTZ_FOCUSIN_OVER = "Resources.Graphic_Resources.Main_Panel.Shared.PTZ.focusin2.jpg";
        /// <summary>
        /// Embedded Resource for focus in image in pressed state
        /// </summary>
        public const String BTN_PTZ_FOCUSIN_PRESSED = "Resources.Graphic_Resources.Main_Panel.Shared.PTZ.focusin3.jpg";
        /// <summary>
        /// Embedded Resource for focus in image in disabled state
        /// </summary>
        public const String BTN_PTZ_FOCUSIN_DISABLED = "Resources.Graphic_Resources.Main_Panel.Shared.PTZ.focusin4.jpg";

        /// <summary>
        /// Embedded Resource for focus out image in normal state
        /// </summary>
        public const String BTN_PTZ_FOCUSOUT_NORMAL = "Resources.Graphic_Resources.Main_Panel.Shared.PTZ.focusout1.jpg";
        /// <summary>
        /// Embedded Resource for focus out image in mouse over state
        /// </summary>
        public const String BTN_PTZ_FOCUSOUT_OVER = "Resources.Graphic_Resources.Main_Panel.Shared.PTZ.focusout2.jpg";
        /// <summary>
        /// Embedded Resource for focus out image in pressed state
        /// </summary>
        public const String BTN_PTZ_FOCUSOUT_PRESSED = "Resources.Graphic_Resources.Main_Panel.Shared.PTZ.focusout3.jpg";
        /// <summary>
        /// Embedded Resource for focus out image in disabled state
        /// </summary>
        public const String BTN_PTZ_FOCUSOUT_DISABLED = "Resources.Graphic_Resources.Main_Panel.Shared.PTZ.focusout4.jpg";


        /// <summary>
        /// Embedded Resource for iris in image in normal state
        /// </summary>
        public const String BTN_PTZ_IRISIN_NORMAL = "Resources.Graphic_Resources.Main_Panel.Shared.PTZ.irisin1.jpg";
        /// <summary>
        /// Embedded Resource for iris in image in mouse over state
        /// </summary>
        public const String BTN_PTZ_IRISIN_OVER = "Resources.Graphic_Resources.Main_Panel.Shared.PTZ.irisin2.jpg";
        /// <summary>
        /// Embedded Resource for iris in image in pressed state
        /// </summary>
        public const String BTN_PTZ_IRISIN_PRESSED = "Resources.Graphic_Resources.Main_Panel.Shared.PTZ.irisin3.jpg";
        /// <summary>
        /// Embedded Resource for iris in image in disabled state
        /// </summary>
        public const String BTN_PTZ_IRISIN_DISABLED = "Resources.Graphic_Resources.Main_Panel.Shared.PTZ.irisin4.jpg";

        /// <summary>
        /// Embedded Resource for iris out image in normal state
        /// </summary>
        public const String BTN_PTZ_IRISOUT_NORMAL = "Resources.Graphic_Resources.Main_Panel.Shared.PTZ.irisout1.jpg";
        /// <summary>
        /// Embedded Resource for iris out image in mouse over state
        /// </summary>
        public const String BTN_PTZ_IRISOUT_OVER = "Resources.Graphic_Resources.Main_Panel.Shared.PTZ.irisout2.jpg";
        /// <summary>
        /// Embedded Resource for iris out image in pressed state
        /// </summary>
        public const String BTN_PTZ_IRISOUT_PRESSED = "Resources.Graphic_Resources.Main_Panel.Shared.PTZ.irisout3.jpg";
        /// <summary>
        /// Embedded Resource for iris out image in disabled state
        /// </summary>
        public const String BTN_PTZ_IRISOUT_DISABLED = "Resources.Graphic_Resources.Main_Panel.Shared.PTZ.irisout4.jpg";


        /// <summary>
        /// Embedded Resource for move left image in normal state
        /// </summary>
        public const String BTN_PTZ_MOVE_LEFT_NORMAL = "Resources.Graphic_Resources.Main_Panel.Shared.PTZ.ptz_left1.jpg";
        /// <summary>
        /// Embedded Resource for move left image in mouse over state
        /// </summary>
        public const String BTN_PTZ_MOVE_LEFT_OVER = "Resources.Graphic_Resources.Main_Panel.Shared.PTZ.ptz_left2.jpg";
        /// <summary>
        /// Embedded Resource for move left image in pressed state
        /// </summary>
        public const String BTN_PTZ_MOVE_LEFT_PRESSED = "Resources.Graphic_Resources.Main_Panel.Shared.PTZ.ptz_left3.jpg";
        /// <summary>
        /// Embedded Resource for move left image in disabled state
        /// </summary>
        public const String BTN_PTZ_MOVE_LEFT_DISABLED = "Resources.Graphic_Resources.Main_Panel.Shared.PTZ.ptz_left4.jpg";

        /// <summary>
        /// Embedded Resource for move right image in normal state
        /// </summary>
        public const String BTN_PTZ_MOVE_RIGHT_NORMAL = "Resources.Graphic_Resources.Main_Panel.Shared.PTZ.ptz_right1.jpg";
        /// <summary>
        /// Embedded Resource for move right image in mouse over state
        /// </summary>
        public const String BTN_PTZ_MOVE_RIGHT_OVER = "Resources.Graphic_Resources.Main_Panel.Shared.PTZ.ptz_right2.jpg";
        /// <summary>
        /// Embedded Resource for move right image in pressed state
        /// </summary>
        public const String BTN_PTZ_MOVE_RIGHT_PRESSED = "Resources.Graphic_Resources.Main_Panel.Shared.PTZ.ptz_right3.jpg";
        /// <summary>
        /// Embedded Resource for move right image in disabled state
        /// </summary>
        public const String BTN_PTZ_MOVE_RIGHT_DISABLED = "Resources.Graphic_Resources.Main_Panel.Shared.PTZ.ptz_right4.jpg";


        /// <summary>
        /// Embedded Resource for move up image in normal state
        /// </summary>
        public const String BTN_PTZ_MOVE_UP_NORMAL = "Resources.Graphic_Resources.Main_Panel.Shared.PTZ.ptz_up1.jpg";
        /// <summary>
        /// Embedded Resource for move up image in mouse over state
        /// </summary>
        public const String BTN_PTZ_MOVE_UP_OVER = "Resources.Graphic_Resources.Main_Panel.Shared.PTZ.ptz_up2.jpg";
        /// <summary>
        /// Embedded Resource for move up image in pressed state
        /// </summary>
        public const String BTN_PTZ_MOVE_UP_PRESSED = "Resources.Graphic_Resources.Main_Panel.Shared.PTZ.ptz_up3.jpg";
        /// <summary>
        /// Embedded Resource for move up image in disabled state
        /// </summary>
        public const String BTN_PTZ_MOVE_UP_DISABLED = "Resources.Graphic_Resources.Main_Panel.Shared.PTZ.ptz_up4.jpg";

        /// <summary>
        /// Embedded Resource for move down image in normal state
        /// </summary>
        public const String BTN_PTZ_MOVE_DOWN_NORMAL = "Resources.Graphic_Resources.Main_Panel.Shared.PTZ.ptz_down1.jpg";
        /// <summary>
        /// Embedded Resource for move down image in mouse over state
        /// </summary>
        public const String BTN_PTZ_MOVE_DOWN_OVER = "Resources.Graphic_Resources.Main_Panel.Shared.PTZ.ptz_down2.jpg";
        /// <summary>
        /// Embedded Resource for move down image in pressed state
        /// </summary>
        public const String BTN_PTZ_MOVE_DOWN_PRESSED = "Resources.Graphic_Resources.Main_Panel.Shared.PTZ.ptz_down3.jpg";
        /// <summary>
        /// Embedded Resource for move down image in disabled state
        /// </summary>
        public const String BTN_PTZ_MOVE_DOWN_DISABLED = "Resources.Graphic_Resources.Main_Panel.Shared.PTZ.ptz_down4.jpg";


        /// <summary>
        /// Embedded Resource for move upper right image in normal state
        /// </summary>
        public const String BTN_PTZ_MOVE_UPPER_RIGHT_NORMAL = "Resources.Graphic_Resources.Main_Panel.Shared.PTZ.ptz_upper_right1.jpg";
        /// <summary>
        /// Embedded Resource for move upper right image in mouse over state
        /// </summary>
        public const String BTN_PTZ_MOVE_UPPER_RIGHT_OVER = "Resources.Graphic_Resources.Main_Panel.Shared.PTZ.ptz_upper_right2.jpg";
        /// <summary>
        /// Embedded Resource for move upper right image in pressed state
        /// </summary>
        public const String BTN_PTZ_MOVE_UPPER_RIGHT_PRESSED = "Resources.Graphic_Resources.Main_Panel.Shared.PTZ.ptz_upper_right3.jpg";
        /// <summary>
        /// Embedded Resource for move upper right image in disabled state
        /// </summary>
        public const String BTN_PTZ_MOVE_UPPER_RIGHT_DISABLED = "Resources.Graphic_Resources.Main_Panel.Shared.PTZ.ptz_upper_right4.jpg";

        /// <summary>
        /// Embedded Resource for move upper left image in normal state
        /// </summary>
        public const String BTN_PTZ_MOVE_UPPER_LEFT_NORMAL = "Resources.Graphic_Resources.Main_Panel.Shared.PTZ.ptz_upper_left1.jpg";
        /// <summary>
        /// Embedded Resource for move upper left image in mouse over state
        /// </summary>
        public const String BTN_PTZ_MOVE_UPPER_LEFT_OVER = "Resources.Graphic_Resources.Main_Panel.Shared.PTZ.ptz_upper_left2.jpg";
        /// <summary>
        /// Embedded Resource for move upper left image in pressed state
        /// </summary>
        public const String BTN_PTZ_MOVE_UPPER_LEFT_PRESSED = "Resources.Graphic_Resources.Main_Panel.Shared.PTZ.ptz_upper_left3.jpg";
        /// <summary>
        /// Embedded Resource for move upper left image in disabled state
        /// </summary>
        public const String BTN_PTZ_MOVE_UPPER_LEFT_DISABLED = "Resources.Graphic_Resources.Main_Panel.Shared.PTZ.ptz_upper_left4.jpg";


        /// <summary>
        /// Embedded Resource for move lower right image in normal state
        /// </summary>
        public const String BTN_PTZ_MOVE_LOWER_RIGHT_NORMAL = "Resources.Graphic_Resources.Main_Panel.Shared.PTZ.ptz_lower_right1.jpg";
        /// <summary>
        /// Embedded Resource for move lower right image in mouse over state
        /// </summary>
        public const String BTN_PTZ_MOVE_LOWER_RIGHT_OVER = "Resources.Graphic_Resources.Main_Panel.Shared.PTZ.ptz_lower_right2.jpg";
        /// <summary>
        /// Embedded Resource for move lower right image in pressed state
        /// </summary>
        public const String BTN_PTZ_MOVE_LOWER_RIGHT_PRESSED = "Resources.Graphic_Resources.Main_Panel.Shared.PTZ.ptz_lower_right3.jpg";
        /// <summary>
        /// Embedded Resource for move lower right image in disabled state
        /// </summary>
        public const String BTN_PTZ_MOVE_LOWER_RIGHT_DISABLED = "Resources.Graphic_Resources.Main_Panel.Shared.PTZ.ptz_lower_right4.jpg";

        /// <summary>
        /// Embedded Resource for move lower left image in normal state
        /// </summary>
        public const String BTN_PTZ_MOVE_LOWER_LEFT_NORMAL = "Resources.Graphic_Resources.Main_Panel.Shared.PTZ.ptz_lower_left1.jpg";
        /// <summary>
        /// Embedded Resource for move lower left image in mouse over state
        /// </summary>
        public const String BTN_PTZ_MOVE_LOWER_LEFT_OVER = "Resources.Graphic_Resources.Main_Panel.Shared.PTZ.ptz_lower_left2.jpg";
        /// <summary>
        /// Embedded Resource for move lower left image in pressed state
        /// </summary>
        public const String BTN_PTZ_MOVE_LOWER_LEFT_PRESSED = "Resources.Graphic_Resources.Main_Panel.Shared.PTZ.ptz_lower_left3.jpg";
        /// <summary>
        /// Embedded Resource for move lower left image in disabled state
        /// </summary>
        public const String BTN_PTZ_MOVE_LOWER_LEFT_DISABLED = "Resources.Graphic_Resources.Main_Panel.Shared.PTZ.ptz_lower_left4.jpg";



        /// <summary>
        /// Embedded Resource for zoom middle image in normal state
        /// </summary>
        public const String BTN_PTZ_MIDDLE_NORMAL = "Resources.Graphic_Resources.Main_Panel.Shared.PTZ.ptz_middle1.jpg";
        /// <summary>
        /// Embedded Resource for zoom middle image in mouse over state
        /// </summary>
        public const String BTN_PTZ_MIDDLE_OVER = "Resources.Graphic_Resources.Main_Panel.Shared.PTZ.ptz_middle2.jpg";
        /// <summary>
        /// Embedded Resource for zoom middle image in pressed state
        /// </summary>
        public const String BTN_PTZ_MIDDLE_PRESSED = "Resources.Graphic_Resources.Main_Panel.Shared.PTZ.ptz_middle3.jpg";
        /// <summary>
        /// Embedded Resource for zoom middle image in disabled state
        /// </summary>
        public const String BTN_PTZ_MIDDLE_DISABLED = "Resources.Graphic_Resources.Main_Panel.Shared.PTZ.ptz_middle4.jpg";
        #endregion
        #endregion
    }
}
