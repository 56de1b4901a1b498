namespace ClientInterface
{
    public partial class MainForm : GraphicControls.Controls.PELBETRO_Specific.Main_Form.MainForm, GraphicControls.Controls.PELBETRO_Specific.Globalization_Interface.GlobalizationInterface
    {
        private void InitializeComponentPart2()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(MainForm));
            // 
            // buttonSearchResize
            // 
            this.buttonSearchResize.Location = new System.Drawing.Point(97, 8);
            this.buttonSearchResize.Name = "buttonSearchResize";
            this.buttonSearchResize.NormalImage = ((System.Drawing.Image)(resources.GetObject("buttonSearchResize.NormalImage")));
            this.buttonSearchResize.Size = new System.Drawing.Size(32, 32);
            this.buttonSearchResize.SizeOfFont = 15;
            this.buttonSearchResize.TabIndex = 62;
            this.buttonSearchResize.TextAlignment = System.Drawing.StringAlignment.Center;
            this.buttonSearchResize.TransparencyEnabled = false;
            this.buttonSearchResize.TransparentPoint = new System.Drawing.Point(1, 1);
            this.buttonSearchResize.UseAlphaChannel = false;
            this.buttonSearchResize.Click += new System.EventHandler(this.buttonSearchResize_Click);
            // 
            // buttonPanorama
            // 
            this.buttonPanorama.AllowInactive = true;
            this.buttonPanorama.AllowToggleWhenEnableFalse = true;
            this.buttonPanorama.BackColor = System.Drawing.Color.Transparent;
            this.buttonPanorama.DisplayButtonText = "";
            this.buttonPanorama.DisplayTextColor = System.Drawing.Color.WhiteSmoke;
            this.buttonPanorama.DragAndDrop = false;
            this.buttonPanorama.EnableClick = false;
            this.buttonPanorama.EnableText = false;
            this.buttonPanorama.EnableToggle = true;
            this.buttonPanorama.ForeColor = System.Drawing.Color.Transparent;
            this.buttonPanorama.Location = new System.Drawing.Point(55, 8);
            this.buttonPanorama.Name = "buttonPanorama";
            this.buttonPanorama.NormalImage = ((System.Drawing.Image)(resources.GetObject("buttonPanorama.NormalImage")));
            this.buttonPanorama.NotifyOnInactive = true;
            this.buttonPanorama.Size = new System.Drawing.Size(32, 32);
            this.buttonPanorama.SizeOfFont = 15;
            this.buttonPanorama.TabIndex = 71;
            this.buttonPanorama.TextAlignment = System.Drawing.StringAlignment.Center;
            this.buttonPanorama.TransparencyEnabled = false;
            this.buttonPanorama.TransparentPoint = new System.Drawing.Point(1, 1);
            this.buttonPanorama.UseAlphaChannel = false;
            this.buttonPanorama.Toggled += new System.EventHandler(this.buttonPanorama_Toggled);
            // 
            // buttonDumpForm
            // 
            this.buttonDumpForm.AllowToggleWhenEnableFalse = false;
            this.buttonDumpForm.BackColor = System.Drawing.Color.Transparent;
            this.buttonDumpForm.DisplayButtonText = "";
            this.buttonDumpForm.DisplayTextColor = System.Drawing.Color.WhiteSmoke;
            this.buttonDumpForm.DragAndDrop = false;
            this.buttonDumpForm.Enabled = false;
            this.buttonDumpForm.EnableText = false;
            this.buttonDumpForm.ForeColor = System.Drawing.Color.Transparent;
            this.buttonDumpForm.Location = new System.Drawing.Point(55, 40);
            this.buttonDumpForm.Name = "buttonDumpForm";
            this.buttonDumpForm.NormalImage = ((System.Drawing.Image)(resources.GetObject("buttonDumpForm.NormalImage")));
            this.buttonDumpForm.Size = new System.Drawing.Size(32, 32);
            this.buttonDumpForm.SizeOfFont = 15;
            this.buttonDumpForm.TabIndex = 43;
            this.buttonDumpForm.TextAlignment = System.Drawing.StringAlignment.Center;
            this.buttonDumpForm.TransparencyEnabled = false;
            this.buttonDumpForm.TransparentPoint = new System.Drawing.Point(1, 1);
            this.buttonDumpForm.UseAlphaChannel = false;
            this.buttonDumpForm.Click += new System.EventHandler(this.buttonDumpForm_Click);
            this.buttonDumpForm.EnabledChanged += new System.EventHandler(this.buttonDumpForm_EnabledChanged);
            // 
            // buttonDisplayLayoutSearchSwitchToFS
            // 
            this.buttonDisplayLayoutSearchSwitchToFS.AllowToggleWhenEnableFalse = false;
            this.buttonDisplayLayoutSearchSwitchToFS.BackColor = System.Drawing.Color.Transparent;
            this.buttonDisplayLayoutSearchSwitchToFS.DisplayButtonText = "";
            this.buttonDisplayLayoutSearchSwitchToFS.DisplayTextColor = System.Drawing.Color.WhiteSmoke;
            this.buttonDisplayLayoutSearchSwitchToFS.DragAndDrop = false;
            this.buttonDisplayLayoutSearchSwitchToFS.EnableText = false;
            this.buttonDisplayLayoutSearchSwitchToFS.ForeColor = System.Drawing.Color.Transparent;
            this.buttonDisplayLayoutSearchSwitchToFS.Location = new System.Drawing.Point(139, 40);
            this.buttonDisplayLayoutSearchSwitchToFS.Name = "buttonDisplayLayoutSearchSwitchToFS";
            this.buttonDisplayLayoutSearchSwitchToFS.NormalImage = ((System.Drawing.Image)(resources.GetObject("buttonDisplayLayoutSearchSwitchToFS.NormalImage")));
            this.buttonDisplayLayoutSearchSwitchToFS.Size = new System.Drawing.Size(32, 32);
            this.buttonDisplayLayoutSearchSwitchToFS.SizeOfFont = 15;
            this.buttonDisplayLayoutSearchSwitchToFS.TabIndex = 46;
            this.buttonDisplayLayoutSearchSwitchToFS.Tag = "";            
            this.buttonDisplayLayoutSearchSwitchToFS.TextAlignment = System.Drawing.StringAlignment.Center;
            this.buttonDisplayLayoutSearchSwitchToFS.TransparencyEnabled = false;
            this.buttonDisplayLayoutSearchSwitchToFS.TransparentPoint = new System.Drawing.Point(1, 1);
            this.buttonDisplayLayoutSearchSwitchToFS.UseAlphaChannel = false;
            this.buttonDisplayLayoutSearchSwitchToFS.Click += new System.EventHandler(this.buttonSwitchToFS_Click);
            // 
            // buttonSearchBookMark
            // 
            this.buttonSearchBookMark.AllowToggleWhenEnableFalse = false;
            this.buttonSearchBookMark.BackColor = System.Drawing.Color.Transparent;
            this.buttonSearchBookMark.DisplayButtonText = "";
            this.buttonSearchBookMark.DisplayTextColor = System.Drawing.Color.WhiteSmoke;
            this.buttonSearchBookMark.DragAndDrop = false;
            this.buttonSearchBookMark.EnableText = false;
            this.buttonSearchBookMark.ForeColor = System.Drawing.Color.Transparent;
            this.buttonSearchBookMark.Location = new System.Drawing.Point(97, 40);
            this.buttonSearchBookMark.Name = "buttonSearchBookMark";
            this.buttonSearchBookMark.NormalImage = ((System.Drawing.Image)(resources.GetObject("buttonSearchBookMark.NormalImage")));
            this.buttonSearchBookMark.Size = new System.Drawing.Size(32, 32);
            this.buttonSearchBookMark.SizeOfFont = 15;
            this.buttonSearchBookMark.TabIndex = 68;
            this.buttonSearchBookMark.TextAlignment = System.Drawing.StringAlignment.Center;
            this.buttonSearchBookMark.TransparencyEnabled = false;
            this.buttonSearchBookMark.TransparentPoint = new System.Drawing.Point(1, 1);
            this.buttonSearchBookMark.UseAlphaChannel = false;
            this.buttonSearchBookMark.Click += new System.EventHandler(this.buttonSearchBookMark_Click);
            // 
            // buttonSearchAudio
            // 
            this.buttonSearchAudio.AllowToggleWhenEnableFalse = false;
            this.buttonSearchAudio.BackColor = System.Drawing.Color.Transparent;
            this.buttonSearchAudio.DisplayButtonText = "";
            this.buttonSearchAudio.DisplayTextColor = System.Drawing.Color.WhiteSmoke;
            this.buttonSearchAudio.DragAndDrop = false;
            this.buttonSearchAudio.EnableText = false;
            this.buttonSearchAudio.ForeColor = System.Drawing.Color.Transparent;
            this.buttonSearchAudio.Location = new System.Drawing.Point(55, 40);
            this.buttonSearchAudio.Name = "buttonSearchAudio";
            this.buttonSearchAudio.NormalImage = ((System.Drawing.Image)(resources.GetObject("buttonSearchAudio.NormalImage")));
            this.buttonSearchAudio.Size = new System.Drawing.Size(32, 32);
            this.buttonSearchAudio.SizeOfFont = 15;
            this.buttonSearchAudio.TabIndex = 66;
            this.buttonSearchAudio.TextAlignment = System.Drawing.StringAlignment.Center;
            this.buttonSearchAudio.TransparencyEnabled = false;
            this.buttonSearchAudio.TransparentPoint = new System.Drawing.Point(1, 1);
            this.buttonSearchAudio.UseAlphaChannel = false;
            this.buttonSearchAudio.Visible = false;
            this.buttonSearchAudio.Click += new System.EventHandler(this.buttonSearchAudio_Click);
            // 
            // buttonSearchPrint
            // 
            this.buttonSearchPrint.AllowToggleWhenEnableFalse = false;
            this.buttonSearchPrint.BackColor = System.Drawing.Color.Transparent;
            this.buttonSearchPrint.DisplayButtonText = "";
            this.buttonSearchPrint.DisplayTextColor = System.Drawing.Color.WhiteSmoke;
            this.buttonSearchPrint.DragAndDrop = false;
            this.buttonSearchPrint.Enabled = false;
            this.buttonSearchPrint.EnableText = false;
            this.buttonSearchPrint.ForeColor = System.Drawing.Color.Transparent;
            this.buttonSearchPrint.Location = new System.Drawing.Point(13, 40);
            this.buttonSearchPrint.Name = "buttonSearchPrint";
            this.buttonSearchPrint.NormalImage = ((System.Drawing.Image)(resources.GetObject("buttonSearchPrint.NormalImage")));
            this.buttonSearchPrint.Size = new System.Drawing.Size(32, 32);
            this.buttonSearchPrint.SizeOfFont = 15;
            this.buttonSearchPrint.TabIndex = 65;
            this.buttonSearchPrint.TextAlignment = System.Drawing.StringAlignment.Center;
            this.buttonSearchPrint.TransparencyEnabled = false;
            this.buttonSearchPrint.TransparentPoint = new System.Drawing.Point(1, 1);
            this.buttonSearchPrint.UseAlphaChannel = false;
            this.buttonSearchPrint.Click += new System.EventHandler(this.buttonSearchPrint_Click);
            // 
            // buttonSearchRefresh
            // 
            this.buttonSearchRefresh.AllowToggleWhenEnableFalse = false;
            this.buttonSearchRefresh.BackColor = System.Drawing.Color.Transparent;
            this.buttonSearchRefresh.DisplayButtonText = "";
            this.buttonSearchRefresh.DisplayTextColor = System.Drawing.Color.WhiteSmoke;
            this.buttonSearchRefresh.DragAndDrop = false;
            this.buttonSearchRefresh.EnableText = false;
            this.buttonSearchRefresh.ForeColor = System.Drawing.Color.Transparent;
            this.buttonSearchRefresh.Location = new System.Drawing.Point(13, 8);
            this.buttonSearchRefresh.Name = "buttonSearchRefresh";
            this.buttonSearchRefresh.NormalImage = ((System.Drawing.Image)(resources.GetObject("buttonSearchRefresh.NormalImage")));
            this.buttonSearchRefresh.Size = new System.Drawing.Size(32, 32);
            this.buttonSearchRefresh.SizeOfFont = 15;
            this.buttonSearchRefresh.TabIndex = 64;
            this.buttonSearchRefresh.TextAlignment = System.Drawing.StringAlignment.Center;
            this.buttonSearchRefresh.TransparencyEnabled = false;
            this.buttonSearchRefresh.TransparentPoint = new System.Drawing.Point(1, 1);
            this.buttonSearchRefresh.UseAlphaChannel = false;
            this.buttonSearchRefresh.Visible = true;
            this.buttonSearchRefresh.Click += new System.EventHandler(this.buttonSearchRefresh_Click);
            // 
            // buttonToggleRealTimePlayback
            // 
            this.buttonToggleRealTimePlayback.AllowInactive = true;
            this.buttonToggleRealTimePlayback.AllowToggleWhenEnableFalse = false;
            this.buttonToggleRealTimePlayback.BackColor = System.Drawing.Color.Transparent;
            this.buttonToggleRealTimePlayback.DisplayButtonText = "";
            this.buttonToggleRealTimePlayback.DisplayTextColor = System.Drawing.Color.WhiteSmoke;
            this.buttonToggleRealTimePlayback.DragAndDrop = false;
            this.buttonToggleRealTimePlayback.EnableClick = false;
            this.buttonToggleRealTimePlayback.EnableText = false;
            this.buttonToggleRealTimePlayback.EnableToggle = true;
            this.buttonToggleRealTimePlayback.ForeColor = System.Drawing.Color.Transparent;
            this.buttonToggleRealTimePlayback.Location = new System.Drawing.Point(313, 441);
            this.buttonToggleRealTimePlayback.Name = "buttonToggleRealTimePlayback";
            this.buttonToggleRealTimePlayback.NormalImage = ((System.Drawing.Image)(resources.GetObject("buttonToggleRealTimePlayback.NormalImage")));
            this.buttonToggleRealTimePlayback.NotifyOnInactive = true;
            this.buttonToggleRealTimePlayback.Size = new System.Drawing.Size(16, 16);
            this.buttonToggleRealTimePlayback.SizeOfFont = 15;
            this.buttonToggleRealTimePlayback.TabIndex = 75;
            this.buttonToggleRealTimePlayback.TextAlignment = System.Drawing.StringAlignment.Center;
            this.buttonToggleRealTimePlayback.TransparencyEnabled = false;
            this.buttonToggleRealTimePlayback.TransparentPoint = new System.Drawing.Point(1, 1);
            this.buttonToggleRealTimePlayback.UseAlphaChannel = false;
            this.buttonToggleRealTimePlayback.Visible = false;
            this.buttonToggleRealTimePlayback.Toggled += new System.EventHandler(this.buttonToggleRealTimePlayback_Toggled);
            // 
            // smartSearch
            // 
            this.smartSearch.BackColor = System.Drawing.SystemColors.Control;
            this.smartSearch.CurrentUICulture = new System.Globalization.CultureInfo("");
            this.smartSearch.IsSearching = false;
            this.smartSearch.Location = new System.Drawing.Point(0, 0);
            this.smartSearch.Name = "smartSearch";
            this.smartSearch.Size = new System.Drawing.Size(170, 650);
            this.smartSearch.Stop = false;
            this.smartSearch.TabIndex = 47;
            this.smartSearch.SmartSearchChanged += new GraphicControls.Controls.PELBETRO_Specific.Search.Smart_Search.SmartSearchChangedEventHandler(this.smartSearch_SmartSearchChanged);
            // 
            // buttonToggleKeyFramesOnly
            // 
            this.buttonToggleKeyFramesOnly.AllowInactive = true;
            this.buttonToggleKeyFramesOnly.AllowToggleWhenEnableFalse = false;
            this.buttonToggleKeyFramesOnly.BackColor = System.Drawing.Color.Transparent;
            this.buttonToggleKeyFramesOnly.DisplayButtonText = "";
            this.buttonToggleKeyFramesOnly.DisplayTextColor = System.Drawing.Color.WhiteSmoke;
            this.buttonToggleKeyFramesOnly.DragAndDrop = false;
            this.buttonToggleKeyFramesOnly.EnableClick = false;
            this.buttonToggleKeyFramesOnly.EnableText = false;
            this.buttonToggleKeyFramesOnly.EnableToggle = true;
            this.buttonToggleKeyFramesOnly.ForeColor = System.Drawing.Color.Transparent;
            this.buttonToggleKeyFramesOnly.Location = new System.Drawing.Point(297, 460);
            this.buttonToggleKeyFramesOnly.Name = "buttonToggleKeyFramesOnly";
            this.buttonToggleKeyFramesOnly.NormalImage = ((System.Drawing.Image)(resources.GetObject("buttonToggleKeyFramesOnly.NormalImage")));
            this.buttonToggleKeyFramesOnly.NotifyOnInactive = true;
            this.buttonToggleKeyFramesOnly.Size = new System.Drawing.Size(16, 16);
            this.buttonToggleKeyFramesOnly.SizeOfFont = 15;
            this.buttonToggleKeyFramesOnly.TabIndex = 75;
            this.buttonToggleKeyFramesOnly.TextAlignment = System.Drawing.StringAlignment.Center;
            this.buttonToggleKeyFramesOnly.TransparencyEnabled = false;
            this.buttonToggleKeyFramesOnly.TransparentPoint = new System.Drawing.Point(1, 1);
            this.buttonToggleKeyFramesOnly.UseAlphaChannel = false;
            this.buttonToggleKeyFramesOnly.Visible = false;
            this.buttonToggleKeyFramesOnly.Toggled += new System.EventHandler(this.buttonToggleKeyFramesOnly_Toggled);
            // 
            // tabControlAdvanceSearch
            // 
            this.tabControlAdvanceSearch.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tabControlAdvanceSearch.BoldSelectedPage = true;
            this.tabControlAdvanceSearch.IDEPixelArea = true;
            this.tabControlAdvanceSearch.IDEPixelBorder = true;
            this.tabControlAdvanceSearch.Location = new System.Drawing.Point(651, 340);
            this.tabControlAdvanceSearch.Name = "tabControlAdvanceSearch";
            this.tabControlAdvanceSearch.PositionTop = true;
            this.tabControlAdvanceSearch.SelectedIndex = 0;
            this.tabControlAdvanceSearch.SelectedTab = this.tabPageAdvance;
            this.tabControlAdvanceSearch.Size = new System.Drawing.Size(192, 144);
            this.tabControlAdvanceSearch.TabIndex = 59;
            this.tabControlAdvanceSearch.TabPages.AddRange(new GraphicControls.Controls.TabControls.TabPage[] {
            this.tabPageAdvance,
            this.tabPageImage,
            this.tabPagePAC});
            this.tabControlAdvanceSearch.TextInactiveColor = System.Drawing.Color.Black;            

            // 
            // tabPageAdvance
            // 
            this.tabPageAdvance.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.tabPageAdvance.Controls.Add(this.buttonCSMSearch);
            this.tabPageAdvance.Controls.Add(this.buttonSmartSearch);
            this.tabPageAdvance.Location = new System.Drawing.Point(2, 25);
            this.tabPageAdvance.Name = "tabPageAdvance";
            this.tabPageAdvance.Size = new System.Drawing.Size(188, 117);
            this.tabPageAdvance.TabIndex = 6;
            this.tabPageAdvance.Title = "Advance";
            // 
            // buttonCSMSearch
            // 
            this.buttonCSMSearch.AllowToggleWhenEnableFalse = false;
            this.buttonCSMSearch.BackColor = System.Drawing.Color.Transparent;
            this.buttonCSMSearch.DisplayButtonText = "";
            this.buttonCSMSearch.DisplayTextColor = System.Drawing.Color.WhiteSmoke;
            this.buttonCSMSearch.DragAndDrop = false;
            this.buttonCSMSearch.EnableText = false;
            this.buttonCSMSearch.ForeColor = System.Drawing.Color.Transparent;
            this.buttonCSMSearch.Location = new System.Drawing.Point(11, 8);
            this.buttonCSMSearch.Name = "buttonCSMSearch";
            this.buttonCSMSearch.NormalImage = ((System.Drawing.Image)(resources.GetObject("buttonCSMSearch.NormalImage")));
            this.buttonCSMSearch.Size = new System.Drawing.Size(32, 32);
            this.buttonCSMSearch.SizeOfFont = 15;
            this.buttonCSMSearch.TabIndex = 12;
            this.buttonCSMSearch.TextAlignment = System.Drawing.StringAlignment.Center;
            this.buttonCSMSearch.TransparencyEnabled = false;
            this.buttonCSMSearch.TransparentPoint = new System.Drawing.Point(1, 1);
            this.buttonCSMSearch.UseAlphaChannel = false;
            this.buttonCSMSearch.Click += new System.EventHandler(this.buttonCSMSearch_Click);
            // 
            // buttonSmartSearch
            // 
            this.buttonSmartSearch.AllowToggleWhenEnableFalse = false;
            this.buttonSmartSearch.BackColor = System.Drawing.Color.Transparent;
            this.buttonSmartSearch.DisplayButtonText = "";
            this.buttonSmartSearch.DisplayTextColor = System.Drawing.Color.WhiteSmoke;
            this.buttonSmartSearch.DragAndDrop = false;
            this.buttonSmartSearch.Enabled = false;
            this.buttonSmartSearch.EnableText = false;
            this.buttonSmartSearch.ForeColor = System.Drawing.Color.Transparent;
            this.buttonSmartSearch.Location = new System.Drawing.Point(61, 8);
            this.buttonSmartSearch.Name = "buttonSmartSearch";
            this.buttonSmartSearch.NormalImage = ((System.Drawing.Image)(resources.GetObject("buttonSmartSearch.NormalImage")));
            this.buttonSmartSearch.Size = new System.Drawing.Size(32, 32);
            this.buttonSmartSearch.SizeOfFont = 15;
            this.buttonSmartSearch.TabIndex = 48;
            this.buttonSmartSearch.TextAlignment = System.Drawing.StringAlignment.Center;
            this.buttonSmartSearch.TransparencyEnabled = false;
            this.buttonSmartSearch.TransparentPoint = new System.Drawing.Point(1, 1);
            this.buttonSmartSearch.UseAlphaChannel = false;
            this.buttonSmartSearch.Click += new System.EventHandler(this.buttonSmartSearch_Click);
            // 
            // tabPageImage
            // 
            this.tabPageImage.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.tabPageImage.Controls.Add(this.buttonSmooth);
            this.tabPageImage.Controls.Add(this.buttonGammaCorrectionDown);
            this.tabPageImage.Controls.Add(this.buttonGammaCorrectionUp);
            this.tabPageImage.Controls.Add(this.buttonDeskewRight);
            this.tabPageImage.Controls.Add(this.buttonDeskewLeft);
            this.tabPageImage.Controls.Add(this.buttonContrastUp);
            this.tabPageImage.Controls.Add(this.buttonContrastDown);
            this.tabPageImage.Controls.Add(this.buttonBrightnessDown);
            this.tabPageImage.Controls.Add(this.buttonBrightnessUp);
            this.tabPageImage.Controls.Add(this.buttonSharpness);
            this.tabPageImage.Controls.Add(this.buttonNoiseReduction);
            this.tabPageImage.Controls.Add(this.buttonRotation);
            this.tabPageImage.Controls.Add(this.buttonUndo);
            this.tabPageImage.Enabled = false;
            this.tabPageImage.Location = new System.Drawing.Point(2, 25);
            this.tabPageImage.Name = "tabPageImage";
            this.tabPageImage.Selected = false;
            this.tabPageImage.Size = new System.Drawing.Size(188, 117);
            this.tabPageImage.TabIndex = 4;
            this.tabPageImage.Title = "Image";
            // 
            // buttonSmooth
            // 
            this.buttonSmooth.AllowToggleWhenEnableFalse = false;
            this.buttonSmooth.BackColor = System.Drawing.Color.Transparent;
            this.buttonSmooth.DisplayButtonText = "";
            this.buttonSmooth.DisplayTextColor = System.Drawing.Color.WhiteSmoke;
            this.buttonSmooth.DragAndDrop = false;
            this.buttonSmooth.EnableText = false;
            this.buttonSmooth.ForeColor = System.Drawing.Color.Transparent;
            this.buttonSmooth.Location = new System.Drawing.Point(7, 53);
            this.buttonSmooth.Name = "buttonSmooth";
            this.buttonSmooth.NormalImage = ((System.Drawing.Image)(resources.GetObject("buttonSmooth.NormalImage")));
            this.buttonSmooth.Size = new System.Drawing.Size(20, 20);
            this.buttonSmooth.SizeOfFont = 15;
            this.buttonSmooth.TabIndex = 8;
            this.buttonSmooth.TextAlignment = System.Drawing.StringAlignment.Center;
            this.buttonSmooth.TransparencyEnabled = false;
            this.buttonSmooth.TransparentPoint = new System.Drawing.Point(1, 1);
            this.buttonSmooth.UseAlphaChannel = false;
            this.buttonSmooth.Click += new System.EventHandler(this.buttonSmooth_Click);
            // 
            // buttonGammaCorrectionDown
            // 
            this.buttonGammaCorrectionDown.AllowToggleWhenEnableFalse = false;
            this.buttonGammaCorrectionDown.BackColor = System.Drawing.Color.Transparent;
            this.buttonGammaCorrectionDown.DisplayButtonText = "";
            this.buttonGammaCorrectionDown.DisplayTextColor = System.Drawing.Color.WhiteSmoke;
            this.buttonGammaCorrectionDown.DragAndDrop = false;
            this.buttonGammaCorrectionDown.EnableText = false;
            this.buttonGammaCorrectionDown.ForeColor = System.Drawing.Color.Transparent;
            this.buttonGammaCorrectionDown.Location = new System.Drawing.Point(32, 88);
            this.buttonGammaCorrectionDown.Name = "buttonGammaCorrectionDown";
            this.buttonGammaCorrectionDown.NormalImage = ((System.Drawing.Image)(resources.GetObject("buttonGammaCorrectionDown.NormalImage")));
            this.buttonGammaCorrectionDown.Size = new System.Drawing.Size(20, 20);
            this.buttonGammaCorrectionDown.SizeOfFont = 15;
            this.buttonGammaCorrectionDown.TabIndex = 7;
            this.buttonGammaCorrectionDown.TextAlignment = System.Drawing.StringAlignment.Center;
            this.buttonGammaCorrectionDown.TransparencyEnabled = false;
            this.buttonGammaCorrectionDown.TransparentPoint = new System.Drawing.Point(1, 1);
            this.buttonGammaCorrectionDown.UseAlphaChannel = false;
            this.buttonGammaCorrectionDown.Click += new System.EventHandler(this.buttonGammaCorrectionDown_Click);
            // 
            // buttonGammaCorrectionUp
            // 
            this.buttonGammaCorrectionUp.AllowToggleWhenEnableFalse = false;
            this.buttonGammaCorrectionUp.BackColor = System.Drawing.Color.Transparent;
            this.buttonGammaCorrectionUp.DisplayButtonText = "";
            this.buttonGammaCorrectionUp.DisplayTextColor = System.Drawing.Color.WhiteSmoke;
            this.buttonGammaCorrectionUp.DragAndDrop = false;
            this.buttonGammaCorrectionUp.EnableText = false;
            this.buttonGammaCorrectionUp.ForeColor = System.Drawing.Color.Transparent;
            this.buttonGammaCorrectionUp.Location = new System.Drawing.Point(8, 88);
            this.buttonGammaCorrectionUp.Name = "buttonGammaCorrectionUp";
            this.buttonGammaCorrectionUp.NormalImage = ((System.Drawing.Image)(resources.GetObject("buttonGammaCorrectionUp.NormalImage")));
            this.buttonGammaCorrectionUp.Size = new System.Drawing.Size(20, 20);
            this.buttonGammaCorrectionUp.SizeOfFont = 15;
            this.buttonGammaCorrectionUp.TabIndex = 6;
            this.buttonGammaCorrectionUp.TextAlignment = System.Drawing.StringAlignment.Center;
            this.buttonGammaCorrectionUp.TransparencyEnabled = false;
            this.buttonGammaCorrectionUp.TransparentPoint = new System.Drawing.Point(1, 1);
            this.buttonGammaCorrectionUp.UseAlphaChannel = false;
            this.buttonGammaCorrectionUp.Click += new System.EventHandler(this.buttonGammaCorrectionUp_Click);
            // 
            // buttonDeskewRight
            // 
            this.buttonDeskewRight.AllowToggleWhenEnableFalse = false;
            this.buttonDeskewRight.BackColor = System.Drawing.Color.Transparent;
            this.buttonDeskewRight.DisplayButtonText = "";
            this.buttonDeskewRight.DisplayTextColor = System.Drawing.Color.WhiteSmoke;
            this.buttonDeskewRight.DragAndDrop = false;
            this.buttonDeskewRight.EnableText = false;
            this.buttonDeskewRight.ForeColor = System.Drawing.Color.Transparent;
            this.buttonDeskewRight.Location = new System.Drawing.Point(136, 11);
            this.buttonDeskewRight.Name = "buttonDeskewRight";
            this.buttonDeskewRight.NormalImage = ((System.Drawing.Image)(resources.GetObject("buttonDeskewRight.NormalImage")));
            this.buttonDeskewRight.Size = new System.Drawing.Size(20, 20);
            this.buttonDeskewRight.SizeOfFont = 15;
            this.buttonDeskewRight.TabIndex = 5;
            this.buttonDeskewRight.TextAlignment = System.Drawing.StringAlignment.Center;
            this.buttonDeskewRight.TransparencyEnabled = false;
            this.buttonDeskewRight.TransparentPoint = new System.Drawing.Point(1, 1);
            this.buttonDeskewRight.UseAlphaChannel = false;
            this.buttonDeskewRight.Click += new System.EventHandler(this.buttonDeskewRight_Click);
            // 
            // buttonDeskewLeft
            // 
            this.buttonDeskewLeft.AllowToggleWhenEnableFalse = false;
            this.buttonDeskewLeft.BackColor = System.Drawing.Color.Transparent;
            this.buttonDeskewLeft.DisplayButtonText = "";
            this.buttonDeskewLeft.DisplayTextColor = System.Drawing.Color.WhiteSmoke;
            this.buttonDeskewLeft.DragAndDrop = false;
            this.buttonDeskewLeft.EnableText = false;
            this.buttonDeskewLeft.ForeColor = System.Drawing.Color.Transparent;
            this.buttonDeskewLeft.Location = new System.Drawing.Point(104, 11);
            this.buttonDeskewLeft.Name = "buttonDeskewLeft";
            this.buttonDeskewLeft.NormalImage = ((System.Drawing.Image)(resources.GetObject("buttonDeskewLeft.NormalImage")));
            this.buttonDeskewLeft.Size = new System.Drawing.Size(20, 20);
            this.buttonDeskewLeft.SizeOfFont = 15;
            this.buttonDeskewLeft.TabIndex = 4;
            this.buttonDeskewLeft.TextAlignment = System.Drawing.StringAlignment.Center;
            this.buttonDeskewLeft.TransparencyEnabled = false;
            this.buttonDeskewLeft.TransparentPoint = new System.Drawing.Point(1, 1);
            this.buttonDeskewLeft.UseAlphaChannel = false;
            this.buttonDeskewLeft.Click += new System.EventHandler(this.buttonDeskewLeft_Click);
            // 
            // buttonContrastUp
            // 
            this.buttonContrastUp.AllowToggleWhenEnableFalse = false;
            this.buttonContrastUp.BackColor = System.Drawing.Color.Transparent;
            this.buttonContrastUp.DisplayButtonText = "";
            this.buttonContrastUp.DisplayTextColor = System.Drawing.Color.WhiteSmoke;
            this.buttonContrastUp.DragAndDrop = false;
            this.buttonContrastUp.EnableText = false;
            this.buttonContrastUp.ForeColor = System.Drawing.Color.Transparent;
            this.buttonContrastUp.Location = new System.Drawing.Point(80, 13);
            this.buttonContrastUp.Name = "buttonContrastUp";
            this.buttonContrastUp.NormalImage = ((System.Drawing.Image)(resources.GetObject("buttonContrastUp.NormalImage")));
            this.buttonContrastUp.Size = new System.Drawing.Size(20, 20);
            this.buttonContrastUp.SizeOfFont = 15;
            this.buttonContrastUp.TabIndex = 3;
            this.buttonContrastUp.TextAlignment = System.Drawing.StringAlignment.Center;
            this.buttonContrastUp.TransparencyEnabled = false;
            this.buttonContrastUp.TransparentPoint = new System.Drawing.Point(1, 1);
            this.buttonContrastUp.UseAlphaChannel = false;
            this.buttonContrastUp.Click += new System.EventHandler(this.buttonContrastUp_Click);
            // 
            // buttonContrastDown
            // 
            this.buttonContrastDown.AllowToggleWhenEnableFalse = false;
            this.buttonContrastDown.BackColor = System.Drawing.Color.Transparent;
            this.buttonContrastDown.DisplayButtonText = "";
            this.buttonContrastDown.DisplayTextColor = System.Drawing.Color.WhiteSmoke;
            this.buttonContrastDown.DragAndDrop = false;
            this.buttonContrastDown.EnableText = false;
            this.buttonContrastDown.ForeColor = System.Drawing.Color.Transparent;
            this.buttonContrastDown.Location = new System.Drawing.Point(56, 13);
            this.buttonContrastDown.Name = "buttonContrastDown";
            this.buttonContrastDown.NormalImage = ((System.Drawing.Image)(resources.GetObject("buttonContrastDown.NormalImage")));
            this.buttonContrastDown.Size = new System.Drawing.Size(20, 20);
            this.buttonContrastDown.SizeOfFont = 15;
            this.buttonContrastDown.TabIndex = 2;
            this.buttonContrastDown.TextAlignment = System.Drawing.StringAlignment.Center;
            this.buttonContrastDown.TransparencyEnabled = false;
            this.buttonContrastDown.TransparentPoint = new System.Drawing.Point(1, 1);
            this.buttonContrastDown.UseAlphaChannel = false;
            this.buttonContrastDown.Click += new System.EventHandler(this.buttonContrastDown_Click);
            // 
            // buttonBrightnessDown
            // 
            this.buttonBrightnessDown.AllowToggleWhenEnableFalse = false;
            this.buttonBrightnessDown.BackColor = System.Drawing.Color.Transparent;
            this.buttonBrightnessDown.DisplayButtonText = "";
            this.buttonBrightnessDown.DisplayTextColor = System.Drawing.Color.WhiteSmoke;
            this.buttonBrightnessDown.DragAndDrop = false;
            this.buttonBrightnessDown.EnableText = false;
            this.buttonBrightnessDown.ForeColor = System.Drawing.Color.Transparent;
            this.buttonBrightnessDown.Location = new System.Drawing.Point(32, 13);
            this.buttonBrightnessDown.Name = "buttonBrightnessDown";
            this.buttonBrightnessDown.NormalImage = ((System.Drawing.Image)(resources.GetObject("buttonBrightnessDown.NormalImage")));
            this.buttonBrightnessDown.Size = new System.Drawing.Size(20, 20);
            this.buttonBrightnessDown.SizeOfFont = 15;
            this.buttonBrightnessDown.TabIndex = 1;
            this.buttonBrightnessDown.TextAlignment = System.Drawing.StringAlignment.Center;
            this.buttonBrightnessDown.TransparencyEnabled = false;
            this.buttonBrightnessDown.TransparentPoint = new System.Drawing.Point(1, 1);
            this.buttonBrightnessDown.UseAlphaChannel = false;
            this.buttonBrightnessDown.Click += new System.EventHandler(this.buttonBrightnessDown_Click);
            // 
            // buttonBrightnessUp
            // 
            this.buttonBrightnessUp.AllowToggleWhenEnableFalse = false;
            this.buttonBrightnessUp.BackColor = System.Drawing.Color.Transparent;
            this.buttonBrightnessUp.DisplayButtonText = "";
            this.buttonBrightnessUp.DisplayTextColor = System.Drawing.Color.WhiteSmoke;
            this.buttonBrightnessUp.DragAndDrop = false;
            this.buttonBrightnessUp.EnableText = false;
            this.buttonBrightnessUp.ForeColor = System.Drawing.Color.Transparent;
            this.buttonBrightnessUp.Location = new System.Drawing.Point(7, 13);
            this.buttonBrightnessUp.Name = "buttonBrightnessUp";
            this.buttonBrightnessUp.NormalImage = ((System.Drawing.Image)(resources.GetObject("buttonBrightnessUp.NormalImage")));
            this.buttonBrightnessUp.Size = new System.Drawing.Size(20, 20);
            this.buttonBrightnessUp.SizeOfFont = 15;
            this.buttonBrightnessUp.TabIndex = 0;
            this.buttonBrightnessUp.TextAlignment = System.Drawing.StringAlignment.Center;
            this.buttonBrightnessUp.TransparencyEnabled = false;
            this.buttonBrightnessUp.TransparentPoint = new System.Drawing.Point(1, 1);
            this.buttonBrightnessUp.UseAlphaChannel = false;
            this.buttonBrightnessUp.Click += new System.EventHandler(this.buttonBrightnessUp_Click);
            // 
            // buttonSharpness
            // 
            this.buttonSharpness.AllowToggleWhenEnableFalse = false;
            this.buttonSharpness.BackColor = System.Drawing.Color.Transparent;
            this.buttonSharpness.DisplayButtonText = "";
            this.buttonSharpness.DisplayTextColor = System.Drawing.Color.WhiteSmoke;
            this.buttonSharpness.DragAndDrop = false;
            this.buttonSharpness.EnableText = false;
            this.buttonSharpness.ForeColor = System.Drawing.Color.Transparent;
            this.buttonSharpness.Location = new System.Drawing.Point(32, 53);
            this.buttonSharpness.Name = "buttonSharpness";
            this.buttonSharpness.NormalImage = ((System.Drawing.Image)(resources.GetObject("buttonSharpness.NormalImage")));
            this.buttonSharpness.Size = new System.Drawing.Size(20, 20);
            this.buttonSharpness.SizeOfFont = 15;
            this.buttonSharpness.TabIndex = 8;
            this.buttonSharpness.TextAlignment = System.Drawing.StringAlignment.Center;
            this.buttonSharpness.TransparencyEnabled = false;
            this.buttonSharpness.TransparentPoint = new System.Drawing.Point(1, 1);
            this.buttonSharpness.UseAlphaChannel = false;
            this.buttonSharpness.Click += new System.EventHandler(this.buttonSharpness_Click);
            // 
            // buttonNoiseReduction
            // 
            this.buttonNoiseReduction.AllowToggleWhenEnableFalse = false;
            this.buttonNoiseReduction.BackColor = System.Drawing.Color.Transparent;
            this.buttonNoiseReduction.DisplayButtonText = "";
            this.buttonNoiseReduction.DisplayTextColor = System.Drawing.Color.WhiteSmoke;
            this.buttonNoiseReduction.DragAndDrop = false;
            this.buttonNoiseReduction.EnableText = false;
            this.buttonNoiseReduction.ForeColor = System.Drawing.Color.Transparent;
            this.buttonNoiseReduction.Location = new System.Drawing.Point(57, 53);
            this.buttonNoiseReduction.Name = "buttonNoiseReduction";
            this.buttonNoiseReduction.NormalImage = ((System.Drawing.Image)(resources.GetObject("buttonNoiseReduction.NormalImage")));
            this.buttonNoiseReduction.Size = new System.Drawing.Size(40, 20);
            this.buttonNoiseReduction.SizeOfFont = 15;
            this.buttonNoiseReduction.TabIndex = 8;
            this.buttonNoiseReduction.TextAlignment = System.Drawing.StringAlignment.Center;
            this.buttonNoiseReduction.TransparencyEnabled = false;
            this.buttonNoiseReduction.TransparentPoint = new System.Drawing.Point(1, 1);
            this.buttonNoiseReduction.UseAlphaChannel = false;
            this.buttonNoiseReduction.Click += new System.EventHandler(this.buttonNoiseReduction_Click);
            // 
            // buttonRotation
            // 
            this.buttonRotation.AllowToggleWhenEnableFalse = false;
            this.buttonRotation.BackColor = System.Drawing.Color.Transparent;
            this.buttonRotation.DisplayButtonText = "";
            this.buttonRotation.DisplayTextColor = System.Drawing.Color.WhiteSmoke;
            this.buttonRotation.DragAndDrop = false;
            this.buttonRotation.EnableText = false;
            this.buttonRotation.ForeColor = System.Drawing.Color.Transparent;
            this.buttonRotation.Location = new System.Drawing.Point(107, 53);
            this.buttonRotation.Name = "buttonRotation";
            this.buttonRotation.NormalImage = ((System.Drawing.Image)(resources.GetObject("buttonRotation.NormalImage")));
            this.buttonRotation.Size = new System.Drawing.Size(41, 20);
            this.buttonRotation.SizeOfFont = 15;
            this.buttonRotation.TabIndex = 8;
            this.buttonRotation.TextAlignment = System.Drawing.StringAlignment.Center;
            this.buttonRotation.TransparencyEnabled = false;
            this.buttonRotation.TransparentPoint = new System.Drawing.Point(1, 1);
            this.buttonRotation.UseAlphaChannel = false;
            this.buttonRotation.Click += new System.EventHandler(this.buttonRotation_Click);
            // 
            // buttonUndo
            // 
            this.buttonUndo.AllowToggleWhenEnableFalse = false;
            this.buttonUndo.BackColor = System.Drawing.Color.Transparent;
            this.buttonUndo.DisplayButtonText = "";
            this.buttonUndo.DisplayTextColor = System.Drawing.Color.WhiteSmoke;
            this.buttonUndo.DragAndDrop = false;
            this.buttonUndo.EnableText = false;
            this.buttonUndo.ForeColor = System.Drawing.Color.Transparent;
            this.buttonUndo.Location = new System.Drawing.Point(56, 88);
            this.buttonUndo.Name = "buttonUndo";
            this.buttonUndo.NormalImage = ((System.Drawing.Image)(resources.GetObject("buttonUndo.NormalImage")));
            this.buttonUndo.Size = new System.Drawing.Size(41, 20);
            this.buttonUndo.SizeOfFont = 15;
            this.buttonUndo.TabIndex = 7;
            this.buttonUndo.TextAlignment = System.Drawing.StringAlignment.Center;
            this.buttonUndo.TransparencyEnabled = false;
            this.buttonUndo.TransparentPoint = new System.Drawing.Point(1, 1);
            this.buttonUndo.UseAlphaChannel = false;
            this.buttonUndo.Click += new System.EventHandler(this.buttonUndo_Click);
            // 
            // tabPagePAC
            // 
            this.tabPagePAC.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.tabPagePAC.Controls.Add(this.buttonPOSDB);
            this.tabPagePAC.Controls.Add(this.buttonObjectCountDB);
            this.tabPagePAC.Controls.Add(this.buttonCardAccessDB);
            this.tabPagePAC.Controls.Add(this.buttonATMDB);
            this.tabPagePAC.Location = new System.Drawing.Point(2, 35);
            this.tabPagePAC.Name = "tabPagePAC";
            this.tabPagePAC.Selected = false;
            this.tabPagePAC.Size = new System.Drawing.Size(188, 117);
            this.tabPagePAC.TabIndex = 5;
            this.tabPagePAC.Title = "PAC";
            // 
            // buttonPOSDB
            // 
            this.buttonPOSDB.AllowToggleWhenEnableFalse = false;
            this.buttonPOSDB.BackColor = System.Drawing.Color.Transparent;
            this.buttonPOSDB.DisplayButtonText = "";
            this.buttonPOSDB.DisplayTextColor = System.Drawing.Color.WhiteSmoke;
            this.buttonPOSDB.DragAndDrop = false;
            this.buttonPOSDB.EnableText = false;
            this.buttonPOSDB.ForeColor = System.Drawing.Color.Transparent;
            this.buttonPOSDB.Location = new System.Drawing.Point(10, 35);
            this.buttonPOSDB.Name = "buttonPOSDB";
            this.buttonPOSDB.NormalImage = ((System.Drawing.Image)(resources.GetObject("buttonPOSDB.NormalImage")));
            this.buttonPOSDB.Size = new System.Drawing.Size(32, 32);
            this.buttonPOSDB.SizeOfFont = 15;
            this.buttonPOSDB.TabIndex = 2;
            this.buttonPOSDB.TextAlignment = System.Drawing.StringAlignment.Center;
            this.buttonPOSDB.TransparencyEnabled = false;
            this.buttonPOSDB.TransparentPoint = new System.Drawing.Point(1, 1);
            this.buttonPOSDB.UseAlphaChannel = false;
            this.buttonPOSDB.Visible = false;
            this.buttonPOSDB.Click += new System.EventHandler(this.buttonPOSDatabaseDownload_Click);
            // 
            // buttonObjectCountDB
            // 
            this.buttonObjectCountDB.AllowToggleWhenEnableFalse = false;
            this.buttonObjectCountDB.BackColor = System.Drawing.Color.Transparent;
            this.buttonObjectCountDB.DisplayButtonText = "";
            this.buttonObjectCountDB.DisplayTextColor = System.Drawing.Color.WhiteSmoke;
            this.buttonObjectCountDB.DragAndDrop = false;
            this.buttonObjectCountDB.EnableText = false;
            this.buttonObjectCountDB.ForeColor = System.Drawing.Color.Transparent;
            this.buttonObjectCountDB.Location = new System.Drawing.Point(136, 35);
            this.buttonObjectCountDB.Name = "buttonObjectCountDB";
            this.buttonObjectCountDB.NormalImage = ((System.Drawing.Image)(resources.GetObject("buttonObjectCountDB.NormalImage")));
            this.buttonObjectCountDB.Size = new System.Drawing.Size(32, 32);
            this.buttonObjectCountDB.SizeOfFont = 15;
            this.buttonObjectCountDB.TabIndex = 1;
            this.buttonObjectCountDB.TextAlignment = System.Drawing.StringAlignment.Center;
            this.buttonObjectCountDB.TransparencyEnabled = false;
            this.buttonObjectCountDB.TransparentPoint = new System.Drawing.Point(1, 1);
        }
    }
}
