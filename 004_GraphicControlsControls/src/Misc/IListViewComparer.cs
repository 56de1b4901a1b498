/*
 * Comparison contract over two strings, returning an int from OnCompare.
 */
namespace GraphicControls.Controls.Misc
{
	#region Interfaces
	public interface IListViewComparer
	{
		int OnCompare( string x, string y );
	}
	#endregion
}
