/*
 * Managed form of one 268-byte codec record read by CSAllDumpCodec.Import.
 */
namespace CPPWrapper
{
	public class CSDumpCodec
	{
		public uint fccHandler;
		public sbyte[] codecName;
		public bool supportConfigure;
		public uint parentWindow;
	}
}
