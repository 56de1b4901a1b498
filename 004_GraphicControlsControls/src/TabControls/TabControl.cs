#region Using directives

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

#endregion

namespace GraphicControls.Controls.TabControls
{
	/// <summary>
	/// Tab control of the main window, the dump form and the e-map, built on the Windows Forms
	/// TabControl: titled pages (TabPage.Title), tabs at the top or the bottom (PositionTop),
	/// SelectionChanging before and SelectionChanged after another page is selected, pages that can
	/// be hidden and shown again in their place (HideTabPage / ShowTabPage), and an optional close
	/// mark on the selected tab (ShowClose, ClosePressed).
	/// </summary>
	public class TabControl : System.Windows.Forms.TabControl
	{
		#region Enums

		/// <summary>
		/// When the tabs are shown.
		/// </summary>
		public enum HideTabsModes
		{
			ShowAlways = 0,
		}

		/// <summary>
		/// How the tabs look.
		/// </summary>
		public enum VisualAppearance
		{
			MultiForm = 0,
			MultiDocument,
		}

		#endregion

		#region Data Members

		private const int CLOSE_MARK_WIDTH = 14;

		private readonly List<TabPage> pages = new List<TabPage>();
		private System.Windows.Forms.TabPage selectedPage = null;
		private int hotIndex = -1;

		private HideTabsModes hideTabsMode = HideTabsModes.ShowAlways;
		private VisualAppearance appearance = VisualAppearance.MultiForm;
		private GraphicControls.Utils.VisualStyle style = GraphicControls.Utils.VisualStyle.IDE;
		private bool positionTop = false;
		private bool boldSelectedPage = false;
		private bool multilineFullWidth = false;
		private bool showClose = false;
		private bool showArrows = false;
		private bool idePixelArea = false;
		private bool idePixelBorder = false;
		private bool insetBorderPagesOnly = false;
		private Color textInactiveColor = SystemColors.GrayText;
		private Color hotTextColor = Color.Empty;

		#endregion

		#region Events

		public event EventHandler SelectionChanged;
		public event EventHandler SelectionChanging;
		public event EventHandler ClosePressed;

		#endregion

		public TabControl()
		{
			DrawMode = TabDrawMode.OwnerDrawFixed;
			Alignment = TabAlignment.Bottom;
		}

		#region Properties

		public HideTabsModes HideTabsMode
		{
			get { return hideTabsMode; }
			set { hideTabsMode = value; }
		}

		public new VisualAppearance Appearance
		{
			get { return appearance; }
			set { appearance = value; }
		}

		public GraphicControls.Utils.VisualStyle Style
		{
			get { return style; }
			set { style = value; }
		}

		/// <summary>
		/// Tabs above the pages (true) or below them (false).
		/// </summary>
		public bool PositionTop
		{
			get { return positionTop; }
			set
			{
				positionTop = value;
				Alignment = positionTop ? TabAlignment.Top : TabAlignment.Bottom;
			}
		}

		/// <summary>
		/// The title of the selected page is drawn bold.
		/// </summary>
		public bool BoldSelectedPage
		{
			get { return boldSelectedPage; }
			set { boldSelectedPage = value; Invalidate(); }
		}

		/// <summary>
		/// With several rows of tabs, each row fills the whole width.
		/// </summary>
		public bool MultilineFullWidth
		{
			get { return multilineFullWidth; }
			set
			{
				multilineFullWidth = value;
				SizeMode = multilineFullWidth ? TabSizeMode.FillToRight : TabSizeMode.Normal;
			}
		}

		/// <summary>
		/// The selected tab carries a close mark; clicking it raises ClosePressed.
		/// </summary>
		public bool ShowClose
		{
			get { return showClose; }
			set
			{
				showClose = value;
				Padding = new Point(showClose ? 6 + CLOSE_MARK_WIDTH / 2 : 6, 3);
				Invalidate();
			}
		}

		public bool ShowArrows
		{
			get { return showArrows; }
			set { showArrows = value; }
		}

		public bool IDEPixelArea
		{
			get { return idePixelArea; }
			set { idePixelArea = value; }
		}

		public bool IDEPixelBorder
		{
			get { return idePixelBorder; }
			set { idePixelBorder = value; }
		}

		public bool InsetBorderPagesOnly
		{
			get { return insetBorderPagesOnly; }
			set { insetBorderPagesOnly = value; }
		}

		/// <summary>
		/// Colour of the titles of the pages that are not selected.
		/// </summary>
		public Color TextInactiveColor
		{
			get { return textInactiveColor; }
			set { textInactiveColor = value; Invalidate(); }
		}

		/// <summary>
		/// Colour of the title under the mouse (none when Empty).
		/// </summary>
		public Color HotTextColor
		{
			get { return hotTextColor; }
			set { hotTextColor = value; Invalidate(); }
		}

		/// <summary>
		/// The strip that holds the tabs.
		/// </summary>
		public Rectangle TabsAreaRect
		{
			get
			{
				Rectangle display = DisplayRectangle;
				if (positionTop)
					return new Rectangle(0, 0, Width, display.Top);
				return new Rectangle(0, display.Bottom, Width, Height - display.Bottom);
			}
		}

