using System;
using System.Drawing;

namespace GraphicControls.Controls.PELBETRO_Specific.Video_Display.MineNia
{
    /// <summary>
    /// Point, line and polygon tests for areas drawn on the camera image.
    /// </summary>
    public class PolyMath
    {
        /// <summary>
        /// For the bounding box of an area, this defines which side the point lies closest to. 
        /// </summary>
        private enum POLY_MATH_SELECTION
        {
            NOTHING_SELECT = -1,
            LEFT_SELECT = 0,
            RIGHT_SELECT = 1,
            TOP_SELECT = 2,
            BOTTOM_SELECT = 3
        }
        /// <summary>
        /// Resolution of the camera image!
        /// </summary>
        private const int FRAME_SIZE_X = 400;
        private const int FRAME_SIZE_Y = 300;

        /// <summary>
        /// Constructor for the PolyMath class. 
        /// </summary>
        public PolyMath()
        {
        }

        /// <summary>
        /// Finds if two line segments intersect. 
        /// </summary>
        /// <param name="tPoint1">Point #1 of line segment #1.</param>
        /// <param name="tPoint2">Point #2 of line segment #1.</param>
        /// <param name="tPoint3">Point #1 of line segment #2.</param>
        /// <param name="tPoint4">Point #2 of line segment #2.</param>
        /// <returns>
        /// This function returns true if the line segments intersect, false otherwise.
        /// </returns>
        public bool IsIntersect(Point tPoint1, Point tPoint2, Point tPoint3, Point tPoint4)
        {
            int i_X1, i_X2, i_X3, i_X4, i_X, i_Y;
            int i_Y1, i_Y2, i_Y3, i_Y4;
            double d_K1, d_K2, d_B1, d_B2;

            i_X1 = tPoint1.X;
            i_Y1 = tPoint1.Y;
            i_X2 = tPoint2.X;
            i_Y2 = tPoint2.Y;
            i_X3 = tPoint3.X;
            i_Y3 = tPoint3.Y;
            i_X4 = tPoint4.X;
            i_Y4 = tPoint4.Y;

            // Two vertical segments are treated as parallel and never reported as crossing, even
            // when they overlap on the same x.
            if (i_X1 == i_X2 && i_X3 == i_X4)
            {
                return false;
            }
            else if (i_X1 == i_X2 && i_X3 != i_X4)
            {
                i_X = i_X1;
                // Segment 1 is vertical at x = i_X1; segment 2's line is evaluated there, e.g.
                // (0,0)-(10,10) at x = 5 gives y = 5, which is then checked against both segments'
                // ranges.
                d_K2 = (1.0 * (i_Y4 - i_Y3) / (i_X4 - i_X3));
                d_B2 = (i_Y3 - d_K2 * i_X3);
                // The cast truncates toward zero, so a crossing at y = 4.9 is tested as 4 and one
                // just outside an end point can be counted as a hit.
                i_Y = (int)(d_K2 * i_X + d_B2);
                if ((i_Y > i_Y1 && i_Y > i_Y2) || (i_Y < i_Y1 && i_Y < i_Y2))
                {
                    return false;
                }
                else
                {
                    if ((i_X > i_X3 && i_X > i_X4) || (i_X < i_X3 && i_X < i_X4))
                    {
                        return false;
                    }
                    else
                    {
                        return true;
                    }
                }
            }
            else if (i_X1 != i_X2 && i_X3 == i_X4)
            {
                i_X = i_X3;
                d_K1 = (1.0 * (i_Y2 - i_Y1) / (i_X2 - i_X1));
                d_B1 = (i_Y1 - d_K1 * i_X1);
                i_Y = (int)(d_K1 * i_X + d_B1);
                if ((i_Y < i_Y3 && i_Y < i_Y4) || (i_Y > i_Y3 && i_Y > i_Y4))
                {
                    return false;
                }
                else
                {
                    if ((i_X > i_X1 && i_X > i_X2) || (i_X < i_X1 && i_X < i_X2))
                    {
                        return false;
                    }
                    else
                    {
                        return true;
                    }
                }
            }
            else if (i_Y1 == i_Y2 && i_Y3 == i_Y4)
            {
                return false;
            }
            else if (i_Y1 == i_Y2 && i_Y3 != i_Y4)
            {
                i_Y = i_Y1;
                d_K2 = (1.0 * (i_Y4 - i_Y3) / (i_X4 - i_X3));
                d_B2 = (i_Y3 - d_K2 * i_X3);
                // Segment 2 is neither vertical nor horizontal here, so d_K2 is nonzero and the
                // division is defined.
                i_X = (int)((i_Y - d_B2) / d_K2);
                {
                    int i_Tmp;
                    // Sorting the x values makes i_X1 <= i_X2 and i_X3 <= i_X4; the range checks
                    // below then compare against ordered bounds.
                    if (i_X1 > i_X2)
                    {
                        i_Tmp = i_X1;
                        i_X1 = i_X2;
                        i_X2 = i_Tmp;
                    }
                    if (i_X3 > i_X4)
                    {
                        i_Tmp = i_X3;
                        i_X3 = i_X4;
                        i_X4 = i_Tmp;
                    }
                }
                if ((i_Y > i_Y3 && i_Y > i_Y4) || (i_Y < i_Y3 && i_Y < i_Y4))
                {
                    return false;
                }
                else
                {
                    if ((i_X > i_X1 && i_X > i_X2) || (i_X < i_X1 && i_X < i_X2))
                    {
                        return false;
                    }
                    else
                    {
                        return true;
                    }
                }
            }
            else if (i_Y1 != i_Y2 && i_Y3 == i_Y4)
            {
                d_K1 = (1.0 * (i_Y2 - i_Y1) / (i_X2 - i_X1));
                d_B1 = (i_Y1 - d_K1 * i_X1);
                i_Y = i_Y3;
                // Solving y = i_Y3 on segment 1's line: x = (i_Y3 - i_Y1) / slope + i_X1; the
                // slope is nonzero because segment 1 is not horizontal.
                i_X = (int)((i_Y3 - i_Y1) / (d_K1) + i_X1);
                {
                    int i_Tmp;
                    if (i_X1 > i_X2)
                    {
                        i_Tmp = i_X1;
                        i_X1 = i_X2;
                        i_X2 = i_Tmp;
                    }
                    if (i_X3 > i_X4)
                    {
                        i_Tmp = i_X3;
                        i_X3 = i_X4;
                        i_X4 = i_Tmp;
                    }
                }
                if ((i_Y > i_Y1 && i_Y > i_Y2) || (i_Y < i_Y1 && i_Y < i_Y2))
                {
                    return false;
                }
                else
                {
                    if ((i_X > i_X3 && i_X > i_X4) || (i_X < i_X3 && i_X < i_X4))
                    {
                        return false;
                    }
                    else
                    {
                        return true;
                    }
                }
            }
            else if (i_X2 != i_X1 && i_X3 != i_X4)
            {
                d_K1 = (1.0 * (i_Y2 - i_Y1) / (i_X2 - i_X1));
                d_K2 = (1.0 * (i_Y4 - i_Y3) / (i_X4 - i_X3));
                // Slopes closer than 0.0001 count as parallel, so collinear overlapping segments
                // return false.
                if (Math.Abs(d_K1 - d_K2) < 0.0001)
                {
                    return false;
                }
                d_B1 = (i_Y1 - d_K1 * i_X1);
                d_B2 = (i_Y3 - d_K2 * i_X3);
                // x where the two lines meet: (b2 - b1) / (k1 - k2), e.g. y = x and y = -x + 10
                // meet at x = 10 / 2 = 5.
                i_X = (int)((d_B2 - d_B1) / (d_K1 - d_K2));
                i_Y = (int)(d_K1 * i_X + d_B1);
                {
                    int i_Tmp;
                    if (i_X1 > i_X2)
                    {
                        i_Tmp = i_X1;
                        i_X1 = i_X2;
                        i_X2 = i_Tmp;
                    }
                    if (i_X3 > i_X4)
                    {
                        i_Tmp = i_X3;
                        i_X3 = i_X4;
                        i_X4 = i_Tmp;
                    }
                }
                // Only the x ranges are checked; for non-vertical segments an x inside both ranges
                // places the meeting point on both.
                if (i_X >= i_X1 && i_X <= i_X2 && i_X >= i_X3 && i_X <= i_X4)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                // Every pairing of vertical and non-vertical segments is handled above, so this
                // branch is only reached through the preceding conditions and returns true.
                return true;
            }
        }


