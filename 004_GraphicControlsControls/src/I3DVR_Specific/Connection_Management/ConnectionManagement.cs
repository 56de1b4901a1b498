using System;
using System.Collections;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

using CSEnvironment;
using CPPWrapper;
using GraphicControls.Controls.PELBETRO_Specific.Parent;
using GraphicControls.Controls.PELBETRO_Specific.OutlookTitlebar;
using GraphicControls.Controls.PELBETRO_Specific.Globalization_Interface;

namespace GraphicControls.Controls.PELBETRO_Specific.Connection_Management
{
	/// <summary>
	/// The site tree of the side panel: the recorders (ServerTreeNode) under one root, each with
	/// its camera, sensor and control groups. It asks the host, through ConnectionChanged, to
	/// connect, disconnect or store sites; the host tells it what connected (AddServer) and what
	/// each recorder has (AddChannel, AddSensor, AddControl ...).
	/// </summary>
	public partial class ConnectionManagement : ParentUserControl, GlobalizationInterface
	{
		#region Delegates and events

		public delegate void SubWindowDelegate(object sender, string strTitle);

		public event ConnectionChangedEventHandler ConnectionChanged;
		public event TreeControlIndicatorsChangedHandler OnTreeControlIndicatorsChangedEventHandler;
		public event TreeControlActiveServerChangedHandler OnTreeControlActiveServerChangedEventHandler;
		public event SubWindowDelegate SubWindowCreated;

		#endregion

		#region Variables

		private const string c_LocalHost = "127.0.0.1";

		private GraphicControls.Controls.Misc.TreeView treeViewServers;
		private FlowLayoutPanel panelButtons;
		private System.Windows.Forms.Button buttonConnect;
		private System.Windows.Forms.Button buttonDisconnect;
		private System.Windows.Forms.Button buttonAddSite;
		private System.Windows.Forms.Button buttonEditSite;
		private System.Windows.Forms.Button buttonRemoveSite;

		private ServerTreeNode rootNode;
		private CultureInfo currentUICulture = CultureInfo.CurrentUICulture;
		private string activeServer = string.Empty;
		private bool enableDragDrop = true;
		private bool enableToolButton = true;
		private string strChannels = "Cameras";
		private string strSensors = "Sensors";
		private string strControls = "Controls";
		private string strNewGroup = "New Group";

		/// <summary>
		/// The work mode of the main window; the tree acts on it (no connect while searching).
		/// </summary>
		public WORK_MODE wMode = WORK_MODE.LIVE;

		#endregion

		#region Constructors

		public ConnectionManagement()
		{
			InitializeComponent();
			rootNode = new ServerTreeNode("", "", "Servers", "", 0, null, null);
			treeViewServers.Nodes.Add(rootNode);
			rootNode.Expand();
		}

		private void InitializeComponent()
		{
			this.treeViewServers = new GraphicControls.Controls.Misc.TreeView();
			this.panelButtons = new FlowLayoutPanel();
			this.buttonConnect = new System.Windows.Forms.Button();
			this.buttonDisconnect = new System.Windows.Forms.Button();
			this.buttonAddSite = new System.Windows.Forms.Button();
			this.buttonEditSite = new System.Windows.Forms.Button();
			this.buttonRemoveSite = new System.Windows.Forms.Button();
			this.SuspendLayout();

			System.Windows.Forms.Button[] buttons = { buttonConnect, buttonDisconnect, buttonAddSite, buttonEditSite, buttonRemoveSite };
			string[] texts = { "Connect", "Disconnect", "Add", "Edit", "Remove" };
			for (int i = 0; i < buttons.Length; i++)
			{
				buttons[i].Text = texts[i];
				buttons[i].Size = new Size(64, 24);
				buttons[i].FlatStyle = FlatStyle.Flat;
				this.panelButtons.Controls.Add(buttons[i]);
			}
			this.buttonConnect.Click += new EventHandler(buttonConnect_Click);
			this.buttonDisconnect.Click += new EventHandler(buttonDisconnect_Click);
			this.buttonAddSite.Click += new EventHandler(buttonAddSite_Click);
			this.buttonEditSite.Click += new EventHandler(buttonEditSite_Click);
			this.buttonRemoveSite.Click += new EventHandler(buttonRemoveSite_Click);

			this.panelButtons.Dock = DockStyle.Top;
			this.panelButtons.AutoSize = true;

			this.treeViewServers.Dock = DockStyle.Fill;
			this.treeViewServers.HideSelection = false;
			this.treeViewServers.AfterSelect += new TreeViewEventHandler(treeViewServers_AfterSelect);
			this.treeViewServers.NodeMouseDoubleClick += new TreeNodeMouseClickEventHandler(treeViewServers_NodeMouseDoubleClick);
			this.treeViewServers.NodeMouseClick += new TreeNodeMouseClickEventHandler(treeViewServers_NodeMouseClick);
			this.treeViewServers.MouseDown += new MouseEventHandler(treeViewServers_MouseDown);
			this.treeViewServers.ItemDrag += new ItemDragEventHandler(treeViewServers_ItemDrag);
			this.treeViewServers.AllowDrop = true;
			this.treeViewServers.DragOver += new DragEventHandler(treeViewServers_DragOver);
			this.treeViewServers.DragDrop += new DragEventHandler(treeViewServers_DragDrop);
			this.treeViewServers.AfterLabelEdit += new NodeLabelEditEventHandler(treeViewServers_AfterLabelEdit);
			this.treeViewServers.ContextMenu = new ContextMenu(new MenuItem[] {
				new MenuItem("New Group", new EventHandler(menuItemNewGroup_Click)),
				new MenuItem("Modify", new EventHandler(menuItemModify_Click)),
				new MenuItem("Remove", new EventHandler(menuItemRemoveGroup_Click)) });

			this.Controls.Add(this.treeViewServers);
			this.Controls.Add(this.panelButtons);
			this.Name = "ConnectionManagement";
			this.Size = new Size(340, 400);
			this.ResumeLayout(false);
		}

