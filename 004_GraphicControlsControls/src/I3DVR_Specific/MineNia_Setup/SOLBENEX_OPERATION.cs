/*
 * Operation codes 0 to 3; VSC_OPERATION in VisionCount_Setup lists the same members in the same
 * order.
 */
using System.Windows.Forms;
using CPPWrapper;

namespace GraphicControls.Controls.PELBETRO_Specific.MineNia_Setup
{
	#region Enumerations
	public enum SOLBENEX_OPERATION			{ GET_TRACKER_HASHTEABLE, SET_TRACKER_HASHTEABLE, GET_COMMON_HASHTABLE, SET_COMMON_HASHTABLE }
	#endregion
}
