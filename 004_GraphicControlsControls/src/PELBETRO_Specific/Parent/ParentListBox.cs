using System;
using System.Windows.Forms;

namespace GraphicControls.Controls.PELBETRO_Specific.Parent
{
	public class ParentListBox : ListBox
	{
		public ParentListBox()
		{
		}

		protected override void OnParentChanged(EventArgs e)
		{
			// Rebuilds the native handle whenever a parent is set; reading Parent.Handle forces
			// the parent's handle to exist.
			if (Parent != null)
			{
				CreateParams.Parent = Parent.Handle;
				RecreateHandle();
			}
			base.OnParentChanged(e);
		}
	}
}
