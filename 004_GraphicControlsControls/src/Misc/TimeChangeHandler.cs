using System;
using System.ComponentModel;
using System.Timers;
using System.Runtime.CompilerServices;
using System.Threading;

using CSEnvironment;

namespace GraphicControls.Controls.Misc
{
	[ToolboxItem(true)]
	[DesignTimeVisible(true)]
	[DefaultEvent("Changed")]
	public class TimeChangeHandler : System.ComponentModel.Component
	{
		#region DAYLIGHT CONSTANTS
		/// <summary>
		/// Polling every 20 s normally and every 0.5 s once a transition is less than 20 s away;
		/// because the window equals the long interval, some long tick always falls inside it.
		/// </summary>
		private const int DAYLIGHT_LONG_CHECK_INTERVAL = 20000;
		private const int DAYLIGHT_SHORT_CHECK_INTERVAL = 500;
		#endregion
		#region CLASS MEMBERS
		private bool doDayLightCheck;
		private System.Timers.Timer dayLightTimer;
		private System.TimeZone timeZone;
		private DateTime nowOld = System.DateTime.Now;

		/// <summary>
		/// Serializes timer ticks with OnSystemTimeChanged. A Mutex can be re-entered by its owner
		/// thread, which OnSystemTimeChanged relies on when it calls the tick handler while holding
		/// it.
		/// </summary>
		private Mutex timeMutex = new Mutex();

		#endregion

		private System.ComponentModel.Container components = null;

		public TimeChangeHandler(System.ComponentModel.IContainer container)
		{
			///
			/// Required for Windows.Forms Class Composition Designer support
			///
			if (container != null)
			{
				container.Add(this);
			}

			InitializeComponent();
			Init();
		}

		public TimeChangeHandler() : this(null)
		{
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region CLASS METHODS AND EVENTS
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}

		private void Init()
		{
			this.timeZone = System.TimeZone.CurrentTimeZone;
			dayLightTimer = new System.Timers.Timer();
			this.dayLightTimer.Stop();
			dayLightTimer.Interval = DAYLIGHT_LONG_CHECK_INTERVAL;      // 20 seconds
			dayLightTimer.AutoReset = true;
			dayLightTimer.Elapsed += new System.Timers.ElapsedEventHandler(this.dayLightTimer_Elapsed);

			// Init the boolean whether we are in daylight or not
			dayLightTimer_Elapsed(this.dayLightTimer, null);
		}

		// We need this method to sync the timer's dayLightChanged events
		// with the GUI Thread, to avoid a race condition with DirectX
		public void InitSyncObject(System.Windows.Forms.Form _mainForm)
		{
			// Elapsed is marshalled onto the form's thread; no checks run before this Start or
			// OnSystemTimeChanged.
			dayLightTimer.SynchronizingObject = _mainForm;
			dayLightTimer.Start();
		}

