/*
 * Holds the assembly that contains this code, loaded once when the class is first used.
 */
using System.Diagnostics.CodeAnalysis;
using System.Reflection;

namespace Cognex.Designer.Editor.WPF
{
	[SuppressMessage("Maintainability", "CA1052:Static holder types should be Static or NotInheritable", Justification = "Generated Code")]
	public abstract class AssemblyReference
	{
		public static readonly Assembly Get = Assembly.GetExecutingAssembly();
	}
}
