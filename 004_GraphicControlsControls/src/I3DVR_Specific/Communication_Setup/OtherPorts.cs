/*
 * A modal dialog for editing six TCP port numbers: main control, live search, PAC database
 * download and three backups, with localized text and button images. The caller seeds it with
 * setPorts, which also supplies a text-overlay port that no box shows, and with SetCurrentPorts,
 * which records the ports now configured. ApplyCurrentUICulture, run through the CurrentUICulture
 * setter, loads the messages the OK handler shows. On OK the six boxes are parsed, range-checked,
 * checked for duplicates and, when changed, test-bound. Only then are the fields updated and
 * DialogResult set to OK, after which getPorts hands the values back.
 */
using System;
using System.Drawing;
using System.Resources;
using System.Net;
using System.Net.Sockets;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;
using System.Media;
using System.Reflection;

using Resources;
using GraphicControls.Utils;
using GraphicControls.Controls.Buttons;
using GraphicControls.Controls.TextBoxes;
using GraphicControls.Controls.PELBETRO_Specific.Parent;

namespace GraphicControls.Controls.PELBETRO_Specific.Communication_Setup
{
	public class OtherPorts : ParentForm
	{
		// ************************
		//     Multi-Language
		// ************************

		#region Variables of Multi-Language

		// Here is the basis (in Multi-Language) setting for widgets in Other Ports ..
		public CultureInfo CurrentUICulture
        {
			// Reloads every image and string only when the culture name differs under a
			// case-sensitive comparison, so assigning an equal culture does nothing; a null value
			// throws on value.Name.
			set
            {
                if (string.Compare(cultureInfo.Name, value.Name, false, CultureInfo.InvariantCulture) != 0)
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

        /// <summary>
        /// Bounds for the OK handler, both inclusive: 5001 and 65535 pass, 5000 fails. The text
        /// boxes accept up to 99999, so a value like 70000 reaches this check and is rejected here.
        /// </summary>
        private const int MIN_PORT_VALUE = 5001;
        private const int MAX_PORT_VALUE = 65535;

        private GraphicControls.Controls.Buttons.Button buttonOtherPortsOK;
        private GraphicControls.Controls.Buttons.Button buttonOtherPortsCancel;
        private System.Windows.Forms.Label labelOtherPortsMainControl;
        private GraphicControls.Controls.TextBoxes.TextBoxInteger textBoxOtherPortsMainControl;
        private System.ComponentModel.Container components;
        private System.Windows.Forms.Label labelOtherPortsSearch;
        private System.Windows.Forms.Label labelOtherPortsBackup1;
        private System.Windows.Forms.Label labelOtherPortsPacDatabase;
        private System.Windows.Forms.Label labelOtherPortsBackup2;
        private System.Windows.Forms.Label labelOtherPortsBackup3;
        private GraphicControls.Controls.TextBoxes.TextBoxInteger textBoxOtherPortsLiveSearch;
        private GraphicControls.Controls.TextBoxes.TextBoxInteger textBoxOtherPortsPacDatabase;
        private GraphicControls.Controls.TextBoxes.TextBoxInteger textBoxOtherPortsBackup3;
        private GraphicControls.Controls.TextBoxes.TextBoxInteger textBoxOtherPortsBackup1;
        private GraphicControls.Controls.TextBoxes.TextBoxInteger textBoxOtherPortsBackup2;
        private string sDuplicatedPortNotify;
        private string sInvalidPortNotify;
        private string sInvalidPortTitle;
        private GraphicControls.Controls.Buttons.Button buttonOtherPortsDefault;
        private System.Windows.Forms.Label labelNote;

        /// <summary>
        /// Ports of the current configuration in the order main control, live search, PAC database,
        /// backup 1 to 3, filled by SetCurrentPorts. The OK handler relies on this same order when
        /// comparing them with the typed values. Until filled, all six are zero.
        /// </summary>
        private int[] arrCurrentPorts = new int[6];
        private string strUsedPortsMsg = string.Empty;
        private string strUsedPortsMsgTitle = string.Empty;

        /// <summary>
        /// Hold -1 until setPorts runs; afterwards they keep the seeded values until a successful
        /// OK overwrites them.
        /// </summary>
        private int nMainControlPort = -1;
        private int nLiveSearchPort = -1;
        private int nPacDbPort = -1;
        /// <summary>
        /// Set by setPorts to the caller's array, which must have at least three elements. Because
        /// the reference itself is kept, a successful OK writes the new backup ports straight into
        /// the caller's array.
        /// </summary>
        private int[] nBackupPort;
        /// <summary>
        /// Not shown in any box; used only as a seventh value in the duplicate check, so none of
        /// the six ports may equal it.
        /// </summary>
        private int nTextOverlayPort = -1;

        private CultureInfo cultureInfo = CultureInfo.InvariantCulture;
        private readonly Assembly resourceAssembly = Resources.ResourcesInterface.Assembly;
        private readonly string graphicResourceFileName = "Resources.Resources.Main_Panel.Setup_Mode.Communication_Setup.CommunicationSetup";
        private readonly string graphicResourceSharedFileName = "Resources.Resources.Main_Panel.Setup_Mode.SetupMode";
        private readonly string stringResourceFileName = "Resources.Resources.Main_Panel.Setup_Mode.Communication_Setup.CommunicationSetup";
        #endregion

        /// <summary>
        /// Controls keep the images and captions from InitializeComponent until
        /// ApplyCurrentUICulture replaces them.
        /// </summary>
        public OtherPorts() : base()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            StartPosition = FormStartPosition.CenterScreen;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Refresh GUI with the right language ..

        /// <summary>
        /// Each of the three buttons gets four state images from the shared setup resources, and
        /// the title, labels and message texts come from the communication setup strings, all for
        /// CurrentUICulture. The warning strings used by the OK handler are assigned only here, so
        /// this must run before the user can press OK.
        /// </summary>
        public void ApplyCurrentUICulture()
        {
            // Refresh all elements for the right language ..
            buttonOtherPortsDefault.NormalImage = ResourceHelper.LoadBitmap(resourceAssembly, 
                graphicResourceSharedFileName, "defaults1.png", this.CurrentUICulture);
            buttonOtherPortsDefault.OverImage = ResourceHelper.LoadBitmap(resourceAssembly, 
                graphicResourceSharedFileName, "defaults2.png", this.CurrentUICulture);
            buttonOtherPortsDefault.PressedImage = ResourceHelper.LoadBitmap(resourceAssembly, 
                graphicResourceSharedFileName, "defaults3.png", this.CurrentUICulture);
            buttonOtherPortsDefault.DisabledImage = ResourceHelper.LoadBitmap(resourceAssembly, 
                graphicResourceSharedFileName, "defaults4.png", this.CurrentUICulture);

            buttonOtherPortsOK.NormalImage = ResourceHelper.LoadBitmap(resourceAssembly, 
                graphicResourceSharedFileName, "ok_cancel_size1.png", this.CurrentUICulture);
            buttonOtherPortsOK.OverImage = ResourceHelper.LoadBitmap(resourceAssembly, 
                graphicResourceSharedFileName, "ok_cancel_size2.png", this.CurrentUICulture);
            buttonOtherPortsOK.PressedImage = ResourceHelper.LoadBitmap(resourceAssembly, 
                graphicResourceSharedFileName, "ok_cancel_size3.png", this.CurrentUICulture);
            buttonOtherPortsOK.DisabledImage = ResourceHelper.LoadBitmap(resourceAssembly, 
                graphicResourceSharedFileName, "ok_cancel_size4.png", this.CurrentUICulture);

            buttonOtherPortsCancel.NormalImage = ResourceHelper.LoadBitmap(resourceAssembly, 
                graphicResourceSharedFileName, "cancel1.png", this.CurrentUICulture);
            buttonOtherPortsCancel.OverImage = ResourceHelper.LoadBitmap(resourceAssembly, 
                graphicResourceSharedFileName, "cancel2.png", this.CurrentUICulture);
            buttonOtherPortsCancel.PressedImage = ResourceHelper.LoadBitmap(resourceAssembly, 
                graphicResourceSharedFileName, "cancel3.png", this.CurrentUICulture);
            buttonOtherPortsCancel.DisabledImage = ResourceHelper.LoadBitmap(resourceAssembly, 
                graphicResourceSharedFileName, "cancel4.png", this.CurrentUICulture);

            this.Text = ResourceHelper.LoadString(resourceAssembly, 
                stringResourceFileName, "labelOtherPorts", this.CurrentUICulture);

            // Refresh all elements for the right language ..
            this.labelOtherPortsMainControl.Text = ResourceHelper.LoadString(resourceAssembly, 
                stringResourceFileName, "labelMainControlPort", this.CurrentUICulture);
            this.labelOtherPortsSearch.Text = ResourceHelper.LoadString(resourceAssembly, 
                stringResourceFileName, "labelLiveSearchPort", this.CurrentUICulture);
            this.labelOtherPortsPacDatabase.Text = ResourceHelper.LoadString(resourceAssembly, 
                stringResourceFileName, "labelPacDatabasePort", this.CurrentUICulture);
            this.labelOtherPortsBackup1.Text = ResourceHelper.LoadString(resourceAssembly, 
                stringResourceFileName, "labelBackupPort1", this.CurrentUICulture);
            this.labelOtherPortsBackup2.Text = ResourceHelper.LoadString(resourceAssembly, 
                stringResourceFileName, "labelBackupPort2", this.CurrentUICulture);
            this.labelOtherPortsBackup3.Text = ResourceHelper.LoadString(resourceAssembly, 
                stringResourceFileName, "labelBackupPort3", this.CurrentUICulture);
            this.labelNote.Text = ResourceHelper.LoadString(resourceAssembly, 
                stringResourceFileName, "labelNote", this.CurrentUICulture);

            // Message texts kept for buttonOtherPortsOK_Click and shown only when one of its
            // checks fails.
            sDuplicatedPortNotify = ResourceHelper.LoadString(resourceAssembly, 
                stringResourceFileName, "msgDuplicatePort", this.CurrentUICulture);
            sInvalidPortNotify = ResourceHelper.LoadString(resourceAssembly, 
                stringResourceFileName, "msgInvalidPort", this.CurrentUICulture);
            sInvalidPortTitle = ResourceHelper.LoadString(resourceAssembly, 
                stringResourceFileName, "msgInvalidPortTitle", this.CurrentUICulture);

            strUsedPortsMsg = ResourceHelper.LoadString(resourceAssembly, 
                stringResourceFileName, "msgUsedPorts", this.CurrentUICulture);
            strUsedPortsMsgTitle = ResourceHelper.LoadString(resourceAssembly, 
                stringResourceFileName, "msgUsedPortsTitle", this.CurrentUICulture);
        }

        #endregion

        #region Windows Form Designer generated code
        /// <summary>
        /// Lays out six 5-character integer boxes beside their labels, the Default, OK and Cancel
        /// buttons along the bottom, and a fixed dialog frame without a control box. Cancel carries
        /// DialogResult.Cancel, so it closes the form without a handler. OK is wired to
        /// buttonOtherPortsOK_Click and closes the form only when that handler sets DialogResult.
        /// </summary>
        private void InitializeComponent()
        {
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(OtherPorts));
            this.buttonOtherPortsOK = new GraphicControls.Controls.Buttons.Button();
            this.buttonOtherPortsCancel = new GraphicControls.Controls.Buttons.Button();
            this.labelOtherPortsMainControl = new System.Windows.Forms.Label();
            this.textBoxOtherPortsMainControl = new GraphicControls.Controls.TextBoxes.TextBoxInteger();
            this.textBoxOtherPortsLiveSearch = new GraphicControls.Controls.TextBoxes.TextBoxInteger();
            this.textBoxOtherPortsPacDatabase = new GraphicControls.Controls.TextBoxes.TextBoxInteger();
            this.textBoxOtherPortsBackup3 = new GraphicControls.Controls.TextBoxes.TextBoxInteger();
            this.textBoxOtherPortsBackup1 = new GraphicControls.Controls.TextBoxes.TextBoxInteger();
            this.textBoxOtherPortsBackup2 = new GraphicControls.Controls.TextBoxes.TextBoxInteger();
            this.labelOtherPortsSearch = new System.Windows.Forms.Label();
            this.labelOtherPortsBackup1 = new System.Windows.Forms.Label();
            this.labelOtherPortsPacDatabase = new System.Windows.Forms.Label();
            this.labelOtherPortsBackup2 = new System.Windows.Forms.Label();
            this.labelOtherPortsBackup3 = new System.Windows.Forms.Label();
            this.buttonOtherPortsDefault = new GraphicControls.Controls.Buttons.Button();
            this.labelNote = new System.Windows.Forms.Label();
            this.SuspendLayout();
                // 
                // buttonOtherPortsOK
                // 
                this.buttonOtherPortsOK.AllowToggleWhenEnableFalse = false;
                this.buttonOtherPortsOK.BackColor = System.Drawing.Color.Transparent;
                this.buttonOtherPortsOK.DisplayButtonText = "";
                this.buttonOtherPortsOK.DisplayTextColor = System.Drawing.Color.WhiteSmoke;
                this.buttonOtherPortsOK.DragAndDrop = false;
                this.buttonOtherPortsOK.EnableText = false;
                this.buttonOtherPortsOK.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
                this.buttonOtherPortsOK.ForeColor = System.Drawing.Color.Transparent;
                this.buttonOtherPortsOK.Location = new System.Drawing.Point(89, 248);
                this.buttonOtherPortsOK.Name = "buttonOtherPortsOK";
                this.buttonOtherPortsOK.NormalImage = ((System.Drawing.Image)(resources.GetObject("buttonOtherPortsOK.NormalImage")));
                this.buttonOtherPortsOK.Size = new System.Drawing.Size(72, 25);
                this.buttonOtherPortsOK.SizeOfFont = 15;
                this.buttonOtherPortsOK.TabIndex = 93;
                this.buttonOtherPortsOK.TextAlignment = System.Drawing.StringAlignment.Center;
                this.buttonOtherPortsOK.TransparencyEnabled = false;
                this.buttonOtherPortsOK.TransparentPoint = new System.Drawing.Point(1, 1);
                this.buttonOtherPortsOK.UseAlphaChannel = false;
                this.buttonOtherPortsOK.Click += new System.EventHandler(this.buttonOtherPortsOK_Click);
                // 
                // buttonOtherPortsCancel
                // 
                this.buttonOtherPortsCancel.AllowToggleWhenEnableFalse = false;
                this.buttonOtherPortsCancel.BackColor = System.Drawing.Color.Transparent;
                this.buttonOtherPortsCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
                this.buttonOtherPortsCancel.DisplayButtonText = "";
                this.buttonOtherPortsCancel.DisplayTextColor = System.Drawing.Color.WhiteSmoke;
                this.buttonOtherPortsCancel.DragAndDrop = false;
                this.buttonOtherPortsCancel.EnableText = false;
                this.buttonOtherPortsCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
                this.buttonOtherPortsCancel.ForeColor = System.Drawing.Color.Transparent;
                this.buttonOtherPortsCancel.Location = new System.Drawing.Point(170, 248);
                this.buttonOtherPortsCancel.Name = "buttonOtherPortsCancel";
                this.buttonOtherPortsCancel.NormalImage = ((System.Drawing.Image)(resources.GetObject("buttonOtherPortsCancel.NormalImage")));
                this.buttonOtherPortsCancel.Size = new System.Drawing.Size(72, 25);
                this.buttonOtherPortsCancel.SizeOfFont = 15;
                this.buttonOtherPortsCancel.TabIndex = 94;
                this.buttonOtherPortsCancel.TextAlignment = System.Drawing.StringAlignment.Center;
                this.buttonOtherPortsCancel.TransparencyEnabled = false;
                this.buttonOtherPortsCancel.TransparentPoint = new System.Drawing.Point(1, 1);
                this.buttonOtherPortsCancel.UseAlphaChannel = false;
                // 
                // labelOtherPortsMainControl
                // 
                this.labelOtherPortsMainControl.Location = new System.Drawing.Point(12, 24);
                this.labelOtherPortsMainControl.Name = "labelOtherPortsMainControl";
                this.labelOtherPortsMainControl.Size = new System.Drawing.Size(158, 16);
                this.labelOtherPortsMainControl.TabIndex = 95;
                this.labelOtherPortsMainControl.Text = "Main Control Port";
                // 
                // textBoxOtherPortsMainControl
                // 
                this.textBoxOtherPortsMainControl.AllowNegative = false;
                this.textBoxOtherPortsMainControl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
                this.textBoxOtherPortsMainControl.DecimalPoint = '.';
                this.textBoxOtherPortsMainControl.DigitsInGroup = 0;
                this.textBoxOtherPortsMainControl.Double = ((double)(0));
                this.textBoxOtherPortsMainControl.Flags = 65536;
                this.textBoxOtherPortsMainControl.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
                this.textBoxOtherPortsMainControl.GroupSeparator = ',';
                this.textBoxOtherPortsMainControl.Int = 0;
                this.textBoxOtherPortsMainControl.Location = new System.Drawing.Point(176, 20);
                this.textBoxOtherPortsMainControl.Long = ((Int64)(0));
                this.textBoxOtherPortsMainControl.MaxDecimalPlaces = 0;
                this.textBoxOtherPortsMainControl.MaxWholeDigits = 9;
                this.textBoxOtherPortsMainControl.Name = "textBoxOtherPortsMainControl";
                this.textBoxOtherPortsMainControl.NegativeSign = '-';
                this.textBoxOtherPortsMainControl.Prefix = "";
                this.textBoxOtherPortsMainControl.RangeMax = 99999;
                this.textBoxOtherPortsMainControl.RangeMin = ((double)(0));
                this.textBoxOtherPortsMainControl.Size = new System.Drawing.Size(64, 20);
                this.textBoxOtherPortsMainControl.TabIndex = 96;
                this.textBoxOtherPortsMainControl.Text = "0";
                this.textBoxOtherPortsMainControl.MaxLength = 5;
                // 
                // textBoxOtherPortsLiveSearch
                // 
                this.textBoxOtherPortsLiveSearch.AllowNegative = false;
                this.textBoxOtherPortsLiveSearch.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
                this.textBoxOtherPortsLiveSearch.DecimalPoint = '.';
                this.textBoxOtherPortsLiveSearch.DigitsInGroup = 0;
                this.textBoxOtherPortsLiveSearch.Double = ((double)(0));
                this.textBoxOtherPortsLiveSearch.Flags = 65536;
                this.textBoxOtherPortsLiveSearch.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
                this.textBoxOtherPortsLiveSearch.GroupSeparator = ',';
                this.textBoxOtherPortsLiveSearch.Int = 0;
                this.textBoxOtherPortsLiveSearch.Location = new System.Drawing.Point(176, 50);
                this.textBoxOtherPortsLiveSearch.Long = ((Int64)(0));
                this.textBoxOtherPortsLiveSearch.MaxDecimalPlaces = 0;
                this.textBoxOtherPortsLiveSearch.MaxWholeDigits = 9;
                this.textBoxOtherPortsLiveSearch.Name = "textBoxOtherPortsLiveSearch";
                this.textBoxOtherPortsLiveSearch.NegativeSign = '-';
                this.textBoxOtherPortsLiveSearch.Prefix = "";
                this.textBoxOtherPortsLiveSearch.RangeMax = 99999;
                this.textBoxOtherPortsLiveSearch.RangeMin = ((double)(0));
                this.textBoxOtherPortsLiveSearch.Size = new System.Drawing.Size(64, 20);
                this.textBoxOtherPortsLiveSearch.TabIndex = 97;
                this.textBoxOtherPortsLiveSearch.Text = "0";
                this.textBoxOtherPortsLiveSearch.MaxLength = 5;
                // 
                // textBoxOtherPortsPacDatabase
                // 
                this.textBoxOtherPortsPacDatabase.AllowNegative = false;
                this.textBoxOtherPortsPacDatabase.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
                this.textBoxOtherPortsPacDatabase.DecimalPoint = '.';
                this.textBoxOtherPortsPacDatabase.DigitsInGroup = 0;
                this.textBoxOtherPortsPacDatabase.Double = ((double)(0));
                this.textBoxOtherPortsPacDatabase.Flags = 65536;
                this.textBoxOtherPortsPacDatabase.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
                this.textBoxOtherPortsPacDatabase.GroupSeparator = ',';
                this.textBoxOtherPortsPacDatabase.Int = 0;
                this.textBoxOtherPortsPacDatabase.Location = new System.Drawing.Point(176, 82);
                this.textBoxOtherPortsPacDatabase.Long = ((Int64)(0));
                this.textBoxOtherPortsPacDatabase.MaxDecimalPlaces = 0;
                this.textBoxOtherPortsPacDatabase.MaxWholeDigits = 9;
                this.textBoxOtherPortsPacDatabase.Name = "textBoxOtherPortsPacDatabase";
                this.textBoxOtherPortsPacDatabase.NegativeSign = '-';
                this.textBoxOtherPortsPacDatabase.Prefix = "";
                this.textBoxOtherPortsPacDatabase.RangeMax = 99999;
                this.textBoxOtherPortsPacDatabase.RangeMin = ((double)(0));
                this.textBoxOtherPortsPacDatabase.Size = new System.Drawing.Size(64, 20);
                this.textBoxOtherPortsPacDatabase.TabIndex = 98;
                this.textBoxOtherPortsPacDatabase.Text = "0";
                this.textBoxOtherPortsPacDatabase.MaxLength = 5;
                // 
                // textBoxOtherPortsBackup3
                // 
                this.textBoxOtherPortsBackup3.AllowNegative = false;
                this.textBoxOtherPortsBackup3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
                this.textBoxOtherPortsBackup3.DecimalPoint = '.';
                this.textBoxOtherPortsBackup3.DigitsInGroup = 0;
                this.textBoxOtherPortsBackup3.Double = ((double)(0));
                this.textBoxOtherPortsBackup3.Flags = 65536;
                this.textBoxOtherPortsBackup3.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
                this.textBoxOtherPortsBackup3.GroupSeparator = ',';
                this.textBoxOtherPortsBackup3.Int = 0;
                this.textBoxOtherPortsBackup3.Location = new System.Drawing.Point(176, 178);
                this.textBoxOtherPortsBackup3.Long = ((Int64)(0));
                this.textBoxOtherPortsBackup3.MaxDecimalPlaces = 0;
                this.textBoxOtherPortsBackup3.MaxWholeDigits = 9;
                this.textBoxOtherPortsBackup3.Name = "textBoxOtherPortsBackup3";
                this.textBoxOtherPortsBackup3.NegativeSign = '-';
                this.textBoxOtherPortsBackup3.Prefix = "";
                this.textBoxOtherPortsBackup3.RangeMax = 99999;
                this.textBoxOtherPortsBackup3.RangeMin = ((double)(0));
                this.textBoxOtherPortsBackup3.Size = new System.Drawing.Size(64, 20);
                this.textBoxOtherPortsBackup3.TabIndex = 99;
                this.textBoxOtherPortsBackup3.Text = "0";
                this.textBoxOtherPortsBackup3.MaxLength = 5;
                // 
                // textBoxOtherPortsBackup1
                // 
                this.textBoxOtherPortsBackup1.AllowNegative = false;
                this.textBoxOtherPortsBackup1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
                this.textBoxOtherPortsBackup1.DecimalPoint = '.';
                this.textBoxOtherPortsBackup1.DigitsInGroup = 0;
                this.textBoxOtherPortsBackup1.Double = ((double)(0));
                this.textBoxOtherPortsBackup1.Flags = 65536;
                this.textBoxOtherPortsBackup1.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
                this.textBoxOtherPortsBackup1.GroupSeparator = ',';
                this.textBoxOtherPortsBackup1.Int = 0;
                this.textBoxOtherPortsBackup1.Location = new System.Drawing.Point(176, 114);
                this.textBoxOtherPortsBackup1.Long = ((Int64)(0));
                this.textBoxOtherPortsBackup1.MaxDecimalPlaces = 0;
                this.textBoxOtherPortsBackup1.MaxWholeDigits = 9;
                this.textBoxOtherPortsBackup1.Name = "textBoxOtherPortsBackup1";
                this.textBoxOtherPortsBackup1.NegativeSign = '-';
                this.textBoxOtherPortsBackup1.Prefix = "";
                this.textBoxOtherPortsBackup1.RangeMax = 99999;
                this.textBoxOtherPortsBackup1.RangeMin = ((double)(0));
                this.textBoxOtherPortsBackup1.Size = new System.Drawing.Size(64, 20);
                this.textBoxOtherPortsBackup1.TabIndex = 100;
                this.textBoxOtherPortsBackup1.Text = "0";
                this.textBoxOtherPortsBackup1.MaxLength = 5;
                // 
                // textBoxOtherPortsBackup2
                // 
                this.textBoxOtherPortsBackup2.AllowNegative = false;
                this.textBoxOtherPortsBackup2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
                this.textBoxOtherPortsBackup2.DecimalPoint = '.';
                this.textBoxOtherPortsBackup2.DigitsInGroup = 0;
                this.textBoxOtherPortsBackup2.Double = ((double)(0));
                this.textBoxOtherPortsBackup2.Flags = 65536;
                this.textBoxOtherPortsBackup2.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
                this.textBoxOtherPortsBackup2.GroupSeparator = ',';
                this.textBoxOtherPortsBackup2.Int = 0;
                this.textBoxOtherPortsBackup2.Location = new System.Drawing.Point(176, 146);
                this.textBoxOtherPortsBackup2.Long = ((Int64)(0));
                this.textBoxOtherPortsBackup2.MaxDecimalPlaces = 0;
                this.textBoxOtherPortsBackup2.MaxWholeDigits = 9;
                this.textBoxOtherPortsBackup2.Name = "textBoxOtherPortsBackup2";
                this.textBoxOtherPortsBackup2.NegativeSign = '-';
                this.textBoxOtherPortsBackup2.Prefix = "";
                this.textBoxOtherPortsBackup2.RangeMax = 99999;
                this.textBoxOtherPortsBackup2.RangeMin = ((double)(0));
                this.textBoxOtherPortsBackup2.Size = new System.Drawing.Size(64, 20);
                this.textBoxOtherPortsBackup2.TabIndex = 101;
                this.textBoxOtherPortsBackup2.Text = "0";
                this.textBoxOtherPortsBackup2.MaxLength = 5;
                // 
                // labelOtherPortsSearch
                // 
                this.labelOtherPortsSearch.Location = new System.Drawing.Point(12, 56);
                this.labelOtherPortsSearch.Name = "labelOtherPortsSearch";
                this.labelOtherPortsSearch.Size = new System.Drawing.Size(158, 16);
                this.labelOtherPortsSearch.TabIndex = 102;
                this.labelOtherPortsSearch.Text = "Search - Live Port";
                // 
                // labelOtherPortsBackup1
                // 
                this.labelOtherPortsBackup1.Location = new System.Drawing.Point(12, 120);
                this.labelOtherPortsBackup1.Name = "labelOtherPortsBackup1";
                this.labelOtherPortsBackup1.Size = new System.Drawing.Size(158, 16);
                this.labelOtherPortsBackup1.TabIndex = 103;
                this.labelOtherPortsBackup1.Text = "Backup Port 1";
                // 
                // labelOtherPortsPacDatabase
                // 
                this.labelOtherPortsPacDatabase.Location = new System.Drawing.Point(12, 88);
                this.labelOtherPortsPacDatabase.Name = "labelOtherPortsPacDatabase";
                this.labelOtherPortsPacDatabase.Size = new System.Drawing.Size(158, 16);
                this.labelOtherPortsPacDatabase.TabIndex = 104;
                this.labelOtherPortsPacDatabase.Text = "PAC Database Download Port";
                // 
                // labelOtherPortsBackup2
                // 
                this.labelOtherPortsBackup2.Location = new System.Drawing.Point(12, 152);
                this.labelOtherPortsBackup2.Name = "labelOtherPortsBackup2";
                this.labelOtherPortsBackup2.Size = new System.Drawing.Size(158, 16);
                this.labelOtherPortsBackup2.TabIndex = 105;
                this.labelOtherPortsBackup2.Text = "Backup Port 2";
                // 
                // labelOtherPortsBackup3
                // 
                this.labelOtherPortsBackup3.Location = new System.Drawing.Point(12, 184);
                this.labelOtherPortsBackup3.Name = "labelOtherPortsBackup3";
                this.labelOtherPortsBackup3.Size = new System.Drawing.Size(158, 16);
                this.labelOtherPortsBackup3.TabIndex = 106;
                this.labelOtherPortsBackup3.Text = "Backup Port 3";
                // 
                // buttonOtherPortsDefault
                // 
                this.buttonOtherPortsDefault.AllowToggleWhenEnableFalse = false;
                this.buttonOtherPortsDefault.BackColor = System.Drawing.Color.Transparent;
                this.buttonOtherPortsDefault.DisplayButtonText = "";
                this.buttonOtherPortsDefault.DisplayTextColor = System.Drawing.Color.WhiteSmoke;
                this.buttonOtherPortsDefault.DragAndDrop = false;
                this.buttonOtherPortsDefault.EnableText = false;
                this.buttonOtherPortsDefault.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
                this.buttonOtherPortsDefault.ForeColor = System.Drawing.Color.Transparent;
                this.buttonOtherPortsDefault.Location = new System.Drawing.Point(8, 248);
                this.buttonOtherPortsDefault.Name = "buttonOtherPortsDefault";
                this.buttonOtherPortsDefault.NormalImage = ((System.Drawing.Image)(resources.GetObject("buttonOtherPortsDefault.NormalImage")));
                this.buttonOtherPortsDefault.Size = new System.Drawing.Size(72, 25);
                this.buttonOtherPortsDefault.SizeOfFont = 15;
                this.buttonOtherPortsDefault.TabIndex = 107;
                this.buttonOtherPortsDefault.TextAlignment = System.Drawing.StringAlignment.Center;
                this.buttonOtherPortsDefault.TransparencyEnabled = false;
                this.buttonOtherPortsDefault.TransparentPoint = new System.Drawing.Point(1, 1);
                this.buttonOtherPortsDefault.UseAlphaChannel = false;
                this.buttonOtherPortsDefault.Click += new System.EventHandler(this.buttonOtherPortsDefault_Click);
                // 
                // labelNote
                // 
                this.labelNote.Location = new System.Drawing.Point(10, 216);
                this.labelNote.Name = "labelNote";
                this.labelNote.Size = new System.Drawing.Size(232, 16);
                this.labelNote.TabIndex = 108;
                this.labelNote.Text = "( Valid port range is from 5001 to 65535 )";
                this.labelNote.TextAlign = System.Drawing.ContentAlignment.TopCenter;
                // 
                // OtherPorts
                // 
                this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
                this.ClientSize = new System.Drawing.Size(254, 288);
                this.ControlBox = false;
                this.Controls.Add(this.labelNote);
                this.Controls.Add(this.buttonOtherPortsDefault);
                this.Controls.Add(this.labelOtherPortsBackup3);
                this.Controls.Add(this.labelOtherPortsBackup2);
                this.Controls.Add(this.labelOtherPortsPacDatabase);
                this.Controls.Add(this.labelOtherPortsBackup1);
                this.Controls.Add(this.labelOtherPortsSearch);
                this.Controls.Add(this.textBoxOtherPortsBackup2);
                this.Controls.Add(this.textBoxOtherPortsBackup1);
                this.Controls.Add(this.textBoxOtherPortsBackup3);
                this.Controls.Add(this.textBoxOtherPortsPacDatabase);
                this.Controls.Add(this.textBoxOtherPortsLiveSearch);
                this.Controls.Add(this.textBoxOtherPortsMainControl);
                this.Controls.Add(this.labelOtherPortsMainControl);
                this.Controls.Add(this.buttonOtherPortsCancel);
                this.Controls.Add(this.buttonOtherPortsOK);
                this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
                this.MaximizeBox = false;
                this.MinimizeBox = false;
                this.Name = "OtherPorts";
                this.ShowInTaskbar = false;
                this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
                this.Text = "Other Ports";
                this.ResumeLayout(false);
        }

        /// <summary>
        /// Together with ControlBox being false, swallowing Alt+F4 here leaves the buttons as the
        /// only way to close the dialog; returning true marks the key as handled so the base form
        /// never sees it.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keys)
        {
            Keys altF4 = Keys.F4 | Keys.Alt;
            if ((altF4 & keys) == altF4)
                return true;
            return base.ProcessCmdKey(ref msg, keys);
        }

        /// <summary>
        /// Copies the configured ports into arrCurrentPorts in the order the OK handler expects;
        /// backupPort must hold at least three entries. Without this call every entry stays zero,
        /// so every typed port counts as changed and is test-bound.
        /// </summary>
        public void SetCurrentPorts(CPPWrapper.CSCommunicationSetup _commSetup)
        {
            arrCurrentPorts[0] = _commSetup.comSetting.controlPort;
            arrCurrentPorts[1] = _commSetup.comSetting.livesearchPort;
            arrCurrentPorts[2] = _commSetup.comSetting.pacdbPort;
            arrCurrentPorts[3] = _commSetup.comSetting.backupPort[0];
            arrCurrentPorts[4] = _commSetup.comSetting.backupPort[1];
            arrCurrentPorts[5] = _commSetup.comSetting.backupPort[2];
        }

        /// <summary>
        /// Reports a port as used when binding a TCP socket to it on all IPv4 addresses fails; any
        /// exception counts, not only an address already in use. A successful bind is closed right
        /// away, so the check leaves no listener behind.
        /// </summary>
        private bool IsUsedPort(int _port)
        {
            bool bIsUsedPort = false;
            try
            {
                System.Net.IPEndPoint ipEndPoint = new IPEndPoint(IPAddress.Any, _port);
                System.Net.Sockets.Socket socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);

                socket.Bind(ipEndPoint);
                socket.Close();
            }
            catch
            {
                bIsUsedPort = true;
            }

            return bIsUsedPort;
        }

