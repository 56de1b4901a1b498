using System;
using System.Windows.Forms;

namespace GraphicControls.Controls.PELBETRO_Specific.Parent
{
	/// <summary>
	/// Button whose window handle is rebuilt each time it is given a parent.
	/// </summary>
	public class ParentButton : System.Windows.Forms.Button
	{
		protected override void OnParentChanged(EventArgs e)
		{
			if (this.Parent != null)
			{
				if (this.Parent.IsHandleCreated)
					this.CreateParams.Parent = this.Parent.Handle;
				this.RecreateHandle();
			}
			base.OnParentChanged(e);
		}
	}
}
