using System;
using System.Windows.Forms;
using GraphicControls.Controls.PELBETRO_Specific.Parent;

namespace GraphicControls.Controls.PELBETRO_Specific.Hardware_Setup
{
	internal class IndexCheckBox : ParentCheckBox
	{
		internal int index;

		internal IndexCheckBox()
		{
			try
			{
				// Text that does not parse as an integer gives -1.
				index = Convert.ToInt32(Text);
			}
			catch
			{
				index = -1;
			}
		}

		protected override void OnTextChanged(EventArgs e)
		{
			// Text that does not parse as an integer gives -1, as in the constructor.
			if (!Int32.TryParse(Text, out index))
				index = -1;
			base.OnTextChanged(e);
		}
	}
}
