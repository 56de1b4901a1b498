/*
 * Computes the source and destination rectangles for blitting video frames onto a display, and
 * converts between VIDEO_DATA_RESOLUTION values and pixel sizes. BltCalcRect drives the main path.
 * It doubles the vertical edges of field-height frames with HalfHeightAdjust, reconciles aspect
 * ratios with DispModeCalcRect, and optionally rescales into the margin-cut area through
 * BltCalcRectMarginCut and MarginCut. It then snaps X edges to even values and halves the vertical
 * edges back with HalfHeightRestore. CalcOverlayBltDestRect and CalcOverlayBltSrcRect each compute
 * an overlay rectangle in a single call. All members are static and share no state, so results
 * reach callers only through return values and ref rectangles.
 */
using System;
using System.Drawing;

using CSEnvironment;

using CALLENOR = CPPWrapper.CALLENOR;

namespace GraphicControls.Controls.PELBETRO_Specific.Video_Display
{
    /// <summary>
    /// Stateless helper: every member is static, so it is used without creating an instance.
    /// </summary>
    public class DisplayAux
    {
        /// <summary>
        /// Narrows the destination width to a whole multiple, or an integer fraction, of the source
        /// width and centres it horizontally; Y and Height are kept. Both widths act as divisors,
        /// so each must be nonzero.
        /// </summary>
        static public Rectangle CalcOverlayBltDestRect(ref Rectangle _originalDestRect, ref Rectangle _sourceRect,
            ANALOG_VIDEO_INPUT_STANDARD _videoStandard, DISPLAY_RATIO _displayRatio)
        {
            // Rectangle is a struct, so these locals are copies and the ref arguments are never
            // written.
            Rectangle rcTargetStream = _originalDestRect;
            Rectangle rcSource = _sourceRect;
            Rectangle rcDestination = rcTargetStream;
            int iAdjustedWidth;

            // Do nothing when sizes match
            if (rcTargetStream.Width == rcSource.Width)
            {
                return rcDestination;
            }

            iAdjustedWidth = 0;
            // A wider target keeps the largest whole multiple of the source: target 1000, source
            // 720 gives 1000 / 720 = 1 (integer division happens before Math.Floor), so the width
            // becomes 720. A narrower target divides the source by one more than the whole ratio:
            // source 720, target 500 gives 720 / (1 + 1) = 360.
            if (rcTargetStream.Width > rcSource.Width)
            {
                // Do nothing if they are an even multiple
                if (rcTargetStream.Width % rcSource.Width == 0)
                {
                    return rcDestination;
                }

                // Otherwise we need to adjust to the Next Smallest Even Multiple
                iAdjustedWidth = rcSource.Width * (int)Math.Floor((double)(rcTargetStream.Width / rcSource.Width));
            }
            else
            {
                // Do nothing if they are an even multiple
                if (rcSource.Width % rcTargetStream.Width == 0)
                {
                    return rcDestination;
                }

                // Otherwise we need to adjust to the Next Smallest Even Multiple
                iAdjustedWidth = rcSource.Width / ((int)(Math.Floor((double)(rcSource.Width / rcTargetStream.Width)) + 1));
            }

            // Center Width
            rcDestination.X += (rcTargetStream.Width - iAdjustedWidth) / 2;
            // Centring above rounds down, so odd leftover space puts the extra pixel on the right:
            // target 1001 with width 720 shifts X by 140 and leaves 141 on the right. For the
            // 500-wide example, X moves by (500 - 360) / 2 = 70.
            rcDestination.Width = iAdjustedWidth;

            return rcDestination;
        }

