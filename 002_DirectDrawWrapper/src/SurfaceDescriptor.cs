using System;


namespace DirectDrawWrapper {
	/// <summary>
	/// What DDWrapper.LockSurface hands back: the address of the first byte of the locked rectangle
	/// and the distance in bytes from one row of the surface to the next. Both stay valid until
	/// the surface is destroyed; after a lost surface is restored they must be taken again.
	/// </summary>
	public class SurfaceDescriptor {
		unsafe public byte*	lpSurface = null;
		public int			lPitch = 0;
	}
}
