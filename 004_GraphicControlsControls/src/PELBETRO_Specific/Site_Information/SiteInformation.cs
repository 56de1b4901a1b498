/*
 * Shows a recorder's site and display information in a single column of controls and returns the
 * user's edits through string, date and flag properties. LoadSettings converts the settings'
 * byte-array fields to text through those properties, fills the language list with only the
 * recorder's own language, then stores the settings as the baseline and clears HasChanged. Layout
 * is computed top to bottom: each row moves a running y value down, so inserting a control shifts
 * everything after it. GetLanguageSetup falls back to the language kept by LoadSettings when the
 * list has no selection.
 */
#region using

using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

using CSEnvironment;
using CPPWrapper;
using GraphicControls.Controls.PELBETRO_Specific.Parent;
using GraphicControls.Controls.PELBETRO_Specific.Setup_Page_Interface;
using GraphicControls.Controls.PELBETRO_Specific.Globalization_Interface;
using GraphicControls.Controls.PELBETRO_Specific.Video_Display;

#endregion using

namespace GraphicControls.Controls.PELBETRO_Specific.Site_Information
{
	/// <summary>
	/// Setup page. The recorder's settings (the CPPWrapper settings object) are shown with
	/// LoadSettings; the main window reads the controls back for Save.
	/// </summary>
	public class SiteInformation : SetupPage
	{
		#region Controls

		private System.Windows.Forms.Label labelSiteInfoName;
		private System.Windows.Forms.TextBox textBoxUserName;
		private System.Windows.Forms.TextBox textBoxVersion;
		private System.Windows.Forms.TextBox textBoxID;
		private System.Windows.Forms.TextBox textBoxPACID;
		private System.Windows.Forms.TextBox textBoxIP;
		private System.Windows.Forms.TextBox textBoxServerName;
		private System.Windows.Forms.TextBox textBoxLocation;
		private System.Windows.Forms.TextBox textBoxModel;
		private System.Windows.Forms.TextBox textBoxDistributor;
		private System.Windows.Forms.DateTimePicker dateTimePickerSaleDate;
		private System.Windows.Forms.TextBox textBoxNote;
		private System.Windows.Forms.TextBox textBoxMACAddress;
		private System.Windows.Forms.TextBox textBoxComputerName;
		private System.Windows.Forms.CheckBox checkBoxDisplayServerInfo;
		private System.Windows.Forms.ComboBox comboBoxLanguage;

		#endregion

		#region Start/End

		/// <summary>
		/// InitializeComponent runs before the settings tracker is created, so the controls the
		/// tracker is hooked to already exist.
		/// </summary>
		public SiteInformation()
		{
			InitializeComponent();
			this.lastSettings = new SetupPageLastSettings(this);
			this.lastSettings.HookParentControlsChangedEvent();
		}

		/// <summary>
		/// Rows are stacked with a running y. The label sits at y 8 and the eleven text boxes start
		/// at 32, each 26 px lower, so the date picker lands at 32 + 11 × 26 = 318. The note box is
		/// placed at 344 and is 80 px tall, so y gets an extra 60 to put the check box at 430 and
		/// the language list at 456.
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			this.labelSiteInfoName = new System.Windows.Forms.Label();
			this.labelSiteInfoName.Location = new Point(8, 8);
			this.labelSiteInfoName.Size = new Size(400, 16);
			this.Controls.Add(this.labelSiteInfoName);

			int y = 32;
			this.textBoxUserName		= AddTextBox("textBoxUserName", ref y);
			this.textBoxVersion			= AddTextBox("textBoxVersion", ref y);
			this.textBoxID				= AddTextBox("textBoxID", ref y);
			this.textBoxPACID			= AddTextBox("textBoxPACID", ref y);
			this.textBoxIP				= AddTextBox("textBoxIP", ref y);
			this.textBoxServerName		= AddTextBox("textBoxServerName", ref y);
			this.textBoxLocation		= AddTextBox("textBoxLocation", ref y);
			this.textBoxModel			= AddTextBox("textBoxModel", ref y);
			this.textBoxDistributor		= AddTextBox("textBoxDistributor", ref y);
			this.textBoxMACAddress		= AddTextBox("textBoxMACAddress", ref y);
			this.textBoxComputerName	= AddTextBox("textBoxComputerName", ref y);
			this.textBoxComputerName.ReadOnly = true;

