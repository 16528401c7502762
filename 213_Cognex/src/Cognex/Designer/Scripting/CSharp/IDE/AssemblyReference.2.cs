/*
 * Holds the assembly containing this code, captured once when the type initializes.
 */
using System.Reflection;

namespace Cognex.Designer.Scripting.CSharp.IDE
{
	public abstract class AssemblyReference
	{
		public static readonly Assembly Get = Assembly.GetExecutingAssembly(); 
	}
}
