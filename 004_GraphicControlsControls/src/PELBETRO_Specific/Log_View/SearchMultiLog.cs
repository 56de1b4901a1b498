/*
 * A dialog that lets the user pick a start and end date and returns those collected log file names
 * whose embedded date falls in that range. Callers add names with AddNewLogFileName, set
 * DateFormat before the form loads, and show the form. They then read SearchMultiLogs to learn
 * whether Search or Close dismissed it, and call GetSearchMultiLogList for the matching names.
 * Both date pickers share a handler that keeps the end date no earlier than the start date.
 * Setting CurrentUICulture to a differently named culture reloads the button images and texts from
 * resources.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Reflection;
using System.Windows.Forms;

using GraphicControls.Controls.PELBETRO_Specific.Parent;
using GraphicControls.Controls.PELBETRO_Specific.Globalization_Interface;
using GraphicControls.Controls.Buttons;
using GraphicControls.Controls.Misc;
using GraphicControls.Utils;

using Resources;


namespace GraphicControls.Controls.PELBETRO_Specific.Log_View
{
	//the Search Multi-day Log Window
	public class SearchMultiLog : ParentForm, GlobalizationInterface
	{
		private GraphicControls.Controls.Buttons.Button		buttonSearchMultiLogs;
		private GraphicControls.Controls.Buttons.Button		buttonClose;
		private GraphicControls.Controls.Misc.DateTimePicker StartDate;
		private GraphicControls.Controls.Misc.DateTimePicker EndDate;		
		/// <summary>
		/// Set to true by the Search button and false by the Close button, just before the dialog
		/// closes; it starts out false.
		/// </summary>
		private bool			bSearchMultiLogs;
		/// <summary>
		/// Holds names in insertion order without duplicates. GetSearchMultiLogList expects them in
		/// ascending date order.
		/// </summary>
		ArrayList				arrLogFileName;
		private System.Windows.Forms.Label labelStartDate;
		private System.Windows.Forms.Label labelEndDate;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Starts as the invariant culture, so the first assignment of a named culture triggers a
		/// resource reload.
		/// </summary>
		private CultureInfo		cultureInfo = CultureInfo.InvariantCulture;
        private readonly Assembly	resourceAssembly	= ResourcesInterface.Assembly;
		private readonly string graphicResourceFileName	= "Resources.Resources.Main_Panel.Setup_Mode.Log_View.LogView";
		private readonly string stringResourceFileName	= "Resources.Resources.Main_Panel.Setup_Mode.Log_View.LogView";
		/// <summary>
		/// Stays empty until SetClockDisplayFormat or the DateFormat setter assigns it; only the
		/// Load handler reads it.
		/// </summary>
		private string strDateFormat=String.Empty;
		private string strTimeFormat=String.Empty;
		
		public SearchMultiLog()
		{
			InitializeComponent();
			arrLogFileName = new ArrayList();						
		}
				
		private void SearchMultiLog_Load(object sender, System.EventArgs e)
		{
			// The format is copied into the pickers only here, at Load, so a format assigned after
			// the form has loaded does not reach them.
			StartDate.CustomFormat =DateFormat ;	
			EndDate.CustomFormat =  DateFormat ;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(SearchMultiLog));
			this.buttonSearchMultiLogs = new GraphicControls.Controls.Buttons.Button();
			this.buttonClose = new GraphicControls.Controls.Buttons.Button();
			this.StartDate = new GraphicControls.Controls.Misc.DateTimePicker();
			this.EndDate = new GraphicControls.Controls.Misc.DateTimePicker();
			this.labelStartDate = new System.Windows.Forms.Label();
			this.labelEndDate = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// buttonSearchMultiLogs
			// 
			this.buttonSearchMultiLogs.AllowToggleWhenEnableFalse = false;
			this.buttonSearchMultiLogs.BackColor = System.Drawing.Color.Transparent;
			this.buttonSearchMultiLogs.DisplayButtonText = "";
			this.buttonSearchMultiLogs.DisplayTextColor = System.Drawing.Color.WhiteSmoke;
			this.buttonSearchMultiLogs.DragAndDrop = false;
			this.buttonSearchMultiLogs.EnableText = false;
			this.buttonSearchMultiLogs.ForeColor = System.Drawing.Color.Transparent;
			this.buttonSearchMultiLogs.Location = new System.Drawing.Point(24, 112);
			this.buttonSearchMultiLogs.Name = "buttonSearchMultiLogs";
			this.buttonSearchMultiLogs.NormalImage = ((System.Drawing.Image)(resources.GetObject("buttonSearchMultiLogs.NormalImage")));
			this.buttonSearchMultiLogs.Size = new System.Drawing.Size(78, 24);
			this.buttonSearchMultiLogs.SizeOfFont = 15;
			this.buttonSearchMultiLogs.TabIndex = 1;
			this.buttonSearchMultiLogs.Text = "Search";
			this.buttonSearchMultiLogs.TextAlignment = System.Drawing.StringAlignment.Center;
			this.buttonSearchMultiLogs.TransparencyEnabled = false;
			this.buttonSearchMultiLogs.TransparentPoint = new System.Drawing.Point(1, 1);
			this.buttonSearchMultiLogs.UseAlphaChannel = false;
			this.buttonSearchMultiLogs.Click += new System.EventHandler(this.buttonSearchMultiLogs_Click);
			// 
			// buttonClose
			// 
			this.buttonClose.AllowToggleWhenEnableFalse = false;
			this.buttonClose.BackColor = System.Drawing.Color.Transparent;
			this.buttonClose.DisplayButtonText = "";
			this.buttonClose.DisplayTextColor = System.Drawing.Color.WhiteSmoke;
			this.buttonClose.DragAndDrop = false;
			this.buttonClose.EnableText = false;
			this.buttonClose.ForeColor = System.Drawing.Color.Transparent;
			this.buttonClose.Location = new System.Drawing.Point(120, 112);
			this.buttonClose.Name = "buttonClose";
			this.buttonClose.NormalImage = ((System.Drawing.Image)(resources.GetObject("buttonClose.NormalImage")));
			this.buttonClose.Size = new System.Drawing.Size(78, 24);
			this.buttonClose.SizeOfFont = 15;
			this.buttonClose.TabIndex = 7;
			this.buttonClose.Text = "Close";
			this.buttonClose.TextAlignment = System.Drawing.StringAlignment.Center;
			this.buttonClose.TransparencyEnabled = false;
			this.buttonClose.TransparentPoint = new System.Drawing.Point(1, 1);
			this.buttonClose.UseAlphaChannel = false;
			this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
			// 
			// StartDate
			// 
			this.StartDate.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.StartDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.StartDate.Location = new System.Drawing.Point(112, 24);
			this.StartDate.Name = "StartDate";
			this.StartDate.Size = new System.Drawing.Size(86, 20);
			this.StartDate.TabIndex = 61;
			this.StartDate.CloseUp += new System.EventHandler(this.Date_CloseUp);
			this.StartDate.ValueChanged += new System.EventHandler(this.ValueChanged);
			// 
			// EndDate
			// 
			this.EndDate.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.EndDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.EndDate.Location = new System.Drawing.Point(112, 64);
			this.EndDate.Name = "EndDate";
			this.EndDate.Size = new System.Drawing.Size(88, 20);
			this.EndDate.TabIndex = 64;
			this.EndDate.CloseUp += new System.EventHandler(this.Date_CloseUp);
			this.EndDate.ValueChanged += new System.EventHandler(this.ValueChanged);
			// 
			// labelStartDate
			// 
			this.labelStartDate.Location = new System.Drawing.Point(16, 24);
			this.labelStartDate.Name = "labelStartDate";
			this.labelStartDate.Size = new System.Drawing.Size(80, 23);
			this.labelStartDate.TabIndex = 65;
			this.labelStartDate.Text = "Start Date:";
			this.labelStartDate.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// labelEndDate
			// 
			this.labelEndDate.Location = new System.Drawing.Point(16, 64);
			this.labelEndDate.Name = "labelEndDate";
			this.labelEndDate.Size = new System.Drawing.Size(80, 23);
			this.labelEndDate.TabIndex = 66;
			this.labelEndDate.Text = "End Date:";
			this.labelEndDate.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// SearchMultiLog
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(218, 152);
			this.ControlBox = false;
			this.Controls.Add(this.labelEndDate);
			this.Controls.Add(this.labelStartDate);
			this.Controls.Add(this.buttonClose);
			this.Controls.Add(this.buttonSearchMultiLogs);
			this.Controls.Add(this.StartDate);
			this.Controls.Add(this.EndDate);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SearchMultiLog";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Search multi logs";
			this.Load += new System.EventHandler(this.SearchMultiLog_Load);
			this.ResumeLayout(false);

		}
		#endregion
		private void buttonSearchMultiLogs_Click(object sender, System.EventArgs e)
		{
			// The flag is set before Close so the caller can read it once the dialog returns.
			bSearchMultiLogs = true;
			Close();
		}

		private void buttonClose_Click(object sender, System.EventArgs e)
		{
			bSearchMultiLogs = false;
			Close();
		}

		private void Date_CloseUp(object sender, System.EventArgs e)
		{			
		}

		private void ValueChanged(object sender, System.EventArgs e)
		{
			// Clamps the end date to the start date: start on the 10th and end on the 5th makes
			// the end the 10th. The resulting second ValueChanged finds the dates equal and does
			// nothing.
			if(EndDate.Value < StartDate.Value)
			{
				EndDate.Value = StartDate.Value;
			}
		}

		public void AddNewLogFileName(string logFileName)
		{
			// Contains matches by string equality, which is case-sensitive, so a name differing
			// only in case is stored again.
			if(!arrLogFileName.Contains(logFileName))
			{
				arrLogFileName.Add(logFileName);
			}
		}

		public ArrayList GetSearchMultiLogList()
		{
			// Time of day is dropped so both bounds compare whole days, and the range is inclusive
			// at both ends.
			DateTime startDate    = new DateTime(StartDate.Value.Year, StartDate.Value.Month, StartDate.Value.Day );
			DateTime endDate      = new DateTime(EndDate.Value.Year, EndDate.Value.Month, EndDate.Value.Day );
			ArrayList retArrList  = new ArrayList();
			int iListItemCount    = arrLogFileName.Count;

			for (int i = 0; i < iListItemCount; ++i)
			{
				string logFileName = arrLogFileName[i].ToString() ;
				
				// Reads the year from characters 1–4, the month from 6–7 and the day from 9–10.
				// For example "x2024-03-07" gives 7 March 2024. A shorter name or non-digit text
				// at those positions throws.
				DateTime tempDate=new DateTime(int.Parse(logFileName.Substring(1,4)),int.Parse(logFileName.Substring(6,2)),int.Parse(logFileName.Substring(9,2)));
				if(tempDate >= startDate && tempDate <=endDate)
				{	
					retArrList.Add(logFileName);
				}
				else if (tempDate > endDate)
				{	
					// Stops at the first name dated after the range, which only returns every
					// match when the list is sorted by ascending date.
					break;
				}
			}

			return retArrList;
		}


		/// <summary>
		/// Parses the same character positions as GetSearchMultiLogList and throws on the same
		/// malformed names.
		/// </summary>
		private DateTime	GetDateFromLogFileName(string logFileName)
		{
            int iYear		= Int32.Parse(logFileName.Substring(1, 4)) ;
            int iMonth		= Int32.Parse(logFileName.Substring(6, 2));
            int iDay		= Int32.Parse(logFileName.Substring(9, 2));
			DateTime date	= new DateTime(iYear, iMonth, iDay);
			return date;
		}
        #region Globalization, set clock display format            
		
		public void SetClockDisplayFormat(string strDateFormat, string strTimeFormat)
		{
			// Only stores the values; the pickers take DateFormat the next time the form loads.
			this.DateFormat = strDateFormat;
			this.TimeFormat = strTimeFormat;
		}

		//Update every string/image to current UI Culture
		public void ApplyCurrentUICulture()
		{
			// Each button gets four state images (normal, over, pressed, disabled) from the same
			// resource base name for the current culture.
			buttonSearchMultiLogs.NormalImage		= ResourceHelper.LoadBitmap(resourceAssembly,
				graphicResourceFileName,
                "Filter1.png",
				CurrentUICulture);
			buttonSearchMultiLogs.OverImage			= ResourceHelper.LoadBitmap(resourceAssembly,
				graphicResourceFileName,
                "Filter2.png",
				CurrentUICulture);
			buttonSearchMultiLogs.PressedImage		= ResourceHelper.LoadBitmap(resourceAssembly,
				graphicResourceFileName,
                "Filter3.png",
				CurrentUICulture);
			buttonSearchMultiLogs.DisabledImage		= ResourceHelper.LoadBitmap(resourceAssembly,
				graphicResourceFileName,
                "Filter4.png",
				CurrentUICulture);


			buttonClose.NormalImage		= ResourceHelper.LoadBitmap(resourceAssembly,
				graphicResourceFileName,
                "close_sub1.png",
				CurrentUICulture);
			buttonClose.OverImage			= ResourceHelper.LoadBitmap(resourceAssembly,
				graphicResourceFileName,
                "close_sub2.png",
				CurrentUICulture);
			buttonClose.PressedImage		= ResourceHelper.LoadBitmap(resourceAssembly,
				graphicResourceFileName,
                "close_sub3.png",
				CurrentUICulture);
			
			buttonClose.DisabledImage		= ResourceHelper.LoadBitmap(resourceAssembly,
				graphicResourceFileName,
                "close_sub4.png",
				CurrentUICulture);
			this.Text										= ResourceHelper.LoadString(resourceAssembly,
				stringResourceFileName,
				"searchMultiLogTitle",
				CurrentUICulture);
			labelStartDate.Text						    = ResourceHelper.LoadString(resourceAssembly,
				stringResourceFileName,
				"strStartDateLabel",
				CurrentUICulture);			
			labelEndDate.Text						= ResourceHelper.LoadString(resourceAssembly,
				stringResourceFileName,
				"strEndDateLabel",
				CurrentUICulture);			
		}


		[Browsable(false)]
		public CultureInfo CurrentUICulture 
		{
			get
			{
				return cultureInfo;
			}
			set
			{
				// Culture names are compared case-sensitively; an equal name returns early and
				// skips the reload of every image and string.
				if(string.Compare(cultureInfo.Name, value.Name, false, CultureInfo.InvariantCulture)==0)
				{//No need to update resource
					return;
				}
				cultureInfo = value;
				this.ApplyCurrentUICulture();
			}
		}

		#endregion


		/// <summary>
		/// Meaningful only after the dialog has closed, to tell Search from Close.
		/// </summary>
		public bool		SearchMultiLogs
		{
			get
			{
				return bSearchMultiLogs;
			}
			set
			{
				bSearchMultiLogs =  value;	
			}
		}
		public string DateFormat{
			get
			{
				return this.strDateFormat;
			}
			set
			{
				this.strDateFormat = value;
			}
		}
		public string TimeFormat{
			get
			{
				return this.strTimeFormat;
			}
			set
			{
				this.strTimeFormat = value;
			}
		}
	}
}
