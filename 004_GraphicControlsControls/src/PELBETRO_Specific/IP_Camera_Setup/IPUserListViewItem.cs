/*
 * List view row for one user account: it keeps the username and password, shows the username in
 * column 0 and a fixed mask in column 1, and exposes control and channel access values that only
 * the constructor sets.
 */
namespace GraphicControls.Controls.PELBETRO_Specific.IP_Camera_Setup
{
	public class IPUserListViewItem:System.Windows.Forms.ListViewItem
	{
		private	uint	ctrlAccess	=	0;
		private	ushort	chAccess	=	0;
		private	string	username	=	string.Empty;
		private string	password	=	string.Empty;

		internal IPUserListViewItem(string _username,string _password):base(new string [2]	{"0","1"})
		{
			username	=	_username;
			password	=	_password;
			ctrlAccess	=	0xFFF;
			chAccess	=	0x0F;

			SubItems[0].Text	=	username;
			// The password itself is never displayed, and later changes through Username or
			// Password do not update these columns.
			SubItems[1].Text	=	"******";
		}

		internal	string	Username
		{
			get{	return	username;}
			set{	username = value;}
		}

		internal	string	Password
		{
			get{	return	password;}
			set{	password = value;}
		}

		internal	uint ControlAccess
		{
			get{  return	ctrlAccess;}
		}

		internal	ushort	ChannelAccess
		{
			get{ return chAccess;}
		}
	}
}
