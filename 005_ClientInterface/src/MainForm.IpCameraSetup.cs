/*
 * Connects the IP camera setup page, a tree of camera nodes that may hold channel child nodes, to
 * the native recorder layer and to the hardware setup page. Tree nodes are flattened into
 * CSAllIPCameraSetting structures and sent through I3Wrapper.ParameterFromCSharp with a CS_MSG
 * code; the page's actions arrive through ipCameraSetup_IPCameraSetupChanged. Saving compares a
 * fresh snapshot with ipCameraSetup.LastLoadedOrSavedSettings, sends only on difference, then
 * remaps every camera onto hardware channels and commits the hardware page. The public Set and
 * UpdateFromHardware methods move their work onto the UI thread through SetMainFormDelegate when
 * called from another thread.
 */
using System;
using System.Collections;
using System.Windows.Forms;

using GraphicControls;
using GraphicControls.Controls;
using GraphicControls.Controls.PELBETRO_Specific.Recording_Display;
using GraphicControls.Controls.PELBETRO_Specific.Main_Form;
using GraphicControls.Controls.PELBETRO_Specific.Hardware_Setup;
using GraphicControls.Controls.PELBETRO_Specific.IP_Camera_Setup;
using GraphicControls.Controls.PELBETRO_Specific.Globalization_Interface;

using CPPWrapper;
using CSEnvironment;

namespace ClientInterface
{
    public partial class MainForm : GraphicControls.Controls.PELBETRO_Specific.Main_Form.MainForm, GlobalizationInterface
    {
        /// <summary>
        /// Sends the recorder a 128-entry client channel table, and does nothing outside live mode.
        /// Entries 0 to 63 start mapped to the same server channel with wmode 1. Entries 64 to 127
        /// start with server_channel_id -1 and wmode 0. The camera loop then switches on the entry
        /// at each camera's VideoSourceIndex. For example, a camera with VideoSourceIndex 70 turns
        /// entry 70 from -1/0 into 70/1.
        /// </summary>
        public void ipCameraSetup_RequestChannel()
        {
            if (WorkMode != WORK_MODE.LIVE)
                return;

            CSClientChannelAll chnlAll = new CSClientChannelAll();

            // The loop writes positions i and i + 64 for i below 64, so it fills exactly the 128
            // entries sized here.
            chnlAll.Init(128);

            for (int i = 0; i < 64; i++)
            {
                chnlAll.clientChannel[i].server_channel_id = i;
                chnlAll.clientChannel[i].wmode = 1;
                StringUtils.CopyStringToSbyteArray(comboBoxActiveServer.Text, chnlAll.clientChannel[i].server);

                // Upper entries stay unmapped unless a camera in the tree claims their index
                // below.
                chnlAll.clientChannel[i + 64].server_channel_id = -1;
                chnlAll.clientChannel[i + 64].wmode = 0;
                StringUtils.CopyStringToSbyteArray(comboBoxActiveServer.Text, chnlAll.clientChannel[i + 64].server);
            }

            IpCameraTreeListNode lAllIPCameraSettings = ipCameraSetup.AllIPCameraSettings;
            // Every VideoSourceIndex used here must lie within 0 to 127, the size of the table.
            foreach (IpCameraTreeListNode lIpCameraGroup in lAllIPCameraSettings.Nodes)
            {
                // A top-level node typed CAMERA is handled through its child nodes, whose indexes
                // are switched on; any other top-level node switches on its own index.
                if (lIpCameraGroup.NodeType == IP_CAMERA_NODE_TYPE.CAMERA)
                {
                    foreach (IpCameraTreeListNode lIpCamera in lIpCameraGroup.Nodes)
                    {
                        chnlAll.clientChannel[lIpCamera.VideoSourceIndex].server_channel_id = lIpCamera.VideoSourceIndex;
                        chnlAll.clientChannel[lIpCamera.VideoSourceIndex].wmode = 1;
                    }
                }
                else
                {
                    chnlAll.clientChannel[lIpCameraGroup.VideoSourceIndex].server_channel_id = lIpCameraGroup.VideoSourceIndex;
                    chnlAll.clientChannel[lIpCameraGroup.VideoSourceIndex].wmode = 1;
                }
            }

            // Sends the table filled from both passes, so the tree's settings win over the
            // defaults.
            I3Wrapper.ParameterFromCSharp(CS_MSG.CS_MSG_SET_CLIENT_CHANNEL_ID, chnlAll);
        }

