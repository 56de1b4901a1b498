namespace GraphicControls.Utils
{
	/// <summary>
	/// Drawing style of the tab controls (GraphicControls.Controls.TabControls.TabControl.Style).
	/// </summary>
	public enum VisualStyle
	{
		IDE = 0,
		Plain,
	}
}
