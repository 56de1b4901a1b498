/*
 * Borderless, topmost form that follows the cursor while dragged channels are carried across the
 * screen. Center sizes the form to fit one row per item and centres it on a point.
 * RefreshClientRect builds a light-gray line pattern as a cached background and makes the back
 * colour transparent. Showing the form captures the mouse. Mouse messages then keep it centred
 * under the cursor and raise Dragging, and mouse up restores the earlier capture and raises
 * Dropped. Items are stored untyped, but Locate and OnPaint cast each item to
 * ChannelNodeEventArgs.
 */
using System;
using System.ComponentModel;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

using GraphicControls.Win32;
using GraphicControls.Controls.Misc;

namespace GraphicControls.Controls.PELBETRO_Specific.Video_Display
{
	[ToolboxItem(false)]
	internal class DragNDropNodes : GraphicControls.Controls.PELBETRO_Specific.Parent.ParentForm
	{
		#region events
		internal event EventHandler Dropped;
		internal event ValueChangedEventHandler Dragging;
		#endregion
		#region public data
		/// <summary>
		/// Items to display, one per row, in order; owners fill this through Add and Clear.
		/// </summary>
		internal ArrayList list = new ArrayList();
		#endregion
		#region private data
		private Image bgImage;
		private Point center = Point.Empty;
		private int frameWidth = 1;
		private Color frameColor = SystemColors.WindowFrame;
		private bool draggingNodes;
		/// <summary>
		/// Window that held the mouse capture before this form took it, handed back on mouse up.
		/// </summary>
		private IntPtr previousSetCaptureHandle = IntPtr.Zero;
		#endregion
		#region construction
		public DragNDropNodes()
			: base()
		{
			// Double buffering, together with the empty OnPaintBackground, lets each paint draw
			// the cached image over the form without clearing it first.
			SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
			ForeColor = Color.Black;
			TopMost = true;
			ShowInTaskbar = false;
			FormBorderStyle = FormBorderStyle.None;
			this.Font = new Font("Tahoma", 8.25F);
		}
		#endregion
		#region properties
		public int FrameWidth
		{
			get { return frameWidth; }
			set
			{
				// Negative widths are ignored, but the form repaints either way.
				if (value >= 0)
				{
					frameWidth = value;
				}
				Refresh();
			}
		}
		public Color FrameColor
		{
			get { return frameColor; }
			set
			{
				frameColor = value;
				Refresh();
			}
		}
		public Point Center
		{
			get { return center; }
			set
			{
				center = value;
				// Recomputes the size and location immediately, so the list should be filled
				// before Center is set.
				Locate();
			}
		}
		#endregion
		#region methods
		public void Add(object o)
		{
			list.Add(o);
		}
		public void Clear()
		{
			list.Clear();
		}
		#endregion
		/// <summary>
		/// resize the form to fit the collection of objects that will be "dragged" across the screen
		/// </summary>
		private void Locate()
		{
			// The text measured here differs from the painted caption; only the widest and tallest
			// results matter.
			Size size = Size.Empty;
			using (Graphics g = CreateGraphics())
			{
				foreach (ChannelNodeEventArgs cg in list)
				{
					SizeF sf = g.MeasureString("Server " + cg.Server + "; Channel: " + cg.Index, Font);
					Size s = new Size((int)sf.Width, (int)sf.Height);
					if (size.Width < s.Width)
					{
						size.Width = s.Width;
					}
					if (size.Height < s.Height)
					{
						size.Height = s.Height;
					}
				}
			}
			// The 1.5 factor leaves margin around the widest row; e.g. a widest row of 120 gives a
			// width of 180.
			size.Width = (int)(size.Width * 1.5);
			// Each row gets its text height plus 2, and 2 more are added for the frame: three rows
			// 13 high give (13 + 2) * 3 + 2 = 47.
			size.Height = (size.Height + 2) * list.Count + 2;
			// Height is capped at the primary screen's working area, so long lists are squeezed
			// rather than running off screen.
			if (size.Height > Screen.PrimaryScreen.WorkingArea.Height)
			{
				size.Height = Screen.PrimaryScreen.WorkingArea.Height;
			}
			ClientSize = size;
			// Integer halving centres the form on Center; a 180 x 47 form at (400, 300) lands at
			// (310, 277).
			DesktopLocation = new Point(Center.X - size.Width / 2, Center.Y - size.Height / 2);
		}
		public void RefreshClientRect()
		{
			// Shares the lock with OnPaint so the image is never disposed while it is being drawn.
			lock (this)
			{
				if (bgImage != null)
				{
					bgImage.Dispose();
					bgImage = null;
				}
				// A zero-sized client area leaves no background image, and OnPaint then draws only
				// the frame and text.
				if (this.ClientRectangle.Width == 0 || this.ClientRectangle.Height == 0)
				{
					return;
				}
				bgImage = new Bitmap(ClientRectangle.Width, ClientRectangle.Height);
				using (Graphics g = Graphics.FromImage(bgImage))
				{
					using (SolidBrush brush = new SolidBrush(this.BackColor))
					{
						g.FillRectangle(brush, 0, 0, bgImage.Width, bgImage.Height);
					}
					using (Pen pen = new Pen(Color.LightGray))
					{
						// Light-gray lines two pixels apart are drawn over a fill in the back
						// colour; that back colour becomes transparent below.
						for (int x = 0; x < ClientRectangle.Width; x += 2)
						{
							g.DrawLine(pen, x, 0, x + ClientRectangle.Height, ClientRectangle.Height);
						}
						for (int y = 0; y < ClientRectangle.Height; y += 2)
						{
							g.DrawLine(pen, 0, y, ClientRectangle.Height - y, ClientRectangle.Height);
						}
					}
				}
			}
			TransparencyKey = BackColor;
			// Recreating the handle applies the new transparency key to the window.
			RecreateHandle();
		}
		protected override void OnVisibleChanged(EventArgs e)
		{
			base.OnVisibleChanged(e);
			// Only the change to visible starts a drag; hiding the form leaves the capture as it
			// is.
			if (Visible == false)
			{
				return;
			}
            draggingNodes = true;
            // Capturing the mouse sends the following move and button-up messages to this form
            // even though the cursor is outside it.
            previousSetCaptureHandle = User32.SetCapture(this.Handle.ToInt32());
		}
		protected override void WndProc(ref Message message)
		{
			if (draggingNodes == true)
			{
				switch (message.Msg)
				{
					case 0x0200: // WM_MOUSEMOVE
					case 0x02A1: // WM_MOUSEHOVER
					case 0x02A3: // WM_MOUSELEAVE
						{
							// Recentres the form on the cursor only when it would actually move,
							// so Dragging fires only for real position changes.
							if (Left != Control.MousePosition.X - ClientRectangle.Width / 2 ||
								Top != Control.MousePosition.Y - ClientRectangle.Height / 2)
							{
								Left = Control.MousePosition.X - ClientRectangle.Width / 2;
								Top = Control.MousePosition.Y - ClientRectangle.Height / 2;
								if (Dragging != null) Dragging(this);
							}
						}
						break;
				}
			}
			base.WndProc(ref message);
		}
		protected override void OnMouseUp(MouseEventArgs e)
		{
			// Returns the capture to the window that had it before, or releases it when there was
			// none.
			if (previousSetCaptureHandle != IntPtr.Zero)
			{
				User32.SetCapture(previousSetCaptureHandle.ToInt32());
			}
			else
			{
				User32.ReleaseCapture();
			}
			draggingNodes = false;
			// The owning tree view hides the form and reads the list in its handler.
			if (Dropped != null) Dropped(this, EventArgs.Empty);
		}
		protected override void OnLostFocus(EventArgs e)
		{
			// Losing focus hides the form, ending any visible drag.
			Visible = false;
			base.OnLostFocus(e);
		}
		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);
			// Keeps the form centred on Center after any resize.
			Locate();
		}
		/// <summary>
		/// Left empty so the background is not erased before OnPaint draws over it.
		/// </summary>
		protected override void OnPaintBackground(PaintEventArgs e)
		{
			//nothing
		}
		protected override void OnPaint(PaintEventArgs e)
		{
			// An empty list paints nothing, leaving the form's previous content.
			if (list.Count == 0)
			{
				return;
			}
			Graphics g = e.Graphics;
			Rectangle rect = ClientRectangle;
			// Shrinking by one pixel keeps the right and bottom edges of the frame inside the
			// client area.
			rect.Width -= 1;
			rect.Height -= 1;
			lock (this)
			{
				if (bgImage != null)
				{
					g.DrawImage(bgImage, rect);
				}
			}
			using (Pen pen = new Pen(FrameColor, FrameWidth))
			{
				g.DrawRectangle(pen, rect);
			}
			StringFormat format = new StringFormat();
			format.Alignment = StringAlignment.Center;
			format.LineAlignment = StringAlignment.Center;
			// Each row is (height - 2) / count tall and starts one pixel down; a 47-pixel form
			// with three items gives 15-pixel rows.
			Rectangle nodeRect = new Rectangle(0, 1, ClientSize.Width, (ClientSize.Height - 2) / list.Count);
			Font boldFont = new Font(Font.Name, Font.Size, FontStyle.Bold, GraphicsUnit.Point);
			for (int i = 0; i < list.Count; i++)
			{
				// The channel number is shown one-based, so Index 0 appears as "Channel #: 1".
				string caption = "Server: " + ((ChannelNodeEventArgs)list[i]).Server + "; Channel #: " + (((ChannelNodeEventArgs)list[i]).Index + 1);
				using (SolidBrush brush = new SolidBrush(ForeColor))
				{
					g.DrawString(caption, boldFont, brush, nodeRect, format);
				}
				// Steps by height / count, which for 47 and three items is also 15.
				nodeRect.Y += ClientSize.Height / list.Count;
			}
			boldFont.Dispose();
		}
		protected override void Dispose(bool disposing)
		{
			// The cached background is disposed here only when disposing is true.
			if (disposing && bgImage != null)
			{
				bgImage.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