        /// <summary>
        /// Dispatches the setup page's actions. Several branches disable user input in live mode
        /// before sending a request. The method always returns null.
        /// </summary>
        private IpCameraTreeListNode ipCameraSetup_IPCameraSetupChanged(object sender, IpCameraSetupEventArgs e)
        {
            switch (e.Action)
            {
                case IP_CAMERA_SETUP_ACTION.RELOAD:
                    // The snapshot taken here becomes the baseline that the Save handler compares
                    // against, so only later edits count as changes.
                    ipCameraSetup.LastLoadedOrSavedSettings = FillCSAllIPCameraSetting();
                    ipCameraSetup_RequestChannel();
                    break;

                case IP_CAMERA_SETUP_ACTION.UPDATE_CHANNEL_MODE:
                    if (workMode == WORK_MODE.LIVE)
                    {
                        DisableUserInput();
                    }

                    // Only the event node's own fields are sent, as one camera with one input; its
                    // child nodes are not included.
                    CPPWrapper.CSAllIPCameraSetting csAll = OneIPCameraSetting(e.IPCameraSettings);

                    // The stored baseline is passed back through Interop.ParameterCallBack as a
                    // CS_MSG_SET_USER_DEFINED result with SUCCESS before the channel-mode update
                    // is sent.
                    Interop.ParameterCallBack(CS_MSG.CS_MSG_SET_USER_DEFINED, ipCameraSetup.LastLoadedOrSavedSettings, CS_RETURN_VALUE.SUCCESS);

                    I3Wrapper.ParameterFromCSharp(CS_MSG.CS_MSG_UPDATE_IP_CAMERA_CHANNEL_MODE, csAll);
                    break;

                case IP_CAMERA_SETUP_ACTION.ADD:
                    // Nothing goes to the recorder directly here; the tree is mapped onto hardware
                    // channels, and that path ends by saving the hardware page.
                    isSaveIP = true;
                    this.IPCameraSettings2HardwareSetup();
                    break;

                case IP_CAMERA_SETUP_ACTION.MODIFY:

                    if (workMode == WORK_MODE.LIVE)
                    {
                        DisableUserInput();
                    }

                    IpCameraTreeListNode tmpNode2 = e.IPCameraSettings;
                    CPPWrapper.CSAllIPCameraSetting csAll2 = new CPPWrapper.CSAllIPCameraSetting();
                    // For a GROUP node, each child is a camera and each grandchild is one of that
                    // camera's channels, so one call can modify several cameras.
                    if (tmpNode2.NodeType == IP_CAMERA_NODE_TYPE.GROUP)
                    {
                        // An empty group sends nothing; input is enabled again here because it was
                        // disabled above in live mode.
                        if (tmpNode2.Nodes.Count <= 0)
                        {
                            EnableUserInput();
                            break;
                        }

                        csAll2.Init(tmpNode2.Nodes.Count == 0 ? 1 : tmpNode2.Nodes.Count);

                        for (int i = 0; i < tmpNode2.Nodes.Count; i++)
                        {
                            IpCameraTreeListNode tmpIPNode = (IpCameraTreeListNode)tmpNode2.Nodes[i];
                            // Sizes the input array of camera i. A camera without channel children
                            // still gets one slot, which is filled from the camera node itself.
                            csAll2.Init(i, tmpIPNode.Nodes.Count == 0 ? 1 : tmpIPNode.Nodes.Count);

                            // set camera settings for each IP camera
                            StringUtils.CopyStringToSbyteArray(tmpIPNode.IPAddress, csAll2.cameraSettings[i].ipAddress);
                            csAll2.cameraSettings[i].model = tmpIPNode.ModelIndex;
                            csAll2.cameraSettings[i].port = tmpIPNode.Port;
                            StringUtils.CopyStringToSbyteArray(tmpIPNode.FullModelName, csAll2.cameraSettings[i].fullmodelname);

                            if (tmpIPNode.Nodes.Count == 0)
                            {
                                csAll2.cameraSettings[i].cameraParam[0].cameraId = tmpIPNode.IPCameraIndex;
                                csAll2.cameraSettings[i].cameraParam[0].videoSourceIndex = tmpIPNode.VideoSourceIndex;
                                csAll2.cameraSettings[i].cameraParam[0].resolution = (byte)tmpIPNode.Resolution;
                                // Unlike FillCSAllIPCameraSetting, this builder takes framerate
                                // from CapturingFPS and leaves supportedResMask unset.
                                csAll2.cameraSettings[i].cameraParam[0].framerate = tmpIPNode.CapturingFPS;
                                StringUtils.CopyStringToSbyteArray(tmpIPNode.UserName, csAll2.cameraSettings[i].cameraParam[0].username);
                                StringUtils.CopyStringToSbyteArray(tmpIPNode.Password, csAll2.cameraSettings[i].cameraParam[0].password);
                                StringUtils.CopyStringToSbyteArray(tmpIPNode.LocationName, csAll2.cameraSettings[i].cameraParam[0].locationname);

                            }
                            else
                            {
                                // fill all channel params to current camera from its child nodes
                                for (int j = 0; j < tmpIPNode.Nodes.Count; j++)
                                {
                                    IpCameraTreeListNode tmpChannelNode = (IpCameraTreeListNode)tmpIPNode.Nodes[j];
                                    csAll2.cameraSettings[i].cameraParam[j].cameraId = tmpChannelNode.IPCameraIndex;
                                    csAll2.cameraSettings[i].cameraParam[j].videoSourceIndex = tmpChannelNode.VideoSourceIndex;
                                    csAll2.cameraSettings[i].cameraParam[j].resolution = (byte)tmpChannelNode.Resolution;
                                    csAll2.cameraSettings[i].cameraParam[j].framerate = tmpChannelNode.CapturingFPS;
                                    StringUtils.CopyStringToSbyteArray(tmpChannelNode.UserName, csAll2.cameraSettings[i].cameraParam[j].username);
                                    StringUtils.CopyStringToSbyteArray(tmpChannelNode.Password, csAll2.cameraSettings[i].cameraParam[j].password);
                                    StringUtils.CopyStringToSbyteArray(tmpChannelNode.LocationName, csAll2.cameraSettings[i].cameraParam[j].locationname);
                                }
                            }
                        }

                    }
                    else
                    {
                        // A node that is not a group is sent as a single camera whose input count
                        // is its number of children, or one when it has none.
                        csAll2.Init(1);
                        csAll2.Init(0, (tmpNode2.Nodes.Count == 0 ? 1 : tmpNode2.Nodes.Count));

                        // set camera settings
                        StringUtils.CopyStringToSbyteArray(tmpNode2.IPAddress, csAll2.cameraSettings[0].ipAddress);
                        csAll2.cameraSettings[0].model = tmpNode2.ModelIndex;
                        csAll2.cameraSettings[0].port = tmpNode2.Port;
                        StringUtils.CopyStringToSbyteArray(tmpNode2.FullModelName, csAll2.cameraSettings[0].fullmodelname);

                        if (tmpNode2.Nodes.Count == 0)
                        {
                            csAll2.cameraSettings[0].cameraParam[0].cameraId = tmpNode2.IPCameraIndex;
                            csAll2.cameraSettings[0].cameraParam[0].videoSourceIndex = tmpNode2.VideoSourceIndex;
                            csAll2.cameraSettings[0].cameraParam[0].resolution = (byte)tmpNode2.Resolution;
                            csAll2.cameraSettings[0].cameraParam[0].framerate = tmpNode2.CapturingFPS;
                            StringUtils.CopyStringToSbyteArray(tmpNode2.UserName, csAll2.cameraSettings[0].cameraParam[0].username);
                            StringUtils.CopyStringToSbyteArray(tmpNode2.Password, csAll2.cameraSettings[0].cameraParam[0].password);
                            StringUtils.CopyStringToSbyteArray(tmpNode2.LocationName, csAll2.cameraSettings[0].cameraParam[0].locationname);
                        }
                        else
                        {
                            // fill all channel params to current camera from its child nodes
                            for (int j = 0; j < tmpNode2.Nodes.Count; j++)
                            {
                                IpCameraTreeListNode tmpChannelNode = (IpCameraTreeListNode)tmpNode2.Nodes[j];

                                csAll2.cameraSettings[0].cameraParam[j].cameraId = tmpChannelNode.IPCameraIndex;
                                csAll2.cameraSettings[0].cameraParam[j].videoSourceIndex = tmpChannelNode.VideoSourceIndex;
                                csAll2.cameraSettings[0].cameraParam[j].resolution = (byte)tmpChannelNode.Resolution;
                                csAll2.cameraSettings[0].cameraParam[j].framerate = tmpChannelNode.CapturingFPS;
                                StringUtils.CopyStringToSbyteArray(tmpChannelNode.UserName, csAll2.cameraSettings[0].cameraParam[j].username);
                                StringUtils.CopyStringToSbyteArray(tmpChannelNode.Password, csAll2.cameraSettings[0].cameraParam[j].password);
                                StringUtils.CopyStringToSbyteArray(tmpChannelNode.LocationName, csAll2.cameraSettings[0].cameraParam[j].locationname);
                            }
                        }

                        // USER_DEFINED is needed when editing on offline perspective
                        Interop.ParameterCallBack(CS_MSG.CS_MSG_SET_USER_DEFINED, ipCameraSetup.LastLoadedOrSavedSettings, CS_RETURN_VALUE.SUCCESS);
                    }

                    // Both branches end here, so a group and a single camera use the same modify
                    // message.
                    I3Wrapper.ParameterFromCSharp(CS_MSG.CS_MSG_MODIFY_IP_CAMERA_SETTING, csAll2);
                    break;
                case IP_CAMERA_SETUP_ACTION.SAVE:
                    // do the save
                    buttonIPCameraSetupSave_Click(this, EventArgs.Empty);
                    break;

                case IP_CAMERA_SETUP_ACTION.SHOW_MESSAGE_BOX:
                    // No work is done here for this action.
                    break;

                case IP_CAMERA_SETUP_ACTION.UPDATE_DETECT:
                    // Sends the node as one camera with one input; unlike add and modify, user
                    // input is not disabled first.
                    I3Wrapper.ParameterFromCSharp(CS_MSG.CS_MSG_SET_AUTO_DETECT_CHANNELS, OneIPCameraSetting(e.IPCameraSettings));
                    break;

                // A camera added from the edit dialog is added on the recorder, which answers
                // with all its IP cameras.
                case IP_CAMERA_SETUP_ACTION.ADD_IP_CAMERA_REQUEST:
                    if (workMode == WORK_MODE.LIVE)
                    {
                        DisableUserInput();
                    }
                    // The node's own fields go out as a one-camera, one-input structure, as in the
                    // other single-camera requests.
                    I3Wrapper.ParameterFromCSharp(CS_MSG.CS_SETUP_ADD_IP_CAMERA, OneIPCameraSetting(e.IPCameraSettings));
                    break;

                // The edit dialog renamed a camera of the page: the page's Save sends it.
                case IP_CAMERA_SETUP_ACTION.RESET_DEFAULTS:
                    // Only flags the page as changed; nothing is sent until a later save.
                    ipCameraSetup.HasChanged = true;
                    break;

                // The page already shows the camera's new user name and password; the recorder
                // keeps them for the camera's inputs.
                case IP_CAMERA_SETUP_ACTION.REQUEST_UPDATE_LOGIN_ACCOUNT:
                    // Sent without disabling user input, unlike the add request above.
                    I3Wrapper.ParameterFromCSharp(CS_MSG.CS_SETUP_SET_IP_CAMERA_LOGIN_ACCOUNT, OneIPCameraSetting(e.IPCameraSettings));
                    break;
            }
            return null;
        }

