/*
 * Extends ParentPictureBox with three aspect-preserving fit modes and an ImageChanged event.
 * SizeMode keeps its own enum: the four modes shared with PictureBox pass through to the base,
 * while the fit modes set the base to CenterImage and are drawn in OnPaint. FitImageWhenBigger and
 * FitImageWhenSmaller decide on each paint whether to use the fitted drawing or the base drawing,
 * by comparing the image size with the client size. The event fires only when Image is set through
 * this class, because the property hides the base one rather than overriding it.
 */
using System;
using System.Windows.Forms;
using GraphicControls.Controls.PELBETRO_Specific.Parent;
using System.ComponentModel;
using System.Drawing;

namespace GraphicControls.Controls.Misc
{
    public class PictureBoxEnhanced : ParentPictureBox
    {
        /// <summary>
        /// Starts at Normal, which is also the base control's initial mode, so the two agree before
        /// the first assignment.
        /// </summary>
        private PictureBoxSizeMode sizeMode;
        private Container components;
        public event EventHandler ImageChanged;

        /// <summary>
        /// The first four values share their names with the framework's modes and are mapped by
        /// name in the setter. Values 4 to 6 are handled only by this class.
        /// </summary>
        public enum PictureBoxSizeMode
        {
            /// <summary>
            /// The image is placed in the upper-left corner of the PictureBox
            /// </summary>
            Normal = 0,
            /// <summary>
            /// The image within the PictureBox is strechted
            /// </summary>
            StretchImage = 1,
            /// <summary>
            /// The PictureBox is sized to the size of the image
            /// </summary>
            AutoSize = 2,
            /// <summary>
            /// The image is displayed in the center of the PictureBox
            /// </summary>
            CenterImage = 3,
            /// <summary>
            /// The image is scaled to fit the PictureBox, preserving
            /// aspect ratio.
            /// </summary>
            FitImage = 4,
            /// <summary>
            /// If the PictureBox is smaller (in one dimension) than the image it contains,
            /// scale the image down, preserving the aspect ratio.
            /// </summary>
            FitImageWhenBigger = 5,
            /// <summary>
            /// If the PictureBox is larger (in one dimension) than the image is contains,
            /// scale the image up, preserving the aspect ratio.
            /// </summary>
            FitImageWhenSmaller = 6
        }

        #region Style
        /// <summary>
        /// The size mode of the picture box, including the fitting modes.
        /// </summary>
        public new PictureBoxSizeMode SizeMode
        {
            get
            {
                return this.sizeMode;
            }
            set
            {
                // Assigning the current mode returns early, so nothing is remapped or repainted.
                if (this.sizeMode == value)
                    return;
                sizeMode = value;
                switch (this.sizeMode)
                {
                    case PictureBoxSizeMode.Normal:
                        base.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Normal;
                        break;
                    case PictureBoxSizeMode.CenterImage:
                        base.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
                        break;
                    case PictureBoxSizeMode.AutoSize:
                        base.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
                        break;
                    case PictureBoxSizeMode.StretchImage:
                        base.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
                        break;
                    // The fit modes put the base in CenterImage. That is what base.OnPaint draws
                    // when FitImageWhenBigger or FitImageWhenSmaller decide not to scale.
                    default:
                        base.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
                        break;
                }
                // Passing false repaints this control without invalidating its child controls.
                this.Invalidate(false);
            }
        }
        public new Image Image
        {
            get
            {
                return base.Image;
            }
            set
            {
                base.Image = value;
                // Fires after the base has stored the image, so handlers that read Image see the
                // new value; assigning null also raises it.
                if (ImageChanged != null)
                {
                    ImageChanged(this, EventArgs.Empty);
                }

            }
        }
        #endregion
        #region Constructors
        public PictureBoxEnhanced(System.ComponentModel.IContainer container)
        {
            ///
            /// Required for Windows.Forms Class Composition Designer support
            ///
            container.Add(this);
            InitializeComponent();
        }

        public PictureBoxEnhanced()
        {
            InitializeComponent();
        }
        #endregion
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// The fitted branches draw only through DrawFitImage and do not call base.OnPaint for that
        /// frame. All other cases, and the case with no image, use the base drawing.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            if (this.Image == null)
            {
                base.OnPaint(e);
                return;
            }
            switch (this.sizeMode)
            {
                case PictureBoxSizeMode.FitImage:
                    this.DrawFitImage(e.Graphics);
                    break;
                case PictureBoxSizeMode.FitImageWhenBigger:
                    {
                        // Either dimension being too large triggers fitting. A 300x100 image in a
                        // 200x200 box is scaled even though its height fits.
                        if (this.Image.Width > this.ClientRectangle.Width || this.Image.Height > this.ClientRectangle.Height)
                        {
                            this.DrawFitImage(e.Graphics);
                        }
                        else
                        {
                            base.OnPaint(e);
                        }
                        break;
                    }
                case PictureBoxSizeMode.FitImageWhenSmaller:
                    {
                        // Either dimension being smaller triggers fitting, which can still shrink
                        // the other one. A 100x300 image in a 200x200 box is drawn at about
                        // 67x200, centered horizontally.
                        if (this.Image.Width < this.ClientRectangle.Width || this.Image.Height < this.ClientRectangle.Height)
                        {
                            this.DrawFitImage(e.Graphics);
                        }
                        else
                        {
                            base.OnPaint(e);
                        }
                        break;
                    }
                default:
                    base.OnPaint(e);
                    break;
            }

        }
        /// <summary>
        /// Creates the container that Dispose releases.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
        }
        /// <summary>
        /// Uses the smaller of the two scale factors. When the width could grow more than the
        /// height, the height fills the client and the width is height times the aspect ratio,
        /// centered horizontally. Otherwise the width fills and the height is width divided by the
        /// aspect ratio, centered vertically. E.g. a 400x200 image in a 100x100 client gives scales
        /// 0.25 and 0.5, so the width fills, the height is 50 and the y offset is 25.
        /// </summary>
        private void DrawFitImage(Graphics g)
        {
            double aimage = (double)this.Image.Width / (double)this.Image.Height;
            double imageWidthScale = (double)this.ClientRectangle.Width / (double)this.Image.Width;
            double imageHeightScale = (double)this.ClientRectangle.Height / (double)this.Image.Height;

            // The source is the whole image in pixels, so the full picture is scaled into destRect
            // with nothing cropped.
            RectangleF actualImageRect = new RectangleF(0, 0, this.Image.Width, this.Image.Height);
            RectangleF destRect = RectangleF.Empty;
            if (imageWidthScale > imageHeightScale)
            {
                double destWidth = this.ClientRectangle.Height * aimage;
                destRect = new RectangleF((float)((this.ClientRectangle.Width - destWidth) / 2), 0,
                    (float)destWidth, (float)this.ClientRectangle.Height);

            }
            else
            {
                double destHeight = this.ClientRectangle.Width / aimage;
                destRect = new RectangleF(0, (float)((this.ClientRectangle.Height - destHeight) / 2),
                        (float)this.ClientRectangle.Width, (float)destHeight);
            }


            g.DrawImage(this.Image, destRect, actualImageRect, GraphicsUnit.Pixel);
        }
    }
}
