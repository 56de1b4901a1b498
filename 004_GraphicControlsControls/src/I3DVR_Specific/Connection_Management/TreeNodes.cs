using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

using CSEnvironment;
using CPPWrapper;
using GraphicControls.Controls.PELBETRO_Specific.OutlookTitlebar;

namespace GraphicControls.Controls.PELBETRO_Specific.Connection_Management
{
	#region Delegates

	public delegate void ConnectionChangedEventHandler(object Sender, ConnectionChangedEventArgs e);
	public delegate void TreeControlIndicatorsChangedHandler(object Sender, CSI3CSCButtonIndicatorsArgs e);
	public delegate void TreeControlActiveServerChangedHandler(object Sender, ServerTreeNode e);

	#endregion

	#region ServerTreeNode

	/// <summary>
	/// A recorder (site) of the connection tree. ServerIp ("ip" or "ip:port") is its key and its
	/// Name, as the main window names the recorder; ServerName is the site's name, which the tree
	/// shows. Its children are the channel, sensor and control groups.
	/// </summary>
	public class ServerTreeNode : TreeNode
	{
		private string path = string.Empty;
		private string id = string.Empty;
		private string serverIp = string.Empty;
		private string serverName = string.Empty;
		private string pacID = string.Empty;
		private int port;
		private string userName = string.Empty;
		private string password = string.Empty;
		private int originPosition;
		private bool isConnected;

		/// <summary>
		/// The host's answer to SET_SELECTED_NODE_IN_TREE: true when no export of this site runs
		/// or the user agreed to stop them, false to keep the connection.
		/// </summary>
		public bool ResponseResult;

		public ServerTreeNode(string _path, string _id, string _name, string _serverIp, int _port, string _userName, string _password)
			: base(_name)
		{
			path = _path == null ? string.Empty : _path;
			id = _id == null ? string.Empty : _id;
			serverIp = _serverIp == null ? string.Empty : _serverIp;
			port = _port;
			userName = _userName == null ? string.Empty : _userName;
			password = _password == null ? string.Empty : _password;
			serverName = _name == null ? string.Empty : _name;
			// The root of the tree has no address and is named by its text ("Servers").
			Name = serverIp.Length > 0 ? serverIp : serverName;
		}

		public string Path			{ get { return path; }			set { path = value; } }
		public string ID			{ get { return id; }			set { id = value; } }
		public string ServerIp		{ get { return serverIp; }		set { serverIp = value; } }
		public string ServerName	{ get { return serverName; }	set { serverName = value; } }
		public string PACID			{ get { return pacID; }			set { pacID = value; } }
		public int Port				{ get { return port; }			set { port = value; } }
		public string UserName		{ get { return userName; }		set { userName = value; } }
		public string Password		{ get { return password; }		set { password = value; } }
		public int OriginPosition	{ get { return originPosition; }	set { originPosition = value; } }
		public bool IsConnected		{ get { return isConnected; }	set { isConnected = value; } }

		/// <summary>
		/// The group of the given kind, created (in CHANNEL, SENSOR, CONTROL order) when missing.
		/// </summary>
		internal GroupTreeNode GetGroup(NODE_DESCRIPTION _kind, string _text)
		{
			foreach (TreeNode node in Nodes)
			{
				GroupTreeNode group = node as GroupTreeNode;
				if (group != null && group.NodeDesctiption == _kind)
					return group;
			}
			GroupTreeNode newGroup = new GroupTreeNode(_text, path, serverIp, _kind);
			int index = 0;
			while (index < Nodes.Count && Nodes[index] is GroupTreeNode && ((GroupTreeNode)Nodes[index]).NodeDesctiption < _kind)
				index++;
			Nodes.Insert(index, newGroup);
			return newGroup;
		}

