/*
 * Reads an 88-byte unmanaged session status into managed fields: a session id, a 64-byte server
 * name at offset 4, then five ints from offset 68. Init must allocate the server buffer before
 * Import.
 */
namespace CPPWrapper
{
	public class CSDumpDataSessionStatusExtended
	{
		public unsafe void Import(DumpDataSessionStatusExtended* _pDumpDataSessionStatusExtended)
		{
			// Offset 0 is the struct's start, since adding zero to the typed pointer moves
			// nothing.
			sessionId = (int)(*(int*)(_pDumpDataSessionStatusExtended + 0 /*0x0*/));
			Module1.str_to_charArray((sbyte*)((byte*)_pDumpDataSessionStatusExtended + 4 /*0x4*/), server);
			type = (int)(*(int*)((byte*)_pDumpDataSessionStatusExtended + 68 /*0x44*/));
			status = (int)(*(int*)((byte*)_pDumpDataSessionStatusExtended + 72 /*0x48*/));
			freeSizeCD = (int)(*(int*)((byte*)_pDumpDataSessionStatusExtended + 76 /*0x4C*/));
			totalSizeCD = (int)(*(int*)((byte*)_pDumpDataSessionStatusExtended + 80 /*0x50*/));
			backupSize = (int)(*(int*)((byte*)_pDumpDataSessionStatusExtended + 84 /*0x54*/));
		}

		public void Init()
		{
			sessionId = 0;
			server = new sbyte[64];
			type = 0;
			status = 0;
			freeSizeCD = -1;
			totalSizeCD = -1;
			backupSize = -1;
		}

		public uint SizeOfUnmanagedStruct()
		{
			return 88u;
		}

		public int sessionId;
		public sbyte[] server;
		public int type;
		public int status;
		public int freeSizeCD;
		public int totalSizeCD;
		public int backupSize;
	}
}
