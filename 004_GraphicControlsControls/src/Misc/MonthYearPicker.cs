/*
 * Two self-drawn WinForms controls: a push button with its own raised or sunken border, and a
 * month/year picker that shows "year month-name" between two arrow buttons. Pressing an arrow
 * calls Scroll, which moves Value by one month and starts a 250 ms timer. The timer keeps calling
 * Scroll while the left button is held over an arrow. Clicking the middle strip fills MonthList
 * with eleven months centred on Value and shows it, and the Picked handler turns the chosen index
 * back into a month offset. Setting Value repaints and raises Changed, and ApplyCurrentUICulture
 * must fill the localized month names before any paint.
 */
using GraphicControls.Controls.PELBETRO_Specific.Parent;
using GraphicControls.Utils;
using static GraphicControls.Utils.DrawHelper;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Reflection;
using System.Windows.Forms;
using GraphicControls.Controls.Buttons;
using Resources;

namespace GraphicControls.Controls.Misc
{
	#region CalendarButton

	/// <summary>
	/// Looks raised when idle and sunken while the left button is held with the cursor inside, and
	/// raises Click when the button is released inside.
	/// </summary>
	[ToolboxItem(false)]
	public class CalendarButton : ParentControl
	{
		protected override void OnMouseDown(MouseEventArgs e)
		{
			// Repainting at once lets the sunken look appear without waiting for the next paint
			// cycle.
			Invalidate();
			Update();
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			Invalidate();
			Update();
			if (e.Button == MouseButtons.Left)
			{
				// The live cursor position is tested rather than e.Location, so releasing after
				// dragging off the button cancels the click.
				if (ClientRectangle.Contains(this.PointToClient(Control.MousePosition)))
					this.OnClick(null);
			}
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			// Each move repaints, so the border switches between sunken and raised as the held
			// cursor leaves or re-enters the button.
			Invalidate();
			Update();
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			Canvas canvas = new Canvas(e);

			if (canvas.Empty) return;

			Graphics g = canvas.Graphics;
			Rectangle rectFull = this.ClientRectangle;

			using (SolidBrush brush = new SolidBrush(SystemColors.Control))
			{
				g.FillRectangle(brush, rectFull);
			}
			
			Point pt = new Point(
				rectFull.Left + rectFull.Width / 2,
				rectFull.Top + rectFull.Height / 2);
			
			using (Pen pen = new Pen(Color.Black, 1))
			{
				bool pressed = false;
				// The pressed state is worked out from the live mouse state on every paint, not
				// from a stored flag.
				if (Control.MouseButtons == MouseButtons.Left)
				{
					if (ClientRectangle.Contains(PointToClient(Control.MousePosition)))
					{
						pressed = true;
						pen.Color = SystemColors.ControlDarkDark;
						g.DrawLine(pen, rectFull.Left, rectFull.Top, rectFull.Right - 2, rectFull.Top);
						pen.Color = SystemColors.ControlDarkDark;
						g.DrawLine(pen, rectFull.Left, rectFull.Top, rectFull.Left, rectFull.Bottom - 1);
						pen.Color = SystemColors.Control;
						g.DrawLine(pen, rectFull.Right - 2, rectFull.Top + 1, rectFull.Right - 1, rectFull.Top);
						pen.Color = Color.Black;
						g.DrawLine(pen, rectFull.Left + 1, rectFull.Top + 1, rectFull.Right - 3, rectFull.Top + 1);
						g.DrawLine(pen, rectFull.Left + 1, rectFull.Top + 1, rectFull.Left + 1, rectFull.Bottom - 3);
						pen.Color = SystemColors.ControlLightLight;
						g.DrawLine(pen, rectFull.Left, rectFull.Bottom - 1, rectFull.Right - 1, rectFull.Bottom - 1);
						g.DrawLine(pen, rectFull.Right - 1, rectFull.Bottom - 1, rectFull.Right - 1, rectFull.Top + 1);
						// Moving the text anchor one pixel down and right makes the caption look
						// pushed in, e.g. a centre of (10,10) on a 20x20 button becomes (11,11).
						pt += new Size(1, 1);
					}
				}
				// The raised look uses light edges on the top and left and dark or black edges on
				// the bottom and right.
				if (!pressed)
				{
					pen.Color = SystemColors.Control;
					g.DrawLine(pen, rectFull.Left, rectFull.Top, rectFull.Right - 1, rectFull.Top);
					pen.Color = SystemColors.ControlLightLight;
					g.DrawLine(pen, rectFull.Left + 1, rectFull.Top + 1, rectFull.Right - 2, rectFull.Top + 1);
					pen.Color = SystemColors.Control;
					g.DrawLine(pen, rectFull.Right - 3, rectFull.Top + 2, rectFull.Right - 2, rectFull.Top + 1);
					pen.Color = SystemColors.Control;
					g.DrawLine(pen, rectFull.Left, rectFull.Top, rectFull.Left, rectFull.Bottom - 1);
					pen.Color = SystemColors.ControlLightLight;
					g.DrawLine(pen, rectFull.Left + 1, rectFull.Top + 1, rectFull.Left + 1, rectFull.Bottom - 2);
					pen.Color = Color.Black;
					g.DrawLine(pen, rectFull.Left, rectFull.Bottom - 1, rectFull.Right - 1, rectFull.Bottom - 1);
					pen.Color = SystemColors.ControlDark;
					g.DrawLine(pen, rectFull.Left + 1, rectFull.Bottom - 2, rectFull.Right - 1, rectFull.Bottom - 2);
					pen.Color = Color.Black;
					g.DrawLine(pen, rectFull.Right - 1, rectFull.Bottom - 1, rectFull.Right - 1, rectFull.Top + 1);
					pen.Color = SystemColors.ControlDark;
					g.DrawLine(pen, rectFull.Right - 2, rectFull.Bottom - 2, rectFull.Right - 2, rectFull.Top + 2);
				}
			}

			using (StringFormat format = new StringFormat())
			{
				format.Alignment = StringAlignment.Center;
				format.LineAlignment = StringAlignment.Center;
				using (SolidBrush brush = new SolidBrush(Color.Black))
				{
					g.DrawString(this.Text, this.Font, brush, pt, format);
					canvas.Flush();
				}
			}
		}