		/// <summary>
		/// A copy of the site; with _withChildren, of its groups and channels too.
		/// </summary>
		public ServerTreeNode CloneServer(bool _withChildren)
		{
			ServerTreeNode copy = new ServerTreeNode(path, id, serverName, serverIp, port, userName, password);
			copy.serverName = serverName;
			copy.pacID = pacID;
			copy.originPosition = originPosition;
			copy.isConnected = isConnected;
			copy.ImageIndex = ImageIndex;
			copy.SelectedImageIndex = SelectedImageIndex;
			if (_withChildren)
				foreach (TreeNode node in Nodes)
					if (node is GroupTreeNode)
						copy.Nodes.Add(((GroupTreeNode)node).CloneGroup());
			return copy;
		}
	}

	#endregion

	#region GroupTreeNode

	/// <summary>
	/// A group of a site (its cameras, sensors or controls).
	/// </summary>
	public class GroupTreeNode : TreeNode
	{
		private string path = string.Empty;
		private string serverIP = string.Empty;
		private NODE_DESCRIPTION nodeDescription;
		private int originPosition;
		private int sortedView;

		public GroupTreeNode(string _name, string _path, string _serverIP, NODE_DESCRIPTION _nodeDescription)
			: base(_name)
		{
			Name = _name;
			path = _path == null ? string.Empty : _path;
			serverIP = _serverIP == null ? string.Empty : _serverIP;
			nodeDescription = _nodeDescription;
		}

		public string Path					{ get { return path; }				set { path = value; } }
		public string ServerIP				{ get { return serverIP; }			set { serverIP = value; } }
		public NODE_DESCRIPTION NodeDesctiption	{ get { return nodeDescription; } }
		public int OriginPosition			{ get { return originPosition; }	set { originPosition = value; } }
		public int SortedView				{ get { return sortedView; }		set { sortedView = value; } }

		/// <summary>
		/// Adds the channel in Id order; a node with the same Id is replaced, so an update keeps
		/// one node per Id.
		/// </summary>
		internal void AddOrUpdate(ChannelTreeNode _channel)
		{
			int index = 0;
			for (; index < Nodes.Count; index++)
			{
				ChannelTreeNode node = Nodes[index] as ChannelTreeNode;
				if (node == null)
					continue;
				if (node.Id == _channel.Id)
				{
					Nodes.RemoveAt(index);
					break;
				}
				if (node.Id > _channel.Id)
					break;
			}
			Nodes.Insert(index, _channel);
		}

		internal GroupTreeNode CloneGroup()
		{
			GroupTreeNode copy = new GroupTreeNode(Name, path, serverIP, nodeDescription);
			copy.originPosition = originPosition;
			copy.sortedView = sortedView;
			copy.ImageIndex = ImageIndex;
			copy.SelectedImageIndex = SelectedImageIndex;
			foreach (TreeNode node in Nodes)
				if (node is ChannelTreeNode)
					copy.Nodes.Add(((ChannelTreeNode)node).CloneChannel());
			return copy;
		}
	}

	#endregion

	#region ChannelTreeNode

	/// <summary>
	/// A camera, sensor or control of a site. Id is its number on the recorder, Server the site's
	/// ServerIp.
	/// </summary>
	public class ChannelTreeNode : TreeNode
	{
		private int id;
		private int index;
		private string description = string.Empty;
		private string server = string.Empty;
		private string nameOfServer = string.Empty;
		private string serverID = string.Empty;
		private string serverName = string.Empty;
		private string path = string.Empty;
		private Size resolution = Size.Empty;
		private int originPosition;
		private NODE_DESCRIPTION nodeDescription;
		private bool viewExists;

		/// <summary>
		/// Whether the channel may be shown (enabled on the recorder and allowed to the user).
		/// </summary>
		public bool bIsConnected;

		public ChannelTreeNode(int _index, int _id, string _name, string _description, string _server, bool _enable,
			NODE_DESCRIPTION _nodeDescription, bool _viewExists, string _path)
			: base(_name)
		{
			index = _index;
			id = _id;
			Name = _name;
			description = _description == null ? string.Empty : _description;
			server = _server == null ? string.Empty : _server;
			bIsConnected = _enable;
			nodeDescription = _nodeDescription;
			viewExists = _viewExists;
			path = _path == null ? string.Empty : _path;
		}

