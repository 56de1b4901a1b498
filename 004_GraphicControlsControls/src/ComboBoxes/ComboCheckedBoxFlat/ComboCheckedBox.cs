using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

using GraphicControls.Utils;
using GraphicControls.Controls.PELBETRO_Specific.Parent;

namespace GraphicControls.Controls.ComboBoxes.ComboCheckedBoxFlat
{
	/// <summary>
	/// Summary description for ComboCheckedBox.
	/// </summary>
	public class ComboCheckedBox : ParentUserControl
	{
		#region Event Section

		public event EventHandler SelectedIndexChanged;
		public event MessageEventHandler ProccessMessage;

		#endregion

		#region Message Constants

		private const int WM_MOVE = 0x0003;
		private const int WM_KEYDOWN = 0x0100;
		private const int WM_KEYUP = 0x0101;
		private const int WM_CHAR = 0x0102;
		private const int WM_PARENTNOTIFY = 0x0210;
		private const int WM_MOUSEWHEEL = 0x020A;

		#endregion

		#region Private Fileds

		private bool isCheckOnClick = false;			//Read/write.  A value indicating whether the user can change the check state of an item by clicking it. The default is false.
		private int dropDownWidth = -1;
		private int visibleItemsNumber = 8;

		private ComboCheckedPopUp comboCheckedPopUp;
		private ArrayList enableItemIndex;
		private bool popUpVisible = false;
		private ComboCheckedItems items;
		private ComboCheckedItem selectedItem;

		private ComboCheckedItem[] checkedItems;

		#endregion

		#region Design Section

		//Current Track Selection box
		private System.Windows.Forms.TextBox textBoxCombo;
		internal System.Windows.Forms.Button buttonComboCheckedBox;

		// Required designer variable.
		private System.Windows.Forms.ContextMenu contextMenu1;
		private System.ComponentModel.Container components = null;

		#endregion

		#region Constructor Section

		public ComboCheckedBox()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			this.ProccessMessage += new MessageEventHandler(ComboCheckedBox_ProccessMessage);

			// To avoid the size changing in the OnSizeChanged of Parent class
			this.SetStyle( ControlStyles.FixedHeight, true ); 

			this.LostFocus += new EventHandler(ComboCheckedBox_OnLostFocus);
			textBoxCombo.LostFocus +=new EventHandler(ComboCheckedBox_OnLostFocus);
			buttonComboCheckedBox.LostFocus +=new EventHandler(ComboCheckedBox_OnLostFocus);
			items = new ComboCheckedItems(this);
			dropDownWidth = this.Width;
		}

		#endregion

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
                   
			this.textBoxCombo = new System.Windows.Forms.TextBox();
			this.buttonComboCheckedBox = new System.Windows.Forms.Button();
			this.contextMenu1 = new System.Windows.Forms.ContextMenu();
			this.SuspendLayout();

			this.textBoxCombo.AutoSize = false;
			this.textBoxCombo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.textBoxCombo.ContextMenu = this.contextMenu1;
			this.textBoxCombo.Dock = System.Windows.Forms.DockStyle.Fill;
			this.textBoxCombo.Location = new System.Drawing.Point(0, 0);
			this.textBoxCombo.Name = "textBoxCombo";
			this.textBoxCombo.Size = new System.Drawing.Size(36, 21);
			this.textBoxCombo.TabIndex = 4;
			this.textBoxCombo.Text = "";

			this.buttonComboCheckedBox.Dock = System.Windows.Forms.DockStyle.Right;
			this.buttonComboCheckedBox.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonComboCheckedBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.buttonComboCheckedBox.Location = new System.Drawing.Point(36, 0);
			this.buttonComboCheckedBox.Name = "buttonComboCheckedBox";
			this.buttonComboCheckedBox.Size = new System.Drawing.Size(28, 21);
			this.buttonComboCheckedBox.TabIndex = 3;
			this.buttonComboCheckedBox.TabStop = false;
			this.buttonComboCheckedBox.Text = "...";
			this.buttonComboCheckedBox.Click += new System.EventHandler(this.buttonComboCheckedBox_Click);

