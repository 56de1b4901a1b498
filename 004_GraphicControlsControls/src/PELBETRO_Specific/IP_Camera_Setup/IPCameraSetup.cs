#region using

using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

using CSEnvironment;
using CPPWrapper;
using GraphicControls.Controls.PELBETRO_Specific.Parent;
using GraphicControls.Controls.PELBETRO_Specific.Setup_Page_Interface;
using GraphicControls.Controls.PELBETRO_Specific.Globalization_Interface;
using GraphicControls.Controls.PELBETRO_Specific.Video_Display;
using GraphicControls.Controls.Misc;
using GraphicControls.Controls.Tree_n_List_Views;

#endregion using

namespace GraphicControls.Controls.PELBETRO_Specific.IP_Camera_Setup
{
	/// <summary>
	/// Setup page. The recorder's settings (the CPPWrapper settings object) are shown with
	/// LoadSettings; the main window reads the controls back for Save.
	/// </summary>
	public class IPCameraSetup : SetupPage
	{
		#region Preview

		/// <summary>
		/// The page's video preview; the engine's frames reach it through BltMT.
		/// </summary>
		private DisplayPreview display;

		public DisplayPreview Display
		{
			get { return this.display; }
		}

		/// <summary>
		/// Raised when the preview asks the recorder for another frame rate.
		/// </summary>
		public event CommunicationFrameRateChangedHandler OnCommunicationFrameRateChangedHandler;

		private ANALOG_VIDEO_INPUT_STANDARD videoStandard = ANALOG_VIDEO_INPUT_STANDARD.VIDEOINPUTSTANDARD_NTSC;

		public ANALOG_VIDEO_INPUT_STANDARD VideoStandard
		{
			get { return this.videoStandard; }
			set { this.videoStandard = this.display.VideoStandard = value; }
		}

		#endregion

		#region Events

		public delegate void SubWindowCreatedDelegate(object sender, string strTitle, DIALOG_TYPE nType);

		/// <summary>
		/// Raised when the page opens a dialog, so the main window can manage it.
		/// </summary>
		public event SubWindowCreatedDelegate OnSubWindowCreated;

		#endregion

		#region IP cameras

		/// <summary>
		/// Root of the camera tree: one node per camera, with one child per input of a camera
		/// that has several.
		/// </summary>
		private IpCameraTreeListNode allIPCameraSettings = new IpCameraTreeListNode();

		/// <summary>
		/// The camera tree as shown: the root (all cameras) and the cameras under it; the camera
		/// picked there is shown in the preview.
		/// </summary>
		private IPCameraTreeListView treeListViewIPCamera;

		/// <summary>
		/// Channels the hardware page has enabled; null until known.
		/// </summary>
		private ArrayList enabledChannel = null;
		private int totalSupportedChannels = 64;
		private int ipCameraCount;
		private bool onServerSide = true;

		/// <summary>
		/// Highest frame rate a camera input may be asked for.
		/// </summary>
		private const int MAX_FRAME_RATE = 30;

		private string strNone = string.Empty;
		private string strMultiplePTZ = string.Empty;
		private string strDisable = string.Empty;

		/// <summary>
		/// PTZ models offered per camera model (IP_CAMERA_MODEL_TYPE), each an ArrayList of names.
		/// </summary>
		private Hashtable visiblePTZLists = new Hashtable();

		/// <summary>
		/// Raised for what the page asks of the main window (add, modify, reload, save ...).
		/// </summary>
		public event IpCameraSetupEventDelegate IPCameraSetupChanged;

		public IpCameraTreeListNode AllIPCameraSettings
		{
			get { return this.allIPCameraSettings; }
		}

		/// <summary>
		/// Number of IP cameras the recorder's licence allows.
		/// </summary>
		public int IPCameraCount
		{
			get { return this.ipCameraCount; }
			set { this.ipCameraCount = value; }
		}

		public bool OnServerSide
		{
			get { return this.onServerSide; }
			set { this.onServerSide = value; }
		}

		public ArrayList EnabledChannel
		{
			get { return this.enabledChannel; }
		}

		public int TotalSupportedChannels
		{
			get { return this.totalSupportedChannels; }
		}

		public void SetSupportedChannels(int _numberOfChannels)
		{
			this.totalSupportedChannels = _numberOfChannels;
		}

		public int GetMaxFrameRate()
		{
			return MAX_FRAME_RATE;
		}

		public string GetNoneText()
		{
			return this.strNone;
		}

		public string GetMultiplePTZText()
		{
			return this.strMultiplePTZ;
		}

		public string GetDisableText()
		{
			return this.strDisable;
		}

		/// <summary>
		/// The PTZ models offered for a camera model: "none" first, then the model's own list.
		/// </summary>
		public ArrayList GetVisiblePTZList(IP_CAMERA_MODEL_TYPE _model)
		{
			ArrayList list = new ArrayList();
			list.Add(this.strNone);
			ArrayList models = (ArrayList)this.visiblePTZLists[_model];
			if (models != null)
				list.AddRange(models);
			return list;
		}

