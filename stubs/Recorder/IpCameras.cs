// Stand-in for the IP cameras on a recorder's network, which the recorder finds and sets up for the
// client's IP camera dialogs. Each camera keeps its install info (MAC address, address, port,
// subnet mask, gateway) and its user accounts, as the recorder last set them. They are the
// "ipcamera" lines of the recorder's section of Recorders.ini (address, model, port, accounts);
// the MAC address, mask (255.255.255.0) and gateway (the .1 of its network) follow from the address
// a camera starts at.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Recorder
{
	/// <summary>
	/// An IP camera on a recorder's network.
	/// </summary>
	public class IpCamera
	{
		/// <summary>The model's number in the client's IP camera model list.</summary>
		public int Model;
		public string Mac;
		public string Address;
		public int Port;
		public string Mask;
		public string Gateway;
		/// <summary>The camera's user accounts: name and password.</summary>
		public List<KeyValuePair<string, string>> Users;
	}

	public partial class RecorderServer
	{
		readonly List<IpCamera> m_ipCameras = new List<IpCamera>();

		/// <summary>
		/// Runs _use on the IP cameras of the recorder's network with the recorder's lock held;
		/// what it changes in them the cameras keep.
		/// </summary>
		public T UseIpCameras<T>(Func<List<IpCamera>, T> _use)
		{
			lock (m_lock)
				return _use(m_ipCameras);
		}

		/// <summary>
		/// One "ipcamera" line of the settings file: address, model, port, then one "name password"
		/// per user account.
		/// </summary>
		void AddIpCamera(string _line)
		{
			string[] parts = _line.Split(',').Select(p => p.Trim()).ToArray();
			string[] octets = parts[0].Split('.');
			m_ipCameras.Add(new IpCamera
			{
				Address = parts[0],
				Model = int.Parse(parts[1], CultureInfo.InvariantCulture),
				Port = int.Parse(parts[2], CultureInfo.InvariantCulture),
				Mac = "02:00:" + string.Join(":", octets.Select(o => int.Parse(o, CultureInfo.InvariantCulture).ToString("X2")).ToArray()),
				Mask = "255.255.255.0",
				Gateway = string.Join(".", octets.Take(3).ToArray()) + ".1",
				Users = parts.Skip(3).Select(u => u.Split(' ')).Select(u => new KeyValuePair<string, string>(u[0], u.Length > 1 ? u[1] : "")).ToList(),
			});
		}
	}
}
