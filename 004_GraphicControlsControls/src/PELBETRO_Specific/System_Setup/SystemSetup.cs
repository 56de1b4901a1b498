/*
 * Fills the system setup page's controls from the recorder's CSSystemSetting in LoadSettings and
 * turns them back into setup objects through the Get methods: restart, time sync, watermark,
 * video-loss alarm, PTZ watchdog and JKC. Restart and synchronisation times travel as seconds into
 * the day in UTC and are shown as local hours and minutes, converted with the time zone's current
 * offset. The PTZ watchdog and JKC port lists always hold the same ports and are rebuilt as a
 * whole, keeping each combo's selection by its text. Calls from other threads are passed to the
 * page's thread with Invoke. LoadSettings ends by storing the settings as the baseline and
 * clearing HasChanged.
 */
#region using

using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Globalization;

using GraphicControls.Controls.PELBETRO_Specific.Setup_Page_Interface;
using GraphicControls.Controls.PELBETRO_Specific.Globalization_Interface;
using GraphicControls.Controls.PELBETRO_Specific.User_Management;
using GraphicControls.Controls.Buttons;
using GraphicControls.Controls.Misc;
using GraphicControls.Controls.TextBoxes;
using GraphicControls.Utils;
using CSEnvironment;
using CPPWrapper;

#endregion using

namespace GraphicControls.Controls.PELBETRO_Specific.System_Setup
{
	/// <summary>
	/// The rest of the system setup page: building its controls, loading the recorder's system
	/// settings into them and reading them back for Save.
	/// </summary>
	public partial class SystemSetup
	{
		#region Nested types

		public delegate void SubWindowCreatedDelegate(object sender, string strTitle);
		public delegate void ActivateSensorBackupSavedResponse(object sender, ArrayList _vctActvUsedSensor, string _strSetupPage);

		/// <summary>
		/// Lets the forms designer place the page's child controls.
		/// </summary>
		internal class Designer : System.Windows.Forms.Design.ControlDesigner
		{
		}

		#endregion

		#region Fields

		private TimeZoneExtended timeZone = new TimeZoneExtended();

		/// <summary>
		/// Seconds in a day; restart and synchronisation times are seconds into the day.
		/// </summary>
		private const int SECONDS_PER_DAY = 86400;

		#endregion

		#region Setup page interface

		/// <summary>
		/// Passes straight through to the shared lastSettings object, which holds both the baseline
		/// settings and the changed flag.
		/// </summary>
		public object LastLoadedOrSavedSettings
		{
			get { return this.lastSettings.LastLoadedOrSavedSettings; }
			set { this.lastSettings.LastLoadedOrSavedSettings = value; }
		}

		public bool HasChanged
		{
			get { return this.lastSettings.HasChanged; }
			set { this.lastSettings.HasChanged = value; }
		}

		/// <summary>
		/// The video-loss control last loaded or saved (-1 when the alarm was off).
		/// </summary>
		public int LastLoadedOrSavedControl
		{
			get { return this.lastLoadedOrSavedControl; }
			set { this.lastLoadedOrSavedControl = value; }
		}

		#endregion

		#region User profile

		/// <summary>
		/// Stores the privilege and enables or disables every top-level control together. Controls
		/// nested inside other controls follow their parent's Enabled state.
		/// </summary>
		public void ApplyUserProfile(PERMISSION_PRIVILEGE privilege)
		{
			this.userPrivilege = privilege;
			bool enable = CanEnableControls;
			foreach (Control control in this.Controls)
				control.Enabled = enable;
		}

		/// <summary>
		/// Only a user with the ENABLE privilege may change the system settings.
		/// </summary>
		public bool CanEnableControls
		{
			get { return this.userPrivilege == PERMISSION_PRIVILEGE.ENABLE; }
		}

		#endregion

		#region Globalization and time zone

		public void ApplyCurrentUICulture()
		{
			ResetResources();
		}

		/// <summary>
		/// Reloads the page's strings for cultureInfo and passes the same culture on to the
		/// activate-sensor form, so a culture change reaches both.
		/// </summary>
		private void ResetResources()
		{
			this.strSystem						= ResourceHelper.LoadString(this.resourceAssembly, this.stringResourceFileName, "strSystem", this.cultureInfo);
			this.strSoftware					= ResourceHelper.LoadString(this.resourceAssembly, this.stringResourceFileName, "strSoftware", this.cultureInfo);
			this.strSystemMustRestart			= ResourceHelper.LoadString(this.resourceAssembly, this.stringResourceFileName, "strSystemMustRestart", this.cultureInfo);
			this.strSystemMustRestartTitle		= ResourceHelper.LoadString(this.resourceAssembly, this.stringResourceFileName, "strSystemMustRestartTitle", this.cultureInfo);
			this.strNone						= ResourceHelper.LoadString(this.resourceAssembly, this.stringResourceFileName, "strNone", this.cultureInfo);
			this.activateSensorBackup.CurrentUICulture = this.cultureInfo;
		}

		public TimeZoneExtended TimeZone
		{
			get { return this.timeZone; }
			set
			{
				// A null zone is ignored and the previous zone stays in use.
				if (value == null)
					return;
				this.timeZone = value;
				ApplyCurrentTimeZone();
			}
		}

		public void ApplyCurrentTimeZone()
		{
			this.timeForChange.TimeZone = this.timeZone;
		}

		/// <summary>
		/// Seconds into the day of a local time of day, in UTC.
		/// </summary>
		private double LocalSecondsToUtc(int _hour, int _minute)
		{
			// Subtracts the zone's offset at the current moment, so the offset in force today
			// (daylight saving included) applies to every day's time. The double modulo wraps
			// negatives, because C# % keeps the sign. Example at UTC+9: 02:30 gives 9000 − 32400 =
			// −23400; −23400 % 86400 = −23400, plus 86400 gives 63000, which is 17:30 UTC.
			double seconds = _hour * 3600 + _minute * 60 - this.timeZone.GetUtcOffset(DateTime.Now).TotalSeconds;
			return ((seconds % SECONDS_PER_DAY) + SECONDS_PER_DAY) % SECONDS_PER_DAY;
		}

		/// <summary>
		/// Local hour and minute of a UTC time of day given in seconds.
		/// </summary>
		private void UtcSecondsToLocal(double _utcSeconds, out int _hour, out int _minute)
		{
			// The reverse of LocalSecondsToUtc. 63000 + 32400 = 95400 wraps to 9000, giving hour 2
			// and minute 30. Leftover seconds below a minute are dropped by the int cast.
			double seconds = _utcSeconds + this.timeZone.GetUtcOffset(DateTime.Now).TotalSeconds;
			int local = (int)(((seconds % SECONDS_PER_DAY) + SECONDS_PER_DAY) % SECONDS_PER_DAY);
			_hour = local / 3600;
			_minute = (local % 3600) / 60;
		}

		private static int IntOf(System.Windows.Forms.Control _textBox)
		{
			int value;
			// An empty or non-numeric box reads as 0 instead of throwing.
			return int.TryParse(_textBox.Text, out value) ? value : 0;
		}

		#endregion

		#region Controls

