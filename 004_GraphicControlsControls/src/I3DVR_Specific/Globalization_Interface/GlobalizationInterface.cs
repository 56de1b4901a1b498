/*
 * Lets a form take a new UI culture and then apply it again to itself.
 */
using System.Windows.Forms;
using System.Globalization;

namespace GraphicControls.Controls.PELBETRO_Specific.Globalization_Interface {
	public interface GlobalizationInterface {
		CultureInfo CurrentUICulture { get; set; }

		void ApplyCurrentUICulture();
	}
}
