/*
 * Lets the user pick a date with three flat combo boxes for year, month and day, each with a
 * label. The year list holds the current year and the nine after it. The month list shows the
 * names in strMonth, and the day list is rebuilt to match the chosen month's length. Selection
 * changes cascade: a new year rebuilds the months and days, a new month rebuilds the days, and a
 * new day only records its index. Mode hides the year row or both year and month rows, and then
 * day counts use year 2000. The Date property assembles its result from the stored zero-based
 * indices.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Globalization;
using System.Reflection;
using CSEnvironment;
using GraphicControls.Controls.ComboBoxes.ComboBoxFlat;
using GraphicControls.Controls.PELBETRO_Specific.Globalization_Interface;
using GraphicControls.Controls.PELBETRO_Specific.Parent;
using GraphicControls.Utils;
using Resources;

namespace GraphicControls.Controls.Misc
{
  public class DatePickerCombo : ParentUserControl, GlobalizationInterface
  {
    #region CTORS/DTOR
    public DatePickerCombo()
    {
      // This call is required by the Windows.Forms Designer.
      InitializeComponent();
      
      // Gives the month combo default names before any culture is applied: each of the twelve
      // consecutive months from that constant, formatted as a full month name by the current
      // thread culture.
      for ( int i = 0; i < 12; i++ )
        strMonth[i] = CSEnvironment.ENV_CONSTS.UTC_START_DATE.AddMonths(i).ToString("MMMM");
        
      // Must come after the name fill, because PopulateMonths copies strMonth into the month
      // combo.
      Reset();
    }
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
    #endregion  
  
    #region INTERNAL METHODS
    #region Auto-generated
    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.Container components = null;

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.labelDate = new System.Windows.Forms.Label();
      this.labelMonth = new System.Windows.Forms.Label();
      this.comboBoxMonth = new GraphicControls.Controls.ComboBoxes.ComboBoxFlat.ComboBox();
      this.comboBoxDate = new GraphicControls.Controls.ComboBoxes.ComboBoxFlat.ComboBox();
      this.comboBoxYear = new GraphicControls.Controls.ComboBoxes.ComboBoxFlat.ComboBox();
      this.labelYear = new System.Windows.Forms.Label();
      this.SuspendLayout();
      // 
      // labelDate
      // 
      this.labelDate.Location = new System.Drawing.Point(0, 80);
      this.labelDate.Name = "labelDate";
      this.labelDate.Size = new System.Drawing.Size(112, 16);
      this.labelDate.TabIndex = 0;
      this.labelDate.Text = "Day:";
      this.labelDate.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // labelMonth
      // 
      this.labelMonth.Location = new System.Drawing.Point(0, 40);
      this.labelMonth.Name = "labelMonth";
      this.labelMonth.Size = new System.Drawing.Size(104, 16);
      this.labelMonth.TabIndex = 1;
      this.labelMonth.Text = "Month:";
      this.labelMonth.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // comboBoxMonth
      // 
      this.comboBoxMonth.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.comboBoxMonth.DropDownWidth = 112;
      this.comboBoxMonth.Location = new System.Drawing.Point(0, 56);
      this.comboBoxMonth.Name = "comboBoxMonth";
      this.comboBoxMonth.SelectedIndex = -1;
      this.comboBoxMonth.SelectedItem = null;
      this.comboBoxMonth.Size = new System.Drawing.Size(112, 21);
      this.comboBoxMonth.TabIndex = 2;
      this.comboBoxMonth.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
      this.comboBoxMonth.VisibleItemsNumber = 8;
      this.comboBoxMonth.SelectedIndexChanged += new System.EventHandler(this.comboBoxMonth_SelectedIndexChanged);
      // 
      // comboBoxDate
      // 
      this.comboBoxDate.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.comboBoxDate.DropDownWidth = 112;
      this.comboBoxDate.Location = new System.Drawing.Point(0, 96);
      this.comboBoxDate.Name = "comboBoxDate";
      this.comboBoxDate.SelectedIndex = -1;
      this.comboBoxDate.SelectedItem = null;
      this.comboBoxDate.Size = new System.Drawing.Size(112, 21);
      this.comboBoxDate.TabIndex = 3;
      this.comboBoxDate.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
      this.comboBoxDate.VisibleItemsNumber = 8;
      this.comboBoxDate.SelectedIndexChanged += new System.EventHandler(this.comboBoxDate_SelectedIndexChanged);
      // 
      // comboBoxYear
      // 
      this.comboBoxYear.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.comboBoxYear.DropDownWidth = 112;
      this.comboBoxYear.Location = new System.Drawing.Point(0, 16);
      this.comboBoxYear.Name = "comboBoxYear";
      this.comboBoxYear.SelectedIndex = -1;
      this.comboBoxYear.SelectedItem = null;
      this.comboBoxYear.Size = new System.Drawing.Size(112, 21);
      this.comboBoxYear.TabIndex = 5;
      this.comboBoxYear.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
      this.comboBoxYear.VisibleItemsNumber = 8;
      this.comboBoxYear.SelectedIndexChanged += new System.EventHandler(this.comboBoxYear_SelectedIndexChanged);
      // 
      // labelYear
      // 
      this.labelYear.Location = new System.Drawing.Point(0, 0);
      this.labelYear.Name = "labelYear";
      this.labelYear.Size = new System.Drawing.Size(104, 16);
      this.labelYear.TabIndex = 4;
      this.labelYear.Text = "Year:";
      this.labelYear.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // DatePickerCombo
      // 
      this.Controls.Add(this.comboBoxYear);
      this.Controls.Add(this.labelYear);
      this.Controls.Add(this.comboBoxDate);
      this.Controls.Add(this.comboBoxMonth);
      this.Controls.Add(this.labelMonth);
      this.Controls.Add(this.labelDate);
      this.Name = "DatePickerCombo";
      this.Size = new System.Drawing.Size(112, 120);
      this.ResumeLayout(false);

    }
    #endregion Auto-generated

    /// <summary>
    /// Reloads every label and all twelve month names from the resource file for CurrentUICulture.
    /// Reset then rebuilds the combos so the new names appear. The month and day indices are kept,
    /// but the year goes back to the current year.
    /// </summary>
    public void ApplyCurrentUICulture()
    {
      labelYear.Text = ResourceHelper.LoadString(this.resourceAssembly, this.stringResourceFileName, "labelYear", this.CurrentUICulture);
      labelMonth.Text = ResourceHelper.LoadString(this.resourceAssembly, this.stringResourceFileName, "labelMonth", this.CurrentUICulture);
      labelDate.Text = ResourceHelper.LoadString(this.resourceAssembly, this.stringResourceFileName, "labelDate", this.CurrentUICulture);

      this.strMonth[0] = ResourceHelper.LoadString(this.resourceAssembly, this.stringResourceFileName, "strMonthJan", this.CurrentUICulture);
      this.strMonth[1] = ResourceHelper.LoadString(this.resourceAssembly, this.stringResourceFileName, "strMonthFeb", this.CurrentUICulture);
      this.strMonth[2] = ResourceHelper.LoadString(this.resourceAssembly, this.stringResourceFileName, "strMonthMar", this.CurrentUICulture);
      this.strMonth[3] = ResourceHelper.LoadString(this.resourceAssembly, this.stringResourceFileName, "strMonthApril", this.CurrentUICulture);
      this.strMonth[4] = ResourceHelper.LoadString(this.resourceAssembly, this.stringResourceFileName, "strMonthMay", this.CurrentUICulture);
      this.strMonth[5] = ResourceHelper.LoadString(this.resourceAssembly, this.stringResourceFileName, "strMonthJun", this.CurrentUICulture);
      this.strMonth[6] = ResourceHelper.LoadString(this.resourceAssembly, this.stringResourceFileName, "strMonthJuly", this.CurrentUICulture);
      this.strMonth[7] = ResourceHelper.LoadString(this.resourceAssembly, this.stringResourceFileName, "strMonthAug", this.CurrentUICulture);
      this.strMonth[8] = ResourceHelper.LoadString(this.resourceAssembly, this.stringResourceFileName, "strMonthSep", this.CurrentUICulture);
      this.strMonth[9] = ResourceHelper.LoadString(this.resourceAssembly, this.stringResourceFileName, "strMonthOct", this.CurrentUICulture);
      this.strMonth[10] = ResourceHelper.LoadString(this.resourceAssembly, this.stringResourceFileName, "strMonthNov", this.CurrentUICulture);
      this.strMonth[11] = ResourceHelper.LoadString(this.resourceAssembly, this.stringResourceFileName, "strMonthDec", this.CurrentUICulture);  
      
      Reset();
    }
    private void PopulateYears()
    {
      comboBoxYear.Items.Clear();
      // Index i stands for currentYear + i; the year handler relies on this when it turns a
      // position back into a year.
      for ( int i = currentYear; i < currentYear + 10; i++ ) 
        comboBoxYear.Items.Add(i.ToString());
      
      comboBoxYear.SelectedIndex = 0;        
      selectedYear = currentYear;
    }
    private void PopulateMonths()
    {
      // Saved first because Items.Clear discards the combo's selection.
      int current_month = selectedMonthIndex;
    
      // Populate
      comboBoxMonth.Items.Clear();
      for ( int i = 0; i < 12; i++ ) 
        comboBoxMonth.Items.Add(strMonth[i]);

      // With twelve items, any index from 0 to 11 is kept; a larger one falls back to the first
      // month.
      if (current_month >= comboBoxMonth.Items.Count) 
        current_month = 0;

      comboBoxMonth.SelectedIndex = current_month;
      selectedMonthIndex = comboBoxMonth.SelectedIndex;
    }
    private void PopulateDates(int _year, int _month)
    {
      int current_date = selectedDateIndex;

      // Populate
      comboBoxDate.Items.Clear();
      // The item count follows the real month length, so month 2 gives 28 or 29 items depending on
      // the year.
      for ( int i = 1; i <= DateTime.DaysInMonth(_year, _month); i++ ) 
        comboBoxDate.Items.Add(i.ToString());

      // A day past the new month's end falls back to the first day, not the last. For example,
      // index 30 (day 31) in a 30-day month meets 30 items, 30 >= 30, so day 1 is selected.
      if (current_date >= comboBoxDate.Items.Count) 
        current_date = 0;

      comboBoxDate.SelectedIndex = current_date;   
      selectedDateIndex = comboBoxDate.SelectedIndex;
    }
    public void Reset()
    {
      PopulateYears();
      PopulateMonths();

      // Year 2000 is a leap year, so when no year is chosen, month 2 offers 29 days.
      switch ( mode )
      {
        case MODE.YEAR_MONTH_DAY :
          PopulateDates(selectedYear, selectedMonthIndex + 1);
          break;
        case MODE.MONTH_DAY :
          PopulateDates(2000, selectedMonthIndex + 1);
          break;
        default :
          PopulateDates(2000, selectedMonthIndex + 1);
          break;
      }
    }
    private void comboBoxYear_SelectedIndexChanged(object sender, EventArgs e)
    {
      // Position maps straight to a year: with current year Y, index 3 gives Y + 3.
      selectedYear = comboBoxYear.SelectedIndex + currentYear;
      
      // The days are rebuilt after the months because month 2's length depends on the year.
      PopulateMonths();

      switch ( mode )
      {
        case MODE.YEAR_MONTH_DAY :
          PopulateDates(selectedYear, comboBoxMonth.SelectedIndex + 1);
          break;
        case MODE.MONTH_DAY :
          PopulateDates(2000, comboBoxMonth.SelectedIndex + 1);
          break;
        default :
          PopulateDates(2000, comboBoxMonth.SelectedIndex + 1);
          break;
      }
    }
    private void comboBoxMonth_SelectedIndexChanged(object sender, EventArgs e)
    {
      // A negative index means no selection, so the last valid month is kept.
      if (comboBoxMonth.SelectedIndex >= 0) selectedMonthIndex = comboBoxMonth.SelectedIndex;

      switch ( mode )
      {
        case MODE.YEAR_MONTH_DAY :
          PopulateDates(selectedYear, selectedMonthIndex + 1);
          break;
        case MODE.MONTH_DAY :
          PopulateDates(2000, selectedMonthIndex + 1);
          break;
        default :
          PopulateDates(2000, selectedMonthIndex + 1);
          break;
      }
    }
    private void comboBoxDate_SelectedIndexChanged(object sender, EventArgs e)
    {
      // Stored zero-based; Date adds one to get the day of the month.
      selectedDateIndex = comboBoxDate.SelectedIndex;
    }
    #endregion
    
    #region SUB-COMPONENTS
    private Label labelDate;
    private Label labelMonth;
    private GraphicControls.Controls.ComboBoxes.ComboBoxFlat.ComboBox comboBoxMonth;
    private GraphicControls.Controls.ComboBoxes.ComboBoxFlat.ComboBox comboBoxDate;
    private GraphicControls.Controls.ComboBoxes.ComboBoxFlat.ComboBox comboBoxYear;
    private Label labelYear;
    #endregion

    #region ATTRIBUTES
    /// <summary>
    /// Starts as the invariant culture, so assigning the invariant culture to CurrentUICulture
    /// triggers no reload.
    /// </summary>
    private CultureInfo cultureInfo = CultureInfo.InvariantCulture;
    private readonly Assembly resourceAssembly = ResourcesInterface.Assembly;
    private readonly string stringResourceFileName = "Resources.Resources.Main_Panel.Setup_Mode.Schedule_Setup.ScheduleSetup";

    private string[] strMonth = new string[12];
    /// <summary>
    /// Captured once at construction; both the year list and the year handler's arithmetic are
    /// based on it.
    /// </summary>
    private readonly int currentYear = DateTime.Now.Year;
    #endregion

    #region NEW PROPERTIES
    private MODE mode = MODE.YEAR_MONTH_DAY;

    /// <summary>
    /// Stays zero until the constructor's Reset sets it to the current year.
    /// </summary>
    private int selectedYear = 0;
    /// <summary>
    /// Zero-based; one is added wherever a DateTime month is built.
    /// </summary>
    private int selectedMonthIndex = 0;
    private int selectedDateIndex = 0;
    #endregion

    #region PROPERTIES
    public CultureInfo CurrentUICulture
    {
      get
      {
        return this.cultureInfo;
      }
      set
      {
        // Compares names case-sensitively and reloads only when the name actually changes.
        if (!(String.Compare(this.cultureInfo.Name, value.Name, false, CultureInfo.InvariantCulture) == 0))
        {
          this.cultureInfo = value;
          this.ApplyCurrentUICulture();
        }
      }
    }

    public MODE Mode
    {
      get
      {
        return mode;
      }
      set
      {
        if (mode != value)
        {
          mode = value;

          // The day row stays visible in every mode; only the year and month rows are hidden.
          switch( mode )
          {
            case MODE.YEAR_MONTH_DAY :
              labelYear.Visible = true;
              comboBoxYear.Visible = true;
              labelMonth.Visible = true;
              comboBoxMonth.Visible = true;
              break;
            case MODE.MONTH_DAY :
              labelYear.Visible = false;
              comboBoxYear.Visible = false;
              labelMonth.Visible = true;
              comboBoxMonth.Visible = true;
              break;
            case MODE.DAY :
              labelYear.Visible = false;
              comboBoxYear.Visible = false;
              labelMonth.Visible = false;
              comboBoxMonth.Visible = false;
              break;
          }

          // Refills the lists for the new mode, which decides which year sets the day counts.
          Reset();
        }
      }
    }
    public DateTime Date
    {
      get
      {
        // Built from the stored indices, not from combo text. DAY returns a day in January 2000,
        // and MONTH_DAY returns a date in year 2000 with the chosen month.
        switch( mode )
        {
          case MODE.YEAR_MONTH_DAY :
            return new DateTime(selectedYear, selectedMonthIndex + 1, selectedDateIndex + 1);
          case MODE.DAY :
            return new DateTime(2000, 1, selectedDateIndex + 1);
          default :
            return new DateTime(2000, selectedMonthIndex + 1, selectedDateIndex + 1);
        }
      }

    }
    #endregion
    
    #region TYPES
    /// <summary>
    /// Selects which date parts the control shows and which parts Date takes from the user.
    /// </summary>
    public enum MODE
    {
		YEAR_MONTH_DAY,
		MONTH_DAY,
		DAY
    }
    #endregion
  }
}
