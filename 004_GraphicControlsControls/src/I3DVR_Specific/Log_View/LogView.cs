/*
 * Defines the data that log-view code passes around. It has event arguments that carry an action
 * with optional arrays of tree nodes or list items, a tree node whose caption is rebuilt from its
 * type and date, a list item that stores one log entry and shows it in five columns, and three
 * filter items that pair a fixed id with a display name set later. The log entry's UTC seconds
 * depend on a static time zone held by LogView.
 */
#region Using directives
using System;
using System.Windows.Forms;
using System.Resources;
using CSEnvironment;
using GraphicControls.Controls.PELBETRO_Specific.Parent;
using GraphicControls.Utils;
#endregion

namespace GraphicControls.Controls.PELBETRO_Specific.Log_View
{
    #region ThreadLogViewEventArgs
    /// <summary>
    /// The arrays are stored as given, not copied, so the receiver sees any later changes the
    /// sender makes to them.
    /// </summary>
    public class ThreadLogViewEventArgs : EventArgs
    {
        private LOG_VIEW_ACTION action;
        private LogTreeNode[] logTreeNodes;
        private DayLogListViewItem[] dayLogListViewItems;

        /// <summary>
        /// The shorter constructors all chain to the four-argument one and pass null for any array
        /// they don't take. Handlers must null-check LogTreeNodes and DayLogListViewItems before
        /// using them.
        /// </summary>
        public ThreadLogViewEventArgs(LOG_VIEW_ACTION _action)
            : this(_action, null, null)
        {
        }

        public ThreadLogViewEventArgs(LOG_VIEW_ACTION _action, LogTreeNode[] _logTreeNodes)
            : this(_action, _logTreeNodes, null)
        {
        }

        public ThreadLogViewEventArgs(LOG_VIEW_ACTION _action, DayLogListViewItem[] _dayLogListViewItems)
            : this(_action, null, _dayLogListViewItems)
        {
        }

        public ThreadLogViewEventArgs(LOG_VIEW_ACTION _action, LogTreeNode[] _logTreeNodes, DayLogListViewItem[] _dayLogListViewItems)
        {
            this.action = _action;
            this.logTreeNodes = _logTreeNodes;
            this.dayLogListViewItems = _dayLogListViewItems;
        }

        public LOG_VIEW_ACTION Action { get { return action; } }
        public LogTreeNode[] LogTreeNodes { get { return logTreeNodes; } }
        public DayLogListViewItem[] DayLogListViewItems { get { return dayLogListViewItems; } }
    }
    #endregion

    #region LogTreeNode
    public class LogTreeNode : TreeNode
    {
        private LOG_NODE_TYPE nodeType;
        /// <summary>
        /// These defaults form a valid date, so Date works even on a node made with the default
        /// constructor.
        /// </summary>
        private int year = 2000;
        private int month = 1;
        private int day = 1;
        private string dayLogFileName = string.Empty;

        /// <summary>
        /// A VOID node gets an empty caption, because GenerateText returns string.Empty for that
        /// type.
        /// </summary>
        public LogTreeNode() : this(LOG_NODE_TYPE.VOID, 2000, 1, 1, string.Empty) { }
        public LogTreeNode(LOG_NODE_TYPE _nodeType, int _year) : this(_nodeType, _year, 1, 1, string.Empty) { }
        public LogTreeNode(LOG_NODE_TYPE _nodeType, int _year, int _month) : this(_nodeType, _year, _month, 1, string.Empty) { }
        /// <summary>
        /// GenerateText runs last because it reads every field set above. For a DAY node, an
        /// invalid year, month or day makes the DateTime constructor throw here.
        /// </summary>
        public LogTreeNode(LOG_NODE_TYPE _nodeType, int _year, int _month, int _day, string _dayLogFileName)
        {
            nodeType = _nodeType;
            this.year = _year;
            this.month = _month;
            this.day = _day;
            this.dayLogFileName = _dayLogFileName;
            this.Text = GenerateText();
        }

