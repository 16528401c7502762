/*
 * Exposes the assembly containing this code as one shared static value, set once when the class is
 * first used.
 */
namespace Cognex.Designer.HMI.Controls
{
	using System.Diagnostics.CodeAnalysis;
	using System.Reflection;

	[SuppressMessage("StyleCop.CSharp.ReadabilityRules", "SA1649:FileNameMustMatchTypeName", Justification = "A tool generates this file, not humans.")]
	public abstract class AssemblyReference
	{
		public static readonly Assembly Get = Assembly.GetExecutingAssembly();
	}
}
