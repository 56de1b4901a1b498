/*
 * Applies the user's image corrections to a captured video frame and shows the result, and records
 * or clears motion-detection areas for each channel. ProccesingFirstTime copies an incoming
 * two-byte-per-pixel YUV frame into two buffers and converts one of them to 24-bit RGB in
 * rgbbuffer. It then calls ProcessingImageWithRealSize, which runs the filter chain on a copy of
 * rgbbuffer and writes the result back as YUV. The result is then either blitted through the
 * overlay or drawn from a per-channel bitmap. Methods that test InvokeRequired forward themselves
 * through Invoke before touching the buffers. SetMotionAreas holds updateSync while it writes a
 * channel's motion data, and the non-overlay path holds lockBitsSync while a channel bitmap is
 * locked.
 */
using System;
using System.Drawing;
using System.Drawing.Design;
using System.Collections;
using System.Windows.Forms;
using System.Management;
using GraphicControls.Controls.PELBETRO_Specific;
using GraphicControls.Controls.PELBETRO_Specific.Parent;
using GraphicControls;
using GraphicControls.Controls.PELBETRO_Specific.Globalization_Interface;
using CSEnvironment;
using CPPWrapper;
using System.Drawing.Imaging;
using GraphicControls.Controls.PELBETRO_Specific.Hardware_Setup;
using GraphicControls.Controls.PELBETRO_Specific.Video_Display.ImageProcessing.Filters;

namespace GraphicControls.Controls.PELBETRO_Specific.Video_Display
{
    public partial class Display : ParentUserControl, GlobalizationInterface
    {
        #region Private working methods
        /// <summary>
        /// Nearest-neighbour resize of a packed 24-bit image whose rows are exactly 3 * width bytes
        /// with no padding; _dest must hold _destWidth * _destHeight * 3 bytes. Each destination
        /// pixel copies the source pixel at ((int)(x * xFactor), (int)(y * yFactor)), so enlarging
        /// repeats rows and columns and shrinking drops them.
        /// </summary>
        private unsafe void RescaleImage(byte* _dest, byte* _src, int _sourceWidth, int _sourceHeight,
                                                int _destWidth, int _destHeight)
        {
            // Equal sizes need no sampling, so the whole buffer is copied in one block.
            if (_sourceWidth == _destWidth && _sourceHeight == _destHeight)
            {
                CSEnvironment.Win32.memcpy(_dest, _src, _destWidth * _destHeight * 3);
                return;
            }

            // These are source pixels per destination pixel. Example: 720x288 to 720x576 gives
            // xFactor 1 and yFactor 0.5, so destination rows 0 and 1 both read source row 0. The
            // reverse call gives yFactor 2 and keeps rows 0, 2, 4 and so on of the tall image.
            float xFactor = (float)_sourceWidth / (float)_destWidth;
            float yFactor = (float)_sourceHeight / (float)_destHeight;
            int width3 = 3 * _sourceWidth;

            byte* p = _src;
            for (int y = 0; y < _destHeight; y++)
            {
                p = _src + (int)(yFactor * y) * width3;
                // _dest is advanced in place, so output is written strictly row after row with no
                // gap between rows.
                for (int x = 0; x < _destWidth; x++, _dest += 3)
                {
                    // The column is picked in whole pixels and then multiplied by 3, so t always
                    // lands on the first byte of a pixel.
                    byte* t = p + 3 * (int)(x * xFactor);
                    _dest[0] = t[0];
                    _dest[1] = t[1];
                    _dest[2] = t[2];
                }
            }
        }

