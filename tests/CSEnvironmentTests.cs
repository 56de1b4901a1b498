/*
 * Checks the shared environment helpers by round-tripping values through them: strings in
 * fixed-size sbyte buffers, the key/value configuration store and the password file, channel bit
 * masks, and enum members that share one value under different names.
 */
using CSEnvironment;
using Xunit;

namespace Tests
{
	public class CSEnvironmentTests
	{
		[Fact]
		public void StringUtils_RoundTripsAndCutsAtArrayLength()
		{
			sbyte[] buffer = new sbyte[8];
			StringUtils.CopyStringToSbyteArray("10.0.0.1", buffer);
			Assert.Equal("10.0.0.1", StringUtils.CopySbyteArrayToString(buffer));

			// A shorter string zeroes what the longer one left behind.
			StringUtils.CopyStringToSbyteArray("abc", buffer);
			// The shorter copy must clear the rest of the buffer, or reading back would show
			// "abc.0.1".
			Assert.Equal("abc", StringUtils.CopySbyteArrayToString(buffer));
			Assert.Equal(0, buffer[7]);

			// Twenty characters into eight bytes: only the first eight are kept, "server-n".
			StringUtils.CopyStringToSbyteArray("server-name-too-long", buffer);
			Assert.Equal("server-n", StringUtils.CopySbyteArrayToString(buffer));
		}

		[Fact]
		public void ConfigFile_StoresValuesAndChecksThePassword()
		{
			// A key that was never set reads as the empty string, not null.
			Assert.Equal(string.Empty, ConfigFile.GetConfigValue("TestsMissingKey"));
			ConfigFile.SetConfigValue("TestsBltMode", "1");
			// Setting a key twice overwrites it, so the second value is the one read back.
			ConfigFile.SetConfigValue("TestsBltMode", "0");
			Assert.Equal("0", ConfigFile.GetConfigValue("TestsBltMode"));

			ConfigFile.WriteRemotePasswordFile("secret");
			Assert.True(ConfigFile.IsExistPasswordFile());
			Assert.True(ConfigFile.CheckPassword("secret"));
			// The check is case sensitive, and an empty password does not match either.
			Assert.False(ConfigFile.CheckPassword("Secret"));
			Assert.False(ConfigFile.CheckPassword(""));
		}

		[Fact]
		public void MaskUtils_ChannelBitAndAllChannels()
		{
			// Bit n of the mask stands for channel n: 3 gives 1 << 3 = 0x8.
			Assert.Equal(0x8UL, MaskUtils.IntToULongMask(3));
			// The result for 64 must be zero, so that subtracting one wraps to all 64 bits set,
			// the mask of every channel.
			Assert.Equal(ulong.MaxValue, MaskUtils.IntToULongMask(64) - 1);
		}

		[Fact]
		public void Aliases_OfOneValueCompareEqual()
		{
			// Aliases share one underlying value, so the two members compare equal.
			Assert.Equal(WORK_MODE.LIVE, WORK_MODE.MODE_LIVE);
			Assert.Equal(WORK_MODE.SEARCH, WORK_MODE.WM_SEARCH);
			Assert.NotEqual(WORK_MODE.LIVE, WORK_MODE.SEARCH);
			Assert.Equal(SEARCH_STATE.STOP, SEARCH_STATE.E_STATE_IDLE);
			Assert.Equal(ANALOG_VIDEO_INPUT_STANDARD.PAL, ANALOG_VIDEO_INPUT_STANDARD.PAL625_50_25);
			Assert.Equal(VIDEO_DATA_RESOLUTION.INVALID_RESOLUTION, VIDEO_DATA_RESOLUTION.VIDEO_RESOLUTION_NONE);
			Assert.Equal(RAW_VIDEO_DATA_FOURCC.YUY2, RAW_VIDEO_DATA_FOURCC.DEFAULT);
		}
	}
}
