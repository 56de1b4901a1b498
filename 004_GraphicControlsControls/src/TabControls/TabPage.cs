#region Using directives

using System;
using System.Windows.Forms;

#endregion

namespace GraphicControls.Controls.TabControls
{
	/// <summary>
	/// A page of GraphicControls.Controls.TabControls.TabControl: its Title is the text of its tab;
	/// it remembers whether its control hides it (HideTabPage) so that ShowTabPage can bring it back.
	/// </summary>
	public class TabPage : System.Windows.Forms.TabPage
	{
		#region Data Members

		private bool hidden = false;

		#endregion

		#region Properties

		/// <summary>
		/// Text shown on the tab.
		/// </summary>
		public string Title
		{
			get { return Text; }
			set { Text = value; }
		}

		/// <summary>
		/// True while the page is shown in its tab control; setting true selects it there.
		/// </summary>
		public bool Selected
		{
			get
			{
				System.Windows.Forms.TabControl tabControl = Parent as System.Windows.Forms.TabControl;
				return tabControl != null && tabControl.SelectedTab == this;
			}
			set
			{
				System.Windows.Forms.TabControl tabControl = Parent as System.Windows.Forms.TabControl;
				if (value && tabControl != null)
					tabControl.SelectedTab = this;
			}
		}

		/// <summary>
		/// True after TabControl.HideTabPage took the page out, until ShowTabPage brings it back.
		/// </summary>
		public bool isHide
		{
			get { return hidden; }
			internal set { hidden = value; }
		}

		#endregion
	}
}
