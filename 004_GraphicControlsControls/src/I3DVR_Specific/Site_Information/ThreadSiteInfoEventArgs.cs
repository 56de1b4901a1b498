/*
 * Bundles a SITE_INFO_ACTION with the data that goes with it: a disk drive node, site, system or
 * display information, or a language setting. Which fields are filled depends on the constructor
 * overload used, and fields not supplied stay null. LanguageSetup holds the language as a
 * CultureInfo, so it can be built from a culture name or from a ready CultureInfo.
 */
using System;
using System.Globalization;

namespace GraphicControls.Controls.PELBETRO_Specific.Site_Information
{
    // ------------------------------------
    public class ThreadSiteInfoEventArgs : EventArgs
    {
        public SITE_INFO_ACTION action;
        public TreeNodeDiskDrive diskDrive;
        public SiteInfo siteInfo;
        public SystemInfo systemInfo;
        public DisplayInfo displayInfo;
        public LanguageSetup ls;
         
        // --------------------------------
        public ThreadSiteInfoEventArgs(SITE_INFO_ACTION _action)
            : this(_action, (TreeNodeDiskDrive)null, (SiteInfo)null, (SystemInfo)null)
        {
        }
        // --------------------------------
        public ThreadSiteInfoEventArgs(SITE_INFO_ACTION _action, TreeNodeDiskDrive _diskDrive)
            : this(_action, _diskDrive, (SiteInfo)null, (SystemInfo)null)
        {
        }
        // --------------------------------
        public ThreadSiteInfoEventArgs(SITE_INFO_ACTION _action, SiteInfo _siteInfo)
            : this(_action, (TreeNodeDiskDrive)null, _siteInfo, (SystemInfo)null)
        {
        }
        // --------------------------------
        public ThreadSiteInfoEventArgs(SITE_INFO_ACTION _action, SystemInfo _systemInfo)
            : this(_action, (TreeNodeDiskDrive)null, (SiteInfo)null, _systemInfo)
        {
        }
        // --------------------------------
        public ThreadSiteInfoEventArgs(SITE_INFO_ACTION _action, TreeNodeDiskDrive _diskDrive, SiteInfo _siteInfo, SystemInfo _systemInfo)
        {
            // The three shorter overloads funnel here and pass null for what they lack, while ls
            // keeps its default null.
            action = _action;
            diskDrive = _diskDrive;
            siteInfo = _siteInfo;
            systemInfo = _systemInfo;
            displayInfo = (DisplayInfo)null;
        }
        public ThreadSiteInfoEventArgs(SITE_INFO_ACTION _action, DisplayInfo _displayInfo)
        {
            action = _action;
            diskDrive = null;
            siteInfo = null;
            systemInfo = null;
            displayInfo = _displayInfo;
        }
        // --------------------------------
        public ThreadSiteInfoEventArgs(SITE_INFO_ACTION _action, LanguageSetup _ls)
        {
            // Only action and ls are set, so the other payload fields keep their default null.
            action = _action;
            ls = _ls;
        }
    }
    // ------------------------------------
    public class LanguageSetup
    {
        /// <summary>
        /// Starts as the invariant culture, which the string constructor replaces through the
        /// LanguageName setter.
        /// </summary>
        private CultureInfo cultureInfo = CultureInfo.InvariantCulture;

        public LanguageSetup(string _languageName)
        {
            LanguageName = _languageName;
        }

        public LanguageSetup(CultureInfo _cultureInfo)
        {
            cultureInfo = _cultureInfo;
        }

        public CultureInfo CultureInfo
        {
            get
            {
                return cultureInfo;
            }
        }

        public string LanguageName
        {
            get
            {
                return cultureInfo.Name;
            }
            set
            {
                // Builds a new culture from the name. For example, setting "fr-FR" makes
                // CultureInfo French (France) and makes the getter return "fr-FR". A name .NET
                // does not recognise throws CultureNotFoundException.
                cultureInfo = new CultureInfo(value);
            }
        }
    }
}
