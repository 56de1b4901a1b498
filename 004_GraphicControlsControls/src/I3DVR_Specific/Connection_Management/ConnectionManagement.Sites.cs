/*
 * Opens the site dialog for a new site (a null server) or for an existing one, and fills it with
 * the current sites and the site's own values. Around the modal dialog it raises SET_SKIP_FOCUS
 * twice, the first time marked as modifying. After a confirmed dialog it announces a rename of a
 * connected site, removes the old entry when the address changed, and then adds or updates the
 * site from the dialog's values.
 */
using System;
using System.Collections;
using System.Windows.Forms;

using CSEnvironment;

namespace GraphicControls.Controls.PELBETRO_Specific.Connection_Management
{
	/// <summary>
	/// The part of the site tree that stands on the site dialog.
	/// </summary>
	public partial class ConnectionManagement
	{
		/// <summary>
		/// Created on first use and reused by later calls; InitSelectedServer fills it again on
		/// every call.
		/// </summary>
		private NewSiteForm newSiteForm;

		partial void EditSite(ServerTreeNode _server)
		{
			if (newSiteForm == null)
				newSiteForm = new NewSiteForm();
			newSiteForm.CurrentUICulture = CurrentUICulture;

			ArrayList servers = new ArrayList();
			ArrayList connected = new ArrayList();
			foreach (ServerTreeNode s in Servers)
			{
				servers.Add(s.ServerIp);
				if (s.IsConnected)
					connected.Add(s.ServerIp);
			}
			bool isAddNew = _server == null;
			// A site whose cameras are favorites in a group warns before its address changes.
			bool hasFavorite = false;
			// For a new site this stays false: isAddNew is checked first, so _server is never
			// read.
			foreach (ChannelTreeNode favorite in FavoriteChannels)
				hasFavorite |= !isAddNew && SameServer(favorite.Server, _server.ServerIp);
			// A new site gets empty fields, port 17221 and the root folder's path. An existing
			// site passes its own values, with the port taken from its address by
			// Util.ExtractPort.
			newSiteForm.InitSelectedServer(
				isAddNew ? "" : _server.ID,
				isAddNew ? "" : _server.ServerName,
				isAddNew ? "" : _server.ServerIp,
				isAddNew ? "" : _server.UserName,
				isAddNew ? "" : _server.Password,
				isAddNew ? 17221 : Util.ExtractPort(_server.ServerIp),
				"", "", servers, connected, isAddNew, Groups, isAddNew ? FolderPath(rootNode) : _server.Path, rootNode.Text, hasFavorite);

			RaiseSubWindowCreated(newSiteForm.Text);
			ConnectionChangedEventArgs skipFocus = new ConnectionChangedEventArgs(CONNECTION_ACTION.SET_SKIP_FOCUS, new ServerTreeNode[] { _server });
			skipFocus.bModifying = true;
			RaiseConnectionChanged(skipFocus);
			newSiteForm.ShowDialog(this);
			skipFocus = new ConnectionChangedEventArgs(CONNECTION_ACTION.SET_SKIP_FOCUS, new ServerTreeNode[] { _server });
			RaiseConnectionChanged(skipFocus);
			// Zero means the dialog was closed without confirming, and nothing is changed.
			if (newSiteForm.IsAddServer == 0)
				return;
			if (!isAddNew && _server.IsConnected && _server.ServerName != newSiteForm.ServerName)
			{
				ConnectionChangedEventArgs renamed = new ConnectionChangedEventArgs(CONNECTION_ACTION.NETWORK_SERVER_NAME_CHANGED, new ServerTreeNode[] { _server });
				renamed.newName = newSiteForm.ServerName;
				RaiseConnectionChanged(renamed);
			}
			// A changed address removes the old entry first, so AddOrUpdateSite adds a new entry
			// instead of updating. A new site uses the path chosen in the dialog; an existing one
			// keeps its own path.
			if (!isAddNew && !SameServer(_server.ServerIp, newSiteForm.ServerIP))
				RemoveSite(_server);
			AddOrUpdateSite(isAddNew ? newSiteForm.SelectedNodePath : _server.Path, newSiteForm.ServerID, newSiteForm.ServerName, newSiteForm.ServerIP, newSiteForm.Port,
				newSiteForm.Username, newSiteForm.Password);
		}
	}
}
