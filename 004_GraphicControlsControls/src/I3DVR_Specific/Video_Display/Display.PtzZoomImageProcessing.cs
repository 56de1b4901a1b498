/*
 * Implements, for the video display control, digital zoom and pan of the full-screen view,
 * mouse-driven pan/tilt through a 3x3 grid of cursor cells with a repeat timer, search-screen
 * resizing, and brightness and filter settings for frames shown during search. MousePTZMove maps
 * the pointer to a grid cell. With digital zoom enabled, it drives Digital_Action on the view's
 * zoom rectangle; otherwise it raises PTZ operation events. TimerMousePTZ_Tick then repeats or
 * finishes that command. Every draw path branches on bltMethod: overlay blitting, or GDI drawing
 * of the per-view bitmaps in videoDataRGB. Filter values are reset by SetInformationForFrame,
 * stepped by SetCurrentStatusForProcessing, and applied to a fresh copy of the original frame by
 * ProcessingImageOnSearch.
 */
using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using CPPWrapper;
using CSEnvironment;
using GraphicControls.Controls.PELBETRO_Specific.Globalization_Interface;
using GraphicControls.Controls.PELBETRO_Specific.Parent;
using GraphicControls.Controls.PELBETRO_Specific.PTZ;

namespace GraphicControls.Controls.PELBETRO_Specific.Video_Display {
    public partial class Display : ParentUserControl, GlobalizationInterface {
        #region Members

        /// <summary>
        /// Clears what is shown. In GDI mode it repaints the whole client area and discards every
        /// cached per-view frame bitmap. In overlay mode it hands the overlay rectangle to the
        /// overload.
        /// </summary>
        public void OverlayClean() {
            // Off the UI thread, the call is re-posted through SetDisplayDelegate as an
            // OVERLAY_CLEAN action and this call returns. If the handle or the delegate is
            // missing, the request is silently dropped.
            if (InvokeRequired) {
                if (IsHandleCreated && SetDisplayDelegate != null) {
                    Invoke(SetDisplayDelegate, new object[] {this, new ThreadDisplayEventArgs(DISPLAY_ACTION.OVERLAY_CLEAN, null)});
                }
                return;
            }
            if (bltMethod != BLT_METHOD.OVERLAY) {
                using (Graphics ds = CreateGraphics()) {
                    DrawDisplay(ds, drawTextIfScreenIsDisabled, ClientRectangle);
                }
                // Each bitmap is disposed before the array is replaced with an empty 64-slot one,
                // so GDI handles are released rather than left to the finalizer.
                for (int i = 0; i < videoDataRGB.Length; i++) {
                    if (videoDataRGB[i] != null) {
                        videoDataRGB[i].Dispose();
                        videoDataRGB[i] = null;
                    }
                }
                videoDataRGB = new Bitmap[64];
            } else {
                OverlayClean(ref ddVars.OverlayRect);
            }
        }

