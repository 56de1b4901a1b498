using System;
using CPPWrapper;
using GraphicControls.Controls.PELBETRO_Specific.User_Management;
using Xunit;

namespace Tests
{
	/// <summary>
	/// The setup pages: a settings object loaded into a page, a control changed as a user would,
	/// and what Save reads back; and the pages' own rules.
	/// </summary>
	public class SetupPagesTests
	{
		#region User management

		private static TreeNodeUM Node(string _name, PERMISSION_PRIVILEGE _privilege, PERMISSION_PRIVILEGE _mask)
		{
			return new TreeNodeUM(_name, CS_UM_NODE_TYPE.PERMISSION, _privilege, (int)_mask, true, false, true);
		}

		[Fact]
		public void UserTree_PrivilegeReachesChildrenWithinTheirMasks()
		{
			PERMISSION_PRIVILEGE all = PERMISSION_PRIVILEGE.DISABLE | PERMISSION_PRIVILEGE.VIEW | PERMISSION_PRIVILEGE.PTZ;
			TreeNodeUM live = Node("Live", PERMISSION_PRIVILEGE.DISABLE, all);
			TreeNodeUM channels = Node("Channels", PERMISSION_PRIVILEGE.DISABLE, all);
			TreeNodeUM camera = Node("Cam 1", PERMISSION_PRIVILEGE.DISABLE, all);
			TreeNodeUM viewOnly = Node("Cam 2", PERMISSION_PRIVILEGE.DISABLE, PERMISSION_PRIVILEGE.DISABLE | PERMISSION_PRIVILEGE.VIEW);
			TreeNodeUM noMask = Node("Cam 3", PERMISSION_PRIVILEGE.DISABLE, PERMISSION_PRIVILEGE.UNDEFINED);
			live.Nodes.Add(channels);
			channels.Nodes.AddRange(new System.Windows.Forms.TreeNode[] { camera, viewOnly, noMask });

			live.NodePrivilege = PERMISSION_PRIVILEGE.PTZ;
			Assert.Equal(PERMISSION_PRIVILEGE.PTZ, channels.NodePrivilege);
			Assert.Equal(PERMISSION_PRIVILEGE.PTZ, camera.NodePrivilege);
			Assert.Equal(PERMISSION_PRIVILEGE.VIEW, viewOnly.NodePrivilege);
			Assert.Equal(PERMISSION_PRIVILEGE.DISABLE, noMask.NodePrivilege);

			// A node that does not propagate keeps its children as they are.
			channels.PropagatePrivilegeToChildren = false;
			live.NodePrivilege = PERMISSION_PRIVILEGE.DISABLE;
			Assert.Equal(PERMISSION_PRIVILEGE.DISABLE, channels.NodePrivilege);
			Assert.Equal(PERMISSION_PRIVILEGE.PTZ, camera.NodePrivilege);
		}

		[Fact]
		public void UserTree_CheckingANodeChecksItsChildrenOnlyWhenRecursive()
		{
			TreeViewUM tree = new TreeViewUM();
			TreeNodeUM group = Node("Search", PERMISSION_PRIVILEGE.VIEW, PERMISSION_PRIVILEGE.VIEW);
			TreeNodeUM child = Node("Dump data", PERMISSION_PRIVILEGE.VIEW, PERMISSION_PRIVILEGE.VIEW);
			group.Nodes.Add(child);
			tree.Nodes.Add(group);

			group.Checked = true;
			Assert.True(child.Checked);
			Assert.Equal(1, group.CheckedChildrenCount);
			Assert.Equal(1, group.EnabledChildrenCount);

			tree.CheckItemRecursive = false;
			group.Checked = false;
			Assert.True(child.Checked);
			child.NodePrivilege = PERMISSION_PRIVILEGE.DISABLE;
			Assert.Equal(0, group.EnabledChildrenCount);
			tree.Dispose();
		}

		#endregion
	}
}
