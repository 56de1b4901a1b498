/*
 * Moves decoded video frames of one channel into a tile of the DirectDraw overlay shown by the
 * Display control, and provides the raw byte copiers used for that. OverlayBlt checks that the
 * primary and overlay surfaces exist and picks the tile by layout and screen index. It then either
 * locks the primary surface and writes pixels itself, or hands the frame to _BltOverlay when
 * canUseBltOverlayResample is set. The static copy helpers work on packed two-byte-per-pixel rows
 * addressed by raw pointers and pitches, so the caller must hold the surface lock while they run
 * and size rectangles to fit the buffers. The scaling helpers drop or average source rows and
 * pixel groups to shrink a frame by two or four.
 */
namespace GraphicControls.Controls.PELBETRO_Specific.Video_Display
{
	using System.Drawing;
	using System.Windows.Forms;
	using System.Resources;


	using GraphicControls.Controls.PELBETRO_Specific.Globalization_Interface;
	using GraphicControls.Controls.PELBETRO_Specific.Parent;

	public partial class Display : ParentUserControl, GlobalizationInterface
	{
		/// <summary>
		/// Returns false when a required surface is missing, the screen index is outside the
		/// layout's range, or a lock, unlock or _BltOverlay call fails. It returns true otherwise,
		/// including for layouts not listed. _screen selects the tile rectangle in
		/// ddVars.OverlayCopyDestRects and the destination pointer in screens. _channelIndex
		/// selects the view whose resolution sizes the source frame.
		/// </summary>
		private unsafe bool OverlayBlt(int _screen, int _channelIndex, byte * _videoData, CSEnvironment.RAW_VIDEO_DATA_FOURCC _format,
									   DISPLAY_LAYOUT _layout)
		{
			try
			{
				// All three must exist before anything is written; the screen's SurfacePointer is
				// the destination address for the hand copies below.
				if(!ddWrapper.IsSurfaceCreated(DirectDrawWrapper.SURFACE_TYPE.SURFACE_TYPE_PRIMARY) ||
				    screens[_screen].SurfacePointer == null                                         ||
				    !ddWrapper.IsSurfaceCreated(DirectDrawWrapper.SURFACE_TYPE.SURFACE_TYPE_OVERLAY))
					return false;
				// Each layout follows the same shape: range-check _screen, then choose a software
				// copy, _BltOverlay, or the RACER-specific handling.
				switch(_layout)
				{
					case DISPLAY_LAYOUT.CHANNELS_4:
					{
						// This layout has four tiles, so valid indices are 0 to 3; the later
						// layouts check their own ranges the same way.
						if(_screen < 0 || _screen > 3)
							return false;
						// Without hardware resampling the frame is copied in software. The whole
						// overlay rectangle is locked, and BltByHand converts with colorConversion
						// and scales the full source frame (0,0 to channel width and height) into
						// this screen's tile. It uses the pitch read from ddVars.overlaySD, the
						// descriptor handed to the lock, and the surface is then unlocked.
						if(!canUseBltOverlayResample)
						{
							if(!ddWrapper.LockSurface(DirectDrawWrapper.SURFACE_TYPE.SURFACE_TYPE_PRIMARY, ddVars.OverlayRect, ddVars.overlaySD))
								return false;
							BltByHand(screens[_screen].SurfacePointer, _videoData, colorConversion, _format,
									  ddVars.OverlayCopyDestRects[_screen], Rectangle.FromLTRB(0, 0, views[_channelIndex].ChannelAttr.Resolution.Width, views[_channelIndex].ChannelAttr.Resolution.Height),
									  ddVars.overlaySD.lPitch);
							if(!ddWrapper.UnlockSurface(DirectDrawWrapper.SURFACE_TYPE.SURFACE_TYPE_PRIMARY, ddVars.OverlayRect))
								return false;
						}
						else if(dvrSystem != CSEnvironment.DVR_SYSTEM.DVR_SYSTEM_RACER)
						{
							// Hardware path: _BltOverlay does the whole transfer, and its failure
							// makes this method return false.
							if(!_BltOverlay(_screen, _channelIndex, _videoData, _format, _layout))
								return false;
						}
						else if(dvrSystem == CSEnvironment.DVR_SYSTEM.DVR_SYSTEM_RACER)
						{
							// The RACER system branches on the view's resolution rather than on
							// resampling support; full resolution writes nothing here.
							switch(views[_channelIndex].ViewResolution)
							{
								case CSEnvironment.VIDEO_DATA_RESOLUTION.VDR_FULL_RESOLUTION:
								{
									break;
								}
								case CSEnvironment.VIDEO_DATA_RESOLUTION.VDR_THREEQUARTER_RESOLUTION:
								{
									if(!ddWrapper.LockSurface(DirectDrawWrapper.SURFACE_TYPE.SURFACE_TYPE_PRIMARY, ddVars.OverlayCopyDestRects[_screen], ddVars.offscreenSD))
										return false;
									if(!ddWrapper.UnlockSurface(DirectDrawWrapper.SURFACE_TYPE.SURFACE_TYPE_PRIMARY, ddVars.OverlayCopyDestRects[_screen]))
										return false;
									break;
								}
								case CSEnvironment.VIDEO_DATA_RESOLUTION.VDR_HALF_RESOLUTION:
								{
									// Locks only this tile's rectangle, so the pitch comes from
									// ddVars.offscreenSD. CopyOne2One treats colorConversion as
									// the destination format and _format as the source format; it
									// copies straight when they match and otherwise converts only
									// NV12 to YUYV.
									if(!ddWrapper.LockSurface(DirectDrawWrapper.SURFACE_TYPE.SURFACE_TYPE_PRIMARY, ddVars.OverlayCopyDestRects[_screen], ddVars.offscreenSD))
										return false;
									CopyOne2One(screens[_screen].SurfacePointer, _videoData, colorConversion, _format,
												views[_channelIndex].ChannelAttr.Resolution, ddVars.offscreenSD.lPitch);
									if(!ddWrapper.UnlockSurface(DirectDrawWrapper.SURFACE_TYPE.SURFACE_TYPE_PRIMARY, ddVars.OverlayCopyDestRects[_screen]))
										return false;
									break;
								}
								case CSEnvironment.VIDEO_DATA_RESOLUTION.VDR_QUARTER_RESOLUTION:
								{
									if(!ddWrapper.LockSurface(DirectDrawWrapper.SURFACE_TYPE.SURFACE_TYPE_PRIMARY, ddVars.OverlayCopyDestRects[_screen], ddVars.offscreenSD))
										return false;
									if(!ddWrapper.UnlockSurface(DirectDrawWrapper.SURFACE_TYPE.SURFACE_TYPE_PRIMARY, ddVars.OverlayCopyDestRects[_screen]))
										return false;
									break;
								}
							}
						}
						break;
					}
					case DISPLAY_LAYOUT.CHANNELS_6:
					{
						if(_screen < 0 || _screen > 5)
							return false;
						if(!canUseBltOverlayResample)
						{
							if(!ddWrapper.LockSurface(DirectDrawWrapper.SURFACE_TYPE.SURFACE_TYPE_PRIMARY, ddVars.OverlayRect, ddVars.overlaySD))
								return false;
							BltByHand(screens[_screen].SurfacePointer, _videoData, colorConversion, _format,
									  ddVars.OverlayCopyDestRects[_screen], Rectangle.FromLTRB(0, 0, views[_channelIndex].ChannelAttr.Resolution.Width, views[_channelIndex].ChannelAttr.Resolution.Height),
									  ddVars.overlaySD.lPitch);
							if(!ddWrapper.UnlockSurface(DirectDrawWrapper.SURFACE_TYPE.SURFACE_TYPE_PRIMARY, ddVars.OverlayRect))
								return false;
						}
						else if(dvrSystem != CSEnvironment.DVR_SYSTEM.DVR_SYSTEM_RACER)
						{
							if(!_BltOverlay(_screen, _channelIndex, _videoData, _format, _layout))
								return false;
						}
						else if(dvrSystem == CSEnvironment.DVR_SYSTEM.DVR_SYSTEM_RACER)
						{
							// In the six-tile layout, screen 0 and screens 1 to 5 are handled in
							// separate branches; only the branch for screens 1 to 5 copies pixels
							// for half-resolution views.
							if(_screen == 0)
							{
								switch(views[_channelIndex].ViewResolution)
								{
									case CSEnvironment.VIDEO_DATA_RESOLUTION.VDR_FULL_RESOLUTION:
									{
										break;
									}
									case CSEnvironment.VIDEO_DATA_RESOLUTION.VDR_THREEQUARTER_RESOLUTION:
									{
										if(!ddWrapper.LockSurface(DirectDrawWrapper.SURFACE_TYPE.SURFACE_TYPE_PRIMARY, ddVars.OverlayCopyDestRects[_screen], ddVars.offscreenSD))
											return false;
										if(!ddWrapper.UnlockSurface(DirectDrawWrapper.SURFACE_TYPE.SURFACE_TYPE_PRIMARY, ddVars.OverlayCopyDestRects[_screen]))
											return false;
										break;
									}
									case CSEnvironment.VIDEO_DATA_RESOLUTION.VDR_HALF_RESOLUTION:
									{
										if(!ddWrapper.LockSurface(DirectDrawWrapper.SURFACE_TYPE.SURFACE_TYPE_PRIMARY, ddVars.OverlayCopyDestRects[_screen], ddVars.offscreenSD))
											return false;
										if(!ddWrapper.UnlockSurface(DirectDrawWrapper.SURFACE_TYPE.SURFACE_TYPE_PRIMARY, ddVars.OverlayCopyDestRects[_screen]))
											return false;
										break;
									}
									case CSEnvironment.VIDEO_DATA_RESOLUTION.VDR_QUARTER_RESOLUTION:
									{
										if(!ddWrapper.LockSurface(DirectDrawWrapper.SURFACE_TYPE.SURFACE_TYPE_PRIMARY, ddVars.OverlayCopyDestRects[_screen], ddVars.offscreenSD))
											return false;
										if(!ddWrapper.UnlockSurface(DirectDrawWrapper.SURFACE_TYPE.SURFACE_TYPE_PRIMARY, ddVars.OverlayCopyDestRects[_screen]))
											return false;
										break;
									}
								}
							}
							else if(_screen >= 1 && _screen < 6)
							{
								switch(views[_channelIndex].ViewResolution)
								{
									case CSEnvironment.VIDEO_DATA_RESOLUTION.VDR_FULL_RESOLUTION:
									{
										break;
									}
									case CSEnvironment.VIDEO_DATA_RESOLUTION.VDR_THREEQUARTER_RESOLUTION:
									{
										if(!ddWrapper.LockSurface(DirectDrawWrapper.SURFACE_TYPE.SURFACE_TYPE_PRIMARY, ddVars.OverlayCopyDestRects[_screen], ddVars.offscreenSD))
											return false;
										if(!ddWrapper.UnlockSurface(DirectDrawWrapper.SURFACE_TYPE.SURFACE_TYPE_PRIMARY, ddVars.OverlayCopyDestRects[_screen]))
											return false;
										break;
									}
									case CSEnvironment.VIDEO_DATA_RESOLUTION.VDR_HALF_RESOLUTION:
									{
										if(!ddWrapper.LockSurface(DirectDrawWrapper.SURFACE_TYPE.SURFACE_TYPE_PRIMARY, ddVars.OverlayCopyDestRects[_screen], ddVars.offscreenSD))
											return false;
										CopyOne2One(screens[_screen].SurfacePointer, _videoData, colorConversion, _format,
													views[_channelIndex].ChannelAttr.Resolution, ddVars.offscreenSD.lPitch);
										if(!ddWrapper.UnlockSurface(DirectDrawWrapper.SURFACE_TYPE.SURFACE_TYPE_PRIMARY, ddVars.OverlayCopyDestRects[_screen]))
											return false;
										break;
									}
									case CSEnvironment.VIDEO_DATA_RESOLUTION.VDR_QUARTER_RESOLUTION:
									{
										if(!ddWrapper.LockSurface(DirectDrawWrapper.SURFACE_TYPE.SURFACE_TYPE_PRIMARY, ddVars.OverlayCopyDestRects[_screen], ddVars.offscreenSD))
											return false;
										if(!ddWrapper.UnlockSurface(DirectDrawWrapper.SURFACE_TYPE.SURFACE_TYPE_PRIMARY, ddVars.OverlayCopyDestRects[_screen]))
											return false;
										break;
									}
								}
							}
						}
						break;
					}
					case DISPLAY_LAYOUT.CHANNELS_9:
					{
						if(_screen < 0 || _screen > 8)
							return false;
						if(!canUseBltOverlayResample)
						{
							if(!ddWrapper.LockSurface(DirectDrawWrapper.SURFACE_TYPE.SURFACE_TYPE_PRIMARY, ddVars.OverlayRect, ddVars.overlaySD))
								return false;
							BltByHand(screens[_screen].SurfacePointer, _videoData, colorConversion, _format,
									  ddVars.OverlayCopyDestRects[_screen], Rectangle.FromLTRB(0, 0, views[_channelIndex].ChannelAttr.Resolution.Width, views[_channelIndex].ChannelAttr.Resolution.Height),
									  ddVars.overlaySD.lPitch);
							if(!ddWrapper.UnlockSurface(DirectDrawWrapper.SURFACE_TYPE.SURFACE_TYPE_PRIMARY, ddVars.OverlayRect))
								return false;
						}
						else if(dvrSystem != CSEnvironment.DVR_SYSTEM.DVR_SYSTEM_RACER)
						{
							if(!_BltOverlay(_screen, _channelIndex, _videoData, _format, _layout))
								return false;
						}
						else if(dvrSystem == CSEnvironment.DVR_SYSTEM.DVR_SYSTEM_RACER)
						{
							switch(views[_channelIndex].ViewResolution)
							{
								case CSEnvironment.VIDEO_DATA_RESOLUTION.VDR_FULL_RESOLUTION:
								{
									break;
								}
								case CSEnvironment.VIDEO_DATA_RESOLUTION.VDR_THREEQUARTER_RESOLUTION:
								{
									if(!ddWrapper.LockSurface(DirectDrawWrapper.SURFACE_TYPE.SURFACE_TYPE_PRIMARY, ddVars.OverlayCopyDestRects[_screen], ddVars.offscreenSD))
										return false;
									if(!ddWrapper.UnlockSurface(DirectDrawWrapper.SURFACE_TYPE.SURFACE_TYPE_PRIMARY, ddVars.OverlayCopyDestRects[_screen]))
										return false;
									break;
								}
								case CSEnvironment.VIDEO_DATA_RESOLUTION.VDR_HALF_RESOLUTION:
								{
									if(!ddWrapper.LockSurface(DirectDrawWrapper.SURFACE_TYPE.SURFACE_TYPE_PRIMARY, ddVars.OverlayCopyDestRects[_screen], ddVars.offscreenSD))
										return false;
									CopyOne2One(screens[_screen].SurfacePointer, _videoData, colorConversion, _format,
												views[_channelIndex].ChannelAttr.Resolution, ddVars.offscreenSD.lPitch);
									if(!ddWrapper.UnlockSurface(DirectDrawWrapper.SURFACE_TYPE.SURFACE_TYPE_PRIMARY, ddVars.OverlayCopyDestRects[_screen]))
										return false;
									break;
								}
								case CSEnvironment.VIDEO_DATA_RESOLUTION.VDR_QUARTER_RESOLUTION:
								{
									if(!ddWrapper.LockSurface(DirectDrawWrapper.SURFACE_TYPE.SURFACE_TYPE_PRIMARY, ddVars.OverlayCopyDestRects[_screen], ddVars.offscreenSD))
										return false;
									if(!ddWrapper.UnlockSurface(DirectDrawWrapper.SURFACE_TYPE.SURFACE_TYPE_PRIMARY, ddVars.OverlayCopyDestRects[_screen]))
										return false;
									break;
								}
							}
						}
						break;
					}
					// From ten tiles upward there is no RACER-specific branch: when resampling is
					// available, _BltOverlay handles every system.
					case DISPLAY_LAYOUT.CHANNELS_10:
					{
						if(_screen < 0 || _screen > 9)
							return false;
						if(!canUseBltOverlayResample)
						{
							if(!ddWrapper.LockSurface(DirectDrawWrapper.SURFACE_TYPE.SURFACE_TYPE_PRIMARY, ddVars.OverlayRect, ddVars.overlaySD))
								return false;
							BltByHand(screens[_screen].SurfacePointer, _videoData, colorConversion, _format,
									  ddVars.OverlayCopyDestRects[_screen], Rectangle.FromLTRB(0, 0, views[_channelIndex].ChannelAttr.Resolution.Width, views[_channelIndex].ChannelAttr.Resolution.Height),
									  ddVars.overlaySD.lPitch);
							if(!ddWrapper.UnlockSurface(DirectDrawWrapper.SURFACE_TYPE.SURFACE_TYPE_PRIMARY, ddVars.OverlayRect))
								return false;
						}
						else if(!_BltOverlay(_screen, _channelIndex, _videoData, _format, _layout))
							return false;
						break;
					}
					case DISPLAY_LAYOUT.CHANNELS_13:
					{
						// Unlike the other layouts, an index outside 0 to 12 is not rejected here;
						// nothing is drawn and the method falls through to return true.
						if(_screen >= 0 && _screen <= 12)
						{
							if(!canUseBltOverlayResample)
							{
								if(!ddWrapper.LockSurface(DirectDrawWrapper.SURFACE_TYPE.SURFACE_TYPE_PRIMARY, ddVars.OverlayRect, ddVars.overlaySD))
									return false;
								BltByHand(screens[_screen].SurfacePointer, _videoData, colorConversion, _format,
										  ddVars.OverlayCopyDestRects[_screen], Rectangle.FromLTRB(0, 0, views[_channelIndex].ChannelAttr.Resolution.Width, views[_channelIndex].ChannelAttr.Resolution.Height),
										  ddVars.overlaySD.lPitch);
								if(!ddWrapper.UnlockSurface(DirectDrawWrapper.SURFACE_TYPE.SURFACE_TYPE_PRIMARY, ddVars.OverlayRect))
									return false;
							}
							else if(!_BltOverlay(_screen, _channelIndex, _videoData, _format, _layout))
								return false;
						}
						break;
					}
					case DISPLAY_LAYOUT.CHANNELS_16:
					{
						if(_screen < 0 || _screen > 15)
							return false;
						if(!canUseBltOverlayResample)
						{
							if(!ddWrapper.LockSurface(DirectDrawWrapper.SURFACE_TYPE.SURFACE_TYPE_PRIMARY, ddVars.OverlayRect, ddVars.overlaySD))
								return false;
							BltByHand(screens[_screen].SurfacePointer, _videoData, colorConversion, _format,
									  ddVars.OverlayCopyDestRects[_screen], Rectangle.FromLTRB(0, 0, views[_channelIndex].ChannelAttr.Resolution.Width, views[_channelIndex].ChannelAttr.Resolution.Height),
									  ddVars.overlaySD.lPitch);
							if(!ddWrapper.UnlockSurface(DirectDrawWrapper.SURFACE_TYPE.SURFACE_TYPE_PRIMARY, ddVars.OverlayRect))
								return false;
						}
						else if(!_BltOverlay(_screen, _channelIndex, _videoData, _format, _layout))
							return false;
						break;
					}
					case DISPLAY_LAYOUT.CHANNELS_25:
					{
						if(_screen < 0 || _screen > 24)
							return false;
						if(!canUseBltOverlayResample)
						{
							if(!ddWrapper.LockSurface(DirectDrawWrapper.SURFACE_TYPE.SURFACE_TYPE_PRIMARY, ddVars.OverlayRect, ddVars.overlaySD))
								return false;
							BltByHand(screens[_screen].SurfacePointer, _videoData, colorConversion, _format,
									  ddVars.OverlayCopyDestRects[_screen], Rectangle.FromLTRB(0, 0, views[_channelIndex].ChannelAttr.Resolution.Width, views[_channelIndex].ChannelAttr.Resolution.Height),
									  ddVars.overlaySD.lPitch);
							if(!ddWrapper.UnlockSurface(DirectDrawWrapper.SURFACE_TYPE.SURFACE_TYPE_PRIMARY, ddVars.OverlayRect))
								return false;
						}
						else if(!_BltOverlay(_screen, _channelIndex, _videoData, _format, _layout))
							return false;
						break;
					}
					case DISPLAY_LAYOUT.CHANNELS_36:
					{
						if(_screen < 0 || _screen > 35)
							return false;
						if(!canUseBltOverlayResample)
						{
							if(!ddWrapper.LockSurface(DirectDrawWrapper.SURFACE_TYPE.SURFACE_TYPE_PRIMARY, ddVars.OverlayRect, ddVars.overlaySD))
								return false;
							BltByHand(screens[_screen].SurfacePointer, _videoData, colorConversion, _format,
									  ddVars.OverlayCopyDestRects[_screen], Rectangle.FromLTRB(0, 0, views[_channelIndex].ChannelAttr.Resolution.Width, views[_channelIndex].ChannelAttr.Resolution.Height),
									  ddVars.overlaySD.lPitch);
							if(!ddWrapper.UnlockSurface(DirectDrawWrapper.SURFACE_TYPE.SURFACE_TYPE_PRIMARY, ddVars.OverlayRect))
								return false;
						}
						else if(!_BltOverlay(_screen, _channelIndex, _videoData, _format, _layout))
							return false;
						break;
					}
					case DISPLAY_LAYOUT.CHANNELS_64:
					{
						if(_screen < 0 || _screen > 63)
							return false;
						if(!canUseBltOverlayResample)
						{
							if(!ddWrapper.LockSurface(DirectDrawWrapper.SURFACE_TYPE.SURFACE_TYPE_PRIMARY, ddVars.OverlayRect, ddVars.overlaySD))
								return false;
							BltByHand(screens[_screen].SurfacePointer, _videoData, colorConversion, _format,
									  ddVars.OverlayCopyDestRects[_screen], Rectangle.FromLTRB(0, 0, views[_channelIndex].ChannelAttr.Resolution.Width, views[_channelIndex].ChannelAttr.Resolution.Height),
									  ddVars.overlaySD.lPitch);
							if(!ddWrapper.UnlockSurface(DirectDrawWrapper.SURFACE_TYPE.SURFACE_TYPE_PRIMARY, ddVars.OverlayRect))
								return false;
						}
						else if(!_BltOverlay(_screen, _channelIndex, _videoData, _format, _layout))
							return false;
						break;
					}
					// Full screen has no index range check; _screen still selects the surface
					// pointer and, for RACER, the destination rectangle.
					case DISPLAY_LAYOUT.CHANNELS_FULL_SCREEN:
					{
						if(dvrSystem != CSEnvironment.DVR_SYSTEM.DVR_SYSTEM_RACER)
						{
							int w=0, h=0;
							// GetActualSourceRect fills w and h and reports whether the frame must
							// go through CopyMegaPixelToMaxScreen instead of BltByHand.
							bool needCopyMegaToMax = GetActualSourceRect(_channelIndex, ref w, ref h);
							if(!canUseBltOverlayResample)
							{
								if(!ddWrapper.LockSurface(DirectDrawWrapper.SURFACE_TYPE.SURFACE_TYPE_PRIMARY, ddVars.OverlayRect, ddVars.overlaySD))
									return false;
								// The mega-pixel copy gets the w by h rectangle and the channel's
								// full rectangle. Its last argument is the channel row length in
								// bytes, width << 1 at two bytes per pixel; for example, a
								// 1280-wide channel gives 2560.
								if(needCopyMegaToMax)
									CopyMegaPixelToMaxScreen(screens[_screen].SurfacePointer,
															 _videoData,
															 Rectangle.FromLTRB(0, 0, w, h),
															 Rectangle.FromLTRB(0, 0, views[_channelIndex].ChannelAttr.Resolution.Width, views[_channelIndex].ChannelAttr.Resolution.Height),
															 ddVars.overlaySD.lPitch,
															 views[_channelIndex].ChannelAttr.Resolution.Width << 1);
								else
									BltByHand(screens[_screen].SurfacePointer, _videoData, colorConversion, _format,
											  ddVars.OverlayCopyDestRects[_screen], Rectangle.FromLTRB(0, 0, views[_channelIndex].ChannelAttr.Resolution.Width, views[_channelIndex].ChannelAttr.Resolution.Height),
											  ddVars.overlaySD.lPitch);
								if(!ddWrapper.UnlockSurface(DirectDrawWrapper.SURFACE_TYPE.SURFACE_TYPE_PRIMARY, ddVars.OverlayRect))
									return false;
							}
							else
							{
								if(!_BltOverlay(_screen, _channelIndex, _videoData, _format, _layout))
									return false;
							}
						}
						else if(dvrSystem == CSEnvironment.DVR_SYSTEM.DVR_SYSTEM_RACER)
						{
							// RACER full screen converts one to one into this screen's rectangle,
							// whatever the view resolution and whether or not resampling is
							// available.
							if(!ddWrapper.LockSurface(DirectDrawWrapper.SURFACE_TYPE.SURFACE_TYPE_PRIMARY, ddVars.OverlayCopyDestRects[_screen], ddVars.offscreenSD))
								return false;
							CopyOne2One(screens[_screen].SurfacePointer, _videoData, colorConversion, _format,
										views[_channelIndex].ChannelAttr.Resolution, ddVars.offscreenSD.lPitch);
							if(!ddWrapper.UnlockSurface(DirectDrawWrapper.SURFACE_TYPE.SURFACE_TYPE_PRIMARY, ddVars.OverlayCopyDestRects[_screen]))
								return false;
						}
						break;
					}
				}
			}
			catch
			{
			}
			// Reached after a successful path, after an unlisted layout, or after any exception
			// from the block above; the empty catch swallows exceptions, so they also yield true.
			return true;
		}

