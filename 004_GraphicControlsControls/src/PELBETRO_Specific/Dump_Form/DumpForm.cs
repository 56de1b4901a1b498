/*
 * Declares the state of a Windows Forms backup window built on ParentForm that also implements
 * GlobalizationInterface. It groups the state into four areas: stream backup sessions kept in a
 * list view, single-snapshot export, text embedded into snapshots and streams, and a panic backup
 * driven by its own thread and a time range. Outside code hooks in through public events and
 * public delegate fields. Two native exports from Images.dll write a watermarked copy of a BMP or
 * JPEG file. Every field starts at its language default until assigned: false, zero or null.
 */
namespace GraphicControls.Controls.PELBETRO_Specific.Dump_Form
{
    using GraphicControls.Controls.Buttons;
    using GraphicControls.Controls.ComboBoxes.ComboBoxFlat;
    using GraphicControls.Controls.PELBETRO_Specific.Dump_Form;
    using GraphicControls.Controls.PELBETRO_Specific.EMail_Setup;
    using GraphicControls.Controls.PELBETRO_Specific.Globalization_Interface;
    using GraphicControls.Controls.PELBETRO_Specific.Parent;
    using GraphicControls.Controls.PELBETRO_Specific.Video_Display;
    using GraphicControls.Controls.Misc;
    using GraphicControls.Controls.TabControls;
    using GraphicControls.Controls.TextBoxes;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Threading;
    using System.Windows.Forms;

    public partial class DumpForm : ParentForm, GlobalizationInterface
    {
        /// <summary>
        /// MIME type strings for the image formats a snapshot can be saved in. As constants they
        /// are compiled into each place that uses them.
        /// </summary>
        private const string MIME_BMP = "image/bmp";
        private const string MIME_GIF = "image/gif";
        private const string MIME_JPEG = "image/jpeg";
        private const string MIME_PJPEG = "image/pjpeg";
        /// <summary>
        /// The PNG entry holds "image/x-png", not "image/png", so any comparison against it must
        /// use this exact literal.
        /// </summary>
        private const string MIME_PNG = "image/x-png";
        private const string MIME_TIFF = "image/tiff";
        /// <summary>
        /// The point size for the snapshot time text, written as a float because
        /// System.Drawing.Font constructors take the em size as a float.
        /// </summary>
        private const float SNAPSHOT_TIME_FONTSIZE = 12f;
        /// <summary>
        /// A public field, not a property, so any code holding the form can set or clear it
        /// directly and no notification is raised. It starts as false.
        /// </summary>
        public bool m_bPanicBackupOnProcess;
        /// <summary>
        /// A public delegate field, not an event, so outside code can replace the whole invocation
        /// list with one assignment. It is null until assigned, so invoking it first needs a null
        /// check.
        /// </summary>
        public ShowDialogEventDelegate ShowDialogHandler;

