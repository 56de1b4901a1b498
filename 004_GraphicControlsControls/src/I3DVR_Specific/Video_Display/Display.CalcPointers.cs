/*
 * Works out, for one display tile, the address where that tile's video pixels begin and stores it
 * in screens[_screen].SurfacePointer; it returns nothing and writes nothing else. CalcPointers
 * decides in nested steps. The display layout fixes the tile grid and which tile indexes are
 * accepted, the resolution of the view shown in the tile comes next, and then, in the 4-, 6- and
 * 9-channel layouts and on the network-client full-screen path, dvrSystem. Finally
 * canUseBltOverlayResample picks either the first pixel of the offscreen surface or a computed
 * offset into the overlay surface. The offset math reads the shared fields screenSize and the
 * overlay's lPitch, and the full-screen layout also reads workMode, fullScreen, fullScreenView and
 * displayLayoutOld. Each call handles only the tile named by _screen, so placing a whole layout
 * takes one call per tile, and the full-screen fallback re-enters the method once with the
 * previous layout.
 */
using System.Drawing.Imaging;
using System.Windows.Forms;

using DirectDrawWrapper;
using CSEnvironment;
using CPPWrapper;

using GraphicControls.Controls.PELBETRO_Specific.Parent;

using GraphicControls.Controls.PELBETRO_Specific.Globalization_Interface;