			this.dateTimePickerSaleDate = new System.Windows.Forms.DateTimePicker();
			this.dateTimePickerSaleDate.Name = "dateTimePickerSaleDate";
			this.dateTimePickerSaleDate.Format = DateTimePickerFormat.Short;
			this.dateTimePickerSaleDate.Location = new Point(160, y);
			this.dateTimePickerSaleDate.Size = new Size(240, 20);
			this.Controls.Add(this.dateTimePickerSaleDate);
			y += 26;

			this.textBoxNote = AddTextBox("textBoxNote", ref y);
			this.textBoxNote.Multiline = true;
			this.textBoxNote.Size = new Size(400, 80);
			y += 60;

			this.checkBoxDisplayServerInfo = new System.Windows.Forms.CheckBox();
			this.checkBoxDisplayServerInfo.Name = "checkBoxDisplayServerInfo";
			this.checkBoxDisplayServerInfo.Location = new Point(160, y);
			this.checkBoxDisplayServerInfo.Size = new Size(240, 20);
			this.Controls.Add(this.checkBoxDisplayServerInfo);
			y += 26;

			this.comboBoxLanguage = new System.Windows.Forms.ComboBox();
			this.comboBoxLanguage.Name = "comboBoxLanguage";
			this.comboBoxLanguage.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboBoxLanguage.Location = new Point(160, y);
			this.comboBoxLanguage.Size = new Size(240, 20);
			this.Controls.Add(this.comboBoxLanguage);

			this.Name = "siteInformation";
			this.Size = new Size(824, 560);
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Places a 240 px box at x 160 on the current row and moves _y down 26 px for the next
		/// caller, for example from 32 to 58.
		/// </summary>
		private System.Windows.Forms.TextBox AddTextBox(string _name, ref int _y)
		{
			System.Windows.Forms.TextBox textBox = new System.Windows.Forms.TextBox();
			textBox.Name = _name;
			textBox.Location = new Point(160, _y);
			textBox.Size = new Size(240, 20);
			this.Controls.Add(textBox);
			_y += 26;
			return textBox;
		}

		#endregion

		#region Site information

		public string SiteInfoName
		{
			get { return this.labelSiteInfoName.Text; }
			set { this.labelSiteInfoName.Text = value; }
		}

		public string SiteUserName		{ get { return this.textBoxUserName.Text; } set { this.textBoxUserName.Text = value; } }
		public string SiteVersion		{ get { return this.textBoxVersion.Text; } set { this.textBoxVersion.Text = value; } }
		public string SiteID			{ get { return this.textBoxID.Text; } set { this.textBoxID.Text = value; } }
		/// <summary>
		/// Unlike the other setters, this one turns a null value into an empty string before it
		/// reaches the box.
		/// </summary>
		public string PACID				{ get { return this.textBoxPACID.Text; } set { this.textBoxPACID.Text = (value == null) ? string.Empty : value; } }
		public string SiteIP			{ get { return this.textBoxIP.Text; } set { this.textBoxIP.Text = value; } }
		public string SiteServerName	{ get { return this.textBoxServerName.Text; } set { this.textBoxServerName.Text = value; } }
		public string SiteLocation		{ get { return this.textBoxLocation.Text; } set { this.textBoxLocation.Text = value; } }
		public string SiteModel			{ get { return this.textBoxModel.Text; } set { this.textBoxModel.Text = value; } }
		public string SiteDistributor	{ get { return this.textBoxDistributor.Text; } set { this.textBoxDistributor.Text = value; } }
		public string SiteNote			{ get { return this.textBoxNote.Text; } set { this.textBoxNote.Text = value; } }
		public string MACAddress		{ get { return this.textBoxMACAddress.Text; } set { this.textBoxMACAddress.Text = value; } }

		/// <summary>
		/// The name of the computer the recorder runs on; it is shown, not edited.
		/// </summary>
		public string SystemComputerName
		{
			get { return this.textBoxComputerName.Text; }
			set { this.textBoxComputerName.Text = value; }
		}

		/// <summary>
		/// A recorder that has no sale date holds 0/0/0; the picker then shows its minimum date,
		/// which Save sends back as 0/0/0.
		/// </summary>
		public DateTime DateSale
		{
			// Date drops the picker's time of day, so callers always get midnight of the chosen
			// day.
			get { return this.dateTimePickerSaleDate.Value.Date; }
			set
			{
				// Dates earlier than the picker's minimum are raised to that minimum, because the
				// picker cannot hold them.
				if (value < this.dateTimePickerSaleDate.MinDate)
					value = this.dateTimePickerSaleDate.MinDate;
				this.dateTimePickerSaleDate.Value = value;
			}
		}

