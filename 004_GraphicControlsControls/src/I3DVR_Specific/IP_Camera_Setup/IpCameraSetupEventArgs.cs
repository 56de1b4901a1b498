using System;
using CPPWrapper;

namespace GraphicControls.Controls.PELBETRO_Specific.IP_Camera_Setup
{
    #region IpMessageEventArgs
    /// <summary>
    /// Inherited from EventArgs class for Message Pane.
    /// </summary>
    public class IpMessageEventArgs : EventArgs
    {
        /// <summary>
        /// Identifier of the message for the message pane. It is set once in the constructor and
        /// never changed.
        /// </summary>
        private Int32 messageID;
        
        /// <summary>
        /// Public constructor
        /// </summary>
        public IpMessageEventArgs(Int32 _messID)
        {
            messageID = _messID;
        }

        /// <summary>
        /// Property for MessageID
        /// </summary>
        public Int32 MessageID
        {
            get{return messageID;}
        }
    }
    #endregion

    #region IpCameraSetupEventArgs
    /// <summary>
    /// Inherited from EventArgs class for IP Camera Setup dialog.
    /// </summary>
    public class IpCameraSetupEventArgs : EventArgs
    {
        private IP_CAMERA_SETUP_ACTION action;
        private string[] modelNames;
        private IpCameraTreeListNode ipCamerasTreeListNode;
        private LocalIPListViewItem localIPListViewItem;
        private CSI3IPCamResponseMsg csI3IPCamResponseMsg;

        /// <summary>
        /// Public constructor
        /// </summary>
        public IpCameraSetupEventArgs(IP_CAMERA_SETUP_ACTION _action)
        {
            // Only the action is set, so model names, tree node, list item and response all stay
            // null.
            action = _action;
        }
        
        /// <summary>
        /// Public constructor
        /// </summary>
        public IpCameraSetupEventArgs(IP_CAMERA_SETUP_ACTION _action, string[] _modelNames) : this(_action, _modelNames, null)
        {
        }

        /// <summary>
        /// Public constructor
        /// </summary>
        public IpCameraSetupEventArgs(IP_CAMERA_SETUP_ACTION _action, IpCameraTreeListNode _ipCamerasTreeListNode) : this(_action, null, _ipCamerasTreeListNode)
        {
        }

        /// <summary>
        /// Public constructor
        /// </summary>
        public IpCameraSetupEventArgs(IP_CAMERA_SETUP_ACTION _action, string[] _modelNames, IpCameraTreeListNode _ipCamerasTreeListNode)
        {
            // Both two-argument overloads forward here, passing null for whichever argument they
            // do not take.
            action = _action;
            modelNames = _modelNames;
            ipCamerasTreeListNode = _ipCamerasTreeListNode;
        }
       
        /// <summary>
        /// Public constructor
        /// </summary>
        public IpCameraSetupEventArgs(IP_CAMERA_SETUP_ACTION _action, IpCameraTreeListNode _ipCamerasTreeListNode, LocalIPListViewItem _localIPListViewItem)
        {
            // Carries a tree node with a local IP list item. Model names and the response message
            // stay null.
            action = _action;
            ipCamerasTreeListNode = _ipCamerasTreeListNode;
            localIPListViewItem = _localIPListViewItem;
        }

        /// <summary>
        /// Public constructor.
        /// </summary>
        public IpCameraSetupEventArgs(IP_CAMERA_SETUP_ACTION _action, CSI3IPCamResponseMsg _csI3CamResponseMsg)
        {
            // Carries a camera response message. Model names, tree node and list item stay null.
            action = _action;
            csI3IPCamResponseMsg = _csI3CamResponseMsg;
        }

        /// <summary>
        /// Read-only property for IP Camera setup ACTION
        /// </summary>
        public IP_CAMERA_SETUP_ACTION Action
        {
            get{return action;}
        }

        /// <summary>
        /// Read-only property for Model Type
        /// </summary>
        public string[] ModelNames
        {
            // Returns the caller's array itself, so changes to its elements are seen by everyone
            // holding these arguments.
            get{return modelNames;}
        }

        /// <summary>
        /// Read-only property for IP Camera Settings with IpCameraTreeListNode.
        /// </summary>
        public IpCameraTreeListNode IPCameraSettings
        {
            get{return ipCamerasTreeListNode;}
        }

