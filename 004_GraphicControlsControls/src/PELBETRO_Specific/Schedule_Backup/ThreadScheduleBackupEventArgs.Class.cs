/*
 * Carries one notification from a scheduled backup: an action value plus whichever payload that
 * action needs. Each constructor fills one group of fields: a session item, a display ID with a
 * status, a display ID with a progress value, or codec details made of name, handler code,
 * configure flag and window handle. Fields a constructor does not take keep their defaults: empty
 * string, 0, false, IntPtr.Zero, null, or the type default for status. Action is the only field
 * every constructor sets, and all properties are read-only, so an instance cannot change after
 * construction.
 */
using System;
using GraphicControls.Controls.PELBETRO_Specific.Dump_Form;

namespace GraphicControls.Controls.PELBETRO_Specific.Schedule_Backup
{
    public class ThreadScheduleBackupEventArgs : EventArgs
    {
        /// <summary>
        /// The initializer is always overwritten, because every constructor assigns the action.
        /// </summary>
        private SCHEDULE_BACKUP_ACTION action = new SCHEDULE_BACKUP_ACTION();
        private String codecName = String.Empty;
        private uint fccHandler = 0;
        private bool supportConfigure = false;
        /// <summary>
        /// Stays IntPtr.Zero unless the codec constructor supplies a handle.
        /// </summary>
        private IntPtr windowHandle = IntPtr.Zero;     
        /// <summary>
        /// Defaults to 0 in the session and codec forms, so a 0 DisplayID alone does not show that
        /// a display was meant.
        /// </summary>
        private int dispalyID = 0;
        private float progress = 0;
        /// <summary>
        /// Has no initializer, so it holds the default value of its type when not passed.
        /// </summary>
        private DUMP_SESSION_STATUS status;
        private ScheduleDumpSessionListViewItem scheduleDumpSession = null;        

        public ThreadScheduleBackupEventArgs(SCHEDULE_BACKUP_ACTION _action)
        {
            action = _action;
        }

        /// <summary>
        /// The session item is stored by reference.
        /// </summary>
        public ThreadScheduleBackupEventArgs(SCHEDULE_BACKUP_ACTION _action, ScheduleDumpSessionListViewItem _scheduleDumpSession)
        {
            action = _action;
            scheduleDumpSession = _scheduleDumpSession;
        }                

        /// <summary>
        /// Status update for one display; progress stays 0.
        /// </summary>
        public ThreadScheduleBackupEventArgs(SCHEDULE_BACKUP_ACTION _action, int _displayID, DUMP_SESSION_STATUS _status)
        {
            action = _action;
            dispalyID = _displayID;                      
            status = _status;
        }

        /// <summary>
        /// Progress update for one display; status keeps its type default.
        /// </summary>
        public ThreadScheduleBackupEventArgs(SCHEDULE_BACKUP_ACTION _action, int _displayID, float _progress)
        {
            action = _action;
            dispalyID = _displayID;
            progress = _progress;
        }

        /// <summary>
        /// Codec details; DisplayID, Progress and ScheduleDumpSession keep their defaults.
        /// </summary>
        public ThreadScheduleBackupEventArgs(SCHEDULE_BACKUP_ACTION _action, String _codecName, UInt32 _fccHandler, Boolean _supportConfigure, IntPtr _windowHandle)
        {
            action = _action;
            codecName = _codecName;
            fccHandler = _fccHandler;
            supportConfigure = _supportConfigure;
            windowHandle = _windowHandle;
        }
               
        public SCHEDULE_BACKUP_ACTION Action
        {
            get
            {
                return action;
            }
        }

        public ScheduleDumpSessionListViewItem ScheduleDumpSession
        {
            get
            {
                return scheduleDumpSession;
            }
        }

        public String CodecName
        {
            get
            {
                return codecName;
            }
        }

        public UInt32 FccHandler
        {
            get
            {
                return fccHandler;
            }
        }

        public Boolean SupportConfigure
        {
            get
            {
                return supportConfigure;
            }
        }

        public IntPtr WindowHandle
        {
            get
            {
                return windowHandle;
            }
        }

        public int DisplayID
        {
            get
            {
                return dispalyID;
            }
        }

        public DUMP_SESSION_STATUS Status
        {
            get
            {
                return status;
            }
        }

        public float Progress
        {
            get
            {
                return progress;
            }
        }
    }
}