		private void InitializeComponent()
		{
			this.SuspendLayout();
			this.ButtonActivateSensorBackup = new GraphicControls.Controls.Buttons.Button();
			this.ButtonActivateSensorBackup.Name = "ButtonActivateSensorBackup";
			this.groupBoxBackup = new GroupBox();
			this.groupBoxBackup.Name = "groupBoxBackup";
			this.labelPTZ_WatchdogPort = new System.Windows.Forms.Label();
			this.labelPTZ_WatchdogPort.Name = "labelPTZ_WatchdogPort";
			this.comboBoxPTZ_WatchdogPort = new GraphicControls.Controls.ComboBoxes.ComboBoxFlat.ComboBox();
			this.comboBoxPTZ_WatchdogPort.Name = "comboBoxPTZ_WatchdogPort";
			this.comboBoxPTZ_WatchdogPortSpeed = new GraphicControls.Controls.ComboBoxes.ComboBoxFlat.ComboBox();
			this.comboBoxPTZ_WatchdogPortSpeed.Name = "comboBoxPTZ_WatchdogPortSpeed";
			this.groupBoxSystemRestart = new System.Windows.Forms.GroupBox();
			this.groupBoxSystemRestart.Name = "groupBoxSystemRestart";
			this.groupBoxWatermark = new System.Windows.Forms.GroupBox();
			this.groupBoxWatermark.Name = "groupBoxWatermark";
			this.checkBoxDisplayWatermark = new System.Windows.Forms.CheckBox();
			this.checkBoxDisplayWatermark.Name = "checkBoxDisplayWatermark";
			this.textBoxConfirmPassword = new GraphicControls.Controls.TextBoxes.TextBoxAlphanumeric();
			this.textBoxConfirmPassword.Name = "textBoxConfirmPassword";
			this.textBoxPassword = new GraphicControls.Controls.TextBoxes.TextBoxAlphanumeric();
			this.textBoxPassword.Name = "textBoxPassword";
			this.labelPassword = new System.Windows.Forms.Label();
			this.labelPassword.Name = "labelPassword";
			this.labelUserName = new System.Windows.Forms.Label();
			this.labelUserName.Name = "labelUserName";
			this.textBoxUserName = new GraphicControls.Controls.TextBoxes.TextBoxAlphanumeric();
			this.textBoxUserName.Name = "textBoxUserName";
			this.checkBoxAutoLogon = new System.Windows.Forms.CheckBox();
			this.checkBoxAutoLogon.Name = "checkBoxAutoLogon";
			this.buttonRestartDaysSetAll = new GraphicControls.Controls.Buttons.ButtonToggle();
			this.buttonRestartDaysSetAll.Name = "buttonRestartDaysSetAll";
			this.comboBoxJKCPort = new GraphicControls.Controls.ComboBoxes.ComboBoxFlat.ComboBox();
			this.comboBoxJKCPort.Name = "comboBoxJKCPort";
			this.comboBoxJKCPortSpeed = new GraphicControls.Controls.ComboBoxes.ComboBoxFlat.ComboBox();
			this.comboBoxJKCPortSpeed.Name = "comboBoxJKCPortSpeed";
			this.labelJKCPort = new System.Windows.Forms.Label();
			this.labelJKCPort.Name = "labelJKCPort";
			this.checkBoxDay6 = new System.Windows.Forms.CheckBox();
			this.checkBoxDay6.Name = "checkBoxDay6";
			this.textBoxMinute1 = new GraphicControls.Controls.TextBoxes.TextBoxInteger();
			this.textBoxMinute1.Name = "textBoxMinute1";
			this.checkBoxDay0 = new System.Windows.Forms.CheckBox();
			this.checkBoxDay0.Name = "checkBoxDay0";
			this.textBoxMinute4 = new GraphicControls.Controls.TextBoxes.TextBoxInteger();
			this.textBoxMinute4.Name = "textBoxMinute4";
			this.label2 = new System.Windows.Forms.Label();
			this.label2.Name = "label2";
			this.textBoxHour6 = new GraphicControls.Controls.TextBoxes.TextBoxInteger();
			this.textBoxHour6.Name = "textBoxHour6";
			this.textBoxMinute3 = new GraphicControls.Controls.TextBoxes.TextBoxInteger();
			this.textBoxMinute3.Name = "textBoxMinute3";
			this.checkBoxDay2 = new System.Windows.Forms.CheckBox();
			this.checkBoxDay2.Name = "checkBoxDay2";
			this.checkBoxDay5 = new System.Windows.Forms.CheckBox();
			this.checkBoxDay5.Name = "checkBoxDay5";
			this.label12 = new System.Windows.Forms.Label();
			this.label12.Name = "label12";
			this.textBoxHour5 = new GraphicControls.Controls.TextBoxes.TextBoxInteger();
			this.textBoxHour5.Name = "textBoxHour5";
			this.textBoxMinute6 = new GraphicControls.Controls.TextBoxes.TextBoxInteger();
			this.textBoxMinute6.Name = "textBoxMinute6";
			this.textBoxHour0 = new GraphicControls.Controls.TextBoxes.TextBoxInteger();
			this.textBoxHour0.Name = "textBoxHour0";
			this.textBoxMinute2 = new GraphicControls.Controls.TextBoxes.TextBoxInteger();
			this.textBoxMinute2.Name = "textBoxMinute2";
			this.textBoxHour2 = new GraphicControls.Controls.TextBoxes.TextBoxInteger();
			this.textBoxHour2.Name = "textBoxHour2";
			this.textBoxMinute0 = new GraphicControls.Controls.TextBoxes.TextBoxInteger();
			this.textBoxMinute0.Name = "textBoxMinute0";
			this.checkBoxDay1 = new System.Windows.Forms.CheckBox();
			this.checkBoxDay1.Name = "checkBoxDay1";
			this.textBoxHour4 = new GraphicControls.Controls.TextBoxes.TextBoxInteger();
			this.textBoxHour4.Name = "textBoxHour4";
			this.textBoxHour3 = new GraphicControls.Controls.TextBoxes.TextBoxInteger();
			this.textBoxHour3.Name = "textBoxHour3";
			this.checkBoxDay3 = new System.Windows.Forms.CheckBox();
			this.checkBoxDay3.Name = "checkBoxDay3";
			this.checkBoxDay4 = new System.Windows.Forms.CheckBox();
			this.checkBoxDay4.Name = "checkBoxDay4";
			this.textBoxHour1 = new GraphicControls.Controls.TextBoxes.TextBoxInteger();
			this.textBoxHour1.Name = "textBoxHour1";
			this.textBoxMinute5 = new GraphicControls.Controls.TextBoxes.TextBoxInteger();
			this.textBoxMinute5.Name = "textBoxMinute5";
			this.label3 = new System.Windows.Forms.Label();
			this.label3.Name = "label3";
			this.label5 = new System.Windows.Forms.Label();
			this.label5.Name = "label5";
			this.label1 = new System.Windows.Forms.Label();
			this.label1.Name = "label1";
			this.label6 = new System.Windows.Forms.Label();
			this.label6.Name = "label6";
			this.label4 = new System.Windows.Forms.Label();
			this.label4.Name = "label4";
			this.panelRestartDays = new System.Windows.Forms.Panel();
			this.panelRestartDays.Name = "panelRestartDays";
			this.labelRestartDay = new System.Windows.Forms.Label();
			this.labelRestartDay.Name = "labelRestartDay";
			this.labelRestartTime = new System.Windows.Forms.Label();
			this.labelRestartTime.Name = "labelRestartTime";
			this.labelConfirmPassword = new System.Windows.Forms.Label();
			this.labelConfirmPassword.Name = "labelConfirmPassword";
			this.labelPTZ_WatchdogPortSpeed = new System.Windows.Forms.Label();
			this.labelPTZ_WatchdogPortSpeed.Name = "labelPTZ_WatchdogPortSpeed";
			this.labelJKCPortSpeed = new System.Windows.Forms.Label();
			this.labelJKCPortSpeed.Name = "labelJKCPortSpeed";
			this.checkBoxEnableWatermark = new System.Windows.Forms.CheckBox();
			this.checkBoxEnableWatermark.Name = "checkBoxEnableWatermark";
			this.groupBoxLogin = new System.Windows.Forms.GroupBox();
			this.groupBoxLogin.Name = "groupBoxLogin";
			this.groupBoxPTZWatchdog = new System.Windows.Forms.GroupBox();
			this.groupBoxPTZWatchdog.Name = "groupBoxPTZWatchdog";
			this.groupBoxJKC = new System.Windows.Forms.GroupBox();
			this.groupBoxJKC.Name = "groupBoxJKC";
			this.groupBoxVideoLossAlarm = new System.Windows.Forms.GroupBox();
			this.groupBoxVideoLossAlarm.Name = "groupBoxVideoLossAlarm";
			this.labelWorkingTime = new System.Windows.Forms.Label();
			this.labelWorkingTime.Name = "labelWorkingTime";
			this.comboBoxVLAHour = new GraphicControls.Controls.ComboBoxes.ComboBoxFlat.ComboBox();
			this.comboBoxVLAHour.Name = "comboBoxVLAHour";
			this.comboBoxVLAMinute = new GraphicControls.Controls.ComboBoxes.ComboBoxFlat.ComboBox();
			this.comboBoxVLAMinute.Name = "comboBoxVLAMinute";
			this.comboBoxVLASecond = new GraphicControls.Controls.ComboBoxes.ComboBoxFlat.ComboBox();
			this.comboBoxVLASecond.Name = "comboBoxVLASecond";
			this.labelVLAHour = new System.Windows.Forms.Label();
			this.labelVLAHour.Name = "labelVLAHour";
			this.labelVLAMinute = new System.Windows.Forms.Label();
			this.labelVLAMinute.Name = "labelVLAMinute";
			this.labelVLASecond = new System.Windows.Forms.Label();
			this.labelVLASecond.Name = "labelVLASecond";
			this.checkBoxVLAEnableSound = new System.Windows.Forms.CheckBox();
			this.checkBoxVLAEnableSound.Name = "checkBoxVLAEnableSound";
			this.comboBoxVLAEnableControl = new GraphicControls.Controls.ComboBoxes.ComboBoxFlat.ComboBox();
			this.comboBoxVLAEnableControl.Name = "comboBoxVLAEnableControl";
			this.checkBoxVLAEnableAlarm = new System.Windows.Forms.CheckBox();
			this.checkBoxVLAEnableAlarm.Name = "checkBoxVLAEnableAlarm";
			this.comboBoxClockDateFormat = new GraphicControls.Controls.ComboBoxes.ComboBoxFlat.ComboBox();
			this.comboBoxClockDateFormat.Name = "comboBoxClockDateFormat";
			this.labelClockDateFormat = new System.Windows.Forms.Label();
			this.labelClockDateFormat.Name = "labelClockDateFormat";
			this.comboBoxClockTimeFormat = new GraphicControls.Controls.ComboBoxes.ComboBoxFlat.ComboBox();
			this.comboBoxClockTimeFormat.Name = "comboBoxClockTimeFormat";
			this.labelClockTimeFormat = new System.Windows.Forms.Label();
			this.labelClockTimeFormat.Name = "labelClockTimeFormat";
			this.groupBoxClockDisplay = new GroupBox();
			this.groupBoxClockDisplay.Name = "groupBoxClockDisplay";
			this.checkBoxEnableTimeSynch = new CheckBox();
			this.checkBoxEnableTimeSynch.Name = "checkBoxEnableTimeSynch";
			this.textBoxIntegerTimeSyncHour = new TextBoxInteger();
			this.textBoxIntegerTimeSyncHour.Name = "textBoxIntegerTimeSyncHour";
			this.textBoxIntegerTimeSyncMinute = new TextBoxInteger();
			this.textBoxIntegerTimeSyncMinute.Name = "textBoxIntegerTimeSyncMinute";
			this.label7 = new Label();
			this.label7.Name = "label7";
			this.groupBoxEnableTimeSync = new GroupBox();
			this.groupBoxEnableTimeSync.Name = "groupBoxEnableTimeSync";
			this.lblDailySynchronizeTime = new Label();
			this.lblDailySynchronizeTime.Name = "lblDailySynchronizeTime";
			this.btnEditServerList = new GraphicControls.Controls.Buttons.Button();
			this.btnEditServerList.Name = "btnEditServerList";
			this.groupBoxServerSettings = new GroupBox();
			this.groupBoxServerSettings.Name = "groupBoxServerSettings";
			this.buttonExportSetting = new GraphicControls.Controls.Buttons.Button();
			this.buttonExportSetting.Name = "buttonExportSetting";
			this.buttonImportSetting = new GraphicControls.Controls.Buttons.Button();
			this.buttonImportSetting.Name = "buttonImportSetting";
			this.groupBoxServerSystemClock = new GroupBox();
			this.groupBoxServerSystemClock.Name = "groupBoxServerSystemClock";
			this.buttonSetServerTime = new GraphicControls.Controls.Buttons.Button();
			this.buttonSetServerTime.Name = "buttonSetServerTime";
			this.buttonGetServerTime = new GraphicControls.Controls.Buttons.Button();
			this.buttonGetServerTime.Name = "buttonGetServerTime";
			this.labelRestartMode = new Label();
			this.labelRestartMode.Name = "labelRestartMode";
			this.comboBoxRestartMode6 = new ComboBoxes.ComboBoxFlat.ComboBox();
			this.comboBoxRestartMode6.Name = "comboBoxRestartMode6";
			this.comboBoxRestartMode5 = new ComboBoxes.ComboBoxFlat.ComboBox();
			this.comboBoxRestartMode5.Name = "comboBoxRestartMode5";
			this.comboBoxRestartMode4 = new ComboBoxes.ComboBoxFlat.ComboBox();
			this.comboBoxRestartMode4.Name = "comboBoxRestartMode4";
			this.comboBoxRestartMode3 = new ComboBoxes.ComboBoxFlat.ComboBox();
			this.comboBoxRestartMode3.Name = "comboBoxRestartMode3";
			this.comboBoxRestartMode2 = new ComboBoxes.ComboBoxFlat.ComboBox();
			this.comboBoxRestartMode2.Name = "comboBoxRestartMode2";
			this.comboBoxRestartMode1 = new ComboBoxes.ComboBoxFlat.ComboBox();
			this.comboBoxRestartMode1.Name = "comboBoxRestartMode1";
			this.comboBoxRestartMode0 = new ComboBoxes.ComboBoxFlat.ComboBox();
			this.comboBoxRestartMode0.Name = "comboBoxRestartMode0";
			this.timeForChange = new DateTimePickerExtended();
			this.timeForChange.Name = "timeForChange";
			this.ButtonActivateSensorBackup.Location = new Point(8, 8);
			this.ButtonActivateSensorBackup.Size = new Size(160, 20);
			this.Controls.Add(this.ButtonActivateSensorBackup);
			this.labelPTZ_WatchdogPort.Location = new Point(8, 32);
			this.labelPTZ_WatchdogPort.Size = new Size(160, 20);
			this.Controls.Add(this.labelPTZ_WatchdogPort);
			this.comboBoxPTZ_WatchdogPort.Location = new Point(8, 56);
			this.comboBoxPTZ_WatchdogPort.Size = new Size(160, 20);
			this.Controls.Add(this.comboBoxPTZ_WatchdogPort);
			this.comboBoxPTZ_WatchdogPortSpeed.Location = new Point(8, 80);
			this.comboBoxPTZ_WatchdogPortSpeed.Size = new Size(160, 20);
			this.Controls.Add(this.comboBoxPTZ_WatchdogPortSpeed);
			this.checkBoxDisplayWatermark.Location = new Point(8, 104);
			this.checkBoxDisplayWatermark.Size = new Size(160, 20);
			this.Controls.Add(this.checkBoxDisplayWatermark);
			this.textBoxConfirmPassword.Location = new Point(8, 128);
			this.textBoxConfirmPassword.Size = new Size(160, 20);
			this.Controls.Add(this.textBoxConfirmPassword);
			this.textBoxPassword.Location = new Point(8, 152);
			this.textBoxPassword.Size = new Size(160, 20);
			this.Controls.Add(this.textBoxPassword);
			this.labelPassword.Location = new Point(8, 176);
			this.labelPassword.Size = new Size(160, 20);
			this.Controls.Add(this.labelPassword);
			this.labelUserName.Location = new Point(8, 200);
			this.labelUserName.Size = new Size(160, 20);
			this.Controls.Add(this.labelUserName);
			this.textBoxUserName.Location = new Point(8, 224);
			this.textBoxUserName.Size = new Size(160, 20);
			this.Controls.Add(this.textBoxUserName);
			this.checkBoxAutoLogon.Location = new Point(8, 248);
			this.checkBoxAutoLogon.Size = new Size(160, 20);
			this.Controls.Add(this.checkBoxAutoLogon);
			this.buttonRestartDaysSetAll.Location = new Point(8, 272);
			this.buttonRestartDaysSetAll.Size = new Size(160, 20);
			this.Controls.Add(this.buttonRestartDaysSetAll);
			this.comboBoxJKCPort.Location = new Point(8, 296);
			this.comboBoxJKCPort.Size = new Size(160, 20);
			this.Controls.Add(this.comboBoxJKCPort);
			this.comboBoxJKCPortSpeed.Location = new Point(8, 320);
			this.comboBoxJKCPortSpeed.Size = new Size(160, 20);
			this.Controls.Add(this.comboBoxJKCPortSpeed);
			this.labelJKCPort.Location = new Point(8, 344);
			this.labelJKCPort.Size = new Size(160, 20);
			this.Controls.Add(this.labelJKCPort);
			this.checkBoxDay6.Location = new Point(8, 368);
			this.checkBoxDay6.Size = new Size(160, 20);
			this.Controls.Add(this.checkBoxDay6);
			this.textBoxMinute1.Location = new Point(8, 392);
			this.textBoxMinute1.Size = new Size(160, 20);
			this.Controls.Add(this.textBoxMinute1);
			this.checkBoxDay0.Location = new Point(8, 416);
			this.checkBoxDay0.Size = new Size(160, 20);
			this.Controls.Add(this.checkBoxDay0);
			this.textBoxMinute4.Location = new Point(8, 440);
			this.textBoxMinute4.Size = new Size(160, 20);
			this.Controls.Add(this.textBoxMinute4);
			this.label2.Location = new Point(8, 464);
			this.label2.Size = new Size(160, 20);
			this.Controls.Add(this.label2);
			this.textBoxHour6.Location = new Point(8, 488);
			this.textBoxHour6.Size = new Size(160, 20);
			this.Controls.Add(this.textBoxHour6);
			this.textBoxMinute3.Location = new Point(8, 512);
			this.textBoxMinute3.Size = new Size(160, 20);
			this.Controls.Add(this.textBoxMinute3);
			this.checkBoxDay2.Location = new Point(176, 8);
			this.checkBoxDay2.Size = new Size(160, 20);
			this.Controls.Add(this.checkBoxDay2);
			this.checkBoxDay5.Location = new Point(176, 32);
			this.checkBoxDay5.Size = new Size(160, 20);
			this.Controls.Add(this.checkBoxDay5);
			this.label12.Location = new Point(176, 56);
			this.label12.Size = new Size(160, 20);
			this.Controls.Add(this.label12);
			this.textBoxHour5.Location = new Point(176, 80);
			this.textBoxHour5.Size = new Size(160, 20);
			this.Controls.Add(this.textBoxHour5);
			this.textBoxMinute6.Location = new Point(176, 104);
			this.textBoxMinute6.Size = new Size(160, 20);
			this.Controls.Add(this.textBoxMinute6);
			this.textBoxHour0.Location = new Point(176, 128);
			this.textBoxHour0.Size = new Size(160, 20);
			this.Controls.Add(this.textBoxHour0);
			this.textBoxMinute2.Location = new Point(176, 152);
			this.textBoxMinute2.Size = new Size(160, 20);
			this.Controls.Add(this.textBoxMinute2);
			this.textBoxHour2.Location = new Point(176, 176);
			this.textBoxHour2.Size = new Size(160, 20);
			this.Controls.Add(this.textBoxHour2);
			this.textBoxMinute0.Location = new Point(176, 200);
			this.textBoxMinute0.Size = new Size(160, 20);
			this.Controls.Add(this.textBoxMinute0);
			this.checkBoxDay1.Location = new Point(176, 224);
			this.checkBoxDay1.Size = new Size(160, 20);
			this.Controls.Add(this.checkBoxDay1);
			this.textBoxHour4.Location = new Point(176, 248);
			this.textBoxHour4.Size = new Size(160, 20);
			this.Controls.Add(this.textBoxHour4);
			this.textBoxHour3.Location = new Point(176, 272);
			this.textBoxHour3.Size = new Size(160, 20);
			this.Controls.Add(this.textBoxHour3);
			this.checkBoxDay3.Location = new Point(176, 296);
			this.checkBoxDay3.Size = new Size(160, 20);
			this.Controls.Add(this.checkBoxDay3);
			this.checkBoxDay4.Location = new Point(176, 320);
			this.checkBoxDay4.Size = new Size(160, 20);
			this.Controls.Add(this.checkBoxDay4);
			this.textBoxHour1.Location = new Point(176, 344);
			this.textBoxHour1.Size = new Size(160, 20);
			this.Controls.Add(this.textBoxHour1);
			this.textBoxMinute5.Location = new Point(176, 368);
			this.textBoxMinute5.Size = new Size(160, 20);
			this.Controls.Add(this.textBoxMinute5);
			this.label3.Location = new Point(176, 392);
			this.label3.Size = new Size(160, 20);
			this.Controls.Add(this.label3);
			this.label5.Location = new Point(176, 416);
			this.label5.Size = new Size(160, 20);
			this.Controls.Add(this.label5);
			this.label1.Location = new Point(176, 440);
			this.label1.Size = new Size(160, 20);
			this.Controls.Add(this.label1);
			this.label6.Location = new Point(176, 464);
			this.label6.Size = new Size(160, 20);
			this.Controls.Add(this.label6);
			this.label4.Location = new Point(176, 488);
			this.label4.Size = new Size(160, 20);
			this.Controls.Add(this.label4);
			this.labelRestartDay.Location = new Point(176, 512);
			this.labelRestartDay.Size = new Size(160, 20);
			this.Controls.Add(this.labelRestartDay);
			this.labelRestartTime.Location = new Point(344, 8);
			this.labelRestartTime.Size = new Size(160, 20);
			this.Controls.Add(this.labelRestartTime);
			this.labelConfirmPassword.Location = new Point(344, 32);
			this.labelConfirmPassword.Size = new Size(160, 20);
			this.Controls.Add(this.labelConfirmPassword);
			this.labelPTZ_WatchdogPortSpeed.Location = new Point(344, 56);
			this.labelPTZ_WatchdogPortSpeed.Size = new Size(160, 20);
			this.Controls.Add(this.labelPTZ_WatchdogPortSpeed);
			this.labelJKCPortSpeed.Location = new Point(344, 80);
			this.labelJKCPortSpeed.Size = new Size(160, 20);
			this.Controls.Add(this.labelJKCPortSpeed);
			this.checkBoxEnableWatermark.Location = new Point(344, 104);
			this.checkBoxEnableWatermark.Size = new Size(160, 20);
			this.Controls.Add(this.checkBoxEnableWatermark);
			this.labelWorkingTime.Location = new Point(344, 128);
			this.labelWorkingTime.Size = new Size(160, 20);
			this.Controls.Add(this.labelWorkingTime);
			this.comboBoxVLAHour.Location = new Point(344, 152);
			this.comboBoxVLAHour.Size = new Size(160, 20);
			this.Controls.Add(this.comboBoxVLAHour);
			this.comboBoxVLAMinute.Location = new Point(344, 176);
			this.comboBoxVLAMinute.Size = new Size(160, 20);
			this.Controls.Add(this.comboBoxVLAMinute);
			this.comboBoxVLASecond.Location = new Point(344, 200);
			this.comboBoxVLASecond.Size = new Size(160, 20);
			this.Controls.Add(this.comboBoxVLASecond);
			this.labelVLAHour.Location = new Point(344, 224);
			this.labelVLAHour.Size = new Size(160, 20);
			this.Controls.Add(this.labelVLAHour);
			this.labelVLAMinute.Location = new Point(344, 248);
			this.labelVLAMinute.Size = new Size(160, 20);
			this.Controls.Add(this.labelVLAMinute);
			this.labelVLASecond.Location = new Point(344, 272);
			this.labelVLASecond.Size = new Size(160, 20);
			this.Controls.Add(this.labelVLASecond);
			this.checkBoxVLAEnableSound.Location = new Point(344, 296);
			this.checkBoxVLAEnableSound.Size = new Size(160, 20);
			this.Controls.Add(this.checkBoxVLAEnableSound);
			this.comboBoxVLAEnableControl.Location = new Point(344, 320);
			this.comboBoxVLAEnableControl.Size = new Size(160, 20);
			this.Controls.Add(this.comboBoxVLAEnableControl);
			this.checkBoxVLAEnableAlarm.Location = new Point(344, 344);
			this.checkBoxVLAEnableAlarm.Size = new Size(160, 20);
			this.Controls.Add(this.checkBoxVLAEnableAlarm);
			this.comboBoxClockDateFormat.Location = new Point(344, 368);
			this.comboBoxClockDateFormat.Size = new Size(160, 20);
			this.Controls.Add(this.comboBoxClockDateFormat);
			this.labelClockDateFormat.Location = new Point(344, 392);
			this.labelClockDateFormat.Size = new Size(160, 20);
			this.Controls.Add(this.labelClockDateFormat);
			this.comboBoxClockTimeFormat.Location = new Point(344, 416);
			this.comboBoxClockTimeFormat.Size = new Size(160, 20);
			this.Controls.Add(this.comboBoxClockTimeFormat);
			this.labelClockTimeFormat.Location = new Point(344, 440);
			this.labelClockTimeFormat.Size = new Size(160, 20);
			this.Controls.Add(this.labelClockTimeFormat);
			this.checkBoxEnableTimeSynch.Location = new Point(344, 464);
			this.checkBoxEnableTimeSynch.Size = new Size(160, 20);
			this.Controls.Add(this.checkBoxEnableTimeSynch);
			this.textBoxIntegerTimeSyncHour.Location = new Point(344, 488);
			this.textBoxIntegerTimeSyncHour.Size = new Size(160, 20);
			this.Controls.Add(this.textBoxIntegerTimeSyncHour);
			this.textBoxIntegerTimeSyncMinute.Location = new Point(344, 512);
			this.textBoxIntegerTimeSyncMinute.Size = new Size(160, 20);
			this.Controls.Add(this.textBoxIntegerTimeSyncMinute);
			this.label7.Location = new Point(512, 8);
			this.label7.Size = new Size(160, 20);
			this.Controls.Add(this.label7);
			this.lblDailySynchronizeTime.Location = new Point(512, 32);
			this.lblDailySynchronizeTime.Size = new Size(160, 20);
			this.Controls.Add(this.lblDailySynchronizeTime);
			this.btnEditServerList.Location = new Point(512, 56);
			this.btnEditServerList.Size = new Size(160, 20);
			this.Controls.Add(this.btnEditServerList);
			this.buttonExportSetting.Location = new Point(512, 80);
			this.buttonExportSetting.Size = new Size(160, 20);
			this.Controls.Add(this.buttonExportSetting);
			this.buttonImportSetting.Location = new Point(512, 104);
			this.buttonImportSetting.Size = new Size(160, 20);
			this.Controls.Add(this.buttonImportSetting);
			this.buttonSetServerTime.Location = new Point(512, 128);
			this.buttonSetServerTime.Size = new Size(160, 20);
			this.Controls.Add(this.buttonSetServerTime);
			this.buttonGetServerTime.Location = new Point(512, 152);
			this.buttonGetServerTime.Size = new Size(160, 20);
			this.Controls.Add(this.buttonGetServerTime);
			this.labelRestartMode.Location = new Point(512, 176);
			this.labelRestartMode.Size = new Size(160, 20);
			this.Controls.Add(this.labelRestartMode);
			this.comboBoxRestartMode6.Location = new Point(512, 200);
			this.comboBoxRestartMode6.Size = new Size(160, 20);
			this.Controls.Add(this.comboBoxRestartMode6);
			this.comboBoxRestartMode5.Location = new Point(512, 224);
			this.comboBoxRestartMode5.Size = new Size(160, 20);
			this.Controls.Add(this.comboBoxRestartMode5);
			this.comboBoxRestartMode4.Location = new Point(512, 248);
			this.comboBoxRestartMode4.Size = new Size(160, 20);
			this.Controls.Add(this.comboBoxRestartMode4);
			this.comboBoxRestartMode3.Location = new Point(512, 272);
			this.comboBoxRestartMode3.Size = new Size(160, 20);
			this.Controls.Add(this.comboBoxRestartMode3);
			this.comboBoxRestartMode2.Location = new Point(512, 296);
			this.comboBoxRestartMode2.Size = new Size(160, 20);
			this.Controls.Add(this.comboBoxRestartMode2);
			this.comboBoxRestartMode1.Location = new Point(512, 320);
			this.comboBoxRestartMode1.Size = new Size(160, 20);
			this.Controls.Add(this.comboBoxRestartMode1);
			this.comboBoxRestartMode0.Location = new Point(512, 344);
			this.comboBoxRestartMode0.Size = new Size(160, 20);
			this.Controls.Add(this.comboBoxRestartMode0);
			this.timeForChange.Location = new Point(512, 368);
			this.timeForChange.Size = new Size(160, 20);
			this.Controls.Add(this.timeForChange);
			for (int i = 0; i < 7; i++)
			{
				((GraphicControls.Controls.ComboBoxes.ComboBoxFlat.ComboBox)this.hashRestartModesByIndex(i)).Items.Add("0", 0);
				((GraphicControls.Controls.ComboBoxes.ComboBoxFlat.ComboBox)this.hashRestartModesByIndex(i)).Items.Add("1", 1);
			}
			this.buttonSetServerTime.Click += new EventHandler(buttonSetServerTime_Click);
			this.btnEditServerList.Click += new EventHandler(btnEditServerList_Click);
			this.ButtonActivateSensorBackup.Click += new EventHandler(ButtonActivateSensorBackup_Click);
			this.Name = "systemSetup";
			this.Size = new Size(824, 560);
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Indexes 0 to 5 map to their own day's combo; any other value, including negatives,
		/// returns the day-6 combo.
		/// </summary>
		private Control hashRestartModesByIndex(int _day)
		{
			switch (_day)
			{
				case 0: return this.comboBoxRestartMode0;
				case 1: return this.comboBoxRestartMode1;
				case 2: return this.comboBoxRestartMode2;
				case 3: return this.comboBoxRestartMode3;
				case 4: return this.comboBoxRestartMode4;
				case 5: return this.comboBoxRestartMode5;
				default: return this.comboBoxRestartMode6;
			}
		}

		/// <summary>
		/// Hours, minutes and seconds of the video-loss alarm's working time.
		/// </summary>
		private void FillVLATimeCombobox()
		{
			// Each item's tag is its number, so SelectTag can choose an entry straight from a
			// stored hour, minute or second. The text is zero-padded, for example "05".
			for (int i = 0; i < 24; i++)
				this.comboBoxVLAHour.Items.Add(i.ToString("00"), i);
			for (int i = 0; i < 60; i++)
			{
				this.comboBoxVLAMinute.Items.Add(i.ToString("00"), i);
				this.comboBoxVLASecond.Items.Add(i.ToString("00"), i);
			}
		}

		/// <summary>
		/// The control and its working time only apply while the alarm is on.
		/// </summary>
		private void checkBoxVLAEnableAlarm_CheckedChanged(object sender, EventArgs e)
		{
			// Only the control and working-time lists follow the alarm check box; the sound check
			// box stays enabled either way.
			bool enable = this.checkBoxVLAEnableAlarm.Checked;
			this.comboBoxVLAEnableControl.Enabled = enable;
			this.comboBoxVLAHour.Enabled = enable;
			this.comboBoxVLAMinute.Enabled = enable;
			this.comboBoxVLASecond.Enabled = enable;
		}

		/// <summary>
		/// Offers the controls (outputs, one-based) the hardware page has enabled, and keeps the
		/// chosen one if it is still offered.
		/// </summary>
		private void OnFillVLAControlComboboxHandler(ArrayList _vctEnabledControl)
		{
			// The previous choice is read by its tag before the list is cleared. Entries are the
			// zero-based values shown and tagged one higher. Example: enabled {0, 2} gives items
			// "1" and "3"; a previous tag of 3 stays selected, but a previous tag of 2 is lost and
			// the selection clears to −1.
			int selected = SelectedTag(this.comboBoxVLAEnableControl, -1);
			this.comboBoxVLAEnableControl.Items.Clear();
			foreach (int control in _vctEnabledControl)
				this.comboBoxVLAEnableControl.Items.Add((control + 1).ToString(), control + 1);
			SelectTag(this.comboBoxVLAEnableControl, selected);
		}

		public void RequestFillVLAControlCombobox(ArrayList _vctEnabledControl)
		{
			// From another thread the refill is marshalled through Invoke, which also blocks the
			// caller until the page's thread has finished.
			if (this.InvokeRequired)
				this.Invoke(FillVLAControlComboboxHandler, new object[] { _vctEnabledControl });
			else
				FillVLAControlComboboxHandler(_vctEnabledControl);
		}

		private static int SelectedTag(GraphicControls.Controls.ComboBoxes.ComboBoxFlat.ComboBox _combo, int _default)
		{
			// No selection, or a tag that is not an int, yields the caller's default, for example
			// −1 for the video-loss control.
			if (_combo.SelectedItem == null || !(_combo.SelectedItem.Tag is int))
				return _default;
			return (int)_combo.SelectedItem.Tag;
		}

		private static void SelectTag(GraphicControls.Controls.ComboBoxes.ComboBoxFlat.ComboBox _combo, int _tag)
		{
			// Selects the first item whose int tag equals _tag. When none matches, the selection
			// is cleared instead of keeping a stale entry.
			for (int i = 0; i < _combo.Items.Count; i++)
			{
				if (_combo.Items[i].Tag is int && (int)_combo.Items[i].Tag == _tag)
				{
					_combo.SelectedIndex = i;
					return;
				}
			}
			_combo.SelectedIndex = -1;
		}

		private static void SelectText(GraphicControls.Controls.ComboBoxes.ComboBoxFlat.ComboBox _combo, string _text)
		{
			for (int i = 0; i < _combo.Items.Count; i++)
			{
				// Matches the item text exactly, case included; when nothing matches, the
				// selection is cleared.
				if (_combo.Items[i].ToString() == _text)
				{
					_combo.SelectedIndex = i;
					return;
				}
			}
			_combo.SelectedIndex = -1;
		}

		private static string SelectedText(GraphicControls.Controls.ComboBoxes.ComboBoxFlat.ComboBox _combo)
		{
			return (_combo.SelectedItem == null) ? string.Empty : _combo.SelectedItem.ToString();
		}

		#endregion

		#region Ports

		/// <summary>
		/// The serial ports of the recorder, offered for the PTZ watchdog and the JKC device.
		/// </summary>
		private void OnSetAllPort(string[] _ports)
		{
			// The selections are saved by text before both lists are cleared and refilled with the
			// same ports. A port that is no longer offered leaves its combo with no selection.
			string ptzPort = SelectedText(this.comboBoxPTZ_WatchdogPort);
			string jkcPort = SelectedText(this.comboBoxJKCPort);
			this.comboBoxPTZ_WatchdogPort.Items.Clear();
			this.comboBoxJKCPort.Items.Clear();
			foreach (string port in _ports)
			{
				this.comboBoxPTZ_WatchdogPort.Items.Add(port);
				this.comboBoxJKCPort.Items.Add(port);
			}
			SelectText(this.comboBoxPTZ_WatchdogPort, ptzPort);
			SelectText(this.comboBoxJKCPort, jkcPort);
		}

		public string[] GetPorts()
		{
			// The PTZ list serves as the master list; OnSetAllPort keeps the JKC list identical to
			// it.
			string[] ports = new string[this.comboBoxPTZ_WatchdogPort.Items.Count];
			for (int i = 0; i < ports.Length; i++)
				ports[i] = this.comboBoxPTZ_WatchdogPort.Items[i].ToString();
			return ports;
		}

		/// <summary>
		/// The I/O card's serial port becomes one of the ports offered.
		/// </summary>
		public void UpdateIOCardPortMT(string _port)
		{
			if (this.InvokeRequired)
			{
				// The string[] is wrapped in an object[] so Invoke passes it as AddPort's single
				// argument instead of spreading it as separate arguments.
				this.Invoke(new ThreadSetPortSetupSelegate(AddPort), new object[] { new string[] { _port } });
				return;
			}
			AddPort(new string[] { _port });
		}

		private void AddPort(string[] _ports)
		{
			// Known ports keep their order and new ones are appended at the end; ports already
			// present are skipped, so the lists never hold duplicates.
			ArrayList ports = new ArrayList(GetPorts());
			foreach (string port in _ports)
			{
				if (!ports.Contains(port))
					ports.Add(port);
			}
			OnSetAllPort((string[])ports.ToArray(typeof(string)));
		}

		public void SetPtzWatchdogSetup(PTZ_WatchdogSetup _setup)
		{
			// The port is added before it is selected, so a port the list did not hold yet can
			// still be chosen.
			AddPort(new string[] { _setup.portName });
			SelectText(this.comboBoxPTZ_WatchdogPort, _setup.portName);
			SelectTag(this.comboBoxPTZ_WatchdogPortSpeed, _setup.portSpeed);
			if (OnPTZPortChangedHandler != null)
				OnPTZPortChangedHandler(this, _setup.portName);
		}

		public PTZ_WatchdogSetup GetPtzWatchdogSetup()
		{
			// With nothing selected this yields an empty port name and speed 0.
			return new PTZ_WatchdogSetup(SelectedText(this.comboBoxPTZ_WatchdogPort), SelectedTag(this.comboBoxPTZ_WatchdogPortSpeed, 0));
		}

		public JKCSetup GetJkcSetup()
		{
			return new JKCSetup(SelectedText(this.comboBoxJKCPort), SelectedTag(this.comboBoxJKCPortSpeed, 0));
		}

		public IOCARD_MODEL IOCardModel
		{
			get { return this.ioCardModel; }
			set { this.ioCardModel = value; }
		}

		#endregion

		#region Settings

		public RestartSetup GetRestartSetup()
		{
			RestartSetup setup = new RestartSetup();
			for (int i = 0; i < 7; i++)
			{
				// Controls are looked up by name plus day index, so renaming a control breaks this
				// lookup. An hour box containing 25 at UTC+0 gives 90000 s, which
				// LocalSecondsToUtc wraps to 3600, i.e. 01:00.
				setup.DOWEnabled[i] = ((CheckBox)this.hashRestartDays["checkBoxDay" + i]).Checked;
				setup.DOWUtcRestartTime[i] = LocalSecondsToUtc(IntOf((Control)this.hashRestartHours["textBoxHour" + i]), IntOf((Control)this.hashRestartMinutes["textBoxMinute" + i]));
				setup.RestartMode[i] = SelectedTag((GraphicControls.Controls.ComboBoxes.ComboBoxFlat.ComboBox)this.hashRestartModes["comboBoxRestartMode" + i], 0);
			}
			setup.AutoLogon			= this.checkBoxAutoLogon.Checked;
			setup.UserName			= this.textBoxUserName.Text;
			setup.Password			= this.textBoxPassword.Text;
			setup.ConfirmPassword	= this.textBoxConfirmPassword.Text;
			return setup;
		}

		/// <summary>
		/// The daily synchronisation time, in UTC when _inUtc is set.
		/// </summary>
		public TimeSyncSetup GetTimeSyncSetup(bool _inUtc)
		{
			TimeSyncSetup setup = new TimeSyncSetup();
			setup.enable = this.checkBoxEnableTimeSynch.Checked;
			int hour = IntOf(this.textBoxIntegerTimeSyncHour);
			int minute = IntOf(this.textBoxIntegerTimeSyncMinute);
			// The local form is not wrapped: 06:15 gives 22500 seconds.
			setup.time = _inUtc ? LocalSecondsToUtc(hour, minute) : hour * 3600 + minute * 60;
			return setup;
		}

		public WatermarkSetup GetWatermarkSetup()
		{
			WatermarkSetup setup = new WatermarkSetup();
			setup.Enabled = this.checkBoxEnableWatermark.Checked;
			setup.Display = this.checkBoxDisplayWatermark.Checked;
			return setup;
		}

		public VideoLossAlarmSetup GetVideoLossAlarmSetup()
		{
			VideoLossAlarmSetup setup = new VideoLossAlarmSetup();
			setup.bIsEnableAlarm	= this.checkBoxVLAEnableAlarm.Checked;
			setup.bIsEnableSound	= this.checkBoxVLAEnableSound.Checked;
			// −1 means no control is selected, matching what LastLoadedOrSavedControl stores.
			setup.nControl			= SelectedTag(this.comboBoxVLAEnableControl, -1);
			setup.nHours			= SelectedTag(this.comboBoxVLAHour, 0);
			setup.nMinutes			= SelectedTag(this.comboBoxVLAMinute, 0);
			setup.nSeconds			= SelectedTag(this.comboBoxVLASecond, 0);
			return setup;
		}

		/// <summary>
		/// 0 = DD/MM/YYYY, 1 = MM/DD/YYYY, 2 = YYYY/MM/DD.
		/// </summary>
		public uint ClockDisplayDateFormat
		{
			// Math.Max turns "no selection" (−1) into 0, so an unselected combo reads as the first
			// format.
			get { return (uint)Math.Max(0, this.comboBoxClockDateFormat.SelectedIndex); }
			set { this.comboBoxClockDateFormat.SelectedIndex = (int)value; }
		}

		/// <summary>
		/// 0 = 12-hour clock, 1 = 24-hour clock.
		/// </summary>
		public uint ClockDisplayTimeFormat
		{
			get { return (uint)Math.Max(0, this.comboBoxClockTimeFormat.SelectedIndex); }
			set { this.comboBoxClockTimeFormat.SelectedIndex = (int)value; }
		}

		public void SetClockDisplayFormat(string _dateFormat, string _timeFormat)
		{
			this.timeForChange.StrDateFormat = _dateFormat;
			this.timeForChange.StrTimeFormat = _timeFormat;
		}

		/// <summary>
		/// Enabled flag per sensor, for the event backup sensor list.
		/// </summary>
		public bool[] Sensor
		{
			get { return this._sensor; }
			set
			{
				// A null array is still stored, but it is not passed on to build the sensor check
				// boxes.
				this._sensor = value;
				if (value != null)
					this.activateSensorBackup.CreateCheckBoxSensor(value);
			}
		}

		/// <summary>
		/// The time the user set for the recorder's clock, in UTC.
		/// </summary>
		public DateTime ServerTimeInUtc
		{
			get { return this.timeForChange.UTCInDateTime; }
		}

		public bool OnServerSide
		{
			get { return this.onServerSide; }
			set { this.onServerSide = value; }
		}

		public bool IsRemote
		{
			get { return this.isRemote; }
			set { this.isRemote = value; }
		}

		#endregion

		#region Actions

		private void buttonSetServerTime_Click(object sender, EventArgs e)
		{
			if (SystemSetupChanged != null)
				SystemSetupChanged(this, new ThreadSystemSetupEventArgs(SYSTEM_SETUP_ACTION.SET_TIME));
		}

		private void btnEditServerList_Click(object sender, EventArgs e)
		{
			// Subscribers are told the form's title before ShowDialog, which blocks until the
			// server list form is closed.
			if (OnSubWindowCreated != null)
				OnSubWindowCreated(this, this.serverListForm.Text);
			this.serverListForm.ShowDialog(this);
		}

		private void ButtonActivateSensorBackup_Click(object sender, EventArgs e)
		{
			// The flag is set before the form is shown, so it is already true while the form is
			// open.
			this.IsActivateSensorButtonClick = true;
			this.activateSensorBackup.ShowActivateSensorForm();
		}

		private void activateSensorBackup_OnActivateSensorBackupSaved(object sender, ArrayList _vctActvUsedSensor, string _strSetupPage)
		{
			if (OnActivateSensorBackupSavedResponse != null)
				OnActivateSensorBackupSavedResponse(this, _vctActvUsedSensor, _strSetupPage);
		}

		/// <summary>
		/// Closes the page's child windows, for example when another recorder becomes active.
		/// </summary>
		public void ResetChildForm()
		{
			// Closing is done by ResetChildFormHandler or whoever else subscribes to
			// ResetChildFormEvent; with no subscriber nothing happens.
			if (ResetChildFormEvent != null)
				ResetChildFormEvent(this, EventArgs.Empty);
		}

		private void ResetChildFormHandler(object sender, EventArgs e)
		{
			this.activateSensorBackup.Hide();
			this.serverListForm.Hide();
		}

		/// <summary>
		/// Closes the "system must restart" message if it is open.
		/// </summary>
		public void CloseSystemMustRestartMessageBox()
		{
			this.msgBox.Hide();
		}

		private void OnApplyVersionControlHandler(CSCOMPATIBLE_VERSION _version)
		{
			this.nCurrentVersion = _version;
		}

		/// <summary>
		/// Applies a setting the recorder sent, on the page's thread.
		/// </summary>
		private void SetSystemSetup(object sender, ThreadSystemSetupEventArgs e)
		{
			// Any action other than these three is ignored here. CLEAR_ALL_PORTS empties both port
			// lists and their selections.
			switch (e.action)
			{
				case SYSTEM_SETUP_ACTION.SET_PTZ_WATCHDOG:
					SetPtzWatchdogSetup((PTZ_WatchdogSetup)e.setup);
					break;
				case SYSTEM_SETUP_ACTION.ADD_PORT:
					AddPort((string[])e.setup);
					break;
				case SYSTEM_SETUP_ACTION.CLEAR_ALL_PORTS:
					OnSetAllPort(new string[0]);
					break;
			}
		}

		public void SetServerTypeInfo(bool _isRealDataCaptureVersion, bool _isLiteVersion, bool _isULVersion)
		{
			// Only records the variant flags.
			this.isRealDataCaptureVersion = _isRealDataCaptureVersion;
			this.isLiteVersion = _isLiteVersion;
			this.isULVersion = _isULVersion;
		}

		#endregion

		#region Load

		/// <summary>
		/// Shows the recorder's system settings and keeps them as the baseline.
		/// </summary>
		public void LoadSettings(CSSystemSetting _settings)
		{
			// Ports are loaded first, so the PTZ and JKC selections made further down can find
			// their port names.
			string[] ports = new string[_settings.portName.Length];
			for (int i = 0; i < ports.Length; i++)
				ports[i] = StringUtils.CopySbyteArrayToString(_settings.portName[i].text);
			OnSetAllPort(ports);

			// At most seven days are read, and fewer when the schedule array is shorter; days with
			// no entry keep what they showed before.
			for (int i = 0; i < 7 && i < _settings.restartSchedule.Length; i++)
			{
				int hour, minute;
				UtcSecondsToLocal(_settings.restartSchedule[i].time, out hour, out minute);
				((CheckBox)this.hashRestartDays["checkBoxDay" + i]).Checked = _settings.restartSchedule[i].enable;
				((Control)this.hashRestartHours["textBoxHour" + i]).Text = hour.ToString();
				((Control)this.hashRestartMinutes["textBoxMinute" + i]).Text = minute.ToString();
				SelectTag((GraphicControls.Controls.ComboBoxes.ComboBoxFlat.ComboBox)this.hashRestartModes["comboBoxRestartMode" + i], _settings.restartSchedule[i].mode);
			}
			this.checkBoxAutoLogon.Checked		= _settings.autoLogon;
			this.textBoxUserName.Text			= StringUtils.CopySbyteArrayToString(_settings.userName);
			this.textBoxPassword.Text			= StringUtils.CopySbyteArrayToString(_settings.userPassword);
			// The confirm box is filled with the loaded password, so the two match until the user
			// edits one of them.
			this.textBoxConfirmPassword.Text	= this.textBoxPassword.Text;

			int syncHour, syncMinute;
			UtcSecondsToLocal(_settings.synchTimeSchedule.time, out syncHour, out syncMinute);
			this.checkBoxEnableTimeSynch.Checked		= _settings.synchTimeSchedule.enable;
			this.textBoxIntegerTimeSyncHour.Text		= syncHour.ToString();
			this.textBoxIntegerTimeSyncMinute.Text		= syncMinute.ToString();

			this.checkBoxEnableWatermark.Checked	= _settings.wmEnable;
			this.checkBoxDisplayWatermark.Checked	= _settings.wmDisplay;

			SelectText(this.comboBoxPTZ_WatchdogPort, StringUtils.CopySbyteArrayToString(_settings.portPTZWDName));
			SelectTag(this.comboBoxPTZ_WatchdogPortSpeed, _settings.brPTZWD);
			SelectText(this.comboBoxJKCPort, StringUtils.CopySbyteArrayToString(_settings.portJKCName));
			SelectTag(this.comboBoxJKCPortSpeed, _settings.brJKC);

			this.checkBoxVLAEnableAlarm.Checked = _settings.videoLossAlarm.bEnableAlarm;
			this.checkBoxVLAEnableSound.Checked = _settings.videoLossAlarm.bEnableSound;
			SelectTag(this.comboBoxVLAEnableControl, _settings.videoLossAlarm.nControl);
			SelectTag(this.comboBoxVLAHour, _settings.videoLossAlarm.nHours);
			SelectTag(this.comboBoxVLAMinute, _settings.videoLossAlarm.nMinutes);
			SelectTag(this.comboBoxVLASecond, _settings.videoLossAlarm.nSeconds);

			this.ClockDisplayDateFormat = (uint)_settings.clockDisplayDateFormat;
			this.ClockDisplayTimeFormat = (uint)_settings.clockDisplayTimeFormat;

			this.LastLoadedOrSavedSettings = _settings;
			// The control from the settings is kept even when SelectTag found no matching entry in
			// the current list.
			this.LastLoadedOrSavedControl = _settings.videoLossAlarm.nControl;
			// Cleared last, after every control has been set from the loaded settings, so those
			// values form the unchanged baseline.
			this.HasChanged = false;
		}

		#endregion
	}
}
