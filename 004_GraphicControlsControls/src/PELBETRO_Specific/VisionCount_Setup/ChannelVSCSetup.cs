using CSEnvironment;

namespace GraphicControls.Controls.PELBETRO_Specific.VisionCount_Setup
{
	/// <summary>
	/// One channel's vision count options: whether it runs, the recorder's video source, what it
	/// counts (functionType), the scene type, the control it drives and the daily period it is
	/// active in.
	/// </summary>
	public class ChannelVSCSetup
	{
		public bool bEnable;
		public int nVideoSourceIndex;
		public VSC_FUNCTION_TYPE functionType;
		public int envType;
		public int nControlOut;
		public VSCDateTime beginTime = new VSCDateTime();
		public VSCDateTime endTime = new VSCDateTime();
	}
}
