/*
 * Declares the splash screen fade's only action, SET_TEXT_TIME_REMAINING at 0, and the delegate
 * that carries it.
 */
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Security.Permissions;

namespace GraphicControls.Controls.Misc
{
	#region Enumerations
	internal enum SPLASH_SCREEN_FADE_ACTION { SET_TEXT_TIME_REMAINING = 0 };
	#endregion

	#region Events and delegates
	internal delegate void ThreadSplashScreenFadeEventDelegate( object sender, ThreadSplashScreenFadeEventArgs e);
	#endregion
}
