/*
 * Shared enums and delegates for the miscellaneous controls: dialog types, recording indicators,
 * slide directions and the signatures of their event handlers.
 */
using System;
using System.Drawing.Drawing2D;
using System.Windows.Forms;


namespace GraphicControls.Controls.Misc
{
	#region Enumerations
	/// <summary>
	/// Only three values are distinct. DIALOG_OK, MESSAGE_BOX and DIALOG_TYPE_WARNING are 0, and
	/// DIALOG_MODAL is 2.
	/// </summary>
	public enum DIALOG_TYPE							{ TYPE_OKCANCEL = 0, TYPE_YESNO = 1, TYPE_CSHARP_DIALOG = 2,
		DIALOG_OK = TYPE_OKCANCEL, MESSAGE_BOX = TYPE_OKCANCEL, DIALOG_TYPE_WARNING = TYPE_OKCANCEL, DIALOG_MODAL = TYPE_CSHARP_DIALOG };
	/// <summary>
	/// Values are explicit from NONE 0 to NO_RECORD 4, and COUNT is 5.
	/// </summary>
	public enum RECORD_INDICATE						{ NONE = 0, RECORDING = 1, RECORD_NEW = 2, RECYCLE = 3, NO_RECORD = 4, COUNT = 5 };
	public enum SLIDE_DIRECTION						{ TOP, LEFT, BOTTOM, RIGHT };
	#endregion

	#region Events & Event Delegates
	public delegate void ColumnWidthChangedEventHandler( object Sender, ColumnWidthChangedEventArgs e );
	public delegate void OutlookBarChangedEventHandler( object Sender, OutlookBarChangedEventArgs e );
	public delegate void SelectedIndexChangedEventHandler( object Sender,SelectedIndexChangedEventArgs e);
	/// <summary>
	/// The channel is passed as a plain int rather than inside EventArgs.
	/// </summary>
	public delegate void StopRecordingEventHandler( object sender,int channel);
	public delegate void RefreshSensorControlStatusDelegate(object sender,System.EventArgs e);
	public delegate void SensorControlToggledHandler(object sender,SensorControlToggledArgs e);
	public delegate void TimerEventHandler(object sender, int timer);
	#endregion
}
