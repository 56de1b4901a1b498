#region using

using System.Globalization;

using GraphicControls.Controls.PELBETRO_Specific.Parent;
using GraphicControls.Controls.PELBETRO_Specific.Globalization_Interface;

#endregion using

namespace GraphicControls.Controls.PELBETRO_Specific.Setup_Page_Interface
{
	/// <summary>
	/// What every setup page shares: the settings last loaded or saved, against which HasChanged
	/// is measured (each page creates and hooks its SetupPageLastSettings), and its culture.
	/// </summary>
	public class SetupPage : ParentUserControl, SetupPageInterface, GlobalizationInterface
	{
		#region Setup page interface

		/// <summary>
		/// The settings last loaded or saved; HasChanged is measured against them.
		/// </summary>
		private protected SetupPageLastSettings lastSettings;

		public object LastLoadedOrSavedSettings
		{
			get { return this.lastSettings.LastLoadedOrSavedSettings; }
			set { this.lastSettings.LastLoadedOrSavedSettings = value; }
		}

		public bool HasChanged
		{
			get { return this.lastSettings.HasChanged; }
			set { this.lastSettings.HasChanged = value; }
		}

		#endregion
		#region CommonGlobalization Variables

		protected CultureInfo cultureInfo = CultureInfo.InvariantCulture;

		public CultureInfo CurrentUICulture
		{
			get { return this.cultureInfo; }
			set
			{
				if (!Equals(this.cultureInfo, value))
				{
					this.cultureInfo = value;
					ApplyCurrentUICulture();
				}
			}
		}

		public void ApplyCurrentUICulture()
		{
		}

		#endregion
	}
}
