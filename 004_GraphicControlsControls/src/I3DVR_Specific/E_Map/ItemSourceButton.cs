/*
 * Represents one map item (a channel, sensor or control) as a popup image-list button in the items
 * source panel, and starts dragging that item onto the map. The constructor builds the shared
 * EMapItem and subscribes to popup image changes, so the item's image index follows the user's
 * choice. A mouse press records the grab point. The next move that reports a different position
 * clears that point; with the left button held in edit mode it also opens a DragNDropEMapItemForm,
 * lets the map control hook its handlers and disables this button while the item is out. The
 * tooltip is switched on only for labels longer than TEXT_LENGTH_FOR_TOOLTIP characters.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using GraphicControls.Controls.Buttons;
using GraphicControls.Utils;

namespace GraphicControls.Controls.PELBETRO_Specific.E_Map
{
    #region ItemSourceButton Implementation
    internal class ItemSourceButton : ButtonImageListPopup
    {
        /// <summary>
        /// Matches the panel's caption cut-off: only labels that get shortened there need a tooltip
        /// to show the full text.
        /// </summary>
        private const int TEXT_LENGTH_FOR_TOOLTIP = 10;
        /// <summary>
        /// The same object is handed to the drag form, so image-index changes made here are seen by
        /// whoever receives the drop.
        /// </summary>
        private EMapItem item;

        private EMapControl eMapControl;
        private ItemsSourcePanel itemsSourcePanel;
        private DragNDropEMapItemForm dndEMapItem;
        private ToolTip toolTip;

        public ItemSourceButton(EMAP_ITEM_TYPE _itemType, int _itemIndex,
            EMapControl _eMapControl, ItemsSourcePanel _itemsSourcePanel)
            : base()
        {
            // Captures the image index at construction (the first image while none is shown yet,
            // as the panel then shows); PopupImageChanged keeps it in step afterwards.
            this.item = new EMapItem(_itemType, _itemIndex, Math.Max(0, this.SelectedImageIndex));
            this.eMapControl = _eMapControl;
            itemsSourcePanel = _itemsSourcePanel;
            this.HidePopUpOnDeactivate = true;
            this.OnPopupImageChanged
                += new GraphicControls.Controls.Misc.ImageListPopupEventHandler(
                    this.PopupImageChanged);

            toolTip = new ToolTip();
            // The tip shows 300 ms after hovering, and ShowAlways lets it appear even when the
            // owning form is not the active window.
            toolTip.InitialDelay = 300;
            toolTip.ReshowDelay = 0;
            toolTip.ShowAlways = true;
        }

        internal EMapItem Item
        {
            get { return this.item; }
        }

        private void PopupImageChanged(object sender, GraphicControls.Controls.Misc.ImageListPopupEventArgs e)
        {
            item.ItemImageIndex = this.SelectedImageIndex;
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
        }

        /// <summary>
        /// Point.Empty means no press is recorded; a press exactly at (0,0) therefore also reads as
        /// none.
        /// </summary>
        private Point dragPos = Point.Empty;

        protected override void OnMouseDown(object sender, MouseEventArgs e)
        {
            base.OnMouseDown(this, e);
            // Only the first press is kept until a mouse move clears it.
            if (dragPos == Point.Empty)
            {
                dragPos = new Point(e.X, e.Y);
            }

        }

        protected override void OnMouseMove(object sender, MouseEventArgs e)
        {
            base.OnMouseMove(sender, e);
            // A move that reports the press point itself is ignored and leaves the recorded point
            // in place.
            if (dragPos == new Point(e.X, e.Y))
                return;
            // The item is held at the press point: on a slow machine the first move handled can
            // come with the pointer already far from the button.
            Point grab = dragPos == Point.Empty ? new Point(e.X, e.Y) : dragPos;
            // Any handled move clears the point, even without the left button, so each drag needs
            // a fresh press.
            dragPos = Point.Empty;

            if (e.Button == MouseButtons.Left)
            {
                if (e.Button == MouseButtons.Left && (int)eMapControl.Mode == (int)EMAP_MODE.EDIT)
                {
                    // The grab point is passed in both client and screen coordinates, and the map
                    // control's screen rectangle is passed as the drop area.
                    this.dndEMapItem = new DragNDropEMapItemForm(grab, this.PointToScreen(grab),
                        this.SelectedImage, this.item,
                        this.itemsSourcePanel,
                        this.eMapControl.RectangleToScreen(
                            eMapControl.ClientRectangle));
                    // The map control wires its drop handlers to the form before the form is
                    // shown.
                    this.eMapControl.InitDnDEventHandlers(this.dndEMapItem);
                    this.dndEMapItem.Visible = true;
                    this.dndEMapItem.Activate();
                    this.dndEMapItem.Focus();
                    // While its item is being dragged or placed, the button stays disabled. Its
                    // DisabledImage comes from the matching "Over" list at the item's image index.
                    this.Enabled = false;
                    this.AllowToggleWhenEnableFalse = true;
                    switch (this.Item.ItemType)
                    {
                        case EMAP_ITEM_TYPE.CHANNEL:
                            this.DisabledImage
                                = EMapControl.cameraImagesOver.Images[
                                this.Item.ItemImageIndex];
                            break;
                        case EMAP_ITEM_TYPE.SENSOR:
                            this.DisabledImage
                                = EMapControl.sensorImagesOver.Images[
                                this.Item.ItemImageIndex];
                            break;
                        case EMAP_ITEM_TYPE.CONTROL:
                            this.DisabledImage
                                = EMapControl.controlImagesOver.Images[
                                this.Item.ItemImageIndex];
                            break;
                    }

                    if (itemsSourcePanel != null)
                    {
                        // Repaints the panel so DrawItemLabel draws this button's caption greyed.
                        itemsSourcePanel.Refresh();
                    }
                }
            }
        }
        /// <summary>
        /// The text is always set, but the tip is active only above 10 characters. For example,
        /// "Camera 12" (9 characters) stays inactive.
        /// </summary>
        public void ItemSourceButton_SetToolTip(string labelText)
        {
            toolTip.SetToolTip(this, labelText);
            if (labelText.Length > TEXT_LENGTH_FOR_TOOLTIP)
            {
                toolTip.Active = true;
            }
            else
            {
                toolTip.Active = false;
            }
        }
    }
    #endregion ItemSourceButton Implementation
}
