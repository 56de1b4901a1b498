using System;
using System.Collections;

namespace CSEnvironment
{
	/// <summary>
	/// A tracker rectangle (motion area, zone) in thousandths of the video size, so that it keeps
	/// its place at any display size: 500 is the middle.
	/// </summary>
	public class TrackerPercentInfo
	{
		public int nPercentStartX;
		public int nPercentStartY;
		public int nPercentSizeWidth;
		public int nPercentSizeHeight;
	}

	/// <summary>
	/// The motion areas last reported for one channel, with the state the display keeps to show
	/// them for a while after they arrive.
	/// </summary>
	public class MotionChannelInfo
	{
		public int channelId;
		/// <summary>Areas not drawn yet.</summary>
		public bool isNew;
		/// <summary>isNew as it was at the previous draw.</summary>
		public bool oldState;
		/// <summary>How many draws the current areas have been shown for.</summary>
		public int DisplayCount;
		/// <summary>True when the areas changed at least a second after the previous change.</summary>
		public bool StatusChange;
		/// <summary>DateTime ticks of the last change.</summary>
		public long lTickCount;
		/// <summary>TrackerPercentInfo items, one per area.</summary>
		public ArrayList arrayMotionAreas;
	}
}
