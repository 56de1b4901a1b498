using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Globalization;
using System.Collections;
using System.Runtime.CompilerServices;
using GraphicControls.Utils;
using GraphicControls.Controls.TabControls;
using GraphicControls.Controls.PELBETRO_Specific.Globalization_Interface;
using GraphicControls.Controls.PELBETRO_Specific.Parent;

namespace GraphicControls.Controls.PELBETRO_Specific.E_Map
{
	/// <summary>
	/// A class for emap control view & edit modes.
	/// </summary>
	public class EMapControl : ParentUserControl, GlobalizationInterface
	{
		/// <summary>
		/// The main image source for the cameras strip.
		/// </summary>
		internal static Image cameraImageSource = ResourceHelper.LoadBitmap(Resources.ResourcesInterface.Assembly, "Resources.Graphic_Resources.Main_Panel.Shared.Setup_Mode.EMap.EMapCameras1.png");
		/// <summary>
		/// The sensors main image source.
		/// </summary>
		internal static Image sensorImageSource = ResourceHelper.LoadBitmap(Resources.ResourcesInterface.Assembly, "Resources.Graphic_Resources.Main_Panel.Shared.Setup_Mode.EMap.EMapSensor1.png");
		/// <summary>
		/// The source for the CSC (control and sensor channel) image.
		/// </summary>
		internal static Image controlImageSource = ResourceHelper.LoadBitmap(Resources.ResourcesInterface.Assembly, "Resources.Graphic_Resources.Main_Panel.Shared.Setup_Mode.EMap.EMapControl1.png");
		/// <summary>
		/// Each strip is cut into 26x26 frames. Files 1 to 4 feed the normal, over, pressed and
		/// disabled lists. These static lists are shared by all instances.
		/// </summary>
		internal static ImageList cameraImagesNormal = ResourceHelper.LoadBitmapStrip(Resources.ResourcesInterface.Assembly, "Resources.Graphic_Resources.Main_Panel.Shared.Setup_Mode.EMap.EMapCameras1.png", new Size(26, 26));
		internal static ImageList cameraImagesOver = ResourceHelper.LoadBitmapStrip(Resources.ResourcesInterface.Assembly, "Resources.Graphic_Resources.Main_Panel.Shared.Setup_Mode.EMap.EMapCameras2.png", new Size(26, 26));
		internal static ImageList cameraImagesPressed = ResourceHelper.LoadBitmapStrip(Resources.ResourcesInterface.Assembly, "Resources.Graphic_Resources.Main_Panel.Shared.Setup_Mode.EMap.EMapCameras3.png", new Size(26, 26));
		internal static ImageList cameraImagesDisabled = ResourceHelper.LoadBitmapStrip(Resources.ResourcesInterface.Assembly, "Resources.Graphic_Resources.Main_Panel.Shared.Setup_Mode.EMap.EMapCameras4.png", new Size(26, 26));
		/// <summary>
		/// Sensor and control strips use 16x16 frames.
		/// </summary>
		internal static ImageList sensorImagesNormal = ResourceHelper.LoadBitmapStrip(Resources.ResourcesInterface.Assembly, "Resources.Graphic_Resources.Main_Panel.Shared.Setup_Mode.EMap.EMapSensor1.png", new Size(16, 16));
		internal static ImageList sensorImagesOver = ResourceHelper.LoadBitmapStrip(Resources.ResourcesInterface.Assembly, "Resources.Graphic_Resources.Main_Panel.Shared.Setup_Mode.EMap.EMapSensor2.png", new Size(16, 16));
		internal static ImageList sensorImagesPressed = ResourceHelper.LoadBitmapStrip(Resources.ResourcesInterface.Assembly, "Resources.Graphic_Resources.Main_Panel.Shared.Setup_Mode.EMap.EMapSensor3.png", new Size(16, 16));
		internal static ImageList sensorImagesDisabled = ResourceHelper.LoadBitmapStrip(Resources.ResourcesInterface.Assembly, "Resources.Graphic_Resources.Main_Panel.Shared.Setup_Mode.EMap.EMapSensor4.png", new Size(16, 16));
		internal static ImageList controlImagesNormal = ResourceHelper.LoadBitmapStrip(Resources.ResourcesInterface.Assembly, "Resources.Graphic_Resources.Main_Panel.Shared.Setup_Mode.EMap.EMapControl1.png", new Size(16, 16));
		internal static ImageList controlImagesOver = ResourceHelper.LoadBitmapStrip(Resources.ResourcesInterface.Assembly, "Resources.Graphic_Resources.Main_Panel.Shared.Setup_Mode.EMap.EMapControl2.png", new Size(16, 16));
		internal static ImageList controlImagesPressed = ResourceHelper.LoadBitmapStrip(Resources.ResourcesInterface.Assembly, "Resources.Graphic_Resources.Main_Panel.Shared.Setup_Mode.EMap.EMapControl3.png", new Size(16, 16));
		internal static ImageList controlImagesDisabled = ResourceHelper.LoadBitmapStrip(Resources.ResourcesInterface.Assembly, "Resources.Graphic_Resources.Main_Panel.Shared.Setup_Mode.EMap.EMapControl4.png", new Size(16, 16));