        /// <summary>
        /// Picks the grid cell under the mouse, sets the matching PTZ cursor, and starts the
        /// command for that cell. Two states drive it: prevCursorIndex (the cell currently shown)
        /// and rememberLastCMD (the last command sent, -1 when none). A new command is only acted
        /// on when one of them differs from the hit cell.
        /// </summary>
        private void MousePTZMove(MouseEventArgs e) {
            var screen_row_count = 3;
            var screen_col_count = 3;
            // Cells are a third of the active screen's background size and are laid out from the
            // point (0,0). Example: 960x720 gives 320x240 cells, so a mouse at (700,100) lands in
            // row 0, column 2.
            var w = screens[activeScreen].BackgroundRect.Width/screen_row_count;
            var h = screens[activeScreen].BackgroundRect.Height/screen_col_count;
            var p = new Rectangle(e.X, e.Y, 1, 1);
            var di = views[screens[activeScreen].ViewNumber].ZoomInfo;
            // INDEX counts cells row by row, 0 to 8, and indexes both cursorPTZList and
            // CMDPTZList. The (700,100) example gives INDEX 2.
            var INDEX = 0;
            for (var i = 0; i < screen_row_count; i++) {
                for (var j = 0; j < screen_col_count; j++) {
                    var r = new Rectangle(new Point(w*j, h*i), new Size(w, h));
                    if (p.IntersectsWith(r)) {
                        if (prevCursorIndex != INDEX || rememberLastCMD != INDEX) {
                            // When digital zoom is off, this test guarantees
                            // OnPTZOperationChangedHandler is non-null, which the unguarded Invoke
                            // calls below rely on.
                            if (OnPTZOperationChangedHandler != null || di.ZoomOverlayEnabled) {
                                Cursor = cursorPTZList[INDEX];
                                prevCursorIndex = INDEX;
                                // Pushing i past the limit makes the outer loop end as soon as the
                                // inner loop breaks, so at most one cell is handled per mouse
                                // event.
                                i = screen_row_count;
                                // prevCursorIndex was just set to a cell index, so only
                                // rememberLastCMD decides this branch: it is taken when a previous
                                // command is already remembered.
                                if ((prevCursorIndex != -1) && (rememberLastCMD != -1)) {
                                    var curTime = DateTime.Now;
                                    var span = curTime.Subtract(dtPreviousMousePTZ);
                                    // Camera PTZ changes less than 1000 ms apart are skipped and
                                    // flagged in waitInProcessCMD. Digital zoom moves are never
                                    // throttled.
                                    if (!di.ZoomOverlayEnabled && (span.TotalMilliseconds < 1000)) {
                                        waitInProcessCMD = true;
                                        break;
                                    }
                                    if ((prevCursorIndex == INDEX) && rememberLastCMD != INDEX) {
                                        prevCursorIndex = rememberLastCMD;
                                    }
                                    dtPreviousMousePTZ = curTime;
                                    prevCursorIndex = INDEX;

                                    // Digital mode applies the cell's action at once and repeats
                                    // it on the pan/tilt timer. A MOVE_STOP cell only halts the
                                    // timer.
                                    if (di.ZoomOverlayEnabled) {
                                        curZoomAction = (PTZ_OP_CODE) CMDPTZList[INDEX];

                                        if (curZoomAction != PTZ_OP_CODE.MOVE_STOP) {
                                            Digital_Action(activeView, curZoomAction, new Point(di.ZoomRect.X, di.ZoomRect.Y));
                                            timerMousePTZ.Interval = TIMER_PANTILT_INTERVAL;
                                            timerMousePTZ.Start();
                                        }
                                        else
                                            timerMousePTZ.Stop();
                                    }
                                    else {
                                        // For a camera, the cell's command is sent with the flag
                                        // false. The timer, at the zoom interval, later sends the
                                        // same cell's command with the flag true from
                                        // TimerMousePTZ_Tick.
                                        var xx = new PTZOperationChangedEventArgs((PTZ_OP_CODE)CMDPTZList[prevCursorIndex], false, 3, 2);
                                        xx.channelID = screens[activeScreen].ViewNumber;
                                        OnPTZOperationChangedHandler.Invoke(this, xx);
                                        timerMousePTZ.Interval = TIMER_ZOOM_INTERVAL;
                                        timerMousePTZ.Start();
                                    }
                                    waitInProcessCMD = false;
                                    break;
                                }
                                // First command since none was remembered: record it, then act
                                // immediately, without going through the timer.
                                waitInProcessCMD = false;
                                rememberLastCMD = INDEX;
                                if (di.ZoomOverlayEnabled) {
                                    curZoomAction = (PTZ_OP_CODE) CMDPTZList[INDEX];
                                    if (curZoomAction == PTZ_OP_CODE.MOVE_STOP) break;
                                    Digital_Action(activeView, curZoomAction, new Point(di.ZoomRect.X, di.ZoomRect.Y));
                                    timerMousePTZ.Interval = TIMER_PANTILT_INTERVAL;
                                    timerMousePTZ.Start();
                                }
                                else {
                                    // Unlike the repeat path, the first camera command goes out
                                    // with the flag true straight away.
                                    var xx = new PTZOperationChangedEventArgs((PTZ_OP_CODE)CMDPTZList[INDEX], true, 3, 2);
                                    xx.channelID = screens[activeScreen].ViewNumber;
                                    OnPTZOperationChangedHandler.Invoke(this, xx);
                                }
                                break;
                            }
                        }
                    }
                    INDEX++;
                }
            }
        }

        /// <summary>
        /// Runs on timerMousePTZ. For a camera, it confirms the pending cell by sending its command
        /// with the flag true and stopping the timer. Afterwards, any non-NONE curZoomAction is
        /// either repeated (digital zoom, timer restarted) or ended with a single flag-false event
        /// and cleared.
        /// </summary>
        private void TimerMousePTZ_Tick(object sender, EventArgs e) {
            if ((OnPTZOperationChangedHandler != null) && (prevCursorIndex != -1)) {
                // Marks the cell's command as sent, so MousePTZMove will not resend it while the
                // pointer stays in that cell.
                rememberLastCMD = prevCursorIndex;
                Cursor = cursorPTZList[prevCursorIndex];
                timerMousePTZ.Stop();
                var xx = new PTZOperationChangedEventArgs((PTZ_OP_CODE)CMDPTZList[prevCursorIndex], true, 3, 2);
                xx.channelID = screens[activeScreen].ViewNumber;
                OnPTZOperationChangedHandler.Invoke(this, xx);
            }
            if (curZoomAction != PTZ_OP_CODE.NONE) {
                var di = views[activeView].ZoomInfo;
                if (di.ZoomOverlayEnabled) {
                    Digital_Action(activeView, curZoomAction, new Point(di.ZoomRect.X, di.ZoomRect.Y));
                    // In digital mode the timer keeps running, so holding the pointer in a cell
                    // keeps panning or zooming one step per tick.
                    timerMousePTZ.Start();
                }
                else if (OnPTZOperationChangedHandler != null) {
                    timerMousePTZ.Stop();
                    var xx = new PTZOperationChangedEventArgs(curZoomAction, false);
                    xx.channelID = screens[activeScreen].ViewNumber;
                    OnPTZOperationChangedHandler.Invoke(this, xx);
                    // Reset to NONE so later ticks do not send the same closing event again.
                    curZoomAction = PTZ_OP_CODE.NONE;
                }
            }
        }

