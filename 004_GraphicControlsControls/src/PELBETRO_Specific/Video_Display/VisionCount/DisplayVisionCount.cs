/*
 * Provides a video preview control on which the user draws area trackers (rectangles or closed
 * polygons) over the picture, and on which detection boxes and labels are painted. A single mouse
 * press starts a drag on a scratch rectangle or polygon tracker. The finished shape is clipped to
 * a margin box computed from the control size and frame aspect, copied into the next free slot of
 * a three-slot area array, pushed on an undo stack and announced through noneTrackerEvent.
 * WM_SETCURSOR hit tests decide whether a press adjusts an existing area or draws a new one. Each
 * channel's areas are saved to and reloaded from a hashtable keyed by channel whenever
 * ActiveChannel changes, and detection results from other threads are marshalled onto the UI
 * thread for painting.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using GraphicControls.Win32;
using GraphicControls.Controls.PELBETRO_Specific.Video_Display.MineNia;
using CSEnvironment;
using CPPWrapper;
using GraphicControls.Controls.PELBETRO_Specific.VisionCount_Setup;
namespace GraphicControls.Controls.PELBETRO_Specific.Video_Display.VisionCount
{
	/// <summary>
	/// Preview control that adds area drawing, per-channel area storage and detection overlays to
	/// DisplayPreview. Painting goes through the DrawMisc override; input goes through the mouse
	/// handlers wired in InitializeComponent and the WM_SETCURSOR handling in WndProc.
	/// </summary>
	public class DisplayVisionCount : DisplayPreview 
	{		
		private const int RECT_LINE_WIDTH = 2;
		/// <summary>
		/// Threshold in pixels used by CheckPolyBoundary: a polygon is kept only when its largest X
		/// step and largest Y step between consecutive points both exceed this value.
		/// </summary>
		private const int MIN_LENGHT_LINE = 10; 
		/// <summary>
		/// Rectangle widths and heights are snapped down to multiples of these steps by
		/// CheckRectBoundary and ClippingRectTracker, e.g. a width of 95 becomes 92.
		/// </summary>
		private const int MD_STEP_CX = 4;
		private const int MD_STEP_CY = 4;
		/// <summary>
		/// Minimum rectangle size; TrackRect rejects any drag smaller than 48 by 48, and every
		/// AreaTracker rectangle gets this as its SizeMin.
		/// </summary>
		private const int RT_SIZEMIN_CX = 48;
		private const int RT_SIZEMIN_CY = 48;		
		/// <summary>
		/// Lower bound for both margins; the computed margins never drop below 10 pixels even when
		/// the control is small.
		/// </summary>
		private const int LOCAL_MARGIN = 10;
        /// <summary>
        /// Capacity of m_drawStack, the undo stack.
        /// </summary>
        private const int MAX_UNDO_STEP = 100;
		private System.ComponentModel.IContainer components;
        /// <summary>
        /// Prefix for the default name given to a slot when it is reset, e.g. slot 2 becomes "Area
        /// 2".
        /// </summary>
        public string AREA = "Area ";
		#region CLASS MEMBERS
		#region AREA TRACKER

		/// <summary>
		/// Structure for VisionCount areas' params, contain trackers and the current area type
		/// </summary>
		public class AreaTracker
		{
			/// <summary>
			/// Role of the area in ALARM_SHIFT_MOTION mode; it decides the line colour and is
			/// handed to the channel parameters in GetParams.
			/// </summary>
			private VSC_TYPE_REGION			typeRegion;
			/// <summary>
			/// Shape kind stored here; only SOLBENEX_RECT and SOLBENEX_POLY are drawn, hit tested
			/// or saved, so SOLBENEX_POLYGON_UNKNOWN marks an empty slot.
			/// </summary>
			private SOLBENEX_POLYGON_TYPE		type;
			private PolygonTracker			poly;
			private RectangleTracker		rect;
			/// <summary>
			/// Slot index of this area; ClippingAreaTrackers and UndoDrawingStep rewrite it when
			/// areas move or are reset.
			/// </summary>
			private int						m_nTrackerID;
			
			/// <summary>
			/// Other properties
			/// </summary>
			public string strTrackerUserName = string.Empty;
			/// <summary>
			/// Operational settings with no effect on drawing; they travel to and from
			/// VisionCountParams through SetOperationParams and SetTrackerValueCtrlToBuffer.
			/// </summary>
			public int nTransactionChannelID;
			public int nAlarmConditionMinutes;
			public int nAlarmConditionSeconds;
			public bool bAlarmWithoutCondition;
			/// <summary>
			/// Constructor
			/// </summary>
			public AreaTracker() 
			{
				// A fresh instance stands for an empty slot: unknown role and type, empty
				// trackers. CopyValue(new AreaTracker()) relies on this to reset a slot.
				typeRegion = VSC_TYPE_REGION.UNKNOWN;
				type = SOLBENEX_POLYGON_TYPE.SOLBENEX_POLYGON_UNKNOWN;
				this.poly = new PolygonTracker();				
				this.rect = new RectangleTracker();
				// Gives the slot rectangle the same 48 by 48 minimum that TrackRect enforces on
				// new rectangles.
				this.rect.SizeMin = new Size( RT_SIZEMIN_CX, RT_SIZEMIN_CY );
			}		

			/// <summary>
			/// Polygon tracker
			/// </summary>
			public PolygonTracker Poly 
			{
				get { return this.poly; } 
				set { poly= value; }
			}
			/// <summary>
			/// Rectangle tracker
			/// </summary>
			public RectangleTracker Rect 
			{
				get { return this.rect; } 
				set { this.rect= value; }
			}

			/// <summary>
			/// Current area type: SOLBENEX_POLYGON or SOLBENEX_RECT
			/// </summary>
			public SOLBENEX_POLYGON_TYPE Type
			{
				get { return this.type; }
				set { type = value; }
			}
			/// <summary>
			/// Region type of the area
			/// </summary>
			public VSC_TYPE_REGION TypeRegion
			{
				get { return this.typeRegion; }
				set { typeRegion = value; }
			}
			/// <summary>
			/// copy values of a source to destination.
			/// </summary>
			/// <param name="source"></param>
			public void CopyValue(AreaTracker source)
			{
				// Takes the source's trackers through Clone rather than sharing the references, so
				// two slots do not share one tracker object after ClippingAreaTrackers moves an
				// area down.
				this.Rect = source.Rect.Clone();
				this.Poly = source.Poly.Clone();
				this.TypeRegion = source.TypeRegion;
				this.m_nTrackerID = source.TrackerID;
				this.type = source.Type;
				this.strTrackerUserName = source.strTrackerUserName;
				this.nTransactionChannelID = source.nTransactionChannelID;
				this.nAlarmConditionMinutes = source.nAlarmConditionMinutes;
				this.nAlarmConditionSeconds = source.nAlarmConditionSeconds;
				this.bAlarmWithoutCondition = source.bAlarmWithoutCondition;
				this.Rect = source.Rect.Clone();
				this.Poly = source.Poly.Clone();
			}

			/// <summary>
			/// tracker ID
			/// </summary>
			public int TrackerID
			{
				get { return this.m_nTrackerID; }
				set { m_nTrackerID = value; }
			}

			/// <summary>
			/// Write-only; OnResize pushes the control size to both trackers of every slot through
			/// this.
			/// </summary>
			public Size ScreenSize 
			{
				set 
				{
					this.rect.ScreenSize = value;
					this.poly.ScreenSize = value;
				}
			}
		}//Area Tracker class
		#endregion


		#region private members
		//area Trackers
		private Size m_displayScreenSize;
		/// <summary>
		/// Three area slots. Only the first m_areaNum are in use, and ClippingAreaTrackers keeps
		/// them packed from index 0.
		/// </summary>
		private AreaTracker[] m_areaTracker;
		/// <summary>
		/// Slot under the cursor, found by the WM_SETCURSOR hit test in WndProc; -1 means none.
		/// </summary>
		private int m_curArea = -1;
		
		/// <summary>
		/// Number of used slots. New shapes go into slot m_areaNum, and drawing stops once it
		/// reaches MaxCurrentTrackersAllowed.
		/// </summary>
		private int m_areaNum;
		/// <summary>
		/// Slot that was last selected or created; -1 means none. The public
		/// SetTrackerValueCtrlToBuffer writes only to this slot.
		/// </summary>
		private int m_areaToAdjust = -1;

		/// <summary>
		/// Scratch trackers that hold the shape while it is being drawn; finished shapes are copied
		/// out of them into a slot.
		/// </summary>
		private RectangleTracker m_rectTracker;
		private PolygonTracker m_polyTracker;

		/// <summary>
		/// Insets of the drawable box from the control edges; all clipping methods clamp shapes to
		/// between these margins.
		/// </summary>
		private int m_wMargin;
		private int m_hMargin;

		/// <summary>
		/// Chooses whether a new drag makes a rectangle or a polygon; it is set through
		/// SetDrawingConditon.
		/// </summary>
		private SOLBENEX_DRAW_OPTION m_iDrawOption;

        private VSC_FUNCTION_TYPE m_functionType;

		/// <summary>
		/// Set by a single left press and consumed by the next OnMouseMove, so each press starts at
		/// most one new shape.
		/// </summary>
		private bool m_bLButtonDown;
		/// <summary>
		/// Point of the last left press, used as the start of a new rectangle or polygon.
		/// </summary>
		private Point m_ptTracker;
		/// <summary>
		/// Origin passed to every clipping call; it is only ever set to (0,0) here, so margins are
		/// measured from the control's top-left corner.
		/// </summary>
		Point m_ptStartDibEx;
		/// <summary>
		/// True when the press should adjust an existing area instead of drawing a new one; set by
		/// WndProc and cleared after each press and release.
		/// </summary>
		private bool m_bInsideAreaTracker;

		/// <summary>
		/// Shared drawing objects; DrawVSCDetectionObject overwrites their colours on every call
		/// instead of creating new pens and brushes.
		/// </summary>
		Pen vscPen = new Pen(Color.FromArgb(0, 255, 0));
		SolidBrush vscAreaNameBrush = new SolidBrush(Color.FromArgb(255, 0, 255));

		SolidBrush vscLabeleBrush = new SolidBrush(Color.FromArgb(255, 0, 255));
		/// <summary>
		/// Far alignment makes the area name end at the drawing point, so the name sits just inside
		/// the shape's corner.
		/// </summary>
		StringFormat m_trackerNameTextFormat = new StringFormat();
		Font m_trackNameFont = new Font("Arial", 10, FontStyle.Bold);
		SolidBrush m_trackerNameBrush = new SolidBrush(Color.FromArgb(255, 255, 255));

		//Ctrl
		ChannelVSCTracker channelTrackerList = new ChannelVSCTracker();
		/// <summary>
		/// Channel number to ChannelVSCTracker map. A channel with no areas has no key at all,
		/// because UpdateCurChannel and SwitchChannel remove empty entries.
		/// </summary>
		Hashtable AllChannelTrackers = new Hashtable();

		// Object Dectection Information
		private CPPWrapper.CSVSCObjectDetectionInfo m_VSCDectectionInfo;
		/// <summary>
		/// Lets SetVisionCountDetectionInfo re-invoke itself on the UI thread.
		/// </summary>
		private delegate void SetVSCDetectionInfo(int _nChannel, CPPWrapper.CSVSCObjectDetectionInfo csVSCObjectDetectionInfo);
		private SetVSCDetectionInfo SetVSCDetectionInfoDelegate;

		/// <summary>
		/// Repaints every 500 ms so that detection overlays refresh without waiting for a
		/// frame-driven paint.
		/// </summary>
		private System.Windows.Forms.Timer timerDrawDetectionInfo;
		/// <summary>
		/// Caps how many areas can be created and hit tested. The constructor sets it to 0, so
		/// nothing can be drawn until FuntionType is assigned.
		/// </summary>
		private int nMaxCurrentTrackersAllowed = -1;
		#endregion
		#endregion

		#region Undo Stack
		/// <summary>
		/// Stack item struct for redraw
		/// </summary>
		public class StackItem
		{
			/// <summary>
			/// Slot index the undo entry refers to; -1 marks an empty entry.
			/// </summary>
			public int trackerID;
            public VSC_FUNCTION_TYPE functionType;

            /// <summary>
            /// Builds an empty entry, in the same state that ClearValue restores.
            /// </summary>
            public StackItem()
			{
                functionType = VSC_FUNCTION_TYPE.UNKNOWN;
				trackerID = -1;
			}
			
            public StackItem(VSC_FUNCTION_TYPE _functionType, int _trackerID)
			{
				functionType = _functionType;
				trackerID = _trackerID;
			}

			public void ClearValue()
			{
                functionType = VSC_FUNCTION_TYPE.UNKNOWN;
				trackerID = -1;
			}

            public void SetValue(VSC_FUNCTION_TYPE _functionType, int _trackerID)
			{
				functionType = _functionType;
				trackerID = _trackerID;
			}
			/// <summary>
			/// Copies the fields into this instance instead of replacing the array element;
			/// ClearStackItem shifts entries down this way.
			/// </summary>
			public void CopyValue(StackItem item)
			{
				functionType = item.functionType;
				trackerID = item.trackerID;
			}
		}

		/// <summary>
		/// Lets ClearStack re-invoke itself on the UI thread.
		/// </summary>
		private delegate void ClearUndoStack();

		/// <summary>
		/// Stack array
		/// </summary>
		private int m_pStack;
		/// <summary>
		/// Undo entries in push order; m_pStack is both the entry count and the index of the next
		/// push.
		/// </summary>
		private StackItem [] m_drawStack;
		private ClearUndoStack ClearStackDelegate;

		#endregion

		#region EVENTS

		/// <summary>
		/// Reports new, selected and removed areas to the owner. Several steps, such as assigning
		/// the ID and role to a new area, run only when a handler is attached.
		/// </summary>
		internal delegate void NoneTrackerEventHandler(Object sender, DisplayVisionCountArgs e);
		internal event NoneTrackerEventHandler noneTrackerEvent;
		
		#endregion

		#region OBJECTS
		/// <summary>
		/// Default Constructor
		/// </summary>
		public DisplayVisionCount()
		{
            
			// Runs first because it creates timerDrawDetectionInfo, which is started further down.
			InitializeComponent();

			//Init flags/members
			this.m_areaNum = 0;
			this.m_curArea = -1;
			this.m_areaToAdjust = -1;
			this.m_bLButtonDown = false;
			this.m_bInsideAreaTracker = false;
			this.m_ptTracker = new Point(0, 0);
			this.m_rectTracker = new RectangleTracker();
			this.m_polyTracker = new PolygonTracker();

			// Set the default draw option. it means that no tracker is used.
			this.m_iDrawOption = SOLBENEX_DRAW_OPTION.SOLBENEX_DRAW_UNKNOWN;
			m_ptStartDibEx = new Point(0, 0);

			// Starts from the initial control size; OnResize keeps this current afterwards.
			m_displayScreenSize = new Size(this.Width, this.Height);
			// The slot count is fixed at three, matching the loops in this constructor, ClearAll
			// and OnResize.
			m_areaTracker = new AreaTracker [3];
			this.m_trackerNameTextFormat.Alignment = StringAlignment.Far;
		
			for( int i = 0; i < 3; i++ )
			{
				this.m_areaTracker[i] = new AreaTracker();			

			}

			// Starts with an empty detection record so that DrawObjects has an object to test.
			m_VSCDectectionInfo = new CSVSCObjectDetectionInfo();		

			this.FrameResolutionChanged += new EventHandler(DisplayMineNia_FrameResolutionChanged);
			SetVSCDetectionInfoDelegate += new SetVSCDetectionInfo(SetVisionCountDetectionInfo);

			// Refreshes every 500 ms from now on; Dispose stops it.
			this.timerDrawDetectionInfo.Start();

			// Example: Width 400 gives (400 - 360 + 10) / 2 = 25, so the left and right margin is
			// 25; Width 300 gives -25, so the floor of 10 applies.
			int temp = (this.Width - 360 + LOCAL_MARGIN) / 2; 
			this.m_wMargin = (temp > LOCAL_MARGIN) ? temp : LOCAL_MARGIN;
			// Example: Height 300 gives (300 - 270) / 2 = 15; anything up to 290 falls back to 10.
			temp = (this.Height - 270) / 2;
			this.m_hMargin = (temp > LOCAL_MARGIN) ? temp : LOCAL_MARGIN;
			// Initialize the undo stack
			this.m_pStack = 0;
			// Elements stay null until a push assigns one or ClearStack fills them all with empty
			// items.
			this.m_drawStack = new StackItem[MAX_UNDO_STEP];
			this.ClearStackDelegate += new ClearUndoStack(ClearStack);
            // Drawing is blocked (limit 0) until FuntionType sets the limit to 1 or 3.
            this.MaxCurrentTrackersAllowed = 0;
		}//DisplayVisionCount

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Stopping the timer first keeps its Tick from calling Refresh while the control is
			// being torn down.
			this.timerDrawDetectionInfo.Stop();
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion

		#region OVERRIDES
		/// <summary>
		/// Override the misc method to draw on the surface
		/// </summary>
		protected override void DrawMisc(Graphics g, Rectangle clipRect) 
		{
			// The base preview calls this while painting, so every tracker and overlay is drawn
			// over the video picture.
			this.Draw( g );
		}

		protected override void WndProc(ref Message message) 
		{		
			// Each cursor message resets the selection, then tests the used slots in index order.
			// The first area whose tracker takes the cursor becomes m_curArea, and the early
			// return skips base.WndProc so that the tracker's cursor is kept.
			if (message.Msg == 0x0020 && message.HWnd == this.Handle) // WM_SETCURSOR
			{	
				// The variable named Point actually holds the hit-test code taken from the low
				// word of LParam, and it is passed to the trackers' SetCursor.
				uint Point = ((uint) MineNiaDefine.LoWord(message.LParam.ToInt32())); // Point anywhere on the window. Hit Test code stored in low-order word.
				this.m_curArea = -1;
				this.m_bInsideAreaTracker = false;
				for(int i = 0; i < MaxCurrentTrackersAllowed; i++ )
				{					
					SOLBENEX_POLYGON_TYPE areaType = this.m_areaTracker[i].Type;
					if( areaType == SOLBENEX_POLYGON_TYPE.SOLBENEX_RECT )
					{
						// The test runs on a copy carrying the current screen size, so the stored
						// rectangle is left unchanged.
						RectangleTracker temp = new RectangleTracker( this.m_areaTracker[i].Rect );
						temp.ScreenSize = this.m_displayScreenSize;
						if( temp.SetCursor( this, Point ) ) 	
						{
							this.m_bInsideAreaTracker = true;
							this.m_curArea = i;
							return;
						}
					}
					else if ( areaType == SOLBENEX_POLYGON_TYPE.SOLBENEX_POLY )
					{
						if( this.m_areaTracker[i].Poly.SetCursor( this, Point )) 
						{
							this.m_bInsideAreaTracker = true;
							this.m_curArea = i;
							return;
						}
					}
					// add a new area tracker
					if( i + 1 == m_areaNum && m_curArea == (-1) && m_functionType != VSC_FUNCTION_TYPE.ALARM_SHIFT_MOTION  && i < MaxCurrentTrackersAllowed)
					{
						this.m_bInsideAreaTracker = true;
						this.m_curArea = i;
					}
				}
			}

			base.WndProc(ref message);
		}
		#endregion

		#region IMPLEMENTATION METHODS
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			// 
			// labelText
			// 
			this.labelText.Location = new System.Drawing.Point(10, 126);
			this.labelText.Name = "labelText";
			this.timerDrawDetectionInfo = new System.Windows.Forms.Timer(this.components);
			// 
			// timerDrawDetectionInfo
			// 
			this.timerDrawDetectionInfo.Interval = 500;
			this.timerDrawDetectionInfo.Tick += new System.EventHandler(this.timerDrawDetectionInfo_Tick);
			this.Name = "DisplayMineNia";
			this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnMouseUp);
			this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnMouseMove);
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnMouseDown);

		}
		#endregion

		#region EVENT HANDLER METHODS
		/// <summary>
		/// Only resolution codes from 1 to 254 recompute the margins; other values keep the
		/// previous ones.
		/// </summary>
		private void DisplayMineNia_FrameResolutionChanged(object sender, EventArgs e)
		{
			if (( this.LastBlittedFrameResolution >  0)  && ( (int)this.LastBlittedFrameResolution <  255 ))
			{
				int nAreaImageHeight = this.Height;
				int nAreaImageWidth = 0;

				if (IsNoNeedLeftMargin())
				{
					nAreaImageWidth = this.Width;
				}
				else
				{
					// The picture width follows from the control height and the frame aspect:
					// 704x480 gives a ratio of about 1.47, so at height 300 the width is 440. A
					// ratio of 1.8 or more is halved first.
					float fScaleRatio = (float)this.LastBlittedFrameResolutionInPixels.Width/(float)this.LastBlittedFrameResolutionInPixels.Height;
					if ( fScaleRatio < 1.8 )
					{
						nAreaImageWidth = (int) (nAreaImageHeight*fScaleRatio);
					}
					else
					{
						nAreaImageWidth = (int)(nAreaImageHeight*fScaleRatio/2);
					}				
				}

				// The left/right margin is the letterbox offset plus the base margin. For example,
				// Width 600 and picture width 440 give 80 + (600 - 350) / 2 = 205. The vertical
				// margin ignores the picture height.
				int temp = (this.Width - nAreaImageWidth) / 2;
				temp += (this.Width - 360 + LOCAL_MARGIN) / 2; 
				this.m_wMargin = (temp > LOCAL_MARGIN) ? temp : LOCAL_MARGIN;
				temp = (this.Height - 270) / 2;
				this.m_hMargin = (temp > LOCAL_MARGIN) ? temp : LOCAL_MARGIN;
			}
		}


        protected void OnMouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Presses outside the stored screen size are ignored entirely.
            if (e.X < 0 || e.X > this.m_displayScreenSize.Width || e.Y < 0 || e.Y > this.m_displayScreenSize.Height)
                return;
            // A double click closes the polygon being drawn in any of the three modes: collinear
            // points are merged first, then the result is clipped and stored.
            if (e.Button == MouseButtons.Left && e.Clicks == 2)
            {
                switch (m_functionType)
                {
                    case VSC_FUNCTION_TYPE.LINE_CROSSING_LEFT_TO_RIGHT://arrow face right
                    case VSC_FUNCTION_TYPE.LINE_CROSSING:
                    case VSC_FUNCTION_TYPE.ALARM_SHIFT_MOTION:
                        if (this.m_iDrawOption == SOLBENEX_DRAW_OPTION.SOLBENEX_DRAW_POLYGON)
                        {
                            GroupPolyPoint();
                            EndDrawingPolygon(m_areaTracker, ref m_areaToAdjust, ref m_areaNum, m_functionType);
                        }

                        break;
                }
            }
            // A single left press records the start point and arms m_bLButtonDown so that the next
            // move can start a new shape.
            if (e.Button == MouseButtons.Left && e.Clicks == 1)
            {
                m_ptTracker = new Point(e.X, e.Y);
                m_bLButtonDown = true;
                // With RGB_MMX the trackers are drawn straight onto the window, so they are told
                // to correct the boundary while tracking.
                bool bCorrectBoundary = (this.BltMethod == BLT_METHOD.RGB_MMX); // Track with correct boundary during fast drags if RGB_MMX.
                m_areaToAdjust = -1;
                // Takes over the slot that the last WM_SETCURSOR hit test found.
                if (m_curArea != -1)
                    m_areaToAdjust = m_curArea;

                // Adjust path: clearing m_bLButtonDown stops OnMouseMove from also starting a new
                // shape. When Track reports a change, every area is re-clipped and the slots are
                // compacted.
                if (this.m_bInsideAreaTracker) // We would like to adjust area we are pointing at!
                {
                    this.m_bLButtonDown = false;
                    SOLBENEX_POLYGON_TYPE type = m_areaTracker[m_areaToAdjust].Type;
                    if (type == SOLBENEX_POLYGON_TYPE.SOLBENEX_RECT)
                    {
                        if (m_areaTracker[m_areaToAdjust].Rect.Track(this, new Point(e.X, e.Y), 0, 0, bCorrectBoundary))
                            ClippingAreaTrackers(this.m_ptStartDibEx, this.m_displayScreenSize);
                    }
                    else if (type == SOLBENEX_POLYGON_TYPE.SOLBENEX_POLY)
                    {
                        if (m_areaTracker[m_areaToAdjust].Poly.Track(this, new Point(e.X, e.Y), 0, 0, bCorrectBoundary))
                            ClippingAreaTrackers(this.m_ptStartDibEx, this.m_displayScreenSize);
                    }

                    // Tells the owner which area is selected and passes along its current
                    // operational settings.
                    if (m_areaToAdjust >= 0 && noneTrackerEvent != null)
                    {
                        int nTrackerID = m_areaToAdjust;
                        AreaTracker tracker = m_areaTracker[nTrackerID];
                        VisionCountParams param = new VisionCountParams(nTrackerID);
                        param.SetOperationParams(tracker.strTrackerUserName, tracker.nTransactionChannelID, tracker.nAlarmConditionMinutes, tracker.nAlarmConditionSeconds, tracker.bAlarmWithoutCondition);
                        noneTrackerEvent(this, new DisplayVisionCountArgs(DVSC_ACTION.TRACKER_SELECTED, param));
                    }
                    this.m_bInsideAreaTracker = false;
                }

                // In polygon mode a press that is not over an area starts polygon tracking at once
                // instead of waiting for a real move.
                if (this.m_iDrawOption == SOLBENEX_DRAW_OPTION.SOLBENEX_DRAW_POLYGON && !this.m_bInsideAreaTracker)
                {
                    OnMouseMove(sender, e);
                }
            }
        }

        /// <summary>
        /// Picks the first role that no used slot holds yet: ALARM_REGION, then RESOURCE_MONITOR,
        /// otherwise FIELD_OF_INTEREST. For example, if the slots hold only ALARM_REGION, the
        /// result is RESOURCE_MONITOR. The preview colour in DrawPolyTracker and DrawRectTracker
        /// uses the same choice.
        /// </summary>
        private VSC_TYPE_REGION chooseRegionType()
        {
            bool arm = false;   // Alarm region
            bool rm = false;    // Resource monitor
            for (int i = 0; i < m_areaNum; i++)
            {
                if (m_areaTracker[i].TypeRegion == VSC_TYPE_REGION.ALARM_REGION)
                    arm = true;
                if (m_areaTracker[i].TypeRegion == VSC_TYPE_REGION.RESOURCE_MONITOR)
                    rm = true;
            }
            VSC_TYPE_REGION t = VSC_TYPE_REGION.FIELD_OF_INTEREST;
            if (!arm)
                t = VSC_TYPE_REGION.ALARM_REGION;
            else if (!rm)
                t = VSC_TYPE_REGION.RESOURCE_MONITOR;
            return t;
        }
		/// <summary>
		/// MouseMove event method call
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		protected void OnMouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Leaving the stored screen area cancels the pending press, so no shape starts outside
			// it.
			if( e.X < 0 || e.X > this.m_displayScreenSize.Width || e.Y < 0 || e.Y > this.m_displayScreenSize.Height ) 
			{
				m_bLButtonDown = false;
				return;			
			}

			// Runs only once per press, because m_bLButtonDown is cleared at the end whatever
			// happened.
			if(this.m_bLButtonDown)
			{
				Point point = new Point(RT_SIZEMIN_CX,RT_SIZEMIN_CY);
				switch(m_functionType)
				{
                    case VSC_FUNCTION_TYPE.LINE_CROSSING_LEFT_TO_RIGHT://arrow face right
                    case VSC_FUNCTION_TYPE.LINE_CROSSING:
                    case VSC_FUNCTION_TYPE.ALARM_SHIFT_MOTION:
                        // A new shape is allowed only when the press is not over an existing area
                        // and a free slot remains below MaxCurrentTrackersAllowed.
                        if ((this.m_bInsideAreaTracker == false) && (this.m_areaNum < MaxCurrentTrackersAllowed))
                        {
                            if (this.m_iDrawOption == SOLBENEX_DRAW_OPTION.SOLBENEX_DRAW_RECTANGLE)
                            {
                                // TrackRect succeeds only for a clipped rectangle of at least 48
                                // by 48. The rectangle is copied into slot m_areaNum, recorded on
                                // the undo stack, and the scratch rectangle is emptied for the
                                // next drag.
                                if (TrackRect())
                                {
                                    this.m_areaToAdjust = this.m_areaNum;
                                    m_areaTracker[m_areaNum].Type = SOLBENEX_POLYGON_TYPE.SOLBENEX_RECT;
                                    m_areaTracker[m_areaNum].Rect = new RectangleTracker(m_rectTracker);
                                    m_areaNum++;
                                    m_drawStack[m_pStack] = new StackItem(m_functionType, m_areaToAdjust);
                                    m_pStack++;
                                    m_rectTracker.Rect = new Rectangle(0, 0, 0, 0);
                                    // The tracker ID and role are assigned only when a listener is
                                    // attached.
                                    if (this.noneTrackerEvent != null)
                                    {
                                        m_areaTracker[m_areaToAdjust].TrackerID = m_areaToAdjust;
                                        VSC_TYPE_REGION type = chooseRegionType();
                                        m_areaTracker[m_areaToAdjust].TypeRegion = type;
                                        noneTrackerEvent(this, new DisplayVisionCountArgs(DVSC_ACTION.TRACKER_NEW, this.m_areaToAdjust));
                                    }
                                }
                            }//draw tracker rectangle
                            else if (this.m_iDrawOption == SOLBENEX_DRAW_OPTION.SOLBENEX_DRAW_POLYGON)
                            {
                                // The undo entry for a polygon always records
                                // LINE_CROSSING_LEFT_TO_RIGHT; UndoDrawingStep treats all three
                                // function types the same way.
                                this.TrackPolygon(point, this.m_areaTracker, ref this.m_areaToAdjust, ref this.m_areaNum, VSC_FUNCTION_TYPE.LINE_CROSSING_LEFT_TO_RIGHT);
                            }
                        }
                        break;
				}
				m_bLButtonDown = false;
			}
		}

		protected void OnMouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if( e.Clicks == 1 && e.Button == MouseButtons.Left ) 
			{
				// Clears the press state only while this control holds the mouse capture; the
				// repaint happens either way.
				IntPtr captureHandle = User32.GetCapture();
				if( captureHandle.ToInt32() == this.Handle.ToInt32())
				{
					m_bLButtonDown = false;
					m_bInsideAreaTracker = false;
				}
				this.Refresh( );
			}
		}
		#endregion

		#region private members
		public override int ActiveChannel
		{
			get { return (int)base.activeChannel; }
			set 
			{ 
				// Accepts channels 0 to 63, which matches the 64-bit VSCEnabled mask. Saving the
				// old channel's areas before the base value changes makes GetParams store them
				// under the old channel.
				if(value < 0 || value >= 64) return;
				if( base.ActiveChannel == value ) return;
				SwitchChannel(base.ActiveChannel, value);
				base.ActiveChannel = value; 
			}
		}

        public int MaxCurrentTrackersAllowed
        {
            get { return nMaxCurrentTrackersAllowed; }
            set { nMaxCurrentTrackersAllowed = value; }
        }
		/// <summary>
		/// Setting the mode also sets the area limit: 3 for ALARM_SHIFT_MOTION, 1 for any other
		/// mode.
		/// </summary>
		public VSC_FUNCTION_TYPE FuntionType
		{
			get { return this.m_functionType; }
			set 
			{ 
				m_functionType = value;
				if( m_functionType == VSC_FUNCTION_TYPE.ALARM_SHIFT_MOTION )
				{
					this.MaxCurrentTrackersAllowed = 3;
				}
				else
				{
					this.MaxCurrentTrackersAllowed = 1;
				}
			}
		}

		/// <summary>
		/// Channel state
		/// </summary>
		private UInt64	ulongVSCEnabled;
		/// <summary>
		/// One bit per channel. DrawObjects drops detection info for the active channel when its
		/// bit is clear.
		/// </summary>
		public UInt64 VSCEnabled
		{
			get { return ulongVSCEnabled; }
			set { ulongVSCEnabled = value; }
		}

		//Channel configuration
		private bool bAnalogChannel = false;
		public bool IsAnalogChannel
		{
			get { return bAnalogChannel; }
			set { bAnalogChannel = value; }
		}

		/// <summary>
		/// Distance in pixel between 2 position on X coordinate
		/// </summary>
		/// <param name="tPoint1"></param>
		/// <param name="tPoint2"></param>
		/// <returns></returns>
		private int DistanceXTwoPoints( Point tPoint1, Point tPoint2)
		{
			int distance = Math.Abs( tPoint1.X - tPoint2.X );
			return distance;
		}
		//
		private int DistanceYTwoPoints( Point tPoint1, Point tPoint2)
		{
			int distance = Math.Abs( tPoint1.Y - tPoint2.Y );
			return distance;
		}

		/// <summary>
		/// Group points 
		/// </summary>
		private void  GroupPolyPoint()
		{
			int nPoint;
			const int maxPoints = 40;
			Point [] pArray = new Point [maxPoints];
			// Reads at most 40 points; fewer than 3 cannot form a polygon, so the scratch polygon
			// is emptied.
			nPoint = m_polyTracker.GetPos(pArray);
			// 3 points group to one point
			if(nPoint < 3)
			{
				m_polyTracker.ClearPos();
				return;
			}

			//step 1. create new array 
			int nCurGot = 0;
			Point [] newpArray = new Point[maxPoints];
			newpArray[0] = pArray[0];
			for(int i=1; i<nPoint-1; i++)
			{
				int i1x = pArray[i-1].X, i1y = pArray[i-1].Y;
				int i2x = pArray[i].X, i2y = pArray[i].Y;
				int i3x = pArray[i+1].X, i3y = pArray[i+1].Y;
				// Vertical edges have no finite slope and are handled apart: a point between two
				// vertical edges is dropped, and a point where a vertical edge starts or ends is
				// kept.
				if(i1x == i2x)
				{
					if(i2x != i3x)
					{
						nCurGot++;
						newpArray[nCurGot] =  pArray[i];
					}
					continue;
				}
				if(i2x == i3x)
				{
					nCurGot++;
					newpArray[nCurGot] =  pArray[i];
					continue;
				}				
				float x1x2 = (float)(1.0*(i2y - i1y)/(i2x - i1x));//remove slope
				float x2x3 = (float)(1.0*(i3y - i2y)/(i3x - i2x));//remove slope
				// Slopes are compared in float with a tolerance of 0.0001, so points that are
				// almost in line are also dropped.
				if(Math.Abs(x1x2 - x2x3) < 0.0001) continue;

				nCurGot++;
				newpArray[nCurGot] =  pArray[i];
			}
			//step 2. close polygon
			if(nCurGot < 2)
			{
				m_polyTracker.ClearPos();
				return;
			}
			// The last input point is appended after the kept points, and nCurGot is turned from
			// an index into a count for SetPos.
			nCurGot++;//have one point more
			newpArray[nCurGot] = pArray[nPoint-1];// be equal the first point
			nCurGot++;//have one point more

			//step 3.
			m_polyTracker.SetPos(newpArray, nCurGot);
		}

		private bool TrackLine(ref Point start, ref Point end, Point point, Size size )
		{
			bool bResult = true;
			if( ((start.X > size.Width) && (end.X > size.Width)) || ((end.Y > size.Height) && (start.Y > size.Height)) )
			{					
				bResult = false;
			}
			else if( ((start.X < point.X) && (end.X < point.X)) || ((end.Y < point.Y) && (start.Y < point.Y)) )
			{				
				bResult = false;
			}
			else
			{
				if (start.X < point.X + m_wMargin) start.X = point.X + m_wMargin; else if (start.X > point.X + size.Width - m_wMargin) start.X = point.X + size.Width - m_wMargin;
				if (start.Y < point.Y + m_hMargin) start.Y = point.Y + m_hMargin; else if (start.Y > point.Y + size.Height - m_hMargin) start.Y = point.Y + size.Height - m_hMargin;
				if (end.X < point.X + m_wMargin) end.X = point.X + m_wMargin; else if (end.X > point.X + size.Width - m_wMargin) end.X = point.X + size.Width - m_wMargin;
				if (end.Y < point.Y + m_hMargin) end.Y = point.Y + m_hMargin; else if (end.Y > point.Y + size.Height - m_hMargin) end.Y = point.Y + size.Height - m_hMargin;

				int temp = MIN_LENGHT_LINE;
				if( (Math.Abs( start.X - end.X) < temp) && (Math.Abs( start.X - point.X) < temp)  )
				{
					bResult = false;
				}
				else if( (Math.Abs( start.X - end.X) < temp) && (Math.Abs( start.X - size.Width - point.X) < temp)  )
				{
					bResult = false;
				}
				else if( (Math.Abs( start.Y - end.Y) < temp) && (Math.Abs( start.Y - point.Y) < temp)  )
				{
					bResult = false;
				}
				else if( (Math.Abs( start.Y - end.Y) < temp) && (Math.Abs( start.Y - size.Height - point.Y) < temp)  )
				{
					bResult = false;
				}
			}
			
			int nLength = Math.Abs(end.X - start.X);
			int nHeigth = Math.Abs(end.Y - start.Y);
			if((nLength < RT_SIZEMIN_CX) && (nHeigth < RT_SIZEMIN_CY))
			{
				bResult = false;
			}
			return bResult;
		}

		/// <summary>
		/// Seeds the scratch rectangle at the press point with the 48 by 48 minimum, lets the user
		/// drag it, then clips it. Success needs the normalized rectangle to be at least 48 by 48
		/// and not emptied by the clipping.
		/// </summary>
		private bool TrackRect()
		{
			m_rectTracker.SizeMin = new Size( RT_SIZEMIN_CX, RT_SIZEMIN_CY );
			m_rectTracker.Rect = new Rectangle(this.m_ptTracker, m_rectTracker.SizeMin);
			
			bool bCorrectBoundary = (this.BltMethod == BLT_METHOD.RGB_MMX); // Track with correct boundary during fast drags if RGB_MMX.
			if( m_rectTracker.Track(this, this.m_ptTracker, 0, 0, bCorrectBoundary))
				this.ClippingRectTracker( m_ptStartDibEx, this.m_displayScreenSize);			
			
			Rectangle rt =m_rectTracker.Rect;
			MineNiaDefine.NormalizeRectangle(ref rt);
			m_rectTracker.Rect = rt;
			if( (m_rectTracker.Rect.Right - m_rectTracker.Rect.Left) < RT_SIZEMIN_CX 
				|| ( m_rectTracker.Rect.Bottom - m_rectTracker.Rect.Top) < RT_SIZEMIN_CY ) 
			{
				this.m_bLButtonDown = false;
				return false;
			}
			// ClippingRectTracker empties a rejected rectangle to (0,0,0,0), and a Right of 0 is
			// how that case is detected here.
			if( m_rectTracker.Rect.Right == 0 ) 
				return false;
			else
				return true;
		}

		/// <summary>
		/// Starts the scratch polygon at the press point and lets the user track it; when tracking
		/// reports a result, EndDrawingPolygon validates and stores it.
		/// </summary>
		private bool TrackPolygon(Point movePoint, AreaTracker[] tracker, ref int areaToAdjust, ref int areaNum, VSC_FUNCTION_TYPE alarmType)
		{			
			this.m_polyTracker.ClearPos();		
			Point point = m_ptTracker;		
			this.m_polyTracker.SetPos(point);
			bool bCorrectBoundary = (this.BltMethod == BLT_METHOD.RGB_MMX); // Track with correct boundary during fast drags if RGB_MMX.
			if( this.m_polyTracker.Track(this, point, 0, 0, bCorrectBoundary) ) 
			{
				EndDrawingPolygon( tracker, ref areaToAdjust, ref areaNum, alarmType);
				return true;
			}
			return false;
		}

		/// <summary>
		/// Clips a stored rectangle in place. It becomes empty when its left or top lies beyond the
		/// far margin, or when it starts more than half its own size before the origin. Otherwise
		/// each edge is clamped into the margin box with the minimum size kept, and then the size
		/// is snapped to the 4-pixel step.
		/// </summary>
		private void CheckRectBoundary(ref Rectangle rect, Point point,Size minSize, Size size)
		{
			MineNiaDefine.NormalizeRectangle(ref rect);
			int tempWidth;
			int minWidth = minSize.Width;
			int minHeight = minSize.Height;
			if( (rect.X > (size.Width - this.m_wMargin))|| rect.Y > (size.Height - m_hMargin))
			{
				rect = new Rectangle( 0, 0, 0, 0);
				return;
			}
			else if(rect.X < ( point.X - rect.Width/2) || rect.Y < ( point.Y - rect.Height/2))
			{
				rect = new Rectangle( 0, 0, 0, 0);
				return;
			}

			int tempLeft = rect.Left;
			int tempRight = rect.Right;
			int tempTop = rect.Top;
			int tempBottom = rect.Bottom;

			// Example with margin 10 and origin (0,0): a rectangle from X 5 to 105 has its left
			// edge moved to 10, so its width becomes 95.
			if ( tempLeft < point.X + this.m_wMargin) 
			{
				tempLeft = point.X + this.m_wMargin;
				tempWidth = tempRight - tempLeft; 
				if(tempWidth < minWidth)
					tempRight = tempLeft + minWidth;
			}
			if (tempTop < point.Y + this.m_hMargin) 
			{
				tempTop = point.Y + this.m_hMargin;
				tempWidth = tempBottom - tempTop; 
				if(tempWidth < minHeight)
					tempBottom = tempTop + minHeight;
			}
			if (tempRight > ( point.X + size.Width - this.m_wMargin)) 
			{
				tempRight = point.X + size.Width - this.m_wMargin;
				tempWidth = tempRight - tempLeft; 
				if(tempWidth < minWidth)
					tempLeft = point.X + size.Width - minWidth - this.m_wMargin;
				tempRight = point.X + size.Width - this.m_wMargin;
			}
			if (tempBottom > ( point.Y + size.Height - this.m_hMargin)) 
			{
				tempBottom = point.Y + size.Height - this.m_hMargin;
				tempWidth = tempBottom - tempTop; 
				if(tempWidth < minHeight)
					tempTop = point.Y + size.Height - minHeight - this.m_hMargin;
				tempBottom = point.Y + size.Height - this.m_hMargin;
			}
			// Snapping keeps the edge that touches the far margin fixed and moves the other one.
			// In the example, a width of 95 becomes 92 and the right edge becomes 102.
			tempWidth = tempRight -tempLeft;
			if(tempWidth % MD_STEP_CX != 0)
			{
				if(tempRight == ( size.Width + point.X - this.m_wMargin))
				{
					tempWidth = MD_STEP_CX * (tempWidth/MD_STEP_CX);
					tempLeft = tempRight - tempWidth;
				}
				else
				{
 					tempWidth = MD_STEP_CX * (tempWidth/MD_STEP_CX);// Intenger handling!!!
					tempRight = tempLeft + tempWidth;
				}
			}
			tempWidth = tempBottom -tempTop;
			if(tempWidth % MD_STEP_CY != 0)
			{
				if(tempBottom == ( size.Height + point.Y - this.m_hMargin))
				{
					tempWidth = MD_STEP_CY * (tempWidth/MD_STEP_CX);
					tempTop = tempBottom - tempWidth;
				}
				else
				{
					tempWidth = MD_STEP_CY * (tempWidth/MD_STEP_CY);// Intenger handling!!!
					tempBottom = tempTop + tempWidth;
				}
			}
			rect = new Rectangle(tempLeft, tempTop, tempRight - tempLeft, tempBottom - tempTop); 
		}

		/// <summary>
		/// Clamps every point into the margin box. This changes the caller's array, which
		/// ClippingAreaTrackers writes back. It returns true as soon as the largest X step and the
		/// largest Y step so far both exceed 10; they may come from different edges. Example:
		/// (20,20),(25,50),(60,50) gives a largest X step of 35 and a largest Y step of 30, so it
		/// returns true.
		/// </summary>
		private bool CheckPolyBoundary(int pointNum, Point [] polyPoint, Point point, Size size)
		{

			for(int i = 0; i < pointNum; i++ )
			{
				if ( polyPoint[i].X < point.X + this.m_wMargin) polyPoint[i].X = point.X + this.m_wMargin;
				else if (polyPoint[i].X > point.X + size.Width - this.m_wMargin) polyPoint[i].X = point.X + size.Width - this.m_wMargin;
				if ( polyPoint[i].Y < point.Y + this.m_hMargin) polyPoint[i].Y = point.Y + this.m_hMargin;
				else if (polyPoint[i].Y > point.Y + size.Height - this.m_hMargin) polyPoint[i].Y = point.Y + size.Height - this.m_hMargin;
			}
			int nMinX = 0;
			int nMinY = 0;
			int nMinVal = MIN_LENGHT_LINE;
			for(int i = 0; i < pointNum - 1; i++ )
			{				
				int nTemp = DistanceXTwoPoints( polyPoint[i], polyPoint[i+1] );				
				if(nTemp > nMinX)
				{
					nMinX = nTemp;
				}
				nTemp = DistanceYTwoPoints( polyPoint[i], polyPoint[i+1] );				
				if(nTemp > nMinY)
				{
					nMinY = nTemp;
				}
				if((nMinX > nMinVal) && (nMinY > nMinVal))
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Clips the scratch rectangle the same way as CheckRectBoundary, then repaints it. A
		/// rectangle lying wholly outside the margin box, or one that ends up below its minimum
		/// size after snapping, is set to (0,0,0,0), which TrackRect treats as failure.
		/// </summary>
		private void ClippingRectTracker(Point point, Size size)
		{
			int  tempWidth;
			Rectangle rt;
			rt = m_rectTracker.Rect;
			MineNiaDefine.NormalizeRectangle(ref rt);
			m_rectTracker.Rect =rt;

			if(((m_rectTracker.Rect.Right < point.X + m_wMargin) || (m_rectTracker.Rect.Left > (point.X + size.Width - m_wMargin))) || ((m_rectTracker.Rect.Bottom < point.Y + m_hMargin) || (m_rectTracker.Rect.Top > (point.Y + size.Height - m_hMargin)))) 
			{
				rt = new Rectangle(0, 0, 0, 0);
				m_rectTracker.Rect = rt;
				return;
			}
			int tempLeft = m_rectTracker.Rect.Left;
			int tempRight = m_rectTracker.Rect.Right;
			int tempTop = m_rectTracker.Rect.Top;
			int tempBottom = m_rectTracker.Rect.Bottom;
			int minWidth = m_rectTracker.SizeMin.Width;
			int minHeight = m_rectTracker.SizeMin.Height;
			m_rectTracker.Rect = rt;

			if (tempLeft < point.X + this.m_wMargin) 
			{
				tempLeft = point.X + this.m_wMargin;
				tempWidth = tempRight - tempLeft; 
				if(tempWidth < minWidth)
					tempRight = tempLeft + minWidth;
			}
			if (tempTop < point.Y + this.m_hMargin) 
			{
				tempTop = point.Y + this.m_hMargin;
				tempWidth = tempBottom - tempTop; 
				if(tempWidth < minHeight)
					tempBottom = tempTop + minHeight;
			}
			if (tempRight > ( point.X + size.Width - this.m_wMargin)) 
			{
				tempRight = point.X + size.Width - this.m_wMargin;
				tempWidth = tempRight - tempLeft; 
				if(tempWidth < minWidth)
					tempLeft = point.X + size.Width - minWidth - this.m_wMargin;
				tempRight = point.X + size.Width - this.m_wMargin;
			}
			if (tempBottom > ( point.Y + size.Height - this.m_hMargin)) 
			{
				tempBottom = point.Y + size.Height - this.m_hMargin;
				tempWidth = tempBottom - tempTop; 
				if(tempWidth < minHeight)
					tempTop = point.Y + size.Height - minHeight - this.m_hMargin;
				tempBottom = point.Y + size.Height - this.m_hMargin;
			}
			tempWidth = tempRight -tempLeft;
			if(tempWidth % MD_STEP_CX != 0)
			{
				if(tempRight == ( size.Width + point.X - this.m_wMargin))
				{
					tempWidth = MD_STEP_CX * (tempWidth/MD_STEP_CX);
					tempLeft = tempRight - tempWidth;
				}
				else
				{
 					tempWidth = MD_STEP_CX * (tempWidth/MD_STEP_CX);// Intenger handling!!!
					tempRight = tempLeft + tempWidth;
				}
			}
			tempWidth = tempBottom -tempTop;
			if(tempWidth % MD_STEP_CY != 0)
			{
				if(tempBottom == ( size.Height + point.Y - this.m_hMargin))
				{
					tempWidth = MD_STEP_CY * (tempWidth/MD_STEP_CY);
					tempTop = tempBottom - tempWidth;
				}
				else
				{
					tempWidth = MD_STEP_CY * (tempWidth/MD_STEP_CY);// Intenger handling!!!
					tempBottom = tempTop + tempWidth;
				}
			}
			if(tempRight - tempLeft < minWidth || tempBottom - tempTop < minHeight)
			{
				rt = new Rectangle (0, 0, 0, 0); 
				m_rectTracker.Rect = rt;
				return;
			}
			rt = new Rectangle (tempLeft, tempTop, tempRight - tempLeft, tempBottom - tempTop); 
			m_rectTracker.Rect = rt;
			// With RGB_MMX, Draw skips the scratch trackers, so the rectangle is drawn directly on
			// the window; otherwise a full repaint draws it.
			if(this.BltMethod == BLT_METHOD.RGB_MMX)
			{
				using (Graphics penGraph = this.CreateGraphics())
				{
					DrawRectTracker( penGraph );
				}
			}
			else
			{
				this.Refresh();
			}
		}
	

		/// <summary>
		/// Clamps the scratch polygon's points into the margin box, then counts the edges whose X
		/// changes. With fewer than 3 such edges the polygon is cleared; for example, a shape made
		/// only of vertical edges is dropped.
		/// </summary>
		private void ClippingPolyTracker(Point point, Size size)
		{
			if( !m_polyTracker.isEmpty() )
			{
				int nPoint;
				const int maxPoints = 40;
				Point [] pArray = new Point[maxPoints];
				nPoint = m_polyTracker.GetPos(pArray);
				int npX = 0;
				for(int i = 0; i < nPoint; i++)
				{ 
					if( pArray[i].X < point.X + this.m_wMargin) pArray[i].X = point.X + this.m_wMargin;
					else if (pArray[i].X > point.X + size.Width - this.m_wMargin)pArray[i].X = point.X + size.Width - this.m_wMargin;							
					if(pArray[i].Y < point.Y + this.m_hMargin) pArray[i].Y = point.Y + this.m_hMargin;
					else if (pArray[i].Y > point.Y + size.Height - this.m_hMargin) pArray[i].Y = point.Y + size.Height - this.m_hMargin;
					if(i > 0)
					{
						if(pArray[i].X != pArray[i-1].X)
							npX++;
					}
				}
				if( npX >= 3 )
					m_polyTracker.SetPos(pArray, nPoint);
				else 
					m_polyTracker.ClearPos();
			}
			if(this.BltMethod == BLT_METHOD.RGB_MMX)
			{
				using (Graphics penGraph = this.CreateGraphics())
				{
					DrawPolyTracker(penGraph);
				}
			}
			else
			{
				this.Refresh();
			}
		}

		/// <summary>
		/// Re-clips every used slot and compacts the array. Failing areas are reset, their undo
		/// entries are removed and TRACKER_REMOVED is raised. Survivors move down to the next free
		/// index, and their IDs and undo entries are renumbered. Example: if slot 1 of three fails,
		/// slot 2 moves to 1, slot 2 is reset and m_areaNum becomes 2.
		/// </summary>
		private void ClippingAreaTrackers(Point point, Size size)
		{
			int curTracker = 0;

			for(int i = 0; i < this.m_areaNum; i++)
			{
				SOLBENEX_POLYGON_TYPE type = m_areaTracker[i].Type;
        // Built with LINE_CROSSING only so that the switch in ClearStackItem and UpdateStackItemId
        // matches; those methods find the entry by trackerID.
        StackItem item = new StackItem(VSC_FUNCTION_TYPE.LINE_CROSSING, i);
        if (type == SOLBENEX_POLYGON_TYPE.SOLBENEX_RECT)
        {
          RectangleTracker area = m_areaTracker[i].Rect;
          Rectangle rect = area.Rect;
          CheckRectBoundary(ref rect, point, area.SizeMin, size);

          if ((rect.Width < area.SizeMin.Width) || (rect.Height < area.SizeMin.Height))
          {
            ClearStackItem(item);
            this.m_areaTracker[i].CopyValue(new AreaTracker());
            this.m_areaTracker[i].strTrackerUserName = AREA + Convert.ToString(i);
            this.m_areaTracker[i].TrackerID = i;
            this.m_areaTracker[i].Type = SOLBENEX_POLYGON_TYPE.SOLBENEX_POLYGON_UNKNOWN;
            if (noneTrackerEvent != null)
            {
              this.m_areaToAdjust = -1;
              noneTrackerEvent(this, new DisplayVisionCountArgs(DVSC_ACTION.TRACKER_REMOVED));
            }
            continue;
          }
          area = m_areaTracker[curTracker].Rect;
          if (curTracker != i)
          {
            UpdateStackItemId(item, curTracker);
            m_areaTracker[curTracker].CopyValue(m_areaTracker[i]);
            m_areaTracker[curTracker].TrackerID = curTracker;
            m_areaTracker[i].CopyValue(new AreaTracker());
            m_areaTracker[i].strTrackerUserName = AREA + Convert.ToString(i);
            m_areaTracker[i].TrackerID = i;
          }
          // The clipped rectangle is written into the destination slot, which is i itself when
          // nothing failed before it.
          area.Rect = rect;
          m_areaTracker[curTracker].Type = type;
          m_areaTracker[curTracker].Rect = area;
          curTracker++;
        }
        else if (type == SOLBENEX_POLYGON_TYPE.SOLBENEX_POLY)
        {
          Point[] pArray = new Point[40];
          int nPoint = m_areaTracker[i].Poly.GetPos(pArray);

          if (!CheckPolyBoundary(nPoint, pArray, point, size))
          {
            ClearStackItem(item);
            this.m_areaTracker[i].CopyValue(new AreaTracker());
            this.m_areaTracker[i].strTrackerUserName = AREA + Convert.ToString(i);
            this.m_areaTracker[i].TrackerID = i;
            this.m_areaTracker[i].Type = SOLBENEX_POLYGON_TYPE.SOLBENEX_POLYGON_UNKNOWN;
            if (noneTrackerEvent != null)
            {
              this.m_areaToAdjust = -1;
              noneTrackerEvent(this, new DisplayVisionCountArgs(DVSC_ACTION.TRACKER_REMOVED));
            }
            continue;
          }
          if (curTracker != i)
          {
            UpdateStackItemId(item, curTracker);
            m_areaTracker[curTracker].CopyValue(m_areaTracker[i]);
            m_areaTracker[curTracker].TrackerID = curTracker;
            m_areaTracker[i].CopyValue(new AreaTracker());
            m_areaTracker[i].strTrackerUserName = AREA + Convert.ToString(i);
            m_areaTracker[i].TrackerID = i;
          }

          // pArray already holds the points that CheckPolyBoundary clamped, so SetPos stores the
          // clipped polygon.
          m_areaTracker[curTracker].Poly.SetPos(pArray, nPoint);
          m_areaTracker[curTracker].Type = type;
          curTracker++;
        }  // end if
			}
			// The surviving count becomes the used-slot count, so stale slots above it are ignored
			// from now on.
			this.m_areaNum = curTracker;
			this.Refresh();
		}		
		#endregion
		#region Draw Handler Methods
		#region Draw Area Trackers

		/// <summary>
		/// Later layers paint over earlier ones: the scratch trackers (skipped with RGB_MMX, where
		/// the clipping methods draw them directly), then detection objects, stored areas and
		/// finally the margin corner marks.
		/// </summary>
		public void Draw(Graphics _g)
		{
			if(this.BltMethod != BLT_METHOD.RGB_MMX )
			{
				DrawPolyTracker( _g );
				DrawRectTracker( _g );
			}
			
			DrawObjects( _g );
			DrawAreaTrackers(_g, m_areaNum, m_areaTracker, Color.Red, m_areaToAdjust);
			DrawCornerLimitation(_g);
		}

		/// <summary>
		/// Marks three corners of the margin box (top-left, bottom-right and top-right) with 2 by 2
		/// red squares, so the user can see where shapes will be clipped.
		/// </summary>
		private void DrawCornerLimitation(Graphics _g)
		{
			Rectangle rect = new Rectangle(0, 0, 0, 0);	
			rect.X = m_wMargin;
			rect.Y = m_hMargin;
			rect.Width = 2;
			rect.Height = 2;
			Pen myPen = new Pen(Color.Red, 2);            
			myPen.DashStyle = DashStyle.Solid;
			_g.DrawRectangle(myPen, rect);		
			rect.X = m_displayScreenSize.Width - m_wMargin - 2;
			rect.Y = m_displayScreenSize.Height - m_hMargin - 2;
			rect.Width = 2;
			rect.Height = 2;
			_g.DrawRectangle(myPen, rect);
			rect.X = m_displayScreenSize.Width - m_wMargin - 2;
			rect.Y = m_hMargin;
			rect.Width = 2;
			rect.Height = 2;
			_g.DrawRectangle(myPen, rect);			
		}
		//
		public void DrawPolyTracker(Graphics _g)
		{
			Color penColor = Color.Red;
			switch(m_functionType)
			{
                case VSC_FUNCTION_TYPE.LINE_CROSSING_LEFT_TO_RIGHT:
                case VSC_FUNCTION_TYPE.LINE_CROSSING:
                    penColor = Color.Red;
					break;
                case VSC_FUNCTION_TYPE.ALARM_SHIFT_MOTION:
					VSC_TYPE_REGION type = chooseRegionType();
					switch(type)
					{
                        case VSC_TYPE_REGION.FIELD_OF_INTEREST: penColor = Color.Red; break;
                        case VSC_TYPE_REGION.ALARM_REGION: penColor = Color.Yellow; break;
                        case VSC_TYPE_REGION.RESOURCE_MONITOR: penColor = Color.FromArgb(0, 255, 0); break;
					}
					break;
			}
			this.m_polyTracker.LineColor = penColor;
			if(!this.m_polyTracker.isEmpty())
			{
				m_polyTracker.Draw( _g, this );
			}
		}

		/// <summary>
		/// Same colour rule as DrawPolyTracker, applied to the scratch rectangle with a 2-pixel
		/// line.
		/// </summary>
		private void DrawRectTracker(Graphics _g)
		{
			Color penColor = Color.Red;
			switch(m_functionType)
			{
                case VSC_FUNCTION_TYPE.LINE_CROSSING_LEFT_TO_RIGHT://arrow face right
                case VSC_FUNCTION_TYPE.LINE_CROSSING:
                    penColor = Color.Red;
					break;
                case VSC_FUNCTION_TYPE.ALARM_SHIFT_MOTION:
					VSC_TYPE_REGION type = chooseRegionType();
					switch(type)
					{
                        case VSC_TYPE_REGION.FIELD_OF_INTEREST: penColor = Color.Red; break;
                        case VSC_TYPE_REGION.ALARM_REGION: penColor = Color.Yellow; break;
                        case VSC_TYPE_REGION.RESOURCE_MONITOR: penColor = Color.FromArgb(0, 255, 0); break;
					}
					break;
			}
			this.m_rectTracker.LineColor = penColor;
			m_rectTracker.LineWidth = 2;
			m_rectTracker.Draw( _g );
		}
		//
		private void DrawAreaTrackers( Graphics _g, int areaNum,  AreaTracker [] trackers,  Color penColor, int areaToAdjust)
		{
			for(int i = 0; i < areaNum; i++)
			{
				
				// Outside ALARM_SHIFT_MOTION, only the area whose TrackerID is 0 is drawn.
				if(m_functionType == VSC_FUNCTION_TYPE.ALARM_SHIFT_MOTION || trackers[i].TrackerID == 0)
				{
					SOLBENEX_POLYGON_TYPE type = trackers[i].Type;
					if( type == SOLBENEX_POLYGON_TYPE.SOLBENEX_RECT )
					{	
						trackers[i].Rect.LineWidth = 2;
						if(m_functionType == VSC_FUNCTION_TYPE.LINE_CROSSING_LEFT_TO_RIGHT || m_functionType == VSC_FUNCTION_TYPE.LINE_CROSSING)
						{
							trackers[i].Rect.LineColor = penColor;
						}
						else if(m_functionType == VSC_FUNCTION_TYPE.ALARM_SHIFT_MOTION)
						{
							VSC_TYPE_REGION typeRegion = trackers[i].TypeRegion;
							switch( typeRegion )
							{
                                case VSC_TYPE_REGION.FIELD_OF_INTEREST: trackers[i].Rect.LineColor = penColor; break;
                                case VSC_TYPE_REGION.ALARM_REGION: trackers[i].Rect.LineColor = Color.Yellow; break;
                                case VSC_TYPE_REGION.RESOURCE_MONITOR: trackers[i].Rect.LineColor = Color.FromArgb(0, 255, 0); break;
							}
						}
						trackers[i].Rect.Draw( _g );
						// Draw traker names
						Point point = new Point(0,0);
						// The name is drawn right-aligned 16 pixels above the bottom-right corner,
						// and it is skipped while the rectangle is empty at the origin.
						point.X = trackers[i].Rect.Rect.Right;
						point.Y = trackers[i].Rect.Rect.Bottom;
						if(point.X > 0 && point.Y > 0)
							_g.DrawString( trackers[i].strTrackerUserName, m_trackNameFont, m_trackerNameBrush, point.X, point.Y - 16, m_trackerNameTextFormat);
					}//SOLBENEX_RECT
					else if ( type == SOLBENEX_POLYGON_TYPE.SOLBENEX_POLY )
					{	
						Point [] pointArray = new Point[40];
						int npti = trackers[i].Poly.GetPos(pointArray);
						if(m_functionType == VSC_FUNCTION_TYPE.LINE_CROSSING_LEFT_TO_RIGHT || m_functionType == VSC_FUNCTION_TYPE.LINE_CROSSING)
						{
							trackers[i].Poly.LineColor = penColor;
						}
						else if(m_functionType == VSC_FUNCTION_TYPE.ALARM_SHIFT_MOTION)
						{
							VSC_TYPE_REGION typeRegion = trackers[i].TypeRegion;
							switch( typeRegion )
							{
                                case VSC_TYPE_REGION.FIELD_OF_INTEREST: trackers[i].Poly.LineColor = Color.Red; break;
                                case VSC_TYPE_REGION.ALARM_REGION: trackers[i].Poly.LineColor = Color.Yellow; break;
                                case VSC_TYPE_REGION.RESOURCE_MONITOR: trackers[i].Poly.LineColor = Color.FromArgb(0, 255, 0); break;
							}
						}
						trackers[i].Poly.Draw( _g, this );
						// Draw traker names
						Rectangle rc = trackers[i].Poly.GetArea();
						Point point = new Point(rc.Right, rc.Bottom);
						Point namePoint = new Point(0,0);
						double minDis = double.MaxValue;
						for(int j = 0; j < npti; j++)
						{
							int xDis = point.X - pointArray[j].X;
							int yDis = point.Y - pointArray[j].Y;
							double distance =Math.Sqrt( xDis * xDis + yDis * yDis);
							if(minDis >= distance)
							{
								minDis = distance;
								namePoint.X = pointArray[j].X;
								namePoint.Y = pointArray[j].Y;
							}
						}
						if(namePoint.X > 0 && namePoint.Y > 0)
							_g.DrawString( trackers[i].strTrackerUserName, m_trackNameFont, m_trackerNameBrush, namePoint.X, namePoint.Y - 16, m_trackerNameTextFormat);
					}//SOLBENEX_POLY
				}
			}//for
		}//void DrawAreaTrackers

		/// <summary>
		/// Calls from other threads are re-issued on the UI thread through Invoke, which waits
		/// until the UI thread has run it. Results for any channel but the active one are dropped.
		/// </summary>
		public void SetVisionCountDetectionInfo(int _channel, CSVSCObjectDetectionInfo vscDetectionInfo)
		{
			if (this.InvokeRequired) 
			{
				if (this.SetVSCDetectionInfoDelegate != null)
				{
					this.Invoke(this.SetVSCDetectionInfoDelegate, new object[]{ _channel , vscDetectionInfo});
				}
			}
				
			else 
			{
				if (_channel != base.activeChannel) return;
				// Recreates the record when DrawObjects has dropped it because the channel's
				// VSCEnabled bit was clear.
				if (m_VSCDectectionInfo == null) m_VSCDectectionInfo = new CSVSCObjectDetectionInfo();
				m_VSCDectectionInfo.nChannelID = vscDetectionInfo.nChannelID;
				m_VSCDectectionInfo.detectResult = vscDetectionInfo.detectResult;
			}		
		}
        /// <summary>
        /// Draw several object
        /// </summary>
        /// <param name="_g"></param>
        private void DrawObjects(Graphics _g)
        {
            // Drops the detection info once the active channel's VSCEnabled bit is clear, so
            // nothing is drawn for a disabled channel.
            if ((ulongVSCEnabled & (1UL << base.activeChannel)) == 0 && this.m_VSCDectectionInfo != null)
            {
    			this.m_VSCDectectionInfo = null;
            }
            if (this.m_VSCDectectionInfo != null && this.m_VSCDectectionInfo.nChannelID == base.activeChannel)
            {
                #region 1. Draw trip lines
                // Scale factors for the cross size and label font; for example, Width 720 gives
                // ratioX 2, so the font is 16 and the cross arms are 10 pixels.
                float ratioX = this.Width / 360.0f;
                float ratioY = this.Height / 240.0f;

                if (this.m_VSCDectectionInfo.detectResult != null)
                {
                    // Tripline detection
                    for (int i = 0; i < 3; i++)
                    {
                        int blockNum = this.m_VSCDectectionInfo.detectResult[i].blockNum;
                        for (int j = 0; j < blockNum; j++)
                        {
                            CSVSCDetectionBox detect = this.m_VSCDectectionInfo.detectResult[i].humanBlock[j];
                            this.DrawVSCDetectionObject(_g, detect, ratioX, ratioY);
                            // After drawing, each box is zeroed. On later paints a zeroed box has
                            // Right 0, which is below m_wMargin (at least 10), so its label is not
                            // drawn again until new results arrive.
                            this.m_VSCDectectionInfo.detectResult[i].humanBlock[j].humanRegion.left = 0;
                            this.m_VSCDectectionInfo.detectResult[i].humanBlock[j].humanRegion.top = 0;
                            this.m_VSCDectectionInfo.detectResult[i].humanBlock[j].humanRegion.right = 0;
                            this.m_VSCDectectionInfo.detectResult[i].humanBlock[j].humanRegion.bottom = 0;
                        }
                    }
                }

                #endregion
            }
        }


        /// <summary>
        /// Draw vsc Detection Object
        /// </summary>
        /// <param name="_g"></param>
        /// <param name="detect"></param>
        private void DrawVSCDetectionObject(Graphics _g, CSVSCDetectionBox detect, float ratioX, float ratioY)
        {
            // Draws a white cross at the box centre, with arms of 5 times the scale factor on each
            // side.
            Rectangle box = new Rectangle(detect.humanRegion.left, detect.humanRegion.top, detect.humanRegion.right - detect.humanRegion.left, detect.humanRegion.bottom - detect.humanRegion.top);
            // Draw crosscenter
            float crosswidth = 5;
            float width = (float)(detect.humanRegion.right - detect.humanRegion.left);
            float height = (float)(detect.humanRegion.bottom - detect.humanRegion.top);
            this.vscPen.Color = Color.White;
            float drawCenterX = (float)(detect.humanRegion.left + width / 2);
            float drawCenterY = (float)(detect.humanRegion.top + height / 2);

            _g.DrawLine(this.vscPen, (drawCenterX - crosswidth * ratioX), drawCenterY, (drawCenterX + crosswidth * ratioX), drawCenterY);
            _g.DrawLine(this.vscPen, drawCenterX, (drawCenterY - crosswidth * ratioY), drawCenterX, (drawCenterY + crosswidth * ratioY));
            // Draw Text
            string detectString = CSEnvironment.StringUtils.CopySbyteArrayToString(detect.humanLabel);
            // The label is skipped when empty or when the box ends left of the margin. Its colour
            // depends on the flags: green if bCoffeeTriggered, else yellow if bCashierTriggered,
            // else red.
            if (detectString != string.Empty && box.Right >= ((int)m_wMargin))
            {
                if (detect.bCoffeeTriggered)
                {
                    this.vscLabeleBrush.Color = Color.FromArgb(0, 255, 0);
                }
                else if (detect.bCashierTriggered)
                {
                    this.vscLabeleBrush.Color = Color.FromArgb(255, 255, 0);
                }
                else
                {
                    this.vscLabeleBrush.Color = Color.FromArgb(255, 0, 0);
                }
                Font font = new Font("Arial", 8 * ratioX, FontStyle.Regular);
                StringFormat stringFormat = new StringFormat();
                stringFormat.Alignment = StringAlignment.Center;
                _g.DrawString(detectString, font, this.vscLabeleBrush, (box.Left + box.Right) / 2, (box.Top + box.Bottom) / 2, stringFormat);
            }
        }
		
		/// <summary>
		/// Clips the scratch polygon, then stores it in slot areaNum only when it has more than 3
		/// points and its last point equals its first, i.e. it is closed. The undo entry and
		/// notification follow the same pattern as a new rectangle. The scratch polygon is emptied
		/// in every case that gets past the clipping.
		/// </summary>
		private void EndDrawingPolygon(AreaTracker [] tracker, ref int areaToAdjust, ref int areaNum, VSC_FUNCTION_TYPE alarmType)
		{		
			if( !m_polyTracker.isEmpty() )
			{
				ClippingPolyTracker( this.m_ptStartDibEx, this.m_displayScreenSize);
			}
			if( !m_polyTracker.isEmpty() )
			{
				areaToAdjust = areaNum;
				tracker[areaNum].Type = SOLBENEX_POLYGON_TYPE.SOLBENEX_POLY;

				int nPoint;
				const int maxPoints = 40;
				Point [] pArray = new Point[maxPoints];
				nPoint = m_polyTracker.GetPos(pArray);
				if( nPoint > 3 && pArray[0] == pArray[nPoint - 1]) 
				{
					tracker[areaNum].Poly.SetPos(pArray, nPoint);
					areaNum++;
					this.m_drawStack[m_pStack] = new StackItem(alarmType, areaToAdjust);
					m_pStack++;
					if (this.noneTrackerEvent != null)
					{
						tracker[areaToAdjust].TrackerID = areaToAdjust;
						VSC_TYPE_REGION type = chooseRegionType();
						tracker[areaToAdjust].TypeRegion = type;
						this.noneTrackerEvent(this, new DisplayVisionCountArgs(DVSC_ACTION.TRACKER_NEW, areaToAdjust));
					}
				}
				m_polyTracker.ClearPos();
			}
		}

		/// <summary>
		/// Converts an area's top-left point into thousandths of the displayed picture, measured
		/// from the picture's left edge, using the same picture width as the margins.
		/// </summary>
		private void GetOverlayParams(Point[] pArray, int nNumPoint, SOLBENEX_POLYGON_TYPE nType, ref int nPercentStartX, ref int nPercentStartY, ref int nPercentSizeW, ref int nPercentSizeH)
		{
			int nAreaImageHeight = this.Height;
			int nAreaImageWidth = 0;

			if (this.IsNoNeedLeftMargin())
			{
				nAreaImageWidth = this.Width;
			}
			else
			{
				// This uses the same aspect-ratio rule as
				// DisplayMineNia_FrameResolutionChanged, so the overlay percentages match the
				// picture width used for the margins.
				float fScaleRatio = (float) this.LastBlittedFrameResolutionInPixels.Width/(float)this.LastBlittedFrameResolutionInPixels.Height;
				if ( fScaleRatio > 1.8 )
				{
					fScaleRatio /= 2;
				}
				nAreaImageWidth = (int) (nAreaImageHeight*fScaleRatio);
			}

			// Left offset of the picture within the control. Example: Width 600 and picture width
			// 440 give 80.
			int nAreaBlittingLeft = (this.Width - nAreaImageWidth)/2;

			// Points 0, 1 and 2 are taken as the top-left, top-right and bottom-right corners.
			// Example: X 300 with offset 80 and picture width 440 gives (220 * 1000 / 440) + 0.5,
			// floored to 500.
			if ( nType == SOLBENEX_POLYGON_TYPE.SOLBENEX_RECT )
			{
				Rectangle area = new Rectangle(0, 0, 0, 0);
				area.X = pArray[0].X;
				area.Y = pArray[0].Y;
				area.Width = pArray[1].X - pArray[0].X;
				area.Height = pArray[2].Y - pArray[1].Y;

				nPercentStartX = (int)Math.Floor( (float)(area.X - nAreaBlittingLeft)*1000.0f/(float)nAreaImageWidth + 0.5);
				nPercentStartY = (int)Math.Floor( (float)area.Y*1000.0f/(float)nAreaImageHeight + 0.5);
				// Moves the start up by 7 pixels in thousandths; at height 300 that is 1000 / 300
				// * 7 = 23.3, truncated to 23.
				nPercentStartY = nPercentStartY - (int)(1000.0f/nAreaImageHeight*7);
				// Works out to 1000 for any non-zero picture width, and the height is the fixed
				// value 35.
				nPercentSizeW = (int)Math.Floor((float)nAreaImageWidth*1000.0f/(float)nAreaImageWidth + 0.5);
				nPercentSizeH = 35;
			}
			else if (nType == SOLBENEX_POLYGON_TYPE.SOLBENEX_POLY)
			{
				ArrayList xArrayList = new ArrayList();
				ArrayList yArrayList = new ArrayList();
				for (int i = 0; i < nNumPoint; i++)
				{
					xArrayList.Add(pArray[i].X);
					yArrayList.Add(pArray[i].Y);
				}
				// The X and Y lists are sorted separately, so the start point is the smallest X
				// and the smallest Y, which can come from different vertices.
				xArrayList.Sort();
				yArrayList.Sort();
				
				Point area = new Point((int)xArrayList[0] , (int)yArrayList[0]);
				
				nPercentStartX = (int)Math.Floor( (float)(area.X - nAreaBlittingLeft)*1000.0f/(float)nAreaImageWidth + 0.5);
				nPercentStartY = (int)Math.Floor( (float)area.Y*1000.0f/(float)nAreaImageHeight + 0.5);
				nPercentStartY = nPercentStartY - (int)(1000.0f/nAreaImageHeight*7);
				nPercentSizeW = (int)Math.Floor((float)nAreaImageWidth*1000.0f/(float)nAreaImageWidth + 0.5);
				nPercentSizeH = 35;
			}
		}

		/// <summary>
		/// Get all controls for current channel
		/// </summary>
		private void GetParams()
		{	
			//Clear All Name String
			channelTrackerList.Clear();
			
			// Rebuilds channelTrackerList from the used slots, one VisionCountParams each, with
			// points, overlay placement, operational settings and role. A slot with neither known
			// type passes -1 points.
			for(int i = 0; i < m_areaNum; i++)
			{
				AreaTracker areaTracker = m_areaTracker[i];

				int nTrackerID = areaTracker.TrackerID;
				Point [] pArray = new Point[40]; 
				int nNumPoint = -1; 
				SOLBENEX_POLYGON_TYPE nType = SOLBENEX_POLYGON_TYPE.SOLBENEX_POLYGON_UNKNOWN;
				if(areaTracker.Type == SOLBENEX_POLYGON_TYPE.SOLBENEX_RECT)
				{
					nNumPoint = areaTracker.Rect.GetPos(pArray);
					nType = SOLBENEX_POLYGON_TYPE.SOLBENEX_RECT;
				}
				else if(areaTracker.Type == SOLBENEX_POLYGON_TYPE.SOLBENEX_POLY)
				{
					nNumPoint = areaTracker.Poly.GetPos(pArray);
					nType = SOLBENEX_POLYGON_TYPE.SOLBENEX_POLY;
				}
				int nOverlayStartX = 0;
				int nOverlayStartY = 0; 
				int nOverlaySizeW = 0; 
				int nOverlaySizeH = 0;
				this.GetOverlayParams(pArray, nNumPoint, nType, ref nOverlayStartX, ref nOverlayStartY, ref nOverlaySizeW, ref nOverlaySizeH);				 
				// Add new param controls
				VisionCountParams param = new VisionCountParams(nTrackerID);
				param.SetPaintingParams( pArray, nNumPoint, (int)nType );
				param.SetOverlayParams(nOverlayStartX, nOverlayStartY, nOverlaySizeW, nOverlaySizeH);
	
				// TrackerName
				param.SetOperationParams(areaTracker.strTrackerUserName, areaTracker.nTransactionChannelID, areaTracker.nAlarmConditionMinutes, areaTracker.nAlarmConditionSeconds, areaTracker.bAlarmWithoutCondition);
				// TrackerType
				param.regionType = areaTracker.TypeRegion;

				channelTrackerList.vctAreaTracker.Add(param);
			}
		}

		/// <summary>
		/// Saves the current channel's areas, removing its key when there are none. A negative
		/// activeChannel means there is no channel to save.
		/// </summary>
		private void UpdateCurChannel()
		{
			if (activeChannel < 0) return;

			GetParams();
			if ( channelTrackerList.IsEmpty() )
			{
				AllChannelTrackers.Remove(activeChannel);
			}
			else
			{
				AllChannelTrackers[activeChannel] = channelTrackerList.Clone();
			}
		}

		/// <summary>
		/// Refreshes the current channel first so the table includes unsaved edits; the table
		/// itself is returned, not a copy.
		/// </summary>
		public Hashtable GetTrackerHashtable()
		{
			UpdateCurChannel();
			return AllChannelTrackers;
		}
		/// <summary>
		/// Adopts the caller's table and loads the active channel's list from it; the stored list
		/// object itself is used, not a clone. When the channel has no entry, ReloadChannel just
		/// clears the slots.
		/// </summary>
		public void SetupTrackerHashtable(Hashtable _allChannelTracker)
		{
			this.AllChannelTrackers = _allChannelTracker;	
			channelTrackerList.Clear();

			if (AllChannelTrackers[activeChannel] != null)
			{
				this.channelTrackerList = (ChannelVSCTracker) AllChannelTrackers[activeChannel];
			}
			this.ReloadChannel(activeChannel);
		}


		/// <summary>
		/// Saves the old channel's areas as a clone, or removes its key when there are none. Then
		/// it loads the new channel's list, or clears everything if the new channel has none.
		/// </summary>
		private void SwitchChannel(int nOldChannel, int nNewChannel)
		{
			GetParams();
			if( channelTrackerList.IsEmpty() )
			{
				AllChannelTrackers.Remove(nOldChannel);
			}
			else
			{
				AllChannelTrackers[nOldChannel] = channelTrackerList.Clone();
			}

			// Switch to new channel
			if (AllChannelTrackers[nNewChannel] != null)
			{
				this.channelTrackerList = (ChannelVSCTracker) AllChannelTrackers[nNewChannel];
				this.ReloadChannel(nNewChannel);
			}
			else
			{
				this.ClearAll();
				this.channelTrackerList.Clear();
			}
		}

		/// <summary>
		/// Clears the slots, then rebuilds them from channelTrackerList: ID, role, type, shape and
		/// operational settings. A rectangle is rebuilt from its corner points 0, 1 and 2.
		/// </summary>
		private void ReloadChannel(int nChannelID)
		{
			this.ClearAll();
			ArrayList areaList = new ArrayList();
			areaList = channelTrackerList.vctAreaTracker;
			m_areaNum = areaList.Count;

			int i = 0;
			for(i = 0; i < m_areaNum; i++)
			{
				VisionCountParams param  = (VisionCountParams) areaList[i];
				AreaTracker areaTracker = m_areaTracker[i];

          //set area tracker's properity
          areaTracker.TrackerID = param.nTrackerID;
          areaTracker.TypeRegion = param.regionType;

          int nTotal = param.nNumPoint;
          Point[] pArray = param.pArray;
          areaTracker.Type = (SOLBENEX_POLYGON_TYPE)param.nType;
          if (areaTracker.Type == SOLBENEX_POLYGON_TYPE.SOLBENEX_RECT)
          {
            Rectangle rt = new Rectangle(pArray[0].X, pArray[0].Y, pArray[1].X - pArray[0].X, pArray[2].Y - pArray[1].Y);
            areaTracker.Rect.Rect = rt;
          }
          else if (areaTracker.Type == SOLBENEX_POLYGON_TYPE.SOLBENEX_POLY)
          {
            areaTracker.Poly.SetPos(pArray, nTotal);
          }
          SetTrackerValueCtrlToBuffer(ref areaTracker, param);
			}
			if(this.BltMethod != BLT_METHOD.RGB_MMX)
			{
				this.Refresh();
			}
		}

		/// <summary>
		/// Resets the count and selection, and clears each slot's positions and role. Type and
		/// operational fields keep their values, but slots at or above m_areaNum are ignored.
		/// </summary>
		public void ClearAll()
		{
			int i = 0;
			this.m_areaToAdjust = -1;
			this.m_areaNum = 0;
			for(i = 0; i < 3; i++ )
			{
				if(m_areaTracker[i].Type == SOLBENEX_POLYGON_TYPE.SOLBENEX_RECT)
				{
					m_areaTracker[i].Rect.ClearPos();
				}
				else if(m_areaTracker[i].Type == SOLBENEX_POLYGON_TYPE.SOLBENEX_POLY)
				{
					m_areaTracker[i].Poly.ClearPos();
				}
				m_areaTracker[i].TypeRegion = VSC_TYPE_REGION.UNKNOWN;
			}
			this.Refresh();
		} 

		/// <summary>
		/// Applies the owner's settings to the selected area only; does nothing when no area is
		/// selected.
		/// </summary>
		public void SetTrackerValueCtrlToBuffer(VisionCountParams visionCountParams)
		{
			bool bAdjust = false;
			if (m_areaToAdjust >= 0) bAdjust = true;
			if (bAdjust)
			{
				int curTrack = this.m_areaToAdjust;
				AreaTracker curT = this.m_areaTracker[curTrack];
				this.SetTrackerValueCtrlToBuffer(ref curT, visionCountParams);
			}
		}

		private void SetTrackerValueCtrlToBuffer(ref AreaTracker curTracker, VisionCountParams visionCountParams)
		{
			// TrackerName
			curTracker.strTrackerUserName = visionCountParams.strTrackerUserName;
			curTracker.nTransactionChannelID = visionCountParams.nTransactionChannelID;
			curTracker.nAlarmConditionMinutes = visionCountParams.nAlarmConditionMinutes;
			curTracker.nAlarmConditionSeconds = visionCountParams.nAlarmConditionSeconds;
			curTracker.bAlarmWithoutCondition = visionCountParams.bAlarmWithoutCondition;
		}

		/// <summary>
		/// Unlike the FuntionType setter, this leaves MaxCurrentTrackersAllowed unchanged.
		/// </summary>
		public void SetDrawingConditon(SOLBENEX_DRAW_OPTION drawingOption, VSC_FUNCTION_TYPE functionType )
		{
			m_iDrawOption = drawingOption;
			m_functionType = functionType;

		}

		/// <summary>
		/// Periodic repaint for the detection overlays; with RGB_MMX no repaint is forced.
		/// </summary>
		private void timerDrawDetectionInfo_Tick(object sender, System.EventArgs e)
		{
			if ( this.BltMethod != BLT_METHOD.RGB_MMX )
				this.Refresh();
		}

		#endregion
		#endregion

		/// <summary>
		/// Pops the newest undo entry and then removes the highest used slot, resetting it to an
		/// empty area with a default name. The entry is popped even when the range check returns
		/// early.
		/// </summary>
		public void UndoDrawingStep()
		{
			if (this.m_pStack == 0)
				return;
			int trackerID = this.m_drawStack[m_pStack - 1].trackerID;
            VSC_FUNCTION_TYPE functionType = this.m_drawStack[m_pStack - 1].functionType;
			m_drawStack[m_pStack -1].ClearValue();
			m_pStack--;

			switch(functionType)
			{
                case VSC_FUNCTION_TYPE.LINE_CROSSING_LEFT_TO_RIGHT:
                case VSC_FUNCTION_TYPE.LINE_CROSSING:
                case VSC_FUNCTION_TYPE.ALARM_SHIFT_MOTION:
					// Stops when the entry refers to a slot above the used count or when no slot
					// is in use.
					if ((trackerID > this.m_areaNum) || (this.m_areaNum < 1))
						return;
					m_areaNum--;
					m_areaToAdjust = -1;//next time won't adjust closed
					m_areaTracker[m_areaNum].CopyValue( new AreaTracker() );
					m_areaTracker[m_areaNum].strTrackerUserName = AREA + Convert.ToString(m_areaNum);
					m_areaTracker[m_areaNum].TrackerID = m_areaNum;
					break;
			}
		}

		/// <summary>
		/// Re-issues itself on the UI thread when needed, then replaces all 100 entries with empty
		/// ones and empties the stack.
		/// </summary>
		public void ClearStack()
		{
			if (this.InvokeRequired)
			{
				if (this.ClearStackDelegate != null) 
				{
					this.Invoke(this.ClearStackDelegate, null);
				}
			}
			else
			{
				for (int i = 0; i< MAX_UNDO_STEP; i++)
				{
					this.m_drawStack[i] = new StackItem();
				}
				this.m_pStack = 0;
			}
		}

		/// <summary>
		/// Removes the first entry with the item's trackerID by shifting the later entries down one
		/// place. Example: IDs [0,1,2] with ID 1 removed become [0,2], and m_pStack becomes 2.
		/// </summary>
		private void ClearStackItem(StackItem item)
		{
			if (this.m_pStack <= 0) return;
			for( int i = 0; i < this.m_pStack; i++)
			{
				if (m_drawStack[i].trackerID == item.trackerID)
				{
					switch(item.functionType)
					{
                        case VSC_FUNCTION_TYPE.LINE_CROSSING_LEFT_TO_RIGHT:
                        case VSC_FUNCTION_TYPE.LINE_CROSSING:
                        case VSC_FUNCTION_TYPE.ALARM_SHIFT_MOTION:
							for (int j = i; j < this.m_pStack - 1; j++)
							{
								m_drawStack[j].CopyValue(m_drawStack[j + 1]);
							}
							m_pStack--;
							m_drawStack[m_pStack].ClearValue();
							return;
					}
				}
			}

		}

		/// <summary>
		/// Renumbers only the first entry with the item's trackerID; ClippingAreaTrackers uses it
		/// when an area moves to a lower slot.
		/// </summary>
		private void UpdateStackItemId(StackItem item, int newID)
		{
			if (this.m_pStack <= 0) return;
			for( int i = 0; i < this.m_pStack; i++)
			{
				if (m_drawStack[i].trackerID == item.trackerID)
				{
					switch(item.functionType)
					{
                        case VSC_FUNCTION_TYPE.LINE_CROSSING_LEFT_TO_RIGHT:
                        case VSC_FUNCTION_TYPE.LINE_CROSSING:
                        case VSC_FUNCTION_TYPE.ALARM_SHIFT_MOTION:
							m_drawStack[i].trackerID = newID;
							return;
					}
				}
			}
		}

		/// <summary>
		/// Pushes the new size to the scratch trackers and to every slot. Margins are not
		/// recomputed here; they change in the constructor and the FrameResolutionChanged handler.
		/// </summary>
		protected override void OnResize(EventArgs e)
		{
			base.OnResize (e);
			this.m_displayScreenSize.Width = this.Width;
			this.m_displayScreenSize.Height = this.Height;
			this.m_rectTracker.ScreenSize = this.m_displayScreenSize;
			this.m_polyTracker.ScreenSize = this.m_displayScreenSize;
			for( int i = 0; i < 3; i++ )
			{
				this.m_areaTracker[i].ScreenSize = this.m_displayScreenSize;
			}
		}
	}
}
