using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Recorder;

namespace CPPWrapper
{
    internal static partial class ClientEngine
    {
        #region Search and playback

        static readonly DateTime UTC_START = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        /// <summary>
        /// Playback of the target recorder: the position (UTC seconds, with fractions), the
        /// channels, the direction (+1 forward, -1 backward, 0 paused or stopped) and the speed
        /// (1 = real time).
        /// </summary>
        class Playback
        {
            public Session Session;
            public double Position;
            public ulong ChannelMask;
            public int Direction;
            public double Speed = 1;
            public bool KeyFramesOnly;
            public bool Paused;
            /// <summary>
            /// Each view's own position (its camera's tracker when each has one), as its offset
            /// from Position.
            /// </summary>
            public double[] Offsets = new double[64];
        }

        static Playback m_playback;

        /// <summary>The day the time line last asked the recordings of (CS_MSG_SEARCH_UPDATE_TIME).</summary>
        static CSSearch_CommonMsg m_day;

        /// <summary>The interface's paused search state (SEARCH_STATE.PAUSE), as SEARCH_REQ_FLAY carries it.</summary>
        const int SEARCH_STATE_PAUSE = 3;

        /// <summary>The playback standing in the session, or null when none does.</summary>
        static Playback PlaybackOf(Session _session)
        {
            lock (m_lock)
                return m_playback != null && m_playback.Session == _session ? m_playback : null;
        }

        /// <summary>A search of the index search panel's checked cameras, sensors and motions.</summary>
        static bool IsPanelSearch(CS_MSG _message)
        {
            return _message == CS_MSG.CLIENT_SEARCH_SEARCH_BY_CHANNEL || _message == CS_MSG.CLIENT_SEARCH_SEARCH_BY_VIEW || _message == CS_MSG.CLIENT_SEARCH_REFRESH_RESULT_HIGHLIGHT;
        }

        static DateTime TimeOf(double _seconds)
        {
            return UTC_START.AddSeconds(_seconds);
        }

        static int SecondsOf(DateTime _time)
        {
            return (int)(_time - UTC_START).TotalSeconds;
        }

