/*
 * Lets the user pick local fixed disks for formatting and reports the choice as a bit mask. The
 * constructor queries WMI for each logical drive twice. The first pass counts the fixed disks
 * other than A: and B:. The second pass walks backwards and fills parallel arrays of row panels,
 * labels and check boxes, so each disk keeps its forward-order index. Disks that are C: or D:, or
 * that hold the program, a page file or a system directory, get a disabled check box and their row
 * is not shown. Ticking any box enables OK, and after the form closes callers read Proceed and
 * HardDriveFormat.
 */
using System;
using System.IO;
using System.Drawing;
using System.Management;
using System.Reflection;
using System.Globalization;
using System.Windows.Forms;
using System.ComponentModel;
using GraphicControls.Controls.PELBETRO_Specific.Parent;
using GraphicControls.Controls.PELBETRO_Specific.Globalization_Interface;

namespace GraphicControls.Controls.PELBETRO_Specific.Storage.Format_Form
{
	/// <summary>
	/// Summary description for FormatForm.
	/// </summary>
	public partial class FormatForm : ParentForm, GlobalizationInterface
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		private System.Windows.Forms.Label labelTitleSize;
		private System.Windows.Forms.Panel panelTitles;
		private System.Windows.Forms.Label labelVerticalBar1;
		private System.Windows.Forms.Label labelFormat;
		private System.Windows.Forms.Label labelRecordPath;
		private GraphicControls.Controls.Buttons.Button buttonOK;
		/// <summary>
		/// The per-disk arrays are parallel: slot i of each holds the controls for the i-th
		/// qualifying disk in GetLogicalDrives order, whether or not its row is displayed.
		/// </summary>
		private System.Windows.Forms.Label[] labelSize;
		private System.Windows.Forms.Label[] labelFreeSpace;
		private System.Windows.Forms.CheckBox[] checkBoxFormat;
		private System.Windows.Forms.Panel diskPanel;
		private System.Windows.Forms.Label labelVerticalBar2;
		private System.Windows.Forms.Label labelTitleFreeSpace;
		private System.Windows.Forms.Label labelVerticalBar3;
		private System.Windows.Forms.Label[] labelDrive;
		private System.Windows.Forms.Label[] labelStatus;
		private System.Windows.Forms.Label labelDiskStatus;
		private System.Windows.Forms.Label labelVertical4;
		private System.Windows.Forms.Label labelVertical5;
		private System.Windows.Forms.Label labelVertical6;
		private GraphicControls.Controls.Buttons.Button buttonCancel;
		private System.Windows.Forms.Panel[] panelDrive;

		/// <summary>
		/// Globalizer variable.
		/// </summary>
		private System.Globalization.CultureInfo cultureInfo = System.Globalization.CultureInfo.InvariantCulture;

		/// <summary>
		/// Resouce Assembly.
		/// </summary>
		private readonly System.Reflection.Assembly resourceAssembly = Resources.ResourcesInterface.Assembly;

		/// <summary>
		/// Corresponding Resources XML.
		/// </summary>
		private readonly string graphicResourceFileName = "Resources.Resources.Main_Panel.Setup_Mode.SetupMode";

		/// <summary>
		/// Set only by the OK and Cancel handlers; it stays false if the form is closed any other
		/// way.
		/// </summary>
		public bool bProceed = false;

		public FormatForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			
			int nAvailableCnt = 0;

			int nDiskCnt = 0;

			string[] strLogicalDrive = System.Environment.GetLogicalDrives();

