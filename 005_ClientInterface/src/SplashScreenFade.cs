using System.Windows.Forms;

namespace ClientInterface
{
	/// <summary>
	/// The start-up splash window: the main form takes it over (Owner) and closes it once the
	/// engine has started. SplashForm is null while no splash window is shown.
	/// </summary>
	internal static class SplashScreenFade
	{
		private static Form splashForm = null;

		internal static Form SplashForm
		{
			get { return splashForm; }
			set { splashForm = value; }
		}

		/// <summary>
		/// Closes the splash window, if one is shown.
		/// </summary>
		internal static void CloseForm()
		{
			if (splashForm == null)
				return;
			splashForm.Close();
			splashForm = null;
		}
	}
}
