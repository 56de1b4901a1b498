/*
 * Builds a combo-like control from a TextBox and a small button, with a TreeView that sits in a
 * borderless popup form only while it is open. The button toggles the popup, and a node click or
 * the popup losing activation closes it. Selection goes through SetSelectedNode, which updates the
 * field, the tree and the text box, then raises SelectedNodeChanged.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GraphicControls.Controls.PELBETRO_Specific.Parent;

namespace GraphicControls.Controls.Misc
{
	/// <summary>
	/// Combo box whose drop-down is a tree: the text shows the selected node, the button opens the
	/// tree under the box, and a click on a node selects it and closes the tree.
	/// </summary>
	[ToolboxItem(true)]
	public class DropDownTreeView : ParentUserControl
	{
		private TextBox textBox = new TextBox();
		private System.Windows.Forms.Button button = new System.Windows.Forms.Button();
		/// <summary>
		/// Not in this control's Controls. It is moved into each new popup and taken out again
		/// before that popup is disposed, so the same tree and its nodes survive between openings.
		/// </summary>
		private TreeView treeView = new TreeView();
		private Form popup;
		private TreeNode selectedNode;

		public event EventHandler SelectedNodeChanged;

		public DropDownTreeView()
		{
			button.Dock = DockStyle.Right;
			button.Width = 18;
			button.Text = "v";
			button.FlatStyle = FlatStyle.Flat;
			button.TabStop = false;
			button.Click += new EventHandler(OnButtonClick);
			textBox.Dock = DockStyle.Fill;
			textBox.BorderStyle = BorderStyle.FixedSingle;
			Controls.Add(textBox);
			Controls.Add(button);
			treeView.Dock = DockStyle.Fill;
			treeView.HideSelection = false;
			treeView.NodeMouseClick += new TreeNodeMouseClickEventHandler(OnNodeClick);
			Height = textBox.PreferredHeight;
		}

		#region Properties
		[Browsable(false)]
		public TreeNodeCollection Nodes
		{
			get { return treeView.Nodes; }
		}

		public ImageList Imagelist
		{
			get { return treeView.ImageList; }
			set { treeView.ImageList = value; }
		}

		public bool TextReadOnly
		{
			get { return textBox.ReadOnly; }
			set { textBox.ReadOnly = value; }
		}

		[Browsable(false)]
		public TreeNode SelectedNode
		{
			get { return selectedNode; }
			set { SetSelectedNode(value); }
		}

		public override string Text
		{
			get { return textBox.Text; }
			set { textBox.Text = value; }
		}
		#endregion

		/// <summary>Selects the node (null clears the selection) and shows its text.</summary>
		public void SetSelectedNode(TreeNode node)
		{
			selectedNode = node;
			treeView.SelectedNode = node;
			textBox.Text = (node == null) ? "" : node.Text;
			if (SelectedNodeChanged != null)
				SelectedNodeChanged(this, EventArgs.Empty);
		}

		private void OnButtonClick(object sender, EventArgs e)
		{
			if (popup != null && popup.Visible)
			{
				ClosePopup();
				return;
			}
			popup = new Form();
			popup.FormBorderStyle = FormBorderStyle.None;
			popup.ShowInTaskbar = false;
			popup.StartPosition = FormStartPosition.Manual;
			popup.TopMost = true;
			// Placed just below the control in screen coordinates, at least 120 pixels wide and
			// 160 pixels high.
			popup.Bounds = new Rectangle(PointToScreen(new Point(0, Height)), new Size(Math.Max(Width, 120), 160));
			popup.Deactivate += new EventHandler(OnPopupDeactivate);
			popup.Controls.Add(treeView);
			treeView.ExpandAll();
			popup.Show(FindForm());
		}

		private void OnNodeClick(object sender, TreeNodeMouseClickEventArgs e)
		{
			SetSelectedNode(e.Node);
			ClosePopup();
		}

		private void OnPopupDeactivate(object sender, EventArgs e)
		{
			ClosePopup();
		}

		private void ClosePopup()
		{
			if (popup == null)
				return;
			Form form = popup;
			// The field is cleared before Close, so a Deactivate raised while closing finds no
			// popup and returns instead of closing the form again.
			popup = null;
			form.Controls.Remove(treeView);
			form.Close();
			form.Dispose();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				ClosePopup();
				// The tree is not a child of this control, so it is disposed here explicitly.
				treeView.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