			for(int i = 0 ; i < strLogicalDrive.Length ; i++)
			{
				string strLogicalDrive2 = "";
				
				// Substring(0, 2) turns a root such as "E:\" into "E:", which is the DeviceId key
				// of the WMI disk object.
				strLogicalDrive2 = "Win32_LogicalDisk.DeviceId='" + strLogicalDrive[i].Substring(0, 2) + "'";
				
				ManagementObject LogicalDisk_ws2 = new ManagementObject(strLogicalDrive2);

				try
				{
					// Drives whose query fails, or whose Size is null and cannot be unboxed (for
					// example a drive with no media), throw here and are skipped.
					LogicalDisk_ws2.Get();

					ulong ui64TempSize2 = (ulong)LogicalDisk_ws2["Size"];
				}
				catch
				{
					continue;
				}

				// DriveType 3 is tested together with excluding A: and B:; this count must match
				// the test in the second pass exactly.
				if((uint)LogicalDisk_ws2["DriveType"] == 3 && strLogicalDrive[i].Substring(0, 2) != "A:" && strLogicalDrive[i].Substring(0, 2) != "B:")
					nDiskCnt++;
			}

			// Arrays are sized for every qualifying disk, including ones that may not be
			// formatted, so bit positions in HardDriveFormat stay tied to drive order.
			checkBoxFormat = new CheckBox[nDiskCnt];
			labelSize = new Label[nDiskCnt];
			labelFreeSpace = new Label[nDiskCnt];
			labelDrive = new Label[nDiskCnt];
			labelStatus = new Label[nDiskCnt];
			panelDrive = new Panel[nDiskCnt];

			// nDiskCnt now holds the last index (-1 when no disk qualified, in which case nothing
			// below uses it). The reverse walk fills slots from the end, so E: and F: land in
			// slots 0 and 1 when they are the only qualifying disks.
			nDiskCnt--;

			for(int i = strLogicalDrive.Length - 1 ; i >= 0 ; i--)
			{
				string strLogicalDrive2 = "";
				
				strLogicalDrive2 = "Win32_LogicalDisk.DeviceId='" + strLogicalDrive[i].Substring(0, 2) + "'";
				
				ManagementObject LogicalDisk_ws2 = new ManagementObject(strLogicalDrive2);

				try
				{
					LogicalDisk_ws2.Get();

					ulong ui64TempSize2 = (ulong)LogicalDisk_ws2["Size"];
				}
				catch
				{
					continue;
				}

				if((uint)LogicalDisk_ws2["DriveType"] == 3 && strLogicalDrive[i].Substring(0, 2) != "A:" && strLogicalDrive[i].Substring(0, 2) != "B:")
				{
					ulong ui64FreeSpace, ui64TotalSize;

					// Integer division to MB truncates, e.g. 2147483648 bytes gives 2048 and
					// 1610612736 gives 1536.
					ui64FreeSpace = (ulong)LogicalDisk_ws2["FreeSpace"] / 1024 / 1024;
						
					ui64TotalSize = (ulong)LogicalDisk_ws2["Size"] / 1024 / 1024;
								
					string strTotalSize = ui64TotalSize.ToString() + " / ";

					string strFreeSize = ui64FreeSpace.ToString();

					string strPageFile = strLogicalDrive[i].Substring(0, 2) + "\\pagefile.sys";

					bool bAvailable;

					string strAvailable;

					// The system directory check strips the drive letter from the running system's
					// path (e.g. "\Windows\system32") and probes the same path on this drive, so
					// any drive with that folder is blocked.
					if((strLogicalDrive[i].Substring(0, 2) == "C:") ||
						(strLogicalDrive[i].Substring(0, 2) == "D:") ||
						(System.Windows.Forms.Application.StartupPath.IndexOf(strLogicalDrive[i].Substring(0, 2)) != -1) ||
						(File.Exists(strPageFile) == true) ||
						(Directory.Exists(strLogicalDrive[i].Substring(0, 2) + System.Environment.SystemDirectory.Substring(2)) == true))
					{
						bAvailable = false;
						
						strAvailable = "Format not allowed";
					}
					else
					{
						bAvailable = true;

						nAvailableCnt++;
						
						strAvailable = "Available to Format";
					}

					string strLogicalName = "";

					string strVolume = (string)LogicalDisk_ws2["VolumeName"];
					// An empty volume label shows as "E [Local Disk]", and a label such as DATA
					// shows as "E [DATA]".
					if(String.Compare(strVolume, "") == 0)
					{
						strLogicalName = String.Format("{0} [{1}]", strLogicalDrive[i].Substring(0, 1), "Local Disk");
					}
					else
					{
						strLogicalName = String.Format("{0} [{1}]", strLogicalDrive[i].Substring(0, 1), strVolume);
					}

					panelDrive[nDiskCnt] = CreatePanelDrive(nDiskCnt);
					checkBoxFormat[nDiskCnt] = CreateCheckBoxFormat(nDiskCnt, bAvailable);
					labelSize[nDiskCnt] = CreateLabelSize(nDiskCnt, strTotalSize);
					labelFreeSpace[nDiskCnt] = CreateLabelFreeSpace(nDiskCnt, strFreeSize);
					labelDrive[nDiskCnt] = CreateLabelDrive(nDiskCnt, strLogicalName);
					labelStatus[nDiskCnt] = CreateLabelStatus(nDiskCnt, strAvailable);

					panelDrive[nDiskCnt].Controls.Add(labelDrive[nDiskCnt]);
					panelDrive[nDiskCnt].Controls.Add(labelSize[nDiskCnt]);
					panelDrive[nDiskCnt].Controls.Add(labelFreeSpace[nDiskCnt]);
					panelDrive[nDiskCnt].Controls.Add(checkBoxFormat[nDiskCnt]);
					panelDrive[nDiskCnt].Controls.Add(labelStatus[nDiskCnt]);

					// Rows that may not be formatted keep their array slot, but their panel is
					// never added, so they stay hidden.
					if(bAvailable)
						diskPanel.Controls.Add(panelDrive[nDiskCnt]);
					
					nDiskCnt--;
				}
			}
			// Each shown row is 50 pixels high, so the column separators span exactly the visible
			// rows, e.g. 3 rows give 150.
			labelVertical4.Size = new System.Drawing.Size(1, nAvailableCnt * 50);
			labelVertical5.Size = new System.Drawing.Size(1, nAvailableCnt * 50);
			labelVertical6.Size = new System.Drawing.Size(1, nAvailableCnt * 50);

