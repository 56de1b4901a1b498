/*
 * Runs the WinForms dialog that adds, edits or selects an IP camera for the owning IPCameraSetup
 * screen. The Type property and the model combo's selected index, cast to IP_CAMERA_MODEL_TYPE,
 * decide which fields are enabled, which port and video inputs are preset, and whether credentials
 * are typed into plain boxes or kept in a user list. Requests go to the native layer through
 * I3Wrapper.ParameterFromCSharp. Replies enter through the public GetIPCameraList,
 * GetIPCameraUserList, SaveIPCameraInfo, DisplayMessageBox and SetEnableAllButtons methods, which
 * marshal onto the UI thread through SetEditIPCameraDelegate into the private On* handlers. Change
 * flags set by text handlers and list edits decide what buttonUpdate_Click sends, while
 * buttonAdd_Click raises add requests on the setup screen. The model list and, for Edit or Select,
 * SetCurrentIPCamera must be set before the form loads, because Load sends the first request and
 * the reply handlers read curIPCamera.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Globalization;
using System.Reflection;

using GraphicControls.Utils;
using GraphicControls.Controls.Misc;
using GraphicControls.Controls.Tree_n_List_Views;
using GraphicControls.Controls.Buttons;
using GraphicControls.Controls.TextBoxes;
using GraphicControls.Controls.ComboBoxes;
using GraphicControls.Controls.ComboBoxes.ComboBoxFlat;
using GraphicControls.Controls.ComboBoxes.ComboCheckedBoxFlat;
using GraphicControls.Controls.PELBETRO_Specific.Parent;
using GraphicControls.Controls.PELBETRO_Specific.Globalization_Interface;
using IPMsgBox = GraphicControls.Controls.PELBETRO_Specific.Dump_Form.SimpleMsgBox;

using CPPWrapper;
using CSEnvironment;
using Resources;

namespace GraphicControls.Controls.PELBETRO_Specific.IP_Camera_Setup
{
	///////////////////////////////////////////////////////////////////////////////
	// Class information for EditIPCamera
	public class EditIPCamera : 
		ParentForm,
		GlobalizationInterface
	{
		//////////////////////////////////////////////////////////////////////////
		#region Definitions
		public enum IP_CAMERA_DIALOG_TYPE : int
		{
			/// <summary>
			/// ADD, EDIT and SELECT take the values 1, 2 and 3. NONE matches no case in
			/// InitControlStatus, ApplyCurrentUICulture or the Load handler, so a form of that type
			/// keeps its current control states and caption.
			/// </summary>
			NONE = 0,
			ADD,
			EDIT,
			SELECT
		};

		//////////////////////////////////////////////////////////////////////////
		//Define User1 message
		private const int WM_CSHARPDLG_CLOSE = 0xf060;
		/// <summary>
		/// Both messages are handled in WndProc after the base window procedure has run. The first
		/// closes the form. WM_SHOWWINDOW moves focus to the user name box for the models that use
		/// the plain user name and password fields.
		/// </summary>
		private const int WM_SHOWWINDOW = 0x0018;

		/// <summary>
		/// Account name that listViewUsers_SelectedIndexChanged protects. For four model types,
		/// selecting a user with exactly this name, compared case-sensitively, disables the
		/// toolbar's edit and delete buttons so the account cannot be changed or removed.
		/// </summary>
		private const string DEFAULT_CONNECT_ID = "admin";

		#endregion Definitions
		//////////////////////////////////////////////////////////////////////////
		#region Private Properties
		//////////////////////////////////////////////////////////////////////////
		//string resource region
		private string strMustSelectUserAccount = String.Empty;
		/// <summary>
		/// Like the other localized strings here, these start empty and get their text only in
		/// ApplyCurrentUICulture through LoadText. A caption or message used before a culture is
		/// applied is therefore empty.
		/// </summary>
		private string strAddIPCamera = String.Empty;
		private string strEditIPCamera = String.Empty;
		private string strSelectIPCamera = String.Empty;

		private string strLoading = String.Empty; 
		private string strNoSupport = String.Empty;

		private string strConflictIPAddressdMsg = String.Empty;
		private string strConflictIPAddressdMsgTitle = String.Empty;
		private string strCannotSaveUserListMsg = String.Empty;
		private string strCannotSaveUserListMsgTitle = String.Empty;
		private string strCannotLoadUserListMsg = String.Empty;
		private string strCannotLoadUserListMsgTitle = String.Empty;
		/// <summary>
		/// Text for item 0 of the model list, which stands for the NONE model. It keeps this
		/// literal until ApplyCurrentUICulture replaces it, and UpdateIPCameraModelList writes
		/// whatever value it holds at that moment into the first item.
		/// </summary>
		private string strNone = "NONE";
		
		private string strDifferentModelMsg = String.Empty;
		private string strDifferentModelMsgTitle = String.Empty;
		private string strNoHASPKeyMsg = String.Empty;
		private string strNoHASPKeyMsgTitle = String.Empty;
		private string strTooManyIPCamMsg = String.Empty;
		private string strTooManyIPCamMsgTitle = String.Empty;
		private string strInvalidIPAddrMsg = String.Empty;
		private string strInvalidIPAddrMsgTitle = String.Empty;
		private string strCameraInUsedMsg = String.Empty;
		private string strCameraInUsedMsgTitle = String.Empty;
		private string strDuplicateIPMsg = String.Empty;
		private string strDuplicateIPMsgTitle = String.Empty;

		private string strDeleteUserMsg = String.Empty;
		private string strDeleteUserMsgTitle = String.Empty;
		private string strUserAlreadyExistsMsg = String.Empty;
		private string strUserAlreadyExistsMsgTitle = String.Empty;

		/// <summary>
		/// Pieces of the warning that buttonAdd_Click builds when a camera at the same address
		/// already uses another port: head text, a space, the port, a period and newline, then the
		/// end text. Example: port 8000 gives head + " 8000.\n" + end.
		/// </summary>
		private string strDifferentPortIPMsg = String.Empty;
		private string strDifferentPortIPMsgTitle = String.Empty;
		private string strDifferentPortIPEndMsg = String.Empty;

		// Invalid Port
		private string strInvalidPortTitle = String.Empty;
		/// <summary>
		/// Port-range messages used by buttonUpdate_Click: the 4xx text for the model that allows
		/// 80 or 1025 to 65535, and the 3XX text for the models limited to 2000 to 65535.
		/// </summary>
		private string strInvalidPortContent3XX = String.Empty;
		private string strInvalidPortContent4xx = String.Empty;

		//
		// Localize Culture
		private CultureInfo cultureInfo = CultureInfo.InvariantCulture;
		//
		private readonly Assembly resourceAssembly = Resources.ResourcesInterface.Assembly;
		/// <summary>
		/// Base names of embedded resources. The three graphic bases are passed to
		/// LoadButtonImages, which appends a state number and .png; the string base is the only one
		/// LoadText reads.
		/// </summary>
		private readonly string graphicResourceFileName = @"Resources.Resources." +
			@"Main_Panel.Setup_Mode.IP_Camera_Setup.IpCameraSetup";
		private readonly string graphicResourceSetupFileName = @"Resources.Resources." +
			@"Main_Panel.Setup_Mode.SetupMode";
		private readonly string graphicResourceSearchFileName = @"Resources.Resources." +
			@"Main_Panel.Search_Mode.SearchMode";

		private readonly string stringResourceFileName = @"Resources.Resources.Main_Panel." +
			@"Setup_Mode.IP_Camera_Setup.IpCameraSetup";
		//
		//////////////////////////////////////////////////////////////////////////

		private IPMsgBox msgBox = null;
		/// <summary>
		/// Set by IPInfo_TextChanged when the address, gateway, mask or port box changes while the
		/// handler is attached. buttonUpdate_Click and OnSaveIPCameraInfo send the IP settings only
		/// while it is true, and the reply handlers, Undo and Load clear it.
		/// </summary>
		private bool isChangedIPInfo = false;
		/// <summary>
		/// Set when the user list is added to, edited or deleted from, and again when saving the
		/// list fails. While true, buttonUpdate_Click sends the whole user list instead of the IP
		/// settings.
		/// </summary>
		private bool isChangedUsers = false;
		/// <summary>
		/// Stops Request_GetIPUserAccounts from sending a second user-list request. It is cleared
		/// by the Load handler, the timer tick, buttonUpdate_Click and right after each request in
		/// OnGetIPCameraList.
		/// </summary>
		private bool isRequesting = false;
		/// <summary>
		/// Set by any channel-name change, including text written from code, since that handler is
		/// never detached. It is cleared when buttonUpdate_Click writes the name into the setup
		/// tree, and by Load and Undo.
		/// </summary>
		private bool isChangedChannelName = false;
		/// <summary>
		/// Undo returns early while its flag is set; the flag is released when a camera-info or
		/// user-list reply is handled or the form loads. The Update flag blocks repeated Update
		/// clicks until validation fails, nothing needs saving, or OnSetEnableAllButtons runs.
		/// </summary>
		private bool bButtonUndoPressed = false;
		private bool bButtonUpdatePressed = false;

		/// <summary>
		/// Number of matching camera-info replies accepted since the last reload. OnGetIPCameraList
		/// takes one, or two when the model index is 12, and ignores the rest. Load and
		/// buttonUndo_Click reset it to 0.
		/// </summary>
		private int nGotIpCameraInfo = 0;

		/// <summary>
		/// Defaults to EDIT. Assign it through the Type property so InitControlStatus reruns;
		/// writing the field directly leaves the layout unchanged.
		/// </summary>
		private IP_CAMERA_DIALOG_TYPE type = IP_CAMERA_DIALOG_TYPE.EDIT;
		// Clone of IpCameraTreeListNode to be used in the Edit Mode 
		// to keep track of the original IP Camera selected
		private IpCameraTreeListNode curIPCamera = null;

		/// <summary>
		/// Bound to SetEditIPCamera in the constructor. Each public entry point passes it to
		/// Control.Invoke when called off the UI thread and calls it directly otherwise, so all
		/// reply handling runs on the UI thread.
		/// </summary>
		private EditIPCameraEventDelegate SetEditIPCameraDelegate = null;
		/// <summary>
		/// Owning setup screen. It supplies the camera tree, the camera limit, the message boxes
		/// and the events that carry add, change and search requests.
		/// </summary>
		private IPCameraSetup ipCameraSetup;

		// Controls Declaration Section
		private System.Windows.Forms.GroupBox groupBoxIPCameraInfo;
        /// <summary>
        /// Holds the camera fields. buttonUndo_Click disables it while a reload waits for data, and
        /// OnGetIPCameraList enables it again once a matching reply is accepted.
        /// </summary>
        private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.GroupBox groupBoxUserAccounts;
        private GraphicControls.Controls.Buttons.Button buttonClose;
		private System.Windows.Forms.Label labelPort;
		private System.Windows.Forms.Label labelIPAddress;
		private GraphicControls.Controls.IPAddressCtrl.IpAddressCtrl textBoxIPAddress;
		private System.Windows.Forms.Label labelCameraModel;
		private GraphicControls.Controls.TextBoxes.TextBoxInteger textBoxPort;
		private GraphicControls.Controls.ComboBoxes.ComboBoxFlat.ComboBox comboBoxIPCameraModel;
		private System.Windows.Forms.Label labelVideoInput;
		private System.Windows.Forms.Label labelSubnetMask;
		private System.Windows.Forms.Label labelGateway;
		private System.Windows.Forms.Label labelMACAddress;

        private GraphicControls.Controls.Buttons.Button buttonUpdate;
		private Crownwood.DotNetMagic.Controls.Command.ButtonCommand buttonAddUser;
		private Crownwood.DotNetMagic.Controls.Command.ButtonCommand buttonDeleteUser;
		private Crownwood.DotNetMagic.Controls.Command.ButtonCommand buttonEditUser;
		private System.Windows.Forms.ListView listViewUsers;
		private System.Windows.Forms.ColumnHeader columnHeaderUsername;
		private System.Windows.Forms.ColumnHeader columnHeaderPassword;
		private GraphicControls.Controls.IPAddressCtrl.IpAddressCtrl textBoxGateway;
		private GraphicControls.Controls.IPAddressCtrl.IpAddressCtrl textBoxSubnetMask;
		private GraphicControls.Controls.TextBoxes.TextBoxAlphanumeric textBoxMACAddress;
		private GraphicControls.Controls.ComboBoxes.ComboCheckedBoxFlat.ComboCheckedBox comboBoxVideoInput;
        private System.Windows.Forms.Label labelChannelName;
		private GraphicControls.Controls.TextBoxes.TextBoxAlphanumeric textBoxChannelName;
		private Crownwood.DotNetMagic.Controls.ToolControl toolBarUsers;
        private GraphicControls.Controls.Buttons.Button buttonSearch;
		private GraphicControls.Controls.TextBoxes.TextBoxAlphanumeric textBoxPassword;
		private GraphicControls.Controls.TextBoxes.TextBoxAlphanumeric textBoxUserName;
		private System.Windows.Forms.Label labelPassword;
		private System.Windows.Forms.Label labelUserName;
        private GraphicControls.Controls.Buttons.Button buttonAdd;
		private System.Windows.Forms.Label labelLoading;
        private GraphicControls.Controls.Buttons.Button buttonUndo;
        /// <summary>
        /// Interval of 5000 ms. Each tick clears isRequesting and stops the timer, so one start
        /// gives at most one tick.
        /// </summary>
        private System.Windows.Forms.Timer timerRequest;
        private System.Windows.Forms.CheckBox buttonSelectVideoInputAll;
		private System.Windows.Forms.Label labelNoteEditIPWAN;

		private System.ComponentModel.IContainer components;
		#endregion Private Properties
		//////////////////////////////////////////////////////////////////////////

		#region Public Properties
		/////////////////////////////////////////////////////////////////////////
		/* isSupportOneIPMultiPort is to use one IP with multiple port (video input number)*/
		public bool isSupportOneIPMultiPort = true;

        //////////////////////////////////////////////////////////////////////////
        //
		[System.ComponentModel.Browsable(false)]
        public CultureInfo CurrentUICulture
        {
            set
            {
	            // Culture names are compared case-sensitively, and an equal name skips the reload.
	            // Because the field starts as the invariant culture, whose name is empty,
	            // assigning InvariantCulture first does not call ApplyCurrentUICulture. A null
	            // value throws when its Name is read.
	            if (String.Compare(this.cultureInfo.Name, value.Name,
					false, CultureInfo.InvariantCulture) == 0)
	            {
		            return;
	            } //End if no change in CurrentUICulture setting

	            // Update culture info
                this.cultureInfo = value;

	            // Apply to this control window
                this.ApplyCurrentUICulture();
            }// End set
            get
            {
                return this.cultureInfo;
            }//End get
        }

		public IP_CAMERA_DIALOG_TYPE Type
		{
			set
			{
				// Setting Type reapplies control states at once from the model that is currently
				// selected, so set the model through ModelIndex or SetCurrentIPCamera before
				// setting Type to get the matching layout.
				type = value;
				InitControlStatus();
			}
			get
			{
				return type;
			}
		}

        public int ModelIndex
        {
            get
            {
                return comboBoxIPCameraModel.SelectedIndex;
            }
            set
            {
                // When the index is unchanged, the selection-changed handler is called directly.
                // Every assignment therefore reruns the per-model reset of port, video inputs and
                // field states; example: setting 0 while 0 is selected still applies the NONE
                // defaults. A different value goes through the combo's own SelectedIndexChanged
                // event wired in InitializeComponent.
                if (comboBoxIPCameraModel.SelectedIndex == value)
                {
                    comboBoxIPCameraModel_SelectedIndexChanged(this, EventArgs.Empty);
                    return;
                }

                comboBoxIPCameraModel.SelectedIndex = value;
            }
        }
		#endregion Public Properties
		//////////////////////////////////////////////////////////////////////////
		#region Public Methods
		//////////////////////////////////////////////////////////////////////////
		public void ApplyCurrentUICulture()
		{
			// Button images
			LoadButtonImages(this.buttonAdd, graphicResourceSetupFileName, "add");
			// Each button gets its four state images from one of the three graphic bases; the
			// names are the base words shown here, completed inside LoadButtonImages.
			LoadButtonImages(this.buttonUpdate, graphicResourceSearchFileName, "update");
			LoadButtonImages(this.buttonUndo, graphicResourceFileName, "undo");
			LoadButtonImages(this.buttonSearch, graphicResourceFileName, "search");
			LoadButtonImages(this.buttonClose, graphicResourceSetupFileName, "close_sub");

			// User toolbar images
			this.buttonAddUser.Image = ResourceHelper.LoadBitmap(resourceAssembly,
				"Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Backup.backup_add1.jpg");
			this.buttonEditUser.Image = ResourceHelper.LoadBitmap(resourceAssembly,
				"Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Backup.backup_edit1.jpg");
			this.buttonDeleteUser.Image = ResourceHelper.LoadBitmap(resourceAssembly,
				"Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Backup.backup_delete1.jpg");

			// Dialog captions
			strEditIPCamera = LoadText("strEditIPCamera");
			strAddIPCamera = LoadText("strAddIPCamera");
			strSelectIPCamera = LoadText("strSelectIPCamera");

			// The caption follows the dialog type, and NONE leaves the current title.
			// InitControlStatus writes the same captions, so once the strings are loaded either
			// order of calls gives the same title.
			switch (this.Type)
			{
				case IP_CAMERA_DIALOG_TYPE.ADD:
					this.Text = strAddIPCamera;
					break;
				case IP_CAMERA_DIALOG_TYPE.EDIT:
					this.Text = strEditIPCamera;
					break;
				case IP_CAMERA_DIALOG_TYPE.SELECT:
					this.Text = strSelectIPCamera;
					break;
			}

			// Labels and group boxes
			this.groupBoxIPCameraInfo.Text = LoadText("groupBoxIPCameraInfo");
			this.groupBoxUserAccounts.Text = LoadText("groupBoxUserAccounts");
			this.labelCameraModel.Text = LoadText("labelCameraModel");
			this.labelIPAddress.Text = LoadText("labelIPAddress");
			this.labelPort.Text = LoadText("labelPort");
			this.labelMACAddress.Text = LoadText("labelServerMAC");
			this.labelSubnetMask.Text = LoadText("labelServerSubnet");
			this.labelGateway.Text = LoadText("labelServerGateway");
			this.labelVideoInput.Text = LoadText("labelVideoInput");
			this.labelChannelName.Text = LoadText("treeColumnName");

			// The user toolbar reuses the add, edit and remove texts of the IP camera setup
			// screen, taken from the same string resource.
			this.buttonAddUser.Text = LoadText("buttonAddIPCamera");
			this.buttonEditUser.Text = LoadText("buttonEditIPCamera");
			this.buttonDeleteUser.Text = LoadText("buttonRemoveIPCamera");

			this.columnHeaderUsername.Text = LoadText("labelUsername");
			this.columnHeaderPassword.Text = LoadText("labelPassword");
			this.labelUserName.Text = LoadText("labelUsername");
			this.labelPassword.Text = LoadText("labelPassword");

			// Messages
			strInvalidIPAddrMsg = LoadText("msgInvalidIPAddress");
			strInvalidIPAddrMsgTitle = LoadText("msgInvalidIPAddressTitle");
			strDuplicateIPMsg = LoadText("msgDuplicateIP");
			strDuplicateIPMsgTitle = LoadText("msgDuplicateIPTitle");
			strDifferentModelMsg = LoadText("msgDifferentModel");
			strDifferentModelMsgTitle = LoadText("msgDifferentModelTitle");
			strNoHASPKeyMsg = LoadText("msgNoHASPKey");
			strNoHASPKeyMsgTitle = LoadText("msgNoHASPKeyTitle");
			strTooManyIPCamMsg = LoadText("msgTooManyIPCamera");
			strTooManyIPCamMsgTitle = LoadText("msgTooManyIPCameraTitle");

			strNone = LoadText("strNone");
			// Item 0 of the model list is renamed to the localized none text and the combo's shown
			// text is refreshed from the selected item. That read needs a selection, which
			// UpdateIPCameraModelList sets to 0 whenever it adds items.
			if (comboBoxIPCameraModel.Items.Count > 0)
			{
				comboBoxIPCameraModel.Items[0].Text = strNone;
				comboBoxIPCameraModel.Text = comboBoxIPCameraModel.SelectedItem.Text;
			}

			strConflictIPAddressdMsg = LoadText("msgConflictIPAddress");
			strConflictIPAddressdMsgTitle = LoadText("msgConflictIPAddressTitle");
			strCannotSaveUserListMsg = LoadText("msgCannotSaveUserList");
			strCannotSaveUserListMsgTitle = LoadText("msgCannotSaveUserListTitle");
			strCannotLoadUserListMsg = LoadText("msgCannotLoadUserList");
			strCannotLoadUserListMsgTitle = LoadText("msgCannotLoadUserListTitle");
			strCameraInUsedMsg = LoadText("msgCameraInUsed");
			strCameraInUsedMsgTitle = LoadText("msgCameraInUsedTitle");
			strDeleteUserMsg = LoadText("msgDeleteUser");
			strDeleteUserMsgTitle = LoadText("msgDeleteUserTitle");
			strUserAlreadyExistsMsg = LoadText("msgUserAlreadyExists");
			strUserAlreadyExistsMsgTitle = LoadText("msgUserAlreadyExistsTitle");
			strLoading = LoadText("labelLoading");
			strNoSupport = LoadText("labelNoSupport");
			strMustSelectUserAccount = LoadText("msgMustSelectUserAccount");
			strDifferentPortIPMsg = LoadText("msgDifferentPort");
			strDifferentPortIPMsgTitle = LoadText("msgDifferentPortTitle");
			strDifferentPortIPEndMsg = LoadText("msgDifferentPortEnd");
			strInvalidPortTitle = LoadText("msgInvalidPortTitle");
			strInvalidPortContent3XX = LoadText("msgInvalidPortContent3XX");
			strInvalidPortContent4xx = LoadText("msgInvalidPortContent4xx");

			this.labelNoteEditIPWAN.Text = LoadText("LabelNoteEditIPWAN");
		}
		#endregion Public Methods
		//////////////////////////////////////////////////////////////////////////
		#region Private Methods
		//////////////////////////////////////////////////////////////////////////
		private void LoadButtonImages(GraphicControls.Controls.Buttons.Button button, string resourceFile, string imageName)
		{
			// State images are the base name plus a suffix: 1 normal, 2 hover, 3 pressed, 4
			// disabled. Example: "undo" loads undo1.png to undo4.png from the given resource base,
			// in the current culture.
			button.NormalImage = ResourceHelper.LoadBitmap(resourceAssembly, resourceFile, imageName + "1.png", CurrentUICulture);
			button.OverImage = ResourceHelper.LoadBitmap(resourceAssembly, resourceFile, imageName + "2.png", CurrentUICulture);
			button.PressedImage = ResourceHelper.LoadBitmap(resourceAssembly, resourceFile, imageName + "3.png", CurrentUICulture);
			button.DisabledImage = ResourceHelper.LoadBitmap(resourceAssembly, resourceFile, imageName + "4.png", CurrentUICulture);
		}

		private string LoadText(string resourceKey)
		{
			// Every dialog string comes from the one IpCameraSetup string resource, looked up in
			// CurrentUICulture.
			return ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, resourceKey, CurrentUICulture);
		}

		private void CreateDefaultInfo()
		{
			// The four IP boxes are detached from IPInfo_TextChanged while they are reset, so
			// clearing them is not counted as a user edit. The port box is detached but not
			// cleared and keeps its value; clearing the channel name still raises
			// ChannelName_TextChanged.
			this.textBoxIPAddress.TextChanged -= new EventHandler(this.IPInfo_TextChanged);
			this.textBoxGateway.TextChanged -= new EventHandler(this.IPInfo_TextChanged);
			this.textBoxSubnetMask.TextChanged -= new EventHandler(this.IPInfo_TextChanged);
			this.textBoxPort.TextChanged -= new EventHandler(this.IPInfo_TextChanged);

			this.groupBox2.Enabled = true;

			this.textBoxIPAddress.Text = "";	
			this.textBoxMACAddress.Text = "";	
			this.textBoxSubnetMask.Text = "";
			this.textBoxGateway.Text = "";
			this.textBoxChannelName.Text = "";

			this.listViewUsers.Items.Clear();
			this.textBoxUserName.Text = "";
			this.textBoxPassword.Text = "";

			this.textBoxIPAddress.TextChanged += new EventHandler(this.IPInfo_TextChanged);
			this.textBoxGateway.TextChanged += new EventHandler(this.IPInfo_TextChanged);
			this.textBoxSubnetMask.TextChanged += new EventHandler(this.IPInfo_TextChanged);
			this.textBoxPort.TextChanged += new EventHandler(this.IPInfo_TextChanged);
		}

		/// <summary>
		/// UI-thread end of the marshalling. Each public entry point wraps its data in
		/// EditIPCameraEventArgs with an action, and this switch routes it to the matching On*
		/// handler; an action not listed is ignored.
		/// </summary>
		private void SetEditIPCamera(object sender, EditIPCameraEventArgs e)
		{
			switch(e.Action)
			{
				case EDIT_IP_CAMERA_ACTION.GET_IP_CAMERA_LIST:
					OnGetIPCameraList(e.LocalIPItem);
					break;
				case EDIT_IP_CAMERA_ACTION.GET_IP_CAMERA_USER:
					OnGetIPCameraUserList(e.IPAddress, e.IPUserItems);
					break;
				case EDIT_IP_CAMERA_ACTION.SAVE_IP_CAMERA_INFO:
					OnSaveIPCameraInfo();
					break;
				case EDIT_IP_CAMERA_ACTION.SET_ENABLE_BUTTONS:
					OnSetEnableAllButtons(e.IsEnable);
					break;
				case EDIT_IP_CAMERA_ACTION.DISPLAY_MESSAGE_BOX:
					OnDisplayMessageBox(e.IPAddress, e.ErrorType);
					break;
				default:
					break;
			}
		}

        private void InitControlStatus()
        {
            // The model index is cast straight to the enum, so the names in the model list must be
            // in enum order. With no selection the value is -1, which matches only the default
            // branches.
            IP_CAMERA_MODEL_TYPE selModelType = (IP_CAMERA_MODEL_TYPE)comboBoxIPCameraModel.SelectedIndex;
			switch (this.Type)
			{
				// Add mode: model, port and video inputs are editable, subnet and gateway are
				// locked, and credentials go into the plain boxes. Update and Undo are hidden, so
				// Add takes Update's position.
				case IP_CAMERA_DIALOG_TYPE.ADD:
					this.labelCameraModel.Enabled = true;
					this.comboBoxIPCameraModel.Enabled = true;
	                
					this.textBoxPort.Enabled = true;

					this.labelSubnetMask.Enabled = false;
					this.labelGateway.Enabled = false;
					this.textBoxSubnetMask.Enabled = false;
					this.textBoxGateway.Enabled = false;

					this.labelVideoInput.Enabled = true;
                    this.labelChannelName.Enabled = true;
					this.comboBoxVideoInput.Enabled = true;
                    this.textBoxChannelName.Enabled = true;

					this.labelLoading.Visible = false;
					this.toolBarUsers.Visible = false;
					this.listViewUsers.Visible = false;
					this.labelUserName.Visible = true;
					this.labelPassword.Visible = true;
					this.textBoxUserName.Visible = true;
					this.textBoxPassword.Visible = true;
					this.buttonUpdate.Visible = false;
                    this.buttonUndo.Visible = false;
                    this.buttonAdd.Visible = true;
                    this.buttonAdd.Location = this.buttonUpdate.Location;

					this.Text = strAddIPCamera;
					break;

				// Edit mode keeps the model fixed. The port stays editable only for the models
				// listed below, and video inputs cannot change.
				case IP_CAMERA_DIALOG_TYPE.EDIT:
					this.labelCameraModel.Enabled = false;
					this.comboBoxIPCameraModel.Enabled = false;

					switch (selModelType)
					{
						case IP_CAMERA_MODEL_TYPE.SONY_SNC12:
						case IP_CAMERA_MODEL_TYPE.ANNEXXUS_301:
						case IP_CAMERA_MODEL_TYPE.ANNEXXUS_304:
						case IP_CAMERA_MODEL_TYPE.ANNEXXUS_301C2M:
						case IP_CAMERA_MODEL_TYPE.ANNEXXUS_316:
						case IP_CAMERA_MODEL_TYPE.AXIS:
						case IP_CAMERA_MODEL_TYPE.MESSOA:
							this.textBoxPort.Enabled = true;
							break;
						default:
							this.textBoxPort.Enabled = false;
							break;
					}

					// The subnet box is locked for one model only, and the gateway for that model
					// plus four more. Example: a model from the four-type group keeps subnet
					// enabled but gateway disabled.
					bool bSetEnableSubnetDnsGateway = (selModelType != IP_CAMERA_MODEL_TYPE.ARECONT_AV2000) ? true : false;
					bool bSetEnableGatway = true;
					if (selModelType == IP_CAMERA_MODEL_TYPE.ARECONT_AV2000 ||
						selModelType == IP_CAMERA_MODEL_TYPE.ANNEXXUS_301 ||
						selModelType == IP_CAMERA_MODEL_TYPE.ANNEXXUS_304 ||
						selModelType == IP_CAMERA_MODEL_TYPE.ANNEXXUS_316 ||
						selModelType == IP_CAMERA_MODEL_TYPE.ANNEXXUS_301C2M)
							bSetEnableGatway = false;

					this.labelSubnetMask.Enabled = bSetEnableSubnetDnsGateway;
					this.labelGateway.Enabled = bSetEnableGatway;
					this.textBoxSubnetMask.Enabled = bSetEnableSubnetDnsGateway;
					this.textBoxGateway.Enabled = bSetEnableGatway;

					this.labelVideoInput.Enabled = false;
					this.labelChannelName.Enabled = true;
					this.comboBoxVideoInput.Enabled = false;
					this.textBoxChannelName.Enabled = true;

					this.buttonSelectVideoInputAll.Enabled = false;

					// Models in this group use the single user name and password boxes. All other
					// models show the user toolbar, list view and loading label instead, filled
					// later by a user-list reply.
					if (selModelType == IP_CAMERA_MODEL_TYPE.ANNEXXUS_301 
						|| selModelType == IP_CAMERA_MODEL_TYPE.ANNEXXUS_304
						|| selModelType == IP_CAMERA_MODEL_TYPE.ANNEXXUS_316	// For Anneksuu 316 Model
						|| selModelType == IP_CAMERA_MODEL_TYPE.ANNEXXUS_301C2M
						|| selModelType == IP_CAMERA_MODEL_TYPE.AXIS
						|| selModelType == IP_CAMERA_MODEL_TYPE.MESSOA
						)
					{
						this.labelLoading.Visible = false;
						this.toolBarUsers.Visible = false;
						this.listViewUsers.Visible = false;
						this.labelUserName.Visible = true;
						this.labelPassword.Visible = true;
						this.textBoxUserName.Visible = true;
						this.textBoxPassword.Visible = true;
						this.buttonUpdate.Visible = true;
						this.buttonUndo.Visible = true;
						this.buttonAdd.Visible = false;
					}
					else
					{
						this.labelLoading.Visible = true;
						this.toolBarUsers.Visible = true;
						this.listViewUsers.Visible = true;
						this.labelUserName.Visible = false;
						this.labelPassword.Visible = false;
						this.textBoxUserName.Visible = false;
						this.textBoxPassword.Visible = false;
						this.buttonUpdate.Visible = true;
						this.buttonUndo.Visible = true;
						this.buttonAdd.Visible = false;
					}

					this.Text = strEditIPCamera;
					break;

                // Select mode mirrors Edit, but the video inputs and Select All are editable, and
                // Add is shown so the chosen inputs can be added.
                case IP_CAMERA_DIALOG_TYPE.SELECT:
					this.labelCameraModel.Enabled = false;
					this.comboBoxIPCameraModel.Enabled = false;

					switch (selModelType)
					{
						case IP_CAMERA_MODEL_TYPE.SONY_SNC12:
						case IP_CAMERA_MODEL_TYPE.ANNEXXUS_301:
						case IP_CAMERA_MODEL_TYPE.ANNEXXUS_304:
						case IP_CAMERA_MODEL_TYPE.ANNEXXUS_301C2M:
						case IP_CAMERA_MODEL_TYPE.ANNEXXUS_316:
						case IP_CAMERA_MODEL_TYPE.AXIS:
						case IP_CAMERA_MODEL_TYPE.MESSOA:
							this.textBoxPort.Enabled = true;
							break;
						default:
							this.textBoxPort.Enabled = false;
							break;
					}

					bSetEnableSubnetDnsGateway = (selModelType != IP_CAMERA_MODEL_TYPE.ARECONT_AV2000) ? true : false;
					bSetEnableGatway = true;
					if (selModelType == IP_CAMERA_MODEL_TYPE.ARECONT_AV2000 ||
						selModelType == IP_CAMERA_MODEL_TYPE.ANNEXXUS_301 ||
						selModelType == IP_CAMERA_MODEL_TYPE.ANNEXXUS_304 ||
						selModelType == IP_CAMERA_MODEL_TYPE.ANNEXXUS_316 ||
						selModelType == IP_CAMERA_MODEL_TYPE.ANNEXXUS_301C2M)
							bSetEnableGatway = false;

					this.labelSubnetMask.Enabled = bSetEnableSubnetDnsGateway;
					this.labelGateway.Enabled = bSetEnableGatway;
					this.textBoxSubnetMask.Enabled = bSetEnableSubnetDnsGateway;
					this.textBoxGateway.Enabled = bSetEnableGatway;

					this.labelVideoInput.Enabled = true;
					this.labelChannelName.Enabled = true;
					this.comboBoxVideoInput.Enabled = true;
					this.textBoxChannelName.Enabled = true;

					this.buttonSelectVideoInputAll.Enabled = true;

					if (selModelType == IP_CAMERA_MODEL_TYPE.ANNEXXUS_301 
						|| selModelType == IP_CAMERA_MODEL_TYPE.ANNEXXUS_304
						|| selModelType == IP_CAMERA_MODEL_TYPE.ANNEXXUS_316	// For Anneksuu 316 Model
						|| selModelType == IP_CAMERA_MODEL_TYPE.ANNEXXUS_301C2M
						|| selModelType == IP_CAMERA_MODEL_TYPE.AXIS
						|| selModelType == IP_CAMERA_MODEL_TYPE.MESSOA
						)
					{
						this.labelLoading.Visible = false;
						this.toolBarUsers.Visible = false;
						this.listViewUsers.Visible = false;
						this.labelUserName.Visible = true;
						this.labelPassword.Visible = true;
						this.textBoxUserName.Visible = true;
						this.textBoxPassword.Visible = true;
						this.buttonUpdate.Visible = false;
						this.buttonUndo.Visible = false;
                        this.buttonAdd.Visible = true;
                        this.buttonAdd.Location = this.buttonUpdate.Location;
					}
					else
					{
						this.labelLoading.Visible = true;
						this.toolBarUsers.Visible = true;
						this.listViewUsers.Visible = true;
						this.labelUserName.Visible = false;
						this.labelPassword.Visible = false;
						this.textBoxUserName.Visible = false;
						this.textBoxPassword.Visible = false;
						this.buttonUpdate.Visible = true;
						this.buttonUndo.Visible = true;
						this.buttonAdd.Visible = true;

						// When Update, Undo and Add are all visible, Add sits left of Undo with a
						// 6-pixel gap. Example: Undo at x 390 and Add width 78 puts Add at x 390 -
						// 84 = 306.
						Point newLocation = this.buttonUndo.Location;
						newLocation.Offset(-1 * (this.buttonAdd.Width + 6), 0);
						this.buttonAdd.Location = newLocation;
					}
					
					// For the single-input models in this list the input choice is fixed: mask 1
					// checks only the first input, and the combo and Select All are disabled,
					// overriding the enable set just above.
					if (selModelType == IP_CAMERA_MODEL_TYPE.ANNEXXUS_301 ||
                        selModelType == IP_CAMERA_MODEL_TYPE.ANNEXXUS_M101 ||
						selModelType == IP_CAMERA_MODEL_TYPE.ARECONT_AV2000 ||
						selModelType == IP_CAMERA_MODEL_TYPE.ELMO_401C ||
						selModelType == IP_CAMERA_MODEL_TYPE.IQINVISION_23 ||
						selModelType == IP_CAMERA_MODEL_TYPE.SONY_SNC12 ||
						selModelType == IP_CAMERA_MODEL_TYPE.ANNEXXUS_301C2M ||
						selModelType == IP_CAMERA_MODEL_TYPE.AXIS ||
						selModelType == IP_CAMERA_MODEL_TYPE.MESSOA)
					{
						this.comboBoxVideoInput.Enabled = false;
						comboBoxVideoInput.CheckedIndicesMask = 1;
						this.buttonSelectVideoInputAll.Enabled = false;
					}
					
					this.Text = strSelectIPCamera;
					break;
				default:
					break;
			}
		}

        private bool IsSearchingEnabled(IP_CAMERA_MODEL_TYPE cameraType)
        {
            // Decides whether the Search button is usable for a model. NONE, two named models and
            // any value not listed, such as -1, return false.
            switch (cameraType)
            {
                case IP_CAMERA_MODEL_TYPE.ANNEXXUS_104:
                case IP_CAMERA_MODEL_TYPE.ANNEXXUS_204:
                case IP_CAMERA_MODEL_TYPE.SONY_SNC12:
                case IP_CAMERA_MODEL_TYPE.IQINVISION_23:
                case IP_CAMERA_MODEL_TYPE.ARECONT_AV2000:
                case IP_CAMERA_MODEL_TYPE.ANNEXXUS_301:
				case IP_CAMERA_MODEL_TYPE.ANNEXXUS_304:
				case IP_CAMERA_MODEL_TYPE.ANNEXXUS_301C2M:
				case IP_CAMERA_MODEL_TYPE.MESSOA:
				case IP_CAMERA_MODEL_TYPE.AXIS:
				case IP_CAMERA_MODEL_TYPE.ANNEXXUS_316: 
                    return true;
                case IP_CAMERA_MODEL_TYPE.NONE:
                case IP_CAMERA_MODEL_TYPE.ANNEXXUS_M101:
                case IP_CAMERA_MODEL_TYPE.ELMO_401C:
                    return false;
                default:
                    return false; 
            }
        }

        public void UpdateIPCameraModelList(string[] modelNames)
        {
			// Rebuilds the model list from names given in enum order. Item 0 is always relabelled
			// with the none text, whatever name was passed for it. An empty array leaves the combo
			// empty with no selection, so later reads of SelectedItem would find nothing.
			this.comboBoxIPCameraModel.Clear();

            foreach (string modelName in modelNames)
                this.comboBoxIPCameraModel.Items.Add(modelName);

			if (comboBoxIPCameraModel.Items.Count > 0)
			{
				comboBoxIPCameraModel.Items[0].Text = strNone;
				// The flat combo selects no item as items are added.
				comboBoxIPCameraModel.SelectedIndex = 0;
				comboBoxIPCameraModel.Text = comboBoxIPCameraModel.SelectedItem.Text;
			}
        }

		public void SetCurrentIPCamera(IpCameraTreeListNode _ipCameraNode)
		{
			// Loads an existing camera node into the form. The model is set first because the
			// ModelIndex setter reruns the per-model reset, which rebuilds the video input list;
			// the input selection made afterwards would otherwise be wiped.
			this.textBoxIPAddress.TextChanged -= new EventHandler(this.IPInfo_TextChanged);
			this.textBoxGateway.TextChanged -= new EventHandler(this.IPInfo_TextChanged);
			this.textBoxSubnetMask.TextChanged -= new EventHandler(this.IPInfo_TextChanged);
			this.textBoxPort.TextChanged -= new EventHandler(this.IPInfo_TextChanged);

			this.ModelIndex = _ipCameraNode.ModelIndex;
			this.textBoxIPAddress.Text = _ipCameraNode.IPAddress;
			comboBoxVideoInput.SelectedIndex = _ipCameraNode.IPCameraIndex;
			// Input index n becomes a one-bit check mask, 1 shifted left by n on a 64-bit unsigned
			// value. Example: index 0 gives 0x1 and index 2 gives 0x4.
			comboBoxVideoInput.CheckedIndicesMask = 0x01ul << _ipCameraNode.IPCameraIndex;
			this.textBoxChannelName.Text = _ipCameraNode.LocationName;

			// curIPCamera is a new node constructed from the given one. The reply handlers, the
			// save requests and the tree searches in buttonUpdate_Click all compare against it.
			this.curIPCamera = new IpCameraTreeListNode(_ipCameraNode);

			this.textBoxIPAddress.TextChanged += new EventHandler(this.IPInfo_TextChanged);
			this.textBoxGateway.TextChanged += new EventHandler(this.IPInfo_TextChanged);
			this.textBoxSubnetMask.TextChanged += new EventHandler(this.IPInfo_TextChanged);
			this.textBoxPort.TextChanged += new EventHandler(this.IPInfo_TextChanged);
		}

		// For add IP camera
		public void SetCurrentIPCamera(IpCameraTreeListNode _requestModel, LocalIPListViewItem _requestIPInfo)
		{
			// Add-mode overload: loads the model node through the one-argument overload, then
			// writes address, MAC, mask and gateway from a search result over what that overload
			// left.
			this.textBoxIPAddress.TextChanged -= new EventHandler(this.IPInfo_TextChanged);
			this.textBoxGateway.TextChanged -= new EventHandler(this.IPInfo_TextChanged);
			this.textBoxSubnetMask.TextChanged -= new EventHandler(this.IPInfo_TextChanged);
			this.textBoxPort.TextChanged -= new EventHandler(this.IPInfo_TextChanged);

			SetCurrentIPCamera(_requestModel);

			this.textBoxIPAddress.Text = _requestIPInfo.IPAddress;
			this.textBoxMACAddress.Text = _requestIPInfo.MACAddress;
			this.textBoxSubnetMask.Text = _requestIPInfo.Mask;
			this.textBoxGateway.Text = _requestIPInfo.Gateway;

			this.textBoxIPAddress.TextChanged += new EventHandler(this.IPInfo_TextChanged);
			this.textBoxGateway.TextChanged += new EventHandler(this.IPInfo_TextChanged);
			this.textBoxSubnetMask.TextChanged += new EventHandler(this.IPInfo_TextChanged);
			this.textBoxPort.TextChanged += new EventHandler(this.IPInfo_TextChanged);
		}

		// Request U-Core
		public void SetEnableAllButtons(bool bEnable)
		{
			// May be called from any thread. When InvokeRequired is true, Control.Invoke runs
			// OnSetEnableAllButtons on the UI thread and blocks the caller until it finishes; the
			// direct branch is taken by Request_SaveIPCameraInfo and Request_SaveUsersInfo on the
			// UI thread.
			if (this.InvokeRequired)
			{
				if (SetEditIPCameraDelegate != null)
				{
					this.Invoke(SetEditIPCameraDelegate, new object[] {this, new EditIPCameraEventArgs(EDIT_IP_CAMERA_ACTION.SET_ENABLE_BUTTONS,
						bEnable)});
				}
			}
			else
			{
				SetEditIPCameraDelegate(this, new EditIPCameraEventArgs(EDIT_IP_CAMERA_ACTION.SET_ENABLE_BUTTONS,
					bEnable));
			}
		}

		public void GetIPCameraList(CSIPCamInstall _csIPInstall)
		{
			// Filters a camera-info reply by model before it reaches the form. For three selected
			// models, a reply of a related device type is accepted and renamed through the
			// GetDeviceTypeName helpers, and an empty name drops it. Any other model needs the
			// reply's model to equal the selected index exactly.
			string strModelName = this.comboBoxIPCameraModel.SelectedItem.Text;

			if (comboBoxIPCameraModel.SelectedIndex == (int)IP_CAMERA_MODEL_TYPE.PSIA)
			{
				if (_csIPInstall.model != (int)IP_CAMERA_MODEL_TYPE.PSIA)
				{
					strModelName = GetDeviceTypeName(_csIPInstall.model);
					if(strModelName.Length==0)
						return;
				}
			}
            else if (comboBoxIPCameraModel.SelectedIndex == (int)IP_CAMERA_MODEL_TYPE.ANNEXXUS_304)
            {
                if (_csIPInstall.model != (int)IP_CAMERA_MODEL_TYPE.ANNEXXUS_304)
                {
                    strModelName = GetDeviceTypeName304(_csIPInstall.model);
                    if (strModelName.Length == 0)
                        return;
                }
            }
			else if (comboBoxIPCameraModel.SelectedIndex == (int)IP_CAMERA_MODEL_TYPE.ANNEXXUS_316)
            {
                if (_csIPInstall.model != (int)IP_CAMERA_MODEL_TYPE.ANNEXXUS_316)
                {
                    strModelName = GetDeviceTypeName316(_csIPInstall.model);
                    if (strModelName.Length == 0)
                        return;
                }
            }
			else if (comboBoxIPCameraModel.SelectedIndex != _csIPInstall.model)
				return;

			// The fixed-size byte fields of the reply are turned into strings here, on the calling
			// thread, so only the new list item crosses to the UI thread.
			LocalIPListViewItem newitem = new LocalIPListViewItem(strModelName, 
				StringUtils.CopySbyteArrayToString(_csIPInstall.sMacAddr), 
				StringUtils.CopySbyteArrayToString(_csIPInstall.sVsIP),
				_csIPInstall.nPort,
				StringUtils.CopySbyteArrayToString(_csIPInstall.sVsSubnet), 
				StringUtils.CopySbyteArrayToString(_csIPInstall.sVsGateway), 
				StringUtils.CopySbyteArrayToString(_csIPInstall.sVsTitle),
				StringUtils.CopySbyteArrayToString(_csIPInstall.sVsLocation));

			// Marshalled like the other entry points; when InvokeRequired is true and the delegate
			// is unset, the reply is dropped without error.
			if (this.InvokeRequired)
			{
				if (SetEditIPCameraDelegate != null)
				{
					this.Invoke(SetEditIPCameraDelegate, new object[] {this, new EditIPCameraEventArgs(EDIT_IP_CAMERA_ACTION.GET_IP_CAMERA_LIST,
						newitem)});
				}
			}
			else
			{
				SetEditIPCameraDelegate(this, new EditIPCameraEventArgs(EDIT_IP_CAMERA_ACTION.GET_IP_CAMERA_LIST,
					newitem));
			}
		}

		public void GetIPCameraUserList(CSIPCamUserList _csIPUserList)
		{
			// Copies GetUserNumber() accounts from the reply into list items, reading only ID and
			// password. A count of zero gives an empty array, which still clears the list when the
			// address matches.
			int nUserNumber = _csIPUserList.GetUserNumber();
			IPUserListViewItem[] ipUserList = new IPUserListViewItem[nUserNumber];
			for (int i=0; i<nUserNumber; i++)
			{
				string userName = StringUtils.CopySbyteArrayToString(_csIPUserList.camUsrAccounts[i].cID);
				string passWord = StringUtils.CopySbyteArrayToString(_csIPUserList.camUsrAccounts[i].cPwd);

				ipUserList[i] = new IPUserListViewItem(userName, passWord);
			}

			string ipAddress = StringUtils.CopySbyteArrayToString(_csIPUserList.ipAddr);

			if (this.InvokeRequired)
			{
				if (SetEditIPCameraDelegate != null)
				{
					this.Invoke(SetEditIPCameraDelegate, new object[] {this,
						    new EditIPCameraEventArgs(EDIT_IP_CAMERA_ACTION.GET_IP_CAMERA_USER,
													  ipAddress, ipUserList)});
				}
			}
			else
			{
				SetEditIPCameraDelegate(this, new EditIPCameraEventArgs(EDIT_IP_CAMERA_ACTION.GET_IP_CAMERA_USER,
					ipAddress, ipUserList));
			}
		}

		public void SaveIPCameraInfo()
		{
			if (this.InvokeRequired)
			{
				if (SetEditIPCameraDelegate != null)
				{
                    this.Invoke(SetEditIPCameraDelegate, new object[] {this, new EditIPCameraEventArgs(EDIT_IP_CAMERA_ACTION.SAVE_IP_CAMERA_INFO)});
				}
			}
			else
			{
				SetEditIPCameraDelegate(this, new EditIPCameraEventArgs(EDIT_IP_CAMERA_ACTION.SAVE_IP_CAMERA_INFO));
			}
		}

		public void DisplayMessageBox(CSIPCamUserList _csIPUserList, EDIT_IP_CAMERA_ERROR_TYPE _errorType)
		{
			// A null user list gives an empty address, which OnDisplayMessageBox treats as a save
			// or address-conflict error. A non-null list carries the camera's address, and that
			// always selects the cannot-load message.
			string ipAddress = _csIPUserList == null ? "" : StringUtils.CopySbyteArrayToString(_csIPUserList.ipAddr);

			if (this.InvokeRequired)
			{
				if (SetEditIPCameraDelegate != null)
				{
					this.Invoke(SetEditIPCameraDelegate, new object[] {this, new EditIPCameraEventArgs(EDIT_IP_CAMERA_ACTION.DISPLAY_MESSAGE_BOX,
																										ipAddress,
																										_errorType)});
				}
			}
			else
			{
				SetEditIPCameraDelegate(this, new EditIPCameraEventArgs(EDIT_IP_CAMERA_ACTION.DISPLAY_MESSAGE_BOX,
																		ipAddress,
																		_errorType));
			}
		}

		private string GetChannelNameFromIPSetup(string _ipAddress, int _inputIndex, int _port)
		{
			// Walks the first root of the setup tree. Single-input nodes match on address, input
			// index and port; other nodes are searched one level down on address and input index
			// only. The first match's location name is returned, or an empty string when nothing
			// matches; addresses are compared case-sensitively.
			TreeListNodeCollection ipSetupNodes = ipCameraSetup.GetTreeIPCameraNodes();

			foreach (IpCameraTreeListNode ipSetupDevices in ipSetupNodes[0].Nodes)
			{
				if (ipSetupDevices.NodeType == IP_CAMERA_NODE_TYPE.SINGLE_INPUT_CAMERA)
				{
					if (String.Compare(ipSetupDevices.IPAddress, _ipAddress) == 0 &&
						ipSetupDevices.IPCameraIndex == _inputIndex && ipSetupDevices.Port == _port)
					{
						return ipSetupDevices.LocationName;
					}
				}
				else
				{
					foreach (IpCameraTreeListNode ipSetupDevice in ipSetupDevices.Nodes)
					{
						if (String.Compare(ipSetupDevice.IPAddress, _ipAddress) == 0 &&
							ipSetupDevice.IPCameraIndex == _inputIndex)
						{
							return ipSetupDevice.LocationName;
						}
					}
				}
			}

			return "";
		}

		private void OnGetIPCameraList(LocalIPListViewItem _newitem)
		{
			// In Add mode replies are ignored entirely, and isChangedIPInfo is left as it was.
			if (this.Type == IP_CAMERA_DIALOG_TYPE.ADD)
			{
				return;
			}

			// A reply is taken when it has the loaded camera's address and port, or the MAC
			// address already shown. Because curIPCamera's address is updated from the reply
			// below, the MAC test still matches the same device if a later reply brings its
			// address.
			if ((String.Compare(_newitem.IPAddress, curIPCamera.IPAddress) == 0 && _newitem.Port == curIPCamera.Port) ||
				String.Compare(_newitem.MACAddress, this.textBoxMACAddress.Text) == 0)
			{
				// Index 12 accepts two matching replies; every other model accepts one. Example:
				// with index 12 the first and second replies fill the form, and the third returns
				// early.
				if (comboBoxIPCameraModel.SelectedIndex == 12 )
				{
					if (nGotIpCameraInfo > 1)
						return;
				}
				else if (nGotIpCameraInfo > 0)
					return;

				nGotIpCameraInfo++;

				curIPCamera.IPAddress = _newitem.IPAddress;
                // Device data is written with the change handler detached so it does not count as
                // a user edit of the IP info.
                this.textBoxIPAddress.TextChanged -= new EventHandler(this.IPInfo_TextChanged);
				this.textBoxGateway.TextChanged -= new EventHandler(this.IPInfo_TextChanged);
				this.textBoxSubnetMask.TextChanged -= new EventHandler(this.IPInfo_TextChanged);
				this.textBoxPort.TextChanged -= new EventHandler(this.IPInfo_TextChanged);

				this.textBoxIPAddress.Text = _newitem.IPAddress;
				this.textBoxMACAddress.Text = _newitem.MACAddress;
				this.textBoxSubnetMask.Text = _newitem.Mask;
				this.textBoxGateway.Text = _newitem.Gateway;
				this.textBoxPort.Text = _newitem.Port.ToString();

				this.textBoxIPAddress.TextChanged += new EventHandler(this.IPInfo_TextChanged);
				this.textBoxGateway.TextChanged += new EventHandler(this.IPInfo_TextChanged);
				this.textBoxSubnetMask.TextChanged += new EventHandler(this.IPInfo_TextChanged);
				this.textBoxPort.TextChanged += new EventHandler(this.IPInfo_TextChanged);
				
				// The channel name is looked up with the port just written into the port box, so
				// it matches the reply's port rather than the one loaded before.
				this.textBoxChannelName.Text = GetChannelNameFromIPSetup(curIPCamera.IPAddress, curIPCamera.IPCameraIndex, textBoxPort.Int);

				this.groupBox2.Enabled = true;
				this.listViewUsers.Items.Clear();

				// Models outside this list keep their accounts in the list view, so a user-list
				// request is sent; isRequesting is cleared right after, so a later accepted reply
				// may request again. The listed models release the Undo guard here, as no
				// user-list reply will come for them.
				if ((comboBoxIPCameraModel.SelectedIndex != (int)IP_CAMERA_MODEL_TYPE.ANNEXXUS_301)
					&& (comboBoxIPCameraModel.SelectedIndex != (int)IP_CAMERA_MODEL_TYPE.ELMO_401C)
					&& (comboBoxIPCameraModel.SelectedIndex != (int)IP_CAMERA_MODEL_TYPE.PSIA)
					&& (comboBoxIPCameraModel.SelectedIndex != (int)IP_CAMERA_MODEL_TYPE.ANNEXXUS_304)
					&& (comboBoxIPCameraModel.SelectedIndex != (int)IP_CAMERA_MODEL_TYPE.ANNEXXUS_316)
					&& (comboBoxIPCameraModel.SelectedIndex != (int)IP_CAMERA_MODEL_TYPE.ANNEXXUS_301C2M)
					&& (comboBoxIPCameraModel.SelectedIndex != (int)IP_CAMERA_MODEL_TYPE.AXIS)
					&& (comboBoxIPCameraModel.SelectedIndex != (int)IP_CAMERA_MODEL_TYPE.MESSOA))
				{
					Request_GetIPUserAccounts();
					isRequesting = false;
				}
				else
				{
					bButtonUndoPressed = false;
				}

				// For these models the credential boxes are filled from the stored node, not from
				// the device reply.
				if (comboBoxIPCameraModel.SelectedIndex == (int)IP_CAMERA_MODEL_TYPE.PSIA
					|| comboBoxIPCameraModel.SelectedIndex == (int)IP_CAMERA_MODEL_TYPE.ANNEXXUS_304
					|| comboBoxIPCameraModel.SelectedIndex == (int)IP_CAMERA_MODEL_TYPE.ANNEXXUS_316
					|| comboBoxIPCameraModel.SelectedIndex == (int)IP_CAMERA_MODEL_TYPE.ANNEXXUS_301C2M
					|| comboBoxIPCameraModel.SelectedIndex == (int)IP_CAMERA_MODEL_TYPE.AXIS
					|| comboBoxIPCameraModel.SelectedIndex == (int)IP_CAMERA_MODEL_TYPE.MESSOA)
				{
					textBoxUserName.Text = curIPCamera.UserName;
					textBoxPassword.Text = curIPCamera.Password;
				}
			}

			// Cleared for every reply outside Add mode, matching or not, so IP edits typed before
			// a reply arrives are no longer tracked as changes.
			isChangedIPInfo = false;
		}

		private void OnGetIPCameraUserList(string _ipAddress, IPUserListViewItem[] _userList)
		{
			// Only a reply for the loaded camera's address replaces the list and hides the loading
			// label. Selecting the first item, in the list's ascending order, fills the credential
			// boxes through listViewUsers_SelectedIndexChanged. The Undo guard and IP change flag
			// are cleared whatever the address.
			if (String.Compare(_ipAddress, curIPCamera.IPAddress) == 0)
			{
				this.labelLoading.Visible = false;
				this.listViewUsers.Items.Clear();

				foreach(IPUserListViewItem item in _userList)
				{
					this.listViewUsers.Items.Add(item);
				}
				if (this.listViewUsers.Items.Count > 0)
				{
					this.listViewUsers.Items[0].Selected = true;
				}
			}
			bButtonUndoPressed = false;
			isChangedIPInfo = false;
		}

		private void OnSaveIPCameraInfo()
		{
			// Sends the IP settings only if they changed since the last load or save; otherwise
			// the call does nothing.
			if (isChangedIPInfo)
			{
				Request_SaveIPCameraInfo();
			}
		}

		private void OnSetEnableAllButtons(bool bEnable)
		{
			// Enables or disables all dialog content and releases the Update guard, so the next
			// Update click is accepted.
			this.groupBoxIPCameraInfo.Enabled = bEnable;
			this.bButtonUpdatePressed = false;
		}

		private void OnDisplayMessageBox(string _ipAddress, EDIT_IP_CAMERA_ERROR_TYPE _msgType)
		{
			string strCaptionTitle = String.Empty;
			string strMsg = String.Empty;

			// An empty address means a save failed: the matching change flag is set again so the
			// next Update retries that save. Any other error type with an empty address leaves
			// both texts empty.
			if (_ipAddress == "")
			{
				switch (_msgType)
				{
					case EDIT_IP_CAMERA_ERROR_TYPE.CANNOT_SAVE_USER_LIST:
						this.isChangedUsers = true;
						strMsg = strCannotSaveUserListMsg;
						strCaptionTitle = strCannotSaveUserListMsgTitle;
						break;
					case EDIT_IP_CAMERA_ERROR_TYPE.CONFLICT_IP_ADDRESS:
						this.isChangedIPInfo = true;
						strMsg = strConflictIPAddressdMsg;
						strCaptionTitle = strConflictIPAddressdMsgTitle;
						break;
				}
			}
			else
			{
				strMsg = strCannotLoadUserListMsg + _ipAddress;
				strCaptionTitle = strCannotLoadUserListMsgTitle;
			}
			
			// Only one message box is kept. While the previous one is still open, its text and
			// caption are replaced instead of opening another.
			if (this.msgBox == null || this.msgBox.IsClose)
			{
				this.msgBox = new IPMsgBox(strMsg, strCaptionTitle, this);
				msgBox.Show();
			}
			else
			{
				this.msgBox.MessageText = strMsg;
				this.msgBox.CaptionText = strCaptionTitle;
			}
		}

		private void Request_GetIPSetting()
		{
			// Sends the selected model index with the install-info request; no address is
			// included.
			CSIPCamModel csIPCMModel = new CSIPCamModel();
			csIPCMModel.Init();
			csIPCMModel.model = comboBoxIPCameraModel.SelectedIndex;

			I3Wrapper.ParameterFromCSharp(CS_MSG.CSM_GET_CAMERA_INSTALL_INFO_R, csIPCMModel, 0);
		}

		private void Request_GetIPUserAccounts()
		{
			// Returns without sending while a request is flagged. The request carries the loaded
			// camera's model, port and address, with the account list initialised for zero
			// entries.
			if (isRequesting)
			{
				return;
			}

			isRequesting = true;

			CSIPCamUserList csIPUserList = new CSIPCamUserList();
			csIPUserList.Init(0);

			csIPUserList.model = curIPCamera.ModelIndex;
			csIPUserList.nPort = curIPCamera.Port;
			StringUtils.CopyStringToSbyteArray(curIPCamera.IPAddress, csIPUserList.ipAddr);

			I3Wrapper.ParameterFromCSharp(CS_MSG.CSM_GET_IP_INSTALL_USERS_R, csIPUserList, 0);
		}

		private void Request_SaveIPCameraInfo()
		{
			// Locks the Update button and disables the dialog before sending; only
			// OnSetEnableAllButtons releases the lock.
			bButtonUpdatePressed = true;

			SetEnableAllButtons(false);

			CSIPCamInstall csIPInstall = new CSIPCamInstall();
			csIPInstall.Init();

			// isChangedIP is true when the address box differs from curIPCamera's address,
			// compared case-sensitively.
			csIPInstall.isChangedIP = String.Compare(textBoxIPAddress.Text, curIPCamera.IPAddress) == 0 ? false : true;
			csIPInstall.model = comboBoxIPCameraModel.SelectedIndex;
			StringUtils.CopyStringToSbyteArray(textBoxMACAddress.Text, csIPInstall.sMacAddr);
			StringUtils.CopyStringToSbyteArray(textBoxIPAddress.Text, csIPInstall.sVsIP);
			csIPInstall.nPort = textBoxPort.Int;
			StringUtils.CopyStringToSbyteArray(textBoxSubnetMask.Text, csIPInstall.sVsSubnet);
			StringUtils.CopyStringToSbyteArray(textBoxGateway.Text, csIPInstall.sVsGateway);
			StringUtils.CopyStringToSbyteArray(textBoxChannelName.Text, csIPInstall.sVsLocation);

			I3Wrapper.ParameterFromCSharp(CS_MSG.CSM_UPDATE_CAMERA_INSTALL_INFO_R, csIPInstall, 0);

			// The flag is cleared as soon as the request is sent; a CONFLICT_IP_ADDRESS error
			// through OnDisplayMessageBox sets it again.
			isChangedIPInfo = false;
		}

		private void Request_SaveUsersInfo()
		{
			bButtonUpdatePressed = true;
			SetEnableAllButtons(false);

			CSIPCamUserList csIPUserList = new CSIPCamUserList();
			// The account array is sized to the list view's count and filled in list order, each
			// entry getting ID, password and the item's control and channel access cast to the
			// native widths.
			csIPUserList.Init(listViewUsers.Items.Count);

			/* Request reset IP account */
			csIPUserList.model = (int)comboBoxIPCameraModel.SelectedIndex;
			csIPUserList.nPort = curIPCamera.Port;
			StringUtils.CopyStringToSbyteArray(curIPCamera.IPAddress, csIPUserList.ipAddr);

			int nIndex = 0;
			foreach(IPUserListViewItem user in listViewUsers.Items)
			{
				StringUtils.CopyStringToSbyteArray(user.Username, csIPUserList.camUsrAccounts[nIndex].cID);
				StringUtils.CopyStringToSbyteArray(user.Password, csIPUserList.camUsrAccounts[nIndex].cPwd);
				csIPUserList.camUsrAccounts[nIndex].dwCtrlAccess = (uint)user.ControlAccess;
				csIPUserList.camUsrAccounts[nIndex].wChAccess = (ushort)user.ChannelAccess;
				nIndex++;
			}

			I3Wrapper.ParameterFromCSharp(CS_MSG.CSM_UPDATE_IP_INSTALL_USERS_R, csIPUserList, 0);

			// for editing IP Account user list, clear the changed flag
			this.isChangedUsers = false;
		}

		#endregion Private Methods
		//////////////////////////////////////////////////////////////////////////

		//////////////////////////////////////////////////////////////////////////
		#region Template Methods
		//////////////////////////////////////////////////////////////////////////
		protected override void Dispose(bool disposing)
		{
			// The designer container owns timerRequest, so disposing it also disposes the timer.
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditIPCamera));
            this.groupBoxIPCameraInfo = new System.Windows.Forms.GroupBox();
            this.buttonUndo = new GraphicControls.Controls.Buttons.Button();
            this.groupBoxUserAccounts = new System.Windows.Forms.GroupBox();
            this.labelLoading = new System.Windows.Forms.Label();
            this.listViewUsers = new System.Windows.Forms.ListView();
            this.columnHeaderUsername = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderPassword = new System.Windows.Forms.ColumnHeader();
            this.toolBarUsers = new Crownwood.DotNetMagic.Controls.ToolControl();
            this.buttonAddUser = new Crownwood.DotNetMagic.Controls.Command.ButtonCommand();
            this.buttonEditUser = new Crownwood.DotNetMagic.Controls.Command.ButtonCommand();
            this.buttonDeleteUser = new Crownwood.DotNetMagic.Controls.Command.ButtonCommand();
            this.textBoxPassword = new GraphicControls.Controls.TextBoxes.TextBoxAlphanumeric();
            this.textBoxUserName = new GraphicControls.Controls.TextBoxes.TextBoxAlphanumeric();
            this.labelPassword = new System.Windows.Forms.Label();
            this.labelUserName = new System.Windows.Forms.Label();
            this.buttonUpdate = new GraphicControls.Controls.Buttons.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.buttonSelectVideoInputAll = new System.Windows.Forms.CheckBox();
            this.labelChannelName = new System.Windows.Forms.Label();
            this.textBoxChannelName = new GraphicControls.Controls.TextBoxes.TextBoxAlphanumeric();
            this.textBoxGateway = new GraphicControls.Controls.IPAddressCtrl.IpAddressCtrl();
            this.textBoxSubnetMask = new GraphicControls.Controls.IPAddressCtrl.IpAddressCtrl();
            this.labelSubnetMask = new System.Windows.Forms.Label();
            this.labelGateway = new System.Windows.Forms.Label();
            this.labelMACAddress = new System.Windows.Forms.Label();
            this.textBoxMACAddress = new GraphicControls.Controls.TextBoxes.TextBoxAlphanumeric();
            this.labelVideoInput = new System.Windows.Forms.Label();
            this.comboBoxVideoInput = new GraphicControls.Controls.ComboBoxes.ComboCheckedBoxFlat.ComboCheckedBox();
            this.labelPort = new System.Windows.Forms.Label();
            this.labelIPAddress = new System.Windows.Forms.Label();
            this.textBoxIPAddress = new GraphicControls.Controls.IPAddressCtrl.IpAddressCtrl();
            this.labelCameraModel = new System.Windows.Forms.Label();
            this.textBoxPort = new GraphicControls.Controls.TextBoxes.TextBoxInteger();
            this.comboBoxIPCameraModel = new GraphicControls.Controls.ComboBoxes.ComboBoxFlat.ComboBox();
            this.buttonSearch = new GraphicControls.Controls.Buttons.Button();
            this.buttonClose = new GraphicControls.Controls.Buttons.Button();
            this.buttonAdd = new GraphicControls.Controls.Buttons.Button();
            this.timerRequest = new System.Windows.Forms.Timer(this.components);
            this.labelNoteEditIPWAN = new System.Windows.Forms.Label();
            this.groupBoxIPCameraInfo.SuspendLayout();
            this.groupBoxUserAccounts.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.toolBarUsers)).BeginInit();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxIPCameraInfo
            // 
            this.groupBoxIPCameraInfo.Controls.Add(this.labelNoteEditIPWAN);
            this.groupBoxIPCameraInfo.Controls.Add(this.buttonUndo);
            this.groupBoxIPCameraInfo.Controls.Add(this.groupBoxUserAccounts);
            this.groupBoxIPCameraInfo.Controls.Add(this.buttonUpdate);
            this.groupBoxIPCameraInfo.Controls.Add(this.groupBox2);
            this.groupBoxIPCameraInfo.Controls.Add(this.buttonClose);
            this.groupBoxIPCameraInfo.Controls.Add(this.buttonAdd);
            this.groupBoxIPCameraInfo.Location = new System.Drawing.Point(3, 2);
            this.groupBoxIPCameraInfo.Name = "groupBoxIPCameraInfo";
            this.groupBoxIPCameraInfo.Size = new System.Drawing.Size(646, 328);
            this.groupBoxIPCameraInfo.TabIndex = 0;
            this.groupBoxIPCameraInfo.TabStop = false;
            this.groupBoxIPCameraInfo.Text = "IP Camera Info";
            // 
            // buttonUndo
            // 
            this.buttonUndo.AllowToggleWhenEnableFalse = false;
            this.buttonUndo.BackColor = System.Drawing.Color.Transparent;
			this.buttonUndo.DisplayButtonText = "";
			this.buttonUndo.DisplayTextColor = System.Drawing.Color.WhiteSmoke;
			this.buttonUndo.DragAndDrop = false;
			this.buttonUndo.EnableText = false;
            this.buttonUndo.ForeColor = System.Drawing.Color.Transparent;
            this.buttonUndo.Location = new System.Drawing.Point(390, 295);
            this.buttonUndo.Name = "buttonUndo";
            this.buttonUndo.NormalImage = ((System.Drawing.Image)(resources.GetObject("buttonUndo.NormalImage")));
            this.buttonUndo.Size = new System.Drawing.Size(78, 24);
            this.buttonUndo.SizeOfFont = ((short)(15));
            this.buttonUndo.TabIndex = 5;
			this.buttonUndo.TextAlignment = System.Drawing.StringAlignment.Center;
			this.buttonUndo.TransparencyEnabled = false;
			this.buttonUndo.TransparentPoint = new System.Drawing.Point(1, 1);
			this.buttonUndo.UseAlphaChannel = false;
            this.buttonUndo.UseVisualStyleBackColor = false;
            this.buttonUndo.Click += new System.EventHandler(this.buttonUndo_Click);
            // 
            // groupBoxUserAccounts
            // 
            this.groupBoxUserAccounts.Controls.Add(this.labelLoading);
            this.groupBoxUserAccounts.Controls.Add(this.listViewUsers);
            this.groupBoxUserAccounts.Controls.Add(this.toolBarUsers);
            this.groupBoxUserAccounts.Controls.Add(this.textBoxPassword);
            this.groupBoxUserAccounts.Controls.Add(this.textBoxUserName);
            this.groupBoxUserAccounts.Controls.Add(this.labelPassword);
            this.groupBoxUserAccounts.Controls.Add(this.labelUserName);
            this.groupBoxUserAccounts.Location = new System.Drawing.Point(404, 16);
            this.groupBoxUserAccounts.Name = "groupBoxUserAccounts";
            this.groupBoxUserAccounts.Size = new System.Drawing.Size(232, 272);
            this.groupBoxUserAccounts.TabIndex = 1;
            this.groupBoxUserAccounts.TabStop = false;
            this.groupBoxUserAccounts.Text = "User Account";
            // 
            // labelLoading
            // 
            this.labelLoading.Font = new System.Drawing.Font("Microsoft Sans Serif", 27.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelLoading.Location = new System.Drawing.Point(3, 16);
            this.labelLoading.Name = "labelLoading";
            this.labelLoading.Size = new System.Drawing.Size(226, 253);
            this.labelLoading.TabIndex = 117;
            this.labelLoading.Text = "Loading...";
            this.labelLoading.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // listViewUsers
            // 
			this.listViewUsers.AllowColumnReorder = true;
            this.listViewUsers.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listViewUsers.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.listViewUsers.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderUsername,
            this.columnHeaderPassword});
            this.listViewUsers.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.listViewUsers.FullRowSelect = true;
            this.listViewUsers.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.listViewUsers.HideSelection = false;
            this.listViewUsers.Location = new System.Drawing.Point(8, 40);
            this.listViewUsers.MultiSelect = false;
            this.listViewUsers.Name = "listViewUsers";
            this.listViewUsers.Size = new System.Drawing.Size(216, 224);
            this.listViewUsers.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.listViewUsers.TabIndex = 112;
            this.listViewUsers.UseCompatibleStateImageBehavior = false;
            this.listViewUsers.View = System.Windows.Forms.View.Details;
            this.listViewUsers.SelectedIndexChanged += new System.EventHandler(this.listViewUsers_SelectedIndexChanged);
            // 
            // columnHeaderUsername
            // 
            this.columnHeaderUsername.Text = "Username";
            this.columnHeaderUsername.Width = 104;
            // 
            // columnHeaderPassword
            // 
            this.columnHeaderPassword.Text = "Password";
            this.columnHeaderPassword.Width = 104;
            // 
            // toolBarUsers
            // 
            this.toolBarUsers.BackColor = System.Drawing.Color.Silver;
            this.toolBarUsers.Commands.AddRange(new Crownwood.DotNetMagic.Controls.Command.CommandBase[] {
            this.buttonAddUser,
            this.buttonEditUser,
            this.buttonDeleteUser});
            this.toolBarUsers.Location = new System.Drawing.Point(3, 16);
            this.toolBarUsers.Name = "toolBarUsers";
            this.toolBarUsers.Size = new System.Drawing.Size(226, 22);
            this.toolBarUsers.Style = Crownwood.DotNetMagic.Common.VisualStyle.IDE2005;
            this.toolBarUsers.TabIndex = 111;
            this.buttonAddUser.Tag = null;
            this.buttonAddUser.Text = "Add";
            this.buttonAddUser.Click += new System.EventHandler(this.buttonAddUser_Click);
            this.buttonEditUser.Tag = null;
            this.buttonEditUser.Text = "Edit";
            this.buttonEditUser.Click += new System.EventHandler(this.buttonEditUser_Click);
            this.buttonDeleteUser.Tag = null;
            this.buttonDeleteUser.Text = "Delete";
            this.buttonDeleteUser.Click += new System.EventHandler(this.buttonDeleteUser_Click);
            // 
            // textBoxPassword
            // 
            this.textBoxPassword.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBoxPassword.Flags = 0;
            this.textBoxPassword.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.textBoxPassword.InvalidChars = new char[] {
        '%',
        '*',
        '"',
        '+',
        '?',
        '>',
        '<',
        '\\',
        '`',
        '|',
        '/'};
            this.textBoxPassword.Location = new System.Drawing.Point(112, 48);
            this.textBoxPassword.MaxLength = 11;
            this.textBoxPassword.Name = "textBoxPassword";
            this.textBoxPassword.PasswordChar = '*';
            this.textBoxPassword.Size = new System.Drawing.Size(114, 20);
            this.textBoxPassword.TabIndex = 114;
            // 
            // textBoxUserName
            // 
            this.textBoxUserName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBoxUserName.Flags = 0;
            this.textBoxUserName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.textBoxUserName.InvalidChars = new char[] {
        '%',
        '*',
        '"',
        '+',
        '?',
        '>',
        '<',
        '\\',
        '`',
        '|',
        '/'};
            this.textBoxUserName.Location = new System.Drawing.Point(112, 24);
            this.textBoxUserName.MaxLength = 11;
            this.textBoxUserName.Name = "textBoxUserName";
            this.textBoxUserName.Size = new System.Drawing.Size(114, 20);
            this.textBoxUserName.TabIndex = 113;
            // 
            // labelPassword
            // 
            this.labelPassword.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.labelPassword.ForeColor = System.Drawing.SystemColors.ControlText;
            this.labelPassword.Location = new System.Drawing.Point(8, 48);
            this.labelPassword.Name = "labelPassword";
            this.labelPassword.Size = new System.Drawing.Size(96, 16);
            this.labelPassword.TabIndex = 116;
            this.labelPassword.Text = "Password:";
            this.labelPassword.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            // 
            // labelUserName
            // 
            this.labelUserName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.labelUserName.ForeColor = System.Drawing.SystemColors.ControlText;
            this.labelUserName.Location = new System.Drawing.Point(8, 24);
            this.labelUserName.Name = "labelUserName";
            this.labelUserName.Size = new System.Drawing.Size(96, 16);
            this.labelUserName.TabIndex = 115;
            this.labelUserName.Text = "User name:";
            this.labelUserName.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            // 
            // buttonUpdate
            // 
            this.buttonUpdate.AllowToggleWhenEnableFalse = false;
            this.buttonUpdate.BackColor = System.Drawing.Color.Transparent;
			this.buttonUpdate.DisplayButtonText = "";
			this.buttonUpdate.DisplayTextColor = System.Drawing.Color.WhiteSmoke;
			this.buttonUpdate.DragAndDrop = false;
			this.buttonUpdate.EnableText = false;
            this.buttonUpdate.ForeColor = System.Drawing.Color.Transparent;
			this.buttonUpdate.Location = new System.Drawing.Point(474, 294);
			this.buttonUpdate.Name = "buttonUpdate";
			this.buttonUpdate.NormalImage = ((System.Drawing.Image)(resources.GetObject("buttonUpdate.NormalImage")));
            this.buttonUpdate.Size = new System.Drawing.Size(78, 25);
            this.buttonUpdate.SizeOfFont = ((short)(15));
            this.buttonUpdate.TabIndex = 5;
			this.buttonUpdate.TextAlignment = System.Drawing.StringAlignment.Center;
			this.buttonUpdate.TransparencyEnabled = false;
			this.buttonUpdate.TransparentPoint = new System.Drawing.Point(1, 1);
			this.buttonUpdate.UseAlphaChannel = false;
            this.buttonUpdate.UseVisualStyleBackColor = false;
			this.buttonUpdate.Click += new System.EventHandler(this.buttonUpdate_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.buttonSelectVideoInputAll);
            this.groupBox2.Controls.Add(this.labelChannelName);
            this.groupBox2.Controls.Add(this.textBoxChannelName);
            this.groupBox2.Controls.Add(this.textBoxGateway);
            this.groupBox2.Controls.Add(this.textBoxSubnetMask);
            this.groupBox2.Controls.Add(this.labelSubnetMask);
            this.groupBox2.Controls.Add(this.labelGateway);
            this.groupBox2.Controls.Add(this.labelMACAddress);
            this.groupBox2.Controls.Add(this.textBoxMACAddress);
            this.groupBox2.Controls.Add(this.labelVideoInput);
            this.groupBox2.Controls.Add(this.comboBoxVideoInput);
            this.groupBox2.Controls.Add(this.labelPort);
            this.groupBox2.Controls.Add(this.labelIPAddress);
            this.groupBox2.Controls.Add(this.textBoxIPAddress);
            this.groupBox2.Controls.Add(this.labelCameraModel);
            this.groupBox2.Controls.Add(this.textBoxPort);
            this.groupBox2.Controls.Add(this.comboBoxIPCameraModel);
            this.groupBox2.Controls.Add(this.buttonSearch);
            this.groupBox2.Location = new System.Drawing.Point(8, 16);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(389, 272);
            this.groupBox2.TabIndex = 0;
            this.groupBox2.TabStop = false;
            // 
            // buttonSelectVideoInputAll
            // 
            this.buttonSelectVideoInputAll.Location = new System.Drawing.Point(205, 208);
            this.buttonSelectVideoInputAll.Name = "buttonSelectVideoInputAll";
            this.buttonSelectVideoInputAll.Size = new System.Drawing.Size(90, 16);
            this.buttonSelectVideoInputAll.TabIndex = 30;
            this.buttonSelectVideoInputAll.Text = "Select All";
            this.buttonSelectVideoInputAll.UseVisualStyleBackColor = false;
            this.buttonSelectVideoInputAll.Click += new System.EventHandler(this.buttonSelectVideoInputAll_Click);
            // 
            // labelChannelName
            // 
            this.labelChannelName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.labelChannelName.ForeColor = System.Drawing.SystemColors.ControlText;
            this.labelChannelName.Location = new System.Drawing.Point(8, 240);
            this.labelChannelName.Name = "labelChannelName";
            this.labelChannelName.Size = new System.Drawing.Size(96, 21);
            this.labelChannelName.TabIndex = 28;
            this.labelChannelName.Text = "Channel Name";
            this.labelChannelName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // textBoxChannelName
            // 
            this.textBoxChannelName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBoxChannelName.Flags = 0;
            this.textBoxChannelName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.textBoxChannelName.InvalidChars = new char[] {
        '%',
        '*',
        '"',
        '+',
        '?',
        '>',
        '<',
        '\\',
        '`',
        '|',
        '/'};
            this.textBoxChannelName.Location = new System.Drawing.Point(112, 240);
            this.textBoxChannelName.MaxLength = 32;
            this.textBoxChannelName.Name = "textBoxChannelName";
            this.textBoxChannelName.Size = new System.Drawing.Size(270, 20);
            this.textBoxChannelName.TabIndex = 29;
            // 
            // textBoxGateway
            // 
            this.textBoxGateway.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.textBoxGateway.InternalTab = false;
            this.textBoxGateway.Location = new System.Drawing.Point(112, 176);
            this.textBoxGateway.Name = "textBoxGateway";
            this.textBoxGateway.Size = new System.Drawing.Size(114, 20);
            this.textBoxGateway.TabIndex = 25;
            // 
            // textBoxSubnetMask
            // 
            this.textBoxSubnetMask.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.textBoxSubnetMask.InternalTab = false;
            this.textBoxSubnetMask.Location = new System.Drawing.Point(112, 144);
            this.textBoxSubnetMask.Name = "textBoxSubnetMask";
            this.textBoxSubnetMask.Size = new System.Drawing.Size(114, 20);
            this.textBoxSubnetMask.TabIndex = 26;
            // 
            // labelSubnetMask
            // 
            this.labelSubnetMask.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.labelSubnetMask.ForeColor = System.Drawing.SystemColors.ControlText;
            this.labelSubnetMask.Location = new System.Drawing.Point(8, 138);
            this.labelSubnetMask.Name = "labelSubnetMask";
            this.labelSubnetMask.Size = new System.Drawing.Size(96, 32);
            this.labelSubnetMask.TabIndex = 24;
            this.labelSubnetMask.Text = "Subnet Mask";
            this.labelSubnetMask.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelGateway
            // 
            this.labelGateway.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.labelGateway.ForeColor = System.Drawing.SystemColors.ControlText;
            this.labelGateway.Location = new System.Drawing.Point(8, 170);
            this.labelGateway.Name = "labelGateway";
            this.labelGateway.Size = new System.Drawing.Size(96, 32);
            this.labelGateway.TabIndex = 27;
            this.labelGateway.Text = "Gateway";
            this.labelGateway.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelMACAddress
            // 
            this.labelMACAddress.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.labelMACAddress.ForeColor = System.Drawing.SystemColors.ControlText;
            this.labelMACAddress.Location = new System.Drawing.Point(8, 112);
            this.labelMACAddress.Name = "labelMACAddress";
            this.labelMACAddress.Size = new System.Drawing.Size(96, 16);
            this.labelMACAddress.TabIndex = 22;
            this.labelMACAddress.Text = "MAC Address";
            this.labelMACAddress.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // textBoxMACAddress
            // 
            this.textBoxMACAddress.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBoxMACAddress.Enabled = false;
            this.textBoxMACAddress.Flags = 0;
            this.textBoxMACAddress.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.textBoxMACAddress.InvalidChars = new char[] {
        '%',
        '*',
        '"',
        '+',
        '?',
        '>',
        '<',
        '\\',
        '`',
        '|',
        '/'};
            this.textBoxMACAddress.Location = new System.Drawing.Point(112, 112);
            this.textBoxMACAddress.MaxLength = 19;
            this.textBoxMACAddress.Name = "textBoxMACAddress";
            this.textBoxMACAddress.Size = new System.Drawing.Size(270, 20);
            this.textBoxMACAddress.TabIndex = 23;
            // 
            // labelVideoInput
            // 
            this.labelVideoInput.Location = new System.Drawing.Point(8, 208);
            this.labelVideoInput.Name = "labelVideoInput";
            this.labelVideoInput.Size = new System.Drawing.Size(96, 16);
            this.labelVideoInput.TabIndex = 16;
            this.labelVideoInput.Text = "Video Input";
            this.labelVideoInput.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            // 
            // comboBoxVideoInput
            // 
            this.comboBoxVideoInput.CheckOnClick = true;
            this.comboBoxVideoInput.DropDownWidth = 60;
            this.comboBoxVideoInput.SelectedIndex = -1;
            this.comboBoxVideoInput.SelectedItem = null;
            this.comboBoxVideoInput.Items.AddRange(new object[] {
            "1",
            "2",
            "3",
            "4"});
            this.comboBoxVideoInput.Location = new System.Drawing.Point(112, 208);
            this.comboBoxVideoInput.Name = "comboBoxVideoInput";
            this.comboBoxVideoInput.Size = new System.Drawing.Size(86, 21);
            this.comboBoxVideoInput.TabIndex = 17;
            // 
            // labelPort
            // 
            this.labelPort.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.labelPort.ForeColor = System.Drawing.SystemColors.ControlText;
            this.labelPort.Location = new System.Drawing.Point(8, 80);
            this.labelPort.Name = "labelPort";
            this.labelPort.Size = new System.Drawing.Size(96, 16);
            this.labelPort.TabIndex = 20;
            this.labelPort.Text = "Port";
            this.labelPort.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            // 
            // labelIPAddress
            // 
            this.labelIPAddress.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.labelIPAddress.ForeColor = System.Drawing.SystemColors.ControlText;
            this.labelIPAddress.Location = new System.Drawing.Point(8, 48);
            this.labelIPAddress.Name = "labelIPAddress";
            this.labelIPAddress.Size = new System.Drawing.Size(96, 16);
            this.labelIPAddress.TabIndex = 10;
            this.labelIPAddress.Text = "IP Address";
            this.labelIPAddress.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            // 
            // textBoxIPAddress
            // 
            this.textBoxIPAddress.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.textBoxIPAddress.InternalTab = false;
            this.textBoxIPAddress.Location = new System.Drawing.Point(112, 48);
            this.textBoxIPAddress.Name = "textBoxIPAddress";
            this.textBoxIPAddress.Size = new System.Drawing.Size(114, 20);
            this.textBoxIPAddress.TabIndex = 12;
            // 
            // labelCameraModel
            // 
            this.labelCameraModel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.labelCameraModel.ForeColor = System.Drawing.SystemColors.ControlText;
            this.labelCameraModel.Location = new System.Drawing.Point(8, 16);
            this.labelCameraModel.Name = "labelCameraModel";
            this.labelCameraModel.Size = new System.Drawing.Size(96, 16);
            this.labelCameraModel.TabIndex = 11;
            this.labelCameraModel.Text = "Model";
            this.labelCameraModel.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            // 
            // textBoxPort
            // 
            this.textBoxPort.AllowNegative = true;
            this.textBoxPort.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBoxPort.DecimalPoint = '.';
            this.textBoxPort.DigitsInGroup = 0;
            this.textBoxPort.Double = 7620D;
            this.textBoxPort.Flags = 0;
            this.textBoxPort.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.textBoxPort.GroupSeparator = ',';
            this.textBoxPort.Int = 7620;
            this.textBoxPort.Location = new System.Drawing.Point(112, 80);
            this.textBoxPort.Long = ((long)(7620));
            this.textBoxPort.MaxDecimalPlaces = 0;
            this.textBoxPort.MaxLength = 5;
            this.textBoxPort.MaxWholeDigits = 9;
            this.textBoxPort.Name = "textBoxPort";
            this.textBoxPort.NegativeSign = '-';
            this.textBoxPort.Prefix = "";
            this.textBoxPort.RangeMax = 65535D;
            this.textBoxPort.RangeMin = 1D;
            this.textBoxPort.Size = new System.Drawing.Size(48, 20);
            this.textBoxPort.TabIndex = 21;
            this.textBoxPort.Text = "7620";
            // 
            // comboBoxIPCameraModel
            // 
            this.comboBoxIPCameraModel.DropDownWidth = 184;
            this.comboBoxIPCameraModel.EnableEdit = false;
            this.comboBoxIPCameraModel.EnableItemMask = 0;
            this.comboBoxIPCameraModel.ForeColor = System.Drawing.Color.Black;
            this.comboBoxIPCameraModel.Location = new System.Drawing.Point(112, 16);
            this.comboBoxIPCameraModel.Name = "comboBoxIPCameraModel";
            this.comboBoxIPCameraModel.SelectedIndex = -1;
            this.comboBoxIPCameraModel.SelectedItem = null;
            this.comboBoxIPCameraModel.Size = new System.Drawing.Size(184, 20);
            this.comboBoxIPCameraModel.TabIndex = 13;
            this.comboBoxIPCameraModel.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.comboBoxIPCameraModel.VisibleItemsNumber = 14;
            this.comboBoxIPCameraModel.SelectedIndexChanged += new System.EventHandler(this.comboBoxIPCameraModel_SelectedIndexChanged);
            // 
            // buttonSearch
            // 
            this.buttonSearch.AllowToggleWhenEnableFalse = false;
            this.buttonSearch.BackColor = System.Drawing.Color.Transparent;
			this.buttonSearch.DisplayButtonText = "";
			this.buttonSearch.DisplayTextColor = System.Drawing.Color.WhiteSmoke;
			this.buttonSearch.DragAndDrop = false;
			this.buttonSearch.EnableText = false;
            this.buttonSearch.ForeColor = System.Drawing.Color.Transparent;
            this.buttonSearch.Location = new System.Drawing.Point(304, 16);
            this.buttonSearch.Name = "buttonSearch";
            this.buttonSearch.NormalImage = ((System.Drawing.Image)(resources.GetObject("buttonSearch.NormalImage")));
            this.buttonSearch.Size = new System.Drawing.Size(78, 24);
            this.buttonSearch.SizeOfFont = ((short)(15));
            this.buttonSearch.TabIndex = 5;
			this.buttonSearch.TextAlignment = System.Drawing.StringAlignment.Center;
			this.buttonSearch.TransparencyEnabled = false;
			this.buttonSearch.TransparentPoint = new System.Drawing.Point(1, 1);
			this.buttonSearch.UseAlphaChannel = false;
            this.buttonSearch.UseVisualStyleBackColor = false;
            this.buttonSearch.Click += new System.EventHandler(this.buttonSearch_Click);
            // 
            // buttonClose
            // 
            this.buttonClose.AllowToggleWhenEnableFalse = false;
            this.buttonClose.BackColor = System.Drawing.Color.Transparent;
			this.buttonClose.DisplayButtonText = "";
			this.buttonClose.DisplayTextColor = System.Drawing.Color.WhiteSmoke;
			this.buttonClose.DragAndDrop = false;
			this.buttonClose.EnableText = false;
            this.buttonClose.ForeColor = System.Drawing.Color.Transparent;
			this.buttonClose.Location = new System.Drawing.Point(558, 294);
			this.buttonClose.Name = "buttonClose";
			this.buttonClose.NormalImage = ((System.Drawing.Image)(resources.GetObject("buttonClose.NormalImage")));
            this.buttonClose.Size = new System.Drawing.Size(78, 25);
            this.buttonClose.SizeOfFont = ((short)(15));
            this.buttonClose.TabIndex = 5;
			this.buttonClose.TextAlignment = System.Drawing.StringAlignment.Center;
			this.buttonClose.TransparencyEnabled = false;
			this.buttonClose.TransparentPoint = new System.Drawing.Point(1, 1);
			this.buttonClose.UseAlphaChannel = false;
            this.buttonClose.UseVisualStyleBackColor = false;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // buttonAdd
            // 
            this.buttonAdd.AllowToggleWhenEnableFalse = false;
            this.buttonAdd.BackColor = System.Drawing.Color.Transparent;
			this.buttonAdd.DisplayButtonText = "";
			this.buttonAdd.DisplayTextColor = System.Drawing.Color.WhiteSmoke;
			this.buttonAdd.DragAndDrop = false;
			this.buttonAdd.EnableText = false;
            this.buttonAdd.ForeColor = System.Drawing.Color.Transparent;
            this.buttonAdd.Location = new System.Drawing.Point(474, 295);
            this.buttonAdd.Name = "buttonAdd";
            this.buttonAdd.NormalImage = ((System.Drawing.Image)(resources.GetObject("buttonAdd.NormalImage")));
            this.buttonAdd.Size = new System.Drawing.Size(78, 24);
            this.buttonAdd.SizeOfFont = ((short)(15));
            this.buttonAdd.TabIndex = 6;
			this.buttonAdd.TextAlignment = System.Drawing.StringAlignment.Center;
			this.buttonAdd.TransparencyEnabled = false;
			this.buttonAdd.TransparentPoint = new System.Drawing.Point(1, 1);
			this.buttonAdd.UseAlphaChannel = false;
            this.buttonAdd.UseVisualStyleBackColor = false;
            this.buttonAdd.Click += new System.EventHandler(this.buttonAdd_Click);
            // 
            // timerRequest
            // 
            this.timerRequest.Interval = 5000;
            this.timerRequest.Tick += new System.EventHandler(this.timerRequest_Tick);
            // 
            // labelNoteEditIPWAN
            // 
            this.labelNoteEditIPWAN.AutoSize = true;
            this.labelNoteEditIPWAN.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelNoteEditIPWAN.Location = new System.Drawing.Point(8, 306);
            this.labelNoteEditIPWAN.Name = "labelNoteEditIPWAN";
            this.labelNoteEditIPWAN.Size = new System.Drawing.Size(345, 15);
            this.labelNoteEditIPWAN.TabIndex = 7;
            this.labelNoteEditIPWAN.Text = "Note: Public IP address isn’t supported in Edit Mode.";
            // 
            // EditIPCamera
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(657, 361);
            this.ControlBox = false;
            this.Controls.Add(this.groupBoxIPCameraInfo);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EditIPCamera";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "Edit IP Camera";
            this.Load += new System.EventHandler(this.EditIPCamera_Load);
            this.groupBoxIPCameraInfo.ResumeLayout(false);
            this.groupBoxUserAccounts.ResumeLayout(false);
            this.groupBoxUserAccounts.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.toolBarUsers)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);

		}
		#endregion Windows Form Designer generated code
		//////////////////////////////////////////////////////////////////////////

		#endregion Template Methods
		//////////////////////////////////////////////////////////////////////////

		#region Constructors

		public EditIPCamera(IPCameraSetup _ipCameraSetup)
		{
			// InitializeComponent must run first so the controls exist before handlers are
			// attached to them.
			InitializeComponent();

			this.ipCameraSetup = _ipCameraSetup;
			// The marshalling delegate is created once here. The text-change handlers attached
			// below stay for the form's lifetime; other methods only detach and reattach the IP
			// ones around writes made from code.
			this.SetEditIPCameraDelegate = new EditIPCameraEventDelegate(this.SetEditIPCamera);

			// Add event handler for the IP Info where changes in checked 
			// (for Edit in Camera Setup)
			this.textBoxPort.TextChanged += new System.EventHandler(this.IPInfo_TextChanged);
			this.textBoxIPAddress.TextChanged += new System.EventHandler(this.IPInfo_TextChanged);
			this.textBoxGateway.TextChanged += new System.EventHandler(this.IPInfo_TextChanged);
			this.textBoxSubnetMask.TextChanged += new System.EventHandler(this.IPInfo_TextChanged);
			this.textBoxChannelName.TextChanged += new System.EventHandler(this.ChannelName_TextChanged);
		}
		#endregion 

        //////////////////////////////////////////////////////////////////////////
        //
		private void EditIPCamera_Load(object sender, System.EventArgs e)
		{
			// Resets every guard, flag and reply counter so a reused form starts clean, then
			// starts the mode's work: Edit and Select call the Undo handler, which clears the
			// fields and requests fresh info, while Add only clears the fields.
			this.isRequesting = false;

			// Define the clean up states
			this.isChangedIPInfo = false;
			this.isChangedUsers = false;
			this.isChangedChannelName = false;
			this.bButtonUndoPressed = false;

			this.nGotIpCameraInfo = 0;

			this.labelNoteEditIPWAN.Visible = false;

			switch(this.Type)
			{
			case IP_CAMERA_DIALOG_TYPE.EDIT:
				this.buttonUndo_Click(this, System.EventArgs.Empty);
				// The note about public addresses is shown in Edit mode only.
				labelNoteEditIPWAN.Visible = true;
				break;
			case IP_CAMERA_DIALOG_TYPE.SELECT:
				this.buttonUndo_Click(this, System.EventArgs.Empty); 
				break;
			case IP_CAMERA_DIALOG_TYPE.ADD:
				this.CreateDefaultInfo();
				break;
			default:
				break;
			}	
		}
        //
        //////////////////////////////////////////////////////////////////////////

		private void comboBoxIPCameraModel_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Only the address and port handlers are detached, as these are the IP boxes written
			// here; the port default below would otherwise count as a user edit.
			textBoxIPAddress.TextChanged -= new System.EventHandler(this.IPInfo_TextChanged);
			textBoxPort.TextChanged -= new System.EventHandler(this.IPInfo_TextChanged);

			IP_CAMERA_MODEL_TYPE selModelType = (IP_CAMERA_MODEL_TYPE)comboBoxIPCameraModel.SelectedIndex;
			
			buttonSearch.Enabled = IsSearchingEnabled(selModelType);

			this.textBoxIPAddress.Enabled = true;
			this.textBoxChannelName.Enabled = true;
            
			// The video input list is rebuilt as inputs 1 to 4, each tagged with its zero-based
			// index, all enabled and none checked. The four-type group below may rebuild it again
			// with 4 or 16 inputs.
			this.comboBoxVideoInput.Items.Clear();
			comboBoxVideoInput.CheckedIndicesMask = 0;

			System.Collections.ArrayList videoInputItems = new System.Collections.ArrayList();

			int i=0;
			for (i=0; i<4; i++ )
			{
				this.comboBoxVideoInput.Items.Add((i+1).ToString(), i);	
				videoInputItems.Add(i);
			}
			this.comboBoxVideoInput.EnableItemIndex = videoInputItems;

			// Per-model defaults: port 7620, 1000, 80 or 8000, and mask 1 checks input 1. NONE
			// disables the fields and empties the port. An index not listed keeps the earlier
			// enable states but gets the rebuilt, unchecked input list.
			switch (selModelType)
			{
				case IP_CAMERA_MODEL_TYPE.NONE:
					this.textBoxIPAddress.Enabled = false;
					this.textBoxPort.Enabled = false;
					this.comboBoxVideoInput.Enabled = false;
					this.textBoxUserName.Enabled = false;
					this.textBoxPassword.Enabled = false;
					this.textBoxPort.Text = "";
					this.comboBoxVideoInput.SelectedIndex = 0;
					this.textBoxChannelName.Enabled = false;
					break;
				case IP_CAMERA_MODEL_TYPE.ANNEXXUS_104:
				case IP_CAMERA_MODEL_TYPE.ANNEXXUS_204:
					this.labelPort.Enabled = true;
					this.labelVideoInput.Enabled = true;
					this.textBoxPort.Enabled = true;
					this.comboBoxVideoInput.Enabled = true;
					this.labelUserName.Enabled = true;
					this.labelPassword.Enabled = true;
					this.textBoxUserName.Enabled = true;
					this.textBoxPassword.Enabled = true;
					this.textBoxPort.Text = "7620";
					comboBoxVideoInput.CheckedIndicesMask = 0x01;
					break;
                case IP_CAMERA_MODEL_TYPE.ANNEXXUS_M101:
					this.labelPort.Enabled = false;
					this.labelVideoInput.Enabled = false;
					this.textBoxPort.Enabled = false;
					this.comboBoxVideoInput.Enabled = false;
					this.labelUserName.Enabled = false;
					this.labelPassword.Enabled = false;
					this.textBoxUserName.Enabled = false;
					this.textBoxPassword.Enabled = false;
					this.textBoxPort.Text = "1000";
					comboBoxVideoInput.CheckedIndicesMask = 0x01;
					this.textBoxUserName.Text = this.textBoxPassword.Text = "";
					break;
				case IP_CAMERA_MODEL_TYPE.SONY_SNC12:
				case IP_CAMERA_MODEL_TYPE.ELMO_401C:
				case IP_CAMERA_MODEL_TYPE.MESSOA:
				case IP_CAMERA_MODEL_TYPE.AXIS:
					this.labelPort.Enabled = true;
					this.labelVideoInput.Enabled = false;
					this.textBoxPort.Enabled = true;
					this.comboBoxVideoInput.Enabled = false;
					this.labelUserName.Enabled = true;
					this.labelPassword.Enabled = true;
					this.textBoxUserName.Enabled = true;
					this.textBoxPassword.Enabled = true;
					this.textBoxPort.Text = "80";
					comboBoxVideoInput.CheckedIndicesMask = 0x01;
					break;
				case IP_CAMERA_MODEL_TYPE.IQINVISION_23:
				case IP_CAMERA_MODEL_TYPE.ARECONT_AV2000:
					this.labelPort.Enabled = true;
					this.labelVideoInput.Enabled = false;
					this.textBoxPort.Enabled = true;
					this.comboBoxVideoInput.Enabled = false;
					this.labelUserName.Enabled = false;
					this.labelPassword.Enabled = false;
					this.textBoxUserName.Enabled = false ;
					this.textBoxPassword.Enabled = false;
					this.textBoxPort.Text = "80";
					comboBoxVideoInput.CheckedIndicesMask = 0x01;	
					this.textBoxUserName.Text = this.textBoxPassword.Text = "" ;
					break;
				case IP_CAMERA_MODEL_TYPE.ANNEXXUS_301:
				case IP_CAMERA_MODEL_TYPE.ANNEXXUS_304:
				case IP_CAMERA_MODEL_TYPE.ANNEXXUS_301C2M:
				case IP_CAMERA_MODEL_TYPE.ANNEXXUS_316:
					this.labelPort.Enabled = true;
					this.labelVideoInput.Enabled = true;
					this.textBoxPort.Enabled = true;
					this.labelUserName.Enabled = true;
					this.labelPassword.Enabled = true;
					this.textBoxUserName.Enabled = true;
					this.textBoxPassword.Enabled = true;
					this.textBoxPort.Text = "8000";							
					// Only two of these four models let the user pick inputs, and their lists are
					// rebuilt with 16 or 4 entries. Example: the 16-input model gets items 1 to 16
					// tagged 0 to 15, with input 1 checked.
					this.comboBoxVideoInput.Enabled = (selModelType == IP_CAMERA_MODEL_TYPE.ANNEXXUS_304 || selModelType == IP_CAMERA_MODEL_TYPE.ANNEXXUS_316);
					int NUM_MAX_VIDEO_INPUT = 0;
					if (selModelType == IP_CAMERA_MODEL_TYPE.ANNEXXUS_316)
						NUM_MAX_VIDEO_INPUT = 16;
					else if (selModelType == IP_CAMERA_MODEL_TYPE.ANNEXXUS_304)
						NUM_MAX_VIDEO_INPUT = 4;
					if (selModelType == IP_CAMERA_MODEL_TYPE.ANNEXXUS_316 || selModelType == IP_CAMERA_MODEL_TYPE.ANNEXXUS_304)
					{
						this.comboBoxVideoInput.Items.Clear();
						comboBoxVideoInput.CheckedIndicesMask = 0;
						videoInputItems.Clear();

						for (i=0; i<NUM_MAX_VIDEO_INPUT; i++ )
						{
							this.comboBoxVideoInput.Items.Add((i+1).ToString(), i);	
							videoInputItems.Add(i);
						}
						this.comboBoxVideoInput.EnableItemIndex = videoInputItems;
					}
					comboBoxVideoInput.CheckedIndicesMask = 0x01;				
					break;
			}

			this.buttonSelectVideoInputAll.Checked = false;
			// Edit mode never allows changing inputs. In other modes Select All follows the
			// combo's enabled state, and it is always unchecked after a model change.
			if (this.Type == IP_CAMERA_DIALOG_TYPE.EDIT)
			{
				this.labelVideoInput.Enabled = false;
				this.comboBoxVideoInput.Enabled = false;
				this.buttonSelectVideoInputAll.Enabled = false;
			}
			else
			{
				this.buttonSelectVideoInputAll.Enabled = this.comboBoxVideoInput.Enabled;
			}

			textBoxIPAddress.TextChanged += new System.EventHandler(this.IPInfo_TextChanged);
			textBoxPort.TextChanged += new System.EventHandler(this.IPInfo_TextChanged);
		}

		private void buttonUpdate_Click(object sender, System.EventArgs e)
		{
			// Ignores a second click while a save is in progress. Every early return below clears
			// the guard; a sent request leaves it set until OnSetEnableAllButtons runs.
			if (this.bButtonUpdatePressed)
				return;

			this.bButtonUpdatePressed = true;

			bool bValidIP = StringValidator.IsValidIpAddressRegEx(textBoxIPAddress.Text);
			// In Add mode subnet and gateway count as valid, since those boxes are locked there.
			bool bValidMask = type == IP_CAMERA_DIALOG_TYPE.ADD ? true : StringValidator.IsValidSubnetMaskRegEx(textBoxSubnetMask.Text);
			bool bValidGateway = type == IP_CAMERA_DIALOG_TYPE.ADD ? true : StringValidator.IsValidIpAddressRegEx(textBoxGateway.Text);

			if (comboBoxIPCameraModel.SelectedIndex == 7) //82x Series, Gateway Not Supported
			{
				// For this index only the address is checked, so mask and gateway may hold
				// anything.
				if(!bValidIP )
				{
					ipCameraSetup.ShowMessageBox(this.strInvalidIPAddrMsg, this.strInvalidIPAddrMsgTitle);
					textBoxIPAddress.Focus();
					this.bButtonUpdatePressed = false;
					return;
				}
			}
			else if (comboBoxIPCameraModel.SelectedIndex == (int)IP_CAMERA_MODEL_TYPE.PSIA
				|| comboBoxIPCameraModel.SelectedIndex == (int)IP_CAMERA_MODEL_TYPE.ANNEXXUS_301 
				|| comboBoxIPCameraModel.SelectedIndex == (int)IP_CAMERA_MODEL_TYPE.MESSOA
				|| comboBoxIPCameraModel.SelectedIndex == (int)IP_CAMERA_MODEL_TYPE.ANNEXXUS_301C2M
				|| comboBoxIPCameraModel.SelectedIndex == (int)IP_CAMERA_MODEL_TYPE.ANNEXXUS_316
				|| comboBoxIPCameraModel.SelectedIndex == (int)IP_CAMERA_MODEL_TYPE.ANNEXXUS_304) //Annexxus series
			{
				// For this group only address and mask are checked. A bad mask is emptied so it
				// must be entered again, and focus goes to the first bad field.
				if(!bValidIP || !bValidMask)
				{
					ipCameraSetup.ShowMessageBox(this.strInvalidIPAddrMsg, this.strInvalidIPAddrMsgTitle);
					if(!bValidIP)
					{
						this.textBoxIPAddress.Focus();
						if(!bValidMask)
							this.textBoxSubnetMask.Text = "";
					}
					else
					{
						this.textBoxSubnetMask.Text = "";
						this.textBoxSubnetMask.Focus();
					}

					this.bButtonUpdatePressed = false;
					return;
				}		
			}
			else if(!bValidIP || !bValidGateway || !bValidMask)
			{
				// Other models need all three. Focus goes to the first bad field in the order
				// address, gateway, mask, and a bad mask is emptied.
				ipCameraSetup.ShowMessageBox(this.strInvalidIPAddrMsg, this.strInvalidIPAddrMsgTitle);
				if(!bValidIP)
				{
					this.textBoxIPAddress.Focus();
					if(!bValidMask)
						this.textBoxSubnetMask.Text = "";
				}
				else if(!bValidGateway)
				{
					this.textBoxGateway.Focus();
					if(!bValidMask)
						this.textBoxSubnetMask.Text = "";
				}
				else
				{
					this.textBoxSubnetMask.Text = "";
					this.textBoxSubnetMask.Focus();
				}

				this.bButtonUpdatePressed = false;
				return;
			}

			// An empty or non-numeric port box gives 0.
			int nIPPort;
			Int32.TryParse(textBoxPort.Text, out nIPPort);
			// port check
			if (comboBoxIPCameraModel.SelectedIndex == (int)IP_CAMERA_MODEL_TYPE.MESSOA)
			{
				// Port 80 always passes for this model; any other port must be 1025 to 65535.
				// Example: 8080 passes, while 1000 and an empty box (0) fail.
				if(nIPPort != 80)
				{
					//Port can select (0) – 80/ (1025) – 65535
					if(nIPPort  <1025 ||nIPPort>65535 )
					{
						ipCameraSetup.ShowMessageBox(strInvalidPortContent4xx, strInvalidPortTitle,
							DIALOG_TYPE.TYPE_OKCANCEL, MessageBoxButtons.OK, MessageBoxIcon.Exclamation,
							MessageBoxDefaultButton.Button1);

						textBoxPort.Focus();

						this.bButtonUpdatePressed = false;
						return;
					}
				}
			}
			else if(comboBoxIPCameraModel.SelectedIndex == (int)IP_CAMERA_MODEL_TYPE.PSIA 
				||comboBoxIPCameraModel.SelectedIndex == (int)IP_CAMERA_MODEL_TYPE.ANNEXXUS_301C2M
				|| comboBoxIPCameraModel.SelectedIndex == (int)IP_CAMERA_MODEL_TYPE.ANNEXXUS_304
				|| comboBoxIPCameraModel.SelectedIndex == (int)IP_CAMERA_MODEL_TYPE.ANNEXXUS_316)
			{
				//Port can select 2000 ~ 65535
				if(nIPPort  <2000 ||nIPPort>65535 )
				{
					// Example for this group: 1999 fails and 2000 passes. Models outside both
					// groups get no range check here beyond the port box's own limits.
					ipCameraSetup.ShowMessageBox(strInvalidPortContent3XX, strInvalidPortTitle,
						DIALOG_TYPE.TYPE_OKCANCEL, MessageBoxButtons.OK, MessageBoxIcon.Exclamation,
						MessageBoxDefaultButton.Button1);

					textBoxPort.Focus();

					this.bButtonUpdatePressed = false;
					return;
				}
			}

			// When the IP info or channel name changed, the top level of the tree is searched for
			// the loaded camera by address, ignoring case, and port. If it is found, changed IP
			// info needs confirmation and Cancel stops the update; a changed channel name is
			// written to that node and announced with RESET_DEFAULTS.
			if (isChangedIPInfo || isChangedChannelName)
			{
				TreeListNodeCollection ipSetupNodes = ipCameraSetup.GetTreeIPCameraNodes();
				foreach (IpCameraTreeListNode ipSetupDevices in ipSetupNodes[0].Nodes)
				{
					if (String.Compare(ipSetupDevices.IPAddress, curIPCamera.IPAddress, true, System.Globalization.CultureInfo.InvariantCulture)==0 
						&& ipSetupDevices.Port == curIPCamera.Port)
					{
						if (isChangedIPInfo)
						{
							if (ipCameraSetup.ShowMessageBox(	this.strCameraInUsedMsg, this.strCameraInUsedMsgTitle,
																DIALOG_TYPE.TYPE_OKCANCEL, 
																MessageBoxButtons.OKCancel, 
																MessageBoxIcon.Exclamation, 
																MessageBoxDefaultButton.Button2)
																!= DialogResult.OK)
							{
								this.textBoxIPAddress.Focus();
								this.bButtonUpdatePressed = false;								

								return;
							} 
						}

						if (isChangedChannelName)
						{
							ipSetupDevices.LocationName = textBoxChannelName.Text;
                            ipCameraSetup.RaiseEvent_IPCameraSetupChanged(new IpCameraSetupEventArgs(IP_CAMERA_SETUP_ACTION.RESET_DEFAULTS, ipSetupDevices));
							this.isChangedChannelName = false;
						}

						break;
					}
				}
			}

			// Cleared so a later reload can request the user list again.
			isRequesting = false;

			// Save Password
			if(comboBoxIPCameraModel.SelectedIndex == (int)IP_CAMERA_MODEL_TYPE.PSIA
				|| comboBoxIPCameraModel.SelectedIndex == (int)IP_CAMERA_MODEL_TYPE.ANNEXXUS_304 
				|| comboBoxIPCameraModel.SelectedIndex == (int)IP_CAMERA_MODEL_TYPE.ANNEXXUS_301C2M
				|| comboBoxIPCameraModel.SelectedIndex == (int)IP_CAMERA_MODEL_TYPE.ANNEXXUS_316
				|| comboBoxIPCameraModel.SelectedIndex == (int)IP_CAMERA_MODEL_TYPE.AXIS
				|| comboBoxIPCameraModel.SelectedIndex == (int)IP_CAMERA_MODEL_TYPE.MESSOA)
			{
				// For models with plain credential boxes, a changed user name or password is sent
				// as a camera settings block for the loaded camera, built from its stored node
				// with the new credentials, and the setup screen is told to update its login
				// state.
				if(String.Compare(curIPCamera.UserName, textBoxUserName.Text) !=0
					||String.Compare(curIPCamera.Password, textBoxPassword.Text) != 0)
				{
					IpCameraTreeListNode tmpItem = curIPCamera;
					curIPCamera.UserName	= textBoxUserName.Text;
					curIPCamera.Password	= textBoxPassword.Text;

					CSAllIPCameraSetting csCameraSetting = new CSAllIPCameraSetting();
					// Both Init calls prepare the block before camera entry 0 and its parameter
					// entry 0 are filled below.
					csCameraSetting.Init(1);
					csCameraSetting.Init(0,1);
					StringUtils.CopyStringToSbyteArray(tmpItem.IPAddress, csCameraSetting.cameraSettings[0].ipAddress);
					csCameraSetting.cameraSettings[0].model = tmpItem.ModelIndex;
					csCameraSetting.cameraSettings[0].port = tmpItem.Port;
					csCameraSetting.cameraSettings[0].supportedResMask = tmpItem.SupportedResMask;
					
					csCameraSetting.cameraSettings[0].cameraParam[0].cameraId = tmpItem.IPCameraIndex;
					csCameraSetting.cameraSettings[0].cameraParam[0].videoSourceIndex = tmpItem.VideoSourceIndex;
					csCameraSetting.cameraSettings[0].cameraParam[0].resolution = (byte)tmpItem.Resolution;
					csCameraSetting.cameraSettings[0].cameraParam[0].framerate = tmpItem.NumericFPS;
					StringUtils.CopyStringToSbyteArray(textBoxUserName.Text, csCameraSetting.cameraSettings[0].cameraParam[0].username);
					StringUtils.CopyStringToSbyteArray(textBoxPassword.Text, csCameraSetting.cameraSettings[0].cameraParam[0].password);
					StringUtils.CopyStringToSbyteArray(tmpItem.LocationName, csCameraSetting.cameraSettings[0].cameraParam[0].locationname);

					// set the camera password
					I3Wrapper.ParameterFromCSharp(CS_MSG.CSM_DVR_SET_CAMERA_SETTINGS_R, csCameraSetting, 0);

					// update the ID & pwd status....
					ipCameraSetup.UpdateIpLoginAccount(tmpItem);
				}
			}

			// At most one save is sent per click. The user list wins when both changed, leaving
			// the IP edits flagged for a later Update; with nothing to save, the guard is released
			// here.
			if (isChangedUsers)
			{
				Request_SaveUsersInfo();
			}
			else if (isChangedIPInfo)
			{
				Request_SaveIPCameraInfo();
			}
			else
			{
				this.bButtonUpdatePressed = false;
			}
		}

		private void buttonAdd_Click(object sender, System.EventArgs e)
		{
			bool bValidIP = StringValidator.IsValidIpAddressRegEx(textBoxIPAddress.Text);

			int nTotalCameraCount = 0;

			IP_CAMERA_MODEL_TYPE selModelType;

			// Only the address is validated when adding; subnet, gateway and port are taken as
			// they are.
			if(!bValidIP)
			{
				ipCameraSetup.ShowMessageBox(this.strInvalidIPAddrMsg, this.strInvalidIPAddrMsgTitle);
				textBoxIPAddress.Focus();
				return;
			}

			// Check Login ID, PWD 
			if(this.Type != IP_CAMERA_DIALOG_TYPE.ADD)
			{
				// Outside Add mode, models that keep accounts in the list need an account selected
				// before a camera can be added.
				selModelType = (IP_CAMERA_MODEL_TYPE)comboBoxIPCameraModel.SelectedIndex;

				if (listViewUsers.SelectedItems.Count == 0&&(selModelType != IP_CAMERA_MODEL_TYPE.IQINVISION_23 
														  && selModelType != IP_CAMERA_MODEL_TYPE.ARECONT_AV2000 
														  && selModelType != IP_CAMERA_MODEL_TYPE.ANNEXXUS_301
														  && selModelType != IP_CAMERA_MODEL_TYPE.ANNEXXUS_304
														  && selModelType != IP_CAMERA_MODEL_TYPE.ANNEXXUS_316
                                                          && selModelType != IP_CAMERA_MODEL_TYPE.ANNEXXUS_301C2M
														  && selModelType != IP_CAMERA_MODEL_TYPE.AXIS
													 	  && selModelType != IP_CAMERA_MODEL_TYPE.MESSOA))
				{
					MessageBox.Show(this, this.strMustSelectUserAccount, this.strSelectIPCamera,  
						MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return;
				}
			}
			// Count Check
			if(ipCameraSetup.IPCameraCount == 0)
			{
				// An IPCameraCount of 0 allows no cameras at all, so the add is refused before any
				// tree scan.
				ipCameraSetup.ShowMessageBox(this.strNoHASPKeyMsg, this.strNoHASPKeyMsgTitle);
				return;
			}


			// Each checked item's Tag is its zero-based input index, set when the list was built.
			// nNextCameraIndex counts inputs already requested in this click and feeds the limit
			// check.
			ComboCheckedItem[] checkedItems = comboBoxVideoInput.CheckedItems;

			bool bIsNewPort = false;
			int nNewPort =0;

			TreeListNodeCollection tnc = ipCameraSetup.GetTreeIPCameraNodes();
			bool duplicateIPExists = false;
			int nNextCameraIndex = 1;

            // Default path: an existing camera is a duplicate only when address, port and input
            // index all match, so one address can carry cameras on several ports.
            if (this.isSupportOneIPMultiPort)
            {
                for (int i = 0; i < checkedItems.Length; i++)
                {
                    int visibleindex = (int)checkedItems[i].Tag;
                    nTotalCameraCount = 0;

                    //Duplicate Check
                    bool isDuplicateIpCam = false;

                    // nTotalCameraCount is rebuilt from the tree for every input, counting
                    // single-input nodes and each child of other nodes, up to the node where a
                    // duplicate is found.
                    foreach (IpCameraTreeListNode ipDevicesItems in tnc[0].Nodes)
                    {
                        if (ipDevicesItems.NodeType == IP_CAMERA_NODE_TYPE.SINGLE_INPUT_CAMERA)
                        {
                            nTotalCameraCount++;
                            if (string.Compare(ipDevicesItems.IPAddress, textBoxIPAddress.Text, true, System.Globalization.CultureInfo.InvariantCulture) == 0
                                && ipDevicesItems.Port==textBoxPort.Int && ipDevicesItems.IPCameraIndex == visibleindex)
                            {
                                isDuplicateIpCam = true;

                            }

                            duplicateIPExists = duplicateIPExists ? true : isDuplicateIpCam;
                        }
                        else
                        {
                            foreach (IpCameraTreeListNode ipCameraItem in ipDevicesItems.Nodes)
                            {
                                nTotalCameraCount++;

                                if (String.Compare(ipCameraItem.IPAddress, textBoxIPAddress.Text, true, System.Globalization.CultureInfo.InvariantCulture) == 0)
                                {
                                    if (ipCameraItem.Port.ToString()== textBoxPort.Text && ipCameraItem.IPCameraIndex == visibleindex)
                                    {
                                        isDuplicateIpCam = true;
                                        break;
                                    }
                                }
                            }

                            duplicateIPExists = duplicateIPExists ? true : isDuplicateIpCam;
                        }

                        if (isDuplicateIpCam)
                        {
                            break;
                        }

                        // A node with the same address and port but another model stops the whole
                        // add with a message, even if earlier inputs of this click were already
                        // requested.
                        if (String.Compare(ipDevicesItems.IPAddress, textBoxIPAddress.Text, true, System.Globalization.CultureInfo.InvariantCulture) == 0
                            && ipDevicesItems.ModelIndex != comboBoxIPCameraModel.SelectedIndex
                            && ipDevicesItems.Port == textBoxPort.Int)
                        {
                            ipCameraSetup.ShowMessageBox(this.strDifferentModelMsg, this.strDifferentModelMsgTitle);
                            textBoxIPAddress.Focus();
                            return;
                        }
                    }


                    if (!isDuplicateIpCam)
                    {
                        // Limit check: cameras in the tree plus inputs already requested in this
                        // click plus this one. Example: limit 16, 14 cameras, three inputs
                        // checked: 14+1 = 15 and 14+2 = 16 pass, 14+3 = 17 stops with the too-many
                        // message.
                        if (nTotalCameraCount + nNextCameraIndex > ipCameraSetup.IPCameraCount)
                        {
                            ipCameraSetup.ShowMessageBox(this.strTooManyIPCamMsg, this.strTooManyIPCamMsgTitle);
                            textBoxIPAddress.Focus();
                            return;
                        }


                        nNewPort = textBoxPort.Int;

                        // The request node carries the chosen model, input index, address, typed
                        // port, credentials and channel name; the rest are fixed values plus the
                        // setup's video standard and maximum frame rate.
                        ipCameraSetup.RaiseEvent_IPCameraSetupChanged(new IpCameraSetupEventArgs(IP_CAMERA_SETUP_ACTION.ADD_IP_CAMERA_REQUEST,
                            new IpCameraTreeListNode(ipCameraSetup,
                                IP_CAMERA_NODE_TYPE.UNKNOWN,
                                string.Empty,
                                comboBoxIPCameraModel.SelectedIndex,
                                visibleindex,
                                false,
                                -1,
                                textBoxIPAddress.Text,
                                textBoxPort.Int,
                                0,
                                ipCameraSetup.VideoStandard,
                                0,
                                ipCameraSetup.GetMaxFrameRate(),
                                textBoxUserName.Text,
                                textBoxPassword.Text,
                                textBoxChannelName.Text,
                                string.Empty)));
                        nNextCameraIndex++;
                    }
                }
            }
            else
            {
                // multiple cameras under one IP (AnnexxusDVRSetup.cpp code)
                for (int i = 0; i < checkedItems.Length; i++)
                {
                    // Path used when isSupportOneIPMultiPort is false: a camera at the same
                    // address and input is a duplicate whatever its port. A camera at the same
                    // address on another input with another port makes that port the one used,
                    // after the user confirms.
                    int visibleindex = (int)checkedItems[i].Tag;
                    nTotalCameraCount = 0;

                    //Duplicate Check
                    bool isDuplicateIpCam = false;

                    foreach (IpCameraTreeListNode ipDevicesItems in tnc[0].Nodes)
                    {
                        if (ipDevicesItems.NodeType == IP_CAMERA_NODE_TYPE.SINGLE_INPUT_CAMERA)
                        {
                            nTotalCameraCount++;
                            if (String.Compare(ipDevicesItems.IPAddress, textBoxIPAddress.Text, true, System.Globalization.CultureInfo.InvariantCulture) == 0)
                            {
                                if (ipDevicesItems.IPCameraIndex == visibleindex)
                                {
                                    isDuplicateIpCam = true;
                                }
                                else
                                {
                                    // bIsNewPort and nNewPort are not reset between inputs, so
                                    // once another port is found it is used for the later inputs
                                    // of this click as well.
                                    if (ipDevicesItems.Port.ToString() != textBoxPort.Text)
                                    {
                                        bIsNewPort = true;
                                        nNewPort = ipDevicesItems.Port;
                                    }
                                }
                            }

                            duplicateIPExists = duplicateIPExists ? true : isDuplicateIpCam;
                        }
                        else
                        {
                            foreach (IpCameraTreeListNode ipCameraItem in ipDevicesItems.Nodes)
                            {
                                nTotalCameraCount++;

                                if (String.Compare(ipCameraItem.IPAddress, textBoxIPAddress.Text, true, System.Globalization.CultureInfo.InvariantCulture) == 0)
                                {
                                    if (ipCameraItem.IPCameraIndex == visibleindex)
                                    {
                                        isDuplicateIpCam = true;
                                        break;
                                    }
                                    else
                                        if (ipCameraItem.Port.ToString() != textBoxPort.Text && !bIsNewPort)
                                        {
                                            bIsNewPort = true;
                                            nNewPort = ipDevicesItems.Port;
                                        }

                                }
                            }

                            duplicateIPExists = duplicateIPExists ? true : isDuplicateIpCam;
                        }

                        if (isDuplicateIpCam)
                        {
                            break;
                        }


                        // In this path a model mismatch at the same address stops the add whatever
                        // the port.
                        if (string.Compare(ipDevicesItems.IPAddress, textBoxIPAddress.Text, true, System.Globalization.CultureInfo.InvariantCulture) == 0
                            && ipDevicesItems.ModelIndex != comboBoxIPCameraModel.SelectedIndex)
                        {
                            ipCameraSetup.ShowMessageBox(this.strDifferentModelMsg, this.strDifferentModelMsgTitle);
                            textBoxIPAddress.Focus();
                            return;
                        }
                    }

                    if (!isDuplicateIpCam)
                    {
                        if (nTotalCameraCount + nNextCameraIndex > ipCameraSetup.IPCameraCount)
                        {
                            ipCameraSetup.ShowMessageBox(this.strTooManyIPCamMsg, this.strTooManyIPCamMsgTitle);
                            textBoxIPAddress.Focus();
                            return;
                        }

                        if (bIsNewPort)
                        {
                            // Cancel stops the add for this input and all later ones; OK adds the
                            // camera with the existing camera's port instead of the typed one.
                            string strDiffMessage = strDifferentPortIPMsg + " " + nNewPort.ToString() + ".\n" + strDifferentPortIPEndMsg;

                            if (ipCameraSetup.ShowMessageBox(strDiffMessage, this.strDifferentPortIPMsgTitle,
                                                             DIALOG_TYPE.TYPE_OKCANCEL, MessageBoxButtons.OKCancel,
                                                             MessageBoxIcon.Exclamation,
                                                             MessageBoxDefaultButton.Button1)
                                                             == DialogResult.Cancel)
                            {
                                return;
                            }
                        }
                        else
                        {
                            nNewPort = textBoxPort.Int;
                        }


                        ipCameraSetup.RaiseEvent_IPCameraSetupChanged(new IpCameraSetupEventArgs(IP_CAMERA_SETUP_ACTION.ADD_IP_CAMERA_REQUEST,
                                    new IpCameraTreeListNode(ipCameraSetup,
                                        IP_CAMERA_NODE_TYPE.UNKNOWN,
                                        string.Empty,
                                        comboBoxIPCameraModel.SelectedIndex,
                                        visibleindex,
                                        false,
                                        -1,
                                        textBoxIPAddress.Text,
                                        nNewPort,
                                        0,
                                        ipCameraSetup.VideoStandard,
                                        0,
                                        ipCameraSetup.GetMaxFrameRate(),
                                        textBoxUserName.Text,
                                        textBoxPassword.Text,
                                        textBoxChannelName.Text,
                                        string.Empty)));
                        nNextCameraIndex++;
                    }
                }
            }

			// Duplicate check
			if(duplicateIPExists)
			{
				// Duplicates do not stop the loop: the remaining inputs are still requested and
				// this message comes afterwards, leaving the dialog open. With no duplicate the
				// dialog closes with OK.
				ipCameraSetup.ShowMessageBox(this.strDuplicateIPMsg, this.strDuplicateIPMsgTitle);
				textBoxIPAddress.Focus();
				return;
			}

			this.DialogResult = System.Windows.Forms.DialogResult.OK;
		}

		private void buttonClose_Click(object sender, System.EventArgs e)
		{
			// In Select mode closing starts a search for all cameras of the selected model, using
			// an ALL_CAMERAS node, and returns OK; in other modes it returns Cancel.
			if(Type == IP_CAMERA_DIALOG_TYPE.SELECT)
			{
                IpCameraTreeListNode allCamerasNode = new IpCameraTreeListNode(ipCameraSetup, IP_CAMERA_NODE_TYPE.ALL_CAMERAS, "All Cameras", comboBoxIPCameraModel.SelectedIndex, -1, false, -1, "N/A", 80, (VIDEO_DATA_RESOLUTION)0xff, 0, 0, 0, "", "", "", "");
                ipCameraSetup.RequestSearchIpModelMT(allCamerasNode);
				this.DialogResult = System.Windows.Forms.DialogResult.OK;
			}
			else
				this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
		}

		private void IPInfo_TextChanged(object sender, System.EventArgs e)
		{
			// Any change to the address, gateway, mask or port box while attached marks the IP
			// info as edited.
			isChangedIPInfo = true;
		}

		private void ChannelName_TextChanged(object sender, System.EventArgs e)
		{
			isChangedChannelName = true;
		}

		private void buttonAddUser_Click(object sender, System.EventArgs e)
		{
			// Opens the account dialog with the selected model's name. A user name already in the
			// list, compared case-sensitively, is refused with a message and nothing is added.
			IPUser ipAccount = new IPUser( comboBoxIPCameraModel.SelectedItem.ToString());

			// Copy the localization info
			ipAccount.BackColor           = this.BackColor;
			ipAccount.CurrentUICulture    = this.CurrentUICulture;

			ipAccount.StartPosition       = System.Windows.Forms.FormStartPosition.CenterScreen;
			ipAccount.UserMode            = IPUser.USER_MODE_STATE.ADD;

			if (ipAccount.ShowDialog() == System.Windows.Forms.DialogResult.OK)
			{
				IPUserListViewItem newUser = new IPUserListViewItem(ipAccount.UserName, ipAccount.Password);

				foreach (IPUserListViewItem user in listViewUsers.Items)
				{
					if (String.Compare(user.Username, newUser.Username) == 0)
					{
						ipCameraSetup.ShowMessageBox(this.strUserAlreadyExistsMsg, this.strUserAlreadyExistsMsgTitle);
						return;
					}
				}

				this.isChangedUsers = true;
				this.listViewUsers.Items.Add(newUser);
			}
		}

		private void buttonEditUser_Click(object sender, System.EventArgs e)
		{
			if (listViewUsers.SelectedItems.Count == 0)
				return;

			IPUserListViewItem selUser = listViewUsers.SelectedItems[0] as IPUserListViewItem;

			IPUser ipAccount = new IPUser( comboBoxIPCameraModel.SelectedItem.ToString());

			// Copy the localization info
			ipAccount.BackColor           = this.BackColor;
			ipAccount.CurrentUICulture    = this.CurrentUICulture;

			ipAccount.StartPosition       = System.Windows.Forms.FormStartPosition.CenterScreen;
			ipAccount.UserMode            = IPUser.USER_MODE_STATE.MODIFY;
			
			ipAccount.UserName            = selUser.Username;
			// The current password is passed as the old one and the new password starts empty. On
			// OK the list item is changed in place and the list is marked changed.
			ipAccount.OldPassword         = selUser.Password;
			ipAccount.Password			  = "";

			if (ipAccount.ShowDialog() == System.Windows.Forms.DialogResult.OK)
			{
				this.isChangedUsers = true;
				selUser.Username = ipAccount.UserName;
				selUser.Password = ipAccount.Password;
			}
		}

		private void buttonDeleteUser_Click(object sender, System.EventArgs e)
		{
			if (listViewUsers.SelectedItems.Count == 0)
				return;

			IPUserListViewItem selUser = listViewUsers.SelectedItems[0] as IPUserListViewItem;
			// The message is formatted with the user name as its only argument. Any answer but Yes
			// keeps the user, and No is the default button.
			string strMsg = String.Format(this.strDeleteUserMsg, selUser.Username);
			if (ipCameraSetup.ShowMessageBox(	strMsg, this.strDeleteUserMsgTitle,
				DIALOG_TYPE.TYPE_YESNO, MessageBoxButtons.YesNo, MessageBoxIcon.Question,
				MessageBoxDefaultButton.Button2) != DialogResult.Yes)
			{
				return;
			}

			listViewUsers.Items.Remove(selUser);

			this.isChangedUsers = true;
		}

		private void buttonUndo_Click(object sender, System.EventArgs e)
		{
			// Ignored while an earlier reload is still waiting for its reply. It clears the
			// fields, resets the reply counter so the next matching info is accepted, and locks
			// the camera fields until that reply arrives.
			if(this.bButtonUndoPressed)
				return;

			this.bButtonUndoPressed = true;


			CreateDefaultInfo();

			nGotIpCameraInfo = 0;

			this.groupBox2.Enabled = false;

            IP_CAMERA_MODEL_TYPE selModelType = (IP_CAMERA_MODEL_TYPE)comboBoxIPCameraModel.SelectedIndex;

			// Two models show the no-support text, six models with plain credential boxes leave
			// the label alone, and every other model shows the loading text.
			switch(selModelType)
			{
			case IP_CAMERA_MODEL_TYPE.IQINVISION_23:
			case IP_CAMERA_MODEL_TYPE.ARECONT_AV2000:
				this.labelLoading.Text = strNoSupport;
				labelLoading.Visible = true;
				break;
			case IP_CAMERA_MODEL_TYPE.ANNEXXUS_301:
			case IP_CAMERA_MODEL_TYPE.ANNEXXUS_304:
			case IP_CAMERA_MODEL_TYPE.ANNEXXUS_301C2M:
			case IP_CAMERA_MODEL_TYPE.MESSOA:
			case IP_CAMERA_MODEL_TYPE.AXIS:
			case IP_CAMERA_MODEL_TYPE.ANNEXXUS_316:
				break;
			default:
				this.labelLoading.Text = strLoading;
				labelLoading.Visible = true;
				break;
			}

			// The flags are cleared after the field reset and the request, so neither the cleared
			// boxes nor the channel-name clear count as edits.
			this.Request_GetIPSetting();

			isChangedIPInfo = false;
			isChangedUsers = false;
			isChangedChannelName = false;
		}

		private void buttonSearch_Click(object sender, System.EventArgs e)
		{
            // Unlike Close, this starts the search in every mode: the setup screen searches for
            // the selected model, and the dialog closes with OK.
            IpCameraTreeListNode allCamerasNode = new IpCameraTreeListNode(ipCameraSetup, IP_CAMERA_NODE_TYPE.ALL_CAMERAS, "All Cameras", comboBoxIPCameraModel.SelectedIndex, -1, false, -1, "N/A", 80, (VIDEO_DATA_RESOLUTION)0xff, 0, 0, 0, "", "", "", "");
            ipCameraSetup.RequestSearchIpModelMT(allCamerasNode);

			this.DialogResult = System.Windows.Forms.DialogResult.OK;
		}

		private void listViewUsers_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Copies the selected account into the credential boxes and enables edit and delete.
			// When nothing is selected nothing changes, and a selection that is not an account
			// item only empties the boxes.
			if(listViewUsers.SelectedItems.Count == 0)
				return;

			IPUserListViewItem selUser = listViewUsers.SelectedItems[0] as IPUserListViewItem;
			if(selUser == null)
			{
				textBoxUserName.Text = "";
				textBoxPassword.Text = "";
				return;
			}

			textBoxUserName.Text = selUser.Username;
			textBoxPassword.Text = selUser.Password;

			buttonDeleteUser.Enabled = true;
			buttonEditUser.Enabled = true;

            IP_CAMERA_MODEL_TYPE selModelType = (IP_CAMERA_MODEL_TYPE)comboBoxIPCameraModel.SelectedIndex;
			// For these four model types the default account can be neither edited nor deleted.
			if (selModelType == IP_CAMERA_MODEL_TYPE.ANNEXXUS_301
				|| selModelType == IP_CAMERA_MODEL_TYPE.ANNEXXUS_304
				|| selModelType == IP_CAMERA_MODEL_TYPE.ANNEXXUS_316
				|| selModelType == IP_CAMERA_MODEL_TYPE.ANNEXXUS_301C2M)
			{
				if (selUser.Username == DEFAULT_CONNECT_ID)
				{
					this.buttonDeleteUser.Enabled = false;
					this.buttonEditUser.Enabled = false;
				}
			}
		}

		private void timerRequest_Tick(object sender, System.EventArgs e)
		{
			this.isRequesting = false;
			this.timerRequest.Stop();
		}

		protected override void WndProc(ref System.Windows.Forms.Message msg) 
		{
			// The base handler runs first, then the two custom cases; every other message gets
			// only the base handling.
			base.WndProc(ref msg);
			switch (msg.Msg)
			{
			case WM_CSHARPDLG_CLOSE:
				Close();
				break;
			case WM_SHOWWINDOW:
				{
					// When the form is shown, the models that use plain credential boxes put focus
					// on the user name box.
					IP_CAMERA_MODEL_TYPE selModelType = (IP_CAMERA_MODEL_TYPE)this.ModelIndex;
					if (selModelType == IP_CAMERA_MODEL_TYPE.ANNEXXUS_301
						|| selModelType == IP_CAMERA_MODEL_TYPE.ANNEXXUS_304
						|| selModelType == IP_CAMERA_MODEL_TYPE.ANNEXXUS_301C2M
						|| selModelType == IP_CAMERA_MODEL_TYPE.ANNEXXUS_316
						|| selModelType == IP_CAMERA_MODEL_TYPE.AXIS
						|| selModelType == IP_CAMERA_MODEL_TYPE.MESSOA)   
					{
						this.textBoxUserName.Focus();
					}
				}
				break;

			}	//End switch
		}	//End WndProc

		private string GetDeviceTypeName(int dev_type)
		{
			// Maps a device type from a reply to the display name used for the selected generic
			// model. Two device types share one name, and any other type gives an empty string,
			// which makes GetIPCameraList drop the reply.
			string ModelName = String.Empty;
			switch(dev_type)
			{
			case (int)DEVICE_TYPE.DEV_ANNEXXUS301:
				ModelName = "ANNEXXUS 301";
				break;
			case (int)DEVICE_TYPE.DEV_ANNEXXUS301_C_PLUS:
			case (int)DEVICE_TYPE.DEV_ANNEXXUS301CP2M:
				ModelName = "ANNEXXUS 301CP";
				break;
			case (int)DEVICE_TYPE.DEV_ANNEXXUS301_C:
				ModelName = "ANNEXXUS 301C";
				break;
			}

			return ModelName;
		}

		private string GetDeviceTypeName316(int dev_type)
		{
			// Knows one device type only; any other gives an empty string, and GetIPCameraList
			// then drops the reply.
			string ModelName = String.Empty;

			switch(dev_type)
			{
			case (int)DEVICE_TYPE.DEV_ANNEXXUS316:
				{
					ModelName = "ANNEXXUS 316";
				}
				break;
			}			

			return ModelName;
		}

        private string GetDeviceTypeName304(int dev_type)
        {
            // Same scheme as the helper above, for its own single device type; any other type
            // gives an empty string.
            string ModelName = String.Empty;

            switch (dev_type)
            {
		        case (int)DEVICE_TYPE.DEV_ANNEXXUS304:
				{
                    ModelName = "ANNEXXUS 304";
				}
                break;
            }

            return ModelName;
        }

		/////////////////////////////////////////
		///////////////////////////////////////////////
		private void buttonSelectVideoInputAll_Click(object sender, EventArgs e)
		{
			// Checked builds a mask of low set bits from the item count; unchecked clears all
			// inputs. Example: with 4 items the mask is (1 << 5) - 1 = 0x1F.
			bool bIsChecked = this.buttonSelectVideoInputAll.Checked;
			if (bIsChecked)
			{
				comboBoxVideoInput.CheckedIndicesMask =  (1UL << (this.comboBoxVideoInput.Items.Count + 1)) - 1;
			}
			else
			{
				comboBoxVideoInput.CheckedIndicesMask = 0;
			}
		}

	}
}
