/*
 * Shows a fixed-size dialog with a message, one to three buttons and an optional icon, and records
 * which button closed it. The constructors set the text, estimate the height from the message
 * length, place the buttons near the bottom and choose how many are shown. After construction, a
 * caller can rename buttons, pick the default button, resize the form or add an icon before
 * showing it. When the form closes, the caller reads DlgReturn, which stays RTN_NONE unless one of
 * the three buttons was clicked.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using GraphicControls.Utils;

namespace GraphicControls.Controls.Misc
{
	/// <summary>
	/// Summary description for MsgBox.
	/// </summary>
	public class MsgBox : System.Windows.Forms.Form
	{
		#region Constants and Types

		/// <summary>
		/// Height is estimated by treating every 50 characters of message text as one line of 20
		/// pixels, whatever the actual wrapping turns out to be.
		/// </summary>
		private const int MAX_LEN_ONE_LINE = 50;
		private const int HEIGHT_ONE_LINE = 20;
		private const int HEIGHT_MINIMUM = 100;
		private const int HEIGHT_BOTTOM = 70;

		public enum MSGBOX_RETURN
		{
			RTN_NONE		= 0,
			RTN_OK			= 1,
			RTN_CANCEL		= 2,
			RTN_IGNORE		= 3,
		};

		public enum MSGBOX_ICON
		{
			ICON_NONE		= 0,
			ICON_WARNING	= 1,
			ICON_ERROR		= 2,
			ICON_QUESTION	= 3,
			ICON_INFORMATION= 4,
			/// <summary>
			/// This alias has the same value as ICON_WARNING, so it selects the warning image.
			/// </summary>
			ICON_EXCLAMATIONMARK = ICON_WARNING,
		}

		#endregion

		#region Controls

		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.Button buttonIgnore;
		private MSGBOX_RETURN dlgReturn;
		private System.Windows.Forms.Label labelMessage;
		private System.Windows.Forms.PictureBox pictureBoxIcon;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		#endregion

		#region Form Functions

		public MsgBox()
		{
			InitializeComponent();
			
			DlgReturn = MSGBOX_RETURN.RTN_NONE;
			// Keeps the designer sizes and shows only the OK button, centred.
			SetButtonPos(1);
		}

		public MsgBox(string msg, string title)
		{
			InitializeComponent();
									
			this.Text = title;
			labelMessage.Text = msg;
			// Example with a 120-character message: 120/50 = 2, plus 1 gives 3 lines, so the label
			// is 60 pixels, the form is 160 pixels and the buttons sit at Top 90. An empty message
			// still counts as one line (Height 120). A null msg throws at msg.Length.
			this.Height = HEIGHT_MINIMUM + (msg.Length / MAX_LEN_ONE_LINE + 1) * HEIGHT_ONE_LINE;
			labelMessage.Height = (msg.Length / MAX_LEN_ONE_LINE + 1) * HEIGHT_ONE_LINE;
			
			buttonOK.Top = this.Height - HEIGHT_BOTTOM;
			buttonCancel.Top = this.Height - HEIGHT_BOTTOM;
			buttonIgnore.Top = this.Height - HEIGHT_BOTTOM;
			DlgReturn = MSGBOX_RETURN.RTN_NONE;
			SetButtonPos(1);
		}

		public MsgBox(string msg, string title, int numOfButton)
		{
			InitializeComponent();
						
			this.Text = title;
			labelMessage.Text = msg;
			this.Height = HEIGHT_MINIMUM + (msg.Length / MAX_LEN_ONE_LINE + 1) * HEIGHT_ONE_LINE;
			labelMessage.Height = (msg.Length / MAX_LEN_ONE_LINE + 1) * HEIGHT_ONE_LINE;
			
			buttonOK.Top = this.Height - HEIGHT_BOTTOM;
			buttonCancel.Top = this.Height - HEIGHT_BOTTOM;
			buttonIgnore.Top = this.Height - HEIGHT_BOTTOM;
			DlgReturn = MSGBOX_RETURN.RTN_NONE;
			// Button tops are set before SetButtonPos, so the OK button keeps this Top when it is
			// moved to Ignore's location.
			SetButtonPos(numOfButton);
		}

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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.buttonIgnore = new System.Windows.Forms.Button();
			this.labelMessage = new System.Windows.Forms.Label();
			this.pictureBoxIcon = new System.Windows.Forms.PictureBox();
			this.SuspendLayout();
			// 
			// buttonOK
			// 
			this.buttonOK.Location = new System.Drawing.Point(32, 72);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(64, 23);
			this.buttonOK.TabIndex = 1;
			this.buttonOK.Text = "OK";
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.Location = new System.Drawing.Point(192, 72);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(64, 23);
			this.buttonCancel.TabIndex = 2;
			this.buttonCancel.Text = "Cancel";
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// buttonIgnore
			// 
			this.buttonIgnore.Location = new System.Drawing.Point(112, 72);
			this.buttonIgnore.Name = "buttonIgnore";
			this.buttonIgnore.Size = new System.Drawing.Size(64, 23);
			this.buttonIgnore.TabIndex = 3;
			this.buttonIgnore.Text = "Ignore";
			this.buttonIgnore.Click += new System.EventHandler(this.buttonIgnore_Click);
			// 
			// labelMessage
			// 
			this.labelMessage.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)  
				| System.Windows.Forms.AnchorStyles.Right);
			this.labelMessage.Location = new System.Drawing.Point(16, 16);
			this.labelMessage.Name = "labelMessage";
			this.labelMessage.Size = new System.Drawing.Size(264, 48);
			this.labelMessage.TabIndex = 4;
			// 
			// pictureBoxIcon
			// 
			this.pictureBoxIcon.Location = new System.Drawing.Point(16, 16);
			this.pictureBoxIcon.Name = "pictureBoxIcon";
			this.pictureBoxIcon.Size = new System.Drawing.Size(48, 64);
			this.pictureBoxIcon.TabIndex = 5;
			this.pictureBoxIcon.TabStop = false;
			this.pictureBoxIcon.Visible = false;
			// 
			// MsgBox
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(290, 119);
			this.ControlBox = false;
			this.Controls.Add(this.pictureBoxIcon);
			this.Controls.Add(this.labelMessage);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonIgnore);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "MsgBox";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "MsgBox";
			this.ResumeLayout(false);

		}
		#endregion

		#region Event Echo Functions

		private void buttonOK_Click(object sender, System.EventArgs e)
		{
			// The result is stored before Close so the caller can still read it after the form has
			// closed.
			DlgReturn = MSGBOX_RETURN.RTN_OK;
			this.Close();
		}

		private void buttonCancel_Click(object sender, System.EventArgs e)
		{
			DlgReturn = MSGBOX_RETURN.RTN_CANCEL;
			this.Close();
		}

		private void buttonIgnore_Click(object sender, System.EventArgs e)
		{
			DlgReturn = MSGBOX_RETURN.RTN_IGNORE;
			this.Close();
		}
		#endregion

		public MSGBOX_RETURN DlgReturn
		{
			get
			{return this.dlgReturn;}
			set
			{dlgReturn = value;}
		}

		/// <summary>
		/// Setting TabIndex 0 puts the chosen button first in the tab order. RTN_NONE leaves every
		/// TabIndex unchanged.
		/// </summary>
		public void SetButtonFocus(MSGBOX_RETURN _index)
		{
			switch (_index)
			{
				case MSGBOX_RETURN.RTN_OK:	
					buttonOK.TabIndex = 0;
					break;
				case MSGBOX_RETURN.RTN_CANCEL:	
					buttonCancel.TabIndex = 0;
					break;
				case MSGBOX_RETURN.RTN_IGNORE:	
					buttonIgnore.TabIndex = 0;
					break;
			}
		}

		/// <summary>
		/// With 2, OK and Cancel keep their designer positions (x 32 and 192) and the middle slot
		/// is left empty. With 3, all buttons are shown. Any other count, including 0 or negative,
		/// shows only OK and moves it to the Ignore slot at x 112.
		/// </summary>
		private void SetButtonPos(int numOfButton)
		{
			switch (numOfButton)
			{
				case 2:
					buttonOK.Visible = true;
					buttonCancel.Visible = true;
					buttonIgnore.Visible = false;
					break;
					
				case 3:
					buttonOK.Visible = true;
					buttonCancel.Visible = true;
					buttonIgnore.Visible = true;
					break;
					
				default:
				case 1:
					buttonOK.Visible = true;
					buttonCancel.Visible = false;
					buttonIgnore.Visible = false;
					// move OK button to center
					buttonOK.Location = buttonIgnore.Location;
					break;
			}
		}

		/// <summary>
		/// Indices here are 0 = OK, 1 = Cancel, 2 = Ignore, which is one less than the matching
		/// MSGBOX_RETURN values. Any other index is ignored.
		/// </summary>
		public void SetButtonText(int nButton, string szText)
		{
			switch (nButton)
			{
				case 0:
					buttonOK.Text = szText;
					break;
				case 1:
					buttonCancel.Text = szText;
					break;
				case 2:
					buttonIgnore.Text = szText;
					break;
			}
		}

		/// <summary>
		/// Set new Size for message box.
		/// the height and width as function parameters are difference value in pixel.
		/// (e.g. SetNewSize(10, 20) means the height is differenced to old one with 10 pixel and width is
		/// differenced to old one with 20 pixel
		/// </summary>
		/// <param name="deltaHeight">height difference value in pixel</param>
		/// <param name="nWidth">width difference value in pixel</param>
		public void SetNewSize(int deltaHeight, int nWidth)
		{
			// get Text length
			string szText = labelMessage.Text;
			
			// calculate new height
			this.Height = HEIGHT_MINIMUM + (szText.Length / MAX_LEN_ONE_LINE + 1) * HEIGHT_ONE_LINE + deltaHeight;
			// new width
			this.Width += nWidth;
			// Height is worked out again from the text on each call, so repeated calls do not
			// stack deltaHeight. The width change, by contrast, is added to the current width each
			// time.
			labelMessage.Height = (szText.Length / MAX_LEN_ONE_LINE + 1) * HEIGHT_ONE_LINE + deltaHeight;

			// adjust button position
			buttonOK.Top = this.Height - HEIGHT_BOTTOM;
			buttonCancel.Top = this.Height - HEIGHT_BOTTOM;
			buttonIgnore.Top = this.Height - HEIGHT_BOTTOM;
			// The buttons shift by half the width change, using integer division, so a width
			// change of 41 moves them 20 pixels.
			buttonOK.Left = buttonOK.Left + nWidth / 2;
			buttonCancel.Left = buttonCancel.Left + nWidth / 2;
			buttonIgnore.Left = buttonIgnore.Left + nWidth / 2;
		}

		#region Message Icon

		/// <summary>
		/// Only the first call that makes the icon visible narrows the label and shifts it right by
		/// the icon width (48). Later calls just swap the image, so the label is never shifted
		/// twice.
		/// </summary>
		private void SetIcon(string path)
		{
			if (this.pictureBoxIcon.Visible)
			{
				pictureBoxIcon.Image = ResourceHelper.LoadBitmap(Resources.ResourcesInterface.Assembly, path);
			}
			else
			{
				this.pictureBoxIcon.Visible = true;
				this.labelMessage.Width = this.labelMessage.Width - this.pictureBoxIcon.Width;
				this.labelMessage.Left = this.labelMessage.Left + this.pictureBoxIcon.Width;

				this.pictureBoxIcon.Image = ResourceHelper.LoadBitmap(Resources.ResourcesInterface.Assembly,path);
			}
		}
		public void SetMessageBoxIcon(MSGBOX_ICON msgIcon)
		{
			string	szImagePath = "Resources.Graphic_Resources.Main_Panel.Shared.msgbox_warning.png";

			switch (msgIcon)
			{
				case MSGBOX_ICON.ICON_WARNING:
					szImagePath = "Resources.Graphic_Resources.Main_Panel.Shared.msgbox_warning.png";
					SetIcon(szImagePath);
					break;
					
				case MSGBOX_ICON.ICON_ERROR:
					szImagePath = "Resources.Graphic_Resources.Main_Panel.Shared.msgbox_error.png";
					SetIcon(szImagePath);
					break;
					
				case MSGBOX_ICON.ICON_INFORMATION:
					szImagePath = "Resources.Graphic_Resources.Main_Panel.Shared.msgbox_information.png";
					SetIcon(szImagePath);
					break;
					
				case MSGBOX_ICON.ICON_QUESTION:
					szImagePath = "Resources.Graphic_Resources.Main_Panel.Shared.msgbox_question.png";
					SetIcon(szImagePath);
					break;

				default:
				// This case undoes SetIcon's shift by moving the label back to the icon's left
				// edge (16) and restoring its width. It does nothing if no icon is shown.
				case MSGBOX_ICON.ICON_NONE:
					if (this.pictureBoxIcon.Visible)
					{
						this.pictureBoxIcon.Visible = false;
						this.labelMessage.Left = this.pictureBoxIcon.Left;
						this.labelMessage.Width = this.labelMessage.Width + this.pictureBoxIcon.Width;
					}
					break;
			}
		}
		#endregion

		/// <summary>
		/// The title is read-only here and returns the form caption set by the constructor.
		/// </summary>
		public string MsgTitle
		{
			get
			{ return this.Text; }
		}
		#endregion
	}
}
