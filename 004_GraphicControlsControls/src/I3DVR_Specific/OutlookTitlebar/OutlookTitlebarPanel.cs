#region NameSpaces

using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

using Crownwood.DotNetMagic.Controls;

using GraphicControls.Controls.PELBETRO_Specific.Parent;
using GraphicControls.Controls.PELBETRO_Specific.Globalization_Interface;
using GraphicControls.Controls.PELBETRO_Specific.Connection_Management;

#endregion // NameSpaces

namespace GraphicControls.Controls.PELBETRO_Specific.OutlookTitlebar
{
	#region OutlookTitlebarPanel

	/// <summary>
	/// The main window's side panel: the title bars of the site tree (OutlookTitlebarTree, with
	/// the connection tree), the advanced tools (OutlookTitlebarPEE, with the PTZ panel) and the
	/// archive (OutlookTitlebarArchieve), stacked from the top. CreatePanelControl builds them for
	/// a PG_MODE; a title bar's arrow folds its bar.
	/// </summary>
	public class OutlookTitlebarPanel : ParentUserControl, GlobalizationInterface
	{
		#region Constructor

		public OutlookTitlebarPanel()
		{
			InitializeComponent();
			CreateImageList();
		}

		private void InitializeComponent()
		{
			this.SuspendLayout();
			this.BackColor = Color.Silver;
			this.Name = "OutlookTitlebarPanel";
			this.Size = new Size(173, 670);
			this.ResumeLayout(false);
		}

		/// <summary>
		/// One 16 x 16 image per NODE_IMAGE_DESCRIPTION entry, in that order, which is how the bars
		/// and trees index the list.
		/// </summary>
		private void CreateImageList()
		{
			imageListPanel = new ImageList();
			imageListPanel.ImageSize = new Size(16, 16);
			imageListPanel.ColorDepth = ColorDepth.Depth32Bit;
			Color[] colors = { Color.SteelBlue, Color.SeaGreen, Color.IndianRed, Color.Goldenrod, Color.SlateGray, Color.DarkOrange };
			int count = Enum.GetValues(typeof(NODE_IMAGE_DESCRIPTION)).Length;
			for (int i = 0; i < count; i++)
			{
				Bitmap bmp = new Bitmap(16, 16);
				using (Graphics g = Graphics.FromImage(bmp))
				using (SolidBrush brush = new SolidBrush(colors[i % colors.Length]))
				{
					g.Clear(Color.Transparent);
					g.FillEllipse(brush, 2, 2, 12, 12);
				}
				imageListPanel.Images.Add(bmp);
			}
		}

		#endregion // Constructor

		#region Variables

		private PG_MODE pgMode;
		private ImageList imageListPanel;
		private CultureInfo currentUICulture = CultureInfo.CurrentUICulture;

		private OutlookTitlebarTree outlookTitlebarTree;
		private OutlookTitlebarPEE outlookTitlebarPEE;
		private OutlookTitlebarArchieve outlookTitlebarArchieve;

		#endregion // Variables

		#region Panel creation

		/// <summary>
		/// Builds the three title bars for _pgMode (replacing bars built before).
		/// </summary>
		public void CreatePanelControl(PG_MODE _pgMode)
		{
			pgMode = _pgMode;
			this.SuspendLayout();
			this.Controls.Clear();

			outlookTitlebarTree = new OutlookTitlebarTree("", "", "", ArrowButton.UpArrow, new EventHandler(OnArrowClick), this);
			outlookTitlebarPEE = new OutlookTitlebarPEE("", "", "", ArrowButton.UpArrow, new EventHandler(OnArrowClick), this);
			outlookTitlebarArchieve = new OutlookTitlebarArchieve("", "", "", ArrowButton.UpArrow, new EventHandler(OnArrowClick), this, _pgMode);

			// Docked controls are laid out last-added first, so the archive goes in first to end
			// up at the bottom and the tree fills what is left.
			outlookTitlebarArchieve.Dock = DockStyle.Bottom;
			outlookTitlebarPEE.Dock = DockStyle.Bottom;
			outlookTitlebarTree.Dock = DockStyle.Fill;
			this.Controls.Add(outlookTitlebarTree);
			this.Controls.Add(outlookTitlebarPEE);
			this.Controls.Add(outlookTitlebarArchieve);

			outlookTitlebarTree.CurrentUICulture = currentUICulture;
			outlookTitlebarPEE.CurrentUICulture = currentUICulture;
			outlookTitlebarArchieve.CurrentUICulture = currentUICulture;
			this.ResumeLayout(true);
		}

		/// <summary>
		/// The arrow of a bar folds it to its title or unfolds it.
		/// </summary>
		private void OnArrowClick(object sender, EventArgs e)
		{
			Control bar = sender as Control;
			while (bar != null && !(bar is OutlookTitlebarBase))
				bar = bar.Parent;
			if (bar == null || bar == outlookTitlebarTree)
				return;
			OutlookTitlebarBase titleBar = (OutlookTitlebarBase)bar;
			titleBar.Height = titleBar.Height > titleBar.TitleBar.Height ? titleBar.TitleBar.Height : this.ClientSize.Height / 3;
		}

		/// <summary>
		/// The viewing mode of the main window (VIEWING_MODE: 1 simple, 2 advanced, 4 tree): the
		/// advanced bars show in the advanced and tree modes (the window's advanced tree mode),
		/// not in the simple one.
		/// </summary>
		public void ChangeMode(int _mode)
		{
			if (outlookTitlebarTree == null)
				return;
			bool advanced = (_mode & (2 | 4)) != 0;
			outlookTitlebarPEE.Visible = advanced;
			outlookTitlebarArchieve.Visible = advanced;
		}

		#endregion // Panel creation

		#region Properties

		public PG_MODE PGMODE
		{
			get { return pgMode; }
			set { pgMode = value; }
		}

		public ImageList ImageListPanel
		{
			get { return imageListPanel; }
		}

		public ConnectionManagement ConnectionManagement
		{
			get { return outlookTitlebarTree == null ? null : outlookTitlebarTree.ConnectionManagement; }
		}

		public PTZ.PTZ PTZControlPanel
		{
			get { return outlookTitlebarPEE == null ? null : outlookTitlebarPEE.PTZControl; }
		}

		public OutlookTitlebarArchieve OutlookTitlebarArchieve
		{
			get { return outlookTitlebarArchieve; }
		}

		public OutlookTitlebarTree OutlookTitlebarTree
		{
			get { return outlookTitlebarTree; }
		}

		public bool ShowPTZPanel
		{
			get { return outlookTitlebarPEE != null && outlookTitlebarPEE.ShowPTZPanel; }
			set
			{
				if (outlookTitlebarPEE != null)
					outlookTitlebarPEE.ShowPTZPanel = value;
			}
		}

		/// <summary>
		/// Brings the PTZ tab to the front.
		/// </summary>
		public void ActivePTZPanel(bool _active)
		{
			if (outlookTitlebarPEE != null)
				outlookTitlebarPEE.ActivePTZPanel(_active);
		}

		public CultureInfo CurrentUICulture
		{
			get { return currentUICulture; }
			set
			{
				currentUICulture = value;
				ApplyCurrentUICulture();
			}
		}

		public void ApplyCurrentUICulture()
		{
			if (outlookTitlebarTree == null)
				return;
			outlookTitlebarTree.CurrentUICulture = currentUICulture;
			outlookTitlebarPEE.CurrentUICulture = currentUICulture;
			outlookTitlebarArchieve.CurrentUICulture = currentUICulture;
		}

		#endregion // Properties
	}

	#endregion // OutlookTitlebarPanel
}