        /// <summary>
        /// Builds the source area to read for an overlay of size _destRect. It chooses a display
        /// mode, restores frame height for 720-wide field images, and trims edge margins. It then
        /// crops for the destination shape, rescales Top and Bottom to the source's own line count,
        /// and snaps X edges inward to even values. Neither ref argument is modified.
        /// </summary>
        static public Rectangle CalcOverlayBltSrcRect(ref Rectangle _destRect, ref Rectangle _originalSourceRect,
            ANALOG_VIDEO_INPUT_STANDARD _videoStandard, DISPLAY_RATIO _displayRatio)
        {
            CALLENOR lcalleNor = CALLENOR.STRETCH;
            lcalleNor = CALLENOR.ZOOM;
            // A destination at least as wide as the source uses FIT, which shows the picture
            // whole; a narrower one uses ZOOM, which crops the source to the destination's shape.
            if (_destRect.Width >= _originalSourceRect.Width)
            {
                lcalleNor = CALLENOR.FIT;
            }

            // get correct vertical resolution from the source rectangle
            Rectangle rcCorrectedSource = _originalSourceRect;
            // A 720-wide source with 240 or 288 lines holds one field, so its height is doubled to
            // get the frame shape used below; 720x288 becomes 720x576 with Top unchanged.
            if (_originalSourceRect.Width == 720)
            {
                if (_originalSourceRect.Height == 240 || _originalSourceRect.Height == 288)
                {
                    rcCorrectedSource = Rectangle.FromLTRB(_originalSourceRect.Left, _originalSourceRect.Top, _originalSourceRect.Right,
                        _originalSourceRect.Top + _originalSourceRect.Height * 2);
                }
            }
            // vert_resolution keeps this pre-margin frame height as the divisor that later maps
            // Top and Bottom back to the real line count.
            int vert_resolution = rcCorrectedSource.Height;

            //Take care of the margin cut.
            int iCornerCutW = _videoStandard == ANALOG_VIDEO_INPUT_STANDARD.NTSC ? 2 : 2;
            // Width / 360 is divided before multiplying, so a 720-wide source loses 2*2 = 4 px on
            // the left and 2*4 = 8 (NTSC) or 2*5 = 10 (any other standard) on the right. A width
            // under 360 gets no horizontal cut.
            int iCornerCutE = _videoStandard == ANALOG_VIDEO_INPUT_STANDARD.NTSC ? -4 : -5;
            rcCorrectedSource = Rectangle.FromLTRB(
                rcCorrectedSource.Left + rcCorrectedSource.Width / 360 * iCornerCutW,
                rcCorrectedSource.Top,
                rcCorrectedSource.Right + rcCorrectedSource.Width / 360 * iCornerCutE,
                rcCorrectedSource.Bottom);
            // Only PAL also drops top lines, Height / 288 * 3: a 576-line frame loses 6, a frame
            // under 288 lines loses none.
            if (_videoStandard == ANALOG_VIDEO_INPUT_STANDARD.PAL)
                rcCorrectedSource = Rectangle.FromLTRB(
                                rcCorrectedSource.Left,
                                rcCorrectedSource.Top + rcCorrectedSource.Height / 288 * 3,
                                rcCorrectedSource.Right,
                                rcCorrectedSource.Bottom);

            // calculate display ratio
            int iTmpMulVSrc, iTmpMulVDst;
            bool bIsVSideBase;
            int iTmpWindowW, iTmpWindowH;
            // The two products compare aspect ratios without division: Width*dstH >= dstW*Height
            // means the source is at least as wide in shape as the destination.
            if ((lcalleNor == CALLENOR.ZOOM) || (lcalleNor == CALLENOR.FIT))
            {
                iTmpMulVSrc = rcCorrectedSource.Width * _destRect.Height;
                iTmpMulVDst = _destRect.Width * rcCorrectedSource.Height;
                bIsVSideBase = true;
                // ZOOM cuts along the side where the source is too long: a wider source is
                // narrowed (bIsVSideBase true), a taller one is shortened.
                if (lcalleNor == CALLENOR.ZOOM)
                {
                    if (iTmpMulVSrc >= iTmpMulVDst)
                    {
                        bIsVSideBase = true;
                    }
                    else
                    {
                        bIsVSideBase = false;
                    }
                }
                else if (lcalleNor == CALLENOR.FIT)
                {
                    // FIT picks the side where the source is already no longer than the
                    // destination's shape, so the window computed below is never smaller than the
                    // source and nothing is cropped, even after integer rounding.
                    if (iTmpMulVSrc >= iTmpMulVDst)
                    {
                        bIsVSideBase = false;
                    }
                    else
                    {
                        bIsVSideBase = true;
                    }
                }

                if (bIsVSideBase)
                {
                    // Example ZOOM: a 708x480 source (after margins) with a 300x300 destination
                    // gives 708*300 >= 300*480. The window width is 480*300/300 = 480, so each
                    // side loses (708 - 480) / 2 = 114.
                    iTmpWindowW = rcCorrectedSource.Height * _destRect.Width / _destRect.Height;
                    if (rcCorrectedSource.Width - iTmpWindowW > 0)
                    {
                        // A negative Inflate moves both edges inward by half the excess, keeping
                        // the crop centred; an odd excess leaves one extra pixel of width.
                        rcCorrectedSource.Inflate(-((rcCorrectedSource.Width - iTmpWindowW) / 2), 0);
                    }
                }
                else
                {
                    // A taller source keeps its width and shrinks its height to Width*dstH/dstW,
                    // centred vertically by the Inflate below.
                    iTmpWindowH = rcCorrectedSource.Width * _destRect.Height / _destRect.Width;

                    if (rcCorrectedSource.Height - iTmpWindowH > 0)
                    {
                        rcCorrectedSource.Inflate(0, -((rcCorrectedSource.Height - iTmpWindowH) / 2));
                    }
                }
            }

            // Maps Top and Bottom from the doubled frame height back to the original lines. For
            // PAL 720x288, vert_resolution is 576, so Top 6 becomes 288*6/576 = 3 and Bottom 576
            // becomes 288. Without doubling, the ratio is 1.
            int cut_vert_top_px = (_originalSourceRect.Height * rcCorrectedSource.Top) / vert_resolution;
            int cut_vert_bottom_px = (_originalSourceRect.Height * rcCorrectedSource.Bottom) / vert_resolution;

            // Both X edges move inward to even values by up to two pixels, even when already even:
            // Left 4 or 5 becomes 6, and Right 712 or 713 becomes (356-1)*2 = 710.
            int iWorkL = ((rcCorrectedSource.Left / 2) + 1) * 2;
            int iWorkR = ((rcCorrectedSource.Right / 2) - 1) * 2;

            //left,right must be less than 1pixel(2pixel swing)
            if (iWorkR < iWorkL)
            {
                // When the source is too narrow for the inward snap, Right collapses onto Left,
                // giving zero width instead of a negative one.
                iWorkR = iWorkL;
            }

            // finalize
            rcCorrectedSource = System.Drawing.Rectangle.FromLTRB(
                iWorkL,
                cut_vert_top_px,
                iWorkR,
                cut_vert_bottom_px);

            // Trace: an NTSC 720x240 source into 800x600 uses FIT. The height doubles to 480 and
            // the margins give (4,0)-(712,480), which FIT leaves as is. Top and Bottom map to 0
            // and 240, and the edges snap to 6 and 710, so the result is (6,0)-(710,240).
            return rcCorrectedSource;
        }

        /// <summary>
        /// True when the full size is at least twice as wide as tall by integer division, e.g.
        /// 720x240 (3) or 704x288 (2), but not 720x480 or 640x360 (1). A height of zero or less
        /// returns false before any division happens.
        /// </summary>
        static public bool IsHalfHeightAdjustNeeded(Rectangle _rcFullSize)
        {
            // Adjust rectangle to include extra lines for interlacing (Half Height)
            // if those lines belong to same field.
            return !(_rcFullSize.Height <= 0 || _rcFullSize.Width / _rcFullSize.Height < 2);
        }

        /// <summary>
        /// Under the same test, doubles Top and Bottom of _rc (Left and Right are kept) and returns
        /// true; otherwise it leaves _rc as is and returns false. The decision depends only on
        /// _rcFullSize, so HalfHeightRestore with the same full size undoes exactly these calls.
        /// </summary>
        static public bool HalfHeightAdjust(Rectangle _rcFullSize, ref Rectangle _rc)
        {
            // Adjust rectangle to include extra lines for interlacing (Half Height)
            // if those lines belong to same field.
            if (_rcFullSize.Height > 0 && _rcFullSize.Width / _rcFullSize.Height >= 2)
            {
                _rc = System.Drawing.Rectangle.FromLTRB(
                    _rc.Left,
                    _rc.Top * 2,
                    _rc.Right,
                    _rc.Bottom * 2);

                return true;
            }

            return false;
        }