        /// <summary>
        /// Doubles the width of a packed YUV image of two bytes per pixel by writing each four-byte
        /// group of two pixels twice, side by side. The height is doubled too when _destHeight is
        /// exactly 2 * _sourceHeight; otherwise rows map one to one. Output rows line up only when
        /// _destWidth is 2 * _sourceWidth, because each source row of 2 * _sourceWidth bytes yields
        /// 4 * _sourceWidth bytes, which must equal step.
        /// </summary>
        private unsafe void RescaleUpYuvImage(byte* _dest, byte* _src, int _sourceWidth, int _sourceHeight,
                                                int _destWidth, int _destHeight)
        {
            if (_sourceWidth == _destWidth && _sourceHeight == _destHeight)
            {
                CSEnvironment.Win32.memcpy(_dest, _src, _destWidth * _destHeight * 2);
                return;
            }

            // step is the byte length of one destination row, used to write the duplicate row
            // directly below the current one. Example: 360x288 to 720x576 gives step 1440, and
            // each 720-byte source row fills destination rows 2y and 2y+1.
            int step = 2 * _destWidth;
            byte* p = _dest;
            byte* q = _src;
            for (int y = 0; y < _sourceHeight; y++)
            {
                // x moves by two pixels per pass because each four-byte group holds two pixels
                // that share one chroma pair.
                for (int x = 0; x < _sourceWidth; x += 2)
                {
                    p[0] = q[0];
                    p[1] = q[1];
                    p[2] = q[2];
                    p[3] = q[3];

                    p[4] = q[0];
                    p[5] = q[1];
                    p[6] = q[2];
                    p[7] = q[3];

                    if (_destHeight == 2 * _sourceHeight)
                    {
                        p[step] = q[0];
                        p[step + 1] = q[1];
                        p[step + 2] = q[2];
                        p[step + 3] = q[3];

                        p[step + 4] = q[0];
                        p[step + 5] = q[1];
                        p[step + 6] = q[2];
                        p[step + 7] = q[3];
                    }
                    p += 8;
                    q += 4;
                }

                // p has only crossed one destination row, so it also skips the duplicate row
                // written through step before the next source row starts.
                if (_destHeight == 2 * _sourceHeight)
                {
                    p += step;
                }
            }
        }