        /// <summary>
        /// Recomputes the primary rectangle and the frame and text margins after a size change.
        /// Only search mode gets the shrunk full-screen layout and the redraw.
        /// </summary>
        public void ResizeSearchScreen() {
            // Overlay blitting needs screen coordinates. GDI drawing uses client coordinates.
            if (bltMethod == BLT_METHOD.OVERLAY) {
                ddVars.PrimaryRect = RectangleToScreen(ClientRectangle);
            }
            else {
                ddVars.PrimaryRect = ClientRectangle;
            }
            if (workMode != CSEnvironment.WORK_MODE.STATE_SEARCH) return;
            var bkp = Zoom_Mode;
            Zoom_Mode = bkp;
            if (DisplayLayout == DISPLAY_LAYOUT.CHANNELS_FULL_SCREEN) {
                var w = ddVars.PrimaryRect.Width;
                var h = ddVars.PrimaryRect.Height;
                // Width is cut to (12 - _resize_action)/12 of the client width, plus w%12 spare
                // pixels, and the height follows at the same aspect ratio. Example: w=1200, h=900,
                // _resize_action 5 gives U=100, zW=700, zH=525, and Inflate(-250,-187) centres a
                // 700x526 area.
                var D = 12;
                var U = w/D;
                var mW = U*(D - 5) + w%D;
                var zW = mW + U*(5 - (int)_resize_action);
                var zH = zW*h/w;
                ddVars.PrimaryRect.Inflate((zW - w)/2, (zH - h)/2);
                // Margins follow the destination rectangle computed for the full-screen view, so
                // the frame and text sit 4 and 14 pixels inside the picture rather than inside the
                // whole control.
                var x = _BltCalcRectDstPrimary(fullScreenView);
                screens[views[fullScreenView].ScreenNumber].FrameMarginX = 4 + x.X;
                screens[views[fullScreenView].ScreenNumber].FrameMarginY = 4 + x.Y;
                screens[views[fullScreenView].ScreenNumber].TextMarginX = screens[views[fullScreenView].ScreenNumber].FrameMarginX + 10;
                screens[views[fullScreenView].ScreenNumber].TextMarginY = screens[views[fullScreenView].ScreenNumber].FrameMarginY + 10;
            }
            else {
                // Any other layout uses a fixed 4-pixel frame margin on every screen. Text is
                // placed bottom-left, past twice the margin plus the frame width.
                for (var i = 0; i < screens.Length; i++) {
                    screens[i].FrameMarginX = 4;
                    screens[i].FrameMarginY = 4;
                    screens[i].TextConner = DRAW_CONNER.BOTTOM_LEFT;
                    screens[i].TextMarginX = screens[i].FrameMarginX*2 + screens[i].FrameWidth;
                    screens[i].TextMarginY = screens[i].FrameMarginY*2 + screens[i].FrameWidth;
                }
            }
            if (bltMethod == BLT_METHOD.OVERLAY) {
                OverlayUpdate(false);
                Invalidate();
            }
            else {
                if (DisplayLayout == DISPLAY_LAYOUT.CHANNELS_FULL_SCREEN) {
                    // The channel index is set only for the duration of this draw and reset to -1
                    // afterwards, as in Digital_OverlayUpdate.
                    videoDataRGBChannelIndex = fullScreenView;
                    using (Graphics ds = CreateGraphics()) {
                        DrawDisplay(ds, drawTextIfScreenIsDisabled, screens[views[fullScreenView].ScreenNumber].BackgroundRect);
                    }
                    videoDataRGBChannelIndex = -1;
                }
            }
        }

