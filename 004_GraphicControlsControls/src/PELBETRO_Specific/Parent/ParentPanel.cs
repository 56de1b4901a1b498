/*
 * Panel that rebuilds its native window handle each time it gets a non-null parent, so the window
 * is recreated under that parent.
 */
using System.Windows.Forms;

namespace GraphicControls.Controls.PELBETRO_Specific.Parent
{
    public class ParentPanel : System.Windows.Forms.Panel
    {
        protected override void OnParentChanged(System.EventArgs e)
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
