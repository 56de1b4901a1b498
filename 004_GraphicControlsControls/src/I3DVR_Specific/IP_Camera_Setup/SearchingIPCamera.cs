/*
 * Runs a dialog where the user picks a camera model, asks the native side through I3Wrapper to
 * search the local network for it, and lists each reported device under one row per MAC address.
 * UpdateIPCameraModelList fills the model combo. Choosing a model switches the view to FULL and
 * sends the search request. GetIPCameraList takes each reply, drops it or labels it by model, and
 * passes the row to the UI thread through SetSearchIPCameraDelegate so OnGetIPCameraList can merge
 * it. Select hands the chosen row to the owning IPCameraSetup; Cancel first steps back to the
 * model picker and only then closes.
 */
#region Using Directives

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Globalization;

using GraphicControls.Controls.PELBETRO_Specific.Globalization_Interface;
using GraphicControls.Controls.PELBETRO_Specific.Parent;

using Buttons = GraphicControls.Controls.Buttons;
using ComboBoxFlat = GraphicControls.Controls.ComboBoxes.ComboBoxFlat;


using CPPWrapper;

using CSEnvironment;

using ResourceHelper = GraphicControls.Utils.ResourceHelper;

using Resources;


#endregion Using Directives

namespace GraphicControls.Controls.PELBETRO_Specific.IP_Camera_Setup
{
    public class SearchingIPCamera : ParentForm, GlobalizationInterface
    {    
        #region Constants

        /// <summary>
        /// WndProc compares each incoming message id with this value and closes the form when it
        /// matches.
        /// </summary>
        private const int WM_CSHARPDLG_CLOSE = 61536;
        #endregion Constants

        /// <summary>
        /// Only SIMPLE shows the model picker. InitControlStatus treats FULL and NONE alike,
        /// showing the result list and the Select button.
        /// </summary>
        public enum IP_CAMERA_DIALOG_TYPE
        {
            NONE = 0,
            SIMPLE,
            FULL,
        }

        #region Private Fields

        /// <summary>
        /// Caption for combo entry 0, whatever name the model list supplied for that slot;
        /// ApplyCurrentUICulture replaces it with the localized string.
        /// </summary>
        private string strNone = "NONE";

        // Multilanguage support
        private System.Globalization.CultureInfo cultureInfo = System.Globalization.CultureInfo.InvariantCulture;
        private readonly System.Reflection.Assembly resourceAssembly = ResourcesInterface.Assembly;
        /// <summary>
        /// The Select button images and all string lookups share this base name; the Cancel images
        /// come from the shared set below.
        /// </summary>
        private readonly string graphicResourceFileName = "Resources.Resources.Main_Panel.Setup_Mode.IP_Camera_Setup.IpCameraSetup";
        private readonly string graphicResourceSharedFileName = "Resources.Resources.Main_Panel.Setup_Mode.SetupMode";
        private readonly string stringResourceFileName = "Resources.Resources.Main_Panel.Setup_Mode.IP_Camera_Setup.IpCameraSetup";
        // End of multilanguage support.
        private IP_CAMERA_DIALOG_TYPE type;
        /// <summary>
        /// The owning setup; it builds the node for the chosen camera and receives the add request
        /// from buttonSelect_Click.
        /// </summary>
        private IPCameraSetup ipCameraSetup;
        /// <summary>
        /// Created once in the constructor so GetIPCameraList can pass it to Invoke when it is
        /// called off the UI thread.
        /// </summary>
        private EditIPCameraEventDelegate SetSearchIPCameraDelegate;
        #endregion Private Fields
        private GraphicControls.Controls.ComboBoxes.ComboBoxFlat.ComboBox comboBoxIPCameraModel;
        private System.Windows.Forms.Label labelSelectModel;
        private GraphicControls.Controls.Buttons.Button buttonCancel;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.ListView listViewLocalIPSettings;
        private System.Windows.Forms.ColumnHeader columnHeaderMAC;
        private System.Windows.Forms.ColumnHeader columnHeaderIPAddress;
        private System.Windows.Forms.ColumnHeader columnHeaderPort;
        private System.Windows.Forms.ColumnHeader columnHeaderMask;
        private System.Windows.Forms.ColumnHeader columnHeaderGateway;
        private System.Windows.Forms.ColumnHeader columnHeaderModel;
        private GraphicControls.Controls.Buttons.Button buttonSelect;
        private System.ComponentModel.Container components;
 
