/*
 * Models a directed line drawn over a video view: a Begin–End segment with an arrowhead at End,
 * plus cross segments at each end that reach out by a left and a right length, joined by parallel
 * side lines whose midpoints act as left and right handles. The geometry lives in m_curPos and the
 * two lengths, and the derived m_lowStart, m_lowEnd and centre points are recomputed through
 * ChangeLeftandRightCenter by every SetPos overload and every accepted drag. Draw and HitTest read
 * only that stored state. A caller normally calls SetCursor while hovering, which hit-tests and
 * records whether the middle was hit. On button down it calls Track or TrackRubberBand, which run
 * their own modal mouse loop under capture and edit the geometry in place. An optional valid
 * rectangle bounds both endpoints, and when it is empty, endpoint positions are not checked.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using GraphicControls.Win32;


namespace GraphicControls.Controls.PELBETRO_Specific.Video_Display.MineNia
{
    public class DirectThroughLine
    {
        /// <summary>
        /// Default pen widths: LINE_WIDTH is used for the cross segments at each end, and
        /// ARROW_WIDTH for the main line and its arrowhead. The count-line style drops both to 1.
        /// </summary>
        private const int LINE_WIDTH		= 2;
        private const int ARROW_WIDTH = 2;
        /// <summary>
        /// Initial distances, in client units, from the main line out to the left and right side
        /// lines.
        /// </summary>
        private const int DEFAULT_LEFT_LENGTH = 40;
        private const int DEFAULT_RIGHT_LENGTH = 40;
        /// <summary>
        /// Handles are drawn and hit-tested as 8x8 squares centred on Begin, End and the two
        /// centres.
        /// </summary>
        private const int DEFAULT_HANDLE_SIZE_X = 8;
        private const int DEFAULT_HANDLE_SIZE_Y	= 8;
        /// <summary>
        /// Minimum extent. A line whose horizontal and vertical spans are both below these is
        /// treated as empty by IsEmpty and Draw. A drag candidate is rejected while both of its
        /// spans stay below them.
        /// </summary>
        private const int DEFAULT_MIN_SIZE_X	= 4;
        private const int DEFAULT_MIN_SIZE_Y = 4;
	
	

        //	public functions:
            //Constructions:
        public DirectThroughLine( )
        {
            // The position starts at the origin, so the cross segments and centres stay at (0,0)
            // until a SetPos overload or ChangeLeftandRightCenter runs.
            m_lowStart = new DirectThroughLinePos();
            m_lowEnd = new DirectThroughLinePos();
            m_curPos = new DirectThroughLinePos();
            m_lowStart.Init( );	m_lowEnd.Init( );	m_curPos.Init( );
            m_sizeMin = new Size( 0, 0 );
            // Default screen size handed to MineNiaDefine.StandardlizePoint while dragging a
            // handle; ScreenSize overrides it.
            m_screenSize = new Size( 432, 288 );
            m_leftCenter = new Point( 0, 0 );
            m_rightCenter = new Point( 0, 0 );
            m_validRect = new System.Drawing.Rectangle( 0, 0, 0, 0 );
            m_sizeMin = new Size( DEFAULT_MIN_SIZE_X, DEFAULT_MIN_SIZE_Y );
            this.SetDefaults( );
        }

        /// <summary>
        /// Initialises the same way as the parameterless constructor. When isCountFeature is true,
        /// it then applies the same green, one-unit, no-dotted-line style as the IsDirectCountLine
        /// setter.
        /// </summary>
        public DirectThroughLine( bool isCountFeature )
        {
            m_lowStart = new DirectThroughLinePos();
            m_lowEnd = new DirectThroughLinePos();
            m_curPos = new DirectThroughLinePos();
            m_lowStart.Init( );	m_lowEnd.Init( );	m_curPos.Init( );	
            m_sizeMin = new Size( 0, 0 );
            m_leftCenter = new Point( 0, 0 );
            m_rightCenter = new Point( 0, 0 );
            m_validRect = new System.Drawing.Rectangle( 0, 0, 0, 0 );
            m_sizeMin = new Size( DEFAULT_MIN_SIZE_X, DEFAULT_MIN_SIZE_Y );
            m_screenSize = new Size( 432, 288 );
            this.SetDefaults( );
            if ( isCountFeature )
            {
                m_arrowColor = Color.FromArgb( 0, 255, 0 );
                m_arrowWidth = 1 ;
                m_lineWidth = 1;
                m_lineColor = Color.FromArgb( 0, 255, 0 );
                m_isDrawDotRear = false;
            }
        }

        /// <summary>
        /// Unlike the other constructors, this one leaves m_lowStart, m_lowEnd and both centres at
        /// their zero defaults. The side handles and cross segments only take shape once a SetPos
        /// overload or ChangeLeftandRightCenter runs.
        /// </summary>
        public DirectThroughLine( Point Begin, Point End ) 
        {
            SetDefaults();
            m_curPos.Init( Begin, End );
            m_sizeMin = new Size( DEFAULT_MIN_SIZE_X, DEFAULT_MIN_SIZE_Y );
            m_screenSize = new Size( 432, 288 );
        }

        //Properties:
        public int LineWidth
        {
            // Pen width for the two cross segments at Begin and End. The main line and arrowhead
            // use ArrowWidth instead.
            get{ return m_lineWidth; }
            set{ m_lineWidth = value; }
        }

        public Color LineColor
        {
            // Colour of the cross segments and of the dotted side lines, since Draw uses it for
            // both pens.
            get{ return m_lineColor; }
            set{ m_lineColor = value; }
        }

            //The handle's size.
        public Size HandleSize
        {
            // Full width and height of each square handle drawn and hit-tested around Begin, End
            // and the two centres.
            get{ return m_handleSize; }
            set{ m_handleSize = value; }
        }
            //The handle's color.
        public Color HandleColor
        {
            get{ return m_handleColor; }
            set{ m_handleColor = value; }
        }
            //The size of vicinity threshold.
        public int VicinitySize
        {
            // Tolerance used by HitTest in two ways: to widen the line's bounding box, and as the
            // largest perpendicular distance that still counts as a middle hit.
            get{ return m_vicinitySize; }
            set{ m_vicinitySize = value; }
        }
        /// <summary>
        /// 得到/设置 有效区域的范围
        /// </summary>
        public System.Drawing.Rectangle ValidRect
        {
            get{ return m_validRect; }
            set{
                // The value is stored only after MineNiaDefine.NormalizeRectangle. An empty
                // rectangle turns off the endpoint check in IsValidPos and makes TrackHandle fall
                // back to the parent's client area.
                System.Drawing.Rectangle temp = value;
                MineNiaDefine.NormalizeRectangle( ref temp ); 
                m_validRect = temp;
            }
        }
        public Size SizeMin
        {
            // Read by IsEmpty, by Draw and by the drag acceptance check.
            get{ return m_sizeMin; }
            set{ m_sizeMin = value; }
        }
        public Color ArrowColor
        {
            // Colour of the main Begin–End line and of its arrowhead.
            get{ return m_arrowColor; }
            set{ m_arrowColor = value; }
        }
        public Size ScreenSize
        {
            get{ return m_screenSize ; }
            set { m_screenSize = value; }
        }
        public bool DrawDotLine
        {
            // When true, Draw also joins the ends of the cross segments with two dotted side
            // lines.
            get{ return m_isDrawDotRear ; }
            set{ m_isDrawDotRear = value; }
        }

        public int ArrowWidth
        {
            get{ return m_arrowWidth ; }
            set{ m_arrowWidth = value ; }
        }
        public bool IsDirectCountLine
        {
           // Set-only. True applies the count-line style, while false changes nothing, so the
           // previous style stays.
           set{
                if ( value )
                {
                    m_arrowColor = Color.FromArgb( 0, 255, 0 );
                    m_arrowWidth = 1 ;
                    m_lineWidth = 1;
                    m_lineColor = Color.FromArgb( 0, 255, 0 );
                    m_isDrawDotRear = false;
                    
                }
           }
        }
      

        public int TrackerID
        {
            get { return m_nTrackerID;}
            set{ m_nTrackerID = value; }
        }

        public bool IsValidPos( )
        {
            // Checks the current endpoints against ValidRect.
            return IsValidPos( m_curPos );
        }

        private void SetDefaults( )
        {
            // Restores widths, colours, lengths, handle size and vicinity, and clears ValidRect.
            // The position, SizeMin, ScreenSize and the tracker fields are left untouched.
            m_lineWidth = LINE_WIDTH;
            m_arrowWidth = ARROW_WIDTH;
            m_vicinitySize = 10;
            m_lineLengthLeft = DEFAULT_LEFT_LENGTH;
            m_lineLengthRight = DEFAULT_RIGHT_LENGTH;
            m_isDrawDotRear = true;
            m_handleSize = new Size( DEFAULT_HANDLE_SIZE_X, DEFAULT_HANDLE_SIZE_Y );
            m_lineColor = Color.FromArgb( 0, 255, 0 );
            m_handleColor = Color.Yellow;
            m_arrowColor = Color.Red;
            m_validRect = new System.Drawing.Rectangle( 0, 0, 0, 0 );
        }
    
        /// <summary>
        /// Runs a modal message loop with mouse capture until left button up, right button down or
        /// Escape. HitTest picks what moves. Returns false when nothing was hit, the current
        /// position is already outside the valid rectangle, or the allowed rectangle is empty.
        /// Right button down and Escape put the line back where it was and also return false.
        /// </summary>
        private bool TrackHandle( Control _parent, Point point, int HitTest, int wMargin, int hMargin, bool isRBGMode )
        {
            // Only the five hit codes start tracking. hitNothing or any other value falls to the
            // default and returns false without capturing the mouse.
            switch( HitTest )
            {
            case (int)HIT_POINT.hitBegin:
            case (int)HIT_POINT.hitEnd:
            case (int)HIT_POINT.hitMiddle:
            case (int)HIT_POINT.hitLeft:
            case (int)HIT_POINT.hitRight:
                {
                    if ( !IsValidPos( ) )
                    {
                        return false;
                    }

                    Rectangle rect;
                    
                    // The emptiness test below decides whether tracking starts. With no ValidRect,
                    // the parent's client area stands in.
                    if ( m_validRect.IsEmpty)	
                    {
                        rect = _parent.ClientRectangle;
                    }
                    else if ( HitTest == (int)HIT_POINT.hitMiddle )
                    {
                        // For a whole-line drag, ValidRect is shifted by press point minus Begin
                        // and by press point minus End, and both copies are intersected with
                        // ValidRect. The result is the set of cursor positions that keep both
                        // moved endpoints inside. Example: ValidRect (0,0,400,300), Begin
                        // (100,100), End (200,100) and a press at (150,100) give offsets (50,0)
                        // and (-50,0), and the result is (50,0,300,300).
                        Point offSet = new Point(0,0);
                        offSet.X = point.X - m_curPos.Begin.X;
                        offSet.Y = point.Y - m_curPos.Begin.Y;

                        Rectangle beginRect = m_validRect;
                        beginRect.Offset( offSet.X, offSet.Y );
                        MineNiaDefine.NormalizeRectangle( ref beginRect );

                        offSet.X = point.X - m_curPos.End.X;
                        offSet.Y = point.Y - m_curPos.End.Y;
                        Rectangle endRect = m_validRect;
                        endRect.Offset( offSet.X, offSet.Y );
                        MineNiaDefine.NormalizeRectangle( ref endRect );

                        rect = m_validRect;
                        rect = Rectangle.Intersect( rect, beginRect );
                        rect = Rectangle.Intersect( rect, endRect );
                    }
                    else
                        rect = m_validRect;					

                    // An empty range means no cursor position is acceptable, so tracking ends
                    // before the mouse is captured.
                    if ( rect.IsEmpty )
                        return false ;
                    rect = _parent.RectangleToScreen( rect );

                    IntPtr ct = _parent.Handle;
                    // Mouse capture sends mouse messages to the parent even when the cursor is
                    // outside it. This lets the loop below see the button release wherever it
                    // happens.
                    User32.SetCapture( ct.ToInt32() );

                    // DirectThroughLinePos is a struct, so this is a snapshot. Together with the
                    // two saved lengths, it is what cancelling restores.
                    DirectThroughLinePos old = m_curPos;
                    int oldLeft = m_lineLengthLeft;
                    int oldRight = m_lineLengthRight;
                    bool bCanceled = false;
                    bool bTracking = false;

                    while ( !bTracking )
                    {
                        MSG msg = new MSG();							
                        try
                        {
                            // GetMessage blocks until the next message for this thread. If capture
                            // has moved to another window, the loop ends without cancelling, and
                            // the method returns true with whatever was committed so far.
                            User32.GetMessage( ref msg, 0, 0, 0 );
                            IntPtr I = User32.GetCapture();
                            if(I.ToInt32() != _parent.Handle.ToInt32())
                                break;
                        }
                        catch( Exception )
                        {
                            // Any exception from the message calls aborts tracking with false
                            // after showing a message box.
                            MessageBox.Show( "Can't get Capture" );
                            return false;
                        }
                        // For mouse messages, lParam holds client x in its low word and y in its
                        // high word. Casting through short keeps negative values, which occur when
                        // the captured cursor is left of or above the client area. For example, a
                        // low word of 65531 becomes -5. pt is only used for WM_MOUSEMOVE.
                        Point pt = new Point((int) (short) MineNiaDefine.LoWord( ((IntPtr)msg.lParam).ToInt32() ),
                            (int)(short) MineNiaDefine.HiWord( ((IntPtr)msg.lParam).ToInt32() )
                            );
				
                        switch( msg.message )
                        {
                        // Left button up ends tracking, and the last accepted position stays.
                        case (int)Messages.WM_LBUTTONUP:
                            bTracking = true;
                            break;
                        case (int)Messages.WM_MOUSEMOVE:

                            // Endpoint and side-handle drags snap the cursor through
                            // MineNiaDefine.StandardlizePoint with the margins and ScreenSize,
                            // while a whole-line drag skips this. m_isMovingDirect comes from the
                            // last SetCursor call, not from the HitTest value used here.
                            if ( !m_isMovingDirect )
                            {
                                pt = MineNiaDefine.StandardlizePoint( wMargin, hMargin, pt, m_screenSize);
                            }

                            // pre is a copy, so edits to it only reach m_curPos through the
                            // acceptance check below.
                            DirectThroughLinePos pre = m_curPos;
                
                            switch( HitTest )
                            {
                            case (int)HIT_POINT.hitBegin:
                                pre.Begin = pt ;
                                // The centres are recomputed from m_curPos here, and again from
                                // the new position once pre is accepted below.
                                ChangeLeftandRightCenter();
                                break;
                            case (int)HIT_POINT.hitEnd:
                                pre.End = pt;
                                ChangeLeftandRightCenter();
                                break;
                            case (int)HIT_POINT.hitLeft:
                                // Side handles bypass pre. SetLeftLength stores the cursor's
                                // distance from the line midpoint as the new left length at once,
                                // and ChangeLeftCenter puts the handle back on the side line at
                                // that distance. Example: Begin (0,0), End (100,0) and the cursor
                                // at (80,-30) give a length of 42 and a centre of (50,-42).
                                // Because pre still equals m_curPos, the acceptance check below
                                // does not apply.
                                SetLeftLength( pt);
                                ChangeLeftCenter();
                                break;
                            case (int)HIT_POINT.hitRight:
                                SetRightLength( pt);
                                ChangeRightCenter();
                                break;
                            case (int)HIT_POINT.hitMiddle:
                                // Moves both ends by the cursor's displacement from the press
                                // point, applied to the snapshot old, so each step is measured
                                // from the start of the drag. Example: a press at (150,100), the
                                // cursor at (170,90) and old Begin (100,100) give a new Begin of
                                // (120,90).
                                Point t = new Point(0,0);
                                t.X = old.Begin.X + (pt.X - point.X);
                                t.Y = old.Begin.Y + (pt.Y - point.Y);
                                pre.Begin = t;
                                t.X = old.End.X + (pt.X - point.X);
                                t.Y = old.End.Y + (pt.Y - point.Y);
                                pre.End = t;
                                ChangeLeftandRightCenter();
                                break;
                            default:
                                break;
                            }
                            // Acceptance rule: the candidate must span at least SizeMin in x or in
                            // y, differ from the current position, and keep both ends inside
                            // ValidRect. Otherwise it is dropped and the line stays put. Example:
                            // with SizeMin (4,4), Begin (10,10) and End (12,11) span 2 and 1, so
                            // the candidate is rejected.
                            int n = pre.End.X - pre.Begin.X;
                            int m = pre.End.Y - pre.Begin.Y;
                            n =  n > 0 ? n:-n;
                            m = m>0 ? m : -m;
                            if ( n >= m_sizeMin.Width || m>=m_sizeMin.Height )
                            {
                                if ( pre.Begin != m_curPos.Begin || pre.End != m_curPos.End )
                                {
                                    if( IsValidPos( pre ) )
                                    {
                                        m_curPos = pre;
                                        ChangeLeftandRightCenter();
                                    }
                                }
                            }
                            // In RBG mode the parent is not repainted after each move.
                            if ( !isRBGMode )
                            {
                                _parent.Refresh();
                            }
                            break;
                        case (int)Messages.WM_KEYDOWN:
                            // Escape cancels. Other keys are consumed here and never dispatched.
                            if( ( int )msg.wParam == (int)Keys.Escape)
                            {
                                bTracking = true;
                                bCanceled = true;
                            }
                            break;
                        case (int)Messages.WM_RBUTTONDOWN:
                            bTracking = true;
                            bCanceled = true;
                            break;
                        default:
                            // Messages not handled above, such as paint requests, are dispatched
                            // so the window keeps responding during the loop.
                            User32.DispatchMessage( ref msg );
                            break;
                        }
                    }
                    User32.ReleaseCapture();
                    if( bCanceled )
                    {
                        // The lengths are restored too, because side-handle drags changed them
                        // directly rather than through pre.
                        m_curPos = old;
                        m_lineLengthLeft = oldLeft;
                        m_lineLengthRight = oldRight;
                        ChangeLeftandRightCenter();
                    }
                    return !bCanceled;
                }
            default:
                break;
            }
            return false;
        }

        private bool IsValidPos( DirectThroughLinePos Pos)
        {
            // Only the two endpoints are tested, so the cross segments and centres may extend
            // beyond ValidRect.
            if ( m_validRect.IsEmpty )
                return true;
            return m_validRect.Contains( Pos.Begin ) && m_validRect.Contains( Pos.End );
        }
        /// <summary>
        /// 得到线的start和end坐标，以及begin和end点所对应的中心点
        /// </summary>
        /// <param name="Begin"></param>
        /// <param name="End"></param>
        /// <param name="Left"></param>
        /// <param name="Right"></param>
		public void GetPos( ref Point Begin, ref Point End, ref Point Left, ref Point Right ) 
        {
            Begin = m_curPos.Begin;
            End = m_curPos.End;
            Left = m_leftCenter;
            Right = m_rightCenter;			
        }
        /// <summary>
        /// 得到线的start和end坐标，以及左中心点到线的start和end坐标的所构成的三角形的 左底边，右底边长度
        /// </summary>
        /// <param name="Begin"></param>
        /// <param name="End"></param>
        /// <param name="LeftLen"></param>
        /// <param name="RightLen"></param>
        public void GetPos( ref Point Begin, ref Point End, ref int LeftLen, ref int RightLen ) 
        {
            Begin = m_curPos.Begin;
            End = m_curPos.End;
            LeftLen = m_lineLengthLeft;					
            RightLen = m_lineLengthRight;
        }

        public void SetPos( Point Begin, Point End, int LeftLen, int RightLen )
        {
            // The lengths are taken as given, and the cross segments and centres are recomputed
            // from them.
            m_curPos.Begin = Begin;
            m_curPos.End = End;
            m_lineLengthLeft = LeftLen;
            m_lineLengthRight = RightLen;
            ChangeLeftandRightCenter();		
        }

        public void SetPos( Point Begin, Point End, Point Left, Point Right )
        {
            m_curPos.Begin = Begin;
            m_curPos.End = End;
            // SetLineLength turns the given points into lengths, using their distances from the
            // line midpoint. ChangeLeftandRightCenter then replaces the given points with the
            // centres those lengths produce, so a point off the perpendicular bisector is moved
            // onto it, on its own side. If both endpoints are at the origin, SetLineLength keeps
            // the old lengths.
            this.SetLineLength( Left, Right );
            ChangeLeftandRightCenter();		
        }

        public void SetPos( Point Begin, Point End )
        {
            // Keeps the current lengths and moves the cross segments and centres with the new
            // endpoints.
            m_curPos.Begin = Begin;
            m_curPos.End = End;
            ChangeLeftandRightCenter();
        }
        /// <summary>
        /// 设置左中心点，调用此函数前应确保 m_lineLengthLeft,m_curPos已经设置
        /// </summary>
        public void ChangeLeftCenter()
        {
            // The two ratios are the line's y and x differences (Begin minus End) divided by its
            // length. Multiplying them by m_lineLengthLeft gives an offset perpendicular to the
            // line, and the casts truncate toward zero. Example: Begin (0,0), End (100,0) and
            // length 40 give ratios 0 and -1, offset points (0,-40) and (100,-40), and centre
            // (50,-40). Only the Begin fields of m_lowStart and m_lowEnd change.
            DirectThroughLinePos a = m_curPos;
            Point pp = new Point(0,0);
            int temp;
            double beginPointXZhengYin ,beginPointYZhengYin;
            temp = ( a.Begin.X - a.End.X ) * ( a.Begin.X - a.End.X ) + ( a.Begin.Y - a.End.Y ) * ( a.Begin.Y - a.End.Y ) ;
            beginPointXZhengYin = (float)( a.Begin.Y - a.End.Y )/ System.Math.Sqrt( temp ) ; 
            beginPointYZhengYin = (float)( a.Begin.X - a.End.X ) / System.Math.Sqrt( temp );
            pp.X = (int)( -m_lineLengthLeft * beginPointXZhengYin + a.Begin.X);
            pp.Y = (int)( m_lineLengthLeft * beginPointYZhengYin + a.Begin.Y );
            m_lowStart.Begin = pp;										
            pp.X = (int)( -m_lineLengthLeft *beginPointXZhengYin + a.End.X );
            pp.Y = (int)( m_lineLengthLeft * beginPointYZhengYin + a.End.Y );
            m_lowEnd.Begin = pp;										
            m_leftCenter.X = ( m_lowStart.Begin.X + m_lowEnd.Begin.X )/2 ;
            m_leftCenter.Y = ( m_lowStart.Begin.Y + m_lowEnd.Begin.Y )/2 ; 
        }

        /// <summary>
        /// Mirror of ChangeLeftCenter with the signs swapped, so the right side lies opposite the
        /// left. The same example gives (0,40), (100,40) and centre (50,40). Only the End fields of
        /// m_lowStart and m_lowEnd change.
        /// </summary>
        public void ChangeRightCenter()
        {
            DirectThroughLinePos a = m_curPos;
            Point pp = new Point(0,0);
            int temp;
            double beginPointXZhengYin ,beginPointYZhengYin;
            temp = ( a.Begin.X - a.End.X ) * ( a.Begin.X - a.End.X ) + ( a.Begin.Y - a.End.Y ) * ( a.Begin.Y - a.End.Y );
            beginPointXZhengYin = (float)( a.Begin.Y - a.End.Y ) / System.Math.Sqrt( temp ) ; 
            beginPointYZhengYin = (float)( a.Begin.X - a.End.X ) / System.Math.Sqrt( temp );
            pp.X = (int)( m_lineLengthRight * beginPointXZhengYin + a.Begin.X );
            pp.Y = (int)( -m_lineLengthRight * beginPointYZhengYin + a.Begin.Y );
            m_lowStart.End = pp;										
            pp.X = (int)( m_lineLengthRight * beginPointXZhengYin + a.End.X );
            pp.Y = (int)( -m_lineLengthRight * beginPointYZhengYin + a.End.Y );
            m_lowEnd.End = pp;										
            m_rightCenter.X = ( m_lowStart.End.X + m_lowEnd.End.X)/2 ;
            m_rightCenter.Y = ( m_lowStart.End.Y + m_lowEnd.End.Y)/2 ; 
        }

        public void ChangeLeftandRightCenter()
        {
            // Computes both sides in one pass with the same formulas as the single-side versions.
            // Every SetPos overload, every accepted drag and every cancel goes through here.
            DirectThroughLinePos a = m_curPos;
            Point pp = new Point(0,0);
            int temp;
            double beginPointXZhengYin ,beginPointYZhengYin;
            temp = ( a.Begin.X - a.End.X ) * ( a.Begin.X - a.End.X ) + ( a.Begin.Y - a.End.Y ) * ( a.Begin.Y - a.End.Y ) ;
            beginPointXZhengYin = (float)( a.Begin.Y - a.End.Y )/ System.Math.Sqrt( temp ) ; 
            beginPointYZhengYin = (float)( a.Begin.X - a.End.X ) / System.Math.Sqrt( temp ) ;
            pp.Y = (int)( m_lineLengthLeft * beginPointYZhengYin + a.Begin.Y );
            pp.X = (int)( -m_lineLengthLeft * beginPointXZhengYin + a.Begin.X);
            m_lowStart.Begin = pp;
            pp.Y = (int)( -m_lineLengthRight * beginPointYZhengYin + a.Begin.Y );
            pp.X = (int)( m_lineLengthRight * beginPointXZhengYin + a.Begin.X);
            m_lowStart.End = pp;										

            pp.X = (int)( -m_lineLengthLeft *beginPointXZhengYin + a.End.X );
            pp.Y = (int)( m_lineLengthLeft * beginPointYZhengYin + a.End.Y );
            m_lowEnd.Begin = pp;										
            pp.X = (int)( m_lineLengthRight * beginPointXZhengYin + a.End.X );
            pp.Y = (int)( -m_lineLengthRight * beginPointYZhengYin + a.End.Y );
            m_lowEnd.End = pp;										

            // Each centre is the midpoint of its side line, using integer division that truncates
            // toward zero.
            m_leftCenter.X = ( m_lowStart.Begin.X + m_lowEnd.Begin.X )/2 ;
            m_leftCenter.Y = ( m_lowStart.Begin.Y + m_lowEnd.Begin.Y )/2 ; 

            m_rightCenter.X = ( m_lowStart.End.X + m_lowEnd.End.X)/2 ;
            m_rightCenter.Y = ( m_lowStart.End.Y + m_lowEnd.End.Y)/2 ; 
        }

        /// <summary>
        /// 已知线的start和end坐标，以及Left，Right点, 获得Left和Right
        /// </summary>
        /// <param name="Left"></param>
        /// <param name="Right"></param>
        public void SetLineLength( Point Left, Point Right )
        {
            Point middlePoint;
            Point pp = m_curPos.Begin;
            if( pp.X == 0 && pp.Y == 0  && m_curPos.End.X == 0 && m_curPos.End.Y ==0 )
                return; // 线的start和end都为（0,0），无效
            m_leftCenter = Left;
            m_rightCenter = Right;
            // Each length is the straight-line distance from the given point to the midpoint of
            // Begin–End, truncated to int, and the points themselves are stored as centres
            // unchanged. Example: Begin (0,0), End (100,0) and Left (50,-30) give midpoint (50,0)
            // and length 30.
            middlePoint = new Point(0,0);
            middlePoint.X = ( m_curPos.Begin.X + m_curPos.End.X ) / 2;
            middlePoint.Y = ( m_curPos.Begin.Y + m_curPos.End.Y ) / 2;
            m_lineLengthLeft = ( Left.X - middlePoint.X ) * ( Left.X - middlePoint.X ) + ( Left.Y - middlePoint.Y ) * (Left.Y - middlePoint.Y ) ;
            m_lineLengthLeft = (int)System.Math.Sqrt( m_lineLengthLeft );
            m_lineLengthRight = ( Right.X - middlePoint.X) * ( Right.X - middlePoint.X ) + ( Right.Y - middlePoint.Y ) * ( Right.Y - middlePoint.Y );
            m_lineLengthRight = (int)System.Math.Sqrt( m_lineLengthRight );
        }

        public void SetLeftLength( Point Left )
        {
            // Same as the left half of SetLineLength, including the early return when both
            // endpoints are at the origin. TrackHandle calls it while the left handle is dragged.
            Point middlePoint;
            Point pp = m_curPos.Begin;
            if( pp.X == 0 && pp.Y == 0  && m_curPos.End.X == 0 && m_curPos.End.Y ==0 )
                return;
            m_leftCenter = Left;
            middlePoint = new Point(0,0);
            middlePoint.X = ( m_curPos.Begin.X + m_curPos.End.X ) / 2;
            middlePoint.Y = ( m_curPos.Begin.Y + m_curPos.End.Y ) / 2;
            m_lineLengthLeft = ( Left.X - middlePoint.X ) * ( Left.X - middlePoint.X ) + ( Left.Y - middlePoint.Y ) * (Left.Y - middlePoint.Y ) ;
            m_lineLengthLeft = (int)System.Math.Sqrt( m_lineLengthLeft );
        }
        public void SetRightLength( Point Right )
        {
            // Same as the right half of SetLineLength, and TrackHandle calls it while the right
            // handle is dragged.
            Point middlePoint;
            Point pp = m_curPos.Begin;
            if( pp.X == 0 && pp.Y == 0  && m_curPos.End.X == 0 && m_curPos.End.Y ==0 )
                return;
            m_rightCenter = Right;
            middlePoint = new Point(0,0);
            middlePoint.X = ( m_curPos.Begin.X + m_curPos.End.X ) / 2;
            middlePoint.Y = ( m_curPos.Begin.Y + m_curPos.End.Y ) / 2;
            m_lineLengthRight = ( Right.X - middlePoint.X ) * ( Right.X - middlePoint.X ) + ( Right.Y - middlePoint.Y ) * (Right.Y - middlePoint.Y ) ;
            m_lineLengthRight = (int)System.Math.Sqrt( m_lineLengthRight );
        }

        /// <summary>
        /// Tests whether movePoint lies within 10 units vertically of the straight line through the
        /// two centres. When the centres' x values differ by less than 3, it instead tests whether
        /// movePoint is within 10 units horizontally of the left centre. Example: centres (0,0) and
        /// (100,50) give slope 0.5, so the point (40,25) is 5 from y 20 and counts.
        /// </summary>
        public bool isCenterPoint( Point movePoint )
        {
            if( System.Math.Abs( m_rightCenter.X - m_leftCenter.X ) < 3) // 斜率过大
            {
                if( System.Math.Abs( movePoint.X - m_leftCenter.X) < 10 )
                    return true;
                else
                    return false;
            }
            double k = ( 1.0 * ( m_rightCenter.Y - m_leftCenter.Y ) )/ ( m_rightCenter.X - m_leftCenter.X );
            int y = (int)( k *( movePoint.X - m_leftCenter.X ) + m_leftCenter.Y );
            if( System.Math.Abs(y - movePoint.Y) < 10 )
                return true;
            else
                return false;
        }

        public void ClearPos( )
        {
            // Moves both endpoints to the origin and restores the defaults, which also empties
            // ValidRect. The centres and cross segments keep their old values until recomputed.
            m_curPos.Init();			
            SetDefaults();
        }

        public bool IsEmpty( )
        {
            // The line is empty only when both spans are below SizeMin, so one span at the minimum
            // is enough to make it a line. Example: with SizeMin (4,4), spans 3 and 10 are not
            // empty.
            int n = m_curPos.End.X - m_curPos.Begin.X;
            int m = m_curPos.End.Y - m_curPos.Begin.Y;
            n = n > 0 ? n : -n;
            m = m > 0 ? m : -m;
            if( n < m_sizeMin.Width && m < m_sizeMin.Height)
                return true;
            else
                return false ;
        }
        /// <summary>
        /// 绘制方向线
        /// </summary>
        /// <param name="_g">The graphic object.</param>
        public void Draw( Graphics _g )
        {		
            int n = m_curPos.End.X - m_curPos.Begin.X;
            int m = m_curPos.End.Y - m_curPos.Begin.Y;
            n = n > 0 ? n : -n;
            m = m > 0 ? m : -m;
            // Draws nothing under the same condition IsEmpty uses.
            if( n < m_sizeMin.Width && m < m_sizeMin.Height)
                return;
            // The cross segments use LineColor and LineWidth, the main line and arrowhead use
            // ArrowColor and ArrowWidth, and the dotted side lines use a one-unit LineColor pen.
            Pen aPen = new Pen(m_lineColor,(float)m_lineWidth);
            aPen.DashStyle = DashStyle.Solid;
            Pen thePen = new Pen(m_arrowColor,(float)m_arrowWidth);	
            thePen.DashStyle = DashStyle.Solid;
            Pen thePen1 = new Pen( m_lineColor, 1);
            thePen1.DashStyle = DashStyle.Dot;

            SolidBrush _brush = new SolidBrush( m_handleColor );

            // Handles are filled first, so the lines are painted over them.
            _g.FillRectangle( _brush, GetHandleRect( KHandleType.handleBegin ) );
            _g.FillRectangle( _brush, GetHandleRect( KHandleType.handleEnd ) );
            _g.FillRectangle( _brush, GetHandleRect( KHandleType.handleLeft ) );
            _g.FillRectangle( _brush, GetHandleRect( KHandleType.handleRight ) );

            double linePXSZhengYin = 0,linePYSZhengYin = 0 ;// the sinx and cosx of the arrow degree
            DirectThroughLinePos newLowStart , newLowEnd , tempPos ;
            newLowStart = new DirectThroughLinePos();
            newLowEnd = new DirectThroughLinePos();
            tempPos = m_curPos;
            Point pt = new Point(0,0);
            int temp;
            temp = (tempPos.Begin.X - tempPos.End.X) * (tempPos.Begin.X - tempPos.End.X) + (tempPos.Begin.Y - tempPos.End.Y) * (tempPos.Begin.Y - tempPos.End.Y);

            int lineHypotenuse = 12; // the arrow's hypotenuse
            int lineSide = 8; // the arrow's side

            // The arrowhead's mid point sits 12 units back from End along the line, and the two
            // barbs sit 8 units either side of it, perpendicular to the line. Example: Begin (0,0)
            // and End (100,0) give mid (88,0) and barbs (88,8) and (88,-8), each joined to End.
            linePXSZhengYin = (float)(tempPos.Begin.Y - tempPos.End.Y) / System.Math.Sqrt(temp); // sinx
            linePYSZhengYin = (float)(tempPos.Begin.X - tempPos.End.X) / System.Math.Sqrt(temp); // cosx
            int midX = (int)(lineHypotenuse * linePYSZhengYin + m_curPos.End.X); // the mid of the arrow
            int midY = (int)(lineHypotenuse * linePXSZhengYin + m_curPos.End.Y);

            pt.X = (int)(lineSide * linePXSZhengYin + midX); // calculate the coordinate of the 3 points
            pt.Y = (int)(-lineSide * linePYSZhengYin + midY);
            newLowStart.End = pt;										
            pt.X = (int)(-lineSide * linePXSZhengYin + midX); // 3 points is the arrow's coordonate
            pt.Y = (int)(lineSide * linePYSZhengYin+ midY);

            newLowEnd.End = pt;
            newLowStart.Begin = newLowEnd.Begin = m_curPos.End;								
            // m_lowStart spans the left and right offsets of Begin, and m_lowEnd those of End, so
            // these two calls draw the cross segments at each end.
            _g.DrawLine( aPen, m_lowStart.End, m_lowStart.Begin);
            _g.DrawLine( aPen, m_lowEnd.Begin, m_lowEnd.End);		
            _g.DrawLine( thePen, m_curPos.Begin, m_curPos.End);
            _g.DrawLine( thePen, newLowStart.Begin, newLowStart.End );
            _g.DrawLine( thePen, newLowEnd.Begin,newLowEnd.End);

            // 决定是否需要绘制出中间那两条点划线：
            if( m_isDrawDotRear )
            {
                // The dotted lines join Begin's left offset to End's left offset, and Begin's
                // right offset to End's right offset.
                _g.DrawLine( thePen1, m_lowStart.Begin, m_lowEnd.Begin );	
                _g.DrawLine( thePen1, m_lowStart.End, m_lowEnd.End );					
            }
        }
        /// <summary>
        /// 检测鼠标是否点击到线和控制点
        /// </summary>
        /// <param name="point">The hit point.</param>
        /// <returns>以下面六个FLAG来定义:
        /// hitNothing
        /// hitBegin
        /// hitEnd
        /// hitLeft
        /// hitRight
        /// hitMiddle
        /// </returns>
        public int HitTest(Point point)
        {
            // Handles are tested in the order Begin, End, Left, Right, so where handles overlap
            // the earlier one wins.
            Rectangle rect = GetHandleRect(KHandleType.handleBegin);
            if ( rect.Contains( point ) )
            {
                return (int)HIT_POINT.hitBegin;
            }
            rect = GetHandleRect( KHandleType.handleEnd );
            if ( rect.Contains( point ) )
            {
                return (int)HIT_POINT.hitEnd;
            }
            rect = GetHandleRect( KHandleType.handleLeft );
            if ( rect.Contains( point ) )
            {
                return (int)HIT_POINT.hitLeft;
            }
            rect = GetHandleRect( KHandleType.handleRight );
            if ( rect.Contains( point ) )
            {
                return (int)HIT_POINT.hitRight;
            }


            // Quick rejection: the line's bounding box, widened by VicinitySize horizontally in
            // one copy and vertically in the other, must contain the point.
            Rectangle rectangle = new Rectangle( m_curPos.Begin.X, m_curPos.Begin.Y, m_curPos.End.X-m_curPos.Begin.X, m_curPos.End.Y-m_curPos.Begin.Y );
            MineNiaDefine.NormalizeRectangle( ref rectangle );
            Rectangle middleRect1 = rectangle;
            Rectangle middleRect2 = rectangle;
            middleRect1 = Rectangle.Inflate( middleRect1, m_vicinitySize, 0 );
            middleRect2 = Rectangle.Inflate( middleRect2, 0, m_vicinitySize );
            if ( !middleRect1.Contains( point ) && !middleRect2.Contains( point ) )
            {
                return (int)HIT_POINT.hitNothing;
            }

            int m,n; // the difference between the horizontal and vertical ordinate
            n = m_curPos.End.X - m_curPos.Begin.X;     
            m = m_curPos.End.Y - m_curPos.Begin.Y;
            // m2 is the point's projection along the line from Begin (dot product over length),
            // and n2 is its signed perpendicular distance (cross product over length). Example:
            // Begin (0,0), End (100,0), point (50,5) and vicinity 10 give m2 of 50 and n2 of 5, so
            // the result is hitMiddle.
            double a = System.Math.Sqrt( m*m + n*n );
            int m1 = point.X - m_curPos.Begin.X, n1 = point.Y - m_curPos.Begin.Y; 
            double m2 = (m1*n+n1*m) / a ;
            double n2 = ( -m1*m+n1*n) / a ;
            if( m2 >= 0 && m2 <= a && n2 <= m_vicinitySize && n2 >= (-m_vicinitySize) ) // 说明鼠标点击到所划线段的中间部分！
            {
                return (int)HIT_POINT.hitMiddle;
            }
            else
                return (int)HIT_POINT.hitNothing;
        }

        public bool SetCursor( Control _parent, uint nHitTest ) // nHitTest is only HTCLIENT
        {
            // Returns false for any hit-test code other than 1, and also when the cursor is over
            // nothing, leaving the cursor unchanged. On a hit it sets the cursor and records in
            // m_isMovingDirect whether the middle was hit. TrackHandle later reads that flag to
            // decide whether to snap points.
            if( nHitTest != 1 )
            {
                return false;
            }
			
            Point cusPoint = new Point(0,0);
            // GetCursorPos gives screen coordinates, while HitTest works in the parent's client
            // coordinates.
            User32.GetCursorPos( ref cusPoint);
            cusPoint = _parent.PointToClient( cusPoint );

            bool flag = false;
            switch( HitTest( cusPoint ) )
            {
            case (int)HIT_POINT.hitBegin:
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.SizeWE  ;
                m_isMovingDirect = false;
                break;
            case (int)HIT_POINT.hitEnd:
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.SizeWE ;
                m_isMovingDirect = false;
                break;
            case (int)HIT_POINT.hitLeft:
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.SizeWE ;
                m_isMovingDirect = false;
                break;
            case (int)HIT_POINT.hitRight:
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.SizeWE ;
                m_isMovingDirect = false;
                break;
            case (int)HIT_POINT.hitMiddle:
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.SizeAll ;
                m_isMovingDirect = true;
                break;
            default:					
                flag = true;
                break;
            }
            if ( flag )
            {
                return false;
            }
			
            return true;
        }


        public bool Track( Control _parent, Point point , int wMargin, int hMargin, bool isRBGMode )
        {
            // HitTest on the press point picks the part to drag. m_isMovingDirect still comes from
            // the last SetCursor call, which normally hit-tested the same spot.
            return TrackHandle( _parent, point, HitTest( point ), wMargin, hMargin, isRBGMode );
        }
	
        public bool TrackRubberBand( Control _parent, Point point , int wMargin, int hMargin, bool isRBGMode)
        {
            // Collapses the line to the press point and then drags End from there. Because a
            // zero-length candidate fails the SizeMin check, the new line only appears once the
            // cursor is at least SizeMin away in x or in y.
            m_curPos.Begin = point;
            m_curPos.End = point;
            return TrackHandle( _parent, point, (int)HIT_POINT.hitEnd , wMargin, hMargin, isRBGMode );
        }

        public void Reverse()
        {
            // Swaps the endpoints, which moves the arrowhead to the other end. The cross segments
            // and centres keep the values computed for the old direction until
            // ChangeLeftandRightCenter or a SetPos overload runs.
            Point pt = new Point(0,0);
            pt = m_curPos.Begin;
            m_curPos.Begin = m_curPos.End;
            m_curPos.End = pt;
        }
        public bool IsMovingDirect()
        {
            return m_isMovingDirect;
        }

        public DirectThroughLine Clone()
        {
            // Builds a fresh default instance and copies field by field, including the derived
            // cross segments, centres and lengths. The copy therefore draws the same shape without
            // any recomputation.
            DirectThroughLine rect = new DirectThroughLine();
            rect.m_lineWidth = m_lineWidth;
            rect.m_vicinitySize = m_vicinitySize;
            rect.m_lineColor = m_lineColor;
            rect.m_handleColor = m_handleColor;
            rect.m_handleSize = m_handleSize;
            rect.m_sizeMin = m_sizeMin;
            rect.m_screenSize = m_screenSize;
            rect.m_validRect = m_validRect;
            rect.m_isMovingDirect = m_isMovingDirect;
            rect.m_curPos.Begin = m_curPos.Begin ;
            rect.m_curPos.End = m_curPos.End ;

            rect.m_lowStart.Begin = m_lowStart.Begin;
            rect.m_lowStart.End = m_lowStart.End;
            rect.m_lowEnd.Begin = m_lowEnd.Begin;
            rect.m_lowEnd.End = m_lowEnd.End;

            rect.m_nTrackerID = m_nTrackerID;
            rect.strTrackerName = this.strTrackerName;
            rect.strTrackerUserName = this.strTrackerUserName;
            rect.objectType = this.objectType ;
            rect.alarmType = this.alarmType;
            rect.beginTime = this.beginTime;
            rect.endTime = this.endTime;
            rect.bSendMail = this.bSendMail;
            rect.bAudioDialOut = this.bAudioDialOut;
            rect.strWaveFile = this.strWaveFile;
            rect.nSoundDuration = this.nSoundDuration;

            rect.m_leftCenter = m_leftCenter ;
            rect.m_rightCenter = m_rightCenter ;
            rect.m_arrowWidth = m_arrowWidth ;
            rect.m_arrowColor = m_arrowColor ;

            rect.m_lineLengthLeft = m_lineLengthLeft ;
            rect.m_lineLengthRight = m_lineLengthRight;

            rect.m_isDrawDotRear = m_isDrawDotRear;
            return rect;
        }

	
        //	private enumerations:
        private enum KHandleType
        {
            /// <summary>
            /// Selects which point GetHandleRect centres a handle on.
            /// </summary>
            handleBegin,
            handleEnd,
            handleLeft,
            handleRight
        }
    
        private enum HIT_POINT
        {
            /// <summary>
            /// HitTest returns these as int, and TrackHandle and SetCursor compare against them.
            /// hitNothing is the only negative value.
            /// </summary>
            hitNothing  = -1,
            hitBegin    =  0,
            hitEnd      =  2,
            hitLeft     =  4,
            hitRight    =  6,
            hitMiddle   =  8
        }
        /// <summary>
        /// Holds a pair of points. m_curPos uses it for the line's ends, and m_lowStart and
        /// m_lowEnd use it for the left and right offsets of Begin and of End.
        /// </summary>
        internal struct DirectThroughLinePos
        {
            private Point begin;
            private Point end;
            public void Init( )
            {
                begin = new Point(0,0);
                end = new Point(0,0);
            }
            public void Init( Point b, Point e )
            {
                begin = b;
                end = e;
            }
            public void Init( int bx, int by, int ex, int ey )
            {				
                begin = new Point(0,0);
                end = new Point(0,0);
                begin.X = bx;
                begin.Y = by;
                end.X = ex;
                end.Y = ey;
            }
            public Point Begin
            {
                get{ return begin; }
                set{ begin = value; }
            }
            public Point End
            {
                get{ return end; }
                set{ end = value; }
            }
        }

        //	private functions:
        private Rectangle GetHandleRect( KHandleType H ) // Get the Handles
        {
            Rectangle rect;
            int x = 0 ,  y = 0;
            int right,bottom;
            switch( H)
            {
            case KHandleType.handleBegin:
                // Returns a HandleSize square centred on the chosen point; for example, size 8x8
                // at (100,50) gives (96,46,8,8). With an odd size, the extra unit falls on the
                // right and bottom.
                x = m_curPos.Begin.X - m_handleSize.Width / 2;
                y = m_curPos.Begin.Y - m_handleSize.Height / 2;
                break;
            case KHandleType.handleEnd:
                x = m_curPos.End.X - m_handleSize.Width / 2;
                y = m_curPos.End.Y - m_handleSize.Height / 2;
                break;
            case KHandleType.handleLeft:
                x = m_leftCenter.X - m_handleSize.Width /  2 ;
                y = m_leftCenter.Y - m_handleSize.Height  / 2;
                break;
            case KHandleType.handleRight:
                x = m_rightCenter.X - m_handleSize.Width / 2 ;
                y = m_rightCenter.Y - m_handleSize.Height / 2 ;
                break;
            default:
                break;
            }
            right = x + m_handleSize.Width;
            bottom = y + m_handleSize.Height;		
            rect = new Rectangle( x, y, right-x, bottom-y);
            return rect;
        }

        //	private variables:
        private Point m_leftCenter;
        private Point m_rightCenter;

        private Size m_handleSize;		  //The handle's size.
        private Size m_sizeMin;
        private Size m_screenSize;
        private Rectangle m_validRect;   //The valid region.
        private int m_arrowWidth; // the arrow's width
        private int m_lineWidth;		  //The line's width.

        private Color m_lineColor;        //The line's color.
        private Color	m_arrowColor;	
        private Color m_handleColor;	  //The handle's color.
        private int m_vicinitySize;       //The virinity's threshold.

        private int m_lineLengthLeft;    // the length between center and left line
        private int m_lineLengthRight;	 // the length between center and right line
        private bool m_isMovingDirect;
        private DirectThroughLinePos m_curPos;
        /// <summary>
        /// Begin holds the left offset of the line's Begin and End holds its right offset. m_lowEnd
        /// below holds the same pair for the line's End.
        /// </summary>
        private DirectThroughLinePos m_lowStart;
        private DirectThroughLinePos m_lowEnd;
        private bool m_isDrawDotRear = true; // 是否绘制跟踪线左右的虚线
	

        /// <summary>
        /// Tracker and alarm settings held with the line, and Clone copies each of them to the new
        /// instance.
        /// </summary>
        public string strTrackerName = string.Empty;
        public string strTrackerUserName = string.Empty;

	
        public CSEnvironment.SOLBENEX_OBJECT_TYPE objectType = CSEnvironment.SOLBENEX_OBJECT_TYPE.SOLBENEX_OBJECT_INVALID;
        public CSEnvironment.SOLBENEX_ALARM_TYPE alarmType = CSEnvironment.SOLBENEX_ALARM_TYPE.SOLBENEX_ALARM_INVALID;

        public GraphicControls.Controls.PELBETRO_Specific.MineNia_Setup.SOLBENEXDateTime beginTime = new GraphicControls.Controls.PELBETRO_Specific.MineNia_Setup.SOLBENEXDateTime();
        public GraphicControls.Controls.PELBETRO_Specific.MineNia_Setup.SOLBENEXDateTime endTime = new GraphicControls.Controls.PELBETRO_Specific.MineNia_Setup.SOLBENEXDateTime();

        public bool bSendMail;
        public bool bAudioDialOut;
        public string strWaveFile = string.Empty;
        public int nSoundDuration = -1;
        private int m_nTrackerID;
	
    }
}
