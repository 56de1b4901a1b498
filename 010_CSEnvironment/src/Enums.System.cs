using System;

namespace CSEnvironment
{
	#region Recorder hardware

	/// <summary>
	/// Kind of recorder system, which decides how the display lays frames out.
	/// (DVR_SYSTEM)0, the display's default, is DVR_SYSTEM_1_24.
	/// </summary>
	public enum DVR_SYSTEM : int
	{
		DVR_SYSTEM_1_24 = 0,
		DVR_SYSTEM_2_5,
		DVR_SYSTEM_RACER,
		DVR_SYSTEM_BDVR,
		DVR_SYSTEM_PSA,
		I3_H_SERIES,
		I7_H_SERIES,
		DVR3,
		DVR7,
		CLASSIC,
		DVD,
		HDD,
		IP,
		MOBILE,

		// One card system and multi-card system: the overlay code and the screen layout code name
		// the same two systems differently.
		DVR_SINGLE = DVR_SYSTEM_1_24,
		DVR_MULTI = DVR_SYSTEM_2_5,
		SINGLE_SYSTEM = DVR_SINGLE,
	}

	/// <summary>
	/// Licence kind of a recorder as the server reports it (serverType); -1 when unknown.
	/// </summary>
	public enum SERVER_TYPE : int
	{
		HASP_PROD = 0,
		HASP_LITE,
		HASP_UL,
		NON_RT_SYS,
		SERVERTYPE_HYBRID,
		SERVER_TYPE_REMOTE,
	}

	/// <summary>
	/// Model of a recorder's capture card.
	/// </summary>
	public enum CAPTURE_CARD_MODEL : int
	{
		CC_DVR4XX = 1,
	}

	/// <summary>
	/// Series of a recorder's capture cards.
	/// </summary>
	public enum CAPTURE_CARD_SERIES : int
	{
		CAPTURE_CARD_SERIES_1 = 0,
		D1_SERIES,
		EX,
		FLEX,
		CAP_VISIONCOUNT,
	}

	/// <summary>
	/// Model of a recorder's I/O card (CSIOCardInfo.cardType, which starts at 0: no card).
	/// </summary>
	public enum IOCARD_MODEL : int
	{
		NONE = 0,
		IOCARD_NULL = NONE,
		IOCARD_ADAM,
		VIVOTEK_IO,
	}

	#endregion

	#region Analytics

	/// <summary>
	/// Function of a VSC analytics channel (CSVSC_ChannelSetting.functionType, -1 when unset).
	/// </summary>
	public enum VSC_FUNCTION_TYPE : int
	{
		UNKNOWN = -1,
		LINE_CROSSING = 0,
		LINE_CROSSING_LEFT_TO_RIGHT,
		ALARM_SHIFT_MOTION,
		VSC_FUNCTION_DIRECTION,
		/// <summary>Drive-through counting.</summary>
		VSC_FUNC_DIVERTHRU,
		/// <summary>Counting (the channels of the vision count function).</summary>
		VSC_FUNC_COUNT,
	}

	/// <summary>
	/// Kind of object an analytics tracker reports.
	/// </summary>
	public enum SOLBENEX_OBJECT_TYPE : int
	{
		SOLBENEX_OBJECT_INVALID = -1,
		invalid = SOLBENEX_OBJECT_INVALID,
	}

	/// <summary>
	/// Kind of alarm an analytics tracker raises.
	/// </summary>
	public enum SOLBENEX_ALARM_TYPE : int
	{
		SOLBENEX_ALARM_INVALID = -1,
		invalid = SOLBENEX_ALARM_INVALID,
	}

	/// <summary>
	/// Where the people-counting tools are installed.
	/// </summary>
	public static class PAC_INFO
	{
		/// <summary>Folder of the mini report tool; empty when it is not installed.</summary>
		public static string PAC_PATH = string.Empty;
	}

	#endregion
}
