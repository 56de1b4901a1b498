// Stand-in for Crownwood.DotNetMagic.Controls.TabControl (and its SelectTabHandler delegate) of the
// commercial DotNetMagic control library, built on the Windows Forms TabControl.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Crownwood.DotNetMagic.Controls
{
	/// <summary>
	/// Raised when another page becomes the selected one; oldPage or newPage is null when there is none.
	/// </summary>
	public delegate void SelectTabHandler(TabControl sender, TabPage oldPage, TabPage newPage);

	/// <summary>
	/// Shows its pages with their titles, tooltips and images and raises SelectionChanged when the
	/// selected page changes.
	/// </summary>
	public class TabControl : System.Windows.Forms.TabControl
	{
		private TabPage selectedPage;
		private readonly List<Image> images = new List<Image>();

		public event SelectTabHandler SelectionChanged;

		public TabControl()
		{
			ShowToolTips = true;
			ImageList = new ImageList();
			ImageList.ColorDepth = ColorDepth.Depth32Bit;
		}

		/// <summary>
		/// Index of the image in the tab image list, added on first use. The list takes the size of
		/// the first image.
		/// </summary>
		internal int IndexOfImage(Image image)
		{
			int index = images.IndexOf(image);
			if (index >= 0)
				return index;
			if (images.Count == 0)
				ImageList.ImageSize = new Size(Math.Min(image.Width, 256), Math.Min(image.Height, 256));
			images.Add(image);
			ImageList.Images.Add(image);
			return images.Count - 1;
		}

		/// <summary>
		/// Raises SelectionChanged when the selected page is another one than last time; adding the
		/// first page or removing the selected one can change it without a SelectedIndexChanged.
		/// </summary>
		private void CheckSelection()
		{
			TabPage oldPage = selectedPage;
			selectedPage = SelectedTab as TabPage;
			if (oldPage != selectedPage && SelectionChanged != null)
				SelectionChanged(this, oldPage, selectedPage);
		}

		protected override void OnSelectedIndexChanged(EventArgs e)
		{
			CheckSelection();
			base.OnSelectedIndexChanged(e);
		}

		protected override void OnControlAdded(ControlEventArgs e)
		{
			base.OnControlAdded(e);
			CheckSelection();
		}

		protected override void OnControlRemoved(ControlEventArgs e)
		{
			base.OnControlRemoved(e);
			CheckSelection();
		}
	}
}
