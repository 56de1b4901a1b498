/*
 * Dialog that collects a server's ID, name, address, main port, user name, password and parent
 * group, in either add or update mode. A caller fills it through InitSelectedServer. That method
 * stores the current values, picks which of the Add and Update buttons is shown, rebuilds the
 * group tree and works out the address of the server being edited. The Add and Update handlers
 * validate the fields, resolve the address and check it against the supplied server lists, then
 * copy the fields into the public properties through AddUpdateServer. Every exit only hides the
 * form and records the outcome in IsAddServer: 0 for close, 1 for add, 2 for update.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Net;
using System.Globalization;
using System.Reflection;

using Resources;
using GraphicControls.Utils;
using GraphicControls.Controls.TextBoxes;
using GraphicControls.Controls.Misc;
using GraphicControls.Controls.Buttons;
using GraphicControls.Controls.PELBETRO_Specific.Globalization_Interface;
using GraphicControls.Controls.PELBETRO_Specific.Parent;


namespace GraphicControls.Controls.PELBETRO_Specific.Connection_Management
{
	/// <summary>
	/// Summary description for NewSiteForm.
	/// </summary>
	public class NewSiteForm : ParentForm, GlobalizationInterface
	{
		private TextBoxAlphanumeric textBoxUserName;
		private TextBoxAlphanumeric textBoxPassword;
		private TextBoxAlphanumeric textBoxServer;
		private TextBoxInteger textBoxPort;
		private GraphicControls.Controls.Buttons.Button buttonClose;
		private GraphicControls.Controls.Buttons.Button buttonAdd;
		private System.Windows.Forms.Label labelServer;
        private System.Windows.Forms.Label labelUserName;
        private System.Windows.Forms.Label labelPassword;
        private System.Windows.Forms.Label labelPort;
        private System.Windows.Forms.GroupBox groupBox1;
		
		/// <summary>
		/// Outcome code read through IsAddServer: set to 0 by close, 1 by a successful add and 2 by
		/// a successful update.
		/// </summary>
		private int bIsAddServer;
		/// <summary>
		/// Addresses of all known servers; each new address, the resolved IP combined with the
		/// port, is compared case-insensitively against these entries to reject duplicates.
		/// </summary>
		private ArrayList arrServerList;
		/// <summary>
		/// Addresses of connected servers; Update refuses to change a server whose new or current
		/// address appears here.
		/// </summary>
		private ArrayList arrConnectedServerList;

		private TextBoxAlphanumeric textBoxServerID;
		private TextBoxAlphanumeric textBoxServerName;
		private System.Windows.Forms.Label labelServerName;
		private System.Windows.Forms.Label labelServerID;
		private GraphicControls.Controls.Buttons.Button buttonUpdate;
		private Label labelGroup;
        /// <summary>
        /// Holds the group tree; its root is Nodes[0], and both AddNodeByPath and SelectedNodePath
        /// start from it.
        /// </summary>
        private DropDownTreeView dropDownTreeView;
		private System.ComponentModel.Container components = null;

        #region String For All Controls
        /// <summary>
        /// Starts as the invariant culture; setting CurrentUICulture replaces it and triggers a
        /// reload of all texts and images.
        /// </summary>
        private CultureInfo             cultureInfo	        = CultureInfo.InvariantCulture;
        private readonly Assembly       resourceAssembly    = ResourcesInterface.Assembly;
        /// <summary>
        /// Base name of the string resources for labels and messages; the button images come from a
        /// separate ConnectionManagement resource.
        /// </summary>
        public readonly string          stringResourceFileName = "Resources.Resources.Main_Panel.Main_Form.MainForm";
        #endregion

        #region String For MsgBox And Title
        /// <summary>
        /// Not loaded from resources: InitSelectedServer takes these from its caller through
        /// WrongIPAddressMsg and WrongIPAddressTitle.
        /// </summary>
        private string                  strWrongIPAddressMsg = String.Empty;
        private string                  strWrongIPAddressTitle = String.Empty;
        #endregion

        #region String For AddUpdateServerInfo
        private string                  strServerID = String.Empty;
        private string                  strServerName = String.Empty;
        private string                  strServerIp = String.Empty;
        private string                  strUsername = String.Empty;
        private string                  strPassword = String.Empty;
        /// <summary>
        /// Matches the designer default of textBoxPort and the value textBoxPort_Leave restores;
        /// the port argument of InitSelectedServer does not change it, only AddUpdateServer does.
        /// </summary>
        private int                     port = 17221;
        /// <summary>
        /// Set in InitSelectedServer to the resolved address of the server being edited, or empty
        /// if resolution fails; Update uses it to exempt that server from the duplicate check and
        /// to find it among connected servers.
        /// </summary>
        private string                  currentServer = String.Empty;                   // Avoid a server add in twice
        /// <summary>
        /// Put back into the server ID field whenever that field is left empty.
        /// </summary>
        private string                  strDefaultServerID = "100-001";
        /// <summary>
        /// Loaded per culture in ApplyCurrentUICulture and used as the fallback text for an emptied
        /// server name field.
        /// </summary>
        private string                  strDefaultServerName = String.Empty;
        #endregion

        #region String For MessageBox
        private string                  strAddUpdateTitle = String.Empty;
        private string                  strUpdateWarningMsg = String.Empty;
        private string                  strServerInfoMsg = String.Empty;
        private string                  strMainPortTitle = String.Empty;
        private string                  strMainPortMsg = String.Empty;
        private string                  strDuplicateServerIPTitle = String.Empty;
        private string                  strDuplicateServerIPMsg = String.Empty;
        /// <summary>
        /// Resolved address plus port as given to InitSelectedServer; compared with strNewServerIP
        /// to decide whether Update asks about favorite references.
        /// </summary>
        private string                  strOldServerIP = String.Empty;
        private string                  strNewServerIP = String.Empty;
        private string                  strDeleteReferenceFavoriteMsg = String.Empty;
        #endregion

        /// <summary>
        /// Passed in by InitSelectedServer; when true, changing the address on Update triggers a
        /// Yes/No confirmation.
        /// </summary>
        private bool bHasFavoriteNode;

        /// <summary>
        /// The lists start empty so the duplicate loops can run even before InitSelectedServer
        /// swaps in the caller's lists.
        /// </summary>
        public NewSiteForm()
        {
            InitializeComponent();
            arrServerList = new ArrayList();
            arrConnectedServerList = new ArrayList();
        }
		
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The designer component container is disposed only on an explicit dispose; the base
			// form then releases its own resources.
			if( disposing )
			{
				if(components != null)
					components.Dispose();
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NewSiteForm));
			this.textBoxUserName = new GraphicControls.Controls.TextBoxes.TextBoxAlphanumeric();
			this.textBoxPassword = new GraphicControls.Controls.TextBoxes.TextBoxAlphanumeric();
			this.textBoxServer = new GraphicControls.Controls.TextBoxes.TextBoxAlphanumeric();
			this.textBoxPort = new GraphicControls.Controls.TextBoxes.TextBoxInteger();
			this.buttonClose = new GraphicControls.Controls.Buttons.Button();
			this.buttonAdd = new GraphicControls.Controls.Buttons.Button();
			this.labelServer = new System.Windows.Forms.Label();
			this.labelUserName = new System.Windows.Forms.Label();
			this.labelPassword = new System.Windows.Forms.Label();
			this.labelPort = new System.Windows.Forms.Label();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.dropDownTreeView = new GraphicControls.Controls.Misc.DropDownTreeView();
			this.textBoxServerName = new GraphicControls.Controls.TextBoxes.TextBoxAlphanumeric();
			this.labelServerName = new System.Windows.Forms.Label();
			this.textBoxServerID = new GraphicControls.Controls.TextBoxes.TextBoxAlphanumeric();
			this.labelGroup = new System.Windows.Forms.Label();
			this.labelServerID = new System.Windows.Forms.Label();
			this.buttonUpdate = new GraphicControls.Controls.Buttons.Button();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// textBoxUserName
			// 
			this.textBoxUserName.Flags = 0;
			this.textBoxUserName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.textBoxUserName.InvalidChars = new char[] {
																'%',
																'*',
																'\"',
																'+',
																'?',
																'>',
																'<',
																'\\',
																'`',
																'|',
																'/'};
			this.textBoxUserName.Location = new System.Drawing.Point(136, 214);
			this.textBoxUserName.MaxLength = 64;
			this.textBoxUserName.Name = "textBoxUserName";
			this.textBoxUserName.Size = new System.Drawing.Size(112, 20);
			this.textBoxUserName.TabIndex = 5;
			// 
			// textBoxPassword
			// 
			this.textBoxPassword.Flags = 0;
			this.textBoxPassword.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.textBoxPassword.InvalidChars = new char[] {
																'%',
																'*',
																'\"',
																'+',
																'?',
																'>',
																'<',
																'\\',
																'`',
																'|',
																'/'};
			this.textBoxPassword.Location = new System.Drawing.Point(136, 254);
			this.textBoxPassword.MaxLength = 64;
			this.textBoxPassword.Name = "textBoxPassword";
			this.textBoxPassword.PasswordChar = '|';
			this.textBoxPassword.Size = new System.Drawing.Size(112, 20);
			this.textBoxPassword.TabIndex = 6;
			// 
			// textBoxServer
			// 
			this.textBoxServer.Flags = 0;
			this.textBoxServer.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.textBoxServer.InvalidChars = new char[] {
															 '%',
															 '*',
															 '\"',
															 '+',
															 '?',
															 '>',
															 '<',
															 '\\',
															 '`',
															 '|',
															 '/'};
			this.textBoxServer.Location = new System.Drawing.Point(136, 134);
			this.textBoxServer.MaxLength = 64;
			this.textBoxServer.Name = "textBoxServer";
			this.textBoxServer.Size = new System.Drawing.Size(112, 20);
			this.textBoxServer.TabIndex = 3;
			this.textBoxServer.TextChanged += new System.EventHandler(this.textBoxServer_TextChanged);
			// 
			// textBoxPort
			// 
			this.textBoxPort.AllowNegative = true;
			this.textBoxPort.DecimalPoint = '.';
			this.textBoxPort.DigitsInGroup = 0;
			this.textBoxPort.Double = 17221;
			this.textBoxPort.Flags = 0;
			this.textBoxPort.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.textBoxPort.GroupSeparator = ',';
			this.textBoxPort.Int =	17221;
			this.textBoxPort.Location = new System.Drawing.Point(136, 174);
			this.textBoxPort.Long =	17221;
			this.textBoxPort.MaxDecimalPlaces = 0;
			this.textBoxPort.MaxLength = 5;
			this.textBoxPort.MaxWholeDigits = 9;
			this.textBoxPort.Name = "textBoxPort";
			this.textBoxPort.NegativeSign = '-';
			this.textBoxPort.Prefix = "";
			this.textBoxPort.RangeMax = 65535;
			this.textBoxPort.RangeMin = 1024;
			this.textBoxPort.Size = new System.Drawing.Size(112, 20);
			this.textBoxPort.TabIndex = 4;
			this.textBoxPort.Text = "17221";
			this.textBoxPort.Leave += new System.EventHandler(this.textBoxPort_Leave);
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
			this.buttonClose.Location = new System.Drawing.Point(159, 298);
			this.buttonClose.Name = "buttonClose";
			this.buttonClose.NormalImage = ((System.Drawing.Image)(resources.GetObject("buttonClose.NormalImage")));
			this.buttonClose.Size = new System.Drawing.Size(78, 24);
			this.buttonClose.SizeOfFont = 15;
			this.buttonClose.TabIndex = 8;
			this.buttonClose.TabStop = false;
			this.buttonClose.Text = "Close";
			this.buttonClose.TextAlignment = System.Drawing.StringAlignment.Center;
			this.buttonClose.TransparencyEnabled = false;
			this.buttonClose.TransparentPoint = new System.Drawing.Point(1, 1);
			this.buttonClose.UseAlphaChannel = false;
			this.buttonClose.UseVisualStyleBackColor = false;
			this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
			// 
			// buttonAdd
			// 
			this.buttonAdd.AllowToggleWhenEnableFalse = false;
			this.buttonAdd.BackColor = System.Drawing.Color.Transparent;
			this.buttonAdd.DisplayButtonText = "";
			this.buttonAdd.DisplayTextColor = System.Drawing.Color.WhiteSmoke;
			this.buttonAdd.DragAndDrop = false;
			this.buttonAdd.EnableText = false;
			this.buttonAdd.ForeColor = System.Drawing.Color.Transparent;
			this.buttonAdd.Location = new System.Drawing.Point(40, 298);
			this.buttonAdd.Name = "buttonAdd";
			this.buttonAdd.NormalImage = ((System.Drawing.Image)(resources.GetObject("buttonAdd.NormalImage")));
			this.buttonAdd.Size = new System.Drawing.Size(78, 24);
			this.buttonAdd.SizeOfFont = 15;
			this.buttonAdd.TabIndex = 7;
			this.buttonAdd.TabStop = false;
			this.buttonAdd.Text = "Add";
			this.buttonAdd.TextAlignment = System.Drawing.StringAlignment.Center;
			this.buttonAdd.TransparencyEnabled = false;
			this.buttonAdd.TransparentPoint = new System.Drawing.Point(1, 1);
			this.buttonAdd.UseAlphaChannel = false;
			this.buttonAdd.UseVisualStyleBackColor = false;
			this.buttonAdd.Click += new System.EventHandler(this.buttonAdd_Click);
			// 
			// labelServer
			// 
			this.labelServer.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.labelServer.Location = new System.Drawing.Point(12, 134);
			this.labelServer.Name = "labelServer";
			this.labelServer.Size = new System.Drawing.Size(116, 24);
			this.labelServer.TabIndex = 68;
			this.labelServer.Text = "Server IP";
			this.labelServer.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// labelUserName
			// 
			this.labelUserName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.labelUserName.Location = new System.Drawing.Point(12, 214);
			this.labelUserName.Name = "labelUserName";
			this.labelUserName.Size = new System.Drawing.Size(116, 24);
			this.labelUserName.TabIndex = 65;
			this.labelUserName.Text = "User name";
			this.labelUserName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// labelPassword
			// 
			this.labelPassword.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.labelPassword.Location = new System.Drawing.Point(12, 254);
			this.labelPassword.Name = "labelPassword";
			this.labelPassword.Size = new System.Drawing.Size(116, 24);
			this.labelPassword.TabIndex = 66;
			this.labelPassword.Text = "Password";
			this.labelPassword.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// labelPort
			// 
            this.labelPort.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
            this.labelPort.Location = new System.Drawing.Point(12, 174);
            this.labelPort.Name = "labelPort";
            this.labelPort.Size = new System.Drawing.Size(116, 24);
            this.labelPort.TabIndex = 70;
            this.labelPort.Text = "Main Control Port";
            this.labelPort.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.dropDownTreeView);
			this.groupBox1.Controls.Add(this.textBoxServerName);
			this.groupBox1.Controls.Add(this.labelServerName);
			this.groupBox1.Controls.Add(this.textBoxServerID);
			this.groupBox1.Controls.Add(this.labelGroup);
			this.groupBox1.Controls.Add(this.labelServerID);
			
			this.groupBox1.Controls.Add(this.textBoxUserName);
			this.groupBox1.Controls.Add(this.textBoxPassword);
			this.groupBox1.Controls.Add(this.textBoxServer);
			this.groupBox1.Controls.Add(this.textBoxPort);
			this.groupBox1.Controls.Add(this.labelServer);
			this.groupBox1.Controls.Add(this.labelUserName);
			this.groupBox1.Controls.Add(this.labelPassword);
			this.groupBox1.Controls.Add(this.labelPort);
			this.groupBox1.Location = new System.Drawing.Point(8, 6);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(256, 286);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			// 
			// dropDownTreeView
			// 
			this.dropDownTreeView.Imagelist = null;
			this.dropDownTreeView.Location = new System.Drawing.Point(136, 19);
			this.dropDownTreeView.Name = "dropDownTreeView";
			this.dropDownTreeView.SelectedNode = null;
			this.dropDownTreeView.Size = new System.Drawing.Size(112, 20);
			this.dropDownTreeView.TabIndex = 0;
			this.dropDownTreeView.TextReadOnly = true;
			// 
			// textBoxServerName
			// 
			this.textBoxServerName.Flags = 0;
            this.textBoxServerName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.textBoxServerName.InvalidChars = new char[] {
																 '%',
																 '*',
																 '\"',
																 '+',
																 '?',
																 '>',
																 '<',
																 '\\',
																 '`',
																 '|',
																 '/'};
			this.textBoxServerName.Location = new System.Drawing.Point(136, 94);
			this.textBoxServerName.MaxLength = 64;
			this.textBoxServerName.Name = "textBoxServerName";
			this.textBoxServerName.Size = new System.Drawing.Size(112, 20);
			this.textBoxServerName.TabIndex = 2;
			this.textBoxServerName.Leave +=new EventHandler(textBoxServerName_Leave);
			// 
			// labelServerName
			// 
			this.labelServerName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.labelServerName.Location = new System.Drawing.Point(12, 94);
			this.labelServerName.Name = "labelServerName";
			this.labelServerName.Size = new System.Drawing.Size(116, 24);
			this.labelServerName.TabIndex = 72;
			this.labelServerName.Text = "Server Name";
			this.labelServerName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// textBoxServerID
			// 
			this.textBoxServerID.Flags = 0;
			this.textBoxServerID.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.textBoxServerID.InvalidChars = new char[] {
															   '%',
															   '*',
															   '\"',
															   '+',
															   '?',
															   '>',
															   '<',
															   '\\',
															   '`',
															   '|',
															   '/'};
			this.textBoxServerID.Location = new System.Drawing.Point(136, 54);
			this.textBoxServerID.MaxLength = 32;
			this.textBoxServerID.Name = "textBoxServerID";
			this.textBoxServerID.Size = new System.Drawing.Size(112, 20);
			this.textBoxServerID.TabIndex = 1;
			this.textBoxServerID.Leave +=new EventHandler(textBoxServerID_Leave);
			// 
			// labelGroup
			// 
			this.labelGroup.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.labelGroup.Location = new System.Drawing.Point(12, 16);
			this.labelGroup.Name = "labelGroup";
			this.labelGroup.Size = new System.Drawing.Size(116, 24);
			this.labelGroup.TabIndex = 70;
			this.labelGroup.Text = "Group:";
			this.labelGroup.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// labelServerID
			// 
			this.labelServerID.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.labelServerID.Location = new System.Drawing.Point(12, 54);
			this.labelServerID.Name = "labelServerID";
			this.labelServerID.Size = new System.Drawing.Size(116, 24);
			this.labelServerID.TabIndex = 70;
			this.labelServerID.Text = "Server ID";
			this.labelServerID.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// buttonUpdate
			// 
			this.buttonUpdate.AllowToggleWhenEnableFalse = false;
			this.buttonUpdate.BackColor = System.Drawing.Color.Transparent;
			this.buttonUpdate.DisplayButtonText = "";
			this.buttonUpdate.DisplayTextColor = System.Drawing.Color.WhiteSmoke;
			this.buttonUpdate.DragAndDrop = false;
			this.buttonUpdate.EnableText = false;
			this.buttonUpdate.ForeColor = System.Drawing.Color.Transparent;
			this.buttonUpdate.Location = new System.Drawing.Point(40, 298);
			this.buttonUpdate.Name = "buttonUpdate";
			this.buttonUpdate.NormalImage = ((System.Drawing.Image)(resources.GetObject("buttonUpdate.NormalImage")));
			this.buttonUpdate.Size = new System.Drawing.Size(78, 24);
			this.buttonUpdate.SizeOfFont = 15;
			this.buttonUpdate.TabIndex = 7;
			this.buttonUpdate.TabStop = false;
			this.buttonUpdate.Text = "Update";
			this.buttonUpdate.TextAlignment = System.Drawing.StringAlignment.Center;
			this.buttonUpdate.TransparencyEnabled = false;
			this.buttonUpdate.TransparentPoint = new System.Drawing.Point(1, 1);
			this.buttonUpdate.UseAlphaChannel = false;
			this.buttonUpdate.UseVisualStyleBackColor = false;
			this.buttonUpdate.Click += new System.EventHandler(this.buttonUpdate_Click);
			// 
			// NewSiteForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(274, 330);
			this.ControlBox = false;
			this.Controls.Add(this.buttonUpdate);
			this.Controls.Add(this.buttonClose);
			this.Controls.Add(this.buttonAdd);
			this.Controls.Add(this.groupBox1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "NewSiteForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Add a new site";
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion
		
		/// <summary>
		/// Reloads four state images (normal, over, pressed, disabled) for each button, plus every
		/// label, title and message string, for CurrentUICulture. The message boxes in the button
		/// handlers show whatever these fields hold when they run.
		/// </summary>
		public void ApplyCurrentUICulture()
		{
			buttonAdd.NormalImage = ResourceHelper.LoadBitmap(resourceAssembly, 
                "Resources.Resources.Main_Panel.Connection_Management.ConnectionManagement",
                "add1.png", CurrentUICulture);
			buttonAdd.OverImage = ResourceHelper.LoadBitmap(resourceAssembly, 
                "Resources.Resources.Main_Panel.Connection_Management.ConnectionManagement",
                "add2.png", CurrentUICulture);
			buttonAdd.PressedImage = ResourceHelper.LoadBitmap(resourceAssembly, 
                "Resources.Resources.Main_Panel.Connection_Management.ConnectionManagement",
                "add3.png", CurrentUICulture);
			buttonAdd.DisabledImage = ResourceHelper.LoadBitmap(resourceAssembly, 
                "Resources.Resources.Main_Panel.Connection_Management.ConnectionManagement",
                "add4.png", CurrentUICulture);
			buttonUpdate.NormalImage = ResourceHelper.LoadBitmap(resourceAssembly, 
                "Resources.Resources.Main_Panel.Connection_Management.ConnectionManagement",
                "update1.png", CurrentUICulture);
			buttonUpdate.OverImage = ResourceHelper.LoadBitmap(resourceAssembly, 
                "Resources.Resources.Main_Panel.Connection_Management.ConnectionManagement", 
                "update2.png", CurrentUICulture);
			buttonUpdate.PressedImage = ResourceHelper.LoadBitmap(resourceAssembly, 
                "Resources.Resources.Main_Panel.Connection_Management.ConnectionManagement", 
                "update3.png", CurrentUICulture);
			buttonUpdate.DisabledImage = ResourceHelper.LoadBitmap(resourceAssembly, 
                "Resources.Resources.Main_Panel.Connection_Management.ConnectionManagement", 
                "update4.png", CurrentUICulture);
			buttonClose.NormalImage = ResourceHelper.LoadBitmap(resourceAssembly, 
                "Resources.Resources.Main_Panel.Connection_Management.ConnectionManagement",
                "close_sub1.png", CurrentUICulture);
			buttonClose.OverImage = ResourceHelper.LoadBitmap(resourceAssembly, 
                "Resources.Resources.Main_Panel.Connection_Management.ConnectionManagement",
                "close_sub2.png", CurrentUICulture);
			buttonClose.PressedImage = ResourceHelper.LoadBitmap(resourceAssembly, 
                "Resources.Resources.Main_Panel.Connection_Management.ConnectionManagement", 
                "close_sub3.png", CurrentUICulture);
			buttonClose.DisabledImage = ResourceHelper.LoadBitmap(resourceAssembly, 
                "Resources.Resources.Main_Panel.Connection_Management.ConnectionManagement", 
                "close_sub4.png", CurrentUICulture);
            
            // Form title and label texts; labelServer and labelUserName reuse keys from the
            // connection progress texts.
            this.Text = ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strAddUpdateServerFormTitle", CurrentUICulture);
            labelGroup.Text = ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "labelGroup", CurrentUICulture);
            labelServerID.Text = ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "labelServerID", CurrentUICulture);
            labelServerName.Text = ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "labelServerName", CurrentUICulture);
            labelServer.Text = ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strConnectingProgressServerIP", CurrentUICulture);
            labelPort.Text = ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "labelServerMainPort", CurrentUICulture);
            labelUserName.Text = ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strConnectingProgressUsername", CurrentUICulture);
            labelPassword.Text = ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "labelServerPassword", CurrentUICulture);
            strDefaultServerName = ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strDefaultServerNameInfo", CurrentUICulture);
            strAddUpdateTitle = ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strAddUpdateTitle", CurrentUICulture);
            strUpdateWarningMsg = ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strUpdateWarningMsg", CurrentUICulture);
            strServerInfoMsg = ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strServerInfoMsg", CurrentUICulture);
            strMainPortMsg = ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strMainPortMsg", CurrentUICulture);
            strMainPortTitle = ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strMainPortTitle", CurrentUICulture);
            strDuplicateServerIPTitle = ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strDuplicateServerIPTitle", CurrentUICulture);
            strDuplicateServerIPMsg = ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strDuplicateServerIPMsg", CurrentUICulture);
            // Confirmation shown by Update when a server with favorite references changes address.
            strDeleteReferenceFavoriteMsg = ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "msgDeleteReferenceFavoriteChannel", CurrentUICulture);
		}

		/// <summary>
		/// The key is passed to the base class after either action, so its default handling still
		/// runs.
		/// </summary>
		protected override bool ProcessCmdKey(ref Message msg, Keys keys)
		{
			// Close window when click ESC
			if ((keys & Keys.KeyCode) == Keys.Escape)
			{
				buttonClose_Click(buttonClose, EventArgs.Empty);
			}
				// Start connect when click ENTER
			else if ((keys & Keys.KeyCode) == Keys.Enter)
			{
				if (buttonAdd.Visible)
					buttonAdd_Click(buttonAdd, EventArgs.Empty);
				else
					buttonUpdate_Click(buttonUpdate, EventArgs.Empty);
			}
			return base.ProcessCmdKey(ref msg,keys);
		}

		/// <summary>
		/// Must run before the form is used: it sets every field the button handlers compare
		/// against. serverIp passes through Util.ExtractIp before it is stored. The separate port
		/// argument fills the port box and shadows the port field, so that field keeps its earlier
		/// value.
		/// </summary>
		public void InitSelectedServer(string serverID, string serverName, string serverIp, string userName, string password, int port, string strWrongIPAddressMsg, string strWrongIPAddressTitle, ArrayList arrServerList, ArrayList arrConnectedServerList, bool isAddNew, ArrayList arrAllGroupNode, string strNodePath, string strRootName, bool bHasFavoriteNode)
		{
            this.bHasFavoriteNode = bHasFavoriteNode;
            ServerID = serverID;
			ServerName = serverName;
			ServerIP = Util.ExtractIp(serverIp);
			Username = userName;
			Password = password;
			ArrServerList = arrServerList;
			ArrConnectedServerList = arrConnectedServerList;
			WrongIPAddressMsg = strWrongIPAddressMsg;
			WrongIPAddressTitle = strWrongIPAddressTitle;
            textBoxServerID.Text = serverID;
            textBoxServerName.Text = serverName;
			// Uses the stored values rather than the arguments, so the server box shows the output
			// of Util.ExtractIp.
			textBoxServer.Text = strServerIp;
			textBoxUserName.Text = strUsername;
			textBoxPassword.Text = strPassword;
			textBoxPort.Text = port.ToString();
            // Baseline for the favorite-reference check in Update: the resolved address combined
            // with the initial port.
            strOldServerIP = Util.GetIPAddressFromDNS(ServerIP);
            strOldServerIP = Util.CombineIpAndPort(strOldServerIP, port);
			
			// Add mode shows Add and lets the user pick a group; update mode shows Update and
			// locks the group.
			if(isAddNew)
			{
				buttonUpdate.Visible = false;
				buttonAdd.Visible = true;
				dropDownTreeView.Enabled = true;
			}
			else
			{
				buttonAdd.Visible = false;
				buttonUpdate.Visible = true;
				dropDownTreeView.Enabled = false;
			}
            // Rebuilds the tree from scratch with one root named strRootName; a node path of /Root
            // or /Root/ selects that root.
            dropDownTreeView.Nodes.Clear();
            dropDownTreeView.Nodes.Add(strRootName);
            
            if (strNodePath == "/" + strRootName  ||
                strNodePath == "/" + strRootName + "/")
            {
                dropDownTreeView.SetSelectedNode(dropDownTreeView.Nodes[0]);
            }
            // Path is concatenated directly with Name: Path /Root/ and Name Cams give /Root/Cams,
            // which selects the node when strNodePath is /Root/Cams or /Root/Cams/. A parent group
            // must come before its children in the list. AddNodeByPath only walks nodes that
            // already exist and skips the rest.
            for (int i = 0; i < arrAllGroupNode.Count; i++)
            {
                GroupTreeNode groupTreeNode = arrAllGroupNode[i] as GroupTreeNode;
                TreeNode node = new TreeNode(groupTreeNode.Name);
                AddNodeByPath(groupTreeNode.Path, node);
                if (groupTreeNode.Path + groupTreeNode.Name == strNodePath ||
                    groupTreeNode.Path + groupTreeNode.Name + "/" == strNodePath)
                {
                    dropDownTreeView.SetSelectedNode(node);
                }
            }

			// When serverIp is empty the address comes from Dns.GetHostEntry; any exception leaves
			// currentServer empty and ends the method, after all other setup is already done.
			if (serverIp == "")
			{
				IPHostEntry ipHostInfo = new IPHostEntry();
                try
                {
                    ipHostInfo = Dns.GetHostEntry(Util.ExtractIp(serverIp));
                }
                catch (Exception)
                {
                    this.currentServer = String.Empty;
                    return;
                }
                
				// Get the first IP, determine if it is an IPv4 address
				IPAddress matchedIp = new IPAddress(ipHostInfo.AddressList[0].GetAddressBytes());
                // An address whose text contains :: is passed over in favor of the next entry,
                // when one exists.
                if (matchedIp.ToString().IndexOf("::") != -1 && ipHostInfo.AddressList.Length > 1)
                    matchedIp = new IPAddress(ipHostInfo.AddressList[1].GetAddressBytes());
				this.currentServer = Util.CombineIpAndPort(matchedIp.ToString(),Util.ExtractPort(serverIp));
			}
			else
			{
				// Otherwise the address is resolved from ServerIP and combined with the port
				// argument, the same construction the button handlers use for comparison.
				this.currentServer = Util.CombineIpAndPort(Util.GetIPAddressFromDNS(ServerIP), port);
			}
		}

        /// <summary>
        /// Attaches targetNode under the existing node named by _path. The path is split on slashes
        /// with empty parts dropped, and its first part is taken as the root without being
        /// compared. If the last part equals the root's text, the node goes straight under the
        /// root. Otherwise each later part must match the text of a child of the previous node.
        /// Example: /Root/A/B/ gives Root, A, B; A is found under Root, B under A, and the node is
        /// added under B.
        /// </summary>
        public void AddNodeByPath(string _path, TreeNode targetNode)
        {
            if (_path == null || _path.Length <= 0)
            {
                return;
            }

            string[] pathElements = _path.Split(new Char[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
            if (pathElements.Length < 0)
            {
                return;
            }

            TreeNode node = dropDownTreeView.Nodes[0];
            if (node == null)
            {
                return;
            }

            if (pathElements[pathElements.Length - 1] == node.Text)
            {
                node.Nodes.Add(targetNode);
            }
            else
            {
                bool bNextExist = false;
                // The loop stops as soon as a part has no matching child, leaving bNextExist true
                // so the node is not added.
                for (int i = 1; i < pathElements.Length && bNextExist == false; i++)
                {
                    // Assume missing until a child with the same text is found.
                    bNextExist = true;

                    foreach (TreeNode child in node.Nodes)
                    {
                        if (child.Text == pathElements[i])
                        {
                            node = child;
                            bNextExist = false;  //find it
                            break;
                        }
                    }
                }

                //the targetnode is invalid
                if (bNextExist == true)
                    return;

                node.Nodes.Add(targetNode);
            }
        }
        /// <summary>
        /// Appends the node's text and a slash, then recurses to the parent, so the path comes out
        /// leaf first: B under A under Root gives B/A/Root.
        /// </summary>
        private void GetPath(TreeNode _node, ref string strPath)
        {
            if (_node.Parent != null)
            {
                strPath = strPath + _node.Text + "/";
                GetPath(_node.Parent, ref strPath);
            }
            else
            {
                strPath = strPath + _node.Text;
            }
        }

		/// <summary>
		/// Lets outside code close the dialog with the same outcome as the Close button.
		/// </summary>
		public void CloseNewSiteForm()
		{
			buttonClose_Click(buttonClose, EventArgs.Empty);
		}

		/// <summary>
		/// Records outcome 0 and hides rather than closes, so the form and its values remain
		/// available.
		/// </summary>
		private void buttonClose_Click(object sender, System.EventArgs e)
		{
			IsAddServer = 0;
			this.Hide();
		}

		/// <summary>
		/// Checks run in a fixed order and stop at the first failure with a message: required
		/// fields, then an address that resolves to a valid IP. The port must be from 5001 to
		/// 65535, stricter than the port box's own lower bound of 1024. The fields are copied and
		/// outcome 2 recorded only after every check and the optional favorite prompt.
		/// </summary>
		private void buttonUpdate_Click(object sender, System.EventArgs e)
		{
			if (textBoxServer.Text == "" || textBoxUserName.Text == "" || textBoxPassword.Text == "")
			{
                MessageBox.Show(this, strServerInfoMsg, strAddUpdateTitle, 
                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}

			string strIp = Util.GetIPAddressFromDNS(textBoxServer.Text);
			if (strIp == "" || !StringValidator.IsValidIpAddressRegEx(strIp))
			{
				MessageBox.Show(this, strWrongIPAddressMsg, strWrongIPAddressTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}
            
            if (this.textBoxPort.Text == "" || Int32.Parse(textBoxPort.Text) < 5001 || Int32.Parse(textBoxPort.Text) > 65535)
            {
                MessageBox.Show(this, strMainPortMsg, strMainPortTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
			// This combined value is what gets compared against the entries of both server lists.
			strIp = Util.CombineIpAndPort(strIp, Int32.Parse(textBoxPort.Text));

			// Avoid to update a connected server
			foreach (string tmpSrv in ArrConnectedServerList)
			{
				// Update is refused if either the new address or the address the server had when
				// the dialog opened is in the connected list.
				if ((String.Compare(tmpSrv, strIp, true, CultureInfo.InvariantCulture) == 0) 
					|| (String.Compare(tmpSrv, currentServer, true) == 0))
				{
					MessageBox.Show(this, strUpdateWarningMsg, strAddUpdateTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					buttonUpdate.Enabled = true;
					return;
				}
			}

			bool IsDupIP = false;

            foreach (string serverIP in ArrServerList)
            {
                // A match equal to currentServer is the server being edited, so saving an
                // unchanged address is not a duplicate.
                if (String.Compare(serverIP, strIp, true, CultureInfo.InstalledUICulture) == 0 &&
                    String.Compare(serverIP, currentServer, true) != 0)
                {
                    MessageBox.Show(this, strDuplicateServerIPMsg, strDuplicateServerIPTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    IsDupIP = true;
                    break;
                }
            }
            if (IsDupIP)
            {
                return;
            }
            strNewServerIP = strIp;


            // The user is asked only when the server has favorite references and its address
            // changed; No, the default button, cancels and leaves the form open.
            if (bHasFavoriteNode &&
                String.Compare(strOldServerIP, strNewServerIP, true, CultureInfo.InstalledUICulture) != 0 &&
                DialogResult.No == MessageBox.Show(this, strDeleteReferenceFavoriteMsg, 
                      strAddUpdateTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2))
                return;

            AddUpdateServer();
            IsAddServer = 2;
            this.Hide();
		}

		/// <summary>
		/// Runs the same field, address and port checks as Update. It compares the new address
		/// against every entry of the server list with no exemption and does not consult the
		/// connected list. On success it copies the fields and records outcome 1.
		/// </summary>
		private void buttonAdd_Click(object sender, System.EventArgs e)
		{
			if (textBoxServer.Text == "" || textBoxUserName.Text == "" || textBoxPassword.Text == "")
			{
                MessageBox.Show(this, strServerInfoMsg, strAddUpdateTitle, 
                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}

			string strIp = Util.GetIPAddressFromDNS(textBoxServer.Text);
			if (strIp == "" || !StringValidator.IsValidIpAddressRegEx(strIp))
			{
				MessageBox.Show(this, strWrongIPAddressMsg, strWrongIPAddressTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}

            if (this.textBoxPort.Text == "" || Int32.Parse(textBoxPort.Text) < 5001 || Int32.Parse(textBoxPort.Text) > 65535)
            {
                MessageBox.Show(this, strMainPortMsg, strMainPortTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
			strIp = Util.CombineIpAndPort(strIp, Int32.Parse(textBoxPort.Text));

			foreach (string serverIp in ArrServerList)
			{
				if (String.Compare(serverIp, strIp, true, CultureInfo.InvariantCulture) == 0)
				{
					MessageBox.Show(this, strDuplicateServerIPMsg, strDuplicateServerIPTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					buttonUpdate.Enabled = true;
					return;
				}
			}

			AddUpdateServer();
			IsAddServer = 1;
			this.Hide();
		}

        /// <summary>
        /// ServerIP receives the typed server text, not the resolved address, combined with the
        /// port, so after this call its form differs from the value InitSelectedServer stored.
        /// </summary>
        private void AddUpdateServer()
        {
            ServerID = textBoxServerID.Text;
            ServerName = textBoxServerName.Text;
            ServerIP = textBoxServer.Text;//Server IP address Or DNS Name
            Username = textBoxUserName.Text;
            Password = textBoxPassword.Text;
            // Both callers return earlier when the port text is empty, so parsing here always has
            // text.
            Port = Int32.Parse(textBoxPort.Text);
            ServerIP = Util.CombineIpAndPort(ServerIP, Port);
        }


		private void textBoxServer_TextChanged(object sender, System.EventArgs e)
		{

		}

		/// <summary>
		/// Leaving the ID empty restores the default ID instead.
		/// </summary>
		private void textBoxServerID_Leave(object sender, System.EventArgs e)
		{
			if (textBoxServerID.Text == "")
				this.textBoxServerID.Text = this.strDefaultServerID;
		}

		/// <summary>
		/// Leaving the name empty restores the culture-specific default name.
		/// </summary>
		private void textBoxServerName_Leave(object sender, System.EventArgs e)
		{
            if (textBoxServerName.Text == "")
			this.textBoxServerName.Text = this.strDefaultServerName;
		}

		/// <summary>
		/// Leaving the port empty restores the same default the port field starts with.
		/// </summary>
		private void textBoxPort_Leave(object sender, System.EventArgs e)
		{
			if (textBoxPort.Text == "")
				this.textBoxPort.Text = 17221.ToString();
		}
		
		#region Properties

		/// <summary>
		/// Setting a culture whose name equals the current one, compared case-sensitively, returns
		/// without reloading; any other culture is stored, then ApplyCurrentUICulture reloads
		/// everything.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
        public CultureInfo CurrentUICulture
		{
            get{return this.cultureInfo;}
            set
            {
                if (string.Compare(this.cultureInfo.Name, value.Name, false, CultureInfo.InvariantCulture) == 0) 
                    return;

                this.cultureInfo = value;
                
                ApplyCurrentUICulture();
            }
		}

		public string ServerID
		{
			set
			{
				this.strServerID = value;
			}
			get
			{
				return this.strServerID;
			}
		}
		public string ServerName
		{
			set
			{
				this.strServerName = value;
			}
			get
			{
				return this.strServerName;
			}
		}
		public string ServerIP
		{
			set
			{
				this.strServerIp = value;
			}
			get
			{
				return this.strServerIp;
			}
		}
		public string Username
		{
			set
			{
				this.strUsername = value;
			}
			get
			{
				return this.strUsername;
			}
		}
		public string Password
		{
			set
			{
				this.strPassword = value;
			}
			get
			{
				return this.strPassword;
			}
		}
		public int Port
		{
            set {this.port = value;}
			get	{return this.port;}
		}
		/// <summary>
		/// 0 after Close or Esc, 1 after a successful Add, 2 after a successful Update;
		/// InitSelectedServer does not reset it.
		/// </summary>
		public int IsAddServer
		{
			set
			{
				this.bIsAddServer = value;
			}
			get
			{
				return this.bIsAddServer;
			}
		}
		/// <summary>
		/// Replaced by InitSelectedServer with the caller's list; the form only reads it.
		/// </summary>
		public ArrayList ArrServerList
		{
			set
			{
				this.arrServerList = value;
			}
			get
			{
				return this.arrServerList;
			}
		}

		public ArrayList ArrConnectedServerList
		{
			set
			{
				this.arrConnectedServerList = value;
			}
			get
			{
				return this.arrConnectedServerList;
			}
		}
		
		public string WrongIPAddressMsg
		{
			set
			{
				this.strWrongIPAddressMsg = value;
			}
			get
			{
				return this.strWrongIPAddressMsg;
			}
		}
		
		public string WrongIPAddressTitle
		{
			set
			{
				this.strWrongIPAddressTitle = value;
			}
			get
			{
				return this.strWrongIPAddressTitle;
			}
		}

		/// <summary>
		/// The setter ignores its value. The getter uses the selected node, or the root when
		/// nothing is selected, and returns an empty string only when the tree has no nodes.
		/// </summary>
		public string SelectedNodePath
		{
			set
			{}
			get
			{
				string strPath = "";
				TreeNode selectedNode = dropDownTreeView.SelectedNode;
				if (selectedNode == null && dropDownTreeView.Nodes.Count > 0)
					selectedNode = dropDownTreeView.Nodes[0];
				if (selectedNode == null)
					return strPath;
				this.GetPath(selectedNode, ref strPath);
    			
				// Reverses the leaf-first text from GetPath, prefixing each part with a slash:
				// B/A/Root becomes /Root/A/B, the form InitSelectedServer matches as strNodePath.
				string[] strPathSep = strPath.Split('/');
				strPath = "";
				for (int i = strPathSep.Length - 1; i >= 0; i--)
				{
					strPath = strPath + "/" + strPathSep[i];
				}
				return strPath;
			}
		}
		#endregion		
	}
}
