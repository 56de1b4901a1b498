using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using DirectX;


namespace DirectDrawWrapper {
	public partial class DDWrapper {

	// Black in packed YUY2 (Y 16, U and V 128), as DDBLT_COLORFILL takes it for two pixels.
	private const uint YUY2_BLACK = 0x80108010;

	private uint colorKey = 0;

	~DDWrapper() {
		ReleaseDirectDraw();
	}


	#region DirectDraw object

	/// <summary>
	/// Sets up DirectDraw for _displayControl: the DirectDraw object and its capabilities, a
	/// clipper on the control's window and the primary surface. _colorKey (COLORREF) is the colour
	/// the overlay is keyed to. A second call only takes the new control and colour key.
	/// </summary>
	unsafe public bool InitDirectDraw( UserControl _displayControl, uint _colorKey ) {
		if( directDraw == null ) {
			IDirectDraw7* dd = null;
			if( DDraw.DirectDrawCreateEx( null, &dd ) != DD.DD_OK )
				return false;
			directDraw = dd;

			ddCapsHW = ( _DDCAPS_DX7* ) AllocStruct( sizeof( _DDCAPS_DX7 ));
			ddCapsHEL = ( _DDCAPS_DX7* ) AllocStruct( sizeof( _DDCAPS_DX7 ));
			ddOverlayFX = ( _DDOVERLAYFX* ) AllocStruct( sizeof( _DDOVERLAYFX ));
			ddBltFX = ( _DDBLTFX* ) AllocStruct( sizeof( _DDBLTFX ));
			tmpSurfDesc = ( _DDSURFACEDESC2* ) AllocStruct( sizeof( _DDSURFACEDESC2 ));
			ddCapsHW->dwSize = ddCapsHEL->dwSize = ( uint ) sizeof( _DDCAPS_DX7 );
			ddOverlayFX->dwSize = ( uint ) sizeof( _DDOVERLAYFX );
			ddBltFX->dwSize = ( uint ) sizeof( _DDBLTFX );

			if( directDraw->GetCaps( ddCapsHW, ddCapsHEL ) != DD.DD_OK ) {
				ReleaseDirectDraw();
				return false;
			}
		}

		displayControl = _displayControl;
		colorKey = _colorKey;
		if( directDraw->SetCooperativeLevel( displayControl.Handle, DD.DDSCL_NORMAL ) != DD.DD_OK )
			return false;

		if( clipper == null ) {
			IDirectDrawClipper* ddClipper = null;
			if( directDraw->CreateClipper( 0, &ddClipper, null ) != DD.DD_OK )
				return false;
			clipper = ddClipper;
		}
		clipper->SetHWnd( 0, displayControl.Handle );

		return PrimaryRestore();
	}


	/// <summary>
	/// A null DirectDraw object supports nothing. Otherwise every bit of _capMask
	/// (OVERLAY_CAPABILITIES) must be among the hardware capabilities.
	/// </summary>
	unsafe public static bool CheckOverlaySupport( IDirectDraw7* _directDraw, uint _capMask ) {
		if( _directDraw == null )
			return false;

		_DDCAPS_DX7 capsHW;
		capsHW.dwSize = ( uint ) sizeof( _DDCAPS_DX7 );
		if( _directDraw->GetCaps( &capsHW, null ) != DD.DD_OK )
			return false;

		uint needed = 0;
		if(( _capMask & ( uint ) OVERLAY_CAPABILITIES.OVERLAY_SUPPORTED ) != 0 )		needed |= DD.DDCAPS_OVERLAY;
		if(( _capMask & ( uint ) OVERLAY_CAPABILITIES.OVERLAY_BLT_YUV ) != 0 )			needed |= DD.DDCAPS_BLTFOURCC;
		if(( _capMask & ( uint ) OVERLAY_CAPABILITIES.OVERLAY_BLT_STRETCH ) != 0 )		needed |= DD.DDCAPS_BLTSTRETCH;
		if(( _capMask & ( uint ) OVERLAY_CAPABILITIES.OVERLAY_BLT_ASYNC ) != 0 )		needed |= DD.DDCAPS_BLTQUEUE;

		return ( capsHW.dwCaps & needed ) == needed;
	}


