using System;
using System.Windows.Forms;

namespace GraphicControls.Controls.PELBETRO_Specific.Parent
{
  public class ParentTextBox : System.Windows.Forms.TextBox
	{
    protected override void  OnParentChanged(EventArgs e)
    {
      // Runs only on attach. Reading Parent.Handle creates the parent's handle if needed.
      if (this.Parent != null)
      {
        this.CreateParams.Parent = this.Parent.Handle; 
        this.RecreateHandle(); 
      }
      base.OnParentChanged( e );
    }
	}
}