		/// <summary>
		/// Copies destRect.Height rows of destRect.Width pixels, at two bytes each, without
		/// scaling. The source starts _srcRect.Left pixels into its first row (its Top is not used)
		/// and steps by _srcPitch. The destination row is _destRect.Top modulo half of
		/// screenSize.Height, so on a 480-line screen a Top of 300 lands on row 60. Both buffers
		/// must hold that many rows at their pitches.
		/// </summary>
		internal unsafe static void CopyOne2One(byte * _dest, byte * _src, Rectangle _destRect, Rectangle _srcRect, int _destPitch, int _srcPitch)
		{
			byte * src = _src + (_srcRect.Left << 1);
			// Because of the modulo, tiles in the lower half of the screen write to the same rows
			// as tiles in the upper half.
			byte * dest = _dest + ((_destRect.Top % (screenSize.Height / 2)) * _destPitch);
			int nDestHeight = _destRect.Height;
			int nDestWidth = _destRect.Width;
			int nDestPitch = _destPitch;
			int nSrcPitch = _srcPitch;
			int nSrcWidth = _srcRect.Width;

			// Bytes per row; for example, a 352-pixel-wide tile copies 704 bytes per memcpy.
			int destWidthInBytes = nDestWidth << 1;
			for(int h = 0;h < nDestHeight;h++)
			{
				CSEnvironment.Win32.memcpy(dest, src, destWidthInBytes);
				src += nSrcPitch;
				dest += nDestPitch;
			}
		}

