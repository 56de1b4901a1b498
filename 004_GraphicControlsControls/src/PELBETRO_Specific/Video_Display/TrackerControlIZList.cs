using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace GraphicControls.Controls.PELBETRO_Specific.Video_Display
{
	/// <summary>
	/// Summary description for TrackerControlList.
	/// Class for the management of all the TrackerControl objects inside a VideoDisplayControl.
	/// </summary>
	public class TrackerControlIZList : GraphicControls.Controls.PELBETRO_Specific.Parent.ParentUserControl
  {
    //随机Timer Id值，避免与Intellizone.cs中timerid的值有冲突
    private const int WM_TIMER_INVALIDATE_AREA = 1890;
    /// <summary>
    /// One second after the last alarm draw, WndProc kills the timer and raises
    /// OnRefreshAlarmBlockHandler so the owner repaints without the alarm blocks.
    /// </summary>
    private const int TIMER_INTERVAL = 1000;

    //定义函数和常量
    [DllImport("user32")]
    private static extern int SetTimer(IntPtr hwnd, int nIDEvent, int uElapse, TimerProc TimerCSC);
    [DllImport("user32")]
    private static extern int KillTimer(IntPtr hwnd, int nIDEvent);
    /// <summary>
    /// Standard Windows message number for WM_TIMER; WndProc compares m.Msg against it.
    /// </summary>
    public const int WM_TIMER = 0x0113;

		#region Definition of Events
    public event TrackerControlEventHandler TrackerEvent;

    //通知父窗口重绘raw handle
    public delegate void RefreshAlarmBlockDelegate(object sender);
    public event RefreshAlarmBlockDelegate OnRefreshAlarmBlockHandler;
		#endregion
    private Rectangle m_clientRect; ///< rect of the client (the image in the center) of VideoDisplayControl
    private int m_leftMargin;       ///< leftMargin (refer to VideoDisplayControl)
		private Rectangle[] m_handleRects;  ///< the 8 handles on a tracker
		private int m_handleWidth;		///< the size of the handles
		private Color m_handleColor;	///< the color of the handle
		private int m_curHandleIndex;	///< index of the current handle (-1 indicates no handle)
    private Size m_minRectSize; ///< the minimum size of a tracker rectangle
    private ArrayList m_trackerArray;	///< the list contains all the TrackerControl objects

    private int m_maxTrackerNumber; ///< the max tracker control number can be added to a VideoDisplayControl

		private int m_curTrackerIndex;	///< index of the current TrackerControl Object (-1 indicates no tracker should receive the event)
		private bool m_bIsMouseDown;	///< flag of the mouse status
		private Point m_startPoint; ///< the drag src position
		private Point m_curPoint;		///< current position of the drag operation
    private Color m_trackerColor;      ///< the color of a tracker, default is Green
		private Color m_activeTrackerColor; ///< the color (of boundary line) of the active tracker

    private int m_nChannelId;       ///< the channel id of the window in which this track control is shown.

    /// <summary>
    /// Starts with no trackers, MaxTrackerNumber 0 and no active tracker or handle. With
    /// MaxTrackerNumber left at 0, OnMouseDown never starts a new tracker.
    /// </summary>
    public TrackerControlIZList()
    {
      m_clientRect = new Rectangle(0, 0, 0, 0);
      m_leftMargin = 0;
      m_handleRects = new Rectangle[8];
      for (int i = 0; i < 8; i++)
      {
        m_handleRects[i] = new Rectangle(0, 0, 0, 0);
      }
      m_handleWidth = 5;
      m_handleColor = Color.DarkBlue;
      m_activeTrackerColor = Color.Red;
      m_trackerColor = Color.Green;
      m_minRectSize = new Size(10, 10);
      m_maxTrackerNumber = 0;
      m_bIsMouseDown = false;
      m_startPoint = new Point(0, 0);
      // (-1, -1) marks "no drag frame drawn yet"; OnMouseMove only erases a previous frame when X
      // is not -1.
      m_curPoint = new Point(-1, -1);
      m_trackerArray = new ArrayList();
      m_curTrackerIndex = -1;
      m_curHandleIndex = -1;
    }

    //raw handle alarm 信息点绘需要刷新绘图
    public void Draw(Graphics _g, Control _parent)
    {
      // Trackers are drawn first, so the handles and alarm blocks drawn afterwards appear on top
      // of the zone outlines.
      DrawTrackers(_g, _parent);

      // The index can be stale after a removal, so it is range-checked before the handle
      // rectangles are rebuilt.
      if ((m_curTrackerIndex >= 0)&&(m_curTrackerIndex < m_trackerArray.Count))
      {
        ActivateTracker(((TrackerControlIZ)m_trackerArray[m_curTrackerIndex]).Rect);
        DrawHandle(_g, _parent);
      }

      for (int i = 0; i < m_trackerArray.Count; i++)
      {
        TrackerControlIZ tt = (TrackerControlIZ)m_trackerArray[i];
        // Alarm is a one-shot flag: it is cleared once its blocks are drawn, so each alarm is
        // shown on only one paint.
        if (tt.Alarm == true)
        {
          DrawAlarmRect(_g,tt.IntelliZoneBlockAlarmSetting);
          tt.Alarm = false;
          // Killing before setting restarts the one-second countdown, so the refresh fires one
          // second after the latest alarm, not the first one.
          KillTimer(this.Handle, WM_TIMER_INVALIDATE_AREA);
          SetTimer(this.Handle, WM_TIMER_INVALIDATE_AREA, TIMER_INTERVAL, null);
        }
      }
    }

    /// <summary>
    /// Draws each alarm block as a yellow outline with its value in black at (px, py). The
    /// coordinates are used as given, with no RectangleToClient conversion.
    /// </summary>
    private void DrawAlarmRect(Graphics _g, ArrayList _allBlockAlarmInfo)
    {
      for (int i = 0; i < _allBlockAlarmInfo.Count; i++)
      {
        IntelliZoneBlockAlarmParams tp = (IntelliZoneBlockAlarmParams )_allBlockAlarmInfo[i];

        // Right and bottom are converted to a width and height, e.g. left 10, right 30 gives width
        // 20. If right is less than left the width is negative.
        Rectangle rt = new Rectangle(tp.left , tp.top , tp.right - tp.left, tp.bottom - tp.top);
        Point p = new Point(tp.px, tp.py);
        string value = tp.mvalue.ToString();

        using (Pen pen = new Pen(Color.Yellow))
        {
          _g.DrawRectangle(pen, rt);
        }

        using (Font font = new Font("Arial", 8.0f))
        {
          SizeF s = _g.MeasureString(value, font);

          _g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;

          using (Brush bh = new SolidBrush(Color.Black))
          {
            _g.DrawString(value,font, bh , p.X,p.Y);
          }
        }
      }
    }

		#region Basic Operations
		// public functions
		/// <summary>
		/// Set the information about client size (in which TrackerControls can be added)
		/// </summary>
		/// <param name="_rect">the rect of the client window</param>
		/// <param name="_leftMargin">the left margin (used in VideoDisplayControl)</param>
		public void SetClientSizeInfo(Rectangle _rect, int _leftMargin)
		{
			m_clientRect = _rect;
			m_leftMargin = _leftMargin;
		}

		/// <summary>
		/// the event handle of MouseDown event
		/// </summary>
		/// <param name="sender">the sender object</param>
		/// <param name="e">event</param>
		/// <param name="p">the mouse positon ofr MouseDown event</param>
		public void OnMouseDown(object sender, MouseEventArgs e, Point p)
		{
			if (e.Button == MouseButtons.Left)
			{
        // Guards against an index left stale by a list change between MouseMove and MouseDown; the
        // press is dropped.
        if (m_curTrackerIndex >= m_trackerArray.Count)
        {
          m_curTrackerIndex = -1;
          return;
        }

				if (m_curTrackerIndex == -1)  //mouseDown in new tracker area, create a new tracker
				{
          // Once the limit is reached, a press outside every tracker starts nothing, and
          // m_bIsMouseDown stays false.
          if (m_trackerArray.Count >= m_maxTrackerNumber) // max tracker number reached
          {
            return;
          }
					m_startPoint.X = p.X;
					m_startPoint.Y = p.Y;
				}
				else //mouse down in an tracker, do not create a new one
				{
					Rectangle rt = ((TrackerControlIZ)m_trackerArray[m_curTrackerIndex]).Rect;
					switch (m_curHandleIndex)
					{
						case 0: //top left
						case 1: //top
						{
							// For the top-left and top handles, the fixed anchor is the
							// bottom-right corner. Each pair of cases below anchors the corner
							// opposite the handle.
							m_startPoint.X = rt.X + rt.Width;
							m_startPoint.Y = rt.Y + rt.Height;
							m_curPoint.X = rt.X;
							m_curPoint.Y = rt.Y;
							break;
						}
						case 2: //top right
						case 3: //right
						{
							m_startPoint.X = rt.X;
							m_startPoint.Y = rt.Y + rt.Height;
							m_curPoint.X = rt.X + rt.Width;
							m_curPoint.Y = rt.Y;
							break;
						}
						case 4: //bottom right
						case 5: //bottom
						{
							m_startPoint.X = rt.X;
							m_startPoint.Y = rt.Y;
							m_curPoint.X = rt.X + rt.Width;
							m_curPoint.Y = rt.Y + rt.Height;
							break;
						}
						case 6: //bottmo left
						case 7: //left
						{
							m_startPoint.X = rt.X + rt.Width;
							m_startPoint.Y = rt.Y;
							m_curPoint.X = rt.X;
							m_curPoint.Y = rt.Y + rt.Height;
							break;
						}
						// A press inside a tracker but off its handles starts a move. Start and
						// cur are the same point, so the move vector begins at (0, 0).
						case -1: //mouse down in a tracker area, and no handle
						{
							m_startPoint.X = p.X;
							m_startPoint.Y = p.Y;
							m_curPoint.X = p.X;
							m_curPoint.Y = p.Y;
							break;
						}
					}
				}
				m_bIsMouseDown = true;
			}
		}

		/// <summary>
		/// the event handler of MouseMove event
		/// </summary>
		/// <param name="sender">the sender object</param>
		/// <param name="e">event</param>
		/// <param name="p">the mouse position for MouseMove</param>
    public void OnMouseMove(object sender, MouseEventArgs e, Point p, bool ViewInfoOnly)
		{
      if ((m_bIsMouseDown)&&(ViewInfoOnly == false))
			{
        if (m_curTrackerIndex >= m_trackerArray.Count)
        {
          m_curTrackerIndex = -1;
          return;
        }

        // DrawReversibleFrame XORs onto the screen, so drawing the same rectangle a second time
        // erases it. The first move has nothing to erase yet.
        if (m_curPoint.X != -1) // not the first MouseMove event
        {
          if ((m_curTrackerIndex != -1) && (m_curHandleIndex == -1))
          {
            DrawMovingTracker(m_curTrackerIndex, new Size(m_curPoint.X - m_startPoint.X, m_curPoint.Y - m_startPoint.Y));
          }
          else
          {
            DrawCurTracker(m_curPoint);
          }
        }

        if (m_curTrackerIndex == -1) // MouseDown in new tracker area, follow the mouse
        {
          m_curPoint.X = p.X;
          m_curPoint.Y = p.Y;
        }
        else
				{
					switch (m_curHandleIndex)
					{
						case 0: //top left
            case 2: //top right
            case 4: //bottom right
            case 6: //bottmo left
              {
                m_curPoint.X = p.X;
                m_curPoint.Y = p.Y;
                break;
              }
						// Edge handles change only one coordinate; the other stays on the opposite
						// corner set in OnMouseDown, which locks that dimension.
						case 1: //top
            case 5: //bottom
            {
              m_curPoint.Y = p.Y;
              break;
            }
            case 3: //right
            case 7: //left
            {
              m_curPoint.X = p.X;
              break;
            }
            case -1: //mouse down in a tracker area, and no handle
            {
              m_curPoint.X = p.X;
              m_curPoint.Y = p.Y;
              break;
            }
					}
				}
        if ((m_curTrackerIndex != -1) && (m_curHandleIndex == -1))
        {
          DrawMovingTracker(m_curTrackerIndex, new Size(m_curPoint.X - m_startPoint.X, m_curPoint.Y - m_startPoint.Y));
        }
        else
        {
          DrawCurTracker(m_curPoint);
        }
			}

			//Mouse Up or no button down status, only change the cursor and activate tracker frame
			else
			{
				//check the mouse is in an existed tracker area or not
        m_curTrackerIndex = SearchCurTracker(new Point(p.X,p.Y));
				if (m_curTrackerIndex >= 0) //mouse in an existed tracker area
				{
					ActivateTracker(((TrackerControlIZ)m_trackerArray[m_curTrackerIndex]).Rect);
					//check the mouse is on the tracker or the handles, chage the cursor accordingly
					m_curHandleIndex = SearchHandle(new Point(p.X,p.Y));
					switch (m_curHandleIndex)
					{
            case 0: //top left
            case 4: //bottom right
            {
              System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.SizeNWSE;
              break;
            }
            case 1: //top
            case 5: //bottom
            {
              System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.SizeNS;
              break;
            }
            case 2: //top right
            case 6: //bottmo left
            {
              System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.SizeNESW;
              break;
            }
            case 3: //right
            case 7: //left
            {
              System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.SizeWE;
              break;
            }
            case -1: // no handle, mouse in the middle part of tracker
            {
              System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.SizeAll;
              break;
            }
            default:
            {
              break;
            }
					}
				}
				else //mouse in no existed tracker area
				{
					m_curHandleIndex = -1;
					System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
				}
			}
		}

		/// <summary>
		/// the event handler of MouseUp event
		/// </summary>
		/// <param name="sender">the sender object</param>
		/// <param name="e">event</param>
		/// <param name="p">the mouse position for MouseUp</param>
    public void OnMouseUp(object sender, MouseEventArgs e, Point p, bool ViewInfoOnly)
		{
			if ((m_bIsMouseDown) && (e.Button == MouseButtons.Left))
			{
        if (m_curTrackerIndex >= m_trackerArray.Count)
        {
          m_curTrackerIndex = -1;
          return;
        }

				Point pt = new Point(0, 0);
				Rectangle rt = new Rectangle(0, 0, 0, 0);
        // The placeholder stays in tc only when a new tracker is being created; the resize
        // branches read tc.Rect only for an existing tracker.
        TrackerControlIZ tc = new TrackerControlIZ();
				//if MouseDown is in an exist tracker area, release this tracker
				if (m_curTrackerIndex > -1)
				{
          tc = (TrackerControlIZ)m_trackerArray[m_curTrackerIndex];
					m_trackerArray.RemoveAt(m_curTrackerIndex);
				}

				//check to move tracker
				if ((m_curTrackerIndex > -1)&&(m_curHandleIndex == -1)) //mouse down in an exist tracker area but not on any handle
				{
          // In view-only mode a move leaves the tracker where it was. It is still removed and
          // added again, and a change event is raised.
          if (ViewInfoOnly == true)
          {
            pt.X =  tc.Rect.X;
            pt.Y =  tc.Rect.Y;
          }
          else
          {
  					// The tracker is offset by the drag vector, e.g. rect at (50, 40), drag from
  					// (100, 100) to (120, 90) gives origin (70, 30).
  					pt.X =  tc.Rect.X + m_curPoint.X - m_startPoint.X;
            pt.Y =  tc.Rect.Y + m_curPoint.Y - m_startPoint.Y;
          }
					rt = new Rectangle(pt, tc.Rect.Size);
				}
				else //move the edge of the tracker
				{
          if (ViewInfoOnly == true) //just move the origin of the tracker
          {
            // A tracker removed above is put back at its old index, and the state is reset before
            // returning.
            if (m_curTrackerIndex > -1)
            {
              m_trackerArray.Insert(m_curTrackerIndex, tc);
            }
            m_bIsMouseDown = false;
            m_curPoint.X = -1;
            m_curPoint.Y = -1;
            m_curTrackerIndex = -1;
            m_curHandleIndex = -1;
            return;
          }

					switch (m_curHandleIndex)
					{
						case -1: //original MouseDown outside of the tracker control
                 // of original tracker if any, or mouse down in new tracker control area
						case 0: //top left
						case 2: //top right
						case 4: //bottom right
						case 6: //bottmo left
						{
							// Normalises the rectangle so either drag direction works, e.g. start
							// (100, 80), release (60, 120) gives (60, 80, 40, 40).
							pt.X = (m_startPoint.X < p.X) ? m_startPoint.X : p.X;
							pt.Y = (m_startPoint.Y < p.Y) ? m_startPoint.Y : p.Y;
							rt = new Rectangle(pt.X,pt.Y,Math.Abs(p.X - m_startPoint.X),Math.Abs(p.Y - m_startPoint.Y));
							break;
						}
						case 1: //top
						{
							pt.X = tc.Rect.X;
							// The height is measured from the anchor, the old bottom edge, so a
							// drag past it produces a flipped band with a positive height.
							pt.Y = (p.Y < tc.Rect.Y + tc.Rect.Height) ? p.Y : tc.Rect.Y + tc.Rect.Height;
							rt = new Rectangle(pt.X,pt.Y,tc.Rect.Width,Math.Abs(p.Y - m_startPoint.Y));
							break;
						}
						case 3: //right
						{
							pt.X = (p.X < tc.Rect.X) ? p.X : tc.Rect.X;
							pt.Y = tc.Rect.Y;
							rt = new Rectangle(pt.X,pt.Y,Math.Abs(p.X - m_startPoint.X),tc.Rect.Height);
							break;
						}
						case 5: //bottom
						{
							pt.X = tc.Rect.X;
							pt.Y = (p.Y < tc.Rect.Y) ? p.Y : tc.Rect.Y;
							rt = new Rectangle(pt.X,pt.Y,tc.Rect.Width,Math.Abs(p.Y - m_startPoint.Y));
							break;
						}
						case 7: //left
						{
							pt.X = (p.X <= tc.Rect.X + tc.Rect.Width) ? p.X : tc.Rect.X + tc.Rect.Width;
							pt.Y = tc.Rect.Y;
							rt = new Rectangle(pt.X,pt.Y,Math.Abs(p.X - m_startPoint.X),tc.Rect.Height);
							break;
						}
						default:
						{
							break;
						}
					}
				}

				// Erases the last XOR frame drawn during the drag before the list is changed.
				ControlPaint.DrawReversibleFrame(rt, Color.Empty, FrameStyle.Thick);

				//add a new tracker
				if (CheckAndClipTracker(ref rt)) // the size of tracker is big enough
				{
          if ((m_curTrackerIndex == -1)&&(ViewInfoOnly == false))
					{
            // The new ID equals the current count, which keeps IDs dense from 0 as long as
            // removals renumber the trackers above them.
            TrackerControlIZ ttemp = new TrackerControlIZ(m_trackerArray.Count, rt);
            // Each tracker carries a one-bit mask for this window's channel, e.g. channel 3 gives
            // 0x8. Channel ids from 0 to 63 fit in the ulong.
            ttemp.CHANMASK = (((ulong)1) << m_nChannelId);
						m_trackerArray.Add(ttemp);

            if (TrackerEvent != null)	//send event to the VideoDisplayControl
						{
							TrackerEvent(this, new TrackerControlEventArgs(TRACKER_ACTION.TRACKER_ADD, ttemp.ID));
						}
					}
					else  // change the existing tracker
					{
            tc.Rect = rt;
            m_trackerArray.Add(tc);

            if (TrackerEvent != null)	//send event to the VideoDisplayControl
            {
              TrackerEvent(this, new TrackerControlEventArgs(TRACKER_ACTION.TRACKER_CHANGE, tc.ID));
            }
          }
				}
				else if (m_curTrackerIndex > -1) //the changed tracker is not large enough,
				{									//just remove the orignal tracker (if any) and do not create a new tracker
          // After a removal, IDs above the removed one shift down by one so that IDs stay equal to
          // 0..Count-1. The indexer depends on this.
          foreach (TrackerControlIZ tt in m_trackerArray)
          {
            if (tt.ID > tc.ID)
            {
              tt.ID -= 1;
            }
          }

          if (TrackerEvent != null)	//send event to the VideoDisplayControl
          {
            TrackerEvent(this, new TrackerControlEventArgs(TRACKER_ACTION.TRACKER_REMOVE, tc.ID));
          }
        }
      }

      //update the status of the TrackerControlList
      m_bIsMouseDown = false;
      // Resets to "no drag in progress" so the next move does not try to erase a frame.
      m_curPoint.X = -1;
      m_curPoint.Y = -1;
      m_curTrackerIndex = -1;
      m_curHandleIndex = -1;
    }

    public void OnMouseLeave(object sender, System.EventArgs e)
    {
      m_curTrackerIndex = -1;
    }
		#endregion

		#region Auxilary Operations
    /// <summary>
		/// clip tracker according to the client rect
		/// </summary>
		/// <param name="_rect">the tracker to be clipped</param>
		/// <returns>false indicates the client can not hold this tracker anymore (too small)</returns>
		private bool CheckAndClipTracker(ref Rectangle _rect)
		{
			//clip
			_rect.Intersect(new Rectangle(m_clientRect.X + m_leftMargin, m_clientRect.Y,
                                    m_clientRect.Width - 2*m_leftMargin, m_clientRect.Height));

			//check nothing left in cleint
			if ((_rect.Width < m_minRectSize.Width)||(_rect.Height < m_minRectSize.Height))
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// compute the handles rect based on _rect, to activate the tracker
		/// </summary>
		/// <param name="_rect">rect to parse for handles</param>
		private void ActivateTracker(Rectangle _rect)
		{
			// Handles sit inside the tracker bounds; the side handles are centred, e.g. width 40
			// with 5-pixel handles puts the top handle at X + 17.
			int w = _rect.Width;
			int h = _rect.Height;

			//top left
			m_handleRects[0].X = _rect.X;
			m_handleRects[0].Y = _rect.Y;
			m_handleRects[0].Width = m_handleWidth;
			m_handleRects[0].Height = m_handleWidth;

			//top
			m_handleRects[1].X = _rect.X + (w - m_handleWidth)/2;
			m_handleRects[1].Y = _rect.Y;
			m_handleRects[1].Width = m_handleWidth;
			m_handleRects[1].Height = m_handleWidth;

			//top right
			m_handleRects[2].X = _rect.X + w - m_handleWidth;
			m_handleRects[2].Y = _rect.Y;
			m_handleRects[2].Width = m_handleWidth;
			m_handleRects[2].Height = m_handleWidth;

			//right
			m_handleRects[3].X = _rect.X + w - m_handleWidth;
			m_handleRects[3].Y = _rect.Y + (h - m_handleWidth)/2;
			m_handleRects[3].Width = m_handleWidth;
			m_handleRects[3].Height = m_handleWidth;

			//bottom right
			m_handleRects[4].X = _rect.X + w - m_handleWidth;
			m_handleRects[4].Y = _rect.Y + h - m_handleWidth;
			m_handleRects[4].Width = m_handleWidth;
			m_handleRects[4].Height = m_handleWidth;

			//bottom
			m_handleRects[5].X = _rect.X + (w - m_handleWidth)/2;
			m_handleRects[5].Y = _rect.Y + h - m_handleWidth;
			m_handleRects[5].Width = m_handleWidth;
			m_handleRects[5].Height = m_handleWidth;

			//bottom left
			m_handleRects[6].X = _rect.X;
			m_handleRects[6].Y = _rect.Y + h - m_handleWidth;
			m_handleRects[6].Width = m_handleWidth;
			m_handleRects[6].Height = m_handleWidth;

			//left
			m_handleRects[7].X = _rect.X;
			m_handleRects[7].Y = _rect.Y + (h - m_handleWidth)/2;
			m_handleRects[7].Width = m_handleWidth;
			m_handleRects[7].Height = m_handleWidth;
		}

		/// <summary>
		/// draw the tracker handles on _g
		/// </summary>
		/// <param name="_g">the graphics object</param>
		private void DrawHandle(Graphics _g, Control _parent)
		{
			using (Brush handleBrush = new SolidBrush(m_handleColor))
			{
				//top left
				_g.FillRectangle(handleBrush, _parent.RectangleToClient(m_handleRects[0]));

				//top
				_g.FillRectangle(handleBrush, _parent.RectangleToClient(m_handleRects[1]));

				//top right
				_g.FillRectangle(handleBrush, _parent.RectangleToClient(m_handleRects[2]));

				//right
				_g.FillRectangle(handleBrush, _parent.RectangleToClient(m_handleRects[3]));

				//bottom right
				_g.FillRectangle(handleBrush, _parent.RectangleToClient(m_handleRects[4]));

				//bottom
				_g.FillRectangle(handleBrush, _parent.RectangleToClient(m_handleRects[5]));

				//bottom left
				_g.FillRectangle(handleBrush, _parent.RectangleToClient(m_handleRects[6]));

				//left
				_g.FillRectangle(handleBrush, _parent.RectangleToClient(m_handleRects[7]));
			}
		}

		/// <summary>
		/// draw all the trackers, and change the color of the last tracker
		/// </summary>
		/// <param name="_g">the graphics object</param>
		private void DrawTrackers(Graphics _g, Control _parent)
		{
			// The last item in the list is drawn in the active color. OnMouseUp moves an edited
			// tracker to the end of the list, so the last one edited is the one highlighted.
			int totalCount = m_trackerArray.Count;
			for (int i = 0; i < totalCount - 1; i++)
			{
				using (Pen pen = new Pen(m_trackerColor,2))
				{
					_g.DrawRectangle(pen,_parent.RectangleToClient(((TrackerControlIZ)m_trackerArray[i]).Rect));
				}
			}
			if (totalCount > 0)
			{
				using (Pen pen = new Pen(m_activeTrackerColor,2))
				{
					_g.DrawRectangle(pen,_parent.RectangleToClient(((TrackerControlIZ)m_trackerArray[totalCount - 1]).Rect));
				}
			}
		}

		/// <summary>
		/// draw a newly created tracker
		/// </summary>
		/// <param name="_curPoint">the current point in the move which creates the new tracker</param>
		private void DrawCurTracker(Point _curPoint)
		{
			Rectangle rt = new Rectangle(m_startPoint.X,m_startPoint.Y,
																	_curPoint.X - m_startPoint.X, _curPoint.Y - m_startPoint.Y);
			ControlPaint.DrawReversibleFrame(rt, Color.Empty, FrameStyle.Thick);
		}

		/// <summary>
		/// draw a moving tracker
		/// </summary>
		/// <param name="_index">id of the moving tracker</param>
		/// <param name="_vector">moving vector of the tracker, not the edge rect point </param>
		private void DrawMovingTracker(int _index, Size _vector)
		{
			if ((_index < 0)||(_index >= m_trackerArray.Count))
			{
				return;
			}

			Rectangle rt = ((TrackerControlIZ)m_trackerArray[_index]).Rect;
			rt.X += _vector.Width;
			rt.Y += _vector.Height;

			ControlPaint.DrawReversibleFrame(rt, Color.Empty, FrameStyle.Thick);
		}

		/// <summary>
		/// Search the tracker area containing the _point. If more than one contains the point, return the last created tracker
		/// </summary>
		/// <param name="_point">point to be test</param>
		/// <returns>the id (= index in TrackerControlArray) of the tracker containing _point</returns>
		private int SearchCurTracker(Point _point)
		{
			//check the last created tracker first
			for (int i = m_trackerArray.Count - 1; i >= 0; i--)
			{
				if (((TrackerControlIZ)m_trackerArray[i]).Rect.Contains(_point))
				{
					return i;
				}
			}
			return -1;
		}

		/// <summary>
		/// check whether _point is in the area of a handle i.e. the area for resizing a tracker
		/// </summary>
		/// <param name="_point">point to be check</param>
		/// <returns>the id (= index in TrackerControl m_handleRects) of the handle</returns>
		private int SearchHandle(Point _point)
		{
			for (int i = 0; i < 8; i++)
			{
				if (m_handleRects[i].Contains(_point))
				{
					return i;
				}
			}
 			return -1;
		}
    #endregion

    #region Access properities
    /// <summary>
    /// indexer
    /// </summary>
    public new TrackerControlIZ this[int _id]
    {
      get
      {
        // The bounds check treats _id as an index, but the lookup is by ID; the two agree only
        // while IDs are dense from 0.
        if ((_id < 0)||(_id >= m_trackerArray.Count))
        {
          return null;
        }
        return GetTrackerByID(_id);
      }
      set 
      {
        int index = GetIndexByID(_id);
        if (index != -1)
        {
          m_trackerArray[index] = value;
        }
      }
    }

    /// <summary>
    /// get the tracker with ID = _id from TrackerControlList
    /// </summary>
    /// <param name="id">id of the TrackerControl</param>
    /// <returns>the TrackerControl object corresponding to _id</returns>
    public TrackerControlIZ GetTrackerByID(int id)
    {
      foreach (TrackerControlIZ tt in m_trackerArray)
      {
        if (tt.ID == id)
        {
          return tt;
        }
      }
      return null;
    }

    /// <summary>
    /// get the index (in TrackerControlList)  of the TrackerControlObject with ID == _id
    /// </summary>
    /// <param name="id">ID of the TrackerControlObject</param>
    /// <returns>index of the TrackerControlObject, -1 indicates no tracker found</returns>
    public int GetIndexByID(int id)
    {
      for (int i = 0; i < m_trackerArray.Count; i++)
      {
        if (((TrackerControlIZ)m_trackerArray[i]).ID == id)
        {
          return i;
        }
      }
      return -1;
    }

		/// <summary>
		/// add a tracker control object
		/// </summary>
		/// <param name="_tc">the tracker to be added</param>
		public void Add(TrackerControlIZ _tc)
		{
			m_trackerArray.Add (_tc);
		}

		/// <summary>
		/// remove a tracker control object
		/// </summary>
		/// <param name="_tc">the tracker to be removed</param>
		public void Remove(TrackerControlIZ _tc)
		{
			// Renumbers the remaining IDs to stay dense after a removal.
			m_trackerArray.Remove(_tc);
			//update the id
			foreach (TrackerControlIZ tt in m_trackerArray)
			{
				if (tt.ID > _tc.ID)
				{
					tt.ID -= 1;
				}
			}
		}

		/// <summary>
		/// get the Count of TrackerControls in the list
		/// </summary>
		public int Count
		{
			get { return m_trackerArray.Count; }
		}

    /// <summary>
    /// Only the refresh timer is handled here. Any other WM_TIMER is not passed to the base class,
    /// and exceptions are swallowed.
    /// </summary>
    protected override void WndProc(ref Message m)
    {
      try
      {
        int nTimerId;

        switch (m.Msg)
        {
          case WM_TIMER:
            {
              nTimerId = (int)m.WParam;
              if (nTimerId == WM_TIMER_INVALIDATE_AREA)
              {
                KillTimer(this.Handle, nTimerId);
                if (OnRefreshAlarmBlockHandler != null)
                  OnRefreshAlarmBlockHandler(this);
              }
            }
            break;
          default:
            {
              base.WndProc(ref m);
            }
            break;
        }
      }
      catch (Exception e)
      {
        Type tp = e.GetType();
      }
    }

    public int MaxTrackerNumber
    {
      get { return m_maxTrackerNumber; }
      set { m_maxTrackerNumber = value; }
    }
    
    public int ChannelID
    {
      get { return m_nChannelId; }
      set { m_nChannelId = value; }
    }
		#endregion
  }

  public class IntelliZoneBlockAlarmParams
  {
    public int id;
    public int mvalue;
    public int px;
    public int py;
    public int left;
    public int top;
    public int right;
    public int bottom;
    public int Chid;
    public IntelliZoneBlockAlarmParams()
    { }
  }

  class ThreadIntelliZoneBlockAlarmEventArgs : System.EventArgs
  {
    internal ArrayList mBlockAlarm;
    public ThreadIntelliZoneBlockAlarmEventArgs(ArrayList _mblockalarm)
    { mBlockAlarm = _mblockalarm; }
  }
}
