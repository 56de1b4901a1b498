#region Using

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

#endregion

namespace GraphicControls.Controls.Misc
{
    /// <summary>
    /// Outlook-style bar: a stack of bands, each a button with a panel under it. Only the selected
    /// band's panel is open; it takes the height left by the buttons. Clicking a band's button
    /// selects it and raises OnOutlookBarChangedEventHandler with its index.
    /// </summary>
    [ToolboxItem(true)]
    public class OutlookBar : Panel
    {
        private OutlookBarBandCollection bands;
        private int selectedBand = -1;
        private int buttonHeight = 25;

        public event OutlookBarChangedEventHandler OnOutlookBarChangedEventHandler;

        public OutlookBar()
        {
            bands = new OutlookBarBandCollection(this);
            bands.Changed += new EventHandler(OnBandsChanged);
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public OutlookBarBandCollection Bands
        {
            get { return bands; }
        }

        public int ButtonHeight
        {
            get { return buttonHeight; }
            set { buttonHeight = value; ArrangeBands(); }
        }

        /// <summary>Index of the open band, or -1 when there is none.</summary>
        public int SelectedBand
        {
            get { return selectedBand; }
            set
            {
                if (value < -1 || value >= bands.Count)
                    return;
                bool changed = selectedBand != value;
                selectedBand = value;
                ArrangeBands();
                if (changed && OnOutlookBarChangedEventHandler != null)
                    OnOutlookBarChangedEventHandler(this, new OutlookBarChangedEventArgs(value));
            }
        }

        /// <summary>Called by the band collection when a band is added.</summary>
        internal void AddBand(OutlookBarBand band)
        {
            if (!Controls.Contains(band))
                Controls.Add(band);
            if (selectedBand == -1)
                selectedBand = 0;
            ArrangeBands();
        }

        private void OnBandsChanged(object sender, EventArgs e)
        {
            if (selectedBand >= bands.Count)
                selectedBand = bands.Count - 1;
            ArrangeBands();
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            ArrangeBands();
        }

        /// <summary>
        /// Buttons of the bands above the open one stay at the top, the others at the bottom; the
        /// open band fills the space between.
        /// </summary>
        private void ArrangeBands()
        {
            if (bands == null)
                return;
            int count = bands.Count;
            int open = ClientSize.Height - buttonHeight * Math.Max(count - 1, 0);
            int y = 0;
            for (int i = 0; i < count; i++)
            {
                OutlookBarBand band = bands[i];
                int height = (i == selectedBand) ? Math.Max(open, buttonHeight) : buttonHeight;
                band.SetBounds(0, y, ClientSize.Width, height);
                band.ButtonHeight = buttonHeight;
                band.PanelVisible = (i == selectedBand);
                y += height;
            }
        }
    }

    /// <summary>
    /// The button heading a band of an OutlookBar; a click selects its band.
    /// </summary>
    public class OutlookBarButton : System.Windows.Forms.Button
    {
        internal int index;
        internal OutlookBar outlookBar;

        public OutlookBarButton()
        {
            Dock = DockStyle.Top;
            FlatStyle = FlatStyle.Standard;
            TabStop = false;
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            if (outlookBar != null)
                outlookBar.SelectedBand = index;
        }
    }

    /// <summary>
    /// One band of an OutlookBar: a heading button and a panel holding the band's controls.
    /// </summary>
    [ToolboxItem(false)]
    public class OutlookBarBand : Panel
    {
        internal OutlookBarButton button = new OutlookBarButton();
        private Panel panel = new Panel();
        private int bandIndex;

        public OutlookBarBand()
        {
            panel.Dock = DockStyle.Fill;
            Controls.Add(panel);
            Controls.Add(button);
        }

        public int BandIndex
        {
            get { return bandIndex; }
            set { bandIndex = value; button.index = value; }
        }

        public string ButtonText
        {
            get { return button.Text; }
            set { button.Text = value; }
        }

        public Font ButtonFont
        {
            get { return button.Font; }
            set { button.Font = value; }
        }

        public Color ButtonForeColor
        {
            get { return button.ForeColor; }
            set { button.ForeColor = value; }
        }

        public Color PanelBackColor
        {
            get { return panel.BackColor; }
            set { panel.BackColor = value; }
        }

        public Color PanelForeColor
        {
            get { return panel.ForeColor; }
            set { panel.ForeColor = value; }
        }

        internal int ButtonHeight
        {
            set { button.Height = value; }
        }

        internal bool PanelVisible
        {
            set { panel.Visible = value; }
        }

        /// <summary>Puts the control in the band's panel, filling it.</summary>
        public void AddControl(Control control)
        {
            control.Dock = DockStyle.Fill;
            panel.Controls.Add(control);
        }
    }
}
