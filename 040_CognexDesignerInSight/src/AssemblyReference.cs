/*
 * Exposes this class's own assembly through a read-only field, set once when the type initializes.
 */
using System.Reflection;

namespace Cognex.Designer.InSight
{
	public static class AssemblyReference
	{
		public static readonly Assembly Get;

		static AssemblyReference()
		{
			Get = Assembly.GetExecutingAssembly();
		}
	}
}