        /// <summary>
        /// Runs the correction filter chain on the RGB copy of the current frame, writes the result
        /// as YUV into pYUVBuffer, and then shows it. rgbbuffer must already hold Width * Height *
        /// 3 bytes of RGB for this frame, as ProccesingFirstTime prepares it. In overlay mode the
        /// work is done in a temporary managed array. Otherwise it is done directly in the locked
        /// pixels of the channel's bitmap in videoDataRGB, so that bitmap also ends up holding the
        /// filtered image.
        /// </summary>
        private unsafe void ProcessingImageWithRealSize(byte* pYUVBuffer, int Width, int Height)
        {
            // A null buffer leaves nowhere to write the result, so nothing is filtered or shown.
            if (pYUVBuffer == null)
                return;

            byte[] realSizeImage = null;
            if (bltMethod == BLT_METHOD.OVERLAY)
            {
                realSizeImage = new byte[Width * Height * 3];
            }
            else
            {
                // The non-overlay mode returns early unless videoDataRGB exists and already has a
                // bitmap at fullScreenView.
                if (videoDataRGB == null || videoDataRGB[fullScreenView] == null)
                    return;
            }

            // These are stage switches for the chain: all start on, then entries 3 and 4 are
            // turned off. Entries 1, 2 and 7 gate the brightness group and entry 5 gates rotation,
            // so with these values both run whenever their levels ask for it.
            bool[] flags = new bool[8];
            for (int i = 0; i < flags.Length; i++)
            {
                flags[i] = true;
            }

            flags[3] = false;
            flags[4] = false;            
            
            // rgbbuffer is pinned for the whole block so its address stays fixed while native
            // memcpy reads from it.
            fixed (byte* pSrcData = &rgbbuffer[0])
            {
                if (bltMethod == BLT_METHOD.OVERLAY)
                {
                    fixed (byte* pDest = &realSizeImage[0])
                    {
                        // The filters work in place, so the unfiltered RGB is copied out first and
                        // rgbbuffer itself is not changed by this method.
                        CSEnvironment.Win32.memcpy(pDest, pSrcData, Width * Height * 3);

                        // Image Prossing

                        // Brightness Filter + Contrast + Gamma
                        if (flags[1] && flags[2] && flags[7])
                        {
                            // Each correction is skipped at its neutral value: brightness 0,
                            // contrast 1.0 and gamma 1.0.
                            if (m_BrightValue != 0)
                            {
                                BrightnessCorrection _brightness = new BrightnessCorrection();
                                // The brightness setting is scaled by 1/100, so a setting of 25 is
                                // applied as 0.25.
                                _brightness.AdjustValue = m_BrightValue / 100.0f;
                                _brightness.Apply(pDest, Width, Height);
                            }

                            if (m_ContrastValue != 1.0f)
                            {
                                ContrastCorrection _contrast = new ContrastCorrection();
                                _contrast.Factor = m_ContrastValue;
                                _contrast.Apply(pDest, Width, Height);
                            }

                            if (m_GammaValue != 1.0f)
                            {
                                GammaCorrection _gamma = new GammaCorrection();
                                _gamma.Gamma = m_GammaValue;
                                _gamma.Apply(pDest, Width, Height);
                            }
                        }

                        // Noise Reduction
                        if (flags[4])
                        {
                            // Noise reduction, smoothing and sharpening each run whenever their
                            // level is above zero, and the level is passed on to the filter's
                            // Apply.
                            if (m_NoiseReductionLevel > 0)
                            {
                                Mean _noise = new Mean();
                                _noise.Apply(pDest, Width, Height, m_NoiseReductionLevel);
                            }
                        }
                        else
                        {
                            if (m_NoiseReductionLevel > 0)
                            {
                                Mean _noise = new Mean();
                                _noise.Apply(pDest, Width, Height, m_NoiseReductionLevel);
                            }
                        }

                        // Smoothing Filter
                        if (flags[2])
                        {
                            if (m_SmoothLevel > 0)
                            {
                                Mooth _smooth = new Mooth();
                                _smooth.Apply(pDest, Width, Height, m_SmoothLevel);
                            }
                        }
                        else
                        {
                            if (m_SmoothLevel > 0)
                            {
                                Mooth _smooth = new Mooth();
                                _smooth.Apply(pDest, Width, Height, m_SmoothLevel);
                            }
                        }

                        // Sharpness Filter
                        if (flags[3])
                        {
                            if (m_SharpLevel > 0)
                            {
                                Sharpen _sharp = new Sharpen();
                                _sharp.Apply(pDest, Width, Height, m_SharpLevel);
                            }
                        }
                        else
                        {
                            if (m_SharpLevel > 0)
                            {
                                Sharpen _sharp = new Sharpen();
                                _sharp.Apply(pDest, Width, Height, m_SharpLevel);
                            }
                        }

                        // Zoom + Deskew + Rotation
                        int _newheihgt = Height;
                        // Frames of at most 288 rows and at least 640 columns are stretched to
                        // twice their height before deskew and rotation, then shrunk back.
                        // Example: 720x288 becomes 720x576 with every row doubled, and the final
                        // rescale keeps rows 0, 2, 4 and so on, returning to 720x288.
                        if (Height <= 288 && Width >= 640)
                        {
                            _newheihgt = Height * 2;
                        }
                        
                        // Rescale Up
                        byte[] _tmpbuffer = new byte[_newheihgt * Width * 3];
                        fixed (byte* pTmp = &_tmpbuffer[0])
                        {
                            // When _newheihgt equals Height, RescaleImage only copies, so pTmp
                            // always holds the image at the size the geometric stages use.
                            RescaleImage(pTmp, pDest, Width, Height, Width, _newheihgt);

                            // deskew
                            if (Math.Abs(m_DeSkewLevel) > 0)
                            {
                                // Any non-zero deskew level, positive or negative, applies a
                                // deskew at that angle.
                                Deskew _deSkew = new Deskew();
                                _deSkew.Angle = m_DeSkewLevel;
                                _deSkew.Apply(pTmp, Width, _newheihgt);
                            }

                            // Rotate
                            if (flags[5] && m_RotateLevel != 0)
                            {
                                Rotate _rotate = new Rotate();
                                // The rotation level is negated before use, so the filter receives
                                // the opposite sign of the stored setting. The result stays in the
                                // same Width by _newheihgt buffer.
                                _rotate.Angle = -m_RotateLevel;
                                _rotate.KeepSize = true;
                                _rotate.Apply(pTmp, Width, _newheihgt);
                            }

                            // Rescale Dowm to original size
                            RescaleImage(pDest, pTmp, Width, _newheihgt, Width, Height);
                        }
                        _tmpbuffer = null;

                        // The filtered RGB is converted back into the caller's YUV buffer, which
                        // is the buffer handed to OverlayBlt below.
                        DisplayImageFilter.RGB24_to_YUV422(pDest, pYUVBuffer, Width, Height);
                    }
                }
                else
                {
                    // lockBitsSync is held from before the bitmap is chosen until after
                    // UnlockBits, so no other holder of the mutex sees the bitmap while its pixels
                    // are locked and partly filtered.
                    lockBitsSync.WaitOne();

                    // Panorama mode uses the full-screen view's slot; otherwise the slot of the
                    // channel being filtered is used.
                    int currentChannelIndex = UsedPanorama ? fullScreenView : ChannelFilter;
                    // The bitmap is created on first use and recreated when the frame size
                    // changes, so its size always matches Width by Height. The old bitmap is
                    // disposed to release its resources.
                    if (videoDataRGB[currentChannelIndex] == null)
                    {
                        videoDataRGB[currentChannelIndex] = new Bitmap(Width, Height, PixelFormat.Format24bppRgb);
                    }
                    else if (videoDataRGB[currentChannelIndex].Width != Width
                      || videoDataRGB[currentChannelIndex].Height != Height)
                    {
                        videoDataRGB[currentChannelIndex].Dispose();
                        videoDataRGB[currentChannelIndex] = new Bitmap(Width, Height, PixelFormat.Format24bppRgb);
                    }

                    BitmapData bmpData = videoDataRGB[currentChannelIndex].LockBits(new System.Drawing.Rectangle(0, 0, videoDataRGB[currentChannelIndex].Width, videoDataRGB[currentChannelIndex].Height), ImageLockMode.ReadWrite, videoDataRGB[currentChannelIndex].PixelFormat);
                    byte* pDest = (byte*)bmpData.Scan0.ToPointer();
                    // The RGB frame is copied straight into the locked pixels, so the filters
                    // below change the bitmap's own image.
                    CSEnvironment.Win32.memcpy(pDest, pSrcData, Width * Height * 3);

                    #region Using Image Processing
                    // Image Prossing

                    // Brightness Filter + Contrast + Gamma
                    if (flags[1] && flags[2] && flags[7])
                    {
                        if (m_BrightValue != 0)
                        {
                            BrightnessCorrection _brightness = new BrightnessCorrection();
                            _brightness.AdjustValue = m_BrightValue / 100.0f;
                            _brightness.Apply(pDest, Width, Height);
                        }

                        if (m_ContrastValue != 1.0f)
                        {
                            ContrastCorrection _contrast = new ContrastCorrection();
                            _contrast.Factor = m_ContrastValue;
                            _contrast.Apply(pDest, Width, Height);
                        }

                        if (m_GammaValue != 1.0f)
                        {
                            GammaCorrection _gamma = new GammaCorrection();
                            _gamma.Gamma = m_GammaValue;
                            _gamma.Apply(pDest, Width, Height);
                        }
                    }

                    // Noise Reduction
                    if (flags[4])
                    {
                        if (m_NoiseReductionLevel > 0)
                        {
                            Mean _noise = new Mean();
                            _noise.Apply(pDest, Width, Height, m_NoiseReductionLevel);
                        }
                    }
                    else
                    {
                        if (m_NoiseReductionLevel > 0)
                        {
                            Mean _noise = new Mean();
                            _noise.Apply(pDest, Width, Height, m_NoiseReductionLevel);
                        }
                    }

                    // Smoothing Filter
                    if (flags[2])
                    {
                        if (m_SmoothLevel > 0)
                        {
                            Mooth _smooth = new Mooth();
                            _smooth.Apply(pDest, Width, Height, m_SmoothLevel);
                        }
                    }
                    else
                    {
                        if (m_SmoothLevel > 0)
                        {
                            Mooth _smooth = new Mooth();
                            _smooth.Apply(pDest, Width, Height, m_SmoothLevel);
                        }
                    }

                    // Sharpness Filter
                    if (flags[3])
                    {
                        if (m_SharpLevel > 0)
                        {
                            Sharpen _sharp = new Sharpen();
                            _sharp.Apply(pDest, Width, Height, m_SharpLevel);
                        }
                    }
                    else
                    {
                        if (m_SharpLevel > 0)
                        {
                            Sharpen _sharp = new Sharpen();
                            _sharp.Apply(pDest, Width, Height, m_SharpLevel);
                        }
                    }

                    // Zoom + Deskew + Rotation
                    int _newheihgt = Height;
                    if (Height <= 288 && Width >= 640)
                    {
                        _newheihgt = Height * 2;
                    }

                    // Rescale Up
                    byte[] _tmpbuffer = new byte[_newheihgt * Width * 3];
                    fixed (byte* pTmp = &_tmpbuffer[0])
                    {
                        // This runs the same stretch, deskew, rotate and shrink sequence as the
                        // overlay path, ending in the bitmap's pixels.
                        RescaleImage(pTmp, pDest, Width, Height, Width, _newheihgt);

                        // deskew
                        if (Math.Abs(m_DeSkewLevel) > 0)
                        {
                            Deskew _deSkew = new Deskew();
                            _deSkew.Angle = m_DeSkewLevel;
                            _deSkew.Apply(pTmp, Width, _newheihgt);
                        }

                        // Rotate
                        if (flags[5] && m_RotateLevel != 0)
                        {
                            Rotate _rotate = new Rotate();
                            _rotate.Angle = -m_RotateLevel;
                            _rotate.KeepSize = true;
                            _rotate.Apply(pTmp, Width, _newheihgt);
                        }

                        // Rescale Dowm to original size
                        RescaleImage(pDest, pTmp, Width, _newheihgt, Width, Height);

                        // The YUV conversion happens here, while pDest still points at locked
                        // pixels and before UnlockBits makes that pointer invalid.
                        DisplayImageFilter.RGB24_to_YUV422(pDest, pYUVBuffer, Width, Height);
                    }

                    _tmpbuffer = null;
                    #endregion

                    // Unlocking before releasing the mutex means the bitmap is locked only while
                    // lockBitsSync is held.
                    videoDataRGB[currentChannelIndex].UnlockBits(bmpData);

                    lockBitsSync.ReleaseMutex();
                }

                realSizeImage = null;
            }

            // When no full-screen view is set, or outside panorama mode the full-screen view no
            // longer shows the filtered channel, the filter state is cleared instead of drawn. The
            // size is set to zero, ChannelFilter to -1, and both YUV buffers are dropped.
            if (FullScreenView == null ||
                !UsedPanorama && fullScreenView != ChannelFilter)
            {
                realSizeImage = null;
                VideoSizeFilter = new Size(0, 0);
                ChannelFilter = -1;
                origionalYUVbuffer = null;
                yUVbuffer = null;
                return;
            }

            if (bltMethod == BLT_METHOD.OVERLAY)
            {
                // Overlay mode sends the filtered YUV buffer to the full-screen view's screen with
                // the current colour conversion and layout.
                OverlayBlt(FullScreenView.ScreenNumber, fullScreenView, pYUVBuffer, colorConversion,
                    displayLayout);
            }
            else
            {
                // videoDataRGBChannelIndex is set to fullScreenView only for the duration of
                // DrawDisplay and is reset to -1 afterwards.
                videoDataRGBChannelIndex = fullScreenView;
               
                using (Graphics g = CreateGraphics())
                {
                    // The Graphics object is disposed at the end of the using block. The
                    // background rectangle comes from the screen that shows the full-screen view.
                    DrawDisplay(g, drawTextIfScreenIsDisabled, screens[views[fullScreenView].ScreenNumber].BackgroundRect);
                }
                
                videoDataRGBChannelIndex = -1;
            }
        }
        #endregion

