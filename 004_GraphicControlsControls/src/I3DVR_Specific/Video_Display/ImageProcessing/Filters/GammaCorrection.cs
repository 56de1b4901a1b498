using System;

namespace GraphicControls.Controls.PELBETRO_Specific.Video_Display.ImageProcessing.Filters
{
    /// <summary>
    /// Gamma correction of every colour byte.
    /// </summary>
    public class GammaCorrection : IFilter
    {
        private double gamma = 1.0;

        /// <summary>
        /// 1 leaves the image as it is, above 1 lightens the mid-tones, below 1 darkens them.
        /// Kept within 0.1 to 5.
        /// </summary>
        public double Gamma
        {
            get { return gamma; }
            set { gamma = Math.Max(0.1, Math.Min(5.0, value)); }
        }

        /// <summary>
        /// Each byte v becomes 255 × (v / 255) ^ (1 / Gamma); black and white stay as they are.
        /// The buffer of width × height pixels of 3 bytes is changed in place.
        /// </summary>
        public unsafe void Apply(byte* RGBbuffer, int width, int height)
        {
            byte[] table = new byte[256];
            double g = 1.0 / gamma;
            for (int i = 0; i < 256; i++)
            {
                table[i] = (byte)Math.Min(255, (int)(Math.Pow(i / 255.0, g) * 255 + 0.5));
            }

            int n = width * height * 3;
            for (int i = 0; i < n; i++)
            {
                RGBbuffer[i] = table[RGBbuffer[i]];
            }
        }
    }
}
