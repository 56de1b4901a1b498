using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace CPPWrapper
{
    internal static partial class ClientEngine
    {
        #region Setup pages

        /// <summary>
        /// A setup page: the request that loads it, the one that saves it, the two replies, and the
        /// settings class it travels in.
        /// </summary>
        class Page
        {
            public string Name;
            public string TypeName;
            public CS_MSG[] Get;
            public CS_MSG Set;
            public CS_MSG ResponseGet;
            public CS_MSG ResponseSet;

            public Page(string _name, string _typeName, CS_MSG _get, CS_MSG _set, CS_MSG _responseGet, CS_MSG _responseSet, params CS_MSG[] _otherGets)
            {
                Name = _name;
                TypeName = _typeName;
                Get = new CS_MSG[] { _get }.Concat(_otherGets).ToArray();
                Set = _set;
                ResponseGet = _responseGet;
                ResponseSet = _responseSet;
            }
        }

        static readonly Page[] pages =
        {
            new Page("hardware", "CSHardwareSetup", CS_MSG.CS_SETUP_GET_HARDWARE, CS_MSG.CS_SETUP_SET_HARDWARE, CS_MSG.CS_SETUP_RESPONSE_GET_HARDWARE, CS_MSG.CS_SETUP_RESPONSE_SET_HARDWARE),
            new Page("audio", "CSCaptureCardAudioInputSettingsAll", CS_MSG.CS_SETUP_GET_CAPTURE_CARD_AI_SETTINGS, CS_MSG.CS_SETUP_SET_CAPTURE_CARD_AI_SETTINGS, CS_MSG.CS_SETUP_RESPONSE_GET_CAPTURE_CARD_AI_SETTINGS, CS_MSG.CS_SETUP_RESPONSE_SET_CAPTURE_CARD_AI_SETTINGS),
            new Page("video", "CSCaptureCardVideoInputSettingsAll", CS_MSG.CS_SETUP_GET_CAPTURE_CARD_VI_SETTINGS, CS_MSG.CS_SETUP_SET_CAPTURE_CARD_VI_SETTINGS, CS_MSG.CS_SETUP_RESPONSE_GET_CAPTURE_CARD_VI_SETTINGS, CS_MSG.CS_SETUP_RESPONSE_SET_CAPTURE_CARD_VI_SETTINGS),
            new Page("motion", "CSAllMotion_Setting", CS_MSG.CS_SETUP_GET_MOTION_INFO, CS_MSG.CS_SETUP_SET_MOTION_INFO, CS_MSG.CS_SETUP_RESPONSE_GET_MOTION_INFO, CS_MSG.CS_SETUP_RESPONSE_SET_MOTION_INFO),
            new Page("schedule", "CSRecordSchedule", CS_MSG.CS_SETUP_GET_RECORD_SCHEDULE, CS_MSG.CS_SETUP_SET_RECORD_SCHEDULE, CS_MSG.CS_SETUP_RESPONSE_GET_RECORD_SCHEDULE, CS_MSG.CS_SETUP_RESPONSE_SET_RECORD_SCHEDULE),
            new Page("users", "CSUserManagement", CS_MSG.CS_SETUP_GET_USER, CS_MSG.CS_SETUP_SET_USER, CS_MSG.CS_SETUP_RESPONSE_GET_USER, CS_MSG.CS_SETUP_RESPONSE_SET_USER),
            new Page("site", "CSSiteSetupInfo", CS_MSG.CS_SETUP_GET_SITE_INFO, CS_MSG.CS_SETUP_SET_SITE_INFO, CS_MSG.CS_SETUP_RESPONSE_GET_SITE_INFO_SITE, CS_MSG.CS_SETUP_RESPONSE_SET_SITE_INFO_SITE),
            new Page("server", "CSSiteSetupInfo", CS_MSG.CS_SETUP_GET_SERVER_INFO, CS_MSG.CS_SETUP_SET_SERVER_INFO, CS_MSG.CS_SETUP_RESPONSE_GET_SERVER_INFO_SITE, CS_MSG.CS_SETUP_RESPONSE_SET_SERVER_INFO_SITE),
            new Page("system", "CSSystemSetting", CS_MSG.CS_SETUP_GET_SYSTEM_SETTING, CS_MSG.CS_SETUP_SET_SYSTEM_SETTING, CS_MSG.CS_SETUP_RESPONSE_GET_SYSTEM_SETTING, CS_MSG.CS_SETUP_RESPONSE_SET_SYSTEM_SETTING),
            new Page("storage", "CSStorageSetup", CS_MSG.CS_SETUP_GET_STORAGE_INFO, CS_MSG.CS_SETUP_SET_STORAGE_INFO, CS_MSG.CS_SETUP_RESPONSE_GET_STORAGE_INFO, CS_MSG.CS_SETUP_RESPONSE_SET_STORAGE_INFO),
            new Page("communication", "CSCommunicationSetup", CS_MSG.CS_SETUP_GET_COMMUNICATION_SETTING, CS_MSG.CS_SETUP_SET_COMMUNICATION_SETTING, CS_MSG.CS_SETUP_RESPONSE_GET_COMMUNICATION_SETTING, CS_MSG.CS_SETUP_RESPONSE_SET_COMMUNICATION_SETTING),
            new Page("textoverlay", "CSAllTextOverlay_Setting", CS_MSG.CS_SETUP_GET_TEXT_OVERLAY_SETTING, CS_MSG.CS_SETUP_SET_TEXT_OVERLAY_SETTING, CS_MSG.CS_SETUP_RESPONSE_GET_TEXT_OVERLAY_SETTING, CS_MSG.CS_SETUP_RESPONSE_SET_TEXT_OVERLAY_SETTING),
            new Page("email", "CSEmailInfo", CS_MSG.CS_SETUP_GET_EMAIL_SETTING, CS_MSG.CS_SETUP_SET_EMAIL_SETTING, CS_MSG.CS_SETUP_RESPONSE_GET_EMAIL_SETTING, CS_MSG.CS_SETUP_RESPONSE_SET_EMAIL_SETTING),
            new Page("ipcamera", "CSAllIPCameraSetting", CS_MSG.CS_SETUP_GET_IP_CAMERA_SETTINGS, CS_MSG.CS_SETUP_SET_IP_CAMERA_SETTINGS, CS_MSG.CS_SETUP_RESPONSE_GET_IP_CAMERA_SETTINGS, CS_MSG.CS_SETUP_RESPONSE_SET_IP_CAMERA_SETTINGS),
            new Page("intellizone", "CSAllIZ_ChannelSetting", CS_MSG.CS_SETUP_GET_INTELLIZONE, CS_MSG.CS_SETUP_SET_INTELLIZONE, CS_MSG.CS_SETUP_RESPONSE_GET_INTELLIZONE, CS_MSG.CS_SETUP_RESPONSE_SET_INTELLIZONE, CS_MSG.I3_MSG_RELOAD_IZ_SETTING),
            new Page("intelliguard", "CSAllIntelliGuard_Setting", CS_MSG.CS_SETUP_GET_INTELLIGUARD_SETTING, CS_MSG.CS_SETUP_SET_INTELLIGUARD_SETTING, CS_MSG.CS_SETUP_RESPONSE_GET_INTELLIGUARD_SETTING, CS_MSG.CS_SETUP_RESPONSE_SET_INTELLIGUARD_SETTING),
            new Page("analytics", "CSAllSOLBENEX_ChannelSettings", CS_MSG.CS_SETUP_GET_MINENIA, CS_MSG.CS_SETUP_SET_MINENIA, CS_MSG.CS_SETUP_RESPONSE_GET_MINENIA, CS_MSG.CS_SETUP_RESPONSE_SET_MINENIA, CS_MSG.I3_MSG_I3DVR_ENV_RELOAD_CAMERA_SETTINGS),
            new Page("counting", "CSAllVSC_ChannelSettings", CS_MSG.CS_SETUP_GET_VISIONCOUNT, CS_MSG.CS_SETUP_SET_VISIONCOUNT, CS_MSG.CS_SETUP_RESPONSE_GET_VISIONCOUNT, CS_MSG.CS_SETUP_RESPONSE_SET_VISIONCOUNT),
            new Page("ruler", "CSRulerSet", CS_MSG.CS_SETUP_GET_RULER_SETTING, CS_MSG.CS_SETUP_SET_RULER_SETTING, CS_MSG.CS_SETUP_RESPONSE_GET_RULER_SETTING, CS_MSG.CS_SETUP_RESPONSE_SET_RULER_SETTING),
            new Page("emap", "CSAllEMap", CS_MSG.CS_SETUP_GET_EMAP, CS_MSG.CS_SETUP_SET_EMAP, CS_MSG.CS_SETUP_RESPONSE_GET_EMAP, CS_MSG.CS_SETUP_RESPONSE_SET_EMAP),
            new Page("video", "CSCaptureCardVideoInputSettingsAll", CS_MSG.I3_MSG_ENV_RELOAD_VIDEO_SETTINGS, CS_MSG.I3_MSG_ENV_WRITE_VIDEO_SETTINGS, CS_MSG.CS_SETUP_RESPONSE_GET_CAPTURE_CARD_RECORDINGDISPLAYSETUP_SETTINGS, CS_MSG.CS_SETUP_RESPONSE_SET_CAPTURE_CARD_RECORDINGDISPLAYSETUP_SETTINGS),
        };

        /// <summary>
        /// Loads or saves a setup page on the target recorder. A save stores the page's settings
        /// object on the recorder (answered with the page's save reply); a load answers with the
        /// page's settings as the recorder holds them, over its defaults, in a new settings object
        /// (the class the page travels in, made for the recorder's channel count). The IP camera
        /// page's other requests go to HandleIPCameraRequest. False when the message is not a
        /// setup page's.
        /// </summary>
        static bool HandleSetup(CS_MSG _message, object _param)
        {
            if (HandleIPCameraRequest(_message, _param))
                return true;
            if (_message == CS_MSG.MSG_COMM__CHANGE_ALL_SELECTED_CHANNEL && m_workMode == WORK_MODE_SETUP)
            {
                SetPreviews((CSI3TransferRateParams)_param);
                return true;
            }
            Page page = pages.FirstOrDefault(p => p.Set == _message || p.Get.Contains(_message));
            if (page == null)
                return false;
            Session session = Target(_param);
            if (session == null)
                return true;
            if (page.Set == _message)
            {
                if (_param == null)
                    return true;
                StoreSettings(session, page, _param);
                Reply(page.ResponseSet, _param, CS_RETURN_VALUE.SUCCESS);
                if (_param is CSHardwareSetup)
                {
                    SendChannelConfig(session);
                    // The recorder's camera names may have changed: the window takes them into
                    // the users page's channel trees (RECEIVED_RELOAD_TREE).
                    Reply(CS_MSG.CS_UPDATE_ROOT_SERVER_GROUP, null, CS_RETURN_VALUE.SUCCESS);
                }
                return true;
            }
            object settings = StoredSettings(session, page, _param);
            if (settings != null)
                Reply(page.ResponseGet, settings, CS_RETURN_VALUE.SUCCESS);
            return true;
        }

        /// <summary>
        /// The page's settings as the recorder holds them, over its defaults, in a new settings
        /// object; null when the class they travel in is unknown.
        /// </summary>
        static object StoredSettings(Session _session, Page _page, object _param)
        {
            Dictionary<string, string> stored = _session.Recorder.GetSettings(_page.Name);
            string typeName;
            Type type = stored.TryGetValue(TYPE_KEY, out typeName) ? typeof(ClientEngine).Assembly.GetType(typeName)
                : (_param != null && _param.GetType().Namespace == typeof(ClientEngine).Namespace && !(_param is CSNameList)) ? _param.GetType()
                : _page.TypeName != null ? typeof(ClientEngine).Assembly.GetType("CPPWrapper." + _page.TypeName) : null;
            if (type == null)
                return null;
            object settings = NewSettings(type, _session.Recorder.ChannelCount);
            Unflatten(stored, settings);
            return settings;
        }

        static void StoreSettings(Session _session, Page _page, object _settings)
        {
            Dictionary<string, string> values = Flatten(_settings);
            values[TYPE_KEY] = _settings.GetType().FullName;
            _session.Recorder.SetSettings(_page.Name, values, _session.User.Name);
        }

        /// <summary>
        /// The IP camera page's requests besides its load and save, on the target recorder's IP
        /// cameras: an added camera joins them (answered with them all); a camera's new login is
        /// kept for every input at its address and port. The requests of its dialogs on the
        /// cameras of the recorder's network go to HandleIPCameraNetwork. False when the message
        /// is none of these.
        /// </summary>
        static bool HandleIPCameraRequest(CS_MSG _message, object _param)
        {
            if (HandleIPCameraNetwork(_message, _param))
                return true;
            if (_message != CS_MSG.CS_SETUP_ADD_IP_CAMERA && _message != CS_MSG.CS_SETUP_SET_IP_CAMERA_LOGIN_ACCOUNT)
                return false;
            Session session = Target(_param);
            if (session == null || _param == null)
                return true;
            Page page = pages.First(p => p.Name == "ipcamera");
            CSAllIPCameraSetting cameras = (CSAllIPCameraSetting)StoredSettings(session, page, null);
            CSAllIPCameraSetting request = (CSAllIPCameraSetting)_param;
            if (_message == CS_MSG.CS_SETUP_ADD_IP_CAMERA)
                cameras.cameraSettings = cameras.cameraSettings.Concat(request.cameraSettings).ToArray();
            else
            {
                foreach (CSIPCameraSetting login in request.cameraSettings)
                    foreach (CSIPCameraSetting camera in cameras.cameraSettings.Where(c => Text(c.ipAddress) == Text(login.ipAddress) && c.port == login.port))
                        foreach (CSIPCameraParam input in camera.cameraParam)
                        {
                            input.username = (sbyte[])login.cameraParam[0].username.Clone();
                            input.password = (sbyte[])login.cameraParam[0].password.Clone();
                        }
            }
            StoreSettings(session, page, cameras);
            if (_message == CS_MSG.CS_SETUP_ADD_IP_CAMERA)
                Reply(CS_MSG.CS_SETUP_RESPONSE_ADD_IP_CAMERA, cameras, CS_RETURN_VALUE.SUCCESS);
            return true;
        }

        const string TYPE_KEY = "#type";

        /// <summary>
        /// A new settings object as a recorder of this channel count starts it: its Init taking
        /// counts (parameters named for a number or count of something) gets the channel count,
        /// lengths 256; a class with only Init() gets that. An Init that fills one item of what
        /// another Init made (a parameter naming the item, such as _schedule or _eMapIndex) is
        /// not the one a new object starts with.
        /// </summary>
        static object NewSettings(Type _type, int _channels)
        {
            object settings = Activator.CreateInstance(_type);
            MethodInfo init = _type.GetMethods()
                .Where(m => m.Name == "Init" && m.GetParameters().All(p => p.ParameterType == typeof(int) && (IsCount(p.Name) || IsLength(p.Name))))
                .OrderByDescending(m => m.GetParameters().Length).FirstOrDefault();
            if (init != null)
                init.Invoke(settings, init.GetParameters().Select(p => (object)(IsCount(p.Name) ? _channels : 256)).ToArray());
            return settings;
        }

        static bool IsCount(string _name)
        {
            return new[] { "number", "count", "cnt", "channel" }.Any(w => _name.IndexOf(w, StringComparison.OrdinalIgnoreCase) >= 0);
        }

        static bool IsLength(string _name)
        {
            return _name.IndexOf("length", StringComparison.OrdinalIgnoreCase) >= 0;
        }

        #endregion

        #region Setup previews

        /// <summary>The setup work mode as the interface numbers it (CSWorkMode.wmode).</summary>
        const int WORK_MODE_SETUP = 4;

        /// <summary>
        /// The channels the setup page's preview shows (recorder, channel), as the page last asked
        /// for them.
        /// </summary>
        static Tuple<string, int>[] m_previews = new Tuple<string, int>[0];

        /// <summary>
        /// The setup page's preview asks each recorder for the channels of its mask, or (the IP
        /// camera page, checkIdOfIP) for the IP camera of a video source index (64 and up).
        /// </summary>
        static void SetPreviews(CSI3TransferRateParams _params)
        {
            m_previews = _params.pICTRParams.SelectMany(p => (p.checkIdOfIP ? new[] { p.videoSourceIndex } : Enumerable.Range(0, 64).Where(c => (p.nSelectedChannelsMask >> c & 1) != 0))
                .Select(c => Tuple.Create(Text(p.server_name), c))).ToArray();
        }

        /// <summary>
        /// Whether a video source is one of the recorder's IP cameras (an input of a camera on
        /// its IP camera page).
        /// </summary>
        static bool HasIPCamera(Session _session, int _videoSourceIndex)
        {
            CSAllIPCameraSetting cameras = (CSAllIPCameraSetting)StoredSettings(_session, pages.First(p => p.Name == "ipcamera"), null);
            return cameras.cameraSettings.Any(c => c.cameraParam.Any(i => i.videoSourceIndex == _videoSourceIndex));
        }

        /// <summary>
        /// Sends a live frame of each previewed channel or IP camera whose recorder is connected,
        /// in setup mode (the display callback's SETUP case hands it to the page's preview).
        /// </summary>
        static void PreviewTick(Dictionary<string, Session> _sessions, byte _frameIndex)
        {
            foreach (Tuple<string, int> preview in m_previews)
            {
                Session session;
                if (_sessions.TryGetValue(preview.Item1, out session) && (preview.Item2 < session.Recorder.ChannelCount || preview.Item2 >= 64 && HasIPCamera(session, preview.Item2)))
                    SendFrame(preview.Item2, preview.Item2, DateTime.UtcNow, _frameIndex, 0);
            }
        }

        #endregion

        #region Settings as field paths

        /// <summary>
        /// The public fields of a settings object as "path = value" pairs, the form the recorder
        /// keeps them in: nested objects as "a.b", array items as "a[3]", an array's length as
        /// "a#", a char buffer (sbyte[]) as its text.
        /// </summary>
        internal static Dictionary<string, string> Flatten(object _settings)
        {
            Dictionary<string, string> values = new Dictionary<string, string>();
            FlattenObject(_settings, string.Empty, values, 0);
            return values;
        }

        static void FlattenObject(object _object, string _prefix, Dictionary<string, string> _values, int _depth)
        {
            if (_depth > 8)
                return;
            foreach (FieldInfo field in _object.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
                if (!field.FieldType.IsPointer)
                    FlattenValue(field.GetValue(_object), field.FieldType, _prefix + field.Name, _values, _depth);
            // A tree (the user management page's users, groups and permissions) keeps its
            // branches in the node's child list.
            System.Windows.Forms.TreeNode node = _object as System.Windows.Forms.TreeNode;
            if (node != null)
            {
                _values[_prefix + "Nodes#"] = node.Nodes.Count.ToString(CultureInfo.InvariantCulture);
                for (int i = 0; i < node.Nodes.Count; i++)
                    FlattenObject(node.Nodes[i], _prefix + "Nodes[" + i + "].", _values, _depth + 1);
            }
        }

        static void FlattenValue(object _value, Type _type, string _path, Dictionary<string, string> _values, int _depth)
        {
            if (_value == null)
                return;
            if (IsScalar(_type))
                _values[_path] = Convert.ToString(_value, CultureInfo.InvariantCulture);
            else if (_type == typeof(sbyte[]))
            {
                _values[_path + "#"] = ((sbyte[])_value).Length.ToString(CultureInfo.InvariantCulture);
                _values[_path] = Text((sbyte[])_value);
            }
            else if (_type.IsArray)
            {
                Array array = (Array)_value;
                _values[_path + "#"] = array.Length.ToString(CultureInfo.InvariantCulture);
                for (int i = 0; i < array.Length; i++)
                    FlattenValue(array.GetValue(i), _type.GetElementType(), _path + "[" + i + "]", _values, _depth + 1);
            }
            else if (!typeof(Delegate).IsAssignableFrom(_type) && !typeof(IEnumerable).IsAssignableFrom(_type))
                FlattenObject(_value, _path + ".", _values, _depth + 1);
        }

        static bool IsScalar(Type _type)
        {
            return _type.IsPrimitive || _type.IsEnum || _type == typeof(string) || _type == typeof(decimal) || _type == typeof(DateTime);
        }

        static object Parse(string _text, Type _type)
        {
            if (_type.IsEnum)
                return System.Enum.Parse(_type, _text);
            return Convert.ChangeType(_text, _type, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Writes "path = value" pairs back into a settings object: arrays take the stored length,
        /// missing nested objects and array items are created.
        /// </summary>
        internal static void Unflatten(Dictionary<string, string> _values, object _settings)
        {
            UnflattenObject(_values, _settings, string.Empty, 0);
        }

        static void UnflattenObject(Dictionary<string, string> _values, object _object, string _prefix, int _depth)
        {
            if (_depth > 8)
                return;
            foreach (FieldInfo field in _object.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                if (field.FieldType.IsPointer || field.IsInitOnly)
                    continue;
                object value = field.GetValue(_object);
                if (UnflattenValue(_values, ref value, field.FieldType, _prefix + field.Name, _depth))
                    field.SetValue(_object, value);
            }
            System.Windows.Forms.TreeNode node = _object as System.Windows.Forms.TreeNode;
            string count;
            if (node != null && _values.TryGetValue(_prefix + "Nodes#", out count))
            {
                node.Nodes.Clear();
                for (int i = 0; i < int.Parse(count, CultureInfo.InvariantCulture); i++)
                {
                    System.Windows.Forms.TreeNode child = (System.Windows.Forms.TreeNode)Activator.CreateInstance(node.GetType());
                    UnflattenObject(_values, child, _prefix + "Nodes[" + i + "].", _depth + 1);
                    node.Nodes.Add(child);
                }
            }
        }

        static bool UnflattenValue(Dictionary<string, string> _values, ref object _value, Type _type, string _path, int _depth)
        {
            string text;
            if (IsScalar(_type))
            {
                if (!_values.TryGetValue(_path, out text))
                    return false;
                _value = Parse(text, _type);
                return true;
            }
            if (_type.IsArray)
            {
                Array array = (Array)_value;
                bool changed = false;
                if (_values.TryGetValue(_path + "#", out text))
                {
                    int length = int.Parse(text, CultureInfo.InvariantCulture);
                    if (array == null || array.Length != length)
                    {
                        Array resized = Array.CreateInstance(_type.GetElementType(), length);
                        if (array != null)
                            Array.Copy(array, resized, Math.Min(array.Length, length));
                        array = resized;
                        changed = true;
                    }
                }
                // A text the recorder gives without a length (a default) gets a 64-byte buffer.
                if (array == null && _type == typeof(sbyte[]) && _values.ContainsKey(_path))
                {
                    array = new sbyte[64];
                    changed = true;
                }
                if (array == null)
                    return false;
                if (_type == typeof(sbyte[]))
                {
                    if (_values.TryGetValue(_path, out text))
                        SetText(text, (sbyte[])array);
                }
                else
                {
                    for (int i = 0; i < array.Length; i++)
                    {
                        object item = array.GetValue(i);
                        if (UnflattenValue(_values, ref item, _type.GetElementType(), _path + "[" + i + "]", _depth + 1))
                            array.SetValue(item, i);
                    }
                }
                _value = array;
                return changed || !_type.GetElementType().IsClass;
            }
            if (typeof(Delegate).IsAssignableFrom(_type) || typeof(IEnumerable).IsAssignableFrom(_type))
                return false;
            string prefix = _path + ".";
            if (_value == null)
            {
                if (!_values.Keys.Any(k => k.StartsWith(prefix)) || _type.GetConstructor(Type.EmptyTypes) == null && !_type.IsValueType)
                    return false;
                _value = Activator.CreateInstance(_type);
            }
            UnflattenObject(_values, _value, prefix, _depth + 1);
            return true;
        }

        #endregion
    }
}
