/*
 * Builds list-view rows for search hits, each showing a begin time, an end time and the matched
 * channel or sensor-motion item, and defines two event-argument classes that carry such rows.
 * Constructors that take seconds add them to CSEnvironment.ENV_CONSTS.UTC_START_DATE and convert
 * the result to local time through CSMSearchResult.timeZone. Every constructor then calls Init,
 * which stores the values and fills the three columns. The seconds properties undo that conversion
 * with the same time zone and base date.
 */
#region Using directives

using System;
using System.Windows.Forms;
using System.Globalization;

using GraphicControls.Controls.Misc;

#endregion

namespace GraphicControls.Controls.PELBETRO_Specific.Search.CSM_search
{
	#region Event-Class's

	/// <summary>
	/// Changed-Event-Class for a selected Result
	/// </summary>
	public class SelectedCSMResultChangedEventArgs:EventArgs
	{
    #region Member Variables

    /// <summary>
    /// index of item, which has been selected
    /// </summary>
		public int Index;
	  /// <summary>
	  /// selected item
	  /// </summary>
    public CSMListViewItem Item;
	  #endregion 

	  #region Constructors

    /// <summary>
		/// Constructor
		/// </summary>
		/// <param name="_index">Index of Selected Item</param>
		/// <param name="_item">Selected ListViewItem</param>
		public SelectedCSMResultChangedEventArgs(int _index,CSMListViewItem _item)
		{
      Index = _index;
      Item = _item;
		}

	  #endregion 
	}

  #endregion 

  #region CSMListViewItem

  public class CSMListViewItem:ListViewItem
  {
    #region Member Variables

    SEARCH_MODE mode;
    /// <summary>
    /// Holds either a ChannelItem or a SensorMotionItem; mode tells which, and the Channel and
    /// SensorMotion getters rely on it.
    /// </summary>
    object csmItem;
    DateTime beginTime;
    DateTime endTime;
    /// <summary>
    /// Stays InvariantCulture unless a constructor or caller sets CurrentUICulture; Init copies it
    /// onto the held item.
    /// </summary>
    CultureInfo cultureInfo = CultureInfo.InvariantCulture;
    #endregion 

    #region Constructors

    /// <summary>
    /// The base call passes three placeholder strings so that SubItems[0] to SubItems[2] exist
    /// before Init writes to them.
    /// </summary>
    public CSMListViewItem(DateTime _beginTime, DateTime _endTime,SensorMotionItem _csmi,SEARCH_MODE _mode)
      :base(new string[]{"0","1","2"})
    {
      Init(_beginTime,_endTime,_csmi,_mode);
    }
    /// <summary>
    /// For example, 3600 seconds becomes UTC_START_DATE plus one hour, then shifted to local time
    /// by the shared time zone.
    /// </summary>
    public CSMListViewItem(double _beginTimeInUtcSeconds, double _endTimeInUtcSeconds, object _csmi, SEARCH_MODE _mode)
      : base(new string[] { "0", "1", "2" })
    {
        Init(CSMSearchResult.timeZone.ToLocalTime(CSEnvironment.ENV_CONSTS.UTC_START_DATE.AddSeconds(_beginTimeInUtcSeconds)),
             CSMSearchResult.timeZone.ToLocalTime(CSEnvironment.ENV_CONSTS.UTC_START_DATE.AddSeconds(_endTimeInUtcSeconds))
             , _csmi, _mode);
    }
      public CSMListViewItem(double _beginTimeInUtcSeconds, double _endTimeInUtcSeconds, object _csmi, SEARCH_MODE _mode, CultureInfo cultureInfo)
          : base(new string[] { "0", "1", "2" })
      {
          // Must come before Init, because Init hands this culture to the channel or sensor-motion
          // item.
          CurrentUICulture = cultureInfo;
          Init(CSMSearchResult.timeZone.ToLocalTime(CSEnvironment.ENV_CONSTS.UTC_START_DATE.AddSeconds(_beginTimeInUtcSeconds)),
             CSMSearchResult.timeZone.ToLocalTime(CSEnvironment.ENV_CONSTS.UTC_START_DATE.AddSeconds(_endTimeInUtcSeconds))
             , _csmi, _mode);
      }
    public CSMListViewItem(DateTime _beginTime, DateTime _endTime,SensorMotionItem _smi)
      :base(new string[]{"0","1","2"})
    {
      Init(_beginTime,_endTime, _smi, SEARCH_MODE.BY_SENSOR_MOTION);
    }
    public CSMListViewItem(DateTime _beginTime, DateTime _endTime,ChannelItem _ci)
      :base(new string[]{"0","1","2"})
    {
      Init(_beginTime,_endTime, _ci, SEARCH_MODE.BY_CHANNEL);
    }
    public CSMListViewItem(double _beginTimeInUtcSeconds, double _endTimeInUtcSeconds,SensorMotionItem _smi)
      :base(new string[]{"0","1","2"})
    {
      Init(CSMSearchResult.timeZone.ToLocalTime(CSEnvironment.ENV_CONSTS.UTC_START_DATE.AddSeconds(_beginTimeInUtcSeconds)),
           CSMSearchResult.timeZone.ToLocalTime(CSEnvironment.ENV_CONSTS.UTC_START_DATE.AddSeconds(_endTimeInUtcSeconds))
           , _smi, SEARCH_MODE.BY_SENSOR_MOTION);
    }
    public CSMListViewItem(double _beginTimeInUtcSeconds, double _endTimeInUtcSeconds, ChannelItem _ci)
      :base(new string[]{"0","1","2"})
    {
      Init(CSMSearchResult.timeZone.ToLocalTime(CSEnvironment.ENV_CONSTS.UTC_START_DATE.AddSeconds(_beginTimeInUtcSeconds)),
           CSMSearchResult.timeZone.ToLocalTime(CSEnvironment.ENV_CONSTS.UTC_START_DATE.AddSeconds(_endTimeInUtcSeconds))
           , _ci, SEARCH_MODE.BY_CHANNEL);
    }
    #endregion 