        #endregion

        /// <summary>
        /// Runs five steps in order: parse, range check, duplicate check, availability check for
        /// changed ports, then store. Any failure shows a warning and returns without setting
        /// DialogResult, so the dialog stays open.
        /// </summary>
        private void buttonOtherPortsOK_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Holds the six typed values in arrCurrentPorts order, plus nTextOverlayPort at
                // index 6. An empty or non-numeric box makes int.Parse throw, and the catch turns
                // that into the invalid-port warning.
                int[] newPorts = new int[] {int.Parse(this.textBoxOtherPortsMainControl.Text), int.Parse(this.textBoxOtherPortsLiveSearch.Text), 
                                                int.Parse(this.textBoxOtherPortsPacDatabase.Text), int.Parse(this.textBoxOtherPortsBackup1.Text), 
                                                    int.Parse(this.textBoxOtherPortsBackup2.Text), int.Parse(this.textBoxOtherPortsBackup3.Text), 
                                                        nTextOverlayPort};

                // Stops one short of the end, so the text-overlay port is not range-checked; only
                // the six typed values must lie in 5001..65535.
                for (int i = 0; i < (newPorts.Length - 1); i++)
                {
                    if ((newPorts[i] < MIN_PORT_VALUE) || (newPorts[i] > MAX_PORT_VALUE))
                    {
                        MessageBox.Show(this, sInvalidPortNotify, sInvalidPortTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                }

                // Compares each typed port with every later entry, including the overlay port at
                // index 6. Example: main control 17221 and backup 2 17221 give i = 0, j = 4 and
                // the duplicate warning; a typed value equal to the overlay port is caught at j =
                // 6.
                for (int i = 0; i < (newPorts.Length - 1); i++)
                    for (int j = i + 1; j < newPorts.Length; j++)
                        if (newPorts[j] == newPorts[i])
                        {
                            MessageBox.Show(this, sDuplicatedPortNotify, sInvalidPortTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }

                TextBoxInteger[] textBoxItems = new TextBoxInteger[] {textBoxOtherPortsMainControl, textBoxOtherPortsLiveSearch, 
                                                                        textBoxOtherPortsPacDatabase, textBoxOtherPortsBackup1, 
                                                                            textBoxOtherPortsBackup2, textBoxOtherPortsBackup3};

                // Ports equal to the current configuration are not test-bound, since a port
                // already held under that configuration would fail the bind. A changed port that
                // fails gets focus with its text selected so the user can retype it. Example:
                // current main port 17221, typed 17300, bind fails, so the warning shows and focus
                // goes to the main control box.
                for (int i = 0; i < arrCurrentPorts.Length; i++)
                    if ((arrCurrentPorts[i] != newPorts[i]) && IsUsedPort(newPorts[i]))
                    {
                        MessageBox.Show(this, strUsedPortsMsg, strUsedPortsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        textBoxItems[i].Focus();
                        textBoxItems[i].SelectAll();
                        return;
                    }

                // Reached only after all checks pass; nBackupPort must already refer to an array
                // from setPorts.
                nMainControlPort = newPorts[0];
                nLiveSearchPort = newPorts[1];
                nPacDbPort = newPorts[2];
                nBackupPort[0] = newPorts[3];
                nBackupPort[1] = newPorts[4];
                nBackupPort[2] = newPorts[5];
            }
            catch (Exception)
            {
                MessageBox.Show(this, sInvalidPortNotify, sInvalidPortTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // Setting DialogResult closes a modal dialog and returns OK to the caller of
            // ShowDialog.
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Before a successful OK this returns what setPorts stored, or -1 if it never ran. The
        /// backup value is the array reference itself, not a copy.
        /// </summary>
        public void getPorts(ref int _nMainControlPort, ref int _nLiveSearchPort, ref int _nPacDbPort, ref int[] _nBackupPort)
        {
            _nMainControlPort = nMainControlPort;
            _nLiveSearchPort = nLiveSearchPort;
            _nPacDbPort = nPacDbPort;
            _nBackupPort = nBackupPort;
        }

        /// <summary>
        /// Seeds both the fields and the six boxes. It must be called before the dialog is shown
        /// and before OK, because the OK handler writes into nBackupPort. The overlay port is
        /// stored but not displayed.
        /// </summary>
        public void setPorts(int _nMainControlPort, int _nLiveSearchPort, int _nPacDbPort, int[] _nBackupPort, int _nTextOverlayPort)
        {
            nMainControlPort = _nMainControlPort;
            nLiveSearchPort = _nLiveSearchPort;
            nPacDbPort = _nPacDbPort;
            nBackupPort = _nBackupPort;
            nTextOverlayPort = _nTextOverlayPort;

            textBoxOtherPortsMainControl.Text = nMainControlPort.ToString();
            textBoxOtherPortsLiveSearch.Text = nLiveSearchPort.ToString();
            textBoxOtherPortsPacDatabase.Text = nPacDbPort.ToString();
            textBoxOtherPortsBackup1.Text = nBackupPort[0].ToString();
            textBoxOtherPortsBackup2.Text = nBackupPort[1].ToString();
            textBoxOtherPortsBackup3.Text = nBackupPort[2].ToString();
        }

        public GraphicControls.Controls.Buttons.Button ButtonOK
        {
            get
            {
                return buttonOtherPortsOK;
            }
        }

        public GraphicControls.Controls.Buttons.Button ButtonCancel
        {
            get
            {
                return buttonOtherPortsCancel;
            }
        }

        /// <summary>
        /// Locks all six port boxes, Default and Cancel, leaving OK enabled. Pressing OK then
        /// validates the seeded values, and unchanged ports skip the bind test.
        /// </summary>
        public void DisableChangingMainPort()
        {
            textBoxOtherPortsMainControl.Enabled = false;
            textBoxOtherPortsLiveSearch.Enabled = false;
            textBoxOtherPortsPacDatabase.Enabled = false;
            textBoxOtherPortsBackup1.Enabled = false;
            textBoxOtherPortsBackup2.Enabled = false;
            textBoxOtherPortsBackup3.Enabled = false;
            buttonOtherPortsDefault.Enabled = false;
            buttonOtherPortsCancel.Enabled = false;
        }

        /// <summary>
        /// Fills the boxes with fixed defaults without validating or storing them; they take effect
        /// only through OK, which applies the same range, duplicate and bind checks.
        /// </summary>
        private void buttonOtherPortsDefault_Click(object sender, System.EventArgs e)
        {
            textBoxOtherPortsMainControl.Text = 17221.ToString();
            textBoxOtherPortsLiveSearch.Text = 17222.ToString();
            textBoxOtherPortsPacDatabase.Text = 7500.ToString();
            textBoxOtherPortsBackup1.Text = 48021.ToString();
            textBoxOtherPortsBackup2.Text = 48022.ToString();
            textBoxOtherPortsBackup3.Text = 48023.ToString();
        }
	}
}
