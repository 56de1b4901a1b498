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
using GraphicControls.Controls.Misc;

#endregion using

namespace GraphicControls.Controls.PELBETRO_Specific.Schedule
{
	/// <summary>
	/// Setup page. The recorder's settings (the CPPWrapper settings object) are shown with
	/// LoadSettings; the main window reads the controls back for Save.
	/// </summary>
	public class ScheduleSetup : SetupPage
	{
		#region Events

		public delegate void SubWindowCreatedDelegate(object sender, string strTitle);

		/// <summary>
		/// Raised when the page opens a dialog, so the main window can manage it.
		/// </summary>
		public event SubWindowCreatedDelegate OnSubWindowCreated;

		#endregion

		#region Schedule

		private Schedule schedule;
		private System.Windows.Forms.ComboBox comboBoxChannel;
		private System.Windows.Forms.Button buttonAddDay;

		/// <summary>
		/// The record types the selected time is set to, in the colours the grid shows them in:
		/// continuous, sensor and motion (the record type bits 1, 2 and 4 of the grid's cells).
		/// </summary>
		private System.Windows.Forms.CheckBox[] checkBoxRecordTypes;
		private static readonly int[] RECORD_TYPES = { 1, 2, 4 };

		/// <summary>
		/// The recorder keeps one schedule per channel slot.
		/// </summary>
		private const int NUMBER_OF_SCHEDULES = 64;

		/// <summary>
		/// The time zone the schedule's days are shown in.
		/// </summary>
		public TimeZoneExtended TimeZone
		{
			get { return this.schedule.TimeZone; }
			set { this.schedule.TimeZone = value; }
		}

		public void SetClockDisplayFormat(string _dateFormat, string _timeFormat)
		{
			this.schedule.DateFormat = _dateFormat;
			this.schedule.TimeFormat = _timeFormat;
		}

		/// <summary>
		/// Offers one entry per channel the recorder supports.
		/// </summary>
		public void SetSupportedChannels(int _numberOfChannels)
		{
			int selected = this.comboBoxChannel.SelectedIndex;
			this.comboBoxChannel.Items.Clear();
			for (int i = 0; i < _numberOfChannels && i < NUMBER_OF_SCHEDULES; i++)
				this.comboBoxChannel.Items.Add((i + 1).ToString());
			if (selected >= 0 && selected < this.comboBoxChannel.Items.Count)
				this.comboBoxChannel.SelectedIndex = selected;
		}

		private void comboBoxChannel_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (this.comboBoxChannel.SelectedIndex >= 0)
				this.schedule.ActiveChannel = this.comboBoxChannel.SelectedIndex;
		}

		/// <summary>
		/// The record type boxes show the types of the selected time, and are offered while some
		/// time is selected.
		/// </summary>
		private void schedule_ScheduleChanged(object sender, ThreadScheduleEventArgs e)
		{
			foreach (System.Windows.Forms.CheckBox checkBox in this.checkBoxRecordTypes)
			{
				checkBox.Enabled = e.HasSelectedCells;
				checkBox.Checked = (e.RecordTypeMask & (int)checkBox.Tag) != 0;
			}
		}

		/// <summary>
		/// The selected time takes the record types ticked: continuous recording, or recording on
		/// sensor and/or motion, not both. While the clicked box's kind keeps a tick, the other
		/// kind's boxes are unticked, also when the box is unticked (time over ranges of both
		/// kinds shows both ticked).
		/// </summary>
		private void checkBoxRecordType_Click(object sender, EventArgs e)
		{
			int mask = 0;
			bool clickedContinuous = (int)((System.Windows.Forms.CheckBox)sender).Tag == 1;
			bool clickedKindTicked = false;
			foreach (System.Windows.Forms.CheckBox checkBox in this.checkBoxRecordTypes)
				clickedKindTicked |= checkBox.Checked && ((int)checkBox.Tag == 1) == clickedContinuous;
			foreach (System.Windows.Forms.CheckBox checkBox in this.checkBoxRecordTypes)
			{
				if (checkBox != sender && clickedKindTicked && ((int)checkBox.Tag == 1 || clickedContinuous))
					checkBox.Checked = false;
				if (checkBox.Checked)
					mask |= (int)checkBox.Tag;
			}
			this.schedule.SetSelectedRecordTypeMask(mask);
		}

		/// <summary>
		/// Opens the dialog that adds a special day to the shown channel's schedule.
		/// </summary>
		private void buttonAddDay_Click(object sender, EventArgs e)
		{
			using (AddCustomSchedule dialog = new AddCustomSchedule(this.schedule))
			{
				if (OnSubWindowCreated != null)
					OnSubWindowCreated(this, dialog.Text);
				dialog.ShowDialog(this);
			}
		}

		#endregion

		#region Start/End

		public ScheduleSetup()
		{
			InitializeComponent();
			SetSupportedChannels(NUMBER_OF_SCHEDULES);
			this.lastSettings = new SetupPageLastSettings(this);
			this.lastSettings.HookParentControlsChangedEvent();
		}

