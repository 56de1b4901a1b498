/*
 * Shared constants, tables and enums for the PAC database download controls. PCOMMAND and
 * PCOMMAND_TEXT run in parallel: an enum value used as an index into the text array gives that
 * command's wire text. The port sits in a mutable static field, not a constant, so it can be
 * reassigned at run time for the whole process.
 */
namespace GraphicControls.Controls.PELBETRO_Specific.PAC_Database_Download
{
	public class GLOBAL_VALUE
	{
        public enum PACDB_DOWNLOAD_STATUS
        {
            DOWNLOAD_FAILED_OF_FULL_DISK_ON_SERVER = 0,
            DOWNLOAD_FAILED_OF_FULL_DISK_ON_REMOTE,
            /// <summary>
            /// Ends the enum, so its value (2) counts the statuses before it and can size arrays
            /// indexed by status.
            /// </summary>
            PACDB_DOWNLOAD_STATUS_COUNT,
        };

        public const int BUFFER_SIZE = 4096;
		public const int MAX_CLIENT = 64;
		public const int TIMER_INTERVAL = 1000;
		public const int TIME_TO_REFRESH_PROGRESS_BAR = 1000;
		/// <summary>
		/// Static and writable, unlike the constants above; every reader sees the latest
		/// assignment.
		/// </summary>
		public static int nPacDbPort = 7500;

        public static string[] WINDOWS_TEXT = {
			"NONE",
			"POS",
            "OBJECT_COUNT",
			"CARD_ACCESS",
			"ATM"
		};

		public static string[] PCOMMAND_TEXT = {
			"POS_DATABASE_DOWNLOAD_FILE_RESPONSE\u0007",
            "OBJECT_COUNT_DATABASE_DOWNLOAD_FILE_RESPONSE\u0007",
			"CARD_ACCESS_DATABASE_DOWNLOAD_FILE_RESPONSE\u0007",
			"POS_FILE_LIST_REQUEST\u0007",
            "OBJECT_COUNT_FILE_LIST_REQUEST\u0007",
			"CARD_ACCESS_FILE_LIST_REQUEST\u0007",
			"ATM_FILE_LIST_REQUEST\u0007",
			"COMMON_DATABASE_DOWNLOAD_FILE_REQUEST\u0007",
			"COMMON_FILE_LIST_RESPONSE\u0007",
			"COMMON_FILE_TRANS_INFO\u0007",
			"COMMON_FILE_TRANS_YES\u0007",
			"COMMON_FILE_TRANS_FAILED\u0007"
		};

		public enum PCOMMAND
		{
			POS_DATABASE_DOWNLOAD_FILE_RESPONSE,
            OBJECT_COUNT_DATABASE_DOWNLOAD_FILE_RESPONSE,
			CARD_ACCESS_DATABASE_DOWNLOAD_FILE_RESPONSE,
			POS_FILE_LIST_REQUEST,
            OBJECT_COUNT_FILE_LIST_REQUEST,
			CARD_ACCESS_FILE_LIST_REQUEST,
			ATM_FILE_LIST_REQUEST,
			COMMON_DATABASE_DOWNLOAD_FILE_REQUEST,
			COMMON_FILE_LIST_RESPONSE,
			COMMON_FILE_TRANS_INFO,
			COMMON_FILE_TRANS_YES,
			COMMON_FILE_TRANS_FAILED,
			/// <summary>
			/// Equals the number of commands (12), which is also PCOMMAND_TEXT's length; keep it
			/// last when adding commands.
			/// </summary>
			CTOC_SIZE
		};
	}
}
