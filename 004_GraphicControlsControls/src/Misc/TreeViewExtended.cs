using System;
using System.Drawing;
using System.Windows.Forms;

using GraphicControls.Controls.PELBETRO_Specific.Parent;

namespace GraphicControls.Controls.Misc {
    /// <summary>
    /// A TreeView control with additional functions
    /// </summary>
    public class TreeViewExtended : ParentTreeView {
        /// <summary>
        /// Default Constructor
        /// </summary>
        public TreeViewExtended() {
        }

        /// <summary>
        /// Retrieves or sets the bool to determine if tree should expand on double-click.
        /// </summary>
        /// <remarks>
        /// We were having trouble to allow the checkboxes to be toggled regardless of the expand collapse.
        /// </remarks>
        protected bool expandCollapseOnDblClick = false;
        public virtual bool ExpandCollapseOnDblClick {
            get { return this.expandCollapseOnDblClick; }
            set { this.expandCollapseOnDblClick = value; }
        }

        /// <summary>
        /// Retrieves or sets the bool to determine if checking a node also checks its child nodes.
        /// </summary>
        protected bool checkItemRecursive = true;
        public virtual bool CheckItemRecursive {
            get { return this.checkItemRecursive; }
            set { this.checkItemRecursive = value; }
        }

        /// <summary>
        /// Cancel DoubleClick event
        /// </summary>
        /// <param name="e"></param>
        protected override void OnDoubleClick(EventArgs e) {
            // NOTE: We have overriden this method so that the following action
            // from the default implementation isn't done:
            // "Expand|Collapses the node being clicked"
        }

        /// <summary>
        /// When attempting to expand and allow expand tick to false
        /// and when the points where the mouse is located is a
        /// treeview node, cancel the OnBeforeExpand
        /// </summary>
        /// <param name="e">mouse event arguments</param>
        protected override void OnBeforeExpand(TreeViewCancelEventArgs e) {
            // TreeContains keeps its result in a field, so the field must be reset before every
            // search.
            this.treeContains = false;
            // Any expand is cancelled while the mouse is over a visible node, whatever caused it,
            // keyboard or code included. Expanding with the mouse outside every node's bounds is
            // allowed.
            if (!this.ExpandCollapseOnDblClick &&
                this.TreeContains(this.Nodes, this.PointToClient(System.Windows.Forms.Control.MousePosition))) {
                e.Cancel = true;
            }
            base.OnBeforeExpand(e);
        }

        /// <summary>
        /// When attempting to collapse and allow expand tick to false
        /// and when the points where the mouse is located is a
        /// treeview node, cancel the OnBeforeCollapse
        /// </summary>
        /// <param name="e">mouse event arguments</param>
        protected override void OnBeforeCollapse(TreeViewCancelEventArgs e) {
            // Same reset and rule as in OnBeforeExpand.
            this.treeContains = false;
            if (!this.ExpandCollapseOnDblClick &&
                this.TreeContains(this.Nodes, this.PointToClient(System.Windows.Forms.Control.MousePosition))) {
                e.Cancel = true;
            }
            base.OnBeforeCollapse(e);
        }

        protected bool checkedItemRecursionFlag;

        /// <summary>
        /// When a node is checked (with a checkbox) then check/uncheck all child nodes
        /// </summary>
        /// <param name="e">tree view event args</param>
        protected override void OnAfterCheck(TreeViewEventArgs e) {
            // Cancel this call if it's being invoked through a recursive call or if check item is false
            // This prevents the call of CheckNodes
            // and also prevents recursuve calls to CheckNodesRec when its been called through itself
            if (this.checkedItemRecursionFlag || !this.checkItemRecursive) {
                base.OnAfterCheck(e);
                return;
            }

            bool check = e.Node.Checked;
            // While the flag is set, the AfterCheck raised by each child's Checked change takes
            // the early return. Only the node that started the change cascades.
            this.checkedItemRecursionFlag = true;
            this.BeginUpdate();

            // Show the wait (app-starting) cursor while checking the nodes to visually
            // indicate to the user that the operation is in progress
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            //set True to checked the nodes
            try {
                if (this.CheckItemRecursive) {
                    this.CheckNodesRec(e.Node, check);
                }
            } catch (System.Exception ex) {
                // Errors are only written to the console. The finally block still clears the flag,
                // ends the update and restores the cursor.
                Console.WriteLine(ex.Message);
            } finally {
                 this.checkedItemRecursionFlag = false;
                 this.EndUpdate();
                 System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
             }

            //execute it last so that in case the user does a pattern check based on the
            //nodes count or some other properties, he has all the right settings for the node.
            base.OnAfterCheck(e);
        }

