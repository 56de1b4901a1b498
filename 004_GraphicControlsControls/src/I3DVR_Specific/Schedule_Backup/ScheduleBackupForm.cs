/*
 * Shows scheduled backup jobs in a list and lets the user add, edit, rename, delete, stop and save
 * them, while a host thread keeps the list and the codec list current. Host-facing methods such as
 * AddScheduleDumpSession or ScheduleBackupStarted wrap their request in
 * ThreadScheduleBackupEventArgs and pass it to SetScheduleBackup, through Invoke when called off
 * the UI thread; SetScheduleBackup then updates the list view, matching rows by DisplayID. User
 * actions flow the other way: the toolbar and button handlers, and the ScheduleJobDialog they
 * open, raise ScheduleBackupChanged with an action code for the host to carry out.
 * ApplyCurrentUICulture loads every image and localized string, and the getter methods hand those
 * strings out, so it must run before the getters return text. Codecs, channel names, enabled
 * channels and e-mail settings are cached here and handed to each new ScheduleJobDialog.
 */
namespace GraphicControls.Controls.PELBETRO_Specific.Schedule_Backup
{
    using System;
    using System.Drawing;
    using System.Globalization;
    using System.Windows.Forms;
    using System.Collections;
    using System.Resources;
    using Resources;
    using GraphicControls.Utils;
    using GraphicControls.Controls.Buttons;
    using GraphicControls.Controls.Misc;
    using GraphicControls.Controls.PELBETRO_Specific.Main_Form;
    using GraphicControls.Controls.PELBETRO_Specific.Dump_Form;
    using GraphicControls.Controls.PELBETRO_Specific.EMail_Setup;
    using GraphicControls.Controls.PELBETRO_Specific.Parent;
    using GraphicControls.Controls.PELBETRO_Specific.Globalization_Interface;

    /// <summary>
    /// Summary description for ScheduleBackupForm.
    /// </summary>
    public class ScheduleBackupForm : ParentForm, GlobalizationInterface
    {
        /// <summary>
        /// Assembly that all images and strings in ApplyCurrentUICulture are loaded from.
        /// </summary>
        private readonly System.Reflection.Assembly	resourceAssembly			= ResourcesInterface.Assembly;
        /// <summary>
        /// Base name of the image resource set used for the close, help and save buttons.
        /// </summary>
        private readonly String						graphicResourceFileName		= "Resources.Resources.Main_Panel.Search_Mode.SearchMode";
        /// <summary>
        /// Base name of the string resource set that holds this form's captions, messages, day and
        /// month names and rotate types.
        /// </summary>
        private readonly String						stringResourceFileName		= "Resources.Resources.Main_Panel.Search_Mode.Schedule_Backup.ScheduleBackup";
        /// <summary>
        /// Base name of the string resource set that holds the session status texts, read only when
        /// strSessionStatuses is built.
        /// </summary>
        private readonly String						stringResourceSharedFileName= "Resources.Resources.Main_Panel.Search_Mode.Dump_Form.DumpForm";

        /// <summary>
        /// Signature of the ScheduleBackupHelp event, which carries no arguments.
        /// </summary>
        public  delegate void ThreadScheduleBackupHelp();
        /// <summary>
        /// Holds the most recently created add/edit dialog. The reference stays set after that
        /// dialog is disposed, which is why CloseAll checks both null and Visible.
        /// </summary>
        private ScheduleJobDialog scheduleJobDialog;
        /// <summary>
        /// Codec entries filled by ADD_CODEC and emptied by CLEAR_CODEC_LIST; every new
        /// ScheduleJobDialog receives it through SetCodecList.
        /// </summary>
        private ArrayList CodecList                                             = new ArrayList();
        /// <summary>
        /// Delegate to SetScheduleBackup, created once in the constructor and passed to Invoke by
        /// every cross-thread wrapper.
        /// </summary>
        private ThreadScheduleBackupEventDelegate setScheduleBackupDelegate;
        /// <summary>
        /// Backing delegate for ScheduleBackupChanged. Every user action and every forwarded dialog
        /// change is raised through this field.
        /// </summary>
        private ThreadScheduleBackupEventDelegate threadScheduleBackupEvent     = null;
        /// <summary>
        /// Backing delegate for DumpIndicateChanged. It is raised only when a status update turns a
        /// session active or ends it.
        /// </summary>
        private ThreadDumpIndicateEventDelegate threadDumpIndicateEvent         = null;
        /// <summary>
        /// Makes the Load-time requests and column sizing run only once. The flag is cleared only
        /// when a ScheduleBackupChanged handler was attached at Load.
        /// </summary>
        private bool loadFirstTime                                              = true;
        private string strDateFormat                                            = string.Empty;
        private string strTimeFormat                                            = string.Empty;
        /// <summary>
        /// Channel count given to each new ScheduleJobDialog; stays at 64 unless NumberOfChannels
        /// is set.
        /// </summary>
        private int numberOfChannels                                            = 64;
        /// <summary>
        /// Passed unchanged to each new ScheduleJobDialog through its SearchEnableChannels
        /// property.
        /// </summary>
        private ulong searchEnableChannel = 0;
        /// <summary>
        /// Enabled-channel list given to each new dialog through SetEnabledChannel;
        /// OnSetEnabledChannelHandler replaces it with the caller's list object.
        /// </summary>
        private ArrayList vctEnabledChannel                                     = new ArrayList();
        /// <summary>
        /// Public so a caller can marshal onto the UI thread with it; RequestSetEnabledChannels
        /// passes it to Invoke.
        /// </summary>
        public SetEnabledChannelDelegate SetEnabledChannelHandler;
        public delegate void SetEnabledChannelDelegate(object sender, ArrayList _vctEnabledChannel);

        /// <summary>
        /// Message strings below stay empty until ApplyCurrentUICulture loads them from
        /// stringResourceFileName.
        /// </summary>
        private string strStopCancelSessionMsg                                  = string.Empty;
        private string strStopCancelSessionTitle                                = string.Empty;
        private string strScheduleNotDelMsg                                     = string.Empty;
        private string strScheduleNotDelTitle                                   = string.Empty;
        private string strDeleteScheduleMsg                                     = string.Empty;
        private string strDeleteScheduleTitle                                   = string.Empty;
        private string strScheduleIsBackupingMsg                                = string.Empty;
        private string strScheduleIsFinishedMsg                                 = string.Empty;
        private string strCannotEditScheduleMsgTitle                            = string.Empty;

        /// <summary>
        /// Localized day names, index 0 Sunday to 6 Saturday, once ApplyCurrentUICulture has filled
        /// it.
        /// </summary>
        private string[] strGlobalizedDays;
        /// <summary>
        /// Localized month names, index 0 January to 11 December, once ApplyCurrentUICulture has
        /// filled it.
        /// </summary>
        private string[] strGlobalizedMonths;
        private string strOfEvery = string.Empty;
        private string strWeeks = string.Empty;
        private string strMonths = string.Empty;
        private string strYears = string.Empty;
        private string strNA = string.Empty;
        private string strOn = string.Empty;
        private string strOf = string.Empty;
        /// <summary>
        /// Localized interval names read back through GetStringRotateTypes.
        /// </summary>
        private String[] strRotateTypes;
        /// <summary>
        /// Localized session status names, indexed as listed in ApplyCurrentUICulture and read back
        /// through GetStringSessionStatuses.
        /// </summary>
        private String[] strSessionStatuses;

        /// <summary>
        /// Delegate to SetEmailSetting that SetEmailParam passes to Invoke when called off the UI
        /// thread.
        /// </summary>
        private SetEmailSettingDelegate SetEmailSettingHandler;
        private ThreadScheduleBackupHelp threadScheduleBackupHelp;
        private GraphicControls.Controls.Buttons.Button buttonScheduleBackupHelp;

        /// <summary>
        /// Latest e-mail settings. While enableEmail is set, sendTo_EmailAddress is copied into new
        /// dialogs and into e-mail rows by SetEmailSetting.
        /// </summary>
        private GraphicControls.Controls.PELBETRO_Specific.EMail_Setup.EMailSetup.SendValueParams emailParam;
        /// <summary>
        /// Starts as the invariant culture. Setting CurrentUICulture to a culture with a different
        /// name replaces it and reloads all resources.
        /// </summary>
        private System.Globalization.CultureInfo cultureInfo = System.Globalization.CultureInfo.InvariantCulture;

        /// <summary>
        /// Channel names that GetChannelNames refills; each new dialog receives them through its
        /// own GetChannelNames.
        /// </summary>
        private System.Collections.ArrayList channelNames           = new System.Collections.ArrayList();
        /// <summary>
        /// Handlers receive every action the user starts here (add, update, remove, stop, cancel,
        /// save, requests for codecs and sessions). Each carries the ThreadScheduleBackupEventArgs
        /// that describe it.
        /// </summary>
        public event ThreadScheduleBackupEventDelegate ScheduleBackupChanged
        {
            // Synchronized makes add and remove lock on this form instance, so concurrent
            // subscriptions from other threads do not lose handlers. Raising the event reads the
            // field without that lock.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add { threadScheduleBackupEvent += value; }
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove { threadScheduleBackupEvent -= value; }
        }

        /// <summary>
        /// Raised with true when a session becomes active and with false when it finishes, is
        /// canceled or stops, as reported through
        /// SCHEDULE_BACKUP_ACTION.UPDATE_SCHEDULE_DUMP_SESSION_STATUS.
        /// </summary>
        public event ThreadDumpIndicateEventDelegate DumpIndicateChanged
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add { threadDumpIndicateEvent += value; }
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove { threadDumpIndicateEvent -= value; }
        }

