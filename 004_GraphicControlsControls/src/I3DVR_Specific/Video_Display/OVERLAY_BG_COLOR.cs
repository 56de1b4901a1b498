/*
 * Holds one shared read-only Color built from the RGB components 1, 1, 1.
 */
using System.Drawing;
using System.Windows.Forms;

namespace GraphicControls.Controls.PELBETRO_Specific.Video_Display
{
	internal struct OVERLAY_BG_COLOR
	{
		internal static readonly Color MEMCPY_COLOR = Color.FromArgb(1, 1, 1);
	}
}
