#region Using Directives

using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Resources;
using System.Windows.Forms;

using GraphicControls;
using GraphicControls.Controls;
using GraphicControls.Controls.Buttons;
using GraphicControls.Controls.PELBETRO_Specific.Main_Form;
using GraphicControls.Controls.PELBETRO_Specific.Video_Display;
using GraphicControls.Controls.PELBETRO_Specific.Globalization_Interface;

using CPPWrapper;

#endregion

namespace ClientInterface
{
    // This partial class contains the (long) InitializeComponent method
    public partial class MainForm :
        // Base class of this form
        GraphicControls.Controls.PELBETRO_Specific.Main_Form.MainForm,
        // Interface allowing the child form to call the globalizing method from this form
        GlobalizationInterface
    {

        //
        // [ -- METHODS -- ]
        //

        #region Private methods - INITIALIZATION

        // 
        // 4th method part to initialize new form components.
        // 

        private void InitializeComponentPart4()
        {
            ResourceManager resources = new ResourceManager(typeof(MainForm));
            // 
            // buttonHardwareSetupReload
            // 
            this.buttonHardwareSetupReload.Name = "buttonHardwareSetupReload";
            this.buttonHardwareSetupReload.NormalImage = (global::System.Drawing.Image)(resources.GetObject("buttonHardwareSetupReload.NormalImage"));
            this.buttonHardwareSetupReload.Size = new System.Drawing.Size(39, 39);
            this.buttonHardwareSetupReload.SizeOfFont = 15;
            this.buttonHardwareSetupReload.TabIndex = 34;
            this.buttonHardwareSetupReload.Tag = "0";
            this.buttonHardwareSetupReload.TextAlignment = System.Drawing.StringAlignment.Center;
            this.buttonHardwareSetupReload.TransparencyEnabled = false;
            this.buttonHardwareSetupReload.TransparentPoint = new System.Drawing.Point(1, 1);
            this.buttonHardwareSetupReload.UseAlphaChannel = false;
            this.buttonHardwareSetupReload.Visible = false;
            this.buttonHardwareSetupReload.Click += new System.EventHandler(this.buttonHardwareSetupReload_Click);
            // 
            // buttonHardwareSetupSave
            // 
            this.buttonHardwareSetupSave.AllowToggleWhenEnableFalse = false;
            this.buttonHardwareSetupSave.BackColor = System.Drawing.Color.Transparent;
            this.buttonHardwareSetupSave.DisplayButtonText = "";
            this.buttonHardwareSetupSave.DisplayTextColor = System.Drawing.Color.WhiteSmoke;
            this.buttonHardwareSetupSave.DragAndDrop = false;
            this.buttonHardwareSetupSave.EnableText = false;
            this.buttonHardwareSetupSave.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.buttonHardwareSetupSave.ForeColor = System.Drawing.Color.Transparent;
            this.buttonHardwareSetupSave.Location = new System.Drawing.Point(672, 572);
            this.buttonHardwareSetupSave.Name = "buttonHardwareSetupSave";
            this.buttonHardwareSetupSave.NormalImage = (global::System.Drawing.Image)(resources.GetObject("buttonHardwareSetupSave.NormalImage"));
            this.buttonHardwareSetupSave.Size = new System.Drawing.Size(36, 32);
            this.buttonHardwareSetupSave.SizeOfFont = 15;
            this.buttonHardwareSetupSave.TabIndex = 33;
            this.buttonHardwareSetupSave.Tag = "0";
            this.buttonHardwareSetupSave.TextAlignment = System.Drawing.StringAlignment.Center;
            this.buttonHardwareSetupSave.TransparencyEnabled = false;
            this.buttonHardwareSetupSave.TransparentPoint = new System.Drawing.Point(1, 1);
            this.buttonHardwareSetupSave.UseAlphaChannel = false;
            this.buttonHardwareSetupSave.Click += new System.EventHandler(this.buttonHardwareSetupSave_Click);
            // 
            // hardwareSetup
            // 
            this.hardwareSetup.CurrentUICulture = new System.Globalization.CultureInfo("");
            this.hardwareSetup.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.hardwareSetup.HasChanged = false;
            this.hardwareSetup.LastLoadedOrSavedSettings = null;
            this.hardwareSetup.Location = new System.Drawing.Point(4, 4);
            this.hardwareSetup.Name = "hardwareSetup";
            this.hardwareSetup.Size = new System.Drawing.Size(824, 560);
            this.hardwareSetup.TabIndex = 32;
            // 
            // buttonHardwareSetupOSK
            // 
            this.buttonHardwareSetupOSK.AllowToggleWhenEnableFalse = false;
            this.buttonHardwareSetupOSK.BackColor = System.Drawing.Color.Transparent;
            this.buttonHardwareSetupOSK.DisplayButtonText = "";
            this.buttonHardwareSetupOSK.DisplayTextColor = System.Drawing.Color.WhiteSmoke;
            this.buttonHardwareSetupOSK.DragAndDrop = false;
            this.buttonHardwareSetupOSK.EnableText = false;
            this.buttonHardwareSetupOSK.ForeColor = System.Drawing.Color.Transparent;
            this.buttonHardwareSetupOSK.Location = new System.Drawing.Point(768, 572);
            this.buttonHardwareSetupOSK.Name = "buttonHardwareSetupOSK";
            this.buttonHardwareSetupOSK.NormalImage = (global::System.Drawing.Image)(resources.GetObject("buttonHardwareSetupOSK.NormalImage"));
            this.buttonHardwareSetupOSK.Size = new System.Drawing.Size(20, 20);
            this.buttonHardwareSetupOSK.SizeOfFont = 15;
            this.buttonHardwareSetupOSK.TabIndex = 0;
            this.buttonHardwareSetupOSK.TextAlignment = System.Drawing.StringAlignment.Center;
            this.buttonHardwareSetupOSK.TransparencyEnabled = false;
            this.buttonHardwareSetupOSK.TransparentPoint = new System.Drawing.Point(1, 1);
            this.buttonHardwareSetupOSK.UseAlphaChannel = false;
            this.buttonHardwareSetupOSK.Click += new System.EventHandler(this.OnButtonSetupRequestDisplayOSK);
            // 
            // tabPageSetupMotion
            // 
            this.tabPageSetupMotion.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tabPageSetupMotion.Controls.Add(this.buttonMotionSetupHelp);
            this.tabPageSetupMotion.Controls.Add(this.panelBottomLineMotion);
            this.tabPageSetupMotion.Controls.Add(this.buttonMotionSetupReload);
            this.tabPageSetupMotion.Controls.Add(this.buttonMotionSetupSave);
            this.tabPageSetupMotion.Controls.Add(this.motionSetup);
            this.tabPageSetupMotion.Controls.Add(this.buttonMotionSetupOSK);
            this.tabPageSetupMotion.Location = new System.Drawing.Point(6, 76);
            this.tabPageSetupMotion.Name = "tabPageSetupMotion";
            this.tabPageSetupMotion.Selected = false;
            this.tabPageSetupMotion.Size = new System.Drawing.Size(834, 594);
            this.tabPageSetupMotion.TabIndex = 1;
            this.tabPageSetupMotion.Title = "Motion ";
            // 
            // buttonMotionSetupHelp
            // 
            this.buttonMotionSetupHelp.AllowToggleWhenEnableFalse = false;
            this.buttonMotionSetupHelp.BackColor = System.Drawing.Color.Transparent;
            this.buttonMotionSetupHelp.DisplayButtonText = "";
            this.buttonMotionSetupHelp.DisplayTextColor = System.Drawing.Color.WhiteSmoke;
            this.buttonMotionSetupHelp.DragAndDrop = false;
            this.buttonMotionSetupHelp.EnableText = false;
            this.buttonMotionSetupHelp.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.buttonMotionSetupHelp.ForeColor = System.Drawing.Color.Transparent;
            this.buttonMotionSetupHelp.Location = new System.Drawing.Point(720, 572);
            this.buttonMotionSetupHelp.Name = "buttonMotionSetupHelp";
            this.buttonMotionSetupHelp.NormalImage = (global::System.Drawing.Image)(resources.GetObject("buttonMotionSetupHelp.NormalImage"));
            this.buttonMotionSetupHelp.Size = new System.Drawing.Size(36, 32);
            this.buttonMotionSetupHelp.SizeOfFont = 15;
            this.buttonMotionSetupHelp.TabIndex = 44;
            this.buttonMotionSetupHelp.Tag = "0";
            this.buttonMotionSetupHelp.TextAlignment = System.Drawing.StringAlignment.Center;
            this.buttonMotionSetupHelp.TransparencyEnabled = false;
            this.buttonMotionSetupHelp.TransparentPoint = new System.Drawing.Point(1, 1);
            this.buttonMotionSetupHelp.UseAlphaChannel = false;
            this.buttonMotionSetupHelp.Click += new System.EventHandler(this.buttonMotionSetupHelp_Click);
            // 
            // panelBottomLineMotion
            // 
            this.panelBottomLineMotion.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panelBottomLineMotion.Location = new System.Drawing.Point(6, 562);
            this.panelBottomLineMotion.Name = "panelBottomLineMotion";
            this.panelBottomLineMotion.Size = new System.Drawing.Size(824, 4);
            this.panelBottomLineMotion.TabIndex = 43;
            // 
            // buttonMotionSetupReload
            // 
            this.buttonMotionSetupReload.AllowToggleWhenEnableFalse = false;
            this.buttonMotionSetupReload.BackColor = System.Drawing.Color.Transparent;
            this.buttonMotionSetupReload.DisplayButtonText = "";
            this.buttonMotionSetupReload.DisplayTextColor = System.Drawing.Color.WhiteSmoke;
            this.buttonMotionSetupReload.DragAndDrop = false;
            this.buttonMotionSetupReload.EnableText = false;
            this.buttonMotionSetupReload.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.buttonMotionSetupReload.ForeColor = System.Drawing.Color.Transparent;
            this.buttonMotionSetupReload.Location = new System.Drawing.Point(624, 572);
            this.buttonMotionSetupReload.Name = "buttonMotionSetupReload";
            this.buttonMotionSetupReload.NormalImage = (global::System.Drawing.Image)(resources.GetObject("buttonMotionSetupReload.NormalImage"));
            this.buttonMotionSetupReload.Size = new System.Drawing.Size(39, 39);
            this.buttonMotionSetupReload.SizeOfFont = 15;
            this.buttonMotionSetupReload.TabIndex = 38;
            this.buttonMotionSetupReload.Tag = "0";
            this.buttonMotionSetupReload.TextAlignment = System.Drawing.StringAlignment.Center;
            this.buttonMotionSetupReload.TransparencyEnabled = false;
            this.buttonMotionSetupReload.TransparentPoint = new System.Drawing.Point(1, 1);
            this.buttonMotionSetupReload.UseAlphaChannel = false;
            this.buttonMotionSetupReload.Visible = false;
            this.buttonMotionSetupReload.Click += new System.EventHandler(this.buttonMotionSetupReload_Click);
            // 
            // buttonMotionSetupSave
            // 
            this.buttonMotionSetupSave.AllowToggleWhenEnableFalse = false;
            this.buttonMotionSetupSave.BackColor = System.Drawing.Color.Transparent;
            this.buttonMotionSetupSave.DisplayButtonText = "";
            this.buttonMotionSetupSave.DisplayTextColor = System.Drawing.Color.WhiteSmoke;
            this.buttonMotionSetupSave.DragAndDrop = false;
            this.buttonMotionSetupSave.EnableText = false;
            this.buttonMotionSetupSave.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.buttonMotionSetupSave.ForeColor = System.Drawing.Color.Transparent;
            this.buttonMotionSetupSave.Location = new System.Drawing.Point(672, 572);
            this.buttonMotionSetupSave.Name = "buttonMotionSetupSave";
            this.buttonMotionSetupSave.NormalImage = (global::System.Drawing.Image)(resources.GetObject("buttonMotionSetupSave.NormalImage"));
            this.buttonMotionSetupSave.Size = new System.Drawing.Size(36, 32);
            this.buttonMotionSetupSave.SizeOfFont = 15;
            this.buttonMotionSetupSave.TabIndex = 37;
            this.buttonMotionSetupSave.Tag = "0";
            this.buttonMotionSetupSave.TextAlignment = System.Drawing.StringAlignment.Center;
            this.buttonMotionSetupSave.TransparencyEnabled = false;
            this.buttonMotionSetupSave.TransparentPoint = new System.Drawing.Point(1, 1);
            this.buttonMotionSetupSave.UseAlphaChannel = false;
            this.buttonMotionSetupSave.Click += new System.EventHandler(this.buttonMotionSetupSave_Click);
            // 
            // motionSetup
            // 
            this.motionSetup.CurrentUICulture = new System.Globalization.CultureInfo("");
            this.motionSetup.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.motionSetup.HasChanged = false;
            this.motionSetup.LastLoadedOrSavedSettings = null;
            this.motionSetup.Location = new System.Drawing.Point(4, 4);
            this.motionSetup.Name = "motionSetup";
            this.motionSetup.Size = new System.Drawing.Size(824, 560);
            this.motionSetup.TabIndex = 36;
            this.motionSetup.OnCommunicationFrameRateChangedHandler += new GraphicControls.Controls.PELBETRO_Specific.Video_Display.CommunicationFrameRateChangedHandler(OnCommunicationFrameRateChangedHandler);
            // 
            // buttonMotionSetupOSK
            // 
            this.buttonMotionSetupOSK.AllowToggleWhenEnableFalse = false;
            this.buttonMotionSetupOSK.BackColor = System.Drawing.Color.Transparent;
            this.buttonMotionSetupOSK.DisplayButtonText = "";
            this.buttonMotionSetupOSK.DisplayTextColor = System.Drawing.Color.WhiteSmoke;
            this.buttonMotionSetupOSK.DragAndDrop = false;
            this.buttonMotionSetupOSK.EnableText = false;
            this.buttonMotionSetupOSK.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.buttonMotionSetupOSK.ForeColor = System.Drawing.Color.Transparent;
            this.buttonMotionSetupOSK.Location = new System.Drawing.Point(768, 572);
            this.buttonMotionSetupOSK.Name = "buttonMotionSetupOSK";
            this.buttonMotionSetupOSK.NormalImage = (global::System.Drawing.Image)(resources.GetObject("buttonMotionSetupOSK.NormalImage"));
            this.buttonMotionSetupOSK.Size = new System.Drawing.Size(36, 32);
            this.buttonMotionSetupOSK.SizeOfFont = 15;
            this.buttonMotionSetupOSK.TabIndex = 42;
            this.buttonMotionSetupOSK.Tag = "0";
            this.buttonMotionSetupOSK.TextAlignment = System.Drawing.StringAlignment.Center;
            this.buttonMotionSetupOSK.TransparencyEnabled = false;
            this.buttonMotionSetupOSK.TransparentPoint = new System.Drawing.Point(1, 1);
            this.buttonMotionSetupOSK.UseAlphaChannel = false;
            this.buttonMotionSetupOSK.Click += new System.EventHandler(this.OnButtonSetupRequestDisplayOSK);
            // 
            // tabPageSetupUserManagement
            // 
            this.tabPageSetupUserManagement.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tabPageSetupUserManagement.Controls.Add(this.buttonUserManagementSetupHelp);
            this.tabPageSetupUserManagement.Controls.Add(this.panelBottomLineUM);
            this.tabPageSetupUserManagement.Controls.Add(this.buttonUserManagementSetupReload);
            this.tabPageSetupUserManagement.Controls.Add(this.buttonUserManagementSetupSave);
            this.tabPageSetupUserManagement.Controls.Add(this.userManagement);
            this.tabPageSetupUserManagement.Controls.Add(this.buttonUserManagementSetupOSK);
            this.tabPageSetupUserManagement.Location = new System.Drawing.Point(6, 76);
            this.tabPageSetupUserManagement.Name = "tabPageSetupUserManagement";
            this.tabPageSetupUserManagement.Selected = false;
            this.tabPageSetupUserManagement.Size = new System.Drawing.Size(834, 594);
            this.tabPageSetupUserManagement.TabIndex = 15;
            this.tabPageSetupUserManagement.Title = "User Management ";
            // 
            // buttonUserManagementSetupHelp
            // 
            this.buttonUserManagementSetupHelp.AllowToggleWhenEnableFalse = false;
            this.buttonUserManagementSetupHelp.BackColor = System.Drawing.Color.Transparent;
            this.buttonUserManagementSetupHelp.DisplayButtonText = "";
            this.buttonUserManagementSetupHelp.DisplayTextColor = System.Drawing.Color.WhiteSmoke;
            this.buttonUserManagementSetupHelp.DragAndDrop = false;
            this.buttonUserManagementSetupHelp.EnableText = false;
            this.buttonUserManagementSetupHelp.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.buttonUserManagementSetupHelp.ForeColor = System.Drawing.Color.Transparent;
            this.buttonUserManagementSetupHelp.Location = new System.Drawing.Point(720, 572);
            this.buttonUserManagementSetupHelp.Name = "buttonUserManagementSetupHelp";
            this.buttonUserManagementSetupHelp.NormalImage = (global::System.Drawing.Image)(resources.GetObject("buttonUserManagementSetupHelp.NormalImage"));
            this.buttonUserManagementSetupHelp.Size = new System.Drawing.Size(36, 32);
            this.buttonUserManagementSetupHelp.SizeOfFont = 15;
            this.buttonUserManagementSetupHelp.TabIndex = 56;
            this.buttonUserManagementSetupHelp.Tag = "0";
            this.buttonUserManagementSetupHelp.TextAlignment = System.Drawing.StringAlignment.Center;
            this.buttonUserManagementSetupHelp.TransparencyEnabled = false;
            this.buttonUserManagementSetupHelp.TransparentPoint = new System.Drawing.Point(1, 1);
            this.buttonUserManagementSetupHelp.UseAlphaChannel = false;
            this.buttonUserManagementSetupHelp.Click += new System.EventHandler(this.buttonUserManagementSetupHelp_Click);
            // 
            // panelBottomLineUM
            // 
            this.panelBottomLineUM.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panelBottomLineUM.Location = new System.Drawing.Point(6, 562);
            this.panelBottomLineUM.Name = "panelBottomLineUM";
            this.panelBottomLineUM.Size = new System.Drawing.Size(824, 4);
            this.panelBottomLineUM.TabIndex = 55;
            // 
            // buttonUserManagementSetupReload
            // 
            this.buttonUserManagementSetupReload.AllowToggleWhenEnableFalse = false;
            this.buttonUserManagementSetupReload.BackColor = System.Drawing.Color.Transparent;
            this.buttonUserManagementSetupReload.DisplayButtonText = "";
            this.buttonUserManagementSetupReload.DisplayTextColor = System.Drawing.Color.WhiteSmoke;
            this.buttonUserManagementSetupReload.DragAndDrop = false;
            this.buttonUserManagementSetupReload.EnableText = false;
            this.buttonUserManagementSetupReload.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.buttonUserManagementSetupReload.ForeColor = System.Drawing.Color.Transparent;
            this.buttonUserManagementSetupReload.Location = new System.Drawing.Point(624, 572);
            this.buttonUserManagementSetupReload.Name = "buttonUserManagementSetupReload";
            this.buttonUserManagementSetupReload.NormalImage = (global::System.Drawing.Image)(resources.GetObject("buttonUserManagementSetupReload.NormalImage"));
            this.buttonUserManagementSetupReload.Size = new System.Drawing.Size(39, 39);
            this.buttonUserManagementSetupReload.SizeOfFont = 15;
            this.buttonUserManagementSetupReload.TabIndex = 32;
            this.buttonUserManagementSetupReload.Tag = "0";
            this.buttonUserManagementSetupReload.TextAlignment = System.Drawing.StringAlignment.Center;
            this.buttonUserManagementSetupReload.TransparencyEnabled = false;
            this.buttonUserManagementSetupReload.TransparentPoint = new System.Drawing.Point(1, 1);
            this.buttonUserManagementSetupReload.UseAlphaChannel = false;
            this.buttonUserManagementSetupReload.Visible = false;
            this.buttonUserManagementSetupReload.Click += new System.EventHandler(this.buttonUserManagementSetupReload_Click);
            // 
            // buttonUserManagementSetupSave
            // 
            this.buttonUserManagementSetupSave.AllowToggleWhenEnableFalse = false;
            this.buttonUserManagementSetupSave.BackColor = System.Drawing.Color.Transparent;
            this.buttonUserManagementSetupSave.DisplayButtonText = "";
            this.buttonUserManagementSetupSave.DisplayTextColor = System.Drawing.Color.WhiteSmoke;
            this.buttonUserManagementSetupSave.DragAndDrop = false;
            this.buttonUserManagementSetupSave.EnableText = false;
            this.buttonUserManagementSetupSave.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.buttonUserManagementSetupSave.ForeColor = System.Drawing.Color.Transparent;
            this.buttonUserManagementSetupSave.Location = new System.Drawing.Point(672, 572);
            this.buttonUserManagementSetupSave.Name = "buttonUserManagementSetupSave";
            this.buttonUserManagementSetupSave.NormalImage = (global::System.Drawing.Image)(resources.GetObject("buttonUserManagementSetupSave.NormalImage"));
            this.buttonUserManagementSetupSave.Size = new System.Drawing.Size(36, 32);
            this.buttonUserManagementSetupSave.SizeOfFont = 15;
            this.buttonUserManagementSetupSave.TabIndex = 31;
            this.buttonUserManagementSetupSave.Tag = "0";
            this.buttonUserManagementSetupSave.TextAlignment = System.Drawing.StringAlignment.Center;
            this.buttonUserManagementSetupSave.TransparencyEnabled = false;
            this.buttonUserManagementSetupSave.TransparentPoint = new System.Drawing.Point(1, 1);
            this.buttonUserManagementSetupSave.UseAlphaChannel = false;
            this.buttonUserManagementSetupSave.Click += new System.EventHandler(this.buttonUserManagementSetupSave_Click);
            // 
            // userManagement
            // 
            this.userManagement.ActiveUser = "";
            this.userManagement.CurrentUICulture = new System.Globalization.CultureInfo("");
            this.userManagement.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.userManagement.HasChanged = false;
            this.userManagement.LastLoadedOrSavedSettings = null;
            this.userManagement.Location = new System.Drawing.Point(4, 4);
            this.userManagement.Name = "userManagement";
            this.userManagement.Size = new System.Drawing.Size(824, 560);
            this.userManagement.TabIndex = 30;
            // 
            // buttonUserManagementSetupOSK
            // 
            this.buttonUserManagementSetupOSK.AllowToggleWhenEnableFalse = false;
            this.buttonUserManagementSetupOSK.BackColor = System.Drawing.Color.Transparent;
            this.buttonUserManagementSetupOSK.DisplayButtonText = "";
            this.buttonUserManagementSetupOSK.DisplayTextColor = System.Drawing.Color.WhiteSmoke;
            this.buttonUserManagementSetupOSK.DragAndDrop = false;
            this.buttonUserManagementSetupOSK.EnableText = false;
            this.buttonUserManagementSetupOSK.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.buttonUserManagementSetupOSK.ForeColor = System.Drawing.Color.Transparent;
            this.buttonUserManagementSetupOSK.Location = new System.Drawing.Point(768, 572);
            this.buttonUserManagementSetupOSK.Name = "buttonUserManagementSetupOSK";
            this.buttonUserManagementSetupOSK.NormalImage = (global::System.Drawing.Image)(resources.GetObject("buttonUserManagementSetupOSK.NormalImage"));
            this.buttonUserManagementSetupOSK.Size = new System.Drawing.Size(36, 32);
            this.buttonUserManagementSetupOSK.SizeOfFont = 15;
            this.buttonUserManagementSetupOSK.TabIndex = 47;
            this.buttonUserManagementSetupOSK.Tag = "0";
            this.buttonUserManagementSetupOSK.TextAlignment = System.Drawing.StringAlignment.Center;
            this.buttonUserManagementSetupOSK.TransparencyEnabled = false;
            this.buttonUserManagementSetupOSK.TransparentPoint = new System.Drawing.Point(1, 1);
            this.buttonUserManagementSetupOSK.UseAlphaChannel = false;
            this.buttonUserManagementSetupOSK.Click += new System.EventHandler(this.OnButtonSetupRequestDisplayOSK);
            // 
            // tabPageSetupSchedule
            // 
            this.tabPageSetupSchedule.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tabPageSetupSchedule.Controls.Add(this.buttonScheduleSetupHelp);
            this.tabPageSetupSchedule.Controls.Add(this.panelBottomLineSchedule);
            this.tabPageSetupSchedule.Controls.Add(this.scheduleSetup);
            this.tabPageSetupSchedule.Controls.Add(this.buttonScheduleSetupReload);
            this.tabPageSetupSchedule.Controls.Add(this.buttonScheduleSetupSave);
            this.tabPageSetupSchedule.Controls.Add(this.buttonScheduleSetupOSK);
            this.tabPageSetupSchedule.Location = new System.Drawing.Point(6, 76);
            this.tabPageSetupSchedule.Name = "tabPageSetupSchedule";
            this.tabPageSetupSchedule.Selected = false;
            this.tabPageSetupSchedule.Size = new System.Drawing.Size(834, 594);
            this.tabPageSetupSchedule.TabIndex = 2;
            this.tabPageSetupSchedule.Title = "Schedule ";
            // 
            // buttonScheduleSetupHelp
            // 
            this.buttonScheduleSetupHelp.AllowToggleWhenEnableFalse = false;
            this.buttonScheduleSetupHelp.BackColor = System.Drawing.Color.Transparent;
            this.buttonScheduleSetupHelp.DisplayButtonText = "";
            this.buttonScheduleSetupHelp.DisplayTextColor = System.Drawing.Color.WhiteSmoke;
            this.buttonScheduleSetupHelp.DragAndDrop = false;
            this.buttonScheduleSetupHelp.EnableText = false;
            this.buttonScheduleSetupHelp.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.buttonScheduleSetupHelp.ForeColor = System.Drawing.Color.Transparent;
            this.buttonScheduleSetupHelp.Location = new System.Drawing.Point(720, 572);
            this.buttonScheduleSetupHelp.Name = "buttonScheduleSetupHelp";
            this.buttonScheduleSetupHelp.NormalImage = (global::System.Drawing.Image)(resources.GetObject("buttonScheduleSetupHelp.NormalImage"));
            this.buttonScheduleSetupHelp.Size = new System.Drawing.Size(36, 32);
            this.buttonScheduleSetupHelp.SizeOfFont = 15;
            this.buttonScheduleSetupHelp.TabIndex = 49;
            this.buttonScheduleSetupHelp.Tag = "0";
            this.buttonScheduleSetupHelp.TextAlignment = System.Drawing.StringAlignment.Center;
            this.buttonScheduleSetupHelp.TransparencyEnabled = false;
            this.buttonScheduleSetupHelp.TransparentPoint = new System.Drawing.Point(1, 1);
            this.buttonScheduleSetupHelp.UseAlphaChannel = false;
            this.buttonScheduleSetupHelp.Click += new System.EventHandler(this.buttonScheduleSetupHelp_Click);
            // 
            // panelBottomLineSchedule
            // 
            this.panelBottomLineSchedule.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panelBottomLineSchedule.Location = new System.Drawing.Point(6, 562);
            this.panelBottomLineSchedule.Name = "panelBottomLineSchedule";
            this.panelBottomLineSchedule.Size = new System.Drawing.Size(824, 4);
            this.panelBottomLineSchedule.TabIndex = 48;
            // 
            // scheduleSetup
            // 
            this.scheduleSetup.CurrentUICulture = new System.Globalization.CultureInfo("");
            this.scheduleSetup.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.scheduleSetup.HasChanged = false;
            this.scheduleSetup.LastLoadedOrSavedSettings = null;
            this.scheduleSetup.Location = new System.Drawing.Point(4, 4);
            this.scheduleSetup.Name = "scheduleSetup";
            this.scheduleSetup.Size = new System.Drawing.Size(824, 560);
            this.scheduleSetup.TabIndex = 47;
            // 
            // buttonScheduleSetupReload
            // 
            this.buttonScheduleSetupReload.AllowToggleWhenEnableFalse = false;
            this.buttonScheduleSetupReload.BackColor = System.Drawing.Color.Transparent;
            this.buttonScheduleSetupReload.DisplayButtonText = "";
            this.buttonScheduleSetupReload.DisplayTextColor = System.Drawing.Color.WhiteSmoke;
            this.buttonScheduleSetupReload.DragAndDrop = false;
            this.buttonScheduleSetupReload.EnableText = false;
            this.buttonScheduleSetupReload.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.buttonScheduleSetupReload.ForeColor = System.Drawing.Color.Transparent;
            this.buttonScheduleSetupReload.Location = new System.Drawing.Point(624, 572);
            this.buttonScheduleSetupReload.Name = "buttonScheduleSetupReload";
            this.buttonScheduleSetupReload.NormalImage = (global::System.Drawing.Image)(resources.GetObject("buttonScheduleSetupReload.NormalImage"));
            this.buttonScheduleSetupReload.Size = new System.Drawing.Size(39, 39);
            this.buttonScheduleSetupReload.SizeOfFont = 15;
            this.buttonScheduleSetupReload.TabIndex = 30;
            this.buttonScheduleSetupReload.Tag = "0";
            this.buttonScheduleSetupReload.TextAlignment = System.Drawing.StringAlignment.Center;
            this.buttonScheduleSetupReload.TransparencyEnabled = false;
            this.buttonScheduleSetupReload.TransparentPoint = new System.Drawing.Point(1, 1);
            this.buttonScheduleSetupReload.UseAlphaChannel = false;
            this.buttonScheduleSetupReload.Visible = false;
            this.buttonScheduleSetupReload.Click += new System.EventHandler(this.buttonScheduleSetupReload_Click);
            // 
            // buttonScheduleSetupSave
            // 
            this.buttonScheduleSetupSave.AllowToggleWhenEnableFalse = false;
            this.buttonScheduleSetupSave.BackColor = System.Drawing.Color.Transparent;
            this.buttonScheduleSetupSave.DisplayButtonText = "";
            this.buttonScheduleSetupSave.DisplayTextColor = System.Drawing.Color.WhiteSmoke;
            this.buttonScheduleSetupSave.DragAndDrop = false;
            this.buttonScheduleSetupSave.EnableText = false;
            this.buttonScheduleSetupSave.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.buttonScheduleSetupSave.ForeColor = System.Drawing.Color.Transparent;
            this.buttonScheduleSetupSave.Location = new System.Drawing.Point(672, 572);
            this.buttonScheduleSetupSave.Name = "buttonScheduleSetupSave";
            this.buttonScheduleSetupSave.NormalImage = (global::System.Drawing.Image)(resources.GetObject("buttonScheduleSetupSave.NormalImage"));
            this.buttonScheduleSetupSave.Size = new System.Drawing.Size(36, 32);
            this.buttonScheduleSetupSave.SizeOfFont = 15;
            this.buttonScheduleSetupSave.TabIndex = 29;
            this.buttonScheduleSetupSave.Tag = "0";
            this.buttonScheduleSetupSave.TextAlignment = System.Drawing.StringAlignment.Center;
            this.buttonScheduleSetupSave.TransparencyEnabled = false;
            this.buttonScheduleSetupSave.TransparentPoint = new System.Drawing.Point(1, 1);
            this.buttonScheduleSetupSave.UseAlphaChannel = false;
            this.buttonScheduleSetupSave.Click += new System.EventHandler(this.buttonScheduleSetupSave_Click);
            // 
            // buttonScheduleSetupOSK
            // 
            this.buttonScheduleSetupOSK.AllowToggleWhenEnableFalse = false;
            this.buttonScheduleSetupOSK.BackColor = System.Drawing.Color.Transparent;
            this.buttonScheduleSetupOSK.DisplayButtonText = "";
            this.buttonScheduleSetupOSK.DisplayTextColor = System.Drawing.Color.WhiteSmoke;
            this.buttonScheduleSetupOSK.DragAndDrop = false;
            this.buttonScheduleSetupOSK.EnableText = false;
            this.buttonScheduleSetupOSK.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.buttonScheduleSetupOSK.ForeColor = System.Drawing.Color.Transparent;
            this.buttonScheduleSetupOSK.Location = new System.Drawing.Point(768, 572);
            this.buttonScheduleSetupOSK.Name = "buttonScheduleSetupOSK";
            this.buttonScheduleSetupOSK.NormalImage = (global::System.Drawing.Image)(resources.GetObject("buttonScheduleSetupOSK.NormalImage"));
            this.buttonScheduleSetupOSK.Size = new System.Drawing.Size(36, 32);
            this.buttonScheduleSetupOSK.SizeOfFont = 15;
            this.buttonScheduleSetupOSK.TabIndex = 44;
            this.buttonScheduleSetupOSK.Tag = "0";
            this.buttonScheduleSetupOSK.TextAlignment = System.Drawing.StringAlignment.Center;
            this.buttonScheduleSetupOSK.TransparencyEnabled = false;
            this.buttonScheduleSetupOSK.TransparentPoint = new System.Drawing.Point(1, 1);
            this.buttonScheduleSetupOSK.UseAlphaChannel = false;
            this.buttonScheduleSetupOSK.Click += new System.EventHandler(this.OnButtonSetupRequestDisplayOSK);
            // 
            // tabPageSetupSiteInfo
            // 
            this.tabPageSetupSiteInfo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tabPageSetupSiteInfo.Controls.Add(this.buttonSiteInfoSetupHelp);
            this.tabPageSetupSiteInfo.Controls.Add(this.panelBottomLineSiteInfo);
            this.tabPageSetupSiteInfo.Controls.Add(this.buttonSiteInfoSetupReload);
            this.tabPageSetupSiteInfo.Controls.Add(this.buttonSiteInfoSetupSave);
            this.tabPageSetupSiteInfo.Controls.Add(this.siteInformation);
            this.tabPageSetupSiteInfo.Controls.Add(this.buttonSiteInfoSetupOSK);
            this.tabPageSetupSiteInfo.Location = new System.Drawing.Point(6, 76);
            this.tabPageSetupSiteInfo.Name = "tabPageSetupSiteInfo";
            this.tabPageSetupSiteInfo.Selected = false;
            this.tabPageSetupSiteInfo.Size = new System.Drawing.Size(834, 594);
            this.tabPageSetupSiteInfo.TabIndex = 5;
            this.tabPageSetupSiteInfo.Title = "Site Info ";
            // 
            // buttonSiteInfoSetupHelp
            // 
            this.buttonSiteInfoSetupHelp.AllowToggleWhenEnableFalse = false;
            this.buttonSiteInfoSetupHelp.BackColor = System.Drawing.Color.Transparent;
            this.buttonSiteInfoSetupHelp.DisplayButtonText = "";
            this.buttonSiteInfoSetupHelp.DisplayTextColor = System.Drawing.Color.WhiteSmoke;
            this.buttonSiteInfoSetupHelp.DragAndDrop = false;
            this.buttonSiteInfoSetupHelp.EnableText = false;
            this.buttonSiteInfoSetupHelp.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.buttonSiteInfoSetupHelp.ForeColor = System.Drawing.Color.Transparent;
            this.buttonSiteInfoSetupHelp.Location = new System.Drawing.Point(720, 572);
            this.buttonSiteInfoSetupHelp.Name = "buttonSiteInfoSetupHelp";
            this.buttonSiteInfoSetupHelp.NormalImage = (global::System.Drawing.Image)(resources.GetObject("buttonSiteInfoSetupHelp.NormalImage"));
            this.buttonSiteInfoSetupHelp.Size = new System.Drawing.Size(36, 32);
            this.buttonSiteInfoSetupHelp.SizeOfFont = 15;
            this.buttonSiteInfoSetupHelp.TabIndex = 48;
            this.buttonSiteInfoSetupHelp.Tag = "0";
            this.buttonSiteInfoSetupHelp.TextAlignment = System.Drawing.StringAlignment.Center;
            this.buttonSiteInfoSetupHelp.TransparencyEnabled = false;
            this.buttonSiteInfoSetupHelp.TransparentPoint = new System.Drawing.Point(1, 1);
            this.buttonSiteInfoSetupHelp.UseAlphaChannel = false;
            this.buttonSiteInfoSetupHelp.Click += new System.EventHandler(this.buttonSiteInfoSetupHelp_Click);
            // 
            // panelBottomLineSiteInfo
            // 
            this.panelBottomLineSiteInfo.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panelBottomLineSiteInfo.Location = new System.Drawing.Point(6, 562);
            this.panelBottomLineSiteInfo.Name = "panelBottomLineSiteInfo";
            this.panelBottomLineSiteInfo.Size = new System.Drawing.Size(824, 4);
            this.panelBottomLineSiteInfo.TabIndex = 47;
            // 
            // buttonSiteInfoSetupReload
            // 
            this.buttonSiteInfoSetupReload.AllowToggleWhenEnableFalse = false;
            this.buttonSiteInfoSetupReload.BackColor = System.Drawing.Color.Transparent;
            this.buttonSiteInfoSetupReload.DisplayButtonText = "";
            this.buttonSiteInfoSetupReload.DisplayTextColor = System.Drawing.Color.WhiteSmoke;
            this.buttonSiteInfoSetupReload.DragAndDrop = false;
            this.buttonSiteInfoSetupReload.EnableText = false;
            this.buttonSiteInfoSetupReload.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.buttonSiteInfoSetupReload.ForeColor = System.Drawing.Color.Transparent;
            this.buttonSiteInfoSetupReload.Location = new System.Drawing.Point(624, 572);
            this.buttonSiteInfoSetupReload.Name = "buttonSiteInfoSetupReload";
            this.buttonSiteInfoSetupReload.NormalImage = (global::System.Drawing.Image)(resources.GetObject("buttonSiteInfoSetupReload.NormalImage"));
            this.buttonSiteInfoSetupReload.Size = new System.Drawing.Size(39, 39);
            this.buttonSiteInfoSetupReload.SizeOfFont = 15;
            this.buttonSiteInfoSetupReload.TabIndex = 36;
            this.buttonSiteInfoSetupReload.Tag = "0";
            this.buttonSiteInfoSetupReload.TextAlignment = System.Drawing.StringAlignment.Center;
            this.buttonSiteInfoSetupReload.TransparencyEnabled = false;
            this.buttonSiteInfoSetupReload.TransparentPoint = new System.Drawing.Point(1, 1);
            this.buttonSiteInfoSetupReload.UseAlphaChannel = false;
            this.buttonSiteInfoSetupReload.Visible = false;
            this.buttonSiteInfoSetupReload.Click += new System.EventHandler(this.buttonSiteInfoSetupReload_Click);
            // 
            // buttonSiteInfoSetupSave
            // 
            this.buttonSiteInfoSetupSave.AllowToggleWhenEnableFalse = false;
            this.buttonSiteInfoSetupSave.BackColor = System.Drawing.Color.Transparent;
            this.buttonSiteInfoSetupSave.DisplayButtonText = "";
            this.buttonSiteInfoSetupSave.DisplayTextColor = System.Drawing.Color.WhiteSmoke;
            this.buttonSiteInfoSetupSave.DragAndDrop = false;
            this.buttonSiteInfoSetupSave.EnableText = false;
            this.buttonSiteInfoSetupSave.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.buttonSiteInfoSetupSave.ForeColor = System.Drawing.Color.Transparent;
            this.buttonSiteInfoSetupSave.Location = new System.Drawing.Point(672, 572);
            this.buttonSiteInfoSetupSave.Name = "buttonSiteInfoSetupSave";
            this.buttonSiteInfoSetupSave.NormalImage = (global::System.Drawing.Image)(resources.GetObject("buttonSiteInfoSetupSave.NormalImage"));
            this.buttonSiteInfoSetupSave.Size = new System.Drawing.Size(36, 32);
            this.buttonSiteInfoSetupSave.SizeOfFont = 15;
            this.buttonSiteInfoSetupSave.TabIndex = 35;
            this.buttonSiteInfoSetupSave.Tag = "0";
            this.buttonSiteInfoSetupSave.TextAlignment = System.Drawing.StringAlignment.Center;
            this.buttonSiteInfoSetupSave.TransparencyEnabled = false;
            this.buttonSiteInfoSetupSave.TransparentPoint = new System.Drawing.Point(1, 1);
            this.buttonSiteInfoSetupSave.UseAlphaChannel = false;
            this.buttonSiteInfoSetupSave.Click += new System.EventHandler(this.buttonSite_ServerInfoSetupSave_Click);
            // 
            // siteInformation
            // 
            this.siteInformation.CurrentUICulture = new System.Globalization.CultureInfo("");
            this.siteInformation.EnableServerID = false;
            this.siteInformation.HasChanged = false;
            this.siteInformation.IsDisplayServerInfoInLiveMode = false;
            this.siteInformation.LastLoadedOrSavedSettings = null;
            this.siteInformation.Location = new System.Drawing.Point(4, 4);
            this.siteInformation.Name = "siteInformation";
            this.siteInformation.PACID = null;
            this.siteInformation.SiteInfoName = "Site Information:";
            this.siteInformation.Size = new System.Drawing.Size(824, 560);
            this.siteInformation.TabIndex = 34;
            // 
            // buttonSiteInfoSetupOSK
            // 
            this.buttonSiteInfoSetupOSK.AllowToggleWhenEnableFalse = false;
            this.buttonSiteInfoSetupOSK.BackColor = System.Drawing.Color.Transparent;
            this.buttonSiteInfoSetupOSK.DisplayButtonText = "";
            this.buttonSiteInfoSetupOSK.DisplayTextColor = System.Drawing.Color.WhiteSmoke;
            this.buttonSiteInfoSetupOSK.DragAndDrop = false;
            this.buttonSiteInfoSetupOSK.EnableText = false;
            this.buttonSiteInfoSetupOSK.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.buttonSiteInfoSetupOSK.ForeColor = System.Drawing.Color.Transparent;
            this.buttonSiteInfoSetupOSK.Location = new System.Drawing.Point(768, 572);
            this.buttonSiteInfoSetupOSK.Name = "buttonSiteInfoSetupOSK";
            this.buttonSiteInfoSetupOSK.NormalImage = (global::System.Drawing.Image)(resources.GetObject("buttonSiteInfoSetupOSK.NormalImage"));
            this.buttonSiteInfoSetupOSK.Size = new System.Drawing.Size(36, 32);
            this.buttonSiteInfoSetupOSK.SizeOfFont = 15;
            this.buttonSiteInfoSetupOSK.TabIndex = 46;
            this.buttonSiteInfoSetupOSK.Tag = "0";
            this.buttonSiteInfoSetupOSK.TextAlignment = System.Drawing.StringAlignment.Center;
            this.buttonSiteInfoSetupOSK.TransparencyEnabled = false;
            this.buttonSiteInfoSetupOSK.TransparentPoint = new System.Drawing.Point(1, 1);
            this.buttonSiteInfoSetupOSK.UseAlphaChannel = false;
            this.buttonSiteInfoSetupOSK.Click += new System.EventHandler(this.OnButtonSetupRequestDisplayOSK);
            // 
            // tabPageSetupVideo
            // 
            this.tabPageSetupVideo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tabPageSetupVideo.Controls.Add(this.buttonVideoSetupHelp);
            this.tabPageSetupVideo.Controls.Add(this.buttonCaptureCardSetupReload);
            this.tabPageSetupVideo.Controls.Add(this.buttonCaptureCardSetupSave);
            this.tabPageSetupVideo.Controls.Add(this.videoSetup);
            this.tabPageSetupVideo.Controls.Add(this.buttonVideoSetupOSK);
            this.tabPageSetupVideo.Controls.Add(this.panelBottomLineVideo);
            this.tabPageSetupVideo.Location = new System.Drawing.Point(6, 76);
            this.tabPageSetupVideo.Name = "tabPageSetupVideo";
            this.tabPageSetupVideo.Selected = false;
            this.tabPageSetupVideo.Size = new System.Drawing.Size(834, 594);
            this.tabPageSetupVideo.TabIndex = 14;
            this.tabPageSetupVideo.Title = "Capture Card ";
            // 
            // buttonVideoSetupHelp
            // 
            this.buttonVideoSetupHelp.AllowToggleWhenEnableFalse = false;
            this.buttonVideoSetupHelp.BackColor = System.Drawing.Color.Transparent;
            this.buttonVideoSetupHelp.DisplayButtonText = "";
            this.buttonVideoSetupHelp.DisplayTextColor = System.Drawing.Color.WhiteSmoke;
            this.buttonVideoSetupHelp.DragAndDrop = false;
            this.buttonVideoSetupHelp.EnableText = false;
            this.buttonVideoSetupHelp.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.buttonVideoSetupHelp.ForeColor = System.Drawing.Color.Transparent;
            this.buttonVideoSetupHelp.Location = new System.Drawing.Point(720, 572);
            this.buttonVideoSetupHelp.Name = "buttonVideoSetupHelp";
            this.buttonVideoSetupHelp.NormalImage = (global::System.Drawing.Image)(resources.GetObject("buttonVideoSetupHelp.NormalImage"));
            this.buttonVideoSetupHelp.Size = new System.Drawing.Size(36, 32);
            this.buttonVideoSetupHelp.SizeOfFont = 15;
            this.buttonVideoSetupHelp.TabIndex = 41;
            this.buttonVideoSetupHelp.Tag = "0";
            this.buttonVideoSetupHelp.TextAlignment = System.Drawing.StringAlignment.Center;
            this.buttonVideoSetupHelp.TransparencyEnabled = false;
            this.buttonVideoSetupHelp.TransparentPoint = new System.Drawing.Point(1, 1);
            this.buttonVideoSetupHelp.UseAlphaChannel = false;
            this.buttonVideoSetupHelp.Click += new System.EventHandler(this.buttonVideoSetupHelp_Click);
            // 
            // buttonCaptureCardSetupReload
            // 
            this.buttonCaptureCardSetupReload.AllowToggleWhenEnableFalse = false;
            this.buttonCaptureCardSetupReload.BackColor = System.Drawing.Color.Transparent;
            this.buttonCaptureCardSetupReload.DisplayButtonText = "";
            this.buttonCaptureCardSetupReload.DisplayTextColor = System.Drawing.Color.WhiteSmoke;
        }

        #endregion
    }
}
