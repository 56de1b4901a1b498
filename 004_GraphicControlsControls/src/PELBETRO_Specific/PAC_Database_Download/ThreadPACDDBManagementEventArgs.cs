/*
 * Event payload for PAC database download actions. Each constructor sets action plus only the
 * fields that kind of event needs. Fields a constructor does not set keep their defaults: null
 * strings and objects, zero numbers, false flags, and the zero enum value.
 */
using System;

namespace GraphicControls.Controls.PELBETRO_Specific.PAC_Database_Download
{
    internal class ThreadPACDDBManagementEventArgs : EventArgs
    {
        public PACDDB_ACTION action;
        /// <summary>
        /// No constructor sets this or objectValue; they hold defaults unless assigned after
        /// construction.
        /// </summary>
        public PAC_TYPE pacType;
        public PG_TYPE pgType;
        public MESSAGE_TYPE messageType;

        public string fileList;
        public string pacID;
        public long index;
        public long totalSize;
        public bool completed;
        public object objectValue;
        public bool enableStatus;

        public ThreadPACDDBManagementEventArgs(PACDDB_ACTION _action, string _fileList, PG_TYPE _pgType, string _pacID)
        {
            this.action = _action;
            this.fileList = _fileList;
            this.pgType = _pgType;
            this.pacID = _pacID;
        }

        public ThreadPACDDBManagementEventArgs(PACDDB_ACTION _action, string _fileList)
        {
            this.action = _action;
            this.fileList = _fileList;
        }

        public ThreadPACDDBManagementEventArgs(PACDDB_ACTION _action)
        {
            this.action = _action;
        }

        /// <summary>
        /// Progress form: index, totalSize and completed describe transfer state, while fileList
        /// and pacID stay null.
        /// </summary>
        public ThreadPACDDBManagementEventArgs(PACDDB_ACTION _action, long _index, long _totalSize, bool _completed)
        {
            this.action = _action;
            this.index = _index;
            this.totalSize = _totalSize;
            this.completed = _completed;
        }

        public ThreadPACDDBManagementEventArgs(PACDDB_ACTION _action, MESSAGE_TYPE _messageType)
        {
            this.action = _action;
            this.messageType = _messageType;
        }

        /// <summary>
        /// enableStatus is set only here; every other constructor leaves it false.
        /// </summary>
        public ThreadPACDDBManagementEventArgs(PACDDB_ACTION _action, bool _enable)
        {
            this.action = _action;
            this.enableStatus = _enable;
        }
        /// <summary>
        /// Combines the file list, position, PAC ID and completion in one event; totalSize stays 0.
        /// </summary>
        public ThreadPACDDBManagementEventArgs(PACDDB_ACTION _action, string _fileList, long _index, string _pacID, bool _completed)
        {
            this.action = _action;
            this.fileList = _fileList;
            this.index = _index;
            this.pacID = _pacID;
            this.completed = _completed;
        }
    }
}