namespace GraphicControls.Controls.PELBETRO_Specific.Video_Display
{
	/// <summary>
	/// Display control
	/// </summary>
	public partial class Display : ParentUserControl, GlobalizationInterface
	{
		#region private unsafe void CalcPointers(int _screen, DISPLAY_LAYOUT _displayLayout, SurfaceDescriptor _overlaySurfDesc, SurfaceDescriptor _offscreenSurfDesc)
		/// <summary>
		/// Sets screens[_screen].SurfacePointer to the address where tile _screen's pixels begin,
		/// chosen by layout, the tile's view resolution, dvrSystem and canUseBltOverlayResample.
		/// Combinations with no assignment leave the pointer as it was, and this method never
		/// clears it, so a stale value stays until a later call overwrites it.
		/// </summary>
		private unsafe void CalcPointers(int _screen, DISPLAY_LAYOUT _displayLayout, SurfaceDescriptor _overlaySurfDesc, SurfaceDescriptor _offscreenSurfDesc)
		{
			// Offsets are built from _overlaySurfDesc.lPitch, the overlay's row stride, plus
			// screenSize.Width * 2 for each column, i.e. two bytes per pixel. Each tile's offset
			// is rowIndex * lPitch * cellHeight + columnIndex * cellWidth * 2, with row and column
			// derived from _screen differently per layout.
			switch (_displayLayout)
			{
					#region 4-channel system
				// Four tiles in a 2x2 grid, numbered left to right, then top to bottom.
				case DISPLAY_LAYOUT.CHANNELS_4:

					// The range is checked before screens is indexed, so an out-of-range _screen
					// touches no array and leaves the pointer unchanged.
					if ((_screen >= 0) && (_screen < 4))
					{
						// The resolution comes from the view shown in this tile, not from the tile
						// index, so moving a view to another tile changes which branch runs.
						switch (views[screens[_screen].ViewNumber].ViewResolution)
						{
							// No video on this view, so the pointer is left as it was.
							case VIDEO_DATA_RESOLUTION.VIDEO_RESOLUTION_NONE:
							{
								break;
							}

							// Plain and 4CH NTSC and PAL inputs with input numbers 0 to 3 all
							// share one placement. The input number in the enum name plays no
							// part; only the tile index _screen and dvrSystem decide where the
							// tile goes.
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_NTSC_0:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_NTSC_1:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_NTSC_2:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_NTSC_3:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_PAL_0:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_PAL_1:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_PAL_2:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_PAL_3:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_NTSC_0_4CH:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_NTSC_1_4CH:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_NTSC_2_4CH:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_NTSC_3_4CH:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_PAL_0_4CH:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_PAL_1_4CH:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_PAL_2_4CH:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_PAL_3_4CH:
							{
								// Only the 4-channel, 6-channel and full-screen network-client
								// branches check dvrSystem. From the 9-channel layout onward,
								// DVR_SYSTEM_2_5 either shares the DVR_SYSTEM_1_24 formula or,
								// from 10 channels on, is not consulted at all.
								switch (dvrSystem)
								{
									// On this system both branches write the pointer: the overlay
									// branch uses quadrants twice screenSize wide and high, and
									// the blit branch ignores _screen. So every 4-channel NTSC or
									// PAL tile on DVR_SYSTEM_1_24 is updated on each call.
									case CSEnvironment.DVR_SYSTEM.DVR_SYSTEM_1_24:
									{
										// With blit resampling every tile gets the same pointer,
										// the first pixel of the offscreen surface, and no
										// per-tile offset is added. Per-tile placement then does
										// not depend on this pointer.
										if (canUseBltOverlayResample == true)
										{
											screens[_screen].SurfacePointer = _offscreenSurfDesc.lpSurface;
										}
										else
										{
											// On DVR_SYSTEM_1_24 each quadrant is twice screenSize
											// in both directions: row = _screen / 2, column =
											// _screen % 2, row span lPitch * Height * 2, column
											// span Width * 2 * 2. For example, with Width 352,
											// Height 240 and lPitch 2816, screen 1 starts at
											// 1,408, screen 2 at 1,351,680 and screen 3 at
											// 1,353,088.
											screens[_screen].SurfacePointer = _overlaySurfDesc.lpSurface +
												(_screen / 2) * _overlaySurfDesc.lPitch * screenSize.Height * 2 +
												(_screen - (_screen / 2) * 2) * screenSize.Width * 2 * 2;
										}
										// This break ends only the dvrSystem switch. Control then
										// meets the break after it, which ends the resolution
										// switch, and then the break after that switch, which ends
										// the layout switch, so the call returns with at most one
										// assignment made.
										break;
									}

									// NTSC and PAL inputs on DVR_SYSTEM_2_5 get no pointer here;
									// only the D1 groups below assign one for this system.
									case CSEnvironment.DVR_SYSTEM.DVR_SYSTEM_2_5:
									{
										break;
									}

									// Any other dvrSystem value leaves the pointer unchanged.
									default:
									{
										break;
									}
								}
								// Leaves the resolution switch. On any path through this group the
								// pointer is written at most once, so the order of the case labels
								// above has no effect on the result.
								break;
							}

							// SECAM, VGA, VGA 75 and VGA 100 inputs get no pointer in any grid
							// layout.
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_SECAM_0:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_SECAM_1:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_SECAM_2:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_SECAM_3:
							{	// SECAM
								break;
							}

							// In the 4-channel layout, this group and the _50 group further down
							// are the only inputs that give DVR_SYSTEM_2_5 a pointer. Plain and
							// 4CH D1 and the 2-, 4- and 8-interleaced forms are all placed alike.
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_D1:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_2_D1_INTERLEACED:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_4_D1_INTERLEACED:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_8_D1_INTERLEACED:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_D1_4CH:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_2_D1_INTERLEACED_4CH:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_4_D1_INTERLEACED_4CH:
							{
								// This is the same three-way choice as for NTSC and PAL, except
								// that DVR_SYSTEM_2_5 now has its own formula with single-size
								// quadrants instead of leaving the pointer alone.
								switch (dvrSystem)
								{
									case CSEnvironment.DVR_SYSTEM.DVR_SYSTEM_1_24:
									{
										if (canUseBltOverlayResample == true)
										{
											// No tile index enters this value, so with blit
											// resampling all four D1 tiles on DVR_SYSTEM_1_24 hold
											// the same pointer once each has been processed.
											screens[_screen].SurfacePointer = _offscreenSurfDesc.lpSurface;
										}
										else
										{
											// These are the same doubled quadrants as for NTSC and
											// PAL on this system. With Width 360, Height 288 and
											// lPitch 2880, screen 1 starts at 1,440, screen 2 at
											// 2880 * 288 * 2 = 1,658,880 and screen 3 at 1,658,880
											// + 1,440 = 1,660,320.
											screens[_screen].SurfacePointer = _overlaySurfDesc.lpSurface +
												(_screen / 2) * _overlaySurfDesc.lPitch * screenSize.Height * 2 +
												(_screen - (_screen / 2) * 2) * screenSize.Width * 2 * 2;
										}
										break;
									}

									// DVR_SYSTEM_2_5 never reads canUseBltOverlayResample in the
									// 4-channel layout, so its D1 tiles always point into the
									// overlay, even when blit resampling is on.
									case CSEnvironment.DVR_SYSTEM.DVR_SYSTEM_2_5:
									{
										// On DVR_SYSTEM_2_5 each quadrant is one screenSize, half
										// the span used for DVR_SYSTEM_1_24. With Width 352,
										// Height 240 and lPitch 2816, screen 3 starts at 675,840 +
										// 704 = 676,544.
										screens[_screen].SurfacePointer = _overlaySurfDesc.lpSurface +
											(_screen / 2) * _overlaySurfDesc.lPitch * screenSize.Height +
											(_screen - (_screen / 2) * 2) * screenSize.Width * 2;
										break;
									}

									// Any dvrSystem other than the two named ones leaves the
									// pointer unchanged, as in the NTSC and PAL group.
									default:
									{
										break;
									}
								}
								break;
							}

							// All three VGA sizes land in one empty case. A tile whose view
							// switches from a format that set a pointer to VGA therefore keeps the
							// old pointer.
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_VGA_800_600:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_VGA_1024_768:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_VGA_1280_1024:
							{	// VGA
								break;
							}

							// The 50-suffixed D1 group repeats the D1 formulas exactly, so a
							// change to one must be made in both.
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_D1_50:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_2_D1_INTERLEACED_50:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_4_D1_INTERLEACED_50:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_8_D1_INTERLEACED_50:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_D1_4CH_50:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_2_D1_INTERLEACED_4CH_50:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_4_D1_INTERLEACED_4CH_50:
							{
								switch (dvrSystem)
								{
									case CSEnvironment.DVR_SYSTEM.DVR_SYSTEM_1_24:
									{
										if (canUseBltOverlayResample == true)
										{
											screens[_screen].SurfacePointer = _offscreenSurfDesc.lpSurface;
										}
										else
										{
											// For screen 0 both terms are zero, so on this path
											// the top-left tile starts exactly at
											// _overlaySurfDesc.lpSurface. With blit resampling it
											// would get the offscreen surface instead.
											screens[_screen].SurfacePointer = _overlaySurfDesc.lpSurface +
												(_screen / 2) * _overlaySurfDesc.lPitch * screenSize.Height * 2 +
												(_screen - (_screen / 2) * 2) * screenSize.Width * 2 * 2;
										}
										break;
									}

									case CSEnvironment.DVR_SYSTEM.DVR_SYSTEM_2_5:
									{
										// These are single-size quadrants again. With Width 360,
										// Height 288 and lPitch 1440, screen 1 starts at 720,
										// screen 2 at 1440 * 288 = 414,720 and screen 3 at 414,720
										// + 720 = 415,440.
										screens[_screen].SurfacePointer = _overlaySurfDesc.lpSurface +
											(_screen / 2) * _overlaySurfDesc.lPitch * screenSize.Height +
											(_screen - (_screen / 2) * 2) * screenSize.Width * 2;
										break;
									}

									default:
									{
										break;
									}
								}
								break;
							}

							// The 75 Hz VGA modes get no pointer either; the refresh rate in the
							// name changes nothing here.
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_VGA_75HZ_800_600:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_VGA_75HZ_1024_768:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_VGA_75HZ_1280_1024:
							{	// VGA 75
								break;
							}

							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_VGA_100HZ_800_600:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_VGA_100HZ_1024_768:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_VGA_100HZ_1280_1024:
							{	// VGA 100
								break;
							}
						}
						// This break leaves the outer layout switch, not just the if block.
						break;
					}

					// A _screen outside 0..3 ends up here with the pointer unchanged.
					break;

					#endregion

					#region 6-channel system
				// A 3x3 grid of screenSize cells. Screen 0 fills the top-left 2x2 block, screens 1
				// and 2 stack down the right column, and screens 3 to 5 run along the bottom row.
				// The three range checks are disjoint and each ends with a break out of the layout
				// switch.
				case DISPLAY_LAYOUT.CHANNELS_6:

					// Screen 0 is the large tile and always starts at the surface origin.
					if (_screen == 0)
					{
						// views is indexed by the tile's ViewNumber before any case is chosen.
						// ViewNumber must therefore be a valid index into views even for a view
						// with no video, or the lookup throws before the pointer is touched.
						switch (views[screens[_screen].ViewNumber].ViewResolution)
						{
							// Every format listed here leaves the pointer unchanged for this tile.
							case VIDEO_DATA_RESOLUTION.VIDEO_RESOLUTION_NONE:
							// In this layout the no-video, SECAM and VGA formats are folded into
							// one case instead of separate ones as in the 4-channel layout. The
							// outcome, no assignment, is the same.
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_SECAM_0:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_SECAM_1:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_SECAM_2:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_SECAM_3:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_VGA_800_600:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_VGA_1024_768:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_VGA_1280_1024:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_VGA_75HZ_800_600:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_VGA_75HZ_1024_768:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_VGA_75HZ_1280_1024:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_VGA_100HZ_800_600:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_VGA_100HZ_1024_768:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_VGA_100HZ_1280_1024:
							{
								break;
							}

							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_NTSC_0:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_NTSC_1:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_NTSC_2:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_NTSC_3:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_PAL_0:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_PAL_1:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_PAL_2:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_PAL_3:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_NTSC_0_4CH:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_NTSC_1_4CH:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_NTSC_2_4CH:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_NTSC_3_4CH:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_PAL_0_4CH:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_PAL_1_4CH:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_PAL_2_4CH:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_PAL_3_4CH:
							{
								// The large tile's pointer has no _screen term, since screen 0 is
								// the only tile that reaches this block. dvrSystem still decides
								// whether the pointer is written at all.
								switch (dvrSystem)
								{
									case CSEnvironment.DVR_SYSTEM.DVR_SYSTEM_1_24:
									{
										if (canUseBltOverlayResample == true)
										{
											// On the offscreen path the large tile gets the same
											// pointer as the five small tiles, so neither its
											// position nor its doubled size is carried by the
											// pointer.
											screens[_screen].SurfacePointer = _offscreenSurfDesc.lpSurface;
										}
										else
										{
											// No offset is added because the large tile begins at
											// the top-left corner of the overlay.
											screens[_screen].SurfacePointer = _overlaySurfDesc.lpSurface;
										}
										break;
									}

									// For the large tile, NTSC and PAL on DVR_SYSTEM_2_5 get no
									// pointer, while the D1 groups below do.
									case CSEnvironment.DVR_SYSTEM.DVR_SYSTEM_2_5:
									{
										break;
									}

									default:
									{
										break;
									}
								}
								break;
							}

							// For D1 inputs both named systems write a pointer for the large tile,
							// and both use the overlay origin when the overlay is chosen. The
							// systems differ only in whether the offscreen surface can be picked.
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_D1:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_2_D1_INTERLEACED:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_4_D1_INTERLEACED:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_8_D1_INTERLEACED:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_D1_4CH:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_2_D1_INTERLEACED_4CH:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_4_D1_INTERLEACED_4CH:
							{
								switch (dvrSystem)
								{
									case CSEnvironment.DVR_SYSTEM.DVR_SYSTEM_1_24:
									{
										if (canUseBltOverlayResample == true)
										{
											screens[_screen].SurfacePointer = _offscreenSurfDesc.lpSurface;
										}
										else
										{
											screens[_screen].SurfacePointer = _overlaySurfDesc.lpSurface;
										}
										break;
									}

									case CSEnvironment.DVR_SYSTEM.DVR_SYSTEM_2_5:
									{
										// DVR_SYSTEM_2_5 ignores canUseBltOverlayResample here, so
										// it always writes the overlay origin for the large D1
										// tile.
										screens[_screen].SurfacePointer = _overlaySurfDesc.lpSurface;
										break;
									}

									default:
									{
										break;
									}
								}
								break;
							}

							// The _50 D1 inputs repeat the D1 decisions for the large tile
							// exactly, so a change to one block has to be copied to the other.
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_D1_50:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_2_D1_INTERLEACED_50:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_4_D1_INTERLEACED_50:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_8_D1_INTERLEACED_50:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_D1_4CH_50:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_2_D1_INTERLEACED_4CH_50:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_4_D1_INTERLEACED_4CH_50:
							{
								switch (dvrSystem)
								{
									case CSEnvironment.DVR_SYSTEM.DVR_SYSTEM_1_24:
									{
										if (canUseBltOverlayResample == true)
										{
											screens[_screen].SurfacePointer = _offscreenSurfDesc.lpSurface;
										}
										else
										{
											screens[_screen].SurfacePointer = _overlaySurfDesc.lpSurface;
										}
										break;
									}

									case CSEnvironment.DVR_SYSTEM.DVR_SYSTEM_2_5:
									{
										screens[_screen].SurfacePointer = _overlaySurfDesc.lpSurface;
										break;
									}

									default:
									{
										break;
									}
								}
								break;
							}
						}
						// Leaves the layout switch so the later range checks are not evaluated for
						// screen 0.
						break;
					}

					// Screens 1 and 2 sit in the third column, two cell widths (Width * 2 * 2
					// bytes) from the left edge, one cell row each.
					if ((_screen >= 1) && (_screen < 3))
					{
						// Only screens 1 and 2 reach this switch. It uses the same resolution
						// grouping as the large tile, so the same formats leave these tiles
						// unchanged.
						switch (views[screens[_screen].ViewNumber].ViewResolution)
						{
							case VIDEO_DATA_RESOLUTION.VIDEO_RESOLUTION_NONE:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_SECAM_0:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_SECAM_1:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_SECAM_2:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_SECAM_3:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_VGA_800_600:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_VGA_1024_768:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_VGA_1280_1024:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_VGA_75HZ_800_600:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_VGA_75HZ_1024_768:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_VGA_75HZ_1280_1024:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_VGA_100HZ_800_600:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_VGA_100HZ_1024_768:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_VGA_100HZ_1280_1024:
							{
								break;
							}

							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_NTSC_0:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_NTSC_1:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_NTSC_2:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_NTSC_3:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_PAL_0:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_PAL_1:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_PAL_2:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_PAL_3:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_NTSC_0_4CH:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_NTSC_1_4CH:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_NTSC_2_4CH:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_NTSC_3_4CH:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_PAL_0_4CH:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_PAL_1_4CH:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_PAL_2_4CH:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_PAL_3_4CH:
							{
								// NTSC and PAL in the right column follow the large tile's rules:
								// DVR_SYSTEM_1_24 writes a pointer, and every other system leaves
								// it unchanged.
								switch (dvrSystem)
								{
									case CSEnvironment.DVR_SYSTEM.DVR_SYSTEM_1_24:
									{
										if (canUseBltOverlayResample == true)
										{
											screens[_screen].SurfacePointer = _offscreenSurfDesc.lpSurface;
										}
										else
										{
											// Row = _screen - 1, column fixed at 2. With Width
											// 352, Height 240 and lPitch 2112, screen 1 starts at
											// 1,408 and screen 2 at 506,880 + 1,408 = 508,288.
											screens[_screen].SurfacePointer = _overlaySurfDesc.lpSurface +
												(_screen - 1) * _overlaySurfDesc.lPitch * screenSize.Height +
												screenSize.Width * 2 * 2;
										}
										break;
									}

									// As for the large tile, NTSC and PAL on DVR_SYSTEM_2_5 get no
									// pointer in the right column.
									case CSEnvironment.DVR_SYSTEM.DVR_SYSTEM_2_5:
									{
										break;
									}

									default:
									{
										break;
									}
								}
								break;
							}

							// For D1 inputs both systems place screens 1 and 2 with one shared
							// formula, and only DVR_SYSTEM_1_24 can send them to the offscreen
							// surface.
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_D1:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_2_D1_INTERLEACED:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_4_D1_INTERLEACED:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_8_D1_INTERLEACED:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_D1_4CH:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_2_D1_INTERLEACED_4CH:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_4_D1_INTERLEACED_4CH:
							{
								switch (dvrSystem)
								{
									case CSEnvironment.DVR_SYSTEM.DVR_SYSTEM_1_24:
									{
										if (canUseBltOverlayResample == true)
										{
											screens[_screen].SurfacePointer = _offscreenSurfDesc.lpSurface;
										}
										else
										{
											// _screen - 1 is 0 or 1 because the enclosing check
											// admits only 1 and 2. With Width 360, Height 288 and
											// lPitch 2160, screen 1 starts at 1,440 and screen 2
											// at 2160 * 288 + 1,440 = 623,520.
											screens[_screen].SurfacePointer = _overlaySurfDesc.lpSurface +
												(_screen - 1) * _overlaySurfDesc.lPitch * screenSize.Height +
												screenSize.Width * 2 * 2;
										}
										break;
									}

									case CSEnvironment.DVR_SYSTEM.DVR_SYSTEM_2_5:
									{
										// DVR_SYSTEM_2_5 uses the same offset as DVR_SYSTEM_1_24
										// for these tiles, unlike the 4-channel layout where the
										// spans differ.
										screens[_screen].SurfacePointer = _overlaySurfDesc.lpSurface +
											(_screen - 1) * _overlaySurfDesc.lPitch * screenSize.Height +
											screenSize.Width * 2 * 2;
										break;
									}

									default:
									{
										break;
									}
								}
								break;
							}

							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_D1_50:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_2_D1_INTERLEACED_50:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_4_D1_INTERLEACED_50:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_8_D1_INTERLEACED_50:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_D1_4CH_50:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_2_D1_INTERLEACED_4CH_50:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_4_D1_INTERLEACED_4CH_50:
							{
								switch (dvrSystem)
								{
									case CSEnvironment.DVR_SYSTEM.DVR_SYSTEM_1_24:
									{
										if (canUseBltOverlayResample == true)
										{
											screens[_screen].SurfacePointer = _offscreenSurfDesc.lpSurface;
										}
										else
										{
											// This is identical to the D1 formula above. The
											// column term Width * 2 * 2 spans two cells, which
											// clears the two-cell-wide large tile that fills
											// columns 0 and 1 of rows 0 and 1.
											screens[_screen].SurfacePointer = _overlaySurfDesc.lpSurface +
												(_screen - 1) * _overlaySurfDesc.lPitch * screenSize.Height +
												screenSize.Width * 2 * 2;
										}
										break;
									}

									case CSEnvironment.DVR_SYSTEM.DVR_SYSTEM_2_5:
									{
										screens[_screen].SurfacePointer = _overlaySurfDesc.lpSurface +
											(_screen - 1) * _overlaySurfDesc.lPitch * screenSize.Height +
											screenSize.Width * 2 * 2;
										break;
									}

									default:
									{
										break;
									}
								}
								break;
							}
						}
						break;
					}

					// Screens 3 to 5 fill the bottom row, two cell heights below the top, in
					// columns 0 to 2.
					if ((_screen >= 3) && (_screen < 6))
					{
						// Screens 3 to 5 are checked last. The break that ends each earlier block
						// means a _screen of 0, 1 or 2 never reaches this switch.
						switch (views[screens[_screen].ViewNumber].ViewResolution)
						{
							case VIDEO_DATA_RESOLUTION.VIDEO_RESOLUTION_NONE:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_SECAM_0:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_SECAM_1:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_SECAM_2:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_SECAM_3:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_VGA_800_600:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_VGA_1024_768:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_VGA_1280_1024:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_VGA_75HZ_800_600:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_VGA_75HZ_1024_768:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_VGA_75HZ_1280_1024:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_VGA_100HZ_800_600:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_VGA_100HZ_1024_768:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_VGA_100HZ_1280_1024:
							{
								break;
							}

							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_NTSC_0:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_NTSC_1:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_NTSC_2:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_NTSC_3:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_PAL_0:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_PAL_1:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_PAL_2:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_PAL_3:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_NTSC_0_4CH:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_NTSC_1_4CH:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_NTSC_2_4CH:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_NTSC_3_4CH:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_PAL_0_4CH:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_PAL_1_4CH:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_PAL_2_4CH:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_PAL_3_4CH:
							{
								// NTSC and PAL on the bottom row are written only on
								// DVR_SYSTEM_1_24, as for the other 6-channel tiles.
								switch (dvrSystem)
								{
									case CSEnvironment.DVR_SYSTEM.DVR_SYSTEM_1_24:
									{
										if (canUseBltOverlayResample == true)
										{
											screens[_screen].SurfacePointer = _offscreenSurfDesc.lpSurface;
										}
										else
										{
											// Row fixed at 2, column = _screen - 3. With Width
											// 352, Height 240 and lPitch 2112, screen 3 starts at
											// 1,013,760 and screen 5 at 1,015,168.
											screens[_screen].SurfacePointer = _overlaySurfDesc.lpSurface +
												_overlaySurfDesc.lPitch * screenSize.Height * 2 +
												(_screen - 3) * screenSize.Width * 2;
										}
										break;
									}

									case CSEnvironment.DVR_SYSTEM.DVR_SYSTEM_2_5:
									{
										break;
									}

									default:
									{
										break;
									}
								}
								break;
							}

							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_D1:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_2_D1_INTERLEACED:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_4_D1_INTERLEACED:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_8_D1_INTERLEACED:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_D1_4CH:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_2_D1_INTERLEACED_4CH:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_4_D1_INTERLEACED_4CH:
							{
								switch (dvrSystem)
								{
									case CSEnvironment.DVR_SYSTEM.DVR_SYSTEM_1_24:
									{
										if (canUseBltOverlayResample == true)
										{
											screens[_screen].SurfacePointer = _offscreenSurfDesc.lpSurface;
										}
										else
										{
											// The row term is fixed at two cell heights because
											// all three tiles share the bottom row. With Width
											// 360, Height 288 and lPitch 2160, screen 3 starts at
											// 2160 * 288 * 2 = 1,244,160, screen 4 at 1,244,880
											// and screen 5 at 1,245,600.
											screens[_screen].SurfacePointer = _overlaySurfDesc.lpSurface +
												_overlaySurfDesc.lPitch * screenSize.Height * 2 +
												(_screen - 3) * screenSize.Width * 2;
										}
										break;
									}

									case CSEnvironment.DVR_SYSTEM.DVR_SYSTEM_2_5:
									{
										// Screen 5's column term, (5 - 3) * Width * 2, equals the
										// Width * 2 * 2 used for screens 1 and 2, so the
										// right-hand column lines up across all three rows. With
										// Width 352 it is 1,408 bytes in every case.
										screens[_screen].SurfacePointer = _overlaySurfDesc.lpSurface +
											_overlaySurfDesc.lPitch * screenSize.Height * 2 +
											(_screen - 3) * screenSize.Width * 2;
										break;
									}

									default:
									{
										break;
									}
								}
								break;
							}

							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_D1_50:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_2_D1_INTERLEACED_50:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_4_D1_INTERLEACED_50:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_8_D1_INTERLEACED_50:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_D1_4CH_50:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_2_D1_INTERLEACED_4CH_50:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_4_D1_INTERLEACED_4CH_50:
							{
								switch (dvrSystem)
								{
									case CSEnvironment.DVR_SYSTEM.DVR_SYSTEM_1_24:
									{
										if (canUseBltOverlayResample == true)
										{
											screens[_screen].SurfacePointer = _offscreenSurfDesc.lpSurface;
										}
										else
										{
											screens[_screen].SurfacePointer = _overlaySurfDesc.lpSurface +
												_overlaySurfDesc.lPitch * screenSize.Height * 2 +
												(_screen - 3) * screenSize.Width * 2;
										}
										break;
									}

									case CSEnvironment.DVR_SYSTEM.DVR_SYSTEM_2_5:
									{
										screens[_screen].SurfacePointer = _overlaySurfDesc.lpSurface +
											_overlaySurfDesc.lPitch * screenSize.Height * 2 +
											(_screen - 3) * screenSize.Width * 2;
										break;
									}

									default:
									{
										break;
									}
								}
								break;
							}
						}
						break;
					}

					// A _screen of 6 or more, or below 0, matches no range and leaves the pointer
					// unchanged.
					break;

					#endregion

					#region 9-channel system
				// A plain 3x3 grid of screenSize cells, numbered left to right, then top to
				// bottom.
				case DISPLAY_LAYOUT.CHANNELS_9:

					// Only 0 to 8 pass this check. A negative or larger _screen skips the block,
					// touches no array and ends at the closing break with the pointer unchanged.
					if ((_screen >= 0) && (_screen < 9))
					{
						// Unlike the 6-channel layout, the no-video, SECAM and VGA formats here
						// each have their own empty case, and all of them leave the pointer
						// unchanged.
						switch (views[screens[_screen].ViewNumber].ViewResolution)
						{
							case VIDEO_DATA_RESOLUTION.VIDEO_RESOLUTION_NONE:
							{
								break;
							}

							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_NTSC_0:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_NTSC_1:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_NTSC_2:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_NTSC_3:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_PAL_0:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_PAL_1:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_PAL_2:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_PAL_3:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_NTSC_0_4CH:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_NTSC_1_4CH:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_NTSC_2_4CH:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_NTSC_3_4CH:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_PAL_0_4CH:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_PAL_1_4CH:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_PAL_2_4CH:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_PAL_3_4CH:
							{
								// Both named systems compute the same grid offset here. Any other
								// dvrSystem value still falls to the empty default and leaves the
								// pointer alone, so the system check matters even though the
								// formulas match.
								switch (dvrSystem)
								{
									case CSEnvironment.DVR_SYSTEM.DVR_SYSTEM_1_24:
									{
										if (canUseBltOverlayResample == true)
										{
											screens[_screen].SurfacePointer = _offscreenSurfDesc.lpSurface;
										}
										else
										{
											// Row = _screen / 3, column = _screen % 3. With Width
											// 352, Height 240 and lPitch 2112, screen 5 starts at
											// 508,288 and screen 7 at 1,014,464.
											screens[_screen].SurfacePointer = _overlaySurfDesc.lpSurface +
												(_screen / 3) * _overlaySurfDesc.lPitch * screenSize.Height +
												(_screen - (_screen / 3) * 3) * screenSize.Width * 2;
										}
										break;
									}

									case CSEnvironment.DVR_SYSTEM.DVR_SYSTEM_2_5:
									{
										// Same formula as DVR_SYSTEM_1_24; in this layout the two
										// systems differ only when blit resampling is on.
										screens[_screen].SurfacePointer = _overlaySurfDesc.lpSurface +
											(_screen / 3) * _overlaySurfDesc.lPitch * screenSize.Height +
											(_screen - (_screen / 3) * 3) * screenSize.Width * 2;
										break;
									}

									default:
									{
										break;
									}
								}
								break;
							}

							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_SECAM_0:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_SECAM_1:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_SECAM_2:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_SECAM_3:
							{	// SECAM
								break;
							}

							// All D1 variants take the same path as NTSC and PAL in this layout;
							// no input format places a 9-channel tile anywhere else.
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_D1:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_2_D1_INTERLEACED:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_4_D1_INTERLEACED:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_8_D1_INTERLEACED:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_D1_4CH:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_2_D1_INTERLEACED_4CH:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_4_D1_INTERLEACED_4CH:
							{
								switch (dvrSystem)
								{
									case CSEnvironment.DVR_SYSTEM.DVR_SYSTEM_1_24:
									{
										if (canUseBltOverlayResample == true)
										{
											screens[_screen].SurfacePointer = _offscreenSurfDesc.lpSurface;
										}
										else
										{
											// With Width 360, Height 288 and lPitch 2160, screen 4
											// (row 1, column 1) starts at 622,080 + 720 = 622,800,
											// and screen 8 (row 2, column 2) starts at 1,244,160 +
											// 1,440 = 1,245,600.
											screens[_screen].SurfacePointer = _overlaySurfDesc.lpSurface +
												(_screen / 3) * _overlaySurfDesc.lPitch * screenSize.Height +
												(_screen - (_screen / 3) * 3) * screenSize.Width * 2;
										}
										break;
									}

									case CSEnvironment.DVR_SYSTEM.DVR_SYSTEM_2_5:
									{
										// _screen - (_screen / 3) * 3 is _screen % 3 written with
										// integer division. It is 0 to 2 for every admitted index,
										// so a tile never starts past the third column.
										screens[_screen].SurfacePointer = _overlaySurfDesc.lpSurface +
											(_screen / 3) * _overlaySurfDesc.lPitch * screenSize.Height +
											(_screen - (_screen / 3) * 3) * screenSize.Width * 2;
										break;
									}

									default:
									{
										break;
									}
								}
								break;
							}

							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_VGA_800_600:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_VGA_1024_768:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_VGA_1280_1024:
							{	// VGA
								break;
							}

							// The _50 D1 inputs follow the D1 rules unchanged, on both named
							// systems.
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_D1_50:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_2_D1_INTERLEACED_50:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_4_D1_INTERLEACED_50:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_8_D1_INTERLEACED_50:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_D1_4CH_50:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_2_D1_INTERLEACED_4CH_50:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_4_D1_INTERLEACED_4CH_50:
							{
								switch (dvrSystem)
								{
									case CSEnvironment.DVR_SYSTEM.DVR_SYSTEM_1_24:
									{
										if (canUseBltOverlayResample == true)
										{
											screens[_screen].SurfacePointer = _offscreenSurfDesc.lpSurface;
										}
										else
										{
											screens[_screen].SurfacePointer = _overlaySurfDesc.lpSurface +
												(_screen / 3) * _overlaySurfDesc.lPitch * screenSize.Height +
												(_screen - (_screen / 3) * 3) * screenSize.Width * 2;
										}
										break;
									}

									case CSEnvironment.DVR_SYSTEM.DVR_SYSTEM_2_5:
									{
										screens[_screen].SurfacePointer = _overlaySurfDesc.lpSurface +
											(_screen / 3) * _overlaySurfDesc.lPitch * screenSize.Height +
											(_screen - (_screen / 3) * 3) * screenSize.Width * 2;
										break;
									}

									default:
									{
										break;
									}
								}
								break;
							}

							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_VGA_75HZ_800_600:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_VGA_75HZ_1024_768:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_VGA_75HZ_1280_1024:
							{	// VGA 75
								break;
							}

							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_VGA_100HZ_800_600:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_VGA_100HZ_1024_768:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_VGA_100HZ_1280_1024:
							{	// VGA 100
								break;
							}
						}
						break;
					}

					break;

					#endregion

					#region 10-channel system
				// A 4x4 grid of screenSize cells. Screens 0 and 1 are large tiles, each two cells
				// wide, across rows 0 and 1. Screens 2 to 9 fill rows 2 and 3, four per row.
				case DISPLAY_LAYOUT.CHANNELS_10:

					// Screens 0 and 1 are the large tiles on the top half.
					if ((_screen >= 0) && (_screen < 2))
					{
						// The offscreen choice now rests on canUseBltOverlayResample alone, so a
						// DVR_SYSTEM_2_5 machine with blit resampling takes the offscreen path
						// here, which it never did in the 4- and 6-channel layouts.
						switch (views[screens[_screen].ViewNumber].ViewResolution)
						{
							case VIDEO_DATA_RESOLUTION.VIDEO_RESOLUTION_NONE:
							{
								break;
							}

							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_NTSC_0:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_NTSC_1:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_NTSC_2:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_NTSC_3:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_PAL_0:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_PAL_1:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_PAL_2:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_PAL_3:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_NTSC_0_4CH:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_NTSC_1_4CH:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_NTSC_2_4CH:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_NTSC_3_4CH:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_PAL_0_4CH:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_PAL_1_4CH:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_PAL_2_4CH:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_PAL_3_4CH:
							{
								// From this layout onward dvrSystem is not checked, so every
								// system takes the same branch.
								if (canUseBltOverlayResample == true)
								{
									// Both large tiles get the first pixel of the offscreen
									// surface, so screen 0 and screen 1 hold the same pointer on
									// this path.
									screens[_screen].SurfacePointer = _offscreenSurfDesc.lpSurface;
								}
								else
								{
									// Each large tile is two cells wide, so the column offset is
									// _screen * 2 cells. With Width 352, screen 1 starts 1,408
									// bytes into row 0.
									screens[_screen].SurfacePointer = _overlaySurfDesc.lpSurface +
										_screen * 2 * screenSize.Width * 2;
								}

								break;
							}

							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_SECAM_0:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_SECAM_1:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_SECAM_2:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_SECAM_3:
							{	// SECAM
								break;
							}

							// For the large tiles all seven D1 variants, 4CH included, share one
							// case. The lower tiles split the same formats differently further
							// down.
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_D1:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_2_D1_INTERLEACED:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_4_D1_INTERLEACED:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_8_D1_INTERLEACED:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_D1_4CH:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_2_D1_INTERLEACED_4CH:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_4_D1_INTERLEACED_4CH:
							{
								if (canUseBltOverlayResample == true)
								{
									screens[_screen].SurfacePointer = _offscreenSurfDesc.lpSurface;
								}
								else
								{
									// There is no row term, so both large tiles start in row 0:
									// screen 0 at lpSurface itself and screen 1 two cells across,
									// which with Width 360 is 1,440 bytes.
									screens[_screen].SurfacePointer = _overlaySurfDesc.lpSurface +
										_screen * 2 * screenSize.Width * 2;
								}

								break;
							}

							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_VGA_800_600:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_VGA_1024_768:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_VGA_1280_1024:
							{	// VGA
								break;
							}

							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_D1_50:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_2_D1_INTERLEACED_50:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_4_D1_INTERLEACED_50:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_8_D1_INTERLEACED_50:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_D1_4CH_50:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_2_D1_INTERLEACED_4CH_50:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_4_D1_INTERLEACED_4CH_50:
							{
								if (canUseBltOverlayResample == true)
								{
									screens[_screen].SurfacePointer = _offscreenSurfDesc.lpSurface;
								}
								else
								{
									// This matches the D1 block above for the large tiles; here
									// the _50 variants, 4CH included, form a single case.
									screens[_screen].SurfacePointer = _overlaySurfDesc.lpSurface +
										_screen * 2 * screenSize.Width * 2;
								}

								break;
							}

							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_VGA_75HZ_800_600:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_VGA_75HZ_1024_768:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_VGA_75HZ_1280_1024:
							{	// VGA 75
								break;
							}

							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_VGA_100HZ_800_600:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_VGA_100HZ_1024_768:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_VGA_100HZ_1280_1024:
							{	// VGA 100
								break;
							}
						}
						// Leaves the layout switch so screens 0 and 1 skip the second range check.
						break;
					}

					// Screens 2 to 9 fill the two lower rows of the 4x4 grid.
					if ((_screen >= 2) && (_screen < 10))
					{
						// Screens 2 to 9 split the formats into more cases than the large tiles:
						// plain NTSC and PAL, D1, D1 _50, 4CH NTSC and PAL, and 4CH D1 each have a
						// case, but all of them use one formula.
						switch (views[screens[_screen].ViewNumber].ViewResolution)
						{
							case VIDEO_DATA_RESOLUTION.VIDEO_RESOLUTION_NONE:
							{
								break;
							}

							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_NTSC_0:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_NTSC_1:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_NTSC_2:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_NTSC_3:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_PAL_0:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_PAL_1:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_PAL_2:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_PAL_3:
							{
								if (canUseBltOverlayResample == true)
								{
									// The lower tiles get the same offscreen pointer as the large
									// ones, so with blit resampling all ten tiles of this layout
									// point at one place.
									screens[_screen].SurfacePointer = _offscreenSurfDesc.lpSurface;
								}
								else
								{
									// Row = (_screen + 6) / 4, which gives 2 for screens 2 to 5
									// and 3 for screens 6 to 9. Column = (_screen - 2) % 4. With
									// Width 352, Height 240 and lPitch 2816, screen 2 starts at
									// 1,351,680, screen 7 at 2,028,224 and screen 9 at 2,029,632.
									screens[_screen].SurfacePointer = _overlaySurfDesc.lpSurface +
										((_screen + 6) / 4) * _overlaySurfDesc.lPitch * screenSize.Height +
										(_screen - 2 - (_screen - 2) / 4 * 4) * screenSize.Width * 2;
								}
								break;
							}

							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_SECAM_0:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_SECAM_1:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_SECAM_2:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_SECAM_3:
							{	// SECAM
								break;
							}

							// This D1 group leaves out the 4CH D1 variants, which are handled
							// together with their _50 forms further down.
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_D1:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_2_D1_INTERLEACED:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_4_D1_INTERLEACED:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_8_D1_INTERLEACED:
							{
								if (canUseBltOverlayResample == true)
								{
									screens[_screen].SurfacePointer = _offscreenSurfDesc.lpSurface;
								}
								else
								{
									// With Width 360, Height 288 and lPitch 2880, screen 5 sits at
									// row 2, column 3: 2 * 829,440 + 3 * 720 = 1,661,040. Screen 6
									// wraps to row 3, column 0: 3 * 829,440 = 2,488,320.
									screens[_screen].SurfacePointer = _overlaySurfDesc.lpSurface +
										((_screen + 6) / 4) * _overlaySurfDesc.lPitch * screenSize.Height +
										(_screen - 2 - (_screen - 2) / 4 * 4) * screenSize.Width * 2;
								}

								break;
							}

							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_VGA_800_600:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_VGA_1024_768:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_VGA_1280_1024:
							{	// VGA
								break;
							}

							// These are the non-4CH _50 D1 variants with the same formula; the 4CH
							// _50 ones are in the combined case below.
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_D1_50:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_2_D1_INTERLEACED_50:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_4_D1_INTERLEACED_50:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_8_D1_INTERLEACED_50:
							{
								if (canUseBltOverlayResample == true)
								{
									screens[_screen].SurfacePointer = _offscreenSurfDesc.lpSurface;
								}
								else
								{
									screens[_screen].SurfacePointer = _overlaySurfDesc.lpSurface +
										((_screen + 6) / 4) * _overlaySurfDesc.lPitch * screenSize.Height +
										(_screen - 2 - (_screen - 2) / 4 * 4) * screenSize.Width * 2;
								}

								break;
							}

							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_VGA_75HZ_800_600:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_VGA_75HZ_1024_768:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_VGA_75HZ_1280_1024:
							{	// VGA 75
								break;
							}

							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_VGA_100HZ_800_600:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_VGA_100HZ_1024_768:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_VGA_100HZ_1280_1024:
							{	// VGA 100
								break;
							}

							// The 4CH NTSC and PAL inputs have their own case here but the same
							// offset as the plain NTSC and PAL case above. Any change to the
							// placement must be repeated in every case of this block.
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_NTSC_0_4CH:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_NTSC_1_4CH:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_NTSC_2_4CH:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_NTSC_3_4CH:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_PAL_0_4CH:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_PAL_1_4CH:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_PAL_2_4CH:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_PAL_3_4CH:
							{
								if (canUseBltOverlayResample == true)
								{
									screens[_screen].SurfacePointer = _offscreenSurfDesc.lpSurface;
								}
								else
								{
									screens[_screen].SurfacePointer = _overlaySurfDesc.lpSurface +
										((_screen + 6) / 4) * _overlaySurfDesc.lPitch * screenSize.Height +
										(_screen - 2 - (_screen - 2) / 4 * 4) * screenSize.Width * 2;
								}
								break;
							}

							// Both frame-rate variants of the 4CH D1 group share one case in this
							// block, unlike in the 4-, 6- and 9-channel layouts.
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_D1_4CH:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_2_D1_INTERLEACED_4CH:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_4_D1_INTERLEACED_4CH:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_D1_4CH_50:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_2_D1_INTERLEACED_4CH_50:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_4_D1_INTERLEACED_4CH_50:
							{
								if (canUseBltOverlayResample == true)
								{
									screens[_screen].SurfacePointer = _offscreenSurfDesc.lpSurface;
								}
								else
								{
									// (_screen + 6) / 4 never reaches 4, because _screen is at
									// most 9 and (9 + 6) / 4 = 3, so the lower tiles stay inside
									// the four-row grid.
									screens[_screen].SurfacePointer = _overlaySurfDesc.lpSurface +
										((_screen + 6) / 4) * _overlaySurfDesc.lPitch * screenSize.Height +
										(_screen - 2 - (_screen - 2) / 4 * 4) * screenSize.Width * 2;
								}

								break;
							}
						}
						// Ends the layout case for screens 2 to 9, the last range this layout
						// checks.
						break;
					}

					// A _screen outside 0..9 leaves the pointer unchanged.
					break;

					#endregion

					#region 13-channel system
				// A 4x4 grid of screenSize cells. Screen 0 is a large tile covering the centre 2x2
				// block, and screens 1 to 12 run around it clockwise in reading order: the top
				// row, then the sides of rows 1 and 2, then the bottom row.
				case DISPLAY_LAYOUT.CHANNELS_13:

					// Screen 0 is the centre tile.
					if ((_screen >= 0) && (_screen < 1))
					{
						// Screen 0 is the only index that passes the check above. Its offset has
						// no _screen term, so only the resolution and canUseBltOverlayResample
						// affect it.
						switch (views[screens[_screen].ViewNumber].ViewResolution)
						{
							case VIDEO_DATA_RESOLUTION.VIDEO_RESOLUTION_NONE:
							{
								break;
							}

							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_NTSC_0:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_NTSC_1:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_NTSC_2:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_NTSC_3:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_PAL_0:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_PAL_1:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_PAL_2:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_PAL_3:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_NTSC_0_4CH:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_NTSC_1_4CH:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_NTSC_2_4CH:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_NTSC_3_4CH:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_PAL_0_4CH:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_PAL_1_4CH:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_PAL_2_4CH:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_PAL_3_4CH:
							{
								if (canUseBltOverlayResample == true)
								{
									screens[_screen].SurfacePointer = _offscreenSurfDesc.lpSurface;
								}
								else
								{
									// The centre tile starts one cell down and one cell right.
									// With Width 352, Height 240 and lPitch 2816 that is 675,840 +
									// 704 = 676,544.
									screens[_screen].SurfacePointer = _overlaySurfDesc.lpSurface +
										_overlaySurfDesc.lPitch * screenSize.Height +
										screenSize.Width * 2;
								}

								break;
							}

							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_SECAM_0:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_SECAM_1:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_SECAM_2:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_SECAM_3:
							{	// SECAM
								break;
							}

							// All seven D1 variants, 4CH or not, share the centre-tile placement
							// used for NTSC and PAL.
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_D1:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_2_D1_INTERLEACED:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_4_D1_INTERLEACED:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_8_D1_INTERLEACED:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_D1_4CH:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_2_D1_INTERLEACED_4CH:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_4_D1_INTERLEACED_4CH:
							{
								if (canUseBltOverlayResample == true)
								{
									screens[_screen].SurfacePointer = _offscreenSurfDesc.lpSurface;
								}
								else
								{
									// The tile starts one cell height down and one cell width
									// across. With Width 360, Height 288 and lPitch 2880 that is
									// 829,440 + 720 = 830,160.
									screens[_screen].SurfacePointer = _overlaySurfDesc.lpSurface +
										_overlaySurfDesc.lPitch * screenSize.Height +
										screenSize.Width * 2;
								}

								break;
							}

							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_VGA_800_600:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_VGA_1024_768:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_VGA_1280_1024:
							{	// VGA
								break;
							}

							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_D1_50:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_2_D1_INTERLEACED_50:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_4_D1_INTERLEACED_50:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_8_D1_INTERLEACED_50:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_D1_4CH_50:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_2_D1_INTERLEACED_4CH_50:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_4_D1_INTERLEACED_4CH_50:
							{
								if (canUseBltOverlayResample == true)
								{
									screens[_screen].SurfacePointer = _offscreenSurfDesc.lpSurface;
								}
								else
								{
									screens[_screen].SurfacePointer = _overlaySurfDesc.lpSurface +
										_overlaySurfDesc.lPitch * screenSize.Height +
										screenSize.Width * 2;
								}

								break;
							}

							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_VGA_75HZ_800_600:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_VGA_75HZ_1024_768:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_VGA_75HZ_1280_1024:
							{	// VGA 75
								break;
							}

							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_VGA_100HZ_800_600:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_VGA_100HZ_1024_768:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_VGA_100HZ_1280_1024:
							{	// VGA 100
								break;
							}
						}
						break;
					}

					// Screens 1 to 4 fill the top row, and screen 5 is the left cell of row 1.
					if ((_screen >= 1) && (_screen < 6))
					{
						// Screens 1 to 5 map one-to-one onto grid cells 0 to 4, so cell = _screen
						// - 1, with no centre cell in between.
						switch (views[screens[_screen].ViewNumber].ViewResolution)
						{
							case VIDEO_DATA_RESOLUTION.VIDEO_RESOLUTION_NONE:
							{
								break;
							}

							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_NTSC_0:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_NTSC_1:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_NTSC_2:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_NTSC_3:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_PAL_0:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_PAL_1:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_PAL_2:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_PAL_3:
							{
								if (canUseBltOverlayResample == true)
								{
									screens[_screen].SurfacePointer = _offscreenSurfDesc.lpSurface;
								}
								else
								{
									// Row = (_screen - 1) / 4, column = (_screen - 1) % 4. With
									// Width 352, Height 240 and lPitch 2816, screen 4 starts at
									// 2,112 and screen 5 at 675,840.
									screens[_screen].SurfacePointer = _overlaySurfDesc.lpSurface +
										(_screen - 1) / 4 * _overlaySurfDesc.lPitch * screenSize.Height +
										(_screen - 1 - (_screen - 1) / 4 * 4) * screenSize.Width * 2;
								}

								break;
							}

							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_SECAM_0:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_SECAM_1:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_SECAM_2:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_SECAM_3:
							{	// SECAM
								break;
							}

							// These are the D1 variants without 4CH. The 4CH and 4CH _50 variants
							// share a case further down but use the same formula.
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_D1:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_2_D1_INTERLEACED:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_4_D1_INTERLEACED:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_8_D1_INTERLEACED:
							{
								if (canUseBltOverlayResample == true)
								{
									screens[_screen].SurfacePointer = _offscreenSurfDesc.lpSurface;
								}
								else
								{
									// With Width 360, Height 288 and lPitch 2880, screen 2 (cell
									// 1) starts at 720, and screen 5 (cell 4, row 1, column 0)
									// starts at 829,440.
									screens[_screen].SurfacePointer = _overlaySurfDesc.lpSurface +
										(_screen - 1) / 4 * _overlaySurfDesc.lPitch * screenSize.Height +
										(_screen - 1 - (_screen - 1) / 4 * 4) * screenSize.Width * 2;
								}

								break;
							}

							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_VGA_800_600:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_VGA_1024_768:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_VGA_1280_1024:
							{	// VGA
								break;
							}

							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_D1_50:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_2_D1_INTERLEACED_50:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_4_D1_INTERLEACED_50:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_8_D1_INTERLEACED_50:
							{
								if (canUseBltOverlayResample == true)
								{
									screens[_screen].SurfacePointer = _offscreenSurfDesc.lpSurface;
								}
								else
								{
									screens[_screen].SurfacePointer = _overlaySurfDesc.lpSurface +
										(_screen - 1) / 4 * _overlaySurfDesc.lPitch * screenSize.Height +
										(_screen - 1 - (_screen - 1) / 4 * 4) * screenSize.Width * 2;
								}

								break;
							}

							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_VGA_75HZ_800_600:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_VGA_75HZ_1024_768:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_VGA_75HZ_1280_1024:
							{	// VGA 75
								break;
							}

							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_VGA_100HZ_800_600:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_VGA_100HZ_1024_768:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_VGA_100HZ_1280_1024:
							{	// VGA 100
								break;
							}

							// The 4CH NTSC and PAL inputs have their own case here, with the same
							// offset as the plain ones above.
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_NTSC_0_4CH:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_NTSC_1_4CH:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_NTSC_2_4CH:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_NTSC_3_4CH:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_PAL_0_4CH:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_PAL_1_4CH:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_PAL_2_4CH:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_PAL_3_4CH:
							{
								if (canUseBltOverlayResample == true)
								{
									screens[_screen].SurfacePointer = _offscreenSurfDesc.lpSurface;
								}
								else
								{
									screens[_screen].SurfacePointer = _overlaySurfDesc.lpSurface +
										(_screen - 1) / 4 * _overlaySurfDesc.lPitch * screenSize.Height +
										(_screen - 1 - (_screen - 1) / 4 * 4) * screenSize.Width * 2;
								}

								break;
							}

							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_D1_4CH:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_2_D1_INTERLEACED_4CH:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_4_D1_INTERLEACED_4CH:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_D1_4CH_50:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_2_D1_INTERLEACED_4CH_50:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_4_D1_INTERLEACED_4CH_50:
							{
								if (canUseBltOverlayResample == true)
								{
									screens[_screen].SurfacePointer = _offscreenSurfDesc.lpSurface;
								}
								else
								{
									// The 4CH D1 inputs with and without _50 share this case and
									// are placed exactly like the plain formats of screens 1 to 5.
									screens[_screen].SurfacePointer = _overlaySurfDesc.lpSurface +
										(_screen - 1) / 4 * _overlaySurfDesc.lPitch * screenSize.Height +
										(_screen - 1 - (_screen - 1) / 4 * 4) * screenSize.Width * 2;
								}

								break;
							}
						}
						break;
					}

					// Screen 6 is the right cell of row 1, and screen 7 is the left cell of row 2.
					// The +1 skips the two centre cells of row 1.
					if ((_screen >= 6) && (_screen < 8))
					{
						switch (views[screens[_screen].ViewNumber].ViewResolution)
						{
							case VIDEO_DATA_RESOLUTION.VIDEO_RESOLUTION_NONE:
							{
								break;
							}

							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_NTSC_0:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_NTSC_1:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_NTSC_2:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_NTSC_3:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_PAL_0:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_PAL_1:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_PAL_2:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_PAL_3:
							{
								if (canUseBltOverlayResample == true)
								{
									screens[_screen].SurfacePointer = _offscreenSurfDesc.lpSurface;
								}
								else
								{
									// Row = (_screen + 1) / 4, column = (_screen + 1) % 4. Screen
									// 6 maps to cell 7 (row 1, column 3) and screen 7 to cell 8
									// (row 2, column 0). With Width 352, Height 240 and lPitch
									// 2816 those start at 677,952 and 1,351,680.
									screens[_screen].SurfacePointer = _overlaySurfDesc.lpSurface +
										(_screen + 1) / 4 * _overlaySurfDesc.lPitch * screenSize.Height +
										(_screen + 1 - (_screen + 1) / 4 * 4) * screenSize.Width * 2;
								}

								break;
							}

							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_SECAM_0:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_SECAM_1:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_SECAM_2:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_SECAM_3:
							{	// SECAM
								break;
							}

							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_D1:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_2_D1_INTERLEACED:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_4_D1_INTERLEACED:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_8_D1_INTERLEACED:
							{
								if (canUseBltOverlayResample == true)
								{
									screens[_screen].SurfacePointer = _offscreenSurfDesc.lpSurface;
								}
								else
								{
									// With Width 360, Height 288 and lPitch 2880, screen 6 starts
									// at 829,440 + 3 * 720 = 831,600, and screen 7 starts at 2 *
									// 829,440 = 1,658,880.
									screens[_screen].SurfacePointer = _overlaySurfDesc.lpSurface +
										(_screen + 1) / 4 * _overlaySurfDesc.lPitch * screenSize.Height +
										(_screen + 1 - (_screen + 1) / 4 * 4) * screenSize.Width * 2;
								}

								break;
							}

							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_VGA_800_600:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_VGA_1024_768:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_VGA_1280_1024:
							{	// VGA
								break;
							}

							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_D1_50:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_2_D1_INTERLEACED_50:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_4_D1_INTERLEACED_50:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_8_D1_INTERLEACED_50:
							{
								if (canUseBltOverlayResample == true)
								{
									screens[_screen].SurfacePointer = _offscreenSurfDesc.lpSurface;
								}
								else
								{
									screens[_screen].SurfacePointer = _overlaySurfDesc.lpSurface +
										(_screen + 1) / 4 * _overlaySurfDesc.lPitch * screenSize.Height +
										(_screen + 1 - (_screen + 1) / 4 * 4) * screenSize.Width * 2;
								}

								break;
							}

							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_VGA_75HZ_800_600:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_VGA_75HZ_1024_768:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_VGA_75HZ_1280_1024:
							{	// VGA 75
								break;
							}

							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_VGA_100HZ_800_600:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_VGA_100HZ_1024_768:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_VGA_100HZ_1280_1024:
							{	// VGA 100
								break;
							}

							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_NTSC_0_4CH:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_NTSC_1_4CH:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_NTSC_2_4CH:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_NTSC_3_4CH:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_PAL_0_4CH:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_PAL_1_4CH:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_PAL_2_4CH:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_PAL_3_4CH:
							{
								if (canUseBltOverlayResample == true)
								{
									screens[_screen].SurfacePointer = _offscreenSurfDesc.lpSurface;
								}
								else
								{
									screens[_screen].SurfacePointer = _overlaySurfDesc.lpSurface +
										(_screen + 1) / 4 * _overlaySurfDesc.lPitch * screenSize.Height +
										(_screen + 1 - (_screen + 1) / 4 * 4) * screenSize.Width * 2;
								}

								break;
							}

							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_D1_4CH:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_2_D1_INTERLEACED_4CH:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_4_D1_INTERLEACED_4CH:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_D1_4CH_50:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_2_D1_INTERLEACED_4CH_50:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_4_D1_INTERLEACED_4CH_50:
							{
								if (canUseBltOverlayResample == true)
								{
									screens[_screen].SurfacePointer = _offscreenSurfDesc.lpSurface;
								}
								else
								{
									screens[_screen].SurfacePointer = _overlaySurfDesc.lpSurface +
										(_screen + 1) / 4 * _overlaySurfDesc.lPitch * screenSize.Height +
										(_screen + 1 - (_screen + 1) / 4 * 4) * screenSize.Width * 2;
								}

								break;
							}
						}
						break;
					}

					// Screen 8 is the right cell of row 2, and screens 9 to 12 fill the bottom
					// row. The +3 skips all four centre cells.
					if ((_screen >= 8) && (_screen < 13))
					{
						// In the 13-channel layout no small tile maps to cells 5, 6, 9 or 10.
						// Screens 1 to 5 use cells 0 to 4, screens 6 and 7 use cells 7 and 8, and
						// screens 8 to 12 use cells 11 to 15. The four unused cells form the
						// centre 2x2 block of screen 0.
						switch (views[screens[_screen].ViewNumber].ViewResolution)
						{
							case VIDEO_DATA_RESOLUTION.VIDEO_RESOLUTION_NONE:
							{
								break;
							}

							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_NTSC_0:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_NTSC_1:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_NTSC_2:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_NTSC_3:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_PAL_0:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_PAL_1:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_PAL_2:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_PAL_3:
							{
								if (canUseBltOverlayResample == true)
								{
									screens[_screen].SurfacePointer = _offscreenSurfDesc.lpSurface;
								}
								else
								{
									// Row = (_screen + 3) / 4, column = (_screen + 3) % 4. Screen
									// 8 maps to cell 11 (row 2, column 3), and screen 12 to cell
									// 15 (row 3, column 3). With Width 352, Height 240 and lPitch
									// 2816 those start at 1,353,792 and 2,029,632.
									screens[_screen].SurfacePointer = _overlaySurfDesc.lpSurface +
										(_screen + 3) / 4 * _overlaySurfDesc.lPitch * screenSize.Height +
										(_screen + 3 - (_screen + 3) / 4 * 4) * screenSize.Width * 2;
								}
								break;
							}

							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_SECAM_0:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_SECAM_1:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_SECAM_2:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_SECAM_3:
							{	// SECAM
								break;
							}

							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_D1:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_2_D1_INTERLEACED:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_4_D1_INTERLEACED:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_8_D1_INTERLEACED:
							{
								if (canUseBltOverlayResample == true)
								{
									screens[_screen].SurfacePointer = _offscreenSurfDesc.lpSurface;
								}
								else
								{
									// With Width 360, Height 288 and lPitch 2880, screen 9 (cell
									// 12) starts at 3 * 829,440 = 2,488,320, and screen 10 starts
									// at 2,489,040.
									screens[_screen].SurfacePointer = _overlaySurfDesc.lpSurface +
										(_screen + 3) / 4 * _overlaySurfDesc.lPitch * screenSize.Height +
										(_screen + 3 - (_screen + 3) / 4 * 4) * screenSize.Width * 2;
								}
								
								break;
							}

							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_VGA_800_600:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_VGA_1024_768:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_VGA_1280_1024:
							{	// VGA
								break;
							}

							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_D1_50:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_2_D1_INTERLEACED_50:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_4_D1_INTERLEACED_50:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_8_D1_INTERLEACED_50:
							{
								if (canUseBltOverlayResample == true)
								{
									screens[_screen].SurfacePointer = _offscreenSurfDesc.lpSurface;
								}
								else
								{
									screens[_screen].SurfacePointer = _overlaySurfDesc.lpSurface +
										(_screen + 3) / 4 * _overlaySurfDesc.lPitch * screenSize.Height +
										(_screen + 3 - (_screen + 3) / 4 * 4) * screenSize.Width * 2;
								}

								break;
							}

							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_VGA_75HZ_800_600:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_VGA_75HZ_1024_768:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_VGA_75HZ_1280_1024:
							{	// VGA 75
								break;
							}

							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_VGA_100HZ_800_600:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_VGA_100HZ_1024_768:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_VGA_100HZ_1280_1024:
							{	// VGA 100
								break;
							}

							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_NTSC_0_4CH:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_NTSC_1_4CH:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_NTSC_2_4CH:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_NTSC_3_4CH:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_PAL_0_4CH:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_PAL_1_4CH:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_PAL_2_4CH:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_PAL_3_4CH:
							{
								if (canUseBltOverlayResample == true)
								{
									screens[_screen].SurfacePointer = _offscreenSurfDesc.lpSurface;
								}
								else
								{
									screens[_screen].SurfacePointer = _overlaySurfDesc.lpSurface +
										(_screen + 3) / 4 * _overlaySurfDesc.lPitch * screenSize.Height +
										(_screen + 3 - (_screen + 3) / 4 * 4) * screenSize.Width * 2;
								}

								break;
							}

							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_D1_4CH:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_2_D1_INTERLEACED_4CH:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_4_D1_INTERLEACED_4CH:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_D1_4CH_50:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_2_D1_INTERLEACED_4CH_50:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_4_D1_INTERLEACED_4CH_50:
							{
								if (canUseBltOverlayResample == true)
								{
									screens[_screen].SurfacePointer = _offscreenSurfDesc.lpSurface;
								}
								else
								{
									screens[_screen].SurfacePointer = _overlaySurfDesc.lpSurface +
										(_screen + 3) / 4 * _overlaySurfDesc.lPitch * screenSize.Height +
										(_screen + 3 - (_screen + 3) / 4 * 4) * screenSize.Width * 2;
								}

								break;
							}
						}
						break;
					}

					// A _screen outside 0..12 leaves the pointer unchanged.
					break;
					#endregion

					#region 16-channel system
				// A 4x4 grid of screenSize cells, numbered left to right, then top to bottom.
				case DISPLAY_LAYOUT.CHANNELS_16:

					// From here on _screen is used to index screens without a range check, so
					// callers must pass 0 to 15 for this layout. An index outside screens throws
					// IndexOutOfRangeException.
					switch (views[screens[_screen].ViewNumber].ViewResolution)
					{
						// A tile with no video keeps its pointer. The view lookup above has
						// already run, so _screen and its ViewNumber must be valid even here.
						case VIDEO_DATA_RESOLUTION.VIDEO_RESOLUTION_NONE:
						{
							break;
						}

						case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_NTSC_0:
						case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_NTSC_1:
						case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_NTSC_2:
						case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_NTSC_3:
						case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_PAL_0:
						case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_PAL_1:
						case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_PAL_2:
						case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_PAL_3:
						case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_NTSC_0_4CH:
						case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_NTSC_1_4CH:
						case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_NTSC_2_4CH:
						case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_NTSC_3_4CH:
						case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_PAL_0_4CH:
						case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_PAL_1_4CH:
						case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_PAL_2_4CH:
						case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_PAL_3_4CH:
						{
							// canUseBltOverlayResample is read anew on every call, so a change in
							// that field reaches a tile only when its pointer is computed again.
							if (canUseBltOverlayResample == true)
							{
								screens[_screen].SurfacePointer = _offscreenSurfDesc.lpSurface;
							}
							else
							{
								// Row = _screen / 4, column = _screen % 4. With Width 352, Height
								// 240 and lPitch 2816, screen 6 starts at 677,248 and screen 15 at
								// 2,029,632.
								screens[_screen].SurfacePointer = _overlaySurfDesc.lpSurface +
									_screen / 4 * _overlaySurfDesc.lPitch * screenSize.Height +
									(_screen - (_screen / 4) * 4) * screenSize.Width * 2;
							}
							break;
						}

						case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_SECAM_0:
						case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_SECAM_1:
						case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_SECAM_2:
						case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_SECAM_3:
						{	// SECAM
							break;
						}

						// All seven D1 variants share one case and the same grid formula as NTSC
						// and PAL. In this layout the input type matters only for the formats that
						// get no pointer.
						case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_D1:
						case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_2_D1_INTERLEACED:
						case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_4_D1_INTERLEACED:
						case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_8_D1_INTERLEACED:
						case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_D1_4CH:
						case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_2_D1_INTERLEACED_4CH:
						case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_4_D1_INTERLEACED_4CH:
						{
							if (canUseBltOverlayResample == true)
							{
								screens[_screen].SurfacePointer = _offscreenSurfDesc.lpSurface;
							}
							else
							{
								// With Width 360, Height 288 and lPitch 2880, screen 5 (row 1,
								// column 1) starts at 829,440 + 720 = 830,160, and screen 10 (row
								// 2, column 2) starts at 1,658,880 + 1,440 = 1,660,320.
								screens[_screen].SurfacePointer = _overlaySurfDesc.lpSurface +
									_screen / 4 * _overlaySurfDesc.lPitch * screenSize.Height +
									(_screen - (_screen / 4) * 4) * screenSize.Width * 2;
							}

							break;
						}

						case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_VGA_800_600:
						case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_VGA_1024_768:
						case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_VGA_1280_1024:
						{	// VGA
							break;
						}

						case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_D1_50:
						case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_2_D1_INTERLEACED_50:
						case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_4_D1_INTERLEACED_50:
						case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_8_D1_INTERLEACED_50:
						case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_D1_4CH_50:
						case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_2_D1_INTERLEACED_4CH_50:
						case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_4_D1_INTERLEACED_4CH_50:
						{
							if (canUseBltOverlayResample == true)
							{
								screens[_screen].SurfacePointer = _offscreenSurfDesc.lpSurface;
							}
							else
							{
								// This is the 9-channel formula with 4 in place of 3. The column
								// term never uses lPitch, so padding at the end of each surface
								// row shifts only the row starts, not the column positions.
								screens[_screen].SurfacePointer = _overlaySurfDesc.lpSurface +
									_screen / 4 * _overlaySurfDesc.lPitch * screenSize.Height +
									(_screen - (_screen / 4) * 4) * screenSize.Width * 2;
							}

							break;
						}

						case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_VGA_75HZ_800_600:
						case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_VGA_75HZ_1024_768:
						case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_VGA_75HZ_1280_1024:
						{	// VGA 75
							break;
						}

						case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_VGA_100HZ_800_600:
						case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_VGA_100HZ_1024_768:
						case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_VGA_100HZ_1280_1024:
						{	// VGA 100
							break;
						}
					}

					// Every 16-channel resolution ends here. No range check comes before it, so a
					// call reaches this point only when _screen was a valid index into screens.
					break;

					#endregion

					#region 25-channel system
				// A 5x5 grid whose cells are half of screenSize in each direction, numbered left
				// to right, then top to bottom. Callers must pass 0 to 24.
				case DISPLAY_LAYOUT.CHANNELS_25:

					// Each cell is half a screenSize in both directions, so five cells across take
					// 5 * Width / 2 pixels, or 5 * Width bytes. With Width 352 that is the
					// 1,760-byte pitch used in the example below.
					switch (views[screens[_screen].ViewNumber].ViewResolution)
					{
						case VIDEO_DATA_RESOLUTION.VIDEO_RESOLUTION_NONE:
						{
							break;
						}

						case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_NTSC_0:
						case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_NTSC_1:
						case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_NTSC_2:
						case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_NTSC_3:
						case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_PAL_0:
						case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_PAL_1:
						case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_PAL_2:
						case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_PAL_3:
						case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_NTSC_0_4CH:
						case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_NTSC_1_4CH:
						case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_NTSC_2_4CH:
						case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_NTSC_3_4CH:
						case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_PAL_0_4CH:
						case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_PAL_1_4CH:
						case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_PAL_2_4CH:
						case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_PAL_3_4CH:
						{
							if (canUseBltOverlayResample == true)
							{
								screens[_screen].SurfacePointer = _offscreenSurfDesc.lpSurface;
							}
							else
							{
								// The expression is evaluated left to right, so the row term is
								// (row * lPitch * Height) / 2, and the column term is (column *
								// Width) / 2 * 2, keeping the byte offset even. With Width 352,
								// Height 240 and lPitch 1760, screen 12 starts at 422,400 + 704 =
								// 423,104 and screen 24 at 846,208.
								screens[_screen].SurfacePointer = _overlaySurfDesc.lpSurface +
									_screen / 5 * _overlaySurfDesc.lPitch * screenSize.Height / 2 +
									(_screen - (_screen / 5) * 5) * screenSize.Width / 2 * 2;
							}
							break;
						}

						case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_SECAM_0:
						case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_SECAM_1:
						case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_SECAM_2:
						case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_SECAM_3:
						{	// SECAM
							break;
						}

						case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_D1:
						case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_2_D1_INTERLEACED:
						case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_4_D1_INTERLEACED:
						case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_8_D1_INTERLEACED:
						case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_D1_4CH:
						case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_2_D1_INTERLEACED_4CH:
						case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_4_D1_INTERLEACED_4CH:
						{
							if (canUseBltOverlayResample == true)
							{
								screens[_screen].SurfacePointer = _offscreenSurfDesc.lpSurface;
							}
							else
							{
								// Integer division rounds each cell start down to an even byte.
								// With an odd Width such as 353, column 1 gives 353 / 2 * 2 = 352
								// bytes instead of 353.
								screens[_screen].SurfacePointer = _overlaySurfDesc.lpSurface +
									_screen / 5 * _overlaySurfDesc.lPitch * screenSize.Height / 2 +
									(_screen - (_screen / 5) * 5) * screenSize.Width / 2 * 2;
							}
							break;
						}

						case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_VGA_800_600:
						case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_VGA_1024_768:
						case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_VGA_1280_1024:
						{	// VGA
							break;
						}

						case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_D1_50:
						case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_2_D1_INTERLEACED_50:
						case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_4_D1_INTERLEACED_50:
						case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_8_D1_INTERLEACED_50:
						case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_D1_4CH_50:
						case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_2_D1_INTERLEACED_4CH_50:
						case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_4_D1_INTERLEACED_4CH_50:
						{
							if (canUseBltOverlayResample == true)
							{
								screens[_screen].SurfacePointer = _offscreenSurfDesc.lpSurface;
							}
							else
							{
								// This is the same half-cell formula as above, and the _50 D1
								// variants, 4CH included, are placed just like NTSC and PAL.
								screens[_screen].SurfacePointer = _overlaySurfDesc.lpSurface +
									_screen / 5 * _overlaySurfDesc.lPitch * screenSize.Height / 2 +
									(_screen - (_screen / 5) * 5) * screenSize.Width / 2 * 2;
							}

							break;
						}

						case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_VGA_75HZ_800_600:
						case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_VGA_75HZ_1024_768:
						case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_VGA_75HZ_1280_1024:
						{	// VGA 75
							break;
						}

						case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_VGA_100HZ_800_600:
						case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_VGA_100HZ_1024_768:
						case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_VGA_100HZ_1280_1024:
						{	// VGA 100
							break;
						}
					}

					break;

					#endregion

					#region 36-channel system
				// A 6x6 grid of half-size cells, numbered left to right, then top to bottom.
				// Callers must pass 0 to 35.
				case DISPLAY_LAYOUT.CHANNELS_36:

					// Six half-size cells across take 3 * Width pixels, or 6 * Width bytes. For
					// Width 352 that is the 2,112-byte pitch in the example below.
					switch (views[screens[_screen].ViewNumber].ViewResolution)
					{
						case VIDEO_DATA_RESOLUTION.VIDEO_RESOLUTION_NONE:
						{
							break;
						}

						case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_NTSC_0:
						case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_NTSC_1:
						case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_NTSC_2:
						case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_NTSC_3:
						case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_PAL_0:
						case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_PAL_1:
						case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_PAL_2:
						case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_PAL_3:
						case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_NTSC_0_4CH:
						case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_NTSC_1_4CH:
						case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_NTSC_2_4CH:
						case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_NTSC_3_4CH:
						case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_PAL_0_4CH:
						case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_PAL_1_4CH:
						case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_PAL_2_4CH:
						case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_PAL_3_4CH:
						{
							if (canUseBltOverlayResample == true)
							{
								screens[_screen].SurfacePointer = _offscreenSurfDesc.lpSurface;
							}
							else
							{
								// Row = _screen / 6, column = _screen % 6, each scaled by half a
								// cell. With Width 352, Height 240 and lPitch 2112, screen 20 (row
								// 3, column 2) starts at 760,320 + 704 = 761,024.
								screens[_screen].SurfacePointer = _overlaySurfDesc.lpSurface +
									_screen / 6 * _overlaySurfDesc.lPitch * screenSize.Height / 2 +
									(_screen - (_screen / 6) * 6) * screenSize.Width / 2 * 2;
							}

							break;
						}

						case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_SECAM_0:
						case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_SECAM_1:
						case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_SECAM_2:
						case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_SECAM_3:
						{	// SECAM
							break;
						}

						case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_D1:
						case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_2_D1_INTERLEACED:
						case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_4_D1_INTERLEACED:
						case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_8_D1_INTERLEACED:
						case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_D1_4CH:
						case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_2_D1_INTERLEACED_4CH:
						case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_4_D1_INTERLEACED_4CH:
						{
							if (canUseBltOverlayResample == true)
							{
								screens[_screen].SurfacePointer = _offscreenSurfDesc.lpSurface;
							}
							else
							{
								// With Width 360, Height 288 and lPitch 2160, screen 7 (row 1,
								// column 1) starts at 311,040 + 360 = 311,400, and screen 35 (row
								// 5, column 5) starts at 1,555,200 + 1,800 = 1,557,000.
								screens[_screen].SurfacePointer = _overlaySurfDesc.lpSurface +
									_screen / 6 * _overlaySurfDesc.lPitch * screenSize.Height / 2 +
									(_screen - (_screen / 6) * 6) * screenSize.Width / 2 * 2;
							}
							break;
						}

						case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_VGA_800_600:
						case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_VGA_1024_768:
						case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_VGA_1280_1024:
						{	// VGA
							break;
						}

						case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_D1_50:
						case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_2_D1_INTERLEACED_50:
						case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_4_D1_INTERLEACED_50:
						case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_8_D1_INTERLEACED_50:
						case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_D1_4CH_50:
						case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_2_D1_INTERLEACED_4CH_50:
						case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_4_D1_INTERLEACED_4CH_50:
						{

							if (canUseBltOverlayResample == true)
							{
								screens[_screen].SurfacePointer = _offscreenSurfDesc.lpSurface;
							}
							else
							{
								screens[_screen].SurfacePointer = _overlaySurfDesc.lpSurface +
									_screen / 6 * _overlaySurfDesc.lPitch * screenSize.Height / 2 +
									(_screen - (_screen / 6) * 6) * screenSize.Width / 2 * 2;
							}

							break;
						}

						case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_VGA_75HZ_800_600:
						case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_VGA_75HZ_1024_768:
						case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_VGA_75HZ_1280_1024:
						{	// VGA 75
							break;
						}

						case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_VGA_100HZ_800_600:
						case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_VGA_100HZ_1024_768:
						case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_VGA_100HZ_1280_1024:
						{	// VGA 100
							break;
						}
					}

					break;

					#endregion

					#region 64-channel system
				// An 8x8 grid of half-size cells, numbered left to right, then top to bottom.
				// Callers must pass 0 to 63.
				case DISPLAY_LAYOUT.CHANNELS_64:

					// Eight half-size cells across span 4 * Width pixels, and eight half-height
					// rows span 4 * Height lines, the same size as the 16-channel grid. Both
					// layouts therefore fit one overlay size, and the pitch in the example below,
					// 2,816, is 8 * 352.
					switch (views[screens[_screen].ViewNumber].ViewResolution)
					{
						case VIDEO_DATA_RESOLUTION.VIDEO_RESOLUTION_NONE:
						{
							break;
						}

						case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_NTSC_0:
						case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_NTSC_1:
						case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_NTSC_2:
						case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_NTSC_3:
						case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_PAL_0:
						case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_PAL_1:
						case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_PAL_2:
						case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_PAL_3:
						case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_NTSC_0_4CH:
						case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_NTSC_1_4CH:
						case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_NTSC_2_4CH:
						case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_NTSC_3_4CH:
						case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_PAL_0_4CH:
						case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_PAL_1_4CH:
						case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_PAL_2_4CH:
						case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_PAL_3_4CH:
						{
							if (canUseBltOverlayResample == true)
							{
								screens[_screen].SurfacePointer = _offscreenSurfDesc.lpSurface;
							}
							else
							{
								// Row = _screen / 8, column = _screen % 8. With Width 352, Height
								// 240 and lPitch 2816, screen 9 starts at 337,920 + 352 = 338,272
								// and screen 63 at 2,365,440 + 2,464 = 2,367,904.
								screens[_screen].SurfacePointer = _overlaySurfDesc.lpSurface +
									_screen / 8 * _overlaySurfDesc.lPitch * screenSize.Height / 2 +
									(_screen - (_screen / 8) * 8) * screenSize.Width / 2 * 2;
							}
							break;
						}

						case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_SECAM_0:
						case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_SECAM_1:
						case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_SECAM_2:
						case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_SECAM_3:
						{	// SECAM
							break;
						}

						case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_D1:
						case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_2_D1_INTERLEACED:
						case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_4_D1_INTERLEACED:
						case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_8_D1_INTERLEACED:
						case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_D1_4CH:
						case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_2_D1_INTERLEACED_4CH:
						case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_4_D1_INTERLEACED_4CH:
						{
							if (canUseBltOverlayResample == true)
							{
								screens[_screen].SurfacePointer = _offscreenSurfDesc.lpSurface;
							}
							else
							{
								// With Width 360, Height 288 and lPitch 2880, screen 10 (row 1,
								// column 2) starts at 414,720 + 720 = 415,440.
								screens[_screen].SurfacePointer = _overlaySurfDesc.lpSurface +
									_screen / 8 * _overlaySurfDesc.lPitch * screenSize.Height / 2 +
									(_screen - (_screen / 8) * 8) * screenSize.Width / 2 * 2;
							}
							break;
						}

						case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_VGA_800_600:
						case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_VGA_1024_768:
						case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_VGA_1280_1024:
						{	// VGA
							break;
						}

						case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_D1_50:
						case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_2_D1_INTERLEACED_50:
						case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_4_D1_INTERLEACED_50:
						case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_8_D1_INTERLEACED_50:
						case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_D1_4CH_50:
						case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_2_D1_INTERLEACED_4CH_50:
						case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_4_D1_INTERLEACED_4CH_50:
						{

							if (canUseBltOverlayResample == true)
							{
								screens[_screen].SurfacePointer = _offscreenSurfDesc.lpSurface;
							}
							else
							{
								screens[_screen].SurfacePointer = _overlaySurfDesc.lpSurface +
									_screen / 8 * _overlaySurfDesc.lPitch * screenSize.Height / 2 +
									(_screen - (_screen / 8) * 8) * screenSize.Width / 2 * 2;
							}

							break;
						}

						case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_VGA_75HZ_800_600:
						case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_VGA_75HZ_1024_768:
						case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_VGA_75HZ_1280_1024:
						{	// VGA 75
							break;
						}

						case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_VGA_100HZ_800_600:
						case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_VGA_100HZ_1024_768:
						case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_VGA_100HZ_1280_1024:
						{	// VGA 100
							break;
						}
					}

					break;

					#endregion

					#region full-screen system
				// Three paths. A network client places only the tile showing fullScreenView. A
				// network host in full screen without blit resampling does the same, ignoring
				// resolution. Anything else falls back to the previous grid layout's placement.
				case DISPLAY_LAYOUT.CHANNELS_FULL_SCREEN:

					// for Network client
					if (workMode == WORK_MODE.WORK_MODE_NETWORK_CLIENT)
					{	// this screen is current full-screen screen?
						// screens[_screen] is read here before any range check, so _screen must
						// already be a valid tile index, as in the 16- to 64-channel layouts.
						if (screens[_screen].ViewNumber != fullScreenView)
						{	// NO!
							// This break leaves the layout switch, so every tile other than the
							// full-screen one keeps whatever pointer it already had.
							break;
						}

						// Once the tile is known to show fullScreenView, the usual resolution
						// grouping applies. fullScreen itself is not read on this client path.
						switch (views[screens[_screen].ViewNumber].ViewResolution)
						{
							case VIDEO_DATA_RESOLUTION.VIDEO_RESOLUTION_NONE:
							{
								break;
							}

							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_NTSC_0:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_NTSC_1:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_NTSC_2:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_NTSC_3:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_PAL_0:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_PAL_1:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_PAL_2:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_PAL_3:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_NTSC_0_4CH:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_NTSC_1_4CH:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_NTSC_2_4CH:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_NTSC_3_4CH:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_PAL_0_4CH:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_PAL_1_4CH:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_PAL_2_4CH:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_PAL_3_4CH:
							{
								// On the client path NTSC and PAL get a pointer only on
								// DVR_SYSTEM_1_24; every other system leaves the full-screen tile
								// unchanged.
								switch (dvrSystem)
								{
									case CSEnvironment.DVR_SYSTEM.DVR_SYSTEM_1_24:
									{
										if (canUseBltOverlayResample == true)
										{
											screens[_screen].SurfacePointer = _offscreenSurfDesc.lpSurface;
										}
										else
										{
											// The single visible tile fills the overlay, so it
											// starts at the surface origin.
											screens[_screen].SurfacePointer = _overlaySurfDesc.lpSurface;
										}

										break;
									}

									// NTSC and PAL on DVR_SYSTEM_2_5 get no pointer in full screen
									// either, matching the 4-channel layout.
									case CSEnvironment.DVR_SYSTEM.DVR_SYSTEM_2_5:
									{
										break;
									}

									default:
									{
										break;
									}
								}
								break;
							}

							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_SECAM_0:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_SECAM_1:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_SECAM_2:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_SECAM_3:
							{	// SECAM
								break;
							}

							// D1 in all seven variants gets a pointer on both named systems, and
							// only DVR_SYSTEM_1_24 can choose the offscreen surface.
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_D1:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_2_D1_INTERLEACED:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_4_D1_INTERLEACED:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_8_D1_INTERLEACED:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_D1_4CH:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_2_D1_INTERLEACED_4CH:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_4_D1_INTERLEACED_4CH:
							{
								switch (dvrSystem)
								{
									case CSEnvironment.DVR_SYSTEM.DVR_SYSTEM_1_24:
									{
										if (canUseBltOverlayResample == true)
										{
											screens[_screen].SurfacePointer = _offscreenSurfDesc.lpSurface;
										}
										else
										{
											screens[_screen].SurfacePointer = _overlaySurfDesc.lpSurface;
										}

										break;
									}

									case CSEnvironment.DVR_SYSTEM.DVR_SYSTEM_2_5:
									{
										// D1 on DVR_SYSTEM_2_5 always uses the overlay origin,
										// since this system never takes the offscreen path in this
										// block.
										screens[_screen].SurfacePointer = _overlaySurfDesc.lpSurface;
										break;
									}

									default:
									{
										break;
									}
								}
								break;
							}

							// VGA gets no pointer on the client path, whereas the host path below
							// writes the overlay origin without looking at the resolution.
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_VGA_800_600:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_VGA_1024_768:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_VGA_1280_1024:
							{	// VGA
								break;
							}

							// The _50 D1 variants repeat the D1 decisions on the client path
							// exactly.
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_D1_50:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_2_D1_INTERLEACED_50:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_4_D1_INTERLEACED_50:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_8_D1_INTERLEACED_50:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_D1_4CH_50:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_2_D1_INTERLEACED_4CH_50:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_4_D1_INTERLEACED_4CH_50:
							{
								switch (dvrSystem)
								{
									case CSEnvironment.DVR_SYSTEM.DVR_SYSTEM_1_24:
									{
										if (canUseBltOverlayResample == true)
										{
											screens[_screen].SurfacePointer = _offscreenSurfDesc.lpSurface;
										}
										else
										{
											screens[_screen].SurfacePointer = _overlaySurfDesc.lpSurface;
										}

										break;
									}

									case CSEnvironment.DVR_SYSTEM.DVR_SYSTEM_2_5:
									{
										screens[_screen].SurfacePointer = _overlaySurfDesc.lpSurface;
										break;
									}

									default:
									{
										break;
									}
								}
								break;
							}

							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_VGA_75HZ_800_600:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_VGA_75HZ_1024_768:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_VGA_75HZ_1280_1024:
							{	// VGA 75
								break;
							}

							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_VGA_100HZ_800_600:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_VGA_100HZ_1024_768:
							case VIDEO_DATA_RESOLUTION.VIDEO_INPUT_VGA_100HZ_1280_1024:
							{	// VGA 100
								break;
							}
						}
					}
					// for Network host
					else if (fullScreen == true &&
						workMode == WORK_MODE.WORK_MODE_NETWORK_HOST &&
						canUseBltOverlayResample == false)
					{
						// this screen is current full-screen screen?
						if (screens[_screen].ViewNumber != fullScreenView)
						{	// NO!
							// Same exit as for the client: tiles other than fullScreenView keep
							// their previous pointer.
							break;
						}

						// Resolution and dvrSystem are not consulted on this path; the full-screen
						// tile always starts at the overlay origin.
						screens[_screen].SurfacePointer = _overlaySurfDesc.lpSurface;
					}
					else
					{
						// Computes the pointer as displayLayoutOld would, with the same surfaces.
						// displayLayoutOld must name a grid layout here. If it were
						// CHANNELS_FULL_SCREEN and the same conditions held, this call would
						// repeat until the stack overflowed.
						CalcPointers(_screen, displayLayoutOld, _overlaySurfDesc, _offscreenSurfDesc);
					}
					// All three paths end here, and the fallback call has already written the
					// pointer. On the fallback path every tile, not only the one showing
					// fullScreenView, gets the placement of displayLayoutOld, because the
					// ViewNumber check exists only on the client and host paths.
					break;

					#endregion

			}
		}
		#endregion
	}
}
