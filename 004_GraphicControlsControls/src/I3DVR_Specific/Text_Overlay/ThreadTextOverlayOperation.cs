/*
 * Declares the text overlay setup actions and a delegate whose invocation returns an ArrayList, so
 * the invoked handler can hand a list back to its caller.
 */
using System.Collections;

using CPPWrapper;

namespace GraphicControls.Controls.PELBETRO_Specific.Text_Overlay
{
	#region Delegates, Enumerations
	internal delegate System.Collections.ArrayList ThreadTextOverlayEventDelegate( object sender, ThreadTextOverlayEventArgs e );
	#endregion


	#region Enumerations
	public enum TEXTOVERLAY_SETUP_ACTION		{ GET_TEXTOVERLAY, SET_TEXTOVERLAY, CLEAR_TEXTOVERLAY, SET_ENABLE_DATA_COLLECTOR };
	#endregion
}
