using System;
using CPPWrapper;

namespace CSEnvironment
{
	/// <summary>
	/// What the client knows of one connected recorder: its channel, input and sensor counts,
	/// video standard, licence, capture and I/O cards. The main window keeps one per server IP
	/// and fills it as the recorder's replies arrive.
	/// </summary>
	public class ServerInfoSupport
	{
		public string serverIP;
		public int nMaxChannelSupport;
		public int nMaxVideoInputSupport;
		public int nMaxAudioInputSupport;
		public int nMaxSensorSupport;
		public bool isPAL;
		/// <summary>-1 until the recorder reports its type.</summary>
		public SERVER_TYPE serverType = (SERVER_TYPE)(-1);
		public bool bDisplaySpotMonitor;
		public IOCARD_MODEL mIOCardType = IOCARD_MODEL.IOCARD_NULL;
		public CAPTURE_CARD_SERIES m_CaptureCardSeries = CAPTURE_CARD_SERIES.CAPTURE_CARD_SERIES_1;
		/// <summary>Licence counts; null until the recorder's key information arrives.</summary>
		public CSHaspKey haspKeyInfo;

		public ServerInfoSupport(string _serverIP, int _maxChannelSupport)
		{
			serverIP = _serverIP;
			nMaxChannelSupport = _maxChannelSupport;
		}

		public ServerInfoSupport(string _serverIP, int _maxChannelSupport, bool _isPAL)
			: this(_serverIP, _maxChannelSupport)
		{
			isPAL = _isPAL;
		}

		public ServerInfoSupport(string _serverIP, int _maxChannelSupport, bool _isPAL, int _maxSensorSupport, IOCARD_MODEL _ioCardType)
			: this(_serverIP, _maxChannelSupport, _isPAL)
		{
			nMaxSensorSupport = _maxSensorSupport;
			mIOCardType = _ioCardType;
		}

		public ServerInfoSupport(string _serverIP, SERVER_TYPE _serverType)
		{
			serverIP = _serverIP;
			serverType = _serverType;
		}

		public ServerInfoSupport(string _serverIP, CSHaspKey _haspKeyInfo)
		{
			serverIP = _serverIP;
			haspKeyInfo = _haspKeyInfo;
		}
	}
}
