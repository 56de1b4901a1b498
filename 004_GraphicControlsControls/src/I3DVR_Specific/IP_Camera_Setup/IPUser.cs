/*
 * Dialog that collects a user name and password for an IP camera account and checks them before
 * closing with OK. The caller sets UserMode, and OldPassword when a change needs the current
 * password. The caller also sets CurrentUICulture, whose setter loads the localized images, labels
 * and message texts through ApplyCurrentUICulture. On OK, buttonOK_Click checks three things: the
 * typed old password must equal OldPassword, the user name must not be empty, and for camera type
 * "SONY" both fields need at least five characters. The caller reads UserName and Password after
 * the dialog returns.
 */
using System;
using System.Windows.Forms;

namespace GraphicControls.Controls.PELBETRO_Specific.IP_Camera_Setup
{
	/// <summary>
	/// Summary description for IPUser.
	///  Used to get IP User and Password
	/// </summary>
	public class IPUser : GraphicControls.Controls.PELBETRO_Specific.Parent.ParentForm, GraphicControls.Controls.PELBETRO_Specific.Globalization_Interface.GlobalizationInterface
	{
		/// <summary>
		/// Only ADD changes the dialog in the UserMode setter; NONE and MODIFY both leave the
		/// user-name box disabled and the old-password row visible.
		/// </summary>
		public enum USER_MODE_STATE 
		{
			NONE = 0,
			ADD,
			MODIFY,
			COUNT
		};
	
		#region Form Controls
		private GraphicControls.Controls.Buttons.Button buttonCancel;
		private GraphicControls.Controls.Buttons.Button buttonOK;
		private GraphicControls.Controls.TextBoxes.TextBoxAlphanumeric textBoxUserName;
		private System.Windows.Forms.Label labelUserName;
		private GraphicControls.Controls.TextBoxes.TextBoxAlphanumeric textBoxPassword;
		private System.Windows.Forms.Label labelPassword;
		private System.Windows.Forms.Label labelOldPassword;
		private GraphicControls.Controls.TextBoxes.TextBoxAlphanumeric textBoxOldPassword;
		#endregion
	
		#region Private Data Members
		// private data members that's holding user mode state
		private USER_MODE_STATE _UserMode = USER_MODE_STATE.NONE;
		// private data members that's holding the Old Password of the User section
		private string _OldPassword = string.Empty;
		/// <summary>
		/// These message texts stay empty until ApplyCurrentUICulture runs, so a validation failure
		/// before that shows an empty message box.
		/// </summary>
		private string strOldPasswordNotCorrect = string.Empty;
		private string strModifyUser = string.Empty;
		private string strUsernameBlankMsg = string.Empty;
		private string strUsernameBlankTitle = string.Empty;
		/// <summary>
		/// Set only by the string constructor; the parameterless constructor leaves it empty, so
		/// the SONY length rule never applies there.
		/// </summary>
		private string cameraType = string.Empty;
		private string usernameLengthErrorMsg = string.Empty;
		private string usernameLengthErrorTitle = string.Empty;
		#endregion
		
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		
		#region Globalization Data Members
		/// <summary>
		/// Starts as the invariant culture, so assigning the invariant culture to CurrentUICulture
		/// is skipped by the setter's equality check and loads nothing.
		/// </summary>
		private System.Globalization.CultureInfo cultureInfo = System.Globalization.CultureInfo.InvariantCulture;
		private readonly System.Reflection.Assembly resourceAssembly = Resources.ResourcesInterface.Assembly;
		/// <summary>
		/// Resource base name for the button images shared with other setup dialogs.
		/// </summary>
		private readonly string graphicResourceSharedFileName = "Resources.Resources.Main_Panel.Setup_Mode.SetupMode";
		/// <summary>
		/// Resource base name for this dialog's localized strings.
		/// </summary>
		private readonly string stringResourceFileName        = "Resources.Resources.Main_Panel.Setup_Mode.IP_Camera_Setup.IpCameraSetup";
		#endregion

