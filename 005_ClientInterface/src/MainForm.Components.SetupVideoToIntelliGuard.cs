/*
 * Sets the layout of the main form's video, system, storage, e-map, log and IntelliGuard setup
 * pages, and connects their buttons and controls to the form's handlers.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Globalization;
using System.Windows.Forms;
using System.Resources;

namespace ClientInterface
{
    public partial class MainForm : GraphicControls.Controls.PELBETRO_Specific.Main_Form.MainForm,
                                    GraphicControls.Controls.PELBETRO_Specific.Globalization_Interface.GlobalizationInterface
    {
        #region - Private Members -

        /// <summary>
        /// Images are looked up by "&lt;control name&gt;.NormalImage" keys, so renaming a control
        /// also requires renaming its resource entry.
        /// </summary>
        private void InitializeComponentPart5()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(MainForm));
            this.buttonCaptureCardSetupReload.DragAndDrop = false;
            this.buttonCaptureCardSetupReload.EnableText = false;
            this.buttonCaptureCardSetupReload.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.buttonCaptureCardSetupReload.ForeColor = System.Drawing.Color.Transparent;
            this.buttonCaptureCardSetupReload.Location = new System.Drawing.Point(624, 5728);
            this.buttonCaptureCardSetupReload.Name = "buttonCaptureCardSetupReload";
            this.buttonCaptureCardSetupReload.NormalImage = ((System.Drawing.Image)(resources.GetObject("buttonCaptureCardSetupReload.NormalImage")));
            this.buttonCaptureCardSetupReload.Size = new System.Drawing.Size(39, 39);
            this.buttonCaptureCardSetupReload.SizeOfFont = 15;
            this.buttonCaptureCardSetupReload.TabIndex = 36;
            this.buttonCaptureCardSetupReload.Tag = "0";
            this.buttonCaptureCardSetupReload.TextAlignment = System.Drawing.StringAlignment.Center;
            this.buttonCaptureCardSetupReload.TransparencyEnabled = false;
            this.buttonCaptureCardSetupReload.TransparentPoint = new System.Drawing.Point(1, 1);
            this.buttonCaptureCardSetupReload.UseAlphaChannel = false;
            this.buttonCaptureCardSetupReload.Visible = false;
            this.buttonCaptureCardSetupReload.Click += new System.EventHandler(this.buttonVideoSetupReload_Click);
            // 
            // buttonCaptureCardSetupSave
            // 
            this.buttonCaptureCardSetupSave.AllowToggleWhenEnableFalse = false;
            this.buttonCaptureCardSetupSave.BackColor = System.Drawing.Color.Transparent;
            this.buttonCaptureCardSetupSave.DisplayButtonText = "";
            this.buttonCaptureCardSetupSave.DisplayTextColor = System.Drawing.Color.WhiteSmoke;
            this.buttonCaptureCardSetupSave.DragAndDrop = false;
            this.buttonCaptureCardSetupSave.EnableText = false;
            this.buttonCaptureCardSetupSave.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.buttonCaptureCardSetupSave.ForeColor = System.Drawing.Color.Transparent;
            this.buttonCaptureCardSetupSave.Location = new System.Drawing.Point(672, 572);
            this.buttonCaptureCardSetupSave.Name = "buttonCaptureCardSetupSave";
            this.buttonCaptureCardSetupSave.NormalImage = ((System.Drawing.Image)(resources.GetObject("buttonCaptureCardSetupSave.NormalImage")));
            this.buttonCaptureCardSetupSave.Size = new System.Drawing.Size(36, 32);
            this.buttonCaptureCardSetupSave.SizeOfFont = 15;
            this.buttonCaptureCardSetupSave.TabIndex = 35;
            this.buttonCaptureCardSetupSave.Tag = "0";
            this.buttonCaptureCardSetupSave.TextAlignment = System.Drawing.StringAlignment.Center;
            this.buttonCaptureCardSetupSave.TransparencyEnabled = false;
            this.buttonCaptureCardSetupSave.TransparentPoint = new System.Drawing.Point(1, 1);
            this.buttonCaptureCardSetupSave.UseAlphaChannel = false;
            this.buttonCaptureCardSetupSave.Click += new System.EventHandler(this.buttonVideoSetupSave_Click);
            // 
            // videoSetup
            // 
            this.videoSetup.CurrentUICulture = new System.Globalization.CultureInfo("");
            this.videoSetup.ExternalMonitorInterval = 60;
            this.videoSetup.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.videoSetup.HasChanged = false;
            this.videoSetup.LastLoadedOrSavedSettings = null;
            this.videoSetup.Location = new System.Drawing.Point(4, 4);
            this.videoSetup.Name = "videoSetup";
            this.videoSetup.Size = new System.Drawing.Size(824, 550);
            this.videoSetup.TabIndex = 0;
            this.videoSetup.WatchDogEnabled = false;
            this.videoSetup.OnCommunicationFrameRateChangedHandler += new GraphicControls.Controls.PELBETRO_Specific.Video_Display.CommunicationFrameRateChangedHandler(this.OnCommunicationFrameRateChangedHandler);
            this.videoSetup.CaptureCardSetupChanged += new GraphicControls.Controls.PELBETRO_Specific.Capture_Card_Setup.Video_Setup.CaptureCardSetupEventDelegate(this.videoSetup_CaptureCardSetupChanged);
            // 
            // buttonVideoSetupOSK
            // 
            this.buttonVideoSetupOSK.AllowToggleWhenEnableFalse = false;
            this.buttonVideoSetupOSK.BackColor = System.Drawing.Color.Transparent;
            this.buttonVideoSetupOSK.DisplayButtonText = "";
            this.buttonVideoSetupOSK.DisplayTextColor = System.Drawing.Color.WhiteSmoke;
            this.buttonVideoSetupOSK.DragAndDrop = false;
            this.buttonVideoSetupOSK.EnableText = false;
            this.buttonVideoSetupOSK.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.buttonVideoSetupOSK.ForeColor = System.Drawing.Color.Transparent;
            this.buttonVideoSetupOSK.Location = new System.Drawing.Point(768, 572);
            this.buttonVideoSetupOSK.Name = "buttonVideoSetupOSK";
            this.buttonVideoSetupOSK.NormalImage = ((System.Drawing.Image)(resources.GetObject("buttonVideoSetupOSK.NormalImage")));
            this.buttonVideoSetupOSK.Size = new System.Drawing.Size(36, 32);
            this.buttonVideoSetupOSK.SizeOfFont = 15;
            this.buttonVideoSetupOSK.TabIndex = 40;
            this.buttonVideoSetupOSK.Tag = "0";
            this.buttonVideoSetupOSK.TextAlignment = System.Drawing.StringAlignment.Center;
            this.buttonVideoSetupOSK.TransparencyEnabled = false;
            this.buttonVideoSetupOSK.TransparentPoint = new System.Drawing.Point(1, 1);
            this.buttonVideoSetupOSK.UseAlphaChannel = false;
            this.buttonVideoSetupOSK.Click += new System.EventHandler(this.OnButtonSetupRequestDisplayOSK);
            // 
            // panelBottomLineVideo
            // 
            this.panelBottomLineVideo.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panelBottomLineVideo.Location = new System.Drawing.Point(6, 562);
            this.panelBottomLineVideo.Name = "panelBottomLineVideo";
            this.panelBottomLineVideo.Size = new System.Drawing.Size(824, 4);
            this.panelBottomLineVideo.TabIndex = 52;
            // 
            // tabPageSetupSystem
            // 
            this.tabPageSetupSystem.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tabPageSetupSystem.Controls.Add(this.buttonSystemSetupHelp);
            this.tabPageSetupSystem.Controls.Add(this.panelBottomLineSystem);
            this.tabPageSetupSystem.Controls.Add(this.buttonSystemSetupReload);
            this.tabPageSetupSystem.Controls.Add(this.buttonSystemSetupSave);
            this.tabPageSetupSystem.Controls.Add(this.systemSetup);
            this.tabPageSetupSystem.Controls.Add(this.buttonSystemSetupOSK);
            this.tabPageSetupSystem.Location = new System.Drawing.Point(6, 76);
            this.tabPageSetupSystem.Name = "tabPageSetupSystem";
            this.tabPageSetupSystem.Selected = false;
            this.tabPageSetupSystem.Size = new System.Drawing.Size(834, 594);
            this.tabPageSetupSystem.TabIndex = 8;
            this.tabPageSetupSystem.Title = "System ";
            // 
            // buttonSystemSetupHelp
            // 
            this.buttonSystemSetupHelp.AllowToggleWhenEnableFalse = false;
            this.buttonSystemSetupHelp.BackColor = System.Drawing.Color.Transparent;
            this.buttonSystemSetupHelp.DisplayButtonText = "";
            this.buttonSystemSetupHelp.DisplayTextColor = System.Drawing.Color.WhiteSmoke;
            this.buttonSystemSetupHelp.DragAndDrop = false;
            this.buttonSystemSetupHelp.EnableText = false;
            this.buttonSystemSetupHelp.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.buttonSystemSetupHelp.ForeColor = System.Drawing.Color.Transparent;
            this.buttonSystemSetupHelp.Location = new System.Drawing.Point(720, 572);
            this.buttonSystemSetupHelp.Name = "buttonSystemSetupHelp";
            this.buttonSystemSetupHelp.NormalImage = ((System.Drawing.Image)(resources.GetObject("buttonSystemSetupHelp.NormalImage")));
            this.buttonSystemSetupHelp.Size = new System.Drawing.Size(36, 32);
            this.buttonSystemSetupHelp.SizeOfFont = 15;
            this.buttonSystemSetupHelp.TabIndex = 42;
            this.buttonSystemSetupHelp.Tag = "0";
            this.buttonSystemSetupHelp.TextAlignment = System.Drawing.StringAlignment.Center;
            this.buttonSystemSetupHelp.TransparencyEnabled = false;
            this.buttonSystemSetupHelp.TransparentPoint = new System.Drawing.Point(1, 1);
            this.buttonSystemSetupHelp.UseAlphaChannel = false;
            this.buttonSystemSetupHelp.Click += new System.EventHandler(this.buttonSystemSetupHelp_Click);
            // 
            // panelBottomLineSystem
            // 
            this.panelBottomLineSystem.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panelBottomLineSystem.Location = new System.Drawing.Point(6, 562);
            this.panelBottomLineSystem.Name = "panelBottomLineSystem";
            this.panelBottomLineSystem.Size = new System.Drawing.Size(824, 4);
            this.panelBottomLineSystem.TabIndex = 41;
            // 
            // buttonSystemSetupReload
            // 
            this.buttonSystemSetupReload.AllowToggleWhenEnableFalse = false;
            this.buttonSystemSetupReload.BackColor = System.Drawing.Color.Transparent;
            this.buttonSystemSetupReload.DisplayButtonText = "";
            this.buttonSystemSetupReload.DisplayTextColor = System.Drawing.Color.WhiteSmoke;
            this.buttonSystemSetupReload.DragAndDrop = false;
            this.buttonSystemSetupReload.EnableText = false;
            this.buttonSystemSetupReload.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.buttonSystemSetupReload.ForeColor = System.Drawing.Color.Transparent;
            this.buttonSystemSetupReload.Location = new System.Drawing.Point(624, 572);
            this.buttonSystemSetupReload.Name = "buttonSystemSetupReload";
            this.buttonSystemSetupReload.NormalImage = ((System.Drawing.Image)(resources.GetObject("buttonSystemSetupReload.NormalImage")));
            this.buttonSystemSetupReload.Size = new System.Drawing.Size(39, 39);
            this.buttonSystemSetupReload.SizeOfFont = 15;
            this.buttonSystemSetupReload.TabIndex = 36;
            this.buttonSystemSetupReload.Tag = "0";
            this.buttonSystemSetupReload.TextAlignment = System.Drawing.StringAlignment.Center;
            this.buttonSystemSetupReload.TransparencyEnabled = false;
            this.buttonSystemSetupReload.TransparentPoint = new System.Drawing.Point(1, 1);
            this.buttonSystemSetupReload.UseAlphaChannel = false;
            this.buttonSystemSetupReload.Visible = false;
            this.buttonSystemSetupReload.Click += new System.EventHandler(this.buttonSystemSetupReload_Click);
            // 
            // buttonSystemSetupSave
            // 
            this.buttonSystemSetupSave.AllowToggleWhenEnableFalse = false;
            this.buttonSystemSetupSave.BackColor = System.Drawing.Color.Transparent;
            this.buttonSystemSetupSave.DisplayButtonText = "";
            this.buttonSystemSetupSave.DisplayTextColor = System.Drawing.Color.WhiteSmoke;
            this.buttonSystemSetupSave.DragAndDrop = false;
            this.buttonSystemSetupSave.EnableText = false;
            this.buttonSystemSetupSave.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.buttonSystemSetupSave.ForeColor = System.Drawing.Color.Transparent;
            this.buttonSystemSetupSave.Location = new System.Drawing.Point(672, 572);
            this.buttonSystemSetupSave.Name = "buttonSystemSetupSave";
            this.buttonSystemSetupSave.NormalImage = ((System.Drawing.Image)(resources.GetObject("buttonSystemSetupSave.NormalImage")));
            this.buttonSystemSetupSave.Size = new System.Drawing.Size(36, 32);
            this.buttonSystemSetupSave.SizeOfFont = 15;
            this.buttonSystemSetupSave.TabIndex = 35;
            this.buttonSystemSetupSave.Tag = "0";
            this.buttonSystemSetupSave.TextAlignment = System.Drawing.StringAlignment.Center;
            this.buttonSystemSetupSave.TransparencyEnabled = false;
            this.buttonSystemSetupSave.TransparentPoint = new System.Drawing.Point(1, 1);
            this.buttonSystemSetupSave.UseAlphaChannel = false;
            this.buttonSystemSetupSave.Click += new System.EventHandler(this.buttonSystemSetupSave_Click);
            // 
            // systemSetup
            // 
            this.systemSetup.ClockDisplayDateFormat = ((uint)(0u));
            this.systemSetup.ClockDisplayTimeFormat = ((uint)(0u));
            this.systemSetup.CurrentUICulture = new System.Globalization.CultureInfo("");
            this.systemSetup.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.systemSetup.HasChanged = false;
            this.systemSetup.LastLoadedOrSavedSettings = null;
            this.systemSetup.Location = new System.Drawing.Point(4, 4);
            this.systemSetup.Name = "systemSetup";
            this.systemSetup.Sensor = null;
            this.systemSetup.Size = new System.Drawing.Size(824, 560);
            this.systemSetup.TabIndex = 34;
            // 
            // buttonSystemSetupOSK
            // 
            this.buttonSystemSetupOSK.AllowToggleWhenEnableFalse = false;
            this.buttonSystemSetupOSK.BackColor = System.Drawing.Color.Transparent;
            this.buttonSystemSetupOSK.DisplayButtonText = "";
            this.buttonSystemSetupOSK.DisplayTextColor = System.Drawing.Color.WhiteSmoke;
            this.buttonSystemSetupOSK.DragAndDrop = false;
            this.buttonSystemSetupOSK.EnableText = false;
            this.buttonSystemSetupOSK.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.buttonSystemSetupOSK.ForeColor = System.Drawing.Color.Transparent;
            this.buttonSystemSetupOSK.Location = new System.Drawing.Point(768, 572);
            this.buttonSystemSetupOSK.Name = "buttonSystemSetupOSK";
            this.buttonSystemSetupOSK.NormalImage = ((System.Drawing.Image)(resources.GetObject("buttonSystemSetupOSK.NormalImage")));
            this.buttonSystemSetupOSK.Size = new System.Drawing.Size(36, 32);
            this.buttonSystemSetupOSK.SizeOfFont = 15;
            this.buttonSystemSetupOSK.TabIndex = 40;
            this.buttonSystemSetupOSK.Tag = "0";
            this.buttonSystemSetupOSK.TextAlignment = System.Drawing.StringAlignment.Center;
            this.buttonSystemSetupOSK.TransparencyEnabled = false;
            this.buttonSystemSetupOSK.TransparentPoint = new System.Drawing.Point(1, 1);
            this.buttonSystemSetupOSK.UseAlphaChannel = false;
            this.buttonSystemSetupOSK.Click += new System.EventHandler(this.OnButtonSetupRequestDisplayOSK);
            // 
            // tabPageSetupStorage
            // 
            this.tabPageSetupStorage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tabPageSetupStorage.Controls.Add(this.buttonStorageSetupHelp);
            this.tabPageSetupStorage.Controls.Add(this.panelBottomLineStorage);
            this.tabPageSetupStorage.Controls.Add(this.buttonStorageSetupReload);
            this.tabPageSetupStorage.Controls.Add(this.buttonStorageSetupSave);
            this.tabPageSetupStorage.Controls.Add(this.storageSetup);
            this.tabPageSetupStorage.Controls.Add(this.buttonStorageSetupOSK);
            this.tabPageSetupStorage.Location = new System.Drawing.Point(6, 76);
            this.tabPageSetupStorage.Name = "tabPageSetupStorage";
            this.tabPageSetupStorage.Selected = false;
            this.tabPageSetupStorage.Size = new System.Drawing.Size(834, 594);
            this.tabPageSetupStorage.TabIndex = 9;
            this.tabPageSetupStorage.Title = "Storage ";
            // 
            // buttonStorageSetupHelp
            // 
            this.buttonStorageSetupHelp.AllowToggleWhenEnableFalse = false;
            this.buttonStorageSetupHelp.BackColor = System.Drawing.Color.Transparent;
            this.buttonStorageSetupHelp.DisplayButtonText = "";
            this.buttonStorageSetupHelp.DisplayTextColor = System.Drawing.Color.WhiteSmoke;
            this.buttonStorageSetupHelp.DragAndDrop = false;
            this.buttonStorageSetupHelp.EnableText = false;
            this.buttonStorageSetupHelp.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.buttonStorageSetupHelp.ForeColor = System.Drawing.Color.Transparent;
            this.buttonStorageSetupHelp.Location = new System.Drawing.Point(720, 572);
            this.buttonStorageSetupHelp.Name = "buttonStorageSetupHelp";
            this.buttonStorageSetupHelp.NormalImage = ((System.Drawing.Image)(resources.GetObject("buttonStorageSetupHelp.NormalImage")));
            this.buttonStorageSetupHelp.Size = new System.Drawing.Size(36, 32);
            this.buttonStorageSetupHelp.SizeOfFont = 15;
            this.buttonStorageSetupHelp.TabIndex = 55;
            this.buttonStorageSetupHelp.Tag = "0";
            this.buttonStorageSetupHelp.TextAlignment = System.Drawing.StringAlignment.Center;
            this.buttonStorageSetupHelp.TransparencyEnabled = false;
            this.buttonStorageSetupHelp.TransparentPoint = new System.Drawing.Point(1, 1);
            this.buttonStorageSetupHelp.UseAlphaChannel = false;
            this.buttonStorageSetupHelp.Click += new System.EventHandler(this.buttonStorageSetupHelp_Click);
            // 
            // panelBottomLineStorage
            // 
            this.panelBottomLineStorage.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panelBottomLineStorage.Location = new System.Drawing.Point(6, 562);
            this.panelBottomLineStorage.Name = "panelBottomLineStorage";
            this.panelBottomLineStorage.Size = new System.Drawing.Size(824, 4);
            this.panelBottomLineStorage.TabIndex = 54;
            // 
            // buttonStorageSetupReload
            // 
            this.buttonStorageSetupReload.AllowToggleWhenEnableFalse = false;
            this.buttonStorageSetupReload.BackColor = System.Drawing.Color.Transparent;
            this.buttonStorageSetupReload.DisplayButtonText = "";
            this.buttonStorageSetupReload.DisplayTextColor = System.Drawing.Color.WhiteSmoke;
            this.buttonStorageSetupReload.DragAndDrop = false;
            this.buttonStorageSetupReload.EnableText = false;
            this.buttonStorageSetupReload.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.buttonStorageSetupReload.ForeColor = System.Drawing.Color.Transparent;
            this.buttonStorageSetupReload.Location = new System.Drawing.Point(624, 572);
            this.buttonStorageSetupReload.Name = "buttonStorageSetupReload";
            this.buttonStorageSetupReload.NormalImage = ((System.Drawing.Image)(resources.GetObject("buttonStorageSetupReload.NormalImage")));
            this.buttonStorageSetupReload.Size = new System.Drawing.Size(39, 39);
            this.buttonStorageSetupReload.SizeOfFont = 15;
            this.buttonStorageSetupReload.TabIndex = 36;
            this.buttonStorageSetupReload.Tag = "0";
            this.buttonStorageSetupReload.TextAlignment = System.Drawing.StringAlignment.Center;
            this.buttonStorageSetupReload.TransparencyEnabled = false;
            this.buttonStorageSetupReload.TransparentPoint = new System.Drawing.Point(1, 1);
            this.buttonStorageSetupReload.UseAlphaChannel = false;
            this.buttonStorageSetupReload.Visible = false;
            this.buttonStorageSetupReload.Click += new System.EventHandler(this.buttonStorageSetupReload_Click);
            // 
            // buttonStorageSetupSave
            // 
            this.buttonStorageSetupSave.AllowToggleWhenEnableFalse = false;
            this.buttonStorageSetupSave.BackColor = System.Drawing.Color.Transparent;
            this.buttonStorageSetupSave.DisplayButtonText = "";
            this.buttonStorageSetupSave.DisplayTextColor = System.Drawing.Color.WhiteSmoke;
            this.buttonStorageSetupSave.DragAndDrop = false;
            this.buttonStorageSetupSave.EnableText = false;
            this.buttonStorageSetupSave.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.buttonStorageSetupSave.ForeColor = System.Drawing.Color.Transparent;
            this.buttonStorageSetupSave.Location = new System.Drawing.Point(672, 572);
            this.buttonStorageSetupSave.Name = "buttonStorageSetupSave";
            this.buttonStorageSetupSave.NormalImage = ((System.Drawing.Image)(resources.GetObject("buttonStorageSetupSave.NormalImage")));
            this.buttonStorageSetupSave.Size = new System.Drawing.Size(36, 32);
            this.buttonStorageSetupSave.SizeOfFont = 15;
            this.buttonStorageSetupSave.TabIndex = 35;
            this.buttonStorageSetupSave.Tag = "0";
            this.buttonStorageSetupSave.TextAlignment = System.Drawing.StringAlignment.Center;
            this.buttonStorageSetupSave.TransparencyEnabled = false;
            this.buttonStorageSetupSave.TransparentPoint = new System.Drawing.Point(1, 1);
            this.buttonStorageSetupSave.UseAlphaChannel = false;
            this.buttonStorageSetupSave.Click += new System.EventHandler(this.buttonStorageSetupSave_Click);
            // 
            // storageSetup
            // 
            this.storageSetup.CurrentUICulture = new System.Globalization.CultureInfo("");
            this.storageSetup.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.storageSetup.HasChanged = false;
            this.storageSetup.IsServer = false;
            this.storageSetup.LastLoadedOrSavedSettings = null;
            this.storageSetup.Location = new System.Drawing.Point(4, 4);
            this.storageSetup.Name = "storageSetup";
            this.storageSetup.Size = new System.Drawing.Size(824, 560);
            this.storageSetup.StopRecordingWhenFull = true;
            this.storageSetup.StorageDisks = new GraphicControls.Controls.PELBETRO_Specific.Storage.Storage_Setup.StorageHardDisk[] {};
            this.storageSetup.TabIndex = 37;
            this.storageSetup.StorageSetupChanged += new GraphicControls.Controls.PELBETRO_Specific.Storage.Storage_Setup.ThreadStorageSetupEventDelegate(this.storageSetup_StorageSetupChanged);
            // 
            // buttonStorageSetupOSK
            // 
            this.buttonStorageSetupOSK.AllowToggleWhenEnableFalse = false;
            this.buttonStorageSetupOSK.BackColor = System.Drawing.Color.Transparent;
            this.buttonStorageSetupOSK.DisplayButtonText = "";
            this.buttonStorageSetupOSK.DisplayTextColor = System.Drawing.Color.WhiteSmoke;
            this.buttonStorageSetupOSK.DragAndDrop = false;
            this.buttonStorageSetupOSK.Enabled = false;
            this.buttonStorageSetupOSK.EnableText = false;
            this.buttonStorageSetupOSK.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.buttonStorageSetupOSK.ForeColor = System.Drawing.Color.Transparent;
            this.buttonStorageSetupOSK.Location = new System.Drawing.Point(768, 572);
            this.buttonStorageSetupOSK.Name = "buttonStorageSetupOSK";
            this.buttonStorageSetupOSK.NormalImage = ((System.Drawing.Image)(resources.GetObject("buttonStorageSetupOSK.NormalImage")));
            this.buttonStorageSetupOSK.Size = new System.Drawing.Size(36, 32);
            this.buttonStorageSetupOSK.SizeOfFont = 15;
            this.buttonStorageSetupOSK.TabIndex = 40;
            this.buttonStorageSetupOSK.Tag = "0";
            this.buttonStorageSetupOSK.TextAlignment = System.Drawing.StringAlignment.Center;
            this.buttonStorageSetupOSK.TransparencyEnabled = false;
            this.buttonStorageSetupOSK.TransparentPoint = new System.Drawing.Point(1, 1);
            this.buttonStorageSetupOSK.UseAlphaChannel = false;
            this.buttonStorageSetupOSK.Click += new System.EventHandler(this.OnButtonSetupRequestDisplayOSK);
            // 
            // tabPageSetupEMap
            // 
            this.tabPageSetupEMap.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tabPageSetupEMap.Controls.Add(this.eMapSetup);
            this.tabPageSetupEMap.Controls.Add(this.buttonEMapSetupReload);
            this.tabPageSetupEMap.Controls.Add(this.buttonEMapSetupSave);
            this.tabPageSetupEMap.Location = new System.Drawing.Point(6, 76);
            this.tabPageSetupEMap.Name = "tabPageSetupEMap";
            this.tabPageSetupEMap.Selected = false;
            this.tabPageSetupEMap.Size = new System.Drawing.Size(834, 594);
            this.tabPageSetupEMap.TabIndex = 10;
            this.tabPageSetupEMap.Title = "E-Map ";
            // 
            // eMapSetup
            // 
            this.eMapSetup.CurrentUICulture = new System.Globalization.CultureInfo("");
            this.eMapSetup.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.eMapSetup.HasChanged = false;
            this.eMapSetup.LastLoadedOrSavedSettings = null;
            this.eMapSetup.Location = new System.Drawing.Point(4, 4);
            this.eMapSetup.Name = "eMapSetup";
            this.eMapSetup.Size = new System.Drawing.Size(824, 560);
            this.eMapSetup.TabIndex = 33;
            // 
            // buttonEMapSetupReload
            // 
            this.buttonEMapSetupReload.AllowToggleWhenEnableFalse = false;
            this.buttonEMapSetupReload.BackColor = System.Drawing.Color.Transparent;
            this.buttonEMapSetupReload.DisplayButtonText = "";
            this.buttonEMapSetupReload.DisplayTextColor = System.Drawing.Color.WhiteSmoke;
            this.buttonEMapSetupReload.DragAndDrop = false;
            this.buttonEMapSetupReload.EnableText = false;
            this.buttonEMapSetupReload.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.buttonEMapSetupReload.ForeColor = System.Drawing.Color.Transparent;
            this.buttonEMapSetupReload.Location = new System.Drawing.Point(624, 572);
            this.buttonEMapSetupReload.Name = "buttonEMapSetupReload";
            this.buttonEMapSetupReload.NormalImage = ((System.Drawing.Image)(resources.GetObject("buttonEMapSetupReload.NormalImage")));
            this.buttonEMapSetupReload.Size = new System.Drawing.Size(39, 39);
            this.buttonEMapSetupReload.SizeOfFont = 15;
            this.buttonEMapSetupReload.TabIndex = 32;
            this.buttonEMapSetupReload.Tag = "0";
            this.buttonEMapSetupReload.TextAlignment = System.Drawing.StringAlignment.Center;
            this.buttonEMapSetupReload.TransparencyEnabled = false;
            this.buttonEMapSetupReload.TransparentPoint = new System.Drawing.Point(1, 1);
            this.buttonEMapSetupReload.UseAlphaChannel = false;
            this.buttonEMapSetupReload.Click += new System.EventHandler(this.buttonEMapSetupReload_Click);
            // 
            // buttonEMapSetupSave
            // 
            this.buttonEMapSetupSave.AllowToggleWhenEnableFalse = false;
            this.buttonEMapSetupSave.BackColor = System.Drawing.Color.Transparent;
            this.buttonEMapSetupSave.DisplayButtonText = "";
            this.buttonEMapSetupSave.DisplayTextColor = System.Drawing.Color.WhiteSmoke;
            this.buttonEMapSetupSave.DragAndDrop = false;
            this.buttonEMapSetupSave.EnableText = false;
            this.buttonEMapSetupSave.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.buttonEMapSetupSave.ForeColor = System.Drawing.Color.Transparent;
            this.buttonEMapSetupSave.Location = new System.Drawing.Point(672, 572);
            this.buttonEMapSetupSave.Name = "buttonEMapSetupSave";
            this.buttonEMapSetupSave.NormalImage = ((System.Drawing.Image)(resources.GetObject("buttonEMapSetupSave.NormalImage")));
            this.buttonEMapSetupSave.Size = new System.Drawing.Size(36, 32);
            this.buttonEMapSetupSave.SizeOfFont = 15;
            this.buttonEMapSetupSave.TabIndex = 31;
            this.buttonEMapSetupSave.Tag = "0";
            this.buttonEMapSetupSave.TextAlignment = System.Drawing.StringAlignment.Center;
            this.buttonEMapSetupSave.TransparencyEnabled = false;
            this.buttonEMapSetupSave.TransparentPoint = new System.Drawing.Point(1, 1);
            this.buttonEMapSetupSave.UseAlphaChannel = false;
            this.buttonEMapSetupSave.Click += new System.EventHandler(this.buttonEMapSetupSave_Click);
            // 
            // tabPageSetupLogRecords
            // 
            this.tabPageSetupLogRecords.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tabPageSetupLogRecords.Controls.Add(this.buttonLogViewHelp);
            this.tabPageSetupLogRecords.Controls.Add(this.panelBottomLineLog);
            this.tabPageSetupLogRecords.Controls.Add(this.buttonLogViewReload);
            this.tabPageSetupLogRecords.Controls.Add(this.buttonLogViewSave);
            this.tabPageSetupLogRecords.Controls.Add(this.buttonLogViewSetupOSK);
            this.tabPageSetupLogRecords.Controls.Add(this.buttonLogViewExport);
            this.tabPageSetupLogRecords.Controls.Add(this.buttonSearchMultiLogs);
            this.tabPageSetupLogRecords.Controls.Add(this.logView);
            this.tabPageSetupLogRecords.Location = new System.Drawing.Point(6, 76);
            this.tabPageSetupLogRecords.Name = "tabPageSetupLogRecords";
            this.tabPageSetupLogRecords.Selected = false;
            this.tabPageSetupLogRecords.Size = new System.Drawing.Size(834, 594);
            this.tabPageSetupLogRecords.TabIndex = 11;
            this.tabPageSetupLogRecords.Title = "Log Records ";
            // 
            // buttonLogViewHelp
            // 
            this.buttonLogViewHelp.AllowToggleWhenEnableFalse = false;
            this.buttonLogViewHelp.BackColor = System.Drawing.Color.Transparent;
            this.buttonLogViewHelp.DisplayButtonText = "";
            this.buttonLogViewHelp.DisplayTextColor = System.Drawing.Color.WhiteSmoke;
            this.buttonLogViewHelp.DragAndDrop = false;
            this.buttonLogViewHelp.EnableText = false;
            this.buttonLogViewHelp.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.buttonLogViewHelp.ForeColor = System.Drawing.Color.Transparent;
            this.buttonLogViewHelp.Location = new System.Drawing.Point(720, 572);
            this.buttonLogViewHelp.Name = "buttonLogViewHelp";
            this.buttonLogViewHelp.NormalImage = ((System.Drawing.Image)(resources.GetObject("buttonLogViewHelp.NormalImage")));
            this.buttonLogViewHelp.Size = new System.Drawing.Size(39, 39);
            this.buttonLogViewHelp.SizeOfFont = 15;
            this.buttonLogViewHelp.TabIndex = 54;
            this.buttonLogViewHelp.Tag = "0";
            this.buttonLogViewHelp.TextAlignment = System.Drawing.StringAlignment.Center;
            this.buttonLogViewHelp.TransparencyEnabled = false;
            this.buttonLogViewHelp.TransparentPoint = new System.Drawing.Point(1, 1);
            this.buttonLogViewHelp.UseAlphaChannel = false;
            this.buttonLogViewHelp.Click += new System.EventHandler(this.buttonLogViewHelp_Click);
            // 
            // panelBottomLineLog
            // 
            this.panelBottomLineLog.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panelBottomLineLog.Location = new System.Drawing.Point(6, 562);
            this.panelBottomLineLog.Name = "panelBottomLineLog";
            this.panelBottomLineLog.Size = new System.Drawing.Size(824, 4);
            this.panelBottomLineLog.TabIndex = 53;
            // 
            // buttonLogViewReload
            // 
            this.buttonLogViewReload.AllowToggleWhenEnableFalse = false;
            this.buttonLogViewReload.BackColor = System.Drawing.Color.Transparent;
            this.buttonLogViewReload.DisplayButtonText = "";
            this.buttonLogViewReload.DisplayTextColor = System.Drawing.Color.WhiteSmoke;
            this.buttonLogViewReload.DragAndDrop = false;
            this.buttonLogViewReload.EnableText = false;
            this.buttonLogViewReload.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.buttonLogViewReload.ForeColor = System.Drawing.Color.Transparent;
            this.buttonLogViewReload.Location = new System.Drawing.Point(624, 572);
            this.buttonLogViewReload.Name = "buttonLogViewReload";
            this.buttonLogViewReload.NormalImage = ((System.Drawing.Image)(resources.GetObject("buttonLogViewReload.NormalImage")));
            this.buttonLogViewReload.Size = new System.Drawing.Size(39, 39);
            this.buttonLogViewReload.SizeOfFont = 15;
            this.buttonLogViewReload.TabIndex = 34;
            this.buttonLogViewReload.Tag = "0";
            this.buttonLogViewReload.TextAlignment = System.Drawing.StringAlignment.Center;
            this.buttonLogViewReload.TransparencyEnabled = false;
            this.buttonLogViewReload.TransparentPoint = new System.Drawing.Point(1, 1);
            this.buttonLogViewReload.UseAlphaChannel = false;
            this.buttonLogViewReload.Visible = false;
            this.buttonLogViewReload.Click += new System.EventHandler(this.buttonLogViewReload_Click);
            // 
            // buttonLogViewSave
            // 
            this.buttonLogViewSave.AllowToggleWhenEnableFalse = false;
            this.buttonLogViewSave.BackColor = System.Drawing.Color.Transparent;
            this.buttonLogViewSave.DisplayButtonText = "";
            this.buttonLogViewSave.DisplayTextColor = System.Drawing.Color.WhiteSmoke;
            this.buttonLogViewSave.DragAndDrop = false;
            this.buttonLogViewSave.EnableText = false;
            this.buttonLogViewSave.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.buttonLogViewSave.ForeColor = System.Drawing.Color.Transparent;
            this.buttonLogViewSave.Location = new System.Drawing.Point(672, 572);
            this.buttonLogViewSave.Name = "buttonLogViewSave";
            this.buttonLogViewSave.NormalImage = ((System.Drawing.Image)(resources.GetObject("buttonLogViewSave.NormalImage")));
            this.buttonLogViewSave.Size = new System.Drawing.Size(36, 32);
            this.buttonLogViewSave.SizeOfFont = 15;
            this.buttonLogViewSave.TabIndex = 31;
            this.buttonLogViewSave.Tag = "0";
            this.buttonLogViewSave.TextAlignment = System.Drawing.StringAlignment.Center;
            this.buttonLogViewSave.TransparencyEnabled = false;
            this.buttonLogViewSave.TransparentPoint = new System.Drawing.Point(1, 1);
            this.buttonLogViewSave.UseAlphaChannel = false;
            // 
            // buttonLogViewSetupOSK
            // 
            this.buttonLogViewSetupOSK.AllowToggleWhenEnableFalse = false;
            this.buttonLogViewSetupOSK.BackColor = System.Drawing.Color.Transparent;
            this.buttonLogViewSetupOSK.DisplayButtonText = "";
            this.buttonLogViewSetupOSK.DisplayTextColor = System.Drawing.Color.WhiteSmoke;
            this.buttonLogViewSetupOSK.DragAndDrop = false;
            this.buttonLogViewSetupOSK.EnableText = false;
            this.buttonLogViewSetupOSK.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.buttonLogViewSetupOSK.ForeColor = System.Drawing.Color.Transparent;
            this.buttonLogViewSetupOSK.Location = new System.Drawing.Point(768, 572);
            this.buttonLogViewSetupOSK.Name = "buttonLogViewSetupOSK";
            this.buttonLogViewSetupOSK.NormalImage = ((System.Drawing.Image)(resources.GetObject("buttonLogViewSetupOSK.NormalImage")));
            this.buttonLogViewSetupOSK.Size = new System.Drawing.Size(36, 32);
            this.buttonLogViewSetupOSK.SizeOfFont = 15;
            this.buttonLogViewSetupOSK.TabIndex = 42;
            this.buttonLogViewSetupOSK.Tag = "0";
            this.buttonLogViewSetupOSK.TextAlignment = System.Drawing.StringAlignment.Center;
            this.buttonLogViewSetupOSK.TransparencyEnabled = false;
            this.buttonLogViewSetupOSK.TransparentPoint = new System.Drawing.Point(1, 1);
            this.buttonLogViewSetupOSK.UseAlphaChannel = false;
            this.buttonLogViewSetupOSK.Click += new System.EventHandler(this.OnButtonSetupRequestDisplayOSK);
            // 
            // buttonLogViewExport
            // 
            this.buttonLogViewExport.AllowToggleWhenEnableFalse = false;
            this.buttonLogViewExport.BackColor = System.Drawing.Color.Transparent;
            this.buttonLogViewExport.DisplayButtonText = "";
            this.buttonLogViewExport.DisplayTextColor = System.Drawing.Color.WhiteSmoke;
            this.buttonLogViewExport.DragAndDrop = false;
            this.buttonLogViewExport.EnableText = false;
            this.buttonLogViewExport.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.buttonLogViewExport.ForeColor = System.Drawing.Color.Transparent;
            this.buttonLogViewExport.Location = new System.Drawing.Point(16, 532);
            this.buttonLogViewExport.Name = "buttonLogViewExport";
            this.buttonLogViewExport.NormalImage = ((System.Drawing.Image)(resources.GetObject("buttonLogViewExport.NormalImage")));
            this.buttonLogViewExport.Size = new System.Drawing.Size(78, 24);
            this.buttonLogViewExport.SizeOfFont = 15;
            this.buttonLogViewExport.TabIndex = 33;
            this.buttonLogViewExport.Tag = "0";
            this.buttonLogViewExport.TextAlignment = System.Drawing.StringAlignment.Center;
            this.buttonLogViewExport.TransparencyEnabled = false;
            this.buttonLogViewExport.TransparentPoint = new System.Drawing.Point(1, 1);
            this.buttonLogViewExport.UseAlphaChannel = false;
            this.buttonLogViewExport.Click += new System.EventHandler(this.buttonLogViewExport_Click);
            // 
            // buttonSearchMultiLogs
            // 
            this.buttonSearchMultiLogs.AllowToggleWhenEnableFalse = false;
            this.buttonSearchMultiLogs.BackColor = System.Drawing.Color.Transparent;
            this.buttonSearchMultiLogs.DisplayButtonText = "";
            this.buttonSearchMultiLogs.DisplayTextColor = System.Drawing.Color.WhiteSmoke;
            this.buttonSearchMultiLogs.DragAndDrop = false;
            this.buttonSearchMultiLogs.EnableText = false;
            this.buttonSearchMultiLogs.ForeColor = System.Drawing.Color.Transparent;
            this.buttonSearchMultiLogs.Location = new System.Drawing.Point(105, 532);
            this.buttonSearchMultiLogs.Name = "buttonSearchMultiLogs";
            this.buttonSearchMultiLogs.NormalImage = ((System.Drawing.Image)(resources.GetObject("buttonSearchMultiLogs.NormalImage")));
            this.buttonSearchMultiLogs.Size = new System.Drawing.Size(78, 24);
            this.buttonSearchMultiLogs.SizeOfFont = 15;
            this.buttonSearchMultiLogs.TabIndex = 1;
            this.buttonSearchMultiLogs.Text = "Search";
            this.buttonSearchMultiLogs.TextAlignment = System.Drawing.StringAlignment.Center;
            this.buttonSearchMultiLogs.TransparencyEnabled = false;
            this.buttonSearchMultiLogs.TransparentPoint = new System.Drawing.Point(1, 1);
            this.buttonSearchMultiLogs.UseAlphaChannel = false;
            this.buttonSearchMultiLogs.Click += new System.EventHandler(this.buttonSearchMultiLogs_Click);
            // 
            // logView
            // 
            this.logView.CurrentUICulture = new System.Globalization.CultureInfo("");
            this.logView.DateFormat = null;
            this.logView.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.logView.Location = new System.Drawing.Point(4, 4);
            this.logView.Name = "logView";
            this.logView.Size = new System.Drawing.Size(824, 560);
            this.logView.TabIndex = 32;
            this.logView.TimeFormat = null;
            this.logView.LogViewChanged += new GraphicControls.Controls.PELBETRO_Specific.Log_View.ThreadLogViewEventDelegate(this.logView_LogViewChanged);
            // 
            // tabPageSetupIntelliGuard
            // 
            this.tabPageSetupIntelliGuard.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tabPageSetupIntelliGuard.Controls.Add(this.buttonIntelliGuardSetupHelp);
            this.tabPageSetupIntelliGuard.Controls.Add(this.panelBottomLineIntelliGuardSetup);
            this.tabPageSetupIntelliGuard.Controls.Add(this.buttonIntelliGuardSetupReload);
            this.tabPageSetupIntelliGuard.Controls.Add(this.buttonIntelliGuardSetupSave);
            this.tabPageSetupIntelliGuard.Controls.Add(this.intelliGuard);
            this.tabPageSetupIntelliGuard.Controls.Add(this.buttonIntelliGuardSetupOSK);
            this.tabPageSetupIntelliGuard.Location = new System.Drawing.Point(6, 76);
            this.tabPageSetupIntelliGuard.Name = "tabPageSetupIntelliGuard";
            this.tabPageSetupIntelliGuard.Selected = false;
            this.tabPageSetupIntelliGuard.Size = new System.Drawing.Size(834, 594);
            this.tabPageSetupIntelliGuard.TabIndex = 18;
            this.tabPageSetupIntelliGuard.Title = "Intelli Guard";
            // 
            // buttonIntelliGuardSetupHelp
            // 
            this.buttonIntelliGuardSetupHelp.AllowToggleWhenEnableFalse = false;
            this.buttonIntelliGuardSetupHelp.BackColor = System.Drawing.Color.Transparent;
            this.buttonIntelliGuardSetupHelp.DisplayButtonText = "";
            this.buttonIntelliGuardSetupHelp.DisplayTextColor = System.Drawing.Color.WhiteSmoke;
            this.buttonIntelliGuardSetupHelp.DragAndDrop = false;
            this.buttonIntelliGuardSetupHelp.EnableText = false;
            this.buttonIntelliGuardSetupHelp.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.buttonIntelliGuardSetupHelp.ForeColor = System.Drawing.Color.Transparent;
            this.buttonIntelliGuardSetupHelp.Location = new System.Drawing.Point(720, 572);
            this.buttonIntelliGuardSetupHelp.Name = "buttonIntelliGuardSetupHelp";
            this.buttonIntelliGuardSetupHelp.NormalImage = ((System.Drawing.Image)(resources.GetObject("buttonIntelliGuardSetupHelp.NormalImage")));
            this.buttonIntelliGuardSetupHelp.Size = new System.Drawing.Size(36, 32);
            this.buttonIntelliGuardSetupHelp.SizeOfFont = 15;
            this.buttonIntelliGuardSetupHelp.TabIndex = 51;
            this.buttonIntelliGuardSetupHelp.Tag = "0";
            this.buttonIntelliGuardSetupHelp.TextAlignment = System.Drawing.StringAlignment.Center;
            this.buttonIntelliGuardSetupHelp.TransparencyEnabled = false;
            this.buttonIntelliGuardSetupHelp.TransparentPoint = new System.Drawing.Point(1, 1);
            this.buttonIntelliGuardSetupHelp.UseAlphaChannel = false;
            this.buttonIntelliGuardSetupHelp.Click += new System.EventHandler(this.buttonIntelliGuardSetupHelp_Click);
            // 
            // panelBottomLineIntelliGuardSetup
            // 
            this.panelBottomLineIntelliGuardSetup.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panelBottomLineIntelliGuardSetup.Location = new System.Drawing.Point(6, 562);
            this.panelBottomLineIntelliGuardSetup.Name = "panelBottomLineIntelliGuardSetup";
            this.panelBottomLineIntelliGuardSetup.Size = new System.Drawing.Size(824, 4);
            this.panelBottomLineIntelliGuardSetup.TabIndex = 50;
        }

        #endregion
    }
}
