/*
 * A fixed dialog that takes a title, a date and a rotation choice (none, monthly or yearly) and
 * adds one day record schedule to the active channel of the Schedule passed to the constructor.
 * Setting CurrentUICulture to a culture with a different name reloads the button images, captions
 * and message texts through ResourceHelper, then hands the culture to the date picker. Picking a
 * rotation changes how much of the date the picker asks for. Add first asks the schedule whether
 * the entry clashes, then adds it and clears the title so another entry can be typed.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Globalization;
using System.Reflection;
using GraphicControls.Controls.PELBETRO_Specific.Parent;
using GraphicControls.Controls.PELBETRO_Specific.Globalization_Interface;
using GraphicControls.Utils;
using GraphicControls.Controls.Misc;

namespace GraphicControls.Controls.PELBETRO_Specific.Schedule
{
	/// <summary>
	/// Summary description for AddCustomSchedule.
	/// </summary>
	public class AddCustomSchedule : ParentForm, GlobalizationInterface
	{
		#region Private Member

		/// <summary>
		/// Shared store that Add both queries and changes directly; the dialog returns nothing to
		/// its caller.
		/// </summary>
		private Schedule schedule;

		/// <summary>
		/// Starts as the invariant culture, whose Name is empty, so setting CurrentUICulture to
		/// another culture with an empty name reloads nothing.
		/// </summary>
		private System.Globalization.CultureInfo		cultureInfo = System.Globalization.CultureInfo.InvariantCulture;
		private readonly System.Reflection.Assembly		resourceAssembly      = Resources.ResourcesInterface.Assembly;
		
		/// <summary>
		/// Base name for the button images; stringResourceFileName below is the base name for all
		/// texts.
		/// </summary>
		private readonly string							graphicResourceSharedFileName  = "Resources.Resources.Main_Panel.Setup_Mode.SetupMode"; 
		private readonly string							stringResourceFileName      =	"Resources.Resources.Main_Panel.Setup_Mode.Schedule_Setup.ScheduleSetup"; 
		
		private GraphicControls.Controls.Buttons.Button buttonClose;
		private GraphicControls.Controls.Buttons.Button buttonAdd;
		private GroupBox groupBoxRotate;
		private RadioButton radioRotateOnce;
		private Label labelRotateOnce;
		private Label labelRotateMonthly;
		private RadioButton radioRotateMonthly;
		private RadioButton radioRotateYearly;
		private Label labelRotateYearly;
		private TextBox textBoxScheduleTitle;
		private DatePickerCombo datePicker;
		private Label labelScheduleTitle;
		private System.Windows.Forms.GroupBox groupBoxScheduleSettings;
		private System.ComponentModel.Container components = null;
		
		/// <summary>
		/// These stay empty until ApplyCurrentUICulture runs, so an earlier validation message box
		/// shows blank text and caption.
		/// </summary>
		private string strScheduleTitleMsg = string.Empty;
		private string strScheduleTitleMsgTitle = string.Empty;
		private string strDuplicateScheduleMsg = string.Empty;
		private string strDuplicateScheduleMsgTitle = string.Empty;
		private string strDuplicateDateScheduleMsg = string.Empty;

		#endregion

		#region Constructor
		public AddCustomSchedule(Schedule _schedule) :
			base()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// buttonAdd_Click dereferences this without a check, so it must not be null by the
			// time Add is clicked.
			schedule = _schedule;
		}
		#endregion

		#region Public Method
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
		#endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(AddCustomSchedule));
			this.buttonClose = new GraphicControls.Controls.Buttons.Button();
			this.buttonAdd = new GraphicControls.Controls.Buttons.Button();
			this.groupBoxScheduleSettings = new System.Windows.Forms.GroupBox();
			this.groupBoxRotate = new System.Windows.Forms.GroupBox();
			this.radioRotateOnce = new System.Windows.Forms.RadioButton();
			this.labelRotateOnce = new System.Windows.Forms.Label();
			this.labelRotateMonthly = new System.Windows.Forms.Label();
			this.radioRotateMonthly = new System.Windows.Forms.RadioButton();
			this.radioRotateYearly = new System.Windows.Forms.RadioButton();
			this.labelRotateYearly = new System.Windows.Forms.Label();
			this.textBoxScheduleTitle = new System.Windows.Forms.TextBox();
			this.datePicker = new GraphicControls.Controls.Misc.DatePickerCombo();
			this.labelScheduleTitle = new System.Windows.Forms.Label();
			this.groupBoxScheduleSettings.SuspendLayout();
			this.groupBoxRotate.SuspendLayout();
			this.SuspendLayout();
			// 
			// buttonClose
			// 
			this.buttonClose.AllowToggleWhenEnableFalse = false;
			this.buttonClose.BackColor = System.Drawing.Color.Transparent;
			this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonClose.DisplayButtonText = "";
			this.buttonClose.DisplayTextColor = System.Drawing.Color.WhiteSmoke;
			this.buttonClose.DragAndDrop = false;
			this.buttonClose.EnableText = false;
			this.buttonClose.ForeColor = System.Drawing.Color.Transparent;
			this.buttonClose.Location = new System.Drawing.Point(328, 248);
			this.buttonClose.Name = "buttonClose";
			this.buttonClose.NormalImage = ((System.Drawing.Image)(resources.GetObject("buttonClose.NormalImage")));
			this.buttonClose.Size = new System.Drawing.Size(78, 25);
			this.buttonClose.SizeOfFont = 15;
			this.buttonClose.TabIndex = 6;
			this.buttonClose.TextAlignment = System.Drawing.StringAlignment.Center;
			this.buttonClose.TransparencyEnabled = false;
			this.buttonClose.TransparentPoint = new System.Drawing.Point(1, 1);
			this.buttonClose.UseAlphaChannel = false;
			// 
			// buttonAdd
			// 
			this.buttonAdd.AllowToggleWhenEnableFalse = false;
			this.buttonAdd.BackColor = System.Drawing.Color.Transparent;
			this.buttonAdd.DisplayButtonText = "";
			this.buttonAdd.DisplayTextColor = System.Drawing.Color.WhiteSmoke;
			this.buttonAdd.DragAndDrop = false;
			this.buttonAdd.EnableText = false;
			this.buttonAdd.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.buttonAdd.ForeColor = System.Drawing.Color.Transparent;
			this.buttonAdd.Location = new System.Drawing.Point(248, 248);
			this.buttonAdd.Name = "buttonAdd";
			this.buttonAdd.NormalImage = ((System.Drawing.Image)(resources.GetObject("buttonAdd.NormalImage")));
			this.buttonAdd.Size = new System.Drawing.Size(78, 24);
			this.buttonAdd.SizeOfFont = 15;
			this.buttonAdd.TabIndex = 36;
			this.buttonAdd.Tag = "0";
			this.buttonAdd.TextAlignment = System.Drawing.StringAlignment.Center;
			this.buttonAdd.TransparencyEnabled = false;
			this.buttonAdd.TransparentPoint = new System.Drawing.Point(1, 1);
			this.buttonAdd.UseAlphaChannel = false;
			this.buttonAdd.Click += new System.EventHandler(this.buttonAdd_Click);
			// 
			// groupBoxScheduleSettings
			// 
			this.groupBoxScheduleSettings.Controls.Add(this.groupBoxRotate);
			this.groupBoxScheduleSettings.Controls.Add(this.textBoxScheduleTitle);
			this.groupBoxScheduleSettings.Controls.Add(this.datePicker);
			this.groupBoxScheduleSettings.Controls.Add(this.labelScheduleTitle);
			this.groupBoxScheduleSettings.Location = new System.Drawing.Point(8, 8);
			this.groupBoxScheduleSettings.Name = "groupBoxScheduleSettings";
			this.groupBoxScheduleSettings.Size = new System.Drawing.Size(408, 232);
			this.groupBoxScheduleSettings.TabIndex = 37;
			this.groupBoxScheduleSettings.TabStop = false;
			this.groupBoxScheduleSettings.Text = "Schedule Settings";
			// 
			// groupBoxRotate
			// 
			this.groupBoxRotate.Controls.Add(this.radioRotateOnce);
			this.groupBoxRotate.Controls.Add(this.labelRotateOnce);
			this.groupBoxRotate.Controls.Add(this.labelRotateMonthly);
			this.groupBoxRotate.Controls.Add(this.radioRotateMonthly);
			this.groupBoxRotate.Controls.Add(this.radioRotateYearly);
			this.groupBoxRotate.Controls.Add(this.labelRotateYearly);
			this.groupBoxRotate.Location = new System.Drawing.Point(12, 54);
			this.groupBoxRotate.Name = "groupBoxRotate";
			this.groupBoxRotate.Size = new System.Drawing.Size(162, 84);
			this.groupBoxRotate.TabIndex = 39;
			this.groupBoxRotate.TabStop = false;
			this.groupBoxRotate.Text = "Rotate";
			// 
			// radioRotateOnce
			// 
			this.radioRotateOnce.Checked = true;
			this.radioRotateOnce.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.radioRotateOnce.Location = new System.Drawing.Point(8, 63);
			this.radioRotateOnce.Name = "radioRotateOnce";
			this.radioRotateOnce.Size = new System.Drawing.Size(12, 12);
			this.radioRotateOnce.TabIndex = 37;
			this.radioRotateOnce.TabStop = true;
			this.radioRotateOnce.Tag = "";
			this.radioRotateOnce.CheckedChanged += new System.EventHandler(this.radioRotate_CheckedChanged);
			// 
			// labelRotateOnce
			// 
			this.labelRotateOnce.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelRotateOnce.Location = new System.Drawing.Point(24, 63);
			this.labelRotateOnce.Name = "labelRotateOnce";
			this.labelRotateOnce.Size = new System.Drawing.Size(128, 16);
			this.labelRotateOnce.TabIndex = 38;
			this.labelRotateOnce.Text = "None";
			this.labelRotateOnce.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.labelRotateOnce.Click += new System.EventHandler(this.labelRecordType_Click);
			// 
			// labelRotateMonthly
			// 
			this.labelRotateMonthly.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelRotateMonthly.Location = new System.Drawing.Point(24, 39);
			this.labelRotateMonthly.Name = "labelRotateMonthly";
			this.labelRotateMonthly.Size = new System.Drawing.Size(128, 16);
			this.labelRotateMonthly.TabIndex = 5;
			this.labelRotateMonthly.Text = "Month";
			this.labelRotateMonthly.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.labelRotateMonthly.Click += new System.EventHandler(this.labelRecordType_Click);
			// 
			// radioRotateMonthly
			// 
			this.radioRotateMonthly.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.radioRotateMonthly.Location = new System.Drawing.Point(8, 39);
			this.radioRotateMonthly.Name = "radioRotateMonthly";
			this.radioRotateMonthly.Size = new System.Drawing.Size(12, 12);
			this.radioRotateMonthly.TabIndex = 4;
			this.radioRotateMonthly.Tag = "";
			this.radioRotateMonthly.CheckedChanged += new System.EventHandler(this.radioRotate_CheckedChanged);
			// 
			// radioRotateYearly
			// 
			this.radioRotateYearly.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.radioRotateYearly.Location = new System.Drawing.Point(8, 15);
			this.radioRotateYearly.Name = "radioRotateYearly";
			this.radioRotateYearly.Size = new System.Drawing.Size(12, 12);
			this.radioRotateYearly.TabIndex = 2;
			this.radioRotateYearly.Tag = "";
			this.radioRotateYearly.CheckedChanged += new System.EventHandler(this.radioRotate_CheckedChanged);
			// 
			// labelRotateYearly
			// 
			this.labelRotateYearly.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelRotateYearly.Location = new System.Drawing.Point(24, 15);
			this.labelRotateYearly.Name = "labelRotateYearly";
			this.labelRotateYearly.Size = new System.Drawing.Size(128, 16);
			this.labelRotateYearly.TabIndex = 3;
			this.labelRotateYearly.Text = "Year";
			this.labelRotateYearly.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.labelRotateYearly.Click += new System.EventHandler(this.labelRecordType_Click);
			// 
			// textBoxScheduleTitle
			// 
			this.textBoxScheduleTitle.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.textBoxScheduleTitle.Location = new System.Drawing.Point(12, 31);
			this.textBoxScheduleTitle.MaxLength = 11;
			this.textBoxScheduleTitle.Name = "textBoxScheduleTitle";
			this.textBoxScheduleTitle.Size = new System.Drawing.Size(132, 20);
			this.textBoxScheduleTitle.TabIndex = 1;
			this.textBoxScheduleTitle.Text = "";
			// 
			// datePicker
			// 
			this.datePicker.CurrentUICulture = new System.Globalization.CultureInfo("");
			this.datePicker.Location = new System.Drawing.Point(204, 20);
			this.datePicker.Mode = GraphicControls.Controls.Misc.DatePickerCombo.MODE.YEAR_MONTH_DAY;
			this.datePicker.Name = "datePicker";
			this.datePicker.Size = new System.Drawing.Size(132, 120);
			this.datePicker.TabIndex = 6;
			// 
			// labelScheduleTitle
			// 
			this.labelScheduleTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.labelScheduleTitle.Location = new System.Drawing.Point(12, 15);
			this.labelScheduleTitle.Name = "labelScheduleTitle";
			this.labelScheduleTitle.Size = new System.Drawing.Size(112, 23);
			this.labelScheduleTitle.TabIndex = 0;
			this.labelScheduleTitle.Text = "Title:";
			// 
			// AddCustomSchedule
			// 
			this.AcceptButton = this.buttonAdd;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.buttonClose;
			this.ClientSize = new System.Drawing.Size(426, 280);
			this.Controls.Add(this.groupBoxScheduleSettings);
			this.Controls.Add(this.buttonAdd);
			this.Controls.Add(this.buttonClose);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.Name = "AddCustomSchedule";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Add Custom Schedule";
			this.groupBoxScheduleSettings.ResumeLayout(false);
			this.groupBoxRotate.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#region Public Method
		[Browsable(false)]
		public System.Globalization.CultureInfo CurrentUICulture 
		{ 
			get {return this.cultureInfo;} 
			set 
			{
				// Cultures are compared by Name only, with a case-sensitive invariant comparison;
				// a null value throws here on value.Name.
				if (String.Compare(this.cultureInfo.Name, value.Name, false, System.Globalization.CultureInfo.InvariantCulture) != 0)
				{
					this.cultureInfo = value;
					// The dialog's own resources reload first, then the date picker gets the same
					// culture.
					ApplyCurrentUICulture();
					this.datePicker.CurrentUICulture = this.cultureInfo;
				}
			}
		}

		/// <summary>
		/// Each button gets four images (normal, over, pressed, disabled). The rotate labels read
		/// keys named after checkboxes, even though the controls are labels beside radio buttons.
		/// </summary>
		public void ApplyCurrentUICulture()
		{
			//
			// BMP pictures area
			//
			this.buttonAdd.NormalImage = Utils.ResourceHelper.LoadBitmap(this.resourceAssembly, this.graphicResourceSharedFileName, "add1.png", CurrentUICulture);
			this.buttonAdd.OverImage = Utils.ResourceHelper.LoadBitmap(this.resourceAssembly, this.graphicResourceSharedFileName, "add2.png", CurrentUICulture);
			this.buttonAdd.PressedImage = Utils.ResourceHelper.LoadBitmap(this.resourceAssembly, this.graphicResourceSharedFileName, "add3.png", CurrentUICulture);
			this.buttonAdd.DisabledImage = Utils.ResourceHelper.LoadBitmap(this.resourceAssembly, this.graphicResourceSharedFileName, "add4.png", CurrentUICulture);
			
			this.buttonClose.NormalImage = Utils.ResourceHelper.LoadBitmap(this.resourceAssembly, this.graphicResourceSharedFileName, "close_sub1.png", CurrentUICulture);
			this.buttonClose.OverImage = Utils.ResourceHelper.LoadBitmap(this.resourceAssembly, this.graphicResourceSharedFileName, "close_sub2.png", CurrentUICulture);
			this.buttonClose.PressedImage = Utils.ResourceHelper.LoadBitmap(this.resourceAssembly, this.graphicResourceSharedFileName, "close_sub3.png", CurrentUICulture);
			this.buttonClose.DisabledImage = Utils.ResourceHelper.LoadBitmap(this.resourceAssembly, this.graphicResourceSharedFileName, "close_sub4.png", CurrentUICulture);

			this.Text = Utils.ResourceHelper.LoadString(this.resourceAssembly, this.stringResourceFileName, "strAddCustomScheduleDlg", CurrentUICulture);
			this.groupBoxScheduleSettings.Text = Utils.ResourceHelper.LoadString(this.resourceAssembly, this.stringResourceFileName, "groupBoxScheduleSettings", CurrentUICulture);
			this.labelScheduleTitle.Text = Utils.ResourceHelper.LoadString(this.resourceAssembly, this.stringResourceFileName, "labelScheduleTitle", CurrentUICulture);
			this.groupBoxRotate.Text = Utils.ResourceHelper.LoadString(this.resourceAssembly, this.stringResourceFileName, "groupBoxRotate", CurrentUICulture);
			this.labelRotateYearly.Text = Utils.ResourceHelper.LoadString(this.resourceAssembly, this.stringResourceFileName, "checkBoxRotateYearly", CurrentUICulture);
			this.labelRotateMonthly.Text = Utils.ResourceHelper.LoadString(this.resourceAssembly, this.stringResourceFileName, "checkBoxRotateMonthly", CurrentUICulture);
			this.labelRotateOnce.Text = Utils.ResourceHelper.LoadString(this.resourceAssembly, this.stringResourceFileName, "checkBoxRotateOnce", CurrentUICulture);

			// These message texts are read only by buttonAdd_Click.
			this.strScheduleTitleMsg = Utils.ResourceHelper.LoadString(this.resourceAssembly, this.stringResourceFileName, "msgTitleSchedule", CurrentUICulture);
			this.strScheduleTitleMsgTitle = Utils.ResourceHelper.LoadString(this.resourceAssembly, this.stringResourceFileName, "msgTitleScheduleTitle", CurrentUICulture);
			this.strDuplicateScheduleMsg = Utils.ResourceHelper.LoadString(this.resourceAssembly, this.stringResourceFileName, "msgDuplicateSchedule", CurrentUICulture);
			this.strDuplicateDateScheduleMsg = Utils.ResourceHelper.LoadString(this.resourceAssembly, this.stringResourceFileName, "msgDuplicateDateSchedule", CurrentUICulture);
			this.strDuplicateScheduleMsgTitle = Utils.ResourceHelper.LoadString(this.resourceAssembly, this.stringResourceFileName, "msgDuplicateScheduleTitle", CurrentUICulture);
		}
		
		
		#endregion

		#region Private Method
		/// <summary>
		/// Validates the title, maps the checked radio to a rotation type, asks the schedule for a
		/// clash code, then adds. The dialog stays open afterwards because buttonAdd sets no
		/// DialogResult.
		/// </summary>
		private void buttonAdd_Click(object sender, System.EventArgs e)
		{
			// Check if Title is not empty
			if(String.Compare(textBoxScheduleTitle.Text, string.Empty, false, System.Globalization.CultureInfo.InvariantCulture) == 0)
			{
				MessageBox.Show(this, strScheduleTitleMsg, strScheduleTitleMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);

				// return from this method
				return;
			}

			// Init to none
			RECORD_ROTATION_TYPE recordType = RECORD_ROTATION_TYPE.NONE;

			// Set the record type
			if(this.radioRotateMonthly.Checked) recordType = RECORD_ROTATION_TYPE.MONTHLY;
			else if(this.radioRotateYearly.Checked) recordType = RECORD_ROTATION_TYPE.YEARLY;

			// Following line checks if the schedule title and the date is duplicated or not
			// and return values will be differentiated accordingly
			switch(schedule.IsDayScheduleExist(schedule.ActiveChannel,
				new DayRecordSchedule(textBoxScheduleTitle.Text,
				datePicker.Date, recordType, schedule.TimeZone)))
			{
				// Each rejection returns without adding, and the typed title is kept so the user
				// can edit it.
				case -1: // if the returned value is -1 
						 // then the schedule and the date is duplicated here
					MessageBox.Show(this, strDuplicateScheduleMsg, strDuplicateScheduleMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
					return;

				case 1: // if the returned value is 1 
						// then only the date is duplicated here
					MessageBox.Show(this, strDuplicateDateScheduleMsg, strDuplicateScheduleMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
					return;

				// Any code other than -1 or 1 falls through to the add.
				case 0: // otherwise there is no problem and the value can be created
				default:
					// A second DayRecordSchedule is built from the same title, date, rotation and
					// time zone. A false result reuses the duplicate-schedule message.
					if(schedule.AddDaySchedule(schedule.ActiveChannel,
						new DayRecordSchedule(textBoxScheduleTitle.Text,
						datePicker.Date, recordType, schedule.TimeZone), true) == false)
					{
						MessageBox.Show(this, strDuplicateScheduleMsg, strDuplicateScheduleMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
						return;
					}
					else
					{
						// Clearing the title on success means pressing Enter again is stopped by
						// the empty-title check, not by a duplicate add.
						textBoxScheduleTitle.Text = string.Empty;
					}
					break;
			}
		}

		/// <summary>
		/// The radio buttons are only 12×12, so their labels act as larger click targets. Setting
		/// Checked raises CheckedChanged, so radioRotate_CheckedChanged then sets the picker mode.
		/// </summary>
		private void labelRecordType_Click(object sender, System.EventArgs e)
		{
			// if sender is this label then make radio check box checked
			if(sender == this.labelRotateMonthly) radioRotateMonthly.Checked = true;

			// if sender is this label then make radio check box checked
			if(sender == this.labelRotateYearly) radioRotateYearly.Checked = true;
			
			// if sender is this label then make radio check box checked
			if(sender == this.labelRotateOnce) radioRotateOnce.Checked = true;
		}

		/// <summary>
		/// Runs for each radio that changes state, including the one being unchecked, which matches
		/// no branch. Example: clicking the Month label checks radioRotateMonthly, which unchecks
		/// the other two and sets the picker to DAY only. Yearly needs MONTH_DAY, and no rotation
		/// needs the full YEAR_MONTH_DAY.
		/// </summary>
		private void radioRotate_CheckedChanged(object sender, System.EventArgs e)
		{
			RadioButton radioButton = (RadioButton)sender;

            if (radioButton == this.radioRotateYearly && radioButton.Checked == true)
            {
				// Unchecking the others raises their CheckedChanged events with Checked false, so
				// this handler does not run any branch again.
				this.radioRotateMonthly.Checked = false;
				this.radioRotateOnce.Checked = false;
				this.datePicker.Mode = DatePickerCombo.MODE.MONTH_DAY;
			}
			else if (radioButton == this.radioRotateMonthly && radioButton.Checked == true)
			{
				this.radioRotateYearly.Checked = false;
				this.radioRotateOnce.Checked = false;
				this.datePicker.Mode = DatePickerCombo.MODE.DAY;
            }
            else if (radioButton == this.radioRotateOnce && radioButton.Checked == true)
            {
				this.radioRotateYearly.Checked = false;
				this.radioRotateMonthly.Checked = false;
				this.datePicker.Mode = DatePickerCombo.MODE.YEAR_MONTH_DAY;
			}
		}
		#endregion
	}
}
