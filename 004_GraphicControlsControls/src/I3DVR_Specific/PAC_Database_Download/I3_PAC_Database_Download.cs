/*
 * Holds the codes for the PAC database download: message results, download actions, data-source
 * kinds and local or server origin. It also declares the thread handler that carries the actions.
 */
namespace GraphicControls.Controls.PELBETRO_Specific.PAC_Database_Download {
	using System.Windows.Forms;
	using CSEnvironment;
	using CPPWrapper;

	public enum MESSAGE_TYPE : int {
		FAIL = 0,
		SUCCEED,
		DISCONNECTED_BY_SERVER,
	}

	public enum PACDDB_ACTION : int {
		ADD_SERVERLIST = 0,
		UPDATE_LOCALLIST,
		SET_PROGRESSBAR_VALUE,
		INIT_PROGRESSBAR,
		DISPLAY_MESSAGE,
		DOWNLOAD_INIT_DB,
		ENABLE_DOWNLOAD_DB,
		DELETE_DOWNLOAD_DB,
		SET_DOWNLOAD_STATUS_TEXT,
	}

	/// <summary>
	/// 1) PG_TYPE
	/// 2) PAC_TYPE
	/// </summary>
	public enum PAC_TYPE : int {
		/// <summary>
		/// Each value is set explicitly from 1 to 4, so reordering members keeps the numbers;
		/// PAC_TYPE_PC maps to 2 and PAC_TYPE_DV to 3.
		/// </summary>
		NONE = 0,
		POS = 1,
		OBJECT_COUNT = 2,
		CARD_ACCESS = 3,
		ATM = 4,

		// The main window's spellings: PC is the people (object) counter, DV the door (card)
		// access.
		PAC_TYPE_POS = POS,
		PAC_TYPE_PC = OBJECT_COUNT,
		PAC_TYPE_DV = CARD_ACCESS,
		PAC_TYPE_ATM = ATM,
	}
	public enum PG_TYPE : int {
		NONE = 0,
		LOCAL = 1,
		SERVER = 2,
	}

	#region Event delegates
	internal delegate void ThreadPACDDBManagementEventDelegate( object sender, ThreadPACDDBManagementEventArgs e );
	#endregion
}
