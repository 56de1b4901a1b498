/*
 * A Windows Forms control that lets the user pick recording channels and sensor or motion items in
 * two checked lists, and reports each selection change to its host. In channel mode the left list
 * holds channels and the right list holds sensor/motion items ordered by channel and then id. In
 * sensor/motion mode the left list holds sensor/motion items from the server entry that matches
 * SearchServer, and the right list holds channels ordered by id. The mode button swaps the layout,
 * clears and refills the lists and raises OnSearchModeChangedEventHandler, while check changes
 * reach checkedListBox_ItemCheck, which gathers the checked items of both lists with the pending
 * change applied and raises OnCSMCheckedEventHandler. The add and remove methods choose their list
 * from the current mode, so the mode must be set before they are used.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Globalization;
using System.Reflection;

using GraphicControls.Utils;
using GraphicControls.Controls.PELBETRO_Specific.Globalization_Interface;
using GraphicControls.Controls.PELBETRO_Specific.Parent;
using GraphicControls.Controls.PELBETRO_Specific.Search.Time_Search;


namespace GraphicControls.Controls.PELBETRO_Specific.Search.CSM_search
{
	/// <summary>
	/// Summary description for SensorMotionSearch.
	/// </summary>
	public class SensorMotionSearch : ParentUserControl, GraphicControls.Controls.PELBETRO_Specific.Globalization_Interface.GlobalizationInterface
	{
		// Globalization
		private CultureInfo cultureInfo = CultureInfo.InvariantCulture;
		private readonly Assembly resourceAssembly = Resources.ResourcesInterface.Assembly; 
		private readonly string graphicResourceFileName = "Resources.Resources.Main_Panel.Search_Mode.SearchMode";
		private readonly string stringResourceFileName = "Resources.Resources.Main_Panel.Search_Mode.SearchMode";

		/// <summary>
		/// Localised captions, empty until ApplyCurrentUICulture runs; buttonSelectAll_Click
		/// compares a select-all button's text with strSelectAll to decide whether to check or
		/// uncheck everything, so these must be loaded before that button is used.
		/// </summary>
		private string strSelectAll = string.Empty;
		private string strDeselectAll = string.Empty;
		private string strSwitchSearchChannel = string.Empty;
		private string strSwitchSearchSensor = string.Empty;
		private string strSwitchSearchMotion = string.Empty;

		/// <summary>
		/// Left list: channels in channel mode, sensor/motion items in sensor/motion mode;
		/// checkedListBox2 on the right holds the other kind, kept in ascending ChannelId order.
		/// </summary>
		private System.Windows.Forms.CheckedListBox checkedListBox1;
		private System.Windows.Forms.CheckedListBox checkedListBox2;
		private System.Windows.Forms.Panel panel0;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Button buttonSearchMode;
		private System.Windows.Forms.Button buttonSelectAll1;
		private System.Windows.Forms.Button buttonSelectAll2;
		/// <summary>
		/// Chooses sensors or motions when the lists are built and is passed to every ChannelItem
		/// and event; changing it does not rebuild the lists.
		/// </summary>
		private RECORD_TYPE searchType = RECORD_TYPE.SENSOR;
		/// <summary>
		/// Bit n allows channel n to be listed by AddChannel. At 0 every channel is rejected, so
		/// the mask must be set before channel mode fills the list; setting it later leaves already
		/// listed channels as they are.
		/// </summary>
		private ulong channelMask = 0;
		private SEARCH_MODE searchMode = SEARCH_MODE.BY_CHANNEL;
		// Search server
		private string searchServer = "127.0.0.1";

		private System.Windows.Forms.Splitter splitter;
		private System.Windows.Forms.Panel panel2;

		/// <summary>
		/// Raised from checkedListBox_ItemCheck with the checked channels and sensor/motion items
		/// as they stand after the pending change.
		/// </summary>
		public event CSMCheckedEventHandler OnCSMCheckedEventHandler;
		/// <summary>
		/// Raised after each mode toggle, with null item lists.
		/// </summary>
		public event CSMCheckedEventHandler OnSearchModeChangedEventHandler;

		private System.ComponentModel.Container components = null;

		public SensorMotionSearch()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// searchMode starts at BY_CHANNEL, so this toggle leaves a new control in
			// sensor/motion mode; no handler is attached yet, so no host is told of this switch.
			buttonSearchMode_Click(this, EventArgs.Empty);
		}

		#region RESOURCES

		[Browsable(false)]
		public System.Globalization.CultureInfo CurrentUICulture
		{
			set
			{
				// Names are compared case-sensitively; an equal name returns without reloading any
				// caption.
				if (string.Compare(cultureInfo.Name, value.Name, false, CultureInfo.InvariantCulture) == 0)
				{
					return;
				}
				else
				{
					cultureInfo = value;
					ApplyCurrentUICulture();
				}
			}
			get
			{		
				return cultureInfo;
			}
		}

		#endregion

		#region PROPERTIES

		public ulong SelectedChannelsMask
		{
			get
			{
				ulong mask = 0;
				if (searchMode == SEARCH_MODE.BY_CHANNEL)
				{
					// Bit i stands for list position i of the left list, not for a ChannelId; e.g.
					// positions 0 and 2 checked give 5. In sensor/motion mode the result is always
					// 0.
					for (int i = 0; i < 64; i++)
					{
						if (checkedListBox1.CheckedIndices.Contains(i))
						{
							mask |= ((ulong)1) << i;
						}
					}
				}
				return mask;
			}
		}

		public ulong ChannelMask
		{
			get
			{
				return channelMask;
			}
			set
			{
				channelMask = value;
			}
		}

		public RECORD_TYPE SearchType
		{
			get
			{
				return searchType;
			}
			set
			{
				searchType = value;
			}
		}

		/// <summary>
		/// Another mode than the present one is switched to as the mode button does (the lists
		/// are rebuilt and the host is told); the present one changes nothing.
		/// </summary>
		public SEARCH_MODE SearchMode
		{
			get
			{
				return searchMode;
			}
			set
			{
				if (searchMode != value)
					buttonSearchMode_Click(this, EventArgs.Empty);
			}
		}

		public string SearchServer
		{
			get
			{
				return searchServer;
			}
			set
			{
				searchServer = value;
			}
		}

		#endregion

		#region GLOBALIZATION

		public void ApplyCurrentUICulture()
		{
			// Reloads captions for CurrentUICulture; items added later take cultureInfo in
			// AddChannel and AddSensorMotion, while items already listed keep the culture they
			// were given.
			buttonSelectAll1.Text = Utils.ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "buttonSelectAll", CurrentUICulture);

			buttonSelectAll2.Text = Utils.ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "buttonSelectAll", CurrentUICulture);

			buttonSearchMode.Text = Utils.ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "buttonSwitchSearchChannel", CurrentUICulture);

			strSelectAll = Utils.ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "buttonSelectAll", CurrentUICulture);

			strDeselectAll = Utils.ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "buttonDeselectAll", CurrentUICulture);

			strSwitchSearchChannel = Utils.ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "buttonSwitchSearchChannel", CurrentUICulture);

			strSwitchSearchMotion = Utils.ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "buttonSwitchSearchMotion", CurrentUICulture);

			strSwitchSearchSensor = Utils.ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "buttonSwitchSearchSensor", CurrentUICulture);
		}

		#endregion

		#region UI METHODS

		/// <summary>
		/// BeginUpdate and EndUpdate must be called in pairs; between them neither list repaints,
		/// which suits bulk adds.
		/// </summary>
		internal void BeginUpdate()
		{
			checkedListBox1.BeginUpdate();
			checkedListBox2.BeginUpdate();
		}
		internal void EndUpdate()
		{
			checkedListBox1.EndUpdate();
			checkedListBox2.EndUpdate();
		}

		internal void RefreshSensorMotion()
		{
			// In sensor/motion mode this empties both lists, so the channel list on the right is
			// left empty here; in channel mode it empties only the right list.
			RemoveAllSensorsMotions();
			if (searchMode == SEARCH_MODE.BY_SENSOR_MOTION)
			{
				// Only entries whose server string equals searchServer are used; items repeated
				// across such entries are dropped by AddSensorMotion.
				foreach(ServerSensorsMotions ssm in ServersSensorsMotionsList.ServerItems)
				{
					if (ssm.server == searchServer)
					{
						if (searchType == RECORD_TYPE.SENSOR)
						{
							foreach(SensorMotionItem smi in ssm.SensorItems)
							{
								AddSensorMotion(smi);
							}
						}
						else
						{
							foreach(SensorMotionItem smi in ssm.MotionItems)
							{
								AddSensorMotion(smi);
							}
						}
					}
				}
			}
			else if (searchMode == SEARCH_MODE.BY_CHANNEL)
			{
				// Rebuilds all 64 channel slots; AddChannel skips those whose bit is clear in
				// channelMask.
				RemoveAllChannels();
				for (int i = 0; i < 64; i++)
				{
					AddChannel(new ChannelItem(i, searchType));
				}
			}
		}

		/// <summary>
		/// Drops listed sensor/motion items that are absent from _motions; a checked item is first
		/// reported as unchecked through checkedListBox_ItemCheck so the host's selection no longer
		/// holds it.
		/// </summary>
		internal void AndMotionSenSorBeforeAdd(SensorMotionItem[] _motions)
		{
			//search mode for channel
			bool isRemove = false;
			if (searchMode == SEARCH_MODE.BY_CHANNEL)
			{
				SensorMotionItem delSMItem = null;
				int itemCount = checkedListBox2.Items.Count;
				// Items match on both SensorMotionId and ChannelId. i only advances past a kept
				// item, because Remove shifts the next item into slot i, and itemCount shrinks to
				// match.
				for (int i = 0; i < itemCount; )
				{
					SensorMotionItem smItem = (SensorMotionItem)(checkedListBox2.Items[i]);
					isRemove = true;
					foreach(SensorMotionItem tmpItem in _motions) //find outer checkbox item
					{
						if (smItem.SensorMotionId == tmpItem.SensorMotionId &&
							smItem.ChannelId == tmpItem.ChannelId)
						{
							isRemove = false;
							break;
						}
					}
					if (isRemove)
					{
						delSMItem = smItem;

						int delItemIndex = checkedListBox2.Items.IndexOf(delSMItem);
						if (checkedListBox2.CheckedIndices.Contains(delItemIndex))
						{
							// Unchecked as the new value makes the handler rebuild the selection
							// without this item before it leaves the list.
							ItemCheckEventArgs ie = new ItemCheckEventArgs(delItemIndex, CheckState.Unchecked, CheckState.Checked);
							this.checkedListBox_ItemCheck(checkedListBox2, ie);
						}
						checkedListBox2.Items.Remove(delSMItem);
						--itemCount;
					}
					else
					{
						++i;
					}
				}
			}
			else
			{
				//search mode for sensor and motion
				SensorMotionItem delSMItem = null;
				// Here a match on SensorMotionId alone keeps an item, and only the first unmatched
				// item is removed per call; removal waits until after the loop because the list
				// cannot change while it is enumerated.
				foreach (SensorMotionItem smItem in checkedListBox1.Items) // outter
				{
					isRemove = true;
					foreach(SensorMotionItem tmpItem in _motions) //find outer checkbox item
					{
						if (smItem.SensorMotionId == tmpItem.SensorMotionId)
						{
							isRemove = false;
							break;
						}
					}
					if (isRemove)
					{
						delSMItem = smItem;
						break;
					}
				}
				if (delSMItem != null)
				{
                    int delItemIndex = checkedListBox1.Items.IndexOf(delSMItem);
					if (checkedListBox1.CheckedIndices.Contains(delItemIndex))
					{
						ItemCheckEventArgs ie = new ItemCheckEventArgs(delItemIndex, CheckState.Unchecked, CheckState.Checked);
						this.checkedListBox_ItemCheck(checkedListBox1, ie);
					}
					checkedListBox1.Items.Remove(delSMItem);
				}

			}
		}

		/// <summary>
		/// Channel counterpart of AndMotionSenSorBeforeAdd: items match on ChannelId only, and a
		/// checked channel is reported as unchecked before it is removed.
		/// </summary>
		internal void AndChannelsBeforeAdd(ChannelItem[] _channels)
		{
			//search mode for channel
			bool isRemove = false;
			if (searchMode == SEARCH_MODE.BY_CHANNEL)
			{
				ChannelItem delchItem = null;
				// In channel mode only the first listed channel missing from _channels is removed
				// per call.
				foreach (ChannelItem ciItem in checkedListBox1.Items) // outter
				{
					isRemove = true;
                    foreach(ChannelItem tmpItem in _channels) //find outer checkbox item
					{
						if (ciItem.ChannelId == tmpItem.ChannelId)
						{
							isRemove = false;
							break;
						}
					}
					if (isRemove)
					{
						delchItem = ciItem;
						break;
					}
				}
				if (delchItem != null)
				{
					int delItemIndex = checkedListBox1.Items.IndexOf(delchItem);
					if (checkedListBox1.CheckedIndices.Contains(delItemIndex))
					{
						ItemCheckEventArgs ie = new ItemCheckEventArgs(delItemIndex, CheckState.Unchecked, CheckState.Checked);
						this.checkedListBox_ItemCheck(checkedListBox1, ie);
					}
					checkedListBox1.Items.Remove(delchItem);
				}
			}
				//search mode for sensor and motion
			else
			{
				ChannelItem delchItem = null;
				int itemCount = checkedListBox2.Items.Count;
				// On the right list every missing channel is removed; i advances only past kept
				// items since Remove shifts the rest down.
				for (int i = 0; i < itemCount; )
				{
					ChannelItem chItem = (ChannelItem)(checkedListBox2.Items[i]);
					isRemove = true;
					foreach(ChannelItem tmpItem in _channels) //find outer checkbox item
					{
						if (chItem.ChannelId == tmpItem.ChannelId)
						{
							isRemove = false;
							break;
						}
					}
					if (isRemove)
					{
						delchItem = chItem;

						int delItemIndex = checkedListBox2.Items.IndexOf(delchItem);
						if (checkedListBox2.CheckedIndices.Contains(delItemIndex))
						{
							ItemCheckEventArgs ie = new ItemCheckEventArgs(delItemIndex, CheckState.Unchecked, CheckState.Checked);
							this.checkedListBox_ItemCheck(checkedListBox2, ie);
						}
						checkedListBox2.Items.Remove(delchItem);
						--itemCount;
					}
					else
					{
						++i;
					}
				}
			}
		}

		/// <summary>
		/// Returns false only when the channel's bit in channelMask is clear; e.g. mask 5 (binary
		/// 101) accepts ChannelId 0 and 2 and rejects 1. A channel already listed still returns
		/// true.
		/// </summary>
		internal bool AddChannel(ChannelItem _ci)
		{
			if(((channelMask >> _ci.ChannelId) & (ulong)1) == 0)
				return false;

			_ci.CurrentUICulture = cultureInfo;

			if (searchMode == SEARCH_MODE.BY_CHANNEL)
			{
				bool isUnique = true;
				// The left list keeps insertion order and holds at most one item per ChannelId.
				foreach (ChannelItem tmpci in checkedListBox1.Items)
				{
					if (tmpci.ChannelId == _ci.ChannelId)
					{
						isUnique = false;
						break;
					}
				}
				if (isUnique)
				{
					checkedListBox1.Items.Add(_ci,false);
				}
				// The first item added shows the select-all button and resets its caption.
				if (checkedListBox1.Items.Count == 1)
				{
					buttonSelectAll1.Visible = true;
					buttonSelectAll1.Text = strSelectAll;
				}
			}
			else
			{
				bool isUnique = true;
				ChannelItem chItem = null;
				foreach (ChannelItem ci in checkedListBox2.Items)
				{
					if(ci.ChannelId == _ci.ChannelId)
					{
						isUnique = false;
						chItem = ci;
						break;
					}
				}
				if (isUnique)
				{
					if (checkedListBox2.Items.Count == 0)
					{
						checkedListBox2.Items.Add(_ci,false);
					}
					else
					{
						// Sorted insert: before the first, after the last, or between the
						// neighbours that bracket the id; e.g. ids 2,5,9 plus 7 stops at i=1
						// (5<7<9) and inserts at 2. Equal ids never get here because duplicates
						// are caught above.
						if (((ChannelItem)checkedListBox2.Items[0]).ChannelId > _ci.ChannelId)
						{
							checkedListBox2.Items.Insert(0, _ci);
						}
						else if (((ChannelItem)checkedListBox2.Items[checkedListBox2.Items.Count - 1]).ChannelId < _ci.ChannelId)
						{
							// Both branches insert at Items.Count, that is, they append.
							if (checkedListBox2.Items.Count == 1)
							{
								checkedListBox2.Items.Insert(1, _ci);
							}
							else
							{
								checkedListBox2.Items.Insert(checkedListBox2.Items.Count, _ci);
							}
						}
						else
						{
							for (int i = 0; i < checkedListBox2.Items.Count - 1; i++)
							{
								if (((ChannelItem)checkedListBox2.Items[i]).ChannelId < _ci.ChannelId && 
									((ChannelItem)checkedListBox2.Items[i+1]).ChannelId > _ci.ChannelId)
								{
									checkedListBox2.Items.Insert(i + 1, _ci);
									break;
								}
							}
						}
					}
				}
				else
				{
					// A channel already listed and checked is reported again as newly checked, so
					// the host receives the current selection once more.
					int chItemIndex = checkedListBox2.Items.IndexOf(chItem);
					if (checkedListBox2.CheckedIndices.Contains(chItemIndex))
					{
						ItemCheckEventArgs ie = new ItemCheckEventArgs(chItemIndex, CheckState.Checked, CheckState.Unchecked);
						this.checkedListBox_ItemCheck(checkedListBox2, ie);
					}
				}
				if (checkedListBox2.Items.Count == 1)
				{
					buttonSelectAll2.Visible = true;
					buttonSelectAll2.Text = strSelectAll;
				}
			}
			return true;
		}

		/// <summary>
		/// Adds _smi unless an item with the same SensorMotionId and ChannelId is already listed;
		/// always returns true.
		/// </summary>
		internal bool AddSensorMotion(SensorMotionItem _smi)
		{
			_smi.CurrentUICulture = cultureInfo;

			// In channel mode the right list is ordered by ChannelId, then by SensorMotionId
			// within each channel.
			if (searchMode == SEARCH_MODE.BY_CHANNEL)
			{
				bool isUnique = true;
				foreach (SensorMotionItem smi in checkedListBox2.Items)
				{
					if (_smi.SensorMotionId == smi.SensorMotionId && _smi.ChannelId == smi.ChannelId)
					{
						isUnique = false;
					}
				}
				if (isUnique)
				{
					if (checkedListBox2.Items.Count == 0)
					{
						checkedListBox2.Items.Add(_smi, false);
					}
					else
					{
						int bBIndex = -1;
						int eBIndex = -1;
						// bBIndex and eBIndex end as the first and last positions of items on
						// _smi's channel, or -1 when there are none.
						for (int i = 0; i < checkedListBox2.Items.Count; i++)
						{
							if (((SensorMotionItem)checkedListBox2.Items[i]).ChannelId == _smi.ChannelId)
							{
								if (bBIndex == -1)
								{
									bBIndex = eBIndex = i;
								}
								else
								{
									eBIndex = i;
								}
							}
						}
						// No item on this channel yet: insert by ChannelId alone, the same way
						// AddChannel does.
						if (bBIndex == -1)
						{
							if (((SensorMotionItem)checkedListBox2.Items[0]).ChannelId > _smi.ChannelId)
							{
								checkedListBox2.Items.Insert(0, _smi);
							}
							else if (((SensorMotionItem)checkedListBox2.Items[checkedListBox2.Items.Count - 1]).ChannelId < _smi.ChannelId)
							{
								if (checkedListBox2.Items.Count == 1)
								{
									checkedListBox2.Items.Insert(1, _smi);
								}
								else
								{
									checkedListBox2.Items.Insert(checkedListBox2.Items.Count, _smi);
								}
							}
							else
							{
								for (int i = 0; i < checkedListBox2.Items.Count - 1; i++)
								{
									if (((SensorMotionItem)checkedListBox2.Items[i]).ChannelId < _smi.ChannelId && 
										((SensorMotionItem)checkedListBox2.Items[i+1]).ChannelId > _smi.ChannelId)
									{
										checkedListBox2.Items.Insert(i + 1, _smi);
										break;
									}
								}
							}
						}
						else
						{
							// Within the channel's block: a single item means before or after it;
							// otherwise before the first, after the last, or between bracketing
							// ids. E.g. block ids 1,4 at positions 1-2 and new id 2: the scan
							// finds 1<2<4 at i=1 and inserts at 2.
							if (bBIndex == eBIndex)
							{
								if (((SensorMotionItem)checkedListBox2.Items[bBIndex]).SensorMotionId < _smi.SensorMotionId)
								{
									checkedListBox2.Items.Insert(bBIndex + 1, _smi);
								}
								else
								{
									checkedListBox2.Items.Insert(bBIndex, _smi);
								}
							}
							else if (((SensorMotionItem)checkedListBox2.Items[bBIndex]).SensorMotionId > _smi.SensorMotionId)
							{
								checkedListBox2.Items.Insert(bBIndex, _smi);
							}
							else if (((SensorMotionItem)checkedListBox2.Items[eBIndex]).SensorMotionId < _smi.SensorMotionId)
							{
								checkedListBox2.Items.Insert(eBIndex + 1, _smi);
							}
							else
							{
								for (int i = bBIndex; i < eBIndex; i++)
								{
									if (((SensorMotionItem)checkedListBox2.Items[i]).SensorMotionId < _smi.SensorMotionId && 
										((SensorMotionItem)checkedListBox2.Items[i+1]).SensorMotionId > _smi.SensorMotionId)
									{
										checkedListBox2.Items.Insert(i + 1, _smi);
										break;
									}
								}
							}
						}
					}
				}
				if (checkedListBox2.Items.Count == 1)
				{
					buttonSelectAll2.Visible = true;
					buttonSelectAll2.Text = strSelectAll;
				}
			}
			else
			{
				// In sensor/motion mode the left list keeps insertion order.
				bool isUnique = true;
				foreach (SensorMotionItem smi in checkedListBox1.Items)
				{
					if (_smi.SensorMotionId == smi.SensorMotionId && _smi.ChannelId == smi.ChannelId)
					{
						isUnique = false;
					}
				}
				if (isUnique)
				{
					checkedListBox1.Items.Add(_smi, false);
				}
				if (checkedListBox1.Items.Count == 1)
				{
					buttonSelectAll1.Visible = true;
					buttonSelectAll1.Text = strSelectAll;
				}
			}
			return true;
		}

		internal void RemoveAllSensorsMotions()
		{
			// In sensor/motion mode both lists are cleared but only the left select-all button is
			// hidden.
			if(searchMode == SEARCH_MODE.BY_CHANNEL)
			{
				checkedListBox2.Items.Clear();
				buttonSelectAll2.Visible = false;
			}
			else
			{
				checkedListBox1.Items.Clear();
				checkedListBox2.Items.Clear();
				buttonSelectAll1.Visible = false;
			}
		}

		internal void RemoveAllChannels()
		{
			// Clears whichever list holds channels in the current mode and hides its select-all
			// button.
			if (searchMode == SEARCH_MODE.BY_CHANNEL)
			{
				checkedListBox1.Items.Clear();
				buttonSelectAll1.Visible = false;
			}
			else
			{
				checkedListBox2.Items.Clear();
				buttonSelectAll2.Visible = false;
			}
		}
		#endregion

		#region CALLBACKS

		private void buttonSelectAll_Click(object sender, EventArgs e)
		{
			bool isSelect = false;
			// The caption decides the action: strSelectAll means check all and flips to
			// strDeselectAll; any other caption unchecks all and flips back.
			if (string.Compare(((Button)sender).Text, strSelectAll, false, System.Globalization.CultureInfo.InvariantCulture) == 0)
			{
				((Button)sender).Text = strDeselectAll;
				isSelect = true;
			}
			else
			{
				((Button)sender).Text = strSelectAll;
				isSelect = false;
			}
			CheckedListBox det = null;
			if(sender == buttonSelectAll1)
			{
				det = checkedListBox1;
			}
			else
			{
				det = checkedListBox2;
			}

			// With triggerUpdate false the handler ignores every item but the last, so the host
			// gets one notification instead of one per item.
			triggerUpdate = false;
			for (int i = 0; i < det.Items.Count; i++)
			{
				// The last item is first set to the opposite state while updates are off, so the
				// final SetItemChecked is a real change and raises ItemCheck, which then builds
				// the full selection. An empty list raises none.
				if (i == det.Items.Count - 1)
				{
					//to update function
					det.SetItemChecked(i, !isSelect);
					triggerUpdate = true;
				}
				det.SetItemChecked(i, isSelect);
			}
			triggerUpdate = true;
		}

		/// <summary>
		/// When false, checkedListBox_ItemCheck returns at once; only buttonSelectAll_Click clears
		/// it.
		/// </summary>
		private bool triggerUpdate = true;
		/// <summary>
		/// ItemCheck fires before the list applies the new state, so CheckedIndices still shows the
		/// old one; the count adds one and e.Index is treated apart to reflect the pending change.
		/// </summary>
		private void checkedListBox_ItemCheck(object sender, System.Windows.Forms.ItemCheckEventArgs e)
		{
			if (triggerUpdate == false)
				return;
			CheckedListBox ckb = (CheckedListBox)sender;
			bool isSameBrother = true;
			if (e.NewValue == CheckState.Checked)
			{
				if (ckb == checkedListBox1)
				{
					// Checking the last unchecked item switches the caption to strDeselectAll; any
					// uncheck switches it back to strSelectAll.
					if((ckb.CheckedItems.Count + 1) == ckb.Items.Count)
					{
						buttonSelectAll1.Text = strDeselectAll;
					}
					// isSameBrother ends true when the left list changed and false for the right
					// one; it is passed on in the event.
					isSameBrother = true;
				}
				else
				{
					if ((ckb.CheckedItems.Count + 1) == ckb.Items.Count)
					{
						buttonSelectAll2.Text = strDeselectAll;
					}
					isSameBrother = false;
				}
			}
			else
			{
				if (ckb == checkedListBox1)
				{
					buttonSelectAll1.Text = strSelectAll;
					isSameBrother = true;
				}
				else
				{
					buttonSelectAll2.Text = strSelectAll;
					isSameBrother = false;
				}
			}
			CheckedListBox bro = null;
			CheckedListBox par = null;
			ArrayList csItems = new ArrayList();
			ArrayList smItems = new ArrayList();
			// bro always gets the list of ChannelItems and par the list of SensorMotionItems,
			// whichever side they sit on in this mode.
			if (searchMode == SEARCH_MODE.BY_CHANNEL)
			{
				bro = checkedListBox1;
				par = checkedListBox2;
			}
			else
			{
				bro = checkedListBox2;
				par = checkedListBox1;
			}
			int i;
			// In each of the four branches the list that changed is rebuilt with e applied and the
			// other list's checked items are copied as they stand. E.g. in channel mode with
			// channel 0 checked, checking channel 2 gives csItems [0, 2].
			if (searchMode == SEARCH_MODE.BY_CHANNEL && isSameBrother != false)
			{
				for (i = 0; i < bro.Items.Count; i++)
				{
					if (e.NewValue == CheckState.Checked && e.Index == i)
					{
						csItems.Add((ChannelItem)bro.Items[i]);
					}
					else if (e.NewValue == CheckState.Unchecked && e.Index == i)
					{
					}
					else
					{
						if (bro.CheckedIndices.Contains(i))
						{
							csItems.Add((ChannelItem)bro.Items[i]);
						}
					}
				}
				for (int j = 0; j < par.CheckedIndices.Count; j++)
				{
					smItems.Add((SensorMotionItem)par.Items[par.CheckedIndices[j]]);
				}
			}
			else if (searchMode == SEARCH_MODE.BY_CHANNEL && isSameBrother == false)
			{
				for (i = 0; i < par.Items.Count; i++)
				{
					if (e.NewValue == CheckState.Checked && e.Index == i)
					{
						smItems.Add((SensorMotionItem)par.Items[i]);
					}
					else if (e.NewValue == CheckState.Unchecked && e.Index == i)
					{
					}
					else
					{
						if (par.CheckedIndices.Contains(i))
						{
							smItems.Add((SensorMotionItem)par.Items[i]);
						}
					}
				}
				for (int j = 0; j < bro.CheckedIndices.Count; j++)
				{
					csItems.Add((ChannelItem)bro.Items[bro.CheckedIndices[j]]);
				}
			}
			if (searchMode == SEARCH_MODE.BY_SENSOR_MOTION && isSameBrother != false)
			{
				for (i = 0; i < par.Items.Count; i++)
				{
					if (e.NewValue == CheckState.Checked && e.Index == i)
					{
						smItems.Add((SensorMotionItem)par.Items[i]);
					}
					else if (e.NewValue == CheckState.Unchecked && e.Index == i)
					{
					}
					else
					{
						if (par.CheckedIndices.Contains(i))
						{
							smItems.Add((SensorMotionItem)par.Items[i]);
						}
					}
				}
				for (int j = 0; j < bro.CheckedIndices.Count; j++)
				{
					csItems.Add((ChannelItem)bro.Items[bro.CheckedIndices[j]]);
				}
			}
			else if (searchMode == SEARCH_MODE.BY_SENSOR_MOTION && isSameBrother == false)
			{
				for (i = 0; i < bro.Items.Count; i++)
				{
					if (e.NewValue == CheckState.Checked && e.Index == i)
					{
						csItems.Add((ChannelItem)bro.Items[i]);
					}
					else if (e.NewValue == CheckState.Unchecked && e.Index == i)
					{
					}
					else
					{
						if (bro.CheckedIndices.Contains(i))
						{
							csItems.Add((ChannelItem)bro.Items[i]);
						}
					}
				}
				for (int j = 0; j < par.CheckedIndices.Count; j++)
				{
					smItems.Add((SensorMotionItem)par.Items[par.CheckedIndices[j]]);
				}
			}
			// Both lists hold checked items in list order.
			CSMCheckedEventArgs theCheckedEvent = new CSMCheckedEventArgs(isSameBrother, searchMode, searchType, csItems, smItems);
			if (OnCSMCheckedEventHandler != null)
			{
				OnCSMCheckedEventHandler(this, theCheckedEvent);
			}

		}

		/// <summary>
		/// Clears while the old mode is still set and refills after changing it, because the Remove
		/// and Add methods pick their list from searchMode; swapping that order would clear or fill
		/// the wrong side.
		/// </summary>
		private void buttonSearchMode_Click(object sender, EventArgs e)
		{
			int i;
			if (searchMode == SEARCH_MODE.BY_CHANNEL)
			{
				//to show motion or sensor
				panel1.Size = new Size((int)(panel0.Size.Width * 0.56), panel0.Size.Height);
				buttonSearchMode.Text = strSwitchSearchChannel;
				RemoveAllChannels();
				RemoveAllSensorsMotions();
				searchMode = SEARCH_MODE.BY_SENSOR_MOTION;
				RefreshSensorMotion();
			}
			else
			{
				panel1.Size = new Size((int)(panel0.Size.Width * 0.44), panel0.Size.Height);
				// In channel mode the button shows the sensor or motion caption, according to
				// searchType.
				buttonSearchMode.Text = (searchType == RECORD_TYPE.SENSOR) ? strSwitchSearchSensor : strSwitchSearchMotion;
				RemoveAllSensorsMotions();
				RemoveAllChannels();
				searchMode = SEARCH_MODE.BY_CHANNEL;
				for (i = 0; i < 64; i++)
				{
					AddChannel(new ChannelItem(i, searchType));
				}
			}

			if (OnSearchModeChangedEventHandler != null)
			{
				// Hosts get the new mode and searchType with null item lists and isSameBrother
				// false; the lists have just been rebuilt with nothing checked.
				OnSearchModeChangedEventHandler(this, new CSMCheckedEventArgs(false, searchMode, searchType, null, null));
			}

		}

		#endregion

		#region INTERNAL

		/// <summary>
		/// Disposes the designer's component container when disposing is true, then the base
		/// control.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.panel0 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.checkedListBox2 = new System.Windows.Forms.CheckedListBox();
            this.buttonSelectAll2 = new System.Windows.Forms.Button();
            this.splitter = new System.Windows.Forms.Splitter();
            this.panel1 = new System.Windows.Forms.Panel();
            this.checkedListBox1 = new System.Windows.Forms.CheckedListBox();
            this.buttonSelectAll1 = new System.Windows.Forms.Button();
            this.buttonSearchMode = new System.Windows.Forms.Button();
            this.panel0.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel0
            // 
            this.panel0.BackColor = System.Drawing.Color.RosyBrown;
            this.panel0.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel0.Controls.Add(this.panel2);
            this.panel0.Controls.Add(this.splitter);
            this.panel0.Controls.Add(this.panel1);
            this.panel0.Controls.Add(this.buttonSearchMode);
            this.panel0.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel0.Location = new System.Drawing.Point(0, 0);
            this.panel0.Name = "panel0";
            this.panel0.Size = new System.Drawing.Size(248, 288);
            this.panel0.TabIndex = 19;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.checkedListBox2);
            this.panel2.Controls.Add(this.buttonSelectAll2);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(141, 23);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(105, 263);
            this.panel2.TabIndex = 24;
            // 
            // checkedListBox2
            // 
            this.checkedListBox2.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.checkedListBox2.CheckOnClick = true;
            this.checkedListBox2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkedListBox2.HorizontalScrollbar = true;
            this.checkedListBox2.IntegralHeight = false;
            this.checkedListBox2.Location = new System.Drawing.Point(0, 0);
            this.checkedListBox2.Name = "checkedListBox2";
            this.checkedListBox2.Size = new System.Drawing.Size(105, 240);
            this.checkedListBox2.TabIndex = 6;
            this.checkedListBox2.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.checkedListBox_ItemCheck);
            // 
            // buttonSelectAll2
            // 
            this.buttonSelectAll2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.buttonSelectAll2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonSelectAll2.Location = new System.Drawing.Point(0, 240);
            this.buttonSelectAll2.Name = "buttonSelectAll2";
            this.buttonSelectAll2.Size = new System.Drawing.Size(105, 23);
            this.buttonSelectAll2.TabIndex = 0;
            this.buttonSelectAll2.Text = "Select All";
            this.buttonSelectAll2.Visible = false;
            this.buttonSelectAll2.Click += new System.EventHandler(this.buttonSelectAll_Click);
            // 
            // splitter
            // 
            this.splitter.Location = new System.Drawing.Point(138, 23);
            this.splitter.Name = "splitter";
            this.splitter.Size = new System.Drawing.Size(3, 263);
            this.splitter.TabIndex = 23;
            this.splitter.TabStop = false;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.checkedListBox1);
            this.panel1.Controls.Add(this.buttonSelectAll1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel1.Location = new System.Drawing.Point(0, 23);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(138, 263);
            this.panel1.TabIndex = 22;
            // 
            // checkedListBox1
            // 
            this.checkedListBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.checkedListBox1.CheckOnClick = true;
            this.checkedListBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkedListBox1.HorizontalScrollbar = true;
            this.checkedListBox1.IntegralHeight = false;
            this.checkedListBox1.Location = new System.Drawing.Point(0, 0);
            this.checkedListBox1.Name = "checkedListBox1";
            this.checkedListBox1.Size = new System.Drawing.Size(138, 240);
            this.checkedListBox1.TabIndex = 4;
            this.checkedListBox1.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.checkedListBox_ItemCheck);
            // 
            // buttonSelectAll1
            // 
            this.buttonSelectAll1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.buttonSelectAll1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonSelectAll1.Location = new System.Drawing.Point(0, 240);
            this.buttonSelectAll1.Name = "buttonSelectAll1";
            this.buttonSelectAll1.Size = new System.Drawing.Size(138, 23);
            this.buttonSelectAll1.TabIndex = 0;
            this.buttonSelectAll1.Text = "Select All";
            this.buttonSelectAll1.Visible = false;
            this.buttonSelectAll1.Click += new System.EventHandler(this.buttonSelectAll_Click);
            // 
            // buttonSearchMode
            // 
            this.buttonSearchMode.Dock = System.Windows.Forms.DockStyle.Top;
            this.buttonSearchMode.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonSearchMode.Location = new System.Drawing.Point(0, 0);
            this.buttonSearchMode.Name = "buttonSearchMode";
            this.buttonSearchMode.Size = new System.Drawing.Size(246, 23);
            this.buttonSearchMode.TabIndex = 18;
            this.buttonSearchMode.Click += new System.EventHandler(this.buttonSearchMode_Click);
            // 
            // SensorMotionSearch
            // 
            this.Controls.Add(this.panel0);
            this.Name = "SensorMotionSearch";
            this.Size = new System.Drawing.Size(248, 288);
            this.panel0.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion
		#endregion
	}
}
