using System.Collections.Generic;
using System.Linq;
using Recorder;

namespace CPPWrapper
{
    internal static partial class ClientEngine
    {
        #region IP cameras on the recorder's network

        /// <summary>
        /// The IP camera dialogs' requests, on the IP cameras of the target recorder's network: a
        /// search for a model (the search dialog's SEARCH_LOCAL_IP_ADDRESS, the edit dialog's
        /// CSM_GET_CAMERA_INSTALL_INFO_R) is answered with the install record of each camera of
        /// that model; the camera of an install record's MAC address takes its address, port, mask
        /// and gateway, refused when another camera has that address; a camera's user accounts
        /// are read or replaced (refused for an address and port no camera has); a login set on a
        /// camera (CSM_DVR_SET_CAMERA_SETTINGS_R) becomes that account's password, or a new
        /// account. False when the message is none of these.
        /// </summary>
        static bool HandleIPCameraNetwork(CS_MSG _message, object _param)
        {
            if (_message != CS_MSG.SEARCH_LOCAL_IP_ADDRESS && _message != CS_MSG.CSM_GET_CAMERA_INSTALL_INFO_R && _message != CS_MSG.CSM_UPDATE_CAMERA_INSTALL_INFO_R &&
                _message != CS_MSG.CSM_GET_IP_INSTALL_USERS_R && _message != CS_MSG.CSM_UPDATE_IP_INSTALL_USERS_R && _message != CS_MSG.CSM_DVR_SET_CAMERA_SETTINGS_R)
                return false;
            Session session = Target(_param);
            if (session == null || _param == null)
                return true;
            if (_message == CS_MSG.SEARCH_LOCAL_IP_ADDRESS || _message == CS_MSG.CSM_GET_CAMERA_INSTALL_INFO_R)
            {
                int model = ((CSIPCamModel)_param).model;
                foreach (CSIPCamInstall install in session.Recorder.UseIpCameras(cameras => cameras.Where(c => c.Model == model).Select(Install).ToList()))
                    Reply(_message == CS_MSG.SEARCH_LOCAL_IP_ADDRESS ? _message : CS_MSG.CS_SETUP_RESPONSE_GET_IP_INSTALL_SETTING, install, CS_RETURN_VALUE.SUCCESS);
            }
            else if (_message == CS_MSG.CSM_UPDATE_CAMERA_INSTALL_INFO_R)
            {
                CSIPCamInstall install = (CSIPCamInstall)_param;
                bool kept = session.Recorder.UseIpCameras(cameras =>
                {
                    IpCamera camera = cameras.FirstOrDefault(c => c.Mac == Text(install.sMacAddr));
                    if (camera == null || cameras.Any(c => c != camera && c.Address == Text(install.sVsIP)))
                        return false;
                    camera.Address = Text(install.sVsIP);
                    camera.Port = install.nPort;
                    camera.Mask = Text(install.sVsSubnet);
                    camera.Gateway = Text(install.sVsGateway);
                    return true;
                });
                Reply(CS_MSG.CS_SETUP_RESPONSE_SET_IP_INSTALL_SETTING, install, kept ? CS_RETURN_VALUE.SUCCESS : CS_RETURN_VALUE.FAILURE);
            }
            else if (_message == CS_MSG.CSM_DVR_SET_CAMERA_SETTINGS_R)
            {
                foreach (CSIPCameraSetting login in ((CSAllIPCameraSetting)_param).cameraSettings)
                    session.Recorder.UseIpCameras(cameras =>
                    {
                        foreach (IpCamera camera in cameras.Where(c => c.Address == Text(login.ipAddress) && c.Port == login.port))
                        {
                            camera.Users.RemoveAll(u => u.Key == Text(login.cameraParam[0].username));
                            camera.Users.Add(new KeyValuePair<string, string>(Text(login.cameraParam[0].username), Text(login.cameraParam[0].password)));
                        }
                        return true;
                    });
            }
            else
            {
                CSIPCamUserList request = (CSIPCamUserList)_param;
                CSIPCamUserList users = session.Recorder.UseIpCameras(cameras =>
                {
                    IpCamera camera = cameras.FirstOrDefault(c => c.Address == Text(request.ipAddr) && c.Port == request.nPort);
                    if (camera == null)
                        return null;
                    if (_message == CS_MSG.CSM_UPDATE_IP_INSTALL_USERS_R)
                        camera.Users = request.camUsrAccounts.Select(u => new KeyValuePair<string, string>(Text(u.cID), Text(u.cPwd))).ToList();
                    CSIPCamUserList list = new CSIPCamUserList();
                    list.Init(camera.Users.Count);
                    list.model = camera.Model;
                    list.nPort = camera.Port;
                    SetText(camera.Address, list.ipAddr);
                    for (int i = 0; i < camera.Users.Count; i++)
                    {
                        SetText(camera.Users[i].Key, list.camUsrAccounts[i].cID);
                        SetText(camera.Users[i].Value, list.camUsrAccounts[i].cPwd);
                    }
                    return list;
                });
                Reply(_message == CS_MSG.CSM_GET_IP_INSTALL_USERS_R ? CS_MSG.CS_SETUP_RESPONSE_GET_IP_CAMERA_USER_ACCOUNT : CS_MSG.CS_SETUP_RESPONSE_SET_IP_CAMERA_USER_ACCOUNT,
                    users ?? request, users != null ? CS_RETURN_VALUE.SUCCESS : CS_RETURN_VALUE.FAILURE);
            }
            return true;
        }

        /// <summary>
        /// A camera's install record, as the search and the edit dialog list it.
        /// </summary>
        static CSIPCamInstall Install(IpCamera _camera)
        {
            CSIPCamInstall install = new CSIPCamInstall();
            install.Init();
            install.model = _camera.Model;
            install.nPort = _camera.Port;
            SetText(_camera.Mac, install.sMacAddr);
            SetText(_camera.Address, install.sVsIP);
            SetText(_camera.Mask, install.sVsSubnet);
            SetText(_camera.Gateway, install.sVsGateway);
            return install;
        }

        #endregion
    }
}
