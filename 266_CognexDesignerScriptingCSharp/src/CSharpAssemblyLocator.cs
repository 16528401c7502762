/*
 * Resolves an assembly file name to a full path by asking a fixed chain of locators in turn and
 * returning the first non-empty answer, or an empty string when none finds it. The static
 * constructor fixes the order: the script reference resolver, then assemblies already loaded in
 * the current AppDomain, then the 32-bit Program Files folder, then a VisionPro Bin folder under
 * it. Each locator signals failure with an empty string, which lets the loop go on to the next.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

using Cognex.Designer.Scripting.CSharp.Internal;

namespace Cognex.Designer.Scripting.CSharp
{
    /// <summary>
    /// Intenal class that resolves assembly references for <see cref="CSharpScriptEngine"/>.
    /// </summary>
    public abstract class CSharpAssemblyLocator
    {
        private static readonly List<IAssemblyFileLocator> _assemblyLocators;

        static CSharpAssemblyLocator()
        {
            // Order sets priority, because the first locator to return a path wins.
            _assemblyLocators = new List<IAssemblyFileLocator>();
            _assemblyLocators.Add(new RoslynAssemblyLocator());
            _assemblyLocators.Add(new DirectoryAssemblyFileLocator());
            _assemblyLocators.Add(new DirectoryAssemblyLocator(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFilesX86)));
            _assemblyLocators.Add(new DirectoryAssemblyLocator(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFilesX86), "Cognex", "VisionPro", "Bin")));
        }

        /// <summary>
        /// Attempt to locate a referenced assembly given a name.
        /// </summary>
        /// <param name="assemblyName">Name of the assembly we're looking for.</param>
        /// <returns>File path for the assembly.</returns>
        public static string LocateFile(string assemblyName)
        {
            foreach (var locator in _assemblyLocators)
            {
                var fileName = locator.Locate(assemblyName);
                // Null and empty both count as not found.
                if (!string.IsNullOrEmpty(fileName))
                    return fileName;
            }

            return string.Empty;
        }

        private interface IAssemblyFileLocator
        {
            string Locate(string assemblyName);
        }

        private class DirectoryAssemblyLocator : IAssemblyFileLocator
        {
            private readonly string _directory;

            public DirectoryAssemblyLocator(string directory)
            {
                _directory = directory;
            }

            public string Locate(string assemblyName)
            {
                // Only the directory's top level is checked, not subfolders; a rooted assemblyName
                // makes Path.Combine return that name unchanged.
                var filePath = Path.Combine(_directory, assemblyName);
                if (File.Exists(filePath))
                    return filePath;

                return string.Empty;
            }
        }

        /// <summary>
        /// Domain-lookup based assembly location
        /// </summary>
        private class DirectoryAssemblyFileLocator : IAssemblyFileLocator
        {
            /// <summary>
            /// Locates already loaded assemblies in the current AppDomain
            /// </summary>
            public string Locate(string assemblyName)
            {
                // Dynamic assemblies are skipped because they have no file location, and only the
                // file name part is compared, ignoring case, so "System.Xml.dll" matches a loaded
                // "...\System.XML.dll".
                var matches = AppDomain.CurrentDomain.GetAssemblies()
                    .Where(assm => !(assm.IsDynamic) && string.Compare(assemblyName, Path.GetFileName(assm.Location), StringComparison.OrdinalIgnoreCase) == 0)
                    .ToArray();

                if (matches.Length == 0)
                    return string.Empty;

                // If several loaded assemblies share the name, the first one in the domain's list
                // is used.
                return matches[0].Location;
            }
        }

        /// <summary>
        /// Delegate to the ScriptReferenceResolver to see if it has anything.
        /// </summary>
        private class RoslynAssemblyLocator : IAssemblyFileLocator
        {
            public string Locate(string assemblyName)
            {
                var fileName = ScriptReferenceResolver.ResolveReference(assemblyName);

                // File.Exists is false for a null or empty result, so an unresolved name falls
                // through to the next locator.
                if (!File.Exists(fileName))
                    return string.Empty;

                return fileName;
            }
        }
    }
}
