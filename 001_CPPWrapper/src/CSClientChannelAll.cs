/*
 * Reads a count-prefixed unmanaged array of 76-byte client channel records, each a 64-byte server
 * name followed by two ints, into objects that Init allocates.
 */
namespace CPPWrapper
{
	public class CSClientChannelAll
	{
		public unsafe void Import(ClientChannelAll* _pClientChannelAll)
		{
			// Bounded by the stored count, so Init must have allocated at least that many
			// channels.
			for (int i = 0; i < *(int*)_pClientChannelAll; i++)
			{
				clientChannel[i].server_channel_id = (int)(*(int*)((byte*)_pClientChannelAll + 72 + i * 76 - 4));
				clientChannel[i].wmode = (int)(*(int*)((byte*)_pClientChannelAll + 72 + i * 76));
				Module1.str_to_charArray((sbyte*)((byte*)_pClientChannelAll + 72 + i * 76 - 68), clientChannel[i].server);
			}
		}

		public void Init(int _numberOfChannels)
		{
			clientChannel = new CSClientChannel[_numberOfChannels];
			for (int i = 0; i < _numberOfChannels; i++)
			{
				clientChannel[i] = new CSClientChannel();
				clientChannel[i].server = new sbyte[64];
				clientChannel[i].server_channel_id = -1;
				clientChannel[i].wmode = 0;
			}
		}

		public uint SizeOfUnmanagedStruct()
		{
			// Equals 4 plus 76 per channel; three channels give 232.
			return (uint)((clientChannel.Length - 1) * 76 + 80);
		}

		public CSClientChannel[] clientChannel;
	}
}
