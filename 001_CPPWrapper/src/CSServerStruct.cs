/*
 * Reads variable-length server records through a table of per-record offsets into CSServer
 * objects. Init(count) allocates the fixed-size buffers and leaves each path null. Init(index,
 * length) must size every path before SizeOfUnmanagedStruct or Import runs, because both use path.
 */
namespace CPPWrapper
{
	public class CSServerStruct
	{
		public unsafe void Import(ServerStruct* _pServerStruct)
		{
			for (int i = 0; i < lgnStruct.Length; i++)
			{
				// The int at 4 + 4·i gives record i's byte offset from the block start.
				ServerInfo* ptr = (ServerInfo*)((byte*)_pServerStruct + *(int*)((byte*)_pServerStruct + 4 + i * 4));
				// Layout: user_name at 0, password 64, server_name 128, serverID 192,
				// RemoteServerName 224, pacID 288, port 320, auto-connect flag 332, originPos 336,
				// path 344.
				Module1.str_to_charArray((sbyte*)((byte*)ptr + 192 /*0xC0*/), lgnStruct[i].serverID);
				Module1.str_to_charArray((sbyte*)((byte*)ptr + 224 /*0xE0*/), lgnStruct[i].RemoteServerName);
				Module1.str_to_charArray((sbyte*)((byte*)ptr + 128 /*0x80*/), lgnStruct[i].server_name);
				Module1.str_to_charArray((sbyte*)((byte*)ptr + 288 /*0x120*/), lgnStruct[i].pacID);
				lgnStruct[i].port = (int)(*(int*)((byte*)ptr + 320 /*0x140*/));
				Module1.str_to_charArray((sbyte*)(ptr + 0 /*0x0*/), lgnStruct[i].user_name);
				Module1.str_to_charArray((sbyte*)((byte*)ptr + 64 /*0x40*/), lgnStruct[i].password);
				lgnStruct[i].bAutoConnectToServer = ((*(sbyte*)((byte*)ptr + 332 /*0x14C*/) != 0) ? true : false);
				Module1.str_to_charArray((sbyte*)((byte*)ptr + 344 /*0x158*/), lgnStruct[i].path);
				lgnStruct[i].originPos = (int)(*(int*)((byte*)ptr + 336 /*0x150*/));
			}
		}

		public void Init(int _numberOfServers)
		{
			lgnStruct = new CSServer[_numberOfServers];
			for (int i = 0; i < _numberOfServers; i++)
			{
				lgnStruct[i] = new CSServer();
				lgnStruct[i].serverID = new sbyte[32];
				lgnStruct[i].RemoteServerName = new sbyte[64];
				lgnStruct[i].server_name = new sbyte[64];
				lgnStruct[i].pacID = new sbyte[32];
				lgnStruct[i].port = 0;
				lgnStruct[i].user_name = new sbyte[64];
				lgnStruct[i].password = new sbyte[64];
				lgnStruct[i].bAutoConnectToServer = false;
				lgnStruct[i].path = null;
				lgnStruct[i].originPos = 0;
			}
		}

		public void Init(int _index, int _pathLength)
		{
			lgnStruct[_index].path = new sbyte[_pathLength];
		}

		public uint SizeOfUnmanagedStruct()
		{
			int num;
			if (lgnStruct.Length > 0)
			{
				num = lgnStruct.Length - 1;
			}
			else
			{
				num = 0;
			}
			uint num2 = (uint)(num * 4 + 8);
			int num3 = lgnStruct.Length;
			for (int i = 0; i < num3; i++)
			{
				// Each server adds 348 bytes, or 347 plus a nonzero path length; one server with a
				// 20-byte path gives 8 + 367 = 375.
				if (lgnStruct[i].path.Length > 0)
				{
					num2 = (uint)(lgnStruct[i].path.Length + (int)num2 + 347);
				}
				else
				{
					num2 += 348u;
				}
			}
			return num2;
		}

		public CSServer[] lgnStruct;
	}
}
