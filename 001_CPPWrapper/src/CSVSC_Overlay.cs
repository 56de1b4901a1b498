/*
 * Four ints giving an overlay's start position and size, named as percentages.
 */
namespace CPPWrapper
{
    public class CSVSC_Overlay
    {
        public int nPercentStartX;
        public int nPercentStartY;
        public int nPercentSizeW;
        public int nPercentSizeH;
    }
}
