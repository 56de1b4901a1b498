/*
 * Groups the program's fixed look-and-feel values as static members of classes nested in
 * RESOURCES. Colors are static readonly System.Drawing.Color fields. The login window and main
 * panel get resource base names, and the login window also gets image file names and string keys,
 * all as const strings. Nothing here holds instance state or reads a resource. Callers read the
 * members directly through the nested class names, for example
 * RESOURCES.LOGIN_WINDOW.IMG_BTN_LOGIN_NORMAL.
 */
namespace Resources
{

    public partial class RESOURCES
    {
        #region CONSTRUCTOR
        /// <summary>
        /// The constructor does nothing; every member of the nested classes is static or const, so
        /// no instance is needed to reach them.
        /// </summary>
        public RESOURCES() { }
        #endregion CONSTRUCTOR

        /// <summary>
        /// These are static readonly rather than const because a Color struct cannot be a
        /// compile-time constant; each field is set once when the class is first used.
        /// </summary>
        public class COLOR_CONSTANTS
        {
            #region CONSTRUCTOR
            public COLOR_CONSTANTS() { }
            #endregion CONSTRUCTOR

            /// <summary>
            /// WINDOW_BACKGROUND_COLOR, OUTLOOK_BAR_TITLE_BACK_COLOR, SEARCH_CONTROLS_BACK_COLOR
            /// and SHARED_RESOURCE.BG_COLOR each repeat the RGB triple (83, 88, 94) instead of
            /// referring to one another, so editing one leaves the others unchanged.
            /// </summary>
            public static readonly System.Drawing.Color WINDOW_BACKGROUND_COLOR = System.Drawing.Color.FromArgb(83, 88, 94);
            public static readonly System.Drawing.Color OUTLOOK_BAR_TITLE_BACK_COLOR = System.Drawing.Color.FromArgb(83, 88, 94);
            public static readonly System.Drawing.Color OUTLOOK_BAR_TITLE_FORE_COLOR = System.Drawing.Color.White;
            public static readonly System.Drawing.Color SEARCH_CONTROLS_BACK_COLOR = System.Drawing.Color.FromArgb(83,88,94);
            /// <summary>
            /// FromArgb with three arguments sets alpha to 255, so these recording colors are fully
            /// opaque, as are the named colors that follow.
            /// </summary>
            public static readonly System.Drawing.Color CONTINUOUS_RECORDING_COLOR = System.Drawing.Color.FromArgb(200,20,220);
            public static readonly System.Drawing.Color SENSOR_RECORDING_COLOR = System.Drawing.Color.FromArgb(240,130,20);
            public static readonly System.Drawing.Color MOTION_RECORDING_COLOR = System.Drawing.Color.FromArgb(50,100,200);
            public static readonly System.Drawing.Color SENSOR_MOTION_RECORDING_COLOR = System.Drawing.Color.FromArgb(50,180,130);
            public static readonly System.Drawing.Color PREALARM_RECORDING_COLOR = System.Drawing.Color.Cyan; 
            public static readonly System.Drawing.Color AUDIO_RECORDING_COLOR = System.Drawing.Color.Purple;
            public static readonly System.Drawing.Color EMERGENCY_RECORDING_COLOR = System.Drawing.Color.Red;

            /// <summary>
            /// The record-rotation colors form a separate set from the recording-type colors above.
            /// </summary>
            public static readonly System.Drawing.Color RECORD_ROTATION_NONE = System.Drawing.Color.Khaki;
            public static readonly System.Drawing.Color RECORD_ROTATION_YEARLY = System.Drawing.Color.Violet;
            public static readonly System.Drawing.Color RECORD_ROTATION_MONTHLY = System.Drawing.Color.Lavender;
        }

        public class SHARED_RESOURCE
        {
            #region CONSTRUCTOR
            public SHARED_RESOURCE() { }
            #endregion CONSTRUCTOR

