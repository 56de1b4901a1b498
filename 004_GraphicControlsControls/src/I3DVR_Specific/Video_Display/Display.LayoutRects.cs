/*
 * Works out where each video tile goes on screen and in the overlay. For the current
 * displayLayout, CalcAllRects splits a base rectangle into a grid of screen rects (each entry's
 * BackgroundRect in screens). At the same time it builds the matching tile rectangles inside
 * ddVars.OverlayRect (ddVars.OverlayCopyDestRects), then stores the area those tiles cover in
 * ddVars.SourceRect. _CalcLayoutLRTB places one grid cell, and _CalcLayoutBorderFitR and
 * _CalcLayoutBorderFitB snap the last column or row to the border; the full-screen case uses
 * _CalcLayoutBounding to fit a channel's resolution to the screen's aspect ratio. _BltCalcRectDst
 * maps a source sub-rectangle into destination pixels after DisplayAux.BltCalcRect has adjusted
 * both full-size rects, and _CalcPercentToCoordinate scales a rectangle given in parts of a
 * divider onto a target size.
 */
using System;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Drawing;
using GraphicControls.Controls.PELBETRO_Specific.Globalization_Interface;
using GraphicControls.Controls.PELBETRO_Specific.Parent;

namespace GraphicControls.Controls.PELBETRO_Specific.Video_Display
{
	public partial class Display : ParentUserControl, GlobalizationInterface
	{
        /// <summary>
        /// Turns grid cell edges (_l, _t, _r, _b, counted in cells) into pixels as base + unit *
        /// edge, with each value truncated by the int cast. Neighbouring tiles compute their shared
        /// edge from the same expression, so they get the same integer and abut with no gap or
        /// overlap. Example: base left 0, width 1000, three columns gives unit 333.33, and column 1
        /// runs from 333 to 666.
        /// </summary>
        private void _CalcLayoutLRTB(
            ref Rectangle _rc, float _base_x, float _unit_x, float _base_y, float _unit_y,
            Int32 _l, Int32 _t, Int32 _r, Int32 _b
            )
        {
            _rc = Rectangle.FromLTRB(
                (Int32)(_base_x + _unit_x * _l),
                (Int32)(_base_y + _unit_y * _t),
                (Int32)(_base_x + _unit_x * _r),
                (Int32)(_base_y + _unit_y * _b)
                );
        }

        /// <summary>
        /// Replaces the right edge with _rcBorder.Width, which is used as a coordinate, not a size.
        /// For a border that starts at x = 0, the last column then ends exactly on the border
        /// whatever the float truncation in _CalcLayoutLRTB produced, for example if unit * 3 lands
        /// just under the width. Left, top and bottom are kept.
        /// </summary>
        private void _CalcLayoutBorderFitR(
            ref Rectangle _rc, Rectangle _rcBorder
            )
        {
            _rc = Rectangle.FromLTRB(
                _rc.Left,
                _rc.Top,
                _rcBorder.Width,
                _rc.Bottom
                );
        }

        /// <summary>
        /// Same as _CalcLayoutBorderFitR but for the bottom edge: it becomes _rcBorder.Height, and
        /// left, top and right are kept.
        /// </summary>
        private void _CalcLayoutBorderFitB(
            ref Rectangle _rc, Rectangle _rcBorder
            )
        {
            _rc = Rectangle.FromLTRB(
                _rc.Left,
                _rc.Top,
                _rc.Right,
                _rcBorder.Height
                );
        }

        /// <summary>
        /// Returns a rectangle at the origin with the aspect ratio of _rcScreen, built from the
        /// full-size rectangle as adjusted by DisplayAux.HalfHeightAdjust. One side of the adjusted
        /// rectangle is kept and the other is derived from the screen ratio, so the result fits the
        /// screen shape without stretching.
        /// </summary>
        private Rectangle _CalcLayoutBounding(
            Rectangle _rcScreen, Rectangle _rcFullSize
            )
        {
            Rectangle rcSrc = _rcFullSize;

            // Rectangle.IsEmpty is true only when X, Y, Width and Height are all zero; such a
            // screen gets the unadjusted full size back and no ratio is computed.
            if (_rcScreen.IsEmpty == true) {
                return rcSrc;
            }

            Rectangle rcDst = _rcFullSize;
            DisplayAux.HalfHeightAdjust(rcDst, ref rcDst);

            // Compares the two aspect ratios by cross-multiplying, which avoids float division:
            // W_dst/H_dst >= W_scr/H_scr is the same as W_dst*H_scr >= W_scr*H_dst for positive
            // sizes.
            if ((rcDst.Width * _rcScreen.Height) >= (_rcScreen.Width * rcDst.Height)) {
                // The adjusted rect is at least as wide as the screen ratio, so its width is kept
                // and the height follows the screen ratio. Example: adjusted 720x480 on an 800x600
                // screen gives 720*600=432000 >= 800*480=384000, so the result is 0,0,720,540.
                rcSrc = Rectangle.FromLTRB(0, 0, rcDst.Width, (rcDst.Width * _rcScreen.Height) / _rcScreen.Width);
                rcDst.Y += (rcSrc.Height - rcDst.Height) / 2;
            }
            else {
                // The adjusted rect is relatively taller, so its height is kept and the width
                // follows the screen ratio. Example: adjusted 640x480 on a 1920x1080 screen gives
                // 640*1080=691200 < 1920*480=921600, so the width is 480*1920/1080=853 (integer
                // division) and the result is 0,0,853,480.
                rcSrc = Rectangle.FromLTRB(0, 0, (rcDst.Height * _rcScreen.Width) / _rcScreen.Height, rcDst.Height);
                rcDst.X += (rcSrc.Width - rcDst.Width) / 2;
            }

            return rcSrc;
        }