		#endregion

		#region GlobalizationInterface

		public CultureInfo CurrentUICulture
		{
			get { return currentUICulture; }
			set
			{
				currentUICulture = value;
				ApplyCurrentUICulture();
			}
		}

		public void ApplyCurrentUICulture()
		{
			Invalidate();
		}

		#endregion

		#region Sites

		/// <summary>
		/// The sites of the tree, in tree order (those in groups too).
		/// </summary>
		private ArrayList Servers
		{
			get
			{
				ArrayList servers = new ArrayList();
				CollectFolder(rootNode, servers, typeof(ServerTreeNode));
				return servers;
			}
		}

		/// <summary>
		/// Adds the nodes of type _type found in _folder and in its groups, parents first.
		/// </summary>
		private static void CollectFolder(TreeNode _folder, ArrayList _list, Type _type)
		{
			foreach (TreeNode node in _folder.Nodes)
			{
				if (_type.IsInstanceOfType(node))
					_list.Add(node);
				if (IsServerGroup(node))
					CollectFolder(node, _list, _type);
			}
		}

		private static bool SameServer(string _a, string _b)
		{
			return String.Compare(_a, _b, true, CultureInfo.InvariantCulture) == 0;
		}

		/// <summary>
		/// The site whose ServerIp, Name, ID or PACID is _key, or null.
		/// </summary>
		private ServerTreeNode FindServer(string _key)
		{
			if (_key == null || _key.Length == 0)
				return null;
			foreach (ServerTreeNode server in Servers)
				if (SameServer(server.ServerIp, _key))
					return server;
			foreach (ServerTreeNode server in Servers)
				if (SameServer(server.ServerName, _key) || SameServer(server.ID, _key) || (server.PACID.Length > 0 && SameServer(server.PACID, _key)))
					return server;
			return null;
		}

		/// <summary>
		/// Adds a site, or updates the site with the same ServerIp; sites stay sorted by name.
		/// Raises CONNECT (a new site) or UPDATE_SERVER so that the host stores it.
		/// </summary>
		internal ServerTreeNode AddOrUpdateSite(string _id, string _name, string _serverIp, int _port, string _userName, string _password)
		{
			ServerTreeNode server = FindServer(_serverIp);
			return AddOrUpdateSite(server == null ? FolderPath(rootNode) : server.Path, _id, _name, _serverIp, _port, _userName, _password);
		}

		/// <summary>
		/// Adds a site to the group at _path (FolderPath), or updates the site with the same
		/// ServerIp there.
		/// </summary>
		internal ServerTreeNode AddOrUpdateSite(string _path, string _id, string _name, string _serverIp, int _port, string _userName, string _password)
		{
			bool isNew;
			ServerTreeNode server = PlaceSite(_path, _id, _name, _serverIp, _port, _userName, _password, out isNew);
			RaiseConnectionChanged(new ConnectionChangedEventArgs(isNew ? CONNECTION_ACTION.CONNECT : CONNECTION_ACTION.UPDATE_SERVER,
				new ServerTreeNode[] { server }));
			return server;
		}

		/// <summary>
		/// Puts a site the host kept from an earlier run into the tree (it is stored already).
		/// </summary>
		public void LoadSite(string _path, string _id, string _name, string _serverIp, int _port, string _userName, string _password)
		{
			bool isNew;
			PlaceSite(_path, _id, _name, _serverIp, _port, _userName, _password, out isNew);
		}

		private ServerTreeNode PlaceSite(string _path, string _id, string _name, string _serverIp, int _port, string _userName, string _password, out bool isNew)
		{
			// A site kept before groups were (no path), or in a group no longer there, goes to the root.
			TreeNode folder = FindFolder(_path);
			ServerTreeNode server = FindServer(_serverIp);
			isNew = server == null || !SameServer(server.ServerIp, _serverIp);
			// Remove would hand the site's selection to the next node: it is given back once the
			// site is in its new place.
			bool selected = !isNew && treeViewServers.SelectedNode == server;
			if (isNew)
			{
				server = new ServerTreeNode(FolderPath(folder), _id, _name, _serverIp, _port, _userName, _password);
				server.OriginPosition = folder.Nodes.Count;
			}
			else
			{
				if (selected)
					treeViewServers.SelectedNode = null;
				server.Remove();
				server.Path = FolderPath(folder);
				server.ID = _id;
				server.ServerName = server.Text = _name;
				server.Port = _port;
				server.UserName = _userName;
				server.Password = _password;
			}
			// Groups first, then the sites sorted by name.
			int index = 0;
			while (index < folder.Nodes.Count && (IsServerGroup(folder.Nodes[index]) ||
				String.Compare(folder.Nodes[index].Text, _name, true, CultureInfo.InvariantCulture) <= 0))
				index++;
			folder.Nodes.Insert(index, server);
			folder.Expand();
			SetConnectedServerBitmap(server.ServerIp);
			if (selected)
				treeViewServers.SelectedNode = server;
			return server;
		}

