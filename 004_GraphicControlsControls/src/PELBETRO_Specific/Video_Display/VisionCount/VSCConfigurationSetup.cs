using System.Collections;
using System.Drawing;
using CSEnvironment;

namespace GraphicControls.Controls.PELBETRO_Specific.VisionCount_Setup
{
	/// <summary>
	/// One VisionCount channel's setup as the live display draws it: the counting function, how
	/// many of its areas are used, and the areas (CSVSCConfigurationSetupShape).
	/// </summary>
	public class CSVSCConfigurationChannelSetup
	{
		public int nChannel = -1;
		public VSC_FUNCTION_TYPE function;
		public int nAreaUsed;
		/// <summary>
		/// Set while the recorder reports the channel's counting as running; only then is the
		/// setup drawn.
		/// </summary>
		public bool isActive;
		/// <summary>
		/// -1 when the channel has no video source; such a setup is not drawn.
		/// </summary>
		public int nVideoSourceIndex;
		public ArrayList vctAreaTracker = new ArrayList();
	}

	/// <summary>
	/// One area of a VisionCount setup: a rectangle (vertices 0 and 2 are opposite corners) or a
	/// polygon of nNumPoint vertices, with its name and region type.
	/// </summary>
	public class CSVSCConfigurationSetupShape
	{
		public string name = string.Empty;
		public int nNumPoint;
		public int nType;
		public Point[] pArray;
		public VSC_TYPE_REGION regionType;
	}
}
