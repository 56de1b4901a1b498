/*
 * Shows one storage drive as a row in a storage setup list, with its path, volume name, space
 * figures, a reserved-space slider, recording and format checkboxes, the recorded time range, and
 * a remove button for network drives. The constructor and UpdateStoragePanelContent both copy a
 * StorageHardDisk into fields and controls, then place the controls between the column x positions
 * in delimiterPositions. The checkbox handlers keep the format checkbox tied to the recording
 * checkbox, the drive type and whether the drive's record.cfg exists. The StorageHardDisk property
 * reads the edited state back as a new object, and buttonRemove raises StoragePanelChanged to ask
 * for the network drive to be unmapped.
 */
using System;
using System.IO;
using System.Drawing;
using System.Drawing.Text;
using System.Drawing.Drawing2D;
using System.Resources;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;
using GraphicControls.Controls.PELBETRO_Specific.Parent;
using GraphicControls.Controls.PELBETRO_Specific.Globalization_Interface;
using GraphicControls.Utils;
using GraphicControls.Win32;
using SysEnv = CSEnvironment.ENV_CONSTS;

namespace GraphicControls.Controls.PELBETRO_Specific.Storage.Storage_Setup
{
    /// <summary>
    /// Summary description for StoragePanel.
    /// </summary>
    internal class StoragePanel : ParentUserControl, GlobalizationInterface
    {
        /// <summary>
        /// Assembly and base name of the resource file from which ApplyCurrentUICulture loads this
        /// panel's localized strings.
        /// </summary>
        readonly System.Reflection.Assembly resourceAssembly = Resources.ResourcesInterface.Assembly;
        readonly string stringResourceFileName = @"Resources.Resources.Main_Panel.Setup_Mode.Storage_Setup.StorageSetup";

        /// <summary>
        /// Copied from the incoming StorageHardDisk and passed back unchanged by the
        /// StorageHardDisk property; nothing in this class reads it otherwise.
        /// </summary>
        UInt16 driveStatusMask;
        Int64 totalSpace;
        Int64 freeSpace;
        Int64 reservedSpace;
        /// <summary>
        /// Space values are Int64 but are narrowed to int when used as TrackBar bounds and values.
        /// </summary>
        Int64 minimumReservedSpace;
        DRIVE_TYPE type;
        bool validTime;
        /// <summary>
        /// Set to true by the system-drive check and never set back to false;
        /// checkBoxUseForRecording_CheckedChanged reads it and then leaves the format checkbox
        /// alone.
        /// </summary>
        bool isSystemDrive = false;
        /// <summary>
        /// Fallback text for labelTime when the drive has no valid time range;
        /// ApplyCurrentUICulture replaces it with the localized string.
        /// </summary>
        string strNoData = "No Data";
        /// <summary>
        /// X coordinates of the column dividers, shared with the list header. The layout code
        /// indexes entries 0 through 5, so the array needs at least six entries. OnPaintBackground
        /// draws a line at every entry.
        /// </summary>
        int[] delimiterPositions;
        /// <summary>
        /// Both times start at SysEnv.UTC_START_DATE and are replaced only when the incoming drive
        /// reports ValidTime.
        /// </summary>
        DateTime beginTime = SysEnv.UTC_START_DATE;
        DateTime endTime = SysEnv.UTC_START_DATE;
        string szVolumeName = string.Empty;
        string msgFormatWarning = string.Empty;
        string msgFormatWarningTitle = string.Empty;

        /// <summary>
        /// Raised only by buttonRemove_Click, with an UNMAP_NETWORK_STORAGE request.
        /// </summary>
        internal event ThreadStorageSetupEventDelegate StoragePanelChanged;

        private System.Windows.Forms.CheckBox checkBoxUseForRecording;
        private System.Windows.Forms.CheckBox checkBoxPreventOverwrite;
        private System.Windows.Forms.Label labelTotalSpace;
        private System.Windows.Forms.Label labelFreeSpace;
        private System.Windows.Forms.TrackBar trackBarReservedSpace;
        private System.Windows.Forms.Label labelReservedSpace;
        private System.Windows.Forms.Label labelTime;
        private System.Windows.Forms.Label labelPath;
        private System.Windows.Forms.Button buttonRemove;
        private System.Windows.Forms.CheckBox checkFormat;
        private System.ComponentModel.Container components = null;
        private System.Windows.Forms.Label labelFullPath;
        