        /// <summary>
        /// One camera with one input, from a node of the camera tree.
        /// </summary>
        private CPPWrapper.CSAllIPCameraSetting OneIPCameraSetting(IpCameraTreeListNode _node)
        {
            // Child nodes of _node are ignored. Framerate comes from CapturingFPS, and
            // supportedResMask is left unset.
            CPPWrapper.CSAllIPCameraSetting csAll = new CPPWrapper.CSAllIPCameraSetting();
            csAll.Init(1);
            csAll.Init(0, 1);
            StringUtils.CopyStringToSbyteArray(_node.IPAddress, csAll.cameraSettings[0].ipAddress);
            csAll.cameraSettings[0].model = _node.ModelIndex;
            csAll.cameraSettings[0].port = _node.Port;
            StringUtils.CopyStringToSbyteArray(_node.FullModelName, csAll.cameraSettings[0].fullmodelname);
            csAll.cameraSettings[0].cameraParam[0].cameraId = _node.IPCameraIndex;
            csAll.cameraSettings[0].cameraParam[0].videoSourceIndex = _node.VideoSourceIndex;
            csAll.cameraSettings[0].cameraParam[0].resolution = (byte)_node.Resolution;
            csAll.cameraSettings[0].cameraParam[0].framerate = _node.CapturingFPS;
            StringUtils.CopyStringToSbyteArray(_node.UserName, csAll.cameraSettings[0].cameraParam[0].username);
            StringUtils.CopyStringToSbyteArray(_node.Password, csAll.cameraSettings[0].cameraParam[0].password);
            StringUtils.CopyStringToSbyteArray(_node.LocationName, csAll.cameraSettings[0].cameraParam[0].locationname);
            return csAll;
        }

