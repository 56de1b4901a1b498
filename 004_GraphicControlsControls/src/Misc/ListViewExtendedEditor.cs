using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GraphicControls.Controls.TextBoxes;

namespace GraphicControls.Controls.Misc
{
	/// <summary>
	/// Per-column options of a ListViewExtendedEditor: whether the column's cells may be edited.
	/// </summary>
	[ToolboxItem(false)]
	public class ColumnSetting : Component
	{
		private bool isEditable = true;

		[DefaultValue(true)]
		public bool IsEditable
		{
			get { return isEditable; }
			set { isEditable = value; }
		}
	}

	/// <summary>
	/// In-place editing of a details-view list: a click on a cell of the selected row, in a column
	/// whose ColumnSetting is editable, opens TextBox over the cell. Enter or leaving the box ends
	/// the edit and writes the text to the cell; ModifiedChanged is raised when the text changed.
	/// Escape ends the edit without writing.
	/// </summary>
	public class ListViewExtendedEditor : Component
	{
		#region Event
		public class ModifiedChangedEventArgs : EventArgs
		{
			private int rowIndex;
			private int colIndex;
			private string text;

			public ModifiedChangedEventArgs(int _rowIndex, int _colIndex, string _text)
			{
				rowIndex = _rowIndex;
				colIndex = _colIndex;
				text = _text;
			}

			public int RowIndex		{ get { return rowIndex; } }
			public int ColIndex		{ get { return colIndex; } }
			public string Text		{ get { return text; } }
		}

		public delegate void ModifiedChangedEventHandler(object sender, ModifiedChangedEventArgs e);

		public event ModifiedChangedEventHandler ModifiedChanged;
		#endregion

		#region Fields
		private System.Windows.Forms.ListView listView;
		private ArrayList columnSettings = new ArrayList();
		private TextBoxAlphanumeric textBox = new TextBoxAlphanumeric();
		private System.Windows.Forms.Button button = new System.Windows.Forms.Button();
		private Cursor editableCursor = Cursors.Hand;
		private Cursor selectedCursor = Cursors.IBeam;
		private int editRow = -1;
		private int editCol = -1;
		#endregion

		public ListViewExtendedEditor()
		{
			textBox.Visible = false;
			button.Visible = false;
			textBox.KeyDown += new KeyEventHandler(OnTextBoxKeyDown);
			textBox.Leave += new EventHandler(OnTextBoxLeave);
		}

		public ListViewExtendedEditor(IContainer container) : this()
		{
			container.Add(this);
		}

		#region Properties
		public System.Windows.Forms.ListView ListView
		{
			get { return listView; }
			set
			{
				if (listView != null)
				{
					listView.MouseUp -= new MouseEventHandler(OnListViewMouseUp);
					listView.Controls.Remove(textBox);
				}
				listView = value;
				if (listView != null)
				{
					listView.MouseUp += new MouseEventHandler(OnListViewMouseUp);
					listView.Controls.Add(textBox);
				}
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public ArrayList ColumnSettings
		{
			get { return columnSettings; }
		}

		/// <summary>The edit box placed over the cell.</summary>
		public TextBoxAlphanumeric TextBox
		{
			get { return textBox; }
		}

		/// <summary>Button shown beside the edit box for columns edited through a dialog.</summary>
		public System.Windows.Forms.Button Button
		{
			get { return button; }
		}

		public Cursor EditableCursor	{ get { return editableCursor; }	set { editableCursor = value; } }
		public Cursor SelectedCursor	{ get { return selectedCursor; }	set { selectedCursor = value; } }

		[Browsable(false)]
		public bool IsEditing
		{
			get { return editRow >= 0; }
		}
		#endregion

		#region Editing
		/// <summary>True when the column's ColumnSetting lets its cells be edited (no setting: yes).</summary>
		public bool IsColumnEditable(int col)
		{
			if (col < 0)
				return false;
			if (col >= columnSettings.Count || columnSettings[col] == null)
				return true;
			return ((ColumnSetting)columnSettings[col]).IsEditable;
		}

		/// <summary>Writes text into the cell at row, col.</summary>
		public void SetFieldData(string text, int row, int col)
		{
			ListViewItem item = listView.Items[row];
			while (item.SubItems.Count <= col)
				item.SubItems.Add("");
			item.SubItems[col].Text = text;
		}

		/// <summary>Opens the edit box over the cell when its column is editable.</summary>
		public bool BeginEdit(int row, int col)
		{
			if (listView == null || row < 0 || row >= listView.Items.Count || !IsColumnEditable(col))
				return false;
			if (IsEditing)
				EndEdit();
			ListViewItem item = listView.Items[row];
			Rectangle bounds = item.GetBounds(ItemBoundsPortion.Entire);
			int x = bounds.X;
			for (int i = 0; i < col && i < listView.Columns.Count; i++)
				x += listView.Columns[i].Width;
			int width = (col < listView.Columns.Count) ? listView.Columns[col].Width : bounds.Width;
			editRow = row;
			editCol = col;
			textBox.Bounds = new Rectangle(x, bounds.Y, width, bounds.Height);
			textBox.Text = (col < item.SubItems.Count) ? item.SubItems[col].Text : "";
			textBox.Visible = true;
			textBox.Focus();
			textBox.SelectAll();
			return true;
		}

		/// <summary>
		/// Closes the edit box, writes its text to the cell and raises ModifiedChanged when the
		/// text differs from the cell's.
		/// </summary>
		public void EndEdit()
		{
			if (!IsEditing)
				return;
			int row = editRow, col = editCol;
			editRow = editCol = -1;
			textBox.Visible = false;
			ListViewItem item = listView.Items[row];
			string old = (col < item.SubItems.Count) ? item.SubItems[col].Text : "";
			if (textBox.Text == old)
				return;
			SetFieldData(textBox.Text, row, col);
			if (ModifiedChanged != null)
				ModifiedChanged(this, new ModifiedChangedEventArgs(row, col, textBox.Text));
		}

		/// <summary>Closes the edit box without writing.</summary>
		public void CancelEdit()
		{
			editRow = editCol = -1;
			textBox.Visible = false;
		}
		#endregion

		#region Handlers
		private void OnListViewMouseUp(object sender, MouseEventArgs e)
		{
			ListViewHitTestInfo hit = listView.HitTest(e.X, e.Y);
			if (hit.Item == null || hit.SubItem == null || !hit.Item.Selected)
				return;
			BeginEdit(hit.Item.Index, hit.Item.SubItems.IndexOf(hit.SubItem));
		}

		private void OnTextBoxKeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
			{
				EndEdit();
				e.Handled = true;
			}
			else if (e.KeyCode == Keys.Escape)
			{
				CancelEdit();
				e.Handled = true;
			}
		}

		private void OnTextBoxLeave(object sender, EventArgs e)
		{
			EndEdit();
		}
		#endregion
	}
}
