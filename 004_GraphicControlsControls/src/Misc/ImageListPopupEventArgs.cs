using System;

namespace GraphicControls.Controls.Misc
{
	/// <summary>
	/// Event data of an image-list popup: SelectedItem is the index of the image picked.
	/// </summary>
	public class ImageListPopupEventArgs : EventArgs
	{
		private int selectedItem;

		public ImageListPopupEventArgs(int _selectedItem)
		{
			selectedItem = _selectedItem;
		}

		public int SelectedItem
		{
			get { return selectedItem; }
			set { selectedItem = value; }
		}
	}
}