		/// <summary>
		/// Takes a site out of the tree; a connected site is disconnected first.
		/// </summary>
		internal void RemoveSite(ServerTreeNode _server)
		{
			if (_server == null)
				return;
			if (_server.IsConnected)
				RequestDisconnect(_server);
			_server.Remove();
			UpdateButtons();
			RaiseConnectionChanged(new ConnectionChangedEventArgs(CONNECTION_ACTION.SORT_SERVER, (ServerTreeNode[])Servers.ToArray(typeof(ServerTreeNode))));
		}

		/// <summary>
		/// ServerIp of the site with the given ID (or name), or "" when there is none.
		/// </summary>
		public string GetIPAddressFromID(string _serverID)
		{
			ServerTreeNode server = FindServer(_serverID);
			return server == null ? string.Empty : server.ServerIp;
		}

		/// <summary>
		/// Records the PAC ID of the site named _serverName.
		/// </summary>
		public void UpdatePACID(string _serverName, string _pacID)
		{
			ServerTreeNode server = FindServer(_serverName);
			if (server != null)
				server.PACID = _pacID == null ? string.Empty : _pacID;
		}

		#endregion

		#region Groups and favorite channels

		private static bool IsServerGroup(TreeNode _node)
		{
			return _node is GroupTreeNode && ((GroupTreeNode)_node).NodeDesctiption == NODE_DESCRIPTION.SERVER_GROUP;
		}

		/// <summary>
		/// The path of the root or a group, as the site dialog builds it: "/Servers" for the root,
		/// "/Servers/A/B" for group B in group A. A group's own Path is its parent's path and "/".
		/// </summary>
		private string FolderPath(TreeNode _folder)
		{
			GroupTreeNode group = _folder as GroupTreeNode;
			return group == null ? "/" + rootNode.Text : group.Path + group.Name;
		}

		/// <summary>
		/// The root or the group at _path; the root when there is none.
		/// </summary>
		private TreeNode FindFolder(string _path)
		{
			foreach (GroupTreeNode group in Groups)
				if (FolderPath(group) == _path || FolderPath(group) + "/" == _path)
					return group;
			return rootNode;
		}

		/// <summary>
		/// The groups of the tree, each before the groups it holds.
		/// </summary>
		private ArrayList Groups
		{
			get
			{
				ArrayList groups = new ArrayList();
				foreach (TreeNode node in AllFolderNodes(typeof(GroupTreeNode)))
					if (IsServerGroup(node))
						groups.Add(node);
				return groups;
			}
		}

		/// <summary>
		/// The favorite channels: camera nodes put into groups.
		/// </summary>
		private ArrayList FavoriteChannels
		{
			get { return AllFolderNodes(typeof(ChannelTreeNode)); }
		}

		private ArrayList AllFolderNodes(Type _type)
		{
			ArrayList nodes = new ArrayList();
			CollectFolder(rootNode, nodes, _type);
			return nodes;
		}

		/// <summary>
		/// Adds a group named _name to the folder at _path and asks the host to store it (ADD_GROUP).
		/// </summary>
		internal GroupTreeNode AddGroup(string _path, string _name)
		{
			GroupTreeNode group = PlaceGroup(_path, _name);
			RaiseConnectionChanged(new ConnectionChangedEventArgs(CONNECTION_ACTION.ADD_GROUP, new GroupTreeNode[] { group }, 0));
			return group;
		}

		/// <summary>
		/// Puts a group the host kept from an earlier run into the tree.
		/// </summary>
		public void LoadGroup(string _path, string _name)
		{
			PlaceGroup(_path, _name);
		}

		private GroupTreeNode PlaceGroup(string _path, string _name)
		{
			TreeNode folder = FindFolder(_path);
			GroupTreeNode group = new GroupTreeNode(_name, FolderPath(folder) + "/", "", NODE_DESCRIPTION.SERVER_GROUP);
			int index = 0;
			while (index < folder.Nodes.Count && IsServerGroup(folder.Nodes[index]))
				index++;
			group.OriginPosition = index;
			folder.Nodes.Insert(index, group);
			folder.Expand();
			return group;
		}

		/// <summary>
		/// Puts a copy of a camera into a group as a favorite and asks the host to store it (ADD_CHANNEL).
		/// </summary>
		internal ChannelTreeNode AddFavoriteChannel(GroupTreeNode _group, ChannelTreeNode _channel)
		{
			ChannelTreeNode favorite = _channel.CloneChannel();
			favorite.Path = FolderPath(_group);
			favorite.OriginPosition = _group.Nodes.Count;
			_group.Nodes.Add(favorite);
			_group.Expand();
			RaiseConnectionChanged(new ConnectionChangedEventArgs(CONNECTION_ACTION.ADD_CHANNEL, new ChannelTreeNode[] { favorite }));
			return favorite;
		}

		/// <summary>
		/// Puts a favorite channel the host kept from an earlier run into its group.
		/// </summary>
		public void LoadFavoriteChannel(string _path, int _id, string _name, string _serverIp, string _nameOfServer, string _serverID, string _serverName, Size _resolution)
		{
			TreeNode folder = FindFolder(_path);
			ChannelTreeNode favorite = new ChannelTreeNode(_id, _name, "", _serverIp, true, NODE_DESCRIPTION.CHANNEL_NODE, FolderPath(folder));
			favorite.NameOfServer = _nameOfServer;
			favorite.ServerID = _serverID;
			favorite.ServerName = _serverName;
			favorite.Resolution = _resolution;
			favorite.OriginPosition = folder.Nodes.Count;
			folder.Nodes.Add(favorite);
		}

