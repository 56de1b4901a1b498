/*
 * Shows a small dialog with a read-only user name and a password box, and asks the user to
 * re-enter that user's password. OK and Cancel raise OnLogoutConfirmPasswordHandler with true or
 * false, and the caller then reads ConfirmPassword. The on-screen-keyboard button raises
 * OnLogoutFormRequestDisplayOSK. Assigning a CurrentUICulture with a different name reloads the
 * background colour, button images and label texts through ApplyCurrentUICulture. The background
 * is composed off-screen with a raised 3D border, and Alt+F4 is swallowed so the window cannot be
 * closed that way.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Reflection;
using GraphicControls.Controls.PELBETRO_Specific.Parent;
using GraphicControls.Controls.PELBETRO_Specific.Globalization_Interface;
using System.Globalization;
using GraphicControls.Utils;
using GraphicControls.Controls.TextBoxes;


namespace GraphicControls.Controls.PELBETRO_Specific.Login_Form
{
	/// <summary>
	/// Summary description for ActiveUserPasswordForm.
	/// </summary>
	public class ActiveUserPasswordForm : ParentForm , GlobalizationInterface
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.Windows.Forms.Label labelUserName;
		private GraphicControls.Controls.Buttons.Button buttonOk;
		private GraphicControls.Controls.Buttons.Button buttonCancel;

		#region Handling of OSK Events
		public delegate void LogoutFormRequestDisplayOSK (object sender, bool bDisplay);
		/// <summary>
		/// Raised only by the OSK button click, and always with bDisplay set to true.
		/// </summary>
		public event LogoutFormRequestDisplayOSK OnLogoutFormRequestDisplayOSK;
		#endregion

		private System.Windows.Forms.Label labelPassword;
		private TextBoxAlphanumeric textBoxPassword;
		private TextBoxAlphanumeric textBoxUserName;
		private GraphicControls.Controls.Buttons.Button buttonLogoutOSK;
		private System.Windows.Forms.Label labelPrompt;

        public delegate void LogoutConfirmPasswordDelegate(object sender, bool bOK);
        /// <summary>
        /// bOK is true from the OK button and false from the Cancel button; with no subscriber,
        /// neither click has any effect from this class.
        /// </summary>
        public event LogoutConfirmPasswordDelegate OnLogoutConfirmPasswordHandler;

        private System.ComponentModel.Container components = null;

        public ActiveUserPasswordForm()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            // Replaces the lists set in InitializeComponent so both boxes reject the same
            // characters: the password box gains ':' and '\0', and the user-name box gains the
            // space.
            textBoxPassword.InvalidChars = new char[] { '%', '*', '\"', '+', '?', '>', '<', ':', '\\', '`', '|', '/', ' ', '\0' };

            textBoxUserName.InvalidChars = new char[] { '%', '*', '\"', '+', '?', '>', '<', ':', '\\', '`', '|', '/', ' ', '\0' };
		}

		/// <summary>
		/// Set/Get the culture to use to display the control. This
		/// value set the property CurrentUICulture. Its value is used in the overloaded version
		/// of InitializeComponent to load the resources corresponding to CurrentUICulture.
		/// The default value is the InvariantCulture.
		/// </summary>
		[Browsable(false)]
		public CultureInfo CurrentUICulture
		{
			get
			{
				return cultureInfo;
			}
			set
			{
				// The names are compared case-sensitively. Resources are reloaded only when the
				// name differs, so assigning the current culture again, including InvariantCulture
				// at startup, does nothing.
				if(String.Compare(cultureInfo.Name, value.Name, false, CultureInfo.InvariantCulture) != 0)
				{
					cultureInfo = value;
					ApplyCurrentUICulture();
				}
			}
		}

		/// <summary>
		/// Write-only. The box is disabled in InitializeComponent, so the user sees the name but
		/// cannot edit it.
		/// </summary>
		public string UserName
		{
			set
			{
				textBoxUserName.Text = value;
			}
		}

		/// <summary>
		/// Returns the raw typed text. Callers read it after the confirm event reports true.
		/// </summary>
		public string ConfirmPassword
		{
			get
			{
				return textBoxPassword.Text;
			}
		}

		/// <summary>
		/// Lets code in the same assembly relabel the user-name caption. A later
		/// ApplyCurrentUICulture call overwrites it with the resource string.
		/// </summary>
		internal string FormLabelText 
		{
			get
			{
				return labelUserName.Text;
			}
			set
			{
				labelUserName.Text = value;
			}
		}

		#region Others Handles of Events
		/// <summary>
		/// Don't have to draw something, but we want a clean client area background only.
		/// </summary>
		/// <param name="pevent"></param>
		protected override void OnPaintBackground(PaintEventArgs pevent)
		{
			// Everything is drawn into a bitmap the size of the form and then copied in one step.
			// The border goes on first, and the fill is inset 2 pixels on each side so it does not
			// cover the border. For example, a 384x208 client area gives a fill rectangle at (2,2)
			// sized 380x204.
			Graphics dc = pevent.Graphics;

			//Change the graphic representation mode.
			dc.PageUnit = GraphicsUnit.Pixel;


			//Use a second Bitmap for clearing the old one from garbages . (optionnal)
			Bitmap bitmap = new Bitmap(Width, Height);
			Graphics bitmap_dc=  Graphics.FromImage(bitmap);

			ControlPaint.DrawBorder3D (bitmap_dc, ClientRectangle, Border3DStyle.RaisedInner, Border3DSide.All); 

			//FillRectangle or DrawImage
			Rectangle rectangle = new Rectangle(
				ClientRectangle.X + 2,
				ClientRectangle.Y + 2, 
				ClientRectangle.Width - 4, 
				ClientRectangle.Height - 4);

			// A background image is stretched over the inset rectangle; without one, BackColor
			// fills it instead.
			if (BackgroundImage != null)
			{
				bitmap_dc.DrawImage(BackgroundImage, rectangle);
			}
			else
			{
				using (SolidBrush solid_brush = new SolidBrush(BackColor))
				{
					bitmap_dc.FillRectangle(solid_brush, rectangle); 
				}
			}

			// The composed bitmap is copied to the screen at the origin, so it replaces whatever
			// was in the client area.
			dc.DrawImage(bitmap, 0, 0);

			//Dispose
			bitmap.Dispose();
			bitmap_dc.Dispose();

		}

		#endregion

		#region OnLoad Event Handle
		protected override void OnLoad(EventArgs e)
		{
			// The base call raises Load first, so any password text set by Load subscribers is
			// still cleared by the next line.
			base.OnLoad (e);

			//Doing so the password field shows nothing (I'm not able to do with InitializeComponent()!)
			this.textBoxPassword.Text="";
		}
		#endregion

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
		#region Globalization Interface

		public void ApplyCurrentUICulture()
		{
            // Cancel and OK images come from the shared setup-mode resource base. OSK images and
            // all strings come from the login-window base. Image names ending 1 to 4 map to
            // normal, hover, pressed and disabled. The OK button gets no text because its
            // EnableText is false.
            this.BackColor = Resources.RESOURCES.COLOR_CONSTANTS.WINDOW_BACKGROUND_COLOR;

			this.buttonCancel.NormalImage = ResourceHelper.LoadBitmap(this.resourceAssembly,this.graphicResourceSharedFileName ,"cancel1.png",this.CurrentUICulture);
			this.buttonCancel.OverImage = ResourceHelper.LoadBitmap(this.resourceAssembly,this.graphicResourceSharedFileName ,"cancel2.png",this.CurrentUICulture);
			this.buttonCancel.PressedImage = ResourceHelper.LoadBitmap(this.resourceAssembly,this.graphicResourceSharedFileName ,"cancel3.png",this.CurrentUICulture);
			this.buttonCancel.DisabledImage = ResourceHelper.LoadBitmap(this.resourceAssembly,this.graphicResourceSharedFileName ,"cancel4.png",this.CurrentUICulture);

			this.buttonOk.NormalImage = ResourceHelper.LoadBitmap(this.resourceAssembly,this.graphicResourceSharedFileName ,"ok_cancel_size1.png",this.CurrentUICulture);
			this.buttonOk.OverImage = ResourceHelper.LoadBitmap(this.resourceAssembly,this.graphicResourceSharedFileName ,"ok_cancel_size2.png",this.CurrentUICulture);
			this.buttonOk.PressedImage = ResourceHelper.LoadBitmap(this.resourceAssembly,this.graphicResourceSharedFileName ,"ok_cancel_size3.png",this.CurrentUICulture);
			this.buttonOk.DisabledImage = ResourceHelper.LoadBitmap(this.resourceAssembly,this.graphicResourceSharedFileName ,"ok_cancel_size4.png",this.CurrentUICulture);

			this.buttonLogoutOSK.NormalImage = ResourceHelper.LoadBitmap(this.resourceAssembly,this.graphicResourceFileNameOfLoginForm,"OSKLogin1.png",this.CurrentUICulture);
			this.buttonLogoutOSK.OverImage = ResourceHelper.LoadBitmap(this.resourceAssembly,this.graphicResourceFileNameOfLoginForm,"OSKLogin2.png",this.CurrentUICulture);
			this.buttonLogoutOSK.PressedImage = ResourceHelper.LoadBitmap(this.resourceAssembly,this.graphicResourceFileNameOfLoginForm,"OSKLogin3.png",this.CurrentUICulture);
			this.buttonLogoutOSK.DisabledImage = ResourceHelper.LoadBitmap(this.resourceAssembly,this.graphicResourceFileNameOfLoginForm ,"OSKLogin4.png",this.CurrentUICulture);

			this.labelPrompt.Text = ResourceHelper.LoadString(this.resourceAssembly, this.stringResourceFileName, "strCaptionConfirmPassword", this.CurrentUICulture);
			this.labelUserName.Text = ResourceHelper.LoadString(this.resourceAssembly, this.stringResourceFileName, "labelUserNameText", this.CurrentUICulture);
			this.labelPassword.Text = ResourceHelper.LoadString(this.resourceAssembly, this.stringResourceFileName, "labelPasswordText", this.CurrentUICulture);

			this.buttonCancel.Text = ResourceHelper.LoadString(this.resourceAssembly, this.stringResourceFileName, "buttonCancel", this.CurrentUICulture);
		}
		#endregion


		#region Process Key Handle for OSK
		/// <summary>
		/// Swallow Alt+F4 so the form can't be closed with it
		/// </summary>
		/// <param name="msg"></param>
		/// <param name="keyData"></param>
		/// <returns></returns>
		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			// This is a bit-mask test, so any keyData that contains both the Alt and F4 bits
			// matches, including combinations with extra modifiers. Returning true marks the key
			// as handled, so it never reaches the default close handling.
			Keys key_pressed = Keys.F4 | Keys.Alt;

			if ((key_pressed & keyData) == key_pressed)
			{
				return true;
			}

			// Call the base class
			return base.ProcessCmdKey (ref msg, keyData);
		}
		#endregion

		#region Button Handlers
		private void buttonLogoutOSK_Click(object sender, System.EventArgs e)
		{
			if (this.OnLogoutFormRequestDisplayOSK != null)
			{
				OnLogoutFormRequestDisplayOSK (this, true);	
			}
		}

		private void buttonOk_Click(object sender, System.EventArgs e)
		{
			if (OnLogoutConfirmPasswordHandler != null)
			{
				OnLogoutConfirmPasswordHandler (this, true);	
			}
		}

		private void buttonCancel_Click(object sender, System.EventArgs e)
		{
			if (OnLogoutConfirmPasswordHandler != null)
			{
				OnLogoutConfirmPasswordHandler (this, false);	
			}
		}
		#endregion


		public TextBoxAlphanumeric TextBoxPassword
		{
			get
			{
				return this.textBoxPassword;
			}
		}

		/// <summary>
		/// Designer layout. The InvalidChars lists set here are overwritten by the constructor
		/// right after this method returns. CancelButton points at Cancel, which also carries
		/// DialogResult.Cancel.
		/// </summary>
		private void InitializeComponent()
		{
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(GraphicControls.Controls.PELBETRO_Specific.Login_Form.ActiveUserPasswordForm));
            this.labelUserName = new System.Windows.Forms.Label();
            this.buttonOk = new GraphicControls.Controls.Buttons.Button();
            this.buttonCancel = new GraphicControls.Controls.Buttons.Button();
            this.textBoxPassword = new GraphicControls.Controls.TextBoxes.TextBoxAlphanumeric();
            this.labelPassword = new System.Windows.Forms.Label();
            this.textBoxUserName = new GraphicControls.Controls.TextBoxes.TextBoxAlphanumeric();
            this.buttonLogoutOSK = new GraphicControls.Controls.Buttons.Button();
            this.labelPrompt = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // labelUserName
            // 
            this.labelUserName.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.labelUserName.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.labelUserName.Location = new System.Drawing.Point(8, 48);
            this.labelUserName.Name = "labelUserName";
            this.labelUserName.Size = new System.Drawing.Size(120, 23);
            this.labelUserName.TabIndex = 1;
            this.labelUserName.Text = "User Name:";
            this.labelUserName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // buttonOk
            // 
            this.buttonOk.AllowToggleWhenEnableFalse = false;
            this.buttonOk.BackColor = System.Drawing.Color.Transparent;
            this.buttonOk.DisplayButtonText = "";
            this.buttonOk.DisplayTextColor = System.Drawing.Color.WhiteSmoke;
            this.buttonOk.DragAndDrop = false;
            this.buttonOk.EnableText = false;
            this.buttonOk.ForeColor = System.Drawing.Color.Transparent;
            this.buttonOk.Location = new System.Drawing.Point(61, 152);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.NormalImage = ((System.Drawing.Image)(resources.GetObject("buttonOk.NormalImage")));
            this.buttonOk.Size = new System.Drawing.Size(78, 24);
            this.buttonOk.SizeOfFont = 15;
            this.buttonOk.TabIndex = 1;
            this.buttonOk.TextAlignment = System.Drawing.StringAlignment.Center;
            this.buttonOk.TransparencyEnabled = false;
            this.buttonOk.TransparentPoint = new System.Drawing.Point(1, 1);
            this.buttonOk.UseAlphaChannel = false;
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.AllowToggleWhenEnableFalse = false;
            this.buttonCancel.BackColor = System.Drawing.Color.Transparent;
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.DisplayButtonText = "";
            this.buttonCancel.DisplayTextColor = System.Drawing.Color.WhiteSmoke;
            this.buttonCancel.DragAndDrop = false;
            this.buttonCancel.EnableText = false;
            this.buttonCancel.ForeColor = System.Drawing.Color.Transparent;
            this.buttonCancel.Location = new System.Drawing.Point(153, 152);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.NormalImage = ((System.Drawing.Image)(resources.GetObject("buttonCancel.NormalImage")));
            this.buttonCancel.Size = new System.Drawing.Size(78, 24);
            this.buttonCancel.SizeOfFont = 15;
            this.buttonCancel.TabIndex = 3;
            this.buttonCancel.TextAlignment = System.Drawing.StringAlignment.Center;
            this.buttonCancel.TransparencyEnabled = false;
            this.buttonCancel.TransparentPoint = new System.Drawing.Point(1, 1);
            this.buttonCancel.UseAlphaChannel = false;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // textBoxPassword
            // 
            this.textBoxPassword.AcceptsReturn = true;
            this.textBoxPassword.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBoxPassword.Flags = 0;
            this.textBoxPassword.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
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
        ' ',
        '|',
        '/'};
            this.textBoxPassword.Location = new System.Drawing.Point(136, 80);
            this.textBoxPassword.MaxLength = 60;
            this.textBoxPassword.Name = "textBoxPassword";
            this.textBoxPassword.PasswordChar = '|';
            this.textBoxPassword.Size = new System.Drawing.Size(200, 21);
            this.textBoxPassword.TabIndex = 0;
            // 
            // labelPassword
            // 
            this.labelPassword.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.labelPassword.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.labelPassword.Location = new System.Drawing.Point(8, 80);
            this.labelPassword.Name = "labelPassword";
            this.labelPassword.Size = new System.Drawing.Size(120, 23);
            this.labelPassword.TabIndex = 2;
            this.labelPassword.Text = "Password:";
            this.labelPassword.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // textBoxUserName
            // 
            this.textBoxUserName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBoxUserName.Enabled = false;
            this.textBoxUserName.Flags = 0;
            this.textBoxUserName.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.textBoxUserName.InvalidChars = new char[] {
        '%',
        '*',
        '\"',
        '+',
        '?',
        '>',
        '<',
        ':',
        '\\',
        '`',
        '|',
        '/',
        '\0'};
            this.textBoxUserName.Location = new System.Drawing.Point(136, 48);
            this.textBoxUserName.MaxLength = 60;
            this.textBoxUserName.Name = "textBoxUserName";
            this.textBoxUserName.Size = new System.Drawing.Size(200, 21);
            this.textBoxUserName.TabIndex = 2;
            // 
            // buttonLogoutOSK
            // 
            this.buttonLogoutOSK.AllowToggleWhenEnableFalse = false;
            this.buttonLogoutOSK.BackColor = System.Drawing.Color.Transparent;
            this.buttonLogoutOSK.DisplayButtonText = "";
            this.buttonLogoutOSK.DisplayTextColor = System.Drawing.Color.WhiteSmoke;
            this.buttonLogoutOSK.DragAndDrop = false;
            this.buttonLogoutOSK.EnableText = false;
            this.buttonLogoutOSK.ForeColor = System.Drawing.Color.Transparent;
            this.buttonLogoutOSK.Location = new System.Drawing.Point(245, 152);
            this.buttonLogoutOSK.Name = "buttonLogoutOSK";
            this.buttonLogoutOSK.NormalImage = ((System.Drawing.Image)(resources.GetObject("buttonLogoutOSK.NormalImage")));
            this.buttonLogoutOSK.Size = new System.Drawing.Size(78, 25);
            this.buttonLogoutOSK.SizeOfFont = 15;
            this.buttonLogoutOSK.TabIndex = 4;
            this.buttonLogoutOSK.TextAlignment = System.Drawing.StringAlignment.Center;
            this.buttonLogoutOSK.TransparencyEnabled = false;
            this.buttonLogoutOSK.TransparentPoint = new System.Drawing.Point(1, 1);
            this.buttonLogoutOSK.UseAlphaChannel = false;
            this.buttonLogoutOSK.Click += new System.EventHandler(this.buttonLogoutOSK_Click);
            // 
            // labelPrompt
            // 
            this.labelPrompt.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.labelPrompt.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.labelPrompt.Location = new System.Drawing.Point(8, 16);
            this.labelPrompt.Name = "labelPrompt";
            this.labelPrompt.Size = new System.Drawing.Size(368, 23);
            this.labelPrompt.TabIndex = 5;
            this.labelPrompt.Text = "Please enter your name and password";
            this.labelPrompt.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ActiveUserPasswordForm
            // 
            this.AcceptButton = this.buttonOk;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(384, 208);
            this.ControlBox = false;
            this.Controls.Add(this.labelPrompt);
            this.Controls.Add(this.buttonLogoutOSK);
            this.Controls.Add(this.textBoxPassword);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.labelPassword);
            this.Controls.Add(this.textBoxUserName);
            this.Controls.Add(this.labelUserName);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ActiveUserPasswordForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.ResumeLayout(false);

		}

		#region Private Data
		/// <summary>
		/// Starts as InvariantCulture and changes only through the CurrentUICulture setter, which
		/// also triggers the resource reload.
		/// </summary>
		private CultureInfo cultureInfo = CultureInfo.InvariantCulture;
		//
		// Constant
		//
		private readonly Assembly resourceAssembly = Resources.ResourcesInterface.Assembly;
		/// <summary>
		/// Manifest resource base names inside resourceAssembly; the string base and the login-form
		/// graphic base are the same value.
		/// </summary>
		private readonly string graphicResourceSharedFileName = "Resources.Resources.Main_Panel.Setup_Mode.SetupMode";
		private readonly string stringResourceFileName = "Resources.Resources.Login_Window.LoginWindow";
		private readonly string graphicResourceFileNameOfLoginForm = "Resources.Resources.Login_Window.LoginWindow";
		#endregion
	}
}
