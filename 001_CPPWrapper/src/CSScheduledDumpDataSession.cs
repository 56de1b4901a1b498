/*
 * Managed form of one scheduled session, filled by CSAllScheduledDumpDataSessions; there
 * everyNthTime starts at 1 and the other fields at 0.
 */
namespace CPPWrapper
{
	public class CSScheduledDumpDataSession
	{
		public byte rotationType;
		public byte everyNthTime;
		public byte weekdayMask;
		public uint monthdayMask;
		public ushort monthMask;
		public int lastExecutionTime;
		public int createdTime;
		public CSDumpDataSession dumpDataSession;
	}
}