		protected override void OnPaintBackground(PaintEventArgs e)
		{
			// Do not paint background! This control is always full visible!
		}
	}

	#endregion

	#region MonthYearPicker

	[ToolboxItem(false)]
	public class MonthYearPicker : ParentControl
	{
		#region Member variables

		/// <summary>
		/// Resource keys in calendar order, so index i holds the key for month i+1.
		/// </summary>
		private string[] arrStringMonths;
		/// <summary>
		/// Localized names parallel to arrStringMonths, rebuilt on each culture change and indexed
		/// by Month - 1 when painting.
		/// </summary>
		private string[] strGlobalizedMonths;
		private ToolTip toolTip = null;

		public event EventHandler Changed;

		/// <summary>
		/// Starts as the invariant culture until CurrentUICulture is set.
		/// </summary>
		CultureInfo cultureInfo = CultureInfo.InvariantCulture;		
		private readonly Assembly resourceAssembly = ResourcesInterface.Assembly;
		private readonly string stringResourceFileName = "Resources.Resources.Main_Panel.Search_Mode.Schedule_Backup.ScheduleBackup";

		#endregion

		/// <summary>
		/// With the initial value the control shows year 1 and the January name.
		/// </summary>
		private DateTime value = DateTime.MinValue;
		/// <summary>
		/// Drives auto-repeat while an arrow is held.
		/// </summary>
		private Timer timer = new Timer();
		public ListPicker MonthList = new ListPicker();
		private GraphicControls.Controls.Buttons.Button buttonLeftMonthPicker = new GraphicControls.Controls.Buttons.Button();
		private GraphicControls.Controls.Buttons.Button buttonRightMonthPicker = new GraphicControls.Controls.Buttons.Button();
		private string strButtonLeftMonthPickerTooltip = String.Empty;
		private string strButtonRightMonthPickerTooltip = String.Empty;

