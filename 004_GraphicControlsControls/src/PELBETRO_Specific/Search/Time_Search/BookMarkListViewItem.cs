using System;
using System.Globalization;
using System.Windows.Forms;
using CPPWrapper;
using CSEnvironment;
using GraphicControls.Controls.Misc;

namespace GraphicControls.Controls.PELBETRO_Specific.Search.Time_Search
{
	/// <summary>
	/// This class is a wrapper around the ListViewItem to use UTC time. Over this, display time is
	/// populated as per time zone and display settings of the Host computer.
	/// </summary>
	public class BookMarkListViewItem : ListViewItem
	{
		#region Variables

		// Time of item in universal timezone
		private DateTime							dateTimeUTC = ENV_CONSTS.UTC_START_DATE;
		
		// Channel mask
		private ulong								channelMask;
		
		// To store description
        private string description = string.Empty;

		// Date format used for display
		private string strDateFormat = string.Empty;

		// Time format used for display
		private string strTimeFormat = string.Empty;

		// Time zone used for conversion between utc and local time
		private TimeZoneExtended					timeZone;

		// Daylight saving time for the current year
		private DaylightTime						dlTime;

		// Daylight adjustment is seconds for current year
		private int									dlDeltaSeconds;

		// Maximum channels supported by CP
		internal static ulong m_nMaxChannelSupport = 0;

		#endregion  // Variables


		#region Constructors

		/// <summary>
		/// As the DateTime constructor below, with the time in seconds since the UTC start date.
		/// </summary>
		public BookMarkListViewItem( double _dateTimeInUTCSeconds, ulong _channelMask, string _description,string _dateFormat, string _timeFormat):
			this( ENV_CONSTS.UTC_START_DATE.AddSeconds( _dateTimeInUTCSeconds ), _channelMask, _description, _dateFormat, _timeFormat)
		{
		}

		/// <summary>
		/// The base gets three placeholder columns so SubItems[0..2] exist before the setters below
		/// write date, channels and description. Formats must be set before DateTimeUTC, since
		/// setting it formats the date.
		/// </summary>
		public BookMarkListViewItem( DateTime _dateTimeUTC, ulong _channelMask, string _description,string _dateFormat, string _timeFormat):
			base( new string[] {"0","1","2"})
		{
			DateFormat = _dateFormat;
			TimeFormat = _timeFormat;
			DateTimeUTC = _dateTimeUTC;
			ChannelMask = _channelMask;
			Description = _description;
		}
		#endregion  // Constructors


		#region Properties

		/// <summary>
		/// DateTime in utc time format.
		/// </summary>
		public DateTime	DateTimeUTC
		{
			set 
			{
				// The cache refresh only runs when the value changes; a value equal to the default
				// UTC_START_DATE does not refresh the display and leaves timeZone unset.
				if ( dateTimeUTC != value )
				{
					dateTimeUTC = value;
					timeZone = BookMarkForm.timeZone;
					// Daylight rules are taken for the local year of the bookmark, not the current
					// year.
					dlTime = timeZone.GetDaylightChanges( dateTimeUTC.ToLocalTime().Year );		// May be performance hit
					dlDeltaSeconds = (int)dlTime.Delta.TotalSeconds;
					SetDateTime();
				}
			}
			get 
			{
				return dateTimeUTC;
			}
		}

		/// <summary>
		/// Channel mask
		/// </summary>
		public ulong	ChannelMask
		{
			set 
			{
					channelMask = value;
					SetChannelMask();
			}
			get 
			{
				return channelMask;
			}
		}

		/// <summary>
		/// Description
		/// </summary>
		public string	Description
		{
			set 
			{
				description = value;
				SetDescription();
			}
			get 
			{
				return description;
			}
		}
		#endregion  // Properties

