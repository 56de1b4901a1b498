/*
 * Shows a recorder's disks in a three-column grid of path, recordable and overwrite, plus a "stop
 * recording when full" check box and fields for mapping a network drive. LoadSettings builds
 * StorageHardDisk objects from the settings' drive array and pushes them through the StorageDisks
 * setter, which keeps the array and adds one row per disk in the same order. The StorageDisks
 * getter later copies the grid's check boxes back into that same array by row index. The Map and
 * Disconnect buttons only raise StorageSetupChanged with the typed share details; whoever handles
 * the event does the work.
 */
#region using

using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

using CSEnvironment;
using CPPWrapper;
using GraphicControls.Controls.PELBETRO_Specific.Parent;
using GraphicControls.Controls.PELBETRO_Specific.Setup_Page_Interface;
using GraphicControls.Controls.PELBETRO_Specific.Globalization_Interface;

#endregion using

namespace GraphicControls.Controls.PELBETRO_Specific.Storage.Storage_Setup
{
	/// <summary>
	/// Setup page. The recorder's settings (the CPPWrapper settings object) are shown with
	/// LoadSettings; the main window reads the controls back for Save.
	/// </summary>
	public class StorageSetup : SetupPage
	{
		#region Events

		/// <summary>
		/// Raised when the user asks to map or disconnect a network drive.
		/// </summary>
		public event ThreadStorageSetupEventDelegate StorageSetupChanged;

		#endregion

		#region Controls

		/// <summary>
		/// Row i always shows storageDisks[i]; users cannot add or delete rows, so the getter can
		/// match rows to disks by index.
		/// </summary>
		private System.Windows.Forms.DataGridView dataGridViewDisks;
		private System.Windows.Forms.CheckBox checkBoxStopRecordingWhenFull;
		private System.Windows.Forms.TextBox textBoxShareName;
		private System.Windows.Forms.TextBox textBoxLocalName;
		private System.Windows.Forms.TextBox textBoxUserName;
		private System.Windows.Forms.TextBox textBoxPassword;
		private System.Windows.Forms.Button buttonMap;
		private System.Windows.Forms.Button buttonDisconnect;

		/// <summary>
		/// These indexes must match the order in which InitializeComponent adds the columns: path,
		/// then the two check-box columns.
		/// </summary>
		private const int COLUMN_PATH = 0;
		private const int COLUMN_RECORDABLE = 1;
		private const int COLUMN_OVERWRITE = 2;

		/// <summary>
		/// Starts empty rather than null, so the getter's loop simply does nothing before the first
		/// load.
		/// </summary>
		private StorageHardDisk[] storageDisks = new StorageHardDisk[0];
		/// <summary>
		/// Starts true, which matches the Map and Disconnect buttons being enabled when they are
		/// created.
		/// </summary>
		private bool isServer = true;

		#endregion

		#region Start/End

		public StorageSetup()
		{
			InitializeComponent();
			this.lastSettings = new SetupPageLastSettings(this);
			this.lastSettings.HookParentControlsChangedEvent();
		}

		/// <summary>
		/// The network fields stack from y 344, 26 px apart, at x 160 and 200 px wide, ending at x
		/// 360. The Map and Disconnect buttons sit at x 376 beside the first two of them. The text
		/// boxes are added to Controls inside AddTextBox; the remaining controls are added at the
		/// end.
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			this.dataGridViewDisks = new System.Windows.Forms.DataGridView();
			this.dataGridViewDisks.Name = "dataGridViewDisks";
			this.dataGridViewDisks.AllowUserToAddRows = false;
			this.dataGridViewDisks.AllowUserToDeleteRows = false;
			this.dataGridViewDisks.Location = new Point(8, 8);
			this.dataGridViewDisks.Size = new Size(600, 300);
			DataGridViewTextBoxColumn columnPath = new DataGridViewTextBoxColumn();
			columnPath.ReadOnly = true;
			this.dataGridViewDisks.Columns.Add(columnPath);
			this.dataGridViewDisks.Columns.Add(new DataGridViewCheckBoxColumn());
			this.dataGridViewDisks.Columns.Add(new DataGridViewCheckBoxColumn());
			this.dataGridViewDisks.CellContentClick += new DataGridViewCellEventHandler(dataGridViewDisks_CellContentClick);

