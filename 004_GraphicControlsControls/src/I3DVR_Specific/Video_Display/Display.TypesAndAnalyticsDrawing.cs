/*
 * Draws analytics overlays on the video screens: live detection boxes with their labels, and
 * configured areas with their names. Data arrives in hashtables keyed by server IP, each holding a
 * list of per-channel records. The two public-facing loops each resolve a screen with
 * GetScreenNumber and skip views that are hidden, deactivated or not in static mode. They then get
 * ratios and margins from CalculateMarginAndRatio and hand each shape to a per-object drawer. Each
 * drawer first maps source coordinates through the view's digital-zoom rectangles
 * (ConvertRectWithZoomInfo, ConvertPointWithZoomInfo), then scales and offsets them into the
 * screen's BackgroundRect. The drawers share vscPen, vscConfigPen and vscLabeleBrush, whose colour
 * and width are reset on each call. Small holder classes for surface rectangles and zoom and
 * display event data follow.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Forms.Design;

using System.Management;

using DirectDrawWrapper;

using CPPWrapper;
using CSEnvironment;

using Resources;
using GraphicControls.Controls.PELBETRO_Specific.Globalization_Interface;
using GraphicControls.Controls.PELBETRO_Specific.Parent;

namespace GraphicControls.Controls.PELBETRO_Specific.Video_Display
{
	/// <summary>
	/// Summary description for Display.
	/// </summary>
	public partial class Display : ParentUserControl, GlobalizationInterface
	{
		#region Constant 
		private static Size screenSize = new Size(320, 240);
		private static int scrollTimeout = 750;

		/// <summary>
		/// Four parallel eight-slot tables for the image filters: the same index gives a filter's
		/// default, upper bound, lower bound and step. For example, slot 1 starts at 1 and moves in
		/// steps of 0.05 between 0 and 5.
		/// </summary>
		public static readonly float[] IMAGE_FILTER_DEFAULT_VALUES	= new float[] { 0, 1, 0, 0, 0, 0, 0, 1 };
		public static readonly float[] IMAGE_FILTER_MAX_VALUES		= new float[] { 100, 5, 100, 6, 4, 360, 30, 5 };
		public static readonly float[] IMAGE_FILTER_MIN_VALUES		= new float[] { -100, 0, -100, 1, 1, -360, -30, 0.1f };
		public static readonly float[] IMAGE_FILTER_STEP_VALUES		= new float[] { 2, 0.05f, 1, 1, 1, 45, 1, 0.2f};

		/// <summary>
		/// A 3x3 grid read row by row, from top-left to bottom-right with the centre at index 4.
		/// The same index picks the cursor here and the number in CMDPTZList, so index 0 (PanNW)
		/// pairs with 5 and the centre pairs with 4. Keep both arrays in the same order.
		/// </summary>
		private static Cursor[] cursorPTZList				= { Cursors.PanNW, Cursors.PanNorth, Cursors.PanNE, Cursors.PanWest, Cursors.NoMove2D, Cursors.PanEast, Cursors.PanSW, Cursors.PanSouth, Cursors.PanSE };
		private static int[] CMDPTZList						= { 5, 0, 6, 2, 4, 3, 7, 1, 8 };

		private static int MOTION_DURATION_COUNT			= 5;
		#endregion
		
		#region Delegate

		public delegate void DisableDisplayViewDelegate(object sender, bool bDisable);
		public delegate void StartPTZFullscreenDelegate(int nChannel, bool bStart);

		private delegate void SetGeneralOnChannelModeChange(WORK_MODE _mode);
		private delegate void SetRecTypeEventDelegate(object sender, RecTypeChangedArgs e);
        private delegate void SetSOLBENEXConfigurationSetup(string serverip, ArrayList _ArraySOLBENEXConfigurationSetup);
		private delegate void SetSOLBENEXDetectionInfo(string serverip, int _nChannel, CSVLGObjectDetectionInfo csSOLBENEXObjectDetectionInfo);
        private delegate void SetVSCActiveInfoConfig(string serverip, CSVSCActiveInfoConfig _ArrayVSCActiveInfoConfig);
		private delegate void SetVSCConfigurationSetup(string serverip, ArrayList _ArrayVSCConfigurationSetup);
		private delegate void SetVSCDetectionInfo(string serverip, int _nChannel, CSVSCObjectDetectionInfo csVSCObjectDetectionInfo);

		private unsafe delegate void ThreadProcessingImage(VIDEO_DATA_RESOLUTION type, byte* bufferFrame, Size _video_data);
		#endregion
		
		#region Enumeration

		/// <summary>
		/// Size step of the full-screen search picture: 0 keeps the whole width, each step up
		/// takes one twelfth of it off (ResizeSearchScreen). The other names are the callers'
		/// spellings of these steps.
		/// </summary>
		public enum SEARCH_RESIZE_ACTION
		{
			SCREEN_SIZE_1			= 0,
			SCREEN_SIZE_2,
			SCREEN_SIZE_3,
			SCREEN_SIZE_4,
			SCREEN_SIZE_5,
			/// <summary>
			/// COUNT comes out as 5, the number of real size steps. Every name after it is set
			/// explicitly to an existing step, so these aliases never shift COUNT.
			/// </summary>
			COUNT,

			NONE					= SCREEN_SIZE_1,
			DEFAULT					= SCREEN_SIZE_1,
			Stretch					= SCREEN_SIZE_1,
			FIT_TO_SCREEN			= SCREEN_SIZE_1,
			RESIZE_TRACKER			= SCREEN_SIZE_1,
			IGNORE					= SCREEN_SIZE_1,
			INITIAL_TIME_BAR		= SCREEN_SIZE_1,
			CALL_WHEN_ENDING		= SCREEN_SIZE_1,
			NO_RESIZE_OBJECTS_STAY_THEIR_PLACES = SCREEN_SIZE_1,
			SEARCH_RESIZE_NORMAL	= SCREEN_SIZE_1,
			SEARCH_RESIZE_BIG_SEMIFULL = SCREEN_SIZE_2,
			SEARCH_RESIZE_BIG_FULL	= SCREEN_SIZE_3
		}

		/// <summary>
		/// What the right button does on the full-screen search picture. NONE does nothing; the
		/// zoom button steps from NONE or the last mode to the first.
		/// </summary>
		public enum SEARCH_ZOOM_MODE
		{
			/// <summary>
			/// NONE is -1 so that ZOOM_HAND starts at 0 and COUNT equals the number of real modes
			/// (3).
			/// </summary>
			NONE					= -1,
			ZOOM_HAND				= 0,
			ZOOM_IN,
			ZOOM_OUT,
			COUNT,

			Disable					= NONE,
			ECTPPRS					= NONE,
			REAL_TIME_OBJECTS		= NONE,
			MODE1					= ZOOM_HAND,
			MODE2					= ZOOM_IN,
			MODE3					= ZOOM_OUT,
			SEARCH_ZOOM_MODE_1		= ZOOM_HAND,
			SEARCH_ZOOM_MODE_3		= ZOOM_OUT
		}
		
		private enum IMAGE_RATIO
		{
			INVALID					= 0,
			one2one					= 1,
			one2two					= 2,
			one2four				= 3,
			two2one					= 4,
			four2one				= 5,
			ntime2one				= 6
		}
		#endregion

		#region Internal Class
		/// <summary>
		/// Design-time helper that strips the listed properties from the property grid before the
		/// base designer filters the rest. Names not present in the dictionary are simply not
		/// removed.
		/// </summary>
		internal class Designer : System.Windows.Forms.Design.ControlDesigner
		{
			protected override void PostFilterProperties(System.Collections.IDictionary properties)
			{
				properties.Remove("PTZSupportChannelsMask");
				properties.Remove("EnabledChannelsMask");
				properties.Remove("VisibleChannelsMask");
				properties.Remove("OverlayBltMode");
				properties.Remove("OverlayDMABltSize");
				properties.Remove("OverlayDMABltResolution");
				properties.Remove("EnableBlitting");
				properties.Remove("NeedFirstFrames");
                properties.Remove("TimeZone"); // hide the TimeZone property in the property page
				
				base.PostFilterProperties(properties);
			}
		}
		#endregion

		/// <summary>
		/// For clip the SOLBENEX line
		/// Extra1 maens the extra length for the x-axis of the point
		/// Extra2 maens the extra length for the y-axis of the point
		/// </summary>
		/// <param name="beginPoint"></param>
		/// <param name="endPoint"></param>
		/// <param name="visibleRect"></param>
		/// <param name="nExtra1"></param>
		/// <param name="nExtra2"></param>
		private void ClipSOLBENEXLine(ref Point beginPoint, ref Point endPoint, Rectangle visibleRect, int nExtra1, int nExtra2)
		{
			// Each coordinate of both points is pulled inward so that it stays at least nExtra
			// from the edge it crosses. Only one side per axis is tested (else if), so when the
			// rectangle is narrower than twice nExtra, the left or top correction wins. Example:
			// Left 0, Right 100, nExtra1 3; X 1 becomes 3, and X 99 becomes 97. The points are
			// passed by ref, so the caller's values change.
			if(beginPoint.X-nExtra1 < visibleRect.Left)
			{
				beginPoint.X = visibleRect.Left+nExtra1;
			}
			else if(beginPoint.X+nExtra1 > visibleRect.Right)
			{
				beginPoint.X = visibleRect.Right-nExtra1;
			}
			if(beginPoint.Y-nExtra2 < visibleRect.Top)
			{
				beginPoint.Y = visibleRect.Top+nExtra2;
			}
			else if(beginPoint.Y+nExtra2 > visibleRect.Bottom)
			{
				beginPoint.Y = visibleRect.Bottom-nExtra2;
			}
			if(endPoint.X-nExtra1 < visibleRect.Left)
			{
				endPoint.X = visibleRect.Left+nExtra1;
			}
			else if(endPoint.X+nExtra1 > visibleRect.Right)
			{
				endPoint.X = visibleRect.Right-nExtra1;
			}
			if(endPoint.Y-nExtra2 < visibleRect.Top)
			{
				endPoint.Y = visibleRect.Top+nExtra2;
			}
			else if(endPoint.Y+nExtra2 > visibleRect.Bottom)
			{
				endPoint.Y = visibleRect.Bottom-nExtra2;
			}
		}

		#region SOLBENEX Related
		public void SetSOLBENEXPenColor(int objectType)
		{
			// The width is set on every call, so any width set elsewhere on solbenexPen is overwritten
			// here. An unknown object type leaves the previous colour in place.
			solbenexPen.Width = 5.0f;
			// Object types 0, 1 and 2 map to green, red and blue respectively.
			switch(objectType)
			{
				case 1:	//Normal Human
					solbenexPen.Color = Color.FromArgb(255,0,0);	
					break;
				case 2:	//Suspect
					solbenexPen.Color = Color.FromArgb(0,0,255);	
					break;
				case 0:	//Luggage
					solbenexPen.Color = Color.FromArgb(0,255,0);
					break;
				default:	//default
					break;
			}
		}

		/// <summary>
		/// Linear search that returns the ScreenNumber of the first matching view, not the view's
		/// index, or -1 when nothing matches. With onServerSide set, only the channel index is
		/// compared and serverIP is ignored. Otherwise both channel and server string must match,
		/// using string.Compare, which is case-sensitive.
		/// </summary>
		public int GetScreenNumber(string serverIP, int channelId)
		{
			int index = -1;
			for ( int i = 0; i < views.Length; i++ )
			{
                if (onServerSide)
                {
                    if (views[i].ChannelAttr.Index != channelId )
						continue;
                    index = i;
                    break;
                }
                else
                {
                    if (views[i].ChannelAttr.Index != channelId || string.Compare(views[i].ChannelAttr.Server, serverIP) != 0)
                        continue;

				    index = i;
				    break;
                }
			}

			if ( index == -1 )
				return -1;

			return views[index].ScreenNumber;
		}
		

		/// <summary>
		/// Picks where a shape's name label is anchored; options other than the two handled return
		/// (0,0). DOWN_RIGHTEST takes the point with the largest X, and ties go to the later point
		/// because of &lt;=. Since the search starts from (0,0), points lying wholly at negative X
		/// leave the result at (0,0). DOWN_RIGHTDOWN takes the point nearest the bounding box's
		/// bottom-right corner. Example: (10,10), (50,20), (40,60) give the corner (50,60) at
		/// distances 64, 40 and 10, so (40,60) is chosen.
		/// </summary>
		private Point GetTrackerFarestPoint2DrawName(SOLBENEX_DRAW_OPTION shape, Point[] pArray, int nNumPoint)
		{
			Point PtFarest	  = new Point(0,0);
			switch(shape)
			{
				case SOLBENEX_DRAW_OPTION.DL_SOLBENEX_DOWN_RIGHTEST: //down right
				{
					for(int i = 0 ; i < nNumPoint ; i++)
					{
						if(PtFarest.X <= pArray[i].X)
						{
							PtFarest.X = pArray[i].X;
							PtFarest.Y = pArray[i].Y;
						}
					}
				}
					break;
				case SOLBENEX_DRAW_OPTION.DL_SOLBENEX_DOWN_RIGHTDOWN: //down right
				{
					Rectangle bound  = GetPolyBound(nNumPoint, pArray);
					Point PtFar		 = new Point(bound.Right,bound.Bottom);
					Point PtNear	 = new Point(0,0);
					double dTmpDist  = Double.MaxValue;
					
					for(int i = 0 ; i < nNumPoint ; i++)
					{
						int xDist = (PtFar.X - pArray[i].X);
						int yDist = (PtFar.Y - pArray[i].Y);
						
						double dNowDist = Math.Sqrt(xDist*xDist + yDist*yDist);
						
						if(dTmpDist >= dNowDist)
						{
							dTmpDist	= dNowDist;
							PtFarest.X	= pArray[i].X;
							PtFarest.Y	= pArray[i].Y;
						}
					}	
				}
					break;
				default:
					break;
			}
			
			return PtFarest;
		}

		/// <summary>
		/// Only the first nPolyPoint entries are read, so point must hold at least that many.
		/// Example: (10,10), (50,20), (40,60) give Rectangle(10,10,40,50). The maxima start at 0,
		/// so shapes entirely at negative coordinates get a right or bottom edge of 0. With
		/// nPolyPoint 0 the result is built from the start values.
		/// </summary>
		public Rectangle GetPolyBound(int nPolyPoint, Point[] point)
		{
			int minX = int.MaxValue, minY = int.MaxValue;
			int maxX = 0	       , maxY = 0;
			for(int i = 0 ; i < nPolyPoint; i++)
			{
				if(minX > point[i].X)
					minX = point[i].X;
				if(maxX < point[i].X)
					maxX = point[i].X;
				if(minY > point[i].Y)
					minY = point[i].Y;
				if(maxY < point[i].Y)
					maxY = point[i].Y;
			}
			Rectangle result = new Rectangle(minX,minY,(maxX-minX),(maxY-minY));
			return result;
		}
		#endregion








		#region setup configuraiton
		/// <summary>
		/// Rect arrives by value, so the zoom conversion changes only this local copy. The pen
		/// width is 3 times ratioX capped at 1.2: ratio 0.5 gives 1.5, and ratio 2 gives 3.6.
		/// </summary>
		public void DrawVSCRectangleConfigSetup(Graphics g, Rectangle Rect, int _screenNumber, float ratioX, float ratioY, float fLeftMargin, float fTopMargin)
		{
			DIGITAL_ZOOM_INFO zoomInfo = views[screens[_screenNumber].ViewNumber].ZoomInfo;

			if ( null != zoomInfo && zoomInfo.ZoomOverlay )
			{
				Rectangle rcFullSize = new Rectangle(0, 0, 432, 288);

				if ( ANALOG_VIDEO_INPUT_STANDARD.PAL == videoStandard )
					rcFullSize.Width = 360;

				ConvertRectWithZoomInfo(rcFullSize, ref Rect, zoomInfo);
			}

            Rectangle rcScreen = this.screens[_screenNumber].BackgroundRect;
			// Screen position = screen corner + source coordinate * ratio - margin. Width and
			// height are only scaled.
			Rectangle rc = new Rectangle((int)(rcScreen.Left+Rect.X*ratioX-fLeftMargin),(int)(rcScreen.Top+Rect.Y*ratioY-fTopMargin),
				(int)(Rect.Width*ratioX),(int)(Rect.Height*ratioY));
			vscConfigPen.Width = (float)(3.0 * (ratioX > 1.2 ? 1.2 : ratioX));
            ClipSOLBENEXRectangle(ref rc, rcScreen, (int)vscConfigPen.Width);
            // The clipping helper can empty the rectangle, and in that case nothing is drawn.
            if (Rectangle.Empty != rc)
			    g.DrawRectangle(vscConfigPen, rc);
		}

		/// <summary>
		/// Draw the VSC polygon configuration
		/// </summary>
		/// <param name="g"></param>
		/// <param name="point"></param>
		/// <param name="nPolyPoint"></param>
		public void DrawVSCPolygonConfigSetup(Graphics g, Point[] point, int nPolyPoint, int _screenNumber, float ratioX, float ratioY, float fLeftMargin, float fTopMargin)
		{
			Point[] ptsNeedZoom = point;
			DIGITAL_ZOOM_INFO zoomInfo = views[screens[_screenNumber].ViewNumber].ZoomInfo;
			if ( null != zoomInfo && zoomInfo.ZoomOverlay )
			{
				Rectangle rcFullSize = new Rectangle(0, 0, 432, 288);

				if ( ANALOG_VIDEO_INPUT_STANDARD.PAL == videoStandard )
					rcFullSize.Width = 360;

				// ConvertPointWithZoomInfo rewrites the array in place. Cloning keeps the caller's
				// stored configuration points from being shifted on every repaint while zoom is
				// on.
				ptsNeedZoom = (Point[])point.Clone();
				ConvertPointWithZoomInfo(rcFullSize, ptsNeedZoom, zoomInfo);
			}


            Rectangle rcScreen = this.screens[_screenNumber].BackgroundRect;

			Point	  standartPoint = new Point(rcScreen.Left, rcScreen.Top);
			// Only the first nPolyPoint points are drawn, so the array must hold at least that
			// many.
			PointF[] pts			= new PointF[nPolyPoint];
			for(int i = 0 ; i < nPolyPoint ; i++)
			{
				pts[i].X = standartPoint.X + ptsNeedZoom[i].X * ratioX-fLeftMargin;
				pts[i].Y = standartPoint.Y + ptsNeedZoom[i].Y * ratioY-fTopMargin;
			}

			vscConfigPen.Width = (float)(3.0 * (ratioX > 1.2 ? 1.2 : ratioX));
            ClipSOLBENEXPolyline(ref pts, nPolyPoint, rcScreen, (int)vscConfigPen.Width);
			g.DrawPolygon(vscConfigPen, pts);
		}
		
		public void DrawVSCNameConfigSetup(Graphics g, string name, Point point, int _screenNumber, float ratioX, float ratioY, float fLeftMargin, float fTopMargin)
		{
			DIGITAL_ZOOM_INFO zoomInfo = views[screens[_screenNumber].ViewNumber].ZoomInfo;
			if ( null != zoomInfo && zoomInfo.ZoomOverlay )
			{
				Rectangle rcFullSize = new Rectangle(0, 0, 432, 288);

				if ( ANALOG_VIDEO_INPUT_STANDARD.PAL == videoStandard )
					rcFullSize.Width = 360;

				Point[] ptsNeedZoom = {point};		
				// While zoomed, the label is skipped when no converted point lands inside the full
				// frame, meaning the anchor is out of the zoomed view.
				if ( !ConvertPointWithZoomInfo(rcFullSize, ptsNeedZoom, zoomInfo) )
					return;

				point = ptsNeedZoom[0];
			}
			
			double zoomWH = ratioX > 1.2 ? 1.2 : ratioX;
			float fontSize = 12 * (float)zoomWH;

			float fX = screens[_screenNumber].BackgroundRect.Left + point.X * ratioX-fLeftMargin;
			// The text is right-aligned (Far) so that it ends at fX, and is lifted above the point
			// by 5*ratioY plus the font size. Example: ratios 1, point (100,50), background corner
			// (10,20), margins 0; the font is 12, fX is 110 and fY is 20+50-5-12 = 53.
			float fY = screens[_screenNumber].BackgroundRect.Top + point.Y * ratioY - 5 * ratioY - fontSize-fTopMargin;


			Font font = new Font("Arial", fontSize, FontStyle.Bold);
			StringFormat format = new StringFormat();
			format.Alignment = StringAlignment.Far;

			g.DrawString(name, font, vscAreaNameBrush, fX, fY, format);
		}
		#endregion








		#region VSC detection info
		private void DrawVSCDetectionObject(Graphics g, CSVSCDetectionBox detect, int _screenNumber, float ratioX, float ratioY, float fLeftMargin, float fTopMargin)
		{
			CSVLGRect humanRegion	= detect.humanRegion;
			// The detection region is stored as left/top/right/bottom and is turned into origin
			// plus size here.
			Rectangle rect	= new Rectangle(humanRegion.left, humanRegion.top,            
											(humanRegion.right - humanRegion.left), (humanRegion.bottom - humanRegion.top));

			DIGITAL_ZOOM_INFO zoomInfo = views[screens[_screenNumber].ViewNumber].ZoomInfo;
			if ( null != zoomInfo && zoomInfo.ZoomOverlay )
			{
				// Detection boxes are converted against a fixed 360x240 frame, with no adjustment
				// for the video standard as in the setup drawers.
				Rectangle rcFullSize = new Rectangle(0, 0, 360, 240);

				ConvertRectWithZoomInfo(rcFullSize, ref rect, zoomInfo);
			}

            Rectangle rcScreen = this.screens[_screenNumber].BackgroundRect;
			float fX = rcScreen.Left + rect.Left * ratioX-fLeftMargin;
			float fY = rcScreen.Top + rect.Top * ratioY-fTopMargin;
			float fWidth = rect.Width * ratioX;
			float fHeight = rect.Height * ratioY;
			//Draw a '+' at the center
			float offset = 5.0f;
			// Sets the shared vscPen's width and colour for this cross. Each arm reaches 5 scaled
			// pixels either side of the box centre.
			vscPen.Width = (float)(ratioX > 1.2 ? 1.2 : ratioX);
			vscPen.Color = Color.White;
			float iX = fX + fWidth / 2;
			float iY = fY + fHeight / 2;
			g.DrawLine(vscPen, iX - offset * ratioX, iY, iX + offset * ratioX, iY);
			g.DrawLine(vscPen, iX, iY - offset * ratioY, iX, iY + offset * ratioY);

			string label_info = StringUtils.CopySbyteArrayToString(detect.humanLabel);
			if( label_info != string.Empty)
			{
				// Coffee takes precedence over cashier: a box flagged for both is drawn green. Red
				// is used when neither flag is set, and an empty label draws no text.
				if(detect.bCoffeeTriggered == true)
				{//for coffee
					vscLabeleBrush.Color = Color.FromArgb(0, 255, 0);
				}
				else
				{
					if(detect.bCashierTriggered == true)
				    {//for cashier
					    vscLabeleBrush.Color = Color.FromArgb(255, 255, 0);
				    }
					else
					{//safe
						vscLabeleBrush.Color = Color.FromArgb(255, 0, 0);
					}
				}

				// The font scales with ratioX without the 1.2 cap used for pens. The text is
				// centred horizontally, with its top at the box centre.
				Font font = new Font("Arial", 8 * ratioX, FontStyle.Regular);
				StringFormat drawFormat = new StringFormat();
				drawFormat.Alignment =  StringAlignment.Center;

				g.DrawString(label_info, font, vscLabeleBrush, fX + fWidth / 2, fY + fHeight / 2, drawFormat);
			}
		}

		private void DrawVSCDetectionInfo(Graphics g, bool _drawifdisabled, Rectangle _destIntersectRect)
		{
			// Entries that are null or empty are skipped. Each key is turned into a string and
			// used as the server IP for screen lookup.
			IDictionaryEnumerator enumerator = hashVSCDetectionInfo.GetEnumerator();
            while (enumerator.MoveNext())
            {
                ArrayList arrayVSCDectectionInfo = (ArrayList)enumerator.Value;

                if (null != arrayVSCDectectionInfo && arrayVSCDectectionInfo.Count > 0)
                {
                    string serverIP = enumerator.Key.ToString();
                    DrawVSCDetectionInfo(g, serverIP, arrayVSCDectectionInfo, _drawifdisabled, _destIntersectRect);
                }
            }
		}

		private void DrawVSCDetectionInfo(Graphics g, string serverIP, ArrayList arrayVSCDectectionInfo, bool _drawifdisabled, Rectangle _destIntersectRect)
		{
			int nCount = arrayVSCDectectionInfo.Count;

			for ( int nIndex = 0; nIndex < nCount; nIndex ++ )
			{
				CSVSCObjectDetectionInfo csInfo = (CSVSCObjectDetectionInfo)arrayVSCDectectionInfo[nIndex];

				if ( null == csInfo )
					continue;

				
				// Records for channels that have no screen on this display are skipped.
				int screenNumber = GetScreenNumber(serverIP, csInfo.nChannelID);
				if ( -1 == screenNumber )
					continue;
				
				// When videoDataRGBChannelIndex is not -1, only that one channel's overlays are
				// drawn.
				if ( -1 != videoDataRGBChannelIndex && videoDataRGBChannelIndex != csInfo.nChannelID )
					continue;


				int viewNumber = screens[screenNumber].ViewNumber;
				Rectangle rectScreen = screens[screenNumber].BackgroundRect;
                // In full-screen layout only the full-screen view gets overlays. INVALID and 255
                // resolutions are drawn only when _drawifdisabled is set. Views not in
                // CHANNEL_STATIC mode, or whose screen rectangle has zero size, draw nothing.
                if ((displayLayout != DISPLAY_LAYOUT.CHANNELS_FULL_SCREEN || FullScreenViewIndex == viewNumber))
                {
					if ( VIDEO_DATA_RESOLUTION.INVALID != views[screens[screenNumber].ViewNumber].ViewResolution || _drawifdisabled )
					{
						if ( (VIDEO_DATA_RESOLUTION)255/*deactivated*/ != views[screens[screenNumber].ViewNumber].ViewResolution || _drawifdisabled )
						{
							if ( WORK_MODE.CHANNEL_STATIC == views[screens[screenNumber].ViewNumber].WorkMode &&
								rectScreen.Width != 0 && rectScreen.Height != 0 )
							{
								float ratioX = 1.0f, ratioY = 1.0f, ratioNotifyX = 1.0f, ratioNotifyY = 1.0f;
								float fLeftMargin = 0.0f, fTopMargin = 0.0f;
								// The notify ratios, not ratioX and ratioY, are the ones passed to
								// the drawer.
								CalculateMarginAndRatio(screenNumber, csInfo.nChannelID, ref fLeftMargin, ref fTopMargin, ref ratioX, ref ratioY, ref ratioNotifyX, ref ratioNotifyY);
								//Draw human detection data
								for ( int detect_num = 0; detect_num < 3; detect_num ++ )
								{
									// Reads exactly three detect results, so detectResult must
									// have at least three entries. Each result's blockNum must not
									// exceed its humanBlock length.
									int blockNumDetected = csInfo.detectResult[detect_num].blockNum;
									for ( int nBlockIndex = 0; nBlockIndex < blockNumDetected; nBlockIndex ++ )
									{
										CSVSCDetectionBox detect = csInfo.detectResult[detect_num].humanBlock[nBlockIndex];
										// After drawing, the stored region is reset to zeros in
										// the shared list. A later repaint without fresh data
										// therefore finds a zero-size box at the origin rather
										// than the old position.
										DrawVSCDetectionObject(g, detect, screenNumber, ratioNotifyX, ratioNotifyY, fLeftMargin, fTopMargin);
                                        
										((CSVSCObjectDetectionInfo)arrayVSCDectectionInfo[nIndex]).detectResult[detect_num].humanBlock[nBlockIndex].humanRegion.left = 0;
										((CSVSCObjectDetectionInfo)arrayVSCDectectionInfo[nIndex]).detectResult[detect_num].humanBlock[nBlockIndex].humanRegion.top = 0;
										((CSVSCObjectDetectionInfo)arrayVSCDectectionInfo[nIndex]).detectResult[detect_num].humanBlock[nBlockIndex].humanRegion.right = 0;
										((CSVSCObjectDetectionInfo)arrayVSCDectectionInfo[nIndex]).detectResult[detect_num].humanBlock[nBlockIndex].humanRegion.bottom = 0;
									}
								}
							}
						}
					}
				}
			}
		}


		private void DrawVSCConfigurationSetup(Graphics g, bool _drawifdisabled, Rectangle _destIntersectRect)
		{
			// Same walk as the detection pass, but over the per-server configuration lists.
			IDictionaryEnumerator enumerator = hashVSCConfigurationSetup.GetEnumerator();

			while ( enumerator.MoveNext() )
			{
				ArrayList arrayVSCConfigurationSetup = (ArrayList)enumerator.Value;

				if ( null != arrayVSCConfigurationSetup && 0 < arrayVSCConfigurationSetup.Count  )
				{
					string serverIP = enumerator.Key.ToString();
					DrawVSCConfigurationSetup(g, serverIP, arrayVSCConfigurationSetup, _drawifdisabled, _destIntersectRect);
				}
			}
		}

		private void DrawVSCConfigurationSetup(Graphics g, string serverIP, ArrayList arrayVSCConfigurationSetup, bool _drawifdisabled, Rectangle _destIntersectRect)
		{
			int nCount = arrayVSCConfigurationSetup.Count;

			for ( int nIndex = 0; nIndex < nCount; nIndex ++ )
			{
				Controls.PELBETRO_Specific.VisionCount_Setup.CSVSCConfigurationChannelSetup csSetup = (Controls.PELBETRO_Specific.VisionCount_Setup.CSVSCConfigurationChannelSetup)arrayVSCConfigurationSetup[nIndex];

				if ( null == csSetup )
					continue;


				int screenNumber = GetScreenNumber(serverIP, csSetup.nChannel);
				if ( -1 == screenNumber )
					continue;
				
				if ( -1 != videoDataRGBChannelIndex && videoDataRGBChannelIndex != csSetup.nChannel )
					continue;


				int viewNumber = screens[screenNumber].ViewNumber;
				Rectangle rectScreen = screens[screenNumber].BackgroundRect;
                // On top of the detection pass's gates, channels with nVideoSourceIndex -1 are
                // skipped. Inactive setups and those with no area list are also skipped.
                if (((displayLayout != DISPLAY_LAYOUT.CHANNELS_FULL_SCREEN || FullScreenViewIndex == viewNumber)) &&
					-1 != csSetup.nVideoSourceIndex )
				{
					if ( VIDEO_DATA_RESOLUTION.INVALID != views[screens[screenNumber].ViewNumber].ViewResolution || _drawifdisabled )
					{
						if ( (VIDEO_DATA_RESOLUTION)255/*deactivated*/ != views[screens[screenNumber].ViewNumber].ViewResolution || _drawifdisabled )
						{
							if ( WORK_MODE.CHANNEL_STATIC == views[screens[screenNumber].ViewNumber].WorkMode
								&& rectScreen.Width != 0 && rectScreen.Height != 0 && csSetup.isActive && null != csSetup.vctAreaTracker)
							{
								int nSize = csSetup.nAreaUsed;

								VSC_FUNCTION_TYPE function = csSetup.function;


								// For any function other than direction, every area is red. For
								// direction, the colour is chosen per area below.
								if(function != VSC_FUNCTION_TYPE.VSC_FUNCTION_DIRECTION)
									vscConfigPen.Color = Color.FromArgb(255, 0, 0);

								float ratioX = 1.0f, ratioY = 1.0f, ratioNotifyX = 1.0f, ratioNotifyY = 1.0f;
								float fLeftMargin = 0.0f, fTopMargin = 0.0f;
								CalculateMarginAndRatio(screenNumber, csSetup.nChannel, ref fLeftMargin, ref fTopMargin, ref ratioX, ref ratioY, ref ratioNotifyX, ref ratioNotifyY);
								
								for(int i = 0 ; i < nSize ; i++)
								{
									// nAreaUsed may claim more areas than the list holds; the loop
									// stops at the list's end.
									if( (csSetup.vctAreaTracker.Count < 0) || (i >= csSetup.vctAreaTracker.Count) )
										break;

									
									Controls.PELBETRO_Specific.VisionCount_Setup.CSVSCConfigurationSetupShape areaTrack =
										(Controls.PELBETRO_Specific.VisionCount_Setup.CSVSCConfigurationSetupShape)csSetup.vctAreaTracker[i];

									if (null != areaTrack)
									{
										if(function == VSC_FUNCTION_TYPE.VSC_FUNCTION_DIRECTION)
										{
											// Region types other than these three keep whatever
											// colour vscConfigPen last had. The pen keeps its
											// final colour after this method too.
											if(areaTrack.regionType == VSC_TYPE_REGION.VSC_TYPE_REGION_SAFE)
												vscConfigPen.Color = Color.FromArgb(255, 0, 0);
											else if(areaTrack.regionType == VSC_TYPE_REGION.VSC_TYPE_REGION_BELONG_SUSPECT)
												vscConfigPen.Color = Color.FromArgb(255, 255, 0);
											else if(areaTrack.regionType == VSC_TYPE_REGION.VSC_TYPE_REGION_SUSPECT)
												vscConfigPen.Color = Color.FromArgb(0, 255, 0);
										}

										if(null != areaTrack)
										{
											if(areaTrack.nType == (int)SOLBENEX_SHAPE.RECTANGLE)
											{
												// A rectangle area uses pArray[0] and pArray[2] as
												// opposite corners, so it needs at least three
												// points.
												Rectangle rect	= new Rectangle(areaTrack.pArray[0].X,areaTrack.pArray[0].Y,areaTrack.pArray[2].X-areaTrack.pArray[0].X,areaTrack.pArray[2].Y-areaTrack.pArray[0].Y);
												DrawVSCRectangleConfigSetup(g, rect, screenNumber, ratioNotifyX, ratioNotifyY, fLeftMargin, fTopMargin);

												//Draw Name
												Point PtFarest = new Point(0,0);
												// Same largest-X choice as DOWN_RIGHTEST in
												// GetTrackerFarestPoint2DrawName, including the
												// (0,0) start.
												for(int j = 0 ; j < areaTrack.nNumPoint ; j++)
												{
													if(PtFarest.X <= areaTrack.pArray[j].X)
													{
														PtFarest.X = areaTrack.pArray[j].X;
														PtFarest.Y = areaTrack.pArray[j].Y;
													}
												}

												DrawVSCNameConfigSetup(g, areaTrack.name, PtFarest, screenNumber, ratioNotifyX, ratioNotifyY, fLeftMargin, fTopMargin);
											}
											else
											{
													DrawVSCPolygonConfigSetup(g, areaTrack.pArray, areaTrack.nNumPoint, screenNumber, ratioNotifyX, ratioNotifyY, fLeftMargin, fTopMargin);

													// Same nearest-to-bottom-right choice as
													// DOWN_RIGHTDOWN in GetTrackerFarestPoint2DrawName.
													Rectangle bound  = GetPolyBound(areaTrack.nNumPoint, areaTrack.pArray);
													Point PtFar		 = new Point(bound.Right,bound.Bottom);
													Point PtFarest	 = new Point(0,0);
													double dTmpDist  = Double.MaxValue;
													for(int j = 0 ; j < areaTrack.nNumPoint ; j++)
													{
														int xDist = (PtFar.X - areaTrack.pArray[j].X);
														int yDist = (PtFar.Y - areaTrack.pArray[j].Y);
														double dNowDist = Math.Sqrt(xDist*xDist + yDist*yDist);
														if(dTmpDist >= dNowDist)
														{
															dTmpDist	= dNowDist;
															PtFarest.X	= areaTrack.pArray[j].X;
															PtFarest.Y	= areaTrack.pArray[j].Y;
														}
													}
													
													DrawVSCNameConfigSetup(g, areaTrack.name, PtFarest, screenNumber, ratioNotifyX, ratioNotifyY, fLeftMargin, fTopMargin);
											}
										}
									}
								}
							}
						}
					}
				}
			}
		}

		#endregion





		#region Digital Zoom
		/// <summary>
		/// Undoes a digital zoom: it maps a rectangle given in full-frame coordinates into the
		/// zoomed view, then clips it to the frame. Nothing changes when zoom is off or _zoomInfo
		/// is null. The offset is the zoom origin in full-frame units, and the scale is zoom size
		/// over old source size.
		/// </summary>
		private void ConvertRectWithZoomInfo(Rectangle _rcFullSize, ref Rectangle _rcNeedZoom, DIGITAL_ZOOM_INFO _zoomInfo)
		{
			if ( null != _zoomInfo && _zoomInfo.ZoomOverlay )
			{
				float fXRatio = _rcFullSize.Width * 1.0f / _zoomInfo.OldSourceRect.Width;
				float fYRatio = _rcFullSize.Height * 1.0f / _zoomInfo.OldSourceRect.Height;

                // Example: frame 360x240, old source 720x480 at (0,0), zoom (360,240,360,240). The
                // first ratio is 0.5, giving offsets 180 and 120; the scale is also 0.5.
                int nXOffset = (int)((_zoomInfo.ZoomRect.X - _zoomInfo.OldSourceRect.X) * fXRatio);
				int nYOffset = (int)((_zoomInfo.ZoomRect.Y - _zoomInfo.OldSourceRect.Y) * fYRatio);

				fXRatio = _zoomInfo.ZoomRect.Width * 1.0f / _zoomInfo.OldSourceRect.Width;
				fYRatio = _zoomInfo.ZoomRect.Height * 1.0f / _zoomInfo.OldSourceRect.Height;


				int nX = _rcNeedZoom.X - _rcFullSize.X;
				int nY = _rcNeedZoom.Y - _rcFullSize.Y;

				// Continuing the example, rectangle (200,150,20,10) becomes x (200-180)/0.5 = 40
				// and y (150-120)/0.5 = 60, with size 40x20.
				nX = (int)((nX - nXOffset) / fXRatio) + _rcFullSize.X;
				nY = (int)((nY - nYOffset) / fYRatio) + _rcFullSize.Y;

				int nWidth = (int)(_rcNeedZoom.Width / fXRatio);
				int nHeight = (int)(_rcNeedZoom.Height / fYRatio);


				// The right and bottom are trimmed first, then the left and top are pushed in with
				// the size reduced. A rectangle lying wholly outside can end with zero or negative
				// width or height.
				if(nX + nWidth > _rcFullSize.Right)
				{
					nWidth = (_rcFullSize.Right - nX);
				}
				if(nY + nHeight > _rcFullSize.Bottom)
				{
					nHeight = (_rcFullSize.Bottom - nY);
				}

				if(nX < _rcFullSize.X)
				{
					nWidth -= (_rcFullSize.X - nX);
					nX = _rcFullSize.X;
				}
				if(nY < _rcFullSize.Y)
				{
					nHeight -= (_rcFullSize.Y - nY);
					nY = _rcFullSize.Y;
				}
				
				_rcNeedZoom.X = nX;
				_rcNeedZoom.Y = nY;
				_rcNeedZoom.Width = nWidth;
				_rcNeedZoom.Height = nHeight;
			}
		}

		/// <summary>
		/// Maps each point in place with the same arithmetic as ConvertRectWithZoomInfo, then
		/// clamps it into the frame. It returns true only if at least one mapped point fell inside
		/// the frame before clamping. It returns false whenever zoom is off, so callers should test
		/// the result only when zoom is on.
		/// </summary>
		private bool ConvertPointWithZoomInfo(Rectangle _rcFullSize, Point[] _ptsNeedZoom, DIGITAL_ZOOM_INFO _zoomInfo)
		{
			bool uncut = false;
			if ( null != _zoomInfo && _zoomInfo.ZoomOverlay )
			{
				float fXRatio = _rcFullSize.Width * 1.0f / _zoomInfo.OldSourceRect.Width;
				float fYRatio = _rcFullSize.Height * 1.0f / _zoomInfo.OldSourceRect.Height;

				int nXOffset = (int)((_zoomInfo.ZoomRect.X - _zoomInfo.OldSourceRect.X) * fXRatio);
				int nYOffset = (int)((_zoomInfo.ZoomRect.Y - _zoomInfo.OldSourceRect.Y) * fYRatio);

				fXRatio = _zoomInfo.ZoomRect.Width * 1.0f / _zoomInfo.OldSourceRect.Width;
				fYRatio = _zoomInfo.ZoomRect.Height * 1.0f / _zoomInfo.OldSourceRect.Height;

				int ptCount = _ptsNeedZoom.Length;
				for (int i = 0; i < ptCount; i++)
				{
					int nX = _ptsNeedZoom[i].X - _rcFullSize.X;
					int nY = _ptsNeedZoom[i].Y - _rcFullSize.Y;

					// Calculate new coordinates
					nX = (int)((nX - nXOffset) / fXRatio) + _rcFullSize.X;
					nY = (int)((nY - nYOffset) / fYRatio) + _rcFullSize.Y;
					// Check if the new coordinates is inside of the source rectangle;
					if (_rcFullSize.Contains(nX, nY))
					{
						uncut = true;
					}
					// Make sure the point are insider of the region;
					if (nX < _rcFullSize.X)
					{
						nX = _rcFullSize.X;
					}
					if (nY < _rcFullSize.Y)
					{
						nY = _rcFullSize.Y;
					}
					if (nX > _rcFullSize.Right)
					{
						nX = _rcFullSize.Right;
					}
					if (nY > _rcFullSize.Bottom)
					{
						nY = _rcFullSize.Bottom;
					}
					_ptsNeedZoom[i].X = nX;
					_ptsNeedZoom[i].Y = nY;
				}
			}
			return uncut;
		}

		#endregion

	}


	/// <summary>
	/// Holds the rectangles, the three SurfaceDescriptor objects and 64 copy-destination
	/// rectangles. The constructor fills all of them with empty or new values.
	/// </summary>
	class DDVariables
	{
		public Rectangle			PrimaryRect;
		public Rectangle			OverlayRect;
		public Rectangle			SourceRect;
		public Rectangle			OffscreenRect;



		public SurfaceDescriptor	overlaySD;
		public SurfaceDescriptor	offscreenSD;
		public SurfaceDescriptor	primarySD;


		public Rectangle[]			OverlayCopyDestRects;

		public DDVariables()
		{
			int i;

			PrimaryRect			= Rectangle.Empty;
			OverlayRect			= Rectangle.Empty;
			SourceRect			= Rectangle.Empty;
			OffscreenRect		= Rectangle.Empty;

			overlaySD			= new SurfaceDescriptor();
			offscreenSD			= new SurfaceDescriptor();
			primarySD			= new SurfaceDescriptor();

			OverlayCopyDestRects = new Rectangle[64];
			for ( i = 0; i < OverlayCopyDestRects.Length; i ++ )
			{
				// The ref local writes straight into the array slot, not into a copy of the
				// struct.
				ref Rectangle rc = ref OverlayCopyDestRects[i];
				rc = Rectangle.Empty;
			}
		}
	};


	/// <summary>
	/// Summary description for DigitalZoomEventArgs.
	/// </summary>
	public class DigitalZoomEventArgs : EventArgs
	{
		private DIGITAL_ZOOM_INFO zoomInfo						= null;

		private string server									= string.Empty;
		private int channel										= -1;

		/// <summary>
		/// Every argument is stored as given, including a null server or zoom info, and the field
		/// initialisers are overwritten. The object cannot be changed after construction.
		/// </summary>
		public DigitalZoomEventArgs(string _server, int _channel, DIGITAL_ZOOM_INFO _zoomInfo)
		{
			server												= _server;
			channel												= _channel;
			zoomInfo											= _zoomInfo;
		}

		public string Server
		{
			get
			{
				return server;
			}
		}

		public int Channel
		{
			get
			{
				return channel;
			}
		}

		public DIGITAL_ZOOM_INFO ZoomInfo
		{
			get
			{
				return zoomInfo;
			}
		}
	}

	public class DisplayChangedEventArgs : EventArgs
	{
		private DISPLAY_ACTION action							= DISPLAY_ACTION.NONE;
		private bool isChangeScreenAttributes					= false;

		/// <summary>
		/// Stores the action and flag as given. Both are read-only afterwards.
		/// </summary>
		public DisplayChangedEventArgs(DISPLAY_ACTION _action, bool _isChangeScreenAttributes)
		{
			action												= _action;
			isChangeScreenAttributes							= _isChangeScreenAttributes;
		}

		public DISPLAY_ACTION Action
		{
			get
			{
				return action;
			}
		}

		public bool IsChangeScreenAttributes
		{
			get
			{
				return isChangeScreenAttributes;
			}
		}
	}
}