		/// <summary>
		/// Takes a group, with the sites, groups and favorites in it, or a favorite channel out of
		/// the tree; the host is sent what is left (SORT_SERVER, SORT_GROUP, SORT_CHANNEL).
		/// </summary>
		internal void RemoveGroupOrFavorite(TreeNode _node)
		{
			if (!IsServerGroup(_node) && !(_node is ChannelTreeNode && _node.Parent != null && IsServerGroup(_node.Parent)))
				return;
			ArrayList sites = new ArrayList();
			CollectFolder(_node, sites, typeof(ServerTreeNode));
			foreach (ServerTreeNode server in sites)
				if (server.IsConnected)
					RequestDisconnect(server);
			// Removing the selected node would select the next one, another site maybe, and make
			// it the active server: the node's group (or the root) is selected instead.
			treeViewServers.SelectedNode = _node.Parent;
			_node.Remove();
			UpdateButtons();
			if (sites.Count > 0)
				RaiseConnectionChanged(new ConnectionChangedEventArgs(CONNECTION_ACTION.SORT_SERVER, (ServerTreeNode[])Servers.ToArray(typeof(ServerTreeNode))));
			if (IsServerGroup(_node))
				RaiseConnectionChanged(new ConnectionChangedEventArgs(CONNECTION_ACTION.SORT_GROUP, (GroupTreeNode[])Groups.ToArray(typeof(GroupTreeNode)), 0));
			RaiseConnectionChanged(new ConnectionChangedEventArgs(CONNECTION_ACTION.SORT_CHANNEL, (ChannelTreeNode[])FavoriteChannels.ToArray(typeof(ChannelTreeNode))));
		}

		/// <summary>
		/// Gives a group or a favorite channel a new name. A favorite is sent to the host as it is
		/// now (UPDATE_CHANNEL). A group's name is part of the path of what it holds, so the sites,
		/// groups and favorites in it take the new path and the host is sent the groups, the sites
		/// (when the group holds some) and the favorites (SORT_GROUP, SORT_SERVER, SORT_CHANNEL).
		/// </summary>
		internal void RenameGroupOrFavorite(TreeNode _node, string _name)
		{
			if (_name == null || _name.Length == 0)
				return;
			if (_node is ChannelTreeNode && _node.Parent != null && IsServerGroup(_node.Parent))
			{
				_node.Name = _node.Text = _name;
				RaiseConnectionChanged(new ConnectionChangedEventArgs(CONNECTION_ACTION.UPDATE_CHANNEL, new ChannelTreeNode[] { (ChannelTreeNode)_node }));
				return;
			}
			if (!IsServerGroup(_node))
				return;
			_node.Name = _node.Text = _name;
			SetFolderPaths(_node);
			ArrayList sites = new ArrayList();
			CollectFolder(_node, sites, typeof(ServerTreeNode));
			if (sites.Count > 0)
				RaiseConnectionChanged(new ConnectionChangedEventArgs(CONNECTION_ACTION.SORT_SERVER, (ServerTreeNode[])Servers.ToArray(typeof(ServerTreeNode))));
			RaiseConnectionChanged(new ConnectionChangedEventArgs(CONNECTION_ACTION.SORT_GROUP, (GroupTreeNode[])Groups.ToArray(typeof(GroupTreeNode)), 0));
			RaiseConnectionChanged(new ConnectionChangedEventArgs(CONNECTION_ACTION.SORT_CHANNEL, (ChannelTreeNode[])FavoriteChannels.ToArray(typeof(ChannelTreeNode))));
		}

		/// <summary>
		/// Gives the sites, groups and favorites in _folder, and in its groups, the folder's path.
		/// </summary>
		private void SetFolderPaths(TreeNode _folder)
		{
			foreach (TreeNode node in _folder.Nodes)
			{
				if (node is ServerTreeNode)
					((ServerTreeNode)node).Path = FolderPath(_folder);
				else if (node is ChannelTreeNode)
					((ChannelTreeNode)node).Path = FolderPath(_folder);
				else if (IsServerGroup(node))
				{
					((GroupTreeNode)node).Path = FolderPath(_folder) + "/";
					SetFolderPaths(node);
				}
			}
		}

		/// <summary>
		/// Modify of the tree's menu: the name of the group or favorite selected is edited in the
		/// tree; a site opens the site dialog.
		/// </summary>
		private void menuItemModify_Click(object sender, EventArgs e)
		{
			TreeNode node = treeViewServers.SelectedNode;
			if (node is ServerTreeNode && node != rootNode)
				EditSite((ServerTreeNode)node);
			else if (IsServerGroup(node) || (node is ChannelTreeNode && node.Parent != null && IsServerGroup(node.Parent)))
			{
				treeViewServers.LabelEdit = true;
				node.BeginEdit();
			}
		}

		/// <summary>
		/// The edited name is taken by RenameGroupOrFavorite (an edit left empty or cancelled keeps
		/// the name).
		/// </summary>
		private void treeViewServers_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
		{
			treeViewServers.LabelEdit = false;
			e.CancelEdit = true;
			RenameGroupOrFavorite(e.Node, e.Label);
		}