        /// <summary>
        /// Requests of search, logs, storage, bookmarks and PTZ.
        /// </summary>
        static partial void HandleMore(CS_MSG _message, object _param, int _extra)
        {
            Session recorderSession = Target(_param);
            if (HandleBackup(_message, _param, recorderSession))
                return;
            // Search and playback go to the backup folder while one is the search source.
            Session session;
            lock (m_lock)
                session = m_offline ?? recorderSession;
            if (session == null)
                return;
            CSSearch_CommonMsg search = _param as CSSearch_CommonMsg;
            switch (_message)
            {
                case CS_MSG.CS_MSG_SEARCH_UPDATE_TIME:
                    if (search != null)
                        Reply(CS_MSG.CS_SEARCH_RESPONSE_TIME_INTERVAL, DayIntervals(session, m_day = search), CS_RETURN_VALUE.SUCCESS);
                    return;
                case CS_MSG.CS_MSG_SEARCH_SHOW_BACK_IMAGE:
                    // The time line changed between one tracker for all cameras and one for each:
                    // the day's recordings again in the new mode, and the views' frames where
                    // playback stands.
                    if (search == null || m_day == null)
                        return;
                    m_day.mode = search.mode;
                    Reply(CS_MSG.CS_SEARCH_RESPONSE_TIME_INTERVAL_UPDATE, DayIntervals(session, m_day), CS_RETURN_VALUE.SUCCESS);
                    Playback shown = PlaybackOf(session);
                    if (shown != null)
                        SendPlaybackFrames(session, shown.Position, m_day.channel_mask, 0);
                    return;
                case CS_MSG.CS_SEARCH_SENSOR_LIST_BY_CHANNEL:
                case CS_MSG.CLIENT_SEARCH_REFRESH_MOTION_SENSOR:
                case CS_MSG.CLIENT_SEARCH_SEARCH_BY_CHANNEL:
                case CS_MSG.CLIENT_SEARCH_SEARCH_BY_VIEW:
                case CS_MSG.CLIENT_SEARCH_REFRESH_RESULT_HIGHLIGHT:
                    // The index search's checked cameras come as channels and get their events
                    // (CS_SEARCH_RESPONSE_SENSOR_TIME_INTERVAL), again when the panel's other list
                    // changes (all that is checked: the results list takes them in place of its
                    // own); the others come as views.
                    CSSearchSensorList events = _param as CSSearchSensorList;
                    bool byChannel = IsPanelSearch(_message);
                    // A later search of the panel already waits (a tick after this one): its answer,
                    // all that is then checked, takes the place of this one's in the list, so this
                    // one is not answered (on a loaded machine the list showed it for seconds).
                    lock (m_lock)
                        if (byChannel && m_requests.Any(r => IsPanelSearch(r.Message)))
                            return;
                    // A search by the checked sensors and motions with no camera checked (yet, or
                    // any more) looks through the cameras of the display's views; its answer (mode
                    // 1) names the cameras it found, which the panel's other list then offers.
                    bool bySensorMotion = (_message == CS_MSG.CLIENT_SEARCH_SEARCH_BY_VIEW || _message == CS_MSG.CLIENT_SEARCH_REFRESH_RESULT_HIGHLIGHT) && events != null && events.channelMask == 0;
                    if (bySensorMotion)
                        lock (m_lock)
                            foreach (View view in m_views)
                                if (view != null && view.Server == session.Server)
                                    events.channelMask |= 1ul << view.Channel;
                    if (events != null)
                    {
                        CSAllDayInterval found = DayEvents(session, events, byChannel, _message != CS_MSG.CLIENT_SEARCH_SEARCH_BY_CHANNEL);
                        found.mode = (byte)(bySensorMotion ? 1 : 0);
                        Reply(byChannel ? CS_MSG.CS_SEARCH_RESPONSE_SENSOR_TIME_INTERVAL : _message == CS_MSG.CLIENT_SEARCH_REFRESH_MOTION_SENSOR ? CS_MSG.CS_SEARCH_RESPONSE_ALL_SENSOR_MOTION : CS_MSG.CS_SEARCH_RESPONSE_SENSOR_LIST,
                            found, CS_RETURN_VALUE.SUCCESS);
                    }
                    return;
                case CS_MSG.CS_SEARCH_SET_POS:
                case CS_MSG._EVENT_SEARCHING_COMMONMESSAGE:
                case CS_MSG.CS_MSG_SEARCH_RANGE_START:
                    if (search == null)
                        return;
                    Playback position = new Playback { Session = session, Position = search.begin_position, ChannelMask = search.channel_mask };
                    lock (m_lock)
                        m_playback = position;
                    SendPlaybackFrames(session, position.Position, position.ChannelMask, 0);
                    Reply(CS_MSG.CS_SEARCH_RESPONSE_SET_POS, search, CS_RETURN_VALUE.SUCCESS);
                    return;
                case CS_MSG.SEARCH_UPDATE_EVENT_RESULT:
                    // The search display's cameras changed: the day's recordings of its views again.
                    if (search != null)
                        Reply(CS_MSG.CS_SEARCH_RESPONSE_TIME_INTERVAL_UPDATE, DayIntervals(session, search), CS_RETURN_VALUE.SUCCESS);
                    return;
                case CS_MSG.CS_SEARCH_REQUEST_DAY_LIST:
                    // The calendar's recorded days: a time (UTC seconds) in each hour with video,
                    // which the calendar turns into days of its own time zone.
                    Reply(CS_MSG.CS_SEARCH_RESPONSE_DAY_LIST, new System.Collections.ArrayList(session.Recorder.RecordedTimes().Select(SecondsOf).ToArray()), CS_RETURN_VALUE.SUCCESS);
                    return;
                case CS_MSG.CSM_SMART_SEARCH:
                    CSSmartSearch_Setting objects = _param as CSSmartSearch_Setting;
                    if (objects != null)
                        ObjectSearch(session, objects);
                    return;
                case CS_MSG.CSID_SEARCH_COMMON_MSG:
                case CS_MSG.CLIENT_SEARCH_SEARCH_BACKWARD:
                case CS_MSG.CSM_SEARCH_SNAPSHOT_SEARCH:
                case CS_MSG.CSM_DUMP_FORM_CLOSE_EXPORTS:
                    // The time line's tracker moved (or its channels got data, or the backup form
                    // opened in snapshot mode asks for the frame shown): playback goes on from
                    // there in its direction, and the frames at the new time are shown.
                    if (search == null)
                        return;
                    lock (m_lock)
                    {
                        if (m_playback == null || m_playback.Session != session)
                            m_playback = new Playback { Session = session, Position = search.begin_position };
                        // The mask's views go to the asked time, the others keep their own.
                        for (int view = 0; view < 64; view++)
                            m_playback.Offsets[view] = (search.channel_mask & (1ul << view)) != 0 ? 0 : m_playback.Offsets[view] + m_playback.Position - search.begin_position;
                        m_playback.Position = search.begin_position;
                        if (search.channel_mask != 0)
                            m_playback.ChannelMask = search.channel_mask;
                    }
                    SendPlaybackFrames(session, search.begin_position, search.channel_mask, 0);
                    return;
                case CS_MSG.CSM_HIDE_ON_START_SEARCH:
                    // The backup form opened over the search display or closed: the views' frames
                    // again where playback stands.
                    Playback standing = PlaybackOf(session);
                    if (standing != null)
                        SendPlaybackFrames(session, standing.Position, standing.ChannelMask, 0);
                    return;
                case CS_MSG.SEARCH_REQ_FLAY:
                    // Leaving search pauses a running playback, coming back lets it play on.
                    if (search != null)
                        lock (m_lock)
                            if (m_playback != null)
                                m_playback.Paused = search.mode == SEARCH_STATE_PAUSE;
                    return;
                case CS_MSG.CS_SEARCH_REQUEST_PLAY_FW:
                case CS_MSG.CS_SEARCH_REQUEST_PLAY_BW:
                case CS_MSG.CSM_SRCH_FF:
                case CS_MSG.CSM_SRCH_REW:
                case CS_MSG.CSM_SEARCH_PLAY_REQUEST:
                case CS_MSG.CSM_SEARCH_PLAY_REQUEST_URGENT:
                case CS_MSG.MSG_SEARCH_DO_SEARCHING:
                case CS_MSG._EVENT_SEARCH_COMMONMESSEGE:
                    if (search != null)
                        Play(session, search, _message);
                    return;
                case CS_MSG.CS_SEARCH_REQUEST_STEP_FW:
                case CS_MSG.CS_SEARCH_REQUEST_STEP_BW:
                case CS_MSG.CS_SEARCH_REQUEST_JUMP_START:
                case CS_MSG.CS_SEARCH_REQUEST_JUMP_END:
                    if (search != null)
                        Step(session, search, _message);
                    return;
                case CS_MSG.CS_SEARCH_REQUEST_STOP:
                    lock (m_lock)
                        if (m_playback != null)
                            m_playback.Direction = 0;
                    Reply(CS_MSG.CS_SEARCH_RESPONSE_STOP, _param, CS_RETURN_VALUE.SUCCESS);
                    return;
                case CS_MSG.MSG_SEARCH_PAUSE:
                case CS_MSG.MSG_SEARCH_RESUME:
                    lock (m_lock)
                        if (m_playback != null)
                            m_playback.Paused = _message == CS_MSG.MSG_SEARCH_PAUSE;
                    return;
                case CS_MSG.CS_GET_ALL_BOOKMARKS:
                    Reply(CS_MSG.CS_RESPONSE_GET_ALL_BOOKMARKS, BookmarksOf(session), CS_RETURN_VALUE.SUCCESS);
                    return;
                case CS_MSG.CS_SET_ALL_BOOKMARKS:
                    CSAllBookmarksInfo bookmarks = _param as CSAllBookmarksInfo;
                    if (bookmarks == null)
                        return;
                    session.Recorder.SetBookmarks(bookmarks.bookmarks.Select(b => new Bookmark { Time = TimeOf(b.time), ChannelMask = b.channelMask, Description = Text(b.description) }), session.User.Name);
                    Reply(CS_MSG.CS_RESPONSE_SET_ALL_BOOKMARKS, BookmarksOf(session), CS_RETURN_VALUE.SUCCESS);
                    return;
                case CS_MSG.CS_REQUEST_CHECK_DUMP_DATA_PRESENCE:
                    // A bookmark about to be played: its views that have video in its span.
                    CSDumpDataSession span = _param as CSDumpDataSession;
                    if (span == null)
                        return;
                    for (int view = 0; view < 64; view++)
                        if ((span.channelMask & (1ul << view)) != 0 && !session.Recorder.IsRecorded(ChannelOfView(session, view), TimeOf(span.beginTime)) && !session.Recorder.IsRecorded(ChannelOfView(session, view), TimeOf(span.endTime)))
                            span.channelMask &= ~(1ul << view);
                    Reply(CS_MSG.CS_RESPONSE_CHECK_DUMP_DATA_PRESENCE, span, CS_RETURN_VALUE.SUCCESS);
                    return;
                case CS_MSG.CS_MSG_REQ_AVAILABLE_STORAGE:
                    if (recorderSession == null)
                        return;
                    CSStorageUsage usage = new CSStorageUsage();
                    usage.Init();
                    usage.total_size = (int)recorderSession.Recorder.StorageTotalMB;
                    usage.free_size = (int)Math.Max(0, recorderSession.Recorder.StorageTotalMB - recorderSession.Recorder.StorageUsedMB);
                    Reply(CS_MSG.CS_RESPONSE_STORAGE_USAGE, usage, CS_RETURN_VALUE.SUCCESS);
                    return;
                case CS_MSG.CS_LOG_GET_TREE:
                    if (recorderSession == null)
                        return;
                    Reply(CS_MSG.CS_LOG_RESPONSE_GET_TREE, LogDays(recorderSession), CS_RETURN_VALUE.SUCCESS);
                    return;
                case CS_MSG.CS_LOG_GET_CONTENT:
                    CSLogDayFileContent day = _param as CSLogDayFileContent;
                    if (day == null)
                        return;
                    CSLogUserAccessAll content = LogOf(recorderSession, new string[] { Text(day.dayLogFileName) });
                    string export = Text(day.exportLogFileNameWithPath);
                    if (export.Length > 0)
                        File.WriteAllLines(export, content.logUserAccess.Select(l => TimeOf(l.time).ToLocalTime().ToString("yyyy-MM-dd HH:mm:ss") + "\t" + Text(l.user_name) + "\t" + Text(l.description)));
                    Reply(CS_MSG.CS_LOG_RESPONSE_GET_CONTENT, content, CS_RETURN_VALUE.SUCCESS);
                    return;
                case CS_MSG.CS_LOG_GET_MULTI_CONTENT:
                    CSMultiLogDayFileContent days = _param as CSMultiLogDayFileContent;
                    if (days != null)
                        Reply(CS_MSG.CS_LOG_RESPONSE_GET_MULTI_CONTENT, LogOf(recorderSession, Text(days.multiLogDayFileName).Split(';')), CS_RETURN_VALUE.SUCCESS);
                    return;
                case CS_MSG.CS_PTZCTRL_STARTPTZ:
                case CS_MSG.CS_PTZCTRL_STOPPTZ:
                case CS_MSG.CS_PTZCTRL_OPERATION:
                case CS_MSG.I3_MSG_STOP_PTZ_DIRECTION:
                    CSPTZ_CommonMsg ptz = _param as CSPTZ_CommonMsg;
                    if (ptz != null && recorderSession != null)
                        Ptz(recorderSession, ptz, _message);
                    return;
                case CS_MSG.CS_ENABLED_CAMERAS_MODIFIED_REQ:
                    if (recorderSession != null)
                        SendPtzHolders(recorderSession);
                    return;
            }
        }

