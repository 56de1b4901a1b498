using System.Drawing;
using System.Windows.Forms;
using GraphicControls.Controls.PELBETRO_Specific.Parent;

namespace GraphicControls.Controls.IPAddressCtrl
{
    /// <summary>
    /// Separator shown between the octet boxes of the address entry; it never takes focus and sizes
    /// itself to one character of its font.
    /// </summary>
    internal class DotCtrl : ParentControl 
    {
        public DotCtrl()
            : base()
        {
            this.TabStop = false;

            this.Text = ".";
            // Size depends on the current font, so SetFont recomputes it after each font change.
            this.Size = this.CalculateCtrlSize();

            // for reduce the flicking
            this.SetStyle(ControlStyles.DoubleBuffer, true);
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
        }

        #region Public Methods
        /// <summary>
        /// Use this rather than assigning Font directly, or the control keeps the size measured for
        /// the old font.
        /// </summary>
        public void SetFont(Font font)
        {
            this.Font = font;
            this.Size = this.CalculateCtrlSize();
        }
        #endregion

        #region Overriden Methods
        protected override void OnPaint(PaintEventArgs e)
        {
            SolidBrush sb_back = null;
            SolidBrush sb_text = null;
            // Disabled state uses control and inactive colours so the dot matches the greyed look
            // of the octet boxes.
            if (this.Enabled == true)
            {
                sb_back = new SolidBrush(Color.FromKnownColor(KnownColor.Window));
                sb_text = new SolidBrush(Color.FromKnownColor(KnownColor.WindowText));
            }
            else
            {
                sb_back = new SolidBrush(Color.FromKnownColor(KnownColor.Control));
                sb_text = new SolidBrush(Color.FromKnownColor(KnownColor.InactiveCaption));
            }
            // erase the background using BackColor
            e.Graphics.FillRectangle(sb_back, this.ClientRectangle);

            StringFormat fmt = new StringFormat();
            fmt.Alignment = StringAlignment.Center;
            // draw the string avoiding that it is clipped because at design
            // time the control can have a small height (for example, when
            // size is changed)
            e.Graphics.DrawString(this.Text, this.Font, sb_text, this.ClientRectangle, fmt);
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Measures one "0" glyph, so the dot gets the width of a digit; the "." text itself is not
        /// measured.
        /// </summary>
        private Size CalculateCtrlSize()
        {
            // store one of the dot strings of the layout
            string s_ref = "0";

            StringFormat sf = new StringFormat();

            // optimisation the layout can be set to a large dimension, to make it
            // more precise, this increases a little time consumption, but will not
            // be executed in a loop or a very important moment
            RectangleF rf = new RectangleF(0, 0, 1600, 1400);

            CharacterRange[] cr = {new CharacterRange(0, s_ref.Length)};
            Region[] rg = new Region[1];
            sf.SetMeasurableCharacterRanges(cr);

            // Reading Handle creates the window if it does not exist yet, so this works from the
            // constructor.
            Graphics g = Graphics.FromHwnd(this.Handle);
            rg = g.MeasureCharacterRanges(s_ref, this.Font, rf, sf);

            rf = rg[0].GetBounds(g);

            // add 1 to the width as protection, if the string lenght is a 
            // fractional position the conversion to integer will bound the
            // result increasing too much the control and generating exceptions
            return new Size((int)(rf.Width + 1), (int)rf.Height);
        }
        #endregion
    }
}
