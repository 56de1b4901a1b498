/*
 * Two contracts for setup pages: tracking changes against the last loaded or saved settings, and
 * applying a user's permission privilege.
 */
using System.Windows.Forms;

using GraphicControls.Controls.PELBETRO_Specific.User_Management;

namespace GraphicControls.Controls.PELBETRO_Specific.Setup_Page_Interface
{
	internal interface SetupPageInterface
	{
		object		LastLoadedOrSavedSettings	{ get; set; }
		bool		HasChanged					{ get; set; } 
	}
	
	public interface IApplyUserProfile
	{
		void ApplyUserProfile	( PERMISSION_PRIVILEGE privilege );
		bool CanEnableControls	{ get; }
	}
}