        /// <summary>
        /// The recorded time intervals of the views in the mask (of the channels they show) over
        /// the asked day: the continuous recording, and a minute for each motion or sensor event.
        /// </summary>
        static CSAllDayInterval DayIntervals(Session _session, CSSearch_CommonMsg _search)
        {
            RecorderServer recorder = _session.Recorder;
            CSAllDayInterval intervals = new CSAllDayInterval();
            intervals.Init(recorder.ChannelCount);
            SetText(_session.Server, intervals.server);
            intervals.mode = _search.mode;
            DateTime dayStart = TimeOf(_search.begin_position), dayEnd = TimeOf(_search.end_position);
            DateTime from = recorder.RecordedFrom > dayStart ? recorder.RecordedFrom : dayStart;
            DateTime to = recorder.RecordedTo < dayEnd ? recorder.RecordedTo : dayEnd;
            for (int view = 0; view < recorder.ChannelCount; view++)
            {
                if ((_search.channel_mask & (1ul << view)) == 0)
                    continue;
                int ch = ChannelOfView(_session, view);
                intervals.channel_mask |= 1ul << view;
                bool recorded = from < to && recorder.HasChannel(ch);
                List<RecordEvent> events = recorded ? recorder.Events(ch, from, to) : new List<RecordEvent>();
                intervals.Init(view, recorded ? events.Count + 1 : 0);
                intervals.di[view].time = _search.begin_position;
                if (!recorded)
                    continue;
                Interval(intervals.di[view].ti[0], from, to, (int)RECORD_TYPE.CONTINUOUS);
                for (int i = 0; i < events.Count; i++)
                    Interval(intervals.di[view].ti[i + 1], events[i].Time, events[i].Time.AddMinutes(1), (int)events[i].Type);
            }
            return intervals;
        }