	unsafe public bool RestoreAllSurfaces() {
		if( directDraw == null )
			return false;
		return directDraw->RestoreAllSurfaces() == DD.DD_OK;
	}


	/// <summary>
	/// A surface that was never created is not reported as lost.
	/// </summary>
	unsafe public bool IsSurfaceLost( SURFACE_TYPE _surfaceType ) {
		IDirectDrawSurface7* ddSurface = GetSurface( _surfaceType );

		if( ddSurface == null )
			return false;
		return ddSurface->IsLost() == DD.DDERR_SURFACELOST;
	}


	/// <summary>
	/// Frees every surface, the clipper, the DirectDraw object and the structures kept for it.
	/// </summary>
	unsafe private void ReleaseDirectDraw() {
		BackupSurfaceDestroy();
		OverlayDestroy();
		OffscreenDestroy();
		PrimaryDestroy();

		if( clipper != null ) {
			clipper->Release();
			clipper = null;
		}
		if( directDraw != null ) {
			directDraw->Release();
			directDraw = null;
		}

		FreeStruct( ddCapsHW );			ddCapsHW = null;
		FreeStruct( ddCapsHEL );		ddCapsHEL = null;
		FreeStruct( ddOverlayFX );		ddOverlayFX = null;
		FreeStruct( ddBltFX );			ddBltFX = null;
		FreeStruct( tmpSurfDesc );		tmpSurfDesc = null;
	}


	unsafe private static void* AllocStruct( int _size ) {
		byte* p = ( byte* ) Marshal.AllocHGlobal( _size );
		for( int i = 0; i < _size; i++ )
			p[i] = 0;
		return p;
	}


	unsafe private static void FreeStruct( void* _p ) {
		if( _p != null )
			Marshal.FreeHGlobal(( IntPtr ) _p );
	}

	#endregion


	#region Surface create / restore / destroy

	/// <summary>
	/// Creates a surface of _width x _height; a _fourcc other than 0 makes it a packed YUV surface
	/// of that format. Null when DirectDraw is not set up or the creation fails.
	/// </summary>
	unsafe private IDirectDrawSurface7* CreateSurface( int _width, int _height, uint _fourcc, uint _caps ) {
		if( directDraw == null )
			return null;

		tmpSurfDesc->dwSize = ( uint ) sizeof( _DDSURFACEDESC2 );
		tmpSurfDesc->dwFlags = DD.DDSD_CAPS;
		tmpSurfDesc->ddsCaps.dwCaps = _caps;
		tmpSurfDesc->dwWidth = ( uint ) _width;
		tmpSurfDesc->dwHeight = ( uint ) _height;
		tmpSurfDesc->ddpfPixelFormat.dwSize = ( uint ) sizeof( _DDPIXELFORMAT );
		tmpSurfDesc->ddpfPixelFormat.dwFlags = 0;
		tmpSurfDesc->ddpfPixelFormat.dwFourCC = _fourcc;
		if(( _caps & DD.DDSCAPS_PRIMARYSURFACE ) == 0 ) {
			tmpSurfDesc->dwFlags |= DD.DDSD_WIDTH | DD.DDSD_HEIGHT;
			if( _fourcc != 0 ) {
				tmpSurfDesc->dwFlags |= DD.DDSD_PIXELFORMAT;
				tmpSurfDesc->ddpfPixelFormat.dwFlags = DD.DDPF_FOURCC;
			}
		}

		IDirectDrawSurface7* ddSurface = null;
		if( directDraw->CreateSurface( tmpSurfDesc, &ddSurface, null ) != DD.DD_OK )
			return null;
		return ddSurface;
	}


	/// <summary>
	/// Restores a lost surface; a surface that is not lost is left as it is.
	/// </summary>
	unsafe private static bool RestoreSurface( IDirectDrawSurface7* _ddSurface ) {
		if( _ddSurface->IsLost() == DD.DDERR_SURFACELOST )
			return _ddSurface->Restore() == DD.DD_OK;
		return true;
	}


