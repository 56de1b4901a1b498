/*
 * A composite control pairing a date picker and a time picker whose combined local value is
 * converted to and from UTC through a TimeZoneExtended. Extra state tells the two passes of the
 * hour repeated when daylight saving ends apart. Both pickers raise timePicker_ValueChanged, which
 * skips the hour missing when daylight saving starts and tracks which pass of the repeated hour
 * the value is in. It then keeps the value strictly between the optional MinValue and MaxValue
 * controls and raises ValueChanged. The UTCInDateTime setter writes both pickers with checking
 * turned off, then runs the handler once itself.
 */
using System;
using System.Globalization;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Windows.Forms.Design;
using GraphicControls.Controls.PELBETRO_Specific.Parent;

namespace GraphicControls.Controls.Misc
{

    [Designer(typeof(DateTimePickerExtended.Designer))]
    [ToolboxItem(true)]
	public class DateTimePickerExtended : ParentUserControl
	{
        /// <summary>
        /// A plain delegate field rather than an event, so assigning it replaces any handler set
        /// before. It is invoked at the end of each handler run that is not suppressed.
        /// </summary>
        public EventHandler ValueChanged;
		#region Enums
		
		/// <summary>
		/// BEFORE_DAY_LIGHT_CHANGE marks the first pass of the repeated hour, which UTCInDateTime
		/// treats as daylight time. AFTER_DAY_LIGHT_CHANGE marks the second pass, and NO_DAY_LIGHT
		/// means outside that hour.
		/// </summary>
		public enum DAY_LIGHT_STATE
		{
			NO_DAY_LIGHT = 0,
			BEFORE_DAY_LIGHT_CHANGE = 1,
			AFTER_DAY_LIGHT_CHANGE = 2
		}
		#endregion
		#region Fields
		private System.ComponentModel.Container components;
		
		private DateTimePicker timePicker;
		private DateTimePicker datePicker;
		
		private int dayLighMask = (int)DAY_LIGHT_STATE.NO_DAY_LIGHT;
		internal TimeZoneExtended timeZone = new TimeZoneExtended();
        /// <summary>
        /// The time picker's value at the end of the previous handler run; comparing it with the
        /// current value tells whether the time moved up or down.
        /// </summary>
        private DateTime oldValue = CSEnvironment.ENV_CONSTS.UTC_START_DATE;

