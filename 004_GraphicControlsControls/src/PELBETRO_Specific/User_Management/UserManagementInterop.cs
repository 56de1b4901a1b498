using System.Text;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using CSEnvironment;
using CPPWrapper;

namespace GraphicControls.Controls.PELBETRO_Specific.User_Management
{
	/// <summary>
	/// Converts user management trees between managed and native nodes.
	/// </summary>
	public class UserManagementInterop
	{
		/// <summary>
		/// Walks the managed tree depth first, cloning each child under _clone before recursing, so
		/// sibling order and nesting are kept. Every native node gets the fixed description "No
		/// Description".
		/// </summary>
		public static unsafe void SetUMNodesToCS(TreeNodeUM _parent, CSTreeNodeUM _clone)
		{
			CSTreeNodeUM tempNode;
			
			foreach (TreeNodeUM parentNode in _parent.Nodes)
			{
				// Each string is copied to unmanaged ANSI memory with StringToHGlobalAnsi;
				// characters outside the ANSI code page may not survive the copy.
				System.IntPtr ptrName = Marshal.StringToHGlobalAnsi( parentNode.NodeText);
				sbyte* pwcsName =(sbyte*) ptrName.ToPointer();
				
				System.IntPtr prtDescription = Marshal.StringToHGlobalAnsi( "No Description");
				sbyte* sbDescription =(sbyte*) prtDescription.ToPointer();

				System.IntPtr ptrPassword = Marshal.StringToHGlobalAnsi( parentNode.NodePassword);
				sbyte* pwcsPassword =(sbyte*) ptrPassword.ToPointer();
				
				tempNode = new CSTreeNodeUM(
					pwcsName,
					sbDescription,
					pwcsPassword,
					parentNode.NodeType, 
					(int)parentNode.NodePrivilege, 
					parentNode.NodePrivilegeMask,
					parentNode.NodeChecked
					);
				_clone.Nodes.Add(tempNode);
				SetUMNodesToCS(parentNode, tempNode); 
			}
		}



		/// <summary>
		/// Rebuilds the managed tree from the native one, recursing into each child after it is
		/// added. Passwords are copied only for camera nodes.
		/// </summary>
		public static void GetUMNodesFromCS(CSTreeNodeUM _parent, TreeNodeUM _clone, bool _nodePrivilegeChangeable, bool _propagateChanges, System.Globalization.CultureInfo cultureInfo)
		{
			string		nodeText;
			TreeNodeUM	tempNode;			
	
			
			foreach (CSTreeNodeUM parentNode in _parent.Nodes)
			{
				nodeText = 	StringUtils.CopySbyteArrayToString(parentNode.NodeText);
									
				tempNode = new TreeNodeUM(
					nodeText, 			
					parentNode.NodeType, 
					(PERMISSION_PRIVILEGE)parentNode.NodePrivilege, 
					parentNode.NodePrivilegeMask, 
					_nodePrivilegeChangeable,
					parentNode.NodeChecked,
					_propagateChanges,  
					cultureInfo
					);

				/* 
				 * Now we append NTSC or PAL signal at the end of the camera name if the channel is analog channel. 
				 */
                string nodeName = StringUtils.CopySbyteArrayToString( _parent.NodeText );
                // Only children of the node named "Channels" get a suffix. It is the text from the
                // last ':' to the end of the new node's Text, appended after a space.
                if (nodeName == "Channels")
                {
                    // If Text has no ':', the scan stops at -1 and the copy loop below runs no
                    // times; an empty Text gives -1 too, with the same result.
                    int nameLength = tempNode.Text.Length - 1;
				
                    // Get the last index of ':' 
                    while ( nameLength >= 0 && tempNode.Text[nameLength] != ':' )
                        nameLength--;


                    System.Text.StringBuilder digitalSign = new StringBuilder();
                    for (int n = nameLength; nameLength >= 0 && n < tempNode.Text.Length; n++)
                        digitalSign.Append( tempNode.Text[n] );

                    // Example: Text "Cam1:NTSC" gives suffix ":NTSC" and "Cam1 :NTSC".
                    tempNode.Text = nodeText + " "+ digitalSign.ToString();
                }		

				if (parentNode.NodeType == CS_UM_NODE_TYPE.CS_UM_NODE_CAMERA)
				{
					tempNode.NodePassword = StringUtils.CopySbyteArrayToString(parentNode.NodePassword);
				}

				_clone.Nodes.Add(tempNode);  
				GetUMNodesFromCS(parentNode, tempNode, _nodePrivilegeChangeable, _propagateChanges, cultureInfo);	
			}
			
		}


        /// <summary>
        /// Same as above, optionally showing the "RealTime" node as "Ext Spot".
        /// </summary>
        public static void GetUMNodesFromCS(CSTreeNodeUM _parent, TreeNodeUM _clone, bool _nodePrivilegeChangeable, bool _bDisplayExtSpot, bool _propagateChanges, System.Globalization.CultureInfo cultureInfo)
        {
            string nodeText;
            TreeNodeUM tempNode;


            foreach (CSTreeNodeUM parentNode in _parent.Nodes)
            {
                nodeText = StringUtils.CopySbyteArrayToString(parentNode.NodeText);

                tempNode = new TreeNodeUM(
                    nodeText,
                    parentNode.NodeType,
                    (PERMISSION_PRIVILEGE)parentNode.NodePrivilege,
                    parentNode.NodePrivilegeMask,
                    _nodePrivilegeChangeable,
                    parentNode.NodeChecked,
                    _propagateChanges,
                    cultureInfo
                    );

                /*
                 * Now we append NTSC or PAL signal at the end of the camera name if the channel is analog channel. 
                 */
                string nodeName = StringUtils.CopySbyteArrayToString(_parent.NodeText);
                if (nodeName == "Channels")
                {
                    int nameLength = tempNode.Text.Length - 1;

                    // Get the last index of ':' 
                    while (nameLength >= 0 && tempNode.Text[nameLength] != ':')
                        nameLength--;


                    System.Text.StringBuilder digitalSign = new StringBuilder();
                    for (int n = nameLength; nameLength >= 0 && n < tempNode.Text.Length; n++)
                        digitalSign.Append(tempNode.Text[n]);

                    // Same suffix rule as the overload above; the "Ext Spot" rename below runs
                    // after it, so it compares the node's NodeText.
                    tempNode.Text = nodeText + " " + digitalSign.ToString();
                }

                // Changing RealTime to Ext Spot
                if (_bDisplayExtSpot && "RealTime" == tempNode.NodeText)
                {
                    // Matching is exact and case sensitive; only the displayed name changes.
                    tempNode.NodeText = "Ext Spot";
                }

                if (parentNode.NodeType == CS_UM_NODE_TYPE.CS_UM_NODE_CAMERA)
                {
                    tempNode.NodePassword = StringUtils.CopySbyteArrayToString(parentNode.NodePassword);
                }

                _clone.Nodes.Add(tempNode);
                GetUMNodesFromCS(parentNode, tempNode, _nodePrivilegeChangeable, _bDisplayExtSpot, _propagateChanges, cultureInfo);
            }

        }
		
	}
}
