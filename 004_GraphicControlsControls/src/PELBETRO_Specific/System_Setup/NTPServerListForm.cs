/*
 * Dialog for viewing, editing and saving a list of NTP server host names kept in a text file under
 * the application's startup folder. On load it reads that file, ignores every line up to a "[NTP
 * Server List]" header and any blank line, and puts the remaining lines in a rich text box; if the
 * file is missing it shows a built-in list of pool hosts instead. Saving writes the header and
 * then each line of the box, copies the file to a backup folder, and closes the form only when no
 * exception occurred. Setting a new culture reloads the button images and the caption from
 * embedded resources, and Alt+F4 is swallowed so the buttons are the way to close the form.
 */
using System;
using System.IO;
using System.Reflection;
using System.Resources;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using System.ComponentModel;
using GraphicControls.Utils;
using GraphicControls.Controls.Buttons;
using GraphicControls.Controls.PELBETRO_Specific.Parent;
using GraphicControls.Controls.PELBETRO_Specific.Globalization_Interface;

using Resources;

namespace GraphicControls.Controls.PELBETRO_Specific.System_Setup
{
	public class NTPServerListForm : ParentForm, GlobalizationInterface
	{
		private static string NTP_SERVER_LIST_PATH = System.Windows.Forms.Application.StartupPath + "\\Configuration\\NTPServerList.txt";
		/// <summary>
		/// Receives an overwritten copy of the main file after each successful write.
		/// </summary>
		private static string BACKUP_NTP_SERVER_LIST_PATH = System.Windows.Forms.Application.StartupPath + "\\ConfigurationBackup\\NTPServerList.txt";
		
		private System.ComponentModel.Container components = null;
		private GraphicControls.Controls.Buttons.Button buttonSave;
		private GraphicControls.Controls.Buttons.Button buttonClose;
		private System.Windows.Forms.RichTextBox editServerList;
		private GraphicControls.Controls.Buttons.Button buttonDefault;

		private System.Globalization.CultureInfo cultureInfo = System.Globalization.CultureInfo.InvariantCulture;
		
		//***************  Set Resources  ****************

		//Content of the buttons
		readonly Assembly  resourceAssembly            = ResourcesInterface.Assembly;
  	readonly String    graphicResourceFileNameSetup= "Resources.Resources.Main_Panel.Setup_Mode.SetupMode";
  	readonly String    stringResourceFileName      = "Resources.Resources.Main_Panel.Setup_Mode.System_Setup.SystemSetup";
  	readonly String    graphicResourceSharedFileName   = "Resources.Resources.Main_Panel.Setup_Mode.SetupMode";

		string strCheckboxAllTitle          = string.Empty;
		string strActivateSensorBackupTitle = string.Empty;
		string strSensor                    = string.Empty;

