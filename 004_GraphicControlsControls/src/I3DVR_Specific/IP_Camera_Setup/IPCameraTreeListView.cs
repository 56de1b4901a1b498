/*
 * Removes camera nodes from the tree under its first root node, nodes[0], whose children are
 * either single-input cameras or multi-input group nodes holding camera children. RemoveNode picks
 * a branch by node type: clear every camera, drop a matching group, or find a single camera either
 * at top level or inside a group. IP addresses are compared case-sensitively with the invariant
 * culture, and each branch stops at its first match.
 */
using System;
using System.Management;
using System.Globalization;
using System.Net.NetworkInformation;
using System.Windows.Forms;
using CPPWrapper;
using GraphicControls.Controls.Tree_n_List_Views;

namespace GraphicControls.Controls.PELBETRO_Specific.IP_Camera_Setup
{
    #region IPCameraTreeListView
    /// <summary>
    /// Inherit from TreeListView Control.
    /// </summary>
    internal class IPCameraTreeListView : TreeListView
    {
        /// <summary>
        /// Remove IP Camera node.
        /// </summary>
        internal void RemoveNode(String _ipAddress, Int32 _port, IP_CAMERA_NODE_TYPE _nodeType, Int32 _cameraIndex)
        {
            // If removing all cameras
            if (_nodeType == IP_CAMERA_NODE_TYPE.ALL_CAMERAS)
            {
                // All cameras under the first root are dropped; the root node itself stays.
                nodes[0].Nodes.Clear();
                return;
            }

            // If removing Multi Input camera directly 
            if (_nodeType == IP_CAMERA_NODE_TYPE.MULTI_INPUT_CAMERA)
            {
                for (Int32 i = 0; i < nodes[0].Nodes.Count; i++)
                {
                    // A group matches on IP address and port only; its child cameras are removed
                    // along with it.
                    if (((IpCameraTreeListNode)nodes[0].Nodes[i]).NodeType == IP_CAMERA_NODE_TYPE.MULTI_INPUT_CAMERA &&
                       (String.Compare(((IpCameraTreeListNode)nodes[0].Nodes[i]).IPAddress, _ipAddress, false, CultureInfo.InvariantCulture) == 0) &&
                        (((IpCameraTreeListNode)nodes[0].Nodes[i]).Port == _port))
                    {
                        nodes[0].Nodes.Remove(nodes[0].Nodes[i]);
                        return;
                    }
                }
            }

            // If removing Single Input camera
            else if (_nodeType == IP_CAMERA_NODE_TYPE.SINGLE_INPUT_CAMERA)
            {
                for (Int32 i = 0; i < nodes[0].Nodes.Count; i++)
                {
                    // Each group is searched for the camera first; a top-level single camera is
                    // matched in the branch below.
                    if (((IpCameraTreeListNode)nodes[0].Nodes[i]).NodeType == IP_CAMERA_NODE_TYPE.MULTI_INPUT_CAMERA)
                    {
                        Boolean found = false;
                        // If removing single input camera included MI camera node
                        for (Int32 j = 0; j < nodes[0].Nodes[i].Nodes.Count; j++)
                        {
                            // The child's IP address and camera index are checked, but the port is
                            // taken from the enclosing group node.
                            if (String.Compare(((IpCameraTreeListNode)nodes[0].Nodes[i].Nodes[j]).IPAddress, _ipAddress, false, CultureInfo.InvariantCulture) == 0 &&
                                (((IpCameraTreeListNode)nodes[0].Nodes[i].Nodes[j]).IPCameraIndex == _cameraIndex) &&
                                (((IpCameraTreeListNode)nodes[0].Nodes[i]).Port == _port))
                            {
                                nodes[0].Nodes[i].Nodes.Remove(nodes[0].Nodes[i].Nodes[j]);
                                found = true;
                                break;
                            }
                        }

                        // When nothing matched inside this group, the outer loop goes on to the
                        // next top-level node.
                        if (found)
                        {
                            // Move non Multi Input Tree Node to Global
                            IpCameraTreeListNode ipCamerasNode = (IpCameraTreeListNode)nodes[0].Nodes[i].Nodes[0];
                            ipCamerasNode.ShowSubItems = true;

                            // With one camera left, the group is dissolved. For example, a group
                            // holding cameras 1 and 2 loses camera 2, so camera 1 is promoted to
                            // top level, its index is hidden and its label becomes its model name.
                            // Add appends, so the promoted node ends up last in the list.
                            if (nodes[0].Nodes[i].Nodes.Count == 1)
                            {
                                nodes[0].Nodes.RemoveAt(i);
                                ipCamerasNode.DisplayIPCameraIndex = false;
                                ipCamerasNode.Text = ipCamerasNode.Model;
                                nodes[0].Nodes.Add(ipCamerasNode);
                            }
                            // The search ends here even when the group keeps two or more cameras.
                            return;
                        }
                    }
                    else if (((IpCameraTreeListNode)nodes[0].Nodes[i]).NodeType == IP_CAMERA_NODE_TYPE.SINGLE_INPUT_CAMERA &&
                        String.Compare(((IpCameraTreeListNode)nodes[0].Nodes[i]).IPAddress, _ipAddress, false, CultureInfo.InvariantCulture) == 0 &&
                        (((IpCameraTreeListNode)nodes[0].Nodes[i]).IPCameraIndex == _cameraIndex) &&
                        (((IpCameraTreeListNode)nodes[0].Nodes[i]).Port == _port))
                    {
                        // Returning right after the removal means the loop never reads an index
                        // that has shifted.
                        nodes[0].Nodes.Remove(nodes[0].Nodes[i]);
                        return;
                    }
                }
            }   // end else if
        }
    }
    #endregion
}
