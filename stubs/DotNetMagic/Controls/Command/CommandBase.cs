// Stand-in for Crownwood.DotNetMagic.Controls.Command.CommandBase (and its collection) of the
// commercial DotNetMagic control library: a command a ToolControl shows.
using System;
using System.Collections.ObjectModel;

namespace Crownwood.DotNetMagic.Controls.Command
{
	/// <summary>
	/// A command shown by a ToolControl. Changed is raised whenever something shown changes.
	/// </summary>
	public abstract class CommandBase
	{
		private bool enabled = true;
		private object tag;

		internal event EventHandler Changed;

		public bool Enabled
		{
			get { return enabled; }
			set
			{
				enabled = value;
				OnChanged();
			}
		}

		public object Tag
		{
			get { return tag; }
			set { tag = value; }
		}

		protected void OnChanged()
		{
			if (Changed != null)
				Changed(this, EventArgs.Empty);
		}
	}

	/// <summary>
	/// The commands of a ToolControl, in the order shown; the owner is told of every change.
	/// </summary>
	public class CommandBaseCollection : Collection<CommandBase>
	{
		private readonly EventHandler changed;

		internal CommandBaseCollection(EventHandler _changed)
		{
			changed = _changed;
		}

		public void AddRange(CommandBase[] commands)
		{
			foreach (CommandBase command in commands)
				Items.Add(command);
			changed(this, EventArgs.Empty);
		}

		protected override void InsertItem(int index, CommandBase item)
		{
			base.InsertItem(index, item);
			changed(this, EventArgs.Empty);
		}

		protected override void SetItem(int index, CommandBase item)
		{
			base.SetItem(index, item);
			changed(this, EventArgs.Empty);
		}

		protected override void RemoveItem(int index)
		{
			base.RemoveItem(index);
			changed(this, EventArgs.Empty);
		}

		protected override void ClearItems()
		{
			base.ClearItems();
			changed(this, EventArgs.Empty);
		}
	}
}
