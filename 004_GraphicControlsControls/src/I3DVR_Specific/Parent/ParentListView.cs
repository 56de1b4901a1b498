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
                // Parent.Handle is read only once the parent has a window; this one is then
                // recreated under it.
                if (Parent.IsHandleCreated)
                    CreateParams.Parent = Parent.Handle;
                RecreateHandle();
            }

            base.OnParentChanged(e);
        }
    }
}
