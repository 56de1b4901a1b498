/*
 * Hosts a three-band outlook bar (continuous, sensor, motion) in a user control. One
 * SensorMotionSearch child sits in the sensor band and another in the motion band; the continuous
 * band gets no content. Public mutators such as AddChannels, Clear and EnabledMT wrap an action
 * code in ThreadCSMEventArgs and route it through SetCSM. When they are called from another thread
 * they go through Invoke, so every child update runs on the UI thread. Most channel and clear
 * actions touch only the child of the selected band. Checked and search-mode events from both
 * children, and band changes of the bar, are re-raised to this control's subscribers with this
 * control as sender.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.ComponentModel;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Runtime.CompilerServices;

using GraphicControls.Utils;
using GraphicControls.Controls.Misc;
using GraphicControls.Controls.PELBETRO_Specific.Parent;
using GraphicControls.Controls.PELBETRO_Specific.Search.Time_Search;
using GraphicControls.Controls.PELBETRO_Specific.Globalization_Interface;

namespace GraphicControls.Controls.PELBETRO_Specific.Search.CSM_search
{
/// <summary>
/// Summary description for DateSearch.
/// </summary>
[DesignerAttribute(typeof(CSMSearch.Designer))]
public class CSMSearch : ParentUserControl, GlobalizationInterface
{
	/// <summary>
	/// The three events keep their handlers in hc, hd and he; the accessors are marked
	/// Synchronized, so concurrent add and remove calls on one instance are serialized.
	/// </summary>
	public event CSMCheckedEventHandler OnCSMCheckedEventHandler
	{
		[MethodImpl(MethodImplOptions.Synchronized)]
		add { hc += value; }
		[MethodImpl(MethodImplOptions.Synchronized)]
		remove { hc -= value; }
	}
	public event CSMCheckedEventHandler OnSearchModeChangedEventHandler
	{
		[MethodImpl(MethodImplOptions.Synchronized)]
		add { hd += value; }
		[MethodImpl(MethodImplOptions.Synchronized)]
		remove { hd -= value; }
	}
	public event OutlookBarChangedEventHandler OnOutlookBarChangedEventHandler
	{
		[MethodImpl(MethodImplOptions.Synchronized)]
		add { he += value; }
		[MethodImpl(MethodImplOptions.Synchronized)]
		remove { he -= value; }
	}

	/// <summary>
	/// Starts as the invariant culture, so the first assignment of a named culture differs by name
	/// and triggers a reload of the button captions.
	/// </summary>
	private CultureInfo cultureInfo = CultureInfo.InvariantCulture;
	private readonly Assembly resourceAssembly = Resources.ResourcesInterface.Assembly;
	private readonly string graphicResourceFileName = "Resources.Resources.Main_Panel.Search_Mode.SearchMode";
	private readonly string stringResourceFileName = "Resources.Resources.Main_Panel.Search_Mode.SearchMode";
	/// <summary>
	/// Band positions in the outlook bar, matching the BandIndex values and the order the bands are
	/// added in InitializeComponent; every SelectedBand switch in this class depends on that order.
	/// </summary>
	private const int INDEX_CONT = 0;
	private const int INDEX_SENSOR = 1;
	private const int INDEX_MOTION = 2;

	/// <summary>
	/// Bound to SetCSM once in the constructor; the public methods pass it to Invoke when
	/// InvokeRequired is true.
	/// </summary>
	private ThreadCSMEventDelegate SetCSMDelegate;     

	private OutlookBar outlookBar;
	private OutlookBarBand outlookBarBandContinuous;
	private OutlookBarBand outlookBarBandSensor;
	private OutlookBarBand outlookBarBandMotion;

	/// <summary>
	/// Created at field initialization; the constructor then configures each one and hosts it in
	/// its band.
	/// </summary>
	private SensorMotionSearch sensorSearch = new SensorMotionSearch();
	private SensorMotionSearch motionSearch = new SensorMotionSearch();
	/// <summary>
	/// Last value given to SearchChannelMask; the setter also pushes it to both children.
	/// </summary>
	private ulong searchChannelMask;

	private CSMCheckedEventHandler hc, hd;
	private OutlookBarChangedEventHandler he;
	private System.ComponentModel.Container components = null;


	public CSMSearch()
	{
		// Must run first, because the bar and band fields it creates are dereferenced below.
		InitializeComponent();
		
		this.SetCSMDelegate = new ThreadCSMEventDelegate(SetCSM);

		sensorSearch.Dock = DockStyle.Fill;
		sensorSearch.Name = "sensorSearch";
		sensorSearch.SearchType = Search.Time_Search.RECORD_TYPE.SENSOR;
		// Both children feed the same two handlers, which re-raise the event with this control as
		// sender, so subscribers cannot tell from the sender which child raised it.
		sensorSearch.OnCSMCheckedEventHandler += new CSMCheckedEventHandler(csmSearch_OnCSMCheckedEventHandler);
		sensorSearch.OnSearchModeChangedEventHandler += new CSMCheckedEventHandler(csmSearch_OnSearchModeChangedEventHandler);
		

		motionSearch.Dock = DockStyle.Fill;
		motionSearch.Name = "motionSearch";
		motionSearch.SearchType = Search.Time_Search.RECORD_TYPE.MOTION;
		motionSearch.OnCSMCheckedEventHandler += new CSMCheckedEventHandler(csmSearch_OnCSMCheckedEventHandler);
		motionSearch.OnSearchModeChangedEventHandler += new CSMCheckedEventHandler(csmSearch_OnSearchModeChangedEventHandler);

		// Default captions; ApplyCurrentUICulture replaces them from resources when the culture
		// name changes.
		this.outlookBarBandContinuous.ButtonText = "Continuous Search ";
		this.outlookBarBandSensor.ButtonText = "Sensor Search ";
		this.outlookBarBandMotion.ButtonText = "Motion Search ";

		this.outlookBarBandSensor.AddControl(this.sensorSearch);
		this.outlookBarBandMotion.AddControl(this.motionSearch);

		this.outlookBar.OnOutlookBarChangedEventHandler += new OutlookBarChangedEventHandler(csmSearch_OnOutlookBarChangedEventHandler);

		// Registers a single server entry; the server actions and CLEAR_ALL in SetCSM read
		// ServerItems[0], so they rely on this entry being present.
		ServersSensorsMotionsList.AddServer("127.0.0.1");
	}

	private void  InitializeComponent()
	{
			this.outlookBar = new GraphicControls.Controls.Misc.OutlookBar();
			this.outlookBarBandContinuous = new GraphicControls.Controls.Misc.OutlookBarBand();
			this.outlookBarBandSensor = new GraphicControls.Controls.Misc.OutlookBarBand();
			this.outlookBarBandMotion = new GraphicControls.Controls.Misc.OutlookBarBand();
			this.outlookBar.SuspendLayout();
			this.SuspendLayout();
			// 
			// outlookBar
			// 
			this.outlookBar.Bands.Add(this.outlookBarBandContinuous);
			this.outlookBar.Bands.Add(this.outlookBarBandSensor);
			this.outlookBar.Bands.Add(this.outlookBarBandMotion);
			this.outlookBar.ButtonHeight = 25;
			this.outlookBar.Controls.Add(this.outlookBarBandContinuous);
			this.outlookBar.Controls.Add(this.outlookBarBandSensor);
			this.outlookBar.Controls.Add(this.outlookBarBandMotion);
			this.outlookBar.Dock = DockStyle.Fill;
			this.outlookBar.Location = new System.Drawing.Point(0, 0);
			this.outlookBar.Name = "outlookBar";
			this.outlookBar.SelectedBand = 0;
			this.outlookBar.Size = new System.Drawing.Size(240, 352);
			this.outlookBar.TabIndex = 17;
			// 
			// outlookBarBandContinuous
			// 
			this.outlookBarBandContinuous.BandIndex = 0;
			this.outlookBarBandContinuous.ButtonFont = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.outlookBarBandContinuous.ButtonForeColor = System.Drawing.SystemColors.ControlText;
			this.outlookBarBandContinuous.ButtonText = "Continuous Search ";
			this.outlookBarBandContinuous.Location = new System.Drawing.Point(0, 0);
			this.outlookBarBandContinuous.Name = "outlookBarBandContinuous";
			this.outlookBarBandContinuous.PanelBackColor = System.Drawing.Color.White;
			this.outlookBarBandContinuous.PanelForeColor = System.Drawing.SystemColors.ControlText;
			this.outlookBarBandContinuous.Size = new System.Drawing.Size(240, 302);
			this.outlookBarBandContinuous.TabIndex = 0;
			// 
			// outlookBarBandSensor
			// 
			this.outlookBarBandSensor.BandIndex = 1;
			this.outlookBarBandSensor.ButtonFont = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.outlookBarBandSensor.ButtonForeColor = System.Drawing.SystemColors.ControlText;
			this.outlookBarBandSensor.ButtonText = "Sensor Search ";
			this.outlookBarBandSensor.Location = new System.Drawing.Point(0, 302);
			this.outlookBarBandSensor.Name = "outlookBarBandSensor";
			this.outlookBarBandSensor.PanelBackColor = System.Drawing.Color.White;
			this.outlookBarBandSensor.PanelForeColor = System.Drawing.SystemColors.ControlText;
			this.outlookBarBandSensor.Size = new System.Drawing.Size(240, 25);
			this.outlookBarBandSensor.TabIndex = 0;
			// 
			// outlookBarBandMotion
			// 
			this.outlookBarBandMotion.BandIndex = 2;
			this.outlookBarBandMotion.ButtonFont = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.outlookBarBandMotion.ButtonForeColor = System.Drawing.SystemColors.ControlText;
			this.outlookBarBandMotion.ButtonText = "Motion Search ";
			this.outlookBarBandMotion.Location = new System.Drawing.Point(0, 327);
			this.outlookBarBandMotion.Name = "outlookBarBandMotion";
			this.outlookBarBandMotion.PanelBackColor = System.Drawing.Color.White;
			this.outlookBarBandMotion.PanelForeColor = System.Drawing.SystemColors.ControlText;
			this.outlookBarBandMotion.Size = new System.Drawing.Size(240, 25);
			this.outlookBarBandMotion.TabIndex = 0;
			// 
			// CSMSearch
			// 
			this.Controls.Add(this.outlookBar);
			this.Name = "CSMSearch";
			this.Size = new System.Drawing.Size(240, 352);
			this.outlookBar.ResumeLayout(false);
			this.ResumeLayout(false);

	}

	/// <summary>
	/// Loads the three captions for CurrentUICulture from the string resource file; the
	/// CurrentUICulture setter calls it only when the culture name actually changes.
	/// </summary>
	public void ApplyCurrentUICulture()
	{
		outlookBarBandContinuous.ButtonText = ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "buttonContinuousSearch", this.CurrentUICulture); 
		outlookBarBandMotion.ButtonText = ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "buttonMotionSearch", this.CurrentUICulture); 
		outlookBarBandSensor.ButtonText = ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "buttonSensorSearch", this.CurrentUICulture); 
	}

	/// <summary>
	/// Single dispatcher for every action and expected to run on the UI thread, which the public
	/// wrappers arrange. Each branch brackets its changes with BeginUpdate and EndUpdate on the
	/// affected child. An action without a case is ignored.
	/// </summary>
	private void SetCSM(object sender, ThreadCSMEventArgs e)
	{
		CSM_ACTION action = e.action;

		switch (action)
		{
			case CSM_ACTION.ADD_CHANNELS:
			{
				// Channels go only to the child of the selected band; with the continuous band
				// selected the batch is dropped.
				switch (outlookBar.SelectedBand)
				{
					case INDEX_CONT:
					{
					}
					break;

					case INDEX_SENSOR:
					{
						sensorSearch.BeginUpdate();
						// The whole batch is passed to AndChannelsBeforeAdd before the items are
						// added one by one.
						sensorSearch.AndChannelsBeforeAdd(e.channels);
						foreach (ChannelItem it in e.channels)
						{
							sensorSearch.AddChannel(it);
						}
						sensorSearch.EndUpdate();
					}
					break;

					case INDEX_MOTION:
					{
						motionSearch.BeginUpdate();
						motionSearch.AndChannelsBeforeAdd(e.channels);
						foreach (ChannelItem it in e.channels)
						{
							motionSearch.AddChannel(it);
						}
						motionSearch.EndUpdate();
					}
					break;
				}
			}
			break;

			case CSM_ACTION.ADD_SENSORS_TO_SERVER:
			{
				// Items are stored on the first server entry rather than in the child; the child
				// is only refreshed afterwards, while still in update mode.
				sensorSearch.BeginUpdate();
				foreach (SensorMotionItem it in e.sensorsOrMotions)
				{
					ServerSensorsMotions s =  (ServerSensorsMotions)ServersSensorsMotionsList.ServerItems[0];
					s.AddSensorMotion(it);
				}
				sensorSearch.RefreshSensorMotion();
				sensorSearch.EndUpdate();
			}
			break;

			case CSM_ACTION.ADD_MOTIONS_TO_SERVER:
			{
				motionSearch.BeginUpdate();
				foreach (SensorMotionItem it in e.sensorsOrMotions)
				{
					ServerSensorsMotions s =  (ServerSensorsMotions)ServersSensorsMotionsList.ServerItems[0];
					s.AddSensorMotion(it);
				}
				motionSearch.RefreshSensorMotion();
				motionSearch.EndUpdate();
			}
			break;

			// Reached from AddSensorsMotions only while the sensor band is selected.
			case CSM_ACTION.ADD_SENSORS:
			{
				sensorSearch.BeginUpdate();
				sensorSearch.AndMotionSenSorBeforeAdd(e.sensorsOrMotions);
				foreach (SensorMotionItem it in e.sensorsOrMotions)
				{
					it.DrawChannelId = sensorSearch.SearchMode == SEARCH_MODE.MODE_UNION ? true : false;
					it.DrawChannelId = false;
					sensorSearch.AddSensorMotion(it);
				}
				sensorSearch.EndUpdate();
			}
			break;

			case CSM_ACTION.ADD_MOTIONS:
			{
				motionSearch.BeginUpdate();
				motionSearch.AndMotionSenSorBeforeAdd(e.sensorsOrMotions);
				foreach (SensorMotionItem it in e.sensorsOrMotions)
				{
					// DrawChannelId becomes true only when the motion child is in MODE_UNION; any
					// other mode gives false.
					it.DrawChannelId = motionSearch.SearchMode == SEARCH_MODE.MODE_UNION ? true : false;
					motionSearch.AddSensorMotion(it);
				}
				motionSearch.EndUpdate();
			}
			break;

			// Like ADD_CHANNELS, this affects only the selected band's child and does nothing for
			// the continuous band.
			case CSM_ACTION.CLEAR_CHANNELS:
			{
				switch (outlookBar.SelectedBand)
				{
					case INDEX_CONT:
					{
					}
					break;

					case INDEX_SENSOR:
					{
						sensorSearch.BeginUpdate();
						sensorSearch.RemoveAllChannels();
						sensorSearch.EndUpdate();
				
					}
					break;

					case INDEX_MOTION:
					{
						motionSearch.BeginUpdate();
						motionSearch.RemoveAllChannels();
						motionSearch.EndUpdate();
					}
					break;
				}
			}
			break;

			case CSM_ACTION.CLEAR_SENSORS_MOTIONS:
			{
				switch (outlookBar.SelectedBand)
				{
					case INDEX_CONT:
					{
					}
					break;

					case INDEX_SENSOR:
					{
						sensorSearch.BeginUpdate();
						sensorSearch.RemoveAllSensorsMotions();
						sensorSearch.EndUpdate();
					}
					break;

					case INDEX_MOTION:
					{
						motionSearch.BeginUpdate();
						motionSearch.RemoveAllSensorsMotions();
						motionSearch.EndUpdate();
					}
					break;
				}
			}
			break;

			// Empties the first server's list and both children, whichever band is selected; both
			// children stay in update mode across all four removals.
			case CSM_ACTION.CLEAR_ALL:
			{
				// remove all sensors and motions of the server
				ServerSensorsMotions s =  (ServerSensorsMotions)ServersSensorsMotionsList.ServerItems[0];
				s.RemoveAll();

				// clear sensor and motion search
				sensorSearch.BeginUpdate();
				motionSearch.BeginUpdate();

				sensorSearch.RemoveAllChannels();
				motionSearch.RemoveAllChannels();

				sensorSearch.RemoveAllSensorsMotions();
				motionSearch.RemoveAllSensorsMotions();

				sensorSearch.EndUpdate();
				motionSearch.EndUpdate();
			}
			break;

			// Only enables; no action here disables the control.
			case CSM_ACTION.ENABLED:
			{
				this.Enabled = true;
			}
			break;
		}
	}

	/// <summary>
	/// When InvokeRequired is true, Invoke blocks the caller until SetCSM finishes on the UI
	/// thread; if the delegate were null the call would be skipped without notice.
	/// </summary>
	public void AddChannels(ChannelItem[] _channels)
	{
		if (this.InvokeRequired)
		{
			if (this.SetCSMDelegate != null)
			{
				this.Invoke(this.SetCSMDelegate, new object[] { this, new ThreadCSMEventArgs(CSM_ACTION.ADD_CHANNELS,  _channels) });
			}
		}
		else
		{
			SetCSM(this, new ThreadCSMEventArgs(CSM_ACTION.ADD_CHANNELS,  _channels));				
		}
	}

	public void AddSensorsToServer(SensorMotionItem[] _sensors)
	{
		if (this.InvokeRequired)
		{
			if (this.SetCSMDelegate != null)
			{
				this.Invoke(this.SetCSMDelegate, new object[] { this, new ThreadCSMEventArgs(CSM_ACTION.ADD_SENSORS_TO_SERVER,  _sensors) });
			}
		}
		else
		{
			SetCSM(this, new ThreadCSMEventArgs(CSM_ACTION.ADD_SENSORS_TO_SERVER,  _sensors));				
		}
	}

	public void AddMotionsToServer(SensorMotionItem[] _motions)
	{
		if (this.InvokeRequired)
		{
			if (this.SetCSMDelegate != null)
			{
				this.Invoke(this.SetCSMDelegate, new object[] { this, new ThreadCSMEventArgs(CSM_ACTION.ADD_MOTIONS_TO_SERVER,  _motions) });
			}
		}
		else
		{
			SetCSM(this, new ThreadCSMEventArgs(CSM_ACTION.ADD_MOTIONS_TO_SERVER,  _motions));				
		}
	}

	/// <summary>
	/// SelectedBand is read on the calling thread before marshalling and picks ADD_SENSORS or
	/// ADD_MOTIONS; with the continuous band selected nothing happens.
	/// </summary>
	public void AddSensorsMotions(SensorMotionItem[] _sensorsOrMotions)
	{
		switch (outlookBar.SelectedBand)
		{
			case INDEX_CONT:
			{
			}
			break;

			case INDEX_SENSOR:
			{
				if (this.InvokeRequired)
				{
					if (this.SetCSMDelegate != null)
					{
						this.Invoke(this.SetCSMDelegate, new object[] { this, new ThreadCSMEventArgs(CSM_ACTION.ADD_SENSORS,  _sensorsOrMotions) });
					}
				}
				else
				{
					SetCSM(this, new ThreadCSMEventArgs(CSM_ACTION.ADD_SENSORS,  _sensorsOrMotions));				
				}
			}
			break;

			case INDEX_MOTION:
			{
				if (this.InvokeRequired)
				{
					if (this.SetCSMDelegate != null)
					{
						this.Invoke(this.SetCSMDelegate, new object[] { this, new ThreadCSMEventArgs(CSM_ACTION.ADD_MOTIONS,  _sensorsOrMotions) });
					}
				}
				else
				{
					SetCSM(this, new ThreadCSMEventArgs(CSM_ACTION.ADD_MOTIONS,  _sensorsOrMotions));				
				}
			}
			break;
		}
	}

	/// <summary>
	/// Unlike ClearChannels and ClearSensorsMotions, this clears both children and the server list
	/// regardless of the selected band.
	/// </summary>
	public void Clear()
	{
		if (this.InvokeRequired)
		{
			if (this.SetCSMDelegate != null)
			{
				this.Invoke(this.SetCSMDelegate, new object[] { this, new ThreadCSMEventArgs(CSM_ACTION.CLEAR_ALL) });
			}
		}
		else
		{
			SetCSM(this, new ThreadCSMEventArgs(CSM_ACTION.CLEAR_ALL));				
		}
	}

	public void ClearChannels()
	{
		if (this.InvokeRequired)
		{
			if (this.SetCSMDelegate != null)
			{
				this.Invoke(this.SetCSMDelegate, new object[] { this, new ThreadCSMEventArgs(CSM_ACTION.CLEAR_CHANNELS) });
			}
		}
		else
		{
			SetCSM(this, new ThreadCSMEventArgs(CSM_ACTION.CLEAR_CHANNELS));				
		}
	}

	public void ClearSensorsMotions()
	{
		if (this.InvokeRequired)
		{
			if (this.SetCSMDelegate != null)
			{
				this.Invoke(this.SetCSMDelegate, new object[] { this, new ThreadCSMEventArgs(CSM_ACTION.CLEAR_SENSORS_MOTIONS) });
			}
		}
		else
		{
			SetCSM(this, new ThreadCSMEventArgs(CSM_ACTION.CLEAR_SENSORS_MOTIONS));				
		}
	}

	public void EnabledMT()
	{
		if (this.InvokeRequired)
		{
			if (this.SetCSMDelegate != null)
			{
				this.Invoke(this.SetCSMDelegate, new object[] { this, new ThreadCSMEventArgs(CSM_ACTION.ENABLED) });
			}
		}
		else
		{
			SetCSM(this, new ThreadCSMEventArgs(CSM_ACTION.ENABLED));				
		}
	}

	/// <summary>
	/// Only stores the three flags.
	/// </summary>
	public void SetServerTypeInfo(bool bRealDataCapture, bool bLiteVersion, bool bULVersion)
	{
		isLiteVersion = bLiteVersion;
		isULVersion = bULVersion;
		isRealDataCaptureVersion = bRealDataCapture;           
	}


	private void csmSearch_OnCSMCheckedEventHandler(System.Object Sender, CSMCheckedEventArgs e)
	{
		if (hc != null)
		{
			hc(this, e);
		}
	}

	private void csmSearch_OnSearchModeChangedEventHandler(System.Object Sender, CSMCheckedEventArgs e)
	{
		if (hd != null)
		{
			hd(this, e);
		}
	}

	/// <summary>
	/// The child of the newly shown band is refreshed before subscribers are notified, so they
	/// observe its updated contents.
	/// </summary>
	private void csmSearch_OnOutlookBarChangedEventHandler(System.Object Sender, OutlookBarChangedEventArgs e)
	{
		switch (e.CurBarIndex)
		{
			case INDEX_CONT:
			{
			}
			break;

			case INDEX_SENSOR:
			{
				sensorSearch.RefreshSensorMotion();
			}
			break;

			case INDEX_MOTION:
			{
				motionSearch.RefreshSensorMotion();
			}
			break;
		}

		if (he != null)
		{
			he(this, e);
		}
	}

	protected override void Dispose( bool disposing )
	{
		if( disposing )
		{
			if(components != null)
			{
				components.Dispose();
			}
		}
		base.Dispose(disposing);
	}

	[System.ComponentModel.Browsable(false)]
	public CultureInfo CurrentUICulture
	{
		get{ return this.cultureInfo;}
		set
		{
			// Names are compared ordinally and case-sensitively; an identical name is a no-op. A
			// null value throws when value.Name is read.
			if(String.Compare(this.cultureInfo.Name, value.Name, false, CultureInfo.InvariantCulture) != 0)
			{
				this.cultureInfo = value;
				ApplyCurrentUICulture();
				// The children receive the culture after this control's own captions are reloaded.
				sensorSearch.CurrentUICulture = this.cultureInfo;
				motionSearch.CurrentUICulture = this.cultureInfo;
			}
		}
	}

	/// <summary>
	/// Mask of channels selected in the visible child; 0 for the continuous band or any unknown
	/// index.
	/// </summary>
	public ulong SelectedChannelsMask
	{
		get 
		{
			switch (outlookBar.SelectedBand)
			{
				case INDEX_CONT:
				{
					return 0;
				}

				case INDEX_SENSOR:
				{
					return sensorSearch.SelectedChannelsMask;
				}

				case INDEX_MOTION:
				{
					return motionSearch.SelectedChannelsMask;
				}
			}

			return 0;
		}
	}

	/// <summary>
	/// Removes SearchChannelMask from the properties the designer exposes, so it is not shown or
	/// set at design time.
	/// </summary>
	internal class Designer : ControlDesigner
	{
		protected override void PostFilterProperties(System.Collections.IDictionary properties)
		{
			properties.Remove("SearchChannelMask");
			base.PostFilterProperties(properties);
		}
	}

	/// <summary>
	/// Setting pushes the same mask to both children, whichever band is selected.
	/// </summary>
	public ulong SearchChannelMask
	{
		get{return searchChannelMask;}
		set 
		{
			searchChannelMask = value; 
			motionSearch.ChannelMask = value;
			sensorSearch.ChannelMask = value;
		}
	}

	/// <summary>
	/// Returns the bar's index only when it is one of the three known bands, otherwise -1.
	/// </summary>
	public int SelectedBand
	{
		get 
		{
			switch (outlookBar.SelectedBand)
			{
				case INDEX_CONT:
				{
					return INDEX_CONT;
				}

				case INDEX_SENSOR:
				{
					return INDEX_SENSOR;
				}

				case INDEX_MOTION:
				{
					return INDEX_MOTION;
				}
			}

			return -1;
		}
	}

	/// <summary>
	/// Maps the selected band to its record type; any other index gives EMPTY.
	/// </summary>
	public Search.Time_Search.RECORD_TYPE SelectedSearchType
	{
		get 
		{
			switch (outlookBar.SelectedBand)
			{
				case INDEX_CONT:
				{
					return Search.Time_Search.RECORD_TYPE.CONTINUOUS;
				}

				case INDEX_SENSOR:
				{
					return Search.Time_Search.RECORD_TYPE.SENSOR;
				}

				case INDEX_MOTION:
				{
					return Search.Time_Search.RECORD_TYPE.MOTION;
				}
			}
			return Search.Time_Search.RECORD_TYPE.EMPTY;
		}
	}
}
}