        /// <summary>
        /// Returns true when the point is inside the polygon, false otherwise.
        /// </summary>
        /// <param name="tPoint">An array containing the points of the polygon.</param>
        /// <param name="tNum">The number of points in the polygon.</param>
        /// <param name="point">The point that may or may not be in the polygon.</param>
        /// <returns>
        /// True if the point lies inside of the polygon, false otherwise. 
        /// </returns>
        public bool IsInsidePolygon(Point[] tPoint, int tNum, Point point)
        {
            // The copy buffer holds at most 40 points; a tNum above 40 throws
            // IndexOutOfRangeException here, and a tNum above tPoint.Length throws on the read.
            Point[] arrayPoints = new Point[40];
            if (tNum < 4)
            {
                return false;
            }
            for (int i = 0; i < tNum; i++)
            {
                arrayPoints[i] = tPoint[i];
            }

            // The polygon must be closed: its last point must repeat the first, so a square is
            // passed as 5 points with tNum = 5, and fewer than 4 points is rejected above.
            if (arrayPoints[0] != arrayPoints[tNum - 1])
            {
                return false;
            }
            Point pointInfiLine = new Point(0, 0);
            int nLineNum = 0;
            // The ray is cast toward a side where no vertex sits within 5 pixels of its path,
            // which keeps vertex hits and their double counting rare.
            int iCase = GetNoInPoints(arrayPoints, tNum, point);

            switch (iCase)
            {
                case (int)POLY_MATH_SELECTION.LEFT_SELECT:
                    // The end points at -30 and at FRAME_SIZE_X or FRAME_SIZE_Y place the ray's
                    // far end outside a 400×300 image, so it leaves any zone drawn on the frame.
                    pointInfiLine = new Point(-30, point.Y);
                    break;
                case (int)POLY_MATH_SELECTION.RIGHT_SELECT:
                    pointInfiLine = new Point(FRAME_SIZE_X, point.Y);
                    break;
                case (int)POLY_MATH_SELECTION.TOP_SELECT:
                    pointInfiLine = new Point(point.X, -30);
                    break;
                case (int)POLY_MATH_SELECTION.BOTTOM_SELECT:
                    pointInfiLine = new Point(point.X, FRAME_SIZE_Y);
                    break;
                default:
                    // When every side has a nearby vertex, a diagonal ray toward the corner beyond
                    // the top-left is used instead.
                    pointInfiLine = new Point(-30, -30);
                    break;
            }
            for (int i = 0; i < tNum - 1; i++)
            {
                if (IsIntersect(arrayPoints[i], arrayPoints[i + 1], point, pointInfiLine))
                {
                    nLineNum++;
                }
            }
            // With no crossing at all the point is outside, so the on-line vertex count is
            // skipped.
            if (nLineNum == 0)
            {
                return false;
            }
            int sectL = 0;
            // Each vertex lying on the ray was counted by both edges that meet there, so
            // one is taken off per vertex; the closing vertex is visited once because the loop
            // stops before index tNum - 1.
            for (int i = 0; i < tNum - 1; i++)
            {
                if (IsOnLine(pointInfiLine, point, arrayPoints[i])
                    && arrayPoints[i].X >= Math.Min(point.X, pointInfiLine.X) && arrayPoints[i].X <= Math.Max(point.X, pointInfiLine.X)
                    && arrayPoints[i].Y >= Math.Min(point.Y, pointInfiLine.Y) && arrayPoints[i].Y <= Math.Max(point.Y, pointInfiLine.Y))
                {
                    sectL++;
                }
            }
            nLineNum = nLineNum - sectL;
            // Integer division rounds down, so nOut equals nLineNum only for an even count; an odd
            // number of crossings means the point is inside, e.g. 3 / 2 * 2 = 2, which differs
            // from 3.
            int nOut = nLineNum / 2 * 2;

            if (nLineNum == nOut )
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// This function returns a value determining the closest bounding box side to the 
        /// given point. 
        /// </summary>
        /// <param name="tPoint">An array containing the points of the polygon.</param>
        /// <param name="tNum">The woefully named (variable) representing a number of points.</param>
        /// <param name="point">The point you are trying to find the closest side to.</param>
        /// <returns>
        /// The value in the form of an int will be set to POLY_MATH_SELECTION.LEFT_SELECT 
        /// if the point is selecting the left side, POLY_MATH_SELECTION.RIGHT_SELECT 
        /// if the point is selecting the right side, POLY_MATH_SELECTION.TOP_SELECT 
        /// if the point is selecting the top side, POLY_MATH_SELECTION.BOTTOM_SELECT 
        /// if the point is selecting the bottom side, and POLY_MATH_SELECTION.NOTHING_SELECT 
        /// if none of the previous statements are true. 
        /// </returns>
        public int GetNoInPoints(Point[] tPoint, int tNum, Point point)
        {
            // Like IsInsidePolygon, at most 40 points fit; a larger tNum throws here.
            Point[] arrayPoints = new Point[40];

            for (int i = 0; i < tNum; i++)
            {
                arrayPoints[i] = tPoint[i];
            }

            int nLeftSelect = -1;
            for (int i = 0; i < tNum; i++)
            {
                // A vertex within 5 pixels vertically and to the left would sit near a leftward
                // ray, so the left side is ruled out; each later side is tried in the fixed order
                // left, right, top, bottom.
                if (Math.Abs(arrayPoints[i].Y - point.Y) < 5 && arrayPoints[i].X < point.X)
                {
                    nLeftSelect = 1;
                    break;
                }
            }
            if (nLeftSelect < 0)
            {
                return (int)POLY_MATH_SELECTION.LEFT_SELECT;
            }

            int nRightSelect = -1;
            for (int i = 0; i < tNum; i++)
            {
                if (Math.Abs(arrayPoints[i].Y - point.Y) < 5 && arrayPoints[i].X > point.X)
                {
                    nRightSelect = 1;
                    break;
                }
            }
            if (nRightSelect < 0)
            {
                return (int)POLY_MATH_SELECTION.RIGHT_SELECT;
            }

            int nTopSelect = -1;
            for (int i = 0; i < tNum; i++)
            {
                if (Math.Abs(arrayPoints[i].X - point.X) < 5 && arrayPoints[i].Y < point.Y)
                {
                    nTopSelect = 1;
                    break;
                }
            }
            if (nTopSelect < 0)
            {
                return (int)POLY_MATH_SELECTION.TOP_SELECT;
            }

            int nBottomSelect = -1;
            for (int i = 0; i < tNum; i++)
            {
                if (Math.Abs(arrayPoints[i].X - point.X) < 5 && arrayPoints[i].Y > point.Y)
                {
                    nBottomSelect = 1;
                    break;
                }
            }
            if (nBottomSelect < 0)
            {
                return (int)POLY_MATH_SELECTION.BOTTOM_SELECT;
            }
            return (int)POLY_MATH_SELECTION.NOTHING_SELECT;
        }

        /// <summary>
        /// This function checks to see if a point lies on a line.
        /// </summary>
        /// <param name="tPoint1">The first point which the line is composed of.</param>
        /// <param name="tPoint2">The second point which the line is composed of.</param>
        /// <param name="tPoint">The point you are checking against the line composed of tPoint1 and tPoint2</param>
        /// <returns>Returns true if the point is on the line, false otherwise.</returns>
        public bool IsOnLine(Point tPoint1, Point tPoint2, Point tPoint)
        {
            int i_X1, i_X2, i_Y, i_Y1, i_Y2;
            double d_K, d_B;

            i_X1 = tPoint1.X;
            i_Y1 = tPoint1.Y;
            i_X2 = tPoint2.X;
            i_Y2 = tPoint2.Y;
            // A vertical line matches on x alone, with no check of the y range, since this tests
            // the whole line and not a segment.
            if (i_X1 == i_X2)
            {
                if (tPoint.X == i_X1)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            d_K = (1.0 * (i_Y2 - i_Y1) / (i_X2 - i_X1));
            d_B = (i_Y1 - d_K * i_X1);
            // The computed y is truncated before the exact comparison, so a point counts as on the
            // line when it lies in the one-pixel band the truncation maps to it.
            i_Y = (int)(d_K * tPoint.X + d_B);

            if (i_Y == tPoint.Y)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

    };
}
