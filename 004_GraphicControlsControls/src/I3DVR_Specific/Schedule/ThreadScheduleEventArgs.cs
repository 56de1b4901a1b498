/*
 * Read-only event data carrying a schedule action, a record-type mask and whether any cells are
 * selected. The single-argument constructor defaults the mask to 0 and the flag to false.
 */
namespace GraphicControls.Controls.PELBETRO_Specific.Schedule
{
    using System;

    public class ThreadScheduleEventArgs : EventArgs
    {
        // fields
        private SCHEDULE_ACTION action;
        private int recordTypeMask;
        private bool hasSelectedCells;

        // constructors
        public ThreadScheduleEventArgs(SCHEDULE_ACTION _action) : this(_action, 0, false)
        {}
        public ThreadScheduleEventArgs(SCHEDULE_ACTION _action, int _recordTypeMask, bool _hasSelectedCells)
        {
            this.action = _action;
            this.recordTypeMask = _recordTypeMask;
            this.hasSelectedCells = _hasSelectedCells;
        }

        // properties
        public SCHEDULE_ACTION Action
        {
            get { return this.action; }
        }
        public int RecordTypeMask
        {
            get { return this.recordTypeMask; }
        }
        public bool HasSelectedCells
        {
            get { return this.hasSelectedCells; }
        }
    }
}
