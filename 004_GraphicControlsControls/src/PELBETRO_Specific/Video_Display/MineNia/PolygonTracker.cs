using System;
using System.Drawing.Drawing2D;
using System.Drawing;
using System.Windows.Forms;
using GraphicControls.Win32;
namespace GraphicControls.Controls.PELBETRO_Specific.Video_Display.MineNia
{
    /// <summary>
    /// Polygon tracking class.
    /// </summary>
    public class PolygonTracker
    {
        /// <summary>
        /// HitTest return values.
        /// </summary>
        private enum HIT_POINT : int
        {
            hitNothing = 0,
            hitPoint = 1,
            hitLine = 2,
            hitInside = 3,
        }

        private const int DEFAULT_POLY_LINE_WIDTH = 1;

        private const int HANDLE_WIDTH = 8;

        private const int HANDLE_HIGHT = 8;

        private const int timerInterval = 100;

        private int m_pointNum;

        private int m_ptempNum;

        private int m_lineWidth;

        private int m_vicinitySize;

        private bool m_moveTrack;

        private bool m_isMovingPolygon;

        private Size m_handleSize;

        private Size m_screenSize;

        private Color m_lineColor;

        private Color m_handleColor;

        private Rectangle m_validRect;

        private Point m_pStartDib;

        private Point[] m_polyPoint;

        private PolyMath m_polyMath;

        private Graphics localGraphic;

        private bool isGraphicCreated = false;

        private Timer drawingTimer = new Timer();

        /// <summary>
        /// Constructor.
        /// </summary>
        public PolygonTracker()
        {
            drawingTimer.Interval = timerInterval;
            drawingTimer.Tick += new EventHandler(this.timerDrawingTimer_Tick);

            m_pointNum = 0;
            m_ptempNum = 0;
            // Default screen area, used by IsValidPoint until SetScreenSize or ScreenSize changes
            // it.
            m_screenSize = new Size(432, 288);
            m_pStartDib = new Point(0, 0);

            m_moveTrack = false;

            // Fixed capacity of 40. Slot m_pointNum holds the live rubber-band point during
            // tracking, so the count stays below the array length while drawing.
            m_polyPoint = new Point[40];

            m_polyMath = new PolyMath();

            SetDefaults();
        }

        /// <summary>
        /// Set the default values of internal members.
        /// </summary>
        private void SetDefaults()
        {
            m_lineWidth = DEFAULT_POLY_LINE_WIDTH;

            m_lineColor = Color.FromArgb(0, 255, 0);

            m_handleSize = new Size(HANDLE_WIDTH, HANDLE_HIGHT);
            m_vicinitySize = 10;
            m_validRect = new Rectangle(0, 0, 0, 0);
        }

        /// <summary>
        /// Get the smallest rectangle which can cover the polyline.
        /// </summary>
        /// <returns>The smallest rectangle which can cover the polyline.</returns>
        public Rectangle GetArea()
        {
            int xMin = 1000;
            int xMax;
            int yMin = 1000;
            int yMax;
            int i;

            xMax = 0;	// Initialize.
            yMax = 0;

            // For each point, compare the start(left-top) and end(right-bottom) points for
            // calculating smallest rectangle.
            for (i = 0; i < m_pointNum; i++)
            {
                // For starting point( left-top point of rectangle).
                if (xMin > m_polyPoint[i].X)
                {
                    xMin = m_polyPoint[i].X;
                }
                if (xMax < m_polyPoint[i].X)
                {
                    xMax = m_polyPoint[i].X;
                }
                if (yMin > m_polyPoint[i].Y)
                {
                    yMin = m_polyPoint[i].Y;
                }
                if (yMax < m_polyPoint[i].Y)
                {
                    yMax = m_polyPoint[i].Y;
                }
            }

            Rectangle newRectangle = new Rectangle(xMin, yMin, xMax - xMin, yMax - yMin);
            return newRectangle;
        }

        /// <summary>
        /// Get the coordinates of the polyline.
        /// </summary>
        /// <param name="pPoint">[out] The point of the polyline. This must be freed by caller.</param>
        /// <returns></returns>
        public int GetPos(Point[] pPoint)
        {
            for (int i = 0; i < m_pointNum; i++)
            {
                ref Point p = ref pPoint[i];
                p = m_polyPoint[i];
            }
            return m_pointNum;
        }

