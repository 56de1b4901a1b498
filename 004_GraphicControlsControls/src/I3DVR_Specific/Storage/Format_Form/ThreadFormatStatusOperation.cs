/*
 * Declares the drive format status and action codes and two explicit-layout structs that mirror
 * native memory blocks. The second struct also declares a native CRC32 routine imported from
 * Common.dll. Field offsets and the Size values fix the byte layout, so changing any offset
 * changes what native code reads.
 */
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Drawing;
using GraphicControls.Win32;

namespace GraphicControls.Controls.PELBETRO_Specific.Storage.Format_Form
{
	#region Enumerations
	/// <summary>
	/// FINISHED is 2 and PROGRESS is 3 by implicit numbering. The two negative values sit below
	/// NONE.
	/// </summary>
	public enum DRIVE_FORMAT_STATUS	{	STARTED_ALL = -2, FINISHED_ALL = -1, NONE = 0, ERROR = 1, FINISHED, PROGRESS };
	public enum FORMAT_STATUS_ACTION { NONE = 0, SET_STATUS, SHOW, CLOSE, COUNT };
	/// <summary>
	/// Backed by ushort, the type of the first two DriveStorage fields, so a value casts to either
	/// field directly.
	/// </summary>
	public enum DRIVE_STORAGE_FORMAT : ushort				{	DSFORMAT_DISABLED = 0,	DSFORMAT_ENABLED = 154	}
	#endregion


	#region Structures
	/// <summary>
	/// Size=468 fixes the marshalled size whatever the fields cover. The single char fields at 8
	/// and 136 each begin a 128-byte span before the next offset. timeZone starts at 296, leaving
	/// 172 bytes up to 468.
	/// </summary>
	[StructLayout(LayoutKind.Explicit, Size=468)]
	internal struct DriveStorage
	{
		[MarshalAs(UnmanagedType.U2), FieldOffset(0)]	internal ushort		format_version;
		[MarshalAs(UnmanagedType.U2), FieldOffset(2)]	internal ushort		reformat;
		[MarshalAs(UnmanagedType.I4), FieldOffset(4)]	internal int		driveType;
		[MarshalAs(UnmanagedType.U1), FieldOffset(8)]	internal char		volumeName;
		[MarshalAs(UnmanagedType.U1), FieldOffset(136)]	internal char		name;
		/// <summary>
		/// Each bool is marshalled as one byte, at 264 and 265. The bytes 266 and 267 lie unused
		/// before begin_time at 268.
		/// </summary>
		[MarshalAs(UnmanagedType.U1), FieldOffset(264)] internal bool		recordable;
		[MarshalAs(UnmanagedType.U1), FieldOffset(265)] internal bool		overwrite;
		[MarshalAs(UnmanagedType.I4), FieldOffset(268)]	internal int		begin_time;	//time_t type
		[MarshalAs(UnmanagedType.I4), FieldOffset(272)]	internal int		end_time;	//time_t type
		[MarshalAs(UnmanagedType.I4), FieldOffset(276)]	internal int		total_size;	//bytes>>20 = Mb
		[MarshalAs(UnmanagedType.I4), FieldOffset(280)]	internal int		free_size;	//bytes>>20 = Mb
		[MarshalAs(UnmanagedType.I4), FieldOffset(284)]	internal int		reserve_free_size;
		[MarshalAs(UnmanagedType.I4), FieldOffset(288)]	internal int		minimum_free_size;
		[MarshalAs(UnmanagedType.U2), FieldOffset(292)]	internal ushort		driveStatusMask;
		[MarshalAs(UnmanagedType.Struct), FieldOffset(296) ]	
														internal TIME_ZONE_INFORMATION	timeZone;
	}

	/// <summary>
	/// Only the four bytes at offset 0 are named; Size=32 reserves the other 28. StaticDataCrc32 is
	/// a static cdecl import. Callers need an unsafe context, pass a pointer (for example from a
	/// fixed block) and the byte count, and receive the result through the ref argument.
	/// </summary>
	[ StructLayout( LayoutKind.Explicit, Size = 32 ) ]
	internal struct DriveStorageCrc32
	{
		[ MarshalAs( UnmanagedType.U4 ), FieldOffset( 0 ) ]	
															internal uint			crc32;

		//DLLEXP_(bool) StaticDataCrc32(const void *_pData, DWORD _dataSize, DWORD &_dwCrc32);
		[DllImport("Common.dll", CharSet=CharSet.Auto, CallingConvention=CallingConvention.Cdecl)]
		internal static extern unsafe bool StaticDataCrc32(void* _pData, uint _dataSize, [MarshalAs(UnmanagedType.U4)] ref uint _dwCrc32);
	}
	#endregion


	#region Delegates
	public delegate void ThreadFormatStatusEventDelegate( object sender, ThreadFormatStatusEventArgs e );
	#endregion
}
