/*
 * Keeps a list of rectangular trackers over a video view and lets the mouse draw new ones, move
 * them, or resize them by eight handles. A hover in OnMouseMove picks the tracker and handle,
 * OnMouseDown fixes an anchor, later moves redraw a rubber-band frame, and OnMouseUp clips the
 * result, edits the list and raises TrackerEvent. These calls share the index, handle and point
 * fields, so they must arrive in that order. Rectangles are kept in screen coordinates: drawing
 * converts them with RectangleToClient, and ControlPaint.DrawReversibleFrame works on the screen.
 * A one-second timer clears the alarm flags that Draw uses to show motion blocks.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;

namespace GraphicControls.Controls.PELBETRO_Specific.Video_Display
{
	public class TrackerControlList
	{
		/// <summary>
		/// Area that trackers are clipped to, with m_leftMargin trimmed from both its left and
		/// right sides.
		/// </summary>
		private Rectangle m_clientRect;
		private int m_leftMargin;
		/// <summary>
		/// Eight handle squares, clockwise from the top-left corner: 0 top-left, 1 top-middle, 2
		/// top-right, 3 right-middle, 4 bottom-right, 5 bottom-middle, 6 bottom-left, 7
		/// left-middle.
		/// </summary>
		private Rectangle[] m_handleRects;
		private int m_handleWidth;
		private Color m_handleColor;
		/// <summary>
		/// Handle under the cursor, or -1 when none is; with a tracker selected, -1 means a move
		/// rather than a resize.
		/// </summary>
		private int m_curHandleIndex;
		private Size m_minRectSize;
		/// <summary>
		/// The last entry is drawn in the active colour, and OnMouseUp re-adds an edited tracker at
		/// the end.
		/// </summary>
		private ArrayList m_trackerArray;
		/// <summary>
		/// In normal mode, the most trackers OnMouseDown lets the user create; in text-overlay
		/// mode, the number of preset slots it scans for an empty one.
		/// </summary>
		private int m_maxTrackerNumber;
		/// <summary>
		/// Index of the tracker under the cursor, or -1; set by a hover in OnMouseMove and reset
		/// after each mouse up.
		/// </summary>
		private int m_curTrackerIndex;
		private bool m_bIsMouseDown;
		/// <summary>
		/// Fixed corner of the rubber band; the opposite corner when a handle is dragged.
		/// </summary>
		private Point m_startPoint;
		/// <summary>
		/// Moving corner of the rubber band; X == -1 means no frame has been drawn yet, so there is
		/// nothing to erase.
		/// </summary>
		private Point m_curPoint;
		private Color m_trackerColor;
		private Color m_activeTrackerColor;
		private bool m_bIsTextOverlay;
		/// <summary>
		/// Slot in text-overlay mode whose zero-sized rectangle receives the next drawn rectangle.
		/// </summary>
		private int m_TOEmptyTrackerIndex;
		/// <summary>
		/// Bit position set in the CHANMASK of every tracker created by the mouse.
		/// </summary>
		private int m_nChannelId;
		private TrackerControlEventHandler m_trackerEventHandler;
		private System.Timers.Timer drawAlarmTimer;
		
		public event TrackerControlEventHandler TrackerEvent
		{
			// The add and remove accessors are synchronized on the instance, so subscribers can
			// change from several threads.
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				m_trackerEventHandler += value;
			}
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				m_trackerEventHandler -= value;
			}
		}

		public TrackerControlList()
		{
			m_clientRect = new Rectangle( 0, 0, 0, 0 );
			m_leftMargin = 0;

			m_handleRects = new Rectangle[8];
			for ( int i = 0; i < 8; i++ )
			{
				this.m_handleRects[i] = new Rectangle(0, 0, 0, 0);
			}
			m_handleWidth = 5;
			m_handleColor = Color.DarkBlue;
			m_activeTrackerColor = Color.Red;
			m_trackerColor = Color.Green;

			m_minRectSize = new Size( 10, 10 );
			m_maxTrackerNumber = 0;
			m_bIsMouseDown = false;
			m_startPoint = new Point( 0, 0 );
			m_curPoint = new Point( -1, -1 );
			m_trackerArray = new ArrayList();
			m_curTrackerIndex = -1;
			m_curHandleIndex = -1;
			m_bIsTextOverlay = false;
			m_TOEmptyTrackerIndex = -1;

			// Fires every 1000 ms, but only after StartDrawAlarmRectTimer; System.Timers.Timer
			// raises Elapsed on a thread-pool thread.
			this.drawAlarmTimer = new System.Timers.Timer(1000);
			this.drawAlarmTimer.Elapsed += new System.Timers.ElapsedEventHandler(this.drawAlarmTimer_Elapsed);
		}

		/// <summary>
		/// Paints all tracker outlines, then the handles of the hovered tracker, then the alarm
		/// blocks of each tracker whose Alarm flag is set.
		/// </summary>
		public void Draw( Graphics _g, Control _parent )
		{
			DrawTrackers( _g, _parent );
			if ( m_curTrackerIndex >= 0 && m_curTrackerIndex < m_trackerArray.Count )
			{
				// Handles are recomputed from the current rectangle, because moves and resizes
				// change it after the last hover.
				ActivateTracker( ((TrackerControl)m_trackerArray[m_curTrackerIndex]).Rect );
				DrawHandle( _g, _parent );
			}
			for( int i = 0 ; i < m_trackerArray.Count ; ++i)
			{
				if(((TrackerControl)m_trackerArray[i]).Alarm)
				{
					DrawAlarmRect( _g , ((TrackerControl)m_trackerArray[i]).MotionDetectBlockAlarmSetting);
				}
			}
		}

		/// <summary>
		/// Each block is outlined in yellow and its mbvalue is written in black at (bpx, bpy).
		/// These coordinates go to the Graphics unchanged, unlike tracker rectangles. Example:
		/// bleft 10, bright 30 gives width 20.
		/// </summary>
		private void DrawAlarmRect( Graphics _g , System.Collections.ArrayList _allBlockAlarmInfo)
		{
			for(int i = 0 ; i < _allBlockAlarmInfo.Count;i++)
			{
				//Draw the alarm rect
				MotionDetectBlockAlarmParams pInfo = (MotionDetectBlockAlarmParams)_allBlockAlarmInfo[i];
				Rectangle rect = new Rectangle(pInfo.bleft,
					pInfo.btop,
					pInfo.bright-pInfo.bleft,
					pInfo.bbottom-pInfo.btop);

				Point point = new Point (pInfo.bpx,pInfo.bpy);
				string		 str = pInfo.mbvalue.ToString();

				using( Pen pen = new Pen(Color.Yellow))
				{
					_g.DrawRectangle( pen, rect);							
				}					

				using (Font font = new Font("Arial",8))
				{
					
					SizeF stringSize = _g.MeasureString( str,font );
					// This setting stays on the passed Graphics after the method returns.
					_g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
					using (Brush brush = new SolidBrush(Color.Black))
					{
						_g.DrawString( str, font, brush, (float)point.X,(float)point.Y);
					}
				}

			}
		}
		
		public void SetClientSizeInfo( Rectangle _rect, int _leftMargin )
		{
			m_clientRect = _rect;
			m_leftMargin = _leftMargin;
		}

		/// <summary>
		/// Starts a drag. It relies on the preceding hover in OnMouseMove to have set
		/// m_curTrackerIndex and m_curHandleIndex.
		/// </summary>
		public void OnMouseDown( object sender, MouseEventArgs e, Point p )
		{
			if ( e.Button == MouseButtons.Left )
			{
				// The list may have shrunk since the hover, so a stale index cancels the press.
				if ( m_curTrackerIndex >= m_trackerArray.Count )
				{
					m_curTrackerIndex = -1;
					return;
				}
				if ( m_curTrackerIndex == -1 )
				{
					// The loop keeps the last empty slot among the first m_maxTrackerNumber
					// entries. Example: slots 1 and 3 empty gives 3. With no empty slot, the press
					// is ignored.
					if ( m_bIsTextOverlay == true )
					{
						m_TOEmptyTrackerIndex = -1;
						for ( int i = 0; i < m_maxTrackerNumber; i++ )
						{
							if ( ((TrackerControl)m_trackerArray[i]).Rect.Width == 0 ||
									((TrackerControl)m_trackerArray[i]).Rect.Height == 0 )
							{
								m_TOEmptyTrackerIndex = i;
							}
						}
						if ( m_TOEmptyTrackerIndex == -1 )
						{
							return;
						}
					}
					else
					{
						// In normal mode, creation is refused once the list holds
						// m_maxTrackerNumber entries.
						if ( m_trackerArray.Count  >= m_maxTrackerNumber )
						{
							return;
						}
					}
					// A new rectangle is anchored at the press point; m_curPoint stays -1, so the
					// first move has no frame to erase.
					m_startPoint.X = p.X;
					m_startPoint.Y = p.Y;
				}
				else
				{
					Rectangle _rt = ((TrackerControl)m_trackerArray[m_curTrackerIndex]).Rect;
					// The anchor is the corner opposite the grabbed handle, and m_curPoint starts
					// at the grabbed corner. Edge handles share their corner's case: handle 1
					// anchors at bottom-right like 0, and OnMouseMove then changes only Y.
					switch ( m_curHandleIndex )
					{
						case 0:
						case 1:
							m_startPoint.X = _rt.X + _rt.Width;
							m_startPoint.Y = _rt.Y + _rt.Height;
							m_curPoint.X = _rt.X;
							m_curPoint.Y = _rt.Y;
							break;
						case 2:
						case 3:
							m_startPoint.X = _rt.X;
							m_startPoint.Y = _rt.Y + _rt.Height;
							m_curPoint.X = _rt.X + _rt.Width;
							m_curPoint.Y = _rt.Y;
							break;
						case 4:
						case 5:
							m_startPoint.X = _rt.X;
							m_startPoint.Y = _rt.Y;
							m_curPoint.X = _rt.X + _rt.Width;
							m_curPoint.Y = _rt.Y + _rt.Height;
							break;
						case 6:
						case 7:
							m_startPoint.X = _rt.X + _rt.Width;
							m_startPoint.Y = _rt.Y;
							m_curPoint.X = _rt.X;
							m_curPoint.Y = _rt.Y + _rt.Height;
							break;
						// A move starts with both points at the press point, so the offset
						// m_curPoint - m_startPoint begins at zero.
						case -1:
							m_startPoint.X = p.X;
							m_startPoint.Y = p.Y;
							m_curPoint.X = p.X;
							m_curPoint.Y = p.Y;
							break;
					}
				}
				m_bIsMouseDown = true;
			}
		}

		/// <summary>
		/// While dragging, it erases the previous reversible frame by drawing it again (XOR),
		/// updates m_curPoint, then draws the new frame. Otherwise it only hit-tests the hover and
		/// sets the cursor. ViewInfoOnly suppresses all drag feedback.
		/// </summary>
		public void OnMouseMove( object sender, MouseEventArgs e, Point p,bool ViewInfoOnly )
		{
			if ( m_bIsMouseDown && !ViewInfoOnly )
			{
				if ( m_curTrackerIndex >= m_trackerArray.Count )
				{
					m_curTrackerIndex = -1;
					return;
				}

				// Erase step: the frame drawn on the previous move is drawn again at the same
				// place, which removes it.
				if ( m_curPoint.X != -1 )
				{
					if ( m_curTrackerIndex != -1 && m_curHandleIndex == -1 )
					{
						this.DrawMovingTracker( m_curTrackerIndex, new Size( m_curPoint.X - m_startPoint.X, m_curPoint.Y - m_startPoint.Y ) );
					}
					else
					{
						this.DrawCurTracker( m_curPoint );
					}
				}

				if ( m_curTrackerIndex == -1 )
				{
					m_curPoint.X = p.X;
					m_curPoint.Y = p.Y;
				}
				else
				{
					Rectangle _rt = ((TrackerControl)m_trackerArray[m_curTrackerIndex]).Rect;
					// Corner handles follow both axes, 1 and 5 follow only Y, and 3 and 7 only X.
					// Example: dragging handle 3 to (250, 80) changes m_curPoint.X to 250 and
					// keeps its Y, so the frame keeps the tracker's height.
					switch ( m_curHandleIndex )
					{
						case 0:
						case 2:
						case 4:
						case 6:
							m_curPoint.X = p.X;
							m_curPoint.Y = p.Y;
							break;
						case 1:
						case 5:
							m_curPoint.Y = p.Y;
							break;
						case 3:
						case 7:
							m_curPoint.X = p.X;
							break;
						case -1:
							m_curPoint.X = p.X;
							m_curPoint.Y = p.Y;
							break;
					}
				}
				
				if ( m_curTrackerIndex != -1 && m_curHandleIndex == -1 )
				{
					this.DrawMovingTracker( m_curTrackerIndex, new Size( m_curPoint.X - m_startPoint.X, m_curPoint.Y - m_startPoint.Y ) );
				}
				else
				{
					this.DrawCurTracker( m_curPoint );
				}
			}
			else
			{
				// The hit test searches from the end of the list, so the tracker drawn last wins
				// where trackers overlap.
				m_curTrackerIndex = SearchCurTracker( new Point( p.X, p.Y ) );
				if ( m_curTrackerIndex >= 0 )
				{
					this.ActivateTracker(((TrackerControl)m_trackerArray[m_curTrackerIndex]).Rect);

					m_curHandleIndex = this.SearchHandle( new Point( p.X, p.Y ) );

					// The cursor shows the drag direction; -1 inside a tracker means a move.
					switch ( m_curHandleIndex )
					{
						case 0:
						case 4:
							Cursor.Current = Cursors.SizeNWSE;
							break;
						case 1:
						case 5:
							Cursor.Current = Cursors.SizeNS;
							break;
						case 2:
						case 6:
							Cursor.Current = Cursors.SizeNESW;
							break;
						case 3:
						case 7:
							Cursor.Current = Cursors.SizeWE;
							break;
						case -1:
							Cursor.Current = Cursors.SizeAll;
							break;
					}
				}
				else
				{
					m_curHandleIndex = -1;
					Cursor.Current = Cursors.Default;
				}
			}
		}

		/// <summary>
		/// Commits a left-button drag. An edited tracker is removed first and re-added at the end
		/// only if its new rectangle passes CheckAndClipTracker; otherwise the drag counts as a
		/// delete. All drag state is reset at the end in every case.
		/// </summary>
		public void OnMouseUp( object sender, MouseEventArgs e, Point p,bool ViewInfoOnly )
		{
			if ( m_bIsMouseDown && e.Button == MouseButtons.Left )
			{
				if ( m_curTrackerIndex >= m_trackerArray.Count )
				{
					m_curTrackerIndex = -1;
					return;
				}
				
				Point _tl = new Point( 0, 0 );
				Rectangle _rt = new Rectangle(0,0,0,0);
				TrackerControl _tc = new TrackerControl();
				// Removing the edited tracker here means it is re-added at the end on success, so
				// it becomes the active-coloured one.
				if ( m_curTrackerIndex > -1 )
				{
					_tc = (TrackerControl)m_trackerArray[m_curTrackerIndex];
					m_trackerArray.RemoveAt( m_curTrackerIndex );
				}
				// Move: the drag offset is added to the old position. Example: X 100, start 150,
				// release 170 gives X 120. ViewInfoOnly keeps the old position.
				if ( m_curTrackerIndex > -1 && m_curHandleIndex == -1 )
				{
					if ( ViewInfoOnly )
					{
						_tl.X = _tc.Rect.X;
						_tl.Y = _tc.Rect.Y;
					}
					else
					{
						_tl.X = _tc.Rect.X + m_curPoint.X - m_startPoint.X;
						_tl.Y = _tc.Rect.Y + m_curPoint.Y - m_startPoint.Y;
					}
					_rt = new Rectangle( _tl, _tc.Rect.Size );
				}
				else
				{
					// In view-only mode, a resize or new rectangle puts the tracker back at its
					// index and ends without any event.
					if ( ViewInfoOnly )
					{
						if ( m_curTrackerIndex > -1 )
						{
							m_trackerArray.Insert( m_curTrackerIndex, _tc );
						}
						m_bIsMouseDown = false;
						m_curPoint.X = -1;
						m_curPoint.Y = -1;
						m_curTrackerIndex = -1;
						m_curHandleIndex = -1;
						return;
					}
					// Edge handles keep the other axis and size from the anchor edge. Example for
					// handle 1: Y 50, height 40, anchor 90. A release at 70 gives top 70 and
					// height 20; a release at 100 gives top clamped to 90 and height 10, folding
					// the edge past the bottom.
					switch ( m_curHandleIndex )
					{
						case 1:
							_tl.X = _tc.Rect.X;
							_tl.Y = p.Y >= ( _tc.Rect.Y + _tc.Rect.Height ) ? ( _tc.Rect.Y + _tc.Rect.Height ) : p.Y;
							_rt = new Rectangle( _tl.X, _tl.Y, _tc.Rect.Width, Math.Abs( p.Y - m_startPoint.Y ) );
							break;
						case 3:
							_tl.X = p.X >= ( _tc.Rect.X ) ? ( _tc.Rect.X ) : p.X;
							_tl.Y = _tc.Rect.Y;
							_rt = new Rectangle( _tl.X, _tl.Y, Math.Abs( p.X - m_startPoint.X ), _tc.Rect.Height );
							break;
						case 5:
							_tl.X = _tc.Rect.X;
							_tl.Y = p.Y >= ( _tc.Rect.Y ) ? ( _tc.Rect.Y ) : p.Y;
							_rt = new Rectangle( _tl.X, _tl.Y, _tc.Rect.Width, Math.Abs( p.Y - m_startPoint.Y ) );
							break;
						case 7:
							_tl.X = p.X >= ( _tc.Rect.X + _tc.Rect.Width ) ? ( _tc.Rect.X + _tc.Rect.Width ) : p.X;
							_tl.Y = _tc.Rect.Y;
							_rt = new Rectangle( _tl.X, _tl.Y, Math.Abs( p.X - m_startPoint.X ), _tc.Rect.Height );
							break;
						// Corners, and new rectangles, are normalised from anchor and release
						// point. Example: anchor (200, 150) and release (120, 100) give (120, 100,
						// 80, 50).
						case -1:
						case 0:
						case 2:
						case 4:
						case 6:
							_tl.X = m_startPoint.X < p.X ? m_startPoint.X : p.X;
							_tl.Y = m_startPoint.Y < p.Y ? m_startPoint.Y : p.Y;
							_rt = new Rectangle( _tl.X, _tl.Y, Math.Abs( p.X - m_startPoint.X ),
								Math.Abs( p.Y - m_startPoint.Y ) );
							break;
					}
				}

				// Reversible frames XOR, so drawing at the final rectangle removes the last drag
				// frame where the two coincide.
				ControlPaint.DrawReversibleFrame( _rt, Color.Empty, FrameStyle.Thick );

				// The rectangle is clipped in place; if it ends up below the minimum size, a new
				// rectangle is dropped and an existing tracker is removed.
				if ( CheckAndClipTracker( ref _rt ) == true )
				{
					if ( m_curTrackerIndex == -1 )
					{
						// Text overlay reuses the slot chosen at mouse down instead of growing the
						// list.
						if ( m_bIsTextOverlay == true )
						{
							((TrackerControl)m_trackerArray[m_TOEmptyTrackerIndex]).Rect = _rt;
							if ( m_trackerEventHandler != null )
							{
								m_trackerEventHandler( this, new TrackerControlEventArgs( TRACKER_ACTION.TRACKER_ADD, ((TrackerControl)m_trackerArray[m_TOEmptyTrackerIndex]).ID ) );
							}
						}
						else
						{
							// The new ID is the current count, which keeps IDs 0..Count-1 while
							// removals renumber. Example: channel 3 gives CHANMASK 8.
							TrackerControl _trackerControl = new TrackerControl( this.m_trackerArray.Count, _rt );
							_trackerControl.CHANMASK		= 1UL << m_nChannelId;
							this.m_trackerArray.Add( _trackerControl );
							if ( m_trackerEventHandler != null )
							{
								m_trackerEventHandler( this, new TrackerControlEventArgs( TRACKER_ACTION.TRACKER_ADD, _trackerControl.ID ) );
							}
						}
					}
					else
					{
						_tc.Rect = _rt;
						m_trackerArray.Add( _tc );
						if ( m_trackerEventHandler != null )
						{
							m_trackerEventHandler( this, new TrackerControlEventArgs( TRACKER_ACTION.TRACKER_CHANGE, _tc.ID ) );
						}
					}
				}
				else if ( m_curTrackerIndex > -1 )
				{
					// In text overlay, the slot stays in the list with a zero rectangle, so a
					// later press can refill it.
					if ( m_bIsTextOverlay == true )
					{
						_tc.Rect = new Rectangle(0,0,0,0);
						m_trackerArray.Add( _tc );
					}
					else
					{
						// Higher IDs shift down by one to stay contiguous. Example: removing ID 1
						// from 0, 1, 2 turns 2 into 1.
						foreach ( TrackerControl tc in this.m_trackerArray )
						{
							if ( tc.ID > _tc.ID )
							{
								tc.ID -= 1;
							}
						}
					}

					if ( m_trackerEventHandler != null )
					{
						m_trackerEventHandler( this, new TrackerControlEventArgs( TRACKER_ACTION.TRACKER_REMOVE, _tc.ID ) );
					}
				}

			}
			// This reset runs for every button, including presses that never started a drag.
			m_bIsMouseDown = false;
			m_curPoint.X = -1;
			m_curPoint.Y = -1;
			m_curTrackerIndex = -1;
			m_curHandleIndex = -1;
		}

		/// <summary>
		/// Clearing the index stops a later press from acting on a tracker the cursor has left.
		/// </summary>
		public void OnMouseLeave( object sender, EventArgs e )
		{
			m_curTrackerIndex = -1;
		}

		/// <summary>
		/// Intersects the rectangle with the client area minus the margin on each side, then checks
		/// the minimum size. Example: client X 0, width 400, margin 20 gives 20..380. With no
		/// overlap the rectangle becomes empty and fails.
		/// </summary>
		private bool CheckAndClipTracker( ref Rectangle _rect )
		{
			_rect.Intersect( new Rectangle( m_clientRect.X + m_leftMargin, m_clientRect.Y, 
				m_clientRect.Width - 2 * m_leftMargin, m_clientRect.Height ) );
			
			if ( _rect.Width < m_minRectSize.Width || _rect.Height < m_minRectSize.Height )
			{
				return false;
			}
			else
			{
				return true;
			}
		}

		/// <summary>
		/// Places the eight handles inside the rectangle's border. Example: X 100, width 50, handle
		/// 5 gives a middle handle at 100 + 45/2 = 122.
		/// </summary>
		private void ActivateTracker( Rectangle _rect )
		{
			int _width = _rect.Width;
			int _height = _rect.Height;
			m_handleRects[0].X = _rect.X;
			m_handleRects[0].Y = _rect.Y;
			m_handleRects[0].Width = m_handleWidth;
			m_handleRects[0].Height = m_handleWidth;
			m_handleRects[1].X = _rect.X + ( _width - m_handleWidth ) / 2;
			m_handleRects[1].Y = _rect.Y;
			m_handleRects[1].Width = m_handleWidth;
			m_handleRects[1].Height = m_handleWidth;
			m_handleRects[2].X = _rect.X + _width - m_handleWidth;
			m_handleRects[2].Y = _rect.Y;
			m_handleRects[2].Width = m_handleWidth;
			m_handleRects[2].Height = m_handleWidth;
			m_handleRects[3].X = _rect.X + _width - m_handleWidth;
			m_handleRects[3].Y = _rect.Y + ( _height - m_handleWidth ) / 2;
			m_handleRects[3].Width = m_handleWidth;
			m_handleRects[3].Height = m_handleWidth;
			m_handleRects[4].X = _rect.X + _width - m_handleWidth;
			m_handleRects[4].Y = _rect.Y + _height - m_handleWidth;
			m_handleRects[4].Width = m_handleWidth;
			m_handleRects[4].Height = m_handleWidth;
			m_handleRects[5].X = _rect.X + ( _width - m_handleWidth ) / 2;
			m_handleRects[5].Y = _rect.Y + _height - m_handleWidth;
			m_handleRects[5].Width = m_handleWidth;
			m_handleRects[5].Height = m_handleWidth;
			m_handleRects[6].X = _rect.X;
			m_handleRects[6].Y = _rect.Y + _height - m_handleWidth;
			m_handleRects[6].Width = m_handleWidth;
			m_handleRects[6].Height = m_handleWidth;
			m_handleRects[7].X = _rect.X;
			m_handleRects[7].Y = _rect.Y + ( _height - m_handleWidth ) / 2;
			m_handleRects[7].Width = m_handleWidth;
			m_handleRects[7].Height = m_handleWidth;
		}

		/// <summary>
		/// Handles come from the last ActivateTracker call and are converted from screen to client
		/// coordinates.
		/// </summary>
		private void DrawHandle( Graphics _g, Control _parent )
		{
			using ( Brush br = new SolidBrush(m_handleColor) )
			{
				_g.FillRectangle( br, _parent.RectangleToClient( m_handleRects[0] ) );
				_g.FillRectangle( br, _parent.RectangleToClient( m_handleRects[1] ) );
				_g.FillRectangle( br, _parent.RectangleToClient( m_handleRects[2] ) );
				_g.FillRectangle( br, _parent.RectangleToClient( m_handleRects[3] ) );
				_g.FillRectangle( br, _parent.RectangleToClient( m_handleRects[4] ) );
				_g.FillRectangle( br, _parent.RectangleToClient( m_handleRects[5] ) );
				_g.FillRectangle( br, _parent.RectangleToClient( m_handleRects[6] ) );
				_g.FillRectangle( br, _parent.RectangleToClient( m_handleRects[7] ) );
			}
		}

		/// <summary>
		/// Every tracker but the last is drawn in the normal colour; the last is drawn in the
		/// active colour.
		/// </summary>
		private void DrawTrackers( Graphics _g, Control _parent )
		{
			int _count = m_trackerArray.Count;
			for ( int i = 0; i < _count - 1; i++ )
			{
				using ( Pen _pen = new Pen(m_trackerColor, 2) )
				{
					_g.DrawRectangle( _pen, _parent.RectangleToClient( ((TrackerControl)m_trackerArray[i]).Rect ) );
				}
				
			}
			if ( _count > 0 )
			{
				using ( Pen _pen = new Pen(m_activeTrackerColor, 2) )
				{
					_g.DrawRectangle( _pen, _parent.RectangleToClient( ((TrackerControl)m_trackerArray[_count - 1]).Rect ) );
				}
			}
		}

		/// <summary>
		/// Width and height go negative when the drag runs up or left of the anchor.
		/// </summary>
		private void DrawCurTracker( Point _curPoint )
		{
			Rectangle _rect = new Rectangle( m_startPoint.X, m_startPoint.Y, _curPoint.X - m_startPoint.X, _curPoint.Y - m_startPoint.Y );
			ControlPaint.DrawReversibleFrame( _rect, Color.Empty, FrameStyle.Thick );
		}

		/// <summary>
		/// Shows the tracker's stored rectangle shifted by the drag offset; the stored rectangle
		/// changes only in OnMouseUp.
		/// </summary>
		private void DrawMovingTracker( int _index, Size _vector )
		{
			if ( _index < 0 || _index >= m_trackerArray.Count )
			{
				return;
			}
			Rectangle _rect = ((TrackerControl)m_trackerArray[_index]).Rect;
			_rect.X += _vector.Width;
			_rect.Y += _vector.Height;
			ControlPaint.DrawReversibleFrame( _rect, Color.Empty, FrameStyle.Thick );
		}

		private int SearchCurTracker( Point _point )
		{
			for ( int i = m_trackerArray.Count - 1; i >= 0; i-- )
			{
				if ( ((TrackerControl)m_trackerArray[i]).Rect.Contains( _point ) )
				{
					return i;
				}
			}
			return -1;
		}

		/// <summary>
		/// On small trackers handles can overlap, and the lowest index wins.
		/// </summary>
		private int SearchHandle( Point _point )
		{
			for ( int i = 0; i < 8; i++ )
			{
				if ( m_handleRects[i].Contains( _point ) == true )
				{
					return i;
				}
			}
			return -1;
		}

		/// <summary>
		/// The getter checks the ID against Count, then looks it up by ID, not by position; the
		/// setter replaces by ID and does nothing when none matches.
		/// </summary>
		public TrackerControl this[int _id]
		{
			get 
			{
				if ( _id < 0 || _id >= m_trackerArray.Count )
				{
					return null;
				}
				return this.GetTrackerByID( _id );
			}
			set 
			{
				int _index = this.GetIndexByID( _id );
				if ( _index != -1 )
				{
					this.m_trackerArray[ _index ] = value;
				}
			}
		}

		public TrackerControl GetTrackerByID( int id )
		{
			foreach ( TrackerControl tc in this.m_trackerArray )
			{
				if (tc.ID == id )
				{
					return tc;
				}
			}
			return null;
		}

		public int GetIndexByID( int id )
		{
			for ( int i = 0; i < m_trackerArray.Count; i++ )
			{
				if ( ((TrackerControl)m_trackerArray[i]).ID == id )
				{
					return i;
				}
			}
			return -1;
		}

		/// <summary>
		/// The ID is not assigned here; the caller must keep IDs contiguous.
		/// </summary>
		public void Add( TrackerControl _tc )
		{
			this.m_trackerArray.Add( _tc );
		}

		/// <summary>
		/// Renumbers the remaining IDs the same way as a mouse delete.
		/// </summary>
		public void Remove( TrackerControl _tc )
		{
			this.m_trackerArray.Remove( _tc );
			foreach ( TrackerControl tc in this.m_trackerArray )
			{
				if ( tc.ID > _tc.ID )
				{
					tc.ID -= 1;
				}
			}
		}

		public void StartDrawAlarmRectTimer()
		{
			this.drawAlarmTimer.Start();
		}

		public void StopDrawAlarmRectTimer()
		{
			this.drawAlarmTimer.Stop();
		}
		
		/// <summary>
		/// Clears all alarm flags each second, so alarm blocks disappear at the next repaint unless
		/// set again. It does not repaint, and runs off the UI thread.
		/// </summary>
		private void drawAlarmTimer_Elapsed(object sender,System.Timers.ElapsedEventArgs e)
		{
			for( int i = 0 ; i < this.m_trackerArray.Count ; i ++ )
			{
				((TrackerControl)m_trackerArray[i]).Alarm = false;
			}
		}

		public Int32 Count
		{
			get
			{
				return m_trackerArray.Count;
			}
		}

		public Int32 MaxTrackerNumber
		{
			get 
			{
				return m_maxTrackerNumber;
			}
			set
			{
				m_maxTrackerNumber = value;
			}
		}

		public Boolean IsTextOverlay
		{
			get
			{
				return m_bIsTextOverlay;
			}
			set
			{
				m_bIsTextOverlay = value;
			}
		}

		/// <summary>
		/// Used as a shift count for a ulong, which C# masks to its low six bits.
		/// </summary>
		public Int32 ChannelID
		{
			get
			{
				return m_nChannelId;
			}
			set
			{
				m_nChannelId = value;
			}
		}

	} // public class TrackerControlList


/// <summary>
/// BottomRight is the top-left plus the size. Example: (10, 20) and size 30x40 give (40, 60).
/// </summary>
public class TrackerEventArgs:EventArgs
	{
		public TrackerEventArgs(int id,Point tl, Size ss)
		{
			m_trackid = id;
			m_TopLeft     = new Point(tl.X ,tl.Y);
			m_BottomRight = new Point(tl.X+ss.Width,tl.Y+ss.Height);
		}

        public int            TrackId     
		{
			get
			{
				return m_trackid;
			}
		}

		public Point          TopLeft     
		{
			get
			{
				return m_TopLeft;
			}
		}
        public Point          BottomRight
		{
			get
			{
				return m_BottomRight;
			}
		}
		
        private int	  m_trackid;
		private Point m_TopLeft;
		private Point m_BottomRight;
		
	} // TrackerEventArgs

	public class TrackerControlEventArgs : EventArgs
	{
		public TrackerControlEventArgs( TRACKER_ACTION action, int id )
		{
			this.m_trAction = action;
			this.m_trID = id;
		}

		public TRACKER_ACTION Action
		{
			get 
			{
				return this.m_trAction;
			}
		}

		public int ID
		{
			get 
			{
				return this.m_trID;
			}
		}

		private TRACKER_ACTION	m_trAction;
		private int				m_trID;
	}

	public class CurrentTrackerEventArgs : EventArgs
	{
		private int m_trackid;

		public CurrentTrackerEventArgs( int id )
		{
			m_trackid = id;
		}

		public int TrackId
		{
			get
			{
				return m_trackid;
			}
		}
	}

	/// <summary>
	/// Block rectangle bleft..bright by btop..bbottom, label position (bpx, bpy) and value mbvalue,
	/// as DrawAlarmRect reads them.
	/// </summary>
	public class MotionDetectBlockAlarmParams
	{
		public int id;			
		public int mbvalue;			
		public int bpx;				
		public int bpy;				
		public int bleft;			
		public int btop;				
		public int bright;			
		public int bbottom;
		public int	Chid;
		
		public MotionDetectBlockAlarmParams()
		{
			
		}
	}
	
	internal class ThreadMotionDetectBlockAlarmEventArgs : EventArgs
	{
		internal System.Collections.ArrayList mBlockAlarm;
		public ThreadMotionDetectBlockAlarmEventArgs( System.Collections.ArrayList _mblockalarm)
		{
			mBlockAlarm = _mblockalarm;
		}
	}

} // namespace GraphicControls.Controls.PELBETRO_Specific.Video_Display
