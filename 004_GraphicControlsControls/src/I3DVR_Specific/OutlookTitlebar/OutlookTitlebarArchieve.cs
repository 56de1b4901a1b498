/*
 * A titlebar panel that hosts one tab page wrapping a folder browser dialog for choosing a backup
 * directory. The constructor configures the dialog before the tab page is built, because OnAddPage
 * embeds that dialog in the page. Setting CurrentUICulture passes the culture to the dialog and
 * reloads the title and tab texts from resources.
 */
#region NameSpaces 


using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Design;
using System.ComponentModel;
using System.Resources;

using GraphicControls.Utils;
using GraphicControls.Controls.Misc;

using Crownwood.DotNetMagic.Controls;
using Crownwood.DotNetMagic.Common;

using TabPage = Crownwood.DotNetMagic.Controls.TabPage;
using FolderBrowserDialog = GraphicControls.Controls.Misc.FolderBrowserDialog;


#endregion // NameSpaces


namespace GraphicControls.Controls.PELBETRO_Specific.OutlookTitlebar
{
	#region OutlookTitlebarArchieve

	public class OutlookTitlebarArchieve : OutlookTitlebarBase
	{
		#region Constructor

		public OutlookTitlebarArchieve(string preText, string text, string postText, ArrowButton arrow, EventHandler arrowClick,
			OutlookTitlebarPanel _parentControl, PG_MODE _pgMode) :
			base(preText, text, postText, arrow, arrowClick)
		{
			InitializeComponent();

			Controls.Add(TitleBar);
			Controls.Add(TabControl);

			// Must be set before OnAddPage runs, since the page image comes from this panel's
			// image list.
			parentControl = _parentControl;

			folderBrowserDialogADM = new FolderBrowserDialog("Select I3DVR Backup Directory", @"C:\");
			folderBrowserDialogADM.IsADM = true;
			folderBrowserDialogADM.TreeViewerSuppressPersonalFolder = true;
			// Server-side browsing is used in every mode except DEVELOP.
			folderBrowserDialogADM.OnServerSide = _pgMode == PG_MODE.DEVELOP ? false : true;
			
			// Start and end are both PipeDreamBackup, so the loop calls OnAddPage exactly once.
			countTabPage = (int)ArchieveTabs.PipeDreamBackup;
			for(int n = countTabPage; n <= (int)ArchieveTabs.PipeDreamBackup; n++)
				OnAddPage(null, EventArgs.Empty);
			
			// The tab control fills the client area left below the title bar.
			TabControl.Size = new Size(ClientRectangle.Width, ClientRectangle.Height - TitleBar.Height);
			TabControl.SelectedIndex = 0;
			TabControl.Location = new Point(0, 24);
		}


		#endregion // Constructor

		#region Component Designer generated code
		
		private System.ComponentModel.Container components = null;


		protected override void Dispose( bool disposing )
		{
			if( disposing )
				if(components != null)
					components.Dispose();

			base.Dispose( disposing );
		}

		#region InitializeComponent
	
		private void InitializeComponent()
		{
			this.BackColor = Color.Silver;
			this.SuspendLayout();
			// 
			// OutlookTitlebarArchieve
			// 
			this.Name = "OutlookTitlebarArchieve";
			this.Size = new System.Drawing.Size (368, 216);
			this.ResumeLayout (false);
		}

		#endregion // InitializeComponent

		#endregion // Component Designer generated code

		#region Variables

		private OutlookTitlebarPanel parentControl;

		private TabPage pageAdvanceArchieve;

		private FolderBrowserDialog folderBrowserDialogADM;

		#endregion // Variables

		#region Event_Handler

		protected override void OnAddPage(object sender, EventArgs e)
		{
			// Only the PipeDreamBackup count builds a page; any other count just increments and
			// defers to the base.
			switch(countTabPage)
			{
				case (int)ArchieveTabs.PipeDreamBackup:

					// The tab page uses the already configured dialog as its content.
					pageAdvanceArchieve = new TabPage("", folderBrowserDialogADM, parentControl.ImageListPanel.Images[(int)PanelImages.Camera1]);
					TabControl.TabPages.Add(pageAdvanceArchieve);

					// The dialog takes the tab control's colours so it blends into the page.
					folderBrowserDialogADM.ForeColor = TabControl.ForeColor;
					folderBrowserDialogADM.BackColor = TabControl.BackColor;

					break;
			}

			countTabPage++;
			base.OnAddPage(sender, e);
		}

		#endregion // Event_Handler

		#region Properties

		public override System.Globalization.CultureInfo CurrentUICulture
		{
			get { return cultureInfo; }
			set
			{
				// A name identical to the current one, compared case-sensitively, returns early
				// and skips the resource reload.
				if(String.Compare(cultureInfo.Name, value.Name, false, System.Globalization.CultureInfo.InvariantCulture) == 0)
					return;

				cultureInfo = value;
				folderBrowserDialogADM.CurrentUICulture = value;

				ApplyCurrentUICulture();
			}
		}

		public override void ApplyCurrentUICulture()
		{
			TitleBar.PreText = ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strAdvancedDataManager", CurrentUICulture);
			// This relies on pageAdvanceArchieve, so it only works once OnAddPage has created the
			// page.
			pageAdvanceArchieve.ToolTip = pageAdvanceArchieve.Title = ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strTabPageADM", CurrentUICulture);
		}

		public FolderBrowserDialog FolderBrowserDialogADM
		{
			get { return folderBrowserDialogADM; }
		}

		#endregion // Properties
	}

	#endregion // OutlookTitlebarArchieve
}
