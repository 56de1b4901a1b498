/*
 * Reads a count-prefixed unmanaged array of scheduled dump sessions into managed objects. Each
 * object holds timing masks and a nested CSDumpDataSession that parses its own part of the record.
 * Init must run before Import, since Import writes into existing objects and nested sessions.
 */
namespace CPPWrapper
{
	public class CSAllScheduledDumpDataSessions
	{
		public unsafe void Import(AllScheduledDumpDataSessions* _pAllScheduledDumpDataSessions)
		{
			// The loop bound is the count stored in the first 4 bytes, not the array length, so
			// Init must have created at least that many entries.
			for (int i = 0; i < *(int*)_pAllScheduledDumpDataSessions; i++)
			{
				// Each 1912-byte record starts at offset 8; within it the fields lie at 0, 1, 2,
				// 4, 8, 12 and 16, and the nested session at 24.
				scheduledDumpDataSession[i].rotationType = (byte)(*(sbyte*)((byte*)_pAllScheduledDumpDataSessions + 9 + i * 1912 - 1));
				scheduledDumpDataSession[i].everyNthTime = (byte)(*(sbyte*)((byte*)_pAllScheduledDumpDataSessions + 9 + i * 1912 + 0));
				scheduledDumpDataSession[i].weekdayMask = (byte)(*(sbyte*)((byte*)_pAllScheduledDumpDataSessions + 9 + i * 1912 + 1));
				scheduledDumpDataSession[i].monthdayMask = (uint)(*(int*)((byte*)_pAllScheduledDumpDataSessions + 9 + i * 1912 + 3));
				scheduledDumpDataSession[i].monthMask = (ushort)(*(ushort*)((byte*)_pAllScheduledDumpDataSessions + 9 + i * 1912 + 7));
				scheduledDumpDataSession[i].lastExecutionTime = (int)(*(int*)((byte*)_pAllScheduledDumpDataSessions + 9 + i * 1912 + 11));
				scheduledDumpDataSession[i].createdTime = (int)(*(int*)((byte*)_pAllScheduledDumpDataSessions + 9 + i * 1912 + 15));
				scheduledDumpDataSession[i].dumpDataSession.Import((DumpDataSession*)((byte*)_pAllScheduledDumpDataSessions + 9 + i * 1912 + 23));
			}
		}

		public void Init(int _numberOfSessions)
		{
			scheduledDumpDataSession = new CSScheduledDumpDataSession[_numberOfSessions];
			for (int i = 0; i < _numberOfSessions; i++)
			{
				scheduledDumpDataSession[i] = new CSScheduledDumpDataSession();
				scheduledDumpDataSession[i].rotationType = 0;
				scheduledDumpDataSession[i].everyNthTime = 1;
				scheduledDumpDataSession[i].weekdayMask = 0;
				scheduledDumpDataSession[i].monthdayMask = 0u;
				scheduledDumpDataSession[i].monthMask = 0;
				scheduledDumpDataSession[i].lastExecutionTime = 0;
				scheduledDumpDataSession[i].createdTime = 0;
				scheduledDumpDataSession[i].dumpDataSession = new CSDumpDataSession();
				scheduledDumpDataSession[i].dumpDataSession.Init();
			}
		}

		public uint SizeOfUnmanagedStruct()
		{
			int num;
			if (scheduledDumpDataSession.Length > 0)
			{
				num = scheduledDumpDataSession.Length - 1;
			}
			else
			{
				num = 0;
			}
			// Equals 8 plus 1912 per session, but an empty array still reserves room for one
			// record: 0 sessions give 1920, 2 give 3832.
			return (uint)(num * 1912 + 1920);
		}

		public CSScheduledDumpDataSession[] scheduledDumpDataSession;
	}
}
