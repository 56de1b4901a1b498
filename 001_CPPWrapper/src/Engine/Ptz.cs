using System;
using System.Linq;
using Recorder;

namespace CPPWrapper
{
    internal static partial class ClientEngine
    {
        #region PTZ cameras

        /// <summary>
        /// The PTZ type of a recorder channel, as its hardware page holds it (CS_PTZ_NONE for a
        /// channel without a PTZ camera, or that the recorder does not have).
        /// </summary>
        static CS_PTZ_CODE_TYPE PtzType(Session _session, int _channel)
        {
            CS_PTZ_CODE_TYPE[] types = PtzTypes(_session);
            return _channel >= 0 && _channel < types.Length ? types[_channel] : CS_PTZ_CODE_TYPE.CS_PTZ_NONE;
        }

        /// <summary>
        /// The PTZ types of all the channels of a recorder (PtzType).
        /// </summary>
        static CS_PTZ_CODE_TYPE[] PtzTypes(Session _session)
        {
            return HardwareOf(_session).ch_setup.Select(c => (CS_PTZ_CODE_TYPE)c.ptz_type_index).ToArray();
        }

        /// <summary>
        /// Tells the interface which views of the live display show a PTZ camera, once per
        /// connected recorder (CS_PTZCTRL_UPDATE_PANTILT_INDICATOR_STATE with a
        /// CSPTZ_IndicatorParams, entry i for view i): after the views changed. The display starts
        /// PTZ only on those views.
        /// </summary>
        static void SendPtzIndicators()
        {
            Session[] connected;
            View[] views;
            lock (m_lock)
            {
                connected = m_sessions.Values.ToArray();
                views = m_views;
            }
            foreach (Session session in connected)
            {
                CS_PTZ_CODE_TYPE[] types = PtzTypes(session);
                CSPTZ_IndicatorParams indicators = new CSPTZ_IndicatorParams();
                indicators.Init();
                SetText(session.Server, indicators.server_name);
                for (int i = 0; i < indicators.bPanTiltSupport.Length; i++)
                {
                    indicators.nActiveTourIndex[i] = -1;
                    indicators.bPanTiltSupport[i] = i < views.Length && views[i] != null && views[i].Server == session.Server
                        && views[i].Channel < types.Length && types[views[i].Channel] != CS_PTZ_CODE_TYPE.CS_PTZ_NONE;
                }
                Reply(CS_MSG.CS_PTZCTRL_UPDATE_PANTILT_INDICATOR_STATE, indicators, CS_RETURN_VALUE.SUCCESS);
            }
        }

        /// <summary>
        /// Fills the answer to a PTZ start with the camera the view shows: its recorder and
        /// channel, its PTZ type (_type) and the controls a PTZ camera has (with its patterns).
        /// The PTZ panel reads them.
        /// </summary>
        static void SetPtzCamera(Session _session, int _channel, CS_PTZ_CODE_TYPE _type, CSPTZ_CommonMsg _ptz)
        {
            _ptz.server_channel_id = _channel;
            SetText(_session.Server, _ptz.server_name);
            _ptz.ptzCodeType = _type;
            _ptz.EnablePantilt = _ptz.EnableZoom = _ptz.EnableFocus = _ptz.EnableIris = _ptz.EnablePreset = _ptz.EnablePTZSpeed
                = _ptz.ptzCodeType != CS_PTZ_CODE_TYPE.CS_PTZ_NONE;
            _ptz.nPatternSupported = _ptz.EnablePreset ? _ptz.patternElement.Length : 0;
            SetPtzLists(_session.Recorder.GetPtzCamera(_channel), _ptz);
        }

        /// <summary>
        /// Fills a PTZ message with the named presets, tours and patterns the recorder keeps for
        /// the camera (an element with an empty name and index -1 for an empty slot), and the tour
        /// and pattern that run. The PTZ panel lists the named ones.
        /// </summary>
        static void SetPtzLists(PtzCamera _camera, CSPTZ_CommonMsg _ptz)
        {
            for (int i = 0; i < PtzCamera.SLOTS; i++)
            {
                SetText(_camera.Presets[i] ?? string.Empty, _ptz.presetElement[i].chName);
                _ptz.presetElement[i].nIndex = _camera.Presets[i] == null ? -1 : i;
                PtzTour tour = _camera.Tours[i];
                SetText(tour == null ? string.Empty : tour.Name, _ptz.touringElement[i].chTourName);
                _ptz.touringElement[i].nTourIndex = tour == null ? -1 : i;
                if (tour != null)
                    _ptz.touringElement[i].nTourCheckedPreset = (int[])tour.Presets.Clone();
                _ptz.touringElement[i].nTourDewellTime = tour == null ? -1 : tour.DwellTime;
                SetText(_camera.Patterns[i] ?? string.Empty, _ptz.patternElement[i].chPatternName);
                _ptz.patternElement[i].nPatternIndex = _camera.Patterns[i] == null ? -1 : i;
            }
            _ptz.nActiveTourIndex = _camera.ActiveTour;
            _ptz.nActivePatternIndex = _camera.ActivePattern;
        }

