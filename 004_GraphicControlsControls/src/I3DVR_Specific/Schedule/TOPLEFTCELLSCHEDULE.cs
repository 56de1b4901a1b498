/*
 * Represents the top-left corner cell of the schedule grid, which stands for the whole
 * NumberOfRows by NumberOfColumns block of the owning Schedule's cellMatrix. Reading its selection
 * checks every cell in that block, and setting it selects or clears them all at once.
 */
namespace GraphicControls.Controls.PELBETRO_Specific.Schedule
{
    using GraphicControls.Controls.PELBETRO_Specific.Search.Time_Search;

    internal class TopLeftCellSchedule : TimeFrameObject
    {
        private int numRows, numCols;
        private Schedule schedule;

        public TopLeftCellSchedule(Schedule _schedule, int _numRows, int _numCols) :
            this(_schedule, _numRows, _numCols, System.Drawing.RectangleF.Empty)
        { }
        public TopLeftCellSchedule(Schedule _schedule, int _numRows, int _numCols, 
            System.Drawing.RectangleF _rec) : base(_rec)
        {
            this.schedule = _schedule;
            this.NumberOfRows = _numRows; this.NumberOfColumns = _numCols;
        }
        public int NumberOfRows
        {
            get { return this.numRows; }
            // Negative values are ignored, which keeps the row-by-column product in the Selected
            // getter non-negative.
            set { if (value >= 0) this.numRows = value; }
        }
        public int NumberOfColumns
        {
            get { return this.numCols; }
            set { if (value >= 0) this.numCols = value; }
        }
        internal override bool Selected
        {
            get
            {
                int c = 0;
                for (int i = 0; i < this.NumberOfRows; ++i)
                    for (int j = 0; j < this.NumberOfColumns; ++j)
                        if (this.schedule.cellMatrix[i, j].Selected)
                            ++c;
                // Counts the selected cells and compares the total with the block size. For
                // example, a block of 7 rows by 24 columns needs all 168 cells selected. An empty
                // block reads as selected.
                return c == this.NumberOfRows * this.NumberOfColumns;
            }
            set
            {
                for (int i = 0; i < this.NumberOfRows; ++i)
                    for (int j = 0; j < this.NumberOfColumns; ++j)
                        this.schedule.cellMatrix[i, j].Selected = value;
            }
        }
    }
}
