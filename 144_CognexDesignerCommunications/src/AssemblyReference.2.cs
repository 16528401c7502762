/*
 * Caches, once in the static constructor, the assembly this code is compiled into.
 */
namespace Cognex.Designer.Communications
{
	public abstract class AssemblyReference
	{
		public static readonly System.Reflection.Assembly Get;

		static AssemblyReference()
		{
			AssemblyReference.Get = global::System.Reflection.Assembly.GetExecutingAssembly();
		}
	}
}
