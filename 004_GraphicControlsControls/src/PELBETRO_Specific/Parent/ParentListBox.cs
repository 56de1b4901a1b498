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
			// Rebuilds the native handle whenever a parent is set; Parent.Handle is read only
			// once the parent has a window.
			if (Parent != null)
			{
				if (Parent.IsHandleCreated)
					CreateParams.Parent = Parent.Handle;
				RecreateHandle();
			}
			base.OnParentChanged(e);
		}
	}
}