        /// <summary>
        /// The index search's list: the motion and sensor events of the day that starts at the
        /// message's time, for its views (or channels) and record types, one interval (a minute,
        /// with the event's id) per event, under the recorder channel it happened on. A search lists
        /// a sensor event only when its sensor is among the chosen ones (sensorMask; a camera's
        /// sensor has the camera's number, as the window offers it), and, but for a search by the
        /// checked cameras, a motion event only when its camera's motion (the camera's number too)
        /// is among them.
        /// </summary>
        static CSAllDayInterval DayEvents(Session _session, CSSearchSensorList _search, bool _byChannel, bool _byMotion)
        {
            RecorderServer recorder = _session.Recorder;
            CSAllDayInterval events = new CSAllDayInterval();
            events.Init(recorder.ChannelCount);
            SetText(_session.Server, events.server);
            DateTime dayStart = TimeOf(_search.time);
            for (int view = 0; view < recorder.ChannelCount; view++)
            {
                if ((_search.channelMask & (1ul << view)) == 0)
                    continue;
                int ch = _byChannel ? view : ChannelOfView(_session, view);
                if (ch < 0)
                    continue;
                events.channel_mask |= 1ul << ch;
                List<RecordEvent> day = recorder.Events(ch, dayStart, dayStart.AddDays(1)).Where(e => ((int)e.Type & _search.type) != 0 && (!_byChannel || (e.Type != RECORD_TYPE.SENSOR && !_byMotion) || (_search.sensorMask & (1ul << ch)) != 0)).ToList();
                events.Init(ch, day.Count);
                events.di[ch].time = _search.time;
                for (int i = 0; i < day.Count; i++)
                {
                    Interval(events.di[ch].ti[i], day[i].Time, day[i].Time.AddMinutes(1), (int)day[i].Type);
                    events.di[ch].ti[i].id = (int)day[i].Id;
                }
            }
            return events;
        }

