// Stand-in for Crownwood.DotNetMagic.Controls.TabPage of the commercial DotNetMagic control
// library: a page of a TabControl that shows one control, built on the Windows Forms TabPage.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Crownwood.DotNetMagic.Controls
{
	/// <summary>
	/// A page with a title, a tooltip and an image on its tab, whose control fills the page.
	/// </summary>
	public class TabPage : System.Windows.Forms.TabPage
	{
		private Image image;

		/// <summary>
		/// The control fills the page; a form is shown inside the page instead of as a window.
		/// </summary>
		public TabPage(string title, Control control, Image image) : base(title)
		{
			this.image = image;
			Form form = control as Form;
			if (form != null)
			{
				form.TopLevel = false;
				form.FormBorderStyle = FormBorderStyle.None;
				form.Visible = true;
			}
			control.Dock = DockStyle.Fill;
			Controls.Add(control);
		}

		/// <summary>
		/// A form shown inside the page is hidden while the page has no room: under Mono a shown
		/// child form sized to nothing maps itself again on its next size, and being shown makes
		/// its window manager set its bounds again, which maps it again, without end.
		/// </summary>
		protected override void OnResize(EventArgs e)
		{
			Form form = Controls.Count == 1 ? Controls[0] as Form : null;
			bool room = ClientSize.Width > 0 && ClientSize.Height > 0;
			if (form != null && !room)
				form.Visible = false;
			base.OnResize(e);
			if (form != null && room)
				form.Visible = true;
		}

		public string Title
		{
			get { return Text; }
			set { Text = value; }
		}

		public string ToolTip
		{
			get { return ToolTipText; }
			set { ToolTipText = value; }
		}

		/// <summary>
		/// The tab's image comes from the owning TabControl's image list.
		/// </summary>
		protected override void OnParentChanged(EventArgs e)
		{
			TabControl owner = Parent as TabControl;
			if (owner != null && image != null)
				ImageIndex = owner.IndexOfImage(image);
			base.OnParentChanged(e);
		}
	}
}