        public StoragePanel(StorageHardDisk _storageHardDisk, int[] _delimiterPositions)
        {
            InitializeComponent();

            // The array is kept by reference, so the layout code and OnPaintBackground both see
            // any later changes the caller makes to it.
            delimiterPositions = _delimiterPositions;

            labelPath.Text = _storageHardDisk.Path;
            totalSpace = _storageHardDisk.TotalSpace;
            labelTotalSpace.Text = totalSpace.ToString();
            freeSpace = _storageHardDisk.FreeSpace;
            labelFreeSpace.Text = @"/  " + freeSpace.ToString();
            minimumReservedSpace = _storageHardDisk.MinimumReservedSpace;
            reservedSpace = _storageHardDisk.ReservedSpace;
            driveStatusMask = _storageHardDisk.DriveStatusMask;

            // The slider is set up only when there is free space above the minimum reserve.
            // Otherwise the minimum would not be below the maximum, so the slider is hidden.
            if (freeSpace > minimumReservedSpace)
            {
                trackBarReservedSpace.Minimum = (int)minimumReservedSpace;
                trackBarReservedSpace.Maximum = (int)freeSpace;
                checkBoxUseForRecording.Checked = _storageHardDisk.Recordable;
                checkBoxUseForRecording.Enabled = true;
                // Gives about ten tick intervals. For example, free 1000 and minimum 100 give
                // (1000 - 100) / 10 = 90. A gap under 10 gives a frequency of 0.
                trackBarReservedSpace.TickFrequency = ((int)(freeSpace - minimumReservedSpace)) / 10;
                // Clamps the saved reserve into the range from Minimum to Maximum, because TrackBar
                // throws on a value outside it. The comparisons are against the Int64 sizes, but
                // the results are narrowed to int.
                trackBarReservedSpace.Value = (int)reservedSpace > freeSpace ? (int)freeSpace : ((int)reservedSpace < minimumReservedSpace ? (int)minimumReservedSpace : (int)reservedSpace);
                // Setting Value in code does not raise Scroll, so the handler is called directly
                // to copy the clamped value into reservedSpace and labelReservedSpace.
                trackBarReservedSpace_Scroll(this, EventArgs.Empty);
            }
            else
            {
                checkBoxUseForRecording.Checked = _storageHardDisk.Recordable;
                trackBarReservedSpace.Visible = false;
            }

            // Applies the checkbox dependency rules to the starting Recordable state, because
            // setting Checked to an unchanged value does not raise CheckedChanged.
            this.checkBoxUseForRecording_CheckedChanged(this, EventArgs.Empty);

            checkBoxPreventOverwrite.Checked = !_storageHardDisk.Overwrite;
            
            validTime = _storageHardDisk.ValidTime;

            // The existence of this file on the drive decides whether enabling recording forces a
            // format, here and in the click and CheckedChanged handlers.
            strConfigFileName = _storageHardDisk.Path + @"\I3DVR_DATA\record.cfg";
            if (validTime)
            {
                beginTime = _storageHardDisk.BeginTime;
                // An end time whose UTC date equals SysEnv.UTC_START_DATE is shown as today's
                // date.
                endTime = (_storageHardDisk.EndTime.ToUniversalTime().Date == SysEnv.UTC_START_DATE) ? System.DateTime.Now.Date : _storageHardDisk.EndTime;
                string szDateTimeFormat = @"dd/MM/yyyy";
                labelTime.Text = beginTime.ToString(szDateTimeFormat) + @" - " + endTime.ToString(szDateTimeFormat);
            }
            else
                labelTime.Text = strNoData;

            type = _storageHardDisk.Type;

            szVolumeName = _storageHardDisk.VolumeName;

            // Fixed drives and any unlisted type use the default layout, with the path in the top
            // half and no remove button. Network drives use a third of the height for the path,
            // which leaves room below for the remove button.
            switch (type)
            {
                case DRIVE_TYPE.DRIVE_FIXED:
                default:
                    labelPath.Left = 4;                    
                    labelPath.Top = 4;
                    labelPath.Height = this.ClientRectangle.Height / 2;
                    labelPath.Width = delimiterPositions[0] - 8;

                    labelFullPath.Left = 1;
                    labelFullPath.Top = labelPath.Bottom - 6;
                    labelFullPath.Width = delimiterPositions[0];
                    // Volume names longer than 10 characters are cut to 10 plus an ellipsis. For
                    // example, "BackupVolume01" becomes "BackupVolu...".
                    if(szVolumeName.Length > 10)
                        labelFullPath.Text = szVolumeName.Substring(0, 10) + @"...";
                    else
                        labelFullPath.Text = _storageHardDisk.VolumeName;

                    buttonRemove.Visible = false;
		            break;
                case DRIVE_TYPE.DRIVE_REMOTE:
                    labelPath.Left = 4;                    
                    labelPath.Top = 4;
                    labelPath.Height = this.ClientRectangle.Height / 3;
                    labelPath.Width = delimiterPositions[0] - 8;

                    labelFullPath.Top = labelPath.Bottom;
                    labelFullPath.Width = delimiterPositions[0];
                    if (szVolumeName.Length > 10)
                        labelFullPath.Text = szVolumeName.Substring(0, 10) + @"...";
                    else
                        labelFullPath.Text = _storageHardDisk.VolumeName;

                    buttonRemove.Visible = true;
                    buttonRemove.Left = 4;
                    buttonRemove.Width = delimiterPositions[0] - 8;
		            break;
            }

            // Puts the total-space label's right edge 4 pixels past the midpoint of columns 2 to
            // 4, with free space just after it. For example, dividers 200 and 560 give midpoint
            // 380, and a width of 56 gives Left = 200 + 180 + 4 - 56 = 328.
            labelTotalSpace.Left = delimiterPositions[2] + (delimiterPositions[4] - delimiterPositions[2]) / 2 + 4 - labelTotalSpace.Size.Width;
            labelFreeSpace.Left = labelTotalSpace.Right + 4;

            labelReservedSpace.Left = delimiterPositions[3] + 4;
            labelReservedSpace.Width = delimiterPositions[4] - delimiterPositions[3] - 8;
            trackBarReservedSpace.Left = delimiterPositions[3] + 4;
            trackBarReservedSpace.Width = delimiterPositions[4] - delimiterPositions[3] - 8;

            checkFormat.Top = 4;
            // Centers the format checkbox between dividers 4 and 5.
            checkFormat.Left = (delimiterPositions[4] + delimiterPositions[5] - checkFormat.Width) / 2;
            checkFormat.Height = this.ClientRectangle.Height - 8;
            checkFormat.Checked = _storageHardDisk.Reformat;
            checkFormat.Enabled = _storageHardDisk.Recordable;

            string pagefilePath = _storageHardDisk.Path + @"\pagefile.sys";

            bool pageFileDrive = System.IO.File.Exists(pagefilePath);

            // Substring(2) drops the drive letter and colon from the system directory, and the
            // rest is appended to this drive's path. A drive "E:" is therefore tested for "E:"
            // plus the system folder path.
            bool winDrive = System.IO.Directory.Exists(_storageHardDisk.Path + System.Environment.SystemDirectory.Substring(2));

            // check for system drives
            if ((_storageHardDisk.Path == @"C:") ||
                (_storageHardDisk.Path == @"D:") ||
                (System.Windows.Forms.Application.StartupPath.IndexOf(_storageHardDisk.Path) != -1) ||
                pageFileDrive ||
                winDrive)
            {
                // A system drive cannot be chosen for recording or formatted, and its reserve
                // slider is hidden.
                checkBoxUseForRecording.Enabled = false;
                checkFormat.Enabled = false;
                labelReservedSpace.Visible = false;
                trackBarReservedSpace.Visible = false;
                isSystemDrive = true;
            }

            // A recordable drive without record.cfg must be formatted, so the format box is ticked
            // and locked.
            if (System.IO.File.Exists(strConfigFileName) == false)
                if (checkBoxUseForRecording.Checked == true)
                {
                    checkFormat.Enabled = false;
                    checkFormat.Checked = true;
                }
            
            labelTime.Top = 4;
            labelTime.Left = delimiterPositions[5] + 4;
            labelTime.Height = this.ClientRectangle.Height - 8;
            labelTime.Width = this.ClientRectangle.Right - labelTime.Left - 8;

            checkBoxUseForRecording.Left = (delimiterPositions[0] + delimiterPositions[1]) / 2 - 4;
            checkBoxPreventOverwrite.Left = (delimiterPositions[1] + delimiterPositions[2]) / 2 - 4;
            // The prevent-overwrite box is always hidden, but its Checked state still becomes the
            // inverted Overwrite value in the StorageHardDisk property.
            checkBoxPreventOverwrite.Visible = false;
            // This runs last, so a network drive never ends up with format ticked or enabled, even
            // when the record.cfg rule above ticked it.
            if (type == DRIVE_TYPE.DRIVE_REMOTE)
            {
                checkFormat.Checked = false;
                checkFormat.Enabled = false;
            }
        }

