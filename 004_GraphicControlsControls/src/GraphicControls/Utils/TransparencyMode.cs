namespace GraphicControls.Utils
{
	/// <summary>
	/// How ResourceHelper.BitmapToGraphicsPath reads the key colour: ColorKeyTransparent keeps the
	/// pixels that differ from the key, ColorKeyOpaque keeps only the pixels equal to it.
	/// </summary>
	public enum TransparencyMode
	{
		ColorKeyTransparent = 0,
		ColorKeyOpaque,
	}
}
