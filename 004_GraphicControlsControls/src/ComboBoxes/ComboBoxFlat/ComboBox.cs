/*
 * Implements a flat combo box from a docked text box and a button, with the item list shown in a
 * separate ComboPopUp window. Clicking the button, or pressing the keypad plus key while editing
 * is off, builds a new popup below the control, or above it if it would not fit on screen. A pick
 * in the popup comes back through SelectedItem, which copies the item text into the text box and
 * raises SelectedIndexChanged. While the popup is open, WndProc sends wheel, key, character, move
 * and parent-notify messages to the popup instead of handling them. popUpVisible is cleared by the
 * button toggle, by focus moving outside the popup, by validation, by HidePopup and by the popup's
 * Closed event.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Globalization;

using GraphicControls.Controls.PELBETRO_Specific.Parent;

namespace GraphicControls.Controls.ComboBoxes.ComboBoxFlat
{
	/// <summary>
	/// Combo box that looks and behaves as a Windows Forms ComboBox.
	/// </summary>
	public class ComboBox : GraphicControls.Controls.PELBETRO_Specific.Parent.ParentControl
	{
		/// <summary>
		/// Win32 message ids that IsNeeded compares against to decide which messages are forwarded
		/// to the open popup.
		/// </summary>
		private const int WM_MOVE = 0x0003;
		private const int WM_KEYDOWN = 0x0100;
		private const int WM_KEYUP = 0x0101;
		private const int WM_CHAR = 0x0102;
		private const int WM_MOUSEWHEEL = 0x020A;
		private const int WM_PARENTNOTIFY = 0x0210;

		/// <summary>
		/// Copied into each new popup in ShowPopUp; the combo itself never reads its bits.
		/// </summary>
		private ulong enableItemMask;
		/// <summary>
		/// When false, ProcessDialogKey swallows every dialog key except Tab and keypad plus.
		/// </summary>
		private bool enableEdit;

		/// <summary>
		/// Width handed to each popup; it follows the control width only in design mode (see
		/// OnSizeChanged).
		/// </summary>
		private int dropDownWidth;
		/// <summary>
		/// Replaced by a new instance on every ShowPopUp call.
		/// </summary>
		private ComboPopUp comboPopUp;
		private bool popUpVisible;
		private ComboItems comboItems;
		private ComboItem selectedItem;

		private System.Windows.Forms.TextBox textBoxCombo;
		internal System.Windows.Forms.Button buttonComboBox;
		private System.Windows.Forms.ContextMenu contextMenu1;
		
		// Required designer variable.
		private System.ComponentModel.Container components = null;
		

		public event EventHandler SelectedIndexChanged;
		/// <summary>
		/// Raised by WndProc for every message; the constructor subscribes
		/// ComboBox_ProccessMessage, and a handler returning true keeps the message from the base
		/// WndProc.
		/// </summary>
		public event MessageEventHandler ProccessMessage;

		
		#region Constructors
		public ComboBox()
		{
			InitializeComponent();
			
			//subscribe
			this.ProccessMessage += new MessageEventHandler(ComboBox_ProccessMessage);
			
			this.SetStyle(ControlStyles.FixedHeight, true);

			// The same handler is attached to the control, the text box and the button, so focus
			// leaving any part of the composite can close the popup; Dispose detaches all three.
			this.LostFocus += new System.EventHandler(this.ComboBox_OnLostFocus);
			this.textBoxCombo.LostFocus += new System.EventHandler(this.ComboBox_OnLostFocus);
			this.buttonComboBox.LostFocus += new System.EventHandler(this.ComboBox_OnLostFocus);
			
			comboItems = new ComboItems(this);
			// Width is already 64 here because InitializeComponent set the size.
			dropDownWidth = this.Width;
		}
		#endregion

		
		#region Custom Form Designer Code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.textBoxCombo = new System.Windows.Forms.TextBox();
			this.buttonComboBox = new System.Windows.Forms.Button();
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
			
			this.buttonComboBox.Dock = System.Windows.Forms.DockStyle.Right;
			this.buttonComboBox.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonComboBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.buttonComboBox.Location = new System.Drawing.Point(36, 0);
			this.buttonComboBox.Name = "buttonComboBox";
			this.buttonComboBox.Size = new System.Drawing.Size(28, 21);
			this.buttonComboBox.TabIndex = 3;
			this.buttonComboBox.TabStop = false;
			this.buttonComboBox.Text = "...";
			this.buttonComboBox.Click += new System.EventHandler(this.buttonComboBox_Click);
			
			this.Controls.Add(this.textBoxCombo);
			this.Controls.Add(this.buttonComboBox);
			
			this.Name = "ComboBox";
			this.Size = new System.Drawing.Size(64, 21);
			this.ResumeLayout(false);
			
		}
		#endregion


		#region Overrided methods

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
                LostFocus -= new System.EventHandler(ComboBox_OnLostFocus);
                textBoxCombo.LostFocus -= new System.EventHandler(ComboBox_OnLostFocus);
                buttonComboBox.LostFocus -= new System.EventHandler(ComboBox_OnLostFocus);
				
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		
		protected override void OnValidated(EventArgs e)
		{
			// Closing on validation hides the list when focus leaves the control in a validated
			// way.
			if ((popUpVisible) && (comboPopUp != null))
			{
				comboPopUp.Close();
				popUpVisible = false;
			}
			base.OnValidated (e);
		}


		/// <summary>
		/// With editing on, keys follow the normal path; otherwise returning true marks the key
		/// handled, so only Tab moves focus and plus opens the list.
		/// </summary>
		protected override bool ProcessDialogKey(Keys keyData)
		{
			if (this.enableEdit)
			{
				return base.ProcessDialogKey (keyData);
			}
			else
			{
				switch (keyData)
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
		}


		/// <summary>
		/// Unlike the button click, the plus key only opens and never closes an open popup.
		/// </summary>
		protected void OnPlusKeyPressed()
		{
			if (popUpVisible)
			{
				return;
			}
			this.ShowPopUp();
		}

		protected override void OnSizeChanged (EventArgs e)
		{
			base.OnSizeChanged (e);
			// At run time a resize leaves DropDownWidth alone, so a value set through the property
			// is kept.
			if (this.DesignMode)
			{
				this.dropDownWidth = this.Width;
			}
		}


		protected override void OnEnabledChanged(EventArgs e)
		{
			textBoxCombo.Enabled = this.Enabled;
			// ReadOnly is also set, so a disabled combo cannot be edited even if the text box gets
			// re-enabled alone.
			textBoxCombo.ReadOnly = !this.Enabled;
			base.OnEnabledChanged (e);
		}

		#endregion


		#region ButtonClickHandler

		/// <summary>
		/// Acts as a toggle: a second click closes the open popup.
		/// </summary>
		private void buttonComboBox_Click(object sender, EventArgs e)
		{
			if (popUpVisible)
			{
				comboPopUp.Close();
				popUpVisible = false;
				return;
			}
			this.ShowPopUp();
		}

		#endregion


		#region ComboPopupLostFocusHandler

		private void ComboBox_OnLostFocus(object sender, EventArgs e)
		{
			if ((popUpVisible) && (comboPopUp != null))
			{
				// Closes only when the mouse is outside the popup's client area, so a click that
				// lands inside the popup does not close it before the pick is made.
				if (!comboPopUp.ClientRectangle.Contains(comboPopUp.PointToClient(Control.MousePosition)))
				{
					comboPopUp.Close();
					popUpVisible = false;
				}
			}
		}
		#endregion


		#region ComboPopupClosedHandler

		private void OnPopUp_Closed(object sender, EventArgs e)
		{
			// Invalidate(false) repaints this control but not its child controls.
			popUpVisible = false;
			this.Invalidate(false);
		}
		#endregion


		#region ComboPopupSelectionChangedHandler

		private void OnPopUp_SelectionChanged (object sender, ComboBoxSelectionChangedEventArgs e)
		{
			// Goes through the property setter so the text and SelectedIndexChanged update
			// together.
			this.SelectedItem = e.Item;
		}
		#endregion


		#region ComboBoxProccessMessageHandler

		private bool ComboBox_ProccessMessage (object sender, ref Message m)
		{
			// Returning true makes WndProc skip base handling, so forwarded keys act on the list,
			// not on the combo, while it is open.
			if ((popUpVisible) && (comboPopUp != null) && (IsNeeded(ref m)))
			{
				comboPopUp.PostMessage (ref m);
				return true;
			}
			return false;
		}
		#endregion

		 
		#region Public properties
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
				// Values below 20 are ignored; setting 10 leaves the width as it was.
				if ((value < 20) || (dropDownWidth == value))
				{
					return;
				}
				dropDownWidth = value;
			}
		}

		private int visibleItemsNumber = 8;
		public int VisibleItemsNumber
		{
			get
			{
				return visibleItemsNumber;
			}
			set
			{
				// At least one visible row is required; 0 or negative values are ignored.
				if ((value < 1) || (visibleItemsNumber == value))
				{
					return;
				}
				visibleItemsNumber = value;
			}
		}
		
		public ComboItems Items
		{
			get
			{
				return comboItems;
			}
		}
		
		public ComboItem SelectedItem
		{
			get
			{
				return selectedItem;
			}
			set
			{
				// Microsoft's note: "need this test to prevent recursion when called from change event"
                if (selectedItem == value)
                {
                    return;
                }
				
				// Any exception from setting Text or from a SelectedIndexChanged handler is caught
				// and dropped, and selectedItem keeps the new value.
				try
				{
					selectedItem = value;
					if (selectedItem != null)
					{
                        Text = selectedItem.Text;
					} 
					else 
					{
                        Text = "";
					}
                    OnSelectedIndexChanged();
				}
				catch
				{
				}				
			}
		}

		public int SelectedIndex
		{
			get
			{
				if (SelectedItem != null)
				{
					return this.Items.IndexOf(this.SelectedItem);
				}
				return -1;
			}
			set
			{
                // Any index other than -1 or 0..Count-1 (for example 5 with three items) changes
                // nothing but still reaches OnSelectedIndexChanged.
                if ((value > -1) && (value < Items.Count))
				{
                    // Microsoft's note:
                    // "If the index hasn't changed, just return. This will stop us from looping 
                    // repeatedly when the DataSource is blown away on a broken databinding link."
                    if (selectedItem == Items[value])
                    {
                        return;
                    }

					// There is no try/catch here, unlike the SelectedItem setter, so handler
					// exceptions propagate to the caller.
					selectedItem = Items[value];
					Text = selectedItem.Text;
				}
                else if (value == -1)
                {
                    if (selectedItem == null)
                    {
                        return;
                    }

                    selectedItem = null;
                    Text = "";
                }
                OnSelectedIndexChanged();
			}
		}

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

		public bool EnableEdit
		{
			get
			{
				return enableEdit;
			}
			set
			{
				enableEdit = value;
			}
		}
		#endregion

		
		#region Public methods
		private void ShowPopUp()
		{
			// The point is in parent coordinates, one pixel under the control, and is converted to
			// screen coordinates for the top-level popup.
			Point pointMy = new Point(this.Left,  this.Bottom + 1);
			// Gets the items as an array plus the current SelectedIndex, so later changes to Items
			// do not reach an open popup.
			comboPopUp = new ComboPopUp(this, comboItems.ToArray(), visibleItemsNumber, this.SelectedIndex, dropDownWidth);
			comboPopUp.Location = Parent.PointToScreen(pointMy);
			comboPopUp.EnableItemMask = enableItemMask;
			Rectangle rect = comboPopUp.RectangleToScreen(comboPopUp.ClientRectangle);
			if (!GraphicControls.Utils.DrawHelper.IsRectangleWithinScreen(rect))
			{
				// Bottom - Height is the control's Top, so the popup ends one pixel above it; with
				// Top 300 and popup height 120 the new y is 321 - 21 - 120 - 1 = 179.
				pointMy = new Point(this.Left, this.Bottom - this.Height - comboPopUp.Height - 1);
				comboPopUp.Location = Parent.PointToScreen(pointMy);
			}
			comboPopUp.SelectionChanged += new SelectionChangedHandler(this.OnPopUp_SelectionChanged);
			comboPopUp.Closed += new EventHandler(this.OnPopUp_Closed);
			comboPopUp.Show();

			comboPopUp.m_Start = true;
			popUpVisible = true;
		}
		
		private void OnSelectedIndexChanged()
		{
			if (this.SelectedIndexChanged != null)
			{
                this.SelectedIndexChanged(this, new EventArgs());
			}
		}

		protected override void WndProc(ref Message m)
		{
			// The base WndProc runs only when there are subscribers and none of them returns true.
			if ((this.ProccessMessage != null) && (!this.ProccessMessage(this, ref m)))
			{
				base.WndProc (ref m);
			}
		}

		/// <summary>
		/// Mouse clicks and every other message not listed here stay with the combo even while the
		/// popup is open.
		/// </summary>
		private bool IsNeeded(ref Message m)
		{
			//MouseWheel
			if (m.Msg == WM_MOUSEWHEEL)
			{
				return true;
			}
			
			//KeyDown, KeyUp
			if ((m.Msg == WM_KEYDOWN) || (m.Msg == WM_KEYUP))
			{
				return true;
			}
			
			// Typed characters
			if (m.Msg == WM_CHAR)
			{
				return true;
			}

			// Parent notification, move
			if ((m.Msg == WM_PARENTNOTIFY) || (m.Msg == WM_MOVE))
			{
				return true;
			}

			return false;
		}

		public void SelectItemByTag(object tag)
		{
			// A null tag returns with no change.
			if (tag == null)
			{
				return;
			}
			int index = 0;
			foreach (ComboItem item in this.Items)
			{
				// Compares the ToString forms case-sensitively under the invariant culture; the
				// loop keeps going after a match, so with duplicate tags the last match ends up
				// selected.
				if (String.Compare(item.Tag.ToString(), tag.ToString(), false, CultureInfo.InvariantCulture) == 0)
				{
					this.SelectedIndex = index;
				}
				index++;
			}
		}

		public void Clear()
		{
			// Only the items are cleared; selectedItem and the text are left as they are.
			if (comboItems.Count > 0) 
			{
				comboItems.Clear();
			}
		}

		/// <summary>
		/// comboPopUp is set before popUpVisible becomes true in ShowPopUp, so the Close call has
		/// an instance.
		/// </summary>
		public void HidePopup()
		{
			if (popUpVisible)
			{
				comboPopUp.Close();
				popUpVisible = false;
			}
		}
		#endregion

	}
}
