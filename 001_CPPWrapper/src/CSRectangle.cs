/*
 * Copies a native 16-byte rectangle to and from managed fields as four 32-bit integers in the
 * order left, top, bottom, right.
 */
using System;

namespace CPPWrapper
{
    public class CSRectangle
    {
        public Int32 left;
        public Int32 top;
        /// <summary>
        /// bottom precedes right in the native layout, so any change must keep offset 8 for bottom
        /// and 12 for right in both Import and Export.
        /// </summary>
        public Int32 bottom;
        public Int32 right;

        public void Init()
        {
            left = 0;
            top = 0;
            bottom = 0;
            right = 0;
        }

        public unsafe void Import(tagSOLBENEXRect* pParams)
        {
            left = *(Int32*)pParams;
            top = *(Int32*)((byte*)pParams + 4);
            bottom = *(Int32*)((byte*)pParams + 8);
            right = *(Int32*)((byte*)pParams + 12);
        }
        public unsafe void Export(tagSOLBENEXRect* pParams)
        {
            *(Int32*)pParams = left;
            *(Int32*)((byte*)pParams + 4) = top;
            *(Int32*)((byte*)pParams + 8) = bottom;
            *(Int32*)((byte*)pParams + 12) = right;
        }
    };
}
