/*
 * Draws the current time and date as right-aligned text on a control that repaints itself once a
 * second. A Windows Forms timer started in the constructor only invalidates the control. OnPaint
 * reads DateTime.Now each time, formats it with the current culture, then measures both strings
 * and lays them out. Every property setter invalidates so that changes show at once, and Dispose
 * releases the timer.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace GraphicControls.Controls.Misc
{
	/// <summary>
	/// Shows the current time and/or date, refreshed every second: the time in TimeFormat,
	/// TimeFont and TimeColor, then StringSpace pixels, then the date in DateFormat, DateFont and
	/// DateColor, right-aligned and vertically centred.
	/// </summary>
	[ToolboxItem(true)]
	public class Clock : Control
	{
		public enum DISPLAY_MODE { TIME_AND_DATE = 0, TIME, DATE };

		private DISPLAY_MODE displayMode = DISPLAY_MODE.TIME_AND_DATE;
		private string timeFormat = "HH:mm:ss";
		private string dateFormat = "yyyy/MM/dd";
		private Font timeFont;
		private Font dateFont;
		private Color timeColor = Color.Black;
		private Color dateColor = Color.Black;
		private int stringSpace = 5;
		private Timer timer = new Timer();

		public Clock()
		{
			SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor, true);
			// The fonts are copied from Font once here; later changes to the control's Font do not
			// reach TimeFont or DateFont.
			timeFont = Font;
			dateFont = Font;
			timer.Interval = 1000;
			timer.Tick += new EventHandler(OnTick);
			timer.Enabled = true;
		}

		public DISPLAY_MODE DisplayMode	{ get { return displayMode; }	set { displayMode = value; Invalidate(); } }
		public string TimeFormat		{ get { return timeFormat; }	set { timeFormat = value; Invalidate(); } }
		public string DateFormat		{ get { return dateFormat; }	set { dateFormat = value; Invalidate(); } }
		public Font TimeFont			{ get { return timeFont; }		set { timeFont = value; Invalidate(); } }
		public Font DateFont			{ get { return dateFont; }		set { dateFont = value; Invalidate(); } }
		public Color TimeColor			{ get { return timeColor; }		set { timeColor = value; Invalidate(); } }
		public Color DateColor			{ get { return dateColor; }		set { dateColor = value; Invalidate(); } }
		public int StringSpace			{ get { return stringSpace; }	set { stringSpace = value; Invalidate(); } }

		private void OnTick(object sender, EventArgs e)
		{
			Invalidate();
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			DateTime now = DateTime.Now;
			string time = (displayMode != DISPLAY_MODE.DATE) ? now.ToString(timeFormat, CultureInfo.CurrentCulture) : "";
			string date = (displayMode != DISPLAY_MODE.TIME) ? now.ToString(dateFormat, CultureInfo.CurrentCulture) : "";
			SizeF timeSize = (time.Length > 0) ? e.Graphics.MeasureString(time, timeFont) : SizeF.Empty;
			SizeF dateSize = (date.Length > 0) ? e.Graphics.MeasureString(date, dateFont) : SizeF.Empty;
			// The gap is added only when both strings are shown, so a single string ends exactly
			// at the right edge.
			float space = (time.Length > 0 && date.Length > 0) ? stringSpace : 0;
			// Example: ClientSize.Width 200, time 60 wide, gap 5 and date 80 wide give x = 55. If
			// the strings are wider than the control, x goes negative and their left part is cut
			// off.
			float x = ClientSize.Width - (timeSize.Width + space + dateSize.Width);
			if (time.Length > 0)
				using (SolidBrush brush = new SolidBrush(timeColor))
					e.Graphics.DrawString(time, timeFont, brush, x, (ClientSize.Height - timeSize.Height) / 2);
			if (date.Length > 0)
				using (SolidBrush brush = new SolidBrush(dateColor))
					e.Graphics.DrawString(date, dateFont, brush, x + timeSize.Width + space, (ClientSize.Height - dateSize.Height) / 2);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
				timer.Dispose();
			base.Dispose(disposing);
		}
	}
}
