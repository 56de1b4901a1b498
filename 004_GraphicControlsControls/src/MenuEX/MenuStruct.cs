using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace GraphicControls.Controls.MenuEX
{
	#region Enumerations
	/// <summary>
	/// Get or sets the image scaling size.
	/// </summary>
	public enum MenuImageSize 
		{
			/// <summary>
			/// None is set.
			/// </summary>
			None,
			/// <summary>
			/// Small image size of 16x16 pixels.
			/// </summary>
			Small,
			/// <summary>
			/// Medium image size of 24x24 pixels.
			/// </summary>
			Medium,
			/// <summary>
			/// Large image size of 32x32 pixels.
			/// </summary>
			Large,
			/// <summary>
			/// Extra in image size of 48x48 pixels.
			/// </summary>
			ExtraLarge
		}

	/// <summary>
	/// Defines skin types.
	/// </summary>
	public enum Skin 
		{
			/// <summary>
			/// Whites skin.
			/// </summary>
			Whites,
			/// <summary>
			/// Blues skin.
			/// </summary>
			Blues,
			/// <summary>
			/// Reds skin.
			/// </summary>
			Reds,
			/// <summary>
			/// Greens skin.
			/// </summary>
			Greens
		}

	/// <summary>
	/// Defines menu bar gradient style.
	/// </summary>
	public enum BarGradientStyle
		{
			/// <summary>
			/// Horizontal gradient.
			/// </summary>
			LeftToRight,
			/// <summary>
			/// Vertical gradient.
			/// </summary>
			TopToBottom
		}
	#endregion

	#region IMenuPainter Interface
	/// <summary>
	///		A Contract for a MenuEX class to implement to be able to paint rought ToolStrip
	/// need for full Office2007 like skin. 
	/// this implementation should be compatible with whidbey arch.
	/// </summary>
	public interface IMenuPainter
	{
		void PaintBar(System.Drawing.Graphics g, System.Drawing.Rectangle r);

		void PaintItem(System.Windows.Forms.MenuItem item, System.Windows.Forms.DrawItemEventArgs e, System.Drawing.Image image, MenuImageSize imageSize);

		void MeasureItem(System.Windows.Forms.MenuItem item, System.Windows.Forms.MeasureItemEventArgs e, MenuImageSize imageSize);
	}
	#endregion
}
