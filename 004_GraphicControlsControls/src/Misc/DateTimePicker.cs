using System;
using System.Drawing;
using System.Windows.Forms;
using GraphicControls.Controls.PELBETRO_Specific.Parent;

namespace GraphicControls.Controls.Misc
{
    /// <summary>
    /// Summary description for DateTimePicker.
    /// </summary>
    public class DateTimePicker : GraphicControls.Controls.PELBETRO_Specific.Parent.ParentDateTimePicker
    {
        /// <summary>
        /// While the calendar is open, WM_NCPAINT draws the border directly instead of invalidating
        /// the client area.
        /// </summary>
        private bool droppedDown;
        /// <summary>
        /// borderPen is used when focused and enabled, borderPenControl otherwise;
        /// SetDaylightIndicator recolors both.
        /// </summary>
        private Pen borderPen = new Pen(Color.Black, 2);
        private Pen borderPenControl = new Pen(Color.Black, 2);

        public DateTimePicker()
        {
            this.SetStyle(
                ControlStyles.DoubleBuffer |
                    ControlStyles.AllPaintingInWmPaint, true);
        }

        protected override void OnValueChanged(EventArgs eventargs)
        {
            base.OnValueChanged(eventargs);
            // Repaints so the custom border is drawn again after the base control redraws the new
            // value.
            Invalidate();
        }

        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            // The base gives the drop-down calendar the picker's font. The calendar lays each day
            // out in a cell as high as the font's Height, and libgdiplus draws no line that does
            // not fit: at 8.25 pt a day needs 14 pixels in a cell of 13, and the calendar opened
            // blank. At 8 pt the days fit.
            CalendarFont = new Font(Font.FontFamily, 8F);
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
            // A typed separator of the shown value goes on to the next field, as on Windows;
            // Mono's picker stayed on the field, and the next digits replaced it.
            if (!char.IsLetterOrDigit(e.KeyChar) && Text.IndexOf(e.KeyChar) >= 0)
                OnKeyDown(new KeyEventArgs(Keys.Right));
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            // A click takes the focus, as the Windows control does. Under Mono (no window manager)
            // a click only moves the focus inside a window that holds it: once a closed message box
            // or drop-down list took it away, the clicked field was highlighted but got no keys.
            if (!Focused)
                Focus();
            base.OnMouseDown(e);
        }

        protected override void OnDropDown(EventArgs eventargs)
        {
            droppedDown = true;
            base.OnDropDown(eventargs);
        }

