/*
 * A PictureBox that, whenever it is given a non-null parent, points its creation parameters at
 * that parent's handle and then recreates its own window handle.
 */
using System;
using System.Windows.Forms;

namespace GraphicControls.Controls.PELBETRO_Specific.Parent
{
    /// <summary>
    /// Summary description for ParentPictureBox.
    /// </summary>
    public class ParentPictureBox : PictureBox
    {
        protected override void OnParentChanged(EventArgs e)
        {
            if (this.Parent != null)
            {
                if (this.Parent.IsHandleCreated)
                    this.CreateParams.Parent = this.Parent.Handle;
                // The handle is recreated even when the parent has no handle yet, so the native
                // window is rebuilt under the new parent either way.
                this.RecreateHandle();
            }
            base.OnParentChanged(e);
        }
    }
}
