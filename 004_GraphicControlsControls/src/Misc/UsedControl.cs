/*
 * Records which control, channel, setup page and function string belong together. Values come from
 * the four-argument constructor, from Init, or from the setters, and only Control filters its
 * input. GetSetupPageName turns the stored page into a localized tab caption read from the
 * MainForm resource table in the resources assembly.
 */
using System.Reflection;
using System.Globalization;
using System.Resources;

using GraphicControls.Utils;

namespace GraphicControls.Controls.Misc
{
    /// <summary>
    /// <para><c>UsedControl</c> the name and function of UI controls.</para>
    /// </summary>
    public class UsedControl
    {
        /// <summary>
        /// The members count up from NONE = 0 to VIDEO_LOSS_ALARM = 7; the aliases share numbers,
        /// so IZ is 3 like INTELLIZONE and any switch case on one also matches the other.
        /// </summary>
        public enum SETUP_PAGE:int { NONE, MOTION, SYSTEM, INTELLIZONE, INTELLIGUARD, MINENIA, VISIONCOUNT, VIDEO_LOSS_ALARM,
            IZ = INTELLIZONE, SETUP_VISION_DETECT_COUNT_MINENIA = MINENIA, SETUP_PAGE_VSC = VISIONCOUNT };

        private int nControl;
        private int nChannel;
        private SETUP_PAGE nSetupPage;
        private string strFunction;

        /// <summary>
        /// The resource assembly is read once when each instance is created and reused by every
        /// GetSetupPageName call.
        /// </summary>
        private readonly Assembly resourceAssembly = Resources.ResourcesInterface.Assembly;

        /// <summary>
        /// Leaves the fields at their defaults: control and channel 0, page NONE, function null.
        /// </summary>
        public UsedControl()
        {
        }

        public UsedControl(int _nControl, int _nChannel, SETUP_PAGE _SetupPage, string _strFunction)
        {
            nControl = _nControl;
            nChannel = _nChannel;
            nSetupPage = _SetupPage;
            strFunction = _strFunction;
        }

        /// <summary>
        /// Assigns all four fields directly, so a negative control number reaches nControl here,
        /// because only the Control setter drops negative values.
        /// </summary>
        public void Init(int _ncontrol, int _nChannel, SETUP_PAGE _SetupPage, string _strFunction)
        {
            nControl = _ncontrol;
            nChannel = _nChannel;
            nSetupPage = _SetupPage;
            strFunction = _strFunction;
        }

        public int Control
        {
            get
            {
                return nControl;
            }
            set 
            { 
                // A negative value is dropped without error and the previous number stays, e.g.
                // setting -1 after 5 leaves Control at 5.
                if (value >= 0)
                {
                    nControl = value; 
                }
            }
        }

        /// <summary>
        /// There is no setter, so the channel changes only through the constructor or Init.
        /// </summary>
        public int ChannelHold
        {
            get
            {
                return nChannel; 
            }
        }

        public SETUP_PAGE SetupPage
        {
            get 
            {
                return nSetupPage;
            }
            set 
            {
                nSetupPage = value;
            }
        }

        public string Function
        {
            get 
            {
                return strFunction;
            }
            set 
            {
                strFunction = value;
            }
        }

        /// <summary>
        /// Every case reads a different key from the same MainForm resource table in the culture
        /// passed in.
        /// </summary>
        public string GetSetupPageName(CultureInfo cultureInfo)
        {
            switch (SetupPage)
            {
                case SETUP_PAGE.INTELLIGUARD: return ResourceHelper.LoadString(resourceAssembly
                    , "Resources.Resources.Main_Panel.Main_Form.MainForm"
                    , "tabPageIG", cultureInfo);

                case SETUP_PAGE.INTELLIZONE: return ResourceHelper.LoadString(resourceAssembly
                    , "Resources.Resources.Main_Panel.Main_Form.MainForm"
                    , "tabPageIntelliZone", cultureInfo);

                case SETUP_PAGE.MOTION: return ResourceHelper.LoadString(resourceAssembly
                    , "Resources.Resources.Main_Panel.Main_Form.MainForm"
                    , "tabPageMotion", cultureInfo);

                case SETUP_PAGE.SYSTEM: return ResourceHelper.LoadString(resourceAssembly
                    , "Resources.Resources.Main_Panel.Main_Form.MainForm"
                    , "tabPageSystem", cultureInfo);

                case SETUP_PAGE.MINENIA: return ResourceHelper.LoadString(resourceAssembly
                    , "Resources.Resources.Main_Panel.Main_Form.MainForm"
                    , "tabPageMineNia", cultureInfo);

                case SETUP_PAGE.VISIONCOUNT: return ResourceHelper.LoadString(resourceAssembly
                    , "Resources.Resources.Main_Panel.Main_Form.MainForm"
                    , "tabPageVisionCount", cultureInfo);

                // NONE, VIDEO_LOSS_ALARM and any other number cast to SETUP_PAGE give an empty
                // string instead of a resource lookup.
                default: return "";
            }
        }
    }
}
