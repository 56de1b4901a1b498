/*
 * Sharpens an image buffer given by pointer by passing a 3x3 kernel to a Correlation instance. The
 * kernel is either one the caller supplies or a built-in one chosen by level. Each built-in kernel
 * gives the centre a large positive weight and its neighbours -1, so the weights sum to a small
 * positive number. The per-pixel arithmetic lives in Correlation.Apply.
 */
namespace GraphicControls.Controls.PELBETRO_Specific.Video_Display.ImageProcessing.Filters
{
    /// <summary>
    /// 图像锐化滤波,能使图像轮廓清晰，但不能使图像变亮
    /// </summary>
    public sealed class Sharpen : IFilter_Convolution
    {
        private Correlation baseFilter;

        /// <summary>
        /// 锐化滤波
        /// </summary>
        public Sharpen()
        {
            baseFilter = new Correlation();
        }
 
        /// <summary>
        /// 使用自定义因子锐化
        /// </summary> 
        /// <param name="RGBbuffer">源图像</param>
        /// <param name="filter">锐化滤波因子</param>
        public unsafe void Apply(byte* RGBbuffer, int width, int height, int[,] filter)
        {          
            // The custom kernel is forwarded unchanged, exactly as in the smoothing filter.
            baseFilter.Apply(RGBbuffer, width, height, filter);
        }


        /// <summary>
        /// 使用默认因子锐化
        /// </summary>
        /// <param name="RGBbuffer">源图像</param>
        /// <param name="level">锐化等级</param>
        public unsafe void Apply(byte* RGBbuffer, int width, int height, int level)
        {
            //增强力度:          
            int[,] filter1 = { {0, -1,  0},
                                {-1,  7, -1},
                                {0,  -1,  0} };
            //增强力度:          
            int[,] filter2 = { {0, -1,  0},
                                { -1,  6, -1},
                                 {0,  -1,  0} };
            //增强力度:           
            int[,] filter3 = { {0, -1,  0},
                                { -1,  5, -1},
                                 {0,  -1,  0} };
            //未知:          
            int[,] filter4 = { { -1, -1, -1},
                                { -1, 11, -1},
                                { -1, -1, -1} };

            int _level = level;
            // Worked weight sums: level 1 gives 7 - 4 = 3, level 2 gives 2, level 3 gives 1, and
            // level 4, with eight -1 neighbours, gives 11 - 8 = 3. Level 0 and values outside 0 to
            // 6 return with the buffer unchanged.
            switch (_level)
            {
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
                // Levels 5 and 6 apply the level 3 and level 4 kernels again, so they give the
                // same output as those levels.
                case 5:
                    baseFilter.Apply(RGBbuffer, width, height, filter3);
                    return;
                case 6:                    
                    baseFilter.Apply(RGBbuffer, width, height, filter4);
                    return;
            }
        }
    }
}
