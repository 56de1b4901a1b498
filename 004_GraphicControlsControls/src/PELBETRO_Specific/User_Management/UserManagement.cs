#region using

using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

using CSEnvironment;
using CPPWrapper;
using GraphicControls.Controls.PELBETRO_Specific.Parent;
using GraphicControls.Controls.PELBETRO_Specific.Setup_Page_Interface;
using GraphicControls.Controls.PELBETRO_Specific.Globalization_Interface;
using GraphicControls.Controls.PELBETRO_Specific.Video_Display;
using GraphicControls.Utils;

#endregion using

namespace GraphicControls.Controls.PELBETRO_Specific.User_Management
{
	/// <summary>
	/// Setup page. The recorder's settings (the CPPWrapper settings object) are shown with
	/// LoadSettings; the main window reads the controls back for Save.
	/// </summary>
	public class UserManagement : SetupPage
	{
		#region Events

		/// <summary>
		/// Raised when users or groups were removed, so the main window reloads the lists.
		/// </summary>
		public event EventHandler TreeViewUserListChanged;

		#endregion

		#region Controls

		private TreeViewUM treeViewUsers;
		private TreeViewUM treeViewGroups;
		private System.Windows.Forms.Button buttonRemove;
		private System.Windows.Forms.Button buttonAdd;
		private System.Windows.Forms.Button buttonEdit;
		private System.Windows.Forms.CheckBox checkBoxAutoLogout;
		private System.Windows.Forms.NumericUpDown numericAutoLogout;

		/// <summary>
		/// The recorder's permission tree: the names of the permissions offered to users.
		/// </summary>
		private TreeNodeUM permissions = new TreeNodeUM();

		#endregion

		#region Fields

		private string activeUser = string.Empty;
		private bool isRemote = false;
		private int numberOfChannels = 64;
		private ArrayList oldNames = new ArrayList();

		/// <summary>
		/// The recorder's software version, as it reported it.
		/// </summary>
		public int nVersion;

		/// <summary>
		/// Name of the node that lists the channels under a permission category.
		/// </summary>
		private const string CHANNELS_NODE = "Channels";
		private const string DUMP_NODE = "Dump data";

		#endregion

		#region Start/End

		public UserManagement()
		{
			InitializeComponent();
			this.lastSettings = new SetupPageLastSettings(this);
			this.lastSettings.HookParentControlsChangedEvent();
		}

		private void InitializeComponent()
		{
			this.SuspendLayout();
			this.treeViewUsers = new TreeViewUM();
			this.treeViewUsers.Name = "treeViewUsers";
			this.treeViewUsers.Location = new Point(8, 8);
			this.treeViewUsers.Size = new Size(300, 480);
			this.treeViewUsers.AfterSelect += new TreeViewEventHandler(treeView_AfterSelect);

			this.treeViewGroups = new TreeViewUM();
			this.treeViewGroups.Name = "treeViewGroups";
			this.treeViewGroups.Location = new Point(316, 8);
			this.treeViewGroups.Size = new Size(300, 480);
			this.treeViewGroups.AfterSelect += new TreeViewEventHandler(treeView_AfterSelect);

			this.buttonRemove = new System.Windows.Forms.Button();
			this.buttonRemove.Name = "buttonRemove";
			this.buttonRemove.Location = new Point(624, 8);
			this.buttonRemove.Size = new Size(120, 24);
			this.buttonRemove.Enabled = false;
			this.buttonRemove.Click += new EventHandler(buttonRemove_Click);

			this.buttonAdd = new System.Windows.Forms.Button();
			this.buttonAdd.Name = "buttonAdd";
			this.buttonAdd.Location = new Point(624, 40);
			this.buttonAdd.Size = new Size(120, 24);
			this.buttonAdd.Click += new EventHandler(buttonAdd_Click);

			this.buttonEdit = new System.Windows.Forms.Button();
			this.buttonEdit.Name = "buttonEdit";
			this.buttonEdit.Location = new Point(624, 72);
			this.buttonEdit.Size = new Size(120, 24);
			this.buttonEdit.Enabled = false;
			this.buttonEdit.Click += new EventHandler(buttonEdit_Click);

			this.checkBoxAutoLogout = new System.Windows.Forms.CheckBox();
			this.checkBoxAutoLogout.Name = "checkBoxAutoLogout";
			this.checkBoxAutoLogout.Location = new Point(8, 496);
			this.checkBoxAutoLogout.Size = new Size(200, 20);

			this.numericAutoLogout = new System.Windows.Forms.NumericUpDown();
			this.numericAutoLogout.Name = "numericAutoLogout";
			this.numericAutoLogout.Location = new Point(216, 496);
			this.numericAutoLogout.Size = new Size(80, 20);
			this.numericAutoLogout.Maximum = 1440;

			this.Controls.Add(this.treeViewUsers);
			this.Controls.Add(this.treeViewGroups);
			this.Controls.Add(this.buttonRemove);
			this.Controls.Add(this.buttonAdd);
			this.Controls.Add(this.buttonEdit);
			this.Controls.Add(this.checkBoxAutoLogout);
			this.Controls.Add(this.numericAutoLogout);
			this.Name = "userManagement";
			this.Size = new Size(824, 560);
			this.ResumeLayout(false);
		}

