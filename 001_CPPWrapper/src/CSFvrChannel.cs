/*
 * Managed form of one channel record read by CSFvrChannelStruct; path stays null until that
 * class's two-argument Init allocates it.
 */
namespace CPPWrapper
{
	public class CSFvrChannel
	{
		public int channelid;
		public sbyte[] channelname;
		public sbyte[] serverip;
		public int height;
		public int width;
		public sbyte[] nameofserver;
		public sbyte[] serverid;
		public sbyte[] servername;
		public int originPos;
		public sbyte[] path;
	}
}
