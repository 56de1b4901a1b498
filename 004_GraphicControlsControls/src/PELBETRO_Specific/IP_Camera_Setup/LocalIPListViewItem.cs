/*
 * Holds one network device's settings (model, MAC, IP, port, mask, gateway, title, location) as a
 * list view row, mirroring each value into one of eight columns in that fixed order. CopyFrom
 * overwrites every field and column from another row in the same way, so an existing row can be
 * refreshed in place rather than replaced.
 */
using GraphicControls;

namespace GraphicControls.Controls.PELBETRO_Specific.IP_Camera_Setup
{
	public class LocalIPListViewItem:System.Windows.Forms.ListViewItem
	{
		private	string	model		=	string.Empty;
		private	string	mac			=	string.Empty;
		private	string	ip			=	string.Empty;
		private	int		port		=	-1;
		private	string	mask		=	string.Empty;
		private	string	gateway		=	string.Empty;
		private	string	title		=	string.Empty;
		private	string	location	=	string.Empty;

		/// <summary>
		/// The base call builds eight placeholder sub-items so that indexes 0 to 7 exist before
		/// they are overwritten below.
		/// </summary>
		internal LocalIPListViewItem(string _model,string _mac,string _ip,int _port,string _mask,string _gateway,string _title,string _location):base(new string [8]	{"0","1","2","3","4","5","6","7"})
		{			
			model	=	_model;
			mac		=	_mac;
			ip		=	_ip;
			port	=	_port;
			mask	=	_mask;
			gateway	=	_gateway;
			title	=	_title;
			location=	_location;

			SubItems[0].Text	=	model;
			SubItems[1].Text	=	mac;
			SubItems[2].Text	=	ip;
			SubItems[3].Text	=	port.ToString();
			SubItems[4].Text	=	mask;
			SubItems[5].Text	=	gateway;
			SubItems[6].Text	=	title;
			SubItems[7].Text	=	location;
		}

		/// <summary>
		/// Column order must match the constructor; a null _clone throws on the first read, before
		/// any field changes.
		/// </summary>
		public void CopyFrom(LocalIPListViewItem _clone)
		{
			model	=	_clone.Model;
			mac		=	_clone.MACAddress;
			ip		=	_clone.IPAddress;
			port	=	_clone.Port;
			mask	=	_clone.mask;
			gateway	=	_clone.Gateway;
			title	=	_clone.Title;
			location=	_clone.Location;

			SubItems[0].Text	=	model;
			SubItems[1].Text	=	mac;
			SubItems[2].Text	=	ip;
			SubItems[3].Text	=	port.ToString();
			SubItems[4].Text	=	mask;
			SubItems[5].Text	=	gateway;
			SubItems[6].Text	=	title;
			SubItems[7].Text	=	location;
		}

		internal	string	Model
		{
			get{return model;}
		}

		internal	string	MACAddress
		{
			get{return mac;}
		}

		internal	string	IPAddress
		{
			get{return ip;}
		}

		internal	int		Port
		{
			get{return port;}
		}

		internal	string Mask
		{
			get{return	mask;}
		}

		internal	string Gateway
		{
			get{return	gateway;}
		}

		internal	string Title
		{
			get{return	 title;}
		}

		internal	string Location
		{
			get{	return location;}
		}
	}
}
