using System;
using System.Globalization;
using System.Windows.Forms;

using CPPWrapper;

namespace GraphicControls.Controls.PELBETRO_Specific.User_Management
{
	/// <summary>
	/// One node of a user management tree: a user, a group, a permission group or a permission.
	/// NodePrivilege is the privilege the node grants; NodePrivilegeMask holds the
	/// PERMISSION_PRIVILEGE flags the node may take.
	/// </summary>
	public class TreeNodeUM : TreeNode
	{
		#region Fields

		private string nodeText = string.Empty;
		private CS_UM_NODE_TYPE nodeType = CS_UM_NODE_TYPE.PERMISSION;
		private PERMISSION_PRIVILEGE nodePrivilege = PERMISSION_PRIVILEGE.UNDEFINED;
		private int nodePrivilegeMask;
		private bool nodePrivilegeChangeable;
		private bool propagatePrivilegeToChildren;
		private string nodePassword = string.Empty;
		private bool isOCC;
		private CultureInfo cultureInfo = CultureInfo.InvariantCulture;

		#endregion

		#region Start/End

		public TreeNodeUM()
		{
		}

		public TreeNodeUM(string _nodeText, CS_UM_NODE_TYPE _nodeType, PERMISSION_PRIVILEGE _nodePrivilege, int _nodePrivilegeMask,
			bool _nodePrivilegeChangeable, bool _checked, bool _propagatePrivilegeToChildren)
			: this(_nodeText, _nodeType, _nodePrivilege, _nodePrivilegeMask, _nodePrivilegeChangeable, _checked, _propagatePrivilegeToChildren, CultureInfo.InvariantCulture)
		{
		}

		public TreeNodeUM(string _nodeText, CS_UM_NODE_TYPE _nodeType, PERMISSION_PRIVILEGE _nodePrivilege, int _nodePrivilegeMask,
			bool _nodePrivilegeChangeable, bool _checked, bool _propagatePrivilegeToChildren, CultureInfo _cultureInfo)
		{
			this.NodeText = _nodeText;
			this.nodeType = _nodeType;
			this.nodePrivilege = _nodePrivilege;
			this.nodePrivilegeMask = _nodePrivilegeMask;
			this.nodePrivilegeChangeable = _nodePrivilegeChangeable;
			this.Checked = _checked;
			this.propagatePrivilegeToChildren = _propagatePrivilegeToChildren;
			this.cultureInfo = _cultureInfo;
		}

		#endregion

		#region Properties

		/// <summary>
		/// The node's name; setting it also relabels the node.
		/// </summary>
		public string NodeText
		{
			get { return this.nodeText; }
			set
			{
				this.nodeText = value;
				this.Text = value;
			}
		}

		public CS_UM_NODE_TYPE NodeType
		{
			get { return this.nodeType; }
			set { this.nodeType = value; }
		}

		/// <summary>
		/// Setting the privilege of a node that propagates also sets it on every node below it,
		/// each child taking the highest privilege its own mask allows that is not above the new
		/// one. A child whose mask allows none of them keeps its privilege.
		/// </summary>
		public PERMISSION_PRIVILEGE NodePrivilege
		{
			get { return this.nodePrivilege; }
			set
			{
				this.nodePrivilege = value;
				if (!this.propagatePrivilegeToChildren)
					return;
				foreach (TreeNode node in this.Nodes)
				{
					TreeNodeUM child = node as TreeNodeUM;
					if (child == null)
						continue;
					PERMISSION_PRIVILEGE allowed = child.HighestAllowedPrivilege(value);
					if (allowed != PERMISSION_PRIVILEGE.UNDEFINED)
						child.NodePrivilege = allowed;
				}
			}
		}

		public int NodePrivilegeMask
		{
			get { return this.nodePrivilegeMask; }
			set { this.nodePrivilegeMask = value; }
		}

		/// <summary>
		/// Whether the user may pick another privilege for this node.
		/// </summary>
		public bool NodePrivilegeChangeable
		{
			get { return this.nodePrivilegeChangeable; }
			set { this.nodePrivilegeChangeable = value; }
		}

		public bool PropagatePrivilegeToChildren
		{
			get { return this.propagatePrivilegeToChildren; }
			set { this.propagatePrivilegeToChildren = value; }
		}

		/// <summary>
		/// The check state as held by the recorder: the node's own check box.
		/// </summary>
		public bool NodeChecked
		{
			get { return this.Checked; }
			set { this.Checked = value; }
		}

		public string NodePassword
		{
			get { return this.nodePassword; }
			set { this.nodePassword = (value == null) ? string.Empty : value; }
		}

		/// <summary>
		/// Set when the recorder has an old capture card; the whole subtree takes the flag.
		/// </summary>
		internal bool IsOCC
		{
			get { return this.isOCC; }
			set
			{
				this.isOCC = value;
				foreach (TreeNode node in this.Nodes)
				{
					TreeNodeUM child = node as TreeNodeUM;
					if (child != null)
						child.IsOCC = value;
				}
			}
		}

		public CultureInfo CurrentUICulture
		{
			get { return this.cultureInfo; }
			set { this.cultureInfo = value; }
		}

		/// <summary>
		/// Number of child nodes that are checked.
		/// </summary>
		public int CheckedChildrenCount
		{
			get
			{
				int count = 0;
				foreach (TreeNode node in this.Nodes)
				{
					if (node.Checked)
						count++;
				}
				return count;
			}
		}

		/// <summary>
		/// Number of checked child nodes whose privilege grants something (neither undefined nor
		/// disabled).
		/// </summary>
		public int EnabledChildrenCount
		{
			get
			{
				int count = 0;
				foreach (TreeNode node in this.Nodes)
				{
					TreeNodeUM child = node as TreeNodeUM;
					if (child != null && child.Checked
						&& child.nodePrivilege != PERMISSION_PRIVILEGE.UNDEFINED
						&& child.nodePrivilege != PERMISSION_PRIVILEGE.DISABLE)
						count++;
				}
				return count;
			}
		}

		#endregion

		/// <summary>
		/// A copy of this node and everything below it.
		/// </summary>
		internal TreeNodeUM CloneNode()
		{
			TreeNodeUM clone = new TreeNodeUM(this.nodeText, this.nodeType, this.nodePrivilege, this.nodePrivilegeMask,
				this.nodePrivilegeChangeable, this.Checked, this.propagatePrivilegeToChildren, this.cultureInfo);
			clone.Text = this.Text;
			clone.nodePassword = this.nodePassword;
			clone.isOCC = this.isOCC;
			foreach (TreeNode node in this.Nodes)
			{
				TreeNodeUM child = node as TreeNodeUM;
				if (child != null)
					clone.Nodes.Add(child.CloneNode());
			}
			return clone;
		}

		/// <summary>
		/// The highest privilege in this node's mask that is not above _privilege, or UNDEFINED.
		/// </summary>
		internal PERMISSION_PRIVILEGE HighestAllowedPrivilege(PERMISSION_PRIVILEGE _privilege)
		{
			for (int flag = (int)_privilege; flag > 0; flag >>= 1)
			{
				if ((this.nodePrivilegeMask & flag) != 0)
					return (PERMISSION_PRIVILEGE)flag;
			}
			return PERMISSION_PRIVILEGE.UNDEFINED;
		}
	}
}
