// Stand-in for Crownwood.DotNetMagic.Controls.NodeCollection of the commercial DotNetMagic control
// library: the child nodes of a Node or the root nodes of a TreeControl.
using System;
using System.Collections.ObjectModel;
using System.Windows.Forms;

namespace Crownwood.DotNetMagic.Controls
{
	/// <summary>
	/// Nodes in order. A collection owned by a node or a tree keeps the tree view in step (its
	/// visible nodes, at their places); one owned by neither, as TreeControl.SelectedNodes, only
	/// lists nodes.
	/// </summary>
	public class NodeCollection : Collection<Node>
	{
		internal readonly Node ownerNode;
		internal readonly TreeControl ownerTree;

		internal NodeCollection()
		{
		}

		internal NodeCollection(Node _ownerNode)
		{
			ownerNode = _ownerNode;
		}

		internal NodeCollection(TreeControl _ownerTree)
		{
			ownerTree = _ownerTree;
		}

		private bool Owning
		{
			get { return ownerNode != null || ownerTree != null; }
		}

		/// <summary>
		/// The tree view nodes this collection shows its visible nodes in.
		/// </summary>
		private TreeNodeCollection Views
		{
			get { return ownerNode != null ? ownerNode.view.Nodes : ownerTree.Views; }
		}

		public void AddRange(Node[] nodes)
		{
			foreach (Node node in nodes)
				Add(node);
		}

		protected override void InsertItem(int index, Node item)
		{
			base.InsertItem(index, item);
			if (Owning)
				Attach(item);
		}

		protected override void SetItem(int index, Node item)
		{
			if (Owning)
				Detach(this[index]);
			base.SetItem(index, item);
			if (Owning)
				Attach(item);
		}

		protected override void RemoveItem(int index)
		{
			if (Owning)
				Detach(this[index]);
			base.RemoveItem(index);
		}

		protected override void ClearItems()
		{
			if (Owning)
			{
				foreach (Node node in this)
					Detach(node);
			}
			base.ClearItems();
		}

		private void Attach(Node node)
		{
			node.parent = ownerNode;
			node.owner = this;
			ShowNode(node);
			TreeControl tree = node.TreeControl;
			if (tree != null)
				tree.ShowImages(node);
		}

		private void Detach(Node node)
		{
			if (node.view.TreeView != null || node.view.Parent != null)
				node.view.Remove();
			TreeControl tree = node.TreeControl;
			if (tree != null)
				tree.Forget(node);
			node.parent = null;
			node.owner = null;
		}

		/// <summary>
		/// Puts a visible node into the tree view after the visible nodes before it, or takes a
		/// hidden one out.
		/// </summary>
		internal void ShowNode(Node node)
		{
			TreeNodeCollection views = Views;
			bool shown = views.Contains(node.view);
			if (node.Visible && !shown)
			{
				int at = 0;
				foreach (Node before in this)
				{
					if (before == node)
						break;
					if (before.Visible)
						at++;
				}
				views.Insert(at, node.view);
			}
			else if (!node.Visible && shown)
			{
				node.view.Remove();
			}
		}
	}
}
