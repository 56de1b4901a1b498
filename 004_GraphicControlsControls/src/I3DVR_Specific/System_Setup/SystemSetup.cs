/*
 * Declares the fields, events and constructor of a setup page control for system-wide settings:
 * speeds for two serial ports, a weekly restart schedule, clock display formats, video-loss alarm
 * options, time synchronisation and settings import and export. The constructor fills the fixed
 * combo box lists and puts the seven per-day restart controls into four hashtables keyed by
 * control name. It also creates the sensor backup and NTP server list helpers and binds delegates
 * and events to handler methods of this class. Localised texts are kept in string fields that
 * start empty, and ResetResources is called whenever CurrentUICulture receives a different
 * culture.
 */
#region using

using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Globalization;
using System.Security;

using GraphicControls.Controls.PELBETRO_Specific.Setup_Page_Interface;
using GraphicControls.Controls.PELBETRO_Specific.Globalization_Interface;
using GraphicControls.Controls.PELBETRO_Specific.User_Management;
using CSEnvironment;
using GraphicControls.Controls.PELBETRO_Specific.Dump_Form;
using GraphicControls.Controls.Buttons;
using GraphicControls.Controls;
using GraphicControls.Controls.Misc;
using GraphicControls.Controls.TextBoxes;
using Resources;

#endregion using

namespace GraphicControls.Controls.PELBETRO_Specific.System_Setup
{
    [Designer(typeof(SystemSetup.Designer))]
    public partial class SystemSetup : GraphicControls.Controls.PELBETRO_Specific.Parent.ParentUserControl, SetupPageInterface, IApplyUserProfile, GlobalizationInterface, GraphicControls.Controls.Misc.TimeZoneInterface
    {
        /// <summary>
        /// One message box object is created with the control and reused, rather than built for
        /// each message.
        /// </summary>
        private GraphicControls.Controls.PELBETRO_Specific.Dump_Form.SimpleMsgBox msgBox = new GraphicControls.Controls.PELBETRO_Specific.Dump_Form.SimpleMsgBox();

        private bool[] _sensor;
        private GraphicControls.Controls.Buttons.Button ButtonActivateSensorBackup;
        private GroupBox groupBoxBackup;
        public ActivateSensorBackup activateSensorBackup;
        /// <summary>
        /// Public flag that starts false; it is not changed anywhere in this constructor.
        /// </summary>
        public bool IsActivateSensorButtonClick = false;
        #region CommonGlobalization Variables

        public System.Globalization.CultureInfo CurrentUICulture
        {
            get { return this.cultureInfo; }
            set
            {
                // The static Equals returns true when both cultures are null and does not throw
                // when either one is null. Assigning an equal culture therefore skips
                // ResetResources, so resources are reloaded only on a real change.
                if (!Equals(this.cultureInfo, value))
                {
                    this.cultureInfo = value;
                    ResetResources();
                }
            }
        }

        /// <summary>
        /// Starts as the invariant culture, so the first assignment of any specific culture differs
        /// from it and triggers ResetResources.
        /// </summary>
        private System.Globalization.CultureInfo cultureInfo = System.Globalization.CultureInfo.InvariantCulture;
        /// <summary>
        /// Assembly that the two resource base names below are looked up in: one name for the setup
        /// mode's shared graphics and one for this page's strings.
        /// </summary>
        private readonly System.Reflection.Assembly resourceAssembly = Resources.ResourcesInterface.Assembly;
        private readonly string graphicResourceSharedFileName = "Resources.Resources.Main_Panel.Setup_Mode.SetupMode";
        private readonly string stringResourceFileName = "Resources.Resources.Main_Panel.Setup_Mode.System_Setup.SystemSetup";

