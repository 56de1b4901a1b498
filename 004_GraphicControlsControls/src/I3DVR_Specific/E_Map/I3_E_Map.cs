/*
 * Holds the shared terms of the map view: action codes, item states and kinds, view modes and
 * setup actions. It also declares the handler signatures that carry drops, destination-button
 * changes and thread calls between the map controls.
 */
using System.Windows.Forms;

using CSEnvironment;
using CPPWrapper;
using Resources;

namespace GraphicControls.Controls.PELBETRO_Specific.E_Map {
	#region Enums

	internal enum EMAP_ACTION : int {
		ADD = 0,
		REMOVE,
		REMOVE_ALL,
		GET_CHANNEL_NAMES,
	}

	public enum EMAP_ITEM_STATE : int {
		ACTIVE = 0,
		PASSIVE,
	}

	public enum EMAP_ITEM_TYPE : int {
		CHANNEL = 0,
		SENSOR,
		CONTROL,
	}

	/// <summary>
	/// IDLE_MODE is 0 like EDIT, so both compare equal and a switch can list only one of them as a
	/// case.
	/// </summary>
	public enum EMAP_MODE : int {
		EDIT = 0,
		VIEW,

		// other spellings of the same values
		IDLE_MODE = EDIT,
	}

	public enum EMAP_SETUP_ACTION : int {
		ENABLE_CHANNELS = 0,
		ENABLE_SENSORCONTROL,
		SHOW_EMAP,
		SHOW_DIALOG,
	}

	#endregion

	#region Delegates

	public delegate void DestinationButtonChangedStateEventHandler( object Sender, DestinationButtonChangedStateEventArgs e );

	internal delegate void EMapItemDroppedEventHandler( object Sender, DragNDropEMapItem e );

	public delegate void ResetDestinationButtonStateDelegate( object sender, int channel );

	internal delegate void SetActiveSensorNControlDelegate( object sender, SetActiveSensorNControlArgs e );

	public delegate void SetEMapEventDelegate( object sender, SetEMapEventArgs e );

	internal delegate bool ThreadEMapEventDelegate( object sender, ThreadEMapEventArgs e );

	#endregion

}