		/// <summary>
		/// When both formats match, copies a packed source (rows of Width*2 bytes, no padding) into
		/// _dest row by row at _pitch. Otherwise only an NV12 source with a YUYV destination is
		/// handled: it is expanded into a temporary packed buffer, then copied through the
		/// same-format path. Any other format pair leaves _dest untouched.
		/// </summary>
		internal unsafe static void CopyOne2One(byte * _dest, byte * _src, CSEnvironment.RAW_VIDEO_DATA_FOURCC _destFormat, CSEnvironment.RAW_VIDEO_DATA_FOURCC _srcFormat, Size _sourceImageSize, int _pitch)
		{
			int n;
			int iPitch;
			int cbPlane;
			int crPitch;
			int sourceImageChrome;
			int imageWidthInByte;
			byte[] temp;
			int w;
			int h;
			int iSub;
			int sub;
			int d;
			if(_destFormat == _srcFormat)
			{
				imageWidthInByte = _sourceImageSize.Width << 1;
				sourceImageChrome = _sourceImageSize.Width * _sourceImageSize.Height;
				for(h = 0;h < _sourceImageSize.Height;h++)
				{
					CSEnvironment.Win32.memcpy(_dest, _src, imageWidthInByte);
					// Source rows are tightly packed, while the destination advances by the
					// surface pitch, which may be wider.
					_src += imageWidthInByte;
					_dest += _pitch;
				}
				return;
			}
			switch(_srcFormat)
			{
				case CSEnvironment.RAW_VIDEO_DATA_FOURCC.RVD_YUV420_NV12:
					switch(_destFormat)
					{
						case CSEnvironment.RAW_VIDEO_DATA_FOURCC.RVD_YUV422_YUYV:
						{
							// n is the number of luma bytes, which also sizes the output buffer at
							// 2n bytes, two per pixel.
							n = _sourceImageSize.Width * _sourceImageSize.Height;
							imageWidthInByte = _sourceImageSize.Width << 1;
							sourceImageChrome = _sourceImageSize.Width >> 1; 
							temp = new byte[n * 2];

							for(h = 0;h < _sourceImageSize.Height;h++)
							{
								// iPitch is the output row's byte offset. crPitch, half of it,
								// equals h*Width, the start of this luma row. cbPlane is the start
								// of the chroma row shared by luma rows 2k and 2k+1.
								iPitch = h * imageWidthInByte;
								crPitch = iPitch >> 1;
								cbPlane = ((int)(h / 2)) * sourceImageChrome;

								// Each step emits one 4-byte group for two pixels: luma of pixel
								// iSub, a chroma byte from the plane at n, luma of pixel iSub+1,
								// and a chroma byte from the plane at n + n/4, both at chroma
								// column sub. For Width 4 and Height 2, n is 8; at h 1, w 4 the
								// lumas are bytes 6 and 7 and the chroma bytes are 9 and 11, the
								// same chroma bytes row 0 used.
								for(w = 0;w < imageWidthInByte;w += 4)
								{
									iSub = (int)(w / 2);
									sub = (int)(w / 4);
									d = iPitch + w;
									temp[d + 0] = _src[crPitch + iSub];
									temp[d + 1] = _src[n + cbPlane + sub];
									temp[d + 2] = _src[crPitch + iSub + 1];
									temp[d + 3] = _src[n + n / 4 + cbPlane + sub];
								}
							}

							// temp is pinned only for the recursive call, which passes _srcFormat
							// twice so the same-format branch copies the converted rows into _dest
							// at _pitch.
							fixed(byte *s = &temp[0])
							{
								CopyOne2One(_dest, s, _srcFormat, _srcFormat, _sourceImageSize, _pitch);
							}
							temp = null;
							break;
						}
					}
					break;
			}
		}

