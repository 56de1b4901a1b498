/*
 * Plain four-int rectangle that the detection classes copy field by field to and from native
 * rectangles.
 */
namespace CPPWrapper
{
    public class CSVLGRect
    {
        public int left;
        public int top;
        public int right;
        public int bottom;
    }
}