	/// <summary>
	/// Creates the primary surface (the screen) with the clipper of the display control and the
	/// colour key the overlay shows on, or restores it if it exists and is lost.
	/// </summary>
	unsafe public bool PrimaryRestore() {
		if( primarySurface != null )
			return RestoreSurface( primarySurface );

		primarySurface = CreateSurface( 0, 0, 0, DD.DDSCAPS_PRIMARYSURFACE );
		if( primarySurface == null )
			return false;
		if( clipper != null )
			primarySurface->SetClipper( clipper );
		_DDCOLORKEY key;
		key.dwColorSpaceLowValue = key.dwColorSpaceHighValue = colorKey;
		return primarySurface->SetColorKey( DD.DDCKEY_DESTOVERLAY, &key ) == DD.DD_OK;
	}


	unsafe public void PrimaryDestroy() {
		if( primarySurface == null )
			return;
		primarySurface->Release();
		primarySurface = null;
	}


	/// <summary>
	/// Creates the overlay surface; false if one exists already or the creation fails.
	/// </summary>
	unsafe public bool OverlayCreate( int _width, int _height, uint _fourcc ) {
		if( overlaySurface != null )
			return false;

		overlaySurface = CreateSurface( _width, _height, _fourcc, DD.DDSCAPS_OVERLAY | DD.DDSCAPS_VIDEOMEMORY );
		return overlaySurface != null;
	}


	unsafe public bool OverlayHide() {
		if( overlaySurface == null || primarySurface == null )
			return false;
		return overlaySurface->UpdateOverlay( null, primarySurface, null, DD.DDOVER_HIDE, null ) == DD.DD_OK;
	}


	/// <summary>
	/// Hides the overlay and frees its surface.
	/// </summary>
	unsafe public void OverlayDestroy() {
		if( overlaySurface == null )
			return;
		OverlayHide();
		overlaySurface->Release();
		overlaySurface = null;
	}


	/// <summary>
	/// Paints the part of _rect that lies on the overlay surface (_overlayRect) black.
	/// </summary>
	unsafe public bool OverlayClean( Rectangle _overlayRect, Rectangle _rect ) {
		if( overlaySurface == null )
			return false;

		Rectangle rectClean = Rectangle.Intersect( _overlayRect, _rect );
		if( rectClean.Width <= 0 || rectClean.Height <= 0 )
			return false;

		tagRECT rc = ToRECT( rectClean );
		ddBltFX->dwFillColor = YUY2_BLACK;
		return overlaySurface->Blt( &rc, null, null, DD.DDBLT_COLORFILL | DD.DDBLT_WAIT, ddBltFX ) == DD.DD_OK;
	}


	/// <summary>
	/// Creates the offscreen surface, or restores it if it exists and is lost.
	/// </summary>
	unsafe public bool OffscreenRestore( int _width, int _height, uint _fourcc ) {
		if( offscreenSurface != null )
			return RestoreSurface( offscreenSurface );

		offscreenSurface = CreateSurface( _width, _height, _fourcc, DD.DDSCAPS_OFFSCREENPLAIN | DD.DDSCAPS_VIDEOMEMORY );
		return offscreenSurface != null;
	}


	unsafe public void OffscreenDestroy() {
		if( offscreenSurface == null )
			return;
		offscreenSurface->Release();
		offscreenSurface = null;
	}


	/// <summary>
	/// Creates the backup surface in system memory; false if one exists already.
	/// </summary>
	unsafe public bool BackupSurfaceCreate( int _width, int _height, uint _fourcc ) {
		if( backupSurface != null )
			return false;

		backupSurface = CreateSurface( _width, _height, _fourcc, DD.DDSCAPS_OFFSCREENPLAIN | DD.DDSCAPS_SYSTEMMEMORY );
		return backupSurface != null;
	}


	unsafe public void BackupSurfaceDestroy() {
		if( backupSurface == null )
			return;
		backupSurface->Release();
		backupSurface = null;
	}

	#endregion


	#region Lock / Blt / Overlay

