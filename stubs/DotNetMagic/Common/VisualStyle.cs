// Stand-in for Crownwood.DotNetMagic.Common.VisualStyle, the drawing style of the commercial
// DotNetMagic control library (only the values the callers use).
namespace Crownwood.DotNetMagic.Common
{
	/// <summary>
	/// How a control of the library draws itself.
	/// </summary>
	public enum VisualStyle
	{
		/// <summary>Shaded, Visual Studio 2005 look.</summary>
		IDE2005 = 0,
		/// <summary>Flat system look.</summary>
		Plain,
	}
}