        #region Color Filter
        /// <summary>
        /// Hands a new frame to processing from any thread. Off the UI thread it calls
        /// ProcessingImageDelegate through Invoke with the frame pointer boxed as an IntPtr, and
        /// does nothing if that delegate is null; on the UI thread it calls ProccesingFirstTime
        /// directly. Invoke waits for the UI thread, so bufferFrame only has to stay valid until
        /// this call returns.
        /// </summary>
        public unsafe void SetProcessingImageFirstTime(CSEnvironment.VIDEO_DATA_RESOLUTION type, byte* bufferFrame, Size _video_size)
        {
            if (this.InvokeRequired)
            {
                if (ProcessingImageDelegate != null)
                    Invoke(ProcessingImageDelegate, new object[]{type, (IntPtr)bufferFrame, _video_size});
            }
            else
                ProccesingFirstTime(type, bufferFrame, _video_size);
        }

        /// <summary>
        /// Builds the filtering buffers from a raw frame of _video_size pixels at two bytes each.
        /// origionalYUVbuffer keeps the unfiltered frame, yUVbuffer receives the filtered one, and
        /// rgbbuffer holds the RGB version the filters start from. Off the UI thread it instead
        /// sends a SET_FS_IMAGE_BUFFER action with the same arguments through SetDisplayDelegate.
        /// New arrays are allocated on every call. Example: 720x576 gives 829440 YUV bytes and
        /// 1244160 RGB bytes.
        /// </summary>
        public unsafe void ProccesingFirstTime(CSEnvironment.VIDEO_DATA_RESOLUTION type, byte* bufferFrame, Size _video_size)
        {
            if (this.InvokeRequired)
            {
                if (SetDisplayDelegate != null)
                    Invoke(SetDisplayDelegate,
                        new object[]
                        {
                            this,
                            new ThreadDisplayEventArgs(DISPLAY_ACTION.SET_FS_IMAGE_BUFFER, type,
                                                           (IntPtr)bufferFrame, _video_size)
                        });
            }
            else
            {
                Type_resolutionForProssing = type;

                Size _size = _video_size;

                int datasize = _size.Width * _size.Height * 2;
                #region Image Processing
                origionalYUVbuffer = new byte[datasize];
                #endregion
                yUVbuffer = new byte[datasize];
                yUVbuffer_size = _size;
                int w = _size.Width;
                int h = _size.Height;

                #region Image Processing
                rgbbuffer = new byte[w * h * 3];
                #endregion

                // Both YUV arrays are pinned while native memcpy writes into them.
                fixed (byte* pDest = &origionalYUVbuffer[0])
                {
                    CSEnvironment.Win32.memcpy(pDest, bufferFrame, datasize);

                    fixed (byte* pDestYUV = &yUVbuffer[0])
                    {
                        CSEnvironment.Win32.memcpy(pDestYUV, bufferFrame, datasize);

                        #region Image Processing
                        fixed (byte* pRGB24 = &rgbbuffer[0])
                        {
                            // The RGB copy is made from yUVbuffer before filtering, while it still
                            // equals the original frame.
                            DisplayImageFilter.YUV422_to_RGB24(pDestYUV, pRGB24, _size.Width, _size.Height);
                        }

                        // Filtering writes its YUV result over yUVbuffer, the same array the RGB
                        // was just made from, which leaves origionalYUVbuffer as the only
                        // unfiltered copy.
                        ProcessingImageWithRealSize(pDestYUV, w, h);
                        #endregion
                        // NeedImageForProcessing is cleared only after the frame has been filtered
                        // and shown.
                        NeedImageForProcessing = false;
                    }
                }
            }            
        }

