/*
 * Same members and order as DVLG_ACTION, 0 to 3, so a cast between the two keeps each member.
 */
namespace GraphicControls.Controls.PELBETRO_Specific.Video_Display.VisionCount
{
	#region ENUMERATIONS
	public enum DVSC_ACTION	{ TRACKER_NONE = 0,
								TRACKER_NEW, TRACKER_REMOVED, TRACKER_SELECTED 
								}; 
	#endregion
}