        /// <summary>
        /// Scales each component of _rcPercent by target size / _nPercentDivider, multiplying
        /// before dividing so integer division loses only the final fraction. Example: divider 100,
        /// rect (25,50,50,25) and target 800x600 give (200,300,400,150). The target's own X and Y
        /// are not added, so the result is relative to the target's origin; a zero divider throws
        /// DivideByZeroException.
        /// </summary>
        private Rectangle _CalcPercentToCoordinate(
            Rectangle _rcPercent,  int _nPercentDivider,  Rectangle _rcTarget
            )
        {
            return new Rectangle(
                _rcPercent.X * _rcTarget.Width / _nPercentDivider,
                _rcPercent.Y * _rcTarget.Height / _nPercentDivider,
                _rcPercent.Width * _rcTarget.Width / _nPercentDivider,
                _rcPercent.Height * _rcTarget.Height / _nPercentDivider
                );
        }

        /// <summary>
        /// Maps the part of _rcSrc that lies inside the source frame into destination coordinates.
        /// DisplayAux.BltCalcRect first adjusts the source and destination full-size rects for the
        /// display mode, the video standard, _cutMargin and whether overlay blitting is used. With
        /// _cutMargin, _rcSrc is first trimmed by DisplayAux.BltCalcRectMarginCut. Returns
        /// Rectangle.Empty when nothing of _rcSrc falls inside the adjusted source frame.
        /// </summary>
        private Rectangle _BltCalcRectDst(
            Rectangle _rcSrcFullSize,  Rectangle _rcSrc,  Rectangle _rcDstFullSize,
            bool  _cutMargin
            )
        {
            // Rectangle is a struct, so these are independent copies; rcBaseClone keeps the
            // unadjusted source frame for both DisplayAux calls, while the other two are passed by
            // ref and may be rewritten.
            Rectangle rcBaseClone = _rcSrcFullSize, rcSrcFullSize = _rcSrcFullSize, rcDstFullSize = _rcDstFullSize;

            CALLENOR MODE = _DispModeRule();
            // From here on rcSrcFullSize and rcDstFullSize hold the frames returned by
            // BltCalcRect, and both the clipping and the scaling below use those values rather
            // than the parameters.
            DisplayAux.BltCalcRect(MODE, rcBaseClone, ref rcSrcFullSize, rcDstFullSize, ref rcDstFullSize, _cutMargin, VideoStandard, true, bltMethod == BLT_METHOD.OVERLAY);

            // rcScaledUp starts as Rectangle.Empty and is only replaced when the clipped source is
            // non-empty, which gives the empty result for sources outside the frame.
            Rectangle rcSrcOrg = _rcSrc, rcCut = rcSrcOrg, rcScaledUp = Rectangle.Empty;

            if (_cutMargin == true) {
                DisplayAux.BltCalcRectMarginCut(rcBaseClone, ref rcCut, VideoStandard);
            }

            // Clips the requested (and possibly margin-cut) source to the adjusted source frame;
            // Intersect sets rcCut to Rectangle.Empty when they do not overlap.
            rcCut.Intersect(rcSrcFullSize);
            if (rcCut.IsEmpty == false) {
                // Makes rcCut relative to the source frame's origin so that its edges can be used
                // directly as fractions of rcSrcFullSize.Width and Height in the scaling below.
                rcCut.Offset(-rcSrcFullSize.X, -rcSrcFullSize.Y);
                // Scales each edge proportionally into the destination frame, multiplying before
                // dividing. Example: source frame 720x480 at 0,0, destination frame 1440x960 at
                // 100,50 and cut (360,240,360,240) give left 100+1440*360/720=820, top
                // 50+960*240/480=530, right 1540 and bottom 1010.
                rcScaledUp = Rectangle.FromLTRB(
                    rcDstFullSize.Left + (rcDstFullSize.Width * rcCut.Left / rcSrcFullSize.Width),
                    rcDstFullSize.Top + (rcDstFullSize.Height * rcCut.Top / rcSrcFullSize.Height),
                    rcDstFullSize.Left + (rcDstFullSize.Width * rcCut.Right / rcSrcFullSize.Width),
                    rcDstFullSize.Top + (rcDstFullSize.Height * rcCut.Bottom / rcSrcFullSize.Height)
                    );
            }

            return rcScaledUp;
        }

