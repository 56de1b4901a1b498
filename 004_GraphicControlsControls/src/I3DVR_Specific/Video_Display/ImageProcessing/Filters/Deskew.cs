using System;

namespace GraphicControls.Controls.PELBETRO_Specific.Video_Display.ImageProcessing.Filters
{
    /// <summary>
    /// Deskew: shears the image sideways so that a slanted picture stands upright. Each row is
    /// shifted in proportion to its distance from the middle row, which stays in place.
    /// </summary>
    public class Deskew : IFilter
    {
        private double angle = 0;

        /// <summary>
        /// Slant to take out, in degrees (the display uses -30 to 30). A positive angle moves
        /// the rows below the middle to the left and those above it to the right.
        /// </summary>
        public double Angle
        {
            get { return angle; }
            set { angle = value; }
        }

        /// <summary>
        /// The buffer holds width × height pixels of 3 bytes and is changed in place; pixels
        /// shifted in from outside the frame are black.
        /// </summary>
        public unsafe void Apply(byte* RGBbuffer, int width, int height)
        {
            double tan = Math.Tan(angle * Math.PI / 180.0);
            int stride = width * 3;
            byte[] row = new byte[stride];
            double cy = (height - 1) / 2.0;

            for (int y = 0; y < height; y++)
            {
                byte* line = RGBbuffer + y * stride;
                int shift = (int)Math.Round((y - cy) * tan);
                if (shift == 0)
                    continue;

                for (int i = 0; i < stride; i++)
                    row[i] = line[i];

                for (int x = 0; x < width; x++)
                {
                    int sx = x + shift;
                    if (sx < 0 || sx >= width)
                    {
                        line[3 * x] = line[3 * x + 1] = line[3 * x + 2] = 0;
                        continue;
                    }
                    line[3 * x] = row[3 * sx];
                    line[3 * x + 1] = row[3 * sx + 1];
                    line[3 * x + 2] = row[3 * sx + 2];
                }
            }
        }
    }
}
