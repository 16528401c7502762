/*
 * Holds the assembly containing this code in a static field set once at type initialization.
 */
using System.Reflection;

namespace Cognex.Designer.Spreadsheet.ViDi.IDE
{
	public abstract class AssemblyReference
	{
		public static readonly Assembly Get = Assembly.GetExecutingAssembly();
	}
}
