// Stand-in for Crownwood.DotNetMagic.Controls.TreeControl (with StartDragEventHandler and
// StartDragEventArgs) of the commercial DotNetMagic control library, built on the Windows Forms
// TreeView.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Crownwood.DotNetMagic.Controls
{
	/// <summary>
	/// Raised when the user starts to drag a node; the handler starts the drag itself.
	/// </summary>
	public delegate void StartDragEventHandler(TreeControl tc, StartDragEventArgs e);

	/// <summary>
	/// The node the user starts to drag; Cancel tells that no drag takes place.
	/// </summary>
	public class StartDragEventArgs : CancelEventArgs
	{
		private readonly Node node;

		public StartDragEventArgs(Node _node)
		{
			node = _node;
		}

		public Node Node
		{
			get { return node; }
		}
	}

	/// <summary>
	/// A tree of Nodes. A click selects a node, Ctrl+click adds it to or takes it from SelectedNodes;
	/// the focus node is the tree view's own selection.
	/// </summary>
	public class TreeControl : TreeView
	{
		private readonly NodeCollection nodes;
		private readonly NodeCollection selectedNodes = new NodeCollection();
		private readonly List<Image> images = new List<Image>();
		private Color hotBackColor = Color.Empty;
		private Color hotForeColor = Color.Empty;
		private Color selectedNoFocusBackColor = SystemColors.Control;
		private Node hotNode;
		private Node mouseDownNode;

		public event StartDragEventHandler NodeDrag;

		public TreeControl()
		{
			nodes = new NodeCollection(this);
			HideSelection = false;
			ImageList = new ImageList();
			ImageList.ColorDepth = ColorDepth.Depth32Bit;
		}

		public new NodeCollection Nodes
		{
			get { return nodes; }
		}

		internal TreeNodeCollection Views
		{
			get { return base.Nodes; }
		}

		public NodeCollection SelectedNodes
		{
			get { return selectedNodes; }
		}

		/// <summary>
		/// The last selected node; setting it makes it the only selected node and the focus node.
		/// </summary>
		public new Node SelectedNode
		{
			get { return selectedNodes.Count == 0 ? null : selectedNodes[selectedNodes.Count - 1]; }
			set
			{
				SelectOnly(value);
				FocusNode = value;
			}
		}

		/// <summary>
		/// The node with the keyboard focus; a node not shown in this tree cannot take it.
		/// </summary>
		public Node FocusNode
		{
			get { return base.SelectedNode == null ? null : base.SelectedNode.Tag as Node; }
			set { base.SelectedNode = value == null || value.view.TreeView != this ? null : value.view; }
		}

		public Color HotBackColor
		{
			get { return hotBackColor; }
			set { hotBackColor = value; }
		}

		public Color HotForeColor
		{
			get { return hotForeColor; }
			set { hotForeColor = value; }
		}

		/// <summary>
		/// Back colour of the selected nodes while the tree has not the focus.
		/// </summary>
		public Color SelectedNoFocusBackColor
		{
			get { return selectedNoFocusBackColor; }
			set
			{
				selectedNoFocusBackColor = value;
				PaintSelected();
			}
		}

		public new Node GetNodeAt(Point pt)
		{
			TreeNode view = base.GetNodeAt(pt);
			return view == null ? null : view.Tag as Node;
		}

		/// <summary>
		/// Shows the images of a node and its children; a node without image shows a blank one.
		/// </summary>
		internal void ShowImages(Node node)
		{
			int index = node.Image == null ? 0 : IndexOfImage(node.Image);
			node.view.ImageIndex = index;
			node.view.SelectedImageIndex = index;
			foreach (Node child in node.Nodes)
				ShowImages(child);
		}

		/// <summary>
		/// Index of the image in the image list, added on first use. Index 0 is the blank image; the
		/// list takes the size of the first image.
		/// </summary>
		private int IndexOfImage(Image image)
		{
			if (images.Count == 0)
			{
				ImageList.ImageSize = new Size(Math.Min(image.Width, 256), Math.Min(image.Height, 256));
				images.Add(null);
				ImageList.Images.Add(new Bitmap(ImageList.ImageSize.Width, ImageList.ImageSize.Height));
			}
			int index = images.IndexOf(image);
			if (index > 0)
				return index;
			images.Add(image);
			ImageList.Images.Add(image);
			return images.Count - 1;
		}

		/// <summary>
		/// Takes a node that leaves the tree out of the selection.
		/// </summary>
		internal void Forget(Node node)
		{
			if (selectedNodes.Remove(node))
				PaintNode(node);
			if (hotNode == node)
				hotNode = null;
		}

		private void SelectOnly(Node node)
		{
			Node[] old = new Node[selectedNodes.Count];
			selectedNodes.CopyTo(old, 0);
			selectedNodes.Clear();
			foreach (Node oldNode in old)
				PaintNode(oldNode);
			if (node != null)
			{
				selectedNodes.Add(node);
				PaintNode(node);
			}
		}

		/// <summary>
		/// Selected nodes other than the focus node are painted as selected; the node under the
		/// mouse takes the hot colours, where they are set.
		/// </summary>
		private void PaintNode(Node node)
		{
			if (selectedNodes.Contains(node) && node.view != base.SelectedNode)
			{
				node.view.BackColor = Focused ? SystemColors.Highlight : selectedNoFocusBackColor;
				node.view.ForeColor = Focused ? SystemColors.HighlightText : ForeColor;
			}
			else if (node == hotNode)
			{
				node.view.BackColor = hotBackColor;
				node.view.ForeColor = hotForeColor;
			}
			else
			{
				node.view.BackColor = Color.Empty;
				node.view.ForeColor = Color.Empty;
			}
		}

		private void PaintSelected()
		{
			foreach (Node node in selectedNodes)
				PaintNode(node);
		}

		protected override void OnBeforeSelect(TreeViewCancelEventArgs e)
		{
			Node node = e.Node.Tag as Node;
			if (node != null && !node.Selectable)
				e.Cancel = true;
			base.OnBeforeSelect(e);
		}

		protected override void OnAfterSelect(TreeViewEventArgs e)
		{
			if (e.Action == TreeViewAction.ByKeyboard)
				SelectOnly(e.Node.Tag as Node);
			PaintSelected();
			base.OnAfterSelect(e);
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			Node node = GetNodeAt(e.Location);
			mouseDownNode = node;
			if (node != null && node.Selectable && e.Button == MouseButtons.Left)
			{
				if ((ModifierKeys & Keys.Control) != 0)
				{
					if (!selectedNodes.Remove(node))
						selectedNodes.Add(node);
					PaintNode(node);
				}
				else if (!selectedNodes.Contains(node))
				{
					SelectOnly(node);
					FocusNode = node;
				}
			}
			base.OnMouseDown(e);
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			Node node = GetNodeAt(e.Location);
			if (node != hotNode)
			{
				Node old = hotNode;
				hotNode = node;
				if (old != null)
					PaintNode(old);
				if (node != null)
					PaintNode(node);
			}
			base.OnMouseMove(e);
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			Node old = hotNode;
			hotNode = null;
			if (old != null)
				PaintNode(old);
			base.OnMouseLeave(e);
		}

		protected override void OnGotFocus(EventArgs e)
		{
			base.OnGotFocus(e);
			PaintSelected();
		}

		protected override void OnLostFocus(EventArgs e)
		{
			base.OnLostFocus(e);
			PaintSelected();
		}

		protected override void OnAfterLabelEdit(NodeLabelEditEventArgs e)
		{
			if (e.Label != null)
				((Node)e.Node.Tag).Text = e.Label;
			base.OnAfterLabelEdit(e);
		}

		protected override void OnItemDrag(ItemDragEventArgs e)
		{
			// The node pressed on is dragged, also where the tree view names its selected node.
			TreeNode view = e.Item as TreeNode;
			Node node = mouseDownNode != null ? mouseDownNode : (view == null ? null : view.Tag as Node);
			if (node != null && NodeDrag != null)
				NodeDrag(this, new StartDragEventArgs(node));
			base.OnItemDrag(e);
		}
	}
}