			this.checkBoxStopRecordingWhenFull = new System.Windows.Forms.CheckBox();
			this.checkBoxStopRecordingWhenFull.Name = "checkBoxStopRecordingWhenFull";
			this.checkBoxStopRecordingWhenFull.Location = new Point(8, 316);
			this.checkBoxStopRecordingWhenFull.Size = new Size(300, 20);
			this.checkBoxStopRecordingWhenFull.CheckedChanged += new EventHandler(checkBoxStopRecordingWhenFull_CheckedChanged);

			int y = 344;
			this.textBoxShareName	= AddTextBox("textBoxShareName", ref y);
			this.textBoxLocalName	= AddTextBox("textBoxLocalName", ref y);
			this.textBoxUserName	= AddTextBox("textBoxUserName", ref y);
			this.textBoxPassword	= AddTextBox("textBoxPassword", ref y);
			this.textBoxPassword.PasswordChar = '*';

			this.buttonMap = new System.Windows.Forms.Button();
			this.buttonMap.Name = "buttonMap";
			this.buttonMap.Location = new Point(376, 344);
			this.buttonMap.Size = new Size(120, 24);
			this.buttonMap.Click += new EventHandler(buttonMap_Click);

			this.buttonDisconnect = new System.Windows.Forms.Button();
			this.buttonDisconnect.Name = "buttonDisconnect";
			this.buttonDisconnect.Location = new Point(376, 372);
			this.buttonDisconnect.Size = new Size(120, 24);
			this.buttonDisconnect.Click += new EventHandler(buttonDisconnect_Click);

			this.Controls.Add(this.dataGridViewDisks);
			this.Controls.Add(this.checkBoxStopRecordingWhenFull);
			this.Controls.Add(this.buttonMap);
			this.Controls.Add(this.buttonDisconnect);
			this.Name = "storageSetup";
			this.Size = new Size(824, 560);
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Same row-stacking helper as on the site page, but 200 px wide so the buttons fit beside
		/// the boxes.
		/// </summary>
		private System.Windows.Forms.TextBox AddTextBox(string _name, ref int _y)
		{
			System.Windows.Forms.TextBox textBox = new System.Windows.Forms.TextBox();
			textBox.Name = _name;
			textBox.Location = new Point(160, _y);
			textBox.Size = new Size(200, 20);
			this.Controls.Add(textBox);
			_y += 26;
			return textBox;
		}

		#endregion

		#region Disks

		/// <summary>
		/// The recorder's disks, with the recordable and overwrite choices the user made.
		/// </summary>
		public StorageHardDisk[] StorageDisks
		{
			// Writes the current check-box states into the stored disks and returns that same
			// array rather than a copy. A cell whose value is not a bool, such as an empty one,
			// counts as false.
			get
			{
				for (int i = 0; i < this.storageDisks.Length; i++)
				{
					DataGridViewRow row = this.dataGridViewDisks.Rows[i];
					this.storageDisks[i].Recordable	= (row.Cells[COLUMN_RECORDABLE].Value is bool) && (bool)row.Cells[COLUMN_RECORDABLE].Value;
					this.storageDisks[i].Overwrite	= (row.Cells[COLUMN_OVERWRITE].Value is bool) && (bool)row.Cells[COLUMN_OVERWRITE].Value;
				}
				return this.storageDisks;
			}
			set
			{
				// Keeps the caller's array itself, so later reads through the getter change the
				// objects the caller passed in.
				this.storageDisks = value;
				this.dataGridViewDisks.Rows.Clear();
				foreach (StorageHardDisk disk in value)
					this.dataGridViewDisks.Rows.Add(disk.Path, disk.Recordable, disk.Overwrite);
			}
		}