		/// <summary>
		/// Drops from each camera the channels the recorder does not support.
		/// </summary>
		public void FilterHWChannelsList()
		{
			foreach (IpCameraTreeListNode camera in this.allIPCameraSettings.Nodes)
			{
				FilterHWChannels(camera);
				foreach (IpCameraTreeListNode input in camera.Nodes)
					FilterHWChannels(input);
			}
		}

		private void FilterHWChannels(IpCameraTreeListNode _node)
		{
			ulong supported = (this.totalSupportedChannels >= 64) ? ulong.MaxValue : ((1UL << this.totalSupportedChannels) - 1);
			_node.HWChannelsMask = _node.HWChannelsMask & supported;
		}

		/// <summary>
		/// After a hardware save: each camera shows again the channels mapped to it.
		/// </summary>
		public void RefreshHWChannelMask()
		{
			foreach (IpCameraTreeListNode camera in this.allIPCameraSettings.Nodes)
				camera.UpdateText();
		}

		public void UpdatePTZIcons()
		{
			foreach (IpCameraTreeListNode camera in this.allIPCameraSettings.Nodes)
				camera.UpdateText();
		}

		/// <summary>
		/// A camera input's picture settings changed: the main window sends them to the camera.
		/// </summary>
		internal void colorSettingsControl_IpCameraColorSettingsChanged(IpCameraTreeListNode _camera, IpCameraColorSettingsEventArgs _e)
		{
			RaiseEvent_IPCameraSetupChanged(new IpCameraSetupEventArgs(IP_CAMERA_SETUP_ACTION.SET_IP_CAMERA_COLOR_SETTINGS, _camera));
		}

		/// <summary>
		/// Top nodes of the camera tree: the root (all cameras) at index 0, the cameras under it.
		/// </summary>
		public TreeListNodeCollection GetTreeIPCameraNodes()
		{
			TreeListNodeCollection nodes = new TreeListNodeCollection();
			nodes.Add(this.allIPCameraSettings);
			return nodes;
		}

		/// <summary>
		/// The login of a camera was sent to it: every input of that camera (same address and
		/// port) takes the new user name and password, and the main window is told.
		/// </summary>
		public void UpdateIpLoginAccount(IpCameraTreeListNode _camera)
		{
			foreach (IpCameraTreeListNode camera in this.allIPCameraSettings.Nodes)
			{
				UpdateIpLoginAccount(camera, _camera);
				foreach (IpCameraTreeListNode input in camera.Nodes)
					UpdateIpLoginAccount(input, _camera);
			}
			RaiseEvent_IPCameraSetupChanged(new IpCameraSetupEventArgs(IP_CAMERA_SETUP_ACTION.REQUEST_UPDATE_LOGIN_ACCOUNT, _camera));
		}

		private void UpdateIpLoginAccount(IpCameraTreeListNode _node, IpCameraTreeListNode _camera)
		{
			if (String.Compare(_node.IPAddress, _camera.IPAddress, true, CultureInfo.InvariantCulture) == 0 && _node.Port == _camera.Port)
			{
				_node.UserName = _camera.UserName;
				_node.Password = _camera.Password;
			}
		}

		/// <summary>
		/// Asks the main window to search the network for cameras of the node's model.
		/// </summary>
		public void RequestSearchIpModelMT(IpCameraTreeListNode _allCamerasNode)
		{
			RaiseEvent_IPCameraSetupChanged(new IpCameraSetupEventArgs(IP_CAMERA_SETUP_ACTION.REQUEST_SEARCH_IP_CAM, _allCamerasNode));
		}

		/// <summary>
		/// Asks the main window to add the camera found on the local network.
		/// </summary>
		public void RequestAddIpCameraMT(IpCameraTreeListNode _ipCameraNode, LocalIPListViewItem _localIPItem)
		{
			RaiseEvent_IPCameraSetupChanged(new IpCameraSetupEventArgs(IP_CAMERA_SETUP_ACTION.ADD_IP_CAMERA_REQUEST, _ipCameraNode, _localIPItem));
		}

		/// <summary>
		/// The camera (or input) picked in the tree is shown in the preview: its video source
		/// (64 and up for the IP cameras) is asked of the recorder, and the preview shows that
		/// source's slot, as the display callback hands it over.
		/// </summary>
		private void treeListViewIPCamera_SelectedNodeChanged(object sender, EventArgs e)
		{
			IpCameraTreeListNode camera = (IpCameraTreeListNode)this.treeListViewIPCamera.SelectedNode;
			if (camera.VideoSourceIndex < 64)
				return;
			this.display.ActiveChannel = camera.VideoSourceIndex - 64;
			if (OnCommunicationFrameRateChangedHandler != null)
				OnCommunicationFrameRateChangedHandler(this, new CommunicationFrameRateChangedArgs(string.Empty, -1, true, camera.VideoSourceIndex));
		}

