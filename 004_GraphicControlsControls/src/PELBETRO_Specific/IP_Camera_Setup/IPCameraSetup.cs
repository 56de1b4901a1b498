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
using GraphicControls.Utils;
using Resources;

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
		/// The edit dialog's Search (or its Close after a search): once it has closed, the search
		/// dialog opens and searches the recorder's network for cameras of the node's model.
		/// </summary>
		public void RequestSearchIpModelMT(IpCameraTreeListNode _allCamerasNode)
		{
			this.nextSearchModel = _allCamerasNode.ModelIndex;
		}

		/// <summary>
		/// A camera picked in the search dialog (found on the recorder's network: _localIPItem)
		/// opens in the edit dialog once the search has closed, to be added from there; any other
		/// camera the main window is asked to add.
		/// </summary>
		public void RequestAddIpCameraMT(IpCameraTreeListNode _ipCameraNode, LocalIPListViewItem _localIPItem)
		{
			if (_localIPItem != null)
			{
				this.nextCamera = _ipCameraNode;
				this.nextLocalIPItem = _localIPItem;
				return;
			}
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

		#region Search and edit dialogs

		/// <summary>
		/// The search or edit dialog while it is open: the engine's answers to its requests go to
		/// it (TakeDialogReply).
		/// </summary>
		private SearchingIPCamera searchingIPCamera;
		private EditIPCamera editIPCamera;

		/// <summary>
		/// What the dialog that closes asked for next: a search for a model (0: none picked yet;
		/// -1: no search), or a camera to show in the edit dialog (with its search result: to be
		/// added).
		/// </summary>
		private int nextSearchModel = -1;
		private IpCameraTreeListNode nextCamera;
		private LocalIPListViewItem nextLocalIPItem;

		private System.Windows.Forms.Button buttonSearchIPCamera;
		private System.Windows.Forms.Button buttonEditIPCamera;

		private void buttonSearchIPCamera_Click(object sender, EventArgs e)
		{
			ShowDialogs(0, null);
		}

		/// <summary>
		/// The camera picked in the tree, in the edit dialog, which reads its install info and
		/// users from the camera.
		/// </summary>
		private void buttonEditIPCamera_Click(object sender, EventArgs e)
		{
			IpCameraTreeListNode camera = this.treeListViewIPCamera.SelectedNode as IpCameraTreeListNode;
			if (camera == null || camera == this.allIPCameraSettings)
			{
				ShowMessageBox(LoadText("msgMustSelectIPCamera"), LoadText("msgSelectIPCamera"));
				return;
			}
			ShowDialogs(-1, camera);
		}

		/// <summary>
		/// Shows the search dialog (searching for a model above 0 once shown) or the edit dialog
		/// for a camera, then, as long as the one that closed asked for it, the next: the camera
		/// picked in a search in the edit dialog as SELECT (to be added), a search from the edit
		/// dialog.
		/// </summary>
		private void ShowDialogs(int _searchModel, IpCameraTreeListNode _camera)
		{
			this.nextSearchModel = _searchModel;
			this.nextCamera = _camera;
			this.nextLocalIPItem = null;
			while (this.nextSearchModel >= 0 || this.nextCamera != null)
			{
				if (this.nextSearchModel >= 0)
				{
					SearchingIPCamera search = new SearchingIPCamera(this);
					int model = this.nextSearchModel;
					this.nextSearchModel = -1;
					search.UpdateIPCameraModelList(ModelNames());
					search.Type = SearchingIPCamera.IP_CAMERA_DIALOG_TYPE.SIMPLE;
					if (model > 0)
						search.Shown += delegate { search.ModelIndex = model; };
					this.searchingIPCamera = search;
					ShowDialog(search);
					continue;
				}
				EditIPCamera edit = new EditIPCamera(this);
				edit.UpdateIPCameraModelList(ModelNames());
				if (this.nextLocalIPItem == null)
					edit.SetCurrentIPCamera(this.nextCamera);
				else
					edit.SetCurrentIPCamera(this.nextCamera, this.nextLocalIPItem);
				edit.Type = this.nextLocalIPItem == null ? EditIPCamera.IP_CAMERA_DIALOG_TYPE.EDIT : EditIPCamera.IP_CAMERA_DIALOG_TYPE.SELECT;
				this.nextCamera = null;
				this.nextLocalIPItem = null;
				this.editIPCamera = edit;
				ShowDialog(edit);
			}
		}

		/// <summary>
		/// Shows a dialog modally with its texts in the page's culture (loaded for the invariant
		/// culture too, which the dialog starts with and so would not load again), and disposes of
		/// it once it has closed.
		/// </summary>
		private void ShowDialog(Form _dialog)
		{
			((GlobalizationInterface)_dialog).CurrentUICulture = CurrentUICulture;
			if (CurrentUICulture.Name.Length == 0)
				((GlobalizationInterface)_dialog).ApplyCurrentUICulture();
			if (OnSubWindowCreated != null)
				OnSubWindowCreated(this, _dialog.Text, DIALOG_TYPE.DIALOG_MODAL);
			_dialog.ShowDialog(this);
			this.searchingIPCamera = null;
			this.editIPCamera = null;
			_dialog.Dispose();
		}

		/// <summary>
		/// The camera models as the dialogs list them: item n is IP_CAMERA_MODEL_TYPE n, from NONE
		/// to the last camera model (the PTZ model lists follow it).
		/// </summary>
		private static string[] ModelNames()
		{
			string[] names = new string[(int)IP_CAMERA_MODEL_TYPE.ANNEXXUS_316 + 1];
			for (int i = 0; i < names.Length; i++)
				names[i] = ((IP_CAMERA_MODEL_TYPE)i).ToString().Replace('_', ' ');
			return names;
		}

		private string LoadText(string _name)
		{
			return ResourceHelper.LoadString(ResourcesInterface.Assembly, "Resources.Resources.Main_Panel.Setup_Mode.IP_Camera_Setup.IpCameraSetup", _name, CurrentUICulture);
		}

		/// <summary>
		/// Hands an answer of the engine to the open dialog that asked for it (called from the
		/// engine's thread; the dialogs take it on their own thread): the cameras a search found, a
		/// camera's install info and users, and whether a camera took its new install info or
		/// users (a refusal is told in the edit dialog's message; after the users, the install
		/// info waiting behind them is sent). False when the answer is none of these.
		/// </summary>
		public bool TakeDialogReply(CS_MSG _message, object _param, CS_RETURN_VALUE _result)
		{
			SearchingIPCamera search = this.searchingIPCamera;
			EditIPCamera edit = this.editIPCamera;
			bool users = _message == CS_MSG.CS_SETUP_RESPONSE_SET_IP_CAMERA_USER_ACCOUNT;
			switch (_message)
			{
				case CS_MSG.SEARCH_LOCAL_IP_ADDRESS:
					if (search != null)
						search.GetIPCameraList((CSIPCamInstall)_param);
					return true;
				case CS_MSG.CS_SETUP_RESPONSE_GET_IP_INSTALL_SETTING:
					if (edit != null)
						edit.GetIPCameraList((CSIPCamInstall)_param);
					return true;
				case CS_MSG.CS_SETUP_RESPONSE_GET_IP_CAMERA_USER_ACCOUNT:
					if (edit != null && _result == CS_RETURN_VALUE.SUCCESS)
						edit.GetIPCameraUserList((CSIPCamUserList)_param);
					else if (edit != null)
						edit.DisplayMessageBox((CSIPCamUserList)_param, EDIT_IP_CAMERA_ERROR_TYPE.NONE);
					return true;
				case CS_MSG.CS_SETUP_RESPONSE_SET_IP_CAMERA_USER_ACCOUNT:
				case CS_MSG.CS_SETUP_RESPONSE_SET_IP_INSTALL_SETTING:
					if (edit == null)
						return true;
					edit.SetEnableAllButtons(true);
					if (_result != CS_RETURN_VALUE.SUCCESS)
						edit.DisplayMessageBox(null, users ? EDIT_IP_CAMERA_ERROR_TYPE.CANNOT_SAVE_USER_LIST : EDIT_IP_CAMERA_ERROR_TYPE.CONFLICT_IP_ADDRESS);
					else if (users)
						edit.SaveIPCameraInfo();
					return true;
			}
			return false;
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
			this.buttonSearchIPCamera = new System.Windows.Forms.Button();
			this.buttonSearchIPCamera.Name = "buttonSearchIPCamera";
			this.buttonSearchIPCamera.Location = new Point(8, 256);
			this.buttonSearchIPCamera.Size = new Size(75, 23);
			this.buttonSearchIPCamera.Text = "Search";
			this.buttonSearchIPCamera.Click += new EventHandler(this.buttonSearchIPCamera_Click);
			this.Controls.Add(this.buttonSearchIPCamera);
			this.buttonEditIPCamera = new System.Windows.Forms.Button();
			this.buttonEditIPCamera.Name = "buttonEditIPCamera";
			this.buttonEditIPCamera.Location = new Point(91, 256);
			this.buttonEditIPCamera.Size = new Size(75, 23);
			this.buttonEditIPCamera.Text = "Edit";
			this.buttonEditIPCamera.Click += new EventHandler(this.buttonEditIPCamera_Click);
			this.Controls.Add(this.buttonEditIPCamera);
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