        /// <summary>
        /// Applies one digital pan or zoom step to a view's ZoomInfo, redraws the view and raises
        /// OnDigitalZoomHandler. It does nothing outside the full-screen layout, while the overlay
        /// still needs a frame, or when there are no GDI bitmaps.
        /// </summary>
        private void Digital_Action(int _viewNumber, PTZ_OP_CODE _action, Point _point) {
            if (DisplayLayout != DISPLAY_LAYOUT.CHANNELS_FULL_SCREEN) return;

            if (bltMethod == BLT_METHOD.OVERLAY) {
                if (needFrameDisplayOnOverlay) return;
            }
            else {
                if (videoDataRGB == null) return;
            }

            var zoomInfo = views[_viewNumber].ZoomInfo;
            // Zoom state is created lazily on the first action. The source is the channel
            // resolution for overlay or the cached bitmap size for GDI. If no size is known yet,
            // the action is dropped.
            if (!zoomInfo.ZoomOverlay) {
                Size size = Size.Empty;
                if (bltMethod == BLT_METHOD.OVERLAY) {
                    Size resolution = views[_viewNumber].ChannelAttr.Resolution;
                    size = new Size(resolution.Width, views[_viewNumber].ChannelAttr.Resolution.Height);
                }
                else {
                    if (videoDataRGB[_viewNumber] != null) size = new Size(videoDataRGB[_viewNumber].Width, videoDataRGB[_viewNumber].Height);
                }
                if ((size.Width <= 0) || (size.Height <= 0)) {
                    zoomInfo.ZoomOverlay = false;
                    return;
                }
                zoomInfo.ZoomOverlay = true;
                // Both OldSourceRect (the bounds every later move and zoom is clamped to) and
                // ZoomRect start as the full frame.
                Rectangle rectToZoom = Rectangle.FromLTRB(0, 0, size.Width, size.Height);
                if (bltMethod == BLT_METHOD.OVERLAY) {
                    zoomInfo.OldSourceRect = rectToZoom;
                    zoomInfo.ZoomRect = rectToZoom;
                }
                else {
                    zoomInfo.OldSourceRect = rectToZoom;
                    zoomInfo.ZoomRect = rectToZoom;
                }
                var rect = zoomInfo.ZoomRect;
                // The step is 1/80 of the height, and the horizontal step keeps the frame's aspect
                // ratio. Example: 704x576 gives Y=576/80=7 and X=7*704/576=8 (integer division).
                zoomInfo.ZoomIncrement.Y = rect.Height/80;
                zoomInfo.ZoomIncrement.X = zoomInfo.ZoomIncrement.Y*rect.Width/rect.Height;
                if (bltMethod == BLT_METHOD.OVERLAY) {
                    Invalidate(screens[views[_viewNumber].ScreenNumber].BackgroundRect);
                }
            }
            switch (_action) {
                case PTZ_OP_CODE.MOVE_LEFT:
                    Digital_Move(_viewNumber, new Point(-zoomInfo.ZoomIncrement.X, 0));
                    break;
                case PTZ_OP_CODE.MOVE_LEFTDOWN:
                    Digital_Move(_viewNumber, new Point(-zoomInfo.ZoomIncrement.X, zoomInfo.ZoomIncrement.Y));
                    break;

                case PTZ_OP_CODE.MOVE_DOWN:
                    Digital_Move(_viewNumber, new Point(0, zoomInfo.ZoomIncrement.Y));
                    break;
                case PTZ_OP_CODE.MOVE_RIGHTDOWN:
                    Digital_Move(_viewNumber, new Point(zoomInfo.ZoomIncrement.X, zoomInfo.ZoomIncrement.Y));
                    break;
                case PTZ_OP_CODE.MOVE_RIGHT:
                    Digital_Move(_viewNumber, new Point(zoomInfo.ZoomIncrement.X, 0));
                    break;
                case PTZ_OP_CODE.MOVE_RIGHTUP:
                    Digital_Move(_viewNumber, new Point(zoomInfo.ZoomIncrement.X, -zoomInfo.ZoomIncrement.Y));
                    break;
                case PTZ_OP_CODE.MOVE_UP:
                    Digital_Move(_viewNumber, new Point(0, -zoomInfo.ZoomIncrement.Y));
                    break;
                case PTZ_OP_CODE.MOVE_LEFTUP:
                    Digital_Move(_viewNumber, new Point(-zoomInfo.ZoomIncrement.X, -zoomInfo.ZoomIncrement.Y));
                    break;
                // MOVE_STOP passes the caller's point itself as the offset. Digital_Move drops any
                // axis on which that offset would leave the source frame.
                case PTZ_OP_CODE.MOVE_STOP:
                    Digital_Move(_viewNumber, _point);
                    break;
                case PTZ_OP_CODE.ZOOM_IN:
                    Digital_ZoomIn(_viewNumber, _point);
                    break;

                case PTZ_OP_CODE.ZOOM_OUT:
                    Digital_ZoomOut(_viewNumber);
                    break;
            }
            // The redraw and the OnDigitalZoomHandler notification run even when the action matched no case.
            Digital_OverlayUpdate(_viewNumber);
            // On an ATI x1000 VGA card with overlay, the screen area is also invalidated after the
            // overlay update.
            if (bATIx1000VGACard && (bltMethod == BLT_METHOD.OVERLAY)) {
                Invalidate(screens[views[_viewNumber].ScreenNumber].BackgroundRect);
            }
            // Listeners get the view's server, view number and current ZoomInfo after every
            // action, including one that matched no case.
            if (OnDigitalZoomHandler != null) {
                OnDigitalZoomHandler.Invoke(this, new DigitalZoomEventArgs(views[_viewNumber].ChannelAttr.Server, _viewNumber, zoomInfo));
            }
        }

        /// <summary>
        /// Returns the full-screen view's visible source area: ZoomRect while digital zoom is
        /// active, otherwise the full channel resolution.
        /// </summary>
        public Rectangle GetZoomRect() {
            var rect = Rectangle.FromLTRB(0, 0, views[fullScreenView].ChannelAttr.Resolution.Width, views[fullScreenView].ChannelAttr.Resolution.Height);
            var zoomInfo = views[fullScreenView].ZoomInfo;
            if (zoomInfo.ZoomOverlay) {
                rect = zoomInfo.ZoomRect;
                return rect;
            }
            return rect;
        }