        /// <summary>Thumbnail of an object search result: 80x60 pixels, 24-bit RGB.</summary>
        const int THUMB_WIDTH = 80, THUMB_HEIGHT = 60;

        /// <summary>The frame buffer slot (past the views') that holds the thumbnail being sent.</summary>
        const int THUMB_BUFFER = 255;

        /// <summary>
        /// The object search over a camera's span: the recorder's motion events on that camera
        /// whose object's box meets one of the drawn areas are the objects that moved there
        /// (both counted in the 640x480 frame). Each is sent with its picture
        /// (CS_SMARTSEARCH_SEARCHED_DATA) and the search's progress (CS_SMARTSEARCH_PRO_STATE,
        /// 1 when done), then the end (CS_SMARTSEARCH_FINISH). A search with no area is refused.
        /// </summary>
        static unsafe void ObjectSearch(Session _session, CSSmartSearch_Setting _setting)
        {
            Reply(CS_MSG.CS_SMARTSEARCH_RESPONSE_START, _setting, _setting.rectCnt > 0 ? CS_RETURN_VALUE.SUCCESS : CS_RETURN_VALUE.FAILURE);
            if (_setting.rectCnt == 0)
                return;
            foreach (RecordEvent e in _session.Recorder.Events(_setting.channelId, TimeOf(_setting.searchStartTime), TimeOf(_setting.searchEndTime)).Where(e => e.Type == RECORD_TYPE.MOTION && InAreas(e, _setting)))
            {
                // The picture's luminance, every fourth pixel of every fourth line, in grey.
                byte[] frame = TestPicture.Frame(_setting.channelId, e.Time);
                byte* thumb = (byte*)FrameBuffer.Get(THUMB_BUFFER, THUMB_WIDTH * THUMB_HEIGHT * 3);
                for (int y = 0; y < THUMB_HEIGHT; y++)
                    for (int x = 0; x < THUMB_WIDTH; x++)
                        thumb[(y * THUMB_WIDTH + x) * 3] = thumb[(y * THUMB_WIDTH + x) * 3 + 1] = thumb[(y * THUMB_WIDTH + x) * 3 + 2] = frame[(y * 4 * TestPicture.WIDTH + x * 4) * 2];
                CSImageDataInfo found = new CSImageDataInfo { chID = _setting.channelId, time = SecondsOf(e.Time), pImage = thumb };
                Reply(CS_MSG.CS_SMARTSEARCH_SEARCHED_DATA, found, CS_RETURN_VALUE.SUCCESS);
                Reply(CS_MSG.CS_SMARTSEARCH_PRO_STATE, new CSSmartSearchPro { time = found.time }, CS_RETURN_VALUE.SUCCESS);
            }
            Reply(CS_MSG.CS_SMARTSEARCH_PRO_STATE, new CSSmartSearchPro { time = 1 }, CS_RETURN_VALUE.SUCCESS);
            Reply(CS_MSG.CS_SMARTSEARCH_FINISH, _setting, CS_RETURN_VALUE.SUCCESS);
        }