        /// <summary>
        /// Each localised text starts empty and holds no usable wording until resources have been
        /// loaded for a culture.
        /// </summary>
        private string strSystem = string.Empty;
        private string strSoftware = string.Empty;
        private string strSystemMustRestart = string.Empty;
        private string strSystemMustRestartTitle = string.Empty;
        private string strWaitingForImportMsg = string.Empty;
        private string strNoImportSettingsFilesMsg = string.Empty;
        private string strImportSettingsMsg = string.Empty;
        private string strImportSettingsMsgTitle = string.Empty;
        private string strExportSettingsMsg = string.Empty;
        private string strExportSettingsFailedMsg = string.Empty;
        private string strExportSettingsFullDriveMsg = string.Empty;
        private string strExportSettingsMsgTitle = string.Empty;
        private string strChangingTimeSucess = string.Empty;
        private string strChangingTimeFailed = string.Empty;
        private string strChangingTimeTitle = string.Empty;
        private string strExportSettingsFolder = string.Empty;
        private string strImportSettingsFolder = string.Empty;
        private string strDuplicatePortMsg = string.Empty;
        private string strDuplicatePortMsgTitle = string.Empty;
        private string strNone = string.Empty;
        private string strOSLoginMsg = string.Empty;
        private string strOSLoginMsgTitle = string.Empty;
        #endregion

        private SetupPageLastSettings lastSettings = new SetupPageLastSettings();

        private int nClockDateFormat;
        private int nClockTimeFormat;

        public FillVLAControlComboboxDelegate FillVLAControlComboboxHandler;

        /// <summary>
        /// Twelve standard serial rates from 110 to 115200. The constructor adds each one to both
        /// port speed lists as its text plus its integer value, for example the entry "9600"
        /// carries 9600.
        /// </summary>
        private int[] baudRate = { 110, 150, 300, 600, 1200, 2400, 4800, 9600, 19200, 38400, 57600, 115200 };
        /// <summary>
        /// Each restart table maps a control's Name to the control itself. Hashtable.Add throws
        /// ArgumentException on a duplicate key, so the seven controls placed in each table must
        /// keep distinct names.
        /// </summary>
        private Hashtable hashRestartDays = new Hashtable();
        private Hashtable hashRestartHours = new Hashtable();
        private Hashtable hashRestartMinutes = new Hashtable();
        private Hashtable hashRestartModes = new Hashtable();

        /// <summary>
        /// Privilege starts at ENABLE until a user profile sets another value.
        /// </summary>
        private PERMISSION_PRIVILEGE userPrivilege = PERMISSION_PRIVILEGE.ENABLE;
        private int lastLoadedOrSavedControl = -1;

        /// <summary>
        /// Compatibility version that is assumed until another value is assigned.
        /// </summary>
        private CSCOMPATIBLE_VERSION nCurrentVersion = CSCOMPATIBLE_VERSION.I3DVR_1_0_3;

        private bool onServerSide = true;

        #region Start/End

        /// <summary>
        /// Fixed name used for the settings file.
        /// </summary>
        const string STR_SETTING = "i3Pro Settings";//settings file name

        /// <summary>
        /// Private event whose only subscriber, added in the constructor, is ResetChildFormHandler.
        /// </summary>
        private System.EventHandler ResetChildFormEvent;

        /// <summary>
        /// Created in the constructor with a reference back to this control, so the import and
        /// export state can reach the page.
        /// </summary>
        ImportExportDialogThreadState settingStat = null;
        /// <summary>
        /// Null until a waiting form is actually created.
        /// </summary>
        private WaitingForImportForm waitingForm = null;
        private ThreadSystemSetupEventDelegate SetSystemSetupDelegate;
        /// <summary>
        /// InitializeComponent must run first, because every later step reads or changes controls
        /// that it creates.
        /// </summary>
        public SystemSetup()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

            FillVLATimeCombobox();

            // The public delegate is bound here to OnFillVLAControlComboboxHandler, so callers
            // that hold the field reach that handler.
            FillVLAControlComboboxHandler = new FillVLAControlComboboxDelegate(OnFillVLAControlComboboxHandler);
            // Subscribed only after InitializeComponent, because the checkbox does not exist
            // before that call.
            checkBoxVLAEnableAlarm.CheckedChanged += new EventHandler(checkBoxVLAEnableAlarm_CheckedChanged);
            // These delegates wrap SetSystemSetup and OnSetAllPort, and they are assigned once
            // here for the life of the control.
            SetSystemSetupDelegate = new ThreadSystemSetupEventDelegate(SetSystemSetup);
            SetPortSetupSelegate = new ThreadSetPortSetupSelegate(OnSetAllPort);