        /// <summary>
        /// Sets the processing status from Flag, then re-runs the filter chain into the given YUV
        /// buffer. rgbbuffer still supplies the source pixels, so the result is the current
        /// settings applied to the last frame prepared by ProccesingFirstTime. It returns true in
        /// every case.
        /// </summary>
        unsafe bool ImageFilter(byte* YUVBuffer, int nWidth, int nHeight, TYPEPROCESSINGIMAGE_ONSEARCH Flag)
        {
            SetCurrentStatusForProcessing(Flag);

            ProcessingImageWithRealSize(YUVBuffer, nWidth, nHeight);

            return true;
        }
        #endregion

        /// <summary>
        /// Off the UI thread it invokes setMotionAreasDelegate with a SetMotionAreasEventArgs and
        /// drops the update if that delegate is null; on the UI thread it calls SetMotionAreas
        /// directly.
        /// </summary>
        public void SetMotionAreasMT(int _channel, int _tickCount, ArrayList _motionAreas)
        {
            if (this.InvokeRequired)
            {
                if (setMotionAreasDelegate != null)
                    Invoke(setMotionAreasDelegate, new object[]
                    {
                        this,
                        new SetMotionAreasEventArgs(_channel, _tickCount, _motionAreas)
                    });
            }
            else
                SetMotionAreas(this, new SetMotionAreasEventArgs(_channel, _tickCount, _motionAreas));
        }

