using System;
using System.Threading;
using System.Collections.Generic;
using System.Windows.Forms;

using System.Resources;

using GraphicControls.Controls.Misc;
using GraphicControls.Controls.PELBETRO_Specific.OutlookTitlebar;
using GraphicControls.Controls.PELBETRO_Specific.Video_Display;
using GraphicControls.Controls.PELBETRO_Specific.Main_Form;
using GraphicControls.Controls.PELBETRO_Specific.Connection_Management;
using GraphicControls.Utils;
using GraphicControls.Controls.Misc;
using GraphicControls.Controls.PELBETRO_Specific.Globalization_Interface;
using GraphicControls.Controls.PELBETRO_Specific.Dump_Form;

using CPPWrapper;
using CSEnvironment;

namespace ClientInterface
{
    /// <summary>
    /// This component is the top level component. It handles the creation and control
    /// of all i3DVR components. Contains top level rendering and user control logic.
    /// This is effectively the interface between the UI and the underlying objects repsonsible for
    /// the application logic and the control of all system sub-components.
    /// </summary>
    public partial class MainForm : GraphicControls.Controls.PELBETRO_Specific.Main_Form.MainForm, GraphicControls.Controls.PELBETRO_Specific.Globalization_Interface.GlobalizationInterface
    {
        /// <summary>
        /// 这个方法不能用try catch捕捉异常。
        /// 如果用try catch捕捉，会产生很多问题，此问题还没有得到解决。
        /// </summary>
        private void ShowLoginMessage(CSLoginMessageStruct _csLoginMsgStruct)
        {
            // stop updating progress bar
            FinishPacSearchParameters();
            ResetPacSearchHistoryInQueue(true);

            // 如果是在连接后台发送命令，则在这个函数中就弹出一对话框来提示连接不上。
            // Search status and search history is not same, must be close synchronically
            #region for search history
            bool IsConnectSuccess = false;
            // The CALVIZA search is matched by server ID, resolved to an address, because the login
            // message carries an address rather than an ID. A match is also remembered so the
            // disconnect cases below re-enable input even when the server is not the active one.
            if (csCALVIZA_HistoryInQueue != null)
            {
                string _strServerId = StringUtils.CopySbyteArrayToString(csCALVIZA_HistoryInQueue.chServerID);
                string _strLocalIpServerID = outlookTitlebarWorkMode.ConnectionManagement.GetIPAddressFromID(_strServerId);
                string _strLoginServerID = StringUtils.CopySbyteArrayToString(_csLoginMsgStruct.server);
                if (_strLocalIpServerID.CompareTo(_strLoginServerID) == 0)
                {
                    DiscardCALVIZASearchCommand();
                    IsConnectSuccess = true;
                }
            }

            if (csKSearch_HistoryInQueue != null)
            {
                string _strTmpServerIP = StringUtils.CopySbyteArrayToString(csKSearch_HistoryInQueue.chServerIP);
                // The keyword search stores a host name or IP; it is resolved through DNS before
                // comparing with the login server string.
                string _strLocalIpServerIP = Util.GetIPAddressFromDNS(_strTmpServerIP);
                string _strLoginServerIP = StringUtils.CopySbyteArrayToString(_csLoginMsgStruct.server);
                if (_strLocalIpServerIP.CompareTo(_strLoginServerIP) == 0)
                {
                    DiscardKSearchCommand();
                }
                else
                {
                    // The login server string may include a suffix such as ":port", so the
                    // comparison is retried against the bare IP extracted from it.
                    string tmpStr = Util.ExtractIp(_strLoginServerIP);
                    if (_strLocalIpServerIP.CompareTo(tmpStr) == 0)
                    {
                        DiscardKSearchCommand();
                    }
                }
            }

            if (csEMS_HistoryInQueue != null)
            {
                // EMS searches are matched the same way as CALVIZA searches, by server ID resolved
                // to an address.
                string _strServerId = StringUtils.CopySbyteArrayToString(csEMS_HistoryInQueue.ServerID);
                string _strLocalIpServerID = outlookTitlebarWorkMode.ConnectionManagement.GetIPAddressFromID(_strServerId);
                string _strLoginServerID = StringUtils.CopySbyteArrayToString(_csLoginMsgStruct.server);
                if (_strLocalIpServerID.CompareTo(_strLoginServerID) == 0)
                {
                    DiscardEMSSearchCommand();
                }
            }

            #endregion for search history

            string strSvr = StringUtils.CopySbyteArrayToString(_csLoginMsgStruct.server);
            string strTitle = string.Empty;
            if (strSvr.IndexOf(":") == -1)
            {
                strTitle = string.Format(strLoginFailedTitle, strSvr);
            }
            else
            {
                strTitle = string.Format(strLoginFailedTitle, strSvr.Substring(0, strSvr.IndexOf(":")));
            }

            // 标志一下该次失败是属于connecting failed，则要到NAVCO frame显示错误信息
            bool bIsShowErrorOnCalvizaFrame = false;

            string strMsg = string.Empty;
            switch (_csLoginMsgStruct.model)
            {
                case (int)CSLoginMessageStruct.LOGIN_RESULT.FAIL_TO_CONNECT: //Cannot connect to server
                    connectingProgressForm.ConnectionResult = _csLoginMsgStruct.model;
                    strMsg = strCannotConnectMsg;
                    bIsShowErrorOnCalvizaFrame = true;
                    break;
                case (int)CSLoginMessageStruct.LOGIN_RESULT.WRONG_PASSWORD: // //Wrong password
                    connectingProgressForm.ConnectionResult = _csLoginMsgStruct.model;
                    strMsg = strWrongUserPassMsg;
                    bIsShowErrorOnCalvizaFrame = true;
                    break;
                case (int)CSLoginMessageStruct.LOGIN_RESULT.DISCONNECT_SERVER_BY_ADMIN: 
                    strMsg = strServerExit;
                    // After a disconnect, input is re-enabled only if the lost server is the
                    // active one or it matched the pending CALVIZA search.
                    if (string.Compare(strSvr, activeServer) == 0 || IsConnectSuccess)
                        EnableUserInput();
                    ipCameraSetup_RequestChannel();
                    break;
                case (int)CSLoginMessageStruct.LOGIN_RESULT.SERVER_IN_SETUP_MODE: //Server in setup mode
                    connectingProgressForm.ConnectionResult = _csLoginMsgStruct.model;
                    strMsg = strServerInSetupMode;
                    bIsShowErrorOnCalvizaFrame = true;
                    break;
                case (int)CSLoginMessageStruct.LOGIN_RESULT.DISCONNECT_SERVER_BY_REMOTE: //Server disconnect remote
                    connectingProgressForm.ConnectionResult = _csLoginMsgStruct.model;
                    strMsg = strServerDisconnectRemote;
                    // Hides any message box still open, so it does not sit behind or compete with
                    // the disconnect message.
                    if (!msgBox.IsClose)
                    {
                        msgBox.Visible = false;
                        msgBox.IsClose = true;
                    }
                    if (string.Compare(strSvr, activeServer) == 0 || IsConnectSuccess)
                        EnableUserInput();
                    ipCameraSetup_RequestChannel();
                    break;
                case (int)CSLoginMessageStruct.LOGIN_RESULT.NO_AVAILABLE_CONNECTION: // No available connection
                    connectingProgressForm.ConnectionResult = _csLoginMsgStruct.model;
                    strMsg = "Connection failed because the number of connections are full!";
                    bIsShowErrorOnCalvizaFrame = true;
                    break;
                // This result does not mark the error for display on the CALVIZA frame, unlike the
                // other connection failures.
                case (int)CSLoginMessageStruct.LOGIN_RESULT.CONNECTION_DISABLED:
                    connectingProgressForm.ConnectionResult = _csLoginMsgStruct.model;
                    strMsg = "Disconnected by server because user account changed";
                    break;
                case (int)CSLoginMessageStruct.LOGIN_RESULT.CONNECTED_SERVER_NOT_READY:
                    connectingProgressForm.ConnectionResult = _csLoginMsgStruct.model;
                    strMsg = "Cannot connect PAL and NTSC Server at the same time!";
                    bIsShowErrorOnCalvizaFrame = true;
                    break;
                case (int)CSLoginMessageStruct.LOGIN_RESULT.CLIENT_VERSION_LOWER_THAN_SERVER_VERSION:
                    connectingProgressForm.ConnectionResult = _csLoginMsgStruct.model;
                    strMsg = "Connection failed because server version is higher than remote version!";
                    break;
                default:
                    break;
            }

            #region show login message window
            // A previous login message may still be open; it is located by its title and closed
            // first so only one login message window is shown at a time.
            if (LoginMessageBox != null && LoginMessageBox.MsgTitle.Length > 0)
            {
                ExtApplication checkTunnelAppExistence = new ExtApplication(null, null, LoginMessageBox.MsgTitle, DIALOG_TYPE.MESSAGE_BOX);
                checkTunnelAppExistence.UnloadApplication();
            }
            LoginMessageBox = new MsgBox(strMsg, strTitle);

            if (connectingProgressForm.IsShow)
                connectingProgressForm.CloseProgressWindow();
            // 这里还得加上把一个timer stop掉，如果该timer执行到的话session应该会重新初始化：
            multiConnectionTimeoutTimer.Stop();
            // Clears the in-progress connection after the timeout timer is stopped, so a later
            // tick cannot act on this failed session.
            csCurrentConnection = null;

            // With at most one server pending there is no multi-site batch to continue, so the
            // error is shown at once and input is re-enabled here.
            if (arrAllServerIP.Count <= 1)
            {
                arrAllServerIP.Clear();

                LoginMessageBox.TopMost = true;
                LoginMessageBox.Show();

                outlookTitlebarWorkMode.ConnectionManagement.EnableControl(true);
                this.bIsMultiConnecting = false;
                EnableUserInput();
            }
            else
            {
                // Failed servers accumulate as "a, b, " so the summary message can list them all
                // once the batch finishes; the trailing ", " is stripped before display.
                strConnectionFailed = strConnectionFailed + strSvr + ", ";
                int dltIndex = arrAllServerIP.IndexOf(strSvr);
                // The entry is blanked rather than removed so the indexes of the remaining servers
                // stay as they were when passed back to ConnectMultiServer. If strSvr is not in
                // the list, no entry is blanked.
                if (dltIndex >= 0)
                    arrAllServerIP[dltIndex] = "";

                // Only when this call returns true is the batch treated as finished: the list is
                // cleared, the summary shown and input re-enabled. On false those steps are left
                // for a later call.
                if (outlookTitlebarWorkMode.ConnectionManagement.ConnectMultiServer(arrAllServerIP,
                        connectingProgressForm.IsCancel, false))
                {
                    if (bNeedDisplayImage)
                        displayLive.ContinueDragDropTreeNode();

                    arrAllServerIP.Clear();

                    if (strConnectionFailed != "")
                    {
                        strConnectionFailed = strConnectionFailed.Remove(strConnectionFailed.Length - 2);

                        strMsg = string.Format(msgConnectMultiSitesResult, strConnectionFailed);
                        LoginMessageBox = new MsgBox(strMsg, strCannotConnectMsg);
                        LoginMessageBox.TopMost = true;
                        LoginMessageBox.Show();

                        // Reset so the next multi-site batch starts with an empty failure list.
                        strConnectionFailed = string.Empty;
                    }

                    outlookTitlebarWorkMode.ConnectionManagement.EnableControl(true);
                    this.bIsMultiConnecting = false;
                    EnableUserInput();
                }
            }
            #endregion show login message window

            // The pending channel position display is dropped only when the failure is a
            // connection error for the server currently being connected; other results leave it
            // pending.
            if (isNeedDisplayChannelsPosition)
            {
                if (bIsShowErrorOnCalvizaFrame
                    && string.Compare(this.curConnectingServerIP, strSvr) == 0)
                {
                    curConnectingServerIP = string.Empty;
                    isNeedDisplayChannelsPosition = false;
                }
            }
        }

