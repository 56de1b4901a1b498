/*
 * Runs a dialog that lists database files on a server and on the local disk, and downloads or
 * deletes them for the active PAC type. The FileTransferClient connects when the form loads.
 * Worker threads report back through the public thread-calling methods, which move each request
 * onto the UI thread with Invoke and pass it to SetPACDDBManagement, a switch on the action code.
 * A download builds a send command from the selected item, works out and checks the local
 * destination, then sends the command; progress reports drive the bar and the time and rate
 * labels. A progress report whose index equals totalSize starts a two-second one-shot timer that
 * queues a follow-up download taken from the file list set by DownloadInitDB.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.ComponentModel;
using System.Windows.Forms;
using System.Reflection;
using System.Threading;
using System.Timers;
using System.IO;
using GraphicControls.Controls.PELBETRO_Specific.Parent;
using GraphicControls.Controls.Buttons;
using GraphicControls.Utils;
using Resources;

using GraphicControls;


namespace GraphicControls.Controls.PELBETRO_Specific.PAC_Database_Download
{
	// ThreadPACDDBManagementEventDelegate is the internal one in I3_PAC_Database_Download.cs.

	public class PACDownloadDB : ParentForm
	{
		#region Private Member Stuff
		
		private System.Windows.Forms.Button buttonDownloadDB;
		private GraphicControls.Controls.Buttons.Button buttonClose;
		private GroupBox groupBox1;
		/// <summary>
		/// Created in the constructor with this form; Load connects it, Close disconnects it, and
		/// downloadSpecificFile sends commands through its ftw member.
		/// </summary>
		private FileTransferClient ftc;
		private Thread server_th;
		private System.Windows.Forms.ProgressBar prg_Bar;
		private string activeServer;
		private System.ComponentModel.IContainer components = null;
		private FileTransferUtil ftsUtil;
		private PAC_TYPE activePACType;
		private ListBox localDatabaselistBox;
		private ListBox serverDatabaselistBox;
        private string strremotePACDir;
        private string strfileName;
        private string strextraPath;
        private string strfullPath;
        private string strpacID;
        private string strDestFolder;
		private Label labelStatus;
        /// <summary>
        /// File list delivered by the DOWNLOAD_INIT_DB action, in the same apostrophe-separated
        /// form that AddDataToListBox splits; timer_Elapsed searches it for the follow-up
        /// databases.
        /// </summary>
        private string strFileList = string.Empty;
		/// <summary>
		/// Bytes read at the last sample that updated the labels; downloadSpecificFile resets it to
		/// zero and ProgressBarSetData advances it, so the rate is measured between samples.
		/// </summary>
		private long lastTotalBytes;
		/// <summary>
		/// Time of the last rate sample; ProgressBarInit resets it, so the first sample measures
		/// from the start of the transfer.
		/// </summary>
		private DateTime previousStartDateTime;
		private Label labelEstimatedTimeLeft;
		private Label labelDownloadTo;
		private Label labelTransferRate;

		/// <summary>
		/// Wraps SetPACDDBManagement so the thread-calling methods can pass it to Control.Invoke
		/// when they are called off the UI thread.
		/// </summary>
		private ThreadPACDDBManagementEventDelegate SetPACDDBManagementDelegate;
		private Label labelLocal;
		private Label labelServer;
		private Label labelStaticEstimatedTimeLeft;
		private Label labelStaticDownloadTo;
		private Label labelStaticTransferRate;
		private System.Windows.Forms.Button buttonDeleteDB;
        private System.Timers.Timer timer;
        private bool bPACDownloading;
        /// <summary>
        /// Step flag for the object-count follow-up chain: false means TrackingSetup.mdb is fetched
        /// next, true means ReportingDb.mdb. A user download, a completed chain and a failed
        /// download all set it back to false.
        /// </summary>
        private bool bDownloadTrackingSetupFile;

        public System.Threading.Mutex lockDBSynch;

        #region Localization

        public System.Globalization.CultureInfo cultureInfo = System.Globalization.CultureInfo.InvariantCulture;
        public readonly System.Reflection.Assembly resourceAssembly = Resources.ResourcesInterface.Assembly;
        protected readonly string stringResourceFileName = "Resources.Resources.Main_Panel.Search_Mode.PACDDB.PACDDB";

        public string strDiskFullWarning = string.Empty;
        public string strDiskFullWarningTitle = string.Empty;
        public string strDownloadFailedOfFullDiskOnServer = string.Empty;
        public string strDownloadFailedOfCommonReason = string.Empty;

        private string strDownloadStatusFailed = string.Empty;
        private string strDownloadStatusSuccessed = string.Empty;

        private string strCompleted = string.Empty;
        private string strDownloadTimeLeft1 = string.Empty;
        private string strDownloadTimeLeft2 = string.Empty;
        private string strDownloadTimeLeft3 = string.Empty;
        private string strTranferRate = string.Empty;

        /// <summary>
        /// Sets or retrieves the current culture info used to translate strings in the UI.
        /// </summary>
        public System.Globalization.CultureInfo CurrentUICulture
        {
            get
            {
                return this.cultureInfo;
            }
            set
            {
                // The names are compared ordinally and case-sensitively, so the resources reload
                // only when the name changes. A null value throws when value.Name is read.
                if (0 != string.Compare(this.cultureInfo.Name, value.Name, false, System.Globalization.CultureInfo.InvariantCulture))
                {
                    this.cultureInfo = value;
                    this.ApplyCurrentUICulture();
                }
            }
        }
        /// <summary>
        /// Initialize the strings of UI controls with the current culture info
        /// </summary>
        public void ApplyCurrentUICulture()
        {
            // A failure on any load leaves that string and every later one at its previous value,
            // which is empty until a load succeeds, because the catch block is empty.
            try
            {
                buttonClose.NormalImage = ResourceHelper.LoadBitmap(this.resourceAssembly, stringResourceFileName, "close_sub1.png", this.CurrentUICulture);
                buttonClose.OverImage = ResourceHelper.LoadBitmap(this.resourceAssembly, stringResourceFileName, "close_sub2.png", this.CurrentUICulture);
                buttonClose.PressedImage = ResourceHelper.LoadBitmap(this.resourceAssembly, stringResourceFileName, "close_sub3.png", this.CurrentUICulture);
                buttonClose.DisabledImage = ResourceHelper.LoadBitmap(this.resourceAssembly, stringResourceFileName, "close_sub4.png", this.CurrentUICulture);

                this.Text = ResourceHelper.LoadString(this.resourceAssembly, stringResourceFileName, "strPACDBDownloadTitle" , this.CurrentUICulture);
                // Builds the title as "<per-type window text> : <localized title>", indexing
                // WINDOWS_TEXT by the PAC type's integer value.
                this.Text = string.Format("{0} : {1}", GLOBAL_VALUE.WINDOWS_TEXT[(int)activePACType], this.Text);

                this.strDiskFullWarning = ResourceHelper.LoadString(this.resourceAssembly, this.stringResourceFileName, "strDiskFullWarning", this.CurrentUICulture);
                // Loads the same key as the form title; SetPACDDBManagement uses it as the caption
                // for every failure message box.
                this.strDiskFullWarningTitle = ResourceHelper.LoadString(this.resourceAssembly, this.stringResourceFileName, "strPACDBDownloadTitle", this.CurrentUICulture);
                this.strDownloadFailedOfCommonReason = ResourceHelper.LoadString(this.resourceAssembly, this.stringResourceFileName, "strDownloadFialedOfCommonReason", this.CurrentUICulture);
                this.strDownloadFailedOfFullDiskOnServer = ResourceHelper.LoadString(this.resourceAssembly, this.stringResourceFileName, "strDownloadFialedOfServerFullDisk", this.CurrentUICulture);
                this.strDownloadStatusFailed =  ResourceHelper.LoadString(this.resourceAssembly, this.stringResourceFileName, "strDownloadStatusFailedTitle", this.CurrentUICulture);
                this.strDownloadStatusSuccessed = ResourceHelper.LoadString(this.resourceAssembly, this.stringResourceFileName, "strDownloadStatusSuccessedTitle", this.CurrentUICulture);
                
                this.labelLocal.Text = ResourceHelper.LoadString(this.resourceAssembly, this.stringResourceFileName, "strLocalList", this.CurrentUICulture);
                this.labelServer.Text = ResourceHelper.LoadString(this.resourceAssembly, this.stringResourceFileName, "strRemoteList", this.CurrentUICulture);
                this.labelStaticEstimatedTimeLeft.Text = ResourceHelper.LoadString(this.resourceAssembly, this.stringResourceFileName, "strEstimatedTimeLeft", this.CurrentUICulture);
                this.labelStaticDownloadTo.Text = ResourceHelper.LoadString(this.resourceAssembly, this.stringResourceFileName, "strDownloadTo", this.CurrentUICulture);
                this.labelStaticTransferRate.Text = ResourceHelper.LoadString(this.resourceAssembly, this.stringResourceFileName, "strTransferRate", this.CurrentUICulture);

                this.strCompleted = ResourceHelper.LoadString(this.resourceAssembly, this.stringResourceFileName, "strDownloadCompleted", this.CurrentUICulture);

                this.strDownloadTimeLeft1 = ResourceHelper.LoadString(this.resourceAssembly, this.stringResourceFileName, "strDownloadTimeLeft1", this.CurrentUICulture);
                this.strDownloadTimeLeft2 = ResourceHelper.LoadString(this.resourceAssembly, this.stringResourceFileName, "strDownloadTimeLeft2", this.CurrentUICulture);
                this.strDownloadTimeLeft3 = ResourceHelper.LoadString(this.resourceAssembly, this.stringResourceFileName, "strDownloadTimeLeft3", this.CurrentUICulture);

                this.strTranferRate = ResourceHelper.LoadString(this.resourceAssembly, this.stringResourceFileName, "strDownloadTranferRateUnit", this.CurrentUICulture);

            }
            catch (Exception)
            {
            }
        }

        #endregion


		#endregion

		public PACDownloadDB(string _activeServer, PAC_TYPE _activePACType)
		{
			// Runs first because it creates the timer and the controls that the lines below
			// configure.
			InitializeComponent();

			activeServer = _activeServer;
			activePACType = _activePACType;

			SetPACDDBManagementDelegate = new ThreadPACDDBManagementEventDelegate(SetPACDDBManagement);
			
			ftc = new FileTransferClient(this, _activePACType);
			ftsUtil = new FileTransferUtil();
			
			// The registry value is the base for every local path. GetPACTypeFolder and
			// downloadSpecificFile append strpacID to it directly, so any separator between them
			// must be at the end of this value.
			strRemotePACDir = ftsUtil.GetResigtryKeyVale("Software\\Pac", "RemoteDataDir");

			previousStartDateTime = DateTime.Now;

            // AutoReset false makes the timer fire once per enable. SynchronizingObject raises
            // Elapsed on this form's UI thread, so timer_Elapsed can touch controls.
            timer.AutoReset = false;
            timer.SynchronizingObject = this;
            timer.Enabled = false;

            this.lockDBSynch = new Mutex();
		}

		/// <summary>
		/// Clean up any resources being used.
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

		protected override bool ProcessCmdKey(ref Message msg, Keys keyData) 
		{ 
			// Returning true for Alt+F4 stops default handling of the key. With ControlBox false,
			// closing then goes through buttonClose_Click, which disconnects the client.
			Keys keyCombo = Keys.F4 | Keys.Alt; 
			if ((keyCombo & keyData) == keyCombo) 
			{ 
				return true; 
			} 
			return base.ProcessCmdKey(ref msg, keyData); 
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PACDownloadDB));
			this.labelLocal = new Label();
			this.labelServer = new Label();
			this.localDatabaselistBox = new ListBox();
			this.serverDatabaselistBox = new ListBox();
			this.buttonDownloadDB = new System.Windows.Forms.Button();
			this.buttonClose = new GraphicControls.Controls.Buttons.Button();
			this.groupBox1 = new GroupBox();
			this.buttonDeleteDB = new System.Windows.Forms.Button();
			this.labelStatus = new Label();
			this.prg_Bar = new ProgressBar();
			this.labelStaticEstimatedTimeLeft = new Label();
			this.labelStaticDownloadTo = new Label();
			this.labelStaticTransferRate = new Label();
			this.labelEstimatedTimeLeft = new Label();
			this.labelDownloadTo = new Label();
			this.labelTransferRate = new Label();
			this.timer = new System.Timers.Timer();
			this.groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.timer)).BeginInit();
			this.SuspendLayout();
			// 
			// labelLocal
			// 
			this.labelLocal.Location = new System.Drawing.Point(221, 39);
			this.labelLocal.Name = "labelLocal";
			this.labelLocal.Size = new System.Drawing.Size(147, 13);
			this.labelLocal.TabIndex = 0;
			this.labelLocal.Text = "Remote Database List";
			this.labelLocal.TextAlign = ContentAlignment.MiddleCenter;
			// 
			// labelServer
			// 
			this.labelServer.Location = new System.Drawing.Point(5, 39);
			this.labelServer.Name = "labelServer";
			this.labelServer.Size = new System.Drawing.Size(120, 13);
			this.labelServer.TabIndex = 0;
			this.labelServer.Text = "Server Database List";
			this.labelServer.TextAlign = ContentAlignment.MiddleCenter;
			// 
			// localDatabaselistBox
			// 
			this.localDatabaselistBox.Location = new System.Drawing.Point(240, 56);
			this.localDatabaselistBox.Name = "localDatabaselistBox";
			this.localDatabaselistBox.SelectionMode = SelectionMode.MultiExtended;
			this.localDatabaselistBox.Size = new System.Drawing.Size(144, 134);
			this.localDatabaselistBox.Sorted = true;
			this.localDatabaselistBox.TabIndex = 1;
			// 
			// serverDatabaselistBox
			// 
			this.serverDatabaselistBox.Location = new System.Drawing.Point(16, 56);
			this.serverDatabaselistBox.Name = "serverDatabaselistBox";
			this.serverDatabaselistBox.Size = new System.Drawing.Size(144, 134);
			this.serverDatabaselistBox.Sorted = true;
			this.serverDatabaselistBox.TabIndex = 2;
			// 
			// buttonDownloadDB
			// 
			this.buttonDownloadDB.Location = new System.Drawing.Point(176, 96);
			this.buttonDownloadDB.Name = "buttonDownloadDB";
			this.buttonDownloadDB.Size = new System.Drawing.Size(48, 24);
			this.buttonDownloadDB.TabIndex = 3;
			this.buttonDownloadDB.Text = "===>";
			this.buttonDownloadDB.Click += new System.EventHandler(this.buttonDownloadDB_Click);
			// 
			// buttonClose
			// 
			this.buttonClose.AllowToggleWhenEnableFalse = false;
			this.buttonClose.BackColor = Color.Transparent;
			this.buttonClose.DisplayButtonText = "";
			this.buttonClose.DisplayTextColor = Color.WhiteSmoke;
			this.buttonClose.DragAndDrop = false;
			this.buttonClose.EnableText = false;
			this.buttonClose.ForeColor = Color.Transparent;
			this.buttonClose.Location = new System.Drawing.Point(312, 312);
			this.buttonClose.Name = "buttonClose";
			this.buttonClose.NormalImage = ((System.Drawing.Image)(resources.GetObject("buttonClose.NormalImage")));
			this.buttonClose.Size = new System.Drawing.Size(104, 24);
			this.buttonClose.SizeOfFont = 15;
			this.buttonClose.TabIndex = 4;
			this.buttonClose.Text = "Close";
			this.buttonClose.TextAlignment = System.Drawing.StringAlignment.Center;
			this.buttonClose.TransparencyEnabled = false;
			this.buttonClose.TransparentPoint = new System.Drawing.Point(1, 1);
			this.buttonClose.UseAlphaChannel = false;
			this.buttonClose.UseVisualStyleBackColor = false;
			this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.buttonDeleteDB);
			this.groupBox1.Controls.Add(this.serverDatabaselistBox);
			this.groupBox1.Controls.Add(this.localDatabaselistBox);
			this.groupBox1.Controls.Add(this.buttonDownloadDB);
			this.groupBox1.Controls.Add(this.labelLocal);
			this.groupBox1.Controls.Add(this.labelServer);
			this.groupBox1.Controls.Add(this.labelStatus);
			this.groupBox1.Location = new System.Drawing.Point(16, 8);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(400, 200);
			this.groupBox1.TabIndex = 5;
			this.groupBox1.TabStop = false;
			// 
			// buttonDeleteDB
			// 
			this.buttonDeleteDB.Location = new System.Drawing.Point(176, 136);
			this.buttonDeleteDB.Name = "buttonDeleteDB";
			this.buttonDeleteDB.Size = new System.Drawing.Size(48, 24);
			this.buttonDeleteDB.TabIndex = 8;
			this.buttonDeleteDB.Text = "<===";
			this.buttonDeleteDB.Click += new System.EventHandler(this.buttonDeleteDB_Click);
			// 
			// labelStatus
			// 
			this.labelStatus.Location = new System.Drawing.Point(176, 168);
			this.labelStatus.Name = "labelStatus";
			this.labelStatus.Size = new System.Drawing.Size(48, 16);
			this.labelStatus.TabIndex = 7;
			// 
			// prg_Bar
			// 
			this.prg_Bar.Location = new System.Drawing.Point(16, 216);
			this.prg_Bar.Name = "prg_Bar";
			this.prg_Bar.Size = new System.Drawing.Size(400, 23);
			this.prg_Bar.TabIndex = 6;
			// 
			// labelStaticEstimatedTimeLeft
			// 
			this.labelStaticEstimatedTimeLeft.Location = new System.Drawing.Point(16, 256);
			this.labelStaticEstimatedTimeLeft.Name = "labelStaticEstimatedTimeLeft";
			this.labelStaticEstimatedTimeLeft.Size = new System.Drawing.Size(112, 16);
			this.labelStaticEstimatedTimeLeft.TabIndex = 8;
			this.labelStaticEstimatedTimeLeft.Text = "Estimated time left :";
			// 
			// labelStaticDownloadTo
			// 
			this.labelStaticDownloadTo.Location = new System.Drawing.Point(16, 280);
			this.labelStaticDownloadTo.Name = "labelStaticDownloadTo";
			this.labelStaticDownloadTo.Size = new System.Drawing.Size(112, 16);
			this.labelStaticDownloadTo.TabIndex = 8;
			this.labelStaticDownloadTo.Text = "Download to :";
			// 
			// labelStaticTransferRate
			// 
			this.labelStaticTransferRate.Location = new System.Drawing.Point(16, 304);
			this.labelStaticTransferRate.Name = "labelStaticTransferRate";
			this.labelStaticTransferRate.Size = new System.Drawing.Size(112, 16);
			this.labelStaticTransferRate.TabIndex = 8;
			this.labelStaticTransferRate.Text = "Transfer rate :";
			// 
			// labelEstimatedTimeLeft
			// 
			this.labelEstimatedTimeLeft.Location = new System.Drawing.Point(136, 256);
			this.labelEstimatedTimeLeft.Name = "labelEstimatedTimeLeft";
			this.labelEstimatedTimeLeft.Size = new System.Drawing.Size(264, 16);
			this.labelEstimatedTimeLeft.TabIndex = 8;
			// 
			// labelDownloadTo
			// 
			this.labelDownloadTo.Location = new System.Drawing.Point(136, 280);
			this.labelDownloadTo.Name = "labelDownloadTo";
			this.labelDownloadTo.Size = new System.Drawing.Size(264, 16);
			this.labelDownloadTo.TabIndex = 8;
			// 
			// labelTransferRate
			// 
			this.labelTransferRate.Location = new System.Drawing.Point(136, 304);
			this.labelTransferRate.Name = "labelTransferRate";
			this.labelTransferRate.Size = new System.Drawing.Size(120, 16);
			this.labelTransferRate.TabIndex = 8;
			// 
			// timer
			// 
			this.timer.Interval = 2000;
			this.timer.SynchronizingObject = this;
			this.timer.Elapsed += new System.Timers.ElapsedEventHandler(this.timer_Elapsed);
			// 
			// PACDownloadDB
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(426, 344);
			this.ControlBox = false;
			this.Controls.Add(this.labelEstimatedTimeLeft);
			this.Controls.Add(this.labelDownloadTo);
			this.Controls.Add(this.labelTransferRate);
			this.Controls.Add(this.labelStaticEstimatedTimeLeft);
			this.Controls.Add(this.prg_Bar);
			this.Controls.Add(this.buttonClose);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.labelStaticDownloadTo);
			this.Controls.Add(this.labelStaticTransferRate);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "PACDownloadDB";
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "Downloading Databases";
			this.Load += new System.EventHandler(this.PACDownloadDB_Load);
			this.groupBox1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.timer)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		#region Properties

		[Browsable(false)]
		public PAC_TYPE ActivePACType
		{
			get{ return activePACType;}
			set{ activePACType = value;}
		}
			
		/// <summary>
		/// The setter replaces only the reference; the designer-created list box keeps its event
		/// wiring and stays in the form's controls.
		/// </summary>
		[Browsable(false)]
		public ListBox LocalDatabaselistBox
		{
			get{ return localDatabaselistBox;}
			set{ localDatabaselistBox = value;}
		}

		[Browsable(false)]
		public ListBox ServerDatabaseListBox
		{
			get{ return serverDatabaselistBox;}
			set{ serverDatabaselistBox = value;}
		}

		[Browsable(false)]
		public string strRemotePACDir
		{
			get{ return strremotePACDir;}
			set{ strremotePACDir = value;}
		}

		[Browsable(false)]
		public string strFileName
		{
			get{ return strfileName;}
			set{ strfileName = value;}
		}

		[Browsable(false)]
		public string strExtraPath
		{
			get{ return strextraPath;}
			set{ strextraPath = value;}
		}

		/// <summary>
		/// Holds the destination folder plus the extra path and file name once downloadSpecificFile
		/// has finished building it.
		/// </summary>
		[Browsable(false)]
		public string strFullPath
		{
			get{ return strfullPath;}
			set{ strfullPath = value;}
		}

		[Browsable(false)]
		public string strPacID
		{
			get{ return strpacID;}
			set{ strpacID = value;}
		}

		/// <summary>
		/// No shown code assigns server_th, so this stays null unless it is set elsewhere;
		/// buttonClose_Click aborts it only when it is alive.
		/// </summary>
		[Browsable(false)]
		public Thread ServerThread
		{
			get{ return server_th;}
		}

		[Browsable(false)]
		public FileTransferClient FTC
		{
			get{ return ftc;}
		}

		[Browsable(false)]
		public string ActiveServer
		{
			get{ return activeServer;}
		}

        public bool PACDownloading
        {
            get { return bPACDownloading; }
            set { bPACDownloading=value; }
        }

        /// <summary>
        /// Reads the flag that SetServerTypeInfo stores. A lite server skips every object-count
        /// folder and follow-up download.
        /// </summary>
        public bool IsLiteVersion
        {
            get { return isLiteVersion; }
        }

        public bool IsULVersion
        {
            get { return isULVersion; }
        }

        public bool IsRealDataCaptureVersion
        {
            get { return isRealDataCaptureVersion; }
        }
		#endregion

		#region Button Click Events
		
		private void buttonClose_Click(object sender, System.EventArgs e)
		{
			try
			{
				// The thread is aborted before Disconnect so it does not keep using the client
				// after the connection closes. Any exception skips the rest, so the form stays
				// open.
				if(server_th != null)
				{
					if(server_th.IsAlive)
						server_th.Abort();
				}

				ftc.Disconnect();
				this.Close();
			}
			catch(Exception)
			{
			}
		}

		#endregion

		private void PACDownloadDB_Load(object sender, System.EventArgs e)
		{
			// The connection opens when the dialog is first shown; the server list appears only
			// once the worker reports it through AddServerList.
			ftc.Connect(activeServer);
		}

		private void buttonDownloadDB_Click(object sender, System.EventArgs e)
		{
            try
			{
				ItemEx ie = (ItemEx)serverDatabaselistBox.SelectedItem;
                if (ie == null)
                    return;

				// Each user-started download restarts the object-count chain, so the next timer
				// tick fetches TrackingSetup.mdb first.
				bDownloadTrackingSetupFile = false;
                downloadSpecificFile(ie);
            }
			catch(Exception)
			{
			}
		}

		private void buttonDeleteDB_Click(object sender, System.EventArgs e)
		{
			// The loop ends because each DeleteFileDB call either removes the first selected item
			// or deselects it. An exception from DeleteFileDB leaves the loop and the handler.
			GetPACTypeFolder(activePACType);
			while(localDatabaselistBox.SelectedItems.Count > 0)
			{
				string strTempDB = localDatabaselistBox.SelectedItems[0].ToString();
				DeleteFileDB(strTempDB, false);
			}

		}

        private void timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // Disabling first keeps a second tick from starting while this handler queues another
            // download.
            timer.Enabled = false;

			if( activePACType == PAC_TYPE.POS || activePACType == PAC_TYPE.CARD_ACCESS || activePACType == PAC_TYPE.ATM)
			{
				// If no entry in strFileList matches, the helper returns null, and
				// downloadSpecificFile's catch re-enables the buttons and resets the chain flag.
				ItemEx isdReportingDb = GetFileNameByFileList("ReportingDb.mdb", strFileList);
				downloadSpecificFile(isdReportingDb);
			}

			if( !isLiteVersion )
			{
				if( activePACType == PAC_TYPE.OBJECT_COUNT )
				{
					// An object-count download finishes with TrackingSetup.mdb on the first tick
					// and ReportingDb.mdb on the next one; the flag records which step comes next.
					if( bDownloadTrackingSetupFile == false )
					{
                        ItemEx isdTrackingSetup = GetFileNameByFileList("TrackingSetup.mdb", strFileList);
                        downloadSpecificFile(isdTrackingSetup);
						bDownloadTrackingSetupFile = true;
					}
					else
					{
                        ItemEx isdReportingDb = GetFileNameByFileList("ReportingDb.mdb", strFileList);
                        downloadSpecificFile(isdReportingDb);
					}
				}
			}
        }

		public void Add_MSG(string msg)
		{
		}

		#region Progressbar set value
		
		private void ProgressBarInit()
		{
			try
			{
				prg_Bar.Minimum = 0;
				prg_Bar.Maximum = 100;
                previousStartDateTime = DateTime.Now;
			}
			catch(Exception)
			{
			}
		}

		private void ProgressBarSetData(long totalBytesRead, long total_size, bool completed)
		{
			try
			{
				// Percentage by integer math: 2,500,000 of 10,000,000 bytes gives 25. A total_size
				// of zero throws DivideByZeroException, and the empty catch skips the rest of the
				// update.
				prg_Bar.Value = (int)(totalBytesRead * 100 / total_size);
				this.Text = string.Format("{0} : {1} {2}% {3}", GLOBAL_VALUE.WINDOWS_TEXT[(int)activePACType], strFileName, prg_Bar.Value, strCompleted);
				
				DateTime currentStartDateTime;

				currentStartDateTime = DateTime.Now;

				TimeSpan dtSpan = currentStartDateTime - previousStartDateTime;
                
				// The labels refresh at most about once a second, except on the final report,
				// which always refreshes them.
				if( dtSpan.TotalMilliseconds > 1000 || completed )
				{
					int transferRate = 0;

					if( totalBytesRead == 0 )
					{
                        labelEstimatedTimeLeft.Text = string.Format(this.strDownloadTimeLeft1, 0, 0, (int)total_size / 1024 / 1024);
					}
					else
					{
						// Rate is bytes per millisecond across the sample: 3,000,000 new bytes
						// over 1,500 ms gives 2000. If no bytes arrived since the last sample, the
						// division throws and the catch skips the label update.
						transferRate = (int)(totalBytesRead - lastTotalBytes) / (int)dtSpan.TotalMilliseconds;

						// Remaining bytes are divided by the bytes read in this sample, using long
						// integer division, and the result is scaled by the sample's duration.
						// With 10,000,000 total, 3,000,000 read from 0 over 1,500 ms: 7,000,000 /
						// 3,000,000 = 2, then 2 × 1500 / 1000 = 3 seconds.
						int secondLeft = (int)( ( total_size - totalBytesRead ) / ( totalBytesRead - lastTotalBytes) * (int)dtSpan.TotalMilliseconds / 1000 );

                        // The baseline moves only when a sample is taken, so the next rate covers
                        // everything since this refresh.
                        previousStartDateTime  = currentStartDateTime;
                        lastTotalBytes = totalBytesRead;

						if( secondLeft < 60 )
						{
							labelEstimatedTimeLeft.Text = string.Format(this.strDownloadTimeLeft1,  secondLeft, (int)totalBytesRead / 1024 / 1024, (int)total_size / 1024 / 1024);
						}
						else
						{
							// 125 seconds becomes 2 minutes 5 seconds and uses the three-value
							// template. 120 seconds leaves second at 0 and uses the minutes-only
							// template.
							int miniute = secondLeft / 60;
							int second = secondLeft % 60;
							if( second == 0 )
							{
                                labelEstimatedTimeLeft.Text = string.Format(this.strDownloadTimeLeft2, miniute, (int)totalBytesRead / 1024 / 1024, (int)total_size / 1024 / 1024);                            
							}
							else
							{
                                labelEstimatedTimeLeft.Text = string.Format(this.strDownloadTimeLeft3,  miniute, second, (int)totalBytesRead / 1024 / 1024, (int)total_size / 1024 / 1024);
							}
						}
					}
                    labelTransferRate.Text = string.Format("{0} {1}", transferRate, this.strTranferRate);                    
				}

			}
			catch(Exception)
			{
			}
		}

		#endregion

		#region AddDataToListBox && Download a file

		private void UpdateLocalListBox()
		{
			// This local list hides the strFileList field; the field stays untouched.
			string strFileList = "";
			string strPath = "";
			try
			{
				switch(activePACType)
				{
					case PAC_TYPE.POS:
						strPath = strRemotePACDir + strpacID + "\\POS";
						break;
					case PAC_TYPE.CARD_ACCESS:
						strPath = strRemotePACDir + strpacID + "\\CA";
						break;
					case PAC_TYPE.OBJECT_COUNT:
						// A lite object-count server leaves strPath empty. Directory.Exists("") is
						// false, so the local list ends up cleared.
						if( !isLiteVersion )
						{
							strPath = strRemotePACDir + strpacID + "\\IOPC";
						}
						break;
					case PAC_TYPE.ATM:
						strPath = strRemotePACDir + strpacID + "\\ATM";
						break;
				}

				localDatabaselistBox.Items.Clear();
				if( !Directory.Exists(strPath) )
				{
					// A missing folder clears the local list through the empty string and
					// re-enables the buttons, so the dialog stays usable before any download has
					// created it.
					AddDataToListBox(strFileList, PG_TYPE.LOCAL,"");
                    SetButtonPACDownloadState(true);
					return;
				}
				ftsUtil.GetDataFilesUnderDirectory(ref strFileList, strPath, activePACType);
				AddDataToListBox(strFileList, PG_TYPE.LOCAL,"");
			}
			catch(Exception)
			{
				SetButtonPACDownloadState(true);
			}
		}

		private void AddDataToListBox(string fileList, PG_TYPE pgType, string _strpacID)
		{
			try
			{
				// Entries are separated by apostrophes, and each one is a full path.
				string[] FileListArray = fileList.Split('\'');
				switch( pgType )
				{
					case PG_TYPE.LOCAL:
						localDatabaselistBox.Items.Clear();
						break;

                    case PG_TYPE.SERVER:
                        // The server report also carries the PAC ID, and every later local path is
                        // built from it. It is stored even when the list is empty.
                        strpacID = _strpacID;
						serverDatabaselistBox.Items.Clear();
						break;

				}
				// An empty list only clears the target list box; Split would otherwise yield one
				// empty entry.
				if( fileList == "")
					return;

				bool bSelected = true;

                foreach (string _File in FileListArray)
				{
					// Splits at the last backslash: "C:\A\B\x.mdb" gives begin path "C:\A\B\" and
					// name "x.mdb". An entry with no backslash gives an empty begin path and the
					// whole entry as the name. A trailing backslash gives an empty name, and the
					// entry is skipped.
					int index = _File.LastIndexOf('\\');

					string strBeginPath = _File.Substring(0, index + 1 );
					string strFileName = _File.Substring(index + 1, _File.Length - (index + 1) );
					if( strFileName != string.Empty)
					{
						if( pgType == PG_TYPE.LOCAL)
							localDatabaselistBox.Items.Add(new ItemEx(strFileName, strBeginPath));

                        else
                        {
                            // The five support databases are kept off the server list; they are
                            // fetched by timer_Elapsed as follow-ups, not chosen by the user.
                            if( string.Compare("ReportingDb.mdb", strFileName)!=0 && string.Compare("cloneCA.mdb", strFileName)!=0 && string.Compare("CloneATM.mdb", strFileName)!=0 && string.Compare("TrackingSetup.mdb", strFileName)!=0 && string.Compare("Matching.mdb", strFileName)!=0 )                            
                            {
                                serverDatabaselistBox.Items.Add(new ItemEx(strFileName, strBeginPath));

                                if( bSelected )
                                {
                                    // Selects index 0 once, after the first shown item is added,
                                    // so Download has a selection; the list is sorted, so later
                                    // adds may sort before it.
                                    this.serverDatabaselistBox.SetSelected(0, true);
                                    bSelected = false;
                                }
                            }
						}
					}
				}
			}
			catch(Exception)
			{
			}
		}

		private void downloadSpecificFile(ItemEx ie)
		{
			try
			{
				string txtSend = "";
				// Resets the rate baseline so the first sample measures from byte zero of this
				// file.
				lastTotalBytes = 0;

				SetButtonPACDownloadState(false);

				// The command is entry 7 of PCOMMAND_TEXT followed by the server-side full path of
				// the item.
				txtSend = GLOBAL_VALUE.PCOMMAND_TEXT[7];
				txtSend +=  ie.BeginPath + ie.Text;

				int indexofBegin = ie.BeginPath.LastIndexOf('\\');
				// The search starts at index 3, past a drive root like "C:\". With begin path
				// "C:\Root\POS\Sub\", indexPath is 7 and indexofBegin is 15, giving the extra path
				// "\POS\Sub\".
				int indexPath = ie.BeginPath.IndexOf('\\', 3);
				strExtraPath = ie.BeginPath.Substring(indexPath, indexofBegin + 1 - indexPath);
		
				switch( activePACType )
				{
					case PAC_TYPE.POS:
						// POS alone adds "\POS" to the destination folder and shows it; the other
						// types keep the bare PAC folder and show the type subfolder only in the
						// label.
						if( ie.Text.IndexOf("ReportingDb.mdb") > -1 )
						{
							strDestFolder = strRemotePACDir + strpacID;
						}
						else
						{
							strDestFolder = strRemotePACDir + strpacID + "\\POS";
							labelDownloadTo.Text = string.Format("{0}", strDestFolder);
						}
						break;
					case PAC_TYPE.CARD_ACCESS:
						strDestFolder = strRemotePACDir + strpacID;
						if(ie.Text.IndexOf("ReportingDb.mdb") <= -1 )
						{
							labelDownloadTo.Text = string.Format("{0}\\CA", strDestFolder);
						}
						break;
					case PAC_TYPE.OBJECT_COUNT:
						if( !isLiteVersion )
						{
							strDestFolder = strRemotePACDir + strpacID;
							if(ie.Text.IndexOf("ReportingDb.mdb") <= -1 && ie.Text.IndexOf("TrackingSetup.mdb") <= -1 )
							{
								labelDownloadTo.Text = string.Format("{0}\\IOPC", strDestFolder);
							}

							// Only the part after "\MineNia" is kept: "\X\MineNia\IOPC\"
							// becomes "\IOPC\".
							int nDVLPos = strExtraPath.IndexOf(@"\MineNia");
							if( nDVLPos != -1)
							{
								string tempBeginPath = strExtraPath.Substring( nDVLPos, strExtraPath.Length - nDVLPos );
								tempBeginPath = tempBeginPath.Replace( @"\MineNia", "" );
								strExtraPath = tempBeginPath;
							}
						}
						break;
					case PAC_TYPE.ATM:
						strDestFolder = strRemotePACDir + strpacID;
						if(ie.Text.IndexOf("ReportingDb.mdb") <= -1 )
						{
							labelDownloadTo.Text = string.Format("{0}\\ATM", strDestFolder);
						}
						break;
				}
				strFullPath = strDestFolder + strExtraPath;
				// Both checks must pass before any folder is created. The PAC ID must be one
				// folder name, and the resolved file path must fall under the destination folder.
				// Otherwise the IOException reaches the catch, which re-enables the buttons.
				if( !IsSingleFolderName(strpacID) || !IsInsideFolder(strFullPath + ie.Text, strDestFolder) )
				{
					throw new IOException("Destination path is outside the database folder.");
				}
				// Creates the whole extra-path chain under the destination; an existing folder is
				// not an error.
				Directory.CreateDirectory(strFullPath);

				strFullPath  += ie.Text;
				strFileName = ie.Text;

				// Sent last, after strFullPath and strFileName hold the target, since these are
				// the values exposed through the public properties.
				ftc.ftw.Send(txtSend);
			}
			catch(Exception)
			{
                // Any failure, including a null item from the timer path, ends the follow-up chain
                // and gives control back to the user.
                bDownloadTrackingSetupFile = false;
                SetButtonPACDownloadState(true);
			}
		}

        private static bool IsSingleFolderName(string name)
        {
            // An empty ID counts as valid, so paths then end at the base directory. ".." and any
            // character that Path.GetInvalidFileNameChars reports are rejected, and on Windows
            // that set includes both slash characters.
            if (string.IsNullOrEmpty(name))
                return true;
            return name != ".." && name.IndexOfAny(Path.GetInvalidFileNameChars()) < 0;
        }

        private static bool IsInsideFolder(string path, string baseFolder)
        {
            // The base gets exactly one trailing separator, so base "C:\Data" accepts
            // "C:\Data\x.mdb" but not "C:\Data2\x.mdb". An empty base resolves against the current
            // directory, and the comparison ignores case.
            string fullBase = Path.GetFullPath(string.IsNullOrEmpty(baseFolder) ? "." : baseFolder)
                .TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            string fullPath = Path.GetFullPath(path);
            return fullPath.StartsWith(fullBase, StringComparison.OrdinalIgnoreCase);
        }

        private ItemEx GetFileNameByFileList(string strDB, string fileList)
        {
            try
            {
                string[] FileListArray = fileList.Split('\'');
                int index = 0;
                string strBeginPath = string.Empty;
                string _strFileName = string.Empty; 

				foreach (string _File in FileListArray)
				{
                    // Takes the first entry containing strDB anywhere in its path, so a folder
                    // name containing it also matches. The entry is split at the last backslash,
                    // the same way AddDataToListBox splits it.
                    if (_File.IndexOf(strDB) > -1)    // found
                    {
                        index = _File.LastIndexOf('\\');
                        strBeginPath = _File.Substring(0, index + 1);
				        _strFileName = _File.Substring(index + 1, _File.Length - (index + 1));
                        ItemEx iReportDB = new ItemEx(_strFileName, strBeginPath);
                        return iReportDB;
                    }
				}

                return null;
            }
            catch (Exception)
            {
                return null;
            }
        }

		#endregion

        #region Get the path for PACType
        /// <summary>
        /// Returns an empty string for a lite object-count server and for any type not listed, so
        /// callers then get paths relative to the current directory.
        /// </summary>
        private string GetPACTypeFolder(PAC_TYPE _PACType)
		{
			string strPath = string.Empty;
			switch(_PACType)
			{
					case PAC_TYPE.POS:
						strPath = strRemotePACDir + strpacID + "\\POS";
						break;
					case PAC_TYPE.CARD_ACCESS:
						strPath = strRemotePACDir + strpacID + "\\CA";
						break;
					case PAC_TYPE.OBJECT_COUNT:
						if( !isLiteVersion )
						{
							strPath = strRemotePACDir + strpacID + "\\IOPC";
						}
						break;
					case PAC_TYPE.ATM:
						strPath = strRemotePACDir + strpacID + "\\ATM";
						break;
			}

			return strPath;
		}

        #endregion

		public void ClosePACDownloadDB()
		{
			// Closes through the same path as the Close button, so the thread abort and the
			// disconnect also happen here.
			buttonClose_Click(this, EventArgs.Empty);
		}

		#region Delete the file in the List

		public void DeleteFileDB(string strFileDB, bool bFailedOfDownload)
		{
			string strPath = GetPACTypeFolder( activePACType );
			// Local files sit two levels deep, in folders named after prefixes of the file name:
			// "ABCDEFGH.mdb" maps to "<folder>\ABCD\ABCDEFG\ABCDEFGH.mdb". Names shorter than
			// seven characters make Substring throw, and this method does not catch it.
			string curFile = strPath + "\\" + strFileDB.Substring(0, 4) + "\\" + strFileDB.Substring(0, 7) + "\\" + strFileDB;
			bool bInside = IsSingleFolderName(strpacID) && IsInsideFolder(curFile, strPath);

			// After a failed download, the partial file is removed even if no list item names it.
			if( bFailedOfDownload && bInside )
			{
				try
				{
					System.IO.File.Delete(curFile);
				}
				catch(Exception)
				{
				}
			}

			for(int i=0 ; i<localDatabaselistBox.Items.Count ; i++)
			{
				if(string.Compare( strFileDB, localDatabaselistBox.Items[i].ToString()) == 0 )
				{
					// A path outside the type folder is never deleted; the item is only
					// deselected, which lets the delete loop in buttonDeleteDB_Click move on.
					if( !bInside )
					{
						localDatabaselistBox.SetSelected(i, false);
						break;
					}
					if( System.IO.File.Exists(curFile) )
					{
						try
						{
							System.IO.File.Delete(curFile);
						}
						catch(Exception)
						{
							// A file that cannot be deleted stays listed but is deselected, so the
							// caller's loop still ends.
							localDatabaselistBox.SetSelected(i, false);
							break;
						}
					}
					localDatabaselistBox.Items.RemoveAt(i);
					break;
				}
			}
		}

		#endregion

		/// <summary>
		/// Sets the version flags that GetPACTypeFolder, UpdateLocalListBox, downloadSpecificFile
		/// and timer_Elapsed read, so it should run before lists or downloads are handled.
		/// </summary>
		public void SetServerTypeInfo(bool bRealDataCapture, bool bLiteVersion, bool bULVersion)
		{
			isLiteVersion = bLiteVersion;
			isULVersion = bULVersion;
			isRealDataCaptureVersion = bRealDataCapture;
		}

		#region Thread Calling Functions

        public void AddServerList(string _fileList, PG_TYPE _pgType, string _pacID)
        {
            // Invoke runs the handler on the UI thread and blocks the caller until it returns. On
            // the UI thread the handler is called directly. Every method in this region follows
            // the same pattern with its own action code.
            if (InvokeRequired)
            {
                if (SetPACDDBManagementDelegate != null)
                {
                    this.Invoke(SetPACDDBManagementDelegate, new object[] { this, new ThreadPACDDBManagementEventArgs(PACDDB_ACTION.ADD_SERVERLIST, _fileList, _pgType, _pacID) });
                }
            }
            else
            {
                this.SetPACDDBManagement(this, new ThreadPACDDBManagementEventArgs(PACDDB_ACTION.ADD_SERVERLIST, _fileList, _pgType, _pacID));
            }
        }

		public void UpdateLocalList()
		{
			if( InvokeRequired )
			{
				if(SetPACDDBManagementDelegate != null)
				{
					this.Invoke(SetPACDDBManagementDelegate, new object[] { this, new ThreadPACDDBManagementEventArgs(PACDDB_ACTION.UPDATE_LOCALLIST) });
				}
			}
			else
			{
				this.SetPACDDBManagement(this, new ThreadPACDDBManagementEventArgs(PACDDB_ACTION.UPDATE_LOCALLIST));
			}
		}
        
		/// <summary>
		/// _index is the byte count read so far and _totalSize the file size; the handler uses
		/// their relation to choose the completion path.
		/// </summary>
		public void SetProgressBarValue(long _index, long _totalSize, bool _completed)
		{
			if(InvokeRequired)
			{
				if(SetPACDDBManagementDelegate != null)
				{
                    this.Invoke(SetPACDDBManagementDelegate, new object[] { this, new ThreadPACDDBManagementEventArgs(PACDDB_ACTION.SET_PROGRESSBAR_VALUE, _index, _totalSize, _completed) });
				}
			}
			else
			{
				this.SetPACDDBManagement(this, new ThreadPACDDBManagementEventArgs(PACDDB_ACTION.SET_PROGRESSBAR_VALUE, _index, _totalSize, _completed));
			}
		}

		public void InitProgressBar()
		{
			if(InvokeRequired)
			{
				if(SetPACDDBManagementDelegate != null)
				{
					this.Invoke(SetPACDDBManagementDelegate, new object[] { this, new ThreadPACDDBManagementEventArgs(PACDDB_ACTION.INIT_PROGRESSBAR) });
				}
			}
			else
			{
				this.SetPACDDBManagement(this, new ThreadPACDDBManagementEventArgs(PACDDB_ACTION.INIT_PROGRESSBAR));
			}

		}
		
		public void DownloadInitDB(string _fileList)
		{
			if(InvokeRequired)
			{
				if(SetPACDDBManagementDelegate != null)
				{
					this.Invoke(SetPACDDBManagementDelegate, new object[] { this, new ThreadPACDDBManagementEventArgs(PACDDB_ACTION.DOWNLOAD_INIT_DB, _fileList) });
				}
			}
			else
			{
				this.SetPACDDBManagement(this, new ThreadPACDDBManagementEventArgs(PACDDB_ACTION.DOWNLOAD_INIT_DB, _fileList));
			}
		}

		public void DisplayDownloadDBMessage(string _filename, long _status, string _pacID)
		{
			if(InvokeRequired)
			{
				if(SetPACDDBManagementDelegate != null)
				{
					this.Invoke(SetPACDDBManagementDelegate, new object[] { this, new ThreadPACDDBManagementEventArgs(PACDDB_ACTION.DISPLAY_MESSAGE, _filename, _status, _pacID, false) });
				}
			}
			else
			{
                this.SetPACDDBManagement(this, new ThreadPACDDBManagementEventArgs(PACDDB_ACTION.DISPLAY_MESSAGE, _filename, _status, _pacID, false));
			}

		}

		/// <summary>
		/// Called from both threads: downloadSpecificFile disables the buttons on the UI thread,
		/// and workers re-enable them after failures.
		/// </summary>
		public void SetButtonPACDownloadState(bool bEnable)
		{
			if(InvokeRequired)
			{
				if(SetPACDDBManagementDelegate != null)
				{
					this.Invoke(SetPACDDBManagementDelegate, new object[] { this, new ThreadPACDDBManagementEventArgs(PACDDB_ACTION.ENABLE_DOWNLOAD_DB, bEnable) });
				}
			}
			else
			{
				this.SetPACDDBManagement(this, new ThreadPACDDBManagementEventArgs(PACDDB_ACTION.ENABLE_DOWNLOAD_DB, bEnable));
			}
		}

		public void DeleteUncompeteFileDB(string _filename)
		{
			if(InvokeRequired)
			{
				if(SetPACDDBManagementDelegate != null)
				{
					this.Invoke(SetPACDDBManagementDelegate, new object[] { this, new ThreadPACDDBManagementEventArgs(PACDDB_ACTION.DELETE_DOWNLOAD_DB, _filename) });
				}
			}
			else
			{
				this.SetPACDDBManagement(this, new ThreadPACDDBManagementEventArgs(PACDDB_ACTION.DELETE_DOWNLOAD_DB, _filename));
			}
		}

		public void SetDownloadStatusText(MESSAGE_TYPE messageType)
		{
			if(InvokeRequired)
			{
				if(SetPACDDBManagementDelegate != null)
				{
					this.Invoke(SetPACDDBManagementDelegate, new object[] { this, new ThreadPACDDBManagementEventArgs(PACDDB_ACTION.SET_DOWNLOAD_STATUS_TEXT, messageType) });
				}
			}
			else
			{
				this.SetPACDDBManagement(this, new ThreadPACDDBManagementEventArgs(PACDDB_ACTION.SET_DOWNLOAD_STATUS_TEXT, messageType));
			}

		}

		#endregion

		#region Thread Callback Functions
		private void SetPACDDBManagement(object sender, ThreadPACDDBManagementEventArgs e)
		{
			// Runs only on the UI thread, reached either directly or through Invoke, so every
			// branch may touch controls.
			switch(e.action)
			{
				case PACDDB_ACTION.ADD_SERVERLIST:
                    AddDataToListBox(e.fileList, e.pgType, e.pacID);
					break;

				case PACDDB_ACTION.UPDATE_LOCALLIST:
					UpdateLocalListBox();
					break;

				case PACDDB_ACTION.SET_PROGRESSBAR_VALUE:
					// A completed report one byte short of the total is drawn as full and ends the
					// transfer: buttons back on, chain reset. A report whose index equals the
					// total starts the one-shot timer for the follow-up download instead.
					if ( e.completed && e.index +1 == e.totalSize )
					{
						ProgressBarSetData( e.index + 1, e.totalSize, e.completed);
						SetButtonPACDownloadState(true);
						bDownloadTrackingSetupFile = false;
					}
					else
					{
					    ProgressBarSetData( e.index, e.totalSize, e.completed);
						if( e.index == e.totalSize )
						{
	                        timer.Enabled = true;
						}
					}
					break;

				case PACDDB_ACTION.INIT_PROGRESSBAR:
					ProgressBarInit();
					break;

				case PACDDB_ACTION.DISPLAY_MESSAGE:
                    string szTemp = string.Empty;

                    // The status code arrives in the index field of the event args.
                    switch ((GLOBAL_VALUE.PACDB_DOWNLOAD_STATUS)e.index)
                    {
                        case GLOBAL_VALUE.PACDB_DOWNLOAD_STATUS.DOWNLOAD_FAILED_OF_FULL_DISK_ON_SERVER:
                            szTemp = this.strDownloadFailedOfFullDiskOnServer;
                            break;
                        case GLOBAL_VALUE.PACDB_DOWNLOAD_STATUS.DOWNLOAD_FAILED_OF_FULL_DISK_ON_REMOTE:
                            // The warning template is filled with the first character of the
                            // remote data directory.
                            szTemp = string.Format(this.strDiskFullWarning, strRemotePACDir[0]);
                            break;
                        default:
                            szTemp = this.strDownloadFailedOfCommonReason;
                            break;
                    }

					// Every failure also re-enables the buttons, so the user can retry after
					// dismissing the box.
					MessageBox.Show(this,szTemp, this.strDiskFullWarningTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					SetButtonPACDownloadState(true);
					break;

				case PACDDB_ACTION.DOWNLOAD_INIT_DB:                
                    strFileList = e.fileList;
					break;

				case PACDDB_ACTION.ENABLE_DOWNLOAD_DB:
					buttonDownloadDB.Enabled = e.enableStatus;
					buttonDeleteDB.Enabled = e.enableStatus;
					buttonClose.Enabled = e.enableStatus;
                    // Downloading is the opposite of the buttons' enabled state, so this flag
                    // turns true as soon as a download disables them.
                    bPACDownloading = !(e.enableStatus);
					break;

				case  PACDDB_ACTION.DELETE_DOWNLOAD_DB:
					string temp = e.fileList;
					// Support databases are left on disk after a failed transfer; only user files
					// are cleaned up. A name without a backslash is ignored.
					if( temp.CompareTo("ReportingDb.mdb") != 0 && temp.CompareTo("cloneCA.mdb")!=0  && temp.CompareTo("CloneATM.mdb")!=0  && temp.CompareTo("TrackingSetup.mdb")!=0 && temp.CompareTo("Matching.mdb")!=0 )
					{
						int nFIndex=temp.LastIndexOf("\\");
						if(nFIndex != -1)
						{
							try
							{
								temp =  temp.Substring(nFIndex + 1,temp.Length - (nFIndex+1) );
								DeleteFileDB(temp, true);
							}
							catch(Exception)
							{
							}
						}
					}
					break;

				case PACDDB_ACTION.SET_DOWNLOAD_STATUS_TEXT:
					switch(e.messageType)
					{
						case MESSAGE_TYPE.FAIL:
                            // A failure replaces the whole title with the failed status text; a
                            // success leaves the last progress title in place.
                            this.Text = string.Format("{0}", this.strDownloadStatusFailed);
							break;

						case MESSAGE_TYPE.SUCCEED:
							break;
					}
					break;
			}
		}
		#endregion
	}
}
