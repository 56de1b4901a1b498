using System.Windows.Forms;
using Resources;
using CSEnvironment;
using GraphicControls.Controls.PELBETRO_Specific.Main_Form;
using GraphicControls.Controls.PELBETRO_Specific.Dump_Form;
using GraphicControls.Controls.PELBETRO_Specific;
using GraphicControls.Controls.PELBETRO_Specific.Globalization_Interface;

namespace ClientInterface
{
	public partial class MainForm : GraphicControls.Controls.PELBETRO_Specific.Main_Form.MainForm, GlobalizationInterface	{
		/// <summary>
		/// Private event, so only this form can raise it or attach handlers to it. A raise finds no
		/// subscriber unless a handler has been attached first, and raising it then without a null
		/// check throws.
		/// </summary>
		private event DumpForm.ShowDumpFormDialogDelegate ShowDumpFormMessageBox;
    }
}
