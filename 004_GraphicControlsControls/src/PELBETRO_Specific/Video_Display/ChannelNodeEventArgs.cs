/*
 * Mutable description of one video channel: index, name, description, server, resolution, server
 * name and details of its latest frame. ChannelTreeView builds one of these for each dragged
 * channel, and DragNDropNodes reads Server and Index to size and label its rows. The last-frame
 * time is held as a DateTime but can also be read or written as seconds since
 * ENV_CONSTS.UTC_START_DATE. The server is set only by a constructor and can afterwards only be
 * blanked through DisableChannel.
 */
using System;
using System.Drawing;
using CSEnvironment;

namespace GraphicControls.Controls.PELBETRO_Specific.Video_Display
{
	public class ChannelNodeEventArgs : EventArgs
	{
		private int index;
		private string name;
		private string description;
		private string server;
		private Size resolution;
		private string nameOfServer;

        private byte lastFrameIndex;
        /// <summary>
        /// Starts at the epoch, so a fresh object reports zero for LastFrameTimeInUtcSeconds.
        /// </summary>
        private DateTime lastFrameTime = ENV_CONSTS.UTC_START_DATE;
        /// <summary>
        /// No constructor takes the watermark flag or the record type; callers set them through
        /// their properties.
        /// </summary>
        private bool watermarkCorrupted;
		private byte recordType;
		private SERVER_TYPE serverType;

		/// <summary>
		/// Leaves every string null and every number zero, with lastFrameTime at the epoch.
		/// </summary>
		public ChannelNodeEventArgs()
		{
		}

		/// <summary>
		/// Chains with the epoch as the last-frame time and 0 as the last-frame index.
		/// </summary>
		public ChannelNodeEventArgs(int _index, string _name, string _description, string _server, Size _resolution, string _nameOfServer)
            : this(_index, _name, _description, _server, _resolution, ENV_CONSTS.UTC_START_DATE, 0, _nameOfServer)
        {
        }
        public ChannelNodeEventArgs(int _index, string _name, string _description, string _server, Size _resolution, DateTime _lastFrameTime, byte _lastFrameIndex, string _nameOfServer)
        {
            index = _index;
			name = _name;
			description = _description;
			server = _server;
			resolution = _resolution;
            lastFrameTime = _lastFrameTime;
			lastFrameIndex = _lastFrameIndex;
			nameOfServer = _nameOfServer;            
		}

		public string NameOfServer
		{
			get { return nameOfServer; }
			set { nameOfServer = value; }
		}
		public int Index
		{
			get { return index; }
			set { index = value; }
		}
		public string Name
		{
			get { return name; }
			set { name = value; }
		}
		public string Description
		{
			get { return description; }
			set { description = value; }
		}
		public string Server
		{
			get { return server; }
		}
		public Size Resolution
		{
			get { return resolution; }
			set { resolution = value; }
		}
        public DateTime LastFrameTime
        {
            get { return lastFrameTime; }
			set { lastFrameTime = value; }
		}
        public byte LastFrameIndex
        {
            get { return lastFrameIndex; }
            set { lastFrameIndex = value; }
        }
        /// <summary>
        /// Measured from ENV_CONSTS.UTC_START_DATE: setting 90 puts lastFrameTime 1.5 minutes after
        /// that date, and reading it back gives 90.
        /// </summary>
        public double LastFrameTimeInUtcSeconds
        {
            get { return lastFrameTime.Subtract(ENV_CONSTS.UTC_START_DATE).TotalSeconds; }
			set { lastFrameTime = ENV_CONSTS.UTC_START_DATE.AddSeconds(value); }
		}
        public bool WatermarkCorrupted
        {
            get { return watermarkCorrupted; }
            set { watermarkCorrupted = value; }
        }
        public byte RecordType
        {
            get { return recordType; }
            set { recordType = value; }
        }
		/// <summary>
		/// Sets the server to an empty string; Server has no setter, so this is the only change
		/// possible after construction.
		/// </summary>
		internal void DisableChannel()
		{
			server = string.Empty;
		}
	}
}
