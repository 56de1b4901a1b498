namespace GraphicControls.Controls.PELBETRO_Specific.MineNia_Setup
{
	/// <summary>
	/// One channel's MineNia (object detection) options: whether it runs, the recorder's video
	/// source, whether the detection box is hidden, the control it drives, the smallest object
	/// reported and the scene (environment) type.
	/// </summary>
	public class ChannelSOLBENEXSetup
	{
		public bool bEnable;
		public int nVideoSourceIndex;
		public bool bHideDetectionBox;
		public int nControlOut;
		public int nMinObjectSize;
		public int envType;
	}
}
