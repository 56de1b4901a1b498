using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Xml;

namespace CPPWrapper
{
    /// <summary>
    /// The site tree of the connection panel as the engine keeps it across runs: the sites (a
    /// CSServer each, named by address in server_name), the groups and the channels the panel
    /// stores (CSM_NET_ADD_TO_FAVORITE, CSM_NET_ADD_TO_MEMORY, CSM_PROP_UPDATE_SERV_CONF_INFO,
    /// CSM_NET_SORT_SERVER, CSM_NET_*_GROUP, CSM_NET_*_CHANNEL). Every change is written to
    /// ServerTree.xml in the program's folder, beside the interface's own Config.xml; at start
    /// the tree goes back to the interface (SendServerList).
    /// </summary>
    internal static partial class ClientEngine
    {
        #region Site tree

        static string SiteTreeFile
        {
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ServerTree.xml"); }
        }

        static List<CSServer> m_servers;
        static List<CSGroup> m_groups;
        static List<CSFvrChannel> m_channels;

        /// <summary>
        /// Stores a change of the site tree; false for a request that is not one.
        /// </summary>
        static bool HandleSiteTree(CS_MSG _message, object _param)
        {
            LoadSiteTree();
            switch (_message)
            {
                case CS_MSG.CSM_NET_ADD_TO_FAVORITE:
                case CS_MSG.CSM_NET_ADD_TO_MEMORY:
                case CS_MSG.CSM_PROP_UPDATE_SERV_CONF_INFO:
                    foreach (CSServer s in ((CSServerStruct)_param).lgnStruct)
                        Put(m_servers, s, x => Text(x.server_name) == Text(s.server_name));
                    break;
                case CS_MSG.CSM_NET_SORT_SERVER:
                    // The panel sends all its sites in their new order; a site it no longer has
                    // was removed.
                    m_servers = new List<CSServer>(((CSServerStruct)_param).lgnStruct);
                    break;
                case CS_MSG.CSM_NET_ADD_GROUP:
                case CS_MSG.CSM_NET_ADD_GROUP_2:
                case CS_MSG.CSM_NET_UPDATE_GROUP:
                case CS_MSG.CSM_NET_UPDATE_GROUP_2:
                    foreach (CSGroup g in ((CSGroupStruct)_param).grpStruct)
                        Put(m_groups, g, x => Text(x.path) == Text(g.path) && Text(x.group_name) == Text(g.group_name));
                    break;
                case CS_MSG.CSM_NET_SORT_GROUP:
                case CS_MSG.CSM_NET_SORT_GROUP_2:
                    // The panel sends all its groups in their order; a group it no longer has
                    // was removed.
                    m_groups = new List<CSGroup>(((CSGroupStruct)_param).grpStruct);
                    break;
                case CS_MSG.CSM_NET_ADD_CHANNEL:
                case CS_MSG.CSM_NET_UPDATE_CHANNEL:
                    foreach (CSFvrChannel c in ((CSFvrChannelStruct)_param).fvrStruct)
                        Put(m_channels, c, x => Text(x.path) == Text(c.path) && Text(x.serverip) == Text(c.serverip) && x.channelid == c.channelid);
                    break;
                case CS_MSG.CSM_NET_SORT_CHANNEL:
                    // All the favorite channels of the panel, as for the groups.
                    m_channels = new List<CSFvrChannel>(((CSFvrChannelStruct)_param).fvrStruct);
                    break;
                default:
                    return false;
            }
            SaveSiteTree();
            return true;
        }

