namespace GraphicControls.Controls.PELBETRO_Specific.Video_Display.ImageProcessing
{
    /// <summary>
    /// HSL
    /// </summary>
    public class HSL
    {
        /// <summary>
        /// 色相
        /// </summary>
        public int Hue;
        /// <summary>
        /// 饱合度
        /// </summary>
        public double Saturation;
        /// <summary>
        /// 亮度
        /// </summary>
        public double Luminance;

        public HSL() { }

        /// <summary>
        /// Nothing here checks the ranges of hue, saturation or luminance.
        /// </summary>
        public HSL(int hue, double saturation, double luminance) 
        {
            Hue = hue;
            Saturation = saturation;
            Luminance = luminance;
        }
    }
}