		#region IPUser Constructors
		/// <summary>
		/// set the dialog box resource
		/// set the mode of the dialog
		/// </summary>
		public IPUser()
		{
			InitializeComponent();
			// Only this constructor replaces the designer icon with the application icon.
			this.Icon = GraphicControls.Utils.ResourceHelper.LoadIcon( Resources.ResourcesInterface.Assembly , GraphicControls.Controls.PELBETRO_Specific.Main_Form.MainForm.strAppIconsInResource );
		}
		public IPUser( string camType )
		{
			InitializeComponent();

			// This constructor does not load the application icon.
			cameraType = camType;
		
		}
		#endregion
	
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		/// <remarks>
		/// Modified that it only displays password and username
		/// as that all that is required
		/// </remarks>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(IPUser));
			this.textBoxUserName = new GraphicControls.Controls.TextBoxes.TextBoxAlphanumeric();
			this.labelUserName = new System.Windows.Forms.Label();
			this.textBoxPassword = new GraphicControls.Controls.TextBoxes.TextBoxAlphanumeric();
			this.labelPassword = new System.Windows.Forms.Label();
			this.buttonCancel = new GraphicControls.Controls.Buttons.Button();
			this.buttonOK = new GraphicControls.Controls.Buttons.Button();
			this.labelOldPassword = new System.Windows.Forms.Label();
			this.textBoxOldPassword = new GraphicControls.Controls.TextBoxes.TextBoxAlphanumeric();
			this.SuspendLayout();
			// 
			// textBoxUserName
			// 
			this.textBoxUserName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.textBoxUserName.Flags = 0;
			this.textBoxUserName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.textBoxUserName.InvalidChars = new char[] {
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
			this.textBoxUserName.Location = new System.Drawing.Point(120, 8);
			this.textBoxUserName.MaxLength = 11;
			this.textBoxUserName.Name = "textBoxUserName";
			this.textBoxUserName.Size = new System.Drawing.Size(104, 20);
			this.textBoxUserName.TabIndex = 1;
			// 
			// labelUserName
			// 
			this.labelUserName.AutoSize = true;
			this.labelUserName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.labelUserName.ForeColor = System.Drawing.SystemColors.ControlText;
			this.labelUserName.Location = new System.Drawing.Point(8, 8);
			this.labelUserName.Name = "labelUserName";
			this.labelUserName.Size = new System.Drawing.Size(63, 13);
			this.labelUserName.TabIndex = 0;
			this.labelUserName.Text = "User Name:";
			this.labelUserName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// textBoxPassword
			// 
			this.textBoxPassword.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.textBoxPassword.Flags = 0;
			this.textBoxPassword.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.textBoxPassword.InvalidChars = new char[] {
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
			this.textBoxPassword.Location = new System.Drawing.Point(120, 56);
			this.textBoxPassword.MaxLength = 11;
			this.textBoxPassword.Name = "textBoxPassword";
			this.textBoxPassword.PasswordChar = '*';
			this.textBoxPassword.Size = new System.Drawing.Size(104, 20);
			this.textBoxPassword.TabIndex = 5;
			// 
			// labelPassword
			// 
			this.labelPassword.AutoSize = true;
			this.labelPassword.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.labelPassword.ForeColor = System.Drawing.SystemColors.ControlText;
			this.labelPassword.Location = new System.Drawing.Point(8, 56);
			this.labelPassword.Name = "labelPassword";
			this.labelPassword.Size = new System.Drawing.Size(56, 13);
			this.labelPassword.TabIndex = 4;
			this.labelPassword.Text = "Password:";
			this.labelPassword.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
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
			this.buttonCancel.Location = new System.Drawing.Point(136, 88);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.NormalImage = ((System.Drawing.Image)(resources.GetObject("buttonCancel.NormalImage")));
			this.buttonCancel.Size = new System.Drawing.Size(78, 24);
			this.buttonCancel.SizeOfFont = 15;
			this.buttonCancel.TabIndex = 7;
			this.buttonCancel.TextAlignment = System.Drawing.StringAlignment.Center;
			this.buttonCancel.TransparencyEnabled = false;
			this.buttonCancel.TransparentPoint = new System.Drawing.Point(1, 1);
			this.buttonCancel.UseAlphaChannel = false;
			this.buttonCancel.UseVisualStyleBackColor = false;
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// buttonOK
			// 
			this.buttonOK.AllowToggleWhenEnableFalse = false;
			this.buttonOK.BackColor = System.Drawing.Color.Transparent;
			this.buttonOK.DisplayButtonText = "";
			this.buttonOK.DisplayTextColor = System.Drawing.Color.WhiteSmoke;
			this.buttonOK.DragAndDrop = false;
			this.buttonOK.EnableText = false;
			this.buttonOK.ForeColor = System.Drawing.Color.Transparent;
			this.buttonOK.Location = new System.Drawing.Point(24, 88);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.NormalImage = ((System.Drawing.Image)(resources.GetObject("buttonOK.NormalImage")));
			this.buttonOK.Size = new System.Drawing.Size(78, 24);
			this.buttonOK.SizeOfFont = 15;
			this.buttonOK.TabIndex = 6;
			this.buttonOK.TextAlignment = System.Drawing.StringAlignment.Center;
			this.buttonOK.TransparencyEnabled = false;
			this.buttonOK.TransparentPoint = new System.Drawing.Point(1, 1);
			this.buttonOK.UseAlphaChannel = false;
			this.buttonOK.UseVisualStyleBackColor = false;
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// labelOldPassword
			// 
			this.labelOldPassword.AutoSize = true;
			this.labelOldPassword.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.labelOldPassword.ForeColor = System.Drawing.SystemColors.ControlText;
			this.labelOldPassword.Location = new System.Drawing.Point(8, 32);
			this.labelOldPassword.Name = "labelOldPassword";
			this.labelOldPassword.Size = new System.Drawing.Size(75, 13);
			this.labelOldPassword.TabIndex = 2;
			this.labelOldPassword.Text = "Old Password:";
			this.labelOldPassword.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// textBoxOldPassword
			// 
			this.textBoxOldPassword.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.textBoxOldPassword.Flags = 0;
			this.textBoxOldPassword.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.textBoxOldPassword.InvalidChars = new char[] {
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
			this.textBoxOldPassword.Location = new System.Drawing.Point(120, 32);
			this.textBoxOldPassword.MaxLength = 11;
			this.textBoxOldPassword.Name = "textBoxOldPassword";
			this.textBoxOldPassword.PasswordChar = '*';
			this.textBoxOldPassword.Size = new System.Drawing.Size(104, 20);
			this.textBoxOldPassword.TabIndex = 3;
			// 
			// IPUser
			// 
			this.AcceptButton = this.buttonOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(240, 118);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.textBoxUserName);
			this.Controls.Add(this.labelUserName);
			this.Controls.Add(this.textBoxPassword);
			this.Controls.Add(this.labelPassword);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.labelOldPassword);
			this.Controls.Add(this.textBoxOldPassword);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "IPUser";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.Text = "IP User";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	
		#region IPUser Properties
		[System.ComponentModel.Browsable(false)]
		public System.Globalization.CultureInfo CurrentUICulture
		{
			get
			{
				return this.cultureInfo;
			}
			set
			{
				// Cultures are compared by name with a case-sensitive compare, so re-assigning the
				// current culture does not reload every resource.
				if ( string.Compare( this.cultureInfo.Name , value.Name , false , System.Globalization.CultureInfo.InvariantCulture) == 0 )
				{
					// Trying to set the same culture we already have
					// avoid doing any work
					return;
				}

				this.cultureInfo = value;
				// The field is updated first because ApplyCurrentUICulture reads it back through
				// the getter.
				this.ApplyCurrentUICulture();
			}
		}
		
		/// <summary>
		/// set and return the user name
		/// </summary>
		public string UserName
		{
			// The text boxes are read and written directly, so these values are whatever the user
			// typed when the dialog closed.
			get { return textBoxUserName.Text;}
			set { textBoxUserName.Text = value;}
		}
		
		/// <summary>
		/// set and return the password
		/// </summary>
		public string Password
		{
			get { return textBoxPassword.Text;}
			set { textBoxPassword.Text = value;}
		}
		
		/// <summary>
		/// set and return the OldPassword
		/// </summary>
		public string OldPassword
		{
			// Holds the expected current password; it is not shown in textBoxOldPassword, only
			// compared against what the user types there.
			get{ return _OldPassword;}
			set{ _OldPassword = value;}
		}

		/// <summary>
		/// set and return the User Mode State
		/// </summary>
		public USER_MODE_STATE UserMode
		{
			get{ return _UserMode; }
			set
			{
				_UserMode = value;
				// Only ADD lets the user type a name; in MODIFY the name is fixed to whatever
				// UserName was set to.
				textBoxUserName.Enabled = UserMode == USER_MODE_STATE.ADD ? true : false;
				if( UserMode == USER_MODE_STATE.ADD )
				{
					labelOldPassword.Visible = false;
					textBoxOldPassword.Visible = false;
					//move PasswordDisplay up to where Old Password
                    labelPassword.Top -= labelOldPassword.Height;
					// With the designer sizes, the label moves up by the old-password label's
					// height of 13 and the text box by 20, from 56 to 36. The buttons move from 88
					// to 68 and the form shrinks by 20. Each assignment of ADD shifts everything
					// by another row.
					textBoxPassword.Top -= textBoxOldPassword.Height;
					//move buttons up to clear space
					buttonOK.Top -= textBoxOldPassword.Height;
					buttonCancel.Top -= textBoxOldPassword.Height;
					// resize the dialog
					this.Height -= textBoxOldPassword.Height;
				}
			}
		}
		#endregion
	
		#region Private methods
		public void ApplyCurrentUICulture()
		{
			// Each button gets four images for its normal, hover, pressed and disabled states,
			// loaded for the current culture.
			this.buttonOK.NormalImage = GraphicControls.Utils.ResourceHelper.LoadBitmap( this.resourceAssembly , this.graphicResourceSharedFileName , "ok_cancel_size1.png" , this.CurrentUICulture );
			this.buttonOK.OverImage = GraphicControls.Utils.ResourceHelper.LoadBitmap( this.resourceAssembly , this.graphicResourceSharedFileName , "ok_cancel_size2.png" , this.CurrentUICulture );
			this.buttonOK.PressedImage = GraphicControls.Utils.ResourceHelper.LoadBitmap( this.resourceAssembly , this.graphicResourceSharedFileName , "ok_cancel_size3.png" , this.CurrentUICulture );
			this.buttonOK.DisabledImage = GraphicControls.Utils.ResourceHelper.LoadBitmap( this.resourceAssembly , this.graphicResourceSharedFileName , "ok_cancel_size4.png" , this.CurrentUICulture );

			this.buttonCancel.NormalImage = GraphicControls.Utils.ResourceHelper.LoadBitmap( this.resourceAssembly , this.graphicResourceSharedFileName , "cancel1.png" , this.CurrentUICulture );
			this.buttonCancel.OverImage = GraphicControls.Utils.ResourceHelper.LoadBitmap( this.resourceAssembly , this.graphicResourceSharedFileName , "cancel2.png" , this.CurrentUICulture );
			this.buttonCancel.PressedImage = GraphicControls.Utils.ResourceHelper.LoadBitmap( this.resourceAssembly , this.graphicResourceSharedFileName , "cancel3.png" , this.CurrentUICulture );
			this.buttonCancel.DisabledImage = GraphicControls.Utils.ResourceHelper.LoadBitmap( this.resourceAssembly , this.graphicResourceSharedFileName , "cancel4.png" , this.CurrentUICulture );

			string msgString;
			// The dialog title, the three labels and the validation messages below are all
			// reloaded, so a culture change relabels an open dialog.
			msgString = GraphicControls.Utils.ResourceHelper.LoadString( this.resourceAssembly , this.stringResourceFileName , "msgUserAccountDialog" , this.CurrentUICulture );
			this.Text = msgString;
			msgString = GraphicControls.Utils.ResourceHelper.LoadString( this.resourceAssembly , this.stringResourceFileName , "labelUsername" , this.CurrentUICulture );
			this.labelUserName.Text = msgString;
			msgString = GraphicControls.Utils.ResourceHelper.LoadString( this.resourceAssembly , this.stringResourceFileName , "labelOldPassword" , this.CurrentUICulture );
			this.labelOldPassword.Text = msgString;
			msgString = GraphicControls.Utils.ResourceHelper.LoadString( this.resourceAssembly , this.stringResourceFileName , "labelPassword" , this.CurrentUICulture );
			this.labelPassword.Text = msgString;
			
			this.strOldPasswordNotCorrect = GraphicControls.Utils.ResourceHelper.LoadString( this.resourceAssembly , this.stringResourceFileName , "msgOldPasswordNotCorrect" , this.CurrentUICulture );
			this.strModifyUser = GraphicControls.Utils.ResourceHelper.LoadString( this.resourceAssembly , this.stringResourceFileName , "msgModifyUser" , this.CurrentUICulture );
			this.strUsernameBlankMsg = GraphicControls.Utils.ResourceHelper.LoadString( this.resourceAssembly , this.stringResourceFileName , "msgUsernameBlank" , this.CurrentUICulture );
			this.strUsernameBlankTitle = GraphicControls.Utils.ResourceHelper.LoadString( this.resourceAssembly , this.stringResourceFileName , "msgUsernameBlankTitle" , this.CurrentUICulture );

			this.usernameLengthErrorMsg   = GraphicControls.Utils.ResourceHelper.LoadString( this.resourceAssembly , this.stringResourceFileName , "msgUsernameLengthError" , this.CurrentUICulture );
			this.usernameLengthErrorTitle = GraphicControls.Utils.ResourceHelper.LoadString( this.resourceAssembly , this.stringResourceFileName , "msgUsernameLengthErrorTitle" , this.CurrentUICulture );
		}
		private void buttonCancel_Click(object sender, System.EventArgs e)
		{
			// buttonCancel also has DialogResult Cancel from the designer; Close ends the dialog
			// either way.
			DialogResult = DialogResult.Cancel;
			Close();
		}


		/// <summary>
		/// Ok button click event
		/// Disallows empty password and compare new password with old one
		/// </summary>
		private void buttonOK_Click(object sender, System.EventArgs e)
		{
			// check OldPassword and make sure OldPassword is correct

			if (string.CompareOrdinal(OldPassword, textBoxOldPassword.Text) != 0)
			{
				// The old-password check above is case-sensitive, so "Admin1" does not match "admin1". It runs
				// in every mode: in ADD mode the old-password box is hidden and stays empty, so
				// OldPassword must be left empty for OK to succeed.
				MessageBox.Show(this, strOldPasswordNotCorrect, strModifyUser, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				// The old-password check runs first, so a mismatch blocks OK even when the other
				// fields are valid.
				return;
			}

			// check UserName and make sure it is NOT empty
			if (UserName.CompareTo("") == 0)
			{
				// Focus returns to the name box, but in MODIFY mode that box is disabled, so the
				// user cannot fix an empty name there.
				MessageBox.Show(this, strUsernameBlankMsg, strUsernameBlankTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				textBoxUserName.Focus();
				return;
			}

			//check to make sure username is at least 5 characters for a SONY
			if (cameraType.CompareTo("SONY") == 0)
			{
				// The SONY check uses String.CompareTo, which compares with the current culture.
				// It applies to both the user name and the password.
				int minLength = 5;
				if( textBoxUserName.Text.Length < minLength || textBoxPassword.Text.Length < minLength )
				{
					// The loaded message is used as a format string with minLength as argument
					// {0}; if the message was never loaded, the result is empty.
					String lengthMessage = string.Format( this.usernameLengthErrorMsg , minLength );
					MessageBox.Show( this , lengthMessage , this.usernameLengthErrorTitle , MessageBoxButtons.OK , MessageBoxIcon.Exclamation );
					// Focus goes to the first short field. For example, name "abc" with password
					// "secret1" focuses the name box, and name "admin" with password "abc" focuses
					// the password box.
					if ( textBoxUserName.Text.Length < minLength ) 
					{
						textBoxUserName.Focus();
					} 
					else 
					{
						textBoxPassword.Focus();
					}
				
					return;
				}
			}

			// Reached only after every check passes; the caller's ShowDialog then returns OK.
			DialogResult = DialogResult.OK;

			Close();
		}

		#endregion
    }
}
