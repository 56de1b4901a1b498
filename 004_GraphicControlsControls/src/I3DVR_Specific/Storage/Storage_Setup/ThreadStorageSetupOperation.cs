/*
 * Declares the storage setup delegate, network storage error codes, drive type and drive status
 * values, and the action codes handled by the setup's UI thread.
 */
using Microsoft.Win32.SafeHandles;
using GraphicControls.Win32;
using CPPWrapper;

namespace GraphicControls.Controls.PELBETRO_Specific.Storage.Storage_Setup
{
	#region Delegates, Enumerations
	public delegate void ThreadStorageSetupEventDelegate( object sender, ThreadStorageSetupEventArgs e );
	#endregion


	#region Enumerations
	/// <summary>
	/// These are ordinals from 0 (NO_ERROR) to 21 (ERROR_UNKNOWN), not the system error numbers of
	/// the same names. For example, ERROR_ACCESS_DENIED is 1 here but 5 in Win32, so a system code
	/// must be mapped to a member rather than cast.
	/// </summary>
	public enum NETWORK_STORAGE_ERROR			{	NO_ERROR = 0,
													ERROR_ACCESS_DENIED, 
													ERROR_ALREADY_ASSIGNED,
													ERROR_BAD_DEV_TYPE,
													ERROR_BAD_DEVICE,
													ERROR_BAD_NET_NAME,
													ERROR_BAD_PROFILE,
													ERROR_BAD_PROVIDER,
													ERROR_BUSY,
													ERROR_CANCELLED,
													ERROR_CANNOT_OPEN_PROFILE,
													ERROR_DEVICE_ALREADY_REMEMBERED,
													ERROR_EXTENDED_ERROR,
													ERROR_INVALID_PASSWORD,
													ERROR_NO_NET_OR_BAD_PATH,
													ERROR_NO_NETWORK,
													ERROR_NOT_CONNECTED,
													ERROR_MORE_DATA,
													ERROR_CONNECTION_UNAVAIL,
													ERROR_DEVICE_IN_USE, 
													ERROR_OPEN_FILES, 
													ERROR_UNKNOWN
												};

	/// <summary>
	/// These are bit flags for DriveStorage.driveStatusMask, and VALID = 0 means no bits are set.
	/// </summary>
	/// <summary>
	/// Kind of drive, as the operating system reports it (GetDriveType).
	/// </summary>
	public enum DRIVE_TYPE : int {DRIVE_UNKNOWN = 0, DRIVE_FIXED = 3, DRIVE_REMOTE = 4};
	/// <summary>
	/// Test a bit with (mask &amp; INVALID_TIME_ZONE) != 0. Both invalid bits together give 0x0003.
	/// </summary>
	public enum DRIVE_STATUS_MASK : ushort {VALID = 0, INVALID_TIME_ZONE = 0x0001, INVALID_RECORDABLE = 0x0002};
	/// <summary>
	/// COUNT is 9, from NONE 0 through SHOW_DIALOG 8. MapNetworkStorage and
	/// DisconnectNetworkStorage come after it as other names for 3 and 4.
	/// </summary>
	public enum STORAGE_SETUP_ACTION { NONE = 0, SET_RECORD_MODE, SET_STORAGE_DISKS, MAP_NETWORK_STORAGE, UNMAP_NETWORK_STORAGE, RESPONSE_MAP_NETWORK_STORAGE, RESPONSE_UNMAP_NETWORK_STORAGE, TIME_ZONE_CHANGED, SHOW_DIALOG, COUNT,
		MapNetworkStorage = MAP_NETWORK_STORAGE, DisconnectNetworkStorage = UNMAP_NETWORK_STORAGE}; 
	#endregion
}
