using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using Recorder;

namespace CPPWrapper
{
    /// <summary>
    /// Display callback of the engine: one video frame for a view of the interface. _videoData is
    /// the address of the frame's bytes, which stay valid until the callback returns.
    /// </summary>
    public delegate void DisplayFunction(int _channelIndex, int _videoSourceIndex, int _videoData, byte _resolution,
        uint _format, byte _isVideoPresent, int _frameTime, byte _frameIndex, bool _watermarkCorrupted, byte _recordType,
        int _video_cx, int _video_cy, int _scale_video_cx, int _scale_video_cy);

    /// <summary>
    /// Parameter callback of the engine: a reply or notice with its parameter object.
    /// </summary>
    public delegate void ParameterFunction(CS_MSG _message, object _param, CS_RETURN_VALUE _extra);

    /// <summary>
    /// The client engine: takes the interface's requests (I3Wrapper.ParameterFromCSharp) on its own
    /// thread, talks to the recorders and answers through I3Wrapper.ParameterFunc; sends the video
    /// of the active views through I3Wrapper.DisplayFunc from its video thread; and listens for the
    /// launchers' remote commands on 127.0.0.1:6111.
    /// </summary>
    internal static partial class ClientEngine
    {
        #region Constants

        /// <summary>The search work mode as the interface numbers it (CSWorkMode.wmode).</summary>
        const int WORK_MODE_SEARCH = 2;

        /// <summary>Frames a second sent for each active view.</summary>
        const int FRAME_RATE = 5;

        /// <summary>Resolution byte of the test picture's frames and its four-cc (YUY2): an NTSC
        /// camera input (VIDEO_INPUT_NTSC_0), the 320x240 picture the live display's overlay
        /// places its views by.</summary>
        const byte FRAME_RESOLUTION = 64;
        const uint FRAME_FOURCC = 0x32595559;

        /// <summary>Default port of a recorder when the login names none.</summary>
        const int DEFAULT_PORT = 17221;

        #endregion

        #region Sessions and views

        /// <summary>
        /// One logged-in recorder: the name the interface knows it by and the user.
        /// </summary>
        internal class Session
        {
            public string Server;
            public RecorderServer Recorder;
            public RecorderUser User;
        }

        /// <summary>
        /// One view of the live display: which recorder channel it shows.
        /// </summary>
        class View
        {
            public string Server;
            public int Channel;
            /// <summary>Time played back in the view (instant playback); null for live video.</summary>
            public double? InstantPosition;
            /// <summary>The instant playback stands (its transfer stopped): the time does not move on.</summary>
            public bool Held;
        }

        static readonly object m_lock = new object();
        static readonly Dictionary<string, Session> m_sessions = new Dictionary<string, Session>();
        static View[] m_views = new View[0];
        /// <summary>The live display's views as it last named them, kept while the search display's stand in their place.</summary>
        static View[] m_liveViews = new View[0];
        static Session m_activeSession;
        static int m_workMode;

        #endregion

        #region Request queue

        class Request
        {
            public CS_MSG Message;
            public object Param;
            public int Extra;
            public ManualResetEvent Done;
        }

        static readonly Queue<Request> m_requests = new Queue<Request>();
        static Thread m_requestThread;
        static Thread m_videoThread;
        static volatile bool m_running;
        /// <summary>Counts the starts, so that threads of an earlier start left behind end.</summary>
        static volatile int m_generation;

        /// <summary>
        /// Starts the engine's threads and the remote-command listener. Called when the interface
        /// registers its callbacks.
        /// </summary>
        internal static void Start()
        {
            lock (m_lock)
            {
                if (m_running)
                    return;
                m_running = true;
                int generation = ++m_generation;
                m_requestThread = new Thread(() => RequestLoop(generation)) { IsBackground = true, Name = "Engine requests" };
                m_videoThread = new Thread(() => VideoLoop(generation)) { IsBackground = true, Name = "Engine video" };
                m_requestThread.Start();
                m_videoThread.Start();
                // The interface's tree gets the sites the engine kept from earlier runs.
                m_requests.Enqueue(new Request { Message = CS_MSG.CS_INIT_COMPLETE });
                m_requests.Enqueue(new Request { Message = CS_MSG.CS_GET_SERVER_LIST });
                Monitor.PulseAll(m_lock);
            }
            RemoteCommandListener.Start();
        }

