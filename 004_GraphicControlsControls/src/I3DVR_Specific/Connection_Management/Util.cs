using System;
using System.Net;
using System.Net.Sockets;

namespace GraphicControls.Controls.PELBETRO_Specific.Connection_Management
{
	/// <summary>
	/// Server addresses of the connection tree are written "host" or "host:port".
	/// </summary>
	public class Util
	{
		/// <summary>
		/// The host part of "host:port" (the whole string when it has no port).
		/// </summary>
		public static string ExtractIp(string _server)
		{
			if (_server == null)
				return string.Empty;
			int colon = _server.LastIndexOf(':');
			return colon < 0 ? _server : _server.Substring(0, colon);
		}

		/// <summary>
		/// The port of "host:port", or 0 when it has none or it is not a number.
		/// </summary>
		public static int ExtractPort(string _server)
		{
			if (_server == null)
				return 0;
			int colon = _server.LastIndexOf(':');
			int port;
			if (colon < 0 || !Int32.TryParse(_server.Substring(colon + 1), out port))
				return 0;
			return port;
		}

		/// <summary>
		/// "host:port"; a port of 0 or less leaves the host alone.
		/// </summary>
		public static string CombineIpAndPort(string _ip, int _port)
		{
			if (_port <= 0)
				return _ip;
			return _ip + ":" + _port.ToString();
		}

		/// <summary>
		/// Resolves the host of "host[:port]" to its first IPv4 address and keeps the port. A name
		/// that does not resolve is returned unchanged.
		/// </summary>
		public static string GetIPAddressFromDNS(string _server)
		{
			string host = ExtractIp(_server);
			int port = ExtractPort(_server);
			IPAddress address;
			if (host.Length == 0 || IPAddress.TryParse(host, out address))
				return _server;
			try
			{
				foreach (IPAddress candidate in Dns.GetHostAddresses(host))
					if (candidate.AddressFamily == AddressFamily.InterNetwork)
						return CombineIpAndPort(candidate.ToString(), port);
			}
			catch (SocketException)
			{
			}
			catch (ArgumentException)
			{
			}
			return _server;
		}
	}
}
