/*
 * Represents one scheduled backup as a row in a ListView. It holds the schedule fields (rotation
 * type, repeat interval, weekday/monthday/month bit masks, last execution and creation times)
 * together with a dump session, and renders them into five sub-item columns: description, rotation
 * type, time window with recurrence, status and last execution time. All localized strings and
 * date/time formats come from the owning ScheduleBackupForm, which, like the dump session, must be
 * set before the constructor calls SetColumns. The RotationType, LastExecutionTimeUTC, Description
 * and DumpSession setters refresh the columns they affect. The interval and mask setters do not,
 * so callers must call SetColumns afterwards or set RotationType to show such changes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Resources;
using CSEnvironment;
using GraphicControls.Controls.PELBETRO_Specific.Dump_Form;

namespace GraphicControls.Controls.PELBETRO_Specific.Schedule_Backup
{
    public class ScheduleDumpSessionListViewItem : ListViewItem
    {
        private ScheduleBackupForm scheduleBackupForm;
        protected SCHEDULE_ROTATION_TYPE rotationType;
        /// <summary>
        /// Repeat interval shown in column 2 as "every N" weeks, months or years, depending on the
        /// rotation type.
        /// </summary>
        protected byte everyNthTime = 1;
        /// <summary>
        /// Bit i selects the globalized weekday at index i of the owning form.
        /// </summary>
        protected byte weekdayMask;
        /// <summary>
        /// Bit j selects day of month j + 1, so only bits 0 to 30 are read.
        /// </summary>
        protected uint monthdayMask;
        /// <summary>
        /// Bit i selects the globalized month at index i of the owning form.
        /// </summary>
        protected ushort monthMask;
        /// <summary>
        /// ENV_CONSTS.UTC_START_DATE doubles as the "never executed" marker, which
        /// SetLastExecTimeColumn shows as N/A.
        /// </summary>
        protected DateTime lastExecutionTimeUTC = ENV_CONSTS.UTC_START_DATE;
        protected DateTime createdTimeUTC = ENV_CONSTS.UTC_START_DATE;
        protected DumpSessionListViewItem dumpSession;


        // ==========================================================================
        public ScheduleDumpSessionListViewItem(ScheduleBackupForm _scheduleBackupForm,
                                               SCHEDULE_ROTATION_TYPE _rotationType,
                                               byte _everyNthTime,
                                               byte _weekdayMask,
                                               uint _monthdayMask,
                                               ushort _monthMask,
                                               DateTime _lastExecutionTimeUTC,
                                               DateTime _createdTimeUTC,
                                               DumpSessionListViewItem _dumpSession) :
            base(new string[] { "0", "1", "2", "3", "4" })
        {
            // The base call seeds five placeholder sub-items so SubItems[0] to SubItems[4] exist
            // for the column setters; SetColumns overwrites all of them at the end.
            scheduleBackupForm = _scheduleBackupForm;
            rotationType = _rotationType;
            everyNthTime = _everyNthTime;
            weekdayMask = _weekdayMask;
            monthdayMask = _monthdayMask;
            monthMask = _monthMask;
            lastExecutionTimeUTC = _lastExecutionTimeUTC;
            createdTimeUTC = _createdTimeUTC;
            dumpSession = _dumpSession;

            SetColumns();
        }

        public SCHEDULE_ROTATION_TYPE RotationType
        {
            get { return rotationType; }
            set
            {
                rotationType = value;
                // Column 2 also depends on the rotation type, because it picks both the format and
                // which masks are listed.
                SetRotationTypeColumn();
                SetTimeColumn();
            }
        }

        public byte EveryNthTime
        {
            get { return everyNthTime; }
            // Only stores the value; column 2 keeps its old text until SetColumns or a
            // RotationType or DumpSession assignment re-renders it.
            set { everyNthTime = value; }
        }

        public byte WeekdayMask
        {
            get { return weekdayMask; }
            set { weekdayMask = value; }
        }

        public uint MonthdayMask
        {
            get { return monthdayMask; }
            set { monthdayMask = value; }
        }

        public ushort MonthMask
        {
            get { return monthMask; }
            set { monthMask = value; }
        }

        public DateTime LastExecutionTimeUTC
        {
            get { return lastExecutionTimeUTC; }
            set
            {
                lastExecutionTimeUTC = value;
                SetLastExecTimeColumn();
            }
        }

        public int LastExecutionTimeUTCInSeconds
        {
            // Whole seconds since ENV_CONSTS.UTC_START_DATE, with the fraction cut off; e.g. a
            // time one day and 0.7 seconds after the start date gives 86400.
            get { return (int)(lastExecutionTimeUTC - ENV_CONSTS.UTC_START_DATE).TotalSeconds; }
        }

        public DateTime CreatedTimeUTC
        {
            get { return createdTimeUTC; }
            set { createdTimeUTC = value; }
        }

        public int CreatedTimeUTCInSeconds
        {
            get { return (int)(createdTimeUTC - ENV_CONSTS.UTC_START_DATE).TotalSeconds; }
        }

        public string Description
        {
            // The description lives on the dump session, so setting it here changes the shared
            // session object, not a copy held by this row.
            get { return dumpSession.Description; }
            set
            {
                dumpSession.Description = value;
                SetDescriptionColumn();
            }
        }

        public DumpSessionListViewItem DumpSession
        {
            get { return dumpSession; }
            set
            {
                // Only the columns built from the session are refreshed; the rotation-type and
                // last-execution columns do not read it.
                dumpSession = value;
                SetDescriptionColumn();
                SetTimeColumn();
                SetStatusColumn();
            }
        }
        // ==========================================================================
        public void ResetDateTime()
        {
            // Re-renders the two date-dependent columns, picking up any change in the form's
            // DateFormat or TimeFormat.
            SetTimeColumn();
            SetLastExecTimeColumn();
        }

        // ==========================================================================
        // private methods
        // ==========================================================================
        // sets the description column
        private void SetDescriptionColumn()
        {
            SubItems[0].Text = dumpSession.Description;
        }

        // sets the rotation type column
        private void SetRotationTypeColumn()
        {
            // The rotation type's integer value indexes the localized array, so that array's order
            // must match the enum.
            SubItems[1].Text = scheduleBackupForm.GetStringRotateTypes()[(int)rotationType];
        }

        // sets the time column
        private void SetTimeColumn()
        {
            // Seconds are dropped from the display, e.g. "HH:mm:ss" becomes "HH:mm"; the later
            // Trim removes the stray space left when DateFormat is empty.
            string timeFormat = scheduleBackupForm.TimeFormat.Replace(":ss", "");
            string dateTimeFormat = scheduleBackupForm.DateFormat + " " + timeFormat;
            dateTimeFormat = dateTimeFormat.Trim();

            uint temp;
            int j;
            int globNum;
            int i;

            uint monthMaskTemp;
            int monthNum;

            // ONCE shows a full date-time range; the recurring types show only clock times
            // followed by the recurrence description.
            switch (rotationType)
            {
                // once
                case SCHEDULE_ROTATION_TYPE.ONCE:
                    // Session start and end are seconds after ENV_CONSTS.UTC_START_DATE, converted
                    // to local time before formatting.
                    SubItems[2].Text = (ENV_CONSTS.UTC_START_DATE.AddSeconds(dumpSession.StartTimeInUTCSeconds).ToLocalTime().ToString(dateTimeFormat) +
                                        " - " + ENV_CONSTS.UTC_START_DATE.AddSeconds(dumpSession.EndTimeInUTCSeconds).ToLocalTime().ToString(dateTimeFormat));
                    break;
                // daily
                case SCHEDULE_ROTATION_TYPE.DAILY:
                    SubItems[2].Text = (ENV_CONSTS.UTC_START_DATE.AddSeconds(dumpSession.StartTimeInUTCSeconds).ToLocalTime().ToString(timeFormat) +
                                            " - " + ENV_CONSTS.UTC_START_DATE.AddSeconds(dumpSession.EndTimeInUTCSeconds).ToLocalTime().ToString(timeFormat) +
                                            " " + scheduleBackupForm.GetStringOn() + " ");

                    // Each set bit j is written as day j + 1 and then cleared, so temp reaching 0
                    // marks the last day (no trailing comma) and ends the loop early; e.g. mask
                    // 0b101 yields "1, 3".
                    temp = monthdayMask;
                    for (j = 0; j < 31; ++j)
                    {
                        if (temp == 0) break;
                        if ((temp & (1 << j)) != 0)
                        {
                            temp &= ~(uint)(1 << j);
                            SubItems[2].Text += (j + 1) + ((temp != 0) ? ", " : "");
                        }
                    }

                    // Appends the interval count between the form's localized "of every" and
                    // "months" strings.
                    SubItems[2].Text += " " +  scheduleBackupForm.GetStringOfEvery() + " " + everyNthTime.ToString() + " " + 
                                    scheduleBackupForm.GetStringMonths();
                    break;
                // weekly
                case SCHEDULE_ROTATION_TYPE.WEEKLY:
                    SubItems[2].Text = (ENV_CONSTS.UTC_START_DATE.AddSeconds(dumpSession.StartTimeInUTCSeconds).ToLocalTime().ToString(timeFormat) +
                                            " - " + ENV_CONSTS.UTC_START_DATE.AddSeconds(dumpSession.EndTimeInUTCSeconds).ToLocalTime().ToString(timeFormat) +
                                            " " + scheduleBackupForm.GetStringOn() + " ");

                    // Bit i maps to GetStringGlobalizedDays(i); set bits at or above
                    // GetNumberOfGlobalizedDays are never listed. E.g. mask 0x06 lists days 1 and
                    // 2 joined by ", ".
                    temp = WeekdayMask;
                    globNum = scheduleBackupForm.GetNumberOfGlobalizedDays();
                    for (i = 0; i < globNum; ++i)
                    {
                        if (temp == 0) break;
                        if ((temp & (1 << i)) != 0)
                        {
                            temp &= ~(uint)(1 << i);
                            SubItems[2].Text += scheduleBackupForm.GetStringGlobalizedDays(i) + ((temp != 0) ? ", " : "");
                        }
                    }

                    SubItems[2].Text += " " + scheduleBackupForm.GetStringOfEvery() + " " + everyNthTime.ToString() + " " +
                                    scheduleBackupForm.GetStringWeeks();
                    break;
                // monthly
                case SCHEDULE_ROTATION_TYPE.MONTHLY:
                    SubItems[2].Text = (ENV_CONSTS.UTC_START_DATE.AddSeconds(dumpSession.StartTimeInUTCSeconds).ToLocalTime().ToString(timeFormat) +
                                            " - " + ENV_CONSTS.UTC_START_DATE.AddSeconds(dumpSession.EndTimeInUTCSeconds).ToLocalTime().ToString(timeFormat) +
                                            " " + scheduleBackupForm.GetStringOn() + " ");

                    // Same day-of-month listing as DAILY, followed by the selected months.
                    temp = monthdayMask;
                    for (j = 0; j < 31; ++j)
                    {
                        if (temp == 0) break;
                        if ((temp & (1 << j)) != 0)
                        {
                            temp &= ~(uint)(1 << j);
                            SubItems[2].Text += (j + 1) + ((temp != 0) ? ", " : "");
                        }
                    }
                    SubItems[2].Text +=  " " + scheduleBackupForm.GetStringOf() + " ";

                    monthNum = scheduleBackupForm.GetNumberOfGlobalizedMonths();
                    // The ushort mask is widened to uint for the shared bit-clearing logic; only
                    // bits below GetNumberOfGlobalizedMonths are listed.
                    monthMaskTemp = MonthMask;
                    for (i = 0; i < monthNum; ++i)
                    {
                        if (monthMaskTemp == 0) break;
                        if ((monthMaskTemp & (1 << i)) != 0)
                        {
                            monthMaskTemp &= ~(uint)(1 << i);
                            SubItems[2].Text += scheduleBackupForm.GetStringGlobalizedMonths(i) + ((monthMaskTemp != 0) ? ", " : "");
                        }
                    }

                    // For monthly schedules the interval is counted in years.
                    SubItems[2].Text += " " + scheduleBackupForm.GetStringOfEvery() + " " + everyNthTime.ToString() + " " + 
                                    scheduleBackupForm.GetStringYears();
                    break;
                default:
                    // Any rotation type outside the four handled cases shows the localized N/A
                    // string.
                    SubItems[2].Text = scheduleBackupForm.GetStringNA();
                    return;
            }
        }

        // sets the status column
        private void SetStatusColumn()
        {
            // Text is always white; only the background colour encodes the status.
            SubItems[3].ForeColor = Color.White;

            switch (dumpSession.SessionStatus)
            {
                case DUMP_SESSION_STATUS.REQUESTED:
                    // The localized status array is indexed by position, not by enum value:
                    // REQUESTED 0, READY 1, PENDING 2, ACTIVE 3, STOPPED 4, CANCELED 5, FINISHED
                    // 6, so it needs at least seven entries.
                    SubItems[3].Text = scheduleBackupForm.GetStringSessionStatuses()[0];
                    SubItems[3].BackColor = Color.DarkGreen;
                    break;
                case DUMP_SESSION_STATUS.READY:
                    SubItems[3].Text = scheduleBackupForm.GetStringSessionStatuses()[1];
                    SubItems[3].BackColor = Color.DarkGreen;
                    break;
                case DUMP_SESSION_STATUS.ACTIVE:
                    // The "P" format multiplies by 100 and adds the culture's percent sign, e.g. a
                    // progress of 0.5 shows as 50.00 % in many cultures.
                    SubItems[3].Text = scheduleBackupForm.GetStringSessionStatuses()[3] + ": " + dumpSession.Progress.ToString("P");
                    SubItems[3].BackColor = Color.Orange;
                    break;
                case DUMP_SESSION_STATUS.PENDING:
                    SubItems[3].Text = scheduleBackupForm.GetStringSessionStatuses()[2];
                    SubItems[3].BackColor = Color.DarkBlue;
                    break;
                case DUMP_SESSION_STATUS.FINISHED:
                    SubItems[3].Text = scheduleBackupForm.GetStringSessionStatuses()[6];
                    SubItems[3].BackColor = Color.DarkGray;
                    break;
                case DUMP_SESSION_STATUS.STOPPED:
                    SubItems[3].Text = scheduleBackupForm.GetStringSessionStatuses()[4];
                    SubItems[3].BackColor = Color.DarkRed;
                    break;
                case DUMP_SESSION_STATUS.CANCELED:
                    SubItems[3].Text = scheduleBackupForm.GetStringSessionStatuses()[5];
                    SubItems[3].BackColor = Color.DarkRed;
                    break;
                default:
                    // An unknown status clears the text but leaves whatever background colour was
                    // set before.
                    SubItems[3].Text = "";
                    break;
            }
        }

        // sets the last execution time column
        private void SetLastExecTimeColumn()
        {
            // An exact match with the start date means the schedule has never run.
            if (lastExecutionTimeUTC == ENV_CONSTS.UTC_START_DATE)
            {
                SubItems[4].Text = scheduleBackupForm.GetStringNA();
                return;
            }

            string dateTimeFormat = scheduleBackupForm.DateFormat + " " + scheduleBackupForm.TimeFormat.Replace(":ss", "");
            dateTimeFormat = dateTimeFormat.Trim();

            // The stored UTC time is converted to local time and shown without seconds, like the
            // time column.
            SubItems[4].Text = lastExecutionTimeUTC.ToLocalTime().ToString(dateTimeFormat);
        }

        // sets all columns
        public void SetColumns()
        {
            // Each setter writes only its own sub-item, so the order does not matter, but all need
            // the form and dump session set.
            SetDescriptionColumn();
            SetRotationTypeColumn();
            SetTimeColumn();
            SetStatusColumn();
            SetLastExecTimeColumn();
        }

        public void UpdateSessionStatus(DUMP_SESSION_STATUS _status)
        {
            // A REQUESTED update is ignored while the session is ACTIVE, so a running backup's
            // orange progress display does not fall back to "requested".
            if (_status == DUMP_SESSION_STATUS.REQUESTED && DumpSession.SessionStatus == DUMP_SESSION_STATUS.ACTIVE)
                return;
            DumpSession.SessionStatus = _status;
            SetStatusColumn();
        }

        public void UpdateSessionProgress(float _progress)
        {
            // The new progress only appears in the text while the status is ACTIVE; other statuses
            // do not print it.
            DumpSession.Progress = _progress;
            SetStatusColumn();
        }
    }
}
