// Stand-in for the DirectDraw 7 declarations of ddraw.h as the program reaches them through the
// C++ interop namespace DirectX: the constants, error codes and structures (_DDSURFACEDESC2,
// _DDCAPS_DX7, _DDBLTFX, _DDOVERLAYFX, tagRECT ...) that DDWrapper uses. Values are those of
// ddraw.h; only the fields that are read or written are kept.
using System;

namespace DirectX {

	/// <summary>ddraw.h constants and HRESULTs used by DDWrapper.</summary>
	public static class DD {
		public const int DD_OK						= 0;
		public const int DDERR_INVALIDPARAMS		= unchecked(( int ) 0x80070057 );
		public const int DDERR_OUTOFMEMORY			= unchecked(( int ) 0x8007000E );
		public const int DDERR_INVALIDRECT			= unchecked(( int ) 0x88760096 );
		public const int DDERR_UNSUPPORTED			= unchecked(( int ) 0x80004001 );
		public const int DDERR_NOTLOCKED			= unchecked(( int ) 0x88760248 );
		public const int DDERR_SURFACELOST			= unchecked(( int ) 0x887601C2 );

		public const uint DDSCL_NORMAL				= 0x00000008;

		public const uint DDSD_CAPS					= 0x00000001;
		public const uint DDSD_HEIGHT				= 0x00000002;
		public const uint DDSD_WIDTH				= 0x00000004;
		public const uint DDSD_PITCH				= 0x00000008;
		public const uint DDSD_LPSURFACE			= 0x00000800;
		public const uint DDSD_PIXELFORMAT			= 0x00001000;

		public const uint DDSCAPS_OFFSCREENPLAIN	= 0x00000040;
		public const uint DDSCAPS_OVERLAY			= 0x00000080;
		public const uint DDSCAPS_PRIMARYSURFACE	= 0x00000200;
		public const uint DDSCAPS_SYSTEMMEMORY		= 0x00000800;
		public const uint DDSCAPS_VIDEOMEMORY		= 0x00004000;

		public const uint DDPF_FOURCC				= 0x00000004;
		public const uint DDPF_RGB					= 0x00000040;

		public const uint DDCAPS_BLTQUEUE			= 0x00000080;
		public const uint DDCAPS_BLTFOURCC			= 0x00000100;
		public const uint DDCAPS_BLTSTRETCH			= 0x00000200;
		public const uint DDCAPS_OVERLAY			= 0x00000800;
		public const uint DDCAPS_OVERLAYSTRETCH		= 0x00004000;

		public const uint DDBLT_ASYNC				= 0x00000200;
		public const uint DDBLT_COLORFILL			= 0x00000400;
		public const uint DDBLT_WAIT				= 0x01000000;

		public const uint DDCKEY_DESTOVERLAY		= 0x00000004;

		public const uint DDLOCK_SURFACEMEMORYPTR	= 0x00000000;
		public const uint DDLOCK_WAIT				= 0x00000001;

		public const uint DDOVER_HIDE				= 0x00000200;
		public const uint DDOVER_KEYDEST			= 0x00000400;
		public const uint DDOVER_KEYDESTOVERRIDE	= 0x00000800;
		public const uint DDOVER_SHOW				= 0x00004000;

		/// <summary>MAKEFOURCC('Y','U','Y','2').</summary>
		public const uint FOURCC_YUY2				= 0x32595559;
	}

	public struct tagRECT {
		public int left;
		public int top;
		public int right;
		public int bottom;
	}

	public struct _DDCOLORKEY {
		public uint dwColorSpaceLowValue;
		public uint dwColorSpaceHighValue;
	}

	public struct _DDPIXELFORMAT {
		public uint dwSize;
		public uint dwFlags;
		public uint dwFourCC;
		public uint dwRGBBitCount;
	}

	public struct _DDSCAPS2 {
		public uint dwCaps;
		public uint dwCaps2;
	}

	/// <summary>
	/// In ddraw.h this structure also holds back-buffer, mipmap, alpha, colour-key and
	/// texture-stage fields, so its size and the offsets of lpSurface, ddpfPixelFormat and ddsCaps
	/// differ from this stub.
	/// </summary>
	public unsafe struct _DDSURFACEDESC2 {
		public uint dwSize;
		public uint dwFlags;
		public uint dwHeight;
		public uint dwWidth;
		public int lPitch;
		public void* lpSurface;
		public _DDPIXELFORMAT ddpfPixelFormat;
		public _DDSCAPS2 ddsCaps;
	}

	/// <summary>
	/// The ddraw.h DDCAPS_DX7 has many fields between dwCaps2 and dwMaxVisibleOverlays, so only the
	/// names match here, not the layout or size.
	/// </summary>
	public struct _DDCAPS_DX7 {
		public uint dwSize;
		public uint dwCaps;
		public uint dwCaps2;
		public uint dwMaxVisibleOverlays;
	}

	public struct _DDBLTFX {
		public uint dwSize;
		public uint dwFillColor;
	}

	public struct _DDOVERLAYFX {
		public uint dwSize;
		public _DDCOLORKEY dckDestColorkey;
	}
}