		public bool IsDisplayServerInfoInLiveMode
		{
			get { return this.checkBoxDisplayServerInfo.Checked; }
			set { this.checkBoxDisplayServerInfo.Checked = value; }
		}

		/// <summary>
		/// The server ID is typed by the user only where the page allows it.
		/// </summary>
		public bool EnableServerID
		{
			get { return !this.textBoxID.ReadOnly; }
			set { this.textBoxID.ReadOnly = !value; }
		}

		public void SetReadOnlySaleDate(bool _readOnly)
		{
			this.dateTimePickerSaleDate.Enabled = !_readOnly;
		}

		/// <summary>
		/// Hides the fields that only the recorder itself can change (PAC id and MAC address).
		/// </summary>
		public void InvisibleControl()
		{
			this.textBoxPACID.Visible = false;
			this.textBoxMACAddress.Visible = false;
		}

		public void VisibleDisplayCheckbox()
		{
			this.checkBoxDisplayServerInfo.Visible = true;
		}

		/// <summary>
		/// The language chosen on the page; the recorder's own language when none is chosen.
		/// </summary>
		public LanguageSetup GetLanguageSetup()
		{
			// With nothing selected, for example after loading a recorder with no language, the
			// page falls back to the language string kept by LoadSettings.
			if (this.comboBoxLanguage.SelectedItem == null)
				return new LanguageSetup(this.language);
			return new LanguageSetup((string)this.comboBoxLanguage.SelectedItem);
		}

		/// <summary>
		/// The recorder's language as loaded, used as the fallback in GetLanguageSetup.
		/// </summary>
		private string language = string.Empty;

		#endregion

		#region Load

		/// <summary>
		/// Shows the recorder's site and display settings in the controls and keeps them as the
		/// baseline Save compares against.
		/// </summary>
		public void LoadSettings(CSSiteSetupInfo _settings)
		{
			// Every text field passes through StringUtils.CopySbyteArrayToString, which turns the
			// recorder's sbyte arrays into strings.
			CSSiteInfo site = _settings.csSiteInfo;
			this.SiteUserName		= StringUtils.CopySbyteArrayToString(site.user_name);
			this.SiteVersion		= StringUtils.CopySbyteArrayToString(site.version);
			this.SiteID				= StringUtils.CopySbyteArrayToString(site.id);
			this.PACID				= StringUtils.CopySbyteArrayToString(site.pacId);
			this.SiteIP				= StringUtils.CopySbyteArrayToString(site.ip);
			this.SiteServerName		= StringUtils.CopySbyteArrayToString(site.servername);
			this.SiteLocation		= StringUtils.CopySbyteArrayToString(site.location);
			this.SiteModel			= StringUtils.CopySbyteArrayToString(site.model);
			this.SiteDistributor	= StringUtils.CopySbyteArrayToString(site.distributor);
			this.SiteNote			= StringUtils.CopySbyteArrayToString(site.note);
			// Only a year after 1970 counts as a real sale date. A stored 0/0/0 has year 0 and
			// shows the picker's minimum instead.
			if (site.nYear > 1970)
				this.DateSale = new DateTime(site.nYear, site.nMonth, site.nDay);
			else
				this.DateSale = this.dateTimePickerSaleDate.MinDate;

			CSDisplayInfo display = _settings.csDisplayInfo;
			this.IsDisplayServerInfoInLiveMode	= display.displayIDnLocation;
			this.MACAddress						= StringUtils.CopySbyteArrayToString(display.MACAddress);
			this.language						= StringUtils.CopySbyteArrayToString(display.language);
			// The list is rebuilt from scratch on every load, so it never holds more than the one
			// loaded language.
			this.comboBoxLanguage.Items.Clear();
			if (this.language.Length > 0)
			{
				this.comboBoxLanguage.Items.Add(this.language);
				this.comboBoxLanguage.SelectedIndex = 0;
			}

			// Stored last, after every control has been filled, so the newly shown values are the
			// baseline and count as unchanged.
			this.LastLoadedOrSavedSettings = _settings;
			this.HasChanged = false;
		}

		#endregion

		/// <summary>
		/// Records which product variant the connected recorder is.
		/// </summary>
		public void SetServerTypeInfo(bool _isRealDataCaptureVersion, bool _isLiteVersion, bool _isULVersion)
		{
			// Only stores the three variant flags; nothing on this page reads them here.
			this.isRealDataCaptureVersion = _isRealDataCaptureVersion;
			this.isLiteVersion = _isLiteVersion;
			this.isULVersion = _isULVersion;
		}
	}
}
