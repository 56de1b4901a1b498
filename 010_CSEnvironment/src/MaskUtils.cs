using System;

namespace CSEnvironment
{
	/// <summary>
	/// Channel masks: channel n is bit n of a 64-bit mask.
	/// </summary>
	public static class MaskUtils
	{
		/// <summary>
		/// The mask with only channel _channel's bit set; 0 for a number outside 0 to 63, so that
		/// IntToULongMask(64) - 1 is the mask of all 64 channels.
		/// </summary>
		public static ulong IntToULongMask(int _channel)
		{
			if (_channel < 0 || _channel >= 64)
				return 0;
			return 1UL << _channel;
		}
	}
}