	/// <summary>
	/// Locks _rect of the surface (Rectangle.Empty locks all of it) and fills _surfDesc with the
	/// address of the rectangle's first byte and the surface pitch. False if the surface does not
	/// exist, is lost or the rectangle does not lie on it.
	/// </summary>
	unsafe public bool LockSurface( SURFACE_TYPE _surfaceType, Rectangle _rect, SurfaceDescriptor _surfDesc ) {
		IDirectDrawSurface7* ddSurface = GetSurface( _surfaceType );

		if( ddSurface == null || tmpSurfDesc == null )
			return false;

		tagRECT rc = ToRECT( _rect );
		tmpSurfDesc->dwSize = ( uint ) sizeof( _DDSURFACEDESC2 );
		if( ddSurface->Lock( _rect.IsEmpty ? null : &rc, tmpSurfDesc, DD.DDLOCK_WAIT | DD.DDLOCK_SURFACEMEMORYPTR, null ) != DD.DD_OK )
			return false;

		_surfDesc.lpSurface = ( byte* ) tmpSurfDesc->lpSurface;
		_surfDesc.lPitch = tmpSurfDesc->lPitch;
		return true;
	}


	unsafe public bool UnlockSurface( SURFACE_TYPE _surfaceType, Rectangle _rect ) {
		IDirectDrawSurface7* ddSurface = GetSurface( _surfaceType );

		if( ddSurface == null )
			return false;

		tagRECT rc = ToRECT( _rect );
		return ddSurface->Unlock( _rect.IsEmpty ? null : &rc ) == DD.DD_OK;
	}


	/// <summary>
	/// Copies _rectSrc of one surface onto _rectDest of another. Halving the width, halving both
	/// sides and doubling both sides of a packed YUV picture are done here with the CPU scalers;
	/// any other size goes to a DirectDraw Blt, which waits for completion when _wait is set.
	/// </summary>
	unsafe public bool BltSurface( SURFACE_TYPE _destType, Rectangle _rectDest,
		SURFACE_TYPE _srcType, Rectangle _rectSrc, bool _wait ) {

		IDirectDrawSurface7* ddSurfaceDest = GetSurface( _destType );
		IDirectDrawSurface7* ddSurfaceSrc = GetSurface( _srcType );

		if( ddSurfaceDest == null || ddSurfaceSrc == null )
			return false;

		IMAGE_RATIO ratio = GetImageRatio( _rectDest, _rectSrc );
		if(( ratio == IMAGE_RATIO.two2one || ratio == IMAGE_RATIO.four2one || ratio == IMAGE_RATIO.one2four )
			&& _destType != SURFACE_TYPE.PRIMARY && _srcType != SURFACE_TYPE.PRIMARY ) {

			SurfaceDescriptor destSurfDesc = new SurfaceDescriptor();
			SurfaceDescriptor srcSurfDesc = new SurfaceDescriptor();
			// The scalers add the source Left themselves, so the source is locked from column 0.
			Rectangle rectSrcRows = Rectangle.FromLTRB( 0, _rectSrc.Top, _rectSrc.Right, _rectSrc.Bottom );

			if( !LockSurface( _destType, _rectDest, destSurfDesc ))
				return false;
			if( !LockSurface( _srcType, rectSrcRows, srcSurfDesc )) {
				UnlockSurface( _destType, _rectDest );
				return false;
			}

			switch( ratio ) {
				case IMAGE_RATIO.two2one :
					Copy2HalfWidth( destSurfDesc, srcSurfDesc, _rectDest, _rectSrc );
					break;

				case IMAGE_RATIO.four2one :
					Copy2HalfSize( destSurfDesc, srcSurfDesc, ref _rectDest, ref _rectSrc );
					break;

				case IMAGE_RATIO.one2four :
					Copy2DoubleSize( destSurfDesc, srcSurfDesc, _rectDest, _rectSrc );
					break;
			}

			UnlockSurface( _srcType, rectSrcRows );
			return UnlockSurface( _destType, _rectDest );
		}

		tagRECT rcDest = ToRECT( _rectDest );
		tagRECT rcSrc = ToRECT( _rectSrc );
		return ddSurfaceDest->Blt( &rcDest, ddSurfaceSrc, &rcSrc, _wait ? DD.DDBLT_WAIT : DD.DDBLT_ASYNC, null ) == DD.DD_OK;
	}


