/*
 * Keeps the dump sessions shown in a list, each as a DumpSessionListViewItem, in a Hashtable whose
 * integer keys are display slots. Add hands out the lowest free slot starting from 0 and writes it
 * into the item's DisplayID, so removed slots are reused. AddScheduleSession picks a slot the same
 * way but leaves DisplayID untouched. Lookups, removals and Contains scan every key and compare
 * stored fields, either DisplayID alone or SessionID together with the server name, rather than
 * reading a key directly. The two small wrapper classes at the top each hold one text-format enum
 * value that is fixed at construction.
 */
using System;
using System.Collections;
using System.Linq;

namespace GraphicControls.Controls.PELBETRO_Specific.Dump_Form
{
    class EmbeddedTextFormat
    {
        private EMBEDDED_TEXT_FORMAT textFormat;

        public EmbeddedTextFormat(EMBEDDED_TEXT_FORMAT _textFormat)
        {
            textFormat = _textFormat;  
        }

        internal EMBEDDED_TEXT_FORMAT TextFormat
        {
            get { return textFormat; }
        }
    }

    class EmbeddedSnapshotTextFormat
    {
        private SNAPSHOT_EMBEDDED_TEXT_FORMAT textFormat;

        public EmbeddedSnapshotTextFormat(SNAPSHOT_EMBEDDED_TEXT_FORMAT _textFormat)
        {
            textFormat = _textFormat;
        }

        internal SNAPSHOT_EMBEDDED_TEXT_FORMAT TextFormat
        {
            get { return textFormat; }
        }

    }

    public class DumpSessionMap
    {
        Hashtable sessions = new Hashtable();

        public DumpSessionMap()
        { }

        /// <summary>
        /// Keys the given items 0, 1, 2 and so on in array order without setting their DisplayID,
        /// so lookups by display ID depend on the values the items already carry.
        /// </summary>
        public DumpSessionMap(DumpSessionListViewItem[] _dumpSession)
        {
            for (int i = 0; i < _dumpSession.Length; i++)
            {
                sessions.Add(i, _dumpSession[i]);
            }
        }

        ~DumpSessionMap()
        {
            sessions.Clear();
        }
        
        public int Add(DumpForm _dumpForm, int _sessionID, string _description, bool _startUponCreation,
            bool _deleteUponFinish, string _server, ulong _channelMask, string _fileName, int _numberOfCopies,
            EXPORT_FORMAT _exportFormat, EXPORT_DESTINATION _exportDestination, uint _fccHandler, int _beginTime, int _endTime,
            DUMP_SESSION_STATUS _sessionStatus, bool _useEmbeddedText, System.Drawing.ContentAlignment _embeddedTextAlignment, 
            System.Drawing.Font _embeddedTextFont, System.Drawing.Color _embeddedTextColor, EMBEDDED_TEXT_FORMAT _embeddedTextFormat,
            string _embeddedTextCustom, string _folderName) 
        {
            return Add(new DumpSessionListViewItem(_dumpForm, _sessionID, _description, _startUponCreation, _deleteUponFinish, _server, _channelMask, _fileName,
                _numberOfCopies, _exportFormat, _exportDestination, _fccHandler, _beginTime, _endTime, _sessionStatus, _useEmbeddedText, 
                _embeddedTextAlignment, _embeddedTextFont, _embeddedTextColor, _embeddedTextFormat, _embeddedTextCustom, _folderName));
        }

        public int Add(DumpSessionListViewItem _dumpSession)
        {
            // Searches keys 0 to Count-1 for a gap. With keys 0 and 2 stored, Count is 2, so key 1
            // is missing and gets the new item.
            for (int i = 0; i < sessions.Count; i++)
            {
                if (!sessions.Contains(i))
                {
                    _dumpSession.DisplayID = i;
                    sessions.Add(i, _dumpSession);
                    return i;
                }
            }
            // Finding no gap below Count means the keys are exactly 0 to Count-1, so Count itself
            // is free.
            _dumpSession.DisplayID = sessions.Count;
            sessions.Add(sessions.Count, _dumpSession);
            return sessions.Count - 1;
        }

