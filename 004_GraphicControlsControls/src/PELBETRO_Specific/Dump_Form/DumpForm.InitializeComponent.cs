/*
 * Builds the dump form's controls: snapshot and stream-backup panels sharing location (2,115),
 * with buttons and toolbar commands wired to handlers on the form.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Resources;
using System.Windows.Forms;
using Microsoft.Win32;
using Crownwood.DotNetMagic.Controls;
using Crownwood.DotNetMagic.Common;
using CSEnvironment;
using GraphicControls.Utils;
using GraphicControls.Controls.Misc;
using GraphicControls.Controls.PELBETRO_Specific.Parent;
using GraphicControls.Controls.PELBETRO_Specific.Globalization_Interface;
using GraphicControls.Controls.PELBETRO_Specific.Video_Display;
using GraphicControls.Controls.PELBETRO_Specific.Dump_Form;


namespace GraphicControls.Controls.PELBETRO_Specific.Dump_Form
{
    public partial class DumpForm : ParentForm, GlobalizationInterface
    {
        /// <summary>
        /// Containers stay layout-suspended until the end, and the track bar's BeginInit/EndInit
        /// lets Value 75 apply once its 30–100 range is set.
        /// </summary>
        private void InitializeComponent() 
        {
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(DumpForm));
            this.dateTimeStart = new GraphicControls.Controls.Misc.DateTimePickerExtended();
            this.dateTimeEnd = new GraphicControls.Controls.Misc.DateTimePickerExtended();
            this.dumpExportDestination = new GraphicControls.Controls.PELBETRO_Specific.Dump_Form.DumpExportDestination();
            this.panelBackupSnapShot = new System.Windows.Forms.Panel();
            this.groupBoxSnapshotProperties = new System.Windows.Forms.GroupBox();
            this.labelSnapshotChannel = new System.Windows.Forms.Label();
            this.labelSnapshotFrame = new System.Windows.Forms.Label();
            this.labelSnapshotTime = new System.Windows.Forms.Label();
            this.labelSnapshotResolution = new System.Windows.Forms.Label();
            this.pictureBoxSnapshotImage = new GraphicControls.Controls.Misc.PictureBoxEnhanced(this.components);
            this.buttonCloseSnapshotBackup = new GraphicControls.Controls.Buttons.Button();
            this.tabControlBackupSnapShotSettings = new GraphicControls.Controls.TabControls.TabControl();
            this.tabPageSnapShotBackup = new GraphicControls.Controls.TabControls.TabPage();
            this.comboBoxSnapshotImageFormat = new GraphicControls.Controls.ComboBoxes.ComboBoxFlat.ComboBox();
            this.labelSnapShotImageFormat = new System.Windows.Forms.Label();
            this.labelSnapshotImageQuality = new System.Windows.Forms.Label();
            this.groupBoxImageFormat = new System.Windows.Forms.GroupBox();
            this.labelJPEGQuality = new System.Windows.Forms.Label();
            this.labelJPEGQualityValue = new System.Windows.Forms.Label();
            this.trackBarJPEGQuality = new System.Windows.Forms.TrackBar();
            this.checkBoxWatermark = new System.Windows.Forms.CheckBox();
            this.tabPageSnapShotTextEmbedding = new GraphicControls.Controls.TabControls.TabPage();
            this.panelSnapshotEmbeddedText = new System.Windows.Forms.Panel();
            this.buttonSnapshotEmbeddedTextFont = new GraphicControls.Controls.Buttons.Button();
            this.labelSnapshotEmbeddedTextFormat = new System.Windows.Forms.Label();
            this.buttonSnapshotEmbeddedTextColor = new GraphicControls.Controls.Buttons.Button();
            this.labelSnapshotEmbeddedTextAligmnet = new System.Windows.Forms.Label();
            this.comboBoxSnapshotEmbeddedTextFormat = new GraphicControls.Controls.ComboBoxes.ComboBoxFlat.ComboBox();
            this.comboBoxSnapshotEmbeddedTextAligment = new GraphicControls.Controls.ComboBoxes.ComboBoxFlat.ComboBox();
            this.textBoxSnapshotEmbeddedTextCustom = new System.Windows.Forms.TextBox();
            this.labelSnapshotEmbeddedTextCustom = new System.Windows.Forms.Label();
            this.checkBoxSnapShotEmbeddedText = new System.Windows.Forms.CheckBox();
            this.buttonBackupHelp = new GraphicControls.Controls.Buttons.Button();
            this.buttonPrintSnapshotBackup = new GraphicControls.Controls.Buttons.Button();
            this.buttonSaveSnapshotBackup = new GraphicControls.Controls.Buttons.Button();
            this.textSnapshotFileName = new GraphicControls.Controls.TextBoxes.TextBoxAlphanumeric();
            this.labelSnapshotEmailAddress = new System.Windows.Forms.Label();
            this.panelBackupStream = new System.Windows.Forms.Panel();
            this.groupBoxDumpSessions = new System.Windows.Forms.GroupBox();
            this.listViewDumpSessions = new GraphicControls.Controls.PELBETRO_Specific.Dump_Form.DumpFormListView();
            this.columnHeaderName = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderStart = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderEnd = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderStatus = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderFormat = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderDestination = new System.Windows.Forms.ColumnHeader();
            this.listViewExtendedEditor = new GraphicControls.Controls.Misc.ListViewExtendedEditor(this.components);
            this.columnSettingName = new GraphicControls.Controls.Misc.ColumnSetting();
            this.columnSettingStartTime = new GraphicControls.Controls.Misc.ColumnSetting();
            this.columnSettingEndTime = new GraphicControls.Controls.Misc.ColumnSetting();
            this.columnSettingStatus = new GraphicControls.Controls.Misc.ColumnSetting();
            this.columnSettingFormat = new GraphicControls.Controls.Misc.ColumnSetting();
            this.columnSettingDestiantion = new GraphicControls.Controls.Misc.ColumnSetting();
            this.buttonAdd = new GraphicControls.Controls.Buttons.Button();
            this.buttonDelete = new GraphicControls.Controls.Buttons.Button();
            this.buttonStart = new GraphicControls.Controls.Buttons.Button();
            this.buttonStop = new GraphicControls.Controls.Buttons.Button();
            this.buttonCancel = new GraphicControls.Controls.Buttons.Button();
            this.cameraPanel = new System.Windows.Forms.Panel();
            this.displayStreamPreview = new GraphicControls.Controls.PELBETRO_Specific.Video_Display.DisplayPreviewDump();
            this.dumpTimeSearch = new GraphicControls.Controls.PELBETRO_Specific.Dump_Form.DumpTimeSearch();
            this.panelTabControl = new System.Windows.Forms.Panel();
            this.tabControlStreamBackup = new GraphicControls.Controls.TabControls.TabControl();
            this.tabPageBackupChannels = new GraphicControls.Controls.TabControls.TabPage();
            this.tabControlChannelSettings = new GraphicControls.Controls.TabControls.TabControl();
            this.tabPageChannels = new GraphicControls.Controls.TabControls.TabPage();
            this.buttonChannels = new GraphicControls.Controls.Buttons.ButtonToggle();
            this.checkedListBoxChannels = new System.Windows.Forms.CheckedListBox();
            this.tabPageVideoSettings = new GraphicControls.Controls.TabControls.TabPage();
            this.groupBoxFormat = new System.Windows.Forms.GroupBox();
            this.panelAviSettings = new System.Windows.Forms.Panel();
            this.comboBoxCodec = new GraphicControls.Controls.ComboBoxes.ComboBoxFlat.ComboBox();
            this.buttonCodecSettings = new GraphicControls.Controls.Buttons.Button();
            this.radioButtonAVI = new System.Windows.Forms.RadioButton();
            this.radioButtonRAW_RGB = new System.Windows.Forms.RadioButton();
            this.radioButtonPELBETRO = new System.Windows.Forms.RadioButton();
            this.radioButtonRAW_YUV = new System.Windows.Forms.RadioButton();
            this.labelServer = new System.Windows.Forms.Label();
            this.tabPageTextEmbedding = new GraphicControls.Controls.TabControls.TabPage();
            this.panelStreamEmbeddedText = new System.Windows.Forms.Panel();
            this.comboBoxStreamEmbeddedTextFormat = new GraphicControls.Controls.ComboBoxes.ComboBoxFlat.ComboBox();
            this.labelStreamEmbeddedTextFormat = new System.Windows.Forms.Label();
            this.comboBoxStreamEmbeddedTextAligment = new GraphicControls.Controls.ComboBoxes.ComboBoxFlat.ComboBox();
            this.labelStreamEmbeddedTextAligmnet = new System.Windows.Forms.Label();
            this.buttonStreamEmbeddedTextFont = new GraphicControls.Controls.Buttons.Button();
            this.buttonStreamEmbeddedTextColor = new GraphicControls.Controls.Buttons.Button();
            this.labelStreamEmbeddedTextCustom = new System.Windows.Forms.Label();
            this.textBoxStreamEmbeddedTextCustom = new System.Windows.Forms.TextBox();
            this.checkBoxStreamEmbeddedText = new System.Windows.Forms.CheckBox();
            this.toolBarStreamBackup = new Crownwood.DotNetMagic.Controls.ToolControl();
            this.btnAddSession = new Crownwood.DotNetMagic.Controls.Command.ButtonCommand();
            this.btnDeleteSession = new Crownwood.DotNetMagic.Controls.Command.ButtonCommand();
            this.btnStartSession = new Crownwood.DotNetMagic.Controls.Command.ButtonCommand();
            this.btnStopCancelSession = new Crownwood.DotNetMagic.Controls.Command.ButtonCommand();
            this.imageListBackupButtons = new System.Windows.Forms.ImageList(this.components);
            this.panelSnapShotFilename = new System.Windows.Forms.Panel();
            this.labelSnapshotDestination = new System.Windows.Forms.Label();
            this.comboBoxSnapshotExportDestination = new GraphicControls.Controls.ComboBoxes.ComboBoxFlat.ComboBox();
            this.buttonSaveSnapshotIn = new System.Windows.Forms.Button();
            this.lblEmailSettingNote = new System.Windows.Forms.Label();
            this.buttonCloseStreamBackup = new GraphicControls.Controls.Buttons.Button();
            this.labelStartDateTime = new System.Windows.Forms.Label();
            this.labelEndDateTime = new System.Windows.Forms.Label();
            this.groupBoxIncidentProperties = new System.Windows.Forms.GroupBox();
            this.comboBoxIncidentType = new GraphicControls.Controls.ComboBoxes.ComboBoxFlat.ComboBox();
            this.labelIncidentType = new System.Windows.Forms.Label();
            this.colorDialog = new System.Windows.Forms.ColorDialog();
            this.fontDialog = new System.Windows.Forms.FontDialog();
            this.listViewExtendedSorter = new GraphicControls.Controls.Misc.ListViewExtendedSorter(this.components);
            this.groupBoxDateTimeStartEnd = new System.Windows.Forms.GroupBox();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.buttonUpdateSessionInfo = new GraphicControls.Controls.Buttons.Button();
            this.buttonBackupOSK = new GraphicControls.Controls.Buttons.Button();
            this.panelBackupSnapShot.SuspendLayout();
            this.groupBoxSnapshotProperties.SuspendLayout();
            this.tabControlBackupSnapShotSettings.SuspendLayout();
            this.tabPageSnapShotBackup.SuspendLayout();
            this.groupBoxImageFormat.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarJPEGQuality)).BeginInit();
            this.tabPageSnapShotTextEmbedding.SuspendLayout();
            this.panelSnapshotEmbeddedText.SuspendLayout();
            this.panelBackupStream.SuspendLayout();
            this.groupBoxDumpSessions.SuspendLayout();
            this.cameraPanel.SuspendLayout();
            this.panelTabControl.SuspendLayout();
            this.tabControlStreamBackup.SuspendLayout();
            this.tabPageBackupChannels.SuspendLayout();
            this.tabControlChannelSettings.SuspendLayout();
            this.tabPageChannels.SuspendLayout();
            this.tabPageVideoSettings.SuspendLayout();
            this.groupBoxFormat.SuspendLayout();
            this.panelAviSettings.SuspendLayout();
            this.tabPageTextEmbedding.SuspendLayout();
            this.panelStreamEmbeddedText.SuspendLayout();
            this.panelSnapShotFilename.SuspendLayout();
            this.groupBoxIncidentProperties.SuspendLayout();
            this.groupBoxDateTimeStartEnd.SuspendLayout();
            this.SuspendLayout();
            // 
            // dateTimeStart
            // 
            this.dateTimeStart.DayLightMask = ((byte)(0));
            this.dateTimeStart.Location = new System.Drawing.Point(139, 27);
            this.dateTimeStart.MaxValue = null;
            this.dateTimeStart.MinValue = null;
            this.dateTimeStart.Name = "dateTimeStart";
            this.dateTimeStart.Size = new System.Drawing.Size(179, 22);
            this.dateTimeStart.TabIndex = 0;
            // 
            // dateTimeEnd
            // 
            this.dateTimeEnd.DayLightMask = ((byte)(0));
            this.dateTimeEnd.Location = new System.Drawing.Point(139, 59);
            this.dateTimeEnd.MaxValue = null;
            this.dateTimeEnd.MinValue = null;
            this.dateTimeEnd.Name = "dateTimeEnd";
            this.dateTimeEnd.Size = new System.Drawing.Size(179, 22);
            this.dateTimeEnd.TabIndex = 1;
            // 
            // dumpExportDestination
            // 
            this.dumpExportDestination.BackColor = System.Drawing.Color.Silver;
            this.dumpExportDestination.CurrentUICulture = new System.Globalization.CultureInfo("");
            this.dumpExportDestination.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
            this.dumpExportDestination.Location = new System.Drawing.Point(8, 22);
            this.dumpExportDestination.Name = "dumpExportDestination";
            this.dumpExportDestination.Size = new System.Drawing.Size(360, 40);
            this.dumpExportDestination.TabIndex = 0;
            // 
            // panelBackupSnapShot
            // 
            this.panelBackupSnapShot.Controls.Add(this.groupBoxSnapshotProperties);
            this.panelBackupSnapShot.Controls.Add(this.pictureBoxSnapshotImage);
            this.panelBackupSnapShot.Controls.Add(this.buttonCloseSnapshotBackup);
            this.panelBackupSnapShot.Controls.Add(this.tabControlBackupSnapShotSettings);
            this.panelBackupSnapShot.Location = new System.Drawing.Point(2, 115);
            this.panelBackupSnapShot.Name = "panelBackupSnapShot";
            this.panelBackupSnapShot.Size = new System.Drawing.Size(841, 515);
            this.panelBackupSnapShot.TabIndex = 0;
            // 
            // groupBoxSnapshotProperties
            // 
            this.groupBoxSnapshotProperties.Controls.Add(this.labelSnapshotChannel);
            this.groupBoxSnapshotProperties.Controls.Add(this.labelSnapshotFrame);
            this.groupBoxSnapshotProperties.Controls.Add(this.labelSnapshotTime);
            this.groupBoxSnapshotProperties.Controls.Add(this.labelSnapshotResolution);
            this.groupBoxSnapshotProperties.Location = new System.Drawing.Point(16, 296);
            this.groupBoxSnapshotProperties.Name = "groupBoxSnapshotProperties";
            this.groupBoxSnapshotProperties.Size = new System.Drawing.Size(373, 177);
            this.groupBoxSnapshotProperties.TabIndex = 65;
            this.groupBoxSnapshotProperties.TabStop = false;
            this.groupBoxSnapshotProperties.Text = "Image Properties:";
            // 
            // labelSnapshotChannel
            // 
            this.labelSnapshotChannel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
            this.labelSnapshotChannel.Location = new System.Drawing.Point(8, 16);
            this.labelSnapshotChannel.Name = "labelSnapshotChannel";
            this.labelSnapshotChannel.Size = new System.Drawing.Size(250, 16);
            this.labelSnapshotChannel.TabIndex = 66;
            this.labelSnapshotChannel.Text = "Channel #: N/A";
            // 
            // labelSnapshotFrame
            // 
            this.labelSnapshotFrame.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
            this.labelSnapshotFrame.Location = new System.Drawing.Point(8, 32);
            this.labelSnapshotFrame.Name = "labelSnapshotFrame";
            this.labelSnapshotFrame.Size = new System.Drawing.Size(250, 16);
            this.labelSnapshotFrame.TabIndex = 65;
            this.labelSnapshotFrame.Text = "Frame #: N/A";
            // 
            // labelSnapshotTime
            // 
            this.labelSnapshotTime.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
            this.labelSnapshotTime.Location = new System.Drawing.Point(8, 64);
            this.labelSnapshotTime.Name = "labelSnapshotTime";
            this.labelSnapshotTime.Size = new System.Drawing.Size(250, 16);
            this.labelSnapshotTime.TabIndex = 64;
            this.labelSnapshotTime.Text = "Time: N/A";
            // 
            // labelSnapshotResolution
            // 
            this.labelSnapshotResolution.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
            this.labelSnapshotResolution.Location = new System.Drawing.Point(8, 48);
            this.labelSnapshotResolution.Name = "labelSnapshotResolution";
            this.labelSnapshotResolution.Size = new System.Drawing.Size(250, 16);
            this.labelSnapshotResolution.TabIndex = 63;
            this.labelSnapshotResolution.Text = "Resolution: N/A";
            // 
            // pictureBoxSnapshotImage
            // 
            this.pictureBoxSnapshotImage.Location = new System.Drawing.Point(16, 6);
            this.pictureBoxSnapshotImage.Name = "pictureBoxSnapshotImage";
            this.pictureBoxSnapshotImage.Size = new System.Drawing.Size(373, 280);
            this.pictureBoxSnapshotImage.SizeMode = GraphicControls.Controls.Misc.PictureBoxEnhanced.PictureBoxSizeMode.StretchImage;
            this.pictureBoxSnapshotImage.TabIndex = 64;
            this.pictureBoxSnapshotImage.TabStop = false;
            this.pictureBoxSnapshotImage.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBoxSnapshotImage_Paint);
            this.pictureBoxSnapshotImage.ImageChanged += new System.EventHandler(this.pictureBoxSnapshotImage_ImageChanged);
            // 
            // buttonCloseSnapshotBackup
            // 
            this.buttonCloseSnapshotBackup.AllowToggleWhenEnableFalse = false;
            this.buttonCloseSnapshotBackup.BackColor = System.Drawing.Color.Transparent;
            this.buttonCloseSnapshotBackup.DisplayButtonText = "";
            this.buttonCloseSnapshotBackup.DisplayTextColor = System.Drawing.Color.WhiteSmoke;
            this.buttonCloseSnapshotBackup.DragAndDrop = false;
            this.buttonCloseSnapshotBackup.EnableText = false;
            this.buttonCloseSnapshotBackup.ForeColor = System.Drawing.Color.Transparent;
            this.buttonCloseSnapshotBackup.Location = new System.Drawing.Point(704, 456);
            this.buttonCloseSnapshotBackup.Name = "buttonCloseSnapshotBackup";
            this.buttonCloseSnapshotBackup.NormalImage = ((System.Drawing.Image)(resources.GetObject("buttonCloseSnapshotBackup.NormalImage")));
            this.buttonCloseSnapshotBackup.Size = new System.Drawing.Size(78, 24);
            this.buttonCloseSnapshotBackup.SizeOfFont = 15;
            this.buttonCloseSnapshotBackup.TabIndex = 58;
            this.buttonCloseSnapshotBackup.TextAlignment = System.Drawing.StringAlignment.Center;
            this.buttonCloseSnapshotBackup.TransparencyEnabled = false;
            this.buttonCloseSnapshotBackup.TransparentPoint = new System.Drawing.Point(1, 1);
            this.buttonCloseSnapshotBackup.UseAlphaChannel = false;
            this.buttonCloseSnapshotBackup.Visible = false;
            this.buttonCloseSnapshotBackup.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // tabControlBackupSnapShotSettings
            // 
            this.tabControlBackupSnapShotSettings.BoldSelectedPage = true;
            this.tabControlBackupSnapShotSettings.IDEPixelArea = true;
            this.tabControlBackupSnapShotSettings.IDEPixelBorder = true;
            this.tabControlBackupSnapShotSettings.InsetBorderPagesOnly = false;
            this.tabControlBackupSnapShotSettings.Location = new System.Drawing.Point(410, 6);
            this.tabControlBackupSnapShotSettings.Name = "tabControlBackupSnapShotSettings";
            this.tabControlBackupSnapShotSettings.PositionTop = true;
            this.tabControlBackupSnapShotSettings.SelectedIndex = 0;
            this.tabControlBackupSnapShotSettings.SelectedTab = this.tabPageSnapShotBackup;
            this.tabControlBackupSnapShotSettings.Size = new System.Drawing.Size(424, 280);
            this.tabControlBackupSnapShotSettings.Style = GraphicControls.Utils.VisualStyle.Plain;
            this.tabControlBackupSnapShotSettings.TabIndex = 97;
            this.tabControlBackupSnapShotSettings.TabPages.AddRange(new GraphicControls.Controls.TabControls.TabPage[] {
                                                                                                                            this.tabPageSnapShotBackup,
                                                                                                                            this.tabPageSnapShotTextEmbedding});
            this.tabControlBackupSnapShotSettings.TextInactiveColor = System.Drawing.Color.Black;
            // 
            // tabPageSnapShotBackup
            // 
            this.tabPageSnapShotBackup.BackColor = System.Drawing.Color.Silver;
            this.tabPageSnapShotBackup.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.tabPageSnapShotBackup.Controls.Add(this.comboBoxSnapshotImageFormat);
            this.tabPageSnapShotBackup.Controls.Add(this.labelSnapShotImageFormat);
            this.tabPageSnapShotBackup.Controls.Add(this.labelSnapshotImageQuality);
            this.tabPageSnapShotBackup.Controls.Add(this.groupBoxImageFormat);
            this.tabPageSnapShotBackup.Controls.Add(this.labelJPEGQualityValue);
            this.tabPageSnapShotBackup.Controls.Add(this.trackBarJPEGQuality);
            this.tabPageSnapShotBackup.Controls.Add(this.checkBoxWatermark);
            this.tabPageSnapShotBackup.Location = new System.Drawing.Point(6, 30);
            this.tabPageSnapShotBackup.Name = "tabPageSnapShotBackup";
            this.tabPageSnapShotBackup.Size = new System.Drawing.Size(413, 245);
            this.tabPageSnapShotBackup.TabIndex = 3;
            this.tabPageSnapShotBackup.Title = "Snapshot Backup";
            // 
            // comboBoxSnapshotImageFormat
            // 
            this.comboBoxSnapshotImageFormat.BackColor = System.Drawing.SystemColors.Control;
            this.comboBoxSnapshotImageFormat.DropDownWidth = 248;
            this.comboBoxSnapshotImageFormat.Location = new System.Drawing.Point(120, 10);
            this.comboBoxSnapshotImageFormat.Name = "comboBoxSnapshotImageFormat";
            this.comboBoxSnapshotImageFormat.SelectedIndex = -1;
            this.comboBoxSnapshotImageFormat.SelectedItem = null;
            this.comboBoxSnapshotImageFormat.Size = new System.Drawing.Size(248, 20);
            this.comboBoxSnapshotImageFormat.TabIndex = 89;
            this.comboBoxSnapshotImageFormat.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.comboBoxSnapshotImageFormat.VisibleItemsNumber = 10;
            this.comboBoxSnapshotImageFormat.SelectedIndexChanged += new System.EventHandler(this.comboBoxSnapshotImageFormat_SelectedIndexChanged);
            // 
            // labelSnapShotImageFormat
            // 
            this.labelSnapShotImageFormat.Location = new System.Drawing.Point(16, 8);
            this.labelSnapShotImageFormat.Name = "labelSnapShotImageFormat";
            this.labelSnapShotImageFormat.Size = new System.Drawing.Size(96, 24);
            this.labelSnapShotImageFormat.TabIndex = 0;
            this.labelSnapShotImageFormat.Text = "Image Format";
            this.labelSnapShotImageFormat.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelSnapshotImageQuality
            // 
            this.labelSnapshotImageQuality.Location = new System.Drawing.Point(16, 48);
            this.labelSnapshotImageQuality.Name = "labelSnapshotImageQuality";
            this.labelSnapshotImageQuality.Size = new System.Drawing.Size(96, 24);
            this.labelSnapshotImageQuality.TabIndex = 0;
            this.labelSnapshotImageQuality.Text = "Image Quality";
            this.labelSnapshotImageQuality.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // groupBoxImageFormat
            // 
            this.groupBoxImageFormat.Controls.Add(this.labelJPEGQuality);
            this.groupBoxImageFormat.Location = new System.Drawing.Point(280, 96);
            this.groupBoxImageFormat.Name = "groupBoxImageFormat";
            this.groupBoxImageFormat.Size = new System.Drawing.Size(104, 80);
            this.groupBoxImageFormat.TabIndex = 59;
            this.groupBoxImageFormat.TabStop = false;
            this.groupBoxImageFormat.Text = "Image Format";
            this.groupBoxImageFormat.Visible = false;
            // 
            // labelJPEGQuality
            // 
            this.labelJPEGQuality.Location = new System.Drawing.Point(56, 24);
            this.labelJPEGQuality.Name = "labelJPEGQuality";
            this.labelJPEGQuality.Size = new System.Drawing.Size(48, 23);
            this.labelJPEGQuality.TabIndex = 3;
            this.labelJPEGQuality.Text = "Quality:";
            this.labelJPEGQuality.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelJPEGQualityValue
            // 
            this.labelJPEGQualityValue.Location = new System.Drawing.Point(256, 49);
            this.labelJPEGQualityValue.Name = "labelJPEGQualityValue";
            this.labelJPEGQualityValue.Size = new System.Drawing.Size(36, 23);
            this.labelJPEGQualityValue.TabIndex = 4;
            this.labelJPEGQualityValue.Text = "75%";
            this.labelJPEGQualityValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // trackBarJPEGQuality
            // 
            this.trackBarJPEGQuality.Location = new System.Drawing.Point(115, 40);
            this.trackBarJPEGQuality.Maximum = 100;
            this.trackBarJPEGQuality.Minimum = 30;
            this.trackBarJPEGQuality.Name = "trackBarJPEGQuality";
            this.trackBarJPEGQuality.Size = new System.Drawing.Size(148, 45);
            this.trackBarJPEGQuality.TabIndex = 2;
            this.trackBarJPEGQuality.TickFrequency = 5;
            this.trackBarJPEGQuality.TickStyle = System.Windows.Forms.TickStyle.TopLeft;
            this.trackBarJPEGQuality.Value = 75;
            this.trackBarJPEGQuality.Scroll += new System.EventHandler(this.trackBarJPEGQuality_Scroll);
            // 
            // checkBoxWatermark
            // 
            this.checkBoxWatermark.Checked = true;
            this.checkBoxWatermark.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxWatermark.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.checkBoxWatermark.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
            this.checkBoxWatermark.Location = new System.Drawing.Point(24, 96);
            this.checkBoxWatermark.Name = "checkBoxWatermark";
            this.checkBoxWatermark.Size = new System.Drawing.Size(240, 24);
            this.checkBoxWatermark.TabIndex = 60;
            this.checkBoxWatermark.Text = "Include Watermark";
            // 
            // tabPageSnapShotTextEmbedding
            // 
            this.tabPageSnapShotTextEmbedding.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.tabPageSnapShotTextEmbedding.Controls.Add(this.panelSnapshotEmbeddedText);
            this.tabPageSnapShotTextEmbedding.Controls.Add(this.checkBoxSnapShotEmbeddedText);
            this.tabPageSnapShotTextEmbedding.Location = new System.Drawing.Point(6, 30);
            this.tabPageSnapShotTextEmbedding.Name = "tabPageSnapShotTextEmbedding";
            this.tabPageSnapShotTextEmbedding.Selected = false;
            this.tabPageSnapShotTextEmbedding.Size = new System.Drawing.Size(413, 245);
            this.tabPageSnapShotTextEmbedding.TabIndex = 5;
            this.tabPageSnapShotTextEmbedding.Title = "Text Embedding";
            // 
            // panelSnapshotEmbeddedText
            // 
            this.panelSnapshotEmbeddedText.Controls.Add(this.buttonSnapshotEmbeddedTextFont);
            this.panelSnapshotEmbeddedText.Controls.Add(this.labelSnapshotEmbeddedTextFormat);
            this.panelSnapshotEmbeddedText.Controls.Add(this.buttonSnapshotEmbeddedTextColor);
            this.panelSnapshotEmbeddedText.Controls.Add(this.labelSnapshotEmbeddedTextAligmnet);
            this.panelSnapshotEmbeddedText.Controls.Add(this.comboBoxSnapshotEmbeddedTextFormat);
            this.panelSnapshotEmbeddedText.Controls.Add(this.comboBoxSnapshotEmbeddedTextAligment);
            this.panelSnapshotEmbeddedText.Controls.Add(this.textBoxSnapshotEmbeddedTextCustom);
            this.panelSnapshotEmbeddedText.Controls.Add(this.labelSnapshotEmbeddedTextCustom);
            this.panelSnapshotEmbeddedText.Enabled = false;
            this.panelSnapshotEmbeddedText.Location = new System.Drawing.Point(14, 40);
            this.panelSnapshotEmbeddedText.Name = "panelSnapshotEmbeddedText";
            this.panelSnapshotEmbeddedText.Size = new System.Drawing.Size(392, 200);
            this.panelSnapshotEmbeddedText.TabIndex = 95;
            // 
            // buttonSnapshotEmbeddedTextFont
            // 
            this.buttonSnapshotEmbeddedTextFont.AllowToggleWhenEnableFalse = false;
            this.buttonSnapshotEmbeddedTextFont.BackColor = System.Drawing.Color.Transparent;
            this.buttonSnapshotEmbeddedTextFont.DisplayButtonText = "";
            this.buttonSnapshotEmbeddedTextFont.DisplayTextColor = System.Drawing.Color.WhiteSmoke;
            this.buttonSnapshotEmbeddedTextFont.DragAndDrop = false;
            this.buttonSnapshotEmbeddedTextFont.EnableText = false;
            this.buttonSnapshotEmbeddedTextFont.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
            this.buttonSnapshotEmbeddedTextFont.ForeColor = System.Drawing.Color.Transparent;
            this.buttonSnapshotEmbeddedTextFont.Location = new System.Drawing.Point(8, 168);
            this.buttonSnapshotEmbeddedTextFont.Name = "buttonSnapshotEmbeddedTextFont";
            this.buttonSnapshotEmbeddedTextFont.NormalImage = ((System.Drawing.Image)(resources.GetObject("buttonSnapshotEmbeddedTextFont.NormalImage")));
            this.buttonSnapshotEmbeddedTextFont.Size = new System.Drawing.Size(48, 24);
            this.buttonSnapshotEmbeddedTextFont.SizeOfFont = 15;
            this.buttonSnapshotEmbeddedTextFont.TabIndex = 94;
            this.buttonSnapshotEmbeddedTextFont.TextAlignment = System.Drawing.StringAlignment.Center;
            this.buttonSnapshotEmbeddedTextFont.TransparencyEnabled = false;
            this.buttonSnapshotEmbeddedTextFont.TransparentPoint = new System.Drawing.Point(1, 1);
            this.buttonSnapshotEmbeddedTextFont.UseAlphaChannel = false;
            this.buttonSnapshotEmbeddedTextFont.Click += new System.EventHandler(this.buttonSnapshotEmbeddedTextFont_Click);
            // 
            // labelSnapshotEmbeddedTextFormat
            // 
            this.labelSnapshotEmbeddedTextFormat.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
            this.labelSnapshotEmbeddedTextFormat.Location = new System.Drawing.Point(208, 8);
            this.labelSnapshotEmbeddedTextFormat.Name = "labelSnapshotEmbeddedTextFormat";
            this.labelSnapshotEmbeddedTextFormat.Size = new System.Drawing.Size(176, 16);
            this.labelSnapshotEmbeddedTextFormat.TabIndex = 89;
            this.labelSnapshotEmbeddedTextFormat.Text = "Text Format:";
            // 
            // buttonSnapshotEmbeddedTextColor
            // 
            this.buttonSnapshotEmbeddedTextColor.AllowToggleWhenEnableFalse = false;
            this.buttonSnapshotEmbeddedTextColor.BackColor = System.Drawing.Color.Transparent;
            this.buttonSnapshotEmbeddedTextColor.DisplayButtonText = "";
            this.buttonSnapshotEmbeddedTextColor.DisplayTextColor = System.Drawing.Color.WhiteSmoke;
            this.buttonSnapshotEmbeddedTextColor.DragAndDrop = false;
            this.buttonSnapshotEmbeddedTextColor.EnableText = false;
            this.buttonSnapshotEmbeddedTextColor.ForeColor = System.Drawing.Color.Transparent;
            this.buttonSnapshotEmbeddedTextColor.Location = new System.Drawing.Point(80, 168);
            this.buttonSnapshotEmbeddedTextColor.Name = "buttonSnapshotEmbeddedTextColor";
            this.buttonSnapshotEmbeddedTextColor.NormalImage = ((System.Drawing.Image)(resources.GetObject("buttonSnapshotEmbeddedTextColor.NormalImage")));
            this.buttonSnapshotEmbeddedTextColor.Size = new System.Drawing.Size(48, 24);
            this.buttonSnapshotEmbeddedTextColor.SizeOfFont = 15;
            this.buttonSnapshotEmbeddedTextColor.TabIndex = 93;
            this.buttonSnapshotEmbeddedTextColor.TextAlignment = System.Drawing.StringAlignment.Center;
            this.buttonSnapshotEmbeddedTextColor.TransparencyEnabled = false;
            this.buttonSnapshotEmbeddedTextColor.TransparentPoint = new System.Drawing.Point(1, 1);
            this.buttonSnapshotEmbeddedTextColor.UseAlphaChannel = false;
            this.buttonSnapshotEmbeddedTextColor.Click += new System.EventHandler(this.buttonSnapshotEmbeddedTextColor_Click);
            // 
            // labelSnapshotEmbeddedTextAligmnet
            // 
            this.labelSnapshotEmbeddedTextAligmnet.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
            this.labelSnapshotEmbeddedTextAligmnet.Location = new System.Drawing.Point(8, 8);
            this.labelSnapshotEmbeddedTextAligmnet.Name = "labelSnapshotEmbeddedTextAligmnet";
            this.labelSnapshotEmbeddedTextAligmnet.Size = new System.Drawing.Size(176, 16);
            this.labelSnapshotEmbeddedTextAligmnet.TabIndex = 66;
            this.labelSnapshotEmbeddedTextAligmnet.Text = "Text Aligmnet:";
            // 
            // comboBoxSnapshotEmbeddedTextFormat
            // 
            this.comboBoxSnapshotEmbeddedTextFormat.BackColor = System.Drawing.SystemColors.Control;
            this.comboBoxSnapshotEmbeddedTextFormat.DropDownWidth = 176;
            this.comboBoxSnapshotEmbeddedTextFormat.Location = new System.Drawing.Point(208, 32);
            this.comboBoxSnapshotEmbeddedTextFormat.Name = "comboBoxSnapshotEmbeddedTextFormat";
            this.comboBoxSnapshotEmbeddedTextFormat.SelectedIndex = -1;
            this.comboBoxSnapshotEmbeddedTextFormat.SelectedItem = null;
            this.comboBoxSnapshotEmbeddedTextFormat.Size = new System.Drawing.Size(176, 21);
            this.comboBoxSnapshotEmbeddedTextFormat.TabIndex = 90;
            this.comboBoxSnapshotEmbeddedTextFormat.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.comboBoxSnapshotEmbeddedTextFormat.VisibleItemsNumber = 10;
            this.comboBoxSnapshotEmbeddedTextFormat.SelectedIndexChanged += new System.EventHandler(this.comboBoxEmbeddedTextFormat_SelectedIndexChanged);
            // 
            // comboBoxSnapshotEmbeddedTextAligment
            // 
            this.comboBoxSnapshotEmbeddedTextAligment.BackColor = System.Drawing.SystemColors.Control;
            this.comboBoxSnapshotEmbeddedTextAligment.DropDownWidth = 176;
            this.comboBoxSnapshotEmbeddedTextAligment.Location = new System.Drawing.Point(8, 32);
            this.comboBoxSnapshotEmbeddedTextAligment.Name = "comboBoxSnapshotEmbeddedTextAligment";
            this.comboBoxSnapshotEmbeddedTextAligment.SelectedIndex = -1;
            this.comboBoxSnapshotEmbeddedTextAligment.SelectedItem = null;
            this.comboBoxSnapshotEmbeddedTextAligment.Size = new System.Drawing.Size(176, 21);
            this.comboBoxSnapshotEmbeddedTextAligment.TabIndex = 88;
            this.comboBoxSnapshotEmbeddedTextAligment.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.comboBoxSnapshotEmbeddedTextAligment.VisibleItemsNumber = 10;
            this.comboBoxSnapshotEmbeddedTextAligment.SelectedIndexChanged += new System.EventHandler(this.comboBoxEmbeddedTextAligment_SelectedIndexChanged);
            // 
            // textBoxSnapshotEmbeddedTextCustom
            // 
            this.textBoxSnapshotEmbeddedTextCustom.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBoxSnapshotEmbeddedTextCustom.Location = new System.Drawing.Point(8, 88);
            this.textBoxSnapshotEmbeddedTextCustom.MaxLength = 300;
            this.textBoxSnapshotEmbeddedTextCustom.Multiline = true;
            this.textBoxSnapshotEmbeddedTextCustom.Name = "textBoxSnapshotEmbeddedTextCustom";
            this.textBoxSnapshotEmbeddedTextCustom.Size = new System.Drawing.Size(376, 73);
            this.textBoxSnapshotEmbeddedTextCustom.TabIndex = 92;
            this.textBoxSnapshotEmbeddedTextCustom.Text = "";
            this.textBoxSnapshotEmbeddedTextCustom.TextChanged += new System.EventHandler(this.textBoxEmbeddedTextCustom_TextChanged);
            // 
            // labelSnapshotEmbeddedTextCustom
            // 
            this.labelSnapshotEmbeddedTextCustom.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
            this.labelSnapshotEmbeddedTextCustom.Location = new System.Drawing.Point(8, 64);
            this.labelSnapshotEmbeddedTextCustom.Name = "labelSnapshotEmbeddedTextCustom";
            this.labelSnapshotEmbeddedTextCustom.Size = new System.Drawing.Size(184, 16);
            this.labelSnapshotEmbeddedTextCustom.TabIndex = 91;
            this.labelSnapshotEmbeddedTextCustom.Text = "Custom Text:";
            // 
            // checkBoxSnapShotEmbeddedText
            // 
            this.checkBoxSnapShotEmbeddedText.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.checkBoxSnapShotEmbeddedText.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
            this.checkBoxSnapShotEmbeddedText.Location = new System.Drawing.Point(16, 8);
            this.checkBoxSnapShotEmbeddedText.Name = "checkBoxSnapShotEmbeddedText";
            this.checkBoxSnapShotEmbeddedText.Size = new System.Drawing.Size(96, 32);
            this.checkBoxSnapShotEmbeddedText.TabIndex = 66;
            this.checkBoxSnapShotEmbeddedText.Text = "Embed Text";
            this.checkBoxSnapShotEmbeddedText.CheckedChanged += new System.EventHandler(this.checkBoxSnaphotEmbeddedText_CheckedChanged);
            // 
            // buttonBackupHelp
            // 
            this.buttonBackupHelp.AllowToggleWhenEnableFalse = false;
            this.buttonBackupHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonBackupHelp.BackColor = System.Drawing.Color.Transparent;
            this.buttonBackupHelp.DisplayButtonText = "";
            this.buttonBackupHelp.DisplayTextColor = System.Drawing.Color.WhiteSmoke;
            this.buttonBackupHelp.DragAndDrop = false;
            this.buttonBackupHelp.EnableText = false;
            this.buttonBackupHelp.ForeColor = System.Drawing.Color.Transparent;
            this.buttonBackupHelp.Location = new System.Drawing.Point(569, 677);
            this.buttonBackupHelp.Name = "buttonBackupHelp";
            this.buttonBackupHelp.NormalImage = ((System.Drawing.Image)(resources.GetObject("buttonBackupHelp.NormalImage")));
            this.buttonBackupHelp.Size = new System.Drawing.Size(78, 24);
            this.buttonBackupHelp.SizeOfFont = 15;
            this.buttonBackupHelp.TabIndex = 106;
            this.buttonBackupHelp.TextAlignment = System.Drawing.StringAlignment.Center;
            this.buttonBackupHelp.TransparencyEnabled = false;
            this.buttonBackupHelp.TransparentPoint = new System.Drawing.Point(1, 1);
            this.buttonBackupHelp.UseAlphaChannel = false;
            this.buttonBackupHelp.Click += new System.EventHandler(this.buttonBackupHelp_Click);
            // 
            // buttonPrintSnapshotBackup
            // 
            this.buttonPrintSnapshotBackup.AllowToggleWhenEnableFalse = false;
            this.buttonPrintSnapshotBackup.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonPrintSnapshotBackup.BackColor = System.Drawing.Color.Transparent;
            this.buttonPrintSnapshotBackup.DisplayButtonText = "";
            this.buttonPrintSnapshotBackup.DisplayTextColor = System.Drawing.Color.WhiteSmoke;
            this.buttonPrintSnapshotBackup.DragAndDrop = false;
            this.buttonPrintSnapshotBackup.EnableText = false;
            this.buttonPrintSnapshotBackup.ForeColor = System.Drawing.Color.Transparent;
            this.buttonPrintSnapshotBackup.Location = new System.Drawing.Point(53, 678);
            this.buttonPrintSnapshotBackup.Name = "buttonPrintSnapshotBackup";
            this.buttonPrintSnapshotBackup.NormalImage = ((System.Drawing.Image)(resources.GetObject("buttonPrintSnapshotBackup.NormalImage")));
            this.buttonPrintSnapshotBackup.Size = new System.Drawing.Size(78, 24);
            this.buttonPrintSnapshotBackup.SizeOfFont = 15;
            this.buttonPrintSnapshotBackup.TabIndex = 96;
            this.buttonPrintSnapshotBackup.TextAlignment = System.Drawing.StringAlignment.Center;
            this.buttonPrintSnapshotBackup.TransparencyEnabled = false;
            this.buttonPrintSnapshotBackup.TransparentPoint = new System.Drawing.Point(1, 1);
            this.buttonPrintSnapshotBackup.UseAlphaChannel = false;
            this.buttonPrintSnapshotBackup.Click += new System.EventHandler(this.buttonPrintSnapshotBackup_Click);
            // 
            // buttonSaveSnapshotBackup
            // 
            this.buttonSaveSnapshotBackup.AllowToggleWhenEnableFalse = false;
            this.buttonSaveSnapshotBackup.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonSaveSnapshotBackup.BackColor = System.Drawing.Color.Transparent;
            this.buttonSaveSnapshotBackup.DisplayButtonText = "";
            this.buttonSaveSnapshotBackup.DisplayTextColor = System.Drawing.Color.WhiteSmoke;
            this.buttonSaveSnapshotBackup.DragAndDrop = false;
            this.buttonSaveSnapshotBackup.EnableText = false;
            this.buttonSaveSnapshotBackup.ForeColor = System.Drawing.Color.Transparent;
            this.buttonSaveSnapshotBackup.Location = new System.Drawing.Point(150, 678);
            this.buttonSaveSnapshotBackup.Name = "buttonSaveSnapshotBackup";
            this.buttonSaveSnapshotBackup.NormalImage = ((System.Drawing.Image)(resources.GetObject("buttonSaveSnapshotBackup.NormalImage")));
            this.buttonSaveSnapshotBackup.Size = new System.Drawing.Size(78, 24);
            this.buttonSaveSnapshotBackup.SizeOfFont = 15;
            this.buttonSaveSnapshotBackup.TabIndex = 57;
            this.buttonSaveSnapshotBackup.TextAlignment = System.Drawing.StringAlignment.Center;
            this.buttonSaveSnapshotBackup.TransparencyEnabled = false;
            this.buttonSaveSnapshotBackup.TransparentPoint = new System.Drawing.Point(1, 1);
            this.buttonSaveSnapshotBackup.UseAlphaChannel = false;
            this.buttonSaveSnapshotBackup.Click += new System.EventHandler(this.buttonSaveSnapshotBackup_Click);
            // 
            // textSnapshotFileName
            // 
            this.textSnapshotFileName.AutoSize = false;
            this.textSnapshotFileName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textSnapshotFileName.Flags = 0;
            this.textSnapshotFileName.InvalidChars = new char[] {
                                                                    '%',
                                                                    '*',
                                                                    '"',
                                                                    '+',
                                                                    '?',
                                                                    '>',
                                                                    '<',
                                                                    '`',
                                                                    '|',
                                                                    '/'};
            this.textSnapshotFileName.Location = new System.Drawing.Point(116, 25);
            this.textSnapshotFileName.MaxLength = 255;
            this.textSnapshotFileName.Name = "textSnapshotFileName";
            this.textSnapshotFileName.ReadOnly = true;
            this.textSnapshotFileName.Size = new System.Drawing.Size(220, 20);
            this.textSnapshotFileName.TabIndex = 61;
            // 
            // labelSnapshotEmailAddress
            // 
            this.labelSnapshotEmailAddress.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
            this.labelSnapshotEmailAddress.Location = new System.Drawing.Point(117, 4);
            this.labelSnapshotEmailAddress.Name = "labelSnapshotEmailAddress";
            this.labelSnapshotEmailAddress.Size = new System.Drawing.Size(96, 20);
            this.labelSnapshotEmailAddress.TabIndex = 62;
            this.labelSnapshotEmailAddress.Text = "E-Mail Address:";
            this.labelSnapshotEmailAddress.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labelSnapshotEmailAddress.Visible = false;
            // 
            // panelBackupStream
            // 
            this.panelBackupStream.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
                | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right)));
            this.panelBackupStream.Controls.Add(this.groupBoxDumpSessions);
            this.panelBackupStream.Controls.Add(this.cameraPanel);
            this.panelBackupStream.Controls.Add(this.panelTabControl);
            this.panelBackupStream.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
            this.panelBackupStream.Location = new System.Drawing.Point(2, 115);
            this.panelBackupStream.Name = "panelBackupStream";
            this.panelBackupStream.Size = new System.Drawing.Size(841, 555);
            this.panelBackupStream.TabIndex = 1;
            // 
            // groupBoxDumpSessions
            // 
            this.groupBoxDumpSessions.Controls.Add(this.toolBarStreamBackup);
            this.groupBoxDumpSessions.Controls.Add(this.listViewDumpSessions);
            this.groupBoxDumpSessions.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.groupBoxDumpSessions.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
            this.groupBoxDumpSessions.Location = new System.Drawing.Point(22, 323);
            this.groupBoxDumpSessions.Name = "groupBoxDumpSessions";
            this.groupBoxDumpSessions.Size = new System.Drawing.Size(800, 190);
            this.groupBoxDumpSessions.TabIndex = 57;
            this.groupBoxDumpSessions.TabStop = false;
            this.groupBoxDumpSessions.Text = "Backup Sessions";
            // 
            // listViewDumpSessions
            // 
            this.listViewDumpSessions.AllowColumnReorder = true;
            this.listViewDumpSessions.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
                | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right)));
            this.listViewDumpSessions.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.listViewDumpSessions.CheckBoxes = true;
            this.listViewDumpSessions.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
                                                                                                   this.columnHeaderName,
                                                                                                   this.columnHeaderStart,
                                                                                                   this.columnHeaderEnd,
                                                                                                   this.columnHeaderStatus,
                                                                                                   this.columnHeaderFormat,
                                                                                                   this.columnHeaderDestination});
            this.listViewDumpSessions.Controls.Add(this.listViewExtendedEditor.TextBox);
            this.listViewDumpSessions.Controls.Add(this.listViewExtendedEditor.Button);
            this.listViewDumpSessions.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
            this.listViewDumpSessions.FullRowSelect = true;
            this.listViewDumpSessions.Location = new System.Drawing.Point(8, 54);
            this.listViewDumpSessions.MultiSelect = false;
            this.listViewDumpSessions.Name = "listViewDumpSessions";
            this.listViewDumpSessions.Size = new System.Drawing.Size(784, 132);
            this.listViewDumpSessions.TabIndex = 12;
            this.listViewDumpSessions.View = System.Windows.Forms.View.Details;
            // 
            // columnHeaderName
            // 
            this.columnHeaderName.Text = "Name";
            this.columnHeaderName.Width = 154;
            // 
            // columnHeaderStart
            // 
            this.columnHeaderStart.Text = "Start";
            this.columnHeaderStart.Width = 116;
            // 
            // columnHeaderEnd
            // 
            this.columnHeaderEnd.Text = "End";
            this.columnHeaderEnd.Width = 116;
            // 
            // columnHeaderStatus
            // 
            this.columnHeaderStatus.Text = "Status";
            this.columnHeaderStatus.Width = 90;
            // 
            // columnHeaderFormat
            // 
            this.columnHeaderFormat.Text = "Format";
            // 
            // columnHeaderDestination
            // 
            this.columnHeaderDestination.Text = "Destination";
            this.columnHeaderDestination.Width = 248;
            // 
            // listViewExtendedEditor
            // 
            // 
            // button
            // 
            this.listViewExtendedEditor.Button.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.listViewExtendedEditor.Button.Location = new System.Drawing.Point(116, 17);
            this.listViewExtendedEditor.Button.Name = "button";
            this.listViewExtendedEditor.Button.Size = new System.Drawing.Size(30, 23);
            this.listViewExtendedEditor.Button.TabIndex = 0;
            this.listViewExtendedEditor.Button.Text = "...";
            this.listViewExtendedEditor.Button.Visible = false;
            this.listViewExtendedEditor.ColumnSettings.AddRange(new GraphicControls.Controls.Misc.ColumnSetting[] {
                                                                                                                      this.columnSettingName,
                                                                                                                      this.columnSettingStartTime,
                                                                                                                      this.columnSettingEndTime,
                                                                                                                      this.columnSettingStatus,
                                                                                                                      this.columnSettingFormat,
                                                                                                                      this.columnSettingDestiantion});
            this.listViewExtendedEditor.EditableCursor = System.Windows.Forms.Cursors.Hand;
            this.listViewExtendedEditor.ListView = this.listViewDumpSessions;
            this.listViewExtendedEditor.SelectedCursor = System.Windows.Forms.Cursors.IBeam;
            // 
            // textBox
            // 
            this.listViewExtendedEditor.TextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.listViewExtendedEditor.TextBox.Flags = 0;
            this.listViewExtendedEditor.TextBox.InvalidChars = new char[] {
                                                                              '%',
                                                                              '*',
                                                                              '"',
                                                                              '+',
                                                                              '?',
                                                                              '>',
                                                                              '<',
                                                                              '`',
                                                                              '|',
                                                                              '/'};
            this.listViewExtendedEditor.TextBox.Location = new System.Drawing.Point(17, 17);
            this.listViewExtendedEditor.TextBox.MaxLength = 64;
            this.listViewExtendedEditor.TextBox.Name = "textBox";
            this.listViewExtendedEditor.TextBox.TabIndex = 0;
            this.listViewExtendedEditor.TextBox.Visible = false;
            this.listViewExtendedEditor.ModifiedChanged += new GraphicControls.Controls.Misc.ListViewExtendedEditor.ModifiedChangedEventHandler(this.listViewExtendedEditor_ModifiedChanged);
            // 
            // columnSettingStartTime
            // 
            this.columnSettingStartTime.IsEditable = false;
            // 
            // columnSettingEndTime
            // 
            this.columnSettingEndTime.IsEditable = false;
            // 
            // columnSettingStatus
            // 
            this.columnSettingStatus.IsEditable = false;
            // 
            // columnSettingFormat
            // 
            this.columnSettingFormat.IsEditable = false;
            // 
            // columnSettingDestiantion
            // 
            this.columnSettingDestiantion.IsEditable = false;
            // 
            // buttonAdd
            // 
            this.buttonAdd.AllowToggleWhenEnableFalse = false;
            this.buttonAdd.BackColor = System.Drawing.Color.Transparent;
            this.buttonAdd.DisplayButtonText = "";
            this.buttonAdd.DisplayTextColor = System.Drawing.Color.WhiteSmoke;
            this.buttonAdd.DragAndDrop = false;
            this.buttonAdd.EnableText = false;
            this.buttonAdd.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
            this.buttonAdd.ForeColor = System.Drawing.Color.Transparent;
            this.buttonAdd.Location = new System.Drawing.Point(12, 22);
            this.buttonAdd.Name = "buttonAdd";
            this.buttonAdd.NormalImage = ((System.Drawing.Image)(resources.GetObject("buttonAdd.NormalImage")));
            this.buttonAdd.Size = new System.Drawing.Size(20, 18);
            this.buttonAdd.SizeOfFont = 15;
            this.buttonAdd.TabIndex = 55;
            this.buttonAdd.TextAlignment = System.Drawing.StringAlignment.Center;
            this.buttonAdd.TransparencyEnabled = false;
            this.buttonAdd.TransparentPoint = new System.Drawing.Point(1, 1);
            this.buttonAdd.UseAlphaChannel = false;
            this.buttonAdd.Click += new System.EventHandler(this.buttonAddStreamBackupSession_Click);
            // 
            // buttonDelete
            // 
            this.buttonDelete.AllowToggleWhenEnableFalse = false;
            this.buttonDelete.BackColor = System.Drawing.Color.Transparent;
            this.buttonDelete.DisplayButtonText = "";
            this.buttonDelete.DisplayTextColor = System.Drawing.Color.WhiteSmoke;
            this.buttonDelete.DragAndDrop = false;
            this.buttonDelete.EnableText = false;
            this.buttonDelete.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
            this.buttonDelete.ForeColor = System.Drawing.Color.Transparent;
            this.buttonDelete.Location = new System.Drawing.Point(32, 22);
            this.buttonDelete.Name = "buttonDelete";
            this.buttonDelete.NormalImage = ((System.Drawing.Image)(resources.GetObject("buttonDelete.NormalImage")));
            this.buttonDelete.Size = new System.Drawing.Size(20, 18);
            this.buttonDelete.SizeOfFont = 15;
            this.buttonDelete.TabIndex = 55;
            this.buttonDelete.TextAlignment = System.Drawing.StringAlignment.Center;
            this.buttonDelete.TransparencyEnabled = false;
            this.buttonDelete.TransparentPoint = new System.Drawing.Point(1, 1);
            this.buttonDelete.UseAlphaChannel = false;
            this.buttonDelete.Click += new System.EventHandler(this.buttonDeleteStreamBackupSession_Click);
            // 
            // buttonStart
            // 
            this.buttonStart.AllowToggleWhenEnableFalse = false;
            this.buttonStart.BackColor = System.Drawing.Color.Transparent;
            this.buttonStart.DisplayButtonText = "";
            this.buttonStart.DisplayTextColor = System.Drawing.Color.WhiteSmoke;
            this.buttonStart.DragAndDrop = false;
            this.buttonStart.EnableText = false;
            this.buttonStart.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
            this.buttonStart.ForeColor = System.Drawing.Color.Transparent;
            this.buttonStart.Location = new System.Drawing.Point(52, 22);
            this.buttonStart.Name = "buttonStart";
            this.buttonStart.NormalImage = ((System.Drawing.Image)(resources.GetObject("buttonStart.NormalImage")));
            this.buttonStart.Size = new System.Drawing.Size(20, 18);
            this.buttonStart.SizeOfFont = 15;
            this.buttonStart.TabIndex = 55;
            this.buttonStart.TextAlignment = System.Drawing.StringAlignment.Center;
            this.buttonStart.TransparencyEnabled = false;
            this.buttonStart.TransparentPoint = new System.Drawing.Point(1, 1);
            this.buttonStart.UseAlphaChannel = false;
            this.buttonStart.Click += new System.EventHandler(this.buttonStartStreamBackup_Click);
            // 
            // buttonStop
            // 
            this.buttonStop.AllowToggleWhenEnableFalse = false;
            this.buttonStop.BackColor = System.Drawing.Color.Transparent;
            this.buttonStop.DisplayButtonText = "";
            this.buttonStop.DisplayTextColor = System.Drawing.Color.WhiteSmoke;
            this.buttonStop.DragAndDrop = false;
            this.buttonStop.EnableText = false;
            this.buttonStop.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
            this.buttonStop.ForeColor = System.Drawing.Color.Transparent;
            this.buttonStop.Location = new System.Drawing.Point(72, 22);
            this.buttonStop.Name = "buttonStop";
            this.buttonStop.NormalImage = ((System.Drawing.Image)(resources.GetObject("buttonStop.NormalImage")));
            this.buttonStop.Size = new System.Drawing.Size(20, 18);
            this.buttonStop.SizeOfFont = 15;
            this.buttonStop.TabIndex = 55;
            this.buttonStop.TextAlignment = System.Drawing.StringAlignment.Center;
            this.buttonStop.TransparencyEnabled = false;
            this.buttonStop.TransparentPoint = new System.Drawing.Point(1, 1);
            this.buttonStop.UseAlphaChannel = false;
            this.buttonStop.Click += new System.EventHandler(this.buttonStopCancelStreamBackup_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.AllowToggleWhenEnableFalse = false;
            this.buttonCancel.BackColor = System.Drawing.Color.Transparent;
            this.buttonCancel.DisplayButtonText = "";
            this.buttonCancel.DisplayTextColor = System.Drawing.Color.WhiteSmoke;
            this.buttonCancel.DragAndDrop = false;
            this.buttonCancel.EnableText = false;
            this.buttonCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
            this.buttonCancel.ForeColor = System.Drawing.Color.Transparent;
            this.buttonCancel.Location = new System.Drawing.Point(92, 22);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.NormalImage = ((System.Drawing.Image)(resources.GetObject("buttonCancel.NormalImage")));
            this.buttonCancel.Size = new System.Drawing.Size(20, 18);
            this.buttonCancel.SizeOfFont = 15;
            this.buttonCancel.TabIndex = 55;
            this.buttonCancel.TextAlignment = System.Drawing.StringAlignment.Center;
            this.buttonCancel.TransparencyEnabled = false;
            this.buttonCancel.TransparentPoint = new System.Drawing.Point(1, 1);
            this.buttonCancel.UseAlphaChannel = false;
            this.buttonCancel.Click += new System.EventHandler(this.buttonStopCancelStreamBackup_Click);
            // 
            // cameraPanel
            // 
            this.cameraPanel.Controls.Add(this.displayStreamPreview);
            this.cameraPanel.Controls.Add(this.dumpTimeSearch);
            this.cameraPanel.Location = new System.Drawing.Point(3, 3);
            this.cameraPanel.Name = "cameraPanel";
            this.cameraPanel.Size = new System.Drawing.Size(400, 325);
            this.cameraPanel.TabIndex = 113;
            // 
            // displayStreamPreview
            // 
            this.displayStreamPreview.BackgroundColor = System.Drawing.Color.Black;
            this.displayStreamPreview.ChannelName = "Channel #";
            this.displayStreamPreview.EmbeddedTextAlignment = System.Drawing.ContentAlignment.TopLeft;
            this.displayStreamPreview.EmbeddedTextColor = System.Drawing.Color.Black;
            this.displayStreamPreview.EmbeddedTextCustom = "";
            this.displayStreamPreview.EmbeddedTextDateTime = new System.DateTime(1970, 1, 1, 0, 0, 0, 0);
            this.displayStreamPreview.EmbeddedTextEnabled = false;
            this.displayStreamPreview.EmbeddedTextFont = null;
            this.displayStreamPreview.EmbeddedTextFormat = EMBEDDED_TEXT_FORMAT.CUSTOM;
            this.displayStreamPreview.EnableDisplay = true;
            this.displayStreamPreview.FrameIndex = 0;
            this.displayStreamPreview.Location = new System.Drawing.Point(14, 4);
            this.displayStreamPreview.Name = "displayStreamPreview";
            this.displayStreamPreview.OverlayColor = System.Drawing.Color.FromArgb(((System.Byte)(1)), ((System.Byte)(1)), ((System.Byte)(1)));
            this.displayStreamPreview.ServerName = "";
            this.displayStreamPreview.Size = new System.Drawing.Size(372, 248);
            this.displayStreamPreview.TabIndex = 0;
            this.displayStreamPreview.TextMargin = new System.Drawing.Point(10, 10);
            this.displayStreamPreview.VideoStandard = CSEnvironment.ANALOG_VIDEO_INPUT_STANDARD.NTSC_STANDARD;
            // 
            // dumpTimeSearch
            // 
            this.dumpTimeSearch.BackColor = System.Drawing.Color.Silver;
            this.dumpTimeSearch.Channel = -1;
            this.dumpTimeSearch.Location = new System.Drawing.Point(14, 286);
            this.dumpTimeSearch.Name = "dumpTimeSearch";
            this.dumpTimeSearch.Size = new System.Drawing.Size(373, 40);
            this.dumpTimeSearch.State = GraphicControls.Controls.PELBETRO_Specific.Dump_Form.DUMP_TIME_SEARCH_STATE.NONE;
            this.dumpTimeSearch.TabIndex = 111;
            this.dumpTimeSearch.OnDumpTimeSearchChangedEventHandler += new GraphicControls.Controls.PELBETRO_Specific.Dump_Form.DumpTimeSearchChangedEventHandler(this.dumpTimeSearch_OnDumpTimeSearchChangedEventHandler);
            // 
            // panelTabControl
            // 
            this.panelTabControl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelTabControl.Controls.Add(this.tabControlStreamBackup);
            this.panelTabControl.Location = new System.Drawing.Point(410, 6);
            this.panelTabControl.Name = "panelTabControl";
            this.panelTabControl.Size = new System.Drawing.Size(424, 280);
            this.panelTabControl.TabIndex = 114;
            // 
            // tabControlStreamBackup
            // 
            this.tabControlStreamBackup.BoldSelectedPage = true;
            this.tabControlStreamBackup.IDEPixelArea = true;
            this.tabControlStreamBackup.Location = new System.Drawing.Point(3, 8);
            this.tabControlStreamBackup.Name = "tabControlStreamBackup";
            this.tabControlStreamBackup.PositionTop = true;
            this.tabControlStreamBackup.SelectedIndex = 0;
            this.tabControlStreamBackup.SelectedTab = this.tabPageBackupChannels;
            this.tabControlStreamBackup.Size = new System.Drawing.Size(418, 264);
            this.tabControlStreamBackup.Style = GraphicControls.Utils.VisualStyle.Plain;
            this.tabControlStreamBackup.TabIndex = 112;
            this.tabControlStreamBackup.TabPages.AddRange(new GraphicControls.Controls.TabControls.TabPage[] {
                                                                                                                 this.tabPageBackupChannels,
                                                                                                                 this.tabPageTextEmbedding});
            this.tabControlStreamBackup.TextInactiveColor = System.Drawing.Color.Black;
            // 
            // tabPageBackupChannels
            // 
            this.tabPageBackupChannels.BackColor = System.Drawing.Color.Silver;
            this.tabPageBackupChannels.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.tabPageBackupChannels.Controls.Add(this.tabControlChannelSettings);
            this.tabPageBackupChannels.Controls.Add(this.labelServer);
            this.tabPageBackupChannels.Location = new System.Drawing.Point(6, 30);
            this.tabPageBackupChannels.Name = "tabPageBackupChannels";
            this.tabPageBackupChannels.Size = new System.Drawing.Size(407, 229);
            this.tabPageBackupChannels.TabIndex = 3;
            this.tabPageBackupChannels.Title = "Channels";
            // 
            // tabControlChannelSettings
            // 
            this.tabControlChannelSettings.BoldSelectedPage = true;
            this.tabControlChannelSettings.IDEPixelArea = true;
            this.tabControlChannelSettings.Location = new System.Drawing.Point(20, 4);
            this.tabControlChannelSettings.Name = "tabControlChannelSettings";
            this.tabControlChannelSettings.PositionTop = true;
            this.tabControlChannelSettings.SelectedIndex = 0;
            this.tabControlChannelSettings.SelectedTab = this.tabPageChannels;
            this.tabControlChannelSettings.Size = new System.Drawing.Size(352, 216);
            this.tabControlChannelSettings.Style = GraphicControls.Utils.VisualStyle.Plain;
            this.tabControlChannelSettings.TabIndex = 0;
            this.tabControlChannelSettings.TabPages.AddRange(new GraphicControls.Controls.TabControls.TabPage[] {
                                                                                                                    this.tabPageChannels,
                                                                                                                    this.tabPageVideoSettings});
            this.tabControlChannelSettings.TextInactiveColor = System.Drawing.Color.Black;
            // 
            // tabPageChannels
            // 
            this.tabPageChannels.Controls.Add(this.buttonChannels);
            this.tabPageChannels.Controls.Add(this.checkedListBoxChannels);
            this.tabPageChannels.Location = new System.Drawing.Point(6, 30);
            this.tabPageChannels.Name = "tabPageChannels";
            this.tabPageChannels.Size = new System.Drawing.Size(341, 181);
            this.tabPageChannels.TabIndex = 3;
            this.tabPageChannels.Title = "Channels";
            // 
            // buttonChannels
            // 
            this.buttonChannels.AllowInactive = true;
            this.buttonChannels.AllowToggleWhenEnableFalse = false;
            this.buttonChannels.BackColor = System.Drawing.Color.Transparent;
            this.buttonChannels.DisplayButtonText = "";
            this.buttonChannels.DisplayTextColor = System.Drawing.Color.WhiteSmoke;
            this.buttonChannels.DragAndDrop = false;
            this.buttonChannels.EnableClick = true;
            this.buttonChannels.EnableText = false;
            this.buttonChannels.EnableToggle = true;
            this.buttonChannels.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
            this.buttonChannels.ForeColor = System.Drawing.Color.Transparent;
            this.buttonChannels.Location = new System.Drawing.Point(16, 7);
            this.buttonChannels.Name = "buttonChannels";
            this.buttonChannels.NormalImage = ((System.Drawing.Image)(resources.GetObject("buttonChannels.NormalImage")));
            this.buttonChannels.NotifyOnInactive = true;
            this.buttonChannels.Size = new System.Drawing.Size(121, 25);
            this.buttonChannels.SizeOfFont = 15;
            this.buttonChannels.TabIndex = 55;
            this.buttonChannels.TextAlignment = System.Drawing.StringAlignment.Center;
            this.buttonChannels.TransparencyEnabled = false;
            this.buttonChannels.TransparentPoint = new System.Drawing.Point(1, 1);
            this.buttonChannels.UseAlphaChannel = false;
            this.buttonChannels.Click += new System.EventHandler(this.buttonChannels_Click);
            // 
            // checkedListBoxChannels
            // 
            this.checkedListBoxChannels.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.checkedListBoxChannels.CheckOnClick = true;
            this.checkedListBoxChannels.Location = new System.Drawing.Point(16, 37);
            this.checkedListBoxChannels.Name = "checkedListBoxChannels";
            this.checkedListBoxChannels.Size = new System.Drawing.Size(296, 130);
            this.checkedListBoxChannels.TabIndex = 47;
            this.checkedListBoxChannels.SelectedIndexChanged += new System.EventHandler(this.checkedListBoxChannels_SelectedIndexChanged);
            // 
            // tabPageVideoSettings
            // 
            this.tabPageVideoSettings.Controls.Add(this.groupBoxFormat);
            this.tabPageVideoSettings.Location = new System.Drawing.Point(6, 30);
            this.tabPageVideoSettings.Name = "tabPageVideoSettings";
            this.tabPageVideoSettings.Selected = false;
            this.tabPageVideoSettings.Size = new System.Drawing.Size(341, 181);
            this.tabPageVideoSettings.TabIndex = 4;
            this.tabPageVideoSettings.Title = "Settings";
            // 
            // groupBoxFormat
            // 
            this.groupBoxFormat.Controls.Add(this.panelAviSettings);
            this.groupBoxFormat.Controls.Add(this.radioButtonAVI);
            this.groupBoxFormat.Controls.Add(this.radioButtonRAW_RGB);
            this.groupBoxFormat.Controls.Add(this.radioButtonPELBETRO);
            this.groupBoxFormat.Controls.Add(this.radioButtonRAW_YUV);
            this.groupBoxFormat.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.groupBoxFormat.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
            this.groupBoxFormat.Location = new System.Drawing.Point(4, 4);
            this.groupBoxFormat.Name = "groupBoxFormat";
            this.groupBoxFormat.Size = new System.Drawing.Size(335, 172);
            this.groupBoxFormat.TabIndex = 54;
            this.groupBoxFormat.TabStop = false;
            this.groupBoxFormat.Text = " Video Format:";
            // 
            // panelAviSettings
            // 
            this.panelAviSettings.Controls.Add(this.comboBoxCodec);
            this.panelAviSettings.Controls.Add(this.buttonCodecSettings);
            this.panelAviSettings.Location = new System.Drawing.Point(49, 16);
            this.panelAviSettings.Name = "panelAviSettings";
            this.panelAviSettings.Size = new System.Drawing.Size(280, 28);
            this.panelAviSettings.TabIndex = 26;
            // 
            // comboBoxCodec
            // 
            this.comboBoxCodec.BackColor = System.Drawing.SystemColors.Control;
            this.comboBoxCodec.DropDownWidth = 195;
            this.comboBoxCodec.Enabled = false;
            this.comboBoxCodec.Location = new System.Drawing.Point(1, 2);
            this.comboBoxCodec.Name = "comboBoxCodec";
            this.comboBoxCodec.SelectedIndex = -1;
            this.comboBoxCodec.SelectedItem = null;
            this.comboBoxCodec.Size = new System.Drawing.Size(195, 24);
            this.comboBoxCodec.TabIndex = 25;
            this.comboBoxCodec.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.comboBoxCodec.VisibleItemsNumber = 8;
            // 
            // buttonCodecSettings
            // 
            this.buttonCodecSettings.AllowToggleWhenEnableFalse = false;
            this.buttonCodecSettings.BackColor = System.Drawing.Color.Transparent;
            this.buttonCodecSettings.DisplayButtonText = "";
            this.buttonCodecSettings.DisplayTextColor = System.Drawing.Color.WhiteSmoke;
            this.buttonCodecSettings.DragAndDrop = false;
            this.buttonCodecSettings.Enabled = false;
            this.buttonCodecSettings.EnableText = false;
            this.buttonCodecSettings.ForeColor = System.Drawing.Color.Transparent;
            this.buttonCodecSettings.Location = new System.Drawing.Point(197, 2);
            this.buttonCodecSettings.Name = "buttonCodecSettings";
            this.buttonCodecSettings.NormalImage = ((System.Drawing.Image)(resources.GetObject("buttonCodecSettings.NormalImage")));
            this.buttonCodecSettings.Size = new System.Drawing.Size(78, 24);
            this.buttonCodecSettings.SizeOfFont = 15;
            this.buttonCodecSettings.TabIndex = 22;
            this.buttonCodecSettings.TextAlignment = System.Drawing.StringAlignment.Center;
            this.buttonCodecSettings.TransparencyEnabled = false;
            this.buttonCodecSettings.TransparentPoint = new System.Drawing.Point(1, 1);
            this.buttonCodecSettings.UseAlphaChannel = false;
            this.buttonCodecSettings.Click += new System.EventHandler(this.buttonCodecSettings_Click);
            // 
            // radioButtonAVI
            // 
            this.radioButtonAVI.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radioButtonAVI.Location = new System.Drawing.Point(8, 18);
            this.radioButtonAVI.Name = "radioButtonAVI";
            this.radioButtonAVI.Size = new System.Drawing.Size(48, 24);
            this.radioButtonAVI.TabIndex = 24;
            this.radioButtonAVI.Text = "AVI";
            this.radioButtonAVI.CheckedChanged += new System.EventHandler(this.radioButtonBackupFormat_CheckedChanged);
            // 
            // radioButtonRAW_RGB
            // 
            this.radioButtonRAW_RGB.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radioButtonRAW_RGB.Location = new System.Drawing.Point(8, 90);
            this.radioButtonRAW_RGB.Name = "radioButtonRAW_RGB";
            this.radioButtonRAW_RGB.Size = new System.Drawing.Size(208, 24);
            this.radioButtonRAW_RGB.TabIndex = 23;
            this.radioButtonRAW_RGB.Text = "Uncompressed RAW RGB (NTSC)";
            this.radioButtonRAW_RGB.CheckedChanged += new System.EventHandler(this.radioButtonBackupFormat_CheckedChanged);
            // 
            // radioButtonPELBETRO
            // 
            this.radioButtonPELBETRO.Checked = true;
            this.radioButtonPELBETRO.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radioButtonPELBETRO.Location = new System.Drawing.Point(8, 50);
            this.radioButtonPELBETRO.Name = "radioButtonPELBETRO";
            this.radioButtonPELBETRO.Size = new System.Drawing.Size(152, 24);
            this.radioButtonPELBETRO.TabIndex = 22;
            this.radioButtonPELBETRO.TabStop = true;
            this.radioButtonPELBETRO.Text = "pelbeTro Compression";
            this.radioButtonPELBETRO.CheckedChanged += new System.EventHandler(this.radioButtonBackupFormat_CheckedChanged);
            // 
            // radioButtonRAW_YUV
            // 
            this.radioButtonRAW_YUV.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radioButtonRAW_YUV.Location = new System.Drawing.Point(8, 130);
            this.radioButtonRAW_YUV.Name = "radioButtonRAW_YUV";
            this.radioButtonRAW_YUV.Size = new System.Drawing.Size(216, 24);
            this.radioButtonRAW_YUV.TabIndex = 21;
            this.radioButtonRAW_YUV.Text = "Uncompressed RAW YUV (PAL)";
            this.radioButtonRAW_YUV.CheckedChanged += new System.EventHandler(this.radioButtonBackupFormat_CheckedChanged);
            // 
            // labelServer
            // 
            this.labelServer.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
            this.labelServer.Location = new System.Drawing.Point(8, 8);
            this.labelServer.Name = "labelServer";
            this.labelServer.Size = new System.Drawing.Size(352, 23);
            this.labelServer.TabIndex = 43;
            this.labelServer.Text = "Server:";
            this.labelServer.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labelServer.Visible = false;
            // 
            // tabPageTextEmbedding
            // 
            this.tabPageTextEmbedding.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.tabPageTextEmbedding.Controls.Add(this.panelStreamEmbeddedText);
            this.tabPageTextEmbedding.Controls.Add(this.checkBoxStreamEmbeddedText);
            this.tabPageTextEmbedding.Location = new System.Drawing.Point(6, 30);
            this.tabPageTextEmbedding.Name = "tabPageTextEmbedding";
            this.tabPageTextEmbedding.Selected = false;
            this.tabPageTextEmbedding.Size = new System.Drawing.Size(407, 229);
            this.tabPageTextEmbedding.TabIndex = 4;
            this.tabPageTextEmbedding.Title = "Text Embedding";
            // 
            // panelStreamEmbeddedText
            // 
            this.panelStreamEmbeddedText.Controls.Add(this.comboBoxStreamEmbeddedTextFormat);
            this.panelStreamEmbeddedText.Controls.Add(this.labelStreamEmbeddedTextFormat);
            this.panelStreamEmbeddedText.Controls.Add(this.comboBoxStreamEmbeddedTextAligment);
            this.panelStreamEmbeddedText.Controls.Add(this.labelStreamEmbeddedTextAligmnet);
            this.panelStreamEmbeddedText.Controls.Add(this.buttonStreamEmbeddedTextFont);
            this.panelStreamEmbeddedText.Controls.Add(this.buttonStreamEmbeddedTextColor);
            this.panelStreamEmbeddedText.Controls.Add(this.labelStreamEmbeddedTextCustom);
            this.panelStreamEmbeddedText.Controls.Add(this.textBoxStreamEmbeddedTextCustom);
            this.panelStreamEmbeddedText.Enabled = false;
            this.panelStreamEmbeddedText.Location = new System.Drawing.Point(8, 24);
            this.panelStreamEmbeddedText.Name = "panelStreamEmbeddedText";
            this.panelStreamEmbeddedText.Size = new System.Drawing.Size(392, 200);
            this.panelStreamEmbeddedText.TabIndex = 104;
            // 
            // comboBoxStreamEmbeddedTextFormat
            // 
            this.comboBoxStreamEmbeddedTextFormat.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxStreamEmbeddedTextFormat.BackColor = System.Drawing.SystemColors.Control;
            this.comboBoxStreamEmbeddedTextFormat.DropDownWidth = 176;
            this.comboBoxStreamEmbeddedTextFormat.Location = new System.Drawing.Point(208, 32);
            this.comboBoxStreamEmbeddedTextFormat.Name = "comboBoxStreamEmbeddedTextFormat";
            this.comboBoxStreamEmbeddedTextFormat.SelectedIndex = -1;
            this.comboBoxStreamEmbeddedTextFormat.SelectedItem = null;
            this.comboBoxStreamEmbeddedTextFormat.Size = new System.Drawing.Size(176, 21);
            this.comboBoxStreamEmbeddedTextFormat.TabIndex = 99;
            this.comboBoxStreamEmbeddedTextFormat.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.comboBoxStreamEmbeddedTextFormat.VisibleItemsNumber = 10;
            this.comboBoxStreamEmbeddedTextFormat.SelectedIndexChanged += new System.EventHandler(this.comboBoxStreamEmbeddedTextFormat_SelectedIndexChanged);
            // 
            // labelStreamEmbeddedTextFormat
            // 
            this.labelStreamEmbeddedTextFormat.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
            this.labelStreamEmbeddedTextFormat.Location = new System.Drawing.Point(208, 8);
            this.labelStreamEmbeddedTextFormat.Name = "labelStreamEmbeddedTextFormat";
            this.labelStreamEmbeddedTextFormat.Size = new System.Drawing.Size(176, 16);
            this.labelStreamEmbeddedTextFormat.TabIndex = 98;
            this.labelStreamEmbeddedTextFormat.Text = "Text Format:";
            // 
            // comboBoxStreamEmbeddedTextAligment
            // 
            this.comboBoxStreamEmbeddedTextAligment.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxStreamEmbeddedTextAligment.BackColor = System.Drawing.SystemColors.Control;
            this.comboBoxStreamEmbeddedTextAligment.DropDownWidth = 176;
            this.comboBoxStreamEmbeddedTextAligment.Location = new System.Drawing.Point(8, 32);
            this.comboBoxStreamEmbeddedTextAligment.Name = "comboBoxStreamEmbeddedTextAligment";
            this.comboBoxStreamEmbeddedTextAligment.SelectedIndex = -1;
            this.comboBoxStreamEmbeddedTextAligment.SelectedItem = null;
            this.comboBoxStreamEmbeddedTextAligment.Size = new System.Drawing.Size(176, 21);
            this.comboBoxStreamEmbeddedTextAligment.TabIndex = 97;
            this.comboBoxStreamEmbeddedTextAligment.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.comboBoxStreamEmbeddedTextAligment.VisibleItemsNumber = 10;
            this.comboBoxStreamEmbeddedTextAligment.SelectedIndexChanged += new System.EventHandler(this.comboBoxStreamEmbeddedTextAligment_SelectedIndexChanged);
            // 
            // labelStreamEmbeddedTextAligmnet
            // 
            this.labelStreamEmbeddedTextAligmnet.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
            this.labelStreamEmbeddedTextAligmnet.Location = new System.Drawing.Point(8, 8);
            this.labelStreamEmbeddedTextAligmnet.Name = "labelStreamEmbeddedTextAligmnet";
            this.labelStreamEmbeddedTextAligmnet.Size = new System.Drawing.Size(176, 16);
            this.labelStreamEmbeddedTextAligmnet.TabIndex = 96;
            this.labelStreamEmbeddedTextAligmnet.Text = "Text Aligmnet:";
            // 
            // buttonStreamEmbeddedTextFont
            // 
            this.buttonStreamEmbeddedTextFont.AllowToggleWhenEnableFalse = false;
            this.buttonStreamEmbeddedTextFont.BackColor = System.Drawing.Color.Transparent;
            this.buttonStreamEmbeddedTextFont.DisplayButtonText = "";
            this.buttonStreamEmbeddedTextFont.DisplayTextColor = System.Drawing.Color.WhiteSmoke;
            this.buttonStreamEmbeddedTextFont.DragAndDrop = false;
            this.buttonStreamEmbeddedTextFont.EnableText = false;
            this.buttonStreamEmbeddedTextFont.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
            this.buttonStreamEmbeddedTextFont.ForeColor = System.Drawing.Color.Transparent;
            this.buttonStreamEmbeddedTextFont.Location = new System.Drawing.Point(8, 168);
            this.buttonStreamEmbeddedTextFont.Name = "buttonStreamEmbeddedTextFont";
            this.buttonStreamEmbeddedTextFont.NormalImage = ((System.Drawing.Image)(resources.GetObject("buttonStreamEmbeddedTextFont.NormalImage")));
            this.buttonStreamEmbeddedTextFont.Size = new System.Drawing.Size(48, 25);
            this.buttonStreamEmbeddedTextFont.SizeOfFont = 15;
            this.buttonStreamEmbeddedTextFont.TabIndex = 103;
            this.buttonStreamEmbeddedTextFont.TextAlignment = System.Drawing.StringAlignment.Center;
            this.buttonStreamEmbeddedTextFont.TransparencyEnabled = false;
            this.buttonStreamEmbeddedTextFont.TransparentPoint = new System.Drawing.Point(1, 1);
            this.buttonStreamEmbeddedTextFont.UseAlphaChannel = false;
            this.buttonStreamEmbeddedTextFont.Click += new System.EventHandler(this.buttonStreamEmbeddedTextFont_Click);
            // 
            // buttonStreamEmbeddedTextColor
            // 
            this.buttonStreamEmbeddedTextColor.AllowToggleWhenEnableFalse = false;
            this.buttonStreamEmbeddedTextColor.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonStreamEmbeddedTextColor.BackColor = System.Drawing.Color.Transparent;
            this.buttonStreamEmbeddedTextColor.DisplayButtonText = "";
            this.buttonStreamEmbeddedTextColor.DisplayTextColor = System.Drawing.Color.WhiteSmoke;
            this.buttonStreamEmbeddedTextColor.DragAndDrop = false;
            this.buttonStreamEmbeddedTextColor.EnableText = false;
            this.buttonStreamEmbeddedTextColor.ForeColor = System.Drawing.Color.Transparent;
            this.buttonStreamEmbeddedTextColor.Location = new System.Drawing.Point(80, 168);
            this.buttonStreamEmbeddedTextColor.Name = "buttonStreamEmbeddedTextColor";
            this.buttonStreamEmbeddedTextColor.NormalImage = ((System.Drawing.Image)(resources.GetObject("buttonStreamEmbeddedTextColor.NormalImage")));
            this.buttonStreamEmbeddedTextColor.Size = new System.Drawing.Size(48, 25);
            this.buttonStreamEmbeddedTextColor.SizeOfFont = 15;
            this.buttonStreamEmbeddedTextColor.TabIndex = 102;
            this.buttonStreamEmbeddedTextColor.TextAlignment = System.Drawing.StringAlignment.Center;
            this.buttonStreamEmbeddedTextColor.TransparencyEnabled = false;
            this.buttonStreamEmbeddedTextColor.TransparentPoint = new System.Drawing.Point(1, 1);
            this.buttonStreamEmbeddedTextColor.UseAlphaChannel = false;
            this.buttonStreamEmbeddedTextColor.Click += new System.EventHandler(this.buttonStreamEmbeddedTextColor_Click);
            // 
            // labelStreamEmbeddedTextCustom
            // 
            this.labelStreamEmbeddedTextCustom.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
            this.labelStreamEmbeddedTextCustom.Location = new System.Drawing.Point(8, 64);
            this.labelStreamEmbeddedTextCustom.Name = "labelStreamEmbeddedTextCustom";
            this.labelStreamEmbeddedTextCustom.Size = new System.Drawing.Size(152, 16);
            this.labelStreamEmbeddedTextCustom.TabIndex = 100;
            this.labelStreamEmbeddedTextCustom.Text = "Custom Text:";
            // 
            // textBoxStreamEmbeddedTextCustom
            // 
            this.textBoxStreamEmbeddedTextCustom.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBoxStreamEmbeddedTextCustom.Location = new System.Drawing.Point(8, 88);
            this.textBoxStreamEmbeddedTextCustom.MaxLength = 300;
            this.textBoxStreamEmbeddedTextCustom.Multiline = true;
            this.textBoxStreamEmbeddedTextCustom.Name = "textBoxStreamEmbeddedTextCustom";
            this.textBoxStreamEmbeddedTextCustom.Size = new System.Drawing.Size(376, 73);
            this.textBoxStreamEmbeddedTextCustom.TabIndex = 101;
            this.textBoxStreamEmbeddedTextCustom.Text = "";
            this.textBoxStreamEmbeddedTextCustom.TextChanged += new System.EventHandler(this.textBoxStreamEmbeddedTextCustom_TextChanged);
            // 
            // checkBoxStreamEmbeddedText
            // 
            this.checkBoxStreamEmbeddedText.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.checkBoxStreamEmbeddedText.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
            this.checkBoxStreamEmbeddedText.Location = new System.Drawing.Point(16, -5);
            this.checkBoxStreamEmbeddedText.Name = "checkBoxStreamEmbeddedText";
            this.checkBoxStreamEmbeddedText.Size = new System.Drawing.Size(96, 32);
            this.checkBoxStreamEmbeddedText.TabIndex = 95;
            this.checkBoxStreamEmbeddedText.Text = "Embed Text";
            this.checkBoxStreamEmbeddedText.CheckedChanged += new System.EventHandler(this.checkBoxStreamEmbeddedText_CheckedChanged);
            // 
            // toolBarStreamBackup
            // 
            this.toolBarStreamBackup.BackColor = System.Drawing.Color.Silver;
            this.toolBarStreamBackup.Commands.AddRange(new Crownwood.DotNetMagic.Controls.Command.CommandBase[] {
                                                                                                                    this.btnAddSession,
                                                                                                                    this.btnDeleteSession,
                                                                                                                    this.btnStartSession,
                                                                                                                    this.btnStopCancelSession});
            this.toolBarStreamBackup.Dock = System.Windows.Forms.DockStyle.None;
            this.toolBarStreamBackup.Location = new System.Drawing.Point(12, 20);
            this.toolBarStreamBackup.Name = "toolBarStreamBackup";
            this.toolBarStreamBackup.Size = new System.Drawing.Size(779, 22);
            this.toolBarStreamBackup.Style = Crownwood.DotNetMagic.Common.VisualStyle.Plain;
            this.toolBarStreamBackup.TabIndex = 109;
            // 
            // btnAddSession
            // 
            this.btnAddSession.Tag = null;
            this.btnAddSession.Text = "AddSession";
            this.btnAddSession.Click += new System.EventHandler(this.buttonAddStreamBackupSession_Click);
            // 
            // btnDeleteSession
            // 
            this.btnDeleteSession.Tag = null;
            this.btnDeleteSession.Text = "DeleteSession";
            this.btnDeleteSession.Click += new System.EventHandler(this.buttonDeleteStreamBackupSession_Click);
            // 
            // btnStartSession
            // 
            this.btnStartSession.Tag = null;
            this.btnStartSession.Text = "StartSession";
            this.btnStartSession.Click += new System.EventHandler(this.buttonStartStreamBackup_Click);
            // 
            // btnStopCancelSession
            // 
            this.btnStopCancelSession.Tag = null;
            this.btnStopCancelSession.Text = "StopSession";
            this.btnStopCancelSession.Click += new System.EventHandler(this.btnStopCancelSession_Click);
            // 
            // imageListBackupButtons
            // 
            this.imageListBackupButtons.ImageSize = new System.Drawing.Size(16, 16);
            this.imageListBackupButtons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListBackupButtons.ImageStream")));
            this.imageListBackupButtons.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // panelSnapShotFilename
            // 
            this.panelSnapShotFilename.BackColor = System.Drawing.Color.Silver;
            this.panelSnapShotFilename.Controls.Add(this.labelSnapshotDestination);
            this.panelSnapShotFilename.Controls.Add(this.comboBoxSnapshotExportDestination);
            this.panelSnapShotFilename.Controls.Add(this.buttonSaveSnapshotIn);
            this.panelSnapShotFilename.Controls.Add(this.textSnapshotFileName);
            this.panelSnapShotFilename.Controls.Add(this.labelSnapshotEmailAddress);
            this.panelSnapShotFilename.Location = new System.Drawing.Point(4, 13);
            this.panelSnapShotFilename.Name = "panelSnapShotFilename";
            this.panelSnapShotFilename.Size = new System.Drawing.Size(368, 51);
            this.panelSnapShotFilename.TabIndex = 98;
            // 
            // labelSnapshotDestination
            // 
            this.labelSnapshotDestination.BackColor = System.Drawing.Color.Silver;
            this.labelSnapshotDestination.Location = new System.Drawing.Point(4, 9);
            this.labelSnapshotDestination.Name = "labelSnapshotDestination";
            this.labelSnapshotDestination.Size = new System.Drawing.Size(104, 16);
            this.labelSnapshotDestination.TabIndex = 98;
            this.labelSnapshotDestination.Text = "Destination:";
            // 
            // comboBoxSnapshotExportDestination
            // 
            this.comboBoxSnapshotExportDestination.BackColor = System.Drawing.SystemColors.Control;
            this.comboBoxSnapshotExportDestination.DropDownWidth = 108;
            this.comboBoxSnapshotExportDestination.Location = new System.Drawing.Point(4, 25);
            this.comboBoxSnapshotExportDestination.Name = "comboBoxSnapshotExportDestination";
            this.comboBoxSnapshotExportDestination.SelectedIndex = -1;
            this.comboBoxSnapshotExportDestination.SelectedItem = null;
            this.comboBoxSnapshotExportDestination.Size = new System.Drawing.Size(108, 20);
            this.comboBoxSnapshotExportDestination.TabIndex = 97;
            this.comboBoxSnapshotExportDestination.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.comboBoxSnapshotExportDestination.VisibleItemsNumber = 10;
            this.comboBoxSnapshotExportDestination.SelectedIndexChanged += new System.EventHandler(this.comboBoxSnapshotExportDestination_SelectedIndexChanged);
            // 
            // buttonSaveSnapshotIn
            // 
            this.buttonSaveSnapshotIn.BackColor = System.Drawing.SystemColors.Control;
            this.buttonSaveSnapshotIn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonSaveSnapshotIn.Location = new System.Drawing.Point(336, 25);
            this.buttonSaveSnapshotIn.Name = "buttonSaveSnapshotIn";
            this.buttonSaveSnapshotIn.Size = new System.Drawing.Size(28, 20);
            this.buttonSaveSnapshotIn.TabIndex = 96;
            this.buttonSaveSnapshotIn.Text = "...";
            this.buttonSaveSnapshotIn.Click += new System.EventHandler(this.buttonSnapshotBackupFile_Click);
            // 
            // lblEmailSettingNote
            // 
            this.lblEmailSettingNote.Location = new System.Drawing.Point(16, 650);
            this.lblEmailSettingNote.Name = "lblEmailSettingNote";
            this.lblEmailSettingNote.Size = new System.Drawing.Size(460, 30);
            this.lblEmailSettingNote.TabIndex = 107;
            this.lblEmailSettingNote.Text = "Note: Please configure the email settings in Email setup page";
            this.lblEmailSettingNote.Visible = false;
            // 
            // buttonCloseStreamBackup
            // 
            this.buttonCloseStreamBackup.AllowToggleWhenEnableFalse = false;
            this.buttonCloseStreamBackup.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCloseStreamBackup.BackColor = System.Drawing.Color.Transparent;
            this.buttonCloseStreamBackup.DisplayButtonText = "";
            this.buttonCloseStreamBackup.DisplayTextColor = System.Drawing.Color.WhiteSmoke;
            this.buttonCloseStreamBackup.DragAndDrop = false;
            this.buttonCloseStreamBackup.EnableText = false;
            this.buttonCloseStreamBackup.ForeColor = System.Drawing.Color.Transparent;
            this.buttonCloseStreamBackup.Location = new System.Drawing.Point(749, 677);
            this.buttonCloseStreamBackup.Name = "buttonCloseStreamBackup";
            this.buttonCloseStreamBackup.NormalImage = ((System.Drawing.Image)(resources.GetObject("buttonCloseStreamBackup.NormalImage")));
            this.buttonCloseStreamBackup.Size = new System.Drawing.Size(78, 25);
            this.buttonCloseStreamBackup.SizeOfFont = 15;
            this.buttonCloseStreamBackup.TabIndex = 56;
            this.buttonCloseStreamBackup.TextAlignment = System.Drawing.StringAlignment.Center;
            this.buttonCloseStreamBackup.TransparencyEnabled = false;
            this.buttonCloseStreamBackup.TransparentPoint = new System.Drawing.Point(1, 1);
            this.buttonCloseStreamBackup.UseAlphaChannel = false;
            this.buttonCloseStreamBackup.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // labelStartDateTime
            // 
            this.labelStartDateTime.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
            this.labelStartDateTime.Location = new System.Drawing.Point(11, 27);
            this.labelStartDateTime.Name = "labelStartDateTime";
            this.labelStartDateTime.Size = new System.Drawing.Size(120, 16);
            this.labelStartDateTime.TabIndex = 52;
            this.labelStartDateTime.Text = "Start Date / Time:";
            this.labelStartDateTime.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelEndDateTime
            // 
            this.labelEndDateTime.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
            this.labelEndDateTime.Location = new System.Drawing.Point(11, 59);
            this.labelEndDateTime.Name = "labelEndDateTime";
            this.labelEndDateTime.Size = new System.Drawing.Size(120, 16);
            this.labelEndDateTime.TabIndex = 53;
            this.labelEndDateTime.Text = "End Date / Time:";
            this.labelEndDateTime.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // groupBoxIncidentProperties
            // 
            this.groupBoxIncidentProperties.Controls.Add(this.comboBoxIncidentType);
            this.groupBoxIncidentProperties.Controls.Add(this.labelIncidentType);
            this.groupBoxIncidentProperties.Controls.Add(this.panelSnapShotFilename);
            this.groupBoxIncidentProperties.Controls.Add(this.dumpExportDestination);
            this.groupBoxIncidentProperties.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.groupBoxIncidentProperties.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
            this.groupBoxIncidentProperties.Location = new System.Drawing.Point(16, 6);
            this.groupBoxIncidentProperties.Name = "groupBoxIncidentProperties";
            this.groupBoxIncidentProperties.Size = new System.Drawing.Size(376, 106);
            this.groupBoxIncidentProperties.TabIndex = 105;
            this.groupBoxIncidentProperties.TabStop = false;
            this.groupBoxIncidentProperties.Text = "Incident Properties";
            // 
            // comboBoxIncidentType
            // 
            this.comboBoxIncidentType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxIncidentType.BackColor = System.Drawing.SystemColors.Control;
            this.comboBoxIncidentType.DropDownWidth = 248;
            this.comboBoxIncidentType.Location = new System.Drawing.Point(120, 67);
            this.comboBoxIncidentType.Name = "comboBoxIncidentType";
            this.comboBoxIncidentType.SelectedIndex = -1;
            this.comboBoxIncidentType.SelectedItem = null;
            this.comboBoxIncidentType.Size = new System.Drawing.Size(248, 20);
            this.comboBoxIncidentType.TabIndex = 97;
            this.comboBoxIncidentType.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.comboBoxIncidentType.VisibleItemsNumber = 10;
            this.comboBoxIncidentType.SelectedIndexChanged += new System.EventHandler(this.comboBoxIncidentType_SelectedIndexChanged);
            // 
            // labelIncidentType
            // 
            this.labelIncidentType.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.labelIncidentType.Location = new System.Drawing.Point(8, 67);
            this.labelIncidentType.Name = "labelIncidentType";
            this.labelIncidentType.Size = new System.Drawing.Size(96, 20);
            this.labelIncidentType.TabIndex = 95;
            this.labelIncidentType.Text = "Backup Type";
            this.labelIncidentType.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // listViewExtendedSorter
            // 
            this.listViewExtendedSorter.Comparer = null;
            this.listViewExtendedSorter.ListView = this.listViewDumpSessions;
            this.listViewExtendedSorter.ShadeColor = System.Drawing.Color.WhiteSmoke;
            // 
            // groupBoxDateTimeStartEnd
            // 
            this.groupBoxDateTimeStartEnd.Controls.Add(this.labelEndDateTime);
            this.groupBoxDateTimeStartEnd.Controls.Add(this.labelStartDateTime);
            this.groupBoxDateTimeStartEnd.Controls.Add(this.dateTimeStart);
            this.groupBoxDateTimeStartEnd.Controls.Add(this.dateTimeEnd);
            this.groupBoxDateTimeStartEnd.Location = new System.Drawing.Point(410, 6);
            this.groupBoxDateTimeStartEnd.Name = "groupBoxDateTimeStartEnd";
            this.groupBoxDateTimeStartEnd.Size = new System.Drawing.Size(424, 106);
            this.groupBoxDateTimeStartEnd.TabIndex = 2;
            this.groupBoxDateTimeStartEnd.TabStop = false;
            this.groupBoxDateTimeStartEnd.Text = "Date/Time";
            // 
            // buttonUpdateSessionInfo
            // 
            this.buttonUpdateSessionInfo.AllowToggleWhenEnableFalse = false;
            this.buttonUpdateSessionInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonUpdateSessionInfo.BackColor = System.Drawing.Color.Transparent;
            this.buttonUpdateSessionInfo.DisplayButtonText = "";
            this.buttonUpdateSessionInfo.DisplayTextColor = System.Drawing.Color.WhiteSmoke;
            this.buttonUpdateSessionInfo.DragAndDrop = false;
            this.buttonUpdateSessionInfo.EnableText = false;
            this.buttonUpdateSessionInfo.ForeColor = System.Drawing.Color.Transparent;
            this.buttonUpdateSessionInfo.Location = new System.Drawing.Point(479, 677);
            this.buttonUpdateSessionInfo.Name = "buttonUpdateSessionInfo";
            this.buttonUpdateSessionInfo.NormalImage = ((System.Drawing.Image)(resources.GetObject("buttonUpdateSessionInfo.NormalImage")));
            this.buttonUpdateSessionInfo.Size = new System.Drawing.Size(78, 25);
            this.buttonUpdateSessionInfo.SizeOfFont = 15;
            this.buttonUpdateSessionInfo.TabIndex = 96;
            this.buttonUpdateSessionInfo.TextAlignment = System.Drawing.StringAlignment.Center;
            this.buttonUpdateSessionInfo.TransparencyEnabled = false;
            this.buttonUpdateSessionInfo.TransparentPoint = new System.Drawing.Point(1, 1);
            this.buttonUpdateSessionInfo.UseAlphaChannel = false;
            this.buttonUpdateSessionInfo.Click += new System.EventHandler(this.buttonUpdateSessionInfo_Click);
            // 
            // buttonBackupOSK
            // 
            this.buttonBackupOSK.AllowToggleWhenEnableFalse = false;
            this.buttonBackupOSK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonBackupOSK.BackColor = System.Drawing.Color.Transparent;
            this.buttonBackupOSK.DisplayButtonText = "";
            this.buttonBackupOSK.DisplayTextColor = System.Drawing.Color.WhiteSmoke;
            this.buttonBackupOSK.DragAndDrop = false;
            this.buttonBackupOSK.EnableText = false;
            this.buttonBackupOSK.ForeColor = System.Drawing.Color.Transparent;
            this.buttonBackupOSK.Location = new System.Drawing.Point(659, 677);
            this.buttonBackupOSK.Name = "buttonBackupOSK";
            this.buttonBackupOSK.NormalImage = ((System.Drawing.Image)(resources.GetObject("buttonBackupOSK.NormalImage")));
            this.buttonBackupOSK.Size = new System.Drawing.Size(78, 25);
            this.buttonBackupOSK.SizeOfFont = 15;
            this.buttonBackupOSK.TabIndex = 108;
            this.buttonBackupOSK.TextAlignment = System.Drawing.StringAlignment.Center;
            this.buttonBackupOSK.TransparencyEnabled = false;
            this.buttonBackupOSK.TransparentPoint = new System.Drawing.Point(1, 1);
            this.buttonBackupOSK.UseAlphaChannel = false;
            this.buttonBackupOSK.Click += new System.EventHandler(this.buttonBackupOSK_Click);
            // 
            // DumpForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackColor = System.Drawing.Color.Silver;
            this.ClientSize = new System.Drawing.Size(848, 710);
            this.ControlBox = false;
            this.Controls.Add(this.panelBackupSnapShot);
            this.Controls.Add(this.buttonBackupOSK);
            this.Controls.Add(this.lblEmailSettingNote);
            this.Controls.Add(this.groupBoxDateTimeStartEnd);
            this.Controls.Add(this.groupBoxIncidentProperties);
            this.Controls.Add(this.buttonCloseStreamBackup);
            this.Controls.Add(this.buttonBackupHelp);
            this.Controls.Add(this.panelBackupStream);
            this.Controls.Add(this.buttonSaveSnapshotBackup);
            this.Controls.Add(this.buttonPrintSnapshotBackup);
            this.Controls.Add(this.buttonUpdateSessionInfo);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Location = new System.Drawing.Point(175, 77);
            this.Name = "DumpForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "DumpForm";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.DumpForm_Load);
            this.Activated += new System.EventHandler(this.DumpForm_Activated);
            this.TextChanged += new System.EventHandler(this.textBoxEmbeddedTextCustom_TextChanged);
            this.panelBackupSnapShot.ResumeLayout(false);
            this.groupBoxSnapshotProperties.ResumeLayout(false);
            this.tabControlBackupSnapShotSettings.ResumeLayout(false);
            this.tabPageSnapShotBackup.ResumeLayout(false);
            this.groupBoxImageFormat.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.trackBarJPEGQuality)).EndInit();
            this.tabPageSnapShotTextEmbedding.ResumeLayout(false);
            this.panelSnapshotEmbeddedText.ResumeLayout(false);
            this.panelBackupStream.ResumeLayout(false);
            this.groupBoxDumpSessions.ResumeLayout(false);
            this.cameraPanel.ResumeLayout(false);
            this.panelTabControl.ResumeLayout(false);
            this.tabControlStreamBackup.ResumeLayout(false);
            this.tabPageBackupChannels.ResumeLayout(false);
            this.tabControlChannelSettings.ResumeLayout(false);
            this.tabPageChannels.ResumeLayout(false);
            this.tabPageVideoSettings.ResumeLayout(false);
            this.groupBoxFormat.ResumeLayout(false);
            this.panelAviSettings.ResumeLayout(false);
            this.tabPageTextEmbedding.ResumeLayout(false);
            this.panelStreamEmbeddedText.ResumeLayout(false);
            this.panelSnapShotFilename.ResumeLayout(false);
            this.groupBoxIncidentProperties.ResumeLayout(false);
            this.groupBoxDateTimeStartEnd.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
