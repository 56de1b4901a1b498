/*
 * A borderless checked list box for a checked-combo popup in which only the item indices listed in
 * EnabledItemIndex can be checked. WndProc swallows left clicks and double clicks on any other row
 * and unchecks that row, and OnItemCheck ignores such rows. For enabled rows, each check change is
 * applied and then reported through the hosting ComboCheckedPopUp. Losing focus closes the parent
 * popup only when the foreground window has one specific title and the mouse is outside the
 * combo's drop-down button.
 */
using System;
using System.Collections;
using System.Text;
using System.Windows.Forms;
using System.Runtime.InteropServices;

using GraphicControls.Controls.PELBETRO_Specific.Parent;

namespace GraphicControls.Controls.ComboBoxes.ComboCheckedBoxFlat
{
	public class ComboCheckedListBox : ParentCheckedListBox
	{
		private const int WM_LBUTTONDOWN = 0x0201;
		private const int WM_LBUTTONDBLCLK = 0x0203;
		private const int WM_MBUTTONDBLCLK = 0x0207;

		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Holds boxed item indices; Contains uses Equals, so entries must be int values to match.
		/// </summary>
		ArrayList enabledItemIndex;

		public ComboCheckedListBox()
		{
			InitializeComponent();

			//Set Border to None
			this.BorderStyle = BorderStyle.None;

			//Initialize Enabled Item Checkboxes
			enabledItemIndex = new ArrayList();
		}

		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}


		//Enabled Item Checkboxes Property
		public ArrayList EnabledItemIndex
		{
			get { return enabledItemIndex; }
			set
			{
				// A null value clears the current list instead of replacing it; a non-null list is
				// stored by reference, so later changes the caller makes to it take effect
				// directly.
				if (value == null)
				{ enabledItemIndex.Clear(); }
				else
				{ enabledItemIndex = value; }
			}
		}


		protected override void WndProc(ref Message m)
		{
			// Middle-button double clicks are discarded entirely.
			if (m.Msg == WM_MBUTTONDBLCLK)
			{ return; }

			//Enforce Enabled destination items in CheckedListbox
			if (m.Msg == WM_LBUTTONDOWN || m.Msg == WM_LBUTTONDBLCLK)
			{
				// LParam packs the client x in its low 16 bits and y in its high 16 bits;
				// 0x00280010, for example, gives x 16 and y 40.
				int p = m.LParam.ToInt32();
				int x = (int)(p & 0xFFFF);
				int y = (int)((p & 0xFFFF0000) >> 16);
				// IndexFromPoint returns -1 below the last item, and -1 is not normally in the
				// list, so such clicks are swallowed without unchecking anything.
				int itemIndex = this.IndexFromPoint(x, y);

				if (!enabledItemIndex.Contains(itemIndex))
				{
					if (itemIndex >= 0)
					{ this.SetItemChecked(itemIndex, false); }
					return;
				}
			}

			base.WndProc(ref m);
		}

		/// <summary>
		/// Set before the nested SetItemChecked call, which raises ItemCheck again; that nested
		/// call clears the flag and returns, so the selection change is reported once.
		/// </summary>
		bool suppressItemCheck;
		protected override void OnItemCheck(ItemCheckEventArgs ice)
		{

			//Suppress not Enabled destination items in CheckedListbox
			if (!enabledItemIndex.Contains(ice.Index))
			{ return; }


			base.OnItemCheck(ice);

			if (suppressItemCheck)
			{
				suppressItemCheck = false;
				return;
			}

			suppressItemCheck = true;
			this.SetItemChecked(ice.Index, (ice.NewValue == CheckState.Checked) ? true : false);


			// Assumes the hosting form is a ComboCheckedPopUp; any other form makes the cast fail.
			ComboCheckedPopUp destinationsComboPopUp = (ComboCheckedPopUp)this.FindForm();
			destinationsComboPopUp.RaiseSelectionChanged();
		}


		//Prevent closing by clicking CheckedList outside.
		[DllImport("user32.dll")]
		static extern int GetForegroundWindow();

		[DllImport("user32.dll")]
		static extern int GetWindowText(int hWnd, StringBuilder text, int count);

		protected override void OnLostFocus(EventArgs e)
		{
			int hWnd = 0;
			StringBuilder text = new StringBuilder(256);
			hWnd = GetForegroundWindow();
			string t = "";
			if (GetWindowText(hWnd, text, 256) > 0)
				t = text.ToString();
			// Returns without closing unless the foreground window's title is exactly this string;
			// an empty title also returns.
			if (t != "SRX-Pro")
				return;

			base.OnLostFocus(e);


			// Assumes Parent is a ComboCheckedPopUp whose parent field holds the owning
			// ComboCheckedBox.
			ComboCheckedBox comboCheckedBox = (ComboCheckedBox)((ComboCheckedPopUp)this.Parent).parent;

			if (!comboCheckedBox.buttonComboCheckedBox.ClientRectangle.Contains(comboCheckedBox.buttonComboCheckedBox.PointToClient(Control.MousePosition)))
			{ ((ComboCheckedPopUp)this.Parent).Close(); }
		}

		// Inform the Popup Control to send KeyDown Message while Popup Control
		// is Selected.
		public void PostMessage(ref Message m)
		{
			// Passes the message straight to the base handler, bypassing the enabled-item filter
			// in WndProc.
			base.WndProc(ref m);
		}


		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{ if (components != null) { components.Dispose(); } }

			base.Dispose(disposing);
		}
	}
}
