/*
 * Two separate pieces live here: helpers that remove child controls, or detach a form from its
 * parent, after moving the form's focus onto a hidden temporary button, and a drop-down list
 * control built from a label, a "..." button and a ListBox. The list sits under a 21-pixel header
 * panel and stays hidden until it is opened. Opening grows the whole control by dropdownHeight and
 * shows the list. Closing hides the list and shrinks the control by the list's height. Each index
 * change in the list closes it, redraws the label with text clipped to fit, and raises
 * SelectedIndexChanged with the new index, except when the selection is cleared. The full,
 * unclipped selection text is kept in realText and returned by Text.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Globalization;

namespace GraphicControls.Utils {
    public class ControlHelper {
        /// <summary>
        /// Returns without doing anything for null or a control with no children. When the control
        /// is on a form, focus moves first to an invisible button added to that form, so
        /// ActiveControl does not refer to a child being cleared. The button is then removed and
        /// disposed.
        /// </summary>
        public static void RemoveAll(System.Windows.Forms.Control control) {
            if (control != null && control.Controls.Count > 0) {
                System.Windows.Forms.Button btn = null;
                System.Windows.Forms.Form frm = control.FindForm();
                if (frm != null) {
                    btn = new System.Windows.Forms.Button();
                    btn.Visible = false;
                    frm.Controls.Add(btn);
                    frm.ActiveControl = btn;
                }
                control.Controls.Clear();
                if (frm != null) {
                    frm.Controls.Remove(btn);
                    btn.Dispose();
                    btn = null;
                }
                // Forces a collection and then blocks until pending finalizers have run, so the
                // cleared controls that nothing references are finalized before this returns.
                GC.Collect();
                GC.WaitForPendingFinalizers();
            }
        }

        /// <summary>
        /// Parks focus the same way as RemoveAll, but for one item. The form is found from the
        /// item, so an item that is on no form is removed without the temporary button.
        /// </summary>
        public static void Remove(System.Windows.Forms.Control.ControlCollection coll, System.Windows.Forms.Control item) {
            if (coll != null && item != null) {
                System.Windows.Forms.Button btn = null;
                System.Windows.Forms.Form frm = item.FindForm();
                if (frm != null) {
                    btn = new System.Windows.Forms.Button();
                    btn.Visible = false;
                    frm.Controls.Add(btn);
                    frm.ActiveControl = btn;
                }
                coll.Remove(item);
                if (frm != null) {
                    btn.Dispose();
                    frm.Controls.Remove(btn);
                }
            }
        }

        /// <summary>
        /// A null collection, a negative index or an index past the end is ignored rather than
        /// throwing.
        /// </summary>
        public static void RemoveAt(System.Windows.Forms.Control.ControlCollection coll, int index) {
            if (coll != null && index >= 0 && index < coll.Count) {
                ControlHelper.Remove(coll, coll[index]);
            }
        }

        /// <summary>
        /// Detaches form by setting its Parent to null. Focus is first parked on a hidden button in
        /// source's form, or in source itself when source has no form but is a ContainerControl.
        /// </summary>
        public static void RemoveForm(System.Windows.Forms.Control source, System.Windows.Forms.Form form) {
            System.Windows.Forms.ContainerControl container = source.FindForm() as System.Windows.Forms.ContainerControl;
            if (container == null) {
                container = source as System.Windows.Forms.ContainerControl;
            }
            System.Windows.Forms.Button a = new System.Windows.Forms.Button();
            a.Visible = false;
            container.Controls.Add(a);
            container.ActiveControl = a;
            form.Parent = null;
            a.Dispose();
            container.Controls.Remove(a);
        }
    }
}

namespace GraphicControls.Controls.Misc {
    /// <summary>
    /// The header (label plus button) is docked to the top and the list fills the rest, so the
    /// control is only as tall as the header while the list is closed.
    /// </summary>
    public class ComboBox : GraphicControls.Controls.PELBETRO_Specific.Parent.ParentUserControl {
        /// <summary>
        /// Selected index changed event handler
        /// </summary>
        public event SelectedIndexChangedEventHandler SelectedIndexChanged;

        /// <summary>
        /// Shown in the label when the list is empty. It is also the placeholder item that
        /// IncludeEmptyChoice inserts at index 0.
        /// </summary>
        private string emptyText = "";
        /// <summary>
        /// Full ToString text of the selected item; the label may show a shortened copy.
        /// </summary>
        private string realText = "";
        /// <summary>
        /// Pixels added to the control's height when the list opens. It is recomputed from the item
        /// count whenever autoDropdownHeight is on.
        /// </summary>
        private int dropdownHeight = 200;
        private bool includeEmptyChoice;
        private bool autoDropdownHeight;
        /// <summary>
        /// Height before the list was last opened. While the list is open, DropdownHeight and
        /// AutoDropdownHeight resize from this value, so repeated changes do not pile up.
        /// </summary>
        private int originalHeight;

        private System.Windows.Forms.Button buttonComboBox;
        private System.Windows.Forms.Label labelComboBox;
        private System.Windows.Forms.ListBox listComboBox;
        private System.Windows.Forms.Panel panelHeader;
        private System.ComponentModel.Container components = null;

        public ComboBox() {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

            // Keeps the height fixed when the control is auto-scaled; opening and closing change
            // it through their own Size assignments.
            this.SetStyle(ControlStyles.FixedHeight, true);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.labelComboBox = new System.Windows.Forms.Label();
            this.buttonComboBox = new System.Windows.Forms.Button();
            this.listComboBox = new System.Windows.Forms.ListBox();
            this.panelHeader = new System.Windows.Forms.Panel();
            this.panelHeader.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelComboBox
            // 
            this.labelComboBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelComboBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelComboBox.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.labelComboBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
            this.labelComboBox.Location = new System.Drawing.Point(0, 0);
            this.labelComboBox.Name = "labelComboBox";
            this.labelComboBox.Size = new System.Drawing.Size(132, 21);
            this.labelComboBox.TabIndex = 0;
            this.labelComboBox.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // buttonComboBox
            // 
            this.buttonComboBox.Dock = System.Windows.Forms.DockStyle.Right;
            this.buttonComboBox.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonComboBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
            this.buttonComboBox.Location = new System.Drawing.Point(132, 0);
            this.buttonComboBox.Name = "buttonComboBox";
            this.buttonComboBox.Size = new System.Drawing.Size(28, 21);
            this.buttonComboBox.TabIndex = 1;
            this.buttonComboBox.TabStop = false;
            this.buttonComboBox.Text = "...";
            this.buttonComboBox.Click += new System.EventHandler(this.buttonComboBox_Click);
            this.buttonComboBox.MouseDown += new System.Windows.Forms.MouseEventHandler(this.buttonComboBox_MouseDown);
            // 
            // listComboBox
            // 
            this.listComboBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.listComboBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listComboBox.HorizontalScrollbar = true;
            this.listComboBox.IntegralHeight = false;
            this.listComboBox.Location = new System.Drawing.Point(0, 21);
            this.listComboBox.Name = "listComboBox";
            this.listComboBox.Size = new System.Drawing.Size(160, 0);
            this.listComboBox.TabIndex = 2;
            this.listComboBox.Visible = false;
            this.listComboBox.SelectedIndexChanged += new System.EventHandler(this.listComboBox_SelectedIndexChanged);
            // 
            // panelHeader
            // 
            this.panelHeader.Controls.Add(this.labelComboBox);
            this.panelHeader.Controls.Add(this.buttonComboBox);
            this.panelHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelHeader.Location = new System.Drawing.Point(0, 0);
            this.panelHeader.Name = "panelHeader";
            this.panelHeader.Size = new System.Drawing.Size(160, 21);
            this.panelHeader.TabIndex = 3;
            // 
            // ComboBox
            // 
            this.Controls.Add(this.listComboBox);
            this.Controls.Add(this.panelHeader);
            this.Name = "ComboBox";
            this.Size = new System.Drawing.Size(160, 21);
            this.Leave += new System.EventHandler(this.ComboBox_Leave);
            this.panelHeader.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Retrieve or set visibility of the list
        /// </summary>
        public bool ListVisible {
            get { return this.listComboBox.Visible; }
            set {
                if (this.listComboBox.Visible != value) {
                    // Hiding takes the list away first and then shrinks by the list height; showing
                    // grows by the dropdown height first and then reveals it.
                    if (!value) {
                        this.listComboBox.Visible = value;
                        // The docked list fills everything below the header. With a 21-pixel
                        // header and dropdownHeight 200, opening makes the control 221 high and
                        // the list 200, so subtracting the list height returns it to 21.
                        this.Size = new System.Drawing.Size(this.Width, this.Height - listComboBox.Height);
                    } else {
                        // Saved before growing, so the size setters can later recompute from the
                        // closed height.
                        this.originalHeight = this.Height;
                        this.Size = new System.Drawing.Size(this.Width, this.Height + dropdownHeight);
                        this.listComboBox.Visible = value;
                    }
                    //adjust text
                    SetLabelText();
                }
            }
        }

        /// <summary>
        /// Draws the background image stretched over the client area, or else a BackColor fill,
        /// into an offscreen bitmap the size of the control. That bitmap is then copied to the
        /// screen in a single DrawImage call.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs pevent) {
            Graphics g = pevent.Graphics;
            g.PageUnit = GraphicsUnit.Pixel;

            Bitmap bmpBuffer = new Bitmap(this.Width, this.Height);
            Graphics gfxBuffer = Graphics.FromImage(bmpBuffer);
            Rectangle rc = this.ClientRectangle;

            if (this.BackgroundImage != null) {
                gfxBuffer.DrawImage(this.BackgroundImage, rc);
            } else {
                SolidBrush backBrush = new SolidBrush(this.BackColor);
                gfxBuffer.FillRectangle(backBrush, rc);
                backBrush.Dispose();
            }

            g.DrawImage(bmpBuffer, 0, 0);

            bmpBuffer.Dispose();
            gfxBuffer.Dispose();
        }

        /// <summary>
        /// Because base.OnPaint is not called, handlers attached to this control's Paint event are
        /// not raised.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e) {
            //nothing to paint
        }

        #region Dispose
        protected override void Dispose(bool disposing) {
            if (disposing) {
                if (components != null) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion

        /// <summary>
        /// Toggles the list with the same sizing as ListVisible, but does not call SetLabelText.
        /// Before opening, it recomputes dropdownHeight from the item count when AutoDropdownHeight
        /// is on.
        /// </summary>
        private void buttonComboBox_Click(object sender, System.EventArgs e) {
            if (this.listComboBox.Visible) {
                this.listComboBox.Visible = false;
                this.Size = new System.Drawing.Size(this.Width, this.Height - listComboBox.Height);
            } else {
                //adjust dropdown height if AutoDropdownHeight is set
                this.originalHeight = this.Height;
                if (this.autoDropdownHeight) {
                    SizeF sf = new SizeF(0, 0);
                    using (Graphics gr = this.CreateGraphics()) {
                        sf = gr.MeasureString("X", this.Font);
                    }
                    // The height of "X" in the control font is used as the row height. For
                    // example, 7 items at 13.6 px gives Ceiling(95.2) = 96 pixels. With no items
                    // the list opens with height 0.
                    this.dropdownHeight = (int)Math.Ceiling(this.listComboBox.Items.Count * sf.Height);
                }

                this.Size = new System.Drawing.Size(this.Width, this.Height + dropdownHeight);
                this.listComboBox.Visible = true;
            }
        }

        /// <summary>
        /// Runs on every index change of the inner list, including ones made in code by Add,
        /// SelectedIndex, SelectedItem and IncludeEmptyChoice.
        /// </summary>
        private void listComboBox_SelectedIndexChanged(object sender, System.EventArgs e) {
            if (this.listComboBox.Visible) {
                this.listComboBox.Visible = false;
                this.Size = new System.Drawing.Size(this.Width, this.Height - listComboBox.Height);
            }

            // A cleared selection (-1) leaves the label and realText as they were and raises no
            // event.
            if (this.listComboBox.SelectedIndex == -1) {
                return;
            }

            SetLabelText();

            // The event carries the list's index, which is shifted by one for real items while the
            // empty choice is included.
            if (this.SelectedIndexChanged != null) {
                this.SelectedIndexChanged(this, new SelectedIndexChangedEventArgs(this.listComboBox.SelectedIndex));
            }
        }

        /// <summary>
        /// Closes the open list when focus leaves the control.
        /// </summary>
        private void ComboBox_Leave(object sender, System.EventArgs e) {
            if (this.listComboBox.Visible) {
                this.listComboBox.Visible = false;
                this.Size = new System.Drawing.Size(this.Width, this.Height - listComboBox.Height);
            }
        }

        /// <summary>
        /// Moves the control to the top of its siblings' z-order before the click, so the list can
        /// draw over neighbouring controls when it opens downward.
        /// </summary>
        private void buttonComboBox_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e) {
            this.BringToFront();
        }

        /// <summary>
        /// Retrieve or set selected index
        /// </summary>
        public int SelectedIndex {
            get { return this.listComboBox.SelectedIndex; }
            // An exception from the ListBox, such as one for an index past the end, is swallowed,
            // so a bad value is silently ignored.
            set { try { this.listComboBox.SelectedIndex = value; } catch { } }
        }

        /// <summary>
        /// Retrieve or set selected item
        /// </summary>
        public object SelectedItem {
            get { return this.listComboBox.SelectedItem; }
            // An exception from the ListBox is swallowed here too.
            set { try { this.listComboBox.SelectedItem = value; } catch { } }
        }

        /// <summary>
        /// Retrieve items collection
        /// </summary>
        public ListBox.ObjectCollection Items {
            // This is the inner ListBox's live collection. Adding through it does not select the
            // first item the way Add does, and it does not update the label.
            get { return this.listComboBox.Items; }
        }

        /// <summary>
        /// Retrieve or set automatic adjusting of dropdown height
        /// </summary>
        public bool AutoDropdownHeight {
            get { return this.autoDropdownHeight; }
            set {
                if (this.autoDropdownHeight != value) {
                    this.autoDropdownHeight = value;
                    // Turning the option on while the list is open resizes it at once from
                    // originalHeight. Turning it off keeps the last computed dropdownHeight.
                    if (this.autoDropdownHeight) {
                        if (this.listComboBox.Visible) {
                            SizeF sf = new SizeF(0, 0);
                            using (Graphics gr = this.CreateGraphics()) {
                                sf = gr.MeasureString("X", this.Font);
                            }
                            this.dropdownHeight = (int)Math.Ceiling(this.listComboBox.Items.Count * sf.Height);
                            this.Size = new System.Drawing.Size(this.Width, this.originalHeight + dropdownHeight);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Retrieve or set dropdown height
        /// </summary>
        public int DropdownHeight {
            get { return this.dropdownHeight; }
            set {
                // Negative values are ignored. When AutoDropdownHeight is on, the given value is
                // replaced by the height computed from the item count.
                if (value >= 0) {
                    this.dropdownHeight = value;
                    if (this.autoDropdownHeight) {
                        SizeF sf = new SizeF(0, 0);
                        using (Graphics gr = this.CreateGraphics()) {
                            sf = gr.MeasureString("X", this.Font);
                        }
                        this.dropdownHeight = (int)Math.Ceiling(this.listComboBox.Items.Count * sf.Height);
                    }
                    if (this.listComboBox.Visible) {
                        this.Size = new System.Drawing.Size(this.Width, this.originalHeight + dropdownHeight);
                    }
                }
            }
        }

        /// <summary>
        /// Retrieve or set whether to include empty choice in list
        /// </summary>
        public bool IncludeEmptyChoice {
            get { return this.includeEmptyChoice; }
            set {
                if (this.includeEmptyChoice != value) {
                    this.includeEmptyChoice = value;
                    if (this.includeEmptyChoice) {
                        // Inserting at 0 shifts the index of every existing item up by one. When
                        // nothing is selected, the new empty item is selected, which goes through
                        // the list's SelectedIndexChanged handler.
                        this.listComboBox.Items.Insert(0, emptyText);
                        if (this.listComboBox.SelectedIndex == -1) {
                            this.listComboBox.SelectedIndex = 0;
                        }
                    } else {
                        // Removes index 0 only when it equals the current emptyText. The cast
                        // requires that first item to be a string or null.
                        if (this.listComboBox.Items.Count > 0 && (string)this.listComboBox.Items[0] == emptyText) {
                            this.listComboBox.Items.RemoveAt(0);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the current text
        /// </summary>
        public override string Text {
            // Returns realText, the full selection text, rather than the label's possibly
            // shortened text.
            get { return realText; }
        }

        /// <summary>
        /// Retrieve or set empty text
        /// Default is ""
        /// </summary>
        public string EmptyText {
            get { return emptyText; }
            set {
                // If the label is showing the old empty text, it switches to the new one
                // immediately. realText and any placeholder item already in the list are left as
                // they were.
                if (labelComboBox.Text == emptyText) {
                    labelComboBox.Text = value;
                }
                emptyText = value;
            }
        }

        /// <summary>
        /// Returns the items count in the list
        /// </summary>
        public int Count {
            get { return this.listComboBox.Items.Count; }
        }

        /// <summary>
        /// Sets the selected index by item name, added for Photo Editor LineValueComboBox compatibility issues.
        /// </summary>
        /// <param name="_itemName">Item name</param>
        public void SetSelectedIndexByItemName(string _itemName) {
            foreach (object obj in this.listComboBox.Items) {
                // The match is case-sensitive and culture-invariant on ToString, and the first
                // match wins. When nothing matches, the selection is not changed.
                if (String.Compare(obj.ToString(), _itemName, false, System.Globalization.CultureInfo.InvariantCulture) == 0) {
                    this.listComboBox.SelectedItem = obj;
                    break;
                }
            }
        }

        /// <summary>
        /// Sets the text property with regards to lables width and items in list
        /// </summary>
        private void SetLabelText() {
            // Empty list: the label and realText both become emptyText.
            if (this.listComboBox.Items.Count == 0) {
                labelComboBox.Text = emptyText;
                realText = emptyText;
                return;
            }

            // When there are items but no selection, the first item is selected and the method
            // returns. The list's SelectedIndexChanged handler then calls this method again to
            // draw that item's text.
            if (this.listComboBox.SelectedItem == null) {
                this.listComboBox.SelectedIndex = 0;
                return;
            }

            string itemText = this.listComboBox.SelectedItem.ToString();
            realText = itemText;

            //get Graphics
            using (Graphics grfx = this.CreateGraphics()) {
                bool concat = false;
                // Drops one trailing character at a time until the measured width is below the
                // label's client width. For example, if "Temperature" first fits as "Temper", the
                // last three characters are then replaced, giving "Tem...". With fewer than three
                // characters left, the result is just "...".
                while (itemText.Length > 0 && Math.Ceiling(grfx.MeasureString(itemText, this.labelComboBox.Font).Width) >= this.labelComboBox.ClientRectangle.Width) {
                    itemText = itemText.Remove(itemText.Length - 1, 1);
                    concat = true;
                }

                if (concat) {
                    itemText = itemText.Substring(0, Math.Max(0, itemText.Length - 3)) + "...";
                }
                this.labelComboBox.Text = itemText;
            }
        }

        /// <summary>
        /// Adds an array of items to the list
        /// </summary>
        /// <param name="_items">Items</param>
        public void Add(object[] _items) {
            foreach (object item in _items) {
                this.listComboBox.Items.Add(item);
                // Selects index 0 as soon as the first item lands in an empty list, which raises
                // SelectedIndexChanged. Later items do not move the selection.
                if (this.listComboBox.Items.Count == 1) {
                    this.listComboBox.SelectedIndex = 0;
                }
            }
        }

        /// <summary>
        /// Adds a new item to the list
        /// </summary>
        /// <param name="_item">Item</param>
        public void Add(object _item) {
            this.listComboBox.Items.Add(_item);
            if (this.listComboBox.Items.Count == 1) {
                this.listComboBox.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Removes an item from the list
        /// </summary>
        /// <param name="_item">Item</param>
        public void Remove(object _item) {
            foreach (object obj in this.listComboBox.Items) {
                // Matches by ToString the same way as SetSelectedIndexByItemName. Only the first
                // match is removed, and breaking right after Remove stops the loop from
                // enumerating the collection it has just changed.
                if (String.Compare(obj.ToString(), _item.ToString(), false, System.Globalization.CultureInfo.InvariantCulture) == 0) {
                    this.listComboBox.Items.Remove(obj);
                    // Refreshes the label after the removal. If the list is now empty it shows
                    // emptyText, and if nothing is selected it selects the first item.
                    SetLabelText();
                    break;
                }
            }
        }

        /// <summary>
        /// Clears the list
        /// </summary>
        public void Clear() {
            // Nothing here resets the label or realText.
            if (this.listComboBox.Items.Count > 0) {
                this.listComboBox.Items.Clear();
            }
        }
    }
}
