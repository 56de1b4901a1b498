/*
 * Managed form of one server record read by CSServerStruct.Import; path is allocated separately,
 * after the other buffers.
 */
namespace CPPWrapper
{
	public class CSServer
	{
		public sbyte[] serverID;
		public sbyte[] RemoteServerName;
		public sbyte[] server_name;
		public sbyte[] pacID;
		public int port;
		public sbyte[] user_name;
		public sbyte[] password;
		public bool bAutoConnectToServer;
		public sbyte[] path;
		public int originPos;
	}
}