		public MonthYearPicker()
		{
			this.SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor |
				ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
			ForeColor = Color.Red;
			BackColor = Color.Gray;
			Font = new Font("Tahoma", 8.25f);
			ClientSize = new Size(143, 18);

			// Timer
			this.timer.Interval = 250; // 250 ms interval
			this.timer.Tick += new EventHandler(OnTimer);
			
			this.MonthList.Picked += new EventHandler(MonthListPickedHandler);
			this.arrStringMonths = new string[12] {"monthJanuary", "monthFebruary", "monthMarch", "monthApril", "monthMay", "monthJune",
													"monthJuly", "monthAugust", "monthSeptember", "monthOctober", "monthNovember", "monthDecember"};

			// Create the gui left and right buttons for month scrolling
			this.buttonLeftMonthPicker.Location = new Point(17, 3);
			this.buttonLeftMonthPicker.NormalImage = ResourceHelper.LoadBitmap(Resources.ResourcesInterface.Assembly, "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Calendar.LeftMonthPicker1.png");
			this.buttonLeftMonthPicker.OverImage = ResourceHelper.LoadBitmap(Resources.ResourcesInterface.Assembly, "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Calendar.LeftMonthPicker2.png");
			this.buttonLeftMonthPicker.PressedImage = ResourceHelper.LoadBitmap(Resources.ResourcesInterface.Assembly, "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Calendar.LeftMonthPicker3.png");
			this.buttonLeftMonthPicker.DisabledImage = ResourceHelper.LoadBitmap(Resources.ResourcesInterface.Assembly, "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Calendar.LeftMonthPicker4.png");
			this.buttonLeftMonthPicker.MouseDown += new MouseEventHandler(buttonMonthPicker_MouseDown);

			// For example, a 143-pixel-wide control puts the right arrow at x = 111.
			this.buttonRightMonthPicker.Location = new Point(Width-32, 3);
			this.buttonRightMonthPicker.NormalImage = ResourceHelper.LoadBitmap(Resources.ResourcesInterface.Assembly, "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Calendar.RightMonthPicker1.png");
			this.buttonRightMonthPicker.OverImage = ResourceHelper.LoadBitmap(Resources.ResourcesInterface.Assembly, "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Calendar.RightMonthPicker2.png");
			this.buttonRightMonthPicker.PressedImage = ResourceHelper.LoadBitmap(Resources.ResourcesInterface.Assembly, "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Calendar.RightMonthPicker3.png");
			this.buttonRightMonthPicker.DisabledImage = ResourceHelper.LoadBitmap(Resources.ResourcesInterface.Assembly, "Resources.Graphic_Resources.Main_Panel.Shared.Search_Mode.Calendar.RightMonthPicker4.png");
			this.buttonRightMonthPicker.MouseDown += new MouseEventHandler(buttonMonthPicker_MouseDown);
			
			Controls.Add(buttonLeftMonthPicker);
			Controls.Add(buttonRightMonthPicker);
			// Called last so the month names exist before the first paint, which indexes
			// strGlobalizedMonths.
			ApplyCurrentUICulture();
		}
		[Browsable(false)]
		public ToolTip UserControlTooltip
		{
			get
			{
				return this.toolTip;
			}
			set
			{
				// Assigning a tooltip applies the already loaded arrow tooltips right away.
				this.toolTip = value;

				SetToolTipForChildsControls();					
			}
		}

