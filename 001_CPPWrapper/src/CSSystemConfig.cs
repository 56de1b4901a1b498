/*
 * Converts a 72-byte unmanaged configuration to and from a structSystemConfig. The layout is a
 * 64-byte server name, then an int at 64 and a one-byte flag at 68. CSSystemConfig.Init must
 * create that object before Import or Export.
 */
namespace CPPWrapper
{
	public class structSystemConfig
	{
		public void Init()
		{
			server = new sbyte[64];
			nMaxChannelCode = 0;
			isPal = false;
		}

		public sbyte[] server;
		public int nMaxChannelCode;
		public bool isPal;
	}

	public class CSSystemConfig
	{
		/// <summary>
		/// isPal is written as a single byte, 1 or 0.
		/// </summary>
		public unsafe void Export(SystemConfig* pConfig)
		{
			Module1.charArray_to_str(pSysConfig.server, (sbyte*)pConfig);
			*(int*)((byte*)pConfig + 64 /*0x40*/) = pSysConfig.nMaxChannelCode;
			*(sbyte*)((byte*)pConfig + 68 /*0x44*/) = (sbyte)(pSysConfig.isPal ? 1 : 0);
		}

		public unsafe void Import(SystemConfig* pConfig)
		{
			Module1.str_to_charArray((sbyte*)pConfig, pSysConfig.server);
			pSysConfig.nMaxChannelCode = (int)(*(int*)((byte*)pConfig + 64 /*0x40*/));
			pSysConfig.isPal = ((*(sbyte*)((byte*)pConfig + 68 /*0x44*/) != 0) ? true : false);
		}

		public void Init()
		{
			// Builds the same defaults as structSystemConfig.Init, inline.
			structSystemConfig structSystemConfig1 = new structSystemConfig();
			pSysConfig = structSystemConfig1;
			structSystemConfig structSystemConfig2 = structSystemConfig1;
			structSystemConfig2.server = new sbyte[64];
			structSystemConfig2.nMaxChannelCode = 0;
			structSystemConfig2.isPal = false;
		}

		public uint SizeOfUnmanagedStruct()
		{
			return 72u;
		}

		public structSystemConfig pSysConfig;
	}
}