        /// <summary>
        /// Stops the threads and the listener and logs out of every recorder.
        /// </summary>
        internal static void Stop()
        {
            RemoteCommandListener.Stop();
            ParameterFunction callback = I3Wrapper.ParameterFunc;
            bool shutdown;
            Thread requestThread, videoThread;
            lock (m_lock)
            {
                if (!m_running)
                    return;
                m_running = false;
                Monitor.PulseAll(m_lock);
                requestThread = m_requestThread;
                videoThread = m_videoThread;
            }
            // The threads may be inside a callback that waits for the interface's thread, which
            // may be the one stopping the engine, so they are given a second and left behind (they
            // are background threads and end at their next turn).
            if (requestThread != Thread.CurrentThread)
                requestThread.Join(1000);
            if (videoThread != Thread.CurrentThread)
                videoThread.Join(1000);
            lock (m_lock)
            {
                foreach (Session s in m_sessions.Values)
                    s.Recorder.Logout(s.User.Name);
                m_sessions.Clear();
                m_views = new View[0];
                m_liveViews = new View[0];
                m_activeSession = null;
                shutdown = m_shutdown || m_requests.Any(r => r.Message == CS_MSG.CS_SHUTDOWN_SYSTEM);
                m_shutdown = false;
                m_requests.Clear();
                m_workMode = 0;
                m_playback = null;
                m_offline = null;
                m_backups.Clear();
            }
            // A stop that follows the shutdown request (KillCallbackFunctions) ends the engine:
            // the interface is told so (CS_DESTROY_COMPLETE, upon which it quits) from a thread of
            // its own, since the caller may be the interface's thread.
            if (shutdown && callback != null)
                ThreadPool.QueueUserWorkItem(_ => callback(CS_MSG.CS_DESTROY_COMPLETE, null, CS_RETURN_VALUE.SUCCESS));
        }

        /// <summary>Set when the engine's thread took the shutdown request before the stop.</summary>
        static bool m_shutdown;

        /// <summary>
        /// Queues a request for the engine's thread. With _wait the call returns once the request
        /// has been handled. The engine starts with the first request once the interface's
        /// callbacks are set; before that a request has nowhere to go and is dropped.
        /// </summary>
        internal static void Post(CS_MSG _message, object _param, int _extra, bool _wait)
        {
            if (!m_running && I3Wrapper.ParameterFunc != null)
                Start();
            // The views' channel request is answered before the call returns: the interface reads
            // the time line's rows of a camera it has just placed on the search display right
            // after placing it (the launchers' and the PAC program's search requests).
            if (_message == CS_MSG.CS_Active_Channel_Request && m_running && Thread.CurrentThread != m_requestThread)
            {
                Handle(_message, _param, _extra);
                return;
            }
            Request request = new Request { Message = _message, Param = _param, Extra = _extra };
            if (_wait)
                request.Done = new ManualResetEvent(false);
            lock (m_lock)
            {
                if (!m_running)
                    return;
                m_requests.Enqueue(request);
                Monitor.PulseAll(m_lock);
            }
            if (_wait && Thread.CurrentThread != m_requestThread)
                request.Done.WaitOne();
        }

        static void RequestLoop(int _generation)
        {
            while (true)
            {
                Request request;
                lock (m_lock)
                {
                    while (m_running && _generation == m_generation && m_requests.Count == 0)
                        Monitor.Wait(m_lock);
                    if (!m_running || _generation != m_generation)
                        return;
                    request = m_requests.Dequeue();
                }
                Handle(request.Message, request.Param, request.Extra);
                if (request.Done != null)
                    request.Done.Set();
            }
        }