        /// <summary>
        /// Read-only property for IP Camera Settings with LocalIPListViewItem.
        /// </summary>
        public LocalIPListViewItem LocalIPCameraInfo
        {
            get{return localIPListViewItem;}
        }

        /// <summary>
        /// Writeable property for TELBERO IP Camera Response in CPPWrapper.CSI3IPCamResponseMsg class format.
        /// </summary>
        public CSI3IPCamResponseMsg I3IPCamResponse
        {
            get { return csI3IPCamResponseMsg; }
            // The only settable member, so a handler can replace the response after the arguments
            // are built.
            set { csI3IPCamResponseMsg = value; }
        }
    }
    #endregion

    #region EditIPCameraEventArgs
    /// <summary>
    /// Inherited from EventArgs for Edit IP Camera dialog.
    /// </summary>
    public class EditIPCameraEventArgs : EventArgs
    {
        private EDIT_IP_CAMERA_ACTION action;
        private LocalIPListViewItem localItem;
        private IPUserListViewItem[] userItems;
        private Boolean isEnable;
        /// <summary>
        /// Starts empty rather than null. IPAddress is null only if a constructor is passed a null
        /// address.
        /// </summary>
        string ipAddress = string.Empty;
        /// <summary>
        /// Stays at the enum's default value unless the error-type constructor is used.
        /// </summary>
        private EDIT_IP_CAMERA_ERROR_TYPE errorType;

        /// <summary>
        /// Public constructor
        /// </summary>
        public EditIPCameraEventArgs(EDIT_IP_CAMERA_ACTION _action)
        {
            // Only the action is set. isEnable stays false and the reference fields stay null.
            action = _action;
        }

        /// <summary>
        /// Public constructor
        /// </summary>
        public EditIPCameraEventArgs(EDIT_IP_CAMERA_ACTION _action, Boolean _isEnable)
        {
            action = _action;
            // This is the only constructor that sets isEnable. Every other overload leaves it
            // false.
            isEnable = _isEnable;
        }

        /// <summary>
        /// Public constructor
        /// </summary>
        public EditIPCameraEventArgs(EDIT_IP_CAMERA_ACTION _action, LocalIPListViewItem _localItem)
        {
            action = _action;
            localItem = _localItem;
        }

        /// <summary>
        /// Public constructor
        /// </summary>
        public EditIPCameraEventArgs(EDIT_IP_CAMERA_ACTION _action, string _ipAddress, IPUserListViewItem[] _userItems)
        {
            action = _action;
            // Overwrites the empty default, so a null argument makes IPAddress return null.
            ipAddress = _ipAddress;
            userItems = _userItems;
        }

        /// <summary>
        /// Public constructor.
        /// </summary>
        public EditIPCameraEventArgs(EDIT_IP_CAMERA_ACTION _action, string _ipAddress, EDIT_IP_CAMERA_ERROR_TYPE _errorType)
        {
            action = _action;
            ipAddress = _ipAddress;
            errorType = _errorType;
        }

        /// <summary>
        /// Read-only property for Edit IP Camera ACTION
        /// </summary>
        public EDIT_IP_CAMERA_ACTION Action
        {
            get{return action;}
        }

        /// <summary>
        /// Read-only property for local IP Camera Settings.
        /// </summary>
        public LocalIPListViewItem LocalIPItem
        {
            get { return localItem; }
        }
       
        /// <summary>
        /// Read-only property for IP Address.
        /// </summary>
        public String IPAddress
        {
            get { return ipAddress; }
        }

        /// <summary>
        /// Read-only property for IP User ListViewItem.
        /// </summary>
        public IPUserListViewItem[] IPUserItems
        {
            // Returns the caller's array itself, not a copy. It is null unless the address and
            // users constructor was used.
            get { return userItems; }
        }

        /// <summary>
        /// Read-only property for Enable/Disable DHCP IP.
        /// </summary>
        public Boolean IsEnable
        {
            get { return isEnable; }
        }

        /// <summary>
        /// Read-only property for Edit IP error type.
        /// </summary>
        public EDIT_IP_CAMERA_ERROR_TYPE ErrorType
        {
            get { return errorType; }
        }
    }
    #endregion
}