		CultureInfo cultureInfo = CultureInfo.InvariantCulture;
		readonly System.Reflection.Assembly resourceAssembly = Resources.ResourcesInterface.Assembly;
		readonly string stringResourceFileName = "Resources.Resources.Main_Panel.Setup_Mode.EMap_Setup.EMapSetup";
		string strUniqueEMapMsg = string.Empty;
		string strUniqueEMapTitle = string.Empty;
		string strDeleteEMapMsg = string.Empty;
		string strDeleteEMapTitle = string.Empty;
		string strEMapName = string.Empty;

		EMAP_MODE mode; // current emap mode (default is EDIT)
		Size editModeSize; // size of EMapControl in EDIT mode
		ThreadEMapEventDelegate SetEMapDelegate; // setting e-map events handler
		DestinationButtonChangedStateEventHandler dv;
		SetActiveSensorNControlDelegate SetActSenNConDelegate;
		ArrayList vctEnabledChannel = new ArrayList();
		ArrayList vctEnabledControl = new ArrayList();
		ArrayList vctEnabledSensor = new ArrayList();
		EMapTabControl		tabControlEMap;
		ItemsSourcePanel	itemsSourcePanel;
		private System.ComponentModel.IContainer components;
		int nTotalSupportedChannels;

		/// <summary>
		/// Raised when the state of an E-Map destination button changes.
		/// </summary>
		public event DestinationButtonChangedStateEventHandler OnDestinationButtonChangedState
		{
			// Synchronized on an instance accessor locks the instance while dv is updated.
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { dv += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { dv -= value; }
		}

		public EMapControl()
		{
			InitializeComponent();

			mode = EMAP_MODE.EDIT;

			// first - create EMapTabControl
			tabControlEMap = new EMapTabControl(this);

			// create ItemsSourcePanel
			itemsSourcePanel = new ItemsSourcePanel(this);

			// init event's delegates
			SetEMapDelegate = new ThreadEMapEventDelegate(SetEMap);

			// ItemsSourcePanel
			this.itemsSourcePanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			// Docking sets the panel's position, so the Location below is replaced by layout.
			this.itemsSourcePanel.Dock = System.Windows.Forms.DockStyle.Right;
			this.itemsSourcePanel.AutoScroll = true;
			this.itemsSourcePanel.Location = new System.Drawing.Point(392, 0);
			this.itemsSourcePanel.Name = "itemsSourcePanel";
			this.itemsSourcePanel.Size = new System.Drawing.Size(286, 320);
			this.itemsSourcePanel.TabIndex = 1;
			// The panel stays hidden until a map with a background image is selected in EDIT mode.
			this.itemsSourcePanel.Visible = false;
			this.Controls.Add(this.itemsSourcePanel);
			// EMapTabControl
			this.tabControlEMap.Location = new System.Drawing.Point(0, 0);
			this.tabControlEMap.Appearance = TabControls.TabControl.VisualAppearance.MultiDocument;
			this.tabControlEMap.HideTabsMode = TabControls.TabControl.HideTabsModes.ShowAlways;
			this.tabControlEMap.HotTextColor = System.Drawing.Color.Yellow;
			this.tabControlEMap.IDEPixelArea = false;
			this.tabControlEMap.IDEPixelBorder = false;
			this.tabControlEMap.Location = new System.Drawing.Point(0, 0);
			this.tabControlEMap.Name = "tabControlEMap";
			this.tabControlEMap.PositionTop = false;
			this.tabControlEMap.ShowArrows = true;
			this.tabControlEMap.ShowClose = false;
			this.tabControlEMap.TabIndex = 3;
			this.tabControlEMap.ClosePressed += new System.EventHandler(tabControlEMap_ClosePressed);
			this.tabControlEMap.SelectionChanged += new System.EventHandler(tabControlEMap_SelectionChanged);
			this.Controls.Add(this.tabControlEMap);

			// Set active sensor: delegate
			SetActSenNConDelegate = new SetActiveSensorNControlDelegate(this.SetActiveSensorNControlProc);
			// Reset the state of all the Destination Buttons.
			ResetDestinationButtonState = new ResetDestinationButtonStateDelegate(this.ResetDestinationButtonStateHandler);
			if (SetEnabledChannelHandler == null)
			{
				SetEnabledChannelHandler = new SetEnabledChannelDelegate(OnSetEnabledChannelHandler);
			}
		}

		#region Properties

		/// <summary>
		/// Mode: VIEW or EDIT.
		/// </summary>
		public EMAP_MODE Mode
		{
			get { return mode; }
			// The new mode is stored even when nothing else changes. Switching to EDIT with no
			// maps keeps the current size and hides the panel until a map is added.
			set
			{
				// is value different that present?
				if (mode == value)
					return;

				// new value
				mode = value;

				// different cases
				if (mode == EMAP_MODE.VIEW)
				{
					// hide ItemsSourcePanel & adjust our size
					itemsSourcePanel.Visible = false;
					// In VIEW mode the control shrinks to the tab control's size.
					this.ClientSize = tabControlEMap.Size;
					tabControlEMap.ShowClose = false;
				}
				else
				{
					// if there's at least one emap in the list - change to edit mode
					if (tabControlEMap.TabPages.Count > 0)
					{
						// adjust size, show panel
						this.ClientSize = editModeSize;
						itemsSourcePanel.Visible = true;
						tabControlEMap.ShowClose = true;
					}
				}
			}
		}

		/// <summary>
		/// Returns number of stored EMaps.
		/// </summary>
		public int EMapsCount
		{
			get { return tabControlEMap.TabPages.Count; }
		}

		/// <summary>
		/// Returns EMap objects array.
		/// </summary>
		public EMap[] EMaps
		{
			get
			{
				// The array holds the EMap objects owned by the pages, so changes to them show on
				// the maps.
				EMap[] eMaps = new EMap[tabControlEMap.TabPages.Count];

				for (int i = 0; i < eMaps.Length; i++)
				{
					eMaps[i] = ((EMapTabPage)tabControlEMap.TabPages[i]).EMap;
				}

				return eMaps;
			}
		}

		/// <summary>
		/// Returns ArrayList of cloned by-value EMap objects.
		/// </summary>
		public ArrayList EMapsClone
		{
			get
			{
				EMap newEMap, tmpEMap;
				ArrayList arr = new ArrayList();

				for (int i = 0; i < tabControlEMap.TabPages.Count; i++)
				{
					tmpEMap = ((EMapTabPage)tabControlEMap.TabPages[i]).EMap;
					// A clone carries only the name, background path and each item's type, index
					// and image index.
					newEMap = new EMap(tmpEMap.Name, tmpEMap.BackgroundImagePath);
					for (int j = 0; j < tmpEMap.AllItems.Length; j++)
					{
						EMapItem item = tmpEMap.AllItems[j];
						newEMap.AddItem(new EMapItem(item.ItemType, item.ItemIndex, item.ItemImageIndex));
					}
					arr.Add(newEMap);
				}

				return arr;
			}
		}

		// gets the ItemsSourcePanel instance
		internal ItemsSourcePanel ItemsSourcePanel
		{
			get { return itemsSourcePanel; }
		}

		/// <summary>
		/// Gets the index of the selected emap tab page in the tabControlEMap.
		/// </summary>
		public int SelectedTabPageIndex
		{
			get { return tabControlEMap.SelectedIndex; }
		}

		#endregion

		#region GlobalizationInterface Members

		public CultureInfo CurrentUICulture
		{
			get { return cultureInfo; }
			set
			{
				// The culture names are compared case-sensitively. The same name skips the reload,
				// and a null value throws.
				if (string.Compare(cultureInfo.Name, value.Name, false, CultureInfo.InvariantCulture) != 0)
				{
					cultureInfo = value;

					// The strings are loaded before the children get the new culture.
					ApplyCurrentUICulture();

					itemsSourcePanel.CurrentUICulture = cultureInfo;
					tabControlEMap.CurrentUICulture = cultureInfo;
				}
			}
		}

		public void ApplyCurrentUICulture()
		{
			// These messages stay empty until this method runs.
			strUniqueEMapMsg = ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "msgUniqueEmap", CurrentUICulture);
			strUniqueEMapTitle = ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "msgUniqueEmapTitle", CurrentUICulture);
			strDeleteEMapMsg = ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "msgDeleteEmap", CurrentUICulture);
			strDeleteEMapTitle = ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "msgDeleteEmapTitle", CurrentUICulture);
			strEMapName = ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strEMap", CurrentUICulture);
		}

		#endregion

		#region Public methods

		// Performs the requested e-map action on the UI thread.
		private bool SetEMap(object sender, ThreadEMapEventArgs e)
		{
			EMAP_ACTION actionType = e.action;
			switch (actionType)
			{
				case EMAP_ACTION.ADD:
					// Both exit paths of ADD call ResumeLayout to balance this SuspendLayout.
					this.SuspendLayout();

					bool bNotUniqueName = true;

					// first - check that this name doesn't already exist
					foreach (EMapTabPage page in tabControlEMap.TabPages)
					{
						// The comparison is case-sensitive, so names differing only in case are
						// both accepted.
						if (string.Compare(e.eMapName, page.EMap.Name, false, CultureInfo.InvariantCulture) == 0)
						{
							MessageBox.Show(this, strUniqueEMapMsg,
								strUniqueEMapTitle,
								MessageBoxButtons.OK, MessageBoxIcon.Information);
							bNotUniqueName = false;
							break;
						}
					}

					// check that the name doesn't already exist
					if (bNotUniqueName == false)
					{
						this.ResumeLayout();
						return false;
					}

					// build new EmapTabPage
					EMapTabPage newEMapTabPage = new EMapTabPage(new EMap(e.eMapName, e.bgImagePath), this);
					newEMapTabPage.CurrentUICulture = cultureInfo;
					newEMapTabPage.Location = new Point(0, 0);
					// The name uses the page count before the add, so after a removal a new page
					// can get the same name as an existing one.
					newEMapTabPage.Name = "tabPageEMap" + (tabControlEMap.TabPages.Count);
					// The first page fills the client area below the tab strip. Later pages copy
					// the size of page 0.
					if (tabControlEMap.TabPages.Count == 0)
						newEMapTabPage.Size = new Size(this.ClientSize.Width, this.ClientSize.Height - tabControlEMap.TabsAreaRect.Height);
					else
						newEMapTabPage.Size = tabControlEMap.TabPages[0].Size;

					newEMapTabPage.Title = e.eMapName;
					tabControlEMap.TabPages.Add(newEMapTabPage);

					// add to visual EMap control - all the items in the given array
					if (e.itemsArray != null)
					{
						for (int i = 0; i < e.itemsArray.Length; i++)
						{
							if (e.itemsArray[i].ItemType == EMAP_ITEM_TYPE.CHANNEL)
							{
								int iVal = e.itemsArray[i].ItemIndex;
								bool initFlag = vctEnabledChannel.Contains(iVal);

								if (initFlag)
								{
									newEMapTabPage.AddEMapItem(e.itemsArray[i]);
								}

							}

							if (e.itemsArray[i].ItemType == EMAP_ITEM_TYPE.SENSOR)
							{
								int iVal = e.itemsArray[i].ItemIndex;
								bool initFlag;

								initFlag = vctEnabledSensor.Contains(iVal);

								if (initFlag)
								{
									newEMapTabPage.AddEMapItem(e.itemsArray[i]);
								}
							}

							if (e.itemsArray[i].ItemType == EMAP_ITEM_TYPE.CONTROL)
							{
								int iVal = e.itemsArray[i].ItemIndex;
								bool initFlag;

								initFlag = vctEnabledControl.Contains(iVal);

								if (initFlag)
								{
									newEMapTabPage.AddEMapItem(e.itemsArray[i]);
								}

							}
						}
					}

					// set selected page to the new emap page
					tabControlEMap.SelectedTab = newEMapTabPage;

					tabControlEMap.UpdateItemsSourcePanel();

					// if it's the first EMap - make the close button visible
					if (tabControlEMap.TabPages.Count == 1 && Mode == EMAP_MODE.EDIT)
					{
						tabControlEMap.ShowClose = true;

						// show the items source panel if there's a background image
						if (((EMapTabPage)tabControlEMap.SelectedTab).BackgroundImage != null)
						{
							itemsSourcePanel.Visible = true;
							itemsSourcePanel.Select();
						}
					}
					this.ResumeLayout();

					itemsSourcePanel.Refresh();

					newEMapTabPage.Refresh();

					break;
				case EMAP_ACTION.REMOVE:
					// check if empty
					if (tabControlEMap.TabPages.Count == 0)
						break;

					// show confirmation msg
					if (DialogResult.Yes !=
						MessageBox.Show(this, strDeleteEMapMsg + ((GraphicControls.Controls.TabControls.TabPage)tabControlEMap.SelectedTab).Title +
							strEMapName, strDeleteEMapTitle,
						MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2))
						return false;

					// The page is kept so it can be disposed after it leaves the collection.
					EMapTabPage tmpTabPage = (EMapTabPage)tabControlEMap.SelectedTab;
					tabControlEMap.TabPages.Remove(tabControlEMap.SelectedTab);
					tmpTabPage.Dispose();
					tabControlEMap.UpdateItemsSourcePanel();

					// Removing the last map returns to the tab-only layout, whatever the mode.
					if (tabControlEMap.TabPages.Count == 0)
					{
						itemsSourcePanel.Visible = false;
						tabControlEMap.ShowClose = false;
						this.ClientSize = tabControlEMap.Size;
					}
					break;
				case EMAP_ACTION.REMOVE_ALL:
					// Pages are removed from the end without confirmation, and each one is
					// disposed.
					while (tabControlEMap.TabPages.Count > 0)
					{
						tmpTabPage = (EMapTabPage)tabControlEMap.TabPages[tabControlEMap.TabPages.Count - 1];
						tabControlEMap.TabPages.Remove(tmpTabPage);
						tmpTabPage.Dispose();
					}
					tabControlEMap.UpdateItemsSourcePanel();
					itemsSourcePanel.Visible = false;
					tabControlEMap.ShowClose = false;
					this.ClientSize = tabControlEMap.Size;
					break;
				case EMAP_ACTION.GET_CHANNEL_NAMES:
					// set channel names to the ipropertiesmanuButton - i.e. when sources change - channel name must be change accordingly.
					itemsSourcePanel.GetChannelNames(e.arrNames, e.arrControls, e.arrSensors);
					// This is a static call on EMapTabPage, not on a specific page.
					EMapTabPage.GetChannelNames(e.arrNames, e.arrControls, e.arrSensors);
					break;
				default:
					break;
			}
			return true;
		}

		// initialize event handlers for the drag-drop item form
		internal void InitDnDEventHandlers(DragNDropEMapItemForm _dndEMapItemForm)
		{
			// DnD Event handlers
			_dndEMapItemForm.OnEMapItemDroppedEvent += new EMapItemDroppedEventHandler(itemsSourcePanel.OnEMapItemDropped);
			_dndEMapItemForm.OnEMapItemDroppedEvent += new EMapItemDroppedEventHandler(tabControlEMap.OnEMapItemDropped);
			// Only the page selected at this moment gets the drop handler. Pages selected later
			// are not subscribed by this call.
			if (tabControlEMap.SelectedTab != null)
				_dndEMapItemForm.OnEMapItemDroppedEvent +=
					new EMapItemDroppedEventHandler(((EMapTabPage)tabControlEMap.SelectedTab).OnEMapItemDropped);

		}

		/// <summary>
		/// Adds a new E-Map to the list.
		/// </summary>
		/// <param name="_eMap">An EMap object. Its name & background image path are the parameters.</param>
		/// <returns>True if succeeded (the given name have to be unique), false otherwise.</returns>
		public bool AddEMap(EMap _eMap)
		{
			// A null _eMap throws here.
			return AddEMap(_eMap.Name, _eMap.BackgroundImagePath, _eMap.AllItems);
		}

		/// <summary>
		/// Adds a new E-Map to the list without back-ground image.
		/// </summary>
		/// <param name="_eMapName">E-Map unique name.</param>
		/// <returns>True if succeeded (the given name have to be unique), false otherwise.</returns>
		public bool AddEMap(string _eMapName)
		{
			return AddEMap(_eMapName, "", null);
		}

		/// <summary>
		/// Adds a new E-Map to the list.
		/// </summary>
		/// <param name="_eMapName">E-Map unique name.</param>
		/// <param name="_bgImagePath">E-Map background image path.</param>
		/// <returns>True if succeeded (the given name have to be unique), false otherwise.</returns>
		public bool AddEMap(string _eMapName, string _bgImagePath)
		{
			return AddEMap(_eMapName, _bgImagePath, null);
		}

		/// <summary>
		/// Adds a new E-Map to the list.
		/// </summary>
		/// <param name="_eMapName">E-Map unique name.</param>
		/// <param name="_bgImagePath">E-Map background image path.</param>
		/// <param name="_itemsArray">EMapItems array to set to the EMap.</param>
		/// <returns>True if succeeded (the given name have to be unique), false otherwise.</returns>
		public bool AddEMap(string _eMapName, string _bgImagePath, EMapItem[] _itemsArray)
		{
			// Invoke blocks until SetEMap has run on the UI thread and passes its bool result
			// back.
			if (this.InvokeRequired)
			{
				if (SetEMapDelegate != null)
				{
					return (bool)this.Invoke(SetEMapDelegate, new object[]{this, new ThreadEMapEventArgs(_eMapName, _bgImagePath,
							_itemsArray, EMAP_ACTION.ADD)});
				}
			}
			else
			{
				return SetEMap(this, new ThreadEMapEventArgs(_eMapName, _bgImagePath, _itemsArray, EMAP_ACTION.ADD));
			}

			// This is reached only when called off the UI thread while the delegate is null.
			return false;
		}

		/// <summary>
		/// Removes the selected E-Map.
		/// </summary>
		public void RemoveSelectedEMap()
		{
			if (this.InvokeRequired)
			{
				if (SetEMapDelegate != null)
				{
					this.Invoke(SetEMapDelegate, new object[] { this, new ThreadEMapEventArgs("", "", null, EMAP_ACTION.REMOVE) });
				}
			}
			else
			{
				SetEMap(this, new ThreadEMapEventArgs("", "", null, EMAP_ACTION.REMOVE));
			}
		}

		/// <summary>
		/// Removes all the E-Maps from the list.
		/// </summary>
		public void RemoveAllEMaps()
		{
			if (this.InvokeRequired)
			{
				if (SetEMapDelegate != null)
				{
					this.Invoke(SetEMapDelegate, new object[] { this, new ThreadEMapEventArgs("", "", null, EMAP_ACTION.REMOVE_ALL) });
				}
			}
			else
			{
				SetEMap(this, new ThreadEMapEventArgs("", "", null, EMAP_ACTION.REMOVE_ALL));
			}
		}


		// sets the selected sensor on the map
		private void SetActiveSensor(int sensor, bool toggled)
		{
			// The search stops at the first page whose SetActiveSensor returns true, so later
			// pages are not visited for that sensor.
			for (int i = 0; i < tabControlEMap.TabPages.Count; i++)
			{
				if (((EMapTabPage)tabControlEMap.TabPages[i]).SetActiveSensor(sensor, toggled))
					break;
			}
		}

		// sets the selected control on the map
		private void SetActiveControl(int control, bool toggled)
		{
			// The search stops at the first page that reports the control as handled.
			for (int i = 0; i < tabControlEMap.TabPages.Count; i++)
			{
				if (((EMapTabPage)tabControlEMap.TabPages[i]).SetActiveControl(control, toggled))
					break;
			}
		}

		// sets the selected sensor/control on all the maps
		private void SetActiveSensorNControlProc(object sender, SetActiveSensorNControlArgs e)
		{
			if (e.type == Misc.CSC_ACTION.SENSOR_BTN)
				SetActiveSensor(e.id, e.toggled);
			else
				SetActiveControl(e.id, e.toggled);
		}

		// sets the selected sensor/control on all the maps
		/// <summary>
		/// Sets or resets the BlinkState to true for the given CSC item type on all E-Maps.
		/// </summary>
		/// <param name="_type">Item type.</param>
		/// <param name="_id">Channel/Sensor number.</param>
		/// <param name="_toggled">BlinkState flag.</param>
		public void SetActive(Misc.CSC_ACTION _type, int _id, bool _toggled)
		{
			if (this.InvokeRequired)
			{
				if (SetActSenNConDelegate != null)
				{
					this.Invoke(SetActSenNConDelegate, new object[] { this, new SetActiveSensorNControlArgs(_type, _id, _toggled) });
				}
			}
			else
			{
				SetActiveSensorNControlProc(this, new SetActiveSensorNControlArgs(_type, _id, _toggled));
			}
		}

		/// <summary>
		/// Sets supported number of channels.
		/// </summary>
		/// <param name="supportedChannelNumber">The Supported number of channels.
		/// This is a number between 1 and 64.
		/// </param>
		/// <remarks>
		/// This function must be called in the Init in order to disable channels outside of the range.
		/// </remarks>
		public void SetSupportedChannels(int supportedChannelNumber)
		{
			this.nTotalSupportedChannels = supportedChannelNumber;
			itemsSourcePanel.SetSupportedChannels(nTotalSupportedChannels);
		}

		/// <summary>
		/// Sets the Channel Enabled Vector that disables/enables CSC Channels. 
		/// </summary>
		/// <param name="sender"> The EMapControl object.</param>
		/// <param name="_vctEnabledChannel"> Vector that indicates which channel is enabled.</param>
		/// <remarks>
		/// This vector can be used to hide or show channels.
		/// </remarks>
		private void OnSetEnabledChannelHandler(object sender, ArrayList _vctEnabledChannel)
		{
			// This keeps the caller's list, not a copy, so later changes to that list affect which
			// items ADD keeps.
			this.vctEnabledChannel = _vctEnabledChannel;
			itemsSourcePanel.RequestSetEnabledChannels(vctEnabledChannel);
		}

		public void RequestSetEnabledChannels(ArrayList _vctEnabledChannel)
		{
			if (this.InvokeRequired)
			{
				if (SetEnabledChannelHandler != null)
				{
					this.Invoke(SetEnabledChannelHandler, new object[] { this, _vctEnabledChannel });
				}
			}
			else
			{
				OnSetEnabledChannelHandler(this, _vctEnabledChannel);
			}
		}


		/// <summary>
		/// Unlike RequestSetEnabledChannels, this runs on the caller's thread. The lists are stored
		/// by reference.
		/// </summary>
		public void SetEnabledSensorControls(ArrayList _vctEnabledSensor, ArrayList _vctEnabledControl)
		{
			vctEnabledSensor = _vctEnabledSensor;
			vctEnabledControl = _vctEnabledControl;

			itemsSourcePanel.SetEnabledSensorControls(vctEnabledSensor, vctEnabledControl);
		}

		/// <summary>
		/// Set channel names to the ItemsSourcePanel - i.e. when sources change -
		/// channel name must be changed accordingly.
		/// </summary>
		/// <param name="arrNames">Names</param>
		/// <param name="arrControls">Controls</param>
		/// <param name="arrSensors">Sensors</param>
		public void GetChannelNames(ArrayList arrNames, ArrayList arrControls, ArrayList arrSensors)
		{
			if (this.InvokeRequired)
			{
				if (SetEMapDelegate != null)
				{
					this.Invoke(SetEMapDelegate, new object[] { this, new ThreadEMapEventArgs(EMAP_ACTION.GET_CHANNEL_NAMES, arrNames, arrControls, arrSensors) });
				}
			}
			else
			{
				SetEMap(this, new ThreadEMapEventArgs(EMAP_ACTION.GET_CHANNEL_NAMES, arrNames, arrControls, arrSensors));
			}
		}
		#endregion

		#region UserControl methods & events

		// handlers of base class events to inherit
		private void EMapControl_Load(object sender, System.EventArgs e)
		{
			// The edit-mode width adds the panel width plus a 7 pixel gap. For example, a 688x408
			// client and a 286 wide panel give 981x408.
			editModeSize = new Size(this.ClientSize.Width + itemsSourcePanel.Size.Width + 7, this.ClientSize.Height);

			if (itemsSourcePanel.Visible)
				tabControlEMap.Size = new Size(this.ClientSize.Width - itemsSourcePanel.Width - 7, this.ClientSize.Height);
			else
				tabControlEMap.Size = this.ClientSize;
		}

		protected override void OnHandleCreated(EventArgs e)
		{
			base.OnHandleCreated(e);
		}

		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);

			// InitializeComponent sets Size before the constructor creates these controls, so
			// OnResize runs once while they are still null.
			if (tabControlEMap == null || itemsSourcePanel == null)
				return;

			if (Mode == EMAP_MODE.VIEW || tabControlEMap.TabPages.Count == 0)
			{
				tabControlEMap.Size = this.ClientSize;
			}
			else
			{
				tabControlEMap.Size = new Size(this.ClientSize.Width - itemsSourcePanel.Width, this.ClientSize.Height);
			}
		}

		/// <summary>
		/// The form's scaling resizes this control (OnResize fits the tabs to it) and then scales
		/// the tabs again: they are fitted once more to the scaled size.
		/// </summary>
		protected override void ScaleCore(float dx, float dy)
		{
			base.ScaleCore(dx, dy);
			OnResize(EventArgs.Empty);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.SuspendLayout();
			// EMapControl
			this.Name = "EMapControl";
			this.Size = new System.Drawing.Size(688, 408);
			this.Load += new System.EventHandler(this.EMapControl_Load);
			this.ResumeLayout(false);

		}

		#endregion


		/// <summary>
		/// The delegate of Set Enabled Channels.
		/// </summary>
		public delegate void SetEnabledChannelDelegate(object sender, ArrayList _vctEnabledChannel);
		public SetEnabledChannelDelegate SetEnabledChannelHandler;

		/// <summary>
		/// Resets the state of all the E-Map destination buttons.
		/// </summary>
		public ResetDestinationButtonStateDelegate ResetDestinationButtonState;

		public void ResetDestinationButtonStateHandler(object sender, int channel)
		{
			// A channel from 0 to 63 becomes the only active channel button on every map. Any
			// other value, such as -1, clears all channel buttons. Sensor and control buttons are
			// never changed here.
			if(channel >= 0 && channel < 64)
			{
				foreach (TabControls.TabPage page in tabControlEMap.TabPages)
				{
					// Every control on a page is cast to ItemDestinationButton by the foreach, so
					// any other control type on a page throws InvalidCastException.
					foreach (ItemDestinationButton button in page.Controls)
					{
						// The handler is detached while Active is changed and attached again
						// afterwards, so the changes made here do not run
						// InternalOnDestinationButtonChangedState, which would clear other buttons
						// and raise OnDestinationButtonChangedState. Removing a handler that is
						// not attached does nothing, so each button ends up with it attached even
						// if it had none before.
						button.OnDestinationButtonChangedState -= new DestinationButtonChangedStateEventHandler(InternalOnDestinationButtonChangedState);
						if(button.Item.ItemIndex == channel && button.Item.ItemType == EMAP_ITEM_TYPE.CHANNEL && button.Active == false)
						{
							button.Active = true;
						}
						else if(button.Item.ItemIndex != channel && button.Item.ItemType == EMAP_ITEM_TYPE.CHANNEL && button.Active == true)
						{
							button.Active = false;
						}
						button.OnDestinationButtonChangedState += new DestinationButtonChangedStateEventHandler(InternalOnDestinationButtonChangedState);
					}
				}
			}
			else
			{
				foreach (TabControls.TabPage page in tabControlEMap.TabPages)
				{
					foreach (ItemDestinationButton button in page.Controls)
					{
						button.OnDestinationButtonChangedState -= new DestinationButtonChangedStateEventHandler(InternalOnDestinationButtonChangedState);
						if(button.Item.ItemType == EMAP_ITEM_TYPE.CHANNEL && button.Active == true)
						{
							button.Active = false;
						}
						button.OnDestinationButtonChangedState += new DestinationButtonChangedStateEventHandler(InternalOnDestinationButtonChangedState);
					}
				}
			}
		}

		private void tabControlEMap_SelectionChanged(object sender, System.EventArgs e)
		{
			if (Mode != EMAP_MODE.VIEW && tabControlEMap.SelectedTab != null)
			{
				if (((EMapTabPage)tabControlEMap.SelectedTab).BackgroundImage == null)
				{
					itemsSourcePanel.Visible = false;
					// The control shrinks to the tab area, and the tabs then fill it.
					this.ClientSize = tabControlEMap.Size;
					tabControlEMap.Size = this.ClientSize;
				}
				else
				{
					itemsSourcePanel.Visible = true;
					// The width is rebuilt from the current tab width plus the panel width and the
					// 7 pixel gap.
					editModeSize = new Size(tabControlEMap.Size.Width + itemsSourcePanel.Width + 7, this.ClientSize.Height);
					this.ClientSize = editModeSize;
					tabControlEMap.Size = new Size(this.ClientSize.Width - itemsSourcePanel.Width - 7, this.ClientSize.Height);
				}
			}

			// required by an EMAP selection
			if (itemsSourcePanel.Visible)
				itemsSourcePanel.Refresh();
		}

		private void tabControlEMap_ClosePressed(object sender, System.EventArgs e)
		{
			// The close button goes through the same confirmation prompt as RemoveSelectedEMap.
			RemoveSelectedEMap();
		}

		/// <summary>
		/// This function defines the behavior of the E-MAP destination buttons.
		/// </summary>
		/// <details>
		/// All of the destination buttons (of the selected E-MAP's page) are
		/// connected to this function.
		/// This function simulates a single radio button group (from Windows Forms)
		/// but with the check marks on the button images
		/// rather than those default windows radio buttons.
		/// The check mark is always applied to the last pressed (CHANNEL) button.
		/// When the destination button group is in Hot-Spot Mode, all the
		/// buttons' Normal images (background) are of the Hot-Spot-targets.
		/// If N-Destinations Mode: all the channel buttons are with Hot-Spot background images.
		/// </details>
		/// <param name="Sender">The button that the check mark should be "moved" to.</param>
		/// <param name="e">The item and its new state.</param>
		internal void InternalOnDestinationButtonChangedState(object Sender, DestinationButtonChangedStateEventArgs e)
		{
			// Only a channel button turning ON clears the others, and only on the selected page.
			if (e.EMapItem.ItemType == EMAP_ITEM_TYPE.CHANNEL && e.StateNew == EMAP_ITEM_STATE.ACTIVE)
			{
				foreach(ItemDestinationButton button in tabControlEMap.SelectedTab.Controls)
				{
					// Items are compared by reference.
					if( button.Item != e.EMapItem && button.Item.ItemType == EMAP_ITEM_TYPE.CHANNEL && button.Active == true)
					{
						button.Active = false;
					}
				}
			}
			// The event is raised for every item type and state, after the other channel buttons
			// are cleared.
			if(dv != null)
			{
				dv(this, e);
			}
		}
	}
}