        /// <summary>
        /// Sends a reply to the interface through the parameter callback, when one is set.
        /// </summary>
        internal static void Reply(CS_MSG _message, object _param, CS_RETURN_VALUE _result)
        {
            ParameterFunction callback = I3Wrapper.ParameterFunc;
            if (callback != null)
                callback(_message, _param, _result);
        }

        #endregion

        #region Dispatch

        static void Handle(CS_MSG _message, object _param, int _extra)
        {
            switch (_message)
            {
                case CS_MSG.CSM_NET_CONNECT_REQUEST:
                    Connect((CSLoginStruct)_param);
                    return;
                case CS_MSG.CSM_NET_DISCONNECT_REQUEST:
                case CS_MSG.CSM_GLOBAL_ERROR_DIS_RQ_DISCONNECT_DONE:
                case CS_MSG.MSG_CS_LOGIN_CANCEL:
                    Disconnect((CSLoginStruct)_param, _message != CS_MSG.MSG_CS_LOGIN_CANCEL);
                    return;
                case CS_MSG.CS_MSG_SET_DEFAULT_LOGIN_REQ:
                    SetActiveServer((CSServerStruct)_param);
                    return;
                case CS_MSG.CS_ALL_SETTINGS_LOADED:
                    // Queued behind the page loads of a new active server: they are all answered.
                    Reply(CS_MSG.CS_ALL_SETTINGS_LOADED, null, CS_RETURN_VALUE.SUCCESS);
                    return;
                case CS_MSG.CS_Active_Channel_Request:
                    SetActiveChannels((CSClientChannelAll)_param);
                    // The search display's new cameras get their channel list again, upon which
                    // the time line takes their rows and playback goes on with them; the live
                    // display's views learn which of them show a PTZ camera.
                    if (m_workMode == WORK_MODE_SEARCH)
                        SendChannelConfigs();
                    else
                        SendPtzIndicators();
                    return;
                case CS_MSG.CS_Disable_Channel:
                    DisableChannel((CSDisableChannelStruct)_param);
                    return;
                case CS_MSG.SET_WORKMODE_REQ:
                    // The interface changes its work mode when the engine answers the request.
                    if (!(_param is CSWorkMode))
                        return;
                    m_workMode = ((CSWorkMode)_param).wmode;
                    Reply(CS_MSG.CS_RESPONSE_WMODE_SELECT, _param, CS_RETURN_VALUE.SUCCESS);
                    // The channels each recorder lets the user see differ between live and search,
                    // so they are told again in the new mode.
                    SendChannelConfigs();
                    return;
                case CS_MSG.CS_INIT_COMPLETE:
                    // The engine is up: the interface makes its start-up requests.
                    Reply(CS_MSG.CS_INIT_COMPLETE, null, CS_RETURN_VALUE.SUCCESS);
                    return;
                case CS_MSG.CS_GET_SERVER_LIST:
                    SendServerList();
                    return;
                case CS_MSG.CSM_GET_NAME_LIST:
                    SendNameList(_param as CSNameList);
                    return;
                case CS_MSG.CS_SHUTDOWN_SYSTEM:
                    lock (m_lock)
                    {
                        foreach (Session s in m_sessions.Values)
                            s.Recorder.Logout(s.User.Name);
                        m_sessions.Clear();
                        m_views = new View[0];
                        m_activeSession = null;
                        m_shutdown = true;
                    }
                    return;
            }
            if (HandleWindowRequest(_message, _param))
                return;
            if (HandleSetup(_message, _param) || HandleSiteTree(_message, _param))
                return;
            HandleMore(_message, _param, _extra);
        }

        /// <summary>
        /// Requests of search, logs, backup, PTZ and the rest; requests nothing handles are
        /// dropped, as a recorder drops a request it does not know.
        /// </summary>
        static partial void HandleMore(CS_MSG _message, object _param, int _extra);

        #endregion

        #region Connect and disconnect

