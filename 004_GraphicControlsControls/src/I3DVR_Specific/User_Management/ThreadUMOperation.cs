/*
 * Declares user management permission values, permission categories and tree actions, along with
 * the delegate for the user management thread.
 */
using System.Windows.Forms;
using GraphicControls.Win32;
using CPPWrapper;

namespace GraphicControls.Controls.PELBETRO_Specific.User_Management
{
	#region Delegates, Enumerations
	internal delegate void ThreadUMEventDelegate( object sender, ThreadUMEventArgs e );
	#endregion

	#region Enumerations
	/// <summary>
	/// DISABLE through ENABLE are single bits, 0x01 to 0x10, and can be combined. The names after
	/// the comment reuse 0, 0x01 and 0x02. LIVE here is 0x01, a different value from
	/// PERMISSION_CATEGORY.LIVE, which is 0.
	/// </summary>
	public enum PERMISSION_PRIVILEGE		{	UNDEFINED	= 0,		DISABLE		= 0x01,	VIEW	= 0x02,	PTZ		= 0x04,	MODIFY		= 0x08,		ENABLE		= 0x10,
											// other spellings of the same values
											NONE = UNDEFINED,	NO = UNDEFINED,	NO_PERMISSION = UNDEFINED,	INVISIBLE = UNDEFINED,	HIDE = UNDEFINED,
											DENY = DISABLE,	BLOCK_ACCESS = DISABLE,	FORBID_TO_SEE = DISABLE,	LIVE = DISABLE,
											INACTIVE = VIEW	};
	/// <summary>
	/// 5 is the number of single-bit members from DISABLE to ENABLE. UNDEFINED is not counted.
	/// </summary>
	internal enum PERMISSION_PRIVILEGE_CNT	{	VALUE		= 0x05	};	// no. of permision privileges defined
	public enum PERMISSION_CATEGORY			{	LIVE		= 0,	SEARCH	= 1,	SETUP	= 2,	PAC		= 3,	IN_CAMEO_PTZ = 4,	PANIC = 5   };
	internal enum UM_ACTION					{   ADD,		REMOVE_USERS,	REMOVE_GROUPS,	REMOVE_PERMISSIONS,	REMOVE_ALL,			RELOAD_PERMISSION_TREE,	RELOAD_USER_TREE,	CAPTURE_CARD_TYPE};
	#endregion
}
