using CPPWrapper;

namespace ClientInterface
{
	/// <summary>
	/// Requests about the site tree that the connection manager answers.
	/// </summary>
	internal static class Search
	{
		/// <summary>
		/// Asks the engine for the whole server list again; its answer reloads the full tree
		/// (MAIN_FORM_ACTION.FULL_TREE_LOADED).
		/// </summary>
		internal static void RequestForceSyncFullTree()
		{
			I3Wrapper.ParameterFromCSharp(CS_MSG.CS_GET_SERVER_LIST, null, 0, false);
		}
	}
}