		#endregion

		#region Active user

		/// <summary>
		/// The user whose privileges LiveModeChannels, SearchModeChannels, SearchModeDump and
		/// SetupModePages report.
		/// </summary>
		public string ActiveUser
		{
			get { return this.activeUser; }
			set { this.activeUser = (value == null) ? string.Empty : value; }
		}

		public bool IsRemote
		{
			get { return this.isRemote; }
			set
			{
				this.isRemote = value;
				RequestUpdateEditerButtonState();
			}
		}

		/// <summary>
		/// The active user's privilege per channel in live mode, indexed by channel; null when
		/// the user is not known.
		/// </summary>
		public PERMISSION_PRIVILEGE[] LiveModeChannels
		{
			get { return GetChannelPrivileges(PERMISSION_CATEGORY.LIVE); }
		}

		/// <summary>
		/// The active user's privilege per channel in search mode; null when the user is not known.
		/// </summary>
		public PERMISSION_PRIVILEGE[] SearchModeChannels
		{
			get { return GetChannelPrivileges(PERMISSION_CATEGORY.SEARCH); }
		}

		/// <summary>
		/// The active user's privilege per setup page, in the order of the setup category's
		/// entries; null when the user is not known.
		/// </summary>
		public PERMISSION_PRIVILEGE[] SetupModePages
		{
			get
			{
				TreeNodeUM category = GetCategory(PERMISSION_CATEGORY.SETUP);
				if (category == null)
					return null;
				PERMISSION_PRIVILEGE[] pages = new PERMISSION_PRIVILEGE[category.Nodes.Count];
				for (int i = 0; i < pages.Length; i++)
					pages[i] = PrivilegeOf((TreeNodeUM)category.Nodes[i]);
				return pages;
			}
		}

		/// <summary>
		/// The active user's privilege to back up (dump) data in search mode.
		/// </summary>
		public PERMISSION_PRIVILEGE SearchModeDump
		{
			get
			{
				TreeNodeUM category = GetCategory(PERMISSION_CATEGORY.SEARCH);
				if (category == null)
					return PERMISSION_PRIVILEGE.DISABLE;
				TreeNodeUM dump = FindChild(category, DUMP_NODE);
				return (dump == null) ? PERMISSION_PRIVILEGE.DISABLE : PrivilegeOf(dump);
			}
		}

		/// <summary>
		/// A node grants its privilege only while it is checked.
		/// </summary>
		private static PERMISSION_PRIVILEGE PrivilegeOf(TreeNodeUM _node)
		{
			return _node.Checked ? _node.NodePrivilege : PERMISSION_PRIVILEGE.DISABLE;
		}

		private TreeNodeUM FindUser(string _name)
		{
			foreach (TreeNodeUM user in this.treeViewUsers.Nodes)
			{
				if (user.NodeText == _name)
					return user;
			}
			return null;
		}

		private static TreeNodeUM FindChild(TreeNodeUM _parent, string _name)
		{
			foreach (TreeNodeUM child in _parent.Nodes)
			{
				if (child.NodeText == _name)
					return child;
			}
			return null;
		}

		/// <summary>
		/// The active user's node of a permission category (the user's children are in
		/// PERMISSION_CATEGORY order).
		/// </summary>
		private TreeNodeUM GetCategory(PERMISSION_CATEGORY _category)
		{
			TreeNodeUM user = FindUser(this.activeUser);
			if (user == null)
				return null;
			int index = 0;
			foreach (TreeNodeUM child in user.Nodes)
			{
				if (child.NodeType == CS_UM_NODE_TYPE.GROUP)
					continue;
				if (index == (int)_category)
					return child;
				index++;
			}
			return null;
		}