		public NTPServerListForm()
		{
			InitializeComponent();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		#region Visual Studio

		private void InitializeComponent()
		{
			ResourceManager resources = new ResourceManager(typeof(NTPServerListForm));
			this.buttonClose = new GraphicControls.Controls.Buttons.Button();
			this.buttonSave = new GraphicControls.Controls.Buttons.Button();
			this.editServerList = new System.Windows.Forms.RichTextBox();
			this.buttonDefault = new GraphicControls.Controls.Buttons.Button();
			this.SuspendLayout();
			// 
			// buttonClose
			// 
			this.buttonClose.AllowToggleWhenEnableFalse = false;
			this.buttonClose.BackColor = System.Drawing.Color.Transparent;
			this.buttonClose.DisplayButtonText = "";
			this.buttonClose.DisplayTextColor = System.Drawing.Color.WhiteSmoke;
			this.buttonClose.DragAndDrop = false;
			this.buttonClose.EnableText = false;
			this.buttonClose.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.buttonClose.ForeColor = System.Drawing.Color.Transparent;
			this.buttonClose.Location = new System.Drawing.Point(118, 392);
			this.buttonClose.Name = "buttonClose";
			this.buttonClose.NormalImage = ((System.Drawing.Image)(resources.GetObject("buttonClose.NormalImage")));
			this.buttonClose.Size = new System.Drawing.Size(78, 24);
			this.buttonClose.SizeOfFont = 15;
			this.buttonClose.TabIndex = 55;
			this.buttonClose.TabStop = false;
			this.buttonClose.TextAlignment = System.Drawing.StringAlignment.Center;
			this.buttonClose.TransparencyEnabled = false;
			this.buttonClose.TransparentPoint = new System.Drawing.Point(1, 1);
			this.buttonClose.UseAlphaChannel = false;
			this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
			// 
			// buttonSave
			// 
			this.buttonSave.AllowToggleWhenEnableFalse = false;
			this.buttonSave.BackColor = System.Drawing.Color.Transparent;
			this.buttonSave.DisplayButtonText = "";
			this.buttonSave.DisplayTextColor = System.Drawing.Color.WhiteSmoke;
			this.buttonSave.DragAndDrop = false;
			this.buttonSave.EnableText = false;
			this.buttonSave.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.buttonSave.ForeColor = System.Drawing.Color.Transparent;
			this.buttonSave.Location = new System.Drawing.Point(18, 392);
			this.buttonSave.Name = "buttonSave";
			this.buttonSave.NormalImage = ((System.Drawing.Image)(resources.GetObject("buttonSave.NormalImage")));
			this.buttonSave.Size = new System.Drawing.Size(78, 24);
			this.buttonSave.SizeOfFont = 15;
			this.buttonSave.TabIndex = 54;
			this.buttonSave.TabStop = false;
			this.buttonSave.TextAlignment = System.Drawing.StringAlignment.Center;
			this.buttonSave.TransparencyEnabled = false;
			this.buttonSave.TransparentPoint = new System.Drawing.Point(1, 1);
			this.buttonSave.UseAlphaChannel = false;
			this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
			// 
			// editServerList
			// 
			this.editServerList.Location = new System.Drawing.Point(9, 8);
			this.editServerList.Name = "editServerList";
			this.editServerList.Size = new System.Drawing.Size(296, 376);
			this.editServerList.TabIndex = 56;
			this.editServerList.Text = "";
			// 
			// buttonDefault
			// 
			this.buttonDefault.AllowToggleWhenEnableFalse = false;
			this.buttonDefault.BackColor = System.Drawing.Color.Transparent;
			this.buttonDefault.DisplayButtonText = "";
			this.buttonDefault.DisplayTextColor = System.Drawing.Color.WhiteSmoke;
			this.buttonDefault.DragAndDrop = false;
			this.buttonDefault.EnableText = false;
			this.buttonDefault.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.buttonDefault.ForeColor = System.Drawing.Color.Transparent;
			this.buttonDefault.Location = new System.Drawing.Point(218, 392);
			this.buttonDefault.Name = "buttonDefault";
			this.buttonDefault.NormalImage = ((System.Drawing.Image)(resources.GetObject("buttonDefault.NormalImage")));
			this.buttonDefault.Size = new System.Drawing.Size(78, 24);
			this.buttonDefault.SizeOfFont = 15;
			this.buttonDefault.TabIndex = 55;
			this.buttonDefault.TabStop = false;
			this.buttonDefault.TextAlignment = System.Drawing.StringAlignment.Center;
			this.buttonDefault.TransparencyEnabled = false;
			this.buttonDefault.TransparentPoint = new System.Drawing.Point(1, 1);
			this.buttonDefault.UseAlphaChannel = false;
			this.buttonDefault.Click += new System.EventHandler(this.buttonDefault_Click);
			// 
			// NTPServerListForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(314, 424);
			this.ControlBox = false;
			this.Controls.Add(this.editServerList);
			this.Controls.Add(this.buttonClose);
			this.Controls.Add(this.buttonSave);
			this.Controls.Add(this.buttonDefault);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "NTPServerListForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "NTP Server List";
			this.Load += new System.EventHandler(this.NTPServerListForm_Load);
			this.ResumeLayout(false);

		}
		#endregion

		#region Property
		[Browsable(false)]
		internal bool CanChangeValues
		{
			// Setter only: locks editing, Save and Default, while Close stays usable.
			set
			{
				buttonDefault.Enabled    = value;
				editServerList.Enabled   = value;
				buttonSave.Enabled       = value;
			}
		}
		// return the current culture selected (for find the correct path of resource)
		[Browsable(false)]
		public CultureInfo CurrentUICulture
		{
			get { return this.cultureInfo; }
			set
			{
				// The name comparison is case-sensitive, and resources are reloaded only when the
				// name really changes, so assigning the same culture again costs nothing.
				if (String.Compare(cultureInfo.Name, value.Name, false, CultureInfo.InvariantCulture) != 0) 
				{
					this.cultureInfo = value;
					// update of resources
					ApplyCurrentUICulture();
				}	
			}
		}
		#endregion

		protected override bool ProcessCmdKey(ref Message msg, Keys keys) 
		{
			const Keys ALT_F4 = Keys.F4 | Keys.Alt;
			
			// Returning true marks the key as handled, so the form does not close.
			if (ALT_F4 == (keys & ALT_F4))
			{
				// abort action: alt + f4
				return true;
			}
			
			return base.ProcessCmdKey(ref msg,keys);
		}

		/// <summary>
		/// Does nothing when the main file exists. Otherwise it fills the box with the defaults and
		/// writes them in the same format as Save. Any exception is ignored, for example a missing
		/// Configuration folder, which leaves the box filled but no file on disk.
		/// </summary>
		public void CreateDefaultNTPFile()
		{
			if (!File.Exists(NTP_SERVER_LIST_PATH))
			{
				editServerList.Text = "ca.pool.ntp.org\r\nus.pool.ntp.org\r\neurope.pool.ntp.org\r\nsouth-america.pool.ntp.org\r\nasia.pool.ntp.org";
				
				try
				{
					using (StreamWriter writer = new StreamWriter(NTP_SERVER_LIST_PATH))
					{
						// The header is required: the loader skips everything before it, so a file
						// without it loads as empty.
						writer.WriteLine("[NTP Server List]");
						foreach (string ntpServer in editServerList.Lines)
							writer.WriteLine(ntpServer);
					}

					if (File.Exists(NTP_SERVER_LIST_PATH))
						File.Copy(NTP_SERVER_LIST_PATH, BACKUP_NTP_SERVER_LIST_PATH, true);
				}
				catch {}	
			}
		}

		// Set correct graphic/string resources
    public void ApplyCurrentUICulture()
    {
      // Each button gets four state images. Save and Close use the setup resource file, and
      // Default uses the shared name, which currently holds the same value.
      buttonSave.NormalImage   = ResourceHelper.LoadBitmap(this.resourceAssembly, this.graphicResourceFileNameSetup, "ok_cancel_size1.png", CurrentUICulture);
	    buttonSave.OverImage     = ResourceHelper.LoadBitmap(this.resourceAssembly, this.graphicResourceFileNameSetup, "ok_cancel_size2.png", CurrentUICulture);
	    buttonSave.PressedImage  = ResourceHelper.LoadBitmap(this.resourceAssembly, this.graphicResourceFileNameSetup, "ok_cancel_size3.png", CurrentUICulture);
	    buttonSave.DisabledImage = ResourceHelper.LoadBitmap(this.resourceAssembly, this.graphicResourceFileNameSetup, "ok_cancel_size4.png", CurrentUICulture);
	
	    buttonClose.NormalImage   = ResourceHelper.LoadBitmap(this.resourceAssembly, this.graphicResourceFileNameSetup, "cancel1.png", CurrentUICulture);
	    buttonClose.OverImage     = ResourceHelper.LoadBitmap(this.resourceAssembly, this.graphicResourceFileNameSetup, "cancel2.png", CurrentUICulture);
	    buttonClose.PressedImage  = ResourceHelper.LoadBitmap(this.resourceAssembly, this.graphicResourceFileNameSetup, "cancel3.png", CurrentUICulture);
	    buttonClose.DisabledImage = ResourceHelper.LoadBitmap(this.resourceAssembly, this.graphicResourceFileNameSetup, "cancel4.png", CurrentUICulture);

	    buttonDefault.NormalImage   = ResourceHelper.LoadBitmap(this.resourceAssembly, this.graphicResourceSharedFileName, "defaults1.png", CurrentUICulture);
	    buttonDefault.OverImage     = ResourceHelper.LoadBitmap(this.resourceAssembly, this.graphicResourceSharedFileName, "defaults2.png", CurrentUICulture);
	    buttonDefault.PressedImage  = ResourceHelper.LoadBitmap(this.resourceAssembly, this.graphicResourceSharedFileName, "defaults3.png", CurrentUICulture);
	    buttonDefault.DisabledImage = ResourceHelper.LoadBitmap(this.resourceAssembly, this.graphicResourceSharedFileName, "defaults4.png", CurrentUICulture);
			
			this.Text = ResourceHelper.LoadString(this.resourceAssembly, this.stringResourceFileName, "strNTPServerListFormCaption", CurrentUICulture);
    }

		private void buttonSave_Click(object sender, System.EventArgs e)
		{
			
			try
			{
				// StreamWriter truncates any existing file, so the saved content is exactly the
				// header plus the box's lines.
				using (StreamWriter writer = new StreamWriter(NTP_SERVER_LIST_PATH))
				{
					writer.WriteLine("[NTP Server List]");
					foreach (string ntpServer in editServerList.Lines)
						writer.WriteLine(ntpServer);
				}

				if (File.Exists(NTP_SERVER_LIST_PATH))
					File.Copy(NTP_SERVER_LIST_PATH, BACKUP_NTP_SERVER_LIST_PATH, true);
			}
			catch
			{
				// On failure the form stays open and the user's edits are kept for another try.
				return; 
			}
			this.Close();
		}

		private void buttonClose_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
		
		private void buttonDefault_Click(object sender, System.EventArgs e)
		{
			editServerList.Text = "ca.pool.ntp.org\r\nus.pool.ntp.org\r\neurope.pool.ntp.org\r\nsouth-america.pool.ntp.org\r\nasia.pool.ntp.org";
		}

		private void NTPServerListForm_Load(object sender, System.EventArgs e)
		{
			if (!File.Exists(NTP_SERVER_LIST_PATH))
			{
				// Shows the defaults only. Nothing is written until the user presses Save.
				buttonDefault_Click(this, EventArgs.Empty);
				return;
			}

			// Cleared first because the loop below builds the text by appending.
			editServerList.Text = string.Empty;
			using (StreamReader reader = new StreamReader(NTP_SERVER_LIST_PATH))
			{
				string line;
				// 1 means the header has not been seen yet, and 0 means lines are copied into the
				// box.
				int    parseServerList = 1;
				
				while ((line = reader.ReadLine()) != null)
				{
					System.Console.WriteLine(line); 

					// Only leading whitespace is removed, so a header line with trailing spaces
					// will not match below.
					line = line.TrimStart(null);
					
					if (line.Length > 0)
					{
						// The header test runs after this append, so the header line itself is
						// never copied. Example: the lines "[NTP Server List]", "a.org", "",
						// "b.org" produce the text "a.org\r\nb.org\r\n".
						if (parseServerList == 0)
							editServerList.Text += line + "\r\n";
					}
					
					if (line == "[NTP Server List]")
						parseServerList = 0;
				}
			}
		}
	}
}
