namespace GraphicControls.Controls.PELBETRO_Specific.Storage.Format_Form
{
    using System;


    /// <summary>
    /// Class that sends events to the UI to update the graphics.
    /// </summary>
    public class ThreadFormatStatusEventArgs : EventArgs
    {
        //////////////////////////////////////////////////////////
        //	Vars
        //////////////////////////////////////////////////////////
        private FORMAT_STATUS_ACTION action;
        /// <summary>
        /// NONE when built with the action-only constructor.
        /// </summary>
        private DRIVE_FORMAT_STATUS status;
        /// <summary>
        /// The shorter constructors store 0 here rather than the -1 that marks no progress, so a
        /// handler reading 0 cannot tell a real zero from an omitted value.
        /// </summary>
        private int progress;
        /// <summary>
        /// Null when built with either of the first two constructors, so handlers must check before
        /// use.
        /// </summary>
        private Storage_Setup.StorageHardDisk disk;

        //////////////////////////////////////////////////////////
        //	Constructors
        //////////////////////////////////////////////////////////
        /// <summary>
        /// Arg.1 - The action the args are reporting on.
        /// </summary>
        /// <param name="_action">The action the args are reporting on.</param>
        public ThreadFormatStatusEventArgs(FORMAT_STATUS_ACTION _action)
            : this(_action, DRIVE_FORMAT_STATUS.NONE, null, 0)
        {
        }

        /// <summary>
        /// Arg.2 - The status of the actionyour reporting on.
        /// </summary>
        /// <param name="_action">The action the args are reporting on.</param>
        /// <param name="_status">The status of the actionyour reporting on.</param>
        public ThreadFormatStatusEventArgs(FORMAT_STATUS_ACTION _action, DRIVE_FORMAT_STATUS _status)
            : this(_action, _status, null, 0)
        {
        }

        /// <summary>
        /// Arg.3 - The disk associated with the reportin events.
        /// </summary>
        /// <param name="_action">The action the args are reporting on.</param>
        /// <param name="_status">The status of the actionyour reporting on.</param>
        /// <param name="_disk">The disk associated with the reportin events.</param>
        public ThreadFormatStatusEventArgs(FORMAT_STATUS_ACTION _action, DRIVE_FORMAT_STATUS _status, Storage_Setup.StorageHardDisk _disk)
            : this(_action, _status, _disk, 0)
        {
        }

        /// <summary>
        /// Arg.4 - A progess indicator.  Sending -1 indicates no progress.
        /// </summary>
        /// <param name="_action">The action the args are reporting on.</param>
        /// <param name="_status">The status of the actionyour reporting on.</param>
        /// <param name="_disk">The disk associated with the reportin events.</param>
        /// <param name="_progress">A progess indicator.  Sending -1 indicates no progress.</param>
        public ThreadFormatStatusEventArgs(FORMAT_STATUS_ACTION _action, DRIVE_FORMAT_STATUS _status, Storage_Setup.StorageHardDisk _disk, int _progress)
        {
            // Fields are assigned only here and exposed through getters alone, so an instance
            // cannot change after the background job raises it.
            this.action = _action;
            this.status = _status;
            this.disk = _disk;
            this.progress = _progress;
        }

        //////////////////////////////////////////////////////////
        //	Getters
        //////////////////////////////////////////////////////////
        /// <summary>
        /// The action this event argument is associaed with.
        /// </summary>
        public FORMAT_STATUS_ACTION Action
        {
            // Only the action is public; status, disk and progress are readable only inside this
            // assembly.
            get { return this.action; }
        }
        /// <summary>
        /// The status of the action being reported.
        /// </summary>
        internal DRIVE_FORMAT_STATUS Status
        {
            get { return this.status; }
        }
        /// <summary>
        /// The disk associated with the action being reported.
        /// </summary>
        internal Storage_Setup.StorageHardDisk Disk
        {
            get { return this.disk; }
        }
        /// <summary>
        /// The progress of the action being reported.
        /// </summary>
        internal int Progress
        {
            get { return this.progress; }
        }
    }

}