        /// <summary>
        /// Pushes the current zoom to the screen. Overlay mode re-blits offscreen; GDI mode
        /// repaints the view's background rectangle with that view selected as the channel index.
        /// </summary>
        private void Digital_OverlayUpdate(int _viewNumber) {
            if (bltMethod == BLT_METHOD.OVERLAY) {
                _BltOverlayOffscreen(_viewNumber);
            }
            else {
                // force redraw screen if using GDI surface
                videoDataRGBChannelIndex = _viewNumber;
                using (Graphics ds = CreateGraphics()) {
                    DrawDisplay(ds, drawTextIfScreenIsDisabled, screens[views[_viewNumber].ScreenNumber].BackgroundRect);
                }
                videoDataRGBChannelIndex = -1;
            }
        }

        /// <summary>
        /// Force-clears digital zoom on every view, regardless of resolution.
        /// </summary>
        public void Digital_ResetAllZoomInfo() {
            for (var i = 0; i < views.Length; i++) {
                Digital_ResetZoomInfo(i, true);
            }
        }

        /// <summary>
        /// The non-forced reset keeps a zoom whose source frame still matches the channel
        /// resolution.
        /// </summary>
        public void Digital_ResetZoomInfo(int _viewNumber) {
            Digital_ResetZoomInfo(_viewNumber, false);
        }

        /// <summary>
        /// Clears a view's zoom rectangles and flags, resets the cursor and notifies
        /// OnDigitalZoomHandler. In overlay mode the screen is repainted even when nothing was
        /// cleared.
        /// </summary>
        public void Digital_ResetZoomInfo(int _viewNumber, bool _force) {
            var zoomInfo = views[_viewNumber].ZoomInfo;
            if (zoomInfo.ZoomOverlay) {
                var t = true;
                // Example: a zoom started on a 704x576 frame survives while the resolution stays
                // 704x576, and is dropped if it becomes 352x288.
                if (!_force) {
                    var sourceRect = Rectangle.FromLTRB(0, 0, views[_viewNumber].ChannelAttr.Resolution.Width, views[_viewNumber].ChannelAttr.Resolution.Height);
                    if (zoomInfo.OldSourceRect.Equals(sourceRect)) t = false;
                }
                if (t) {
                    zoomInfo.OldSourceRect = Rectangle.Empty;
                    zoomInfo.ZoomRect = Rectangle.Empty;
                    zoomInfo.ZoomOverlay = false;
                    scrollingOverlay = false;
                    Cursor = Cursors.Default;
                    if (OnDigitalZoomHandler != null) {
                        OnDigitalZoomHandler.Invoke(this, new DigitalZoomEventArgs(views[_viewNumber].ChannelAttr.Server, _viewNumber, zoomInfo));
                    }
                }
            }
            if (bltMethod == BLT_METHOD.OVERLAY) Invalidate(screens[views[_viewNumber].ScreenNumber].BackgroundRect);
        }

        /// <summary>
        /// Shrinks ZoomRect by one increment on each side, moving its centre toward the clicked
        /// point when that point is far from the centre, then shifts it back inside the previous
        /// rectangle.
        /// </summary>
        private void Digital_ZoomIn(int _viewNumber, Point point) {
            var zoomInfo = views[_viewNumber].ZoomInfo;
            // Stops zooming once a further step would leave less than 16 increments. With X=8,
            // widths below 144 are refused.
            if (zoomInfo.ZoomRect.Width - (zoomInfo.ZoomIncrement.X << 1) < zoomInfo.ZoomIncrement.X*16 || zoomInfo.ZoomRect.Height - (zoomInfo.ZoomIncrement.Y << 1) < zoomInfo.ZoomIncrement.Y*16)
                return;

            // The point is converted to a percentage of the control's size, and that percentage is
            // applied to the current ZoomRect, giving zP as an offset inside the visible area. pC
            // is that offset measured from the rectangle's centre.
            var mP = new Point((int)Math.Round((point.X)/((double)Width/100)), (int)Math.Round((point.Y)/((double)Height/100)));
            var zP = new Point((int)Math.Round((mP.X)*((double)zoomInfo.ZoomRect.Width/100)), (int)Math.Round((mP.Y)*((double)zoomInfo.ZoomRect.Height/100)));
            var pC = new Point(-(zoomInfo.ZoomRect.Width/2 - zP.X), -(zoomInfo.ZoomRect.Height/2 - zP.Y));

            var rect = zoomInfo.ZoomRect;
            zoomInfo.ZoomRect.Inflate(-zoomInfo.ZoomIncrement.X, -zoomInfo.ZoomIncrement.Y);
            // Recentring only happens beyond 1/8 of the width or height from the centre. Example:
            // control 800 wide, click X=600 gives 75%, so zP.X=528 in a 704-wide rect. pC.X=176
            // exceeds 88, so X=0+528-344=184, and the right-edge clamp shifts it back to X=16.
            if (Math.Abs(pC.X) > rect.Width/8) zoomInfo.ZoomRect.X = rect.X + zP.X - zoomInfo.ZoomRect.Width/2;
            if (Math.Abs(pC.Y) > rect.Height/8) zoomInfo.ZoomRect.Y = rect.Y + zP.Y - zoomInfo.ZoomRect.Height/2;
            if (zoomInfo.ZoomRect.X < rect.X) zoomInfo.ZoomRect.X = rect.X;
            if (zoomInfo.ZoomRect.Y < rect.Y) zoomInfo.ZoomRect.Y = rect.Y;
            if (zoomInfo.ZoomRect.Right > rect.Right) zoomInfo.ZoomRect.X += (rect.Right - zoomInfo.ZoomRect.Right);
            if (zoomInfo.ZoomRect.Bottom > rect.Bottom) zoomInfo.ZoomRect.Y += (rect.Bottom - zoomInfo.ZoomRect.Bottom);
        }

