using System.Reflection;

namespace Cognex.Designer.VisionPro.Projects
{
	/// <summary>
	/// Gives access to the assembly that holds the project types.
	/// </summary>
	public abstract class AssemblyReference
	{
		/// <summary>
		/// Gets the assembly that contains this type.
		/// </summary>
		public static readonly Assembly Get = Assembly.GetExecutingAssembly();
	}
}
