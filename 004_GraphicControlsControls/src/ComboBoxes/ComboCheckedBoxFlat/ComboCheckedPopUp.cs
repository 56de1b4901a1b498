/*
 * Shows a check list of items handed over by an owning combo control, checks the given indices,
 * selects one index and fixes its own size from the drop-down width and the number of visible
 * rows. The constructor hooks mouse down, move and focus loss on the parent's form, and Dispose
 * unhooks them. The owner forwards its window messages through PostMessage, which either closes
 * the popup or reposts the message to the list. RaiseSelectionChanged reports the current
 * selection and all checked items.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using GraphicControls.Controls.PELBETRO_Specific.Parent;

namespace GraphicControls.Controls.ComboBoxes.ComboCheckedBoxFlat
{
	#region Delegates
	public delegate void SelectionChangedHandler( object sender, ComboCheckedBoxSelectionChangedEventArgs e );
	#endregion

	/// <summary>
	/// Drop-down of the checked combo: a check list of the items, closed by a click on the parent
	/// form, a move of it or (once started) a loss of focus.
	/// </summary>
	public class ComboCheckedPopUp : ParentForm
	{
		public event SelectionChangedHandler SelectionChanged;
		/// <summary>
		/// Until this is true, focus loss or a move of the parent form does not close the popup.
		/// </summary>
		public bool m_Start = false;
		internal System.Windows.Forms.Control parent;
		private System.Windows.Forms.Form parentForm;
		private ComboCheckedListBox comboCheckedListBox;
		private int dropDownWidth;
		private int dropDownHeight;

		public ComboCheckedPopUp(System.Windows.Forms.Control _parent, object[] _listBoxItems, int _visibleItems, int _selectedIndex, int[] _checkedIndices, int _dropDownWidth)
		{
			InitializeComponent();

			parent = _parent;
			parentForm = parent.FindForm();
			parentForm.MouseDown += new MouseEventHandler(ParentFormMouseClick);
			parentForm.Move += new EventHandler(ParentFormMoved);
			parentForm.LostFocus += new EventHandler(ParentLostFocus);

			// More visible rows than items would leave empty space, so the row count is capped;
			// for example 10 visible rows with 3 items gives 3.
			if (_visibleItems > _listBoxItems.Length)
			{
				_visibleItems = _listBoxItems.Length;
			}

			comboCheckedListBox.Items.AddRange(_listBoxItems);
			if (_checkedIndices != null)
			{
				// Checked before EnableItemIndex is set, so OnItemCheck lets these through unseen.
				ArrayList enabled = comboCheckedListBox.EnabledItemIndex;
				comboCheckedListBox.EnabledItemIndex = null;
				foreach (int index in _checkedIndices)
				{
					if (index >= 0 && index < comboCheckedListBox.Items.Count)
					{
						comboCheckedListBox.SetItemChecked(index, true);
					}
				}
				// Restoring the saved list limits later checks by the user again.
				comboCheckedListBox.EnabledItemIndex = enabled;
			}
			// An index outside the items, including -1, leaves the list with no selection.
			if ((comboCheckedListBox.Items.Count > _selectedIndex) && (_selectedIndex >= 0))
			{
				comboCheckedListBox.SelectedIndex = _selectedIndex;
			}

			dropDownWidth = _dropDownWidth;
			this.Width = dropDownWidth;
			// Zero items still gives one row of height; for example ItemHeight 13 and 3 rows gives
			// 13 * 3 + 4 = 43.
			this.Height = dropDownHeight = comboCheckedListBox.ItemHeight * (_visibleItems > 0 ? _visibleItems : 1) + 4;
		}

		private void InitializeComponent()
		{
			this.comboCheckedListBox = new ComboCheckedListBox();
			this.SuspendLayout();
			this.comboCheckedListBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.comboCheckedListBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.comboCheckedListBox.IntegralHeight = false;
			this.comboCheckedListBox.Name = "comboCheckedListBox";
			this.comboCheckedListBox.KeyUp += new System.Windows.Forms.KeyEventHandler(this.comboCheckedListBox_KeyUp);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.ClientSize = new System.Drawing.Size(16, 16);
			this.ControlBox = false;
			this.Controls.Add(this.comboCheckedListBox);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ComboCheckedPopUp";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.TopMost = true;
			this.ResumeLayout(false);
		}

		#region Properties
		/// <summary>Indexes of the items the user may check or uncheck.</summary>
		public ArrayList EnableItemIndex
		{
			get { return comboCheckedListBox.EnabledItemIndex; }
			set { comboCheckedListBox.EnabledItemIndex = value; }
		}

		public bool CheckOnClick
		{
			get { return comboCheckedListBox.CheckOnClick; }
			set { comboCheckedListBox.CheckOnClick = value; }
		}
		#endregion

		protected override void WndProc(ref Message m)
		{
			const int WM_MOUSEACTIVATE = 0x0021; // Don't activate the popup on a mouse click
			if (m.Msg == WM_MOUSEACTIVATE)
			{
				m.Result = (IntPtr)3;
			}
			else
				base.WndProc(ref m);
		}

		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);
			// Any resize, whether from layout or from the system, is undone, so the size set in
			// the constructor is kept.
			if (this.Width != dropDownWidth) this.Width = dropDownWidth;
			if (this.Height != dropDownHeight) this.Height = dropDownHeight;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// A new delegate equals the one added earlier because delegates compare by target
				// and method. Without these removals the parent form keeps a reference to the
				// closed popup and still calls its handlers.
				parentForm.MouseDown -= new MouseEventHandler(ParentFormMouseClick);
				parentForm.Move -= new EventHandler(ParentFormMoved);
				parentForm.LostFocus -= new EventHandler(ParentLostFocus);
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Raises SelectionChanged with the selected item and all checked items.
		/// </summary>
		public void RaiseSelectionChanged()
		{
			if (SelectionChanged == null)
			{
				return;
			}
			ComboCheckedItem[] checkedItems = new ComboCheckedItem[comboCheckedListBox.CheckedItems.Count];
			comboCheckedListBox.CheckedItems.CopyTo(checkedItems, 0);
			// A selected item that is not a ComboCheckedItem is passed as null because of the as
			// cast.
			SelectionChanged(this, new ComboCheckedBoxSelectionChangedEventArgs(comboCheckedListBox.SelectedItem as ComboCheckedItem, checkedItems));
		}

		/// <summary>
		/// Passes a message of the combo box to the list; a parent notification outside the combo
		/// button (0x0210) or a move (0x0003) closes the popup instead.
		/// </summary>
		public void PostMessage(ref Message m)
		{
			// The cursor is mapped into the client coordinates of the combo's own button, so a
			// notification while the cursor is over that button is forwarded to the list instead
			// of closing the popup.
			if (((m.Msg == 0x0210) && !(((ComboCheckedBox)parent).buttonComboCheckedBox.ClientRectangle.Contains(((ComboCheckedBox)parent).buttonComboCheckedBox.PointToClient(System.Windows.Forms.Control.MousePosition)))) ||
				(m.Msg == 0x0003))
			{
				Close();
			}
			else
			{
				// The message is rebuilt with the list's handle so that the list is its target.
				Message message = Message.Create(comboCheckedListBox.Handle, m.Msg, m.WParam, m.LParam);
				comboCheckedListBox.PostMessage(ref message);
			}
		}

		private void comboCheckedListBox_KeyUp(object sender, KeyEventArgs e)
		{
			// Neither key raises SelectionChanged here; the popup only closes.
			if (e.KeyData == Keys.Escape || e.KeyData == Keys.Return)
			{
				Close();
			}
		}

		private void ParentFormMouseClick(object sender, MouseEventArgs e)
		{
			Close();
		}

		private void ParentLostFocus(object sender, EventArgs e)
		{
			// Focus loss while the popup is opening is ignored until the owner sets m_Start.
			if (m_Start)
			{
				Close();
			}
		}

		private void ParentFormMoved(object sender, EventArgs e)
		{
			if (m_Start)
			{
				Close();
			}
		}
	}

	#region ComboCheckedBoxSelectionChangedEventArgs
	public class ComboCheckedBoxSelectionChangedEventArgs : EventArgs
	{
		private ComboCheckedItem selectedItem;
		private ComboCheckedItem[] checkedItems;

		public ComboCheckedBoxSelectionChangedEventArgs(ComboCheckedItem _selectedItem, ComboCheckedItem[] _checkedItems)
		{
			selectedItem = _selectedItem;
			checkedItems = _checkedItems;
		}

		public ComboCheckedItem SelectedItem { get { return selectedItem; } }
		public ComboCheckedItem[] CheckedItems { get { return checkedItems; } }
	}
	#endregion
}
