/*
 * Declares the small data holders that MainForm and its neighbours pass around: a saved search
 * setup, bookmarks, history entries for several search kinds, sub-window, PTZ and layout records,
 * and clock-format event data. Almost every type only stores constructor arguments into fields or
 * properties, so behaviour sits in the few constructors that transform input. The history types
 * turn second counts into local DateTime values and fall back to ENV_CONSTS.UTC_START_DATE when a
 * count is negative. The nested delegate types only fix parameter lists, and VIEWING_MODE names
 * the view kinds.
 */
using System;
using CPPWrapper;
using CSEnvironment;
using GraphicControls.Controls.Misc;
using GraphicControls.Controls.PELBETRO_Specific.Video_Display;
using GraphicControls.Controls.PELBETRO_Specific.Search.Time_Search;
using GraphicControls.Controls.PELBETRO_Specific.Globalization_Interface;

namespace ClientInterface
{
    public partial class MainForm : GraphicControls.Controls.PELBETRO_Specific.Main_Form.MainForm, GlobalizationInterface
    {
        #region Classes and data structures
        private partial class SearchModeSettings
        {
            /// <summary>
            /// Captures one search setup; the views array is rebuilt, while screens and
            /// trackerPositionIndividual keep the caller's array references, so later edits by the
            /// caller to those arrays show through here.
            /// </summary>
            internal SearchModeSettings(DISPLAY_LAYOUT _displayLayout,
                View_Descriptor[] _views, Screen_Descriptor[] _screens,
                DateTime _calendarDate, TimeZoneExtended _timeZone,
                bool _individualSearch, bool _realTime,
                int _trackerPositionGlobal, int[] _trackerPositionIndividual,
                ulong _selectedCamerasMask, bool _keyFramesOnly,
                int _delay, int _skip)
            {
                this.displayLayout = _displayLayout;
                // A null _views throws here, before any other field is set.
                this.views = new View_Descriptor[_views.Length];
                // Each slot gets a new View_Descriptor built from the caller's element, so
                // replacing an element in the caller's array afterwards does not change this
                // array.
                for (int i = 0; i < this.views.Length; i++)
                {
                    this.views[i] = new View_Descriptor(_views[i]);
                }
                this.screens = _screens;
                this.calendarDate = _calendarDate;
                this.timeZone = _timeZone;
                this.individualSearch = _individualSearch;
                this.realTime = _realTime;
                this.trackerPositionGlobal = _trackerPositionGlobal;
                this.trackerPositionIndividual = _trackerPositionIndividual;
                // The camera mask parameter is stored under the channel-mask field name; one bit
                // per channel is implied by the ulong type, but the bit order is set by callers.
                this.selectedChannelsMask = _selectedCamerasMask;
                this.keyFramesOnly = _keyFramesOnly;
                this.delay = _delay;
                this.skip = _skip;
            }
        }

        /// <summary>
        /// Pairs a list view item with an on/off state; the state can change later, but the item is
        /// fixed at construction.
        /// </summary>
        private class BookMark
        {
            private bool active;
            private BookMarkListViewItem bookMarkListViewItem;

            internal BookMark(bool _active, BookMarkListViewItem _bookMarkListViewItem)
            {
                this.active = _active;
                this.bookMarkListViewItem = _bookMarkListViewItem;
            }

            internal bool Active
            {
                get { return this.active; }
                set { this.active = value; }
            }
            internal BookMarkListViewItem BookMarkListViewItem
            {
                get { return this.bookMarkListViewItem; }
            }
        }

        /// <summary>
        /// One PAC search entry; only the server address can change after construction.
        /// </summary>
        public class PACHistory
        {
            /// <summary>
            /// Chains to the full constructor with the same values the field initializers give, so
            /// a default entry has channel -1, the base date, zero offset and empty strings.
            /// </summary>
            internal PACHistory() : this(-1, CSEnvironment.ENV_CONSTS.UTC_START_DATE, 0, "", "")
            { }
            
            private int channel = -1;
            private DateTime dateTime = CSEnvironment.ENV_CONSTS.UTC_START_DATE;
            private int millisecondOffset;
            private string pacID = string.Empty;
            private string serverIP = string.Empty;

            internal PACHistory(int _channel, DateTime _dateTime, int _millisecondOffset, string _pacID, string _serverIP)
            {
                this.channel = _channel;
                this.dateTime = _dateTime;
                this.millisecondOffset = _millisecondOffset;
                this.pacID = _pacID;
                this.serverIP = _serverIP;
            }

