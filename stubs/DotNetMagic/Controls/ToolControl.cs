// Stand-in for Crownwood.DotNetMagic.Controls.ToolControl of the commercial DotNetMagic control
// library: a tool bar that shows its commands as buttons, built on the Windows Forms ToolStrip.
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Crownwood.DotNetMagic.Common;
using Crownwood.DotNetMagic.Controls.Command;

namespace Crownwood.DotNetMagic.Controls
{
	/// <summary>
	/// Shows each ButtonCommand of Commands as a button (image, text, tooltip, enabled state kept in
	/// step with the command) and raises the command's Click when the button is pressed.
	/// </summary>
	public class ToolControl : ToolStrip, ISupportInitialize
	{
		private readonly CommandBaseCollection commands;
		private VisualStyle style = VisualStyle.IDE2005;
		private int initCount;

		public ToolControl()
		{
			commands = new CommandBaseCollection(new EventHandler(OnCommandsChanged));
			GripStyle = ToolStripGripStyle.Hidden;
			Renderer = new ToolStripProfessionalRenderer();
		}

		public CommandBaseCollection Commands
		{
			get { return commands; }
		}

		/// <summary>
		/// IDE2005 draws shaded, Plain draws flat with the BackColor.
		/// </summary>
		public VisualStyle Style
		{
			get { return style; }
			set
			{
				style = value;
				if (style == VisualStyle.Plain)
					Renderer = new ToolStripSystemRenderer();
				else
					Renderer = new ToolStripProfessionalRenderer();
			}
		}

		protected override DockStyle DefaultDock
		{
			get { return DockStyle.None; }
		}

		public void BeginInit()
		{
			initCount++;
		}

		public void EndInit()
		{
			if (initCount > 0 && --initCount == 0)
				BuildButtons();
		}

		private void OnCommandsChanged(object sender, EventArgs e)
		{
			if (initCount == 0)
				BuildButtons();
		}

		/// <summary>
		/// One button per ButtonCommand, in the order of Commands.
		/// </summary>
		private void BuildButtons()
		{
			foreach (ToolStripItem item in Items)
			{
				CommandBase old = item.Tag as CommandBase;
				if (old != null)
					old.Changed -= new EventHandler(OnCommandChanged);
			}
			Items.Clear();
			foreach (CommandBase command in commands)
			{
				ButtonCommand buttonCommand = command as ButtonCommand;
				if (buttonCommand == null)
					continue;
				ToolStripButton button = new ToolStripButton();
				button.Tag = buttonCommand;
				button.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
				button.Click += new EventHandler(OnButtonClick);
				ShowCommand(button, buttonCommand);
				buttonCommand.Changed += new EventHandler(OnCommandChanged);
				Items.Add(button);
			}
		}

		private static void ShowCommand(ToolStripButton button, ButtonCommand command)
		{
			button.Text = command.Text;
			button.Image = command.Image;
			button.ToolTipText = command.Tooltip;
			button.Enabled = command.Enabled;
		}

		private void OnCommandChanged(object sender, EventArgs e)
		{
			foreach (ToolStripItem item in Items)
			{
				if (item.Tag == sender)
					ShowCommand((ToolStripButton)item, (ButtonCommand)sender);
			}
		}

		private void OnButtonClick(object sender, EventArgs e)
		{
			((ButtonCommand)((ToolStripItem)sender).Tag).PerformClick();
		}
	}
}
