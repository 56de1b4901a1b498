/*
 * Holds the user name, password, local name and share name for a network storage location, set
 * once through the constructor and then exposed only through read-only properties.
 */
namespace GraphicControls.Controls.PELBETRO_Specific.Storage.Storage_Setup
{
	/// <summary>
	/// Summary description for NetworkStorage.
	/// </summary>
	public class NetworkStorage
	{
		private string username = string.Empty;
		private string password = string.Empty;
		private string localName = string.Empty;
		private string shareName = string.Empty;

		/// <summary>
		/// Arguments are stored exactly as given, with no check for null or empty values.
		/// </summary>
		public NetworkStorage(string _username, string _password, string _localName, string _shareName)
		{
			this.username = _username;
			this.password = _password;
			this.localName = _localName;
			this.shareName = _shareName;
		}
		public string ShareName
		{
			get{ return this.shareName;}
		}
		public string LocalName
		{
			get{ return this.localName;}
		}
		public string UserName
		{
			get{ return this.username;}
		}
		public string Password
		{
			get{ return this.password;}
		}
	}
}
