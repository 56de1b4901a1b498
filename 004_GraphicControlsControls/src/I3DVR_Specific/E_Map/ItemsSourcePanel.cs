/*
 * Lays out source buttons for 64 channels, 32 sensors and 32 controls under three headers; the
 * user drags map items from here onto the map control. Which buttons appear depends on the
 * supported channel count and on enabled-index lists set from outside, and captions come from name
 * lists copied in by GetChannelNames. Each paint recomputes button visibility and draws a centred
 * caption under every shown button, truncated with a tooltip when long, or greyed with a faded
 * image when the button is disabled. The map control calls HideSourceItem, ShowSourceItem and
 * ShowAllSourceItems as items are placed and removed, and calls OnEMapItemDropped when a drag ends
 * over this panel. Calls from other threads for channels and names are marshalled with Invoke.
 * EMapItem and DragNDropEMapItem carry an item and its drop data between these controls.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Globalization;
using System.Reflection;

using GraphicControls.Controls.PELBETRO_Specific.Parent;
using GraphicControls.Controls.PELBETRO_Specific.Globalization_Interface;

using GraphicControls.Controls.Buttons;
using Resources;

using GraphicControls.Utils;

namespace GraphicControls.Controls.PELBETRO_Specific.E_Map
{
    internal class ItemsSourcePanel : ParentPanel, GlobalizationInterface
    {
        /// <summary>
        /// Captions longer than this are cut to this many characters plus "...".
        /// </summary>
        private const int MAXIMUM_TEXT_LENGTH = 10;
		#region User_Variables
		public delegate void SetEnabledChannelDelegate(object sender,System.Collections.ArrayList _vctEnabledChannel);
		public delegate void ThreadGetChannelNamesDelegate(System.Collections.ArrayList arrNames,System.Collections.ArrayList arrControls,System.Collections.ArrayList arrSensors);
		#endregion

		#region UI_Variables
		/// <summary>
		/// Channel buttons with an index at or above this are skipped by DrawItemLabel and hidden
		/// by ShowAllSourceItems. It stays 0 until SetSupportedChannels is called.
		/// </summary>
		private int nTotalSupportedChannels;
		private EMapControl eMapControl;

        #region Header_Label_Variables

        private Label channelHeaderLabel;
        private Label sensorHeaderLabel;
        private Label controlHeaderLabel;

        #endregion
        #endregion

        #region Thread Function Variables
        /// <summary>
        /// RequestSetEnabledChannels runs this delegate on the UI thread when called from another
        /// thread.
        /// </summary>
        public SetEnabledChannelDelegate SetEnabledChannelHandler;

		private ThreadGetChannelNamesDelegate GetChannelNamesDelegate;
		#endregion

		#region Globalization_Variables
		private CultureInfo cultureInfo = CultureInfo.InvariantCulture;
		private readonly Assembly resourceAssembly = ResourcesInterface.Assembly;
		private readonly string stringResourceFileName
			= @"Resources.Resources.Main_Panel.Setup_Mode.EMap_Setup.EMapSetup";
		#endregion
		#region Display_Variables icon list
		private Point autoScrollPositionOld = new Point(0,0);
		/// <summary>
		/// Prefixes for default captions; they stay empty until ApplyCurrentUICulture loads them.
		/// </summary>
		string strChannel = string.Empty;
		string strControl = string.Empty;
		string strSensor = string.Empty;
		#endregion
		/// <summary>
		/// The array lengths fix how many buttons are built: 64 channels in two columns of 32, and
		/// one column of 32 each for sensors and controls.
		/// </summary>
		private ItemSourceButton[] channelSourceButton = new ItemSourceButton[64];
        private ItemSourceButton[] sensorSourceButton = new ItemSourceButton[32];
        private ItemSourceButton[] controlSourceButton = new ItemSourceButton[32];

		/// <summary>
		/// These lists hold item indices as boxed ints. Contains compares them by value, so the
		/// entries must be int for a match.
		/// </summary>
		private ArrayList vctEnabledChannel = new ArrayList();
		private ArrayList vctEnabledSensor = new ArrayList();
		private ArrayList vctEnabledControl = new ArrayList();

		/// <summary>
		/// Indexed by item index, so each list needs an entry for every index whose button is
		/// shown, or the indexer throws.
		/// </summary>
		private ArrayList channelNames = new ArrayList();
		private ArrayList controlNames = new ArrayList();
		private ArrayList sensorNames = new ArrayList();
        #region Constructor
        public ItemsSourcePanel(EMapControl _eMapControl)
        {
            // The panel paints itself, double buffered, and redraws fully on resize.
            this.SetStyle(
                ControlStyles.UserPaint |
                ControlStyles.ResizeRedraw |
                ControlStyles.AllPaintingInWmPaint |
                ControlStyles.DoubleBuffer,
                true);

            this.eMapControl = _eMapControl;

            this.AutoScroll = true;
            // With auto scroll, a 32-row column that is taller than the panel can be scrolled,
            // with 16 pixels of margin below the last row.
            this.AutoScrollMargin = new Size(0, 16);
            this.SuspendLayout();

            channelHeaderLabel = new Label();
            // These English header texts are replaced when ApplyCurrentUICulture runs.
            channelHeaderLabel.Text = "Channels:";
            channelHeaderLabel.Font = new Font(
            "Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point,
                ((System.Byte)(204)));

            SizeF stringSize = new SizeF();
            // Measured on a bitmap: a window made for the panel before it has a parent stays, under
            // Mono, outside the map control once the panel is added to it.
            using (Graphics g = Graphics.FromImage(new Bitmap(1, 1)))
            {
                stringSize = g.MeasureString(channelHeaderLabel.Text, channelHeaderLabel.Font);

                // The header is centred near x = 68. For a 60-pixel-wide text, 56 - (30 - 12) =
                // 38.
                channelHeaderLabel.Location = new Point(56 - ((int)(stringSize.Width / 2) - 12), 8);
                channelHeaderLabel.Size = new System.Drawing.Size(
                    (int)Math.Ceiling(stringSize.Width),
                    (int)Math.Ceiling(stringSize.Height));
                this.Controls.Add(channelHeaderLabel);
                // Each Create method adds its button to Controls, so the buttons come after their
                // header label.
                for (int index = 0; index < channelSourceButton.Length; index++)
                {
                    channelSourceButton[index] = CreateChannelButton(index);
                }

                sensorHeaderLabel = new Label();
                controlHeaderLabel = new Label();
                sensorHeaderLabel.Text = "Sensors:";
                sensorHeaderLabel.Font = new Font(
                    "Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point,
                    ((System.Byte)(204)));
                stringSize = g.MeasureString(sensorHeaderLabel.Text, sensorHeaderLabel.Font);

                controlHeaderLabel.Text = "Controls:";
                controlHeaderLabel.Font = new Font(
                    "Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point,
                    ((System.Byte)(204)));
                stringSize = g.MeasureString(controlHeaderLabel.Text, controlHeaderLabel.Font);

                // Same pattern centred near x = 168: 160 - (w / 2 - 8).
                sensorHeaderLabel.Location = new Point(160 - ((int)(stringSize.Width / 2) - 8), 8);
                sensorHeaderLabel.Size = new System.Drawing.Size(
                    (int)Math.Ceiling(stringSize.Width) + 5,
                    (int)Math.Ceiling(stringSize.Height));
                this.Controls.Add(sensorHeaderLabel);
                for (int index = 0; index < sensorSourceButton.Length; index++)
                {
                    sensorSourceButton[index] = CreateSensorButton(index);
                }
            }
            // Centred near x = 236 using the last measured size.
            controlHeaderLabel.Location = new Point(228 - ((int)(stringSize.Width / 2) - 8), 8);
            controlHeaderLabel.Size = new System.Drawing.Size(
                (int)Math.Ceiling(stringSize.Width),
                (int)Math.Ceiling(stringSize.Height));
            this.Controls.Add(controlHeaderLabel);
            for (int index = 0; index < controlSourceButton.Length; index++)
            {
                controlSourceButton[index] = CreateControlButton(index);
            }
            this.ResumeLayout();
            this.Refresh();

			// Delegates created once so Invoke can call back onto the UI thread.
			this.SetEnabledChannelHandler = new SetEnabledChannelDelegate(OnSetEnabledChannelHandler);

			this.GetChannelNamesDelegate = new ThreadGetChannelNamesDelegate(GetChannelNamesFunction);
        }

        private ItemSourceButton CreateChannelButton(int _index)
        {
            ItemSourceButton channelSourceButton
                = new ItemSourceButton(EMAP_ITEM_TYPE.CHANNEL, _index, this.eMapControl, this);
            channelSourceButton.ImagesInRow = 8;
            channelSourceButton.Name = "channelSourceButton" + _index.ToString();
            channelSourceButton.PopupImageList = EMapControl.cameraImageSource;
            channelSourceButton.SelectedImageIndex = 0;
            // Column is index / 32 and row is index % 32. For example, index 40 lands in column 1,
            // row 8: x = (width + 32) + 24, y = 8 * (height + 16) + 32.
            channelSourceButton.Location = new Point((_index / 32) * (channelSourceButton.Size.Width + 32) + 24,
            (_index - (_index / 32) * 32) * (channelSourceButton.Size.Height + 16) + 32);
            channelSourceButton.TransparencyEnabled = false;
            channelSourceButton.TransparentPoint = new Point(1,1);
            channelSourceButton.MouseDown += new MouseEventHandler(ItemSourceButton_MouseDown);
            this.Controls.Add(channelSourceButton);
            return channelSourceButton;
        }

        private ItemSourceButton CreateSensorButton(int _index)
        {
            ItemSourceButton sensorSourceButton
                = new ItemSourceButton(EMAP_ITEM_TYPE.SENSOR, _index, this.eMapControl, this);
            sensorSourceButton.Name = "sensorSourceButton" + _index.ToString();
            sensorSourceButton.PopupImageList = EMapControl.sensorImageSource;
            sensorSourceButton.SelectedImageIndex = 0;

            // Sensors use a single column at x = width + 144, one row per index.
            sensorSourceButton.Location = new Point(((sensorSourceButton.Size.Width)) + 32 + 16 + 96,
                _index * (sensorSourceButton.Size.Height + 16) + 32);
            sensorSourceButton.MouseDown += new MouseEventHandler(ItemSourceButton_MouseDown);
            this.Controls.Add(sensorSourceButton);
            return sensorSourceButton;
        }

        private ItemSourceButton CreateControlButton(int _index)
        {
            ItemSourceButton controlSourceButton
                = new ItemSourceButton(EMAP_ITEM_TYPE.CONTROL, _index, this.eMapControl, this);
            controlSourceButton.Name = "controlSourceButton" + _index.ToString();
            controlSourceButton.PopupImageList = EMapControl.controlImageSource;
            controlSourceButton.SelectedImageIndex = 0;

            // Controls use a single column at x = width + 212.
            controlSourceButton.Location = new Point(((controlSourceButton.Size.Width)) + 32 + 16 + 164,
                _index * (controlSourceButton.Size.Height + 16) + 32);
            controlSourceButton.MouseDown += new MouseEventHandler(ItemSourceButton_MouseDown);
            this.Controls.Add(controlSourceButton);
            return controlSourceButton;
        }
        #endregion

        #region User Functions
        #region Globalization_Function
		public CultureInfo CurrentUICulture
		{
			get { return this.cultureInfo; }
			set
			{
				// A culture with the same name, compared case-sensitively, returns early without
				// reloading the strings.
				if (string.Compare(this.cultureInfo.Name, value.Name, false,
					CultureInfo.InvariantCulture) == 0)
				{
					return;
				}

				this.cultureInfo = value;
				ApplyCurrentUICulture();
			}
		}
        #endregion
		#region Display_Function
        private void ItemSourceButton_MouseDown(object Sender, MouseEventArgs e)
        {
            ItemSourceButton ibtnSender = (ItemSourceButton)Sender;
        }

        /// <summary>
        /// Returns a dragged item to its source button when the drop lands on this panel. The hit
        /// area is the client rectangle, widened by 20 pixels when the vertical scroll bar shows
        /// and grown by one pixel on each side.
        /// </summary>
        internal void OnEMapItemDropped(object Sender, DragNDropEMapItem e)
        {
            Rectangle clientRectExDrop = this.ClientRectangle;
            if (this.VScroll)
                clientRectExDrop.Width += 20;

            clientRectExDrop.X -= 1;
            clientRectExDrop.Y -= 1;
            clientRectExDrop.Width += 2;
            clientRectExDrop.Height += 2;
            // DragNDropPoint is in screen coordinates, so it is converted to client coordinates
            // first.
            if (clientRectExDrop.Contains(this.PointToClient(e.DragNDropPoint)))
            {
                // The first button matching both item type and index is re-enabled, gets the
                // dropped image index back and stops the search.
                foreach (Control ctrl in this.Controls)
                {
                    ItemSourceButton ibtnDropped;
                    if (ctrl is ItemSourceButton)
                    {
                        ibtnDropped = (ItemSourceButton)ctrl;
                        if (ibtnDropped.Item.ItemIndex == e.Item.ItemIndex
                            && ibtnDropped.Item.ItemType == e.Item.ItemType)
                        {
                            ibtnDropped.Visible = true;
                            ibtnDropped.Enabled = true;
                            ibtnDropped.SelectedImageIndex
                                = e.Item.ItemImageIndex;
                            this.Refresh();
                            break;
                        }
                    }
                }
            }
            // Focus returns to the panel whether or not the drop hit it.
            this.Select();
        }

        /// <summary>
        /// Composes background, separators and captions in an offscreen bitmap, then copies it in
        /// one draw through a Graphics from CreateGraphics. OnPaint draws the same content on
        /// e.Graphics.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs pevent)
        {
            Graphics g = this.CreateGraphics();
            g.PageUnit = GraphicsUnit.Pixel;

            Bitmap bitmap = new Bitmap(this.Width, this.Height);
            Graphics g2 = Graphics.FromImage(bitmap);
            if (this.BackgroundImage != null)
            {
                g2.DrawImage(this.BackgroundImage, this.ClientRectangle);
            }
            else
            {
                using (SolidBrush sb = new SolidBrush(this.BackColor))
                {
                    g2.FillRectangle(sb, this.ClientRectangle);
                }
            }

            // Bump lines start at x = 132 and x = 200 and run from y = 16 to 16 pixels above the
            // bottom.
            ControlPaint.DrawBorder3D(g2,
                new Rectangle(132, 16, 132, ClientRectangle.Height - 32),
                Border3DStyle.Bump,
                Border3DSide.Left);
            ControlPaint.DrawBorder3D(g2,
                new Rectangle(200, 16, 200, ClientRectangle.Height - 32),
                Border3DStyle.Bump,
                Border3DSide.Left);


            DrawItemLabel(g2);

            g.DrawImage(bitmap, 0, 0);
            bitmap.Dispose();
            g2.Dispose();
            g.Dispose();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            if (this.BackgroundImage != null)
            {
                e.Graphics.DrawImage(this.BackgroundImage, this.ClientRectangle);
            }
            else
            {
                using (SolidBrush sb = new SolidBrush(this.BackColor))
                {
                    e.Graphics.FillRectangle(sb, this.ClientRectangle);
                }
            }
            ControlPaint.DrawBorder3D(e.Graphics,
                new Rectangle(132, 16, 132, ClientRectangle.Height - 32),
                Border3DStyle.Bump,
                Border3DSide.Left);
            ControlPaint.DrawBorder3D(e.Graphics,
                new Rectangle(200, 16, 200, ClientRectangle.Height - 32),
                Border3DStyle.Bump,
                Border3DSide.Left);

            DrawItemLabel(e.Graphics);
        }
        #endregion
        
		#region Globalization Function
        /// <summary>
        /// Header labels and caption prefixes are loaded from the same three resource keys under
        /// the current culture.
        /// </summary>
        public void ApplyCurrentUICulture()
        {
            channelHeaderLabel.Text = ResourceHelper.LoadString(resourceAssembly, stringResourceFileName
                , "strHeaderLabelChannel", CurrentUICulture);
             controlHeaderLabel.Text = ResourceHelper.LoadString(resourceAssembly, stringResourceFileName
                , "strHeaderLabelControl", CurrentUICulture);
             sensorHeaderLabel.Text = ResourceHelper.LoadString(resourceAssembly, stringResourceFileName
                , "strHeaderLabelSensor", CurrentUICulture);
			strChannel = ResourceHelper.LoadString(resourceAssembly, stringResourceFileName
				, "strHeaderLabelChannel", CurrentUICulture);
			strControl = ResourceHelper.LoadString(resourceAssembly, stringResourceFileName
				, "strHeaderLabelControl", CurrentUICulture);
			strSensor = ResourceHelper.LoadString(resourceAssembly, stringResourceFileName
				, "strHeaderLabelSensor", CurrentUICulture);
        }
        #endregion
        #endregion

        /// <summary>
        /// Decides each source button's visibility from the enabled lists and draws its caption.
        /// Visibility changes therefore take effect when the panel paints, not when the lists are
        /// set.
        /// </summary>
        private void DrawItemLabel(Graphics _g)
		{
			int channelName;
			int sensorName;
			int controlName;
			ItemSourceButton ibtnSrc;
			foreach (Control ctrl in this.Controls)
			{
				if (ctrl is ItemSourceButton)
				{
					ibtnSrc = (ItemSourceButton)ctrl;
					string strItemText = "";
					switch (ibtnSrc.Item.ItemType)
					{
						case EMAP_ITEM_TYPE.CHANNEL:
							channelName = (int)ibtnSrc.Item.ItemIndex;
							// An enabled channel is shown, and a channel missing from the list is
							// hidden and gets no caption.
							if(channelName < nTotalSupportedChannels)
							{
								bool bContainValue = this.vctEnabledChannel.Contains((int)channelName);
								if(true == bContainValue)
								{
									ibtnSrc.Visible = true;
								}
								else
								{
									ibtnSrc.Visible = false;
									continue;
								}
							}
							else if(channelName >= nTotalSupportedChannels)
							{
								continue;
							}
							
							// An empty name falls back to prefix plus the 1-based index. For
							// example, channel index 4 becomes strChannel + "5", or just "5"
							// before any culture is applied.
							if(channelNames[ibtnSrc.Item.ItemIndex].ToString() == null 
								|| channelNames[ibtnSrc.Item.ItemIndex].ToString().Length == 0)
							{
								strItemText = strChannel + (ibtnSrc.Item.ItemIndex + 1).ToString();
							}
							else
							{
								strItemText = (string)channelNames[ibtnSrc.Item.ItemIndex].ToString();
							}

							break;
						
						case EMAP_ITEM_TYPE.SENSOR:
							sensorName = (int)ibtnSrc.Item.ItemIndex;
							
							// Sensors and controls have no supported-count limit, only membership
							// in their enabled lists.
							if(vctEnabledSensor.Contains((int)sensorName))
							{
								ibtnSrc.Visible = true;
							}
							else
							{
								ibtnSrc.Visible = false;
								continue;
							}
							if(sensorNames[ibtnSrc.Item.ItemIndex].ToString() == null 
								|| sensorNames[ibtnSrc.Item.ItemIndex].ToString().Length == 0)
							{
								strItemText = strSensor + (ibtnSrc.Item.ItemIndex + 1).ToString();
							}
							else
							{
								strItemText = (string)sensorNames[ibtnSrc.Item.ItemIndex].ToString();
							}
							break;
						
						case EMAP_ITEM_TYPE.CONTROL:
							controlName = (int)ibtnSrc.Item.ItemIndex;
							
							if(vctEnabledControl.Contains((int)controlName))
							{
								ibtnSrc.Visible = true;
							}
							else
							{
								ibtnSrc.Visible = false;
								continue;
							}
							if(controlNames[ibtnSrc.Item.ItemIndex].ToString() == null 
								|| controlNames[ibtnSrc.Item.ItemIndex].ToString().Length == 0)
							{
								strItemText = strControl + (ibtnSrc.Item.ItemIndex + 1).ToString();
							}
							else
							{
								strItemText = (string)controlNames[ibtnSrc.Item.ItemIndex].ToString();
							}
							break;
					}

                    // The tooltip gets the full text before truncation.
                    ibtnSrc.ItemSourceButton_SetToolTip(strItemText);
                    if (strItemText.Length > MAXIMUM_TEXT_LENGTH)
                    {
                        // Remove keeps the first 10 characters. For example, "Front Door Camera"
                        // becomes "Front Door...".
                        strItemText = strItemText.Remove(MAXIMUM_TEXT_LENGTH);
                        strItemText += "...";
                    }

                    SizeF stringSize = _g.MeasureString(strItemText, this.Font);
                    // The caption is centred under the button at its bottom edge. For a button at
                    // Left 24 and 48 wide, with text 60 wide: 24 - (30 - 24) = 18.
                    PointF drawPointf = new PointF(ibtnSrc.Left - ((int)(stringSize.Width / 2) - ibtnSrc.ClientRectangle.Width / 2), ibtnSrc.Bottom);

					if (true == ctrl.Enabled)
					{
						using (SolidBrush fontBrush = new SolidBrush(this.ForeColor))
						{
							_g.DrawString(strItemText, this.Font, fontBrush, drawPointf);
						}
					}
					else
					{
						// A disabled button is painted as a two-colour faded copy of its selected
						// image over its own bounds, with its caption in GrayText.
						_g.DrawImage(DrawHelper.BitmapTo2Colored(ibtnSrc.SelectedImage,
							0.5f,Color.WhiteSmoke,SystemColors.GrayText),
                            new Rectangle(ibtnSrc.Location.X,ibtnSrc.Location.Y,ibtnSrc.Width,ibtnSrc.Height));
						using (SolidBrush disabledBrush
							= new SolidBrush(SystemColors.GrayText))
						{
							_g.DrawString(strItemText, this.Font, disabledBrush, drawPointf);
						}
					}
				}
			}
		}

        #region EMapPortal Functions
        /// <summary>
        /// Finds the button matching the item's type and index. The button stays visible but takes
        /// the item's image index, shows the "Over" image as its normal image and is disabled, so
        /// painting draws it greyed.
        /// </summary>
        internal void HideSourceItem(EMapItem _item)
        {
            foreach (Control ctrl in this.Controls)
            {
                if (ctrl is ItemSourceButton)
                {
                    ItemSourceButton ibtnSrc = (ItemSourceButton)ctrl;
                    if (ibtnSrc.Item.ItemIndex == _item.ItemIndex
                        && ibtnSrc.Item.ItemType == _item.ItemType)
                    {
                        ibtnSrc.Visible = true;
                        ibtnSrc.SelectedImageIndex
                            = _item.ItemImageIndex;
                        ibtnSrc.Item.ItemImageIndex = _item.ItemImageIndex;
                        switch (_item.ItemType)
                        {
                            case EMAP_ITEM_TYPE.CHANNEL:
                                ibtnSrc.NormalImage = EMapControl.cameraImagesOver.Images[_item.ItemImageIndex];
                                break;
                            case EMAP_ITEM_TYPE.SENSOR:
                                ibtnSrc.NormalImage = EMapControl.sensorImagesOver.Images[_item.ItemImageIndex];
                                break;
                            case EMAP_ITEM_TYPE.CONTROL:
                                ibtnSrc.NormalImage = EMapControl.controlImagesOver.Images[_item.ItemImageIndex];
                                break;
                        }
                        ibtnSrc.Enabled = false;
                    }
                }
            }
        }

        /// <summary>
        /// Undoes HideSourceItem for the matching button: it takes the item's image index, shows
        /// the "Normal" image at that index and is enabled again.
        /// </summary>
        internal void ShowSourceItem(EMapItem _item)
        {
            foreach (Control ctrl in this.Controls)
            {
                if (ctrl is ItemSourceButton)
                {
                    ItemSourceButton ibtnSrc = (ItemSourceButton)ctrl;
                    if (ibtnSrc.Item.ItemIndex == _item.ItemIndex
                        && ibtnSrc.Item.ItemType == _item.ItemType)
                    {

                        ibtnSrc.Visible = true;
                        ibtnSrc.SelectedImageIndex
                          = _item.ItemImageIndex;
                        switch (_item.ItemType)
                        {
                            case EMAP_ITEM_TYPE.CHANNEL:
                                ibtnSrc.NormalImage = EMapControl.cameraImagesNormal.Images[ibtnSrc.SelectedImageIndex];
                                break;
                            case EMAP_ITEM_TYPE.SENSOR:
                                ibtnSrc.NormalImage = EMapControl.sensorImagesNormal.Images[ibtnSrc.SelectedImageIndex];
                                break;
                            case EMAP_ITEM_TYPE.CONTROL:
                                ibtnSrc.NormalImage = EMapControl.controlImagesNormal.Images[ibtnSrc.SelectedImageIndex];
                                break;
                        }

                        ibtnSrc.Enabled = true;
                    }
                }
            }
        }

        /// <summary>
        /// Makes every button visible and enabled with its "Normal" image at its current selected
        /// index. Channels at or above the supported count are hidden again.
        /// </summary>
        internal void ShowAllSourceItems()
        {
            foreach (Control ctrl in this.Controls)
            {
                if (ctrl is ItemSourceButton)
                {
                    ctrl.Visible = true;
                    ItemSourceButton ibtnSrc = (ItemSourceButton)ctrl;
                    switch (ibtnSrc.Item.ItemType)
                    {
						case EMAP_ITEM_TYPE.CHANNEL:
							int cnlName = (int)ibtnSrc.Item.ItemIndex;
							if(cnlName >= nTotalSupportedChannels)
							{
								ctrl.Visible = false;
							}
							ibtnSrc.NormalImage = EMapControl.cameraImagesNormal.Images[ibtnSrc.SelectedImageIndex];
							break;
                        case EMAP_ITEM_TYPE.SENSOR:
                            ibtnSrc.NormalImage = EMapControl.sensorImagesNormal.Images[ibtnSrc.SelectedImageIndex];
                            break;
                        case EMAP_ITEM_TYPE.CONTROL:
                            ibtnSrc.NormalImage = EMapControl.controlImagesNormal.Images[ibtnSrc.SelectedImageIndex];
                            break;
                    }
                    ibtnSrc.Enabled = true;
                }
            }
        }
        #endregion
		/// <summary>
		/// Only stores the count; the effect appears on the next paint.
		/// </summary>
		public void SetSupportedChannels(int supportedChannelNumber)
		{
			this.nTotalSupportedChannels = supportedChannelNumber;
		}

		#region Thread Functions
		/// <summary>
		/// Keeps the caller's list object itself, so later changes to that list show up on the next
		/// paint.
		/// </summary>
		private void OnSetEnabledChannelHandler(object sender,System.Collections.ArrayList _vctEnabledChannel)
		{
			this.vctEnabledChannel = _vctEnabledChannel;
		}

		/// <summary>
		/// Invoke blocks until the UI thread has stored the list. If the handler is null, a call
		/// from another thread does nothing.
		/// </summary>
		public void RequestSetEnabledChannels(System.Collections.ArrayList _vctEnabledChannel)
		{
			if(this.InvokeRequired)
			{
				if(SetEnabledChannelHandler != null)
				{
					this.Invoke(SetEnabledChannelHandler,new object[]{this,_vctEnabledChannel});
				}
			}
			else
			{
				OnSetEnabledChannelHandler(this,_vctEnabledChannel);
			}
		}

		/// <summary>
		/// Stores both list objects as given; they are read on the next paint.
		/// </summary>
		public void SetEnabledSensorControls(System.Collections.ArrayList _vctEnabledSensor
			,System.Collections.ArrayList _vctEnabledControl)
		{
			this.vctEnabledSensor = _vctEnabledSensor;
			this.vctEnabledControl = _vctEnabledControl;
		}

		/// <summary>
		/// Despite the name, this replaces the stored names. Calls from another thread are run
		/// synchronously on the UI thread.
		/// </summary>
		public void GetChannelNames(System.Collections.ArrayList arrNames,System.Collections.ArrayList arrControls,System.Collections.ArrayList arrSensors)
		{
			if(this.InvokeRequired)
			{
				if(GetChannelNamesDelegate != null)
				{
					this.Invoke(GetChannelNamesDelegate,new object[]{arrNames,arrControls,arrSensors});
				}
			}
			else
			{
				this.GetChannelNamesFunction(arrNames,arrControls,arrSensors);
			}
		}

		/// <summary>
		/// Copies the elements rather than the lists, so the caller may change its lists
		/// afterwards. The argument order is channels, then controls, then sensors.
		/// </summary>
		public void GetChannelNamesFunction(System.Collections.ArrayList arrNames,System.Collections.ArrayList arrControls,System.Collections.ArrayList arrSensors)
		{
			channelNames.Clear();
			foreach(object obj in arrNames)
			{
				channelNames.Add(obj);
			}
			controlNames.Clear();
			foreach(object obj in arrControls)
			{
				controlNames.Add(obj);
			}
			sensorNames.Clear();
			foreach(object obj in arrSensors)
			{
				sensorNames.Add(obj);
			}
		}
		#endregion
	}
	
	/// <summary>
	/// Identifies a map item by type and index, which are fixed at construction. Its image index
	/// and position relative to the map can change.
	/// </summary>
	public class EMapItem
	{
		private EMAP_ITEM_TYPE itemType;
		private int itemIndex;
		private int itemImageIndex;
		private Point itemRelativePosition = new Point(0, 0);
		
		public EMapItem(EMAP_ITEM_TYPE _itemType, int _itemIndex, int _itemImageIndex)
		{
			this.itemType = _itemType;
			this.itemIndex = _itemIndex;
			this.itemImageIndex = _itemImageIndex;
		}
		
		public EMAP_ITEM_TYPE ItemType
		{
			get { return this.itemType; }
		}
		
		public int ItemIndex
		{
			get { return this.itemIndex; }
		}
		
		public int ItemImageIndex
		{
			get { return this.itemImageIndex; }
			set
			{
				if (this.itemImageIndex != value)
				{
					this.itemImageIndex = value;
				}
			}
		}
		
		public Point ItemRelativePosition
		{
			get { return this.itemRelativePosition; }
			set
			{
				if (this.itemRelativePosition != value)
				{
					this.itemRelativePosition = value;
				}
			}
		}
	}
	
	/// <summary>
	/// Event data for a drag ending: the item, the drop point, an offset, the source point and the
	/// source control.
	/// </summary>
	internal class DragNDropEMapItem : EventArgs
	{
		private EMapItem item;
		private Point dndPoint;
		private Point dndPointOffset;
		private Control sourceControl;
		private Point sourcePoint;
		
		public DragNDropEMapItem(EMapItem _item, Point _dndPoint,
			Point _dndPointOffset, Point _sourcePoint,
			Control _sourceControl)
		{
			this.item = _item;
			this.dndPoint = _dndPoint;
			this.dndPointOffset = _dndPointOffset;
			this.sourceControl = _sourceControl;
			this.sourcePoint = _sourcePoint;
		}
		
		public EMapItem Item
		{
			get { return this.item; }
		}
		
		/// <summary>
		/// Read as screen coordinates by OnEMapItemDropped.
		/// </summary>
		public Point DragNDropPoint
		{
			get { return this.dndPoint; }
		}
		
		public Point DragNDropPointOffset
		{
			get { return this.dndPointOffset; }
		}
		
		public Point SourcePoint
		{
			get { return this.sourcePoint; }
		}
		
		public Control SourceControl
		{
			get { return this.sourceControl; }
		}
	}
}
