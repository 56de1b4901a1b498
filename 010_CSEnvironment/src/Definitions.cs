using System;

namespace CSEnvironment
{
	/// <summary>
	/// Values shared by the main window's parts.
	/// </summary>
	public class GlobalDefinition
	{
		public class GD
		{
			/// <summary>No channel is assigned (to PTZ control); channels count from 0.</summary>
			public const int NO_CHANNEL_ASSIGNED = -1;
		}
	}

	/// <summary>
	/// Features switched on or off for the whole client.
	/// </summary>
	public class Defines
	{
		/// <summary>A PTZ camera can be steered with the mouse in a small (cameo) view.</summary>
		public static readonly bool ALLOW_PTZ_CONTROL_IN_CAMEO = true;
	}

	/// <summary>
	/// A time of day of a vision count schedule.
	/// </summary>
	public class VSCDateTime
	{
		public int nHours;
		public int nMinutes;
		public int nSeconds;
	}
}
