/*
 * Shows a borderless popup that lists channel actions, one text row per ChannelPopupItem, and
 * tracks the row under the mouse. Each Add or Clear calls Locate, which resizes the form to fit
 * the widest and tallest descriptions and moves it to Center. Mouse moves and presses call Hit,
 * which maps the cursor to a row and stores that row's action in SelectedAction, and OnPaint
 * highlights the matching row. Releasing the button raises Picked, after which callers read
 * SelectedAction. Losing focus hides the form.
 */
namespace GraphicControls.Controls.PELBETRO_Specific.Video_Display
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;
    using System.Collections;
    using static GraphicControls.Utils.DrawHelper;
    using GraphicControls.Controls.PELBETRO_Specific.Parent;

    /// <summary>
    /// ChannelPopup topmost global form.
    /// </summary>
    [ToolboxItem(false)]
    internal class ChannelPopup : ParentForm
    {
        /// <summary>
        /// This event occurs when one of the items has been picked.
        /// </summary>
        public event EventHandler Picked;
        /// <summary>
        /// Holds ChannelPopupItem objects. Rows appear on screen in insertion order, and Hit and
        /// OnPaint lay them out with the same row geometry.
        /// </summary>
        private ArrayList list = new ArrayList();
        /// <summary>
        /// Hit sets this to the action of the row under the cursor, or to NONE when the cursor is
        /// outside every row. Clear and OnMouseLeave reset it to NONE.
        /// </summary>
        public CHANNEL_POPUP_ACTION SelectedAction;
        /// <summary>
        /// Locate puts the form's top-left corner at this point in desktop coordinates.
        /// </summary>
        private Point center = new Point(0, 0);
        private int frameWidth = 1;
        private System.Drawing.Color frameColor = SystemColors.WindowFrame;
        private System.Drawing.Color hilightColor = Color.Brown;
        private System.Drawing.Color selectionColor = Color.LightYellow;
        /// <summary>
        /// Creates an instance of ChannelPopup class.
        /// </summary>
        public ChannelPopup()
        {
            // User painting with double buffering and all painting in WM_PAINT, together with the
            // empty OnPaintBackground, keep the frequent repaints triggered by Hit from
            // flickering.
            SetStyle(
                ControlStyles.UserPaint | ControlStyles.ResizeRedraw |
                ControlStyles.SupportsTransparentBackColor | ControlStyles.AllPaintingInWmPaint |
                ControlStyles.DoubleBuffer, true);
            this.ShowInTaskbar = false;
            this.FormBorderStyle = FormBorderStyle.None;
            this.Font = new System.Drawing.Font("Tahoma", 8.25F);
            // Sizes the form for the empty list: width 0 * 1.5 = 0 and height (0 + 2) * 0 + 2 = 2,
            // giving a 0 x 2 client area.
            Locate();
        }
        #region Properties
        /// <summary>
        /// Gets the current number of items in the internal list Array.
        /// </summary>
        internal int Count
        {
            get
            {
                return this.list.Count;
            }
        }
        /// <summary>
        /// Specifies the frame width (in order to highlight the current channel).
        /// </summary>
        public int FrameWidth
        {
            get
            {
                return frameWidth;
            }
            set
            {
                // Negative widths are ignored, and an unchanged value skips the repaint.
                if (value < 0 || frameWidth == value) return;
                frameWidth = value;
                Invalidate(false);
            }
        }
        /// <summary>
        /// Specifies the frame color.
        /// </summary>
        internal Color FrameColor
        {
            get
            {
                return frameColor;
            }
            set
            {
                if (frameColor == value) return;
                frameColor = value;
                Invalidate(false);
            }
        }
        /// <summary>
        /// Specifies the internal color.
        /// </summary>
        internal Color HilightColor
        {
            get
            {
                return hilightColor;
            }
            set
            {
                if (hilightColor == value) return;
                hilightColor = value;
                Invalidate(false);
            }
        }
        /// <summary>
        /// Specifies the selection color.
        /// </summary>
        internal Color SelectionColor
        {
            get
            {
                return this.selectionColor;
            }
            set
            {
                if (this.selectionColor == value) return;
                this.selectionColor = value;
                Invalidate(false);
            }
        }
        /// <summary>
        /// Gets the center of the form given in screen coordinates.
        /// </summary>
        internal Point Center
        {
            get
            {
                return center;
            }
            set
            {
                // Setting the center moves the form at once through Locate.
                center = value;
                Locate();
            }
        }
        #endregion
        #region Public Methods
        /// <summary>
        /// Adds an item to the internal list.
        /// </summary>
        public void Add(ChannelPopupItem _item)
        {
            this.list.Add(_item);
            this.Locate();
        }
        /// <summary>
        /// Clears all items of the internal list.
        /// </summary>
        public void Clear()
        {
            // Resetting the selection alongside the list leaves no action from a removed item in
            // SelectedAction.
            this.SelectedAction = CHANNEL_POPUP_ACTION.NONE;
            this.list.Clear();
            this.Locate();
        }
        #endregion
        private void Locate()
        {
            Size size = new Size(0, 0);
            // Measures every description in the form's font and keeps the largest width and the
            // largest height separately, each truncated to whole pixels.
            using (Graphics g = this.CreateGraphics())
            {
                foreach (ChannelPopupItem item in this.list)
                {
                    SizeF sF = g.MeasureString(item.description, this.Font);
                    Size s = new Size((int)sF.Width, (int)sF.Height);
                    if (size.Width < s.Width)
                        size.Width = s.Width;
                    if (size.Height < s.Height)
                        size.Height = s.Height;
                }
            }
            // Width gets 50% padding. Each row gets the tallest text height plus 2 pixels, and the
            // whole form 2 more. For example, three items with the tallest text 13 px and the
            // widest 80 px give 120 x ((13 + 2) * 3 + 2) = 120 x 47.
            size.Width = (int)(size.Width * 1.5);
            size.Height = (size.Height + 2) * this.list.Count + 2;
            this.ClientSize = size;
            this.DesktopLocation = new System.Drawing.Point(this.Center.X, this.Center.Y);
            this.Invalidate();
            // Update paints the invalidated area immediately instead of waiting for the next paint
            // message.
            this.Update();
        }
        private void Hit()
        {
            // Uses the same layout as OnPaint: the first row starts at y = 1 and each row is
            // (height - 2) / count pixels tall.
            Rectangle item = new Rectangle(0, 1, this.ClientSize.Width,
                (this.ClientSize.Height - 2) / this.list.Count);
            this.SelectedAction = CHANNEL_POPUP_ACTION.NONE;
            for (int i = 0; i < this.list.Count; ++i)
            {
                // Tests the current cursor position converted to client coordinates, not the
                // position carried by the mouse event.
                if (item.Contains(PointToClient(MousePosition)))
                    this.SelectedAction = ((ChannelPopupItem)this.list[i]).action;
                // The next row starts Height / count pixels lower. For example, a 47-pixel client
                // area with 3 items puts rows at y = 1, 16 and 31.
                item.Y += (this.ClientSize.Height / this.list.Count);
            }
            this.Invalidate();
            this.Update();
        }
        protected override void OnMouseDown(MouseEventArgs e)
        {
            // Pressing updates SelectedAction before OnMouseUp raises Picked, so handlers see the
            // row that was under the cursor.
            this.Hit();
        }
        protected override void OnMouseUp(MouseEventArgs e)
        {
            // Picked is raised on every release, so SelectedAction may be NONE when handlers run.
            if (this.Picked != null)
                this.Picked(this, EventArgs.Empty);
        }
        protected override void OnLostFocus(EventArgs e)
        {
            // Any loss of focus, such as a click on another window, hides the popup.
            this.Visible = false;
            base.OnLostFocus(e);
        }
        /// <summary>
        /// Mono shows the form where it stands among the windows: made before the main window, it
        /// opened behind it. It is raised once shown.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            this.BringToFront();
            base.OnShown(e);
        }
        protected override void OnMouseLeave(EventArgs e)
        {
            // Clearing the selection removes the highlight once the cursor leaves the popup.
            this.SelectedAction = CHANNEL_POPUP_ACTION.NONE;
            Invalidate(false);
        }
        protected override void OnMouseMove(MouseEventArgs e)
        {
            this.Hit();
        }
        /// <summary>
        /// All background drawing is left to OnPaint, which fills the client area itself.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            //Do nothing.
        }
        protected override void OnPaint(PaintEventArgs e)
        {
            // An empty list draws nothing, which also keeps the row-height division below from
            // running with a zero count.
            if (this.list.Count == 0) return;
            // Drawing goes through c.Graphics and is finished by c.Flush at the end. An Empty
            // canvas skips painting entirely.
            Canvas c = new Canvas(e);
            if (c.Empty) return;
            Graphics g = c.Graphics;
            Rectangle r = this.ClientRectangle;
            // Shrinking by one pixel keeps DrawRectangle's right and bottom edges inside the
            // client area.
            r.Width -= 1; r.Height -= 1;
            using (SolidBrush brush = new SolidBrush(this.BackColor))
                g.FillRectangle(brush, r);
            using (Pen pen = new Pen(this.FrameColor, this.FrameWidth))
                g.DrawRectangle(pen, r);
            StringFormat format = new StringFormat();
            format.Alignment = StringAlignment.Center; format.LineAlignment = StringAlignment.Center;
            Rectangle rItem = new Rectangle(0, 1, this.ClientSize.Width,
                (this.ClientSize.Height - 2) / this.list.Count);
            for (int i = 0; i < this.list.Count; ++i)
            {
                string text = ((ChannelPopupItem)this.list[i]).description;
                Color foreColor = this.ForeColor;
                // Any row whose action equals SelectedAction is filled with HilightColor and its
                // text drawn in SelectionColor, so items sharing an action are all highlighted.
                if (this.SelectedAction == ((ChannelPopupItem)this.list[i]).action)
                {
                    using (SolidBrush brush = new SolidBrush(this.HilightColor))
                        g.FillRectangle(brush, rItem);
                    foreColor = this.SelectionColor;
                }
                using (SolidBrush brush = new SolidBrush(foreColor))
                    g.DrawString(text, this.Font, brush, rItem, format);
                // Advances by the same step Hit uses, so painted rows line up with hit-tested
                // rows.
                rItem.Y += (this.ClientSize.Height / this.list.Count);
            }
            c.Flush();
        }
    }
}
