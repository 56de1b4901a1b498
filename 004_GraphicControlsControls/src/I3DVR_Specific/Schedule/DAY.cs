/*
 * Represents one row of the schedule grid as a selectable object. Its selection state is read
 * from, and written to, that row's cells in the owning Schedule's cellMatrix. Its row index also
 * serves as a day of the week.
 */
namespace GraphicControls.Controls.PELBETRO_Specific.Schedule
{
	using System;
    using GraphicControls.Controls.PELBETRO_Specific.Search.Time_Search;

    internal class Day : TimeFrameObject
    {
        public int Row;
        private Schedule schedule;

        public Day(Schedule _schedule, int _row) : this(_schedule, _row, System.Drawing.RectangleF.Empty)
        {}
        public Day(Schedule _schedule, int _row, System.Drawing.RectangleF _rec) : base(_rec)
        {
            this.schedule = _schedule; this.Row = _row;
        }
        public System.DayOfWeek DOW
        {
            // Row 0 maps to Sunday, following System.DayOfWeek numbering.
            get { return (System.DayOfWeek)this.Row; }
            set { this.Row = (int)value; }
        }
        internal override bool Selected
        {
            get
            {
                int c = 0;
                for (int i = 0; i < this.schedule.NumTimeIntervals; ++i)
                    if (this.schedule.cellMatrix[this.Row, i].Selected)
                        ++c;
                // True only when every cell in the row is selected. With zero intervals the check
                // is 0 == 0, so it reads as true.
                return c == this.schedule.NumTimeIntervals;
            }
            set
            {
                for (int i = 0; i < this.schedule.NumTimeIntervals; ++i)
                    this.schedule.cellMatrix[this.Row, i].Selected = value;
            }
        }
    }
}
