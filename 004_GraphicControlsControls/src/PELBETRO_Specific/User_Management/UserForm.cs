/*
 * Provides the panel for creating or editing one user: name, password and confirmation boxes above
 * a checkbox tree of permissions copied from a supplied permission list. Callers set CreateNewUser
 * and SetServerTypeInfo, then call Init, which clones the permission tree through GetNodes,
 * dropping hidden nodes and some setup nodes and rewriting channel captions. SelectedPermissions
 * reads back a pruned copy of the checked nodes through GetCheckedNodes, or writes saved state
 * into the tree through SetCheckedNodes. The OK click checks the text boxes and then raises
 * CreateUser or UpdateUserInfo. The check handlers tie the "Site information" node to "All Setups"
 * and the "Dump data" node to the "Channels" node beside it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using System.Globalization;
using System.Diagnostics;
using System.Drawing.Imaging;

using GraphicControls.Utils;
using GraphicControls.Controls.Buttons;
using GraphicControls.Controls.TextBoxes;

using GraphicControls.Controls.PELBETRO_Specific.Parent;
using GraphicControls.Controls.PELBETRO_Specific.Globalization_Interface;

using UM_NODE_TYPE = CPPWrapper.CS_UM_NODE_TYPE;

namespace GraphicControls.Controls.PELBETRO_Specific.User_Management
{
    /// <summary>
    /// Summary description for UserForm.
    /// </summary>
    public class UserForm : ParentUserControl, GlobalizationInterface
    {
        #region Public Events
        /// <summary>
        /// Raised by buttonOk_Click, with buttonOk as sender, when the input passes its checks and
        /// CreateNewUser is false.
        /// </summary>
        internal event EventHandler UpdateUserInfo;
        /// <summary>
        /// Raised by buttonOk_Click, with buttonOk as sender, when the input passes its checks and
        /// CreateNewUser is true.
        /// </summary>
        internal event EventHandler CreateUser;
        #endregion Public Events

        #region Public properties
        /// <summary>
        /// Starts as the invariant culture. ApplyCurrentUICulture therefore runs only after a
        /// caller assigns a culture with a different name, and until then every localized string
        /// field stays String.Empty.
        /// </summary>
        CultureInfo cultureInfo=CultureInfo.InvariantCulture;
                             
        [Browsable(false)]
        internal bool CreateNewUser
        {
            get
            {
                return createNewUser;
            }
            set
            {
                createNewUser = value;
                // True unlocks the name box and blanks all three boxes for a fresh entry. False
                // only locks the name box and leaves the current text in place. Set this before
                // Init, because Init copies the password into both password boxes only when this
                // flag is false.
                if (value)
                {
                    textBoxUserName.ReadOnly = false;

                    textBoxUserName.Text = "";
                    textBoxPassword.Text = "";
                    textBoxConfirmPassword.Text = "";
                }
                else
                {
                    textBoxUserName.ReadOnly = true;
                }

            }//end set
        }

       
        public CultureInfo CurrentUICulture
        {
            get
            {
                return cultureInfo;
            }
            set
            {
                // The names are compared case-sensitively. Assigning the same culture again
                // returns early, which skips reloading every image and string.
                if (String.Compare(cultureInfo.Name, value.Name, false, CultureInfo.InvariantCulture) == 0)
                {
                    return;
                }
                cultureInfo = value;
                
                // Resources are reloaded before the tree is given the new culture. Nodes built
                // later by Init and GetNodes receive cultureInfo directly.
                ApplyCurrentUICulture();
                treeViewUM.CurrentUICulture = cultureInfo;
            }
        }

        /// <summary>
        /// Filled only by buttonOk_Click, just before it raises either event, so handlers read the
        /// confirmed password here.
        /// </summary>
        internal string NewPassword
        {
            get
            {
                return newPassword;
            }
        }
        /// <summary>
        /// Reads the text box live, so the value reflects any edits made since Init filled it.
        /// </summary>
        internal string UserName
        {
            get
            {
                return textBoxUserName.Text;
            }
        }

        internal string FormLabelText
        {
            get
            {
                // ApplyCurrentUICulture overwrites this field from resources, so a value set here
                // lasts only until the next culture change.
                return strCurrentUserLbl; 
            }
            set
            {              
                strCurrentUserLbl = value;
            }

        }
        #endregion Public Properties

        /// <summary>
        /// Constructor
        /// </summary>
        public UserForm()
        {
            // The designer must run first, because the layout below reads Width, Height and the
            // confirm box bounds that it sets.
            InitializeComponent();
            // These lists replace the ones set in InitializeComponent. They add the space
            // character and leave out the apostrophe, and the same list is used for all three
            // boxes.
            textBoxUserName.InvalidChars = new char[]{'%', '*', '"', '+', '?', '>', '<', ':','\\', '`', '|', '/', ' ', '\0' };
             textBoxConfirmPassword.InvalidChars = new char[] { '%', '*', '"', '+', '?', '>', '<', ':', '\\', '`', '|', '/', ' ', '\0' };
             textBoxPassword.InvalidChars = new char[] { '%', '*', '"', '+', '?', '>', '<', ':', '\\', '`', '|', '/', ' ', '\0' };

            //To show Functions - Settings in User form we are using a collection of 'TreeViewUM' nodes
            treeViewUM = new TreeViewUMUser();
            treeViewUM.CheckBoxes = true;
            treeViewUM.CheckItemRecursive = true;
            treeViewUM.ExpandCollapseOnDblClick = false;
            treeViewUM.BorderStyle = BorderStyle.FixedSingle;
            treeViewUM.ImageIndex = -1;
            // X is 5% of the width. With the designer width of 416, 20.8 rounds to 21. Y is 15
            // pixels below the confirm box: 60 + 20 + 15 = 95.
            treeViewUM.Location = new Point((short)Convert.ToInt16(Width * 0.05), textBoxConfirmPassword.Location.Y + textBoxConfirmPassword.Size.Height + 15);
            // The width leaves the same margin on both sides: 416 - 2*21 = 374. The height leaves
            // 15 pixels at the bottom: 480 - 95 - 15 = 370.
            treeViewUM.Size = new Size(Width - 2 * treeViewUM.Location.X, (short)Convert.ToInt16(Height - treeViewUM.Location.Y - 15));
            
            treeViewUM.Name = "treeViewUM";
            treeViewUM.SelectedImageIndex = -1;
            treeViewUM.TabIndex = 8;
            treeViewUM.Font = new Font(Font.FontFamily, 9F);
            // BeforeCheck can veto changes to special nodes, and AfterCheck repairs dependent
            // nodes once a change has been made.
            treeViewUM.BeforeCheck += new TreeViewCancelEventHandler(treeViewUM_BeforeCheck);
            treeViewUM.AfterCheck += new TreeViewEventHandler(treeViewUM_AfterCheck);
            //set user name and password boxes
            textBoxUserName.Size = new Size(treeViewUM.Size.Width + treeViewUM.Location.X - textBoxUserName.Location.X, textBoxUserName.Size.Height);
            textBoxPassword.Size = new Size(textBoxUserName.Size.Width, textBoxUserName.Size.Height);
            textBoxConfirmPassword.Size = new Size(textBoxUserName.Size.Width, textBoxUserName.Size.Height);
            Controls.Add(treeViewUM);
        }

        #region Public (Internal) Methods
        /// <summary>
        /// Get builds a detached copy rooted in an empty node and holding only the checked
        /// branches. Set applies one saved top-level node back onto the live tree.
        /// </summary>
        internal TreeNodeUM SelectedPermissions
        {
            get
            {
                TreeNodeUM _selectedPermissions = new TreeNodeUM();

                TreeNodeUM _node;
                foreach (TreeNodeUM _nodePermissions in treeViewUM.Nodes)
                {
                    // Each top-level copy is made not privilege-changeable and carries over the
                    // checked state, privilege, mask and propagate flag.
                    _node = new TreeNodeUM(_nodePermissions.NodeText, _nodePermissions.NodeType, _nodePermissions.NodePrivilege, _nodePermissions.NodePrivilegeMask,
                        false, _nodePermissions.NodeChecked, _nodePermissions.PropagatePrivilegeToChildren, CurrentUICulture);

                    GetCheckedNodes(_nodePermissions, _node);
                    // A checked group is kept even when none of its children are. Any other
                    // top-level node is kept only if it is checked or GetCheckedNodes gave it at
                    // least one child.
                    if (_node.NodeType == UM_NODE_TYPE.GROUP && _node.Checked)
                    {
                        _selectedPermissions.Nodes.Add(_node);
                    }
                    else
                    {
                        if ((_node.Nodes.Count > 0) || (_node.Checked))
                        {
                            _selectedPermissions.Nodes.Add(_node);
                        }
                    }//end else

                }//end of foreach

                return _selectedPermissions;
            }
            set
            {
                // Only the first top-level node whose text and type both match is updated. If
                // nothing matches, the call does nothing.
                foreach (TreeNodeUM ui in treeViewUM.Nodes)
                {
                    if ((ui.NodeText == value.NodeText) && (ui.NodeType == value.NodeType))
                    {
                        if (ui.NodeType == UM_NODE_TYPE.GROUP)
                        {
                            // For groups, the tree's settingSelectedPermissions flag is raised
                            // around the writes so the tree can tell restore writes apart from
                            // user edits. The flag is lowered again before the break.
                            treeViewUM.settingSelectedPermissions = true;
                            ui.Checked = value.NodeChecked;
                            ui.PropagatePrivilegeToChildren = false;
                            ui.NodePrivilege = value.NodePrivilege;
                            ui.PropagatePrivilegeToChildren = value.PropagatePrivilegeToChildren;
                            treeViewUM.settingSelectedPermissions = false;
                            break;
                        }
                        else
                        {
                            // Recursive checking is switched off so that setting the parent's
                            // Checked does not overwrite the children. SetCheckedNodes then
                            // restores each child from the saved copy before recursion is switched
                            // back on.
                            treeViewUM.CheckItemRecursive = false;
                            ui.Checked = value.NodeChecked;
                            // Propagation is turned off while NodePrivilege is written, then the
                            // saved propagate flag is restored from value. The same order is
                            // repeated in SetCheckedNodes.
                            ui.PropagatePrivilegeToChildren = false;
                            ui.NodePrivilege = value.NodePrivilege;
                            ui.PropagatePrivilegeToChildren = value.PropagatePrivilegeToChildren;
                            this.SetCheckedNodes(ui, value);
                            treeViewUM.CheckItemRecursive = true;
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Unchecks only the top-level nodes. Any effect on children comes from the tree's
        /// CheckItemRecursive setting.
        /// </summary>
        internal void ClearAllCheckedNodes()
        {
            foreach (TreeNodeUM ui in treeViewUM.Nodes)
            {
                ui.Checked = false;
            }
        }
        #endregion Public (Internal) Properties

        #region Private Methods
        /// <summary>
        /// Walks the saved copy and, for each child, finds the first live child with the same
        /// NodeText, copies its state across, and recurses. Saved children with no live match are
        /// skipped.
        /// </summary>
        private void SetCheckedNodes(TreeNodeUM _parent, TreeNodeUM _clone)
        {
            foreach (TreeNodeUM _cloneNode in _clone.Nodes)
            {
                foreach (TreeNodeUM _parentNode in _parent.Nodes)
                {
                    if (_parentNode.NodeText == _cloneNode.NodeText)
                    {
                        _parentNode.Checked = _cloneNode.NodeChecked;
                        _parentNode.PropagatePrivilegeToChildren = false;
                        _parentNode.NodePrivilege = _cloneNode.NodePrivilege;
                        _parentNode.PropagatePrivilegeToChildren = _cloneNode.PropagatePrivilegeToChildren;
                        this.SetCheckedNodes(_parentNode, _cloneNode);
                        break;
                    }
                }

            }//end of foreach
        }

        /// <summary>
        /// Recursively copies into _clone every checked child that is not a permission group, and
        /// every permission group that ends up holding at least one copied descendant. Unchecked
        /// plain nodes and their subtrees are left out.
        /// </summary>
        private void GetCheckedNodes(TreeNodeUM _parent, TreeNodeUM _clone)
        {
            foreach (TreeNodeUM _node in _parent.Nodes)
            {
                // A checked node whose text is "PAC" gets an extra copy here before the general
                // rule below adds its usual copy.
                if (_node.NodeText == "PAC" && _node.Checked == true)
                {
                    TreeNodeUM temp = new TreeNodeUM(_node.NodeText, _node.NodeType, _node.NodePrivilege, _node.NodePrivilegeMask,
                             false, _node.NodeChecked, _node.PropagatePrivilegeToChildren, CurrentUICulture); ;
                    _clone.Nodes.Add(temp);
                }
                if (_node.Checked && _node.NodeType != UM_NODE_TYPE.PERMISSION_GROUP)
                {
                    TreeNodeUM _node2 = new TreeNodeUM(_node.NodeText, _node.NodeType, _node.NodePrivilege, _node.NodePrivilegeMask,
                        false, _node.NodeChecked, _node.PropagatePrivilegeToChildren, CurrentUICulture); 

                    String _parentNodeName = _parent.NodeText;
                    // Under "Channels", the caption becomes NodeText, a space, and the part of
                    // Text from its last colon onward. For example, Text "Cam 1: Lobby" becomes
                    // NodeText + " : Lobby". A Text with no colon leaves index at -1, so the
                    // suffix is empty.
                    if (_parentNodeName == "Channels")
                    {
                        int index;
                        for (index = _node2.Text.Length - 1; index >= 0; index--)
                        {
                            if (_node2.Text[index] == ':') break;
                        }
                        string str = "";
                        // The loop condition tests index rather than inde. When no colon was found
                        // (index -1), it never runs.
                        for (int inde = index; index >= 0 && inde < _node2.Text.Length; ++inde)
                        {
                            str = str + _node2.Text[inde];
                        }
                        _node2.Text = _node.NodeText + " " + str;
                    }
                    _clone.Nodes.Add(_node2);
                    this.GetCheckedNodes(_node, _node2);
                }
                else
                {
                    // Permission groups are copied whatever their checked state, but are kept only
                    // if the recursive call below adds at least one child to them.
                    if (_node.NodeType == UM_NODE_TYPE.PERMISSION_GROUP)
                    {
                        TreeNodeUM _node2 = new TreeNodeUM(_node.NodeText, _node.NodeType, _node.NodePrivilege, _node.NodePrivilegeMask,
                         false, _node.NodeChecked, _node.PropagatePrivilegeToChildren, CurrentUICulture); ;

                        String _parentNodeName = _parent.NodeText;
                        if (_parentNodeName == "Channels")
                        {
                            int index;
                            for (index = _node2.Text.Length - 1; index >= 0; index--)
                            {
                                if (_node2.Text[index] == ':') break;
                            }
                            string str = "";
                            for (int inde = index; index >= 0 && inde < _node2.Text.Length; ++inde)
                            {
                                str = str + _node2.Text[inde];
                            }
                            _node2.Text = _node.NodeText + " " + str;
                        }
                        this.GetCheckedNodes(_node, _node2);
                        if (_node2.Nodes.Count > 0)
                        {
                            _clone.Nodes.Add(_node2);
                        }
                    }//end of if permisiongroup
                }//end else

            }//end of foreach

        }

        /// <summary>
        /// Draws the whole background into an off-screen bitmap of the control's size and copies it
        /// to the screen in one DrawImage call.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs pevent)
        {
            System.Drawing.Graphics g = pevent.Graphics;
            g.PageUnit = GraphicsUnit.Pixel;

            System.Drawing.Bitmap _buffer = new System.Drawing.Bitmap(Width, Height);
            System.Drawing.Graphics _graphics = System.Drawing.Graphics.FromImage(_buffer);

            ControlPaint.DrawBorder3D(_graphics, ClientRectangle, Border3DStyle.RaisedInner, Border3DSide.All);

            Rectangle clientRectangle = ClientRectangle;
            // The fill area is inset 2 pixels on each side so it does not cover the 3D border
            // drawn just before.
            Rectangle rectangle = new Rectangle(clientRectangle.X + 2, ClientRectangle.Y + 2, ClientRectangle.Width - 4, ClientRectangle.Height - 4);

            if (BackgroundImage != null)
            _graphics.DrawImage(BackgroundImage, rectangle);
            else
            {
                SolidBrush _brush = new SolidBrush(BackColor);
                _graphics.FillRectangle(_brush, rectangle);
                _brush.Dispose();
            }


            //draw Administrator Only Text at the center
            if (treeViewUM.Visible == false)
            {
                // When the tree is hidden, the localized strAdminUser text is drawn in 24-point
                // type, centered on the tree's bounds, in the area the tree would cover.
                using (Font drawFont = new Font(Font.FontFamily, 24.0f))
                {
                    SizeF drawFontSize = _graphics.MeasureString(strAdminUser, drawFont);
                    _graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
                    using (SolidBrush drawFontBrush = new SolidBrush(ForeColor))
                    {
                        _graphics.DrawString(strAdminUser, drawFont, drawFontBrush, DrawHelper.CenterRectangle(treeViewUM.Bounds, drawFontSize).Location);
                    }

                }
            }//end if

            // Only after the buffer is copied are the bitmap and its Graphics disposed.
            g.DrawImage(_buffer, 0, 0);
            _buffer.Dispose();
            _graphics.Dispose();
        }

        /// <summary>
        /// The base method is not called, so Paint event subscribers are not raised. The control's
        /// look comes from OnPaintBackground and its child controls.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The container is disposed only on an explicit Dispose call, not from a finalizer.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion Methods

        #region Globalization Support
        /// <summary>
        /// Handles apply new UI Culture event in multilanguage support
        /// </summary>
        public void ApplyCurrentUICulture()
        {
            // Each image button gets four images, for the normal, hover, pressed and disabled
            // states, loaded for the current culture from the shared setup-mode resources.
            buttonCancel.NormalImage = ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceSharedFileName, "cancel1.png", CurrentUICulture);
            buttonCancel.OverImage = ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceSharedFileName, "cancel2.png", CurrentUICulture);
            buttonCancel.PressedImage = ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceSharedFileName, "cancel3.png", CurrentUICulture);
            buttonCancel.DisabledImage = ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceSharedFileName, "cancel4.png", CurrentUICulture);


            buttonOk.NormalImage = ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceSharedFileName, "ok_cancel_size1.png", CurrentUICulture);
            buttonOk.OverImage = ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceSharedFileName, "ok_cancel_size2.png", CurrentUICulture);
            buttonOk.PressedImage = ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceSharedFileName, "ok_cancel_size3.png", CurrentUICulture);
            buttonOk.DisabledImage = ResourceHelper.LoadBitmap(resourceAssembly, graphicResourceSharedFileName, "ok_cancel_size4.png", CurrentUICulture);           

            // The message captions and texts are cached in fields so later dialogs and painting
            // use the culture that was current when this method last ran.
            strUserNameMsgTitle = ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "msgUserNameTitle", CurrentUICulture);
            strUserNameMsg = ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "msgUserName", CurrentUICulture);
            strCurrentUserLbl = ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "labelPermissions", CurrentUICulture);
            labelPassword.Text = ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "labelPassword", CurrentUICulture);
            labelUserName.Text = ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "labelUserName", CurrentUICulture);
            labelConfirmPassword.Text = ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "labelConfirmPassword", CurrentUICulture);
            buttonCancel.Text = ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "buttonCancel", CurrentUICulture);
            strPermissionForUserLabel = ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "labelPermissionUser", CurrentUICulture);
            strOldPswMsg = ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "msgOldPassword", CurrentUICulture);
            strPswLengthMsg = ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "msgUserName", CurrentUICulture);
            strOldPswMsgTitle = ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "msgOldPasswordTitle", CurrentUICulture);
            strPswConfirmMsg = ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "msgPassword", CurrentUICulture);
            strPswConfirmMsgTitle = ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "msgPasswordTitle", CurrentUICulture);
            strAdminUser = ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strAdminUser", CurrentUICulture);
            strSelectChannelsForBackup = ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "msgSelectChannelForBackup", CurrentUICulture);
            strSelectChannelsForBackupTitle = ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "msgSelectChannelForBackupTitle", CurrentUICulture);
            // Text is the control's own caption.
            Text = ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "labelDialog", CurrentUICulture);

        }

        /// <summary>
        /// All images and strings are read from this one assembly, under the two base names below.
        /// </summary>
        readonly Assembly resourceAssembly = global::Resources.ResourcesInterface.Assembly;

        readonly string graphicResourceSharedFileName = "Resources.Resources.Main_Panel.Setup_Mode.SetupMode";
        readonly string stringResourceFileName = "Resources.Resources.Main_Panel.Setup_Mode.User_Management_Setup.UserManagementSetup";

        

        /// <summary>
        /// Localized strings, filled by ApplyCurrentUICulture and read by the message boxes in
        /// buttonOk_Click, the check handlers and OnPaintBackground.
        /// </summary>
        string strPermissionForUserLabel = String.Empty;
        string strAdminUser = String.Empty; 
        string strOldPswMsg = String.Empty;
        string strOldPswMsgTitle = String.Empty;
        string strPswConfirmMsg = String.Empty;
        string strPswConfirmMsgTitle = String.Empty;
        string strPswLengthMsg = String.Empty;
        string strUserNameMsg = String.Empty;
        string strUserNameMsgTitle = String.Empty;
        string strSelectChannelsForBackup = String.Empty;
        string strSelectChannelsForBackupTitle = String.Empty;
        string strCurrentUserLbl = String.Empty;

        #endregion Globalization Support

        #region Init functions
        /// <summary>
        /// Wraps the three-argument Init and then adjusts the result by server type and by user
        /// name. SetServerTypeInfo has to run first for isLiteVersion to take effect.
        /// </summary>
        internal void Init(TreeViewUM _treeViewPermissionList, string _name, string _password, bool _isDefaultUser)
        {
            Init(_treeViewPermissionList, _name, _password);
            if (isLiteVersion)
            {
                // Removes the second child of the first top-level node. This throws if that node
                // has fewer than two children.
                treeViewUM.Nodes[0].Nodes.RemoveAt(1);
            }

            // For this reserved name the permission tree is hidden, which makes OnPaintBackground
            // draw the admin text in its place.
            if (_name == "pelbetro")
            {
                treeViewUM.Visible = false;
                // The name and password boxes can then be edited only for the default user.
                if (_isDefaultUser)
                {
                    panelUserNamePassword.Enabled = true;
                }
                else
                {
                    panelUserNamePassword.Enabled = false;
                }
            }
            else
            {
                if (_name == "LOGOUT")
                {
                    // The LOGOUT user keeps only the first top-level node, and within it only its
                    // first child. Both loops count down to index 1 so that index 0 survives. For
                    // example, three top-level nodes means indexes 2 and 1 are removed.
                    for (int index = treeViewUM.Nodes.Count - 1; index > 0; --index)
                    {
                        treeViewUM.Nodes.RemoveAt(index);
                    }
                    for (int index2 = treeViewUM.Nodes[0].Nodes.Count - 1; index2 > 0; --index2)
                    {
                        treeViewUM.Nodes[0].Nodes.RemoveAt(index2);
                    }
                    
                    
                }
                    treeViewUM.Visible = true;
            }
        }

        /// <summary>
        /// Stores the source list, fills the boxes, and rebuilds the tree from scratch as
        /// unchecked, privilege-changeable, propagating copies.
        /// </summary>
        internal void Init(TreeViewUM _treeViewPermissionList, string _name, string _password)
        {
            this.treeViewPermissionList = _treeViewPermissionList;
            textBoxUserName.Text = _name;
            this.oldPassword = _password;
            // When a new user is being created, the boxes cleared by CreateNewUser stay empty.
            if (!createNewUser)
            {
                textBoxPassword.Text = _password;
                textBoxConfirmPassword.Text = _password;
            }
            // Clearing first means that calling Init again replaces the tree instead of adding to
            // it.
            treeViewUM.Nodes.Clear();
            TreeNodeUM treeNode2;
            foreach (TreeNodeUM _node in treeViewPermissionList.Nodes)
            {
                treeNode2 = new TreeNodeUM(_node.NodeText, _node.NodeType, _node.NodePrivilege, _node.NodePrivilegeMask, true,
                    false, true, cultureInfo);
                // textBoxUserName is already set at this point, and GetNodes reads it to apply the
                // LOGOUT rule.
                GetNodes(_node, treeNode2, true, true);
                treeViewUM.Nodes.Add(treeNode2);
            }

            // For LOGOUT the tree stays visible but the name and password panel is disabled. The
            // four-argument overload then changes the panel state for the reserved name.
            if (_name == "pelbetro")
            {
                treeViewUM.Visible = false;
            }
            else
            {
                treeViewUM.Visible = true;
                if(_name == "LOGOUT")
                {
                    panelUserNamePassword.Enabled = false;
                }
                else
                {
                    panelUserNamePassword.Enabled = true;
                }

            }

        }

        /// <summary>
        /// Copies the children of _parent into _clone, depth first, using the flags passed in. Each
        /// copy is filled with its own children before it is added.
        /// </summary>
        private void GetNodes(TreeNodeUM _parent, TreeNodeUM _clone, bool _privilegeChangeable, bool _propagateChanges)
        {
            foreach (TreeNodeUM _node in _parent.Nodes)
            {
                // On lite servers, nodes with any of these exact setup names are skipped, together
                // with their subtrees.
                if (isLiteVersion && (_node.NodeText.CompareTo("Emap setup") == 0 || _node.NodeText.CompareTo("Intelligent guard setup") == 0
                   || _node.NodeText.CompareTo("IntelliZone setup") == 0 || _node.NodeText.CompareTo("IP camera setup") == 0
                   || _node.NodeText.CompareTo("Virtual Ruler setup") == 0 || _node.NodeText.CompareTo("MineNia setup") == 0
                   || _node.NodeText.CompareTo("VisionCount setup") == 0))
                {
                    continue;
                }
                // Nodes with the HIDE privilege are left out, and so is everything beneath them.
                if (_node.NodePrivilege != PERMISSION_PRIVILEGE.HIDE)
                {
                    // Every copy starts unchecked, so any checked state comes later from the
                    // SelectedPermissions setter.
                    TreeNodeUM _node2 = new TreeNodeUM(_node.NodeText, _node.NodeType, _node.NodePrivilege, _node.NodePrivilegeMask,
                        _privilegeChangeable, false, _propagateChanges, cultureInfo);

                    String _parentNodeName = _parent.NodeText;
                    if (_parentNodeName == "Channels")
                    {
                        int index;
                        for (index = _node2.Text.Length - 1; index >= 0; index--)
                        {
                            if (_node2.Text[index] == ':') break;
                        }
                        string str = "";
                        for (int inde = index; index >= 0 && inde < _node2.Text.Length; ++inde)
                        {
                            str = str + _node2.Text[inde];
                        }
                        _node2.Text = _node.NodeText + " " + str;
                    }

                    // For the LOGOUT user a PTZ privilege is lowered to VIEW. This depends on the
                    // name box being filled before GetNodes runs.
                    if (_node2.NodePrivilege == PERMISSION_PRIVILEGE.PTZ && this.textBoxUserName.Text == "LOGOUT")
                        _node2.NodePrivilege = PERMISSION_PRIVILEGE.VIEW;

                    GetNodes(_node, _node2, _privilegeChangeable, _propagateChanges);
                    _clone.Nodes.Add(_node2);
                    // Here the new node has already been added, so Parent is _clone. The node
                    // takes its parent's checked state, is locked against privilege changes, and
                    // is kept for treeViewUM_AfterCheck.
                    if (_node.NodeText == "Site information")
                    {
                        // BeforeCheck is detached for this one assignment, because that handler
                        // cancels any check change on this node.
                        treeViewUM.BeforeCheck -= new TreeViewCancelEventHandler(treeViewUM_BeforeCheck);
                        _node2.Checked = ((TreeNodeUM)(_node2.Parent)).Checked;
                        treeViewUM.BeforeCheck += new TreeViewCancelEventHandler(treeViewUM_BeforeCheck);
                        _node2.NodePrivilegeChangeable = false;
                        siteInfoNode = _node2;
                    }
                }
            }
        }

        /// <summary>
        /// Returns the index the new top-level node gets in the tree.
        /// </summary>
        internal int AddPermission(TreeNodeUM _ptn)
        {
            return treeViewUM.Nodes.Add(_ptn);
        }

        internal void ClearAllPermissions()
        {
            treeViewUM.Nodes.Clear();
        }

        /// <summary>
        /// Compares the given name against top-level node texts only, ignoring case under the
        /// invariant culture.
        /// </summary>
        internal bool Contains(string _userName)
        {
            foreach (TreeNodeUM _ptn in treeViewUM.Nodes)
            {
                if (string.Compare(_ptn.NodeText, _userName, true, CultureInfo.InvariantCulture) == 0)
                    return true;
            }
            return false;
        }
        #endregion

        /// <summary>
        /// Stores the server flags that Init and GetNodes read. Call this before Init for lite
        /// filtering to apply.
        /// </summary>
        public void SetServerTypeInfo(bool bRealDataCapture, bool bLiteVersion, bool bULVersion)
        {
            isLiteVersion = bLiteVersion;
            isULVersion = bULVersion;
            isRealDataCaptureVersion = bRealDataCapture;
        }

        #region Event Handlers

        /// <summary>
        /// Runs the checks in order and stops at the first failure, after showing a message,
        /// clearing the offending input and moving focus there.
        /// </summary>
        internal void buttonOk_Click(object sender, System.EventArgs e)
        {
            //ignore any open combobox 
            treeViewUM.HideComboBox();

            //verify length (user name)
            if (textBoxUserName.Text.Length < 3)
            {
                // Names shorter than 3 characters are rejected, for example "ab".
                MessageBox.Show(this, strUserNameMsg, strUserNameMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                textBoxUserName.Text = string.Empty;
                textBoxUserName.Focus();
                return;
            }

            //verify length (password)
            if (textBoxUserName.Text != "LOGOUT")
            {
                // The LOGOUT user skips the password length rule, so it can pass with both
                // password boxes empty.
                if (textBoxPassword.Text.Length < 3)
                {
                    MessageBox.Show(this, strUserNameMsg, strUserNameMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    textBoxPassword.Text =
                        textBoxConfirmPassword.Text = string.Empty;
                    textBoxPassword.Focus();
                    return;
                }
            }

            //Verify password
            if (String.Compare(textBoxPassword.Text, textBoxConfirmPassword.Text, false, CultureInfo.InvariantCulture) != 0)
            {
                // The two boxes must match exactly, case included. On a mismatch both are cleared
                // so the user types the password twice again.
                MessageBox.Show(this, strPswConfirmMsg, strPswConfirmMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                textBoxPassword.Text =
                    textBoxConfirmPassword.Text = string.Empty;
                textBoxPassword.Focus();
                return;
            }

            // newPassword is set before either event is raised so the handlers can read it through
            // NewPassword.
            newPassword = textBoxPassword.Text;
            if (createNewUser)
            {
                if (CreateUser != null)
                    CreateUser(buttonOk, EventArgs.Empty);
            }
            else
            {
                if (UpdateUserInfo != null)
                    UpdateUserInfo(buttonOk, EventArgs.Empty);
            }
        }

        #endregion Event handlers

        #region Designer generated code
        private GraphicControls.Controls.Buttons.Button buttonOk;
        private GraphicControls.Controls.Buttons.Button buttonCancel;
        private System.Windows.Forms.Label labelConfirmPassword;
        private System.Windows.Forms.Label labelPassword;
        private GraphicControls.Controls.TextBoxes.TextBoxAlphanumeric  textBoxConfirmPassword;
        private GraphicControls.Controls.TextBoxes.TextBoxAlphanumeric textBoxPassword;
        private GraphicControls.Controls.TextBoxes.TextBoxAlphanumeric textBoxUserName;

        /// <summary>
        /// Built in the constructor rather than in InitializeComponent, and added to Controls after
        /// the designer's controls.
        /// </summary>
        internal TreeViewUMUser treeViewUM;
        /// <summary>
        /// The "Site information" node found by GetNodes. AfterCheck uses it to mirror the "All
        /// Setups" check state.
        /// </summary>
        private TreeNodeUM siteInfoNode;
        private TreeViewUM treeViewGroupList;
        private TreeViewUM treeViewPermissionList;
        private string oldPassword;
        private string newPassword;
        /// <summary>
        /// Read by Init and buttonOk_Click, and written through the CreateNewUser property.
        /// </summary>
        private bool createNewUser = false;
        private Label labelUserName;
        private Panel panelUserNamePassword;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Required method for Designer support.
        /// </summary>

        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(UserForm));
            this.buttonOk = new GraphicControls.Controls.Buttons.Button();
            this.buttonCancel = new GraphicControls.Controls.Buttons.Button();
            this.textBoxConfirmPassword = new GraphicControls.Controls.TextBoxes.TextBoxAlphanumeric();
            this.labelConfirmPassword = new System.Windows.Forms.Label();
            this.textBoxPassword = new GraphicControls.Controls.TextBoxes.TextBoxAlphanumeric();
            this.labelPassword = new System.Windows.Forms.Label();
            this.textBoxUserName = new GraphicControls.Controls.TextBoxes.TextBoxAlphanumeric();
            this.labelUserName = new System.Windows.Forms.Label();
            this.panelUserNamePassword = new System.Windows.Forms.Panel();
            this.panelUserNamePassword.SuspendLayout();
            this.SuspendLayout();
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
            this.buttonOk.Location = new System.Drawing.Point(72, 400);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.NormalImage = ((System.Drawing.Image)(resources.GetObject("buttonOk.NormalImage")));
            this.buttonOk.Size = new System.Drawing.Size(78, 24);
            this.buttonOk.SizeOfFont = 15;
            this.buttonOk.TabIndex = 3;
            this.buttonOk.TabStop = false;
            this.buttonOk.TextAlignment = System.Drawing.StringAlignment.Center;
            this.buttonOk.TransparencyEnabled = false;
            this.buttonOk.TransparentPoint = new System.Drawing.Point(1, 1);
            this.buttonOk.UseAlphaChannel = false;
            this.buttonOk.Visible = false;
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
            this.buttonCancel.Location = new System.Drawing.Point(184, 400);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.NormalImage = ((System.Drawing.Image)(resources.GetObject("buttonCancel.NormalImage")));
            this.buttonCancel.Size = new System.Drawing.Size(78, 24);
            this.buttonCancel.SizeOfFont = 15;
            this.buttonCancel.TabIndex = 10;
            this.buttonCancel.TabStop = false;
            this.buttonCancel.TextAlignment = System.Drawing.StringAlignment.Center;
            this.buttonCancel.TransparencyEnabled = false;
            this.buttonCancel.TransparentPoint = new System.Drawing.Point(1, 1);
            this.buttonCancel.UseAlphaChannel = false;
            this.buttonCancel.Visible = false;
            // 
            // textBoxConfirmPassword
            // 
            this.textBoxConfirmPassword.AutoSize = false;
            this.textBoxConfirmPassword.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBoxConfirmPassword.Flags = 0;
            this.textBoxConfirmPassword.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.textBoxConfirmPassword.InvalidChars = new char[] {
        '%',
        '\'',
        '*',
        '"',
        '+',
        '?',
        '>',
        '<',
        ':',
        '\\',
        '`',
        '|',
        '/',
        '\0'};
            this.textBoxConfirmPassword.Location = new System.Drawing.Point(152, 60);
            this.textBoxConfirmPassword.MaxLength = 60;
            this.textBoxConfirmPassword.Name = "textBoxConfirmPassword";
            this.textBoxConfirmPassword.PasswordChar = '|';
            this.textBoxConfirmPassword.Size = new System.Drawing.Size(256, 20);
            this.textBoxConfirmPassword.TabIndex = 2;
            // 
            // labelConfirmPassword
            // 
            this.labelConfirmPassword.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Regular | System.Drawing.FontStyle.Bold))), System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.labelConfirmPassword.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.labelConfirmPassword.Location = new System.Drawing.Point(8, 52);
            this.labelConfirmPassword.Name = "labelConfirmPassword";
            this.labelConfirmPassword.Size = new System.Drawing.Size(136, 32);
            this.labelConfirmPassword.TabIndex = 6;
            this.labelConfirmPassword.Text = "Confirm Password";
            this.labelConfirmPassword.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // textBoxPassword
            // 
            this.textBoxPassword.AutoSize = false;
            this.textBoxPassword.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBoxPassword.Flags = 0;
            this.textBoxPassword.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.textBoxPassword.InvalidChars = new char[] {
        '%',
        '\'',
        '*',
        '"',
        '+',
        '?',
        '>',
        '<',
        ':',
        '\\',
        '`',
        '|',
        '/',
        '\0'};
            this.textBoxPassword.Location = new System.Drawing.Point(152, 36);
            this.textBoxPassword.MaxLength = 60;
            this.textBoxPassword.Name = "textBoxPassword";
            this.textBoxPassword.PasswordChar = '|';
            this.textBoxPassword.Size = new System.Drawing.Size(256, 20);
            this.textBoxPassword.TabIndex = 1;
            // 
            // labelPassword
            // 
            this.labelPassword.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Regular | System.Drawing.FontStyle.Bold))), System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.labelPassword.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.labelPassword.Location = new System.Drawing.Point(8, 28);
            this.labelPassword.Name = "labelPassword";
            this.labelPassword.Size = new System.Drawing.Size(136, 32);
            this.labelPassword.TabIndex = 4;
            this.labelPassword.Text = "Password:";
            this.labelPassword.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // textBoxUserName
            // 
            this.textBoxUserName.AutoSize = false;
            this.textBoxUserName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBoxUserName.Flags = 0;
            this.textBoxUserName.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.textBoxUserName.InvalidChars = new char[] {
        '%',
        '\'',
        '*',
        '"',
        '+',
        '?',
        '>',
        '<',
        ':',
        '\\',
        '`',
        '|',
        '/',
        '\0'};
            this.textBoxUserName.Location = new System.Drawing.Point(152, 12);
            this.textBoxUserName.MaxLength = 60;
            this.textBoxUserName.Name = "textBoxUserName";
            this.textBoxUserName.Size = new System.Drawing.Size(256, 20);
            this.textBoxUserName.TabIndex = 0;
            this.textBoxUserName.Text = "adsfas";
            // 
            // labelUserName
            // 
            this.labelUserName.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Regular | System.Drawing.FontStyle.Bold))), System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.labelUserName.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.labelUserName.Location = new System.Drawing.Point(8, 4);
            this.labelUserName.Name = "labelUserName";
            this.labelUserName.Size = new System.Drawing.Size(136, 32);
            this.labelUserName.TabIndex = 2;
            this.labelUserName.Text = "UserName:";
            this.labelUserName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // panelUserNamePassword
            // 
            this.panelUserNamePassword.Controls.Add(this.labelConfirmPassword);
            this.panelUserNamePassword.Controls.Add(this.textBoxPassword);
            this.panelUserNamePassword.Controls.Add(this.labelPassword);
            this.panelUserNamePassword.Controls.Add(this.textBoxUserName);
            this.panelUserNamePassword.Controls.Add(this.labelUserName);
            this.panelUserNamePassword.Controls.Add(this.textBoxConfirmPassword);
            this.panelUserNamePassword.Location = new System.Drawing.Point(3, 0);
            this.panelUserNamePassword.Name = "panelUserNamePassword";
            this.panelUserNamePassword.Size = new System.Drawing.Size(410, 88);
            this.panelUserNamePassword.TabIndex = 11;
            // 
            // UserForm
            // 
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.panelUserNamePassword);
            this.Name = "UserForm";
            this.Size = new System.Drawing.Size(416, 480);
            this.VisibleChanged += new System.EventHandler(this.UserForm_VisibleChanged);
            this.BackColorChanged += new System.EventHandler(this.UserForm_BackColorChanged);
            this.panelUserNamePassword.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        /// <summary>
        /// Closes any open combo box in the tree whenever the control is shown or hidden.
        /// </summary>
        private void UserForm_VisibleChanged(object sender, EventArgs e)
        {
            treeViewUM.HideComboBox();
        }
        /// <summary>
        /// Keeps the panel's color the same as the background painted in OnPaintBackground.
        /// </summary>
        private void UserForm_BackColorChanged(object sender, EventArgs e)
        {
            panelUserNamePassword.BackColor = BackColor;
        }

        /// <summary>
        /// Vetoes some check changes before they happen. A cancelled change leaves the node's state
        /// as it was.
        /// </summary>
        private void treeViewUM_BeforeCheck(object sender, TreeViewCancelEventArgs e)
        {
            TreeNodeUM _node = (TreeNodeUM)e.Node;
            try
            {
                if (_node != null)
                {
                    if (_node.NodeText == "Site information")
                    {
                        // Every change to this node is cancelled. Code that must set it detaches
                        // this handler first.
                        e.Cancel = true;
                    }
                    else if (_node.NodeText == "Dump data" && !_node.Checked && e.Action != TreeViewAction.Unknown)
                    {
                        // Checking "Dump data" by user action needs the next sibling to be
                        // checked, and not in a state where it has checked children but no enabled
                        // ones. Programmatic changes (Action Unknown) and unchecking are not
                        // tested.
                        if (!_node.NextNode.Checked || (((TreeNodeUM)(_node.NextNode)).CheckedChildrenCount > 0 && ((TreeNodeUM)(_node.NextNode)).EnabledChildrenCount == 0))
                        {
                            MessageBox.Show(this, strSelectChannelsForBackup, strSelectChannelsForBackupTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                            e.Cancel = true;
                        }
                    }

                }
            }
            catch (Exception exp)
            {
                // Any exception is only written to trace, and e.Cancel keeps whatever value it
                // had, so the change goes ahead unless it was already cancelled.
                Trace.WriteLine("UserManagement" + exp.Message);
            }
        }

        /// <summary>
        /// Corrects dependent nodes after a check change has been applied.
        /// </summary>
        private void treeViewUM_AfterCheck(object sender, TreeViewEventArgs e)
        {
            TreeNodeUM _node = (TreeNodeUM)e.Node;
            try
            {
                if (_node != null)
                {

                    //On changing all setup, changes reflected in site info
                    if (_node.NodeText == "All Setups")
                    {
                        // The handler is detached because BeforeCheck would cancel the change to
                        // "Site information".
                        treeViewUM.BeforeCheck -= new TreeViewCancelEventHandler(treeViewUM_BeforeCheck);
                        siteInfoNode.Checked = _node.Checked;
                        treeViewUM.BeforeCheck += new TreeViewCancelEventHandler(treeViewUM_BeforeCheck);
                    }
                    else
                        if (_node.NodeText == "Channels")
                        {
                            if (_node.PrevNode != null)
                            {
                                // When "Channels" becomes unchecked, or has checked children but
                                // no enabled ones, while the node before it is checked, the user
                                // is told and that previous node is unchecked. This is the same
                                // rule BeforeCheck applies when "Dump data" is checked.
                                if (!_node.Checked || (_node.CheckedChildrenCount > 0 && _node.EnabledChildrenCount == 0))
                                {
                                    if (_node.PrevNode.Checked)
                                    {
                                        MessageBox.Show(this, strSelectChannelsForBackup, strSelectChannelsForBackupTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                                        // This programmatic uncheck does not trigger the "Dump
                                        // data" test in BeforeCheck, because that test covers only
                                        // checking by user action.
                                        _node.PrevNode.Checked = false;
                                    }
                                }
                            }
                        }

                }
            }
            catch (Exception exp)
            {
                Trace.WriteLine("UserManagement" + exp.Message);
            }
        }

        #endregion

    }
}
