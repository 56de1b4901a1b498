/*
 * Runs a tool window that keeps a time-ordered list of bookmarks (time, channels, description) and
 * reports each change through the BookMarkChanged event, including save requests, while loading
 * arrives through OnGetAllBookmarks. A caller first supplies the channel views with
 * SetChannelViews and a pending bookmark with Init; the Add button then names, orders and inserts
 * that pending item. Each list row shows a channel-indexed mask and carries in its Tag the index
 * of a parallel entry in bookmarkItems, which is the object handed to listeners. Calls that may
 * come from other threads are marshalled onto the UI thread and dispatched by action in
 * SetBookMark.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using Resources;

using GraphicControls.Utils;
using GraphicControls.Controls.PELBETRO_Specific.Parent;
using GraphicControls.Controls.PELBETRO_Specific.Globalization_Interface;
using GraphicControls.Controls.PELBETRO_Specific.Video_Display;
using GraphicControls.Controls.PELBETRO_Specific.Search;
using CPPWrapper;
using CSEnvironment;

namespace GraphicControls.Controls.PELBETRO_Specific.Search.Time_Search
{
	/// <summary>
	/// Summary description for BookMarkForm.
	/// </summary>
	public class BookMarkForm : ParentForm, GlobalizationInterface
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Static, so every BookMarkForm instance shares one time zone; setting TimeZone on one
		/// form changes it for all of them.
		/// </summary>
		internal static GraphicControls.Controls.Misc.TimeZoneExtended timeZone = new GraphicControls.Controls.Misc.TimeZoneExtended();
		public delegate void BookmarkFormRequestDisplayOSK(object sender, bool bDisplay);
		public delegate void SubWindowCreatedDelegate(object sender, string strTitle, GraphicControls.Controls.Misc.DIALOG_TYPE nType);

		/// <summary>
		/// Starts as the invariant culture; ApplyCurrentUICulture only runs once CurrentUICulture
		/// is set to a culture with a different name.
		/// </summary>
		private System.Globalization.CultureInfo cultureInfo
            = System.Globalization.CultureInfo.InvariantCulture;

        readonly System.Reflection.Assembly resourceAssembly
          = ResourcesInterface.Assembly;
        /// <summary>
        /// Images and strings are both looked up under this same resource base name.
        /// </summary>
        readonly String graphicResourceFileName = "Resources.Resources.Main_Panel.Search_Mode.SearchMode";
        readonly String stringResourceFileName = "Resources.Resources.Main_Panel.Search_Mode.SearchMode";

		private Controls.Buttons.Button buttonAddBookMark;
        private Controls.Buttons.Button buttonGotoBookMark;
        private Controls.Buttons.Button buttonDeleteBookMark;
		private Controls.Buttons.Button buttonDeleteBookMarkAll;
		private Controls.Buttons.Button buttonClose;
        private Controls.Buttons.Button buttonBookmarkOSK;
		private System.Windows.Forms.ColumnHeader columnHeaderTime;
		private System.Windows.Forms.ColumnHeader columnHeaderChannels;
		private System.Windows.Forms.ColumnHeader columnHeaderDescription;
		private System.Windows.Forms.ListView listViewBookMarks;

		private String		strDateFormat = String.Empty;
		private String		strTimeFormat = String.Empty;
		private Misc.ListViewExtendedEditor listViewExtendedEditor;
		private Misc.ColumnSetting columnSettingTime;
		private Misc.ColumnSetting columnSettingChannels;
		private Misc.ColumnSetting columnSettingDescription;
		private Misc.ListViewExtendedSorter listViewExtendedSorter;

        private View_Descriptor[] viewDescriptor;

		/// <summary>
		/// The pending bookmark built by Init or UpdateChannelMask; while it is null the Add button
		/// does nothing.
		/// </summary>
		private BookMarkListViewItem		newBookMarkListViewItem = null;

		
		private String strBookmarkDuplicateMsg = String.Empty;

		private String strBookmarkDuplicateTitle = String.Empty;

		private String strDeleteBookmarkMsg = String.Empty;
		private String strDeleteBookmarksMsg = String.Empty;

		private String strDeleteBookmarkTitleMsg = String.Empty;

		

		private String		serverName = String.Empty;

		private BookMarkListViewItem		 selectedBookMarkListViewItem = null;

		/// <summary>
		/// Parallel list to the rows: a row's Tag is its index here, so inserts and deletes must
		/// shift the Tags of later rows to keep the two in step.
		/// </summary>
		private ArrayList bookmarkItems = new ArrayList();

		private String strBookmarkMatchesNoExistData = String.Empty;
		private String strBookmarksTitle = String.Empty;


		private String strNoChannelBookmark = String.Empty;


		/// <summary>
		/// Bound to SetBookMark and passed to Invoke by the OnXxx methods so their work runs on the
		/// UI thread.
		/// </summary>
		private ThreadBookMarkEventDelegate setBookMarkDelegate;
		public event ThreadBookMarkEventDelegate BookMarkChanged;

		/// <summary>
		/// Raised with true to ask for the on-screen keyboard and with false whenever the form is
		/// closed or made invisible.
		/// </summary>
		public event BookmarkFormRequestDisplayOSK OnBookmarkFormRequestDisplayOSK;

		//event for sub window creation
		public event SubWindowCreatedDelegate OnSubWindowCreated;
	
		/// <summary>
		/// Dates and times use day-first defaults until SetClockDisplayFormat or the DateFormat and
		/// TimeFormat setters replace them; items built later copy whatever formats are current.
		/// </summary>
		public BookMarkForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			//assign delegate
			this.setBookMarkDelegate = new ThreadBookMarkEventDelegate(SetBookMark);


			//default time/date format
			strDateFormat = "dd/MM/yyyy";
			strTimeFormat = "HH:mm:ss";

			

		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BookMarkForm));
			this.buttonAddBookMark = new GraphicControls.Controls.Buttons.Button();
			this.buttonDeleteBookMark = new GraphicControls.Controls.Buttons.Button();
			this.buttonDeleteBookMarkAll = new GraphicControls.Controls.Buttons.Button();
			this.buttonClose = new GraphicControls.Controls.Buttons.Button();
			this.listViewBookMarks = new System.Windows.Forms.ListView();
			this.columnHeaderTime = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderChannels = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderDescription = new System.Windows.Forms.ColumnHeader();
			this.listViewExtendedEditor = new GraphicControls.Controls.Misc.ListViewExtendedEditor(this.components);
			this.columnSettingTime = new GraphicControls.Controls.Misc.ColumnSetting();
			this.columnSettingChannels = new GraphicControls.Controls.Misc.ColumnSetting();
			this.columnSettingDescription = new GraphicControls.Controls.Misc.ColumnSetting();
			this.listViewExtendedSorter = new GraphicControls.Controls.Misc.ListViewExtendedSorter(this.components);
			this.buttonBookmarkOSK = new GraphicControls.Controls.Buttons.Button();
			this.buttonGotoBookMark = new GraphicControls.Controls.Buttons.Button();
			this.SuspendLayout();
			// 
			// buttonAddBookMark
			// 
			this.buttonAddBookMark.AllowToggleWhenEnableFalse = false;
			this.buttonAddBookMark.BackColor = System.Drawing.Color.Transparent;
			this.buttonAddBookMark.DisplayButtonText = "";
			this.buttonAddBookMark.DisplayTextColor = System.Drawing.Color.WhiteSmoke;
			this.buttonAddBookMark.DragAndDrop = false;
			this.buttonAddBookMark.EnableText = false;
			this.buttonAddBookMark.ForeColor = System.Drawing.Color.Transparent;
			this.buttonAddBookMark.Location = new System.Drawing.Point(8, 8);
			this.buttonAddBookMark.Name = "buttonAddBookMark";
			this.buttonAddBookMark.NormalImage = ((System.Drawing.Image)(resources.GetObject("buttonAddBookMark.NormalImage")));
			this.buttonAddBookMark.Size = new System.Drawing.Size(78, 24);
			this.buttonAddBookMark.SizeOfFont = 15;
			this.buttonAddBookMark.TabIndex = 0;
			this.buttonAddBookMark.TextAlignment = System.Drawing.StringAlignment.Center;
			this.buttonAddBookMark.TransparencyEnabled = false;
			this.buttonAddBookMark.TransparentPoint = new System.Drawing.Point(1, 1);
			this.buttonAddBookMark.UseAlphaChannel = false;
			this.buttonAddBookMark.UseVisualStyleBackColor = false;
			this.buttonAddBookMark.Click += new System.EventHandler(this.buttonAddBookMark_Click);
			// 
			// buttonDeleteBookMark
			// 
			this.buttonDeleteBookMark.AllowToggleWhenEnableFalse = false;
			this.buttonDeleteBookMark.BackColor = System.Drawing.Color.Transparent;
			this.buttonDeleteBookMark.DisplayButtonText = "";
			this.buttonDeleteBookMark.DisplayTextColor = System.Drawing.Color.WhiteSmoke;
			this.buttonDeleteBookMark.DragAndDrop = false;
			this.buttonDeleteBookMark.EnableText = false;
			this.buttonDeleteBookMark.ForeColor = System.Drawing.Color.Transparent;
			this.buttonDeleteBookMark.Location = new System.Drawing.Point(185, 8);
			this.buttonDeleteBookMark.Name = "buttonDeleteBookMark";
			this.buttonDeleteBookMark.NormalImage = ((System.Drawing.Image)(resources.GetObject("buttonDeleteBookMark.NormalImage")));
			this.buttonDeleteBookMark.Size = new System.Drawing.Size(78, 24);
			this.buttonDeleteBookMark.SizeOfFont = 15;
			this.buttonDeleteBookMark.TabIndex = 1;
			this.buttonDeleteBookMark.TextAlignment = System.Drawing.StringAlignment.Center;
			this.buttonDeleteBookMark.TransparencyEnabled = false;
			this.buttonDeleteBookMark.TransparentPoint = new System.Drawing.Point(1, 1);
			this.buttonDeleteBookMark.UseAlphaChannel = false;
			this.buttonDeleteBookMark.UseVisualStyleBackColor = false;
			this.buttonDeleteBookMark.Click += new System.EventHandler(this.buttonDeleteBookMark_Click);
			// 
			// buttonDeleteBookMarkAll
			// 
			this.buttonDeleteBookMarkAll.AllowToggleWhenEnableFalse = false;
			this.buttonDeleteBookMarkAll.BackColor = System.Drawing.Color.Transparent;
			this.buttonDeleteBookMarkAll.DisplayButtonText = "";
			this.buttonDeleteBookMarkAll.DisplayTextColor = System.Drawing.Color.WhiteSmoke;
			this.buttonDeleteBookMarkAll.DragAndDrop = false;
			this.buttonDeleteBookMarkAll.EnableText = false;
			this.buttonDeleteBookMarkAll.ForeColor = System.Drawing.Color.Transparent;
			this.buttonDeleteBookMarkAll.Location = new System.Drawing.Point(273, 8);
			this.buttonDeleteBookMarkAll.Name = "buttonDeleteBookMarkAll";
			this.buttonDeleteBookMarkAll.NormalImage = ((System.Drawing.Image)(resources.GetObject("buttonDeleteBookMarkAll.NormalImage")));
			this.buttonDeleteBookMarkAll.Size = new System.Drawing.Size(78, 24);
			this.buttonDeleteBookMarkAll.SizeOfFont = 15;
			this.buttonDeleteBookMarkAll.TabIndex = 2;
			this.buttonDeleteBookMarkAll.TextAlignment = System.Drawing.StringAlignment.Center;
			this.buttonDeleteBookMarkAll.TransparencyEnabled = false;
			this.buttonDeleteBookMarkAll.TransparentPoint = new System.Drawing.Point(1, 1);
			this.buttonDeleteBookMarkAll.UseAlphaChannel = false;
			this.buttonDeleteBookMarkAll.UseVisualStyleBackColor = false;
			this.buttonDeleteBookMarkAll.Click += new System.EventHandler(this.buttonDeleteBookMarkAll_Click);
			// 
			// buttonClose
			// 
			this.buttonClose.AllowToggleWhenEnableFalse = false;
			this.buttonClose.BackColor = System.Drawing.Color.Transparent;
			this.buttonClose.DisplayButtonText = "";
			this.buttonClose.DisplayTextColor = System.Drawing.Color.WhiteSmoke;
			this.buttonClose.DragAndDrop = false;
			this.buttonClose.EnableText = false;
			this.buttonClose.ForeColor = System.Drawing.Color.Transparent;
			this.buttonClose.Location = new System.Drawing.Point(376, 264);
			this.buttonClose.Name = "buttonClose";
			this.buttonClose.NormalImage = ((System.Drawing.Image)(resources.GetObject("buttonClose.NormalImage")));
			this.buttonClose.Size = new System.Drawing.Size(78, 24);
			this.buttonClose.SizeOfFont = 15;
			this.buttonClose.TabIndex = 3;
			this.buttonClose.TextAlignment = System.Drawing.StringAlignment.Center;
			this.buttonClose.TransparencyEnabled = false;
			this.buttonClose.TransparentPoint = new System.Drawing.Point(1, 1);
			this.buttonClose.UseAlphaChannel = false;
			this.buttonClose.UseVisualStyleBackColor = false;
			this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
			// 
			// listViewBookMarks
			// 
			this.listViewBookMarks.Activation = System.Windows.Forms.ItemActivation.OneClick;
			this.listViewBookMarks.AllowColumnReorder = true;
			this.listViewBookMarks.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.listViewBookMarks.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																								this.columnHeaderTime,
																								this.columnHeaderChannels,
																								this.columnHeaderDescription});
			this.listViewBookMarks.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.listViewBookMarks.FullRowSelect = true;
			this.listViewBookMarks.HideSelection = false;
			this.listViewBookMarks.Location = new System.Drawing.Point(8, 40);
			this.listViewBookMarks.MultiSelect = false;
			this.listViewBookMarks.Name = "listViewBookMarks";
			this.listViewBookMarks.Size = new System.Drawing.Size(448, 216);
			this.listViewBookMarks.TabIndex = 4;
			this.listViewBookMarks.UseCompatibleStateImageBehavior = false;
			this.listViewBookMarks.View = System.Windows.Forms.View.Details;
            this.listViewBookMarks.DoubleClick += new System.EventHandler(this.listViewBookMarks_DoubleClick);
			this.listViewBookMarks.ColumnWidthChanged += new System.Windows.Forms.ColumnWidthChangedEventHandler(this.listViewBookMarks_ColumnWidthChanged);
			// 
			// columnHeaderTime
			// 
			this.columnHeaderTime.Text = "Time";
			this.columnHeaderTime.Width = 102;
			// 
			// columnHeaderChannels
			// 
			this.columnHeaderChannels.Text = "Channel(s)";
			this.columnHeaderChannels.Width = 80;
			// 
			// columnHeaderDescription
			// 
			this.columnHeaderDescription.Text = "Description";
			this.columnHeaderDescription.Width = 233;
			// 
			// listViewExtendedEditor
			// 
			this.listViewExtendedEditor.Button.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.listViewExtendedEditor.Button.Location = new System.Drawing.Point(116, 17);
			this.listViewExtendedEditor.Button.Name = "button";
			this.listViewExtendedEditor.Button.Size = new System.Drawing.Size(30, 23);
			this.listViewExtendedEditor.Button.TabIndex = 0;
			this.listViewExtendedEditor.Button.Text = "...";
			this.listViewExtendedEditor.Button.Visible = false;
			this.listViewExtendedEditor.ColumnSettings.AddRange(new GraphicControls.Controls.Misc.ColumnSetting[] {
																													   this.columnSettingTime,
																													   this.columnSettingChannels,
																													   this.columnSettingDescription});
			this.listViewExtendedEditor.EditableCursor = System.Windows.Forms.Cursors.Hand;
			this.listViewExtendedEditor.ListView = this.listViewBookMarks;
			this.listViewExtendedEditor.SelectedCursor = System.Windows.Forms.Cursors.IBeam;
			this.listViewExtendedEditor.TextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.listViewExtendedEditor.TextBox.Flags = 0;
			this.listViewExtendedEditor.TextBox.InvalidChars = new System.Char[0];
			this.listViewExtendedEditor.TextBox.Location = new System.Drawing.Point(17, 17);
			this.listViewExtendedEditor.TextBox.MaxLength = 256;
			this.listViewExtendedEditor.TextBox.Name = "textBox";
			this.listViewExtendedEditor.TextBox.TabIndex = 0;
			this.listViewExtendedEditor.TextBox.Visible = false;
			this.listViewExtendedEditor.ModifiedChanged += new GraphicControls.Controls.Misc.ListViewExtendedEditor.ModifiedChangedEventHandler(this.listViewExtendedEditor_ModifiedChanged);
			// 
			// columnSettingTime
			// 
			this.columnSettingTime.IsEditable = false;
			// 
			// columnSettingChannels
			// 
			this.columnSettingChannels.IsEditable = false;
			// 
			// listViewExtendedSorter
			// 
			this.listViewExtendedSorter.Comparer = null;
			this.listViewExtendedSorter.ListView = this.listViewBookMarks;
			this.listViewExtendedSorter.ShadeColor = System.Drawing.Color.WhiteSmoke;
			// 
			// buttonBookmarkOSK
			// 
			this.buttonBookmarkOSK.AllowToggleWhenEnableFalse = false;
			this.buttonBookmarkOSK.BackColor = System.Drawing.Color.Transparent;
			this.buttonBookmarkOSK.DisplayButtonText = "";
			this.buttonBookmarkOSK.DisplayTextColor = System.Drawing.Color.WhiteSmoke;
			this.buttonBookmarkOSK.DragAndDrop = false;
			this.buttonBookmarkOSK.EnableText = false;
			this.buttonBookmarkOSK.ForeColor = System.Drawing.Color.Transparent;
			this.buttonBookmarkOSK.Location = new System.Drawing.Point(288, 264);
			this.buttonBookmarkOSK.Name = "buttonBookmarkOSK";
			this.buttonBookmarkOSK.NormalImage = ((System.Drawing.Image)(resources.GetObject("buttonBookmarkOSK.NormalImage")));
			this.buttonBookmarkOSK.Size = new System.Drawing.Size(78, 24);
			this.buttonBookmarkOSK.SizeOfFont = 15;
			this.buttonBookmarkOSK.TabIndex = 5;
			this.buttonBookmarkOSK.TextAlignment = System.Drawing.StringAlignment.Center;
			this.buttonBookmarkOSK.TransparencyEnabled = false;
			this.buttonBookmarkOSK.TransparentPoint = new System.Drawing.Point(1, 1);
			this.buttonBookmarkOSK.UseAlphaChannel = false;
			this.buttonBookmarkOSK.UseVisualStyleBackColor = false;
			this.buttonBookmarkOSK.Click += new System.EventHandler(this.buttonBookmarkOSK_Click);
			// 
			// buttonGotoBookMark
			// 
			this.buttonGotoBookMark.AllowToggleWhenEnableFalse = false;
			this.buttonGotoBookMark.BackColor = System.Drawing.Color.Transparent;
			this.buttonGotoBookMark.DisplayButtonText = "";
			this.buttonGotoBookMark.DisplayTextColor = System.Drawing.Color.WhiteSmoke;
			this.buttonGotoBookMark.DragAndDrop = false;
			this.buttonGotoBookMark.EnableText = false;
			this.buttonGotoBookMark.ForeColor = System.Drawing.Color.Transparent;
			this.buttonGotoBookMark.Location = new System.Drawing.Point(97, 8);
			this.buttonGotoBookMark.Name = "buttonGotoBookMark";
			this.buttonGotoBookMark.NormalImage = ((System.Drawing.Image)(resources.GetObject("buttonGotoBookMark.NormalImage")));
			this.buttonGotoBookMark.Size = new System.Drawing.Size(78, 24);
			this.buttonGotoBookMark.SizeOfFont = 15;
			this.buttonGotoBookMark.TabIndex = 6;
			this.buttonGotoBookMark.TextAlignment = System.Drawing.StringAlignment.Center;
			this.buttonGotoBookMark.TransparencyEnabled = false;
			this.buttonGotoBookMark.TransparentPoint = new System.Drawing.Point(1, 1);
			this.buttonGotoBookMark.UseAlphaChannel = false;
			this.buttonGotoBookMark.UseVisualStyleBackColor = false;
			this.buttonGotoBookMark.Click += new System.EventHandler(this.buttonGotoBookMark_Click);
			// 
			// BookMarkForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(464, 296);
			this.ControlBox = false;
			this.Controls.Add(this.buttonGotoBookMark);
			this.Controls.Add(this.buttonBookmarkOSK);
			this.Controls.Add(this.listViewBookMarks);
			this.Controls.Add(this.buttonClose);
			this.Controls.Add(this.buttonDeleteBookMarkAll);
			this.Controls.Add(this.buttonDeleteBookMark);
			this.Controls.Add(this.buttonAddBookMark);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "BookMarkForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "BookMarkForm";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.BookMarkForm_Closing);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Paints into an off-screen bitmap first and copies it to the window in one DrawImage, so
		/// the border and fill appear together.
		/// </summary>
		protected override void OnPaintBackground(PaintEventArgs pevent)
		{
			Graphics draw = pevent.Graphics;

			draw.PageUnit = GraphicsUnit.Pixel;

			Bitmap bitmap = new Bitmap(this.Width, this.Height);

			Graphics graph = Graphics.FromImage(bitmap);

			//draw full image
			ControlPaint.DrawBorder3D(graph, this.ClientRectangle, Border3DStyle.RaisedInner, Border3DSide.All);

			// Insets the fill 2 pixels on each side so it does not cover the 3D border; for the
			// 464x296 client this gives a rectangle at (2,2) sized 460x292.
			Rectangle rect = new Rectangle(this.ClientRectangle.X + 2, this.ClientRectangle.Y + 2, this.ClientRectangle.Width - 4, this.ClientRectangle.Height - 4);

			if (BackgroundImage != null)
			{
				graph.DrawImage(this.BackgroundImage, rect);
			}
			else
			{
				graph.FillRectangle(new SolidBrush(this.BackColor), rect);
			}

			draw.DrawImage(bitmap, 0, 0);

			bitmap.Dispose();
			graph.Dispose();
		}		

		/// <summary>
		/// Left empty and without a call to the base method, so the form's own Paint event is never
		/// raised; all drawing happens in OnPaintBackground.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
		}

		/// <summary>
		/// Clears the selection before the guard, so even a click with no pending bookmark
		/// deselects the rows.
		/// </summary>
		private void buttonAddBookMark_Click(object sender, System.EventArgs e)
		{
			listViewBookMarks.SelectedItems.Clear();
			if (this.newBookMarkListViewItem == null)//basic errors
			{
				return;
			}			

			ulong channelMask;

			// A bookmark counts as a duplicate only when both its UTC time and its channel mask
			// equal an existing row's; the same time with other channels is still added.
			foreach (BookMarkListViewItem lvItem in listViewBookMarks.Items)
			{
				//check time match
				if (lvItem.DateTimeUTC == this.newBookMarkListViewItem.DateTimeUTC)
				{
					DateTime localTime = this.TimeZone.ToLocalTimeWithDLTime(lvItem.DateTimeUTC);

					// The pending item holds a view-indexed mask while rows hold channel-indexed
					// ones, so it is converted before the comparison.
					channelMask = ConvertViewToChannel(newBookMarkListViewItem.ChannelMask);

					if (channelMask == lvItem.ChannelMask)
					{
						if (OnSubWindowCreated != null)
						{
							OnSubWindowCreated(this, this.strBookmarkDuplicateTitle, GraphicControls.Controls.Misc.DIALOG_TYPE.TYPE_OKCANCEL);
						}
						
						// The duplicate time is shown in local time with the short "g" pattern of
						// the current culture, followed by the localized message.
						MessageBox.Show(this, localTime.ToString("g") + this.strBookmarkDuplicateMsg, this.strBookmarkDuplicateTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);

						return;
					}
				}
			}
            // Finds the lowest unused default name, starting the scan over after each clash: with
            // rows named "Bookmark #1" and "Bookmark #2" it settles on "Bookmark #3", and with
            // only "Bookmark #2" present it picks "Bookmark #1".
            int nIndex = 0;
            string strDescription = string.Empty;
            bool bContinue = false;
            do
            {
                bContinue = false;
                strDescription = "Bookmark #" + (nIndex + 1).ToString();
                for (int i = 0; i < this.listViewBookMarks.Items.Count; i++ )
                {
                    if (String.Compare(strDescription, ((BookMarkListViewItem)this.listViewBookMarks.Items[i]).Description) == 0)
                    {
                        //duplicate item, need new num
                        bContinue = true;
                        nIndex++;
                        break;
                    }
                }                
            } while (bContinue);
            this.newBookMarkListViewItem.Description = "Bookmark #" + (nIndex + 1).ToString();
			
			// With no rows the parallel list is emptied too, so the first row and first entry both
			// sit at index 0.
			if (listViewBookMarks.Items.Count == 0)
			{
                this.bookmarkItems.Clear();				
				AddNewItem(this.newBookMarkListViewItem);
			}
			else
			{
				bool isInserted = false;
				
				// Rows stay in ascending UTC order: the new item goes before the first strictly
				// later row, so one with an equal time lands after the existing row, and one later
				// than all rows is appended.
				for (int i = 0; i < this.listViewBookMarks.Items.Count; i++)
				{
					if (this.newBookMarkListViewItem.DateTimeUTC < ((BookMarkListViewItem)this.listViewBookMarks.Items[i]).DateTimeUTC)
					{
						InsertNewItem(i, this.newBookMarkListViewItem);
						isInserted = true;
						break;
					}
				}

				if (!isInserted)
				{
					AddNewItem(this.newBookMarkListViewItem);
				}
			}
            // Listeners receive the pending item itself, which AddNewItem or InsertNewItem also
            // stored in bookmarkItems.
            if (BookMarkChanged != null)
            {
                this.BookMarkChanged(this, new ThreadBookMarkEventArgs(BOOKMARK_ACTION.BOOKMARK_ADDED, newBookMarkListViewItem));
            }
		}

		private void buttonDeleteBookMark_Click(object sender, System.EventArgs e)
		{
			if (listViewBookMarks.SelectedItems.Count == 0)
			{
				return;
			}

			// OnSubWindowCreated is raised before each message box with its title and button type,
			// so a listener learns of the dialog before it opens.
			if (OnSubWindowCreated != null)
			{
				OnSubWindowCreated(this, this.strDeleteBookmarkTitleMsg, GraphicControls.Controls.Misc.DIALOG_TYPE.TYPE_YESNO);
			}

			// Button2 makes No the default, so pressing Enter keeps the bookmark.
			if (DialogResult.Yes == MessageBox.Show(this, this.strDeleteBookmarkMsg, this.strDeleteBookmarkTitleMsg, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2))
			{				
				ListViewBookmarkItemDelete();
			}
		}

		/// <summary>
		/// Does nothing on an empty list; otherwise, after confirmation, empties both the rows and
		/// the parallel list and raises BOOKMARK_REMOVED_ALL.
		/// </summary>
		private void buttonDeleteBookMarkAll_Click(object sender, System.EventArgs e)
		{
            if (this.listViewBookMarks.Items.Count > 0)
            {
                if (OnSubWindowCreated != null)
                {
                    OnSubWindowCreated(this, this.strDeleteBookmarkTitleMsg, GraphicControls.Controls.Misc.DIALOG_TYPE.TYPE_YESNO);
                }

                if (DialogResult.Yes == MessageBox.Show(this, this.strDeleteBookmarksMsg, this.strDeleteBookmarkTitleMsg, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2))
                {
                    this.listViewBookMarks.Items.Clear();
                    this.bookmarkItems.Clear();
                    if (this.BookMarkChanged != null)
                    {
                        this.BookMarkChanged(this, new ThreadBookMarkEventArgs(BOOKMARK_ACTION.BOOKMARK_REMOVED_ALL));
                    }
                }
            }
		}

		/// <summary>
		/// Closing hides the keyboard, deselects, sends the whole list out for saving and raises
		/// BOOKMARK_FORM_HIDE before hiding the window.
		/// </summary>
		private void buttonClose_Click(object sender, System.EventArgs e)
		{
			if (OnBookmarkFormRequestDisplayOSK != null)
			{
				OnBookmarkFormRequestDisplayOSK(this, false);
			}
			listViewBookMarks.SelectedItems.Clear();
			SavingAllBookmarks();
			if (this.BookMarkChanged != null)
			{
				this.BookMarkChanged(this.BookMarkChanged, new ThreadBookMarkEventArgs(BOOKMARK_ACTION.BOOKMARK_FORM_HIDE));
			}

			Hide();
		}

		/// <summary>
		/// Only Description edits are passed back to the row and to listeners; the Time and
		/// Channel(s) columns are set as not editable.
		/// </summary>
		private void listViewExtendedEditor_ModifiedChanged(object sender, GraphicControls.Controls.Misc.ListViewExtendedEditor.ModifiedChangedEventArgs e)
		{
			if (e.ColIndex == columnHeaderDescription.Index)
			{
				((BookMarkListViewItem)this.listViewBookMarks.Items[e.RowIndex]).Description = e.Text;
				if (this.BookMarkChanged != null)
				{
					this.BookMarkChanged(this, new ThreadBookMarkEventArgs(BOOKMARK_ACTION.BOOKMARK_CHANGED_DESCRIPTION, (BookMarkListViewItem)this.listViewBookMarks.Items[e.RowIndex]));
				}
			}
		}

		/// <summary>
		/// Double-clicking a row and the Goto button behave alike: any open cell edit is finished
		/// first, then the selected bookmark is checked against recorded data.
		/// </summary>
		private void listViewBookMarks_DoubleClick(object sender, System.EventArgs e)
		{
			if (this.listViewExtendedEditor.IsEditing)
			{
				this.listViewExtendedEditor.EndEdit();
			}

            CheckBookmarkMatchesExistData();	
		}				

		private void buttonGotoBookMark_Click ( object sender, EventArgs e )
		{
			if (this.listViewExtendedEditor.IsEditing)
			{
				this.listViewExtendedEditor.EndEdit();
			}

            CheckBookmarkMatchesExistData();	
		}

		/// <summary>
		/// Stops a user from hiding a column by dragging it to zero width, putting back its
		/// designer width (102, 80 or 233).
		/// </summary>
		private void listViewBookMarks_ColumnWidthChanged(object sender, System.Windows.Forms.ColumnWidthChangedEventArgs e)
		{
			//cannot hide columns
			if (((ListView)sender).Columns[e.ColumnIndex].Width == 0)
			{
				int width = 0;

				if (e.ColumnIndex == this.columnHeaderTime.Index)
					width = 102;
				else if (e.ColumnIndex == this.columnHeaderChannels.Index)
					width = 80;
				else
					width = 233;

				((ListView)sender).Columns[e.ColumnIndex].Width = width;
			}
		}

		private void buttonBookmarkOSK_Click ( object sender, EventArgs e )
		{
			if (OnBookmarkFormRequestDisplayOSK != null)
			{
				OnBookmarkFormRequestDisplayOSK(this, true);
			}
		}

        /// <summary>
        /// Cancelling the close and hiding instead keeps this form object alive, so its list
        /// survives until it is shown again.
        /// </summary>
        private void BookMarkForm_Closing(object sender, CancelEventArgs e)
        {
            e.Cancel = true;
            Hide();
        }
		#region Public members

        /// <summary>
        /// Localized text filled in by ApplyCurrentUICulture; empty until that has run.
        /// </summary>
        public String BookmarkMatchesNoExistData
        {
            get { return strBookmarkMatchesNoExistData; }
        }

        public String BookmarkTitleWarning
        {
            get { return strBookmarksTitle;  }
        }

        [Browsable( false )]
        public System.Globalization.CultureInfo CurrentUICulture
        {
            get
            {
                return this.cultureInfo;
            }

            // Value must not be null, as its Name is read; the names are compared
            // case-sensitively, so setting the same culture again reloads nothing.
            set
            {
                if (String.Compare(this.cultureInfo.Name,
                    value.Name, false, System.Globalization.CultureInfo.InvariantCulture) != 0)
                {
                    this.cultureInfo = value;

                    this.ApplyCurrentUICulture();
                }
            }
        }

		/// <summary>
		/// Every button gets four images whose names end in 1 to 4, for the normal, hover, pressed
		/// and disabled states; the Goto and keyboard buttons get images only, no text.
		/// </summary>
		public void
			ApplyCurrentUICulture ()
		{
            this.buttonAddBookMark.NormalImage = ResourceHelper.LoadBitmap(resourceAssembly,
                graphicResourceFileName, "add1.png", CurrentUICulture);
            this.buttonAddBookMark.OverImage = ResourceHelper.LoadBitmap(resourceAssembly,
                graphicResourceFileName, "add2.png", CurrentUICulture);
            this.buttonAddBookMark.PressedImage = ResourceHelper.LoadBitmap(resourceAssembly,
                graphicResourceFileName, "add3.png", CurrentUICulture);
            this.buttonAddBookMark.DisabledImage = ResourceHelper.LoadBitmap(resourceAssembly,
                graphicResourceFileName, "add4.png", CurrentUICulture);

            this.buttonClose.NormalImage = ResourceHelper.LoadBitmap(resourceAssembly,
                graphicResourceFileName, "ok_cancel_size1.png", CurrentUICulture);
            this.buttonClose.OverImage = ResourceHelper.LoadBitmap(resourceAssembly,
                graphicResourceFileName, "ok_cancel_size2.png", CurrentUICulture);
            this.buttonClose.PressedImage = ResourceHelper.LoadBitmap(resourceAssembly,
                 graphicResourceFileName, "ok_cancel_size3.png", CurrentUICulture);
            this.buttonClose.DisabledImage = ResourceHelper.LoadBitmap(resourceAssembly,
                graphicResourceFileName, "ok_cancel_size4.png", CurrentUICulture);

            this.buttonDeleteBookMark.NormalImage = ResourceHelper.LoadBitmap(resourceAssembly,
                graphicResourceFileName, "delete1.png", CurrentUICulture);
            this.buttonDeleteBookMark.OverImage = ResourceHelper.LoadBitmap(resourceAssembly,
                graphicResourceFileName, "delete2.png", CurrentUICulture);
            this.buttonDeleteBookMark.PressedImage = ResourceHelper.LoadBitmap(resourceAssembly,
                 graphicResourceFileName, "delete3.png", CurrentUICulture);
            this.buttonDeleteBookMark.DisabledImage = ResourceHelper.LoadBitmap(resourceAssembly,
                graphicResourceFileName, "delete4.png", CurrentUICulture);

            this.buttonDeleteBookMarkAll.NormalImage = ResourceHelper.LoadBitmap(resourceAssembly,
                graphicResourceFileName, "delete_all1.png", CurrentUICulture);
            this.buttonDeleteBookMarkAll.OverImage = ResourceHelper.LoadBitmap(resourceAssembly,
                graphicResourceFileName, "delete_all2.png", CurrentUICulture);
            this.buttonDeleteBookMarkAll.PressedImage = ResourceHelper.LoadBitmap(resourceAssembly,
                 graphicResourceFileName, "delete_all3.png", CurrentUICulture);
            this.buttonDeleteBookMarkAll.DisabledImage = ResourceHelper.LoadBitmap(resourceAssembly,
                graphicResourceFileName, "delete_all4.png", CurrentUICulture);

            this.buttonBookmarkOSK.NormalImage = ResourceHelper.LoadBitmap(resourceAssembly,
                graphicResourceFileName, "OSKBookmark1.png", CurrentUICulture);
            this.buttonBookmarkOSK.OverImage = ResourceHelper.LoadBitmap(resourceAssembly,
                graphicResourceFileName, "OSKBookmark2.png", CurrentUICulture);
            this.buttonBookmarkOSK.PressedImage = ResourceHelper.LoadBitmap(resourceAssembly,
                 graphicResourceFileName, "OSKBookmark3.png", CurrentUICulture);
            this.buttonBookmarkOSK.DisabledImage = ResourceHelper.LoadBitmap(resourceAssembly,
                graphicResourceFileName, "OSKBookmark4.png", CurrentUICulture);

            this.buttonGotoBookMark.NormalImage = ResourceHelper.LoadBitmap(resourceAssembly,
                graphicResourceFileName, "goto1.png", CurrentUICulture);
            this.buttonGotoBookMark.OverImage = ResourceHelper.LoadBitmap(resourceAssembly,
                graphicResourceFileName, "goto2.png", CurrentUICulture);
            this.buttonGotoBookMark.PressedImage = ResourceHelper.LoadBitmap(resourceAssembly,
                 graphicResourceFileName, "goto3.png", CurrentUICulture);
            this.buttonGotoBookMark.DisabledImage = ResourceHelper.LoadBitmap(resourceAssembly,
                graphicResourceFileName, "goto4.png", CurrentUICulture);

            this.buttonAddBookMark.Text = ResourceHelper.LoadString(resourceAssembly,
               stringResourceFileName, "buttonBookmarkAdd", CurrentUICulture);

            this.buttonDeleteBookMark.Text = ResourceHelper.LoadString(resourceAssembly,
               stringResourceFileName, "buttonBookmarkDelete", CurrentUICulture);

            this.buttonDeleteBookMarkAll.Text = ResourceHelper.LoadString(resourceAssembly,
               stringResourceFileName, "buttonBookmarkDeleteAll", CurrentUICulture);

            this.buttonClose.Text = ResourceHelper.LoadString(resourceAssembly,
               stringResourceFileName, "buttonHide", CurrentUICulture);

            this.columnHeaderTime.Text = ResourceHelper.LoadString(resourceAssembly,
               stringResourceFileName, "columnTime", CurrentUICulture);

            this.columnHeaderChannels.Text = ResourceHelper.LoadString(resourceAssembly,
               stringResourceFileName, "columnChannel", CurrentUICulture);

            this.columnHeaderDescription.Text = ResourceHelper.LoadString(resourceAssembly,
               stringResourceFileName, "columnDescription", CurrentUICulture);

            // Message strings are cached in fields here, so dialogs shown later use the culture
            // that was active at the last reload.
            this.strBookmarkDuplicateMsg = ResourceHelper.LoadString(resourceAssembly,
               stringResourceFileName, "msgDuplicateBookmark", CurrentUICulture);

            this.strBookmarkDuplicateTitle = ResourceHelper.LoadString(resourceAssembly,
               stringResourceFileName, "msgDuplicateBookmarkTitle", CurrentUICulture);

            this.Text = ResourceHelper.LoadString(resourceAssembly,
               stringResourceFileName, "strBookmarkFormCaption", CurrentUICulture);

            this.strDeleteBookmarkMsg = ResourceHelper.LoadString(resourceAssembly,
                stringResourceFileName, "msgDeleteBookmark", CurrentUICulture);

            this.strDeleteBookmarksMsg = ResourceHelper.LoadString(resourceAssembly,
                stringResourceFileName, "msgDeleteBookmarks", CurrentUICulture);

            this.strDeleteBookmarkTitleMsg = ResourceHelper.LoadString(resourceAssembly,
               stringResourceFileName, "msgDeleteBookmarkTitle", CurrentUICulture);

            this.strBookmarkMatchesNoExistData = ResourceHelper.LoadString(resourceAssembly,
               stringResourceFileName, "strBookmarkMatchesNoExistData", CurrentUICulture);

            this.strBookmarksTitle = ResourceHelper.LoadString(resourceAssembly,
               stringResourceFileName, "strBookmarkTitle", CurrentUICulture);

            this.strNoChannelBookmark = ResourceHelper.LoadString(resourceAssembly,
               stringResourceFileName, "strNoChannelmaskBookmark", CurrentUICulture);
		}


		/// <summary>
		/// Rebuilds the pending bookmark with its original time but a new mask and a default
		/// "Bookmark #(count+1)" name, which the Add button replaces with the next unused number;
		/// it does nothing before Init.
		/// </summary>
		public void
			UpdateChannelMask ( ulong _channelMask )
		{
			this.selectedBookMarkListViewItem = null;
			if (this.newBookMarkListViewItem == null)
			{
				return;
			}

			this.newBookMarkListViewItem = new BookMarkListViewItem(this.newBookMarkListViewItem.DateTimeUTC, _channelMask, "Bookmark #"+(this.BookMarksCount + 1), DateFormat, TimeFormat);
		}


		/// <summary>
		/// Supplies the pending bookmark the Add button will insert, with the mask in view order,
		/// and forgets any previously selected bookmark.
		/// </summary>
		public void
			Init ( double _dateTimeInUTCSeconds, ulong _channelMask, String _description )
		{
			this.selectedBookMarkListViewItem = null;
			this.newBookMarkListViewItem = new BookMarkListViewItem(_dateTimeInUTCSeconds, _channelMask, _description, DateFormat, TimeFormat);
		}
	



		public int
			BookMarksCount
		{
			get
			{
				return this.listViewBookMarks.Items.Count;
			}
		}

		/// <summary>
		/// A positive count stores one less than MaskUtils.IntToULongMask returns for it in the
		/// static limit shared by all bookmark items; zero or a negative count stores a value with
		/// all bits set.
		/// </summary>
		public void
			SetMaxChannelSupport ( int maxChannelSupport )
		{
			if (maxChannelSupport > 0)
			{
				BookMarkListViewItem.m_nMaxChannelSupport = MaskUtils.IntToULongMask((int)maxChannelSupport) - 1;
			}
			else
			{
				BookMarkListViewItem.m_nMaxChannelSupport = ulong.MaxValue;
			}
		}

		public String
			DateFormat
		{
			get
			{
				return this.strDateFormat;
			}
			set
			{
				this.strDateFormat = value;
			}
		}

		public String
			TimeFormat
		{
			get
			{
				return this.strTimeFormat;
			}
			set
			{
				this.strTimeFormat = value;
			}
		}


		/// <summary>
		/// Only rows receive the new formats; entries already held in bookmarkItems keep the
		/// formats they were built with.
		/// </summary>
		public void
			SetClockDisplayFormat ( String _dateFormat, String _timeFormat )
		{
			DateFormat = _dateFormat;
			TimeFormat = _timeFormat;

			//change all time/dates in bookmarks
			foreach (BookMarkListViewItem lvItem in this.listViewBookMarks.Items)
			{
				lvItem.DateFormat = this.DateFormat;
				lvItem.TimeFormat = this.TimeFormat;

				lvItem.ResetDateTime();
			}
		}

		/// <summary>
		/// Must be called before any add, goto or double-click, because both mask conversions read
		/// this array and would fail on null.
		/// </summary>
		public void
			SetChannelViews (View_Descriptor[] viewDes)
		{
			this.viewDescriptor = viewDes;
		}

		/// <summary>
		/// Recomputes each row's parallel entry, found through the row's Tag, from the row's
		/// channel mask using the given views, by the same rule as ConvertChannelToView; the rows
		/// themselves are left unchanged.
		/// </summary>
		public void
			UpdateChannelViews ( View_Descriptor[] viewDes )
		{
			for (int i = 0; i < this.listViewBookMarks.Items.Count; i++)
			{
				BookMarkListViewItem lvItem = (BookMarkListViewItem)this.listViewBookMarks.Items[i];
                
				//refresh iterms
				ulong channelMask = lvItem.ChannelMask;
                BookMarkListViewItem item = (BookMarkListViewItem)bookmarkItems[(int)lvItem.Tag];
				//let's start from all 0 bits
                item.ChannelMask = 0;

				for (int k = 0; k < viewDes.Length; k++)
				{
					if (viewDes[k].ViewResolution != CSEnvironment.VIDEO_DATA_RESOLUTION.DATA_RESOLUTION_INVALID)
					{
					if ((((long)(1) << viewDes[k].ChannelAttr.Index) & ((long)channelMask)) != 0)
					{
                        item.ChannelMask |= (ulong)((ulong)1 << k);
					}
					}
				}				   
			}
		}

		/// <summary>
		/// May be called from any thread: off the UI thread it blocks in Invoke until SetBookMark
		/// has run on the UI thread, otherwise it calls SetBookMark directly.
		/// </summary>
		public void
			OnGetBookmarkMatchesExistData ( bool isDataExist )
		{
			if (this.InvokeRequired)
			{
				if (this.setBookMarkDelegate != null)
				{
					this.Invoke(this.setBookMarkDelegate, new object[] { null, new ThreadBookMarkEventArgs(BOOKMARK_ACTION.BOOKMARK_DATA_EXIST, isDataExist) });
				}
			}
			else
			{
				SetBookMark(null, new ThreadBookMarkEventArgs(BOOKMARK_ACTION.BOOKMARK_DATA_EXIST, isDataExist));
			}
		}


		public void
			OnGetAllBookmarks (CSAllBookmarksInfo	csAllBookmarksInfo)
		{
			if (this.InvokeRequired)
			{
				if (this.setBookMarkDelegate != null)
				{
                    this.Invoke(this.setBookMarkDelegate, new object[] { null, new ThreadBookMarkEventArgs(BOOKMARK_ACTION.BOOKMARK_GET_ALL, csAllBookmarksInfo) });
				}
			}
			else
			{
				SetBookMark(null, new ThreadBookMarkEventArgs(BOOKMARK_ACTION.BOOKMARK_GET_ALL, csAllBookmarksInfo));
			}	            
		}

		/// <summary>
		/// Does the same saving work as the close button but without raising BOOKMARK_FORM_HIDE or
		/// hiding the form.
		/// </summary>
		public void 
			InvisibleFormEvent ()
		{			
			if (OnBookmarkFormRequestDisplayOSK != null)
			{
				OnBookmarkFormRequestDisplayOSK(this, false);
			}
			listViewBookMarks.SelectedItems.Clear();
			SavingAllBookmarks();
		}

		public void
			OnListViewBookmarkItemActive ()
		{
			if (this.InvokeRequired)
			{
				if (this.setBookMarkDelegate != null)
				{
					this.Invoke(this.setBookMarkDelegate, new object[] { null, new ThreadBookMarkEventArgs(BOOKMARK_ACTION.BOOKMARK_ACTIVATED) });
				}
			}
			else
			{
				SetBookMark(null, new ThreadBookMarkEventArgs(BOOKMARK_ACTION.BOOKMARK_ACTIVATED));
			}
		}

		public void
			OnListViewBookmarkItemDelete ()
		{
			if (this.InvokeRequired)
			{
				if (this.setBookMarkDelegate != null)
				{
					this.Invoke(this.setBookMarkDelegate, new object[] { null, new ThreadBookMarkEventArgs(BOOKMARK_ACTION.BOOKMARK_REMOVED) });
				}
			}
			else
			{
				SetBookMark(null, new ThreadBookMarkEventArgs(BOOKMARK_ACTION.BOOKMARK_REMOVED));
			}
		}

		public GraphicControls.Controls.Misc.TimeZoneExtended
			TimeZone
		{
			get
			{
				return timeZone;
			}
			set
			{
				timeZone = value;
			}
		}

		[Browsable( false )]
		public bool
			CanAddBookMark
		{
			set
			{
				this.buttonAddBookMark.Enabled = value;
			}
		}

		/// <summary>
		/// A different server name, compared case-sensitively, clears the rows and raises
		/// BOOKMARK_REMOVED_ALL; setting the current name again changes nothing.
		/// </summary>
		public String
			ActiveServer
		{
			get
			{
				return serverName;
			}
			set
			{
				if (String.Compare(serverName, value, false, System.Globalization.CultureInfo.InvariantCulture) != 0)
				{
					serverName = value;

					//clear all and notify back
					this.listViewBookMarks.Items.Clear();
					if (this.BookMarkChanged != null)
					{
						this.BookMarkChanged(this, new ThreadBookMarkEventArgs(BOOKMARK_ACTION.BOOKMARK_REMOVED_ALL));
					}
				}
			}
		}

		#endregion



		#region Private functions

		/// <summary>
		/// Replaces the whole list with the server's bookmarks in the order received, without
		/// sorting, and raises one BOOKMARK_ADDED per item; any open cell edit is ended first so it
		/// is not left on a row that is about to be removed.
		/// </summary>
		private void
			GetAllBookmarks ( CSAllBookmarksInfo	csAllBookmarksInfo )
		{
			if (listViewExtendedEditor.IsEditing)
			{
				listViewExtendedEditor.EndEdit();
			}
			listViewBookMarks.Items.Clear();
            bookmarkItems.Clear();
			for (int i = 0; i < csAllBookmarksInfo.bookmarks.Length; i++)
			{
				CSBookmarkInfoParam	bmItem = csAllBookmarksInfo.bookmarks[i];

                // Server time counts seconds from UTC_START_DATE. The row keeps the UTC time, as
                // an added one does; it shows it in local time itself.
                DateTime dateTimeUTC = CSEnvironment.ENV_CONSTS.UTC_START_DATE.AddSeconds(bmItem.time);

                BookMarkListViewItem newItem = new BookMarkListViewItem(dateTimeUTC,
					bmItem.channelMask,
					StringUtils.CopySbyteArrayToString(bmItem.description),
                    DateFormat,
                    TimeFormat);

				//use index as an item id
				newItem.Tag = this.listViewBookMarks.Items.Count;	
				// Each row gets its index as Tag and a separate copy goes into bookmarkItems, so
				// rows and entries stay index-aligned from the start.
				listViewBookMarks.Items.Add(newItem);

				BookMarkListViewItem tempItem = new BookMarkListViewItem(newItem.DateTimeUTC,
					newItem.ChannelMask,
					newItem.Description,
					DateFormat,
					TimeFormat);

				this.bookmarkItems.Add(tempItem);

				if (BookMarkChanged != null)
				{
                    BookMarkChanged(this, new ThreadBookMarkEventArgs(BOOKMARK_ACTION.BOOKMARK_ADDED, tempItem));
				}
			}
		}

		/// <summary>
		/// Packs the rows, in display order and with their channel-indexed masks, into a
		/// CSAllBookmarksInfo and hands it to listeners as BOOKMARK_SAVE_ALL; nothing is stored by
		/// this form itself.
		/// </summary>
		private void
			SavingAllBookmarks ()
		{			
			CSAllBookmarksInfo		bookmarks = new CSAllBookmarksInfo();

			bookmarks.Init(listViewBookMarks.Items.Count);			

			for (int i = 0; i < listViewBookMarks.Items.Count; i++)
			{
				BookMarkListViewItem	bmItem = (BookMarkListViewItem)listViewBookMarks.Items[i];

				// Prepares slot i using the description's length before the description is copied
				// into it.
				bookmarks.Init( i, bmItem.Description.Length );

				// The row's UTC time, truncated to whole seconds since UTC_START_DATE, so a
				// bookmark 90.7 s after the start is saved as 90. An int holds this only up to
				// about 68 years after the start date.
				bookmarks.bookmarks[i].time = (int)bmItem.DateTimeUTC.Subtract(CSEnvironment.ENV_CONSTS.UTC_START_DATE).TotalSeconds;
				bookmarks.bookmarks[i].channelMask = bmItem.ChannelMask;
				StringUtils.CopyStringToSbyteArray(bmItem.Description, bookmarks.bookmarks[i].description);
			}

			if (this.BookMarkChanged != null)
			{
				this.BookMarkChanged(this, new ThreadBookMarkEventArgs(BOOKMARK_ACTION.BOOKMARK_SAVE_ALL, bookmarks));
			}
		}

        /// <summary>
        /// Starts the goto flow: the selected row's channel mask is converted to view order,
        /// written into its parallel entry and sent out as BOOKMARK_DATA_EXIST; the answer comes
        /// back through OnGetBookmarkMatchesExistData.
        /// </summary>
        private void CheckBookmarkMatchesExistData()
        {
            if (listViewBookMarks.SelectedItems.Count <= 0)
            {
                return;
            }

            if (listViewBookMarks.Items.Count <= 0)
            {
                return;
            }

            // The Tag, not the row's position, picks the parallel entry, which is the object
            // listeners receive.
            this.selectedBookMarkListViewItem = (BookMarkListViewItem)this.bookmarkItems[(int)this.listViewBookMarks.SelectedItems[0].Tag];

            //ask parent to check if listviewbookmarkitem matches any existing records
            if (this.BookMarkChanged != null)
            {
                //convert channel to view number
                ulong v2c = ConvertChannelToView(((BookMarkListViewItem)this.listViewBookMarks.SelectedItems[0]).ChannelMask);

                this.selectedBookMarkListViewItem.ChannelMask = v2c;

                this.BookMarkChanged(this, new ThreadBookMarkEventArgs(BOOKMARK_ACTION.BOOKMARK_DATA_EXIST, this.selectedBookMarkListViewItem));
                
                //if it is matches no channels data then show a message to user
                if(v2c == 0)
                {
                    if (OnSubWindowCreated != null)
                    {
                        OnSubWindowCreated(this, this.strBookmarksTitle, GraphicControls.Controls.Misc.DIALOG_TYPE.TYPE_OKCANCEL);
                    }
                    MessageBox.Show(this, this.strNoChannelBookmark, this.strBookmarksTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }

        }

		/// <summary>
		/// Raises BOOKMARK_ACTIVATED with the selected row's parallel entry; with no selection it
		/// does nothing.
		/// </summary>
		private void
			ListViewBookmarkItemActive ()
		{
			if (listViewBookMarks.SelectedItems.Count <= 0)
			{
				return;
			}

			if (listViewBookMarks.Items.Count <= 0)
			{
				return;
			}

			this.selectedBookMarkListViewItem = (BookMarkListViewItem)this.bookmarkItems[(int)this.listViewBookMarks.SelectedItems[0].Tag];
							
			if (this.BookMarkChanged != null)
			{			
				this.BookMarkChanged(this, new ThreadBookMarkEventArgs(BOOKMARK_ACTION.BOOKMARK_ACTIVATED, this.selectedBookMarkListViewItem));
			}
		}

		private void
			ListViewBookmarkItemDelete ()
		{						
			if (listViewBookMarks.SelectedItems.Count <= 0)
			{
				return;
			}

			if (listViewBookMarks.Items.Count <= 0)
			{
				return;
			}			
			// The parallel entry is taken and removed at the selected row's position, and it is
			// the object reported in BOOKMARK_REMOVED.
			BookMarkListViewItem		tmpItem = (BookMarkListViewItem)this.bookmarkItems[listViewBookMarks.SelectedIndices[0]];

			this.bookmarkItems.RemoveAt(listViewBookMarks.SelectedIndices[0]);

			//sync index in lv
			int removeTag = (int)listViewBookMarks.SelectedItems[0].Tag;
			// Rows after the removed one have their Tag lowered by one; when Tags equal row
			// positions, removing Tag 1 from 0,1,2,3 leaves 0,1,2.
			for (int i = removeTag + 1; i < listViewBookMarks.Items.Count; i++)
			{
				listViewBookMarks.Items[i].Tag = ((int)listViewBookMarks.Items[i].Tag) - 1;
			}

			listViewBookMarks.SelectedItems[0].Remove();                           
			
			if (this.BookMarkChanged != null)
			{			
				this.BookMarkChanged(this, new ThreadBookMarkEventArgs(BOOKMARK_ACTION.BOOKMARK_REMOVED, tmpItem));
			}	       		
		}
	   
		/// <summary>
		/// Off the UI thread it invokes SetBookMark with BOOKMARK_SHOW_MSG_DATA_EXIST, which calls
		/// back here on the UI thread, where BOOKMARK_SHOW_MSG_DATA_EXIST is raised with a null
		/// sender.
		/// </summary>
		private void
			DoBookmarkActionDataExist ()
		{
			if (this.InvokeRequired)
			{
				if (this.setBookMarkDelegate != null)
				{
					Invoke(this.setBookMarkDelegate, new object[] {null, new ThreadBookMarkEventArgs(BOOKMARK_ACTION.BOOKMARK_SHOW_MSG_DATA_EXIST)});
				}
			}
			else
			{
				   if (this.BookMarkChanged != null)
				   {
					   this.BookMarkChanged(null, new ThreadBookMarkEventArgs(BOOKMARK_ACTION.BOOKMARK_SHOW_MSG_DATA_EXIST));				
				   }
			}
		}

		/// <summary>
		/// Runs on the UI thread and dispatches by action; the OnXxx entry points all funnel
		/// through here.
		/// </summary>
		private void SetBookMark(object sender, ThreadBookMarkEventArgs e)
		{
			switch (e.Action)
			{
                case BOOKMARK_ACTION.BOOKMARK_DATA_EXIST:
                    {
                        if (e.IsDataExist)
                        {
                            ListViewBookmarkItemActive();
                        }
                        else
                        {
                            // When no data matches, a separate STA thread runs
                            // DoBookmarkActionDataExist; its Invoke waits for the UI thread, so
                            // the message event is raised in a later UI message after this call
                            // has returned.
                            System.Threading.Thread checkBookmarkThread = new System.Threading.Thread(new System.Threading.ThreadStart(DoBookmarkActionDataExist));
                            checkBookmarkThread.SetApartmentState(System.Threading.ApartmentState.STA);

                            // Start the thread. 
                            checkBookmarkThread.Start();
                        }
                    }
                    break;

                case BOOKMARK_ACTION.BOOKMARK_SHOW_MSG_DATA_EXIST:
                    {
                        DoBookmarkActionDataExist();
                    }
                    break;

                case BOOKMARK_ACTION.BOOKMARK_ACTIVATED:
                    {
						ListViewBookmarkItemActive();
                    }
                    break;

                case BOOKMARK_ACTION.BOOKMARK_REMOVED:
					{
						ListViewBookmarkItemDelete();
					}
                    break;

				case BOOKMARK_ACTION.BOOKMARK_GET_ALL:
					{
						GetAllBookmarks(e.CSAllBookmarks);
					}
					break;

				// The form raises these actions itself; receiving them here does nothing.
				case BOOKMARK_ACTION.BOOKMARK_REMOVED_ALL:
					break;
				case BOOKMARK_ACTION.BOOKMARK_CHANGED_DESCRIPTION:
					break;
				case BOOKMARK_ACTION.BOOKMARK_FORM_HIDE:
					break;
				case BOOKMARK_ACTION.BOOKMARK_SAVE_ALL:
					break;
			}
		}

		/// <summary>
		/// Maps a channel-indexed mask to a view-indexed one: for each view with a valid resolution
		/// whose channel bit is set, bit i is set. If view 0 shows channel 3 and view 1 shows
		/// channel 0, input 0b1000 gives 0b01.
		/// </summary>
		private ulong
			ConvertChannelToView ( ulong inputMask )
		{
			ulong	ret = 0;

			for (int i = 0; i < this.viewDescriptor.Length; i++)
			{
				//hidden channels
				if (this.viewDescriptor[i].ViewResolution != CSEnvironment.VIDEO_DATA_RESOLUTION.DATA_RESOLUTION_INVALID)
				{
				if ((((long)(1) << this.viewDescriptor[i].ChannelAttr.Index) & ((long)inputMask)) != 0)
				{
					ret |= (ulong)((ulong)1 << i);
				}
				}
			}

			return ret;
		}

		/// <summary>
		/// The reverse mapping: for each valid view i whose bit is set, the bit of its channel
		/// index is set. With view 1 showing channel 0, input 0b10 gives 0b1; bits of invalid views
		/// are dropped.
		/// </summary>
		private ulong
			ConvertViewToChannel ( ulong inputMask )
		{
			ulong	ret = 0;

			for (int i = 0; i < this.viewDescriptor.Length; i++)
			{
				//hidden channels
				if (this.viewDescriptor[i].ViewResolution != CSEnvironment.VIDEO_DATA_RESOLUTION.DATA_RESOLUTION_INVALID)
				{
				if ((((long)(1) << i) & ((long)inputMask)) != 0)
				{
					ret |= (ulong)((ulong)1 << this.viewDescriptor[i].ChannelAttr.Index);
				}
				}
			}


			return ret;
		}


		/// <summary>
		/// The row gets a copy with a channel-indexed mask for display, while bookmarkItems keeps
		/// the passed item itself with its view-indexed mask.
		/// </summary>
		private void
			AddNewItem ( BookMarkListViewItem bmItem )
		{
			//add new item to BookMarkListViewItem
			BookMarkListViewItem	newItem = new BookMarkListViewItem(bmItem.DateTimeInUTCSeconds,
				bmItem.ChannelMask,
                bmItem.Description,
                bmItem.DateFormat,
                bmItem.TimeFormat);

			//convert views to channels, listviewitem is used to show user only
			newItem.ChannelMask = ConvertViewToChannel(newItem.ChannelMask);

			//use index as an item id
			newItem.Tag = this.listViewBookMarks.Items.Count;

			listViewBookMarks.Items.Add(newItem);
			this.bookmarkItems.Add(bmItem);			
		}

		/// <summary>
		/// Tags from pos onward are raised by one before the new row takes pos; with Tags 0,1,2 an
		/// insert at 1 leaves the old rows at 0,2,3 and the new one at 1.
		/// </summary>
		private void
			InsertNewItem ( int pos, 
			BookMarkListViewItem bmItem )
		{
			//add new item to BookMarkListViewItem
			BookMarkListViewItem	newItem = new BookMarkListViewItem(bmItem.DateTimeInUTCSeconds,
				bmItem.ChannelMask,
                bmItem.Description,
                bmItem.DateFormat,
                bmItem.TimeFormat);

			//convert views to channels, listviewitem is used to show user only
			newItem.ChannelMask = ConvertViewToChannel(newItem.ChannelMask);
            

			//inserted item index for hash buckets
			for(int i = pos;i<bookmarkItems.Count;i++) {
				listViewBookMarks.Items[i].Tag = ((int)listViewBookMarks.Items[i].Tag) + 1;
			}

			//sync index
			newItem.Tag = pos;

			this.listViewBookMarks.Items.Insert(pos, newItem);
			this.bookmarkItems.Insert(pos, bmItem);
		}
		#endregion

	}
}
