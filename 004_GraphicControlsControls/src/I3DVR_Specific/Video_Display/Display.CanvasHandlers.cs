/*
 * Handles mouse, keyboard and paint input for the multi-screen video display. A mouse press picks
 * one gesture and records it in shared flags: closing the channel popup, scrolling the zoomed
 * overlay, drawing a smart-search rubber band, a double-click full-screen switch, a PTZ or
 * digital-zoom drag, the right-click popup, or a drag that swaps two screens. The flags are
 * draggingSwitchScreen, scrollingOverlay, drawingSmartSearchRect, draggingSearchScreen and
 * activeMousePTZ, and mouse-move and mouse-up read and clear them. Mouse capture taken on press is
 * handed back on release to the handle saved in previousSetCaptureHandle. The wheel and
 * Control+click drive digital zoom or timed PTZ zoom, and painting chooses which RGB frame buffer
 * DrawDisplay uses for each screen.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using GraphicControls.Win32;
using System.ComponentModel.Design;
using System.Linq;
using GraphicControls.Controls.PELBETRO_Specific.Parent;
using GraphicControls.Controls.PELBETRO_Specific.PTZ;
using GraphicControls.Controls.PELBETRO_Specific.Globalization_Interface;
using CSEnvironment;
using Cursor = System.Windows.Forms.Cursor;
using Control = System.Windows.Forms.Control;

namespace GraphicControls.Controls.PELBETRO_Specific.Video_Display {
	public partial class Display : ParentUserControl, GlobalizationInterface {
		#region --------------------------------   Display Canvas Handlers-------------------------------

        /// <summary>
        /// Ignores every press while acceptMouse is false. In live rotate mode a press only pauses
        /// rotation. Otherwise it first updates activeScreen and activeView from the hit point, so
        /// each gesture started below, and the move and up handlers that continue it, work on the
        /// screen under the press.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
		{
			if (!acceptMouse )
			{
				return;
			}

            if (WorkMode == CSEnvironment.WORK_MODE.MODE_LIVE && bInRotateMode)
            {
                SetRotate(this, new SetRotateEventArgs(ROTATE_ACTION.ROTATE_PAUSE, 0));
                return;
            }
			
			// 1. Check if dragging for Twin Swapping 
			// fix bug that when draggingSwitchScreen is true, 
			// but mouse button already released, then this window
			// is not release capture, this function is not reenterable.
			if( draggingSwitchScreen == true )
			{
				// The synthetic release reports the left button because OnMouseUp finishes a swap
				// drag only for Left. It drops the stale drag at the current position and returns
				// capture before this press is thrown away.
				MouseEventArgs upArgs = new MouseEventArgs(
					MouseButtons.Left, e.Clicks, e.X, e.Y, e.Delta);
				OnMouseUp(upArgs);
				return;
			}

			
			if ( ( e.Button & MouseButtons.Left ) != 0 )
			{
				// While the popup is open, a left press only dismisses it and does not select the
				// screen under the pointer.
				if( true == channelPopup.Visible)
				{
					channelPopup.Visible = false;
					// The pointer came onto the display while the menu was open, when
					// OnMouseEnter leaves the focus to the menu; the display takes it now, as
					// its entry would have, so that the wheel reaches it.
					this.Focus();
					// Force display update
					Invalidate(false);
					return;
				}
			}
			
			// GetScreenNumber gives a negative number for points outside every screen.
			// activeScreen then keeps that negative value and no gesture starts.
			activeScreen = GetScreenNumber(e.X,e.Y);
			if ( activeScreen < 0 )
			{
				return;
			}
			// Screens and views map both ways: screens[s].ViewNumber is the view shown on a screen
			// and views[v].ScreenNumber is the screen showing a view.
			activeView = screens[activeScreen].ViewNumber;

            // Raised only for single left clicks, so the second press of a double click does not
            // raise it again.
            if (e.Button == MouseButtons.Left && e.Clicks == 1 && this.OnActiveViewChangedHandler != null)
            {
                this.OnActiveViewChangedHandler(this, EventArgs.Empty);
            }

			// Digital zoom processing
			DIGITAL_ZOOM_INFO digitalZoomInfo = views[screens[activeScreen].ViewNumber].ZoomInfo;
			// With Control held in full screen the press does nothing here. The zoom itself
			// happens on release in the Control branch of OnMouseUp.
			if ( ModifierKeys == Keys.Control && fullScreen )
			{
				// digital zoom hot key is control
				return;
			}
			else if ( scrollingOverlay == false 
				&& fullScreen == true 
				&& digitalZoomInfo.ZoomOverlay == true
				&& ((isobjectsearch == true && e.Button == MouseButtons.Right) 
				|| (isobjectsearch == false && e.Button == MouseButtons.Left))
				&& digitalZoomInfo.ZoomOverlayEnabled == true )
			{
				// Overlay scrolling uses the right button during object search and the left button
				// otherwise, leaving the left button free for the rubber band. Capture keeps move
				// events coming when the pointer leaves the control, and the previous capture
				// holder is saved so the release can hand capture back.
				scrollingOverlay = true;
				scrollingOverlayMousePosition = new Point(e.X, e.Y);
				previousSetCaptureHandle = User32.SetCapture(this.Handle.ToInt32());
			}
			else if ( fullScreen == true
				&& e.Clicks == 1 
				&& e.Button == MouseButtons.Left
				&& this.workMode == CSEnvironment.WORK_MODE.MODE_SEARCH
				&& this.smartSearchEnabled == true && this.isobjectsearch == true
				&& this.selectionAreaCollectionEnable == true )
			{
				// For smart search
				drawingSmartSearchRect = true;
				// Start and end begin equal, so a click without movement gives a zero-size
				// rectangle, which OnMouseUp discards.
				smartSearchRectStartPoint = new Point(e.X, e.Y);
				smartSearchRectEndPoint   = new Point(e.X, e.Y);
			}


			if ( e.Clicks == 2 && e.Button == MouseButtons.Left ) 
			{
				//if the screen is disabled, double click does not work.
				if( !this.views[screens[activeScreen].ViewNumber].IsViewable )
				{
					return;
				}
				
				//由於I遠 server比I3DVR server要晚傳回時間, 所以I3DVR的client  side 在search mode下存在一個client
				//啟動時間, 時間一到就會依開始日期來 bypass這個check, 為了避免這種情形, 所以加上這個check
				if( !fullScreen && this.workMode == WORK_MODE.MODE_SEARCH 
					&& this.views[screens[activeScreen].ViewNumber].ChannelAttr.LastFrameTime == ENV_CONSTS.UTC_START_DATE )
				{
					return;
				}

				//panorama needn't enter search browser mode.
				if(this.UsedPanorama && this.WorkMode == CSEnvironment.WORK_MODE.MODE_SEARCH
					&& this.searchState != CSEnvironment.SEARCH_STATE.SEARCH_NONE )
				{
					return;
				}

				// Makes sure no swap drag carries on into the layout switch.
				draggingSwitchScreen = false;

					// Image process for double click anything, image process clean up!!
				if ( fullScreen &&
					this.WorkMode == WORK_MODE.MODE_SEARCH && 
					this.yUVbuffer != null &&
					this.origionalYUVbuffer != null &&
					CheckTheSameFrame((int)FullScreenView.ChannelAttr.LastFrameTimeInUtcSeconds, 
					FullScreenView.ChannelAttr.LastFrameIndex) )
				{	
					// The original frame buffer is pinned so ImageFilter can take a raw pointer.
					// Image processing is cleared only when the full-screen search view still
					// shows the frame the buffers were made from. Resetting yUVbuffer_size to 0x0
					// marks the processed buffer as empty.
					unsafe
					{
						fixed(byte* dataPointer = &(this.origionalYUVbuffer[0]))
						{
							Size size = this.VideoSizeFilter;
							this.ImageFilter(dataPointer, size.Width, size.Height, TYPEPROCESSINGIMAGE_ONSEARCH.IPONSEARCH_CLEAN);
						}
					}

					this.yUVbuffer_size = new Size(0, 0);
					this.ImageProcessingClean();
				}
				
				// Entering full screen from the split search layout saves the current overlay
				// before the switch.
				if( this.WorkMode == CSEnvironment.WORK_MODE.MODE_SEARCH && !fullScreen )
					this.BackupCurrentOverlay();

				SwitchFullScreen(activeScreen);

                // Hide overlay
                if (OnDisplayChangedEventHandler != null)
                {
                    OnDisplayChangedEventHandler(this, new DisplayChangedEventArgs(DISPLAY_ACTION.SCREENS_SWITCHED_FULLSCREEN, false));
                }

				// Tells the following mouse-up that this press was a double click, so the up skips
				// the Control zoom branch and then clears the flag.
				this.isDoubleClick = true;
				return;
			}
			else if ( e.Clicks == 1 && fullScreen )
			{
				// A single full-screen press uses the same button rule as overlay scrolling. With
				// digital zoom enabled and a zoomed overlay on valid video, it starts a pan drag.
				// Otherwise, when the view allows PTZ in cameo, it starts continuous PTZ driven by
				// MousePTZMove, unless a command is still pending.
				if ( (isobjectsearch == true && e.Button == MouseButtons.Right) 
					|| (isobjectsearch == false && e.Button == MouseButtons.Left) )
				{
					if ( digitalZoomInfo.ZoomOverlayEnabled == true )
					{
						if ( digitalZoomInfo.ZoomOverlay
							&& views[activeView].VideoLoss == false 
							&& views[activeView].ViewResolution != VIDEO_DATA_RESOLUTION.VIDEO_RESOLUTION_NONE
							&& views[activeView].ViewResolution != VIDEO_DATA_RESOLUTION.VIDEO_RESOLUTION_EMPTY )
						{
							pointScreenSearchStart = new Point(e.X, e.Y);
							draggingSearchScreen = true;

							// The cursor is loaded from a resource that is looked up relative to
							// this type.
							this.Cursor = new System.Windows.Forms.Cursor( this.GetType(), "hmove.cur");
						}
					}
					// For PTZ camera
					else if ( views[screens[activeScreen].ViewNumber].PTZSupport
						&& views[screens[activeScreen].ViewNumber].WorkMode == WORK_MODE.MODE_LIVE
						&& Defines.ALLOW_PTZ_CONTROL_IN_CAMEO
						&& views[screens[activeScreen].ViewNumber].CanInCameo )
					{
						activeMousePTZ = true;

						if ( waitInProcessCMD == false )
							MousePTZMove(e);
					}
				}
			}

			// Outside object search the right button opens the per-channel popup, or performs a
			// zoom action in the full-screen search layout.
			if ( e.Button == MouseButtons.Right && !isobjectsearch) 
			{
				// For active PTZ camera
				if ( fullScreen == true
					&& views[screens[activeScreen].ViewNumber].WorkMode == WORK_MODE.MODE_LIVE
					&& Defines.ALLOW_PTZ_CONTROL_IN_CAMEO
					&& views[screens[activeScreen].ViewNumber].PTZSupport
					&& views[screens[activeScreen].ViewNumber].CanInCameo
					&& activeMousePTZ == true )
				{
					// A right press during an active PTZ drag on a PTZ-capable live view is
					// consumed without showing the popup.
					return;
				}
					
				draggingSwitchScreen = false;

                // In the full-screen search layout a right press runs the current Zoom_Mode
                // instead: zoom in or out at the point, or start a hand-pan drag that OnMouseMove
                // continues.
                if (this.DisplayLayout == DISPLAY_LAYOUT.CHANNELS_FULL_SCREEN && this.workMode == WORK_MODE.MODE_SEARCH)
                {
                    switch (this.Zoom_Mode)
                    {
                        case SEARCH_ZOOM_MODE.ZOOM_IN:
                            this.Digital_Action(this.screens[activeScreen].ViewNumber, PTZ_OP_CODE.ZOOM_IN, new Point(e.X, e.Y));
                            break;
                        case SEARCH_ZOOM_MODE.ZOOM_OUT:
                            this.Digital_Action(this.screens[activeScreen].ViewNumber, PTZ_OP_CODE.ZOOM_OUT, new Point(e.X, e.Y));
                            break;
                        case SEARCH_ZOOM_MODE.ZOOM_HAND:
                            pointScreenSearchStart = new Point(e.X, e.Y);
                            draggingSearchScreen = true;
                            break;
                    }

                    this.SetSearchDefaultCursor();
                    return;
                }

				// The popup is offered only while no search is running, and it is rebuilt from
				// empty on every right press.
				if ( searchState != SEARCH_STATE.SEARCH_NONE )
					return;

				channelPopup.Clear();

				// No popup for views without a resolution, or for panorama in search mode.
				if ( views[this.activeView].ViewResolution == VIDEO_DATA_RESOLUTION.VIDEO_RESOLUTION_NONE
					|| (this.workMode == WORK_MODE.MODE_SEARCH && this.usedPanorama == true) )
				{
					return;
				}
				
				SERVER_TYPE _st = this.GetServerTypeOfChannels(views[this.activeView].ChannelAttr.Server);

                // The live/search toggle is offered only for local servers whose view supports
                // instant search, outside DMA blitting, while the display is in live mode, and in
                // layouts other than 36 and 64 channels. Its label names the mode to switch to.
                if (SERVER_TYPE.SERVER_TYPE_REMOTE != _st && this.views[this.activeView].InstantSearchSupport
                    && this.overlayBltMode != OVERLAY_BLT_MODE.DMA && this.WorkMode != WORK_MODE.MODE_SEARCH
                    && this.displayLayout != DISPLAY_LAYOUT.CHANNELS_36 && this.displayLayout != DISPLAY_LAYOUT.CHANNELS_64)
                {
                    if (views[activeView].WorkMode == WORK_MODE.MODE_LIVE)
                    {
                        if (false == this.isAx316Exist)
                            channelPopup.Add(new ChannelPopupItem(CHANNEL_POPUP_ACTION.SWITCH_SEARCH_LIVE, strSearchMode));
                    }
                    else
                    {
                        channelPopup.Add(new ChannelPopupItem(CHANNEL_POPUP_ACTION.SWITCH_SEARCH_LIVE, strLiveMode));
                    }
                }

				// Included digital zoomed adding popup menu
				if ( fullScreen && 
					views[screens[activeScreen].ViewNumber].WorkMode == WORK_MODE.MODE_LIVE
					&& Defines.ALLOW_PTZ_CONTROL_IN_CAMEO	
					&& views[screens[activeScreen].ViewNumber].PTZSupport
					&& views[screens[activeScreen].ViewNumber].VideoLoss == false
					&& views[screens[activeScreen].ViewNumber].ViewResolution != VIDEO_DATA_RESOLUTION.VIDEO_RESOLUTION_NONE )
				{
					// The label offers the other zoom kind: when digital zoom is enabled the item
					// offers optical zoom, and otherwise digital zoom.
					if( digitalZoomInfo.ZoomOverlayEnabled == true )
					{
						channelPopup.Add(new ChannelPopupItem(CHANNEL_POPUP_ACTION.SWITCH_DIGITAL_OPTICAL, strOpticalZoom));
					}
					else
					{
						channelPopup.Add(new ChannelPopupItem(CHANNEL_POPUP_ACTION.SWITCH_DIGITAL_OPTICAL, strDigitalZoom));
					}
				}

				if ( this.views[activeView].CanBeDisabled )
				{
					channelPopup.Add(new ChannelPopupItem(CHANNEL_POPUP_ACTION.DISABLE, strDisable));
				}

				// The popup is shown, centered on the click in screen coordinates, only if at
				// least one item was added.
				if ( channelPopup.Count > 0 )
				{
					channelPopup.Visible = true;
					channelPopup.Center = PointToScreen( new Point(e.X, e.Y) );
					channelPopup.Activate();
				}
				return;
			}
		
			// 2. Stop processing if fullscreen
			if ( fullScreen )
			{
				return;
			}


			// 3. Detect dragging screen source and start dragging
			if ( e.Clicks == 1 && e.Button == MouseButtons.Left 
				&& this.overlayBltMode != OVERLAY_BLT_MODE.DMA )
			{
				if ( this.workMode == WORK_MODE.MODE_SEARCH && this.usedPanorama == true )
				{
					return;
				}

				// Capture keeps moves and the release coming to this control even outside it. The
				// old holder is restored on release.
				previousSetCaptureHandle = User32.SetCapture(this.Handle.ToInt32());
				draggingSwitchScreen = true;
				
				// Reset old "Recieving screen"
				recievingViewOld = -1;

				// Dragging rect is same to screen rect
				swapRect = GetScreenRect(activeScreen);

				// Distance between mouse cursor and swap rectangle
				dragPoint.X = e.X - swapRect.X;
				// dragPoint is the grab offset inside the screen rectangle, so swapRect follows
				// the cursor without jumping. For example, a screen at (100,50) pressed at
				// (130,70) gives dragPoint (30,20).
				dragPoint.Y = e.Y - swapRect.Y;
				
				// This equals the screen rectangle's origin, which is where the drag starts from.
				dragPointOld.X = e.X - dragPoint.X;
				dragPointOld.Y = e.Y - dragPoint.Y;
				
				// Cursor change
				this.Cursor = Cursors.No;
		
				// Flag set to draw update for dragging source
				drawUpdateSwapSrc = true;

				// Repaints the whole control so the drag source is drawn in its dragging state.
				this.Invalidate(false);
			}
		}

        /// <summary>
        /// ControlKey is LButton (1) | ShiftKey (16) = 17, so the test matches the Control key
        /// pressed with the Control modifier and nothing else. In full screen with digital zoom
        /// enabled, the cursor then shows that Control+click will zoom.
        /// </summary>
        protected override bool ProcessCmdKey(ref System.Windows.Forms.Message msg, Keys keys)
        {
            Keys mouseAndControl = Keys.LButton | Keys.ShiftKey | Keys.Control;

            if ((int)mouseAndControl == (int)keys &&
                this.fullScreen && !scrollingOverlay && !this.drawingSmartSearchRect
                && this.views[(int)this.fullScreenView].ZoomInfo.ZoomOverlayEnabled
                && this.overlayBltMode != OVERLAY_BLT_MODE.DMA)
            {
                this.Cursor = Cursors.SizeAll;
            }
            return base.ProcessCmdKey(ref msg, keys);
        }

        
        /// <summary>
        /// Overriding without calling the base method means the KeyDown event is not raised for
        /// subscribers.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            //do nothing!
        }

        /// <summary>
        /// Any key release in full screen with digital zoom enabled, outside overlay scrolling,
        /// restores the cursor. Assigning Zoom_Mode to itself runs its setter again with the
        /// current value. The base method is not called, so KeyUp is not raised.
        /// </summary>
        protected override void OnKeyUp(KeyEventArgs e)
        {
            //digital zoom with mouse dragging action ended in key up event
            if (this.fullScreen && !scrollingOverlay
                && this.views[(int)this.fullScreenView].ZoomInfo.ZoomOverlayEnabled)
            {
                this.Cursor = Cursors.Default;
                this.Zoom_Mode = Zoom_Mode;
            }

            return;
        }

        protected override void OnMouseMove(MouseEventArgs e)
		{
			// Continuous PTZ sends a command on each move with the gesture button, but only while
			// no command is pending. Any move while PTZ is inactive or waiting clears
			// waitInProcessCMD, so the next move can send again.
			if( this.activeMousePTZ == true
				&& this.waitInProcessCMD == false )
			{
                if ((isobjectsearch == true && e.Button == MouseButtons.Right)
                    || (isobjectsearch == false && e.Button == MouseButtons.Left))
                {
                    MousePTZMove(e);

                    //Test of Cursor Change more fast.
                    Rectangle tempRect = this.RectangleToScreen(this.Bounds);
                    Point tempPoint = tempRect.Location;

                    Point startPoint = new Point(tempPoint.X, tempPoint.Y);
                    Point endpoint = new Point(tempPoint.X + tempRect.Width, tempPoint.Y + tempRect.Height);

                    //중앙값 mouse 커서가 searchBrwoser 밖으로 나가면 코드실행 
                    Point mousePoint = new Point(e.X, e.Y);
                    Point screenPointFromMousePoint = this.PointToScreen(mousePoint);

                    // Ends the PTZ drag once the pointer is outside the control's screen rectangle
                    // shrunk by 10 pixels on each side. With a left edge of 200 and width 400, X
                    // must stay within 210 to 590.
                    if (!(screenPointFromMousePoint.X - 10 >= startPoint.X && screenPointFromMousePoint.X <= endpoint.X - 10 &&
                        screenPointFromMousePoint.Y - 10 >= startPoint.Y && screenPointFromMousePoint.Y <= endpoint.Y - 10))
                    {
                        this.Cursor = Cursors.Default;
                        // The stop repeats the last command sent, taken from CMDPTZList, with its
                        // active flag false. prevCursorIndex of -1 means no command was sent, so
                        // there is nothing to stop.
                        if (this.OnPTZOperationChangedHandler != null && prevCursorIndex != -1)
                        {
                            PTZOperationChangedEventArgs args =
                                new PTZOperationChangedEventArgs((PTZ_OP_CODE)CMDPTZList[prevCursorIndex], false, 3, 2, false);
                            args.channelID = this.screens[activeScreen].ViewNumber;
                            OnPTZOperationChangedHandler(this, args);
                        }

                        activeMousePTZ = false;

                        // Resetting both indexes lets the next PTZ drag start without a previous
                        // command.
                        prevCursorIndex = -1;
                        rememberLastCMD = -1;
                    }
                }
            }
            else
            {
                waitInProcessCMD = false;
            }

            if( drawingSmartSearchRect == true && e.Button == MouseButtons.Left )
            {
                using ( Graphics graphics = this.CreateGraphics() )
                {
                    // The rubber band is redrawn whenever either coordinate changed, so a purely
                    // horizontal or vertical move also updates it.
                    if( smartSearchRectEndPoint.X != e.X || smartSearchRectEndPoint.Y != e.Y )
                    {
                        smartSearchRectEndPoint.X = e.X;
                        smartSearchRectEndPoint.Y = e.Y;

                        // The previous band is erased before the new one is drawn. The rectangle
                        // can have a negative width or height when dragging up or left, and
                        // OnMouseUp normalises it.
                        rubberBandSmartSearchRect.Hide(graphics);
                        rubberBandSmartSearchRect.Show(graphics, 
                            Rectangle.FromLTRB(smartSearchRectStartPoint.X, smartSearchRectStartPoint.Y,
                            smartSearchRectEndPoint.X, smartSearchRectEndPoint.Y));
                    }
                }
            }

            if (draggingSearchScreen)
            {
                if (e.Button == MouseButtons.Left || e.Button == MouseButtons.Right)
                {
                    // Only the movement since the last event is sent, because the start point is
                    // moved to the current position. For example, (300,200) to (290,205) sends
                    // (10,-5).
                    int dx = pointScreenSearchStart.X-e.X;
                    int dy = pointScreenSearchStart.Y-e.Y;

                    Digital_Action(activeView, PTZ_OP_CODE.MOVE_STOP, new Point(dx, dy));

                    pointScreenSearchStart = new Point(e.X, e.Y);
                }
            }

			// The swap drag continues only with the left button, an active drag, a position that
			// actually changed, and no display scrolling.
			if ( e.Button != MouseButtons.Left 
				|| draggingSwitchScreen == false 
				|| (e.X - dragPoint.X == swapRect.X && e.Y - dragPoint.Y == swapRect.Y )
				|| scrolling )
			{
				return;
			}

			swapRect.X = e.X - dragPoint.X;
			swapRect.Y = e.Y - dragPoint.Y;

			// In the following code, "OP" stands for "Old New"!!
			// 3. Find recieving screen under mouse cursor and change view
			{
				int recievingView = -1;
				{
					int screen = GetScreenNumber(e.X, e.Y);
					if ( screen < 0 )
					{
						// A negative screen number is kept as the target view, so moving off all
						// screens still counts as a change of target.
						recievingView = screen;
					}
					else
					{
						recievingView = screens[screen].ViewNumber;
					}

					// When the target changes, the new target's background and the old target's
					// background are repainted. The old target is skipped when it is the dragged
					// view itself or none.
					if ( recievingViewOld != recievingView )
					{
						if ( recievingView >= 0 )
						{
							Invalidate(screens[views[recievingView].ScreenNumber].BackgroundRect, false);
						}
						
						if ( activeView != recievingViewOld && recievingViewOld != -1 )
						{
							Invalidate(screens[views[recievingViewOld].ScreenNumber].BackgroundRect, false);
						}

						recievingViewOld = recievingView;
					}
				}
			}
		}




		/// <summary>
		/// Finishes the gestures started in OnMouseDown, in order: PTZ drag, Control+click zoom,
		/// rubber band, pan, overlay scroll, and finally the screen swap.
		/// </summary>
		protected override void OnMouseUp(MouseEventArgs e)
		{
			if (!acceptMouse )
			{
				isDoubleClick = false;
				return;
			}

			// The zoom info is read only in full screen. The PTZ branch below requires full
			// screen, and the Control branch reads ZoomInfo directly.
			DIGITAL_ZOOM_INFO digitalZoomInfo = null;
			if( this.fullScreen )
			{
				digitalZoomInfo = views[this.activeView].ZoomInfo;
			}


			// For active PTZ camera
			if (this.activeMousePTZ == true 
				&& this.fullScreen == true)
			{
				// PTZ device하고 digital zoom이 있을 때는 마우스를 놓았을 때 stop하지 않음!
				if ( views[screens[activeScreen].ViewNumber].PTZSupport 
					|| digitalZoomInfo.ZoomOverlayEnabled )
				{
                    // Releasing the gesture button ends the drag: the PTZ timer stops, and for
                    // real PTZ a stop is sent for the last command. The command state is then
                    // reset.
                    if ((isobjectsearch == true && e.Button == MouseButtons.Right)
                        || (isobjectsearch == false && e.Button == MouseButtons.Left))
                    {
                        Cursor = Cursors.Default;

                        this.SetSearchDefaultCursor();

                        // digital zoom active mouse move
                        if (digitalZoomInfo.ZoomOverlayEnabled == true)
                        {
                            this.timerMousePTZ.Stop();
                        }
                        else
                        {
                            this.timerMousePTZ.Stop();

                            if (this.OnPTZOperationChangedHandler != null && prevCursorIndex != -1)
                            {
                                PTZOperationChangedEventArgs args =
                                    new PTZOperationChangedEventArgs((PTZ_OP_CODE)CMDPTZList[prevCursorIndex], false, 3, 2, false);
                                args.channelID = this.screens[activeScreen].ViewNumber;
                                OnPTZOperationChangedHandler(this, args);
                            }

                        }

                        this.activeMousePTZ = false;

                        this.prevCursorIndex = -1;
                        this.rememberLastCMD = -1;
                    }
                }
			}

			// Digital zoom processing
			if ( ModifierKeys == Keys.Control 
				&& fullScreen 
				&& scrollingOverlay == false
                && this.selectionAreaCollection.Count == 0
				&& isDoubleClick == false 
				&& overlayBltMode != OVERLAY_BLT_MODE.DMA )
			{
				// For digital zoom
				if ( views[activeView].ZoomInfo.ZoomOverlayEnabled == true			// disabled = optical, not disabled = digital
					&& views[activeView].VideoLoss == false 
					&& views[activeView].ViewResolution != VIDEO_DATA_RESOLUTION.VIDEO_RESOLUTION_NONE
					&& views[activeView].ViewResolution != VIDEO_DATA_RESOLUTION.VIDEO_RESOLUTION_EMPTY )
				{
					// Control+left click zooms in at the pointer and any other button zooms out.
					if ( e.Button == MouseButtons.Left )
					{
						Digital_Action(activeView, PTZ_OP_CODE.ZOOM_IN, e.Location);		
					}
					else
					{
						Digital_Action(activeView, PTZ_OP_CODE.ZOOM_OUT, e.Location);
					}
				}
				// For PTZ camera
				else if ( views[activeView].PTZSupport && views[activeView].CanInCameo )
				{
					// PTZ zoom runs for a timed period: the first click starts zooming and the
					// timer, and a further click in the same direction restarts the timer with
					// TIMER_ZOOM_INTERVAL. A click in the opposite direction stops the current
					// zoom and starts the new one.
					PTZ_OP_CODE opCode = (e.Button == MouseButtons.Left)?PTZ_OP_CODE.ZOOM_IN:PTZ_OP_CODE.ZOOM_OUT;
				
					// Send PTZ zoom command to server 
					PTZOperationChangedEventArgs args = null;
					if( curZoomAction == PTZ_OP_CODE.NONE )
					{
						args = new PTZOperationChangedEventArgs(opCode, true);
						args.channelID = activeView;
						curZoomAction = opCode;
						OnPTZOperationChangedHandler(this, args);
				
						timerMousePTZ.Interval = TIMER_ZOOM_INTERVAL;
						timerMousePTZ.Start();
					}
					else if( curZoomAction == opCode)
					{
						timerMousePTZ.Stop();
						timerMousePTZ.Interval = TIMER_ZOOM_INTERVAL;
						timerMousePTZ.Start();
					}
					else
					{
						timerMousePTZ.Stop();
						
						// Stop
						args = new PTZOperationChangedEventArgs(curZoomAction, false);
						args.channelID = activeView;
						OnPTZOperationChangedHandler(this, args);

						// Send PTZ zoom command to server 
						args = new PTZOperationChangedEventArgs(opCode, true);
						args.channelID = activeView;
						curZoomAction = opCode;
						OnPTZOperationChangedHandler(this, args);

						timerMousePTZ.Interval = TIMER_ZOOM_INTERVAL;
						timerMousePTZ.Start();
					}
				}

				// A Control release is consumed here, so none of the later gestures are finished
				// on it.
				return;
			}

			if(this.isDoubleClick)
			{
				this.isDoubleClick = false;
			}


			if( this.drawingSmartSearchRect )
			{
				this.drawingSmartSearchRect = false;

				// Normalises a rectangle dragged up or left. Start (200,150) and end (120,100)
				// give X 200 and width -80, which become width 80 and X 120. The height of -50
				// becomes 50 with Y 100.
				Rectangle rect = Rectangle.FromLTRB(smartSearchRectStartPoint.X, smartSearchRectStartPoint.Y,
                    smartSearchRectEndPoint.X, smartSearchRectEndPoint.Y);

                if (rect.Width < 0)
                {
                    rect.Width = -(rect.Width);
                    rect.X = rect.X - rect.Width;
                }

                if (rect.Height < 0)
                {
                    rect.Height = -(rect.Height);
                    rect.Y = rect.Y - rect.Height;
                }

                // Zero-width or zero-height selections are dropped. A kept area is added with a
                // 640x480 reference size and clipped to the whole client area under overlay
                // blitting, and to rectToClipSmartSearchSelection otherwise.
                if (rect.Width != 0 && rect.Height != 0)
				{
                    this.selectionAreaCollection.Add(this, rect.Location, rect.Size, 
                        new Size(640, 480), Color.LightBlue, overlayColor, true, 
                        this.bltMethod == BLT_METHOD.OVERLAY ? this.ClientRectangle : this.rectToClipSmartSearchSelection);
				}

                // Resetting the points and erasing the band leaves no rubber band on screen.
                smartSearchRectStartPoint = Point.Empty;
                smartSearchRectEndPoint   = Point.Empty;

                using (Graphics graphics = this.CreateGraphics())
                {
                    rubberBandSmartSearchRect.Hide(graphics);
                }
            }

			if (this.draggingSearchScreen)
			{
				if (e.Button == MouseButtons.Left || e.Button == MouseButtons.Right)
				{
					// A pan drag ends only in the full-screen layout.
					if (this.DisplayLayout == DISPLAY_LAYOUT.CHANNELS_FULL_SCREEN)
					{

                        this.draggingSearchScreen = false;
					}

				}
			
			}

			if( scrollingOverlay == true )
			{
				scrollingOverlay = false;
				scrollingOverlayMousePosition = Point.Empty;

				// Capture goes back to whoever held it before the scroll began, or is released if
				// nobody did.
				if ( previousSetCaptureHandle != IntPtr.Zero )
				{
					User32.SetCapture(previousSetCaptureHandle.ToInt32());
				}
				else
				{
					User32.ReleaseCapture();
				}
				
				this.Cursor = Cursors.Default;
				this.SetSearchDefaultCursor();
			}
             
			// Everything below finishes only a left-button swap drag.
			if ( draggingSwitchScreen == false || e.Button != MouseButtons.Left )
			{
				return;
			}

			// Left button up!
			draggingSwitchScreen = false;
			drawUpdateSwapSrc = false;
			this.Cursor = Cursors.Default;	
	
			currentRecievingScreen = -1;

			if (previousSetCaptureHandle != IntPtr.Zero)
			{
				User32.SetCapture(previousSetCaptureHandle.ToInt32());
			}
			else
			{
				User32.ReleaseCapture();
			}

			// Find new active screen
			{
				
				int newActiveScreen = GetScreenNumber(e.X,e.Y);

				// Raised for any release over a screen, including the source screen itself.
				if ( OnDisplayActiveChannelHandler != null && newActiveScreen >= 0 )
				{
					OnDisplayActiveChannelHandler( screens[newActiveScreen].ViewNumber );
				}

				if ( newActiveScreen >= 0 && activeView != screens[newActiveScreen].ViewNumber )
				{
                    // The view shown on the drop target before the swap. SwapScreens exchanges the
                    // screens of the dragged view and this view.
                    int prevActiveView = screens[newActiveScreen].ViewNumber;
					SwapScreens(views[activeView].ScreenNumber, views[screens[newActiveScreen].ViewNumber].ScreenNumber, true);

                    // In live mode each of the two swapped views that is in instant search gets a
                    // change event. When OnDisplayChangedEventHandler is set, every such view gets
                    // one again after the switch notice.
                    if (this.workMode == WORK_MODE.MODE_LIVE)
                    {
                        if (views[prevActiveView].ViewResolution != VIDEO_DATA_RESOLUTION.VIDEO_RESOLUTION_NONE
                            && views[prevActiveView].WorkMode == WORK_MODE.MODE_SEARCH)
                        {
                            this.GenerateOnDisplayInstantSearchChangedEvent(prevActiveView, true);
                        }

                        if (views[activeView].ViewResolution != VIDEO_DATA_RESOLUTION.VIDEO_RESOLUTION_NONE
                            && views[activeView].WorkMode == WORK_MODE.MODE_SEARCH)
                        {
                            this.GenerateOnDisplayInstantSearchChangedEvent(activeView, true);
                        }
                    }
					
                    if (OnDisplayChangedEventHandler != null)
                    {
                        OnDisplayChangedEventHandler(this, new DisplayChangedEventArgs(DISPLAY_ACTION.SCREENS_SWITCHED, true));

                        for (int i = 0; i < views.Length; i++)
                        {
                            if (this.workMode == WORK_MODE.MODE_LIVE
                                && views[i].ViewResolution != VIDEO_DATA_RESOLUTION.VIDEO_RESOLUTION_NONE
                                && views[i].WorkMode == WORK_MODE.MODE_SEARCH)
                            {
                                this.GenerateOnDisplayInstantSearchChangedEvent(i, true);
                            }
                        }                        
                    }

					// The active screen becomes the drop target, and the active view is read back
					// from it after the swap.
					activeScreen = newActiveScreen;
					activeView = screens[activeScreen].ViewNumber;			
				}
			}				
			
			// Invalidate entirely to force cache update
			recievingViewOld = -1;
			Invalidate(false);
		}

		/// <summary>
		/// Takes keyboard focus when the pointer enters, so wheel input reaches the display. The
		/// previously focused window handle is saved so OnMouseLeave can give focus back. This is
		/// skipped when bSkipFocus is set or while the popup is open.
		/// </summary>
		protected override void OnMouseEnter(EventArgs e)
		{
            base.OnMouseEnter(e);

            if (bSkipFocus)
            {
                return;
            }


			if(this.channelPopup.Visible == true)
			{
				return;
			}
			
			oldHwnd = User32.GetFocus();

			this.Focus();

			this.Focus();



			// Object search uses the plain cursor. Otherwise the cursor for the current search
			// zoom mode is set.
			if(this.isobjectsearch)
			{
				this.Cursor = Cursors.Default;
			}
			else
			{
				SetSearchDefaultCursor();
			}
		}

		/// <summary>
		/// Gives focus back once per entry. While the popup is visible nothing is restored, and the
		/// saved handle waits for a later leave.
		/// </summary>
		protected override void OnMouseLeave(EventArgs e)
		{
            base.OnMouseLeave(e);

			if(this.channelPopup.Visible == true)
			{
				return;
			}


			if ( oldHwnd != IntPtr.Zero )
			{
				User32.SetFocus(oldHwnd);
				oldHwnd = IntPtr.Zero;
			}
		}

		/// <summary>
		/// Wheel messages go to the focused control, which can happen with the pointer elsewhere,
		/// so events whose point lies outside the client area are ignored.
		/// </summary>
		protected override void OnMouseWheel(MouseEventArgs e)
		{
			// Ignore wheel events outside of the client area
			Rectangle clientScreenRect = this.RectangleToScreen(this.ClientRectangle);
			Point wheelScreenPoint = this.PointToScreen(new Point(e.X, e.Y));
			if ( !clientScreenRect.Contains(wheelScreenPoint) )
			{
				return;
			}

			// UI guide line 11.4.1 - scroll 2 by 2 display
			if ( ModifierKeys == Keys.Control )
			{
				// Control+wheel scrolls the layout by the step stored for the current layout.
				// Wheel up moves backwards, so a step of 4 gives -4. It is blocked while PTZ start
				// or stop is pending, while drawing a rubber band, and under DMA blitting.
				if( this.acceptMouse == false ||  UsedPanorama == true )
				{
					return;
				}

				if(this.bWaitForPTZStarted ||
					this.bWaitForPTZStopped)
				{
					return;
				}

				if ( drawingSmartSearchRect || overlayBltMode == OVERLAY_BLT_MODE.DMA )
				{
					return;
				}

				int scrollDelta = 0;
				if ( e.Delta > 0 )
				{
					scrollDelta = -scrollIncrement[(int)displayLayout];
				}
				else
				{
					scrollDelta = scrollIncrement[(int)displayLayout];
				}

				ScrollDisplay(scrollDelta);
			}
			// For digital zoom
			else if ( overlayBltMode != OVERLAY_BLT_MODE.DMA && fullScreen )
			{
				// Without Control, the wheel in full screen zooms digitally at the pointer when
				// digital zoom is usable. Otherwise it drives timed PTZ zoom, the same way
				// Control+click does.
				if ( views[activeView].ZoomInfo.ZoomOverlayEnabled == true 
					&& views[activeView].VideoLoss == false 
					&& views[activeView].ViewResolution != VIDEO_DATA_RESOLUTION.VIDEO_RESOLUTION_NONE
					&& views[activeView].ViewResolution != VIDEO_DATA_RESOLUTION.VIDEO_RESOLUTION_EMPTY )
				{
					if ( e.Delta > 0 )
					{
						Digital_Action(activeView, PTZ_OP_CODE.ZOOM_IN, e.Location);
					}
					else
					{
						Digital_Action(activeView, PTZ_OP_CODE.ZOOM_OUT, e.Location);
					}
				}
				else if ( views[activeView].PTZSupport && views[activeView].CanInCameo )
				{
					PTZ_OP_CODE opCode = (e.Delta > 0)?PTZ_OP_CODE.ZOOM_IN:PTZ_OP_CODE.ZOOM_OUT;
				
					// Send PTZ zoom command to server 
					PTZOperationChangedEventArgs args = null;
					if( curZoomAction == PTZ_OP_CODE.NONE )
					{
						args = new PTZOperationChangedEventArgs(opCode, true);
						args.channelID = activeView;
						curZoomAction = opCode;
						OnPTZOperationChangedHandler(this, args);
				
						timerMousePTZ.Interval = TIMER_ZOOM_INTERVAL;
						timerMousePTZ.Start();
					}
					else if( curZoomAction == opCode)
					{
						timerMousePTZ.Stop();
						timerMousePTZ.Interval = TIMER_ZOOM_INTERVAL;
						timerMousePTZ.Start();
					}
					else
					{
						timerMousePTZ.Stop();
						
						// Stop
						args = new PTZOperationChangedEventArgs(curZoomAction, false);
						args.channelID = activeView;
						OnPTZOperationChangedHandler(this, args);

						// Send PTZ zoom command to server 
						args = new PTZOperationChangedEventArgs(opCode, true);
						args.channelID = activeView;
						curZoomAction = opCode;
						OnPTZOperationChangedHandler(this, args);

						timerMousePTZ.Interval = TIMER_ZOOM_INTERVAL;
						timerMousePTZ.Start();
					}
				}
			}
		}

		
		/// <summary>
		/// Repaint client area of control
		/// </summary>
		/// <param name="pe"></param>
		protected override void OnPaint(PaintEventArgs pe)
		{	
            // In non-overlay live mode, videoDataRGBChannelIndex tells DrawDisplay which stored
            // RGB frame to paint. It is set just before each draw and reset to -1 after it, so no
            // index carries over to the next screen. Full screen keys it by the channel index and
            // the split layout by the view number.
            if (bltMethod != BLT_METHOD.OVERLAY && workMode == WORK_MODE.MODE_LIVE)
			{
				if( fullScreen == true )
				{
					if ( activeView >= 0 )
					{
						if(this.videoDataRGB != null && videoDataRGB[views[activeView].ChannelAttr.Index] != null)
							this.videoDataRGBChannelIndex = this.views[activeView].ChannelAttr.Index;

						DrawDisplay(pe.Graphics, drawTextIfScreenIsDisabled, screens[views[activeView].ScreenNumber].BackgroundRect);
					}

					this.videoDataRGBChannelIndex = -1;
				}
				else if( fullScreen == false )
				{
					for ( int i = 0; i < screens.Length; i++ )
					{
						// In the split live layout, stored RGB frames are used only for viewable
						// views with a resolution that are in instant search with
						// timeSearchInstant.State 0.
						if( this.views[screens[i].ViewNumber].WorkMode == WORK_MODE.MODE_SEARCH 
							&& this.screens[i].timeSearchInstant.State == 0 
							&& this.videoDataRGB != null && videoDataRGB[screens[i].ViewNumber] != null
							&& this.views[screens[i].ViewNumber].IsViewable 
							&& views[screens[i].ViewNumber].ViewResolution != VIDEO_DATA_RESOLUTION.VIDEO_RESOLUTION_NONE)
								videoDataRGBChannelIndex = this.screens[i].ViewNumber;


						DrawDisplay(pe.Graphics, drawTextIfScreenIsDisabled, screens[i].BackgroundRect);

						this.videoDataRGBChannelIndex = -1;
					}
				}
			}
			else if ( bltMethod != BLT_METHOD.OVERLAY && workMode == WORK_MODE.MODE_SEARCH && this.searchState == CSEnvironment.SEARCH_STATE.SEARCH_NONE)
			{
				if( this.fullScreen)
				{
					if ( this.fullScreenView >= 0 && this.videoDataRGB != null && this.videoDataRGB[(int)(this.fullScreenView)] != null)
						this.videoDataRGBChannelIndex = this.fullScreenView;

					if ( activeView >= 0 )
					{
						DrawDisplay(pe.Graphics, drawTextIfScreenIsDisabled, screens[views[activeView].ScreenNumber].BackgroundRect);
					}

					this.videoDataRGBChannelIndex = -1;
				}
				else
				{

					for ( int i = 0; i < screens.Length; i++ )
					{
						if( this.videoDataRGB != null &&  this.videoDataRGB[screens[i].ViewNumber] != null
							&& this.views[screens[i].ViewNumber].IsViewable 
							&& views[screens[i].ViewNumber].ViewResolution != VIDEO_DATA_RESOLUTION.VIDEO_RESOLUTION_NONE)
								videoDataRGBChannelIndex = this.screens[i].ViewNumber;

						DrawDisplay(pe.Graphics, drawTextIfScreenIsDisabled, screens[i].BackgroundRect);
						
						this.videoDataRGBChannelIndex = -1;
					}
				}			
			}
			else
			{	
				// Overlay blitting and an active search repaint only the invalidated clip
				// rectangle.
				DrawDisplay(pe.Graphics, drawTextIfScreenIsDisabled, pe.ClipRectangle);
			}
		}


		/// <summary>
		/// Leaves the background unerased before OnPaint, so all drawing is done in OnPaint.
		/// </summary>
		protected override void OnPaintBackground(PaintEventArgs e)
		{
			//do nothing!
			return;
		}

		#endregion
	}
}