    #region Member Functions

    /// <summary>
    /// Public, so a row can be refilled later. Times use a 12-hour clock with an AM/PM designator,
    /// so 14:05:09 shows as 02:05:09. The third column is written only when the object's type
    /// matches the mode; otherwise it keeps its placeholder "2".
    /// </summary>
    public void Init(DateTime _beginTime,DateTime _endTime,object _csmi, SEARCH_MODE _mode)
    {
      mode = _mode;
      csmItem = _csmi;
      beginTime = _beginTime;
      endTime = _endTime;
      SubItems[0].Text = _beginTime.ToString("hh:mm:ss tt");
      SubItems[1].Text = _endTime.ToString("hh:mm:ss tt");
      if (_csmi is ChannelItem && mode == SEARCH_MODE.BY_CHANNEL)
      {
        SubItems[2].Text = ((ChannelItem)_csmi).ToString();
        ((ChannelItem)_csmi).CurrentUICulture = CurrentUICulture;
      }else
        if (_csmi is SensorMotionItem && mode == SEARCH_MODE.BY_SENSOR_MOTION)
      {
        SubItems[2].Text = ((SensorMotionItem)_csmi).ToString();
         ((SensorMotionItem)_csmi).CurrentUICulture = CurrentUICulture;
      }
    }

      public CultureInfo CurrentUICulture
      {
          set
          {
              // Compares culture names case-sensitively, so a culture with the same name leaves
              // the stored instance in place.
              if (String.Compare(cultureInfo.Name, value.Name,false,CultureInfo.InvariantCulture)== 0)
                  return;

              cultureInfo = value;
          }
          get{return cultureInfo;}
      }
      #endregion 

    #region Properties

    public SEARCH_MODE Mode { get {return mode;} }
    public DateTime BeginTime { get { return beginTime; } }
    public DateTime EndTime { get { return endTime; } }
    /// <summary>
    /// Reverses the seconds constructors: local time goes back to universal time, minus the base
    /// date. A row built from 3600 returns 3600 if the time zone maps the local time back to the
    /// same instant.
    /// </summary>
    public double BeginTimeInUtcSeconds { get { return CSMSearchResult.timeZone.ToUniversalTime( beginTime).Subtract (CSEnvironment.ENV_CONSTS.UTC_START_DATE).TotalSeconds; } }
    public double EndTimeInUtcSeconds { get { return CSMSearchResult.timeZone.ToUniversalTime(  endTime).Subtract(CSEnvironment.ENV_CONSTS.UTC_START_DATE).TotalSeconds; } }

    /// <summary>
    /// Returns the stored object cast to ChannelItem in channel mode and null in any other mode, so
    /// callers can check the kind of hit by testing for null.
    /// </summary>
    public ChannelItem Channel
    {
      get 
      {
        if (mode == SEARCH_MODE.BY_CHANNEL)
          return (ChannelItem)csmItem;
        else
          return null;
      }
    }
    public SensorMotionItem SensorMotion
    {
      get 
      {
        if (mode == SEARCH_MODE.BY_SENSOR_MOTION)
          return (SensorMotionItem)csmItem;
        else
          return null;
      }
    }
    /// <summary>
    /// Write-only. Reformats both time columns with any DateTime format string, such as "HH:mm:ss"
    /// for a 24-hour clock. A later Init call sets "hh:mm:ss tt" again.
    /// </summary>
    public String TimeFormat
    {
      set
      {
        SubItems[0].Text = BeginTime.ToString(value);
        SubItems[1].Text = EndTime.ToString(value);
      }
    }
    #endregion 
  }
  #endregion 

  #region ThreadCSMResultEventArgs

  /// <summary>
  /// Pairs an action value with an array of rows. Its fields are internal, so only this assembly
  /// can read them.
  /// </summary>
  internal  class ThreadCSMResultEventArgs:EventArgs
  {
    internal CSMListViewItem[] csmListViewItems;
    internal CSM_RESULT_ACTION action;
    public ThreadCSMResultEventArgs(CSM_RESULT_ACTION _action, CSMListViewItem[] _csmListViewItems)
    {
      action = _action;
      csmListViewItems = _csmListViewItems;
    }
  }

  #endregion 


}
