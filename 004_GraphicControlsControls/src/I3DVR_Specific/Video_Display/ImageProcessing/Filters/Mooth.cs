/*
 * Smooths an RGB pixel buffer given by pointer by handing a 3x3 integer kernel to a Correlation
 * instance. The kernel is either one the caller supplies or one of six built-in kernels picked by
 * a level number. Both Apply overloads go through the same baseFilter created in the constructor.
 * The per-pixel arithmetic, the buffer layout and any weighting are whatever Correlation.Apply
 * does; this class only chooses the kernel.
 */
using System.Drawing.Imaging;

namespace GraphicControls.Controls.PELBETRO_Specific.Video_Display.ImageProcessing.Filters
{
    /// <summary>
    /// 图像平滑滤波
    /// </summary>
    public class Mooth : IFilter_Convolution
    {
        /// <summary>
        /// Created once in the constructor and reused by every Apply call of this instance.
        /// </summary>
        private Correlation baseFilter;

        /// <summary>
        /// 平滑滤波
        /// </summary>
        public Mooth()
        {
            baseFilter = new Correlation();    
        }

        /// <summary>
        /// 使用自定义因子平滑
        /// </summary>
        /// <param name="RGBbuffer">源图像</param>
        /// <param name="filter">平滑滤波因子</param>
        public unsafe void Apply(byte* RGBbuffer, int width, int height, int[,] filter)
        {
            // The caller's kernel is passed on as given; no size or weight checks are made here.
            baseFilter.Apply(RGBbuffer, width, height, filter);
        }

        /// <summary>
        /// 使用默认因子平滑
        /// </summary>
        /// <param name="RGBbuffer">源图像</param>
        /// <param name="level">平滑等级</param>
        public unsafe void Apply(byte* RGBbuffer, int width, int height, int level)
        {         
            //平滑力度低:             
            int[,] filter1 = { {0, 1, 0},
                                { 1,  3, 1},
                                 {0,  1, 0} };

            //平滑力度低:             
            int[,] filter2 = { {0, 1, 0},
                                { 1,  2, 1},
                                 {0,  1, 0} };

            //未知作用:          
            int[,] filter3 = { {0, 1, 0},
                                { 1,  1, 1},
                                 {0,  1, 0} };

            //平滑力度高:          
            int[,] filter4 = { { 1, 1, 1},
                                { 1,  3, 1},
                                 { 1, 1, 1} };

            //平滑力度高:          
            int[,] filter5 = { { 1, 1, 1},
                                { 1,  2, 1},
                                 { 1, 1, 1} };

            //未知作用:           
            int[,] filter6 = { { 1, 1, 1},
                                { 1, 1, 1},
                                 { 1, 1, 1} };

            // Levels 1 to 3 use plus-shaped kernels whose centre weight falls from 3 to 1, with
            // weight sums 7, 6 and 5. Levels 4 to 6 use full 3x3 kernels with centre 3, 2 and 1,
            // with sums 11, 10 and 9. All six arrays are built on every call even though at most
            // one is used.
            int _level = level;
            switch (_level)
            {
                // Level 0 returns at once. Any value outside 0 to 6 also leaves the buffer
                // untouched, because the switch has no default.
                case 0:                   
                    return;
                case 1:
                    baseFilter.Apply(RGBbuffer, width, height, filter1);
                    return;
                case 2:                  
                    baseFilter.Apply(RGBbuffer, width, height, filter2);
                    return;
                case 3:
                    baseFilter.Apply(RGBbuffer, width, height, filter3);
                    return;
                case 4:                  
                    baseFilter.Apply(RGBbuffer, width, height, filter4);
                    return;
                case 5:                    
                    baseFilter.Apply(RGBbuffer, width, height, filter5);
                    return;
                case 6:                   
                    baseFilter.Apply(RGBbuffer, width, height, filter6);
                    return;
           }
        }
    }
}
