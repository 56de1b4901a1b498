/*
 * Sets the layout, images and event wiring for part of the main form: the vision-count and ruler
 * setup tabs, the top toolbar panels with their layout buttons, and the main menu.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Security.Cryptography;
using System.Globalization;
using System.Net.Sockets;

using Resources;
using GraphicControls;
using GraphicControls.Controls.Buttons;
using GraphicControls.Controls;
using GraphicControls.Controls.PELBETRO_Specific.Main_Form;
using GraphicControls.Controls.PELBETRO_Specific.Video_Display;
using GraphicControls.Controls.PELBETRO_Specific.PTZ;
using GraphicControls.Controls.PELBETRO_Specific.Globalization_Interface;

namespace ClientInterface
{
	public partial class MainForm : GraphicControls.Controls.PELBETRO_Specific.Main_Form.MainForm, GraphicControls.Controls.PELBETRO_Specific.Globalization_Interface.GlobalizationInterface
	{
		#region Component Initialization

        /// <summary>
        /// The layout buttons all share buttonLayoutLive_Toggled and differ only by their Tag
        /// strings, "0" through "8". buttonFSLive, tagged "-1", reaches the same handler through
        /// Click instead of Toggled.
        /// </summary>
        private void InitializeComponentPart8()
		{
		      System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ClientInterface.MainForm));
            this.buttonVisionCountSetupReload.NormalImage = ((System.Drawing.Image)(resources.GetObject("buttonVisionCountSetupReload.NormalImage")));
            this.buttonVisionCountSetupReload.Size = new System.Drawing.Size(36, 32);
            this.buttonVisionCountSetupReload.SizeOfFont = 15;
            this.buttonVisionCountSetupReload.TabIndex = 35;
            this.buttonVisionCountSetupReload.Tag = "0";
            this.buttonVisionCountSetupReload.TextAlignment = System.Drawing.StringAlignment.Center;
            this.buttonVisionCountSetupReload.TransparencyEnabled = false;
            this.buttonVisionCountSetupReload.TransparentPoint = new System.Drawing.Point(1, 1);
            this.buttonVisionCountSetupReload.UseAlphaChannel = false;
            this.buttonVisionCountSetupReload.Visible = false;
            this.buttonVisionCountSetupReload.Click += new System.EventHandler(this.buttonVisionCountSetupReload_Click);
            // 
            // buttonVisionCountSetupSave
            // 
            this.buttonVisionCountSetupSave.AllowToggleWhenEnableFalse = false;
            this.buttonVisionCountSetupSave.BackColor = System.Drawing.Color.Transparent;
            this.buttonVisionCountSetupSave.DisplayButtonText = "";
            this.buttonVisionCountSetupSave.DisplayTextColor = System.Drawing.Color.WhiteSmoke;
            this.buttonVisionCountSetupSave.DragAndDrop = false;
            this.buttonVisionCountSetupSave.EnableText = false;
            this.buttonVisionCountSetupSave.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
            this.buttonVisionCountSetupSave.ForeColor = System.Drawing.Color.Transparent;
            this.buttonVisionCountSetupSave.Location = new System.Drawing.Point(672, 572);
            this.buttonVisionCountSetupSave.Name = "buttonVisionCountSetupSave";
            this.buttonVisionCountSetupSave.Size = new System.Drawing.Size(36, 32);
            this.buttonVisionCountSetupSave.SizeOfFont = 15;
            this.buttonVisionCountSetupSave.TabIndex = 34;
            this.buttonVisionCountSetupSave.Tag = "0";
            this.buttonVisionCountSetupSave.TextAlignment = System.Drawing.StringAlignment.Center;
            this.buttonVisionCountSetupSave.TransparencyEnabled = false;
            this.buttonVisionCountSetupSave.TransparentPoint = new System.Drawing.Point(1, 1);
            this.buttonVisionCountSetupSave.UseAlphaChannel = false;
            this.buttonVisionCountSetupSave.Click += new System.EventHandler(this.buttonVisionCountSetupSave_Click);
            // 
            // panelBottomLineVisionCount
            // 
            this.panelBottomLineVisionCount.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panelBottomLineVisionCount.Location = new System.Drawing.Point(6, 562);
            this.panelBottomLineVisionCount.Name = "panelBottomLineVisionCount";
            this.panelBottomLineVisionCount.Size = new System.Drawing.Size(824, 4);
            this.panelBottomLineVisionCount.TabIndex = 36;
            // 
            // visionCountSetup
            // 
            this.visionCountSetup.BltMethod = GraphicControls.Controls.PELBETRO_Specific.Video_Display.BLT_METHOD.GDI;
            this.visionCountSetup.CurrentUICulture = new System.Globalization.CultureInfo("");
            this.visionCountSetup.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.visionCountSetup.HasChanged = false;
            this.visionCountSetup.LastLoadedOrSavedSettings = null;
            this.visionCountSetup.Location = new System.Drawing.Point(4, 4);
            this.visionCountSetup.Name = "MineNia";
            this.visionCountSetup.Size = new System.Drawing.Size(824, 550);
            this.visionCountSetup.TabIndex = 0;
            this.visionCountSetup.OnCommunicationFrameRateChangedHandler += new GraphicControls.Controls.PELBETRO_Specific.Video_Display.CommunicationFrameRateChangedHandler(this.OnCommunicationFrameRateChangedHandler);
            this.visionCountSetup.VideoStandard = CSEnvironment.ANALOG_VIDEO_INPUT_STANDARD.NTSC;
            // 
            // tabPageSetupRuler
            // 
            this.tabPageSetupRuler.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tabPageSetupRuler.Controls.Add(this.buttonRulerSetupHelp);
            this.tabPageSetupRuler.Controls.Add(this.panelBottomLineVR);
            this.tabPageSetupRuler.Controls.Add(this.buttonRulerSetupReload);
            this.tabPageSetupRuler.Controls.Add(this.buttonRulerSetupSave);
            this.tabPageSetupRuler.Controls.Add(this.rulerSetup);
            this.tabPageSetupRuler.Controls.Add(this.buttonRulerSetupOSK);
            this.tabPageSetupRuler.Location = new System.Drawing.Point(6, 76);
            this.tabPageSetupRuler.Name = "tabPageSetupRuler";
            this.tabPageSetupRuler.Selected = false;
            this.tabPageSetupRuler.Size = new System.Drawing.Size(834, 594);
            this.tabPageSetupRuler.TabIndex = 19;
            this.tabPageSetupRuler.Title = "Virtual Ruler";
            // 
            // buttonRulerSetupHelp
            // 
            this.buttonRulerSetupHelp.AllowToggleWhenEnableFalse = false;
            this.buttonRulerSetupHelp.BackColor = System.Drawing.Color.Transparent;
            this.buttonRulerSetupHelp.DisplayButtonText = "";
            this.buttonRulerSetupHelp.DisplayTextColor = System.Drawing.Color.WhiteSmoke;
            this.buttonRulerSetupHelp.DragAndDrop = false;
            this.buttonRulerSetupHelp.EnableText = false;
            this.buttonRulerSetupHelp.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
            this.buttonRulerSetupHelp.ForeColor = System.Drawing.Color.Transparent;
            this.buttonRulerSetupHelp.Location = new System.Drawing.Point(720, 572);
            this.buttonRulerSetupHelp.Name = "buttonRulerSetupHelp";
            this.buttonRulerSetupHelp.NormalImage = ((System.Drawing.Image)(resources.GetObject("buttonRulerSetupHelp.NormalImage")));
            this.buttonRulerSetupHelp.Size = new System.Drawing.Size(36, 32);
            this.buttonRulerSetupHelp.SizeOfFont = 15;
            this.buttonRulerSetupHelp.TabIndex = 50;
            this.buttonRulerSetupHelp.Tag = "0";
            this.buttonRulerSetupHelp.TextAlignment = System.Drawing.StringAlignment.Center;
            this.buttonRulerSetupHelp.TransparencyEnabled = false;
            this.buttonRulerSetupHelp.TransparentPoint = new System.Drawing.Point(1, 1);
            this.buttonRulerSetupHelp.UseAlphaChannel = false;
            this.buttonRulerSetupHelp.Click += new System.EventHandler(this.buttonRulerSetupHelp_Click);
            // 
            // panelBottomLineVR
            // 
            this.panelBottomLineVR.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panelBottomLineVR.Location = new System.Drawing.Point(6, 562);
            this.panelBottomLineVR.Name = "panelBottomLineVR";
            this.panelBottomLineVR.Size = new System.Drawing.Size(824, 4);
            this.panelBottomLineVR.TabIndex = 49;
            // 
            // buttonRulerSetupReload
            // 
            this.buttonRulerSetupReload.AllowToggleWhenEnableFalse = false;
            this.buttonRulerSetupReload.BackColor = System.Drawing.Color.Transparent;
            this.buttonRulerSetupReload.DisplayButtonText = "";
            this.buttonRulerSetupReload.DisplayTextColor = System.Drawing.Color.WhiteSmoke;
            this.buttonRulerSetupReload.DragAndDrop = false;
            this.buttonRulerSetupReload.EnableText = false;
            this.buttonRulerSetupReload.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
            this.buttonRulerSetupReload.ForeColor = System.Drawing.Color.Transparent;
            this.buttonRulerSetupReload.Location = new System.Drawing.Point(624, 572);
            this.buttonRulerSetupReload.Name = "buttonRulerSetupReload";
            this.buttonRulerSetupReload.NormalImage = ((System.Drawing.Image)(resources.GetObject("buttonRulerSetupReload.NormalImage")));
            this.buttonRulerSetupReload.Size = new System.Drawing.Size(39, 39);
            this.buttonRulerSetupReload.SizeOfFont = 15;
            this.buttonRulerSetupReload.TabIndex = 38;
            this.buttonRulerSetupReload.Tag = "0";
            this.buttonRulerSetupReload.TextAlignment = System.Drawing.StringAlignment.Center;
            this.buttonRulerSetupReload.TransparencyEnabled = false;
            this.buttonRulerSetupReload.TransparentPoint = new System.Drawing.Point(1, 1);
            this.buttonRulerSetupReload.UseAlphaChannel = false;
            this.buttonRulerSetupReload.Visible = false;
            this.buttonRulerSetupReload.Click += new System.EventHandler(this.buttonRulerSetupReload_Click);
            // 
            // buttonRulerSetupSave
            // 
            this.buttonRulerSetupSave.AllowToggleWhenEnableFalse = false;
            this.buttonRulerSetupSave.BackColor = System.Drawing.Color.Transparent;
            this.buttonRulerSetupSave.DisplayButtonText = "";
            this.buttonRulerSetupSave.DisplayTextColor = System.Drawing.Color.WhiteSmoke;
            this.buttonRulerSetupSave.DragAndDrop = false;
            this.buttonRulerSetupSave.EnableText = false;
            this.buttonRulerSetupSave.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
            this.buttonRulerSetupSave.ForeColor = System.Drawing.Color.Transparent;
            this.buttonRulerSetupSave.Location = new System.Drawing.Point(672, 572);
            this.buttonRulerSetupSave.Name = "buttonRulerSetupSave";
            this.buttonRulerSetupSave.NormalImage = ((System.Drawing.Image)(resources.GetObject("buttonRulerSetupSave.NormalImage")));
            this.buttonRulerSetupSave.Size = new System.Drawing.Size(36, 32);
            this.buttonRulerSetupSave.SizeOfFont = 15;
            this.buttonRulerSetupSave.TabIndex = 37;
            this.buttonRulerSetupSave.Tag = "0";
            this.buttonRulerSetupSave.TextAlignment = System.Drawing.StringAlignment.Center;
            this.buttonRulerSetupSave.TransparencyEnabled = false;
            this.buttonRulerSetupSave.TransparentPoint = new System.Drawing.Point(1, 1);
            this.buttonRulerSetupSave.UseAlphaChannel = false;
            this.buttonRulerSetupSave.Click += new System.EventHandler(this.buttonRulerSetupSave_Click);

            // 
            // rulerSetup
            // 
            this.rulerSetup.CurrentUICulture = new System.Globalization.CultureInfo("");
            this.rulerSetup.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
            this.rulerSetup.HasChanged = false;
            this.rulerSetup.LastLoadedOrSavedSettings = null;
            this.rulerSetup.Location = new System.Drawing.Point(4, 4);
            this.rulerSetup.Name = "rulerSetup";
            this.rulerSetup.Size = new System.Drawing.Size(824, 560);
            this.rulerSetup.TabIndex = 0;
            this.rulerSetup.OnCommunicationFrameRateChangedHandler += new GraphicControls.Controls.PELBETRO_Specific.Video_Display.CommunicationFrameRateChangedHandler(this.OnCommunicationFrameRateChangedHandler);
            // 
            // buttonRulerSetupOSK
            // 
            this.buttonRulerSetupOSK.AllowToggleWhenEnableFalse = false;
            this.buttonRulerSetupOSK.BackColor = System.Drawing.Color.Transparent;
            this.buttonRulerSetupOSK.DisplayButtonText = "";
            this.buttonRulerSetupOSK.DisplayTextColor = System.Drawing.Color.WhiteSmoke;
            this.buttonRulerSetupOSK.DragAndDrop = false;
            this.buttonRulerSetupOSK.EnableText = false;
            this.buttonRulerSetupOSK.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
            this.buttonRulerSetupOSK.ForeColor = System.Drawing.Color.Transparent;
            this.buttonRulerSetupOSK.Location = new System.Drawing.Point(768, 572);
            this.buttonRulerSetupOSK.Name = "buttonRulerSetupOSK";
            this.buttonRulerSetupOSK.NormalImage = ((System.Drawing.Image)(resources.GetObject("buttonRulerSetupOSK.NormalImage")));
            this.buttonRulerSetupOSK.Size = new System.Drawing.Size(36, 32);
            this.buttonRulerSetupOSK.SizeOfFont = 15;
            this.buttonRulerSetupOSK.TabIndex = 43;
            this.buttonRulerSetupOSK.Tag = "0";
            this.buttonRulerSetupOSK.TextAlignment = System.Drawing.StringAlignment.Center;
            this.buttonRulerSetupOSK.TransparencyEnabled = false;
            this.buttonRulerSetupOSK.TransparentPoint = new System.Drawing.Point(1, 1);
            this.buttonRulerSetupOSK.UseAlphaChannel = false;
            this.buttonRulerSetupOSK.Click += new System.EventHandler(this.OnButtonSetupRequestDisplayOSK);
            // 
            // tabPageConnections
            // 
            this.tabPageConnections.Location = new System.Drawing.Point(0, 0);
            this.tabPageConnections.Name = "tabPageConnections";
            this.tabPageConnections.Selected = false;
            this.tabPageConnections.Size = new System.Drawing.Size(851, 645);
            this.tabPageConnections.TabIndex = 3;
            this.tabPageConnections.Title = "Connections";		
			// 
			// button64Live
			// 
			this.button64Live.AllowInactive = false;
			this.button64Live.AllowToggleWhenEnableFalse = false;
			this.button64Live.BackColor = System.Drawing.Color.Transparent;
			this.button64Live.DisplayButtonText = "";
			this.button64Live.DisplayTextColor = System.Drawing.Color.WhiteSmoke;
			this.button64Live.DragAndDrop = false;
			this.button64Live.EnableClick = false;
			this.button64Live.EnableText = false;
			this.button64Live.EnableToggle = true;
			this.button64Live.ForeColor = System.Drawing.Color.Transparent;
			this.button64Live.Location = new System.Drawing.Point(328, 8);
			this.button64Live.Name = "button64Live";
			this.button64Live.NormalImage = ((System.Drawing.Image)(resources.GetObject("button64Live.NormalImage")));
			this.button64Live.NotifyOnInactive = false;
			this.button64Live.Size = new System.Drawing.Size(34, 37);
			this.button64Live.SizeOfFont = 15;
			this.button64Live.TabIndex = 35;
			this.button64Live.Tag = "8";
			this.button64Live.TextAlignment = System.Drawing.StringAlignment.Center;
			this.button64Live.TransparencyEnabled = false;
			this.button64Live.TransparentPoint = new System.Drawing.Point(1, 1);
			this.button64Live.UseAlphaChannel = false;
			this.button64Live.Toggled += new System.EventHandler(this.buttonLayoutLive_Toggled);
			// 
			// button16Live
			// 
			this.button16Live.AllowInactive = false;
			this.button16Live.AllowToggleWhenEnableFalse = false;
			this.button16Live.BackColor = System.Drawing.Color.Transparent;
			this.button16Live.DisplayButtonText = "";
			this.button16Live.DisplayTextColor = System.Drawing.Color.WhiteSmoke;
			this.button16Live.DragAndDrop = false;
			this.button16Live.EnableClick = false;
			this.button16Live.EnableText = false;
			this.button16Live.EnableToggle = true;
			this.button16Live.ForeColor = System.Drawing.Color.Transparent;
			this.button16Live.Location = new System.Drawing.Point(208, 8);
			this.button16Live.Name = "button16Live";
			this.button16Live.NormalImage = ((System.Drawing.Image)(resources.GetObject("button16Live.NormalImage")));
			this.button16Live.NotifyOnInactive = false;
			this.button16Live.Size = new System.Drawing.Size(34, 37);
			this.button16Live.SizeOfFont = 15;
			this.button16Live.TabIndex = 34;
			this.button16Live.Tag = "5";
			this.button16Live.TextAlignment = System.Drawing.StringAlignment.Center;
			this.button16Live.TransparencyEnabled = false;
			this.button16Live.TransparentPoint = new System.Drawing.Point(1, 1);
			this.button16Live.UseAlphaChannel = false;
			this.button16Live.Toggled += new System.EventHandler(this.buttonLayoutLive_Toggled);
			// 
			// button13Live
			// 
			this.button13Live.AllowInactive = false;
			this.button13Live.AllowToggleWhenEnableFalse = false;
			this.button13Live.BackColor = System.Drawing.Color.Transparent;
			this.button13Live.DisplayButtonText = "";
			this.button13Live.DisplayTextColor = System.Drawing.Color.WhiteSmoke;
			this.button13Live.DragAndDrop = false;
			this.button13Live.EnableClick = false;
			this.button13Live.EnableText = false;
			this.button13Live.EnableToggle = true;
			this.button13Live.ForeColor = System.Drawing.Color.Transparent;
			this.button13Live.Location = new System.Drawing.Point(168, 8);
			this.button13Live.Name = "button13Live";
			this.button13Live.NormalImage = ((System.Drawing.Image)(resources.GetObject("button13Live.NormalImage")));
			this.button13Live.NotifyOnInactive = false;
			this.button13Live.Size = new System.Drawing.Size(34, 37);
			this.button13Live.SizeOfFont = 15;
			this.button13Live.TabIndex = 33;
			this.button13Live.Tag = "4";
			this.button13Live.TextAlignment = System.Drawing.StringAlignment.Center;
			this.button13Live.TransparencyEnabled = false;
			this.button13Live.TransparentPoint = new System.Drawing.Point(1, 1);
			this.button13Live.UseAlphaChannel = false;
			this.button13Live.Toggled += new System.EventHandler(this.buttonLayoutLive_Toggled);
			// 
			// button10Live
			// 
			this.button10Live.AllowInactive = false;
			this.button10Live.AllowToggleWhenEnableFalse = false;
			this.button10Live.BackColor = System.Drawing.Color.Transparent;
			this.button10Live.DisplayButtonText = "";
			this.button10Live.DisplayTextColor = System.Drawing.Color.WhiteSmoke;
			this.button10Live.DragAndDrop = false;
			this.button10Live.EnableClick = false;
			this.button10Live.EnableText = false;
			this.button10Live.EnableToggle = true;
			this.button10Live.ForeColor = System.Drawing.Color.Transparent;
			this.button10Live.Location = new System.Drawing.Point(128, 8);
			this.button10Live.Name = "button10Live";
			this.button10Live.NormalImage = ((System.Drawing.Image)(resources.GetObject("button10Live.NormalImage")));
			this.button10Live.NotifyOnInactive = false;
			this.button10Live.Size = new System.Drawing.Size(34, 37);
			this.button10Live.SizeOfFont = 15;
			this.button10Live.TabIndex = 32;
			this.button10Live.Tag = "3";
			this.button10Live.TextAlignment = System.Drawing.StringAlignment.Center;
			this.button10Live.TransparencyEnabled = false;
			this.button10Live.TransparentPoint = new System.Drawing.Point(1, 1);
			this.button10Live.UseAlphaChannel = false;
			this.button10Live.Toggled += new System.EventHandler(this.buttonLayoutLive_Toggled);
			// 
			// button9Live
			// 
			this.button9Live.AllowInactive = false;
			this.button9Live.AllowToggleWhenEnableFalse = false;
			this.button9Live.BackColor = System.Drawing.Color.Transparent;
			this.button9Live.DisplayButtonText = "";
			this.button9Live.DisplayTextColor = System.Drawing.Color.WhiteSmoke;
			this.button9Live.DragAndDrop = false;
			this.button9Live.EnableClick = false;
			this.button9Live.EnableText = false;
			this.button9Live.EnableToggle = true;
			this.button9Live.ForeColor = System.Drawing.Color.Transparent;
			this.button9Live.Location = new System.Drawing.Point(88, 8);
			this.button9Live.Name = "button9Live";
			this.button9Live.NormalImage = ((System.Drawing.Image)(resources.GetObject("button9Live.NormalImage")));
			this.button9Live.NotifyOnInactive = false;
			this.button9Live.Size = new System.Drawing.Size(34, 37);
			this.button9Live.SizeOfFont = 15;
			this.button9Live.TabIndex = 31;
			this.button9Live.Tag = "2";
			this.button9Live.TextAlignment = System.Drawing.StringAlignment.Center;
			this.button9Live.TransparencyEnabled = false;
			this.button9Live.TransparentPoint = new System.Drawing.Point(1, 1);
			this.button9Live.UseAlphaChannel = false;
			this.button9Live.Toggled += new System.EventHandler(this.buttonLayoutLive_Toggled);
			// 
			// button6Live
			// 
			this.button6Live.AllowInactive = false;
			this.button6Live.AllowToggleWhenEnableFalse = false;
			this.button6Live.BackColor = System.Drawing.Color.Transparent;
			this.button6Live.DisplayButtonText = "";
			this.button6Live.DisplayTextColor = System.Drawing.Color.WhiteSmoke;
			this.button6Live.DragAndDrop = false;
			this.button6Live.EnableClick = false;
			this.button6Live.EnableText = false;
			this.button6Live.EnableToggle = true;
			this.button6Live.ForeColor = System.Drawing.Color.Transparent;
			this.button6Live.Location = new System.Drawing.Point(48, 8);
			this.button6Live.Name = "button6Live";
			this.button6Live.NormalImage = ((System.Drawing.Image)(resources.GetObject("button6Live.NormalImage")));
			this.button6Live.NotifyOnInactive = false;
			this.button6Live.Size = new System.Drawing.Size(34, 37);
			this.button6Live.SizeOfFont = 15;
			this.button6Live.TabIndex = 30;
			this.button6Live.Tag = "1";
			this.button6Live.TextAlignment = System.Drawing.StringAlignment.Center;
			this.button6Live.TransparencyEnabled = false;
			this.button6Live.TransparentPoint = new System.Drawing.Point(1, 1);
			this.button6Live.UseAlphaChannel = false;
			this.button6Live.Toggled += new System.EventHandler(this.buttonLayoutLive_Toggled);
			// 
			// button4Live
			// 
			this.button4Live.AllowInactive = false;
			this.button4Live.AllowToggleWhenEnableFalse = false;
			this.button4Live.BackColor = System.Drawing.Color.Transparent;
			this.button4Live.DisplayButtonText = "";
			this.button4Live.DisplayTextColor = System.Drawing.Color.WhiteSmoke;
			this.button4Live.DragAndDrop = false;
			this.button4Live.EnableClick = false;
			this.button4Live.EnableText = false;
			this.button4Live.EnableToggle = true;
			this.button4Live.ForeColor = System.Drawing.Color.Transparent;
			this.button4Live.Location = new System.Drawing.Point(8, 8);
			this.button4Live.Name = "button4Live";
			this.button4Live.NormalImage = ((System.Drawing.Image)(resources.GetObject("button4Live.NormalImage")));
			this.button4Live.NotifyOnInactive = false;
			this.button4Live.Size = new System.Drawing.Size(34, 37);
			this.button4Live.SizeOfFont = 15;
			this.button4Live.TabIndex = 29;
			this.button4Live.Tag = "0";
			this.button4Live.TextAlignment = System.Drawing.StringAlignment.Center;
			this.button4Live.TransparencyEnabled = false;
			this.button4Live.TransparentPoint = new System.Drawing.Point(1, 1);
			this.button4Live.UseAlphaChannel = false;
			this.button4Live.Toggled += new System.EventHandler(this.buttonLayoutLive_Toggled);

			// 
			// buttonFSLive
			// 
			this.buttonFSLive.AllowToggleWhenEnableFalse = false;
			this.buttonFSLive.BackColor = System.Drawing.Color.Transparent;
			this.buttonFSLive.DisplayButtonText = "";
			this.buttonFSLive.DisplayTextColor = System.Drawing.Color.WhiteSmoke;
			this.buttonFSLive.DragAndDrop = false;
			this.buttonFSLive.EnableText = false;
			this.buttonFSLive.ForeColor = System.Drawing.Color.Transparent;
			this.buttonFSLive.Location = new System.Drawing.Point(368, 8);
			this.buttonFSLive.Name = "buttonFSLive";
			this.buttonFSLive.NormalImage = ((System.Drawing.Image)(resources.GetObject("buttonFSLive.NormalImage")));
			this.buttonFSLive.Size = new System.Drawing.Size(34, 37);
			this.buttonFSLive.SizeOfFont = 15;
			this.buttonFSLive.TabIndex = 28;
			this.buttonFSLive.Tag = "-1";
			this.buttonFSLive.TextAlignment = System.Drawing.StringAlignment.Center;
			this.buttonFSLive.TransparencyEnabled = false;
			this.buttonFSLive.TransparentPoint = new System.Drawing.Point(1, 1);
			this.buttonFSLive.UseAlphaChannel = false;
			this.buttonFSLive.Click += new System.EventHandler(this.buttonLayoutLive_Toggled); 
			// 
			// comboBoxActiveServer
			// 
			this.comboBoxActiveServer.BackColor = System.Drawing.SystemColors.Control;
			this.comboBoxActiveServer.DropDownWidth = 136;
			this.comboBoxActiveServer.Location = new System.Drawing.Point(56, 32);
			this.comboBoxActiveServer.Name = "comboBoxActiveServer";
			this.comboBoxActiveServer.SelectedIndex = -1;
			this.comboBoxActiveServer.SelectedItem = null;
			this.comboBoxActiveServer.Size = new System.Drawing.Size(136, 21);
			this.comboBoxActiveServer.TabIndex = 37;
			this.comboBoxActiveServer.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
			this.comboBoxActiveServer.Visible = false;
			this.comboBoxActiveServer.VisibleItemsNumber = 8;
			this.comboBoxActiveServer.SelectedIndexChanged += new System.EventHandler(this.comboBoxActiveServer_SelectedIndexChanged);
			// 
			// labelActiveServer
			// 
			this.labelActiveServer.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(83)), ((System.Byte)(88)), ((System.Byte)(94)));
			this.labelActiveServer.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.labelActiveServer.ForeColor = System.Drawing.SystemColors.HighlightText;
			this.labelActiveServer.Location = new System.Drawing.Point(56, 6);
			this.labelActiveServer.Name = "labelActiveServer";
			this.labelActiveServer.Size = new System.Drawing.Size(96, 16);
			this.labelActiveServer.TabIndex = 38;
			this.labelActiveServer.Text = "Active Server:";
			this.labelActiveServer.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.labelActiveServer.Visible = false;
			 
			// 
			// buttonLiveMode
			// 
			this.buttonLiveMode.AllowInactive = false;
			this.buttonLiveMode.AllowToggleWhenEnableFalse = false;
			this.buttonLiveMode.BackColor = System.Drawing.Color.Transparent;
			this.buttonLiveMode.DisplayButtonText = "";
			this.buttonLiveMode.DisplayTextColor = System.Drawing.Color.WhiteSmoke;
			this.buttonLiveMode.DragAndDrop = false;
			this.buttonLiveMode.EnableClick = true;
			this.buttonLiveMode.Enabled = false;
			this.buttonLiveMode.EnableText = false;
			this.buttonLiveMode.EnableToggle = true;
			this.buttonLiveMode.ForeColor = System.Drawing.Color.Transparent;
			this.buttonLiveMode.Location = new System.Drawing.Point(16, 8);
			this.buttonLiveMode.Name = "buttonLiveMode";
			this.buttonLiveMode.NormalImage = ((System.Drawing.Image)(resources.GetObject("buttonLiveMode.NormalImage")));
			this.buttonLiveMode.NotifyOnInactive = true;
			this.buttonLiveMode.Size = new System.Drawing.Size(38, 38);
			this.buttonLiveMode.SizeOfFont = 15;
			this.buttonLiveMode.TabIndex = 24;
			this.buttonLiveMode.TextAlignment = System.Drawing.StringAlignment.Center;
			this.buttonLiveMode.TransparencyEnabled = false;
			this.buttonLiveMode.TransparentPoint = new System.Drawing.Point(1, 1);
			this.buttonLiveMode.UseAlphaChannel = false;
			this.buttonLiveMode.Click += new System.EventHandler(this.buttonLiveMode_Click);
			this.buttonLiveMode.Toggled += new EventHandler(this.buttonLiveMode_Toggled);
			// 
			// buttonPACDM
			// 
			this.buttonPACDM.AllowToggleWhenEnableFalse = false;
			this.buttonPACDM.BackColor = System.Drawing.Color.Transparent;
			this.buttonPACDM.DisplayButtonText = "";
			this.buttonPACDM.DisplayTextColor = System.Drawing.Color.WhiteSmoke;
			this.buttonPACDM.DragAndDrop = false;
			this.buttonPACDM.EnableText = false;
			this.buttonPACDM.ForeColor = System.Drawing.Color.Transparent;
			this.buttonPACDM.Location = new System.Drawing.Point(212, 8);
			this.buttonPACDM.Name = "buttonPACDM";
			this.buttonPACDM.NormalImage = ((System.Drawing.Image)(resources.GetObject("buttonPACDM.NormalImage")));
			this.buttonPACDM.Size = new System.Drawing.Size(38, 38);
			this.buttonPACDM.SizeOfFont = 15;
			this.buttonPACDM.TabIndex = 30;
			this.buttonPACDM.TabStop = false;
			this.buttonPACDM.TextAlignment = System.Drawing.StringAlignment.Center;
			this.buttonPACDM.TransparencyEnabled = false;
			this.buttonPACDM.TransparentPoint = new System.Drawing.Point(1, 1);
			this.buttonPACDM.UseAlphaChannel = false;
			this.buttonPACDM.Visible = false;
			this.buttonPACDM.Click += new System.EventHandler(this.buttonPACDM_Click);
			// 
			// button2wayAudio
			// 
			this.button2wayAudio.Enabled = false;
			this.button2wayAudio.AllowToggleWhenEnableFalse = false;
			this.button2wayAudio.BackColor = System.Drawing.Color.Transparent;
			this.button2wayAudio.DisplayButtonText = "";
			this.button2wayAudio.DisplayTextColor = System.Drawing.Color.WhiteSmoke;
			this.button2wayAudio.DragAndDrop = false;
			this.button2wayAudio.EnableText = false;
			this.button2wayAudio.ForeColor = System.Drawing.Color.Transparent;
			this.button2wayAudio.Location = new System.Drawing.Point(300, 8);
			this.button2wayAudio.Name = "button2wayAudio";
			this.button2wayAudio.NormalImage = ((System.Drawing.Image)(resources.GetObject("button2wayAudio.NormalImage")));
			this.button2wayAudio.Size = new System.Drawing.Size(38, 38);
			this.button2wayAudio.SizeOfFont = 15;
			this.button2wayAudio.TabIndex = 24;
			this.button2wayAudio.TabStop = false;
			this.button2wayAudio.Tag = "0";
			this.button2wayAudio.TextAlignment = System.Drawing.StringAlignment.Center;
			this.button2wayAudio.TransparencyEnabled = false;
			this.button2wayAudio.TransparentPoint = new System.Drawing.Point(1, 1);
			this.button2wayAudio.UseAlphaChannel = false;
			this.button2wayAudio.Click += new System.EventHandler(this.button2wayAudio_Click);
			// 
			// exportLogDialog
			// 
			this.exportLogDialog.DefaultExt = "*.txt";
			this.exportLogDialog.RestoreDirectory = true;
			this.exportLogDialog.Title = "Export Log Filename";
			// 
			// panel_Top
			// 
			this.panel_Top.Controls.Add(this.panel_Top_Center);
			this.panel_Top.Controls.Add(this.panel_Logo);
			this.panel_Top.Controls.Add(this.panel_Top_Left);
			this.panel_Top.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel_Top.Location = new System.Drawing.Point(0, 0);
			this.panel_Top.Name = "panel_Top";
			this.panel_Top.Size = new System.Drawing.Size(1024, 58);
			this.panel_Top.TabIndex = 42;
			// 
			// panel_Top_Center
			// 
			this.panel_Top_Center.BackColor = System.Drawing.SystemColors.Control;
			this.panel_Top_Center.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel_Top_Center.BackgroundImage")));
			this.panel_Top_Center.Controls.Add(this.button25Live);
			this.panel_Top_Center.Controls.Add(this.button9Live);
			this.panel_Top_Center.Controls.Add(this.button10Live);
			this.panel_Top_Center.Controls.Add(this.button13Live);
			this.panel_Top_Center.Controls.Add(this.button16Live);
			this.panel_Top_Center.Controls.Add(this.button36Live);
			this.panel_Top_Center.Controls.Add(this.button64Live);
			this.panel_Top_Center.Controls.Add(this.buttonFSLive);
			this.panel_Top_Center.Controls.Add(this.button4Live);
			this.panel_Top_Center.Controls.Add(this.button6Live);
			this.panel_Top_Center.Location = new System.Drawing.Point(348, 0);
			this.panel_Top_Center.Name = "panel_Top_Center";
			this.panel_Top_Center.Size = new System.Drawing.Size(517, 58);
			this.panel_Top_Center.TabIndex = 42;
			// 
			// button25Live
			// 
			this.button25Live.AllowInactive = false;
			this.button25Live.AllowToggleWhenEnableFalse = false;
			this.button25Live.BackColor = System.Drawing.Color.Transparent;
			this.button25Live.DisplayButtonText = "";
			this.button25Live.DisplayTextColor = System.Drawing.Color.WhiteSmoke;
			this.button25Live.DragAndDrop = false;
			this.button25Live.EnableClick = false;
			this.button25Live.EnableText = false;
			this.button25Live.EnableToggle = true;
			this.button25Live.ForeColor = System.Drawing.Color.Transparent;
			this.button25Live.Location = new System.Drawing.Point(248, 8);
			this.button25Live.Name = "button25Live";
			this.button25Live.NormalImage = ((System.Drawing.Image)(resources.GetObject("button25Live.NormalImage")));
			this.button25Live.NotifyOnInactive = false;
			this.button25Live.Size = new System.Drawing.Size(34, 37);
			this.button25Live.SizeOfFont = 15;
			this.button25Live.TabIndex = 37;
			this.button25Live.Tag = "6";
			this.button25Live.TextAlignment = System.Drawing.StringAlignment.Center;
			this.button25Live.TransparencyEnabled = false;
			this.button25Live.TransparentPoint = new System.Drawing.Point(1, 1);
			this.button25Live.UseAlphaChannel = false;
			this.button25Live.Toggled += new System.EventHandler(this.buttonLayoutLive_Toggled);
			// 
			// button36Live
			// 
			this.button36Live.AllowInactive = false;
			this.button36Live.AllowToggleWhenEnableFalse = false;
			this.button36Live.BackColor = System.Drawing.Color.Transparent;
			this.button36Live.DisplayButtonText = "";
			this.button36Live.DisplayTextColor = System.Drawing.Color.WhiteSmoke;
			this.button36Live.DragAndDrop = false;
			this.button36Live.EnableClick = false;
			this.button36Live.EnableText = false;
			this.button36Live.EnableToggle = true;
			this.button36Live.ForeColor = System.Drawing.Color.Transparent;
			this.button36Live.Location = new System.Drawing.Point(288, 8);
			this.button36Live.Name = "button36Live";
			this.button36Live.NormalImage = ((System.Drawing.Image)(resources.GetObject("button36Live.NormalImage")));
			this.button36Live.NotifyOnInactive = false;
			this.button36Live.Size = new System.Drawing.Size(34, 37);
			this.button36Live.SizeOfFont = 15;
			this.button36Live.TabIndex = 36;
			this.button36Live.Tag = "7";
			this.button36Live.TextAlignment = System.Drawing.StringAlignment.Center;
			this.button36Live.TransparencyEnabled = false;
			this.button36Live.TransparentPoint = new System.Drawing.Point(1, 1);
			this.button36Live.UseAlphaChannel = false;
			this.button36Live.Toggled += new System.EventHandler(this.buttonLayoutLive_Toggled);
			// 
			// panel_Top_Right
			// 
			this.panel_Top_Right.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel_Top_Right.BackgroundImage")));
			this.panel_Top_Right.Controls.Add(this.comboBoxActiveServer);
			this.panel_Top_Right.Controls.Add(this.labelActiveServer);
			this.panel_Top_Right.Dock = System.Windows.Forms.DockStyle.Right;
			this.panel_Top_Right.Location = new System.Drawing.Point(728, 0);
			this.panel_Top_Right.Name = "panel_Top_Right";
			this.panel_Top_Right.Size = new System.Drawing.Size(200, 58);
			this.panel_Top_Right.TabIndex = 44;
			// 
			// panel_Logo
			// 
			this.panel_Logo.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel_Logo.BackgroundImage")));
			this.panel_Logo.Location = new System.Drawing.Point(864, 0);
			this.panel_Logo.Name = "panel_Logo";
			this.panel_Logo.Size = new System.Drawing.Size(160, 58);
			this.panel_Logo.TabIndex = 41;
			// 
			// panel_Top_Left
			// 
			this.panel_Top_Left.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel_Top_Left.BackgroundImage")));
			this.panel_Top_Left.Controls.Add(this.buttonLiveMode);
			this.panel_Top_Left.Controls.Add(this.buttonSearchMode);
			this.panel_Top_Left.Controls.Add(this.buttonSetupMode);
			this.panel_Top_Left.Controls.Add(this.buttonPACDM);
			this.panel_Top_Left.Controls.Add(this.button2wayAudio);
			this.panel_Top_Left.Controls.Add(this.buttonConnectionManagement);
			this.panel_Top_Left.Location = new System.Drawing.Point(0, 0);
			this.panel_Top_Left.Name = "panel_Top_Left";
			this.panel_Top_Left.Size = new System.Drawing.Size(347, 58);
			this.panel_Top_Left.TabIndex = 43;
			// 
			// mainMenuMain
			// 
			this.mainMenuMain.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
			this.menuItemFile,
			this.menuItemView,
			this.menuItemTool,
			this.menuItemHelp,
			this.menuItemMsg});
			// 
			// menuItemFile
			// 
			this.menuExMain.SetImageIndex(this.menuItemFile, -1);
			this.menuItemFile.Index = 0;
			this.menuItemFile.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
			this.menuItemMinimize,
			this.menuItemExit});
			this.menuItemFile.OwnerDraw = true;
			this.menuItemFile.Text = "&File";
			// 
			// menuItemMinimize
			// 
			this.menuExMain.SetImageIndex(this.menuItemMinimize, -1);
			this.menuItemMinimize.Index = 0;
			this.menuItemMinimize.OwnerDraw = true;
			this.menuItemMinimize.Text = "Minimize";
			// 
			// menuItemExit
			// 
			this.menuExMain.SetImageIndex(this.menuItemExit, -1);
			this.menuItemExit.Index = 1;
			this.menuItemExit.OwnerDraw = true;
			this.menuItemExit.Text = "Exit";
			// 
			// menuItemView
			// 
			this.menuExMain.SetImageIndex(this.menuItemView, -1);
			this.menuItemView.Index = 1;
			this.menuItemView.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
			this.menuItemDisableAll,
			this.menuItemResetDigital,
			this.menuItem1,
			this.menuItemSimpleMode,
			this.menuItemTreeMode,
			this.menuItemDIV,
			this.menuItemLiveMode,
			this.qTimeItem});
			this.menuItemView.OwnerDraw = true;
			this.menuItemView.Text = "View";
			// 
			// menuItemDisableAll
			// 
			this.menuItemDisableAll.Enabled = false;
			this.menuExMain.SetImageIndex(this.menuItemDisableAll, -1);
			this.menuItemDisableAll.Index = 0;
			this.menuItemDisableAll.OwnerDraw = true;
			this.menuItemDisableAll.Text = "Disable All";
			this.menuItemDisableAll.Click += new System.EventHandler(this.menuItemDisableAll_Click);
			// 
			// menuItemResetDigital
			// 
			this.menuItemResetDigital.Enabled = false;
			this.menuExMain.SetImageIndex(this.menuItemResetDigital, -1);
			this.menuItemResetDigital.Index = 1;
			this.menuItemResetDigital.OwnerDraw = true;
			this.menuItemResetDigital.Text = "Disable All";
			this.menuItemResetDigital.Click += new System.EventHandler(this.menuItemResetDigital_Click);
			// 
			// menuItem1
			// 
			this.menuExMain.SetImageIndex(this.menuItem1, -1);
			this.menuItem1.Index = 2;
			this.menuItem1.OwnerDraw = true;
			this.menuItem1.Text = "-";
			// 
			// menuItemSimpleMode
			// 
			this.menuExMain.SetImageIndex(this.menuItemSimpleMode, -1);
			this.menuItemSimpleMode.Index = 3;
			this.menuItemSimpleMode.OwnerDraw = true;
			this.menuItemSimpleMode.Text = "Simple View";
			this.menuItemSimpleMode.Click += new System.EventHandler(this.menuItemSimpleMode_Click);
			// 
			// menuItemTreeMode
			// 
			this.menuItemTreeMode.Checked = true;
			this.menuExMain.SetImageIndex(this.menuItemTreeMode, -1);
			this.menuItemTreeMode.Index = 4;
			this.menuItemTreeMode.OwnerDraw = true;
			this.menuItemTreeMode.Text = "Tree View";
			this.menuItemTreeMode.Click += new System.EventHandler(this.menuItemTreeMode_Click);
			// 
			// menuItemDIV
			// 
			this.menuExMain.SetImageIndex(this.menuItemDIV, -1);
			this.menuItemDIV.Index = 5;
			this.menuItemDIV.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
			this.menuItemDIV4,
			this.menuItemDIV6,
			this.menuItemDIV9,
			this.menuItemDIV10,
			this.menuItemDIV13,
			this.menuItemDIV16,
			this.menuItemDIV25,
			this.menuItemDIV36,
			this.menuItemDIV64});
			this.menuItemDIV.OwnerDraw = true;
			this.menuItemDIV.Text = "Screen Divisions";
			// 
			// menuItemDIV4
			// 
			this.menuExMain.SetImageIndex(this.menuItemDIV4, -1);
			this.menuItemDIV4.Index = 0;
			this.menuItemDIV4.OwnerDraw = true;
			this.menuItemDIV4.Text = "4 Divisions";
			this.menuItemDIV4.Click += new System.EventHandler(this.menuItemDIV4_Click);
			// 
			// menuItemDIV6
			// 
			this.menuExMain.SetImageIndex(this.menuItemDIV6, -1);
			this.menuItemDIV6.Index = 1;
			this.menuItemDIV6.OwnerDraw = true;
			this.menuItemDIV6.Text = "6 Divisions";
			this.menuItemDIV6.Click += new System.EventHandler(this.menuItemDIV6_Click);
			// 
			// menuItemDIV9
			// 
			this.menuExMain.SetImageIndex(this.menuItemDIV9, -1);
			this.menuItemDIV9.Index = 2;
			this.menuItemDIV9.OwnerDraw = true;
			this.menuItemDIV9.Text = "9 Divisions";
		}
		#endregion
	}
}
