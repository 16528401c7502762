/*
 * Exposes the assembly running this code as a shared static value.
 */
namespace Cognex.Designer.Authentication.IDE
{
	using System.Reflection;

	public abstract class AssemblyReference
	{
		public static readonly Assembly Get = Assembly.GetExecutingAssembly();
	}
}
