/*
 * Reads a 72-byte unmanaged struct holding a 64-byte server name at offset 4 and a channel id at
 * 68; Init must allocate the name buffer before Import.
 */
namespace CPPWrapper
{
	public class CSDisableChannelStruct
	{
		public unsafe void Import(DisableChannelStruct* _pDisableChannelStruct)
		{
			channelid = (int)(*(int*)((byte*)_pDisableChannelStruct + 68 /*0x44*/));
			Module1.str_to_charArray((sbyte*)((byte*)_pDisableChannelStruct + 4 /*0x4*/), server);
		}

		public void Init()
		{
			server = new sbyte[64];
			channelid = 0;
		}

		public uint SizeOfUnmanagedStruct()
		{
			return 72u;
		}

		public sbyte[] server;
		public int channelid;
	}
}
