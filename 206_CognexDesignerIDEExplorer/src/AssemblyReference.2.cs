using System.Reflection;

namespace Cognex.Designer.IDE.Explorer
{
	/// <summary>
	/// Assembly reference.
	/// </summary>
	public abstract class AssemblyReference
	{
		/// <summary>
		/// Assembly.
		/// </summary>
		public static readonly Assembly Get;

		/// <summary>
		/// Initializes the <see cref="AssemblyReference"/> class.
		/// </summary>
		static AssemblyReference()
		{
			// Captures the assembly holding this type, not the caller's, so the license check
			// applies to this library.
			Get = Assembly.GetExecutingAssembly();
		}
	}
}
