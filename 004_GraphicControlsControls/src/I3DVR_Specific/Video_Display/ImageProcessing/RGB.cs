/*
 * Holds one colour as three separate bytes and converts it to and from System.Drawing.Color, with
 * channel index constants kept alongside.
 */
using System.Drawing;

namespace GraphicControls.Controls.PELBETRO_Specific.Video_Display.ImageProcessing
{
    /// <summary>
    /// 颜色类
    /// </summary>
    public class RGB
    {
        /// <summary>
        /// 红色
        /// </summary>
        public byte Red;
        /// <summary>
        /// 绿色
        /// </summary>
        public byte Green;
        /// <summary>
        /// 蓝色
        /// </summary>
        public byte Blue;

        /// <summary>
        /// Red has index 2 and blue index 0, so a pixel addressed with these offsets keeps blue in
        /// its lowest byte.
        /// </summary>
        public const short R = 2;
        public const short G = 1;
        public const short B = 0;

        public Color Color
        {
            // FromArgb with three arguments yields alpha 255. The setter copies only the three
            // channels, so the alpha of the assigned Color is dropped.
            get { return Color.FromArgb(Red, Green, Blue); }
            set
            {
                Red = value.R; Green = value.G; Blue = value.B;
            }
        }

        public RGB() { }

        public RGB(byte red, byte green, byte blue)
        {
            Red = red; Green = green; Blue = blue;
        }
    }
}