            /// <summary>
            /// This duplicates the window background value rather than referencing it, so code
            /// reading BG_COLOR does not follow edits made in COLOR_CONSTANTS.
            /// </summary>
            public static readonly System.Drawing.Color BG_COLOR = System.Drawing.Color.FromArgb(83, 88, 94);
        }
        public class LOGIN_WINDOW
        {

            #region CONSTANTS
            /// <summary>
            /// Both names are identical, so graphics and strings share one base name; changing only
            /// one splits them apart. Being const, these strings are copied into any assembly that
            /// uses them at compile time, which must then be rebuilt after a change.
            /// </summary>
            public const string GRAPHIC_RESOURCE_FILE_NAME = "Resources.Resources.Login_Window.LoginWindow";
            public const string STRING_RESOURCE_FILE_NAME = "Resources.Resources.Login_Window.LoginWindow";

            /// <summary>
            /// Each button has four images whose file names end in 1 to 4, matching NORMAL, OVER,
            /// PRESSED and DISABLED in that order; LOGIN, CLOSE and CANCEL follow the same pattern.
            /// </summary>
            public const string IMG_BTN_LOGIN_OSK_NORMAL = "OSKLogin1.png";
            public const string IMG_BTN_LOGIN_OSK_OVER = "OSKLogin2.png";
            public const string IMG_BTN_LOGIN_OSK_PRESSED = "OSKLogin3.png";
            public const string IMG_BTN_LOGIN_OSK_DISABLED = "OSKLogin4.png";

            public const string IMG_BTN_LOGIN_NORMAL = "login1.png";
            public const string IMG_BTN_LOGIN_OVER = "login2.png";
            public const string IMG_BTN_LOGIN_PRESSED = "login3.png";
            public const string IMG_BTN_LOGIN_DISABLED = "login4.png";

            public const string IMG_BTN_CLOSE_NORMAL = "close1.png";
            public const string IMG_BTN_CLOSE_OVER = "close2.png";
            public const string IMG_BTN_CLOSE_PRESSED = "close3.png";
            public const string IMG_BTN_CLOSE_DISABLED = "close4.png";

            public const string IMG_BTN_CANCEL_NORMAL = "cancel1.png";
            public const string IMG_BTN_CANCEL_OVER = "cancel2.png";
            public const string IMG_BTN_CANCEL_PRESSED = "cancel3.png";
            public const string IMG_BTN_CANCEL_DISABLED = "cancel4.png";

            /// <summary>
            /// These values are lookup keys, not display text. Key names do not always mirror the
            /// constant names, e.g. STR_CONFIRM_ACTIVE_USER_CAPTION holds
            /// strCaptionConfirmPassword.
            /// </summary>
            public const string STR_LBL_PROMPT_TEXT = "labelPromptText";
            public const string STR_LBL_USERNAME_TEXT = "labelUserNameText";
            public const string STR_LBL_PASSWORD_TEXT = "labelPasswordText";
            public const string STR_LBL_DESCRIPTION_TEXT = "labelDescriptionText";
            public const string STR_WRONG_LOGIN_TITLE = "strWrongLoginTitle";
            public const string STR_CONFIRM_ACTIVE_USER_CAPTION = "strCaptionConfirmPassword";
            #endregion CONSTANTS


            #region CONSTRUCTOR
            public LOGIN_WINDOW() { }
            #endregion CONSTRUCTOR
        }

        public partial class MAIN_PANEL
        {
            #region CONSTANTS
            /// <summary>
            /// Same single shared base name for graphics and strings as in LOGIN_WINDOW, with the
            /// Main_Panel segment instead.
            /// </summary>
            public const string GRAPHIC_RESOURCE_FILE_NAME = "Resources.Resources.Main_Panel.MainPanel";
            public const string STRING_RESOURCE_FILE_NAME = "Resources.Resources.Main_Panel.MainPanel";



            #endregion CONSTANTS

            #region CONSTRUCTOR
            public MAIN_PANEL() { }
            #endregion CONSTRUCTOR
        }
    }

}
