/*
 * Tracker action codes 0 to 3, with TRACKER_NONE as the zero default.
 */
namespace GraphicControls.Controls.PELBETRO_Specific.Video_Display.MineNia
{
	#region ENUMERATIONS
	public enum DVLG_ACTION	{ TRACKER_NONE = 0,
								TRACKER_NEW, TRACKER_REMOVED, TRACKER_SELECTED 
								}; 
	#endregion
}