		#endregion

		#region Hide / Show pages

		/// <summary>
		/// Takes the page out of the tabs; ShowTabPage brings it back in its place.
		/// </summary>
		public void HideTabPage(TabPage tabPage)
		{
			Remember(tabPage);
			if (TabPages.Contains(tabPage))
				TabPages.Remove(tabPage);
			tabPage.isHide = true;
		}

		/// <summary>
		/// Shows the page again, among the shown pages in the order in which they were first added;
		/// the selected page stays selected (an insert before it keeps only its index).
		/// </summary>
		public void ShowTabPage(TabPage tabPage)
		{
			Remember(tabPage);
			if (!TabPages.Contains(tabPage))
			{
				int index = 0;
				foreach (TabPage page in pages)
				{
					if (page == tabPage)
						break;
					if (TabPages.Contains(page))
						index++;
				}
				int selected = SelectedIndex;
				TabPages.Insert(index, tabPage);
				if (index <= selected)
					SelectedIndex = selected + 1;
			}
			tabPage.isHide = false;
		}

		private void Remember(TabPage tabPage)
		{
			if (tabPage != null && !pages.Contains(tabPage))
				pages.Add(tabPage);
		}

		#endregion

		#region Selection

		public virtual void OnSelectionChanging(EventArgs e)
		{
			if (SelectionChanging != null)
				SelectionChanging(this, e);
		}

		public virtual void OnSelectionChanged(EventArgs e)
		{
			if (SelectionChanged != null)
				SelectionChanged(this, e);
		}

		/// <summary>
		/// Raises SelectionChanged when the selected page is another one than last time; adding the
		/// first page or removing the selected one can change it without a SelectedIndexChanged.
		/// </summary>
		private void CheckSelection()
		{
			System.Windows.Forms.TabPage oldPage = selectedPage;
			selectedPage = SelectedTab;
			if (oldPage != selectedPage)
				OnSelectionChanged(EventArgs.Empty);
		}

		protected override void OnDeselecting(TabControlCancelEventArgs e)
		{
			OnSelectionChanging(EventArgs.Empty);
			base.OnDeselecting(e);
		}

		protected override void OnSelectedIndexChanged(EventArgs e)
		{
			CheckSelection();
			base.OnSelectedIndexChanged(e);
		}

		protected override void OnControlAdded(ControlEventArgs e)
		{
			base.OnControlAdded(e);
			Remember(e.Control as TabPage);
			CheckSelection();
		}

		protected override void OnControlRemoved(ControlEventArgs e)
		{
			base.OnControlRemoved(e);
			// A page removed before the selected last one leaves the selected index past the end
			// until the base control moves it (with SelectedIndexChanged, which checks then).
			if (SelectedIndex < TabCount)
				CheckSelection();
		}

		#endregion

		#region Drawing and mouse

		protected override void OnDrawItem(DrawItemEventArgs e)
		{
			if (e.Index < 0 || e.Index >= TabPages.Count)
				return;
			bool selected = e.Index == SelectedIndex;
			Color color = selected ? ForeColor : textInactiveColor;
			if (!selected && e.Index == hotIndex && hotTextColor != Color.Empty)
				color = hotTextColor;
			Rectangle bounds = e.Bounds;
			using (SolidBrush back = new SolidBrush(selected ? SystemColors.Window : BackColor))
				e.Graphics.FillRectangle(back, bounds);
			if (selected && showClose)
			{
				Rectangle mark = CloseMarkRect(bounds);
				using (Pen pen = new Pen(ForeColor, 2))
				{
					e.Graphics.DrawLine(pen, mark.Left + 3, mark.Top + 3, mark.Right - 3, mark.Bottom - 3);
					e.Graphics.DrawLine(pen, mark.Left + 3, mark.Bottom - 3, mark.Right - 3, mark.Top + 3);
				}
				bounds.Width -= CLOSE_MARK_WIDTH;
			}
			using (Font font = new Font(Font, selected && boldSelectedPage ? FontStyle.Bold : FontStyle.Regular))
				TextRenderer.DrawText(e.Graphics, TabPages[e.Index].Text, font, bounds, color,
					TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine);
		}

		private static Rectangle CloseMarkRect(Rectangle tabBounds)
		{
			return new Rectangle(tabBounds.Right - CLOSE_MARK_WIDTH - 2, tabBounds.Top + (tabBounds.Height - CLOSE_MARK_WIDTH) / 2,
				CLOSE_MARK_WIDTH, CLOSE_MARK_WIDTH);
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			if (showClose && SelectedIndex >= 0 && CloseMarkRect(GetTabRect(SelectedIndex)).Contains(e.Location) && ClosePressed != null)
				ClosePressed(this, EventArgs.Empty);
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			int index = -1;
			for (int i = 0; i < TabPages.Count; i++)
				if (GetTabRect(i).Contains(e.Location))
					index = i;
			if (index != hotIndex)
			{
				hotIndex = index;
				Invalidate();
			}
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			base.OnMouseLeave(e);
			if (hotIndex != -1)
			{
				hotIndex = -1;
				Invalidate();
			}
		}

		#endregion
	}
}
