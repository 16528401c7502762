/*
 * Exposes, through the static field Get, the assembly this class is compiled into, so other code
 * can reach it without creating an instance.
 */
using System.Diagnostics.CodeAnalysis;

namespace Cognex.Designer.Components
{
	/// <summary>
	/// Known assemblies.
	/// </summary>
	public abstract class AssemblyReference
	{

		#region Static Assemblies

		/// <summary>
		/// The assembly containing the declaration of the class.
		/// </summary>
		[SuppressMessage("Microsoft.Design", "CA1053:StaticHolderTypesShouldNotHaveDefaultConstructors", Justification = "Used for .NET reference.")]
		[SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "Complex initialization.")]
		[SuppressMessage("Microsoft.Design", "CA1065:DoNotRaiseExceptionsInUnexpectedLocations", Justification = "Class initialization.")]
		public static readonly System.Reflection.Assembly Get;

		static AssemblyReference()
		{
			// GetExecutingAssembly here returns the assembly holding this constructor, set once
			// when the type is first used.
			Get = System.Reflection.Assembly.GetExecutingAssembly();
		}

		#endregion

	}
}
