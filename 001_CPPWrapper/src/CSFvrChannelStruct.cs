/*
 * Reads an unmanaged block of variable-length channel records located through a table of offsets.
 * Init(count) allocates the records, then Init(index, length) must size each path.
 * SizeOfUnmanagedStruct totals the header and each record's fixed part plus its path, and Import
 * follows the stored offsets to read each record.
 */
namespace CPPWrapper
{
	public class CSFvrChannelStruct
	{
		public unsafe void Import(FvrChannelStruct* _pFavoriteStruct)
		{
			for (int i = 0; i < fvrStruct.Length; i++)
			{
				// The int at 4 + 4·i is the byte offset of record i from the start of the block,
				// so records need not be adjacent.
				FvrChannelInfo* ptr = (FvrChannelInfo*)((byte*)_pFavoriteStruct + *(int*)((byte*)_pFavoriteStruct + 4 + i * 4));
				fvrStruct[i].channelid = (int)(*(int*)(ptr + 0 /*0x0*/));
				Module1.str_to_charArray((sbyte*)((byte*)ptr + 4 /*0x4*/), fvrStruct[i].channelname);
				Module1.str_to_charArray((sbyte*)((byte*)ptr + 68 /*0x44*/), fvrStruct[i].serverip);
				fvrStruct[i].height = (int)(*(int*)((byte*)ptr + 132 /*0x84*/));
				fvrStruct[i].width = (int)(*(int*)((byte*)ptr + 136 /*0x88*/));
				Module1.str_to_charArray((sbyte*)((byte*)ptr + 140 /*0x8C*/), fvrStruct[i].nameofserver);
				Module1.str_to_charArray((sbyte*)((byte*)ptr + 204 /*0xCC*/), fvrStruct[i].serverid);
				Module1.str_to_charArray((sbyte*)((byte*)ptr + 268 /*0x10C*/), fvrStruct[i].servername);
				Module1.str_to_charArray((sbyte*)((byte*)ptr + 340 /*0x154*/), fvrStruct[i].path);
				fvrStruct[i].originPos = (int)(*(int*)((byte*)ptr + 332 /*0x14C*/));
			}
		}

		public void Init(int _numberOfChannels)
		{
			fvrStruct = new CSFvrChannel[_numberOfChannels];
			for (int i = 0; i < _numberOfChannels; i++)
			{
				fvrStruct[i] = new CSFvrChannel();
				fvrStruct[i].channelid = 0;
				fvrStruct[i].channelname = new sbyte[64];
				fvrStruct[i].serverip = new sbyte[64];
				fvrStruct[i].height = 0;
				fvrStruct[i].width = 0;
				fvrStruct[i].nameofserver = new sbyte[64];
				fvrStruct[i].serverid = new sbyte[64];
				fvrStruct[i].servername = new sbyte[64];
				fvrStruct[i].originPos = 0;
				fvrStruct[i].path = null;
			}
		}

		public void Init(int _index, int _pathLength)
		{
			fvrStruct[_index].path = new sbyte[_pathLength];
		}

		public uint SizeOfUnmanagedStruct()
		{
			int num;
			if (fvrStruct.Length > 0)
			{
				num = fvrStruct.Length - 1;
			}
			else
			{
				num = 0;
			}
			// The header is 8 bytes plus 4 per record beyond the first; an empty array still gives
			// 8.
			uint num2 = (uint)(num * 4 + 8);
			int num3 = fvrStruct.Length;
			for (int i = 0; i < num3; i++)
			{
				// Path must be allocated first, because a null path throws here. Two records with
				// paths of 10 and 0 bytes give 12 + 353 + 344 = 709.
				if (fvrStruct[i].path.Length > 0)
				{
					num2 = (uint)(fvrStruct[i].path.Length + (int)num2 + 343);
				}
				else
				{
					num2 += 344u;
				}
			}
			return num2;
		}

		public CSFvrChannel[] fvrStruct;
	}
}