        /// <summary>
        /// Builds the full snapshot that Save sends and compares against: one cameraSettings entry
        /// for each top-level node. Example: camera A with no children and camera B with four
        /// children give Init(2), Init(0, 1) and Init(1, 4). A's param 0 comes from A itself, and
        /// B's params 0 to 3 come from its children in tree order.
        /// </summary>
        private CPPWrapper.CSAllIPCameraSetting FillCSAllIPCameraSetting()
        {
            // Runs on the page before its tree is read, so the snapshot reflects the filtered
            // channel lists.
            ipCameraSetup.FilterHWChannelsList();
            IpCameraTreeListNode lAllIPCameraSettings = ipCameraSetup.AllIPCameraSettings;
            CPPWrapper.CSAllIPCameraSetting csAll = new CPPWrapper.CSAllIPCameraSetting();
            csAll.Init(lAllIPCameraSettings.Nodes.Count);

            for (int i = 0; i < lAllIPCameraSettings.Nodes.Count; i++)
            {
                IpCameraTreeListNode lTmpNode = (IpCameraTreeListNode)lAllIPCameraSettings.Nodes[i];
                csAll.Init(i, lTmpNode.Nodes.Count == 0 ? 1 : lTmpNode.Nodes.Count);

                // set camera settings
                StringUtils.CopyStringToSbyteArray(lTmpNode.IPAddress, csAll.cameraSettings[i].ipAddress);
                csAll.cameraSettings[i].model = lTmpNode.ModelIndex;
                csAll.cameraSettings[i].port = lTmpNode.Port;
                // Of the builders in this file, only this one copies the supported resolution
                // mask.
                csAll.cameraSettings[i].supportedResMask = lTmpNode.SupportedResMask;
                StringUtils.CopyStringToSbyteArray(lTmpNode.FullModelName, csAll.cameraSettings[i].fullmodelname);

                if (lTmpNode.Nodes.Count == 0)
                {
                    csAll.cameraSettings[i].cameraParam[0].cameraId = lTmpNode.IPCameraIndex;
                    csAll.cameraSettings[i].cameraParam[0].videoSourceIndex = lTmpNode.VideoSourceIndex;
                    csAll.cameraSettings[i].cameraParam[0].resolution = (byte)lTmpNode.Resolution;
                    // This builder uses NumericFPS, where the other builders use CapturingFPS.
                    csAll.cameraSettings[i].cameraParam[0].framerate = lTmpNode.NumericFPS;
                    StringUtils.CopyStringToSbyteArray(lTmpNode.UserName, csAll.cameraSettings[i].cameraParam[0].username);
                    StringUtils.CopyStringToSbyteArray(lTmpNode.Password, csAll.cameraSettings[i].cameraParam[0].password);
                    StringUtils.CopyStringToSbyteArray(lTmpNode.LocationName, csAll.cameraSettings[i].cameraParam[0].locationname);
                }
                else
                {
                    // fill all channel params to current camera from its child nodes
                    for (int j = 0; j < lTmpNode.Nodes.Count; j++)
                    {
                        IpCameraTreeListNode lTmpChannelNode = (IpCameraTreeListNode)lTmpNode.Nodes[j];
                        csAll.cameraSettings[i].cameraParam[j].cameraId = lTmpChannelNode.IPCameraIndex;
                        csAll.cameraSettings[i].cameraParam[j].videoSourceIndex = lTmpChannelNode.VideoSourceIndex;
                        csAll.cameraSettings[i].cameraParam[j].resolution = (byte)lTmpChannelNode.Resolution;
                        csAll.cameraSettings[i].cameraParam[j].framerate = lTmpChannelNode.NumericFPS;
                        StringUtils.CopyStringToSbyteArray(lTmpChannelNode.UserName, csAll.cameraSettings[i].cameraParam[j].username);
                        StringUtils.CopyStringToSbyteArray(lTmpChannelNode.Password, csAll.cameraSettings[i].cameraParam[j].password);
                        StringUtils.CopyStringToSbyteArray(lTmpChannelNode.LocationName, csAll.cameraSettings[i].cameraParam[j].locationname);
                    }
                }
            }

            return csAll;
        }