        /// <summary>
        /// Raised with no arguments when the help button is clicked.
        /// </summary>
        public event ThreadScheduleBackupHelp ScheduleBackupHelp
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add { threadScheduleBackupHelp += value; }
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove { threadScheduleBackupHelp -= value; }
        }
        

        /// <summary>
        /// Raised with true by the keyboard button and with false by the close button, asking the
        /// subscriber to show or hide an on-screen keyboard.
        /// </summary>
        public delegate void ScheduleBackupFormRequestDisplayOSK( object sender, bool bDisplay );
        public event ScheduleBackupFormRequestDisplayOSK OnScheduleBackupFormRequestDisplayOSK;

        /// <summary>
        /// Raised just before the add dialog is shown modally, with that dialog's title and
        /// DIALOG_TYPE.TYPE_YESNO.
        /// </summary>
        public delegate void SubWindowCreatedDelegate(object sender, string strTitle, GraphicControls.Controls.Misc.DIALOG_TYPE nType);
        public event SubWindowCreatedDelegate OnSubWindowCreated;

        private System.Windows.Forms.Label					labelScheduleBackup;
        private System.Windows.Forms.Panel					panelLogo;
		private System.Windows.Forms.GroupBox				groupBoxScheduleJobs;
		private GraphicControls.Controls.Buttons.Button		buttonClose;
		private System.Windows.Forms.ColumnHeader			columnHeaderName;
		private System.Windows.Forms.ColumnHeader			columnHeaderType;
		private System.Windows.Forms.ColumnHeader			columnHeaderSchedule;
		private System.Windows.Forms.ColumnHeader			columnHeaderStatus;
		private System.Windows.Forms.ColumnHeader			columnHeaderLastRun;
		private System.Windows.Forms.ListView				listViewScheduleJobs;
		/// <summary>
		/// Editor that lets the user edit list cells in place; only the Name column stays editable,
		/// and its changes arrive in listViewExtendedEditor_ModifiedChanged.
		/// </summary>
		private GraphicControls.Controls.Misc.ListViewExtendedEditor listViewExtendedEditor;
		private GraphicControls.Controls.Misc.ColumnSetting							columnSettingName;
		private GraphicControls.Controls.Misc.ColumnSetting							columnSettingType;
		private GraphicControls.Controls.Misc.ColumnSetting							columnSettingSchedule;
		private GraphicControls.Controls.Misc.ColumnSetting							columnSettingStatus;
		private GraphicControls.Controls.Misc.ColumnSetting							columnSettingLastRun;
		private System.ComponentModel.IContainer	components;

        private GraphicControls.Controls.Buttons.Button buttonScheduleBackupOSK;

        private GraphicControls.Controls.Buttons.Button buttonSave;
        private Crownwood.DotNetMagic.Controls.ToolControl toolBarStreamBackup;
        private Crownwood.DotNetMagic.Controls.Command.ButtonCommand btnAdd;
        private Crownwood.DotNetMagic.Controls.Command.ButtonCommand btnDelete;
        private Crownwood.DotNetMagic.Controls.Command.ButtonCommand btnEdit;
        private Crownwood.DotNetMagic.Controls.Command.ButtonCommand btnStop;

        /// <summary>
        /// The arrays allocated here are placeholders whose entries stay null until
        /// ApplyCurrentUICulture replaces them with filled arrays. Until then the day and month
        /// counters report 7 and 12.
        /// </summary>
        public ScheduleBackupForm()
        {
            InitializeComponent();
            // Replaces the icon that InitializeComponent set from this form's own resources with
            // the shared application icon.
            this.Icon = GraphicControls.Utils.ResourceHelper.LoadIcon(ResourcesInterface.Assembly, MainForm.strAppIconsInResource);

            // Created here so the cross-thread wrappers always have a non-null delegate for
            // Invoke.
            setScheduleBackupDelegate		= new ThreadScheduleBackupEventDelegate(SetScheduleBackup);
            SetEnabledChannelHandler		= new SetEnabledChannelDelegate(OnSetEnabledChannelHandler);

            // Starts with default e-mail settings so the add and edit handlers can read
            // enableEmail before SetEmailParam has ever been called.
            emailParam						= new GraphicControls.Controls.PELBETRO_Specific.EMail_Setup.EMailSetup.SendValueParams();
            SetEmailSettingHandler			+= new SetEmailSettingDelegate(SetEmailSetting);
            strGlobalizedDays				= new String[7];
            strGlobalizedMonths				= new String[12];
            strRotateTypes					= new String[5];
            strSessionStatuses				= new String[14];
        }

        /// <summary>
        /// Disposes the designer component container, which includes the extended list editor, then
        /// lets the base form release its own resources.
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

        /// <summary>
        /// Hides the form. base.OnClosing is not called, so Closing handlers attached to this form
        /// are not raised.
        /// </summary>
        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            this.Hide();
        }

        #region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
        private void InitializeComponent()
        {
			this.components							= new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ScheduleBackupForm));
			this.labelScheduleBackup				= new System.Windows.Forms.Label();
			this.panelLogo							= new System.Windows.Forms.Panel();
			this.groupBoxScheduleJobs				= new System.Windows.Forms.GroupBox();
			this.toolBarStreamBackup = new Crownwood.DotNetMagic.Controls.ToolControl();
			this.btnAdd = new Crownwood.DotNetMagic.Controls.Command.ButtonCommand();
			this.btnEdit = new Crownwood.DotNetMagic.Controls.Command.ButtonCommand();
			this.btnDelete = new Crownwood.DotNetMagic.Controls.Command.ButtonCommand();
			this.btnStop = new Crownwood.DotNetMagic.Controls.Command.ButtonCommand();
			this.listViewScheduleJobs				= new System.Windows.Forms.ListView();
			this.columnHeaderName					= new System.Windows.Forms.ColumnHeader();
			this.columnHeaderType					= new System.Windows.Forms.ColumnHeader();
			this.columnHeaderSchedule				= new System.Windows.Forms.ColumnHeader();
			this.columnHeaderStatus					= new System.Windows.Forms.ColumnHeader();
			this.columnHeaderLastRun				= new System.Windows.Forms.ColumnHeader();
			this.listViewExtendedEditor				= new GraphicControls.Controls.Misc.ListViewExtendedEditor(this.components);
			this.columnSettingName					= new GraphicControls.Controls.Misc.ColumnSetting();
			this.columnSettingType					= new GraphicControls.Controls.Misc.ColumnSetting();
			this.columnSettingSchedule				= new GraphicControls.Controls.Misc.ColumnSetting();
			this.columnSettingStatus				= new GraphicControls.Controls.Misc.ColumnSetting();
			this.columnSettingLastRun				= new GraphicControls.Controls.Misc.ColumnSetting();
			this.buttonClose						= new GraphicControls.Controls.Buttons.Button();
            this.buttonScheduleBackupHelp           = new GraphicControls.Controls.Buttons.Button();
            this.buttonScheduleBackupOSK            = new GraphicControls.Controls.Buttons.Button();
            this.buttonSave                         = new GraphicControls.Controls.Buttons.Button();
			this.groupBoxScheduleJobs.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.toolBarStreamBackup)).BeginInit();
			this.SuspendLayout();

            //---------------------------------------------------------------------------------
            // labelScheduleBackup
            //---------------------------------------------------------------------------------
			this.labelScheduleBackup.Font			= new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelScheduleBackup.Location		= new System.Drawing.Point(64, 16);
			this.labelScheduleBackup.Name			= "labelScheduleBackup";
			this.labelScheduleBackup.Size			= new System.Drawing.Size(560, 40);
			this.labelScheduleBackup.TabIndex		= 2;
			this.labelScheduleBackup.Text			= "Schedule Backup";

            //---------------------------------------------------------------------------------
            // panelLogo
            //---------------------------------------------------------------------------------
			this.panelLogo.BackColor				= System.Drawing.SystemColors.Control;
            this.panelLogo.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panelLogo.BackgroundImage")));
			this.panelLogo.Location					= new System.Drawing.Point(8, 8);
			this.panelLogo.Name						= "panelLogo";
			this.panelLogo.Size						= new System.Drawing.Size(44, 44);
			this.panelLogo.TabIndex					= 40;

            //---------------------------------------------------------------------------------
            // groupBoxScheduleJobs
            //---------------------------------------------------------------------------------
			this.groupBoxScheduleJobs.Anchor		= ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.groupBoxScheduleJobs.Controls.Add(this.toolBarStreamBackup);
			this.groupBoxScheduleJobs.Controls.Add(this.listViewScheduleJobs);
			this.groupBoxScheduleJobs.Location		= new System.Drawing.Point(8, 72);
			this.groupBoxScheduleJobs.Name			= "groupBoxScheduleJobs";
			this.groupBoxScheduleJobs.Size			= new System.Drawing.Size(810, 304);
			this.groupBoxScheduleJobs.TabIndex		= 41;
			this.groupBoxScheduleJobs.TabStop		= false;
			this.groupBoxScheduleJobs.Text			= "Schedule Jobs";
            // 
            // toolBarStreamBackup
            // 
            this.toolBarStreamBackup.BackColor = System.Drawing.Color.Silver;
            this.toolBarStreamBackup.Commands.AddRange(new Crownwood.DotNetMagic.Controls.Command.CommandBase[] {
            this.btnAdd,
            this.btnEdit,
            this.btnDelete,
            this.btnStop});
            this.toolBarStreamBackup.Dock = System.Windows.Forms.DockStyle.None;
            this.toolBarStreamBackup.Location = new System.Drawing.Point(8, 16);
            this.toolBarStreamBackup.Name = "toolBarStreamBackup";
            this.toolBarStreamBackup.Size = new System.Drawing.Size(779, 22);
            this.toolBarStreamBackup.Style = Crownwood.DotNetMagic.Common.VisualStyle.IDE2005;
            this.toolBarStreamBackup.TabIndex = 110;
            // 
            // btnAdd
            // 
            this.btnAdd.Tag = null;
            this.btnAdd.Text = "AddSession";
            this.btnAdd.Click += new System.EventHandler(this.buttonAdd_Click);
            // 
            // btnEdit
            // 
            this.btnEdit.Tag = null;
            this.btnEdit.Text = "EditSession";
            this.btnEdit.Click += new System.EventHandler(this.buttonEdit_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.Tag = null;
            this.btnDelete.Text = "DeleteSession";
            this.btnDelete.Click += new System.EventHandler(this.buttonDelete_Click);
            // 
            // btnStop
            // 
            this.btnStop.Tag = null;
            this.btnStop.Text = "StopSession";
            this.btnStop.Click += new System.EventHandler(this.buttonStop_Click);
            // 
            // listViewScheduleJobs
            // 
			this.listViewScheduleJobs.AllowColumnReorder	= true;
			this.listViewScheduleJobs.Anchor		= ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.listViewScheduleJobs.BorderStyle	= System.Windows.Forms.BorderStyle.FixedSingle;
			this.listViewScheduleJobs.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																									this.columnHeaderName,
																									this.columnHeaderType,
																									this.columnHeaderSchedule,
																									this.columnHeaderStatus,
																									this.columnHeaderLastRun});
			this.listViewScheduleJobs.Controls.Add(this.listViewExtendedEditor.TextBox);
			this.listViewScheduleJobs.Controls.Add(this.listViewExtendedEditor.Button);
			this.listViewScheduleJobs.Font			= new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.listViewScheduleJobs.FullRowSelect	= true;
			this.listViewScheduleJobs.HeaderStyle	= System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.listViewScheduleJobs.HideSelection	= false;
			this.listViewScheduleJobs.Location		= new System.Drawing.Point(8, 48);
			this.listViewScheduleJobs.MultiSelect	= false;
			this.listViewScheduleJobs.Name			= "listViewScheduleJobs";
			this.listViewScheduleJobs.Size			= new System.Drawing.Size(794, 240);
			this.listViewScheduleJobs.TabIndex		= 58;
			this.listViewScheduleJobs.TabStop		= false;
			this.listViewScheduleJobs.View			= System.Windows.Forms.View.Details;
			this.columnHeaderName.Text				= "Name";
			this.columnHeaderName.Width				= 160;
			this.columnHeaderType.Text				= "Type";
			this.columnHeaderType.Width				= 70;
			this.columnHeaderSchedule.Text			= "Schedule";
			this.columnHeaderSchedule.Width			= 280;
			this.columnHeaderStatus.Text			= "Status";
			this.columnHeaderStatus.Width			= 104;
			this.columnHeaderLastRun.Text			= "Last Run";
			this.columnHeaderLastRun.Width			= 180;

            //---------------------------------------------------------------------------------
            // listViewExtendedEditor
            //---------------------------------------------------------------------------------
			this.listViewExtendedEditor.Button.FlatStyle			= System.Windows.Forms.FlatStyle.System;
			this.listViewExtendedEditor.Button.Location				= new System.Drawing.Point(116, 17);
			this.listViewExtendedEditor.Button.Name					= "button";
			this.listViewExtendedEditor.Button.Size					= new System.Drawing.Size(30, 23);
			this.listViewExtendedEditor.Button.TabIndex				= 0;
			this.listViewExtendedEditor.Button.Text					= "...";
			this.listViewExtendedEditor.Button.Visible				= false;
			this.listViewExtendedEditor.ColumnSettings.AddRange(new GraphicControls.Controls.Misc.ColumnSetting[] {
																													   this.columnSettingName,
																													   this.columnSettingType,
																													   this.columnSettingSchedule,
																													   this.columnSettingStatus,
																													   this.columnSettingLastRun});
			this.listViewExtendedEditor.EditableCursor				= System.Windows.Forms.Cursors.Hand;
			this.listViewExtendedEditor.ListView					= this.listViewScheduleJobs;
			this.listViewExtendedEditor.SelectedCursor				= System.Windows.Forms.Cursors.IBeam;
			this.listViewExtendedEditor.TextBox.BorderStyle			= System.Windows.Forms.BorderStyle.FixedSingle;
			this.listViewExtendedEditor.TextBox.Flags				= 0;
			this.listViewExtendedEditor.TextBox.InvalidChars		= new char[] {'%', '*', '"', '+', '?', '>', '<', '`', '|', '/'};
			this.listViewExtendedEditor.TextBox.Location			= new System.Drawing.Point(17, 17);
			this.listViewExtendedEditor.TextBox.MaxLength			= 64;
			this.listViewExtendedEditor.TextBox.Name				= "textBox";
			this.listViewExtendedEditor.TextBox.TabIndex			= 0;
			this.listViewExtendedEditor.TextBox.Visible				= false;
			this.listViewExtendedEditor.ModifiedChanged				+= new GraphicControls.Controls.Misc.ListViewExtendedEditor.ModifiedChangedEventHandler(this.listViewExtendedEditor_ModifiedChanged);

            //---------------------------------------------------------------------------------
            // columnSettingType
            //---------------------------------------------------------------------------------
			this.columnSettingType.IsEditable						= false;

            //---------------------------------------------------------------------------------
            // columnSettingSchedule
            //---------------------------------------------------------------------------------
			this.columnSettingSchedule.IsEditable					= false;

            //---------------------------------------------------------------------------------
            // columnSettingStatus
            //---------------------------------------------------------------------------------
			this.columnSettingStatus.IsEditable						= false;

            //---------------------------------------------------------------------------------
            // columnSettingLastRun
            //---------------------------------------------------------------------------------
			this.columnSettingLastRun.IsEditable					= false;

            //---------------------------------------------------------------------------------
            // buttonClose
            //---------------------------------------------------------------------------------
            this.buttonClose.EnableText = false;
			this.buttonClose.AllowToggleWhenEnableFalse	= false;
			this.buttonClose.Anchor						= ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
			this.buttonClose.BackColor					= System.Drawing.Color.Transparent;
			this.buttonClose.DisplayButtonText			= "";
			this.buttonClose.DisplayTextColor			= System.Drawing.Color.WhiteSmoke;
			this.buttonClose.DragAndDrop				= false;
			this.buttonClose.ForeColor					= System.Drawing.Color.Transparent;
			this.buttonClose.Location					= new System.Drawing.Point(730, 384);
			this.buttonClose.Name						= "buttonClose";
			this.buttonClose.NormalImage				= ((System.Drawing.Image)(resources.GetObject("buttonClose.NormalImage")));
			this.buttonClose.Size						= new System.Drawing.Size(78, 25);
			this.buttonClose.SizeOfFont					= 15;
			this.buttonClose.TabIndex					= 57;
			this.buttonClose.TextAlignment				= System.Drawing.StringAlignment.Center;
			this.buttonClose.TransparencyEnabled		= false;
			this.buttonClose.TransparentPoint			= new System.Drawing.Point(1, 1);
			this.buttonClose.UseAlphaChannel			= false;
			this.buttonClose.Click						+= new System.EventHandler(this.buttonClose_Click);

            //---------------------------------------------------------------------------------
            // buttonScheduleBackupHelp
            //---------------------------------------------------------------------------------
            this.buttonScheduleBackupHelp.EnableText = false;
            this.buttonScheduleBackupHelp.AllowToggleWhenEnableFalse = false;
            this.buttonScheduleBackupHelp.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
            this.buttonScheduleBackupHelp.BackColor = System.Drawing.Color.Transparent;
            this.buttonScheduleBackupHelp.DisplayButtonText = "";
            this.buttonScheduleBackupHelp.DisplayTextColor = System.Drawing.Color.WhiteSmoke;
            this.buttonScheduleBackupHelp.DragAndDrop = false;
            this.buttonScheduleBackupHelp.ForeColor = System.Drawing.Color.Transparent;
            this.buttonScheduleBackupHelp.Location = new System.Drawing.Point(440, 384);
            this.buttonScheduleBackupHelp.Name = "buttonScheduleBackupHelp";
            this.buttonScheduleBackupHelp.NormalImage = ((System.Drawing.Image)(resources.GetObject("buttonScheduleBackupHelp.NormalImage")));
            this.buttonScheduleBackupHelp.Size = new System.Drawing.Size(78, 25);
            this.buttonScheduleBackupHelp.SizeOfFont = 15;
            this.buttonScheduleBackupHelp.TabIndex = 57;
            this.buttonScheduleBackupHelp.TextAlignment = System.Drawing.StringAlignment.Center;
            this.buttonScheduleBackupHelp.TransparencyEnabled = false;
            this.buttonScheduleBackupHelp.TransparentPoint = new System.Drawing.Point(1, 1);
            this.buttonScheduleBackupHelp.UseAlphaChannel = false;
            this.buttonScheduleBackupHelp.Click += new System.EventHandler(this.buttonScheduleBackupHelp_Click);

            //---------------------------------------------------------------------------------
            // buttonScheduleBackupOSK
            //---------------------------------------------------------------------------------
            this.buttonScheduleBackupOSK.EnableText = false;
            this.buttonScheduleBackupOSK.AllowToggleWhenEnableFalse = false;
            this.buttonScheduleBackupOSK.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
            this.buttonScheduleBackupOSK.BackColor = System.Drawing.Color.Transparent;
            this.buttonScheduleBackupOSK.DisplayButtonText = "";
            this.buttonScheduleBackupOSK.DisplayTextColor = System.Drawing.Color.WhiteSmoke;
            this.buttonScheduleBackupOSK.DragAndDrop = false;
            this.buttonScheduleBackupOSK.ForeColor = System.Drawing.Color.Transparent;
            this.buttonScheduleBackupOSK.Location = new System.Drawing.Point(536, 384);
            this.buttonScheduleBackupOSK.Name = "buttonScheduleBackupOSK";
            this.buttonScheduleBackupOSK.NormalImage = ((System.Drawing.Image)(resources.GetObject("buttonScheduleBackupOSK.NormalImage")));
            this.buttonScheduleBackupOSK.Size = new System.Drawing.Size(78, 25);
            this.buttonScheduleBackupOSK.SizeOfFont = 15;
            this.buttonScheduleBackupOSK.TabIndex = 58;
            this.buttonScheduleBackupOSK.TextAlignment = System.Drawing.StringAlignment.Center;
            this.buttonScheduleBackupOSK.TransparencyEnabled = false;
            this.buttonScheduleBackupOSK.TransparentPoint = new System.Drawing.Point(1, 1);
            this.buttonScheduleBackupOSK.UseAlphaChannel = false;
            this.buttonScheduleBackupOSK.Click += new System.EventHandler(this.buttonScheduleBackupOSK_Click);

            //---------------------------------------------------------------------------------
            // buttonSave
            //---------------------------------------------------------------------------------
            this.buttonSave.EnableText = false;
            this.buttonSave.AllowToggleWhenEnableFalse = false;
            this.buttonSave.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
            this.buttonSave.BackColor = System.Drawing.Color.Transparent;
            this.buttonSave.DisplayButtonText = "";
            this.buttonSave.DisplayTextColor = System.Drawing.Color.WhiteSmoke;
            this.buttonSave.DragAndDrop = false;
            this.buttonSave.ForeColor = System.Drawing.Color.Transparent;
            this.buttonSave.Location = new System.Drawing.Point(632, 384);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.NormalImage = ((System.Drawing.Image)(resources.GetObject("buttonSave.NormalImage")));
            this.buttonSave.Size = new System.Drawing.Size(95, 24);
            this.buttonSave.SizeOfFont = 15;
            this.buttonSave.TabIndex = 57;
            this.buttonSave.TextAlignment = System.Drawing.StringAlignment.Center;
            this.buttonSave.TransparencyEnabled = false;
            this.buttonSave.TransparentPoint = new System.Drawing.Point(1, 1);
            this.buttonSave.UseAlphaChannel = false;
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);

            //---------------------------------------------------------------------------------
            // ScheduleBackupForm
            //---------------------------------------------------------------------------------
			this.AutoScaleBaseSize					= new System.Drawing.Size(5, 13);
			this.BackColor							= System.Drawing.SystemColors.Control;
			this.ClientSize							= new System.Drawing.Size(826, 440);
			this.ControlBox							= false;
            this.Controls.Add(this.buttonScheduleBackupOSK);
			this.Controls.Add(this.groupBoxScheduleJobs);
			this.Controls.Add(this.panelLogo);
			this.Controls.Add(this.labelScheduleBackup);
			this.Controls.Add(this.buttonClose);
			this.Controls.Add(this.buttonScheduleBackupHelp);
            this.Controls.Add(this.buttonSave);
			this.FormBorderStyle					= System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon								= ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox						= false;
			this.MinimizeBox						= false;
			this.Name								= "ScheduleBackupForm";
			this.ShowInTaskbar						= false;
			this.StartPosition						= System.Windows.Forms.FormStartPosition.Manual;
			this.Text								= "Schedule Backup";
			this.Load								+= new System.EventHandler(this.ScheduleBackup_Load);
			this.groupBoxScheduleJobs.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.toolBarStreamBackup)).EndInit();
			this.ResumeLayout(false);
        }
		#endregion

        /// <summary>
        /// CurrentUICulture property.
        /// </summary>
        [
        System.ComponentModel.Browsable(false)
        ]
        public System.Globalization.CultureInfo CurrentUICulture
        {
            // Returns the culture last applied through the setter, the invariant culture by
            // default.
            get
            {
                return cultureInfo;
            }
            set
            {
                // Case-sensitive name comparison; setting a culture whose name equals the current
                // one leaves everything untouched and skips the resource reload.
                if ( String.Compare( cultureInfo.Name, value.Name, false, System.Globalization.CultureInfo.InvariantCulture) == 0 )
                    return;
                else
                {
                    // The field is assigned before the reload because ApplyCurrentUICulture reads
                    // CurrentUICulture for every lookup.
                    cultureInfo = value;
                    ApplyCurrentUICulture();
                }
            }
        }

        /// <summary>
        /// Date format passed to each new dialog; SetClockDisplayFormat also sets it and refreshes
        /// the rows.
        /// </summary>
        public string DateFormat
        {
            get
            {
                return strDateFormat;
            }
            set
            {
                strDateFormat = value;
            }
        }

        /// <summary>
        /// Time format passed to each new dialog; SetClockDisplayFormat also sets it and refreshes
        /// the rows.
        /// </summary>
        public string TimeFormat
        {
            get
            {
                return strTimeFormat;
            }
            set
            {
                strTimeFormat = value;
            }
        }

        /// <summary>
        /// Channel count copied into each ScheduleJobDialog when it is created.
        /// </summary>
        public int NumberOfChannels
        {
            get
            {
                return numberOfChannels;
            }
            set
            {
                numberOfChannels = value;
            }
        }

        /// <summary>
        /// Value copied into each ScheduleJobDialog when it is created.
        /// </summary>
        public ulong SearchEnableChannels
        {
            get
            {
                return searchEnableChannel;
            }
            set
            {
                searchEnableChannel = value;
            }
        }

        /// <summary>
        /// Scans every row and returns true on the first session whose status is ACTIVE; an empty
        /// list gives false. The foreach cast assumes every row is a
        /// ScheduleDumpSessionListViewItem.
        /// </summary>
        public bool hasRunningSession
        {
            get
            {
                foreach(ScheduleDumpSessionListViewItem item in listViewScheduleJobs.Items)
                {
                    if(item.DumpSession.SessionStatus == DUMP_SESSION_STATUS.ACTIVE)
                            return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Reloads every image and localized string for CurrentUICulture and then refreshes the
        /// existing rows. The CurrentUICulture setter calls it on a culture change, and it can be
        /// called directly.
        /// </summary>
        public void ApplyCurrentUICulture()
        {
            // The logo and the four toolbar icons are loaded without a culture, so they look the
            // same in every language.
            this.panelLogo.BackgroundImage    = ResourceHelper.LoadBitmap( ResourcesInterface.Assembly, "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Backup.schedule_backup_logo.jpg");
            this.buttonClose.NormalImage      = ResourceHelper.LoadBitmap( resourceAssembly, this.graphicResourceFileName, "close_sub1.png", this.CurrentUICulture );
            this.buttonClose.OverImage        = ResourceHelper.LoadBitmap( resourceAssembly, this.graphicResourceFileName, "close_sub2.png", this.CurrentUICulture );
            this.buttonClose.PressedImage     = ResourceHelper.LoadBitmap( resourceAssembly, this.graphicResourceFileName, "close_sub3.png", this.CurrentUICulture );
            this.buttonClose.DisabledImage    = ResourceHelper.LoadBitmap( resourceAssembly, this.graphicResourceFileName, "close_sub4.png", this.CurrentUICulture );

            this.buttonScheduleBackupHelp.NormalImage   = ResourceHelper.LoadBitmap( resourceAssembly, this.graphicResourceFileName, "help1.png", this.CurrentUICulture );
            this.buttonScheduleBackupHelp.OverImage     = ResourceHelper.LoadBitmap( resourceAssembly, this.graphicResourceFileName, "help2.png", this.CurrentUICulture );
            this.buttonScheduleBackupHelp.PressedImage  = ResourceHelper.LoadBitmap( resourceAssembly, this.graphicResourceFileName, "help3.png", this.CurrentUICulture );
            this.buttonScheduleBackupHelp.DisabledImage = ResourceHelper.LoadBitmap( resourceAssembly, this.graphicResourceFileName, "help4.png", this.CurrentUICulture );

            // The keyboard button takes its images from the login window's resource set rather
            // than graphicResourceFileName.
            this.buttonScheduleBackupOSK.NormalImage = ResourceHelper.LoadBitmap(resourceAssembly, "Resources.Resources.Login_Window.LoginWindow", "OSKLogin1.png", this.CurrentUICulture);
            this.buttonScheduleBackupOSK.OverImage = ResourceHelper.LoadBitmap(resourceAssembly, "Resources.Resources.Login_Window.LoginWindow", "OSKLogin2.png", this.CurrentUICulture);
            this.buttonScheduleBackupOSK.PressedImage = ResourceHelper.LoadBitmap(resourceAssembly, "Resources.Resources.Login_Window.LoginWindow", "OSKLogin3.png", this.CurrentUICulture);
            this.buttonScheduleBackupOSK.DisabledImage = ResourceHelper.LoadBitmap(resourceAssembly, "Resources.Resources.Login_Window.LoginWindow", "OSKLogin4.png", this.CurrentUICulture);

            this.buttonSave.NormalImage = ResourceHelper.LoadBitmap(resourceAssembly, this.graphicResourceFileName, "save_small1.png", this.CurrentUICulture);
            this.buttonSave.OverImage = ResourceHelper.LoadBitmap(resourceAssembly, this.graphicResourceFileName, "save_small2.png", this.CurrentUICulture);
            this.buttonSave.PressedImage = ResourceHelper.LoadBitmap(resourceAssembly, this.graphicResourceFileName, "save_small3.png", this.CurrentUICulture);
            this.buttonSave.DisabledImage = ResourceHelper.LoadBitmap(resourceAssembly, this.graphicResourceFileName, "save_small4.png", this.CurrentUICulture);

            this.btnAdd.Image = ResourceHelper.LoadBitmap(resourceAssembly, "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Backup.backup_add1.jpg");
            this.btnEdit.Image = ResourceHelper.LoadBitmap(resourceAssembly, "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Backup.backup_edit1.jpg");
            this.btnDelete.Image = ResourceHelper.LoadBitmap(resourceAssembly, "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Backup.backup_delete1.jpg");
            this.btnStop.Image = ResourceHelper.LoadBitmap(resourceAssembly, "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Backup.backup_stop1.jpg");

            // Toolbar texts and tooltips use the same resource keys, so each tooltip repeats its
            // button's caption.
            this.btnAdd.Text = ResourceHelper.LoadString(resourceAssembly, this.stringResourceFileName, "buttonAdd", this.CurrentUICulture);
            this.btnEdit.Text = ResourceHelper.LoadString(resourceAssembly, this.stringResourceFileName, "buttonEdit", this.CurrentUICulture);
            this.btnDelete.Text = ResourceHelper.LoadString(resourceAssembly, this.stringResourceFileName, "buttonDelete", this.CurrentUICulture);
            this.btnStop.Text = ResourceHelper.LoadString(resourceAssembly, this.stringResourceFileName, "buttonStop", this.CurrentUICulture);

            this.btnAdd.Tooltip = ResourceHelper.LoadString(resourceAssembly, this.stringResourceFileName, "buttonAdd", this.CurrentUICulture);
            this.btnEdit.Tooltip = ResourceHelper.LoadString(resourceAssembly, this.stringResourceFileName, "buttonEdit", this.CurrentUICulture);
            this.btnDelete.Tooltip = ResourceHelper.LoadString(resourceAssembly, this.stringResourceFileName, "buttonDelete", this.CurrentUICulture);
            this.btnStop.Tooltip = ResourceHelper.LoadString(resourceAssembly, this.stringResourceFileName, "buttonStop", this.CurrentUICulture);

            // Chained assignment: the window caption and the heading label get the same localized
            // text.
            this.Text = this.labelScheduleBackup.Text = ResourceHelper.LoadString(resourceAssembly, this.stringResourceFileName, "labelScheduleBackup", this.CurrentUICulture);

            this.groupBoxScheduleJobs.Text = ResourceHelper.LoadString(resourceAssembly, this.stringResourceFileName, "groupScheduleJobs", this.CurrentUICulture);
            this.columnHeaderName.Text = ResourceHelper.LoadString(resourceAssembly, this.stringResourceFileName, "columnHeaderName", this.CurrentUICulture);
            this.columnHeaderType.Text = ResourceHelper.LoadString(resourceAssembly, this.stringResourceFileName, "columnHeaderType", this.CurrentUICulture);
            this.columnHeaderSchedule.Text = ResourceHelper.LoadString(resourceAssembly, this.stringResourceFileName, "columnHeaderSchedule", this.CurrentUICulture);
            this.columnHeaderStatus.Text = ResourceHelper.LoadString(resourceAssembly, this.stringResourceFileName, "columnHeaderStatus", this.CurrentUICulture);
            this.columnHeaderLastRun.Text = ResourceHelper.LoadString(resourceAssembly, this.stringResourceFileName, "columnHeaderLastRun", this.CurrentUICulture);

            // Messages used by the delete confirmation and by ShowMsgBox when an active or
            // finished job cannot be edited.
            this.strDeleteScheduleMsg = ResourceHelper.LoadString(resourceAssembly, this.stringResourceFileName, "msgDeleteScheduleMsg", this.CurrentUICulture);
            this.strDeleteScheduleTitle = ResourceHelper.LoadString(resourceAssembly, this.stringResourceFileName, "msgDeleteScheduleTitle", this.CurrentUICulture);
            this.strScheduleIsBackupingMsg = ResourceHelper.LoadString(resourceAssembly, this.stringResourceFileName, "msgScheduleIsBackupingMsg", this.CurrentUICulture);
            this.strScheduleIsFinishedMsg = ResourceHelper.LoadString(resourceAssembly, this.stringResourceFileName, "msgScheduleIsFinishedMsg", this.CurrentUICulture);
            this.strCannotEditScheduleMsgTitle = ResourceHelper.LoadString(resourceAssembly, this.stringResourceFileName, "msgCannotEditScheduleMsgTitle", this.CurrentUICulture);
            
            // Texts for the stop/cancel question and for the notice shown after a delete skips an
            // active session.
            this.strStopCancelSessionMsg = ResourceHelper.LoadString(resourceAssembly, this.stringResourceFileName, "msgStopOrCancelScheduleJob", this.CurrentUICulture);
            this.strStopCancelSessionTitle = ResourceHelper.LoadString(resourceAssembly, this.stringResourceFileName, "msgStopOrCancelScheduleJobTitle", this.CurrentUICulture);
            this.strScheduleNotDelMsg = ResourceHelper.LoadString(resourceAssembly, this.stringResourceFileName, "msgScheduleNotDelMsg", this.CurrentUICulture);
            this.strScheduleNotDelTitle = ResourceHelper.LoadString(resourceAssembly, this.stringResourceFileName, "msgScheduleNotDelTitle", this.CurrentUICulture);
            
            // Word fragments handed out by the GetString getters, which other code uses to build
            // schedule descriptions.
            this.strOfEvery      = ResourceHelper.LoadString(resourceAssembly, this.stringResourceFileName, "strOfEvery", this.CurrentUICulture);
            this.strWeeks        = ResourceHelper.LoadString(resourceAssembly, this.stringResourceFileName, "strWeeks", this.CurrentUICulture);
            this.strMonths       = ResourceHelper.LoadString(resourceAssembly, this.stringResourceFileName, "strMonths", this.CurrentUICulture);
            this.strYears        = ResourceHelper.LoadString(resourceAssembly, this.stringResourceFileName, "strYears", this.CurrentUICulture);
            this.strNA           = ResourceHelper.LoadString(resourceAssembly, this.stringResourceFileName, "strNA", this.CurrentUICulture);
            this.strOn           = ResourceHelper.LoadString(resourceAssembly, this.stringResourceFileName, "strOn", this.CurrentUICulture);
            this.strOf           = ResourceHelper.LoadString(resourceAssembly, this.stringResourceFileName, "strOf", this.CurrentUICulture);
            
            // Index order: 0 once, 1 daily, 2 weekly, 3 monthly. Readers of GetStringRotateTypes
            // depend on this order.
            this.strRotateTypes = new String[]
			{
                ResourceHelper.LoadString(resourceAssembly, this.stringResourceFileName, "comboBoxIntervalItemOnce", this.CurrentUICulture),
                ResourceHelper.LoadString(resourceAssembly, this.stringResourceFileName, "comboBoxIntervalItemDaily", this.CurrentUICulture),
                ResourceHelper.LoadString(resourceAssembly, this.stringResourceFileName, "comboBoxIntervalItemWeekly", this.CurrentUICulture),
                ResourceHelper.LoadString(resourceAssembly, this.stringResourceFileName, "comboBoxIntervalItemMonthly", this.CurrentUICulture)
			};

            // Entries come from the shared stringResourceSharedFileName set and are indexed by the
            // numbers in the trailing comments; GetStringSessionStatuses returns this array.
            this.strSessionStatuses = new String[]
			{
				ResourceHelper.LoadString(resourceAssembly, this.stringResourceSharedFileName, "strInitializing"  , this.CurrentUICulture),				    // 0
				ResourceHelper.LoadString(resourceAssembly, this.stringResourceSharedFileName, "strReady"         , this.CurrentUICulture),				    // 1
				ResourceHelper.LoadString(resourceAssembly, this.stringResourceSharedFileName, "strPending"       , this.CurrentUICulture),				    // 2
				ResourceHelper.LoadString(resourceAssembly, this.stringResourceSharedFileName, "strActive"        , this.CurrentUICulture),				    // 3
				ResourceHelper.LoadString(resourceAssembly, this.stringResourceSharedFileName, "strStopped"       , this.CurrentUICulture),				    // 4
				ResourceHelper.LoadString(resourceAssembly, this.stringResourceSharedFileName, "strCanceled"      , this.CurrentUICulture),				    // 5
				ResourceHelper.LoadString(resourceAssembly, this.stringResourceSharedFileName, "strFinished"      , this.CurrentUICulture),				    // 6
				ResourceHelper.LoadString(resourceAssembly, this.stringResourceSharedFileName, ""                 , this.CurrentUICulture)				    // 7
			};

            // Order starts at Sunday, so GetStringGlobalizedDays(0) is Sunday and index 6 is
            // Saturday.
            this.strGlobalizedDays = new String[]
			{
                ResourceHelper.LoadString(resourceAssembly, this.stringResourceFileName, "daySunday", this.CurrentUICulture),
                ResourceHelper.LoadString(resourceAssembly, this.stringResourceFileName, "dayMonday", this.CurrentUICulture),
                ResourceHelper.LoadString(resourceAssembly, this.stringResourceFileName, "dayTuesday", this.CurrentUICulture),
                ResourceHelper.LoadString(resourceAssembly, this.stringResourceFileName, "dayWednesday", this.CurrentUICulture),
                ResourceHelper.LoadString(resourceAssembly, this.stringResourceFileName, "dayThursday", this.CurrentUICulture),
                ResourceHelper.LoadString(resourceAssembly, this.stringResourceFileName, "dayFriday", this.CurrentUICulture),
                ResourceHelper.LoadString(resourceAssembly, this.stringResourceFileName, "daySaturday", this.CurrentUICulture)
			};
            
            // Order starts at January, so GetStringGlobalizedMonths(0) is January and index 11 is
            // December.
            this.strGlobalizedMonths = new String[]
			{
                ResourceHelper.LoadString(resourceAssembly, this.stringResourceFileName, "monthJanuary", this.CurrentUICulture),
                ResourceHelper.LoadString(resourceAssembly, this.stringResourceFileName, "monthFebruary", this.CurrentUICulture),
                ResourceHelper.LoadString(resourceAssembly, this.stringResourceFileName, "monthMarch", this.CurrentUICulture),
                ResourceHelper.LoadString(resourceAssembly, this.stringResourceFileName, "monthApril", this.CurrentUICulture),
                ResourceHelper.LoadString(resourceAssembly, this.stringResourceFileName, "monthMay", this.CurrentUICulture),
                ResourceHelper.LoadString(resourceAssembly, this.stringResourceFileName, "monthJune", this.CurrentUICulture),
                ResourceHelper.LoadString(resourceAssembly, this.stringResourceFileName, "monthJuly", this.CurrentUICulture),
                ResourceHelper.LoadString(resourceAssembly, this.stringResourceFileName, "monthAugust", this.CurrentUICulture),
                ResourceHelper.LoadString(resourceAssembly, this.stringResourceFileName, "monthSeptember", this.CurrentUICulture),
                ResourceHelper.LoadString(resourceAssembly, this.stringResourceFileName, "monthOctober", this.CurrentUICulture),
                ResourceHelper.LoadString(resourceAssembly, this.stringResourceFileName, "monthNovember", this.CurrentUICulture),
                ResourceHelper.LoadString(resourceAssembly, this.stringResourceFileName, "monthDecember", this.CurrentUICulture)
			};

            // Runs last, after every string above has been replaced, so existing rows refresh
            // under the new culture.
            foreach (ScheduleDumpSessionListViewItem scheduleDumpSessionListViewItem in this.listViewScheduleJobs.Items)
            {
                scheduleDumpSessionListViewItem.SetColumns();
            }
        }

        /// <summary>
        /// Applies new e-mail settings on the UI thread. Off that thread it passes a
        /// SendValueParams constructed from e to Invoke, which blocks until SetEmailSetting has
        /// run.
        /// </summary>
        public void SetEmailParam(GraphicControls.Controls.PELBETRO_Specific.EMail_Setup.EMailSetup.SendValueParams e)
        {
            if ( this.InvokeRequired )
            {
                if ( SetEmailSettingHandler != null )
                {
                    this.Invoke(SetEmailSettingHandler, new Object[] { this, new GraphicControls.Controls.PELBETRO_Specific.EMail_Setup.EMailSetup.SendValueParams(e) });
                }
            }
            else
            {
                this.SetEmailSetting(this, e);
            }
        }

        /// <summary>
        /// Runs on the UI thread and applies one host request to the codec list or the list view.
        /// Rows are matched by DumpSession.DisplayID, and an unmatched ID or an unhandled action
        /// changes nothing.
        /// </summary>
        private void SetScheduleBackup(object sender, ThreadScheduleBackupEventArgs e)
		{
			switch( e.Action ) 
			{
                case SCHEDULE_BACKUP_ACTION.ADD_CODEC:
                    // Each ADD_CODEC appends, so the host sends CLEAR_CODEC_LIST first if it wants
                    // to replace the list; duplicates are kept.
                    this.CodecList.Add(new CodecListItem(e.CodecName, e.FccHandler, e.SupportConfigure));
					break;

                case SCHEDULE_BACKUP_ACTION.CLEAR_CODEC_LIST:
                    this.CodecList.Clear();
					break;

                case SCHEDULE_BACKUP_ACTION.ADD_SCHEDULE_DUMP_SESSION:
					// A session whose DisplayID is already shown is ignored, so repeated host
					// reports do not create duplicate rows.
					bool found = false;
					foreach(ScheduleDumpSessionListViewItem item in listViewScheduleJobs.Items)
					{
						if(item.DumpSession.DisplayID == e.ScheduleDumpSession.DumpSession.DisplayID)
						{
							found = true;
							break;
						}
					}
					if(!found)
						listViewScheduleJobs.Items.Add(e.ScheduleDumpSession);
                    break;

                case SCHEDULE_BACKUP_ACTION.REMOVE_SCHEDULE_DUMP_SESSION:
					foreach(ScheduleDumpSessionListViewItem item in listViewScheduleJobs.Items)
					{
						if(item.DumpSession.DisplayID == e.ScheduleDumpSession.DumpSession.DisplayID)
						{
							// The break right after Remove ends the foreach before the enumerator
							// sees the changed collection.
							item.Remove();
							break;
						}
					}                    
                    break;

                case SCHEDULE_BACKUP_ACTION.UPDATE_SCHEDULE_DUMP_SESSION:
					foreach(ScheduleDumpSessionListViewItem item in listViewScheduleJobs.Items)
					{
						if(item.DumpSession.DisplayID == e.ScheduleDumpSession.DumpSession.DisplayID)
						{
							// Only the last execution time and the status are copied; the row
							// object already in the list is kept and the incoming item is not
							// inserted.
							item.LastExecutionTimeUTC = e.ScheduleDumpSession.LastExecutionTimeUTC;
							item.UpdateSessionStatus(e.ScheduleDumpSession.DumpSession.SessionStatus);
							break;
						}
					}
                    break;

                // Progress updates carry only a DisplayID and a value; the first row with that ID
                // receives it.
                case SCHEDULE_BACKUP_ACTION.UPDATE_SCHEDULE_DUMP_SESSION_PROGRESS:
                    foreach (ScheduleDumpSessionListViewItem item in listViewScheduleJobs.Items)
                    {
                        if(item.DumpSession.DisplayID == e.DisplayID)
                        {
                            item.UpdateSessionProgress(e.Progress);
                            break;
                        }
                    }
                    break;

                case SCHEDULE_BACKUP_ACTION.UPDATE_SCHEDULE_DUMP_SESSION_STATUS:
                    foreach (ScheduleDumpSessionListViewItem item in listViewScheduleJobs.Items)
                    {
                        if(item.DumpSession.DisplayID == e.DisplayID)
                        {

                            // The row status is updated before the indicator event, so a
                            // DumpIndicateChanged handler that reads the list sees the new status.
                            item.UpdateSessionStatus(e.Status);
                            // ACTIVE raises true, while FINISHED, CANCELED or STOPPED raise false.
                            // Any other status updates the row without raising the indicator.
                            if (e.Status == DUMP_SESSION_STATUS.ACTIVE)
                            {     
                                if (threadDumpIndicateEvent != null)                      
                                    threadDumpIndicateEvent(this, new ThreadDumpIndicateEventArgs(true));
                            }
                            else if ((e.Status == DUMP_SESSION_STATUS.FINISHED) || 
                                (e.Status == DUMP_SESSION_STATUS.CANCELED) || 
                                (e.Status == DUMP_SESSION_STATUS.STOPPED))
                            {									
                                if (threadDumpIndicateEvent != null)	
                                    threadDumpIndicateEvent(this, new ThreadDumpIndicateEventArgs(false));
                            }
                                                                            
                            break;
                        }
                    }
                    break;

                case SCHEDULE_BACKUP_ACTION.REMOVE_ALL_SCHEDULE_DUMP_SESSIONS:
                    // Clears only the rows; the codec list and the cached settings are kept.
                    this.listViewScheduleJobs.Items.Clear();
                    break;
			}
		}

        /// <summary>
        /// Adds one codec entry. The fcc handler and configure flag go into a CodecListItem, and
        /// the last argument is IntPtr.Zero.
        /// </summary>
        public void AddCodec(string _codecName, uint _fccHandler, bool _supportConfigure)
        {
            // Same pattern in every wrapper below: off the UI thread, Invoke runs
            // SetScheduleBackup synchronously on it; on the UI thread it is called directly.
            if ( this.InvokeRequired )
            {
                if ( setScheduleBackupDelegate != null )
                {
                    this.Invoke( setScheduleBackupDelegate, new Object[] { this, new ThreadScheduleBackupEventArgs( SCHEDULE_BACKUP_ACTION.ADD_CODEC, _codecName, _fccHandler, _supportConfigure, System.IntPtr.Zero ) } );
                }
            }
            else
            {
                this.SetScheduleBackup( this, new ThreadScheduleBackupEventArgs( SCHEDULE_BACKUP_ACTION.ADD_CODEC, _codecName, _fccHandler, _supportConfigure, System.IntPtr.Zero ) );
            }
        }
        
        /// <summary>
        /// Empties the codec list before the host sends a new set of ADD_CODEC entries.
        /// </summary>
        public void ClearCodecList()
        {
            if ( this.InvokeRequired )
            {
                if ( setScheduleBackupDelegate != null )
                {
                    this.Invoke( setScheduleBackupDelegate , new Object[] { this, new ThreadScheduleBackupEventArgs( SCHEDULE_BACKUP_ACTION.CLEAR_CODEC_LIST ) } );
                }
            }
            else
            {
                this.SetScheduleBackup( this, new ThreadScheduleBackupEventArgs( SCHEDULE_BACKUP_ACTION.CLEAR_CODEC_LIST ) );
            }
        }

		/// <summary>
		/// Adds a session row unless one with the same DisplayID is already listed.
		/// </summary>
		public void AddScheduleDumpSession(ScheduleDumpSessionListViewItem _scheduleDumpSession)
        {
            if ( this.InvokeRequired )
            {
                if ( setScheduleBackupDelegate != null )
                {
                    this.Invoke( setScheduleBackupDelegate , new Object[] { this, new ThreadScheduleBackupEventArgs( SCHEDULE_BACKUP_ACTION.ADD_SCHEDULE_DUMP_SESSION, _scheduleDumpSession) } );
                }
            }
            else
            {
                this.SetScheduleBackup( this, new ThreadScheduleBackupEventArgs( SCHEDULE_BACKUP_ACTION.ADD_SCHEDULE_DUMP_SESSION, _scheduleDumpSession ) );
            }
		}
        
        /// <summary>
        /// Removes the row whose DisplayID matches the given item; the given item itself need not
        /// be the row object.
        /// </summary>
        public void RemoveScheduleDumpSession(ScheduleDumpSessionListViewItem _scheduleDumpSession)
        {
            if ( this.InvokeRequired )
            {
                if ( setScheduleBackupDelegate != null )
                {
                    this.Invoke( setScheduleBackupDelegate , new Object[] { this, new ThreadScheduleBackupEventArgs( SCHEDULE_BACKUP_ACTION.REMOVE_SCHEDULE_DUMP_SESSION, _scheduleDumpSession ) } );
                }
            }
            else
            {
                this.SetScheduleBackup( this, new ThreadScheduleBackupEventArgs( SCHEDULE_BACKUP_ACTION.REMOVE_SCHEDULE_DUMP_SESSION, _scheduleDumpSession ) );
            }
		}

		/// <summary>
		/// Copies last execution time and status from the given item into the listed row with the
		/// same DisplayID.
		/// </summary>
		public void UpdateScheduleDumpSession(ScheduleDumpSessionListViewItem _scheduleDumpSession)
		{
            if ( this.InvokeRequired )
            {
                if ( setScheduleBackupDelegate != null )
                {
                    this.Invoke( setScheduleBackupDelegate , new Object[] { this, new ThreadScheduleBackupEventArgs( SCHEDULE_BACKUP_ACTION.UPDATE_SCHEDULE_DUMP_SESSION, _scheduleDumpSession ) } );
                }
            }
            else
            {
                this.SetScheduleBackup( this, new ThreadScheduleBackupEventArgs( SCHEDULE_BACKUP_ACTION.UPDATE_SCHEDULE_DUMP_SESSION, _scheduleDumpSession ) );
            }
		}

        /// <summary>
        /// Forwards a progress value for the session with the given DisplayID to its row's
        /// UpdateSessionProgress.
        /// </summary>
        public void UpdateSessionProgress(int _displayID, float _progress)
        {
            if ( this.InvokeRequired )
            {
                if ( setScheduleBackupDelegate != null )
                {
                    this.Invoke( setScheduleBackupDelegate , new Object[] { this, new ThreadScheduleBackupEventArgs( SCHEDULE_BACKUP_ACTION.UPDATE_SCHEDULE_DUMP_SESSION_PROGRESS, _displayID, _progress ) } );
                }
            }
            else
            {
                this.SetScheduleBackup( this, new ThreadScheduleBackupEventArgs( SCHEDULE_BACKUP_ACTION.UPDATE_SCHEDULE_DUMP_SESSION_PROGRESS, _displayID, _progress ) );
            }
        }

        /// <summary>
        /// Marks the session active and raises DumpIndicateChanged with true.
        /// </summary>
        public void ScheduleBackupStarted(int _displayID)
        {
            if ( this.InvokeRequired )
            {
                if ( setScheduleBackupDelegate != null )
                {
                    this.Invoke( setScheduleBackupDelegate , new Object[] { this, new ThreadScheduleBackupEventArgs( SCHEDULE_BACKUP_ACTION.UPDATE_SCHEDULE_DUMP_SESSION_STATUS, _displayID, DUMP_SESSION_STATUS.ACTIVE ) } );
                }
            }
            else
            {
                this.SetScheduleBackup( this, new ThreadScheduleBackupEventArgs( SCHEDULE_BACKUP_ACTION.UPDATE_SCHEDULE_DUMP_SESSION_STATUS, _displayID, DUMP_SESSION_STATUS.ACTIVE ) );
            }
        }
        
        /// <summary>
        /// Marks the session finished and raises DumpIndicateChanged with false.
        /// </summary>
        public void ScheduleBackupFinished(int _displayID)
        {
            if ( this.InvokeRequired )
            {
                if ( setScheduleBackupDelegate != null )
                {
                    this.Invoke( setScheduleBackupDelegate , new Object[] { this, new ThreadScheduleBackupEventArgs( SCHEDULE_BACKUP_ACTION.UPDATE_SCHEDULE_DUMP_SESSION_STATUS, _displayID, DUMP_SESSION_STATUS.FINISHED ) } );
                }
            }
            else
            {
                this.SetScheduleBackup( this, new ThreadScheduleBackupEventArgs( SCHEDULE_BACKUP_ACTION.UPDATE_SCHEDULE_DUMP_SESSION_STATUS, _displayID, DUMP_SESSION_STATUS.FINISHED ) );
            }
        }
        
        /// <summary>
        /// Empties the list view; used before the host resends its full set of sessions.
        /// </summary>
        public void RemoveAllScheduleDumpSessions()
        {
            if ( this.InvokeRequired )
            {
                if ( setScheduleBackupDelegate != null )
                {
                    this.Invoke( setScheduleBackupDelegate , new Object[] { this, new ThreadScheduleBackupEventArgs( SCHEDULE_BACKUP_ACTION.REMOVE_ALL_SCHEDULE_DUMP_SESSIONS ) } );
                }
            }
            else
            {
                this.SetScheduleBackup( this, new ThreadScheduleBackupEventArgs( SCHEDULE_BACKUP_ACTION.REMOVE_ALL_SCHEDULE_DUMP_SESSIONS ) );
            }
        }

        /// <summary>
        /// Stores the caller's list object itself, so later changes the caller makes to that list
        /// show up in dialogs opened afterwards.
        /// </summary>
        private void OnSetEnabledChannelHandler(object sender, ArrayList _vctEnabledChannel)
        {
            this.vctEnabledChannel = _vctEnabledChannel;
        }

        /// <summary>
        /// Sets the enabled-channel list on the UI thread, blocking a calling worker thread through
        /// Invoke until it is stored.
        /// </summary>
        public void RequestSetEnabledChannels(ArrayList _vctEnabledChannel)
        {
            if ( this.InvokeRequired )
            {
                if ( SetEnabledChannelHandler != null )
                {
                    this.Invoke(SetEnabledChannelHandler, new Object[] { this, _vctEnabledChannel });
                }
            }
            else
            {
                this.OnSetEnabledChannelHandler(this, _vctEnabledChannel);
            }
        }

        /// <summary>
        /// Returns the internal array itself; a caller that writes into it changes what every later
        /// caller sees.
        /// </summary>
        public string[] GetStringRotateTypes()
        {
            return this.strRotateTypes;
        }

        public string[] GetStringSessionStatuses()
        {
            return this.strSessionStatuses;
        }

        public string GetStringOfEvery()
        {
            return this.strOfEvery;
        }

        public string GetStringWeeks()
        {
            return this.strWeeks;
        }

        public string GetStringMonths()
        {
            return this.strMonths;
        }

        public string GetStringYears()
        {
            return this.strYears;
        }

        public string GetStringNA()
        {
            return this.strNA;
        }

        public string GetStringOn()
        {
            return this.strOn;
        }

        public string GetStringOf()
        {
            return this.strOf;
        }

        /// <summary>
        /// Gives 7 after ApplyCurrentUICulture, and also before it because of the constructor's
        /// placeholder array.
        /// </summary>
        public int GetNumberOfGlobalizedDays()
		{
			return this.strGlobalizedDays.Length;
		}

		public int GetNumberOfGlobalizedMonths()
		{
			return this.strGlobalizedMonths.Length;
		}

		/// <summary>
		/// Index 0 is Sunday; any index outside 0 to 6 throws IndexOutOfRangeException.
		/// </summary>
		public string GetStringGlobalizedDays(int nDay)
		{
			return this.strGlobalizedDays[nDay];
		}
		
		/// <summary>
		/// Index 0 is January; any index outside 0 to 11 throws IndexOutOfRangeException.
		/// </summary>
		public string GetStringGlobalizedMonths(int nMonth)
		{
			return this.strGlobalizedMonths[nMonth];
		}

        /// <summary>
        /// Closes an open add or edit dialog first and then hides this form; nothing is disposed
        /// here.
        /// </summary>
        public void CloseAll()
        {
            if (this.scheduleJobDialog != null && 
                this.scheduleJobDialog.Visible == true)
            {
                this.scheduleJobDialog.CloseAll();
            }
            this.Hide();
        }

        /// <summary>
        /// Returns the DumpSession of the first row whose DisplayID matches, or null when no row
        /// has that ID.
        /// </summary>
        public DumpSessionListViewItem GetDumpSessionItem(int _displayID)
        {
			foreach(ScheduleDumpSessionListViewItem item in listViewScheduleJobs.Items)
			{
				if(item.DumpSession.DisplayID == _displayID)
					return item.DumpSession;
			}
            return null;
        }

        /// <summary>
        /// Stores both formats before the loop, so each row's ResetDateTime runs after the new
        /// values are in place.
        /// </summary>
        public void SetClockDisplayFormat(string _dateFormat, string _timeFormat)
        {
            this.DateFormat = _dateFormat;
            this.TimeFormat = _timeFormat;
            
            foreach (ScheduleDumpSessionListViewItem item in listViewScheduleJobs.Items)
            {
                item.ResetDateTime();
            }
        }

        /// <summary>
        /// Clears and refills the cached channel names with the entries of arrNames, so repeated
        /// calls replace rather than append; later changes to arrNames itself are not seen.
        /// </summary>
        public void GetChannelNames(System.Collections.ArrayList arrNames)
        {
            this.channelNames.Clear();
            foreach (Object obj in arrNames)
            {
                this.channelNames.Add(obj);
            }
        }

        /// <summary>
        /// Tells the user why a job cannot be changed: one message for ACTIVE and another for
        /// FINISHED; any other status shows nothing.
        /// </summary>
        private void ShowMsgBox(DUMP_SESSION_STATUS _status)
        {
            switch (_status)
            {
                case DUMP_SESSION_STATUS.ACTIVE:
                    MessageBox.Show(this, strScheduleIsBackupingMsg, strCannotEditScheduleMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    break;
                case DUMP_SESSION_STATUS.FINISHED:
                    MessageBox.Show(this, strScheduleIsFinishedMsg, strCannotEditScheduleMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    break;
            }
        }

        /// <summary>
        /// Stores the new settings, then points every e-mail export row that is not currently
        /// active at the configured address.
        /// </summary>
        private void SetEmailSetting(object sender, GraphicControls.Controls.PELBETRO_Specific.EMail_Setup.EMailSetup.SendValueParams e)
        {
            this.emailParam = new GraphicControls.Controls.PELBETRO_Specific.EMail_Setup.EMailSetup.SendValueParams(e);

            String sendTo_EmailAddress = String.Empty;
            // With e-mail disabled the address stays empty, so the e-mail rows get an empty
            // destination name.
            if (this.emailParam.enableEmail)
            {
                sendTo_EmailAddress = this.emailParam.sendTo_EmailAddress;
            }

            foreach (ScheduleDumpSessionListViewItem item in listViewScheduleJobs.Items)
            {
                // Active sessions keep their current destination so a running export is not
                // redirected.
                if ( (item.DumpSession.ExportDestination == EXPORT_DESTINATION.E_MAIL) 
                    && (item.DumpSession.SessionStatus != DUMP_SESSION_STATUS.ACTIVE) )
                {
                    item.DumpSession.DestinationName = sendTo_EmailAddress;
                }
            }
        }

        /// <summary>
        /// Raises ScheduleBackupHelp when someone has subscribed; with no subscriber the click does
        /// nothing.
        /// </summary>
        private void buttonScheduleBackupHelp_Click(object sender, System.EventArgs e)
        {
            if ( threadScheduleBackupHelp != null )
                threadScheduleBackupHelp();
        }

        /// <summary>
        /// Asks for the on-screen keyboard to be hidden before the form itself is hidden.
        /// </summary>
        private void buttonClose_Click(object sender, System.EventArgs e)
        {
            if (this.OnScheduleBackupFormRequestDisplayOSK != null)
            {
                this.OnScheduleBackupFormRequestDisplayOSK(this, false);
            }
            this.Hide();
        }

        /// <summary>
        /// Builds and configures a fresh ScheduleJobDialog, shows it modally and, on OK, gives the
        /// new job a DisplayID and name, lists it and reports it to the host.
        /// </summary>
        private void buttonAdd_Click(object sender, System.EventArgs e)
		{
            this.scheduleJobDialog						= new ScheduleJobDialog(this);
            this.scheduleJobDialog.SearchEnableChannels = this.SearchEnableChannels;
			this.scheduleJobDialog.GetChannelNames(this.channelNames);
            this.scheduleJobDialog.ApplyCurrentUICulture();
            // The dialog's e-mail address comes from the cached settings only while e-mail is
            // enabled, and is empty otherwise.
            if (this.emailParam.enableEmail)
            {
                this.scheduleJobDialog.dumpExportDestination.EmailSendToAddress = this.emailParam.sendTo_EmailAddress;
            }
            else
            {
                this.scheduleJobDialog.dumpExportDestination.EmailSendToAddress = String.Empty;
            }
            this.scheduleJobDialog.NumberOfChannels		= this.NumberOfChannels;
            this.scheduleJobDialog.SetEnabledChannel(this.vctEnabledChannel);
            this.scheduleJobDialog.BackColor			= this.BackColor;
			// While the dialog is open, every ScheduleJobChanged it raises is passed on to
			// ScheduleBackupChanged by scheduleJobDialog_ScheduleJobChanged.
			this.scheduleJobDialog.ScheduleJobChanged	+= new ThreadScheduleBackupEventDelegate(scheduleJobDialog_ScheduleJobChanged);
            this.scheduleJobDialog.CurrentUICulture		= this.CurrentUICulture;
            this.scheduleJobDialog.DateFormat			= this.DateFormat;
            this.scheduleJobDialog.TimeFormat			= this.TimeFormat;
			// The dialog gets the live CodecList, so it reflects any codecs the host added before
			// this click.
			this.scheduleJobDialog.SetCodecList(this.CodecList);

            // Announced before ShowDialog because ShowDialog blocks until the dialog closes.
            if (OnSubWindowCreated != null)
            {
                OnSubWindowCreated(this, this.scheduleJobDialog.Text, DIALOG_TYPE.TYPE_YESNO);
            }

			this.scheduleJobDialog.ShowDialog(this);
			// Only OK adds a job; any other result leaves the list and the host untouched.
			if( this.scheduleJobDialog.DialogResult == DialogResult.OK )
			{
                // Compute display ID
                if (listViewScheduleJobs.Items.Count > 0)
                {
                    // The new ID is one more than the ID of the last row in the list. Example: if
                    // the last row has DisplayID 65537, the new job gets 65538 and the name
                    // "Scheduled Job #4", since 65538 - 65535 + 1 = 4.
                    ScheduleDumpSessionListViewItem item = (ScheduleDumpSessionListViewItem)listViewScheduleJobs.Items[listViewScheduleJobs.Items.Count - 1];
                    int displayID = item.DumpSession.DisplayID + 1;

                    this.scheduleJobDialog.ScheduleDumpSessionNew.DumpSession.DisplayID = displayID;
                    this.scheduleJobDialog.ScheduleDumpSessionNew.Description = String.Concat("Scheduled Job #", (displayID - 65535 + 1).ToString());
                }
                else
                {
                    // With an empty list, numbering starts at 65535, which gives "Scheduled Job
                    // #1" under the same formula.
                    this.scheduleJobDialog.ScheduleDumpSessionNew.DumpSession.DisplayID = 65535;
                    this.scheduleJobDialog.ScheduleDumpSessionNew.Description = "Scheduled Job #1";
                }
                // The row is added locally before the host hears about it, so a handler that looks
                // the job up finds it already listed.
                this.listViewScheduleJobs.Items.Add(this.scheduleJobDialog.ScheduleDumpSessionNew);

				if( this.threadScheduleBackupEvent != null )	
				{
					this.threadScheduleBackupEvent( this, new ThreadScheduleBackupEventArgs( SCHEDULE_BACKUP_ACTION.ADD_SCHEDULE_DUMP_SESSION, scheduleJobDialog.ScheduleDumpSessionNew ) );
				}
			}

			// Unsubscribing with a new delegate instance works because delegate equality compares
			// target and method; it runs whatever the dialog result was.
			this.scheduleJobDialog.ScheduleJobChanged	-= new ThreadScheduleBackupEventDelegate(scheduleJobDialog_ScheduleJobChanged);
			this.scheduleJobDialog.Dispose();
		}

		/// <summary>
		/// Edits the single selected job in a fresh dialog. On OK the change is reported to the
		/// host, unless the job is active or finished.
		/// </summary>
		private void buttonEdit_Click(object sender, System.EventArgs e)
		{
			// With zero or several rows selected the click does nothing; MultiSelect is false, so
			// only zero or one is possible in practice.
			if(listViewScheduleJobs.SelectedItems.Count != 1)
				return;
            this.scheduleJobDialog						= new ScheduleJobDialog(this);
            this.scheduleJobDialog.SearchEnableChannels = this.SearchEnableChannels;
			this.scheduleJobDialog.GetChannelNames(this.channelNames);
            this.scheduleJobDialog.ApplyCurrentUICulture();
            if (this.emailParam.enableEmail)
            {
                this.scheduleJobDialog.dumpExportDestination.EmailSendToAddress = this.emailParam.sendTo_EmailAddress;
            }
            else
            {
                this.scheduleJobDialog.dumpExportDestination.EmailSendToAddress = String.Empty;
            }
            this.scheduleJobDialog.NumberOfChannels		= this.NumberOfChannels;
            this.scheduleJobDialog.SetEnabledChannel(this.vctEnabledChannel);
            this.scheduleJobDialog.BackColor = this.BackColor;
			this.scheduleJobDialog.ScheduleJobChanged	+= new ThreadScheduleBackupEventDelegate(scheduleJobDialog_ScheduleJobChanged);
            this.scheduleJobDialog.CurrentUICulture		= this.CurrentUICulture;
            this.scheduleJobDialog.DateFormat			= this.DateFormat;
            this.scheduleJobDialog.TimeFormat			= this.TimeFormat;
			this.scheduleJobDialog.SetCodecList(this.CodecList);
			// The selected row is handed to the dialog as the item being edited.
			this.scheduleJobDialog.ScheduleDumpSessionEdit = (ScheduleDumpSessionListViewItem)listViewScheduleJobs.SelectedItems[0];

			if(scheduleJobDialog.ShowDialog(this) == DialogResult.OK)
			{
                ScheduleDumpSessionListViewItem item = (ScheduleDumpSessionListViewItem)listViewScheduleJobs.SelectedItems[0];
                // The status is checked after the dialog closes; an active or finished job gets an
                // explanation instead of an update request.
                if ((item.DumpSession.SessionStatus == DUMP_SESSION_STATUS.ACTIVE) ||
                    (item.DumpSession.SessionStatus == DUMP_SESSION_STATUS.FINISHED))
                {
                    ShowMsgBox(item.DumpSession.SessionStatus);
                }
                else
                {
                    // Any exception thrown by a ScheduleBackupChanged handler is swallowed here,
                    // so the dialog is still cleaned up below.
                    try
                    {
                        if (this.threadScheduleBackupEvent != null)
                        {
                            if (listViewScheduleJobs.SelectedItems.Count > 0)
                            {
                                this.threadScheduleBackupEvent(this, new ThreadScheduleBackupEventArgs(SCHEDULE_BACKUP_ACTION.UPDATE_SCHEDULE_DUMP_SESSION, (ScheduleDumpSessionListViewItem)listViewScheduleJobs.SelectedItems[0]));
                            }
                        }
                    }
                    catch
                    {
                    }
                }                
			}
			// Clears the edit reference and unsubscribes before disposing the dialog, on every
			// path including the no-selection-change case.
			scheduleJobDialog.ScheduleDumpSessionEdit = null;
			scheduleJobDialog.ScheduleJobChanged	-= new ThreadScheduleBackupEventDelegate(scheduleJobDialog_ScheduleJobChanged);
			scheduleJobDialog.Dispose();
		}

		/// <summary>
		/// Asks for confirmation for each selected job. Confirmed inactive jobs are reported to the
		/// host and then removed from the list, and confirmed active ones are kept and counted.
		/// </summary>
		private void buttonDelete_Click(object sender, System.EventArgs e)
		{
			DialogResult result;
			bool isDidNotDeleteAllSessions = false;
            string strMsg;
			// MultiSelect is false, so this loop sees at most one item.
			foreach(ScheduleDumpSessionListViewItem item in listViewScheduleJobs.SelectedItems)
			{
                strMsg = String.Format(strDeleteScheduleMsg, item.Description);
                // Button2 makes No the default, so pressing Enter does not delete.
                result = MessageBox.Show(this, strMsg, strDeleteScheduleTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2);			
				if(DialogResult.Yes == result)
				{
					// An active session is never removed here; the flag triggers one notice after
					// the loop.
					if(item.DumpSession.SessionStatus == DUMP_SESSION_STATUS.ACTIVE)
					{
						isDidNotDeleteAllSessions = true;
					}
					else
					{
                        // The host is told first, while the item is still in the list, and the row
                        // is removed afterwards.
                        if (this.threadScheduleBackupEvent != null)
                        {
                            this.threadScheduleBackupEvent(this, new ThreadScheduleBackupEventArgs(SCHEDULE_BACKUP_ACTION.REMOVE_SCHEDULE_DUMP_SESSION, item));
                        }
                        item.Remove();
					}
				}
			}
            // One summary notice, no matter how many active sessions were skipped.
            if (isDidNotDeleteAllSessions == true)
            {
                MessageBox.Show(this, strScheduleNotDelMsg, strScheduleNotDelTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
		}

        /// <summary>
        /// On the first Load with a subscriber, asks the host for codecs and sessions and scales
        /// the columns to the list width. Without a subscriber loadFirstTime stays true, so this is
        /// tried again on a later Load.
        /// </summary>
        private void ScheduleBackup_Load(object sender, System.EventArgs e)
        {
			if(this.threadScheduleBackupEvent != null && loadFirstTime == true)
			{
				// Codecs are requested before sessions; the host answers through AddCodec,
				// AddScheduleDumpSession and the other wrappers.
				this.threadScheduleBackupEvent(this, new ThreadScheduleBackupEventArgs( SCHEDULE_BACKUP_ACTION.REQUEST_CODEC_LIST ));
                this.threadScheduleBackupEvent(this, new ThreadScheduleBackupEventArgs(SCHEDULE_BACKUP_ACTION.REQUEST_SCHEDULE_DUMP_SESSION));

                // Widths are split in the ratio 160:70:300:84 out of 749, and Last Run takes what
                // remains. Example: width 794 gives 169, 74, 318 and 89, leaving 794 - 650 = 144
                // for Last Run.
                int width = this.listViewScheduleJobs.Size.Width;
                this.columnHeaderName.Width = (int)(width*160.0f/749.0f);
                this.columnHeaderType.Width = (int)(width*70.0f/749.0f);
                this.columnHeaderSchedule.Width = (int)(width*300.0f/749.0f);
                this.columnHeaderStatus.Width = (int)(width*84.0f/749.0f);
                // Last Run absorbs the rounding loss, so the five columns always add up to the
                // list width.
                this.columnHeaderLastRun.Width = width - (this.columnHeaderName.Width+this.columnHeaderType.Width+this.columnHeaderSchedule.Width+this.columnHeaderStatus.Width);

				loadFirstTime = false;
			}
		}

        /// <summary>
        /// Passes each dialog change on to ScheduleBackupChanged with this form as sender, so
        /// subscribers see a single source.
        /// </summary>
        private void scheduleJobDialog_ScheduleJobChanged(object sender, ThreadScheduleBackupEventArgs e)
        {
			if(this.threadScheduleBackupEvent != null)
			{
				this.threadScheduleBackupEvent(this, e);
			}
        }
            
        /// <summary>
        /// Handles an in-place edit; only column 0, the job name, is handled, since the other
        /// column settings are not editable.
        /// </summary>
        private void listViewExtendedEditor_ModifiedChanged(object sender, GraphicControls.Controls.Misc.ListViewExtendedEditor.ModifiedChangedEventArgs e)
        {
			// The trimmed text is used only to detect a blank name.
			string text = e.Text.Trim();

			if(e.ColIndex == 0) // Name
			{
				ScheduleDumpSessionListViewItem item = (ScheduleDumpSessionListViewItem)this.listViewScheduleJobs.Items[e.RowIndex];
                // A blank name writes the old description back into the cell and changes nothing
                // else.
                if (text == "")
                {
                    listViewExtendedEditor.SetFieldData(item.Description, e.RowIndex, e.ColIndex);
                    return;
                }
                else if ((item.DumpSession.SessionStatus == DUMP_SESSION_STATUS.ACTIVE) ||
                        (item.DumpSession.SessionStatus == DUMP_SESSION_STATUS.FINISHED))
                {
                    listViewExtendedEditor.SetFieldData(item.Description, e.RowIndex, e.ColIndex);
                    ShowMsgBox(item.DumpSession.SessionStatus);
                    return;
                }
                
                // The untrimmed text is stored, so leading or trailing spaces the user typed are
                // kept in the name.
                item.Description = e.Text;
                
				if(this.threadScheduleBackupEvent != null)
				{
					this.threadScheduleBackupEvent(this, new ThreadScheduleBackupEventArgs( SCHEDULE_BACKUP_ACTION.UPDATE_SCHEDULE_DUMP_SESSION, item ));
				}
			}
        }

		/// <summary>
		/// Acts on the first selected job that is active: Yes on the question requests a stop, and
		/// any other answer requests a cancel. Selected jobs that are not active are skipped.
		/// </summary>
		private void buttonStop_Click(object sender, System.EventArgs e)
		{
			DialogResult result = DialogResult.Cancel;
			foreach(ScheduleDumpSessionListViewItem item in listViewScheduleJobs.SelectedItems)
			{
				if(item.DumpSession.SessionStatus == DUMP_SESSION_STATUS.ACTIVE)
				{
					result = MessageBox.Show(this, strStopCancelSessionMsg, strStopCancelSessionTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);			
					if(DialogResult.Yes == result)
					{
                        if (this.threadScheduleBackupEvent != null)
                        {
                            this.threadScheduleBackupEvent(this, new ThreadScheduleBackupEventArgs(SCHEDULE_BACKUP_ACTION.STOP_SCHEDULE_DUMP_SESSION, item));
                        }
					}
					else
					{
                        if (this.threadScheduleBackupEvent != null)
                        {
                            this.threadScheduleBackupEvent(this, new ThreadScheduleBackupEventArgs(SCHEDULE_BACKUP_ACTION.CANCEL_SCHEDULE_DUMP_SESSION, item));
                        }
					}
					// Only one active session is handled per click, whatever the answer.
					break;
				}
			}
		}

        /// <summary>
        /// Asks the subscriber to show the on-screen keyboard.
        /// </summary>
        private void buttonScheduleBackupOSK_Click(object sender, EventArgs e)
        {
            if (this.OnScheduleBackupFormRequestDisplayOSK != null)
            {
                this.OnScheduleBackupFormRequestDisplayOSK(this, true);
            }
        }

        /// <summary>
        /// Sends a save request carrying only the action code; the host decides what to store.
        /// </summary>
        private void buttonSave_Click(object sender, EventArgs e)
        {
            if ( this.threadScheduleBackupEvent != null )
		    {
                this.threadScheduleBackupEvent(this, new ThreadScheduleBackupEventArgs(SCHEDULE_BACKUP_ACTION.SAVE_SCHEDULE_DUMP_SESSION));            
		    }
        }
	}
}