        #region Component Designer generated code

        /// <summary>
        /// Designer layout. The constructor and UpdateStoragePanelContent then move and resize most
        /// of these controls from delimiterPositions.
        /// </summary>
        private void InitializeComponent()
        {
		    this.checkBoxUseForRecording = new System.Windows.Forms.CheckBox();
    	    this.checkBoxPreventOverwrite = new System.Windows.Forms.CheckBox();
		    this.labelTotalSpace = new System.Windows.Forms.Label();
    	    this.labelFreeSpace = new System.Windows.Forms.Label();
		    this.trackBarReservedSpace = new System.Windows.Forms.TrackBar();
    	    this.labelReservedSpace = new System.Windows.Forms.Label();
		    this.labelPath = new System.Windows.Forms.Label();
		    this.labelTime = new System.Windows.Forms.Label();
		    this.buttonRemove = new System.Windows.Forms.Button();
		    this.checkFormat = new System.Windows.Forms.CheckBox();
		    this.labelFullPath = new System.Windows.Forms.Label();
		    ((System.ComponentModel.ISupportInitialize)(this.trackBarReservedSpace)).BeginInit();
		    this.SuspendLayout();
		    // 
		    // checkBoxUseForRecording
		    // 
		    this.checkBoxUseForRecording.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
		    this.checkBoxUseForRecording.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0))); 
		    this.checkBoxUseForRecording.Location = new System.Drawing.Point(85, 22);
		    this.checkBoxUseForRecording.Name = "checkBoxUseForRecording";
		    this.checkBoxUseForRecording.Size = new System.Drawing.Size(40, 25);
		    this.checkBoxUseForRecording.TabIndex = 0;
		    this.checkBoxUseForRecording.CheckedChanged += new System.EventHandler(this.checkBoxUseForRecording_CheckedChanged);
			this.checkBoxUseForRecording.Click += new System.EventHandler(this.checkBoxUseForRecording_Click);
            // 
            // checkBoxPreventOverwrite
            // 
            this.checkBoxPreventOverwrite.Enabled = false;
            this.checkBoxPreventOverwrite.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.checkBoxPreventOverwrite.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.checkBoxPreventOverwrite.Location = new System.Drawing.Point(155, 22);
            this.checkBoxPreventOverwrite.Name = "checkBoxPreventOverwrite";
            this.checkBoxPreventOverwrite.Size = new System.Drawing.Size(40, 25);
            this.checkBoxPreventOverwrite.TabIndex = 1;
            // 
            // labelTotalSpace
            // 
            this.labelTotalSpace.BackColor = System.Drawing.Color.Transparent;
            this.labelTotalSpace.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.labelTotalSpace.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.labelTotalSpace.ForeColor = System.Drawing.Color.White;
            this.labelTotalSpace.Location = new System.Drawing.Point(208, 27);
            this.labelTotalSpace.Name = "labelTotalSpace";
            this.labelTotalSpace.Size = new System.Drawing.Size(56, 17);
            this.labelTotalSpace.TabIndex = 2;
            this.labelTotalSpace.Text = "TS";
            this.labelTotalSpace.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelFreeSpace
            // 
            this.labelFreeSpace.BackColor = System.Drawing.Color.Transparent;
            this.labelFreeSpace.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.labelFreeSpace.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.labelFreeSpace.ForeColor = System.Drawing.Color.Yellow;
            this.labelFreeSpace.Location = new System.Drawing.Point(272, 27);
            this.labelFreeSpace.Name = "labelFreeSpace";
            this.labelFreeSpace.Size = new System.Drawing.Size(72, 17);
            this.labelFreeSpace.TabIndex = 3;
            this.labelFreeSpace.Text = "FS";
            this.labelFreeSpace.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // trackBarReservedSpace
            // 
            this.trackBarReservedSpace.Location = new System.Drawing.Point(360, 24);
            this.trackBarReservedSpace.Name = "trackBarReservedSpace";
            this.trackBarReservedSpace.Size = new System.Drawing.Size(184, 45);
            this.trackBarReservedSpace.TabIndex = 4;
            this.trackBarReservedSpace.TickStyle = System.Windows.Forms.TickStyle.TopLeft;
			this.trackBarReservedSpace.Visible = true;
            this.trackBarReservedSpace.Scroll += new System.EventHandler(this.trackBarReservedSpace_Scroll);
            // 
            // labelReservedSpace
            // 
            this.labelReservedSpace.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.labelReservedSpace.Location = new System.Drawing.Point(360, 8);
            this.labelReservedSpace.Name = "labelReservedSpace";
            this.labelReservedSpace.Size = new System.Drawing.Size(184, 23);
            this.labelReservedSpace.TabIndex = 5;
            this.labelReservedSpace.Text = "100";
            this.labelReservedSpace.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // labelPath
            // 
            this.labelPath.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
            this.labelPath.Location = new System.Drawing.Point(8, 8);
            this.labelPath.Name = "labelPath";
            this.labelPath.Size = new System.Drawing.Size(48, 56);
            this.labelPath.TabIndex = 6;
            this.labelPath.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelTime
            // 
            this.labelTime.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.labelTime.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.labelTime.Location = new System.Drawing.Point(640, 8);
            this.labelTime.Name = "labelTime";
            this.labelTime.Size = new System.Drawing.Size(152, 56);
            this.labelTime.TabIndex = 7;
            this.labelTime.Text = "No Data";
            this.labelTime.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // buttonRemove
            // 
            this.buttonRemove.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonRemove.Location = new System.Drawing.Point(8, 48);
            this.buttonRemove.Name = "buttonRemove";
            this.buttonRemove.TabIndex = 8;
            this.buttonRemove.Text = "Remove";
            this.buttonRemove.Click += new System.EventHandler(this.buttonRemove_Click);
            // 
            // checkFormat
            // 
            this.checkFormat.Location = new System.Drawing.Point(592, 24);
            this.checkFormat.Name = "checkFormat";
            this.checkFormat.Size = new System.Drawing.Size(17, 24);
            this.checkFormat.TabIndex = 9;
			this.checkFormat.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.checkFormat.Click += new System.EventHandler(this.checkFormat_Click);
			// 
			// labelFullPath
			// 
            this.labelFullPath.BackColor = System.Drawing.Color.Transparent;
            this.labelFullPath.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.labelFullPath.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.labelFullPath.ForeColor = System.Drawing.Color.Black;
            this.labelFullPath.Location = new System.Drawing.Point(4, 28);
            this.labelFullPath.Name = "labelFullPath";
            this.labelFullPath.Size = new System.Drawing.Size(78, 17);
            this.labelFullPath.TabIndex = 10;
            this.labelFullPath.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // StoragePanel
            // 
            this.Controls.Add(this.labelFullPath);
            this.Controls.Add(this.checkFormat);
            this.Controls.Add(this.buttonRemove);
            this.Controls.Add(this.labelTotalSpace);
            this.Controls.Add(this.labelTime);
            this.Controls.Add(this.labelPath);
            this.Controls.Add(this.trackBarReservedSpace);
            this.Controls.Add(this.labelFreeSpace);
            this.Controls.Add(this.checkBoxPreventOverwrite);
            this.Controls.Add(this.checkBoxUseForRecording);
            this.Controls.Add(this.labelReservedSpace);
            this.Name = "StoragePanel";
            this.Size = new System.Drawing.Size(800, 73);
            ((System.ComponentModel.ISupportInitialize)(this.trackBarReservedSpace)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        /// <summary>
        /// Click is raised after the CheckBox has toggled, so Checked is already the new state.
        /// Only ticking asks for confirmation, and Cancel, the default button, unticks it again.
        /// </summary>
        private void checkFormat_Click(object sender, EventArgs e)
        {
            if (checkFormat.Checked == true)
            {
                DialogResult res = MessageBox.Show(this.msgFormatWarning, this.msgFormatWarningTitle, MessageBoxButtons.OKCancel, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button2);
                if (res.Equals(DialogResult.Cancel) == true)
                    checkFormat.Checked = false;
            }
        }

        /// <summary>
        /// CheckedChanged runs before Click, so by now a drive without record.cfg has already had
        /// format forced on. Cancel unticks recording, which clears format again through
        /// CheckedChanged on non-system drives, and then format is cleared directly.
        /// </summary>
        private void checkBoxUseForRecording_Click(object sender, EventArgs e)
        {
            if (System.IO.File.Exists(strConfigFileName) == false)
                if (checkBoxUseForRecording.Checked == true)
                    if (this.type != DRIVE_TYPE.DRIVE_REMOTE)
                    {
                        DialogResult res = MessageBox.Show(this.msgFormatWarning, this.msgFormatWarningTitle, MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button2);
                        if (res.Equals(DialogResult.Cancel) == true)
                        {
                            checkBoxUseForRecording.Checked = false;
                            checkFormat.Checked = false;
                        }
                    }
        }

        /// <summary>
        /// Also called directly from the constructor and UpdateStoragePanelContent to apply the
        /// rules to state set in code. Ticking recording enables prevent-overwrite and, on
        /// non-system drives, sets the format checkbox. Unticking clears both.
        /// </summary>
        private void checkBoxUseForRecording_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxUseForRecording.Checked == true)
            {
		        if (checkBoxPreventOverwrite.Enabled == false)
		            checkBoxPreventOverwrite.Enabled = true;

				if (isSystemDrive == false)
				{
			        // Compares the drive path with the first two characters of the current and
			        // system directories, for example "C:". Format is re-enabled only on a drive
			        // that holds neither.
			        if (labelPath.Text != System.Environment.CurrentDirectory.Substring(0, 2))
					    if (labelPath.Text != System.Environment.SystemDirectory.Substring(0, 2))
						    if (checkFormat.Enabled != true)
							    checkFormat.Enabled = true;

			        // These rules are applied in order, so a network drive ends with format
			        // cleared and disabled even without record.cfg.
			        if (System.IO.File.Exists(strConfigFileName) == false)
			        {
				        checkFormat.Enabled = false;
                        checkFormat.Checked = true;
			        }

			        if (this.type == DRIVE_TYPE.DRIVE_REMOTE)
			        {
				        checkFormat.Checked = false;
                        checkFormat.Enabled = false;
			        }
				}
            }
            else
            {
		        // Unticking recording also clears prevent-overwrite, so a drive that is not
		        // recorded to never reports Overwrite as false.
		        checkBoxPreventOverwrite.Checked = false;

		        if (checkBoxPreventOverwrite.Enabled != false)
		            checkBoxPreventOverwrite.Enabled = false;

				if (isSystemDrive == false)
				{
			        if (checkFormat.Enabled != false)
				        checkFormat.Enabled = false;

			        checkFormat.Checked = false;
				}
            }
        }

        /// <summary>
        /// Copies the slider position into reservedSpace, which the StorageHardDisk property reads
        /// back. The label shows the raw number with no unit.
        /// </summary>
        private void trackBarReservedSpace_Scroll(object sender, EventArgs e)
        {
            reservedSpace = trackBarReservedSpace.Value;
            labelReservedSpace.Text = reservedSpace.ToString();
        }

        private void buttonRemove_Click(object sender, EventArgs e)
        {
            if (StoragePanelChanged != null)
            {
                // Only the drive path, the third argument, is filled in. It is taken from
                // labelPath, which holds the incoming StorageHardDisk.Path.
                NetworkStorage nws = new NetworkStorage(string.Empty, string.Empty, labelPath.Text, string.Empty);
                ThreadStorageSetupEventArgs te = new ThreadStorageSetupEventArgs(STORAGE_SETUP_ACTION.UNMAP_NETWORK_STORAGE, nws);
                // With no subscriber the click does nothing.
                StoragePanelChanged(this, te);
            }
        }

		/// <summary>
		/// Shades the column between dividers 2 and 3, then draws left, bottom and right borders
		/// but no top one, so stacked rows share a single line. A vertical line is drawn at every
		/// divider.
		/// </summary>
		protected override void OnPaintBackground(PaintEventArgs pevent)
		{
			base.OnPaintBackground (pevent);	
			
			using(SolidBrush SB = new SolidBrush(SystemColors.ControlDark))
			{
				pevent.Graphics.FillRectangle(SB, delimiterPositions[2], 0, delimiterPositions[3] - delimiterPositions[2], this.ClientRectangle.Height - 1);
			}

			using(Pen P = new Pen(this.ForeColor, 1.0f))
			{
				pevent.Graphics.DrawLine(P, new Point(0, 0), new Point(0, this.ClientRectangle.Height));
				pevent.Graphics.DrawLine(P, new Point(0, this.ClientRectangle.Height - 1), new Point(this.ClientRectangle.Width, this.ClientRectangle.Height - 1));
				pevent.Graphics.DrawLine(P, new Point(this.ClientRectangle.Width - 1, 0), new Point(this.ClientRectangle.Width - 1, this.ClientRectangle.Height - 1));

				foreach (int delimiter in delimiterPositions)
					pevent.Graphics.DrawLine(P, new Point(delimiter, 0), new Point(delimiter, this.ClientRectangle.Height - 1));
			}
		}

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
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

        #region GlobalizationInterface Interface members

        /// <summary>
        /// Starts as the invariant culture. The setter compares culture names case-sensitively and
        /// reloads strings only when the name changes.
        /// </summary>
        private CultureInfo cultureInfo = CultureInfo.InvariantCulture;

        [Browsable(false)]
        public System.Globalization.CultureInfo CurrentUICulture
        {
		    get
		    {
		        return cultureInfo;
		    }
		    set
		    {
		        if (String.Compare(cultureInfo.Name, value.Name, false, CultureInfo.InvariantCulture) == 0)
		            return;

		        cultureInfo = value;
		        ApplyCurrentUICulture();
		    }
        }

        /// <summary>
        /// Write-only. It enables or disables both the recording and format checkboxes together,
        /// without applying the system-drive or record.cfg rules.
        /// </summary>
        [Browsable(false)]
        internal bool CanChangeValues
        {
            set
            {
                checkBoxUseForRecording.Enabled = value;
                checkFormat.Enabled   = value;
            }
        }

        private string strConfigFileName;

        /// <summary>
        /// Each get builds a new StorageHardDisk from the current control states and fields.
        /// Overwrite is the inverse of prevent-overwrite, and Reformat is the format checkbox.
        /// </summary>
        public StorageHardDisk StorageHardDisk
        {
            get
            {
                return new StorageHardDisk(labelPath.Text, checkBoxUseForRecording.Checked, !checkBoxPreventOverwrite.Checked, driveStatusMask, totalSpace, freeSpace, reservedSpace, minimumReservedSpace, validTime, beginTime, endTime, checkFormat.Checked, (int)type, szVolumeName);
            }
        }

        /// <summary>
        /// Called from the CurrentUICulture setter. labelTime is replaced only when there is no
        /// valid time range, because otherwise it shows dates rather than text.
        /// </summary>
        public void ApplyCurrentUICulture()
        {
            buttonRemove.Text = ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, @"buttonRemove", CurrentUICulture);
            strNoData = ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, @"labelTime", CurrentUICulture);
            if (validTime == false)
                labelTime.Text = strNoData;

            msgFormatWarning = ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, @"msgFormatWarning", CurrentUICulture);
            msgFormatWarningTitle = ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, @"msgFormatWarningTitle", CurrentUICulture);
        }

        /// <summary>
        /// 0, 1 and 2 select day-first, month-first or year-first order. Any other value keeps the
        /// day-first default.
        /// </summary>
        public void SetDateDisplayFormat(int nDateFormat)
        {
			if (validTime == true)
			{
				string szDateTimeFormat = @"dd/MM/yyyy";
				switch (nDateFormat)
				{
					case 0:
						szDateTimeFormat = @"dd/MM/yyyy";
						break;
					case 1:
						szDateTimeFormat = @"MM/dd/yyyy";
						break;
					case 2:
						szDateTimeFormat = @"yyyy/MM/dd";
						break;
				}
				labelTime.Text = beginTime.ToString(szDateTimeFormat) + @" - " + endTime.ToString(szDateTimeFormat);
			}
			else
				labelTime.Text = strNoData;
        }

		/// <summary>
		/// Enabling also ticks format, and disabling clears it, without applying the system-drive
		/// or network-drive rules.
		/// </summary>
		public void EnableCheckingRecord(bool bEnable)
		{
			checkBoxUseForRecording.Enabled = bEnable;
			checkFormat.Checked = bEnable;
			checkFormat.Enabled = bEnable;
		}

		/// <summary>
		/// False locks both checkboxes. True unlocks recording and enables format only if recording
		/// is ticked.
		/// </summary>
		public void DisableFormat(bool bFormat)
		{
			checkBoxUseForRecording.Enabled = bFormat;

			if (bFormat == false)
			{
				checkFormat.Enabled = false;
			}
			else
			{
				checkFormat.Enabled = checkBoxUseForRecording.Checked;
			}
		}

        #endregion

        #region Handle modifications

        /// <summary>
        /// Repeats the constructor's setup for new drive data. The size labels are rewritten only
        /// when their values change. isSystemDrive is never cleared, so a panel once marked as a
        /// system drive stays locked.
        /// </summary>
        public void UpdateStoragePanelContent(StorageHardDisk _storageHardDisk)
        {
            labelPath.Text = _storageHardDisk.Path;
            if (totalSpace != _storageHardDisk.TotalSpace)
            {
                totalSpace = _storageHardDisk.TotalSpace;
                labelTotalSpace.Text = totalSpace.ToString();
            }
            if (freeSpace != _storageHardDisk.FreeSpace)
            {
                freeSpace = _storageHardDisk.FreeSpace;
                labelFreeSpace.Text = @"/  " + freeSpace.ToString();
            }
            minimumReservedSpace = _storageHardDisk.MinimumReservedSpace;
            reservedSpace = _storageHardDisk.ReservedSpace;
            driveStatusMask = _storageHardDisk.DriveStatusMask;

            if (freeSpace > minimumReservedSpace)
            {
                trackBarReservedSpace.Minimum = (int)minimumReservedSpace;
                trackBarReservedSpace.Maximum = (int)freeSpace;
                checkBoxUseForRecording.Checked = _storageHardDisk.Recordable;
                if (checkBoxUseForRecording.Enabled == false)
                    checkBoxUseForRecording.Enabled = true;
                // Shown again explicitly, because an earlier pass may have hidden the slider and
                // label for a system drive.
                trackBarReservedSpace.Visible = true;
                labelReservedSpace.Visible = true;
                trackBarReservedSpace.TickFrequency = ((int)(freeSpace - minimumReservedSpace)) / 10;
                trackBarReservedSpace.Value = (int)reservedSpace > freeSpace ? (int)freeSpace : ((int)reservedSpace < minimumReservedSpace ? (int)minimumReservedSpace : (int)reservedSpace);
                // The Value above is clamped the same way as in the constructor, and this call
                // copies it into reservedSpace and the label.
                trackBarReservedSpace_Scroll(this, EventArgs.Empty);
            }
            else
            {
                checkBoxUseForRecording.Checked = _storageHardDisk.Recordable;
                if (trackBarReservedSpace.Visible == true)
                    trackBarReservedSpace.Visible = false;
            }

            // Runs before strConfigFileName and type are updated below, so the record.cfg and
            // network checks here use the previous drive's values.
            this.checkBoxUseForRecording_CheckedChanged(this, EventArgs.Empty);

            checkBoxPreventOverwrite.Checked = !_storageHardDisk.Overwrite;

            validTime = _storageHardDisk.ValidTime;
            
            strConfigFileName = _storageHardDisk.Path + @"\I3DVR_DATA\record.cfg";
            if (validTime)
            {
                beginTime = _storageHardDisk.BeginTime;
                endTime = (_storageHardDisk.EndTime.ToUniversalTime().Date == SysEnv.UTC_START_DATE) ? System.DateTime.Now.Date : _storageHardDisk.EndTime;
                string szDateTimeFormat = @"dd/MM/yyyy";
                labelTime.Text = beginTime.ToString(szDateTimeFormat) + @" - " + endTime.ToString(szDateTimeFormat);
            }
            else
                labelTime.Text = strNoData;

            type = _storageHardDisk.Type;

            szVolumeName = _storageHardDisk.VolumeName;

            switch (type)
            {
                case DRIVE_TYPE.DRIVE_FIXED:
                default:
                    labelPath.Left = 4;                    
                    labelPath.Top = 4;
                    labelPath.Height = this.ClientRectangle.Height / 2;
                    labelPath.Width = delimiterPositions[0] - 8;

                    labelFullPath.Left = 1;
                    labelFullPath.Top = labelPath.Bottom - 6;
                    labelFullPath.Width = delimiterPositions[0];
                    if (szVolumeName.Length > 10)
                        labelFullPath.Text = szVolumeName.Substring(0, 10) + @"...";
                    else
                        labelFullPath.Text = _storageHardDisk.VolumeName;

                    buttonRemove.Visible = false;
		            break;
                case DRIVE_TYPE.DRIVE_REMOTE:
                    labelPath.Left = 4;                    
                    labelPath.Top = 4;
                    labelPath.Height = this.ClientRectangle.Height / 3;
                    labelPath.Width = delimiterPositions[0] - 8;

                    labelFullPath.Top = labelPath.Bottom;
                    labelFullPath.Width = delimiterPositions[0];
                    if (szVolumeName.Length > 10)
                        labelFullPath.Text = szVolumeName.Substring(0, 10) + @"...";
                    else
                        labelFullPath.Text = _storageHardDisk.VolumeName;

                    buttonRemove.Visible = true;
                    buttonRemove.Left = 4;
                    buttonRemove.Width = delimiterPositions[0] - 8;
		            break;
            }

            labelTotalSpace.Left = delimiterPositions[2] + (delimiterPositions[4] - delimiterPositions[2]) / 2 + 4 - labelTotalSpace.Size.Width;
            labelFreeSpace.Left = labelTotalSpace.Right + 4;

            labelReservedSpace.Left = delimiterPositions[3] + 4;
            labelReservedSpace.Width = delimiterPositions[4] - delimiterPositions[3] - 8;
            trackBarReservedSpace.Left = delimiterPositions[3] + 4;
            trackBarReservedSpace.Width = delimiterPositions[4] - delimiterPositions[3] - 8;

            checkFormat.Top = 4;
            checkFormat.Left = (delimiterPositions[4] + delimiterPositions[5] - checkFormat.Width) / 2;
            checkFormat.Height = this.ClientRectangle.Height - 8;
            checkFormat.Checked = _storageHardDisk.Reformat;
            // Format follows Recordable before the system-drive, record.cfg and network-drive
            // rules below override it, in the same order as in the constructor.
            if (checkFormat.Enabled != _storageHardDisk.Recordable)
                checkFormat.Enabled = _storageHardDisk.Recordable;

            string pagefilePath = _storageHardDisk.Path + @"\pagefile.sys";

            bool pageFileDrive = System.IO.File.Exists(pagefilePath);

            bool winDrive = System.IO.Directory.Exists(_storageHardDisk.Path + System.Environment.SystemDirectory.Substring(2));

            // check for system drives
            if ((_storageHardDisk.Path == @"C:") ||
                (_storageHardDisk.Path == @"D:") ||
                (System.Windows.Forms.Application.StartupPath.IndexOf(_storageHardDisk.Path) != -1) ||
                pageFileDrive ||
                winDrive)
            {
                checkBoxUseForRecording.Enabled = false;
                checkFormat.Enabled = false;
                labelReservedSpace.Visible = false;
                trackBarReservedSpace.Visible = false;
                isSystemDrive = true;
            }

            if (System.IO.File.Exists(strConfigFileName) == false)
                if (checkBoxUseForRecording.Checked == true)
                {
                    checkFormat.Enabled = false;
                    checkFormat.Checked = true;
                }
            
            labelTime.Top = 4;
            labelTime.Left = delimiterPositions[5] + 4;
            labelTime.Height = this.ClientRectangle.Height - 8;
            labelTime.Width = this.ClientRectangle.Right - labelTime.Left - 8;

            checkBoxUseForRecording.Left = (delimiterPositions[0] + delimiterPositions[1]) / 2 - 4;
            checkBoxPreventOverwrite.Left = (delimiterPositions[1] + delimiterPositions[2]) / 2 - 4;
            checkBoxPreventOverwrite.Visible = false;
            // Runs last, as in the constructor, so a network drive never keeps format ticked.
            if (type == DRIVE_TYPE.DRIVE_REMOTE)
            {
                checkFormat.Checked = false;
                checkFormat.Enabled = false;
            }
        }

        #endregion
    }
}