            // Both port speed lists get identical entries in the same order, so a given rate sits
            // at the same index in each list, for example 9600 at index 7.
            for (int i = 0; i < baudRate.Length; i++)
            {
                this.comboBoxJKCPortSpeed.Items.Add(baudRate[i].ToString(), baudRate[i]);
                this.comboBoxPTZ_WatchdogPortSpeed.Items.Add(baudRate[i].ToString(), baudRate[i]);
            }

            // Digits 0 to 6 end the control names in all four tables, so one day's checkbox, hour,
            // minute and mode entries share the same digit.
            this.hashRestartDays.Add(this.checkBoxDay0.Name, this.checkBoxDay0);
            this.hashRestartDays.Add(this.checkBoxDay1.Name, this.checkBoxDay1);
            this.hashRestartDays.Add(this.checkBoxDay2.Name, this.checkBoxDay2);
            this.hashRestartDays.Add(this.checkBoxDay3.Name, this.checkBoxDay3);
            this.hashRestartDays.Add(this.checkBoxDay4.Name, this.checkBoxDay4);
            this.hashRestartDays.Add(this.checkBoxDay5.Name, this.checkBoxDay5);
            this.hashRestartDays.Add(this.checkBoxDay6.Name, this.checkBoxDay6);

            this.hashRestartHours.Add(this.textBoxHour0.Name, this.textBoxHour0);
            this.hashRestartHours.Add(this.textBoxHour1.Name, this.textBoxHour1);
            this.hashRestartHours.Add(this.textBoxHour2.Name, this.textBoxHour2);
            this.hashRestartHours.Add(this.textBoxHour3.Name, this.textBoxHour3);
            this.hashRestartHours.Add(this.textBoxHour4.Name, this.textBoxHour4);
            this.hashRestartHours.Add(this.textBoxHour5.Name, this.textBoxHour5);
            this.hashRestartHours.Add(this.textBoxHour6.Name, this.textBoxHour6);

            this.hashRestartMinutes.Add(this.textBoxMinute0.Name, this.textBoxMinute0);
            this.hashRestartMinutes.Add(this.textBoxMinute1.Name, this.textBoxMinute1);
            this.hashRestartMinutes.Add(this.textBoxMinute2.Name, this.textBoxMinute2);
            this.hashRestartMinutes.Add(this.textBoxMinute3.Name, this.textBoxMinute3);
            this.hashRestartMinutes.Add(this.textBoxMinute4.Name, this.textBoxMinute4);
            this.hashRestartMinutes.Add(this.textBoxMinute5.Name, this.textBoxMinute5);
            this.hashRestartMinutes.Add(this.textBoxMinute6.Name, this.textBoxMinute6);

            this.hashRestartModes.Add(this.comboBoxRestartMode0.Name, this.comboBoxRestartMode0);
            this.hashRestartModes.Add(this.comboBoxRestartMode1.Name, this.comboBoxRestartMode1);
            this.hashRestartModes.Add(this.comboBoxRestartMode2.Name, this.comboBoxRestartMode2);
            this.hashRestartModes.Add(this.comboBoxRestartMode3.Name, this.comboBoxRestartMode3);
            this.hashRestartModes.Add(this.comboBoxRestartMode4.Name, this.comboBoxRestartMode4);
            this.hashRestartModes.Add(this.comboBoxRestartMode5.Name, this.comboBoxRestartMode5);
            this.hashRestartModes.Add(this.comboBoxRestartMode6.Name, this.comboBoxRestartMode6);

            // The helper is created before its saved event is subscribed below. An empty culture
            // name gives the invariant culture.
            activateSensorBackup = new ActivateSensorBackup();
            activateSensorBackup.CurrentUICulture = new System.Globalization.CultureInfo("");

            // The NTP server list form is created and CreateDefaultNTPFile is called on it while
            // this control is still being constructed.
            serverListForm = new NTPServerListForm();
            serverListForm.CreateDefaultNTPFile();