        private void ShowDisconnectMessage(int extra)
        {
            string strMsg;
            // extra is 0 when the current user was deleted; any other value is treated as an
            // account change.
            if (extra == 0)// current user deleted
            {
                strMsg = ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strCurrentUserDeletedRemote", this.CurrentUICulture);
            }
            else // 1: user account is changed.
            {
                strMsg = ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strCurrentUserChangedRemote", this.CurrentUICulture);
            }

            string strTitle = ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strCurrentUserChangedTitleRemote", this.CurrentUICulture);

            MsgBox disConnectMsg = new MsgBox(strMsg, strTitle); ;
            disConnectMsg.TopMost = true;
            disConnectMsg.Show();
        }

        /// <summary>
        /// Thread-safe set of the current tool tips
        /// </summary>
        internal void SetToolTipMT()
        {
            // The tooltip update touches controls, so calls from worker threads are marshalled to
            // the UI thread. If no delegate is set, the call from a worker thread does nothing.
            if (this.InvokeRequired)
            {
                if (SetMainFormDelegate != null)
                {
                    this.Invoke(SetMainFormDelegate, this,
                        new ThreadMainFormEventArgs(MAIN_FORM_ACTION.SET_TOOL_TIP));
                }
            }
            else
            {
                SetToolTip();
            }
        }
    }
}