		/// <summary>
		/// Shows a message of the page or of its dialogs; the main window is told of the box first.
		/// </summary>
		public void ShowMessageBox(string _msg, string _title)
		{
			ShowMessageBox(_msg, _title, DIALOG_TYPE.TYPE_OKCANCEL, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
		}

		public DialogResult ShowMessageBox(string _msg, string _title, DIALOG_TYPE _dialogType, MessageBoxButtons _buttons, MessageBoxIcon _icon, MessageBoxDefaultButton _defaultButton)
		{
			if (OnSubWindowCreated != null)
				OnSubWindowCreated(this, _title, _dialogType);
			return MessageBox.Show(this, _msg, _title, _buttons, _icon, _defaultButton);
		}

		/// <summary>
		/// Hands a request of the page (or of its dialogs) to the main window.
		/// </summary>
		public IpCameraTreeListNode RaiseEvent_IPCameraSetupChanged(IpCameraSetupEventArgs _e)
		{
			if (IPCameraSetupChanged != null)
				return IPCameraSetupChanged(this, _e);
			return null;
		}

		#endregion

		#region Start/End

		public IPCameraSetup()
		{
			InitializeComponent();
			this.lastSettings = new SetupPageLastSettings(this);
			this.lastSettings.HookParentControlsChangedEvent();
		}

		private void InitializeComponent()
		{
			this.SuspendLayout();
			this.display = new DisplayPreview();
			this.display.Name = "display";
			this.display.Location = new Point(496, 8);
			this.display.Size = new Size(320, 240);
			this.Controls.Add(this.display);
			this.treeListViewIPCamera = new IPCameraTreeListView();
			this.treeListViewIPCamera.Name = "treeListViewIPCamera";
			this.treeListViewIPCamera.Location = new Point(8, 8);
			this.treeListViewIPCamera.Size = new Size(480, 240);
			this.treeListViewIPCamera.Columns.Add("Camera", 200);
			this.treeListViewIPCamera.Columns.Add("IP Address", 160);
			this.treeListViewIPCamera.SelectedNodeChanged += new EventHandler(this.treeListViewIPCamera_SelectedNodeChanged);
			this.Controls.Add(this.treeListViewIPCamera);
			this.Name = "ipCameraSetup";
			this.Size = new Size(824, 560);
			this.ResumeLayout(false);
		}

		#endregion

		#region Load

		/// <summary>
		/// Builds the camera tree from the recorder's IP camera settings and keeps them as the
		/// baseline.
		/// </summary>
		public void LoadSettings(CSAllIPCameraSetting _settings)
		{
			this.allIPCameraSettings = new IpCameraTreeListNode();
			this.allIPCameraSettings.Text = "All Cameras";
			foreach (CSIPCameraSetting camera in _settings.cameraSettings)
			{
				string ipAddress = StringUtils.CopySbyteArrayToString(camera.ipAddress);
				string fullModelName = StringUtils.CopySbyteArrayToString(camera.fullmodelname);
				bool multiInput = camera.cameraParam.Length > 1;
				IpCameraTreeListNode cameraNode = NewNode(multiInput ? IP_CAMERA_NODE_TYPE.MULTI_INPUT_CAMERA : IP_CAMERA_NODE_TYPE.SINGLE_INPUT_CAMERA,
					camera, camera.cameraParam[0], ipAddress, fullModelName);
				if (multiInput)
				{
					foreach (CSIPCameraParam input in camera.cameraParam)
						cameraNode.Nodes.Add(NewNode(IP_CAMERA_NODE_TYPE.SINGLE_INPUT_CAMERA, camera, input, ipAddress, fullModelName));
				}
				this.allIPCameraSettings.Nodes.Add(cameraNode);
			}
			this.treeListViewIPCamera.Nodes.Clear();
			this.treeListViewIPCamera.Nodes.Add(this.allIPCameraSettings);

			this.LastLoadedOrSavedSettings = _settings;
			this.HasChanged = false;
		}

		private IpCameraTreeListNode NewNode(IP_CAMERA_NODE_TYPE _type, CSIPCameraSetting _camera, CSIPCameraParam _input, string _ipAddress, string _fullModelName)
		{
			return new IpCameraTreeListNode(this, _type, _fullModelName, _camera.model, _input.cameraId, true,
				_input.videoSourceIndex, _ipAddress, _camera.port, (VIDEO_DATA_RESOLUTION)_input.resolution,
				this.VideoStandard, _camera.supportedResMask, _input.framerate,
				StringUtils.CopySbyteArrayToString(_input.username), StringUtils.CopySbyteArrayToString(_input.password),
				StringUtils.CopySbyteArrayToString(_input.locationname), _fullModelName);
		}

		#endregion

	}
}
