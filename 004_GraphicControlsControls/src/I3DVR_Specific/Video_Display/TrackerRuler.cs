/*
 * Keeps one straight measuring line with two end handles and a division count, paints it with
 * evenly spaced tick marks, and lets the user move or reshape it with the mouse. Positions are
 * stored relative to the view without m_leftMargin. CONST_X and CONST_Y translate them to the
 * screen coordinates used by ControlPaint.DrawReversibleLine, which draws the temporary line
 * during a drag. A hover pass of OnMouseMove (no button held) hit-tests the line and sets
 * m_curHandleIndex, and OnMouseDown then records the start and current points from it. A pressed
 * OnMouseMove erases and redraws the reversible line, and OnMouseUp commits the new position if it
 * is long enough, then resets the drag state.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using CSEnvironment;

namespace GraphicControls.Controls.PELBETRO_Specific.Video_Display
{
	/// <summary>
	/// CRect在.net里面定义已经不同了，所以从新定义一个封装结构，供rule使用
	/// </summary>
	internal class TrackerRuler
	{
		#region Inner Constants

        /// <summary>
        /// ruler操作状态
        /// </summary>
		private const int DRAG_NOTHING		= 0;
		private const int DRAG_BEGIN		= 1;
		private const int DRAG_END			= 2;
		private const int DRAG_MIDDLE		= 3;

        /// <summary>
        /// 最小宽度(绘制的ruler的端点之间)
        /// </summary>
		private const int MIN_WIDTH		    = 6;

        /// <summary>
        /// 最小宽度(绘制的ruler的操作柄之间)
        /// </summary>
		private const int MIN_HEIGHT	    = 6;

        /// <summary>
        /// 标尺最大等分数
        /// </summary>
        private const int   MAX_DIVIDE	    = 50;

        /// <summary>
        /// ruler操作附近操作柄的半径
        /// </summary>
		private const int LEN_VICINITY	    = 10; 

        /// <summary>
        /// ruler操作柄的半径
        /// </summary>
		private const int LEN_HANDLE	    = 8; 

        /// <summary>
        /// ruler线的半径
        /// </summary>
		private const int LEN_LINE		    = 6;

        /// <summary>
        /// ruler的选择范围
        /// </summary>
        private const int minRange          = 5;

		#endregion Inner Constants
		
		#region Inner Members

        /// <summary>
        /// 坐标用的常数
        /// </summary>
        private int CONST_X;
        /// <summary>
        /// CONST_X and CONST_Y are added to stored ruler coordinates to get screen coordinates for
        /// ClipRuler and DrawReversibleLine, and subtracted from incoming mouse points. The default
        /// constructor sets both; afterwards only UpdateCoordinate changes CONST_X.
        /// </summary>
        private int CONST_Y;

        /// <summary>
        /// ruler的颜色
        /// </summary>
        private Color m_color = Color.Empty;

        /// <summary>
        /// ruler的背景颜色
        /// </summary>
        private Color m_bkcolor = Color.Empty;

        /// <summary>
        /// 拖动开始时的位置
        /// </summary>
        private Point m_ptDragStart = new Point(0, 0);

        /// <summary>
        /// 经过判断，要拖动的ruler的开始位置
        /// </summary>
        private Point m_startPoint = new Point(0, 0);

        /// <summary>
        /// 经过判断，要拖动的ruler的当前位置
        /// </summary>
        private Point m_curPoint = new Point(0, 0);

        /// <summary>
        /// 原先的ruler状态
        /// </summary>
		private int nDragStatus;

        /// <summary>
        /// Ruler操作附近操作柄的半径
        /// </summary>
		private int VicinitySize;

        /// <summary>
        /// ruler的操作柄大小
        /// </summary>
        private Size HandleSize;

        /// <summary>
        /// ruler的最小大小
        /// </summary>
		private Size m_sizeMin;

        /// <summary>
        /// ruler的当前位置
        /// </summary>
        private RulerPos m_rpCurPos;

        /// <summary>
        /// ruler等分数
        /// </summary>
        private int m_nDivide;

        /// <summary>
        /// 有效范围
        /// </summary>
        private Rectangle m_rectValid;

        /// <summary>
        /// 在view内部的按键状态: 按下，弹起
        /// </summary>
        private bool m_bIsMouseDown;

        /// <summary>
        /// 是否已经选中ruler
        /// </summary>
        private bool m_IsRulerSelected;

        /// <summary>
        /// 当前选择的ruler编号
        /// </summary>
        private int m_curHandleIndex;

        /// <summary>
        /// 标尺两个操作柄大小
        /// </summary>
		private Rectangle[] m_handleRects;

        /// <summary>
        /// ruler移动的时候，把左边的白边考虑进去
        /// </summary>
        private int m_leftMargin;

        /// <summary>
        /// Set true by every constructor and again when OnMouseUp commits a ruler. While it is
        /// true, a press that misses the ruler returns early in OnMouseDown, so no new ruler is
        /// started.
        /// </summary>
        public bool HaveRuler;

		#endregion Inner Members

		#region Internal Types
        /// <summary>
        /// ruler操作类型
        /// </summary>
		internal enum HitType
		{
			hitNothing		= -1,
			hitBegin		= 0,
			hitEnd			= 2,
			hitMiddle		= 8
		};

        /// <summary>
        /// ruler操作柄编号
        /// </summary>
        internal enum KHandleType
        {
            /// <summary>
            /// GetHandleRect centres its box on Begin for handleBegin and on End for any other
            /// value.
            /// </summary>
            handleBegin,
            handleEnd,
        }

        /// <summary>
        /// 内部人工RECT
        /// </summary>
        internal struct RECT
        {
            internal int Left;
            internal int Top;
            internal int Right;
            internal int Bottom;
        }

        /// <summary>
        /// RULER结构体
        /// x1,y1: 起点坐标
        /// x2,y2: 终点坐标
        /// </summary>
        internal struct RulerPos
        {
            /// <summary>
            /// Both points are stored without m_leftMargin and without CONST_X/CONST_Y. Draw adds
            /// the margin temporarily, and the drag code adds both offsets to reach screen
            /// coordinates.
            /// </summary>
            internal Point Begin;
            internal Point End;
        }

		#endregion Internal Types
		
		#region Constructors
		/// <summary>
		/// 构造函数
		/// </summary>
		/// <param name="sizeRect">rect size</param>
		/// <param name="ptBegin">Ruler 起点</param>
		/// <param name="ptEnd">Ruler终点</param>
		/// <param name="nDivide">Ruler等分数</param>
        /// <param name="n_leftMargin">Ruler左边界限</param>
		internal TrackerRuler (Size sizeRect, Point ptBegin, Point ptEnd, int nDivide, int n_leftMargin):
            this()
		{
            // Chains to the default constructor first, so colours and screen offsets are already
            // set. The valid area starts at the origin with the given size, and ClipRuler later
            // shifts it by CONST_X/CONST_Y.
            m_rectValid = new Rectangle(0,0, sizeRect.Width, sizeRect.Height);
            m_rpCurPos.Begin = ptBegin;
            m_rpCurPos.End = ptEnd;
            m_nDivide = nDivide;
            m_leftMargin = n_leftMargin;
            // create handle rects
            m_handleRects = new Rectangle[2];
            for(int i=0;  i<2; i++)
            {
                m_handleRects[i] = new Rectangle(0,0,0,0);
            }

            this.HaveRuler = true;
		}

        /// <summary>
        /// 构造函数
        /// </summary>
        internal TrackerRuler(Rectangle validRect, Point ptBegin, Point ptEnd, int nDivide, int n_leftMargin):
            this()
        {
            // Unlike the Size overload, the valid area keeps the rectangle's own Left and Top,
            // which ClipRuler adds to CONST_X and CONST_Y.
            m_rectValid = validRect;
            m_rpCurPos.Begin = ptBegin;
            m_rpCurPos.End = ptEnd;
            m_nDivide = nDivide;
            m_leftMargin = n_leftMargin;
			// create handle rects
			m_handleRects = new Rectangle[2];
			for(int i=0;  i<2; i++)
			{
				m_handleRects[i] = new Rectangle(0,0,0,0);
			}

            this.HaveRuler = true;
        }
		#endregion Constructors

        /// <summary>
        /// 构造函数
        /// </summary>
		internal TrackerRuler()
		{
			// The screen offsets are taken from the active form's location once, here. With no
			// active form, only the fixed offsets are used.
			if(Form.ActiveForm == null)
			{
				CONST_X = 201;
				CONST_Y = 151;
			}
			else
			{
				CONST_X = Form.ActiveForm.Location.X + 201;
				CONST_Y = Form.ActiveForm.Location.Y + 151;
            }

            //rule design interfase: seting color
            m_color = ENV_CONSTS.TRACKER_ACTIVE_COLOR;
            m_bkcolor = OVERLAY_BG_COLOR.MEMCPY_COLOR;

			
			//initial
			VicinitySize = LEN_VICINITY;
			HandleSize = new Size(LEN_HANDLE, LEN_HANDLE);
			m_rpCurPos.Begin = new Point(0, 0);
            m_rpCurPos.End = new Point(0, 0);
			// A division count of 1 gives Draw two ticks, one at each end, until a constructor or
			// SetRulerPos sets another count.
			m_nDivide = 1;

			m_sizeMin = new Size(MIN_WIDTH,  MIN_HEIGHT);
			// create handle rects
			m_handleRects = new Rectangle[2];
			for(int i=0;  i<2; i++)
			{
				m_handleRects[i] = new Rectangle(0,0,0,0);
			}
            this.HaveRuler = true;
            
		}
        #region Properties
        /// <summary>
        /// 返回当前ruler位置属性变量
        /// </summary>
        internal RulerPos CurPos
        {
            // RulerPos is a struct, so the getter returns a copy. Changing a point on the result
            // does not move the ruler; callers must assign the whole value back.
            set { m_rpCurPos = value; }
            get { return m_rpCurPos; }
        }
        #endregion Properties

        #region Inner Functions
        private double Min(double x1, double x2)
        {
            return x1 < x2? x1:x2;
        }

        /// <summary>
        /// 检测ruler是否被选中
        /// </summary>
        private bool CheckRulerSelected(int px, int py)
        {
            //由于m_handleRects的位置是使用不包含left,top,width,height
            //在这部分的显示区域内是不关心的(关心的是，width,height[从原点开始]这个矩形)
            px -= m_leftMargin;

            //确定clickpoint 距离点p1, p2, ruler(影响范围无限大-也算上了视图外的地方）的距离各为多少
            double dis1 = Math.Sqrt((px-m_rpCurPos.Begin.X)*(px-m_rpCurPos.Begin.X) + (py-m_rpCurPos.Begin.Y)*(py-m_rpCurPos.Begin.Y));
            // dis1 and dis2 are Euclidean distances from the click to each endpoint, in the same
            // margin-free coordinates as m_rpCurPos.
            double dis2 = Math.Sqrt((px-m_rpCurPos.End.X)*(px-m_rpCurPos.End.X) + (py-m_rpCurPos.End.Y)*(py-m_rpCurPos.End.Y));

            //以下确定点点到直线的距离(此点的垂线与ruler的交点不在端点外);注意以下算法都是极其优化的，不要轻易改动
            int A = m_rpCurPos.End.Y - m_rpCurPos.Begin.Y;
            // A, B and C are the coefficients of the line A*x + B*y + C = 0 through both
            // endpoints, so dis3 is the perpendicular distance from the click to that infinite
            // line.
            int B = m_rpCurPos.Begin.X - m_rpCurPos.End.X;
            int C = -(A*m_rpCurPos.Begin.X) - B*m_rpCurPos.Begin.Y;
            double dis3 = Math.Abs(A*px + B*py + C) / Math.Sqrt(A*A + B*B);

            //以下确定clickpoint落在垂线是否落在端点之间，并且计算垂线与ruler的交点（以下是优化算法）
            int lineAgrad = -B*px + A*py;
            // lineAgrad is the constant of the perpendicular through the click, -B*x + A*y =
            // lineAgrad, and solving both line equations gives the foot of that perpendicular.
            // Example: Begin (0,0), End (10,10) and click (5,7) give A = 10, B = -10, C = 0,
            // lineAgrad = 120, intersecty = 1200/200 = 6 and intersectx = 60/10 = 6.
            double intersecty = ((double)(A*lineAgrad - B*C)) / (A*A + B*B);
            double intersectx = (-C - B*intersecty) / A;
            // The foot counts as inside the segment when it lies between the endpoints on either
            // axis; then the smallest of the three distances decides. In the example (0-6)*(10-6)
            // = -24, and dis3 = 20/14.14, about 1.41, is within minRange 5, so the ruler is
            // selected.
            if ((m_rpCurPos.Begin.X - intersectx) * (m_rpCurPos.End.X - intersectx) <= 0 || (m_rpCurPos.Begin.Y - intersecty) * (m_rpCurPos.End.Y - intersecty) <= 0)
            {
                if (Min(dis1, Min(dis2, dis3)) <= minRange)
                    return true;
            }
            else
            {
                // Outside the segment only the endpoints count, so a click on the line's extension
                // beyond an end hits only within 5 pixels of that endpoint.
                if (Min(dis1, dis2) <= minRange)
                    return true;
            }

            return false;
        }

        /// <summary>
        /// 激活ruler工具
        /// 判断左右的handle的范围大块，给类内部的handle数组赋值
        /// </summary>
        private void ActivateRuler()
        {
            // Each hit box is a LEN_VICINITY (10) pixel square offset 5 pixels up-left, centred on
            // its endpoint. Begin (100,50) gives x 95 to 104 and y 45 to 54, since
            // Rectangle.Contains excludes the right and bottom edges. Coordinates stay margin-free
            // to match SearchHandle.
            this.m_handleRects[0].X = m_rpCurPos.Begin.X - 5;
            this.m_handleRects[0].Y = m_rpCurPos.Begin.Y - 5;
            this.m_handleRects[0].Width = LEN_VICINITY;
            this.m_handleRects[0].Height = LEN_VICINITY;
            this.m_handleRects[1].X = m_rpCurPos.End.X - 5;
            this.m_handleRects[1].Y = m_rpCurPos.End.Y - 5;
            this.m_handleRects[1].Width = LEN_VICINITY;
            this.m_handleRects[1].Height = LEN_VICINITY;
        }

        /// <summary>
        /// 返回handle编号
        /// </summary>
        private int SearchHandle(int px, int py)
        {
            //由于m_handleRects的位置是使用不包含left,top,width,height
            //在这部分的显示区域内是不关心的(关心的是，width,height[从原点开始]这个矩形)
			px -=  m_leftMargin;
            // The begin box is tested first, so where both boxes overlap (ends closer than 10
            // pixels) index 0 wins.
            Point tempp = new Point(px, py);
            //通过遍历两个handle(矩形)是否包含鼠标的位置决定鼠标是否在此handle范围内
            for (int i = 0; i < 2; i++)
            {
                if (m_handleRects[i].Contains(tempp))   
                {
                    return i;
                }
            }

            // Returning 2 makes the mouse handlers treat the press as grabbing the ruler body to
            // move it as a whole.
            return 2;
        }

        /// <summary>
        /// 点位置裁减
        /// </summary>
        /// <param name="startPoint"></param>
        /// <param name="endPoint"></param>
        private void ClipRuler(ref Point startPoint, ref Point endPoint)
        {
            // Works in screen coordinates: the valid rectangle is shifted by CONST_X/CONST_Y, and
            // any coordinate outside it is set one pixel inside the edge. With Left 0, Width 320
            // and CONST_X 201, X 150 becomes 202, X 600 becomes 520 and X 300 stays. Each
            // coordinate is clamped on its own, so a ruler pushed against an edge can change
            // length.
            if (startPoint.X < m_rectValid.Left + CONST_X)
                startPoint.X = m_rectValid.Left + CONST_X+1;
            if (startPoint.X > m_rectValid.Left + m_rectValid.Width + CONST_X)
                startPoint.X = m_rectValid.Left + m_rectValid.Width + CONST_X-1;
            if (endPoint.X < m_rectValid.Left + CONST_X)
                endPoint.X = m_rectValid.Left + CONST_X+1;
            if (endPoint.X > m_rectValid.Left + m_rectValid.Width + CONST_X)
                endPoint.X = m_rectValid.Left + m_rectValid.Width + CONST_X-1;
            if (startPoint.Y < m_rectValid.Top + CONST_Y)
                startPoint.Y = m_rectValid.Top + CONST_Y+1;
            if (startPoint.Y > m_rectValid.Top + m_rectValid.Height + CONST_Y)
                startPoint.Y = m_rectValid.Top + m_rectValid.Height + CONST_Y-1;
            if (endPoint.Y < m_rectValid.Top + CONST_Y)
                endPoint.Y = m_rectValid.Top + CONST_Y+1;
            if (endPoint.Y > m_rectValid.Top + m_rectValid.Height + CONST_Y)
                endPoint.Y = m_rectValid.Top + m_rectValid.Height + CONST_Y-1;
        }

        /// <summary>
        /// 所有Ruler的操作都没有真正地改变ruler的坐标,因为窗体上不force repaint,很难重画ruler
        /// 这里使用ControlPaint.DrawReversibleLine在窗体的很上至的位置绘制出ruler,最后如果确实
        /// 有变化，再force repaint,以不稀烂的操作画出新的ruler,而这里只是在视图改变事件(鼠标事
        /// 件)中有如下的变化：紧密相连的绘制了三条线：原始ruler线相反值，current ruler线(与原始
        /// ruler线相同)，current ruler线相同值;用以了纯（起始位置无变化）真正移动ruler的显示表
        /// 象;但是如果要移动Handle的话,原来的位置都没有绘制成白线,而是显示了线端点的圆点(如果有的
        /// 话,如果在创建ruler时已经绘制了端点亮圆点,则多绘制一次白色圆点,怀疑windows绘制帧缓存中
        /// 对此时的圆点绘制做了处理)
        /// 打个比方：ruler起始位置到目前位置移动了一段，在移动的过程中只是覆盖绘制了两个运动位置差，
        /// 而这个移动了的线段上的区域仍然还保持着原先绘制ruler时的样子(尽管移动了很远也没有用白色
        /// 绘制)
        /// </summary>
        /// <param name="width">移动的宽度</param>
        /// <param name="height">移动的高度</param>
        private void DrawMovingTracker(int width, int height)
        {
            // Works on a copy of the struct, so m_rpCurPos is not changed. The whole ruler is
            // offset by the drag distance, then by CONST_X + m_leftMargin and CONST_Y to reach
            // screen coordinates before clipping.
            RulerPos temppos = m_rpCurPos;
            temppos.Begin.X = temppos.Begin.X + width + CONST_X + m_leftMargin;
            temppos.Begin.Y = temppos.Begin.Y + height + CONST_Y;
            temppos.End.X = temppos.End.X + width + CONST_X + m_leftMargin;
            temppos.End.Y = temppos.End.Y + height + CONST_Y;
            ClipRuler(ref temppos.Begin, ref temppos.End);
            // DrawReversibleLine draws in screen coordinates, and drawing the same line a second
            // time restores the pixels. That is why OnMouseMove draws the previous position again
            // before drawing the new one.
            ControlPaint.DrawReversibleLine(temppos.Begin, temppos.End, System.Drawing.Color.Empty);
        }
        
        /// <summary>
        /// 当点击或者拖动handle的时候，使用白线在窗体上绘制形状变化的ruler
        /// </summary>
        private void DrawCurTracker(int px, int py)
        {
            // Copies the stored ruler into screen coordinates and replaces only the dragged
            // endpoint with (px, py), which callers pass already in screen coordinates.
            // m_curHandleIndex 0 replaces Begin; any other value replaces End.
            RulerPos temppos = m_rpCurPos;
            temppos.Begin.X = temppos.Begin.X + CONST_X + m_leftMargin;
            temppos.Begin.Y = temppos.Begin.Y + CONST_Y;
            temppos.End.X = temppos.End.X + CONST_X + m_leftMargin;
            temppos.End.Y = temppos.End.Y + CONST_Y;
            if (m_curHandleIndex == 0)
            {
                temppos.Begin.X = px;
                temppos.Begin.Y = py;
            }
            else
            {
                temppos.End.X = px;
                temppos.End.Y = py;
            }
            ClipRuler( ref temppos.Begin, ref temppos.End);
            ControlPaint.DrawReversibleLine( temppos.Begin,  temppos.End, System.Drawing.Color.Empty);
        }
        #endregion Inner Functions

        #region Methods
        /// <summary>
        /// 处理Ruler鼠标按下事件
        /// </summary>
        /// <param name="p">相对窗体的鼠标点击位置</param>
        public void OnMouseDown(object sender, MouseEventArgs e, Point p)
        {
			// Only the left button starts a drag. m_curHandleIndex is not computed here; it is
			// left by the last hover pass of OnMouseMove, or is 2 after OnMouseUp.
			if (e.Button == MouseButtons.Left)
			{
                // Mouse points arrive in screen coordinates and lose CONST_X/CONST_Y here;
                // CheckRulerSelected removes m_leftMargin itself.
                m_IsRulerSelected = CheckRulerSelected(p.X - CONST_X, p.Y - CONST_Y);
                //使用拖动思想-在查找此点的ruler前已经存在ruler，则不为所有这个ruler，返回(不产生新的ruler)
                if (m_IsRulerSelected == false && this.HaveRuler == true)
                {
                    return;
                }

                //此点不存在ruler,因此产生新的ruler(起始终点都一样(先把起始终点设为点击位置))
                if (m_IsRulerSelected == false)
                {
                    m_startPoint.X = p.X - CONST_X;
                    m_startPoint.Y = p.Y - CONST_Y;
                }
				else
				{
                    //对点击的ruler操作按照具体操作柄设置ruler的操作起始位置：根据三个操作柄的设计
                    //决定起始和终点; 第三个操作柄则假设producing了一个设一个新的起始点和新的终点
					switch (m_curHandleIndex)
					{
						case 0:
							// For handle 0, the dragged end is held in m_startPoint and the fixed
							// end in m_curPoint, the reverse of handle 1. Later code therefore
							// reads the dragged end from m_startPoint for 0 and from m_curPoint
							// for 1.
							m_startPoint.X = m_rpCurPos.Begin.X + m_leftMargin;
							m_startPoint.Y = m_rpCurPos.Begin.Y;
							m_curPoint.X = m_rpCurPos.End.X;
							m_curPoint.Y = m_rpCurPos.End.Y;
							break;
						case 1:
							m_startPoint.X = m_rpCurPos.Begin.X;
							m_startPoint.Y = m_rpCurPos.Begin.Y;
							m_curPoint.X = m_rpCurPos.End.X + m_leftMargin;
							m_curPoint.Y = m_rpCurPos.End.Y;
							break;
						case 2:
							// For a body drag, both points start at the press location, so the
							// offset m_curPoint - m_startPoint stays zero until the mouse moves.
							m_startPoint.X = p.X - CONST_X;
							m_startPoint.Y = p.Y - CONST_Y;
							m_curPoint.X = p.X - CONST_X;
							m_curPoint.Y = p.Y - CONST_Y;
							break;
					}
				}
                // Set only after a hit or a new-ruler start. The pressed branch of OnMouseMove and
                // the commit in OnMouseUp both require it.
                m_bIsMouseDown = true;
			}
        }

        /// <summary>
        /// 处理Ruler鼠标移动事件
        /// </summary>
        /// <param name="p">鼠标点击points</param>
        public void OnMouseMove(object sender, MouseEventArgs e,  Point p)
        {
            // A held button means dragging; otherwise the else branch only hit-tests and sets the
            // cursor.
            if (m_bIsMouseDown == true)
            {
                //使用拖动思想-在查找此点的ruler前已经存在ruler，则不为所有这个ruler，返回(不产生线的移动操作)
                if (m_IsRulerSelected == false && this.HaveRuler == true)
                {
                    return;
                }
                //如果是第（第一次按下的和鼠标弹起间）Nth次move跑到forms范围外，m_curPoint点是大范围的数（第>1时）;
                //--------使用DrawMovingTracker;如果点击ruler的操作点为center，前后背景色的转换
                //--------使用DrawCurTracker;DrawMovingTracker只绘制一条红色线，白色背景原上除了在第一次按下和
                //鼠标弹起产生，其他都没有绘制;而DrawCurTracker绘制白线（包括原来的线端点位置-可见原来线端点）,和红线
                if (m_curPoint.X > 0)
                {
                    // 中心操作柄
                    if (m_IsRulerSelected == true && m_curHandleIndex == 2)
                    {
                        // This first draw repeats the line at the previous offset, which erases it
                        // before the points are updated below. The enclosing test skips the erase
                        // whenever m_curPoint.X is zero or negative.
                        DrawMovingTracker(m_curPoint.X - m_startPoint.X, m_curPoint.Y - m_startPoint.Y);
                    }
                    else if (m_IsRulerSelected == true)
                    {
                        // For handle 0 the previous dragged end is in m_startPoint, and for handle
                        // 1 it is in m_curPoint. The CONST offsets are added back because
                        // DrawCurTracker expects screen coordinates.
                        if (m_curHandleIndex == 0)
                            DrawCurTracker(m_startPoint.X + CONST_X, m_startPoint.Y + CONST_Y);
                        else
                            DrawCurTracker(m_curPoint.X + CONST_X, m_curPoint.Y + CONST_Y);
                    }
                }

                // A brand-new ruler only tracks the current point; no reversible line is drawn for
                // it during the drag.
                if (m_IsRulerSelected == false)
                {//此点没有ruler(相当于新生成一个ruler,比较所有的事件)
                    m_curPoint.X = p.X - CONST_X;
                    m_curPoint.Y = p.Y - CONST_Y;
                }
                else
                {
                    // Stores the new mouse position in the same slots OnMouseDown used:
                    // m_startPoint for handle 0, and m_curPoint for handles 1 and 2.
                    switch (m_curHandleIndex)
                    {
                        case 0:
                            m_startPoint.X = p.X - CONST_X;
                            m_startPoint.Y = p.Y - CONST_Y;
                            break;
                        case 1:
                            m_curPoint.X = p.X - CONST_X;
                            m_curPoint.Y = p.Y - CONST_Y;
                            break;
                        case 2:
                            m_curPoint.X = p.X - CONST_X;
                            m_curPoint.Y = p.Y - CONST_Y;
                            break;
                    }
                }
                if (m_IsRulerSelected == true && m_curHandleIndex == 2)
                {// 中心操作柄
                    // Draws the line at the new offset. Together with the erase above, this leaves
                    // the screen showing the line at the latest mouse position.
                    DrawMovingTracker(m_curPoint.X - m_startPoint.X, m_curPoint.Y - m_startPoint.Y);
                    return;
                }
                if (m_IsRulerSelected == true)
                {
                    // p is already in screen coordinates, so it goes to DrawCurTracker unchanged.
                    DrawCurTracker(p.X, p.Y);
                    return;
                }
			}
			else
			{
                // 根据鼠标位置定义指针样式
                m_IsRulerSelected = CheckRulerSelected(p.X - CONST_X, p.Y - CONST_Y);
                if (m_IsRulerSelected == true)
                {
                    //激活ruler工具(给类内部的handle数组赋值,分别在点击的ruler的起始位置和终点位置,分别圈出一个handle小矩形正方形)
                    ActivateRuler();
                    //获得点击的handle位置(p.X,p.Y既不在起始点的handle内，又不在终点的handle内，返回handle位置编号 handle = m_handleRects.Length)
                    m_curHandleIndex = SearchHandle(p.X - CONST_X, p.Y - CONST_Y);
                    // b45 is true when both coordinate differences share a sign, so the endpoint
                    // cursor matches the line's slope. Begin (0,0) to End (10,10) gives 100, so
                    // NW-SE; End (10,-10) gives -100, so NE-SW. Horizontal or vertical rulers give
                    // 0 and the NE-SW cursor.
                    bool b45 = (((m_rpCurPos.Begin.X - m_rpCurPos.End.X) * (m_rpCurPos.Begin.Y - m_rpCurPos.End.Y) > 0) ? true : false);
                    switch (m_curHandleIndex)
                    {
                        case 0:
                            if (b45 == true)
                                Cursor.Current = Cursors.SizeNWSE;
                            else
                                Cursor.Current = Cursors.SizeNESW;
                            break;
                        case 1:
                            if (b45 == true)
                                Cursor.Current = Cursors.SizeNWSE;
                            else
                                Cursor.Current = Cursors.SizeNESW;
                            break;
                        case 2:
                            Cursor.Current = Cursors.SizeAll;
                            break;
                    }
                }
                else    
                {// 此点距离那个ruler都很远，产生默认的cusor
                    // Resetting to the body value means a later press does not reuse an endpoint
                    // index from an earlier hover.
                    m_curHandleIndex = 2;// 中心操作柄
                    Cursor.Current = Cursors.Default;
                }
            }
        }   
        
        /// <summary>
        /// 处理Ruler鼠标弹起事件
        /// </summary>
        public void OnMouseUp(object sender, MouseEventArgs e, Point p)
        {
            //多以使用鼠标弹起作为判断ruler最终位置和绘制的判断依据，而实际的move操作清晰度不够，产生了捕获注释但没有实际
            //绘制线段的现象：只在绘制最后绘制出来，真正将某一中间位置变成白线在视图上显示的操作都被覆盖了
            //不过，在DotMatrix框架中，绘制白线移动(C#使用反转线绘制函数画线段)只在画出新的线段之前首先会擦除原线段
            //(首先移动线段，然后画出新线段;如果移动线段只是在mouse move中的白线绘制，在mouse down中做一次起始线段
            //位置清除操作，其他什么位置都不要做操作，这样才形成原线段彻底擦除和新线段白色显示出来的感觉(c#中精确
            //擦除工作不好做-考虑了几种方法都不能彻底解决；反转线绘制方式的效率太低-所以白色线段显示也不是真正白色
            //线段-它只是根据显示的内容反转的线段，将红色背景显示成黑色线段)，
            //但实际上之所以一直画出的掩盖了正确的表现形式是因为新的位置的线段画出后wnd白色(与pannel相反)将原先的又
            //加了一层覆盖，相当于什么都没有操作，所以一直现实新线段)
			if (this.m_bIsMouseDown==true && e.Button == MouseButtons.Left)
			{
                // 为没有选择的ruler服务，不产生新的ruler操作
                if (m_IsRulerSelected == false && this.HaveRuler == true)
                {
                    return;
                }

                // 将鼠标弹起设为false，为mouse move操作做好准备
                m_bIsMouseDown = false;

                // rulerpos keeps the pre-drag position so it can be restored if the clipped result
                // turns out too short.
                RulerPos curpos,rulerpos = this.m_rpCurPos;
                curpos.Begin = new Point(0,0);
                curpos.End = new Point(0,0);
                // A body move shifts both ends by the offset of the last move position from the
                // press point. Press at (50,40) and last move at (70,45) move Begin (10,10) to
                // (30,15).
                if (m_IsRulerSelected == true && m_curHandleIndex == 2)
                {// 中心操作柄
                    //鼠标移动的中心操作柄，增加鼠标移动后的距离(ok)
                    curpos.Begin.X = m_rpCurPos.Begin.X + m_curPoint.X - m_startPoint.X;
                    curpos.Begin.Y = m_rpCurPos.Begin.Y + m_curPoint.Y - m_startPoint.Y;
                    curpos.End.X = m_rpCurPos.End.X + m_curPoint.X - m_startPoint.X;
                    curpos.End.Y = m_rpCurPos.End.Y + m_curPoint.Y - m_startPoint.Y;

                    ClipRuler(ref m_rpCurPos.Begin, ref m_rpCurPos.End);
                }
                else
                {
                    //首先按照传入的起始mousedown点处理，对鼠标起始位置(没有移动的位置)做操作，在mouseDown操作
                    //中已经做了一次操作，但这里又做了一次赋值，为什么不做一次clip操作，维持m_startPoint和m_curPoint两点之间
                    //点的distance不变？
                    switch (m_curHandleIndex)
                    {
                        // An endpoint drag replaces only that end with the release point, after
                        // removing CONST_X/CONST_Y and m_leftMargin. Case 2 in this branch is a
                        // ruler drawn from scratch, running from the press point to the release
                        // point.
                        case 0:
                            curpos.Begin.X = p.X - CONST_X - m_leftMargin;
                            curpos.Begin.Y = p.Y - CONST_Y;
                            curpos.End = m_rpCurPos.End;
                            break;
                        case 1:
                            curpos.Begin = m_rpCurPos.Begin;
                            curpos.End.X = p.X - CONST_X - m_leftMargin;
                            curpos.End.Y = p.Y - CONST_Y;
                            break;
                        case 2:
                            curpos.Begin = m_startPoint;
                            curpos.End.X = p.X - CONST_X;
                            curpos.End.Y = p.Y - CONST_Y;
                            break;
                    }
                }
                //********确定鼠标按下后至鼠标弹起后坐标变化量但不超过minimize width/height
                if (Math.Abs(curpos.Begin.X - curpos.End.X) > MIN_WIDTH || Math.Abs(curpos.Begin.Y - curpos.End.Y) > MIN_HEIGHT)
                {
                    // Converts to screen coordinates so ClipRuler can compare against the shifted
                    // valid rectangle; the lines below convert back for storage.
                    curpos.Begin.X = curpos.Begin.X + CONST_X + m_leftMargin;
                    curpos.Begin.Y = curpos.Begin.Y + CONST_Y;
                    curpos.End.X = curpos.End.X + CONST_X + m_leftMargin;
                    curpos.End.Y = curpos.End.Y + CONST_Y;

                    //碰到x limit的时候，位置重合:位置重合，下面的判断不会通过的
                    ClipRuler(ref curpos.Begin, ref curpos.End);

                    m_rpCurPos = curpos;
                    m_rpCurPos.Begin.X -= (CONST_X + m_leftMargin);
                    m_rpCurPos.Begin.Y -= CONST_Y;
                    m_rpCurPos.End.X -= (CONST_X + m_leftMargin);
                    m_rpCurPos.End.Y -= CONST_Y;                   

                    // 即使超出了最小范围，但可能碰到x limit后就小于了，所以需要再次判断
                    // 到底是暂时偏移复位还是将操作真正变成结果
                    if (Math.Abs(curpos.Begin.X - curpos.End.X) > MIN_WIDTH || Math.Abs(curpos.Begin.Y - curpos.End.Y) > MIN_HEIGHT)
                    {
                        // Draws the committed line once with the reversible pen at its final
                        // screen position and marks that a ruler now exists.
                        ControlPaint.DrawReversibleLine(curpos.Begin, curpos.End, System.Drawing.Color.Empty);
                        this.HaveRuler = true;
                    }   //否则hold操作在判断前的值
                    else
                        m_rpCurPos = rulerpos;
                }
            }

			// Runs for every mouse-up that does not return early, including right-button releases.
			// The next hover pass therefore starts unpressed and unselected with handle index 2.
			m_bIsMouseDown		= false;
            m_IsRulerSelected   = false;

            m_curHandleIndex = 2;
        }

        /// <summary>
        /// 标尺绘制函数
        /// </summary>
        /// <param name="_g">绘图工具</param>
        internal void Draw(Graphics _g, Control _parent)
        {
            //标尺等分数必须大于0
            if (m_nDivide <= 0)
                return;

            // A new 2-pixel pen is created on each call and disposed at the end.
            Pen pen = new Pen(m_color, 2);
            // The stored points are shifted by m_leftMargin only for this call and shifted back at
            // the end, so m_rpCurPos stays margin-free between calls.
            m_rpCurPos.Begin.X += m_leftMargin;
            m_rpCurPos.End.X   += m_leftMargin;
            _g.DrawLine(pen, m_rpCurPos.Begin, m_rpCurPos.End);

            // Has room for MAX_DIVIDE + 1 ticks, one per division boundary, so the loop stays
            // inside the array only while m_nDivide is at most 50.
            RulerPos[] rplineRules = new RulerPos[MAX_DIVIDE + 1];
            RulerPos rpLine = new RulerPos();
            RulerPos rpBegin = new RulerPos();
            RulerPos rpEnd = new RulerPos();
            double dSinTheta = 0, dCosTheta = 0;
            // Each tick is MIN_HEIGHT (6) pixels long.
            int nLength = MIN_HEIGHT;
        
            rpLine.Begin = (Point)m_rpCurPos.Begin;	// top left
            rpLine.End   = (Point)m_rpCurPos.End;	// bottom right

		
            rpBegin.Begin.X = (int)rpLine.Begin.X;
            rpBegin.Begin.Y = (int)rpLine.Begin.Y;
            rpEnd.Begin.X = (int)rpLine.End.X;
            rpEnd.Begin.Y = (int)rpLine.End.Y;

            // length holds the squared distance between the ends; its square root is taken below.
            int length = (rpLine.Begin.X - rpLine.End.X) * (rpLine.Begin.X - rpLine.End.X) + (rpLine.Begin.Y - rpLine.End.Y) * (rpLine.Begin.Y - rpLine.End.Y);

            // These are the cosine and sine of the ruler's direction from Begin to End.
            dCosTheta = (float)(rpLine.End.X - rpLine.Begin.X) / Math.Sqrt((double)length);
            dSinTheta = (float)(rpLine.End.Y - rpLine.Begin.Y) / Math.Sqrt((double)length);

            for (int i = 0; i <= m_nDivide; i++)
            {
                // Tick i sits i/m_nDivide of the way along the line and extends 6 pixels along
                // (sin, -cos), perpendicular to it. With Begin (0,100), End (100,100) and
                // m_nDivide 4, cos is 1 and sin is 0, giving ticks at x 0, 25, 50, 75 and 100 from
                // y 100 up to y 94. Math.Floor(v + 0.5) rounds to the nearest pixel, with halves
                // going up.
                rplineRules[i].Begin.X = (int)Math.Floor(rpLine.Begin.X + (float)(rpEnd.Begin.X - rpBegin.Begin.X) / m_nDivide * i + 0.5);
                rplineRules[i].Begin.Y = (int)Math.Floor(rpLine.Begin.Y + (float)(rpEnd.Begin.Y - rpBegin.Begin.Y) / m_nDivide * i + 0.5);
                rplineRules[i].End.X = (int)Math.Floor(rpLine.Begin.X + (float)(rpEnd.Begin.X - rpBegin.Begin.X) / m_nDivide * i + nLength * dSinTheta + 0.5);
                rplineRules[i].End.Y = (int)Math.Floor(rpLine.Begin.Y + (float)(rpEnd.Begin.Y - rpBegin.Begin.Y) / m_nDivide * i - nLength * dCosTheta + 0.5);

                rplineRules[i].Begin.X = (int)Math.Floor(rpLine.Begin.X + (float)(rpEnd.Begin.X - rpBegin.Begin.X) / m_nDivide * i+0.5);
                rplineRules[i].Begin.Y = (int)Math.Floor(rpLine.Begin.Y + (float)(rpEnd.Begin.Y - rpBegin.Begin.Y) / m_nDivide * i + 0.5);
                rplineRules[i].End.X = (int)Math.Floor(rpLine.Begin.X + (float)(rpEnd.Begin.X - rpBegin.Begin.X) / m_nDivide * i + nLength * dSinTheta + 0.5);
                rplineRules[i].End.Y = (int)Math.Floor(rpLine.Begin.Y + (float)(rpEnd.Begin.Y - rpBegin.Begin.Y) / m_nDivide * i - nLength * dCosTheta + 0.5);

                // Only the tick tips are clamped to the parent's client area; the base on the
                // ruler is not clamped.
                if (rplineRules[i].End.X < 0)
                    rplineRules[i].End.X = 0;
                if (rplineRules[i].End.Y < 0)
                    rplineRules[i].End.Y = 0;

                if (rplineRules[i].End.X > _parent.ClientRectangle.Width)
                    rplineRules[i].End.X = _parent.ClientRectangle.Width;
                if (rplineRules[i].End.Y > _parent.ClientRectangle.Height)
                    rplineRules[i].End.Y = _parent.ClientRectangle.Height;

                _g.DrawLine(pen, rplineRules[i].Begin, rplineRules[i].End);
            }

            pen.Dispose();
            // Undoes the temporary margin shift made at the start of this method.
            m_rpCurPos.Begin.X -= m_leftMargin;
            m_rpCurPos.End.X   -= m_leftMargin;
        }

		/// <summary>
		/// Recomputes only CONST_X; CONST_Y keeps its construction value. When bPAL is true,
		/// CONST_X is 36 larger than when it is false, based on the active form's location if there
		/// is one.
		/// </summary>
		public void UpdateCoordinate(bool bPAL)
		{
			if (Form.ActiveForm == null)
			{
				if(bPAL)
					CONST_X = 237;
				else
					CONST_X = 201;
			}
			else
			{
				if(bPAL)
				CONST_X = Form.ActiveForm.Location.X + 201 + 36;
				else
					CONST_X =  Form.ActiveForm.Location.X + 201;
			}
		}


        /// <summary>
        /// Ruler操作柄矩形区域
        /// </summary>
		internal RECT GetHandleRect(KHandleType H)
		{
			// Returns a HandleSize (8 by 8) box centred on the chosen endpoint in stored,
			// margin-free coordinates. Begin (100,50) gives Left 96, Top 46, Right 104, Bottom 54,
			// which is smaller than the 10-pixel hit boxes from ActivateRuler.
			RECT handle = new RECT();

            if (H == KHandleType.handleBegin)
			{
                handle.Left = m_rpCurPos.Begin.X - HandleSize.Width / 2;
                handle.Top  = m_rpCurPos.Begin.Y - HandleSize.Height / 2;
			}
			else
			{
                handle.Left = m_rpCurPos.End.X - HandleSize.Width / 2;
                handle.Top  = m_rpCurPos.End.Y - HandleSize.Height / 2;
			}
			handle.Right  = handle.Left + HandleSize.Width;
			handle.Bottom = handle.Top  + HandleSize.Height;

			return handle;
		}

        /// <summary>
        /// Replaces both endpoints and the division count directly, with no clipping, no
        /// minimum-length check and no redraw; the view must repaint before Draw shows the change.
        /// </summary>
        internal void SetRulerPos( Point ptBegin, Point ptEnd, int nDivide)
        {
            m_rpCurPos.Begin = ptBegin;
            m_rpCurPos.End  = ptEnd;
            m_nDivide = nDivide;
        
        }
        #endregion Methods
    }
}