        public int AddScheduleSession(DumpSessionListViewItem _dumpSession)
        {
            int count = sessions.Keys.Count;
            int i = 0;
            for (; i < count; i++)
            {
                // The Hashtable indexer yields null for an absent key, so this finds the same
                // lowest free slot that Add would choose.
                if (sessions[i] == null)
                {
                    break;
                }
            }
            sessions.Add(i, _dumpSession);
            // This returns the key used, whether it filled a gap or went at the end.
            return i;
        }

        public bool RemoveByDisplayID(int _displayID)
        {
            // Matches on the item's DisplayID field rather than the key. It returns right after
            // Remove so the enumeration never continues over the changed table, which would throw.
            foreach (int sessionID in sessions.Keys)
            {
                if (_displayID == ((DumpSessionListViewItem)sessions[sessionID]).DisplayID)
                {
                    sessions.Remove(sessionID);
                    return true;
                }
            }
            return false;
        }

        public bool Remove(DumpSessionListViewItem _dumpSession)
        {
            return Remove(_dumpSession.SessionID, _dumpSession.DisplayID, _dumpSession.Server);
        }

        public bool Remove(int _sessionID, int _displayID, string _server)
        {
            // Session ID, display ID and server must all match. The server test is an ordinary
            // string comparison, so case matters.
            foreach (int displayID in sessions.Keys)
            {
                
                if (_sessionID == ((DumpSessionListViewItem)sessions[displayID]).SessionID &&
                    _displayID == ((DumpSessionListViewItem)sessions[displayID]).DisplayID && 
                    _server == ((DumpSessionListViewItem)sessions[displayID]).Server)
                {
                    sessions.Remove(displayID);
                    return true;
                }
            }
            return false;
        }

        internal DumpSessionListViewItem DumpSession(int _sessionID, string _server)
        {
            // Returns the first item whose session ID and server both match, or null if none does.
            foreach (int displayID in sessions.Keys)
            {
                if (_sessionID == ((DumpSessionListViewItem)sessions[displayID]).SessionID && 
                    _server == ((DumpSessionListViewItem)sessions[displayID]).Server)
                {
                    return (DumpSessionListViewItem)sessions[displayID];
                }
            }
            return null;
        }

        public DumpSessionListViewItem DumpSessionByDisplayID(int _displayID)
        {
            foreach (int sessionID in sessions.Keys)
            {
                if (_displayID == ((DumpSessionListViewItem)sessions[sessionID]).DisplayID)
                {
                    return (DumpSessionListViewItem)sessions[sessionID];
                }
            }
            return null;
        }

        public DumpSessionListViewItem[] Items
        {        
            get 
            {
                // Returns null rather than an empty array when no sessions are stored, so callers
                // must test for null.
                if (sessions.Count == 0)
                {
                    return null;    
                }
                DumpSessionListViewItem[] temp = new DumpSessionListViewItem[sessions.Count];
                int i = 0;
                // Hashtable enumeration order is unspecified, so the array is not guaranteed to be
                // sorted by slot.
                foreach (int displayID in sessions.Keys)
                {
                    temp[i] = (DumpSessionListViewItem)sessions[displayID];
                    i ++;
                }
                return temp;
            }
        }

        public int SessionCount()
        {
            return sessions.Count;
        }

        public bool Contains(DumpSessionListViewItem _dumpSession)
        {
            return Contains(_dumpSession.SessionID, _dumpSession.Server);
        }

        /// <summary>
        /// Ignores DisplayID, so the same session on the same server counts as present whatever
        /// slot it sits in.
        /// </summary>
        public bool Contains(int _sessionID, string _server)
        {
            foreach (int displayID in sessions.Keys)
            {
                if (_sessionID == ((DumpSessionListViewItem)sessions[displayID]).SessionID && 
                    _server == ((DumpSessionListViewItem)sessions[displayID]).Server)
                {
                    return true;
                }
            }
            return false;
        }

        public void Clear()
        {
            sessions.Clear();
        }

    }
    
}
