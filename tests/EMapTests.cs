/*
 * Checks that the popup button cuts a 48x16 strip into three 16-pixel square cells. Picking a
 * disabled or out-of-range cell must fail without raising the change event; picking an enabled
 * cell raises the event and exposes that cell's image.
 */
using System.Drawing;
using GraphicControls.Controls.Buttons;
using Xunit;

namespace Tests
{
	public class EMapTests
	{
		[Fact]
		public void PopupButtonCutsItsStripIntoSquareCellsAndSkipsDisabledOnes()
		{
			Color[] colors = { Color.Red, Color.Lime, Color.Blue };
			using (Bitmap strip = new Bitmap(48, 16))
			using (ButtonImageListPopup button = new ButtonImageListPopup())
			{
				using (Graphics g = Graphics.FromImage(strip))
					for (int i = 0; i < colors.Length; i++)
						g.FillRectangle(new SolidBrush(colors[i]), i * 16, 0, 16, 16);
				int picked = -1;
				button.OnPopupImageChanged += (s, e) => picked = e.SelectedItem;
				button.PopupImageList = strip;
				// Disables the range from 1 to 1, that is, cell 1 only.
				button.EnabledFromTo(1, 1, false);

				Assert.False(button.PickImage(1));
				// Index 3 is past the last of the three cells, 0..2.
				Assert.False(button.PickImage(3));
				Assert.Equal(-1, picked);
				Assert.True(button.PickImage(2));
				Assert.Equal(2, picked);
				Bitmap cell = (Bitmap)button.SelectedImage;
				Assert.Equal(new Size(16, 16), cell.Size);
				Assert.Equal(Color.Blue.ToArgb(), cell.GetPixel(8, 8).ToArgb());
			}
		}
	}
}