			this.Controls.Add(this.textBoxCombo);
			this.Controls.Add(this.buttonComboCheckedBox);
			this.Name = "ComboCheckedBox";
			this.Size = new System.Drawing.Size(64, 21);
			this.ResumeLayout(false);

		}
		#endregion

		#region Protected Override Functions

		/// <summary>
		/// Only Add and Tab get their normal handling; every other dialog key is reported as
		/// handled, so arrows, Enter and Escape never reach the form or change focus.
		/// </summary>
		protected override bool ProcessDialogKey(Keys keyData)
		{
			switch(keyData)
			{
				case Keys.Add:
					OnPlusKeyPressed();
					return true;
				case Keys.Tab:
					return base.ProcessDialogKey(keyData);
				default:
					return true;
			}
		}

		/// <summary>
		/// Opens the popup from the plus key; does nothing while it is already open, so a second
		/// popup is never stacked over the first.
		/// </summary>
		protected void OnPlusKeyPressed()
		{
			if(popUpVisible)
			{
				return;
			}

			ShowPopUp();
		}

		protected override void OnSizeChanged(EventArgs e)
		{
			base.OnSizeChanged(e);

			if(DesignMode)
			{
				dropDownWidth = Width;
			}
		}

		protected override void Dispose( bool disposing )
		{
			if(disposing)
			{
				this.LostFocus -= new EventHandler(ComboCheckedBox_OnLostFocus);
				textBoxCombo.LostFocus -= new EventHandler(ComboCheckedBox_OnLostFocus);
				buttonComboCheckedBox.LostFocus -= new EventHandler(ComboCheckedBox_OnLostFocus);
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#endregion

		#region Private Functions

		protected override void OnEnabledChanged(EventArgs e)
		{
			textBoxCombo.Enabled = Enabled;
			textBoxCombo.ReadOnly = !Enabled;

			base.OnEnabledChanged (e);
		}

		private void buttonComboCheckedBox_Click(object sender, EventArgs e)
		{
			if (popUpVisible)
			{
				// Hide the popup
				comboCheckedPopUp.Close();
				popUpVisible = false;
			}
			else
			{
				// Show the popup
				ShowPopUp();
			}
		}

		/// <summary>
		/// Shared by the control, its text box and its button. The popup stays open when focus is
		/// lost to a click inside the popup itself, checked by the current mouse position in popup
		/// client coordinates.
		/// </summary>
		private void ComboCheckedBox_OnLostFocus(object sender, EventArgs e)
		{
			if (popUpVisible == true && comboCheckedPopUp != null)
			{
				if(!comboCheckedPopUp.ClientRectangle.Contains(comboCheckedPopUp.PointToClient(Control.MousePosition)))
				{
					comboCheckedPopUp.Close();
					popUpVisible = false;
				}
			}
		}

		/// <summary>
		/// Raised when the popup is closed
		/// </summary>
		private void OnPopUp_Closed(object sender, EventArgs e)
		{
			popUpVisible = false;

			// Force a repaint
			Invalidate(false);

			bool hasFocus = ContainsFocus;
		}

		/// <summary>
		/// Each popup change overwrites both the shown text and the stored checked items, then
		/// raises SelectedIndexChanged.
		/// </summary>
		private void OnPopUp_SelectionChanged(object sender, ComboCheckedBoxSelectionChangedEventArgs e)
		{
			Text = GenerateCheckedItemsText(e.CheckedItems);

			selectedItem = e.SelectedItem;

			checkedItems = e.CheckedItems;

			OnSelectedIndexChanged();
		}

		/// <summary>
		/// Returning true tells WndProc to skip base processing, so keys, wheel, move and
		/// parent-notify messages go only to the popup while it is open.
		/// </summary>
		private bool ComboCheckedBox_ProccessMessage(object sender, ref Message m)
		{
			//Pass the message to the ListBox in the popup if it's needed.
			if(popUpVisible && comboCheckedPopUp != null && IsNeeded(ref m))
			{
				comboCheckedPopUp.PostMessage(ref m);
				return true;
			}
			else
			{
				return false;
			}
		}

		/// <summary>
		/// Joins item texts with commas and trims from the end until the text is narrower than the
		/// text box. If any trimming happened, the last three remaining characters become "...".
		/// Null or empty input gives an empty string. The width check stops the loop when the box
		/// has no width yet.
		/// </summary>
		private string GenerateCheckedItemsText(ComboCheckedItem[] _checkedItems)
		{
			String tempText = String.Empty;			

			if (_checkedItems == null)
				return tempText;
			if(_checkedItems.Length == 0)
				return tempText;

			foreach(ComboCheckedItem tempItem in _checkedItems)
			{
				tempText += tempItem.Text + ",";
			}

            // Drops the trailing comma left by the join, e.g. "A,B," becomes "A,B".
            tempText = tempText.Remove(tempText.Length - 1, 1);

            bool removeThreeMore = false;

			using(System.Drawing.Graphics gfx = CreateGraphics())
			{
				while(
					(tempText.Length > 0) && (Math.Ceiling(gfx.MeasureString(tempText, textBoxCombo.Font).Width) >= textBoxCombo.ClientRectangle.Width) && (textBoxCombo.ClientRectangle.Width > 0)
					)
				{
	                tempText = tempText.Remove(tempText.Length - 1, 1);

					removeThreeMore = true;
				}
			}

			if(removeThreeMore)
			{
                tempText = tempText.Substring(0, Math.Max(0, tempText.Length - 3)) + "...";
			}

			return tempText;
		}

		#endregion

		#region Public Proporty

		public HorizontalAlignment TextAlign
		{
			get
			{
				return textBoxCombo.TextAlign;
			}

			set
			{
				textBoxCombo.TextAlign = value;
			}
		}

		public string Text
		{
			get
			{
				return textBoxCombo.Text;
			}

			set
			{
				textBoxCombo.Text = value;
			}
		}

		public int DropDownWidth
		{
			get
			{
				return dropDownWidth;
			}

			set
			{
				// Widths under 20 are ignored and the old width is kept.
				if((value < 20) || (dropDownWidth == value))
				{
					return;
				}

				dropDownWidth = value;
			}
		}

		public int VisibleItemsNumber
		{
			get
			{
				return visibleItemsNumber;
			}

			set
			{
				// The popup shows at least one row; values below 1 are ignored.
				if((value < 1) || (visibleItemsNumber == value))
				{
					return;
				}

				visibleItemsNumber = value;
			}
		}

		public ComboCheckedItems Items
		{
			get
			{
				return items;
			}

		}


		/// <summary>
		/// Gets the items that are currently checked.
		/// </summary>
		public ComboCheckedItem[] CheckedItems
		{
			get
			{
				return checkedItems;
			}
		}

		/// <summary>
		/// Gets or sets all the indices of the checked items in the ListBox.
		/// </summary>
		public ulong CheckedIndicesMask
		{
			// Checked items are matched to list positions by text, so two items with the same text
			// both map to the first one's bit. Bit j stands for item j, e.g. items 0 and 2 checked
			// give 5.
			get
			{
				ulong tempCheckedIndex = 0;

				if(checkedItems != null)
				{
					for(int i = 0; i < checkedItems.Length; ++i)
					{
						int j;
						/// find an Item that has the assigned text
						for (j = 0; j < items.Count; ++j)
						{
							if (checkedItems[i].Text.CompareTo(items[j].Text) == 0)
								break;
						}
						if(j < items.Count)
						{
							tempCheckedIndex |= (ulong)1 << j;
						}
					}
				}

				return tempCheckedIndex;
			}

			// Bits at or past Items.Count are skipped. The first pass only counts so the array
			// gets its exact size before the second pass fills it in bit order.
			set
			{
				int tempItemCount = 0;

				ulong temp = value;

				for(int i = 0; temp != 0; temp >>= 1, ++i)
				{
					if(((temp & 0x1) != 0) && (i < items.Count))
					{
						++tempItemCount;
					}
				}


				// second loop to fill array with checked items
				checkedItems = new ComboCheckedItem[tempItemCount];

				int tempIndex = 0;

				temp = value;

				for(int i = 0; temp != 0; temp >>= 1, ++i)
				{
					if(((temp & 0x1) != 0) && (i < items.Count))
					{
						checkedItems[tempIndex] = items[i];

						++tempIndex;
					}
				}

				Text = GenerateCheckedItemsText(checkedItems);
			}
		}

		/// <summary>
		/// Gets or sets all the indices of the checked items in the ListBox.
		/// </summary>
		public int[] CheckedIndices
		{
			// Indices are found by text match; a checked item with no matching text leaves 0 in
			// its slot. Returns null when nothing was ever checked.
			get
			{
				if(checkedItems != null)
				{
					int[] tempIndices = new int[checkedItems.Length];

					for(int i = 0; i < (tempIndices.Length); ++i)
					{
						int j;
						/// find an Item that has the assigned text
						for (j = 0; j < items.Count; ++j)
						{
							if (checkedItems[i].Text.CompareTo(items[j].Text) == 0)
								break;
						}
						if(j < items.Count)
						{
							tempIndices[i] = j;
						}

					}

					return tempIndices;
				}
				else
				{
					return null;
				}
			}

			// Indices outside 0 to Items.Count-1 are dropped rather than rejected; null clears the
			// checked set and the text.
			set
			{
				if(value == null)
				{
					checkedItems = null;
				}
				else
				{
					int tempItemCount = 0;

					for(int i = 0; i < value.Length; ++i)
					{
						if((value[i] > -1) && (value[i] < items.Count))
						{
							++tempItemCount;
						}
					}

					checkedItems = new ComboCheckedItem[tempItemCount];

					int tempIndex = 0;

					for(int i = 0; i < (value.Length); ++i)
					{
						if((value[i] > -1) && (value[i] < items.Count))
						{
							checkedItems[tempIndex] = items[value[i]];

							++tempIndex;
						}
					}
				}
				Text = GenerateCheckedItemsText(checkedItems);
			}
		}

		/// <summary>
		/// Gets the Item of the currently selected item in the ListBox. The default is NULL.
		/// </summary>
		public ComboCheckedItem SelectedItem
		{
			get
			{
				return selectedItem;
			}

			set
			{
				// With an empty list the assignment is ignored. Any exception from setting the
				// text, such as a null value, is swallowed after selectedItem has already been
				// stored.
				if( this.Items.Count == 0 )
					return;

				try
				{
					selectedItem = value;
					Text = selectedItem.Text;
				}
				catch{}
			}
		}

		/// <summary>
		/// Gets or sets the index to the currently selected item in the ListBox.
		/// </summary>
		public int SelectedIndex
		{
			get
			{
				if(SelectedItem != null)
				{
					return items.IndexOf(SelectedItem);
				}
				else
				{
					return -1;
				}
			}

			// Out-of-range values leave the selection unchanged.
			set
			{
				if((value > -1) && (value < Items.Count))
				{
					selectedItem = Items[value];
					Text = selectedItem.Text;
				}
			}
		}

		/// <summary>
		/// 设置ComboCheckedBox中的选项为可编辑项
		/// </summary>
		public ArrayList EnableItemIndex
		{
			set
			{
				this.enableItemIndex = value;
			}
			get
			{
				return this.enableItemIndex;
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether the user can change the check state of an item by clicking it.
		/// </summary>
		public bool CheckOnClick
		{
			get
			{
				return isCheckOnClick;
			}

			set
			{
				isCheckOnClick = value;
			}
		}

		#endregion

		#region Public Function

		/// <summary>
		/// Unchecks every item whose index is not listed in EnableItemIndex, then rewrites the text
		/// through CheckedIndicesMask. Only indices below 64 fit in the mask.
		/// </summary>
		public void RefreshText()
		{
			ulong tempCheckedIndex1;
			tempCheckedIndex1 = CheckedIndicesMask;
			for(int i=0; i<items.Count; i++)
			{
				if(!enableItemIndex.Contains(i))
				{
					tempCheckedIndex1 &= ~((ulong)1 << i);
				}
			}
			CheckedIndicesMask = tempCheckedIndex1;
		}

		#endregion

		#region Private Functions

		/// <summary>
		/// Shows the popup area, hosting the listbox.
		/// </summary>
		private void ShowPopUp()
		{
			//Find the area for the popup
			Point tempTopLeftPoint = new Point(Left, Bottom + 1);

			//Create the pop up
			comboCheckedPopUp = new ComboCheckedPopUp(this, items.ToArray(), visibleItemsNumber, SelectedIndex, CheckedIndices, dropDownWidth);
			// The popup is placed just below the control in screen coordinates. If it would leave
			// the screen, it is moved to sit just above the control instead.
			comboCheckedPopUp.Location = Parent.PointToScreen(tempTopLeftPoint);
			comboCheckedPopUp.EnableItemIndex = this.enableItemIndex;
			comboCheckedPopUp.CheckOnClick = this.isCheckOnClick;

			if(DrawHelper.IsRectangleWithinScreen(comboCheckedPopUp.RectangleToScreen(comboCheckedPopUp.ClientRectangle)) == false)
			{
				//Find the area for the popup
				tempTopLeftPoint = new Point(Left, Bottom - Height - comboCheckedPopUp.Height - 1);

				comboCheckedPopUp.Location = Parent.PointToScreen(tempTopLeftPoint);
			}

			//Listen for the pop up changes
			comboCheckedPopUp.SelectionChanged += new SelectionChangedHandler(OnPopUp_SelectionChanged);
			comboCheckedPopUp.Closed += new EventHandler(OnPopUp_Closed);

			// The popup is shown before the flag that lets its list paint is set, and popUpVisible
			// is set last so routed messages only start once the popup is up.
			comboCheckedPopUp.Show();
			//set the listbox may paint
			comboCheckedPopUp.m_Start = true;
			popUpVisible = true;
		}

		#endregion

		#region Event Fire
		private void OnSelectedIndexChanged()
		{
			if (this.SelectedIndexChanged != null)
				SelectedIndexChanged(this, new EventArgs());
		}

		/// <summary>
		/// With no ProccessMessage subscriber the base WndProc is not called. The constructor's own
		/// subscription makes sure base processing still runs for messages the popup does not take.
		/// </summary>
		protected override void WndProc(ref System.Windows.Forms.Message m)
		{
			//Pass the message through the message proccessing chain before proccessing it	
			if(ProccessMessage != null && !ProccessMessage(this, ref m))
			{
				base.WndProc (ref m);
			}
		}

		/// <summary>
		/// Determines whether the given message is needed to be passed to the listbox of the combobox
		/// popup or it's not necessary
		/// </summary>
		/// <returns>True if the event should be passed to the listbox of the popup</returns>
		private bool IsNeeded(ref Message m)
		{
			//Pass the mouse wheel messages
			if(m.Msg == WM_MOUSEWHEEL)
			{
				return true;
			}

			//Pass the key up and key down messages
			if(m.Msg == WM_KEYUP || m.Msg == WM_KEYDOWN)
			{
				return true;
			}

			//Pass the character messages
			if(m.Msg == WM_CHAR)
			{
				return true;
			}

			//Pass the parent notify and move messages
			if(m.Msg == WM_PARENTNOTIFY || m.Msg == WM_MOVE)
			{
				return true;
			}
			return false;
		}
		#endregion

		/// <summary>
		/// Every matching tag reassigns SelectedIndex, so the last match wins. An item with a null
		/// Tag throws.
		/// </summary>
		public void SelectItemByTag(object tag)
		{
			if(tag == null)
				return;
			int i = 0;
			foreach(ComboCheckedItem item in this.Items)
			{
				if(item.Tag.ToString() == tag.ToString())
					this.SelectedIndex = i;
				i++;
			}
		}
		public void Clear()
		{
			if(this.items.Count >0)
				this.items.Clear();
			return;
		}		
	}
}
