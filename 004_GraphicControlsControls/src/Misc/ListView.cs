/*
 * A details-view list control that keeps a bounded number of rows by dropping the oldest when
 * full, and loads row symbols by cutting one image strip into the small image list. Single-row
 * selections are forwarded as an index-carrying event, skipping repeats of the last forwarded
 * index. When last-column autosizing is on, each paint first stretches the last column over the
 * space the other columns leave, then raises the width-changed event. The comparer classes order
 * item text as text, as whole numbers or as dates.
 */
namespace GraphicControls.Controls.Misc
{
	using System;
	using System.Drawing;
	using System.Collections;
	using System.ComponentModel;
	using System.Windows.Forms;

	using GraphicControls.Controls.PELBETRO_Specific.Parent;

	[System.ComponentModel.ToolboxItem(true)]
	public class ListView : GraphicControls.Controls.PELBETRO_Specific.Parent.ParentListView
	{
		private Image symbolImage = null;
		private bool autosizeLastColumn = false;
		
		private bool limitMaxLines = true;
		private int maxLines = 10;

		private Size symbolImageSize = new Size(0, 0);


		#region EventHandler OnColumnWidthChanged
		public event ColumnWidthChangedEventHandler OnColumnWidthChangedEventHandler
		{
			add
			{
				this.columnWidthChanged += value;
			}
			remove
			{
				this.columnWidthChanged -= value;
			}
		}
		#endregion EventHandler OnColumnWidthChanged


		#region EventHandler OnSelectedIndexChanged
		public event SelectedIndexChangedEventHandler OnSelectedIndexChangedEventHandler
		{
			add
			{
				this.selectedIndexChanged += value;
			}
			remove
			{
				this.selectedIndexChanged -= value;
			}
		}
		#endregion EventHandler OnSelectedIndexChanged
		

		private ColumnSorter columnSorter = new ColumnSorter();

		private int selectedIndiceOld = -1;	// For AlarmExplorer. Sometimes two events of SelectedIndexChanged simutaneous removed SelectionMark

		public ListView() : base()
		{
			// Installs the column sorter and a fresh image list, so SmallImageList is non-null
			// unless a caller replaces it; the SymbolImage setter relies on that.
			this.ListViewItemSorter = this.columnSorter;
			this.View = System.Windows.Forms.View.Details;
			this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.HideSelection = false;
			this.FullRowSelect = true;
			this.SelectedIndexChanged += new EventHandler(OnSelectedIndexChanged);
			this.SmallImageList = new ImageList();
		}

		[Description("Autosize the last column")]
		[DefaultValue(false)]
		[Category("Appearance")]
		public bool AutosizeLastColumn
		{
			get
			{
				return this.autosizeLastColumn;
			}
			set
			{
				this.autosizeLastColumn = value;
				this.Invalidate(true);
			}
		}

		[DefaultValue(true)]
		[Category("Appearance")]
		[Description("Enables or disables max lines limit")]
		public bool LimitMaxLines
		{
			get
			{
				return this.limitMaxLines;
			}
			set
			{
				this.limitMaxLines = value;
			}
		}
		

		[DefaultValue(10)]
		[Category("Appearance")]
		[Description("Sets max lines limit")]
		public int MaxLines
		{
			get
			{
				return this.maxLines;
			}
			set
			{
				// Zero or negative values are ignored silently and the previous limit stays.
				if (value > 0)
				{
					this.maxLines = value;
				}			
			}
		}
				

		[Category("Appearance")]
		[DefaultValue((Image) null)]
		[Description("Simbols images file")]
		public Image SymbolImage
		{
			get
			{
				return this.symbolImage;
			}
			set
			{
				// Stored before SymbolImageSize is set, because that setter does nothing while
				// symbolImage is null. A null value keeps the current image list contents.
				this.symbolImage = value;
				if (value != null)
				{
					// Set image list
					this.SmallImageList.Images.Clear();
					// Starts from the full strip size, or from square images of the strip height
					// when the strip is wider than an image list allows. AddStrip then cuts the
					// strip into images as wide as the height set here, so a narrower height must
					// be set after this setter.
					this.SymbolImageSize = this.symbolImage.Width > 256 ? new Size(this.symbolImage.Height, this.symbolImage.Height) : this.symbolImage.Size;
					this.SmallImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth24Bit;
					this.SmallImageList.Images.AddStrip(this.symbolImage);
					this.Invalidate();
				}
			}
		}				


