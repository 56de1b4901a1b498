/*
 * Names each progress bar property with implicit numbers from BackgroundColor 0 to Orientation 22,
 * and declares the delegate that reports which property changed.
 */
namespace GraphicControls.Controls.Misc
{
	#region Enumerations
	public enum ProgressBarProperty
	{
		BackgroundColor = 0,
		ForegroundColor,
		BorderColor,
		Border3D,
		Enable3DBorder,
		Value,
		Step,
		Minimun,
		Maximun,
		Smooth,
		ShowProgressText,
		ProgressText,
		BackgroundBitmap,
		ForegroundBitmap,
		ProgressTextHiglightColor,
		ProgressTextColor,
		GradientStartColor,
		GradientMiddleColor,
		GradientEndColor,
		WaitingGradientSize,
		WaitingSpeed,
		WaitingStep,
		Orientation
	};
	#endregion

	#region Events and delegates
	/// <summary>
	/// The handler receives the progress bar itself and the changed property, not a sender and
	/// EventArgs.
	/// </summary>
	public delegate void ProgressBarPropertyChangedHandler( ProgressBar pogressBar, ProgressBarProperty prop );
	#endregion
}
