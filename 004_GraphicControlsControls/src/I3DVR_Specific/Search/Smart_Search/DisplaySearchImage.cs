/*
 * Shows one search result as a small Windows Forms tile: either a bitmap thumbnail with a time
 * label and border, or a single text line with the time and a localized object-search label.
 * Callers set IMAGE, TIME, BIMAGE and IMAGEID, and OnPaint draws from those fields. TIME turns a
 * seconds count into a local "[HH:mm:ss]" label through SmartSearch.timeZone. Mouse hover and
 * focus change the shared drawing color, and a left mouse press raises ImageClickEvent with the
 * tile's image id. A tile is highlighted in orange when its parent is a Panel whose Tag equals
 * that id, so the parent's Tag acts as the current selection.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Reflection;
using System.Globalization;

using CSEnvironment;

using CPPWrapper;

using GraphicControls.Controls.PELBETRO_Specific.Parent;

namespace GraphicControls.Controls.PELBETRO_Specific.Search.Smart_Search
{
    /// <summary>
    /// Summary description for DisplaySearchImage.
    /// </summary>
    public class DisplaySearchImage : ParentUserControl
    {
        #region Private_Declerations
        /// <summary>
        /// Starts as the invariant culture, so strObjectDetect stays empty until CurrentUICulture
        /// is given a culture with a different name.
        /// </summary>
        private System.Globalization.CultureInfo cultureInfo = System.Globalization.CultureInfo.InvariantCulture;

        private readonly Assembly resourceAssembly = Resources.ResourcesInterface.Assembly;
        private readonly string graphicResourceFileName = "Resources.Resources.Main_Panel.Search_Mode.SearchMode";
        private readonly string stringResourceFileName = "Resources.Resources.Main_Panel.Search_Mode.SearchMode";

        private String strTimeFormat;
        private string strObjectDetect = string.Empty;
        /// <summary>
        /// Owned by this control: it is disposed when IMAGE is replaced and again in Dispose.
        /// </summary>
        private Bitmap mImage;
        private int imageId;
        private int chID;
        private int imageIndex;
        private int time;
        private String sDis;
        /// <summary>
        /// Selects thumbnail mode; even when true, OnPaint falls back to text mode while mImage is
        /// null.
        /// </summary>
        private bool bImage = true;
        /// <summary>
        /// Shared by the hover and focus handlers and read by OnPaint for both the border and the
        /// text.
        /// </summary>
        private Color m_color = Color.Blue;
        #endregion

        #region Events
        public event ImageClickHandler ImageClickEvent;

        #endregion

        private System.ComponentModel.Container components;

        public DisplaySearchImage(int index)
        {
            //
            // Required for Windows Form Designer support
            //
            this.InitializeComponent();
            // This id is matched against the parent Panel's Tag for highlighting and is the value
            // sent in ImageClickEvent.
            imageId = index;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // The font and brush are created on every paint and disposed at the end of the method.
            Font font = new Font(this.Font.FontFamily, 8);
            SolidBrush sb = new SolidBrush(m_color);
            if (mImage != null && bImage)
            {
                e.Graphics.DrawImage(mImage, 0, 0);
                // The time label is drawn over the thumbnail, 15 pixels in and 62 pixels down.
                e.Graphics.DrawString(sDis, font, sb, 15, 62);
                // DrawRectangle covers width plus one pixel, so 0 to 79 outlines exactly 80
                // pixels.
                e.Graphics.DrawRectangle(new Pen(m_color), 0, 0, 79, 79);
                try
                {
                    // The (int) cast throws if Tag is not a boxed int; the empty catch then skips
                    // the orange outline and the paint finishes normally.
                    if (this.Parent != null && this.Parent.GetType().Equals(typeof(Panel)) &&
                        this.Parent.Tag != null && imageId == (int)this.Parent.Tag)
                        using (Pen pen = new Pen(Color.Orange, 2.0f))
                        { e.Graphics.DrawRectangle(pen, 0, 0, 79, 79); }
                }
                catch { }
            }
            else
            {
                // Text mode: the label is drawn in the current color, then redrawn in orange at
                // the same spot if this tile is selected.
                e.Graphics.DrawString(sDis + " " + strObjectDetect, font, sb, 0, 0);
                try
                {
                    if (this.Parent != null && this.Parent.GetType().Equals(typeof(Panel)) &&
                        this.Parent.Tag != null && imageId == (int)this.Parent.Tag)
                        using (SolidBrush brush = new SolidBrush(Color.Orange))
                        { e.Graphics.DrawString(sDis + " " + strObjectDetect, font, brush, 0, 0); }
                }
                catch { }
            }
            font.Dispose();
            sb.Dispose();
        }

        /// <summary>
        /// Gets or sets the culture information for the current user control.
        /// </summary>
        public System.Globalization.CultureInfo CurrentUICulture
        {
            get { return cultureInfo; }
            set
            {
                // The comparison is case-sensitive on Name; an equal name returns early, so the
                // string resource is not loaded again.
                if (string.Compare(cultureInfo.Name, value.Name, false, System.Globalization.CultureInfo.InvariantCulture) == 0)
                {
                    return;
                }
                cultureInfo = value;
                ApplyCurrentUICulture();
            }
        }

        /// <summary>
        /// Get or set the Image
        /// </summary>
        public System.Drawing.Image IMAGE
        {
            get { return mImage; }
            set
            {
                if (mImage != null)
                    mImage.Dispose();
                // The value is copied into a new Bitmap after the old one is disposed, so the
                // caller keeps ownership of the image it passed in.
                mImage = new Bitmap(value);
            }
        }

        /// <summary>
        /// Get or set Image ID
        /// </summary>
        public int IMAGEID
        {
            get { return imageId; }
            set { imageId = value; }
        }

        /// <summary>
        /// Get or set Timeformat
        /// </summary>
        public String TimeFormat
        {
            get { return strTimeFormat; }
            set { strTimeFormat = value; }
        }

        /// <summary>
        /// Get or set Time
        /// </summary>
        public int TIME
        {
            get { return time; }
            set
            {
                time = value;
                System.DateTime dtimeDate;
                // The value is taken as seconds after UTC_START_DATE; for example, 3600 gives that
                // start date plus one hour, which is then converted to local time with daylight
                // saving applied.
                dtimeDate = CSEnvironment.ENV_CONSTS.UTC_START_DATE.AddSeconds(time);
                // sDis is rebuilt only here, so the label OnPaint draws is the one from the last
                // TIME assignment.
                sDis = "[" + SmartSearch.timeZone.ToLocalTimeWithDLTime(dtimeDate).ToString("HH:mm:ss") + "]";
            }

        }

        /// <summary>
        /// Get or set Index
        /// </summary>
        public int INDEX
        {
            get { return imageIndex; }
            set { imageIndex = value; }
        }

        //Get or set Channel ID
        public int CHID
        {
            get { return chID; }
            set { chID = value; }
        }

        public bool BIMAGE
        {
            get { return bImage; }
            set { bImage = value; }
        }

        public Color color
        {
            get { return m_color; }
            set { m_color = value; }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            // The bitmap is disposed whether or not disposing is true.
            if (mImage != null)
            {
                mImage.Dispose();
            }
            base.Dispose(disposing);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
        }

        /// <summary>
        /// Only the left button raises the event, and base.OnMouseDown is not called, so ordinary
        /// MouseDown subscribers are not notified.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
                if (ImageClickEvent != null)
                    ImageClickEvent(this, new CurrentImageEventArg(this.imageId));
        }

        /// <summary>
        /// Sets red and brings the tile to the front, but without Refresh the new color appears
        /// only on the next repaint.
        /// </summary>
        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            color = Color.Red;
            this.BringToFront();
        }
        /// <summary>
        /// Lost focus sets WhiteSmoke, while mouse leave resets to Blue, so the final color depends
        /// on which event came last.
        /// </summary>
        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus(e);
            color = Color.WhiteSmoke;
        }

        /// <summary>
        /// Refresh repaints at once, so the hover color shows without waiting for another
        /// invalidation.
        /// </summary>
        protected override void OnMouseEnter(EventArgs e)
        {
            m_color = Color.Red;
            this.Refresh();
            base.OnMouseEnter(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            m_color = Color.Blue;
            this.Refresh();
            base.OnMouseLeave(e);
        }

        protected override void OnClick(EventArgs e)
        {
            this.Refresh();
            base.OnClick(e);
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.ForeColor = System.Drawing.SystemColors.Desktop;
            this.Name = "DisplaySearchImage";
            this.Size = new System.Drawing.Size(80, 60);
        }

        #endregion

        /// <summary>
        /// Loads the "strObjectSearch" string for CurrentUICulture; the CurrentUICulture setter
        /// calls this only after a real culture change.
        /// </summary>
        public void ApplyCurrentUICulture()
        {
            strObjectDetect = Utils.ResourceHelper.LoadString(
                resourceAssembly,
                stringResourceFileName,
                @"strObjectSearch",
                CurrentUICulture);
        }
    }
    /// <summary>
    /// Event data holding a single integer image address that is set once in the constructor.
    /// </summary>
    public class SearchImageEventArgs : System.EventArgs
    {
        private int imageAddress;
        public SearchImageEventArgs(int _imageAddress)
        {
            imageAddress = _imageAddress;
        }
        public int IMAGEADDRESS { get { return imageAddress; } }
    }
    /// <summary>
    /// OnMouseDown fills this with the tile's imageId, so IMAGEINDEX returns that id and not the
    /// INDEX property.
    /// </summary>
    public class CurrentImageEventArg : System.EventArgs
    {
        private int imageIndex;
        public CurrentImageEventArg(int _index)
        {
            imageIndex = _index;
        }
        public int IMAGEINDEX { get { return imageIndex; } }
    }
}