		/// <summary>
		/// Halves width and height. Each destination row averages two adjacent source rows, and
		/// each 8-byte group of four source pixels yields a 4-byte group of two destination pixels
		/// from byte offsets 0, 1, 4 and 3. The inner loop runs destRect.Width/2 times and moves
		/// src by 4*destRect.Width bytes. The end-of-row step therefore reaches the next row pair
		/// only when _srcRect.Width is twice _destRect.Width (e.g. 352 into 176), with
		/// destRect.Width even. Placement follows the one-to-one copy.
		/// </summary>
		internal unsafe static void Copy2HalfSize(byte * _dest, byte * _src, Rectangle _destRect, Rectangle _srcRect, int _destPitch, int _srcPitch)
		{
			byte * src = _src + (_srcRect.Left << 1);
			byte * dest = _dest + ((_destRect.Top % (screenSize.Height / 2)) * _destPitch);
			int nDestHeight = _destRect.Height;
			int nDestWidth = _destRect.Width;
			int nDestPitch = _destPitch;
			int nSrcPitch = _srcPitch;
			int nSrcWidth = _srcRect.Width << 1;

			int destWidthInBytes = _destRect.Width << 1;
			for(int h = 0;h < nDestHeight;h++)
			{
				for(int d = 0;d < nDestWidth;d += 2)
				{
					*dest = (byte)((*src + *(src + nSrcPitch)) >> 1);
					*(dest + 1) = (byte)((*(src + 1) + *(src + 1 + nSrcPitch)) >> 1);
					*(dest + 2) = (byte)((*(src + 4) + *(src + 4 + nSrcPitch)) >> 1);
					*(dest + 3) = (byte)((*(src + 3) + *(src + 3 + nSrcPitch)) >> 1);
					dest += 4;
					src += 8;
				}
				// Skips the second row of the pair just averaged: two pitches minus the bytes the
				// inner loop already walked.
				src += (nSrcPitch << 1) - nSrcWidth;
				dest += (nDestPitch - destWidthInBytes);
			}
		}
		/// <summary>
		/// Halves only the width, with the same byte picking as Copy2HalfSize but no averaging. It
		/// reads one source row per destination row, so the source needs destRect.Height rows and a
		/// width twice the destination's.
		/// </summary>
		internal unsafe static void Copy2HalfWidth(byte * _dest, byte * _src, Rectangle _destRect, Rectangle _srcRect, int _destPitch, int _srcPitch)
		{
			byte * src = _src + (_srcRect.Left << 1);
			byte * dest = _dest + ((_destRect.Top % (screenSize.Height / 2)) * _destPitch);
			int nDestHeight = _destRect.Height;
			int nDestWidth = _destRect.Width;
			int nDestPitch = _destPitch;
			int nSrcPitch = _srcPitch;
			int nSrcWidth = _srcRect.Width << 1;

			int destWidthInBytes = _destRect.Width << 1;
			for(int h = 0;h < nDestHeight;h++)
			{
				for(int d = 0;d < nDestWidth;d += 2)
				{
					*dest = *src;
					*(dest + 1) = *(src + 1);
					*(dest + 2) = *(src + 4);
					*(dest + 3) = *(src + 3);
					dest += 4;
					src += 8;
				}
				// One pitch minus the bytes walked brings src to the start of the next source row.
				src += (nSrcPitch - nSrcWidth);
				dest += (nDestPitch - destWidthInBytes);
			}
		}
		/// <summary>
		/// Quarter width, half height. Each 16-byte group of eight source pixels gives one 4-byte
		/// destination group from offsets 0, 1, 10 and 3, each averaged with the byte one row
		/// below. The inner loop moves src by 8*destRect.Width bytes, so _srcRect.Width must be
		/// four times _destRect.Width (e.g. 352 into 88). Each destination row consumes two source
		/// rows.
		/// </summary>
		internal unsafe static void Copy2QuarterWidthHalfHeight(byte * _dest, byte * _src, Rectangle _destRect, Rectangle _srcRect, int _destPitch, int _srcPitch)
		{
			byte * src = _src + (_srcRect.Left << 1);
			byte * dest = _dest + ((_destRect.Top % (screenSize.Height / 2)) * _destPitch);
			int nDestHeight = _destRect.Height;
			int nDestWidth = _destRect.Width;
			int nDestPitch = _destPitch;
			int nSrcPitch = _srcPitch;
			int nSrcWidth = _srcRect.Width << 1;

			int destWidthInBytes = _destRect.Width << 1;
			for(int h = 0;h < nDestHeight;h++)
			{
				for(int d = 0;d < nDestWidth;d += 2)
				{
					*dest = (byte)((*src + *(src + nSrcPitch)) >> 1);
					*(dest + 1) = (byte)((*(src + 1) + *(src + 1 + nSrcPitch)) >> 1);
					*(dest + 2) = (byte)((*(src + 10) + *(src + 10 + nSrcPitch)) >> 1);
					*(dest + 3) = (byte)((*(src + 3) + *(src + 3 + nSrcPitch)) >> 1);
					dest += 4;
					src += 16;
				}
				src += ((nSrcPitch << 1) - nSrcWidth);
				dest += (nDestPitch - destWidthInBytes);
			}
		}