		private PERMISSION_PRIVILEGE[] GetChannelPrivileges(PERMISSION_CATEGORY _category)
		{
			TreeNodeUM category = GetCategory(_category);
			if (category == null)
				return null;
			TreeNodeUM channels = FindChild(category, CHANNELS_NODE);
			if (channels == null)
				channels = category;
			PERMISSION_PRIVILEGE[] privileges = new PERMISSION_PRIVILEGE[Math.Max(this.numberOfChannels, channels.Nodes.Count)];
			for (int i = 0; i < privileges.Length; i++)
				privileges[i] = PERMISSION_PRIVILEGE.UNDEFINED;
			bool granted = PrivilegeOf(channels) != PERMISSION_PRIVILEGE.DISABLE;
			for (int i = 0; i < channels.Nodes.Count; i++)
				privileges[i] = granted ? PrivilegeOf((TreeNodeUM)channels.Nodes[i]) : PERMISSION_PRIVILEGE.DISABLE;
			return privileges;
		}

		#endregion

		#region Channel names

		/// <summary>
		/// The channel names the trees were last synchronised with.
		/// </summary>
		public ArrayList OldNames
		{
			get { return this.oldNames; }
			set { this.oldNames = value; }
		}

		public void SetSupportedChannels(int _numberOfChannels)
		{
			this.numberOfChannels = _numberOfChannels;
		}

		/// <summary>
		/// Renames the channel entries of every user and group to the hardware page's names.
		/// </summary>
		public void SetChannelNames(ArrayList _names)
		{
			foreach (TreeNodeUM node in this.treeViewUsers.Nodes)
				RenameChannels(node, _names);
			foreach (TreeNodeUM node in this.treeViewGroups.Nodes)
				RenameChannels(node, _names);
		}

		/// <summary>
		/// Renames the channel entries of the permission tree to the hardware page's names.
		/// </summary>
		public void SetPermissionName(ArrayList _names)
		{
			RenameChannels(this.permissions, _names);
		}

		private static void RenameChannels(TreeNodeUM _node, ArrayList _names)
		{
			foreach (TreeNodeUM child in _node.Nodes)
			{
				if (child.NodeText == CHANNELS_NODE)
				{
					for (int i = 0; i < child.Nodes.Count && i < _names.Count; i++)
						((TreeNodeUM)child.Nodes[i]).NodeText = (string)_names[i] + SignalOf(((TreeNodeUM)child.Nodes[i]).NodeText);
				}
				else
				{
					RenameChannels(child, _names);
				}
			}
		}

		/// <summary>
		/// The video signal the recorder puts after a channel's name (":NTSC" of "Camera 1:NTSC"),
		/// which the users page shows beside the name; "" when there is none.
		/// </summary>
		private static string SignalOf(string _text)
		{
			int colon = _text.LastIndexOf(':');
			return colon < 0 ? string.Empty : _text.Substring(colon);
		}

		/// <summary>
		/// True when some user or group still shows a channel name other than the hardware
		/// page's (OldNames).
		/// </summary>
		public bool NeedToSyncChannelNameWithHWSetup()
		{
			foreach (TreeNodeUM node in this.treeViewUsers.Nodes)
			{
				if (ChannelNamesDiffer(node))
					return true;
			}
			foreach (TreeNodeUM node in this.treeViewGroups.Nodes)
			{
				if (ChannelNamesDiffer(node))
					return true;
			}
			return false;
		}

		private bool ChannelNamesDiffer(TreeNodeUM _node)
		{
			foreach (TreeNodeUM child in _node.Nodes)
			{
				if (child.NodeText == CHANNELS_NODE)
				{
					for (int i = 0; i < child.Nodes.Count && i < this.oldNames.Count; i++)
					{
						if (((TreeNodeUM)child.Nodes[i]).NodeText != (string)this.oldNames[i] + SignalOf(((TreeNodeUM)child.Nodes[i]).NodeText))
							return true;
					}
				}
				else if (ChannelNamesDiffer(child))
				{
					return true;
				}
			}
			return false;
		}

		#endregion

		#region Users and groups

