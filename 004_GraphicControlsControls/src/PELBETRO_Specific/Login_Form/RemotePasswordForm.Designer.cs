namespace GraphicControls.Controls.PELBETRO_Specific.Login_Form
{
    public class RemotePasswordForm : GraphicControls.Controls.PELBETRO_Specific.Parent.ParentForm, GraphicControls.Controls.PELBETRO_Specific.Globalization_Interface.GlobalizationInterface
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        private System.Windows.Forms.Label labelDescription;

        private bool buttonClicked = false;
        private System.Windows.Forms.Label labelPassword;
        private System.Windows.Forms.Label labelConfirmPassword;
        private System.Windows.Forms.TextBox textBoxPassword;
        private System.Windows.Forms.TextBox textBoxConfirmPassword;
        private System.Windows.Forms.TextBox textBoxOldPassword;
        private System.Windows.Forms.Label labelOldPassword;
        private System.Windows.Forms.Button buttonChangePassword;
        private bool m_bChangePassword = false;
        private REMOTEPASSWORD_FORM_ACTION passwordFormAction;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
        int nInputPasswordInvalid = 0;
        private System.Windows.Forms.Label labelDescriptions;

        private System.Globalization.CultureInfo cultureInfo = System.Globalization.CultureInfo.InvariantCulture;
        private readonly System.Reflection.Assembly resourceAssembly = Resources.ResourcesInterface.Assembly;

        private string stringWrongLogin = string.Empty;
        private string strWrongLoginTitle = string.Empty;

        private const string STR_REMINDER = "Please enter the password.";
        private const string STR_DONT_MATCH = "Entered passwords do not match.";
        private const string STR_LOCK = "Invalid Password. The number of password attempts reached. Exiting application. . .";
        private const string STR_INVALID = "Please enter the valid password.";
        private bool m_DialogResult = true;
        bool bCanEnter = true;

        public RemotePasswordForm()
        {
            InitializeComponent();
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
        }

        protected override void OnPaintBackground(System.Windows.Forms.PaintEventArgs pevent)
        {
            System.Drawing.Graphics g = pevent.Graphics;
            g.PageUnit = System.Drawing.GraphicsUnit.Pixel;
            System.Drawing.Bitmap backgroundImage = new System.Drawing.Bitmap(this.Width, this.Height);

            System.Drawing.Graphics gPaint = System.Drawing.Graphics.FromImage(backgroundImage);
            // by drawing the rect on the graphical object coordinates.
            System.Windows.Forms.ControlPaint.DrawBorder3D(gPaint, this.ClientRectangle,
                System.Windows.Forms.Border3DStyle.RaisedInner, System.Windows.Forms.Border3DSide.All);

            // make the rectangle
            System.Drawing.Rectangle rect = new System.Drawing.Rectangle(this.ClientRectangle.X + 2, this.ClientRectangle.Y + 2,
                this.ClientRectangle.Width - 4, this.ClientRectangle.Height - 4);

            if (this.BackgroundImage != null) {
                gPaint.DrawImage(this.BackgroundImage, rect);
            } else {
                using (System.Drawing.SolidBrush sb = new System.Drawing.SolidBrush(this.BackColor)) {
                    gPaint.FillRectangle(sb, rect);
                }
            }

            g.DrawImage(backgroundImage, 0, 0);

            backgroundImage.Dispose();
            gPaint.Dispose();
        }

        protected override void  OnPaint(System.Windows.Forms.PaintEventArgs e)
        {
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        ///limit alt-f4
        protected override bool ProcessCmdKey(ref System.Windows.Forms.Message msg, System.Windows.Forms.Keys keys)
        {
            const System.Windows.Forms.Keys ExitHotkey = System.Windows.Forms.Keys.F4 | System.Windows.Forms.Keys.Alt;
            if ((keys & ExitHotkey) == ExitHotkey)
                return true;
            else
                return base.ProcessCmdKey(ref msg, keys);
        }

        [System.ComponentModel.Browsable(false)]
        public System.Globalization.CultureInfo CurrentUICulture
        {
            get
            {
                return cultureInfo;
            }
            set
            {
                if (string.Compare(cultureInfo.Name, value.Name, false, System.Globalization.CultureInfo.InvariantCulture) == 0)
                {
                    return;
                }

                cultureInfo = value;
                ApplyCurrentUICulture();
            }
        }

        public bool bChangePassword
        {
            get
            {
                return m_bChangePassword;
            }
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RemotePasswordForm));
            this.labelPassword = new System.Windows.Forms.Label();
            this.labelConfirmPassword = new System.Windows.Forms.Label();
            this.textBoxPassword = new System.Windows.Forms.TextBox();
            this.textBoxConfirmPassword = new System.Windows.Forms.TextBox();
            this.labelDescription = new System.Windows.Forms.Label();
            this.textBoxOldPassword = new System.Windows.Forms.TextBox();
            this.labelOldPassword = new System.Windows.Forms.Label();
            this.buttonChangePassword = new System.Windows.Forms.Button();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.labelDescriptions = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // labelPassword
            // 
            this.labelPassword.AutoSize = true;
            this.labelPassword.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.labelPassword.ForeColor = System.Drawing.Color.White;
            this.labelPassword.Location = new System.Drawing.Point(56, 48);
            this.labelPassword.Name = "labelPassword";
            this.labelPassword.Size = new System.Drawing.Size(80, 16);
            this.labelPassword.TabIndex = 8;
            this.labelPassword.Text = "Password:";
            this.labelPassword.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelConfirmPassword
            // 
            this.labelConfirmPassword.AutoSize = true;
            this.labelConfirmPassword.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.labelConfirmPassword.ForeColor = System.Drawing.Color.White;
            this.labelConfirmPassword.Location = new System.Drawing.Point(4, 80);
            this.labelConfirmPassword.Name = "labelConfirmPassword";
            this.labelConfirmPassword.Size = new System.Drawing.Size(136, 16);
            this.labelConfirmPassword.TabIndex = 9;
            this.labelConfirmPassword.Text = "Confirm Password:";
            this.labelConfirmPassword.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // textBoxPassword
            // 
            this.textBoxPassword.AcceptsReturn = true;
            this.textBoxPassword.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBoxPassword.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.textBoxPassword.Location = new System.Drawing.Point(136, 48);
            this.textBoxPassword.MaxLength = 64;
            this.textBoxPassword.Name = "textBoxPassword";
            this.textBoxPassword.PasswordChar = '|';
            this.textBoxPassword.Size = new System.Drawing.Size(200, 21);
            this.textBoxPassword.TabIndex = 2;
            this.textBoxPassword.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textBoxPassword_KeyUp);
            this.textBoxPassword.TextChanged += new System.EventHandler(this.textBoxPassword_TextChanged);
            // 
            // textBoxConfirmPassword
            // 
            this.textBoxConfirmPassword.AcceptsReturn = true;
            this.textBoxConfirmPassword.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBoxConfirmPassword.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.textBoxConfirmPassword.Location = new System.Drawing.Point(136, 80);
            this.textBoxConfirmPassword.MaxLength = 64;
            this.textBoxConfirmPassword.Name = "textBoxConfirmPassword";
            this.textBoxConfirmPassword.PasswordChar = '|';
            this.textBoxConfirmPassword.Size = new System.Drawing.Size(200, 21);
            this.textBoxConfirmPassword.TabIndex = 3;
            this.textBoxConfirmPassword.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textBoxPassword_KeyUp);
            this.textBoxConfirmPassword.TextChanged += new System.EventHandler(this.textBoxPassword_TextChanged);
            // 
            // labelDescription
            // 
            this.labelDescription.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.labelDescription.ForeColor = System.Drawing.Color.White;
            this.labelDescription.Location = new System.Drawing.Point(8, -16);
            this.labelDescription.Name = "labelDescription";
            this.labelDescription.Size = new System.Drawing.Size(368, 23);
            this.labelDescription.TabIndex = 8;
            this.labelDescription.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelDescription.Visible = false;
            // 
            // textBoxOldPassword
            // 
            this.textBoxOldPassword.AcceptsReturn = true;
            this.textBoxOldPassword.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBoxOldPassword.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.textBoxOldPassword.Location = new System.Drawing.Point(136, 16);
            this.textBoxOldPassword.MaxLength = 64;
            this.textBoxOldPassword.Name = "textBoxOldPassword";
            this.textBoxOldPassword.PasswordChar = '|';
            this.textBoxOldPassword.Size = new System.Drawing.Size(200, 21);
            this.textBoxOldPassword.TabIndex = 1;
            this.textBoxOldPassword.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textBoxPassword_KeyUp);
            this.textBoxOldPassword.TextChanged += new System.EventHandler(this.textBoxPassword_TextChanged);
            // 
            // labelOldPassword
            // 
            this.labelOldPassword.AutoSize = true;
            this.labelOldPassword.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.labelOldPassword.ForeColor = System.Drawing.Color.White;
            this.labelOldPassword.Location = new System.Drawing.Point(31, 16);
            this.labelOldPassword.Name = "labelOldPassword";
            this.labelOldPassword.Size = new System.Drawing.Size(108, 16);
            this.labelOldPassword.TabIndex = 7;
            this.labelOldPassword.Text = "Old Password:";
            this.labelOldPassword.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // buttonChangePassword
            // 
            this.buttonChangePassword.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.buttonChangePassword.Location = new System.Drawing.Point(136, 136);
            this.buttonChangePassword.Name = "buttonChangePassword";
            this.buttonChangePassword.Size = new System.Drawing.Size(200, 23);
            this.buttonChangePassword.TabIndex = 6;
            this.buttonChangePassword.Text = "Change Password";
            this.buttonChangePassword.UseVisualStyleBackColor = false;
            this.buttonChangePassword.Click += new System.EventHandler(this.onChangePassword);
            // 
            // buttonOK
            // 
            this.buttonOK.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.buttonOK.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.buttonOK.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.buttonOK.Location = new System.Drawing.Point(136, 96);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(88, 24);
            this.buttonOK.TabIndex = 4;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = false;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.buttonCancel.Location = new System.Drawing.Point(248, 96);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(88, 24);
            this.buttonCancel.TabIndex = 5;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = false;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // labelDescriptions
            // 
            this.labelDescriptions.AutoSize = true;
            this.labelDescriptions.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.4F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.labelDescriptions.ForeColor = System.Drawing.Color.White;
            this.labelDescriptions.Location = new System.Drawing.Point(2, 18);
            this.labelDescriptions.Name = "labelDescriptions";
            this.labelDescriptions.Size = new System.Drawing.Size(184, 16);
            this.labelDescriptions.TabIndex = 10;
            this.labelDescriptions.Text = "Please configure the password for Remote. This must only be done once.";
            this.labelDescriptions.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // RemotePasswordForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(384, 170);
            this.ControlBox = false;
            this.Controls.Add(this.labelDescriptions);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonChangePassword);
            this.Controls.Add(this.textBoxOldPassword);
            this.Controls.Add(this.labelOldPassword);
            this.Controls.Add(this.textBoxConfirmPassword);
            this.Controls.Add(this.textBoxPassword);
            this.Controls.Add(this.labelConfirmPassword);
            this.Controls.Add(this.labelPassword);
            this.Controls.Add(this.labelDescription);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RemotePasswordForm";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.Text = "SRX-Pro Remote";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.PasswordForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private void onChangePassword(object sender, System.EventArgs e)
        {
            m_bChangePassword = true;
            labelDescriptions.Text = "     Change your password";
            textBoxOldPassword.Visible = true;
            labelOldPassword.Visible = true;
            labelPassword.Text = "New Password: ";
            buttonChangePassword.Visible = false;
            labelConfirmPassword.Visible = true;
            textBoxConfirmPassword.Visible = true;

            textBoxOldPassword.Focus();

            textBoxOldPassword.Location = new System.Drawing.Point(136, 40);
            labelOldPassword.Location = new System.Drawing.Point(31, 40);
            labelConfirmPassword.Location = new System.Drawing.Point(4, 100);
            textBoxConfirmPassword.Location = new System.Drawing.Point(136, 100);
            labelPassword.Location = new System.Drawing.Point(22, 70);
            textBoxPassword.Location = new System.Drawing.Point(136, 70);

            buttonOK.Location = new System.Drawing.Point(136, 134);
            buttonCancel.Location = new System.Drawing.Point(248, 134);

            passwordFormAction = REMOTEPASSWORD_FORM_ACTION.SAVE_PASSWORD;
        }

        public void ChangePassword()
        {
            bCanEnter = true;
            if (textBoxPassword.Text == "")
            {
                // The new password is null.
                System.Windows.Forms.MessageBox.Show(this, STR_REMINDER, "Warning", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                buttonClicked = false;
                return;
            }

            if (string.Compare(textBoxPassword.Text, textBoxConfirmPassword.Text) != 0 && textBoxConfirmPassword.Visible == true)
            {
                // Two passwords are not same.
                System.Windows.Forms.MessageBox.Show(this, STR_DONT_MATCH, "Warning", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                buttonClicked = false;
                return;
            }

            CSEnvironment.ConfigFile.WriteRemotePasswordFile(textBoxPassword.Text);
            buttonClicked = true;
            Close();
        }

        private void buttonCancel_Click(object sender, System.EventArgs e)
        {
            bCanEnter = true;
            if (textBoxOldPassword.Visible == true)
            {
                m_bChangePassword = false;
                labelDescriptions.Text = "Please enter your password";

                textBoxOldPassword.Visible = false;
                labelOldPassword.Visible = false;
                labelPassword.Text = "Password: ";
                buttonChangePassword.Visible = true;
                labelConfirmPassword.Visible = false;
                textBoxConfirmPassword.Visible = false;
                textBoxPassword.Focus();

                labelPassword.Location = new System.Drawing.Point(56, 48);
                textBoxPassword.Location = new System.Drawing.Point(136, 48);
                buttonOK.Location = new System.Drawing.Point(136, 90);
                buttonCancel.Location = new System.Drawing.Point(248, 90);
                buttonChangePassword.Location = new System.Drawing.Point(136, 130);

                passwordFormAction = REMOTEPASSWORD_FORM_ACTION.CHECK_PASSWORD;
                buttonClicked = false;
            }
            else
            {
                m_DialogResult = false;
                Close();
            }
        }

        public bool GetDialogResult()
        {
            return m_DialogResult;
        }
        private void buttonOK_Click(object sender, System.EventArgs e)
        {
			if (buttonClicked == true && nInputPasswordInvalid < 3) return;
		   
		    buttonClicked = true;
		    bool bValidity = false;

		    if (textBoxOldPassword.Visible == true)
		    {
			    if (textBoxOldPassword.Text == "" && nInputPasswordInvalid < 2)
			    {
				    // The old password is empty.
				    System.Windows.Forms.MessageBox.Show(this, STR_REMINDER, "Warning", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
				    nInputPasswordInvalid++;
				    buttonClicked = false;
				    return;
			    }

			    if (textBoxOldPassword.Text == "" && nInputPasswordInvalid >= 2)
			    {
				    // The old password is empty.
				    System.Windows.Forms.MessageBox.Show(this, STR_LOCK, "Warning", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
				    m_DialogResult = false;
				    Close();
				    return;
			    }

			    bValidity = CSEnvironment.ConfigFile.CheckPassword(textBoxOldPassword.Text); 
			    if (bValidity == true)
				    ChangePassword();
			    else if (bValidity == false && nInputPasswordInvalid < 2)
			    {
				    // The entered password is invalid.
				    System.Windows.Forms.MessageBox.Show(this, STR_INVALID, "Warning", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
				    nInputPasswordInvalid++;
				    buttonClicked = false;
				    return;
			    }
			    else if (nInputPasswordInvalid >= 2)
			    {
				    // The entered password is invalid.
				    System.Windows.Forms.MessageBox.Show(this, STR_LOCK, "Warning", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
				    m_DialogResult = false;
				    Close();
			    }
		    }
            else
            {
			    if (textBoxPassword.Text == "")
			    {
				    // The new password is null.
				    if( textBoxConfirmPassword.Visible == true )
					    System.Windows.Forms.MessageBox.Show(this, STR_REMINDER, "Warning", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
				    else if (nInputPasswordInvalid < 2)
				    {	
					    nInputPasswordInvalid++;
					    System.Windows.Forms.MessageBox.Show(this, STR_INVALID, "Warning", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
				    }
				    else
				    {	
					    System.Windows.Forms.MessageBox.Show(this, STR_LOCK, "Warning", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
					    m_DialogResult = false;
					    Close();
				    }
				    buttonClicked = false;
				    return;
			    }

			    if (string.Compare(textBoxPassword.Text, textBoxConfirmPassword.Text) != 0 && textBoxConfirmPassword.Visible == true)
			    {
				    // Two passwords are not same.
				    System.Windows.Forms.MessageBox.Show(this, STR_DONT_MATCH, "Warning", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
				    buttonClicked = false;
				    return;
			    }
			
			    switch (passwordFormAction)
			    {
				    case REMOTEPASSWORD_FORM_ACTION.SAVE_PASSWORD:

					    CSEnvironment.ConfigFile.WriteRemotePasswordFile(textBoxPassword.Text);
					    Close();
					    break;
				    case REMOTEPASSWORD_FORM_ACTION.CHECK_PASSWORD:
					    bValidity = CSEnvironment.ConfigFile.CheckPassword(textBoxPassword.Text);

					    if( bValidity == false && nInputPasswordInvalid < 2)
					    {
						    // The entered password is invalid.
						    System.Windows.Forms.MessageBox.Show(this, STR_INVALID, "Warning", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
						    buttonClicked = false;
						    nInputPasswordInvalid++;
					    }
					    else if (bValidity == true)
						    Close();
					    else if (nInputPasswordInvalid >= 2)
					    {
						    // The entered password is invalid.
						    System.Windows.Forms.MessageBox.Show(this, STR_LOCK, "Warning", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
						    m_DialogResult = false;
						    Close();
					    }
					    break;
				    default:
					    Close();
					    break;
			    }
            }
        }

        private void textBoxPassword_TextChanged(object sender, System.EventArgs e)
        {
            bCanEnter = true;
        }

        private void textBoxPassword_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == System.Windows.Forms.Keys.Return && bCanEnter)
            {
                bCanEnter = false;
                buttonOK_Click(this, e);
            }
        }

        public void SetButtonClick(bool flag)
        {
            this.buttonClicked = flag;
        }

        public void ApplyCurrentUICulture()
        {
            this.BackColor = Resources.RESOURCES.COLOR_CONSTANTS.WINDOW_BACKGROUND_COLOR;
            this.Text = "SRX-Pro Remote";
        }

        public void SetCenterScreenPosition(System.Drawing.Point _posParent, System.Drawing.Rectangle _rectParent)
        {
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            System.Drawing.Point pt = _posParent;
            pt.Offset(((int)_rectParent.Width - this.Width) / 2, ((int)_rectParent.Height - this.Height) / 2);
            this.Location = pt;
        }


        private void PasswordForm_Load(object sender, System.EventArgs e)
        {
            textBoxPassword.Text = "";
            textBoxConfirmPassword.Text = "";
            ApplyCurrentUICulture();
          
            if (CSEnvironment.ConfigFile.IsExistPasswordFile() == false)
            {
                textBoxOldPassword.Visible = false;
                labelOldPassword.Visible = false;
                buttonChangePassword.Visible = false;
                textBoxPassword.Focus();

                labelPassword.Location = new System.Drawing.Point(56, 50);
                textBoxPassword.Location = new System.Drawing.Point(136, 50);
                labelConfirmPassword.Location = new System.Drawing.Point(4, 80);
                textBoxConfirmPassword.Location = new System.Drawing.Point(136, 80);

                buttonOK.Location = new System.Drawing.Point(136, 120);
                buttonCancel.Location = new System.Drawing.Point(248, 120);

                passwordFormAction = REMOTEPASSWORD_FORM_ACTION.SAVE_PASSWORD;
            }
            else
            {
                labelDescriptions.Text = "Please enter your password";
                textBoxPassword.Focus();
                textBoxOldPassword.Visible = false;
                labelOldPassword.Visible = false;
                textBoxConfirmPassword.Visible = false;
                labelConfirmPassword.Visible = false;
                buttonChangePassword.Visible = true;
                labelDescriptions.Location = new System.Drawing.Point(136, 18);
                labelDescriptions.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));

                labelPassword.Location = new System.Drawing.Point(56, 48);
                textBoxPassword.Location = new System.Drawing.Point(136, 48);
                buttonOK.Location = new System.Drawing.Point(136, 90);
                buttonCancel.Location = new System.Drawing.Point(248, 90);
                buttonChangePassword.Location = new System.Drawing.Point(136, 130);

                passwordFormAction = REMOTEPASSWORD_FORM_ACTION.CHECK_PASSWORD;
            }
        }
    }
}
