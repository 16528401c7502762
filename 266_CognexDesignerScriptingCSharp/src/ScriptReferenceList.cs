using Cognex.Designer.Core;
using Cognex.Designer.Scripting.CSharp.Internal;
using Cognex.Diagnostics.Logging;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;

namespace Cognex.Designer.Scripting.CSharp
{
	/// <summary>
	/// Class ScriptReferenceList.
	/// </summary>
	/// <seealso cref="System.Collections.ObjectModel.ObservableCollection{System.String}" />
	public class ScriptReferenceList : ObservableCollection<string>
	{
		/// <summary>
		/// The path converter
		/// </summary>
		private readonly IEnvironmentPathConverter _pathConverter;
		/// <summary>
		/// The logger
		/// </summary>
		private static readonly ILogger Logger;
		/// <summary>
		/// The designer assemblies
		/// </summary>
		private static readonly string[] DesignerAssemblies;


		/// <summary>
		/// Initializes the <see cref="ScriptReferenceList"/> class.
		/// </summary>
		static ScriptReferenceList()
		{
			// Assigned before the directory check, so logging works even when the directory lookup
			// fails.
			Logger = LogManager.GetLogger<ScriptReferenceList>();

			var directory = new FileInfo(typeof(ScriptReferenceList).Assembly.Location).Directory;
			if (directory == null)
			{
				Logger.Debug("Default assemblies directory could not be determined!");
				return;
			}

			// Only bare file names are kept, so later matching ignores which folder an assembly
			// came from.
			DesignerAssemblies = directory.GetFiles("*.dll").Select(fi => fi.Name).ToArray();
		}

		/// <summary>
		/// Determines whether [is assembly part of designer install] [the specified assembly path].
		/// </summary>
		/// <param name="assemblyPath">The assembly path.</param>
		/// <returns><c>true</c> if [is assembly part of designer install] [the specified assembly path]; otherwise, <c>false</c>.</returns>
		public static bool IsAssemblyPartOfDesignerInstall(string assemblyPath)
		{
			string assemblyFileName = Path.GetFileName(assemblyPath);
			// Directory and case are ignored: "C:\Other\Foo.DLL" matches an installed "foo.dll".
			return DesignerAssemblies.Any(f => f.Equals(assemblyFileName, StringComparison.OrdinalIgnoreCase));
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ScriptReferenceList"/> class.
		/// </summary>
		/// <param name="pathConverter">The path converter.</param>
		/// <param name="references">The references.</param>
		// the public constructor its callers use is not in the sources: it takes the application's path converter
		public ScriptReferenceList(IEnumerable<string> references)
			: this(Cognex.ServiceLocator.Locator.Current.GetInstance<IEnvironmentPathConverter>(), references)
		{
		}

		private ScriptReferenceList(IEnvironmentPathConverter pathConverter, IEnumerable<string> references)
		{
			_pathConverter = pathConverter;
			// Every initial reference passes through InsertItem, so its filtering and conversion
			// apply here too. _pathConverter must be assigned first because InsertItem uses it.
			AddRange(references);
		}

		/// <summary>
		/// Adds the range.
		/// </summary>
		/// <param name="references">The references.</param>
		public void AddRange(IEnumerable<string> references)
		{
			// A null sequence adds nothing.
			if (references == null)
				return;

			foreach (var reference in references)
				Add(reference);
		}

		/// <summary>
		/// Inserts the item.
		/// </summary>
		/// <param name="index">The index.</param>
		/// <param name="item">The item.</param>
		/// <exception cref="System.ArgumentNullException">item</exception>
		protected override void InsertItem(int index, string item)
		{
			if (item == null)
				throw new ArgumentNullException(nameof(item));

			// Both names come from the caller's string, before any shortening below.
			var assemblyName = Path.GetFileNameWithoutExtension(item);
			var fileName = Path.GetFileName(item);

			// assemblies of the installation are registered by their file name only
			if (fileName.Length != item.Length && IsAssemblyPartOfDesignerInstall(item))
				item = fileName;

			// references ignored by the compiler are not registered
			foreach (var ignoredReference in CSharpCompiler.IgnoredReferences)
			{
				if (ignoredReference.IsMatch(assemblyName))
					return;
			}

			string reference;
			// if the compiler already knows this assembly, use the file name
			if (CSharpCompiler.References.Exists(s => String.Equals(Path.GetFileName(s), fileName, StringComparison.OrdinalIgnoreCase)))
				reference = fileName;
			else
			{
				reference = item;
				// a file system reference that does not exist is resolved if possible, otherwise kept as is
				if (Path.IsPathRooted(reference) && !File.Exists(reference))
				{
					// A null or empty result falls back to the unresolved path, so the reference
					// is still kept.
					reference = ScriptReferenceResolver.ResolveReference(reference);
					if (String.IsNullOrEmpty(reference))
						reference = item;
				}
			}

			// Converted before the duplicate test, so two spellings that convert to the same
			// string count as one entry.
			reference = _pathConverter.ConvertToFilePathWithEnviroment(reference);

			// check if we already have this reference
			if (Contains(reference))
				return;

			// Ignored and duplicate items return earlier, so the index is skipped and no change
			// notification is raised for them.
			base.InsertItem(index, reference);
		}
	}
}