        /// <summary>
        /// Saves in three steps: take a snapshot, send it only if it differs from the baseline,
        /// then remap the cameras onto hardware channels. The remap runs even when nothing was
        /// sent.
        /// </summary>
        private void buttonIPCameraSetupSave_Click(object sender, System.EventArgs e)
        {
            if (workMode == WORK_MODE.LIVE)
            {
                DisableUserInput();
            }

            CPPWrapper.CSAllIPCameraSetting csAllTmp = FillCSAllIPCameraSetting();

            // Check whether there is any change
            if (CPPWrapper.CSAllIPCameraSetting.Comapre((CPPWrapper.CSAllIPCameraSetting)ipCameraSetup.LastLoadedOrSavedSettings, csAllTmp) != 0)
            {
                I3Wrapper.ParameterFromCSharp(CS_MSG.CS_MSG_SAVE_IP_CAMERA_SETTING, csAllTmp);
                // The baseline moves only after a send, so a second save without edits compares
                // equal and sends nothing.
                ipCameraSetup.LastLoadedOrSavedSettings = csAllTmp;
            }

            isSaveIP = true;
            // Ends by clicking the hardware save, so hardware channel settings are committed on
            // every IP camera save.
            IPCameraSettings2HardwareSetup();
        }

        private void buttonIPCameraSetupReload_Click(object sender, System.EventArgs e)
        {
            buttonIPCameraSetupReload_main();
        }

