/*
 * Exposes this code's own assembly as a static value, captured once.
 */
using System.Reflection;

namespace Cognex.Designer.WebHMI.Controls
{
	public abstract class AssemblyReference
	{
		public static readonly Assembly Get = Assembly.GetExecutingAssembly();
	}
}