        /// <summary>
        /// Answers the interface's request for a recorder's PTZ cameras (sent after its login)
        /// with one CS_PTZCTRL_UPDATE_HOLDER_VECTOR per PTZ camera, which the PTZ panel keeps per
        /// recorder and camera with the camera's presets, tours and patterns.
        /// </summary>
        static void SendPtzHolders(Session _session)
        {
            CS_PTZ_CODE_TYPE[] types = PtzTypes(_session);
            for (int channel = 0; channel < types.Length; channel++)
                if (types[channel] != CS_PTZ_CODE_TYPE.CS_PTZ_NONE)
                    SendPtzHolder(_session, channel, types[channel]);
        }

        /// <summary>
        /// Sends the interface one PTZ camera's holders (CS_PTZCTRL_UPDATE_HOLDER_VECTOR).
        /// </summary>
        static void SendPtzHolder(Session _session, int _channel, CS_PTZ_CODE_TYPE _type)
        {
            CSPTZ_CommonMsg holders = new CSPTZ_CommonMsg();
            holders.Init();
            holders.channel_id = _channel;
            SetPtzCamera(_session, _channel, _type, holders);
            Reply(CS_MSG.CS_PTZCTRL_UPDATE_HOLDER_VECTOR, holders, CS_RETURN_VALUE.SUCCESS);
        }