        /// <summary>
        /// Halves Top and Bottom with integer division, so an odd edge loses its half line: Bottom
        /// 567 becomes 283.
        /// </summary>
        static public bool HalfHeightRestore(Rectangle _rcFullSize, ref Rectangle _rc)
        {
            // Adjust rectangle to include extra lines for interlacing (Half Height)
            // if those lines belong to same field.
            if (_rcFullSize.Height > 0 && _rcFullSize.Width / _rcFullSize.Height >= 2)
            {
                _rc = System.Drawing.Rectangle.FromLTRB(
                    _rc.Left,
                    _rc.Top / 2,
                    _rc.Right,
                    _rc.Bottom / 2);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Reconciles aspect ratios in place. ZOOM crops _rcFullSizeSrc to the destination's shape,
        /// and FIT shrinks _rcFullSizeDst to the source's shape; both stay centred. Returns false
        /// only when either rectangle is Empty, which for System.Drawing means X, Y, Width and
        /// Height are all zero; other modes change nothing and return true.
        /// </summary>
        static public bool DispModeCalcRect(CALLENOR _dispmode, ref Rectangle _rcFullSizeSrc, ref Rectangle _rcFullSizeDst)
        {
            if (_rcFullSizeDst.IsEmpty || _rcFullSizeSrc.IsEmpty)
            {
                return false;
            }

            // calculate display ratio
            if ((_dispmode == CALLENOR.ZOOM) || (_dispmode == CALLENOR.FIT))
            {
                // Cross products compare the two width-to-height ratios without division; a tie
                // counts as the source being wider.
                int iTmpMulVSrc = _rcFullSizeSrc.Width * _rcFullSizeDst.Height;
                int iTmpMulVDst = _rcFullSizeDst.Width * _rcFullSizeSrc.Height;
                if (_dispmode == CALLENOR.ZOOM)
                {
                    if (iTmpMulVSrc >= iTmpMulVDst)
                    {
                        // Example: source 720x480, destination 400x400. Since 288000 >= 192000,
                        // the window width is 480*400/400 = 480, and 120 px are cut from each side
                        // of the source.
                        int iTmpWindowW = _rcFullSizeSrc.Height * _rcFullSizeDst.Width / _rcFullSizeDst.Height;
                        if (_rcFullSizeSrc.Width - iTmpWindowW > 0)
                        {
                            _rcFullSizeSrc.Inflate(-((_rcFullSizeSrc.Width - iTmpWindowW) / 2), 0);
                        }
                    }
                    else
                    {
                        // Example: source 720x480, destination 800x400. Since 288000 < 384000, the
                        // window height is 720*400/800 = 360, and Inflate(0, -60) moves Y down by
                        // 60 and trims 120 lines.
                        int iTmpWindowH = _rcFullSizeSrc.Width * _rcFullSizeDst.Height / _rcFullSizeDst.Width;
                        if (_rcFullSizeSrc.Height - iTmpWindowH > 0)
                        {
                            _rcFullSizeSrc.Inflate(0, -((_rcFullSizeSrc.Height - iTmpWindowH) / 2));
                        }
                    }
                }
                else if (_dispmode == CALLENOR.FIT)
                {
                    if (iTmpMulVSrc >= iTmpMulVDst)
                    {
                        // Example: source 720x480, destination 800x600. Since 432000 >= 384000,
                        // the picture height is 480*800/720 = 533, so the destination loses (600 -
                        // 533) / 2 = 33 lines at top and bottom and becomes 534 high.
                        int iTmpWindowH = _rcFullSizeSrc.Height * _rcFullSizeDst.Width / _rcFullSizeSrc.Width;
                        if (_rcFullSizeDst.Height - iTmpWindowH > 0)
                        {
                            _rcFullSizeDst.Inflate(0, -((_rcFullSizeDst.Height - iTmpWindowH) / 2));
                        }
                    }
                    else
                    {
                        // A taller source narrows the destination to Height*srcW/srcH: 720x480
                        // into 800x400 gives 600, trimming 100 from each side.
                        int iTmpWindowW = _rcFullSizeDst.Height * _rcFullSizeSrc.Width / _rcFullSizeSrc.Height;
                        if (_rcFullSizeDst.Width - iTmpWindowW > 0)
                        {
                            _rcFullSizeDst.Inflate(-((_rcFullSizeDst.Width - iTmpWindowW) / 2), 0);
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Moves an odd Left up one and an odd Right down one, so the span starts and ends on even
        /// X and never widens: 5..713 becomes 6..712. Top and Bottom are kept.
        /// </summary>
        static public void Keep2PixelAlignX(ref Rectangle _rc)
        {
            int iWorkL = _rc.Left;
            int iWorkR = _rc.Right;
            //Adjust to be a multiple of two.Add if it is not a multiple of EVEN.
            if ((iWorkL % 2) == 1)
            {
                iWorkL += 1;
            }
            if ((iWorkR % 2) == 1)
            {
                iWorkR -= 1;
            }
            //left,right must be less than 1pixel(2pixel swing)
            if (iWorkR < iWorkL)
            {
                // If alignment crosses the edges, the rectangle collapses to zero width: Left 5,
                // Right 5 give 6 and 4, so Right becomes 6.
                iWorkR = iWorkL;
            }

            _rc = System.Drawing.Rectangle.FromLTRB(iWorkL, _rc.Top, iWorkR, _rc.Bottom);
        }

        /// <summary>
        /// Left rounds up and Right rounds down to multiples of four, so the span never widens:
        /// 5..715 becomes 8..712.
        /// </summary>
        static public void Keep4PixelAlignX(ref Rectangle _rc)
        {
            int iWorkL = _rc.Left;
            int iWorkR = _rc.Right;

            //Adjust to be a multiple of four.Add or remove if it is not a multiple of EVEN.
            iWorkL = ((iWorkL + 3) / 4) * 4;
            iWorkR = (iWorkR / 4) * 4;

            //left,right must be less than 1pixel(4pixel swing)
            if (iWorkR < iWorkL)
            {
                // Same collapse rule: Left 9, Right 10 give 12 and 8, so Right becomes 12.
                iWorkR = iWorkL;
            }

            _rc = System.Drawing.Rectangle.FromLTRB(iWorkL, _rc.Top, iWorkR, _rc.Bottom);
        }

        /// <summary>
        /// Clamps _rc to the visible area of a frame of size _rcFullSize. Left is at least 3*W/360,
        /// and Right is at most W + cut*W/360, where cut is -4 for NTSC and -6 otherwise. For PAL
        /// only, Top is at least 3*H/288; Bottom never changes. The limits count from coordinate 0
        /// using only the full width and height, and the method returns true in every case.
        /// </summary>
        static public bool MarginCut(ANALOG_VIDEO_INPUT_STANDARD _videoStandard, Rectangle _rcFullSize, ref Rectangle _rc)
        {
            int iCornerCutW = _videoStandard == ANALOG_VIDEO_INPUT_STANDARD.NTSC ? 3 : 3;
            int iCornerCutE = _videoStandard == ANALOG_VIDEO_INPUT_STANDARD.NTSC ? -4 : -6;

            int iWorkL = _rc.Left;
            int iWorkT = _rc.Top;
            int iWorkR = _rc.Right;
            int iWorkB = _rc.Bottom;
            // Multiplication comes before division here, so a 720-wide frame gets a left limit of
            // 6 and a 704-wide one gets 2112/360 = 5.
            if (iWorkL < iCornerCutW * _rcFullSize.Width / 360)
            {
                iWorkL = iCornerCutW * _rcFullSize.Width / 360;
            }
            // For 720 wide the right limit is 712 (NTSC) or 708 (other standards); for NTSC 704,
            // -2816/360 truncates toward zero to -7, giving 697.
            if (iWorkR > _rcFullSize.Width + iCornerCutE * _rcFullSize.Width / 360)
            {
                iWorkR = _rcFullSize.Width + iCornerCutE * _rcFullSize.Width / 360;
            }

            //PAL : The height of 3 lines will not become the display object in top
            if (_videoStandard == ANALOG_VIDEO_INPUT_STANDARD.PAL)
            {
                // The top limit is 3 lines for a 288-line frame and 6 for a 576-line one.
                if (iWorkT < 3 * _rcFullSize.Height / 288)
                {
                    iWorkT = 3 * _rcFullSize.Height / 288;
                }
            }

            _rc = System.Drawing.Rectangle.FromLTRB(iWorkL, iWorkT, iWorkR, iWorkB);

            return true;
        }

        /// <summary>
        /// Rescales _rc from the full frame into the margin-cut area instead of clipping it, so
        /// each edge keeps its proportional position and a whole-frame rectangle ends up covering
        /// exactly the cut area. A non-positive full width or height returns early with _rc
        /// unchanged, before the divisions below. The method returns true in every case.
        /// </summary>
        static public bool BltCalcRectMarginCut(Rectangle _rcFullSize, ref Rectangle _rc, ANALOG_VIDEO_INPUT_STANDARD _videoStandard)
        {
            if (_rcFullSize.Width <= 0 || _rcFullSize.Height <= 0)
            {
                return true;
            }

            // margin cut.
            Rectangle rcFullSizeMarginCut = _rcFullSize;
            // rcFullSizeMarginCut starts as the whole frame, so MarginCut turns it into the
            // visible area.
            MarginCut(_videoStandard, _rcFullSize, ref rcFullSizeMarginCut);
            // Example: for an NTSC 720x480 frame at origin, the cut area is (6,0)-(712,480), which
            // is 706 wide. An edge at X 360 maps to 6 + 706*360/720 = 359, and an edge at 720 maps
            // to 712.
            _rc = System.Drawing.Rectangle.FromLTRB(
                rcFullSizeMarginCut.Left + rcFullSizeMarginCut.Width * (_rc.Left - _rcFullSize.Left) / _rcFullSize.Width,
                rcFullSizeMarginCut.Top + rcFullSizeMarginCut.Height * (_rc.Top - _rcFullSize.Top) / _rcFullSize.Height,
                rcFullSizeMarginCut.Left + rcFullSizeMarginCut.Width * (_rc.Right - _rcFullSize.Left) / _rcFullSize.Width,
                rcFullSizeMarginCut.Top + rcFullSizeMarginCut.Height * (_rc.Bottom - _rcFullSize.Top) / _rcFullSize.Height
            );

            return true;
        }

        /// <summary>
        /// Computes the area to read and the area to draw for one blit. _rcSrc arrives as the
        /// requested source area and is narrowed. The incoming value of _rcDst is replaced by the
        /// aspect-corrected destination. Returns true in every case.
        /// </summary>
        static public bool BltCalcRect(CALLENOR _dispmode,
            Rectangle _rcFullSizeSrc, ref Rectangle _rcSrc,
            Rectangle _rcFullSizeDst, ref Rectangle _rcDst,
            bool _cutMargin,
            ANALOG_VIDEO_INPUT_STANDARD _videoStandard,
            bool _src2PxlAlign, bool _dst2PxlAlign)
        {
            // Copies keep _rcFullSizeSrc and _rcFullSizeDst unchanged, so they remain the
            // reference for every adjust and restore call below and each pair decides the same
            // way.
            Rectangle rcFullSizeSrcBase = _rcFullSizeSrc;
            Rectangle rcFullSizeDstBase = _rcFullSizeDst;
            // Field-height frames are compared at frame shape: a 720x240 source base becomes
            // (0,0)-(720,480), while an 800x600 destination passes unchanged.
            HalfHeightAdjust(_rcFullSizeSrc, ref rcFullSizeSrcBase);
            HalfHeightAdjust(_rcFullSizeDst, ref rcFullSizeDstBase);
            // display ratio calc.
            DispModeCalcRect(_dispmode, ref rcFullSizeSrcBase, ref rcFullSizeDstBase);
            // _rcSrc is doubled under the same test, so it is in the same coordinates as
            // rcFullSizeSrcBase before they are intersected.
            HalfHeightAdjust(_rcFullSizeSrc, ref _rcSrc); // If the actual source frame is shorter than it should be for display ratio, we use the intersection with _rcFullSizeSrc.
            // After a ZOOM crop, this limits the request to the cropped window; a request that
            // does not overlap it becomes Rectangle.Empty.
            _rcSrc.Intersect(rcFullSizeSrcBase);

            // The destination is the whole destination after any FIT shrink: with 720x240 into
            // 800x600, it is (0,33)-(800,567).
            _rcDst = rcFullSizeDstBase;

            if (_cutMargin)
            {
                // Margins are computed on the aspect-corrected source in doubled coordinates, so
                // the PAL top limit is measured against the frame height.
                BltCalcRectMarginCut(rcFullSizeSrcBase, ref _rcSrc, _videoStandard);
            }

            // 2 pixel align.
            if (_src2PxlAlign)
            {
                // Alignment moves only the X edges.
                Keep2PixelAlignX(ref _rcSrc);
            }

            if (_dst2PxlAlign)
            {
                Keep2PixelAlignX(ref _rcDst);
            }
            // Undoes the earlier doubling using the same full sizes; in the 720x240 example the
            // source returns to its 240-line range, while the 800x600 destination is left alone.
            HalfHeightRestore(_rcFullSizeSrc, ref _rcSrc); // This line must be at the end and after 'Keep2PixelAlignX' calls.
            HalfHeightRestore(_rcFullSizeDst, ref _rcDst); // This line must be at the end and after 'Keep2PixelAlignX' calls.

            return true;
        }

        #region Convert Video Data Resolutions

        /// <summary>
        /// Looks up the pixel size of a resolution value. The LIVE_SD_*, LIVE_SIF_*,
        /// RecordedOnly_CIF, RecordedOnly_360x240, RecordedOnly_QCIF and RecordedOnly_180x120
        /// values depend on the standard: they use heights 480, 240 or 120 for NTSC and 576, 288 or
        /// 144 for PAL. Every other listed value has a fixed size. Returns Size.Empty for an
        /// UNKNOWN standard, for any standard declared after PAL, and for values without a size.
        /// </summary>
        public static Size VideoResolutionToPixels(VIDEO_DATA_RESOLUTION _resolution, ANALOG_VIDEO_INPUT_STANDARD _videoStandard)
        {
            Size retval = Size.Empty;
            // The greater-than test relies on the declared order of the enum.
            if (_videoStandard == ANALOG_VIDEO_INPUT_STANDARD.UNKNOWN || _videoStandard > ANALOG_VIDEO_INPUT_STANDARD.PAL)
            {
                return retval;
            }
            switch (_resolution)
            {
                case VIDEO_DATA_RESOLUTION.RESOLUTION_1080P:
                    retval.Width = 1920; retval.Height = 1080; break;
                case VIDEO_DATA_RESOLUTION.LIVE_VGA_4_3: retval.Width = 1280; retval.Height = 960; break;
                case VIDEO_DATA_RESOLUTION.LIVE_SVGA_4_3: retval.Width = 1024; retval.Height = 768; break;
                case VIDEO_DATA_RESOLUTION.LIVE_SVGA_HD: retval.Width = 1024; retval.Height = 576; break;
                case VIDEO_DATA_RESOLUTION.LIVE_XGA_4_3: retval.Width = 800; retval.Height = 600; break;
                case VIDEO_DATA_RESOLUTION.LIVE_XGA_HD: retval.Width = 800; retval.Height = 450; break;
                case VIDEO_DATA_RESOLUTION.LIVE_640x360: retval.Width = 640; retval.Height = 360; break;
                case VIDEO_DATA_RESOLUTION.LIVE_480x360: retval.Width = 480; retval.Height = 360; break;
                case VIDEO_DATA_RESOLUTION.LIVE_480x270: retval.Width = 480; retval.Height = 270; break;
                case VIDEO_DATA_RESOLUTION.LIVE_320x180: retval.Width = 320; retval.Height = 180; break;
                case VIDEO_DATA_RESOLUTION.LIVE_HQ_RD: retval.Width = 240; retval.Height = 180; break;
                case VIDEO_DATA_RESOLUTION.LIVE_240x135: retval.Width = 240; retval.Height = 135; break;
                case VIDEO_DATA_RESOLUTION.LIVE_RD_HD: retval.Width = 160; retval.Height = 90; break;
                case VIDEO_DATA_RESOLUTION.LIVE_SXGA_5_4: retval.Width = 1280; retval.Height = 1024; break;
                case VIDEO_DATA_RESOLUTION.LIVE_SXGA_15_10: retval.Width = 1520; retval.Height = 1136; break;
                case VIDEO_DATA_RESOLUTION.LIVE_UXGA_4_3: retval.Width = 1600; retval.Height = 1200; break;
                case VIDEO_DATA_RESOLUTION.LIVE_UXGA_16_10: retval.Width = 1920; retval.Height = 1200; break;
                case VIDEO_DATA_RESOLUTION.LIVE_QXGA_4_3: retval.Width = 2048; retval.Height = 1536; break;
                case VIDEO_DATA_RESOLUTION.LIVE_WQXGA_16_10: retval.Width = 2560; retval.Height = 1600; break;
                case VIDEO_DATA_RESOLUTION.LIVE_WQXGA_4_3: retval.Width = 2560; retval.Height = 1920; break;
                case VIDEO_DATA_RESOLUTION.LIVE_WQXGA_WIDE: retval.Width = 2592; retval.Height = 1944; break;
                case VIDEO_DATA_RESOLUTION.LIVE_720P: retval.Width = 1280; retval.Height = 720; break;
                case VIDEO_DATA_RESOLUTION.LIVE_640x480:
                    retval.Width = 640; retval.Height = 480;
                    break;
                case VIDEO_DATA_RESOLUTION.LIVE_SD_DVD:
                    // The inner default leaves Size.Empty for a standard that passed the guard but
                    // is neither NTSC nor PAL.
                    switch (_videoStandard)
                    {
                        case ANALOG_VIDEO_INPUT_STANDARD.NTSC:
                            retval.Width = 704; retval.Height = 480;
                            break;
                        case ANALOG_VIDEO_INPUT_STANDARD.PAL:
                            retval.Width = 704; retval.Height = 576;
                            break;
                        default:
                            break;
                    }
                    break;
                case VIDEO_DATA_RESOLUTION.LIVE_SD_Full:
                    switch (_videoStandard)
                    {
                        case ANALOG_VIDEO_INPUT_STANDARD.NTSC:
                            retval.Width = 720; retval.Height = 480;
                            break;
                        case ANALOG_VIDEO_INPUT_STANDARD.PAL:
                            retval.Width = 720; retval.Height = 576;
                            break;
                        default:
                            break;
                    }
                    break;
                case VIDEO_DATA_RESOLUTION.LIVE_640x240:
                    retval.Width = 640; retval.Height = 240;
                    break;
                case VIDEO_DATA_RESOLUTION.LIVE_SIF_DVD:
                    switch (_videoStandard)
                    {
                        case ANALOG_VIDEO_INPUT_STANDARD.NTSC:
                            retval.Width = 704; retval.Height = 240;
                            break;
                        case ANALOG_VIDEO_INPUT_STANDARD.PAL:
                            retval.Width = 704; retval.Height = 288;
                            break;
                        default:
                            break;
                    }
                    break;
                case VIDEO_DATA_RESOLUTION.LIVE_SIF_Full:
                    switch (_videoStandard)
                    {
                        case ANALOG_VIDEO_INPUT_STANDARD.NTSC:
                            retval.Width = 720; retval.Height = 240;
                            break;
                        case ANALOG_VIDEO_INPUT_STANDARD.PAL:
                            retval.Width = 720; retval.Height = 288;
                            break;
                        default:
                            break;
                    }
                    break;
                case VIDEO_DATA_RESOLUTION.RecordedOnly_320x240: retval.Width = 320; retval.Height = 240; break;
                case VIDEO_DATA_RESOLUTION.RecordedOnly_CIF:
                    switch (_videoStandard)
                    {
                        case ANALOG_VIDEO_INPUT_STANDARD.NTSC:
                            retval.Width = 352; retval.Height = 240;
                            break;
                        case ANALOG_VIDEO_INPUT_STANDARD.PAL:
                            retval.Width = 352; retval.Height = 288;
                            break;
                        default:
                            break;
                    }
                    break;
                case VIDEO_DATA_RESOLUTION.RecordedOnly_360x240:
                    switch (_videoStandard)
                    {
                        case ANALOG_VIDEO_INPUT_STANDARD.NTSC:
                            retval.Width = 360; retval.Height = 240;
                            break;
                        case ANALOG_VIDEO_INPUT_STANDARD.PAL:
                            retval.Width = 360; retval.Height = 288;
                            break;
                        default:
                            break;
                    }
                    break;
                case VIDEO_DATA_RESOLUTION.RecordedOnly_160x120: retval.Width = 160; retval.Height = 120; break;
                case VIDEO_DATA_RESOLUTION.RecordedOnly_QCIF:
                    switch (_videoStandard)
                    {
                        case ANALOG_VIDEO_INPUT_STANDARD.NTSC:
                            retval.Width = 176; retval.Height = 120;
                            break;
                        case ANALOG_VIDEO_INPUT_STANDARD.PAL:
                            retval.Width = 176; retval.Height = 144;
                            break;
                        default:
                            break;
                    }
                    break;
                case VIDEO_DATA_RESOLUTION.RecordedOnly_180x120:
                    switch (_videoStandard)
                    {
                        case ANALOG_VIDEO_INPUT_STANDARD.NTSC:
                            retval.Width = 180; retval.Height = 120;
                            break;
                        case ANALOG_VIDEO_INPUT_STANDARD.PAL:
                            retval.Width = 180; retval.Height = 144;
                            break;
                        default:
                            break;
                    }
                    break;
                // RESOLUTION_AUTO, LIVE_320x240, the values ending in i, and any unlisted value
                // leave Size.Empty.
                case VIDEO_DATA_RESOLUTION.RESOLUTION_AUTO:
                case VIDEO_DATA_RESOLUTION.LIVE_320x240:
                case VIDEO_DATA_RESOLUTION.LIVE_320x240i:
                case VIDEO_DATA_RESOLUTION.LIVE_640x240i:
                case VIDEO_DATA_RESOLUTION.LIVE_640x480i:
                case VIDEO_DATA_RESOLUTION.RecordedOnly_320x240i:
                default:
                    break;
            }
            return retval;
        }

        /// <summary>
        /// Reverse lookup that matches width first, then height, in separate tables for NTSC and
        /// PAL. A non-positive width or height gives RESOLUTION_AUTO; any other standard, or a size
        /// with no match, gives Unknown. Each non-empty size produced by VideoResolutionToPixels
        /// maps back to its own value under the same standard. The extra heights accepted (1088,
        /// 1184, 1952, 608, 464, 368, 272, 192, 144, 128, 96) are all multiples of 16.
        /// </summary>
        public static VIDEO_DATA_RESOLUTION PixelsToVideoResolution(Size _resolution, ANALOG_VIDEO_INPUT_STANDARD _videoStandard)
        {
            if (_resolution.Width <= 0 || _resolution.Height <= 0)
                return VIDEO_DATA_RESOLUTION.RESOLUTION_AUTO;
            VIDEO_DATA_RESOLUTION retval = VIDEO_DATA_RESOLUTION.Unknown;

            // The tables differ mainly in heights: under PAL the 704-, 720-, 352-, 360-, 176- and
            // 180-wide entries need PAL heights, while the 640-, 320- and 160-wide entries accept
            // both standards' heights.
            switch (_videoStandard)
            {
                case ANALOG_VIDEO_INPUT_STANDARD.NTSC:
                    switch (_resolution.Width)
                    {
                        case 1280:
                            if (_resolution.Height == 1024)
                                retval = VIDEO_DATA_RESOLUTION.LIVE_SXGA_5_4;
                            else if (_resolution.Height == 720)
                                retval = VIDEO_DATA_RESOLUTION.LIVE_720P;
                            else if (_resolution.Height == 960)
                                retval = VIDEO_DATA_RESOLUTION.LIVE_VGA_4_3;
                            break;
                        case 1520:
                            if (_resolution.Height == 1136)
                                retval = VIDEO_DATA_RESOLUTION.LIVE_SXGA_15_10;
                            break;
                        case 1600:
                            if (_resolution.Height == 1200 || _resolution.Height == 1184) // Close
                                retval = VIDEO_DATA_RESOLUTION.LIVE_UXGA_4_3;
                            break;
                        case 1920:
                            if (_resolution.Height == 1200 || _resolution.Height == 1184)
                                retval = VIDEO_DATA_RESOLUTION.LIVE_UXGA_16_10;
                            else if (_resolution.Height == 1080 || _resolution.Height == 1088) // Both rounded and not
                                retval = VIDEO_DATA_RESOLUTION.RESOLUTION_1080P;
                            break;
                        case 2048:
                            if (_resolution.Height == 1536)
                                retval = VIDEO_DATA_RESOLUTION.LIVE_QXGA_4_3;
                            break;
                        // These are two separate ifs, but the heights differ, so at most one
                        // matches.
                        case 2560:
                            if (_resolution.Height == 1600)
                                retval = VIDEO_DATA_RESOLUTION.LIVE_WQXGA_16_10;
                            if (_resolution.Height == 1920) // Close
                                retval = VIDEO_DATA_RESOLUTION.LIVE_WQXGA_4_3;
                            break;
                        case 2592:
                            if (_resolution.Height == 1944 || _resolution.Height == 1952) // Close
                                retval = VIDEO_DATA_RESOLUTION.LIVE_WQXGA_WIDE;
                            break;
                        case 1024:
                            if (_resolution.Height == 768)
                                retval = VIDEO_DATA_RESOLUTION.LIVE_SVGA_4_3;
                            else if (_resolution.Height == 576)
                                retval = VIDEO_DATA_RESOLUTION.LIVE_SVGA_HD;
                            break;
                        case 800:
                            if (_resolution.Height == 600 || _resolution.Height == 608)
                                retval = VIDEO_DATA_RESOLUTION.LIVE_XGA_4_3;
                            else if (_resolution.Height == 450 || _resolution.Height == 464) // Close
                                retval = VIDEO_DATA_RESOLUTION.LIVE_XGA_HD;
                            break;
                        case 640:
                            if (_resolution.Height == 480)
                                retval = VIDEO_DATA_RESOLUTION.LIVE_640x480;
                            else if (_resolution.Height == 360 || _resolution.Height == 368) // Close
                                retval = VIDEO_DATA_RESOLUTION.LIVE_640x360;
                            else if (_resolution.Height == 240)
                                retval = VIDEO_DATA_RESOLUTION.LIVE_640x240;
                            break;
                        case 704:
                            if (_resolution.Height == 480)
                                retval = VIDEO_DATA_RESOLUTION.LIVE_SD_DVD;
                            else if (_resolution.Height == 240)
                                retval = VIDEO_DATA_RESOLUTION.LIVE_SIF_DVD;
                            break;
                        case 720:
                            if (_resolution.Height == 480)
                                retval = VIDEO_DATA_RESOLUTION.LIVE_SD_Full;
                            else if (_resolution.Height == 240)
                                retval = VIDEO_DATA_RESOLUTION.LIVE_SIF_Full;
                            break;
                        case 480:
                            if (_resolution.Height == 360 || _resolution.Height == 368) // Close
                                retval = VIDEO_DATA_RESOLUTION.LIVE_480x360;
                            else if (_resolution.Height == 270 || _resolution.Height == 272) // Close
                                retval = VIDEO_DATA_RESOLUTION.LIVE_480x270;
                            break;
                        case 320:
                            if (_resolution.Height == 240)
                                retval = VIDEO_DATA_RESOLUTION.RecordedOnly_320x240;
                            else if (_resolution.Height == 180 || _resolution.Height == 192) // Close
                                retval = VIDEO_DATA_RESOLUTION.LIVE_320x180;
                            break;
                        case 352:
                            if (_resolution.Height == 240)
                                retval = VIDEO_DATA_RESOLUTION.RecordedOnly_CIF;
                            break;
                        case 360:
                            if (_resolution.Height == 240)
                                retval = VIDEO_DATA_RESOLUTION.RecordedOnly_360x240;
                            break;
                        case 240:
                            if (_resolution.Height == 180 || _resolution.Height == 192) // Close
                                retval = VIDEO_DATA_RESOLUTION.LIVE_HQ_RD;
                            else if (_resolution.Height == 135 || _resolution.Height == 144) // Close
                                retval = VIDEO_DATA_RESOLUTION.LIVE_240x135;
                            break;
                        case 160:
                            if (_resolution.Height == 120)
                                retval = VIDEO_DATA_RESOLUTION.RecordedOnly_160x120;
                            else if (_resolution.Height == 90 || _resolution.Height == 96) // Close
                                retval = VIDEO_DATA_RESOLUTION.LIVE_RD_HD;
                            break;
                        case 176:
                            if (_resolution.Height == 120)
                                retval = VIDEO_DATA_RESOLUTION.RecordedOnly_QCIF;
                            break;
                        case 180:
                            if (_resolution.Height == 120)
                                retval = VIDEO_DATA_RESOLUTION.RecordedOnly_180x120;
                            break;
                        default:
                            break;
                    }
                    break;
                case ANALOG_VIDEO_INPUT_STANDARD.PAL:
                    switch (_resolution.Width)
                    {
                        case 1280:
                            if (_resolution.Height == 1024)
                                retval = VIDEO_DATA_RESOLUTION.LIVE_SXGA_5_4;
                            else if (_resolution.Height == 720)
                                retval = VIDEO_DATA_RESOLUTION.LIVE_720P;
                            else if (_resolution.Height == 960)
                                retval = VIDEO_DATA_RESOLUTION.LIVE_VGA_4_3;
                            break;
                        case 1520:
                            if (_resolution.Height == 1136)
                                retval = VIDEO_DATA_RESOLUTION.LIVE_SXGA_15_10;
                            break;
                        case 1600:
                            if (_resolution.Height == 1200 || _resolution.Height == 1184) // Close
                                retval = VIDEO_DATA_RESOLUTION.LIVE_UXGA_4_3;
                            break;
                        case 1920:
                            if (_resolution.Height == 1200 || _resolution.Height == 1184)
                                retval = VIDEO_DATA_RESOLUTION.LIVE_UXGA_16_10; // Close
                            else if (_resolution.Height == 1080 || _resolution.Height == 1088) // Both Rounded and not
                                retval = VIDEO_DATA_RESOLUTION.RESOLUTION_1080P;
                            break;
                        case 2048:
                            if (_resolution.Height == 1536)
                                retval = VIDEO_DATA_RESOLUTION.LIVE_QXGA_4_3;
                            break;
                        case 2560:
                            if (_resolution.Height == 1600)
                                retval = VIDEO_DATA_RESOLUTION.LIVE_WQXGA_16_10;
                            if (_resolution.Height == 1920) // Close
                                retval = VIDEO_DATA_RESOLUTION.LIVE_WQXGA_4_3;
                            break;
                        case 2592:
                            if (_resolution.Height == 1944 || _resolution.Height == 1952) // Close
                                retval = VIDEO_DATA_RESOLUTION.LIVE_WQXGA_WIDE;
                            break;
                        case 1024:
                            if (_resolution.Height == 768)
                                retval = VIDEO_DATA_RESOLUTION.LIVE_SVGA_4_3;
                            else if (_resolution.Height == 576)
                                retval = VIDEO_DATA_RESOLUTION.LIVE_SVGA_HD;
                            break;
                        case 800:
                            if (_resolution.Height == 600 || _resolution.Height == 608)
                                retval = VIDEO_DATA_RESOLUTION.LIVE_XGA_4_3;
                            else if (_resolution.Height == 450 || _resolution.Height == 464) // Close
                                retval = VIDEO_DATA_RESOLUTION.LIVE_XGA_HD;
                            break;
                        case 640:
                            // Under PAL, 640 wide accepts 576 or 480 for LIVE_640x480 and 288 or
                            // 240 for LIVE_640x240, so NTSC-shaped sizes still match.
                            if (_resolution.Height == 576 || _resolution.Height == 480)
                                retval = VIDEO_DATA_RESOLUTION.LIVE_640x480;
                            else if (_resolution.Height == 360 || _resolution.Height == 368) // Close
                                retval = VIDEO_DATA_RESOLUTION.LIVE_640x360;
                            else if (_resolution.Height == 288 || _resolution.Height == 240)
                                retval = VIDEO_DATA_RESOLUTION.LIVE_640x240;
                            break;
                        case 704:
                            if (_resolution.Height == 576)
                                retval = VIDEO_DATA_RESOLUTION.LIVE_SD_DVD;
                            else if (_resolution.Height == 288)
                                retval = VIDEO_DATA_RESOLUTION.LIVE_SIF_DVD;
                            break;
                        case 720:
                            if (_resolution.Height == 576)
                                retval = VIDEO_DATA_RESOLUTION.LIVE_SD_Full;
                            else if (_resolution.Height == 288)
                                retval = VIDEO_DATA_RESOLUTION.LIVE_SIF_Full;
                            break;
                        case 480:
                            if (_resolution.Height == 360 || _resolution.Height == 368) // Close
                                retval = VIDEO_DATA_RESOLUTION.LIVE_480x360;
                            else if (_resolution.Height == 270 || _resolution.Height == 272) // Close
                                retval = VIDEO_DATA_RESOLUTION.LIVE_480x270;
                            break;
                        case 320:
                            if (_resolution.Height == 288 || _resolution.Height == 240)
                                retval = VIDEO_DATA_RESOLUTION.RecordedOnly_320x240;
                            else if (_resolution.Height == 180 || _resolution.Height == 192) // Close
                                retval = VIDEO_DATA_RESOLUTION.LIVE_320x180;
                            break;
                        case 352:
                            if (_resolution.Height == 288)
                                retval = VIDEO_DATA_RESOLUTION.RecordedOnly_CIF;
                            break;
                        case 360:
                            if (_resolution.Height == 288)
                                retval = VIDEO_DATA_RESOLUTION.RecordedOnly_360x240;
                            break;
                        case 240:
                            if (_resolution.Height == 180 || _resolution.Height == 192) // Close
                                retval = VIDEO_DATA_RESOLUTION.LIVE_HQ_RD;
                            else if (_resolution.Height == 135 || _resolution.Height == 144) // Close
                                retval = VIDEO_DATA_RESOLUTION.LIVE_240x135;
                            break;
                        case 160:
                            if (_resolution.Height == 144 || _resolution.Height == 120 || _resolution.Height == 128) // Both in PAL.
                                retval = VIDEO_DATA_RESOLUTION.RecordedOnly_160x120;
                            else if (_resolution.Height == 90 || _resolution.Height == 96) // Close
                                retval = VIDEO_DATA_RESOLUTION.LIVE_RD_HD;
                            break;
                        case 176:
                            if (_resolution.Height == 144)
                                retval = VIDEO_DATA_RESOLUTION.RecordedOnly_QCIF;
                            break;
                        case 180:
                            if (_resolution.Height == 144)
                                retval = VIDEO_DATA_RESOLUTION.RecordedOnly_180x120;
                            break;
                    }
                    break;
            }
            // Unknown remains when neither table matched.
            return retval;
        }

        #endregion Convert Video Data Resolutions
    }
}
