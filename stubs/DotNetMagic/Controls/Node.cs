// Stand-in for Crownwood.DotNetMagic.Controls.Node of the commercial DotNetMagic control library:
// a node of a TreeControl, shown through a Windows Forms TreeNode.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Crownwood.DotNetMagic.Controls
{
	/// <summary>
	/// A tree node with text, image and child nodes. A node that is not Visible is left out of the
	/// tree with its children and comes back at its place; one that is not Selectable cannot be
	/// selected.
	/// </summary>
	public class Node
	{
		private string text;
		private object tag;
		private Image image;
		private bool visible = true;
		private bool selectable = true;
		private readonly NodeCollection nodes;

		/// <summary>The parent node, null for a root node.</summary>
		internal Node parent;
		/// <summary>The collection that holds this node, null while it is in none.</summary>
		internal NodeCollection owner;
		/// <summary>What the tree view shows for this node; its Tag is this node.</summary>
		internal readonly TreeNode view;

		public Node(string text)
		{
			this.text = text;
			view = new TreeNode(text);
			view.Tag = this;
			nodes = new NodeCollection(this);
		}

		public string Text
		{
			get { return text; }
			set
			{
				text = value;
				view.Text = value;
			}
		}

		public object Tag
		{
			get { return tag; }
			set { tag = value; }
		}

		public Image Image
		{
			get { return image; }
			set
			{
				image = value;
				TreeControl tree = TreeControl;
				if (tree != null)
					tree.ShowImages(this);
			}
		}

		public bool Visible
		{
			get { return visible; }
			set
			{
				if (visible == value)
					return;
				visible = value;
				if (owner != null)
					owner.ShowNode(this);
			}
		}

		/// <summary>
		/// True when the node is in a tree and neither it nor any of its parents is hidden.
		/// </summary>
		public bool IsVisible
		{
			get
			{
				for (Node node = this; node != null; node = node.parent)
				{
					if (!node.visible)
						return false;
				}
				return TreeControl != null;
			}
		}

		public bool Selectable
		{
			get { return selectable; }
			set { selectable = value; }
		}

		public NodeCollection Nodes
		{
			get { return nodes; }
		}

		/// <summary>
		/// The tree the node is in, null while it is in none.
		/// </summary>
		public TreeControl TreeControl
		{
			get
			{
				Node root = this;
				while (root.parent != null)
					root = root.parent;
				return root.owner == null ? null : root.owner.ownerTree;
			}
		}
	}
}