		private DateTimePickerExtended maxValue = null;
		private DateTimePickerExtended minValue = null;
		/// <summary>
		/// False only while the UTCInDateTime setter writes the two pickers, so their ValueChanged
		/// events do not run the checks on a half-updated date and time.
		/// </summary>
		private bool checkMaxMinCondition = true;
		#endregion
		/// <summary>
		/// Constructor.
		/// </summary>
		public DateTimePickerExtended()
		{
			InitializeComponent();
			datePicker.Value = DateTime.Now;
			timePicker.Value = DateTime.Now;
			// Running the handler once sets the daylight state and oldValue for the starting
			// value.
			timePicker_ValueChanged(this, System.EventArgs.Empty);
		}


		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null)) components.Dispose();
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			timePicker = new DateTimePicker();
			datePicker = new DateTimePicker();
			SuspendLayout();
			timePicker.CalendarForeColor = System.Drawing.SystemColors.ActiveCaption;
			timePicker.CustomFormat = "hh:mm:ss tt";
			timePicker.Format = DateTimePickerFormat.Custom;
			timePicker.Location = new System.Drawing.Point(89, 0);
			timePicker.Name = "timePicker";
			timePicker.ShowUpDown = true;
			timePicker.Size = new System.Drawing.Size(88, 20);
			timePicker.TabIndex = 0;

			timePicker.ValueChanged += new System.EventHandler(timePicker_ValueChanged);
			
			
			datePicker.CustomFormat = "";
			datePicker.Format = DateTimePickerFormat.Custom;
			datePicker.Location = new System.Drawing.Point(0, 0);
			datePicker.Name = "datePicker";
			datePicker.Size = new System.Drawing.Size(88, 20);
			datePicker.TabIndex = 0;
			
			datePicker.ValueChanged += new System.EventHandler(timePicker_ValueChanged);

			Controls.Add(timePicker);
			Controls.Add(datePicker);

			Name = "DateTimePickerExtended";
			Size = new System.Drawing.Size(179, 22);

			ResumeLayout(false);
		}
	
		#region Properties
		#region StrDateFormat
		public string StrDateFormat
		{
			get
			{
				return datePicker.CustomFormat;
			}
			set
			{
				string oldValue = datePicker.CustomFormat;
				// A format the date picker rejects leaves the previous one in place.
				try
				{
					datePicker.CustomFormat = value;
				}
				catch
				{
					datePicker.CustomFormat = oldValue;
				}
			}
		}
		#endregion
		#region StrTimeFormat
		public string StrTimeFormat
		{
			get
			{
				return timePicker.CustomFormat;
			}
			set
			{
				string oldValue = timePicker.CustomFormat;
				// Same recovery as the date format: a rejected time format keeps the previous one.
				try
				{
					timePicker.CustomFormat = value;
				}
				catch
				{
					timePicker.CustomFormat = oldValue;
				}
			}
		}
		#endregion
		#region TimeZoneExtended
		[DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden),
		        Browsable(false)]
		public TimeZoneExtended TimeZone
		{
			get
			{
				return timeZone;
			}
			set
			{
				timeZone = value;
			}
		}
		#endregion

		#region MaxValue
		/// <summary>
		/// Another picker whose local time is an exclusive upper bound: reaching or passing it
		/// resets this value to one second before it.
		/// </summary>
		public DateTimePickerExtended MaxValue
		{
			get
			{
				return this.maxValue;
			}
			set
			{
				this.maxValue = value;
			}
		}
		#endregion

		#region MinValue
		/// <summary>
		/// Exclusive lower bound, mirrored: reaching it or going below it moves this value to one
		/// second after it.
		/// </summary>
		public DateTimePickerExtended MinValue
		{
			get
			{
				return this.minValue;
			}
			set
			{
				this.minValue = value;
			}
		}
		#endregion

		#region DayLightMask
		public int DayLightMask
		{
			set
			{
				// Values outside 0 to 2 are ignored without error.
				if (value < (int)DAY_LIGHT_STATE.NO_DAY_LIGHT ||
					value > (int)DAY_LIGHT_STATE.AFTER_DAY_LIGHT_CHANGE) return;

				dayLighMask = value;
				// Making oldValue the current time lets the handler rerun with no apparent up or
				// down movement.
				oldValue = timePicker.Value;
				timePicker_ValueChanged(null, EventArgs.Empty);
			}
			get
			{
				return dayLighMask;
			}
		}
		#endregion
		#region LocalTime
		public DateTime LocalTime
		{
			get
			{
				DateTime date = datePicker.Value;
				// Date parts come from the date picker and the time of day, to whole seconds, from
				// the time picker, so milliseconds are dropped.
				return new DateTime(date.Year,
									datePicker.Value.Month,
									datePicker.Value.Day,
									timePicker.Value.Hour,
									timePicker.Value.Minute,
									timePicker.Value.Second);
			}
		}
		#endregion
		#region UTCInDateTime
		public DateTime UTCInDateTime
		{
			get
			{
                DateTime now = LocalTime;
				// In the repeated hour the clock reading alone is ambiguous, so the BEFORE state
				// forces daylight time; in any other state the time zone decides.
				bool isDaylightSavingTime = DayLightMask == (int)DAY_LIGHT_STATE.BEFORE_DAY_LIGHT_CHANGE || timeZone.IsDaylightSavingTime(now);

				return timeZone.ToUniversalTime(now, isDaylightSavingTime);
			}
			set
			{
				bool isDaylightSavingTime = false;
				// The conversion also reports, through the ref argument, whether the local result
				// falls in daylight time.
				DateTime convertedTime = timeZone.ToLocalTimeWithDLTime(value, ref isDaylightSavingTime);

				checkMaxMinCondition = false;

				datePicker.Value = convertedTime;
				timePicker.Value = convertedTime;

				checkMaxMinCondition = true;

				timePicker_ValueChanged(this, EventArgs.Empty);

				// The state is rewritten only if the handler left the value inside the repeated
				// hour. The DayLightMask setter then reruns the handler with the chosen pass.
				if (DayLightMask > (int)DAY_LIGHT_STATE.NO_DAY_LIGHT)
				{
					if (isDaylightSavingTime)
					{
						DayLightMask = (int)DAY_LIGHT_STATE.BEFORE_DAY_LIGHT_CHANGE;
					}
					else
					{
						DayLightMask = (int)DAY_LIGHT_STATE.AFTER_DAY_LIGHT_CHANGE;
					}
				}
			}
		}
		#endregion
		#region UTCInDouble
		public double UTCInDouble
		{
			get
			{
				// Seconds since UTC_START_DATE; times before it give negative values.
				return UTCInDateTime.Subtract(CSEnvironment.ENV_CONSTS.UTC_START_DATE).TotalSeconds;
			}
			set
			{
                DateTime initialUTCDate = CSEnvironment.ENV_CONSTS.UTC_START_DATE;
                UTCInDateTime = initialUTCDate.AddSeconds(value);
			}
		}
		#endregion
		#region ShowDateTime
		public bool ShowDateTime
		{
			set
			{
				// Shown: date at x 0, time at x 89, width 179. Hidden: only the time picker, moved
				// to x 0, width 90.
				if (value)
				{
					datePicker.Visible = true;

					timePicker.Visible = true;
					timePicker.Location = new System.Drawing.Point(89, 0);

					Size = new System.Drawing.Size(179, 22);
				}
				else
				{
					datePicker.Visible = false;

					timePicker.Visible = true;
					timePicker.Location = new System.Drawing.Point(0, 0);

					Size = new System.Drawing.Size(90, 22);
				}
			}
			get
			{
				// Control.Visible is also false while the parent is hidden, so this can read false
				// even after setting it true.
				return datePicker.Visible;
			}
		}
		#endregion
		#endregion

		#region Events
		private void timePicker_ValueChanged(object sender, System.EventArgs e)
		{
			if (!this.checkMaxMinCondition)
			{
				return;
			}
			DateTime dateToCompare = LocalTime;

			System.DateTime value = LocalTime;
			// A zero delta means the zone has no daylight saving that year, and all daylight
			// handling, including the indicator, is skipped.
			DaylightTime daylightChanged = timeZone.GetDaylightChanges(value.Year);

			int delta = (int)daylightChanged.Delta.TotalSeconds;
			if (delta != 0)
			{
				if (datePicker.Value.Date == daylightChanged.End.Date)
				{
					// The repeated hour runs from End minus delta up to, but not including, End's
					// hour. Example: End at 03:00 with a delta of 3600 gives 02:00:00 to 02:59:59.
					if (value.TimeOfDay.TotalSeconds >= daylightChanged.End.TimeOfDay.TotalSeconds - delta &&
						value.Hour < daylightChanged.End.Hour)
					{
						if (dayLighMask == (int)DAY_LIGHT_STATE.NO_DAY_LIGHT)
						{
							// Entering that hour from outside: moving down means arriving from
							// later, which is the second pass; otherwise it is the first.
							if (oldValue.TimeOfDay.TotalSeconds > timePicker.Value.TimeOfDay.TotalSeconds)
							{
								//We are decreasing seconds. Need to decrease day light.
								dayLighMask = (int)DAY_LIGHT_STATE.AFTER_DAY_LIGHT_CHANGE;
							}
							else
							{
								dayLighMask = (int)DAY_LIGHT_STATE.BEFORE_DAY_LIGHT_CHANGE;
							}
						}
					}
					else if (dayLighMask > (int)DAY_LIGHT_STATE.NO_DAY_LIGHT)
					{
						if (oldValue.TimeOfDay.TotalSeconds >= daylightChanged.End.TimeOfDay.TotalSeconds - delta &&
							oldValue.Hour < daylightChanged.End.Hour)
						{
							// Leaving the hour while a pass is recorded. Moving down out of the
							// second pass switches to the first pass and restores the old time,
							// unless MinValue is itself in the second pass. Assigning
							// timePicker.Value here raises ValueChanged again before this run
							// finishes.
							if (oldValue.TimeOfDay.TotalSeconds > timePicker.Value.TimeOfDay.TotalSeconds)
							{
								if (dayLighMask == (int)DAY_LIGHT_STATE.AFTER_DAY_LIGHT_CHANGE)
								{
									if (minValue != null)
									{
										//if the min value is not 'inside' the day light, we may decrease seconds downt to the DayLight end.
										if (minValue.DayLightMask != (int)DAY_LIGHT_STATE.AFTER_DAY_LIGHT_CHANGE)
										{
											dayLighMask = (int)DAY_LIGHT_STATE.BEFORE_DAY_LIGHT_CHANGE;
										}
									}
									else
									{
										//We can decrease seconds down to the DayLight end.
										dayLighMask = (int)DAY_LIGHT_STATE.BEFORE_DAY_LIGHT_CHANGE;
									}

									timePicker.Value = oldValue;
								}
								else
								{
									//We are in direct state of decreasing seconds and which was decreased. Stay this way
									dayLighMask = (int)DAY_LIGHT_STATE.NO_DAY_LIGHT;
								}
							}
							else
							{//Increasing seconds (!!!)
								// Moving up out of the first pass switches to the second pass and
								// restores the old time, unless MaxValue is in the first pass.
								if (dayLighMask == (int)DAY_LIGHT_STATE.BEFORE_DAY_LIGHT_CHANGE)
								{
									if (maxValue != null)
									{
										//if the maximum value is not 'inside' the day light, we may increase seconds up to the day light start.
										if (maxValue.dayLighMask != (int)DAY_LIGHT_STATE.BEFORE_DAY_LIGHT_CHANGE)
										{
											dayLighMask = (int)DAY_LIGHT_STATE.AFTER_DAY_LIGHT_CHANGE;
										}
									}
									else
									{
										//We can increase seconds up to the day light start.
										dayLighMask = (int)DAY_LIGHT_STATE.AFTER_DAY_LIGHT_CHANGE;
									}

									timePicker.Value = oldValue;
								}
								else
								{
									//We are in direct state of increasing seconds and which was increased. Stay this way
									dayLighMask = (int)DAY_LIGHT_STATE.NO_DAY_LIGHT;
								}
							}
						}
						else
						{
							//reset Day Light flag;
							dayLighMask = (int)DAY_LIGHT_STATE.NO_DAY_LIGHT;
						}
					}
				}
				else if (datePicker.Value.Date == daylightChanged.Start.Date)
				{
					// Clock times from Start up to Start plus delta do not exist that day.
					// Example: Start at 02:00 with a delta of 3600 moves 02:00:00 up to 03:00:00
					// or moves 02:59:59 down to 01:59:59, depending on the direction of change.
					if (value.TimeOfDay.TotalSeconds < daylightChanged.Start.TimeOfDay.TotalSeconds + delta)
					{
						if (value.Hour >= daylightChanged.Start.Hour)
						{
							if (oldValue.TimeOfDay.TotalSeconds < timePicker.Value.TimeOfDay.TotalSeconds)
							{ //In this case we are going to hit Day Light change (increase seconds). Need to jump it.
								timePicker.Value = timePicker.Value.AddSeconds(delta);
							}
							else
							{ //In this case we are going to hit Day Light change (decrease seconds). Need to jump it.
								timePicker.Value = timePicker.Value.AddSeconds(-delta);
							}
						}
					}
					dayLighMask = (int)DAY_LIGHT_STATE.NO_DAY_LIGHT;
				}
				else
				{
					dayLighMask = (int)DAY_LIGHT_STATE.NO_DAY_LIGHT;
				}
				// The indicator is shown only for the second pass.
				timePicker.SetDaylightIndicator(dayLighMask == (int)DAY_LIGHT_STATE.AFTER_DAY_LIGHT_CHANGE);
			}

			// Re-read, since the daylight steps may have moved the time.
			dateToCompare = LocalTime;
			if ((minValue != null) &&
				(minValue.LocalTime >= dateToCompare))
			{
				bool increaseValue = true;
				// If the minimum is in the first pass and this value in the second, this value is
				// already later despite the lower clock reading, so it is left alone. Example: a
				// minimum of 02:30 first pass against 02:10 second pass.
				if (minValue.DayLightMask == (int)DAY_LIGHT_STATE.BEFORE_DAY_LIGHT_CHANGE &&
					dayLighMask == (int)DAY_LIGHT_STATE.AFTER_DAY_LIGHT_CHANGE)
				{
					increaseValue = false;
				}

				if (increaseValue)
				{
					// Setting through UTC lets the setter pick the right pass; the setter runs
					// this handler again at its end.
					UTCInDateTime = minValue.UTCInDateTime.AddSeconds(1);
				}
			}
			if ((maxValue != null) &&
				(maxValue.LocalTime <= dateToCompare))
			{
				bool decreaseValue = true;
				if (maxValue.DayLightMask == (int)DAY_LIGHT_STATE.AFTER_DAY_LIGHT_CHANGE &&
					dayLighMask == (int)DAY_LIGHT_STATE.BEFORE_DAY_LIGHT_CHANGE)
				{
					decreaseValue = false;
				}

				if (decreaseValue)
				{
					UTCInDateTime = maxValue.UTCInDateTime.AddSeconds(-1);
				}
			}

			// Stored after all adjustments, so the next run compares against the final value.
			oldValue = timePicker.Value;

			if (ValueChanged != null)
			{
				ValueChanged(this, EventArgs.Empty);
			}
		}
		#endregion
		#region Designer
		internal class Designer : ControlDesigner
		{
			/// <summary>
			/// An empty body that does not call the base method, so the base post-filtering of
			/// designer properties does not run for this control.
			/// </summary>
			protected override void PostFilterProperties(IDictionary properties)
			{
			}
		}
		#endregion
	}
}
