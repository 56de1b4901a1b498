/*
 * Draws a drag rectangle through DrawHelper.DrawDragRectangle, inset by the horizontal and
 * vertical margins. Hide repeats the same call on the stored rectangle and clears the visible
 * flag. Show calls Hide first whenever a rectangle is visible, and the stored rect plus the
 * visible flag record what was last drawn.
 */
namespace GraphicControls.Controls.PELBETRO_Specific.Video_Display
{
	using System.Drawing;
	using System.Windows.Forms;
    using GraphicControls.Utils;

    /// <summary>
    /// Draws a rubber band rectangle in the specified graphics context
    /// </summary>
    internal class RubberBandRectangle
    {
        private bool visible = false;
        private Rectangle rect = Rectangle.Empty;
        private int hMargin;
        private int vMargin;
        private int width;

        internal RubberBandRectangle(int _hMargin, int _vMargin, int _width) :
            this(Rectangle.Empty, _hMargin, _vMargin, _width)
        { }

        internal RubberBandRectangle(Rectangle _rect, int _hMargin, int _vMargin, int _width) {
            this.rect = _rect;
            this.hMargin = _hMargin; this.vMargin = _vMargin; this.width = _width;
        }
        internal bool Visible
        {
            get { return this.visible; }
            set { this.visible = value; }
        }
        internal void Show(Graphics _g, Rectangle _rect)
        {
            // The previous rectangle is hidden even when the new one is empty and nothing new gets
            // drawn.
            if (this.visible) this.Hide(_g);
            if (_rect == Rectangle.Empty) return;

            // Normalises drags made leftward or upward. For example, X = 100 with Width = -30
            // becomes X = 70 with Width = 30.
            if (_rect.Width < 0)
            {
                _rect.Width = -_rect.Width;
                _rect.X -= _rect.Width;
            }
            if (_rect.Height < 0)
            {
                _rect.Height = -_rect.Height;
                _rect.Y -= _rect.Height;
            }
            this.rect = _rect;
            Rectangle r = this.rect;
            r.X += this.hMargin; r.Y += this.vMargin;
            // Each margin is taken off both sides, hence the shift by one, which doubles it. For
            // example, hMargin 2 turns width 30 into 26, starting 2 pixels in.
            r.Width -= this.hMargin << 1; r.Height -= this.vMargin << 1;
            DrawHelper.DrawDragRectangle(_g, r, this.width);
            this.visible = true;
        }
        internal void Hide(Graphics _g)
        {
            // Draws only if a non-empty rectangle is showing, so a second Hide does nothing.
            if (!this.visible || this.rect == Rectangle.Empty) return;
            Rectangle r = this.rect;
            r.X += this.hMargin; r.Y += this.vMargin;
            r.Width -= this.hMargin << 1; r.Height -= this.vMargin << 1;
            DrawHelper.DrawDragRectangle(_g, r, this.width);
            this.visible = false;
        }
    }
}
