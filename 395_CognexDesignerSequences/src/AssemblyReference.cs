/*
 * Exposes the assembly containing this code as a static value, captured once when the type
 * initializes.
 */
using System.Reflection;

namespace Cognex.Designer.Sequences {
	public abstract class AssemblyReference {
		public static readonly Assembly Get = Assembly.GetExecutingAssembly();
	}
}
