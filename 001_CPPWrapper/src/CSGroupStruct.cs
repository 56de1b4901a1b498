/*
 * Reads variable-length group records through a table of per-record offsets. Each path is sized by
 * Init(index, length) before Import or sizing runs.
 */
namespace CPPWrapper
{
	public class CSGroupStruct
	{
		public unsafe void Import(GroupStruct* _pGroupStruct)
		{
			for (int i = 0; i < grpStruct.Length; i++)
			{
				GroupInfo* ptr = (GroupInfo*)((byte*)_pGroupStruct + *(int*)((byte*)_pGroupStruct + 4 + i * 4));
				// Record layout: 64-byte name at 0, originPos at 64, sortedView at 68, and path at
				// 76.
				Module1.str_to_charArray((sbyte*)(ptr + 0 /*0x0*/), grpStruct[i].group_name);
				Module1.str_to_charArray((sbyte*)((byte*)ptr + 76 /*0x4C*/), grpStruct[i].path);
				grpStruct[i].originPos = (int)(*(int*)((byte*)ptr + 64 /*0x40*/));
				grpStruct[i].sortedView = (int)(*(int*)((byte*)ptr + 68 /*0x44*/));
			}
		}

		public void Init(int _numberOfGroups)
		{
			grpStruct = new CSGroup[_numberOfGroups];
			for (int i = 0; i < _numberOfGroups; i++)
			{
				grpStruct[i] = new CSGroup();
				grpStruct[i].group_name = new sbyte[64];
				grpStruct[i].path = null;
				grpStruct[i].originPos = 0;
				grpStruct[i].sortedView = 0;
			}
		}

		public void Init(int _index, int _pathLength)
		{
			grpStruct[_index].path = new sbyte[_pathLength];
		}

		public uint SizeOfUnmanagedStruct()
		{
			int num;
			if (grpStruct.Length > 0)
			{
				num = grpStruct.Length - 1;
			}
			else
			{
				num = 0;
			}
			uint num2 = (uint)(num * 4 + 8);
			int num3 = grpStruct.Length;
			for (int i = 0; i < num3; i++)
			{
				// Each group adds 80 bytes, or 79 plus the path length when it is nonzero: three
				// groups with paths 5, 5 and 0 give 16 + 84 + 84 + 80 = 264.
				if (grpStruct[i].path.Length > 0)
				{
					num2 = (uint)(grpStruct[i].path.Length + (int)num2 + 79);
				}
				else
				{
					num2 += 80u;
				}
			}
			return num2;
		}

		public CSGroup[] grpStruct;
	}
}
