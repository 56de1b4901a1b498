using System;
using System.Linq;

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
        }

        /// <summary>
        /// Answers the interface's request for a recorder's PTZ cameras (sent after its login)
        /// with one CS_PTZCTRL_UPDATE_HOLDER_VECTOR per PTZ camera, which the PTZ panel keeps per
        /// recorder and camera; the recorder holds no named presets, tours or patterns, so their
        /// lists are empty.
        /// </summary>
        static void SendPtzHolders(Session _session)
        {
            CS_PTZ_CODE_TYPE[] types = PtzTypes(_session);
            for (int channel = 0; channel < types.Length; channel++)
            {
                if (types[channel] == CS_PTZ_CODE_TYPE.CS_PTZ_NONE)
                    continue;
                CSPTZ_CommonMsg holders = new CSPTZ_CommonMsg();
                holders.Init();
                holders.channel_id = channel;
                SetPtzCamera(_session, channel, types[channel], holders);
                Reply(CS_MSG.CS_PTZCTRL_UPDATE_HOLDER_VECTOR, holders, CS_RETURN_VALUE.SUCCESS);
            }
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
            if (_ptz.PresetNumber >= 0)
                text += " " + _ptz.PresetNumber;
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
