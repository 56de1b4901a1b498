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

namespace GraphicControls.Controls.PELBETRO_Specific.Recording_Display
{
	/// <summary>
	/// Setup page. The recorder's settings (the CPPWrapper settings object) are shown with
	/// LoadSettings; the main window reads the controls back for Save.
	/// </summary>
	public class RecordingDisplaySetup : SetupPage
	{
		#region Events

		public delegate void SubWindowCreatedDelegate(object sender, string strTitle);

		/// <summary>
		/// Raised when the page opens a dialog, so the main window can manage it.
		/// </summary>
		public event SubWindowCreatedDelegate OnSubWindowCreated;

		#endregion

		#region Video inputs

		private System.Windows.Forms.DataGridView dataGridViewInputs;
		private ANALOG_VIDEO_INPUT_STANDARD videoStandard = ANALOG_VIDEO_INPUT_STANDARD.VIDEOINPUTSTANDARD_NTSC;

		/// <summary>
		/// Frames per second the card's chip can capture in all, shared by its inputs.
		/// </summary>
		private int chipFPSFactor = 1;

		private const int COLUMN_NO_SWITCHING = 0;
		private const int COLUMN_CAPTURING_FPS = 1;
		private const int COLUMN_RECORDING_FPS = 2;
		private const int COLUMN_EMERGENCY_FPS = 3;

		/// <summary>
		/// One entry per video input.
		/// </summary>
		private CaptureCardVideoInputSettings[] allVideoInputSettings = new CaptureCardVideoInputSettings[0];

		/// <summary>
		/// The per-input recording and display settings, with what the user set in the grid.
		/// </summary>
		public CaptureCardVideoInputSettings[] AllVideoInputSettings
		{
			get
			{
				for (int i = 0; i < this.allVideoInputSettings.Length; i++)
				{
					DataGridViewRow row = this.dataGridViewInputs.Rows[i];
					CaptureCardVideoInputSettings settings = this.allVideoInputSettings[i];
					settings.NoSwitching	= (row.Cells[COLUMN_NO_SWITCHING].Value is bool) && (bool)row.Cells[COLUMN_NO_SWITCHING].Value;
					settings.CapturingFPS	= CellInt(row, COLUMN_CAPTURING_FPS);
					settings.RecordingFPS	= CellInt(row, COLUMN_RECORDING_FPS);
					settings.EmergencyFPS	= CellInt(row, COLUMN_EMERGENCY_FPS);
				}
				return this.allVideoInputSettings;
			}
		}

		/// <summary>
		/// Highest input number (inputs count from 0).
		/// </summary>
		public int NumberOfVideoInputs
		{
			get { return this.allVideoInputSettings.Length - 1; }
		}

		public ANALOG_VIDEO_INPUT_STANDARD VideoStandard
		{
			get { return this.videoStandard; }
			set { this.videoStandard = value; }
		}

		/// <summary>
		/// The number of capture chips (each capturing one standard frame rate) of the card.
		/// </summary>
		public void SetKODICOMChip(int _factor)
		{
			this.chipFPSFactor = Math.Max(1, _factor);
		}

		private static int CellInt(DataGridViewRow _row, int _column)
		{
			int value;
			object cell = _row.Cells[_column].Value;
			if (cell == null || !int.TryParse(cell.ToString(), out value))
				return 0;
			return value;
		}

		#endregion

		#region Start/End

		public RecordingDisplaySetup()
		{
			InitializeComponent();
			this.lastSettings = new SetupPageLastSettings(this);
			this.lastSettings.HookParentControlsChangedEvent();
		}

		private void InitializeComponent()
		{
			this.SuspendLayout();
			this.dataGridViewInputs = new System.Windows.Forms.DataGridView();
			this.dataGridViewInputs.Name = "dataGridViewInputs";
			this.dataGridViewInputs.AllowUserToAddRows = false;
			this.dataGridViewInputs.AllowUserToDeleteRows = false;
			this.dataGridViewInputs.Location = new Point(8, 8);
			this.dataGridViewInputs.Size = new Size(600, 540);
			this.dataGridViewInputs.Columns.Add(new DataGridViewCheckBoxColumn());
			this.dataGridViewInputs.Columns.Add(new DataGridViewTextBoxColumn());
			this.dataGridViewInputs.Columns.Add(new DataGridViewTextBoxColumn());
			this.dataGridViewInputs.Columns.Add(new DataGridViewTextBoxColumn());

			this.Controls.Add(this.dataGridViewInputs);
			this.Name = "recordingDisplaySetup";
			this.Size = new Size(824, 560);
			this.ResumeLayout(false);
		}

		#endregion

		#region Load

		/// <summary>
		/// Shows the capture card's per-input recording settings and keeps them as the baseline.
		/// </summary>
		public void LoadSettings(CSCaptureCardVideoInputSettingsAll _settings)
		{
			this.allVideoInputSettings = new CaptureCardVideoInputSettings[_settings.videoInput.Length];
			this.dataGridViewInputs.Rows.Clear();
			for (int i = 0; i < this.allVideoInputSettings.Length; i++)
			{
				CSCaptureCardVideoInputSettings input = _settings.videoInput[i];
				this.allVideoInputSettings[i] = new CaptureCardVideoInputSettings((VIDEO_DATA_RESOLUTION)input.resolution,
					input.noSwitching, input.capturingFPS, input.recordingFPS, input.emergencyFPS, input.brightness,
					input.contrast, input.hue, input.sendToExternalMonitor, input.is_monochrome);
				this.dataGridViewInputs.Rows.Add(input.noSwitching, input.capturingFPS.ToString(),
					input.recordingFPS.ToString(), input.emergencyFPS.ToString());
			}

			this.LastLoadedOrSavedSettings = _settings;
			this.HasChanged = false;
		}

		#endregion

		/// <summary>
		/// Records which product variant the connected recorder is.
		/// </summary>
		public void SetServerTypeInfo(bool _isRealDataCaptureVersion, bool _isLiteVersion, bool _isULVersion)
		{
			this.isRealDataCaptureVersion = _isRealDataCaptureVersion;
			this.isLiteVersion = _isLiteVersion;
			this.isULVersion = _isULVersion;
		}
	}
}