        /// <summary>
        /// Insert a point to polyline.
        /// </summary>
        /// <param name="pPoint">[in] The point to insert to the polyline.</param>
        /// <returns>the number of the polypoints.</returns>
        public int SetPos(Point pPoint)
        {
            if (m_pointNum >= 40) // Check if # of points over the maximum number.
            {
                return m_pointNum;
            }

            Point p = pPoint;

            // Check if the parameter is valid or not.
            if (IsValidPoint(p))
            {
                m_polyPoint[m_pointNum] = p;
                m_pointNum++;
            }
            return m_pointNum;
        }

        /// <summary>
        /// Set the coordinates of the polyline.
        /// </summary>
        /// <param name="pPoint">[in] The points of the polylien to be set.</param>
        /// <param name="Num">[in] The number of points of the polyline.</param>
        public void SetPos(Point[] pPoint, int Num)
        {
            if (Num > 40 || Num == 0) return;     // Check if # of points over the maximum number.
            for (int i = 0; i < Num; i++)
            {
                ref Point p = ref m_polyPoint[i];
                p = pPoint[i];
            }
            m_pointNum = Num;
        }

        /// <summary>
        /// Track the close track or polygon.
        /// </summary>
        /// <param name="_parent">The parent control which has the 'this' pointer.</param>
        /// <param name="point">The left-bottom point clicked by mouse.</param>
        /// <param name="wMargin">The width margin for checking.</param>
        /// <param name="hMargin">The height margin for checking.</param>
        /// <param name="isRGBMode">Flag to decide to use multi-timer for drawing.</param>
        /// <returns></returns>
        public bool Track(Control _parent, Point point, int wMargin, int hMargin, bool isRGBMode)
        {
            if (isRGBMode)
            {
                drawingTimer.Start();
            }
            // The hit type is taken from the press point before tracking starts. It decides for
            // the whole drag whether one vertex is placed or the whole shape moves.
            bool ret = TrackHandle(_parent, point, HitTest(point), wMargin, hMargin, isRGBMode);
            if (isRGBMode)
            {
                drawingTimer.Stop();
            }
            return ret;
        }

        /// <summary>
        /// Test the hitting type of mouse pointer in the polyline.
        /// </summary>
        /// <param name="point">[in] The point to check where the hitting is made.</param>
        /// <returns>The type of hitting. hitNothing, hitPoint, hitLine, hitInside</returns>
        public int HitTest(Point point)
        {
            if (m_pointNum <= 0) return (int)HIT_POINT.hitNothing;

            for (int i = 0; i < m_pointNum; i++)
            {
                if (GetHandleRect(m_polyPoint[i]).Contains(point))
                {
                    return (int)HIT_POINT.hitPoint;
                }
            }

            // An edge is hit when the distance to its two ends adds up to the edge length within 5
            // pixels. For edge (0,0)-(100,0) and click (50,3), the distances 50 and 50 sum to the
            // length 100, so it is a line hit. Clicks within 5 pixels of an end are left to the
            // handle test. Only the stored segments are tested, so the closing edge is tested only
            // when the last point repeats the first.
            for (int i = 0; i < m_pointNum - 1; i++)
            {
                int x2x1 = m_polyPoint[i].X - m_polyPoint[i + 1].X;
                int y2y1 = m_polyPoint[i].Y - m_polyPoint[i + 1].Y;
                // Each square root is truncated to an int, which the tolerance of 5 absorbs.
                int dist_of_straight = (int)Math.Sqrt(x2x1 * x2x1 + y2y1 * y2y1);

                int x1x0 = m_polyPoint[i].X - point.X;
                int y1y0 = m_polyPoint[i].Y - point.Y;
                int dist_left_to_point = (int)Math.Sqrt(x1x0 * x1x0 + y1y0 * y1y0);

                int x2x0 = m_polyPoint[i + 1].X - point.X;
                int y2y0 = m_polyPoint[i + 1].Y - point.Y;
                int dist_right_to_point = (int)Math.Sqrt(x2x0 * x2x0 + y2y0 * y2y0);

                if (Math.Abs(dist_of_straight - dist_left_to_point - dist_right_to_point) < 5 && dist_left_to_point > 5 && dist_right_to_point > 5)
                {
                    return (int)HIT_POINT.hitLine;
                }
            }

            // For define polygon region.
            if (m_polyPoint[m_pointNum - 1] != m_polyPoint[0] ||
                    m_pointNum < 4)
            {
                return (int)HIT_POINT.hitNothing;
            }

            if (m_polyMath.IsInsidePolygon(m_polyPoint, m_pointNum, point))
            {
                return (int)HIT_POINT.hitInside;
            }

            return (int)HIT_POINT.hitNothing;
        }

