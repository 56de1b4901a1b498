/*
 * Copies a native point of two 32-bit integers, x at offset 0 and y at offset 4, into and out of
 * the managed fields.
 */
using System;

namespace CPPWrapper
{
    public class CSPoint
    {
        public Int32 x;
        public Int32 y;

        public void Init()
        {
            x = 0;
            y = 0;
        }

        public unsafe void Import(SOLBENEXPoint* pParams)
        {
            x = *(Int32*)pParams;
            y = *(Int32*)((byte*)pParams + 4);
        }
        public unsafe void Export(SOLBENEXPoint* pParams)
        {
            *(Int32*)pParams = x;
            *(Int32*)((byte*)pParams + 4) = y;
        }
    };
};
