/*
 * Exposes the assembly holding this code through one static field.
 */
using System.Reflection;

namespace Cognex.Designer.Scripting.IDE
{
	public abstract class AssemblyReference
	{
		/// <summary>
		/// Set once, when the class is first initialized.
		/// </summary>
		public static readonly Assembly Get = Assembly.GetExecutingAssembly();
	}
}
