/*
 * Lets the user pick where a dump goes and edit that destination's settings: a folder or file
 * path, a number of CD/DVD copies, or an e-mail address. InitExportDestination fills the combo box
 * with Local, CD/DVD and, if e-mail backup is enabled, E-Mail; each item's Tag is an
 * ExportDestination wrapper. Picking an item selects the matching tab page, and a tab change
 * raises DumpDestinationEvent with the combo's destination. ApplyCurrentUICulture loads localized
 * texts and rebuilds the combo, while the ExportFormat setter rebuilds it and rewrites the local
 * path's extension. The browse button reaches the save dialog through a worker thread that
 * marshals back to the UI thread, and every message-box or dialog title is recorded so
 * DestroyAllSubWindow can unload it later.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Threading;
using System.Collections;
using System.IO;
using System.Globalization;
using System.Resources;
using System.Reflection;
using Resources;
using GraphicControls.Controls;
using GraphicControls;
using GraphicControls.Utils;
using GraphicControls.Controls.Buttons;
using GraphicControls.Controls.ComboBoxes;
using GraphicControls.Controls.PELBETRO_Specific;
using GraphicControls.Controls.PELBETRO_Specific.Parent;
using GraphicControls.Controls.PELBETRO_Specific.Globalization_Interface;
using GraphicControls.Controls.Misc;
using GraphicControls.Controls.Sliders;
using GraphicControls.Controls.TabControls;
using GraphicControls.Controls.TextBoxes;

namespace GraphicControls.Controls.PELBETRO_Specific.Dump_Form {
	/// <summary>
	/// ToolboxItem(false) keeps this control out of the designer toolbox; it is only created in
	/// code by its owning form.
	/// </summary>
	[ToolboxItem(false)]
	internal class DumpExportDestination : ParentUserControl, GlobalizationInterface {
		/// <summary>
		/// Starts as the invariant culture; the CurrentUICulture setter reloads texts only when the
		/// new culture's name differs from this one.
		/// </summary>
		System.Globalization.CultureInfo	cultureInfo	=	System.Globalization.CultureInfo.InvariantCulture;
		// Assembly
		System.Reflection.Assembly	resourceAssembly	=	Resources.ResourcesInterface.Assembly;
		// FileName
		readonly string				graphicResourceFileName	=	"Resources.Resources.Main_Panel.Search_Mode.SearchMode";
		/// <summary>
		/// Base name of the resource set that every LoadString call in this class reads from.
		/// </summary>
		readonly string				stringResourceFileName	=	"Resources.Resources.Main_Panel.Search_Mode.Dump_Form.DumpForm";

		/// <summary>
		/// Validation texts stay empty until ApplyCurrentUICulture fills them, so a message box
		/// shown before that point has empty text and caption.
		/// </summary>
		string strLocalDestinationValidationDirMsg	=	string.Empty;
		string strLocalDestinationValidationDirTitle	=	string.Empty;
		string strLocalDestinationValidationFileMsg	=	string.Empty;
		string strLocalDestinationValidationFileTitle	=	string.Empty;
		string strRemoteDestinationValidationMsg	=	string.Empty;
		string strRemoteDestinationValidationTitle	=	string.Empty;
		string strEMailDestinationValidationMsg		=	string.Empty;
		string strEMailDestinationValidationTitle	=	string.Empty;

		/// <summary>
		/// Cached label texts that the ExportFormat setter swaps in without another resource
		/// lookup.
		/// </summary>
		string strDestinationLocalDir	=	string.Empty;
		string strDestinationLocalFile	=	string.Empty;

		bool raiseComboBoxSelectedChangedEvent = true;

		// Sub-window
		ArrayList vctSubWindow	=	new ArrayList();
		/// <summary>
		/// Decides whether InitExportDestination adds the E_MAIL item; it starts true, so e-mail is
		/// offered by default.
		/// </summary>
		bool			bEnableEmailBackup	=	true;

		#region Constructor and Destructor Area ===================================
		public DumpExportDestination() {
			// This call is required by the Windows Form Designer.
			InitializeComponent();

			// Default path set after InitializeComponent. The designer disables this text box, so
			// the browse dialog or code is what changes it.
			textBoxDestinationLocal.Text				=	@"D:\i3dvr Backup\Backup";
			// Subscribed here rather than in the designer code; the handler forwards the combo's
			// current destination to DumpDestinationEvent subscribers.
			tabControlDestinationParameters.SelectionChanged	+=	new System.EventHandler(tabControlDestinationParameters_SelectionChanged);
			// The worker thread started by the browse button calls Invoke on this delegate, so the
			// dialog opens on the UI thread.
			ShowDialogHandler	=	new ShowDialogEventDelegate(ShowSaveFileDialog);

		}
		
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			// Designer components are released only on an explicit Dispose, not during
			// finalization.
			if( disposing ) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion ==============================
		/// <summary>
		/// The designer gives the combo box and browse button an explicit SystemColors.Control back
		/// color, so they would not follow the parent's color; this setter pushes the new color to
		/// both.
		/// </summary>
		public override Color BackColor { 
			get { return base.BackColor;}
			set {
				base.BackColor							=	value;
				comboBoxExportDestination.BackColor		=	value;
				buttonDestinationLocalPath.BackColor	=	value;
			}
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.comboBoxExportDestination = new GraphicControls.Controls.ComboBoxes.ComboBoxFlat.ComboBox();
			this.labelDestination = new System.Windows.Forms.Label();
			this.labelDestinationLocal = new System.Windows.Forms.Label();
			this.textBoxDestinationLocal = new GraphicControls.Controls.TextBoxes.TextBoxAlphanumeric();
			this.buttonDestinationLocalPath = new System.Windows.Forms.Button();
			this.tabControlDestinationParameters = new GraphicControls.Controls.TabControls.TabControl();
			this.tabPageDestiantionLocal = new GraphicControls.Controls.TabControls.TabPage();
			this.tabPageDestinationRemote = new GraphicControls.Controls.TabControls.TabPage();
			this.labelDestinationRemote = new System.Windows.Forms.Label();
			this.textBoxDestinationRemote = new GraphicControls.Controls.TextBoxes.TextBoxAlphanumeric();
			this.tabPageDestinationCD = new GraphicControls.Controls.TabControls.TabPage();
			this.numericUpDownNumberOfCopies = new GraphicControls.Controls.Misc.NumericUpDown();
			this.labelDestinationCD = new System.Windows.Forms.Label();
			this.tabPageDestinationEMail = new GraphicControls.Controls.TabControls.TabPage();
			this.textBoxDestiantionEMail = new GraphicControls.Controls.TextBoxes.TextBoxAlphanumeric();
			this.labelDestinationEMail = new System.Windows.Forms.Label();
			this.tabControlDestinationParameters.SuspendLayout();
			this.tabPageDestiantionLocal.SuspendLayout();
			this.tabPageDestinationRemote.SuspendLayout();
			this.tabPageDestinationCD.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownNumberOfCopies)).BeginInit();
			this.tabPageDestinationEMail.SuspendLayout();
			this.SuspendLayout();
			// 
			// comboBoxExportDestination
			// 
			this.comboBoxExportDestination.BackColor = System.Drawing.SystemColors.Control;
			this.comboBoxExportDestination.DropDownWidth = 108;
			this.comboBoxExportDestination.Location = new System.Drawing.Point(0, 16);
			this.comboBoxExportDestination.Name = "comboBoxExportDestination";
			this.comboBoxExportDestination.SelectedIndex = -1;
			this.comboBoxExportDestination.SelectedItem = null;
			this.comboBoxExportDestination.Size = new System.Drawing.Size(108, 20);
			this.comboBoxExportDestination.TabIndex = 88;
			this.comboBoxExportDestination.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
			this.comboBoxExportDestination.VisibleItemsNumber = 10;
			this.comboBoxExportDestination.SelectedIndexChanged += new System.EventHandler(this.comboBoxExportDestination_SelectedIndexChanged);
			// 
			// labelDestination
			// 
			this.labelDestination.BackColor = System.Drawing.Color.Silver;
			this.labelDestination.Location = new System.Drawing.Point(0, 0);
			this.labelDestination.Name = "labelDestination";
			this.labelDestination.Size = new System.Drawing.Size(104, 16);
			this.labelDestination.TabIndex = 92;
			this.labelDestination.Text = "Destination:";
			// 
			// labelDestinationLocal
			// 
			this.labelDestinationLocal.Location = new System.Drawing.Point(0, 0);
			this.labelDestinationLocal.Name = "labelDestinationLocal";
			this.labelDestinationLocal.Size = new System.Drawing.Size(128, 16);
			this.labelDestinationLocal.TabIndex = 94;
			this.labelDestinationLocal.Text = "Path:";
			// 
			// textBoxDestinationLocal
			// 
			this.textBoxDestinationLocal.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.textBoxDestinationLocal.AutoSize = false;
			this.textBoxDestinationLocal.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.textBoxDestinationLocal.Enabled = false;
			this.textBoxDestinationLocal.Flags = 0;
			this.textBoxDestinationLocal.InvalidChars = new char[] {
        '%',
        '*',
        '"',
        '+',
        '?',
        '>',
        '<',
        '`',
        '|',
        '/'};
			this.textBoxDestinationLocal.Location = new System.Drawing.Point(0, 16);
			this.textBoxDestinationLocal.MaxLength = 200;
			this.textBoxDestinationLocal.Name = "textBoxDestinationLocal";
			this.textBoxDestinationLocal.Size = new System.Drawing.Size(220, 20);
			this.textBoxDestinationLocal.TabIndex = 93;
			this.textBoxDestinationLocal.Validating += new System.ComponentModel.CancelEventHandler(this.textBoxDestinationLocal_Validating);
			// 
			// buttonDestinationLocalPath
			// 
			this.buttonDestinationLocalPath.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonDestinationLocalPath.BackColor = System.Drawing.SystemColors.Control;
			this.buttonDestinationLocalPath.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonDestinationLocalPath.Location = new System.Drawing.Point(220, 16);
			this.buttonDestinationLocalPath.Name = "buttonDestinationLocalPath";
			this.buttonDestinationLocalPath.Size = new System.Drawing.Size(28, 20);
			this.buttonDestinationLocalPath.TabIndex = 95;
			this.buttonDestinationLocalPath.Text = "...";
			this.buttonDestinationLocalPath.Click += new System.EventHandler(this.buttonDestinationLocalPath_Click);
			// 
			// tabControlDestinationParameters
			// 
			this.tabControlDestinationParameters.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.tabControlDestinationParameters.BackColor = System.Drawing.Color.Silver;
			this.tabControlDestinationParameters.IDEPixelArea = true;
			this.tabControlDestinationParameters.Location = new System.Drawing.Point(112, 0);
			this.tabControlDestinationParameters.Name = "tabControlDestinationParameters";
			this.tabControlDestinationParameters.SelectedIndex = 0;
			this.tabControlDestinationParameters.SelectedTab = this.tabPageDestiantionLocal;
			this.tabControlDestinationParameters.Size = new System.Drawing.Size(248, 64);
			this.tabControlDestinationParameters.TabIndex = 96;
			this.tabControlDestinationParameters.TabPages.AddRange(new GraphicControls.Controls.TabControls.TabPage[] {
                                                                                      this.tabPageDestiantionLocal,
                                                                                      this.tabPageDestinationRemote,
                                                                                      this.tabPageDestinationCD,
                                                                                      this.tabPageDestinationEMail});
			// 
			// tabPageDestiantionLocal
			// 
			this.tabPageDestiantionLocal.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.tabPageDestiantionLocal.BackColor = System.Drawing.Color.Silver;
			this.tabPageDestiantionLocal.Controls.Add(this.labelDestinationLocal);
			this.tabPageDestiantionLocal.Controls.Add(this.textBoxDestinationLocal);
			this.tabPageDestiantionLocal.Controls.Add(this.buttonDestinationLocalPath);
			this.tabPageDestiantionLocal.Location = new System.Drawing.Point(0, 0);
			this.tabPageDestiantionLocal.Name = "tabPageDestiantionLocal";
			this.tabPageDestiantionLocal.Size = new System.Drawing.Size(248, 39);
			this.tabPageDestiantionLocal.TabIndex = 0;
			this.tabPageDestiantionLocal.Title = "Local";
			// 
			// tabPageDestinationRemote
			// 
			this.tabPageDestinationRemote.BackColor = System.Drawing.Color.Silver;
			this.tabPageDestinationRemote.Controls.Add(this.labelDestinationRemote);
			this.tabPageDestinationRemote.Controls.Add(this.textBoxDestinationRemote);
			this.tabPageDestinationRemote.Location = new System.Drawing.Point(0, 0);
			this.tabPageDestinationRemote.Name = "tabPageDestinationRemote";
			this.tabPageDestinationRemote.Selected = false;
			this.tabPageDestinationRemote.Size = new System.Drawing.Size(248, 39);
			this.tabPageDestinationRemote.TabIndex = 1;
			this.tabPageDestinationRemote.Title = "Remote";
			// 
			// labelDestinationRemote
			// 
			this.labelDestinationRemote.Location = new System.Drawing.Point(0, 0);
			this.labelDestinationRemote.Name = "labelDestinationRemote";
			this.labelDestinationRemote.Size = new System.Drawing.Size(128, 16);
			this.labelDestinationRemote.TabIndex = 99;
			this.labelDestinationRemote.Text = "Ip Address:";
			// 
			// textBoxDestinationRemote
			// 
			this.textBoxDestinationRemote.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.textBoxDestinationRemote.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.textBoxDestinationRemote.Flags = 0;
			this.textBoxDestinationRemote.InvalidChars = new char[] {
        '%',
        '*',
        '"',
        '+',
        '?',
        '>',
        '<',
        '`',
        '|',
        '/'};
			this.textBoxDestinationRemote.Location = new System.Drawing.Point(0, 16);
			this.textBoxDestinationRemote.MaxLength = 64;
			this.textBoxDestinationRemote.Name = "textBoxDestinationRemote";
			this.textBoxDestinationRemote.Size = new System.Drawing.Size(248, 20);
			this.textBoxDestinationRemote.TabIndex = 98;
			this.textBoxDestinationRemote.Validating += new System.ComponentModel.CancelEventHandler(this.textBoxDestinationRemote_Validating);
			// 
			// tabPageDestinationCD
			// 
			this.tabPageDestinationCD.BackColor = System.Drawing.Color.Silver;
			this.tabPageDestinationCD.Controls.Add(this.numericUpDownNumberOfCopies);
			this.tabPageDestinationCD.Controls.Add(this.labelDestinationCD);
			this.tabPageDestinationCD.Location = new System.Drawing.Point(0, 0);
			this.tabPageDestinationCD.Name = "tabPageDestinationCD";
			this.tabPageDestinationCD.Selected = false;
			this.tabPageDestinationCD.Size = new System.Drawing.Size(248, 39);
			this.tabPageDestinationCD.TabIndex = 2;
			this.tabPageDestinationCD.Title = "CD/DVD";
			// 
			// numericUpDownNumberOfCopies
			// 
			this.numericUpDownNumberOfCopies.Location = new System.Drawing.Point(0, 16);
			this.numericUpDownNumberOfCopies.Minimum = new System.Decimal(new int[] {
                                                                                  1,
                                                                                  0,
                                                                                  0,
                                                                                  0});
			this.numericUpDownNumberOfCopies.Name = "numericUpDownNumberOfCopies";
			this.numericUpDownNumberOfCopies.Size = new System.Drawing.Size(40, 21);
			this.numericUpDownNumberOfCopies.TabIndex = 96;
			this.numericUpDownNumberOfCopies.Value = new System.Decimal(new int[] {
                                                                               1,
                                                                               0,
                                                                               0,
                                                                               0});
			// 
			// labelDestinationCD
			// 
			this.labelDestinationCD.Location = new System.Drawing.Point(0, 0);
			this.labelDestinationCD.Name = "labelDestinationCD";
			this.labelDestinationCD.Size = new System.Drawing.Size(128, 16);
			this.labelDestinationCD.TabIndex = 95;
			this.labelDestinationCD.Text = "Number of Copies:";
			// 
			// tabPageDestinationEMail
			// 
			this.tabPageDestinationEMail.BackColor = System.Drawing.Color.Silver;
			this.tabPageDestinationEMail.Controls.Add(this.textBoxDestiantionEMail);
			this.tabPageDestinationEMail.Controls.Add(this.labelDestinationEMail);
			this.tabPageDestinationEMail.Location = new System.Drawing.Point(0, 0);
			this.tabPageDestinationEMail.Name = "tabPageDestinationEMail";
			this.tabPageDestinationEMail.Selected = false;
			this.tabPageDestinationEMail.Size = new System.Drawing.Size(248, 39);
			this.tabPageDestinationEMail.TabIndex = 3;
			this.tabPageDestinationEMail.Title = "E-Mail";
			// 
			// textBoxDestiantionEMail
			// 
			this.textBoxDestiantionEMail.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.textBoxDestiantionEMail.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.textBoxDestiantionEMail.Enabled = false;
			this.textBoxDestiantionEMail.Flags = 0;
			this.textBoxDestiantionEMail.InvalidChars = new char[] {
        '%',
        '*',
        '"',
        '+',
        '?',
        '>',
        '<',
        '\\',
        '`',
        '|',
        '/'};
			this.textBoxDestiantionEMail.Location = new System.Drawing.Point(0, 16);
			this.textBoxDestiantionEMail.MaxLength = 64;
			this.textBoxDestiantionEMail.Name = "textBoxDestiantionEMail";
			this.textBoxDestiantionEMail.ReadOnly = true;
			this.textBoxDestiantionEMail.Size = new System.Drawing.Size(248, 20);
			this.textBoxDestiantionEMail.TabIndex = 101;
			this.textBoxDestiantionEMail.Validating += new System.ComponentModel.CancelEventHandler(this.textBoxDestiantionEMail_Validating);
			// 
			// labelDestinationEMail
			// 
			this.labelDestinationEMail.Location = new System.Drawing.Point(0, 0);
			this.labelDestinationEMail.Name = "labelDestinationEMail";
			this.labelDestinationEMail.Size = new System.Drawing.Size(128, 16);
			this.labelDestinationEMail.TabIndex = 100;
			this.labelDestinationEMail.Text = "E-Mail Address:";
			// 
			// DumpExportDestination
			// 
			this.BackColor = System.Drawing.Color.Silver;
			this.Controls.Add(this.tabControlDestinationParameters);
			this.Controls.Add(this.labelDestination);
			this.Controls.Add(this.comboBoxExportDestination);
			this.Name = "DumpExportDestination";
			this.Size = new System.Drawing.Size(360, 64);
			this.tabControlDestinationParameters.ResumeLayout(false);
			this.tabPageDestiantionLocal.ResumeLayout(false);
			this.tabPageDestinationRemote.ResumeLayout(false);
			this.tabPageDestinationCD.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownNumberOfCopies)).EndInit();
			this.tabPageDestinationEMail.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#region Variables components Area
		/// <summary>
		/// Public and replaceable; ShowSaveFileDialogThreadProc invokes whatever delegate it holds,
		/// and does nothing if a caller sets it to null.
		/// </summary>
		public ShowDialogEventDelegate ShowDialogHandler;
		/// <summary>
		/// Begins as default(EXPORT_FORMAT); the ExportFormat setter returns early when assigned
		/// the value it already holds, so that first assignment causes no rebuild.
		/// </summary>
		private EXPORT_FORMAT exportFormat;
		private GraphicControls.Controls.ComboBoxes.ComboBoxFlat.ComboBox comboBoxExportDestination;
		private System.Windows.Forms.Label labelDestination;
		private System.Windows.Forms.Label labelDestinationLocal;
		private GraphicControls.Controls.TabControls.TabControl tabControlDestinationParameters;
		private GraphicControls.Controls.TabControls.TabPage tabPageDestiantionLocal;
		private GraphicControls.Controls.TabControls.TabPage tabPageDestinationRemote;
		private GraphicControls.Controls.TabControls.TabPage tabPageDestinationCD;
		private GraphicControls.Controls.TabControls.TabPage tabPageDestinationEMail;
		private System.Windows.Forms.Label labelDestinationRemote;
		private System.Windows.Forms.Label labelDestinationCD;
		private GraphicControls.Controls.TextBoxes.TextBoxAlphanumeric textBoxDestiantionEMail;
		private GraphicControls.Controls.TextBoxes.TextBoxAlphanumeric textBoxDestinationRemote;
		private System.Windows.Forms.Button buttonDestinationLocalPath;
		private GraphicControls.Controls.TextBoxes.TextBoxAlphanumeric textBoxDestinationLocal;
		private System.Windows.Forms.Label labelDestinationEMail;
		private GraphicControls.Controls.Misc.NumericUpDown numericUpDownNumberOfCopies;
		public bool enableEmail;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		#endregion

		#region Event Setting/Subscribe Area ======================================
		// Events
		public event ThreadDumpDestinationEventDelegate DumpDestinationEvent = null;
		#endregion ==============================

		#region Event Handler Area ===================================
		#region Delegates ==============================
		public delegate void ShowDialogEventDelegate(object sender, EventArgs e);
		public delegate void ThreadDumpDestinationEventDelegate(object sender, DumpDestinationEventArgs e);
		#endregion ==============================

		/// <summary>
		/// Maps the chosen combo item to its tab page. It returns early on a null item, which
		/// happens while InitExportDestination clears the list, and also on NONE or an unknown
		/// value, leaving the current tab as it is.
		/// </summary>
		private void comboBoxExportDestination_SelectedIndexChanged(object sender, System.EventArgs e) {
			if (this.comboBoxExportDestination.SelectedItem == null) {
				return;
			}
			GraphicControls.Controls.TabControls.TabPage tp = null;
			switch (((ExportDestination)this.comboBoxExportDestination.SelectedItem.Tag).Destination) {

			case EXPORT_DESTINATION.NONE: return;
			case EXPORT_DESTINATION.LOCAL :  tp = this.tabPageDestiantionLocal; break;
			case EXPORT_DESTINATION.REMOTE :  tp = this.tabPageDestinationRemote; break;
			case EXPORT_DESTINATION.CD_DVD :  tp = this.tabPageDestinationCD; break;
			case EXPORT_DESTINATION.E_MAIL :  tp = this.tabPageDestinationEMail; break;
			default : return;
			}

			this.tabControlDestinationParameters.SelectedTab = tp;
		}

		/// <summary>
		/// The click handler returns right away; the dialog is reached through a new thread that
		/// must be STA to host COM-based dialogs.
		/// </summary>
		private void buttonDestinationLocalPath_Click(object sender, System.EventArgs e) {
			ThreadStart ts = new ThreadStart(this.ShowSaveFileDialogThreadProc);
			Thread t = new Thread(ts);
			// The apartment state must be set before Start; it cannot be changed once the thread
			// runs.
			t.SetApartmentState(System.Threading.ApartmentState.STA);
			t.Start();
		}

		/// <summary>
		/// Only characters from Path.GetInvalidPathChars are checked. e.Cancel is never set and the
		/// text is kept, so focus still leaves the box after the warning. The dialog title is
		/// recorded before the box is shown so DestroyAllSubWindow can close it.
		/// </summary>
		private void textBoxDestinationLocal_Validating(object sender, System.ComponentModel.CancelEventArgs e) {
			if (this.textBoxDestinationLocal.Text.IndexOfAny(System.IO.Path.GetInvalidPathChars()) != -1) {
				if (this.exportFormat == EXPORT_FORMAT.I3DVR) {
					this.OnManageSubWindowCreated(strLocalDestinationValidationDirTitle);
					MessageBox.Show(this, this.strLocalDestinationValidationDirMsg, this.strLocalDestinationValidationDirTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				} else {
					this.OnManageSubWindowCreated(strLocalDestinationValidationDirTitle);
					MessageBox.Show(this, this.strLocalDestinationValidationFileMsg, this.strLocalDestinationValidationFileTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				}
			}
		}

		/// <summary>
		/// An empty address is accepted. Anything else must match either the IP or the URL pattern;
		/// on failure the text is cleared and focus returned instead of cancelling validation.
		/// </summary>
		private void textBoxDestinationRemote_Validating(object sender, System.ComponentModel.CancelEventArgs e) {
			if (this.textBoxDestinationRemote.Text == string.Empty) {
				return;
			}
			
			if (StringValidator.IsValidIpAddressRegEx(this.textBoxDestinationRemote.Text) == false && StringValidator.IsValidURLAddressRegEx(this.textBoxDestinationRemote.Text) == false) {
				MessageBox.Show(this, this.strRemoteDestinationValidationMsg, this.strRemoteDestinationValidationTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				this.textBoxDestinationRemote.Text	=	"";
				this.textBoxDestinationRemote.Focus();
			}
		}

		/// <summary>
		/// The designer makes this box disabled and read-only, so its text normally arrives through
		/// EmailSendToAddress. An empty value passes; an invalid one is cleared after the warning.
		/// </summary>
		private void textBoxDestiantionEMail_Validating(object sender, System.ComponentModel.CancelEventArgs e) {
			if (this.textBoxDestiantionEMail.Text == string.Empty) {
				return;
			}

			if (StringValidator.IsValidEMailAddressRegEx(this.textBoxDestiantionEMail.Text) == false) {
				MessageBox.Show(this, this.strEMailDestinationValidationMsg, this.strEMailDestinationValidationTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				this.textBoxDestiantionEMail.Text	=	"";
				this.textBoxDestiantionEMail.Focus();
			}
		}


		/// <summary>
		/// Reports the destination taken from the combo box's selected item, not from the tab page
		/// that was just selected.
		/// </summary>
		private void tabControlDestinationParameters_SelectionChanged(object sender, System.EventArgs e) {
			if (this.DumpDestinationEvent != null) {
				this.DumpDestinationEvent(this, new DumpDestinationEventArgs(((ExportDestination)this.comboBoxExportDestination.SelectedItem.Tag).Destination));
			}
		}
		#endregion ========================================

		#region Variables Properties Area
		/// <summary>
		/// Hidden from the property grid because it is set at run time through the globalization
		/// interface.
		/// </summary>
		[Browsable (false)]
		public CultureInfo CurrentUICulture {
			get { return cultureInfo; }
			set {
				// Culture names are compared case-sensitively; an equal name returns before any
				// resource loading, so re-applying the same culture costs nothing.
				if (String.Compare(cultureInfo.Name, value.Name, false, System.Globalization.CultureInfo.InvariantCulture) == 0) {
					return;
				}
				cultureInfo = value;

				ApplyCurrentUICulture();
			}
		}

		/// <summary>
		/// A change of format rebuilds the destination list, rewrites the local path's extension
		/// for the new format, and relabels the path as a directory for I3DVR or a file otherwise.
		/// </summary>
		internal EXPORT_FORMAT ExportFormat {
			get { return this.exportFormat;  }

			set {
				if (this.exportFormat == value) {
					return;
				}

				// bRefresh is set true right away, so every real change of format runs
				// InitExportDestination.
				bool	bRefresh	= false;
				bRefresh	=	true;

				this.exportFormat	= value;

				if (bRefresh == true) {
					this.InitExportDestination();
				}

				// Destination Directory/File Name
				this.CheckFileExtensions();
				// These cached strings come from ApplyCurrentUICulture; if no culture has been
				// applied yet, the label becomes empty.
				if (this.exportFormat == EXPORT_FORMAT.I3DVR) {
					this.labelDestinationLocal.Text	=	strDestinationLocalDir;
				}
				else {
					this.labelDestinationLocal.Text	=	strDestinationLocalFile;
				}
			}
		}

		/// <summary>
		/// The getter returns NONE when nothing is selected. The setter ignores NONE and any value
		/// with no matching item; for example, REMOTE is never added, and E_MAIL is absent while
		/// EnableEmailBackup is false, so both leave the selection unchanged.
		/// </summary>
		internal EXPORT_DESTINATION ExportDestination {
			get { 
				if (this.comboBoxExportDestination.SelectedItem == null) {
					return EXPORT_DESTINATION.NONE;
				}
				return ((ExportDestination)this.comboBoxExportDestination.SelectedItem.Tag).Destination; 
			}

			set {
				if (((ExportDestination)this.comboBoxExportDestination.SelectedItem.Tag).Destination == value || (value == EXPORT_DESTINATION.NONE)) {
					return;
				}

				// Linear search over item Tags; the first matching index is selected, which fires
				// the handler that switches the tab.
				for (int i=0; i<this.comboBoxExportDestination.Items.Count; i++) {
					if (((ExportDestination)this.comboBoxExportDestination.Items[i].Tag).Destination == value) {
						this.comboBoxExportDestination.SelectedIndex	= i;
						return;
					}
				}
			}
		}


		/// <summary>
		/// Reads or writes the e-mail box directly, whatever destination is selected; this is the
		/// normal way the read-only box gets its text.
		/// </summary>
		internal string EmailSendToAddress {
			get {return this.textBoxDestiantionEMail.Text;}
			set {this.textBoxDestiantionEMail.Text = value;}
		}


		/// <summary>
		/// Returns the text of the box for the selected destination, the literal "CD_DVD" for
		/// CD/DVD, and "" otherwise. The setter ignores its value for CD/DVD and for unknown
		/// destinations.
		/// </summary>
		internal string DestinationName {
			get {
				switch (((ExportDestination)this.comboBoxExportDestination.SelectedItem.Tag).Destination){

				case EXPORT_DESTINATION.LOCAL : return this.textBoxDestinationLocal.Text;
				case EXPORT_DESTINATION.REMOTE : return this.textBoxDestinationRemote.Text;
				case EXPORT_DESTINATION.E_MAIL : return this.textBoxDestiantionEMail.Text;
				case EXPORT_DESTINATION.CD_DVD : return "CD_DVD";
				default : return "";
				}
			}
			set {
				switch (((ExportDestination)this.comboBoxExportDestination.SelectedItem.Tag).Destination){

				case EXPORT_DESTINATION.LOCAL : this.textBoxDestinationLocal.Text = value; break;
				case EXPORT_DESTINATION.REMOTE : this.textBoxDestinationRemote.Text = value; break;
				case EXPORT_DESTINATION.E_MAIL : this.textBoxDestiantionEMail.Text = value; break;
				case EXPORT_DESTINATION.CD_DVD : break;
				default : return;
				}
			}
		}
		/// <summary>
		/// The decimal value is cast to int. The setter skips values below 1, matching the
		/// control's Minimum of 1, and skips values equal to the current one.
		/// </summary>
		internal int NumberOfCopies {
			get {return (int)numericUpDownNumberOfCopies.Value; }
			set {if ((int)numericUpDownNumberOfCopies.Value == value || value < 1) {
					return;
				}
				this.numericUpDownNumberOfCopies.Value = (decimal)value;
			}
		}
		/// <summary>
		/// Each assignment rebuilds the list, even an unchanged one. With Local, CD/DVD and E-Mail
		/// at indexes 0 to 2 and E-Mail selected, disabling e-mail leaves two items, so index 2
		/// clamps to 1 and CD/DVD becomes selected.
		/// </summary>
		public bool EnableEmailBackup {
			get {
				return this.bEnableEmailBackup;
			}
			set {
				this.bEnableEmailBackup = value;
				this.InitExportDestination();
			}
		}
		#endregion

		#region Function components Area =========================================
		#region Globalization Function Area
		/// <summary>
		/// Loads all label and message texts for CurrentUICulture, then rebuilds the combo so the
		/// item captions use the new language as well.
		/// </summary>
		public void ApplyCurrentUICulture () {
			this.labelDestination.Text														=	GraphicControls.Utils.ResourceHelper.LoadString(this.resourceAssembly, this.stringResourceFileName, "labelDestination", this.CurrentUICulture);

			if (this.exportFormat == EXPORT_FORMAT.I3DVR) {
				this.labelDestinationLocal.Text												=	GraphicControls.Utils.ResourceHelper.LoadString(this.resourceAssembly, this.stringResourceFileName, "labelDestinationLocalDirectory", this.CurrentUICulture);
			}
			else {
				this.labelDestinationLocal.Text												=	GraphicControls.Utils.ResourceHelper.LoadString(this.resourceAssembly, this.stringResourceFileName, "labelDestinationLocalFile", this.CurrentUICulture);
			}
			this.labelDestinationRemote.Text												=	GraphicControls.Utils.ResourceHelper.LoadString(this.resourceAssembly, this.stringResourceFileName, "labelDestinationRemote", this.CurrentUICulture);
			this.labelDestinationCD.Text													=	GraphicControls.Utils.ResourceHelper.LoadString(this.resourceAssembly, this.stringResourceFileName, "labelDestinationCD", this.CurrentUICulture);
			this.labelDestinationEMail.Text													=	GraphicControls.Utils.ResourceHelper.LoadString(this.resourceAssembly, this.stringResourceFileName, "labelDestinationEmail", this.CurrentUICulture);

			this.strLocalDestinationValidationDirMsg										=	GraphicControls.Utils.ResourceHelper.LoadString(this.resourceAssembly, this.stringResourceFileName, "msgDirName", this.CurrentUICulture);
			this.strLocalDestinationValidationDirTitle										=	GraphicControls.Utils.ResourceHelper.LoadString(this.resourceAssembly, this.stringResourceFileName, "msgDirNameTitle", this.CurrentUICulture);
			this.strLocalDestinationValidationFileMsg										=	GraphicControls.Utils.ResourceHelper.LoadString(this.resourceAssembly, this.stringResourceFileName, "msgFileName", this.CurrentUICulture);
			this.strLocalDestinationValidationFileTitle										=	GraphicControls.Utils.ResourceHelper.LoadString(this.resourceAssembly, this.stringResourceFileName, "msgFileNameTitle", this.CurrentUICulture);
			this.strRemoteDestinationValidationMsg											=	GraphicControls.Utils.ResourceHelper.LoadString(this.resourceAssembly, this.stringResourceFileName, "msgIPAddress", this.CurrentUICulture);
			this.strRemoteDestinationValidationTitle										=	GraphicControls.Utils.ResourceHelper.LoadString(this.resourceAssembly, this.stringResourceFileName, "msgIPAddressTitle", this.CurrentUICulture);
			this.strEMailDestinationValidationMsg											=	GraphicControls.Utils.ResourceHelper.LoadString(this.resourceAssembly, this.stringResourceFileName, "msgEmailAdd", this.CurrentUICulture);
			this.strEMailDestinationValidationTitle											=	GraphicControls.Utils.ResourceHelper.LoadString(this.resourceAssembly, this.stringResourceFileName, "msgEmailAddTitle", this.CurrentUICulture);

			// Same resource keys as the label lines above, cached so a later format change can
			// relabel without reloading.
			strDestinationLocalDir															=	GraphicControls.Utils.ResourceHelper.LoadString(this.resourceAssembly, this.stringResourceFileName, "labelDestinationLocalDirectory", this.CurrentUICulture);
			strDestinationLocalFile															=	GraphicControls.Utils.ResourceHelper.LoadString(this.resourceAssembly, this.stringResourceFileName, "labelDestinationLocalFile", this.CurrentUICulture);

			this.InitExportDestination();
		}

		/// <summary>
		/// Rebuilds the combo box while keeping the selection by position, not by destination. The
		/// handler is detached during Clear and Add so the half-built list cannot move the tab
		/// page, then reattached before the final SelectedIndex assignment so the tab catches up
		/// with the selection.
		/// </summary>
		private void InitExportDestination() {
			// A negative index, such as -1 when nothing was selected, becomes 0, so the first
			// item, Local, is chosen.
			int	n = (this.comboBoxExportDestination.SelectedIndex > 0) ? this.comboBoxExportDestination.SelectedIndex : 0;
			this.comboBoxExportDestination.SelectedIndexChanged -= new System.EventHandler(this.comboBoxExportDestination_SelectedIndexChanged);
			this.comboBoxExportDestination.Clear();

			ExportDestination	de;

			de	=	new ExportDestination(EXPORT_DESTINATION.LOCAL);
			this.comboBoxExportDestination.Items.Add(this.GlobalizeExportDestiantion(de.Destination), de);
			de	=	new ExportDestination(EXPORT_DESTINATION.CD_DVD);
			this.comboBoxExportDestination.Items.Add(this.GlobalizeExportDestiantion(de.Destination), de);

			if (this.bEnableEmailBackup == true) {
				de	=	new ExportDestination(EXPORT_DESTINATION.E_MAIL);
				this.comboBoxExportDestination.Items.Add(this.GlobalizeExportDestiantion(de.Destination), de);
			}

			this.comboBoxExportDestination.SelectedIndexChanged += new System.EventHandler(this.comboBoxExportDestination_SelectedIndexChanged);
			// Clamps when the list got shorter, for example from three items to two after e-mail
			// is disabled.
			if (n >= this.comboBoxExportDestination.Items.Count) {
				n = this.comboBoxExportDestination.Items.Count - 1;
			}
			this.comboBoxExportDestination.SelectedIndex = n;
		}

		/// <summary>
		/// NONE and unknown values get the literal "None"; the other destinations load their
		/// caption from the string resources for the current culture.
		/// </summary>
		internal string GlobalizeExportDestiantion(EXPORT_DESTINATION _exportDestination) {
			string	tmpExportDestination	= string.Empty;

			switch (_exportDestination) {
			case EXPORT_DESTINATION.NONE: tmpExportDestination				= "None"; break;
			case EXPORT_DESTINATION.LOCAL: tmpExportDestination				= GraphicControls.Utils.ResourceHelper.LoadString(this.resourceAssembly, this.stringResourceFileName, "strLocalStorage", this.CurrentUICulture); break;
			case EXPORT_DESTINATION.REMOTE: tmpExportDestination			= GraphicControls.Utils.ResourceHelper.LoadString(this.resourceAssembly, this.stringResourceFileName, "strRemoteSite", this.CurrentUICulture); break;
			case EXPORT_DESTINATION.CD_DVD: tmpExportDestination			= GraphicControls.Utils.ResourceHelper.LoadString(this.resourceAssembly, this.stringResourceFileName, "strCDDVD", this.CurrentUICulture); break;
			case EXPORT_DESTINATION.E_MAIL: tmpExportDestination			= GraphicControls.Utils.ResourceHelper.LoadString(this.resourceAssembly, this.stringResourceFileName, "strEMail", this.CurrentUICulture); break;
			default: tmpExportDestination									= "None"; break;
			}

			return tmpExportDestination;
		}
		#endregion

		#region Dump Destination Function Area
		/// <summary>
		/// Replaces any extension with the one for the current format. For example,
		/// "D:\x\Backup.avi" under RAW_YUV loses ".avi" and becomes "D:\x\Backup.yuv". Under NONE
		/// the old extension is removed and nothing is added. HasExtension guarantees a dot after
		/// the last separator, so LastIndexOf('.') finds the extension.
		/// </summary>
		private void CheckFileExtensions() {
			if (this.textBoxDestinationLocal.Text == "") {
				return;
			}
			if (System.IO.Path.HasExtension(this.textBoxDestinationLocal.Text) == true) {
				this.textBoxDestinationLocal.Text	=	this.textBoxDestinationLocal.Text.Remove(this.textBoxDestinationLocal.Text.LastIndexOf('.'), this.textBoxDestinationLocal.Text.Length - this.textBoxDestinationLocal.Text.LastIndexOf('.'));
			}

			switch(this.exportFormat) {
			case EXPORT_FORMAT.NONE : 			break;
			case EXPORT_FORMAT.AVI : 			this.textBoxDestinationLocal.Text	+=	".avi";
				break;
			case EXPORT_FORMAT.RAW_YUV: 		this.textBoxDestinationLocal.Text	+=	".yuv";
				break;
			case EXPORT_FORMAT.RAW_RGB: 		this.textBoxDestinationLocal.Text	+=	".rgb";
				break;
			case EXPORT_FORMAT.I3DVR: 			this.textBoxDestinationLocal.Text	+=	".i3d";
				break;
			}
		}
		/// <summary>
		/// Uses the same format-to-extension mapping as CheckFileExtensions; NONE or an unknown
		/// format yields an empty string.
		/// </summary>
		private string GetFileExtensions() {
			switch(this.exportFormat) {
			case EXPORT_FORMAT.NONE : 			break;
			case EXPORT_FORMAT.AVI : 			return ".avi";
			case EXPORT_FORMAT.RAW_YUV: 		return ".yuv";
			case EXPORT_FORMAT.RAW_RGB: 		return ".rgb";
			case EXPORT_FORMAT.I3DVR: 			return ".i3d";
			}
			return string.Empty;
		}

		
		/// <summary>
		/// Lets the owner close the combo box's open drop-down list.
		/// </summary>
		public void HidePopup() {
			this.comboBoxExportDestination.HidePopup();
		}

		/// <summary>
		/// Hides only the copy counter and its label; the CD/DVD combo item and tab page stay
		/// available.
		/// </summary>
		public void HieCDBackup() {
			this.numericUpDownNumberOfCopies.Visible	=	false;
			this.labelDestinationCD.Visible		=	false;
		}





		//------------------------------------------------------------------
		// Publish
		private void OnManageSubWindowCreated(string strTitle) {
			// The title is kept so DestroyAllSubWindow can find and unload this window later.
			SubWindowObject tmpSubWindowObject = new SubWindowObject(strTitle);
			this.vctSubWindow.Add(tmpSubWindowObject);
		}

		// Public Function: Destroy Sub-Window
		public void DestroyAllSubWindow() {
			// Nothing to unload.
			if (this.vctSubWindow.Count == 0) {
				return;
			}
			// Iterates over a copy because entries are removed from vctSubWindow inside the loop;
			// removing from the list being indexed would skip every other entry.
			ArrayList tmpVctSubWindow = (ArrayList) this.vctSubWindow.Clone();
			for (int i=0; i<tmpVctSubWindow.Count; i++) {
				SubWindowObject tmpSubWindowObject = (SubWindowObject) tmpVctSubWindow[i];
				// Titled entries are unloaded by trimmed title and type; untitled ones get an
				// ExtApplication with all-null arguments. Each entry is dropped from the list
				// whichever branch runs.
				if (tmpSubWindowObject.strTitle != null) {
					ExtApplication tmpAP = new ExtApplication(null, null, tmpSubWindowObject.strTitle.Trim(), tmpSubWindowObject.nType);
					tmpAP.UnloadApplication();
				}
				else {
					ExtApplication tmpAP = new ExtApplication(null, null, null);
					tmpAP.UnloadApplication();
				}
				this.vctSubWindow.Remove(tmpSubWindowObject);
			}
		}
		//--------------------------------------------------------------------


		private void ShowSaveFileDialogThreadProc()
		{
			// On the worker thread InvokeRequired is true, and Invoke blocks that thread until
			// ShowSaveFileDialog returns on the UI thread. If the handler is null, nothing is
			// shown.
			if (this.InvokeRequired == true) {
				if (this.ShowDialogHandler != null) {
					this.Invoke(this.ShowDialogHandler, new Object[] {this, System.EventArgs.Empty});
				}
			}
			else {
				this.ShowSaveFileDialog(this, System.EventArgs.Empty);
			}
			
		}

		/// <summary>
		/// Configures the save dialog for the current format, opens it with a suggested name, and
		/// on OK writes the chosen path, with its extension forced, into the local path box. Under
		/// NONE or an unknown format it returns without showing anything.
		/// </summary>
		private void ShowSaveFileDialog(object sender, System.EventArgs e) {
			FileDialog_ReadOnly	fd		= new FileDialog_ReadOnly();
			fd.IsOpenDialog 				= false;
			fd.HasNewButton					= false;
			// The dialog object is new, so it falls back to the application's start-up folder when
			// no initial directory is set.
			if (fd.InitialDirectory == "") {
				fd.InitialDirectory			= Application.StartupPath;
			}

			fd.Title	= "Backup File Name";
			switch (this.ExportFormat) {
			case EXPORT_FORMAT.NONE:return;
			case EXPORT_FORMAT.AVI						: fd.Filter = "AVI video files (*.avi)|*.avi"; break;
			case EXPORT_FORMAT.RAW_YUV					: fd.Filter = "Raw YUV video files (*.yuv)|*.yuv"; break;
			case EXPORT_FORMAT.RAW_RGB					: fd.Filter = "Raw RGB video files (*.rgb)|*.rgb"; break;
			// For I3DVR the title is replaced; the title that gets recorded as a sub-window is the
			// one set last.
			case EXPORT_FORMAT.I3DVR					: fd.Filter = "I3DVR video files (*.i3d)|*.i3d";	fd.Title	= "Backup Directory Name"; break;
			default										: return;
			}
			fd.FilterIndex								= 0;
			fd.RestoreDirectory							= true;

			// With the default text "D:\i3dvr Backup\Backup", GetDirectoryName gives "D:\i3dvr
			// Backup"; if that folder exists the dialog starts on the full current path, otherwise
			// on "Backup" plus the format's extension.
			if (System.IO.Directory.Exists(System.IO.Path.GetDirectoryName(this.textBoxDestinationLocal.Text)) == true) {
				fd.FileName								= this.textBoxDestinationLocal.Text;
			}
			else {
				string	strFileName;
				strFileName									= "Backup";
				switch (this.ExportFormat) {
				case EXPORT_FORMAT.AVI							: strFileName += ".avi"; break;
				case EXPORT_FORMAT.RAW_YUV						: strFileName += ".yuv"; break;
				case EXPORT_FORMAT.RAW_RGB						: strFileName += ".rgb"; break;
				case EXPORT_FORMAT.I3DVR						: strFileName += ".i3d"; break;
				}
				fd.FileName								= strFileName;
			}

			// Sub-Window
			this.OnManageSubWindowCreated(fd.Title);

			// On OK the format's extension is appended when it differs from the chosen one: under
			// AVI, "clip" becomes "clip.avi" and "clip.yuv" becomes "clip.yuv.avi".
			if (fd.ShowDialog(this) == DialogResult.OK) {
				string strFileName = fd.FileName;
				if (System.IO.Path.GetExtension(strFileName) != this.GetFileExtensions()) {
					strFileName += this.GetFileExtensions();
				}
				this.textBoxDestinationLocal.Text	=	strFileName;
			}
		}
		#endregion
		#endregion ==============================


	}//Class DumpExportDestination
	#region EventArgs Area ===================================
	// DumpDestinationEventArgs, which carries the destination selected when the tab page changes,
	// is the one in CheckedListBoxChannel.cs.
	#endregion ==============================


	#region DumpDestiantion.Class---------------------------------------------------
	public class ExportDestination {
        /// <summary>
        /// Wraps one destination so it can be stored as a combo item's Tag; every reader casts the
        /// Tag back to this type.
        /// </summary>
        EXPORT_DESTINATION	destination;

		public ExportDestination (EXPORT_DESTINATION destination) {
			this.destination = destination;
		}

		/// <summary>
		/// Read-only, so a combo item's destination is fixed once the item is created.
		/// </summary>
		public EXPORT_DESTINATION Destination {
			get { return this.destination; }
		}

	}//Class ExportDestiantion
	#endregion	
}