        /// <summary>
        /// Both the Reload button and other callers in the assembly use this. It sends the load
        /// request alone, with no settings attached.
        /// </summary>
        internal void buttonIPCameraSetupReload_main()
        {
            if (workMode == WORK_MODE.LIVE)
            {
                DisableUserInput();
            }

            CPPWrapper.I3Wrapper.ParameterFromCSharp(CPPWrapper.CS_MSG.CS_MSG_LOAD_IP_CAMERA_SETTING);
        }

        /// <summary>
        /// Maps one camera onto every hardware channel in its HWChannelsList. For each channel it
        /// sets the video source, rebuilds the PTZ list for the camera's model, selects a PTZ name
        /// and applies the audio flag. bUniformPTZ is true when the camera's PTZName equals the
        /// multiple-PTZ text. In that case each channel takes back the name it held in
        /// _ptzNameList, and the camera's PTZName is recomputed.
        /// </summary>
        private void IpCameraTreeListNode_Update2Hardware(IpCameraTreeListNode _ipCamera, string[] _ptzNameList)
        {
            ArrayList vList = ipCameraSetup.GetVisiblePTZList((IP_CAMERA_MODEL_TYPE)_ipCamera.ModelIndex);
            string noneText = ipCameraSetup.GetNoneText();
            string multipleText = ipCameraSetup.GetMultiplePTZText();
            string uniformPTZ = "";
            bool bUniformPTZ = (String.Compare(_ipCamera.PTZName, multipleText) == 0);

            foreach (int nChannelIndex in _ipCamera.HWChannelsList)
            {
                ChannelHWSetup csChannel = hardwareSetup.GetChannel(nChannelIndex);
                // The channel object is changed and then stored back with SetChannel; the later
                // calls address the channel by index.
                csChannel.VideoSourceIndex = hardwareSetup.GetVideoSourceIndex(nChannelIndex, _ipCamera);
                hardwareSetup.SetChannel(nChannelIndex, csChannel);

                // Clearing first makes the channel's PTZ list match the model's visible list, with
                // item positions equal to list indexes.
                hardwareSetup.ClearPTZListByChannel(nChannelIndex);
                for (int i = 0; i < vList.Count; i++)
                {
                    string ptzItemName = vList[i].ToString();

                    hardwareSetup.AddPTZListItem(nChannelIndex, i, ptzItemName);
                }

                if (bUniformPTZ)
                {
                    // _ptzNameList is indexed by hardware channel, so every index in
                    // HWChannelsList must be below its length, m_nMaxChannelSupport.
                    hardwareSetup.SetSelectedPTZName(nChannelIndex, _ptzNameList[nChannelIndex]);

                    // Example: saved names "X" and "X" on two channels leave uniformPTZ as "X".
                    // Names "X" and "Y" turn it into the multiple-PTZ text.
                    if (uniformPTZ == "")
                    {
                        uniformPTZ = _ptzNameList[nChannelIndex];
                    }
                    else if (String.Compare(_ptzNameList[nChannelIndex], uniformPTZ) != 0)
                    {
                        uniformPTZ = multipleText;
                    }
                }
                else
                {
                    hardwareSetup.SetSelectedPTZName(nChannelIndex, _ipCamera.PTZName);
                }

                // Overwrite with global settings
                hardwareSetup.SetAPFunctionSupport(nChannelIndex, csChannel.apFunction, csChannel.dwellTime);
                // Every mapped channel gets the camera's audio flag, not a per-channel value.
                hardwareSetup.SetAudioIPInput(nChannelIndex, _ipCamera.HasAudio);
            }

            if (bUniformPTZ)
            {
                // Only in the multiple-name case is the camera's PTZName rewritten: to one shared
                // name, or to the multiple text if the channels differ.
                _ipCamera.PTZName = uniformPTZ;
            }
        }