		/// <summary>
		/// New Group of the tree's menu: a group in the group selected (or the root).
		/// </summary>
		private void menuItemNewGroup_Click(object sender, EventArgs e)
		{
			TreeNode folder = treeViewServers.SelectedNode;
			while (folder != null && folder != rootNode && !IsServerGroup(folder))
				folder = folder.Parent;
			AddGroup(FolderPath(folder == null ? rootNode : folder), strNewGroup);
		}

		/// <summary>
		/// Remove of the tree's menu: the site, group or favorite channel selected.
		/// </summary>
		private void menuItemRemoveGroup_Click(object sender, EventArgs e)
		{
			TreeNode node = treeViewServers.SelectedNode;
			if (node is ServerTreeNode && node != rootNode)
				RemoveSite((ServerTreeNode)node);
			else if (node != null)
				RemoveGroupOrFavorite(node);
		}

		/// <summary>
		/// A camera dragged from a site onto a group becomes a favorite of that group.
		/// </summary>
		private void treeViewServers_DragOver(object sender, DragEventArgs e)
		{
			TreeNode target = treeViewServers.GetNodeAt(treeViewServers.PointToClient(new Point(e.X, e.Y)));
			e.Effect = IsServerGroup(target) && e.Data.GetData(typeof(ChannelTreeNode)) != null ? DragDropEffects.Copy : DragDropEffects.None;
		}

		private void treeViewServers_DragDrop(object sender, DragEventArgs e)
		{
			TreeNode target = treeViewServers.GetNodeAt(treeViewServers.PointToClient(new Point(e.X, e.Y)));
			ChannelTreeNode channel = e.Data.GetData(typeof(ChannelTreeNode)) as ChannelTreeNode;
			if (IsServerGroup(target) && channel != null)
				AddFavoriteChannel((GroupTreeNode)target, channel);
		}

		#endregion

		#region Connection state

		public int ConnectedServerCount
		{
			get
			{
				int count = 0;
				foreach (ServerTreeNode server in Servers)
					if (server.IsConnected)
						count++;
				return count;
			}
		}

		/// <summary>
		/// A root node holding copies of the connected sites, with their groups and channels.
		/// </summary>
		public ServerTreeNode ConnectedServersClone()
		{
			ServerTreeNode root = new ServerTreeNode("", "", rootNode.Text, "", 0, null, null);
			foreach (ServerTreeNode server in Servers)
				if (server.IsConnected)
					root.Nodes.Add(server.CloneServer(true));
			return root;
		}

		/// <summary>
		/// Marks the site connected (the host calls it once the recorder accepted the login).
		/// </summary>
		public void AddServer(string _serverIp)
		{
			ServerTreeNode server = FindServer(_serverIp);
			if (server == null)
				server = AddOrUpdateSite("", _serverIp, _serverIp, Util.ExtractPort(_serverIp), "", "");
			server.IsConnected = true;
			SetConnectedServerBitmap(server.ServerIp);
			UpdateButtons();
		}

		/// <summary>
		/// Redraws every site as connected or not; the host calls it after a disconnection.
		/// </summary>
		public void UpdateConnectedServeList()
		{
			foreach (ServerTreeNode server in Servers)
			{
				if (server.Nodes.Count == 0 && !SameServer(server.ServerIp, activeServer))
					server.IsConnected = false;
				SetConnectedServerBitmap(server.ServerIp);
			}
			UpdateButtons();
		}

		/// <summary>
		/// Shows the site in bold while it is connected.
		/// </summary>
		public void SetConnectedServerBitmap(string _serverIp)
		{
			ServerTreeNode server = FindServer(_serverIp);
			if (server == null)
				return;
			server.NodeFont = server.IsConnected ? new Font(treeViewServers.Font, FontStyle.Bold) : treeViewServers.Font;
			server.ForeColor = server.IsConnected ? treeViewServers.ForeColor : Color.Gray;
			server.Text = server.ServerName;
		}

		/// <summary>
		/// The site the main window works on; setting it selects the site in the tree.
		/// </summary>
		public string ActiveServer
		{
			get { return activeServer; }
			set
			{
				activeServer = value == null ? string.Empty : value;
				ServerTreeNode server = FindServer(activeServer);
				foreach (ServerTreeNode s in Servers)
					s.BackColor = (s == server) ? Color.LightSteelBlue : treeViewServers.BackColor;
				if (server != null)
					treeViewServers.SelectedNode = server;
			}
		}

		#endregion

		#region Connect / disconnect

		private void RequestConnect(ServerTreeNode _server, bool _isMultiConnect, bool _dragDrop)
		{
			ConnectionChangedEventArgs e = new ConnectionChangedEventArgs(CONNECTION_ACTION.CONNECT_REQUEST, new ServerTreeNode[] { _server });
			e.bIsMultiConnect = _isMultiConnect;
			e.bDragDropAction = _dragDrop;
			RaiseConnectionChanged(e);
		}

		private void RequestDisconnect(ServerTreeNode _server)
		{
			RaiseConnectionChanged(new ConnectionChangedEventArgs(CONNECTION_ACTION.DISCONNECT_REQUEST, new ServerTreeNode[] { _server }));
		}