		/// <summary>
		/// Quarter size. Horizontal picking is the same as in Copy2QuarterWidthHalfHeight, but each
		/// byte is averaged with the one two rows below. It then advances four source rows per
		/// destination row, so rows 1 and 3 of each group are never read and the source needs four
		/// times the destination height.
		/// </summary>
		internal unsafe static void Copy2QuarterSize(byte * _dest, byte * _src, Rectangle _destRect, Rectangle _srcRect, int _destPitch, int _srcPitch)
		{
			byte * src = _src + (_srcRect.Left << 1);
			byte * dest = _dest + ((_destRect.Top % (screenSize.Height / 2)) * _destPitch);
			int nDestHeight = _destRect.Height;
			int nDestWidth = _destRect.Width;
			int nDestPitch = _destPitch;
			int nSrcPitch = _srcPitch;
			int nSrcWidth = _srcRect.Width << 1;

			int destWidthInBytes = _destRect.Width << 1;
			for(int h = 0;h < nDestHeight;h++)
			{
				for(int d = 0;d < nDestWidth;d += 2)
				{
					*dest = (byte)((*src + *(src + (nSrcPitch << 1))) >> 1);
					*(dest + 1) = (byte)((*(src + 1) + *(src + 1 + (nSrcPitch << 1))) >> 1);
					*(dest + 2) = (byte)((*(src + 10) + *(src + 10 + (nSrcPitch << 1))) >> 1);
					*(dest + 3) = (byte)((*(src + 3) + *(src + 3 + (nSrcPitch << 1))) >> 1);
					dest += 4;
					src += 16;
				}
				// Four pitches minus the bytes walked; with a pitch of 704 and a 352-pixel source,
				// that is 2816 - 704 = 2112.
				src += ((nSrcPitch << 2) - nSrcWidth);
				// The inner loop advanced dest by exactly destWidthInBytes, so adding the
				// remainder of the pitch lands on the next destination row.
				dest += (nDestPitch - destWidthInBytes);
			}
		}
	}
}
