/*
 * Holds the ruler get and set codes and the thread delegate that returns ruler data as an
 * ArrayList.
 */
namespace GraphicControls.Controls.PELBETRO_Specific.Ruler {
	using System.Collections;

	using Resources;
	using CSEnvironment;
	using CPPWrapper;

	#region Enums

	public enum RULER_SETUP_ACTION : int {
		GET_RULER = 0,
		SET_RULER,
	}

	#endregion

	#region Delegates

	internal delegate ArrayList ThreadRulerEventDelegate( object sender, ThreadRulerEventArgs e );

	#endregion
}
