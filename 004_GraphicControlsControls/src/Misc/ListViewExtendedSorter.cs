/*
 * Adds column-click sorting to a WinForms ListView, together with a sort arrow in the header and a
 * shaded background behind the sorted column in Details view. Assigning ListView installs a
 * ListViewItemComparer as the item sorter and hooks ColumnClick. It also attaches a NativeWindow
 * that passes every window message to this component's WndProc after the list view's own handling.
 * Column clicks update SortColumn and Sorting, and the Sorting setter redraws the header arrow and
 * re-sorts the items. Shading is drawn in two ways: erase-background messages fill the column
 * band, and reflected custom-draw notifications recolor the items and sub-items.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Collections;
using CSEnvironment;

namespace GraphicControls.Controls.Misc
{
    /// <summary>
    /// Summary description for ListViewExtendedSorter.
    /// </summary>
    [ToolboxItem(true)]
    [DesignTimeVisible(true)]
    public class ListViewExtendedSorter : Component
    {
        #region StringComparer
        /// <summary>
        /// Case-sensitive comparison of sub-item text under the invariant culture. One shared
        /// instance is the fallback for every column that has no comparer of its own.
        /// </summary>
        private class StringComparer : IListViewComparer
        {
            public int OnCompare(string x, string y)
            {
                return String.Compare(x, y, false, System.Globalization.CultureInfo.InvariantCulture);
            }
        }
        #endregion
        #region ListViewItemComparer
        /// <summary>
        /// Holds no sort state of its own. SortColumn, Sorting and the comparer array are read from
        /// the owning component on every call, so changing them takes effect at the next Sort
        /// without replacing this object.
        /// </summary>
        private class ListViewItemComparer : IComparer
        {
            private ListViewExtendedSorter listView;
            public ListViewItemComparer(ListViewExtendedSorter listView)
            {
                this.listView = listView;
            }
            public int Compare(object x, object y)
            {
                // With no sort column the items keep their order (equal), so a sort before the
                // column is chosen does not fail on a comparer that contradicts itself.
                if (listView.SortColumn < 0)
                {
                    return 0;
                }

                // Are there item comparers defined?
                IListViewComparer comparer;
                // A per-column comparer is used only when the array exists, is long enough to
                // index SortColumn, and has a non-null entry there. For example, an array of
                // length 2 with SortColumn 3 falls back to the default string comparer.
                if (listView.comparer != null && listView.SortColumn < listView.comparer.Length && listView.comparer[listView.SortColumn] != null)
                {
                    comparer = listView.comparer[listView.SortColumn];
                }
                else
                {
                    comparer = ListViewExtendedSorter.defaultComparer;
                }

                // Items that lack the sorted sub-item sort before items that have it, and two such
                // items compare equal. E.g. with SortColumn 2, where x has 2 sub-items and y has
                // 3, x gives 2 >= 2 and y gives 2 >= 3 false, so -1. These early returns come
                // before the descending negation, so such items stay first in both orders.
                if (listView.SortColumn >= ((ListViewItem)x).SubItems.Count)
                {
                    return (listView.SortColumn >= ((ListViewItem)y).SubItems.Count) ? 0 : -1;
                }
                if (listView.SortColumn >= ((ListViewItem)y).SubItems.Count)
                {
                    return 1;
                }

                // Execute comparison
                int xy = comparer.OnCompare(((ListViewItem)x).SubItems[listView.SortColumn].Text,
                    ((ListViewItem)y).SubItems[listView.SortColumn].Text);

                // Return value depends on sort order
                if (listView.Sorting == SortOrder.Descending)
                {
                    // Descending just negates the comparer result. If "a" against "b" gives a
                    // negative value, it becomes positive and "b" is placed first.
                    return -xy;
                }
                else
                {
                    return xy;
                }
            }
        }
        #endregion
        #region ListViewWindow
        /// <summary>
        /// Subclasses the list view's native window. It attaches on the list view's HandleCreated
        /// event and releases on HandleDestroyed, so it follows the list view through handle
        /// recreation.
        /// </summary>
        private class ListViewWindow : NativeWindow
        {
            private ListViewExtendedSorter parent;
            public ListViewWindow(ListViewExtendedSorter parent)
            {
                this.parent = parent;
                this.parent.listView.HandleCreated += new EventHandler(OnHandleCreated);
                this.parent.listView.HandleDestroyed += new EventHandler(OnHandleDestroyed);
            }

            internal void OnHandleCreated(object sender, EventArgs e)
            {
                AssignHandle(this.parent.listView.Handle);
            }
            internal void OnHandleDestroyed(object sender, EventArgs e)
            {
                ReleaseHandle();
            }
            /// <summary>
            /// The list view's own processing runs first, which includes erasing the background.
            /// The component then handles the same message, so the column shade is painted on top
            /// of the erased area.
            /// </summary>
            protected override void WndProc(ref System.Windows.Forms.Message m)
            {
                //Let the default WndProc handle the messages
                base.WndProc(ref m);
                //Let the top WndProc method handle the details view bckgnd specific messages
                parent.WndProc(ref m);
            }

        }
        #endregion

        /// <summary>
        /// Notification message reflected back to the control that sent it.
        /// </summary>
        private const int ReflectedNotify = 0x2000 + 0x004E;

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;
        /// <summary>
        /// Optional comparers indexed by column number. A null array, a null entry or an index past
        /// the end means the default string comparer is used for that column.
        /// </summary>
        private IListViewComparer[] comparer;
        private System.Windows.Forms.ListView listView;
        /// <summary>
        /// Once set, reassigning the same list view only restores the item sorter and does not
        /// attach a second window or ColumnClick handler.
        /// </summary>
        private ListViewWindow window;
        private SortOrder sorting;
        private static StringComparer defaultComparer = new StringComparer();
        /// <summary>
        /// A value of -1 means no sort column: the item comparer treats all items as equal, and no
        /// column matches for shading.
        /// </summary>
        private int sortColumn = -1;
        /// <summary>
        /// Background of the sorted column in Details view, used both by the erase-background fill
        /// and by the per-item recoloring.
        /// </summary>
        private Color sortBkgnColor = Color.WhiteSmoke;
        private bool sortShaded = true;

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the ListViewExtendedSorter class.
        /// for Windows.Forms Class Composition Designer support
        /// </summary>
        public ListViewExtendedSorter(System.ComponentModel.IContainer container)
        {
            // Registers with the designer's container so the component is disposed along with it.
            container.Add(this);
            InitializeComponent();
        }

        /// <summary>
        /// Initializes a new instance of the ListViewExtendedSorter class.
        /// </summary>
        public ListViewExtendedSorter()
        {
            InitializeComponent();
        }
        #endregion

        #region Dispose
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
            base.Dispose(disposing);
        }
        #endregion

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
        }
        #endregion
        /// <summary>
        /// Reads the header item's format flags and clears the image flag and both arrow flags. It
        /// then sets the arrow that matches sortOrder, so SortOrder.None leaves the column with no
        /// arrow. With no list view set, nothing is drawn.
        /// </summary>
        private void DrawSortGlyph(int column, SortOrder sortOrder)
        {
            if (listView == null)
            {
                return;
            }

            // Get the header control
            IntPtr header = CSEnvironment.Win32.GetDlgItem(listView.Handle, 0);

            // Get the header item information
            CSEnvironment.Win32.HDITEM hdItem = new CSEnvironment.Win32.HDITEM();
            // Only the format field is requested and written back, so the header item's text and
            // width are left as they are.
            hdItem.mask = CSEnvironment.Win32.HDI.FORMAT;
            CSEnvironment.Win32.SendMessage(header, CSEnvironment.Win32.HDM.GETITEM, column, ref hdItem);

            // Select glyph
            hdItem.fmt &= ~(CSEnvironment.Win32.HDF.IMAGE | CSEnvironment.Win32.HDF.SORTDOWN | CSEnvironment.Win32.HDF.SORTUP);
            if (sortOrder == SortOrder.Ascending)
            {
                hdItem.fmt |= CSEnvironment.Win32.HDF.SORTUP;
            }
            else if (sortOrder == SortOrder.Descending)
            {
                hdItem.fmt |= CSEnvironment.Win32.HDF.SORTDOWN;
            }

            // Display glyph
            CSEnvironment.Win32.SendMessage(header, CSEnvironment.Win32.HDM.SETITEM, column, ref hdItem);
        }
        /// <summary>
        /// Answers the list view's custom-draw stages. At prepaint it asks for per-item
        /// notifications, but only when shading is on in Details view. At the item stage it asks
        /// for per-sub-item notifications, and at the sub-item stage it sets back colors before the
        /// control draws. A return of 0 leaves drawing to the control.
        /// </summary>
        private CSEnvironment.Win32.CDRF NotifyCustomDraw(CSEnvironment.Win32.NMLVCUSTOMDRAW d){

            switch (d.nmcd.dwDrawStage)
            {
                case CSEnvironment.Win32.CDDS.PREPAINT:
                    // When in details view, we need to paint the background separately
                    if (sortShaded && listView.View == View.Details)
                    {
                        return CSEnvironment.Win32.CDRF.NOTIFYITEMDRAW;
                    }
                    break;
                case CSEnvironment.Win32.CDDS.PREPAINT | CSEnvironment.Win32.CDDS.ITEM:
                    // This stage appears only when item notifications were requested
                    // in the prepaint stage
                    return CSEnvironment.Win32.CDRF.NOTIFYSUBITEMDRAW;
                case CSEnvironment.Win32.CDDS.PREPAINT | CSEnvironment.Win32.CDDS.ITEM | CSEnvironment.Win32.CDDS.SUBITEM:
                    // Set the appropriate background color
                    // Individual color for each sub item is possible
                    if (d.nmcd.dwItemSpec < listView.Items.Count)
                    {
                        ListViewItem item = listView.Items[(int)d.nmcd.dwItemSpec];
                        // Sub-item 0 is colored through the item's BackColor. A selected item
                        // keeps its current color.
                        if (d.iSubItem == 0)
                        {
                            if (!item.Selected)
                            {
                                item.BackColor = (d.iSubItem == sortColumn ? sortBkgnColor : listView.BackColor);
                            }
                        }
                        else if ((d.iSubItem < item.SubItems.Count) && (item.SubItems[d.iSubItem] != null))
                        {
                            // Only sub-items still in the list view's back color get the shade,
                            // and only sub-items in the shade color are turned back. Sub-items
                            // given any other color elsewhere are left untouched.
                            if (d.iSubItem == sortColumn)
                            {
                                if (item.SubItems[d.iSubItem].BackColor == listView.BackColor)
                                {
                                    item.SubItems[d.iSubItem].BackColor = sortBkgnColor;
                                }
                            }
                            else
                            {
                                if (item.SubItems[d.iSubItem].BackColor == this.sortBkgnColor)
                                {
                                    item.SubItems[d.iSubItem].BackColor = listView.BackColor;
                                }
                            }
                        }
                    }
                    break;
            }
            return 0;
        }
        /// <summary>
        /// Receives every message after the list view has handled it. Erase-background messages
        /// shade the sorted column, and reflected notifications from the list view drive custom
        /// draw.
        /// </summary>
        private void WndProc(ref Message m)
        {
            if (m.Msg == (int)CSEnvironment.Win32.WM.ERASEBKGND)
            {
                // Draw background in details view.
                // Only necessary when the user wants to have a special background color.
                if (listView != null && sortShaded &&
                    listView.View == View.Details && sortColumn >= 0)
                {

                    // First get the bounding rectangle of the column to be colored
                    CSEnvironment.Win32.RECT r = new CSEnvironment.Win32.RECT();
                    // The header reports the column's rectangle in header coordinates. Only its
                    // left and right edges are used; the height is taken from the list view.
                    CSEnvironment.Win32.SendMessage(CSEnvironment.Win32.GetDlgItem(listView.Handle, 0), CSEnvironment.Win32.HDM.GETITEMRECT, sortColumn, ref r);

                    // E.g. a header rectangle with left 100 and right 180 gives X 100 and width
                    // 80.
                    Rectangle rect = new Rectangle(r.left, listView.Top, r.right - r.left, listView.Height);

                    // In addition we have to take the leftmost top position
                    // of the first item into account.
                    rect.X += (listView.Items.Count > 0 ? listView.GetItemRect(0).X : 0);

                    // Paint on the device context passed with the message
                    using (Brush sortBkgnBrush = new SolidBrush(sortBkgnColor))
                    {
                        // WParam carries the device context that the erase message supplies, so
                        // the fill lands in the area being erased.
                        Graphics g = Graphics.FromHdc(m.WParam);
                        g.FillRectangle(sortBkgnBrush, rect);
                        sortBkgnBrush.Dispose();
                    }
                }
            }
            else if (m.Msg == ReflectedNotify)
            {
                // The lParam is first read as NMHEADER only to get the shared header fields, the
                // sender handle and the code. The full NMLVCUSTOMDRAW is read only for custom-draw
                // notifications.
                CSEnvironment.Win32.NMHEADER h = (CSEnvironment.Win32.NMHEADER)m.GetLParam(typeof(CSEnvironment.Win32.NMHEADER));

                // Did the notification come from our listview?
                if (h.hdr.hwndFrom == listView.Handle)
                {

                    // We are interested in custom draw notifications only
                    if (h.hdr.code == CSEnvironment.Win32.NM.CUSTOMDRAW)
                    {
                        CSEnvironment.Win32.NMLVCUSTOMDRAW d = (CSEnvironment.Win32.NMLVCUSTOMDRAW)m.GetLParam(typeof(CSEnvironment.Win32.NMLVCUSTOMDRAW));
                        // The stage answer is returned as the message result. The list view reads
                        // it to decide which further notifications to send.
                        m.Result = (IntPtr)(int)NotifyCustomDraw(d);
                    }
                }
            }
        }
        #region Properties
        /// <summary>
        /// Assigning the same list view while a window is attached only reinstalls the item sorter
        /// if it was cleared. Any other value stores the new list view, and if it is non-null,
        /// creates a ListViewWindow, hooks ColumnClick and installs a new comparer.
        /// </summary>
        [Description("The listview this extender works with. If the listview is not set, the extender has no function.")]
        public System.Windows.Forms.ListView ListView
        {
            get
            {
                return listView;
            }
            set
            {
                if (listView == value && window != null)
                {
                    if (listView.ListViewItemSorter == null)
                    {
                        listView.ListViewItemSorter = new ListViewItemComparer(this);
                    }
                }
                else
                {
                    listView = value;

                    if (listView != null)
                    {
                        window = new ListViewWindow(this);
                        listView.ColumnClick += new ColumnClickEventHandler(ColumnClick);
                        listView.ListViewItemSorter = new ListViewItemComparer(this);
                    }
                }

            }
        }
        /// <summary>
        /// Hidden from the property grid. The item comparer reads the array on each comparison, so
        /// replacing it applies at the next sort.
        /// </summary>
        [Browsable(false)]
        public IListViewComparer[] Comparer
        {
            get
            {
                return comparer;
            }
            set
            {
                comparer = value;
            }
        }
        /// <summary>
        /// Clears the arrow from the old column, draws the current Sorting arrow on the new one,
        /// and invalidates so the shading moves. It does not re-sort the items.
        /// </summary>
        [DefaultValue(-1)]
        [Category("Behavior")]
        [Description("The column on which sorting takes place.")]
        public int SortColumn
        {
            get
            {
                return sortColumn;
            }
            set
            {
                if (sortColumn != value)
                {
                    // Update the glyph
                    DrawSortGlyph(sortColumn, SortOrder.None);
                    sortColumn = value;
                    DrawSortGlyph(sortColumn, this.sorting);
                    // Update the column background color
                    if (listView != null)
                    {
                        listView.Invalidate();
                    }
                }
            }
        }
        /// <summary>
        /// Every assignment, even of the same value, redraws the arrow and then sorts, refreshes
        /// and invalidates the list view.
        /// </summary>
        [DefaultValue(SortOrder.None)]
        [Description("Indicates the manner in which items are to be sorted")]
        [Category("Behavior")]
        public SortOrder Sorting
        {
            get
            {
                return sorting;
            }

            set
            {
                this.sorting = value;
                DrawSortGlyph(this.sortColumn, this.Sorting);
                if (listView != null)
                {
                    listView.Sort();
                    listView.Refresh();
                    listView.Invalidate();
                }
            }
        }
        /// <summary>
        /// Refresh repaints at once so the new shade color shows without waiting for another
        /// change.
        /// </summary>
        [Category("Appearance")]
        [Description("Color of the shaded column in details mode")]
        public Color ShadeColor
        {
            get
            {
                return sortBkgnColor;
            }

            set
            {
                sortBkgnColor = value;
                if (listView != null)
                {
                    listView.Refresh();
                }
            }
        }
        /// <summary>
        /// Turning shading off stops both the background fill and the per-item recoloring, because
        /// both check this flag.
        /// </summary>
        [Category("Appearance")]
        [DefaultValue(true)]
        [Description("If true, the selected column will be shaded when in detail mode.")]
        public bool Shaded
        {
            get
            {
                return sortShaded;
            }

            set
            {
                sortShaded = value;
                if (listView != null)
                {
                    listView.Refresh();
                }
            }
        }
        #endregion
        /// <summary>
        /// A new column is set to Ascending. Clicking the current column toggles the order, and
        /// anything other than Ascending becomes Ascending. The field sortColumn is set directly,
        /// so the arrow for the new column is drawn by the Sorting setter. E.g. clicking column 2
        /// twice gives Ascending, then Descending.
        /// </summary>
        private void ColumnClick(object sender, ColumnClickEventArgs e)
        {
            // Is it the same column again?
            if (e.Column != sortColumn)
            {
                // Update the glyph
                DrawSortGlyph(sortColumn, SortOrder.None);
                sortColumn = e.Column;
                // New column, new sorting order
                Sorting = SortOrder.Ascending;
            }
            else
            {
                // Ok, so just toggle sort order
                if (Sorting == SortOrder.Ascending)
                {
                    Sorting = SortOrder.Descending;
                }
                else
                {
                    Sorting = SortOrder.Ascending;
                }
            }
            // Finally sort again
            listView.Sort();
        }
    }
}