        /// <summary>
        /// Whether an object's box meets one of the search's drawn areas.
        /// </summary>
        static bool InAreas(RecordEvent _object, CSSmartSearch_Setting _setting)
        {
            System.Drawing.Rectangle box = new System.Drawing.Rectangle(_object.X, _object.Y, _object.Width, _object.Height);
            return _setting.objectsearchchannalsetting.Take(_setting.rectCnt).Any(r => box.IntersectsWith(new System.Drawing.Rectangle(r.x, r.y, r.w, r.h)));
        }

        static void Interval(CSTimeInterval _interval, DateTime _begin, DateTime _end, int _type)
        {
            _interval.begin = SecondsOf(_begin);
            _interval.end = SecondsOf(_end);
            _interval.time = _interval.begin;
            _interval.type = _type;
        }

        /// <summary>
        /// The speeds of the window's speed slider (frame_delay 1 to 13), as its label shows them:
        /// 1/6X to 1/2X, real time at 6, then 2X up to 32X.
        /// </summary>
        static readonly double[] SPEEDS = { 1, 1 / 6.0, 1 / 5.0, 1 / 4.0, 1 / 3.0, 1 / 2.0, 1, 2, 4, 8, 16, 20, 24, 32 };

        /// <summary>
        /// Starts playing from the message's position (or where playback stands) in the asked
        /// direction, at the speed of the slider's step (frame_delay); fast forward and rewind
        /// (sent again with the key-frame and real-time choices) play as forward and backward do.
        /// </summary>
        static void Play(Session _session, CSSearch_CommonMsg _search, CS_MSG _message)
        {
            bool backward = _message == CS_MSG.CS_SEARCH_REQUEST_PLAY_BW || _message == CS_MSG.CSM_SRCH_REW;
            double speed = _search.real_time || _search.frame_delay >= SPEEDS.Length ? 1.0 : SPEEDS[_search.frame_delay];
            lock (m_lock)
            {
                if (m_playback == null || m_playback.Session != _session)
                    m_playback = new Playback { Session = _session, Position = _search.begin_position };
                if (_search.channel_mask != 0)
                    m_playback.ChannelMask = _search.channel_mask;
                m_playback.Direction = backward ? -1 : 1;
                m_playback.Paused = false;
                m_playback.Speed = speed;
                m_playback.KeyFramesOnly = _search.only_iframe;
            }
            Reply(backward ? CS_MSG.CS_SEARCH_RESPONSE_PLAY_BW : CS_MSG.CS_SEARCH_RESPONSE_PLAY_FW, _search, CS_RETURN_VALUE.SUCCESS);
        }

        /// <summary>
        /// Steps one frame, or jumps to the first or last recorded moment of the asked span, and
        /// shows that frame paused.
        /// </summary>
        static void Step(Session _session, CSSearch_CommonMsg _search, CS_MSG _message)
        {
            CS_MSG response;
            double position;
            ulong mask;
            lock (m_lock)
            {
                if (m_playback == null || m_playback.Session != _session)
                    m_playback = new Playback { Session = _session, Position = _search.begin_position };
                if (_search.channel_mask != 0)
                    m_playback.ChannelMask = _search.channel_mask;
                m_playback.Direction = 0;
                RecorderServer recorder = _session.Recorder;
                switch (_message)
                {
                    case CS_MSG.CS_SEARCH_REQUEST_STEP_FW:
                        m_playback.Position += 1.0 / FRAME_RATE;
                        response = CS_MSG.CS_SEARCH_RESPONSE_STEP_FW;
                        break;
                    case CS_MSG.CS_SEARCH_REQUEST_STEP_BW:
                        m_playback.Position -= 1.0 / FRAME_RATE;
                        response = CS_MSG.CS_SEARCH_RESPONSE_STEP_BW;
                        break;
                    case CS_MSG.CS_SEARCH_REQUEST_JUMP_START:
                        m_playback.Position = Math.Max(_search.begin_position, Math.Ceiling((recorder.RecordedFrom - UTC_START).TotalSeconds));
                        response = CS_MSG.CS_SEARCH_RESPONSE_JUMP_START;
                        break;
                    default:
                        m_playback.Position = Math.Min(_search.end_position, SecondsOf(recorder.RecordedTo));
                        response = CS_MSG.CS_SEARCH_RESPONSE_JUMP_END;
                        break;
                }
                position = m_playback.Position;
                mask = m_playback.ChannelMask;
            }
            SendPlaybackFrames(_session, position, mask, 0);
            Reply(response, _search, CS_RETURN_VALUE.SUCCESS);
        }

