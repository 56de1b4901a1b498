/*
 * Represents one column, or time slot, of the schedule grid. Its selection reads and writes that
 * column's cells across the first NumberOfRows rows of the owning Schedule's cellMatrix.
 */
namespace GraphicControls.Controls.PELBETRO_Specific.Schedule
{
    using GraphicControls.Controls.PELBETRO_Specific.Search.Time_Search;

    internal class TimeSlotSchedule : TimeFrameObject
    {
        public int Column;
        private int numRows;

        private Schedule schedule;

        public TimeSlotSchedule(Schedule _schedule, int _numRows, int _col) :
            this(_schedule, _numRows, _col, new System.Drawing.RectangleF(0, 0, 0, 0))
        { }
        public TimeSlotSchedule(Schedule _schedule, int _numRows, int _col, System.Drawing.RectangleF _rec) : base(_rec)
        {
            this.schedule = _schedule;
            this.Column = _col; this.NumberOfRows = _numRows;
        }
        public int NumberOfRows
        {
            get { return this.numRows; }
            // Negative counts are ignored and the previous value stays (0 initially), so the loops
            // below never get a negative bound.
            set { if (value >= 0) this.numRows = value; }
        }
        internal override bool Selected
        {
            get
            {
                int c = 0;
                for(int i = 0; i < this.NumberOfRows; ++ i)
                    if (this.schedule.cellMatrix[i, this.Column].Selected)
                        ++c;
                // A column reads as selected only if all NumberOfRows of its cells are selected.
                // With zero rows it returns true.
                return c == this.NumberOfRows;
            }
            set
            {
                for (int i = 0; i < this.NumberOfRows; ++i)
                    this.schedule.cellMatrix[i, this.Column].Selected = value;
            }
        }
    }
}