        /// <summary>
        /// Stores the motion areas reported for channel e.Channel on the MotionChannelInfo taken
        /// from arrayAllMotionAreas, marks it new and times status changes. e.Channel is used
        /// directly as the index.
        /// </summary>
        public void SetMotionAreas(object sender, SetMotionAreasEventArgs e)
        {
            updateSync.WaitOne();

            // Without a window handle the update is dropped. The mutex is released on this path
            // too, since returning while holding it would block later callers.
            if (!IsHandleCreated && this.Handle == IntPtr.Zero)
            {
                updateSync.ReleaseMutex();
                return;
            }

            int currentChannelIndex = e.Channel;

            // DateTime ticks are 100 ns each, so 10000000 below is one second.
            long currentTickCount = DateTime.Now.Ticks;
            ArrayList motionAreas = e.MotionAreas;

            MotionChannelInfo tmp = (MotionChannelInfo) arrayAllMotionAreas[currentChannelIndex];
            tmp.channelId = currentChannelIndex;
            tmp.isNew = true;
            tmp.oldState = true;
            // StatusChange is true once one second or more has passed since lTickCount, and only
            // then is lTickCount moved to now. Example: updates every 0.3 s give false at 0.3, 0.6
            // and 0.9 s, then true at 1.2 s, when the stamp restarts.
            tmp.StatusChange = (currentTickCount - tmp.lTickCount < 10000000) ? false : true;
            if (tmp.StatusChange)
                tmp.lTickCount = currentTickCount;
            // The ArrayList reference from the event args is kept as it is, not copied.
            tmp.arrayMotionAreas = motionAreas;

            updateSync.ReleaseMutex();                
        }

