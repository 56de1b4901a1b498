using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

using GraphicControls.Controls.PELBETRO_Specific.Parent;

namespace GraphicControls.Controls.PELBETRO_Specific.User_Management
{
	/// <summary>
	/// Tree of TreeNodeUM nodes with check boxes. Checking a node checks its children when
	/// CheckItemRecursive is set; a node whose privilege may change shows a combo box of the
	/// privileges its mask allows while it is selected.
	/// </summary>
	public class TreeViewUM : ParentTreeView
	{
		#region Fields

		private bool checkItemRecursive = true;
		private bool expandCollapseOnDblClick = true;
		private bool doubleClicking = false;
		private CultureInfo cultureInfo = CultureInfo.InvariantCulture;
		private System.Windows.Forms.ComboBox comboBoxPrivilege;
		private TreeNodeUM comboNode;

		#endregion

		#region Start/End

		public TreeViewUM()
		{
			this.CheckBoxes = true;
			this.HideSelection = false;

			this.comboBoxPrivilege = new System.Windows.Forms.ComboBox();
			this.comboBoxPrivilege.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboBoxPrivilege.Visible = false;
			this.comboBoxPrivilege.SelectedIndexChanged += new EventHandler(comboBoxPrivilege_SelectedIndexChanged);
			this.Controls.Add(this.comboBoxPrivilege);
		}

		#endregion

		#region Properties

		/// <summary>
		/// When set, checking or unchecking a node does the same to every node below it.
		/// </summary>
		public bool CheckItemRecursive
		{
			get { return this.checkItemRecursive; }
			set { this.checkItemRecursive = value; }
		}

		/// <summary>
		/// When cleared, a double click does not expand or collapse a node.
		/// </summary>
		public bool ExpandCollapseOnDblClick
		{
			get { return this.expandCollapseOnDblClick; }
			set { this.expandCollapseOnDblClick = value; }
		}

		public CultureInfo CurrentUICulture
		{
			get { return this.cultureInfo; }
			set { this.cultureInfo = value; }
		}

		#endregion

		#region Checking

		protected override void OnAfterCheck(TreeViewEventArgs e)
		{
			if (this.checkItemRecursive)
			{
				foreach (TreeNode child in e.Node.Nodes)
				{
					if (child.Checked != e.Node.Checked)
						child.Checked = e.Node.Checked;
				}
			}
			base.OnAfterCheck(e);
		}

		#endregion

		#region Expand/collapse

		protected override void OnMouseDown(MouseEventArgs e)
		{
			this.doubleClicking = (e.Clicks > 1);
			base.OnMouseDown(e);
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			this.doubleClicking = false;
			base.OnMouseUp(e);
		}

		protected override void OnBeforeExpand(TreeViewCancelEventArgs e)
		{
			if (this.doubleClicking && !this.expandCollapseOnDblClick)
				e.Cancel = true;
			base.OnBeforeExpand(e);
		}

		protected override void OnBeforeCollapse(TreeViewCancelEventArgs e)
		{
			if (this.doubleClicking && !this.expandCollapseOnDblClick)
				e.Cancel = true;
			base.OnBeforeCollapse(e);
		}

		#endregion

		#region Privilege combo box

		protected override void OnAfterSelect(TreeViewEventArgs e)
		{
			HideComboBox();
			TreeNodeUM node = e.Node as TreeNodeUM;
			if (node != null && node.NodePrivilegeChangeable && node.NodePrivilegeMask != 0)
			{
				this.comboNode = null;
				this.comboBoxPrivilege.Items.Clear();
				foreach (PERMISSION_PRIVILEGE privilege in new PERMISSION_PRIVILEGE[] {
					PERMISSION_PRIVILEGE.DISABLE, PERMISSION_PRIVILEGE.VIEW, PERMISSION_PRIVILEGE.PTZ,
					PERMISSION_PRIVILEGE.MODIFY, PERMISSION_PRIVILEGE.ENABLE })
				{
					if ((node.NodePrivilegeMask & (int)privilege) != 0)
						this.comboBoxPrivilege.Items.Add(privilege);
				}
				this.comboBoxPrivilege.SelectedItem = node.NodePrivilege;
				Rectangle bounds = node.Bounds;
				this.comboBoxPrivilege.SetBounds(bounds.Right + 4, bounds.Top, 100, bounds.Height);
				this.comboBoxPrivilege.Visible = true;
				this.comboNode = node;
			}
			base.OnAfterSelect(e);
		}

		private void comboBoxPrivilege_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (this.comboNode != null && this.comboBoxPrivilege.SelectedItem != null)
				this.comboNode.NodePrivilege = (PERMISSION_PRIVILEGE)this.comboBoxPrivilege.SelectedItem;
		}

		/// <summary>
		/// Takes the privilege combo box away from the selected node.
		/// </summary>
		public void HideComboBox()
		{
			this.comboNode = null;
			this.comboBoxPrivilege.Visible = false;
		}

		#endregion
	}
}