        /// <summary>
        /// bool to determine if tree contains the point
        /// </summary>
        private bool treeContains = false;
        /// <summary>
        /// Depth-first search for a visible node whose bounds hold the point. The answer builds up
        /// in treeContains, which callers must set to false first.
        /// </summary>
        protected bool TreeContains(TreeNodeCollection _nc, Point _p) {
            Rectangle nodeBound;
            foreach (TreeNode node in _nc) {
                nodeBound = new Rectangle(0, 0, 0, 0);
                if (this.CheckBoxes) {
                    // Due to the weird implementation of treeview where the Bounds
                    // property doesn't include the state icon and that the bounds.X
                    // property doesn't include the indentation state. Patch the
                    // Bounds value to work with MouseDown events properties.
                    Rectangle calBounds = node.Bounds;
                    // The check box sits left of Bounds, so the rectangle is widened left by the
                    // row height. For example, (40,20,60,16) becomes (24,20,76,16).
                    nodeBound = new Rectangle(calBounds.X - node.Bounds.Height,
                                                        node.Bounds.Y,
                                                        node.Bounds.Width + node.Bounds.Height,
                                                        node.Bounds.Height);
                } else {
                    nodeBound = node.Bounds;
                }
                // Children of a collapsed node are not visible, so they never match.
                if (node.IsVisible &&         // node must be visible
                     nodeBound.Contains(_p) && // our point must be within node's bounds
                     !this.treeContains) {      // and we haven't found it before
                    this.treeContains = true;
                    break;
                }
                // if we haven't found the proper node yet, check it's children 
                if (!this.treeContains) {
                    // The recursive result reaches this loop through the field, so the return
                    // value is not used.
                    this.TreeContains(node.Nodes, _p);
                }
            }
            return this.treeContains;
        }

        /// <summary>
        /// Sets every descendant, depth first, but not the parent itself. Each assignment raises
        /// AfterCheck.
        /// </summary>
        protected virtual void CheckNodesRec(TreeNode parent, bool check) {
            foreach (TreeNode node in parent.Nodes) {
                node.Checked = check;
                this.CheckNodesRec(node, check);
            }
        }
    }

    /// <summary>
    /// Extend TreeNode by adding a CheckBox
    /// </summary>
    public class TreeNodeExtended : TreeNode {
        /// <summary>
        /// This class only stores the flag.
        /// </summary>
        private bool checkBox;
        public bool CheckBox {
            get { return this.checkBox; }
            set { if (this.checkBox != value) this.checkBox = value; }
        }

        /// <summary>
        /// Uses the base parameterless constructor, so the node starts with no text.
        /// </summary>
        public TreeNodeExtended(bool _checkBox) {
            this.checkBox = _checkBox;
        }

        public TreeNodeExtended() : base() { }
        public TreeNodeExtended(string _name) : base(_name) { }
        public TreeNodeExtended(string _name, TreeNode[] _nodes) : base(_name, _nodes) { }
        public TreeNodeExtended(string _name, int _selIndex, int _unselIndex) : base(_name, _selIndex, _unselIndex) { }
        public TreeNodeExtended(string _name, int _selIndex, int _unselIndex, TreeNode[] _nodes) : base(_name, _selIndex, _unselIndex, _nodes) { }
    }
}