        /// <summary>
        /// When called off the UI thread, this blocks in Invoke until the UI thread has handled the
        /// update. If the delegate is null or the form handle does not exist yet, the call is
        /// dropped with no error.
        /// </summary>
        public void IpCameraTreeListNode_UpdateFromHardware(IpCameraTreeListNode _ipNode)
        {
            if (this.InvokeRequired)
            {
                if (SetMainFormDelegate != null && this.IsHandleCreated)
                {
                    this.Invoke(SetMainFormDelegate, new object[] { this, new ThreadMainFormEventArgs(MAIN_FORM_ACTION.IPCAMERANODE_UPDATEFROMHARDWARE, _ipNode) });
                }
            }
            else
            {
                SetMainForm(this, new ThreadMainFormEventArgs(MAIN_FORM_ACTION.IPCAMERANODE_UPDATEFROMHARDWARE, _ipNode));
            }
        }

        /// <summary>
        /// Uses the same thread hand-off as the method above: a synchronous Invoke from other
        /// threads, and a silent drop when the delegate or the handle is missing.
        /// </summary>
        public void SetNumberAnalogChannels(int numberAnalogChannels)
        {
            if (this.InvokeRequired)
            {
                if (SetMainFormDelegate != null && this.IsHandleCreated)
                {
                    this.Invoke(SetMainFormDelegate, new object[] { this, new ThreadMainFormEventArgs(MAIN_FORM_ACTION.SET_NUM_ANALOG_CHANNELS, numberAnalogChannels) });
                }
            }
            else
            {
                SetMainForm(this, new ThreadMainFormEventArgs(MAIN_FORM_ACTION.SET_NUM_ANALOG_CHANNELS, numberAnalogChannels));
            }
        }

        /// <summary>
        /// Uses the same hand-off again, carrying the audio and video input counts together in one
        /// event.
        /// </summary>
        public void SetNumberOfAV(int nAudioInputNumber, int nVideoInputNumber)
        {
            if (this.InvokeRequired)
            {
                if (SetMainFormDelegate != null && this.IsHandleCreated)
                {
                    this.Invoke(SetMainFormDelegate, new object[] { this, new ThreadMainFormEventArgs(MAIN_FORM_ACTION.SET_NUMBER_AV, nAudioInputNumber, nVideoInputNumber) });
                }
            }
            else
            {
                SetMainForm(this, new ThreadMainFormEventArgs(MAIN_FORM_ACTION.SET_NUMBER_AV, nAudioInputNumber, nVideoInputNumber));
            }
        }

