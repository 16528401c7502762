/*
 * Exposes this assembly as Get, captured once in the static constructor.
 */
using System.Reflection;

namespace Cognex.Designer.Scripting.IDE
{
	public abstract class AssemblyReference
	{
		public static readonly Assembly Get;

		static AssemblyReference()
		{
			Get = Assembly.GetExecutingAssembly();
		}
	}
}