		/// <summary>
		/// A root holding a copy of every user, nodes with undefined privileges included, ready
		/// to be sent to the recorder.
		/// </summary>
		public TreeNodeUM GetUserNodesWithUndefined()
		{
			return CopyNodes(this.treeViewUsers);
		}

		/// <summary>
		/// A root holding a copy of every group, nodes with undefined privileges included.
		/// </summary>
		public TreeNodeUM GetGroupNodesWithUndefined()
		{
			return CopyNodes(this.treeViewGroups);
		}

		private static TreeNodeUM CopyNodes(TreeViewUM _treeView)
		{
			TreeNodeUM root = new TreeNodeUM();
			foreach (TreeNodeUM node in _treeView.Nodes)
				root.Nodes.Add(node.CloneNode());
			return root;
		}

		/// <summary>
		/// Editing and removing need a user or group selected (editing: a user), and removing is
		/// not offered for a remote recorder.
		/// </summary>
		public void RequestUpdateEditerButtonState()
		{
			TreeNode selected = this.treeViewUsers.Focused ? this.treeViewUsers.SelectedNode : this.treeViewGroups.SelectedNode;
			if (selected == null)
				selected = (this.treeViewUsers.SelectedNode != null) ? this.treeViewUsers.SelectedNode : this.treeViewGroups.SelectedNode;
			TreeNodeUM node = selected as TreeNodeUM;
			this.buttonRemove.Enabled = !this.isRemote && node != null
				&& (node.NodeType == CS_UM_NODE_TYPE.USER || node.NodeType == CS_UM_NODE_TYPE.GROUP);
			this.buttonEdit.Enabled = node != null && node.NodeType == CS_UM_NODE_TYPE.USER && node.Parent == null;
		}

		private void treeView_AfterSelect(object sender, TreeViewEventArgs e)
		{
			RequestUpdateEditerButtonState();
		}

		private void buttonRemove_Click(object sender, EventArgs e)
		{
			TreeNodeUM node = (this.treeViewUsers.SelectedNode != null ? this.treeViewUsers.SelectedNode : this.treeViewGroups.SelectedNode) as TreeNodeUM;
			if (node == null || node.Parent != null)
				return;
			node.Remove();
			RequestUpdateEditerButtonState();
			if (TreeViewUserListChanged != null)
				TreeViewUserListChanged(this, EventArgs.Empty);
		}

		private void buttonAdd_Click(object sender, EventArgs e)
		{
			EditUser(null);
		}

		private void buttonEdit_Click(object sender, EventArgs e)
		{
			EditUser(this.treeViewUsers.SelectedNode as TreeNodeUM);
		}

