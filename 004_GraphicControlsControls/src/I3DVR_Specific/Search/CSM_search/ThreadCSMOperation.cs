using System.Timers;

using CPPWrapper;

namespace GraphicControls.Controls.PELBETRO_Specific.Search.CSM_search
{
	#region Delegates, Enumerations
	internal delegate void ThreadCSMEventDelegate( object sender, ThreadCSMEventArgs e );
	internal delegate void ThreadCSMResultEventDelegate( object sender, ThreadCSMResultEventArgs e );
	#endregion


	#region Events & Event Delegates
	public delegate void SelectedCSMResultChangedEventHandler( object Sender, SelectedCSMResultChangedEventArgs e );
	#endregion


	#region Enumerations
	/// <summary>
	/// Both values are set explicitly, so a value stored or passed elsewhere as 0 or 1 keeps its
	/// meaning if members are reordered.
	/// </summary>
	public enum SEARCH_MODE {BY_CHANNEL = 0, BY_SENSOR_MOTION = 1};
	#endregion
}