        /// <summary>
        /// Rectangle is a struct, so this field holds its own copy of the zoom area, and a new
        /// rectangle must be assigned back to change it.
        /// </summary>
        private System.Drawing.Rectangle _zoomRect;
        private bool bEmailBackup;
        /// <summary>
        /// Three separate references to list rows: the selected row, the row being edited, and the
        /// row a message box is about. Any of them can be null, and more than one can point to the
        /// same item.
        /// </summary>
        private DumpSessionListViewItem selectedSession;
        private DumpSessionListViewItem edittingSession;
        private DumpSessionListViewItem sessionUsingMessageBox;
        /// <summary>
        /// A counter that starts at zero and has no bound other than the int range.
        /// </summary>
        private int snapshotEmailCount;
        /// <summary>
        /// Four string arrays for text format choices, two for streams and two for snapshots, plus
        /// the session status texts below. Each stays null until it is filled, so indexing one
        /// earlier throws NullReferenceException.
        /// </summary>
        private string[] strTextFormat;
        private string[] strTextSnapshotFormat;
        private string[] strTextFormatParam;
        private string[] strTextSnapshotFormatParam;
        private string[] strSessionStatuses;
        /// <summary>
        /// Protected, like captureCardSeries and SetCaptureCardSeriesHandler, so derived forms can
        /// read and set the input standard and card series directly.
        /// </summary>
        protected CSEnvironment.ANALOG_VIDEO_INPUT_STANDARD videoStandard;
        private double frameTime;
        /// <summary>
        /// A byte index ranges from 0 to 255, and in the default unchecked context incrementing
        /// past 255 wraps to 0.
        /// </summary>
        private byte frameIndex;
        /// <summary>
        /// Font objects hold GDI handles and implement IDisposable. The same goes for
        /// snapshotImage, a Bitmap, which is also IDisposable.
        /// </summary>
        private System.Drawing.Font snapshotEmbeddedTextFont;
        private System.Drawing.Font streamEmbeddedTextFont;
        private bool snapshotBackupEnabled;
        private System.Drawing.Bitmap snapshotImage;
        /// <summary>
        /// References to other forms, kept so this form can reach them. Both are null until
        /// assigned.
        /// </summary>
        private System.Windows.Forms.Form mainForm;
        private System.Windows.Forms.Form loginForm;
        private bool isOnSideServer;
        private ThreadDumpEventDelegate setDumpDelegate;
        /// <summary>
        /// Like ShowDialogHandler, a plain public EventHandler field rather than an event. Outside
        /// code can invoke it or overwrite it, and it is null when nothing is attached.
        /// </summary>
        public System.EventHandler CompletePanicBackup;
        private int activeChannel;
        /// <summary>
        /// The start and end of the panic range, kept as 32-bit ints. Any value passed in must fit
        /// the int range, because nothing widens it here.
        /// </summary>
        private int m_datetimePanicBeginInUTC;
        private int m_datetimePanicEndInUTC;
        /// <summary>
        /// A ulong has 64 bits, so a mask with one bit per channel can describe at most 64
        /// channels.
        /// </summary>
        private ulong enableChannelMask;
        /// <summary>
        /// The panic backup thread and its ThreadStart entry delegate. The delegate has to exist
        /// before a Thread can be built from it, and a Thread object can be started only once.
        /// </summary>
        private System.Threading.Thread m_DumpFormPanicThread;
        private System.Threading.ThreadStart m_DumpFormStartPanicThread;
        /// <summary>
        /// The field's type is a delegate declared inside DumpForm, so it is written with the
        /// DumpForm prefix.
        /// </summary>
        private DumpForm.DumpFormStartPanicBackupDelegate m_DumpFormStartPanicBackupDelegate;
        /// <summary>
        /// These boolean flags track refresh, running and source state and all start false. Threads
        /// share nothing beyond these fields, and they carry no volatile modifier or lock.
        /// </summary>
        private bool m_bNeedRefreshDir;
        private bool m_PanicSessionIsRunning;
        private bool printRequestFromSearch;
        private bool snapshotImageCome;
        private SetEmailSettingDelegate SetEmailSettingHandler;
        private GraphicControls.Controls.PELBETRO_Specific.EMail_Setup.EMailSetup.SendValueParams emailParam;
        private GraphicControls.Controls.Misc.DateTimePickerExtended dateTimeStart;
        private GraphicControls.Controls.Misc.DateTimePickerExtended dateTimeEnd;
        private Crownwood.DotNetMagic.Controls.ToolControl toolBarStreamBackup;
        private DumpExportDestination dumpExportDestination;
        private GraphicControls.Controls.TabControls.TabControl tabControlChannelSettings;
        private GraphicControls.Controls.TabControls.TabControl tabControlBackupSnapShotSettings;
        private System.Windows.Forms.Panel panelBackupSnapShot;
        private System.Windows.Forms.Panel panelBackupStream;
        private System.Windows.Forms.GroupBox groupBoxDumpSessions;
        private System.Windows.Forms.GroupBox groupBoxFormat;
        private GraphicControls.Controls.ComboBoxes.ComboBoxFlat.ComboBox comboBoxCodec;
        private GraphicControls.Controls.Buttons.Button buttonCodecSettings;
        private System.Windows.Forms.RadioButton radioButtonAVI;
        private System.Windows.Forms.RadioButton radioButtonRAW_RGB;
        private System.Windows.Forms.RadioButton radioButtonPELBETRO;
        private System.Windows.Forms.RadioButton radioButtonRAW_YUV;
        private System.Windows.Forms.Label labelEndDateTime;
        private System.Windows.Forms.Label labelStartDateTime;
        private System.Windows.Forms.Label labelServer;
        private GraphicControls.Controls.Buttons.ButtonToggle buttonChannels;
        private GraphicControls.Controls.Buttons.Button buttonCloseStreamBackup;
        private GraphicControls.Controls.Buttons.Button buttonCloseSnapshotBackup;
        private GraphicControls.Controls.Buttons.Button buttonBackupHelp;
        private GraphicControls.Controls.Buttons.Button buttonSaveSnapshotBackup;
        private System.Windows.Forms.GroupBox groupBoxImageFormat;
        private System.Windows.Forms.TrackBar trackBarJPEGQuality;
        private System.Windows.Forms.Label labelJPEGQuality;
        private System.Windows.Forms.Label labelJPEGQualityValue;
        private System.Windows.Forms.CheckBox checkBoxWatermark;
        private GraphicControls.Controls.TextBoxes.TextBoxAlphanumeric textSnapshotFileName;
        private GraphicControls.Controls.Misc.PictureBoxEnhanced pictureBoxSnapshotImage;
        /// <summary>
        /// Point and Size are structs, so these hold copies of the picture box's earlier position
        /// and size. Restoring them later puts the control back where it was, even if it has moved
        /// since.
        /// </summary>
        private System.Drawing.Point pictureBoxSnapshotImageLocationOld;
        private System.Drawing.Size pictureBoxSnapshotImageSizeOld;
        private System.Windows.Forms.Label labelSnapshotEmailAddress;
        private System.Windows.Forms.GroupBox groupBoxSnapshotProperties;
        private System.Windows.Forms.Label labelSnapshotResolution;
        private System.Windows.Forms.Label labelSnapshotTime;
        private System.Windows.Forms.Label labelSnapshotFrame;
        private System.Windows.Forms.Label labelSnapshotChannel;
        private System.Windows.Forms.ColorDialog colorDialog;
        private System.Windows.Forms.FontDialog fontDialog;
        private GraphicControls.Controls.Buttons.Button buttonSnapshotEmbeddedTextFont;
        private GraphicControls.Controls.Buttons.Button buttonSnapshotEmbeddedTextColor;
        private System.Windows.Forms.TextBox textBoxSnapshotEmbeddedTextCustom;
        private System.Windows.Forms.Label labelSnapshotEmbeddedTextCustom;
        private GraphicControls.Controls.ComboBoxes.ComboBoxFlat.ComboBox comboBoxSnapshotEmbeddedTextFormat;
        private System.Windows.Forms.Label labelSnapshotEmbeddedTextFormat;
        private GraphicControls.Controls.ComboBoxes.ComboBoxFlat.ComboBox comboBoxSnapshotEmbeddedTextAligment;
        private System.Windows.Forms.Label labelSnapshotEmbeddedTextAligmnet;
        private System.Windows.Forms.CheckBox checkBoxStreamEmbeddedText;
        private GraphicControls.Controls.Buttons.Button buttonStreamEmbeddedTextFont;
        private GraphicControls.Controls.Buttons.Button buttonStreamEmbeddedTextColor;
        private System.Windows.Forms.Label labelStreamEmbeddedTextCustom;
        private GraphicControls.Controls.ComboBoxes.ComboBoxFlat.ComboBox comboBoxStreamEmbeddedTextFormat;
        private System.Windows.Forms.Label labelStreamEmbeddedTextFormat;
        private GraphicControls.Controls.ComboBoxes.ComboBoxFlat.ComboBox comboBoxStreamEmbeddedTextAligment;
        private System.Windows.Forms.Label labelStreamEmbeddedTextAligmnet;
        private System.Windows.Forms.TextBox textBoxStreamEmbeddedTextCustom;
        private System.Windows.Forms.Panel panelSnapshotEmbeddedText;
        private System.Windows.Forms.Panel panelStreamEmbeddedText;
        private System.Windows.Forms.CheckedListBox checkedListBoxChannels;
        private GraphicControls.Controls.Misc.ListViewExtendedEditor listViewExtendedEditor;
        private GraphicControls.Controls.Misc.ListViewExtendedSorter listViewExtendedSorter;
        private GraphicControls.Controls.Misc.ColumnSetting columnSettingName;
        private GraphicControls.Controls.Misc.ColumnSetting columnSettingStartTime;
        private GraphicControls.Controls.Misc.ColumnSetting columnSettingEndTime;
        private GraphicControls.Controls.Misc.ColumnSetting columnSettingStatus;
        private GraphicControls.Controls.Misc.ColumnSetting columnSettingFormat;
        private GraphicControls.Controls.Misc.ColumnSetting columnSettingDestiantion;
        private DumpFormListView listViewDumpSessions;
        private System.Windows.Forms.ColumnHeader columnHeaderName;
        private System.Windows.Forms.ColumnHeader columnHeaderStart;
        private System.Windows.Forms.ColumnHeader columnHeaderEnd;
        private System.Windows.Forms.ColumnHeader columnHeaderStatus;
        private System.Windows.Forms.ColumnHeader columnHeaderFormat;
        private System.Windows.Forms.ColumnHeader columnHeaderDestination;
        private DumpTimeSearch dumpTimeSearch;
        private GraphicControls.Controls.PELBETRO_Specific.Video_Display.DisplayPreviewDump displayStreamPreview;
        private GraphicControls.Controls.Buttons.Button buttonPrintSnapshotBackup;
        private GraphicControls.Controls.TabControls.TabControl tabControlStreamBackup;
        private System.Windows.Forms.Panel panelTabControl;
        private System.Windows.Forms.Panel cameraPanel;
        private GraphicControls.Controls.TabControls.TabPage tabPageChannels;
        private GraphicControls.Controls.TabControls.TabPage tabPageSnapShotBackup;
        private GraphicControls.Controls.TabControls.TabPage tabPageSnapShotTextEmbedding;
        private System.Windows.Forms.Label labelSnapShotImageFormat;
        private System.Windows.Forms.Label labelSnapshotImageQuality;
        private GraphicControls.Controls.ComboBoxes.ComboBoxFlat.ComboBox comboBoxSnapshotImageFormat;
        private System.Windows.Forms.GroupBox groupBoxIncidentProperties;
        private System.Windows.Forms.GroupBox groupBoxDateTimeStartEnd;
        private System.Windows.Forms.Label labelIncidentType;
        private GraphicControls.Controls.ComboBoxes.ComboBoxFlat.ComboBox comboBoxIncidentType;
        private GraphicControls.Controls.TabControls.TabPage tabPageVideoSettings;
        private System.Windows.Forms.CheckBox checkBoxSnapShotEmbeddedText;
        private GraphicControls.Controls.TabControls.TabPage tabPageBackupChannels;
        private GraphicControls.Controls.TabControls.TabPage tabPageTextEmbedding;
        private System.Windows.Forms.Panel panelSnapShotFilename;
        private System.Windows.Forms.Button buttonSaveSnapshotIn;
        private GraphicControls.Controls.Buttons.Button buttonAdd;
        private GraphicControls.Controls.Buttons.Button buttonDelete;
        private GraphicControls.Controls.Buttons.Button buttonStart;
        private GraphicControls.Controls.Buttons.Button buttonStop;
        private GraphicControls.Controls.Buttons.Button buttonCancel;
        private System.Windows.Forms.ToolTip toolTip;
        private GraphicControls.Controls.Buttons.Button buttonUpdateSessionInfo;
        private System.Windows.Forms.Panel panelAviSettings;
        private System.Windows.Forms.Label lblEmailSettingNote;
        private GraphicControls.Controls.Buttons.Button buttonBackupOSK;
        private System.Windows.Forms.Label labelSnapshotDestination;
        private GraphicControls.Controls.ComboBoxes.ComboBoxFlat.ComboBox comboBoxSnapshotExportDestination;
        /// <summary>
        /// The image list that holds the icons for the backup buttons.
        /// </summary>
        private System.Windows.Forms.ImageList imageListBackupButtons;
        private Crownwood.DotNetMagic.Controls.Command.ButtonCommand btnAddSession;
        private Crownwood.DotNetMagic.Controls.Command.ButtonCommand btnDeleteSession;
        private Crownwood.DotNetMagic.Controls.Command.ButtonCommand btnStartSession;
        private Crownwood.DotNetMagic.Controls.Command.ButtonCommand btnStopCancelSession;
        /// <summary>
        /// The standard Windows Forms container for non-visual components, used to dispose them
        /// together. It is null until it is created.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Flags that track an open confirmation or print dialog and an auto-logout request from
        /// the main form. Each starts false.
        /// </summary>
        private bool bWaitForStopCancelSessionConfirmMessage;
        private bool bPrintDialogBoxActive;
        private bool bWaitForSnapshotBackupConfirmMessage;
        private bool bMainFormRequestAutoLogout;
        protected CSEnvironment.CAPTURE_CARD_SERIES captureCardSeries;
        protected DumpForm.SetCaptureCardSeriesDelegate SetCaptureCardSeriesHandler;
        private bool bNeedToCloseMessage;
        private bool preventCheckStartTimeEndTimeCondition;