		[Description("Size of symbol image")]
		[Category("Appearance")]
		public Size	SymbolImageSize
		{
			get
			{
				return this.symbolImageSize;
			}
			set
			{
				// Sizes taller than the strip are rejected, but the control still repaints.
				if (this.symbolImage != null)
				{
					if (value.Height <= this.symbolImage.Size.Height)
					{
						if (value.Height <= this.symbolImage.Size.Height)
						{
							this.symbolImageSize = value;
							this.SmallImageList.ImageSize = value;
						}
					}
					this.Invalidate();
				}
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public new ImageList SmallImageList
		{
			get
			{
				return base.SmallImageList;
			}
			set
			{
				base.SmallImageList = value;
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public new ImageList LargeImageList
		{
			get
			{
				return base.LargeImageList;
			}
			set
			{
				base.LargeImageList = value;
			}
		}

		void OnSelectedIndexChanged(object sender, EventArgs e)
		{
			// Forwards only when exactly one row is selected and it differs from the last
			// forwarded index. Deselecting does not reset selectedIndiceOld, so clicking the same
			// row again raises nothing.
			if (this.SelectedIndices.Count == 1 && this.selectedIndiceOld != this.SelectedIndices[0])
			{
				selectedIndiceOld = this.SelectedIndices[0];
				if (this.selectedIndexChanged != null)
				{
					this.selectedIndexChanged(this, new SelectedIndexChangedEventArgs(selectedIndiceOld));
				}
			}
		}

		public ListViewItem Add(ListViewItem _item)
		{
			// Drops rows from the top until one slot is free. With MaxLines lowered to 5 while 10
			// rows exist, removeCount is 10 - 5 + 1 = 6, leaving 4, and the new item makes 5.
			if (this.limitMaxLines && Items.Count >= this.maxLines)
			{
				int removeCount = Items.Count - this.maxLines + 1;
				for (int i = 0; i < removeCount; i++)
				{
					this.Items.RemoveAt(0);
				}
			}
			
			ListViewItem result =  this.Items.Add(_item);

			// When nothing is selected, the first row is selected and the control takes focus,
			// which also fires the selection forwarding above.
			if (this.SelectedItems.Count == 0)
			{
				this.Items[0].Selected = true;
				this.Select();
			}

			return result;
		}

		/// <summary>
		/// Trims in the same way as Add(ListViewItem) but leaves the selection untouched.
		/// </summary>
		public ListViewItem Add(String _str)
		{
			if (this.LimitMaxLines && Items.Count >= this.MaxLines)
			{
				int removeCount = Items.Count - this.MaxLines + 1;
				for (int i = 0; i < removeCount; i++)
				{
					this.Items.RemoveAt(0);
				}
			}
			return this.Items.Add(_str);
		}

		/// <summary>
		/// _index is passed to Items.Add as the image index into SmallImageList.
		/// </summary>
		public ListViewItem Add(String _str, int _index)
		{
			if (this.LimitMaxLines && Items.Count >= this.MaxLines)
			{
				int removeCount = Items.Count - this.MaxLines + 1;
				for (int i = 0; i < removeCount; i++)
				{
					this.Items.RemoveAt(0);
				}
			}
			return this.Items.Add(_str, _index);
		}
				
		private int[] columnsWidth = new int[100];	// Can be 100 columns only...

		#region events
		private ColumnWidthChangedEventHandler columnWidthChanged;
		private SelectedIndexChangedEventHandler selectedIndexChanged;
		#endregion events

		/// <summary>
		/// Resizing runs before base.WndProc, so the paint already uses the new width. Example: a
		/// 300-pixel-wide control with columns of 100 and 80 gives the last column 120.
		/// </summary>
		protected override void WndProc(ref Message message)
		{
			if (this.autosizeLastColumn)
			{
				int msg = message.Msg;
				switch (msg)
				{
					case 0xF:	// WM_PAINT
						if (this.View == System.Windows.Forms.View.Details)
						{
							if (this.Columns.Count > 0)
							{
								int width = 0;
								for (int i = 0; i < this.Columns.Count - 1; i++)
								{
									width += this.Columns[i].Width;
								}
								this.Columns[this.Columns.Count - 1].Width = this.Width - width;
							
								if (this.columnWidthChanged != null)
								{
									// Always reports index 0 and the first header, even though the
									// last column was resized.
									this.columnWidthChanged(this, new ColumnWidthChangedEventArgs(0, this.Columns[0]));
								}
							}
						}
						break;
				}
			}

			base.WndProc (ref message);
		}

		protected override void OnHandleCreated(EventArgs e)
		{
			base.OnHandleCreated (e);
			// Records each column's width once the window handle exists.
			for (int i = 0; i < this.Columns.Count; i++)
			{
				this.columnsWidth[i] = this.Columns[i].Width;
			}
		}

		protected override void Dispose( bool disposing )
		{
			if (disposing)
			{
				if (this.symbolImage != null)
				{
					// The assigned image is disposed with the control, so callers must not keep
					// using it afterwards.
					this.symbolImage.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		protected override void OnPaint(PaintEventArgs pe)
		{
			base.OnPaint (pe);
		}
	}

	/// <summary>
	/// Compares the text of column CurrentColumn, where column 0 is the item's own text. The
	/// comparison is case-sensitive and uses invariant culture.
	/// </summary>
	internal class ColumnSorter : IComparer
	{
		public int CurrentColumn = 0;
		public int Compare(object x, object y)
		{
			ListViewItem a = (ListViewItem) x;
			ListViewItem b = (ListViewItem) y;

			return String.Compare(a.SubItems[this.CurrentColumn].Text, 
									b.SubItems[this.CurrentColumn].Text, false, 
									System.Globalization.CultureInfo.InvariantCulture);

		}
	}

	/// <summary>
	/// Carries the column index and header passed to OnColumnWidthChangedEventHandler subscribers.
	/// </summary>
	public class ColumnWidthChangedEventArgs : EventArgs
	{
		public int Index;
		public ColumnHeader Header;

		public ColumnWidthChangedEventArgs(int _index, ColumnHeader _header)
		{
			this.Index = _index;
			this.Header = _header;
		}
	}	
	
	public class Int32Comparer : IListViewComparer
	{
		public int OnCompare(string x, string y)
		{
			try
			{
				// NumberStyles.Number accepts a sign, surrounding spaces and group separators of
				// the current culture, so "1,200" against "300" gives 900.
				return Int32.Parse(x, System.Globalization.NumberStyles.Number) - Int32.Parse(y, System.Globalization.NumberStyles.Number);
			}
			catch(Exception)
			{
				// An unparsable value sorts before a parsable one; two unparsable values are equal.
				int value;
				bool xValid = Int32.TryParse(x, System.Globalization.NumberStyles.Number, null, out value);
				bool yValid = Int32.TryParse(y, System.Globalization.NumberStyles.Number, null, out value);
				return xValid == yValid ? 0 : (xValid ? 1 : -1);
			}
		}
	}	
	
	public class DateTimeComparer : IListViewComparer
	{
		public int OnCompare(string x, string y)
		{
			try
			{
				// Both strings parse with the current culture; the result follows
				// DateTime.CompareTo.
				return DateTime.Parse(x).CompareTo(DateTime.Parse(y));
			}
			catch(Exception)
			{
				// A date that fails to parse sorts before one that parses; two that fail are equal.
				// Parsing uses the current culture.
				DateTime value;
				bool xValid = DateTime.TryParse(x, out value);
				bool yValid = DateTime.TryParse(y, out value);
				return xValid == yValid ? 0 : (xValid ? 1 : -1);
			}
		}
	}
	
	public class TextComparer : IListViewComparer
	{
		public int OnCompare(string x, string y)
		{
			// Case-insensitive and culture-invariant, so "abc" and "ABC" compare equal.
			return String.Compare(x, y, true, 
									System.Globalization.CultureInfo.InvariantCulture);
		}
	}
}