        public int Year
        {
            get { return year; }
            set
            {
                // Assigning the current value does nothing; any other value rebuilds Text. On a
                // DAY node, change the fields in an order that keeps the date valid at each step,
                // because each setter rebuilds the caption through new DateTime.
                if (year == value) return;
                year = value;
                this.Text = GenerateText();
            }
        }

        public int Month
        {
            get { return month; }
            set
            {
                if (month == value) return;
                month = value;
                this.Text = GenerateText();
            }
        }

        public int Day
        {
            get { return day; }
            set
            {
                if (day == value) return;
                day = value;
                this.Text = GenerateText();
            }
        }
        public DateTime Date
        {
            // The date is at midnight, and the time of day is always zero. The getter throws if
            // year, month and day don't form a real date.
            get { return new DateTime(year, month, day, 0, 0, 0); }
        }

        public string DayLogFileName
        {
            get { return dayLogFileName; }
            // Changing the file name doesn't change the caption, because GenerateText doesn't use
            // it.
            set { dayLogFileName = value; }
        }

        public LOG_NODE_TYPE NodeType { get { return this.nodeType; } }

        private string GenerateText()
        {
            switch (nodeType)
            {
                case LOG_NODE_TYPE.YEAR:
                    return year.ToString();
                case LOG_NODE_TYPE.MONTH:
                    // Month is 1-based and MONTH_NAME is indexed from 0, so month 3 reads entry 2.
                    // Month must be between 1 and 12, or the lookup fails.
                    return ENV_CONSTS.MONTH_NAME[month - 1];
                case LOG_NODE_TYPE.DAY:
                    // For year 2000, month 1, day 1 this gives entry 0 of MONTH_NAME followed by "
                    // 1 (Saturday)".
                    return ENV_CONSTS.MONTH_NAME[month - 1] + " " + day.ToString() + " (" + new DateTime(year, month, day).DayOfWeek + ")";
                case LOG_NODE_TYPE.VOID:
                // Unrecognised node types fall through to an empty caption, like VOID.
                default:
                    return string.Empty;
            }
        }
    }
    #endregion

    #region DayLogListViewItem
    public class DayLogListViewItem : ListViewItem
    {
        private string userName = string.Empty;
        private string ipAddress = string.Empty;
        private DateTime time = ENV_CONSTS.UTC_START_DATE;
        private string operationId = string.Empty;
        private int ope_extra;
        private string opeStr_extra;
        private string globalizedOperation = string.Empty;
        private string descriptionId = string.Empty;
        private string globalizedDescription = string.Empty;

        public DayLogListViewItem(string _userName, string _ipAddress, DateTime _time, string _operationId, int _ope_extra, string _opeStr_extra, string _descriptionId)
        {
            Init(_userName, _ipAddress, _time, _operationId, _ope_extra, _opeStr_extra, _descriptionId);
        }

        public void Init(string _userName, string _ipAddress, DateTime _time, string _operationId, int _ope_extra, string _opeStr_extra, string _descriptionId)
        {
            // Subitems are added before the writes below, so indices 0 to 4 exist. Each call to
            // Init appends five more.
            this.SubItems.AddRange(new string[] { "0", "1", "2", "3", "4" });
            this.userName = _userName;
            this.ipAddress = _ipAddress;
            this.time = _time;
            this.operationId = _operationId;
            this.ope_extra = _ope_extra;
            this.opeStr_extra = _opeStr_extra;
            this.descriptionId = _descriptionId;

            this.SubItems[0].Text = userName;
            this.SubItems[1].Text = ipAddress;
            // "F" is the full date and long time pattern of the current culture. TimeFormat can
            // later replace this text.
            this.SubItems[2].Text = time.ToString("F");
            // Columns 3 and 4 show the raw ids until GlobilizedOperation or GlobilizedDescription
            // replaces them with display text.
            this.SubItems[3].Text = this.operationId;
            this.SubItems[4].Text = this.descriptionId;
        }

