// Stand-in for Crownwood.DotNetMagic.Controls.Command.ButtonCommand of the commercial DotNetMagic
// control library: a push button of a ToolControl.
using System;
using System.Drawing;

namespace Crownwood.DotNetMagic.Controls.Command
{
	/// <summary>
	/// A button with text, image and tooltip; Click is raised when the user presses it.
	/// </summary>
	public class ButtonCommand : CommandBase
	{
		private string text = "";
		private Image image;
		private string tooltip = "";

		public event EventHandler Click;

		public string Text
		{
			get { return text; }
			set
			{
				text = value;
				OnChanged();
			}
		}

		public Image Image
		{
			get { return image; }
			set
			{
				image = value;
				OnChanged();
			}
		}

		public string Tooltip
		{
			get { return tooltip; }
			set
			{
				tooltip = value;
				OnChanged();
			}
		}

		/// <summary>
		/// Raises Click, as a press of the button does; nothing happens while the command is disabled.
		/// </summary>
		internal void PerformClick()
		{
			if (Enabled && Click != null)
				Click(this, EventArgs.Empty);
		}
	}
}
