/*
 * Turns chosen WinForms MenuItems into owner-drawn items and draws them either through a pluggable
 * IMenuPainter or with a plain text fallback. MenuEx keeps a table from item to image index. That
 * table is both the image lookup and the record of which items already carry its DrawItem and
 * MeasureItem handlers. On each draw or measure request, MenuEx resolves the item's image from
 * ImageList and passes it, with ImageSize, to the painter. Office2003MenuPainter is one such
 * painter: it sizes and draws items with an image column and a gradient bar.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace GraphicControls.Controls.MenuEX
{
	/// <summary>
	/// Owner-draws the menu items given to SetImageIndex through MenuPainter, each with the image of
	/// that index in ImageList (-1: no image).
	/// </summary>
	public class MenuEx : Component
	{
		private ImageList imageList;
		private IMenuPainter menuPainter;
		private MenuImageSize imageSize = MenuImageSize.Small;
		/// <summary>
		/// Keys are MenuItems and values are boxed ints; an item's presence means its handlers are
		/// already attached.
		/// </summary>
		private Hashtable imageIndexes = new Hashtable();

		public MenuEx()
		{
		}

		public MenuEx(IContainer container) : this()
		{
			container.Add(this);
		}

		public ImageList ImageList
		{
			get { return imageList; }
			set { imageList = value; }
		}

		public IMenuPainter MenuPainter
		{
			get { return menuPainter; }
			set { menuPainter = value; }
		}

		public MenuImageSize ImageSize
		{
			get { return imageSize; }
			set { imageSize = value; }
		}

		/// <summary>Image index of the item, or -1.</summary>
		public int GetImageIndex(MenuItem item)
		{
			object index = imageIndexes[item];
			// Items never passed to SetImageIndex are not in the table and read as -1.
			return (index == null) ? -1 : (int)index;
		}

		/// <summary>Makes the item owner-drawn with the image of that index (-1: none).</summary>
		public void SetImageIndex(MenuItem item, int index)
		{
			// Handlers are attached only on the first call for an item, so changing its index
			// later does not subscribe OnDrawItem and OnMeasureItem a second time.
			if (!imageIndexes.ContainsKey(item))
			{
				item.OwnerDraw = true;
				item.DrawItem += new DrawItemEventHandler(OnDrawItem);
				item.MeasureItem += new MeasureItemEventHandler(OnMeasureItem);
			}
			imageIndexes[item] = index;
		}

		/// <summary>Repaints the menu bar of the form that owns the items.</summary>
		public void RefreshBar()
		{
			// Stops at the first registered item that sits in a main menu shown on a form; items
			// in context menus or in menus not on a form are skipped.
			foreach (MenuItem item in imageIndexes.Keys)
			{
				MainMenu menu = item.GetMainMenu();
				if (menu != null && menu.GetForm() != null)
				{
					menu.GetForm().Invalidate();
					return;
				}
			}
		}

		private Image ImageOf(MenuItem item)
		{
			int index = GetImageIndex(item);
			// A missing list, an index of -1 or an index past the end gives no image rather than
			// an exception.
			if (imageList == null || index < 0 || index >= imageList.Images.Count)
				return null;
			return imageList.Images[index];
		}

		private void OnDrawItem(object sender, DrawItemEventArgs e)
		{
			MenuItem item = (MenuItem)sender;
			// Mono's menus ask a hidden item to draw too, in an empty box below the last shown one.
			if (!item.Visible)
				return;
			if (menuPainter != null)
			{
				menuPainter.PaintItem(item, e, ImageOf(item), imageSize);
				return;
			}
			// Fallback without a painter: ampersands are removed so mnemonic markers don't show,
			// and the text is drawn 20 pixels in from the item's left edge.
			e.DrawBackground();
			using (SolidBrush brush = new SolidBrush(e.ForeColor))
				e.Graphics.DrawString(item.Text.Replace("&", ""), e.Font, brush, e.Bounds.X + 20, e.Bounds.Y + 2);
		}

		private void OnMeasureItem(object sender, MeasureItemEventArgs e)
		{
			MenuItem item = (MenuItem)sender;
			if (menuPainter != null)
			{
				menuPainter.MeasureItem(item, e, imageSize);
				return;
			}
			e.ItemHeight = SystemInformation.MenuHeight;
			// The fallback width is the text width plus 24 pixels, which covers the 20-pixel
			// indent OnDrawItem uses.
			e.ItemWidth = TextRenderer.MeasureText(item.Text, SystemInformation.MenuFont).Width + 24;
		}
	}

	/// <summary>
	/// Office 2003 look: light gradient bar, image margin on the left of the items, highlighted
	/// item framed. MenuItemMessage is a top-level item drawn as a message, right-aligned in a bar
	/// FormWidth pixels wide.
	/// </summary>
	public class Office2003MenuPainter : Component, IMenuPainter
	{
		private MenuItem menuItemMessage;
		private int formWidth = 1024;
		private Color barLight = Color.FromArgb(227, 239, 255);
		private Color barDark = Color.FromArgb(135, 173, 228);
		private Color highlight = Color.FromArgb(255, 238, 194);
		private Color highlightBorder = Color.FromArgb(0, 0, 128);

		public Office2003MenuPainter()
		{
		}

		public Office2003MenuPainter(IContainer container) : this()
		{
			container.Add(this);
		}

		public MenuItem MenuItemMessage	{ get { return menuItemMessage; }	set { menuItemMessage = value; } }
		public int FormWidth			{ get { return formWidth; }			set { formWidth = value; } }

		public void PaintBar(Graphics g, Rectangle r)
		{
			using (System.Drawing.Drawing2D.LinearGradientBrush brush = new System.Drawing.Drawing2D.LinearGradientBrush(r, barLight, barDark, System.Drawing.Drawing2D.LinearGradientMode.Vertical))
				g.FillRectangle(brush, r);
		}

		private static int ImageWidth(MenuImageSize imageSize)
		{
			switch (imageSize)
			{
				// Small and any other value map to 16 pixels; None gives 0, which still leaves the
				// 6-pixel padding in the margin.
				case MenuImageSize.Medium:		return 24;
				case MenuImageSize.Large:		return 32;
				case MenuImageSize.ExtraLarge:	return 48;
				case MenuImageSize.None:		return 0;
				default:						return 16;
			}
		}

		public void PaintItem(MenuItem item, DrawItemEventArgs e, Image image, MenuImageSize imageSize)
		{
			Graphics g = e.Graphics;
			Rectangle r = e.Bounds;
			// Items placed directly in the MainMenu belong to the bar itself; all other items are
			// in drop-downs.
			bool topLevel = item.Parent is MainMenu;
			bool selected = (e.State & DrawItemState.Selected) != 0 || (e.State & DrawItemState.HotLight) != 0;
			if (topLevel)
				PaintBar(g, r);
			else
				using (SolidBrush back = new SolidBrush(Color.FromArgb(246, 246, 246)))
					g.FillRectangle(back, r);
			// With Small images the margin is 16 + 6 = 22 pixels; in drop-downs it is painted in
			// barLight as the image column.
			int margin = ImageWidth(imageSize) + 6;
			if (!topLevel)
				using (SolidBrush side = new SolidBrush(barLight))
					g.FillRectangle(side, r.X, r.Y, margin, r.Height);
			// A "-" caption marks a separator: it is drawn as a barDark line starting just right
			// of the image column, and nothing else is drawn.
			if (item.Text == "-")
			{
				using (Pen pen = new Pen(barDark))
					g.DrawLine(pen, r.X + margin + 2, r.Y + r.Height / 2, r.Right, r.Y + r.Height / 2);
				return;
			}
			// The message item is never framed, even when selected or hot-lit.
			if (selected && item.Enabled && item != menuItemMessage)
			{
				using (SolidBrush hot = new SolidBrush(highlight))
					g.FillRectangle(hot, r.X + 1, r.Y + 1, r.Width - 3, r.Height - 3);
				using (Pen pen = new Pen(highlightBorder))
					g.DrawRectangle(pen, r.X + 1, r.Y + 1, r.Width - 3, r.Height - 3);
			}
			if (image != null && !topLevel)
				g.DrawImage(image, r.X + 3, r.Y + (r.Height - image.Height) / 2, image.Width, image.Height);
			Color textColor = item.Enabled ? SystemColors.MenuText : SystemColors.GrayText;
			using (StringFormat format = new StringFormat())
			using (SolidBrush brush = new SolidBrush(textColor))
			{
				format.LineAlignment = StringAlignment.Center;
				// Show draws the mnemonic underline in place of the & marker.
				format.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.Show;
				Rectangle text = topLevel ? r : new Rectangle(r.X + margin + 4, r.Y, r.Width - margin - 4, r.Height);
				if (topLevel)
					format.Alignment = StringAlignment.Center;
				g.DrawString(item.Text, e.Font, brush, text, format);
				if (!topLevel && item.Shortcut != Shortcut.None && item.ShowShortcut)
				{
					format.Alignment = StringAlignment.Far;
					// The Shortcut value is cast to Keys so the Keys type converter can turn it
					// into text such as "Ctrl+S"; it is drawn right-aligned, 8 pixels short of the
					// item's right edge.
					g.DrawString(TypeDescriptor.GetConverter(typeof(Keys)).ConvertToString((Keys)item.Shortcut), e.Font, brush, new Rectangle(r.X, r.Y, r.Width - 8, r.Height), format);
				}
			}
		}

		public void MeasureItem(MenuItem item, MeasureItemEventArgs e, MenuImageSize imageSize)
		{
			bool topLevel = item.Parent is MainMenu;
			if (item.Text == "-")
			{
				e.ItemHeight = 5;
				e.ItemWidth = 20;
				return;
			}
			Size text = TextRenderer.MeasureText(item.Text, SystemInformation.MenuFont);
			// Rows grow with the image: Large gives max(MenuHeight, 38). Drop-down width is the
			// text plus the image width plus 60 more pixels.
			e.ItemHeight = Math.Max(SystemInformation.MenuHeight, ImageWidth(imageSize) + 6);
			e.ItemWidth = topLevel ? text.Width + 8 : text.Width + ImageWidth(imageSize) + 60;
			if (topLevel && item == menuItemMessage)
			{
				// The message takes the width left in the bar, so it sits at the right end.
				int used = 0;
				foreach (MenuItem other in item.Parent.MenuItems)
					if (other != item)
						used += TextRenderer.MeasureText(other.Text, SystemInformation.MenuFont).Width + 8;
				// Example: FormWidth 1024 with the other bar items using 300 pixels gives 1024 -
				// 300 - 16 = 708, never less than the message's own text width plus 8.
				e.ItemWidth = Math.Max(text.Width + 8, formWidth - used - 16);
			}
		}
	}
}
