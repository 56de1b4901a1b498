using System;
using System.ComponentModel;
using System.Windows.Forms;
using GraphicControls.Controls.PELBETRO_Specific.Parent;

namespace GraphicControls.Controls.ComboBoxes.ComboBoxFlat
{
	/// <summary>
	/// A left-button release picks the item under the mouse and closes the pop-up.
	/// </summary>
	public class ComboListBox : ParentListBox
	{
		private const int WM_MBUTTONDOWN = 0x0207;

        private ulong enableItemMask = 0;
		private System.ComponentModel.Container components;
		public ComboListBox()
		{
			InitializeComponent();
			
			BorderStyle = System.Windows.Forms.BorderStyle.None;
		}

        private void InitializeComponent()
        {
			HorizontalScrollbar = true;
		}

        public void PostMessage(ref Message m)
        {
			base.WndProc(ref m);
		}

        protected override void WndProc(ref System.Windows.Forms.Message m)
        {
			// Left and middle presses are swallowed so the base list never sees them; choosing
			// happens on release only.
			if (m.Msg == (int)MouseMessages.WM_LBUTTONUP)
			{
				int nPos = m.LParam.ToInt32();

				int nSelIndex = this.IndexFromPoint((int)((nPos & 0x0000FFFF) >> 0),(int)((nPos & 0xFFFF0000) >> 16));

                // A set bit blocks that item; the shift count wraps modulo 64, so -1 (no item)
                // tests bit 63.
                if (((1L << nSelIndex) & (long)enableItemMask) == 0)
				{
					this.SelectedIndex = nSelIndex;
					ComboPopUp comboPopUp = (ComboPopUp)this.FindForm();
					comboPopUp.RaiseSelectionChanged();
					comboPopUp.Close();
				}
			}
			else if(m.Msg == (int)MouseMessages.WM_LBUTTONDOWN)
			{
			}
			else if(m.Msg == WM_MBUTTONDOWN)
			{
			}
			else
			{
				base.WndProc(ref m);
			}
		}

        protected override void OnLostFocus(EventArgs e)
        {
			base.OnLostFocus (e);

			// Focus loss closes the pop-up unless the mouse is over the combo's drop button at
			// that moment, or the pop-up is being disposed (closed already: its list loses the
			// focus as its window goes, and closing it again would dispose it again, without end).
			ComboBox comboBox = (ComboBox)((ComboPopUp)this.Parent).parent;
			if( !this.Parent.Disposing && !comboBox.buttonComboBox.ClientRectangle.Contains(comboBox.buttonComboBox.PointToClient(System.Windows.Forms.Control.MousePosition)) )
			{	
				((ComboPopUp)this.Parent).Close();
			}
		}

        protected override void Dispose( bool disposing )
        {
			if (disposing&&(components != null))
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

        #region Properties
		#region EnableItemMask
		public ulong EnableItemMask
		{
			get
			{
				return enableItemMask;
			}
			set
			{
				enableItemMask = value;
			}
		}
		#endregion
		#endregion
	}
}
