/*
 * Builds an advanced-tools panel: a title bar above a tab control whose first tab hosts a PTZ
 * control, with further pages wrapping a monitors form and an e-map form. The constructor creates
 * the pages through repeated OnAddPage calls, and each call picks which page to build from the
 * countTabPage counter, not from its arguments. The PTZ control starts hidden. Its visibility
 * follows the ShowPTZPanel flag only when tab 0 becomes selected or ActivePTZPanel is called.
 * ApplyCurrentUICulture localizes the title and the page captions, so it relies on the pages the
 * constructor built.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.ComponentModel;
using Crownwood.DotNetMagic.Controls;
using Crownwood.DotNetMagic.Common;

namespace GraphicControls.Controls.PELBETRO_Specific.OutlookTitlebar
{
	/// <summary>
	/// Summary description for OutlookTitlebarPEE.
	/// </summary>
	public class OutlookTitlebarPEE : OutlookTitlebarBase
	{
		private System.ComponentModel.Container components = null;

		private GraphicControls.Controls.PELBETRO_Specific.PTZ.PTZ	ptzControl1;
		private System.Windows.Forms.Form formMonitors;
		private System.Windows.Forms.Form formEMap;
		/// <summary>
		/// Supplies the image list whose entries 11, 12 and 13 become the tab icons, so it must be
		/// non-null and hold at least 14 images when the constructor runs.
		/// </summary>
		private OutlookTitlebarPanel parentControl;

		private Crownwood.DotNetMagic.Controls.TabPage pagePTZ;
		private Crownwood.DotNetMagic.Controls.TabPage pageMontiors;
		private Crownwood.DotNetMagic.Controls.TabPage pageEMap;

        /// <summary>
        /// Read only by OnSelectionChanged; changing it through ShowPTZPanel alone does not show or
        /// hide the PTZ control.
        /// </summary>
        private bool showPTZPanel = false;

		public OutlookTitlebarPEE(
			string preText, 
			string text, 
			string postText, 
			ArrowButton arrow, 
			EventHandler arrowClick, 
			OutlookTitlebarPanel _parentControl) : 
			base(preText, text, postText, arrow, arrowClick)
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			this.Controls.Add(TitleBar);
			this.Controls.Add(TabControl);
			
			this.TabControl.SelectionChanged +=new SelectTabHandler(OnSelectionChanged);
			this.ptzControl1 = new GraphicControls.Controls.PELBETRO_Specific.PTZ.PTZ();
			this.formMonitors = new System.Windows.Forms.Form();
			this.formEMap = new Form();

			// Assigned before the page loop because OnAddPage reads parentControl.ImageListPanel.
			this.parentControl = _parentControl;

            this.TabControl.Size = new Size(this.ClientRectangle.Width,this.ClientRectangle.Height - TitleBar.Height);

			// need add tab page
			this.countTabPage = 3;
			// OnAddPage ignores i. The three calls, for i = 3, 4 and 5, each use and advance
			// countTabPage from 3 to 6, building the PTZ, monitors and e-map pages in that order.
			for (int i = this.countTabPage; i <= 5; i++)
			{
				this.OnAddPage(null,EventArgs.Empty);
			}

			// Tab 0 is the PTZ page added by the first OnAddPage call.
			TabControl.SelectedIndex = 0;

			TabControl.Location = new Point(0,24);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.Name = "OutlookTitlebarPEE";
			this.Size = new System.Drawing.Size(368, 216);
			this.ResumeLayout(false);

		}
		#endregion

        public bool ShowPTZPanel
        {
            get
            {
                return this.showPTZPanel;
            }
            set
            {
                this.showPTZPanel = value;
            }
        }
		/// <summary>
		/// Aply CurrentUICulture。
		/// </summary>
		public override void ApplyCurrentUICulture()
		{
			// Each page caption doubles as its tooltip.
			this.TitleBar.PreText	= GraphicControls.Utils.ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strAdvancedTools", CurrentUICulture);
			pagePTZ.ToolTip = pagePTZ.Title 		= GraphicControls.Utils.ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strTabPagePTZ", CurrentUICulture);
			pageMontiors.ToolTip = pageMontiors.Title 		= GraphicControls.Utils.ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strTabPageExMonitor", CurrentUICulture);
			pageEMap.ToolTip = pageEMap.Title 		= GraphicControls.Utils.ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strTabPageEmap", CurrentUICulture);
		}

		public GraphicControls.Controls.PELBETRO_Specific.PTZ.PTZ PTZControl
		{
			get	
			{
				return this.ptzControl1;
			}
		}
		protected override void OnAddPage(object sender, EventArgs e)
		{
			// Dispatches on the counter, not on sender or e, so each call builds the next page. A
			// value outside 3 to 5 builds nothing but still advances the counter and calls the
			// base method.
			switch(countTabPage)
			{
				case 3:
				{	
					this.ptzControl1.ForeColor = this.TabControl.ForeColor; 
					this.ptzControl1.BackColor = this.TabControl.BackColor;
					pagePTZ = new Crownwood.DotNetMagic.Controls.TabPage("",this.ptzControl1,this.parentControl.ImageListPanel.Images[11]);
					TabControl.TabPages.Add(pagePTZ);
					// Stays hidden until tab 0 is selected while showPTZPanel is true.
					ptzControl1.Visible = false;
					break;
				}
				case 4:
				{	
					this.formMonitors.ForeColor = this.TabControl.ForeColor; 
					this.formMonitors.BackColor = this.TabControl.BackColor;
					pageMontiors = new Crownwood.DotNetMagic.Controls.TabPage("",this.formMonitors,this.parentControl.ImageListPanel.Images[12]);
					break;
				}
				case 5:
				{	
					this.formEMap.ForeColor = this.TabControl.ForeColor; 
					this.formEMap.BackColor = this.TabControl.BackColor;
					pageEMap = new Crownwood.DotNetMagic.Controls.TabPage("",this.formEMap,this.parentControl.ImageListPanel.Images[13]);
					break;
				}
			}
			this.countTabPage++;
			base.OnAddPage (sender, e);
		}
		private void OnSelectionChanged(Crownwood.DotNetMagic.Controls.TabControl sender, Crownwood.DotNetMagic.Controls.TabPage oldPage, Crownwood.DotNetMagic.Controls.TabPage newPage)
		{
            // Visibility is refreshed when the PTZ tab, index 0, becomes selected or is
            // activated again by ActivePTZPanel.
            if (sender.SelectedIndex == 0)
            {
                ptzControl1.Visible = showPTZPanel;
            }
		}
		/// <summary>
		/// Brings the PTZ tab to the front and reapplies showPTZPanel to the PTZ control.
		/// </summary>
		public void ActivePTZPanel(bool bActive)
		{
			if(TabControl.SelectedIndex != 0)
			{
				TabControl.SelectedIndex = 0;
			}
			else
			{
				// Tab 0 is already selected here, so the handler is called directly, with the PTZ
				// page as both old and new page, to refresh visibility without a selection change.
				OnSelectionChanged(TabControl, pagePTZ, pagePTZ);
			}
		}
	}
}
