/*
 * Keeps a user's permission trees in step with the groups checked for that user. Top-level nodes
 * are either groups or permission groups, and a group's children are matched to permission nodes
 * by NodeText. When a check changes anywhere under a group, the group's own check follows it.
 * Every top-level permission group is then cleared to unchecked and DISABLE and rebuilt by merging
 * the subtrees of each checked group. The supressCheck flag sends the check events raised by this
 * work straight to the base handler.
 */
using System.Windows.Forms;
using GraphicControls;

using UM_NODE_TYPE = CPPWrapper.CS_UM_NODE_TYPE;

namespace GraphicControls.Controls.PELBETRO_Specific.User_Management
{
    class TreeViewUMUser : TreeViewUM
    {
        /// <summary>
        /// When true, a group check updates only the group itself, and the reset and merge into the
        /// permission trees are skipped.
        /// </summary>
        internal bool settingSelectedPermissions = false;
        /// <summary>
        /// Set while this handler changes checks itself, so nested AfterCheck events go to the base
        /// handler instead of re-entering the merge; the outer call clears it at the end.
        /// </summary>
        private bool supressCheck = false;

        //-------------------------------------------------------------------------------
        protected override void OnAfterCheck(TreeViewEventArgs e)
        {
            // Nested event from one of the assignments below; the outer call clears the flag
            // afterwards.
            if (supressCheck)
            {
                base.OnAfterCheck(e);
                return;
            }
            // A change to any node below a group is treated as a change to that group.
            TreeNodeUM root = FindNodeRoot((TreeNodeUM)e.Node);
            if (root.NodeType == UM_NODE_TYPE.GROUP)
            {
                supressCheck = true;
                // The event this assignment raises reaches only the base handler because
                // supressCheck is already set.
                root.Checked = e.Node.Checked;
                // CheckItemRecursive stays off while the merge sets checks node by node, and is
                // turned back on after it.
                CheckItemRecursive = false;
                if (settingSelectedPermissions == false)
                {
                    // Permission nodes are cleared first so only the groups still checked are merged.
                    CheckItemRecursive = true;
                    ResetAllCheckedPermissionNodes();
                    ResetAllPermissionPrivileges();
                    CheckItemRecursive = false;
                    foreach (TreeNodeUM group in Nodes)
                    {
                        // Groups are merged in tree order; a permission group with no same-named
                        // child under a checked group keeps its reset state.
                        if (group.NodeType == UM_NODE_TYPE.GROUP && group.Checked == true)
                        {
                            foreach (TreeNodeUM node in Nodes)
                            {
                                if (node.NodeType == UM_NODE_TYPE.PERMISSION_GROUP)
                                {
                                    foreach (TreeNodeUM clone in group.Nodes)
                                    {
                                        if (clone.NodeText == node.NodeText)
                                        {
                                            // Propagation is off while check and privilege are
                                            // copied onto this node, then switched back on before
                                            // its descendants are merged.
                                            node.PropagatePrivilegeToChildren = false;
                                            // The first matching group sets both values. After
                                            // that, while the node is checked, privileges only
                                            // rise: if two checked groups give it different
                                            // privileges, it ends with the greater one.
                                            if (node.Checked == false)
                                            {
                                                node.Checked = clone.NodeChecked;
                                                node.NodePrivilege = clone.NodePrivilege;
                                            }
                                            else
                                            {
                                                if (node.NodePrivilege < clone.NodePrivilege)
                                                {
                                                    node.NodePrivilege = clone.NodePrivilege;
                                                }
                                            }
                                            node.PropagatePrivilegeToChildren = true;
                                            SetCheckedNodes(clone, node);
                                            break;
                                        }
                                    }
                                }
                            } // foreach
                        }   // if
                    }   // foreach
                }
                CheckItemRecursive = true;
            }
            else
            {
                base.OnAfterCheck(e);
            }
            supressCheck = false;
        } //OnAfterCheck

        //-------------------------------------------------------------------------------
        void SetCheckedNodes(TreeNodeUM _parent, TreeNodeUM _clone)
        {
            // _parent is the group-side source and _clone the permission-side target. Each target
            // child takes its values from the first source child with the same NodeText, using the
            // same copy-or-raise rule as the top level.
            foreach (TreeNodeUM clone in _clone.Nodes)
            {
                foreach (TreeNodeUM parent in _parent.Nodes)
                {
                    if (parent.NodeText == clone.NodeText)
                    {
                        clone.PropagatePrivilegeToChildren = false;
                        if (clone.Checked == false)
                        {
                            clone.Checked = parent.NodeChecked;
                            clone.NodePrivilege = parent.NodePrivilege;
                        }
                        else
                        {
                            if (clone.NodePrivilege < parent.NodePrivilege)
                            {
                                clone.NodePrivilege = parent.NodePrivilege;
                            }
                        }
                        clone.PropagatePrivilegeToChildren = true;
                        // Descend into the matched pair; target children with no match keep
                        // whatever state they already had.
                        SetCheckedNodes(parent, clone);
                        break;
                    }
                }
            }
        }
        //-------------------------------------------------------------------------------
        void ResetAllCheckedPermissionNodes()
        {
            // Only top-level permission groups are unchecked here; the caller turns
            // CheckItemRecursive on around this call.
            foreach (TreeNodeUM node in Nodes)
            {
                if (node.NodeType == UM_NODE_TYPE.PERMISSION_GROUP)
                {
                    node.Checked = false;
                }
            }
        }

        //-------------------------------------------------------------------------------
        void ResetAllPermissionPrivileges()
        {
            foreach (TreeNodeUM node in Nodes)
            {
                if (node.NodeType == UM_NODE_TYPE.PERMISSION_GROUP)
                {
                    // Propagation is forced on for the DISABLE assignment, then restored so the
                    // node's earlier setting survives the reset.
                    bool isSet = node.PropagatePrivilegeToChildren;
                    node.PropagatePrivilegeToChildren = true;
                    node.NodePrivilege = PERMISSION_PRIVILEGE.DISABLE;
                    node.PropagatePrivilegeToChildren = isSet;
                }
            }
        }

        //-------------------------------------------------------------------------------
        TreeNodeUM FindNodeRoot(TreeNodeUM _childNode)
        {
            // Walks up to the top-level node, so a top-level node returns itself; every ancestor
            // must be a TreeNodeUM or the cast throws.
            while (_childNode.Parent != null)
            {
                _childNode = (TreeNodeUM)_childNode.Parent;
            }
            return _childNode;
        }

    }   //class TreeViewUMUser
}   //namespace