        /// <summary>
        /// Setting mouse cursor images.
        /// </summary>
        /// <param name="_parent">The parent control which has the 'this' pointer.</param>
        /// <param name="nHitTest">Flag about hitting</param>
        /// <returns>true if mouse cursor images is set correctly, false otherwise.</returns>
        public bool SetCursor(Control _parent, uint nHitTest)
        {
            if (nHitTest != (uint)Win32.HitTestValues.HTCLIENT)   // Check if hit area is client area or not.
            {
                return false;
            }

            Point point = new Point(0, 0);
            Win32.User32.GetCursorPos(ref point);        // Get cursor position.
            point = _parent.PointToClient(point);

            bool isErrorOccurred = false;
            switch (HitTest(point))
            {
                case (int)HIT_POINT.hitPoint:
                    Cursor.Current = Cursors.SizeAll;
                    m_isMovingPolygon = false;
                    break;
                case (int)HIT_POINT.hitLine:
                    Cursor.Current = Cursors.SizeAll;
                    m_isMovingPolygon = true;
                    break;
                case (int)HIT_POINT.hitInside:
                    Cursor.Current = Cursors.SizeAll;
                    m_isMovingPolygon = true;
                    break;
                default:
                    isErrorOccurred = true;
                    break;
            }

            if (isErrorOccurred)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Inflate around around the the center of the rectangle which the parameter designates by handle size.
        /// </summary>
        /// <param name="point">[in] Calulates a new rectangle, using the point as the center of each side.</param>
        /// <returns>The new inflated rectangle.</returns>
        private Rectangle GetHandleRect(Point pPoint)
        {
            Rectangle r;
            int x1 = pPoint.X - m_handleSize.Width / 2, x2 = x1 + m_handleSize.Width;
            int y1 = pPoint.Y - m_handleSize.Height / 2, y2 = y1 + m_handleSize.Height;
            r = new Rectangle(x1, y1, x2 - x1, y2 - y1);
            return r;
        }

        /// <summary>
        /// Check if point is valid coordinates or not.
        /// </summary>
        /// <param name="point">[in] Point to be checked.</param>
        /// <returns>true if point is valid coordinates, false otherwise.</returns>
        private bool IsValidPoint(Point point)
        {
            if (point.X < m_pStartDib.X || point.X > m_pStartDib.X + m_screenSize.Width)
            {
                return false;
            }
            if (point.Y < m_pStartDib.Y || point.Y > m_pStartDib.Y + m_screenSize.Height)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Clip overlapped lines or overlapped dots.
        /// </summary>
        /// <returns>The number of points clipped.</returns>
        private int ClipPoints()
        {
            if (m_pointNum < 3)
            {
                ClearPos();
                return 0;
            }

            int nums = 0;
            Point[] sPoint = new Point[40];
            sPoint[0] = m_polyPoint[0];
            for (int i = 1; i < m_pointNum; i++)
            {
                // Check the valid points
                if (IsValidPoint(m_polyPoint[i]))
                {
                    Point p = sPoint[nums];
                    // Check the condition of overlapping.
                    if (DistanceTwoPoints(p, m_polyPoint[i]) >= 10)
                    {
                        nums++;
                        ref Point q = ref sPoint[nums];
                        q = m_polyPoint[i];
                    }
                }
            }
            // Turns the last kept index into a count that includes the first point.
            nums++;
            ClearPos();
            for (int i = 0; i < nums; i++)
            {
                ref Point p = ref m_polyPoint[i];
                p = sPoint[i];
            }
            return nums;
        }

        /// <summary>
        /// Calculate the distance between the two points.
        /// </summary>
        /// <param name="tPoint1">[in] point to calculate.</param>
        /// <param name="tPoint2">[in] point to calculate.</param>
        /// <returns>Distance between the two points.</returns>
        public int DistanceTwoPoints(Point tPoint1, Point tPoint2)
        {
            int x = Math.Abs(tPoint1.X - tPoint2.X);
            int y = Math.Abs(tPoint1.Y - tPoint2.Y);
            int dist = Math.Abs(x * x + y * y);
            return dist;
        }

        /// <summary>
        /// Set the size of the viewing rectangle.
        /// </summary>
        /// <param name="width">[in] The width of the viewing rectangle in pixels.</param>
        /// <param name="height">[in] The height of the viewing rectangle in pixels.</param>
        public void SetScreenSize(int width, int height)
        {
            m_screenSize.Width = width;
            m_screenSize.Height = height;
        }

        /// <summary>
        /// Track the handles of the polyline.
        /// </summary>
        /// <param name="_parent">The parent control which has the 'this' pointer.</param>
        /// <param name="point">The left-bottom point clicked by mouse.</param>
        /// <param name="HitTest">Flag about hitting.</param>
        /// <param name="wMargin">>The width margin for checking.</param>
        /// <param name="hMargin">The height margin for checking.</param>
        /// <param name="isRGBMode">Flag to decide to use multi-timer for drawing.</param>
        /// <returns>true if tracking event is handled successfully, false otherwise.</returns>
        private bool TrackHandle(Control _parent, Point point, int HitTest, int wMargin, int hMargin, bool isRGBMode)
        {
            if (HitTest != (int)HIT_POINT.hitPoint &&         // Check clicked position.
                    HitTest != (int)HIT_POINT.hitLine &&
                    HitTest != (int)HIT_POINT.hitInside)
            {
                return false;
            }

            Rectangle r;
            if (m_validRect.IsEmpty)
            {
                r = _parent.ClientRectangle;
            }
            else
            {
                r = m_validRect;
            }
            // An empty valid rectangle falls back to the parent's client area. If both are empty,
            // tracking does not start.
            if (r.IsEmpty) return false;

            r = _parent.RectangleToScreen(r);

            // wait for either WM_LBUTTONUP or WM_MOUSEMOVE messages.
            // If WM_LBUTTONUP received, stop
            // IF WM_MOUSEMOVE received, modify the item on the fly (most frequent operation).

            bool bStop;
            Point[] ptemp;
            IntPtr nlost;

            int i;
            int nNewx, nNewy;
            int nPrev;
            int im;   // about Curve
            int modif = 1;  // 1: add dot, -1: clip dot
            int xdif, ydif;    // about hitPointest for close test

            int difx, dify; // about hitTest
            int modif0 = 1;

            IntPtr _parent_Handle = _parent.Handle;
            User32.SetCapture(_parent_Handle.ToInt32());

            bStop = false;
            m_moveTrack = false;

            // The shape as it was at the press. While moving, offsets are applied to this snapshot
            // and not to the current points, so they do not accumulate.
            ptemp = new Point[40];

            for (i = 0; i < m_pointNum; i++)
            {
                ref Point p = ref ptemp[i];
                p = m_polyPoint[i];
            }

            while (!bStop)
            {
                MSG curMsg = new MSG();
                try
                {
                    User32.GetMessage(ref curMsg, 0, 0, 0);
                    nlost = User32.GetCapture();
                    // Another window took the capture, so tracking stops and keeps the current
                    // points.
                    if (nlost.ToInt32() != _parent.Handle.ToInt32())
                    {
                        break;
                    }
                }
                catch (System.Exception e)
                {
                    MessageBox.Show("Can't get Capture");
                    return false;
                }

                // Each coordinate word is cast to short so that positions left of or above the
                // client area stay negative.
                Point curPoint = new Point((short)MineNiaDefine.LoWord(((IntPtr)curMsg.lParam).ToInt32()), (short)MineNiaDefine.HiWord(((IntPtr)curMsg.lParam).ToInt32()));

                switch (curMsg.message)
                {
                    case (int)Win32.Messages.WM_RBUTTONDOWN:       // 0x0204: Do changes.
                        // Right click ends tracking. An unclosed shape is discarded and a closed
                        // one is kept.
                        if (m_polyPoint[m_pointNum - 1] != m_polyPoint[0])
                        {
                            ClearPos();
                        }
                        bStop = true;
                        break;

                    case (int)Win32.Messages.WM_LBUTTONUP:         // 0x0202
                        // Releasing the button ends tracking only once the shape is closed. During
                        // drawing, each release is ignored so that more points can be clicked.
                        if (m_polyPoint[m_pointNum - 1] == m_polyPoint[0] && m_pointNum >= 4)
                        {
                            // Already closed.
                            bStop = true;
                            User32.DispatchMessage(ref curMsg);
                            break;
                        }
                        break;


                    case (int)Win32.Messages.WM_LBUTTONDBLCLK:     // 0x0203
                        // Double click finishes the shape. The closing edge from the last point to
                        // the first is tested against the non-adjacent edges from 1 up to n-3. If
                        // it crosses one, the shape is discarded.
                        m_pointNum = ClipPoints();
                        if (m_pointNum > 2)
                        {
                            xdif = Math.Abs(m_polyPoint[m_pointNum - 1].X - m_polyPoint[0].X);
                            ydif = Math.Abs(m_polyPoint[m_pointNum - 1].Y - m_polyPoint[0].Y);
                            modif = -1;

                            // If initial area found is smaller than 5 or not closed in initial duration.
                            if (m_pointNum > 3)
                            {
                                for (im = 1; im < m_pointNum - 2; im++)
                                {
                                    if (m_polyMath.IsIntersect(m_polyPoint[im], m_polyPoint[im + 1],
                                            m_polyPoint[m_pointNum - 1], m_polyPoint[0]))
                                    {
                                        modif = 1;
                                        break;
                                    }
                                }
                            }

                            if (modif > 0)   //Last line is collision
                            {
                                ClearPos();
                            }
                            else if (xdif > 10 || ydif > 10)
                            {
                                SetPos(m_polyPoint[0]);
                            }
                            else    // Joint start and end point.
                            {
                                // The end is close to the start, so it is snapped onto the start
                                // instead of adding another point.
                                ref Point p = ref m_polyPoint[m_pointNum - 1];
                                p = m_polyPoint[0];
                            }
                        }
                        else
                        {
                            ClearPos();
                        }

                        bStop = true;
                        User32.DispatchMessage(ref curMsg);
                        break;

                    case (int)Win32.Messages.WM_LBUTTONDOWN:	// 0x0201
                        if (!m_isMovingPolygon)
                        {
                            // Point editing clamps the point through the margins and screen size.
                            // Moving the whole shape uses raw offsets.
                            curPoint = MineNiaDefine.StandardlizePoint(wMargin, hMargin, curPoint, m_screenSize);
                        }

                        if (HitTest == (int)HIT_POINT.hitPoint)
                        {
                            if ((m_polyPoint[m_pointNum - 1] == m_polyPoint[0] && m_pointNum >= 4) || m_pointNum >= 40)
                            {
                                // Already make closed path, or no slot is left for the rubber-band point.
                                bStop = true;
                                break;
                            }

                            // The rubber-band point in slot m_pointNum is compared with the start
                            // point to decide between adding a point and closing the shape.
                            nNewx = Math.Abs(m_polyPoint[m_pointNum].X - m_polyPoint[0].X);
                            nNewy = Math.Abs(m_polyPoint[m_pointNum].Y - m_polyPoint[0].Y);

                            // The limit of 38 leaves slots for the rubber-band point and the
                            // repeated start point within the 40-slot array.
                            if ((nNewx > 5 || nNewy > 5) && m_pointNum < 38)      // Check if # of points over the maximum number.
                            {
                                // Check if updated line is collision or not.
                                modif = -1;
                                if (m_pointNum > 2)
                                {
                                    for (i = 0; i < m_pointNum - 2; i++)
                                    {
                                        // The new edge from the last stored point to the
                                        // rubber-band point must not cross any earlier
                                        // non-adjacent edge.
                                        if (m_polyMath.IsIntersect(m_polyPoint[i], m_polyPoint[i + 1],
                                                m_polyPoint[m_pointNum - 1], m_polyPoint[m_pointNum]))
                                        {
                                            modif = 1;      // line is collision
                                            break;
                                        }
                                    }
                                }
                                // Cleared slots hold -1. Requiring X > 0 stops an unset
                                // rubber-band slot from being committed.
                                if (modif < 0 && m_polyPoint[m_pointNum].X > 0)
                                {
                                    // Insert point
                                    m_pointNum++;
                                }
                            }
                            else
                            {
                                nPrev = m_pointNum;
                                m_pointNum = ClipPoints();
                                if (m_pointNum < 3)
                                {
                                    ClearPos();
                                    bStop = true;
                                    // Too few points remain. The message is rewritten and
                                    // dispatched as a right click so the parent sees a cancel.
                                    curMsg.message = (int)Win32.Messages.WM_RBUTTONDOWN;
                                    User32.DispatchMessage(ref curMsg);
                                }

                                else if (nPrev >= 38)    // Check over the maximum number.
                                {
                                    modif = -1;
                                    // Check if it is impossible to connect.
                                    if (m_pointNum > 2)
                                    {
                                        for (i = 1; i < m_pointNum - 2; i++)
                                        {
                                            if (m_polyMath.IsIntersect(m_polyPoint[i], m_polyPoint[i + 1],
                                                    m_polyPoint[m_pointNum - 1], m_polyPoint[0]))
                                            {
                                                modif = 1;
                                                break;
                                            }
                                        }
                                    }
                                    if (modif < 0)
                                    {
                                        ref Point p = ref m_polyPoint[m_pointNum];
                                        p = m_polyPoint[0];
                                        m_pointNum++;
                                        bStop = true;
                                        // The message is dispatched as a double click so the
                                        // parent handles the finished shape.
                                        curMsg.message = (int)Win32.Messages.WM_LBUTTONDBLCLK;
                                        User32.DispatchMessage(ref curMsg);
                                    }
                                    else    // impossible
                                    {
                                        ClearPos();
                                        bStop = true;
                                        curMsg.message = (int)Win32.Messages.WM_RBUTTONDOWN;
                                        User32.DispatchMessage(ref curMsg);
                                    }
                                }
                                else if (nNewx <= 5 && nNewy <= 5)
                                {
                                    // Check if updated line is collision or not.
                                    modif0 = -1;
                                    for (i = 1; i < m_pointNum - 2; i++)
                                    {
                                        if (m_polyMath.IsIntersect(m_polyPoint[i], m_polyPoint[i + 1],
                                                m_polyPoint[m_pointNum - 1], m_polyPoint[0]))
                                        {
                                            modif0 = 1;
                                            break;
                                        }
                                    }

                                    if (modif0 < 0)
                                    {
                                        ref Point p = ref m_polyPoint[m_pointNum];
                                        p = m_polyPoint[0];
                                        m_pointNum++;
                                        bStop = true;
                                        curMsg.message = (int)Win32.Messages.WM_LBUTTONDBLCLK;
                                        User32.DispatchMessage(ref curMsg);
                                    }
                                }
                            }

                            if (!isGraphicCreated)
                            {
                                if (isRGBMode)
                                {
                                    // The Graphics object for timer drawing is created once per
                                    // tracking session and dropped when the loop ends.
                                    localGraphic = _parent.CreateGraphics();
                                    isGraphicCreated = true;
                                }
                            }
                        }
                        break;

                    case (int)Win32.Messages.WM_MOUSEMOVE:	// 0x0200
                        if (!m_isMovingPolygon)
                        {
                            curPoint = MineNiaDefine.StandardlizePoint(wMargin, hMargin, curPoint, m_screenSize);
                        }

                        if (HitTest == (int)HIT_POINT.hitPoint)
                        {
                            if ((m_polyPoint[m_pointNum - 1] == m_polyPoint[0] && m_pointNum >= 4) || m_pointNum >= 40)
                            {
                                // Already make closed path, or no slot is left for the rubber-band point.
                                break;
                            }

                            m_moveTrack = true;
                            if (IsValidPoint(curPoint))
                            {
                                // Only the rubber-band slot moves. Committed points stay fixed.
                                ref Point p = ref m_polyPoint[m_pointNum];
                                p = curPoint;
                            }
                        }
                        else if (HitTest == (int)HIT_POINT.hitLine || HitTest == (int)HIT_POINT.hitInside)
                        {
                            m_moveTrack = true;

                            // Graph line tracking.
                            difx = curPoint.X - point.X;     // Calculate differences.
                            dify = curPoint.Y - point.Y;

                            // Whole-shape move: every point is its snapshot position plus the
                            // offset from the press point. For a press at (100,100) and cursor at
                            // (110,95), each point moves by (+10, -5).
                            for (i = 0; i < m_pointNum; i++)
                            {
                                m_polyPoint[i].X = ptemp[i].X + difx;  // Coordinates changed by differences in x-axis.
                                m_polyPoint[i].Y = ptemp[i].Y + dify;   // Differences in y-axis
                            }
                        }
                        // In RGB mode the timer repaints, so no refresh is forced here.
                        if (!isRGBMode)
                        {
                            _parent.Refresh();
                        }
                        break;


                    case (int)Win32.Messages.WM_KEYDOWN:           // 0x0100
                        #region key stroke message handling
                        {
                            if (MineNiaDefine.LoWord(curMsg.wParam.ToInt32()) == (int)Keys.Escape)
                            {
                                // Escape behaves like right click: an unclosed shape is discarded.
                                if (m_polyPoint[m_pointNum - 1] != m_polyPoint[0])
                                {
                                    ClearPos();
                                }
                                bStop = true;
                            }
                        }
                        #endregion key stroke message handling
                        break;

                    case (int)Win32.Messages.WM_SYSKEYDOWN:        // 0x0104
                        #region sys key stroke message handling
                        {
                            // Alt ends tracking and keeps the points as they are.
                            if (MineNiaDefine.LoWord(curMsg.wParam.ToInt32()) == (int)Keys.Menu)
                            {
                                bStop = true;
                            }
                        }
                        #endregion sys  key stroke message handling
                        break;

                    default:
                        // Other messages are passed on so the window keeps painting and processing
                        // while the loop runs.
                        User32.DispatchMessage(ref curMsg);
                        break;
                }
            }
            m_moveTrack = false;
            if (isRGBMode)
            {
                isGraphicCreated = false;
                localGraphic = null;
            }
            User32.ReleaseCapture();
            return true;
        }

        /// <summary>
        /// Draws a tracker using a given DC.
        /// </summary>
        /// <param name="_g">[in] Windows device context.</param>
        /// <param name="_parent">The parent control of 'this' instance.</param>
        public void Draw(Graphics _g, Control _parent)
        {
            if (m_pointNum == 0 || m_pointNum > 40)       // Checkout polyline points.
            {
                return;
            }

            Pen tmpPen = new Pen(m_lineColor);
            tmpPen.DashStyle = DashStyle.Solid;
            tmpPen.Width = m_lineWidth;

            Point[] polyPoint;
            int pointCount = m_pointNum;
            bool isOutOfBound = false;
            // The rubber-band slot is read only while points are being placed and the array has
            // room for it.
            if (m_moveTrack && m_pointNum < 40 && !m_isMovingPolygon)
            {
                Point p = m_polyPoint[m_pointNum];
                if (IsValidPoint(p))
                {
                    pointCount++;
                    polyPoint = new Point[pointCount];
                    for (int i = 0; i < m_pointNum; i++)
                    {
                        ref Point q = ref polyPoint[i];
                        q = m_polyPoint[i];
                    }
                    polyPoint[pointCount - 1] = p;
                    isOutOfBound = true;
                }
                else
                {
                    polyPoint = new Point[m_pointNum];
                    for (int i = 0; i < m_pointNum; i++)
                    {
                        ref Point q = ref polyPoint[i];
                        q = m_polyPoint[i];
                    }
                }
            }
            else
            {
                polyPoint = new Point[m_pointNum];
                for (int i = 0; i < m_pointNum; i++)
                {
                    ref Point p = ref polyPoint[i];
                    p = m_polyPoint[i];
                }
            }

            try
            {
                // At least two vertices are needed for DrawLines.
                if (m_pointNum > 1 || isOutOfBound && pointCount > 1)
                {
                    _g.DrawLines(tmpPen, polyPoint);
                }
            }
            catch (System.Exception e)
            {
                MessageBox.Show(e.Message.ToString());
            }
        }

        /// <summary>
        /// Return the flag if m_pointNum is 0, in other words polyline has any point or not.
        /// </summary>
        /// <returns>true if m_pointNum is 0, false otherwise.</returns>
        public bool isEmpty()
        {
            if (m_pointNum == 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Clear the all data of the polyline.
        /// </summary>
        public void ClearPos()
        {
            // Unused slots are set to -1, which TrackHandle reads as an unset rubber-band point.
            // Width, color, handle size and valid rectangle also revert to their defaults.
            m_pointNum = 0;

            for (int i = 0; i < 40; i++)
            {
                m_polyPoint[i].X = -1;
                m_polyPoint[i].Y = -1;
            }

            SetDefaults();
        }

        /// <summary>
        /// Make a polyline tracker copy of itself.
        /// </summary>
        /// <returns>PolygonTracker object that is same with origianl.</returns>
        public PolygonTracker Clone()
        {
            PolygonTracker copyObj = new PolygonTracker();

            copyObj.m_pointNum = this.m_pointNum;
            copyObj.m_ptempNum = this.m_ptempNum;
            copyObj.m_lineWidth = this.m_lineWidth;
            copyObj.m_vicinitySize = this.m_vicinitySize;
            copyObj.m_moveTrack = this.m_moveTrack;
            copyObj.m_isMovingPolygon = this.m_isMovingPolygon;
            copyObj.m_handleSize = this.m_handleSize;
            copyObj.m_screenSize = this.m_screenSize;
            copyObj.m_lineColor = this.m_lineColor;
            copyObj.m_handleColor = this.m_handleColor;
            copyObj.m_validRect = this.m_validRect;
            copyObj.m_pStartDib = this.m_pStartDib;

            // All 40 slots are copied, including the rubber-band slot beyond the count.
            for (int i = 0; i < 40; i++)
            {
                ref Point p = ref copyObj.m_polyPoint[i];
                p = this.m_polyPoint[i];
            }

            this.m_polyMath = new PolyMath();

            return copyObj;
        }

        /// <summary>
        /// Get/Set the width of the polyline.
        /// </summary>
        public int LineWidth
        {
            get { return m_lineWidth; }
            set { m_lineWidth = value; }
        }

        /// <summary>
        /// Get/Set the color of the polyline.
        /// </summary>
        public Color LineColor
        {
            get { return m_lineColor; }
            set { m_lineColor = value; }
        }

        /// <summary>
        /// Get/Set the sizeof the ellipse which will be made on the handle.
        /// </summary>
        public Size HandleSize
        {
            get { return m_handleSize; }
            set { m_handleSize = value; }
        }

        /// <summary>
        /// Get/Set the color of the handle.
        /// </summary>
        public Color HandleColor
        {
            get { return m_handleColor; }
            set { m_handleColor = value; }
        }

        /// <summary>
        /// Get/Set the size around a point which will be checked if any point is exist or not.
        /// </summary>
        public int VicinitySize
        {
            get { return m_vicinitySize; }
            set { m_vicinitySize = value; }
        }

        /// <summary>
        /// Get/Set the rectangle around polyline which is the valid boundary.
        /// </summary>
        public Rectangle ValidRect
        {
            get { return m_validRect; }
            set
            {
                Rectangle r = value;
                // The rectangle is normalized before storing it, so TrackHandle can use it as the
                // capture bound.
                MineNiaDefine.NormalizeRectangle(ref r);
                m_validRect = r;
            }
        }

        public Size ScreenSize
        {
            get { return m_screenSize; }
            set { m_screenSize = value; }
        }

        /// <summary>
        /// Fires only during RGB-mode tracking. Draw does not use the parent control, so null is
        /// passed for it.
        /// </summary>
        private void timerDrawingTimer_Tick(object sender, EventArgs e)
        {
            if (isGraphicCreated)
            {
                this.Draw(localGraphic, null);
            }
        }
    }
}
