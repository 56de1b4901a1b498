/*
 * Draws the per-screen decorations of a multi-screen video control (input labels, frames, motion
 * rectangles, selection areas) and pushes raw frames onto the screens. Frames enter through BltMT,
 * which moves the call to the UI thread; Blt then records per-frame data and, depending on
 * bltMethod, either converts the frame into a per-channel 24-bit bitmap and repaints that screen
 * with GDI+, or copies it into an offscreen surface and blits it to the overlay. screens is
 * indexed by screen position and views by channel, linked both ways through ViewNumber and
 * ScreenNumber. Pens and the text path are shared fields that each draw call reconfigures, and
 * videoDataRGBChannelIndex narrows repaints to one channel while set. A timer tick invalidates
 * screens whose motion marks or SOLBENEX/VSC flags need repainting.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
#pragma warning disable 108

namespace GraphicControls.Controls.PELBETRO_Specific.Video_Display
{
  public partial class Display : 
	GraphicControls.Controls.PELBETRO_Specific.Parent.ParentUserControl, 
	GraphicControls.Controls.PELBETRO_Specific.Globalization_Interface.GlobalizationInterface
  {
	/// <summary>
	/// Writes "INPUT n" at the top-left of a screen's background, with n one-based, filled yellow
	/// and outlined almost black. The text goes through the shared pathText so it can be both
	/// filled and stroked.
	/// </summary>
	private void DrawDMAText(Graphics g, int _screenNumber)
	{

	  // Created on every call and disposed at the end, so no font outlives the call.
	  Font f = new Font("Arial", 8, FontStyle.Bold);
	  System.Drawing.StringFormat strFormat = new System.Drawing.StringFormat();
	  strFormat.Alignment = System.Drawing.StringAlignment.Near;
	  strFormat.LineAlignment = System.Drawing.StringAlignment.Near;
	  // The text box starts 5 px in from the left and 4 px down but keeps the background's right
	  // edge, because its width is reduced by the same gap.
	  int gap = 5;
	  RectangleF rect = new RectangleF(
		screens[_screenNumber].BackgroundRect.Left + gap, 
		screens[_screenNumber].BackgroundRect.Top + 4,
		screens[_screenNumber].BackgroundRect.Width - gap, 
		screens[_screenNumber].BackgroundRect.Height);
	  
	  // Path text size is 8 × 2.5 = 20 in full screen and 8 × 2 = 16 otherwise. Screen 0 yields
	  // "INPUT 1", since D1 only sets a minimum of one digit.
	  pathText.AddString(string.Format("INPUT {0:D1}", _screenNumber+1), f.FontFamily, (int)f.Style, (fullScreen) ? (f.Size * 2.5f) : (f.Size * 2), rect, strFormat);
	  drawBrush.Color = Color.Yellow;
	  // Grid-fitted single-bit text together with antialiased path filling gives a solid glyph
	  // body with a smooth outline.
	  g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SingleBitPerPixelGridFit;
	  g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
	  
	  g.FillPath(drawBrush, pathText);
	  // A 0.5 px near-black stroke around the filled glyphs keeps yellow text readable on bright
	  // video.
	  using(Pen pen = new Pen(Color.FromArgb(5,5,5), .5f)) { g.DrawPath(pen, pathText); }
	  
	  // pathText is shared, so it must be emptied here or the next label would also draw this
	  // one's glyphs.
	  pathText.Reset();

	  // Smoothing is switched off again so later rectangle drawing on the same Graphics is not
	  // antialiased.
	  g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.None;
	  
	  f.Dispose();
	}

	/// <summary>
	/// Draws the frame against the whole client area, which also turns off the intersection test in
	/// the overload below.
	/// </summary>
	private void DrawFrame(Graphics g, int _screenNumber, bool _drawifdisabled)
	{
	  DrawFrame(g, _screenNumber, _drawifdisabled, this.ClientRectangle);
	}

	/// <summary>
	/// Draws the screen's frame rectangle with the screen's own colour, width and dash settings,
	/// inset by its frame margins.
	/// </summary>
	private void DrawFrame(Graphics g, int _screenNumber, bool _drawifdisabled, Rectangle _destIntersectRect)
	{
	  // While a single-channel RGB repaint is running, screens that show any other channel are
	  // left alone.
	  if(this.videoDataRGBChannelIndex != -1 && this.videoDataRGBChannelIndex != this.views[this.screens[_screenNumber].ViewNumber].ChannelAttr.Index)
	  {
		return;
	  }

	  // A view with resolution 0 counts as disabled and gets a frame only when the caller asks for
	  // disabled screens too.
	  if(views[screens[_screenNumber].ViewNumber].ViewResolution == 0 && !_drawifdisabled)
	  {
		return;
	  }

	  // The intersection test is skipped for a full-client repaint, since every screen lies inside
	  // the client area.
	  if(_destIntersectRect != this.ClientRectangle)
	  {
		if(!screens[_screenNumber].BackgroundRect.IntersectsWith(_destIntersectRect))
		{
		  return;
		}
	  }


	  // drawPen is shared with DrawMotionAreas, so all four pen properties are set again on every
	  // call.
	  drawPen.Color = screens[_screenNumber].FrameColor;
	  drawPen.Width = screens[_screenNumber].FrameWidth;
	  drawPen.DashCap = screens[_screenNumber].FrameDashCap;
	  drawPen.DashStyle = screens[_screenNumber].FrameDashStyle;

	  // The margins are taken off both sides. A 320×240 background at the origin with margins 2
	  // and 3 gives the rectangle (2, 3, 316, 234).
	  g.DrawRectangle(
		drawPen,
		screens[_screenNumber].BackgroundRect.Left + screens[_screenNumber].FrameMarginX,
		screens[_screenNumber].BackgroundRect.Top + screens[_screenNumber].FrameMarginY,
		screens[_screenNumber].BackgroundRect.Width - 2 * screens[_screenNumber].FrameMarginX,
		screens[_screenNumber].BackgroundRect.Height - 2 * screens[_screenNumber].FrameMarginY);
	}

	/// <summary>
	/// Draws a dashed rectangle with round dash caps inside _rect, inset by the given margins,
	/// using the separate drawSwapPen so the screen frame pen keeps its settings.
	/// </summary>
	private void DrawSwitchFrame(Graphics g, Rectangle _rect, int _hmargin, int _vmargin, Color _color, int _width)
	{
	  drawSwapPen.Width = _width;
	  drawSwapPen.Color = _color;
	  drawSwapPen.DashCap = System.Drawing.Drawing2D.DashCap.Round;
	  drawSwapPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;

	  // The inset follows the same rule as DrawFrame: left + h, top + v, width − 2h, height − 2v.
	  g.DrawRectangle(
		drawSwapPen,
		_rect.Left + _hmargin,
		_rect.Top + _vmargin,
		_rect.Width - 2 * _hmargin,
		_rect.Height - 2 * _vmargin);
	}

	/// <summary>
	/// Outlines a screen in RecieveColor, inset by the margins. Only the width and colour of
	/// drawRecievePen are set here; its dash style is whatever it already holds.
	/// </summary>
	private void DrawRecieveFrame(Graphics g, int _screenNumber, int _hmargin, int _vmargin, int _width)
	{
	  drawRecievePen.Width = _width;
	  drawRecievePen.Color = this.RecieveColor;

      g.DrawRectangle(
        drawRecievePen,
        screens[_screenNumber].BackgroundRect.Left + _hmargin,
        screens[_screenNumber].BackgroundRect.Top + _vmargin,
        screens[_screenNumber].BackgroundRect.Width - 2 * _hmargin,
        screens[_screenNumber].BackgroundRect.Height - 2 * _vmargin);
	}

	/// <summary>
	/// Outlines, on one screen, every motion area stored for the screen's channel. Each area is
	/// mapped from the stored start and size values to source pixels and then to screen pixels,
	/// using the same fit rule as the video itself.
	/// </summary>
	private void DrawMotionAreas(Graphics g, int _screenNumber, bool _drawifdisabled, Rectangle _destIntersectRect)
	{
	  if(this.videoDataRGBChannelIndex != -1 && this.videoDataRGBChannelIndex != this.views[this.screens[_screenNumber].ViewNumber].ChannelAttr.Index)
	  {
		return;
	  }

	  if(views[screens[_screenNumber].ViewNumber].ViewResolution == 0 && !_drawifdisabled)
	  {
		return;
	  }

	  // Every area is green when isGreenForAllMotionAreas is set and red otherwise; the 2 px width
	  // also sets how far each rectangle is shrunk below.
	  drawPen.Color = (this.isGreenForAllMotionAreas) ? System.Drawing.Color.Green : System.Drawing.Color.Red;
	  drawPen.Width = 2;
	  // updateSync guards arrayAllMotionAreas. Every return after this point must release it, as
	  // the empty-list branch does.
	  updateSync.WaitOne();

	  CSEnvironment.MotionChannelInfo motionChannelInfo = 
		(CSEnvironment.MotionChannelInfo)this.arrayAllMotionAreas[this.views[this.screens[_screenNumber].ViewNumber].ChannelAttr.Index];
	  
	  // The isNew flag of the channel is copied to oldState before drawing; isNew is cleared only
	  // once all areas are drawn.
	  motionChannelInfo.oldState = motionChannelInfo.isNew;

	  // A missing list and an empty list are handled the same way: nothing is drawn and isNew is
	  // left unchanged.
	  if(motionChannelInfo.arrayMotionAreas == null ||
		motionChannelInfo.arrayMotionAreas.Count == 0)
	  {
		updateSync.ReleaseMutex();
		
		return;
	  }
	  
	  for(int i=0; i<motionChannelInfo.arrayMotionAreas.Count; i++)
	  {
		CSEnvironment.TrackerPercentInfo percentInfo = (CSEnvironment.TrackerPercentInfo)motionChannelInfo.arrayMotionAreas[i];
		
		Rectangle rectDetected		= new Rectangle(
		  percentInfo.nPercentStartX,
		  percentInfo.nPercentStartY,
		  percentInfo.nPercentSizeWidth,
		  percentInfo.nPercentSizeHeight);

		// The source rectangle covers the channel's full resolution. BltCalcRect narrows
		// srcRectInt and bRectInt to the portion actually shown and where it lands.
		Rectangle rectSrc			= new Rectangle(
		  0,
		  0,
		  views[screens[_screenNumber].ViewNumber].ChannelAttr.Resolution.Width,
		  views[screens[_screenNumber].ViewNumber].ChannelAttr.Resolution.Height);

		Rectangle bRect				= screens[_screenNumber].BackgroundRect;
		Rectangle bRectInt			= bRect;
		Rectangle srcRectInt		= rectSrc;

		
		int viewNumber = screens[_screenNumber].ViewNumber;
		// The mode comes from _DispModeRule, so motion rectangles follow the same zoom, fit or
		// stretch rule as the frame under them.
		CALLENOR mode = _DispModeRule();
		
		DisplayAux.BltCalcRect(
		  mode,
		  rectSrc,
		  ref srcRectInt,
		  bRect,
		  ref bRectInt,
		  viewNumber < 64,
		  this.VideoStandard,
		  true,
		  this.bltMethod == BLT_METHOD.OVERLAY);

		// The stored area is converted into source coordinates with 1000 passed as the full-scale
		// value, then placed on screen from the fitted source and destination rectangles.
		Rectangle srcRect			= _CalcPercentToCoordinate(rectDetected, 1000, rectSrc);
		Rectangle dstRect			= this._BltCalcRectDst(srcRectInt, srcRect, bRectInt, viewNumber < 64);
		// Digital zoom is applied last, so an area outside the zoomed part can come out empty.
		this.ConvertRectWithZoomInfo(bRectInt, ref dstRect, views[viewNumber].ZoomInfo);

		if(!dstRect.IsEmpty)
		{
		  // The rectangle is shrunk by the pen width on every side so the stroke stays inside the
		  // area. A 100×50 rectangle at (10, 10) with a 2 px pen becomes 96×46 at (12, 12).
		  dstRect.Inflate(-(int)drawPen.Width, -(int)drawPen.Width);
		  if(!dstRect.IsEmpty)
		  {
			g.DrawRectangle(drawPen, dstRect);
		  }
		}
	  }

	  // Cleared only after a full drawing pass, so the timer and other readers can tell that these
	  // areas have already been shown.
	  motionChannelInfo.isNew = false;

	  updateSync.ReleaseMutex();
	}

	/// <summary>
	/// Selection areas are drawn only while smart search is on, a search is in progress and at
	/// least one area exists. The collection draws itself, given this control.
	/// </summary>
	private void DrawSmartSearchSelectionAreas(Graphics g, Rectangle _destIntersectRect)
	{
	  if(smartSearchEnabled && 
		searchState != CSEnvironment.SEARCH_STATE.SEARCH_NONE &&
		selectionAreaCollection.Count > 0)
	  {
		selectionAreaCollection.Draw(g, this);
	  }
	}

	/// <summary>
	/// Only the screen's background rectangle is invalidated, so the repaint comes later through
	/// the normal paint path and covers just that screen.
	/// </summary>
	private void InvalidateScreen(int _screenID)
	{
	  this.Invalidate(this.screens[_screenID].BackgroundRect);
	}

	/// <summary>
	/// Starts or stops the timer that drives the periodic screen invalidation done by
	/// timerInvalidate_Tick.
	/// </summary>
	public void ChangeTimerInvalidate(bool stat)
	{
	  if(stat)
	  {
		this.timerInvalidate.Start();
	  }
	  else
	  {
		this.timerInvalidate.Stop();
	  }
	}

	/// <summary>
	/// Runs per screen: on the server side, motion marks are repainted once DisplayCount reaches
	/// MOTION_DURATION_COUNT, and marks older than 3 s are zeroed. Overlay screens with SOLBENEX/VSC
	/// flags are invalidated on every tick on the server side, otherwise on every third tick, and
	/// only when no motion repaint already covered that screen on this pass.
	/// </summary>
	private void timerInvalidate_Tick(object sender, System.EventArgs e)
	{
	  // Set back to true at the end of each screen's pass, so it only carries whether this screen
	  // already had a motion repaint.
	  bool doRefreshSOLBENEX = true;

	  // Counts ticks for the non-server cadence. It is zeroed when the every-third-tick branch
	  // runs, so the remaining screens of that tick still see 0 % 3 == 0 and are refreshed as
	  // well.
	  nAllowedInvalidateSOLBENEX++;
	  int i;
	  for(i=0; i<screens.Length; i++)
	  {
		if(this.onServerSide)
		{
		  int channelIndex = this.views[screens[i].ViewNumber].ChannelAttr.Index;
		  
		  CSEnvironment.MotionChannelInfo motionChannelInfo = 
			(CSEnvironment.MotionChannelInfo)this.arrayAllMotionAreas[channelIndex];
		  
		  // When DisplayCount has reached MOTION_DURATION_COUNT, the screen is repainted only if
		  // at least one area has a non-zero size, and the count restarts from 0 either way.
		  if(motionChannelInfo.DisplayCount == Display.MOTION_DURATION_COUNT)
		  {
			bool bNonEmpty = false;
			if(motionChannelInfo.arrayMotionAreas != null)
			{
			  for(int j=0; j<motionChannelInfo.arrayMotionAreas.Count; j++)
			  {
				CSEnvironment.TrackerPercentInfo trackerPercentInfo = (CSEnvironment.TrackerPercentInfo)motionChannelInfo.arrayMotionAreas[j];
				// An area counts as present when either its width or its height is non-zero.
				if(trackerPercentInfo.nPercentSizeWidth!=0 || trackerPercentInfo.nPercentSizeHeight!=0)
				{
				  bNonEmpty = true;
				  break;
				}
			  }
			}
			if(bNonEmpty)
			{
			  this.InvalidateScreen(i);
			  doRefreshSOLBENEX = false;
			}
			motionChannelInfo.DisplayCount = 0;
		  }
		  else
		  {
			// The count stops at MOTION_DURATION_COUNT, so the equality test above is reached on
			// the following tick.
			if(motionChannelInfo.DisplayCount < Display.MOTION_DURATION_COUNT)
			{
			  motionChannelInfo.DisplayCount++;
			}
			// DateTime ticks are 100 ns, so 30,000,000 ticks is 3 s since lTickCount was last set.
			bool bNotWorkingMotionCountDetection = ((System.DateTime.Now.Ticks-motionChannelInfo.lTickCount) > 30000000); // + 3s
			if(motionChannelInfo.arrayMotionAreas != null)
			{
			  if(bNotWorkingMotionCountDetection)
			  {
				bool bChanged = false;
				for(int j=0; j<motionChannelInfo.arrayMotionAreas.Count; j++)
				{
				  CSEnvironment.TrackerPercentInfo trackerPercentInfo = (CSEnvironment.TrackerPercentInfo)motionChannelInfo.arrayMotionAreas[j];
				  if(trackerPercentInfo.nPercentSizeWidth!=0 || trackerPercentInfo.nPercentSizeHeight!=0)
				  {
					trackerPercentInfo.nPercentSizeWidth = trackerPercentInfo.nPercentSizeHeight = 0;
					trackerPercentInfo.nPercentStartX = trackerPercentInfo.nPercentStartY = 0;
					bChanged = true;
				  }
				}
				if(bChanged)
				{
				  this.InvalidateScreen(i);
				  doRefreshSOLBENEX = false;
				}
			  }
			}
		  }
		}

		// On the server side this runs on every tick. Elsewhere it runs only when the tick count
		// is a multiple of 3; for example, counts 1 and 2 skip it and 3 runs it.
		if(this.onServerSide || nAllowedInvalidateSOLBENEX % 3 == 0)
		{
		  if(bltMethod == BLT_METHOD.OVERLAY)
		  {
			if(doRefreshSOLBENEX)
			{
			  if(bVLDetection[i] || bSupportSOLBENEX[i] || bVSCDetection[i] || bSupportVSC[i])
			  {
				if(displayLayout == DISPLAY_LAYOUT.CHANNELS_FULL_SCREEN)
				{
				  int view = screens[i].ViewNumber;
				  if(this.FullScreenViewIndex == view)
				  {
					InvalidateScreen(i);
				  }
				}
				else
				{
				  InvalidateScreen(i);
				}
			  }
			}
		  }
		  // Zeroed inside the screen loop, so later screens of the same tick test 0 % 3 and pass
		  // as well.
		  nAllowedInvalidateSOLBENEX = 0;
		}
		// Reset per screen so a motion repaint on one screen does not suppress the SOLBENEX/VSC refresh
		// of the next.
		doRefreshSOLBENEX = true;
	  }
	}

	/// <summary>
	/// Returns the first of the first 64 screens whose background contains the point, or −1 if none
	/// does. Rectangle.Contains excludes the right and bottom edges, so a point on a shared border
	/// belongs to the screen to its right or below.
	/// </summary>
	private int GetScreenNumber(int _x, int _y)
	{
	  byte i = 0;
	  while(i < (screens.Length < 64 ? screens.Length : 64))
	  {
		if(screens[i].BackgroundRect.Contains(_x,_y))
		{
		  return i;
		}
		i++;
	  }
	  return -1;
	}

	/// <summary>
	/// Returns the background rectangle of the screen at that position.
	/// </summary>
	private Rectangle GetScreenRect(int _screenNumber)
	{
	  return screens[_screenNumber].BackgroundRect;
	}

	/// <summary>
	/// Tests the four corners of a candidate switch frame against the backgrounds of enabled
	/// screens. Disabled screens, whose view resolution is 0, are skipped.
	/// </summary>
	private bool CheckSwitchFramePosition(int _x, int _y, int _width, int _height)
	{
	  // The count is not reset between screens, so it adds up corner hits over all enabled screens
	  // scanned so far, and the method returns true as soon as that total reaches 4.
	  byte c = 0;
	  for(int i=0; i < screens.Length; i++)
	  {
		if(views[screens[i].ViewNumber].ViewResolution == 0)
		{
		  continue;
		}

		// Each corner test uses Rectangle.Contains, which excludes the right and bottom edges. A
		// frame at (10, 10) of size 100×80 inside a (0, 0, 320, 240) screen gets all four hits.
		if(screens[i].BackgroundRect.Contains(new Point(_x,_y)))
		{
		  c++;
		}
		
		if(screens[i].BackgroundRect.Contains(new Point(_x + _width,_y)))
		{
		  c++;
		}

		if(screens[i].BackgroundRect.Contains(new Point(_x, _y + _height)))
		{
		  c++;
		}

		if(screens[i].BackgroundRect.Contains(new Point(_x + _width,_y + _height)))
		{
		  c++;
		}

		if(c >= 4)
		{
		  return true;
		}
	  }

	  return false;
	}

	/// <summary>
	/// The order matters: descriptors are swapped first, then each view's ScreenNumber is rewritten
	/// from the swapped arrays, then rectangles and surface pointers are recalculated. The
	/// per-screen SOLBENEX/VSC flags are swapped last so they follow their content.
	/// </summary>
	private void SwapScreens(int _scr1, int _scr2, bool _switchContent)
	{
	  // Swapping a screen with itself would leave everything as it is, so it returns before any
	  // recalculation.
	  if(_scr1 == _scr2)
	  {
		return;
	  }

	  // change screen position
	  Screen_Descriptor tmp = screens[_scr1];
	  screens[_scr1] = screens[_scr2];
	  screens[_scr2] = tmp;

	  // update view index
	  views[screens[_scr2].ViewNumber].ScreenNumber = _scr2;
	  views[screens[_scr1].ViewNumber].ScreenNumber = _scr1;

	  // The screen rectangles are rebuilt for the new order. Instant-search resizing and overlay
	  // cleaning are skipped while scrolling.
	  CalcAllRects(this.ClientRectangle);
	  if(!scrolling)
	  {
		SizeAllInstantSearches();
	  }
	  // Only sets the flag; the overlay path of Blt calls CalcAllPointers on the next frame.
	  recalcAllPointers = true;
		
	  // Only the two affected overlay destination areas are cleaned, so their old content does not
	  // remain until new frames arrive.
	  if(!scrolling)
	  {
		OverlayClean(ref ddVars.OverlayCopyDestRects[_scr1]);
		OverlayClean(ref ddVars.OverlayCopyDestRects[_scr2]);
	  }

	  // swap solbenex attribs

	  bool b = bSupportSOLBENEX[_scr1];
	  bSupportSOLBENEX[_scr1] = bSupportSOLBENEX[_scr2];
	  bSupportSOLBENEX[_scr2] = b;

	  b = bVLDetection[_scr1];
	  bVLDetection[_scr1] = bVLDetection[_scr2];
	  bVLDetection[_scr2] = b;

	  b = bSupportVSC[_scr1];
	  bSupportVSC[_scr1] = bSupportVSC[_scr2];
	  bSupportVSC[_scr2] = b;

	  b = bVSCDetection[_scr1];
	  bVSCDetection[_scr1] = bVSCDetection[_scr2];
	  bVSCDetection[_scr2] = b;
	}

	/// <summary>
	/// Switches into or out of full-screen display for the view on the given screen. In continuous
	/// play it raises OnFullScreenChangedHandler and stops rotation; in other modes it resets the
	/// before-processing image on entry and resizes the search screen.
	/// </summary>
	public void SwitchFullScreen(int _screenNumber)
	{
	  // A disabled view in MEMCPY overlay mode cannot go full screen. If the layout is already
	  // full screen, it falls back to the previous layout and smart search is turned off.
	  if(views[screens[_screenNumber].ViewNumber].ViewResolution == 0 &&
		overlayBltMode == OVERLAY_BLT_MODE.MEMCPY)
	  {
		if(this.displayLayout == DISPLAY_LAYOUT.CHANNELS_FULL_SCREEN)
		{
		  this.SmartSearchEnabled = false;
		  this.DisplayLayout = this.displayLayoutOld;
		}
		return;
	  }

	  // Both the full-screen view and the active view are set before the layout changes, because
	  // the DisplayLayout setter switches to that view.
	  fullScreenView = (byte)screens[_screenNumber].ViewNumber;
	  activeView = screens[_screenNumber].ViewNumber;

	  // fullScreen reflects the current state here, so the same call toggles in both directions
	  // between CHANNELS_FULL_SCREEN and displayLayoutOld.
	  if(workMode == CSEnvironment.WORK_MODE.CONTINUOUS_PLAY)
	  {
		if(fullScreen)
		{
		  DisplayLayout = this.displayLayoutOld;
		}
		else
		{
		  DisplayLayout = DISPLAY_LAYOUT.CHANNELS_FULL_SCREEN;
		}

		if(OnFullScreenChangedHandler!=null)
		  OnFullScreenChangedHandler(this, null);

		if(this.bInRotateMode)
		{
		  this.SetRotateDelegate(this, new SetRotateEventArgs(ROTATE_ACTION.ROTATE_STOP, 0));
		}
	  }
	  else
	  {
		// Outside continuous play, leaving full screen also resets fullScreenView to 0.
		if(fullScreen)
		{
		  DisplayLayout = this.displayLayoutOld;
		  fullScreenView = 0;
		}
		else
		{
		  DisplayLayout = DISPLAY_LAYOUT.CHANNELS_FULL_SCREEN;
		  SetDefaultBeforeProcessingImage();
		}

		ResizeSearchScreen();
	  }
	}

	/// <summary>
	/// Entry point that can be called from any thread. An out-of-range channel is dropped; off the
	/// UI thread the frame is passed through SetDisplayDelegate with Control.Invoke, which blocks
	/// until the UI thread has run it; on the UI thread it goes straight to Blt.
	/// </summary>
	public unsafe void BltMT(int _channelIndex, byte *_videoData, Size _videoDataSize, CSEnvironment.VIDEO_DATA_RESOLUTION _channelSize, CSEnvironment.RAW_VIDEO_DATA_FOURCC _format, bool _videoPresent, double _frameTime, byte _frameIndex, bool _watermarkCorrupted, byte _recordType)
	{
	  if(_channelIndex < 0 || _channelIndex >= this.views.Length)
	  {
		return;
	  }

	  if(this.InvokeRequired)
	  {
		// If the handle does not exist yet or no delegate is set, the frame is dropped without any
		// error.
		if(this.IsHandleCreated && SetDisplayDelegate != null)
		  Invoke(SetDisplayDelegate, new object[] { this, new ThreadDisplayEventArgs(DISPLAY_ACTION.RAW_VIDEO, _channelIndex, _videoData, _videoDataSize, _channelSize, _format, _videoPresent, _frameTime, _frameIndex, _watermarkCorrupted, _recordType) });
		return;
	  }
	  this.Blt(_channelIndex, _videoData, _videoDataSize, _channelSize, _format, _videoPresent, _frameTime, _frameIndex, _watermarkCorrupted, _recordType);
	}

	/// <summary>
	/// Keeps the frame's time (UTC seconds), index, watermark state and record type on the
	/// channel for the overlay texts, then draws the frame.
	/// </summary>
	private unsafe bool Blt(int _channelIndex, byte *_videoData, Size _videoDataSize, CSEnvironment.VIDEO_DATA_RESOLUTION _resolution, CSEnvironment.RAW_VIDEO_DATA_FOURCC _format, bool _videoPresent, double _frameTime, byte _frameIndex, bool _watermarkCorrupted, byte _recordType)
	{
	  if(_channelIndex < 0 || _channelIndex >= this.views.Length)
	  {
		return false;
	  }

	  this.views[_channelIndex].ChannelAttr.LastFrameTimeInUtcSeconds = _frameTime;
	  this.views[_channelIndex].ChannelAttr.LastFrameIndex = _frameIndex;
	  this.views[_channelIndex].ChannelAttr.WatermarkCorrupted = _watermarkCorrupted;
	  this.views[_channelIndex].ChannelAttr.RecordType = _recordType;
	  return this.Blt(_channelIndex, _videoData, _videoDataSize, _resolution, _format, _videoPresent, false);
	}

	/// <summary>
	/// Shows one raw frame on its channel's screen and returns false when it cannot. RGB methods
	/// convert into a per-channel bitmap and repaint only that screen; the overlay method copies
	/// into the offscreen surface and blits to the overlay. When _refresh is true, no new data is
	/// taken and only what is already held is shown again.
	/// </summary>
	private unsafe bool Blt(int _channelIndex, byte *_videoData, Size _videoDataSize, CSEnvironment.VIDEO_DATA_RESOLUTION _resolution, CSEnvironment.RAW_VIDEO_DATA_FOURCC _format, bool _videoPresent, bool _refresh)
	{
	  // Nothing is drawn while blitting is off or the control is scrolling.
	  if(!enableBlitting || scrolling)
		return false;

	  if(_channelIndex < 0 || _channelIndex >= this.views.Length)
	  {
		return false;
	  }

	  // The channel must be on a screen among the first 64 and its view must be enabled
	  // (resolution not 0).
	  if(this.views[_channelIndex].ScreenNumber < 0 ||
		this.views[_channelIndex].ScreenNumber >= ((this.screens.Length<64) ? this.screens.Length : 64) ||
		this.views[_channelIndex].ViewResolution == 0)
	  {
		return false;
	  }

	  if(_resolution == CSEnvironment.VIDEO_DATA_RESOLUTION.VDR_INVALID || _resolution == CSEnvironment.VIDEO_DATA_RESOLUTION.VDR_ANY)
	  {
		return false;
	  }

	  // RGB
	  if(bltMethod != BLT_METHOD.OVERLAY)
	  {
		// The bitmap array has 64 slots, one per channel index, and is created on first use.
		if(videoDataRGB == null)
		{
		  videoDataRGB = new Bitmap[64];
		}
		if(videoDataRGB == null)
		{
		  return false;
		}
		
		this.ResizeSearchScreen();
	  }
	  // RGB

	  switch(bltMethod)
	  {
		case BLT_METHOD.RGB_REGULAR:
		case BLT_METHOD.RGB_MMX:
		  // A change in reported resolution updates the view, recomputes the resolutions of every
		  // channel and marks the pointers for recalculation. Zoom is reset only when video is
		  // present.
		  if(_resolution != 0 &&
			_resolution != views[_channelIndex].ViewResolution &&
			views[_channelIndex].ScreenNumber >= 0)
		  {
			// resolution changed

			views[_channelIndex].ViewResolution = _resolution;
			views[_channelIndex].ChannelAttr.Resolution = _videoDataSize;
			
			SetAllChannelsResolution(this.videoStandard);
			recalcAllPointers = true;

			if(this.fullScreen && this.workMode == CSEnvironment.WORK_MODE.CONTINUOUS_PLAY)
			{
			  CalcAllRects(this.ClientRectangle);
			  overlayNeedsUpdate = true;
			}

			if(_videoPresent)
			{
			  Digital_ResetZoomInfo(_channelIndex);
			}
		  }

		  // An empty size would give an invalid bitmap, so such frames are rejected here.
		  Size meSrc = _videoDataSize;
      if(meSrc.IsEmpty)
			{
				return false;
			}

		  // The bitmap is reallocated only when the frame size changes. A change from 704×576 to
		  // 352×288, for example, disposes the old bitmap and creates a new 24bpp one.
		  if(videoDataRGB[_channelIndex] == null)
		  {
			videoDataRGB[_channelIndex] = new Bitmap(meSrc.Width, meSrc.Height, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
		  }
		  else if(videoDataRGB[_channelIndex].Width != meSrc.Width ||
			videoDataRGB[_channelIndex].Height != meSrc.Height)
		  {
			videoDataRGB[_channelIndex].Dispose();
			videoDataRGB[_channelIndex] = new Bitmap(meSrc.Width, meSrc.Height, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
		  }

		  // A refresh repaints the held bitmap only in continuous play; in other modes it reports
		  // success without drawing.
		  if(_refresh)
		  {
			if(workMode != CSEnvironment.WORK_MODE.CONTINUOUS_PLAY)
			{
			  return true;
			}

			// While set, DrawFrame and DrawMotionAreas skip every screen that shows another
			// channel, so only this screen is redrawn inside its own background rectangle.
			videoDataRGBChannelIndex = _channelIndex;// hack for work display only this channel
			Graphics g = this.CreateGraphics();
			try
			{
			  this.DrawDisplay(g, drawTextIfScreenIsDisabled, screens[views[_channelIndex].ScreenNumber].BackgroundRect);
			}
			finally
			{
			  if(g != null)((IDisposable)(g)).Dispose();
			}
			videoDataRGBChannelIndex = -1;

			return true;
		  }

		  // lockBitsSync is held for the whole time the bitmap bits are locked and written, and
		  // released on both the success and the failure path.
		  lockBitsSync.WaitOne();
		  BitmapData bitmapdata = videoDataRGB[_channelIndex].LockBits(new Rectangle(0,0, videoDataRGB[_channelIndex].Width, videoDataRGB[_channelIndex].Height), System.Drawing.Imaging.ImageLockMode.ReadWrite, videoDataRGB[_channelIndex].PixelFormat);
      // RGB_REGULAR converts with DisplayImageFilter; RGB_MMX uses the DirectDraw wrapper's YUY2
      // converter, whose failure is handled just below.
      if(bltMethod == BLT_METHOD.RGB_REGULAR)
      {
        DisplayImageFilter.YUV422_to_RGB24(
          _videoData,
          (byte*)bitmapdata.Scan0.ToPointer(),
          meSrc.Width,
          meSrc.Height);
      }
      else if(!DirectDrawWrapper.DDWrapper.ConvertYUY2toRGB(
				bitmapdata.Scan0.ToPointer(),
				_videoData,
				meSrc.Width,
				meSrc.Height,
				0,
				true))
			{
				// If conversion fails, the bits are unlocked and the mutex released, but nothing
				// is drawn, and the call still returns true.
				videoDataRGB[_channelIndex].UnlockBits(bitmapdata);
				lockBitsSync.ReleaseMutex();
				return true;
			}
			videoDataRGB[_channelIndex].UnlockBits(bitmapdata);
			lockBitsSync.ReleaseMutex();
			
			videoDataRGBChannelIndex = _channelIndex;// hack for work display only this channel

			Graphics g2 = this.CreateGraphics();
			try
			{
			  this.DrawDisplay(g2, drawTextIfScreenIsDisabled, screens[views[_channelIndex].ScreenNumber].BackgroundRect);
			}
			finally
			{
			  if(g2 != null)((IDisposable)(g2)).Dispose();
			}
			videoDataRGBChannelIndex = -1;

		  return true;

		default:
		  // The overlay surface must exist or be restorable; otherwise the frame is refused.
		  if(!ddWrapper.IsSurfaceCreated(DirectDrawWrapper.SURFACE_TYPE.OVERLAY) &&
			!this.OverlayRestore())
		  {
			return false;
		  }

		  // In full screen without panorama, frames from other channels are not shown, but a
		  // change in their resolution is still recorded so the view is correct once it becomes
		  // visible again.
		  if(fullScreen && !usedPanorama && _channelIndex != fullScreenView)
		  {
			if(_resolution != 0 &&
			  _resolution != views[_channelIndex].ViewResolution)
			{
			  // resolution changed
			  views[_channelIndex].ViewResolution = _resolution;
			  views[_channelIndex].ChannelAttr.Resolution = _videoDataSize;

			  SetAllChannelsResolution(this.videoStandard);

			  if(_videoPresent)
			  {
				Digital_ResetZoomInfo(_channelIndex);
			  }
			}
			return false;
		  }

		  // A lost overlay surface is cleaned before this frame is blitted.
		  if(ddWrapper.IsSurfaceLost(DirectDrawWrapper.SURFACE_TYPE.OVERLAY))
		  {
			OverlayClean();
		  }

		  // A change in resolution also cleans the overlay area of the screen if it is visible and
		  // marks the surface pointers for recalculation.
		  if(_resolution != 0 &&
			_resolution != views[_channelIndex].ViewResolution &&
			views[_channelIndex].ScreenNumber >= 0)
		  {
			// resolution changed
			views[_channelIndex].ViewResolution = _resolution;
			views[_channelIndex].ChannelAttr.Resolution = _videoDataSize;
			// In panorama every screen shows the panorama channel's frames in turn, so each view
			// (kept aside in ViewsBeforePanarama) takes its resolution and each screen gets its pointer.
			for(int i = 0; usedPanorama && i < views.Length; i++)
			{
			  views[i].ViewResolution = _resolution;
			  views[i].ChannelAttr.Resolution = _videoDataSize;
			}

			if(screens[views[_channelIndex].ScreenNumber].Visible)
			{
			  OverlayClean(ref ddVars.OverlayCopyDestRects[views[_channelIndex].ScreenNumber]);
			}

			recalcAllPointers = true;

			if(fullScreen)
			{
			  CalcAllRects(this.ClientRectangle);
			  overlayNeedsUpdate = true;
			}

      if(_videoPresent)
      {
        Digital_ResetZoomInfo(_channelIndex);
      }
        
		  }

		  // Pointers into the offscreen surface are recalculated only when something marked them
		  // stale, such as a screen swap or a resolution change.
		  if(recalcAllPointers)
		  {
			CalcAllPointers();
		  }

		  // A refresh only pushes the overlay to the primary again and sets overlayNeedsUpdate so
		  // the next frame calls OverlayUpdate. DMA is passed only in DMA mode without the flagged
		  // ATI card.
		  if(_refresh)
		  {
			if(!ddWrapper.UpdateOverlayToPrimary(
			  ddVars.SourceRect, 
			  ddVars.PrimaryRect, 
			  (overlayBltMode == OVERLAY_BLT_MODE.DMA && !bATIx1000VGACard)))
			{
			  return false;
			}
			overlayNeedsUpdate = true;
			return true;
		  }

		  if(overlayNeedsUpdate)
		  {
			OverlayUpdate(true);
		  }

		  // A null frame is refused only after any pending overlay update has run.
		  if(_videoData == null)
		  {
			return false;
		  }

		  if(UsedPanorama)
		  {
			// Each frame of the panorama's camera goes to the next screen (the count wraps after
			// the last one).
			PanoramaCount = PanoramaCount + 1;
			return OverlayBlt(PanoramaCount, _channelIndex, _videoData, _format, this.displayLayout);
		  }
		  return OverlayBlt(views[_channelIndex].ScreenNumber, _channelIndex, _videoData, _format, this.displayLayout);
	  }
	}

	
	/// <summary>
	/// Returns the source area to use for a channel and whether it had to be cut. Up to 1280×960
	/// the full resolution is used; beyond that, both sides are set to 1280×960. A 1920×1080
	/// channel gives 1280×960 and true; 704×576 stays as it is and gives false.
	/// </summary>
	private bool GetActualSourceRect(int _channelIndex, ref int _srcWidth, ref int _srcHeight)
	{
	  bool bCut;

      // Both limits must hold. A 1280×1024 channel exceeds the height limit and so is cut to
      // 1280×960.
      if(views[_channelIndex].ChannelAttr.Resolution.Width <= 1280 && views[_channelIndex].ChannelAttr.Resolution.Height <= 960)
	  {
		bCut = false;
		_srcWidth  = views[_channelIndex].ChannelAttr.Resolution.Width;
		_srcHeight = views[_channelIndex].ChannelAttr.Resolution.Height;
	  }
	  else
	  {
		bCut = true;
		_srcWidth  = 1280;
		_srcHeight = 960;
	  }

	  return bCut;
	}

	/// <summary>
	/// Division mode means any layout other than full screen.
	/// </summary>
	private CALLENOR _DispModeRule()
	{
	  return this._DispModeRule(this.VideoStandard, this.WorkMode, !(this.DisplayLayout == DISPLAY_LAYOUT.CHANNELS_FULL_SCREEN));
	}

	/// <summary>
	/// Picks how a source is fitted to its screen. Playback with panorama on the control always
	/// stretches. Otherwise, any division layout zooms, and full screen fits, except for non-PAL
	/// continuous play, which stretches.
	/// </summary>
	private CALLENOR _DispModeRule(CSEnvironment.ANALOG_VIDEO_INPUT_STANDARD _videoStandard, CSEnvironment.WORK_MODE _workMode, bool _divisionMode)
	{
	  if(this.WorkMode == CSEnvironment.WORK_MODE.PLAYBACK &&
		this.usedPanorama)
	  {
		return CALLENOR.STRETCH;
	  }

	  // Every PAL branch gives the same result: ZOOM in division layouts and FIT in full screen.
	  if(_videoStandard == CSEnvironment.ANALOG_VIDEO_INPUT_STANDARD.VIS_PAL)
	  {
		if(_workMode == CSEnvironment.WORK_MODE.CONTINUOUS_PLAY)
		{
		  return (_divisionMode) ? CALLENOR.ZOOM : CALLENOR.FIT;
		}
		else if(_workMode == CSEnvironment.WORK_MODE.PLAYBACK)
		{
		  return (_divisionMode) ? CALLENOR.ZOOM : CALLENOR.FIT;
		}
		else
		{
		  return (_divisionMode) ? CALLENOR.ZOOM : CALLENOR.FIT;
		}
	  }
	  else
	  {
		// For non-PAL video, only continuous play differs, stretching in full screen.
		if(_workMode == CSEnvironment.WORK_MODE.CONTINUOUS_PLAY)
		{
		  return (_divisionMode) ? CALLENOR.ZOOM : CALLENOR.STRETCH;
		}
		else if(_workMode == CSEnvironment.WORK_MODE.PLAYBACK)
		{
		  return (_divisionMode) ? CALLENOR.ZOOM : CALLENOR.FIT;
		}
		else
		{
		  return (_divisionMode) ? CALLENOR.ZOOM : CALLENOR.FIT;
		}
	  }
	}

	/// <summary>
	/// Returns where a channel's full frame lands inside the primary rectangle under the current
	/// fit rule.
	/// </summary>
	private Rectangle _BltCalcRectDstPrimary(int _chInput)
	{
	  Rectangle dstRect = ddVars.PrimaryRect;
	  // In overlay mode the primary rectangle is held in screen coordinates, so it is converted to
	  // client coordinates first.
	  if(bltMethod == BLT_METHOD.OVERLAY)
	  {
		dstRect = this.RectangleToClient(dstRect);
	  }
	  // The full source rectangle is passed both as the fixed source and as the ref source, so
	  // only the destination result is used.
	  Rectangle srcRect = Rectangle.FromLTRB(0,0, views[_chInput].ChannelAttr.Resolution.Width, views[_chInput].ChannelAttr.Resolution.Height);
	  CALLENOR m = this._DispModeRule();
	  DisplayAux.BltCalcRect(
		m, 
		srcRect,
		ref srcRect,
		dstRect,
		ref dstRect,
		_chInput < 64,
		this.VideoStandard,
		true,
		this.BltMethod == BLT_METHOD.OVERLAY);

	  return dstRect;
	}

	/// <summary>
	/// Blits a channel's area of the offscreen surface to the overlay again without copying new
	/// frame data. A negative channel is refused.
	/// </summary>
	private bool _BltOverlayOffscreen(int _chInput)
	{
	  if(_chInput < 0)
	  {
		return false;
	  }

	  Rectangle srcRect = Rectangle.FromLTRB(0,0, views[_chInput].ChannelAttr.Resolution.Width, views[_chInput].ChannelAttr.Resolution.Height);

	  Rectangle dstRect = ddVars.OverlayCopyDestRects[views[_chInput].ScreenNumber];

	  Rectangle srcRectInt = srcRect;
	  Rectangle dstRectInt = dstRect;	  

	  // With ZoomOverlay on, only the zoom rectangle of the source is blitted, so BltCalcRect fits
	  // that part to the screen.
	  DIGITAL_ZOOM_INFO info = views[_chInput].ZoomInfo;
	  if(info.ZoomOverlay)
	  {
		srcRectInt = info.ZoomRect;
	  }
	  
	  CALLENOR m = this._DispModeRule();

	  DisplayAux.BltCalcRect(
		m, 
		srcRect,
		ref srcRectInt,
		dstRect,
		ref dstRectInt,
		_chInput < 64,
		this.videoStandard,
		true,
		true);

	  // Right and bottom move in by one pixel; for example, (0, 0, 704, 576) becomes (0, 0, 703,
	  // 575), so width and height each shrink by one.
	  srcRectInt = Rectangle.FromLTRB(
		srcRectInt.Left,
		srcRectInt.Top,
		srcRectInt.Left + srcRectInt.Width - 1,
		srcRectInt.Top + srcRectInt.Height - 1);

	  // The last argument asks for a synchronous blit unless asynchronous blitting is allowed.
	  if(!this.ddWrapper.BltSurface(
		DirectDrawWrapper.SURFACE_TYPE.OVERLAY,
		dstRectInt,
		DirectDrawWrapper.SURFACE_TYPE.OFFSCREEN,
		srcRectInt,
		!this.canUseBltAsync)
		)//not sync
	  {
		return false;
	  }
	  return true;
	}

	/// <summary>
	/// Copies one frame into the display screen's area of the offscreen surface and blits that area
	/// to the overlay. _chDisp picks the screen (and its surface pointer), _chInput picks the
	/// channel whose resolution and zoom apply. In panorama they differ.
	/// </summary>
	private unsafe bool _BltOverlay(int _chDisp, int _chInput, byte *_videoData, CSEnvironment.RAW_VIDEO_DATA_FOURCC _format, DISPLAY_LAYOUT _layout)
	{
	  int srcWidth = 0, srcHeight = 0;

	  // Sources above 1280×960 are cut to that size for the blit; the copy below still uses the
	  // channel's full resolution.
	  GetActualSourceRect(_chInput, ref srcWidth, ref srcHeight);

	  // The surface has to be locked before SurfacePointer and offscreenSD.lPitch are valid for
	  // writing. If the lock fails, nothing is copied.
	  if(!ddWrapper.LockSurface(
		DirectDrawWrapper.SURFACE_TYPE.OFFSCREEN,
		ddVars.OffscreenRect,
		ddVars.offscreenSD))
	  {
		return false;
	  }

	  // The frame is written at the surface's pitch, with colour conversion and source format
	  // taken into account.
	  CopyOne2One(
		screens[_chDisp].SurfacePointer,
		_videoData,
		colorConversion,
		_format,
		views[_chInput].ChannelAttr.Resolution,
		ddVars.offscreenSD.lPitch);

	  if(!ddWrapper.UnlockSurface(
		DirectDrawWrapper.SURFACE_TYPE.OFFSCREEN,
		ddVars.OffscreenRect))
	  {
		return false;
	  }

	  // The blit source starts at the origin, so the screen's surface pointer is taken to mark the
	  // top-left of its area.
	  Rectangle srcRect = Rectangle.FromLTRB(0,0, srcWidth, srcHeight);

	  Rectangle dstRect = ddVars.OverlayCopyDestRects[_chDisp];

	  Rectangle srcRectInt = srcRect;
	  Rectangle dstRectInt = dstRect;	  

	  DIGITAL_ZOOM_INFO info = views[_chInput].ZoomInfo;
	  if(info.ZoomOverlay)
	  {
		srcRectInt = info.ZoomRect;
	  }

	  CALLENOR m = this._DispModeRule();
	  DisplayAux.BltCalcRect(
		m, 
		srcRect,
		ref srcRectInt,
		dstRect,
		ref dstRectInt,
		_chInput < 64,
		this.videoStandard,
		true,
		true);

      // Same inclusive adjustment as in the offscreen re-blit: width and height each lose one
      // pixel.
      srcRectInt = Rectangle.FromLTRB(
        srcRectInt.Left,
        srcRectInt.Top,
        srcRectInt.Left + srcRectInt.Width - 1,
        srcRectInt.Top + srcRectInt.Height - 1);

	  if(!this.ddWrapper.BltSurface(
		DirectDrawWrapper.SURFACE_TYPE.OVERLAY,
		dstRectInt,
		DirectDrawWrapper.SURFACE_TYPE.OFFSCREEN,
		srcRectInt,
		!this.canUseBltAsync)
		)//not sync
	  {
		return false;
	  }

	  // Cleared only after a successful blit, so a failed blit leaves the frame marked as still
	  // needing display.
	  needFrameDisplayOnOverlay = false;

	  return true;
	}
  }
}
