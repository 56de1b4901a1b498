/*
 * Keeps one DirectDraw 7 session for a UserControl as raw pointers to the DirectDraw object,
 * hardware and emulation capability records, four surfaces, a clipper and effect and descriptor
 * structures, all null until set. Queries read these pointers, and three private copy routines
 * rescale packed two-byte-per-pixel images between SurfaceDescriptor buffers. Each copy walks rows
 * with byte pointers, starting the source at Left*2 bytes into the buffer and the destination at
 * its base. Dispose ends the session through ReleaseDirectDraw.
 */
using System;
using System.Drawing;
using DirectX;
using UINT = System.UInt32;
using BOOL = System.Boolean;
using LONG = System.Int32;
using HRESULT = System.Int32;
using DWORD = System.UInt32;
using PBYTE = System.Byte;
using RGB = System.Byte;
using System.Runtime;
using System.Threading;
using System.Collections;
using System.Windows.Forms;


namespace DirectDrawWrapper {
	public partial class DDWrapper {
	
	/// <summary>
	/// Static, so every DDWrapper instance shares this mutex and the list below.
	/// </summary>
	public static Mutex ddWrapperMutex = new Mutex();
	public static ArrayList ddWrapperArrayList = new ArrayList();

	/// <summary>
	/// Tells the garbage collector not to run finalizers for the two shared static objects.
	/// </summary>
	static DDWrapper() {
		GC.SuppressFinalize(ddWrapperMutex);
		GC.SuppressFinalize(ddWrapperArrayList);
	}



	private UserControl displayControl;
	/// <summary>
	/// Every pointer field starts null; IsSurfaceCreated and GetSurface treat null as "not
	/// created".
	/// </summary>
	private unsafe IDirectDraw7* directDraw = null;
	private unsafe _DDCAPS_DX7* ddCapsHW = null;
	private unsafe _DDCAPS_DX7* ddCapsHEL = null;
	private unsafe IDirectDrawSurface7* primarySurface = null;
	private unsafe IDirectDrawSurface7* overlaySurface = null;
	private unsafe IDirectDrawSurface7* offscreenSurface = null;
	private unsafe IDirectDrawSurface7* backupSurface = null;
	private unsafe IDirectDrawClipper* clipper = null;
	private unsafe _DDOVERLAYFX* ddOverlayFX = null;
	private unsafe _DDBLTFX* ddBltFX = null;
	private unsafe _DDSURFACEDESC2* tmpSurfDesc = null;



	/// <summary>
	/// Passes this instance's directDraw pointer to the static-style overload, so the answer
	/// depends on that pointer being set.
	/// </summary>
	unsafe public bool CheckOverlaySupport( uint _capMask ) {											
		return CheckOverlaySupport( directDraw, _capMask );	
	}


	/// <summary>
	/// Maps the enum to the matching surface field; a value outside the four cases falls through
	/// the switch and returns null.
	/// </summary>
	unsafe private IDirectDrawSurface7* GetSurface( SURFACE_TYPE _surfaceType ) {
		IDirectDrawSurface7* ddSurface = null;

		switch( _surfaceType ) {
			case SURFACE_TYPE.PRIMARY :
				ddSurface = primarySurface;
				break;

			case SURFACE_TYPE.OVERLAY :
				ddSurface = overlaySurface;
				break;

			case SURFACE_TYPE.OFFSCREEN :
				ddSurface = offscreenSurface;
				break;

			case SURFACE_TYPE.BACKUP :
				ddSurface = backupSurface;
				break;
		}

		return ddSurface;
	}


	/// <summary>
	/// Both bits of the hardware dwCaps2 must be set for true. ddCapsHW starts null, so this may
	/// only run once it points at filled capabilities.
	/// </summary>
	unsafe public bool IsSupportAGP() {
		// non-local video memory and its capabilities
		if((( ddCapsHW->dwCaps2 & 0x00000200 ) != 0 ) && (( ddCapsHW->dwCaps2 & 0x00000400 ) != 0 ))
			return true;
		return false;

	}


