using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GraphicControls.Controls.PELBETRO_Specific.Parent;

namespace GraphicControls.Controls.ComboBoxes.ComboBoxFlat
{
	/// <summary>
	/// Summary description for ComboPopUp.
	/// </summary>
	public class ComboPopUp : ParentForm
	{
		public event SelectionChangedHandler SelectionChanged;
		/// <summary>
		/// Until this is true, focus loss or a move of the parent form does not close the popup.
		/// Mouse clicks close it regardless.
		/// </summary>
		public bool m_Start = false;
		// PRIVATE VARIABLES
		internal System.Windows.Forms.Control parent;
		private System.Windows.Forms.Form parentForm;
		private System.Windows.Forms.Form mdiParent;
		private System.ComponentModel.IContainer components;
		private ComboListBox comboListBox;	
		private int dropDownWidth;
		private int dropDownHeight;
	
		/// <summary>
		/// Constructor expects the combo box instance and an array of items to display in the drop down
		/// </summary>
		public ComboPopUp(System.Windows.Forms.Control _parent, object[] _listBoxItems, int _visibleItems, int _selectedIndex, int _dropDownWidth)
		{
			InitializeComponent();

			parent = _parent;

			// The combo must already sit on a form, since handlers are attached to parentForm at
			// once.
			parentForm = parent.FindForm();
			// When the active form is an MDI container, clicks and moves reach the container, so
			// it is hooked as well.
			if ((System.Windows.Forms.Form.ActiveForm != null) && System.Windows.Forms.Form.ActiveForm.IsMdiContainer)
			{
				mdiParent = System.Windows.Forms.Form.ActiveForm;
				mdiParent.LostFocus += new EventHandler(ParentLostFocus);
				mdiParent.MouseDown += new MouseEventHandler(ParentFormMouseClick);
				mdiParent.Move += new EventHandler(ParentFormMoved);
			}

			parentForm.LostFocus +=  new EventHandler(ParentLostFocus);
			parentForm.MouseDown +=  new MouseEventHandler(ParentFormMouseClick);
			parentForm.Move += new EventHandler(ParentFormMoved);
			// Dispose repeats this same test to detach, so parent.Parent must not change while the
			// popup is open.
			if (!object.ReferenceEquals(parent.Parent, parentForm))
			{
				parent.Parent.MouseDown += new MouseEventHandler(ParentFormMouseClick);
			}

			// Example: 10 visible rows with 4 items gives a popup sized for 4.
			if (_visibleItems > _listBoxItems.Length)
			{
				_visibleItems = _listBoxItems.Length;
			}

			comboListBox.Items.AddRange(_listBoxItems);
			// An out-of-range index falls back to the first item. An empty list leaves nothing
			// selected.
			if ( (comboListBox.Items.Count > _selectedIndex) && (_selectedIndex >=0))
			{
				comboListBox.SelectedIndex = _selectedIndex;
			}
			else if (comboListBox.Items.Count > 0)
			{
				comboListBox.SelectedIndex = 0;
			}


			TopMost=true;

			dropDownWidth = _dropDownWidth;
			this.Width = dropDownWidth;
			// The extra 2 pixels cover the border. Zero rows still count as one: an ItemHeight of
			// 13 with 4 rows gives 54.
			this.Height = dropDownHeight = comboListBox.ItemHeight * (_visibleItems > 0 ? _visibleItems : 1) + 2;
		}
	
		private void InitializeComponent()
		{
			this.comboListBox = new GraphicControls.Controls.ComboBoxes.ComboBoxFlat.ComboListBox();
			this.SuspendLayout();
			// 
			// comboListBox
			// 
			this.comboListBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.comboListBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.comboListBox.IntegralHeight = false;
			this.comboListBox.Location = new System.Drawing.Point(0, 0);
			this.comboListBox.Name = "comboListBox";
			this.comboListBox.Size = new System.Drawing.Size(16, 16);
			this.comboListBox.TabIndex = 0;
			this.comboListBox.KeyUp += new System.Windows.Forms.KeyEventHandler(this.comboListBox_KeyUp);
			this.comboListBox.MouseMove += new System.Windows.Forms.MouseEventHandler(this.comboListBox_MouseMove);
			// 
			// ComboPopUp
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(16, 16);
			this.ControlBox = false;
			this.Controls.Add(this.comboListBox);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ComboPopUp";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.TopMost = true;
			this.ResumeLayout(false);

		}


		/// <summary>
		/// Overridden so we can draw a thin border around the drop down window
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			// Call base class
			base.OnPaint(e);

			// Width and height are reduced by 1 because DrawRectangle includes its far edge.
			Rectangle rect = new Rectangle(this.ClientRectangle.Location, new Size(this.ClientRectangle.Width-1,this.ClientRectangle.Height-1));
			using (Pen pen = new Pen(Color.Black))
			{
					e.Graphics.DrawRectangle(pen, rect);
			}
		}
	

		/// <summary>
		/// Overridden to stop windows messages getting through to the drop down. This is required to work around
		/// a problem with the combo box losing focus when its scrollbar is clicked upon.
		/// </summary>
		protected override void WndProc(ref Message m)
		{
			const int WM_MOUSEACTIVATE = 0x0021; // Don't activate the popup on a mouse click

			if (m.Msg == WM_MOUSEACTIVATE)
			{
				// The message is answered here without reaching the base.
				m.Result = (IntPtr) 3;
			}
			else
				base.WndProc (ref m);
		}


