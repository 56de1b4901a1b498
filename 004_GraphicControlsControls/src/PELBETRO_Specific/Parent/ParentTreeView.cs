/*
 * A TreeView that, whenever it gets a non-null parent, sets CreateParams.Parent to the parent's
 * handle if that handle exists, then rebuilds its own handle.
 */
using System;
using System.Windows.Forms;

namespace GraphicControls.Controls.PELBETRO_Specific.Parent {
    public class ParentTreeView : System.Windows.Forms.TreeView {
        protected override void OnParentChanged(EventArgs e) {
            if (this.Parent != null) {
                if (this.Parent.IsHandleCreated)
                    this.CreateParams.Parent = this.Parent.Handle;
                this.RecreateHandle();
            }
            base.OnParentChanged(e);
        }
    }
}
