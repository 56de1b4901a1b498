/*
 * Builds and runs the dialog for one scheduled export job. The host fills it through the channel,
 * codec and culture setters and can hand it an existing job through ScheduleDumpSessionEdit. The
 * rotation combo decides which schedule fields can be edited. OK checks that at least one channel
 * is checked and that the end lies after the start. It then turns the controls into bit masks and
 * UTC seconds and writes them into the edited job or into a new one. Requests that need the host,
 * such as the codec list or a codec's settings, go out through ScheduleJobChanged.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

using CSEnvironment;
using GraphicControls.Controls.PELBETRO_Specific.Dump_Form;
using GraphicControls.Controls.PELBETRO_Specific.Parent;
using GraphicControls.Controls.PELBETRO_Specific.Globalization_Interface;

namespace GraphicControls.Controls.PELBETRO_Specific.Schedule_Backup
{
	/// <summary>
	/// The dialog of one scheduled export job: when it runs (once, every n days, on week days, on
	/// days of the month, in months), which part of the day it exports, the channels, the codec
	/// and the destination. OK builds ScheduleDumpSessionNew, or updates ScheduleDumpSessionEdit
	/// when the dialog was opened on a job.
	/// </summary>
	public class ScheduleJobDialog : ParentForm, GlobalizationInterface
	{
		#region Variables

		public event ThreadScheduleBackupEventDelegate ScheduleJobChanged;

		private ScheduleBackupForm scheduleBackupForm;
		private ScheduleDumpSessionListViewItem scheduleDumpSessionNew;
		private ScheduleDumpSessionListViewItem scheduleDumpSessionEdit;
		private CultureInfo cultureInfo = CultureInfo.InvariantCulture;
		/// <summary>
		/// All bits are set by default, so every channel can be listed until the host narrows the
		/// mask.
		/// </summary>
		private ulong searchEnableChannels = ulong.MaxValue;
		/// <summary>
		/// FillChannels also stops at 64, the width of the ulong channel masks.
		/// </summary>
		private int numberOfChannels = 16;
		private ArrayList channelNames = new ArrayList();
		private ArrayList vctEnabledChannel = new ArrayList();
		private string dateFormat = "d";
		private string timeFormat = "T";

		private ComboBox comboBoxRotation;
		private NumericUpDown numericEveryNth;
		/// <summary>
		/// Box i stands for (DayOfWeek)i, so index 0 is Sunday, and it maps to bit i of the weekday
		/// mask.
		/// </summary>
		private CheckBox[] checkBoxWeekdays = new CheckBox[7];
		private NumericUpDown numericMonthday;
		private ComboBox comboBoxMonth;
		private GraphicControls.Controls.Misc.DateTimePicker timeBegin;
		private GraphicControls.Controls.Misc.DateTimePicker timeEnd;
		private CheckedListBox checkedListBoxChannels;
		private ComboBox comboBoxCodec;
		private Button buttonConfigureCodec;
		internal DumpExportDestination dumpExportDestination;
		private Button buttonOK;
		private Button buttonCancel;

		#endregion

		#region Constructor

		public ScheduleJobDialog(ScheduleBackupForm _scheduleBackupForm)
		{
			scheduleBackupForm = _scheduleBackupForm;
			InitializeComponent();
		}

		/// <summary>
		/// Places every control at fixed pixel bounds and wires the handlers. The rotation items
		/// are added in the order ONCE, DAILY, WEEKLY, MONTHLY, YEARLY, and SelectedIndex casts
		/// DAILY to int, so each enum value must equal its position in that list. Ends with
		/// UpdateRotationControls so the enabled fields match the first selection.
		/// </summary>
		private void InitializeComponent()
		{
			this.comboBoxRotation = new ComboBox();
			this.numericEveryNth = new NumericUpDown();
			this.numericMonthday = new NumericUpDown();
			this.comboBoxMonth = new ComboBox();
			this.timeBegin = new GraphicControls.Controls.Misc.DateTimePicker();
			this.timeEnd = new GraphicControls.Controls.Misc.DateTimePicker();
			this.checkedListBoxChannels = new CheckedListBox();
			this.comboBoxCodec = new ComboBox();
			this.buttonConfigureCodec = new Button();
			this.dumpExportDestination = new DumpExportDestination();
			this.buttonOK = new Button();
			this.buttonCancel = new Button();
			this.SuspendLayout();

			this.comboBoxRotation.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboBoxRotation.Bounds = new Rectangle(10, 10, 130, 21);
			foreach (SCHEDULE_ROTATION_TYPE type in new SCHEDULE_ROTATION_TYPE[] { SCHEDULE_ROTATION_TYPE.ONCE, SCHEDULE_ROTATION_TYPE.DAILY,
				SCHEDULE_ROTATION_TYPE.WEEKLY, SCHEDULE_ROTATION_TYPE.MONTHLY, SCHEDULE_ROTATION_TYPE.YEARLY })
				this.comboBoxRotation.Items.Add(type);
			this.comboBoxRotation.SelectedIndex = (int)SCHEDULE_ROTATION_TYPE.DAILY;
			this.comboBoxRotation.SelectedIndexChanged += new EventHandler(comboBoxRotation_SelectedIndexChanged);

			this.numericEveryNth.Bounds = new Rectangle(150, 10, 50, 21);
			this.numericEveryNth.Minimum = 1;
			this.numericEveryNth.Maximum = 255;

			for (int i = 0; i < 7; i++)
			{
				this.checkBoxWeekdays[i] = new CheckBox();
				this.checkBoxWeekdays[i].Text = ((DayOfWeek)i).ToString().Substring(0, 3);
				this.checkBoxWeekdays[i].Bounds = new Rectangle(10 + i * 52, 40, 50, 20);
				this.Controls.Add(this.checkBoxWeekdays[i]);
			}

			this.numericMonthday.Bounds = new Rectangle(10, 66, 50, 21);
			this.numericMonthday.Minimum = 1;
			this.numericMonthday.Maximum = 31;
			this.comboBoxMonth.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboBoxMonth.Bounds = new Rectangle(70, 66, 130, 21);
			for (int m = 1; m <= 12; m++)
				this.comboBoxMonth.Items.Add(CultureInfo.InvariantCulture.DateTimeFormat.GetMonthName(m));
			this.comboBoxMonth.SelectedIndex = 0;

			this.timeBegin.Format = DateTimePickerFormat.Time;
			this.timeBegin.ShowUpDown = true;
			this.timeBegin.Bounds = new Rectangle(10, 96, 100, 21);
			this.timeBegin.Value = DateTime.Today;
			this.timeEnd.Format = DateTimePickerFormat.Time;
			this.timeEnd.ShowUpDown = true;
			this.timeEnd.Bounds = new Rectangle(120, 96, 100, 21);
			this.timeEnd.Value = DateTime.Today.AddHours(23).AddMinutes(59);

			this.checkedListBoxChannels.Bounds = new Rectangle(10, 126, 210, 150);
			this.checkedListBoxChannels.CheckOnClick = true;

			this.comboBoxCodec.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboBoxCodec.Bounds = new Rectangle(230, 96, 110, 21);
			this.buttonConfigureCodec.Text = "...";
			this.buttonConfigureCodec.Bounds = new Rectangle(344, 95, 26, 23);
			this.buttonConfigureCodec.Click += new EventHandler(buttonConfigureCodec_Click);

			this.dumpExportDestination.Bounds = new Rectangle(10, 282, 360, 40);
			// A job with no codec exports a clip folder (OK below), so "..." asks for one.
			this.dumpExportDestination.ExportFormat = EXPORT_FORMAT.I3DVR;

			this.buttonOK.Text = "OK";
			this.buttonOK.Bounds = new Rectangle(210, 330, 75, 24);
			this.buttonOK.Click += new EventHandler(buttonOK_Click);
			this.buttonCancel.Text = "Cancel";
			this.buttonCancel.Bounds = new Rectangle(295, 330, 75, 24);
			this.buttonCancel.DialogResult = DialogResult.Cancel;

			this.Controls.AddRange(new Control[] { comboBoxRotation, numericEveryNth, numericMonthday, comboBoxMonth, timeBegin, timeEnd,
				checkedListBoxChannels, comboBoxCodec, buttonConfigureCodec, dumpExportDestination, buttonOK, buttonCancel });
			this.AcceptButton = this.buttonOK;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new Size(380, 364);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Name = "ScheduleJobDialog";
			this.Text = "Schedule Job";
			this.ResumeLayout(false);
			UpdateRotationControls();
		}

		#endregion

		#region Properties

		public CultureInfo CurrentUICulture
		{
			get { return cultureInfo; }
			set
			{
				// Setting the culture passes it on to the export destination control at once.
				cultureInfo = value;
				ApplyCurrentUICulture();
			}
		}

		public void ApplyCurrentUICulture()
		{
			dumpExportDestination.CurrentUICulture = cultureInfo;
		}

		/// <summary>
		/// A bit per channel the user may export.
		/// </summary>
		public ulong SearchEnableChannels
		{
			get { return searchEnableChannels; }
			set { searchEnableChannels = value; }
		}

		public int NumberOfChannels
		{
			get { return numberOfChannels; }
			set
			{
				// Refills the channel list, which drops any checks made so far.
				numberOfChannels = value;
				FillChannels();
			}
		}

		public string DateFormat
		{
			get { return dateFormat; }
			set { dateFormat = value; }
		}

		public string TimeFormat
		{
			get { return timeFormat; }
			set { timeFormat = value; }
		}

		/// <summary>
		/// The job built by OK when the dialog was opened for a new job.
		/// </summary>
		public ScheduleDumpSessionListViewItem ScheduleDumpSessionNew
		{
			get { return scheduleDumpSessionNew; }
		}

		/// <summary>
		/// The job the dialog edits; setting it shows its values.
		/// </summary>
		public ScheduleDumpSessionListViewItem ScheduleDumpSessionEdit
		{
			get { return scheduleDumpSessionEdit; }
			set
			{
				// Set this after the lists are filled. ShowJob can check only channels already in
				// the list, and it picks the rotation item by value.
				scheduleDumpSessionEdit = value;
				if (value != null)
					ShowJob(value);
			}
		}

		#endregion

		#region Lists

		public void GetChannelNames(ArrayList _channelNames)
		{
			// Copies the names, so later changes to the caller's list do not show here. Null means
			// no names, which gives the default labels.
			channelNames = _channelNames == null ? new ArrayList() : new ArrayList(_channelNames);
			FillChannels();
		}

		/// <summary>
		/// The channels enabled on the recorder (a list of bools, one per channel).
		/// </summary>
		public void SetEnabledChannel(ArrayList _vctEnabledChannel)
		{
			// Stores the caller's list itself; null becomes an empty list, which treats every
			// channel as enabled.
			vctEnabledChannel = _vctEnabledChannel == null ? new ArrayList() : _vctEnabledChannel;
			FillChannels();
		}

		/// <summary>
		/// Fills the codec list; an empty list asks the recorder for its codecs.
		/// </summary>
		public void SetCodecList(ArrayList _codecList)
		{
			// Cleared first, so a null or empty list leaves the combo empty and sends
			// REQUEST_CODEC_LIST to the host.
			comboBoxCodec.Items.Clear();
			if (_codecList == null || _codecList.Count == 0)
			{
				RaiseScheduleJobChanged(new ThreadScheduleBackupEventArgs(SCHEDULE_BACKUP_ACTION.REQUEST_CODEC_LIST));
				return;
			}
			// Every item must be a CodecListItem, or the foreach cast throws InvalidCastException.
			foreach (CodecListItem codec in _codecList)
				comboBoxCodec.Items.Add(codec);
			if (comboBoxCodec.Items.Count > 0)
				comboBoxCodec.SelectedIndex = 0;
		}

		/// <summary>
		/// One line per channel the user may export and the recorder has enabled.
		/// </summary>
		private void FillChannels()
		{
			checkedListBoxChannels.Items.Clear();
			// A channel is listed only if its bit in SearchEnableChannels is set and the enabled
			// list does not mark it false; missing or non-bool entries count as enabled. With mask
			// 0b101 and 3 channels, indexes 0 and 2 are listed.
			for (int ch = 0; ch < numberOfChannels && ch < 64; ch++)
			{
				if ((searchEnableChannels & ((ulong)1 << ch)) == 0)
					continue;
				if (ch < vctEnabledChannel.Count && vctEnabledChannel[ch] is bool && !(bool)vctEnabledChannel[ch])
					continue;
				// Falls back to a 1-based label, so channel index 4 shows as "Channel 5".
				string name = ch < channelNames.Count && channelNames[ch] != null ? channelNames[ch].ToString() : "Channel " + (ch + 1).ToString();
				checkedListBoxChannels.Items.Add(new ChannelEntry(ch, name));
			}
		}

		/// <summary>
		/// Keeps the 0-based channel index behind the shown name, so the masks use the real channel
		/// even when some channels are missing from the list.
		/// </summary>
		private class ChannelEntry
		{
			internal int channel;
			private string name;

			internal ChannelEntry(int _channel, string _name)
			{
				channel = _channel;
				name = _name;
			}

			public override string ToString()
			{
				return name;
			}
		}

		#endregion

		#region Job

		private SCHEDULE_ROTATION_TYPE Rotation
		{
			// Unboxes the selected item, so the combo must always have a selection.
			get { return (SCHEDULE_ROTATION_TYPE)comboBoxRotation.SelectedItem; }
		}

		private void comboBoxRotation_SelectedIndexChanged(object sender, EventArgs e)
		{
			UpdateRotationControls();
		}

		/// <summary>
		/// Only the fields of the chosen rotation can be edited.
		/// </summary>
		private void UpdateRotationControls()
		{
			SCHEDULE_ROTATION_TYPE rotation = Rotation;
			// Every-n-days belongs to DAILY, the week days to WEEKLY, the day of the month to
			// MONTHLY and YEARLY, and the month to YEARLY alone; ONCE enables none of them.
			numericEveryNth.Enabled = rotation == SCHEDULE_ROTATION_TYPE.DAILY;
			foreach (CheckBox day in checkBoxWeekdays)
				day.Enabled = rotation == SCHEDULE_ROTATION_TYPE.WEEKLY;
			numericMonthday.Enabled = rotation == SCHEDULE_ROTATION_TYPE.MONTHLY || rotation == SCHEDULE_ROTATION_TYPE.YEARLY;
			comboBoxMonth.Enabled = rotation == SCHEDULE_ROTATION_TYPE.YEARLY;
		}

		private byte WeekdayMask
		{
			get
			{
				// Sets bit i for each checked box i; Monday and Friday give 2 + 32 = 34.
				byte mask = 0;
				for (int i = 0; i < 7; i++)
					if (checkBoxWeekdays[i].Checked)
						mask |= (byte)(1 << i);
				return mask;
			}
		}

		private ulong ChannelMask
		{
			get
			{
				// Sets one bit per checked channel index; channels 0 and 3 give 1 + 8 = 9.
				ulong mask = 0;
				foreach (ChannelEntry entry in checkedListBoxChannels.CheckedItems)
					mask |= (ulong)1 << entry.channel;
				return mask;
			}
		}

		/// <summary>
		/// The exported part of the day, as UTC seconds of today.
		/// </summary>
		private double TimeOfDayInUTCSeconds(DateTime _time)
		{
			// Keeps only the time of day. It is placed on today's local date, converted to UTC and
			// counted in seconds from ENV_CONSTS.UTC_START_DATE, so the stored value depends on
			// the day and the local offset when OK is pressed.
			return DateTime.Today.Add(_time.TimeOfDay).ToUniversalTime().Subtract(ENV_CONSTS.UTC_START_DATE).TotalSeconds;
		}

		private void ShowJob(ScheduleDumpSessionListViewItem _job)
		{
			comboBoxRotation.SelectedItem = _job.RotationType;
			// Clamped to at least 1, because the up-down's Minimum is 1 and setting a lower Value
			// throws.
			numericEveryNth.Value = Math.Max(1, (int)_job.EveryNthTime);
			for (int i = 0; i < 7; i++)
				checkBoxWeekdays[i].Checked = (_job.WeekdayMask & (1 << i)) != 0;
			// Shows only the lowest set day and the lowest set month, since the dialog edits one
			// of each; MonthdayMask 0b1000100 shows day 3.
			for (int d = 0; d < 31; d++)
				if ((_job.MonthdayMask & (1u << d)) != 0)
				{
					numericMonthday.Value = d + 1;
					break;
				}
			for (int m = 0; m < 12; m++)
				if ((_job.MonthMask & (1 << m)) != 0)
				{
					comboBoxMonth.SelectedIndex = m;
					break;
				}
			DumpSessionListViewItem session = _job.DumpSession;
			// Converts the stored UTC seconds back to a local time of day on today's date, the
			// reverse of TimeOfDayInUTCSeconds.
			timeBegin.Value = DateTime.Today.Add(ENV_CONSTS.UTC_START_DATE.AddSeconds(session.StartTimeInUTCSeconds).ToLocalTime().TimeOfDay);
			timeEnd.Value = DateTime.Today.Add(ENV_CONSTS.UTC_START_DATE.AddSeconds(session.EndTimeInUTCSeconds).ToLocalTime().TimeOfDay);
			// Checks each listed channel whose bit is set in the job's mask; channels that are not
			// in the list cannot be shown.
			for (int i = 0; i < checkedListBoxChannels.Items.Count; i++)
				checkedListBoxChannels.SetItemChecked(i, (session.ChannelMask & ((ulong)1 << ((ChannelEntry)checkedListBoxChannels.Items[i]).channel)) != 0);
		}

		private void buttonOK_Click(object sender, EventArgs e)
		{
			// An end equal to the start is refused as well, so the exported span never crosses
			// midnight.
			if (ChannelMask == 0 || timeEnd.Value.TimeOfDay <= timeBegin.Value.TimeOfDay)
			{
				MessageBox.Show(this, "Choose the channels and a time span.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}
			CodecListItem codec = comboBoxCodec.SelectedItem as CodecListItem;
			// With no codec selected the handler is 0, and a new job then gets the non-AVI export
			// format below.
			uint fccHandler = codec == null ? 0 : codec.FccHandler;
			// Day 1..31 becomes a single bit, so day 5 gives 1 << 4 = 16. The month works the same
			// way: index 2, the third month, gives 4.
			uint monthday = 1u << ((int)numericMonthday.Value - 1);
			ushort month = (ushort)(1 << comboBoxMonth.SelectedIndex);

			// An edited job keeps its own export format; only a new job derives the format from
			// the codec.
			if (scheduleDumpSessionEdit != null)
			{
				scheduleDumpSessionEdit.RotationType = Rotation;
				scheduleDumpSessionEdit.EveryNthTime = (byte)numericEveryNth.Value;
				scheduleDumpSessionEdit.WeekdayMask = WeekdayMask;
				scheduleDumpSessionEdit.MonthdayMask = monthday;
				scheduleDumpSessionEdit.MonthMask = month;
				DumpSessionListViewItem session = scheduleDumpSessionEdit.DumpSession;
				session.ChannelMask = ChannelMask;
				session.StartTimeInUTCSeconds = TimeOfDayInUTCSeconds(timeBegin.Value);
				session.EndTimeInUTCSeconds = TimeOfDayInUTCSeconds(timeEnd.Value);
				session.ExportDestination = dumpExportDestination.ExportDestination;
				session.DestinationName = dumpExportDestination.DestinationName;
				session.NumberOfCopies = dumpExportDestination.NumberOfCopies;
				session.FccHandler = fccHandler;
				// Assigns the changed session back through the job's DumpSession setter.
				scheduleDumpSessionEdit.DumpSession = session;
			}
			else
			{
				DumpSessionListViewItem session = new DumpSessionListViewItem(null, -1, string.Empty, false, false,
					string.Empty, ChannelMask, dumpExportDestination.DestinationName, dumpExportDestination.NumberOfCopies,
					fccHandler != 0 ? EXPORT_FORMAT.AVI : EXPORT_FORMAT.I3DVR, dumpExportDestination.ExportDestination, fccHandler,
					TimeOfDayInUTCSeconds(timeBegin.Value), TimeOfDayInUTCSeconds(timeEnd.Value), DUMP_SESSION_STATUS.NONE);
				// The job's two date arguments are ENV_CONSTS.UTC_START_DATE and the current UTC
				// time.
				scheduleDumpSessionNew = new ScheduleDumpSessionListViewItem(scheduleBackupForm, Rotation, (byte)numericEveryNth.Value,
					WeekdayMask, monthday, month, ENV_CONSTS.UTC_START_DATE, DateTime.UtcNow, session);
			}
			this.DialogResult = DialogResult.OK;
			this.Close();
		}

		/// <summary>
		/// Opens the chosen codec's own settings, when it has some.
		/// </summary>
		private void buttonConfigureCodec_Click(object sender, EventArgs e)
		{
			CodecListItem codec = comboBoxCodec.SelectedItem as CodecListItem;
			if (codec == null || !codec.SupportConfigure)
				return;
			// Sends the codec's data together with this dialog's window handle to the host.
			RaiseScheduleJobChanged(new ThreadScheduleBackupEventArgs(SCHEDULE_BACKUP_ACTION.CONFIGURE_CODEC, codec.Name,
				codec.FccHandler, codec.SupportConfigure, this.Handle));
		}

		private void RaiseScheduleJobChanged(ThreadScheduleBackupEventArgs e)
		{
			if (ScheduleJobChanged != null)
				ScheduleJobChanged(this, e);
		}

		/// <summary>
		/// Closes the dialog and the windows it opened.
		/// </summary>
		public void CloseAll()
		{
			// Destroys the export destination's sub-windows first, then closes as Cancel would.
			dumpExportDestination.DestroyAllSubWindow();
			this.DialogResult = DialogResult.Cancel;
			this.Close();
		}

		#endregion
	}
}