		/// <summary>
		/// Connects to the site found by PAC ID (_byPacID), by ID or name (_byServerID) or by
		/// address (_byServerIp); returns its ServerIp, or "" when there is no such site.
		/// </summary>
		public string ConnectToServer(string _key, bool _byPacID, bool _byServerID, bool _byServerIp)
		{
			ServerTreeNode server = null;
			foreach (ServerTreeNode s in Servers)
			{
				if ((_byPacID && s.PACID.Length > 0 && SameServer(s.PACID, _key)) ||
					(_byServerID && (SameServer(s.ID, _key) || SameServer(s.ServerName, _key))) ||
					(_byServerIp && (SameServer(s.ServerIp, _key) || SameServer(Util.ExtractIp(s.ServerIp), _key))))
				{
					server = s;
					break;
				}
			}
			if (server == null)
				return string.Empty;
			if (!server.IsConnected)
				RequestConnect(server, false, false);
			return server.ServerIp;
		}

		/// <summary>
		/// Adds (or updates) the site given by an e-mail alarm and asks to connect to it.
		/// </summary>
		public void EMSRequestConnectToServer(string _serverID, string _serverIp, int _port, string _userName, string _password)
		{
			string serverIp = Util.CombineIpAndPort(Util.ExtractIp(_serverIp), _port);
			ServerTreeNode server = FindServer(serverIp);
			if (server == null)
				server = AddOrUpdateSite(_serverID, _serverID, serverIp, _port, _userName, _password);
			if (!server.IsConnected)
				RequestConnect(server, false, false);
		}

		/// <summary>
		/// Connects the next site of _servers that is not connected yet. Returns true when there is
		/// nothing left to connect or _isCancel is set.
		/// </summary>
		public bool ConnectMultiServer(ArrayList _servers, bool _isCancel)
		{
			return ConnectMultiServer(_servers, _isCancel, false);
		}

