/*
 * A video preview control that lets the user drag a line with the left mouse button and turns it
 * into a measuring ruler overlay. While the button is held, a reversible line is drawn and erased
 * in screen coordinates. On release, the endpoints are converted to client coordinates and clipped
 * to a centred area. They are then shifted by a horizontal offset derived from the frame's aspect
 * ratio and stored as per-mille values in trackerPercentInfo. The ruler object is built on the
 * control's thread through Invoke from a short-lived STA thread, with isCreating guarding against
 * a second build; afterwards, mouse events are forwarded to it, and the stored per-mille values
 * let SetRulerPos, GetRulerPos and frame-resolution changes move or rebuild it.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace GraphicControls.Controls.PELBETRO_Specific.Video_Display
{
	public class DisplayRuler : DisplayPreview
	{
		/// <summary>
		/// Used with Invoke so that AddRulerTracker runs on the control's thread rather than on the
		/// worker thread started by CreateRuler.
		/// </summary>
		private delegate void AddTrackerRulerDelegate(TrackerRulerInitInfo info);
		/// <summary>
		/// Together with MAX_HEIGHT, sizes m_rectMe, the origin-anchored rectangle that both client
		/// endpoints of a drag must lie in.
		/// </summary>
		const int MAX_WIDTH = 432;
		const int MAX_HEIGHT = 288;
		/// <summary>
		/// A drag is accepted if it spans at least 6 pixels horizontally or vertically; either
		/// direction alone is enough.
		/// </summary>
		const int MIN_WIDTH = 6;
		const int MIN_HEIGHT = 6;
		/// <summary>
		/// Centred area used to clip endpoints on mouse up, and the ruler's valid rectangle when
		/// the standard is not PAL.
		/// </summary>
		const int USED_AREA_WIDTH = 360;
		const int USED_AREA_HEIGHT = 270;
		/// <summary>
		/// Valid rectangle size used by CreateRuler when VideoStandard is PAL.
		/// </summary>
		const int USED_AREA_WIDTH_PAL = 340;
		const int USED_AREA_HEIGHT_PAL = 250;

		/// <summary>
		/// Endpoints and division count handed to CreateRuler; X values are client X minus the
		/// horizontal offset computed from the frame aspect ratio.
		/// </summary>
		internal struct RulerSetting
		{
			internal Point Begin;
			internal Point End;
			internal int nDivide;
		}

		/// <summary>
		/// True only between a left press made while no ruler exists and the following release.
		/// </summary>
		private bool isMouseDown = false;
		/// <summary>
		/// During a drag, these hold screen coordinates from Control.MousePosition, which is what
		/// ControlPaint.DrawReversibleLine expects.
		/// </summary>
		private Point m_ptBegin = new Point(0,0);
		private Point m_ptEnd = new Point(0,0);
		private Point m_ptBegin_Client = new Point(0,0);
		private Point m_ptEnd_Client = new Point(0,0);
		private Rectangle m_rectMe = new Rectangle(0, 0, MAX_WIDTH, MAX_HEIGHT);
		private int m_nDivide = 1;
		private TrackerRuler		m_ctrlRuler = null;
		/// <summary>
		/// Per-mille positions (1000 = full picture width or control height) that persist while the
		/// ruler object is dropped and rebuilt.
		/// </summary>
		private RulerTrackerPercentInfo trackerPercentInfo;

		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Filled by CreateRuler before the worker thread starts and read by ThreadProc on that
		/// thread.
		/// </summary>
		private TrackerRulerInitInfo m_tracerRulerInitInfo;
		private System.Threading.Thread m_thread;
		private System.Threading.ThreadStart m_threadStart;
		private AddTrackerRulerDelegate m_addTrackerRulerDelegate;
		/// <summary>
		/// Set before the worker starts and cleared in AddRulerTracker, so CreateRuler calls made
		/// while a build is pending return early.
		/// </summary>
		private bool isCreating = false;
		public DisplayRuler() : base()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			this.FrameResolutionChanged += new System.EventHandler(this.DisplayRuler_FrameResolutionChanged);
		}

		#region Component Designer generated code
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.m_rectMe = new System.Drawing.Rectangle( 0, 0, MAX_WIDTH, MAX_HEIGHT );
			this.m_ptBegin = new System.Drawing.Point(0, 0);
			this.m_ptEnd = new System.Drawing.Point(0, 0);
			this.m_ptBegin_Client = new System.Drawing.Point(0, 0);
			this.m_ptEnd_Client = new System.Drawing.Point(0, 0);
			this.m_nDivide = 1 ;
			this.isMouseDown = false ;
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnMouseDown);
			this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnMouseUp);
			this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnMouseMove);
		}
		#endregion

		public override int ActiveChannel
		{
			get
			{
				return activeChannel;
			}
			set
			{
				// Channels outside 0..63 and assignments of the current value are ignored.
				if ((value < 0) || (value >= 64) || (base.ActiveChannel == value)) return;
				base.ActiveChannel = value;
			}
		}

		internal override bool ViewTrackkerInfoOnly
		{
			get
			{
				return base.ViewTrackkerInfoOnly;
			}
			set
			{
				base.ViewTrackkerInfoOnly = value;
			}
		}

		
		protected override void OnPaint(PaintEventArgs e)
		{
			// The ruler is drawn before the base paint runs.
			if(m_ctrlRuler != null) m_ctrlRuler.Draw(e.Graphics, this);

			base.OnPaint(e);
		}

		protected override void DrawMisc(System.Drawing.Graphics g, Rectangle clipRect)
		{
			if(m_ctrlRuler == null) return;

			m_ctrlRuler.Draw(g, this);
		}

		protected override void Dispose(bool disposing)
		{
			if(disposing && (components != null))
			{
				components.Dispose();
			}

			base.Dispose(disposing);
		}

		#region About RulerClass
		/// <summary>
		/// In info-only mode, presses are ignored entirely, while moves and releases are still
		/// forwarded. Otherwise, presses go to an existing ruler, or a left press starts a new drag
		/// when there is none.
		/// </summary>
		protected void OnMouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (this.ViewTrackkerInfoOnly)
				return;
		
			if(m_ctrlRuler != null)
				m_ctrlRuler.OnMouseDown(sender, e, Control.MousePosition );
			
			if(e.Button == MouseButtons.Left && m_ctrlRuler == null)
			{
				m_ptBegin = new Point(Control.MousePosition.X, Control.MousePosition.Y);
				m_ptEnd = m_ptBegin;
				isMouseDown = true;
			}			
		}

		protected void OnMouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(m_ctrlRuler != null)
				m_ctrlRuler.OnMouseMove(sender, e, Control.MousePosition );

			// Redrawing the old line erases it because the drawing is reversible; the line is then
			// drawn again at the new end.
			if(isMouseDown && m_ctrlRuler == null)
			{
				DrawLine();
				m_ptEnd = new Point(Control.MousePosition.X, Control.MousePosition.Y);
				DrawLine();
			}
		}

		protected void OnMouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if( m_ctrlRuler != null )
				m_ctrlRuler.OnMouseUp(sender, e, Control.MousePosition );
			
			if(isMouseDown)
			{
				if(m_ctrlRuler == null)
				{
					// Erases the last rubber-band line before the ruler replaces it.
					DrawLine();
					isMouseDown = false;

					int width = Math.Abs(m_ptEnd.X - m_ptBegin.X);
					int height = Math.Abs(m_ptEnd.Y - m_ptBegin.Y);
					m_ptBegin_Client = this.PointToClient(m_ptBegin);
					m_ptEnd_Client = this.PointToClient(m_ptEnd);

					// Both endpoints must be inside m_rectMe and the frame size must be known
					// before a ruler is built.
					if((width >= MIN_WIDTH || height >= MIN_HEIGHT) && m_rectMe.Contains(m_ptBegin_Client) && m_rectMe.Contains(m_ptEnd_Client))
					if(!this.LastBlittedFrameResolutionInPixels.IsEmpty)
					{
						RulerSetting rulerSet = new RulerSetting();

						// For a 432x288 control, this gives the rectangle (36, 9, 360, 270).
						Rectangle rect = new Rectangle((this.Width - USED_AREA_WIDTH)/2,(this.Height - USED_AREA_HEIGHT)/2, USED_AREA_WIDTH, USED_AREA_HEIGHT);
						// Coordinates outside the rectangle are moved one pixel inside the nearer
						// edge.
						ClipRuler(ref rect, ref m_ptBegin_Client, ref m_ptEnd_Client);

						int nHeight = this.Height;
						int nLeftMargin = 0;
						// The horizontal extent is the full width when no margin is needed;
						// otherwise it is height times aspect ratio, halved above 1.8. Example:
						// height 288 with a 720x576 frame gives ratio 1.25, extent 360, and offset
						// (432-360)/2 = 36.
						if (IsNoNeedLeftMargin())
						{
							nLeftMargin = this.Width;
						}
						else
						{
							float Ratio = (float) this.LastBlittedFrameResolutionInPixels.Width / this.LastBlittedFrameResolutionInPixels.Height;
							if (Ratio > 1.8)   //4:1 + 16:9
							{
								nLeftMargin = (int) (this.Height*Ratio/2);
							}
							else
							{
								nLeftMargin = (int) (this.Height*Ratio);
							}
						}

						int rightMargin = (this.Width - nLeftMargin)/2;
					
						rulerSet.Begin.X = m_ptBegin_Client.X - rightMargin ;
						rulerSet.Begin.Y = m_ptBegin_Client.Y;
						rulerSet.End.X = m_ptEnd_Client.X - rightMargin ;
						rulerSet.End.Y = m_ptEnd_Client.Y;
						rulerSet.nDivide = m_nDivide;

						// Rounds half up to per mille of the extent; for example, Begin.X 100 with
						// extent 360 gives 277.78, which becomes 278.
						this.trackerPercentInfo.nPercentStartX = (int)Math.Floor((float)(rulerSet.Begin.X*1000/(float)(nLeftMargin)) + 0.5);
						this.trackerPercentInfo.nPercentStartY = (int)Math.Floor((float)(rulerSet.Begin.Y*1000/(float)(nHeight)) + 0.5);
						this.trackerPercentInfo.nPercentEndX = (int)Math.Floor((float)(rulerSet.End.X*1000/(float)(nLeftMargin)) + 0.5);
						this.trackerPercentInfo.nPercentEndY = (int)Math.Floor((float)(rulerSet.End.Y*1000/(float)(nHeight)) + 0.5);
						this.trackerPercentInfo.nDivide = rulerSet.nDivide;

						// Resets the drag points to equal values so that DrawLine draws nothing
						// until the next drag.
						m_ptBegin = new Point(0,0);
						m_ptEnd = m_ptBegin;

						CreateRuler(rulerSet);
					}
				}
				else
				{
					// A ruler came into existence during the drag, so the drag simply ends without
					// building another one.
					isMouseDown = false;
				}
			}
			else
			{
				isMouseDown = false;
			}

			this.Refresh();
		}

		private void DisplayRuler_FrameResolutionChanged(object sender, System.EventArgs e)
		{
			// Only resolution values strictly between 0 and 255 trigger a rebuild.
			if((int)this.LastBlittedFrameResolution>0 && (int)this.LastBlittedFrameResolution<255)
			{
				ReDrawRulerTracker();
			}
		}

		private void ClipRuler(ref Rectangle rect, ref Point startPoint, ref Point endPoint)
		{
			if(startPoint.X < rect.Left)
				startPoint.X = rect.Left + 1;
			else if(startPoint.X > rect.Left + rect.Width)
				startPoint.X = rect.Left + rect.Width - 1;

			if(startPoint.Y < rect.Top)
				startPoint.Y = rect.Top + 1;
			else if(startPoint.Y > rect.Top + rect.Height)
				startPoint.Y = rect.Top + rect.Height - 1;

			if(endPoint.X < rect.Left)
				endPoint.X = rect.Left + 1;
			else if(endPoint.X > rect.Left + rect.Width)
				endPoint.X = rect.Left + rect.Width - 1;

			if(endPoint.Y < rect.Top)
				endPoint.Y = rect.Top + 1;
			else if(endPoint.Y > rect.Top + rect.Height)
				endPoint.Y = rect.Top + rect.Height - 1;
		}

		private void DrawLine()
		{
			// Equal points draw nothing. Each draw must be paired with an identical erase, or a
			// stray line stays on screen.
			if(m_ptBegin != m_ptEnd)
				ControlPaint.DrawReversibleLine( m_ptBegin, m_ptEnd, Color.Empty );
		}

		/// <summary>
		/// Returns without action if a build is pending, a ruler exists, the frame size is empty,
		/// or the two endpoints coincide; SetRulerPos passes a default setting with both points at
		/// (0,0), so its call always takes this last exit.
		/// </summary>
		private void CreateRuler(RulerSetting rulerSet)
		{
			if(isCreating) return;

			if(m_ctrlRuler == null)
			{
				if(this.LastBlittedFrameResolutionInPixels.IsEmpty
					|| (rulerSet.Begin.X - rulerSet.End.X == 0 && rulerSet.Begin.Y - rulerSet.End.Y == 0) )
					return;
			}
			else
			{
				return;
			}
			isCreating = true;

			int nLeftMargin = 0;
			if (IsNoNeedLeftMargin())
			{
				nLeftMargin = this.Width;
			}
			else
			{
				float Ratio = (float)this.LastBlittedFrameResolutionInPixels.Width/this.LastBlittedFrameResolutionInPixels.Height;
				if (Ratio > 1.8)   //4:1 + 16:9
				{
					nLeftMargin = (int) (this.Height*Ratio/2);
				}
				else
				{
					nLeftMargin = (int) (this.Height*Ratio);
				}
			}

			int nRightMargin = (this.Width - nLeftMargin)/2;
			
			// The valid rectangle is centred in the control and sized by the video standard.
			if(VideoStandard == CSEnvironment.ANALOG_VIDEO_INPUT_STANDARD.PAL)
			{
				m_tracerRulerInitInfo.validRect.X = (this.Width - USED_AREA_WIDTH_PAL)/2;
				m_tracerRulerInitInfo.validRect.Y = (this.Height - USED_AREA_HEIGHT_PAL)/2;
			}
			else
			{
				m_tracerRulerInitInfo.validRect.X = (this.Width - USED_AREA_WIDTH)/2;
				m_tracerRulerInitInfo.validRect.Y = (this.Height - USED_AREA_HEIGHT)/2;
			}
		
			if(VideoStandard == CSEnvironment.ANALOG_VIDEO_INPUT_STANDARD.PAL)
			{
				m_tracerRulerInitInfo.validRect.Width = USED_AREA_WIDTH_PAL;
				m_tracerRulerInitInfo.validRect.Height = USED_AREA_HEIGHT_PAL;
			}
			else
			{
				m_tracerRulerInitInfo.validRect.Width = USED_AREA_WIDTH;
				m_tracerRulerInitInfo.validRect.Height = USED_AREA_HEIGHT;
			}
		
			m_tracerRulerInitInfo.ptBegin = rulerSet.Begin;
			m_tracerRulerInitInfo.ptEnd = rulerSet.End;
			m_tracerRulerInitInfo.nDivide = rulerSet.nDivide;
			// The ruler receives the horizontal offset here, not the extent.
			m_tracerRulerInitInfo.nLeftMargin = nRightMargin;

			// The worker thread only calls Invoke back, so the ruler object itself is created on
			// the control's thread.
			m_addTrackerRulerDelegate = new AddTrackerRulerDelegate(this.AddRulerTracker);
			m_threadStart = new System.Threading.ThreadStart(this.ThreadProc);
			m_thread = new System.Threading.Thread(m_threadStart);
			m_thread.SetApartmentState(System.Threading.ApartmentState.STA);
			m_thread.Start();
		}

		private void ThreadProc()
		{
			object[] objInts = new object[1];
			objInts[0] = m_tracerRulerInitInfo;

			// Invoke blocks the worker until AddRulerTracker returns.
			if (m_addTrackerRulerDelegate != null)
				this.Invoke(m_addTrackerRulerDelegate, objInts);
		}

		private void AddRulerTracker(TrackerRulerInitInfo info)
		{
			m_ctrlRuler = new TrackerRuler( info.validRect, info.ptBegin, info.ptEnd ,info.nDivide, info.nLeftMargin);
			if(VideoStandard == CSEnvironment.ANALOG_VIDEO_INPUT_STANDARD.PAL)
			{
				// The ruler is told whether the standard is PAL.
				m_ctrlRuler.UpdateCoordinate(true);
			}
			else
			{
				m_ctrlRuler.UpdateCoordinate(false);
			}
			// Allows the next CreateRuler call to proceed.
			isCreating = false;
			this.Refresh();
		}

		/// <summary>
		/// Drops the ruler without repainting; trackerPercentInfo keeps the last stored per-mille
		/// values.
		/// </summary>
		public void RemoveRuler()
		{
			if(m_ctrlRuler != null)
				m_ctrlRuler = null;
		}

		/// <summary>
		/// Recomputes per mille from the ruler's current position using the same extent formula,
		/// caches the result in trackerPercentInfo, and returns zeros when there is no ruler.
		/// </summary>
		public void GetRulerPos(ref int nPercentStartX, ref int nPercentStartY, ref int nPercentEndX, ref int nPercentEndY)
		{
			if(m_ctrlRuler != null)
			{
				int nHeight = this.Height;
				int nLeftMargin = 0;
				
				if (IsNoNeedLeftMargin())
				{
					nLeftMargin = this.Width;
				}
				else
				{
					float Ratio = (float)this.LastBlittedFrameResolutionInPixels.Width/this.LastBlittedFrameResolutionInPixels.Height;
					if (Ratio > 1.8)   //4:1 + 16:9
					{
						nLeftMargin = (int) (this.Height*Ratio/2);
					}
					else
					{
						nLeftMargin = (int) (this.Height*Ratio);
					}
				}

				nPercentStartX = this.trackerPercentInfo.nPercentStartX = (int)Math.Floor((float)(m_ctrlRuler.CurPos.Begin.X*1000/(float)(nLeftMargin)) + 0.5);
				nPercentStartY = this.trackerPercentInfo.nPercentStartY = (int)Math.Floor((float)(m_ctrlRuler.CurPos.Begin.Y*1000/(float)(nHeight)) + 0.5);
				nPercentEndX = this.trackerPercentInfo.nPercentEndX = (int)Math.Floor((float)(m_ctrlRuler.CurPos.End.X*1000/(float)(nLeftMargin)) + 0.5);
				nPercentEndY = this.trackerPercentInfo.nPercentEndY = (int)Math.Floor((float)(m_ctrlRuler.CurPos.End.Y*1000/(float)(nHeight)) + 0.5);
			}
			else
			{
				nPercentStartX = 0;
				nPercentStartY = 0;
				nPercentEndX = 0;
				nPercentEndY = 0;
			}
		} 

		public void SetRulerPos(int nPercentStartX, int nPercentStartY, int nPercentEndX, int nPercentEndY, int nDivide)
		{
			// The values are stored first, so later rebuilds and resolution changes use them.
			this.trackerPercentInfo.nPercentStartX = nPercentStartX;
			this.trackerPercentInfo.nPercentStartY = nPercentStartY;
			this.trackerPercentInfo.nPercentEndX = nPercentEndX;
			this.trackerPercentInfo.nPercentEndY = nPercentEndY;
			this.trackerPercentInfo.nDivide = nDivide;

			if(m_ctrlRuler == null)
			{
				RulerSetting rulerSet = new RulerSetting();
				CreateRuler(rulerSet);
			}

			if((int)this.LastBlittedFrameResolution>0 && (int)this.LastBlittedFrameResolution<255)
			{
				UpdateRulerTracker();
			}
		}

		/// <summary>
		/// Inverse of the per-mille conversion; for example, 278 with extent 360 gives 100.08,
		/// which becomes 100. Equal start and end per-mille values remove the ruler instead.
		/// </summary>
		private void UpdateRulerTracker()
		{
			RulerSetting rulerSet = new RulerSetting();

			int nHeight = this.Height;
			int nLeftMargin = 0;

			if (IsNoNeedLeftMargin())
			{
				nLeftMargin = this.Width;
			}
			else
			{
				float Ratio = (float)this.LastBlittedFrameResolutionInPixels.Width/this.LastBlittedFrameResolutionInPixels.Height;
				if (Ratio > 1.8)   //4:1 + 16:9
				{
					nLeftMargin = (int) (this.Height*Ratio/2);
				}
				else
				{
					nLeftMargin = (int) (this.Height*Ratio);
				}
			}


			rulerSet.Begin.X = (int)Math.Floor((float)(this.trackerPercentInfo.nPercentStartX*nLeftMargin/(float)(1000)) + 0.5);
			rulerSet.Begin.Y = (int)Math.Floor((float)(this.trackerPercentInfo.nPercentStartY*nHeight/(float)(1000)) + 0.5);
			rulerSet.End.X = (int)Math.Floor((float)(this.trackerPercentInfo.nPercentEndX*nLeftMargin/(float)(1000)) + 0.5);
			rulerSet.End.Y = (int)Math.Floor((float)(this.trackerPercentInfo.nPercentEndY*nHeight/(float)(1000)) + 0.5);
			rulerSet.nDivide = this.trackerPercentInfo.nDivide;

			this.m_ptBegin = rulerSet.Begin;
			this.m_ptEnd = rulerSet.End;
			this.m_nDivide = rulerSet.nDivide;
			if(this.trackerPercentInfo.nPercentStartX - this.trackerPercentInfo.nPercentEndX == 0
				&& this.trackerPercentInfo.nPercentStartY - this.trackerPercentInfo.nPercentEndY == 0)
			{
				this.RemoveRuler();
				return;
			}

			if(m_ctrlRuler == null)
			{
				// A new ruler is built asynchronously; SetRulerPos is not applied to it here.
				this.CreateRuler(rulerSet);
				return;
			}

			m_ctrlRuler.SetRulerPos(rulerSet.Begin, rulerSet.End, rulerSet.nDivide);
		}

		/// <summary>
		/// Converts per mille back to pixels for the current size. When a ruler exists, it is moved
		/// and then dropped and rebuilt, so the new one gets a valid rectangle and offset matching
		/// the current size and standard.
		/// </summary>
		private void ReDrawRulerTracker()
		{
			RulerSetting rulerSet = new RulerSetting();

			int nHeight = this.Height;
			int nLeftMargin = 0;

			if (IsNoNeedLeftMargin())
			{
				nLeftMargin = this.Width;
			}
			else
			{
				float Ratio = (float)this.LastBlittedFrameResolutionInPixels.Width/this.LastBlittedFrameResolutionInPixels.Height;
				if (Ratio > 1.8)   //4:1 + 16:9
				{
					nLeftMargin = (int) (this.Height*Ratio/2);
				}
				else
				{
					nLeftMargin = (int) (this.Height*Ratio);
				}
			}


			rulerSet.Begin.X = (int)Math.Floor((float)(this.trackerPercentInfo.nPercentStartX*nLeftMargin/(float)(1000)) + 0.5);
			rulerSet.Begin.Y = (int)Math.Floor((float)(this.trackerPercentInfo.nPercentStartY*nHeight/(float)(1000)) + 0.5);
			rulerSet.End.X = (int)Math.Floor((float)(this.trackerPercentInfo.nPercentEndX*nLeftMargin/(float)(1000)) + 0.5);
			rulerSet.End.Y = (int)Math.Floor((float)(this.trackerPercentInfo.nPercentEndY*nHeight/(float)(1000)) + 0.5);
			rulerSet.nDivide = this.trackerPercentInfo.nDivide;

			this.m_ptBegin = rulerSet.Begin;
			this.m_ptEnd = rulerSet.End;
			this.m_nDivide = rulerSet.nDivide;
			if(this.trackerPercentInfo.nPercentStartX - this.trackerPercentInfo.nPercentEndX == 0
				&& this.trackerPercentInfo.nPercentStartY - this.trackerPercentInfo.nPercentEndY == 0)
			{
				this.RemoveRuler();
				return;
			}

			if(m_ctrlRuler == null)
			{
				this.CreateRuler(rulerSet);
				return;
			}

			m_ctrlRuler.SetRulerPos(rulerSet.Begin, rulerSet.End, rulerSet.nDivide);

			// After this, m_ctrlRuler is null, so CreateRuler proceeds unless a build is already
			// pending.
			this.RemoveRuler();

			this.CreateRuler(rulerSet);
		}
		#endregion
	}
}
