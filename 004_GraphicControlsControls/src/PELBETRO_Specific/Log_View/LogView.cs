/*
 * Shows log records as a tree of date nodes beside a list of one day's entries, or the entries of
 * a multi-day search, and filters that list by user, operation, time of day and IP address. Public
 * methods may be called from any thread: when InvokeRequired they pass an action through
 * SetLogViewDelegate to SetLogView on the UI thread, or pass a flag through
 * SetMultiLogViewDelegate. Selecting a day node raises LogViewChanged with that node, and entries
 * come back in through AddDayLogListViewItems. That method keeps a full copy of the entries and
 * rebuilds the filter combos; every filter change then refills the list from that copy in
 * ApplyFilters. Captions and log texts are looked up in resources for CurrentUICulture, falling
 * back to the raw id, and ExportDayLogRecord writes the rows currently shown to a text file.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Windows.Forms;
using System.Drawing;
using System.Reflection;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Resources;
using System.Drawing.Design;
using System.Windows.Forms.Design;

using System.IO;

using GraphicControls.Utils;
using GraphicControls.Controls.Misc;
using GraphicControls.Controls.ComboBoxes.ComboBoxFlat;
using GraphicControls.Controls.PELBETRO_Specific.Parent;
using GraphicControls.Controls.PELBETRO_Specific.Globalization_Interface;

namespace GraphicControls.Controls.PELBETRO_Specific.Log_View
{
	/// <summary>
	/// Summary description for LogView.
	/// </summary>
	/// 
	[DesignerAttribute(typeof(LogView.Designer))]
	public partial class LogView : ParentUserControl, GlobalizationInterface, TimeZoneInterface
	{
		/// <summary>
		/// Set in the static constructor to 00:00:00 and 23:59:59 on a fixed date. ApplyFilters
		/// compares only TimeOfDay, so these two values let every entry through.
		/// </summary>
		public static readonly	DateTime							DEFAULT_FILTER_START_TIME;
		public static readonly	DateTime							DEFAULT_FILTER_END_TIME;

		/// <summary>
		/// Starts as the invariant culture. The CurrentUICulture setter compares Name, so assigning
		/// another culture with the same name does not reload texts.
		/// </summary>
		private CultureInfo 									cultureInfo = CultureInfo.InvariantCulture;

		private readonly Assembly 								resourceAssembly = Resources.ResourcesInterface.Assembly;
		private readonly	string								graphicResourceFileName			= "Resources.Resources.Main_Panel.Setup_Mode.Log_View.LogView";
		private readonly	string								stringResourceFileName			= "Resources.Resources.Main_Panel.Setup_Mode.Log_View.LogView";
		/// <summary>
		/// Message resources hold the texts for operation, description and filter ids; the other
		/// resource name supplies control captions.
		/// </summary>
		private readonly	string								stringResourceMsgFileName		= "Resources.Resources.Main_Panel.Setup_Mode.Log_View.LogViewMsg";

		private string										strTimeFormat;
		private string										strDateFormat;

		/// <summary>
		/// True while a multi-day search is shown. It adds the date to each item's TimeFormat and
		/// switches the export header to a date range. Selecting a non-day tree node resets it.
		/// </summary>
		private bool										bSearchMultiLogs = false;

		/// <summary>
		/// Unfiltered copy of the entries last passed to AddDayLogListViewItems. The list view
		/// holds only the subset that passes the filters, and ApplyFilters rebuilds that subset
		/// from this copy.
		/// </summary>
		private ArrayList									arrayListDayLogContent = new ArrayList();

		/// <summary>
		/// Bound in the constructor and passed to Invoke, so calls from worker threads run on the
		/// UI thread.
		/// </summary>
		private ThreadLogViewEventDelegate					SetLogViewDelegate;
		private ThreadMultiLogViewEventDelegate				SetMultiLogViewDelegate;
		private delegate void								ThreadMultiLogViewEventDelegate(bool bMultiLogView);

		/// <summary>
		/// Raised from treeViewLogTree_AfterSelect with SELECT_DAY_LOG and the selected day node.
		/// The list itself is not filled when this fires.
		/// </summary>
		public event ThreadLogViewEventDelegate				LogViewChanged;

		private System.Windows.Forms.ColumnHeader columnHeaderSign;
		private System.Windows.Forms.ListView listViewDayLogContent;
		private System.Windows.Forms.ColumnHeader columnHeaderUserName;
		private System.Windows.Forms.ColumnHeader columnHeaderIPAddress;
		private System.Windows.Forms.ColumnHeader columnHeaderTime;
		private GraphicControls.Controls.Misc.TreeViewExtended treeViewLogTree;
		private System.Windows.Forms.ColumnHeader columnHeaderOperation;
		private System.Windows.Forms.ColumnHeader columnHeaderDescription;
		private System.Windows.Forms.GroupBox groupBoxFilter;
		private System.Windows.Forms.Splitter splitterLog;
		private System.Windows.Forms.GroupBox groupBoxTimeFilter;
		private System.Windows.Forms.GroupBox groupBoxOperationFilter;
		private System.Windows.Forms.GroupBox groupBoxUserFilter;
		private System.Windows.Forms.GroupBox groupIPAddressFilter;
		private System.Windows.Forms.Label labelTimeFilterDelimiter;
		private GraphicControls.Controls.Misc.DateTimePicker timeEndFilter;
		private GraphicControls.Controls.Misc.DateTimePicker timeStartFilter;
		private GraphicControls.Controls.ComboBoxes.ComboBoxFlat.ComboBox comboBoxOperationFilter;
		private GraphicControls.Controls.ComboBoxes.ComboBoxFlat.ComboBox comboBoxUserFilter;
		private GraphicControls.Controls.ComboBoxes.ComboBoxFlat.ComboBox comboBoxIPAddressFilter;
		private GraphicControls.Controls.Misc.ListViewExtendedSorter listViewDayLogContentSorter;

		/// <summary>
		/// Static, so one instance is shared by every LogView. It is created in the static
		/// constructor.
		/// </summary>
		internal static	TimeZoneExtended							timeZone;


		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// The delegates are created after InitializeComponent. Any cross-thread call made before
		/// this point would find them null and be skipped by the null checks.
		/// </summary>
		public LogView()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			SetLogViewDelegate		= new ThreadLogViewEventDelegate(this.SetLogView);
			SetMultiLogViewDelegate	= new ThreadMultiLogViewEventDelegate(this.SetMultiLogView);
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		[Browsable(false)]
		public CultureInfo CurrentUICulture
		{
			get { return cultureInfo; }
			// A culture with the same name (ordinal compare) is ignored. Otherwise the culture is
			// stored and the captions and shown items are localized again.
			set  
			{ 
				if(String.Compare(cultureInfo.Name, value.Name, false, CultureInfo.InvariantCulture) == 0)
					return;

				cultureInfo = value; 
	
				ApplyCurrentUICulture();
			}
		}


		/// <summary>
		/// Returns the selected node only when it is a DAY node, and null for no selection or for a
		/// year/month-level node. The cast assumes every tree node is a LogTreeNode.
		/// </summary>
		public LogTreeNode LogTreeSelectedDay
		{
			get
			{ 
				if(treeViewLogTree.SelectedNode == null)
					return null;
					
				if(((LogTreeNode)treeViewLogTree.SelectedNode).NodeType != LOG_NODE_TYPE.DAY)
					return null;

				return (LogTreeNode)treeViewLogTree.SelectedNode;
			}
		}    

		[Browsable(false)]
		public TimeZoneExtended TimeZone
		{
			get { return timeZone; }
			// A null value, or one with the same StandardName as the shared zone, is ignored.
			// Otherwise the shared static zone is replaced for all instances and
			// ApplyCurrentTimeZone is called.
			set  
			{ 
				if((value == null) || (timeZone.StandardName == value.StandardName))
					return;

				timeZone = value; 
	
				ApplyCurrentTimeZone();
			}
		}

		/// <summary>
		/// Copied into each DayLogListViewItem when it is added. Changing it later does not
		/// reformat items already shown.
		/// </summary>
		public String TimeFormat
		{
			get { return strTimeFormat; }
			set { strTimeFormat = value; }
		}

		/// <summary>
		/// Combined with TimeFormat as "date time" for multi-day items and for every exported time.
		/// It alone formats the export header dates.
		/// </summary>
		public String DateFormat
		{
			get { return strDateFormat; }
			set { strDateFormat = value; }
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components					= new System.ComponentModel.Container();
			this.listViewDayLogContent		= new System.Windows.Forms.ListView();
			this.columnHeaderSign			= new System.Windows.Forms.ColumnHeader();
			this.columnHeaderUserName		= new System.Windows.Forms.ColumnHeader();
			this.columnHeaderIPAddress		= new System.Windows.Forms.ColumnHeader();
			this.columnHeaderTime			= new System.Windows.Forms.ColumnHeader();
			this.columnHeaderOperation		= new System.Windows.Forms.ColumnHeader();
			this.columnHeaderDescription	= new System.Windows.Forms.ColumnHeader();
			this.groupBoxFilter				= new System.Windows.Forms.GroupBox();
			this.groupBoxTimeFilter			= new System.Windows.Forms.GroupBox();
			this.timeEndFilter				= new GraphicControls.Controls.Misc.DateTimePicker();
			this.timeStartFilter			= new GraphicControls.Controls.Misc.DateTimePicker();
			this.labelTimeFilterDelimiter	= new System.Windows.Forms.Label();
			this.groupBoxOperationFilter	= new System.Windows.Forms.GroupBox();
			this.comboBoxOperationFilter	= new GraphicControls.Controls.ComboBoxes.ComboBoxFlat.ComboBox();
			this.groupBoxUserFilter			= new System.Windows.Forms.GroupBox();
			this.comboBoxUserFilter			= new GraphicControls.Controls.ComboBoxes.ComboBoxFlat.ComboBox();
			this.groupIPAddressFilter		= new System.Windows.Forms.GroupBox();
			this.comboBoxIPAddressFilter	= new GraphicControls.Controls.ComboBoxes.ComboBoxFlat.ComboBox();
			this.treeViewLogTree			= new GraphicControls.Controls.Misc.TreeViewExtended();
			this.splitterLog				= new System.Windows.Forms.Splitter();
			this.listViewDayLogContentSorter = new GraphicControls.Controls.Misc.ListViewExtendedSorter(this.components);
			this.groupBoxFilter.SuspendLayout();
			this.groupBoxTimeFilter.SuspendLayout();
			this.groupBoxOperationFilter.SuspendLayout();
			this.groupBoxUserFilter.SuspendLayout();
			this.groupIPAddressFilter.SuspendLayout();
			this.SuspendLayout();
			// 
			// listViewDayLogContent
			// 
			this.listViewDayLogContent.BorderStyle	= System.Windows.Forms.BorderStyle.FixedSingle;
			this.listViewDayLogContent.Font			= new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.listViewDayLogContent.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																									 this.columnHeaderUserName,
																									 this.columnHeaderIPAddress,
																									 this.columnHeaderTime,
																									 this.columnHeaderOperation,
																									 this.columnHeaderDescription});
			this.listViewDayLogContent.FullRowSelect= true;
			this.listViewDayLogContent.MultiSelect	= false;
			this.listViewDayLogContent.HideSelection= false;
			this.listViewDayLogContent.Location		= new System.Drawing.Point(219, 78);
			this.listViewDayLogContent.Name			= "listViewDayLogContent";
			this.listViewDayLogContent.Size			= new System.Drawing.Size(605, 434);
			this.listViewDayLogContent.TabIndex		= 2;
			this.listViewDayLogContent.View			= System.Windows.Forms.View.Details;
			// 
			// columnHeaderSign
			// 
			this.columnHeaderSign.Width				= 0;
			// 
			// columnHeaderUserName
			// 
			this.columnHeaderUserName.Text			= "User";
			this.columnHeaderUserName.Width			= 87;
			// 
			// columnHeaderIPAddress
			// 
			this.columnHeaderIPAddress.Text			= "IP Address";
			this.columnHeaderIPAddress.Width		= 78;
			// 
			// columnHeaderTime
			// 
			this.columnHeaderTime.Text				= "Time";
			this.columnHeaderTime.Width				= 86;
			// 
			// columnHeaderOperation
			// 
			this.columnHeaderOperation.Text			= "Operation";
			this.columnHeaderOperation.Width		= 266;
			// 
			// columnHeaderDescription
			// 
			this.columnHeaderDescription.Text		= "Description";
			this.columnHeaderDescription.Width		= 88;
			// 
			// groupBoxFilter
			// 
			this.groupBoxFilter.Controls.Add(this.groupBoxTimeFilter);
			this.groupBoxFilter.Controls.Add(this.groupBoxOperationFilter);
			this.groupBoxFilter.Controls.Add(this.groupBoxUserFilter);
			this.groupBoxFilter.Controls.Add(this.groupIPAddressFilter);
			this.groupBoxFilter.Location			= new System.Drawing.Point(4, 4);
			this.groupBoxFilter.Name				= "groupBoxFilter";
			this.groupBoxFilter.Size				= new System.Drawing.Size(816, 72);
			this.groupBoxFilter.TabIndex			= 0;
			this.groupBoxFilter.TabStop				= false;
			this.groupBoxFilter.Text				= "Filter";
			// 
			// groupBoxTimeFilter
			// 
			this.groupBoxTimeFilter.Controls.Add(this.timeEndFilter);
			this.groupBoxTimeFilter.Controls.Add(this.timeStartFilter);
			this.groupBoxTimeFilter.Controls.Add(this.labelTimeFilterDelimiter);
			this.groupBoxTimeFilter.Location		= new System.Drawing.Point(432, 13);
			this.groupBoxTimeFilter.Name			= "groupBoxTimeFilter";
			this.groupBoxTimeFilter.Size			= new System.Drawing.Size(208, 48);
			this.groupBoxTimeFilter.TabIndex		= 2;
			this.groupBoxTimeFilter.TabStop			= false;
			this.groupBoxTimeFilter.Text			= "Time (Start : End)";
			// 
			// timeEndFilter
			// 
			this.timeEndFilter.CustomFormat			= "HH:mm:ss";
			this.timeEndFilter.Format				= System.Windows.Forms.DateTimePickerFormat.Custom;
			this.timeEndFilter.Location				= new System.Drawing.Point(112, 20);
			this.timeEndFilter.Name					= "timeEndFilter";
			this.timeEndFilter.ShowUpDown			= true;
			this.timeEndFilter.Size					= new System.Drawing.Size(88, 20);
			this.timeEndFilter.TabIndex				= 2;
			this.timeEndFilter.Value				= new System.DateTime(2003, 8, 25, 23, 59, 59, 0);
			this.timeEndFilter.ValueChanged			+= new System.EventHandler(this.timeEndFilter_ValueChanged);
			// 
			// timeStartFilter
			//
			this.timeStartFilter.CustomFormat		= "HH:mm:ss";
			this.timeStartFilter.Format				= System.Windows.Forms.DateTimePickerFormat.Custom;
			this.timeStartFilter.Location			= new System.Drawing.Point(8, 20);
			this.timeStartFilter.Name				= "timeStartFilter";
			this.timeStartFilter.ShowUpDown			= true;
			this.timeStartFilter.Size				= new System.Drawing.Size(88, 20);
			this.timeStartFilter.TabIndex			= 0;
			this.timeStartFilter.Value				= new System.DateTime(2003, 8, 25, 0, 0, 0, 0);
			this.timeStartFilter.ValueChanged		+= new System.EventHandler(this.timeStartFilter_ValueChanged);
			// 
			// labelTimeFilterDelimiter
			// 
			this.labelTimeFilterDelimiter.Font		= new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.labelTimeFilterDelimiter.Location	= new System.Drawing.Point(88, 16);
			this.labelTimeFilterDelimiter.Name		= "labelTimeFilterDelimiter";
			this.labelTimeFilterDelimiter.Size		= new System.Drawing.Size(32, 23);
			this.labelTimeFilterDelimiter.TabIndex	= 1;
			this.labelTimeFilterDelimiter.Text		= ":";
			this.labelTimeFilterDelimiter.TextAlign	= System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// groupBoxOperationFilter
			// 
			this.groupBoxOperationFilter.Controls.Add(this.comboBoxOperationFilter);
			this.groupBoxOperationFilter.Location	= new System.Drawing.Point(184, 13);
			this.groupBoxOperationFilter.Name		= "groupBoxOperationFilter";
			this.groupBoxOperationFilter.Size		= new System.Drawing.Size(232, 48);
			this.groupBoxOperationFilter.TabIndex	= 1;
			this.groupBoxOperationFilter.TabStop	= false;
			this.groupBoxOperationFilter.Text		= "Operation";
			// 
			// comboBoxOperationFilter
			//
			this.comboBoxOperationFilter.DropDownWidth	= 216;
			this.comboBoxOperationFilter.Location		= new System.Drawing.Point(8, 20);
			this.comboBoxOperationFilter.Name			= "comboBoxOperationFilter";
			this.comboBoxOperationFilter.SelectedIndex	= -1;
			this.comboBoxOperationFilter.SelectedItem	= null;
			this.comboBoxOperationFilter.Size			= new System.Drawing.Size(216, 20);
			this.comboBoxOperationFilter.TabIndex		= 0;
			this.comboBoxOperationFilter.TabStop		= false;
			this.comboBoxOperationFilter.TextAlign		= System.Windows.Forms.HorizontalAlignment.Left;
			this.comboBoxOperationFilter.VisibleItemsNumber = 8;
			this.comboBoxOperationFilter.SelectedIndexChanged+= new System.EventHandler(this.comboBoxOperationFilter_SelectedIndexChanged);
			// 
			// groupBoxUserFilter
			//
			this.groupBoxUserFilter.Controls.Add(this.comboBoxUserFilter);
			this.groupBoxUserFilter.Location		= new System.Drawing.Point(16, 13);
			this.groupBoxUserFilter.Name			= "groupBoxUserFilter";
			this.groupBoxUserFilter.Size			= new System.Drawing.Size(152, 48);
			this.groupBoxUserFilter.TabIndex		= 0;
			this.groupBoxUserFilter.TabStop			= false;
			this.groupBoxUserFilter.Text			= "User";
			// 
			// comboBoxUserFilter
			// 
			this.comboBoxUserFilter.DropDownWidth		= 136;
			this.comboBoxUserFilter.Location			= new System.Drawing.Point(8, 20);
			this.comboBoxUserFilter.Name				= "comboBoxUserFilter";
			this.comboBoxUserFilter.SelectedIndex		= -1;
			this.comboBoxUserFilter.SelectedItem		= null;
			this.comboBoxUserFilter.Size				= new System.Drawing.Size(136, 20);
			this.comboBoxUserFilter.TabIndex			= 0;
			this.comboBoxUserFilter.TabStop				= false;
			this.comboBoxUserFilter.TextAlign			= System.Windows.Forms.HorizontalAlignment.Left;
			this.comboBoxUserFilter.VisibleItemsNumber	= 8;
			this.comboBoxUserFilter.SelectedIndexChanged+= new System.EventHandler(this.comboBoxUserFilter_SelectedIndexChanged);
			// 
			// groupIPAddressFilter
			// 
			this.groupIPAddressFilter.Controls.Add(this.comboBoxIPAddressFilter);
			this.groupIPAddressFilter.Location		= new System.Drawing.Point(656, 13);
			this.groupIPAddressFilter.Name			= "groupIPAddressFilter";
			this.groupIPAddressFilter.Size			= new System.Drawing.Size(152, 48);
			this.groupIPAddressFilter.TabIndex		= 3;
			this.groupIPAddressFilter.TabStop		= false;
			this.groupIPAddressFilter.Text			= "IP Address";
			// 
			// comboBoxIPAddressFilter
			// 
			this.comboBoxIPAddressFilter.DropDownWidth = 136;
			this.comboBoxIPAddressFilter.Location	= new System.Drawing.Point(8, 20);
			this.comboBoxIPAddressFilter.Name		= "comboBoxIPAddressFilter";
			this.comboBoxIPAddressFilter.SelectedIndex= -1;
			this.comboBoxIPAddressFilter.SelectedItem= null;
			this.comboBoxIPAddressFilter.Size		= new System.Drawing.Size(136, 20);
			this.comboBoxIPAddressFilter.TabIndex	= 0;
			this.comboBoxIPAddressFilter.TabStop	= false;
			this.comboBoxIPAddressFilter.TextAlign	= System.Windows.Forms.HorizontalAlignment.Left;
			this.comboBoxIPAddressFilter.VisibleItemsNumber= 8;
			this.comboBoxIPAddressFilter.SelectedIndexChanged+= new System.EventHandler(this.comboBoxIPAddressFilter_SelectedIndexChanged);
			// 
			// treeViewLogTree
			// 
			this.treeViewLogTree.BorderStyle		= System.Windows.Forms.BorderStyle.FixedSingle;
			this.treeViewLogTree.CheckItemRecursive	= true;
			this.treeViewLogTree.ExpandCollapseOnDblClick = false;
			this.treeViewLogTree.ImageIndex			= -1;
			this.treeViewLogTree.HideSelection		= false;
			this.treeViewLogTree.Location			= new System.Drawing.Point(0, 78);
			this.treeViewLogTree.Name				= "treeViewLogTree";
			this.treeViewLogTree.SelectedImageIndex	= -1;
			this.treeViewLogTree.Size				= new System.Drawing.Size(216, 434);
			this.treeViewLogTree.TabIndex			= 1;
			this.treeViewLogTree.AfterSelect		+= new System.Windows.Forms.TreeViewEventHandler(this.treeViewLogTree_AfterSelect);
			// 
			// splitterLog
			//
			this.splitterLog.Location				= new System.Drawing.Point(0, 0);
			this.splitterLog.Name					= "splitterLog";
			this.splitterLog.Size					= new System.Drawing.Size(3, 550);
			this.splitterLog.TabIndex				= 8;
			this.splitterLog.TabStop				= false;
			// 
			// listViewDayLogContentSorter
			// 
			this.listViewDayLogContentSorter.Comparer	= null;
			this.listViewDayLogContentSorter.ListView	= null;
			this.listViewDayLogContentSorter.ShadeColor	= System.Drawing.Color.WhiteSmoke;
			// 
			// LogView
			// 
			this.Controls.Add(this.listViewDayLogContent);
			this.Controls.Add(this.splitterLog);
			this.Controls.Add(this.treeViewLogTree);
			this.Controls.Add(this.groupBoxFilter);
			this.Name						= "LogView";
			this.Size						= new System.Drawing.Size(824, 550);
			this.groupBoxFilter.ResumeLayout(false);
			this.groupBoxTimeFilter.ResumeLayout(false);
			this.groupBoxOperationFilter.ResumeLayout(false);
			this.groupBoxUserFilter.ResumeLayout(false);
			this.groupIPAddressFilter.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// Column indexes 0 to 4 follow the AddRange order: User, IP Address, Time, Operation,
		/// Description. columnHeaderSign is not in the list, so index 0 is the user column.
		/// </summary>
		public void ApplyCurrentUICulture()
		{
			groupBoxFilter.Text				= ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "groupBoxFilter", CurrentUICulture);
			groupBoxUserFilter.Text			= ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "groupBoxUser", CurrentUICulture);
			groupBoxOperationFilter.Text	= ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "groupBoxOperation", CurrentUICulture);
			groupBoxTimeFilter.Text			= ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "groupBoxTimeFilter", CurrentUICulture);
			groupIPAddressFilter.Text		= ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "groupBoxIPAddress", CurrentUICulture);

			listViewDayLogContent.Columns[0].Text = ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "listViewColumnUser", CurrentUICulture);
			listViewDayLogContent.Columns[1].Text = ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "listViewColumnIPAddress", CurrentUICulture);
			listViewDayLogContent.Columns[2].Text = ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "listViewColumnTime", CurrentUICulture);
			listViewDayLogContent.Columns[3].Text = ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "listViewColumnOperation", CurrentUICulture);
			listViewDayLogContent.Columns[4].Text = ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "listViewColumnDescription", CurrentUICulture);

			// Only items currently in the list view get new texts. Entries hidden by a filter keep
			// the texts they already had.
			listViewDayLogContent.BeginUpdate();
			foreach (DayLogListViewItem item in listViewDayLogContent.Items)
            {
				item.GlobilizedOperation = GlobalizeOperation(item.OperationId, item.OperationExtra, item.OperationStringExtra);
				item.GlobilizedDescription = GlobalizeDescription(item.DescriptionId);
			}
			listViewDayLogContent.EndUpdate();
		}


		/// <summary>
		/// Null or empty lookup results fall back to the id itself, so an id with no resource entry
		/// is displayed as is. The filter and description helpers below follow the same pattern.
		/// </summary>
		internal	String GlobalizeUserNameFilter(string _userNameId)
		{
			string	strGlobalized = ResourceHelper.LoadString(resourceAssembly, stringResourceMsgFileName, _userNameId, CurrentUICulture);
			if(strGlobalized == null || String.Compare(strGlobalized, "", false, CultureInfo.InvariantCulture) == 0)
				strGlobalized =	_userNameId;

			return strGlobalized;
		}

		internal	String GlobalizeOperationFilter(string _operationId)
		{
			string	strGlobalized = ResourceHelper.LoadString(resourceAssembly, stringResourceMsgFileName, _operationId, CurrentUICulture);
			if(strGlobalized == null || String.Compare(strGlobalized, "", false, CultureInfo.InvariantCulture) == 0)
				strGlobalized =	_operationId;

			return strGlobalized;
		}

		internal	String GlobalizeIPAddressFilter(string _ipAddressId)
		{
			string	strGlobalized = ResourceHelper.LoadString(resourceAssembly, stringResourceMsgFileName, _ipAddressId, CurrentUICulture);
			if(strGlobalized == null || String.Compare(strGlobalized, "", false, CultureInfo.InvariantCulture) == 0)
				strGlobalized =	_ipAddressId;

			return strGlobalized;
		}

		/// <summary>
		/// The resource text is used as a format string. A non-negative _ope_extra is a zero-based
		/// index shown one-based, so a text "X {0}" with extra 2 gives "X 3". A negative extra
		/// fills {0} with _opeStr_extra instead.
		/// </summary>
		internal	String GlobalizeOperation(string _operationId, int _ope_extra, string _opeStr_extra)
		{
			string	strGlobalized = ResourceHelper.LoadString(resourceAssembly, stringResourceMsgFileName, _operationId, CurrentUICulture);
			if(strGlobalized == null || String.Compare(strGlobalized, "", false, CultureInfo.InvariantCulture) == 0)
				strGlobalized =	_operationId;
	
			//for multi-object case
			if(_ope_extra >= 0)
				return String.Format(strGlobalized, _ope_extra + 1);
			else
				return String.Format(strGlobalized, _opeStr_extra);
		}

		/// <summary>
		/// Returns the text with any {0} left unformatted. The filter-combo builders replace that
		/// placeholder themselves.
		/// </summary>
		internal	String GlobalizeOperation(string _operationId)
		{
			string	strGlobalized = ResourceHelper.LoadString(resourceAssembly, stringResourceMsgFileName, _operationId, CurrentUICulture);
			if(strGlobalized == null || String.Compare(strGlobalized, "", false, CultureInfo.InvariantCulture) == 0)
				strGlobalized =	_operationId;
	
			return strGlobalized;
		}

		internal	String GlobalizeDescription(string _descriptionId)
		{
			string	strGlobalized = ResourceHelper.LoadString(resourceAssembly, stringResourceMsgFileName, _descriptionId, CurrentUICulture);
			if(strGlobalized == null || String.Compare(strGlobalized, "", false, CultureInfo.InvariantCulture) == 0)
				strGlobalized =	_descriptionId;
	
			return strGlobalized;
		}

		/// <summary>
		/// Always runs on the UI thread. SELECT_DAY_LOG uses only the first node of the array, and
		/// the two update actions do nothing.
		/// </summary>
		private	void SetLogView(object sender, ThreadLogViewEventArgs e)
		{
			switch(e.Action)
			{
				case LOG_VIEW_ACTION.ADD_LOG_TREE_NODES:
					AddLogViewTreeNodes(e.LogTreeNodes);
					break;
				case LOG_VIEW_ACTION.CLEAR_LOG_TREE:
					ClearLogTree();
					break;
				case LOG_VIEW_ACTION.ADD_DAY_LOG_LIST_ITEMS:
					AddDayLogListViewItems(e.DayLogListViewItems);
					break;
				case LOG_VIEW_ACTION.CLEAR_DAY_LOG_LIST:
					ClearDayLogList();
					break;
				case LOG_VIEW_ACTION.SELECT_DAY_LOG:
					SelectDayLog(e.LogTreeNodes[0]);
					break;
				case LOG_VIEW_ACTION.LOG_TREE_BEGIN_UPDATE:
				case LOG_VIEW_ACTION.LOG_TREE_END_UPDATE:
					break;
				default:
					break;
			}
		}

		/// <summary>
		/// Builds a probe DAY node with empty text from the date. Only its Date is compared when
		/// searching the tree.
		/// </summary>
		public	void SelectDayLog(DateTime _date)
		{
			LogTreeNode[]	_logTreeNodes = new LogTreeNode[1];
			_logTreeNodes[0]	= new LogTreeNode(LOG_NODE_TYPE.DAY, _date.Year, _date.Month, _date.Day, string.Empty);

			if(this.InvokeRequired)
			{
				if(SetLogViewDelegate != null)
					this.Invoke(SetLogViewDelegate, new object[]{this, new ThreadLogViewEventArgs(LOG_VIEW_ACTION.SELECT_DAY_LOG, _logTreeNodes)});
			}
			else
				SetLogView(this, new ThreadLogViewEventArgs(LOG_VIEW_ACTION.SELECT_DAY_LOG, _logTreeNodes));
		}

		/// <summary>
		/// Clears the user, operation and IP combos and resets the time range before searching.
		/// Only descendants of the top-level nodes are compared; the top-level nodes themselves are
		/// not.
		/// </summary>
		private	void SelectDayLog(LogTreeNode _targetNode)
		{
			comboBoxUserFilter.Clear();
			comboBoxOperationFilter.Clear();

			timeStartFilter.Value	= DEFAULT_FILTER_START_TIME;
			timeEndFilter.Value		= DEFAULT_FILTER_END_TIME;

			comboBoxIPAddressFilter.Clear();

			foreach(LogTreeNode item in treeViewLogTree.Nodes)
				SelectDayLog(item, _targetNode);
		}

		/// <summary>
		/// Depth-first search that descends into every non-day node. The break ends only the
		/// current level, so sibling branches higher up are still searched. Setting SelectedNode
		/// raises AfterSelect, which raises LogViewChanged for the day found.
		/// </summary>
		private	void SelectDayLog(LogTreeNode _parentNode, LogTreeNode _targetNode)
		{
			foreach(LogTreeNode item in _parentNode.Nodes)
			{
				if(item.NodeType != LOG_NODE_TYPE.DAY)
					SelectDayLog(item, _targetNode);
				else
				{
					if(item.Date == _targetNode.Date)
					{
						treeViewLogTree.SelectedNode = item;
						break;
					}
				}
			}
		}

		/// <summary>
		/// Invoke blocks until the UI thread has handled the action. The return keeps the nodes
		/// from being added a second time on the calling thread.
		/// </summary>
		public void AddLogViewTreeNodes(LogTreeNode[] _logTreeNodes)
		{
			if(this.InvokeRequired)
			{
				if(SetLogViewDelegate != null)
					this.Invoke(SetLogViewDelegate, new object[]{this, new ThreadLogViewEventArgs(LOG_VIEW_ACTION.ADD_LOG_TREE_NODES, _logTreeNodes)});

				return;
			}

			// Nodes are appended to what is already there; call ClearLogTree first to replace the
			// tree.
			treeViewLogTree.BeginUpdate();

			foreach(LogTreeNode item in _logTreeNodes)
				treeViewLogTree.Nodes.Add(item);

			treeViewLogTree.EndUpdate();
		}

		public void AddDayLogListViewItems(DayLogListViewItem[] _dayLogListViewItems)
		{
			if(this.InvokeRequired)
			{
				if(SetLogViewDelegate != null)
					this.Invoke(SetLogViewDelegate, new object[]{this, new ThreadLogViewEventArgs(LOG_VIEW_ACTION.ADD_DAY_LOG_LIST_ITEMS, _dayLogListViewItems)});

				return;
			}

			// Replaces the backing copy. The list view is not cleared here, so new items are
			// appended to any already shown.
			arrayListDayLogContent	= new ArrayList(_dayLogListViewItems.Length);

			timeStartFilter.Value	= DEFAULT_FILTER_START_TIME;
			timeEndFilter.Value		= DEFAULT_FILTER_END_TIME;

			// Each combo is cleared and seeded with its localized "all" entry, so ALL_USERS,
			// ALL_OPERATIONS and ALL_IP_ADDRESSES are always the first choices.
			comboBoxUserFilter.Clear();
			UserFilterItem	userFilterItem = new UserFilterItem(UserFilterItem.ALL_USERS);
			userFilterItem.GlobalizedName = GlobalizeUserNameFilter(userFilterItem.NameId);
			comboBoxUserFilter.Items.Add(userFilterItem.GlobalizedName, userFilterItem);

			comboBoxOperationFilter.Clear();
			OperationFilterItem	operationFilterItem = new OperationFilterItem(OperationFilterItem.ALL_OPERATIONS);
			operationFilterItem.GlobalizedOperation = GlobalizeOperationFilter(operationFilterItem.OperationId);
			comboBoxOperationFilter.Items.Add(operationFilterItem.GlobalizedOperation, operationFilterItem);

			comboBoxIPAddressFilter.Clear();
			IPAddressFilterItem	ipAddressfilterItem = new IPAddressFilterItem(IPAddressFilterItem.ALL_IP_ADDRESSES);
			ipAddressfilterItem.GlobalizedIPAddress = GlobalizeIPAddressFilter(ipAddressfilterItem.IPAddressId);
			comboBoxIPAddressFilter.Items.Add(ipAddressfilterItem.GlobalizedIPAddress, ipAddressfilterItem);

			listViewDayLogContent.BeginUpdate();

			foreach (DayLogListViewItem item in _dayLogListViewItems)
			{
				item.GlobilizedOperation = GlobalizeOperation(item.OperationId, item.OperationExtra, item.OperationStringExtra);
				item.GlobilizedDescription = GlobalizeDescription(item.DescriptionId);

				if(bSearchMultiLogs)
				{
					// In multi-day mode the item shows date and time. For example, DateFormat
					// "dd/MM/yyyy" and TimeFormat "HH:mm:ss" give "dd/MM/yyyy HH:mm:ss".
					string strTimeFormatWithDate = DateFormat + " " + TimeFormat;
					item.TimeFormat = strTimeFormatWithDate;
				}
				else
					item.TimeFormat = TimeFormat;


				// User and IP entries use the raw value as caption and are added when Contains
				// reports that value missing.
				if(!comboBoxUserFilter.Items.Contains(item.UserName))
				{
					userFilterItem = new UserFilterItem(item.UserName);
					comboBoxUserFilter.Items.Add(userFilterItem.NameId, userFilterItem);
				}

				// Operations are deduplicated by the OperationId in each entry's Tag, because the
				// caption is a localized text and not the id.
				bool	bIn = false;
				foreach(ComboItem combo_item in comboBoxOperationFilter.Items)
				{
					OperationFilterItem	itemOperationFilter = (OperationFilterItem)combo_item.Tag;
					if(itemOperationFilter.OperationId == item.OperationId)
					{
						bIn = true;
						break;
					}
				}
				if(!bIn)
				{
					operationFilterItem = new OperationFilterItem(item.OperationId);
					string globalized_ope = GlobalizeOperation(operationFilterItem.OperationId);
					// A multi-object operation is shown once with "N" in place of its index, so "X
					// {0}" becomes "X N". Otherwise " {0}" is dropped, so the same text becomes
					// "X".
					if(item.OperationExtra >= 0)
						globalized_ope = globalized_ope.Replace("{0}", "N");
					else
						globalized_ope = globalized_ope.Replace(" {0}", ""); //For Log Clear

					operationFilterItem.GlobalizedOperation = globalized_ope;

					comboBoxOperationFilter.Items.Add(operationFilterItem.GlobalizedOperation, operationFilterItem);
				}

				if(!comboBoxIPAddressFilter.Items.Contains(item.IPAddress))
				{
					ipAddressfilterItem = new IPAddressFilterItem(item.IPAddress);
					comboBoxIPAddressFilter.Items.Add(ipAddressfilterItem.IPAddressId, ipAddressfilterItem);
				}

				// Each item goes into both the backing copy and the list, so after loading the
				// list shows every entry, unfiltered.
				arrayListDayLogContent.Add(item);
				listViewDayLogContent.Items.Add(item);
			}

			listViewDayLogContent.EndUpdate();
		}

		/// <summary>
		/// Exports only the rows currently in the list, so active filters also limit the file. An
		/// existing file is deleted first. If the list is empty, the file is left empty, because
		/// the early return still disposes the writer.
		/// </summary>
		public void ExportDayLogRecord(string logFileName)
		{
			string fileName	= logFileName;
				
			string strTimeFormatWithDate = DateFormat + " " + TimeFormat;

			if(System.IO.File.Exists(fileName))
				System.IO.File.Delete(fileName);

			using (StreamWriter w = System.IO.File.CreateText(fileName))
			{
				if(listViewDayLogContent.Items.Count <= 0)	return;

				string strMsg = "";
				
				// The header label depends on the flags set by SetServerTypeInfo.
				if (isLiteVersion)
				{
					if(isULVersion)
						strMsg = "SRX-PRO ULTRA LITE";
					else
						strMsg = "SRX-PRO LITE";
				}
				else
					strMsg = "SRX-PRO";

				w.WriteLine("***************************************************************");
				w.WriteLine("*                       " + strMsg + " LOG                            *");
				// The multi-day header shows the dates of the first and last rows in their current
				// list order.
				if(bSearchMultiLogs)
				{
					w.WriteLine("*               {0} - {1}                       *", 
						((DayLogListViewItem) listViewDayLogContent.Items[0]).Time.ToString(strDateFormat), 
						((DayLogListViewItem) listViewDayLogContent.Items[listViewDayLogContent.Items.Count - 1]).Time.ToString(strDateFormat));
				}
				else
				w.WriteLine("*                    {0}                               *", 
					((DayLogListViewItem) listViewDayLogContent.Items[0]).Time.ToString(strDateFormat));
				w.WriteLine("***************************************************************");
				w.WriteLine();
				w.WriteLine("+++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++");
				w.WriteLine();
				w.WriteLine();

				DayLogListViewItem item;
				for(int i = 0; i < listViewDayLogContent.Items.Count; i++)
				{
					item				= (DayLogListViewItem) listViewDayLogContent.Items[i];
					string strUserName	= item.UserName;
					string strIPAddress	= item.IPAddress;
					DateTime time		= item.Time;
					// Operation and description are localized again for the current culture. The
					// column captions act as field labels, so the labels follow the same culture.
					string strOperation	= GlobalizeOperation(item.OperationId, item.OperationExtra, item.OperationStringExtra);
					string strDesc		= GlobalizeDescription(item.DescriptionId);

					w.WriteLine("*{0}:{1} {2}:{3} {4}:{5}", listViewDayLogContent.Columns[0].Text, strUserName,
						listViewDayLogContent.Columns[1].Text, strIPAddress,
						listViewDayLogContent.Columns[2].Text, time.ToString(strTimeFormatWithDate));
					w.WriteLine("");
					w.WriteLine("\t{0}:{1} {2}:{3}", listViewDayLogContent.Columns[3].Text, strOperation,
						listViewDayLogContent.Columns[4].Text, strDesc);
					w.WriteLine("");
					w.WriteLine("");
				}

				w.WriteLine("+++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++");
			}
		}

		/// <summary>
		/// Empties the tree and the list. The backing copy and the filter combos are left as they
		/// are.
		/// </summary>
		public void ClearLogTree()
		{
			if(this.InvokeRequired)
			{
				if(SetLogViewDelegate != null)
					this.Invoke(SetLogViewDelegate, new object[]{this, new ThreadLogViewEventArgs(LOG_VIEW_ACTION.CLEAR_LOG_TREE)});

				return;
			}

			treeViewLogTree.BeginUpdate();
			treeViewLogTree.Nodes.Clear();
			treeViewLogTree.EndUpdate();

			listViewDayLogContent.BeginUpdate();
			listViewDayLogContent.Items.Clear();
			listViewDayLogContent.EndUpdate();
		}

		/// <summary>
		/// Only the list view is emptied. arrayListDayLogContent is kept, so a later filter change
		/// refills the list from it through ApplyFilters.
		/// </summary>
		public void ClearDayLogList()
		{
			if(this.InvokeRequired)
			{
				if(SetLogViewDelegate != null)
					this.Invoke(SetLogViewDelegate, new object[]{this, new ThreadLogViewEventArgs(LOG_VIEW_ACTION.CLEAR_DAY_LOG_LIST)});

				return;
			}

			listViewDayLogContent.BeginUpdate();
			listViewDayLogContent.Items.Clear();
			listViewDayLogContent.EndUpdate();
		}

		public	int ListViewDayLogContentCount
		{
			get {return listViewDayLogContent.Items.Count;}
		}

		/// <summary>
		/// Does nothing while any combo has no selection, for example just after it was cleared.
		/// Otherwise the list is rebuilt in backing-copy order with the entries that pass all four
		/// checks.
		/// </summary>
		private	void ApplyFilters()
		{
			if(		comboBoxUserFilter.SelectedItem == null
				||	comboBoxOperationFilter.SelectedItem == null
				||	comboBoxIPAddressFilter.SelectedItem == null)
				return;

			listViewDayLogContent.BeginUpdate();
			listViewDayLogContent.Items.Clear();

			for(int i = 0; i < arrayListDayLogContent.Count; i++)
			{
				DayLogListViewItem item = (DayLogListViewItem)arrayListDayLogContent[i];

				// Each id filter passes an entry when it is the "all" entry or equals the entry's
				// value in a case-sensitive ordinal compare.
				if(String.Compare(((UserFilterItem)comboBoxUserFilter.SelectedItem.Tag).NameId,
					UserFilterItem.ALL_USERS, false, CultureInfo.InvariantCulture) == 0
					||	String.Compare(((UserFilterItem)comboBoxUserFilter.SelectedItem.Tag).NameId,
					item.UserName, false, CultureInfo.InvariantCulture) == 0)
				{
					if(String.Compare(((OperationFilterItem)comboBoxOperationFilter.SelectedItem.Tag).OperationId,
					 	OperationFilterItem.ALL_OPERATIONS, false, CultureInfo.InvariantCulture) == 0
						||	String.Compare(((OperationFilterItem)comboBoxOperationFilter.SelectedItem.Tag).OperationId,
						item.OperationId, false, CultureInfo.InvariantCulture) == 0)
					{
						DateTime timeStart = timeStartFilter.Value;
						// The time bounds are inclusive and compare only TimeOfDay. With a start
						// of 08:00:00 and an end of 17:30:00, entries at 08:00:00 and 17:30:00
						// pass and one at 17:30:01 does not.
						if(timeStart.TimeOfDay <= item.Time.TimeOfDay)
						{
							DateTime timeEnd = timeEndFilter.Value;
							if(timeEnd.TimeOfDay >= item.Time.TimeOfDay)
							{
								if(	String.Compare(((IPAddressFilterItem)comboBoxIPAddressFilter.SelectedItem.Tag).IPAddressId,
									IPAddressFilterItem.ALL_IP_ADDRESSES, false, CultureInfo.InvariantCulture) == 0
									||	String.Compare(((IPAddressFilterItem)comboBoxIPAddressFilter.SelectedItem.Tag).IPAddressId,
									item.IPAddress, false, CultureInfo.InvariantCulture) == 0)
								{
									listViewDayLogContent.Items.Add(item);
								}
							}
						}
					}
				}
			}
			listViewDayLogContent.EndUpdate();
		}

		public	void ApplyCurrentTimeZone()
		{
		}

		/// <summary>
		/// Updates the stored formats and the pickers' display format. Items already added keep the
		/// TimeFormat they were given until they are loaded again.
		/// </summary>
		public	void	SetClockDisplayFormat(String _dateFormat, String _timeFormat)
		{
			TimeFormat = _timeFormat;
			timeStartFilter.CustomFormat = _timeFormat;
			timeEndFilter.CustomFormat = _timeFormat;

			DateFormat = _dateFormat;
		}

		/// <summary>
		/// Passes the flag to SetMultiLogView on the UI thread, using Invoke when called from
		/// another thread.
		/// </summary>
		public	void	OnSetMultiLogView(bool bMultiLogView)
		{
			if(this.InvokeRequired)
			{
				if(SetMultiLogViewDelegate != null)
					this.Invoke(SetMultiLogViewDelegate, new object[]{bMultiLogView});
			}
			else
				SetMultiLogView(bMultiLogView);
		}

		/// <summary>
		/// Set this before loading search results, because AddDayLogListViewItems reads
		/// bSearchMultiLogs to choose each item's time format.
		/// </summary>
		private	void	SetMultiLogView(bool bMultiLogView)
		{
			treeViewLogTree.HideSelection = bMultiLogView;
			bSearchMultiLogs = bMultiLogView;

			if(bMultiLogView)
			{
				// Deselects the tree in multi mode so no single day looks active; AfterSelect
				// returns at once for a null selection.
				treeViewLogTree.SelectedNode = null;
				listViewDayLogContent.Focus();
			}
			else
				treeViewLogTree.Focus();
		}

		public	bool	IsSearchMultiLogs
		{
			get {return bSearchMultiLogs;}
		}

		/// <summary>
		/// The lite and ultra-lite flags choose the export header label; the real-data-capture flag
		/// is only stored here.
		/// </summary>
		public	void	SetServerTypeInfo(bool bRealDataCapture, bool bLiteVersion, bool bULVersion)
		{
			isLiteVersion = bLiteVersion;
			isULVersion = bULVersion;
			isRealDataCaptureVersion = bRealDataCapture;

		}

	#region Events
		/// <summary>
		/// A day node only raises LogViewChanged; its entries arrive later through
		/// AddDayLogListViewItems. Any other node clears the list and the filters, resets the time
		/// range and leaves multi-day mode. The backing copy is kept in that case.
		/// </summary>
		private void treeViewLogTree_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			if(treeViewLogTree.SelectedNode == null)
				return;

			if(((LogTreeNode)treeViewLogTree.SelectedNode).NodeType == LOG_NODE_TYPE.DAY)
			{
				if(LogViewChanged != null)
					LogViewChanged(this, new ThreadLogViewEventArgs(LOG_VIEW_ACTION.SELECT_DAY_LOG, new LogTreeNode[]{(LogTreeNode)treeViewLogTree.SelectedNode}));
			}
			else
			{
				listViewDayLogContent.Items.Clear();

				comboBoxUserFilter.Clear();
				comboBoxOperationFilter.Clear();
				comboBoxIPAddressFilter.Clear();

				timeStartFilter.Value	= DEFAULT_FILTER_START_TIME;
				timeEndFilter.Value		= DEFAULT_FILTER_END_TIME;

				bSearchMultiLogs = false;
			}
		}

		/// <summary>
		/// Rebuilds the operation and IP combos so they offer only values found in entries for the
		/// chosen user, or in all entries when "all" is chosen. It then calls ApplyFilters, which
		/// returns early if either rebuilt combo has no selection.
		/// </summary>
		private void comboBoxUserFilter_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			OperationFilterItem	operationFilterItem;
			IPAddressFilterItem	ipAddressfilterItem;

			if(comboBoxUserFilter.SelectedItem == null)	return;

			comboBoxOperationFilter.Clear();
			operationFilterItem = new OperationFilterItem(OperationFilterItem.ALL_OPERATIONS);
			operationFilterItem.GlobalizedOperation = GlobalizeOperationFilter(operationFilterItem.OperationId);
			comboBoxOperationFilter.Items.Add(operationFilterItem.GlobalizedOperation, operationFilterItem);

			comboBoxIPAddressFilter.Clear();
			ipAddressfilterItem= new IPAddressFilterItem(IPAddressFilterItem.ALL_IP_ADDRESSES);
			ipAddressfilterItem.GlobalizedIPAddress = GlobalizeIPAddressFilter(ipAddressfilterItem.IPAddressId);
			comboBoxIPAddressFilter.Items.Add(ipAddressfilterItem.GlobalizedIPAddress, ipAddressfilterItem);

			foreach(object item in arrayListDayLogContent)
			{
				DayLogListViewItem dayLogListViewItem = (DayLogListViewItem)item;

				if(String.Compare(((UserFilterItem)comboBoxUserFilter.SelectedItem.Tag).NameId, dayLogListViewItem.UserName, false, CultureInfo.InvariantCulture) == 0
					||	String.Compare(((UserFilterItem)comboBoxUserFilter.SelectedItem.Tag).NameId, UserFilterItem.ALL_USERS, false, CultureInfo.InvariantCulture) == 0)
				{
					bool	bIn = false;
					foreach(ComboItem combo_item in comboBoxOperationFilter.Items)
					{
						OperationFilterItem	itemOperationFilter = (OperationFilterItem)combo_item.Tag;
						if(itemOperationFilter.OperationId == dayLogListViewItem.OperationId)
						{
							bIn = true;
							break;
						}
					}
					if(!bIn)
					{
						operationFilterItem = new OperationFilterItem(dayLogListViewItem.OperationId);
						string globalized_ope = GlobalizeOperation(operationFilterItem.OperationId);
						// Multi-object operations show "N" in place of the index, as in the
						// initial build.
						if(dayLogListViewItem.OperationExtra >= 0)
							globalized_ope = globalized_ope.Replace("{0}", "N");

						operationFilterItem.GlobalizedOperation = globalized_ope;
						comboBoxOperationFilter.Items.Add(operationFilterItem.GlobalizedOperation, operationFilterItem);
					}

					if(!comboBoxIPAddressFilter.Items.Contains(dayLogListViewItem.IPAddress))
					{
						ipAddressfilterItem = new IPAddressFilterItem(dayLogListViewItem.IPAddress);
						comboBoxIPAddressFilter.Items.Add(ipAddressfilterItem.IPAddressId, ipAddressfilterItem);
					}
				}
			}

			ApplyFilters();
		}

		/// <summary>
		/// Each remaining handler re-runs every filter against the full backing copy.
		/// </summary>
		private void comboBoxOperationFilter_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			ApplyFilters();
		}

		private void timeStartFilter_ValueChanged(object sender, System.EventArgs e)
		{
			ApplyFilters();
		}

		private void timeEndFilter_ValueChanged(object sender, System.EventArgs e)
		{
			ApplyFilters();
		}

		private void comboBoxIPAddressFilter_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			ApplyFilters();
		}
	#endregion

		/// <summary>
		/// The default bounds take only the date part of UTC_START_DATE and set the times 00:00:00
		/// and 23:59:59. The shared time zone is created once for the type.
		/// </summary>
		static LogView()
		{
			DEFAULT_FILTER_START_TIME	= new DateTime(CSEnvironment.ENV_CONSTS.UTC_START_DATE.Year, CSEnvironment.ENV_CONSTS.UTC_START_DATE.Month, CSEnvironment.ENV_CONSTS.UTC_START_DATE.Day, 0, 0, 0, 0);
			DEFAULT_FILTER_END_TIME		= new DateTime(CSEnvironment.ENV_CONSTS.UTC_START_DATE.Year, CSEnvironment.ENV_CONSTS.UTC_START_DATE.Month, CSEnvironment.ENV_CONSTS.UTC_START_DATE.Day, 23, 59, 59, 0);

			timeZone = new TimeZoneExtended();
		}
		#region Designer class
		/// <summary>
		/// Removes TimeZone from the design-time property list, so the static shared zone is not
		/// shown or serialized by the designer.
		/// </summary>
		internal class Designer: ControlDesigner 
		{ 
			// override and extend 
			protected override void PostFilterProperties(IDictionary properties) 
			{ 
				// The property is removed before the base call, so the base filtering runs on the
				// reduced list.
				properties.Remove("TimeZone"); 
	            
				// must be LAST (as shown here) 
				base.PostFilterProperties(properties); 
			} 
		}
		#endregion
	}
}