            internal string PAC_ID
            {
                get { return this.pacID; }
            }
            internal string SERVER_IP
            {
                // The only settable member, so an entry can be pointed at another server while
                // keeping its channel and time.
                get { return this.serverIP; }
                set { this.serverIP = value; }
            }
            internal int Channel
            {
                get { return this.channel; }
            }
            internal DateTime DateTime
            {
                get { return this.dateTime; }
            }
            internal int MillisecondOffset
            {
                get { return this.millisecondOffset; }
            }
        }

        /// <summary>
        /// Holds a channel's begin/end time range, with times given as whole seconds counted from
        /// ENV_CONSTS.UTC_START_DATE.
        /// </summary>
        internal class CALVIZAHistory
        {
            public int Channel = -1;
            public DateTime BeginTime = CSEnvironment.ENV_CONSTS.UTC_START_DATE;
            public DateTime EndTime = CSEnvironment.ENV_CONSTS.UTC_START_DATE;
            public string ServerIP = string.Empty;

            public CALVIZAHistory(int nChannel, long timeBegin, long timeEnd, string strServerIP)
            {
                Channel = nChannel;
                // A negative begin marks the whole range as unset: both times become the base date
                // and timeEnd is ignored.
                if (timeBegin >= 0)
                {
                    // Example: timeBegin 3600 gives the base date plus one hour, then converted
                    // with ToLocalTime.
                    BeginTime = CSEnvironment.ENV_CONSTS.UTC_START_DATE.AddSeconds(timeBegin).ToLocalTime();
                    // A negative end with a valid begin leaves only EndTime at the base date, so
                    // callers see an open range.
                    if (timeEnd >= 0)
                        EndTime = CSEnvironment.ENV_CONSTS.UTC_START_DATE.AddSeconds(timeEnd).ToLocalTime();
                    else
                        EndTime = CSEnvironment.ENV_CONSTS.UTC_START_DATE;
                }
                else
                {
                    // Unset values stay at the unconverted base date while set values are local
                    // times, so comparisons against the base date are how callers can detect them.
                    BeginTime = CSEnvironment.ENV_CONSTS.UTC_START_DATE;
                    EndTime = CSEnvironment.ENV_CONSTS.UTC_START_DATE;
                }
                ServerIP = strServerIP;
            }
        }

        /// <summary>
        /// Single-moment counterpart of CALVIZAHistory, using the same seconds-from-base-date rule.
        /// </summary>
        internal class KSearchHistory
        {
            public int Channel = -1;
            public DateTime SearchTime = CSEnvironment.ENV_CONSTS.UTC_START_DATE;
            public string ServerIP = string.Empty;

            public KSearchHistory(int nChannel, long searchTime, string strServerIP)
            {
                Channel = nChannel;
                // Zero is valid and yields the base date itself after ToLocalTime; only negative
                // counts skip conversion.
                if (searchTime >= 0)
                {
                    SearchTime = CSEnvironment.ENV_CONSTS.UTC_START_DATE.AddSeconds(searchTime).ToLocalTime();
                }
                else
                {
                    SearchTime = CSEnvironment.ENV_CONSTS.UTC_START_DATE;
                }
                ServerIP = strServerIP;
            }
        }

        /// <summary>
        /// Stores server connection details, a channel mask and a time exactly as passed; unlike
        /// the other history types, the time arrives as a DateTime, so no conversion is applied.
        /// </summary>
        internal class EMSHistory
        {
            public ulong ChannelMask;
            public DateTime Time = CSEnvironment.ENV_CONSTS.UTC_START_DATE;
            public int Port = -1;
            public string ServerIP = string.Empty;
            public string ServerID = string.Empty;
            public string UserName = string.Empty;
            public string Password = string.Empty;

            public EMSHistory(string strServerID, string strServerIP, int nPort, string strUserName, string strPassword, ulong nChannelMask, DateTime time)
            {
                ChannelMask = nChannelMask;
                Port = nPort;
                Time = time;
                ServerID = strServerID;
                ServerIP = strServerIP;
                UserName = strUserName;
                Password = strPassword;
            }
        }
        #endregion

