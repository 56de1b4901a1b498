/*
 * A CheckedListBox that, when it gets a parent, sets its creation parameters' parent to the
 * parent's handle if one exists and then recreates its own window.
 */
using System;
using System.Windows.Forms;

namespace GraphicControls.Controls.PELBETRO_Specific.Parent
{
	public class ParentCheckedListBox : CheckedListBox
	{
		protected override void OnParentChanged(EventArgs e)
		{
			if (this.Parent != null)
			{
				//Set the Parent of the User Control Window
				if (this.Parent.IsHandleCreated)
					this.CreateParams.Parent = this.Parent.Handle;
				this.RecreateHandle();
			}


			base.OnParentChanged(e);
		}
	}
}