        /// <summary>
        /// Off the UI thread this sends a CLEAR_MOTION_DETECTION_RECTS action through
        /// SetDisplayDelegate instead of calling ResetMotionArea, and does nothing if that delegate
        /// is null. On the UI thread it calls ResetMotionArea.
        /// </summary>
        public void ResetMotionAreaMT()
        {
            if (this.InvokeRequired)
            {
                if (SetDisplayDelegate != null)
                    Invoke(SetDisplayDelegate,
                        new object[] {this, new ThreadDisplayEventArgs(DISPLAY_ACTION.CLEAR_MOTION_DETECTION_RECTS)});
            }
            else
            {
                ResetMotionArea();
            }
        }

        /// <summary>
        /// Clears the motion state of the channel shown on each screen: flags off, display count
        /// zero and time stamp zero. The area list is kept, but each TrackerPercentInfo has its
        /// start and size percentages set to zero. Every entry must be a TrackerPercentInfo, or the
        /// cast throws.
        /// </summary>
        public void ResetMotionArea()
        {
            for (int i = 0; i < screens.Length; i++)
            {
                // The channel comes from the view assigned to the screen, so channels not shown on
                // any screen are left as they are.
                int currentChannelIndex = views[screens[i].ViewNumber].ChannelAttr.Index;

                MotionChannelInfo tmp = (MotionChannelInfo) arrayAllMotionAreas[currentChannelIndex];
                tmp.channelId = currentChannelIndex;
                tmp.isNew = false;
                tmp.oldState = false;
                tmp.DisplayCount = 0;
                tmp.StatusChange = false;
                // A zero lTickCount makes the next SetMotionAreas see more than a second elapsed
                // and report a status change.
                tmp.lTickCount = 0;

                if (tmp.arrayMotionAreas != null)
                {
                    for (int j = 0; j < tmp.arrayMotionAreas.Count; j++)
                    {
                        ((TrackerPercentInfo) tmp.arrayMotionAreas[j]).nPercentStartX =
                            ((TrackerPercentInfo) tmp.arrayMotionAreas[j]).nPercentStartY = 0;
                        ((TrackerPercentInfo) tmp.arrayMotionAreas[j]).nPercentSizeWidth =
                            ((TrackerPercentInfo) tmp.arrayMotionAreas[j]).nPercentSizeHeight = 0;
                    }
                }
            }
        }