		/// <summary>
		/// Time of the bookmark in seconds elapsed since the UTC start date.
		/// </summary>
		public double	DateTimeInUTCSeconds
		{
			get 
			{
				TimeSpan span = dateTimeUTC.Subtract(ENV_CONSTS.UTC_START_DATE);
				
				return span.TotalSeconds;
			}
			set 
			{ // Check if new value is different from existing
				// Changes only the stored time: the time zone cache and display are not refreshed,
				// unlike the DateTimeUTC setter.
				if (dateTimeUTC != ENV_CONSTS.UTC_START_DATE.AddSeconds ( value) )
				{
					dateTimeUTC = ENV_CONSTS.UTC_START_DATE.AddSeconds ( value );
				}
			}
		}
		/// <summary>
		/// Returns the position of bookmark in minutes starting from
		/// 00:00 time of the date corresponding to bookmark
		/// </summary>
		public int	PositionInMinutes
		{
			get
			{
				int utcSecondSpan, localMinuteSpan, dlStartingSecondSpan, dlEndingSecondSpan;

				// Get the bookmark time elapsed in seconds from the UTC start date
				TimeSpan span = dateTimeUTC.Subtract(ENV_CONSTS.UTC_START_DATE);	// UTC
				// Cast to int seconds; spans beyond about 68 years from the start date overflow.
				utcSecondSpan = (int)span.TotalSeconds;

				// Get the local date time
				DateTime	localDateTime = timeZone.ToLocalTime( dateTimeUTC );

				// Get the local time in minutes
				TimeSpan timeOfDaySpan = localDateTime.TimeOfDay;
				localMinuteSpan = (int)timeOfDaySpan.TotalMinutes;

				// Adjustment for daylight saving
				if ( dlDeltaSeconds > 0 )
				{
					DateTime dlStarting		= this.timeZone.ToUniversalTime( dlTime.Start, false );
					TimeSpan	diff1			= dlStarting.Subtract( ENV_CONSTS.UTC_START_DATE );
					dlStartingSecondSpan		= (int)diff1.TotalSeconds;

					DateTime	dlEnding		= this.timeZone.ToUniversalTime( dlTime.End, true );
					TimeSpan	diff2			= dlEnding.Subtract( ENV_CONSTS.UTC_START_DATE );
					dlEndingSecondSpan			= (int)diff2.TotalSeconds;

					if ( dateTimeUTC.ToLocalTime().Date == dlTime.Start.Date )			// Entering daylight saving
					{
						if ( utcSecondSpan >= dlStartingSecondSpan + (int)dlTime.Delta.TotalSeconds )
							localMinuteSpan -= (int)dlTime.Delta.TotalMinutes;
					}
					else if ( dateTimeUTC.ToLocalTime().Date == dlTime.End.Date )		// Exiting daylight saving
					{
						if ( utcSecondSpan >= dlEndingSecondSpan + (int)dlTime.Delta.TotalSeconds )
							localMinuteSpan += (int)dlTime.Delta.TotalMinutes;
					}
				}
				
				return localMinuteSpan;
			}
		}

		/// <summary>
		/// Sets and gets the date format for bookmark control
		/// Parameter			:		string
		/// </summary>
		public string DateFormat
		{
			get
			{
				return this.strDateFormat;
			}
			set
			{
				this.strDateFormat = value;
			}
		}

		/// <summary>
		/// Sets and gets the time format for bookmark control
		/// Parameter			:		string
		/// </summary>
		public string TimeFormat
		{
			get
			{
				return this.strTimeFormat;
			}
			set
			{
				this.strTimeFormat = value;
			}
		}

		/// <summary>
		/// Resets the date time format on a change in the format
		/// </summary>
		public void	ResetDateTime()
		{
			SetDateTime();
		}

		#region Not public

		// Update DateTime Display
		private void	SetDateTime()
		{
			DateTime displayDateTime =  (BookMarkForm.timeZone.ToLocalTimeWithDLTime( dateTimeUTC ));
			// Seconds are dropped only when the time format contains ":ss" literally.
			this.SubItems[0].Text = displayDateTime.ToString(DateFormat + " "+TimeFormat.Replace(":ss",""));
		}

		// Update channel mask display
		private void	SetChannelMask()
		{
            this.SubItems[1].Text = "";
            
            if (channelMask == 0)
            {
                this.SubItems[1].Text = "None";
                return;
            }

            // Bit i marks channel i+1, giving a list such as "1,3,64"; a zero mask shows "None".
            for (int i = 0; i < 64; i++)
            {
                if ((channelMask & ((ulong)1 << i)) != 0)
                    this.SubItems[1].Text += this.SubItems[1].Text == "" ? (i + 1).ToString() : "," + (i + 1).ToString();
            }

		}

		// Update description display
		private void	SetDescription()
		{
			this.SubItems[2].Text = description;
		}

		#endregion  // Not public
	}
}