        /// <summary>
        /// Passes a PTZ command to the camera, which the recorder takes only from the user who
        /// holds it. Saving, renaming or deleting a preset, saving or deleting a tour, setting a
        /// tour's presets or dwell time, recording, saving, renaming or deleting a pattern,
        /// starting or stopping a tour or pattern, and a manual move that ends one, change what the
        /// recorder keeps for the camera; the interface is then sent the camera's holders again,
        /// which the PTZ panel lists (and shows the tour or pattern that runs). The moves made while
        /// a pattern is recorded are kept for it.
        /// </summary>
        static void PtzOperation(Session _session, int _channel, CSPTZ_CommonMsg _ptz)
        {
            if (!_session.Recorder.PtzCommand(_channel, PtzCommandText(_ptz)))
                return;
            RecorderServer recorder = _session.Recorder;
            string user = _session.User.Name;
            CSPresetElement preset = Array.Find(_ptz.presetElement, p => p.nIndex >= 0);
            CSTouringElement tour = Array.Find(_ptz.touringElement, t => t.nTourIndex >= 0);
            CSPatternElement pattern = Array.Find(_ptz.patternElement, p => p.nPatternIndex >= 0);
            bool changed;
            switch (_ptz.operation)
            {
                case CS_PTZ_OPERATION.PTZ_OPERATION_CHANGED_MNL_DELETE_PRESET:
                    changed = preset != null && recorder.DeletePreset(_channel, preset.nIndex, user);
                    break;
                case CS_PTZ_OPERATION.PTZ_OPERATION_SAVE_PRESET:
                    changed = preset != null && recorder.SavePreset(_channel, preset.nIndex, Text(preset.chName), user);
                    break;
                case CS_PTZ_OPERATION.PTZ_OPERATION_RENAME_PRESET:
                    changed = preset != null && recorder.RenamePreset(_channel, preset.nIndex, Text(preset.chName), user);
                    break;
                case CS_PTZ_OPERATION.PTZ_OPERATION_DELETE_TOUR:
                    changed = tour != null && recorder.DeleteTour(_channel, tour.nTourIndex, user);
                    break;
                case CS_PTZ_OPERATION.PTZ_OPERATION_START_RECORD_PATTERN:
                    changed = pattern != null && recorder.RecordPattern(_channel, pattern.nPatternIndex, user);
                    break;
                case CS_PTZ_OPERATION.PTZ_OPERATION_STOP_RECORD_PATTERN:
                    changed = recorder.RecordPattern(_channel, -1, user);
                    break;
                case CS_PTZ_OPERATION.PTZ_OPERATION_SAVE_PATTERN:
                    changed = pattern != null && recorder.SavePattern(_channel, pattern.nPatternIndex, Text(pattern.chPatternName), user);
                    break;
                case CS_PTZ_OPERATION.PTZ_OPERATION_RENAME_PATTERN:
                    changed = pattern != null && recorder.RenamePattern(_channel, pattern.nPatternIndex, Text(pattern.chPatternName), user);
                    break;
                case CS_PTZ_OPERATION.PTZ_OPERATION_DELETE_PATTERN:
                    changed = pattern != null && recorder.DeletePattern(_channel, pattern.nPatternIndex, user);
                    break;
                case CS_PTZ_OPERATION.PTZ_OPERATION_CHANGED_MNL_ADD_TOUR:
                    changed = tour != null && recorder.SaveTour(_channel, tour.nTourIndex, Text(tour.chTourName), tour.nTourCheckedPreset, tour.nTourDewellTime, user);
                    break;
                case CS_PTZ_OPERATION.PTZ_OPERATION_CHANGED_MNL_TOUR_ADD_PRESET:
                    changed = tour != null && recorder.SetTourPresets(_channel, tour.nTourIndex, tour.nTourCheckedPreset, user);
                    break;
                case CS_PTZ_OPERATION.PTZ_OPERATION_SET_TOUR_DELAY:
                    changed = tour != null && recorder.SetTourDelay(_channel, tour.nTourIndex, tour.nTourDewellTime, user);
                    break;
                case CS_PTZ_OPERATION.PTZ_OPERATION_PTZ_TOUR_START:
                    changed = tour != null && recorder.RunTour(_channel, tour.nTourIndex, user);
                    break;
                case CS_PTZ_OPERATION.PTZ_OPERATION_PTZ_TOUR_STOP:
                    changed = recorder.RunTour(_channel, -1, user);
                    break;
                case CS_PTZ_OPERATION.PTZ_OPERATION_PATTERN_START:
                    changed = pattern != null && recorder.RunPattern(_channel, pattern.nPatternIndex, user);
                    break;
                case CS_PTZ_OPERATION.PTZ_OPERATION_PATTERN_STOP:
                    changed = recorder.RunPattern(_channel, -1, user);
                    break;
                default:
                    // A move, zoom, focus or iris (pressed or let go) goes into the pattern being
                    // recorded; pressed, it ends the tour or pattern that runs.
                    if (_ptz.operation < CS_PTZ_OPERATION.PTZ_OPERATION_TILT_UP || _ptz.operation > CS_PTZ_OPERATION.PTZ_OPERATION_TILT_UP_IRIS_CLOSE)
                        return;
                    recorder.RecordPatternMove(_channel, PtzCommandText(_ptz));
                    if (!_ptz.state)
                        return;
                    changed = recorder.EndRun(_channel, user);
                    break;
            }
            if (changed)
                SendPtzHolder(_session, _channel, PtzType(_session, _channel));
        }

        /// <summary>
        /// A PTZ command as the recorder records it: the operation with the preset, tour or
        /// pattern it names; a held move, zoom, focus or iris button let go stops the camera.
        /// </summary>
        static string PtzCommandText(CSPTZ_CommonMsg _ptz)
        {
            if (!_ptz.state && _ptz.operation >= CS_PTZ_OPERATION.PTZ_OPERATION_TILT_UP && _ptz.operation <= CS_PTZ_OPERATION.PTZ_OPERATION_TILT_UP_IRIS_CLOSE)
                return "STOP";
            string text = _ptz.operation.ToString();
            CSPresetElement preset = Array.Find(_ptz.presetElement, p => p.nIndex >= 0);
            if (_ptz.PresetNumber >= 0)
                text += " " + _ptz.PresetNumber;
            else if (preset != null)
                text += " preset " + (preset.nIndex + 1);
            CSTouringElement tour = Array.Find(_ptz.touringElement, t => t.nTourIndex >= 0);
            if (tour != null)
                text += " tour " + (tour.nTourIndex + 1);
            CSPatternElement pattern = Array.Find(_ptz.patternElement, p => p.nPatternIndex >= 0);
            if (pattern != null)
                text += " pattern " + (pattern.nPatternIndex + 1);
            return text;
        }

        #endregion
    }
}
