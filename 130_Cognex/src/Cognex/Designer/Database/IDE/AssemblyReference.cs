/*
 * Holds the assembly containing this class, captured once on first use of the class.
 */
using System.Runtime.CompilerServices;
using System.Reflection;

namespace Cognex.Designer.Database.IDE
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
