// Stand-in for Crownwood.DotNetMagic.Controls.ArrowButton of the commercial DotNetMagic control
// library: which arrow a title bar shows.
namespace Crownwood.DotNetMagic.Controls
{
	/// <summary>
	/// The arrow shown on a title bar; None shows no arrow.
	/// </summary>
	public enum ArrowButton
	{
		None = 0,
		UpArrow,
		DownArrow,
	}
}