        /// <summary>
        /// Grows ZoomRect by one increment on each side and shifts it back inside OldSourceRect. At
        /// full width it ends digital zoom entirely.
        /// </summary>
        private void Digital_ZoomOut(int _viewNumber) {
            var zoomInfo = views[_viewNumber].ZoomInfo;
            // The widths of a zoom-in step and a zoom-out step are equal, so zooming out returns
            // exactly to the source width that this test compares against.
            if (zoomInfo.ZoomRect.Width == zoomInfo.OldSourceRect.Width) {
                zoomInfo.OldSourceRect = Rectangle.Empty;
                zoomInfo.ZoomRect = Rectangle.Empty;
                zoomInfo.ZoomOverlay = false;
                if (bltMethod == BLT_METHOD.OVERLAY) {
                    Invalidate(screens[views[_viewNumber].ScreenNumber].BackgroundRect);
                }
                return;
            }
            zoomInfo.ZoomRect.Inflate(zoomInfo.ZoomIncrement.X, zoomInfo.ZoomIncrement.Y);
            if (zoomInfo.ZoomRect.X < zoomInfo.OldSourceRect.X) zoomInfo.ZoomRect.X = zoomInfo.OldSourceRect.X;
            if (zoomInfo.ZoomRect.Y < zoomInfo.OldSourceRect.Y) zoomInfo.ZoomRect.Y = zoomInfo.OldSourceRect.Y;
            if (zoomInfo.ZoomRect.Right > zoomInfo.OldSourceRect.Right) zoomInfo.ZoomRect.X += (zoomInfo.OldSourceRect.Right - zoomInfo.ZoomRect.Right);
            if (zoomInfo.ZoomRect.Bottom > zoomInfo.OldSourceRect.Bottom) zoomInfo.ZoomRect.Y += (zoomInfo.OldSourceRect.Bottom - zoomInfo.ZoomRect.Bottom);
        }

        /// <summary>
        /// Offsets ZoomRect by the given amount, undoing each axis separately when it would leave
        /// OldSourceRect. A diagonal move against an edge still slides along the other axis.
        /// </summary>
        private void Digital_Move(int _viewNumber, Point point) {
            var zoomInfo = views[_viewNumber].ZoomInfo;
            zoomInfo.ZoomRect.Offset(point.X, point.Y);
            // An overshooting step is dropped, not shortened, so the rectangle can stop up to one
            // step short of the frame edge.
            if (zoomInfo.ZoomRect.X < zoomInfo.OldSourceRect.X || zoomInfo.ZoomRect.Right > zoomInfo.OldSourceRect.Right) {
                zoomInfo.ZoomRect.Offset(-point.X, 0);
            }
            if (zoomInfo.ZoomRect.Y < zoomInfo.OldSourceRect.Y || zoomInfo.ZoomRect.Bottom > zoomInfo.OldSourceRect.Bottom) {
                zoomInfo.ZoomRect.Offset(0, -point.Y);
            }
        }

        /// <summary>
        /// Only in full-screen search mode without object search: loads the cursor embedded for the
        /// current Zoom_Mode. Other modes leave the cursor as it is.
        /// </summary>
        private void SetSearchDefaultCursor() {
            if (DisplayLayout == DISPLAY_LAYOUT.CHANNELS_FULL_SCREEN && workMode == CSEnvironment.WORK_MODE.STATE_SEARCH && IsObjectSearch == false) {
                switch (Zoom_Mode) {
                    case SEARCH_ZOOM_MODE.ZOOM_IN:
                        Cursor = new Cursor(GetType(), "ZoomIn.cur");
                        break;
                    case SEARCH_ZOOM_MODE.ZOOM_OUT:
                        Cursor = new Cursor(GetType(), "ZoomOut.cur");
                        break;
                    case SEARCH_ZOOM_MODE.ZOOM_HAND:
                        Cursor = new Cursor(GetType(), "hmove.cur");
                        break;
                }
            }
        }

