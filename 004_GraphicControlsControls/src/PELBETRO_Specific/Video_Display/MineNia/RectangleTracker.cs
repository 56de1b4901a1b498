/*
 * Lets the user draw, resize and move one rectangle on a control with the mouse, marking a region
 * of interest. The shape lives in m_rectShape, and eight handle squares are recomputed from it
 * whenever it changes. HitTest maps a point to a handle, the interior or nothing. SetCursor acts
 * only for the HTCLIENT hit-test value and sets Cursor.Current by that zone. Track then runs its
 * own message loop under mouse capture, reshaping the rectangle on each mouse move until button
 * release, right click or Escape. Because Track reads Cursor.Current to choose between moving,
 * resizing and drawing anew, SetCursor must run before it.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace GraphicControls.Controls.PELBETRO_Specific.Video_Display.MineNia
{
    //rectangle tracker which is used for ROI setting for .NET
    public class RectangleTracker
    {
        /// <summary>
        /// hitTop to hitInside run from 1 to 9; HitTest returns them as int, with hitNothing as 0.
        /// </summary>
        enum HIT_POINT
        {
            hitNothing = 0,
            hitTop = 1,
            hitRight,
            hitBottom,
            hitLeft,
            hitTopLeft,
            hitTopRight,
            hitBottomLeft,
            hitBottomRight,
            hitInside
        };

        const int DEFAULT_RECTANGLE_LINE_WIDTH = 1;
        const int RECT_LINE_WIDTH = 2;
        const int HANDLE_SIZE_X = 8;
        const int HANDLE_SIZE_Y = 8;
        const int SIZE_MIN_X = 10;
        const int SIZE_MIN_Y = 10;


        private bool m_isMovingRect;
        private int m_lineWidth;

        private Rectangle m_rectShape;
        /// <summary>
        /// Handle order: 0 top-left, 1 top-right, 2 bottom-left, 3 bottom-right, 4 top-middle, 5
        /// bottom-middle, 6 left-middle, 7 right-middle.
        /// </summary>
        private Rectangle[] m_handleRect = new Rectangle[8];
        private Size m_handleSize;
        private Size m_screenSize;
        private Size m_sizeMin;
        private Color m_lineColor;
        /// <summary>
        /// Set to (0,0) by both constructors; together with m_screenSize it bounds where tracking
        /// may start.
        /// </summary>
        private Point m_pStartDib;

        public RectangleTracker()
        {
            m_isMovingRect = false;
            m_lineColor = Color.Red;
            m_lineWidth = DEFAULT_RECTANGLE_LINE_WIDTH;

            // Default bounds used by IsValidPos until ScreenSize is set.
            m_screenSize = new Size(432, 288);
            m_pStartDib = new Point(0, 0);
            m_handleSize = new Size(HANDLE_SIZE_X, HANDLE_SIZE_Y);
            m_sizeMin = new System.Drawing.Size(SIZE_MIN_X, SIZE_MIN_Y);
            m_rectShape = new Rectangle(0, 0, 0, 0);
            for (int i = 0; i < 8; i++)
                m_handleRect[i] = new Rectangle(0, 0, 0, 0); 

        }
        /// <summary>
        /// Copies only the rectangle and minimum size; colour, line width, screen size and cursor
        /// state return to defaults, unlike Clone, which copies every field.
        /// </summary>
        public RectangleTracker(RectangleTracker r)
        {
            m_rectShape = r.Rect;
            m_sizeMin = r.SizeMin;
            m_isMovingRect = false;
            m_lineColor = Color.Red;
            m_lineWidth = DEFAULT_RECTANGLE_LINE_WIDTH;

            m_screenSize = new Size(432, 288);
            m_pStartDib = new Point(0, 0);
            m_handleSize = new Size(HANDLE_SIZE_X, HANDLE_SIZE_Y);
            for (int i = 0; i < 8; i++)
                m_handleRect[i] = new Rectangle(0, 0, 0, 0);

            SetHandleRectangles();
        }

        /// <summary>
        /// Setting the rectangle rebuilds the handles, so HitTest sees the new edges at once.
        /// </summary>
        public Rectangle Rect
        {
            get { return m_rectShape; }
            set
            {
                m_rectShape = value;
                SetHandleRectangles();
            }
        }
        public Size SizeMin
        {
            get { return m_sizeMin; }
            set { m_sizeMin = value; }
        }
        public Color LineColor
        {
            get { return m_lineColor; }
            set { m_lineColor = value; }
        }
        public int LineWidth
        {
            get { return m_lineWidth; }
            set { m_lineWidth = value; }
        }
        public Size ScreenSize
        {
            get { return m_screenSize; }
            set { m_screenSize = value; }
        }

        /// <summary>
        /// Handles lie inside the rectangle, flush with its corners and centred on its edges. For
        /// rect (10,10,100,50) with 8×8 handles, top-left sits at (10,10), bottom-right at
        /// (102,52), top-middle at (10+46=56,10) and left-middle at (10,10+21=31).
        /// </summary>
        private void SetHandleRectangles()
        {
            int w = m_rectShape.Width;
            int h = m_rectShape.Height;
            int hw = m_handleSize.Width;
            int hh = m_handleSize.Height;
            m_handleRect[0] = new Rectangle(new Point(m_rectShape.X, m_rectShape.Y), m_handleSize);
            m_handleRect[1] = new Rectangle(new Point(m_rectShape.X + w - hw, m_rectShape.Y), m_handleSize);
            m_handleRect[2] = new Rectangle(new Point(m_rectShape.X, m_rectShape.Y + h - hh), m_handleSize);
            m_handleRect[3] = new Rectangle(new Point(m_rectShape.X + w - hw, m_rectShape.Y + h - hh), m_handleSize);
            m_handleRect[4] = new Rectangle(new Point(m_rectShape.X + (w - hw) / 2, m_rectShape.Y), m_handleSize);
            m_handleRect[5] = new Rectangle(new Point(m_rectShape.X + (w - hw) / 2, m_rectShape.Y + h - hh), m_handleSize);
            m_handleRect[6] = new Rectangle(new Point(m_rectShape.X, m_rectShape.Y + (h - hh) / 2), m_handleSize);
            m_handleRect[7] = new Rectangle(new Point(m_rectShape.X + w - hw, m_rectShape.Y + (h - hh) / 2), m_handleSize);
        }
        /// <summary>
        /// Points outside the rectangle are rejected first, since every handle sits inside it.
        /// Corners are tested before edge middles, so on a rectangle small enough for handles to
        /// overlap a corner wins. Contains excludes the right and bottom edges, so for rect
        /// (10,10,100,50) x=110 is outside.
        /// </summary>
        public int HitTest(Point point)
        {
            if (!m_rectShape.Contains(point))
                return (int)HIT_POINT.hitNothing;
            if (m_handleRect[0].Contains(point))
                return (int)HIT_POINT.hitTopLeft;
            if (m_handleRect[3].Contains(point))
                return (int)HIT_POINT.hitBottomRight;
            if (m_handleRect[1].Contains(point))
                return (int)HIT_POINT.hitTopRight;
            if (m_handleRect[2].Contains(point))
                return (int)HIT_POINT.hitBottomLeft;
            if (m_handleRect[4].Contains(point))
                return (int)HIT_POINT.hitTop;
            if (m_handleRect[5].Contains(point))
                return (int)HIT_POINT.hitBottom;
            if (m_handleRect[6].Contains(point))
                return (int)HIT_POINT.hitLeft;
            if (m_handleRect[7].Contains(point))
                return (int)HIT_POINT.hitRight;
            if (m_rectShape.Contains(point))
                return (int)HIT_POINT.hitInside;
            return (int)HIT_POINT.hitNothing;
        }

        /// <summary>
        /// Both bounds are inclusive: with the defaults, x from 0 to 432 and y from 0 to 288 are
        /// accepted.
        /// </summary>
        private bool IsValidPos(Point point)
        {
            if (point.X < m_pStartDib.X || point.X > m_pStartDib.X + m_screenSize.Width)
                return false;
            if (point.Y < m_pStartDib.Y || point.Y > m_pStartDib.Y + m_screenSize.Height)
                return false;

            return true;
        }

        /// <summary>
        /// Returns false at once when the point misses the rectangle, lies outside the screen
        /// bounds, or the parent has no client area. Otherwise it blocks inside TrackHandle's
        /// message loop until tracking ends.
        /// </summary>
        public bool Track(Control _parent, Point point, int wMargin, int hMargin, bool isRGBMode)
        {
            return TrackHandle(_parent, point, HitTest(point), wMargin, hMargin, isRGBMode);
        }
        private bool TrackHandle(Control _parent, Point point, int HitTest, int wMargin, int hMargin, bool isRBGMode)
        {
            if (HitTest == (int)HIT_POINT.hitNothing)
                return false;

            if (!IsValidPos(point))
                return false;

            Rectangle rectCtrl = _parent.ClientRectangle;
            if (rectCtrl.IsEmpty)
                return false;

            rectCtrl = _parent.RectangleToScreen(rectCtrl);


            bool bMoved = false;
            Rectangle rectSave = new Rectangle(0, 0, 0, 0);
            bool bTrackStop = false;

            IntPtr hWnd = _parent.Handle;
            // Capture sends mouse messages to the parent even when the pointer leaves it; if
            // another window takes capture, the loop ends.
            GraphicControls.Win32.User32.SetCapture(hWnd.ToInt32());

            while (!bTrackStop)
            {
                Win32.MSG msg = new GraphicControls.Win32.MSG();
                try
                {
                    // GetMessage blocks until a message arrives, so this loop stands in for the
                    // normal message pump while tracking.
                    GraphicControls.Win32.User32.GetMessage(ref msg, 0, 0, 0);
                    // make sure capture window is not changed
                    IntPtr hCapWnd = GraphicControls.Win32.User32.GetCapture();
                    if (hCapWnd.ToInt32() != _parent.Handle.ToInt32())
                        break;
                }
                catch (Exception)
                {
                    System.Windows.Forms.MessageBox.Show("Can't get Capture");
                    return false;
                }

                // A mouse message's lParam holds client x in the low word and y in the high word;
                // the short casts keep positions left of or above the client area negative.
                Point ptMouse = new Point((short)MineNiaDefine.LoWord(((IntPtr)msg.lParam).ToInt32()), (short)MineNiaDefine.HiWord(((IntPtr)msg.lParam).ToInt32()));
                switch (msg.message)
                {
                    case ((int)GraphicControls.Win32.Messages.WM_LBUTTONUP):

                        bTrackStop = true;
                        break;

                    case ((int)GraphicControls.Win32.Messages.WM_MOUSEMOVE):

                        Point ptBottowRight, ptTopLeft;
                        int hitCode = HitTest;
                        // SizeAll means a move, which uses the raw mouse point; other modes first
                        // pass the point through StandardlizePoint with the margins and screen
                        // size.
                        if (Cursor.Current != Cursors.SizeAll)
                        {
                            ptMouse = MineNiaDefine.StandardlizePoint(wMargin, hMargin, ptMouse, m_screenSize);
                        }


                        // Start from the current corners and change only those the pressed zone
                        // controls; an edge handle moves a single coordinate.
                        ptBottowRight = new Point(m_rectShape.Right, m_rectShape.Bottom);
                        ptTopLeft = new Point(m_rectShape.Left, m_rectShape.Top);

                        switch (hitCode)
                        {
                            case ((int)HIT_POINT.hitTop):

                                ptTopLeft.Y = ptMouse.Y;
                                break;

                            case ((int)HIT_POINT.hitBottom):
                                ptBottowRight.Y = ptMouse.Y;
                                break;

                            case ((int)HIT_POINT.hitLeft):
                                ptTopLeft.X = ptMouse.X;
                                break;

                            case ((int)HIT_POINT.hitRight):
                                ptBottowRight.X = ptMouse.X;
                                break;

                            case ((int)HIT_POINT.hitTopLeft):
                                // Without the diagonal resize cursor a new rectangle is drawn: the
                                // press point becomes one corner and the mouse the other. With it,
                                // only the top-left corner follows the mouse.
                                if (Cursor.Current != Cursors.SizeNWSE)
                                {
                                    ptTopLeft = point;
                                    ptBottowRight = ptMouse;
                                }
                                else
                                    ptTopLeft = ptMouse;
                                break;

                            case ((int)HIT_POINT.hitTopRight):
                                ptTopLeft.Y = ptMouse.Y;
                                ptBottowRight.X = ptMouse.X;
                                break;

                            case ((int)HIT_POINT.hitBottomLeft):
                                ptTopLeft.X = ptMouse.X;
                                ptBottowRight.Y = ptMouse.Y;
                                break;

                            case ((int)HIT_POINT.hitBottomRight):
                                ptBottowRight = ptMouse;
                                break;

                            case ((int)HIT_POINT.hitInside):
                                // A move centres the rectangle on the mouse. For rect
                                // (10,10,100,50) the centre is (60,35), so a mouse at (70,40)
                                // shifts both corners by (10,5), giving (20,15,100,50). Without
                                // SizeAll nothing changes.
                                if (Cursor.Current == Cursors.SizeAll)
                                {
                                    int cx = ptTopLeft.X + m_rectShape.Width / 2;
                                    int cy = ptTopLeft.Y + m_rectShape.Height / 2;
                                    int ox = ptMouse.X - cx;
                                    int oy = ptMouse.Y - cy;

                                    ptTopLeft.X += ox;
                                    ptTopLeft.Y += oy;
                                    ptBottowRight.X += ox;
                                    ptBottowRight.Y += oy;
                                }
                                break;
                            default:
                                break;
                        }

                        rectSave = m_rectShape;
                        // Width or height turn negative when a corner is dragged past the opposite
                        // one; Draw passes the shape through normalization before painting.
                        m_rectShape = new Rectangle(ptTopLeft.X, ptTopLeft.Y, ptBottowRight.X - ptTopLeft.X, ptBottowRight.Y - ptTopLeft.Y);
                        SetHandleRectangles();

                        // In RGB mode the parent is not refreshed here, so the new shape appears
                        // only when something else repaints.
                        if (!isRBGMode)
                            _parent.Refresh();
                        break;

                    case ((int)GraphicControls.Win32.Messages.WM_KEYDOWN):
                        if (((IntPtr)msg.wParam).ToInt32() == (int)Win32.VirtualKeyStates.VK_ESCAPE)
                            bTrackStop = true;
                        break;


                    case ((int)GraphicControls.Win32.Messages.WM_RBUTTONDOWN):
                        bTrackStop = true;
                        break;

                    default:
                        // Messages not handled here are dispatched, so painting and other window
                        // work go on during the drag.
                        GraphicControls.Win32.User32.DispatchMessage(ref msg);
                        break;
                }
            }
            GraphicControls.Win32.User32.ReleaseCapture();
            if (bMoved)
                m_rectShape = rectSave;

            return !bMoved;
        }

        /// <summary>
        /// Acts only for HTCLIENT. Returns true when the cursor lies on a handle or inside the
        /// rectangle and the cursor shape was set, and false otherwise.
        /// </summary>
        public bool SetCursor(Control _parent, uint nHitTest)
        {

            if (nHitTest != (uint)GraphicControls.Win32.HitTestValues.HTCLIENT)
                return false;

            // turn off the cursor since this is a custom drawn object
            Point ptCursor = new Point(0, 0);
            // GetCursorPos gives screen coordinates; converting to the parent's client space
            // matches the coordinates HitTest uses.
            GraphicControls.Win32.User32.GetCursorPos(ref ptCursor);
            ptCursor = _parent.PointToClient(ptCursor);
            bool bSuccess = false;

            switch (HitTest(ptCursor))
            {
                case ((int)HIT_POINT.hitInside):
                    Cursor.Current = Cursors.SizeAll;
                    m_isMovingRect = true;
                    break;
                case ((int)HIT_POINT.hitTop):
                case ((int)HIT_POINT.hitBottom):
                    Cursor.Current = Cursors.SizeNS;
                    m_isMovingRect = false;

                    break;
                case ((int)HIT_POINT.hitLeft):
                case ((int)HIT_POINT.hitRight):
                    Cursor.Current = Cursors.SizeWE;
                    m_isMovingRect = false;
                    break;
                case ((int)HIT_POINT.hitTopLeft):
                case ((int)HIT_POINT.hitBottomRight):
                    Cursor.Current = Cursors.SizeNWSE;
                    m_isMovingRect = false;
                    break;
                case ((int)HIT_POINT.hitTopRight):
                case ((int)HIT_POINT.hitBottomLeft):
                    Cursor.Current = Cursors.SizeNESW;
                    m_isMovingRect = false;
                    break;
                default:
                    bSuccess = true;
                    break;
            }
            if (bSuccess)
                return false;

            return true;
        }

        /// <summary>
        /// An empty rectangle draws nothing. Otherwise the shape is passed by ref to
        /// MineNiaDefine.NormalizeRectangle and the handles are rebuilt before painting, so any
        /// change it makes is kept in the stored rectangle.
        /// </summary>
        public void Draw(Graphics _g)
        {
            Pen pen = new Pen(LineColor);
            pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            pen.Width = m_lineWidth;

            if (!m_rectShape.IsEmpty)
            {
                MineNiaDefine.NormalizeRectangle(ref m_rectShape);
                SetHandleRectangles();

                _g.DrawRectangle(pen, m_rectShape);
            }


        }

        /// <summary>
        /// Copies every field, including cursor state, colour and handles, unlike the copy
        /// constructor.
        /// </summary>
        public RectangleTracker Clone()
        {
            RectangleTracker r = new RectangleTracker();
            r.m_isMovingRect = this.m_isMovingRect;
            r.m_lineColor = this.m_lineColor;
            r.m_lineWidth = this.m_lineWidth;

            r.m_screenSize = this.m_screenSize;
            r.m_pStartDib = this.m_pStartDib;
            r.m_handleSize = this.m_handleSize;
            r.m_sizeMin = this.m_sizeMin;
            r.m_rectShape = this.m_rectShape;
            for (int i = 0; i < 8; i++)
                r.m_handleRect[i] = this.m_handleRect[i];

            return r;
        }

        /// <summary>
        /// Fills the first four entries with corners clockwise from top-left and returns 4; the
        /// array must hold at least four. Rect (10,10,100,50) gives (10,10), (110,10), (110,60),
        /// (10,60).
        /// </summary>
        public int GetPos(Point[] pPoint)
        {
            pPoint[0] = new Point(this.Rect.X, this.Rect.Y);
            pPoint[1] = new Point(this.Rect.X + this.Rect.Width, this.Rect.Y);
            pPoint[2] = new Point(this.Rect.X + this.Rect.Width, this.Rect.Y + this.Rect.Height);
            pPoint[3] = new Point(this.Rect.X, this.Rect.Y + this.Rect.Height);

            return 4;
        }

        /// <summary>
        /// The rectangle becomes empty, so Draw paints nothing and HitTest returns hitNothing. The
        /// handles keep their old positions until Rect is set again.
        /// </summary>
        public void ClearPos()
        {
            m_rectShape.X = 0;
            m_rectShape.Y = 0;
            m_rectShape.Width = 0;
            m_rectShape.Height = 0;

        }


    }

}
