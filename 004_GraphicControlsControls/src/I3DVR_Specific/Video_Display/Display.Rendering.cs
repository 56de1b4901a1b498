/*
 * Renders the display control: per-screen backgrounds, video-data RGB frames, overlay text, motion
 * and smart-search areas, and the drag-and-drop swap and receive frames. DrawDisplay is the entry
 * point. In OVERLAY blt mode it draws every layer into offscreenGrfx and then copies the dirty
 * rectangle to the target Graphics through BltOffscreenBitmap; in other modes it draws straight
 * onto the Graphics it was given. The background pass fills each screen's BackgroundRect with
 * overlayBrush or BackColor, or draws BackgroundImage, or hands RGB channels to DrawVideoDataRGB,
 * which maps the source frame into the screen through DisplayAux.BltCalcRect. All of these read
 * the shared screens and views arrays, activeView and activeScreen, and the drag flags
 * draggingSwitchScreen, drawUpdateSwapSrc and drawUpdateDnDChannels.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Resources;

using GraphicControls.Controls.PELBETRO_Specific.Globalization_Interface;
using GraphicControls.Controls.PELBETRO_Specific.Parent;
using CSEnvironment;

namespace GraphicControls.Controls.PELBETRO_Specific.Video_Display
{
    public partial class Display : ParentUserControl, GlobalizationInterface
    {
        #region Display_Methods
        #region Rendering_Methods
        //----------------------------//
        //--- Start of Render Methods
        //----------------------------//
        /// <summary>
        /// Draws the background, the text, the motion or smart search areas and the
        /// drag &amp; drop frames of the display.
        /// </summary>
        protected void DrawDisplay(Graphics g, bool _drawifdisabled, Rectangle _destIntersectRect)
        {
            // The whole body sits in one try, so any exception ends the paint quietly and leaves
            // whatever was already drawn, for example when the graphics are disposed during
            // shutdown.
            try
            {
                // The full redraw runs in every non-overlay mode, and in overlay mode only when no
                // drag is in progress or a swap-source highlight is pending. For example, overlay
                // mode with draggingSwitchScreen true and drawUpdateSwapSrc false skips it, and
                // only the dragging feedback below is drawn.
                if ((!draggingSwitchScreen && !drawUpdateDnDChannels) || drawUpdateSwapSrc || (bltMethod != BLT_METHOD.OVERLAY))
                {
                    // This can get called before initialization.
                    if (bltMethod == BLT_METHOD.OVERLAY && offscreenGrfx == null)
                        return;

                    // Draw the background.
                    DrawBackground((bltMethod == BLT_METHOD.OVERLAY) ? offscreenGrfx : g, _drawifdisabled,
                        _destIntersectRect);

                    // Draw the text only for MEMCPY or COLORFILL VMR9 Bltting.
                    if (overlayBltMode != OVERLAY_BLT_MODE.DMA)
                    {
                        // Draw all the text.
                        for (int i = 0; i < screens.Length; ++i)
                        {
                            // Each layer picks offscreenGrfx in overlay mode, so text, areas and
                            // frames are composed offscreen and reach the screen in the single
                            // blit at the end.
                            DrawText((bltMethod == BLT_METHOD.OVERLAY) ? offscreenGrfx : g, i, _drawifdisabled,
                                _destIntersectRect);

                            // workMode is control-wide. Motion areas also need the screen's own
                            // view to be in RECODING mode. Smart-search areas take no screen
                            // index, so the same call repeats once for each screen.
                            if (workMode == WORK_MODE.RECODING)
                            {
                                // Smart Motion Areas exist only for RECODING work mode.
                                if (views[screens[i].ViewNumber].WorkMode == WORK_MODE.RECODING)
                                    DrawMotionAreas((bltMethod == BLT_METHOD.OVERLAY) ? offscreenGrfx : g, i,
                                        _drawifdisabled, _destIntersectRect);
                            }
                            else if (workMode == WORK_MODE.SMART_SEARCH)
                                DrawSmartSearchSelectionAreas((bltMethod == BLT_METHOD.OVERLAY) ? offscreenGrfx : g,
                                    _destIntersectRect);
                        }
                    }
                    else if (workMode == WORK_MODE.RECODING && overlayBltMode == OVERLAY_BLT_MODE.DMA)
                    {
                        // Only draw text for DMA Transfer mode.
                        for (int i = 0; i < numberOfDMAChannel; ++i)
                            DrawDMAText((bltMethod == BLT_METHOD.OVERLAY) ? offscreenGrfx : g, i);
                    }

                    // Outlines the active view's screen in yellow as the swap source. In overlay
                    // mode the flag is cleared after this draw, so the frame is painted once into
                    // the offscreen image. In other modes the flag stays set, and the frame is
                    // repainted on every call.
                    if (drawUpdateSwapSrc)
                    {
                        // Draw the screen that we're going to switch.
                        DrawSwitchFrame((bltMethod == BLT_METHOD.OVERLAY) ? offscreenGrfx : g,
                            screens[views[activeView].ScreenNumber].BackgroundRect, 4, 4, Color.Yellow, 2);

                        if (bltMethod == BLT_METHOD.OVERLAY)
                            drawUpdateSwapSrc = false;
                    }

                    // The swap-destination rubber band is drawn directly on g, not offscreen, so
                    // it is hidden here on g once the full redraw has run.
                    if (rubberBandSwapDest.Visible)
                        rubberBandSwapDest.Hide(g);

                    // BltOffscreenBitmap is a no-op if in GDI mode.  The image has already
                    //  been rendered to the graphics of the form.
                    if (bltMethod == BLT_METHOD.OVERLAY)
                        BltOffscreenBitmap(g, _destIntersectRect);

                }

                ///////////////////////////////////////
                // ------- Dragging Support ------- //
                ///////////////////////////////////////
                if (draggingSwitchScreen)
                {
                    // While scrolling, the band is only marked invisible and no erase is drawn for
                    // it.
                    if (scrolling)
                        rubberBandSwapDest.Visible = false;

                    // Get the mouse position and set the swap rectangle.
                    int hitScreenNumber = -1;
                    // Control.MousePosition is in screen coordinates. PointToClient converts it so
                    // it can be hit-tested against the screens' client-space rectangles.
                    Point mousePos = this.PointToClient(Control.MousePosition);

                    // Perform drag rectangle when holding down the mouse button.
                    if (displaySwitchFrame && bltMethod == BLT_METHOD.OVERLAY)
                    {
                        // Records where the swap rectangle was before this update.
                        dragPointOld.X = swapRect.X;
                        dragPointOld.Y = swapRect.Y;

                        // A negative result means the pointer is over no screen, which the else
                        // branch below handles.
                        hitScreenNumber = GetScreenNumber(mousePos.X, mousePos.Y);
                        if (hitScreenNumber >= 0)
                        {
                            // A screen of another view is a valid drop target, so it gets the
                            // cross cursor and the rubber band. The active view's own screen gets
                            // the no-drop cursor and loses the band.
                            if (screens[hitScreenNumber].ViewNumber != activeView)
                            {
                                this.Cursor = System.Windows.Forms.Cursors.Cross;
                                rubberBandSwapDest.Show(g, screens[hitScreenNumber].BackgroundRect);
                            }
                            else if (screens[hitScreenNumber].ViewNumber == activeView)
                            {
                                this.Cursor = System.Windows.Forms.Cursors.No;
                                rubberBandSwapDest.Hide(g);
                            }
                        }
                        else
                        {
                            // Outside every screen there is no drop target.
                            this.Cursor = System.Windows.Forms.Cursors.No;
                            rubberBandSwapDest.Hide(g);
                        }
                    }
                    else
                    {
                        // Draw the screen that we're going to receive.
                        hitScreenNumber = GetScreenNumber(mousePos.X, mousePos.Y);
                        // In this path the receive frame is drawn directly and no rubber band is
                        // used. Outside every screen nothing is changed, so the cursor and
                        // currentRecievingScreen keep their earlier values.
                        if (hitScreenNumber >= 0)
                        {
                            if (screens[hitScreenNumber].ViewNumber != activeView)
                            {
                                this.Cursor = System.Windows.Forms.Cursors.Cross;

                                // currentRecievingScreen holds the screen that will receive the
                                // dragged source.
                                currentRecievingScreen = hitScreenNumber;

                                // In non-overlay mode the receive frame is drawn straight onto g,
                                // because the ternary in the else branch always yields g.
                                if (bltMethod == BLT_METHOD.OVERLAY)
                                {
                                    if (screens[hitScreenNumber].ViewNumber !=
                                        screens[currentRecievingScreen].ViewNumber)
                                            DrawRecieveFrame(((bltMethod == BLT_METHOD.OVERLAY) ? offscreenGrfx : g),
                                                currentRecievingScreen, 4, 4, 2);
                                }
                                else
                                    DrawRecieveFrame(((bltMethod == BLT_METHOD.OVERLAY) ? offscreenGrfx : g),
                                        currentRecievingScreen, 4, 4, 2);

                            }
                            else if (screens[hitScreenNumber].ViewNumber == activeView)
                            {
                                // Over the active view's own screen, the receiving screen falls
                                // back to activeScreen, so a drop there targets the source itself.
                                this.Cursor = System.Windows.Forms.Cursors.No;
                                currentRecievingScreen = activeScreen;
                            }
                        }
                    }
                }

                // Drag-and-drop channel feedback marks activeScreen as the target. It uses the
                // rubber band in overlay switch-frame mode and a receive frame otherwise. A
                // negative activeScreen means there is no target, so any visible band is removed.
                if (drawUpdateDnDChannels)
                {
                    if (activeScreen >= 0)
                    {
                        if (displaySwitchFrame && bltMethod == BLT_METHOD.OVERLAY)
                            rubberBandSwapDest.Show(g, screens[activeScreen].BackgroundRect);
                        else
                            DrawRecieveFrame(g, activeScreen, 4, 4, 2);
                    }
                    else
                    {
                        if (rubberBandSwapDest.Visible)
                            rubberBandSwapDest.Hide(g);
                    }
                }
            }
            catch (Exception)
            {
                // WinForms will always throw an ObjectDisposedException on exit.
            }
        }

        /// <summary>
        /// Copies _destRect from the offscreen bitmap to the same coordinates on the target, so
        /// only the dirty area is transferred. Without a target Graphics it creates one for the
        /// control and disposes it afterwards. If DrawImage throws, the area is painted black
        /// instead.
        /// </summary>
        private void BltOffscreenBitmap(Graphics _g, Rectangle _destRect)
        {
            // Guard Clause
            if (offscreenGrfx == null)
                return;

            if (_g == null)
            {
                using (Graphics grfx = this.CreateGraphics())
                {
                    try
                    {
                        // This DrawImage overload draws the source rectangle unscaled at (x, y).
                        // For example, _destRect (10,20,100,50) copies bitmap pixels 10–109 by
                        // 20–69 to the same place.
                        grfx.DrawImage(offscreenBitmap, _destRect.X, _destRect.Y, _destRect,
                            System.Drawing.GraphicsUnit.Pixel);
                    }
                    catch
                    {
                        // This catches the object disposed exception.
                        using (SolidBrush backBrush = new SolidBrush(System.Drawing.Color.Black))
                            grfx.FillRectangle(backBrush, _destRect);
                    }
                }
            }
            else
            {
                try
                {
                    _g.DrawImage(offscreenBitmap, _destRect.X, _destRect.Y, _destRect,
                        System.Drawing.GraphicsUnit.Pixel);
                }
                catch
                {
                    // This catches the object disposed exception.
                    using (SolidBrush backBrush = new SolidBrush(System.Drawing.Color.Black))
                        _g.FillRectangle(backBrush, _destRect);
                }
            }

        }

        /// <summary>
        /// Paints the background of a single screen, choosing between skipping it, filling it,
        /// drawing the background image, or drawing the RGB frame.
        /// </summary>
        private void DrawBackground(Graphics g, int _screenNumber, bool _drawifdisabled)
        {
            // If we are displaying video data RGB channels, then we need to only display them,
            //   otherwise, we need to only display the other channels.
            if (videoDataRGBChannelIndex != -1 &&
                (videoDataRGBChannelIndex != views[screens[_screenNumber].ViewNumber].ChannelAttr.Index))
            {
                // While an RGB channel is shown, screens whose channel index differs get nothing
                // painted and keep their previous pixels.
                return;
            }

            // HD_0 views with no RGB channel get BackgroundImage stretched over the screen, or a
            // BackColor fill when there is no image.
            if (views[screens[_screenNumber].ViewNumber].ViewResolution == VIDEO_DATA_RESOLUTION.HD_0 &&
                (videoDataRGBChannelIndex == -1))
            {
                // If there is a background image in place, then use that instead.
                if (BackgroundImage != null)
                    g.DrawImage(BackgroundImage, screens[_screenNumber].BackgroundRect);
                else
                    using (SolidBrush background = new SolidBrush(BackColor))
                        g.FillRectangle(background, screens[_screenNumber].BackgroundRect);
            }
            else
            {
                // Draw video data RGB channels only if this channel is an RGB channel.
                // Don't draw the black rectangle for _screenNumber's background since
                //  the image will be blitted over.
                if ((videoDataRGBChannelIndex != -1) && (_screenNumber == videoDataRGBChannelIndex))
                {
                    // The RGB frame covers the screen, so no fill is drawn under it.
                    DrawVideoDataRGB(g, _screenNumber, _drawifdisabled);
                }
                else
                {
                    // In non-overlay mode, non-RGB screens are left unpainted by this method.
                    if (bltMethod == BLT_METHOD.OVERLAY)
                        g.FillRectangle(overlayBrush, screens[_screenNumber].BackgroundRect);
                }
            }
        }

        /// <summary>
        /// Full repaint: the whole client area is the dirty rectangle, and disabled screens are
        /// drawn too.
        /// </summary>
        private void DrawBackground(Graphics g)
        {
            // Redraws the entire background.
            DrawBackground(g, true, this.ClientRectangle);
        }

        /// <summary>
        /// Main background pass. It paints either the full-screen view alone or every screen, then
        /// adds the recoding detection and configuration overlays on top.
        /// </summary>
        private void DrawBackground(Graphics g, bool _drawifdisabled, Rectangle _destIntersectRect)
        {
            // Clear the background with the background color if playing in
            //  a number of video data RGB channels that is less than the
            //  number of screens.
            if (GetChannelsNumberForDisplayLayout(false) <
                GetChannelsNumberForDisplayLayout(true))
            {
                g.Clear(this.BackColor);
            }

            // Handle full screen.
            if (displayLayout == DISPLAY_LAYOUT.CHANNELS_FULL_SCREEN)
            {
                // The full-screen layout paints only the full-screen view's screen, using
                // views[fullScreenView].ScreenNumber to find its rectangle.
                if (bltMethod == BLT_METHOD.OVERLAY)
                {
                    g.FillRectangle(overlayBrush,
                        screens[views[fullScreenView].ScreenNumber].BackgroundRect);
                }
                else
                {
                    // Only draw the video data RGB background if this screen is an RGB Channel.
                    if (videoDataRGBChannelIndex != -1)
                        DrawVideoDataRGB(g, views[fullScreenView].ScreenNumber, _drawifdisabled);
                    else
                    {
                        using (SolidBrush background = new SolidBrush(this.BackColor))
                        {
                            g.FillRectangle(background,
                                screens[views[fullScreenView].ScreenNumber].BackgroundRect);
                        }
                    }
                }

                // Draws the SOLBENEX detection information.
                if (workMode == WORK_MODE.RECODING && overlayBltMode != OVERLAY_BLT_MODE.DMA)
                {
                    // In full screen mode the SOLBENEX and VSC overlays are drawn after the background
                    // so they appear on top of it. DMA transfer mode skips them because text is
                    // not drawn in that mode.
                    DrawSOLBENEXDetectionInfo(g, _drawifdisabled, _destIntersectRect);
                    DrawSOLBENEXConfigurationSetup(g, _drawifdisabled, _destIntersectRect);
                    DrawVSCConfigurationSetup(g, _drawifdisabled, _destIntersectRect);
                    DrawVSCDetectionInfo(g, _drawifdisabled, _destIntersectRect);
                }

                // Returning here keeps the per-screen loop from painting other screens over the
                // full-screen view.
                return;
            }

            // Go through and draw all the screens.
            for (int i = 0; i < screens.Length; ++i)
            {
                // Screens whose ViewNumber falls outside views are skipped, so views is never
                // indexed past its end.
                if (i < (screens.Length) && screens[i].ViewNumber < views.Length)
                {
                    // Non-viewable or HD_0 views get a plain fill or the background image. All
                    // other views go to the RGB-or-fill branch further down.
                    if (!views[screens[i].ViewNumber].IsViewable ||
                        views[screens[i].ViewNumber].ViewResolution == VIDEO_DATA_RESOLUTION.HD_0)
                    {
                        // With an RGB channel active in non-overlay mode, these screens are left
                        // untouched.
                        if (bltMethod == BLT_METHOD.OVERLAY || videoDataRGBChannelIndex == -1)
                        {
                            // Fill the background rectangle.
                            if (BackgroundImage != null && overlayBltMode == OVERLAY_BLT_MODE.MEMCPY)
                            {
                                // A dirty rectangle other than ClientRectangle means a partial
                                // repaint. Only screens that intersect it are painted, but each is
                                // painted over its whole BackgroundRect. For example, dirty area
                                // (0,0,50,50) meets a screen at (40,40,200,150), so the full
                                // 200×150 area is redrawn.
                                if (_destIntersectRect != this.ClientRectangle)
                                {
                                    if (screens[i].BackgroundRect.IntersectsWith(_destIntersectRect))
                                        g.DrawImage(BackgroundImage, screens[i].BackgroundRect);
                                }
                                else
                                    g.DrawImage(BackgroundImage, screens[i].BackgroundRect);
                            }
                            else
                            {
                                // Same partial-repaint test as above. The fill is overlayBrush in
                                // overlay mode and BackColor otherwise.
                                if (_destIntersectRect != this.ClientRectangle)
                                {
                                    if (screens[i].BackgroundRect.IntersectsWith(_destIntersectRect))
                                    {
                                        if (bltMethod == BLT_METHOD.OVERLAY)
                                            g.FillRectangle(overlayBrush, screens[i].BackgroundRect);
                                        else
                                        {
                                            using (SolidBrush background = new SolidBrush(BackColor))
                                                g.FillRectangle(background, screens[i].BackgroundRect);
                                        }
                                    }
                                }
                                else
                                {
                                    if (bltMethod == BLT_METHOD.OVERLAY)
                                        g.FillRectangle(overlayBrush, screens[i].BackgroundRect);
                                    else
                                    {
                                        using (SolidBrush background = new SolidBrush(BackColor))
                                            g.FillRectangle(background, screens[i].BackgroundRect);
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // Viewable, non-HD_0 screens apply the same intersection test, then draw
                        // the RGB frame or a fill.
                        if (_destIntersectRect != this.ClientRectangle)
                        {
                            if (screens[i].BackgroundRect.IntersectsWith(_destIntersectRect))
                            {
                                // DrawVideoDataRGB returns early for screens that are not the RGB
                                // channel. So while an RGB channel is active, the other screens in
                                // this branch receive no fill at all.
                                if (videoDataRGBChannelIndex != -1)
                                    DrawVideoDataRGB(g, i, _drawifdisabled);
                                else
                                {
                                    if (bltMethod == BLT_METHOD.OVERLAY)
                                        g.FillRectangle(overlayBrush, screens[i].BackgroundRect);
                                    else
                                    {
                                        using (SolidBrush background = new SolidBrush(this.BackColor))
                                            g.FillRectangle(background, screens[i].BackgroundRect);
                                    }
                                }
                            }
                        }
                        else
                        {
                            if (videoDataRGBChannelIndex != -1)
                                DrawVideoDataRGB(g, i, _drawifdisabled);
                            else
                            {
                                if (bltMethod == BLT_METHOD.OVERLAY)
                                    g.FillRectangle(overlayBrush, screens[i].BackgroundRect);
                                else
                                {
                                    using (SolidBrush background = new SolidBrush(this.BackColor))
                                        g.FillRectangle(background, screens[i].BackgroundRect);
                                }
                            }
                        }
                    }
                }
            }

            // Draws the SOLBENEX detection information.
            if (workMode == WORK_MODE.RECODING && overlayBltMode != OVERLAY_BLT_MODE.DMA)
            {
                // After all screens are painted, the recoding overlays are drawn on top. They are
                // skipped in DMA mode, where no text is drawn.
                DrawSOLBENEXDetectionInfo(g, _drawifdisabled, _destIntersectRect);
                DrawSOLBENEXConfigurationSetup(g, _drawifdisabled, _destIntersectRect);
                DrawVSCDetectionInfo(g, _drawifdisabled, _destIntersectRect);
                DrawVSCConfigurationSetup(g, _drawifdisabled, _destIntersectRect);
            }

        }

        /// <summary>
        /// Draws the current RGB frame for one screen. The whole frame, or only its zoom rectangle,
        /// is scaled through DisplayAux.BltCalcRect into the destination. In full screen the
        /// destination is ddVars.PrimaryRect, and the margins around the result are blacked out.
        /// </summary>
        private void DrawVideoDataRGB(Graphics g, int _screenNumber, bool _drawifdisabled)
        {
            // Nothing is drawn unless the frame array exists and this screen's view number equals
            // videoDataRGBChannelIndex.
            if (videoDataRGB == null || (videoDataRGBChannelIndex !=
                screens[_screenNumber].ViewNumber))
            {
                return;
            }

            // HD_0 views are drawn only when _drawifdisabled is set.
            if (views[screens[_screenNumber].ViewNumber].ViewResolution == VIDEO_DATA_RESOLUTION.HD_0
                && !_drawifdisabled)
                return;

            // A screen rectangle with no area triggers CalcAllRects over the client area and
            // returns. The frame is drawn on a later call, once the rectangles are valid.
            if (screens[_screenNumber].BackgroundRect.Width <= 0 ||
                screens[_screenNumber].BackgroundRect.Height <= 0)
            {
                CalcAllRects(this.ClientRectangle);
                return;
            }

            // A channel resolution with zero or negative size has no source pixels to copy.
            if (views[screens[_screenNumber].ViewNumber].ChannelAttr.Resolution.Width <= 0 ||
                views[screens[_screenNumber].ViewNumber].ChannelAttr.Resolution.Height <= 0)
            {
                return;
            }

            // Zoom settings of this screen's view. They decide whether only ZoomRect of the frame
            // is drawn.
            DIGITAL_ZOOM_INFO _zoomInfo =
                views[screens[_screenNumber].ViewNumber].ZoomInfo;

            if (fullScreen)
            {
                // In full screen, only the screen of the full-screen view draws anything.
                if (screens[_screenNumber].ViewNumber != fullScreenView)
                    return;

                // When we are in fullscreen mode, this function blits to the area of the form.
                Rectangle rectDestCopy =
                    System.Drawing.Rectangle.FromLTRB(0, 0,
                    views[screens[_screenNumber].ViewNumber].ChannelAttr.Resolution.Width,
                    views[screens[_screenNumber].ViewNumber].ChannelAttr.Resolution.Height);

                Rectangle destIntersect = Rectangle.Empty;
                // destIntersect is passed to BltCalcRect both by value and by ref, so the call
                // reads the available area and writes back the final destination.
                destIntersect = ddVars.PrimaryRect;


                // The source defaults to the whole frame, for example 0,0 to 720×576 for a channel
                // of that resolution. With ZoomOverlay set, only ZoomRect is drawn, stretched over
                // the destination.
                Rectangle rectSrcCopy = rectDestCopy;
                if (_zoomInfo.ZoomOverlay)
                    rectSrcCopy = _zoomInfo.ZoomRect;

                int displayNumber = screens[_screenNumber].ViewNumber;
                // The display-mode rule and the flag (true when the view number is below 64) steer
                // how BltCalcRect fits the source into the destination.
                CALLENOR displayModeRule = this._DispModeRule();

                //Set the flag for c_bIsChannel, since this digital zoom effects also channels
                DisplayAux.BltCalcRect(displayModeRule,
                    rectDestCopy,
                    ref rectSrcCopy,
                    destIntersect,
                    ref destIntersect,
                    (displayNumber < 64),
                    VideoStandard, true, false);

                if (videoDataRGB[videoDataRGBChannelIndex] != null)
                {
                    g.DrawImage(videoDataRGB[videoDataRGBChannelIndex],
                        destIntersect, rectSrcCopy, GraphicsUnit.Pixel);

                    // After a finished smart search, the drawn rectangle and zoom are stored so
                    // the selection overlays line up with the frame. Their background image is
                    // then refreshed from this frame.
                    if (searchState == SEARCH_STATE.FINISHED && smartSearchEnabled)
                    {
                        RectToClipSmartSearchSelection = destIntersect;
                        ZoomInfoSmartSearchSelection = _zoomInfo;
                        UpdateSmartSearchSelectionsBackgroundImage(
                            videoDataRGB[videoDataRGBChannelIndex]);
                    }
                }
                else
                {
                    // Without a frame for the channel, the destination is blacked out instead.
                    using (SolidBrush backBrush = new SolidBrush(System.Drawing.Color.Black))
                        g.FillRectangle(backBrush, destIntersect);
                }

                // When the frame does not fill the client area, four black bands are painted
                // around it: top and bottom across the full width, left and right between them.
                // For example, client 800×600 with destIntersect (0,75,800,450) gives 75-pixel top
                // and bottom bands and zero-width side bands.
                if (destIntersect != this.ClientRectangle)
                {
                    using (SolidBrush backBrush = new SolidBrush(System.Drawing.Color.Black))
                    {
                        g.FillRectangle(backBrush, 0, 0, this.ClientRectangle.Width,
                            destIntersect.Top);
                        g.FillRectangle(backBrush, 0, destIntersect.Bottom, this.ClientRectangle.Width,
                            this.ClientRectangle.Height - destIntersect.Bottom);
                        g.FillRectangle(backBrush, 0, destIntersect.Top,
                            destIntersect.Left, destIntersect.Height);
                        g.FillRectangle(backBrush, destIntersect.Right, destIntersect.Top,
                            this.ClientRectangle.Width - destIntersect.Right, destIntersect.Height);
                    }
                }
            }
            else
            {
                // When not showing in fullscreen, we need to use this clipping.
                Rectangle rectDestCopy =
                    System.Drawing.Rectangle.FromLTRB(0, 0,
                    views[screens[_screenNumber].ViewNumber].ChannelAttr.Resolution.Width,
                    views[screens[_screenNumber].ViewNumber].ChannelAttr.Resolution.Height);

                Rectangle destIntersect =
                    ddVars.OverlayCopyDestRects[_screenNumber];


                Rectangle rectSrcCopy = rectDestCopy;
                destIntersect = screens[_screenNumber].BackgroundRect;

                if (_zoomInfo.ZoomOverlay)
                    rectSrcCopy = _zoomInfo.ZoomRect;

                int displayNumber = screens[_screenNumber].ViewNumber;
                CALLENOR displayModeRule = this._DispModeRule();

                //Set the flag for c_bIsChannel, since this digital zoom effects also channels
                DisplayAux.BltCalcRect(displayModeRule,
                    rectDestCopy,
                    ref rectSrcCopy,
                    destIntersect,
                    ref destIntersect,
                    (displayNumber < 64),
                    VideoStandard, true, false);

                // Unlike full screen, this path makes no smart-search selection update.
                if (videoDataRGB[videoDataRGBChannelIndex] != null)
                {
                    g.DrawImage(videoDataRGB[videoDataRGBChannelIndex],
                        destIntersect, rectSrcCopy, GraphicsUnit.Pixel);
                }
                else
                {
                    // Fill the background with black.
                    using (SolidBrush backBrush = new SolidBrush(
                        System.Drawing.Color.Black))
                    {
                        g.FillRectangle(backBrush, destIntersect);
                    }
                }
            }
        }

        /// <summary>
        /// Convenience overload that passes the whole client area as the dirty rectangle.
        /// </summary>
        private void DrawText(Graphics g, int _screenNumber, bool _drawifdisabled)
        {
            DrawText(g, _screenNumber, _drawifdisabled, this.ClientRectangle);
        }

        //----------------------------//
        //--- End of Render Methods
        //----------------------------//
        #endregion
        #endregion
    }
}
