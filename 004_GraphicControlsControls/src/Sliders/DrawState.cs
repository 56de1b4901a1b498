namespace GraphicControls.Controls.Sliders
{
	/// <summary>
	/// Look of a slider's tracker: Normal, Hot while the cursor is over it, Disabled.
	/// </summary>
	public enum DrawState
	{
		Normal = 0,
		Hot,
		Disabled,
	}
}