	/// <summary>
	/// Same mapping as GetSurface, reduced to a null test.
	/// </summary>
	unsafe public bool IsSurfaceCreated( SURFACE_TYPE _surfaceType ) {

		IDirectDrawSurface7* ddSurface = null;

		switch( _surfaceType ) {
			case SURFACE_TYPE.PRIMARY :
				ddSurface = primarySurface;
				break;

			case SURFACE_TYPE.OVERLAY :
				ddSurface = overlaySurface;
				break;

			case SURFACE_TYPE.OFFSCREEN :
				ddSurface = offscreenSurface;
				break;

			case SURFACE_TYPE.BACKUP :
				ddSurface = backupSurface;
				break;
		}

		if( ddSurface == null )
			return false;
		return true;
	}


	/// <summary>
	/// Halves width only: each step reads 8 source bytes (four pixels) and writes 4 (two pixels),
	/// taking bytes 0, 1, 4 and 3 with no averaging. With a destination width of 4, two steps write
	/// 8 bytes from 16.
	/// </summary>
	unsafe private void Copy2HalfWidth( SurfaceDescriptor _destSurfDesc,
		SurfaceDescriptor _srcSurfDesc, Rectangle _rectDest, Rectangle _rectSrc ) {

		unsafe {
			byte*	pOutPut = _destSurfDesc.lpSurface, pInput = _srcSurfDesc.lpSurface + ( _rectSrc.Left << 1 );
			int		nCountX, nCountY;

			for( nCountY = 0; nCountY < _rectDest.Height; ++nCountY ) {
				for( nCountX = 0; nCountX < _rectDest.Width; nCountX += 2 ) {
					*(pOutPut + 0) = *(pInput + 0);
					*(pOutPut + 1) = *(pInput + 1);						
					*(pOutPut + 2) = *(pInput + 4);
					*(pOutPut + 3) = *(pInput + 3);

					pOutPut += 4;
					pInput += 8;
				}

				// The row skip assumes the inner loop consumed exactly _rectSrc.Width*2 bytes, so
				// the source rectangle must be twice the destination width.
				pInput = pInput + ( _srcSurfDesc.lPitch - ( _rectSrc.Width << 1 ));
				pOutPut = pOutPut + ( _destSurfDesc.lPitch - ( _rectDest.Width << 1 ));
			}
		}

        return;
	}


	/// <summary>
	/// Halves width and height: picks the same bytes 0, 1, 4, 3 as Copy2HalfWidth but averages each
	/// with the byte directly below in the next source row. Each sum is done in int before the
	/// shift, so 255+255 gives 255, not an overflow.
	/// </summary>
	unsafe private void Copy2HalfSize( SurfaceDescriptor _destSurfDesc, 
		SurfaceDescriptor _srcSurfDesc, ref Rectangle _rectDest, ref Rectangle _rectSrc ) {

		unsafe {
			byte*	pInput = _srcSurfDesc.lpSurface + ( _rectSrc.Left << 1 ), pOutPut = _destSurfDesc.lpSurface;
			uint	nCountY;
			int		nPitchInput, nCountX, nRectWidth, nRectWidth2, nPitchInputDiff, nPitchOutPutDiff;

			nCountY = ( uint ) _rectDest.Height;
			nRectWidth = _rectDest.Width;
			nPitchOutPutDiff = _destSurfDesc.lPitch;
		
			nPitchInput = _srcSurfDesc.lPitch;
			nRectWidth2 = _rectSrc.Width << 1;

			if( 0 < _rectDest.Height ) {
				// The source moves forward two rows per output row (pitch*2), skipping the odd row
				// that was only used for averaging.
				nPitchInputDiff = ( nPitchInput << 1 ) - nRectWidth2;
				nPitchOutPutDiff = nPitchOutPutDiff - ( nRectWidth << 1 );		

				do {
					int	nPitchBest, nPitchWorst;

					if( 0 >= nRectWidth ) {
						// Nothing
					} else {
						// Points one row down and one byte in; the offsets nPitchBest and
						// nPitchWorst subtract the pitch back out to reach bytes 4 and 3 of the
						// current row.
						byte* pInputNext = nPitchInput + pInput + 1;
						nPitchBest = 3 - nPitchInput;
						nPitchWorst = 2 - nPitchInput;
						// Rounds the width up to whole steps of two pixels: a width of 5 gives
						// ((5-1)>>1)+1 = 3 steps.
						nCountX = (( nRectWidth - 1 ) >> 1 ) + 1;

						do {
							*( pOutPut + 0 ) = ( PBYTE )( *( pInputNext - 1 ) + *( pInput + 0 ) >> 1 );
							*( pOutPut + 1 ) = ( PBYTE )( *( pInput   + 1 ) + *( pInputNext ) >> 1 );
							*( pOutPut + 2 ) = ( PBYTE )( *( pInputNext + nPitchBest )  + *( pInputNext + 3 ) >> 1);
							*( pOutPut + 3 ) = ( PBYTE )( *( pInputNext + nPitchWorst )  + *( pInputNext + 2 ) >> 1);
							pOutPut += 4;
							pInput += 8;
							pInputNext += 8;
							nCountX--;
						} while( 0 < nCountX );
					}

					pInput = nPitchInputDiff + pInput;
					pOutPut = nPitchOutPutDiff + pOutPut;
				} while ( 0 < --nCountY );
			}
		}

		return;
	}