        /// <summary>
        /// Splits "host:port" into its parts; without a port the login's own port is kept.
        /// </summary>
        static string HostOf(string _server, ref int _port)
        {
            int colon = _server.LastIndexOf(':');
            int port;
            if (colon > 0 && int.TryParse(_server.Substring(colon + 1), out port))
            {
                _port = port;
                return _server.Substring(0, colon);
            }
            return _server;
        }

        internal static string Text(sbyte[] _text)
        {
            if (_text == null)
                return string.Empty;
            int n = Array.IndexOf(_text, (sbyte)0);
            char[] chars = new char[n < 0 ? _text.Length : n];
            for (int i = 0; i < chars.Length; i++)
                chars[i] = (char)(byte)_text[i];
            return new string(chars);
        }

        internal static void SetText(string _text, sbyte[] _dst)
        {
            int i = 0;
            for (; i < _text.Length && i < _dst.Length - 1; i++)
                _dst[i] = (sbyte)(byte)_text[i];
            for (; i < _dst.Length; i++)
                _dst[i] = 0;
        }

        static CSLoginMessageStruct LoginMessage(string _server, int _model)
        {
            CSLoginMessageStruct message = new CSLoginMessageStruct();
            message.Init();
            message.model = _model;
            SetText(_server, message.server);
            return message;
        }

        /// <summary>
        /// Logs in to the recorder the login names. The right user and password connect
        /// (CS_RESPONSE_LOGIN); an unknown recorder or a wrong user or password gets the login
        /// message the interface shows (CS_LOGIN_FAILED_MESSAGE).
        /// </summary>
        static void Connect(CSLoginStruct _login)
        {
            string server = Text(_login.server);
            int port = _login.port > 0 ? _login.port : DEFAULT_PORT;
            RecorderServer recorder = RecorderServer.Find(HostOf(server, ref port), port);
            if (recorder == null)
            {
                Reply(CS_MSG.CS_LOGIN_FAILED_MESSAGE, LoginMessage(server, (int)CSLoginMessageStruct.LOGIN_RESULT.FAIL_TO_CONNECT), CS_RETURN_VALUE.FAILURE);
                return;
            }
            string user = Text(_login.username);
            if (recorder.Login(user, Text(_login.password)) != LOGIN_CHECK.OK)
            {
                Reply(CS_MSG.CS_LOGIN_FAILED_MESSAGE, LoginMessage(server, (int)CSLoginMessageStruct.LOGIN_RESULT.WRONG_PASSWORD), CS_RETURN_VALUE.FAILURE);
                return;
            }
            Session session = new Session { Server = server, Recorder = recorder, User = recorder.GetUser(user) };
            Session previous;
            lock (m_lock)
            {
                m_sessions.TryGetValue(server, out previous);
                m_sessions[server] = session;
                m_activeSession = session;
            }
            // A new login to a connected recorder replaces the earlier one.
            if (previous != null)
                previous.Recorder.Logout(previous.User.Name);
            Reply(CS_MSG.CS_RESPONSE_LOGIN, LoginMessage(server, 0), CS_RETURN_VALUE.SUCCESS);
            SendSystemConfig(session);
            SendChannelConfig(session);
            SendPacStatus(session);
        }

        /// <summary>
        /// Logs out of a recorder and stops the video of its views. A cancelled login only drops the
        /// session; a disconnect is answered with CS_RESPONSE_LOGOUT.
        /// </summary>
        static void Disconnect(CSLoginStruct _login, bool _reply)
        {
            string server = Text(_login.server);
            Session session;
            lock (m_lock)
            {
                if (!m_sessions.TryGetValue(server, out session))
                    return;
                m_sessions.Remove(server);
                m_views = m_views.Select(v => v != null && v.Server == server ? null : v).ToArray();
                m_liveViews = m_liveViews.Select(v => v != null && v.Server == server ? null : v).ToArray();
                if (m_activeSession == session)
                    m_activeSession = m_sessions.Values.LastOrDefault();
            }
            session.Recorder.Logout(session.User.Name);
            if (_reply)
                Reply(CS_MSG.CS_RESPONSE_LOGOUT, LoginMessage(server, (int)CSLoginMessageStruct.LOGIN_RESULT.DISCONNECT_SERVER_BY_REMOTE), CS_RETURN_VALUE.SUCCESS);
        }