		public ChannelTreeNode(int _id, string _name, string _description, string _server, bool _enable,
			NODE_DESCRIPTION _nodeDescription, bool _viewExists, string _path)
			: this(_id, _id, _name, _description, _server, _enable, _nodeDescription, _viewExists, _path)
		{
		}

		public ChannelTreeNode(int _id, string _name, string _description, string _server, bool _enable,
			NODE_DESCRIPTION _nodeDescription, string _path)
			: this(_id, _id, _name, _description, _server, _enable, _nodeDescription, false, _path)
		{
		}

		public int Id						{ get { return id; } }
		public int Index					{ get { return index; } }
		public string Description			{ get { return description; }		set { description = value; } }
		public string Server				{ get { return server; }			set { server = value; } }
		public string NameOfServer			{ get { return nameOfServer; }		set { nameOfServer = value; } }
		public string ServerID				{ get { return serverID; }			set { serverID = value; } }
		public string ServerName			{ get { return serverName; }		set { serverName = value; } }
		public string Path					{ get { return path; }				set { path = value; } }
		public Size Resolution				{ get { return resolution; }		set { resolution = value; } }
		public int OriginPosition			{ get { return originPosition; }	set { originPosition = value; } }
		public NODE_DESCRIPTION NodeDesctiption	{ get { return nodeDescription; } }
		public bool ViewExists				{ get { return viewExists; }		set { viewExists = value; } }

		internal ChannelTreeNode CloneChannel()
		{
			ChannelTreeNode copy = new ChannelTreeNode(index, id, Name, description, server, bIsConnected, nodeDescription, viewExists, path);
			copy.nameOfServer = nameOfServer;
			copy.serverID = serverID;
			copy.serverName = serverName;
			copy.resolution = resolution;
			copy.originPosition = originPosition;
			copy.ImageIndex = ImageIndex;
			copy.SelectedImageIndex = SelectedImageIndex;
			return copy;
		}
	}

	#endregion

	#region Event arguments

	/// <summary>
	/// A request of the connection tree to the host (connect, disconnect, store a site ...).
	/// </summary>
	public class ConnectionChangedEventArgs : EventArgs
	{
		private CONNECTION_ACTION action;
		private ServerTreeNode[] server = new ServerTreeNode[0];
		private GroupTreeNode[] group = new GroupTreeNode[0];
		private ChannelTreeNode[] channel = new ChannelTreeNode[0];
		private int sortCriteria;
		private ArrayList array = new ArrayList();

		public bool bIsMultiConnect;
		public bool bNeedDisplayImage;
		public bool bDragDropAction;
		/// <summary>SET_SKIP_FOCUS: true while the tree edits a site.</summary>
		public bool bModifying;
		/// <summary>NETWORK_SERVER_NAME_CHANGED: the site's new name.</summary>
		public string newName = string.Empty;

		public ConnectionChangedEventArgs(CONNECTION_ACTION _action, ServerTreeNode[] _server)
		{
			action = _action;
			server = _server;
		}

		public ConnectionChangedEventArgs(CONNECTION_ACTION _action, GroupTreeNode[] _group, int _sortCriteria)
		{
			action = _action;
			group = _group;
			sortCriteria = _sortCriteria;
		}

		public ConnectionChangedEventArgs(CONNECTION_ACTION _action, ChannelTreeNode[] _channel)
		{
			action = _action;
			channel = _channel;
		}

		/// <summary>
		/// Asks the host to connect the servers in _servers (ServerIp strings) one after another.
		/// </summary>
		public ConnectionChangedEventArgs(ArrayList _servers, bool _needDisplayImage)
		{
			action = CONNECTION_ACTION.ADD_MULTIPLE_CONNECTION_TIMEOUT_TIMER;
			array = _servers;
			bIsMultiConnect = true;
			bNeedDisplayImage = _needDisplayImage;
		}

		public CONNECTION_ACTION Action		{ get { return action; } }
		public ServerTreeNode[] Server		{ get { return server; } }
		public GroupTreeNode[] Group		{ get { return group; } }
		public ChannelTreeNode[] Channel	{ get { return channel; } }
		public int SortCriteria				{ get { return sortCriteria; } }
		public ArrayList Array				{ get { return array; } }
	}

	#endregion
}
