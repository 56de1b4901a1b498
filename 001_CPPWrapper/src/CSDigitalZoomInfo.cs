/*
 * Converts a 48-byte native zoom record to and from managed fields at fixed offsets. Init creates
 * the two rectangles and the point that Import and Export write into, so it must run before
 * either. The two flags travel as 32-bit integers. Each rectangle is stored as left, top, bottom,
 * right, with bottom before right.
 */
using System;

namespace CPPWrapper
{
    public class CSDigitalZoomInfo
    {
        public bool zoomOverlayEnabled;
        public bool zoomOverlay;
        public CSRectangle oldSourceRect;
        public CSRectangle zoomRect;
        public CSPoint zoomIncrement;
        public void Init()
        {
            zoomOverlayEnabled = false;
            zoomOverlay = false;
            oldSourceRect = new CSRectangle
            {
                left = 0,
                top = 0,
                right = 0,
                bottom = 0
            };
            zoomRect = new CSRectangle
            {
                left = 0,
                top = 0,
                right = 0,
                bottom = 0
            };
            zoomIncrement = new CSPoint
            {
                x = 0,
                y = 0
            };
        }
        public unsafe void Import(DigitalZoomInfo* pParams)
        {
            byte* pZoom = (byte*)pParams;
            // Any non-zero 32-bit value reads as true, and Export writes back exactly 1 or 0, so a
            // native value of 5 comes back as 1 after a round trip.
            zoomOverlayEnabled = (*(Int32*)pZoom != 0) ? true : false;
            zoomOverlay = (*(Int32*)(pZoom + 4) != 0) ? true : false;
            oldSourceRect.left = *(Int32*)(pZoom + 8);
            oldSourceRect.top = *(Int32*)(pZoom + 12);
            // Offset 16 is bottom and 20 is right, the same bottom-before-right order that
            // CSRectangle uses.
            oldSourceRect.bottom = *(Int32*)(pZoom + 16);
            oldSourceRect.right = *(Int32*)(pZoom + 20);
            zoomRect.left = *(Int32*)(pZoom + 24);
            zoomRect.top = *(Int32*)(pZoom + 28);
            zoomRect.bottom = *(Int32*)(pZoom + 32);
            zoomRect.right = *(Int32*)(pZoom + 36);
            zoomIncrement.x = *(Int32*)(pZoom + 40);
            zoomIncrement.y = *(Int32*)(pZoom + 44);
        }
        public unsafe void Export(DigitalZoomInfo* pParams)
        {
            byte* pZoom = (byte*)pParams;
            *(Int32*)pZoom = zoomOverlayEnabled ? 1 : 0;
            *(Int32*)(pZoom + 4) = zoomOverlay ? 1 : 0;
            *(Int32*)(pZoom + 8) = oldSourceRect.left;
            *(Int32*)(pZoom + 12) = oldSourceRect.top;
            *(Int32*)(pZoom + 16) = oldSourceRect.bottom;
            *(Int32*)(pZoom + 20) = oldSourceRect.right;
            *(Int32*)(pZoom + 24) = zoomRect.left;
            *(Int32*)(pZoom + 28) = zoomRect.top;
            *(Int32*)(pZoom + 32) = zoomRect.bottom;
            *(Int32*)(pZoom + 36) = zoomRect.right;
            *(Int32*)(pZoom + 40) = zoomIncrement.x;
            *(Int32*)(pZoom + 44) = zoomIncrement.y;
        }
        public UInt32 SizeOfUnmanagedStruct()
        {
            UInt32 nSize = 0;
            // Two 4-byte flags, two 16-byte rectangles and an 8-byte increment: 8 + 32 + 8 = 48.
            nSize = 48;
            return nSize;
        }
    }
}
