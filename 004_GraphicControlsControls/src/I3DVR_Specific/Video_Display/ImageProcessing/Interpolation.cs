/*
 * Supplies a static cubic convolution weight function for resampling: given the signed distance
 * from a sample, it returns that sample's weight, which is zero two or more pixels away.
 */
namespace GraphicControls.Controls.PELBETRO_Specific.Video_Display.ImageProcessing
{
    /// <summary>
    /// 图像插值
    /// </summary>
    public class Interpolation
    {
        /// <summary>
        /// 三次卷积插值
        /// </summary>
        /// <param name="x">待插值参数</param>
        /// <returns>插值结果</returns>
        public static float BiCubicKernel(float x)
        {
            if (x > 2.0f)
            {
                return 0;
            }

            float a, b, c, d;
            float xm1 = x - 1.0f;
            float xp1 = x + 1.0f;
            float xp2 = x + 2.0f;

            a = (xp2 <= 0.0f) ? 0.0f : xp2 * xp2 * xp2;
            b = (xp1 <= 0.0f) ? 0.0f : xp1 * xp1 * xp1;
            c = ( x <= 0.0f) ? 0.0f : x * x * x;
            d = (xm1 <= 0.0f) ? 0.0f : xm1 * xm1 * xm1;

            // Each clamped cube adds one piece of a piecewise cubic. For example x = 0 gives (8 -
            // 4)/6 = 2/3, x = 1 or -1 gives 1/6, and x = 2 gives (64 - 108 + 48 - 4)/6 = 0, so the
            // weights at -1, 0, 1 and 2 sum to 1.
            return (1.0f / 6.0f) * (a - (4.0f * b) + (6.0f * c) - (4.0f * d));

        }
    }
}