		public bool ConnectMultiServer(ArrayList _servers, bool _isCancel, bool _dragDrop)
		{
			if (_isCancel || _servers == null)
				return true;
			foreach (object item in _servers)
			{
				ServerTreeNode server = FindServer(item as string);
				if (server != null && !server.IsConnected)
				{
					RequestConnect(server, true, _dragDrop);
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Gives up a connection attempt that timed out.
		/// </summary>
		public void AutoStopConnecting(string _serverIp)
		{
			ServerTreeNode server = FindServer(_serverIp);
			if (server == null || server.IsConnected)
				return;
			RaiseConnectionChanged(new ConnectionChangedEventArgs(CONNECTION_ACTION.FORCE_DISCONNECT_REQUEST, new ServerTreeNode[] { server }));
		}

		public void DisconnectAllServer()
		{
			foreach (ServerTreeNode server in Servers)
				if (server.IsConnected)
					RequestDisconnect(server);
		}

		#endregion

		#region Channels, sensors and controls

		private GroupTreeNode GetGroup(ServerTreeNode _server, NODE_DESCRIPTION _kind)
		{
			string text = _kind == NODE_DESCRIPTION.SENSOR_GROUP ? strSensors : (_kind == NODE_DESCRIPTION.CONTROL_GROUP ? strControls : strChannels);
			return _server.GetGroup(_kind, text);
		}

		private void AddToGroup(string _serverIp, ChannelTreeNode _node, NODE_DESCRIPTION _group)
		{
			ServerTreeNode server = FindServer(_serverIp);
			if (server == null || _node == null)
				return;
			_node.NameOfServer = server.ServerName;
			_node.ServerID = server.ID;
			_node.ServerName = server.ServerName;
			_node.ForeColor = _node.bIsConnected ? treeViewServers.ForeColor : Color.Gray;
			// A node taken out of a collapsed site (a camera replaced, a group emptied) has the
			// rows below it counted from its own hidden place, and the tree draws them over each
			// other or out of view; between BeginUpdate and EndUpdate the rows are counted afresh.
			treeViewServers.BeginUpdate();
			GetGroup(server, _group).AddOrUpdate(_node);
			treeViewServers.EndUpdate();
		}

		/// <summary>
		/// Adds the camera to the site, or replaces the camera with the same Id.
		/// </summary>
		public void AddChannel(string _serverIp, ChannelTreeNode _channel)
		{
			AddToGroup(_serverIp, _channel, NODE_DESCRIPTION.CHANNEL_GROUP);
		}

		public void AddSensor(string _serverIp, ChannelTreeNode _sensor)
		{
			AddToGroup(_serverIp, _sensor, NODE_DESCRIPTION.SENSOR_GROUP);
		}

		public void AddControl(string _serverIp, ChannelTreeNode _control)
		{
			AddToGroup(_serverIp, _control, NODE_DESCRIPTION.CONTROL_GROUP);
		}

		/// <summary>
		/// Removes the camera with _channel's Id from the site.
		/// </summary>
		public void RemoveChannel(string _serverIp, ChannelTreeNode _channel)
		{
			ServerTreeNode server = FindServer(_serverIp);
			if (server == null || _channel == null)
				return;
			GroupTreeNode group = GetGroup(server, NODE_DESCRIPTION.CHANNEL_GROUP);
			treeViewServers.BeginUpdate();
			foreach (TreeNode node in group.Nodes)
			{
				if (node is ChannelTreeNode && ((ChannelTreeNode)node).Id == _channel.Id)
				{
					node.Remove();
					break;
				}
			}
			treeViewServers.EndUpdate();
		}

		/// <summary>
		/// Empties the site (it keeps its place in the tree); the site counts as disconnected.
		/// </summary>
		public void RemoveAllChannels(string _serverIp)
		{
			ServerTreeNode server = FindServer(_serverIp);
			if (server == null)
				return;
			server.Nodes.Clear();
			server.IsConnected = false;
			SetConnectedServerBitmap(server.ServerIp);
		}

		/// <summary>
		/// Drops the cameras of the site before a new channel configuration is added.
		/// </summary>
		public void ClearServer(string _serverIp)
		{
			ServerTreeNode server = FindServer(_serverIp);
			treeViewServers.BeginUpdate();
			if (server != null)
				GetGroup(server, NODE_DESCRIPTION.CHANNEL_GROUP).Nodes.Clear();
			treeViewServers.EndUpdate();
		}

		public void ClearControlSensor(string _serverIp)
		{
			ServerTreeNode server = FindServer(_serverIp);
			if (server == null)
				return;
			treeViewServers.BeginUpdate();
			GetGroup(server, NODE_DESCRIPTION.SENSOR_GROUP).Nodes.Clear();
			GetGroup(server, NODE_DESCRIPTION.CONTROL_GROUP).Nodes.Clear();
			treeViewServers.EndUpdate();
		}

		/// <summary>
		/// Removes the cameras numbered _numberOfInputs and up, which the recorder no longer has.
		/// </summary>
		public void SetNumOfAnalogInputs(string _serverIp, int _numberOfInputs)
		{
			ServerTreeNode server = FindServer(_serverIp);
			if (server == null)
				return;
			GroupTreeNode group = GetGroup(server, NODE_DESCRIPTION.CHANNEL_GROUP);
			treeViewServers.BeginUpdate();
			for (int i = group.Nodes.Count - 1; i >= 0; i--)
				if (group.Nodes[i] is ChannelTreeNode && ((ChannelTreeNode)group.Nodes[i]).Id >= _numberOfInputs)
					group.Nodes.RemoveAt(i);
			treeViewServers.EndUpdate();
		}

		/// <summary>
		/// Enables or greys out one camera of the site.
		/// </summary>
		public void SetEnableChannel(string _serverIp, int _channelID, bool _enable)
		{
			ChannelTreeNode node = GetChannelTreeNode(_serverIp, _channelID) as ChannelTreeNode;
			if (node == null)
				return;
			node.bIsConnected = _enable;
			node.ForeColor = _enable ? treeViewServers.ForeColor : Color.Gray;
		}

		/// <summary>
		/// Shows a sensor or control of the site as triggered (the recorder reported a change).
		/// </summary>
		public void SetCSCIndicatorsChanged(string _serverIp, CSI3CSCButtonIndicatorsParams _params)
		{
			ServerTreeNode server = FindServer(_serverIp);
			if (server == null || _params == null)
				return;
			NODE_DESCRIPTION kind = _params.action == CS_CSC_ACTION.SENSOR_BTN ? NODE_DESCRIPTION.SENSOR_GROUP : NODE_DESCRIPTION.CONTROL_GROUP;
			foreach (TreeNode node in GetGroup(server, kind).Nodes)
			{
				if (node is ChannelTreeNode && ((ChannelTreeNode)node).Id == _params.id)
				{
					node.ForeColor = node.ForeColor == Color.Red ? treeViewServers.ForeColor : Color.Red;
					break;
				}
			}
		}

		/// <summary>
		/// The camera nodes of the site (the tree's own nodes).
		/// </summary>
		public ArrayList GetChannelTreeNodes(string _serverIp)
		{
			ArrayList list = new ArrayList();
			ServerTreeNode server = FindServer(_serverIp);
			if (server == null)
				return list;
			foreach (TreeNode node in GetGroup(server, NODE_DESCRIPTION.CHANNEL_GROUP).Nodes)
				if (node is ChannelTreeNode)
					list.Add(node);
			return list;
		}

		public TreeNode GetChannelTreeNode(string _serverIp, int _channelID)
		{
			foreach (ChannelTreeNode node in GetChannelTreeNodes(_serverIp))
				if (node.Id == _channelID)
					return node;
			return null;
		}

		/// <summary>
		/// A copy of the site with its groups and channels, or null.
		/// </summary>
		public ServerTreeNode GetServerTreeClone(string _serverIp)
		{
			ServerTreeNode server = FindServer(_serverIp);
			return server == null ? null : server.CloneServer(true);
		}

		/// <summary>
		/// A copy of the site without its children, or null.
		/// </summary>
		public ServerTreeNode GetServerNodeClone(string _serverIp)
		{
			ServerTreeNode server = FindServer(_serverIp);
			return server == null ? null : server.CloneServer(false);
		}

		/// <summary>
		/// A site node for this computer's own recordings (searched locally), holding copies of the
		/// local site's cameras when it is in the tree.
		/// </summary>
		public ServerTreeNode GenerateLocalHostServer()
		{
			ServerTreeNode local = FindServer(c_LocalHost);
			if (local != null)
				return local.CloneServer(true);
			return new ServerTreeNode("", "", c_LocalHost, c_LocalHost, 0, null, null);
		}

		#endregion

		#region Enabling

		public bool EnableDragDrop
		{
			get { return enableDragDrop; }
			set { enableDragDrop = value; }
		}

		public void EnableControl(bool _enable)
		{
			treeViewServers.Enabled = _enable;
			panelButtons.Enabled = _enable;
		}

		public void EnableToolButton(bool _enable)
		{
			enableToolButton = _enable;
			UpdateButtons();
		}

		public void RefreshTreeControl()
		{
			foreach (ServerTreeNode server in Servers)
				SetConnectedServerBitmap(server.ServerIp);
			treeViewServers.Refresh();
		}

		/// <summary>
		/// Enables Connect or Disconnect for the site selected in the tree.
		/// </summary>
		public void SetConnectionButtonForCurrentSelectedNode()
		{
			UpdateButtons();
		}

		private ServerTreeNode SelectedServer
		{
			get
			{
				TreeNode node = treeViewServers.SelectedNode;
				while (node != null && !(node is ServerTreeNode && node != rootNode))
					node = node.Parent;
				return node as ServerTreeNode;
			}
		}

		private void UpdateButtons()
		{
			ServerTreeNode server = SelectedServer;
			buttonConnect.Enabled = enableToolButton && server != null && !server.IsConnected;
			buttonDisconnect.Enabled = enableToolButton && server != null && server.IsConnected;
			buttonEditSite.Enabled = enableToolButton && server != null;
			buttonRemoveSite.Enabled = enableToolButton && server != null;
			buttonAddSite.Enabled = enableToolButton;
		}

		#endregion

		#region Tree and button events

		private void treeViewServers_AfterSelect(object sender, TreeViewEventArgs e)
		{
			UpdateButtons();
			ServerTreeNode server = SelectedServer;
			if (server != null && server.IsConnected && !SameServer(server.ServerIp, activeServer) &&
				OnTreeControlActiveServerChangedEventHandler != null)
				OnTreeControlActiveServerChangedEventHandler(this, server);
		}

		private void treeViewServers_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
		{
			ServerTreeNode server = e.Node as ServerTreeNode;
			if (server != null && server != rootNode && !server.IsConnected && enableToolButton)
				RequestConnect(server, false, false);
		}

		private void treeViewServers_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
		{
			// The node a left click marks is the selected one, also when the click is on its +
			// (which does not select it): the site buttons and the active site go with it.
			if (e.Button == MouseButtons.Left)
				treeViewServers.SelectedNode = e.Node;
			ChannelTreeNode node = e.Node as ChannelTreeNode;
			if (node == null || !(node.Parent is GroupTreeNode) ||
				((GroupTreeNode)node.Parent).NodeDesctiption != NODE_DESCRIPTION.CONTROL_GROUP)
				return;
			if (OnTreeControlIndicatorsChangedEventHandler != null)
				OnTreeControlIndicatorsChangedEventHandler(this, new CSI3CSCButtonIndicatorsArgs(node.Server,
					CS_CSC_ACTION.CONTROL_BTN, node.Id, node.ForeColor != Color.Red));
		}

		/// <summary>
		/// The tree's menu acts on the selected node: a right click first selects the node it is on.
		/// </summary>
		private void treeViewServers_MouseDown(object sender, MouseEventArgs e)
		{
			TreeNode node = treeViewServers.GetNodeAt(e.X, e.Y);
			if (e.Button != MouseButtons.Right || node == null)
				return;
			treeViewServers.SelectedNode = node;
			// The site marked by an earlier left click takes its own colours again (the active
			// site's mark goes with the selection).
			RefreshTreeControl();
		}

		private void treeViewServers_ItemDrag(object sender, ItemDragEventArgs e)
		{
			if (!enableDragDrop)
				return;
			if (e.Item is ChannelTreeNode || e.Item is GroupTreeNode)
				DoDragDrop(new DataObject(e.Item), DragDropEffects.All);
		}

		private void buttonConnect_Click(object sender, EventArgs e)
		{
			ServerTreeNode server = SelectedServer;
			if (server != null && !server.IsConnected)
				RequestConnect(server, false, false);
		}

		private void buttonDisconnect_Click(object sender, EventArgs e)
		{
			ServerTreeNode server = SelectedServer;
			if (server == null || !server.IsConnected)
				return;
			// Exports of the site that still run are stopped first, once the user agrees: the host
			// asks, and answers true when none run or the user agreed, false to keep the connection.
			server.ResponseResult = false;
			RaiseConnectionChanged(new ConnectionChangedEventArgs(CONNECTION_ACTION.SET_SELECTED_NODE_IN_TREE, new ServerTreeNode[] { server }));
			if (!server.ResponseResult)
				return;
			RaiseConnectionChanged(new ConnectionChangedEventArgs(CONNECTION_ACTION.STOP_RUNNING_SESSIONS, new ServerTreeNode[] { server }));
			RequestDisconnect(server);
		}

		private void buttonRemoveSite_Click(object sender, EventArgs e)
		{
			RemoveSite(SelectedServer);
		}

		private void buttonAddSite_Click(object sender, EventArgs e)
		{
			EditSite(null);
		}

		private void buttonEditSite_Click(object sender, EventArgs e)
		{
			ServerTreeNode server = SelectedServer;
			if (server != null)
				EditSite(server);
		}

		/// <summary>
		/// Opens the site dialog for a new site (_server null) or for _server; written beside the
		/// dialog, in ConnectionManagement.Sites.cs.
		/// </summary>
		partial void EditSite(ServerTreeNode _server);

		/// <summary>
		/// Tells the host a dialog opens (it keeps a list of the sub windows).
		/// </summary>
		private void RaiseSubWindowCreated(string _title)
		{
			if (SubWindowCreated != null)
				SubWindowCreated(this, _title);
		}

		private void RaiseConnectionChanged(ConnectionChangedEventArgs e)
		{
			if (ConnectionChanged != null)
				ConnectionChanged(this, e);
		}

		#endregion
	}
}