        #region Delegates
        /// <summary>
        /// These delegate types carry no behaviour; each only fixes a parameter list and void
        /// return, so any method bound to one must match it exactly.
        /// </summary>
        private delegate void ActivePTZPanelDelegate(object sender, bool bActive);
        private delegate void BackToSearchFromSnapshotDelegate();
        private delegate void LoadPTZChannelsInforToVctHolderAllCamDelegate(object sender, string strServerIP);
        private delegate void ProcessPacSearchHistoryQueueDelegate(object sender);
        private delegate void RefreshDisplayDelegate(object sender, string strServerIP);
        public delegate void ReloadEmapSetupPageDelegate(object sender);
        public delegate void ReloadIZSetupPageDelegate(object sender);
        public delegate void ReloadMotionSetupPageDelegate(object sender);
        public delegate void ReloadUMSetupPageDelegate(object sender);
        private delegate void ResponseStartPTZDelegate(object sender, CSPTZ_CommonMsg csPTZ_CommonMsg);
        private delegate void ResponseStopPTZDelegate(object sender, CSPTZ_CommonMsg csPTZ_CommonMsg);
        private delegate void ThreadAutoPlayForOfflineSearchDelegate(ulong channel_mask);
        private delegate void ThreadDiscardEMSSearchCommandDelegate(string _strServerIP);
        public delegate void ThreadEnablePTZButtonDelegate(bool _visible);
        private delegate void ThreadResponseEmailBackup(CSEmailBackup csEmailBackup);
        private delegate void ThreadSetAutoLogoutDelegate(bool bEnable, int nTimeOut);
        private delegate void ThreadSetCaptureCardSeriesDelegate(CAPTURE_CARD_SERIES ccs);
        private delegate void ThreadSetStatusForButtonLiveMode();
        private delegate void ThreadUpdateIOCardInfoDelegate(CSIOCardInfoAll csIOCardInfoAll, int ServerVersion);
        public delegate void ThreadUpdateSearchMultiLoglistDelegate(string logFileName);
        private delegate void ThreadUpdateTrackBarSearchDelayDelegate(int delay, bool needReplay, string server);
        public delegate void ThreadReloadStorageInfo();
        private delegate void UpdateHolderVectorDelegate(object sender, CSPTZ_CommonMsg csPTZ_CommonMsg);
        private delegate void UpdateIZIndicatorDelegate(object sender, string strServerIP, int nChannel, bool bShow, bool bRefresh);
        private delegate void UpdatePTIndicatorDelegate(object sender, string strServerIP, int nChannel, bool bShow, bool bRefresh);
        private delegate void UpdatePanTiltIndicatorDelegate(object sender, string strServerIP, int nChannel, bool bShow, bool bRefresh);
        #endregion

    }

    /// <summary>
    /// Describes a sub-window by owner and title, with a dialog type that can be omitted.
    /// </summary>
    public class SubWindowObject
    {
        public string strOwner;
        public string strTitle;
        public DIALOG_TYPE nType;

        public SubWindowObject(string _strOwner, string _strTitle, DIALOG_TYPE _nType)
        {
            strOwner = _strOwner;
            strTitle = _strTitle;
            nType = _nType;
        }

        public SubWindowObject(string _strOwner, string _strTitle)
        {
            strOwner = _strOwner;
            strTitle = _strTitle;
            // Without a type argument the field takes the enum's zero value, whichever DIALOG_TYPE
            // member that is.
            nType = default(DIALOG_TYPE);
        }
    }

    public class ActivePTZObject
    {
        public int nChannel;
        public string strOwner;

        /// <summary>
        /// No channel (-1) and no owner.
        /// </summary>
        public ActivePTZObject() : this(-1, string.Empty)
        {
        }

        public ActivePTZObject(int _nChannel, string _strOwner)
        {
            nChannel = _nChannel;
            strOwner = _strOwner;
        }
    }

    /// <summary>
    /// Event data carrying date and time format codes as plain integers; their meaning is set by
    /// whoever raises and handles the event.
    /// </summary>
    internal class ClockFormatArgs : System.EventArgs
    {
        public int dateFormart;
        public int timeFormat;

        public ClockFormatArgs(int _dateFormat, int _timeFormat)
        {
            this.dateFormart = _dateFormat;
            this.timeFormat = _timeFormat;
        }
    }

    /// <summary>
    /// Points at one channel slot on one screen of one server.
    /// </summary>
    internal class LayoutPosition
    {
        public string serverIP;
        public int screenNumber;
        public int channelIndex;

        /// <summary>
        /// Leaves serverIP null and both numbers 0, so code filling it in must set every field.
        /// </summary>
        public LayoutPosition()
        {
        }

        public LayoutPosition(string _serverIP, int _screenNumber, int _channelIndex)
        {
            serverIP = _serverIP;
            screenNumber = _screenNumber;
            channelIndex = _channelIndex;
        }
    }

    /// <summary>
    /// The values 0, 1, 2 and 4 can be combined bitwise, but without a Flags attribute a
    /// combination such as ADVANCED | TREE prints as the number 6.
    /// </summary>
    public enum VIEWING_MODE
    {
        NONE = 0,
        SIMPLE = 1,
        ADVANCED = 2,
        TREE = 4,
        /// <summary>
        /// The plain live view, as the simple view shows it.
        /// </summary>
        LIVE_NORMAL = SIMPLE
    }
}