        /// <summary>
        /// Reverses the mapping: it rebuilds the node's channel mask, PTZ name and audio flag from
        /// the hardware page. A channel counts as used when its entry in GetHWChannels equals the
        /// node's video source index. Example: entries [1, 9, 9, 3] with index 9 set bits 1 and 2,
        /// giving mask 6.
        /// </summary>
        private void OnIpCameraTreeListNode_UpdateFromHardware(IpCameraTreeListNode _ipNode)
        {
            int[] allHWChannels = hardwareSetup.GetHWChannels();
            int nHWChannels = allHWChannels.Length;
            // The index is looked up once, against channel 0, and compared with every array entry.
            // Array positions are then used as channel indexes.
            int nVideoSourceIndex = hardwareSetup.GetVideoSourceIndex(0, _ipNode);
            string multiplePTZText = ipCameraSetup.GetMultiplePTZText();
            // The mask has room for channel positions 0 to 63.
            ulong usedHWChannelMask = 0;
            string uniformPTZName = "";
            bool bAudioIPInput = false;

            ArrayList vList = ipCameraSetup.GetVisiblePTZList((IP_CAMERA_MODEL_TYPE)_ipNode.ModelIndex);

            for (int i = 0; i < nHWChannels; i++)
            {
                if (allHWChannels[i] == nVideoSourceIndex)
                {
                    usedHWChannelMask |= ((ulong)1) << i;
                    string nodePTZName = hardwareSetup.GetSelectedPTZName(i);

                    // Audio becomes true if any matched channel has IP audio, and once true it
                    // stays true.
                    if (bAudioIPInput == false)
                        bAudioIPInput = hardwareSetup.GetAudioIPInput(i);

                    ChannelHWSetup tmpChannel = hardwareSetup.GetChannel(i);

                    // Update PTZ Info
                    hardwareSetup.ClearPTZListByChannel(i);
                    for (int j = 0; j < vList.Count; j++)
                    {
                        string ptzItemName = vList[j].ToString();
                        hardwareSetup.AddPTZListItem(i, j, ptzItemName);
                    }
                    hardwareSetup.SetSelectedPTZName(i, nodePTZName);
                    // Reading the name back records what the hardware page actually holds after
                    // the list was rebuilt, not the name read before the rebuild.
                    nodePTZName = hardwareSetup.GetSelectedPTZName(i);
                    if (uniformPTZName == "")
                    {
                        uniformPTZName = nodePTZName;
                    }
                    else if (String.Compare(nodePTZName, uniformPTZName) != 0)
                    {
                        uniformPTZName = multiplePTZText;
                    }

                    hardwareSetup.SetAPFunctionSupport(i, tmpChannel.apFunction, tmpChannel.dwellTime);
                }
            }

            // With no matching channel, the node ends with mask 0, an empty PTZ name and no audio.
            _ipNode.HWChannelsMask = usedHWChannelMask;
            _ipNode.PTZName = uniformPTZName;
            _ipNode.HasAudio = bAudioIPInput;
        }

        /// <summary>
        /// Rebuilds the whole IP camera to hardware channel mapping in two passes, then commits it
        /// by running the hardware page's save handler. The first pass unmaps old IP camera
        /// channels and keeps their PTZ names. The second pass maps each camera again using those
        /// names.
        /// </summary>
        public void IPCameraSettings2HardwareSetup()
        {
            string[] ptzNameList = new string[(int)m_nMaxChannelSupport];
            // Source 0 means no input and 1 to N are the recorder's video inputs. Example: 16
            // inputs give 17, so any channel with source 17 or higher is treated as an IP camera
            // and reset.
            int nAvailableVideoInput = recordingDisplaySetup.NumberOfVideoInputs + 1; // nVideoInput + 1 ( for no video input )

            // Remove previously mapped IP cameras
            for (int i = 0; i < m_nMaxChannelSupport; i++)
            {
                ChannelHWSetup tmpChannel = hardwareSetup.GetChannel(i);

                if (tmpChannel.VideoSourceIndex >= nAvailableVideoInput)
                {
                    // Remembers the old PTZ name before clearing it, so channels of a camera with
                    // mixed PTZ names can get their own names back.
                    ptzNameList[i] = hardwareSetup.GetSelectedPTZName(i);

                    tmpChannel.VideoSourceIndex = 0;
                    hardwareSetup.SetChannel(i, tmpChannel);

                    hardwareSetup.SetSelectedPTZName(i, "");
                    hardwareSetup.SetAudioIPInput(i, false);
                }
            }

            foreach (IpCameraTreeListNode node in ipCameraSetup.AllIPCameraSettings.Nodes)
            {
                // A top-level node without children is mapped itself. A node with children is
                // mapped only through its children, never as the parent.
                if (node.Nodes.Count == 0)
                {
                    IpCameraTreeListNode_Update2Hardware(node, ptzNameList);
                }
                else
                {
                    foreach (IpCameraTreeListNode subnode in node.Nodes)
                    {
                        IpCameraTreeListNode_Update2Hardware(subnode, ptzNameList);
                    }
                }
            }

            // Commits the rebuilt hardware channel settings through the hardware page's own save
            // handler.
            this.buttonHardwareSetupSave_Click(this, EventArgs.Empty);
        }
    }
}