            // Saves made in the sensor backup helper are routed to
            // activateSensorBackup_OnActivateSensorBackupSaved on this control.
            activateSensorBackup.OnActivateSensorBackupSaved += new ActivateSensorBackup.ActivateSensorBackupSaved(activateSensorBackup_OnActivateSensorBackupSaved);
            // The order of Add sets each item's index: 0 is day-first, 1 is month-first and 2 is
            // year-first.
            comboBoxClockDateFormat.Items.Add("DD/MM/YYYY");
            comboBoxClockDateFormat.Items.Add("MM/DD/YYYY");
            comboBoxClockDateFormat.Items.Add("YYYY/MM/DD");

            // Index 0 is a 12-hour clock with an AM/PM designator and index 1 is a 24-hour clock.
            comboBoxClockTimeFormat.Items.Add("hh:mm:ss tt");
            comboBoxClockTimeFormat.Items.Add("HH:mm:ss");

            // The JKC and login groups start hidden, and the restart group is given a fixed size
            // of 307 by 288 pixels.
            groupBoxJKC.Visible = false;
            groupBoxLogin.Visible = false;
            groupBoxSystemRestart.Size = new Size(307, 288);

            ResetChildFormEvent += new EventHandler(ResetChildFormHandler);

            // settingStat receives this control; it must exist before any import or export flow
            // uses it.
            settingStat = new ImportExportDialogThreadState(this);
            // This is the last binding in the constructor, so ApplyVersionControlHandler stays
            // null while the steps above run.
            ApplyVersionControlHandler = new ApplyVersionControlDelegate(OnApplyVersionControlHandler);
        }

        /// <summary>
        /// Holds the OnSetAllPort wrapper that the constructor creates.
        /// </summary>
        private ThreadSetPortSetupSelegate SetPortSetupSelegate;