		/// <summary>
		/// Overridden so control can't be resized below (Width x Height)
		/// </summary>
		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);
			// These assignments raise OnResize again. The inequality tests stop the recursion.
			if (this.Width != dropDownWidth)  this.Width = dropDownWidth;
			if (this.Height != dropDownHeight)  this.Height = dropDownHeight;
		}


	    /// <summary>
		/// Cleanup.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// Detach from the parent events
				parentForm.LostFocus -= new EventHandler(ParentLostFocus);
				parentForm.MouseDown -= new MouseEventHandler(ParentFormMouseClick);
				parentForm.Move -= new EventHandler(ParentFormMoved);
				if (!object.ReferenceEquals(parent.Parent, parentForm))
				{
					parent.Parent.MouseDown -= new MouseEventHandler(ParentFormMouseClick);
				}
				if (mdiParent != null)
				{
					mdiParent.LostFocus -= new EventHandler(ParentLostFocus);
					mdiParent.MouseDown -= new MouseEventHandler(ParentFormMouseClick);
					mdiParent.Move -= new EventHandler(ParentFormMoved);
				}
				if (components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}


		/// <summary>
		/// Helper to raise event
		/// </summary>
		
		public void RaiseSelectionChanged()
		{
			this.OnSelectionChanged();
		}

		private void OnSelectionChanged()
		{
			// No event is raised without a selection. Every item must be a ComboItem, or the cast
			// throws.
			if ((comboListBox.SelectedItem != null) &&
				(SelectionChanged != null))
			{
				SelectionChanged(this, new ComboBoxSelectionChangedEventArgs((ComboItem)comboListBox.SelectedItem));
			}
		}

		/// <summary>
		/// Helper to post messages from parent
		/// </summary>
		/// <param name="m">Message to post</param>
		public void PostMessage(ref Message m)
		{
			Message message = new Message();
			message.HWnd = comboListBox.Handle;
			message.LParam = m.LParam;
			message.Msg = m.Msg;
			message.Result = m.Result;
			message.WParam = m.WParam;
			//Close the popup on a parent notification (0x0210) outside the combo button, or when the parent moves (0x0003).
			if (((m.Msg == 0x0210) && !(((ComboBox)parent).buttonComboBox.ClientRectangle.Contains(((ComboBox)parent).buttonComboBox.PointToClient(System.Windows.Forms.Control.MousePosition)))) ||
				(m.Msg == 0x0003))
			{
				Close();
				
			}
			else
				comboListBox.PostMessage(ref message);
		}

		/// <summary>
		/// Called after the mouse moves over the drop down.
		/// </summary>
		private void comboListBox_MouseMove(object sender, MouseEventArgs e)
		{
			// Below the last item IndexFromPoint gives -1, which clears the selection, so the
			// highlight follows the mouse.
			int i = comboListBox.IndexFromPoint(e.X,e.Y);
			if (comboListBox.SelectedIndex != i) comboListBox.SelectedIndex = i;
		}

		/// <summary>
		/// Called if the combo list box has a key up event.
		/// </summary>
		private void comboListBox_KeyUp(object sender, KeyEventArgs e)
		{
			// Escape closes the popup but does not return, so the Return test below still runs.
			if (e.KeyData == Keys.Escape)
			{
				Close();
			}

			// Raise the OnSelectionChanged event if the selected item's mask bit is clear
			if ((e.KeyData == Keys.Return) && ((1L << comboListBox.SelectedIndex & (long)this.EnableItemMask) == 0))
			{
				// The event is raised before Close while the list box and its selection still
				// exist.
				OnSelectionChanged();
				Close();
			}
		}

		/// <summary>
		/// Called after an event in the parent form.
		/// </summary>
		private void ParentFormMouseClick(object sender, MouseEventArgs e)
		{
			Close();
		}

		/// <summary>
		/// Called after an parent form lost focus event.
		/// </summary>
		private void ParentLostFocus(object sender, EventArgs e)
		{
			if (m_Start)
			{
				Close();
			}
		}

		/// <summary>
		/// Called after the parent form is moved.
		/// </summary>
		private void ParentFormMoved(object sender, EventArgs e)
		{
			if (m_Start)
			{
				Close();
			}
		}

		/// <summary>
		/// Get/Set the 64-bit enable mask. Bits which aren't set prevent the selection of the item
		/// corresponding to that bit position. For practical usage, only values representiable in
		/// int32 are useful, as that is the maximum number of items that can be displayed in the drop-down
		/// controol
		/// </summary>
		public ulong EnableItemMask
		{
			get { return comboListBox.EnableItemMask; }
			set { comboListBox.EnableItemMask = value; }
		}
	}

    #region ComboBoxSelectionChangedEventArgs
    public class ComboBoxSelectionChangedEventArgs
    {
        private ComboItem selectedItem;

        public ComboBoxSelectionChangedEventArgs(ComboItem _selectedItem)
        {
            this.selectedItem = _selectedItem;
        }

        public string Text { get { return this.selectedItem.ToString(); } }
        public ComboItem Item { get { return this.selectedItem; } }
    }
    #endregion
}
