/*
 * Read-only event data for a channel's change of work mode, together with the instant-search
 * arguments that go with it. All three values are fixed by the constructor.
 */
using System;
using CSEnvironment;
using GraphicControls.Controls.PELBETRO_Specific.Search.Time_Search;

namespace GraphicControls.Controls.PELBETRO_Specific.Video_Display
{
	public class ChannelModeEventArgs : EventArgs
	{
		private int channel;
		private WORK_MODE mode;
		/// <summary>
		/// Stored as passed, so it may be null when no instant-search details accompany the mode
		/// change.
		/// </summary>
		private InstantSearchChangedEventArgs instantSearchArgs;

		public ChannelModeEventArgs(int _channel, WORK_MODE _mode,
			InstantSearchChangedEventArgs _instantSearchArgs)
		{
			channel = _channel;
			mode = _mode;
			instantSearchArgs = _instantSearchArgs;
		}		

		public int Channel
		{
			get { return channel; }
		}
		public WORK_MODE Mode
		{
			get { return mode; }
		}
		public InstantSearchChangedEventArgs InstantSearchArgs
		{
			get { return instantSearchArgs; }
		}
	}
}
