/*
 * Declares the delegate signatures for the video display's events, each taking a sender and an
 * event-argument object; the two internal ones return an ArrayList to the code that raises them
 * instead of void.
 */
using System;

namespace GraphicControls.Controls.PELBETRO_Specific.Video_Display
{
	// The display's event delegates whose argument types come with the display itself; the
	// other delegates and the enumerations stay in ChannelNodeEvents.cs, which builds on its own.
	#region DELEGATES AND EVENTS
	public delegate void DisplayChangedEventHandler( object Sender, DisplayChangedEventArgs e );
	public delegate void SelectedChannelNodeChangedHandler( object Sender, SelectedChannelNodeChangedArgs e );
	public delegate void CurrentTrackerEventHandler( object sender, CurrentTrackerEventArgs e );
	public delegate void TrackerEventHandler(object sender, TrackerEventArgs e);
	public delegate void TrackerControlEventHandler(object sender, TrackerControlEventArgs e);
	public delegate void DigitalZoomHandler(object Sender, DigitalZoomEventArgs e);
	public delegate void ChannelModeChangedEventHandler(object Sender, ChannelModeEventArgs e);
	public delegate void DisplayInstantSearchChangedEventHandler(object Sender, DisplayInstantSearchChangedEventArgs e );
	public delegate void CommunicationFrameRateChangedHandler(object Sender, CommunicationFrameRateChangedArgs e );
	/// <summary>
	/// Unlike the public handlers, these two return a value, so when several methods are
	/// subscribed, a plain invoke hands back only the ArrayList from the last one called; the
	/// others' results are dropped.
	/// </summary>
	internal delegate System.Collections.ArrayList ThreadMotionDetectBlockAlarmEventDelegate( object sender, ThreadMotionDetectBlockAlarmEventArgs e );
	internal delegate System.Collections.ArrayList ThreadIntelliZoneBlockAlarmEventDelegate( object sender, ThreadIntelliZoneBlockAlarmEventArgs e );
	#endregion
}