        protected override void OnCloseUp(EventArgs eventargs)
        {
            droppedDown = false;
            base.OnCloseUp(eventargs);
        }

        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus(e);
            // Focus decides which border pen is used, so the control repaints when focus changes.
            Invalidate();
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            Invalidate();
        }

        protected override void WndProc(ref Message m)
        {
            IntPtr hDC = IntPtr.Zero;
            Graphics g = null;
            try
            {
                // Before messages are sent to the window for default processing, 
                // retrieve a device context (DC) for the entire window, including title bar, 
                // menus, and scroll bars. Use this device context to carry out the custom painting.
                //

                hDC = CSEnvironment.WindowsAPI.GetWindowDC(m.HWnd);
                // A window DC is taken for every message, not only paint messages; the finally
                // block releases it. Without one (a host that gives none) the messages still get
                // their default processing, and only the custom drawing fails.
                g = hDC == IntPtr.Zero ? null : Graphics.FromHdc(hDC);

                switch (m.Msg)
                {
                        // 
                        // NCPAINT window messages support nonclient area painting.
                        //
                    case (int)CSEnvironment.WindowsAPI.WM_MESSAGES.WM_NCPAINT:
                        CSEnvironment.WindowsAPI.SendMessage(
                            Handle, (int)CSEnvironment.WindowsAPI.WM_MESSAGES.WM_ERASEBKGND,
                            hDC, IntPtr.Zero);
                        // The base paints the nonclient area, the border drawn at WM_PAINT goes
                        // over it (under Mono the base also ends the paint it began: skipped, the
                        // picker was not painted again, a typed value not shown).
                        base.WndProc(ref m);
                        m.Result = (IntPtr)1;

                        // When the calendar is closed, the invalidation raises WM_PAINT, which
                        // draws the border.
                        if (!droppedDown)
                        {
                            // Repaint client area using default parent class implementation
                            Invalidate(ClientRectangle, true);
                        }
                        else	// droppedDown
                        {
                            OverrideControlBackground(g);
                            OverrideControlBorder(g);
                        }
                        break;
                    // 
                    // PAINT window messages, support custom client area painting.
                    //
                    case (int)CSEnvironment.WindowsAPI.WM_MESSAGES.WM_PAINT:					// This is last of all functions for DateTimePicker paint
                        // Base paints first so the border drawn next lies on top of the default
                        // drawing.
                        base.WndProc(ref m);
                        OverrideControlBorder(g);
                        break;
                    case (int)CSEnvironment.WindowsAPI.WM_MESSAGES.WM_NCHITTEST:
                        base.WndProc(ref m);
                        break;
                    default:
                        base.WndProc(ref m);
                        break;
                }

                return;
            }
            catch
            {
            }
            finally
            {
                //
                // ALWAYS release the device context that was obtained using GetWindowDC function. 
                // Failing to release the device context may result in serious memory leaks.
                // 
                if (hDC != IntPtr.Zero)
                {
                    // Release the device context after all drawing is complete to avoid memory leaks
                    CSEnvironment.WindowsAPI.ReleaseDC(m.HWnd, hDC);
                }


                if (g != null)
                {
                    // Release the graphics object and resources
                    g.Dispose();
                }
            }
        }

        /// <summary>
        /// For daylight saving time
        /// </summary>
        public void SetDaylightIndicator(bool _value)
        {
            if (_value)
            {
                borderPen.Color = Color.Blue;
                borderPenControl.Color = Color.Blue;
            }
            else
            {
                borderPen.Color = Color.Black;
                borderPenControl.Color = Color.Black;
            }
            // false limits the repaint to this control without its child controls.
            Invalidate(false);
        }

        #region Unmanaged code
        // This function does not return until the client has been printed.
        private void SendPrintClientMsg()
        {
            using (Graphics g = this.CreateGraphics())
            {
                IntPtr hDC = g.GetHdc();
                CSEnvironment.WindowsAPI.SendMessage(Handle, (int)CSEnvironment.WindowsAPI.WM_MESSAGES.WM_PRINTCLIENT, hDC, IntPtr.Zero);
                g.ReleaseHdc(hDC);
            }
        }

        private void OverrideDropDown(Graphics g)
        {
            // A 17-pixel-wide strip at the right edge, inset 1 pixel at top and bottom; for Height
            // 20 it spans y 1 to 18.
            Rectangle BtnRect = new Rectangle(Width - 18, 1, 17, Height - 2);
            if (!ShowUpDown)
            {
                ControlPaint.DrawComboButton(g, BtnRect, ButtonState.Flat);
            }
            else
            {
                using (SolidBrush backBrush = new SolidBrush(SystemColors.ControlDark))
                {
                    g.FillRectangle(backBrush, BtnRect);
                }
                // Each half is Height/2 - 1 high; for a BtnRect height of 18 the halves are 8
                // high, with the lower one starting at Y + 10.
                ControlPaint.DrawComboButton(g, BtnRect.X, BtnRect.Y, BtnRect.Width, BtnRect.Height / 2 - 1, ButtonState.Flat);
                ControlPaint.DrawComboButton(g, BtnRect.X, BtnRect.Y + BtnRect.Height - (BtnRect.Height / 2 - 1), BtnRect.Width, BtnRect.Height / 2 - 1, ButtonState.Flat);
            }
        }

        private void OverrideControlBackground(Graphics g)
        {

            using (SolidBrush _b = new SolidBrush(this.BackColor))
            {
                // A 4-pixel pen centred on the edges leaves about 2 pixels inside the window on
                // each side, covering the border area.
                using (Pen _p = new Pen(_b, 4))
                {
                    g.DrawRectangle(_p, new Rectangle(0, 0, this.Width, this.Height));
                }
            }
        }

        private void OverrideControlBorder(Graphics g)
        {
            if ((!this.Focused) || (!this.Enabled))
            {
                // The 2-pixel pen is centred on the edges, so about 1 pixel of it shows inside the
                // window.
                g.DrawRectangle(borderPenControl, new Rectangle(0, 0, this.Width, this.Height));
            }
            else
            {
                g.DrawRectangle(borderPen, new Rectangle(0, 0, this.Width, this.Height));
            }
        }
        #endregion
    }
}