		[Browsable(false)]
		public CultureInfo CurrentUICulture
		{
			get
			{
				return this.cultureInfo;
			}
			set
			{
				// When the new culture has the same name (compared case-sensitively), no resources
				// are reloaded.
				if (String.Compare(this.cultureInfo.Name, value.Name, false, CultureInfo.InvariantCulture) == 0)
				{
					return;
				}

				this.cultureInfo = value;

				ApplyCurrentUICulture();
			}
		}

		/// <summary>
		/// Reloads all twelve month names and both arrow tooltips for CurrentUICulture and
		/// reapplies the tooltips; text already drawn changes only on the next paint.
		/// </summary>
		public void ApplyCurrentUICulture()
		{
			this.strGlobalizedMonths = new string[arrStringMonths.Length];

			for (int i = 0; i < arrStringMonths.Length; ++i)
			{
				this.strGlobalizedMonths[i] = ResourceHelper.LoadString(this.resourceAssembly, this.stringResourceFileName, this.arrStringMonths[i], this.CurrentUICulture);
			}

			this.strButtonLeftMonthPickerTooltip = ResourceHelper.LoadString(this.resourceAssembly, this.stringResourceFileName, "strTooltipButtonPreviousMonth", this.CurrentUICulture);
			this.strButtonRightMonthPickerTooltip = ResourceHelper.LoadString(this.resourceAssembly, this.stringResourceFileName, "strTooltipButtonNextMonth", this.CurrentUICulture);

			SetToolTipForChildsControls();
		}


		private void SetToolTipForChildsControls()
		{
			// With no tooltip assigned this does nothing, and the UserControlTooltip setter
			// applies the strings later.
			if (this.toolTip != null)
			{
				this.toolTip.SetToolTip(this.buttonLeftMonthPicker, this.strButtonLeftMonthPickerTooltip);
				this.toolTip.SetToolTip(this.buttonRightMonthPicker, this.strButtonRightMonthPickerTooltip);
			}
		}

		/// <summary>
		/// List rows 0..10 stand for offsets -5..+5, e.g. row 7 gives AddMonths(2), and -1 means
		/// nothing was picked, so Value is left as it was.
		/// </summary>
		private void MonthListPickedHandler(Object Sender, EventArgs e)
		{
			MonthList.Visible=false;
			if (MonthList.Selection!=-1) Value=Value.AddMonths(MonthList.Selection-5);
		}

		public DateTime Value
		{
			get
			{
				return this.value;
			}
			set
			{
				// Values later than midnight on 31 Dec 9999 are ignored without an error.
				if (value>=DateTime.MinValue && value<=new DateTime(9999, 12, 31))
				{
					this.value = value;
					Invalidate();
					Update();
					// Changed fires on every accepted set, even one with an unchanged date, but
					// only once the window handle exists, so values set during setup raise
					// nothing.
					if (IsHandleCreated&&Changed!=null) Changed(this, null);
				}
			}
		}

		/// <summary>
		/// Returns true when the cursor was over an arrow while the left button was down. Otherwise
		/// it stops the timer, so releasing the button or moving off both arrows ends the repeat.
		/// </summary>
		public bool Scroll()
		{
			if (Control.MouseButtons != MouseButtons.Left)
			{
				this.timer.Stop();
				return false;
			}
			Point pt = this.PointToClient(Control.MousePosition);
			// The arrows are child controls, so their Location is already in this control's client
			// coordinates, the same space as pt.
			Rectangle rect = new Rectangle(this.buttonLeftMonthPicker.Location.X, this.buttonLeftMonthPicker.Location.Y, this.buttonLeftMonthPicker.Width, this.buttonLeftMonthPicker.Height);
			if (rect.Contains(pt))
			{
				try
				{
					// AddMonths throws when stepping past year 1 or 9999. The exception is
					// swallowed and true is still returned, so the timer keeps ticking without any
					// change.
					this.Value=this.Value.AddMonths(-1);
				}
				catch
				{
				}
				return true;
			}
			rect = new Rectangle(this.buttonRightMonthPicker.Location.X, this.buttonRightMonthPicker.Location.Y, this.buttonRightMonthPicker.Width, this.buttonRightMonthPicker.Height);
			if (rect.Contains(pt))
			{
				try
				{
					Value=Value.AddMonths(1);}catch{}
				return true;
			}
			this.timer.Stop();
			return false;
		}

