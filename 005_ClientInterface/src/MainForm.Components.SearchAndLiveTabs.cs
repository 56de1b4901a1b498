/*
 * Sets layout, images and event handlers for the search playback controls, time line, live display
 * and setup tabs, loading button images through a ResourceManager on MainForm.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Globalization;
using System.Resources;
using CSEnvironment;

using GraphicControls.Controls.PELBETRO_Specific.Search;
using GraphicControls.Controls.PELBETRO_Specific.Globalization_Interface;
using GraphicControls.Controls;
using GraphicControls.Controls.Misc;
using GraphicControls.Controls.Buttons;
using GraphicControls.Controls.TabControls;
using GraphicControls.Controls.PELBETRO_Specific.Video_Display;






namespace ClientInterface
{
	public partial class MainForm : GraphicControls.Controls.PELBETRO_Specific.Main_Form.MainForm, GraphicControls.Controls.PELBETRO_Specific.Globalization_Interface.GlobalizationInterface
	{





		#region Windows Form Designer generated code














		/// <summary>
		/// This method creates no controls, only configures them, so every field it touches must
		/// already be constructed before it runs.
		/// </summary>
		private void InitializeComponentPart3()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(MainForm));
			this.buttonObjectCountDB.UseAlphaChannel = false;
			this.buttonObjectCountDB.Visible = false;
			this.buttonObjectCountDB.Click += new System.EventHandler(this.buttonObjectCountDatabaseDownload_Click);
			// 
			// buttonCardAccessDB
			// 
			this.buttonCardAccessDB.AllowToggleWhenEnableFalse = false;
			this.buttonCardAccessDB.BackColor = System.Drawing.Color.Transparent;
			this.buttonCardAccessDB.DisplayButtonText = "";
			this.buttonCardAccessDB.DisplayTextColor = System.Drawing.Color.WhiteSmoke;
			this.buttonCardAccessDB.DragAndDrop = false;
			this.buttonCardAccessDB.EnableText = false;
			this.buttonCardAccessDB.ForeColor = System.Drawing.Color.Transparent;
			this.buttonCardAccessDB.Location = new System.Drawing.Point(94, 35);
			this.buttonCardAccessDB.Name = "buttonCardAccessDB";
			this.buttonCardAccessDB.NormalImage = ((System.Drawing.Image)(resources.GetObject("buttonCardAccessDB.NormalImage")));
			this.buttonCardAccessDB.Size = new System.Drawing.Size(32, 32);
			this.buttonCardAccessDB.SizeOfFont = 15;
			this.buttonCardAccessDB.TabIndex = 0;
			this.buttonCardAccessDB.TextAlignment = System.Drawing.StringAlignment.Center;
			this.buttonCardAccessDB.TransparencyEnabled = false;
			this.buttonCardAccessDB.TransparentPoint = new System.Drawing.Point(1, 1);
			this.buttonCardAccessDB.UseAlphaChannel = false;
			this.buttonCardAccessDB.Visible = false;
			this.buttonCardAccessDB.Click += new System.EventHandler(this.buttonCardAccessDatabaseDownload_Click);
			// 
			// buttonATMDB
			// 
			this.buttonATMDB.AllowToggleWhenEnableFalse = false;
			this.buttonATMDB.BackColor = System.Drawing.Color.Transparent;
			this.buttonATMDB.DisplayButtonText = "";
			this.buttonATMDB.DisplayTextColor = System.Drawing.Color.WhiteSmoke;
			this.buttonATMDB.DragAndDrop = false;
			this.buttonATMDB.EnableText = false;
			this.buttonATMDB.ForeColor = System.Drawing.Color.Transparent;
			this.buttonATMDB.Location = new System.Drawing.Point(52, 35);
			this.buttonATMDB.Name = "buttonATMDB";
			this.buttonATMDB.NormalImage = ((System.Drawing.Image)(resources.GetObject("buttonATMDB.NormalImage")));
			this.buttonATMDB.Size = new System.Drawing.Size(32, 32);
			this.buttonATMDB.SizeOfFont = 15;
			this.buttonATMDB.TabIndex = 1;
			this.buttonATMDB.TextAlignment = System.Drawing.StringAlignment.Center;
			this.buttonATMDB.TransparencyEnabled = false;
			this.buttonATMDB.TransparentPoint = new System.Drawing.Point(1, 1);
			this.buttonATMDB.UseAlphaChannel = false;
			this.buttonATMDB.Visible = false;
			this.buttonATMDB.Click += new System.EventHandler(this.buttonATMDatabaseDownload_Click);

			// 
			// csmSearch
			// 
			this.csmSearch.CurrentUICulture = new System.Globalization.CultureInfo("");
			this.csmSearch.Location = new System.Drawing.Point(0, 0);
			this.csmSearch.Name = "csmSearch";
			this.csmSearch.Size = new System.Drawing.Size(224, 300);
			this.csmSearch.TabIndex = 28;
			this.csmSearch.Move += new System.EventHandler(this.csmSearch_Move);
			this.csmSearch.OnOutlookBarChangedEventHandler += new GraphicControls.Controls.Misc.OutlookBarChangedEventHandler(this.csmSearch_OnOutlookBarChangedEventHandler);
			this.csmSearch.OnCSMCheckedEventHandler += new GraphicControls.Controls.PELBETRO_Specific.Search.CSM_search.CSMCheckedEventHandler(this.csmSearch_OnCSMCheckedEventHandler);
			this.csmSearch.OnSearchModeChangedEventHandler += new GraphicControls.Controls.PELBETRO_Specific.Search.CSM_search.CSMCheckedEventHandler(this.csmSearch_OnSearchModeChangedEventHandler);
			// 
			// csmSearchResult
			// 
			this.csmSearchResult.CurrentUICulture = new System.Globalization.CultureInfo("");
			this.csmSearchResult.Location = new System.Drawing.Point(224, 0);
			this.csmSearchResult.Name = "csmSearchResult";
			this.csmSearchResult.Size = new System.Drawing.Size(264, 300);
			this.csmSearchResult.TabIndex = 29;
			this.csmSearchResult.OnSelectedCSMResultChangedEventHandler += new GraphicControls.Controls.PELBETRO_Specific.Search.CSM_search.SelectedCSMResultChangedEventHandler(this.csmSearchResult_OnSelectedCSMResultChangedEventHandler);
			// 
			// labelSearchSkip
			// 
			this.labelSearchSkip.BackColor = System.Drawing.Color.FromArgb(83, 88, 94);
			this.labelSearchSkip.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.labelSearchSkip.ForeColor = System.Drawing.SystemColors.HighlightText;
			this.labelSearchSkip.Location = new System.Drawing.Point(512, 490);
			this.labelSearchSkip.Name = "labelSearchSkip";
			this.labelSearchSkip.Size = new System.Drawing.Size(40, 16);
			this.labelSearchSkip.TabIndex = 36;
			this.labelSearchSkip.Text = "Skip:";
			this.labelSearchSkip.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.labelSearchSkip.Visible = false;
			// 
			// checkBoxIndividualSearch
			// 
			this.checkBoxIndividualSearch.BackColor = System.Drawing.Color.FromArgb(83, 88, 94);
			this.checkBoxIndividualSearch.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.checkBoxIndividualSearch.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.checkBoxIndividualSearch.ForeColor = System.Drawing.SystemColors.HighlightText;
			this.checkBoxIndividualSearch.Location = new System.Drawing.Point(240, 490);
			this.checkBoxIndividualSearch.Name = "checkBoxIndividualSearch";
			this.checkBoxIndividualSearch.Size = new System.Drawing.Size(120, 16);
			this.checkBoxIndividualSearch.TabIndex = 41;
			this.checkBoxIndividualSearch.Text = "Individual Search";
			this.checkBoxIndividualSearch.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.checkBoxIndividualSearch.CheckedChanged += new System.EventHandler(this.checkBoxIndividualSearch_CheckedChanged);
			// 
			// buttonSearchPlayBW
			// 
			this.buttonSearchPlayBW.AllowInactive = false;
			this.buttonSearchPlayBW.AllowToggleWhenEnableFalse = false;
			this.buttonSearchPlayBW.BackColor = System.Drawing.Color.Transparent;
			this.buttonSearchPlayBW.DisplayButtonText = "";
			this.buttonSearchPlayBW.DisplayTextColor = System.Drawing.Color.WhiteSmoke;
			this.buttonSearchPlayBW.DragAndDrop = false;
			this.buttonSearchPlayBW.EnableClick = false;
			this.buttonSearchPlayBW.EnableText = false;
			this.buttonSearchPlayBW.EnableToggle = true;
			this.buttonSearchPlayBW.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.buttonSearchPlayBW.ForeColor = System.Drawing.Color.Transparent;
			this.buttonSearchPlayBW.Location = new System.Drawing.Point(71, 487);
			this.buttonSearchPlayBW.Name = "buttonSearchPlayBW";
			this.buttonSearchPlayBW.NormalImage = ((System.Drawing.Image)(resources.GetObject("buttonSearchPlayBW.NormalImage")));
			this.buttonSearchPlayBW.NotifyOnInactive = false;
			this.buttonSearchPlayBW.Size = new System.Drawing.Size(33, 33);
			this.buttonSearchPlayBW.SizeOfFont = 15;
			this.buttonSearchPlayBW.TabIndex = 8;
			this.buttonSearchPlayBW.TextAlignment = System.Drawing.StringAlignment.Center;
			this.buttonSearchPlayBW.TransparencyEnabled = false;
			this.buttonSearchPlayBW.TransparentPoint = new System.Drawing.Point(1, 1);
			this.buttonSearchPlayBW.UseAlphaChannel = false;
			this.buttonSearchPlayBW.Toggled += new System.EventHandler(this.buttonSearchPlay_Toggled);
			// 
			// buttonSearchStepFW
			// 
			this.buttonSearchStepFW.AllowToggleWhenEnableFalse = false;
			this.buttonSearchStepFW.BackColor = System.Drawing.Color.Transparent;
			this.buttonSearchStepFW.DisplayButtonText = "";
			this.buttonSearchStepFW.DisplayTextColor = System.Drawing.Color.WhiteSmoke;
			this.buttonSearchStepFW.DragAndDrop = false;
			this.buttonSearchStepFW.EnableText = false;
			this.buttonSearchStepFW.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.buttonSearchStepFW.ForeColor = System.Drawing.Color.Transparent;
			this.buttonSearchStepFW.Location = new System.Drawing.Point(161, 487);
			this.buttonSearchStepFW.Name = "buttonSearchStepFW";
			this.buttonSearchStepFW.NormalImage = ((System.Drawing.Image)(resources.GetObject("buttonSearchStepFW.NormalImage")));
			this.buttonSearchStepFW.Size = new System.Drawing.Size(33, 33);
			this.buttonSearchStepFW.SizeOfFont = 15;
			this.buttonSearchStepFW.TabIndex = 38;
			this.buttonSearchStepFW.TextAlignment = System.Drawing.StringAlignment.Center;
			this.buttonSearchStepFW.TransparencyEnabled = false;
			this.buttonSearchStepFW.TransparentPoint = new System.Drawing.Point(1, 1);
			this.buttonSearchStepFW.UseAlphaChannel = false;
			this.buttonSearchStepFW.Click += new System.EventHandler(this.buttonSearchStep_Click);
			// 
			// buttonSearchStepBW
			// 
			this.buttonSearchStepBW.AllowToggleWhenEnableFalse = false;
			this.buttonSearchStepBW.BackColor = System.Drawing.Color.Transparent;
			this.buttonSearchStepBW.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonSearchStepBW.DisplayButtonText = "";
			this.buttonSearchStepBW.DisplayTextColor = System.Drawing.Color.WhiteSmoke;
			this.buttonSearchStepBW.DragAndDrop = false;
			this.buttonSearchStepBW.EnableText = false;
			this.buttonSearchStepBW.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.buttonSearchStepBW.ForeColor = System.Drawing.Color.Transparent;
			this.buttonSearchStepBW.Location = new System.Drawing.Point(41, 487);
			this.buttonSearchStepBW.Name = "buttonSearchStepBW";
			this.buttonSearchStepBW.NormalImage = ((System.Drawing.Image)(resources.GetObject("buttonSearchStepBW.NormalImage")));
			this.buttonSearchStepBW.Size = new System.Drawing.Size(33, 33);
			this.buttonSearchStepBW.SizeOfFont = 15;
			this.buttonSearchStepBW.TabIndex = 39;
			this.buttonSearchStepBW.TextAlignment = System.Drawing.StringAlignment.Center;
			this.buttonSearchStepBW.TransparencyEnabled = false;
			this.buttonSearchStepBW.TransparentPoint = new System.Drawing.Point(1, 1);
			this.buttonSearchStepBW.UseAlphaChannel = false;
			this.buttonSearchStepBW.Click += new System.EventHandler(this.buttonSearchStep_Click);
			// 
			// buttonSearchPlayFW
			// 
			this.buttonSearchPlayFW.AllowInactive = false;
			this.buttonSearchPlayFW.AllowToggleWhenEnableFalse = false;
			this.buttonSearchPlayFW.BackColor = System.Drawing.Color.Transparent;
			this.buttonSearchPlayFW.DisplayButtonText = "";
			this.buttonSearchPlayFW.DisplayTextColor = System.Drawing.Color.WhiteSmoke;
			this.buttonSearchPlayFW.DragAndDrop = false;
			this.buttonSearchPlayFW.EnableClick = false;
			this.buttonSearchPlayFW.EnableText = false;
			this.buttonSearchPlayFW.EnableToggle = true;
			this.buttonSearchPlayFW.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.buttonSearchPlayFW.ForeColor = System.Drawing.Color.Transparent;
			this.buttonSearchPlayFW.Location = new System.Drawing.Point(131, 487);
			this.buttonSearchPlayFW.Name = "buttonSearchPlayFW";
			this.buttonSearchPlayFW.NormalImage = ((System.Drawing.Image)(resources.GetObject("buttonSearchPlayFW.NormalImage")));
			this.buttonSearchPlayFW.NotifyOnInactive = false;
			this.buttonSearchPlayFW.Size = new System.Drawing.Size(33, 33);
			this.buttonSearchPlayFW.SizeOfFont = 15;
			this.buttonSearchPlayFW.TabIndex = 7;
			this.buttonSearchPlayFW.TextAlignment = System.Drawing.StringAlignment.Center;
			this.buttonSearchPlayFW.TransparencyEnabled = false;
			this.buttonSearchPlayFW.TransparentPoint = new System.Drawing.Point(1, 1);
			this.buttonSearchPlayFW.UseAlphaChannel = false;
			this.buttonSearchPlayFW.Toggled += new System.EventHandler(this.buttonSearchPlay_Toggled);
			// 
			// buttonSearchStop
			// 
			this.buttonSearchStop.AllowToggleWhenEnableFalse = false;
			this.buttonSearchStop.BackColor = System.Drawing.Color.Transparent;
			this.buttonSearchStop.DisplayButtonText = "";
			this.buttonSearchStop.DisplayTextColor = System.Drawing.Color.WhiteSmoke;
			this.buttonSearchStop.DragAndDrop = false;
			this.buttonSearchStop.EnableText = false;
			this.buttonSearchStop.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.buttonSearchStop.ForeColor = System.Drawing.Color.Transparent;
			this.buttonSearchStop.Location = new System.Drawing.Point(101, 487);
			this.buttonSearchStop.Name = "buttonSearchStop";
			this.buttonSearchStop.NormalImage = ((System.Drawing.Image)(resources.GetObject("buttonSearchStop.NormalImage")));
			this.buttonSearchStop.Size = new System.Drawing.Size(33, 33);
			this.buttonSearchStop.SizeOfFont = 15;
			this.buttonSearchStop.TabIndex = 9;
			this.buttonSearchStop.TextAlignment = System.Drawing.StringAlignment.Center;
			this.buttonSearchStop.TransparencyEnabled = false;
			this.buttonSearchStop.TransparentPoint = new System.Drawing.Point(1, 1);
			this.buttonSearchStop.UseAlphaChannel = false;
			this.buttonSearchStop.Click += new System.EventHandler(this.buttonSearchStop_Click);
			// 
			// buttonSearchJumpStart
			// 
			this.buttonSearchJumpStart.AllowToggleWhenEnableFalse = false;
			this.buttonSearchJumpStart.BackColor = System.Drawing.Color.Transparent;
			this.buttonSearchJumpStart.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonSearchJumpStart.DisplayButtonText = "";
			this.buttonSearchJumpStart.DisplayTextColor = System.Drawing.Color.WhiteSmoke;
			this.buttonSearchJumpStart.DragAndDrop = false;
			this.buttonSearchJumpStart.EnableText = false;
			this.buttonSearchJumpStart.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.buttonSearchJumpStart.ForeColor = System.Drawing.Color.Transparent;
			this.buttonSearchJumpStart.Location = new System.Drawing.Point(11, 487);
			this.buttonSearchJumpStart.Name = "buttonSearchJumpStart";
			this.buttonSearchJumpStart.NormalImage = ((System.Drawing.Image)(resources.GetObject("buttonSearchJumpStart.NormalImage")));
			this.buttonSearchJumpStart.Size = new System.Drawing.Size(33, 33);
			this.buttonSearchJumpStart.SizeOfFont = 15;
			this.buttonSearchJumpStart.TabIndex = 39;
			this.buttonSearchJumpStart.TextAlignment = System.Drawing.StringAlignment.Center;
			this.buttonSearchJumpStart.TransparencyEnabled = false;
			this.buttonSearchJumpStart.TransparentPoint = new System.Drawing.Point(1, 1);
			this.buttonSearchJumpStart.UseAlphaChannel = false;
			this.buttonSearchJumpStart.Click += new System.EventHandler(this.buttonSearchJumpStartEnd_Click);
			// 
			// buttonSearchJumpEnd
			// 
			this.buttonSearchJumpEnd.AllowToggleWhenEnableFalse = false;
			this.buttonSearchJumpEnd.BackColor = System.Drawing.Color.Transparent;
			this.buttonSearchJumpEnd.DisplayButtonText = "";
			this.buttonSearchJumpEnd.DisplayTextColor = System.Drawing.Color.WhiteSmoke;
			this.buttonSearchJumpEnd.DragAndDrop = false;
			this.buttonSearchJumpEnd.EnableText = false;
			this.buttonSearchJumpEnd.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.buttonSearchJumpEnd.ForeColor = System.Drawing.Color.Transparent;
			this.buttonSearchJumpEnd.Location = new System.Drawing.Point(191, 487);
			this.buttonSearchJumpEnd.Name = "buttonSearchJumpEnd";
			this.buttonSearchJumpEnd.NormalImage = ((System.Drawing.Image)(resources.GetObject("buttonSearchJumpEnd.NormalImage")));
			this.buttonSearchJumpEnd.Size = new System.Drawing.Size(33, 33);
			this.buttonSearchJumpEnd.SizeOfFont = 15;
			this.buttonSearchJumpEnd.TabIndex = 38;
			this.buttonSearchJumpEnd.TextAlignment = System.Drawing.StringAlignment.Center;
			this.buttonSearchJumpEnd.TransparencyEnabled = false;
			this.buttonSearchJumpEnd.TransparentPoint = new System.Drawing.Point(1, 1);
			this.buttonSearchJumpEnd.UseAlphaChannel = false;
			this.buttonSearchJumpEnd.Click += new System.EventHandler(this.buttonSearchJumpStartEnd_Click);

			// 
			// labelSearchDelay
			// 
			this.labelSearchDelay.BackColor = System.Drawing.Color.FromArgb(83, 88, 94);
			this.labelSearchDelay.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.labelSearchDelay.ForeColor = System.Drawing.SystemColors.HighlightText;
			this.labelSearchDelay.Location = new System.Drawing.Point(368, 490);
			this.labelSearchDelay.Name = "labelSearchDelay";
			this.labelSearchDelay.Size = new System.Drawing.Size(48, 16);
			this.labelSearchDelay.TabIndex = 33;
			this.labelSearchDelay.Text = "Delay:";
			this.labelSearchDelay.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// timeSearch
			// 
			this.timeSearch.ColumnSeparatorColor = System.Drawing.Color.LightGray;
			this.timeSearch.ColumnWithTimeSeparatorColor = System.Drawing.Color.Gray;
			this.timeSearch.CurrentDate = new System.DateTime(2003, 8, 22, 0, 0, 0, 0);
			this.timeSearch.CurrentUICulture = new System.Globalization.CultureInfo("");
			this.timeSearch.DisplayChannelsNumber = 8;
			this.timeSearch.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.timeSearch.ForeHiColor = System.Drawing.Color.DarkBlue;
			this.timeSearch.GlobalTracker = true;
			this.timeSearch.GridBackColor = System.Drawing.Color.White;
			this.timeSearch.HotTrackColor = System.Drawing.Color.FromArgb((((byte)(125))), (((byte)(255))), 0, 0);
			this.timeSearch.HotTrackColorAlpha = ((byte)(125));
			this.timeSearch.Location = new System.Drawing.Point(0, 491);
			this.timeSearch.Name = "timeSearch";
			this.timeSearch.PlaybackTrackerGlobalPosition = 720;
			this.timeSearch.ReActiveBookmark = false;
			this.timeSearch.RecordTypeFilter = ((GraphicControls.Controls.PELBETRO_Specific.Search.Time_Search.RECORD_TYPE)(63));
			this.timeSearch.RowPenColor = System.Drawing.Color.LightGray;
			this.timeSearch.SelectedColor = System.Drawing.Color.FromArgb((((byte)(125))), 135, 206, 235);
			this.timeSearch.SelectedColorAlpha = ((byte)(125));
			this.timeSearch.Size = new System.Drawing.Size(851, 154);
			this.timeSearch.TabIndex = 5;
			this.timeSearch.TimeFormat = "";
			this.timeSearch.UsedPanorama = false;
			this.timeSearch.TimeSearchChanged += new GraphicControls.Controls.PELBETRO_Specific.Search.Time_Search.TimeSearchChangedEventHandler(this.timeSearch_TimeSearchChanged);
			// 
			// buttonManageChannelsSearch
			// 
			this.buttonManageChannelsSearch.AllowToggleWhenEnableFalse = false;
			this.buttonManageChannelsSearch.BackColor = System.Drawing.Color.Transparent;
			this.buttonManageChannelsSearch.DisplayButtonText = "";
			this.buttonManageChannelsSearch.DisplayTextColor = System.Drawing.Color.WhiteSmoke;
			this.buttonManageChannelsSearch.DragAndDrop = false;
			this.buttonManageChannelsSearch.EnableText = false;
			this.buttonManageChannelsSearch.ForeColor = System.Drawing.Color.Transparent;
			this.buttonManageChannelsSearch.Location = new System.Drawing.Point(736, 536);
			this.buttonManageChannelsSearch.Name = "buttonManageChannelsSearch";
			this.buttonManageChannelsSearch.NormalImage = ((System.Drawing.Image)(resources.GetObject("buttonManageChannelsSearch.NormalImage")));
			this.buttonManageChannelsSearch.Size = new System.Drawing.Size(102, 34);
			this.buttonManageChannelsSearch.SizeOfFont = 15;
			this.buttonManageChannelsSearch.TabIndex = 22;
			this.buttonManageChannelsSearch.TextAlignment = System.Drawing.StringAlignment.Center;
			this.buttonManageChannelsSearch.TransparencyEnabled = false;
			this.buttonManageChannelsSearch.TransparentPoint = new System.Drawing.Point(1, 1);
			this.buttonManageChannelsSearch.UseAlphaChannel = false;
			this.buttonManageChannelsSearch.Visible = false;
			// 
			// checkBoxSearchOnlyKeyFrames
			// 
			this.checkBoxSearchOnlyKeyFrames.BackColor = System.Drawing.Color.FromArgb(83, 88, 94);
			this.checkBoxSearchOnlyKeyFrames.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.checkBoxSearchOnlyKeyFrames.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.checkBoxSearchOnlyKeyFrames.Location = new System.Drawing.Point(448, 440);
			this.checkBoxSearchOnlyKeyFrames.Name = "checkBoxSearchOnlyKeyFrames";
			this.checkBoxSearchOnlyKeyFrames.Size = new System.Drawing.Size(120, 16);
			this.checkBoxSearchOnlyKeyFrames.TabIndex = 47;
			this.checkBoxSearchOnlyKeyFrames.Text = "Key Frames Only";
			this.checkBoxSearchOnlyKeyFrames.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.checkBoxSearchOnlyKeyFrames.Visible = false;
			this.checkBoxSearchOnlyKeyFrames.CheckedChanged += new System.EventHandler(this.checkBoxSearchOnlyKeyFrames_CheckedChanged);
			// 
			// groupBoxSearchSource
			// 
			this.groupBoxSearchSource.Controls.Add(this.checkBoxSearchSourceBackup);
			this.groupBoxSearchSource.Controls.Add(this.textBoxSearchSourceBackup);
			this.groupBoxSearchSource.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.groupBoxSearchSource.Location = new System.Drawing.Point(626, 10);
			this.groupBoxSearchSource.Name = "groupBoxSearchSource";
			this.groupBoxSearchSource.Size = new System.Drawing.Size(214, 68);
			this.groupBoxSearchSource.TabIndex = 54;
			this.groupBoxSearchSource.TabStop = false;
			this.groupBoxSearchSource.Text = "Search Source ";
			this.groupBoxSearchSource.Visible = false;
			// 
			// checkBoxSearchSourceBackup
			// 
			this.checkBoxSearchSourceBackup.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.checkBoxSearchSourceBackup.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.checkBoxSearchSourceBackup.Location = new System.Drawing.Point(8, 16);
			this.checkBoxSearchSourceBackup.Name = "checkBoxSearchSourceBackup";
			this.checkBoxSearchSourceBackup.TabIndex = 3;
			this.checkBoxSearchSourceBackup.Text = "Backup";
			this.checkBoxSearchSourceBackup.CheckedChanged += new System.EventHandler(this.checkBoxSearchSourceBackup_CheckedChanged);
			// 
			// textBoxSearchSourceBackup
			// 
			this.textBoxSearchSourceBackup.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.textBoxSearchSourceBackup.Enabled = false;
			this.textBoxSearchSourceBackup.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.textBoxSearchSourceBackup.Location = new System.Drawing.Point(8, 40);
			this.textBoxSearchSourceBackup.Name = "textBoxSearchSourceBackup";
			this.textBoxSearchSourceBackup.ReadOnly = true;
			this.textBoxSearchSourceBackup.Size = new System.Drawing.Size(200, 20);
			this.textBoxSearchSourceBackup.TabIndex = 2;
			this.textBoxSearchSourceBackup.Text = "";
			// 
			// labelSearchFPSValue
			// 
			this.labelSearchFPSValue.BackColor = System.Drawing.Color.FromArgb(83, 88, 94);
			this.labelSearchFPSValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.labelSearchFPSValue.Location = new System.Drawing.Point(440, 504);
			this.labelSearchFPSValue.Name = "labelSearchFPSValue";
			this.labelSearchFPSValue.Size = new System.Drawing.Size(48, 23);
			this.labelSearchFPSValue.TabIndex = 43;
			this.labelSearchFPSValue.Text = "FPS: 0";
			this.labelSearchFPSValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.labelSearchFPSValue.Visible = false;
			// 
			// labelSearchSkipValue
			// 
			this.labelSearchSkipValue.BackColor = System.Drawing.Color.FromArgb(83, 88, 94);
			this.labelSearchSkipValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.labelSearchSkipValue.Location = new System.Drawing.Point(568, 504);
			this.labelSearchSkipValue.Name = "labelSearchSkipValue";
			this.labelSearchSkipValue.Size = new System.Drawing.Size(48, 23);
			this.labelSearchSkipValue.TabIndex = 46;
			this.labelSearchSkipValue.Text = "Skip: 0";
			this.labelSearchSkipValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.labelSearchSkipValue.Visible = false;
			// 
			// trackBarSearchDelay
			// 

			this.trackBarSearchDelay.BackColor = System.Drawing.Color.FromArgb(83, 88, 94);
			this.trackBarSearchDelay.LargeChange = 1;
			this.trackBarSearchDelay.Location = new System.Drawing.Point(408, 482);
			this.trackBarSearchDelay.Maximum = 13;
			this.trackBarSearchDelay.Minimum = 1;
			this.trackBarSearchDelay.Name = "trackBarSearchDelay";
			this.trackBarSearchDelay.Size = new System.Drawing.Size(97, 42);
			this.trackBarSearchDelay.TabIndex = 31;
			this.trackBarSearchDelay.TickStyle = System.Windows.Forms.TickStyle.TopLeft;
			this.trackBarSearchDelay.Value = 1;

			this.trackBarSearchDelay.ValueChangedOnButtonRelease += new System.EventHandler(this.trackBarSearchDelay_ValueChangedOnButtonRelease);
			this.trackBarSearchDelay.Scroll += new System.EventHandler(this.trackBarSearchDelay_Scroll);
			this.trackBarSearchDelay.ValueChanged += new System.EventHandler(this.trackBarSearchDelay_ValueChanged);
			// 
			// labelSearchSpeedValue
			// 
			this.labelSearchSpeedValue.BackColor = System.Drawing.Color.FromArgb(83, 88, 94);
			this.labelSearchSpeedValue.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.labelSearchSpeedValue.ForeColor = System.Drawing.SystemColors.HighlightText;
			this.labelSearchSpeedValue.Location = new System.Drawing.Point(510, 490);
			this.labelSearchSpeedValue.Name = "labelSearchSpeedValue";
			this.labelSearchSpeedValue.Size = new System.Drawing.Size(48, 23);
			this.labelSearchSpeedValue.TabIndex = 46;
			this.labelSearchSpeedValue.Text = "1X";
			this.labelSearchSpeedValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// The speed slider and its label were added to the panel after the time line, which is
			// docked under them and would cover them: they are brought over it.
			this.trackBarSearchDelay.BringToFront();
			this.labelSearchSpeedValue.BringToFront();
			// 
			// trackBarSearchSkip
			// 
			this.trackBarSearchSkip.BackColor = System.Drawing.Color.FromArgb(83, 88, 94);
			this.trackBarSearchSkip.Location = new System.Drawing.Point(544, 482);
			this.trackBarSearchSkip.Maximum = 30;
			this.trackBarSearchSkip.Name = "trackBarSearchSkip";
			this.trackBarSearchSkip.Size = new System.Drawing.Size(96, 42);
			this.trackBarSearchSkip.TabIndex = 35;
			this.trackBarSearchSkip.TickFrequency = 5;
			this.trackBarSearchSkip.TickStyle = System.Windows.Forms.TickStyle.TopLeft;
			this.trackBarSearchSkip.Visible = false;
			this.trackBarSearchSkip.ValueChangedOnButtonRelease += new System.EventHandler(this.trackBarSearchSkip_ValueChangedOnButtonRelease);
			this.trackBarSearchSkip.Scroll += new System.EventHandler(this.trackBarSearchSkip_Scroll);
			// 
			// buttonDisplayLayoutSearchSwitchFromFS
			// 
			this.buttonDisplayLayoutSearchSwitchFromFS.AllowToggleWhenEnableFalse = false;
			this.buttonDisplayLayoutSearchSwitchFromFS.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonDisplayLayoutSearchSwitchFromFS.BackColor = System.Drawing.Color.Transparent;
			this.buttonDisplayLayoutSearchSwitchFromFS.DisplayButtonText = "";
			this.buttonDisplayLayoutSearchSwitchFromFS.DisplayTextColor = System.Drawing.Color.WhiteSmoke;
			this.buttonDisplayLayoutSearchSwitchFromFS.DragAndDrop = false;
			this.buttonDisplayLayoutSearchSwitchFromFS.EnableText = false;
			this.buttonDisplayLayoutSearchSwitchFromFS.ForeColor = System.Drawing.Color.Transparent;
			this.buttonDisplayLayoutSearchSwitchFromFS.Location = new System.Drawing.Point(834, 0);
			this.buttonDisplayLayoutSearchSwitchFromFS.Name = "buttonDisplayLayoutSearchSwitchFromFS";
			this.buttonDisplayLayoutSearchSwitchFromFS.NormalImage = ((System.Drawing.Image)(resources.GetObject("buttonDisplayLayoutSearchSwitchFromFS.NormalImage")));
			this.buttonDisplayLayoutSearchSwitchFromFS.Size = new System.Drawing.Size(35, 37);
			this.buttonDisplayLayoutSearchSwitchFromFS.SizeOfFont = 15;
			this.buttonDisplayLayoutSearchSwitchFromFS.TabIndex = 46;
			this.buttonDisplayLayoutSearchSwitchFromFS.Tag = "-1";
			this.buttonDisplayLayoutSearchSwitchFromFS.TextAlignment = System.Drawing.StringAlignment.Center;
			this.buttonDisplayLayoutSearchSwitchFromFS.TransparencyEnabled = false;
			this.buttonDisplayLayoutSearchSwitchFromFS.TransparentPoint = new System.Drawing.Point(1, 1);
			this.buttonDisplayLayoutSearchSwitchFromFS.UseAlphaChannel = false;
			this.buttonDisplayLayoutSearchSwitchFromFS.Visible = false;
			this.buttonDisplayLayoutSearchSwitchFromFS.Click += new System.EventHandler(this.buttonDisplayLayoutSearchSwitchFromFS_Click);

			// 
			// tabPageLive
			// 
			this.tabPageLive.Controls.Add(this.panel_Live_Top);
			this.tabPageLive.Location = new System.Drawing.Point(0, 0);
			this.tabPageLive.Name = "tabPageLive";
			this.tabPageLive.Selected = false;
			this.tabPageLive.Size = new System.Drawing.Size(851, 645);
			this.tabPageLive.TabIndex = 0;
			this.tabPageLive.Title = "Live";
			// 
			// panel_Live_Top
			// 
			this.panel_Live_Top.BackColor = System.Drawing.Color.Silver;
			this.panel_Live_Top.Controls.Add(this.displayLive);
			this.panel_Live_Top.Controls.Add(this.buttonManageChannelsLive);
			this.panel_Live_Top.Controls.Add(this.listViewRequestStatus);
			this.panel_Live_Top.Controls.Add(this.buttonClose);
			this.panel_Live_Top.Controls.Add(this.buttonDisplayLayoutLiveSwitchFromFS);
			this.panel_Live_Top.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel_Live_Top.Location = new System.Drawing.Point(0, 0);
			this.panel_Live_Top.Name = "panel_Live_Top";
			this.panel_Live_Top.Size = new System.Drawing.Size(851, 645);
			this.panel_Live_Top.TabIndex = 38;
			// 
			// displayLive
			// 
			this.displayLive.AcceptMouse = true;
			this.displayLive.ActiveServer = "";
			this.displayLive.AllowDrop = true;
			this.displayLive.BackColor = System.Drawing.Color.Black;
			this.displayLive.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("displayLive.BackgroundImage")));
			this.displayLive.CurrentUICulture = new System.Globalization.CultureInfo("");
			this.displayLive.DisplaySwitchFrame = true;
			this.displayLive.DvrSystem = CSEnvironment.DVR_SYSTEM.IP;
			this.displayLive.FullScreenView = null;
			this.displayLive.IsGreenForAllMotionAreas = true;
			this.displayLive.IsObjectSearch = false;
			this.displayLive.Location = new System.Drawing.Point(0, 0);
			this.displayLive.MaxPanomara = 0;
			this.displayLive.Name = "displayLive";
			this.displayLive.NeedFirstFrames = new bool[64];
			this.displayLive.NeedImageForProcessing = false;
			this.displayLive.NumberEnabledViews = 0;
			this.displayLive.OnServerSide = false;
			this.displayLive.OrigionalYUVBuffer = null;
			this.displayLive.PanoramaChannel = 0;
			this.displayLive.PanoramaCount = 0;
			this.displayLive.RecalcAllPointers = true;
			this.displayLive.RecieveColor = System.Drawing.Color.Red;
			this.displayLive.Resize_Action = GraphicControls.Controls.PELBETRO_Specific.Video_Display.Display.SEARCH_RESIZE_ACTION.NO_RESIZE_OBJECTS_STAY_THEIR_PLACES;
			this.displayLive.Rgbbuffer = null;
			this.displayLive.RorationInterval = 1000;
			this.displayLive.RotationEnabled = false;
			this.displayLive.SearchState = CSEnvironment.SEARCH_STATE.SS_STOP_SEARCH;
			this.displayLive.SelectionAreaCollectionEnable = true;
			this.displayLive.Size = new System.Drawing.Size(850, 670);
			this.displayLive.SwitchColor = System.Drawing.Color.Red;
			this.displayLive.TabIndex = 19;
			this.displayLive.Type_resolutionForProssing = CSEnvironment.VIDEO_DATA_RESOLUTION.STAMP;
			this.displayLive.UsedPanorama = false;
			this.displayLive.VideoStandard = CSEnvironment.ANALOG_VIDEO_INPUT_STANDARD.NONE;
			this.displayLive.WaitForPTZStarted = false;
			this.displayLive.WaitForPTZStopped = false;
			this.displayLive.YUVBuffer = null;
			this.displayLive.Zoom_Mode = GraphicControls.Controls.PELBETRO_Specific.Video_Display.Display.SEARCH_ZOOM_MODE.REAL_TIME_OBJECTS;
			this.displayLive.ZoomTextProportionally = true;
			this.displayLive.OnChannelDisabledHandler += new GraphicControls.Controls.PELBETRO_Specific.Video_Display.ChannelDisabledEventHandler(this.displayLive_OnChannelDisabledHandler);
			this.displayLive.DragOver += new System.Windows.Forms.DragEventHandler(this.DragOverTreeControl);
			this.displayLive.OnLayoutChangedEventHandler += new GraphicControls.Controls.PELBETRO_Specific.Video_Display.LayoutChangedEventHandler(this.displayLive_OnLayoutChangedEventHandler);
			this.displayLive.OnChannelDroppedHandler += new GraphicControls.Controls.PELBETRO_Specific.Video_Display.ChannelDroppedEventHandler(this.displayLive_OnChannelDroppedHandler);
			this.displayLive.DragDrop += new System.Windows.Forms.DragEventHandler(this.DragDropTreeControl);
			this.displayLive.OnSelectedChannelNodeChangedHandler += new GraphicControls.Controls.PELBETRO_Specific.Video_Display.SelectedChannelNodeChangedHandler(this.OnSelectedChannelNodeChangedHandler);
			this.displayLive.OnChannelModeChangedHandler += new GraphicControls.Controls.PELBETRO_Specific.Video_Display.ChannelModeChangedEventHandler(this.displayLive_OnChannelModeChangedHandler);
			this.displayLive.OnFullScreenChangedHandler += new GraphicControls.Controls.PELBETRO_Specific.Video_Display.FullScreenChangedEventHandler(this.displayLive_OnFullScreenChangedHandler);
			this.displayLive.DragEnter += new System.Windows.Forms.DragEventHandler(this.DragEnterTreeControl);
			this.displayLive.DragLeave += new System.EventHandler(this.DragLeaveTreeControl);
			this.displayLive.OnDisplayInstantSearchChangedEventHandler += new GraphicControls.Controls.PELBETRO_Specific.Video_Display.DisplayInstantSearchChangedEventHandler(this.displayLive_OnDisplayInstantSearchChangedEventHandler);
			this.displayLive.OnScrollDisplayChangedHandler += new System.EventHandler(this.displayLive_OnScrollDisplayChangedHandler);
			this.displayLive.OnDigitalZoomHandler += new GraphicControls.Controls.PELBETRO_Specific.Video_Display.DigitalZoomHandler(this.displayLive_OnDigitalZoomHandler);
			// 
			// buttonManageChannelsLive
			// 
			this.buttonManageChannelsLive.AllowToggleWhenEnableFalse = false;
			this.buttonManageChannelsLive.BackColor = System.Drawing.Color.Transparent;
			this.buttonManageChannelsLive.DisplayButtonText = "";
			this.buttonManageChannelsLive.DisplayTextColor = System.Drawing.Color.WhiteSmoke;
			this.buttonManageChannelsLive.DragAndDrop = false;
			this.buttonManageChannelsLive.EnableText = false;
			this.buttonManageChannelsLive.ForeColor = System.Drawing.Color.Transparent;
			this.buttonManageChannelsLive.Location = new System.Drawing.Point(752, 672);
			this.buttonManageChannelsLive.Name = "buttonManageChannelsLive";
			this.buttonManageChannelsLive.NormalImage = ((System.Drawing.Image)(resources.GetObject("buttonManageChannelsLive.NormalImage")));
			this.buttonManageChannelsLive.Size = new System.Drawing.Size(102, 34);
			this.buttonManageChannelsLive.SizeOfFont = 15;
			this.buttonManageChannelsLive.TabIndex = 21;
			this.buttonManageChannelsLive.TextAlignment = System.Drawing.StringAlignment.Center;
			this.buttonManageChannelsLive.TransparencyEnabled = false;
			this.buttonManageChannelsLive.TransparentPoint = new System.Drawing.Point(1, 1);
			this.buttonManageChannelsLive.UseAlphaChannel = false;
			this.buttonManageChannelsLive.Visible = false;
			// 
			// listViewRequestStatus
			// 
			this.listViewRequestStatus.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.listViewRequestStatus.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																									 this.columnSign,
																									 this.columnDesc});
			this.listViewRequestStatus.FullRowSelect = true;
			this.listViewRequestStatus.GridLines = true;
			this.listViewRequestStatus.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
			this.listViewRequestStatus.HideSelection = false;
			this.listViewRequestStatus.HoverSelection = true;
			this.listViewRequestStatus.Location = new System.Drawing.Point(328, 664);
			this.listViewRequestStatus.Name = "listViewRequestStatus";
			this.listViewRequestStatus.Size = new System.Drawing.Size(136, 40);
			this.listViewRequestStatus.SymbolImageSize = new System.Drawing.Size(0, 0);
			this.listViewRequestStatus.TabIndex = 26;
			this.listViewRequestStatus.View = System.Windows.Forms.View.Details;
			// 
			// columnSign
			// 
			this.columnSign.Text = "Sign";
			this.columnSign.Width = 20;
			// 
			// columnDesc
			// 
			this.columnDesc.Text = "Description";
			this.columnDesc.Width = 108;
			// 
			// buttonDisplayLayoutLiveSwitchFromFS
			// 
			this.buttonDisplayLayoutLiveSwitchFromFS.AllowToggleWhenEnableFalse = false;
			this.buttonDisplayLayoutLiveSwitchFromFS.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonDisplayLayoutLiveSwitchFromFS.BackColor = System.Drawing.Color.Transparent;
			this.buttonDisplayLayoutLiveSwitchFromFS.DisplayButtonText = "";
			this.buttonDisplayLayoutLiveSwitchFromFS.DisplayTextColor = System.Drawing.Color.WhiteSmoke;
			this.buttonDisplayLayoutLiveSwitchFromFS.DragAndDrop = false;
			this.buttonDisplayLayoutLiveSwitchFromFS.EnableText = false;
			this.buttonDisplayLayoutLiveSwitchFromFS.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World, ((System.Byte)(0)));
			this.buttonDisplayLayoutLiveSwitchFromFS.ForeColor = System.Drawing.Color.Transparent;
			this.buttonDisplayLayoutLiveSwitchFromFS.Location = new System.Drawing.Point(815, 0);
			this.buttonDisplayLayoutLiveSwitchFromFS.Name = "buttonDisplayLayoutLiveSwitchFromFS";
			this.buttonDisplayLayoutLiveSwitchFromFS.NormalImage = ((System.Drawing.Image)(resources.GetObject("buttonDisplayLayoutLiveSwitchFromFS.NormalImage")));
			this.buttonDisplayLayoutLiveSwitchFromFS.Size = new System.Drawing.Size(34, 37);
			this.buttonDisplayLayoutLiveSwitchFromFS.SizeOfFont = 15;
			this.buttonDisplayLayoutLiveSwitchFromFS.TabIndex = 36;
			this.buttonDisplayLayoutLiveSwitchFromFS.Tag = "-1";
			this.buttonDisplayLayoutLiveSwitchFromFS.TextAlignment = System.Drawing.StringAlignment.Center;
			this.buttonDisplayLayoutLiveSwitchFromFS.TransparencyEnabled = false;
			this.buttonDisplayLayoutLiveSwitchFromFS.TransparentPoint = new System.Drawing.Point(1, 1);
			this.buttonDisplayLayoutLiveSwitchFromFS.UseAlphaChannel = false;
			this.buttonDisplayLayoutLiveSwitchFromFS.Visible = false;
			this.buttonDisplayLayoutLiveSwitchFromFS.Click += new System.EventHandler(this.buttonDisplayLayoutLiveSwitchFromFS_Click);
			// 
			// tabPageSetup
			// 
			this.tabPageSetup.Controls.Add(this.tabControlSetup);
			this.tabPageSetup.ImeMode = System.Windows.Forms.ImeMode.On;
			this.tabPageSetup.Location = new System.Drawing.Point(0, 0);
			this.tabPageSetup.Name = "tabPageSetup";
			this.tabPageSetup.Selected = false;
			this.tabPageSetup.Size = new System.Drawing.Size(851, 645);
			this.tabPageSetup.TabIndex = 2;
			this.tabPageSetup.Title = "Setup";
			// 
			// tabControlSetup
			// 
			this.tabControlSetup.BoldSelectedPage = true;
			this.tabControlSetup.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.tabControlSetup.IDEPixelArea = true;
			this.tabControlSetup.Location = new System.Drawing.Point(0, 0);
			this.tabControlSetup.Multiline = true;
			this.tabControlSetup.MultilineFullWidth = true;
			this.tabControlSetup.Name = "tabControlSetup";
			this.tabControlSetup.PositionTop = true;
			this.tabControlSetup.SelectedIndex = 0;
			this.tabControlSetup.SelectedTab = this.tabPageSetupHW;
			this.tabControlSetup.Size = new System.Drawing.Size(845, 675);
			this.tabControlSetup.Style = GraphicControls.Utils.VisualStyle.IDE;
			this.tabControlSetup.TabIndex = 4;
			this.tabControlSetup.TabPages.AddRange(new GraphicControls.Controls.TabControls.TabPage[] {
                                                                                                          this.tabPageSetupHW,
                                                                                                          this.tabPageSetupMotion,
                                                                                                          this.tabPageSetupUserManagement,
                                                                                                          this.tabPageSetupSchedule,
                                                                                                          this.tabPageSetupSiteInfo,
                                                                                                          this.tabPageSetupVideo,
                                                                                                          this.tabPageSetupSystem,
                                                                                                          this.tabPageSetupStorage,
                                                                                                          this.tabPageSetupEMap,
                                                                                                          this.tabPageSetupLogRecords,
                                                                                                          this.tabPageSetupIntelliGuard,
                                                                                                          this.tabPageSetupCommunication,
                                                                                                          this.tabPageSetupTextOverlay,
                                                                                                          this.tabPageSetupEMail,
                                                                                                          this.tabPageSetupIntelliZone,
                                                                                                          this.tabPageSetupIPCamera,
                                                                                                          this.tabPageSetupMineNia,
                                                                                                          this.tabPageSetupVisionCount,
                                                                                                          this.tabPageSetupServerInfo,
                                                                                                          this.tabPageSetupRecordingDisplay});
			this.tabControlSetup.TabPages.Add(this.tabPageSetupRuler);
			this.tabControlSetup.TextInactiveColor = System.Drawing.Color.Black;
			this.tabControlSetup.SelectionChanged += new System.EventHandler(this.tabControlSetup_SelectionChanged);
			this.tabControlSetup.SelectionChanging += new System.EventHandler(this.tabControlSetup_SelectionChanging);
			// 
			// tabPageSetupHW
			// 
			this.tabPageSetupHW.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.tabPageSetupHW.Controls.Add(this.buttonHardwareSetupHelp);
			this.tabPageSetupHW.Controls.Add(this.panelBottomLineHW);
			this.tabPageSetupHW.Controls.Add(this.buttonHardwareSetupReload);
			this.tabPageSetupHW.Controls.Add(this.buttonHardwareSetupSave);
			this.tabPageSetupHW.Controls.Add(this.hardwareSetup);
			this.tabPageSetupHW.Controls.Add(this.buttonHardwareSetupOSK);
			this.tabPageSetupHW.Location = new System.Drawing.Point(6, 76);
			this.tabPageSetupHW.Name = "tabPageSetupHW";
			this.tabPageSetupHW.Size = new System.Drawing.Size(834, 594);
			this.tabPageSetupHW.TabIndex = 0;
			this.tabPageSetupHW.Title = "Hardware ";
			// 
			// buttonHardwareSetupHelp
			// 
			this.buttonHardwareSetupHelp.AllowToggleWhenEnableFalse = false;
			this.buttonHardwareSetupHelp.BackColor = System.Drawing.Color.Transparent;
			this.buttonHardwareSetupHelp.DisplayButtonText = "";
			this.buttonHardwareSetupHelp.DisplayTextColor = System.Drawing.Color.WhiteSmoke;
			this.buttonHardwareSetupHelp.DragAndDrop = false;
			this.buttonHardwareSetupHelp.EnableText = false;
			this.buttonHardwareSetupHelp.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.buttonHardwareSetupHelp.ForeColor = System.Drawing.Color.Transparent;
			this.buttonHardwareSetupHelp.Location = new System.Drawing.Point(720, 572);
			this.buttonHardwareSetupHelp.Name = "buttonHardwareSetupHelp";
			this.buttonHardwareSetupHelp.NormalImage = ((System.Drawing.Image)(resources.GetObject("buttonHardwareSetupHelp.NormalImage")));
			this.buttonHardwareSetupHelp.Size = new System.Drawing.Size(36, 32);
			this.buttonHardwareSetupHelp.SizeOfFont = 15;
			this.buttonHardwareSetupHelp.TabIndex = 36;
			this.buttonHardwareSetupHelp.Tag = "0";
			this.buttonHardwareSetupHelp.TextAlignment = System.Drawing.StringAlignment.Center;
			this.buttonHardwareSetupHelp.TransparencyEnabled = false;
			this.buttonHardwareSetupHelp.TransparentPoint = new System.Drawing.Point(1, 1);
			this.buttonHardwareSetupHelp.UseAlphaChannel = false;
			this.buttonHardwareSetupHelp.Click += new System.EventHandler(this.buttonHardwareSetupHelp_Click);
			// 
			// panelBottomLineHW
			// 
			this.panelBottomLineHW.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panelBottomLineHW.Location = new System.Drawing.Point(6, 562);
			this.panelBottomLineHW.Name = "panelBottomLineHW";
			this.panelBottomLineHW.Size = new System.Drawing.Size(824, 4);
			this.panelBottomLineHW.TabIndex = 35;
			// 
			// buttonHardwareSetupReload
			// 
			this.buttonHardwareSetupReload.AllowToggleWhenEnableFalse = false;
			this.buttonHardwareSetupReload.BackColor = System.Drawing.Color.Transparent;
			this.buttonHardwareSetupReload.DisplayButtonText = "";
			this.buttonHardwareSetupReload.DisplayTextColor = System.Drawing.Color.WhiteSmoke;
			this.buttonHardwareSetupReload.DragAndDrop = false;
			this.buttonHardwareSetupReload.EnableText = false;
			this.buttonHardwareSetupReload.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.buttonHardwareSetupReload.ForeColor = System.Drawing.Color.Transparent;
			this.buttonHardwareSetupReload.Location = new System.Drawing.Point(624, 572);
		}

		#endregion
	}
}
