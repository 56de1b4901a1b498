/*
 * Managed form of one group record; its path is allocated separately by CSGroupStruct.
 */
namespace CPPWrapper
{
	public class CSGroup
	{
		public sbyte[] group_name;
		public sbyte[] path;
		public int originPos;
		public int sortedView;
	}
}
