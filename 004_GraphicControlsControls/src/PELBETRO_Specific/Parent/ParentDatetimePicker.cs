using System;
using GraphicControls.Controls.PELBETRO_Specific.Parent;
using System.Windows.Forms;

namespace GraphicControls.Controls.PELBETRO_Specific.Parent
{
	/// <summary>
	/// Summary description for ParentDatetimePicker.
	/// </summary>
	public class ParentDateTimePicker : System.Windows.Forms.DateTimePicker
	{
		// The handle is recreated under the new parent so that the control
		// does not keep a window handle that belongs to the previous parent.

		protected override void OnParentChanged(EventArgs e)
		{
			if (this.Parent != null)
			{
				if (this.Parent.IsHandleCreated)
					this.CreateParams.Parent = this.Parent.Handle;
				// Rebuilds the window handle under the new parent; when the control is removed,
				// Parent is null and no handle is recreated.
				this.RecreateHandle();
			}
			base.OnParentChanged (e);
		}
	}
}