        /// <summary>
        /// Queries WMI for the name of every video controller. It returns true when a name carries
        /// a number above 1050 after " x" or, if that is absent, after " hd ". The number runs from
        /// that position to the next space or to the end of the name. Example: the lowercased name
        /// "card x1300 pro" gives "1300", which is above 1050, so the result is true. Any
        /// exception, including text that int.Parse rejects, ends the whole search with false.
        /// </summary>
        private bool IsATIx1000Series()
        {
            //check for presense of the ATI cards
            try
            {
                ManagementObjectSearcher _searcher = new ManagementObjectSearcher("SELECT Name FROM Win32_VideoController");
                foreach (ManagementObject _obj in _searcher.Get())
                {
                    PropertyDataCollection _props = _obj.Properties;
                    PropertyData p = _props["Name"];
                    string captionS = p.Value.ToString().ToLower();
                    // IndexOf returns -1 when the text is absent, so a position of 1 here, or 3
                    // below, means the marker was not found. The + 2 and + 4 step past the marker
                    // to the first digit.
                    int x1000pos = captionS.IndexOf(" x") + 2;
                    if (x1000pos == 1)
                    {
                        x1000pos = captionS.IndexOf(" hd ")+4;
                        // Names with neither marker are skipped.
                        if (x1000pos == 3)
                            continue;
                    }

                    int spaceIdx = captionS.IndexOf(" ", x1000pos);
                    if (spaceIdx == -1)
                    {
                        string _valuestr = captionS.Substring(x1000pos);
                        if (int.Parse(_valuestr) > 1050)
                            return true;
                    }
                    else
                    {
                        // A space right at the start position leaves no digits, so that name is
                        // not counted.
                        if (spaceIdx > x1000pos)
                        {
                            string _valuestr = captionS.Substring(x1000pos, spaceIdx - x1000pos);
                            if (int.Parse(_valuestr) > 1050)
                            {
                                return true;
                            }
                        }
                    }
                }
            }
            catch (Exception) 
            {}

            return false;
        }

        /// <summary>
        /// Routes capture-card input settings and the hardware setup as an
        /// UPDATE_RECORDING_DISPLAY_INFO action. Off the UI thread the action goes through
        /// SetDisplayDelegate only when the handle exists and the delegate is set; otherwise the
        /// update is dropped. On the UI thread SetDisplay is called directly with the same
        /// arguments.
        /// </summary>
        public void UpdateRecordingDisplayInformation(CPPWrapper.CSCaptureCardVideoInputSettingsAll csCaptureCardVideoInputSettingsAll, HardwareSetup hardwareSetup)
        {
            if (this.InvokeRequired)
            {
                if (IsHandleCreated && SetDisplayDelegate != null)
                    Invoke(SetDisplayDelegate,
                        new object[]
                        {
                            this,
                            new ThreadDisplayEventArgs(DISPLAY_ACTION.UPDATE_RECORDING_DISPLAY_INFO, csCaptureCardVideoInputSettingsAll, hardwareSetup, Size.Empty)
                        });
            }
            else
                SetDisplay(this, new ThreadDisplayEventArgs(DISPLAY_ACTION.UPDATE_RECORDING_DISPLAY_INFO, csCaptureCardVideoInputSettingsAll, hardwareSetup, Size.Empty));
        }
    }

}
