/*
 * Shows a fixed dialog with numbered check boxes in two columns, from which the user picks
 * channels, and exposes the choice as a 64-bit mask where bit i stands for box i. Init rebuilds
 * the boxes for a given count, pads an odd count with one hidden disabled box and shrinks the form
 * to fit. SetEnabledChannels then limits which boxes can be changed. Init clears that enabled list
 * and the mask setter only checks listed boxes, so call SetEnabledChannels after Init and before
 * setting CheckedChannelsMask. Changing CurrentUICulture reloads the button images and the title
 * for that culture.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using GraphicControls.Controls.PELBETRO_Specific.Globalization_Interface;

namespace GraphicControls.Controls.PELBETRO_Specific.CopyTo
{
    /// <summary>
    /// Dialog that selects the channels the settings are applied to.
    /// </summary>
    public class CopyToForm : Parent.ParentForm,GlobalizationInterface
    {
        /// <summary>
        /// These fields store the culture UI selected in the application
        /// </summary>
        private System.Globalization.CultureInfo cultureInfo = System.Globalization.CultureInfo.InvariantCulture;
        /// <summary>
        /// Returns the main Assembly of this configuration
        /// </summary>
        private readonly System.Reflection.Assembly resourceAssembly = Resources.ResourcesInterface.Assembly;
        /// <summary>
        /// Graphics resources of this form 
        /// </summary>
        private readonly string graphicResourceSharedFileName = "Resources.Resources.Main_Panel.Setup_Mode.SetupMode";
        /// <summary>
        /// String resources of this form 
        /// </summary>
        private readonly string stringResourceFileName = "Resources.Resources.Main_Panel.Setup_Mode.SetupMode";


        private GraphicControls.Controls.Buttons.ButtonToggle buttonSelectAllItems;
        private GraphicControls.Controls.Buttons.Button buttonOk;
        private GraphicControls.Controls.Buttons.Button buttonCancel;
        private System.Windows.Forms.Panel panelItems;
        /// <summary>
        /// Always holds an even number of boxes, laid out half per column; with an odd channel
        /// count the last box is hidden and disabled padding.
        /// </summary>
        private System.Windows.Forms.CheckBox[] checkBoxItem;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Indices of the boxes the user may change; null means no limit, which the
        /// CheckedChannelsMask setter treats as every channel allowed.
        /// </summary>
        private System.Collections.ArrayList vctEnabledChannel = null;

        public CopyToForm()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            
            // Starts with 64 boxes, one per bit of the mask, until Init replaces them. The array
            // is assigned before CreateCheckBoxItem runs because that method reads its length.
            checkBoxItem = new CheckBox[64];
            for (int i = 0; i < checkBoxItem.GetLength(0); i++)
            {
                checkBoxItem[i] = CreateCheckBoxItem(i);
                panelItems.Controls.Add(checkBoxItem[i]);
            }
        }
        /// <summary>
        /// Places box _index in column-major order: the first half of the array fills the left
        /// column top to bottom, the rest the right column. The array length must already be set
        /// and at least 2, or the half-length divisor is zero.
        /// </summary>
        private CheckBox CreateCheckBoxItem(int _index)
        {
            CheckBox _checkBox = new CheckBox();
            _checkBox.FlatStyle = FlatStyle.Flat;
            int _length = checkBoxItem.Length;
            // The multiply runs before the divide, so the row is index minus column times length
            // over 2. With 64 boxes, index 40 gives column 40/32 = 1, x = 42, row 40 - 32 = 8, y =
            // 192; index 5 gives x = 0, y = 120.
            _checkBox.Location = new Point((_index / (_length / 2)) * 42, ((_index - (_index / (_length / 2)) * _length / 2)) * 24);
            _checkBox.Name = "checkBoxItem" + _index.ToString();
            _checkBox.Size = new Size(34, 21);
            _checkBox.Text = (_index + 1).ToString();
            _checkBox.TextAlign = ContentAlignment.MiddleLeft;
            return _checkBox;
        }

        /// <summary>
        /// Returns and establishes the culture UI
        /// </summary>
        [Browsable(false)]
        public System.Globalization.CultureInfo CurrentUICulture
        {
            get
            {
                return this.cultureInfo;
            }
            set
            {
                // An equal culture name returns early, so resources are not reloaded for the same
                // culture. The value must not be null because its Name is read.
                if (System.String.Compare(this.cultureInfo.Name,value.Name,false,System.Globalization.CultureInfo.InvariantCulture)==0)
                    return;

                this.cultureInfo = value;

                // A new culture reloads every button image and the title.
                this.ApplyCurrentUICulture();
            }
        }
        /// <summary>
        /// Returns and establishes the text of the select all button
        /// </summary>
        public string ItemButtonName
        {
            get
            {
                return buttonSelectAllItems.Text;
            }
            set
            {
                buttonSelectAllItems.Text = value;
            }
        }
        /// <summary>
        /// Returns and establishes the text of the OK button
        /// </summary>
        public string OKButtonName
        {
            get
            {
                return buttonOk.Text;
            }
            set
            {
                buttonOk.Text = value;
            }
        }
        /// <summary>
        /// Returns and establishes the text of the Cancel button
        /// </summary>
        public string CancelButtonName
        {
            get
            {
                return buttonCancel.Text;
            }
            set
            {
                buttonCancel.Text = value;
            }
        }
        /// <summary>
        /// Bit i of the mask mirrors box i. With boxes 0 and 2 checked, the getter returns 1 + 4 =
        /// 5.
        /// </summary>
        public ulong CheckedChannelsMask
        {
            get
            {
                ulong mask =0;
                for (int i = 0; i < checkBoxItem.Length; i++)
                {
                    if (checkBoxItem[i].Checked)
                        mask |= (ulong)((ulong)1 << i);
                }
                return mask;
            }
            set
            {
                for (int i = 0; i < checkBoxItem.Length; i++)
                {
                    // A box is checked only when its bit is set and no enabled list exists or the
                    // list contains its index. For example, value 6 with enabled list {1} checks
                    // box 1 only, and boxes 0 and 2 end unchecked.
                    if ((((long)1) << i & (long)value) != 0 )
                    {
                        if (vctEnabledChannel == null || vctEnabledChannel.Contains(i))
                            checkBoxItem[i].Checked = true;
                        else
                            checkBoxItem[i].Checked = false;
                    }
                    else
                        checkBoxItem[i].Checked = false;
                }
            }
        }

        /// <summary>
        /// Draws a raised 3D border and then the background image, or the back colour, in the
        /// interior inset 2 pixels on each side. All of this goes to an off-screen bitmap that is
        /// copied to the screen in one call.
        /// </summary>
        protected override void OnPaintBackground(System.Windows.Forms.PaintEventArgs pevent)
        {
            System.Drawing.Graphics graphics = pevent.Graphics;
            graphics.PageUnit = GraphicsUnit.Pixel;
            using (Bitmap imageWithControl = new Bitmap(this.Width, this.Height))
            {
                using (Graphics gcontrol = Graphics.FromImage(imageWithControl))
                {
                    ControlPaint.DrawBorder3D(gcontrol, this.ClientRectangle, Border3DStyle.RaisedInner, Border3DSide.All);

                    Rectangle rectInterior = new Rectangle(this.ClientRectangle.X + 2, this.ClientRectangle.Y + 2, this.ClientRectangle.Width - 4,
                                                           this.ClientRectangle.Height - 4);

                    if (this.BackgroundImage != null)
                        gcontrol.DrawImage(this.BackgroundImage, rectInterior);
                    else
                    {
                        using (SolidBrush sbrush = new SolidBrush(this.BackColor))
                            gcontrol.FillRectangle(sbrush, rectInterior);
                    }
                }
                graphics.DrawImage(imageWithControl, 0, 0);
            }
        }

        /// <summary>
        /// Left empty, so nothing is drawn over the background. Because the base method is not
        /// called, the Paint event is not raised either.
        /// </summary>
        protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
        {
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if( components != null )
                    components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region GlobalizationInterface Members
        /// <summary>
        /// Aplica los cambios de idioma
        /// </summary>
        public void ApplyCurrentUICulture()
        {
            // Each button gets four images (normal, hover, pressed, disabled) for the current
            // culture, all from the same shared resource file.
            buttonSelectAllItems.NormalImage  = GraphicControls.Utils.ResourceHelper.LoadBitmap(resourceAssembly,graphicResourceSharedFileName,"select_all1.png",this.CurrentUICulture);
            buttonSelectAllItems.OverImage    = GraphicControls.Utils.ResourceHelper.LoadBitmap(resourceAssembly,graphicResourceSharedFileName,"select_all2.png",this.CurrentUICulture);
            buttonSelectAllItems.PressedImage = GraphicControls.Utils.ResourceHelper.LoadBitmap(resourceAssembly,graphicResourceSharedFileName,"select_all3.png",this.CurrentUICulture);
            buttonSelectAllItems.DisabledImage = GraphicControls.Utils.ResourceHelper.LoadBitmap(resourceAssembly,graphicResourceSharedFileName,"select_all4.png",this.CurrentUICulture);

            buttonCancel.NormalImage   = GraphicControls.Utils.ResourceHelper.LoadBitmap(resourceAssembly,graphicResourceSharedFileName,"cancel1.png",this.CurrentUICulture); 
            buttonCancel.OverImage     = GraphicControls.Utils.ResourceHelper.LoadBitmap(resourceAssembly,graphicResourceSharedFileName,"cancel2.png",this.CurrentUICulture);
            buttonCancel.PressedImage  = GraphicControls.Utils.ResourceHelper.LoadBitmap(resourceAssembly,graphicResourceSharedFileName,"cancel3.png",this.CurrentUICulture);
            buttonCancel.DisabledImage = GraphicControls.Utils.ResourceHelper.LoadBitmap(resourceAssembly,graphicResourceSharedFileName,"cancel4.png",this.CurrentUICulture);

            buttonOk.NormalImage       = GraphicControls.Utils.ResourceHelper.LoadBitmap(resourceAssembly,graphicResourceSharedFileName,"ok_cancel_size1.png",this.CurrentUICulture);
            buttonOk.OverImage         = GraphicControls.Utils.ResourceHelper.LoadBitmap(resourceAssembly,graphicResourceSharedFileName,"ok_cancel_size2.png",this.CurrentUICulture);
            buttonOk.PressedImage      = GraphicControls.Utils.ResourceHelper.LoadBitmap(resourceAssembly,graphicResourceSharedFileName,"ok_cancel_size3.png",this.CurrentUICulture);
            buttonOk.DisabledImage     = GraphicControls.Utils.ResourceHelper.LoadBitmap(resourceAssembly,graphicResourceSharedFileName,"ok_cancel_size4.png",this.CurrentUICulture);

            // The dialog title also comes from that shared resource file.
            this.Text = GraphicControls.Utils.ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "labelApplySettingsTo", this.CurrentUICulture);
        }
        #endregion
        /// <summary>
        /// Positions the dialog, sets the three button captions and clears any enabled list. The
        /// boxes are rebuilt only when the count differs from the current array length.
        /// </summary>
        public void Init(Point _location, int _numberOfItems, string _itemButtonName, string _okButtonName, string _cancelButtonName)
        {
            // An odd count is padded to the next even number so both columns have the same number
            // of rows.
            bool bRemoveLast = (_numberOfItems % 2 == 0 ? false : true);
            vctEnabledChannel = null;
            this.Location = _location;
            // Removes and disposes the old boxes before the array is replaced, so none stay on the
            // panel.
            if (checkBoxItem.Length != _numberOfItems)
            {
                for (int i = 0; i < checkBoxItem.Length; i++)
                {
                    panelItems.Controls.Remove(checkBoxItem[i]);
                    checkBoxItem[i].Dispose();
                    checkBoxItem[i] = null;
                }
                if (bRemoveLast == true)
                    _numberOfItems++;
                checkBoxItem = new CheckBox[_numberOfItems];
                for (int i = 0; i < checkBoxItem.Length; i++)
                {
                    checkBoxItem[i] = CreateCheckBoxItem(i);
                    panelItems.Controls.Add(checkBoxItem[i]);
                }
                // The padding box is the last one; it is hidden and disabled so neither the user
                // nor select-all can check it.
                if (bRemoveLast == true)
                {
                    _numberOfItems--;
                    checkBoxItem[_numberOfItems].Visible = false;
                    checkBoxItem[_numberOfItems].Enabled = false;
                }
                if (checkBoxItem.Length > 0)
                {
                    // Rows are 24 pixels apart (box height 21 plus 3). With 8 boxes, 4 rows need
                    // 96 pixels, so a 320-pixel panel makes the form 224 pixels shorter. The panel
                    // is anchored on all sides and shrinks with it. The form only ever shrinks;
                    // when the rows need more room, the panel scrolls instead.
                    if (panelItems.ClientRectangle.Height > (checkBoxItem.Length / 2) * (checkBoxItem[0].Height + 3))
                        this.Height -= panelItems.ClientRectangle.Height - (checkBoxItem.Length / 2) * (checkBoxItem[0].Height + 3);
                }
            }
            // Keeps OK and Cancel 10 pixels below the panel after any height change.
            buttonOk.Location = new Point(buttonOk.Location.X, panelItems.Location.Y + panelItems.Height + 10);
            buttonCancel.Location = new Point(buttonCancel.Location.X, panelItems.Location.Y + panelItems.Height + 10);
            buttonSelectAllItems.Text = _itemButtonName;
            buttonOk.Text = _okButtonName;
            buttonCancel.Text = _cancelButtonName;
        }
        /// <summary>
        /// Disables every box and then re-enables the listed indices. Elements must be boxed ints
        /// inside the array range, and the list must not be null. Boxes that are already checked
        /// keep their state.
        /// </summary>
        public void SetEnabledChannels(System.Collections.ArrayList _vctEnabledChannel)
        {
            vctEnabledChannel = _vctEnabledChannel;
            for (int i = 0; i < checkBoxItem.Length; i++)
                checkBoxItem[i].Enabled = false;
            for (int i = 0; i < vctEnabledChannel.Count; i++)
            {
                int _index = (int)vctEnabledChannel[i];
                checkBoxItem[_index].Enabled = true;
            }
        }

        /// <summary>
        /// Does nothing extra; the checked boxes stay as they are for CheckedChannelsMask to read.
        /// </summary>
        void buttonOk_Click(object sender, System.EventArgs e)
        {

        }

        void buttonCancel_Click(object sender, System.EventArgs e)
        {

        }

        #region CopyToForm Component Designer generated code
        
        /// <summary>
        /// Builds the buttons and the scrolling panel; the check boxes are added later by the
        /// constructor and Init.
        /// </summary>
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager( typeof( CopyToForm ) );
            this.buttonOk = new GraphicControls.Controls.Buttons.Button();
            this.buttonCancel = new GraphicControls.Controls.Buttons.Button();
            this.buttonSelectAllItems = new GraphicControls.Controls.Buttons.ButtonToggle();
            this.panelItems = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            this.buttonOk.AllowToggleWhenEnableFalse = false;
            this.buttonOk.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.buttonOk.BackColor = System.Drawing.Color.Transparent;
            this.buttonOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOk.DisplayButtonText = "";
            this.buttonOk.DisplayTextColor = System.Drawing.Color.WhiteSmoke;
            this.buttonOk.DragAndDrop = false;
            this.buttonOk.EnableText = false;
            this.buttonOk.ForeColor = System.Drawing.Color.Transparent;
            this.buttonOk.Location = new System.Drawing.Point(21, 376);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.NormalImage = (System.Drawing.Image)(resources.GetObject("buttonOk.NormalImage"));
            this.buttonOk.Size = new System.Drawing.Size(78, 24);
            this.buttonOk.SizeOfFont = 15;
            this.buttonOk.TabIndex = 44;
            this.buttonOk.TextAlignment = System.Drawing.StringAlignment.Center;
            this.buttonOk.TransparencyEnabled = false;
            this.buttonOk.TransparentPoint = new System.Drawing.Point(1, 1);
            this.buttonOk.UseAlphaChannel = false;
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.AllowToggleWhenEnableFalse = false;
            this.buttonCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.buttonCancel.BackColor = System.Drawing.Color.Transparent;
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.DisplayButtonText = "";
            this.buttonCancel.DisplayTextColor = System.Drawing.Color.WhiteSmoke;
            this.buttonCancel.DragAndDrop = false;
            this.buttonCancel.EnableText = false;
            this.buttonCancel.ForeColor = System.Drawing.Color.Transparent;
            this.buttonCancel.Location = new System.Drawing.Point(109, 376);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.NormalImage = (System.Drawing.Image)(resources.GetObject("buttonCancel.NormalImage"));
            this.buttonCancel.Size = new System.Drawing.Size(78, 24);
            this.buttonCancel.SizeOfFont = 15;
            this.buttonCancel.TabIndex = 45;
            this.buttonCancel.TextAlignment = System.Drawing.StringAlignment.Center;
            this.buttonCancel.TransparencyEnabled = false;
            this.buttonCancel.TransparentPoint = new System.Drawing.Point(1, 1);
            this.buttonCancel.UseAlphaChannel = false;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // buttonSelectAllItems
            // 
            this.buttonSelectAllItems.AllowInactive = true;
            this.buttonSelectAllItems.AllowToggleWhenEnableFalse = false;
            this.buttonSelectAllItems.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonSelectAllItems.BackColor = System.Drawing.Color.Transparent;
            this.buttonSelectAllItems.DisplayButtonText = "";
            this.buttonSelectAllItems.DisplayTextColor = System.Drawing.Color.WhiteSmoke;
            this.buttonSelectAllItems.DragAndDrop = false;
            this.buttonSelectAllItems.EnableClick = true;
            this.buttonSelectAllItems.EnableText = false;
            this.buttonSelectAllItems.EnableToggle = true;
            this.buttonSelectAllItems.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
            this.buttonSelectAllItems.ForeColor = System.Drawing.SystemColors.ControlText;
            this.buttonSelectAllItems.Location = new System.Drawing.Point(44, 8);
            this.buttonSelectAllItems.Name = "buttonSelectAllItems";
            this.buttonSelectAllItems.NormalImage = (System.Drawing.Image)(resources.GetObject("buttonSelectAllItems.NormalImage"));
            this.buttonSelectAllItems.NotifyOnInactive = true;
            this.buttonSelectAllItems.Size = new System.Drawing.Size(121, 25);
            this.buttonSelectAllItems.SizeOfFont = 15;
            this.buttonSelectAllItems.TabIndex = 46;
            this.buttonSelectAllItems.TextAlignment = System.Drawing.StringAlignment.Center;
            this.buttonSelectAllItems.TransparencyEnabled = false;
            this.buttonSelectAllItems.TransparentPoint = new System.Drawing.Point(1, 1);
            this.buttonSelectAllItems.UseAlphaChannel = false;
            this.buttonSelectAllItems.Click += new System.EventHandler(this.buttonSelectAllItems_Click);
            // 
            // panelItems
            // 
            this.panelItems.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                | System.Windows.Forms.AnchorStyles.Left)
                | System.Windows.Forms.AnchorStyles.Right)));
            this.panelItems.AutoScroll = true;
            this.panelItems.Location = new System.Drawing.Point(72, 45);
            this.panelItems.Name = "panelItems";
            this.panelItems.Size = new System.Drawing.Size(96, 320);
            this.panelItems.TabIndex = 47;
            // 
            // CopyToForm
            // 
            this.AcceptButton = this.buttonOk;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(208, 408);
            this.Controls.Add(this.panelItems);
            this.Controls.Add(this.buttonSelectAllItems);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CopyToForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Apply Settings To";
            this.Load += new System.EventHandler(this.CopyToForm_Load);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Gives focus to the item panel when the dialog loads instead of to a button.
        /// </summary>
        private void CopyToForm_Load(object sender, System.EventArgs e)
        {
            panelItems.Select();
        }

        /// <summary>
        /// Sets every enabled box to the same state, taken from the select-all toggle. Disabled
        /// boxes, including the hidden padding box, keep their state.
        /// </summary>
        private void buttonSelectAllItems_Click(object sender, System.EventArgs e)
        {
            // When the toggle is not active, the enabled boxes are checked; when it is active,
            // they are cleared.
            bool _bAllChecked = !buttonSelectAllItems.Active;
            for (int i = 0; i < checkBoxItem.GetLength(0); i++)
            {
                if (checkBoxItem[i].Enabled == true)
                    checkBoxItem[i].Checked = _bAllChecked;
            }
            // Returns focus to the panel after the click.
            panelItems.Select();
        }
    }
}