        /// <summary>
        /// Recomputes every screen's BackgroundRect, the overlay tile rects in
        /// ddVars.OverlayCopyDestRects and ddVars.SourceRect for the current displayLayout, using
        /// _baserect as the area to split. Each layout fills only the first min(tile count,
        /// screens.Length) screens. ddVars.OverlayCopyDestRects is indexed with the same screen
        /// index, so it needs an entry for every screen the layout uses.
        /// </summary>
        private void CalcAllRects(
            Rectangle _baserect
            )
        {
            // The overlay update timer is stopped while the rects are rewritten and started again
            // after the cap on SourceRect at the end of the method.
            if (bltMethod == BLT_METHOD.OVERLAY && bATIx1000VGACard == true) {
				timerOverlayUpdate.Stop();
            }

            int i;

            // Clears every BackgroundRect first, so screens that the chosen layout does not place,
            // and all but one screen in full-screen mode, end up empty.
            for (i = 0; i < screens.Length; i++) {
                screens[i].BackgroundRect = Rectangle.Empty;
            }

            int nScreens = screens.Length;
            // Accumulates the union of all overlay tiles placed by the layout. Because it starts
            // as Rectangle.Empty, which sits at (0,0), the union always reaches from the origin to
            // the far corner of the placed tiles.
            Rectangle rectOverlayCopyDestAll = Rectangle.Empty;

            switch (displayLayout) {
                case DISPLAY_LAYOUT.CHANNELS_4:
                    // 2x2 grid: screen i0 sits in column i0 % 2 (written as i0 - i0/2*2) and row
                    // i0 / 2. Example: screen 3 is column 1, row 1, the bottom-right quarter.
                    for (int i0 = 0; i0 < (4 > nScreens ? nScreens : 4); ++i0) {
                        _CalcLayoutLRTB(
                            ref screens[i0].BackgroundRect, _baserect.Left, (float)_baserect.Width / 2.0f, _baserect.Top, (float)_baserect.Height / 2.0f,
                            (i0 - i0 / 2 * 2), (i0 / 2), (i0 - i0 / 2 * 2 + 1), (i0 / 2 + 1)
                            );
                        // Cells in the last column and the last row are snapped to the border
                        // edges so that rounding never leaves a strip uncovered.
                        if (i0 % 2 == 1) {
                            _CalcLayoutBorderFitR(ref screens[i0].BackgroundRect, _baserect);
                        }
                        if (i0 / 2 == 1) {
                            _CalcLayoutBorderFitB(ref screens[i0].BackgroundRect, _baserect);
                        }

                        // For any dvrSystem value not listed here the tile keeps whatever it held
                        // before, but it is still added to the union below.
                        switch (dvrSystem) {
                            case CSEnvironment.DVR_SYSTEM.SINGLE_SYSTEM:
                            case CSEnvironment.DVR_SYSTEM.I3_H_SERIES:
                                // The H3 overlay places the 4 tiles in halves of the overlay, the
                                // H7 overlay in thirds, so on H7 only the top-left 2x2 of a 3x3
                                // overlay grid is used. The single system's overlay is laid out
                                // as the H3's (CalcPointers: screenSize cells of its 1280x960).
                                ddVars.OverlayCopyDestRects[i0] = Rectangle.FromLTRB(
                                    ddVars.OverlayRect.Left + ddVars.OverlayRect.Width / 2 * (i0 - i0 / 2 * 2),  (i0 / 2) * (ddVars.OverlayRect.Height / 2) + ddVars.OverlayRect.Top,
                                    ddVars.OverlayRect.Left + ddVars.OverlayRect.Width / 2 * (i0 - i0 / 2 * 2 + 1),  (i0 / 2 + 1) * (ddVars.OverlayRect.Height / 2) + ddVars.OverlayRect.Top
                                    );
                                break;
                            case CSEnvironment.DVR_SYSTEM.I7_H_SERIES:
                                ddVars.OverlayCopyDestRects[i0] = Rectangle.FromLTRB(
                                    ddVars.OverlayRect.Left + ddVars.OverlayRect.Width / 3 * (i0 - i0 / 2 * 2),  (i0 / 2) * (ddVars.OverlayRect.Height / 3) + ddVars.OverlayRect.Top,
                                    ddVars.OverlayRect.Left + ddVars.OverlayRect.Width / 3 * (i0 - i0 / 2 * 2 + 1),  (i0 / 2 + 1) * (ddVars.OverlayRect.Height / 3) + ddVars.OverlayRect.Top
                                    );
                                break;
                        }

                        // The union of the tiles becomes the source area taken from the overlay
                        // for this layout.
                        rectOverlayCopyDestAll = Rectangle.Union(rectOverlayCopyDestAll, ddVars.OverlayCopyDestRects[i0]);
                    }
                    ddVars.SourceRect = rectOverlayCopyDestAll;
                    break;
                case DISPLAY_LAYOUT.CHANNELS_6:
                    // 3x3 grid with six screens: screen 0 covers the top-left 2x2 block (cells
                    // 0..2 in both directions) and is never snapped to the border. The loop bound
                    // min(1, nScreens) skips it when there are no screens.
                    for (int i0 = 0; i0 < (1 > nScreens ? nScreens : 1); ++i0) {
                        _CalcLayoutLRTB(
                            ref screens[i0].BackgroundRect, _baserect.Left, (float)_baserect.Width / 3.0f, _baserect.Top, (float)_baserect.Height / 3.0f,
                            ((0)), ((0)), ((2)), ((2))
                            );

                        // The big tile's X and Y are the overlay's top-left corner; Width and
                        // Height are written separately below as field assignments.
                        ddVars.OverlayCopyDestRects[i0].X = ddVars.OverlayRect.Left;
                        ddVars.OverlayCopyDestRects[i0].Y = ddVars.OverlayRect.Top;
                        switch (dvrSystem) {
                            case CSEnvironment.DVR_SYSTEM.SINGLE_SYSTEM:
                            case CSEnvironment.DVR_SYSTEM.I3_H_SERIES:
                                // On the single system and H3 the overlay is split in quarters and
                                // the big tile takes two of them each way. Example: overlay
                                // 1280x960 at 0,0 gives 640x480. Only a 3x3 part of the 4x4
                                // overlay grid is used in this layout.
                                ddVars.OverlayCopyDestRects[i0].Width = ddVars.OverlayRect.Left + (ddVars.OverlayRect.Width / 4) * 2 - ddVars.OverlayCopyDestRects[i0].X;
                                ddVars.OverlayCopyDestRects[i0].Height = ddVars.OverlayRect.Top + (ddVars.OverlayRect.Height / 4) * 2 - ddVars.OverlayCopyDestRects[i0].Y;
                                break;
                            case CSEnvironment.DVR_SYSTEM.I7_H_SERIES:
                                // On H7 the overlay is split in thirds, and the far edge is
                                // rounded up with Math.Ceiling. The side and bottom tiles use the
                                // same expression, so they start exactly where this tile ends.
                                // Example: width 1280 gives 1280/3*2=853.33, which becomes 854.
                                ddVars.OverlayCopyDestRects[i0].Width = (int)Math.Ceiling(ddVars.OverlayRect.Left + (float)ddVars.OverlayRect.Width / 3.0f * 2.0f) - ddVars.OverlayCopyDestRects[i0].X;
                                ddVars.OverlayCopyDestRects[i0].Height = (int)Math.Ceiling(ddVars.OverlayRect.Top + (float)ddVars.OverlayRect.Height / 3.0f * 2.0f) - ddVars.OverlayCopyDestRects[i0].Y;
                                break;
                        }

                        rectOverlayCopyDestAll = Rectangle.Union(rectOverlayCopyDestAll, ddVars.OverlayCopyDestRects[i0]);
                    }

                    // Screens 1 and 2 fill the right column (cells 2..3) in rows 0 and 1, to the
                    // right of the big tile, and are snapped to the right border.
                    for (int i0 = 1; i0 < (3 > nScreens ? nScreens : 3); ++i0) {
                        _CalcLayoutLRTB(
                            ref screens[i0].BackgroundRect, _baserect.Left, (float)_baserect.Width / 3.0f, _baserect.Top, (float)_baserect.Height / 3.0f,
                            (2), (i0 - 1), (3), (i0)
                            );
                        _CalcLayoutBorderFitR(ref screens[i0].BackgroundRect, _baserect);
                        switch (dvrSystem) {
                            case CSEnvironment.DVR_SYSTEM.SINGLE_SYSTEM:
                            case CSEnvironment.DVR_SYSTEM.I3_H_SERIES:
                                // Quarter grid: column 2, rows i0-1 to i0. Example: overlay
                                // 1280x960 at 0,0 puts screen 2 at 640,240,960,480.
                                ddVars.OverlayCopyDestRects[i0] = Rectangle.FromLTRB(
                                    ddVars.OverlayRect.Left + (ddVars.OverlayRect.Width / 4) * 2,  (i0 - 1) * (ddVars.OverlayRect.Height / 4) + ddVars.OverlayRect.Top,
                                    ddVars.OverlayRect.Left + (ddVars.OverlayRect.Width / 4) * 3,  (i0) * (ddVars.OverlayRect.Height / 4) + ddVars.OverlayRect.Top
                                    );
                                break;
                            case CSEnvironment.DVR_SYSTEM.I7_H_SERIES:
                                // Third grid with each edge rounded up, matching the rounding used
                                // for the big tile's right edge.
                                ddVars.OverlayCopyDestRects[i0] = Rectangle.FromLTRB(
                                    (int)Math.Ceiling(ddVars.OverlayRect.Left + (float)ddVars.OverlayRect.Width / 3.0f * 2.0f),  (int)Math.Ceiling(ddVars.OverlayRect.Top + (float)ddVars.OverlayRect.Height / 3.0f * (i0 - 1)),
                                    (int)Math.Ceiling(ddVars.OverlayRect.Left + (float)ddVars.OverlayRect.Width / 3.0f * 3.0f),  (int)Math.Ceiling(ddVars.OverlayRect.Top + (float)ddVars.OverlayRect.Height / 3.0f * (i0))
                                    );
                                break;
                        }

                        rectOverlayCopyDestAll = Rectangle.Union(rectOverlayCopyDestAll, ddVars.OverlayCopyDestRects[i0]);
                    }

                    // Screens 3..5 fill the bottom row, in columns i0-3, and are snapped to the
                    // bottom border. Example: screen 5 is column 2, the bottom-right cell.
                    for (int i0 = 3; i0 < (6 > nScreens ? nScreens : 6); ++i0) {
                        _CalcLayoutLRTB(
                            ref screens[i0].BackgroundRect, _baserect.Left, (float)_baserect.Width / 3.0f, _baserect.Top, (float)_baserect.Height / 3.0f ,
                            (i0 - 3), (2), (i0 - 2), (3)
                            );
                        _CalcLayoutBorderFitB(ref screens[i0].BackgroundRect, _baserect);
                        switch (dvrSystem) {
                            case CSEnvironment.DVR_SYSTEM.SINGLE_SYSTEM:
                            case CSEnvironment.DVR_SYSTEM.I3_H_SERIES:
                                // Quarter grid, row 2. Example: overlay 1280x960 at 0,0 puts
                                // screen 4 at 320,480,640,720.
                                ddVars.OverlayCopyDestRects[i0] = Rectangle.FromLTRB(
                                    ddVars.OverlayRect.Left + (ddVars.OverlayRect.Width / 4) * (i0 - 3),  (ddVars.OverlayRect.Height / 4) * 2 + ddVars.OverlayRect.Top,
                                    ddVars.OverlayRect.Left + (ddVars.OverlayRect.Width / 4) * (i0 - 2),  (ddVars.OverlayRect.Height / 4) * 3 + ddVars.OverlayRect.Top
                                    );
                                break;
                            case CSEnvironment.DVR_SYSTEM.I7_H_SERIES:
                                ddVars.OverlayCopyDestRects[i0] = Rectangle.FromLTRB(
                                    (int)Math.Ceiling(ddVars.OverlayRect.Left + (float)ddVars.OverlayRect.Width / 3.0f * (i0 - 3)),  (int)Math.Ceiling(ddVars.OverlayRect.Top + (float)ddVars.OverlayRect.Height / 3.0f * 2.0f),
                                    (int)Math.Ceiling(ddVars.OverlayRect.Left + (float)ddVars.OverlayRect.Width / 3.0f * (i0 - 2)),  (int)Math.Ceiling(ddVars.OverlayRect.Top + (float)ddVars.OverlayRect.Height / 3.0f * 3.0f)
                                    );
                                break;
                        }

                        rectOverlayCopyDestAll = Rectangle.Union(rectOverlayCopyDestAll, ddVars.OverlayCopyDestRects[i0]);
                    }
                    ddVars.SourceRect = rectOverlayCopyDestAll;
                    break;
                case DISPLAY_LAYOUT.CHANNELS_9:
                    // 3x3 grid: screen i0 is in column i0 % 3 and row i0 / 3, with the last column
                    // and the last row snapped to the border.
                    for (int i0 = 0; i0 < (9 > nScreens ? nScreens : 9); ++i0) {
                        _CalcLayoutLRTB(
                            ref screens[i0].BackgroundRect, _baserect.Left, (float)_baserect.Width / 3.0f, _baserect.Top, (float)_baserect.Height / 3.0f,
                            (i0 - i0 / 3 * 3), (i0 / 3), (i0 - i0 / 3 * 3 + 1), (i0 / 3 + 1)
                            );
                        if (i0 % 3 == 2) {
                            _CalcLayoutBorderFitR(ref screens[i0].BackgroundRect, _baserect);
                        }
                        if (i0 / 3 == 2) {
                            _CalcLayoutBorderFitB(ref screens[i0].BackgroundRect, _baserect);
                        }

                        switch (dvrSystem) {
                            case CSEnvironment.DVR_SYSTEM.SINGLE_SYSTEM:
                            case CSEnvironment.DVR_SYSTEM.I3_H_SERIES:
                                // The overlay uses quarters here too, so the nine tiles fill the
                                // top-left 3x3 of a 4x4 overlay grid. Example: overlay 1280x960 at
                                // 0,0 gives a covered area of 960x720.
                                ddVars.OverlayCopyDestRects[i0] = Rectangle.FromLTRB(
                                    ddVars.OverlayRect.Left + (ddVars.OverlayRect.Width / 4) * (i0 - i0 / 3 * 3),  (i0 / 3) * (ddVars.OverlayRect.Height / 4) + ddVars.OverlayRect.Top,
                                    ddVars.OverlayRect.Left + (ddVars.OverlayRect.Width / 4) * (i0 - i0 / 3 * 3 + 1),  (i0 / 3 + 1) * (ddVars.OverlayRect.Height / 4) + ddVars.OverlayRect.Top
                                    );
                                break;
                            case CSEnvironment.DVR_SYSTEM.I7_H_SERIES:
                                // H7 uses thirds without Math.Ceiling here, so integer division
                                // can leave the last column and row just short of the overlay's
                                // right and bottom edges.
                                ddVars.OverlayCopyDestRects[i0] = Rectangle.FromLTRB(
                                    ddVars.OverlayRect.Left + (ddVars.OverlayRect.Width / 3) * (i0 - i0 / 3 * 3),  (i0 / 3) * (ddVars.OverlayRect.Height / 3) + ddVars.OverlayRect.Top,
                                    ddVars.OverlayRect.Left + (ddVars.OverlayRect.Width / 3) * (i0 - i0 / 3 * 3 + 1),  (i0 / 3 + 1) * (ddVars.OverlayRect.Height / 3) + ddVars.OverlayRect.Top
                                    );
                                break;
                        }

                        rectOverlayCopyDestAll = Rectangle.Union(rectOverlayCopyDestAll, ddVars.OverlayCopyDestRects[i0]);
                    }
                    ddVars.SourceRect = rectOverlayCopyDestAll;
                    break;
                case DISPLAY_LAYOUT.CHANNELS_10:
                    // 4x4 grid: screens 0 and 1 each cover a 2x2 block across the top half, in
                    // columns 0..2 and 2..4; screen 1 is snapped to the right border.
                    for (int i0 = 0; i0 < (2 > nScreens ? nScreens : 2); ++i0) {
                        _CalcLayoutLRTB(
                            ref screens[i0].BackgroundRect, _baserect.Left, (float)_baserect.Width / 4.0f, _baserect.Top, (float)_baserect.Height / 4.0f,
                            (i0 * 2), (((0))), (i0 * 2 + 2), ((2))
                            );
                        if (i0 % 2 == 1) {
                            _CalcLayoutBorderFitR(ref screens[i0].BackgroundRect, _baserect);
                        }
                        // The overlay tiles for this layout use quarters for every dvrSystem
                        // value. Example: overlay 1280x960 at 0,0 puts screen 1 at 640,0,1280,480.
                        ddVars.OverlayCopyDestRects[i0] = Rectangle.FromLTRB(
                            ddVars.OverlayRect.Left + (ddVars.OverlayRect.Width / 4) * (i0 * 2),  (((0))) * (ddVars.OverlayRect.Height / 4) + ddVars.OverlayRect.Top,
                            ddVars.OverlayRect.Left + (ddVars.OverlayRect.Width / 4) * ((i0 + 1) * 2),  ((2)) * (ddVars.OverlayRect.Height / 4) + ddVars.OverlayRect.Top
                            );
                        rectOverlayCopyDestAll = Rectangle.Union(rectOverlayCopyDestAll, ddVars.OverlayCopyDestRects[i0]);
                    }

                    // Screens 2..9 fill rows 2 and 3 left to right. With j = i0 - 2, the column is
                    // j % 4 (the i0 - (i0-2)/4*4 - 2 term) and the row is j/4 + 2. Example: screen
                    // 7 gives j = 5, column 1, row 3.
                    for (int i0 = 2; i0 < (10 > nScreens ? nScreens : 10); ++i0) {
                        _CalcLayoutLRTB(
                            ref screens[i0].BackgroundRect, _baserect.Left, (float)_baserect.Width / 4.0f, _baserect.Top, (float)_baserect.Height / 4.0f,
                            (i0 - (i0 - 2) / 4 * 4 - 2), ((i0 - 2) / 4 + 2), (i0 - (i0 - 2) / 4 * 4 - 2 + 1), ((i0 - 2) / 4 + 2 + 1)
                            );
                        // Screens 6..9 form the bottom row and are snapped to the bottom border;
                        // in these rows only the bottom edge is snapped.
                        if (i0 >= 6) {
                            _CalcLayoutBorderFitB(ref screens[i0].BackgroundRect, _baserect);
                        }
                        // The overlay tile uses the same cell in quarters. Example: overlay
                        // 1280x960 at 0,0 puts screen 7 at 320,720,640,960.
                        ddVars.OverlayCopyDestRects[i0] = Rectangle.FromLTRB(
                            ddVars.OverlayRect.Left + (ddVars.OverlayRect.Width / 4) * (i0 - (i0 - 2) / 4 * 4 - 2),  ((i0 - 2) / 4 + 2) * (ddVars.OverlayRect.Height / 4) + ddVars.OverlayRect.Top,
                            ddVars.OverlayRect.Left + (ddVars.OverlayRect.Width / 4) * (i0 - (i0 - 2) / 4 * 4 - 1),  ((i0 - 2) / 4 + 3) * (ddVars.OverlayRect.Height / 4) + ddVars.OverlayRect.Top
                            );
                        rectOverlayCopyDestAll = Rectangle.Union(rectOverlayCopyDestAll, ddVars.OverlayCopyDestRects[i0]);
                    }
                    ddVars.SourceRect = rectOverlayCopyDestAll;
                    break;
                case DISPLAY_LAYOUT.CHANNELS_13:
                    // 4x4 grid with a 2x2 centre block. Screens 1..5 take cells 0..4 in row-major
                    // order: the whole top row, then row 1, column 0. Screen 4 lands in column 3
                    // and is snapped to the right border.
                    for (int i0 = 1; i0 < (6 > nScreens ? nScreens : 6); ++i0) {
                        _CalcLayoutLRTB(
                            ref screens[i0].BackgroundRect, _baserect.Left, (float)_baserect.Width / 4.0f, _baserect.Top, (float)_baserect.Height / 4.0f,
                            (i0  - 1 - (i0 - 1) / 4 * 4), ((i0 - 1) / 4), (i0  - 1 - (i0 - 1) / 4 * 4 + 1), ((i0 - 1) / 4 + 1)
                            );
                        if (i0 == 4) {
                            _CalcLayoutBorderFitR(ref screens[i0].BackgroundRect, _baserect);
                        }
                        ddVars.OverlayCopyDestRects[i0] = Rectangle.FromLTRB(
                            ddVars.OverlayRect.Left + (ddVars.OverlayRect.Width / 4) * (i0  - 1 - (i0 - 1) / 4 * 4),  ((i0 - 1) / 4) * (ddVars.OverlayRect.Height / 4) + ddVars.OverlayRect.Top,
                            ddVars.OverlayRect.Left + (ddVars.OverlayRect.Width / 4) * (i0 - 1 - (i0 - 1) / 4 * 4 + 1),  ((i0 - 1) / 4 + 1) * (ddVars.OverlayRect.Height / 4) + ddVars.OverlayRect.Top
                            );
                        rectOverlayCopyDestAll = Rectangle.Union(rectOverlayCopyDestAll, ddVars.OverlayCopyDestRects[i0]);
                    }

                    // Screen 0 takes cell 5 (column 1, row 1) and spans two cells each way,
                    // covering the centre cells 5, 6, 9 and 10, which no other screen uses. It is
                    // never snapped to the border.
                    for (int i0 = 0; i0 < (1 > nScreens ? nScreens : 1); ++i0) {
                        _CalcLayoutLRTB(
                            ref screens[i0].BackgroundRect, _baserect.Left, (float)_baserect.Width / 4.0f, _baserect.Top, (float)_baserect.Height / 4.0f,
                            (((i0 + 5) - (((i0 + 5)) / 4) * 4)), (((i0 + 5)) / 4), (((i0 + 5) - (((i0 + 5)) / 4) * 4) + 2), ((((i0 + 5)) / 4) + 2)
                            );

                        // The tile's position comes from cell 5, as for the screen rect, while its
                        // size is set directly to two quarter-widths and two quarter-heights of
                        // the overlay.
                        ddVars.OverlayCopyDestRects[i0].X = ddVars.OverlayRect.Left + (ddVars.OverlayRect.Width / 4) * (((i0 + 5) - (((i0 + 5)) / 4) * 4));
                        ddVars.OverlayCopyDestRects[i0].Y = ddVars.OverlayRect.Top + (ddVars.OverlayRect.Height / 4) * ((((i0 + 5))) / 4);
                        ddVars.OverlayCopyDestRects[i0].Width = ddVars.OverlayRect.Width / 4 * 2 ;
                        ddVars.OverlayCopyDestRects[i0].Height = ddVars.OverlayRect.Height / 4 * 2 ;
                        rectOverlayCopyDestAll = Rectangle.Union(rectOverlayCopyDestAll, ddVars.OverlayCopyDestRects[i0]);
                    }

                    // Screens 6 and 7 take cells 7 and 8, skipping the centre block. Screen 6 is
                    // at row 1, column 3 and is snapped to the right border; screen 7 is at row 2,
                    // column 0.
                    for (int i0 = 6; i0 < (8 > nScreens ? nScreens : 8); ++i0) {
                        _CalcLayoutLRTB(
                            ref screens[i0].BackgroundRect, _baserect.Left, (float)_baserect.Width / 4.0f, _baserect.Top, (float)_baserect.Height / 4.0f,
                            (i0 + 1 - ((i0 + 1)) / 4 * 4), ((i0 + 1)) / 4, (i0  + 1 - ((i0 + 1)) / 4 * 4 + 1), (((i0 + 1)) / 4 + 1)
                            );
                        if (i0 == 6) {
                            _CalcLayoutBorderFitR(ref screens[i0].BackgroundRect, _baserect);
                        }
                        ddVars.OverlayCopyDestRects[i0] = Rectangle.FromLTRB(
                            ddVars.OverlayRect.Left + ddVars.OverlayRect.Width / 4 * (i0 + 1 - ((i0 + 1)) / 4 * 4),  (((i0 + 1)) / 4) * (ddVars.OverlayRect.Height / 4) + ddVars.OverlayRect.Top,
                            ddVars.OverlayRect.Left + ddVars.OverlayRect.Width / 4 * (i0 + 1 - ((i0 + 1)) / 4 * 4 + 1),  (((i0 + 1)) / 4 + 1) * (ddVars.OverlayRect.Height / 4) + ddVars.OverlayRect.Top
                            );
                        rectOverlayCopyDestAll = Rectangle.Union(rectOverlayCopyDestAll, ddVars.OverlayCopyDestRects[i0]);
                    }

                    // Screens 8..12 take cells 11..15: cell 11 is row 2, column 3, and cells
                    // 12..15 are the bottom row. Screens 8 and 12 sit in column 3 and are snapped
                    // right, and screens 9..12 are snapped to the bottom.
                    for (int i0 = 8; i0 < (13 > nScreens ? nScreens : 13); ++i0) {
                        _CalcLayoutLRTB(
                            ref screens[i0].BackgroundRect, _baserect.Left, (float)_baserect.Width / 4.0f, _baserect.Top, (float)_baserect.Height / 4.0f,
                            (i0 + 3 - ((i0 + 3)) / 4 * 4), ((i0 + 3)) / 4, (i0 + 3 - ((i0 + 3)) / 4 * 4 + 1), (((i0 + 3)) / 4 + 1)
                            );
                        if (i0 == 8 || i0 == 12) {
                            _CalcLayoutBorderFitR(ref screens[i0].BackgroundRect, _baserect);
                        }
                        if (i0 >= 9) {
                            _CalcLayoutBorderFitB(ref screens[i0].BackgroundRect, _baserect);
                        }
                        ddVars.OverlayCopyDestRects[i0] = Rectangle.FromLTRB(
                            ddVars.OverlayRect.Left + (ddVars.OverlayRect.Width / 4) * (i0 + 3 - ((i0 + 3)) / 4 * 4),  (((i0 + 3)) / 4) * (ddVars.OverlayRect.Height / 4) + ddVars.OverlayRect.Top,
                            ddVars.OverlayRect.Left + (ddVars.OverlayRect.Width / 4) * (i0 + 3 - ((i0 + 3)) / 4 * 4 + 1),  (((i0 + 3)) / 4 + 1) * (ddVars.OverlayRect.Height / 4) + ddVars.OverlayRect.Top
                            );
                        rectOverlayCopyDestAll = Rectangle.Union(rectOverlayCopyDestAll, ddVars.OverlayCopyDestRects[i0]);
                    }
                    ddVars.SourceRect = rectOverlayCopyDestAll;
                    break;
                case DISPLAY_LAYOUT.CHANNELS_16:
                    // 4x4 grid: screen i0 is in column i0 % 4 and row i0 / 4, and the overlay
                    // tiles use the same quarters, so 16 tiles fill the whole overlay.
                    for (int i0 = 0; i0 < (16 > nScreens ? nScreens : 16); ++i0) {
                        _CalcLayoutLRTB(
                            ref screens[i0].BackgroundRect, _baserect.Left, (float)_baserect.Width / 4.0f, _baserect.Top, (float)_baserect.Height / 4.0f,
                            (i0 - i0 / 4 * 4), (i0 / 4), (i0 - i0 / 4 * 4 + 1), (i0 / 4 + 1)
                            );
                        if (i0 % 4 == 3) {
                            _CalcLayoutBorderFitR(ref screens[i0].BackgroundRect, _baserect);
                        }
                        if (i0 / 4 == 3) {
                            _CalcLayoutBorderFitB(ref screens[i0].BackgroundRect, _baserect);
                        }
                        ddVars.OverlayCopyDestRects[i0] = Rectangle.FromLTRB(
                            ddVars.OverlayRect.Left + (ddVars.OverlayRect.Width / 4) * (i0 - i0 / 4 * 4),  (i0 / 4) * (ddVars.OverlayRect.Height / 4) + ddVars.OverlayRect.Top,
                            ddVars.OverlayRect.Left + (ddVars.OverlayRect.Width / 4) * (i0 - i0 / 4 * 4 + 1),  (i0 / 4 + 1) * (ddVars.OverlayRect.Height / 4) + ddVars.OverlayRect.Top
                            );
                        rectOverlayCopyDestAll = Rectangle.Union(rectOverlayCopyDestAll, ddVars.OverlayCopyDestRects[i0]);
                    }
                    ddVars.SourceRect = rectOverlayCopyDestAll;
                    break;
                case DISPLAY_LAYOUT.CHANNELS_25:
                    // 5x5 grid on screen, with the last column and row snapped to the border.
                    for (int i0 = 0; i0 < (25 > nScreens ? nScreens : 25); ++i0) {
                        _CalcLayoutLRTB(
                            ref screens[i0].BackgroundRect, _baserect.Left, (float)_baserect.Width / 5.0f, _baserect.Top, (float)_baserect.Height / 5.0f,
                            (i0 - i0 / 5 * 5), (i0 / 5), (i0 - i0 / 5 * 5 + 1), (i0 / 5 + 1)
                            );
                        if (i0 % 5 == 4) {
                            _CalcLayoutBorderFitR(ref screens[i0].BackgroundRect, _baserect);
                        }
                        if (i0 / 5 == 4) {
                            _CalcLayoutBorderFitB(ref screens[i0].BackgroundRect, _baserect);
                        }
                        // The overlay is cut in eighths, so the 25 tiles fill only the top-left
                        // 5x5 of an 8x8 overlay grid. Example: overlay 1280x960 at 0,0 gives
                        // 160x120 tiles covering 800x600.
                        ddVars.OverlayCopyDestRects[i0] = Rectangle.FromLTRB(
                            ddVars.OverlayRect.Left + (ddVars.OverlayRect.Width / 8) * (i0 - i0 / 5 * 5),  (i0 / 5) * (ddVars.OverlayRect.Height / 8) + ddVars.OverlayRect.Top,
                            ddVars.OverlayRect.Left + (ddVars.OverlayRect.Width / 8) * (i0 - i0 / 5 * 5 + 1),  (i0 / 5 + 1) * (ddVars.OverlayRect.Height / 8) + ddVars.OverlayRect.Top
                            );
                        rectOverlayCopyDestAll = Rectangle.Union(rectOverlayCopyDestAll, ddVars.OverlayCopyDestRects[i0]);
                    }
                    ddVars.SourceRect = rectOverlayCopyDestAll;
                    break;
                case DISPLAY_LAYOUT.CHANNELS_36:
                    // 6x6 grid on screen, with the last column and row snapped to the border.
                    for (int i0 = 0; i0 < (36 > nScreens ? nScreens : 36); ++i0) {
                        _CalcLayoutLRTB(
                            ref screens[i0].BackgroundRect, _baserect.Left, (float)_baserect.Width / 6.0f, _baserect.Top, (float)_baserect.Height / 6.0f,
                            (i0 - i0 / 6 * 6), (i0 / 6), (i0 - i0 / 6 * 6 + 1), (i0 / 6 + 1)
                            );
                        if (i0 % 6 == 5) {
                            _CalcLayoutBorderFitR(ref screens[i0].BackgroundRect, _baserect);
                        }
                        if (i0 / 6 == 5) {
                            _CalcLayoutBorderFitB(ref screens[i0].BackgroundRect, _baserect);
                        }
                        // Eighths again: 36 tiles fill the top-left 6x6 of the 8x8 overlay grid.
                        // Example: overlay 1280x960 at 0,0 gives a covered area of 960x720.
                        ddVars.OverlayCopyDestRects[i0] = Rectangle.FromLTRB(
                            ddVars.OverlayRect.Left + (ddVars.OverlayRect.Width / 8) * (i0 - i0 / 6 * 6),  (i0 / 6) * (ddVars.OverlayRect.Height / 8) + ddVars.OverlayRect.Top,
                            ddVars.OverlayRect.Left + (ddVars.OverlayRect.Width / 8) * (i0 - i0 / 6 * 6 + 1),  (i0 / 6 + 1) * (ddVars.OverlayRect.Height / 8) + ddVars.OverlayRect.Top
                            );
                        rectOverlayCopyDestAll = Rectangle.Union(rectOverlayCopyDestAll, ddVars.OverlayCopyDestRects[i0]);
                    }
                    ddVars.SourceRect = rectOverlayCopyDestAll;
                    break;
                case DISPLAY_LAYOUT.CHANNELS_64:
                    // 8x8 grid on screen, and the overlay eighths match it, so 64 tiles fill the
                    // whole overlay.
                    for (int i0 = 0; i0 < (64 > nScreens ? nScreens : 64); ++i0) {
                        _CalcLayoutLRTB(
                            ref screens[i0].BackgroundRect, _baserect.Left, (float)_baserect.Width / 8.0f, _baserect.Top, (float)_baserect.Height / 8.0f,
                            (i0 - i0 / 8 * 8), (i0 / 8), (i0 - i0 / 8 * 8 + 1), (i0 / 8 + 1)
                            );
                        if (i0 % 8 == 7) {
                            _CalcLayoutBorderFitR(ref screens[i0].BackgroundRect, _baserect);
                        }
                        if (i0 / 8 == 7) {
                            _CalcLayoutBorderFitB(ref screens[i0].BackgroundRect, _baserect);
                        }
                        ddVars.OverlayCopyDestRects[i0] = Rectangle.FromLTRB(
                            ddVars.OverlayRect.Left + (ddVars.OverlayRect.Width / 8) * (i0 - i0 / 8 * 8),  (i0 / 8) * (ddVars.OverlayRect.Height / 8) + ddVars.OverlayRect.Top,
                            ddVars.OverlayRect.Left + (ddVars.OverlayRect.Width / 8) * (i0 - i0 / 8 * 8 + 1),  (i0 / 8 + 1) * (ddVars.OverlayRect.Height / 8) + ddVars.OverlayRect.Top
                            );
                        rectOverlayCopyDestAll = Rectangle.Union(rectOverlayCopyDestAll, ddVars.OverlayCopyDestRects[i0]);
                    }
                    ddVars.SourceRect = rectOverlayCopyDestAll;
                    break;
                case DISPLAY_LAYOUT.CHANNELS_FULL_SCREEN:
                    // Only the screen showing view fullScreenView gets a rect, and it covers all
                    // of _baserect; every other screen stays empty from the clear above.
                    screens[views[fullScreenView].ScreenNumber].BackgroundRect = _baserect;

                    // In preview with panorama, the source is whatever tile that screen already
                    // holds in ddVars.OverlayCopyDestRects, and the tile itself is left unchanged.
                    if (workMode == CSEnvironment.WORK_MODE.PREVIEW &&  usedPanorama == true) {
                        ddVars.SourceRect = ddVars.OverlayCopyDestRects[views[fullScreenView].ScreenNumber];
                    }
                    else {
                        // Otherwise the source starts from the channel's full resolution at the
                        // origin.
                        Rectangle rcSrc = Rectangle.FromLTRB(0, 0, views[fullScreenView].ChannelAttr.Resolution.Width, views[fullScreenView].ChannelAttr.Resolution.Height);
                        // Fits the resolution to _baserect's aspect ratio, keeping one side of the
                        // (height-adjusted) resolution and deriving the other.
                        Rectangle rcDst = _CalcLayoutBounding(_baserect, rcSrc);
                        ddVars.SourceRect = rcDst;
                        // The screen's overlay tile is set to the same fitted rect, so the tile
                        // and SourceRect agree for this screen.
                        ddVars.OverlayCopyDestRects[views[fullScreenView].ScreenNumber] = rcDst;
                    }
                    break;
                default:
                    // Unknown layouts leave the method here, with every BackgroundRect already
                    // cleared and ddVars unchanged, and skip the steps after the switch.
                    return;
            }

            // In DMA mode the whole overlay is the source, replacing the union computed by the
            // layout, and OverlayUpdate(false) runs with that value before the 1280x960 cap below
            // is applied.
            if (overlayBltMode == OVERLAY_BLT_MODE.DMA) {
                ddVars.SourceRect = ddVars.OverlayRect;
                OverlayUpdate(false);
            }

            // Caps the source size at 1280x960. Each side is clamped on its own, so a 1920x480
            // source becomes 1280x480. The position is left unchanged.
            if (ddVars.SourceRect.Width > 1280 || ddVars.SourceRect.Height > 960) {
                ddVars.SourceRect.Width = Math.Min(ddVars.SourceRect.Width, 1280);
                ddVars.SourceRect.Height = Math.Min(ddVars.SourceRect.Height, 960);
            }
        
            // Restarts the timer stopped at the top of the method under the same condition, so the
            // stop and start stay paired on every path that reaches the end.
            if (bltMethod == BLT_METHOD.OVERLAY && bATIx1000VGACard == true) {
				timerOverlayUpdate.Start();
            }
        }
	}
}
