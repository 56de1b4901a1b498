/*
 * Models the channel, sensor and motion entries listed for one server on a search screen, and the
 * event data passed when entries are checked. ServerSensorsMotions keeps three ArrayLists, which
 * its Add methods fill and its RemoveAll methods empty. SensorMotionItem and ChannelItem render
 * themselves through ToString, using labels loaded from the SearchMode string resources. Those
 * labels stay empty until ApplyCurrentUICulture runs, either when called directly or when
 * CurrentUICulture changes. CSMCheckedEventArgs stores references to the item lists it is given
 * without copying them.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Reflection;
using GraphicControls.Controls.PELBETRO_Specific.Search.Time_Search;
using GraphicControls.Controls.PELBETRO_Specific.Globalization_Interface;
using GraphicControls.Utils;

namespace GraphicControls.Controls.PELBETRO_Specific.Search.CSM_search
{
	public class ServerSensorsMotions
	{
		public ArrayList	ChannelItems = new ArrayList();
		public ArrayList	SensorItems = new ArrayList();
		public ArrayList	MotionItems = new ArrayList();
		internal string		server = "";

		public ServerSensorsMotions(string _server)
		{
			server = _server;
		}

		public void AddChannel(int _channelId)
		{
			// Channels are always tagged RECORD_TYPE.SENSOR here, and the type does not change how
			// a ChannelItem prints.
			ChannelItems.Add(new ChannelItem(_channelId, RECORD_TYPE.SENSOR));
		}

		public void AddSensor(int _sensorId)
		{
            // Sensors get channel 0 and no channel suffix in their label.
            SensorItems.Add( new SensorMotionItem(_sensorId, 0, RECORD_TYPE.SENSOR, false ));
		}

		public void AddMotion(int _motionId, int _channelId)
		{
			// Motions carry their channel and show it in their label.
			MotionItems.Add(new SensorMotionItem(_motionId, _channelId, RECORD_TYPE.MOTION, true));
		}

		public void AddSensorMotion(SensorMotionItem _smi)
		{
			// Any type other than SENSOR lands in MotionItems.
			if (_smi.SearchType == RECORD_TYPE.SENSOR)
				SensorItems.Add(_smi);
			else
				MotionItems.Add(_smi);
		}

		public void RemoveAll()
		{
			RemoveAllChannels();
			RemoveAllSensors();
			RemoveAllMotions();
		}

		public void RemoveAllChannels()
		{
			ChannelItems.Clear();
		}

		public void RemoveAllSensors()
		{
			SensorItems.Clear();
		}

		public void RemoveAllMotions()
		{
			MotionItems.Clear();
		}
	}

	public class SensorMotionItem : GlobalizationInterface
	{
		#region Class Private Fields

		/// <summary>
		/// Ids are stored zero-based, and ToString shows them plus one.
		/// </summary>
		private int								smId		= -1;
		private int								channelId	= -1;
		private System.Globalization.CultureInfo cultureInfo		= System.Globalization.CultureInfo.InvariantCulture;
		private readonly Assembly               resourceAssembly		= Resources.ResourcesInterface.Assembly;
		private readonly string                graphicResourceFileName = "Resources.Resources.Main_Panel.Search_Mode.SearchMode";
		private readonly string                stringResourceFileName  = "Resources.Resources.Main_Panel.Search_Mode.SearchMode";

		private string							strSensor	= string.Empty;
		private string							strMotion	= string.Empty;
		private string							strChannel	= string.Empty;
		private bool							drawChannelId
            = false;
		private RECORD_TYPE						type		= RECORD_TYPE.SENSOR;

		#endregion


		#region Constructor & Destructor

		public SensorMotionItem(int _smId, int _channelId, RECORD_TYPE _type, bool _drawChannelId) 
		{
			smId			= _smId;
			channelId		= _channelId;
			type			= _type;
			drawChannelId	= _drawChannelId;
		}

		#endregion


		#region Class property region

		public System.Globalization.CultureInfo CurrentUICulture
		{
			get
			{
				return cultureInfo;
			}
			set
			{
				// The name comparison is case-sensitive, so resources reload only when the culture
				// name changes; assigning a culture with the current name, including the initial
				// InvariantCulture, leaves the labels as they are.
				if(String.Compare(cultureInfo.Name, value.Name, false, System.Globalization.CultureInfo.InvariantCulture) != 0)
				{
					cultureInfo = value;
					ApplyCurrentUICulture();
				}
			}
		}

		public RECORD_TYPE SearchType
		{
			get
			{
				return type;
			}
		}

		public int SensorMotionId
		{
			get
			{
				return smId;
			}
		}

		public int ChannelId
		{
			get
			{
				return channelId;
			}
		}

		/// <summary>
		/// This property is write-only, so a caller can turn the channel suffix on or off after
		/// construction but cannot read it back.
		/// </summary>
		internal bool DrawChannelId
		{
			set
			{
				drawChannelId = value;
			}
		}
		#endregion


		#region Class method region

		/// <summary>
		/// Example: a sensor with smId 2, channelId 0 and the channel flag set yields strSensor +
		/// "3; " + strChannel + "1"; without the flag it yields strSensor + "3".
		/// </summary>
		public override string ToString()
		{
			if (type == RECORD_TYPE.SENSOR)
			{
                if (drawChannelId)
                {
                    return (strSensor + (smId + 1).ToString()) + "; " + strChannel + (channelId + 1).ToString();
                }
                else
                {
                    return (strSensor + (smId + 1).ToString());
				}
			}
			else
			{
                // Motion labels follow the same pattern as sensor labels, with strMotion as the
                // prefix.
                if (drawChannelId)
                {
                    return (strMotion + (smId + 1).ToString()) + "; " + strChannel + (channelId + 1).ToString();
                }
                else
                {
                    return (strMotion + (smId + 1).ToString());
                }
			}
		}

		/// <summary>
		/// Applies the current culture. For example, when the GUI language is changed, this method is invoked.
		/// </summary>
		public void ApplyCurrentUICulture()
		{
			// All three labels are reloaded together from one resource file, using the item's own
			// culture rather than the thread's.
			this.strChannel = ResourceHelper.LoadString(this.resourceAssembly, this.stringResourceFileName, "strChannel", this.CurrentUICulture);

			this.strMotion = ResourceHelper.LoadString(this.resourceAssembly, this.stringResourceFileName, "strMotion", this.CurrentUICulture);

			this.strSensor = ResourceHelper.LoadString(this.resourceAssembly, this.stringResourceFileName, "strSensor", this.CurrentUICulture);
		}

		#endregion
	}

	public class ChannelItem : GlobalizationInterface
	{
		#region Class Private Fields

		private int							channelId	= -1;
		private System.Globalization.CultureInfo cultureInfo		= System.Globalization.CultureInfo.InvariantCulture;
		private readonly Assembly               resourceAssembly		= Resources.ResourcesInterface.Assembly;
		private readonly string                graphicResourceFileName = "Resources.Resources.Main_Panel.Search_Mode.SearchMode";
		private readonly string                stringResourceFileName  = "Resources.Resources.Main_Panel.Search_Mode.SearchMode";

		private RECORD_TYPE					type		= RECORD_TYPE.SENSOR;
		private string							strChannel	= string.Empty;

		#endregion


		#region Constructor & Destructor

		public ChannelItem(int _channelId, RECORD_TYPE _type)
		{
			channelId	= _channelId;
			type		= _type;
		}
		#endregion


		#region Class property region

		public System.Globalization.CultureInfo CurrentUICulture
		{
			get
			{
				return cultureInfo;
			}
			set
			{
				if(String.Compare(cultureInfo.Name, value.Name, false, System.Globalization.CultureInfo.InvariantCulture) != 0)
				{
					cultureInfo = value;
					ApplyCurrentUICulture();
				}
			}
		}

		public int ChannelId
		{
			get
			{
				return channelId;
			}
		}

		#endregion


		#region Class method region

		public override string ToString()
		{
			// Both branches produce the same text, so a channel with channelId 4 prints as
			// strChannel + "5" whatever its type.
			if (type == RECORD_TYPE.SENSOR)
			{
				return (strChannel + (channelId + 1).ToString() );
			}
			else
			{
                return (strChannel + (channelId + 1).ToString());
			}
		}

		/// <summary>
		/// Applies the current culture. For example, when the GUI language is changed, this method is invoked.
		/// </summary>
		public void ApplyCurrentUICulture()
		{
			// Only the channel label is loaded, since a channel item never prints a sensor or
			// motion prefix.
			this.strChannel = ResourceHelper.LoadString(this.resourceAssembly, this.stringResourceFileName, "strChannel", this.CurrentUICulture);
		}

		#endregion
	}

	public class CSMCheckedEventArgs : EventArgs
	{
		#region Class Private Fields

		public SEARCH_MODE		SearchMode			= SEARCH_MODE.CHANNEL;
		public ArrayList		ChannelItems		= null;
		public ArrayList		SensorMotionItems	= null;
		public RECORD_TYPE		SearchType			= RECORD_TYPE.SENSOR;
		public bool				PrimarySender		= false;

		#endregion


		#region Constructor & Destructor
		/// <summary>
		/// Every value is stored as given; the lists may be null, since the constructor does not
		/// check them.
		/// </summary>
		public CSMCheckedEventArgs(bool _primarySender, 
									SEARCH_MODE _searchMode, 
									RECORD_TYPE _searchType, 
									ArrayList _ci, 
									ArrayList _smi)
		{
			PrimarySender		= _primarySender;
			SearchMode			= _searchMode;
			SearchType			= _searchType;
			ChannelItems		= _ci;
			SensorMotionItems	= _smi;
		}
		#endregion
	}
}
