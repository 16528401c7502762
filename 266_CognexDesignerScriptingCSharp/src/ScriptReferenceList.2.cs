using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using Cognex.Designer.Core;
using Cognex.Diagnostics.Logging;

namespace Cognex.Designer.Scripting.CSharp
{
    /// <summary>
    /// This class holds a list of references to additional assemblies that should be added to the 
    /// compilation process of the scripts.
    /// </summary>
    public class ScriptReferenceList : ObservableCollection<string>
    {
        readonly IEnvironmentPathConverter m_pathConverter;
        static readonly ILogger s_logger;
        static readonly string[] s_referenceAssemblies;

        static ScriptReferenceList()
        {
            s_logger = LogManager.GetLogger<ScriptReferenceList>();

            if (typeof(ScriptReferenceList).Assembly.Location is string assemblyLocation &&
                new FileInfo(assemblyLocation).Directory is DirectoryInfo d)
            {
                // Only file names are kept, and they are compared ignoring case, so a reference is
                // recognised by name alone, whatever folder it was given from.
                s_referenceAssemblies = d.GetFiles("Cognex.Designer*.dll").Select(fi => fi.Name).ToArray();
            }
            else
            {
                s_logger.Debug("Failed to determine where Cognex.Designer*.dll assemblies are installed");
            }
        }

        /// <summary>
        /// Determines whether the assembly at the specified path is part of the main Designer installation.
        /// </summary>
        /// <param name="assemblyPath">The assembly path.</param>
        /// <returns><c>true</c> if the specified assembly is part of the main Designer installation; otherwise,
        /// <c>false</c>.</returns>
        public static bool IsAssemblyPartOfDesignerInstall(string assemblyPath)
        {
            var assemblyFilename = Path.GetFileName(assemblyPath);
            return s_referenceAssemblies.Any(f => f.Equals(assemblyFilename, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ScriptReferenceList"/> class.
        /// </summary>
        /// <param name="pathConverter">The path converter.</param>
        /// <param name="references">The references.</param>
        private ScriptReferenceList(IEnvironmentPathConverter pathConverter, IEnumerable<string> references)
        {
            m_pathConverter = pathConverter;

            // Adding one by one through Add means the initial references get the same filtering,
            // reduction and duplicate checks as later additions.
            AddRange(references);
        }

        /// <summary>
        /// Adds a range of objects to the end of the <see cref="ObservableCollection{T}" />.
        /// </summary>
        /// <param name="references">The object to append to the end of the <see cref="ObservableCollection{T}" />. The value can be null for reference types.</param>
        public void AddRange(IEnumerable<string> references)
        {
            // A null sequence is treated as empty. Null items inside the sequence still throw when
            // inserted.
            if (references == null)
                return;

            foreach (var reference in references)
                Add(reference);
        }


        /// <summary>
        /// Inserts an item to the <see cref="ObservableCollection{T}" /> at the specified index.
        /// References to assemblies of the main installation are reduced to their file name, and
        /// the path is stored with environment variables.
        /// </summary>
        /// <param name="index">The zero-based index at which <paramref name="item" /> should be inserted.</param>
        /// <param name="item">The object to insert.</param>
        protected override void InsertItem(int index, string item)
        {
            // Null is rejected before any Path call. Every Add and Insert goes through this
            // method.
            if (item == null)
                throw new ArgumentNullException();

            // Both names are taken before the item is reduced to a file name, so later checks use
            // the original file name.
            string itemNameWithoutExtension = Path.GetFileNameWithoutExtension(item);
            string itemFileName = Path.GetFileName(item);

            // Only set the filename for assemblies found in the install folder, otherwise keep the full filename. 
            // This enables any assemblies to be referenced, but configures the typical case to where they are 
            // usually found.
            if (itemFileName.Length != item.Length && IsAssemblyPartOfDesignerInstall(item))
                item = itemFileName;

            // Ignore patterns are tested against the name without its extension, taken from the
            // original item, so "C:\x\Foo.dll" is tested as "Foo". A match drops the item
            // silently.
            foreach (var ignoredReference in CSharpCompiler.IgnoredReferences)
            {
                if (ignoredReference.IsMatch(itemNameWithoutExtension))
                    return;
            }

            string itemPath;

            // The match compares whole file names ignoring case. If the file name equals that of
            // any compiler reference, only the bare name is kept, so "C:\lib\Foo.dll" becomes
            // "Foo.dll".
            if (CSharpCompiler.References.Exists(
                    s => string.Equals(Path.GetFileName(s), itemFileName, StringComparison.OrdinalIgnoreCase)))
            {
                itemPath = itemFileName;
            }
            else
            {
                itemPath = item;

                // try to resolve a rooted reference path that does not exist
                if (Path.IsPathRooted(itemPath) && !File.Exists(itemPath))
                {
                    // Only rooted paths that do not exist are resolved. A null or empty result
                    // falls back to the original item, so the missing path is still stored.
                    itemPath = Internal.ScriptReferenceResolver.ResolveReference(itemPath);

                    if (string.IsNullOrEmpty(itemPath))
                        itemPath = item;
                }
            }

            string itemPathWithEnvVariables = m_pathConverter.ConvertToFilePathWithEnviroment(itemPath);

            // Duplicates are checked on the converted form, so two spellings that convert to the
            // same string are added once. A duplicate returns without raising a change event.
            if (Contains(itemPathWithEnvVariables))
                return;

            base.InsertItem(index, itemPathWithEnvVariables);
        }
    }
}
