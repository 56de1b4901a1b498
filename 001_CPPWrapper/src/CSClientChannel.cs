/*
 * Plain managed record for one client channel, filled by CSClientChannelAll.Import.
 */
namespace CPPWrapper
{
	public class CSClientChannel
	{
		public sbyte[] server;
		public int server_channel_id;
		public int wmode;
	}
}
