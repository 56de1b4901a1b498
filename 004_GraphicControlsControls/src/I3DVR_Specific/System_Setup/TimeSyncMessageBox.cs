/*
 * A fixed, topmost dialog with no control box that shows a single message label during time
 * synchronization. Its text is loaded from a resource file for the culture set through
 * CurrentUICulture. ProcessCmdKey swallows Alt+F4, so the keyboard cannot close the dialog, and
 * button1_Click hides it instead of closing it.
 */
using System;
using System.Globalization;
using System.Windows.Forms;
using System.Drawing;
using CSEnvironment;


namespace GraphicControls.Controls.PELBETRO_Specific.System_Setup
{
	public class TimeSyncMessageBox : GraphicControls.Controls.PELBETRO_Specific.Parent.ParentForm, GraphicControls.Controls.PELBETRO_Specific.Globalization_Interface.GlobalizationInterface
	{
		private System.Windows.Forms.Label lblTimeSyncMessage;
		private System.ComponentModel.Container components;

		private System.Globalization.CultureInfo cultureInfo = CultureInfo.InvariantCulture;
		private readonly System.Reflection.Assembly resourceAssembly = Resources.ResourcesInterface.Assembly;
		private readonly string graphicResourceFileNameSetup = "Resources.Resources.Main_Panel.Setup_Mode.SetupMode";
		private readonly string stringResourceFileName = "Resources.Resources.Main_Panel.Setup_Mode.System_Setup.SystemSetup";

		public TimeSyncMessageBox()
		{
			InitializeComponent();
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

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() 
		{
			this.lblTimeSyncMessage = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// lblTimeSyncMessage
			// 
			this.lblTimeSyncMessage.Location = new System.Drawing.Point(10, 4);
			this.lblTimeSyncMessage.Name = "lblTimeSyncMessage";
			this.lblTimeSyncMessage.Size = new System.Drawing.Size(431, 32);
			this.lblTimeSyncMessage.TabIndex = 0;
			this.lblTimeSyncMessage.Text = "Synchronisant l'horloge de système avec le serveur de NTP… S'il vous plaît attendre.";
			this.lblTimeSyncMessage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// TimeSyncMessageBox
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(450, 40);
			this.ControlBox = false;
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.lblTimeSyncMessage});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "TimeSyncMessageBox";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Time Synchronization";
			this.TopMost = true;
			this.ResumeLayout(false);

		}

		[System.ComponentModel.Browsable( false ) ]
		public System.Globalization.CultureInfo CurrentUICulture
		{
			get
			{
				return cultureInfo;
			}
			set
			{
				// Setting the same culture name again skips the reload; value must not be null.
				if( string.Compare( this.cultureInfo.Name, value.Name, false, CultureInfo.InvariantCulture ) == 0 ) return;
				cultureInfo = value;
				ApplyCurrentUICulture();
			}
		}

		#endregion

		#region Methods
		public void ApplyCurrentUICulture()
		{
			// Replaces the designer's default text with the resource string for the current
			// culture.
			this.lblTimeSyncMessage.Text = GraphicControls.Utils.ResourceHelper.LoadString( resourceAssembly, stringResourceFileName, "labelTimeSyncMessage", this.CurrentUICulture );

		}

		#endregion

		private void button1_Click(object sender, System.EventArgs e)
		{
			this.Hide();
		}

		protected override bool ProcessCmdKey(ref Message msg, Keys keys)
		{
			Keys stateCheck1 = Keys.Alt | Keys.F4;
			Keys stateCheck2 = Keys.F4 | Keys.Alt;
			
			// Alt+F4 sets both the Alt and F4 bits, so the masked value matches and returning true
			// marks the key as handled before the form can close.
			if ( (stateCheck1 & keys) == stateCheck1 ||
				 (stateCheck2 & keys) == stateCheck2 ) 
			{
				return true;
			}

			return base.ProcessCmdKey(ref msg, keys);
		}
	}
}