        #region Public Methods

        /// <summary>
        /// The type field keeps its default NONE, and no visibility is applied until Type is first
        /// assigned.
        /// </summary>
        public SearchingIPCamera(IPCameraSetup _ipCameraSetup)
            : base()
        {
            InitializeComponent();

            ipCameraSetup = _ipCameraSetup;
            this.SetSearchIPCameraDelegate = new EditIPCameraEventDelegate(this.SetSearchIPCamera);
        }

        #endregion Public Methods

               
        #region Private Methods

        /// <summary>
        /// Releases the designer container only on an explicit dispose, then lets the base form
        /// clean up.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }

               
            }
            base.Dispose( disposing );
        }

        #region Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SearchingIPCamera));
            this.labelSelectModel = new System.Windows.Forms.Label();
            this.comboBoxIPCameraModel = new GraphicControls.Controls.ComboBoxes.ComboBoxFlat.ComboBox();
            this.buttonCancel = new GraphicControls.Controls.Buttons.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.buttonSelect = new GraphicControls.Controls.Buttons.Button();
            this.listViewLocalIPSettings = new System.Windows.Forms.ListView();
            this.columnHeaderModel = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderMAC = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderIPAddress = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderPort = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderMask = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderGateway = new System.Windows.Forms.ColumnHeader();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelSelectModel
            // 
            this.labelSelectModel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.labelSelectModel.ForeColor = System.Drawing.SystemColors.ControlText;
            this.labelSelectModel.Location = new System.Drawing.Point(16, 56);
            this.labelSelectModel.Name = "labelSelectModel";
            this.labelSelectModel.Size = new System.Drawing.Size(125, 20);
            this.labelSelectModel.TabIndex = 14;
            this.labelSelectModel.Text = "Select Model";
            this.labelSelectModel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // comboBoxIPCameraModel
            // 
            this.comboBoxIPCameraModel.DropDownWidth = 312;
            this.comboBoxIPCameraModel.EnableEdit = false;
            this.comboBoxIPCameraModel.EnableItemMask = ((ulong)(0ul));
            this.comboBoxIPCameraModel.ForeColor = System.Drawing.Color.Black;
            this.comboBoxIPCameraModel.Location = new System.Drawing.Point(144, 56);
            this.comboBoxIPCameraModel.Name = "comboBoxIPCameraModel";
            this.comboBoxIPCameraModel.SelectedIndex = -1;
            this.comboBoxIPCameraModel.SelectedItem = null;
            this.comboBoxIPCameraModel.Size = new System.Drawing.Size(312, 20);
            this.comboBoxIPCameraModel.TabIndex = 15;
            this.comboBoxIPCameraModel.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.comboBoxIPCameraModel.VisibleItemsNumber = 14;
            this.comboBoxIPCameraModel.SelectedIndexChanged += new System.EventHandler(this.comboBoxIPCameraModel_SelectedIndexChanged);
            // 
            // buttonCancel
            // 
            this.buttonCancel.AllowToggleWhenEnableFalse = false;
            this.buttonCancel.BackColor = System.Drawing.Color.Transparent;
            this.buttonCancel.DisplayButtonText = "";
            this.buttonCancel.DisplayTextColor = System.Drawing.Color.WhiteSmoke;
            this.buttonCancel.DragAndDrop = false;
            this.buttonCancel.EnableText = false;
            this.buttonCancel.ForeColor = System.Drawing.Color.Transparent;
            this.buttonCancel.Location = new System.Drawing.Point(520, 272);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.NormalImage = ((System.Drawing.Image)(resources.GetObject("buttonCancel.NormalImage")));
            this.buttonCancel.Size = new System.Drawing.Size(78, 24);
            this.buttonCancel.SizeOfFont = 15;
            this.buttonCancel.TabIndex = 16;
            this.buttonCancel.TextAlignment = System.Drawing.StringAlignment.Center;
            this.buttonCancel.TransparencyEnabled = false;
            this.buttonCancel.TransparentPoint = new System.Drawing.Point(1, 1);
            this.buttonCancel.UseAlphaChannel = false;
            this.buttonCancel.UseVisualStyleBackColor = false;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.buttonSelect);
            this.groupBox1.Controls.Add(this.labelSelectModel);
            this.groupBox1.Controls.Add(this.comboBoxIPCameraModel);
            this.groupBox1.Controls.Add(this.buttonCancel);
            this.groupBox1.Controls.Add(this.listViewLocalIPSettings);
            this.groupBox1.Location = new System.Drawing.Point(8, 8);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(608, 304);
            this.groupBox1.TabIndex = 17;
            this.groupBox1.TabStop = false;
            // 
            // buttonSelect
            // 
            this.buttonSelect.AllowToggleWhenEnableFalse = false;
            this.buttonSelect.BackColor = System.Drawing.Color.Transparent;
            this.buttonSelect.DisplayButtonText = "";
            this.buttonSelect.DisplayTextColor = System.Drawing.Color.WhiteSmoke;
            this.buttonSelect.DragAndDrop = false;
            this.buttonSelect.EnableText = false;
            this.buttonSelect.ForeColor = System.Drawing.Color.Transparent;
            this.buttonSelect.Location = new System.Drawing.Point(432, 272);
            this.buttonSelect.Name = "buttonSelect";
            this.buttonSelect.NormalImage = ((System.Drawing.Image)(resources.GetObject("buttonSelect.NormalImage")));
            this.buttonSelect.Size = new System.Drawing.Size(78, 24);
            this.buttonSelect.SizeOfFont = 15;
            this.buttonSelect.TabIndex = 18;
            this.buttonSelect.TextAlignment = System.Drawing.StringAlignment.Center;
            this.buttonSelect.TransparencyEnabled = false;
            this.buttonSelect.TransparentPoint = new System.Drawing.Point(1, 1);
            this.buttonSelect.UseAlphaChannel = false;
            this.buttonSelect.UseVisualStyleBackColor = false;
            this.buttonSelect.Click += new System.EventHandler(this.buttonSelect_Click);
            // 
            // listViewLocalIPSettings
            // 
            this.listViewLocalIPSettings.AllowColumnReorder = true;
            this.listViewLocalIPSettings.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listViewLocalIPSettings.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.listViewLocalIPSettings.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderModel,
            this.columnHeaderMAC,
            this.columnHeaderIPAddress,
            this.columnHeaderPort,
            this.columnHeaderMask,
            this.columnHeaderGateway});
            this.listViewLocalIPSettings.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.listViewLocalIPSettings.FullRowSelect = true;
            this.listViewLocalIPSettings.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.listViewLocalIPSettings.HideSelection = false;
            this.listViewLocalIPSettings.Location = new System.Drawing.Point(8, 16);
            this.listViewLocalIPSettings.MultiSelect = false;
            this.listViewLocalIPSettings.Name = "listViewLocalIPSettings";
            this.listViewLocalIPSettings.Size = new System.Drawing.Size(592, 248);
            this.listViewLocalIPSettings.TabIndex = 17;
            this.listViewLocalIPSettings.UseCompatibleStateImageBehavior = false;
            this.listViewLocalIPSettings.View = System.Windows.Forms.View.Details;
            this.listViewLocalIPSettings.DoubleClick += new System.EventHandler(this.listViewLocalIPSettings_DoubleClick);
            // 
            // columnHeaderModel
            // 
            this.columnHeaderModel.Text = "Model";
            this.columnHeaderModel.Width = 145;
            // 
            // columnHeaderMAC
            // 
            this.columnHeaderMAC.Text = "MAC";
            this.columnHeaderMAC.Width = 120;
            // 
            // columnHeaderIPAddress
            // 
            this.columnHeaderIPAddress.Text = "IP Address";
            this.columnHeaderIPAddress.Width = 100;
            // 
            // columnHeaderPort
            // 
            this.columnHeaderPort.Text = "Port";
            // 
            // columnHeaderMask
            // 
            this.columnHeaderMask.Text = "Mask";
            this.columnHeaderMask.Width = 100;
            // 
            // columnHeaderGateway
            // 
            this.columnHeaderGateway.Text = "Gateway";
            this.columnHeaderGateway.Width = 100;
            // 
            // SearchingIPCamera
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(622, 348);
            this.ControlBox = false;
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SearchingIPCamera";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "Searching For IP Camera";
            this.Load += new System.EventHandler(this.SearchingIPCamera_Load);
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion Designer generated code

        private void SearchingIPCamera_Load(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// search IP camera 
        /// </summary>
        private void comboBoxIPCameraModel_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // The combo position is cast straight to the model enum, so the list order must match
            // the enum. Index -1 (no selection) matches no case and starts nothing.
            if(true == IsSearchingEnabled( (IP_CAMERA_MODEL_TYPE)comboBoxIPCameraModel.SelectedIndex ) )
            {
                // Setting Type switches to the result view through InitControlStatus. The list is
                // cleared because OnGetIPCameraList only merges by MAC, so rows from an earlier
                // model would otherwise stay.
                Type = IP_CAMERA_DIALOG_TYPE.FULL;
                listViewLocalIPSettings.Items.Clear();
                /* send parameter to CPP to start searching IP camera */
                CSIPCamModel csSearchType = new CSIPCamModel();
                // Init runs before the model field is filled, so it cannot overwrite the chosen
                // index.
                csSearchType.Init();

                csSearchType.model = comboBoxIPCameraModel.SelectedIndex;
                
                // Only the request is sent here. Rows appear later, when GetIPCameraList is called
                // with each reply.
                I3Wrapper.ParameterFromCSharp( CS_MSG.SEARCH_LOCAL_IP_ADDRESS,
                    (object)csSearchType, 0);
            }           
        }

        private void buttonCancel_Click(object sender, System.EventArgs e)
        {
            // Cancel works in two steps. From the result view it returns to the picker and selects
            // entry 0; from the picker it sets Cancel, which ends a modal dialog. Under NONE it
            // does nothing.
            if( Type == IP_CAMERA_DIALOG_TYPE.FULL )
            {
                Type = IP_CAMERA_DIALOG_TYPE.SIMPLE;
                comboBoxIPCameraModel.SelectedIndex = 0;
            }
            else
            {
                if( Type == IP_CAMERA_DIALOG_TYPE.SIMPLE )
                {
                    this.DialogResult = DialogResult.Cancel;

                }
            }
        }

        private void buttonSelect_Click(object sender, System.EventArgs e)
        {
            // With nothing selected, Select does nothing and the dialog stays open.
            if(listViewLocalIPSettings.SelectedItems.Count == 0)
            {
                return;
            }

            // The cast relies on every row being a LocalIPListViewItem; OnGetIPCameraList adds
            // only that type.
            LocalIPListViewItem localIPItem = (LocalIPListViewItem)listViewLocalIPSettings.SelectedItems[0];
            if(localIPItem == null)
            {
                return;
            }

            // The node takes the model index, IP address and port from the current selection.
            // Every other field is a fixed default or an empty string.
            IpCameraTreeListNode ipCameraNode = new IpCameraTreeListNode(this.ipCameraSetup, IP_CAMERA_NODE_TYPE.ALL_CAMERAS, "All Cameras", comboBoxIPCameraModel.SelectedIndex, 
                0, false, -1, localIPItem.IPAddress, localIPItem.Port, CSEnvironment.VIDEO_DATA_RESOLUTION.VIDEO_RESOLUTION_SD, 
                default(ANALOG_VIDEO_INPUT_STANDARD), 0, 0, "", "", "", "");
            // The add request goes out before OK is set, and setting DialogResult ends the modal
            // dialog.
            this.ipCameraSetup.RequestAddIpCameraMT(ipCameraNode, localIPItem);
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Use the same way as Select button
        /// </summary>
        private void listViewLocalIPSettings_DoubleClick(object sender, System.EventArgs e)
        {
            // A double-click on a row acts exactly like Select, with the same empty-selection
            // guard.
            buttonSelect_Click(sender, e);
        }


        #endregion Private Methods

        [Browsable(false)]
        public System.Globalization.CultureInfo CurrentUICulture
        {
            get
            {
                return cultureInfo;
            }
            set
            {
                // The compare is by culture name, case-sensitive, so assigning the current culture
                // reloads nothing. The value must not be null, because its Name is read.
                if(string.Compare(cultureInfo.Name, value.Name, false, System.Globalization.CultureInfo.InvariantCulture) == 0)
                {
                    return;
                }
                cultureInfo = value;
                this.ApplyCurrentUICulture();
            }
        }

        /// <summary>
        /// Each assignment reapplies control visibility, even when the value has not changed.
        /// </summary>
        public IP_CAMERA_DIALOG_TYPE Type
        {
            get
            {
                return this.type;
            }
            set
            {
                this.type = value;
                InitControlStatus();
            }
        }

        public int ModelIndex 
        {
            get { return this.comboBoxIPCameraModel.SelectedIndex; }
            set 
            {
                // Assigning the current index would not change the selection, so the handler is
                // called directly to start the search again. Any other index is written to the
                // combo, and its SelectedIndexChanged handler then runs.
                if(this.comboBoxIPCameraModel.SelectedIndex == value)
                {
                    this.comboBoxIPCameraModel_SelectedIndexChanged(this, System.EventArgs.Empty);
                }
                else
                {
                    this.comboBoxIPCameraModel.SelectedIndex = value;
                }
            }
        }


        #region GlobalizationInterface Members

        /// <summary>
        /// Reloads button images, column headers, the label and the title for CurrentUICulture. It
        /// also renames entry 0, so it also affects a model list that is already filled.
        /// </summary>
        public void ApplyCurrentUICulture()
        {

            this.buttonSelect.NormalImage = ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileName, "select1.png", this.CurrentUICulture);
            this.buttonSelect.OverImage = ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileName, "select2.png", this.CurrentUICulture);
            this.buttonSelect.PressedImage = ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileName, "select3.png", this.CurrentUICulture);
            this.buttonSelect.DisabledImage = ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceFileName, "select4.png", this.CurrentUICulture);

             this.buttonCancel.NormalImage = ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceSharedFileName, "cancel1.png", this.CurrentUICulture);
            this.buttonCancel.OverImage = ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceSharedFileName, "cancel2.png", this.CurrentUICulture);
            this.buttonCancel.PressedImage = ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceSharedFileName, "cancel3.png", this.CurrentUICulture);
            this.buttonCancel.DisabledImage = ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceSharedFileName, "cancel4.png", this.CurrentUICulture);


            this.Text = ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strSearchForIPCamera", CurrentUICulture);
            this.columnHeaderModel.Text = ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "labelCameraModel", CurrentUICulture);
            this.columnHeaderMAC.Text = ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "columnHeaderMAC", CurrentUICulture);
            this.columnHeaderIPAddress.Text = ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "treeColumnIPAddress", CurrentUICulture);
            this.columnHeaderPort.Text = ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "columnHeaderPort", CurrentUICulture);
            this.columnHeaderMask.Text = ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "columnHeaderMask", CurrentUICulture);
            this.columnHeaderGateway.Text = ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "columnHeaderGateway", CurrentUICulture);

            this.labelSelectModel.Text = ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "labelSelectModel", CurrentUICulture);
            
            this.strNone = ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strNone", CurrentUICulture);
            // Reading SelectedItem assumes an entry is selected, which UpdateIPCameraModelList
            // arranges by selecting entry 0.
            if(this.comboBoxIPCameraModel.Items.Count > 0)
            {
                this.comboBoxIPCameraModel.Items[0].Text = this.strNone;
                this.comboBoxIPCameraModel.Text = this.comboBoxIPCameraModel.SelectedItem.Text;
            }
        }

        #endregion
        /// <summary>
        /// Runs on the UI thread, either directly or through Invoke from GetIPCameraList. Only the
        /// list action is handled; any other action is ignored.
        /// </summary>
        private void SetSearchIPCamera(object sender, EditIPCameraEventArgs e)
        {
            switch(e.Action)
            {
                case EDIT_IP_CAMERA_ACTION.GET_IP_CAMERA_LIST:
                    this.OnGetIPCameraList(e.LocalIPItem);
                    break;
                default:
                    break;
            }

        }

        /// <summary>
        /// Only the models in the first group start a search. The rest, NONE and any value outside
        /// the enum return false, so selecting them leaves the dialog unchanged.
        /// </summary>
        private bool IsSearchingEnabled(IP_CAMERA_MODEL_TYPE cameraType)
        {
            switch(cameraType)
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
                case IP_CAMERA_MODEL_TYPE.ANNEXXUS_M101:
                case IP_CAMERA_MODEL_TYPE.ELMO_401C:
                    break;
                case IP_CAMERA_MODEL_TYPE.NONE:
                    break;
                default:
                    break;
            }
            return false;
        }

        /// <summary>
        /// The Cancel button is not touched here, so it stays visible in both views.
        /// </summary>
        private void InitControlStatus()
        {
            bool bViewSearchEnabled = (type == IP_CAMERA_DIALOG_TYPE.SIMPLE) ? true : false;

            this.labelSelectModel.Visible = bViewSearchEnabled;
            this.comboBoxIPCameraModel.Visible = bViewSearchEnabled;
            this.listViewLocalIPSettings.Visible = !bViewSearchEnabled;
            
            this.buttonSelect.Visible = !bViewSearchEnabled;
        }

        /// <summary>
        /// The position of each name must match the model enum, because selections are cast to it.
        /// An empty array leaves the combo empty and unselected.
        /// </summary>
        public void UpdateIPCameraModelList( string[] modelNames)
        {
            comboBoxIPCameraModel.Clear();
            foreach(string name in modelNames)
            {
                this.comboBoxIPCameraModel.Items.Add(name);
            }

            if(this.comboBoxIPCameraModel.Items.Count > 0)
            {
                // Entry 0 always shows strNone, whatever name the array held at that position.
                this.comboBoxIPCameraModel.Items[0].Text = this.strNone;
                // The flat combo selects no item as items are added.
                this.comboBoxIPCameraModel.SelectedIndex = 0;
                this.comboBoxIPCameraModel.Text = this.comboBoxIPCameraModel.SelectedItem.Text;
            }
        }

        /// <summary>
        /// Linear scan that returns the first row whose MAC matches (case-sensitive), or -1. For
        /// rows with MACs A, B, C, searching B returns 1.
        /// </summary>
        private int FindIPCameraByMAC(string addressMAC)
        {
            int nItemCount = listViewLocalIPSettings.Items.Count;
            for(int index = 0; index < nItemCount; index++)
            {
                LocalIPListViewItem item = (LocalIPListViewItem)this.listViewLocalIPSettings.Items[index];
                if(string.Compare(item.MACAddress, addressMAC) == 0)
                {
                    return index;
                }
            }
            return -1;
        }

        /// <summary>
        /// Called once per reply and possibly from another thread. The selected entry's text is the
        /// default label, and a reply may be dropped before any row is built.
        /// </summary>
        public void GetIPCameraList(CSIPCamInstall _csIPInstall)
        {
			// Get Camera Model
			string cameraModelText		= comboBoxIPCameraModel.SelectedItem.Text;
            
            // For three of the selected models, replies with a different device code are still
            // accepted and named through a lookup table. An empty name drops the reply: with this
            // model selected, code 4110 gets a label while 4109 returns empty and is dropped.
            if(comboBoxIPCameraModel.SelectedIndex == (int)IP_CAMERA_MODEL_TYPE.ANNEXXUS_301 )
            {
                if(_csIPInstall.model != (int)IP_CAMERA_MODEL_TYPE.ANNEXXUS_301)
                {
                    cameraModelText = this.GetDeviceTypeName( _csIPInstall.model );
                    if(cameraModelText.Length == 0)
                    {
                        return;
                    }
                }
            }
            else if (comboBoxIPCameraModel.SelectedIndex == (int)IP_CAMERA_MODEL_TYPE.ANNEXXUS_304)
            {
                if (_csIPInstall.model != (int)IP_CAMERA_MODEL_TYPE.ANNEXXUS_304)
                {
                    cameraModelText = this.GetDeviceTypeName304(_csIPInstall.model);
                    if (cameraModelText.Length == 0)
                    {
                        return;
                    }
                }
            }
            else if(comboBoxIPCameraModel.SelectedIndex == (int)IP_CAMERA_MODEL_TYPE.ANNEXXUS_316 )
            {
                if(_csIPInstall.model != (int)IP_CAMERA_MODEL_TYPE.ANNEXXUS_316)
                {
                    cameraModelText = this.GetDeviceTypeName316( _csIPInstall.model );
                    if(cameraModelText.Length == 0)
                    {
                        return;
                    }
                }
            }
			else if( comboBoxIPCameraModel.SelectedIndex != (int)_csIPInstall.model )
			{    
				return;
			}
			else
			{
                // For these three models, a non-empty title reported by the device replaces the
                // combo text as the row label.
                if (comboBoxIPCameraModel.SelectedIndex == (int)IP_CAMERA_MODEL_TYPE.ARECONT_AV2000
                    || comboBoxIPCameraModel.SelectedIndex == (int)IP_CAMERA_MODEL_TYPE.ELMO_401C
                    || comboBoxIPCameraModel.SelectedIndex == (int)IP_CAMERA_MODEL_TYPE.IQINVISION_23)
                {
                    string szVSTitle = StringUtils.CopySbyteArrayToString(_csIPInstall.sVsTitle);
                    if (szVSTitle != "")
                    {
                        cameraModelText = szVSTitle;
                    }
                }
			}

			// Each native sbyte buffer is turned into a string here, so the row holds only managed
			// values.
			LocalIPListViewItem localIPItem = new LocalIPListViewItem(cameraModelText, 
			StringUtils.CopySbyteArrayToString(_csIPInstall.sMacAddr), StringUtils.CopySbyteArrayToString(_csIPInstall.sVsIP),
			_csIPInstall.nPort, StringUtils.CopySbyteArrayToString(_csIPInstall.sVsSubnet),
			StringUtils.CopySbyteArrayToString(_csIPInstall.sVsGateway), StringUtils.CopySbyteArrayToString(_csIPInstall.sVsTitle),
			StringUtils.CopySbyteArrayToString(_csIPInstall.sVsLocation));
            
			// Invoke blocks this caller until the UI thread has merged the row. On the UI thread
			// the delegate is called directly.
			if(this.InvokeRequired)
            {
                if(this.SetSearchIPCameraDelegate != null)
                {
                    this.Invoke(this.SetSearchIPCameraDelegate, new object[] {this, new EditIPCameraEventArgs(
					EDIT_IP_CAMERA_ACTION.GET_IP_CAMERA_LIST, localIPItem)});
                }
            }
            else
            {
                this.SetSearchIPCameraDelegate(this, new EditIPCameraEventArgs(
				EDIT_IP_CAMERA_ACTION.GET_IP_CAMERA_LIST, localIPItem));
            }
        }

        /// <summary>
        /// Repeated replies from the same device refresh its existing row in place through
        /// CopyFrom, so each MAC appears once. A new MAC is appended at the end.
        /// </summary>
        private void OnGetIPCameraList(LocalIPListViewItem _newitem)
        {
            // 코어에서 받아온 MAC Address 를 이용해 Item Index를 찾는다.
            int nIndex = FindIPCameraByMAC( _newitem.MACAddress );
            if( nIndex >= 0 ) // found
            {
                LocalIPListViewItem exist = (LocalIPListViewItem)this.listViewLocalIPSettings.Items[nIndex];
                exist.CopyFrom(_newitem);
            }
            else // not found
            {
                this.listViewLocalIPSettings.Items.Add(_newitem);
            }
        }

        /// <summary>
        /// The base form handles the message first; the close comes after that.
        /// </summary>
        protected override void WndProc(ref Message msg)
        {
            base.WndProc (ref msg);

            if (msg.Msg == WM_CSHARPDLG_CLOSE)
            {
                this.Close();
            }
        }

        
        /// <summary>
        /// Maps the device codes that may answer a search for the first extra model. Code 4109 and
        /// any unlisted code return an empty string, which makes GetIPCameraList drop the reply.
        /// </summary>
        private string GetDeviceTypeName( int dev_type ) 
        {
            String dev_type_name = String.Empty;
            switch(dev_type) {
                case 1281: /* DEV_TYPE_301 */
                    dev_type_name = "ANNEXXUS 301";
                    break;
                case 4104: /* DEV_TYPE_301CP__ */
                    dev_type_name = "ANNEXXUS 301CP";
                    break;
                case 4108: /* DEV_TYPE_301CP2_ */
                    dev_type_name = "ANNEXXUS 301CP";
                    break;
                case 4110:
                    dev_type_name = "ANNEXXUS 301C";
                    break;
                case 4109: /* DEV_TYPE_301C2M_ */
                default:
                    break;
            }
            return dev_type_name;
        }
        /// <summary>
        /// Accepts a single device code; any other code returns empty and the reply is dropped.
        /// </summary>
        private string GetDeviceTypeName316( int dev_type ) 
        {
            String dev_type_name = String.Empty;
            switch(dev_type) {
                case 271: /* DEV_TYPE_316 */
                    dev_type_name = "ANNEXXUS 316";
                    break;
                default:
                    break;
            }
            return dev_type_name;
        }
        /// <summary>
        /// Same scheme as the other tables: one device code is named, and every other code yields
        /// an empty name.
        /// </summary>
        private string GetDeviceTypeName304(int dev_type)
        {
            String dev_type_name = String.Empty;
            switch (dev_type)
            {
                case 42: /* DEV_TYPE_304 */
                    dev_type_name = "ANNEXXUS 304";
                    break;
                default:
                    break;
            }
            return dev_type_name;
        }
    }
}
