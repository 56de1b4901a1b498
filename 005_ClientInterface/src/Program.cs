/*
 * Configures part of the main window: it wires menu items to click handlers, sets up the image
 * list, left panel and status bar, sets form properties, and then resumes layout on the form's
 * containers.
 */
#region Using directives

using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using GraphicControls.Controls;
using GraphicControls.Controls.PELBETRO_Specific.Main_Form;
using GraphicControls.Controls.PELBETRO_Specific.User_Management;
using GraphicControls.Controls.PELBETRO_Specific.VisionCount_Setup;

#endregion

namespace ClientInterface
{
    public partial class MainForm : GraphicControls.Controls.PELBETRO_Specific.Main_Form.MainForm,
                            GraphicControls.Controls.PELBETRO_Specific.Globalization_Interface.GlobalizationInterface
    {
				/// <summary>
				/// The final ResumeLayout(false) calls apply the settings made above without
				/// forcing an immediate relayout.
				/// </summary>
				private void InitializeComponentPart9()
				{

					// object resource manager
					System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(MainForm));
					this.menuItemDIV9.Click += new System.EventHandler(this.menuItemDIV9_Click);
					this.menuExMain.SetImageIndex(this.menuItemDIV10, -1);
					this.menuItemDIV10.Index = 3;
                    
					this.menuItemDIV10.OwnerDraw = true;
					this.menuItemDIV10.Text = "10 Divisions";
					this.menuItemDIV10.Click += new System.EventHandler(this.menuItemDIV10_Click);
					this.menuExMain.SetImageIndex(this.menuItemDIV13, -1);
					this.menuItemDIV13.Index = 4;
                    
					this.menuItemDIV13.OwnerDraw = true;
					this.menuItemDIV13.Text = "13 Divisions";
					this.menuItemDIV13.Click += new System.EventHandler(this.menuItemDIV13_Click);
					this.menuExMain.SetImageIndex(this.menuItemDIV16, -1);
					this.menuItemDIV16.Index = 5;
                    
					this.menuItemDIV16.OwnerDraw = true;
					this.menuItemDIV16.Text = "16 Divisions";
					this.menuItemDIV16.Click += new System.EventHandler(this.menuItemDIV16_Click);
					this.menuExMain.SetImageIndex(this.menuItemDIV25, -1);
					this.menuItemDIV25.Index = 6;
                    
					this.menuItemDIV25.OwnerDraw = true;
					this.menuItemDIV25.Text = "25 Divisions";
					this.menuItemDIV25.Click += new System.EventHandler(this.menuItemDIV25_Click);
					this.menuExMain.SetImageIndex(this.menuItemDIV36, -1);
					this.menuItemDIV36.Index = 7;
                    
					this.menuItemDIV36.OwnerDraw = true;
					this.menuItemDIV36.Text = "36 Divisions";
					this.menuItemDIV36.Click += new System.EventHandler(this.menuItemDIV36_Click);
					this.menuExMain.SetImageIndex(this.menuItemDIV64, -1);
					this.menuItemDIV64.Index = 8;
                    
					this.menuItemDIV64.OwnerDraw = true;
					this.menuItemDIV64.Text = "64 Divisions";
					this.menuItemDIV64.Click += new System.EventHandler(this.menuItemDIV64_Click);			
					this.menuExMain.SetImageIndex(this.menuItemLiveMode, -1);
					this.menuItemLiveMode.Index = 6;
                    
					this.menuItemLiveMode.OwnerDraw = true;
					this.menuItemLiveMode.Text = "Live Mode";
					this.menuItemLiveMode.Click += new System.EventHandler(this.menuItemLiveMode_Click);
					this.menuExMain.SetImageIndex(this.qTimeItem, -1);
					this.qTimeItem.OwnerDraw = true;
					this.qTimeItem.Text = "QTime";
					this.qTimeItem.Click += new System.EventHandler(this.qtimeItem_Click);
					this.qTimeItem.Checked = false;
					////
					///MainMenu - Tool
					///
					this.menuExMain.SetImageIndex(this.menuItemTool, -1);
					this.menuItemTool.Index = 2;
                    
					this.menuItemTool.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																												this.menuItemSetup,
																												this.menuItemViewSearchMode,
																												this.menuItemToolSeparate,
																												this.menuItemBackup,
																												this.menuItemScheduleBackup,
																												this.menuItemToolSeparate1,
																												this.menuItemVirtualKeyboard,
																												this.menuItemDeleteTempFiles});
					this.menuItemTool.OwnerDraw = true;
					this.menuItemTool.Text = "Tools";
					this.menuExMain.SetImageIndex(this.menuItemSetup, -1);
					this.menuItemSetup.Index = 0;
                    
					this.menuItemSetup.OwnerDraw = true;
					this.menuItemSetup.Text = "Setup Mode";
					this.menuItemSetup.Click += new System.EventHandler(this.menuItemSetup_Click);
					this.menuExMain.SetImageIndex(this.menuItemViewSearchMode, -1);
					this.menuItemViewSearchMode.Index = 1;
                    
					this.menuItemViewSearchMode.OwnerDraw = true;
					this.menuItemViewSearchMode.Text = "Search Mode";
					this.menuItemViewSearchMode.Click += new System.EventHandler(this.menuItemViewSearchMode_Click);
					this.menuExMain.SetImageIndex(this.menuItemToolSeparate, -1);
					this.menuItemToolSeparate.Index = 2;
                    
					this.menuItemToolSeparate.OwnerDraw = true;
					this.menuItemToolSeparate.Text = "-";
					this.menuExMain.SetImageIndex(this.menuItemBackup, -1);
					this.menuItemBackup.Index = 3;
                    
					this.menuItemBackup.OwnerDraw = true;
					this.menuItemBackup.Text = "Backup";
					this.menuItemBackup.Click += new System.EventHandler(this.menuItemBackup_Click);
					this.menuExMain.SetImageIndex(this.menuItemToolSeparate1, -1);
					this.menuItemToolSeparate1.Index = 4;
                    
					this.menuItemToolSeparate1.OwnerDraw = true;
					this.menuItemToolSeparate1.Text = "-";
					this.menuExMain.SetImageIndex(this.menuItemVirtualKeyboard, -1);
					this.menuItemVirtualKeyboard.Index = 5;
                    
					this.menuItemVirtualKeyboard.OwnerDraw = true;
					this.menuItemVirtualKeyboard.Text = "Virtual Keyboard";
					this.menuItemVirtualKeyboard.Click += new System.EventHandler(this.OnButtonSetupRequestDisplayOSK);
					this.menuExMain.SetImageIndex(this.menuItemDeleteTempFiles, -1);
					this.menuItemDeleteTempFiles.Index = 6;
                    
					this.menuItemDeleteTempFiles.OwnerDraw = true;
					this.menuItemDeleteTempFiles.Text = "Delete Temporary Files";
					this.menuItemDeleteTempFiles.Visible = false;
					this.menuItemDeleteTempFiles.Click += new System.EventHandler(this.menuItemDeleteTempFiles_Click);

					////
					///MainMenu - Help
					///
					this.menuExMain.SetImageIndex(this.menuItemHelp, -1);
					this.menuItemHelp.Index = 3;
					this.menuItemHelp.OwnerDraw = true;
					this.menuItemHelp.Text = "Help";
					// sub menu - Help
					this.menuExMain.SetImageIndex(this.menuItemHelpIndex, -1);
					this.menuItemHelpIndex.Index = 0;
                    
					this.menuItemHelpIndex.OwnerDraw = true;
					this.menuItemHelpIndex.Text = "Help Index";
					this.menuItemHelpIndex.Click += new System.EventHandler(this.menuItemHelpIndex_Click);
					this.menuExMain.SetImageIndex(this.menuItemAbout, -1);
					this.menuItemAbout.Index = 1;
					this.menuItemAbout.OwnerDraw = true;
					this.menuItemAbout.Text = "About";
					this.menuItemAbout.Click += new System.EventHandler(this.menuItemAbout_Click);
					this.menuItemHelp.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																													 this.menuItemHelpIndex,
																													 this.menuItemAbout});

					// msg item
					this.menuExMain.SetImageIndex(this.menuItemMsg, -1);
					this.menuItemMsg.Index = 4;
                    
					this.menuItemMsg.OwnerDraw = true;
					this.menuItemMsg.Text = "LIVE_SEARCH_SETUP";
					// set menu ex
					this.menuExMain.ImageList = this.imageListMain;
					this.menuExMain.MenuPainter = this.office2003MenuPainterMain;

					// set image list
					this.imageListMain.ColorDepth = System.Windows.Forms.ColorDepth.Depth24Bit;
					this.imageListMain.ImageSize = new System.Drawing.Size(16, 16);
					this.imageListMain.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListMain.ImageStream")));
					this.imageListMain.TransparentColor = System.Drawing.Color.Transparent;
					////
					///panel left 
					///
					this.panel_Left.Controls.Add(this.QTimePanel);
					this.panel_Left.Location = new System.Drawing.Point(0, 56);
					this.panel_Left.Name = "panel_Left";
					this.panel_Left.Size = new System.Drawing.Size(171, 690);
					this.panel_Left.TabIndex = 44;
					/////
					///Qtime panel
					///
					this.QTimePanel.Location = new System.Drawing.Point(0, 0);
					this.QTimePanel.Name = "QtimePanel";
					this.QTimePanel.Size = new System.Drawing.Size(172, 671);
					this.QTimePanel.TabIndex=0;
					this.QTimePanel.Visible = false;

                    this.QTimePanel.OnQtimeCheckChanged+=new QTimeCheckChangedEventHandler(this.qTimeShowChanged);
					////
					///////////////panel Status
					///
					///
					this.panelStatus.BackColor = System.Drawing.Color.Black;
					this.panelStatus.Controls.Add(this.backupIndicate);
					this.panelStatus.Controls.Add(this.clock);
					this.panelStatus.Controls.Add(this.storageUsage);
                    this.panelStatus.Dock = System.Windows.Forms.DockStyle.None;
                    this.panelStatus.Location = new System.Drawing.Point(0,726);
                    this.panelStatus.Name = "panelStatus";
					this.panelStatus.Size = new System.Drawing.Size(1024, 20);
					this.panelStatus.TabIndex = 45;
					/////
					///////////////////PictureBox Backupindicate
					///
					this.backupIndicate.Location = new System.Drawing.Point(420, 0);
					this.backupIndicate.Name = "backupIndicate";
					this.backupIndicate.Size = new System.Drawing.Size(17, 16);
					this.backupIndicate.TabIndex = 10;
					this.backupIndicate.TabStop = false;
                    
					this.clock.DateColor = System.Drawing.Color.White;
					this.clock.DateFont = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
					this.clock.DisplayMode = GraphicControls.Controls.Misc.Clock.DISPLAY_MODE.TIME_AND_DATE;
					this.clock.Dock = System.Windows.Forms.DockStyle.Right;
                   
					this.clock.Location = new System.Drawing.Point(696, 0);
					this.clock.Name = "clock";
					this.clock.Size = new System.Drawing.Size(176, 21);
					this.clock.StringSpace = 10;
					this.clock.TabIndex = 28;
					this.clock.TimeColor = System.Drawing.Color.White;
					this.clock.TimeFont = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
                    //////
					/////storagUsageinfomation
					///
					///

                    this.storageUsage.CurrentUICulture = new System.Globalization.CultureInfo("");
					this.storageUsage.Dock = System.Windows.Forms.DockStyle.Right;
					this.storageUsage.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
					this.storageUsage.Location = new System.Drawing.Point(872, 0);
					this.storageUsage.Name = "storageUsage";
					this.storageUsage.RequestInterval=30000;
					this.storageUsage.Size = new System.Drawing.Size(152, 47);
					this.storageUsage.TabIndex = 39;
					this.storageUsage.UsagePercentage = 0F;
					this.storageUsage.Visible = false;
					///////////MainForm
					///
					///
					this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
					this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(83)), ((System.Byte)(88)), ((System.Byte)(94)));
					this.ClientSize = new System.Drawing.Size(1024, 768);
					this.Location = new System.Drawing.Point(0, 0);
					this.Controls.Add(this.panelStatus);
					this.Controls.Add(this.panel_Top);		
					this.Controls.Add(this.tabControlWorkMode);
					this.Controls.Add(this.labelFPS);
					this.Controls.Add(this.panel_Left);
					this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
					this.MinimumSize = new System.Drawing.Size(1024, 768);
					this.Name = "MainForm";
					this.ShowInTaskbar = false;
					this.Text = "i³DVR Remote";
					this.Closing += new System.ComponentModel.CancelEventHandler(this.MainForm_Closing);
					this.Load += new System.EventHandler(this.MainForm_Load);
					this.Activated += new System.EventHandler(this.MainForm_Activated);
					
			
					this.tabControlWorkMode.ResumeLayout(false);
					this.tabPageSearch.ResumeLayout(false);
					this.panelSearchBackground.ResumeLayout(false);
					this.panelSeachCalendar.ResumeLayout(false);
					this.panelCurrentTime.ResumeLayout(false);
					this.panelSearchButtons.ResumeLayout(false);
					this.tabControlAdvanceSearch.ResumeLayout(false);
					this.tabPageAdvance.ResumeLayout(false);
					this.tabPageImage.ResumeLayout(false);
					this.tabPagePAC.ResumeLayout(false);
					this.groupBoxSearchSource.ResumeLayout(false);
					((System.ComponentModel.ISupportInitialize)(this.trackBarSearchDelay)).EndInit();
					((System.ComponentModel.ISupportInitialize)(this.trackBarSearchSkip)).EndInit();
					this.tabPageLive.ResumeLayout(false);
					this.panel_Live_Top.ResumeLayout(false);
					this.tabPageSetup.ResumeLayout(false);
					tabControlSetup.ResumeLayout(false);
					tabPageSetupHW.ResumeLayout(false);
					tabPageSetupMotion.ResumeLayout(false);
					tabPageSetupUserManagement.ResumeLayout(false);
					tabPageSetupSchedule.ResumeLayout(false);
					tabPageSetupSiteInfo.ResumeLayout(false);
					tabPageSetupVideo.ResumeLayout(false);
					tabPageSetupSystem.ResumeLayout(false);
					tabPageSetupStorage.ResumeLayout(false);
					tabPageSetupEMap.ResumeLayout(false);
					tabPageSetupLogRecords.ResumeLayout(false);
					tabPageSetupIntelliGuard.ResumeLayout(false);
					tabPageSetupCommunication.ResumeLayout(false);
					tabPageSetupTextOverlay.ResumeLayout(false);
					tabPageSetupEMail.ResumeLayout(false);
					tabPageSetupIntelliZone.ResumeLayout(false);
					tabPageSetupIPCamera.ResumeLayout(false);
					tabPageSetupServerInfo.ResumeLayout(false);
					tabPageSetupRecordingDisplay.ResumeLayout(false);
					tabPageSetupMineNia.ResumeLayout(false);
					this.tabPageSetupVisionCount.ResumeLayout(false);
					this.tabPageSetupRuler.ResumeLayout(false);
					this.panel_Top.ResumeLayout(false);
					this.panel_Top_Center.ResumeLayout(false);
					this.panel_Top_Right.ResumeLayout(false);
					this.panel_Top_Left.ResumeLayout(false);
					this.panelStatus.ResumeLayout(false);

					this.ResumeLayout(false);
                    
				}


    }

	/// <summary>
	/// The program's start: the main window, run on this (STA) thread until it closes.
	/// </summary>
	internal static class Program
	{
		/// <summary>
		/// Windows Forms needs a single-threaded apartment for COM-based features such as the
		/// clipboard and drag-and-drop.
		/// </summary>
		[STAThread]
		static void Main()
		{
			Application.Run(new MainForm());
		}
	}
}
