/*
 * Holds fixed display, area and margin sizes for the video display code, plus static helpers that
 * split a 32-bit value into 16-bit halves, clamp a point inside a margin-inset area, and reorder a
 * rectangle's edges so its width and height are not negative.
 */
using System;
using System.Drawing;

namespace GraphicControls.Controls.PELBETRO_Specific.Video_Display.MineNia
{
    /// <summary>
    /// Summary description for MineNiaDefine.
    /// </summary>
    public class MineNiaDefine
    {
        public const Int32 START_POINT_DISPLAY_SCREEN_X =   0;
        public const Int32 START_POINT_DISPLAY_SCREEN_Y =   0;

        public const Int32 VICINITY_SIZE					=	10; //Pixes(10 * 10)
		public const Int32 DISPLAY_SIZE_WIDTH				=	432;
		public const Int32 DISPLAY_SIZE_HIGHT				=	288;
		public const Int32 DISPLAY_SIZE_WIDTH_PAL			=	360;

		public const Int32 MINENIA_LOCAL_MARGIN			=	10;

        public const Int32 USED_AREA_WIDTH					=	360;
        public const Int32 USED_AREA_HEIGHT					=	270;

        public const int DIRECT_GATE_LINE_WIDTH             = 1;
		public const int DIRECT_LINE_WIDTH                  = 2;

        public MineNiaDefine()
        {
        }
		public static int LoWord( int number )
		{
			// Keeps only bits 0 to 15, so the result is always 0 to 65535; for example 0x00030005
			// gives 5.
			return number & 0xffff;
		}
		public static int HiWord( int number )
		{
			// When bit 31 is set, the arithmetic shift keeps the sign and the result is negative,
			// for example 0xFFFE0005 gives -2. Otherwise the upper half is masked to 0 to 65535,
			// for example 0x00030005 gives 3.
			if( ( number & 0x80000000 ) == 0x80000000 )
				return ( number >> 16 );
			return ( number >> 16 ) & 0xffff;
		}
		public static Point StandardlizePoint( int wMargin,
			int hMargin, Point MousePoint,Size displayScreenSize )
		{
			// Point is a struct, so RetPoint is changed independently of MousePoint. Each check
			// tests the original coordinate. With width 432 and wMargin 10, X = 500 becomes 422
			// and X = 3 becomes 10.
			Point RetPoint	=	MousePoint;
			if( MousePoint.X < wMargin )
			{
				RetPoint.X	=	wMargin;
			}	 
			if( MousePoint.X > (displayScreenSize.Width - wMargin) )
			{
                RetPoint.X = displayScreenSize.Width - wMargin;
			}
			if( MousePoint.Y < hMargin)
			{
				RetPoint.Y	=	hMargin;
			}	 
			if( MousePoint.Y > (displayScreenSize.Height - hMargin) )
			{
                RetPoint.Y = displayScreenSize.Height - hMargin;
			}
			return RetPoint;
		}

        public static void NormalizeRectangle( ref Rectangle rect )
        {
            // A Rectangle built with a negative width or height has Right less than Left or Bottom
            // less than Top. For example, Rectangle(100, 50, -30, 20) has Left 100 and Right 70,
            // and it becomes Rectangle(70, 50, 30, 20).
            int tLeft   = rect.Left;
            int tTop    = rect.Top;
            int tBottom = rect.Bottom;
            int tRight  = rect.Right;
            //========================================================
            // With the right button , we may get the wrong rectangle location in the mouse move， if the mouse down point is right last mouse up point.at that situation， the mouse new point location value is less than mouse down point.
            if( rect.Left > rect.Right )
            {               
                tLeft   = rect.Right;
                tRight  = rect.Left;
            }
            if( rect.Top > rect.Bottom )
            {
                tTop    = rect.Bottom;
                tBottom = rect.Top;
            }            
            rect    =   new Rectangle( tLeft, tTop, tRight - tLeft, tBottom - tTop );
        }
    }
}
