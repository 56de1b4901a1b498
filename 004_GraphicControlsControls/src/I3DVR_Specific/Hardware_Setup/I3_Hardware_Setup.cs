/*
 * Defines the action codes and name-list kinds that the hardware setup passes through its thread
 * delegates, and the callback a grid raises when a combo value changes.
 */
namespace GraphicControls.Controls.PELBETRO_Specific.Hardware_Setup {
	using System.Windows.Forms;

	using Resources;
	using CSEnvironment;
	using CPPWrapper;

	internal enum HW_ACTION : int {
		SET_CHANNEL = 0,
		SET_SENSOR,
		SET_CONTROL,
		SET_EXT_MONITOR,
		SET_ALARM_PRESET,
		ADD_VIDEO_SOURCE_LIST_ITEM,
		CLEAR_VIDEO_SOURCE_LISTS,
		ADD_AUDIO_SOURCE_LIST_ITEM,
		CLEAR_AUDIO_SOURCE_LISTS,
		ADD_PTZ_LIST_ITEM,
		CLEAR_PTZ_LISTS,
		ADD_CODEC_LIST_ITEM,
		CLEAR_CODEC_LISTS,
	}

	internal enum NAME_LIST_ITEM_TYPE : int {
		VIDEO_SOURCE = 0,
		AUDIO_SOURCE,
		PTZ,
		CODEC,
	}

	/// <summary>
	/// Receives the row whose combo changed and the chosen value as object, so the handler must
	/// cast it.
	/// </summary>
	public delegate void ComboValueChanged(int changingRow, object newValue);

	// Event delegates...
	internal delegate void ThreadHWEventDelegate( object sender, ThreadHWEventArgs e );
	internal delegate void ThreadSupportedChannelDelegate( object sender, ThreadSupportedChannelEventArgs e );
}