        /// <summary>
        /// Resets the eight filter settings. Table slots 0 to 7 are brightness, contrast,
        /// smoothing, sharpening, noise reduction, rotation, deskew and gamma, and the MIN, MAX and
        /// STEP tables use the same slots.
        /// </summary>
        public void SetDefaultBeforeProcessingImage() {
            m_BrightValue = (int)IMAGE_FILTER_DEFAULT_VALUES[0];
            m_ContrastValue = (int)IMAGE_FILTER_DEFAULT_VALUES[1];
            m_SmoothLevel = (int)IMAGE_FILTER_DEFAULT_VALUES[2];
            m_SharpLevel = (int)IMAGE_FILTER_DEFAULT_VALUES[3];
            m_NoiseReductionLevel = (int)IMAGE_FILTER_DEFAULT_VALUES[4];
            m_RotateLevel = (int)IMAGE_FILTER_DEFAULT_VALUES[5];
            m_DeSkewLevel = (int)IMAGE_FILTER_DEFAULT_VALUES[6];
            m_GammaValue = (int)IMAGE_FILTER_DEFAULT_VALUES[7];
        }

        /// <summary>
        /// True only when the remembered position and index match and both frame buffers exist.
        /// </summary>
        public bool CheckTheSameFrame(int begin_position, int index) {
            if ((begin_positionForFrame == begin_position) && (indexForFrame == index) && (YUVBuffer != null) && (OrigionalYUVBuffer != null))
                return true;
            return false;
        }

        /// <summary>
        /// Recording a new frame also resets every filter to its default, so settings do not carry
        /// over from one frame to the next.
        /// </summary>
        public void SetInformationForFrame(int begin_position, int index) {
            begin_positionForFrame = begin_position;
            indexForFrame = index;
            SetDefaultBeforeProcessingImage();
        }

        /// <summary>
        /// Applies the current filter settings to the working frame buffer. Works only in full
        /// screen with both buffers present.
        /// </summary>
        public void ProcessingImageOnSearch(CSEnvironment.TYPEPROCESSINGIMAGE_ONSEARCH flag) {
            if (!fullScreen) return;
            if ((origionalYUVbuffer == null) || (yUVbuffer == null)) return;

            unsafe {
                // Both arrays are pinned while native code uses them, and each must hold at least
                // one element for element 0 to be addressed.
                fixed (byte* pSrc = &origionalYUVbuffer[0], pDest = &yUVbuffer[0]) {
                    var currentsize = VideoSizeFilter;
                    var width = currentsize.Width;
                    var height = currentsize.Height;
                    // The working buffer is refilled from the untouched original before every
                    // filter pass, so results do not build up between calls. The copy is 2 bytes
                    // per pixel: 704x576 copies 811,008 bytes.
                    CSEnvironment.Win32.memcpy(pDest, pSrc, width*height*2);
                    ImageFilter(pDest, width, height, flag);
                }
            }
        }