        /// <summary>
        /// Makes the connected recorder the login names (server_name) the active one and tells the
        /// interface (CS_RESPONSE_ACTIVE_SERVER), which then loads that recorder's setup pages;
        /// once those loads are answered the engine reports CS_ALL_SETTINGS_LOADED. A recorder
        /// that is not connected is not answered; the interface's offline source, a backup clip,
        /// is its pseudo-server 127.0.0.1: it is answered while a clip is open (asked before the
        /// clip opens, as the clip opens), the recorders staying as they are.
        /// </summary>
        static void SetActiveServer(CSServerStruct _servers)
        {
            string server = Text(_servers.lgnStruct[0].server_name);
            if (server == "127.0.0.1" && m_offline != null)
                Reply(CS_MSG.CS_RESPONSE_ACTIVE_SERVER, LoginMessage(server, 0), CS_RETURN_VALUE.SUCCESS);
            lock (m_lock)
            {
                Session session;
                if (!m_sessions.TryGetValue(server, out session))
                    return;
                m_activeSession = session;
            }
            Reply(CS_MSG.CS_RESPONSE_ACTIVE_SERVER, LoginMessage(server, 0), CS_RETURN_VALUE.SUCCESS);
            lock (m_lock)
            {
                m_requests.Enqueue(new Request { Message = CS_MSG.CS_ALL_SETTINGS_LOADED });
                Monitor.PulseAll(m_lock);
            }
        }

        /// <summary>
        /// The session a request is for: the recorder its parameter names (a server or server_name
        /// field) when that one is connected, else the active one. The named one becomes active.
        /// </summary>
        internal static Session Target(object _param)
        {
            lock (m_lock)
            {
                if (_param != null)
                {
                    foreach (string name in new string[] { "server", "server_name", "serverIP" })
                    {
                        FieldInfo field = _param.GetType().GetField(name);
                        Session named;
                        if (field != null && field.FieldType == typeof(sbyte[]) &&
                            m_sessions.TryGetValue(Text((sbyte[])field.GetValue(_param)), out named))
                        {
                            m_activeSession = named;
                            break;
                        }
                    }
                }
                return m_activeSession;
            }
        }

        #endregion

        #region Live video

        /// <summary>
        /// The views of the live display and the recorder channel each shows (entry i is view i; a
        /// channel id below 0 leaves the view empty). A live view that goes on showing the same
        /// camera keeps its instant playback, also through a visit of the search display, whose
        /// views take the live ones' place meanwhile.
        /// </summary>
        static void SetActiveChannels(CSClientChannelAll _channels)
        {
            View[] views = new View[_channels.clientChannel.Length];
            for (int i = 0; i < views.Length; i++)
            {
                CSClientChannel c = _channels.clientChannel[i];
                if (c != null && c.server_channel_id >= 0)
                    views[i] = new View { Server = Text(c.server), Channel = c.server_channel_id };
            }
            lock (m_lock)
            {
                if (m_workMode != WORK_MODE_SEARCH && m_workMode != WORK_MODE_SETUP)
                {
                    for (int i = 0; i < views.Length && i < m_liveViews.Length; i++)
                        if (views[i] != null && m_liveViews[i] != null && m_liveViews[i].Server == views[i].Server && m_liveViews[i].Channel == views[i].Channel)
                            views[i] = m_liveViews[i];
                    m_liveViews = views;
                }
                m_views = views;
            }
        }

        /// <summary>
        /// Stops the video of one view (channelid is the view's index).
        /// </summary>
        static void DisableChannel(CSDisableChannelStruct _channel)
        {
            lock (m_lock)
            {
                if (_channel.channelid >= 0 && _channel.channelid < m_views.Length)
                    m_views[_channel.channelid] = null;
            }
        }