        /// <summary>
        /// Moves a playing position on by one video tick and sends its frames; playback that
        /// leaves the recorded span stops (CS_SEARCH_RESPONSE_STOP). The playback of a session
        /// that has logged out stays still, even once its recorder is connected again. Callbacks
        /// are made outside the engine's lock, since the interface may be sending a request
        /// meanwhile.
        /// </summary>
        static partial void PlaybackTick(Dictionary<string, Session> _sessions, byte _frameIndex)
        {
            Session session;
            double position;
            double[] offsets;
            ulong mask;
            bool ended;
            lock (m_lock)
            {
                Playback playback = m_playback;
                if (playback == null || playback.Direction == 0 || playback.Paused || m_workMode != WORK_MODE_SEARCH || playback.Session != m_offline && !_sessions.ContainsValue(playback.Session))
                    return;
                double step = playback.KeyFramesOnly ? Math.Max(1.0, playback.Speed) : playback.Speed / FRAME_RATE;
                playback.Position += playback.Direction * step;
                DateTime at = TimeOf(playback.Position);
                ended = at < playback.Session.Recorder.RecordedFrom || at > playback.Session.Recorder.RecordedTo;
                if (ended)
                    playback.Direction = 0;
                session = playback.Session;
                position = playback.Position;
                offsets = (double[])playback.Offsets.Clone();
                mask = playback.ChannelMask;
            }
            if (ended)
                Reply(CS_MSG.CS_SEARCH_RESPONSE_STOP, null, CS_RETURN_VALUE.SUCCESS);
            else
                SendPlaybackFrames(session, position, mask, _frameIndex, offsets);
        }

        /// <summary>
        /// The recorded frames at the playback position (moved by the view's offset, if given), one
        /// per view of the mask (with the channel the view shows), carrying the position as their
        /// time and the recording's type.
        /// </summary>
        static void SendPlaybackFrames(Session _session, double _position, ulong _channelMask, byte _frameIndex, double[] _offsets = null)
        {
            if (!_session.User.Can("search"))
                return;
            RecorderServer recorder = _session.Recorder;
            for (int view = 0; view < recorder.ChannelCount; view++)
            {
                DateTime at = TimeOf(_position + (_offsets != null ? _offsets[view] : 0));
                int ch = ChannelOfView(_session, view);
                if ((_channelMask & (1ul << view)) == 0 || !recorder.IsRecorded(ch, at))
                    continue;
                RecordEvent e = recorder.Events(ch, at.AddMinutes(-1), at).LastOrDefault();
                SendFrame(view, ch, at, _frameIndex, (byte)(e != null ? e.Type : RECORD_TYPE.CONTINUOUS));
            }
        }

        /// <summary>
        /// The recorder channel a view of the display shows (the search masks count views): the
        /// camera last placed on it from this recorder (CS_Active_Channel_Request), none (-1) when
        /// the display left the view empty beside a camera it placed, else the channel of the same
        /// number: before any camera list, and while the display shows no camera at all (entering
        /// search, the window asks the position of the recorder's channels and takes its time and
        /// tracker from their frames).
        /// </summary>
        static int ChannelOfView(Session _session, int _view)
        {
            lock (m_lock)
                if (_view < m_views.Length && m_views.Any(v => v != null))
                {
                    if (m_views[_view] == null)
                        return -1;
                    if (m_views[_view].Server == _session.Server)
                        return m_views[_view].Channel;
                }
            return _view;
        }

        static CSAllBookmarksInfo BookmarksOf(Session _session)
        {
            List<Bookmark> list = _session.Recorder.Bookmarks;
            CSAllBookmarksInfo bookmarks = new CSAllBookmarksInfo();
            bookmarks.Init(list.Count);
            for (int i = 0; i < list.Count; i++)
            {
                bookmarks.Init(i, 64);
                bookmarks.bookmarks[i].time = SecondsOf(list[i].Time);
                bookmarks.bookmarks[i].channelMask = list[i].ChannelMask;
                SetText(list[i].Description, bookmarks.bookmarks[i].description);
            }
            return bookmarks;
        }

        #endregion

        #region Logs

