using System.Collections.Generic;
using Mono.Cecil;

namespace Cognex.Designer.Core.Internal.TypeLoader
{
	/// <summary>
	/// Data class for the result of an assembly validation.
	/// Contains all assemblies that have their FullName attribute defined in the ValidAssemblies list.
	/// When the validation has been called for a Project, it contains the assemblies of the Project context.
	/// </summary>
	public class AssemblyValidationResult
	{
		/// <summary>
		/// Once set, this flag is never reset, so later calls to RegisterValidAssemblies return an
		/// empty list.
		/// </summary>
		private bool alreadyRegistered;

		/// <summary>
		/// Initializes a new instance of the <see cref="AssemblyValidationResult" /> class.
		/// </summary>
		public AssemblyValidationResult()
		{
			this.ValidAssemblies = new List<string>();
			this.NonValidAssemblies = new List<string>();
			// ExternalAssembliesToRemove is not created here and stays null until it is assigned.
			this.AlreadyLoadedAssemblies = new List<string>();
		}

		/// <summary>
		/// Gets or sets the list of all assembly names that have already been loaded.
		/// </summary>
		public List<string> AlreadyLoadedAssemblies { get; internal set; }

		/// <summary>
		/// Gets or sets a list of all non valid assemblies.
		/// </summary>
		public List<string> NonValidAssemblies { get; internal set; }

		/// <summary>
		/// Gets the list of all valid assemblies.
		/// </summary>
		public List<string> ValidAssemblies { get; internal set; }

		/// <summary>
		/// Gets or sets the list of all external valid assemblies.
		/// </summary>
		public List<string> ExternalAssembliesToRemove { get; internal set; }

		/// <summary>
		/// Registers all valid assemblies to the type service.
		/// </summary>
		/// <returns>An enumeration of custom assembly definitions.</returns>
		public IEnumerable<CustomAssemblyDefinition> RegisterValidAssemblies()
		{
			var result = new List<CustomAssemblyDefinition>();

			// Do not execute if the ValidAssemblies have already been registered.
			if (this.alreadyRegistered)
			{
				// A repeated call returns an empty list instead of the earlier definitions, so
				// callers must keep the first result.
				return result;
			}

			foreach (var validAssembly in this.ValidAssemblies)
			{
				// Every valid assembly is loaded into the external category with the external flag
				// set to true.
				var customAssemblyDefinition = TypeService.LoadAssembly(validAssembly, Constants.ExternalCategoryName, true);
				result.Add(customAssemblyDefinition);
			}

			// The flag is set only after the whole loop, so if one load throws, nothing is marked
			// as registered and a later call loads every assembly again.
			this.alreadyRegistered = true;
			return result;
		}
	}
}
