/*
 * Represents one IP camera as a row in a tree list: it stores the camera's connection details and
 * builds editor controls that sit in the row's cells as sub-items. The main constructor fills
 * those controls from its parameters, and the copy constructor rebuilds a node by reading another
 * node's public properties. The properties convert between stored values and control state, such
 * as a resolution bitmask to combo entries, a frame rate carrying a BBP offset, and a channel
 * bitmask to checked items. Which cells are visible is recalculated from the model type, the
 * view-only flag, the FPS state and the channel selection. The shared IPCameraSetup supplies
 * localized texts, PTZ lists, the channel count and the maximum frame rate.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

using CSEnvironment;

using GraphicControls.Controls.PELBETRO_Specific.IP_Camera_Setup;

using GraphicControls.Controls.ComboBoxes.ComboBoxFlat;
using GraphicControls.Controls.ComboBoxes.ComboCheckedBoxFlat;
using GraphicControls.Controls.PELBETRO_Specific.Capture_Card_Setup.Video_Setup;
using GraphicControls.Controls.PELBETRO_Specific.Hardware_Setup;
using GraphicControls.Controls.Misc;
using GraphicControls.Controls.TextBoxes;
using GraphicControls.Controls.Tree_n_List_Views;

using ComboBox = GraphicControls.Controls.ComboBoxes.ComboBoxFlat.ComboBox;
using NumericUpDown = GraphicControls.Controls.Misc.NumericUpDown;

namespace GraphicControls.Controls.PELBETRO_Specific.IP_Camera_Setup
{
	public class IpCameraTreeListNode : TreeListNode
	{
		IPCameraSetup ipCameraSetup;
		IP_CAMERA_NODE_TYPE nodeType;
		/// <summary>
		/// Bit i set means resolution value i is offered; the constructor and the SupportedResMask
		/// setter turn each set bit into one combo entry.
		/// </summary>
		ulong supportedResMask; //flags for supported resolutions

		int port = -1; //device used port 

		private string model = "";
		/// <summary>
		/// Also cast to IP_CAMERA_MODEL_TYPE to pick the PTZ list and the visible cells; value 9
		/// switches the FPS spinner into the one-third scale.
		/// </summary>
		private int modelIndex = -1; //index of ip camera model from supportedCamerasList.
		private bool displayIPCameraIndex = false;

		private int ipCameraIndex = -1; //index of ip camera in ip cameras list.
		private int videoSourceIndex = -1; //= -1 =="new" channel "<None>", other index (0,1,2,3..) for set channel.

		private string ipAddress = "";
		private string strUserName = "";
		private string strPassword = "";

		ComboBox comboBoxResolution;
		NumericUpDown numericUpDownFPS;
		/// <summary>
		/// Raw capturing frame rate as last assigned; -1 marks a camera with no FPS value, which
		/// hides the FPS cell and makes NumericFPS return -1.
		/// </summary>
		int _numericFPS;
		ComboBox comboBoxPTZProtocol;
		ComboCheckedBox comboBoxHWChannel;
		TextBoxAlphanumeric textBoxLocationName;
		CheckBox checkBoxAudio;

		bool viewInfoOnly = false;
		bool showSubItems;

		string fullModelName = "";

		/// <summary>
		/// When true, the FPS spinner range is divided by three and NumericFPS adds 31 to its
		/// encoded result.
		/// </summary>
		bool bBBPFrameType = false;

		/// <summary>
		/// Bit flags combined into the base node's ShowSubItemsMask, one bit per editable cell.
		/// </summary>
		enum IP_CAMERA_SUB_ITEMS_MASK : uint
		{
			NONE = 0x00000000,

			IP_ADDRESS = 0x00000001,
			VIDEO_INPUT = 0x00000002,
			RESOLUTION = 0x00000004,
			FPS = 0x00000008,
			PTZ_PROTOCOL = 0x00000010,
			CHANNEL_INPUT = 0x00000020,
			LOCATION_NAME = 0x00000040,
			AUDIO = 0x00000080,

			ALL = 0xFFFFFFFF	
		};

		/// <summary>
		/// Gives the location-name box its font, border and 32-character limit, and blocks
		/// characters listed below; the Tag holds a width, as with the other cell controls.
		/// </summary>
		void CreateTextBoxAlphanumeric(TextBoxAlphanumeric textbox)
		{
			textbox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			textbox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			textbox.InvalidChars = new char[] {'%', 
												  '*',
												  '\"',
												  '+',
												  '?',
												  '>',
												  '<',
												  '\\', //92
												  '`', //96
												  '|', //124
												  '/' //47
											  };
			textbox.MaxLength = 32;

			textbox.Location = new System.Drawing.Point(0, 0);
			textbox.Size = new System.Drawing.Size(100, 20);

			textbox.Tag = 120;//width;
		}

		/// <summary>
		/// Builds an empty node with no setup object and a zero resolution mask, so no resolution,
		/// PTZ or channel entries are created.
		/// </summary>
		public IpCameraTreeListNode()
			: this(
				null,
				IP_CAMERA_NODE_TYPE.UNKNOWN,
				string.Empty,
				-1,
				-1, false,
				-1,
				string.Empty,
				0,
				0,
				ANALOG_VIDEO_INPUT_STANDARD.NONE,
				0,
				0,
				string.Empty,
				string.Empty,
				string.Empty,
				string.Empty
				)
		{
		}

		/// <summary>
		/// Copies through the public properties, so the copy reflects the other node's current
		/// control state. In BBP mode NumericFPS returns its value plus 31; the main constructor
		/// sees a value above 30 and turns BBP back on. The video standard is not copied and is
		/// passed as NONE.
		/// </summary>
		public IpCameraTreeListNode(IpCameraTreeListNode _clone)
			: this(
				_clone.ipCameraSetup,
				_clone.NodeType,
				_clone.Model, //model
				_clone.ModelIndex, //modelIndex
				_clone.IPCameraIndex, //ip camera index
				_clone.DisplayIPCameraIndex, //display IP camera index flag 
				_clone.VideoSourceIndex, //video source index
				_clone.IPAddress, //ip address
				_clone.Port, //port
				_clone.Resolution,
				ANALOG_VIDEO_INPUT_STANDARD.NONE,
				_clone.SupportedResMask,
				_clone.FrameTypeBBP ? _clone.NumericFPS : _clone.CapturingFPS, //capturing fps
				_clone.UserName, //user name
				_clone.Password, //password
				_clone.LocationName, //location name
				_clone.FullModelName //full model name
				)
		{
		}

		public IpCameraTreeListNode(
			IPCameraSetup _ipCameraSetup,
			IP_CAMERA_NODE_TYPE _nodeType,
			string _model,
			int _modelIndex,
			int _ipCameraIndex,
			bool _displayIPCameraIndex,
			int _videoSourceIndex,
			string _ipAddress,
			int _port,
			VIDEO_DATA_RESOLUTION _resolution,
			ANALOG_VIDEO_INPUT_STANDARD _videoStandard,
			ulong _supportedResMask,
			int _capturingFPS,
			string _username,
			string _password,
			string _locationname,
			string _fullmodelname
			)
		{
			ipCameraSetup = _ipCameraSetup;
			nodeType = _nodeType;

			model = _model;
			modelIndex = _modelIndex;
			ipCameraIndex = _ipCameraIndex;
			displayIPCameraIndex = _displayIPCameraIndex;
			videoSourceIndex = _videoSourceIndex;

			ipAddress = _ipAddress;
			port = _port;

			string tempStr;

			strUserName = _username;
			strPassword = _password;

			fullModelName = _fullmodelname;
			// A non-empty full model name takes priority over the short model as the node text;
			// the setters below repeat this rule.
			if (fullModelName != "") this.Text = fullModelName;
			else this.Text = model;

			ContainerSubListViewItem subIPAddr = new ContainerSubListViewItem(_ipAddress + " (" + port.ToString() + ")");

			// Shown 1-based, so camera index 0 reads "1"; a negative index leaves the cell blank.
			tempStr = _ipCameraIndex >= 0 ? (_ipCameraIndex + 1).ToString() : "";
			ContainerSubListViewItem subInputVideo = new ContainerSubListViewItem(tempStr);

			comboBoxResolution = new ComboBox();
			comboBoxResolution.DropDownWidth = 65;
			comboBoxResolution.Name = "comboBoxResolution";
			comboBoxResolution.SelectedIndex = -1;
			comboBoxResolution.SelectedItem = null;
			comboBoxResolution.Size = new System.Drawing.Size(140, 21);
			comboBoxResolution.Tag = 90; //width of control;
			comboBoxResolution.TextAlign = HorizontalAlignment.Left;
			comboBoxResolution.VisibleItemsNumber = 10;

			this.supportedResMask = _supportedResMask;
			// Example: mask 0b1010 adds resolutions 1 and 3, sorts them, then appends the disable
			// entry at index 2, so EnableItemMask becomes 4. A zero mask skips the whole block and
			// leaves the combo empty.
			if (_supportedResMask > 0)
			{
				CameraResolution res;
				for (int i = 0; i < 64; i++)
				{
					if ((((long)1 << i) & (long)_supportedResMask) != 0)
					{
						res = new CameraResolution(_videoStandard, (VIDEO_DATA_RESOLUTION)(byte)i);
						comboBoxResolution.Items.Add(res.ToString(), res);
					}
				}

				ComboBoxResolutionComparer resolutionComparer = new ComboBoxResolutionComparer();
				comboBoxResolution.Items.Sort(resolutionComparer);

				res = new CameraResolution(_videoStandard, (VIDEO_DATA_RESOLUTION)0);
				// The disable entry is appended after sorting so that it always stays last in the
				// list.
				int res_index = comboBoxResolution.Items.Add(ipCameraSetup.GetDisableText(), res);
				comboBoxResolution.EnableItemMask = ((ulong)1 << res_index);

				if (comboBoxResolution.Items.Count <= comboBoxResolution.VisibleItemsNumber)
					comboBoxResolution.DropDownWidth = 65;
				else
					comboBoxResolution.DropDownWidth = 85;
			}

			// Selects the first entry whose resolution equals the requested one; if none matches,
			// nothing is selected and Resolution reports INVALID_RESOLUTION.
			foreach (ComboItem it in comboBoxResolution.Items)
			{
				if (((CameraResolution)it.Tag).Resolution == _resolution)
				{
					comboBoxResolution.SelectedItem = it;
					break;
				}
			}

			ContainerSubListViewItem subResol = new ContainerSubListViewItem(comboBoxResolution);

			numericUpDownFPS = new NumericUpDown();
			// Values above 30 carry the BBP encoding produced by NumericFPS. Example: 46 % 31 =
			// 15, and 15 / 3 = 5 frames on the spinner.
			if (_capturingFPS > 30) //<-- using BBP frame type... need to recalculate 
			{
				bBBPFrameType = true;

				_capturingFPS = _capturingFPS % 31 / 3;
			}
			int tempOtherFPS = GetMaxFrameRate();
			// In the one-third scale with a maximum of 30, the spinner allows at most 10.
			if (modelIndex == 9 || bBBPFrameType) //TYPE_ARECONT_AV2000
				tempOtherFPS = tempOtherFPS / 3;

			numericUpDownFPS.Maximum = tempOtherFPS;
			numericUpDownFPS.Minimum = (_resolution == 0 ? 0 : 1);
			numericUpDownFPS.Name = "numericUpDownFPS";
			numericUpDownFPS.Font = new Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
			numericUpDownFPS.Size = new System.Drawing.Size(50, 21);
			numericUpDownFPS.Tag = 40; //width of control;

			// Clamps the start value into 1..maximum; CapturingFPS below clamps again against the
			// minimum set just above.
			if (_capturingFPS < 1) //value from camera, old setting, no camera... etc
				numericUpDownFPS.Value = new Decimal(1);
			else if (_capturingFPS > tempOtherFPS)
				numericUpDownFPS.Value = tempOtherFPS;
			else
				numericUpDownFPS.Value = _capturingFPS;
			CapturingFPS = _capturingFPS;

			ContainerSubListViewItem subFPS = new ContainerSubListViewItem(numericUpDownFPS);

			comboBoxPTZProtocol = new ComboBox();
			comboBoxPTZProtocol.Text = "NONE";
			comboBoxPTZProtocol.Name = "comboBoxPTZProtocol";
			comboBoxPTZProtocol.SelectedIndex = -1;
			comboBoxPTZProtocol.Size = new System.Drawing.Size(120, 21);
			comboBoxPTZProtocol.DropDownWidth = (int)(1.3 * comboBoxPTZProtocol.Width);
			comboBoxPTZProtocol.Tag = 90; //width of control;			

			ArrayList ptzList;
			NameListItem tag;

			// Item tags are indexed from 0 in list order. The multiple-PTZ entry is appended last,
			// with index equal to the list count, and becomes the only bit in EnableItemMask.
			if (ipCameraSetup != null)
			{
				ptzList = ipCameraSetup.GetVisiblePTZList((IP_CAMERA_MODEL_TYPE)modelIndex);

				tag = null;
				int i = 0;
				for (i = 0; i < ptzList.Count; i++)
				{
					tempStr = ptzList[i].ToString();
					tag = new NameListItem(i, tempStr, NAME_LIST_ITEM_TYPE.PTZ);
					comboBoxPTZProtocol.Items.Add(tempStr, tag);
				}

				//добавить сообщение - multiple PTZ.
				tag = new NameListItem(i, ipCameraSetup.GetMultiplePTZText(), NAME_LIST_ITEM_TYPE.PTZ);
				int multiple_ptz_index = comboBoxPTZProtocol.Items.Add(ipCameraSetup.GetMultiplePTZText(), tag);
				comboBoxPTZProtocol.EnableItemMask = ((ulong)1 << multiple_ptz_index);
			}
			ContainerSubListViewItem subPTZ = new ContainerSubListViewItem(comboBoxPTZProtocol);

			comboBoxHWChannel = new ComboCheckedBox();
			comboBoxHWChannel.CheckOnClick = true;
			comboBoxHWChannel.DropDownWidth = 60;
			comboBoxHWChannel.Name = "comboBoxHWChannel";
			comboBoxHWChannel.SelectedIndex = -1;
			comboBoxHWChannel.SelectedItem = null;
			comboBoxHWChannel.Size = new System.Drawing.Size(90, 21);
			comboBoxHWChannel.Tag = 80; //width of control;
			comboBoxHWChannel.TextAlign = HorizontalAlignment.Left;
			comboBoxHWChannel.VisibleItemsNumber = 10;

			ArrayList enabled = new ArrayList();
			if (ipCameraSetup != null)
			{
				// Labels are 1-based and tags are 0-based channel ids, and every channel starts
				// enabled.
				for (int ch_id = 0; ch_id < ipCameraSetup.TotalSupportedChannels; ch_id++)
				{
					comboBoxHWChannel.Items.Add((ch_id + 1).ToString(), ch_id);
					enabled.Add(ch_id);
				}
			}

			comboBoxHWChannel.EnableItemIndex = enabled;
			comboBoxHWChannel.SelectedIndexChanged += new EventHandler(comboBoxHWChannel_SelectedIndexChanged);

			ContainerSubListViewItem subChannels = new ContainerSubListViewItem(comboBoxHWChannel);

			textBoxLocationName = new TextBoxAlphanumeric();
			CreateTextBoxAlphanumeric(textBoxLocationName);
			textBoxLocationName.Text = _locationname;

			ContainerSubListViewItem subLocationName = new ContainerSubListViewItem(textBoxLocationName);

			checkBoxAudio = new CheckBox();
			checkBoxAudio.CheckAlign = ContentAlignment.MiddleCenter;
			checkBoxAudio.FlatStyle = FlatStyle.Flat;
			checkBoxAudio.Name = "checkBoxAudio";
			checkBoxAudio.Size = new System.Drawing.Size(33, 21);
			checkBoxAudio.Text = "";
			checkBoxAudio.Tag = 40; //width of control;

			ContainerSubListViewItem subAudio = new ContainerSubListViewItem(checkBoxAudio);

			// Only single-input cameras receive cells; other node types show just their text.
			if (nodeType == IP_CAMERA_NODE_TYPE.SINGLE_INPUT_CAMERA)
			{
				SubItems.AddRange(new ContainerSubListViewItem[] {
				subIPAddr,
				subInputVideo,
				subResol,
				subFPS,
				subPTZ,
				subChannels,
				subLocationName
			});
			}
		}

		#region PublicProperties

		internal bool ViewInfoOnly
		{
			get { return viewInfoOnly; }
			// The flag is stored before the mask is recalculated, because UpdateShowSubItemsMask
			// reads it and clears every cell when it is true.
			set
			{
				if (value)
				{
					comboBoxHWChannel.Enabled = false;
					comboBoxResolution.Enabled = false;
					numericUpDownFPS.Enabled = false;
				}
				else
				{
					comboBoxHWChannel.Enabled = true;
					comboBoxResolution.Enabled = true;
					numericUpDownFPS.Enabled = true;
				}

				viewInfoOnly = value;

				UpdateShowSubItemsMask();
			}
		}
		public VIDEO_DATA_RESOLUTION FrameResolution //used for capture cards setup page.
		{
			// This reads and sets the selection of the resolution combo box.
			get { return Resolution; }
			// Unlike the Resolution setter, this stops at the first match and does not touch the
			// FPS minimum or the model name.
			set
			{
				foreach (ComboItem it in comboBoxResolution.Items)
				{
					if (((CameraResolution)it.Tag).Resolution == value)
					{
						comboBoxResolution.SelectedItem = it;
						break;
					}
				}
			}
		}
		public IP_CAMERA_NODE_TYPE NodeType
		{
			get { return nodeType; }
		}
		public bool DisplayIPCameraIndex
		{
			get { return displayIPCameraIndex; }
			set
			{
				displayIPCameraIndex = value;

				if (fullModelName != "") this.Text = fullModelName;
				else this.Text = model;
			}
		}
		public string Model
		{
			get { return model; }
			set
			{
				// Case-sensitive comparison; an unchanged value returns without refreshing the
				// text.
				if (string.Compare(this.model, value, false, CultureInfo.InvariantCulture) == 0) return;

				model = value;

				if (fullModelName != "") this.Text = fullModelName;
				else this.Text = model;
			}
		}
		public int ModelIndex
		{
			get { return modelIndex; }
		}

		public ulong SupportedResMask
		{
			get
			{
				return supportedResMask;
			}
			// Ignores zero, an unchanged mask and an empty combo. The video standard is read from
			// the current first entry before the list is cleared, and the list is then rebuilt the
			// same way the constructor builds it.
			set
			{
				if ((value == 0) ||
					(supportedResMask == value) ||
					comboBoxResolution.Items.Count == 0)
					return;

				supportedResMask = value;

				ANALOG_VIDEO_INPUT_STANDARD standard = ((CameraResolution)(comboBoxResolution.Items[0].Tag)).VideoStandard;

				comboBoxResolution.Items.Clear();

				if (supportedResMask > 0)
				{
					CameraResolution res = null;
					int res_index = 0;
					for (int i = 0; i < 64; i++)
					{
						if ((((long)1 << i) & (long)supportedResMask) != 0)
						{
							res = new CameraResolution(standard, (VIDEO_DATA_RESOLUTION)(byte)i);
							comboBoxResolution.Items.Add(res.ToString(), res);
						}
					}

					ComboBoxResolutionComparer resolutionComparer = new ComboBoxResolutionComparer();
					comboBoxResolution.Items.Sort(resolutionComparer);

					res = new CameraResolution(standard, (VIDEO_DATA_RESOLUTION)0);
					res_index = comboBoxResolution.Items.Add(ipCameraSetup.GetDisableText(), res);
					comboBoxResolution.EnableItemMask = ((ulong)1 << res_index);

					if (comboBoxResolution.Items.Count <= comboBoxResolution.VisibleItemsNumber)
						comboBoxResolution.DropDownWidth = 65;
					else
						comboBoxResolution.DropDownWidth = 85;
				}
			}
		}
		public int IPCameraIndex
		{
			get { return ipCameraIndex; }
		}
		public int VideoSourceIndex
		{
			get { return videoSourceIndex; }
		}
		public string IPAddress
		{
			get { return ipAddress; }
			set { ipAddress = value; }
		}
		public int Port
		{
			get { return port; }
			set { port = value; }
		}
		public VIDEO_DATA_RESOLUTION Resolution //resolution <<-- combobox
		{
			get
			{
				// A zero mask or an empty selection both report INVALID_RESOLUTION rather than a
				// real value.
				if ((supportedResMask == 0) || (comboBoxResolution.SelectedItem == null))
					return VIDEO_DATA_RESOLUTION.INVALID_RESOLUTION;
				return ((CameraResolution)comboBoxResolution.SelectedItem.Tag).Resolution;
			}
			set
			{
				// There is no break here, so if several entries match, the last one stays
				// selected.
				foreach (ComboItem it in comboBoxResolution.Items)
				{
					if (((CameraResolution)it.Tag).Resolution == value)
					{
						comboBoxResolution.SelectedItem = it;
					}
				}

				// A disconnected camera loses its full model name, so the text falls back to the
				// model, and it may show 0 FPS; every other value raises the minimum to 1.
				if (value == VIDEO_DATA_RESOLUTION.NOT_CONNECTED)
				{
					this.FullModelName = "";
					numericUpDownFPS.Minimum = 0;
					return;
				}

				numericUpDownFPS.Minimum = 1;
			}
		}
		public int CapturingFPS
		{
			get { return _numericFPS; }
			set
			{
				_numericFPS = value;

				// -1 hides the FPS cell and puts the spinner at the setup's maximum frame rate.
				if (_numericFPS == -1) //new (usual ip-camera), clean subitems - clear values
				{
					this.ShowSubItemsMask &= (uint)~(IP_CAMERA_SUB_ITEMS_MASK.FPS);
					numericUpDownFPS.Value = GetMaxFrameRate();
				}
				else
				{
					// Out-of-range values are clamped on the spinner only; _numericFPS keeps the
					// raw value, for example 40 is stored while the spinner shows 30.
					if ((decimal)value < numericUpDownFPS.Minimum)
					{
						numericUpDownFPS.Value = numericUpDownFPS.Minimum;
						return;
					}

					if ((decimal)value > numericUpDownFPS.Maximum)
					{
						numericUpDownFPS.Value = numericUpDownFPS.Maximum;
						return;
					}

					numericUpDownFPS.Value = _numericFPS;
				}
			}
		}
		public int NumericFPS //numericUpDownFPS <<-- control
		{
			get
			{
				if (_numericFPS == -1)
					return -1;

				// Maps the spinner value back to a camera frame rate. Example: 5 gives 15, and in
				// BBP mode 15 + 31 = 46, which the constructor decodes back to 5. 10, and any
				// unlisted value, gives the setup's maximum.
				if (modelIndex == 9 || bBBPFrameType) //TYPE_ARECONT_AV2000
				{
					int mod = -1;
					switch ((int)numericUpDownFPS.Value)
					{
						//Frame pattern: I B P B P B P  
						//30 : 10 : 15 = 30 : 3*(2)+1  6 : 3*(4)+1  10 : 3*(6)+1  12 : 3*(8)+1  15 : 3*(10)+1  18 : 3*(12)+1  22 : 3*(14)+1   

						case 1: mod = 4; break;
						case 2: mod = 6; break;
						case 3: mod = 10; break;
						case 4: mod = 12; break;
						case 5: mod = 15; break;
						case 6: mod = 18; break;
						case 7: mod = 22; break;
						case 10:
						default: mod = GetMaxFrameRate(); break;
					}

					if (bBBPFrameType) mod = mod + 31; //+31: < B B P B B P> <I>   =   <   B B P B B P  I> --send first I, to set frame type 

					return mod;
				}
				else
				{
					return (int)numericUpDownFPS.Value;
				}
			}
		}

		public string UserName
		{
			get { return strUserName; }
			set { strUserName = value; }
		}
		public string Password
		{
			get { return strPassword; }
			set { strPassword = value; }
		}

		public ArrayList EnableChannels
		{
			set
			{
				comboBoxHWChannel.EnableItemIndex = value;
			}
		}
		/// <summary>
		/// Rebuilds the entries with 1-based labels and 0-based tags; the enabled index list is
		/// left as it was.
		/// </summary>
		public int SupportedChannels
		{
			set
			{
				comboBoxHWChannel.Items.Clear();

				for (int i = 0; i < value; i++)
				{
					comboBoxHWChannel.Items.Add((i + 1).ToString(), i);
				}
				comboBoxHWChannel.RefreshText();
			}
		}
		public UInt64 HWChannelsMask
		{
			get
			{
				return comboBoxHWChannel.CheckedIndicesMask;
			}
			// Drops each requested channel bit that the setup does not list as enabled, and all
			// bits if it has no list. Example: 0b101 with only channel 0 enabled becomes 0b001.
			// The PTZ cell is then shown only while at least one channel remains.
			set
			{
				//is there HW channels
				if (value > 0)
				{
					int temp_channel;
					UInt64 ch;
					for (int i = 0; i < 64; i++)
					{
						temp_channel = i;
						ch = value & ((UInt64)1 << temp_channel);
						if (ch != 0)
						{
							//but, is it enabled in system
							if (((ipCameraSetup.EnabledChannel == null) && (ch != 0)) ||
								(ipCameraSetup.EnabledChannel != null && !ipCameraSetup.EnabledChannel.Contains(temp_channel)))
							{
								value -= ((UInt64)1 << temp_channel);
							}
						}
					}
				}

				//remove or set "Channel Input Control"
				if (value == 0)
					this.ShowSubItemsMask &= (uint)~(IP_CAMERA_SUB_ITEMS_MASK.PTZ_PROTOCOL);
				else
					this.ShowSubItemsMask |= (uint)IP_CAMERA_SUB_ITEMS_MASK.PTZ_PROTOCOL;

				comboBoxHWChannel.CheckedIndicesMask = value;

				comboBoxHWChannel.RefreshText();
			}
		}

		/// <summary>
		/// Lists the indices of set bits in ascending order, for example mask 0x5 gives [0, 2].
		/// </summary>
		public ArrayList HWChannelsList
		{
			get
			{
				ArrayList list = new ArrayList();
				UInt64 ch;
				for (int i = 0; i < 64; i++)
				{
					ch = this.HWChannelsMask & ((UInt64)1 << i);
					if (ch != 0)
					{
						list.Add(i);
					}
				}

				return list;
			}
		}

		public bool ShowSubItems
		{
			set
			{
				showSubItems = value;
				UpdateShowSubItemsMask();
			}
		}

		public string PTZName
		{
			get
			{
				// Reads the display text of the selected entry; it needs a selection to exist.
				return (comboBoxPTZProtocol.SelectedItem).Text;
			}
			set
			{
				int image_id = this.ImageIndex;

				// An empty name, or the first entry's text, counts as no PTZ and gets icon 1; any
				// other name gets icon 2.
				if ((value == "") || (string.Compare(value, comboBoxPTZProtocol.Items[0].Text) == 0))
					this.ImageIndex = 1; //nPTZ
				else
					this.ImageIndex = 2; //PTZ

				// The setup's icons are refreshed only when the icon actually changed.
				if ((image_id != this.ImageIndex) && (ipCameraSetup != null))
					ipCameraSetup.UpdatePTZIcons();

				comboBoxPTZProtocol.SelectItemByTag(value);
			}
		}

		public string LocationName
		{
			// Surrounding whitespace is trimmed on read but kept in the box.
			get { return textBoxLocationName.Text.Trim(); }
			set { textBoxLocationName.Text = value; }
		}

		public bool HasAudio
		{
			get { return checkBoxAudio.Checked; }
			set { checkBoxAudio.Checked = value; }
		}

		public bool FrameTypeBBP
		{
			get { return bBBPFrameType; }
			// The spinner value is read before the range changes, then clamped into the new range.
			// Example: with a maximum of 30, turning BBP on lowers the maximum to 10, and a value
			// of 25 is shown as 10. CapturingFPS then receives the value from before clamping.
			set
			{
				bBBPFrameType = value;
				int numFPS = (int)numericUpDownFPS.Value;
				int tempOtherFPS = GetMaxFrameRate();
				if (bBBPFrameType) tempOtherFPS = tempOtherFPS / 3;

				numericUpDownFPS.Maximum = tempOtherFPS;

				if (numFPS < 1)
					numericUpDownFPS.Value = new Decimal(1);
				else if (numFPS > tempOtherFPS)
					numericUpDownFPS.Value = tempOtherFPS;
				else
					numericUpDownFPS.Value = numFPS;
				CapturingFPS = numFPS;
			}
		}

		public string FullModelName
		{
			get { return fullModelName; }
			set
			{
				// Same case-sensitive skip as Model; clearing the name makes the node text fall
				// back to the model.
				if (string.Compare(this.fullModelName, value, false, CultureInfo.InvariantCulture) == 0) return;

				fullModelName = value;

				if (fullModelName != "") this.Text = fullModelName;
				else this.Text = model;
			}
		}


		#endregion

		/// <summary>
		/// Forwards the color change to the setup page with this node as the sender, and does
		/// nothing without a setup object.
		/// </summary>
		internal void 
			colorSettingsControl_IpCameraColorSettingsChanged(
				object sender,
				IpCameraColorSettingsEventArgs e
				)
		{
			if (ipCameraSetup != null)
				ipCameraSetup.colorSettingsControl_IpCameraColorSettingsChanged(this, e);
		}

		//called from setup page: nLanguage
		public void UpdateText()
		{
			if (fullModelName != "") this.Text = fullModelName;
			else this.Text = model;

			// Relabels the disable entry, which is found by resolution 0, in the current language,
			// and updates the displayed text only when that entry is selected.
			foreach (ComboItem it in comboBoxResolution.Items)
			{
				if (((CameraResolution)it.Tag).Resolution == (VIDEO_DATA_RESOLUTION)0)
				{
					it.Text = ipCameraSetup.GetDisableText();
					if (comboBoxResolution.SelectedItem == it)
						comboBoxResolution.Text = it.Text;
				}
			}

			// Assumes the PTZ list starts with the none entry and ends with the multiple-PTZ entry
			// appended by the constructor; both texts and their tag names are replaced.
			ComboItem none = comboBoxPTZProtocol.Items[0];
			none.Text = ipCameraSetup.GetNoneText();
			((NameListItem)none.Tag).name = ipCameraSetup.GetNoneText();
			if (comboBoxPTZProtocol.SelectedItem == none) comboBoxPTZProtocol.Text = ipCameraSetup.GetNoneText();
			ComboItem multipleptz = comboBoxPTZProtocol.Items[comboBoxPTZProtocol.Items.Count - 1];
			multipleptz.Text = ipCameraSetup.GetMultiplePTZText();
			((NameListItem)multipleptz.Tag).name = ipCameraSetup.GetMultiplePTZText();
			if (comboBoxPTZProtocol.SelectedItem == multipleptz) comboBoxPTZProtocol.Text = ipCameraSetup.GetMultiplePTZText();
		}

		void UpdateShowSubItemsMask()
		{
			if (viewInfoOnly)
			{
				this.ShowSubItemsMask = (uint)IP_CAMERA_SUB_ITEMS_MASK.NONE;
				return;
			}

			// Models not listed here keep their previous mask, apart from the audio bit cleared at
			// the end.
			IP_CAMERA_MODEL_TYPE camera_model = (IP_CAMERA_MODEL_TYPE)this.ModelIndex;
			switch (camera_model)
			{
				case IP_CAMERA_MODEL_TYPE.ANNEXXUS_104:
				case IP_CAMERA_MODEL_TYPE.ANNEXXUS_204:
					{
						if (showSubItems)
							this.ShowSubItemsMask = (uint)IP_CAMERA_SUB_ITEMS_MASK.ALL;
						else
							this.ShowSubItemsMask = (uint)(IP_CAMERA_SUB_ITEMS_MASK.ALL &
														   ~(IP_CAMERA_SUB_ITEMS_MASK.RESOLUTION |
															 IP_CAMERA_SUB_ITEMS_MASK.FPS));
					}
					break;

				case IP_CAMERA_MODEL_TYPE.ANNEXXUS_M101:
					{
						this.ShowSubItemsMask = (uint)IP_CAMERA_SUB_ITEMS_MASK.ALL;
					} break;

				case IP_CAMERA_MODEL_TYPE.ELMO_401C:
					{
						this.ShowSubItemsMask = (uint)(IP_CAMERA_SUB_ITEMS_MASK.ALL &
													   ~(IP_CAMERA_SUB_ITEMS_MASK.RESOLUTION |
														 IP_CAMERA_SUB_ITEMS_MASK.FPS));
					} break;

				case IP_CAMERA_MODEL_TYPE.SONY_SNC12:
					{
						// Hides FPS only for a camera whose frame rate is marked -1.
						if (_numericFPS == -1)
						{
							this.ShowSubItemsMask = (uint)(IP_CAMERA_SUB_ITEMS_MASK.ALL &
														   ~IP_CAMERA_SUB_ITEMS_MASK.FPS);
						}
						else
							this.ShowSubItemsMask = (uint)(IP_CAMERA_SUB_ITEMS_MASK.ALL);
					} break;

				case IP_CAMERA_MODEL_TYPE.IQINVISION_23:
				case IP_CAMERA_MODEL_TYPE.ARECONT_AV2000:
					{
						this.ShowSubItemsMask = (uint)(IP_CAMERA_SUB_ITEMS_MASK.ALL &
													   ~(IP_CAMERA_SUB_ITEMS_MASK.RESOLUTION |
														 IP_CAMERA_SUB_ITEMS_MASK.FPS));
					} break;

				case IP_CAMERA_MODEL_TYPE.MESSOA:
				case IP_CAMERA_MODEL_TYPE.AXIS:
					this.ShowSubItemsMask = (uint)IP_CAMERA_SUB_ITEMS_MASK.ALL;
					break;
			}

			// Runs on every call that is not view-only, so the audio cell never appears.
			this.ShowSubItemsMask &= (uint)~(IP_CAMERA_SUB_ITEMS_MASK.AUDIO);
		}

		int GetMaxFrameRate()
		{
			// Uses the setup's limit when one exists, and 30 otherwise.
			if (ipCameraSetup != null) return ipCameraSetup.GetMaxFrameRate();
			else return 30; //default value
		}

		/// <summary>
		/// Same rule as the HWChannelsMask setter: the PTZ cell is visible only while some channel
		/// is checked.
		/// </summary>
		void comboBoxHWChannel_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (HWChannelsMask == 0)
				ShowSubItemsMask &= (uint)~(IP_CAMERA_SUB_ITEMS_MASK.PTZ_PROTOCOL);
			else
				ShowSubItemsMask |= (uint)IP_CAMERA_SUB_ITEMS_MASK.PTZ_PROTOCOL;
		}
	}
}
