/*
 * Read-only event data naming a disabled channel by its index and its server. Both values are
 * fixed by the constructor.
 */
using System;

namespace GraphicControls.Controls.PELBETRO_Specific.Video_Display
{
	public class ChannelDisabledEventArgs : EventArgs
	{
		private int index;
		/// <summary>
		/// The empty-string default is always overwritten by the constructor, so Server is null if
		/// null is passed in.
		/// </summary>
		private string server = string.Empty;

		public ChannelDisabledEventArgs(int _channelId, string _channelServer)
		{
			index = _channelId;
			server = _channelServer;
		}
		public int Index
		{
			get { return index; }
		}
		public string Server
		{
			get { return server; }
		}
	}
}