	/// <summary>
	/// Doubles both dimensions: each group of four source pixels (8 bytes) becomes 16 bytes on each
	/// of two output rows. New Y values are averages of horizontal and vertical neighbours, and
	/// each pair of output pixels reuses the source U and V.
	/// </summary>
	unsafe private void Copy2DoubleSize( SurfaceDescriptor _destSurfDesc, 
		SurfaceDescriptor _srcSurfDesc, Rectangle _rectDest, Rectangle _rectSrc ) {

		unsafe {
			byte*	pOutPut = _destSurfDesc.lpSurface, pInput = _srcSurfDesc.lpSurface + ( _rectSrc.Left << 1 );
			PBYTE	y0, u0, y1, v0, y2, u1, y3, v1, yNext, y3Below, y0Mid, y1Mid, y2Mid, y3Mid, y3Diag;

			LONG	nDestWidth2 = _rectDest.Width << 1;	// w*2
			LONG	nToatalWidth = _rectSrc.Width << 1;	// w*2
			LONG	nHeight = _rectSrc.Height;
			LONG	nWidth = _rectSrc.Width;

			LONG	nCountYBack = 0;
			if( 0 < nHeight ) {
				do {
					LONG	nCountX = 0;

					if( 0 < nWidth ) {
						LONG	nNextRow = nCountYBack + 1;

						do {
							y0 = *( pInput + 0 );
							u0 = *( pInput + 1 );
							y1 = *( pInput + 2 );
							v0 = *( pInput + 3 );
							y2 = *( pInput + 4 );
							u1 = *( pInput + 5 );
							y3 = *( pInput + 6 );
							v1 = *( pInput + 7 );

							LONG	nNextX;
							// On the last group the horizontal neighbour reads y3 itself (offset
							// 6), so the right edge repeats instead of reading past the row.
							if(( nCountX + 4 ) >= nWidth ) {
								nNextX = 0;
							} else {
								nNextX = 2;
							}
							yNext = *( pInput + nNextX + 6 );

							LONG	nNextY;
							// On the last source row the vertical offset is 0, so the "mid" values
							// equal the originals and the bottom edge repeats.
							if( nNextRow >= nHeight ) {
								nNextY = 0;
							} else {
								// This is an offset of one source row, lPitch bytes.
								nNextY = _srcSurfDesc.lPitch;
							}

							y3Below = *( pInput + nNextY + 6 );
							y0Mid = ( PBYTE )(( *( pInput + nNextY + 0 ) + y0 ) >> 1 );
							y1Mid = ( PBYTE )(( *( pInput + nNextY + 2 ) + y1 ) >> 1 );
							y2Mid = ( PBYTE )(( *( pInput + nNextY + 4 ) + y2 ) >> 1 );
							y3Mid = ( PBYTE )(( y3Below + y3 ) >> 1 );
							// Averages the below-right byte with the byte below, then averages
							// that with y3Mid to fill the lower-right corner.
							y3Diag = ( PBYTE )(((( PBYTE )(( *( pInput + nNextY + nNextX + 6 ) + y3Below ) >> 1 )) + y3Mid ) >> 1 );

							*( pOutPut + 0 ) = y0;
							*( pOutPut + 1 ) = u0;
							*( pOutPut + 2 ) = ( PBYTE )( y1 + y0 >> 1 );
							*( pOutPut + 3 ) = v0;

							*( pOutPut + _destSurfDesc.lPitch + 0 ) = y0Mid;
							*( pOutPut + _destSurfDesc.lPitch + 1 ) = u0;
							*( pOutPut + _destSurfDesc.lPitch + 2 ) = ( PBYTE )( y1Mid + y0Mid >> 1 );
							*( pOutPut + _destSurfDesc.lPitch + 3 ) = v0;

							*( pOutPut + 4 ) = y1;
							*( pOutPut + 5 ) = u0;
							*( pOutPut + 6 ) = ( PBYTE )( y2 + y1 >> 1 );
							*( pOutPut + 7 ) = v0;

							*( pOutPut + _destSurfDesc.lPitch + 4 ) = y1Mid;
							*( pOutPut + _destSurfDesc.lPitch + 5 ) = u0;
							*( pOutPut + _destSurfDesc.lPitch + 6 ) = ( PBYTE )( y2Mid + y1Mid >> 1 );
							*( pOutPut + _destSurfDesc.lPitch + 7 ) = v0;

							*( pOutPut + 8 ) = y2;
							*( pOutPut + 9 ) = u1;
							*( pOutPut + 10 ) = ( PBYTE )( y3 + y2 >> 1 );
							*( pOutPut + 11 ) = v1;

							*( pOutPut + _destSurfDesc.lPitch + 8 ) = y2Mid;
							*( pOutPut + _destSurfDesc.lPitch + 9 ) = u1;
							*( pOutPut + _destSurfDesc.lPitch + 10 ) = ( PBYTE )( y3Mid + y2Mid >> 1 );
							*( pOutPut + _destSurfDesc.lPitch + 11 ) = v1;

							*( pOutPut + 12 ) = y3;
							*( pOutPut + 13 ) = u1;
							*( pOutPut + 14 ) = ( PBYTE )( yNext + y3 >> 1 );
							*( pOutPut + 15 ) = v1;

							*( pOutPut + _destSurfDesc.lPitch + 12 ) = y3Mid;
							*( pOutPut + _destSurfDesc.lPitch + 13 ) = u1;
							*( pOutPut + _destSurfDesc.lPitch + 14 ) = y3Diag;
							*( pOutPut + _destSurfDesc.lPitch + 15 ) = v1;

							nCountX += 4;	
							pOutPut += 16;
							pInput += 8;	

						} while ( nCountX < nWidth );
					}

					++nCountYBack;
					// Skips one extra destination row because two rows were written; this assumes
					// the destination width is twice the source width.
					pOutPut += ( _destSurfDesc.lPitch << 1 ) - nDestWidth2;
					pInput += _srcSurfDesc.lPitch - nToatalWidth;
				} while( nCountYBack < nHeight );
			}
		}
		
		return;
	}

	/// <summary>
	/// Suppresses finalization before releasing, so the DirectDraw objects are freed only through
	/// this call.
	/// </summary>
	public void Dispose() {
		GC.SuppressFinalize( this );
		ReleaseDirectDraw();
	}
} // end of class

	public enum SURFACE_TYPE {
		PRIMARY = 0,
		OVERLAY = 1,
		OFFSCREEN = 2,
		BACKUP = 3,
		SURFACE_TYPE_PRIMARY = PRIMARY,
		SURFACE_TYPE_OVERLAY = OVERLAY
	}

	/// <summary>
	/// Distinct powers of two, so they can be OR-ed together into one mask.
	/// </summary>
	public enum OVERLAY_CAPABILITIES : uint {
		OVERLAY_BLT_ASYNC = 8,
		OVERLAY_BLT_STRETCH = 4,
		OVERLAY_BLT_YUV = 2,
		OVERLAY_SUPPORTED = 1,
	}


	/// <summary>
	/// Sequential values, not bit flags; INVALID is zero.
	/// </summary>
	public enum IMAGE_RATIO : uint {
		INVALID = 0,
		one2one = 1,
		one2two = 2,
		one2four = 3,
		two2one = 4,
		four2one = 5
	}



}//end o namespace
