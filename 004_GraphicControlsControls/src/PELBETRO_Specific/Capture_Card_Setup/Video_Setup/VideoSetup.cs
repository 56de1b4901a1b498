/*
 * Shows a capture card's per-input picture settings next to a live preview and lets the user edit
 * them one input at a time. LoadSettings copies the wrapper's settings into allVideoInputSettings
 * and fills the channel list. Picking a channel runs comboBoxChannel_SelectedIndexChanged, which
 * fills the trackbars and check boxes from that input's entry and points the preview at it. Edits
 * to those controls go through inputSettings_Changed back into the same entry, set HasChanged and
 * raise CaptureCardSetupChanged. The loading flag is shared by these three methods, so filling the
 * controls from code does not count as an edit.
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
using GraphicControls.Controls.PELBETRO_Specific.Video_Display;

#endregion using

namespace GraphicControls.Controls.PELBETRO_Specific.Capture_Card_Setup.Video_Setup
{
	/// <summary>
	/// Setup page. The recorder's settings (the CPPWrapper settings object) are shown with
	/// LoadSettings; the main window reads the controls back for Save.
	/// </summary>
	public class VideoSetup : SetupPage
	{
		#region Preview

		/// <summary>
		/// The page's video preview; the engine's frames reach it through BltMT.
		/// </summary>
		private DisplayPreview display;

		public DisplayPreview Display
		{
			get { return this.display; }
		}

		/// <summary>
		/// Raised when the preview asks the recorder for another frame rate.
		/// </summary>
		public event CommunicationFrameRateChangedHandler OnCommunicationFrameRateChangedHandler;

		/// <summary>
		/// Starts as NTSC; within this class only the VideoStandard setter changes it.
		/// </summary>
		private ANALOG_VIDEO_INPUT_STANDARD videoStandard = ANALOG_VIDEO_INPUT_STANDARD.VIDEOINPUTSTANDARD_NTSC;

		public ANALOG_VIDEO_INPUT_STANDARD VideoStandard
		{
			get { return this.videoStandard; }
			set { this.videoStandard = value; }
		}

		#endregion

		#region Events

		public delegate void SubWindowCreatedDelegate(object sender, string strTitle);

		/// <summary>
		/// Raised when the page opens a dialog, so the main window can manage it.
		/// </summary>
		public event SubWindowCreatedDelegate OnSubWindowCreated;

		#endregion

		#region Video inputs

		private System.Windows.Forms.ComboBox comboBoxChannel;
		private System.Windows.Forms.TrackBar trackBarBrightness;
		private System.Windows.Forms.TrackBar trackBarContrast;
		private System.Windows.Forms.TrackBar trackBarHue;
		private System.Windows.Forms.CheckBox checkBoxExternalMonitor;
		private System.Windows.Forms.CheckBox checkBoxMonochrome;
		private System.Windows.Forms.NumericUpDown numericExternalMonitorInterval;
		private System.Windows.Forms.CheckBox checkBoxWatchDog;

		/// <summary>
		/// One entry per video input of the capture card.
		/// </summary>
		private CaptureCardVideoInputSettings[] allVideoInputSettings = new CaptureCardVideoInputSettings[0];
		/// <summary>
		/// Both are copied from the loaded settings in LoadSettings and are only read back through
		/// their properties here.
		/// </summary>
		private bool externalMonitorSupported;
		private bool watchDogSupported;

		/// <summary>
		/// Set while the controls are being filled, so that filling them is not taken for an edit.
		/// </summary>
		private bool loading;

		/// <summary>
		/// Raised when the previewed input changes or its picture settings are edited.
		/// </summary>
		public event CaptureCardSetupEventDelegate CaptureCardSetupChanged;

		/// <summary>
		/// Returns the field itself, so callers share the same array that the page edits and sends
		/// in its events.
		/// </summary>
		public CaptureCardVideoInputSettings[] AllVideoInputSettings
		{
			get { return this.allVideoInputSettings; }
		}

		/// <summary>
		/// The input shown in the preview.
		/// </summary>
		public int ActiveVideoInput
		{
			// Is -1 while no channel is selected, for example after LoadSettings got an empty
			// input list or an out-of-range active input.
			get { return this.comboBoxChannel.SelectedIndex; }
		}

		public bool ExternalMonitorSupported
		{
			get { return this.externalMonitorSupported; }
		}

		/// <summary>
		/// Seconds each channel stays on the external monitor.
		/// </summary>
		public int ExternalMonitorInterval
		{
			get { return (int)this.numericExternalMonitorInterval.Value; }
			// Clamps into the control's 1..3600 range instead of letting NumericUpDown throw: 0
			// becomes 1 and 5000 becomes 3600.
			set { this.numericExternalMonitorInterval.Value = Math.Max(this.numericExternalMonitorInterval.Minimum, Math.Min(this.numericExternalMonitorInterval.Maximum, value)); }
		}

		public bool WatchDogSupported
		{
			get { return this.watchDogSupported; }
		}

		public bool WatchDogEnabled
		{
			get { return this.checkBoxWatchDog.Checked; }
			set { this.checkBoxWatchDog.Checked = value; }
		}

		/// <summary>
		/// Runs when the user or LoadSettings selects a channel; an index outside the array,
		/// including -1 while nothing is selected, is ignored.
		/// </summary>
		private void comboBoxChannel_SelectedIndexChanged(object sender, EventArgs e)
		{
			int input = this.comboBoxChannel.SelectedIndex;
			if (input < 0 || input >= this.allVideoInputSettings.Length)
				return;
			// Assigning the controls below fires their change events; with loading set,
			// inputSettings_Changed returns at once instead of writing the same values back and
			// marking the page changed.
			this.loading = true;
			CaptureCardVideoInputSettings settings = this.allVideoInputSettings[input];
			// Each stored value is first clamped to the trackbar's 0..255 range, because
			// TrackBar.Value throws outside it; a stored 300 is shown as 255 and -5 as 0.
			this.trackBarBrightness.Value	= Clamp(this.trackBarBrightness, settings.Brightness);
			this.trackBarContrast.Value		= Clamp(this.trackBarContrast, settings.Contrast);
			this.trackBarHue.Value			= Clamp(this.trackBarHue, settings.Hue);
			this.checkBoxExternalMonitor.Checked	= settings.SendToExternalMonitor;
			this.checkBoxMonochrome.Checked			= settings.Is_Monochrome;
			this.loading = false;

			// The preview is switched and the frame-rate request raised for the new input only
			// after the controls are filled; the request's first argument is an empty string.
			this.display.ActiveChannel = input;
			if (OnCommunicationFrameRateChangedHandler != null)
				OnCommunicationFrameRateChangedHandler(this, new CommunicationFrameRateChangedArgs(string.Empty, input));
			RaisePreviewChanged();
		}

		/// <summary>
		/// Keeps the edited picture settings of the previewed input and shows them on the
		/// recorder's preview straight away.
		/// </summary>
		private void inputSettings_Changed(object sender, EventArgs e)
		{
			int input = this.comboBoxChannel.SelectedIndex;
			// Also reached from the watch-dog check box, since AddCheckBox hooks every check box
			// here; any of these events copies all five picture controls into the selected input.
			if (this.loading || input < 0 || input >= this.allVideoInputSettings.Length)
				return;
			CaptureCardVideoInputSettings settings = this.allVideoInputSettings[input];
			settings.Brightness				= this.trackBarBrightness.Value;
			settings.Contrast				= this.trackBarContrast.Value;
			settings.Hue					= this.trackBarHue.Value;
			settings.SendToExternalMonitor	= this.checkBoxExternalMonitor.Checked;
			settings.Is_Monochrome			= this.checkBoxMonochrome.Checked;
			// Set only for user edits; LoadSettings clears it again at its end.
			this.HasChanged = true;
			RaisePreviewChanged();
		}

		private void RaisePreviewChanged()
		{
			// Sends the active index together with the whole array, so a listener gets every
			// input's settings, not just the edited one.
			if (CaptureCardSetupChanged != null)
				CaptureCardSetupChanged(this, new CaptureCardSetupEventArgs(VIDEO_SETUP_ACTION.PREVIEW_ID_CHANGED, ActiveVideoInput, this.allVideoInputSettings));
		}

		private static int Clamp(System.Windows.Forms.TrackBar _trackBar, int _value)
		{
			return Math.Max(_trackBar.Minimum, Math.Min(_trackBar.Maximum, _value));
		}

		#endregion

		#region Start/End

		public VideoSetup()
		{
			InitializeComponent();
			// Created after InitializeComponent, once the page's controls have been added.
			this.lastSettings = new SetupPageLastSettings(this);
			this.lastSettings.HookParentControlsChangedEvent();
		}

		/// <summary>
		/// Puts the preview on the left and a single column of controls at x = 496. The y counter
		/// passed by ref stacks them 34 pixels per trackbar and 26 per check box, so starting at 36
		/// the interval box lands at 36 + 3*34 + 3*26 = 216.
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			this.display = new DisplayPreview();
			this.display.Name = "display";
			this.display.Location = new Point(8, 36);
			this.display.Size = new Size(480, 360);

			this.comboBoxChannel = new System.Windows.Forms.ComboBox();
			this.comboBoxChannel.Name = "comboBoxChannel";
			this.comboBoxChannel.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboBoxChannel.Location = new Point(8, 8);
			this.comboBoxChannel.Size = new Size(160, 20);
			this.comboBoxChannel.SelectedIndexChanged += new EventHandler(comboBoxChannel_SelectedIndexChanged);

			int y = 36;
			this.trackBarBrightness	= AddTrackBar("trackBarBrightness", ref y);
			this.trackBarContrast	= AddTrackBar("trackBarContrast", ref y);
			this.trackBarHue		= AddTrackBar("trackBarHue", ref y);
			this.checkBoxExternalMonitor	= AddCheckBox("checkBoxExternalMonitor", ref y);
			this.checkBoxMonochrome			= AddCheckBox("checkBoxMonochrome", ref y);
			this.checkBoxWatchDog			= AddCheckBox("checkBoxWatchDog", ref y);
			this.numericExternalMonitorInterval = new System.Windows.Forms.NumericUpDown();
			this.numericExternalMonitorInterval.Name = "numericExternalMonitorInterval";
			this.numericExternalMonitorInterval.Minimum = 1;
			this.numericExternalMonitorInterval.Maximum = 3600;
			this.numericExternalMonitorInterval.Location = new Point(496, y);
			this.numericExternalMonitorInterval.Size = new Size(80, 20);

			this.Controls.Add(this.display);
			this.Controls.Add(this.comboBoxChannel);
			this.Controls.Add(this.numericExternalMonitorInterval);
			this.Name = "videoSetup";
			this.Size = new Size(824, 560);
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Every trackbar runs 0..255, the range Clamp fits stored values into, and reports changes
		/// to inputSettings_Changed; the control is added to the page here and _y moves down by 34.
		/// </summary>
		private System.Windows.Forms.TrackBar AddTrackBar(string _name, ref int _y)
		{
			System.Windows.Forms.TrackBar trackBar = new System.Windows.Forms.TrackBar();
			trackBar.Name = _name;
			trackBar.Minimum = 0;
			trackBar.Maximum = 255;
			trackBar.TickStyle = TickStyle.None;
			trackBar.Location = new Point(496, _y);
			trackBar.Size = new Size(200, 30);
			trackBar.ValueChanged += new EventHandler(inputSettings_Changed);
			this.Controls.Add(trackBar);
			_y += 34;
			return trackBar;
		}

		/// <summary>
		/// Adds the check box to the page, wires it to inputSettings_Changed and moves _y down by
		/// 26.
		/// </summary>
		private System.Windows.Forms.CheckBox AddCheckBox(string _name, ref int _y)
		{
			System.Windows.Forms.CheckBox checkBox = new System.Windows.Forms.CheckBox();
			checkBox.Name = _name;
			checkBox.Location = new Point(496, _y);
			checkBox.Size = new Size(200, 20);
			checkBox.CheckedChanged += new EventHandler(inputSettings_Changed);
			this.Controls.Add(checkBox);
			_y += 26;
			return checkBox;
		}

		#endregion

		#region Load

		/// <summary>
		/// Shows the capture card's per-input picture settings and keeps them as the baseline.
		/// </summary>
		public void LoadSettings(CSCaptureCardVideoInputSettingsAll _settings)
		{
			// Keeps inputSettings_Changed quiet while the array is replaced and the interval and
			// the watch-dog box (whose check box is hooked to it) are set.
			this.loading = true;
			this.allVideoInputSettings = new CaptureCardVideoInputSettings[_settings.videoInput.Length];
			this.comboBoxChannel.Items.Clear();
			for (int i = 0; i < this.allVideoInputSettings.Length; i++)
			{
				CSCaptureCardVideoInputSettings input = _settings.videoInput[i];
				// Builds one page entry per wrapper input, casting the resolution to
				// VIDEO_DATA_RESOLUTION; channel labels are one-based, so input 0 is listed as
				// "1".
				this.allVideoInputSettings[i] = new CaptureCardVideoInputSettings((VIDEO_DATA_RESOLUTION)input.resolution,
					input.noSwitching, input.capturingFPS, input.recordingFPS, input.brightness, input.contrast, input.hue,
					input.sendToExternalMonitor, input.is_monochrome);
				this.comboBoxChannel.Items.Add((i + 1).ToString());
			}
			this.externalMonitorSupported	= _settings.externalMonitorSupported;
			this.watchDogSupported			= _settings.watchDogSupported;
			this.ExternalMonitorInterval	= _settings.externalMonitorInterval;
			this.WatchDogEnabled			= _settings.watchDogEnabled;
			// Cleared before the selection because the selection handler sets and clears the flag
			// itself.
			this.loading = false;
			// Items.Clear left no selection, so setting a valid index runs
			// comboBoxChannel_SelectedIndexChanged, which fills the controls and raises the
			// preview events; an out-of-range active input leaves nothing selected and the picture
			// controls as they were.
			if (_settings.activeVideoInput >= 0 && _settings.activeVideoInput < this.comboBoxChannel.Items.Count)
				this.comboBoxChannel.SelectedIndex = _settings.activeVideoInput;

			this.LastLoadedOrSavedSettings = _settings;
			// Cleared last, after every control change above has run.
			this.HasChanged = false;
		}

		#endregion

		/// <summary>
		/// Records which product variant the connected recorder is.
		/// </summary>
		public void SetServerTypeInfo(bool _isRealDataCaptureVersion, bool _isLiteVersion, bool _isULVersion)
		{
			// Only stores the three flags; nothing in this class reads them.
			this.isRealDataCaptureVersion = _isRealDataCaptureVersion;
			this.isLiteVersion = _isLiteVersion;
			this.isULVersion = _isULVersion;
		}
	}
}
