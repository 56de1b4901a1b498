namespace GraphicControls.Controls.PELBETRO_Specific.Video_Display.ImageProcessing.Filters
{
    /// <summary>
    /// Contrast correction: moves every colour byte away from (or toward) mid-grey.
    /// </summary>
    public class ContrastCorrection : IFilter
    {
        private float factor = 1.0f;

        /// <summary>
        /// 1 leaves the image as it is, above 1 raises the contrast, below 1 lowers it.
        /// </summary>
        public float Factor
        {
            get { return factor; }
            set { factor = value; }
        }

        /// <summary>
        /// Each byte v becomes 128 + (v - 128) × Factor, kept within 0 to 255; the buffer of
        /// width × height pixels of 3 bytes is changed in place.
        /// </summary>
        public unsafe void Apply(byte* RGBbuffer, int width, int height)
        {
            byte[] table = new byte[256];
            for (int i = 0; i < 256; i++)
            {
                int v = (int)(128 + (i - 128) * factor);
                table[i] = (byte)((v <= 255) ? ((v < 0) ? 0 : v) : 255);
            }

            int n = width * height * 3;
            for (int i = 0; i < n; i++)
            {
                RGBbuffer[i] = table[RGBbuffer[i]];
            }
        }
    }
}