        /// <summary>
        /// Sends a frame of the test picture for each active view whose recorder is connected and
        /// whose user may watch live video, FRAME_RATE times a second. In search mode the playback
        /// frames are sent instead, in setup mode the setup page's preview (PreviewTick).
        /// </summary>
        static void VideoLoop(int _generation)
        {
            byte frameIndex = 0;
            while (m_running && _generation == m_generation)
            {
                DateTime now = DateTime.UtcNow;
                List<Tuple<int, View, DateTime>> live = new List<Tuple<int, View, DateTime>>();
                Dictionary<string, Session> sessions;
                lock (m_lock)
                {
                    sessions = new Dictionary<string, Session>(m_sessions);
                    if (m_workMode != WORK_MODE_SEARCH && m_workMode != WORK_MODE_SETUP)
                        for (int i = 0; i < m_views.Length; i++)
                        {
                            View view = m_views[i];
                            if (view == null)
                                continue;
                            // A view in instant playback shows its recorded time, which moves on
                            // with the video unless it is held.
                            live.Add(Tuple.Create(i, view, view.InstantPosition.HasValue ? UTC_START.AddSeconds(view.InstantPosition.Value) : now));
                            if (view.InstantPosition.HasValue && !view.Held)
                                view.InstantPosition += 1.0 / FRAME_RATE;
                        }
                }
                foreach (Tuple<int, View, DateTime> v in live)
                {
                    Session session;
                    if (!sessions.TryGetValue(v.Item2.Server, out session) || v.Item2.Channel >= session.Recorder.ChannelCount || !session.User.Can("live"))
                        continue;
                    SendFrame(v.Item1, v.Item2.Channel, v.Item3, frameIndex, 0);
                }
                PlaybackTick(sessions, frameIndex);
                if (m_workMode == WORK_MODE_SETUP)
                    PreviewTick(sessions, frameIndex);
                if (frameIndex % FRAME_RATE == 0)
                    BackupTick();
                frameIndex++;
                Thread.Sleep(1000 / FRAME_RATE);
            }
        }

        static partial void PlaybackTick(Dictionary<string, Session> _sessions, byte _frameIndex);

        /// <summary>
        /// Sends one test-picture frame of a recorder channel, taken at _time, to a view.
        /// </summary>
        internal static unsafe void SendFrame(int _view, int _channel, DateTime _time, byte _frameIndex, byte _recordType)
        {
            DisplayFunction callback = I3Wrapper.DisplayFunc;
            if (callback == null)
                return;
            byte[] frame = TestPicture.Frame(_channel, _time);
            int frameTime = (int)(_time - UTC_START).TotalSeconds;
            // The request thread (a new search position) and the video thread both send frames;
            // a view's buffer is filled and shown by one of them at a time.
            lock (m_frameLock)
            {
                IntPtr buffer = FrameBuffer.Get(_view, frame.Length);
                System.Runtime.InteropServices.Marshal.Copy(frame, 0, buffer, frame.Length);
                callback(_view, _channel, (int)buffer.ToInt64(), FRAME_RESOLUTION, FRAME_FOURCC, 1, frameTime, _frameIndex, false, _recordType,
                    TestPicture.WIDTH, TestPicture.HEIGHT, TestPicture.WIDTH, TestPicture.HEIGHT);
            }
        }

        static readonly object m_frameLock = new object();

        /// <summary>
        /// A recorder's hardware page as it keeps it (channels, sensors, controls).
        /// </summary>
        static CSHardwareSetup HardwareOf(Session _session)
        {
            CSHardwareSetup hardware = (CSHardwareSetup)NewSettings(typeof(CSHardwareSetup), _session.Recorder.ChannelCount);
            Unflatten(_session.Recorder.GetSettings("hardware"), hardware);
            return hardware;
        }

