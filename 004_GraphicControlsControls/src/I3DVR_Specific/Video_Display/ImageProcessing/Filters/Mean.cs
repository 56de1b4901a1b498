namespace GraphicControls.Controls.PELBETRO_Specific.Video_Display.ImageProcessing.Filters
{
    /// <summary>
    /// Mean filter (noise reduction): each pixel becomes the average of its neighbourhood.
    /// </summary>
    public class Mean : IFilter_Convolution
    {
        private Correlation baseFilter;

        public Mean()
        {
            baseFilter = new Correlation();
        }

        /// <summary>
        /// Averages with the given kernel; the buffer is changed in place by the correlation
        /// filter.
        /// </summary>
        public unsafe void Apply(byte* RGBbuffer, int width, int height, int[,] filter)
        {
            baseFilter.Apply(RGBbuffer, width, height, filter);
        }

        /// <summary>
        /// Averages over a square of side 2 * level + 1 (level 1 is 3x3, level 4 is 9x9). Level 0
        /// leaves the image as it is.
        /// </summary>
        public unsafe void Apply(byte* RGBbuffer, int width, int height, int level)
        {
            if (level <= 0)
                return;

            int size = 2 * level + 1;
            int[,] filter = new int[size, size];
            for (int i = 0; i < size; i++)
            {
                for (int j = 0; j < size; j++)
                {
                    filter[i, j] = 1;
                }
            }
            baseFilter.Apply(RGBbuffer, width, height, filter);
        }
    }
}
