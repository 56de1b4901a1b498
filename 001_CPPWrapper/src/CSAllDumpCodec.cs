/*
 * Copies an unmanaged table of fixed-size codec records into managed CSDumpCodec objects. Init
 * must size and allocate the array first, because Import reads only as many records as the array
 * holds, and SizeOfUnmanagedStruct derives the buffer size from that same length.
 */
namespace CPPWrapper
{
	public class CSAllDumpCodec
	{
		public unsafe void Import(AllDumpCodec* _pAllDumpCodec)
		{
			for (int i = 0; i < dumpCodec.Length; i++)
			{
				dumpCodec[i].fccHandler = (uint)(*(int*)((byte*)_pAllDumpCodec + 0x10C + i * 0x10C - 0x108));
				dumpCodec[i].parentWindow = (uint)(*(int*)((byte*)_pAllDumpCodec + 0x10C + i * 0x10C));
				dumpCodec[i].supportConfigure = ((*(sbyte*)((byte*)_pAllDumpCodec + 0x10C + i * 0x10C - 4) != 0) ? true : false);
				Module1.str_to_charArray((sbyte*)((byte*)_pAllDumpCodec + 0x10C + i * 0x10C - 0x104), dumpCodec[i].codecName);
			}
		}

		public void Init(int _numberOfCodecs)
		{
			dumpCodec = new CSDumpCodec[_numberOfCodecs];
			for (int i = 0; i < _numberOfCodecs; i++)
			{
				dumpCodec[i] = new CSDumpCodec();
				dumpCodec[i].fccHandler = 0u;
				dumpCodec[i].codecName = new sbyte[256];
				dumpCodec[i].supportConfigure = false;
				dumpCodec[i].parentWindow = 0u;
			}
		}

		public uint SizeOfUnmanagedStruct()
		{
			// Equals 4 plus 268 per record; two codecs give 540.
			return (uint)((dumpCodec.Length - 1) * 268 + 272);
		}

		public CSDumpCodec[] dumpCodec;
	}
}
