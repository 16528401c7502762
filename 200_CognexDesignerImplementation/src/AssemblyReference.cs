using System.Reflection;

namespace Cognex.Designer.Implementation
{
	/// <summary>
	/// The assembly reference for this building block.
	/// </summary>
	public abstract class AssemblyReference
	{
		#region Fields

		/// <summary>
		/// Reference to the assembly.
		/// </summary>
		public static readonly Assembly Get = Assembly.GetExecutingAssembly();

		#endregion
	}
}
