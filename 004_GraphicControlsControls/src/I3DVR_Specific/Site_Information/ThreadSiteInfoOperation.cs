/*
 * Declares the site information delegate and action codes. ADD_DISK_DRIVE is 0, so
 * default(SITE_INFO_ACTION) means adding a drive.
 */
using CPPWrapper;
using GraphicControls.Controls.PELBETRO_Specific.VisionCount_Setup;

namespace GraphicControls.Controls.PELBETRO_Specific.Site_Information
{
	#region Delegates, Enumerations
	public delegate void ThreadSiteInfoEventDelegate ( object sender, ThreadSiteInfoEventArgs e );
	#endregion

	#region Enumerations
	public enum SITE_INFO_ACTION {ADD_DISK_DRIVE = 0, REMOVE_DISK_DRIVE, CLEAR_DISK_DRIVES, SET_SITE_INFO, SET_SYSTEM_INFO, 
		SET_DISPLAY_INFO, SET_LANGUAGE};
	#endregion
}
