/*
 * Plain data record for one channel's hardware settings: id, enabled flag and name, indexes
 * selecting video and audio source, codecs and PTZ type, compression and audio quality values, and
 * the apFunction, dwellTime and nCameraID fields. Every field is public and writable, and the
 * constructor stores the arguments unchecked.
 */
namespace GraphicControls.Controls.PELBETRO_Specific.Hardware_Setup
{
	public class ChannelHWSetup
	{
		public int Id;
		public bool Enabled;
		public string Name;
        public int VideoSourceIndex;
		public int AudioSourceIndex;
		public int VideoCodecIndex;
		public int AudioCodecIndex;
		public int VideoCompressionQuality;
		public int AudioCompressionQuality;
		public int PtzTypeIndex;
		public bool apFunction;
		public int dwellTime;
		public int nCameraID;
		public int AudioQuality;


        /// <summary>
        /// The parameters follow the order of the fields. With many ints in a row, swapping two
        /// still compiles.
        /// </summary>
        public ChannelHWSetup(int _id, bool _enabled, string _name, int _videoSourceIndex, int _audioSourceIndex, int _videoCodecIndex, int _audioCodecIndex, int _videoCompressionQuality, int _audioCompressionQuality, int _ptzTypeIndex, bool _apFunction, int _dwellTime, int _nCameraID, int _AudioQuality)
        {
			Id = _id;
			Enabled = _enabled;
			Name = _name;
			VideoSourceIndex = _videoSourceIndex;
			AudioSourceIndex = _audioSourceIndex;
			VideoCodecIndex = _videoCodecIndex;
			AudioCodecIndex = _audioCodecIndex;
            VideoCompressionQuality = _videoCompressionQuality;
            AudioCompressionQuality = _audioCompressionQuality;
			PtzTypeIndex = _ptzTypeIndex;
			apFunction = _apFunction;
			dwellTime = _dwellTime;
			nCameraID = _nCameraID;
			AudioQuality = _AudioQuality;
		}
	}
}
