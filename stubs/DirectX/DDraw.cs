// Stand-in for DirectDraw 7 itself (ddraw.dll and its COM objects as the C++ interop namespace
// DirectX shows them): DirectDrawCreateEx, IDirectDraw7, IDirectDrawSurface7 and
// IDirectDrawClipper, with only the methods DDWrapper calls.
// Surfaces are byte buffers in unmanaged memory: overlay and offscreen surfaces hold packed YUV
// 4:2:2 (YUY2, 2 bytes a pixel), the primary surface is 32-bit RGB the size of the screen. Blt and
// UpdateOverlay copy (and stretch) between them; what lands on the primary surface is converted to
// RGB there and drawn with GDI+ into the window of the primary surface's clipper. A shown overlay
// is drawn again whenever it is unlocked or blitted to, as a hardware overlay would show it at
// once, and after each paint of that window. An overlay keyed to a destination colour (DDOVER_KEYDEST
// with the colour key the primary surface was given, or DDOVER_KEYDESTOVERRIDE) shows, as on
// hardware, only where the window shows that colour, its child windows' too: what the window shows
// (with its children) is read back from the X server (XGetImage) when the overlay is placed and
// after each paint of the window or a child, and its shown frames wait while the window paints. A
// display mode change loses every surface, as in DirectDraw; Restore gives back a cleared surface
// at the same address.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace DirectX {

	public static unsafe class DDraw {
		private static readonly List<IntPtr> directDrawObjects = new List<IntPtr>();

		static DDraw() {
			Microsoft.Win32.SystemEvents.DisplaySettingsChanged += delegate { DisplayModeChanged(); };
		}

		/// <summary>DirectDrawCreateEx(NULL, lplpDD, IID_IDirectDraw7, NULL).</summary>
		public static int DirectDrawCreateEx( void* lpGuid, IDirectDraw7** lplpDD ) {
			if( lplpDD == null )
				return DD.DDERR_INVALIDPARAMS;
			IDirectDraw7* dd = ( IDirectDraw7* ) Alloc( sizeof( IDirectDraw7 ));
			lock( directDrawObjects )
				directDrawObjects.Add(( IntPtr ) dd );
			*lplpDD = dd;
			return DD.DD_OK;
		}

		/// <summary>
		/// What a change of the display mode does to DirectDraw: every surface of every DirectDraw
		/// object is lost until it is restored.
		/// </summary>
		public static void DisplayModeChanged() {
			lock( directDrawObjects ) {
				foreach( IntPtr p in directDrawObjects )
					for( IDirectDrawSurface7* s = (( IDirectDraw7* ) p )->firstSurface; s != null; s = s->next )
						s->lost = 1;
			}
		}

		internal static void Forget( IDirectDraw7* dd ) {
			lock( directDrawObjects )
				directDrawObjects.Remove(( IntPtr ) dd );
		}

		internal static void* Alloc( int size ) {
			byte* p = ( byte* ) Marshal.AllocHGlobal( size );
			Clear( p, size );
			return p;
		}

		internal static void Clear( byte* p, int size ) {
			for( int i = 0; i < size; i++ )
				p[i] = 0;
		}

		/// <summary>
		/// Resolves a rectangle against a surface: null means the whole surface; an empty
		/// rectangle or one that leaves the surface is invalid.
		/// </summary>
		internal static bool Resolve( tagRECT* r, IDirectDrawSurface7* s, out Rectangle rect ) {
			rect = r == null ? new Rectangle( 0, 0, s->width, s->height ) : Rectangle.FromLTRB( r->left, r->top, r->right, r->bottom );
			return rect.Width > 0 && rect.Height > 0 && rect.Left >= 0 && rect.Top >= 0 && rect.Right <= s->width && rect.Bottom <= s->height;
		}

		/// <summary>
		/// Copies rectangle _s of _src onto rectangle _d of _dst, stretched by nearest pixel; parts of
		/// _d outside _dst are left out. YUY2 goes to YUY2 or to RGB, RGB to RGB.
		/// </summary>
		internal static int Stretch( IDirectDrawSurface7* _dst, Rectangle _d, IDirectDrawSurface7* _src, Rectangle _s ) {
			if( _src->bytesPerPixel == 4 && _dst->bytesPerPixel == 2 )
				return DD.DDERR_UNSUPPORTED;
			int y0 = Math.Max( 0, _d.Top ), y1 = Math.Min( _dst->height, _d.Bottom );
			int x0 = Math.Max( 0, _d.Left ), x1 = Math.Min( _dst->width, _d.Right );
			for( int y = y0; y < y1; y++ ) {
				byte* srcRow = _src->memory + ( _s.Top + ( y - _d.Top ) * _s.Height / _d.Height ) * _src->pitch;
				byte* dstRow = _dst->memory + y * _dst->pitch;
				for( int x = x0; x < x1; x++ ) {
					int sx = _s.Left + ( x - _d.Left ) * _s.Width / _d.Width;
					if( _src->bytesPerPixel == 4 ) {
						*( uint* )( dstRow + x * 4 ) = *( uint* )( srcRow + sx * 4 );
						continue;
					}
					byte* pair = srcRow + ( sx & ~1 ) * 2;
					byte lum = srcRow[sx * 2];
					if( _dst->bytesPerPixel == 2 ) {
						dstRow[x * 2] = lum;
						dstRow[x * 2 + 1] = ( x & 1 ) == 0 ? pair[1] : pair[3];
					} else {
						YuvToBgr( lum, pair[1], pair[3], dstRow + x * 4 );
					}
				}
			}
			return DD.DD_OK;
		}

		/// <summary>ITU-R BT.601 video range YUV to one 32-bit BGRX pixel.</summary>
		internal static void YuvToBgr( int _y, int _u, int _v, byte* _bgr ) {
			int c = 298 * ( _y - 16 ), d = _u - 128, e = _v - 128;
			_bgr[0] = Clamp(( c + 516 * d + 128 ) >> 8 );
			_bgr[1] = Clamp(( c - 100 * d - 208 * e + 128 ) >> 8 );
			_bgr[2] = Clamp(( c + 409 * e + 128 ) >> 8 );
			_bgr[3] = 0xFF;
		}

		private static byte Clamp( int _x ) {
			return ( byte )( _x < 0 ? 0 : ( _x > 255 ? 255 : _x ));
		}

		private static bool paintFilterAdded;

		internal static void AddPaintFilter() {
			if( !paintFilterAdded )
				Application.AddMessageFilter( new PaintFilter());
			paintFilterAdded = true;
		}

		/// <summary>
		/// Sees a WM_PAINT as it is taken from the queue and, once its window has painted, reads the
		/// colour key back and draws again the overlays shown in that window.
		/// </summary>
		private sealed class PaintFilter : IMessageFilter {
			public bool PreFilterMessage( ref Message _m ) {
				Control control = _m.Msg == 0x000F ? Control.FromHandle( _m.HWnd ) : null;
				if( control != null )
					Repaint( control, EventArgs.Empty );
				return false;
			}
		}

		/// <summary>
		/// The window _sender paints (a WM_PAINT from the queue, or its invalidation: Refresh and
		/// Update send it the paint straight away, past the queue, as Windows Forms under Mono does
		/// to the controls of a form that a modal dialog disables); its overlays are drawn again
		/// once it has painted.
		/// </summary>
		internal static void Repaint( object _sender, EventArgs _e ) {
			Control control = ( Control ) _sender;
			if( ShowOverlaysIn( control, false ))
				control.BeginInvoke(( MethodInvoker ) delegate { ShowOverlaysIn( control, true ); } );
		}

		/// <summary>
		/// Whether an overlay is shown in _control; without _present its frames wait for the paint,
		/// with _present they are drawn there again.
		/// </summary>
		private static bool ShowOverlaysIn( Control _control, bool _present ) {
			bool shown = false;
			lock( directDrawObjects ) {
				foreach( IntPtr p in directDrawObjects )
					for( IDirectDrawSurface7* s = (( IDirectDraw7* ) p )->firstSurface; s != null; s = s->next ) {
						IDirectDrawSurface7* dest = s->overlayDest;
						if( dest == null || s->lost != 0 || dest->lost != 0 || dest->clipper == null || dest->clipper->Control == null || !( dest->clipper->Control == _control || dest->clipper->Control.Contains( _control )))
							continue;
						shown = true;
						s->painting = _present ? 0 : 1;
						if( _present )
							ShowOverlay( s, true );
					}
			}
			return shown;
		}

		/// <summary>
		/// Draws rectangle _r (screen coordinates) of the primary surface into the clipper's window;
		/// with a _keyMask (a byte a pixel of the primary surface), only the pixels it marks.
		/// </summary>
		internal static void Present( IDirectDrawSurface7* _primary, Rectangle _r, byte* _keyMask ) {
			if( _primary->clipper == null || _primary->clipper->hWnd == IntPtr.Zero )
				return;
			Control control = _primary->clipper->Control;
			if( control == null || !control.Visible || !control.IsHandleCreated )
				return;
			Point origin = control.PointToScreen( Point.Empty );
			Rectangle r = Rectangle.Intersect( _r, new Rectangle( origin, control.ClientSize ));
			if( r.Width <= 0 || r.Height <= 0 )
				return;
			if( _keyMask == null ) {
				using( Bitmap image = new Bitmap( _primary->width, _primary->height, _primary->pitch, PixelFormat.Format32bppRgb, ( IntPtr ) _primary->memory ))
				using( Graphics g = Graphics.FromHwnd( control.Handle ))
					g.DrawImage( image, new Rectangle( r.X - origin.X, r.Y - origin.Y, r.Width, r.Height ), r, GraphicsUnit.Pixel );
				return;
			}
			using( Bitmap image = new Bitmap( r.Width, r.Height, PixelFormat.Format32bppArgb )) {
				BitmapData bits = image.LockBits( new Rectangle( Point.Empty, r.Size ), ImageLockMode.WriteOnly, PixelFormat.Format32bppArgb );
				for( int y = 0; y < r.Height; y++ )
					for( int x = 0; x < r.Width; x++ ) {
						int i = ( r.Y + y ) * _primary->width + r.X + x;
						*(( uint* )(( byte* ) bits.Scan0 + y * bits.Stride ) + x ) = _keyMask[i] != 0 ? (( uint* ) _primary->memory )[i] | 0xFF000000 : 0;
					}
				image.UnlockBits( bits );
				using( Graphics g = Graphics.FromHwnd( control.Handle ))
					g.DrawImage( image, new Rectangle( r.X - origin.X, r.Y - origin.Y, r.Width, r.Height ));
				// A child window lies over what is drawn into its parent: where it shows the key
				// colour (the mask, read with the children), the overlay shows in it too.
				foreach( Control child in control.Controls )
					if( child.Visible && child.IsHandleCreated && child.RectangleToScreen( child.ClientRectangle ).IntersectsWith( r ))
						using( Graphics g = Graphics.FromHwnd( child.Handle )) {
							Point at = child.PointToScreen( Point.Empty );
							g.DrawImage( image, new Rectangle( r.X - at.X, r.Y - at.Y, r.Width, r.Height ));
						}
			}
		}

		/// <summary>
		/// Draws the overlay on its destination, where its colour key lets it; with _readKey, first
		/// marks again where the window shows the key colour: a pixel showing it, or still showing
		/// what the overlay last put there over it.
		/// </summary>
		internal static void ShowOverlay( IDirectDrawSurface7* _overlay, bool _readKey ) {
			lock( directDrawObjects ) {
				IDirectDrawSurface7* dest = _overlay->overlayDest;
				if( dest == null || _overlay->lost != 0 || dest->lost != 0 )
					return;
				Control control = dest->clipper == null ? null : dest->clipper->Control;
				if( _readKey && _overlay->keyMask != null && control != null && control.Visible && control.FindForm() != null && control.IsHandleCreated && XDisplay != IntPtr.Zero ) {
					Point origin = control.PointToScreen( Point.Empty );
					Rectangle r = Rectangle.Intersect( Rectangle.Intersect( _overlay->overlayDst, new Rectangle( origin, control.ClientSize )), new Rectangle( 0, 0, dest->width, dest->height ));
					IntPtr image = r.Width > 0 && r.Height > 0 ? XGetImage( XDisplay, control.Handle, r.X - origin.X, r.Y - origin.Y, ( uint ) r.Width, ( uint ) r.Height, new UIntPtr( ulong.MaxValue ), 2 ) : IntPtr.Zero;
					// XImage: data at 16, bytes_per_line at 44, bits_per_pixel at 48 (0x00RRGGBB pixels at 32).
					if( image != IntPtr.Zero && Marshal.ReadInt32( image, 48 ) == 32 ) {
						byte* data = ( byte* ) Marshal.ReadIntPtr( image, 16 );
						int stride = Marshal.ReadInt32( image, 44 );
						uint key = (( _overlay->keyColor & 0xFF ) << 16 ) | ( _overlay->keyColor & 0xFF00 ) | (( _overlay->keyColor >> 16 ) & 0xFF );
						for( int y = 0; y < r.Height; y++ )
							for( int x = 0; x < r.Width; x++ ) {
								int i = ( r.Y + y ) * dest->width + r.X + x;
								uint shown = *( uint* )( data + y * stride + x * 4 ) & 0xFFFFFF;
								_overlay->keyMask[i] = ( byte )( shown == key || ( _overlay->keyMask[i] != 0 && shown == (( ( uint* ) dest->memory )[i] & 0xFFFFFF )) ? 1 : 0 );
							}
					}
					if( image != IntPtr.Zero )
						XDestroyImage( image );
				}
				if( _overlay->painting == 0 && Stretch( dest, _overlay->overlayDst, _overlay, _overlay->overlaySrc ) == DD.DD_OK )
					Present( dest, _overlay->overlayDst, _overlay->keyMask );
			}
		}

		/// <summary>The X display Windows Forms and System.Drawing draw on under Mono.</summary>
		private static IntPtr XDisplay {
			get {
				FieldInfo display = typeof( Graphics ).Assembly.GetType( "System.Drawing.GDIPlus" ).GetField( "Display", BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public );
				return display == null ? IntPtr.Zero : ( IntPtr ) display.GetValue( null );
			}
		}

		[DllImport( "libX11" )]
		private static extern IntPtr XGetImage( IntPtr _display, IntPtr _drawable, int _x, int _y, uint _width, uint _height, UIntPtr _planeMask, int _format );

		[DllImport( "libX11" )]
		private static extern int XDestroyImage( IntPtr _image );
	}

	public unsafe struct IDirectDraw7 {
		internal IDirectDrawSurface7* firstSurface;
		internal IntPtr hWnd;

		public int SetCooperativeLevel( IntPtr _hWnd, uint _flags ) {
			hWnd = _hWnd;
			return DD.DD_OK;
		}

		/// <summary>Hardware: overlays, YUV and stretched blts; emulation: YUV and stretched blts.</summary>
		public int GetCaps( _DDCAPS_DX7* _hw, _DDCAPS_DX7* _hel ) {
			if( _hw != null ) {
				_hw->dwCaps = DD.DDCAPS_OVERLAY | DD.DDCAPS_OVERLAYSTRETCH | DD.DDCAPS_BLTFOURCC | DD.DDCAPS_BLTSTRETCH;
				_hw->dwCaps2 = 0;
				_hw->dwMaxVisibleOverlays = 1;
			}
			if( _hel != null ) {
				_hel->dwCaps = DD.DDCAPS_BLTFOURCC | DD.DDCAPS_BLTSTRETCH;
				_hel->dwCaps2 = 0;
				_hel->dwMaxVisibleOverlays = 0;
			}
			return DD.DD_OK;
		}

		/// <summary>
		/// A DDSCAPS_PRIMARYSURFACE is the screen (32-bit RGB); any other surface takes dwWidth and
		/// dwHeight, and a DDPF_FOURCC pixel format makes it packed YUV at 2 bytes a pixel.
		/// </summary>
		public int CreateSurface( _DDSURFACEDESC2* _desc, IDirectDrawSurface7** _surface, void* _outer ) {
			if( _desc == null || _surface == null )
				return DD.DDERR_INVALIDPARAMS;
			int width, height, bytesPerPixel = 4;
			uint fourCC = 0;
			if(( _desc->ddsCaps.dwCaps & DD.DDSCAPS_PRIMARYSURFACE ) != 0 ) {
				Rectangle screen = Screen.PrimaryScreen.Bounds;
				width = screen.Width;
				height = screen.Height;
			} else {
				width = ( int ) _desc->dwWidth;
				height = ( int ) _desc->dwHeight;
				if(( _desc->dwFlags & DD.DDSD_PIXELFORMAT ) != 0 && ( _desc->ddpfPixelFormat.dwFlags & DD.DDPF_FOURCC ) != 0 ) {
					bytesPerPixel = 2;
					fourCC = _desc->ddpfPixelFormat.dwFourCC;
				}
			}
			if( width <= 0 || height <= 0 )
				return DD.DDERR_INVALIDPARAMS;

			IDirectDrawSurface7* s = ( IDirectDrawSurface7* ) DDraw.Alloc( sizeof( IDirectDrawSurface7 ));
			s->width = width;
			s->height = height;
			s->bytesPerPixel = bytesPerPixel;
			s->pitch = width * bytesPerPixel;
			s->caps = _desc->ddsCaps.dwCaps;
			s->fourCC = fourCC;
			s->memory = ( byte* ) DDraw.Alloc( s->pitch * height );
			fixed( IDirectDraw7* self = &this )
				s->owner = self;
			s->next = firstSurface;
			firstSurface = s;
			*_surface = s;
			return DD.DD_OK;
		}

		public int CreateClipper( uint _flags, IDirectDrawClipper** _clipper, void* _outer ) {
			if( _clipper == null )
				return DD.DDERR_INVALIDPARAMS;
			*_clipper = ( IDirectDrawClipper* ) DDraw.Alloc( sizeof( IDirectDrawClipper ));
			return DD.DD_OK;
		}

		public int RestoreAllSurfaces() {
			for( IDirectDrawSurface7* s = firstSurface; s != null; s = s->next )
				s->Restore();
			return DD.DD_OK;
		}

		/// <summary>Frees the object together with the surfaces still created from it.</summary>
		public uint Release() {
			while( firstSurface != null )
				firstSurface->Release();
			fixed( IDirectDraw7* self = &this ) {
				DDraw.Forget( self );
				Marshal.FreeHGlobal(( IntPtr ) self );
			}
			return 0;
		}
	}

	public unsafe struct IDirectDrawClipper {
		internal IntPtr hWnd;
		/// <summary>
		/// Weak handle of the control that owned hWnd: Windows Forms under Mono gives a control a
		/// new window when its form recreates its own, and the clipper follows the control.
		/// </summary>
		private IntPtr control;

		public int SetHWnd( uint _flags, IntPtr _hWnd ) {
			hWnd = _hWnd;
			if( control != IntPtr.Zero )
				GCHandle.FromIntPtr( control ).Free();
			Control owner = Control.FromHandle( _hWnd );
			control = owner == null ? IntPtr.Zero : GCHandle.ToIntPtr( GCHandle.Alloc( owner, GCHandleType.Weak ));
			if( owner != null ) {
				owner.Invalidated -= DDraw.Repaint;
				owner.Invalidated += DDraw.Repaint;
			}
			DDraw.AddPaintFilter();
			return DD.DD_OK;
		}

		/// <summary>The control the clipper clips to, or null when it is gone.</summary>
		internal Control Control {
			get { return control == IntPtr.Zero ? Control.FromHandle( hWnd ) : GCHandle.FromIntPtr( control ).Target as Control; }
		}

		public uint Release() {
			if( control != IntPtr.Zero )
				GCHandle.FromIntPtr( control ).Free();
			fixed( IDirectDrawClipper* self = &this )
				Marshal.FreeHGlobal(( IntPtr ) self );
			return 0;
		}
	}

	public unsafe struct IDirectDrawSurface7 {
		internal IDirectDraw7* owner;
		internal IDirectDrawSurface7* next;
		internal byte* memory;
		internal int width, height, pitch, bytesPerPixel;
		internal uint caps, fourCC;
		internal int lost, locks;
		internal IDirectDrawClipper* clipper;
		internal IDirectDrawSurface7* overlayDest;
		internal Rectangle overlaySrc, overlayDst;
		/// <summary>A primary surface's destination overlay colour key (COLORREF), if hasKey.</summary>
		internal uint destKey;
		internal int hasKey;
		/// <summary>
		/// An overlay's colour key and, when keyed, a byte a pixel of its destination: 1 where the
		/// window shows the key. painting holds its frames while the window paints.
		/// </summary>
		internal uint keyColor;
		internal byte* keyMask;
		internal int keyMaskSize, painting;

		public int Lock( tagRECT* _rect, _DDSURFACEDESC2* _desc, uint _flags, void* _event ) {
			if( _desc == null )
				return DD.DDERR_INVALIDPARAMS;
			if( lost != 0 )
				return DD.DDERR_SURFACELOST;
			Rectangle r;
			fixed( IDirectDrawSurface7* self = &this )
				if( !DDraw.Resolve( _rect, self, out r ))
					return DD.DDERR_INVALIDRECT;
			_desc->dwFlags = DD.DDSD_WIDTH | DD.DDSD_HEIGHT | DD.DDSD_PITCH | DD.DDSD_LPSURFACE | DD.DDSD_PIXELFORMAT | DD.DDSD_CAPS;
			_desc->dwWidth = ( uint ) width;
			_desc->dwHeight = ( uint ) height;
			_desc->lPitch = pitch;
			_desc->lpSurface = memory + r.Top * pitch + r.Left * bytesPerPixel;
			_desc->ddpfPixelFormat.dwFlags = fourCC != 0 ? DD.DDPF_FOURCC : DD.DDPF_RGB;
			_desc->ddpfPixelFormat.dwFourCC = fourCC;
			_desc->ddpfPixelFormat.dwRGBBitCount = ( uint ) bytesPerPixel * 8;
			_desc->ddsCaps.dwCaps = caps;
			locks++;
			return DD.DD_OK;
		}

		public int Unlock( tagRECT* _rect ) {
			if( locks == 0 )
				return DD.DDERR_NOTLOCKED;
			locks--;
			fixed( IDirectDrawSurface7* self = &this )
				DDraw.ShowOverlay( self, false );
			return DD.DD_OK;
		}

		/// <summary>
		/// With DDBLT_COLORFILL fills _dstRect with _fx->dwFillColor (for YUY2 one 32-bit value
		/// covers two pixels); otherwise copies _srcRect of _src, stretched, onto _dstRect.
		/// </summary>
		public int Blt( tagRECT* _dstRect, IDirectDrawSurface7* _src, tagRECT* _srcRect, uint _flags, _DDBLTFX* _fx ) {
			fixed( IDirectDrawSurface7* self = &this ) {
				Rectangle d, s;
				if( lost != 0 || ( _src != null && _src->lost != 0 ))
					return DD.DDERR_SURFACELOST;
				if( !DDraw.Resolve( _dstRect, self, out d ))
					return DD.DDERR_INVALIDRECT;
				if(( _flags & DD.DDBLT_COLORFILL ) != 0 ) {
					if( _fx == null )
						return DD.DDERR_INVALIDPARAMS;
					uint fill = _fx->dwFillColor;
					for( int y = d.Top; y < d.Bottom; y++ )
						for( int x = d.Left; x < d.Right; x++ ) {
							if( bytesPerPixel == 4 )
								*( uint* )( memory + y * pitch + x * 4 ) = fill;
							else
								*( ushort* )( memory + y * pitch + x * 2 ) = ( ushort )(( x & 1 ) == 0 ? fill : fill >> 16 );
						}
				} else {
					if( _src == null )
						return DD.DDERR_INVALIDPARAMS;
					if( !DDraw.Resolve( _srcRect, _src, out s ))
						return DD.DDERR_INVALIDRECT;
					int hr = DDraw.Stretch( self, d, _src, s );
					if( hr != DD.DD_OK )
						return hr;
				}
				if(( caps & DD.DDSCAPS_PRIMARYSURFACE ) != 0 )
					DDraw.Present( self, d, null );
				DDraw.ShowOverlay( self, false );
			}
			return DD.DD_OK;
		}

		/// <summary>
		/// DDOVER_HIDE hides the overlay; otherwise _srcRect of this overlay is shown on _dstRect of
		/// _dest (normally the primary surface) and stays shown until hidden.
		/// </summary>
		public int UpdateOverlay( tagRECT* _srcRect, IDirectDrawSurface7* _dest, tagRECT* _dstRect, uint _flags, _DDOVERLAYFX* _fx ) {
			if( _dest == null || ( caps & DD.DDSCAPS_OVERLAY ) == 0 || (( _flags & DD.DDOVER_KEYDESTOVERRIDE ) != 0 && _fx == null ))
				return DD.DDERR_INVALIDPARAMS;
			if(( _flags & DD.DDOVER_HIDE ) != 0 ) {
				overlayDest = null;
				return DD.DD_OK;
			}
			bool keyed = ( _flags & DD.DDOVER_KEYDESTOVERRIDE ) != 0 || (( _flags & DD.DDOVER_KEYDEST ) != 0 && _dest->hasKey != 0 );
			if( lost != 0 || _dest->lost != 0 )
				return DD.DDERR_SURFACELOST;
			fixed( IDirectDrawSurface7* self = &this ) {
				Rectangle s, d;
				if( !DDraw.Resolve( _srcRect, self, out s ))
					return DD.DDERR_INVALIDRECT;
				d = _dstRect == null ? new Rectangle( 0, 0, _dest->width, _dest->height ) : Rectangle.FromLTRB( _dstRect->left, _dstRect->top, _dstRect->right, _dstRect->bottom );
				if( d.Width <= 0 || d.Height <= 0 )
					return DD.DDERR_INVALIDRECT;
				overlayDest = _dest;
				overlaySrc = s;
				overlayDst = d;
				keyColor = ( _flags & DD.DDOVER_KEYDESTOVERRIDE ) != 0 ? _fx->dckDestColorkey.dwColorSpaceLowValue : _dest->destKey;
				if( keyMask != null && ( !keyed || keyMaskSize != _dest->width * _dest->height )) {
					Marshal.FreeHGlobal(( IntPtr ) keyMask );
					keyMask = null;
				}
				if( keyed && keyMask == null ) {
					keyMaskSize = _dest->width * _dest->height;
					keyMask = ( byte* ) DDraw.Alloc( keyMaskSize );
				}
				painting = 0;
				DDraw.ShowOverlay( self, true );
			}
			return DD.DD_OK;
		}

		/// <summary>DDCKEY_DESTOVERLAY: the colour an overlay keyed with DDOVER_KEYDEST shows on.</summary>
		public int SetColorKey( uint _flags, _DDCOLORKEY* _key ) {
			if(( _flags & DD.DDCKEY_DESTOVERLAY ) == 0 || _key == null )
				return DD.DDERR_INVALIDPARAMS;
			destKey = _key->dwColorSpaceLowValue;
			hasKey = 1;
			return DD.DD_OK;
		}

		public int SetClipper( IDirectDrawClipper* _clipper ) {
			clipper = _clipper;
			return DD.DD_OK;
		}

		public int IsLost() {
			return lost != 0 ? DD.DDERR_SURFACELOST : DD.DD_OK;
		}

		/// <summary>Gives back a lost surface, cleared, at the same address.</summary>
		public int Restore() {
			if( lost != 0 ) {
				DDraw.Clear( memory, pitch * height );
				lost = 0;
			}
			return DD.DD_OK;
		}

		public uint Release() {
			fixed( IDirectDrawSurface7* self = &this ) {
				IDirectDrawSurface7** link = &owner->firstSurface;
				while( *link != null && *link != self )
					link = &( *link )->next;
				if( *link == self )
					*link = next;
				for( IDirectDrawSurface7* s = owner->firstSurface; s != null; s = s->next )
					if( s->overlayDest == self )
						s->overlayDest = null;
				Marshal.FreeHGlobal(( IntPtr ) memory );
				if( keyMask != null )
					Marshal.FreeHGlobal(( IntPtr ) keyMask );
				Marshal.FreeHGlobal(( IntPtr ) self );
			}
			return 0;
		}
	}
}