        /// <summary>
        /// The tree kept from earlier runs, for the interface: its groups
        /// (CS_RESPONSE_GET_GROUP_LIST), favorite channels (CS_RESPONSE_GET_FAVORITE_CHANNEL_LIST),
        /// then its sites (CS_RESPONSE_GET_SERVER_LIST), which complete it.
        /// </summary>
        static void SendServerList()
        {
            lock (m_lock)
                m_servers = null;
            LoadSiteTree();
            CSGroupStruct groups = new CSGroupStruct();
            groups.grpStruct = m_groups.ToArray();
            Reply(CS_MSG.CS_RESPONSE_GET_GROUP_LIST, groups, CS_RETURN_VALUE.SUCCESS);
            CSFvrChannelStruct channels = new CSFvrChannelStruct();
            channels.fvrStruct = m_channels.ToArray();
            Reply(CS_MSG.CS_RESPONSE_GET_FAVORITE_CHANNEL_LIST, channels, CS_RETURN_VALUE.SUCCESS);
            CSServerStruct servers = new CSServerStruct();
            servers.lgnStruct = m_servers.ToArray();
            Reply(CS_MSG.CS_RESPONSE_GET_SERVER_LIST, servers, CS_RETURN_VALUE.SUCCESS);
        }

        static void Put<T>(List<T> _items, T _item, Predicate<T> _same)
        {
            int index = _items.FindIndex(_same);
            if (index < 0)
                _items.Add(_item);
            else
                _items[index] = _item;
        }

        /// <summary>
        /// Reads the file once per start; a missing file is an empty tree.
        /// </summary>
        static void LoadSiteTree()
        {
            if (m_servers != null)
                return;
            m_servers = new List<CSServer>();
            m_groups = new List<CSGroup>();
            m_channels = new List<CSFvrChannel>();
            if (!File.Exists(SiteTreeFile))
                return;
            XmlDocument doc = new XmlDocument();
            doc.Load(SiteTreeFile);
            foreach (XmlElement e in doc.DocumentElement.ChildNodes)
            {
                if (e.Name == "server")
                {
                    CSServerStruct one = new CSServerStruct();
                    one.Init(1);
                    m_servers.Add(ReadItem(e, one.lgnStruct[0]));
                }
                else if (e.Name == "group")
                {
                    CSGroupStruct one = new CSGroupStruct();
                    one.Init(1);
                    m_groups.Add(ReadItem(e, one.grpStruct[0]));
                }
                else if (e.Name == "channel")
                {
                    CSFvrChannelStruct one = new CSFvrChannelStruct();
                    one.Init(1);
                    m_channels.Add(ReadItem(e, one.fvrStruct[0]));
                }
            }
        }

        static void SaveSiteTree()
        {
            XmlDocument doc = new XmlDocument();
            XmlElement root = doc.CreateElement("tree");
            doc.AppendChild(root);
            foreach (CSServer s in m_servers)
                root.AppendChild(WriteItem(doc, "server", s));
            foreach (CSGroup g in m_groups)
                root.AppendChild(WriteItem(doc, "group", g));
            foreach (CSFvrChannel c in m_channels)
                root.AppendChild(WriteItem(doc, "channel", c));
            doc.Save(SiteTreeFile);
        }

        /// <summary>
        /// One record as an element, a field an attribute (texts without their trailing zeros).
        /// </summary>
        static XmlElement WriteItem(XmlDocument _doc, string _name, object _item)
        {
            XmlElement e = _doc.CreateElement(_name);
            foreach (FieldInfo f in _item.GetType().GetFields())
            {
                object value = f.GetValue(_item);
                e.SetAttribute(f.Name, value is sbyte[] ? Text((sbyte[])value) : Convert.ToString(value, CultureInfo.InvariantCulture));
            }
            return e;
        }

        static T ReadItem<T>(XmlElement _e, T _item)
        {
            foreach (FieldInfo f in typeof(T).GetFields())
            {
                string value = _e.GetAttribute(f.Name);
                if (f.FieldType == typeof(sbyte[]))
                {
                    // The path has no fixed size: it is sized to its text, as the interface does.
                    sbyte[] text = (sbyte[])f.GetValue(_item) ?? new sbyte[value.Length + 1];
                    SetText(value, text);
                    f.SetValue(_item, text);
                }
                else if (f.FieldType == typeof(int))
                    f.SetValue(_item, int.Parse(value.Length == 0 ? "0" : value, CultureInfo.InvariantCulture));
                else if (f.FieldType == typeof(bool))
                    f.SetValue(_item, value == bool.TrueString);
            }
            return _item;
        }

        #endregion
    }
}