        /// <summary>
        /// Steps one filter setting up or down by its table step and clamps it to that setting's
        /// min/max. Returns false only for an unrecognised flag; a value already at its limit still
        /// returns true.
        /// </summary>
        public bool SetCurrentStatusForProcessing(TYPEPROCESSINGIMAGE_ONSEARCH Flag) {
            bool isError = false;
            switch (Flag) {
                case TYPEPROCESSINGIMAGE_ONSEARCH.SUB_BRIGHT:
                    m_BrightValue -= (int)IMAGE_FILTER_STEP_VALUES[0];
                    if (m_BrightValue < IMAGE_FILTER_MIN_VALUES[0])
                        m_BrightValue = (int)IMAGE_FILTER_MIN_VALUES[0];
                    break;
                case TYPEPROCESSINGIMAGE_ONSEARCH.ADD_BRIGHT:
                    m_BrightValue += (int)IMAGE_FILTER_STEP_VALUES[0];
                    if (m_BrightValue > IMAGE_FILTER_MAX_VALUES[0])
                        m_BrightValue = (int)IMAGE_FILTER_MAX_VALUES[0];
                    break;
                case TYPEPROCESSINGIMAGE_ONSEARCH.SUB_CONTRAST:
                    m_ContrastValue -= (float)IMAGE_FILTER_STEP_VALUES[1];
                    if (m_ContrastValue < IMAGE_FILTER_MIN_VALUES[1])
                        m_ContrastValue = (float)IMAGE_FILTER_MIN_VALUES[1];
                    break;
                case TYPEPROCESSINGIMAGE_ONSEARCH.ADD_CONTRAST:
                    m_ContrastValue += (float)IMAGE_FILTER_STEP_VALUES[1];
                    if (m_ContrastValue > IMAGE_FILTER_MAX_VALUES[1])
                        m_ContrastValue = (float)IMAGE_FILTER_MAX_VALUES[1];
                    break;
                case TYPEPROCESSINGIMAGE_ONSEARCH.SUB_DESKEW:
                    m_DeSkewLevel -= (int)IMAGE_FILTER_STEP_VALUES[6];
                    if (m_DeSkewLevel < IMAGE_FILTER_MIN_VALUES[6])
                        m_DeSkewLevel = (int)IMAGE_FILTER_MIN_VALUES[6];
                    break;
                case TYPEPROCESSINGIMAGE_ONSEARCH.ADD_DESKEW:
                    m_DeSkewLevel += (int)IMAGE_FILTER_STEP_VALUES[6];
                    if (m_DeSkewLevel > IMAGE_FILTER_MAX_VALUES[6])
                        m_DeSkewLevel = (int)IMAGE_FILTER_MAX_VALUES[6];
                    break;
                case TYPEPROCESSINGIMAGE_ONSEARCH.SUB_SMOOTH:
                    m_SmoothLevel -= (int)IMAGE_FILTER_STEP_VALUES[2];
                    if (m_SmoothLevel < IMAGE_FILTER_MIN_VALUES[2])
                        m_SmoothLevel = (int)IMAGE_FILTER_MIN_VALUES[2];
                    break;
                case TYPEPROCESSINGIMAGE_ONSEARCH.ADD_SMOOTH:
                    m_SmoothLevel += (int)IMAGE_FILTER_STEP_VALUES[2];
                    if (m_SmoothLevel > IMAGE_FILTER_MAX_VALUES[2])
                        m_SmoothLevel = (int)IMAGE_FILTER_MAX_VALUES[2];
                    break;
                case TYPEPROCESSINGIMAGE_ONSEARCH.SUB_SHARP:
                    m_SharpLevel -= (int)IMAGE_FILTER_STEP_VALUES[3];
                    if (m_SharpLevel < IMAGE_FILTER_MIN_VALUES[3])
                        m_SharpLevel = (int)IMAGE_FILTER_MIN_VALUES[3];
                    break;
                case TYPEPROCESSINGIMAGE_ONSEARCH.ADD_SHARP:
                    m_SharpLevel += (int)IMAGE_FILTER_STEP_VALUES[3];
                    if (m_SharpLevel > IMAGE_FILTER_MAX_VALUES[3])
                        m_SharpLevel = (int)IMAGE_FILTER_MAX_VALUES[3];
                    break;
                case TYPEPROCESSINGIMAGE_ONSEARCH.SUB_GAMMA:
                    m_GammaValue -= (float)IMAGE_FILTER_STEP_VALUES[7];
                    if (m_GammaValue < IMAGE_FILTER_MIN_VALUES[7])
                        m_GammaValue = (float)IMAGE_FILTER_MIN_VALUES[7];
                    break;
                case TYPEPROCESSINGIMAGE_ONSEARCH.ADD_GAMMA:
                    m_GammaValue += (float)IMAGE_FILTER_STEP_VALUES[7];
                    if (m_GammaValue > IMAGE_FILTER_MAX_VALUES[7])
                        m_GammaValue = (int)IMAGE_FILTER_MAX_VALUES[7];
                    break;
                case TYPEPROCESSINGIMAGE_ONSEARCH.SUB_NOISE_REDUCTION:
                    m_NoiseReductionLevel -= (int)IMAGE_FILTER_STEP_VALUES[4];
                    if (m_NoiseReductionLevel < IMAGE_FILTER_MIN_VALUES[4])
                        m_NoiseReductionLevel = (int)IMAGE_FILTER_MIN_VALUES[4];
                    break;
                case TYPEPROCESSINGIMAGE_ONSEARCH.ADD_NOISE_REDUCTION:
                    m_NoiseReductionLevel += (int)IMAGE_FILTER_STEP_VALUES[4];
                    if (m_NoiseReductionLevel > IMAGE_FILTER_MAX_VALUES[4])
                        m_NoiseReductionLevel = (int)IMAGE_FILTER_MAX_VALUES[4];
                    break;
                // Rotation cycles through 0, 90, 180, 270 and then wraps to 0.
                case TYPEPROCESSINGIMAGE_ONSEARCH.ROTATE90:
                    m_RotateLevel += 90;
                    if (m_RotateLevel >= 360)
                        m_RotateLevel = 0;
                    break;
                case TYPEPROCESSINGIMAGE_ONSEARCH.RETORE_TO_DEFAULT_STATUS:
                    SetDefaultBeforeProcessingImage();
                    break;
                default:
                    isError = true;
                    break;
            }
            return isError == false;
        }

        /// <summary>
        /// Counts how many of the eight settings differ from their defaults, from 0 to 8.
        /// </summary>
        public int countImageFunctionsProcessing() {
            int countNonDefaults = 0;

            //brightness
            if (m_BrightValue != (int)IMAGE_FILTER_DEFAULT_VALUES[0])
                countNonDefaults++;

            //contrast
            if (m_ContrastValue != (int)IMAGE_FILTER_DEFAULT_VALUES[1])
                countNonDefaults++;

            //smooth
            if (m_SmoothLevel != IMAGE_FILTER_DEFAULT_VALUES[2])
                countNonDefaults++;

            //sharp
            if (m_SharpLevel != IMAGE_FILTER_DEFAULT_VALUES[3])
                countNonDefaults++;

            //noise reduction
            if (m_NoiseReductionLevel != IMAGE_FILTER_DEFAULT_VALUES[4])
                countNonDefaults++;

            //rotate
            if (m_RotateLevel != IMAGE_FILTER_DEFAULT_VALUES[5])
                countNonDefaults++;

            //deskew
            if (m_DeSkewLevel != IMAGE_FILTER_DEFAULT_VALUES[6])
                countNonDefaults++;

            //Gamma
            if (m_GammaValue != IMAGE_FILTER_DEFAULT_VALUES[7])
                countNonDefaults++;

            return countNonDefaults;
        }

        #endregion
    }
}