		/// <summary>
		/// Opens the user form for a new user (_user null) or the given one, with the recorder's
		/// permissions to choose from. Its OK makes the name, password and chosen permissions
		/// the user's entry on the page, which the page's Save sends to the recorder.
		/// </summary>
		private void EditUser(TreeNodeUM _user)
		{
			TreeViewUM permissionList = new TreeViewUM();
			foreach (TreeNodeUM permission in this.permissions.Nodes)
				permissionList.Nodes.Add(permission.CloneNode());
			using (Form dialog = new Form())
			{
				UserForm userForm = new UserForm();
				userForm.CurrentUICulture = this.cultureInfo;
				userForm.SetServerTypeInfo(this.isRealDataCaptureVersion, this.isLiteVersion, this.isULVersion);
				userForm.CreateNewUser = _user == null;
				userForm.Init(permissionList, _user == null ? string.Empty : _user.NodeText, _user == null ? string.Empty : _user.NodePassword, false);
				if (_user != null)
				{
					foreach (TreeNodeUM category in _user.Nodes)
						userForm.SelectedPermissions = category;
				}
				EventHandler accepted = delegate { dialog.DialogResult = DialogResult.OK; };
				userForm.CreateUser += accepted;
				userForm.UpdateUserInfo += accepted;
				System.Windows.Forms.Button buttonOk = new System.Windows.Forms.Button();
				buttonOk.Name = "buttonOk";
				buttonOk.Bounds = new Rectangle(userForm.Width - 176, userForm.Height + 8, 80, 24);
				buttonOk.Text = ResourceHelper.LoadString(global::Resources.ResourcesInterface.Assembly, global::Resources.RESOURCES.MAIN_PANEL.SETUP_MODE.USER_MANAGEMENT_SETUP.STRING_RESOURCE_FILE_NAME, "buttonOk", this.cultureInfo);
				buttonOk.Click += new EventHandler(userForm.buttonOk_Click);
				System.Windows.Forms.Button buttonCancel = new System.Windows.Forms.Button();
				buttonCancel.Name = "buttonCancel";
				buttonCancel.Bounds = new Rectangle(userForm.Width - 88, userForm.Height + 8, 80, 24);
				buttonCancel.Text = ResourceHelper.LoadString(global::Resources.ResourcesInterface.Assembly, global::Resources.RESOURCES.MAIN_PANEL.SETUP_MODE.USER_MANAGEMENT_SETUP.STRING_RESOURCE_FILE_NAME, "buttonCancel", this.cultureInfo);
				buttonCancel.DialogResult = DialogResult.Cancel;
				dialog.Text = userForm.Text;
				dialog.FormBorderStyle = FormBorderStyle.FixedDialog;
				dialog.StartPosition = FormStartPosition.CenterParent;
				dialog.ClientSize = new Size(userForm.Width, userForm.Height + 40);
				dialog.CancelButton = buttonCancel;
				dialog.Controls.AddRange(new Control[] { userForm, buttonOk, buttonCancel });
				if (dialog.ShowDialog(this) != DialogResult.OK)
					return;

				// The entry's check states are the form's, not its parent's.
				this.treeViewUsers.CheckItemRecursive = false;
				if (_user == null)
				{
					_user = new TreeNodeUM(userForm.UserName, CS_UM_NODE_TYPE.USER, PERMISSION_PRIVILEGE.UNDEFINED, 0, true, false, true, this.cultureInfo);
					this.treeViewUsers.Nodes.Add(_user);
				}
				_user.NodePassword = userForm.NewPassword;
				foreach (TreeNodeUM category in new ArrayList(_user.Nodes))
				{
					if (category.NodeType != CS_UM_NODE_TYPE.GROUP)
						category.Remove();
				}
				foreach (TreeNodeUM category in new ArrayList(userForm.SelectedPermissions.Nodes))
				{
					category.Remove();
					_user.Nodes.Add(category);
				}
				this.treeViewUsers.CheckItemRecursive = true;
				this.HasChanged = true;
			}
		}

		/// <summary>
		/// Logs the user out after _timeOut minutes without input, when enabled.
		/// </summary>
		public void SetAutoLogout(bool _enable, int _timeOut)
		{
			this.checkBoxAutoLogout.Checked = _enable;
			this.numericAutoLogout.Value = Math.Max(this.numericAutoLogout.Minimum, Math.Min(this.numericAutoLogout.Maximum, _timeOut));
		}

		#endregion

		#region Load

		/// <summary>
		/// Shows the recorder's users, groups and permissions and keeps them as the baseline.
		/// </summary>
		public void LoadSettings(CSUserManagement _settings)
		{
			LoadTree(this.treeViewUsers, _settings.users);
			LoadTree(this.treeViewGroups, _settings.groups);
			this.permissions = new TreeNodeUM();
			if (_settings.permissions != null)
				UserManagementInterop.GetUMNodesFromCS(_settings.permissions, this.permissions, true, true, this.cultureInfo);
			RequestUpdateEditerButtonState();

			this.LastLoadedOrSavedSettings = _settings;
			this.HasChanged = false;
		}

		private void LoadTree(TreeViewUM _treeView, CSTreeNodeUM _root)
		{
			_treeView.BeginUpdate();
			_treeView.Nodes.Clear();
			if (_root != null)
			{
				TreeNodeUM root = new TreeNodeUM();
				UserManagementInterop.GetUMNodesFromCS(_root, root, true, true, this.cultureInfo);
				// Adding a node re-applies its check state, which must not reach its children.
				_treeView.CheckItemRecursive = false;
				while (root.Nodes.Count > 0)
				{
					TreeNode node = root.Nodes[0];
					node.Remove();
					_treeView.Nodes.Add(node);
				}
				_treeView.CheckItemRecursive = true;
			}
			_treeView.EndUpdate();
		}

		#endregion

		/// <summary>
		/// Records which product variant the connected recorder is.
		/// </summary>
		public void SetServerTypeInfo(bool _isRealDataCaptureVersion, bool _isLiteVersion, bool _isULVersion)
		{
			this.isRealDataCaptureVersion = _isRealDataCaptureVersion;
			this.isLiteVersion = _isLiteVersion;
			this.isULVersion = _isULVersion;
		}
	}
}