		private void InitializeComponent()
		{
			this.SuspendLayout();
			this.comboBoxChannel = new System.Windows.Forms.ComboBox();
			this.comboBoxChannel.Name = "comboBoxChannel";
			this.comboBoxChannel.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboBoxChannel.Location = new Point(8, 8);
			this.comboBoxChannel.Size = new Size(160, 20);
			this.comboBoxChannel.SelectedIndexChanged += new EventHandler(comboBoxChannel_SelectedIndexChanged);

			this.schedule = new Schedule();
			this.schedule.Name = "schedule";
			this.schedule.Location = new Point(8, 36);
			this.schedule.Size = new Size(808, 516);
			this.schedule.ScheduleChanged += new ThreadScheduleEventDelegate(schedule_ScheduleChanged);

			Color[] colors = { Resources.RESOURCES.COLOR_CONSTANTS.CONTINUOUS_RECORDING_COLOR, Resources.RESOURCES.COLOR_CONSTANTS.SENSOR_RECORDING_COLOR, Resources.RESOURCES.COLOR_CONSTANTS.MOTION_RECORDING_COLOR };
			this.checkBoxRecordTypes = new System.Windows.Forms.CheckBox[RECORD_TYPES.Length];
			for (int i = 0; i < RECORD_TYPES.Length; i++)
			{
				this.checkBoxRecordTypes[i] = new System.Windows.Forms.CheckBox();
				this.checkBoxRecordTypes[i].Name = "checkBoxRecordType" + RECORD_TYPES[i];
				this.checkBoxRecordTypes[i].Tag = RECORD_TYPES[i];
				this.checkBoxRecordTypes[i].BackColor = colors[i];
				this.checkBoxRecordTypes[i].Location = new Point(184 + 96 * i, 8);
				this.checkBoxRecordTypes[i].Size = new Size(88, 20);
				this.checkBoxRecordTypes[i].Enabled = false;
				this.checkBoxRecordTypes[i].Click += new EventHandler(checkBoxRecordType_Click);
			}

			this.buttonAddDay = new System.Windows.Forms.Button();
			this.buttonAddDay.Name = "buttonAddDay";
			this.buttonAddDay.Location = new Point(696, 8);
			this.buttonAddDay.Size = new Size(120, 24);
			this.buttonAddDay.Click += new EventHandler(buttonAddDay_Click);

			this.Controls.Add(this.comboBoxChannel);
			this.Controls.AddRange(this.checkBoxRecordTypes);
			this.Controls.Add(this.buttonAddDay);
			this.Controls.Add(this.schedule);
			this.Name = "scheduleSetup";
			this.Size = new Size(824, 560);
			this.ResumeLayout(false);
		}

		#endregion

		#region Load/Save

		/// <summary>
		/// Shows the recorder's record schedules (one per channel) in the grid and keeps them as
		/// the baseline.
		/// </summary>
		public void LoadSettings(CSRecordSchedule _settings)
		{
			ArrayList channels = new ArrayList(_settings.adrs.Length);
			foreach (CSAllDayRecordSchedule channel in _settings.adrs)
			{
				ArrayList days = new ArrayList();
				if (channel.drs != null)
				{
					foreach (CSDayRecordSchedule day in channel.drs)
					{
						DayScheduleIntervals dsi = new DayScheduleIntervals();
						dsi.Name			= StringUtils.CopySbyteArrayToString(day.name);
						dsi.Time			= day.time;
						dsi.RotationType	= (RECORD_ROTATION_TYPE)day.rotationType;
						dsi.Intervals		= new ArrayList();
						if (day.ti != null)
						{
							foreach (CSTimeInterval ti in day.ti)
							{
								ScheduleTimeInterval sti = new ScheduleTimeInterval();
								sti.Begin		= ti.begin;
								sti.End			= ti.end;
								sti.RecordType	= ti.type;
								dsi.Intervals.Add(sti);
							}
						}
						days.Add(dsi);
					}
				}
				channels.Add(days);
			}
			this.schedule.CleanRecordSchedules();
			this.schedule.SetRecordSchedule(channels);

			this.LastLoadedOrSavedSettings = _settings;
			this.HasChanged = false;
		}

		/// <summary>
		/// The schedules as the grid holds them, in the form the recorder takes.
		/// </summary>
		public CSRecordSchedule GetSettings()
		{
			ArrayList channels = this.schedule.GetRecordSchedule();
			CSRecordSchedule settings = new CSRecordSchedule();
			settings.Init(channels.Count);
			for (int c = 0; c < channels.Count; c++)
			{
				ArrayList days = (ArrayList)channels[c];
				settings.Init(c, days.Count);
				for (int d = 0; d < days.Count; d++)
				{
					DayScheduleIntervals dsi = (DayScheduleIntervals)days[d];
					int count = (dsi.Intervals == null) ? 0 : dsi.Intervals.Count;
					settings.Init(c, d, count);
					CSDayRecordSchedule day = settings.adrs[c].drs[d];
					StringUtils.CopyStringToSbyteArray(dsi.Name, day.name);
					day.time = dsi.Time;
					day.rotationType = (int)dsi.RotationType;
					for (int i = 0; i < count; i++)
					{
						ScheduleTimeInterval sti = (ScheduleTimeInterval)dsi.Intervals[i];
						day.ti[i].id = i;
						day.ti[i].time = dsi.Time;
						day.ti[i].begin = sti.Begin;
						day.ti[i].end = sti.End;
						day.ti[i].type = sti.RecordType;
					}
				}
			}
			return settings;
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
