/*
 * Shows a top-most status dialog while drives are formatted: it puts a localized message in the
 * label and shows the close button once every drive has finished. Show, Close and UpdateStatus can
 * be called from any thread. Off the UI thread, each one sends its request through one delegate to
 * SetFormatStatus, which calls the same public method again on the UI thread. The Closing handler
 * refuses to close the form until the status is FINISHED_ALL. An earlier close only hides the form
 * and sets a flag, so the FINISHED_ALL update later closes it and raises OnCloseFormatStatusEvent.
 * The status strings stay empty until ApplyCurrentUICulture loads them.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Resources;
using System.Reflection;
using System.Windows.Forms;

namespace GraphicControls.Controls.PELBETRO_Specific.Storage.Format_Form
{
	/// <summary>
	/// Summary description for FormatForm.
	/// </summary>
	public class FormatStatusForm : PELBETRO_Specific.Parent.ParentForm, 
									PELBETRO_Specific.Globalization_Interface.GlobalizationInterface
	{
		#region Events and delegate
		
		public delegate void CloseFormatStatusDelegate();
		/// <summary>
		/// Raised by the close button handler after Close, both when the user clicks the button and
		/// when UpdateStatus finishes an earlier, deferred close.
		/// </summary>
		public event CloseFormatStatusDelegate OnCloseFormatStatusEvent;

		#endregion

		#region Variables and Controls
		/// <summary>
		/// Set by Alt+F4 in ProcessCmdKey and used up by the next Closing event, which cancels that
		/// one close and clears the flag.
		/// </summary>
		private bool cancelClose = false;
		/// <summary>
		/// Set to true only when FINISHED_ALL arrives, and never reset afterwards.
		/// </summary>
		private bool formatWasSuccessful = false;

		/// <summary>
		/// The last status applied on the UI thread; FormatStatusForm_Closing lets the form close
		/// only when this is FINISHED_ALL.
		/// </summary>
		private DRIVE_FORMAT_STATUS formatStatus;
		/// <summary>
		/// Remembers that a close was refused before formatting finished, so the FINISHED_ALL
		/// update can close the form itself.
		/// </summary>
		private bool bNeedToClose;

		// Used for delegate
		private ThreadFormatStatusEventDelegate SetFormatStatusDelegate;
		private System.Windows.Forms.Label labelFormatStatus;
		private GraphicControls.Controls.Buttons.Button buttonClose;
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Explicitly sets the current UI culture for the designer
		/// </summary>
		private System.Globalization.CultureInfo cultureInfo = System.Globalization.CultureInfo.InvariantCulture;
		
		// Our Resource File
        private readonly System.Reflection.Assembly resourceAssembly = Resources.ResourcesInterface.Assembly;
        private readonly string graphicResourceSharedFileName = "Resources.Resources.Main_Panel.Setup_Mode.SetupMode";
		private readonly string stringResourceFileName = "Resources.Resources.Main_Panel.Setup_Mode.Storage_Setup.StorageSetup";
		
		// Graphic strings
        private string strFormatStatusStartAll = string.Empty;
        private string strFormatStatusFinishAll = string.Empty;
        private string strFormatStatusFinish = string.Empty;
        private string strFormatStatusNotFormat = string.Empty;
        private string strFormatStatusError = string.Empty;
        #endregion
		
		#region Constructor, Destructor, etc
		/// <summary>
		/// Constructor
		/// </summary>
		public FormatStatusForm()
		{
			InitializeComponent();
			// Clears the label so that no text shows before the first status update.
			this.labelFormatStatus.Text = "";
			
			// Init delegate
			this.SetFormatStatusDelegate = new ThreadFormatStatusEventDelegate(SetFormatStatus);

			this.formatStatus = DRIVE_FORMAT_STATUS.NONE;
			this.bNeedToClose = false;
		}
		
		/// <summary>
		/// Does custom disposing work
		/// </summary>	
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
					components.Dispose();
			}
			
			base.Dispose(disposing);
		}

		/// <summary>
		/// Trap message that closes form
		/// </summary>	
		protected override bool ProcessCmdKey(ref Message msg, Keys keys)
		{
			// Flags Alt+F4 before the base handling turns the key into a close request, so the
			// Closing handler sees the flag and cancels that close.
			if (keys == (Keys.F4 | Keys.Alt))
				this.cancelClose = true;
				
			return base.ProcessCmdKey (ref msg, keys);
		}
                
		/// <summary>
		/// Show method - thread safe
		/// </summary>	
		public new void Show()
		{
			// Check that we are on the same thread as our Form
			if (this.InvokeRequired)
			{
				// Assign current FormatStatusForm here to sender
				if (this.SetFormatStatusDelegate != null)
				{
					// Invoke waits while the UI thread runs SetFormatStatus, which calls Show
					// again; this time InvokeRequired is false and base.Show runs.
					this.Invoke(this.SetFormatStatusDelegate, new object[] { this, new ThreadFormatStatusEventArgs(FORMAT_STATUS_ACTION.SHOW)});
				}
				// Returns without calling base.Show from the worker thread. If the delegate is
				// null, the call does nothing.
				return;
			}

			// Call base show
			base.Show();
		}
		
		/// <summary>
		/// Close method - thread safe
		/// </summary>
		public new void Close()
		{
			// Check that we are on the same thread as our Form
			if (this.InvokeRequired)
			{
				// Assign current FormatStatusForm here to sender
				if (this.SetFormatStatusDelegate != null)
				{
					// Blocks the caller until SetFormatStatus has run Close on the UI thread,
					// where the Closing handler then decides whether the form actually closes.
					this.Invoke(this.SetFormatStatusDelegate, new object[] { this, new ThreadFormatStatusEventArgs(FORMAT_STATUS_ACTION.CLOSE)});
				}
				return;
			}

			// Call base Close
			base.Close();
		}

		#endregion
		
		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FormatStatusForm));
			this.labelFormatStatus = new System.Windows.Forms.Label();
			this.buttonClose = new GraphicControls.Controls.Buttons.Button();
			this.SuspendLayout();
			// 
			// labelFormatStatus
			// 
			this.labelFormatStatus.Location = new System.Drawing.Point(8, 8);
			this.labelFormatStatus.Name = "labelFormatStatus";
			this.labelFormatStatus.Size = new System.Drawing.Size(400, 32);
			this.labelFormatStatus.TabIndex = 0;
			// 
			// buttonClose
			// 
			this.buttonClose.AllowToggleWhenEnableFalse = false;
			this.buttonClose.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.buttonClose.BackColor = System.Drawing.Color.Transparent;
			this.buttonClose.DisplayButtonText = "";
			this.buttonClose.DisplayTextColor = System.Drawing.Color.WhiteSmoke;
			this.buttonClose.DragAndDrop = false;
			this.buttonClose.EnableText = false;
			this.buttonClose.ForeColor = System.Drawing.Color.Transparent;
			this.buttonClose.Location = new System.Drawing.Point(184, 48);
			this.buttonClose.Name = "buttonClose";
			this.buttonClose.NormalImage = ((System.Drawing.Image)(resources.GetObject("buttonClose.NormalImage")));
			this.buttonClose.Size = new System.Drawing.Size(20, 20);
			this.buttonClose.SizeOfFont = 15;
			this.buttonClose.TabIndex = 1;
			this.buttonClose.Text = "&Close";
			this.buttonClose.TextAlignment = System.Drawing.StringAlignment.Center;
			this.buttonClose.TransparencyEnabled = false;
			this.buttonClose.TransparentPoint = new System.Drawing.Point(1, 1);
			this.buttonClose.UseAlphaChannel = false;
			this.buttonClose.Visible = false;
			this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
			// 
			// FormatStatusForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(416, 80);
			this.ControlBox = false;
			this.Controls.Add(this.buttonClose);
			this.Controls.Add(this.labelFormatStatus);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormatStatusForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "Formatting Drives...";
			this.TopMost = true;
			this.Closing += new System.ComponentModel.CancelEventHandler(this.FormatStatusForm_Closing);
			this.ResumeLayout(false);
		}
		#endregion

		#region Form Events
		/// <summary>
		/// Runs on every close attempt. The Alt+F4 check comes first, then the status check, so a
		/// close before FINISHED_ALL is always cancelled and the form hidden.
		/// </summary>
		private void FormatStatusForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if (this.cancelClose)
			{
				e.Cancel = true;
				cancelClose = false;
			}
			// Only when it's Finish ALL close the form
			if( this.formatStatus != DRIVE_FORMAT_STATUS.FINISHED_ALL )
			{
				// Cancel for close
				e.Cancel = true;
				// The form stays alive but hidden. For example, if the user presses Alt+F4 during
				// STARTED_ALL, the form hides; when FINISHED_ALL arrives, UpdateStatus sees this
				// flag and closes the form.
				bNeedToClose = true;

				// hide
				Hide();
			}
		}

		// CLOSE button clicked
		private void buttonClose_Click(object sender, System.EventArgs e)
		{
			// By the time this runs the status is FINISHED_ALL, because the button only becomes
			// visible then. The Closing handler therefore allows the close before the event is
			// raised.
			this.Close();
			if( OnCloseFormatStatusEvent != null ) {
				OnCloseFormatStatusEvent();
			}
		}

		#endregion
		
		#region Public interface
		
        [Browsable(false)]
		public CultureInfo CurrentUICulture
	    {
            get { return cultureInfo; }
			set 
			{
                // Compares culture names case-sensitively and returns early when they match, so
                // resources are reloaded only when the culture really changes.
                if (string.Compare(cultureInfo.Name, value.Name, false, System.Globalization.CultureInfo.InvariantCulture) == 0)
                    return;
                    
				cultureInfo = value;
                
				// We call our own override of ApplyCurrentUICulture
		        ApplyCurrentUICulture();
			}
	    }        
			
		/// <summary>
		/// Format was successful
		/// </summary>
		public bool FormatWasSuccessful
		{
			get {return this.formatWasSuccessful;}
		}
		
		#endregion
		
		#region Public methods and delegates
		
		/// <summary>
		/// Perform all the necessary reloading of culture-dependent resources
		/// </summary>
        public void ApplyCurrentUICulture()
		{
            // Graphics
            this.buttonClose.NormalImage = GraphicControls.Utils.ResourceHelper.LoadBitmap(this.resourceAssembly, this.graphicResourceSharedFileName, "ok_cancel_size1.png", this.CurrentUICulture);
            this.buttonClose.OverImage = GraphicControls.Utils.ResourceHelper.LoadBitmap(this.resourceAssembly, this.graphicResourceSharedFileName, "ok_cancel_size2.png", this.CurrentUICulture);
            this.buttonClose.PressedImage = GraphicControls.Utils.ResourceHelper.LoadBitmap(this.resourceAssembly, this.graphicResourceSharedFileName, "ok_cancel_size3.png", this.CurrentUICulture);
            this.buttonClose.DisabledImage = GraphicControls.Utils.ResourceHelper.LoadBitmap(this.resourceAssembly, this.graphicResourceSharedFileName, "ok_cancel_size4.png", this.CurrentUICulture);
            
            // String resources
			this.Text = GraphicControls.Utils.ResourceHelper.LoadString(this.resourceAssembly, this.stringResourceFileName, "strFormatStatusFormTitle", this.CurrentUICulture);
	        // These strings feed the label in UpdateStatus and stay empty until this method runs.
	        this.strFormatStatusStartAll = GraphicControls.Utils.ResourceHelper.LoadString(this.resourceAssembly, this.stringResourceFileName, "strFormatStatusStartAll", this.CurrentUICulture);
	        this.strFormatStatusFinishAll = GraphicControls.Utils.ResourceHelper.LoadString(this.resourceAssembly, this.stringResourceFileName, "strFormatStatusFinishAll", this.CurrentUICulture);
            this.strFormatStatusFinish = GraphicControls.Utils.ResourceHelper.LoadString(this.resourceAssembly, this.stringResourceFileName, "strFormatStatusFinish", this.CurrentUICulture);
            this.strFormatStatusError = GraphicControls.Utils.ResourceHelper.LoadString(this.resourceAssembly, this.stringResourceFileName, "strFormatStatusError", this.CurrentUICulture);
            this.strFormatStatusNotFormat = GraphicControls.Utils.ResourceHelper.LoadString(this.resourceAssembly, this.stringResourceFileName, "strFormatStatusNotFormat", this.CurrentUICulture);
		}
		
		/// <summary>
		/// Thread safe version of SetFormatStatus
		/// </summary>
		private void SetFormatStatus(object sender, ThreadFormatStatusEventArgs e)
		{
			// Called only on the UI thread through Invoke. Each action goes back to its public
			// method, and action values not listed here are ignored.
			switch (e.Action)
			{
				case FORMAT_STATUS_ACTION.SET_STATUS:
					this.UpdateStatus(e.Status, e.Disk);
					break;
				case FORMAT_STATUS_ACTION.SHOW:
					this.Show();
					break;
				case FORMAT_STATUS_ACTION.CLOSE:
					this.Close();
					break;
			}
		}

		/// <summary>
		/// Update status text
		/// </summary>
		public void UpdateStatus(DRIVE_FORMAT_STATUS _status)
		{
			// Passes a null disk; the status switch below does not read the disk.
			this.UpdateStatus(_status, null);
		}
		/// <summary>
		/// The disk only travels inside the event args when the call is sent to the UI thread.
		/// </summary>
		public void UpdateStatus(DRIVE_FORMAT_STATUS _status, Storage_Setup.StorageHardDisk _disk )
		{
			// Check that we are on the same thread as our Form
			if (this.InvokeRequired)
			{
				// Assign current FormatStatusForm here to sender
				if (this.SetFormatStatusDelegate != null) {
					// Invoke makes the worker thread wait until the label and the status have been
					// updated on the UI thread.
					this.Invoke(this.SetFormatStatusDelegate, new object[] { this, new ThreadFormatStatusEventArgs(FORMAT_STATUS_ACTION.SET_STATUS, _status, _disk)});
				}
				return;
			}

			// Only STARTED_ALL and FINISHED_ALL change the label. Other statuses leave the text as
			// it is but are still stored in formatStatus below.
			switch (_status)
			{
				case DRIVE_FORMAT_STATUS.STARTED_ALL :
					this.labelFormatStatus.Text = this.strFormatStatusStartAll;
					break;

				case DRIVE_FORMAT_STATUS.FINISHED_ALL : 
					this.labelFormatStatus.Text = this.strFormatStatusFinishAll;
					this.buttonClose.Visible = true;
					this.formatWasSuccessful = true;
					break;
			}

			this.formatStatus = _status;
			// Processes pending window messages so the new label text is drawn even while the
			// caller keeps the UI thread busy.
			Application.DoEvents();
			// Only when it's Finish ALL close the form
			if (this.formatStatus == DRIVE_FORMAT_STATUS.FINISHED_ALL && bNeedToClose)
			{
				// Same as push the CLOSE button
				this.buttonClose_Click(this, System.EventArgs.Empty);
			}
		}
		#endregion
	}
}
