namespace GraphicControls.Controls.PELBETRO_Specific.Dump_Form
{
	public partial class DumpForm
	{
		#region Lists

		/// <summary>
		/// The entries of the snapshot destination list, in the order InitSnapshotExportDestination
		/// adds them: the local folder, then e-mail when e-mail backup is enabled.
		/// </summary>
		private enum snapshotDropDownList { Local = 0, Email = 1 }

		/// <summary>
		/// The columns of the session list, in the order DumpSessionListViewItem fills them.
		/// </summary>
		private enum ListViewFields { Description = 0, StartTime, EndTime, Status, Format, Destination }

		#endregion
	}
}
