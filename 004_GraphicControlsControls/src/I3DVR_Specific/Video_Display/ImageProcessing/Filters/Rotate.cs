using System;

namespace GraphicControls.Controls.PELBETRO_Specific.Video_Display.ImageProcessing.Filters
{
    /// <summary>
    /// Rotates the image around its centre (nearest neighbour). Corners the source does not
    /// cover become black.
    /// </summary>
    public class Rotate : IFilter
    {
        private double angle = 0;
        private bool keepSize = false;

        /// <summary>
        /// Degrees, counter-clockwise on screen.
        /// </summary>
        public double Angle
        {
            get { return angle; }
            set { angle = value % 360; }
        }

        /// <summary>
        /// True keeps the scale, so the corners of the rotated image are cut off by the frame;
        /// false shrinks the rotated image until all of it fits the frame.
        /// </summary>
        public bool KeepSize
        {
            get { return keepSize; }
            set { keepSize = value; }
        }

        /// <summary>
        /// The buffer holds width × height pixels of 3 bytes and is changed in place; the frame
        /// keeps its width and height.
        /// </summary>
        public unsafe void Apply(byte* RGBbuffer, int width, int height)
        {
            int n = width * height * 3;
            byte[] src = new byte[n];
            for (int i = 0; i < n; i++)
                src[i] = RGBbuffer[i];

            double rad = angle * Math.PI / 180.0;
            double cos = Math.Cos(rad);
            double sin = Math.Sin(rad);
            double scale = 1.0;
            if (!keepSize)
            {
                double rw = width * Math.Abs(cos) + height * Math.Abs(sin);
                double rh = width * Math.Abs(sin) + height * Math.Abs(cos);
                scale = Math.Min(width / rw, height / rh);
            }

            double cx = (width - 1) / 2.0;
            double cy = (height - 1) / 2.0;
            byte* pd = RGBbuffer;
            for (int y = 0; y < height; y++)
            {
                double dy = (y - cy) / scale;
                for (int x = 0; x < width; x++, pd += 3)
                {
                    double dx = (x - cx) / scale;
                    int sx = (int)Math.Round(cx + dx * cos - dy * sin);
                    int sy = (int)Math.Round(cy + dx * sin + dy * cos);
                    if (sx < 0 || sy < 0 || sx >= width || sy >= height)
                    {
                        pd[0] = pd[1] = pd[2] = 0;
                        continue;
                    }
                    int s = (sy * width + sx) * 3;
                    pd[0] = src[s];
                    pd[1] = src[s + 1];
                    pd[2] = src[s + 2];
                }
            }
        }
    }
}