		/// <summary>
		/// Fires every 250 ms while started, giving about four month steps per second.
		/// </summary>
		private void OnTimer(Object Sender, EventArgs e)
		{
			this.Scroll();
		}

		#region Event handlers

		protected override void OnMouseDown(MouseEventArgs e) 
		{
			Point pt = this.PointToClient(Control.MousePosition);
			// The clickable strip lies between the arrows with a one-pixel gap on each side. With
			// 15-pixel arrows at 17 and 111, it starts at x = 33 and is 111 - 17 - 15 - 2 = 77
			// wide.
			Rectangle rect = new Rectangle(this.buttonLeftMonthPicker.Location.X + this.buttonLeftMonthPicker.Width + 1, 0, this.buttonRightMonthPicker.Location.X - this.buttonLeftMonthPicker.Location.X - this.buttonLeftMonthPicker.Width - 2, this.Height);
			if (rect.Contains(pt))
			{
				try
				{
					DateTime dt = Value.AddMonths(6);
					dt=Value.AddMonths(-5);
					MonthList.Clear();
					// Builds eleven entries from five months before to five after, which puts the
					// current month at row 5 to match Selection - 5 in the Picked handler.
					for (int ctr = -5; ctr < 6; ++ctr)
					{
						string str = dt.Year.ToString() + " " + this.strGlobalizedMonths[dt.Month - 1];
						MonthList.Add(str);
						dt = dt.AddMonths(1);
					}
					MonthList.Visible = true;
					// The list is centred on the screen position of this control's centre.
					MonthList.Center = PointToScreen(new Point(ClientSize.Width / 2, ClientSize.Height / 2));
					MonthList.Activate();
					// Capture is released so the shown list, not this control, receives the
					// following mouse input.
					this.Capture = false;
				}
				catch
				{
				}
			}
			base.OnMouseDown(e);
		}


		protected override void OnPaint(PaintEventArgs e) 
		{
			Canvas canvas = new Canvas(e);
			if (canvas.Empty) return;
			Graphics g = canvas.Graphics;
			Rectangle rectFull = this.ClientRectangle;
			using (SolidBrush brush = new SolidBrush(BackColor))
			{
				g.FillRectangle(brush, rectFull);
			}
			using (StringFormat format = new StringFormat())
			{
				format.Alignment = StringAlignment.Center;
				format.LineAlignment = StringAlignment.Center;
				string str;
				// Month runs from 1 to 12, so Month - 1 indexes the localized names.
				str = Value.Year.ToString() + " " + this.strGlobalizedMonths[Value.Month - 1];
				using (SolidBrush brush = new SolidBrush(ForeColor))
				{
					g.DrawString(str, Font, brush, rectFull.Left + rectFull.Width / 2, rectFull.Top + rectFull.Height / 2, format);
					canvas.Flush();
				}
			}
		}

		protected override void OnPaintBackground(PaintEventArgs e) 
		{
			// Do not paint background! This control is always full visible!
		}

		protected override void OnResize(EventArgs e) 
		{
			// Button left stays same location. Button right needs adjustment
			buttonRightMonthPicker.Location = new Point(Width-32, 3);
		}

		private void buttonMonthPicker_MouseDown(object sender, MouseEventArgs e)
		{
			// Both arrows share this handler, and Scroll tells them apart by cursor position. The
			// timer starts only after the first step has been taken.
			if (Scroll())
			{
				this.timer.Start();
			}
		}

		#endregion
	}

	#endregion
}
