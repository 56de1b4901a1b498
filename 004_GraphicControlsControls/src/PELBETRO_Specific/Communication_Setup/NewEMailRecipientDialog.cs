/*
 * Shows a small dialog that collects one e-mail address. On every edit the text is checked with
 * StringValidator.IsValidEMailAddressRegEx, and the Add button is enabled or disabled to match.
 * Its four state images switch between an "invalid" set and an "add" set. All images and texts are
 * loaded by ApplyCurrentUICulture, which runs only when CurrentUICulture is set to a culture with
 * a different name; until then the image arrays hold no images. Add closes with DialogResult.OK
 * and Cancel with DialogResult.Cancel, so the caller reads NewEMailAddress after ShowDialog
 * returns OK.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Reflection;
using Resources;
using GraphicControls.Utils;
using GraphicControls.Controls.Buttons;
using GraphicControls.Controls.TextBoxes;
using GraphicControls.Controls.PELBETRO_Specific.Globalization_Interface;
using GraphicControls.Controls.PELBETRO_Specific.Parent;

namespace GraphicControls.Controls.PELBETRO_Specific.Communication_Setup
{
	/// <summary>
	/// Summary description for NewEMailRecipientDialog.
	/// </summary>
	public class NewEMailRecipientDialog : GraphicControls.Controls.PELBETRO_Specific.Parent.ParentForm, GlobalizationInterface
	{
		#region Locals
		private GraphicControls.Controls.Buttons.Button buttonAdd;
		private GraphicControls.Controls.Buttons.Button buttonCancel;
		private System.Windows.Forms.Label labelEMail;
		private GraphicControls.Controls.TextBoxes.TextBoxAlphanumeric textBoxEMailAddr;
		private System.ComponentModel.Container components = null;
		// GUI Globalization
		private System.Globalization.CultureInfo cultureInfo = System.Globalization.CultureInfo.InvariantCulture;
		private readonly System.Reflection.Assembly resourceAssembly = Resources.ResourcesInterface.Assembly;
		/// <summary>
		/// The graphic and string resources here share one base name; the Cancel images come from
		/// the shared setup-mode set instead.
		/// </summary>
		private readonly string graphicResourceFileName = "Resources.Resources.Main_Panel.Setup_Mode.Communication_Setup.CommunicationSetup";
		private readonly string graphicResourceSharedFileName = @"Resources.Resources.Main_Panel.Setup_Mode.SetupMode";
		private readonly string stringResourceFileName = "Resources.Resources.Main_Panel.Setup_Mode.Communication_Setup.CommunicationSetup";
		// Rich text
		private string strEMailAddrInvalid = string.Empty;
		private string strEMailAddrAdd = string.Empty;
		// Butons images
		private Image[] imagesAddEMail = new Image[4];
		/// <summary>
		/// Both arrays use index 0 for normal, 1 for over, 2 for pressed and 3 for disabled, which
		/// is the order the TextChanged handler assigns them in.
		/// </summary>
		private Image[] imagesInvalidEMail = new System.Drawing.Image[4];
		#endregion //Locals

		#region Construction / Destruction
		public NewEMailRecipientDialog()
		{
			InitializeComponent();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		#endregion //Construction / Destruction Section

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(NewEMailRecipientDialog));
			this.buttonAdd = new GraphicControls.Controls.Buttons.Button();
			this.buttonCancel = new GraphicControls.Controls.Buttons.Button();
			this.textBoxEMailAddr = new GraphicControls.Controls.TextBoxes.TextBoxAlphanumeric();
			this.labelEMail = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// buttonAdd
			// 
			this.buttonAdd.AllowToggleWhenEnableFalse = false;
			this.buttonAdd.BackColor = System.Drawing.Color.Transparent;
			this.buttonAdd.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonAdd.DisplayButtonText = "";
			this.buttonAdd.DisplayTextColor = System.Drawing.Color.WhiteSmoke;
			this.buttonAdd.DragAndDrop = false;
			this.buttonAdd.Enabled = false;
			this.buttonAdd.EnableText = false;
			this.buttonAdd.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.buttonAdd.ForeColor = System.Drawing.Color.DarkRed;
			this.buttonAdd.Location = new System.Drawing.Point(16, 56);
			this.buttonAdd.Name = "buttonAdd";
			this.buttonAdd.NormalImage = ((System.Drawing.Image)(resources.GetObject("buttonAdd.NormalImage")));
			this.buttonAdd.Size = new System.Drawing.Size(224, 25);
			this.buttonAdd.SizeOfFont = 15;
			this.buttonAdd.TabIndex = 1;
			this.buttonAdd.TextAlignment = System.Drawing.StringAlignment.Center;
			this.buttonAdd.TransparencyEnabled = false;
			this.buttonAdd.TransparentPoint = new System.Drawing.Point(1, 1);
			this.buttonAdd.UseAlphaChannel = false;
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
			this.buttonCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.buttonCancel.ForeColor = System.Drawing.Color.Transparent;
			this.buttonCancel.Location = new System.Drawing.Point(264, 56);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.NormalImage = ((System.Drawing.Image)(resources.GetObject("buttonCancel.NormalImage")));
			this.buttonCancel.Size = new System.Drawing.Size(78, 24);
			this.buttonCancel.SizeOfFont = 15;
			this.buttonCancel.TabIndex = 2;
			this.buttonCancel.TextAlignment = System.Drawing.StringAlignment.Center;
			this.buttonCancel.TransparencyEnabled = false;
			this.buttonCancel.TransparentPoint = new System.Drawing.Point(1, 1);
			this.buttonCancel.UseAlphaChannel = false;
			// 
			// textBoxEMailAddr
			// 
			this.textBoxEMailAddr.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.textBoxEMailAddr.Flags = 0;
			this.textBoxEMailAddr.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.textBoxEMailAddr.InvalidChars = new char[] {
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
			this.textBoxEMailAddr.Location = new System.Drawing.Point(16, 24);
			this.textBoxEMailAddr.MaxLength = 64;
			this.textBoxEMailAddr.Name = "textBoxEMailAddr";
			this.textBoxEMailAddr.Size = new System.Drawing.Size(256, 21);
			this.textBoxEMailAddr.TabIndex = 0;
			this.textBoxEMailAddr.TextChanged += new System.EventHandler(this.textBoxEMailAddr_TextChanged);
			// 
			// labelEMail
			// 
			this.labelEMail.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.labelEMail.Location = new System.Drawing.Point(16, 0);
			this.labelEMail.Name = "labelEMail";
			this.labelEMail.Size = new System.Drawing.Size(288, 24);
			this.labelEMail.TabIndex = 99;
			this.labelEMail.Text = "Recipient\'s E-Mail Address:";
			this.labelEMail.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// NewEMailRecipientDialog
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(346, 98);
			this.Controls.Add(this.labelEMail);
			this.Controls.Add(this.textBoxEMailAddr);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonAdd);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "NewEMailRecipientDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Add new EMail recipient";
			this.TopMost = true;
			this.Load += new System.EventHandler(this.NewEMailRecipientDialog_Load);
			this.ResumeLayout(false);

		}
		#endregion //Windows Form Designer generated code

		#region Globalization
		[Browsable (false)]
		public System.Globalization.CultureInfo CurrentUICulture
		{
			get
			{
				return		cultureInfo;
			}

			set
			{
				// The names are compared case-sensitively, so reassigning a culture with the same
				// name does not reload anything, including on the first assignment if it matches
				// the starting invariant culture.
				if (string.Compare(cultureInfo.Name, value.Name, false, System.Globalization.CultureInfo.InvariantCulture) == 0 )
					return; // NOP.

				cultureInfo	= value;
				ApplyCurrentUICulture();
			}
		}
		#endregion

		#region Internal Properties
		/// <summary>
		/// Get New entered EMail address by the user
		/// </summary>
		internal string NewEMailAddress
		{
			get
			{
				// The raw text box contents are returned; the Add button is only enabled while the
				// regex check passes, so an OK result implies the text passed it.
				return textBoxEMailAddr.Text;
			}
		}

		#endregion //Internal Properties

		#region Event Handlers

		private void textBoxEMailAddr_TextChanged(object sender, System.EventArgs e)
		{
			// This runs on each keystroke; an empty or partial address fails the check and leaves
			// Add disabled.
			if(StringValidator.IsValidEMailAddressRegEx(textBoxEMailAddr.Text) == false)
			{
				buttonAdd.Enabled = false; // Disable the 'Add' button

				// Display the email address with the invalid images 
				buttonAdd.NormalImage = imagesInvalidEMail[0];
				buttonAdd.OverImage = imagesInvalidEMail[1];
				buttonAdd.PressedImage = imagesInvalidEMail[2];
				buttonAdd.DisabledImage = imagesInvalidEMail[3];
				// The early return keeps the add images from overwriting the invalid set just
				// assigned.
				return;
			}

			// Enabling Add here is what lets its DialogResult.OK close the dialog with this
			// address.
			buttonAdd.Enabled = true; // Enable the 'Add' button
			
			// Display the email address with the add images
			buttonAdd.NormalImage = imagesAddEMail[0];
			buttonAdd.OverImage = imagesAddEMail[1];
			buttonAdd.PressedImage = imagesAddEMail[2];
			buttonAdd.DisabledImage = imagesAddEMail[3];
		}

		private void NewEMailRecipientDialog_Load(object sender, System.EventArgs e)
		{
			// The box is cleared each time the form loads. If it held text, the clear raises
			// TextChanged, which disables Add and restores the invalid images.
			textBoxEMailAddr.Text = string.Empty;
		}

		public void ApplyCurrentUICulture()
		{
			buttonCancel.NormalImage	= ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceSharedFileName, "cancel1.png", CurrentUICulture);
			buttonCancel.OverImage		= ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceSharedFileName, "cancel2.png", CurrentUICulture);
			buttonCancel.PressedImage	= ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceSharedFileName, "cancel3.png", CurrentUICulture);
			buttonCancel.DisabledImage	= ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceSharedFileName, "cancel4.png", CurrentUICulture);

			// Add starts disabled, so it first gets the invalid set, the same images the invalid
			// path of TextChanged uses.
			buttonAdd.NormalImage		= ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileName, "invalid_email_address1.png", CurrentUICulture);
			buttonAdd.OverImage			= ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileName, "invalid_email_address2.png", CurrentUICulture);
			buttonAdd.PressedImage		= ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileName, "invalid_email_address3.png", CurrentUICulture);
			buttonAdd.DisabledImage		= ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileName, "invalid_email_address4.png", CurrentUICulture);

			// Get the invalid email address images
			imagesInvalidEMail[0] = ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileName, "invalid_email_address1.png", CurrentUICulture);
			// These cached copies let TextChanged swap image sets without reloading resources on
			// each keystroke.
			imagesInvalidEMail[1] = ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileName, "invalid_email_address2.png", CurrentUICulture);
			imagesInvalidEMail[2] = ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileName, "invalid_email_address3.png", CurrentUICulture);
			imagesInvalidEMail[3] = ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileName, "invalid_email_address4.png", CurrentUICulture);

			// Get the add email address images
			imagesAddEMail[0] = ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileName, "add_email_address1.png", CurrentUICulture);
			imagesAddEMail[1] = ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileName, "add_email_address2.png", CurrentUICulture);
			imagesAddEMail[2] = ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileName, "add_email_address3.png", CurrentUICulture);
			imagesAddEMail[3] = ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileName, "add_email_address4.png", CurrentUICulture);


			// The title, label and button texts are all localized from the same string resource as
			// the images' base name.
			Text					= ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "dlgNewEmailRecipient", CurrentUICulture);
			labelEMail.Text			= ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "labelEmail", CurrentUICulture);
			buttonAdd.Text			= ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "labelAdd", CurrentUICulture);
			buttonCancel.Text		= ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "buttonCancel", CurrentUICulture);

			strEMailAddrInvalid		= ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "labelAdd", CurrentUICulture);
			strEMailAddrAdd			= ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "labelAdd2", CurrentUICulture);
		}
		#endregion //Event Handlers
	}
}