        /// <summary>
        /// Name of a day's log file (local date): Lyyyy-MM-dd.log, the year at characters 1-4, the
        /// month at 6-7 and the day at 9-10, where the multi-log search reads them.
        /// </summary>
        static string LogFileName(DateTime _time)
        {
            return _time.ToLocalTime().ToString("'L'yyyy-MM-dd") + ".log";
        }

        /// <summary>
        /// The days the recorder's log has entries for, by year and month.
        /// </summary>
        static CSLogYearFileListAll LogDays(Session _session)
        {
            List<DateTime> days = _session.Recorder.Log.Select(l => l.Time.ToLocalTime().Date).Distinct().OrderBy(d => d).ToList();
            CSLogYearFileListAll tree = new CSLogYearFileListAll();
            List<int> years = days.Select(d => d.Year).Distinct().ToList();
            tree.Init(years.Count);
            for (int y = 0; y < years.Count; y++)
            {
                List<int> months = days.Where(d => d.Year == years[y]).Select(d => d.Month).Distinct().ToList();
                tree.Init(y, months.Count);
                tree.yearFileList[y].year = years[y];
                for (int m = 0; m < months.Count; m++)
                {
                    List<DateTime> monthDays = days.Where(d => d.Year == years[y] && d.Month == months[m]).ToList();
                    tree.Init(y, m, monthDays.Count);
                    tree.yearFileList[y].monthFileList[m].month = months[m];
                    for (int d = 0; d < monthDays.Count; d++)
                    {
                        tree.yearFileList[y].monthFileList[m].dayFile[d].day = monthDays[d].Day;
                        SetText(LogFileName(monthDays[d]), tree.yearFileList[y].monthFileList[m].dayFile[d].filename);
                    }
                }
            }
            return tree;
        }

        /// <summary>
        /// The log entries of the named day files, oldest first.
        /// </summary>
        static CSLogUserAccessAll LogOf(Session _session, string[] _dayFiles)
        {
            List<LogEntry> entries = _session.Recorder.Log.Where(l => _dayFiles.Contains(LogFileName(l.Time))).ToList();
            CSLogUserAccessAll log = new CSLogUserAccessAll();
            log.Init(entries.Count);
            for (int i = 0; i < entries.Count; i++)
            {
                log.Init(i, 256);
                CSLogUserAccess access = log.logUserAccess[i];
                SetText(entries[i].User, access.user_name);
                SetText(_session.Server, access.address);
                SetText(entries[i].Text, access.operation);
                SetText(entries[i].Text, access.description);
                access.time = SecondsOf(entries[i].Time);
            }
            return log;
        }

        #endregion

        #region PTZ

        /// <summary>
        /// Starts or stops PTZ on a view's camera, or passes a command to it; the recorder records
        /// the commands and allows one PTZ camera at a time. Start and stop are answered, a refused
        /// start with FAILURE and nExtra -1, which the interface reads as refused.
        /// </summary>
        static void Ptz(Session _session, CSPTZ_CommonMsg _ptz, CS_MSG _message)
        {
            int channel = _ptz.channel_id;
            lock (m_lock)
                if (channel >= 0 && channel < m_views.Length && m_views[channel] != null)
                {
                    // The camera is the view's, on the view's recorder.
                    m_sessions.TryGetValue(m_views[channel].Server, out _session);
                    channel = m_views[channel].Channel;
                }
            switch (_message)
            {
                case CS_MSG.CS_PTZCTRL_STARTPTZ:
                    bool started = _session.User.Can("ptz") && _session.Recorder.StartPtz(channel, _session.User.Name);
                    if (started)
                        SetPtzCamera(_session, channel, PtzType(_session, channel), _ptz);
                    else
                        _ptz.nExtra = -1;
                    Reply(CS_MSG.CS_PTZCTRL_RESPONSE_STARTPTZ, _ptz, started ? CS_RETURN_VALUE.SUCCESS : CS_RETURN_VALUE.FAILURE);
                    return;
                case CS_MSG.CS_PTZCTRL_STOPPTZ:
                    _session.Recorder.StopPtz(channel, _session.User.Name);
                    Reply(CS_MSG.CS_PTZCTRL_RESPONSE_STOPPTZ, _ptz, CS_RETURN_VALUE.SUCCESS);
                    return;
                case CS_MSG.I3_MSG_STOP_PTZ_DIRECTION:
                    _session.Recorder.PtzCommand(channel, "STOP");
                    return;
                default:
                    PtzOperation(_session, channel, _ptz);
                    return;
            }
        }

        #endregion
    }
}
