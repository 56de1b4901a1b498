/*
 * A borderless dialog that shows a checkbox tree of user-management permission nodes, and lets a
 * caller load it, read back the checked subset and restore it later. Callers fill the tree with
 * AddPermission or empty it with ClearAllPermissions. The SelectedPermissions getter walks the
 * live tree through GetCheckedNodes and returns a detached copy that keeps only checked branches.
 * Its setter matches nodes by NodeText and replays the stored checked state and privileges through
 * SetCheckedNodes. Setting CurrentUICulture reloads the button images and label text from embedded
 * resources, and all painting happens in OnPaintBackground.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Reflection;
using System.ComponentModel;
using System.Windows.Forms;
using GraphicControls.Controls.Buttons;
using GraphicControls.Utils;

using UM_NODE_TYPE = CPPWrapper.CS_UM_NODE_TYPE;

namespace GraphicControls.Controls.PELBETRO_Specific.User_Management
{
	/// <summary>
	/// Summary description for PermissionForm.
	/// </summary>
    [ToolboxItem(false)]
	public class PermissionForm : GraphicControls.Controls.PELBETRO_Specific.Parent.ParentForm
	{
        private CultureInfo cultureInfo = CultureInfo.InvariantCulture;
        private readonly Assembly resourceAssembly = Resources.ResourcesInterface.Assembly;
        private readonly String graphicResourceSharedFileName = "Resources.Resources.Main_Panel.Setup_Mode.SetupMode";
        private readonly String stringResourceFileName = "Resources.Resources.Main_Panel.Setup_Mode.User_Management_Setup.UserManagementSetup";

		internal GraphicControls.Controls.PELBETRO_Specific.User_Management.TreeViewUM treeViewUM;
		private System.Windows.Forms.Label labelPermissions;
		private GraphicControls.Controls.Buttons.Button buttonOk;
		private GraphicControls.Controls.Buttons.Button buttonCancel;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// The tree is built after InitializeComponent so its size can come from the form size set
		/// there. With a 304x408 client area and no border, it is 280x344 at (12,24), which ends
		/// above the buttons at y=376.
		/// </summary>
		public PermissionForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			treeViewUM = new TreeViewUM();
			treeViewUM.CheckBoxes = true;
			treeViewUM.CheckItemRecursive = true;
			treeViewUM.ExpandCollapseOnDblClick = false;
			treeViewUM.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			treeViewUM.ImageIndex = -1;
			treeViewUM.Location = new System.Drawing.Point(12, 24);
			treeViewUM.Name = "treeViewUM";
			treeViewUM.SelectedImageIndex = -1;
			treeViewUM.Size = new System.Drawing.Size(this.Width - 24, this.Height - 64);
			treeViewUM.TabIndex = 46;

			this.Controls.Add(treeViewUM);
		}

        [Browsable(false)]
        public System.Globalization.CultureInfo CurrentUICulture
        {
            get { return this.cultureInfo; }
            set
            {
                // If the new culture has the same name, resources are not reloaded. The comparison
                // is case-sensitive.
                if (String.Compare(this.cultureInfo.Name, value.Name, false, CultureInfo.InvariantCulture) == 0)
                    return;

                this.cultureInfo = value;
                this.ApplyCurrentUICulture();
            }
        }

		internal string FormLabelText
		{
			get
			{
				return labelPermissions.Text;
			}
			set
			{
				labelPermissions.Text = value;
			}
		}

		internal TreeNodeUM SelectedPermissions
		{
			get 
			{
				// The result is a new root that is not attached to any tree, and its children are
				// clones, so reading this property leaves the displayed tree unchanged. A
				// top-level node is kept if any descendant survived GetCheckedNodes or if it is
				// checked itself.
				TreeNodeUM _parent = new TreeNodeUM();
				TreeNodeUM _clone;

				foreach(TreeNodeUM _theChild in treeViewUM.Nodes)
				{
					_clone = new TreeNodeUM(_theChild.NodeText, _theChild.NodeType, _theChild.NodePrivilege, _theChild.NodePrivilegeMask, false, _theChild.NodeChecked, _theChild.PropagatePrivilegeToChildren);
					GetCheckedNodes(_theChild, _clone);
					//always add the child node if there's at least one node added for the clone,
					//but if there's no node added (i.e. no children), then only add item if it's checked
					if(_clone.Nodes.Count > 0 || (_clone.Nodes.Count == 0 && _clone.Checked == true))
						_parent.Nodes.Add(_clone);
				}

				return _parent;
			}
			set
			{
				foreach(TreeNodeUM _theNode in treeViewUM.Nodes)
				{
					// Only the first top-level node whose text matches is restored. If no node
					// matches, nothing changes.
					if(_theNode.NodeText == value.NodeText)
					{
						// Recursive checking is switched off while stored states are replayed, so
						// each node keeps its own recorded checked state. It is switched back on
						// once the whole branch is done.
						treeViewUM.CheckItemRecursive = false;
						_theNode.Checked = value.NodeChecked;
						// Propagation is turned off before the privilege is assigned, so the value
						// lands on this node alone. The stored propagation flag is applied only
						// afterwards. SetCheckedNodes and ClearAllPrivileges use the same off,
						// assign, restore order.
						_theNode.PropagatePrivilegeToChildren = false;
						_theNode.NodePrivilege = value.NodePrivilege;
						_theNode.PropagatePrivilegeToChildren = value.PropagatePrivilegeToChildren;
						SetCheckedNodes(_theNode, value);
						treeViewUM.CheckItemRecursive = true;
						break;
					}
				}
			}
		}

		protected override void OnPaintBackground(PaintEventArgs pevent)
		{
			Graphics mainGraphics = pevent.Graphics;
			mainGraphics.PageUnit = GraphicsUnit.Pixel;
            // The border and background are drawn into an off-screen bitmap and copied to the
            // screen in one call. Both the bitmap and its Graphics are disposed afterwards.
            Bitmap displayBitmap = new Bitmap(Width, Height);
            Graphics formGraphics = Graphics.FromImage(displayBitmap);


            ControlPaint.DrawBorder3D(formGraphics, ClientRectangle, Border3DStyle.RaisedInner, Border3DSide.All);

            Rectangle r = this.ClientRectangle;
            // The fill area is inset by 2 pixels on every side so the 3D border stays visible. For
            // a 304x408 client area this gives (2,2,300,404).
            Rectangle rect = new Rectangle(r.X + 2, this.ClientRectangle.Y + 2, this.ClientRectangle.Width - 4, this.ClientRectangle.Height - 4);

            if (this.BackgroundImage != null)
            {
                formGraphics.DrawImage(this.BackgroundImage, rect);
            }
            else
            {
                using (SolidBrush backgroundBrush = new SolidBrush(this.BackColor))
                {
                    formGraphics.FillRectangle(backgroundBrush, rect);
                }
            }


            mainGraphics.DrawImage(displayBitmap, 0, 0);
            displayBitmap.Dispose();
            formGraphics.Dispose();
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			// Returns without calling the base class, so no foreground painting is done.
			return;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose(disposing);
		}

        /// <summary>
        /// Method to handle all translations and conversions to support multiple languages and cultures
        /// </summary>
        public void ApplyCurrentUICulture()
        {
            this.buttonCancel.NormalImage = Utils.ResourceHelper.LoadBitmap(this.resourceAssembly, this.graphicResourceSharedFileName, "cancel1.png", this.CurrentUICulture);
            this.buttonCancel.OverImage = Utils.ResourceHelper.LoadBitmap(this.resourceAssembly, this.graphicResourceSharedFileName, "cancel2.png", this.CurrentUICulture);
            this.buttonCancel.PressedImage = Utils.ResourceHelper.LoadBitmap(this.resourceAssembly, this.graphicResourceSharedFileName, "cancel3.png", this.CurrentUICulture);
            this.buttonCancel.DisabledImage = Utils.ResourceHelper.LoadBitmap(this.resourceAssembly, this.graphicResourceSharedFileName, "cancel4.png", this.CurrentUICulture);

            this.buttonOk.NormalImage = Utils.ResourceHelper.LoadBitmap(this.resourceAssembly, this.graphicResourceSharedFileName, "ok_cancel_size1.png", this.CurrentUICulture);
            this.buttonOk.OverImage = Utils.ResourceHelper.LoadBitmap(this.resourceAssembly, this.graphicResourceSharedFileName, "ok_cancel_size2.png", this.CurrentUICulture);
            this.buttonOk.PressedImage = Utils.ResourceHelper.LoadBitmap(this.resourceAssembly, this.graphicResourceSharedFileName, "ok_cancel_size3.png", this.CurrentUICulture);
            this.buttonOk.DisabledImage = Utils.ResourceHelper.LoadBitmap(this.resourceAssembly, this.graphicResourceSharedFileName, "ok_cancel_size4.png", this.CurrentUICulture);

            this.labelPermissions.Text = Utils.ResourceHelper.LoadString(this.resourceAssembly, this.stringResourceFileName, "labelPermissions", this.CurrentUICulture);
        }

        internal void ClearAllCheckedNodes()
		{
			foreach(TreeNodeUM _theChild in treeViewUM.Nodes)
			{
				_theChild.Checked = false;
			}
		}

		/// <summary>
		/// Runs depth-first over a node and all its descendants, unchecking each one. With bOldCC
		/// set, a node whose text contains "Channel" gets PTZ if its parent is "Mux", or if its
		/// parent is "Channels" under "Mux". Any other "Channel" node gets ENABLE. Other nodes
		/// become ENABLE unless their privilege is NONE, which stays NONE.
		/// </summary>
		private void ClearAllPrivileges(TreeNodeUM node, bool bOldCC)
		{
			bool bOldPropagate = node.PropagatePrivilegeToChildren;
			node.PropagatePrivilegeToChildren = false;
			
			if(bOldCC)
			{
				if(node.NodeText.IndexOf("Channel")!= -1)
				{
					if( string.Compare(((TreeNodeUM)node.Parent).NodeText, "Mux") == 0)
					{
							node.NodePrivilege = PERMISSION_PRIVILEGE.PTZ;
					}
					else if(string.Compare(((TreeNodeUM)node.Parent).NodeText, "Channels") == 0 &&
						string.Compare(((TreeNodeUM)node.Parent.Parent).NodeText, "Mux") == 0)
					{
						node.NodePrivilege = PERMISSION_PRIVILEGE.PTZ;
					}
					else
					{
						node.NodePrivilege = PERMISSION_PRIVILEGE.ENABLE;
					}
				}
				else 
				{
					if(node.NodePrivilege != PERMISSION_PRIVILEGE.NONE)
						node.NodePrivilege = PERMISSION_PRIVILEGE.ENABLE;
				}
			}
			else 
			{
					if(node.NodePrivilege != PERMISSION_PRIVILEGE.NONE)
						node.NodePrivilege = PERMISSION_PRIVILEGE.ENABLE;
			}
			node.PropagatePrivilegeToChildren = bOldPropagate;
			node.Checked = false;

			foreach(TreeNodeUM _theChild in node.Nodes)
			{
				ClearAllPrivileges(_theChild, bOldCC);
			}
		}

		/// <summary>
		/// Works only on top-level nodes. IsOCC is set before the privilege, and propagation is
		/// forced on for the assignment so ENABLE is applied with propagation. The node's earlier
		/// propagation flag is then put back.
		/// </summary>
		internal void ClearAllPrivileges(bool bOldCC)
		{
			bool bOldPropagate;
			foreach(TreeNodeUM _theChild in treeViewUM.Nodes)
			{
				bOldPropagate = _theChild.PropagatePrivilegeToChildren;
				_theChild.PropagatePrivilegeToChildren = true;
				_theChild.IsOCC = bOldCC;
				_theChild.NodePrivilege = PERMISSION_PRIVILEGE.ENABLE;
				_theChild.PropagatePrivilegeToChildren = bOldPropagate;
				//New code to restore the deselect of the permission items
				_theChild.Checked = false;
			}
		}

		/// <summary>
		/// For each stored child, the live child with the same text receives its checked state,
		/// privilege and propagation flag, and the pair is then processed recursively. Stored
		/// children with no matching live child are skipped. Live children missing from the stored
		/// copy are left untouched.
		/// </summary>
		internal void SetCheckedNodes(TreeNodeUM _parent, TreeNodeUM _clone)
		{
			foreach(TreeNodeUM _child in _clone.Nodes)
			{
				foreach(TreeNodeUM _theChild in _parent.Nodes)
				{
					if(_theChild.NodeText == _child.NodeText)
					{
						_theChild.Checked = _child.NodeChecked;
						_theChild.PropagatePrivilegeToChildren = false;
						_theChild.NodePrivilege = _child.NodePrivilege;
						_theChild.PropagatePrivilegeToChildren = _child.PropagatePrivilegeToChildren;
						
						SetCheckedNodes(_theChild, _child);
						break;
					}
				}
			}
		}

		/// <summary>
		/// A checked node that is not a PERMISSION_GROUP is copied together with its walked
		/// subtree. A PERMISSION_GROUP, or an unchecked GROUP, is copied only if something beneath
		/// it was kept. Any other unchecked node is dropped along with everything below it. For
		/// example, an unchecked GROUP holding one checked leaf is kept with that leaf, while the
		/// same group with no checked leaves disappears.
		/// </summary>
		private void GetCheckedNodes(TreeNodeUM _parent, TreeNodeUM _clone)
		{
			TreeNodeUM _cloneChild;
			foreach(TreeNodeUM _theChild in _parent.Nodes)
			{
				if(_theChild.Checked == true && _theChild.NodeType != UM_NODE_TYPE.PERMISSION_GROUP)
				{
					_cloneChild = new TreeNodeUM(_theChild.NodeText, _theChild.NodeType, _theChild.NodePrivilege, _theChild.NodePrivilegeMask, false, _theChild.NodeChecked, _theChild.PropagatePrivilegeToChildren);
					_clone.Nodes.Add(_cloneChild);
					GetCheckedNodes(_theChild, _cloneChild);
				}
				else if(_theChild.NodeType == UM_NODE_TYPE.PERMISSION_GROUP || _theChild.NodeType == UM_NODE_TYPE.GROUP)
				{
					_cloneChild = new TreeNodeUM(_theChild.NodeText, _theChild.NodeType, _theChild.NodePrivilege, _theChild.NodePrivilegeMask, false, _theChild.NodeChecked, _theChild.PropagatePrivilegeToChildren);
					GetCheckedNodes(_theChild, _cloneChild);
					if(_cloneChild.Nodes.Count > 0)
						_clone.Nodes.Add(_cloneChild);
				}
			}
		}

		internal int AddPermission(TreeNodeUM _ptn)
		{
			// Returns the index the node received in the top-level collection.
			return treeViewUM.Nodes.Add(_ptn);
		}

		internal void ClearAllPermissions()
		{
			treeViewUM.Nodes.Clear();
		}

		/// <summary>
		/// Both buttons only hide the tree's combo box. Closing the dialog comes from the
		/// DialogResult each button carries when the form is shown modally.
		/// </summary>
		private void buttonOk_Click(object sender, System.EventArgs e)
		{
			this.treeViewUM.HideComboBox();
		}

		private void buttonCancel_Click(object sender, System.EventArgs e)
		{
			this.treeViewUM.HideComboBox();
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(PermissionForm));
			this.labelPermissions = new System.Windows.Forms.Label();
			this.buttonOk = new GraphicControls.Controls.Buttons.Button();
			this.buttonCancel = new GraphicControls.Controls.Buttons.Button();
			this.SuspendLayout();
			// 
			// labelPermissions
			// 
			this.labelPermissions.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
            this.labelPermissions.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.labelPermissions.Location = new System.Drawing.Point(4, 4);
			this.labelPermissions.Name = "labelPermissions";
			this.labelPermissions.Size = new System.Drawing.Size(292, 20);
			this.labelPermissions.TabIndex = 41;
			this.labelPermissions.Text = "Permissions:";
			// 
			// buttonOk
			// 
			this.buttonOk.AllowToggleWhenEnableFalse = false;
			this.buttonOk.BackColor = System.Drawing.Color.Transparent;
			this.buttonOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOk.DisplayButtonText = "";
			this.buttonOk.DisplayTextColor = System.Drawing.Color.WhiteSmoke;
			this.buttonOk.DragAndDrop = false;
			this.buttonOk.EnableText = false;
			this.buttonOk.ForeColor = System.Drawing.Color.Transparent;
			this.buttonOk.Location = new System.Drawing.Point(48, 376);
			this.buttonOk.Name = "buttonOk";
			this.buttonOk.NormalImage = ((System.Drawing.Image)(resources.GetObject("buttonOk.NormalImage")));
			this.buttonOk.Size = new System.Drawing.Size(78, 24);
			this.buttonOk.SizeOfFont = 15;
			this.buttonOk.TabIndex = 44;
			this.buttonOk.TextAlignment = System.Drawing.StringAlignment.Center;
			this.buttonOk.TransparencyEnabled = false;
			this.buttonOk.TransparentPoint = new System.Drawing.Point(1, 1);
			this.buttonOk.UseAlphaChannel = false;
			this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.AllowToggleWhenEnableFalse = false;
			this.buttonCancel.BackColor = System.Drawing.Color.Transparent;
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.DisplayButtonText = "";
			this.buttonCancel.DisplayTextColor = System.Drawing.Color.WhiteSmoke;
			this.buttonCancel.DragAndDrop = false;
			this.buttonCancel.EnableText = false;
			this.buttonCancel.ForeColor = System.Drawing.Color.Transparent;
			this.buttonCancel.Location = new System.Drawing.Point(160, 376);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.NormalImage = ((System.Drawing.Image)(resources.GetObject("buttonCancel.NormalImage")));
			this.buttonCancel.Size = new System.Drawing.Size(78, 24);
			this.buttonCancel.SizeOfFont = 15;
			this.buttonCancel.TabIndex = 45;
			this.buttonCancel.TextAlignment = System.Drawing.StringAlignment.Center;
			this.buttonCancel.TransparencyEnabled = false;
			this.buttonCancel.TransparentPoint = new System.Drawing.Point(1, 1);
			this.buttonCancel.UseAlphaChannel = false;
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// PermissionForm
			// 
			this.AcceptButton = this.buttonOk;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(304, 408);
			this.Controls.Add(this.buttonOk);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.labelPermissions);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "PermissionForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "PermissionsForm";
			this.ResumeLayout(false);

		}
		#endregion
	}
}
