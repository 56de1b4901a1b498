using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace GraphicControls.Controls.Tree_n_List_Views
{
	#region Sub-items
	/// <summary>
	/// One cell of a tree-list row: a text, or a control shown in the cell (ItemControl).
	/// </summary>
	public class ContainerSubListViewItem
	{
		private string text = "";
		private Control itemControl;

		public ContainerSubListViewItem()
		{
		}

		public ContainerSubListViewItem(string _text)
		{
			text = (_text == null) ? "" : _text;
		}

		public ContainerSubListViewItem(Control _itemControl)
		{
			itemControl = _itemControl;
		}

		public string Text
		{
			get { return (itemControl != null) ? itemControl.Text : text; }
			set { if (itemControl != null) itemControl.Text = value; else text = value; }
		}

		public Control ItemControl
		{
			get { return itemControl; }
			set { itemControl = value; }
		}
	}

	/// <summary>
	/// The cells of a row after its first column, in column order.
	/// </summary>
	public class ContainerSubListViewItemCollection : CollectionBase
	{
		public int Add(ContainerSubListViewItem item)
		{
			return List.Add(item);
		}

		public void AddRange(ContainerSubListViewItem[] items)
		{
			foreach (ContainerSubListViewItem item in items)
				List.Add(item);
		}

		public ContainerSubListViewItem this[int index]
		{
			get { return (ContainerSubListViewItem)List[index]; }
		}
	}
	#endregion

	#region Nodes
	/// <summary>
	/// Row of a tree list: Text in the first column, SubItems in the next ones, child Nodes below
	/// it. Bit n of ShowSubItemsMask tells whether sub-item n is shown.
	/// </summary>
	public class TreeListNode
	{
		private string text = "";
		private object tag;
		private int imageIndex = -1;
		private bool isExpanded = true;
		private uint showSubItemsMask = 0xFFFFFFFF;
		private TreeListNode parent;
		private TreeListNodeCollection nodes;
		private ContainerSubListViewItemCollection subItems = new ContainerSubListViewItemCollection();

		public TreeListNode()
		{
			nodes = new TreeListNodeCollection(this);
		}

		public TreeListNode(string _text) : this()
		{
			text = (_text == null) ? "" : _text;
		}

		public string Text					{ get { return text; }				set { text = value; } }
		public object Tag					{ get { return tag; }				set { tag = value; } }
		public int ImageIndex				{ get { return imageIndex; }		set { imageIndex = value; } }
		public bool IsExpanded				{ get { return isExpanded; } }
		public uint ShowSubItemsMask		{ get { return showSubItemsMask; }	set { showSubItemsMask = value; } }
		public TreeListNode Parent			{ get { return parent; } }
		public TreeListNodeCollection Nodes	{ get { return nodes; } }
		public ContainerSubListViewItemCollection SubItems	{ get { return subItems; } }

		/// <summary>True when sub-item index is shown according to ShowSubItemsMask.</summary>
		public bool IsSubItemShown(int index)
		{
			return index < 32 && (showSubItemsMask & (1u << index)) != 0;
		}

		public void Expand()	{ isExpanded = true; }
		public void Collapse()	{ isExpanded = false; }

		internal void SetParent(TreeListNode _parent)
		{
			parent = _parent;
		}
	}

	/// <summary>
	/// Child nodes of a node (or the top nodes of a view); adding a node makes this collection's
	/// owner its parent.
	/// </summary>
	public class TreeListNodeCollection : CollectionBase
	{
		private TreeListNode owner;

		public event EventHandler Changed;

		public TreeListNodeCollection()
		{
		}

		public TreeListNodeCollection(TreeListNode _owner)
		{
			owner = _owner;
		}

		public int Add(TreeListNode node)
		{
			return List.Add(node);
		}

		public TreeListNode Add(string text)
		{
			TreeListNode node = new TreeListNode(text);
			Add(node);
			return node;
		}

		public void Remove(TreeListNode node)
		{
			List.Remove(node);
		}

		public bool Contains(TreeListNode node)
		{
			return List.Contains(node);
		}

		public int IndexOf(TreeListNode node)
		{
			return List.IndexOf(node);
		}

		public TreeListNode this[int index]
		{
			get { return (TreeListNode)List[index]; }
		}

		protected override void OnInsertComplete(int index, object value)
		{
			((TreeListNode)value).SetParent(owner);
			RaiseChanged();
		}

		protected override void OnRemoveComplete(int index, object value)
		{
			((TreeListNode)value).SetParent(null);
			RaiseChanged();
		}

		protected override void OnClearComplete()
		{
			RaiseChanged();
		}

		private void RaiseChanged()
		{
			if (Changed != null)
				Changed(this, EventArgs.Empty);
		}
	}
	#endregion

	/// <summary>
	/// Tree list: each visible node is a row, its text indented by its depth in the first column
	/// and its sub-items in the next columns; a sub-item holding a control shows that control in
	/// its cell, unless the node's ShowSubItemsMask hides it. Clicking the sign left of a node with
	/// children folds or unfolds it; clicking elsewhere on a row selects its node (SelectedNode).
	/// </summary>
	[ToolboxItem(true)]
	public class TreeListView : Control
	{
		protected TreeListNodeCollection nodes = new TreeListNodeCollection();
		private ListView.ColumnHeaderCollection columnsHolder;
		private System.Windows.Forms.ListView header = new System.Windows.Forms.ListView();
		private ImageList smallImageList;
		private int rowHeight = 20;
		private int indent = 16;
		private TreeListNode selectedNode;

		/// <summary>Raised when a click on a row makes its node the selected one.</summary>
		public event EventHandler SelectedNodeChanged;

		public TreeListView()
		{
			SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer | ControlStyles.ResizeRedraw, true);
			BackColor = SystemColors.Window;
			header.View = View.Details;
			header.HeaderStyle = ColumnHeaderStyle.Nonclickable;
			header.Dock = DockStyle.Top;
			header.Height = 22;
			header.Scrollable = false;
			columnsHolder = header.Columns;
			Controls.Add(header);
			nodes.Changed += new EventHandler(OnNodesChanged);
		}

		[Browsable(false)]
		public TreeListNodeCollection Nodes
		{
			get { return nodes; }
		}

		public ListView.ColumnHeaderCollection Columns
		{
			get { return columnsHolder; }
		}

		/// <summary>The node whose row was last clicked; null until one is.</summary>
		[Browsable(false)]
		public TreeListNode SelectedNode
		{
			get { return selectedNode; }
		}

		public ImageList SmallImageList
		{
			get { return smallImageList; }
			set { smallImageList = value; Invalidate(); }
		}

		public int RowHeight
		{
			get { return rowHeight; }
			set { rowHeight = Math.Max(8, value); LayoutRows(); }
		}

		private void OnNodesChanged(object sender, EventArgs e)
		{
			LayoutRows();
		}

		/// <summary>The visible nodes in display order with their depth.</summary>
		private void CollectRows(TreeListNodeCollection collection, int depth, ArrayList rows, ArrayList depths)
		{
			foreach (TreeListNode node in collection)
			{
				rows.Add(node);
				depths.Add(depth);
				if (node.IsExpanded)
					CollectRows(node.Nodes, depth + 1, rows, depths);
			}
		}

		private int ColumnLeft(int column)
		{
			int x = 0;
			for (int i = 0; i < column && i < Columns.Count; i++)
				x += Columns[i].Width;
			return x;
		}

		/// <summary>Places the sub-item controls of visible rows in their cells and hides the others.</summary>
		private void LayoutRows()
		{
			ArrayList rows = new ArrayList(), depths = new ArrayList();
			CollectRows(nodes, 0, rows, depths);
			Hashtable placed = new Hashtable();
			for (int r = 0; r < rows.Count; r++)
			{
				TreeListNode node = (TreeListNode)rows[r];
				for (int s = 0; s < node.SubItems.Count; s++)
				{
					Control control = node.SubItems[s].ItemControl;
					if (control == null || s + 1 >= Columns.Count)
						continue;
					if (!Controls.Contains(control))
						Controls.Add(control);
					control.Bounds = new Rectangle(ColumnLeft(s + 1), header.Height + r * rowHeight, Columns[s + 1].Width, rowHeight);
					control.Visible = node.IsSubItemShown(s);
					placed[control] = true;
				}
			}
			foreach (Control control in Controls)
			{
				if (control != header && !placed.ContainsKey(control))
					control.Visible = false;
			}
			Invalidate();
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			ArrayList rows = new ArrayList(), depths = new ArrayList();
			CollectRows(nodes, 0, rows, depths);
			using (SolidBrush brush = new SolidBrush(ForeColor))
			using (StringFormat format = new StringFormat())
			{
				format.LineAlignment = StringAlignment.Center;
				format.Trimming = StringTrimming.EllipsisCharacter;
				format.FormatFlags = StringFormatFlags.NoWrap;
				for (int r = 0; r < rows.Count; r++)
				{
					TreeListNode node = (TreeListNode)rows[r];
					int y = header.Height + r * rowHeight;
					int x = (int)depths[r] * indent;
					if (node == selectedNode)
						e.Graphics.FillRectangle(SystemBrushes.Highlight, 0, y, (Columns.Count > 0) ? Columns[0].Width : ClientSize.Width, rowHeight);
					if (node.Nodes.Count > 0)
					{
						Rectangle sign = new Rectangle(x + 3, y + (rowHeight - 9) / 2, 8, 8);
						e.Graphics.DrawRectangle(SystemPens.ControlDark, sign);
						e.Graphics.DrawLine(SystemPens.ControlText, sign.X + 2, sign.Y + 4, sign.Right - 2, sign.Y + 4);
						if (!node.IsExpanded)
							e.Graphics.DrawLine(SystemPens.ControlText, sign.X + 4, sign.Y + 2, sign.X + 4, sign.Bottom - 2);
					}
					x += indent;
					if (smallImageList != null && node.ImageIndex >= 0 && node.ImageIndex < smallImageList.Images.Count)
					{
						smallImageList.Draw(e.Graphics, x, y + (rowHeight - smallImageList.ImageSize.Height) / 2, node.ImageIndex);
						x += smallImageList.ImageSize.Width + 2;
					}
					int firstWidth = (Columns.Count > 0) ? Columns[0].Width : ClientSize.Width;
					e.Graphics.DrawString(node.Text, Font, brush, new RectangleF(x, y, Math.Max(0, firstWidth - x), rowHeight), format);
					for (int s = 0; s < node.SubItems.Count && s + 1 < Columns.Count; s++)
					{
						if (node.SubItems[s].ItemControl != null || !node.IsSubItemShown(s))
							continue;
						e.Graphics.DrawString(node.SubItems[s].Text, Font, brush, new RectangleF(ColumnLeft(s + 1) + 2, y, Columns[s + 1].Width - 2, rowHeight), format);
					}
				}
			}
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			ArrayList rows = new ArrayList(), depths = new ArrayList();
			CollectRows(nodes, 0, rows, depths);
			int r = (e.Y - header.Height) / rowHeight;
			if (e.Y < header.Height || r < 0 || r >= rows.Count)
				return;
			TreeListNode node = (TreeListNode)rows[r];
			int x = (int)depths[r] * indent;
			if (node.Nodes.Count > 0 && e.X >= x && e.X < x + indent)
			{
				if (node.IsExpanded)
					node.Collapse();
				else
					node.Expand();
				LayoutRows();
			}
			else if (node != selectedNode)
			{
				selectedNode = node;
				Invalidate();
				if (SelectedNodeChanged != null)
					SelectedNodeChanged(this, EventArgs.Empty);
			}
		}

		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);
			LayoutRows();
		}
	}
}