        /// <summary>
        /// The sync hour and minute both start at 0, which is midnight, until settings supply other
        /// values.
        /// </summary>
        private int syncTimeHour = 0, syncTimeMinute = 0;
        /// <summary>
        /// Starts false, so the control treats itself as local until told otherwise.
        /// </summary>
        private bool isRemote = false;
        /// <summary>
        /// Cleans up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Components are released only on an explicit Dispose call (disposing true), not from
            // a finalizer, and only if the designer created the container.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            // Base disposal runs in every case, including when disposing is false or components is
            // null.
            base.Dispose(disposing);
        }

        #endregion Start/End

        /// <summary>
        /// This event will be fired whem any system settings are changed
        /// </summary>
        /// 
        /// <function name="SystemSetupChanged() " > </function>
        /// 
        /// <creation_date> 2006/11/17 </creation_date>
        public event ThreadSystemSetupEventDelegate SystemSetupChanged;

        #region ActivateSensorBackup

        /// <summary>
        /// Public response event. The constructor separately subscribes
        /// activateSensorBackup_OnActivateSensorBackupSaved to the helper's own saved event.
        /// </summary>
        public event ActivateSensorBackupSavedResponse OnActivateSensorBackupSavedResponse;

        #endregion ActivateSensorBackup

        public event SubWindowCreatedDelegate OnSubWindowCreated;

        /// <summary>
        /// Public event whose delegate type is PTZPortChangedDelegate; this constructor neither
        /// subscribes to it nor raises it.
        /// </summary>
        public event PTZPortChangedDelegate OnPTZPortChangedHandler;

        /// <summary>
        /// Controls from here down to the end are declared for the designer and are created in
        /// InitializeComponent.
        /// </summary>
        private System.Windows.Forms.Label labelPTZ_WatchdogPort;
        private GraphicControls.Controls.ComboBoxes.ComboBoxFlat.ComboBox comboBoxPTZ_WatchdogPort;
        private GraphicControls.Controls.ComboBoxes.ComboBoxFlat.ComboBox comboBoxPTZ_WatchdogPortSpeed;
        /// <summary>
        /// The constructor resizes this group, and its day, hour, minute and mode controls are
        /// indexed in the restart hashtables.
        /// </summary>
        private System.Windows.Forms.GroupBox groupBoxSystemRestart;
        private System.Windows.Forms.GroupBox groupBoxWatermark;
        private System.Windows.Forms.CheckBox checkBoxDisplayWatermark;
        private GraphicControls.Controls.TextBoxes.TextBoxAlphanumeric textBoxConfirmPassword;
        private GraphicControls.Controls.TextBoxes.TextBoxAlphanumeric textBoxPassword;
        private System.Windows.Forms.Label labelPassword;
        private System.Windows.Forms.Label labelUserName;
        private GraphicControls.Controls.TextBoxes.TextBoxAlphanumeric textBoxUserName;
        private System.Windows.Forms.CheckBox checkBoxAutoLogon;
        /// <summary>
        /// Toggle button placed with the restart day controls; this constructor does not wire it.
        /// </summary>
        private GraphicControls.Controls.Buttons.ButtonToggle buttonRestartDaysSetAll;
        private GraphicControls.Controls.ComboBoxes.ComboBoxFlat.ComboBox comboBoxJKCPort;
        private GraphicControls.Controls.ComboBoxes.ComboBoxFlat.ComboBox comboBoxJKCPortSpeed;
        private System.Windows.Forms.Label labelJKCPort;
        private System.Windows.Forms.CheckBox checkBoxDay6;
        private GraphicControls.Controls.TextBoxes.TextBoxInteger textBoxMinute1;
        private System.Windows.Forms.CheckBox checkBoxDay0;
        private GraphicControls.Controls.TextBoxes.TextBoxInteger textBoxMinute4;
        private System.Windows.Forms.Label label2;
        private GraphicControls.Controls.TextBoxes.TextBoxInteger textBoxHour6;
        private GraphicControls.Controls.TextBoxes.TextBoxInteger textBoxMinute3;
        private System.Windows.Forms.CheckBox checkBoxDay2;
        private System.Windows.Forms.CheckBox checkBoxDay5;
        private System.Windows.Forms.Label label12;
        private GraphicControls.Controls.TextBoxes.TextBoxInteger textBoxHour5;
        private GraphicControls.Controls.TextBoxes.TextBoxInteger textBoxMinute6;
        private GraphicControls.Controls.TextBoxes.TextBoxInteger textBoxHour0;
        private GraphicControls.Controls.TextBoxes.TextBoxInteger textBoxMinute2;
        private GraphicControls.Controls.TextBoxes.TextBoxInteger textBoxHour2;
        private GraphicControls.Controls.TextBoxes.TextBoxInteger textBoxMinute0;
        private System.Windows.Forms.CheckBox checkBoxDay1;
        private GraphicControls.Controls.TextBoxes.TextBoxInteger textBoxHour4;
        private GraphicControls.Controls.TextBoxes.TextBoxInteger textBoxHour3;
        private System.Windows.Forms.CheckBox checkBoxDay3;
        private System.Windows.Forms.CheckBox checkBoxDay4;
        private GraphicControls.Controls.TextBoxes.TextBoxInteger textBoxHour1;
        private GraphicControls.Controls.TextBoxes.TextBoxInteger textBoxMinute5;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Panel panelRestartDays;
        private System.Windows.Forms.Label labelRestartDay;
        private System.Windows.Forms.Label labelRestartTime;
        private System.Windows.Forms.Label labelConfirmPassword;
        private System.Windows.Forms.Label labelPTZ_WatchdogPortSpeed;
        private System.Windows.Forms.Label labelJKCPortSpeed;
        private System.Windows.Forms.CheckBox checkBoxEnableWatermark;
        private System.Windows.Forms.GroupBox groupBoxLogin;
        private System.Windows.Forms.GroupBox groupBoxPTZWatchdog;
        private System.Windows.Forms.GroupBox groupBoxJKC;
        private System.Windows.Forms.GroupBox groupBoxVideoLossAlarm;
        private System.Windows.Forms.Label labelWorkingTime;
        /// <summary>
        /// The hour, minute and second lists of the video-loss alarm are filled by
        /// FillVLATimeCombobox, which the constructor calls right after InitializeComponent.
        /// </summary>
        private GraphicControls.Controls.ComboBoxes.ComboBoxFlat.ComboBox comboBoxVLAHour;
        private GraphicControls.Controls.ComboBoxes.ComboBoxFlat.ComboBox comboBoxVLAMinute;
        private GraphicControls.Controls.ComboBoxes.ComboBoxFlat.ComboBox comboBoxVLASecond;
        private System.Windows.Forms.Label labelVLAHour;
        private System.Windows.Forms.Label labelVLAMinute;
        private System.Windows.Forms.Label labelVLASecond;
        private System.Windows.Forms.CheckBox checkBoxVLAEnableSound;
        private GraphicControls.Controls.ComboBoxes.ComboBoxFlat.ComboBox comboBoxVLAEnableControl;
        private System.Windows.Forms.CheckBox checkBoxVLAEnableAlarm;
        /// <summary>
        /// Container whose contents Dispose releases when disposing is true and the container is
        /// not null.
        /// </summary>
        private System.ComponentModel.Container components;
        /// <summary>
        /// The constructor loads three date patterns into this list and two time patterns into the
        /// time format list.
        /// </summary>
        private GraphicControls.Controls.ComboBoxes.ComboBoxFlat.ComboBox comboBoxClockDateFormat;
        private System.Windows.Forms.Label labelClockDateFormat;
        private GraphicControls.Controls.ComboBoxes.ComboBoxFlat.ComboBox comboBoxClockTimeFormat;
        private System.Windows.Forms.Label labelClockTimeFormat;
        private GroupBox groupBoxClockDisplay;
        /// <summary>
        /// The checkbox and the two integer boxes here sit next to syncTimeHour and syncTimeMinute,
        /// which both start at 0.
        /// </summary>
        private CheckBox checkBoxEnableTimeSynch;
        private TextBoxInteger textBoxIntegerTimeSyncHour;
        private TextBoxInteger textBoxIntegerTimeSyncMinute;
        private Label label7;
        private GroupBox groupBoxEnableTimeSync;
        private Label lblDailySynchronizeTime;
        private GraphicControls.Controls.Buttons.Button btnEditServerList;
        /// <summary>
        /// Assigned in the constructor, and its default NTP file is created at that time.
        /// </summary>
        private NTPServerListForm serverListForm;
        private GroupBox groupBoxServerSettings;
        private GraphicControls.Controls.Buttons.Button buttonExportSetting;
        private GraphicControls.Controls.Buttons.Button buttonImportSetting;
        /// <summary>
        /// Card model starts as NONE until another value is assigned.
        /// </summary>
        private CSEnvironment.IOCARD_MODEL ioCardModel = CSEnvironment.IOCARD_MODEL.NONE;
        /// <summary>
        /// Starts false; this constructor does not change it.
        /// </summary>
        private bool bOSLoginChanged = false;
        private GroupBox groupBoxServerSystemClock;
        private GraphicControls.Controls.Buttons.Button buttonSetServerTime;
        private GraphicControls.Controls.Buttons.Button buttonGetServerTime;
        private Label labelRestartMode;
        private ComboBoxes.ComboBoxFlat.ComboBox comboBoxRestartMode6;
        private ComboBoxes.ComboBoxFlat.ComboBox comboBoxRestartMode5;
        private ComboBoxes.ComboBoxFlat.ComboBox comboBoxRestartMode4;
        private ComboBoxes.ComboBoxFlat.ComboBox comboBoxRestartMode3;
        private ComboBoxes.ComboBoxFlat.ComboBox comboBoxRestartMode2;
        private ComboBoxes.ComboBoxFlat.ComboBox comboBoxRestartMode1;
        private ComboBoxes.ComboBoxFlat.ComboBox comboBoxRestartMode0;
        /// <summary>
        /// Extended date and time picker declared with the server clock controls.
        /// </summary>
        private DateTimePickerExtended timeForChange;
        /// <summary>
        /// Starts true; this constructor does not change it.
        /// </summary>
        private bool isApplyForceSystemRestart = true;
        /// <summary>
        /// Bound in the constructor to OnApplyVersionControlHandler.
        /// </summary>
        private ApplyVersionControlDelegate ApplyVersionControlHandler;
    }
}
