using System;

using GraphicControls.Controls.PELBETRO_Specific.OutlookTitlebar;

namespace GraphicControls.Controls.PELBETRO_Specific.Connection_Management
{
	/// <summary>
	/// The part of the site tree that stands on the side panel.
	/// </summary>
	public partial class ConnectionManagement
	{
		private OutlookTitlebarPanel parentControl;

		/// <summary>
		/// The tree of the side panel, drawn with the panel's images.
		/// </summary>
		public ConnectionManagement(OutlookTitlebarPanel _parentControl) : this()
		{
			parentControl = _parentControl;
			if (parentControl != null && parentControl.ImageListPanel != null)
				treeViewServers.ImageList = parentControl.ImageListPanel;
		}
	}
}
