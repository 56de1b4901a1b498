using System.Drawing;
using System.Windows.Forms;
using CPPWrapper;
using CSEnvironment;
using GraphicControls.Controls.Buttons;
using GraphicControls.Controls.PELBETRO_Specific.E_Map;
using Xunit;

namespace Tests
{
	public class EMapTests
	{
		[Fact]
		public void EMapPageHidesUnsupportedChannelsButSavesEveryPlacedItem()
		{
			CSAllEMap loaded = new CSAllEMap();
			loaded.Init(1);
			loaded.Init(0, 2);
			StringUtils.CopyStringToSbyteArray("Lobby", loaded.em[0].name);
			loaded.em[0].emi[0].type = (int)EMAP_ITEM_TYPE.SENSOR;
			loaded.em[0].emi[0].index = 3;
			loaded.em[0].emi[0].x = 40;
			loaded.em[0].emi[0].y = 70;
			loaded.em[0].emi[1].type = (int)EMAP_ITEM_TYPE.CHANNEL;
			loaded.em[0].emi[1].index = 9;

			using (EMapSetup page = new EMapSetup())
			{
				page.SetSupportedChannels(8);
				page.LoadSettings(loaded);
				Assert.False(page.HasChanged);
				ListBox maps = (ListBox)page.Controls.Find("listBoxMaps", false)[0];
				ListView items = (ListView)page.Controls.Find("listViewItems", false)[0];
				maps.SelectedIndex = 0;
				// channel 10 is beyond the 8 the recorder supports: not listed, but still kept
				Assert.Single(items.Items);
				Assert.Equal("4", items.Items[0].SubItems[1].Text);
				Assert.Equal("40, 70", items.Items[0].SubItems[2].Text);

				CSAllEMap saved = page.GetSettings();
				Assert.Equal("Lobby", StringUtils.CopySbyteArrayToString(saved.em[0].name));
				Assert.Equal(2, saved.em[0].emi.Length);
				Assert.Equal(70, saved.em[0].emi[0].y);
				Assert.Equal(9, saved.em[0].emi[1].index);
			}
		}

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
				button.EnabledFromTo(1, 1, false);

				Assert.False(button.PickImage(1));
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
