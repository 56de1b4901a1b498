using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GraphicControls.Controls.Misc;
using GraphicControls.Controls.PELBETRO_Specific.Video_Display;

namespace GraphicControls.Controls.Buttons
{
	/// <summary>
	/// Button showing one image of PopupImageList, a strip of images side by side, each a square
	/// cell as wide as the strip is high; a click opens a popup with all the images,
	/// ImagesInRow per row (0: all in one row), placed at the PopupAlignment corner of the button.
	/// Picking an enabled image makes it SelectedImageIndex and raises OnPopupImageChanged; images
	/// switched off with EnabledFromTo cannot be picked.
	/// </summary>
	[ToolboxItem(true)]
	public class ButtonImageListPopup : Button
	{
		#region Fields
		private Image popupImageList;
		private Image[] images = new Image[0];
		private int selectedImageIndex = -1;
		private int imagesInRow;
		private bool hidePopUpOnDeactivate = true;
		private DRAW_CONNER popupAlignment = DRAW_CONNER.BOTTOM_LEFT;
		private bool usedPanorama;
		private bool[] disabledImages = new bool[0];
		private Form popup;
		#endregion

		public event ImageListPopupEventHandler OnPopupImageChanged;

		public ButtonImageListPopup()
		{
		}

		#region Properties
		public Image PopupImageList
		{
			get { return popupImageList; }
			set { popupImageList = value; images = CutStrip(value); ShowSelectedImage(); }
		}

		/// <summary>Index of the image shown on the button, or -1.</summary>
		public int SelectedImageIndex
		{
			get { return selectedImageIndex; }
			set { selectedImageIndex = value; ShowSelectedImage(); }
		}

		[Browsable(false)]
		public Image SelectedImage
		{
			get
			{
				if (selectedImageIndex < 0 || selectedImageIndex >= images.Length)
					return null;
				return images[selectedImageIndex];
			}
		}

		public int ImagesInRow				{ get { return imagesInRow; }				set { imagesInRow = Math.Max(0, value); } }
		public bool HidePopUpOnDeactivate	{ get { return hidePopUpOnDeactivate; }	set { hidePopUpOnDeactivate = value; } }
		public DRAW_CONNER PopupAlignment	{ get { return popupAlignment; }			set { popupAlignment = value; } }

		/// <summary>Set while the display it lays out is in panorama mode.</summary>
		public bool UsedPanorama			{ get { return usedPanorama; }				set { usedPanorama = value; } }
		#endregion

		/// <summary>Lets the images from..to (inclusive) be picked or not.</summary>
		public void EnabledFromTo(int from, int to, bool enabled)
		{
			if (to >= disabledImages.Length)
				Array.Resize(ref disabledImages, to + 1);
			for (int i = Math.Max(0, from); i <= to; i++)
				disabledImages[i] = !enabled;
		}

		/// <summary>True when the image may be picked in the popup.</summary>
		public bool IsImageEnabled(int index)
		{
			return index < 0 || index >= disabledImages.Length || !disabledImages[index];
		}

		/// <summary>Makes the image the selected one and raises OnPopupImageChanged, if it may be picked.</summary>
		public bool PickImage(int index)
		{
			if (index < 0 || index >= images.Length || !IsImageEnabled(index))
				return false;
			SelectedImageIndex = index;
			if (OnPopupImageChanged != null)
				OnPopupImageChanged(this, new ImageListPopupEventArgs(index));
			return true;
		}

		/// <summary>Cuts the strip into square cells of its height, left to right.</summary>
		private static Image[] CutStrip(Image strip)
		{
			if (strip == null || strip.Height <= 0)
				return new Image[0];
			int side = strip.Height;
			Image[] cells = new Image[strip.Width / side];
			for (int i = 0; i < cells.Length; i++)
			{
				Bitmap cell = new Bitmap(side, side);
				using (Graphics g = Graphics.FromImage(cell))
					g.DrawImage(strip, new Rectangle(0, 0, side, side), new Rectangle(i * side, 0, side, side), GraphicsUnit.Pixel);
				cells[i] = cell;
			}
			return cells;
		}

		private void ShowSelectedImage()
		{
			Image image = SelectedImage;
			if (image != null)
				NormalImage = image;
		}

		#region Popup
		protected override void OnClick(EventArgs e)
		{
			base.OnClick(e);
			if (popup != null)
			{
				ClosePopup();
				return;
			}
			if (images.Length == 0)
				return;
			ShowPopup();
		}

		private void ShowPopup()
		{
			int count = images.Length;
			int perRow = (imagesInRow > 0) ? imagesInRow : count;
			Size cell = images[0].Size + new Size(4, 4);
			int rows = (count + perRow - 1) / perRow;
			popup = new Form();
			popup.FormBorderStyle = FormBorderStyle.None;
			popup.ShowInTaskbar = false;
			popup.StartPosition = FormStartPosition.Manual;
			popup.TopMost = true;
			popup.BackColor = BackColor == Color.Transparent ? SystemColors.Control : BackColor;
			popup.ClientSize = new Size(cell.Width * Math.Min(perRow, count), cell.Height * rows);
			for (int i = 0; i < count; i++)
			{
				PictureBox box = new PictureBox();
				box.Image = images[i];
				box.SizeMode = PictureBoxSizeMode.CenterImage;
				box.Bounds = new Rectangle((i % perRow) * cell.Width, (i / perRow) * cell.Height, cell.Width, cell.Height);
				box.Enabled = IsImageEnabled(i);
				box.BorderStyle = (i == selectedImageIndex) ? BorderStyle.FixedSingle : BorderStyle.None;
				box.Tag = i;
				box.Click += new EventHandler(OnPopupImageClick);
				popup.Controls.Add(box);
			}
			Point corner = PointToScreen(Point.Empty);
			bool top = popupAlignment == DRAW_CONNER.TOP_LEFT || popupAlignment == DRAW_CONNER.TOP_RIGHT;
			bool right = popupAlignment == DRAW_CONNER.TOP_RIGHT || popupAlignment == DRAW_CONNER.BOTTOM_RIGHT;
			popup.Location = new Point(right ? corner.X + Width - popup.Width : corner.X,
				top ? corner.Y - popup.Height : corner.Y + Height);
			popup.Deactivate += new EventHandler(OnPopupDeactivate);
			popup.Show(FindForm());
		}

		private void OnPopupImageClick(object sender, EventArgs e)
		{
			int index = (int)((Control)sender).Tag;
			ClosePopup();
			PickImage(index);
		}

		private void OnPopupDeactivate(object sender, EventArgs e)
		{
			if (hidePopUpOnDeactivate)
				ClosePopup();
		}

		private void ClosePopup()
		{
			if (popup == null)
				return;
			Form form = popup;
			popup = null;
			form.Close();
			form.Dispose();
		}
		#endregion

		protected override void Dispose(bool disposing)
		{
			if (disposing)
				ClosePopup();
			base.Dispose(disposing);
		}
	}
}