        /// <summary>
        /// Field-like events: outside code can only add or remove handlers. Each event is null
        /// until its first handler is added, so raising it needs a null check.
        /// </summary>
        public event DumpForm.ShowDumpFormDialogDelegate ShowDumpFormDialog;

        public event DumpForm.ThreadBackupFolderReInit BackupFolderReInit;

        public event DumpForm.ThreadDumpBackupHelp DumpBackupHelp;

        /// <summary>
        /// A private event, so only code inside DumpForm can subscribe to it or raise it.
        /// </summary>
        private event AddDumpSessionHandler AddDumpSessionFromCPPHandler;

        public event ThreadDumpEventDelegate DumpChanged;

        public event ThreadDumpIndicateEventDelegate DumpIndicateChanged;

        public event DumpForm.DumpFormRequestDisplayOSK OnDumpFormRequestDisplayOSK;

        public event DumpForm.SubWindowCreatedDelegate OnSubWindowCreated;

        /// <summary>
        /// Calls the EmbedBmpWM export of Images.dll under the managed name AddBmpWM. Both paths
        /// are marshalled as null-terminated ANSI strings, and the bool return uses the 4-byte
        /// Win32 BOOL convention. The DLL is loaded on the first call, so a missing Images.dll
        /// throws DllNotFoundException at that call, not when the form is built.
        /// </summary>
        [DllImport("Images.dll", CharSet=CharSet.Ansi, EntryPoint="EmbedBmpWM")]
        private static extern bool AddBmpWM(string _inputFileName, string _outputFileName);
        /// <summary>
        /// The JPEG counterpart, bound to the EmbedJpgWM export, with the same input-path and
        /// output-path string marshalling and the same bool return.
        /// </summary>
        [DllImport("Images.dll", CharSet=CharSet.Ansi, EntryPoint="EmbedJpgWM")]
        private static extern bool AddJpgWM(string _inputFileName, string _outputFileName);
    }
}
