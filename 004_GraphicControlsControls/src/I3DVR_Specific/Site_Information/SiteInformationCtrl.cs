/*
 * Shows a disk drive as a tree node whose two child nodes give its total and free space in MB, and
 * relabels those children from localized resource strings when the culture changes. The other
 * three classes only hold site, system and display details as internal fields, which their
 * constructors set directly.
 */
using System;
using System.ComponentModel;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Reflection;
using System.Resources;
using System.Globalization;
using System.Management;


namespace GraphicControls.Controls.PELBETRO_Specific.Site_Information
{
	// Component for displaying Disk Drives on the machine
	public class TreeNodeDiskDrive : TreeNode
	{
		private string name;
		private string description;
		private bool enabled;
		private int totalSpace;
		private int freeSpace;
		private string strTotalSpace = string.Empty;
		private string strFreeSpace = string.Empty;

		private CultureInfo cultureInfo = CultureInfo.InvariantCulture;
		/// <summary>
		/// The setter compares culture names case-sensitively and returns early when they match, so
		/// setting the same culture again does not reload the strings.
		/// </summary>
		public System.Globalization.CultureInfo CurrentUICulture
		{
			get { return this.cultureInfo; }
			set
			{
				if (string.Compare(this.cultureInfo.Name, value.Name, false, CultureInfo.InvariantCulture) == 0) return; // same as the current culture don't do anything

				this.cultureInfo = value;
				this.ApplyCurrentUICulture();
			}
		}
		/// <summary>
		/// ApplyCurrentUICulture reads the localized labels from this assembly, using the string
		/// resource base name below.
		/// </summary>
		private readonly Assembly resourceAssembly = Resources.ResourcesInterface.Assembly;
		private readonly string graphicResourceFileName = "Resources.Resources.Main_Panel.Setup_Mode.SetupMode";
		private readonly string stringResourceFileName = "Resources.Resources.Main_Panel.Setup_Mode.Site_Info_Setup.SiteInfoSetup";

		public TreeNodeDiskDrive()
		{
		}

		/// <summary>
		/// The text is built by the static GenerateNodeText because it must exist before the base
		/// constructor runs. The first child labels are fixed English text until
		/// ApplyCurrentUICulture replaces them.
		/// </summary>
		public TreeNodeDiskDrive(string _name,
			string _description,
			bool _enabled,
			int _totalSpace,
			int _freeSpace) : base(GenerateNodeText(_name, _description))
		{
			this.name = _name;
			this.description = _description;
			this.enabled = _enabled;
			this.totalSpace = _totalSpace;
			this.freeSpace = _freeSpace;

			// A disabled drive gets no children, so ApplyCurrentUICulture leaves it unchanged.
			if (enabled)
			{
				Nodes.Add(new TreeNode("Total Space : " + totalSpace.ToString() + " MB"));
				Nodes.Add(new TreeNode("Free Space : "  + freeSpace.ToString()  + " MB"));
			}
		}

		public void ApplyCurrentUICulture()
		{
			// Nodes[0] is assumed to be the total-space child and Nodes[1] the free-space child,
			// in the order the constructor adds them. For example, 500 becomes the resource label
			// followed by "500 MB".
			if (this.Nodes.Count > 0)
			{
				this.Nodes[0].Text = GraphicControls.Utils.ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strTotalSpace", CurrentUICulture) + totalSpace.ToString() + " MB";
				this.Nodes[1].Text = GraphicControls.Utils.ResourceHelper.LoadString(resourceAssembly, stringResourceFileName, "strFreeSpace", CurrentUICulture) + freeSpace.ToString() + " MB";
			}
		}

		/// <summary>
		/// For example, "C:" and "Local Disk" give "C: : Local Disk", and an empty description
		/// gives just "C:".
		/// </summary>
		private static string GenerateNodeText(string _name, string _description)
		{
			if (_description != "")
			{
				return _name + " : " + _description;
			}
			else
				return _name;
		}
	}

	// Object for storing Site Information
	public class SiteInfo
	{
		// ui attributes
		internal string userName;
		internal string version;

		// extranet params attributes
		internal string id;
		internal string ip;
		internal string servername;
		internal string location;
		internal string model;
		internal string distributor;
		internal string saleDate;
		internal string note;
		internal string pacId;

		/// <summary>
		/// _pacId is the fourth parameter, right after _id, even though its field is declared last,
		/// so callers must pass it in that position.
		/// </summary>
		public SiteInfo(string _userName,
			string _version,
			string _id,
			string _pacId,
			string _ip,
			string _servername,
			string _location,
			string _model,
			string _distributor,
			string _saleDate,
			string _note)
		{
			this.userName = _userName;
			this.version = _version;
			this.id = _id;
			this.ip = _ip;
			this.servername = _servername;
			this.location = _location;
			this.model = _model;
			this.distributor = _distributor;
			this.saleDate = _saleDate;
			this.note = _note;
			this.pacId = _pacId;
		}
	}

	// Object for storing System Information
	public class SystemInfo
	{
		internal string userName;
		internal string computerName;
		internal string cpuModel;
		internal string totalMemory;
		internal string freeMemory;
		internal string osVersion;
		internal string osServicePack;

		public SystemInfo(string _userName,
			string _computerName,
			string _cpuModel,
			string _totalMemory,
			string _freeMemory,
			string _osVersion,
			string _osServicePack)
		{
			this.userName = _userName;
			this.computerName = _computerName;
			this.cpuModel = _cpuModel;
			this.totalMemory = _totalMemory;
			this.freeMemory = _freeMemory;
			this.osVersion = _osVersion;
			this.osServicePack = _osServicePack;
		}
	}

	// Object for storing Display Information
	public class DisplayInfo
	{
		// panel ui properties 
		internal bool displayIDnLocation;
		internal string MACAddress;

		/// <summary>
		/// MACAddress is not set here and stays null until it is assigned through the internal
		/// field.
		/// </summary>
		public DisplayInfo(bool _isDisplayServerIDnLocation)
		{
			this.displayIDnLocation = _isDisplayServerIDnLocation;
		}
	}

}
