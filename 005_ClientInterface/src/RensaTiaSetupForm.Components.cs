namespace ClientInterface
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    using Resources;
    using CPPWrapper;
    using GraphicControls.Controls.PELBETRO_Specific.Main_Form;
    using GraphicControls.Controls.PELBETRO_Specific.Video_Display;
    using GraphicControls.Controls.PELBETRO_Specific.Communication_Setup;
    using GraphicControls.Controls.PELBETRO_Specific.Globalization_Interface;

    public partial class MainForm : GraphicControls.Controls.PELBETRO_Specific.Main_Form.MainForm, GlobalizationInterface
    {
        /// <summary>
        /// Lays out the guard, communication, text overlay, e-mail and
        /// zone setup pages together with their command buttons.
        /// </summary>
        private void InitializeComponentPart6()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(MainForm));

            // 
            // buttonIntelliGuardSetupReload
            // 
            ((GraphicControls.Controls.Buttons.ButtonBase)this.buttonIntelliGuardSetupReload).AllowToggleWhenEnableFalse = false;
            ((System.Windows.Forms.Control)this.buttonIntelliGuardSetupReload).BackColor = System.Drawing.Color.Transparent;
            ((GraphicControls.Controls.Buttons.ButtonBase)this.buttonIntelliGuardSetupReload).DisplayButtonText = "";
            ((GraphicControls.Controls.Buttons.ButtonBase)this.buttonIntelliGuardSetupReload).DisplayTextColor = System.Drawing.Color.WhiteSmoke;
            ((GraphicControls.Controls.Buttons.ButtonBase)this.buttonIntelliGuardSetupReload).DragAndDrop = false;
            ((GraphicControls.Controls.Buttons.ButtonBase)this.buttonIntelliGuardSetupReload).EnableText = false;
            ((System.Windows.Forms.Control)this.buttonIntelliGuardSetupReload).Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
            ((System.Windows.Forms.Control)this.buttonIntelliGuardSetupReload).ForeColor = System.Drawing.Color.Transparent;
            ((System.Windows.Forms.Control)this.buttonIntelliGuardSetupReload).Location = new System.Drawing.Point(624, 572);
            ((System.Windows.Forms.Control)this.buttonIntelliGuardSetupReload).Name = "buttonIntelliGuardSetupReload";
            ((GraphicControls.Controls.Buttons.ButtonBase)this.buttonIntelliGuardSetupReload).NormalImage = ((System.Drawing.Image)(resources.GetObject("buttonIntelliGuardSetupReload.NormalImage")));
            ((System.Windows.Forms.Control)this.buttonIntelliGuardSetupReload).Size = new System.Drawing.Size(39, 39);
            ((GraphicControls.Controls.Buttons.ButtonBase)this.buttonIntelliGuardSetupReload).SizeOfFont = 15;
            ((System.Windows.Forms.Control)this.buttonIntelliGuardSetupReload).TabIndex = 38;
            ((System.Windows.Forms.Control)this.buttonIntelliGuardSetupReload).Tag = "0";
            ((GraphicControls.Controls.Buttons.ButtonBase)this.buttonIntelliGuardSetupReload).TextAlignment = System.Drawing.StringAlignment.Center;
            ((GraphicControls.Controls.Buttons.ButtonBase)this.buttonIntelliGuardSetupReload).TransparencyEnabled = false;
            ((GraphicControls.Controls.Buttons.ButtonBase)this.buttonIntelliGuardSetupReload).TransparentPoint = new System.Drawing.Point(1, 1);
            ((GraphicControls.Controls.Buttons.ButtonBase)this.buttonIntelliGuardSetupReload).UseAlphaChannel = false;
            ((System.Windows.Forms.Control)this.buttonIntelliGuardSetupReload).Visible = false;
            ((System.Windows.Forms.Control)this.buttonIntelliGuardSetupReload).Click += new System.EventHandler(this.buttonIntelliGuardSetupReload_Click);
            // 
            // buttonIntelliGuardSetupSave
            // 
            ((GraphicControls.Controls.Buttons.ButtonBase)this.buttonIntelliGuardSetupSave).AllowToggleWhenEnableFalse = false;
            ((System.Windows.Forms.Control)this.buttonIntelliGuardSetupSave).BackColor = System.Drawing.Color.Transparent;
            ((GraphicControls.Controls.Buttons.ButtonBase)this.buttonIntelliGuardSetupSave).DisplayButtonText = "";
            ((GraphicControls.Controls.Buttons.ButtonBase)this.buttonIntelliGuardSetupSave).DisplayTextColor = System.Drawing.Color.WhiteSmoke;
            ((GraphicControls.Controls.Buttons.ButtonBase)this.buttonIntelliGuardSetupSave).DragAndDrop = false;
            ((GraphicControls.Controls.Buttons.ButtonBase)this.buttonIntelliGuardSetupSave).EnableText = false;
            ((System.Windows.Forms.Control)this.buttonIntelliGuardSetupSave).Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
            ((System.Windows.Forms.Control)this.buttonIntelliGuardSetupSave).ForeColor = System.Drawing.Color.Transparent;
            ((System.Windows.Forms.Control)this.buttonIntelliGuardSetupSave).Location = new System.Drawing.Point(672, 572);
            ((System.Windows.Forms.Control)this.buttonIntelliGuardSetupSave).Name = "buttonIntelliGuardSetupSave";
            ((GraphicControls.Controls.Buttons.ButtonBase)this.buttonIntelliGuardSetupSave).NormalImage = ((System.Drawing.Image)(resources.GetObject("buttonIntelliGuardSetupSave.NormalImage")));
            ((System.Windows.Forms.Control)this.buttonIntelliGuardSetupSave).Size = new System.Drawing.Size(36, 32);
            ((GraphicControls.Controls.Buttons.ButtonBase)this.buttonIntelliGuardSetupSave).SizeOfFont = 15;
            ((System.Windows.Forms.Control)this.buttonIntelliGuardSetupSave).TabIndex = 37;
            ((System.Windows.Forms.Control)this.buttonIntelliGuardSetupSave).Tag = "0";
            ((GraphicControls.Controls.Buttons.ButtonBase)this.buttonIntelliGuardSetupSave).TextAlignment = System.Drawing.StringAlignment.Center;
            ((GraphicControls.Controls.Buttons.ButtonBase)this.buttonIntelliGuardSetupSave).TransparencyEnabled = false;
            ((GraphicControls.Controls.Buttons.ButtonBase)this.buttonIntelliGuardSetupSave).TransparentPoint = new System.Drawing.Point(1, 1);
            ((GraphicControls.Controls.Buttons.ButtonBase)this.buttonIntelliGuardSetupSave).UseAlphaChannel = false;
            ((System.Windows.Forms.Control)this.buttonIntelliGuardSetupSave).Click += new System.EventHandler(this.buttonIntelliGuardSetupSave_Click);
            // 
            // intelliGuard
            // 
            this.intelliGuard.CurrentUICulture = new System.Globalization.CultureInfo("");
            ((System.Windows.Forms.Control)this.intelliGuard).Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.intelliGuard.HasChanged = false;
            this.intelliGuard.LastLoadedOrSavedSettings = null;
            ((System.Windows.Forms.Control)this.intelliGuard).Location = new System.Drawing.Point(4, 4);
            ((System.Windows.Forms.Control)this.intelliGuard).Name = "intelliGuard";
            ((System.Windows.Forms.Control)this.intelliGuard).Size = new System.Drawing.Size(824, 560);
            ((System.Windows.Forms.Control)this.intelliGuard).TabIndex = 36;
            this.intelliGuard.TimeFormat = null;
            this.intelliGuard.OnCommunicationFrameRateChangedHandler += new GraphicControls.Controls.PELBETRO_Specific.Video_Display.CommunicationFrameRateChangedHandler(this.OnCommunicationFrameRateChangedHandler);
            // 
            // buttonIntelliGuardSetupOSK
            // 
            ((GraphicControls.Controls.Buttons.ButtonBase)this.buttonIntelliGuardSetupOSK).AllowToggleWhenEnableFalse = false;
            ((System.Windows.Forms.Control)this.buttonIntelliGuardSetupOSK).BackColor = System.Drawing.Color.Transparent;
            ((GraphicControls.Controls.Buttons.ButtonBase)this.buttonIntelliGuardSetupOSK).DisplayButtonText = "";
            ((GraphicControls.Controls.Buttons.ButtonBase)this.buttonIntelliGuardSetupOSK).DisplayTextColor = System.Drawing.Color.WhiteSmoke;
            ((GraphicControls.Controls.Buttons.ButtonBase)this.buttonIntelliGuardSetupOSK).DragAndDrop = false;
            ((GraphicControls.Controls.Buttons.ButtonBase)this.buttonIntelliGuardSetupOSK).EnableText = false;
            ((System.Windows.Forms.Control)this.buttonIntelliGuardSetupOSK).Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
            ((System.Windows.Forms.Control)this.buttonIntelliGuardSetupOSK).ForeColor = System.Drawing.Color.Transparent;
            ((System.Windows.Forms.Control)this.buttonIntelliGuardSetupOSK).Location = new System.Drawing.Point(768, 572);
            ((System.Windows.Forms.Control)this.buttonIntelliGuardSetupOSK).Name = "buttonIntelliGuardSetupOSK";
            ((GraphicControls.Controls.Buttons.ButtonBase)this.buttonIntelliGuardSetupOSK).NormalImage = ((System.Drawing.Image)(resources.GetObject("buttonIntelliGuardSetupOSK.NormalImage")));
            ((System.Windows.Forms.Control)this.buttonIntelliGuardSetupOSK).Size = new System.Drawing.Size(36, 32);
            ((GraphicControls.Controls.Buttons.ButtonBase)this.buttonIntelliGuardSetupOSK).SizeOfFont = 15;
            ((System.Windows.Forms.Control)this.buttonIntelliGuardSetupOSK).TabIndex = 42;
            ((System.Windows.Forms.Control)this.buttonIntelliGuardSetupOSK).Tag = "0";
            ((GraphicControls.Controls.Buttons.ButtonBase)this.buttonIntelliGuardSetupOSK).TextAlignment = System.Drawing.StringAlignment.Center;
            ((GraphicControls.Controls.Buttons.ButtonBase)this.buttonIntelliGuardSetupOSK).TransparencyEnabled = false;
            ((GraphicControls.Controls.Buttons.ButtonBase)this.buttonIntelliGuardSetupOSK).TransparentPoint = new System.Drawing.Point(1, 1);
            ((GraphicControls.Controls.Buttons.ButtonBase)this.buttonIntelliGuardSetupOSK).UseAlphaChannel = false;
            ((System.Windows.Forms.Control)this.buttonIntelliGuardSetupOSK).Click += new System.EventHandler(this.OnButtonSetupRequestDisplayOSK);
            // 
            // tabPageSetupCommunication
            // 
            ((System.Windows.Forms.Panel)(this.tabPageSetupCommunication)).BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            ((System.Windows.Forms.Control)(this.tabPageSetupCommunication)).Controls.Add(this.buttonCommunicationSetupHelp);
            ((System.Windows.Forms.Control)(this.tabPageSetupCommunication)).Controls.Add(this.panelBottomLineCom);
            ((System.Windows.Forms.Control)(this.tabPageSetupCommunication)).Controls.Add(this.buttonCommunicationSetupReload);
            ((System.Windows.Forms.Control)(this.tabPageSetupCommunication)).Controls.Add(this.buttonCommunicationSetupSave);
            ((System.Windows.Forms.Control)(this.tabPageSetupCommunication)).Controls.Add(this.communicationSetup);
            ((System.Windows.Forms.Control)(this.tabPageSetupCommunication)).Controls.Add(this.buttonCommunicationSetupOSK);
            ((System.Windows.Forms.Control)(this.tabPageSetupCommunication)).Location = new System.Drawing.Point(6, 76);
            ((System.Windows.Forms.Control)(this.tabPageSetupCommunication)).Name = "tabPageSetupCommunication";
            this.tabPageSetupCommunication.Selected = false;
            ((System.Windows.Forms.Control)(this.tabPageSetupCommunication)).Size = new System.Drawing.Size(834, 594);
            ((System.Windows.Forms.Control)(this.tabPageSetupCommunication)).TabIndex = 3;
            this.tabPageSetupCommunication.Title = "Communication ";
            // 
            // buttonCommunicationSetupHelp
            // 
            ((GraphicControls.Controls.Buttons.ButtonBase)this.buttonCommunicationSetupHelp).AllowToggleWhenEnableFalse = false;
            ((System.Windows.Forms.Control)this.buttonCommunicationSetupHelp).BackColor = System.Drawing.Color.Transparent;
            ((GraphicControls.Controls.Buttons.ButtonBase)this.buttonCommunicationSetupHelp).DisplayButtonText = "";
            ((GraphicControls.Controls.Buttons.ButtonBase)this.buttonCommunicationSetupHelp).DisplayTextColor = System.Drawing.Color.WhiteSmoke;
            ((GraphicControls.Controls.Buttons.ButtonBase)this.buttonCommunicationSetupHelp).DragAndDrop = false;
            ((GraphicControls.Controls.Buttons.ButtonBase)this.buttonCommunicationSetupHelp).EnableText = false;
            ((System.Windows.Forms.Control)this.buttonCommunicationSetupHelp).Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
            ((System.Windows.Forms.Control)this.buttonCommunicationSetupHelp).ForeColor = System.Drawing.Color.Transparent;
            ((System.Windows.Forms.Control)this.buttonCommunicationSetupHelp).Location = new System.Drawing.Point(720, 572);
            ((System.Windows.Forms.Control)this.buttonCommunicationSetupHelp).Name = "buttonCommunicationSetupHelp";
            ((GraphicControls.Controls.Buttons.ButtonBase)this.buttonCommunicationSetupHelp).NormalImage = ((System.Drawing.Image)(resources.GetObject("buttonCommunicationSetupHelp.NormalImage")));
            ((System.Windows.Forms.Control)this.buttonCommunicationSetupHelp).Size = new System.Drawing.Size(36, 32);
            ((GraphicControls.Controls.Buttons.ButtonBase)this.buttonCommunicationSetupHelp).SizeOfFont = 15;
            ((System.Windows.Forms.Control)this.buttonCommunicationSetupHelp).TabIndex = 47;
            ((System.Windows.Forms.Control)this.buttonCommunicationSetupHelp).Tag = "0";
            ((GraphicControls.Controls.Buttons.ButtonBase)this.buttonCommunicationSetupHelp).TextAlignment = System.Drawing.StringAlignment.Center;
            ((GraphicControls.Controls.Buttons.ButtonBase)this.buttonCommunicationSetupHelp).TransparencyEnabled = false;
            ((GraphicControls.Controls.Buttons.ButtonBase)this.buttonCommunicationSetupHelp).TransparentPoint = new System.Drawing.Point(1, 1);
            ((GraphicControls.Controls.Buttons.ButtonBase)this.buttonCommunicationSetupHelp).UseAlphaChannel = false;
            ((System.Windows.Forms.Control)this.buttonCommunicationSetupHelp).Click += new System.EventHandler(this.buttonCommunicationSetupHelp_Click);
            // 
            // panelBottomLineCom
            // 
            this.panelBottomLineCom.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panelBottomLineCom.Location = new System.Drawing.Point(6, 562);
            this.panelBottomLineCom.Name = "panelBottomLineCom";
            this.panelBottomLineCom.Size = new System.Drawing.Size(824, 4);
            this.panelBottomLineCom.TabIndex = 46;
            // 
            // buttonCommunicationSetupReload
            // 
            ((GraphicControls.Controls.Buttons.ButtonBase)this.buttonCommunicationSetupReload).AllowToggleWhenEnableFalse = false;
            ((System.Windows.Forms.Control)this.buttonCommunicationSetupReload).BackColor = System.Drawing.Color.Transparent;
            ((GraphicControls.Controls.Buttons.ButtonBase)this.buttonCommunicationSetupReload).DisplayButtonText = "";
            ((GraphicControls.Controls.Buttons.ButtonBase)this.buttonCommunicationSetupReload).DisplayTextColor = System.Drawing.Color.WhiteSmoke;
            ((GraphicControls.Controls.Buttons.ButtonBase)this.buttonCommunicationSetupReload).DragAndDrop = false;
            ((GraphicControls.Controls.Buttons.ButtonBase)this.buttonCommunicationSetupReload).EnableText = false;
            ((System.Windows.Forms.Control)this.buttonCommunicationSetupReload).Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
            ((System.Windows.Forms.Control)this.buttonCommunicationSetupReload).ForeColor = System.Drawing.Color.Transparent;
            ((System.Windows.Forms.Control)this.buttonCommunicationSetupReload).Location = new System.Drawing.Point(624, 572);
            ((System.Windows.Forms.Control)this.buttonCommunicationSetupReload).Name = "buttonCommunicationSetupReload";
            ((GraphicControls.Controls.Buttons.ButtonBase)this.buttonCommunicationSetupReload).NormalImage = ((System.Drawing.Image)(resources.GetObject("buttonCommunicationSetupReload.NormalImage")));
            ((System.Windows.Forms.Control)this.buttonCommunicationSetupReload).Size = new System.Drawing.Size(39, 39);
            ((GraphicControls.Controls.Buttons.ButtonBase)this.buttonCommunicationSetupReload).SizeOfFont = 15;
            ((System.Windows.Forms.Control)this.buttonCommunicationSetupReload).TabIndex = 36;
            ((System.Windows.Forms.Control)this.buttonCommunicationSetupReload).Tag = "0";
            ((GraphicControls.Controls.Buttons.ButtonBase)this.buttonCommunicationSetupReload).TextAlignment = System.Drawing.StringAlignment.Center;
            ((GraphicControls.Controls.Buttons.ButtonBase)this.buttonCommunicationSetupReload).TransparencyEnabled = false;
            ((GraphicControls.Controls.Buttons.ButtonBase)this.buttonCommunicationSetupReload).TransparentPoint = new System.Drawing.Point(1, 1);
            ((GraphicControls.Controls.Buttons.ButtonBase)this.buttonCommunicationSetupReload).UseAlphaChannel = false;
            ((System.Windows.Forms.Control)this.buttonCommunicationSetupReload).Visible = false;
            ((System.Windows.Forms.Control)this.buttonCommunicationSetupReload).Click += new System.EventHandler(this.buttonCommunicationSetupReload_Click);
            // 
            // buttonCommunicationSetupSave
            // 
            ((GraphicControls.Controls.Buttons.ButtonBase)this.buttonCommunicationSetupSave).AllowToggleWhenEnableFalse = false;
            ((System.Windows.Forms.Control)this.buttonCommunicationSetupSave).BackColor = System.Drawing.Color.Transparent;
            ((GraphicControls.Controls.Buttons.ButtonBase)this.buttonCommunicationSetupSave).DisplayButtonText = "";
            ((GraphicControls.Controls.Buttons.ButtonBase)this.buttonCommunicationSetupSave).DisplayTextColor = System.Drawing.Color.WhiteSmoke;
            ((GraphicControls.Controls.Buttons.ButtonBase)this.buttonCommunicationSetupSave).DragAndDrop = false;
            ((GraphicControls.Controls.Buttons.ButtonBase)this.buttonCommunicationSetupSave).EnableText = false;
            ((System.Windows.Forms.Control)this.buttonCommunicationSetupSave).Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
            ((System.Windows.Forms.Control)this.buttonCommunicationSetupSave).ForeColor = System.Drawing.Color.Transparent;
            ((System.Windows.Forms.Control)this.buttonCommunicationSetupSave).Location = new System.Drawing.Point(672, 572);
            ((System.Windows.Forms.Control)this.buttonCommunicationSetupSave).Name = "buttonCommunicationSetupSave";
            ((GraphicControls.Controls.Buttons.ButtonBase)this.buttonCommunicationSetupSave).NormalImage = ((System.Drawing.Image)(resources.GetObject("buttonCommunicationSetupSave.NormalImage")));
            ((System.Windows.Forms.Control)this.buttonCommunicationSetupSave).Size = new System.Drawing.Size(36, 32);
            ((GraphicControls.Controls.Buttons.ButtonBase)this.buttonCommunicationSetupSave).SizeOfFont = 15;
            ((System.Windows.Forms.Control)this.buttonCommunicationSetupSave).TabIndex = 35;
            ((System.Windows.Forms.Control)this.buttonCommunicationSetupSave).Tag = "0";
            ((GraphicControls.Controls.Buttons.ButtonBase)this.buttonCommunicationSetupSave).TextAlignment = System.Drawing.StringAlignment.Center;
            ((GraphicControls.Controls.Buttons.ButtonBase)this.buttonCommunicationSetupSave).TransparencyEnabled = false;
            ((GraphicControls.Controls.Buttons.ButtonBase)this.buttonCommunicationSetupSave).TransparentPoint = new System.Drawing.Point(1, 1);
            ((GraphicControls.Controls.Buttons.ButtonBase)this.buttonCommunicationSetupSave).UseAlphaChannel = false;
            ((System.Windows.Forms.Control)this.buttonCommunicationSetupSave).Click += new System.EventHandler(this.buttonCommunicationSetupSave_Click);
            // 
            // communicationSetup
            // 
            this.communicationSetup.BandwidthIndex = -1;
            this.communicationSetup.CallOutFrequency = 1;
            this.communicationSetup.CallOutTypeMask = 0;
            this.communicationSetup.CurrentUICulture = new System.Globalization.CultureInfo("");
            this.communicationSetup.EMailRecipients = new string[0];
            this.communicationSetup.EMailSMTP = "";
            this.communicationSetup.EMailSourceAddress = "";
            this.communicationSetup.EMailSubject = "";
            this.communicationSetup.EmergencyIPAddress = new string[] { "", "" };
            this.communicationSetup.EmergencyPhone = new string[] { "", "" };
            ((System.Windows.Forms.Control)this.communicationSetup).Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
            this.communicationSetup.HasChanged = false;
            this.communicationSetup.LastLoadedOrSavedSettings = null;
            this.communicationSetup.LiveSearchPort = -1;
            ((System.Windows.Forms.Control)this.communicationSetup).Location = new System.Drawing.Point(4, 4);
            this.communicationSetup.MainControlPort = -1;
            this.communicationSetup.MotionMask = ((long)(0));
            ((System.Windows.Forms.Control)this.communicationSetup).Name = "communicationSetup";
            this.communicationSetup.NetworkTypeIndex = -1;
            this.communicationSetup.PacDbPort = -1;
            this.communicationSetup.SensorMask = ((long)(0));
            ((System.Windows.Forms.Control)this.communicationSetup).Size = new System.Drawing.Size(824, 560);
            ((System.Windows.Forms.Control)this.communicationSetup).TabIndex = 34;
            this.communicationSetup.TextOverlayPort = 1024;
            this.communicationSetup.TransferTime = 0;
            // 
            // buttonCommunicationSetupOSK
            // 
            ((GraphicControls.Controls.Buttons.ButtonBase)this.buttonCommunicationSetupOSK).AllowToggleWhenEnableFalse = false;
            ((System.Windows.Forms.Control)this.buttonCommunicationSetupOSK).BackColor = System.Drawing.Color.Transparent;
            ((GraphicControls.Controls.Buttons.ButtonBase)this.buttonCommunicationSetupOSK).DisplayButtonText = "";
            ((GraphicControls.Controls.Buttons.ButtonBase)this.buttonCommunicationSetupOSK).DisplayTextColor = System.Drawing.Color.WhiteSmoke;
            ((GraphicControls.Controls.Buttons.ButtonBase)this.buttonCommunicationSetupOSK).DragAndDrop = false;
            ((GraphicControls.Controls.Buttons.ButtonBase)this.buttonCommunicationSetupOSK).EnableText = false;
            ((System.Windows.Forms.Control)this.buttonCommunicationSetupOSK).Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
            ((System.Windows.Forms.Control)this.buttonCommunicationSetupOSK).ForeColor = System.Drawing.Color.Transparent;
            ((System.Windows.Forms.Control)this.buttonCommunicationSetupOSK).Location = new System.Drawing.Point(768, 572);
            ((System.Windows.Forms.Control)this.buttonCommunicationSetupOSK).Name = "buttonCommunicationSetupOSK";
            ((GraphicControls.Controls.Buttons.ButtonBase)this.buttonCommunicationSetupOSK).NormalImage = ((System.Drawing.Image)(resources.GetObject("buttonCommunicationSetupOSK.NormalImage")));
            ((System.Windows.Forms.Control)this.buttonCommunicationSetupOSK).Size = new System.Drawing.Size(36, 32);
            ((GraphicControls.Controls.Buttons.ButtonBase)this.buttonCommunicationSetupOSK).SizeOfFont = 15;
            ((System.Windows.Forms.Control)this.buttonCommunicationSetupOSK).TabIndex = 45;
            ((System.Windows.Forms.Control)this.buttonCommunicationSetupOSK).Tag = "0";
            ((GraphicControls.Controls.Buttons.ButtonBase)this.buttonCommunicationSetupOSK).TextAlignment = System.Drawing.StringAlignment.Center;
            ((GraphicControls.Controls.Buttons.ButtonBase)this.buttonCommunicationSetupOSK).TransparencyEnabled = false;
            ((GraphicControls.Controls.Buttons.ButtonBase)this.buttonCommunicationSetupOSK).TransparentPoint = new System.Drawing.Point(1, 1);
            ((GraphicControls.Controls.Buttons.ButtonBase)this.buttonCommunicationSetupOSK).UseAlphaChannel = false;
            ((System.Windows.Forms.Control)this.buttonCommunicationSetupOSK).Click += new System.EventHandler(this.OnButtonSetupRequestDisplayOSK);
            // 
            // tabPageSetupTextOverlay
            // 
            ((System.Windows.Forms.Panel)(this.tabPageSetupTextOverlay)).BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            ((System.Windows.Forms.Control)(this.tabPageSetupTextOverlay)).Controls.Add(this.buttonTextOverlaySetupHelp);
            ((System.Windows.Forms.Control)(this.tabPageSetupTextOverlay)).Controls.Add(this.panelBottomLineTextOverlaySetup);
            ((System.Windows.Forms.Control)(this.tabPageSetupTextOverlay)).Controls.Add(this.textOverlaySetup);
            ((System.Windows.Forms.Control)(this.tabPageSetupTextOverlay)).Controls.Add(this.buttonTextOverlaySetupReload);
            ((System.Windows.Forms.Control)(this.tabPageSetupTextOverlay)).Controls.Add(this.buttonTextOverlaySetupSave);
            ((System.Windows.Forms.Control)(this.tabPageSetupTextOverlay)).Controls.Add(this.buttonTextOverlaySetupOSK);
            ((System.Windows.Forms.Control)(this.tabPageSetupTextOverlay)).Location = new System.Drawing.Point(6, 76);
            ((System.Windows.Forms.Control)(this.tabPageSetupTextOverlay)).Name = "tabPageSetupTextOverlay";
            this.tabPageSetupTextOverlay.Selected = false;
            ((System.Windows.Forms.Control)(this.tabPageSetupTextOverlay)).Size = new System.Drawing.Size(834, 594);
            ((System.Windows.Forms.Control)(this.tabPageSetupTextOverlay)).TabIndex = 16;
            this.tabPageSetupTextOverlay.Title = "Text Overlay ";
            // 
            // buttonTextOverlaySetupHelp
            // 
            ((GraphicControls.Controls.Buttons.ButtonBase)this.buttonTextOverlaySetupHelp).AllowToggleWhenEnableFalse = false;
            ((System.Windows.Forms.Control)this.buttonTextOverlaySetupHelp).BackColor = System.Drawing.Color.Transparent;
            ((GraphicControls.Controls.Buttons.ButtonBase)this.buttonTextOverlaySetupHelp).DisplayButtonText = "";
            ((GraphicControls.Controls.Buttons.ButtonBase)this.buttonTextOverlaySetupHelp).DisplayTextColor = System.Drawing.Color.WhiteSmoke;
            ((GraphicControls.Controls.Buttons.ButtonBase)this.buttonTextOverlaySetupHelp).DragAndDrop = false;
            ((GraphicControls.Controls.Buttons.ButtonBase)this.buttonTextOverlaySetupHelp).EnableText = false;
            ((System.Windows.Forms.Control)this.buttonTextOverlaySetupHelp).Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
            ((System.Windows.Forms.Control)this.buttonTextOverlaySetupHelp).ForeColor = System.Drawing.Color.Transparent;
            ((System.Windows.Forms.Control)this.buttonTextOverlaySetupHelp).Location = new System.Drawing.Point(720, 572);
            ((System.Windows.Forms.Control)this.buttonTextOverlaySetupHelp).Name = "buttonTextOverlaySetupHelp";
            ((GraphicControls.Controls.Buttons.ButtonBase)this.buttonTextOverlaySetupHelp).NormalImage = ((System.Drawing.Image)(resources.GetObject("buttonTextOverlaySetupHelp.NormalImage")));
            ((System.Windows.Forms.Control)this.buttonTextOverlaySetupHelp).Size = new System.Drawing.Size(36, 32);
            ((GraphicControls.Controls.Buttons.ButtonBase)this.buttonTextOverlaySetupHelp).SizeOfFont = 15;
            ((System.Windows.Forms.Control)this.buttonTextOverlaySetupHelp).TabIndex = 52;
            ((System.Windows.Forms.Control)this.buttonTextOverlaySetupHelp).Tag = "0";
            ((GraphicControls.Controls.Buttons.ButtonBase)this.buttonTextOverlaySetupHelp).TextAlignment = System.Drawing.StringAlignment.Center;
            ((GraphicControls.Controls.Buttons.ButtonBase)this.buttonTextOverlaySetupHelp).TransparencyEnabled = false;
            ((GraphicControls.Controls.Buttons.ButtonBase)this.buttonTextOverlaySetupHelp).TransparentPoint = new System.Drawing.Point(1, 1);
            ((GraphicControls.Controls.Buttons.ButtonBase)this.buttonTextOverlaySetupHelp).UseAlphaChannel = false;
            ((System.Windows.Forms.Control)this.buttonTextOverlaySetupHelp).Click += new System.EventHandler(this.buttonTextOverlaySetupHelp_Click);
            // 
            // panelBottomLineTextOverlaySetup
            // 
            this.panelBottomLineTextOverlaySetup.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panelBottomLineTextOverlaySetup.Location = new System.Drawing.Point(6, 562);
            this.panelBottomLineTextOverlaySetup.Name = "panelBottomLineTextOverlaySetup";
            this.panelBottomLineTextOverlaySetup.Size = new System.Drawing.Size(824, 4);
            this.panelBottomLineTextOverlaySetup.TabIndex = 51;
            // 
            // textOverlaySetup
            // 
            this.textOverlaySetup.CurrentUICulture = new System.Globalization.CultureInfo("");
            this.textOverlaySetup.EnableDataCollector = false;
            ((System.Windows.Forms.Control)this.textOverlaySetup).Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
            this.textOverlaySetup.HasChanged = false;
            this.textOverlaySetup.LastLoadedOrSavedSettings = null;
            ((System.Windows.Forms.Control)this.textOverlaySetup).Location = new System.Drawing.Point(4, 4);
            ((System.Windows.Forms.Control)this.textOverlaySetup).Name = "textOverlaySetup";
            ((System.Windows.Forms.Control)this.textOverlaySetup).Size = new System.Drawing.Size(824, 560);
            ((System.Windows.Forms.Control)this.textOverlaySetup).TabIndex = 37;
            this.textOverlaySetup.OnCommunicationFrameRateChangedHandler += new GraphicControls.Controls.PELBETRO_Specific.Video_Display.CommunicationFrameRateChangedHandler(this.OnCommunicationFrameRateChangedHandler);
            // 
            // buttonTextOverlaySetupReload
            // 
            ((GraphicControls.Controls.Buttons.ButtonBase)this.buttonTextOverlaySetupReload).AllowToggleWhenEnableFalse = false;
            ((System.Windows.Forms.Control)this.buttonTextOverlaySetupReload).BackColor = System.Drawing.Color.Transparent;
            ((GraphicControls.Controls.Buttons.ButtonBase)this.buttonTextOverlaySetupReload).DisplayButtonText = "";
            ((GraphicControls.Controls.Buttons.ButtonBase)this.buttonTextOverlaySetupReload).DisplayTextColor = System.Drawing.Color.WhiteSmoke;
            ((GraphicControls.Controls.Buttons.ButtonBase)this.buttonTextOverlaySetupReload).DragAndDrop = false;
            ((GraphicControls.Controls.Buttons.ButtonBase)this.buttonTextOverlaySetupReload).EnableText = false;
            ((System.Windows.Forms.Control)this.buttonTextOverlaySetupReload).Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
            ((System.Windows.Forms.Control)this.buttonTextOverlaySetupReload).ForeColor = System.Drawing.Color.Transparent;
            ((System.Windows.Forms.Control)this.buttonTextOverlaySetupReload).Location = new System.Drawing.Point(624, 572);
            ((System.Windows.Forms.Control)this.buttonTextOverlaySetupReload).Name = "buttonTextOverlaySetupReload";
            ((GraphicControls.Controls.Buttons.ButtonBase)this.buttonTextOverlaySetupReload).NormalImage = ((System.Drawing.Image)(resources.GetObject("buttonTextOverlaySetupReload.NormalImage")));
            ((System.Windows.Forms.Control)this.buttonTextOverlaySetupReload).Size = new System.Drawing.Size(39, 39);
            ((GraphicControls.Controls.Buttons.ButtonBase)this.buttonTextOverlaySetupReload).SizeOfFont = 15;
            ((System.Windows.Forms.Control)this.buttonTextOverlaySetupReload).TabIndex = 36;
            ((System.Windows.Forms.Control)this.buttonTextOverlaySetupReload).Tag = "0";
            ((GraphicControls.Controls.Buttons.ButtonBase)this.buttonTextOverlaySetupReload).TextAlignment = System.Drawing.StringAlignment.Center;
            ((GraphicControls.Controls.Buttons.ButtonBase)this.buttonTextOverlaySetupReload).TransparencyEnabled = false;
            ((GraphicControls.Controls.Buttons.ButtonBase)this.buttonTextOverlaySetupReload).TransparentPoint = new System.Drawing.Point(1, 1);
            ((GraphicControls.Controls.Buttons.ButtonBase)this.buttonTextOverlaySetupReload).UseAlphaChannel = false;
            ((System.Windows.Forms.Control)this.buttonTextOverlaySetupReload).Visible = false;
            ((System.Windows.Forms.Control)this.buttonTextOverlaySetupReload).Click += new System.EventHandler(this.buttonTextOverlaySetupReload_Click);
            // 
            // buttonTextOverlaySetupSave
            // 
            ((GraphicControls.Controls.Buttons.ButtonBase)this.buttonTextOverlaySetupSave).AllowToggleWhenEnableFalse = false;
            ((System.Windows.Forms.Control)this.buttonTextOverlaySetupSave).BackColor = System.Drawing.Color.Transparent;
            ((GraphicControls.Controls.Buttons.ButtonBase)this.buttonTextOverlaySetupSave).DisplayButtonText = "";
            ((GraphicControls.Controls.Buttons.ButtonBase)this.buttonTextOverlaySetupSave).DisplayTextColor = System.Drawing.Color.WhiteSmoke;
            ((GraphicControls.Controls.Buttons.ButtonBase)this.buttonTextOverlaySetupSave).DragAndDrop = false;
            ((GraphicControls.Controls.Buttons.ButtonBase)this.buttonTextOverlaySetupSave).EnableText = false;
            ((System.Windows.Forms.Control)this.buttonTextOverlaySetupSave).Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
            ((System.Windows.Forms.Control)this.buttonTextOverlaySetupSave).ForeColor = System.Drawing.Color.Transparent;
            ((System.Windows.Forms.Control)this.buttonTextOverlaySetupSave).Location = new System.Drawing.Point(672, 572);
            ((System.Windows.Forms.Control)this.buttonTextOverlaySetupSave).Name = "buttonTextOverlaySetupSave";
            ((GraphicControls.Controls.Buttons.ButtonBase)this.buttonTextOverlaySetupSave).NormalImage = ((System.Drawing.Image)(resources.GetObject("buttonTextOverlaySetupSave.NormalImage")));
            ((System.Windows.Forms.Control)this.buttonTextOverlaySetupSave).Size = new System.Drawing.Size(36, 32);
            ((GraphicControls.Controls.Buttons.ButtonBase)this.buttonTextOverlaySetupSave).SizeOfFont = 15;
            ((System.Windows.Forms.Control)this.buttonTextOverlaySetupSave).TabIndex = 35;
            ((System.Windows.Forms.Control)this.buttonTextOverlaySetupSave).Tag = "0";
            ((GraphicControls.Controls.Buttons.ButtonBase)this.buttonTextOverlaySetupSave).TextAlignment = System.Drawing.StringAlignment.Center;
            ((GraphicControls.Controls.Buttons.ButtonBase)this.buttonTextOverlaySetupSave).TransparencyEnabled = false;
            ((GraphicControls.Controls.Buttons.ButtonBase)this.buttonTextOverlaySetupSave).TransparentPoint = new System.Drawing.Point(1, 1);
            ((GraphicControls.Controls.Buttons.ButtonBase)this.buttonTextOverlaySetupSave).UseAlphaChannel = false;
            ((System.Windows.Forms.Control)this.buttonTextOverlaySetupSave).Click += new System.EventHandler(this.buttonTextOverlaySetupSave_Click);
            // 
            // buttonTextOverlaySetupOSK
            // 
            ((GraphicControls.Controls.Buttons.ButtonBase)this.buttonTextOverlaySetupOSK).AllowToggleWhenEnableFalse = false;
            ((System.Windows.Forms.Control)this.buttonTextOverlaySetupOSK).BackColor = System.Drawing.Color.Transparent;
            ((GraphicControls.Controls.Buttons.ButtonBase)this.buttonTextOverlaySetupOSK).DisplayButtonText = "";
            ((GraphicControls.Controls.Buttons.ButtonBase)this.buttonTextOverlaySetupOSK).DisplayTextColor = System.Drawing.Color.WhiteSmoke;
            ((GraphicControls.Controls.Buttons.ButtonBase)this.buttonTextOverlaySetupOSK).DragAndDrop = false;
            ((GraphicControls.Controls.Buttons.ButtonBase)this.buttonTextOverlaySetupOSK).EnableText = false;
            ((System.Windows.Forms.Control)this.buttonTextOverlaySetupOSK).Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
            ((System.Windows.Forms.Control)this.buttonTextOverlaySetupOSK).ForeColor = System.Drawing.Color.Transparent;
            ((System.Windows.Forms.Control)this.buttonTextOverlaySetupOSK).Location = new System.Drawing.Point(768, 572);
            ((System.Windows.Forms.Control)this.buttonTextOverlaySetupOSK).Name = "buttonTextOverlaySetupOSK";
            ((GraphicControls.Controls.Buttons.ButtonBase)this.buttonTextOverlaySetupOSK).NormalImage = ((System.Drawing.Image)(resources.GetObject("buttonTextOverlaySetupOSK.NormalImage")));
            ((System.Windows.Forms.Control)this.buttonTextOverlaySetupOSK).Size = new System.Drawing.Size(36, 32);
            ((GraphicControls.Controls.Buttons.ButtonBase)this.buttonTextOverlaySetupOSK).SizeOfFont = 15;
            ((System.Windows.Forms.Control)this.buttonTextOverlaySetupOSK).TabIndex = 41;
            ((System.Windows.Forms.Control)this.buttonTextOverlaySetupOSK).Tag = "0";
            ((GraphicControls.Controls.Buttons.ButtonBase)this.buttonTextOverlaySetupOSK).TextAlignment = System.Drawing.StringAlignment.Center;
            ((GraphicControls.Controls.Buttons.ButtonBase)this.buttonTextOverlaySetupOSK).TransparencyEnabled = false;
            ((GraphicControls.Controls.Buttons.ButtonBase)this.buttonTextOverlaySetupOSK).TransparentPoint = new System.Drawing.Point(1, 1);
            ((GraphicControls.Controls.Buttons.ButtonBase)this.buttonTextOverlaySetupOSK).UseAlphaChannel = false;
            ((System.Windows.Forms.Control)this.buttonTextOverlaySetupOSK).Click += new System.EventHandler(this.OnButtonSetupRequestDisplayOSK);
            // 
            // tabPageSetupEMail
            // 
            ((System.Windows.Forms.Panel)(this.tabPageSetupEMail)).BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            ((System.Windows.Forms.Control)(this.tabPageSetupEMail)).Controls.Add(this.buttonEmailSetupHelp);
            ((System.Windows.Forms.Control)(this.tabPageSetupEMail)).Controls.Add(this.panelBottomLineEmailSetup);
            ((System.Windows.Forms.Control)(this.tabPageSetupEMail)).Controls.Add(this.buttonEmailSetupReload);
            ((System.Windows.Forms.Control)(this.tabPageSetupEMail)).Controls.Add(this.buttonEMailSetupSave);
            ((System.Windows.Forms.Control)(this.tabPageSetupEMail)).Controls.Add(this.eMailSetup);
            ((System.Windows.Forms.Control)(this.tabPageSetupEMail)).Controls.Add(this.buttonEMailSetupOSK);
            ((System.Windows.Forms.Control)(this.tabPageSetupEMail)).Location = new System.Drawing.Point(6, 76);
            ((System.Windows.Forms.Control)(this.tabPageSetupEMail)).Name = "tabPageSetupEMail";
            this.tabPageSetupEMail.Selected = false;
            ((System.Windows.Forms.Control)(this.tabPageSetupEMail)).Size = new System.Drawing.Size(834, 594);
            ((System.Windows.Forms.Control)(this.tabPageSetupEMail)).TabIndex = 12;
            this.tabPageSetupEMail.Title = "E-Mail ";
            // 
            // buttonEmailSetupHelp
            // 
            ((GraphicControls.Controls.Buttons.ButtonBase)this.buttonEmailSetupHelp).AllowToggleWhenEnableFalse = false;
            ((System.Windows.Forms.Control)this.buttonEmailSetupHelp).BackColor = System.Drawing.Color.Transparent;
            ((GraphicControls.Controls.Buttons.ButtonBase)this.buttonEmailSetupHelp).DisplayButtonText = "";
            ((GraphicControls.Controls.Buttons.ButtonBase)this.buttonEmailSetupHelp).DisplayTextColor = System.Drawing.Color.WhiteSmoke;
            ((GraphicControls.Controls.Buttons.ButtonBase)this.buttonEmailSetupHelp).DragAndDrop = false;
            ((GraphicControls.Controls.Buttons.ButtonBase)this.buttonEmailSetupHelp).EnableText = false;
            ((System.Windows.Forms.Control)this.buttonEmailSetupHelp).Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
            ((System.Windows.Forms.Control)this.buttonEmailSetupHelp).ForeColor = System.Drawing.Color.Transparent;
            ((System.Windows.Forms.Control)this.buttonEmailSetupHelp).Location = new System.Drawing.Point(720, 572);
            ((System.Windows.Forms.Control)this.buttonEmailSetupHelp).Name = "buttonEmailSetupHelp";
            ((GraphicControls.Controls.Buttons.ButtonBase)this.buttonEmailSetupHelp).NormalImage = ((System.Drawing.Image)(resources.GetObject("buttonEmailSetupHelp.NormalImage")));
            ((System.Windows.Forms.Control)this.buttonEmailSetupHelp).Size = new System.Drawing.Size(36, 32);
            ((GraphicControls.Controls.Buttons.ButtonBase)this.buttonEmailSetupHelp).SizeOfFont = 15;
            ((System.Windows.Forms.Control)this.buttonEmailSetupHelp).TabIndex = 53;
            ((System.Windows.Forms.Control)this.buttonEmailSetupHelp).Tag = "0";
            ((GraphicControls.Controls.Buttons.ButtonBase)this.buttonEmailSetupHelp).TextAlignment = System.Drawing.StringAlignment.Center;
            ((GraphicControls.Controls.Buttons.ButtonBase)this.buttonEmailSetupHelp).TransparencyEnabled = false;
            ((GraphicControls.Controls.Buttons.ButtonBase)this.buttonEmailSetupHelp).TransparentPoint = new System.Drawing.Point(1, 1);
            ((GraphicControls.Controls.Buttons.ButtonBase)this.buttonEmailSetupHelp).UseAlphaChannel = false;
            ((System.Windows.Forms.Control)this.buttonEmailSetupHelp).Click += new System.EventHandler(this.buttonEmailSetupHelp_Click);
            // 
            // panelBottomLineEmailSetup
            // 
            this.panelBottomLineEmailSetup.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panelBottomLineEmailSetup.Location = new System.Drawing.Point(6, 562);
            this.panelBottomLineEmailSetup.Name = "panelBottomLineEmailSetup";
            this.panelBottomLineEmailSetup.Size = new System.Drawing.Size(824, 4);
            this.panelBottomLineEmailSetup.TabIndex = 52;
            // 
            // buttonEmailSetupReload
            // 
            ((GraphicControls.Controls.Buttons.ButtonBase)this.buttonEmailSetupReload).AllowToggleWhenEnableFalse = false;
            ((System.Windows.Forms.Control)this.buttonEmailSetupReload).BackColor = System.Drawing.Color.Transparent;
            ((GraphicControls.Controls.Buttons.ButtonBase)this.buttonEmailSetupReload).DisplayButtonText = "";
            ((GraphicControls.Controls.Buttons.ButtonBase)this.buttonEmailSetupReload).DisplayTextColor = System.Drawing.Color.WhiteSmoke;
            ((GraphicControls.Controls.Buttons.ButtonBase)this.buttonEmailSetupReload).DragAndDrop = false;
            ((GraphicControls.Controls.Buttons.ButtonBase)this.buttonEmailSetupReload).EnableText = false;
            ((System.Windows.Forms.Control)this.buttonEmailSetupReload).Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
            ((System.Windows.Forms.Control)this.buttonEmailSetupReload).ForeColor = System.Drawing.Color.Transparent;
            ((System.Windows.Forms.Control)this.buttonEmailSetupReload).Location = new System.Drawing.Point(624, 572);
            ((System.Windows.Forms.Control)this.buttonEmailSetupReload).Name = "buttonEmailSetupReload";
            ((GraphicControls.Controls.Buttons.ButtonBase)this.buttonEmailSetupReload).NormalImage = ((System.Drawing.Image)(resources.GetObject("buttonEmailSetupReload.NormalImage")));
            ((System.Windows.Forms.Control)this.buttonEmailSetupReload).Size = new System.Drawing.Size(39, 39);
            ((GraphicControls.Controls.Buttons.ButtonBase)this.buttonEmailSetupReload).SizeOfFont = 15;
            ((System.Windows.Forms.Control)this.buttonEmailSetupReload).TabIndex = 38;
            ((System.Windows.Forms.Control)this.buttonEmailSetupReload).Tag = "0";
            ((GraphicControls.Controls.Buttons.ButtonBase)this.buttonEmailSetupReload).TextAlignment = System.Drawing.StringAlignment.Center;
            ((GraphicControls.Controls.Buttons.ButtonBase)this.buttonEmailSetupReload).TransparencyEnabled = false;
            ((GraphicControls.Controls.Buttons.ButtonBase)this.buttonEmailSetupReload).TransparentPoint = new System.Drawing.Point(1, 1);
            ((GraphicControls.Controls.Buttons.ButtonBase)this.buttonEmailSetupReload).UseAlphaChannel = false;
            ((System.Windows.Forms.Control)this.buttonEmailSetupReload).Visible = false;
            ((System.Windows.Forms.Control)this.buttonEmailSetupReload).Click += new System.EventHandler(this.buttonEmailSetupReload_Click);
            // 
            // buttonEMailSetupSave
            // 
            ((GraphicControls.Controls.Buttons.ButtonBase)this.buttonEMailSetupSave).AllowToggleWhenEnableFalse = false;
            ((System.Windows.Forms.Control)this.buttonEMailSetupSave).BackColor = System.Drawing.Color.Transparent;
            ((GraphicControls.Controls.Buttons.ButtonBase)this.buttonEMailSetupSave).DisplayButtonText = "";
            ((GraphicControls.Controls.Buttons.ButtonBase)this.buttonEMailSetupSave).DisplayTextColor = System.Drawing.Color.WhiteSmoke;
            ((GraphicControls.Controls.Buttons.ButtonBase)this.buttonEMailSetupSave).DragAndDrop = false;
            ((GraphicControls.Controls.Buttons.ButtonBase)this.buttonEMailSetupSave).EnableText = false;
            ((System.Windows.Forms.Control)this.buttonEMailSetupSave).Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
            ((System.Windows.Forms.Control)this.buttonEMailSetupSave).ForeColor = System.Drawing.Color.Transparent;
            ((System.Windows.Forms.Control)this.buttonEMailSetupSave).Location = new System.Drawing.Point(672, 572);
            ((System.Windows.Forms.Control)this.buttonEMailSetupSave).Name = "buttonEMailSetupSave";
            ((GraphicControls.Controls.Buttons.ButtonBase)this.buttonEMailSetupSave).NormalImage = ((System.Drawing.Image)(resources.GetObject("buttonEMailSetupSave.NormalImage")));
            ((System.Windows.Forms.Control)this.buttonEMailSetupSave).Size = new System.Drawing.Size(36, 32);
            ((GraphicControls.Controls.Buttons.ButtonBase)this.buttonEMailSetupSave).SizeOfFont = 15;
            ((System.Windows.Forms.Control)this.buttonEMailSetupSave).TabIndex = 37;
            ((System.Windows.Forms.Control)this.buttonEMailSetupSave).Tag = "0";
            ((GraphicControls.Controls.Buttons.ButtonBase)this.buttonEMailSetupSave).TextAlignment = System.Drawing.StringAlignment.Center;
            ((GraphicControls.Controls.Buttons.ButtonBase)this.buttonEMailSetupSave).TransparencyEnabled = false;
            ((GraphicControls.Controls.Buttons.ButtonBase)this.buttonEMailSetupSave).TransparentPoint = new System.Drawing.Point(1, 1);
            ((GraphicControls.Controls.Buttons.ButtonBase)this.buttonEMailSetupSave).UseAlphaChannel = false;
            ((System.Windows.Forms.Control)this.buttonEMailSetupSave).Click += new System.EventHandler(this.buttonEMailSetupSave_Click);
            // 
            // eMailSetup
            // 
            this.eMailSetup.AllSensors = false;
            this.eMailSetup.ChannelImage = 0;
            this.eMailSetup.CurrentUICulture = new System.Globalization.CultureInfo("");
            this.eMailSetup.EmailTitle = "";
            this.eMailSetup.EnableEmail = false;
            ((System.Windows.Forms.Control)this.eMailSetup).Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
            ((System.Windows.Forms.Control)this.eMailSetup).ForeColor = System.Drawing.SystemColors.ControlText;
            this.eMailSetup.HasChanged = false;
            this.eMailSetup.IP = "mail.example";
            this.eMailSetup.LastLoadedOrSavedSettings = null;
            ((System.Windows.Forms.Control)this.eMailSetup).Location = new System.Drawing.Point(4, 4);
            this.eMailSetup.LoginMethod = "None";
            ((System.Windows.Forms.Control)this.eMailSetup).Name = "eMailSetup";
            this.eMailSetup.Password = "";
            this.eMailSetup.Port = 25;
            this.eMailSetup.SendEmailEvery = 1;
            this.eMailSetup.SendFromEmail = "";
            this.eMailSetup.SendFromName = "";
            this.eMailSetup.SendToEmailAddress = "";
            this.eMailSetup.SendToEmailTransDelay = 10;
            this.eMailSetup.SendToThreshold = 100;
            this.eMailSetup.ServerStatusSendEmail = false;
            ((System.Windows.Forms.Control)this.eMailSetup).Size = new System.Drawing.Size(824, 560);
            ((System.Windows.Forms.Control)this.eMailSetup).TabIndex = 0;
            this.eMailSetup.UserName = "";
            this.eMailSetup.VideoLoss = false;
            // 
            // buttonEMailSetupOSK
            // 
            ((GraphicControls.Controls.Buttons.ButtonBase)this.buttonEMailSetupOSK).AllowToggleWhenEnableFalse = false;
            ((System.Windows.Forms.Control)this.buttonEMailSetupOSK).BackColor = System.Drawing.Color.Transparent;
            ((GraphicControls.Controls.Buttons.ButtonBase)this.buttonEMailSetupOSK).DisplayButtonText = "";
            ((GraphicControls.Controls.Buttons.ButtonBase)this.buttonEMailSetupOSK).DisplayTextColor = System.Drawing.Color.WhiteSmoke;
            ((GraphicControls.Controls.Buttons.ButtonBase)this.buttonEMailSetupOSK).DragAndDrop = false;
            ((GraphicControls.Controls.Buttons.ButtonBase)this.buttonEMailSetupOSK).EnableText = false;
            ((System.Windows.Forms.Control)this.buttonEMailSetupOSK).Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
            ((System.Windows.Forms.Control)this.buttonEMailSetupOSK).ForeColor = System.Drawing.Color.Transparent;
            ((System.Windows.Forms.Control)this.buttonEMailSetupOSK).Location = new System.Drawing.Point(768, 572);
            ((System.Windows.Forms.Control)this.buttonEMailSetupOSK).Name = "buttonEMailSetupOSK";
            ((GraphicControls.Controls.Buttons.ButtonBase)this.buttonEMailSetupOSK).NormalImage = ((System.Drawing.Image)(resources.GetObject("buttonEMailSetupOSK.NormalImage")));
            ((System.Windows.Forms.Control)this.buttonEMailSetupOSK).Size = new System.Drawing.Size(36, 32);
            ((GraphicControls.Controls.Buttons.ButtonBase)this.buttonEMailSetupOSK).SizeOfFont = 15;
            ((System.Windows.Forms.Control)this.buttonEMailSetupOSK).TabIndex = 40;
            ((System.Windows.Forms.Control)this.buttonEMailSetupOSK).Tag = "0";
            ((GraphicControls.Controls.Buttons.ButtonBase)this.buttonEMailSetupOSK).TextAlignment = System.Drawing.StringAlignment.Center;
            ((GraphicControls.Controls.Buttons.ButtonBase)this.buttonEMailSetupOSK).TransparencyEnabled = false;
            ((GraphicControls.Controls.Buttons.ButtonBase)this.buttonEMailSetupOSK).TransparentPoint = new System.Drawing.Point(1, 1);
            ((GraphicControls.Controls.Buttons.ButtonBase)this.buttonEMailSetupOSK).UseAlphaChannel = false;
            ((System.Windows.Forms.Control)this.buttonEMailSetupOSK).Click += new System.EventHandler(this.OnButtonSetupRequestDisplayOSK);
            // 
            // tabPageSetupIntelliZone
            // 
            ((System.Windows.Forms.Panel)(this.tabPageSetupIntelliZone)).BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            ((System.Windows.Forms.Control)(this.tabPageSetupIntelliZone)).Controls.Add(this.buttonIntelliZoneSetupHelp);
            ((System.Windows.Forms.Control)(this.tabPageSetupIntelliZone)).Controls.Add(this.buttonIntelliZoneSetupReload);
            ((System.Windows.Forms.Control)(this.tabPageSetupIntelliZone)).Controls.Add(this.buttonIntelliZoneSetupSave);
            ((System.Windows.Forms.Control)(this.tabPageSetupIntelliZone)).Controls.Add(this.intelliZoneSetup);
            ((System.Windows.Forms.Control)(this.tabPageSetupIntelliZone)).Controls.Add(this.buttonIntelliZoneSetupOSK);
            ((System.Windows.Forms.Control)(this.tabPageSetupIntelliZone)).Controls.Add(this.panelBottomLineIZ);
            ((System.Windows.Forms.Control)(this.tabPageSetupIntelliZone)).Location = new System.Drawing.Point(6, 76);
            ((System.Windows.Forms.Control)(this.tabPageSetupIntelliZone)).Name = "tabPageSetupIntelliZone";
            this.tabPageSetupIntelliZone.Selected = false;
            ((System.Windows.Forms.Control)(this.tabPageSetupIntelliZone)).Size = new System.Drawing.Size(834, 594);
            ((System.Windows.Forms.Control)(this.tabPageSetupIntelliZone)).TabIndex = 20;
            this.tabPageSetupIntelliZone.Title = "IntelliZone ";
            // 
            // buttonIntelliZoneSetupHelp
            // 
            ((GraphicControls.Controls.Buttons.ButtonBase)this.buttonIntelliZoneSetupHelp).AllowToggleWhenEnableFalse = false;
            ((System.Windows.Forms.Control)this.buttonIntelliZoneSetupHelp).BackColor = System.Drawing.Color.Transparent;
            ((GraphicControls.Controls.Buttons.ButtonBase)this.buttonIntelliZoneSetupHelp).DisplayButtonText = "";
            ((GraphicControls.Controls.Buttons.ButtonBase)this.buttonIntelliZoneSetupHelp).DisplayTextColor = System.Drawing.Color.WhiteSmoke;
            ((GraphicControls.Controls.Buttons.ButtonBase)this.buttonIntelliZoneSetupHelp).DragAndDrop = false;
            ((GraphicControls.Controls.Buttons.ButtonBase)this.buttonIntelliZoneSetupHelp).EnableText = false;
            ((System.Windows.Forms.Control)this.buttonIntelliZoneSetupHelp).Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
            ((System.Windows.Forms.Control)this.buttonIntelliZoneSetupHelp).ForeColor = System.Drawing.Color.Transparent;
            ((System.Windows.Forms.Control)this.buttonIntelliZoneSetupHelp).Location = new System.Drawing.Point(720, 572);
            ((System.Windows.Forms.Control)this.buttonIntelliZoneSetupHelp).Name = "buttonIntelliZoneSetupHelp";
            ((GraphicControls.Controls.Buttons.ButtonBase)this.buttonIntelliZoneSetupHelp).NormalImage = ((System.Drawing.Image)(resources.GetObject("buttonIntelliZoneSetupHelp.NormalImage")));
            ((System.Windows.Forms.Control)this.buttonIntelliZoneSetupHelp).Size = new System.Drawing.Size(36, 32);
            ((GraphicControls.Controls.Buttons.ButtonBase)this.buttonIntelliZoneSetupHelp).SizeOfFont = 15;
            ((System.Windows.Forms.Control)this.buttonIntelliZoneSetupHelp).TabIndex = 53;
            ((System.Windows.Forms.Control)this.buttonIntelliZoneSetupHelp).Tag = "0";
            ((GraphicControls.Controls.Buttons.ButtonBase)this.buttonIntelliZoneSetupHelp).TextAlignment = System.Drawing.StringAlignment.Center;
            ((GraphicControls.Controls.Buttons.ButtonBase)this.buttonIntelliZoneSetupHelp).TransparencyEnabled = false;
            ((GraphicControls.Controls.Buttons.ButtonBase)this.buttonIntelliZoneSetupHelp).TransparentPoint = new System.Drawing.Point(1, 1);
            ((GraphicControls.Controls.Buttons.ButtonBase)this.buttonIntelliZoneSetupHelp).UseAlphaChannel = false;
            ((System.Windows.Forms.Control)this.buttonIntelliZoneSetupHelp).Click += new System.EventHandler(this.buttonIntelliZoneSetupHelp_Click);
            // 
            // buttonIntelliZoneSetupReload
            // 
            ((GraphicControls.Controls.Buttons.ButtonBase)this.buttonIntelliZoneSetupReload).AllowToggleWhenEnableFalse = false;
            ((System.Windows.Forms.Control)this.buttonIntelliZoneSetupReload).BackColor = System.Drawing.Color.Transparent;
            ((GraphicControls.Controls.Buttons.ButtonBase)this.buttonIntelliZoneSetupReload).DisplayButtonText = "";
            ((GraphicControls.Controls.Buttons.ButtonBase)this.buttonIntelliZoneSetupReload).DisplayTextColor = System.Drawing.Color.WhiteSmoke;
            ((GraphicControls.Controls.Buttons.ButtonBase)this.buttonIntelliZoneSetupReload).DragAndDrop = false;
            ((GraphicControls.Controls.Buttons.ButtonBase)this.buttonIntelliZoneSetupReload).EnableText = false;
            ((System.Windows.Forms.Control)this.buttonIntelliZoneSetupReload).Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
            ((System.Windows.Forms.Control)this.buttonIntelliZoneSetupReload).ForeColor = System.Drawing.Color.Transparent;
            ((System.Windows.Forms.Control)this.buttonIntelliZoneSetupReload).Location = new System.Drawing.Point(624, 572);
            ((System.Windows.Forms.Control)this.buttonIntelliZoneSetupReload).Name = "buttonIntelliZoneSetupReload";
            ((GraphicControls.Controls.Buttons.ButtonBase)this.buttonIntelliZoneSetupReload).NormalImage = ((System.Drawing.Image)(resources.GetObject("buttonIntelliZoneSetupReload.NormalImage")));
            ((System.Windows.Forms.Control)this.buttonIntelliZoneSetupReload).Size = new System.Drawing.Size(39, 40);
            ((GraphicControls.Controls.Buttons.ButtonBase)this.buttonIntelliZoneSetupReload).SizeOfFont = 15;
            ((System.Windows.Forms.Control)this.buttonIntelliZoneSetupReload).TabIndex = 40;
            ((System.Windows.Forms.Control)this.buttonIntelliZoneSetupReload).Tag = "0";
            ((GraphicControls.Controls.Buttons.ButtonBase)this.buttonIntelliZoneSetupReload).TextAlignment = System.Drawing.StringAlignment.Center;
            ((GraphicControls.Controls.Buttons.ButtonBase)this.buttonIntelliZoneSetupReload).TransparencyEnabled = false;
            ((GraphicControls.Controls.Buttons.ButtonBase)this.buttonIntelliZoneSetupReload).TransparentPoint = new System.Drawing.Point(1, 1);
            ((GraphicControls.Controls.Buttons.ButtonBase)this.buttonIntelliZoneSetupReload).UseAlphaChannel = false;
            ((System.Windows.Forms.Control)this.buttonIntelliZoneSetupReload).Visible = false;
            ((System.Windows.Forms.Control)this.buttonIntelliZoneSetupReload).Click += new System.EventHandler(this.buttonIntelliZoneSetupReload_Click);
            // 
            // buttonIntelliZoneSetupSave
            // 
            ((GraphicControls.Controls.Buttons.ButtonBase)this.buttonIntelliZoneSetupSave).AllowToggleWhenEnableFalse = false;
            ((System.Windows.Forms.Control)this.buttonIntelliZoneSetupSave).BackColor = System.Drawing.Color.Transparent;
            ((GraphicControls.Controls.Buttons.ButtonBase)this.buttonIntelliZoneSetupSave).DisplayButtonText = "";
            ((GraphicControls.Controls.Buttons.ButtonBase)this.buttonIntelliZoneSetupSave).DisplayTextColor = System.Drawing.Color.WhiteSmoke;
            ((GraphicControls.Controls.Buttons.ButtonBase)this.buttonIntelliZoneSetupSave).DragAndDrop = false;
            ((GraphicControls.Controls.Buttons.ButtonBase)this.buttonIntelliZoneSetupSave).EnableText = false;
            ((System.Windows.Forms.Control)this.buttonIntelliZoneSetupSave).Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
            ((System.Windows.Forms.Control)this.buttonIntelliZoneSetupSave).ForeColor = System.Drawing.Color.Transparent;
            ((System.Windows.Forms.Control)this.buttonIntelliZoneSetupSave).Location = new System.Drawing.Point(672, 572);
            ((System.Windows.Forms.Control)this.buttonIntelliZoneSetupSave).Name = "buttonIntelliZoneSetupSave";
            ((GraphicControls.Controls.Buttons.ButtonBase)this.buttonIntelliZoneSetupSave).NormalImage = ((System.Drawing.Image)(resources.GetObject("buttonIntelliZoneSetupSave.NormalImage")));
            ((System.Windows.Forms.Control)this.buttonIntelliZoneSetupSave).Size = new System.Drawing.Size(36, 32);
            ((GraphicControls.Controls.Buttons.ButtonBase)this.buttonIntelliZoneSetupSave).SizeOfFont = 15;
            ((System.Windows.Forms.Control)this.buttonIntelliZoneSetupSave).TabIndex = 39;
            ((System.Windows.Forms.Control)this.buttonIntelliZoneSetupSave).Tag = "0";
            ((GraphicControls.Controls.Buttons.ButtonBase)this.buttonIntelliZoneSetupSave).TextAlignment = System.Drawing.StringAlignment.Center;
            ((GraphicControls.Controls.Buttons.ButtonBase)this.buttonIntelliZoneSetupSave).TransparencyEnabled = false;
            ((GraphicControls.Controls.Buttons.ButtonBase)this.buttonIntelliZoneSetupSave).TransparentPoint = new System.Drawing.Point(1, 1);
            ((GraphicControls.Controls.Buttons.ButtonBase)this.buttonIntelliZoneSetupSave).UseAlphaChannel = false;
            ((System.Windows.Forms.Control)this.buttonIntelliZoneSetupSave).Click += new System.EventHandler(this.buttonIntelliZoneSetupSave_Click);
            // 
            // intelliZoneSetup
            // 
            this.intelliZoneSetup.CurrentUICulture = new System.Globalization.CultureInfo("");
            ((System.Windows.Forms.Control)this.intelliZoneSetup).ForeColor = System.Drawing.SystemColors.ControlText;
            this.intelliZoneSetup.HasChanged = false;
            this.intelliZoneSetup.LastLoadedOrSavedSettings = null;
            ((System.Windows.Forms.Control)this.intelliZoneSetup).Location = new System.Drawing.Point(4, 4);
            ((System.Windows.Forms.Control)this.intelliZoneSetup).Name = "intelliZoneSetup";
            ((System.Windows.Forms.Control)this.intelliZoneSetup).Size = new System.Drawing.Size(824, 540);
            ((System.Windows.Forms.Control)this.intelliZoneSetup).TabIndex = 0;
            this.intelliZoneSetup.OnCommunicationFrameRateChangedHandler += new GraphicControls.Controls.PELBETRO_Specific.Video_Display.CommunicationFrameRateChangedHandler(this.OnCommunicationFrameRateChangedHandler);
            // 
            // buttonIntelliZoneSetupOSK
            // 
            ((GraphicControls.Controls.Buttons.ButtonBase)this.buttonIntelliZoneSetupOSK).AllowToggleWhenEnableFalse = false;
            ((System.Windows.Forms.Control)this.buttonIntelliZoneSetupOSK).BackColor = System.Drawing.Color.Transparent;
            ((GraphicControls.Controls.Buttons.ButtonBase)this.buttonIntelliZoneSetupOSK).DisplayButtonText = "";
            ((GraphicControls.Controls.Buttons.ButtonBase)this.buttonIntelliZoneSetupOSK).DisplayTextColor = System.Drawing.Color.WhiteSmoke;
            ((GraphicControls.Controls.Buttons.ButtonBase)this.buttonIntelliZoneSetupOSK).DragAndDrop = false;
            ((GraphicControls.Controls.Buttons.ButtonBase)this.buttonIntelliZoneSetupOSK).EnableText = false;
            ((System.Windows.Forms.Control)this.buttonIntelliZoneSetupOSK).Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
            ((System.Windows.Forms.Control)this.buttonIntelliZoneSetupOSK).ForeColor = System.Drawing.Color.Transparent;
            ((System.Windows.Forms.Control)this.buttonIntelliZoneSetupOSK).Location = new System.Drawing.Point(768, 572);
            ((System.Windows.Forms.Control)this.buttonIntelliZoneSetupOSK).Name = "buttonIntelliZoneSetupOSK";
            ((GraphicControls.Controls.Buttons.ButtonBase)this.buttonIntelliZoneSetupOSK).NormalImage = ((System.Drawing.Image)(resources.GetObject("buttonIntelliZoneSetupOSK.NormalImage")));
            ((System.Windows.Forms.Control)this.buttonIntelliZoneSetupOSK).Size = new System.Drawing.Size(36, 32);
            ((GraphicControls.Controls.Buttons.ButtonBase)this.buttonIntelliZoneSetupOSK).SizeOfFont = 15;
            ((System.Windows.Forms.Control)this.buttonIntelliZoneSetupOSK).TabIndex = 40;
            ((System.Windows.Forms.Control)this.buttonIntelliZoneSetupOSK).Tag = "0";
            ((GraphicControls.Controls.Buttons.ButtonBase)this.buttonIntelliZoneSetupOSK).TextAlignment = System.Drawing.StringAlignment.Center;
            ((GraphicControls.Controls.Buttons.ButtonBase)this.buttonIntelliZoneSetupOSK).TransparencyEnabled = false;
            ((GraphicControls.Controls.Buttons.ButtonBase)this.buttonIntelliZoneSetupOSK).TransparentPoint = new System.Drawing.Point(1, 1);
            ((GraphicControls.Controls.Buttons.ButtonBase)this.buttonIntelliZoneSetupOSK).UseAlphaChannel = false;
        }
    }
}
