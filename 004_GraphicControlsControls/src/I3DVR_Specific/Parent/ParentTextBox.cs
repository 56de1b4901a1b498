using System;
using System.Windows.Forms;

namespace GraphicControls.Controls.PELBETRO_Specific.Parent
{
  public class ParentTextBox : System.Windows.Forms.TextBox
	{
    protected override void  OnParentChanged(EventArgs e)
    {
      // Runs only on attach. Parent.Handle is read only once the parent has a window.
      if (this.Parent != null)
      {
        if (this.Parent.IsHandleCreated)
            this.CreateParams.Parent = this.Parent.Handle; 
        this.RecreateHandle(); 
      }
      base.OnParentChanged( e );
    }
	}
}
