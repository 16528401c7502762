using System;
using System.IO;
using System.Reflection;
using Mono.Cecil;

namespace Cognex.Designer.Core.Internal.TypeLoader
{
	/// <summary>
	/// Data class containing the assembly file path and a <see cref="AssemblyDefinition"/>.
	/// </summary>
	public class CustomAssemblyDefinition
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="CustomAssemblyDefinition" /> class.
		/// </summary>
		/// <param name="ad"><see cref="AssemblyDefinition"/></param>
		/// <param name="categoryName">Name of the category.</param>
		/// <param name="isExternal">if set to <c>true</c> [is external].</param>
		public CustomAssemblyDefinition(AssemblyDefinition ad, string categoryName, bool isExternal)
		{
			this.FullName = ad.FullName;
			// The main module's fully qualified name is used as the file path of the definition.
			this.AssemblyPath = ad.MainModule.FullyQualifiedName;
			this.IsExternal = isExternal;
			this.AssemblyFileName = ad.Name.Name;
			this.AssemblyDllFileName = Path.GetFileName(this.AssemblyPath);
			this.CategoryName = categoryName;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="CustomAssemblyDefinition" /> class.
		/// </summary>
		/// <param name="res"><see cref="Assembly"/></param>
		public CustomAssemblyDefinition(Assembly res)
		{
			this.FullName = res.FullName;
			// For an assembly loaded from a byte array the location is an empty string, so both
			// file name properties become empty too.
			this.AssemblyPath = res.Location;
			this.AssemblyFileName = res.GetName().Name;
			this.AssemblyDllFileName = Path.GetFileName(this.AssemblyPath);
			this.IsExternal = false;
			// Assemblies built from a loaded Assembly are always internal, and only the Cecil
			// constructor can mark one as external.
			this.CategoryName = Constants.InternalCategoryName;
		}

		/// <summary>
		/// Gets the name of the assembly file.
		/// </summary>
		public string AssemblyFileName{ get; private set; }

		/// <summary>
		/// Gets a value indicating whether this instance is external.
		/// </summary>
		public bool IsExternal { get; private set; }

		/// <summary>
		/// Gets the full name of the assembly.
		/// </summary>
		public string FullName { get; private set; }

		/// <summary>
		/// Gets the assembly path.
		/// </summary>
		public string AssemblyPath { get; private set; }

		/// <summary>
		/// Gets the name of the category.
		/// </summary>
		public string CategoryName { get; private set; }

		/// <summary>
		/// Gets the Name of the Dll of the assembly (i.e. QuickBuild.Core.dll).
		/// </summary>
		public string AssemblyDllFileName { get; private set; }

		/// <summary>
		/// Gets the name of the Dll File of the assembly.
		/// <para />
		/// If it is an external assembly, the AssemblyPath is returned.
		/// If it is an internal assembly, the name of the Dll is returned.
		/// </summary>
		public string AssemblyDllName
		{
			get
			{
				// For an external assembly the full path is returned, while for an internal one
				// only the file name is returned.
				if (this.IsExternal)
				{
					return this.AssemblyPath;
				}

				return Path.GetFileName(this.AssemblyPath);
			}
		}

		/// <summary>
		/// Indicates if the given CustomAssemblyDefinition is equal to the current one, by comparing the FullName field.
		/// </summary>
		/// <param name="cad">The cad.</param>
		/// <returns>"true" if the assemblies are equal, else "false".</returns>
		public bool Equals(CustomAssemblyDefinition cad)
		{
			if (cad == null)
			{
				return false;
			}

			// Two definitions match if their full names are equal or if their paths are equal
			// ignoring case, so the same file under another name still counts as equal.
			return cad.FullName == this.FullName || (!string.IsNullOrEmpty(this.AssemblyPath) && cad.AssemblyPath.Equals(this.AssemblyPath, StringComparison.InvariantCultureIgnoreCase));
		}

		public override bool Equals(object obj)
		{
			return this.Equals(obj as CustomAssemblyDefinition);
		}

		/// <summary>
		/// Returns a hash code for this instance.
		/// </summary>
		/// <returns>
		/// A hash code for this instance, suitable for use in hashing algorithms and data structures like a hash table.
		/// </returns>
		public override int GetHashCode()
		{
			// Always return 1. So the GetHashCode method has no impact on the Linq Distinct method.
			return 1;
		}
	}
}
