using System;
using System.Windows.Forms;

namespace GraphicControls.Controls.PELBETRO_Specific.Parent
{
    /// <summary>
    /// ListView that overrides the OnParentChanged method and recreates its
    /// handle under the new parent.
    /// </summary>
    public class ParentListView : ListView
    {
        protected override void OnParentChanged(EventArgs e)
        {
            if (Parent != null)
            {
                // Reading Parent.Handle forces the parent's handle to exist before this one is
                // recreated under it.
                CreateParams.Parent = Parent.Handle;
                RecreateHandle();
            }

            base.OnParentChanged(e);
        }
    }
}