	/// <summary>
	/// Shows _rectOverlay of the overlay surface on _rectPrimary of the screen, where the screen
	/// shows the colour key given to InitDirectDraw. With _updateColorKey that key is passed along
	/// with the update.
	/// </summary>
	unsafe public bool UpdateOverlayToPrimary( Rectangle _rectOverlay, Rectangle _rectPrimary, bool _updateColorKey ) {
		if( overlaySurface == null || primarySurface == null )
			return false;

		tagRECT rcSrc = ToRECT( _rectOverlay );
		tagRECT rcDest = ToRECT( _rectPrimary );
		uint flags = DD.DDOVER_SHOW | DD.DDOVER_KEYDEST;

		if( _updateColorKey ) {
			ddOverlayFX->dckDestColorkey.dwColorSpaceLowValue = colorKey;
			ddOverlayFX->dckDestColorkey.dwColorSpaceHighValue = colorKey;
			flags = DD.DDOVER_SHOW | DD.DDOVER_KEYDESTOVERRIDE;
		}

		return overlaySurface->UpdateOverlay( &rcSrc, primarySurface, &rcDest, flags, ddOverlayFX ) == DD.DD_OK;
	}


	/// <summary>
	/// The ratio of the source area to the destination area, where one of the CPU scalers or a
	/// plain copy fits; INVALID for any other pair of sizes.
	/// </summary>
	private static IMAGE_RATIO GetImageRatio( Rectangle _rectDest, Rectangle _rectSrc ) {
		if( _rectDest.Size == _rectSrc.Size )
			return IMAGE_RATIO.one2one;
		if( _rectDest.Height == _rectSrc.Height ) {
			if( _rectDest.Width * 2 == _rectSrc.Width )
				return IMAGE_RATIO.two2one;
			if( _rectDest.Width == _rectSrc.Width * 2 )
				return IMAGE_RATIO.one2two;
		}
		if( _rectDest.Width * 2 == _rectSrc.Width && _rectDest.Height * 2 == _rectSrc.Height )
			return IMAGE_RATIO.four2one;
		if( _rectDest.Width == _rectSrc.Width * 2 && _rectDest.Height == _rectSrc.Height * 2 )
			return IMAGE_RATIO.one2four;
		return IMAGE_RATIO.INVALID;
	}


	private static tagRECT ToRECT( Rectangle _rect ) {
		tagRECT rc;
		rc.left = _rect.Left;
		rc.top = _rect.Top;
		rc.right = _rect.Right;
		rc.bottom = _rect.Bottom;
		return rc;
	}

	#endregion


	#region Colour conversion

	/// <summary>
	/// Converts a packed YUY2 picture of _width x _height (rows of _width*2 bytes) to RGB in GDI
	/// byte order (B, G, R), 3 bytes a pixel when _rgb24 is set, else 4. _destPitch is the
	/// distance between destination rows; 0 means rows packed without padding. False when a
	/// pointer is null or the size is not positive.
	/// </summary>
	unsafe public static bool ConvertYUY2toRGB( void* _dest, byte* _src, int _width, int _height, int _destPitch, bool _rgb24 ) {
		if( _dest == null || _src == null || _width <= 0 || _height <= 0 )
			return false;

		int nBytesPerPixel = _rgb24 ? 3 : 4;
		int nPitch = _destPitch != 0 ? _destPitch : _width * nBytesPerPixel;

		for( int nCountY = 0; nCountY < _height; nCountY++ ) {
			byte* pInput = _src + nCountY * ( _width << 1 );
			byte* pOutPut = ( byte* ) _dest + nCountY * nPitch;

			for( int nCountX = 0; nCountX < _width; nCountX++ ) {
				// Two neighbouring pixels share the U and V of their pair: Y0 U Y1 V.
				byte* pPair = pInput + (( nCountX & ~1 ) << 1 );
				int c = 298 * ( pInput[nCountX << 1] - 16 ), d = pPair[1] - 128, e = pPair[3] - 128;

				pOutPut[0] = CHOP(( c + 516 * d + 128 ) >> 8 );
				pOutPut[1] = CHOP(( c - 100 * d - 208 * e + 128 ) >> 8 );
				pOutPut[2] = CHOP(( c + 409 * e + 128 ) >> 8 );
				if( !_rgb24 )
					pOutPut[3] = 0xFF;
				pOutPut += nBytesPerPixel;
			}
		}

		return true;
	}


	private static byte CHOP( int _x ) {
		return ( byte )(( _x < 0 ) ? 0 : (( _x > 255 ) ? 255 : _x ));
	}

	#endregion
	}
}
