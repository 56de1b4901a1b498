/*
 * A fixed tool window that collects a user name and password, reports login and logout requests to
 * its host through LoginFormChanged, and asks the host to show an on-screen keyboard. Show,
 * ShowDialog, Hide, Activate and DisplayWrongLoginMessage each wrap an action in
 * ThreadLoginFormEventArgs and send it to SetLoginForm, posting it with BeginInvoke when they are
 * called off the UI thread. The buttonClicked flag is shared by buttonLogin_Click and SetLoginForm
 * so that only one login request goes out until the host shows the form again or reports a wrong
 * login. Localized images and texts, including the wrong-login message, are loaded by
 * ApplyCurrentUICulture.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Globalization;
using System.Resources;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Serialization;
using Resources;
using GraphicControls.Controls.Buttons;
using GraphicControls.Controls.PELBETRO_Specific.Parent;
using GraphicControls.Controls.PELBETRO_Specific.Globalization_Interface;
using GraphicControls.Utils;

namespace GraphicControls.Controls.PELBETRO_Specific.Login_Form
{
	/// <summary>
	/// Summary description for LoginForm.
	/// </summary>
	public class LoginForm: ParentForm , GlobalizationInterface
	{
		/// <summary>
		/// Only the on-screen keyboard button raises this, and it always passes true.
		/// </summary>
		public delegate void LoginFormRequestDisplayOSK(object sender, bool bDisplay); 

		#region Declarations
				
		// Windows GUI controls
		private System.Windows.Forms.Label labelUserName;
		private System.Windows.Forms.Label labelPassword;
		private System.Windows.Forms.Label labelPrompt;
		private System.Windows.Forms.TextBox textBoxUserName;
		private System.Windows.Forms.TextBox textBoxPassword;
        private GraphicControls.Controls.Buttons.Button buttonCancel;
        private GraphicControls.Controls.Buttons.Button buttonLogin;
		private System.Windows.Forms.Label labelDescription;
		/// <summary>
		/// Set only after a listener has received the login request. It is cleared on the SHOW,
		/// SHOW_DIALOG and WRONG_LOGIN actions, so while the form stays shown the host must report
		/// a failed attempt through DisplayWrongLoginMessage before another Login click gets through.
		/// </summary>
		private bool buttonClicked = false; //True when login button is clicked (used to forbid multiple logins)
		/// <summary>
		/// Created in the constructor; it points at SetLoginForm so that BeginInvoke can post
		/// actions to the UI thread.
		/// </summary>
		private ThreadLoginFormEventDelegate SetLoginFormDelegate;
		/// <summary>
		/// Carries a LOGIN action with the typed user name and password, or with user "LOGOUT" and
		/// an empty password from Cancel and ApplyLOGOUTUser.
		/// </summary>
		public event ThreadLoginFormEventDelegate LoginFormChanged = null;

        private GraphicControls.Controls.Buttons.Button buttonLoginOSK;
		public event LoginFormRequestDisplayOSK OnLoginFormRequestDisplayOSK = null;

		#endregion

		#region Windows Form Designer generated code declarations
		private System.ComponentModel.Container components = null;	

		#endregion

		#region Strings		
		/// <summary>
		/// Starts as the invariant culture, so resources are loaded only once a culture with a
		/// different name is assigned.
		/// </summary>
		private CultureInfo cultureInfo= CultureInfo.InvariantCulture; 
		private readonly Assembly resourceAssembly= ResourcesInterface.Assembly;
		/// <summary>
		/// Both resource names are the same, so images and strings come from one resource set.
		/// </summary>
		private readonly string graphicResourceFileName= @"Resources.Resources.Login_Window.LoginWindow";
		private readonly string stringResourceFileName= @"Resources.Resources.Login_Window.LoginWindow";
		
		/// <summary>
		/// Both message texts stay empty until ApplyCurrentUICulture has run; WRONG_LOGIN shows
		/// them as they are.
		/// </summary>
		private string stringWrongLogin= string.Empty;
		private string strWrongLoginTitle= string.Empty;

		#endregion		

		#region Constructor/Destructeur
		public LoginForm()
		{
			// Windows Form Designer: required to call
			InitializeComponent();
			
			// SetCenterScreenPosition later switches this to Manual when the host positions the
			// form itself.
			this.StartPosition= FormStartPosition.CenterScreen;

			// Create thread delegate
			this.SetLoginFormDelegate= new ThreadLoginFormEventDelegate(SetLoginForm);
		}
		#endregion

		#region Background
		/// <summary>
		/// Composes the whole background in an off-screen bitmap and then copies it to the screen
		/// in a single draw: a raised 3D border first, then the background image or BackColor
		/// inside it.
		/// </summary>
		protected override void OnPaintBackground(PaintEventArgs pevent)
		{
			// getting the graphics object
			Graphics graphicsObject= pevent.Graphics;
			graphicsObject.PageUnit= GraphicsUnit.Pixel;

			Bitmap tempBitmap= new Bitmap(this.Width, this.Height);
			Graphics tempGraphics= Graphics.FromImage(tempBitmap);
            
			ControlPaint.DrawBorder3D(tempGraphics, this.ClientRectangle, Border3DStyle.RaisedInner, Border3DSide.All);
			// Insets 2 pixels on each side so the border stays visible; a 384 by 208 client area
			// gives a rectangle at (2,2) sized 380 by 204.
			Rectangle imageRectangle= new Rectangle(this.ClientRectangle.X + 2, this.ClientRectangle.Y + 2, this.ClientRectangle.Width - 4, this.ClientRectangle.Height -4);

			// if the background image is valid
			if (this.BackgroundImage != null)
			{
				tempGraphics.DrawImage(this.BackgroundImage, imageRectangle);
			}
			else
			{
				using (SolidBrush backgroundBrush= new SolidBrush(this.BackColor))
				{
					tempGraphics.FillRectangle(backgroundBrush, imageRectangle);
				}
			}
            
			// draw the image on the background
			graphicsObject.DrawImage(tempBitmap, 0,0);
			// The bitmap and its Graphics are created again on every paint, so both are released
			// here.
			tempBitmap.Dispose();
			tempGraphics.Dispose();
		}

		/// <summary>
		/// Left empty, so the base painting is skipped and no Paint event is raised for the form.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion
        		
		#region Keyboard messages (Alt+F4)
		/// <summary>
		/// Override function to disable system keys.
		/// NOTE	: This function overrides the beginning of the message
		///			  processing for the window that has focus.
		/// NOTE	: This function must be defined as protected because
		///			  it overrides another function defined as protected.
		/// <param name="msg">[in:ref] Windows Message.</param>
		/// <param name="keys">[in] Keys that were pressed.</param>
		/// </summary>
		protected override bool ProcessCmdKey(ref Message msg, Keys keys)
		{
			// Disable Left Alt+F4
			const Keys AltF4= Keys.F4 | Keys.Alt;
			
			// The mask test matches any key combination that contains Alt and F4, such as
			// Ctrl+Alt+F4, not only Alt+F4.
			if ((AltF4 & keys) == AltF4) 
			{
				// Reporting the key as handled stops the form from being closed from the keyboard.
				return true; // Eat the message
			}

			// Call the default forms.WndProc follow-up behavior
			return base.ProcessCmdKey(ref msg, keys);
		}

		#endregion

		#region Public Properties
		[BrowsableAttribute(false)]
		public CultureInfo CurrentUICulture
		{
			get
			{
				return this.cultureInfo;
			}
			set
			{
				// Compares culture names case-sensitively and returns early when they match, so
				// reloading happens only on a real change; value must not be null.
				if (string.Compare(this.cultureInfo.Name, value.Name, false, CultureInfo.InvariantCulture) == 0)
				{
					return;
				}

				this.cultureInfo= value;
				
				// Apply Culture change
				ApplyCurrentUICulture();
			}
		}

		#endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(LoginForm));
			this.labelUserName = new System.Windows.Forms.Label();
			this.labelPassword = new System.Windows.Forms.Label();
			this.labelPrompt = new System.Windows.Forms.Label();
			this.textBoxUserName = new System.Windows.Forms.TextBox();
			this.textBoxPassword = new System.Windows.Forms.TextBox();
			this.buttonCancel = new GraphicControls.Controls.Buttons.Button();
			this.buttonLogin = new GraphicControls.Controls.Buttons.Button();
			this.labelDescription = new System.Windows.Forms.Label();
			this.buttonLoginOSK = new GraphicControls.Controls.Buttons.Button();
			this.SuspendLayout();
			// 
			// labelUserName
			// 
			this.labelUserName.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.labelUserName.ForeColor = System.Drawing.SystemColors.ControlLightLight;
			this.labelUserName.Location = new System.Drawing.Point(8, 48);
			this.labelUserName.Name = "labelUserName";
			this.labelUserName.Size = new System.Drawing.Size(120, 23);
			this.labelUserName.TabIndex = 0;
			this.labelUserName.Text = "User Name:";
			this.labelUserName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// labelPassword
			// 
			this.labelPassword.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.labelPassword.ForeColor = System.Drawing.SystemColors.ControlLightLight;
			this.labelPassword.Location = new System.Drawing.Point(8, 80);
			this.labelPassword.Name = "labelPassword";
			this.labelPassword.Size = new System.Drawing.Size(120, 23);
			this.labelPassword.TabIndex = 1;
			this.labelPassword.Text = "Password:";
			this.labelPassword.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// labelPrompt
			// 
			this.labelPrompt.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.labelPrompt.ForeColor = System.Drawing.SystemColors.ControlLightLight;
			this.labelPrompt.Location = new System.Drawing.Point(8, 16);
			this.labelPrompt.Name = "labelPrompt";
			this.labelPrompt.Size = new System.Drawing.Size(368, 23);
			this.labelPrompt.TabIndex = 2;
			this.labelPrompt.Text = "Please enter your name and password";
			this.labelPrompt.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// textBoxUserName
			// 
			this.textBoxUserName.AcceptsReturn = true;
			this.textBoxUserName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.textBoxUserName.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.textBoxUserName.Location = new System.Drawing.Point(136, 48);
			this.textBoxUserName.MaxLength = 63;
			this.textBoxUserName.Name = "textBoxUserName";
			this.textBoxUserName.Size = new System.Drawing.Size(200, 21);
			this.textBoxUserName.TabIndex = 3;
			this.textBoxUserName.Text = "";
			this.textBoxUserName.TextChanged += new System.EventHandler(this.textBoxUserName_TextChanged);
			// 
			// textBoxPassword
			// 
			this.textBoxPassword.AcceptsReturn = true;
			this.textBoxPassword.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.textBoxPassword.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.textBoxPassword.Location = new System.Drawing.Point(136, 80);
			this.textBoxPassword.MaxLength = 63;
			this.textBoxPassword.Name = "textBoxPassword";
			this.textBoxPassword.PasswordChar = '|';
			this.textBoxPassword.Size = new System.Drawing.Size(200, 21);
			this.textBoxPassword.TabIndex = 4;
			this.textBoxPassword.Text = "";
			this.textBoxPassword.TextChanged += new System.EventHandler(this.textBoxUserName_TextChanged);
			// 
			// buttonCancel
			// 
			this.buttonCancel.AllowToggleWhenEnableFalse = false;
			this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.buttonCancel.BackColor = System.Drawing.Color.Transparent;
			this.buttonCancel.DisplayButtonText = "";
			this.buttonCancel.DisplayTextColor = System.Drawing.Color.WhiteSmoke;
			this.buttonCancel.DragAndDrop = false;
			this.buttonCancel.EnableText = false;
			this.buttonCancel.ForeColor = System.Drawing.Color.Transparent;
			this.buttonCancel.Location = new System.Drawing.Point(152, 152);
            this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.NormalImage = ((System.Drawing.Image)(resources.GetObject("buttonCancel.NormalImage")));
			this.buttonCancel.Size = new System.Drawing.Size(78, 24);
			this.buttonCancel.SizeOfFont = 15;
			this.buttonCancel.TabIndex = 6;
			this.buttonCancel.TextAlignment = System.Drawing.StringAlignment.Center;
			this.buttonCancel.TransparencyEnabled = false;
			this.buttonCancel.TransparentPoint = new System.Drawing.Point(1, 1);
			this.buttonCancel.UseAlphaChannel = false;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// buttonLogin
			// 
			this.buttonLogin.AllowToggleWhenEnableFalse = false;
			this.buttonLogin.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.buttonLogin.BackColor = System.Drawing.Color.Transparent;
			this.buttonLogin.DisplayButtonText = "";
			this.buttonLogin.DisplayTextColor = System.Drawing.Color.WhiteSmoke;
			this.buttonLogin.DragAndDrop = false;
			this.buttonLogin.EnableText = false;
			this.buttonLogin.ForeColor = System.Drawing.Color.Transparent;
			this.buttonLogin.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
			this.buttonLogin.Location = new System.Drawing.Point(48, 152);
            this.buttonLogin.Name = "buttonLogin";
			this.buttonLogin.NormalImage = ((System.Drawing.Image)(resources.GetObject("buttonLogin.NormalImage")));
			this.buttonLogin.Size = new System.Drawing.Size(78, 24);
			this.buttonLogin.SizeOfFont = 15;
			this.buttonLogin.TabIndex = 7;
			this.buttonLogin.TextAlignment = System.Drawing.StringAlignment.Center;
			this.buttonLogin.TransparencyEnabled = false;
			this.buttonLogin.TransparentPoint = new System.Drawing.Point(1, 1);
			this.buttonLogin.UseAlphaChannel = false;
			this.buttonLogin.Click += new System.EventHandler(this.buttonLogin_Click);
			// 
			// labelDescription
			// 
			this.labelDescription.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.labelDescription.ForeColor = System.Drawing.Color.White;
			this.labelDescription.Location = new System.Drawing.Point(8, 112);
			this.labelDescription.Name = "labelDescription";
			this.labelDescription.Size = new System.Drawing.Size(368, 23);
			this.labelDescription.TabIndex = 8;
			this.labelDescription.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// buttonLoginOSK
			// 
			this.buttonLoginOSK.AllowToggleWhenEnableFalse = false;
			this.buttonLoginOSK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.buttonLoginOSK.BackColor = System.Drawing.Color.Transparent;
			this.buttonLoginOSK.DisplayButtonText = "";
			this.buttonLoginOSK.DisplayTextColor = System.Drawing.Color.WhiteSmoke;
			this.buttonLoginOSK.DragAndDrop = false;
			this.buttonLoginOSK.EnableText = false;
			this.buttonLoginOSK.ForeColor = System.Drawing.Color.Transparent;
			this.buttonLoginOSK.Location = new System.Drawing.Point(256, 152);
            this.buttonLoginOSK.Name = "buttonLoginOSK";
			this.buttonLoginOSK.NormalImage = ((System.Drawing.Image)(resources.GetObject("buttonLoginOSK.NormalImage")));
			this.buttonLoginOSK.Size = new System.Drawing.Size(78, 24);
			this.buttonLoginOSK.SizeOfFont = 15;
			this.buttonLoginOSK.TabIndex = 9;
			this.buttonLoginOSK.TextAlignment = System.Drawing.StringAlignment.Center;
			this.buttonLoginOSK.TransparencyEnabled = false;
			this.buttonLoginOSK.TransparentPoint = new System.Drawing.Point(1, 1);
			this.buttonLoginOSK.UseAlphaChannel = false;
			this.buttonLoginOSK.Click += new System.EventHandler(this.buttonLoginVirtualKeyboard_Click);
			// 
			// LoginForm
			// 
			this.AcceptButton = this.buttonLogin;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(384, 208);
			this.ControlBox = false;
			this.Controls.Add(this.buttonLoginOSK);
			this.Controls.Add(this.labelDescription);
			this.Controls.Add(this.buttonLogin);
            this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.textBoxPassword);
			this.Controls.Add(this.textBoxUserName);
			this.Controls.Add(this.labelPrompt);
			this.Controls.Add(this.labelPassword);
			this.Controls.Add(this.labelUserName);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
            this.Name = "LoginForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.TopMost = true;
			this.ResumeLayout(false);

		}

		#endregion
        
		#region Buttons Cliks Event handlers
		/// <summary>
		/// Cancel does not close the form; it sends the same logout request as ApplyLOGOUTUser and
		/// leaves any further action to the host, and buttonClicked does not block it.
		/// </summary>
		private void buttonCancel_Click(object sender, EventArgs e)
		{
			// Launch event to parent
			LoginFormChanged( this, new ThreadLoginFormEventArgs(LOGIN_FORM_ACTION.LOGIN, "LOGOUT", "") ); 
		}

		/// <summary>
		/// Also runs on Enter, because the form's AcceptButton is this button.
		/// </summary>
		private void buttonLogin_Click(object sender, EventArgs e)
		{

			// If it has already been clicked
			if (this.buttonClicked == true) 
			{
				return;
			}

			if (this.LoginFormChanged != null) 
			{
				this.LoginFormChanged( this, new ThreadLoginFormEventArgs(LOGIN_FORM_ACTION.LOGIN, this.textBoxUserName.Text, this.textBoxPassword.Text) ); 
				// Set only when a listener received the request; with no subscriber, later clicks
				// are still allowed.
				this.buttonClicked= true;
			}
		}

		/// <summary>
		/// Wired to both text boxes, so typing in either one clears the description label.
		/// </summary>
		private void textBoxUserName_TextChanged(object sender, EventArgs e)
		{
			labelDescription.Text= "";
		}

		private void buttonLoginVirtualKeyboard_Click(object sender, EventArgs e)
		{
			if (OnLoginFormRequestDisplayOSK != null)
			{
				// The focus moves to the user name box so that the keyboard's input lands there.
				OnLoginFormRequestDisplayOSK(this, true);

				// Force focus on text box
				this.textBoxUserName.Focus();
			}
		}
		#endregion

		#region Login form delegate
		/// <summary>
		/// Always runs on the UI thread and performs the action that the public wrappers queued.
		/// </summary>
		private void SetLoginForm(object sender, ThreadLoginFormEventArgs e) 
		{
			switch (e.Action) 
			{
				// SHOW clears both fields and the click flag; SHOW_DIALOG below clears only the
				// flag and keeps any typed text.
				case (LOGIN_FORM_ACTION.SHOW):
				{
					// Effacer les previous texts
					this.textBoxUserName.Text = "";
					this.textBoxPassword.Text = "";
					this.buttonClicked= false;

					// The base call is required here; calling the public Show would send the
					// action back to this method again.
					base.Show();
					break;
				}
				case (LOGIN_FORM_ACTION.SHOW_DIALOG):
				{
					this.buttonClicked= false;
					// Blocks until the dialog closes, so a posted SHOW_DIALOG holds this UI-thread
					// callback for that whole time.
					base.ShowDialog( e.Owner );
					break;
				}
				case (LOGIN_FORM_ACTION.HIDE):
				{
					base.Hide();
					break;
				}
				case (LOGIN_FORM_ACTION.ACTIVATE):
				{
					base.Activate();
					break;
				}
				case (LOGIN_FORM_ACTION.WRONG_LOGIN):
				{
					// Display error message
					MessageBox.Show(this, this.stringWrongLogin, this.strWrongLoginTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					this.buttonClicked= false;
					break;
				}
				case (LOGIN_FORM_ACTION.LOGIN):
				{
					// LOGIN is the action this form sends out to listeners, so receiving it does
					// nothing.
					break;
				}
			}
		}
		#endregion
		
		#region Public methodes
		/// <summary>
		/// From another thread it posts the action and returns at once without waiting for the
		/// dialog; on the UI thread it blocks until the dialog closes. If the delegate is null, the
		/// cross-thread call does nothing.
		/// </summary>
		public void ShowDialog( IWin32Window _owner )
		{
			// Check if other thread is calling
			if ( this.InvokeRequired ) 
			{
				if ( this.SetLoginFormDelegate != null ) 
				{	
					this.BeginInvoke( this.SetLoginFormDelegate, new object[]{this, new ThreadLoginFormEventArgs(LOGIN_FORM_ACTION.SHOW_DIALOG, _owner)} );
				}
			}
			else
			{
				SetLoginForm(this, new ThreadLoginFormEventArgs(LOGIN_FORM_ACTION.SHOW_DIALOG, _owner));
			}

		}

		/// <summary>
		/// Hides the base Show, so the SHOW reset of fields and flag happens only when the form is
		/// called through its own type.
		/// </summary>
		public void Show() 
		{
			// Check if other thread is calling
			if ( this.InvokeRequired ) 
			{
				if ( this.SetLoginFormDelegate != null ) 
				{
					this.BeginInvoke( this.SetLoginFormDelegate, new object[]{this, new ThreadLoginFormEventArgs(LOGIN_FORM_ACTION.SHOW)} );
				}
			}
			else
			{
				SetLoginForm(this, new ThreadLoginFormEventArgs(LOGIN_FORM_ACTION.SHOW));
			}
		}

		/// <summary>
		/// Declared new so that calls through LoginForm go through the UI-thread marshalling.
		/// </summary>
		public new void Hide()
		{
			// Check if other thread is calling
			if ( this.InvokeRequired ) 
			{
				if ( this.SetLoginFormDelegate != null ) 
				{
					this.BeginInvoke( this.SetLoginFormDelegate, new object[]{this, new ThreadLoginFormEventArgs(LOGIN_FORM_ACTION.HIDE)} );
				}
			}
			else
			{
				SetLoginForm(this, new ThreadLoginFormEventArgs(LOGIN_FORM_ACTION.HIDE));
			}
		}

		/// <summary>
		/// Follows the same pattern as Show: posting from another thread, or a direct call on the
		/// UI thread.
		/// </summary>
		public void Activate()
		{
			// Check if other thread is calling
			if ( this.InvokeRequired ) 
			{
				if ( this.SetLoginFormDelegate != null ) 
				{
					this.BeginInvoke( this.SetLoginFormDelegate, new object[]{this, new ThreadLoginFormEventArgs(LOGIN_FORM_ACTION.ACTIVATE)} );
				}
			}
			else
			{
				SetLoginForm(this, new ThreadLoginFormEventArgs(LOGIN_FORM_ACTION.ACTIVATE));
			}
		}

		/// <summary>
		/// The host calls this after rejecting credentials; it shows the warning and then allows
		/// another Login click.
		/// </summary>
		public void DisplayWrongLoginMessage()
		{
			// Check if other thread is calling
			if ( this.InvokeRequired ) 
			{
				if ( this.SetLoginFormDelegate != null ) 
				{
					this.BeginInvoke( this.SetLoginFormDelegate, new object[]{this, new ThreadLoginFormEventArgs(LOGIN_FORM_ACTION.WRONG_LOGIN)} );
				}
			}
			else
			{
				SetLoginForm(this, new ThreadLoginFormEventArgs(LOGIN_FORM_ACTION.WRONG_LOGIN));
			}

		}

		/// <summary>
		/// Unlike the other public methods, this raises the event directly on the caller's thread.
		/// </summary>
		public void ApplyLOGOUTUser()
		{
			// Launch event to parent
			LoginFormChanged( this, new ThreadLoginFormEventArgs(LOGIN_FORM_ACTION.LOGIN, "LOGOUT", "") ); 
		}
		#endregion

		#region Language Management
		/// <summary>
		/// Applies the background color and reloads every localized resource for CurrentUICulture.
		/// Each button gets four images, numbered 1 to 4 for its normal, hover, pressed and
		/// disabled states, followed by the label texts and the wrong-login message texts. The
		/// CurrentUICulture setter calls this, and the host can also call it directly.
		/// </summary>
		public void ApplyCurrentUICulture()
		{
			this.BackColor = Resources.RESOURCES.COLOR_CONSTANTS.WINDOW_BACKGROUND_COLOR;

			this.buttonLoginOSK.NormalImage = GraphicControls.Utils.ResourceHelper.LoadBitmap(this.resourceAssembly, this.graphicResourceFileName, "OSKLogin1.png", this.CurrentUICulture);
			this.buttonLoginOSK.OverImage = GraphicControls.Utils.ResourceHelper.LoadBitmap(this.resourceAssembly, this.graphicResourceFileName, "OSKLogin2.png", this.CurrentUICulture);
			this.buttonLoginOSK.PressedImage = GraphicControls.Utils.ResourceHelper.LoadBitmap(this.resourceAssembly, this.graphicResourceFileName, "OSKLogin3.png", this.CurrentUICulture);
			this.buttonLoginOSK.DisabledImage = GraphicControls.Utils.ResourceHelper.LoadBitmap(this.resourceAssembly, this.graphicResourceFileName, "OSKLogin4.png", this.CurrentUICulture);

			this.buttonLogin.NormalImage = GraphicControls.Utils.ResourceHelper.LoadBitmap(this.resourceAssembly, this.graphicResourceFileName, "login1.png", this.CurrentUICulture);
			this.buttonLogin.OverImage = GraphicControls.Utils.ResourceHelper.LoadBitmap(this.resourceAssembly, this.graphicResourceFileName, "login2.png", this.CurrentUICulture);
			this.buttonLogin.PressedImage = GraphicControls.Utils.ResourceHelper.LoadBitmap(this.resourceAssembly, this.graphicResourceFileName, "login3.png", this.CurrentUICulture);
			this.buttonLogin.DisabledImage = GraphicControls.Utils.ResourceHelper.LoadBitmap(this.resourceAssembly, this.graphicResourceFileName, "login4.png", this.CurrentUICulture);
			
			this.buttonCancel.NormalImage = GraphicControls.Utils.ResourceHelper.LoadBitmap(this.resourceAssembly, this.graphicResourceFileName, "cancel1.png", this.CurrentUICulture);
			this.buttonCancel.OverImage = GraphicControls.Utils.ResourceHelper.LoadBitmap(this.resourceAssembly, this.graphicResourceFileName, "cancel2.png", this.CurrentUICulture);
			this.buttonCancel.PressedImage = GraphicControls.Utils.ResourceHelper.LoadBitmap(this.resourceAssembly, this.graphicResourceFileName, "cancel3.png", this.CurrentUICulture);
			this.buttonCancel.DisabledImage = GraphicControls.Utils.ResourceHelper.LoadBitmap(this.resourceAssembly, this.graphicResourceFileName, "cancel4.png", this.CurrentUICulture);
			
			this.labelPrompt.Text= GraphicControls.Utils.ResourceHelper.LoadString(this.resourceAssembly, this.stringResourceFileName, "labelPromptText", this.CurrentUICulture);
			this.labelUserName.Text= GraphicControls.Utils.ResourceHelper.LoadString(this.resourceAssembly, this.stringResourceFileName, "labelUserNameText", this.CurrentUICulture);
			this.labelPassword.Text= GraphicControls.Utils.ResourceHelper.LoadString(this.resourceAssembly, this.stringResourceFileName, "labelPasswordText", this.CurrentUICulture);

			// The key is labelDescriptionText, but the text is shown in the message box, not in
			// labelDescription.
			this.stringWrongLogin= GraphicControls.Utils.ResourceHelper.LoadString(this.resourceAssembly, this.stringResourceFileName, "labelDescriptionText", this.CurrentUICulture);
			this.strWrongLoginTitle = GraphicControls.Utils.ResourceHelper.LoadString(this.resourceAssembly, this.stringResourceFileName, "strWrongLoginTitle", this.CurrentUICulture);
		}

		/// <summary>
		/// Centres the form over a parent area. With the parent at (100,50), a parent area of 800
		/// by 600 and a form of 400 by 230, the offset is (200,185) and the location becomes
		/// (300,235). A form larger than its parent gets a negative offset.
		/// </summary>
		public void SetCenterScreenPosition(Point _posParent, Rectangle _rectParent)
		{
			// Manual placement keeps the Location set below from being replaced by CenterScreen
			// when the form is shown.
			this.StartPosition= FormStartPosition.Manual;
			
            Point p = _posParent;

			p.Offset((_rectParent.Width -this.Width)/2,(_rectParent.Height - this.Height)/2);
			this.Location= p;
		}
		#endregion
	}
}
