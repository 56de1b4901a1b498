/*
 * Keeps the resource base names and string lookup keys for the Outlook-style title bar panel as
 * public constants nested under RESOURCES.MAIN_PANEL. Because they are const, their text is copied
 * into each calling assembly at build time, so a caller only sees a changed value after it is
 * rebuilt.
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
            /// Declared without partial, unlike RESOURCES and MAIN_PANEL, so every key for this
            /// panel has to be added inside this one class body.
            /// </summary>
            public class OUTLOOKTITLEBAR_PANEL
            {
                /// <summary>
                /// Holds the same text as STRING_RESOURCE_FILE_NAME on the next line; editing one
                /// without the other makes the two base names differ.
                /// </summary>
                public const string GRAPHIC_RESOURCE_FILE_NAME = "Resources.Resources.Main_Panel.OutlookTitlebar_Panel.OutlookTitlebarPanel";
                public const string STRING_RESOURCE_FILE_NAME  = "Resources.Resources.Main_Panel.OutlookTitlebar_Panel.OutlookTitlebarPanel";

                public const string STRING_TITLEBAR_FIRST_SERVER = "";
                public const string STRING_TITLEBAR_SECOND_SERVER = "strAdvancedTools";
                public const string STRING_TITLEBAR_THIRD_SERVER = "strAdvancedDataManager";

                public const string STRING_TREETAB_CHANNELS = "strTreeTabChannels";
                public const string STRING_TREETAB_SENSORSS = "strTreeTabSensors";
                public const string STRING_TREETAB_CONTROLS = "strTreeTabControls";

                public const string STRING_TABPAGE_TREE_TITLE = "strTabPageTree";
                public const string STRING_TABPAGE_CSC_TITLE = "strTabPageCSC";
                public const string STRING_TABPAGE_CHANNEL_TITLE = "strTabPageChannel";
                public const string STRING_TABPAGE_PTZ_TITLE = "strTabPagePTZ";
                public const string STRING_TABPAGE_EXMONITOR_TITLE = "strTabPageExMonitor";
                public const string STRING_TABPAGE_EMAP_TITLE = "strTabPageEmap";
                public const string STRING_TABPAGE_ADM_TITLE = "strTabPageADM";

                // Active Connection Management
                public const string STR_CONNECTION_MANAGEMENT_SERVERS = "strTreeTabServers";
                public const string STR_CONTEXT_MENU_ACTIVE_SERVER    = "strContextMenuActiveServer";
            }
        }
    }
}
