using System;
using System.IO;

namespace CPPWrapper
{
    internal static partial class ClientEngine
    {
        #region Main window requests

        /// <summary>
        /// The folder where the engine keeps its temporary backup files; the main window's Delete
        /// Temporary Files empties it (CSM_DELETE_TEMP_FILES).
        /// </summary>
        internal static readonly string TempFolder = Path.Combine(Path.GetTempPath(), "ClientEngine");

        /// <summary>
        /// The live audio source: the recorder and the channel whose sound the client plays (-1:
        /// none), as the window last chose it for the focused or full-screen view.
        /// </summary>
        static string m_audioServer = string.Empty;
        static int m_audioChannel = -1;

        internal static int AudioChannel
        {
            get { lock (m_lock) return m_audioChannel; }
        }

        internal static string AudioServer
        {
            get { lock (m_lock) return m_audioServer; }
        }

        /// <summary>
        /// Requests of the main window's own jobs: delete the temporary files, tell the client's
        /// language, pick the live audio channel, and send the exact search frame for image
        /// processing or printing. Returns false for any other request.
        /// </summary>
        static bool HandleWindowRequest(CS_MSG _message, object _param)
        {
            switch (_message)
            {
                case CS_MSG.CSM_DELETE_TEMP_FILES:
                    DeleteTempFiles();
                    return true;
                case CS_MSG.GET_ACTIVE_LANGUAGE:
                    // The client's language, English: the window loads its texts and its controls'
                    // in it (UPDATE_CALLBACK_FORM_LANGUAGE).
                    Reply(CS_MSG.GET_ACTIVE_LANGUAGE, "en", CS_RETURN_VALUE.SUCCESS);
                    return true;
                case CS_MSG.CS_Audio_Source_Change_Request:
                case CS_MSG.LIVE_CHANGE_LIVE_AUDIO:
                case CS_MSG.I3_MSG_ENABLE_LIVE_AUDIO_CHANNEL:
                case CS_MSG.UPDATE_CURLIVE_AUDIOCHANNEL:
                case CS_MSG._EVENT_CHANGE_LIVE_AUDIO_ON_FOCUS_CHANGED:
                    CSCurrentLiveAudioChannel audio = _param as CSCurrentLiveAudioChannel;
                    if (audio != null)
                    {
                        lock (m_lock)
                        {
                            m_audioServer = Text(audio.server_name);
                            m_audioChannel = audio.nChannelID;
                        }
                    }
                    return true;
                case CS_MSG.CSM_SRCH_SET_POS_FRAME:
                case CS_MSG.MSG_SEARCH_PRECISE_POSITION:
                    CSSearch_CommonMsg frame = _param as CSSearch_CommonMsg;
                    Session session = Target(_param);
                    lock (m_lock)
                        session = m_offline ?? session;
                    // The frame shown at that time and index, for each channel asked, so that the
                    // window can process (image tab) or print the still image.
                    if (frame != null && session != null)
                        SendPlaybackFrames(session, frame.begin_position, frame.channel_mask, frame.index);
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Tells the window whether a recorder just logged in to has PAC (CS_PAC_RESPONSE_STATUS):
        /// its PAC ID as its site page holds it; a recorder with a PAC ID has PAC.
        /// </summary>
        internal static void SendPacStatus(Session _session)
        {
            string pacId;
            if (!_session.Recorder.GetSettings("site").TryGetValue("csSiteInfo.pacId", out pacId))
                pacId = string.Empty;
            CSPAC_Status status = new CSPAC_Status();
            status.Init();
            SetText(_session.Server, status.ServerIP);
            SetText(pacId, status.PAC_ID);
            status.hasCondition = pacId.Length > 0;
            Reply(CS_MSG.CS_PAC_RESPONSE_STATUS, status, CS_RETURN_VALUE.SUCCESS);
        }

        /// <summary>
        /// Deletes the files and folders in the temporary folder; one still in use is left.
        /// </summary>
        static void DeleteTempFiles()
        {
            if (!Directory.Exists(TempFolder))
                return;
            foreach (string file in Directory.GetFiles(TempFolder))
            {
                try { File.Delete(file); }
                catch (IOException) { }
                catch (UnauthorizedAccessException) { }
            }
            foreach (string folder in Directory.GetDirectories(TempFolder))
            {
                try { Directory.Delete(folder, true); }
                catch (IOException) { }
                catch (UnauthorizedAccessException) { }
            }
        }

        #endregion
    }
}
