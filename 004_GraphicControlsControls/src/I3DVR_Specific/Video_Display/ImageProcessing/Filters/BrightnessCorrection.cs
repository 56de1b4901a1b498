using System;

namespace GraphicControls.Controls.PELBETRO_Specific.Video_Display.ImageProcessing.Filters
{
    /// <summary>
    /// Brightness correction: adds the same amount to every colour byte.
    /// </summary>
    public class BrightnessCorrection : IFilter
    {
        private float adjustValue = 0;

        /// <summary>
        /// Amount added, as a share of full scale: -1 to 1, so 0.25 adds 64 to each byte.
        /// </summary>
        public float AdjustValue
        {
            get { return adjustValue; }
            set { adjustValue = Math.Max(-1.0f, Math.Min(1.0f, value)); }
        }

        /// <summary>
        /// The buffer holds width × height pixels of 3 bytes and is changed in place; results
        /// are kept within 0 to 255.
        /// </summary>
        public unsafe void Apply(byte* RGBbuffer, int width, int height)
        {
            int add = (int)(adjustValue * 255);
            int n = width * height * 3;
            for (int i = 0; i < n; i++)
            {
                int v = RGBbuffer[i] + add;
                RGBbuffer[i] = (byte)((v <= 255) ? ((v < 0) ? 0 : v) : 255);
            }
        }
    }
}