        public string UserName { get { return this.userName; } }
        public string IPAddress { get { return this.ipAddress; } }
        public DateTime Time { get { return this.time; } }
        public double TimeInUtcSeconds 
        { 
            get 
            {
                // Converts the stored time to UTC using LogView's shared time zone, then measures
                // from UTC_START_DATE. For example, a UTC time 90 seconds after that date gives
                // 90.0, and earlier times give negative values.
                TimeSpan s = GraphicControls.Controls.PELBETRO_Specific.Log_View.LogView.timeZone.ToUniversalTime(time).Subtract(ENV_CONSTS.UTC_START_DATE);
                return s.TotalSeconds; 
            }
        }
        public string OperationId { get { return this.operationId; } }
        public int OperationExtra { get { return this.ope_extra; } }
        public string OperationStringExtra { get { return this.opeStr_extra; } }
        public string GlobilizedOperation
        {
            get { return globalizedOperation; }
            set 
            {
                // The field and column 3 are both updated, so the displayed operation always
                // matches the last value set.
                this.globalizedOperation= value;
                this.SubItems[3].Text = this.globalizedOperation;
            }
        }

        public string DescriptionId { get { return this.descriptionId; } }
        public string GlobilizedDescription
        {
            get { return globalizedDescription; }
            set
            {
                // Same pattern as GlobilizedOperation, but for column 4.
                this.globalizedDescription = value;
                this.SubItems[4].Text = this.globalizedDescription;
            }
        }
        /// <summary>
        /// The property is write-only. It re-renders column 2 from the stored time with the given
        /// format string and leaves the time itself unchanged.
        /// </summary>
        public string TimeFormat
        {
            set
            {
                this.SubItems[2].Text = time.ToString(value);
            }
        }
    }
    #endregion

    #region UserFilterItem
    class UserFilterItem
    {
        /// <summary>
        /// The field is static but not readonly, so any code in the assembly can reassign it.
        /// </summary>
        internal static string ALL_USERS = "ALL_USERS_FILTER";

        private string nameId = string.Empty;
        private string globalizedName = string.Empty;

        public UserFilterItem(string _nameId)
        {
            // NameId is fixed at construction. Only GlobalizedName can change afterwards, and it
            // starts empty until a caller sets it.
            this.nameId = _nameId;
        }

        internal string NameId { get { return this.nameId; } }
        internal string GlobalizedName
        { 
            get {return globalizedName; } 
            set{ this.globalizedName = value;}
        }
    }
    #endregion

    #region OperationFilterItem
    class OperationFilterItem
    {
        internal static string ALL_OPERATIONS = "ALL_OPERATIONS_FILTER";

        private string operationId = string.Empty;
        private string globalizedOperation = string.Empty;

        public OperationFilterItem(string _operationId)
        {
            // The id is fixed here, and the globalized text starts empty until it is assigned.
            this.operationId = _operationId;
        }

        internal string OperationId { get { return this.operationId; } }
        internal string GlobalizedOperation 
        { 
            get{ return globalizedOperation; } 
            set{ this.globalizedOperation= value;}
        }
    }
    #endregion

    #region IPAddressFilterItem
    class IPAddressFilterItem
    {
        internal static string ALL_IP_ADDRESSES = "ALL_IP_ADDRESSES_FILTER";

        private string ipAddressId = string.Empty;
        private string globalizedIPAddress = string.Empty;

        public IPAddressFilterItem(string _ipAddressId)
        {
            // The id is fixed here, and GlobalizedIPAddress is empty until a caller sets it.
            this.ipAddressId = _ipAddressId;
        }

        internal string IPAddressId { get { return this.ipAddressId; } }
        internal string GlobalizedIPAddress 
        { 
            get { return globalizedIPAddress; } 
            set{ this.globalizedIPAddress= value;}
        }
    }
    #endregion
}