			// Nothing is ticked yet; checkBox_CheckedChanged enables OK once any box is checked.
			buttonOK.Enabled = false;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FormatForm));
			this.labelTitleSize = new System.Windows.Forms.Label();
			this.panelTitles = new System.Windows.Forms.Panel();
			this.labelTitleFreeSpace = new System.Windows.Forms.Label();
			this.labelDiskStatus = new System.Windows.Forms.Label();
			this.labelVerticalBar3 = new System.Windows.Forms.Label();
			this.labelVerticalBar2 = new System.Windows.Forms.Label();
			this.labelRecordPath = new System.Windows.Forms.Label();
			this.labelVerticalBar1 = new System.Windows.Forms.Label();
			this.labelFormat = new System.Windows.Forms.Label();
			this.diskPanel = new System.Windows.Forms.Panel();
			this.labelVertical6 = new System.Windows.Forms.Label();
			this.labelVertical5 = new System.Windows.Forms.Label();
			this.labelVertical4 = new System.Windows.Forms.Label();
			this.buttonOK = new GraphicControls.Controls.Buttons.Button();
			this.buttonCancel = new GraphicControls.Controls.Buttons.Button();
			this.panelTitles.SuspendLayout();
			this.diskPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// labelTitleSize
			// 
			this.labelTitleSize.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelTitleSize.ForeColor = System.Drawing.Color.GhostWhite;
			this.labelTitleSize.Location = new System.Drawing.Point(264, 17);
			this.labelTitleSize.Name = "labelTitleSize";
			this.labelTitleSize.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.labelTitleSize.Size = new System.Drawing.Size(96, 24);
			this.labelTitleSize.TabIndex = 0;
			this.labelTitleSize.Text = "Total Size(MB) / ";
			this.labelTitleSize.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// panelTitles
			// 
			this.panelTitles.BackColor = System.Drawing.SystemColors.ControlDark;
			this.panelTitles.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panelTitles.Controls.Add(this.labelTitleFreeSpace);
			this.panelTitles.Controls.Add(this.labelDiskStatus);
			this.panelTitles.Controls.Add(this.labelVerticalBar3);
			this.panelTitles.Controls.Add(this.labelVerticalBar2);
			this.panelTitles.Controls.Add(this.labelRecordPath);
			this.panelTitles.Controls.Add(this.labelVerticalBar1);
			this.panelTitles.Controls.Add(this.labelTitleSize);
			this.panelTitles.Controls.Add(this.labelFormat);
			this.panelTitles.Location = new System.Drawing.Point(8, 8);
			this.panelTitles.Name = "panelTitles";
			this.panelTitles.Size = new System.Drawing.Size(600, 56);
			this.panelTitles.TabIndex = 8;
			// 
			// labelTitleFreeSpace
			// 
			this.labelTitleFreeSpace.BackColor = System.Drawing.Color.Transparent;
			this.labelTitleFreeSpace.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelTitleFreeSpace.ForeColor = System.Drawing.Color.Yellow;
			this.labelTitleFreeSpace.Location = new System.Drawing.Point(360, 16);
			this.labelTitleFreeSpace.Name = "labelTitleFreeSpace";
			this.labelTitleFreeSpace.Size = new System.Drawing.Size(90, 24);
			this.labelTitleFreeSpace.TabIndex = 70;
			this.labelTitleFreeSpace.Text = "Free Space(MB)";
			this.labelTitleFreeSpace.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// labelDiskStatus
			// 
			this.labelDiskStatus.BackColor = System.Drawing.Color.Transparent;
			this.labelDiskStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelDiskStatus.Location = new System.Drawing.Point(504, 16);
			this.labelDiskStatus.Name = "labelDiskStatus";
			this.labelDiskStatus.Size = new System.Drawing.Size(64, 24);
			this.labelDiskStatus.TabIndex = 69;
			this.labelDiskStatus.Text = "Status";
			this.labelDiskStatus.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// labelVerticalBar3
			// 
			this.labelVerticalBar3.BackColor = System.Drawing.Color.Black;
			this.labelVerticalBar3.Location = new System.Drawing.Point(464, -16);
			this.labelVerticalBar3.Name = "labelVerticalBar3";
			this.labelVerticalBar3.Size = new System.Drawing.Size(1, 88);
			this.labelVerticalBar3.TabIndex = 68;
			this.labelVerticalBar3.Text = "label1";
			// 
			// labelVerticalBar2
			// 
			this.labelVerticalBar2.BackColor = System.Drawing.Color.Black;
			this.labelVerticalBar2.Location = new System.Drawing.Point(128, -17);
			this.labelVerticalBar2.Name = "labelVerticalBar2";
			this.labelVerticalBar2.Size = new System.Drawing.Size(1, 88);
			this.labelVerticalBar2.TabIndex = 67;
			this.labelVerticalBar2.Text = "label1";
			// 
			// labelRecordPath
			// 
			this.labelRecordPath.BackColor = System.Drawing.SystemColors.ControlDark;
			this.labelRecordPath.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelRecordPath.Location = new System.Drawing.Point(24, 16);
			this.labelRecordPath.Name = "labelRecordPath";
			this.labelRecordPath.Size = new System.Drawing.Size(80, 24);
			this.labelRecordPath.TabIndex = 66;
			this.labelRecordPath.Text = "Drive";
			this.labelRecordPath.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// labelVerticalBar1
			// 
			this.labelVerticalBar1.BackColor = System.Drawing.Color.Black;
			this.labelVerticalBar1.Location = new System.Drawing.Point(240, 0);
			this.labelVerticalBar1.Name = "labelVerticalBar1";
			this.labelVerticalBar1.Size = new System.Drawing.Size(1, 88);
			this.labelVerticalBar1.TabIndex = 49;
			this.labelVerticalBar1.Text = "label1";
			// 
			// labelFormat
			// 
			this.labelFormat.BackColor = System.Drawing.Color.Transparent;
			this.labelFormat.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));	
			this.labelFormat.Location = new System.Drawing.Point(152, 16);
			this.labelFormat.Name = "labelFormat";
			this.labelFormat.Size = new System.Drawing.Size(64, 24);
			this.labelFormat.TabIndex = 64;
			this.labelFormat.Text = "Used for recording";
			this.labelFormat.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// diskPanel
			// 
			this.diskPanel.AutoScroll = true;
			this.diskPanel.Controls.Add(this.labelVertical6);
			this.diskPanel.Controls.Add(this.labelVertical5);
			this.diskPanel.Controls.Add(this.labelVertical4);
			this.diskPanel.Location = new System.Drawing.Point(8, 64);
			this.diskPanel.Name = "diskPanel";
			this.diskPanel.Size = new System.Drawing.Size(600, 202);
			this.diskPanel.TabIndex = 9;
			// 
			// labelVertical6
			// 
			this.labelVertical6.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left);
			this.labelVertical6.BackColor = System.Drawing.Color.Black;
			this.labelVertical6.Location = new System.Drawing.Point(465, 0);
			this.labelVertical6.Name = "labelVertical6";
			this.labelVertical6.Size = new System.Drawing.Size(1, 202);
			this.labelVertical6.TabIndex = 70;
			this.labelVertical6.Text = "label1";
			// 
			// labelVertical5
			// 
			this.labelVertical5.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left);
			this.labelVertical5.BackColor = System.Drawing.Color.Black;
			this.labelVertical5.Location = new System.Drawing.Point(241, 0);
			this.labelVertical5.Name = "labelVertical5";
			this.labelVertical5.Size = new System.Drawing.Size(1, 202);
			this.labelVertical5.TabIndex = 69;
			this.labelVertical5.Text = "label1";
			// 
			// labelVertical4
			// 
			this.labelVertical4.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left);
			this.labelVertical4.BackColor = System.Drawing.Color.Black;
			this.labelVertical4.Location = new System.Drawing.Point(129, 0);
			this.labelVertical4.Name = "labelVertical4";
			this.labelVertical4.Size = new System.Drawing.Size(1, 202);
			this.labelVertical4.TabIndex = 68;
			this.labelVertical4.Text = "label1";
			// 
			// buttonOK
			// 
			this.buttonOK.AllowToggleWhenEnableFalse = false;
			this.buttonOK.BackColor = System.Drawing.Color.Transparent;
			this.buttonOK.DisabledImage = ((System.Drawing.Image)(resources.GetObject("buttonOK.DisabledImage")));
			this.buttonOK.DisplayButtonText = "";
			this.buttonOK.DisplayTextColor = System.Drawing.Color.WhiteSmoke;
			this.buttonOK.DragAndDrop = false;
			this.buttonOK.EnableText = false;
			this.buttonOK.ForeColor = System.Drawing.Color.Transparent;
			this.buttonOK.Location = new System.Drawing.Point(200, 280);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.NormalImage = ((System.Drawing.Image)(resources.GetObject("buttonOK.NormalImage")));
			this.buttonOK.OverImage = ((System.Drawing.Image)(resources.GetObject("buttonOK.OverImage")));
			this.buttonOK.PressedImage = ((System.Drawing.Image)(resources.GetObject("buttonOK.PressedImage")));
			this.buttonOK.Size = new System.Drawing.Size(78, 24);
			this.buttonOK.SizeOfFont = 15;
			this.buttonOK.TabIndex = 10;
			this.buttonOK.TextAlignment = System.Drawing.StringAlignment.Center;
			this.buttonOK.TransparencyEnabled = false;
			this.buttonOK.TransparentPoint = new System.Drawing.Point(1, 1);
			this.buttonOK.UseAlphaChannel = false;
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.AllowToggleWhenEnableFalse = false;
			this.buttonCancel.BackColor = System.Drawing.Color.Transparent;
			this.buttonCancel.DisabledImage = ((System.Drawing.Image)(resources.GetObject("buttonCancel.DisabledImage")));
			this.buttonCancel.DisplayButtonText = "";
			this.buttonCancel.DisplayTextColor = System.Drawing.Color.WhiteSmoke;
			this.buttonCancel.DragAndDrop = false;
			this.buttonCancel.EnableText = false;
			this.buttonCancel.ForeColor = System.Drawing.Color.Transparent;
			this.buttonCancel.Location = new System.Drawing.Point(336, 280);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.NormalImage = ((System.Drawing.Image)(resources.GetObject("buttonCancel.NormalImage")));
			this.buttonCancel.OverImage = ((System.Drawing.Image)(resources.GetObject("buttonCancel.OverImage")));
			this.buttonCancel.PressedImage = ((System.Drawing.Image)(resources.GetObject("buttonCancel.PressedImage")));
			this.buttonCancel.Size = new System.Drawing.Size(78, 24);
			this.buttonCancel.SizeOfFont = 15;
			this.buttonCancel.TabIndex = 11;
			this.buttonCancel.TextAlignment = System.Drawing.StringAlignment.Center;
			this.buttonCancel.TransparencyEnabled = false;
			this.buttonCancel.TransparentPoint = new System.Drawing.Point(1, 1);
			this.buttonCancel.UseAlphaChannel = false;
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// FormatForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.Silver;
			this.ClientSize = new System.Drawing.Size(618, 327);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.diskPanel);
			this.Controls.Add(this.panelTitles);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormatForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Storage";
			this.TopMost = true;
			this.panelTitles.ResumeLayout(false);
			this.diskPanel.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private System.Windows.Forms.CheckBox CreateCheckBoxFormat(int index, bool bFormat)
		{
			CheckBox newCB = new System.Windows.Forms.CheckBox();
			newCB.FlatStyle = FlatStyle.Flat;
			newCB.Location = new System.Drawing.Point(165, 10);
			// Check box names use index + 1, while the other controls use the raw index.
			newCB.Name = "checkBox" + (index + 1).ToString();
			newCB.Size = new System.Drawing.Size(80, 24);
			// Tag records the row's array index; the check handler does not read it and rescans
			// all boxes instead.
			newCB.Tag =  index;
			newCB.Enabled = bFormat;
			newCB.CheckedChanged += new System.EventHandler(checkBox_CheckedChanged);

			return newCB;
		}

		private System.Windows.Forms.Label CreateLabelSize(int index, string TotalSize)
		{
			Label newLable = new System.Windows.Forms.Label();
			newLable.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			newLable.ForeColor = System.Drawing.Color.GhostWhite;
			// X offsets inside the row line up with the header columns in panelTitles (Size at
			// 264, Free Space at 360).
			newLable.Location = new System.Drawing.Point(264, 10);
			newLable.Name = "labelSize" + index.ToString();
			newLable.Size = new System.Drawing.Size(96, 21);
			newLable.TextAlign = ContentAlignment.MiddleRight;
			newLable.Text = TotalSize;

			return newLable;
		}

		private System.Windows.Forms.Label CreateLabelFreeSpace(int index, string FreeSpace)
		{
			Label newLable = new System.Windows.Forms.Label();
			newLable.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			newLable.ForeColor = System.Drawing.Color.Yellow;
			newLable.Location = new System.Drawing.Point(360, 10);
			newLable.Name = "_labelFreeSpace" + index.ToString();
			newLable.Size = new System.Drawing.Size(96, 21);
			newLable.TextAlign = ContentAlignment.MiddleLeft;
			newLable.Text = FreeSpace;

			return newLable;
		}

		private System.Windows.Forms.Label CreateLabelDrive(int index, string Name)
		{
			Label newLable = new System.Windows.Forms.Label();
			newLable.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			newLable.Location = new System.Drawing.Point(5, 10);
			newLable.Name = "labelDrive" + (index).ToString();
			newLable.Size = new System.Drawing.Size(100, 21);
			newLable.TextAlign = ContentAlignment.MiddleCenter;
			newLable.Text = Name;

			return newLable;
		}

		private System.Windows.Forms.Label CreateLabelStatus(int index, string Status)
		{
			Label newLable = new System.Windows.Forms.Label();
			newLable.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			newLable.Location = new System.Drawing.Point(470, 10);
			newLable.Name = "_labelStatus" + index.ToString();
			newLable.Size = new System.Drawing.Size(100, 21);
			newLable.TextAlign = ContentAlignment.MiddleCenter;
			newLable.AutoSize = true;
			newLable.Text = Status;

			return newLable;
		}

		private System.Windows.Forms.Panel CreatePanelDrive(int index)
		{
			Panel newPanel = new System.Windows.Forms.Panel();
			// Dock Top makes the Location set below irrelevant once the panel is placed in
			// diskPanel.
			newPanel.Dock = DockStyle.Top;
			newPanel.Location = new System.Drawing.Point(0, index * 50);
			newPanel.BorderStyle = BorderStyle.FixedSingle;
			newPanel.Name = "diskPanel" + index.ToString();
			newPanel.Size = new System.Drawing.Size(600, 50);

			return newPanel;
		}

		private void checkBox_CheckedChanged(object sender, EventArgs e)
		{
			bool bChecked = false;
			
			// Rescanning every box covers both ticking and unticking, so OK is disabled again when
			// the last tick is removed.
			for(int i = 0 ; i < checkBoxFormat.Length ; i++)
			{
				if(checkBoxFormat[i].Checked)
				{
					bChecked = true;
					break;
				}
			}

			buttonOK.Enabled = bChecked;
		}

		private void buttonOK_Click(object sender, EventArgs e)
		{
			// The ticked disks are read through HardDriveFormat once the form has closed.
			bProceed = true;

			Close();
		}

		private void buttonCancel_Click(object sender, EventArgs e)
		{
			// Cancel also closes the form, but Proceed then reports false.
			bProceed = false;

			Close();
		}

		#region GlobalizationInterface Members
		[Browsable(false)]
		public CultureInfo CurrentUICulture
		{
			get
			{
				return cultureInfo;
			}
			set
			{
				// value must not be null because its Name is read. A culture with the same name
				// (case-sensitive) is ignored, so images are not reloaded needlessly.
				if(String.Compare(cultureInfo.Name, value.Name, false, CultureInfo.InvariantCulture) == 0)
				{
					return;
				}
				cultureInfo = value;
				// Apply resources in new cultureInfo
				ApplyCurrentUICulture();
			}
		}
		#endregion GlobalizationInterface Members

		#region ResetValue
		public bool Proceed
		{
			get
			{
				return bProceed;
			}
		}

		/// <summary>
		/// Bit i is set when box i is ticked. For example, with four qualifying disks and slots 2
		/// and 3 ticked, the result is 4 | 8 = 12. Only indices 0 to 15 fit; higher bits are
		/// dropped by the ushort cast.
		/// </summary>
		public ushort HardDriveFormat
		{
			get
			{
				ushort format = 0;

				for(int i = 0 ; i < checkBoxFormat.Length ; i++)
				{
					if(checkBoxFormat[i].Checked)
						format = (ushort)(format | (1 << i));
				}

				return format;
			}
		}

		#endregion ResetValue

		#region Globalization
		public void ApplyCurrentUICulture()
		{
			// Only the Cancel button's four state images are reloaded for the culture; the OK
			// button keeps its designer images.
			this.buttonCancel.NormalImage = GraphicControls.Utils.ResourceHelper.LoadBitmap(resourceAssembly, this.graphicResourceFileName, "cancel1.png", this.CurrentUICulture);
			this.buttonCancel.OverImage = GraphicControls.Utils.ResourceHelper.LoadBitmap(resourceAssembly, this.graphicResourceFileName, "cancel2.png", this.CurrentUICulture);
			this.buttonCancel.PressedImage = GraphicControls.Utils.ResourceHelper.LoadBitmap(resourceAssembly, this.graphicResourceFileName, "cancel3.png", this.CurrentUICulture);
			this.buttonCancel.DisabledImage = GraphicControls.Utils.ResourceHelper.LoadBitmap(resourceAssembly, this.graphicResourceFileName, "cancel4.png", this.CurrentUICulture);
		}
		#endregion Globalization
	}
}
