using System;
using System.Windows.Forms;

namespace GraphicControls.Controls.PELBETRO_Specific.Parent
{
	public class ParentComboBox : System.Windows.Forms.ComboBox
	{
		/// <summary>
		/// Raises the System.Windows.Forms.Control.ParentChanged event.
		/// </summary>
		/// <param name="e">An System.EventArgs that contains the event data.</param>
		protected override void OnParentChanged( EventArgs e )
		{
			// The parent's window handle is written into CreateParams and the handle is
			// re-created, so the native combo box window is rebuilt for the new parent. Nothing
			// happens when the control is removed from a parent.
			if ( this.Parent != null )
			{
				if (this.Parent.IsHandleCreated)
					this.CreateParams.Parent = this.Parent.Handle;
				this.RecreateHandle();
			}
			base.OnParentChanged( e );
		}

		public ParentComboBox()
		{
		}
	}
}
