/*
 * Looks up the assembly that contains this code and its simple name once, caches both in static
 * fields, and returns them through read-only properties.
 */
using System.Reflection;

namespace Resources
{
	public class ResourcesInterface
	{
		static System.Reflection.Assembly assembly = null;
		static string assemblyName = string.Empty;

		/// <summary>
		/// Runs before the first use of the class, so both properties already hold values when
		/// read.
		/// </summary>
		static ResourcesInterface()
		{
			assembly = GetAssembly();
			assemblyName = GetAssemblyName();
		}

		public static System.Reflection.Assembly Assembly
		{
			get
			{
				return assembly;
			}
		}

		public static string AssemblyName
		{
			get
			{
				return assemblyName;
			}
		}

		internal static System.Reflection.Assembly GetAssembly()
		{
			// Returns the assembly containing this method, not the caller's assembly.
			return System.Reflection.Assembly.GetExecutingAssembly();
		}

		internal static string GetAssemblyName()
		{
			return System.Reflection.Assembly.GetExecutingAssembly().GetName().Name;
		}
	}
}