		/// <summary>
		/// Every return path must release the mutex taken here.
		/// </summary>
		private void dayLightTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
		{
			try
			{
				timeMutex.WaitOne();
			}
			catch (Exception) { /* do nothing */}

			DateTime now = System.DateTime.Now;

			if ( !dayLightTimer.Enabled )
			{
				try
				{
					timeMutex.ReleaseMutex();
				}
				catch (Exception) { /* do nothing */}

				return;
			}

			timeZone = System.TimeZone.CurrentTimeZone;
			timeZone.IsDaylightSavingTime(now);
			System.Globalization.DaylightTime timeDaylightChanges = timeZone.GetDaylightChanges(now.Year);

			int deltaSeconds;
			deltaSeconds = (int)this.timeZone.GetDaylightChanges(now.Year).Delta.TotalSeconds;

			// A zero delta means the zone has no daylight saving, so polling stops until
			// OnSystemTimeChanged restarts it.
			if ( deltaSeconds == 0)
			{
				dayLightTimer.Stop();
				nowOld = now;

				try
				{
					timeMutex.ReleaseMutex();
				}
				catch (Exception) { /* do nothing */}

				return;
			}

			if ( doDayLightCheck )
			{
				if ( deltaSeconds > 0 )
				{
					// Forward change is seen when the clock jumped by at least the delta between
					// ticks, e.g. 3600 s from 02:00 to 03:00.
					if ( now.Date == timeDaylightChanges.Start.Date )
					{
						TimeSpan timeDiff = now.Subtract(nowOld);
						if (timeDiff.TotalSeconds >= deltaSeconds)
						{
							doDayLightCheck = false;
						}
					}
					// Backward change is seen when the clock went back at least 60 s since the
					// last tick.
					if ( now.Date == timeDaylightChanges.End.Date )
					{
						TimeSpan timeDiff = nowOld.Subtract(now);
						if ( timeDiff.TotalSeconds >= 60 )
						{
							doDayLightCheck = false;
						}
					}
				}
				else
				{
					// With a negative delta the directions of Start and End swap.
					if (now.Date == timeDaylightChanges.Start.Date)
					{
						TimeSpan timeDiff = nowOld.Subtract(now);
						if (timeDiff.TotalSeconds >= 60)
						{
							doDayLightCheck = false;
						}
					}
					if (now.Date == timeDaylightChanges.End.Date)
					{
						TimeSpan timeDiff = now.Subtract(nowOld);
						if (timeDiff.TotalSeconds >= Math.Abs(deltaSeconds))
						{
							doDayLightCheck = false;
						}
					}
				}// deltaSeconds
				
				if ( doDayLightCheck == false )
				{
					// Time change is finished - no more checking for exact changes
					if ( fv != null )
					{
						// Reports a daylight change; the flag is true when today is the start
						// date.
						fv( this, new TimeChangeHandlerEventArgs (
						TIME_CHANGE_ACTION.TIME_CHANGED, now.Date == timeDaylightChanges.Start.Date,
						true, deltaSeconds, timeDaylightChanges.Start, timeDaylightChanges.End));
					}

					dayLightTimer.Interval = DAYLIGHT_LONG_CHECK_INTERVAL;
					nowOld = now;

					try
					{
						timeMutex.ReleaseMutex();
					}
					catch (Exception) { /* do nothing */}

					return;
				}
			}

			if ( now < timeDaylightChanges.Start && doDayLightCheck == false )
			{
				// pre-check for exact time change
				DateTime dtTimeChange = timeDaylightChanges.Start;
				TimeSpan timeDiff = dtTimeChange.Subtract(now);
				if ( timeDiff.TotalSeconds < 20 )
				{
					dayLightTimer.Interval = DAYLIGHT_SHORT_CHECK_INTERVAL;
					doDayLightCheck = true;
				}
			}

			// Passing the end time without a jump means the change is already behind us,
			// so fast polling stops without reporting anything.
			if ( doDayLightCheck && nowOld < timeDaylightChanges.End && now >= timeDaylightChanges.End )
			{
				doDayLightCheck = false;
				dayLightTimer.Interval = DAYLIGHT_LONG_CHECK_INTERVAL;
			}

			if ( now < timeDaylightChanges.End && doDayLightCheck == false )
			{
				// pre-check for exact time change
				if ( timeDaylightChanges.End.Subtract(now).TotalSeconds < 20 )
				{
					dayLightTimer.Interval = DAYLIGHT_SHORT_CHECK_INTERVAL;
					doDayLightCheck = true;
				}
			}

			nowOld = now;

			try
			{
				timeMutex.ReleaseMutex();
			}
			catch (Exception) { /* do nothing */}
		}

		/// <summary>
		/// Matches the EventHandler signature. Restarts polling when the zone has daylight saving,
		/// runs one check at once, then reports with the daylight flag false.
		/// </summary>
		public void OnSystemTimeChanged ( object _sender, EventArgs _e )
		{
			//we take the mutex even if no timer is started, because the timer could
			//be started later in this method
			try
			{
				timeMutex.WaitOne();
			}
			catch (Exception) { /* do nothing */}

			DateTime now = System.DateTime.Now;

			// Reset the timer (daylight saving time could have changed without any
			// system time change)
			timeZone = System.TimeZone.CurrentTimeZone;
			timeZone.IsDaylightSavingTime(now);
			System.Globalization.DaylightTime timeDaylightChanges = timeZone.GetDaylightChanges(now.Year);

			int deltaSeconds;
			deltaSeconds = (int)this.timeZone.GetDaylightChanges(now.Year).Delta.TotalSeconds;

			if ( deltaSeconds != 0 && !dayLightTimer.Enabled )
			{
				dayLightTimer.Interval = DAYLIGHT_LONG_CHECK_INTERVAL;
				dayLightTimer.Start();
			}

			if ( dayLightTimer.Enabled )
			{
				dayLightTimer_Elapsed(this.dayLightTimer, null);
			}

			// Notify the Changed event subscribers if any
			if ( fv != null )
			{
				fv( this, new TimeChangeHandlerEventArgs ( 
					TIME_CHANGE_ACTION.TIME_CHANGED, now.Date == timeDaylightChanges.Start.Date,
					false, deltaSeconds, timeDaylightChanges.Start, timeDaylightChanges.End ) );
			}

			nowOld = now;

			try
			{
				timeMutex.ReleaseMutex();
			}
			catch (Exception) { /* do nothing */}
		}
		#endregion

		// Synchronization
		private TimeChangeHandlerEventDelegate fv;

		// Events
		public event TimeChangeHandlerEventDelegate Changed { 
			#region EVENT method
			// Synchronized locks the instance during add and remove.
			[ MethodImplAttribute( MethodImplOptions.Synchronized ) ]
			add 
			{
				fv += value;
			}
			#endregion
			#region UNEVENT method
			[ MethodImplAttribute( MethodImplOptions.Synchronized ) ]
			remove 
			{
				fv -= value;
			}
			#endregion
		}
	}
}