        /// <summary>
        /// Tells the interface a recorder's channels, sensors and controls as its hardware page
        /// holds them, with the channels the user may watch live and search
        /// (CS_RESPONSE_REQUEST_CHANNEL with a CSChannelConfigList): after the login, and after
        /// the hardware page is saved.
        /// </summary>
        internal static void SendChannelConfig(Session _session)
        {
            int channels = _session.Recorder.ChannelCount;
            CSHardwareSetup hardware = HardwareOf(_session);
            CSChannelConfigList config = new CSChannelConfigList();
            config.Init(hardware.ch_setup.Length, hardware.sen_setup.Length, hardware.con_setup.Length);
            SetText(_session.Server, config.server);
            for (int i = 0; i < hardware.ch_setup.Length; i++)
            {
                config.channel_config[i].chId = i;
                config.channel_config[i].chEnable = hardware.ch_setup[i].ch_enable;
                SetText(Text(hardware.ch_setup[i].ch_name), config.channel_config[i].chName);
                config.channel_config[i].bPanTilt = hardware.ch_setup[i].ptz_type_index != 0;
                config.channel_config[i].videoSource.index = hardware.ch_setup[i].video_source_index;
            }
            config.sen_setup = hardware.sen_setup;
            config.con_setup = hardware.con_setup;
            ulong all = channels >= 64 ? ulong.MaxValue : (1ul << channels) - 1;
            config.livePermissionPriviledge = _session.User.Can("live") ? all & _session.User.LiveChannels : 0;
            config.searchPermissionPriviledge = _session.User.Can("search") ? all & _session.User.SearchChannels : 0;
            // The modes the user may enter (the interface's SYSTEMPRIVILEDGE bits: search 1, setup 2, PAC 4).
            config.userPrivilege = (ushort)((_session.User.Can("search") ? 1 : 0) | (_session.User.Can("setup") ? 2 : 0) | (_session.User.Can("admin") ? 4 : 0));
            Reply(CS_MSG.CS_RESPONSE_REQUEST_CHANNEL, config, CS_RETURN_VALUE.SUCCESS);
        }

        /// <summary>
        /// Tells the interface a recorder's channel count and video standard
        /// (CS_RESPONSE_GET_SYSTEM_CONFIG with a CSSystemConfig), after the login: the live
        /// display sets its ratio and overlay from the standard. The test picture is an NTSC-sized
        /// frame (320x240), so the recorders are NTSC ones.
        /// </summary>
        static void SendSystemConfig(Session _session)
        {
            CSSystemConfig config = new CSSystemConfig();
            config.Init();
            SetText(_session.Server, config.pSysConfig.server);
            config.pSysConfig.nMaxChannelCode = _session.Recorder.ChannelCount;
            config.pSysConfig.isPal = false;
            Reply(CS_MSG.CS_RESPONSE_GET_SYSTEM_CONFIG, config, CS_RETURN_VALUE.SUCCESS);
        }

        /// <summary>
        /// Tells the channel list of every connected recorder again (SendChannelConfig).
        /// </summary>
        static void SendChannelConfigs()
        {
            Session[] connected;
            lock (m_lock)
                connected = m_sessions.Values.ToArray();
            foreach (Session s in connected)
                SendChannelConfig(s);
        }

        /// <summary>
        /// Answers a name-list request with the recorder's camera or sensor names, as its hardware
        /// page holds them.
        /// </summary>
        static void SendNameList(CSNameList _request)
        {
            Session session = Target(_request);
            if (session == null || _request == null)
                return;
            Dictionary<string, string> hardware = session.Recorder.GetSettings("hardware");
            string field = _request.type == CS_NAME_LIST_TYPE.SENSOR ? "sen_setup[{0}].sen_name" : "ch_setup[{0}].ch_name";
            CSNameList list = new CSNameList();
            list.Init(session.Recorder.ChannelCount);
            list.type = _request.type;
            for (int i = 0; i < session.Recorder.ChannelCount; i++)
            {
                string name;
                hardware.TryGetValue(string.Format(field, i), out name);
                SetText(name ?? string.Empty, list.nameList[i].text);
            }
            Reply(CS_MSG.CS_RESPONSE_NAME_LIST, list, CS_RETURN_VALUE.SUCCESS);
        }

        #endregion
    }
}