		/// <summary>
		/// When set, recording stops once every disk is full instead of overwriting the oldest
		/// data.
		/// </summary>
		public bool StopRecordingWhenFull
		{
			get { return this.checkBoxStopRecordingWhenFull.Checked; }
			set { this.checkBoxStopRecordingWhenFull.Checked = value; }
		}

		/// <summary>
		/// Network drives can be mapped only from the recorder itself.
		/// </summary>
		public bool IsServer
		{
			get { return this.isServer; }
			set
			{
				this.isServer = value;
				this.buttonMap.Enabled = value;
				this.buttonDisconnect.Enabled = value;
			}
		}

		/// <summary>
		/// Clears the network drive fields after a mapping was refused.
		/// </summary>
		public void ResetMappingNetworkStorage()
		{
			this.textBoxShareName.Text = string.Empty;
			this.textBoxLocalName.Text = string.Empty;
			this.textBoxUserName.Text = string.Empty;
			this.textBoxPassword.Text = string.Empty;
		}

		/// <summary>
		/// A disk's check box clicked is its cell's value at once (the grid kept the click as an
		/// edit of the cell until the cell was left), and the page has changed.
		/// </summary>
		private void dataGridViewDisks_CellContentClick(object sender, DataGridViewCellEventArgs e)
		{
			this.dataGridViewDisks.CommitEdit(DataGridViewDataErrorContexts.Commit);
			this.HasChanged = true;
		}

		private void checkBoxStopRecordingWhenFull_CheckedChanged(object sender, EventArgs e)
		{
			this.HasChanged = true;
		}

		private NetworkStorage GetNetworkStorage()
		{
			// The constructor takes user name, password, local name and share name in that order,
			// which differs from the order of the boxes on screen.
			return new NetworkStorage(this.textBoxUserName.Text, this.textBoxPassword.Text, this.textBoxLocalName.Text, this.textBoxShareName.Text);
		}

		private void buttonMap_Click(object sender, EventArgs e)
		{
			// With no subscriber the click does nothing.
			if (StorageSetupChanged != null)
				StorageSetupChanged(this, new ThreadStorageSetupEventArgs(STORAGE_SETUP_ACTION.MapNetworkStorage, GetNetworkStorage()));
		}

		private void buttonDisconnect_Click(object sender, EventArgs e)
		{
			if (StorageSetupChanged != null)
				StorageSetupChanged(this, new ThreadStorageSetupEventArgs(STORAGE_SETUP_ACTION.DisconnectNetworkStorage, GetNetworkStorage()));
		}

		#endregion

		#region Load

		/// <summary>
		/// Shows the recorder's disks and keeps the settings as the baseline.
		/// </summary>
		public void LoadSettings(CSStorageSetup _settings)
		{
			// begin_time and end_time are seconds counted from ENV_CONSTS.UTC_START_DATE. For
			// example, a begin_time of 3600 becomes one hour after that date.
			StorageHardDisk[] disks = new StorageHardDisk[_settings.ds_array.Length];
			for (int i = 0; i < disks.Length; i++)
			{
				CSDriveStorage drive = _settings.ds_array[i];
				disks[i] = new StorageHardDisk(StringUtils.CopySbyteArrayToString(drive.name), drive.recordable, drive.overwrite,
					drive.driveStatusMask, drive.total_size, drive.free_size, drive.reserve_free_size, drive.minimum_free_size,
					drive.validTime, ENV_CONSTS.UTC_START_DATE.AddSeconds(drive.begin_time), ENV_CONSTS.UTC_START_DATE.AddSeconds(drive.end_time),
					drive.reformat, drive.driveType, StringUtils.CopySbyteArrayToString(drive.volumeName));
			}
			this.StorageDisks = disks;
			// The recorder stores "overwrite", and the box shows its opposite: overwrite true
			// leaves the box unchecked.
			this.StopRecordingWhenFull = !_settings.overwrite;

			// Set after StorageDisks and StopRecordingWhenFull, because setting the check box
			// raises CheckedChanged, which marks the page as changed.
			this.LastLoadedOrSavedSettings = _settings;
			this.HasChanged = false;
		}

		#endregion
	}
}
